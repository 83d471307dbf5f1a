/*
 * Runs one frame of a state machine for the entity whose pointer arrives in A0, with the step
 * number kept as a halfword at entity +44. Steps 0 to 5 are reached through a word table of code
 * addresses; step 0 builds a linked chain of records, steps 1, 2, 4 and 5 gate on func_801B6618
 * and ramp the halfword at +132, and steps 2 to 5 write two shared words at 0x80070000+12020 and
 * +12028. Step 3 exits straight through the epilogue; every other path ends in a common tail. The
 * tail reshapes each chain record from +132 via rcos and rsin, then writes four halfwords into a
 * table whose base is read from 0x80070000+12420. Bit 0x100 of the halfword at +48 picks one of
 * two mirrored variants almost everywhere.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityRedDoor(CpuContext c, IMemory m)
        {
            // The direct cast throws InvalidCastException if the memory object is not a PSMemory.
            var mem = (PSMemory)m;
            {
        // Reserves a 64-byte frame and saves S0 to S7, FP and RA; the epilogue at L_801B7298
        // restores them from the same offsets.
        c.SP -= 64;
        mem.WriteU32(c.SP + 28, c.S1);
        // S1 holds the entity pointer for the whole method, so every S1 offset below is an entity
        // field.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 60, c.RA);
        mem.WriteU32(c.SP + 56, c.FP);
        mem.WriteU32(c.SP + 52, c.S7);
        mem.WriteU32(c.SP + 48, c.S6);
        mem.WriteU32(c.SP + 44, c.S5);
        mem.WriteU32(c.SP + 40, c.S4);
        mem.WriteU32(c.SP + 36, c.S3);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 24, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 44);
        // Step values of 6 or more skip the dispatch and run only the common tail, with V1 already
        // holding the step as the tail expects.
        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L_801B6E50;
        }
        c.V0 = c.V1 << 2;
        // The table entry is at 0x801B0000 - 100 + step*4; for step 3 that is offset 12 past the
        // table start.
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 100);
        switch (c.V0)
        {
            case 0x801B66EC: goto L_801B66EC;
            case 0x801B6A38: goto L_801B6A38;
            case 0x801B6BC4: goto L_801B6BC4;
            case 0x801B6C74: goto L_801B6C74;
            case 0x801B6CC0: goto L_801B6CC0;
            case 0x801B6D08: goto L_801B6D08;
            // A table word matching none of the six labels is passed to Dispatcher.Call, and the
            // method returns at once without running the epilogue.
            default: Dispatcher.Call(c, m, c.V0); return;
        }
// Step 0 initialises the entity using the data block at 0x80180000+2336.
L_801B66EC:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2336;
        c.RA = 0x801B66FC;
        RNO3_InitializeEntity(c, m);
        c.V0 = 7;
        mem.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V0 = 1;
        mem.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V0 = 0x80070000;
        // +36 becomes the halfword at 0x80070000+13308 minus 32, the same value the record loop
        // later writes to record +38.
        c.V0 = mem.ReadU16(c.V0 + 13308);
        c.V1 = mem.ReadU16(c.S1 + 48);
        mem.WriteU16(c.S1 + 20, (ushort)0);
        c.V0 = c.V0 - 32;
        mem.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6);
        c.V1 = c.V1 & 256;
        // +6 is raised by 31; the record loop recovers the earlier value as A3 = new +6 minus 31.
        c.V0 = c.V0 + 31;
        mem.WriteU16(c.S1 + 6, (ushort)c.V0);
        // +134 is -4 when bit 0x100 of +48 is set and 4 otherwise, and it is added to +2 at once;
        // for example +2 = 100 with the bit set becomes 96. The tail subtracts +134 from +2 again.
        if (c.V1 == 0)
        {
            goto L_801B6728;
        }
        c.V0 = 0xFFFFFFFC;
        goto L_801B672C;
L_801B6728:
        c.V0 = 4;
L_801B672C:
        mem.WriteU16(c.S1 + 134, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 2);
        c.V1 = mem.ReadU16(c.S1 + 134);
        // Indirect call through the word at 0x80040000-14408 with A0=4 and A1=3. Its result is
        // sign-extended from 16 bits and stored at +100 as the index of the first record.
        c.A0 = 4;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 3;
        c.RA = 0x801B6770;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        mem.WriteU32(c.S1 + 100, c.V0);
        // A 16-bit result of 0xFFFF becomes -1 here; the entity is then passed to the routine at
        // 0x801B72C8 and the method exits through the epilogue.
        if (c.V0 != c.V1)
        {
            goto L_801B6790;
        }
        c.A0 = c.S1;
        c.RA = 0x801B678C;
        Dispatcher.Call(c, m, 0x801B72C8);
        goto L_801B7298;
L_801B6790:
        c.T0 = 0x80180000;
        // T0 walks an 8-byte-per-record source table at 0x80180000+5432.
        c.T0 = c.T0 + 5432;
        c.S2 = 0;
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A0 = mem.ReadU16(c.S1 + 6);
        // The shifts and adds compute index*52: 3i, then 12i, then 13i, then 52i. Index 2 gives
        // byte offset 104 from 0x80080000+28652.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        // With the earlier +6 value h (now h+31 in the field), A3 = h and A2 = h+62. For h = 0x40
        // this gives A3 = 0x40 and A2 = 0x7E.
        c.A3 = c.A0 - 31;
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V1 = 0x800000;
        // Sets bit 0x800000 in the entity word at +52.
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52, c.V0);
        if (c.S0 == 0)
        {
            goto L_801B6938;
        }
        c.A2 = c.A0 + 31;
        c.A1 = 0x7F;
        // A0 points at byte 7 of the current 8-byte source group, so A0-6 through A0 address its
        // bytes 1 to 7.
        c.A0 = c.T0 + 7;
L_801B67E0:
        Interrupts.Poll(c, m);
        // Source bytes 0 to 7 go to record offsets 12, 24, 36, 48, 13, 25, 37, 49 in that order.
        c.V0 = mem.ReadU8(c.T0);
        mem.WriteU8(c.S0 + 12, (byte)c.V0);
        c.V0 = mem.ReadU8(c.A0 - 6);
        mem.WriteU8(c.S0 + 24, (byte)c.V0);
        c.V0 = mem.ReadU8(c.A0 - 5);
        mem.WriteU8(c.S0 + 36, (byte)c.V0);
        c.V0 = mem.ReadU8(c.A0 - 4);
        mem.WriteU8(c.S0 + 48, (byte)c.V0);
        c.V0 = mem.ReadU8(c.A0 - 3);
        mem.WriteU8(c.S0 + 13, (byte)c.V0);
        c.V0 = mem.ReadU8(c.A0 - 2);
        mem.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = mem.ReadU8(c.A0 - 1);
        mem.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V1 = mem.ReadU8(c.A0);
        c.V0 = 0x1F;
        mem.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V0 = 0x198;
        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
        mem.WriteU8(c.S0 + 49, (byte)c.V1);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13308);
        mem.WriteU16(c.S0 + 22, (ushort)c.A3);
        mem.WriteU16(c.S0 + 10, (ushort)c.A3);
        mem.WriteU16(c.S0 + 46, (ushort)c.A2);
        mem.WriteU16(c.S0 + 34, (ushort)c.A2);
        c.V0 = c.V0 - 32;
        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
        if (c.S2 != 0)
        {
            goto L_801B6870;
        }
        mem.WriteU16(c.S0 + 22, (ushort)c.A3);
        mem.WriteU16(c.S0 + 10, (ushort)c.A3);
        mem.WriteU16(c.S0 + 46, (ushort)c.A2);
        mem.WriteU16(c.S0 + 34, (ushort)c.A2);
L_801B6870:
        c.V0 = 6;
        // Each record starts with +50 = 6 and all twelve bytes at +4..6, +16..18, +28..30 and
        // +40..42 set to 0x7F.
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = 2;
        mem.WriteU8(c.S0 + 5, (byte)c.A1);
        mem.WriteU8(c.S0 + 6, (byte)c.A1);
        mem.WriteU8(c.S0 + 4, (byte)c.A1);
        mem.WriteU8(c.S0 + 17, (byte)c.A1);
        mem.WriteU8(c.S0 + 18, (byte)c.A1);
        mem.WriteU8(c.S0 + 16, (byte)c.A1);
        mem.WriteU8(c.S0 + 29, (byte)c.A1);
        mem.WriteU8(c.S0 + 30, (byte)c.A1);
        mem.WriteU8(c.S0 + 28, (byte)c.A1);
        mem.WriteU8(c.S0 + 41, (byte)c.A1);
        mem.WriteU8(c.S0 + 42, (byte)c.A1);
        mem.WriteU8(c.S0 + 40, (byte)c.A1);
        // Record 2 gets bit 8 in +50 when bit 0x100 of +48 is clear, and record 1 gets it when
        // that bit is set. The tail skips any record with bit 8 set.
        if (c.S2 != c.V0)
        {
            goto L_801B68D0;
        }
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = 1;
            goto L_801B68D4;
        }
        c.V0 = 1;
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
L_801B68D0:
        c.V0 = 1;
L_801B68D4:
        c.A0 = c.A0 + 8;
        if (c.S2 != c.V0)
        {
            goto L_801B6904;
        }
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            goto L_801B6904;
        }
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
L_801B6904:
        c.S2 = c.S2 + 1;
        // The word at record +0 links to the next record, and a zero link ends the loop; S2 counts
        // records from 0.
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 == 0)
        {
            goto L_801B6928;
        }
        c.T0 = c.T0 + 8;
        goto L_801B67E0;
L_801B6928:
        c.T0 = c.T0 + 8;
L_801B6938:
        c.A0 = c.S1;
        c.RA = 0x801B693C;
        // func_801B6618 receives the entity in A0; its nonzero result selects the branch that
        // moves the entity to step 4.
        func_801B6618(c, m);
        if (c.V0 == 0)
        {
            c.V0 = 0xC00;
            goto L_801B69D0;
        }
        c.V0 = 0xC00;
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.A0 = 0x642;
            goto L_801B6974;
        }
        // With bit 0x100 clear, the routine at 0x80040000-14248 is called with 0x642, 0x60, -6,
        // and +132 becomes 0x1000. With the bit set it is called with +6 instead, and +132 becomes
        // 0x800.
        c.A0 = 0x642;
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14248);
        c.A2 = 0xFFFFFFFA;
        c.RA = 0x801B6970;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V1 = 0x1000;
        c.V0 = c.V0 & 256;
        mem.WriteU16(c.S1 + 132, (ushort)c.V1);
        if (c.V0 == 0)
        {
            goto L_801B69A4;
        }
        c.A0 = 0x642;
L_801B6974:
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14248);
        c.A2 = 6;
        c.RA = 0x801B69A0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x800;
        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
L_801B69A4:
        c.V0 = 4;
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        c.V0 = 0x18;
        mem.WriteU16(c.S1 + 86, (ushort)0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 13284, 0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12020, 0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12028, c.V0);
        goto L_801B6E48;
L_801B69D0:
        c.V1 = mem.ReadU32(c.S1 + 100);
        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        if (c.S0 == 0)
        {
            c.S2 = 0;
            goto L_801B6E48;
        }
        c.S2 = 0;
        c.V1 = 3;
L_801B6A04:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.S2 = c.S2 + 1;
        c.V0 = c.V0 | 8;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        if (c.S2 == c.V1)
        {
            goto L_801B6E48;
        }
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 != 0)
        {
            goto L_801B6A04;
        }
        goto L_801B6E48;
L_801B6A38:
        c.S0 = 0x80070000;
        c.S0 = mem.ReadU16(c.S0 + 13292);
        c.RA = 0x801B6A48;
        RNO3_GetSideToPlayer(c, m);
        if (c.S0 == c.V0)
        {
            c.V0 = 0x19;
            goto L_801B6E48;
        }
        c.V0 = 0x19;
        c.V1 = 0x80070000;
        // It goes on only if the halfword at 0x80070000+13316 equals 1, or equals 0x19 while the
        // word at 0x80040000-13920 is nonzero; otherwise it jumps to the tail.
        c.V1 = mem.ReadU16(c.V1 + 13316);
        if (c.V1 != c.V0)
        {
            c.V0 = 1;
            goto L_801B6A80;
        }
        c.V0 = 1;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13920);
        if (c.V0 != 0)
        {
            c.V0 = 1;
            goto L_801B6A84;
        }
        c.V0 = 1;
L_801B6A80:
        if (c.V1 != c.V0)
        {
            goto L_801B6E48;
        }
L_801B6A84:
        c.A0 = c.S1;
        c.RA = 0x801B6A88;
        // A zero result from func_801B6618 also ends step 1 in the tail, so the step stays 1 until
        // that check passes.
        func_801B6618(c, m);
        if (c.V0 == 0)
        {
            goto L_801B6E48;
        }
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.A0 = 0x642;
            goto L_801B6AC0;
        }
        c.A0 = 0x642;
        // The same 0x642 call as in step 0, with A2 = -6 or +6 by the +48 bit; +132 is not changed
        // here.
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14248);
        c.A2 = 0xFFFFFFFA;
        c.RA = 0x801B6ABC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            c.A0 = 0x642;
            goto L_801B6AEC;
        }
        c.A0 = 0x642;
L_801B6AC0:
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14248);
        c.A2 = 6;
        c.RA = 0x801B6AE8;
        Dispatcher.Call(c, m, c.V0);
L_801B6AEC:
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0)
        {
            c.S2 = 0;
            goto L_801B6B98;
        }
        c.S2 = 0;
        c.A0 = 1;
        c.V1 = 2;
// Clears bit 8 (mask 0xFFF7) on record 0 always, on record 1 when the +48 bit is clear and on
// record 2 when it is set. This undoes the per-side mark left by step 0.
L_801B6B18:
        Interrupts.Poll(c, m);
        if (c.S2 != c.A0)
        {
            goto L_801B6B3C;
        }
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            goto L_801B6B3C;
        }
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 65527;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
L_801B6B3C:
        if (c.S2 != c.V1)
        {
            goto L_801B6B60;
        }
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            goto L_801B6B60;
        }
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 65527;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
L_801B6B60:
        if (c.S2 != 0)
        {
            goto L_801B6B78;
        }
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.V0 = c.V0 & 65527;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
L_801B6B78:
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 == 0)
        {
            goto L_801B6B94;
        }
        c.S2 = c.S2 + 1;
        goto L_801B6B18;
L_801B6B94:
        c.S2 = c.S2 + 1;
L_801B6B98:
        c.V0 = 2;
        mem.WriteU16(c.S1 + 86, (ushort)0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12020, 0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12028, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L_801B6E44;
L_801B6BC4:
        c.V0 = 0x18;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12020, 0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12028, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            goto L_801B6C28;
        }
        c.V0 = mem.ReadU16(c.S1 + 132);
        // With the +48 bit clear, +132 climbs and is clamped at 0x1000; from 0xC00 (3072) that
        // takes 1024/32 = 32 frames. The step advances once +132 reads exactly 0x1000.
        c.V0 = c.V0 + 32;
        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0x1000;
            goto L_801B6C0C;
        }
        c.V0 = 0x1000;
        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
L_801B6C0C:
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
        c.V0 = 0x1000;
        if (c.V1 != c.V0)
        {
            goto L_801B6E48;
        }
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L_801B6E44;
L_801B6C28:
        c.V0 = mem.ReadU16(c.S1 + 132);
        // With the bit set, +132 falls by 32 and any value below 2049 is clamped to 0x800, so from
        // 0xC00 it also takes 32 frames.
        c.V0 = c.V0 - 32;
        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 0x800;
            goto L_801B6C54;
        }
        c.V0 = 0x800;
        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
L_801B6C54:
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
        c.V0 = 0x800;
        if (c.V1 != c.V0)
        {
            goto L_801B6E48;
        }
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L_801B6E44;
L_801B6C74:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12028);
        c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L_801B7298;
        }
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = 0x2000;
            goto L_801B6CA4;
        }
        c.V0 = 0x2000;
        // Otherwise 12020 becomes 0x8000 when the +48 bit is clear or 0x2000 when it is set, 12028
        // becomes 3, and the step is not advanced here.
        c.V0 = 0x8000;
L_801B6CA4:
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12020, c.V0);
        c.V0 = 3;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12028, c.V0);
        goto L_801B6E48;
L_801B6CC0:
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = 0x8000;
            goto L_801B6CD8;
        }
        c.V0 = 0x8000;
        c.V0 = 0x2000;
L_801B6CD8:
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12020, c.V0);
        c.V0 = 4;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12028, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801B6CF4;
        func_801B6618(c, m);
        if (c.V0 != 0)
        {
            goto L_801B6E48;
        }
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L_801B6E44;
L_801B6D08:
        c.V0 = 4;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12020, 0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12028, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            goto L_801B6D48;
        }
        c.V0 = mem.ReadU16(c.S1 + 132);
        c.V0 = c.V0 - 32;
        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // A value at or below 3072 after the decrement is clamped to 0xC00; on the other side, a
        // value at or above 3072 is clamped the same way.
        c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 0xC00;
            goto L_801B6D68;
        }
        c.V0 = 0xC00;
        goto L_801B6D64;
L_801B6D48:
        c.V0 = mem.ReadU16(c.S1 + 132);
        c.V0 = c.V0 + 32;
        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0xC00;
            goto L_801B6D68;
        }
        c.V0 = 0xC00;
L_801B6D64:
        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
L_801B6D68:
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
        c.V0 = 0xC00;
        if (c.V1 != c.V0)
        {
            goto L_801B6E48;
        }
        // Once +132 equals 0xC00, every record in the chain gets bit 8, which hides all of them
        // from the tail's reshaping loop.
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0)
        {
            goto L_801B6DC4;
        }
L_801B6DA4:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 50);
        c.V0 = c.V0 | 8;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 != 0)
        {
            goto L_801B6DA4;
        }
L_801B6DC4:
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.A0 = 0x64F;
            goto L_801B6E14;
        }
        c.A0 = 0x64F;
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14248);
        c.A2 = 0xFFFFFFFA;
        c.RA = 0x801B6E10;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            c.A0 = 0x64F;
            goto L_801B6E40;
        }
        c.A0 = 0x64F;
L_801B6E14:
        c.A1 = 0x60;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14248);
        c.A2 = 6;
        c.RA = 0x801B6E3C;
        Dispatcher.Call(c, m, c.V0);
L_801B6E40:
        c.V0 = 1;
        mem.WriteU16(c.S1 + 86, (ushort)c.V0);
L_801B6E44:
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
L_801B6E48:
        c.V1 = mem.ReadU16(c.S1 + 44);
L_801B6E50:
        c.V0 = 1;
        // For any step other than 1, the pointers at 0x80040000-14304 and -14300 are called with
        // (1, 0x20) and then (1, 1).
        if (c.V1 == c.V0)
        {
            c.A0 = 1;
            goto L_801B6E88;
        }
        c.A0 = 1;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14304);
        c.A1 = 0x20;
        c.RA = 0x801B6E6C;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 1;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14300);
        c.A1 = 1;
        c.RA = 0x801B6E84;
        Dispatcher.Call(c, m, c.V0);
L_801B6E88:
        c.A0 = mem.ReadU16(c.S1 + 2);
        c.V1 = mem.ReadU16(c.S1 + 134);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        // S4 = +2 minus +134, less 1 when the +48 bit is set and plus 1 when it is clear. This is
        // the base coordinate for the record edges written below.
        c.A0 = c.A0 - c.V1;
        if (c.V0 == 0)
        {
            goto L_801B6EA8;
        }
        c.S4 = c.A0 - 1;
        goto L_801B6EAC;
L_801B6EA8:
        c.S4 = c.A0 + 1;
L_801B6EAC:
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        c.V1 = mem.ReadU16(c.S1 + 132);
        if (c.S0 == 0)
        {
            c.S2 = 0;
            goto L_801B7174;
        }
        c.S2 = 0;
        c.V0 = c.V1 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // Whether +132 is below 3585 is kept in stack slot +16 so that the flag survives the rcos
        // and rsin calls.
        c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
        mem.WriteU32(c.SP + 16, c.T1);
        // FP = (+132 & 0x3FF) >> 4, which lies in 0..63; for +132 = 0xE00 this gives 0x200 >> 4 =
        // 32, and S5 = FP + 63 = 95.
        c.V0 = c.V1 & 0x3FF;
        c.FP = c.V0 >> 4;
        c.S6 = c.FP;
        c.S5 = c.FP + 63;
L_801B6EF0:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 50);
        // Records with bit 8 set in +50 are left untouched.
        c.V0 = c.V0 & 8;
        if (c.V0 != 0)
        {
            goto L_801B7160;
        }
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            goto L_801B7010;
        }
        if (c.S2 != 0)
        {
            c.V0 = 0x1000;
            goto L_801B6FC8;
        }
        // With the +48 bit clear, record 0 gets S7 = S4 + 2*(rcos(+132) >> 8) at +8 and +32. S7 is
        // kept and reused as an edge value for every later record.
        c.V0 = 0x1000;
        c.A0 = c.S3;
        c.RA = 0x801B6F38;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 << 1;
        c.V0 = c.S4 + c.V0;
        c.S7 = c.V0;
        c.A0 = c.S3;
        mem.WriteU16(c.S0 + 32, (ushort)c.S7);
        mem.WriteU16(c.S0 + 8, (ushort)c.S7);
        c.RA = 0x801B6F58;
        SoTN_main.rsin(c, m);
        // +20 and +44 become +8 minus ((rsin >> 4) * 3) >> 7. At 3969 or above they become +8 + 1
        // instead.
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = mem.ReadU16(c.S0 + 8);
        c.V1 = (uint)((int)c.V1 >> 7);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto L_801B6F80;
        }
        c.V0 = mem.ReadU16(c.S0 + 8);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
L_801B6F80:
        c.T1 = mem.ReadU32(c.SP + 16);
        if (c.T1 != 0)
        {
            c.V0 = 0xB2;
            goto L_801B6F98;
        }
        c.V0 = 0xB2;
        mem.WriteU8(c.S0 + 36, (byte)c.V0);
        mem.WriteU8(c.S0 + 12, (byte)c.V0);
        c.V0 = 0xB6;
        goto L_801B6FA4;
L_801B6F98:
        c.V0 = 0xB1;
        mem.WriteU8(c.S0 + 36, (byte)c.V0);
        mem.WriteU8(c.S0 + 12, (byte)c.V0);
        c.V0 = 0xB7;
L_801B6FA4:
        mem.WriteU8(c.S0 + 48, (byte)c.V0);
        mem.WriteU8(c.S0 + 24, (byte)c.V0);
        // At exactly 0x1000 the bytes at +16..18 and +40..42 become 0x3F; otherwise they become
        // 0x7F minus FP.
        c.V0 = 0x1000;
        if (c.S3 != c.V0)
        {
            c.V0 = 0x7F;
            goto L_801B7140;
        }
        c.V0 = 0x7F;
        c.V0 = 0x3F;
        goto L_801B7144;
L_801B6FC8:
        mem.WriteU16(c.S0 + 32, (ushort)c.S4);
        mem.WriteU16(c.S0 + 8, (ushort)c.S4);
        mem.WriteU16(c.S0 + 44, (ushort)c.S7);
        mem.WriteU16(c.S0 + 20, (ushort)c.S7);
        if (c.S3 != c.V0)
        {
            goto L_801B6FF0;
        }
        c.V0 = 0x3F;
        goto L_801B70E0;
L_801B6FF0:
        mem.WriteU8(c.S0 + 5, (byte)c.S6);
        mem.WriteU8(c.S0 + 6, (byte)c.S6);
        mem.WriteU8(c.S0 + 4, (byte)c.S6);
        mem.WriteU8(c.S0 + 29, (byte)c.S6);
        mem.WriteU8(c.S0 + 30, (byte)c.S6);
        mem.WriteU8(c.S0 + 28, (byte)c.S6);
        goto L_801B7160;
L_801B7010:
        if (c.S2 != 0)
        {
            c.V0 = c.S7 - 1;
            goto L_801B7120;
        }
        // The +48 bit set side mirrors the other: S7 goes to +20/+44, and the rsin term is added
        // to give +8/+32. Below 2176, +8/+32 become +20 minus 1.
        c.V0 = c.S7 - 1;
        c.A0 = c.S3;
        c.RA = 0x801B702C;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V0 = c.V0 << 1;
        c.V0 = c.S4 + c.V0;
        c.S7 = c.V0;
        c.A0 = c.S3;
        mem.WriteU16(c.S0 + 44, (ushort)c.S7);
        mem.WriteU16(c.S0 + 20, (ushort)c.S7);
        c.RA = 0x801B704C;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V0 = mem.ReadU16(c.S0 + 20);
        c.V1 = (uint)((int)c.V1 >> 7);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
            goto L_801B7090;
        }
        // Below 2560 the bytes become 0xB2/0xB6, and above 2560 they become 0xB1/0xB7; exactly
        // 2560 keeps 0xB2/0xB6.
        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
        c.V0 = mem.ReadU16(c.S0 + 20);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
L_801B7090:
        if (c.V0 == 0)
        {
            c.V0 = 0xB2;
            goto L_801B70B0;
        }
        c.V0 = 0xB2;
        mem.WriteU8(c.S0 + 36, (byte)c.V0);
        mem.WriteU8(c.S0 + 12, (byte)c.V0);
        c.V0 = 0xB6;
        mem.WriteU8(c.S0 + 48, (byte)c.V0);
        mem.WriteU8(c.S0 + 24, (byte)c.V0);
L_801B70B0:
        c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0x800;
            goto L_801B70D8;
        }
        c.V0 = 0x800;
        c.V0 = 0xB1;
        mem.WriteU8(c.S0 + 36, (byte)c.V0);
        mem.WriteU8(c.S0 + 12, (byte)c.V0);
        c.V0 = 0xB7;
        mem.WriteU8(c.S0 + 48, (byte)c.V0);
        mem.WriteU8(c.S0 + 24, (byte)c.V0);
        c.V0 = 0x800;
L_801B70D8:
        if (c.S3 != c.V0)
        {
            c.V0 = 0x7F;
            goto L_801B7100;
        }
        c.V0 = 0x7F;
L_801B70E0:
        mem.WriteU8(c.S0 + 5, (byte)c.V0);
        mem.WriteU8(c.S0 + 6, (byte)c.V0);
        mem.WriteU8(c.S0 + 4, (byte)c.V0);
        mem.WriteU8(c.S0 + 29, (byte)c.V0);
        mem.WriteU8(c.S0 + 30, (byte)c.V0);
        mem.WriteU8(c.S0 + 28, (byte)c.V0);
        goto L_801B7160;
L_801B7100:
        mem.WriteU8(c.S0 + 5, (byte)c.S5);
        mem.WriteU8(c.S0 + 6, (byte)c.S5);
        mem.WriteU8(c.S0 + 4, (byte)c.S5);
        mem.WriteU8(c.S0 + 29, (byte)c.S5);
        mem.WriteU8(c.S0 + 30, (byte)c.S5);
        mem.WriteU8(c.S0 + 28, (byte)c.S5);
        goto L_801B7160;
L_801B7120:
        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = 0x800;
        mem.WriteU16(c.S0 + 44, (ushort)c.S4);
        mem.WriteU16(c.S0 + 20, (ushort)c.S4);
        if (c.S3 == c.V0)
        {
            c.V0 = 0x3F;
            goto L_801B7144;
        }
        c.V0 = 0x3F;
L_801B7140:
        c.V0 = c.V0 - c.FP;
L_801B7144:
        mem.WriteU8(c.S0 + 17, (byte)c.V0);
        mem.WriteU8(c.S0 + 18, (byte)c.V0);
        mem.WriteU8(c.S0 + 16, (byte)c.V0);
        mem.WriteU8(c.S0 + 41, (byte)c.V0);
        mem.WriteU8(c.S0 + 42, (byte)c.V0);
        mem.WriteU8(c.S0 + 40, (byte)c.V0);
L_801B7160:
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 == 0)
        {
            goto L_801B7170;
        }
        c.S2 = c.S2 + 1;
        goto L_801B6EF0;
L_801B7170:
        c.S2 = c.S2 + 1;
L_801B7174:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
        c.A0 = mem.ReadU8(c.S1 + 48);
        if (c.V0 == 0)
        {
            c.S2 = 0;
            goto L_801B720C;
        }
        c.S2 = 0;
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 12430;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 3068;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        // A1 starts at -24 and steps by 16, giving offsets -24, -8, 8 and 24 added to +6.
        c.A1 = 0xFFFFFFE8;
L_801B71A4:
        Interrupts.Poll(c, m);
        // Each pass sign-extends (+6 + A1 + [A3+4]) to 16 bits and divides by 16 with a right
        // shift, then multiplies by the word at A3+22. For +6 = 0x80 and [A3+4] = 0 the four
        // results before multiplying are 6, 7, 8 and 9.
        c.V0 = mem.ReadU16(c.S1 + 6);
        c.V1 = mem.ReadU16(c.A3 + 4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = mem.ReadU32(c.A3 + 22);
        c.V0 = (uint)((int)c.V0 >> 20);
        {
            long _mul = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_mul; c.HI = (uint)(_mul >> 32);
        }
        c.A0 = mem.ReadU16(c.A2);
        c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1;
        c.S4 = mem.ReadU16(c.S1 + 2);
        c.V1 = mem.ReadU16(c.A3);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 20);
        // Only the low 32 bits of the product are used; the halfword is stored at the base word
        // from 0x80070000+12420 plus 2*(((+2 + [A3]) >> 4) + product*16).
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 + 12420);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.V0, (ushort)c.A0);
        // S2 counts four passes, so exactly four halfwords are written per frame.
        c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L_801B7200;
        }
        c.A1 = c.A1 + 16;
        goto L_801B71A4;
L_801B7200:
        c.A1 = c.A1 + 16;
        goto L_801B7298;
L_801B720C:
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 12430;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 3068;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8;
L_801B7238:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S1 + 6);
        c.V1 = mem.ReadU16(c.A3 + 4);
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V1 = mem.ReadU32(c.A3 + 22);
        c.V0 = (uint)((int)c.V0 >> 20);
        {
            long _mul = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_mul; c.HI = (uint)(_mul >> 32);
        }
        // Same placement as the loop above, but the source is read 8 bytes further into the group.
        c.A0 = mem.ReadU16(c.A2 + 8);
        c.A2 = c.A2 + 2;
        c.S2 = c.S2 + 1;
        c.S4 = mem.ReadU16(c.S1 + 2);
        c.V1 = mem.ReadU16(c.A3);
        c.V1 = c.S4 + c.V1;
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 20);
        c.V0 = c.LO;
        c.V0 = c.V0 << 4;
        c.V0 = c.V1 + c.V0;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 + 12420);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.V0, (ushort)c.A0);
        c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L_801B7294;
        }
        c.A1 = c.A1 + 16;
        goto L_801B7238;
L_801B7294:
        c.A1 = c.A1 + 16;
L_801B7298:
        c.RA = mem.ReadU32(c.SP + 60);
        c.FP = mem.ReadU32(c.SP + 56);
        c.S7 = mem.ReadU32(c.SP + 52);
        c.S6 = mem.ReadU32(c.SP + 48);
        c.S5 = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
        return;
    }
    }
    }
}
