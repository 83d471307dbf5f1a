/*
 * Runs per-entity routines over an emulated CPU state, with each method reading and writing
 * CpuContext registers, saving callee-saved registers on a frame carved from SP, and calling other
 * routines directly or through Dispatcher.Call with a target address. EntityDamageDisplay_rare
 * splits the 14-bit value at entity offset +48 into decimal digits and binds them to a linked
 * chain of 52-byte records. On later calls it animates those records and then hands the entity
 * off, with the halfwords at +44 and +46 choosing the step. CreateEntityWhenInVerticalRange_rare
 * sits behind a PreHook gate and tests a layout record's Y against a window around the halfword at
 * 0x80073092. If the record's flag bits allow, it fills a 188-byte entity slot through
 * CreateEntityFromLayout_rare, which copies the record's fields into the entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        /// <summary>
        /// Updates the entity passed in A0, which is kept in S0 throughout. Halfword +44 is the
        /// phase: 0 builds the digit records, 1 runs a countdown animation, and any other value
        /// returns at once. Halfword +46 counts phase-0 calls, and reaching 9 there hands the
        /// entity to the routine at 0x801a9f58. Halfword +48 holds the value: its low 14 bits are
        /// the number and its top two bits select the variant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_rare(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The frame is 32 bytes, holding S0 at +16, S1 at +20, S2 at +24 and RA at +28. Every
            // exit passes through L_80047BE4, which restores them.
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 20, c.S1);
            // When +136 is nonzero, the words at +0 and +4 are reset on every call from the words
            // at 0x800733D8 and 0x800733DC. 0x100000 is taken off the second, so its upper half,
            // read as +6, comes out 16 less. When +136 is zero, the words keep the drift applied
            // at L_80047BE0.
            c.V0 = a.ReadU16(c.S0 + 136);
            if (c.V0 == 0)
            {
                c.V1 = 0xfff00000;
            }
            else
            {
                c.V1 = 0xfff00000;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 13272);
                a.WriteU32(c.S0 + 0, c.V0);
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 + 13276);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 4, c.V0);
            }
            // Phase 0 falls through to setup. Phase 1 jumps to L_80047980 with V0 = 0xffff, so the
            // timer there drops by one in 16 bits. Any other phase restores registers and returns.
            c.V1 = a.ReadU16(c.S0 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xffff;
                    goto L_80047980;
                }
                c.V0 = 0xffff;
                goto L_80047BE4;
            }
            // A sub-step of 9 means repeated calls got a zero result from the request at
            // L_80047E74, so the entity is handed to 0x801a9f58 instead.
            c.V1 = a.ReadU16(c.S0 + 46);
            c.V0 = 9;
            if (c.V1 == c.V0) 
            {
                goto L_8004799C;
            }
            // S1 keeps the raw value for the rest of the call. S2 points at the digit counter
            // +126, which the layout loop also reads.
            c.S1 = a.ReadU16(c.S0 + 48);
            // Digits are computed only while +46 is still zero. Later retries go straight to the
            // request at L_80047E74 with the counters already set.
            if (c.V1 != 0) 
            {
                c.S2 = c.S0 + 126;
            }
            else
            {
                c.S2 = c.S0 + 126;
                // InitializeEntity_rare runs first, with A0 = 0x8018076C, before anything touches
                // the counters at +124 and +126.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1900;
                c.RA = 0x801a8124;
                InitializeEntity_rare(c, m);
                c.V1 = c.S1 & 0xffff;
                c.V0 = 49152;
                // A value of exactly 0xC000 skips the digit split and only adds one slot to +124
                // below.
                if (c.V1 == c.V0) 
                {
                    a.WriteU16(c.S0 + 44, 0);
                }
                else
                {
                    a.WriteU16(c.S0 + 44, 0);
                    // Thousands digit: A2 is the 14-bit number, 0..16383. The high word of A2 *
                    // 0x10624DD3, shifted right by 6, equals A2 / 1000 across that range. Example:
                    // 1205 gives 1.
                    c.V0 = 0x10620000;
                    c.V0 = c.V0 | 0x4dd3;
                    c.A2 = c.S1 & 0x3fff;
                    c.LO = 0U; c.HI = 0U; ulong t0 = (ulong)c.A2 * (ulong)c.V0; c.LO = (uint)t0; c.HI = (uint)(t0 >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 0xffff;
                    // A nonzero thousands digit adds one to both +124 (slots) and +126 (digits). A
                    // zero thousands digit is not counted.
                    if (c.A1 == 0) 
                    {
                        c.V0 = c.A1 << 5;
                    }
                    else
                    {
                        c.V0 = c.A1 << 5;
                        c.V0 = a.ReadU16(c.S0 + 124);
                        c.V1 = a.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        a.WriteU16(c.S0 + 124, (ushort)c.V0);
                        a.WriteU16(c.S0 + 126, (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }
                    // V0 becomes A1 * 1000, built by shifts and adds as ((A1*32 - A1)*4 + A1)*8.
                    // T0 is then the remainder, 205 for 1205.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    // Hundreds digit: the high word of T0 * 0x51EB851F, shifted right by 5, is T0
                    // / 100, giving 2 for 205. The thousands digit is stored in byte +128
                    // meanwhile.
                    c.V1 = 0x51eb0000;
                    c.V1 = c.V1 | 0x851f;
                    c.V0 = c.T0 & 0xffff;
                    c.LO = 0U; c.HI = 0U; ulong t1 = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)t1; c.HI = (uint)(t1 >> 32);
                    a.WriteU8(c.S0 + 128, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 0xffff;
                    // A zero hundreds digit is counted only if +126 already holds a digit. This
                    // keeps an inner zero, as in 1005, and drops a leading zero, as in 42.
                    if (c.V0 == 0) 
                    {
                        c.V0 = a.ReadU16(c.S0 + 126);
                        if (c.V0 == 0) 
                        {
                            c.V1 = c.A0 & 0xffff;
                            goto L_80047A18;
                        }
                        c.V1 = c.A0 & 0xffff;
                    }
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V1 = a.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    a.WriteU16(c.S0 + 126, (ushort)c.V1);
                    c.V1 = c.A0 & 0xffff;
                    L_80047A18:
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    // Tens digit: the high word of T0 * 0xCCCCCCCD, shifted right by 3, is T0 /
                    // 10. A zero tens digit follows the same counting rule, checked through S2.
                    c.V1 = 0xcccc0000;
                    c.V1 = c.V1 | 0xcccd;
                    c.V0 = c.T0 & 0xffff;
                    c.LO = 0U; c.HI = 0U; ulong t2 = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)t2; c.HI = (uint)(t2 >> 32);
                    a.WriteU8(c.S0 + 129, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 0xffff;
                    if (c.V0 == 0) 
                    {
                        c.V0 = a.ReadU16(c.S2);
                        if (c.V0 == 0) 
                        {
                            goto L_80047A94;
                        }
                    }
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S2, (ushort)c.V0);
                    // The ones digit is always counted, so a value of 0 still adds one digit and
                    // one slot.
                    L_80047A94:
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V1 = c.A0 & 0xffff;
                    a.WriteU8(c.S0 + 130, (byte)c.A0);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    // T0 -= tens * 10, built as ((t*4)+t)*2, which leaves the ones digit for byte
                    // +131. For 1205, bytes +128..+131 end as 1,2,0,5 and both counters rise by 4.
                    // For 42 they end as 0,0,4,2 and the counters rise by 2.
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = a.ReadU16(c.S2);
                    c.V0 = c.S1 & 0x4000;
                    c.V1 = c.V1 + 1;
                    a.WriteU16(c.S2, (ushort)c.V1);
                    // With bit 14 set, +124 gets one more slot below, for the lead record that the
                    // layout loop fills with the bit-14 shape.
                    if (c.V0 == 0) 
                    {
                        a.WriteU8(c.S0 + 131, (byte)c.T0);
                        goto L_80047E74;
                    }
                    a.WriteU8(c.S0 + 131, (byte)c.T0);
                }
                // Reached by the 0xC000 case and by bit-14 values, and adds the extra lead slot.
                c.V0 = a.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            L_80047E74:
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3848);
            c.A1 = a.ReadU16(c.S0 + 124);
            c.A0 = 4;
            c.RA = 0x801a82ac;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0) >> 16);
            if (c.A0 == 0) 
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // The first record of a chain is at index * 52, built as ((i*3)*4 + i)*4, plus
                // 0x80086FEC. Records are linked through the 32-bit word at each record's +0. The
                // index is kept in +100 for phase 1, and bit 0x800000 is set in the word at +52.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                c.V0 = a.ReadU32(c.S0 + 52);
                c.V1 = 0x800000;
                a.WriteU32(c.S0 + 100, c.A0);
                c.A0 = 4;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52, c.V0);
                // A0 = 4 - digit count gives the position of the first counted digit within
                // +128..+131: 0 for 1205 and 2 for 42. T0 = -2 * count is the first digit's x
                // offset, stepping by 4. So 1205 places digits at -8, -4, 0 and 4, and 42 places
                // them at -4 and 0.
                c.V1 = a.ReadU16(c.S2);
                c.V0 = a.ReadU16(c.S2);
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0) 
                {
                    c.T0 = 0 - c.V0;
                }
                else
                {
                    c.T0 = 0 - c.V0;
                    // T1 and A2 are the second bytes for the lead record's top and bottom corners.
                    // T3 is its half height and T4 = -16 is the digits' y offset. T5 and V1 hold
                    // the variant bits. T2 counts visits, and the first visit (T2 = 0) is treated
                    // differently.
                    c.T5 = c.S1 & 0xc000;
                    c.T1 = 0x4a;
                    c.A2 = 0x52;
                    c.T3 = 5;
                    c.T4 = 0xfffffff0;
                    c.V1 = c.S1 & 0x4000;
                    c.V0 = c.T2 & 0xffff;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // After the first visit, every record takes the next digit.
                        if (c.V0 != 0) 
                        {
                            c.V0 = 0xc000;
                        }
                        else
                        {
                            c.V0 = 0xc000;
                            // For the value 0xC000, the first record gets its own byte pairs, half
                            // width 11, half height 5 and offset (0, -16), and the walk then moves
                            // to the next record.
                            if (c.T5 != c.V0) 
                            {
                                c.T2 = c.T2 + 1;
                            }
                            else
                            {
                                c.T2 = c.T2 + 1;
                                c.V0 = 0x43;
                                a.WriteU8(c.A3 + 36, (byte)c.V0);
                                a.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 0x59;
                                a.WriteU8(c.A3 + 48, (byte)c.V0);
                                a.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 0xb;
                                a.WriteU8(c.A3 + 25, (byte)c.T1);
                                a.WriteU8(c.A3 + 13, (byte)c.T1);
                                a.WriteU8(c.A3 + 49, (byte)c.A2);
                                a.WriteU8(c.A3 + 37, (byte)c.A2);
                                a.WriteU16(c.A3 + 28, (ushort)c.V0);
                                a.WriteU16(c.A3 + 30, (ushort)c.T3);
                                a.WriteU16(c.A3 + 16, (ushort)0);
                                a.WriteU16(c.A3 + 18, (ushort)c.T4);
                                goto L_80047E24;
                            }
                            // With no variant bits, the first visit fills nothing and does not
                            // advance A3. The same record then becomes the first digit on the next
                            // pass.
                            if (c.V1 == 0) 
                            {
                                c.V0 = 0x20;
                                goto L_80047E2C;
                            }
                            // With bit 14 set, the first record gets half width 0x11, half height
                            // 5 and offset (0, -24).
                            c.V0 = 0x20;
                            a.WriteU8(c.A3 + 36, (byte)c.V0);
                            a.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 0x42;
                            a.WriteU8(c.A3 + 48, (byte)c.V0);
                            a.WriteU8(c.A3 + 24, (byte)c.V0);
                            c.V0 = 0x11;
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            c.V0 = 0xffffffe8;
                            a.WriteU8(c.A3 + 25, (byte)c.T1);
                            a.WriteU8(c.A3 + 13, (byte)c.T1);
                            a.WriteU8(c.A3 + 49, (byte)c.A2);
                            a.WriteU8(c.A3 + 37, (byte)c.A2);
                            a.WriteU16(c.A3 + 30, (ushort)c.T3);
                            a.WriteU16(c.A3 + 16, (ushort)0);
                            a.WriteU16(c.A3 + 18, (ushort)c.V0);
                            goto L_80047E24;
                        }
                        // A digit record gets x offset T0 and y offset -16. With bit 14 it starts
                        // at half size 3 by 5. Otherwise it starts at 0x17 by 0, which phase 1
                        // narrows to 3 and raises to 10.
                        a.WriteU16(c.A3 + 16, (ushort)c.T0);
                        if (c.V1 == 0) 
                        {
                            a.WriteU16(c.A3 + 18, (ushort)c.T4);
                        }
                        else
                        {
                            a.WriteU16(c.A3 + 18, (ushort)c.T4);
                            c.V0 = 3;
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            a.WriteU16(c.A3 + 30, (ushort)c.T3);
                            goto L_80047DB0;
                        }
                        c.V0 = 0x17;
                        a.WriteU16(c.A3 + 28, (ushort)c.V0);
                        a.WriteU16(c.A3 + 30, (ushort)0);
                        L_80047DB0:
                        c.V0 = c.A0 & 0xffff;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = a.ReadU8(c.V0 + 128);
                        if (c.V0 == 0) 
                        {
                            c.V0 = c.V0 << 3;
                        }
                        else
                        {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24;
                            c.V0 = c.V0 + 30;
                            a.WriteU8(c.A3 + 36, (byte)c.A1);
                            a.WriteU8(c.A3 + 12, (byte)c.A1);
                            goto L_80047DF4;
                        }
                        c.V0 = 0x68;
                        a.WriteU8(c.A3 + 36, (byte)c.V0);
                        a.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 0x6e;
                        L_80047DF4:
                        a.WriteU8(c.A3 + 48, (byte)c.V0);
                        a.WriteU8(c.A3 + 24, (byte)c.V0);
                        // Moves x on by 4 and reads the next stored digit. Every digit record
                        // shares the second bytes 0x40 for the top corners and 0x49 for the bottom
                        // corners.
                        c.T0 = c.T0 + 4;
                        c.A0 = c.A0 + 1;
                        c.V0 = 0x40;
                        a.WriteU8(c.A3 + 25, (byte)c.V0);
                        a.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = 0x49;
                        a.WriteU8(c.A3 + 49, (byte)c.V0);
                        a.WriteU8(c.A3 + 37, (byte)c.V0);
                        L_80047E24:
                        c.V0 = 0x1a;
                        a.WriteU16(c.A3 + 26, (ushort)c.V0);
                        c.V0 = 0x1f8;
                        a.WriteU16(c.A3 + 38, (ushort)c.V0);
                        c.V0 = 8;
                        a.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = a.ReadU32(c.A3 + 0);
                        L_80047E2C:
                        if (c.A3 == 0) 
                        {
                            break;
                        }
                        c.V0 = c.T2 & 0xffff;
                    }
                    c.V0 = c.T2 & 0xffff;
                }
                // Setup succeeded. The phase becomes 1 and the 16-bit timer at +132 starts at
                // 0x40. +46 is zeroed so that the increment just below leaves it at 1.
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V1 = 0x40;
                a.WriteU16(c.S0 + 46, 0);
                a.WriteU16(c.S0 + 132, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            // Every phase-0 call ends here except the hand-off at 9, so +46 steps once per call.
            c.V0 = a.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L_80047BE4;
            L_80047980:
            c.V1 = a.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            a.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 0xffff;
            if (c.V0 != 0) 
            {
                goto L_800479A8;
            }
            L_8004799C:
            c.A0 = c.S0;
            c.RA = 0x801a84c8;
            Dispatcher.Call(c, m, 0x801a9f58);
            goto L_80047BE4;
            L_800479A8:
            c.V1 = a.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            // The table index is ((value >> 13) & 6) | (timer & 1). The top two value bits pick a
            // pair in the halfword table at 0x80180EBC, and the timer's low bit alternates between
            // the pair's entries on each call. The result T0 is written to +14 of every record.
            // Example: bit 14 alone with timer 0x3D gives index 3.
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = c.A0 & 1;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.T0 = a.ReadU16(c.At + 3772);
            // V1 of 0 or 4 means bit 14 is clear and takes the narrowing style further down. V1 of
            // 2 or 6 means bit 14 is set and takes the pop loop here.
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
                        c.T1 = 0xffff;
                        // Pop loop: at timer 0x3C..0x3F each half size grows by 1, and at
                        // 0x38..0x3B it shrinks by 1 through T1 = 0xffff. Below 0x38 it holds, so
                        // a 3 by 5 digit swells to 7 by 9 and settles back.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V1 = a.ReadU16(c.S0 + 132);
                            c.V0 = (uint)(c.V1 < 0x3c ? 1 : 0);
                            if (c.V0 != 0) 
                            {
                                c.V0 = (uint)(c.V1 < 0x38 ? 1 : 0);
                            }
                            else
                            {
                                c.V0 = (uint)(c.V1 < 0x38 ? 1 : 0);
                                c.V0 = a.ReadU16(c.A3 + 28);
                                c.V1 = a.ReadU16(c.A3 + 30);
                                c.V0 = c.V0 + 1;
                                c.V1 = c.V1 + 1;
                                goto L_80047C50;
                            }
                            if (c.V0 != 0) 
                            {
                                goto L_80047C6C;
                            }
                            c.V0 = a.ReadU16(c.A3 + 28);
                            c.V1 = a.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                            L_80047C50:
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            a.WriteU16(c.A3 + 30, (ushort)c.V1);
                            L_80047C6C:
                            c.V1 = a.ReadU16(c.S0 + 2);
                            c.A2 = a.ReadU16(c.S0 + 6);
                            c.V0 = a.ReadU16(c.A3 + 16);
                            c.A1 = a.ReadU16(c.A3 + 28);
                            c.A0 = a.ReadU16(c.A3 + 28);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = a.ReadU16(c.A3 + 18);
                            c.V1 = a.ReadU16(c.A3 + 30);
                            a.WriteU16(c.A3 + 14, (ushort)c.T0);
                            a.WriteU16(c.A3 + 32, (ushort)c.A1);
                            a.WriteU16(c.A3 + 8, (ushort)c.A1);
                            a.WriteU16(c.A3 + 44, (ushort)c.A0);
                            a.WriteU16(c.A3 + 20, (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = a.ReadU16(c.A3 + 30);
                            c.V1 = c.V1 + c.A2;
                            a.WriteU16(c.A3 + 46, (ushort)c.V1);
                            a.WriteU16(c.A3 + 34, (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            a.WriteU16(c.A3 + 22, (ushort)c.V0);
                            a.WriteU16(c.A3 + 10, (ushort)c.V0);
                            // Below 6 on the timer, +50 changes from 0x13 to 2, which covers the
                            // last five calls.
                            c.V0 = a.ReadU16(c.S0 + 132);
                            c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                            if (c.V0 != 0) 
                            {
                                c.V0 = 0x13;
                            }
                            else
                            {
                                c.V0 = 0x13;
                                c.V0 = 2;
                            }
                            a.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = a.ReadU32(c.A3 + 0);
                        } while (c.A3 != 0);
                    }
                    // When +136 is set the position is reset on every call, so the drift applies
                    // only when it is zero.
                    c.V0 = a.ReadU16(c.S0 + 136);
                    if (c.V0 != 0) 
                    {
                        goto L_80047BE4;
                    }
                    goto L_80047BE0;
                }
            }
            // With bit 14 clear, each call lowers half width toward 3 and raises half height
            // toward 10. The top edge is centre - (height - 5), so the bottom edge stays at centre
            // + 5. The bottom corners sit at x ± 3 from the centre.
            if (c.A3 != 0) 
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.A3 + 28);
                    c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                    if (c.V0 == 0) 
                    {
                        c.V0 = a.ReadU16(c.A3 + 28);
                        c.V0 = c.V0 - 1;
                        a.WriteU16(c.A3 + 28, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.A3 + 30);
                    c.V0 = (uint)(c.V0 < 0xa ? 1 : 0);
                    if (c.V0 != 0) 
                    {
                        c.V0 = a.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.A3 + 30, (ushort)c.V0);
                    }
                    c.A1 = a.ReadU16(c.S0 + 2);
                    c.A0 = a.ReadU16(c.S0 + 6);
                    c.V1 = a.ReadU16(c.A3 + 18);
                    c.V0 = a.ReadU16(c.A3 + 30);
                    c.A2 = a.ReadU16(c.A3 + 30);
                    a.WriteU16(c.A3 + 14, (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = a.ReadU16(c.A3 + 16);
                    c.V1 = a.ReadU16(c.A3 + 28);
                    a.WriteU16(c.A3 + 22, (ushort)c.A0);
                    a.WriteU16(c.A3 + 10, (ushort)c.A0);
                    a.WriteU16(c.A3 + 46, (ushort)c.A2);
                    a.WriteU16(c.A3 + 34, (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = a.ReadU16(c.A3 + 28);
                    c.V1 = c.A1 + c.V1;
                    a.WriteU16(c.A3 + 20, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = c.A1 - 3;
                    c.A1 = c.A1 + 3;
                    a.WriteU16(c.A3 + 32, (ushort)c.V0);
                    a.WriteU16(c.A3 + 44, (ushort)c.A1);
                    c.V0 = a.ReadU16(c.S0 + 132);
                    c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                    if (c.V0 != 0) 
                    {
                        c.V0 = 0x13;
                    }
                    else
                    {
                        c.V0 = 0x13;
                        c.V0 = 2;
                    }
                    a.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = a.ReadU32(c.A3 + 0);
                } while (c.A3 != 0);
            }
            L_80047BE0:
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = 0xffff8000;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4, c.V0);
            L_80047BE4:
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    
        /// <summary>
        /// Fills the entity in A0 from the layout record in A1, after first passing the entity to
        /// 0x801a9f58. The record is held in S1 so it survives that call. Record +0 and +2 hold X
        /// and Y. Record +4 holds a 10-bit id in bits 0-9 and a 3-bit field in bits 10-12, which is
        /// copied to entity +104.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_rare(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 0x801a874c;
            Dispatcher.Call(c, m, 0x801a9f58);
            // The id is stored in +38 and indexes the 32-bit table at 0x80180660, whose entry goes
            // to +40. For example, id 5 reads 0x80180674.
            c.V0 = a.ReadU16(c.S1 + 4);
            c.V0 = c.V0 & 0x3ff;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 38);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 1632);
            a.WriteU32(c.S0 + 40, c.V0);
            // X and Y are reduced by the halfwords at 0x8007308E and 0x80073092 and stored at +2
            // and +6. They wrap in 16 bits, so a record X of 10 with 20 at 0x8007308E stores
            // 0xFFF6.
            c.V0 = a.ReadU16(c.S1 + 0);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 6, (ushort)c.V0);
            // +48 gets the record's +8 halfword whole; it is the field EntityDamageDisplay_rare
            // reads as its value and variant bits. +50 gets the high byte of the record's +6.
            c.V0 = a.ReadU16(c.S1 + 8);
            a.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 0x7;
            a.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }


        /// <summary>
        /// Runs WidescreenPatch.CreateEntityWhenInVerticalRangeWide through PreHook first. The
        /// _Impl body runs only when PreHook.Run returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_rare(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
            CreateEntityWhenInVerticalRange_rare_Impl(c, m);
        }

        /// <summary>
        /// Takes a layout record in A0, moved to A1. It creates the entity only when the record's Y
        /// lies within [base - 64, base + 288], where base is the halfword at 0x80073092. The lower
        /// bound becomes 0 if it is negative as a 16-bit value. Example: base 40 gives [0, 328] and
        /// base 200 gives [136, 488].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_rare_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if (((int)c.V0) >= 0) 
            {
                c.A2 = c.V1 + 288;
            }
            else
            {
                c.A2 = c.V1 + 288;
                c.A0 = 0;
            }
            // Both comparisons are signed 16-bit. A record Y of 0xFFF0 reads as -16, below any
            // window since the lower bound is never negative.
            c.V1 = (uint)(short)a.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = (uint)(((int)c.V1) < ((int)c.V0) ? 1 : 0);
            if (c.V0 != 0) 
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.V0 = (uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0);
                if (c.V0 == 0) 
                {
                    // Bits 13-15 of record +4 set the rule. 0 creates only into an empty slot,
                    // 0xA000 creates regardless, and any other value creates nothing.
                    c.V0 = a.ReadU16(c.A1 + 4);
                    c.V1 = c.V0 & 0xe000;
                    c.V0 = 0x8000;
                    if (c.V1 == c.V0) 
                    {
                        c.V0 = (uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0);
                        if (c.V0 == 0) 
                        {
                            if (c.V1 != 0) 
                            {
                                goto L_80053E3C;
                            }
                        }
                        else
                        {
                            c.V0 = 0xa000;
                            if (c.V1 != c.V0) 
                            {
                                goto L_80053E3C;
                            }
                            goto L_80053D6C;
                        }
                        // The slot address is 0x800762D8 plus the record's byte +6 times 188,
                        // built as ((n*3)*16 - n)*4, so slot 2 is 0x80076450. A nonzero +38 in the
                        // slot marks it as taken; +38 is the id field that
                        // CreateEntityFromLayout_rare writes.
                        c.V1 = a.ReadU8(c.A1 + 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80070000;
                        c.V1 = c.V1 + 25304;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = a.ReadU16(c.A0 + 38);
                        if (c.V0 != 0) 
                        {
                            goto L_80053E3C;
                        }
                        goto L_80053D78;
                        // The 0xA000 path computes the same slot address without checking +38.
                        L_80053D6C:
                        c.V0 = a.ReadU8(c.A1 + 6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 0x80070000;
                        c.V0 = c.V0 + 25304;
                        c.A0 = c.A0 + c.V0;
                        L_80053D78:
                        c.RA = 0x801a88fc;
                        CreateEntityFromLayout_rare(c, m);
                    }
                }
            }
            L_80053E3C:
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Uses the same PreHook gate as the vertical routine, with
        /// WidescreenPatch.CreateEntityWhenInHorizontalRangeWide deciding whether
        /// CreateEntityWhenInHorizontalRange_rare_Impl runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_rare(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
            CreateEntityWhenInHorizontalRange_rare_Impl(c, m);
        }

    }
}
