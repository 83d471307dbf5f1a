/*
 * Updates one record of a chain of 188-byte records on each call; the record address arrives in A0
 * and stays in S1 throughout. The low byte of the record's halfword at offset 48 gives its place
 * in the chain. Place 0 is pinned to an anchor built from global tables and global words. Places 1
 * to 7 trail the record 188 bytes below, with carried motion, a growing Y delta and a length
 * limit. Places 8 and up sit halfway between the records 7 and 8 slots below. The halfword at 44
 * is a step field: 0 runs setup, sets 2 and re-enters this method; a global flag moves 2 to 1; and
 * 1 is the main motion step. Each call depends on the position at 0/4, the deltas at 8/12 and the
 * lagged copy at 124/128 left by the previous call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo6 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityWhip(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if the IMemory passed in is not a PSMemory.
            PSMemory mem = (PSMemory)m;
            // Holds each 64-bit signed multiply result before it is split into LO (low 32 bits)
            // and HI (high 32 bits).
            long product;
            // Reserves a 136-byte frame. Offsets 96 to 132 hold the saved S0 to S7, FP and RA.
            // Offset 56 keeps the pre-update Y, and offset 64 keeps the high byte of halfword 48.
            // Both exits must add back exactly 136 and reload each register from the same slot.
            c.SP = c.SP - 136u;
            mem.WriteU32((c.SP + 100u), c.S1);
            // S1 keeps the record address for the whole method, which frees A0 for call arguments.
            c.S1 = c.A0;
            mem.WriteU32((c.SP + 132u), c.RA);
            mem.WriteU32((c.SP + 128u), c.FP);
            mem.WriteU32((c.SP + 124u), c.S7);
            mem.WriteU32((c.SP + 120u), c.S6);
            mem.WriteU32((c.SP + 116u), c.S5);
            mem.WriteU32((c.SP + 112u), c.S4);
            mem.WriteU32((c.SP + 108u), c.S3);
            mem.WriteU32((c.SP + 104u), c.S2);
            mem.WriteU32((c.SP + 96u), c.S0);
            // Splits halfword 48. Bits 8 to 15 are kept unshifted at SP+64 and act as a mode flag
            // that is tested several times below. Bits 0 to 7 go to FP as the place in the chain.
            // Example: 259 stores 256 as the flag and gives place 3.
            c.V0 = mem.ReadU16((c.S1 + 48u));
            c.T0 = (c.V0 & 65280u);
            c.V0 = (c.V0 & 255u);
            c.FP = c.V0;
            mem.WriteU16((c.SP + 64u), (ushort)(c.T0));
            // Only place 0 counts down the halfword at 166, and it stops at zero. A zero there
            // later allows a call that re-arms it to 32.
            if (c.V0 == 0u) {
                c.V0 = (uint)(short)(mem.ReadU16((c.S1 + 166u)));
                c.V1 = c.V0;
                if (c.V0 != 0u) {
                    c.V0 = (c.V1 - 1u);
                    mem.WriteU16((c.S1 + 166u), (ushort)(c.V0));
                }
            }
            // A zero in the global halfword at 2149384192+5726 ends the record. DestroyEntity_bo6
            // gets the record address, and the method restores its registers and returns at once.
            // V0 is preloaded with 2 for the step test that follows.
            c.A0 = 2149384192u;
            c.A0 = mem.ReadU16((c.A0 + 5726u));
            c.V0 = 2u;
            if (c.A0 == 0u) {
                c.A0 = c.S1;
                // Each call first loads RA with the address control is meant to return to; callees
                // may save and restore it like any other register.
                c.RA = 0x801C1510u;
                DestroyEntity_bo6(c, m);
                // Same restore sequence as the final epilogue. Any change to the frame layout has
                // to be made in both places.
                c.RA = mem.ReadU32((c.SP + 132u));
                c.FP = mem.ReadU32((c.SP + 128u));
                c.S7 = mem.ReadU32((c.SP + 124u));
                c.S6 = mem.ReadU32((c.SP + 120u));
                c.S5 = mem.ReadU32((c.SP + 116u));
                c.S4 = mem.ReadU32((c.SP + 112u));
                c.S3 = mem.ReadU32((c.SP + 108u));
                c.S2 = mem.ReadU32((c.SP + 104u));
                c.S1 = mem.ReadU32((c.SP + 100u));
                c.S0 = mem.ReadU32((c.SP + 96u));
                c.SP = c.SP + 136u;
                return;
            }
            // Step 2 moves to step 1 only while that same global halfword is also 2. The move
            // zeroes both deltas, sets halfword 22 to 33352 and the length halfword at 140 to
            // 1536. It also seeds the table index at 136 with 3 when the global halfword at
            // 2147942400+25324 is nonzero, and with 2 (the value in A0) otherwise.
            c.V1 = mem.ReadU16((c.S1 + 44u));
            if (c.V1 == c.V0) {
                c.V0 = 1u;
                if (c.A0 == c.V1) {
                    mem.WriteU16((c.S1 + 44u), (ushort)(c.V0));
                    c.V0 = 33352u;
                    mem.WriteU32((c.S1 + 8u), 0u);
                    mem.WriteU32((c.S1 + 12u), 0u);
                    mem.WriteU16((c.S1 + 22u), (ushort)(c.V0));
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16((c.V0 + 25324u));
                    if (c.V0 != 0u) {
                        c.V0 = 3u;
                        mem.WriteU32((c.S1 + 136u), c.V0);
                    } else {
                        c.V0 = 3u;
                        mem.WriteU32((c.S1 + 136u), c.A0);
                    }
                    c.V0 = 1536u;
                    mem.WriteU16((c.S1 + 140u), (ushort)(c.V0));
                }
            }
            // While the step is nonzero, the lagged position at 124/128 is shifted by the distance
            // the record moved since the end of the last call: its position at 0/4 minus the copy
            // saved at 152/156. Example: saved X 1000, current X 1200 and lagged X 900 give a
            // lagged X of 1100. This keeps the gap between current and lagged position the same
            // when other code moves the record between calls.
            c.V0 = mem.ReadU16((c.S1 + 44u));
            if (c.V0 != 0u) {
                c.A1 = mem.ReadU32((c.S1 + 0u));
                c.V1 = mem.ReadU32((c.S1 + 152u));
                c.A0 = mem.ReadU32((c.S1 + 4u));
                c.V0 = mem.ReadU32((c.S1 + 156u));
                c.S0 = (c.A1 - c.V1);
                c.A2 = (c.A0 - c.V0);
                c.V0 = mem.ReadU32((c.S1 + 124u));
                c.V1 = mem.ReadU32((c.S1 + 128u));
                c.V0 = (c.S0 + c.V0);
                c.V1 = (c.A2 + c.V1);
                mem.WriteU32((c.S1 + 124u), c.V0);
                mem.WriteU32((c.S1 + 128u), c.V1);
            }
            // Bits 12 to 15 of the global word at 2149384192+5600 pick one of nine word tables, at
            // offsets 9836 through 10124 from 2149056512 and 36 bytes apart. The word at 136
            // indexes the chosen table, and the entry goes to S4. The tested values are mutually
            // exclusive, so their order does not matter. Example: masked value 8192 with index 2
            // reads the word at 2149056512+9872+8.
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32((c.V0 + 5600u));
            c.V1 = (c.V0 & 61440u);
            c.V0 = 4096u;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU32((c.S1 + 136u));
                c.V0 = (c.V0 << 2);
                c.At = 2149056512u;
                c.At = (c.At + c.V0);
                c.S4 = mem.ReadU32((c.At + 9836u));
            }
            c.V0 = 16384u;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU32((c.S1 + 136u));
                c.V0 = (c.V0 << 2);
                c.At = 2149056512u;
                c.At = (c.At + c.V0);
                c.S4 = mem.ReadU32((c.At + 9944u));
            }
            c.V0 = 8192u;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU32((c.S1 + 136u));
                c.V0 = (c.V0 << 2);
                c.At = 2149056512u;
                c.At = (c.At + c.V0);
                c.S4 = mem.ReadU32((c.At + 9872u));
            }
            c.V0 = 32768u;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU32((c.S1 + 136u));
                c.V0 = (c.V0 << 2);
                c.At = 2149056512u;
                c.At = (c.At + c.V0);
                c.S4 = mem.ReadU32((c.At + 9908u));
            }
            c.V0 = 12288u;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU32((c.S1 + 136u));
                c.V0 = (c.V0 << 2);
                c.At = 2149056512u;
                c.At = (c.At + c.V0);
                c.S4 = mem.ReadU32((c.At + 9980u));
            }
            c.V0 = 36864u;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU32((c.S1 + 136u));
                c.V0 = (c.V0 << 2);
                c.At = 2149056512u;
                c.At = (c.At + c.V0);
                c.S4 = mem.ReadU32((c.At + 10016u));
            }
            c.V0 = 24576u;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU32((c.S1 + 136u));
                c.V0 = (c.V0 << 2);
                c.At = 2149056512u;
                c.At = (c.At + c.V0);
                c.S4 = mem.ReadU32((c.At + 10052u));
            }
            c.V0 = 49152u;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU32((c.S1 + 136u));
                c.V0 = (c.V0 << 2);
                c.At = 2149056512u;
                c.At = (c.At + c.V0);
                c.S4 = mem.ReadU32((c.At + 10088u));
            }
            if (c.V1 == 0u) {
                c.V0 = mem.ReadU32((c.S1 + 136u));
                c.V0 = (c.V0 << 2);
                c.At = 2149056512u;
                c.At = (c.At + c.V0);
                c.S4 = mem.ReadU32((c.At + 10124u));
            }
            // Halfword 134 is cleared on every call that gets past the destroy check.
            mem.WriteU16((c.S1 + 134u), (ushort)0);
            // Places 1 and up use the position words of the record 188 bytes below as (S3, S5).
            // That point is what this record is measured from and held within a set length of.
            if (c.FP != 0u) {
                c.S1 = (c.S1 - 188u);
                c.S3 = mem.ReadU32((c.S1 + 0u));
                c.S5 = mem.ReadU32((c.S1 + 4u));
                c.S1 = (c.S1 + 188u);
            } else {
                // Place 0 builds (S3, S5) from halfword offset tables. In step 1 the row is S4; in
                // other steps it is the global halfword at 2147942400+25384. The global halfword
                // at 25348 picks which set of tables is used.
                c.A0 = mem.ReadU16((c.S1 + 44u));
                c.V0 = 1u;
                if (c.A0 == c.V0) {
                    c.V0 = 3u;
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU16((c.V1 + 25348u));
                    // When halfword 25348 is 3, the X table depends on halfword 25324. Nonzero
                    // reads 4-byte rows at 9564, where Y sits beside X at 9566. Zero reads a
                    // separate table at 9600 with a 2-byte stride. Example: S4 = 2 reads X at
                    // +9572 or +9604.
                    if (c.V1 == c.V0) {
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16((c.V0 + 25324u));
                        if (c.V0 != 0u) {
                            c.V0 = (c.S4 << 2);
                            c.At = 2149056512u;
                            c.At = (c.At + c.V0);
                            c.S3 = (uint)(short)(mem.ReadU16((c.At + 9564u)));
                        } else {
                            c.V0 = (c.S4 << 1);
                            c.At = 2149056512u;
                            c.At = (c.At + c.V0);
                            c.S3 = (uint)(short)(mem.ReadU16((c.At + 9600u)));
                        }
                        c.V0 = (c.S4 << 2);
                        c.At = 2149056512u;
                        c.At = (c.At + c.V0);
                        c.S5 = (uint)(short)(mem.ReadU16((c.At + 9566u)));
                    } else {
                        // Otherwise a value of 1 in 25348 uses the 9508/9544 tables and any other
                        // value the 9620/9656 tables. Halfword 25324 makes the same nonzero/zero
                        // choice in each case. Y always comes from 9510 with a 4-byte stride.
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16((c.V0 + 25324u));
                        if (c.V1 == c.A0) {
                            if (c.V0 != 0u) {
                                c.V0 = (c.S4 << 2);
                                c.At = 2149056512u;
                                c.At = (c.At + c.V0);
                                c.S3 = (uint)(short)(mem.ReadU16((c.At + 9508u)));
                            } else {
                                c.V0 = (c.S4 << 1);
                                c.At = 2149056512u;
                                c.At = (c.At + c.V0);
                                c.S3 = (uint)(short)(mem.ReadU16((c.At + 9544u)));
                            }
                        } else {
                            if (c.V0 != 0u) {
                                c.V0 = (c.S4 << 2);
                                c.At = 2149056512u;
                                c.At = (c.At + c.V0);
                                c.S3 = (uint)(short)(mem.ReadU16((c.At + 9620u)));
                            } else {
                                c.V0 = (c.S4 << 1);
                                c.At = 2149056512u;
                                c.At = (c.At + c.V0);
                                c.S3 = (uint)(short)(mem.ReadU16((c.At + 9656u)));
                            }
                        }
                        c.V0 = (c.S4 << 2);
                        c.At = 2149056512u;
                        c.At = (c.At + c.V0);
                        c.S5 = (uint)(short)(mem.ReadU16((c.At + 9510u)));
                    }
                    // The left shift by 16 makes the table value the upper half of a 16.16 value
                    // with a zero low half, matching the position words.
                    c.S3 = (c.S3 << 16);
                } else {
                    // Outside step 1 the row comes from halfword 25384, scaled by 4 because X and
                    // Y share a 4-byte row. A 3 in halfword 25348 picks the rows at 9480; any
                    // other value picks the rows at 9452.
                    c.V0 = 3u;
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU16((c.V1 + 25348u));
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16((c.V0 + 25384u));
                    c.V0 = (c.V0 << 2);
                    if (c.V1 == 3u) {
                        c.At = 2149056512u;
                        c.At = (c.At + c.V0);
                        c.S3 = (uint)(short)(mem.ReadU16((c.At + 9480u)));
                        c.At = 2149056512u;
                        c.At = (c.At + c.V0);
                        c.S5 = (uint)(short)(mem.ReadU16((c.At + 9482u)));
                    } else {
                        c.At = 2149056512u;
                        c.At = (c.At + c.V0);
                        c.S3 = (uint)(short)(mem.ReadU16((c.At + 9452u)));
                        c.At = 2149056512u;
                        c.At = (c.At + c.V0);
                        c.S5 = (uint)(short)(mem.ReadU16((c.At + 9454u)));
                    }
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16((c.V0 + 25324u));
                    // Here the side comes from the sign rather than from separate tables: a zero
                    // in halfword 25324 negates the X offset. Example: an offset of 12 becomes
                    // -12, then -786432 after the shift.
                    if (c.V0 == 0u) {
                        c.S3 = (0u - c.S3);
                    }
                    c.S3 = (c.S3 << 16);
                }
                c.S5 = (c.S5 << 16);
                // The shifted offsets are added to the global words at 25304 and 25308, giving the
                // anchor in the same form as the position words at 0 and 4.
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32((c.V0 + 25304u));
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32((c.V1 + 25308u));
                c.S3 = (c.S3 + c.V0);
                c.S5 = (c.S5 + c.V1);
            }
            // Step 1, the main motion step.
            c.V1 = mem.ReadU16((c.S1 + 44u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                c.T0 = mem.ReadU16((c.SP + 64u));
                // Without the high-byte flag, halfword 22 advances by one within 33344 to 33351
                // each time the countdown at 164 is found at zero. The test adds 32192 and masks
                // to 16 bits, so 33344 maps to 0 and 33352 maps to 8, which fails. This method
                // only decrements or clears halfword 164.
                if (c.T0 == 0u) {
                    c.A0 = mem.ReadU16((c.S1 + 22u));
                    c.V0 = (c.A0 + 32192u);
                    c.V0 = (c.V0 & 65535u);
                    c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = (uint)(short)(mem.ReadU16((c.S1 + 164u)));
                        c.V1 = c.V0;
                        if (c.V0 != 0u) {
                            c.V0 = (c.V1 - 1u);
                            mem.WriteU16((c.S1 + 164u), (ushort)(c.V0));
                        } else {
                            c.V0 = (c.A0 + 1u);
                            mem.WriteU16((c.S1 + 22u), (ushort)(c.V0));
                        }
                    }
                } else {
                    // With the flag set, an even place with a nonzero halfword 164 calls the
                    // routine at 2149301696 with the record, 20 and 0. It then clears 164, so the
                    // call happens once for each time 164 is given a nonzero value.
                    c.V0 = (uint)(short)(mem.ReadU16((c.S1 + 164u)));
                    if (c.V0 != 0u) {
                        c.V0 = (c.FP & 1u);
                        if (c.V0 == 0u) {
                            c.A0 = c.S1;
                            c.A1 = 20u;
                            c.A2 = 0u;
                            c.RA = 0x801C1B24u;
                            Dispatcher.Call(c, m, 2149301696u);
                            mem.WriteU16((c.S1 + 164u), (ushort)0);
                        }
                    }
                }
                // Places 0 to 7 only. The halfword at 132 is a hold timer, set to 6 below whenever
                // the table value changes.
                c.V0 = (uint)((int)c.FP < 8 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = (uint)(short)(mem.ReadU16((c.S1 + 132u)));
                    c.V1 = c.V0;
                    // While the timer runs it counts down. On the call where it reaches zero, the
                    // Y delta is clamped to at least zero and the X delta is cleared.
                    if (c.V0 != 0u) {
                        c.V0 = (c.V1 - 1u);
                        mem.WriteU16((c.S1 + 132u), (ushort)(c.V0));
                        c.V0 = (c.V0 << 16);
                        if (c.V0 == 0u) {
                            c.V0 = mem.ReadU32((c.S1 + 12u));
                            if ((int)c.V0 < 0) {
                                mem.WriteU32((c.S1 + 12u), 0u);
                            }
                            mem.WriteU32((c.S1 + 8u), 0u);
                        }
                    } else {
                        // Once the timer is zero, the X delta decays to three quarters on each
                        // call. It is multiplied by 3 and, when negative, has 3 added before the
                        // arithmetic shift so that it rounds toward zero. Example: 100 becomes 75
                        // and -100 becomes -75.
                        c.V1 = mem.ReadU32((c.S1 + 8u));
                        c.V0 = (c.V1 << 1);
                        c.V0 = (c.V0 + c.V1);
                        if ((int)c.V0 < 0) {
                            c.V0 = (c.V0 + 3u);
                        }
                        c.V0 = (uint)((int)c.V0 >> 2);
                        mem.WriteU32((c.S1 + 8u), c.V0);
                    }
                    // When S4 differs from the stored index at 136, the record gets new deltas and
                    // a 6-call hold. S4 is then stored at 412, so the same change is acted on only
                    // once.
                    c.V0 = mem.ReadU32((c.S1 + 136u));
                    if (c.V0 != c.S4) {
                        // Place 0 also makes calls on a change. If countdown 166 is zero, it calls
                        // the function whose address is the word at 2147745792-14372 with 1538 and
                        // re-arms 166 to 32. It then calls 2149301696 with the record, 18 (plus
                        // 65536 when the high-byte flag is set) and 0.
                        if (c.FP == 0u) {
                            c.T0 = mem.ReadU16((c.SP + 64u));
                            c.V0 = (uint)(short)(mem.ReadU16((c.S1 + 166u)));
                            if (c.V0 == 0u) {
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU32((c.V0 - 14372u));
                                c.A0 = 1538u;
                                c.RA = 0x801C1BD8u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = 32u;
                                mem.WriteU16((c.S1 + 166u), (ushort)(c.V0));
                                // T0 is reloaded from the stack because the call just made may
                                // have changed it.
                                c.T0 = mem.ReadU16((c.SP + 64u));
                            }
                            c.A0 = c.S1;
                            if (c.T0 != 0u) {
                                c.A1 = 65536u;
                                c.A1 = (c.A1 | 18u);
                            } else {
                                c.A1 = 18u;
                            }
                            c.A2 = 0u;
                            c.RA = 0x801C1C08u;
                            Dispatcher.Call(c, m, 2149301696u);
                        }
                        c.V0 = 6u;
                        mem.WriteU16((c.S1 + 132u), (ushort)(c.V0));
                        // Table value 0 aims the deltas at a target. The target X is row 0 of 9544
                        // or 9508, chosen by the same 25324 test; the target Y is row 0 of 9510.
                        // The halfwords at 25306 and 25310 are added before the shift into 16.16.
                        if (c.S4 == 0u) {
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU16((c.V0 + 25324u));
                            if (c.V0 == 0u) {
                                c.S0 = 2149056512u;
                                c.S0 = (uint)(short)(mem.ReadU16((c.S0 + 9544u)));
                            } else {
                                c.S0 = 2149056512u;
                                c.S0 = (uint)(short)(mem.ReadU16((c.S0 + 9508u)));
                            }
                            c.A2 = 2149056512u;
                            c.A2 = (uint)(short)(mem.ReadU16((c.A2 + 9510u)));
                            c.V0 = 2147942400u;
                            c.V0 = (uint)(short)(mem.ReadU16((c.V0 + 25306u)));
                            c.V1 = 2147942400u;
                            c.V1 = (uint)(short)(mem.ReadU16((c.V1 + 25310u)));
                            c.A0 = mem.ReadU32((c.S1 + 4u));
                            c.A1 = mem.ReadU32((c.S1 + 0u));
                            c.S0 = (c.S0 + c.V0);
                            c.A2 = (c.A2 + c.V1);
                            c.S0 = (c.S0 << 16);
                            c.A2 = (c.A2 << 16);
                            // A0 gets the record's Y minus the target Y, and A1 gets the target X
                            // minus the record's X. The Y difference is flipped, which is why the
                            // Y delta below is negated.
                            c.A0 = (c.A0 - c.A2);
                            c.A1 = (c.S0 - c.A1);
                            c.RA = 0x801C1C7Cu;
                            SoTN_main.ratan2(c, m);
                            // The ratan2 result is sign-extended from 16 bits and passed to rcos
                            // and rsin. Each result is scaled by 8 (left 7, arithmetic right 4) to
                            // give the X and Y deltas.
                            c.S0 = (c.V0 << 16);
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.RA = 0x801C1C8Cu;
                            SoTN_main.rcos(c, m);
                            c.A0 = c.S0;
                            c.V0 = (c.V0 << 7);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            mem.WriteU32((c.S1 + 8u), c.V0);
                            c.RA = 0x801C1CA0u;
                            SoTN_main.rsin(c, m);
                            c.V0 = (c.V0 << 7);
                            c.V0 = (0u - c.V0);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            mem.WriteU32((c.S1 + 12u), c.V0);
                        } else {
                            // Nonzero table values take fixed deltas from 8-byte rows at 9764: Y
                            // from the first word and X from the second. Example: S4 = 3 reads Y
                            // at +9788 and X at +9792.
                            c.V0 = (c.S4 << 3);
                            c.At = 2149056512u;
                            c.At = (c.At + c.V0);
                            c.V1 = mem.ReadU32((c.At + 9764u));
                            mem.WriteU32((c.S1 + 12u), c.V1);
                            c.At = 2149056512u;
                            c.At = (c.At + c.V0);
                            c.V0 = mem.ReadU32((c.At + 9768u));
                            mem.WriteU32((c.S1 + 8u), c.V0);
                        }
                        mem.WriteU32((c.S1 + 136u), c.S4);
                    }
                }
            } else {
                // Step 0, one-time setup. The high-byte flag picks the address passed to
                // InitializeEntity_bo6: offset 1048 instead of 1036 from 2149056512.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.T0 = mem.ReadU16((c.SP + 64u));
                    c.A0 = 2149056512u;
                    c.A0 = (c.A0 + 1036u);
                    if (c.T0 != 0u) {
                        c.A0 = 2149056512u;
                        c.A0 = (c.A0 + 1048u);
                    }
                    c.RA = 0x801C1928u;
                    InitializeEntity_bo6(c, m);
                    // Only the low 16 bits of this constant reach the halfword at 84.
                    c.V0 = 4294934531u;
                    mem.WriteU16((c.S1 + 84u), (ushort)(c.V0));
                    c.V0 = 30u;
                    mem.WriteU16((c.S1 + 86u), (ushort)(c.V0));
                    c.V0 = 33336u;
                    mem.WriteU16((c.S1 + 22u), (ushort)(c.V0));
                    c.V0 = 36u;
                    c.V1 = c.FP;
                    mem.WriteU16((c.S1 + 90u), (ushort)(c.V0));
                    // Places 0 to 7 get 3 in bytes 70 and 71 and zero in halfwords 16 and 18.
                    // Place 7 then raises bytes 70 and 71 to 4 and sets halfword 86 to 31 instead
                    // of 30.
                    c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 3u;
                        mem.WriteU8((c.S1 + 70u), (byte)(c.V0));
                        mem.WriteU8((c.S1 + 71u), (byte)(c.V0));
                        mem.WriteU16((c.S1 + 16u), (ushort)0);
                        mem.WriteU16((c.S1 + 18u), (ushort)0);
                    }
                    if (c.V1 == 0u) {
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16((c.V0 + 25340u));
                        c.V0 = (c.V0 - 2u);
                        mem.WriteU16((c.S1 + 36u), (ushort)(c.V0));
                    }
                    c.V0 = 7u;
                    c.A0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 31u;
                        mem.WriteU16((c.S1 + 86u), (ushort)(c.V0));
                        c.V0 = mem.ReadU8((c.S1 + 70u));
                        c.V1 = mem.ReadU8((c.S1 + 71u));
                        c.V0 = (c.V0 + 1u);
                        c.V1 = (c.V1 + 1u);
                        mem.WriteU8((c.S1 + 70u), (byte)(c.V0));
                        mem.WriteU8((c.S1 + 71u), (byte)(c.V1));
                    }
                    c.S0 = 2147942400u;
                    c.S0 = (c.S0 + 25340u);
                    c.V1 = mem.ReadU16((c.S0 + 0u));
                    // The record starts exactly at the (S3, S5) found above. Its lagged copy
                    // (124/128) and end-of-call copy (152/156) start equal to it, so the first
                    // displacement is zero and the first move check sees no shift.
                    mem.WriteU32((c.S1 + 0u), c.S3);
                    c.A1 = mem.ReadU32((c.S1 + 0u));
                    mem.WriteU32((c.S1 + 4u), c.S5);
                    c.A2 = mem.ReadU32((c.S1 + 4u));
                    c.V0 = 402653184u;
                    mem.WriteU32((c.S1 + 52u), c.V0);
                    c.V0 = 1280u;
                    mem.WriteU16((c.S1 + 140u), (ushort)(c.V0));
                    mem.WriteU32((c.S1 + 124u), c.A1);
                    c.V0 = mem.ReadU32((c.S1 + 124u));
                    mem.WriteU32((c.S1 + 128u), c.A2);
                    c.A1 = mem.ReadU32((c.S1 + 128u));
                    // Halfword 36 ends as the global halfword 25340 plus 4 for every place,
                    // replacing the place-0 value written above.
                    c.V1 = (c.V1 + 4u);
                    mem.WriteU16((c.S1 + 36u), (ushort)(c.V1));
                    mem.WriteU32((c.S1 + 152u), c.V0);
                    mem.WriteU32((c.S1 + 156u), c.A1);
                    // The function whose address is the word at 2147745792-14408 is called with A0
                    // = 2 (set earlier) and A1 = 1. Its 16-bit result is sign-extended and kept at
                    // word 100. A result of -1 skips the block below, and every later use of word
                    // 100 is guarded by the -1 test or by the bit set below.
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32((c.V0 - 14408u));
                    c.A1 = 1u;
                    c.RA = 0x801C1A10u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = (c.V0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = uint.MaxValue;
                    mem.WriteU32((c.S1 + 100u), c.V0);
                    // Word 100 indexes 52-byte records from 2148007936+28652. Index times 3, times
                    // 4, plus itself, times 4 equals 52 times the index. Example: index 2 gives
                    // 104. Bit 8388608 in word 52 is set here and is cleared after each call
                    // through the word at 2147745792-14412.
                    if (c.V0 != c.V1) {
                        c.V1 = mem.ReadU32((c.S1 + 100u));
                        c.V0 = (c.V1 << 1);
                        c.V0 = (c.V0 + c.V1);
                        c.V0 = (c.V0 << 2);
                        c.V0 = (c.V0 + c.V1);
                        c.V0 = (c.V0 << 2);
                        c.V1 = 2148007936u;
                        c.V1 = (c.V1 + 28652u);
                        c.A1 = (c.V0 + c.V1);
                        c.V0 = mem.ReadU32((c.S1 + 52u));
                        c.V1 = 8388608u;
                        c.V0 = (c.V0 | c.V1);
                        mem.WriteU32((c.S1 + 52u), c.V0);
                        c.V0 = 127u;
                        mem.WriteU8((c.A1 + 6u), (byte)(c.V0));
                        mem.WriteU8((c.A1 + 5u), (byte)(c.V0));
                        mem.WriteU8((c.A1 + 4u), (byte)(c.V0));
                        c.V0 = 31u;
                        mem.WriteU8((c.A1 + 18u), (byte)(c.V0));
                        mem.WriteU8((c.A1 + 17u), (byte)(c.V0));
                        mem.WriteU8((c.A1 + 16u), (byte)(c.V0));
                        c.V0 = mem.ReadU16((c.S0 + 0u));
                        c.V1 = 53u;
                        mem.WriteU16((c.A1 + 50u), (ushort)(c.V1));
                        c.V0 = (c.V0 + 2u);
                        mem.WriteU16((c.A1 + 38u), (ushort)(c.V0));
                    }
                    // Setup ends by setting step 2 and running this method again on the same
                    // record, so the step-2 logic applies within this same call. When that nested
                    // call returns, this call still continues into the shared tail below with its
                    // own registers, so the tail runs twice.
                    c.V0 = 2u;
                    mem.WriteU16((c.S1 + 44u), (ushort)(c.V0));
                    c.A0 = c.S1;
                    c.RA = 0x801C1AA0u;
                    BO6_RicEntityWhip(c, m);
                } else {
                    c.V0 = (uint)((int)c.FP < 8 ? 1 : 0);
                    // Step 2, places 0 to 7. The global halfword at 25384 picks an 8-byte row at
                    // 9708 that holds the X delta and then the Y delta.
                    if (c.V1 == 2u) {
                        if (c.V0 != 0u) {
                            c.V1 = 2147942400u;
                            c.V1 = (c.V1 + 25384u);
                            c.V0 = mem.ReadU16((c.V1 + 0u));
                            c.V0 = (c.V0 << 3);
                            c.At = 2149056512u;
                            c.At = (c.At + c.V0);
                            c.V0 = mem.ReadU32((c.At + 9708u));
                            mem.WriteU32((c.S1 + 8u), c.V0);
                            c.V0 = mem.ReadU16((c.V1 + 0u));
                            c.V0 = (c.V0 << 3);
                            c.At = 2149056512u;
                            c.At = (c.At + c.V0);
                            c.V0 = mem.ReadU32((c.At + 9712u));
                            mem.WriteU32((c.S1 + 12u), c.V0);
                            // Values 0 to 6 of that halfword read a target address from the table
                            // at 2149187584+28332, and the switch runs the matching case. Values
                            // of 7 and above keep the row deltas.
                            c.V1 = mem.ReadU16((c.V1 + 0u));
                            c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = (c.V1 << 2);
                            } else {
                                c.V0 = (c.V1 << 2);
                                c.At = 2149187584u;
                                c.At = (c.At + c.V0);
                                c.V0 = mem.ReadU32((c.At + 28332u));
                                switch (c.V0) {
                                    // Deltas from a random angle. The low 10 bits of the rand
                                    // result minus 512 give -512 to 511. The rcos and rsin results
                                    // are scaled by 128 (left 11, arithmetic right 4), with Y
                                    // negated.
                                    case 0x801C1E64u:
                                        c.RA = 0x801C1E6Cu;
                                        SoTN_main.rand(c, m);
                                        c.S0 = (c.V0 & 1023u);
                                        c.S0 = (c.S0 - 512u);
                                        c.S0 = (c.S0 << 16);
                                        c.S0 = (uint)((int)c.S0 >> 16);
                                        c.A0 = c.S0;
                                        c.RA = 0x801C1E84u;
                                        SoTN_main.rcos(c, m);
                                        c.A0 = c.S0;
                                        c.V0 = (c.V0 << 11);
                                        c.V0 = (uint)((int)c.V0 >> 4);
                                        mem.WriteU32((c.S1 + 8u), c.V0);
                                        c.RA = 0x801C1E98u;
                                        SoTN_main.rsin(c, m);
                                        c.V0 = (c.V0 << 11);
                                        c.V0 = (0u - c.V0);
                                        c.V0 = (uint)((int)c.V0 >> 4);
                                        mem.WriteU32((c.S1 + 12u), c.V0);
                                        break;
                                    // OR with 4294966272 sets every bit above the low 10, giving
                                    // an angle from -1024 to -1. The Y delta here is scaled twice
                                    // as much (right 3 instead of 4), and the length becomes 1536.
                                    case 0x801C1EACu:
                                        c.RA = 0x801C1EB4u;
                                        SoTN_main.rand(c, m);
                                        c.V1 = 4294966272u;
                                        c.S0 = (c.V0 | c.V1);
                                        c.A0 = c.S0;
                                        c.RA = 0x801C1EC4u;
                                        SoTN_main.rcos(c, m);
                                        c.A0 = c.S0;
                                        c.V0 = (c.V0 << 11);
                                        c.V0 = (uint)((int)c.V0 >> 4);
                                        mem.WriteU32((c.S1 + 8u), c.V0);
                                        c.RA = 0x801C1ED8u;
                                        SoTN_main.rsin(c, m);
                                        c.V0 = (c.V0 << 11);
                                        c.V0 = (0u - c.V0);
                                        c.V0 = (uint)((int)c.V0 >> 3);
                                        mem.WriteU32((c.S1 + 12u), c.V0);
                                        c.V0 = 1536u;
                                        mem.WriteU16((c.S1 + 140u), (ushort)(c.V0));
                                        break;
                                    case 0x801C1EF4u:
                                        // Sets the length to 960. The X delta is overwritten with
                                        // 4294443008 only when halfword 25386 is 1; otherwise the
                                        // row value stays.
                                        c.V0 = 960u;
                                        mem.WriteU16((c.S1 + 140u), (ushort)(c.V0));
                                        c.V1 = 2147942400u;
                                        c.V1 = (uint)(short)(mem.ReadU16((c.V1 + 25386u)));
                                        c.V0 = 1u;
                                        if (c.V1 != c.V0) {
                                            c.V0 = 4294443008u;
                                            break;
                                        }
                                        c.V0 = 4294443008u;
                                        mem.WriteU32((c.S1 + 8u), c.V0);
                                        break;
                                    case 0x801C1F18u:
                                        // Grows the length by 192 per call. If the bit in word 52
                                        // is set, it calls the function at word 2147745792-14412
                                        // with word 100 and then clears the bit. The mask,
                                        // 4286513152 OR 65535, is the complement of 8388608, so no
                                        // other bit changes.
                                        c.V0 = mem.ReadU16((c.S1 + 140u));
                                        c.V0 = (c.V0 + 192u);
                                        mem.WriteU16((c.S1 + 140u), (ushort)(c.V0));
                                        c.V0 = mem.ReadU32((c.S1 + 52u));
                                        c.V1 = 8388608u;
                                        c.V0 = (c.V0 & c.V1);
                                        if (c.V0 != 0u) {
                                            c.A0 = mem.ReadU32((c.S1 + 100u));
                                            c.V0 = 2147745792u;
                                            c.V0 = mem.ReadU32((c.V0 - 14412u));
                                            c.RA = 0x801C1F54u;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.V1 = 4286513152u;
                                            c.V0 = mem.ReadU32((c.S1 + 52u));
                                            c.V1 = (c.V1 | 65535u);
                                            c.V0 = (c.V0 & c.V1);
                                            mem.WriteU32((c.S1 + 52u), c.V0);
                                        }
                                        break;
                                    case 0x801C1F6Cu:
                                        // With the flag set, the 2149301696 routine is called with
                                        // 20 when halfword 25386 equals this place's entry in the
                                        // halfword table at 10168. When the place equals 16 minus
                                        // that halfword, the length resets to 1536.
                                        c.T0 = mem.ReadU16((c.SP + 64u));
                                        c.V0 = (c.FP << 1);
                                        if (c.T0 != 0u) {
                                            c.V1 = 2147942400u;
                                            c.V1 = (uint)(short)(mem.ReadU16((c.V1 + 25386u)));
                                            c.At = 2149056512u;
                                            c.At = (c.At + c.V0);
                                            c.V0 = (uint)(short)(mem.ReadU16((c.At + 10168u)));
                                            if (c.V1 == c.V0) {
                                                c.A0 = c.S1;
                                                c.A1 = 20u;
                                                c.A2 = 0u;
                                                c.RA = 0x801C1FACu;
                                                Dispatcher.Call(c, m, 2149301696u);
                                            }
                                        }
                                        c.A0 = c.FP;
                                        c.A1 = 2147942400u;
                                        c.A1 = (c.A1 + 25386u);
                                        c.V1 = (uint)(short)(mem.ReadU16((c.A1 + 0u)));
                                        c.V0 = 16u;
                                        c.V0 = (c.V0 - c.V1);
                                        if (c.A0 == c.V0) {
                                            c.V0 = 1536u;
                                            mem.WriteU16((c.S1 + 140u), (ushort)(c.V0));
                                        }
                                        // Picks halfword 22 from halfword 25386, read as a signed
                                        // h. An h of 0, or 15 and up, gives 33336; 11 to 14 gives
                                        // 33340; any other h reads the table at 10160 at h mod 3.
                                        // The quotient is the high word of h times 1431655766
                                        // minus the sign of h. Three times the quotient is then
                                        // subtracted from h. Example: h = 5 gives quotient 1,
                                        // remainder 2, and reads the halfword at +10164.
                                        c.V1 = mem.ReadU16((c.A1 + 0u));
                                        c.A1 = (c.V1 << 16);
                                        c.A0 = (uint)((int)c.A1 >> 16);
                                        c.V0 = (uint)((int)c.A0 < 15 ? 1 : 0);
                                        if (c.V0 == 0u || c.A0 == 0u) {
                                            c.V0 = 33336u;
                                        } else {
                                            c.V0 = (c.V1 - 11u);
                                            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                                            if (c.V0 == 0u) {
                                                c.V0 = (c.V1 - 13u);
                                                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                                            }
                                            if (c.V0 != 0u) {
                                                c.V0 = 33340u;
                                            } else {
                                                c.V0 = 1431633920u;
                                                c.V0 = (c.V0 | 21846u);
                                                product = (long)(int)c.A0 * (long)(int)c.V0;
                                                c.LO = (uint)product;
                                                c.HI = (uint)(product >> 32);
                                                c.V0 = (uint)((int)c.A1 >> 31);
                                                c.V1 = c.HI;
                                                c.V1 = (c.V1 - c.V0);
                                                c.V0 = (c.V1 << 1);
                                                c.V0 = (c.V0 + c.V1);
                                                c.V0 = (c.A0 - c.V0);
                                                c.V0 = (c.V0 << 16);
                                                c.V0 = (uint)((int)c.V0 >> 15);
                                                c.At = 2149056512u;
                                                c.At = (c.At + c.V0);
                                                c.V0 = mem.ReadU16((c.At + 10160u));
                                            }
                                        }
                                        mem.WriteU16((c.S1 + 22u), (ushort)(c.V0));
                                        break;
                                    // This target leaves the row deltas unchanged.
                                    case 0x801C2058u:
                                        break;
                                    // Any other address read from the table is handed to
                                    // Dispatcher.Call, and this method returns straight after it
                                    // without running any of the code below.
                                    default:
                                        Dispatcher.Call(c, m, c.V0);
                                        return;
                                }
                            }
                            // A zero in halfword 25324 mirrors the X delta. Both deltas are then
                            // halved, rounding toward zero by adding the sign bit before the
                            // arithmetic shift. Example: -5 becomes -2 and 5 becomes 2.
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU16((c.V0 + 25324u));
                            if (c.V0 == 0u) {
                                c.V0 = mem.ReadU32((c.S1 + 8u));
                                c.V0 = (0u - c.V0);
                                mem.WriteU32((c.S1 + 8u), c.V0);
                            }
                            c.V0 = mem.ReadU32((c.S1 + 8u));
                            c.V1 = (c.V0 >> 31);
                            c.V0 = (c.V0 + c.V1);
                            c.V1 = mem.ReadU32((c.S1 + 12u));
                            c.V0 = (uint)((int)c.V0 >> 1);
                            mem.WriteU32((c.S1 + 8u), c.V0);
                            c.V0 = (c.V1 >> 31);
                            c.V1 = (c.V1 + c.V0);
                            c.V1 = (uint)((int)c.V1 >> 1);
                            mem.WriteU32((c.S1 + 12u), c.V1);
                        } else {
                            // In step 2, places 8 and up get no new deltas. With the bit in word
                            // 52 set and halfword 25384 equal to 5, they make the call through
                            // 2147745792-14412 and clear the bit. With 25384 equal to 6, they pick
                            // halfword 22 by the same h rule as above.
                            c.V1 = 8388608u;
                            c.V0 = mem.ReadU32((c.S1 + 52u));
                            c.V0 = (c.V0 & c.V1);
                            if (c.V0 != 0u) {
                                c.V0 = 5u;
                                c.V1 = 2147942400u;
                                c.V1 = mem.ReadU16((c.V1 + 25384u));
                                if (c.V1 == c.V0) {
                                    c.V0 = 6u;
                                    c.A0 = mem.ReadU32((c.S1 + 100u));
                                    c.V0 = 2147745792u;
                                    c.V0 = mem.ReadU32((c.V0 - 14412u));
                                    c.RA = 0x801C1D30u;
                                    Dispatcher.Call(c, m, c.V0);
                                    c.V1 = 4286513152u;
                                    c.V0 = mem.ReadU32((c.S1 + 52u));
                                    c.V1 = (c.V1 | 65535u);
                                    c.V0 = (c.V0 & c.V1);
                                    mem.WriteU32((c.S1 + 52u), c.V0);
                                }
                            }
                            c.V1 = 2147942400u;
                            c.V1 = mem.ReadU16((c.V1 + 25384u));
                            c.V0 = 6u;
                            if (c.V1 == c.V0) {
                                c.V1 = 2147942400u;
                                c.V1 = mem.ReadU16((c.V1 + 25386u));
                                c.A1 = (c.V1 << 16);
                                c.A0 = (uint)((int)c.A1 >> 16);
                                c.V0 = (uint)((int)c.A0 < 15 ? 1 : 0);
                                if (c.V0 == 0u || c.A0 == 0u) {
                                    c.V0 = 33336u;
                                } else {
                                    c.V0 = (c.V1 - 11u);
                                    c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                                    if (c.V0 == 0u) {
                                        c.V0 = (c.V1 - 13u);
                                        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                                    }
                                    if (c.V0 != 0u) {
                                        c.V0 = 33340u;
                                    } else {
                                        c.V0 = 1431633920u;
                                        c.V0 = (c.V0 | 21846u);
                                        product = (long)(int)c.A0 * (long)(int)c.V0;
                                        c.LO = (uint)product;
                                        c.HI = (uint)(product >> 32);
                                        c.V0 = (uint)((int)c.A1 >> 31);
                                        c.V1 = c.HI;
                                        c.V1 = (c.V1 - c.V0);
                                        c.V0 = (c.V1 << 1);
                                        c.V0 = (c.V0 + c.V1);
                                        c.V0 = (c.A0 - c.V0);
                                        c.V0 = (c.V0 << 16);
                                        c.V0 = (uint)((int)c.V0 >> 15);
                                        c.At = 2149056512u;
                                        c.At = (c.At + c.V0);
                                        c.V0 = mem.ReadU16((c.At + 10160u));
                                    }
                                }
                                mem.WriteU16((c.S1 + 22u), (ushort)(c.V0));
                            }
                        }
                    }
                }
            }
            // Shared tail for every step. The length at 140 is read before the position changes.
            // The old X (S6) and old Y (stack offset 56) are kept to become the next lagged copy.
            c.A2 = mem.ReadU16((c.S1 + 140u));
            c.S6 = mem.ReadU32((c.S1 + 0u));
            c.T0 = mem.ReadU32((c.S1 + 4u));
            c.V0 = c.FP;
            mem.WriteU32((c.SP + 56u), c.T0);
            // Place 0 snaps straight to its anchor.
            if (c.V0 == 0u) {
                mem.WriteU32((c.S1 + 0u), c.S3);
                mem.WriteU32((c.S1 + 4u), c.S5);
            } else {
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    // Places 8 and up sit at the midpoint of the records 8 and 7 slots below (1504
                    // and 1316 bytes back). Each sum is rounded toward zero before halving.
                    // Example: X values 300 and 101 give 200.
                    c.S0 = mem.ReadU32((c.S1 - 1504u));
                    c.A2 = mem.ReadU32((c.S1 - 1500u));
                    c.A3 = mem.ReadU32((c.S1 - 1316u));
                    c.S7 = mem.ReadU32((c.S1 - 1312u));
                    c.V0 = (c.S0 + c.A3);
                    c.V1 = (c.V0 >> 31);
                    c.V0 = (c.V0 + c.V1);
                    c.V0 = (uint)((int)c.V0 >> 1);
                    mem.WriteU32((c.S1 + 0u), c.V0);
                    c.V0 = (c.A2 + c.S7);
                    c.V1 = (c.V0 >> 31);
                    c.V0 = (c.V0 + c.V1);
                    c.V0 = (uint)((int)c.V0 >> 1);
                    mem.WriteU32((c.S1 + 4u), c.V0);
                } else {
                    // Places 1 to 7: (A3, S7) is how far the record lies from its lagged position,
                    // that is, its motion over the last call.
                    c.V0 = mem.ReadU32((c.S1 + 124u));
                    c.V1 = mem.ReadU32((c.S1 + 128u));
                    c.T0 = mem.ReadU32((c.SP + 56u));
                    c.A3 = (c.S6 - c.V0);
                    c.S7 = (c.T0 - c.V1);
                    c.V1 = mem.ReadU16((c.S1 + 44u));
                    c.V0 = 1u;
                    // In step 1 part of that motion is carried on, and the Y delta at 12 decides
                    // how much. Up to 32767 the full displacement is added again, from 32768 to
                    // 81919 fifteen sixteenths, and above 81919 thirteen sixteenths. The last two
                    // tests are unsigned, so a negative Y delta gets both the full share and the
                    // thirteen-sixteenths share.
                    if (c.V1 == c.V0) {
                        c.V1 = mem.ReadU32((c.S1 + 12u));
                        c.V0 = 32767u;
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        c.V1 = (c.A3 + c.S6);
                        if (c.V0 == 0u) {
                            c.V0 = mem.ReadU32((c.S1 + 4u));
                            mem.WriteU32((c.S1 + 0u), c.V1);
                            c.V0 = (c.S7 + c.V0);
                            mem.WriteU32((c.S1 + 4u), c.V0);
                        }
                        c.V0 = mem.ReadU32((c.S1 + 12u));
                        c.V1 = 4294934528u;
                        c.V0 = (c.V0 + c.V1);
                        c.V1 = 49151u;
                        c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
                        if (c.V1 == 0u) {
                            // Fifteen times the displacement (times 16 minus itself), plus 15 when
                            // negative so the shift by 4 rounds toward zero. Example: a
                            // displacement of 160 adds 150.
                            c.V0 = (c.A3 << 4);
                            c.A0 = (c.V0 - c.A3);
                            c.V0 = (c.S7 << 4);
                            if ((int)c.A0 < 0) {
                                c.A0 = (c.A0 + 15u);
                            }
                            c.A1 = (c.V0 - c.S7);
                            c.V1 = mem.ReadU32((c.S1 + 0u));
                            c.V0 = (uint)((int)c.A0 >> 4);
                            c.V0 = (c.V0 + c.V1);
                            mem.WriteU32((c.S1 + 0u), c.V0);
                            if ((int)c.A1 < 0) {
                                c.A1 = (c.A1 + 15u);
                            }
                            c.V1 = mem.ReadU32((c.S1 + 4u));
                            c.V0 = (uint)((int)c.A1 >> 4);
                            c.V0 = (c.V0 + c.V1);
                            mem.WriteU32((c.S1 + 4u), c.V0);
                        }
                        c.V0 = 65536u;
                        c.V1 = mem.ReadU32((c.S1 + 12u));
                        c.V0 = (c.V0 | 16383u);
                        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                        if (c.V0 != 0u) {
                            // Thirteen times the displacement (times 3, times 4, plus itself),
                            // rounded toward zero the same way.
                            c.V0 = (c.A3 << 1);
                            c.V0 = (c.V0 + c.A3);
                            c.V0 = (c.V0 << 2);
                            c.A0 = (c.V0 + c.A3);
                            c.V0 = (c.S7 << 1);
                            if ((int)c.A0 < 0) {
                                c.A0 = (c.A0 + 15u);
                            }
                            c.V0 = (c.V0 + c.S7);
                            c.V0 = (c.V0 << 2);
                            c.A1 = (c.V0 + c.S7);
                            c.V1 = mem.ReadU32((c.S1 + 0u));
                            c.V0 = (uint)((int)c.A0 >> 4);
                            c.V0 = (c.V0 + c.V1);
                            mem.WriteU32((c.S1 + 0u), c.V0);
                            if ((int)c.A1 < 0) {
                                c.A1 = (c.A1 + 15u);
                            }
                            c.V1 = mem.ReadU32((c.S1 + 4u));
                            c.V0 = (uint)((int)c.A1 >> 4);
                            c.V0 = (c.V0 + c.V1);
                            mem.WriteU32((c.S1 + 4u), c.V0);
                        }
                    } else {
                        // Outside step 1, three quarters of the displacement is added to the old
                        // position. Example: 160 adds 120 and -160 adds -120.
                        c.V0 = (c.A3 << 1);
                        c.V0 = (c.V0 + c.A3);
                        if ((int)c.V0 < 0) {
                            c.V0 = (c.V0 + 3u);
                        }
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 = (c.V0 + c.S6);
                        mem.WriteU32((c.S1 + 0u), c.V0);
                        c.V0 = (c.S7 << 1);
                        c.V0 = (c.V0 + c.S7);
                        if ((int)c.V0 < 0) {
                            c.V0 = (c.V0 + 3u);
                        }
                        c.V1 = mem.ReadU32((c.S1 + 4u));
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 = (c.V0 + c.V1);
                        mem.WriteU32((c.S1 + 4u), c.V0);
                    }
                    // The Y delta grows by 2560 per call while it is at most 524287 (458752 OR
                    // 65535). Example: 523000 becomes 525560 and then stops growing.
                    c.V0 = 458752u;
                    c.V1 = mem.ReadU32((c.S1 + 12u));
                    c.V0 = (c.V0 | 65535u);
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0u || (int)c.V1 < 0) {
                        c.V0 = (c.V1 + 2560u);
                        mem.WriteU32((c.S1 + 12u), c.V0);
                    }
                    // The length is sign-extended and squared. S2 keeps it for scaling the
                    // placement below.
                    c.V0 = (c.A2 << 16);
                    c.S2 = (uint)((int)c.V0 >> 16);
                    product = (long)(int)c.S2 * (long)(int)c.S2;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A0 = mem.ReadU32((c.S1 + 4u));
                    c.V0 = mem.ReadU32((c.S1 + 12u));
                    // The Y delta is applied to Y here, but the new Y is written only at 935. X
                    // gets the X delta before the X distance from S3 is taken.
                    c.A0 = (c.A0 + c.V0);
                    c.A1 = c.LO;
                    c.A2 = (c.A0 - c.S5);
                    c.V0 = (uint)((int)c.A2 >> 16);
                    product = (long)(int)c.A2 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V1 = mem.ReadU32((c.S1 + 8u));
                    c.V0 = mem.ReadU32((c.S1 + 0u));
                    c.V0 = (c.V0 + c.V1);
                    mem.WriteU32((c.S1 + 0u), c.V0);
                    c.V0 = mem.ReadU32((c.S1 + 0u));
                    c.V1 = c.LO;
                    c.S0 = (c.V0 - c.S3);
                    c.V0 = (uint)((int)c.S0 >> 16);
                    product = (long)(int)c.S0 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    // The squared length shifted right 16 is compared with the squared distance to
                    // (S3, S5). Each axis term is d times (d >> 16), shifted right 16. Example: a
                    // length of 1536 squares to 2359296, which shifts to 36, so the limit is a
                    // distance of 6 in the upper-half units; 1280 gives 25 and 960 gives 14.
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = (c.V1 + c.V0);
                    c.A1 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
                    mem.WriteU32((c.S1 + 4u), c.A0);
                    // Past the limit, the record is placed at the set length from (S3, S5). The
                    // direction is the ratan2 angle of the negated Y difference and the X
                    // difference. The rcos and rsin results are multiplied by the length and
                    // shifted right 4, and the Y offset is negated to undo the flipped Y.
                    if (c.A1 != 0u) {
                        c.A0 = (0u - c.A2);
                        c.A1 = c.S0;
                        c.RA = 0x801C22FCu;
                        SoTN_main.ratan2(c, m);
                        c.S0 = (c.V0 << 16);
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x801C230Cu;
                        SoTN_main.rcos(c, m);
                        product = (long)(int)c.V0 * (long)(int)c.S2;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.A0 = c.S0;
                        c.V0 = c.LO;
                        c.S0 = (uint)((int)c.V0 >> 4);
                        c.RA = 0x801C2320u;
                        SoTN_main.rsin(c, m);
                        product = (long)(int)c.V0 * (long)(int)c.S2;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V0 = (c.S3 + c.S0);
                        mem.WriteU32((c.S1 + 0u), c.V0);
                        c.V0 = c.LO;
                        c.V0 = (0u - c.V0);
                        c.A2 = (uint)((int)c.V0 >> 4);
                        c.V0 = (c.S5 + c.A2);
                        mem.WriteU32((c.S1 + 4u), c.V0);
                    }
                }
            }
            // Stores the pre-update position as the new lagged copy, and the final position at
            // 152/156 for the move check at the start of the next call. S7 goes to word 160.
            mem.WriteU32((c.S1 + 124u), c.S6);
            c.T0 = mem.ReadU32((c.SP + 56u));
            c.V0 = mem.ReadU32((c.S1 + 0u));
            c.V1 = mem.ReadU32((c.S1 + 4u));
            mem.WriteU32((c.S1 + 128u), c.T0);
            mem.WriteU32((c.S1 + 160u), c.S7);
            mem.WriteU32((c.S1 + 152u), c.V0);
            mem.WriteU32((c.S1 + 156u), c.V1);
            // Place 0 writes S4 and the current word at 136 to the globals at 2149384192+2164 and
            // +2168.
            if (c.FP == 0u) {
                c.V0 = mem.ReadU32((c.S1 + 136u));
                c.At = 2149384192u;
                mem.WriteU32((c.At + 2164u), c.S4);
                c.At = 2149384192u;
                mem.WriteU32((c.At + 2168u), c.V0);
            }
            // When word 100 is not -1 and its bit is still set, the 52-byte record is updated. It
            // gets halfwords 2 and 6 of the position, halfwords 126 and 130 of the lagged copy,
            // and halfword 38 from 25340 plus 4 when 25384 is 4, else plus 2.
            c.A0 = mem.ReadU32((c.S1 + 100u));
            c.V0 = uint.MaxValue;
            c.V1 = 8388608u;
            if (c.A0 != c.V0) {
                c.V0 = mem.ReadU32((c.S1 + 52u));
                c.V0 = (c.V0 & c.V1);
                if (c.V0 == 0u) {
                    c.V0 = (c.A0 << 1);
                } else {
                    c.V0 = (c.A0 << 1);
                    c.V0 = (c.V0 + c.A0);
                    c.V0 = (c.V0 << 2);
                    c.V0 = (c.V0 + c.A0);
                    c.V0 = (c.V0 << 2);
                    c.V1 = 2148007936u;
                    c.V1 = (c.V1 + 28652u);
                    c.A0 = mem.ReadU16((c.S1 + 2u));
                    c.A1 = (c.V0 + c.V1);
                    mem.WriteU16((c.A1 + 8u), (ushort)(c.A0));
                    c.V0 = mem.ReadU16((c.S1 + 6u));
                    mem.WriteU16((c.A1 + 10u), (ushort)(c.V0));
                    c.V0 = (uint)(short)(mem.ReadU16((c.S1 + 126u)));
                    mem.WriteU16((c.A1 + 20u), (ushort)(c.V0));
                    c.V0 = (uint)(short)(mem.ReadU16((c.S1 + 130u)));
                    mem.WriteU16((c.A1 + 22u), (ushort)(c.V0));
                    c.V1 = 2147942400u;
                    c.V1 = mem.ReadU16((c.V1 + 25384u));
                    c.V0 = 4u;
                    if (c.V1 == c.V0) {
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16((c.V0 + 25340u));
                        c.V0 = (c.V0 + 4u);
                    } else {
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16((c.V0 + 25340u));
                        c.V0 = (c.V0 + 2u);
                    }
                    mem.WriteU16((c.A1 + 38u), (ushort)(c.V0));
                }
            }
            // With the high-byte flag set, every place except 7 gets byte 108 from rsin. The angle
            // is bits 2 to 4 of the global word at 2147745792-14140 plus this place's halfword at
            // 10200. That sum is multiplied by 512 and sign-extended from 7 bits by the shifts of
            // 25 and 16. Example: a sum of 3 gives 1536.
            c.T0 = mem.ReadU16((c.SP + 64u));
            c.V1 = c.FP;
            if (c.T0 != 0u) {
                c.V0 = 7u;
                if (c.V1 != c.V0) {
                    c.V0 = (c.V1 << 1);
                    c.A0 = 2147745792u;
                    c.A0 = mem.ReadU32((c.A0 - 14140u));
                    c.At = 2149056512u;
                    c.At = (c.At + c.V0);
                    c.V0 = mem.ReadU16((c.At + 10200u));
                    c.A0 = (c.A0 >> 2);
                    c.A0 = (c.A0 & 7u);
                    c.A0 = (c.A0 + c.V0);
                    c.A0 = (c.A0 << 25);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801C2464u;
                    SoTN_main.rsin(c, m);
                    // The rsin result is shifted right 6 and lowered by 128 before only its low
                    // byte is stored. Byte 24 becomes 48 and byte 25 gains bit 8.
                    c.V0 = (uint)((int)c.V0 >> 6);
                    c.V0 = (c.V0 - 128u);
                    mem.WriteU8((c.S1 + 108u), (byte)(c.V0));
                    c.V0 = mem.ReadU8((c.S1 + 25u));
                    c.V1 = 48u;
                    mem.WriteU8((c.S1 + 24u), (byte)(c.V1));
                    c.V0 = (c.V0 | 8u);
                    mem.WriteU8((c.S1 + 25u), (byte)(c.V0));
                }
                // Halfword 22 becomes 33120 for every flagged place, place 7 included.
                c.V0 = 33120u;
                mem.WriteU16((c.S1 + 22u), (ushort)(c.V0));
            }
            // Restores every saved register and releases the 136-byte frame, mirroring the
            // prologue slot for slot.
            c.RA = mem.ReadU32((c.SP + 132u));
            c.FP = mem.ReadU32((c.SP + 128u));
            c.S7 = mem.ReadU32((c.SP + 124u));
            c.S6 = mem.ReadU32((c.SP + 120u));
            c.S5 = mem.ReadU32((c.SP + 116u));
            c.S4 = mem.ReadU32((c.SP + 112u));
            c.S3 = mem.ReadU32((c.SP + 108u));
            c.S2 = mem.ReadU32((c.SP + 104u));
            c.S1 = mem.ReadU32((c.SP + 100u));
            c.S0 = mem.ReadU32((c.SP + 96u));
            c.SP = c.SP + 136u;
        }
    }
}
