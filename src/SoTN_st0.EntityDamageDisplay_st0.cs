/*
 * Builds and animates a small on-screen number display for one entity and spawns entities from
 * layout records. For EntityDamageDisplay_st0, the first frame splits a 14-bit value into up to
 * four decimal digits. It then asks a routine, reached through a stored address, for a linked
 * chain of 52-byte records and fills one record per prefix or digit. Later frames count a timer
 * down from 64, resize the records, rewrite their corner coordinates from the entity position and
 * destroy the entity at zero. CreateEntityWhenInVerticalRange_st0_Impl filters a layout record by
 * vertical range and by a 3-bit mode before CreateEntityFromLayout_st0 overwrites an entity slot
 * from that record.
 */
#pragma warning disable CS0219, CS8600, CS8601, CS8625, RCM2024
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_st0
{
    /// <summary>
    /// The entity pointer arrives in A0 and stays in S0. The halfword at +44 selects the phase: 0
    /// runs setup, 1 runs the per-frame countdown, and any other value returns without changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_st0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Opens a 32-byte frame that saves S0, S1, S2 and RA. Every path ends at the tail label,
        // which restores them in reverse.
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = (uint) c.A0;
        mem.WriteU32(c.SP + 28, c.RA);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        // A nonzero +136 reloads the position each frame. The word at 0x800733D8 goes into +0, and
        // the word at 0x800733DC, lowered by 0x100000, goes into +4. Because +6 is the upper half
        // of that little-endian word, this places +6 sixteen below the source's upper half.
        c.V0 = mem.ReadU16(c.S0 + 136);
        if (c.V0 == 0)
        {
            c.V1 = unchecked((uint)(int)-0x100000);
        }
        else
        {
            c.V1 = unchecked((uint)(int)-0x100000);
            c.V0 = unchecked((uint)(int)0x80070000);
            c.V0 = mem.ReadU32(c.V0 + 13272);
            mem.WriteU32(c.S0 + 0, c.V0);
            c.V0 = unchecked((uint)(int)0x80070000);
            c.V0 = mem.ReadU32(c.V0 + 13276);
            c.V0 = unchecked((uint)(int)(c.V0 + c.V1));
            mem.WriteU32(c.S0 + 4, c.V0);
        }
        // With +44 equal to 1, control goes to the countdown with V0 = 65535, which acts as -1 on
        // a 16-bit timer. Any other nonzero phase returns at once.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 != 0)
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = 65535;
                goto lab_st0_1f55a7c;
            }
            c.V0 = 65535;
            goto lab_st0_1f55b18;
        }
        // +46 counts setup attempts. When it reaches 9 the entity is destroyed instead of
        // retrying.
        c.V1 = mem.ReadU16(c.S0 + 46);
        c.V0 = 9;
        if (c.V1 == c.V0) goto lab_st0_1f55ae8;
        // S1 holds the display word. Its low 14 bits are the number, and bits 14 and 15 are flags
        // that choose the prefix record and the sizes.
        c.S1 = mem.ReadU16(c.S0 + 48);
        if (c.V1 != 0)
        {
            // S2 points at the halfword at +126, which counts significant digits. Setup and record
            // filling both read it through S2.
            c.S2 = c.S0 + 126;
        }
        else
        {
            c.S2 = c.S0 + 126;
            c.A0 = unchecked((uint)(int)0x80180000);
            c.A0 = unchecked((uint)(int)(c.A0 + 1480));
            // RA is set to the return address the called routine saves. The C# call itself returns
            // normally, and S0–S2 are relied on to survive it.
            c.RA = 2149264084u;
            InitializeEntity_st0(c, m);
            c.V1 = c.S1 & 65535;
            c.V0 = 49152;
            // When the display word is exactly 0xC000 (both flags and number 0), no digits are
            // produced. Only the +124 bump after this block runs.
            if (c.V1 == c.V0)
            {
                mem.WriteU16(c.S0 + 44, 0);
            }
            else
            {
                mem.WriteU16(c.S0 + 44, 0);
                // Multiplying by 0x10624DD3, keeping the high 32 bits and shifting right by 6
                // gives floor(n/1000) for n up to 16383. For example, 1234 gives 1.
                c.V0 = unchecked((uint)(int)0x10620000);
                c.V0 = c.V0 | 0x4DD3;
                c.A2 = c.S1 & 16383;
                ulong lt = (ulong)c.A2 * (ulong)c.V0;
                c.LO = (uint)lt;
                c.HI = (uint)(lt >> 32);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 6;
                c.A1 = c.A0 & 65535;
                // A nonzero thousands digit bumps both +124 (slot count) and +126 (digit count).
                if (c.A1 == 0)
                {
                    c.V0 = c.A1 << 5;
                }
                else
                {
                    c.V0 = c.A1 << 5;
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    c.V1 = mem.ReadU16(c.S0 + 126);
                    c.V0 = unchecked((uint)(int)(c.V0 + 1));
                    c.V1 = unchecked((uint)(int)(c.V1 + 1));
                    mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 126, (ushort)c.V1);
                    c.V0 = c.A1 << 5;
                }
                // Shifts rebuild 1000×thousands as 31, then 124, then 125, then 1000. T0 becomes
                // the remainder, so 1234 leaves 234.
                c.V0 = unchecked((uint)(int)(c.V0 - c.A1));
                c.V0 = c.V0 << 2;
                c.V0 = unchecked((uint)(int)(c.V0 + c.A1));
                c.V0 = c.V0 << 3;
                c.T0 = unchecked((uint)(int)(c.A2 - c.V0));
                // The high word of the product with 0x51EB851F, shifted right by 5, equals
                // floor(T0/100). For 234 this gives 2.
                c.V1 = unchecked((uint)(int)0x51EB0000);
                c.V1 = c.V1 | 0x851F;
                c.V0 = c.T0 & 65535;
                ulong lt4 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)lt4;
                c.HI = (uint)(lt4 >> 32);
                // The thousands digit is stored as a byte at +128. The digits occupy +128..+131
                // from most to least significant.
                mem.WriteU8(c.S0 + 128, (byte)c.A0);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 5;
                c.V0 = c.A0 & 65535;
                // A zero hundreds digit is counted only when a higher digit was already counted
                // (+126 nonzero), so leading zeros are dropped. For 1034 the 0 counts, but for 34
                // it does not.
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 126);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.A0 & 65535;
                        goto lab_st0_1f55bbc;
                    }
                    c.V1 = c.A0 & 65535;
                }
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V1 = mem.ReadU16(c.S0 + 126);
                c.V0 = unchecked((uint)(int)(c.V0 + 1));
                c.V1 = unchecked((uint)(int)(c.V1 + 1));
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                mem.WriteU16(c.S0 + 126, (ushort)c.V1);
                c.V1 = c.A0 & 65535;
            lab_st0_1f55bbc:
                c.V0 = c.V1 << 1;
                c.V0 = unchecked((uint)(int)(c.V0 + c.V1));
                c.V0 = c.V0 << 3;
                c.V0 = unchecked((uint)(int)(c.V0 + c.V1));
                c.V0 = c.V0 << 2;
                c.T0 = unchecked((uint)(int)(c.T0 - c.V0));
                // The high word of the product with 0xCCCCCCCD, shifted right by 3, equals
                // floor(T0/10).
                c.V1 = unchecked((uint)(int)0xCCCC0000);
                c.V1 = c.V1 | 0xCCCD;
                c.V0 = c.T0 & 65535;
                ulong lt9 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)lt9;
                c.HI = (uint)(lt9 >> 32);
                // The hundreds digit is stored as a byte at +129.
                mem.WriteU8(c.S0 + 129, (byte)c.A0);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 3;
                c.V0 = c.A0 & 65535;
                // Applies the same leading-zero rule to the tens digit, reading the digit count
                // through S2.
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S2);
                    if (c.V0 == 0) goto lab_st0_1f55c18;
                }
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 = unchecked((uint)(int)(c.V0 + 1));
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2);
                c.V0 = unchecked((uint)(int)(c.V0 + 1));
                mem.WriteU16(c.S2, (ushort)c.V0);
            lab_st0_1f55c18:
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V1 = c.A0 & 65535;
                // The tens digit goes to +130. Subtracting 10×tens (built as 5 then 10) leaves the
                // ones digit in T0.
                mem.WriteU8(c.S0 + 130, (byte)c.A0);
                c.V0 = unchecked((uint)(int)(c.V0 + 1));
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = c.V1 << 2;
                c.V0 = unchecked((uint)(int)(c.V0 + c.V1));
                c.V0 = c.V0 << 1;
                c.T0 = unchecked((uint)(int)(c.T0 - c.V0));
                // The ones digit is always counted, so a value of 0 still shows one digit. For
                // 205, +126 gains 3 and +124 gains 3.
                c.V1 = mem.ReadU16(c.S2);
                c.V0 = c.S1 & 16384;
                c.V1 = unchecked((uint)(int)(c.V1 + 1));
                mem.WriteU16(c.S2, (ushort)c.V1);
                // The ones digit goes to +131. With bit 14 set, control falls to the extra +124
                // bump that reserves a prefix slot.
                if (c.V0 == 0)
                {
                    mem.WriteU8(c.S0 + 131, (byte)c.T0);
                    goto lab_st0_1f55c58;
                }
                mem.WriteU8(c.S0 + 131, (byte)c.T0);
            }
            // This line is also reached for 0xC000 and on retry frames where +46 is nonzero.
            c.V0 = mem.ReadU16(c.S0 + 124);
            c.V0 = unchecked((uint)(int)(c.V0 + 1));
            mem.WriteU16(c.S0 + 124, (ushort)c.V0);
        }
    lab_st0_1f55c58:
        c.V0 = unchecked((uint)(int)0x80040000);
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = mem.ReadU16(c.S0 + 124);
        c.A0 = 4;
        c.RA = 2149264476u;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits. Zero skips record setup, and +46 still
        // increments, so the next frame retries.
        c.V0 = c.V0 << 16;
        c.A0 = unchecked((uint)((int)c.V0 >> 16));
        if (c.A0 == 0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            // Shifts build index×52 through 3, 12, 13 and 52, giving the first record in the
            // 52-byte array at 0x80086FEC. Each record's first word links to the next, and a zero
            // link ends the chain.
            c.V0 = c.A0 << 1;
            c.V0 = unchecked((uint)(int)(c.V0 + c.A0));
            c.V0 = c.V0 << 2;
            c.V0 = unchecked((uint)(int)(c.V0 + c.A0));
            c.V0 = c.V0 << 2;
            c.V1 = unchecked((uint)(int)0x80080000);
            c.V1 = unchecked((uint)(int)(c.V1 + 28652));
            c.A3 = unchecked((uint)(int)(c.V0 + c.V1));
            c.T2 = 0;
            // The index is kept at +100 so update frames can find the chain again. Bit 0x800000 is
            // set in the word at +52.
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            mem.WriteU32(c.S0 + 100, c.A0);
            c.A0 = 4;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52, c.V0);
            // A0 = 4 − digit count indexes the first significant digit in +128..+131. T0 =
            // −2×count is the first horizontal offset, which steps by 4. With 3 digits, A0 starts
            // at 1 and offsets run −6, −2, 2.
            c.V1 = mem.ReadU16(c.S2);
            c.V0 = mem.ReadU16(c.S2);
            c.A0 = unchecked((uint)(int)(c.A0 - c.V1));
            c.V0 = c.V0 << 1;
            if (c.A3 == 0)
            {
                c.T0 = unchecked((uint)(int)(0 - c.V0));
            }
            else
            {
                c.T0 = unchecked((uint)(int)(0 - c.V0));
                // Loop constants: T5 holds both flag bits, V1 holds bit 14 alone, T1/A2 are prefix
                // corner bytes, T3 is the prefix height and T4 is the vertical offset −16.
                c.T5 = c.S1 & 49152;
                c.T1 = 74;
                c.A2 = 82;
                c.T3 = 5;
                c.T4 = unchecked((uint)(int)-16);
                c.V1 = c.S1 & 16384;
                c.V0 = c.T2 & 65535;
                // T2 counts visited records. Only the first record (T2 = 0) can become the prefix.
                for (;;)
                {
                    Interrupts.Poll(c, m);
                    // With T2 nonzero, the current record is filled as a digit.
                    if (c.V0 == 0) goto lab_st0_1f55e70;
                    c.V0 = 49152;
                    goto lab_st0_1f55d4c;
                lab_st0_1f55e70:
                    c.V0 = 49152;
                    // The first record becomes the fixed prefix only when both flag bits are set.
                    if (c.T5 != c.V0)
                    {
                        c.T2 = unchecked((uint)(int)(c.T2 + 1));
                    }
                    else
                    {
                        c.T2 = unchecked((uint)(int)(c.T2 + 1));
                        // The both-flags prefix gets corner bytes 67/89 and 74/82, +28 = 11, +30 =
                        // 5 and offset (0, −16).
                        c.V0 = 67;
                        mem.WriteU8(c.A3 + 36, (byte)c.V0);
                        mem.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 89;
                        mem.WriteU8(c.A3 + 48, (byte)c.V0);
                        mem.WriteU8(c.A3 + 24, (byte)c.V0);
                        c.V0 = 11;
                        mem.WriteU8(c.A3 + 25, (byte)c.T1);
                        mem.WriteU8(c.A3 + 13, (byte)c.T1);
                        mem.WriteU8(c.A3 + 49, (byte)c.A2);
                        mem.WriteU8(c.A3 + 37, (byte)c.A2);
                        mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 30, (ushort)c.T3);
                        mem.WriteU16(c.A3 + 16, 0);
                        mem.WriteU16(c.A3 + 18, (ushort)c.T4);
                        goto lab_st0_1f55e1c;
                    }
                    // Without bit 14 there is no prefix. The loop test runs without following the
                    // link, so the same first record is filled as the first digit on the next
                    // pass, with T2 now 1.
                    if (c.V1 == 0)
                    {
                        c.V0 = 32;
                        goto lab_st0_1f55e5c;
                    }
                    // The bit-14 prefix gets corner bytes 32/66 and 74/82, +28 = 17, +30 = 5 and
                    // offset (0, −24).
                    c.V0 = 32;
                    mem.WriteU8(c.A3 + 36, (byte)c.V0);
                    mem.WriteU8(c.A3 + 12, (byte)c.V0);
                    c.V0 = 66;
                    mem.WriteU8(c.A3 + 48, (byte)c.V0);
                    mem.WriteU8(c.A3 + 24, (byte)c.V0);
                    c.V0 = 17;
                    mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                    c.V0 = unchecked((uint)(int)-24);
                    mem.WriteU8(c.A3 + 25, (byte)c.T1);
                    mem.WriteU8(c.A3 + 13, (byte)c.T1);
                    mem.WriteU8(c.A3 + 49, (byte)c.A2);
                    mem.WriteU8(c.A3 + 37, (byte)c.A2);
                    mem.WriteU16(c.A3 + 30, (ushort)c.T3);
                    mem.WriteU16(c.A3 + 16, 0);
                    mem.WriteU16(c.A3 + 18, (ushort)c.V0);
                    goto lab_st0_1f55e1c;
                lab_st0_1f55d4c:
                    mem.WriteU16(c.A3 + 16, (ushort)c.T0);
                    if (c.V1 == 0)
                    {
                        mem.WriteU16(c.A3 + 18, (ushort)c.T4);
                    }
                    else
                    {
                        mem.WriteU16(c.A3 + 18, (ushort)c.T4);
                        c.V0 = 3;
                        mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 30, (ushort)c.T3);
                        goto lab_st0_1f55dd8;
                    }
                    c.V0 = 23;
                    mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                    mem.WriteU16(c.A3 + 30, 0);
                lab_st0_1f55dd8:
                    c.V0 = c.A0 & 65535;
                    c.V0 = c.S0 + c.V0;
                    c.V0 = mem.ReadU8(c.V0 + 128);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V0 << 3;
                    }
                    else
                    {
                        c.V0 = c.V0 << 3;
                        c.A1 = unchecked((uint)(int)(c.V0 + 24));
                        c.V0 = unchecked((uint)(int)(c.V0 + 30));
                        mem.WriteU8(c.A3 + 36, (byte)c.A1);
                        mem.WriteU8(c.A3 + 12, (byte)c.A1);
                        goto lab_st0_1f55e20;
                    }
                    c.V0 = 104;
                    mem.WriteU8(c.A3 + 36, (byte)c.V0);
                    mem.WriteU8(c.A3 + 12, (byte)c.V0);
                    c.V0 = 110;
                lab_st0_1f55e20:
                    mem.WriteU8(c.A3 + 48, (byte)c.V0);
                    mem.WriteU8(c.A3 + 24, (byte)c.V0);
                    // Moves the next digit 4 units right and on to the next digit byte.
                    c.T0 = unchecked((uint)(int)(c.T0 + 4));
                    c.A0 = unchecked((uint)(int)(c.A0 + 1));
                    c.V0 = 64;
                    mem.WriteU8(c.A3 + 25, (byte)c.V0);
                    mem.WriteU8(c.A3 + 13, (byte)c.V0);
                    c.V0 = 73;
                    mem.WriteU8(c.A3 + 49, (byte)c.V0);
                    mem.WriteU8(c.A3 + 37, (byte)c.V0);
                lab_st0_1f55e1c:
                    c.V0 = 26;
                    mem.WriteU16(c.A3 + 26, (ushort)c.V0);
                    c.V0 = unchecked((uint)(int)0x1F8);
                    mem.WriteU16(c.A3 + 38, (ushort)c.V0);
                    c.V0 = 8;
                    mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = mem.ReadU32(c.A3);
                lab_st0_1f55e5c:
                    if (c.A3 == 0) break;
                    c.V0 = c.T2 & 65535;
                }
                c.V0 = c.T2 & 65535;
            }
            // On success, +46 is cleared (the increment below leaves it at 1), the timer at +132
            // starts at 64 and the phase advances.
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V1 = 64;
            mem.WriteU16(c.S0 + 46, 0);
            mem.WriteU16(c.S0 + 132, (ushort)c.V1);
            c.V0 = unchecked((uint)(int)(c.V0 + 1));
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        }
        // +46 increments on every setup frame, whether or not the records were obtained.
        c.V0 = mem.ReadU16(c.S0 + 46);
        c.V0 = unchecked((uint)(int)(c.V0 + 1));
        mem.WriteU16(c.S0 + 46, (ushort)c.V0);
        goto lab_st0_1f55b18;
    lab_st0_1f55a7c:
        c.V1 = mem.ReadU16(c.S0 + 132);
        c.A0 = unchecked((uint)(int)(c.V1 + c.V0));
        c.V0 = c.A0;
        mem.WriteU16(c.S0 + 132, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 != 0) goto lab_st0_1f55ad8;
    lab_st0_1f55ae8:
        c.A0 = c.S0;
        c.RA = 2149265016u;
        DestroyEntity_st0(c, m);
        goto lab_st0_1f55b18;
    lab_st0_1f55ad8:
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = unchecked((uint)(int)(c.V0 + c.V1));
        c.V0 = c.V0 << 2;
        c.V0 = unchecked((uint)(int)(c.V0 + c.V1));
        c.V0 = c.V0 << 2;
        c.V1 = unchecked((uint)(int)0x80080000);
        c.V1 = unchecked((uint)(int)(c.V1 + 28652));
        c.A3 = unchecked((uint)(int)(c.V0 + c.V1));
        // Bits 14 and 15 of +48 become 2 and 4, are ORed with the timer's low bit and doubled.
        // This picks a halfword from 0x80181968 that alternates each frame; bit 14 with an odd
        // timer reads offset 6.
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.A0 & 1;
        c.V1 = c.V1 >> 13;
        c.V1 = c.V1 & 6;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = unchecked((uint)(int)0x80180000);
        c.At = unchecked((uint)(int)(c.At + c.V0));
        c.T0 = mem.ReadU16(c.At + 6504);
        // Flag values 0 or 4 take the shrink path below. Values 2 or 6 take this pulse loop.
        if (c.V1 == 0)
        {
            c.V0 = 4;
        }
        else
        {
            c.V0 = 4;
            if (c.V1 != c.V0)
            {
                if (c.A3 != 0)
                {
                    // T1 = 65535 works as −1 once the sums are truncated to 16 bits.
                    c.T1 = 65535;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // With the timer at 60 or more, both sizes grow by 1. Below 56 they shrink
                        // by 1, and from 56 to 59 they hold.
                        c.V1 = mem.ReadU16(c.S0 + 132);
                        c.V0 = unchecked((uint)(int)((int)c.V1 < 60 ? 1 : 0));
                        if (c.V0 != 0)
                        {
                            c.V0 = unchecked((uint)(int)((int)c.V1 < 56 ? 1 : 0));
                        }
                        else
                        {
                            c.V0 = unchecked((uint)(int)((int)c.V1 < 56 ? 1 : 0));
                            c.V0 = mem.ReadU16(c.A3 + 28);
                            c.V1 = mem.ReadU16(c.A3 + 30);
                            c.V0 = unchecked((uint)(int)(c.V0 + 1));
                            c.V1 = unchecked((uint)(int)(c.V1 + 1));
                            goto lab_st0_1f55b00;
                        }
                        if (c.V0 != 0) goto lab_st0_1f55b08;
                        c.V0 = mem.ReadU16(c.A3 + 28);
                        c.V1 = mem.ReadU16(c.A3 + 30);
                        c.V0 = unchecked((uint)(int)(c.V0 + c.T1));
                        c.V1 = unchecked((uint)(int)(c.V1 + c.T1));
                    lab_st0_1f55b00:
                        mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 30, (ushort)c.V1);
                    lab_st0_1f55b08:
                        c.V1 = mem.ReadU16(c.S0 + 2);
                        c.A2 = mem.ReadU16(c.S0 + 6);
                        c.V0 = mem.ReadU16(c.A3 + 16);
                        c.A1 = mem.ReadU16(c.A3 + 28);
                        c.A0 = mem.ReadU16(c.A3 + 28);
                        c.V1 = unchecked((uint)(int)(c.V1 + c.V0));
                        c.A1 = unchecked((uint)(int)(c.V1 - c.A1));
                        c.A0 = unchecked((uint)(int)(c.A0 + c.V1));
                        c.V0 = mem.ReadU16(c.A3 + 18);
                        c.V1 = mem.ReadU16(c.A3 + 30);
                        mem.WriteU16(c.A3 + 14, (ushort)c.T0);
                        mem.WriteU16(c.A3 + 32, (ushort)c.A1);
                        mem.WriteU16(c.A3 + 8, (ushort)c.A1);
                        mem.WriteU16(c.A3 + 44, (ushort)c.A0);
                        mem.WriteU16(c.A3 + 20, (ushort)c.A0);
                        c.A2 = unchecked((uint)(int)(c.A2 + c.V0));
                        c.V0 = mem.ReadU16(c.A3 + 30);
                        c.V1 = unchecked((uint)(int)(c.V1 + c.A2));
                        mem.WriteU16(c.A3 + 46, (ushort)c.V1);
                        mem.WriteU16(c.A3 + 34, (ushort)c.V1);
                        c.V0 = unchecked((uint)(int)(c.A2 - c.V0));
                        mem.WriteU16(c.A3 + 22, (ushort)c.V0);
                        mem.WriteU16(c.A3 + 10, (ushort)c.V0);
                        // +50 becomes 19 during the last five timer values (below 6) and 2
                        // otherwise.
                        c.V0 = mem.ReadU16(c.S0 + 132);
                        c.V0 = unchecked((uint)(int)((int)c.V0 < 6 ? 1 : 0));
                        if (c.V0 != 0)
                        {
                            c.V0 = 19;
                        }
                        else
                        {
                            c.V0 = 19;
                            c.V0 = 2;
                        }
                        mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = mem.ReadU32(c.A3);
                    } while (c.A3 != 0);
                }
                // Upward drift applies only when +136 is zero, since a nonzero +136 reloads the
                // position each frame.
                c.V0 = mem.ReadU16(c.S0 + 136);
                if (c.V0 != 0) goto lab_st0_1f55b18;
                goto lab_st0_1f55aec;
            }
        }
        if (c.A3 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                // +28 shrinks to a floor of 3, and +30 grows to a ceiling of 10.
                c.V0 = mem.ReadU16(c.A3 + 28);
                c.V0 = unchecked((uint)(int)((int)c.V0 < 4 ? 1 : 0));
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.A3 + 28);
                    c.V0 = unchecked((uint)(int)(c.V0 - 1));
                    mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.A3 + 30);
                c.V0 = unchecked((uint)(int)((int)c.V0 < 10 ? 1 : 0));
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.A3 + 30);
                    c.V0 = unchecked((uint)(int)(c.V0 + 1));
                    mem.WriteU16(c.A3 + 30, (ushort)c.V0);
                }
                // top = y − ([+30] − 5) and bottom = top + [+30]. The top corners sit at x ∓
                // [+28], while the bottom corners stay at x ∓ 3.
                c.A1 = mem.ReadU16(c.S0 + 2);
                c.A0 = mem.ReadU16(c.S0 + 6);
                c.V1 = mem.ReadU16(c.A3 + 18);
                c.V0 = mem.ReadU16(c.A3 + 30);
                c.A2 = mem.ReadU16(c.A3 + 30);
                mem.WriteU16(c.A3 + 14, (ushort)c.T0);
                c.A0 = unchecked((uint)(int)(c.A0 + c.V1));
                c.V0 = unchecked((uint)(int)(c.V0 - 5));
                c.A0 = unchecked((uint)(int)(c.A0 - c.V0));
                c.A2 = unchecked((uint)(int)(c.A2 + c.A0));
                c.V0 = mem.ReadU16(c.A3 + 16);
                c.V1 = mem.ReadU16(c.A3 + 28);
                mem.WriteU16(c.A3 + 22, (ushort)c.A0);
                mem.WriteU16(c.A3 + 10, (ushort)c.A0);
                mem.WriteU16(c.A3 + 46, (ushort)c.A2);
                mem.WriteU16(c.A3 + 34, (ushort)c.A2);
                c.A1 = unchecked((uint)(int)(c.A1 + c.V0));
                c.V0 = mem.ReadU16(c.A3 + 28);
                c.V1 = unchecked((uint)(int)(c.A1 + c.V1));
                mem.WriteU16(c.A3 + 20, (ushort)c.V1);
                c.V0 = unchecked((uint)(int)(c.A1 - c.V0));
                mem.WriteU16(c.A3 + 8, (ushort)c.V0);
                c.V0 = unchecked((uint)(int)(c.A1 - 3));
                c.A1 = unchecked((uint)(int)(c.A1 + 3));
                mem.WriteU16(c.A3 + 32, (ushort)c.V0);
                mem.WriteU16(c.A3 + 44, (ushort)c.A1);
                c.V0 = mem.ReadU16(c.S0 + 132);
                c.V0 = unchecked((uint)(int)((int)c.V0 < 6 ? 1 : 0));
                if (c.V0 != 0)
                {
                    c.V0 = 19;
                }
                else
                {
                    c.V0 = 19;
                    c.V0 = 2;
                }
                mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                c.A3 = mem.ReadU32(c.A3);
            } while (c.A3 != 0);
        }
    lab_st0_1f55aec:
        c.V0 = mem.ReadU32(c.S0 + 4);
        c.V1 = unchecked((uint)(int)-32768);
        c.V0 = unchecked((uint)(int)(c.V0 + c.V1));
        mem.WriteU32(c.S0 + 4, c.V0);
    lab_st0_1f55b18:
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// A0 is the entity slot and A1 is a layout record. The slot is cleared through
    /// DestroyEntity_st0 first, then filled from the record, with S0 and S1 kept across that call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityFromLayout_st0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = (uint) c.A0;
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 24, c.RA);
        c.S1 = (uint) c.A1;
        c.RA = 2149265660u;
        DestroyEntity_st0(c, m);
        // +38 takes the low 10 bits of layout +4. That value indexes the 4-byte table at
        // 0x801804B8, whose entry is copied to +40.
        c.V0 = mem.ReadU16(c.S1 + 4);
        c.V0 = c.V0 & 1023;
        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 38);
        c.V0 = c.V0 << 2;
        c.At = unchecked((uint)(int)0x80180000);
        c.At = unchecked((uint)(int)(c.At + c.V0));
        c.V0 = mem.ReadU32(c.At + 1208);
        mem.WriteU32(c.S0 + 40, c.V0);
        // +2 and +6 are the layout coordinates minus the halfwords at 0x8007308E and 0x80073092.
        // For example, a layout x of 300 with a reference of 256 stores 44.
        c.V0 = mem.ReadU16(c.S1 + 0);
        c.V1 = unchecked((uint)(int)0x80070000);
        c.V1 = mem.ReadU16(c.V1 + 12430);
        c.V0 = unchecked((uint)(int)(c.V0 - c.V1));
        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 2);
        c.V1 = unchecked((uint)(int)0x80070000);
        c.V1 = mem.ReadU16(c.V1 + 12434);
        c.V0 = unchecked((uint)(int)(c.V0 - c.V1));
        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
        // +48 copies layout +8 unchanged, +50 takes the high byte of layout +6, and +104 takes
        // bits 10–12 of layout +4.
        c.V0 = mem.ReadU16(c.S1 + 8);
        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6);
        c.V0 = c.V0 >> 8;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 4);
        c.V0 = c.V0 >> 10;
        c.V0 = c.V0 & 7;
        mem.WriteU16(c.S0 + 104, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Runs the widescreen pre-hook first. The standard body runs only when PreHook.Run returns
    /// true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_st0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;

        CreateEntityWhenInVerticalRange_st0_Impl(c, m);
    }

    /// <summary>
    /// A0 points at a layout record. The record is used only if its signed y lies within a window
    /// around the halfword at 0x80073092 and its mode bits allow it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInVerticalRange_st0_Impl(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        // The window runs from ref − 64, clamped to 0 when negative as a 16-bit value, up to ref +
        // 288. A ref of 40 gives 0..328.
        c.V1 = unchecked((uint)(int)0x80070000);
        c.V1 = mem.ReadU16(c.V1 + 12434);
        c.A1 = (uint) c.A0;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = unchecked((uint)(int)(c.V1 - 64));
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.A2 = unchecked((uint)(int)(c.V1 + 288));
        }
        else
        {
            c.A2 = unchecked((uint)(int)(c.V1 + 288));
            c.A0 = 0;
        }
        // Layout y is read as signed, so a y of −5 fails the lower bound.
        c.V1 = unchecked((uint)((short)mem.ReadU16(c.A1 + 2)));
        c.V0 = c.A0 << 16;
        c.V0 = unchecked((uint)(int)((int)c.V0 >> 16));
        c.V0 = unchecked((uint)(int)((int)c.V1 < (int)c.V0 ? 1 : 0));
        if (c.V0 != 0)
        {
            c.V0 = c.A2 << 16;
            goto lab_st0_1f55fec;
        }
        c.V0 = c.A2 << 16;
        c.V0 = unchecked((uint)(int)((int)c.V0 >> 16));
        c.V0 = unchecked((uint)(int)((int)c.V0 < (int)c.V1 ? 1 : 0));
        if (c.V0 != 0) goto lab_st0_1f55fec;
        // Bits 13–15 of layout +4 give the mode. 0x8000 and any mode other than 0 or 0xA000 create
        // nothing.
        c.V0 = mem.ReadU16(c.A1 + 4);
        c.V1 = c.V0 & 57344;
        c.V0 = 32768;
        if (c.V1 == c.V0)
        {
            c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
            goto lab_st0_1f55fec;
        }
        c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
        if (c.V0 == 0)
        {
            if (c.V1 != 0) goto lab_st0_1f55fec;
        }
        else
        {
            c.V0 = 40960;
            if (c.V1 != c.V0) goto lab_st0_1f55fec;
            goto lab_st0_1f55f94;
        }
        // Mode 0 picks the slot at 0x800762D8 + byte6×188, where ×188 is built as 3, 48, 47, 188.
        // The slot is used only if its halfword +38 is zero.
        c.V1 = mem.ReadU8(c.A1 + 6);
        c.V0 = c.V1 << 1;
        c.V0 = unchecked((uint)(int)(c.V0 + c.V1));
        c.V0 = c.V0 << 4;
        c.V0 = unchecked((uint)(int)(c.V0 - c.V1));
        c.V0 = c.V0 << 2;
        c.V1 = unchecked((uint)(int)0x80070000);
        c.V1 = unchecked((uint)(int)(c.V1 + 25304));
        c.A0 = unchecked((uint)(int)(c.V0 + c.V1));
        c.V0 = mem.ReadU16(c.A0 + 38);
        // A nonzero +38 in the slot, the field CreateEntityFromLayout_st0 fills, skips creation.
        if (c.V0 != 0) goto lab_st0_1f55fec;
        goto lab_st0_1f55fd4;
    lab_st0_1f55f94:
        c.V0 = mem.ReadU8(c.A1 + 6);
        c.A0 = c.V0 << 1;
        c.A0 = unchecked((uint)(int)(c.A0 + c.V0));
        c.A0 = c.A0 << 4;
        c.A0 = unchecked((uint)(int)(c.A0 - c.V0));
        c.A0 = c.A0 << 2;
        c.V0 = unchecked((uint)(int)0x80070000);
        c.V0 = unchecked((uint)(int)(c.V0 + 25304));
        c.A0 = unchecked((uint)(int)(c.A0 + c.V0));
    lab_st0_1f55fd4:
        c.RA = 2149266092u;
        CreateEntityFromLayout_st0(c, m);
    lab_st0_1f55fec:
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Runs the horizontal widescreen pre-hook first. CreateEntityWhenInHorizontalRange_st0_Impl
    /// runs only when PreHook.Run returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_st0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;

        CreateEntityWhenInHorizontalRange_st0_Impl(c, m);
    }
}
