/*
 * Drives a short-lived number display that splits a value into decimal digits and lays each digit
 * out in a chain of 52-byte records fetched through a function pointer. Step 0 at +44 does the
 * setup and allocation, and step 1 animates the records until a countdown at +132 runs out. The
 * layout helpers place entities read from packed layout records. The vertical-range check decides
 * whether a record is in its window and whether its target slot may be filled, then hands off to
 * BO0_CreateEntityFromLayout. That helper clears the slot before copying id, table word, position
 * and parameters into it.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_bo0 {
    /// <summary>
    /// Runs once per frame for the entity in A0, kept in S0. The step at +44 selects the branch: 0
    /// for setup and allocation, 1 for animation, any other value returns at once. Every exit
    /// passes through LBO0_AD0, which restores S0-S2, RA and the 32-byte frame saved below.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityDamageDisplay(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        // When +136 is nonzero, the entity copies the words at 0x800733D8 and 0x800733DC into +0
        // and +4 each frame. Adding 0xFFF00000 to the second word lowers its upper halfword by 16.
        c.V0 = mem.ReadU16(c.S0 + 136);
        if (c.V0 == 0) goto LBO0_3F0; else goto LBO0_30;
        LBO0_30:
        c.V1 = 4293918720;
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 + 13272);
        mem.WriteU32(c.S0, c.V0);
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 + 13276);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 4, c.V0);
        LBO0_3F0:
        c.V1 = mem.ReadU16(c.S0 + 44);
        if (c.V1 == 0) goto LBO0_418; else goto LBO0_3F8;
        LBO0_3F8:
        c.V0 = 1;
        if (c.V1 == c.V0) goto LBO0_488; else goto LBO0_400;
        LBO0_400:
        c.V0 = 65535;
        goto LBO0_AD0;
        LBO0_418:
        c.V1 = mem.ReadU16(c.S0 + 46);
        c.V0 = 9;
        if (c.V1 == c.V0) goto LBO0_49C; else goto LBO0_428;
        LBO0_428:
        c.S1 = mem.ReadU16(c.S0 + 48);
        // A nonzero substep means setup already ran, so only the allocation at LBO0_630 is
        // retried. S2 must still be pointed at +126 first.
        if (c.V1 != 0) goto LBO0_620; else goto LBO0_43C;
        LBO0_43C:
        c.S2 = c.S0 + 126;
        c.A0 = 2149056512;
        c.A0 = c.A0 + 1620;
        c.RA = 2149308096;
        BO0_InitializeEntity(c, m);
        c.V1 = c.S1 & 65535;
        c.V0 = 49152;
        // An exact 0xC000 in the low halfword skips digit extraction. Step +44 is still cleared
        // and +124 is bumped once at LBO0_618.
        if (c.V1 == c.V0) goto LBO0_610; else goto LBO0_470;
        LBO0_470:
        mem.WriteU16(c.S0 + 44, (ushort)(0));
        // A2 keeps the low 14 bits (0-16383). Taking the high word of A2 times 0x10624DD3 and
        // shifting it right 6 divides by 1000, so 1234 gives 1.
        c.V0 = 274857984;
        c.V0 = c.V0 | 19923;
        c.A2 = c.S1 & 16383;
        ulong tmp_3 = (ulong)c.A2 * (ulong)c.V0;
        c.LO = (uint)tmp_3;
        c.HI = (uint)(tmp_3 >> 32);
        c.V0 = c.HI;
        c.A0 = c.V0 >> 6;
        c.A1 = c.A0 & 65535;
        // +124 counts characters and +126 counts significant digits. Here both grow only for a
        // nonzero thousands digit, so leading zeros are not counted.
        if (c.A1 == 0) goto LBO0_4E8; else goto LBO0_4C8;
        LBO0_4C8:
        c.V0 = mem.ReadU16(c.S0 + 124);
        c.V1 = mem.ReadU16(c.S0 + 126);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 + 1;
        mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 126, (ushort)(c.V1));
        LBO0_4E8:
        c.V0 = c.A1 << 5;
        c.V0 = c.V0 - c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 3;
        c.T0 = c.A2 - c.V0;
        // The high word of the product with 0x51EB851F, shifted right 5, divides by 100. A
        // remainder of 234 gives 2.
        c.V1 = 1374355456;
        c.V1 = c.V1 | 34079;
        c.V0 = c.T0 & 65535;
        ulong tmp_4 = (ulong)c.V0 * (ulong)c.V1;
        c.LO = (uint)tmp_4;
        c.HI = (uint)(tmp_4 >> 32);
        // The thousands byte at +128 can be up to 16, because A2 can reach 16383.
        mem.WriteU8(c.S0 + 128, (byte)(c.A0));
        c.V0 = c.HI;
        c.A0 = c.V0 >> 5;
        c.V0 = c.A0 & 65535;
        // The hundreds digit is counted when it is nonzero or when +126 is already nonzero. An
        // inner zero therefore counts: 1034 counts 1, 0, 3, 4, while 34 counts only 3 and 4.
        if (c.V0 != 0) goto LBO0_1210;
        c.V0 = mem.ReadU16(c.S0 + 126);
        c.V1 = c.A0 & 65535;
        if (c.V0 == 0) goto LBO0_1228;
        LBO0_1210:
        c.V0 = mem.ReadU16(c.S0 + 124);
        c.V1 = mem.ReadU16(c.S0 + 126);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 + 1;
        mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
        mem.WriteU16(c.S0 + 126, (ushort)(c.V1));
        c.V1 = c.A0 & 65535;
        LBO0_1228:
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.T0 = c.T0 - c.V0;
        // The high word of the product with 0xCCCCCCCD, shifted right 3, divides by 10.
        c.V1 = 3435921408;
        c.V1 = c.V1 | 52429;
        c.V0 = c.T0 & 65535;
        ulong tmp_5 = (ulong)c.V0 * (ulong)c.V1;
        c.LO = (uint)tmp_5;
        c.HI = (uint)(tmp_5 >> 32);
        mem.WriteU8(c.S0 + 129, (byte)(c.A0));
        c.V0 = c.HI;
        c.A0 = c.V0 >> 3;
        c.V0 = c.A0 & 65535;
        // The tens digit follows the same rule, checking +126 through S2.
        if (c.V0 != 0) goto LBO0_128C;
        c.V0 = mem.ReadU16(c.S2);
        if (c.V0 == 0) goto LBO0_12AC;
        LBO0_128C:
        c.V0 = mem.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S2);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2, (ushort)(c.V0));
        LBO0_12AC:
        c.V0 = mem.ReadU16(c.S0 + 124);
        c.V1 = c.A0 & 65535;
        mem.WriteU8(c.S0 + 130, (byte)(c.A0));
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
        // 10*V1 is built as (4*V1+V1)*2, which leaves the ones digit in T0 for +131.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        c.T0 = c.T0 - c.V0;
        c.V1 = mem.ReadU16(c.S2);
        c.V0 = c.S1 & 16384;
        c.V1 = c.V1 + 1;
        mem.WriteU16(c.S2, (ushort)(c.V1));
        mem.WriteU8(c.S0 + 131, (byte)(c.T0));
        // Flag bit 0x4000 adds one more to +124 beyond the digits.
        if (c.V0 == 0) goto LBO0_630; else goto LBO0_618;
        LBO0_610:
        mem.WriteU16(c.S0 + 44, (ushort)(0));
        LBO0_618:
        c.V0 = mem.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
        goto LBO0_630;
        LBO0_620:
        c.S2 = c.S0 + 126;
        LBO0_630:
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = mem.ReadU16(c.S0 + 124);
        c.A0 = 4;
        c.RA = 2149308488;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        // The record address is 0x80086FEC plus 52*index, with 52*A0 built as ((3*A0)*4+A0)*4.
        // Index 2 lands at +104.
        c.V0 = c.A0 << 1;
        if (c.A0 == 0) goto LBO0_918;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.T2 = 0;
        // Bit 0x800000 is set in word +52. The index is kept in +100 so that step 1 can find the
        // same chain again.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        mem.WriteU32(c.S0 + 100, c.A0);
        c.A0 = 4;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52, c.V0);
        // A0 = 4 - digits is the first significant byte among +128..+131. T0 = -2*digits is the
        // first x offset, and it steps by 4. With two digits, this starts at +130 with offsets -4
        // and 0.
        c.V1 = mem.ReadU16(c.S2);
        c.V0 = mem.ReadU16(c.S2);
        c.A0 = c.A0 - c.V1;
        c.V0 = c.V0 << 1;
        c.T0 = 0 - c.V0;
        if (c.A3 == 0) goto LBO0_A48;
        c.T5 = c.S1 & 49152;
        c.T1 = 74;
        c.A2 = 82;
        c.T3 = 5;
        c.T4 = 4294967280;
        c.V1 = c.S1 & 16384;
        // The loop walks records linked through the word at +0, and T2 counts visits. Only the
        // first visit (T2 = 0) can become a header record.
        LBO0_6EC:
        c.V0 = c.T2 & 65535;
        Interrupts.Poll(c, m);
        if (c.V0 != 0) goto LBO0_7A0;
        c.V0 = 49152;
        c.T2 = c.T2 + 1;
        // When both flag bits are set, the header gets the byte pairs 67/89 and 74/82, sizes 11
        // and 5, and offset (0,-16).
        if (c.T5 != c.V0) goto LBO0_660;
        c.V0 = 67;
        mem.WriteU8(c.A3 + 36, (byte)(c.V0));
        mem.WriteU8(c.A3 + 12, (byte)(c.V0));
        c.V0 = 89;
        mem.WriteU8(c.A3 + 48, (byte)(c.V0));
        mem.WriteU8(c.A3 + 24, (byte)(c.V0));
        c.V0 = 11;
        mem.WriteU8(c.A3 + 25, (byte)(c.T1));
        mem.WriteU8(c.A3 + 13, (byte)(c.T1));
        mem.WriteU8(c.A3 + 49, (byte)(c.A2));
        mem.WriteU8(c.A3 + 37, (byte)(c.A2));
        mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
        mem.WriteU16(c.A3 + 30, (ushort)(c.T3));
        mem.WriteU16(c.A3 + 16, (ushort)(0));
        mem.WriteU16(c.A3 + 18, (ushort)(c.T4));
        goto LBO0_850;
        LBO0_660:
        c.V0 = 32;
        if (c.V1 == 0) goto LBO0_8F0;
        mem.WriteU8(c.A3 + 36, (byte)(c.V0));
        mem.WriteU8(c.A3 + 12, (byte)(c.V0));
        c.V0 = 66;
        mem.WriteU8(c.A3 + 48, (byte)(c.V0));
        mem.WriteU8(c.A3 + 24, (byte)(c.V0));
        c.V0 = 17;
        mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
        c.V0 = 4294967272;
        mem.WriteU8(c.A3 + 25, (byte)(c.T1));
        mem.WriteU8(c.A3 + 13, (byte)(c.T1));
        mem.WriteU8(c.A3 + 49, (byte)(c.A2));
        mem.WriteU8(c.A3 + 37, (byte)(c.A2));
        mem.WriteU16(c.A3 + 30, (ushort)(c.T3));
        mem.WriteU16(c.A3 + 16, (ushort)(0));
        mem.WriteU16(c.A3 + 18, (ushort)(c.V0));
        goto LBO0_850;
        LBO0_7A0:
        mem.WriteU16(c.A3 + 16, (ushort)(c.T0));
        mem.WriteU16(c.A3 + 18, (ushort)(c.T4));
        if (c.V1 == 0) goto LBO0_7C8;
        c.V0 = 3;
        mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
        mem.WriteU16(c.A3 + 30, (ushort)(c.T3));
        goto LBO0_7D8;
        LBO0_7C8:
        c.V0 = 23;
        mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
        mem.WriteU16(c.A3 + 30, (ushort)(0));
        LBO0_7D8:
        c.V0 = c.A0 & 65535;
        c.V0 = c.S0 + c.V0;
        c.V0 = mem.ReadU8(c.V0 + 128);
        if (c.V0 == 0) goto LBO0_18BC;
        c.V0 = c.V0 << 3;
        c.A1 = c.V0 + 24;
        c.V0 = c.V0 + 30;
        mem.WriteU8(c.A3 + 36, (byte)(c.A1));
        mem.WriteU8(c.A3 + 12, (byte)(c.A1));
        goto LBO0_18D4;
        LBO0_18BC:
        c.V0 = 104;
        mem.WriteU8(c.A3 + 36, (byte)(c.V0));
        mem.WriteU8(c.A3 + 12, (byte)(c.V0));
        c.V0 = 110;
        LBO0_18D4:
        mem.WriteU8(c.A3 + 48, (byte)(c.V0));
        mem.WriteU8(c.A3 + 24, (byte)(c.V0));
        c.T0 = c.T0 + 4;
        c.A0 = c.A0 + 1;
        c.V0 = 64;
        mem.WriteU8(c.A3 + 25, (byte)(c.V0));
        mem.WriteU8(c.A3 + 13, (byte)(c.V0));
        c.V0 = 73;
        mem.WriteU8(c.A3 + 49, (byte)(c.V0));
        mem.WriteU8(c.A3 + 37, (byte)(c.V0));
        LBO0_850:
        c.V0 = 26;
        mem.WriteU16(c.A3 + 26, (ushort)(c.V0));
        c.V0 = 504;
        mem.WriteU16(c.A3 + 38, (ushort)(c.V0));
        c.V0 = 8;
        mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
        c.A3 = mem.ReadU32(c.A3);
        LBO0_8F0:
        if (c.A3 != 0) goto LBO0_6EC;
        c.V0 = c.T2 & 65535;
        LBO0_A48:
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V1 = 64;
        mem.WriteU16(c.S0 + 46, (ushort)(0));
        mem.WriteU16(c.S0 + 132, (ushort)(c.V1));
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        LBO0_918:
        c.V0 = mem.ReadU16(c.S0 + 46);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
        goto LBO0_AD0;
        LBO0_488:
        c.V0 = 65535;
        c.V1 = mem.ReadU16(c.S0 + 132);
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;
        mem.WriteU16(c.S0 + 132, (ushort)(c.V0));
        c.V0 = c.V0 & 65535;
        if (c.V0 != 0) goto LBO0_920; else goto LBO0_49C;
        LBO0_49C:
        c.A0 = c.S0;
        c.RA = 2149309028;
        DestroyEntity_bo0(c, m);
        goto LBO0_AD0;
        LBO0_920:
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        // Bits 14-15 of +48 become 0/2/4/6, and the low bit of the new count is ORed in so it
        // alternates every frame. The halfword at 0x80181854 plus twice that index goes into each
        // record's +14. With bit 14 alone and a count of 63, the index is 3.
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.A0 & 1;
        c.V1 = c.V1 >> 13;
        c.V1 = c.V1 & 6;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.T0 = mem.ReadU16(c.At + 6228);
        c.V0 = 4;
        // 0 or 4 means bit 14 is clear and takes LBO0_A58. 2 or 6 takes the loop below.
        if (c.V1 == 0) goto LBO0_A58;
        if (c.V1 == c.V0) goto LBO0_A58;
        if (c.A3 == 0) goto LBO0_9F0;
        c.T1 = 65535;
        LBO0_960:
        Interrupts.Poll(c, m);
        // While the count is 63-60, +28 and +30 grow by 1. At 59-56 they shrink by 1, and below
        // that they hold, giving four frames up and four frames back down.
        c.V1 = mem.ReadU16(c.S0 + 132);
        c.V0 = (uint)(c.V1 < 60 ? 1 : 0);
        if (c.V0 != 0) goto LBO0_980;
        c.V0 = mem.ReadU16(c.A3 + 28);
        c.V1 = mem.ReadU16(c.A3 + 30);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 + 1;
        goto LBO0_994;
        LBO0_980:
        c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
        if (c.V0 != 0) goto LBO0_99C;
        c.V0 = mem.ReadU16(c.A3 + 28);
        c.V1 = mem.ReadU16(c.A3 + 30);
        c.V0 = c.V0 + c.T1;
        c.V1 = c.V1 + c.T1;
        LBO0_994:
        mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
        mem.WriteU16(c.A3 + 30, (ushort)(c.V1));
        LBO0_99C:
        c.V1 = mem.ReadU16(c.S0 + 2);
        c.A2 = mem.ReadU16(c.S0 + 6);
        c.V0 = mem.ReadU16(c.A3 + 16);
        c.A1 = mem.ReadU16(c.A3 + 28);
        c.A0 = mem.ReadU16(c.A3 + 28);
        c.V1 = c.V1 + c.V0;
        c.A1 = c.V1 - c.A1;
        c.A0 = c.A0 + c.V1;
        c.V0 = mem.ReadU16(c.A3 + 18);
        c.V1 = mem.ReadU16(c.A3 + 30);
        mem.WriteU16(c.A3 + 14, (ushort)(c.T0));
        mem.WriteU16(c.A3 + 32, (ushort)(c.A1));
        mem.WriteU16(c.A3 + 8, (ushort)(c.A1));
        mem.WriteU16(c.A3 + 44, (ushort)(c.A0));
        mem.WriteU16(c.A3 + 20, (ushort)(c.A0));
        c.A2 = c.A2 + c.V0;
        c.V0 = mem.ReadU16(c.A3 + 30);
        c.V1 = c.V1 + c.A2;
        mem.WriteU16(c.A3 + 46, (ushort)(c.V1));
        mem.WriteU16(c.A3 + 34, (ushort)(c.V1));
        c.V0 = c.A2 - c.V0;
        mem.WriteU16(c.A3 + 22, (ushort)(c.V0));
        mem.WriteU16(c.A3 + 10, (ushort)(c.V0));
        // +50 is 2 while the count is 6 or more, and 19 for the last five frames.
        c.V0 = mem.ReadU16(c.S0 + 132);
        c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
        if (c.V0 != 0) goto LBO0_9DC;
        c.V0 = 2;
        goto LBO0_9E0;
        LBO0_9DC:
        c.V0 = 19;
        LBO0_9E0:
        mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
        c.A3 = mem.ReadU32(c.A3);
        if (c.A3 != 0) goto LBO0_960;
        LBO0_9F0:
        c.V0 = mem.ReadU16(c.S0 + 136);
        if (c.V0 != 0) goto LBO0_AD0;
        goto LBO0_AB0;
        LBO0_A58:
        if (c.A3 == 0) goto LBO0_AB0;
        LBO0_A60:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.A3 + 28);
        c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
        if (c.V0 != 0) goto LBO0_A78;
        c.V0 = mem.ReadU16(c.A3 + 28);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.A3 + 28, (ushort)(c.V0));
        LBO0_A78:
        c.V0 = mem.ReadU16(c.A3 + 30);
        c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
        if (c.V0 == 0) goto LBO0_A90;
        c.V0 = mem.ReadU16(c.A3 + 30);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.A3 + 30, (ushort)(c.V0));
        LBO0_A90:
        c.A1 = mem.ReadU16(c.S0 + 2);
        c.A0 = mem.ReadU16(c.S0 + 6);
        c.V1 = mem.ReadU16(c.A3 + 18);
        c.V0 = mem.ReadU16(c.A3 + 30);
        c.A2 = mem.ReadU16(c.A3 + 30);
        mem.WriteU16(c.A3 + 14, (ushort)(c.T0));
        c.A0 = c.A0 + c.V1;
        c.V0 = c.V0 - 5;
        c.A0 = c.A0 - c.V0;
        c.A2 = c.A2 + c.A0;
        c.V0 = mem.ReadU16(c.A3 + 16);
        c.V1 = mem.ReadU16(c.A3 + 28);
        mem.WriteU16(c.A3 + 22, (ushort)(c.A0));
        mem.WriteU16(c.A3 + 10, (ushort)(c.A0));
        mem.WriteU16(c.A3 + 46, (ushort)(c.A2));
        mem.WriteU16(c.A3 + 34, (ushort)(c.A2));
        c.A1 = c.A1 + c.V0;
        c.V0 = mem.ReadU16(c.A3 + 28);
        c.V1 = c.A1 + c.V1;
        mem.WriteU16(c.A3 + 20, (ushort)(c.V1));
        c.V0 = c.A1 - c.V0;
        mem.WriteU16(c.A3 + 8, (ushort)(c.V0));
        c.V0 = c.A1 - 3;
        c.A1 = c.A1 + 3;
        mem.WriteU16(c.A3 + 32, (ushort)(c.V0));
        mem.WriteU16(c.A3 + 44, (ushort)(c.A1));
        c.V0 = mem.ReadU16(c.S0 + 132);
        c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
        if (c.V0 != 0) goto LBO0_AA4;
        c.V0 = 2;
        goto LBO0_AA8;
        LBO0_AA4:
        c.V0 = 19;
        LBO0_AA8:
        mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
        c.A3 = mem.ReadU32(c.A3);
        if (c.A3 != 0) goto LBO0_A60;
        LBO0_AB0:
        c.V0 = mem.ReadU32(c.S0 + 4);
        c.V1 = 4294934528;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 4, c.V0);
        LBO0_AD0:
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Fills the entity in A0 from the layout record in A1. DestroyEntity_bo0 runs first, so the
    /// fields written afterwards are not wiped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_CreateEntityFromLayout(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 24, c.RA);
        c.S1 = c.A1;
        c.RA = 2149309672;
        DestroyEntity_bo0(c, m);
        // The low 10 bits of layout +4 are the id stored at +38. The id indexes the word table at
        // 0x801804C4 (4 bytes per id) for +40.
        c.V0 = mem.ReadU16(c.S1 + 4);
        c.V0 = c.V0 & 1023;
        mem.WriteU16(c.S0 + 38, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 38);
        c.V0 = c.V0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 1220);
        mem.WriteU32(c.S0 + 40, (uint)(c.V0));
        // Layout x and y have the halfwords at 0x8007308E and 0x80073092 subtracted. The second
        // one is also the base of the vertical window.
        c.V0 = mem.ReadU16(c.S1);
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16(c.V1 + 12430);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 2);
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16(c.V1 + 12434);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
        // Layout +8 is copied unchanged to +48, the offset BO0_EntityDamageDisplay reads its value
        // and flags from.
        c.V0 = mem.ReadU16(c.S1 + 8);
        mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S1 + 6);
        c.V0 = c.V0 >> 8;
        mem.WriteU16(c.S0 + 50, (ushort)(c.V0));
        // Layout +4 packs the id in bits 0-9, this 3-bit field in bits 10-12, and the creation
        // mode in bits 13-15.
        c.V0 = mem.ReadU16(c.S1 + 4);
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 7;
        mem.WriteU16(c.S0 + 104, (ushort)(c.V0));
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m) {
        // When the hook returns false, the layout check below is skipped entirely.
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
            return;
        BO0_CreateEntityWhenInVerticalRange_Impl(c, m);
    }

    /// <summary>
    /// A0 holds a layout record. A slot is filled only when the record's y is in the window and its
    /// mode bits allow it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        // The window is v-64 to v+288 around the halfword at 0x80073092, with the low end clamped
        // to 0 when it is negative as 16 bits. v=40 gives 0..328.
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16(c.V1 + 12434);
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = c.V1 - 64;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 < 0) goto LBO0_198C; else goto LBO0_1988;
        LBO0_1988:
        c.A2 = c.V1 + 288;
        goto LBO0_1990;
        LBO0_198C:
        c.A2 = c.V1 + 288;
        c.A0 = 0;
        LBO0_1990:
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 2);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0) goto LBO0_19B0;
        c.V0 = c.A2 << 16;
        goto LBO0_19BC;
        LBO0_19B0:
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) goto LBO0_19BC;
        // In the top three bits of +4, 0x8000 never creates and 0xA000 always creates. Zero
        // creates only into an empty slot, and any other value creates nothing.
        c.V0 = mem.ReadU16(c.A1 + 4);
        c.V1 = c.V0 & 57344;
        c.V0 = 32768;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            goto LBO0_19BC;
        }
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) goto LBO0_19E0;
        if (c.V1 != 0) goto LBO0_19BC;
        goto LBO0_19F0;
        LBO0_19E0:
        c.V0 = 40960;
        if (c.V1 != c.V0) goto LBO0_19BC;
        goto LBO0_1A14;
        LBO0_19F0:
        c.V1 = mem.ReadU8(c.A1 + 6);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400;
        c.V1 = c.V1 + 25304;
        c.A0 = c.V0 + c.V1;
        c.V0 = mem.ReadU16(c.A0 + 38);
        // Creation is skipped when the slot's +38, where BO0_CreateEntityFromLayout stores the id,
        // is nonzero.
        if (c.V0 != 0) goto LBO0_19BC;
        goto LBO0_1A2C;
        LBO0_1A14:
        c.V0 = mem.ReadU8(c.A1 + 6);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 2;
        c.V0 = 2147942400;
        c.V0 = c.V0 + 25304;
        c.A0 = c.A0 + c.V0;
        LBO0_1A2C:
        c.RA = 2149310104;
        BO0_CreateEntityFromLayout(c, m);
        LBO0_19BC:
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m) {
        // Same guard as the vertical version: a false result from the hook skips _Impl.
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
            return;
        BO0_CreateEntityWhenInHorizontalRange_Impl(c, m);
    }
}
