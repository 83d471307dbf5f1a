/*
 * Shows a damage number as a small effect and creates stage entities from layout records. All
 * routines work on a register-style CpuContext and a PSMemory, and pass arguments and results in
 * A0, A1 and V0. EntityDamageDisplay_lib is a per-call state machine on the entity at A0. On its
 * first call it splits a value into decimal digits and requests a chain of 52-byte records through
 * a function pointer. It then fills those records, animates them against a countdown and destroys
 * the entity when the countdown ends. CreateEntityWhenInVerticalRange_lib_Impl filters a layout
 * record by a vertical window and by its flag bits, then hands it to CreateEntityFromLayout_lib,
 * which resets a 188-byte entity slot and copies the record's fields into it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_lib {
        /// <summary>
        /// Drives the entity at A0 by its u16 at +44: 0 sets up the digits and records, 1 animates
        /// them, and any other value returns at once. S0 holds the entity and S2 holds S0+126
        /// throughout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_lib(CpuContext c, IMemory m)
        {
            // Saves S0, S1, S2 and RA in a 32-byte frame; every path leaves through L13, which
            // restores them, so new exits must jump there too.
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            // When +136 is nonzero, two words from a global area are copied into +0 and +4 on each
            // call, and the second has 0xFFF00000 added, which subtracts 0x100000.
            c.V0 = a.ReadU16(c.S0 + 136u);
            if (c.V0 == 0u) {
                c.V1 = 4293918720u;
            } else {
                c.V1 = 4293918720u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 13272u);
                a.WriteU32(c.S0, c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 13276u);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 4u, c.V0);
            }
            // Step 1 jumps to L7 with V0 = 0xFFFF for the countdown; any step other than 0 or 1
            // jumps straight to the epilogue.
            c.V1 = a.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = 65535u;
                    goto L7;
                }
                c.V0 = 65535u;
                goto L13;
            }
            // +46 counts setup calls; on the call that finds it at 9 the entity is destroyed
            // instead of retrying.
            c.V1 = a.ReadU16(c.S0 + 46u);
            c.V0 = 9u;
            if (c.V1 == c.V0) {
                goto L8;
            }
            // S1 keeps the u16 parameter word from +48: its low 14 bits are the value, and bits
            // 0x4000 and 0x8000 choose the header and animation style.
            c.S1 = a.ReadU16(c.S0 + 48u);
            // Only the call that finds +46 at 0 initializes and splits the digits; retries go
            // straight to L2 with the digits and counts already stored.
            if (c.V1 != 0u) {
                c.S2 = c.S0 + 126u;
            } else {
                c.S2 = c.S0 + 126u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2144u;
                c.RA = 2149320468u;
                InitializeEntity_lib(c, m);
                c.V1 = c.S1 & 65535u;
                c.V0 = 49152u;
                // With both top bits set (0xC000), no digits are computed and +124 gets a single
                // increment, so one record is requested.
                if (c.V1 == c.V0) {
                    a.WriteU16(c.S0 + 44u, (ushort)0);
                } else {
                    a.WriteU16(c.S0 + 44u, (ushort)0);
                    c.V0 = 274857984u;
                    c.V0 = c.V0 | 19923u;
                    // A2 is the value, 0..16383; the high word of A2 * 0x10624DD3 shifted right by
                    // 6 is A2/1000, so 1234 gives 1.
                    c.A2 = c.S1 & 16383u;
                    ulong div1000 = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)div1000;
                    c.HI = (uint)(div1000 >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535u;
                    // A nonzero thousands digit adds one to +124 (records to request) and to +126
                    // (digits shown).
                    if (c.A1 == 0u) {
                        c.V0 = c.A1 << 5;
                    } else {
                        c.V0 = c.A1 << 5;
                        c.V0 = a.ReadU16(c.S0 + 124u);
                        c.V1 = a.ReadU16(c.S0 + 126u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + 1u;
                        a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 126u, (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }
                    // Builds A1*1000 as ((32A-A)*4+A)*8; T0 keeps the remainder, so 1234 leaves
                    // 234.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    c.V1 = 1374355456u;
                    c.V1 = c.V1 | 34079u;
                    c.V0 = c.T0 & 65535u;
                    // Same reciprocal method for division by 100; 234 gives 2, stored at +129.
                    ulong div100 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)div100;
                    c.HI = (uint)(div100 >> 32);
                    a.WriteU8(c.S0 + 128u, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535u;
                    // Leading zeros are not counted: a zero hundreds digit adds to the counts only
                    // once +126 is already nonzero, so a value of 5 skips both thousands and
                    // hundreds.
                    if (c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.S0 + 126u);
                        if (c.V0 == 0u) {
                            c.V1 = c.A0 & 65535u;
                            goto L0;
                        }
                        c.V1 = c.A0 & 65535u;
                    }
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    c.V1 = a.ReadU16(c.S0 + 126u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 126u, (ushort)c.V1);
                    c.V1 = c.A0 & 65535u;
                    L0: ;
                    // Computes V1*100 as ((2V+V)*8+V)*4 and subtracts it, so 234 leaves 34.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = 3435921408u;
                    c.V1 = c.V1 | 52429u;
                    c.V0 = c.T0 & 65535u;
                    // Division by 10 with reciprocal 0xCCCCCCCD and a shift of 3; 34 gives 3,
                    // stored at +130.
                    ulong div10 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)div10;
                    c.HI = (uint)(div10 >> 32);
                    a.WriteU8(c.S0 + 129u, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535u;
                    // The tens digit follows the same rule, tested against +126 through S2.
                    if (c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.S2);
                        if (c.V0 == 0u) {
                            goto L1;
                        }
                    }
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2, (ushort)c.V0);
                    L1: ;
                    // The units digit is always counted, so in all 1234 adds four to +124 and
                    // +126, and 5 adds one.
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    c.V1 = c.A0 & 65535u;
                    a.WriteU8(c.S0 + 130u, (byte)c.A0);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    // Subtracts V1*10, built as (4V+V)*2; 34 leaves 4, stored at +131, so
                    // +128..+131 hold thousands down to units.
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = a.ReadU16(c.S2);
                    c.V0 = c.S1 & 16384u;
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.S2, (ushort)c.V1);
                    // Bit 0x4000 adds one more to +124 only, for the extra header record that the
                    // fill loop writes before the digits.
                    if (c.V0 == 0u) {
                        a.WriteU8(c.S0 + 131u, (byte)c.T0);
                        goto L2;
                    }
                    a.WriteU8(c.S0 + 131u, (byte)c.T0);
                }
                c.V0 = a.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 124u, (ushort)c.V0);
            }
            L2: ;
            // Calls the function whose address is read from a global word, with A0 = 4 and A1 =
            // the record count from +124; its result is taken as a signed 16-bit index, and zero
            // means nothing was granted.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = a.ReadU16(c.S0 + 124u);
            c.A0 = 4u;
            c.RA = 2149320860u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            // On a zero index the fill is skipped and only +46 advances, so the next call retries
            // from L2.
            if (c.A0 == 0u) {
                c.V0 = c.A0 << 1;
            } else {
                // Record address = index*52 + base, built as ((2i+i)*4+i)*4; the index is kept in
                // +100 so step 1 can find the chain again.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0u;
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                a.WriteU32(c.S0 + 100u, c.A0);
                c.A0 = 4u;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
                // A0 = 4 - digits shown, so the digit read at S0+128+A0 starts at the first shown
                // digit; T0 = -2*digits is the first horizontal offset and grows by 4 per digit,
                // so 3 digits give A0=1 and T0=-6.
                c.V1 = a.ReadU16(c.S2);
                c.V0 = a.ReadU16(c.S2);
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0u) {
                    c.T0 = 0u - c.V0;
                } else {
                    c.T0 = 0u - c.V0;
                    c.T5 = c.S1 & 49152u;
                    c.T1 = 74u;
                    c.A2 = 82u;
                    c.T3 = 5u;
                    c.T4 = 4294967280u;
                    c.V1 = c.S1 & 16384u;
                    c.V0 = c.T2 & 65535u;
                    // Walks records linked through their first word until a zero link; T2 counts
                    // passes, and only the pass where T2 was 0 can take a header branch.
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.V0 != 0u) {
                            c.V0 = 49152u;
                        } else {
                            c.V0 = 49152u;
                            // With both flags set, the first record gets a fixed header set and
                            // uses no digit.
                            if (c.T5 != c.V0) {
                                c.T2 = c.T2 + 1u;
                            } else {
                                c.T2 = c.T2 + 1u;
                                c.V0 = 67u;
                                a.WriteU8(c.A3 + 36u, (byte)c.V0);
                                a.WriteU8(c.A3 + 12u, (byte)c.V0);
                                c.V0 = 89u;
                                a.WriteU8(c.A3 + 48u, (byte)c.V0);
                                a.WriteU8(c.A3 + 24u, (byte)c.V0);
                                c.V0 = 11u;
                                a.WriteU8(c.A3 + 25u, (byte)c.T1);
                                a.WriteU8(c.A3 + 13u, (byte)c.T1);
                                a.WriteU8(c.A3 + 49u, (byte)c.A2);
                                a.WriteU8(c.A3 + 37u, (byte)c.A2);
                                a.WriteU16(c.A3 + 28u, (ushort)c.V0);
                                a.WriteU16(c.A3 + 30u, (ushort)c.T3);
                                a.WriteU16(c.A3 + 16u, (ushort)0);
                                a.WriteU16(c.A3 + 18u, (ushort)c.T4);
                                goto L5;
                            }
                            // With neither flag, the first pass writes nothing and does not
                            // advance A3, so the same record is filled as a digit on the next
                            // pass, once T2 is 1.
                            if (c.V1 == 0u) {
                                c.V0 = 32u;
                                goto L6;
                            }
                            // Bit 0x4000 alone gives the first record a different fixed header
                            // set.
                            c.V0 = 32u;
                            a.WriteU8(c.A3 + 36u, (byte)c.V0);
                            a.WriteU8(c.A3 + 12u, (byte)c.V0);
                            c.V0 = 66u;
                            a.WriteU8(c.A3 + 48u, (byte)c.V0);
                            a.WriteU8(c.A3 + 24u, (byte)c.V0);
                            c.V0 = 17u;
                            a.WriteU16(c.A3 + 28u, (ushort)c.V0);
                            c.V0 = 4294967272u;
                            a.WriteU8(c.A3 + 25u, (byte)c.T1);
                            a.WriteU8(c.A3 + 13u, (byte)c.T1);
                            a.WriteU8(c.A3 + 49u, (byte)c.A2);
                            a.WriteU8(c.A3 + 37u, (byte)c.A2);
                            a.WriteU16(c.A3 + 30u, (ushort)c.T3);
                            a.WriteU16(c.A3 + 16u, (ushort)0);
                            a.WriteU16(c.A3 + 18u, (ushort)c.V0);
                            goto L5;
                        }
                        // Digit records get the running offset in +16 and -16 in +18; +28/+30
                        // become 3/5 when 0x4000 is set and 23/0 otherwise.
                        a.WriteU16(c.A3 + 16u, (ushort)c.T0);
                        if (c.V1 == 0u) {
                            a.WriteU16(c.A3 + 18u, (ushort)c.T4);
                        } else {
                            a.WriteU16(c.A3 + 18u, (ushort)c.T4);
                            c.V0 = 3u;
                            a.WriteU16(c.A3 + 28u, (ushort)c.V0);
                            a.WriteU16(c.A3 + 30u, (ushort)c.T3);
                            goto L3;
                        }
                        c.V0 = 23u;
                        a.WriteU16(c.A3 + 28u, (ushort)c.V0);
                        a.WriteU16(c.A3 + 30u, (ushort)0);
                        L3: ;
                        // A nonzero digit d writes d*8+24 to +36/+12 and d*8+30 to +48/+24, so 3
                        // gives 48 and 54; zero writes 104 and 110, the values d=10 would give.
                        c.V0 = c.A0 & 65535u;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = a.ReadU8(c.V0 + 128u);
                        if (c.V0 == 0u) {
                            c.V0 = c.V0 << 3;
                        } else {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24u;
                            c.V0 = c.V0 + 30u;
                            a.WriteU8(c.A3 + 36u, (byte)c.A1);
                            a.WriteU8(c.A3 + 12u, (byte)c.A1);
                            goto L4;
                        }
                        c.V0 = 104u;
                        a.WriteU8(c.A3 + 36u, (byte)c.V0);
                        a.WriteU8(c.A3 + 12u, (byte)c.V0);
                        c.V0 = 110u;
                        L4: ;
                        a.WriteU8(c.A3 + 48u, (byte)c.V0);
                        a.WriteU8(c.A3 + 24u, (byte)c.V0);
                        c.T0 = c.T0 + 4u;
                        c.A0 = c.A0 + 1u;
                        c.V0 = 64u;
                        a.WriteU8(c.A3 + 25u, (byte)c.V0);
                        a.WriteU8(c.A3 + 13u, (byte)c.V0);
                        c.V0 = 73u;
                        a.WriteU8(c.A3 + 49u, (byte)c.V0);
                        a.WriteU8(c.A3 + 37u, (byte)c.V0);
                        // Every written record gets the same +26, +38 and +50 values before the
                        // loop follows the link.
                        L5: ;
                        c.V0 = 26u;
                        a.WriteU16(c.A3 + 26u, (ushort)c.V0);
                        c.V0 = 504u;
                        a.WriteU16(c.A3 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        c.A3 = a.ReadU32(c.A3);
                        L6: ;
                        if (c.A3 == 0u) {
                            break;
                        }
                        c.V0 = c.T2 & 65535u;
                    }
                    c.V0 = c.T2 & 65535u;
                }
                // After the fill, step becomes 1, +46 is cleared and the countdown at +132 starts
                // at 64.
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V1 = 64u;
                a.WriteU16(c.S0 + 46u, (ushort)0);
                a.WriteU16(c.S0 + 132u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            // Runs after both a granted and a refused request, so +46 is 1 after setup succeeds.
            c.V0 = a.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            goto L13;
            L7: ;
            // Adding 0xFFFF and storing 16 bits takes one from the countdown; when it reaches zero
            // the entity is destroyed, so the 64th step-1 call is the last.
            c.V1 = a.ReadU16(c.S0 + 132u);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            a.WriteU16(c.S0 + 132u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u) {
                goto L9;
            }
            L8: ;
            c.A0 = c.S0;
            c.RA = 2149321400u;
            DestroyEntity_lib(c, m);
            goto L13;
            L9: ;
            // Recomputes the first record from the index in +100, the same index*52 + base as in
            // setup.
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // Table index = ((+48 >> 13) & 6) | (A0 & 1); A0 still holds the unmasked sum, whose
            // low bit equals the new countdown's parity, so the u16 written to each record's +14
            // alternates between two entries per call.
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.A0 & 1u;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6u;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.T0 = a.ReadU16(c.At + 8280u);
            // V1 of 0 or 4 (bit 0x4000 clear) leads to the second loop; 2 or 6 lead to the first.
            if (c.V1 == 0u) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                if (c.V1 != c.V0) {
                    if (c.A3 != 0u) {
                        c.T1 = 65535u;
                        do {
                            Interrupts.Poll(c, m);
                            // Countdown 60 or more grows +28/+30 by one, 56..59 shrinks them, and
                            // below 56 leaves them, so a run from 64 gives four growth calls and
                            // then four shrink calls.
                            c.V1 = a.ReadU16(c.S0 + 132u);
                            c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                            } else {
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                                c.V0 = a.ReadU16(c.A3 + 28u);
                                c.V1 = a.ReadU16(c.A3 + 30u);
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 + 1u;
                                goto L10;
                            }
                            if (c.V0 != 0u) {
                                goto L11;
                            }
                            c.V0 = a.ReadU16(c.A3 + 28u);
                            c.V1 = a.ReadU16(c.A3 + 30u);
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                            L10: ;
                            a.WriteU16(c.A3 + 28u, (ushort)c.V0);
                            a.WriteU16(c.A3 + 30u, (ushort)c.V1);
                            L11: ;
                            // With x = +2 + record +16, y = +6 + record +18, w = +28 and h = +30,
                            // the corners are (x-w,y-h) at 8/10, (x+w,y-h) at 20/22, (x-w,y+h) at
                            // 32/34 and (x+w,y+h) at 44/46.
                            c.V1 = a.ReadU16(c.S0 + 2u);
                            c.A2 = a.ReadU16(c.S0 + 6u);
                            c.V0 = a.ReadU16(c.A3 + 16u);
                            c.A1 = a.ReadU16(c.A3 + 28u);
                            c.A0 = a.ReadU16(c.A3 + 28u);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = a.ReadU16(c.A3 + 18u);
                            c.V1 = a.ReadU16(c.A3 + 30u);
                            a.WriteU16(c.A3 + 14u, (ushort)c.T0);
                            a.WriteU16(c.A3 + 32u, (ushort)c.A1);
                            a.WriteU16(c.A3 + 8u, (ushort)c.A1);
                            a.WriteU16(c.A3 + 44u, (ushort)c.A0);
                            a.WriteU16(c.A3 + 20u, (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = a.ReadU16(c.A3 + 30u);
                            c.V1 = c.V1 + c.A2;
                            a.WriteU16(c.A3 + 46u, (ushort)c.V1);
                            a.WriteU16(c.A3 + 34u, (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            a.WriteU16(c.A3 + 22u, (ushort)c.V0);
                            a.WriteU16(c.A3 + 10u, (ushort)c.V0);
                            // +50 becomes 19 while the countdown is below 6, and 2 otherwise.
                            c.V0 = a.ReadU16(c.S0 + 132u);
                            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = 19u;
                            } else {
                                c.V0 = 19u;
                                c.V0 = 2u;
                            }
                            a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                            c.A3 = a.ReadU32(c.A3);
                        } while (c.A3 != 0u);
                    }
                    // When +136 is set, this path returns without the +4 change at L12.
                    c.V0 = a.ReadU16(c.S0 + 136u);
                    if (c.V0 != 0u) {
                        goto L13;
                    }
                    goto L12;
                }
            }
            if (c.A3 != 0u) {
                do {
                    Interrupts.Poll(c, m);
                    // +28 shrinks by one while it is 4 or more, stopping at 3, and +30 grows by
                    // one until it reaches 10.
                    c.V0 = a.ReadU16(c.A3 + 28u);
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.A3 + 28u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.A3 + 28u, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.A3 + 30u);
                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.A3 + 30u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.A3 + 30u, (ushort)c.V0);
                    }
                    // Top = y + record +18 - (h - 5) and bottom = top + h, so the bottom edge
                    // stays at y + record +18 + 5 while height grows; top corners sit at x±w,
                    // bottom corners at x-3 and x+3.
                    c.A1 = a.ReadU16(c.S0 + 2u);
                    c.A0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = a.ReadU16(c.A3 + 18u);
                    c.V0 = a.ReadU16(c.A3 + 30u);
                    c.A2 = a.ReadU16(c.A3 + 30u);
                    a.WriteU16(c.A3 + 14u, (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5u;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = a.ReadU16(c.A3 + 16u);
                    c.V1 = a.ReadU16(c.A3 + 28u);
                    a.WriteU16(c.A3 + 22u, (ushort)c.A0);
                    a.WriteU16(c.A3 + 10u, (ushort)c.A0);
                    a.WriteU16(c.A3 + 46u, (ushort)c.A2);
                    a.WriteU16(c.A3 + 34u, (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = a.ReadU16(c.A3 + 28u);
                    c.V1 = c.A1 + c.V1;
                    a.WriteU16(c.A3 + 20u, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.A3 + 8u, (ushort)c.V0);
                    c.V0 = c.A1 - 3u;
                    c.A1 = c.A1 + 3u;
                    a.WriteU16(c.A3 + 32u, (ushort)c.V0);
                    a.WriteU16(c.A3 + 44u, (ushort)c.A1);
                    c.V0 = a.ReadU16(c.S0 + 132u);
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 19u;
                    } else {
                        c.V0 = 19u;
                        c.V0 = 2u;
                    }
                    a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    c.A3 = a.ReadU32(c.A3);
                } while (c.A3 != 0u);
            }
            L12: ;
            // Subtracts 0x8000 from the word at +4 on each call that reaches L12.
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V1 = 4294934528u;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4u, c.V0);
            L13: ;
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Resets the slot at A0 with DestroyEntity_lib, then fills it from the u16 layout record
        /// at A1; S1 keeps A1 across the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_lib(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 24u, c.RA);
            c.S1 = c.A1;
            c.RA = 2149322044u;
            DestroyEntity_lib(c, m);
            // The u16 at record +4 packs fields: bits 0-9 go to +38, bits 10-12 go to +104, and
            // the top three bits are tested by the vertical-range check; 0x2C05 gives 5 and 3.
            c.V0 = a.ReadU16(c.S1 + 4u);
            c.V0 = c.V0 & 1023u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            // The value stored in +38 times 4 indexes a word table whose entry is copied to +40.
            c.V0 = a.ReadU16(c.S0 + 38u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 1732u);
            a.WriteU32(c.S0 + 40u, c.V0);
            // Record +0 and +2 minus two global u16 values become +2 and +6, wrapping in 16 bits.
            c.V0 = a.ReadU16(c.S1 + 0u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430u);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434u);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 8u);
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            // +50 gets the high byte of record +6; the low byte is the slot number used by the
            // vertical-range check.
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 >> 8;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 4u);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7u;
            a.WriteU16(c.S0 + 104u, (ushort)c.V0);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// When PreHook.Run returns false the implementation is skipped; otherwise it runs with the
        /// same context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_lib(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
            CreateEntityWhenInVerticalRange_lib_Impl(c, m);
        }

        /// <summary>
        /// Creates the entity for the layout record at A0 only when its signed y at +2 lies in the
        /// window [g-64, g+288], where g is a global u16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_lib_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            // The lower bound is clamped to 0 when it is negative as a 16-bit value; g = 40 gives
            // -24, clamped to 0, and an upper bound of 328.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434u);
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.A2 = c.V1 + 288u;
            } else {
                c.A2 = c.V1 + 288u;
                c.A0 = 0u;
            }
            c.V1 = (uint)(short)a.ReadU16(c.A1 + 2u);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u) {
                    // Takes the top three bits of record +4: 0 creates only into a free slot,
                    // 0xA000 creates whether or not the slot is free, and any other value creates
                    // nothing.
                    c.V0 = a.ReadU16(c.A1 + 4u);
                    c.V1 = c.V0 & 57344u;
                    c.V0 = 32768u;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u) {
                            if (c.V1 != 0u) {
                                goto L2;
                            }
                        } else {
                            c.V0 = 40960u;
                            if (c.V1 != c.V0) {
                                goto L2;
                            }
                            goto L0;
                        }
                        // Slot address = base + (record byte +6) * 188, built as ((3v)*16-v)*4;
                        // byte 2 gives base+376.
                        c.V1 = a.ReadU8(c.A1 + 6u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 25304u;
                        c.A0 = c.V0 + c.V1;
                        // A nonzero +38 is where CreateEntityFromLayout_lib stores the value from
                        // record +4, so such a slot is left alone.
                        c.V0 = a.ReadU16(c.A0 + 38u);
                        if (c.V0 != 0u) {
                            goto L2;
                        }
                        goto L1;
                        L0: ;
                        c.V0 = a.ReadU8(c.A1 + 6u);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400u;
                        c.V0 = c.V0 + 25304u;
                        c.A0 = c.A0 + c.V0;
                        L1: ;
                        // A0 is the slot and A1 is still the layout record, as
                        // CreateEntityFromLayout_lib expects.
                        c.RA = 2149322476u;
                        CreateEntityFromLayout_lib(c, m);
                    }
                }
            }
            L2: ;
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// When PreHook.Run returns false, CreateEntityWhenInHorizontalRange_lib_Impl is skipped;
        /// otherwise it runs with the same context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_lib(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
            CreateEntityWhenInHorizontalRange_lib_Impl(c, m);
        }
    }
}
