using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled 
{

    public static partial class SoTN_nz1 {

        /// <summary>
        /// Runs one step of a per-entity state machine for the entity whose address arrives in A0
        /// and is kept in S0. The halfword at +44 selects the state. State 0 splits a value into
        /// decimal digits and fills a linked chain of 52-byte records through an indirect call.
        /// State 1 adjusts those records while the halfword at +132 counts down. Any other state
        /// returns once the copy at the top has run. S0, S1, S2 and RA are saved in a 32-byte frame
        /// and restored at L13, which every path reaches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32u;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 28, c.RA);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 20, c.S1);
            // When the halfword at +136 is non-zero, the words at +0 and +4 are reloaded from two
            // global words on each call. Adding 0xFFF00000 to the second one lowers its upper
            // halfword, the one read later at +6, by 16, wrapping modulo 65536.
            c.V0 = memory.ReadU16(c.S0 + 136);
            if (c.V0 == 0) {
                c.V1 = 4293918720;
            } else {
                c.V1 = 4293918720;
                c.V0 = 2147942400;
                c.V0 = memory.ReadU32(c.V0 + 13272);
                memory.WriteU32(c.S0, c.V0);
                c.V0 = 2147942400;
                c.V0 = memory.ReadU32(c.V0 + 13276);
                c.V0 = c.V0 + c.V1;
                memory.WriteU32(c.S0 + 4, c.V0);
            }
            // Dispatch on +44. A value of 0 falls through to the setup. A value of 1 jumps to L7
            // with V0 = 65535, so the countdown is decremented. Any other value jumps to L13.
            c.V1 = memory.ReadU16(c.S0 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = 65535;
                    goto L7;
                }
                c.V0 = 65535;
                goto L13;
            }
            // In state 0 the halfword at +46 counts calls, and once it equals 9 the entity is
            // destroyed through L8. The digit setup runs only when it is 0. Every state-0 call
            // ends by incrementing it, so later calls skip the setup and only retry the call at
            // L2.
            c.V1 = memory.ReadU16(c.S0 + 46);
            c.V0 = 9;
            if (c.V1 == c.V0) {
                goto L8;
            }
            // S1 holds the halfword at +48. Bits 14 and 15 select the prefix and layout variants,
            // and the low 14 bits (0 to 16383) are split into digits. S2 points at the halfword at
            // +126, a digit counter that the record loop reads again.
            c.S1 = memory.ReadU16(c.S0 + 48);
            if (c.V1 != 0) {
                c.S2 = c.S0 + 126;
            } else {
                c.S2 = c.S0 + 126;
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2952;
                c.RA = 2149244100;
                InitializeEntity_nz1(c, m);
                c.V1 = c.S1 & 65535;
                c.V0 = 49152;
                // When bits 14 and 15 are both set, no digits are computed. Only +44 is cleared,
                // and the shared increment after this block bumps +124 once.
                if (c.V1 == c.V0) {
                    memory.WriteU16(c.S0 + 44, (ushort)0);
                } else {
                    memory.WriteU16(c.S0 + 44, (ushort)0);
                    // The two constants form 0x10624DD3. The high word of its product with the
                    // 14-bit value, shifted right by 6, is the value divided by 1000. The code
                    // then subtracts quotient times ((32-1)*4+1)*8 = 1000 to leave the remainder
                    // in T0. Example: 1234 stores thousands digit 1 at +128 and leaves T0 = 234.
                    c.V0 = 274857984;
                    c.V0 = c.V0 | 19923;
                    c.A2 = c.S1 & 16383;
                    ulong t0 = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)t0;
                    c.HI = (uint)(t0 >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535;
                    // A non-zero thousands digit bumps both counters at +124 and +126. A zero
                    // leading digit is not counted.
                    if (c.A1 == 0) {
                        c.V0 = c.A1 << 5;
                    } else {
                        c.V0 = c.A1 << 5;
                        c.V0 = memory.ReadU16(c.S0 + 124);
                        c.V1 = memory.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                        memory.WriteU16(c.S0 + 126, (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    // The same scheme with 0x51EB851F and a shift of 5 divides the remainder by
                    // 100, and the hundreds digit goes to +129. It is counted when it is non-zero
                    // or when +126 is already non-zero, so a zero after a counted digit still
                    // counts. For 1034, the hundreds digit 0 is counted.
                    c.V1 = 1374355456;
                    c.V1 = c.V1 | 34079;
                    c.V0 = c.T0 & 65535;
                    ulong t1 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)t1;
                    c.HI = (uint)(t1 >> 32);
                    memory.WriteU8(c.S0 + 128, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535;
                    if (c.V0 == 0) {
                        c.V0 = memory.ReadU16(c.S0 + 126);
                        if (c.V0 == 0) {
                            c.V1 = c.A0 & 65535;
                            goto L0;
                        }
                        c.V1 = c.A0 & 65535;
                    }
                    c.V0 = memory.ReadU16(c.S0 + 124);
                    c.V1 = memory.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                    memory.WriteU16(c.S0 + 126, (ushort)c.V1);
                    c.V1 = c.A0 & 65535;
                    // L0 rebuilds quotient times ((2+1)*8+1)*4 = 100 and subtracts it, leaving
                    // tens and ones in T0. For example, 234 leaves 34.
                    L0:
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    // 0xCCCCCCCD with a shift of 3 divides by 10. The tens digit goes to +130 and
                    // is counted under the same rule, this time reading the counter through S2.
                    c.V1 = 3435921408;
                    c.V1 = c.V1 | 52429;
                    c.V0 = c.T0 & 65535;
                    ulong t2 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)t2;
                    c.HI = (uint)(t2 >> 32);
                    memory.WriteU8(c.S0 + 129, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535;
                    if (c.V0 == 0) {
                        c.V0 = memory.ReadU16(c.S2);
                        if (c.V0 == 0) {
                            goto L1;
                        }
                    }
                    c.V0 = memory.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + 1;
                    memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S2);
                    c.V0 = c.V0 + 1;
                    memory.WriteU16(c.S2, (ushort)c.V0);
                    // At L1 the ones digit (T0 minus tens times (4+1)*2 = 10) goes to +131 and is
                    // always counted. Example 205: hundreds, tens and ones are all counted,
                    // raising +124 and +126 by 3 each.
                    L1:
                    c.V0 = memory.ReadU16(c.S0 + 124);
                    c.V1 = c.A0 & 65535;
                    memory.WriteU8(c.S0 + 130, (byte)c.A0);
                    c.V0 = c.V0 + 1;
                    memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = memory.ReadU16(c.S2);
                    c.V0 = c.S1 & 16384;
                    c.V1 = c.V1 + 1;
                    memory.WriteU16(c.S2, (ushort)c.V1);
                    // When bit 14 of S1 is set, control falls into the shared increment, giving
                    // +124 one more step than +126. Without the bit, control jumps straight to L2.
                    if (c.V0 == 0) {
                        memory.WriteU8(c.S0 + 131, (byte)c.T0);
                        goto L2;
                    }
                    memory.WriteU8(c.S0 + 131, (byte)c.T0);
                }
                c.V0 = memory.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            L2:
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14408);
            c.A1 = memory.ReadU16(c.S0 + 124);
            c.A0 = 4;
            c.RA = 2149244492;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0) {
                c.V0 = c.A0 << 1;
            } else {
                // Records are 52 bytes apart, since ((3*a)*4 + a)*4 = 52a is added to a fixed
                // table base; index 2 gives base + 104. The index is saved at +100 so that state 1
                // can find the same chain. Bit 23 (0x800000) is set in the word at +52.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                c.V0 = memory.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                memory.WriteU32(c.S0 + 100, c.A0);
                c.A0 = 4;
                c.V0 = c.V0 | c.V1;
                memory.WriteU32(c.S0 + 52, c.V0);
                c.V1 = memory.ReadU16(c.S2);
                c.V0 = memory.ReadU16(c.S2);
                // A0 = 4 - digit count indexes the first counted digit byte from +128 onward, so 3
                // digits start at +129. T0 = -2 * count is the starting offset written to +16,
                // which advances by 4 per digit. With 3 digits the offsets are -6, -2 and 2.
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0) {
                    c.T0 = 0u - c.V0;
                } else {
                    c.T0 = 0u - c.V0;
                    // Loop constants: T5 keeps bits 14 and 15 of S1, and V1 keeps bit 14. T1 and
                    // A2 are byte values shared by both prefix forms, T3 = 5, and T4 = -16 is the
                    // value stored at +18.
                    c.T5 = c.S1 & 49152;
                    c.T1 = 74;
                    c.A2 = 82;
                    c.T3 = 5;
                    c.T4 = 4294967280;
                    c.V1 = c.S1 & 16384;
                    c.V0 = c.T2 & 65535;
                    // Walks the chain from A3, following the link word at offset 0 of each record
                    // until it is zero, and calls Interrupts.Poll on each pass. T2 is 0 only on
                    // the first pass and is bumped only there, so every later pass writes a digit
                    // record.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        if (c.V0 != 0) {
                            c.V0 = 49152;
                        } else {
                            c.V0 = 49152;
                            if (c.T5 != c.V0) {
                                c.T2 = c.T2 + 1;
                            } else {
                                c.T2 = c.T2 + 1;
                                c.V0 = 67;
                                memory.WriteU8(c.A3 + 36, (byte)c.V0);
                                memory.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 89;
                                memory.WriteU8(c.A3 + 48, (byte)c.V0);
                                memory.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 11;
                                memory.WriteU8(c.A3 + 25, (byte)c.T1);
                                memory.WriteU8(c.A3 + 13, (byte)c.T1);
                                memory.WriteU8(c.A3 + 49, (byte)c.A2);
                                memory.WriteU8(c.A3 + 37, (byte)c.A2);
                                memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                                memory.WriteU16(c.A3 + 30, (ushort)c.T3);
                                memory.WriteU16(c.A3 + 16, (ushort)0);
                                memory.WriteU16(c.A3 + 18, (ushort)c.T4);
                                goto L5;
                            }
                            if (c.V1 == 0) {
                                c.V0 = 32;
                                goto L6;
                            }
                            c.V0 = 32;
                            memory.WriteU8(c.A3 + 36, (byte)c.V0);
                            memory.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 66;
                            memory.WriteU8(c.A3 + 48, (byte)c.V0);
                            memory.WriteU8(c.A3 + 24, (byte)c.V0);
                            c.V0 = 17;
                            memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                            c.V0 = 4294967272;
                            memory.WriteU8(c.A3 + 25, (byte)c.T1);
                            memory.WriteU8(c.A3 + 13, (byte)c.T1);
                            memory.WriteU8(c.A3 + 49, (byte)c.A2);
                            memory.WriteU8(c.A3 + 37, (byte)c.A2);
                            memory.WriteU16(c.A3 + 30, (ushort)c.T3);
                            memory.WriteU16(c.A3 + 16, (ushort)0);
                            memory.WriteU16(c.A3 + 18, (ushort)c.V0);
                            goto L5;
                        }
                        // On a digit pass, +16 gets the running offset T0 and +18 gets -16. Bit 14
                        // gives +28 = 3 and +30 = 5; otherwise +28 = 23 and +30 = 0. These are the
                        // starting values that state 1 later adjusts.
                        memory.WriteU16(c.A3 + 16, (ushort)c.T0);
                        if (c.V1 == 0) {
                            memory.WriteU16(c.A3 + 18, (ushort)c.T4);
                        } else {
                            memory.WriteU16(c.A3 + 18, (ushort)c.T4);
                            c.V0 = 3;
                            memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                            memory.WriteU16(c.A3 + 30, (ushort)c.T3);
                            goto L3;
                        }
                        c.V0 = 23;
                        memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                        memory.WriteU16(c.A3 + 30, (ushort)0);
                        // At L3 the digit byte d at +128 + A0 picks byte values d*8+24 and d*8+30.
                        // A zero digit uses 104 and 110, the values d = 10 would give, so 1 maps
                        // to 32/38 and 9 maps to 96/102.
                        L3:
                        c.V0 = c.A0 & 65535;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = memory.ReadU8(c.V0 + 128);
                        if (c.V0 == 0) {
                            c.V0 = c.V0 << 3;
                        } else {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24;
                            c.V0 = c.V0 + 30;
                            memory.WriteU8(c.A3 + 36, (byte)c.A1);
                            memory.WriteU8(c.A3 + 12, (byte)c.A1);
                            goto L4;
                        }
                        c.V0 = 104;
                        memory.WriteU8(c.A3 + 36, (byte)c.V0);
                        memory.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 110;
                        L4:
                        memory.WriteU8(c.A3 + 48, (byte)c.V0);
                        memory.WriteU8(c.A3 + 24, (byte)c.V0);
                        // Each digit moves the offset on by 4 and the digit index by 1. The paired
                        // bytes 64 and 73 are the same for every digit.
                        c.T0 = c.T0 + 4;
                        c.A0 = c.A0 + 1;
                        c.V0 = 64;
                        memory.WriteU8(c.A3 + 25, (byte)c.V0);
                        memory.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = 73;
                        memory.WriteU8(c.A3 + 49, (byte)c.V0);
                        memory.WriteU8(c.A3 + 37, (byte)c.V0);
                        // At L5, fields +26, +38 and +50 are set on every written record before A3
                        // follows the link. At L6 the walk stops on a zero link.
                        L5:
                        c.V0 = 26;
                        memory.WriteU16(c.A3 + 26, (ushort)c.V0);
                        c.V0 = 504;
                        memory.WriteU16(c.A3 + 38, (ushort)c.V0);
                        c.V0 = 8;
                        memory.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = memory.ReadU32(c.A3);
                        L6:
                        if (c.A3 == 0) {
                            break;
                        }
                        c.V0 = c.T2 & 65535;
                    }
                    c.V0 = c.T2 & 65535;
                }
                // Reached only with a non-zero index. It clears +46, starts the countdown at +132
                // at 64 and moves +44 to state 1. The following increment leaves +46 at 1.
                c.V0 = memory.ReadU16(c.S0 + 44);
                c.V1 = 64;
                memory.WriteU16(c.S0 + 46, (ushort)0);
                memory.WriteU16(c.S0 + 132, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            // Every state-0 call ends here. While the index stays zero, this count keeps rising
            // until the check against 9 at the top of state 0 destroys the entity.
            c.V0 = memory.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L13;
            // L7 is state 1. Adding 65535 lowers the 16-bit countdown at +132 by one. At 0 the
            // entity is destroyed via L8; otherwise A0 keeps the new count for L9. Starting from
            // 64, 63 calls reach L9 and the 64th call destroys the entity.
            L7:
            c.V1 = memory.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            memory.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0) {
                goto L9;
            }
            // L8 is shared by the state-0 retry limit and the end of the countdown.
            L8:
            c.A0 = c.S0;
            c.RA = 2149245032;
            DestroyEntity_nz1(c, m);
            goto L13;
            L9:
            c.V1 = memory.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            c.V1 = memory.ReadU16(c.S0 + 48);
            c.V0 = c.A0 & 1;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.T0 = memory.ReadU16(c.At + 5876);
            // With bit 14 clear (V1 is 0 or 4), control takes the second loop. With bit 14 set (V1
            // is 2 or 6), it takes the first.
            if (c.V1 == 0) {
                c.V0 = 4;
            } else {
                c.V0 = 4;
                if (c.V1 != c.V0) {
                    // In the first loop, each record's +28 and +30 grow by one per call while the
                    // countdown is 60 or more. Below 56 they shrink by one, by adding 65535, and
                    // from 56 to 59 they hold. Starting from 64, they grow for the four calls at
                    // 63 to 60 and shrink from 55 on.
                    if (c.A3 != 0) {
                        c.T1 = 65535;
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = memory.ReadU16(c.S0 + 132);
                            c.V0 = (c.V1 < 60u) ? 1u : 0u;
                            if (c.V0 != 0) {
                                c.V0 = (c.V1 < 56u) ? 1u : 0u;
                            } else {
                                c.V0 = (c.V1 < 56u) ? 1u : 0u;
                                c.V0 = memory.ReadU16(c.A3 + 28);
                                c.V1 = memory.ReadU16(c.A3 + 30);
                                c.V0 = c.V0 + 1;
                                c.V1 = c.V1 + 1;
                                goto L10;
                            }
                            if (c.V0 != 0) goto L11;
                            c.V0 = memory.ReadU16(c.A3 + 28);
                            c.V1 = memory.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                            L10:
                            memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                            memory.WriteU16(c.A3 + 30, (ushort)c.V1);
                            L11:
                            c.V1 = memory.ReadU16(c.S0 + 2);
                            c.A2 = memory.ReadU16(c.S0 + 6);
                            c.V0 = memory.ReadU16(c.A3 + 16);
                            c.A1 = memory.ReadU16(c.A3 + 28);
                            c.A0 = memory.ReadU16(c.A3 + 28);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = memory.ReadU16(c.A3 + 18);
                            c.V1 = memory.ReadU16(c.A3 + 30);
                            memory.WriteU16(c.A3 + 14, (ushort)c.T0);
                            memory.WriteU16(c.A3 + 32, (ushort)c.A1);
                            memory.WriteU16(c.A3 + 8, (ushort)c.A1);
                            memory.WriteU16(c.A3 + 44, (ushort)c.A0);
                            memory.WriteU16(c.A3 + 20, (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = memory.ReadU16(c.A3 + 30);
                            c.V1 = c.V1 + c.A2;
                            memory.WriteU16(c.A3 + 46, (ushort)c.V1);
                            memory.WriteU16(c.A3 + 34, (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            memory.WriteU16(c.A3 + 22, (ushort)c.V0);
                            memory.WriteU16(c.A3 + 10, (ushort)c.V0);
                            // In both loops, +50 becomes 19 for the last five countdown values (5
                            // down to 1) and 2 before that.
                            c.V0 = memory.ReadU16(c.S0 + 132);
                            c.V0 = (c.V0 < 6u) ? 1u : 0u;
                            if (c.V0 != 0) {
                                c.V0 = 19;
                            } else {
                                c.V0 = 19;
                                c.V0 = 2;
                            }
                            memory.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = memory.ReadU32(c.A3);
                            if (c.A3 == 0) {
                                break;
                            }
                        }
                    }
                    // Only the first loop checks +136. When it is set, the function returns before
                    // the adjustment at L12, whereas the second loop always reaches L12.
                    c.V0 = memory.ReadU16(c.S0 + 136);
                    if (c.V0 != 0) {
                        goto L13;
                    }
                    goto L12;
                }
            }
            // In the second loop, each record's +28 shrinks by one per call until it reaches 3,
            // and +30 grows by one until it reaches 10.
            if (c.A3 != 0) {
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU16(c.A3 + 28);
                    c.V0 = (c.V0 < 4u) ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = memory.ReadU16(c.A3 + 28);
                        c.V0 = c.V0 - 1;
                        memory.WriteU16(c.A3 + 28, (ushort)c.V0);
                    }
                    c.V0 = memory.ReadU16(c.A3 + 30);
                    c.V0 = (c.V0 < 10u) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = memory.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + 1;
                        memory.WriteU16(c.A3 + 30, (ushort)c.V0);
                    }
                    // The vertical span is anchored at the bottom: top = y - (h - 5) and bottom =
                    // top + h = y + 5. As h rises from 0 to 10, the top moves from y + 5 to y - 5.
                    // Horizontally, +8 and +20 use x - w and x + w, while +32 and +44 stay at x -
                    // 3 and x + 3.
                    c.A1 = memory.ReadU16(c.S0 + 2);
                    c.A0 = memory.ReadU16(c.S0 + 6);
                    c.V1 = memory.ReadU16(c.A3 + 18);
                    c.V0 = memory.ReadU16(c.A3 + 30);
                    c.A2 = memory.ReadU16(c.A3 + 30);
                    memory.WriteU16(c.A3 + 14, (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = memory.ReadU16(c.A3 + 16);
                    c.V1 = memory.ReadU16(c.A3 + 28);
                    memory.WriteU16(c.A3 + 22, (ushort)c.A0);
                    memory.WriteU16(c.A3 + 10, (ushort)c.A0);
                    memory.WriteU16(c.A3 + 46, (ushort)c.A2);
                    memory.WriteU16(c.A3 + 34, (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = memory.ReadU16(c.A3 + 28);
                    c.V1 = c.A1 + c.V1;
                    memory.WriteU16(c.A3 + 20, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    memory.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = c.A1 - 3;
                    c.A1 = c.A1 + 3;
                    memory.WriteU16(c.A3 + 32, (ushort)c.V0);
                    memory.WriteU16(c.A3 + 44, (ushort)c.A1);
                    c.V0 = memory.ReadU16(c.S0 + 132);
                    c.V0 = (c.V0 < 6u) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 19;
                    } else {
                        c.V0 = 19;
                        c.V0 = 2;
                    }
                    memory.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = memory.ReadU32(c.A3);
                    if (c.A3 == 0) {
                        break;
                    }
                }
            }
            // L12 adds 0xFFFF8000, subtracting 0x8000 from the word at +4. The halfword at +6
            // therefore drops by one on every second call that reaches here, with the low halfword
            // taking the borrow. While +136 is set the word is reloaded on each call, so this
            // drift does not accumulate.
            L12:
            c.V0 = memory.ReadU32(c.S0 + 4);
            c.V1 = 4294934528;
            c.V0 = c.V0 + c.V1;
            memory.WriteU32(c.S0 + 4, c.V0);
            // L13 restores S0 to S2 and RA and releases the 32-byte frame.
            L13:
            c.RA = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Clears the entity at A0 with DestroyEntity_nz1, then fills it from the layout record at
        /// A1, which is kept in S1 across that call. The layout record is read as halfwords at +0,
        /// +2, +4, +6 and +8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_nz1(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 32u;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.S1);
            memory.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 2149245676;
            DestroyEntity_nz1(c, m);
            // The low 10 bits of layout +4 (0 to 1023) go to +38. They also select word id*4 of a
            // fixed table, which is stored at +40; id 3 reads table offset 12.
            c.V0 = memory.ReadU16(c.S1 + 4);
            c.V0 = c.V0 & 1023;
            memory.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 38);
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 2500);
            memory.WriteU32(c.S0 + 40, c.V0);
            // Layout +0 and +2, minus two global halfwords, give +2 and +6, wrapping modulo 65536.
            // The second global is the same one the vertical range check uses.
            c.V0 = memory.ReadU16(c.S1);
            c.V1 = 2147942400;
            c.V1 = memory.ReadU16(c.V1 + 12430);
            c.V0 = c.V0 - c.V1;
            memory.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 2);
            c.V1 = 2147942400;
            c.V1 = memory.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 - c.V1;
            memory.WriteU16(c.S0 + 6, (ushort)c.V0);
            // +48 copies layout +8, +50 takes the high byte of layout +6, and +104 takes bits 10
            // to 12 of layout +4 (0 to 7).
            c.V0 = memory.ReadU16(c.S1 + 8);
            memory.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            memory.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S1 + 4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7;
            memory.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_nz1(CpuContext c, IMemory m) {
            // The Impl body runs only when PreHook.Run returns true for the WidescreenPatch
            // replacement.
            if (PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
            CreateEntityWhenInVerticalRange_nz1_Impl(c, m);
            }
        }

        /// <summary>
        /// Creates the entity described by the layout record at A0 when its signed halfword at +2
        /// lies within [g - 64, g + 288] inclusive. Here g is the global halfword also subtracted
        /// in CreateEntityFromLayout_nz1. The lower bound is clamped to 0 when it is negative as a
        /// 16-bit value, so g = 40 gives the range 0 to 328.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_nz1_Impl(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V1 = 2147942400;
            c.V1 = memory.ReadU16(c.V1 + 12434);
            c.A1 = c.A0;
            memory.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 288;
            } else {
                c.A2 = c.V1 + 288;
                c.A0 = 0;
            }
            c.V1 = (uint)(short)memory.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0) {
                    // The top three bits of layout +4 pick the mode. A value of 0 creates only if
                    // the target slot's halfword at +38 is zero. A value of 0xA000 creates without
                    // that check. Every other value, 0x8000 included, creates nothing.
                    c.V0 = memory.ReadU16(c.A1 + 4);
                    c.V1 = c.V0 & 57344;
                    c.V0 = 32768;
                    if (c.V1 == c.V0) {
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    } else {
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V0 == 0) {
                            if (c.V1 != 0) {
                                goto L2;
                            }
                        } else {
                            c.V0 = 40960;
                            if (c.V1 != c.V0) {
                                goto L2;
                            }
                            goto L0;
                        }
                        // Slots are 188 bytes apart, since ((3i)*16 - i)*4 = 188i is added to a
                        // fixed base, where i is byte +6 of the layout record; i = 2 gives base +
                        // 376. A0 gets the slot, and A1 still holds the layout record for the
                        // create call.
                        c.V1 = memory.ReadU8(c.A1 + 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400;
                        c.V1 = c.V1 + 25304;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = memory.ReadU16(c.A0 + 38);
                        if (c.V0 != 0) {
                            goto L2;
                        }
                        goto L1;
                        // L0 computes the same slot address but skips the check of +38.
                        L0:
                        c.V0 = memory.ReadU8(c.A1 + 6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400;
                        c.V0 = c.V0 + 25304;
                        c.A0 = c.A0 + c.V0;
                        L1:
                        c.RA = 2149246108;
                        CreateEntityFromLayout_nz1(c, m);
                    }
                }
            }
            L2:
            c.RA = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// This uses the same wrapper form as the vertical version: the Impl runs only when
        /// PreHook.Run returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_nz1(CpuContext c, IMemory m) {
            if (PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
            CreateEntityWhenInHorizontalRange_nz1_Impl(c, m);
            }
        }
    }
}
