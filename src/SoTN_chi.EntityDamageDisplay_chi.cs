/*
 * Runs entity routines on a CpuContext register set and a PSMemory view using the MIPS calling
 * convention. Arguments arrive in A0 and A1; callee-saved S registers and RA are spilled to a
 * frame carved from SP and reloaded before return; RA is loaded before each nested call.
 * EntityDamageDisplay_chi moves an entity through stages kept in its own fields across calls: it
 * splits a number into decimal digits, obtains a chain of 52-byte records through a function
 * pointer and fills them once, then repositions them until a countdown ends and the entity is
 * destroyed. CreateEntityWhenInVerticalRange_chi filters a layout record by vertical position and
 * slot state and passes accepted records to CreateEntityFromLayout_chi, which fills the target
 * entity from that record. The public wrappers let a PreHook replace the _Impl body.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_chi
    {
        /// <summary>
        /// Takes the entity in A0; offsets below are bytes from it. The method keeps a stage at 44,
        /// an attempt count at 46, a record count at 124, a shown-digit count at 126, digit bytes
        /// at 128..131, a record index at 100 and a countdown at 132.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_chi(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // Reserves a 32-byte frame with S0, S1, S2 and RA at offsets 16 to 28. Every path ends
            // at L13, which reloads them, so each exit leaves them as the caller had them.
            c.SP -= 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 28, c.RA);
            p.WriteU32(c.SP + 24, c.S2);
            p.WriteU32(c.SP + 20, c.S1);
            // When the halfword at 136 is nonzero, the words at 0 and 4 are recopied from fixed
            // globals on every call, with 0xFFF00000 added to the second. That lowers its upper 16
            // bits by 16, so 0x00500000 becomes 0x00400000. Offsets 2 and 6, the upper halves, are
            // read later as the base coordinates.
            c.V0 = p.ReadU16(c.S0 + 136);
            if (c.V0 == 0)
            {
                c.V1 = 4293918720u;
            }
            else
            {
                c.V1 = 4293918720u;
                c.V0 = 2147942400u;
                c.V0 = p.ReadU32(c.V0 + 13272);
                p.WriteU32(c.S0, c.V0);
                c.V0 = 2147942400u;
                c.V0 = p.ReadU32(c.V0 + 13276);
                c.V0 += c.V1;
                p.WriteU32(c.S0 + 4, c.V0);
            }
            // Stage 0 runs setup, stage 1 runs the countdown at L7, and any other stage goes
            // straight to L13. The 65535 handed to L7 is the addend that decrements the 16-bit
            // counter at 132 by one.
            c.V1 = p.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = 65535;
                    goto L7;
                }
                c.V0 = 65535;
                goto L13;
            }
            // In stage 0 the count at 46 tracks allocation attempts; reaching 9 destroys the
            // entity at L8. A nonzero count below 9 skips digit setup and only retries the call at
            // L2.
            c.V1 = p.ReadU16(c.S0 + 46);
            c.V0 = 9;
            if (c.V1 == c.V0)
            {
                goto L8;
            }
            // S1 keeps the flag halfword at 48, the field CreateEntityFromLayout_chi copies from
            // layout offset 8. Its low 14 bits are the number shown, and bit 14 and the pair
            // 0xC000 choose the first record's form.
            c.S1 = p.ReadU16(c.S0 + 48);
            if (c.V1 != 0)
            {
                c.S2 = c.S0 + 126;
            }
            else
            {
                c.S2 = c.S0 + 126;
                // The counters at 124 and 126 are only incremented below, never set, so they build
                // on whatever the entity holds after this initialisation.
                c.A0 = 2149056512u;
                c.A0 += 1648;
                c.RA = 2149184600u;
                InitializeEntity_chi(c, m);
                c.V1 = c.S1 & 65535;
                c.V0 = 49152u;
                // With both top bits set no digits are derived; the stage is cleared and only the
                // single extra record count after this block is added.
                if (c.V1 == c.V0)
                {
                    p.WriteU16(c.S0 + 44, 0);
                }
                else
                {
                    p.WriteU16(c.S0 + 44, 0);
                    // Multiplying by 0x10624DD3, keeping the high word and shifting right by 6
                    // divides by 1000. For 1234, A0 becomes 1.
                    c.V0 = 274857984u;
                    c.V0 |= 19923u;
                    c.A2 = c.S1 & 16383;
                    var hundredsProduct = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)hundredsProduct;
                    c.HI = (uint)(hundredsProduct >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535;
                    // A nonzero thousands digit counts as shown, so both the record count at 124
                    // and the digit count at 126 go up.
                    if (c.A1 == 0)
                    {
                        c.V0 = c.A1; c.V0 <<= 5;
                    }
                    else
                    {
                        c.V0 = c.A1; c.V0 <<= 5;
                        c.V0 = p.ReadU16(c.S0 + 124);
                        c.V1 = p.ReadU16(c.S0 + 126);
                        c.V0 += 1;
                        c.V1 += 1;
                        p.WriteU16(c.S0 + 124, (ushort)c.V0);
                        p.WriteU16(c.S0 + 126, (ushort)c.V1);
                        c.V0 = c.A1; c.V0 <<= 5;
                    }
                    // (A1·32 − A1)·4 + A1, then ·8, equals 1000·A1, so T0 is the remainder; for
                    // 1234 it is 234.
                    c.V0 -= c.A1;
                    c.V0 <<= 2;
                    c.V0 += c.A1;
                    c.V0 <<= 3;
                    c.T0 = c.A2 - c.V0;
                    // The high word of a product with 0x51EB851F, shifted right by 5, divides by
                    // 100, so 234 gives 2. Meanwhile the thousands digit is stored at byte 128.
                    c.V1 = 1374355456u;
                    c.V1 |= 34079u;
                    c.V0 = c.T0 & 65535;
                    var tensProduct = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)tensProduct;
                    c.HI = (uint)(tensProduct >> 32);
                    p.WriteU8(c.S0 + 128, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535;
                    // A zero hundreds digit is skipped only while no digit has been counted, so
                    // leading zeros drop out but an inner zero, as in 1034, still counts.
                    if (c.V0 == 0)
                    {
                        c.V0 = p.ReadU16(c.S0 + 126);
                        if (c.V0 == 0)
                        {
                            c.V1 = c.A0 & 65535;
                            goto L0;
                        }
                        c.V1 = c.A0 & 65535;
                    }
                    c.V0 = p.ReadU16(c.S0 + 124);
                    c.V1 = p.ReadU16(c.S0 + 126);
                    c.V0 += 1;
                    c.V1 += 1;
                    p.WriteU16(c.S0 + 124, (ushort)c.V0);
                    p.WriteU16(c.S0 + 126, (ushort)c.V1);
                    c.V1 = c.A0 & 65535;
                L0:
                    c.V0 = c.V1; c.V0 <<= 1;
                    c.V0 += c.V1;
                    c.V0 <<= 3;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.T0 -= c.V0;
                    // The high word of a product with 0xCCCCCCCD, shifted right by 3, divides by
                    // 10, so 34 gives 3. The hundreds digit goes to byte 129.
                    c.V1 = 3435921408u;
                    c.V1 |= 52429u;
                    c.V0 = c.T0 & 65535;
                    var onesProduct = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)onesProduct;
                    c.HI = (uint)(onesProduct >> 32);
                    p.WriteU8(c.S0 + 129, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535;
                    // Tens follow the same leading-zero rule, tested against the running count at
                    // 126.
                    if (c.V0 == 0)
                    {
                        c.V0 = p.ReadU16(c.S2);
                        if (c.V0 == 0)
                        {
                            goto L1;
                        }
                    }
                    c.V0 = p.ReadU16(c.S0 + 124);
                    c.V0 += 1;
                    p.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S2);
                    c.V0 += 1;
                    p.WriteU16(c.S2, (ushort)c.V0);
                L1:
                    c.V0 = p.ReadU16(c.S0 + 124);
                    c.V1 = c.A0 & 65535;
                    p.WriteU8(c.S0 + 130, (byte)c.A0);
                    c.V0 += 1;
                    p.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = c.V1; c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 1;
                    c.T0 -= c.V0;
                    c.V1 = p.ReadU16(c.S2);
                    c.V0 = c.S1 & 16384;
                    c.V1 += 1;
                    p.WriteU16(c.S2, (ushort)c.V1);
                    // Bit 14 adds one more record beyond the digits, used as the header below;
                    // with it clear the count at 124 covers digit records only.
                    if (c.V0 == 0)
                    {
                        p.WriteU8(c.S0 + 131, (byte)c.T0);
                        goto L2;
                    }
                    p.WriteU8(c.S0 + 131, (byte)c.T0);
                }
                c.V0 = p.ReadU16(c.S0 + 124);
                c.V0 += 1;
                p.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
        L2:
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14408);
            c.A1 = p.ReadU16(c.S0 + 124);
            c.A0 = 4;
            c.RA = 2149184992u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0)
            {
                c.V0 = c.A0; c.V0 <<= 1;
            }
            else
            {
                // ((i·2 + i)·4 + i)·4 = 52·i plus a fixed base gives the first record. Each
                // record's first word links to the next, and a zero link ends every chain walk
                // below.
                c.V0 = c.A0; c.V0 <<= 1;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V0 += c.A0;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                // The index is kept at 100 for stage 1, and bit 23 (0x800000) is set in the word
                // at 52.
                c.V0 = p.ReadU32(c.S0 + 52);
                c.V1 = 8388608u;
                p.WriteU32(c.S0 + 100, c.A0);
                c.A0 = 4;
                c.V0 |= c.V1;
                p.WriteU32(c.S0 + 52, c.V0);
                // A0 = 4 − digit count selects the first shown digit among bytes 128..131. T0 =
                // −2·count is the starting horizontal offset, stepped by 4 per digit. With 3
                // digits the walk starts at byte 129 and offset −6.
                c.V1 = p.ReadU16(c.S2);
                c.V0 = p.ReadU16(c.S2);
                c.A0 -= c.V1;
                c.V0 <<= 1;
                if (c.A3 == 0)
                {
                    c.T0 = 0 - c.V0;
                }
                else
                {
                    c.T0 = 0 - c.V0;
                    // T5 holds the top two flag bits, T1 and A2 are the header's paired byte
                    // values, T3 is 5, and T4 is 0xFFF0, which is −16 as a 16-bit value.
                    c.T5 = c.S1 & 49152;
                    c.T1 = 74;
                    c.A2 = 82;
                    c.T3 = 5;
                    c.T4 = 4294967280u;
                    c.V1 = c.S1 & 16384;
                    // T2 counts visited records; only the first one (T2 = 0) can become a header.
                    c.V0 = c.T2 & 65535;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.V0 != 0)
                        {
                            c.V0 = 49152u;
                        }
                        else
                        {
                            c.V0 = 49152u;
                            // With both top bits set, the first record gets bytes 67/89 and 74/82,
                            // half sizes 11 by 5 and offset (0, −16).
                            if (c.T5 != c.V0)
                            {
                                c.T2 += 1;
                            }
                            else
                            {
                                c.T2 += 1;
                                c.V0 = 67;
                                p.WriteU8(c.A3 + 36, (byte)c.V0);
                                p.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 89;
                                p.WriteU8(c.A3 + 48, (byte)c.V0);
                                p.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 11;
                                p.WriteU8(c.A3 + 25, (byte)c.T1);
                                p.WriteU8(c.A3 + 13, (byte)c.T1);
                                p.WriteU8(c.A3 + 49, (byte)c.A2);
                                p.WriteU8(c.A3 + 37, (byte)c.A2);
                                p.WriteU16(c.A3 + 28, (ushort)c.V0);
                                p.WriteU16(c.A3 + 30, (ushort)c.T3);
                                p.WriteU16(c.A3 + 16, 0);
                                p.WriteU16(c.A3 + 18, (ushort)c.T4);
                                goto L5;
                            }
                            // With bit 14 clear there is no header. The jump to L6 skips the link
                            // read, so the same record is visited again with T2 = 1 and filled as
                            // the first digit.
                            if (c.V1 == 0)
                            {
                                c.V0 = 32;
                                goto L6;
                            }
                            // With bit 14 set alone, the header gets bytes 32/66, half sizes 17 by
                            // 5 and offset (0, −24), since 0xFFFFFFE8 is −24 in 16 bits.
                            c.V0 = 32;
                            p.WriteU8(c.A3 + 36, (byte)c.V0);
                            p.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 66;
                            p.WriteU8(c.A3 + 48, (byte)c.V0);
                            p.WriteU8(c.A3 + 24, (byte)c.V0);
                            c.V0 = 17;
                            p.WriteU16(c.A3 + 28, (ushort)c.V0);
                            c.V0 = 4294967272u;
                            p.WriteU8(c.A3 + 25, (byte)c.T1);
                            p.WriteU8(c.A3 + 13, (byte)c.T1);
                            p.WriteU8(c.A3 + 49, (byte)c.A2);
                            p.WriteU8(c.A3 + 37, (byte)c.A2);
                            p.WriteU16(c.A3 + 30, (ushort)c.T3);
                            p.WriteU16(c.A3 + 16, 0);
                            p.WriteU16(c.A3 + 18, (ushort)c.V0);
                            goto L5;
                        }
                        // Digit records get horizontal offset T0 and vertical offset −16. Half
                        // sizes are 3 by 5 when bit 14 is set, otherwise 23 by 0, which the
                        // bit-14-clear loop later moves toward 3 by 10.
                        p.WriteU16(c.A3 + 16, (ushort)c.T0);
                        if (c.V1 == 0)
                        {
                            p.WriteU16(c.A3 + 18, (ushort)c.T4);
                        }
                        else
                        {
                            p.WriteU16(c.A3 + 18, (ushort)c.T4);
                            c.V0 = 3;
                            p.WriteU16(c.A3 + 28, (ushort)c.V0);
                            p.WriteU16(c.A3 + 30, (ushort)c.T3);
                            goto L3;
                        }
                        c.V0 = 23;
                        p.WriteU16(c.A3 + 28, (ushort)c.V0);
                        p.WriteU16(c.A3 + 30, 0);
                    L3:
                        c.V0 = c.A0 & 65535;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = p.ReadU8(c.V0 + 128);
                        if (c.V0 == 0)
                        {
                            c.V0 <<= 3;
                        }
                        else
                        {
                            c.V0 <<= 3;
                            c.A1 = c.V0 + 24;
                            c.V0 += 30;
                            p.WriteU8(c.A3 + 36, (byte)c.A1);
                            p.WriteU8(c.A3 + 12, (byte)c.A1);
                            goto L4;
                        }
                        c.V0 = 104;
                        p.WriteU8(c.A3 + 36, (byte)c.V0);
                        p.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 110;
                    L4:
                        p.WriteU8(c.A3 + 48, (byte)c.V0);
                        p.WriteU8(c.A3 + 24, (byte)c.V0);
                        // The next digit sits 4 units further right and one byte further along;
                        // the paired bytes get the fixed range 64 to 73.
                        c.T0 += 4;
                        c.A0 += 1;
                        c.V0 = 64;
                        p.WriteU8(c.A3 + 25, (byte)c.V0);
                        p.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = 73;
                        p.WriteU8(c.A3 + 49, (byte)c.V0);
                        p.WriteU8(c.A3 + 37, (byte)c.V0);
                    L5:
                        c.V0 = 26;
                        p.WriteU16(c.A3 + 26, (ushort)c.V0);
                        c.V0 = 504;
                        p.WriteU16(c.A3 + 38, (ushort)c.V0);
                        c.V0 = 8;
                        p.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = p.ReadU32(c.A3);
                    L6:
                        if (c.A3 == 0)
                        {
                            break;
                        }
                        c.V0 = c.T2 & 65535;
                    }
                    c.V0 = c.T2 & 65535;
                }
                // Setup succeeded: attempts reset, the countdown at 132 starts at 64 and the stage
                // becomes 1. The increment after this block leaves the attempt count at 1.
                c.V0 = p.ReadU16(c.S0 + 44);
                c.V1 = 64;
                p.WriteU16(c.S0 + 46, 0);
                p.WriteU16(c.S0 + 132, (ushort)c.V1);
                c.V0 += 1;
                p.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            c.V0 = p.ReadU16(c.S0 + 46);
            c.V0 += 1;
            p.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L13;
        L7:
            c.V1 = p.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            p.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0)
            {
                goto L9;
            }
        L8:
            c.A0 = c.S0;
            c.RA = 2149185532u;
            DestroyEntity_chi(c, m);
            goto L13;
        L9:
            c.V1 = p.ReadU32(c.S0 + 100);
            c.V0 = c.V1; c.V0 <<= 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 2148007936u;
            c.V1 += 28652;
            c.A3 = c.V0 + c.V1;
            // Flag bits 14 and 15 become index bits 1 and 2, joined with the low bit of the new
            // counter, so the chosen halfword alternates between calls. For flags 0x4000 and
            // counter 63 the byte offset is (2 | 1)·2 = 6. T0 is written to offset 14 of every
            // record.
            c.V1 = p.ReadU16(c.S0 + 48);
            c.V0 = c.A0 & 1;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 <<= 1;
            c.At = 2149056512u;
            c.At += c.V0;
            c.T0 = p.ReadU16(c.At + 3580);
            // Bit 14 set (index part 2 or 6) takes the first loop; bit 14 clear (0 or 4) takes the
            // second.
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
                        c.T1 = 65535;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = p.ReadU16(c.S0 + 132);
                            // At counter 60 and above both half sizes grow by 1 per call, from 56
                            // to 59 they shrink by 1, and below 56 they stay. A 3 by 5 digit thus
                            // reaches 7 by 9 at 60 and is back to 3 by 5 at 56.
                            c.V0 = (uint)((c.V1 < 60) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)((c.V1 < 56) ? 1 : 0);
                            }
                            else
                            {
                                c.V0 = (uint)((c.V1 < 56) ? 1 : 0);
                                c.V0 = p.ReadU16(c.A3 + 28);
                                c.V1 = p.ReadU16(c.A3 + 30);
                                c.V0 += 1;
                                c.V1 += 1;
                                goto L10;
                            }
                            if (c.V0 != 0)
                            {
                                goto L11;
                            }
                            c.V0 = p.ReadU16(c.A3 + 28);
                            c.V1 = p.ReadU16(c.A3 + 30);
                            c.V0 += c.T1;
                            c.V1 += c.T1;
                        L10:
                            p.WriteU16(c.A3 + 28, (ushort)c.V0);
                            p.WriteU16(c.A3 + 30, (ushort)c.V1);
                        L11:
                            c.V1 = p.ReadU16(c.S0 + 2);
                            c.A2 = p.ReadU16(c.S0 + 6);
                            c.V0 = p.ReadU16(c.A3 + 16);
                            c.A1 = p.ReadU16(c.A3 + 28);
                            c.A0 = p.ReadU16(c.A3 + 28);
                            c.V1 += c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 += c.V1;
                            c.V0 = p.ReadU16(c.A3 + 18);
                            c.V1 = p.ReadU16(c.A3 + 30);
                            p.WriteU16(c.A3 + 14, (ushort)c.T0);
                            p.WriteU16(c.A3 + 32, (ushort)c.A1);
                            p.WriteU16(c.A3 + 8, (ushort)c.A1);
                            p.WriteU16(c.A3 + 44, (ushort)c.A0);
                            p.WriteU16(c.A3 + 20, (ushort)c.A0);
                            c.A2 += c.V0;
                            c.V0 = p.ReadU16(c.A3 + 30);
                            c.V1 += c.A2;
                            p.WriteU16(c.A3 + 46, (ushort)c.V1);
                            p.WriteU16(c.A3 + 34, (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            p.WriteU16(c.A3 + 22, (ushort)c.V0);
                            p.WriteU16(c.A3 + 10, (ushort)c.V0);
                            // The value at 50 becomes 19 for counter values below 6 and 2
                            // otherwise.
                            c.V0 = p.ReadU16(c.S0 + 132);
                            c.V0 = (uint)((c.V0 < 6) ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = 19;
                            }
                            else
                            {
                                c.V0 = 19;
                                c.V0 = 2u;
                            }
                            p.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = p.ReadU32(c.A3);
                        } while (c.A3 != 0);
                    }
                    // This path reaches the adjustment at L12 only when the halfword at 136 is
                    // zero.
                    c.V0 = p.ReadU16(c.S0 + 136);
                    if (c.V0 != 0)
                    {
                        goto L13;
                    }
                    goto L12;
                }
            }
            if (c.A3 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    // Half width shrinks by 1 per call down to 3 and half height grows by 1 up to
                    // 10. A digit starting at 23 by 0 gets there after 20 and 10 calls.
                    c.V0 = p.ReadU16(c.A3 + 28);
                    c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = p.ReadU16(c.A3 + 28);
                        c.V0 -= 1;
                        p.WriteU16(c.A3 + 28, (ushort)c.V0);
                    }
                    c.V0 = p.ReadU16(c.A3 + 30);
                    c.V0 = (uint)((c.V0 < 10) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = p.ReadU16(c.A3 + 30);
                        c.V0 += 1;
                        p.WriteU16(c.A3 + 30, (ushort)c.V0);
                    }
                    // The shape is anchored at its bottom edge, y + offset + 5, and extends up by
                    // the height. The top points at 8 and 20 spread ±w while the bottom points at
                    // 32 and 44 stay ±3, keeping the bottom edge 6 wide.
                    c.A1 = p.ReadU16(c.S0 + 2);
                    c.A0 = p.ReadU16(c.S0 + 6);
                    c.V1 = p.ReadU16(c.A3 + 18);
                    c.V0 = p.ReadU16(c.A3 + 30);
                    c.A2 = p.ReadU16(c.A3 + 30);
                    p.WriteU16(c.A3 + 14, (ushort)c.T0);
                    c.A0 += c.V1;
                    c.V0 -= 5;
                    c.A0 -= c.V0;
                    c.A2 += c.A0;
                    c.V0 = p.ReadU16(c.A3 + 16);
                    c.V1 = p.ReadU16(c.A3 + 28);
                    p.WriteU16(c.A3 + 22, (ushort)c.A0);
                    p.WriteU16(c.A3 + 10, (ushort)c.A0);
                    p.WriteU16(c.A3 + 46, (ushort)c.A2);
                    p.WriteU16(c.A3 + 34, (ushort)c.A2);
                    c.A1 += c.V0;
                    c.V0 = p.ReadU16(c.A3 + 28);
                    c.V1 = c.A1 + c.V1;
                    p.WriteU16(c.A3 + 20, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    p.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = c.A1 - 3;
                    c.A1 += 3;
                    p.WriteU16(c.A3 + 32, (ushort)c.V0);
                    p.WriteU16(c.A3 + 44, (ushort)c.A1);
                    c.V0 = p.ReadU16(c.S0 + 132);
                    c.V0 = (uint)((c.V0 < 6) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 19;
                    }
                    else
                    {
                        c.V0 = 19;
                        c.V0 = 2u;
                    }
                    p.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = p.ReadU32(c.A3);
                } while (c.A3 != 0);
            }
        L12:
            c.V0 = p.ReadU32(c.S0 + 4);
            c.V1 = 4294934528u;
            c.V0 += c.V1;
            p.WriteU32(c.S0 + 4, c.V0);
        L13:
            c.RA = p.ReadU32(c.SP + 28);
            c.S2 = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// Takes the entity in A0 and a layout record in A1, and calls DestroyEntity_chi on the
        /// entity before writing it. The id, the low 10 bits of the layout halfword at 4, goes to
        /// 38 and selects a 4-byte table entry stored at 40. Offset 48 gets the halfword at 8, 50
        /// gets the upper byte of the halfword at 6, and 104 gets bits 10 to 12 of the halfword at
        /// 4. For 0x2C05 that is id 5 and 3 at 104.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_chi(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP -= 32;
            p.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20, c.S1);
            p.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 2149186176u;
            DestroyEntity_chi(c, m);
            c.V0 = p.ReadU16(c.S1 + 4);
            c.V0 = c.V0 & 1023;
            p.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 38);
            c.V0 <<= 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 1368);
            p.WriteU32(c.S0 + 40, c.V0);
            // Both coordinates are made relative by subtracting global halfwords. The one used for
            // offset 6 is the same global CreateEntityWhenInVerticalRange_chi uses to build its
            // window.
            c.V0 = p.ReadU16(c.S1 + 0);
            c.V1 = 2147942400u;
            c.V1 = p.ReadU16(c.V1 + 12430);
            c.V0 -= c.V1;
            p.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 2);
            c.V1 = 2147942400u;
            c.V1 = p.ReadU16(c.V1 + 12434);
            c.V0 -= c.V1;
            p.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 8);
            p.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            p.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7;
            p.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP += 32;
        }

        /// <summary>
        /// PreHook.Run runs the WidescreenPatch hook first; when it returns false, the _Impl body
        /// is skipped entirely.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_chi(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
                return;
            CreateEntityWhenInVerticalRange_chi_Impl(c, m);
        }

        /// <summary>
        /// Takes the layout record in A0 and checks its signed halfword at 2 against an inclusive
        /// window built from a global halfword: from that value minus 64 to that value plus 288. A
        /// global of 200 gives 136..488.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_chi_Impl(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP -= 24;
            c.V1 = 2147942400u;
            c.V1 = p.ReadU16(c.V1 + 12434);
            c.A1 = c.A0;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            // Shifting left 16 and testing the sign treats the difference as a signed 16-bit
            // value; a negative low edge is clamped to 0, so a global of 40 gives 0..328.
            c.V0 = (c.V0 << 16);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V1 + 288;
            }
            else
            {
                c.A2 = c.V1 + 288;
                c.A0 = 0;
            }
            c.V1 = (uint)(short)p.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (c.A2 << 16);
            }
            else
            {
                c.V0 = (c.A2 << 16); c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                if (c.V0 == 0)
                {
                    // The top three bits of the halfword at 4 choose the policy. 0 creates only
                    // when the target slot's halfword at 38 is zero, 0xA000 creates
                    // unconditionally, and 0x8000 and every other value create nothing.
                    c.V0 = p.ReadU16(c.A1 + 4);
                    c.V1 = c.V0 & 57344;
                    c.V0 = 32768u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            if (c.V1 != 0)
                            {
                                goto L2;
                            }
                        }
                        else
                        {
                            c.V0 = 40960u;
                            if (c.V1 != c.V0)
                            {
                                goto L2;
                            }
                            goto L0;
                        }
                        // The slot is entry number [byte at 6] of an array of 188-byte entities,
                        // since ((i·2 + i)·16 − i)·4 = 188·i. Offset 38 is the field
                        // CreateEntityFromLayout_chi fills with the id.
                        c.V1 = p.ReadU8(c.A1 + 6);
                        c.V0 = c.V1; c.V0 <<= 1;
                        c.V0 += c.V1;
                        c.V0 <<= 4;
                        c.V0 -= c.V1;
                        c.V0 <<= 2;
                        c.V1 = 2147942400u;
                        c.V1 += 25304;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = p.ReadU16(c.A0 + 38);
                        if (c.V0 != 0)
                        {
                            goto L2;
                        }
                        goto L1;
                    L0:
                        c.V0 = p.ReadU8(c.A1 + 6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 -= c.V0;
                        c.A0 <<= 2;
                        c.V0 = 2147942400u;
                        c.V0 += 25304;
                        c.A0 = c.A0 + c.V0;
                    L1:
                        c.RA = 2149186608u;
                        CreateEntityFromLayout_chi(c, m);
                    }
                }
            }
        L2:
            c.RA = p.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Same hook pattern for the horizontal check: a false result from PreHook.Run skips
        /// CreateEntityWhenInHorizontalRange_chi_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_chi(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
                return;
            CreateEntityWhenInHorizontalRange_chi_Impl(c, m);
        }
    }
}
