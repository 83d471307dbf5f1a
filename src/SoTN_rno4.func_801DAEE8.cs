/*
 * Runs one update for the entity whose address arrives in A0 and is kept in S0, working on the
 * register set in CpuContext and on memory reached through PSMemory. The halfword at entity+44
 * selects a step. For steps below 5 the code reads a code address from a five-entry table and
 * jumps to the matching local label; an address with no label here is passed to Dispatcher.Call.
 * The first steps set up a chain of three 52-byte records and grow a width (+144) and a height
 * (+146) that later steps use to lay those records out as a strip, while spawning child entities
 * and playing sounds on a countdown at +134. The remaining labels work on the entity in S2 through
 * a sub-step (+46), a timer (+128) and velocities at +8 and +12, and call func_801CE23C with a
 * number to move it on. Saved registers are written to a 48-byte stack frame on entry and reloaded
 * before each return.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_rno4 {
        /// <summary>
        /// Updates one entity per call by jumping on its step halfword. Callers set A0 to the
        /// entity; the jump-table branches and the S2-based branches both end by popping a 48-byte
        /// frame, at L11 and L38 respectively.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DAEE8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Reserves 48 bytes of stack and saves S0, RA and S1, because the calls below
            // overwrite them; L11 reloads the same three slots.
            c.SP -= 48u;
            a.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 36u, c.S1);
            // The step halfword at +44 drives everything; a step of 5 or more skips the table and
            // goes straight to the strip layout at L8 with A3 cleared.
            c.V1 = a.ReadU16(c.S0 + 44u);
            // Unsigned compare, so any 16-bit step value from 5 to 65535 takes the layout-only
            // path.
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Each table entry is 4 bytes, so step 3 reads the word 12 bytes past the table
                // start.
                c.At = 2149318656u;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At + 18480u);
                // Binary search over the known entry addresses; each match jumps to the label
                // holding that code.
                uint a_dispatch = c.V0;
                if (a_dispatch <= 2149430712) {
                    if (a_dispatch <= 2149429412) {
                        if (a_dispatch == 2149429032) {
                            goto L0;
                        }
                        if (a_dispatch == 2149429348) {
                            goto L1;
                        }
                        if (a_dispatch == 2149429412) {
                            goto L2;
                        }
                    } else if (a_dispatch <= 2149429784) {
                        if (a_dispatch == 2149429584) {
                            goto L3;
                        }
                        if (a_dispatch == 2149429784) {
                            goto L6;
                        }
                    } else {
                        if (a_dispatch == 2149430680) {
                            goto L12;
                        }
                        if (a_dispatch == 2149430712) {
                            goto L13;
                        }
                    }
                } else if (a_dispatch <= 2149431956) {
                    if (a_dispatch <= 2149431220) {
                        if (a_dispatch == 2149430756) {
                            goto L14;
                        }
                        if (a_dispatch == 2149431220) {
                            goto L15;
                        }
                    } else {
                        if (a_dispatch == 2149431408) {
                            goto L16;
                        }
                        if (a_dispatch == 2149431956) {
                            goto L21;
                        }
                    }
                } else if (a_dispatch <= 2149433084) {
                    if (a_dispatch == 2149432604) {
                        goto L27;
                    }
                    if (a_dispatch == 2149433084) {
                        goto L31;
                    }
                } else {
                    if (a_dispatch == 2149433472) {
                        goto L36;
                    }
                    if (a_dispatch == 2149433676) {
                        goto L38;
                    }
                }
                // Any table value not listed above is called through the dispatcher, and the
                // function returns without reloading the registers saved above.
                Dispatcher.Call(c, m, c.V0);
                return;
L0:
                c.A0 = 2149056512u;
                c.A0 += 3104u;
                c.RA = 2149429048u;
                RNO4_InitializeEntity(c, m);
                // The routine pointer is read from a fixed global word, so the callee can change
                // at run time.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149429072u;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left 16 then arithmetic right 16 keeps only the low halfword,
                // sign-extended, so 0xFFFF becomes -1.
                c.V0 <<= 16;
                c.A2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                // A result of -1 means no record was obtained; the entity is then destroyed at L7
                // and nothing else is set up.
                if (c.A2 == c.V0) {
                    c.V0 = c.A2 << 1;
                    goto L7;
                }
                // Builds index times 52 with shifts and adds (2a, 3a, 12a, 13a, 52a); index 2
                // gives byte offset 104 into the record array.
                c.V0 = c.A2 << 1;
                c.V0 += c.A2;
                c.V0 <<= 2;
                c.V0 += c.A2;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.A0 = c.V0 + c.V1;
                c.A1 = 2149056512u;
                c.A1 += 11116u;
                c.A3 = 0u;
                c.T3 = 18u;
                c.T2 = 534u;
                c.T1 = 64u;
                c.T0 = 95u;
                // A3 counts records, A1 walks a byte table 4 bytes per record, and T0 to T3 hold
                // constants written into every record.
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                // The index is stored at +100 and the first record's address at +124; L8 later
                // follows the chain from +124, so it must be set before any layout.
                a.WriteU32(c.S0 + 100u, c.A2);
                a.WriteU32(c.S0 + 124u, c.A0);
                c.V0 |= c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
                // Fills three records linked through their first word; after each record A0
                // becomes the address stored at its offset 0.
                while (true) {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A0 + 26u, (ushort)c.T3);
                    a.WriteU16(c.A0 + 14u, (ushort)c.T2);
                    // The first table byte minus 128 becomes a signed byte, so a stored 144 yields
                    // 16 and a stored 100 yields -28; it is written to two fields.
                    c.V0 = a.ReadU8(c.A1);
                    c.A1 += 1u;
                    c.V0 -= 128u;
                    a.WriteU8(c.A0 + 36u, (byte)c.V0);
                    a.WriteU8(c.A0 + 12u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A1);
                    c.A1 += 1u;
                    a.WriteU8(c.A0 + 25u, (byte)c.T1);
                    a.WriteU8(c.A0 + 13u, (byte)c.T1);
                    a.WriteU8(c.A0 + 49u, (byte)c.T0);
                    a.WriteU8(c.A0 + 37u, (byte)c.T0);
                    c.V0 -= 128u;
                    a.WriteU8(c.A0 + 48u, (byte)c.V0);
                    a.WriteU8(c.A0 + 24u, (byte)c.V0);
                    // The third byte is copied into three adjacent bytes and the whole word at +4
                    // is then copied to +28, carrying whatever the record already held at +7.
                    c.V0 = a.ReadU8(c.A1);
                    a.WriteU8(c.A0 + 6u, (byte)c.V0);
                    a.WriteU8(c.A0 + 5u, (byte)c.V0);
                    a.WriteU8(c.A0 + 4u, (byte)c.V0);
                    // A1 is advanced here, between the third and fourth reads, so each pass
                    // consumes exactly 4 table bytes once the +167 or +169 step is counted.
                    c.V0 = a.ReadU32(c.A0 + 4u);
                    c.A1 += 1u;
                    a.WriteU32(c.A0 + 28u, c.V0);
                    // The fourth byte is spread over +16..+18 and the word at +16 is copied to +40
                    // in the same way.
                    c.V0 = a.ReadU8(c.A1);
                    c.A3 += 1u;
                    a.WriteU8(c.A0 + 18u, (byte)c.V0);
                    a.WriteU8(c.A0 + 17u, (byte)c.V0);
                    a.WriteU8(c.A0 + 16u, (byte)c.V0);
                    c.V0 = a.ReadU32(c.A0 + 16u);
                    a.WriteU32(c.A0 + 40u, c.V0);
                    // Each record gets the entity's +36 value plus 2 at +38.
                    c.V1 = a.ReadU16(c.S0 + 36u);
                    c.V0 = 55u;
                    a.WriteU16(c.A0 + 50u, (ushort)c.V0);
                    c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
                    c.V1 += 2u;
                    a.WriteU16(c.A0 + 38u, (ushort)c.V1);
                    // The next pointer is loaded before the exit test, so after the third record
                    // A0 holds the fourth link, which is not used.
                    c.A0 = a.ReadU32(c.A0 + 0u);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A1 += 1u;
                }
                // Matches the increment the loop skips on its last pass, leaving A1 just past the
                // 12 bytes used.
                c.A1 += 1u;
                c.V0 = 96u;
                // Starts the countdown at +134 at 96 and the width at +144 at 0; the width then
                // grows in the next block.
                a.WriteU16(c.S0 + 134u, (ushort)c.V0);
                a.WriteU16(c.S0 + 144u, (ushort)0);
L1:
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 144u);
                c.V0 = 16u;
                a.WriteU16(c.S0 + 146u, (ushort)c.V0);
                c.V0 = c.V1;
                // Signed test on the sign-extended width; 112 becomes 128 and continues, while a
                // width already at 128 or more is clamped to 128, +60 is set to 1 and the step
                // advances.
                c.V1 = ((int)c.V1 < 128) ? 1u : 0u;
                if (c.V1 == 0u) {
                    c.V0 += 16u;
                } else {
                    c.V0 += 16u;
                    a.WriteU16(c.S0 + 144u, (ushort)c.V0);
                    goto L2;
                }
                // The value computed just above is discarded; this branch always stores exactly
                // 128.
                c.V0 = 128u;
                a.WriteU16(c.S0 + 144u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V1 = 1u;
                a.WriteU16(c.S0 + 60u, (ushort)c.V1);
                c.V0 += 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
L2:
                c.V0 = a.ReadU16(c.S0 + 134u);
                c.V0 &= 3u;
                if (c.V0 == 0u) {
                    // AllocEntity returns 0 in V0 when no slot is free, in which case no child is
                    // created.
                    c.A0 = 2148007936u;
                    c.A0 -= 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149429448u;
                    RNO4_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0u) {
                        c.A0 = 88u;
                    } else {
                        c.A0 = 88u;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 2149429472u;
                        RNO4_CreateEntityFromEntity(c, m);
                        // The child gets this entity's +36 value minus 1 and copies of its width
                        // (+144) and +20 halfword.
                        c.V0 = a.ReadU16(c.S0 + 36u);
                        c.V0 -= 1u;
                        a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 144u);
                        a.WriteU16(c.S1 + 144u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 20u);
                        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    }
                }
                // Sound 1566 plays whenever the countdown is a multiple of 16.
                c.V0 = a.ReadU16(c.S0 + 134u);
                c.V0 &= 15u;
                if (c.V0 == 0u) {
                    c.A0 = 1566u;
                    c.RA = 2149429540u;
                    RNO4_PlaySfxPositional(c, m);
                }
                // Once the signed countdown drops below 16, sound 1569 plays and the step advances
                // on every such update.
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 134u);
                c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.A0 = 1569u;
                    c.RA = 2149429568u;
                    RNO4_PlaySfxPositional(c, m);
                    c.V0 = a.ReadU16(c.S0 + 44u);
                    c.V0 += 1u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
L3:
                c.RA = 2149429592u;
                Random_rno4(c, m);
                c.V0 &= 1u;
                if (c.V0 != 0u) {
                    c.A0 = (uint)(short)a.ReadU16(c.S0 + 144u);
                    c.V0 = ((int)c.A0 < 136) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V1 = c.A0;
                    } else {
                        c.V1 = c.A0;
                        c.V0 = c.V1 + 1u;
                        goto L4;
                    }
                    // For widths of 136 and up this test is false, so the decrement at the next
                    // lines is the path taken.
                    c.V0 = ((int)c.A0 < 121) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 - 1u;
                        goto L5;
                    }
                    c.V0 = c.V1 - 1u;
L4:
                    a.WriteU16(c.S0 + 144u, (ushort)c.V0);
                }
L5:
                c.V0 = a.ReadU16(c.S0 + 144u);
                c.V1 = 8u;
                a.WriteU8(c.S0 + 71u, (byte)c.V1);
                // Low halfword sign-extended, then shifted right 31 to get 1 for negative values,
                // which is added before the arithmetic halving.
                c.V0 <<= 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 >>= 31;
                c.V1 += c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 144u);
                c.V1 += 16u;
                a.WriteU8(c.S0 + 70u, (byte)c.V1);
                // Halfword +16 becomes minus half the width minus 16; width 128 gives -80.
                c.V0 = 0u - c.V0;
                c.V1 = c.V0 >> 31;
                c.V0 += c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                // Reads the halfword 150 bytes below this entity's address; unless it equals 86
                // the countdown at +134 is forced to 1 so the decrement below reaches zero.
                c.V1 = a.ReadU16(c.S0 - 150u);
                c.V0 -= 16u;
                a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                c.V0 = 86u;
                if (c.V1 == c.V0) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    a.WriteU16(c.S0 + 134u, (ushort)c.V0);
                }
                // Counts +134 down by one; at zero +60 is cleared and the step advances, otherwise
                // the step is kept and only the layout runs.
                c.V0 = a.ReadU16(c.S0 + 134u);
                c.V0 -= 1u;
                a.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0u) {
                    c.A3 = 0u;
                    goto L8;
                }
                c.A3 = 0u;
                c.V0 = a.ReadU16(c.S0 + 44u);
                a.WriteU16(c.S0 + 60u, (ushort)0);
                c.V0 += 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L8;
L6:
                c.V0 = a.ReadU16(c.S0 + 146u);
                c.V0 -= 1u;
                a.WriteU16(c.S0 + 146u, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0u) {
                    c.A3 = 0u;
                    goto L8;
                }
                c.A3 = 0u;
L7:
                c.A0 = c.S0;
                c.RA = 2149429820u;
                DestroyEntity_rno4(c, m);
                goto L11;
            }
            // Reached for steps of 5 or more; A3 must be 0 as the record counter for the loop
            // below.
            c.A3 = 0u;
L8:
            c.T1 = 534u;
            c.T0 = 535u;
            // The sign-extended halfwords at +2 and +6 are the horizontal and vertical bases for
            // the layout.
            c.A2 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928u);
            c.A0 = a.ReadU32(c.S0 + 124u);
            // The low bit of a shared global word picks the value 534 or 535 for each record's +14
            // field, so it alternates as that word's low bit changes.
            c.A1 = c.V0 & 1u;
            do {
                Interrupts.Poll(c, m);
                // Each record gets top = base minus height at +10 and +22, and bottom = base plus
                // height at +34 and +46; base 120 and height 16 give 104 and 136.
                c.V0 = a.ReadU16(c.S0 + 146u);
                c.V0 = c.V1 - c.V0;
                a.WriteU16(c.A0 + 22u, (ushort)c.V0);
                a.WriteU16(c.A0 + 10u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 146u);
                c.V0 += c.V1;
                a.WriteU16(c.A0 + 46u, (ushort)c.V0);
                // A set bit writes 534, a clear bit writes 535.
                if (c.A1 == 0u) {
                    a.WriteU16(c.A0 + 34u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.A0 + 34u, (ushort)c.V0);
                    a.WriteU16(c.A0 + 14u, (ushort)c.T1);
                    goto L9;
                }
                a.WriteU16(c.A0 + 14u, (ushort)c.T0);
L9:
                c.A0 = a.ReadU32(c.A0 + 0u);
                c.A3 += 1u;
                c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
            } while (c.V0 != 0u);
            // Horizontal chaining: when +20 is nonzero the strip runs rightward from base-16,
            // otherwise leftward from base+16, with each record's far edge reused as the next
            // record's near edge.
            c.V0 = a.ReadU16(c.S0 + 20u);
            c.A0 = a.ReadU32(c.S0 + 124u);
            if (c.V0 == 0u) {
                c.V1 = c.A2;
            } else {
                c.V1 = c.A2;
                c.V1 -= 16u;
                goto L10;
            }
            // Example with +20 nonzero, base 100 and width 128: record one spans 84 to 116, record
            // two 116 to 244, record three 244 to 276.
            c.V1 += 16u;
L10:
            c.V0 = c.V1;
            a.WriteU16(c.A0 + 44u, (ushort)c.V0);
            a.WriteU16(c.A0 + 20u, (ushort)c.V0);
            // The first and last records are 32 units wide, in the direction given by +20.
            c.V0 = a.ReadU16(c.S0 + 20u);
            if (c.V0 != 0u) {
                c.V1 += 32u;
            } else {
                c.V1 -= 32u;
            }
            c.V0 = c.V1;
            a.WriteU16(c.A0 + 32u, (ushort)c.V0);
            a.WriteU16(c.A0 + 8u, (ushort)c.V0);
            c.A0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.A0 + 44u, (ushort)c.V0);
            a.WriteU16(c.A0 + 20u, (ushort)c.V0);
            // The middle record's length is the signed width at +144, added or subtracted by
            // direction.
            c.V0 = a.ReadU16(c.S0 + 20u);
            if (c.V0 != 0u) {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 144u);
                c.V1 += c.V0;
            } else {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 144u);
                c.V1 -= c.V0;
            }
            c.V0 = c.V1;
            a.WriteU16(c.A0 + 32u, (ushort)c.V0);
            a.WriteU16(c.A0 + 8u, (ushort)c.V0);
            c.A0 = a.ReadU32(c.A0 + 0u);
            a.WriteU16(c.A0 + 44u, (ushort)c.V0);
            a.WriteU16(c.A0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 20u);
            if (c.V0 != 0u) {
                c.V1 += 32u;
            } else {
                c.V1 -= 32u;
            }
            c.V0 = c.V1;
            a.WriteU16(c.A0 + 32u, (ushort)c.V0);
            a.WriteU16(c.A0 + 8u, (ushort)c.V0);
L11:
            c.RA = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP += 48u;
            return;
L12:
            c.A0 = 2149056512u;
            c.A0 += 3116u;
            c.RA = 2149430696u;
            RNO4_InitializeEntity(c, m);
            c.A0 = 2u;
            c.RA = 2149430704u;
            func_801CE23C(c, m);
            goto L38;
L13:
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149430728u;
            RNO4_AnimateEntity(c, m);
            c.RA = 2149430736u;
            RNO4_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 != 0u) {
                goto L35;
            }
            goto L38;
L14:
            c.V0 = a.ReadU16(c.S2 + 46u);
            if (c.V0 != 0u) {
                c.V1 = 192u;
            } else {
                c.V1 = 192u;
                c.V0 = a.ReadU16(c.S2 + 46u);
                a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 += 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149430804u;
            RNO4_AnimateEntity(c, m);
            // Calls a fixed routine through the dispatcher after animating; the same call follows
            // each AnimateEntity below.
            c.RA = 2149430812u;
            Dispatcher.Call(c, m, 2149374384u);
            c.RA = 2149430820u;
            RNO4_GetSideToPlayer(c, m);
            // The halfword at +138 is an angle; the facing from GetSideToPlayer is stored at +20
            // and kept in S3.
            c.S0 = (uint)(short)a.ReadU16(c.S2 + 138u);
            c.S3 = c.V0 & 1u;
            a.WriteU16(c.S2 + 20u, (ushort)c.S3);
            c.A0 = c.S0;
            c.RA = 2149430840u;
            SoTN_main.rcos(c, m);
            // Multiplies the cosine by 80 with shifts (5v, then times 16) and divides by 4096,
            // giving an offset of up to 80 units.
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 4;
            c.S1 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 2149430864u;
            SoTN_main.rsin(c, m);
            // The sine is scaled the same way and then forced to be zero or negative, so the
            // offset never points in the positive vertical direction.
            c.V1 = c.V0 << 2;
            c.V1 += c.V0;
            c.V1 <<= 4;
            c.S0 = (uint)((int)c.V1 >> 12);
            if ((int)c.S0 > 0) {
                c.S0 = 0u - c.S0;
            }
            // Those offsets are added to the two shared halfwords at +13274 and +13278 to make an
            // aim point, and ratan2 returns the angle from the entity at +2/+6 to it.
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 13278u);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.S1 += c.V0;
            c.S0 += c.V1;
            c.A0 = c.S0 - c.A0;
            c.A1 = c.S1 - c.A1;
            c.RA = 2149430936u;
            SoTN_main.ratan2(c, m);
            // The angle is sign-extended from 16 bits before rcos and rsin.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149430952u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Shift left 16 then arithmetic right 12 multiplies the low halfword of the result by
            // 16, so a cosine of 4096 stores 65536 as the velocity at +8.
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU32(c.S2 + 8u, c.V0);
            c.RA = 2149430972u;
            SoTN_main.rsin(c, m);
            c.V0 <<= 16;
            c.V1 = a.ReadU16(c.S2 + 138u);
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU32(c.S2 + 12u, c.V0);
            // Advances the orbit angle at +138 by 8 per update and recomputes the offsets from the
            // entity to the shared point.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.V1 += 8u;
            a.WriteU16(c.S2 + 138u, (ushort)c.V1);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274u);
            c.S3 = 2147942400u;
            c.S3 = a.ReadU16(c.S3 + 13292u);
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 13278u);
            c.S1 = c.V1 - c.V0;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.V1 = a.ReadU16(c.S2 + 20u);
            // S3 now holds a shared halfword; the extra checks run only when it differs from the
            // facing just stored.
            if (c.S3 == c.V1) {
                c.S0 = c.A0 - c.V0;
            } else {
                c.S0 = c.A0 - c.V0;
                c.S4 = 2147942400u;
                // If bit 1024 of the shared word at +12076 is set and the offsets are within 64
                // horizontally and 32 vertically, state 8 is requested.
                c.S4 = a.ReadU32(c.S4 + 12076u);
                c.V0 = c.S4 & 1024u;
                if (c.V0 == 0u) {
                    c.V0 = c.S4 & 6144u;
                } else {
                    c.V0 = c.S4 & 6144u;
                    // Absolute values are formed by negating negative offsets before the signed
                    // compare.
                    if ((int)c.S1 >= 0) {
                        c.V0 = c.S1;
                    } else {
                        c.V0 = c.S1;
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = c.S4 & 6144u;
                    } else {
                        c.V0 = c.S4 & 6144u;
                        if ((int)c.S0 >= 0) {
                            c.V0 = c.S0;
                        } else {
                            c.V0 = c.S0;
                            c.V0 = 0u - c.V0;
                        }
                        c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V0 = c.S4 & 6144u;
                        } else {
                            c.V0 = c.S4 & 6144u;
                            c.A0 = 8u;
                            c.RA = 2149431128u;
                            func_801CE23C(c, m);
                            c.V0 = c.S4 & 6144u;
                        }
                    }
                }
                // If any of bits 6144 is set, state 9 is requested when the vertical offset plus
                // 12 is below 80 unsigned, which covers offsets from -12 to 67.
                if (c.V0 == 0u) {
                    c.S0 += 12u;
                } else {
                    c.S0 += 12u;
                    c.V0 = (c.S0 < 80u) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.A0 = 9u;
                        c.RA = 2149431160u;
                        func_801CE23C(c, m);
                    }
                }
            }
            // Timer countdown: at zero the state becomes 5 if the facing matches the shared
            // halfword in S3, otherwise 4.
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 -= 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0u) {
                goto L38;
            }
            // Compares the stored facing against the shared halfword loaded into S3 above, not
            // against the GetSideToPlayer result.
            c.V0 = a.ReadU16(c.S2 + 20u);
            if (c.V0 == c.S3) {
                goto L25;
            }
            c.A0 = 4u;
            c.RA = 2149431212u;
            func_801CE23C(c, m);
            goto L38;
L15:
            c.V0 = a.ReadU16(c.S2 + 46u);
            if (c.V0 == 0u) {
                c.RA = 2149431244u;
                RNO4_GetSideToPlayer(c, m);
                c.V0 &= 1u;
                a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u) {
                    // 524288 is 0x80000; with +20 zero it is replaced by its negative.
                    c.V0 = 524288u;
                } else {
                    c.V0 = 524288u;
                    c.V0 = 4294443008u;
                }
                a.WriteU32(c.S2 + 8u, c.V0);
                // When the step halfword at +44 is 9 the move becomes purely vertical: horizontal
                // speed 0 and vertical speed -0x40000.
                c.V1 = a.ReadU16(c.S2 + 44u);
                c.V0 = 9u;
                if (c.V1 != c.V0) {
                    c.V0 = 4294705152u;
                } else {
                    c.V0 = 4294705152u;
                    a.WriteU32(c.S2 + 8u, 0u);
                    a.WriteU32(c.S2 + 12u, c.V0);
                }
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V1 = 32u;
                a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 += 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149431336u;
            RNO4_AnimateEntity(c, m);
            c.RA = 2149431344u;
            Dispatcher.Call(c, m, 2149374384u);
            // Damps velocity each update: horizontal loses an eighth, vertical a sixteenth; 524288
            // becomes 458752 after one update.
            c.V0 = a.ReadU32(c.S2 + 8u);
            c.V1 = a.ReadU32(c.S2 + 12u);
            c.A0 = (uint)((int)c.V0 >> 3);
            c.V0 -= c.A0;
            c.A0 = (uint)((int)c.V1 >> 4);
            a.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V1 -= c.A0;
            a.WriteU32(c.S2 + 12u, c.V1);
            c.V0 -= 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0u) {
                goto L38;
            }
            goto L35;
L16:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L38;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L38;
                    }
                    goto L20;
                }
                // Aims 24 units below the entity's +6 value at the shared point and takes the
                // angle with ratan2.
                c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274u);
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.A0 += 24u;
                c.A0 = c.V0 - c.A0;
                c.A1 = c.V1 - c.A1;
                c.RA = 2149431508u;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149431524u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // Multiplies by 11 (3v, 12v, minus v), then shifting left 14 and right 12
                // multiplies by 4, so speed is 44 times the cosine; 4096 gives 180224.
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 -= c.V0;
                c.V1 <<= 14;
                c.V1 = (uint)((int)c.V1 >> 12);
                a.WriteU32(c.S2 + 8u, c.V1);
                c.RA = 2149431560u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 -= c.V0;
                c.V1 <<= 14;
                c.V1 = (uint)((int)c.V1 >> 12);
                a.WriteU32(c.S2 + 12u, c.V1);
                c.V1 = a.ReadU32(c.S2 + 8u);
                // The timer becomes 80 and the facing at +20 is 0 when moving in the positive
                // horizontal direction, 1 otherwise.
                c.V0 = 80u;
                if ((int)c.V1 <= 0) {
                    a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                    a.WriteU16(c.S2 + 20u, (ushort)0);
                    goto L17;
                }
                c.V0 = 1u;
                a.WriteU16(c.S2 + 20u, (ushort)c.V0);
L17:
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V0 += 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149431652u;
            RNO4_AnimateEntity(c, m);
            c.RA = 2149431660u;
            Dispatcher.Call(c, m, 2149374384u);
            // S1 and S0 become the offsets to the aim point, negated per velocity sign so a
            // positive value means the entity has passed the point along that axis; the horizontal
            // one includes a 4-unit margin.
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 13274u);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.S1 = c.A0 - c.V1;
            c.V0 += 24u;
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 13278u);
            c.A0 = a.ReadU32(c.S2 + 8u);
            // Moving positive: S1 = 4 - (shared - x); otherwise S1 = shared - x + 4.
            if ((int)c.A0 <= 0) {
                c.S0 = c.V1 - c.V0;
            } else {
                c.S0 = c.V1 - c.V0;
                c.S1 -= 4u;
                c.S1 = 0u - c.S1;
                goto L18;
            }
            c.S1 += 4u;
L18:
            c.V0 = a.ReadU32(c.S2 + 12u);
            // The vertical offset is negated when the vertical speed is positive, for the same
            // passed-the-point reading.
            if ((int)c.V0 > 0) {
                c.S0 = 0u - c.S0;
            }
            // While the timer is nonzero, passing the point by more than 32 on either axis sets
            // the timer to 64 and advances to the slow-down sub-step.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 128u);
            if (c.V0 == 0u) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = ((int)c.S1 < 33) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V1 = 64u;
                } else {
                    c.V1 = 64u;
                    c.V0 = ((int)c.S0 < 33) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        goto L19;
                    }
                }
                c.V0 = a.ReadU16(c.S2 + 46u);
                a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 += 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L19;
            }
            c.V0 = c.V1 - 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
// Arriving within 5 vertically and 3 horizontally of the point requests state 6.
L19:
            if ((int)c.S0 < 0) {
                c.S0 = 0u - c.S0;
            }
            if ((int)c.S1 >= 0) {
                c.V0 = ((int)c.S0 < 6) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.S0 < 6) ? 1u : 0u;
                c.S1 = 0u - c.S1;
            }
            // The vertical test is checked first; failing it leaves without testing the horizontal
            // one.
            if (c.V0 == 0u) {
                c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
                goto L38;
            }
            c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L38;
            }
            c.A0 = 6u;
            c.RA = 2149431860u;
            func_801CE23C(c, m);
            goto L38;
L20:
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149431884u;
            RNO4_AnimateEntity(c, m);
            c.RA = 2149431892u;
            Dispatcher.Call(c, m, 2149374384u);
            // Slow-down: both speeds lose a sixteenth per update until the timer expires, then
            // state 3 is requested.
            c.V0 = a.ReadU32(c.S2 + 8u);
            c.V1 = a.ReadU32(c.S2 + 12u);
            c.A0 = (uint)((int)c.V0 >> 4);
            c.V0 -= c.A0;
            c.A0 = (uint)((int)c.V1 >> 4);
            a.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V1 -= c.A0;
            a.WriteU32(c.S2 + 12u, c.V1);
            c.V0 -= 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0u) {
                goto L38;
            }
            goto L35;
L21:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L38;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L22;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L38;
                    }
                    goto L24;
                }
                // Aims at a point 80 units above the shared point's second coordinate, with speed
                // 44 times the cosine and sine, and a 512-update timer.
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
                c.S1 = 2147942400u;
                c.S1 = (uint)(short)a.ReadU16(c.S1 + 13274u);
                c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.S0 = c.V0 - 80u;
                c.A0 = c.S0 - c.A0;
                c.A1 = c.S1 - c.A1;
                c.RA = 2149432064u;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149432080u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 -= c.V0;
                c.V1 <<= 14;
                c.V1 = (uint)((int)c.V1 >> 12);
                a.WriteU32(c.S2 + 8u, c.V1);
                c.RA = 2149432116u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 2;
                c.V1 -= c.V0;
                c.V1 <<= 14;
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V1 = (uint)((int)c.V1 >> 12);
                a.WriteU32(c.S2 + 12u, c.V1);
                c.V1 = 512u;
                a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 += 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149432180u;
            RNO4_AnimateEntity(c, m);
            c.RA = 2149432188u;
            Dispatcher.Call(c, m, 2149374384u);
            // S1 is the horizontal offset to the shared point, negated when facing +20 is zero, so
            // positive means the point lies ahead in the facing direction.
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.A0 = a.ReadU16(c.S2 + 20u);
            if (c.A0 != 0u) {
                c.S1 = c.V0 - c.V1;
            } else {
                c.S1 = c.V0 - c.V1;
                c.S1 = 0u - c.S1;
            }
            // Once that offset is positive the sub-step advances to the side-point aim.
            if ((int)c.S1 > 0) {
                goto L32;
            }
            // The timer is decremented and sign-extended; whenever the new value is a multiple of
            // 16 the sub-step steps back so the next update re-aims, e.g. at 496.
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 -= 1u;
            c.V1 = c.V0 << 16;
            c.S3 = (uint)((int)c.V1 >> 16);
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            // Only the low four bits are tested, so a timer of 0 also steps back before the state
            // change to 3 below.
            c.V0 = c.S3 & 15u;
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V0 -= 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            if (c.S3 != 0u) {
                goto L38;
            }
            goto L35;
L22:
            c.S1 = 2147942400u;
            c.S1 = (uint)(short)a.ReadU16(c.S1 + 13274u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
            c.V1 = a.ReadU16(c.S2 + 20u);
            // S0 is computed in both arms; only the horizontal side offset depends on facing.
            if (c.V1 != 0u) {
                c.S0 = c.V0 - 24u;
            } else {
                c.S0 = c.V0 - 24u;
                c.S1 += 64u;
                goto L23;
            }
            c.S1 -= 64u;
L23:
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.A0 = c.S0 - c.A0;
            c.A1 = c.S1 - c.A1;
            c.RA = 2149432360u;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149432376u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 -= c.V0;
            c.V1 <<= 14;
            c.V1 = (uint)((int)c.V1 >> 12);
            a.WriteU32(c.S2 + 8u, c.V1);
            c.RA = 2149432412u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 -= c.V0;
            c.V1 <<= 14;
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = (uint)((int)c.V1 >> 12);
            a.WriteU32(c.S2 + 12u, c.V1);
            c.V0 += 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
L24:
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149432468u;
            RNO4_AnimateEntity(c, m);
            c.RA = 2149432476u;
            Dispatcher.Call(c, m, 2149374384u);
            // While within 64 units (facing-adjusted) of the shared point, the timer and re-aim
            // logic at L26 run; otherwise state 5 is requested.
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.A0 = a.ReadU16(c.S2 + 20u);
            if (c.A0 != 0u) {
                c.S1 = c.V0 - c.V1;
            } else {
                c.S1 = c.V0 - c.V1;
                c.S1 = 0u - c.S1;
            }
            // The test is signed, so any negative offset also counts as within range.
            c.V0 = ((int)c.S1 < 65) ? 1u : 0u;
            if (c.V0 != 0u) {
                goto L26;
            }
L25:
            c.A0 = 5u;
            c.RA = 2149432528u;
            func_801CE23C(c, m);
            goto L38;
L26:
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 -= 1u;
            c.V1 = c.V0 << 16;
            c.S3 = (uint)((int)c.V1 >> 16);
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.S3 & 15u;
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V0 -= 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            if (c.S3 != 0u) {
                goto L38;
            }
            goto L35;
L27:
            c.V1 = a.ReadU16(c.S2 + 46u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L38;
                }
                goto L28;
            }
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.S0 = 2147942400u;
            c.S0 += 13272u;
            // Holding offset is 8 units in the facing direction, doubled to 16 when the facing
            // differs from the shared structure's +20 halfword, with a vertical offset of -24 at
            // +142.
            if (c.V0 != 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                c.V0 = 0u - c.V0;
            }
            a.WriteU16(c.S2 + 140u, (ushort)c.V0);
            // S0 points at a shared structure whose +20 halfword is compared with this entity's
            // facing.
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 = a.ReadU16(c.S2 + 20u);
            if (c.V1 == c.V0) {
                c.V1 = 1103364096u;
            } else {
                c.V1 = 1103364096u;
                c.V0 = a.ReadU16(c.S2 + 140u);
                c.V0 <<= 1;
                a.WriteU16(c.S2 + 140u, (ushort)c.V0);
            }
            // 4294967272 truncates to the halfword -24.
            c.V0 = 4294967272u;
            a.WriteU16(c.S2 + 142u, (ushort)c.V0);
            // If the shared word at +12076 has any bit of the fixed mask 0x41C400F7 set, state 3
            // is requested before setup finishes.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12076u);
            c.V1 |= 247u;
            c.V0 &= c.V1;
            if (c.V0 != 0u) {
                c.A0 = 3u;
                c.RA = 2149432740u;
                func_801CE23C(c, m);
            }
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = 32u;
            a.WriteU16(c.S2 + 60u, (ushort)0);
            a.WriteU16(c.S2 + 136u, (ushort)c.V1);
            c.V0 += 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
L28:
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149432780u;
            RNO4_AnimateEntity(c, m);
            // Pins the entity to the shared point plus the stored offsets each update.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13274u);
            c.V1 = a.ReadU16(c.S2 + 140u);
            c.A0 = a.ReadU16(c.S2 + 142u);
            c.V0 += c.V1;
            a.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13278u);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 13928u);
            c.V0 += c.A0;
            c.V1 &= 15u;
            // Every 16 ticks of the shared counter word an entity is allocated from another slot
            // range and created from the current one with type 91.
            if (c.V1 != 0u) {
                a.WriteU16(c.S2 + 6u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S2 + 6u, (ushort)c.V0);
                c.A0 = 2148007936u;
                c.A0 -= 10152u;
                c.A1 = 2148007936u;
                c.A1 -= 4136u;
                c.RA = 2149432860u;
                RNO4_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 91u;
                } else {
                    c.A0 = 91u;
                    c.A1 = c.S0;
                    c.RA = 2149432880u;
                    RNO4_CreateEntityFromCurrentEntity(c, m);
                }
            }
            // Sets the shared word at +12028 to 1, and the word at +12020 to 128 or 32 on a coin
            // flip when the counter is odd, or 0 when it is even.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928u);
            c.V1 = 1u;
            c.At = 2147942400u;
            a.WriteU32(c.At + 12028u, c.V1);
            c.V0 &= 1u;
            // With a set random bit the value is 128; a clear bit gives 32.
            if (c.V0 != 0u) {
                c.RA = 2149432920u;
                Random_rno4(c, m);
                c.V0 &= 1u;
                if (c.V0 == 0u) {
                    c.V0 = 128u;
                } else {
                    c.V0 = 128u;
                    c.At = 2147942400u;
                    a.WriteU32(c.At + 12020u, c.V0);
                    goto L29;
                }
                c.V0 = 32u;
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, c.V0);
            } else {
                c.At = 2147942400u;
                a.WriteU32(c.At + 12020u, 0u);
            }
L29:
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16(c.V0 + 29840u);
            c.V1 = a.ReadU32(c.S2 + 132u);
            c.S3 = c.V0 & 61440u;
            // Every change costs one tick of the counter at +136 (started at 32); when it reaches
            // zero state 7 is requested.
            if (c.S3 != c.V1) {
                c.V0 = a.ReadU16(c.S2 + 136u);
                c.V0 -= 1u;
                a.WriteU16(c.S2 + 136u, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0u) {
                    c.V1 = 1103364096u;
                    goto L30;
                }
                c.V1 = 1103364096u;
                c.A0 = 7u;
                c.RA = 2149433036u;
                func_801CE23C(c, m);
            }
            c.V1 = 1103364096u;
L30:
            a.WriteU32(c.S2 + 132u, c.S3);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12076u);
            c.V1 |= 247u;
            c.V0 &= c.V1;
            if (c.V0 == 0u) {
                goto L38;
            }
            c.A0 = 7u;
            c.RA = 2149433076u;
            func_801CE23C(c, m);
            goto L38;
L31:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L38;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L33;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L38;
                    }
                    goto L34;
                }
                // Launch speed is 0x40000 toward the facing side (negative when +20 is zero) and
                // vertical speed 0xFFFD8000, which is -163840, with a 48-update timer.
                c.RA = 2149433160u;
                RNO4_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = 262144u;
                } else {
                    c.V0 = 262144u;
                    c.V0 = 4294705152u;
                }
                a.WriteU32(c.S2 + 8u, c.V0);
                // 4294770688 is 0xFFFD0000; OR-ing 0x8000 gives 0xFFFD8000.
                c.V0 = 4294770688u;
                c.V0 |= 32768u;
                a.WriteU32(c.S2 + 12u, c.V0);
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V1 = 48u;
                a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 += 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            // Once the timer drops below 40, +60 is set to 3 on each update.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 128u);
            c.V0 = ((int)c.V0 < 40) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                a.WriteU16(c.S2 + 60u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149433264u;
            RNO4_AnimateEntity(c, m);
            c.RA = 2149433272u;
            Dispatcher.Call(c, m, 2149374384u);
            // Both speeds lose an eighth per update; when the timer runs out the sub-step advances
            // through L32.
            c.V0 = a.ReadU32(c.S2 + 8u);
            c.V1 = a.ReadU32(c.S2 + 12u);
            c.A0 = (uint)((int)c.V0 >> 3);
            c.V0 -= c.A0;
            c.A0 = (uint)((int)c.V1 >> 3);
            a.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V1 -= c.A0;
            a.WriteU32(c.S2 + 12u, c.V1);
            c.V0 -= 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0u) {
                goto L38;
            }
L32:
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 += 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto L38;
L33:
            c.RA = 2149433356u;
            RNO4_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 ^= 1u;
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 20u);
            if (c.V0 != 0u) {
                c.V0 = 4294770688u;
            } else {
                c.V0 = 4294770688u;
                c.V0 = 131072u;
            }
            // Sets bit 0x8000 in both arms: 0xFFFD8000 when facing is nonzero, 0x28000 when it is
            // zero.
            c.V0 |= 32768u;
            a.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 += 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
L34:
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149433428u;
            RNO4_AnimateEntity(c, m);
            c.RA = 2149433436u;
            Dispatcher.Call(c, m, 2149374384u);
            // Keeps moving while the horizontal distance is 96 or less; at 97 or more state 3 is
            // requested.
            c.RA = 2149433444u;
            RNO4_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 97) ? 1u : 0u;
            if (c.V0 != 0u) {
                goto L38;
            }
L35:
            c.A0 = 3u;
            c.RA = 2149433464u;
            func_801CE23C(c, m);
            goto L38;
L36:
            c.V1 = a.ReadU16(c.S2 + 46u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L38;
                }
                goto L37;
            }
            // Zero velocity here lets the +2048-per-update vertical increase below start from
            // rest.
            c.V0 = 4u;
            a.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = 48u;
            a.WriteU16(c.S2 + 60u, (ushort)0);
            a.WriteU32(c.S2 + 8u, 0u);
            a.WriteU32(c.S2 + 12u, 0u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V1);
            c.V0 += 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
L37:
            c.A0 = 2149056512u;
            c.A0 += 11128u;
            c.A1 = c.S2;
            c.RA = 2149433560u;
            RNO4_AnimateEntity(c, m);
            // Advances the halfword at +30 by 64 per update.
            c.V0 = a.ReadU16(c.S2 + 30u);
            c.V0 += 64u;
            a.WriteU16(c.S2 + 30u, (ushort)c.V0);
            c.RA = 2149433580u;
            Dispatcher.Call(c, m, 2149374384u);
            // Vertical speed grows by 2048 per update and is stored in both arms below.
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.V1 = a.ReadU16(c.S2 + 128u);
            c.V0 += 2048u;
            c.V1 -= 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V1);
            c.V1 <<= 16;
            // When the timer reaches zero, sound 1624 plays, an entity of type 2 is created from
            // this one with +48 set to 1, and this entity is destroyed.
            if (c.V1 != 0u) {
                a.WriteU32(c.S2 + 12u, c.V0);
            } else {
                a.WriteU32(c.S2 + 12u, c.V0);
                c.A0 = 1624u;
                c.RA = 2149433620u;
                RNO4_PlaySfxPositional(c, m);
                c.A0 = 2148007936u;
                c.A0 -= 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149433636u;
                RNO4_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149433660u;
                    RNO4_CreateEntityFromEntity(c, m);
                    c.V0 = 1u;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                c.A0 = c.S2;
                c.RA = 2149433676u;
                DestroyEntity_rno4(c, m);
            }
L38:
            c.RA = a.ReadU32(c.SP + 44u);
            c.S4 = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP += 48u;
        }
    }
}
