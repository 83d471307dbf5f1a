/*
 * Updates the record passed in A0 and chains of 52-byte records, working directly on memory
 * through PSMemory reads and writes. EntityFireWargDeathBeams runs once per call and picks its
 * path from the state at offset 44. With state 0 it gets a chain index from a dispatched call,
 * stores the index at offset 100 and primes every record in the chain. With state 1 it places one
 * free record every fifth call, advances all active records, and destroys the caller's record once
 * twenty placements are done and four records are free. func_801CF438 builds a row of new records,
 * func_801CF5E0_no3 picks a step from a distance test, and func_801CF6D8 lowers the countdown at
 * offset 134 that func_801CF58C sets to 256.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFireWargDeathBeams(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The caller's record moves from A0 into S2 so it survives the calls below. S0–S4 and
            // RA are saved in the 40-byte frame and restored at L4.
            c.SP = c.SP - 40U;
            a.WriteU32(c.SP + 24U, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 36U, c.RA);
            a.WriteU32(c.SP + 32U, c.S4);
            a.WriteU32(c.SP + 28U, c.S3);
            a.WriteU32(c.SP + 20U, c.S1);
            a.WriteU32(c.SP + 16U, c.S0);
            // The state at offset 44 picks the path: 0 runs the one-time setup below, 1 jumps to
            // L0 for the per-call update, and any other value goes straight to L4 and returns.
            c.V1 = a.ReadU16(c.S2 + 44U);
            if (c.V1 == 0U) {
                c.V0 = 1U;
            } else {
                c.V0 = 1U;
                if (c.V1 != c.V0) {
                    goto L4;
                }
                goto L0;
            }
            // Offsets 22 and 90 are read into S4 (plus 4) and S1 (plus 3) before
            // InitializeEntity_no3 runs, and the saved registers carry them across that call and
            // the dispatch.
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2816U;
            c.V0 = a.ReadU16(c.S2 + 22U);
            c.V1 = a.ReadU16(c.S2 + 90U);
            c.S4 = c.V0 + 4U;
            c.S1 = c.V1 + 3U;
            c.RA = 2149380068U;
            InitializeEntity_no3(c, m);
            // Calls through a function pointer loaded from memory, with 4 in both A0 and A1. Its
            // result's low 16 bits, sign-extended, become the chain index.
            c.A0 = 4U;
            c.V0 = 2147745792U;
            c.V0 = a.ReadU32(c.V0 - 14408U);
            c.A1 = 4U;
            c.RA = 2149380092U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // An index of -1 (low halfword 0xFFFF) skips all setup and destroys the caller's
            // record at L3.
            if (c.A0 == c.V0) {
                c.S3 = c.S1;
                goto L3;
            }
            c.S3 = c.S1;
            // The shifts and adds form index × 52 (2a, 3a, 12a, 13a, 52a), so index 2 gives the
            // record 104 bytes past the table base.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652U;
            c.S0 = c.V0 + c.V1;
            // The index is kept at offset 100 so later calls find the same chain. Bit 23 (8388608)
            // is set in the word at offset 52 on both branches, before the null check.
            c.V0 = a.ReadU32(c.S2 + 52U);
            c.V1 = 8388608U;
            a.WriteU32(c.S2 + 100U, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0U) {
                a.WriteU32(c.S2 + 52U, c.V0);
                goto L4;
            }
            a.WriteU32(c.S2 + 52U, c.V0);
            // Constants derived from S1 (offset 90 plus 3): A3 = S1 >> 2; A2 = 33 with bit 7 taken
            // from S1 bit 0; A1 = 89 and A0 = 127, each with bit 7 taken from S1 bit 1. For offset
            // 90 = 2, S1 = 5 gives A3 = 1, A2 = 161, A1 = 89 and A0 = 127.
            c.V0 = c.S3 & 65535U;
            c.A3 = c.V0 >> 2;
            c.V0 = c.S1 & 1U;
            c.V0 = c.V0 << 7;
            c.A2 = c.V0 | 33U;
            c.V0 = c.S1 & 2U;
            c.V0 = c.V0 << 6;
            c.A1 = c.V0 | 89U;
            c.A0 = c.V0 | 127U;
            // Byte 12 is written before each pass, here and at the loop's end, because the pass
            // reads it back to set bytes 36 and 48 to A2 + 45, truncated to a byte. With A2 = 161
            // that is 206.
            a.WriteU8(c.S0 + 12U, (byte)c.A2);
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = a.ReadU8(c.S0 + 12U);
                c.V0 = 8U;
                a.WriteU16(c.S0 + 26U, (ushort)c.A3);
                a.WriteU16(c.S0 + 14U, (ushort)c.S4);
                a.WriteU8(c.S0 + 24U, (byte)c.A2);
                a.WriteU8(c.S0 + 49U, (byte)c.A1);
                a.WriteU8(c.S0 + 25U, (byte)c.A1);
                a.WriteU8(c.S0 + 37U, (byte)c.A0);
                a.WriteU8(c.S0 + 13U, (byte)c.A0);
                // The value 8 at offset 50 marks a record as free. The update loop counts these
                // records, and placement only takes records that carry it.
                a.WriteU16(c.S0 + 50U, (ushort)c.V0);
                c.V1 = c.V1 + 45U;
                a.WriteU8(c.S0 + 36U, (byte)c.V1);
                a.WriteU8(c.S0 + 48U, (byte)c.V1);
                // The first word of each record links to the next, and a zero link ends the chain,
                // so every record in the chain gets the same setup.
                c.S0 = a.ReadU32(c.S0);
                if (c.S0 == 0U) {
                    goto L4;
                }
                a.WriteU8(c.S0 + 12U, (byte)c.A2);
            }
            L0 :;
            // Offset 124 is a countdown and offset 126 a placement counter. A record is placed
            // only when the countdown is zero and the counter is below 20; otherwise control drops
            // to the decrement before L1.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 124U);
            if (c.V0 == 0U) {
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 126U);
                c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
                if (c.V0 != 0U) {
                    c.V0 = a.ReadU32(c.S2 + 100U);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936U;
                    c.V0 = c.V0 + 28652U;
                    // Uses the same index × 52 lookup as the setup, with the index saved at offset
                    // 100.
                    c.S0 = c.V1 + c.V0;
                    if (c.S0 == 0U) {
                        c.S1 = 64U;
                    } else {
                        // S1 = 64 is the starting value for all twelve bytes of the placed record.
                        // S3 points at a table of 16 halfwords indexed by counter & 15.
                        c.S1 = 64U;
                        c.S3 = 2149056512U;
                        c.S3 = c.S3 + 12416U;
                        do {
                            Interrupts.Poll(c, m);
                            c.V1 = a.ReadU16(c.S0 + 50U);
                            c.V0 = 8U;
                            // Only the first free record in the chain is placed, and the break
                            // ends the search, so at most one record starts per placement call.
                            if (c.V1 == c.V0) {
                                c.V0 = a.ReadU16(c.S2 + 126U);
                                c.V0 = c.V0 & 1U;
                                // On odd counter values PlaySfxPositional_no3 is called with 1621,
                                // so every second placement makes that call.
                                if (c.V0 != 0U) {
                                    c.A0 = 1621U;
                                    c.RA = 2149380420U;
                                    PlaySfxPositional_no3(c, m);
                                }
                                // Offset 20 of the caller chooses the side. When it is nonzero the
                                // table value is subtracted from offset 2, otherwise it is added,
                                // and the two horizontal values are that result ±16, in swapped
                                // order. For offset 2 = 100, table value 30 and offset 20 = 0,
                                // offsets 8 and 32 get 114 and offsets 20 and 44 get 146.
                                c.V0 = a.ReadU16(c.S2 + 20U);
                                if (c.V0 != 0U) {
                                    c.V0 = a.ReadU16(c.S2 + 126U);
                                    c.V1 = a.ReadU16(c.S2 + 2U);
                                    c.V0 = c.V0 & 15U;
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.S3;
                                    c.V0 = a.ReadU16(c.V0);
                                    c.V1 = c.V1 - c.V0;
                                    c.V0 = c.V1 + 16U;
                                    c.V1 = c.V1 - 16U;
                                } else {
                                    c.V0 = a.ReadU16(c.S2 + 126U);
                                    c.V1 = a.ReadU16(c.S2 + 2U);
                                    c.V0 = c.V0 & 15U;
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.S3;
                                    c.V0 = a.ReadU16(c.V0);
                                    c.V1 = c.V1 + c.V0;
                                    c.V0 = c.V1 - 16U;
                                    c.V1 = c.V1 + 16U;
                                }
                                a.WriteU16(c.S0 + 32U, (ushort)c.V0);
                                a.WriteU16(c.S0 + 8U, (ushort)c.V0);
                                a.WriteU16(c.S0 + 44U, (ushort)c.V1);
                                a.WriteU16(c.S0 + 20U, (ushort)c.V1);
                                c.V0 = a.ReadU16(c.S2 + 6U);
                                // The record holds four groups at offsets 4, 16, 28 and 40, each
                                // made of three bytes followed by two halfwords. All twelve bytes
                                // start at 64, and all four second halfwords start at the caller's
                                // offset 6 plus 40.
                                a.WriteU8(c.S0 + 28U, (byte)c.S1);
                                a.WriteU8(c.S0 + 4U, (byte)c.S1);
                                a.WriteU8(c.S0 + 29U, (byte)c.S1);
                                a.WriteU8(c.S0 + 5U, (byte)c.S1);
                                a.WriteU8(c.S0 + 30U, (byte)c.S1);
                                a.WriteU8(c.S0 + 6U, (byte)c.S1);
                                a.WriteU8(c.S0 + 40U, (byte)c.S1);
                                a.WriteU8(c.S0 + 16U, (byte)c.S1);
                                a.WriteU8(c.S0 + 41U, (byte)c.S1);
                                a.WriteU8(c.S0 + 17U, (byte)c.S1);
                                a.WriteU8(c.S0 + 42U, (byte)c.S1);
                                a.WriteU8(c.S0 + 18U, (byte)c.S1);
                                c.V0 = c.V0 + 40U;
                                a.WriteU16(c.S0 + 46U, (ushort)c.V0);
                                a.WriteU16(c.S0 + 34U, (ushort)c.V0);
                                a.WriteU16(c.S0 + 22U, (ushort)c.V0);
                                a.WriteU16(c.S0 + 10U, (ushort)c.V0);
                                // A second 16-entry halfword table, indexed by the same counter &
                                // 15, is added to offset 36 of the caller to give offset 38.
                                c.V0 = a.ReadU16(c.S2 + 126U);
                                c.V1 = a.ReadU16(c.S2 + 36U);
                                c.V0 = c.V0 & 15U;
                                c.V0 = c.V0 << 1;
                                c.At = 2149056512U;
                                c.At = c.At + c.V0;
                                c.A0 = a.ReadU16(c.At + 12448U);
                                c.V0 = 55U;
                                // Writing 55 at offset 50 replaces the free marker, so the update
                                // loop starts advancing this record in the same call.
                                a.WriteU16(c.S0 + 50U, (ushort)c.V0);
                                c.V1 = c.V1 + c.A0;
                                a.WriteU16(c.S0 + 38U, (ushort)c.V1);
                                c.RA = 2149380656U;
                                Random_no3(c, m);
                                // Random_no3's result, masked to 0–3 and plus 16, gives a
                                // per-record step of 16 to 19 at byte 19. Byte 31, the tick count,
                                // restarts at 0.
                                c.V0 = c.V0 & 3U;
                                c.V0 = c.V0 + 16U;
                                a.WriteU8(c.S0 + 19U, (byte)c.V0);
                                a.WriteU8(c.S0 + 31U, (byte)0);
                                break;
                            }
                            c.S0 = a.ReadU32(c.S0);
                        } while (c.S0 != 0U);
                    }
                    // After any placement attempt, even one that found no free record, the
                    // countdown is set to 4 and the counter increases. The next four calls
                    // decrement 4 down to 0, and the fifth call places again.
                    c.V0 = a.ReadU16(c.S2 + 126U);
                    c.V1 = 4U;
                    a.WriteU16(c.S2 + 124U, (ushort)c.V1);
                    c.V0 = c.V0 + 1U;
                    a.WriteU16(c.S2 + 126U, (ushort)c.V0);
                    goto L1;
                }
            }
            // Reached when the countdown is nonzero or the counter has reached 20. The halfword
            // just drops by one and wraps below zero as a 16-bit value.
            c.V0 = a.ReadU16(c.S2 + 124U);
            c.V0 = c.V0 - 1U;
            a.WriteU16(c.S2 + 124U, (ushort)c.V0);
            L1 :;
            // Every state-1 call walks the whole chain. Free records are counted in A2, and each
            // other record advances one tick.
            c.V0 = a.ReadU32(c.S2 + 100U);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936U;
            c.V0 = c.V0 + 28652U;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0U) {
                c.A2 = 0U;
            } else {
                c.A2 = 0U;
                c.A3 = 8U;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.S0 + 50U);
                    if (c.V0 != c.A3) {
                        // Each tick adds 1 to byte 31 and to offsets 8 and 32, and subtracts 1
                        // from offsets 20 and 44, so the span between them narrows by 2.
                        c.V0 = a.ReadU8(c.S0 + 31U);
                        c.V1 = a.ReadU16(c.S0 + 32U);
                        c.V0 = c.V0 + 1U;
                        a.WriteU8(c.S0 + 31U, (byte)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 44U);
                        c.A0 = a.ReadU8(c.S0 + 31U);
                        c.V1 = c.V1 + 1U;
                        a.WriteU16(c.S0 + 32U, (ushort)c.V1);
                        a.WriteU16(c.S0 + 8U, (ushort)c.V1);
                        c.V0 = c.V0 - 1U;
                        // For ticks 1 to 8, all twelve bytes take the bytes at 40–42 plus 16, so
                        // from 64 they reach 192 after eight ticks. From tick 9 the branch below
                        // lowers them instead.
                        c.A0 = (uint)(c.A0 < 9U ? 1 : 0);
                        a.WriteU16(c.S0 + 44U, (ushort)c.V0);
                        if (c.A0 != 0U) {
                            a.WriteU16(c.S0 + 20U, (ushort)c.V0);
                        } else {
                            a.WriteU16(c.S0 + 20U, (ushort)c.V0);
                            // From tick 9, bytes 16–18 drop by 16 and are copied to 4–6. While
                            // byte 28 is nonzero, bytes 40–42 also drop by 20 and are copied to
                            // 28–30. Starting from 192, tick 16 leaves 64 and 32.
                            c.V0 = a.ReadU8(c.S0 + 16U);
                            c.A0 = a.ReadU8(c.S0 + 17U);
                            c.V1 = a.ReadU8(c.S0 + 18U);
                            c.A1 = a.ReadU8(c.S0 + 28U);
                            c.V0 = c.V0 - 16U;
                            c.A0 = c.A0 - 16U;
                            c.V1 = c.V1 - 16U;
                            a.WriteU8(c.S0 + 16U, (byte)c.V0);
                            a.WriteU8(c.S0 + 4U, (byte)c.V0);
                            a.WriteU8(c.S0 + 17U, (byte)c.A0);
                            a.WriteU8(c.S0 + 5U, (byte)c.A0);
                            a.WriteU8(c.S0 + 18U, (byte)c.V1);
                            if (c.A1 == 0U) {
                                a.WriteU8(c.S0 + 6U, (byte)c.V1);
                                goto L2;
                            }
                            a.WriteU8(c.S0 + 6U, (byte)c.V1);
                            c.V0 = a.ReadU8(c.S0 + 40U);
                            c.V1 = a.ReadU8(c.S0 + 41U);
                            c.A0 = a.ReadU8(c.S0 + 42U);
                            c.V0 = c.V0 - 20U;
                            c.V1 = c.V1 - 20U;
                            c.A0 = c.A0 - 20U;
                            a.WriteU8(c.S0 + 40U, (byte)c.V0);
                            a.WriteU8(c.S0 + 28U, (byte)c.V0);
                            a.WriteU8(c.S0 + 41U, (byte)c.V1);
                            a.WriteU8(c.S0 + 29U, (byte)c.V1);
                            a.WriteU8(c.S0 + 42U, (byte)c.A0);
                            a.WriteU8(c.S0 + 30U, (byte)c.A0);
                            goto L2;
                        }
                        c.V0 = a.ReadU8(c.S0 + 40U);
                        c.V1 = a.ReadU8(c.S0 + 41U);
                        c.A0 = a.ReadU8(c.S0 + 42U);
                        c.V0 = c.V0 + 16U;
                        c.V1 = c.V1 + 16U;
                        c.A0 = c.A0 + 16U;
                        a.WriteU8(c.S0 + 40U, (byte)c.V0);
                        a.WriteU8(c.S0 + 16U, (byte)c.V0);
                        a.WriteU8(c.S0 + 28U, (byte)c.V0);
                        a.WriteU8(c.S0 + 4U, (byte)c.V0);
                        a.WriteU8(c.S0 + 41U, (byte)c.V1);
                        a.WriteU8(c.S0 + 17U, (byte)c.V1);
                        a.WriteU8(c.S0 + 29U, (byte)c.V1);
                        a.WriteU8(c.S0 + 5U, (byte)c.V1);
                        a.WriteU8(c.S0 + 42U, (byte)c.A0);
                        a.WriteU8(c.S0 + 18U, (byte)c.A0);
                        a.WriteU8(c.S0 + 30U, (byte)c.A0);
                        a.WriteU8(c.S0 + 6U, (byte)c.A0);
                        L2 :;
                        // Offset 22 drops by the step in byte 19 each tick and is copied to offset
                        // 10, while offsets 34 and 46 keep their placed value.
                        c.V0 = a.ReadU16(c.S0 + 22U);
                        c.A0 = a.ReadU8(c.S0 + 19U);
                        c.V1 = a.ReadU8(c.S0 + 31U);
                        c.V0 = c.V0 - c.A0;
                        // After the 17th tick the record gets 8 at offset 50 and is free again.
                        // Each placement stays active for 17 updates, the first of them in the
                        // call that placed it.
                        c.V1 = (uint)(c.V1 < 17U ? 1 : 0);
                        a.WriteU16(c.S0 + 22U, (ushort)c.V0);
                        if (c.V1 != 0U) {
                            a.WriteU16(c.S0 + 10U, (ushort)c.V0);
                        } else {
                            a.WriteU16(c.S0 + 10U, (ushort)c.V0);
                            a.WriteU16(c.S0 + 50U, (ushort)c.A3);
                        }
                    } else {
                        c.A2 = c.A2 + 1U;
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0U);
            }
            // The caller's record is destroyed only when exactly four chain records are free and
            // the counter at offset 126 has reached 20; otherwise the call just returns.
            c.V1 = c.A2 & 65535U;
            c.V0 = 4U;
            if (c.V1 != c.V0) {
                goto L4;
            }
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 126U);
            c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
            if (c.V0 != 0U) {
                goto L4;
            }
            L3 :;
            // DestroyEntity_no3 receives the caller's record. A chain index of -1 from setup also
            // lands here.
            c.A0 = c.S2;
            c.RA = 2149381140U;
            DestroyEntity_no3(c, m);
            L4 :;
            // Restores the saved registers and releases the 40-byte frame on every exit path.
            c.RA = a.ReadU32(c.SP + 36U);
            c.S4 = a.ReadU32(c.SP + 32U);
            c.S3 = a.ReadU32(c.SP + 28U);
            c.S2 = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 40U;
            return;
        }

        /// <summary>
        /// Tries to create as many records as the low byte of A1, each through a dispatched call,
        /// in a row starting at the source's offset 2 plus A3. A0 is the source record, and A2's
        /// low byte goes to offset 48 of each new record. The fifth stack argument offsets the
        /// vertical position, the sixth (low byte) offsets a table index, and the seventh
        /// (sign-extended halfword) is the horizontal step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CF438(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 72U;
            // The fifth argument is added to the source's offset 6 and kept in the local slot at
            // SP + 16, so every new record gets it.
            c.V1 = a.ReadU32(c.SP + 88U);
            a.WriteU32(c.SP + 44U, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 36U, c.S1);
            c.S1 = 0U;
            a.WriteU32(c.SP + 48U, c.S4);
            c.S4 = c.A1;
            a.WriteU32(c.SP + 64U, c.FP);
            a.WriteU32(c.SP + 68U, c.RA);
            a.WriteU32(c.SP + 60U, c.S7);
            a.WriteU32(c.SP + 56U, c.S6);
            a.WriteU32(c.SP + 52U, c.S5);
            a.WriteU32(c.SP + 40U, c.S2);
            a.WriteU32(c.SP + 32U, c.S0);
            c.V0 = a.ReadU16(c.S3 + 6U);
            // The sixth argument's low byte is kept in S7 as the added index into the halfword
            // table read for each record.
            c.S7 = a.ReadU8(c.SP + 92U);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.SP + 16U, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S3 + 2U);
            c.V1 = a.ReadU32(c.SP + 96U);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S4 & 255U;
            // Only the low byte of A1 counts, so 0 creates nothing and 1 to 255 set the number of
            // attempts.
            if ((int)c.V0 <= 0) {
                c.FP = c.A2;
            } else {
                c.FP = c.A2;
                // S5 and S5 + 6016 are passed to the dispatched call on each pass, and its result
                // is the new record or zero. S0 walks a byte table, one entry per attempt.
                c.S5 = 2148007936U;
                c.S5 = c.S5 - 22184U;
                c.V0 = c.V1 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S0 = 2149056512U;
                c.S0 = c.S0 + 13032U;
                c.S2 = c.A0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016U;
                    c.RA = 2149381316U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149340372U);
                    c.A0 = c.V0;
                    // A zero result still counts as an attempt and still advances the position, so
                    // fewer records than the count may be created but the spacing stays fixed.
                    if (c.A0 == 0U) {
                        c.S1 = c.S1 + 1U;
                    } else {
                        c.S1 = c.S1 + 1U;
                        c.V0 = 20U;
                        // Fills the new record: 20 at offset 38, a fixed word at offset 40, the
                        // current position at offsets 2 and 6, and 3 at byte 25.
                        a.WriteU16(c.A0 + 38U, (ushort)c.V0);
                        c.V0 = 2149384192U;
                        c.V0 = c.V0 - 29028U;
                        a.WriteU32(c.A0 + 40U, c.V0);
                        c.V0 = c.FP & 255U;
                        a.WriteU16(c.A0 + 48U, (ushort)c.V0);
                        a.WriteU16(c.A0 + 2U, (ushort)c.S2);
                        c.T0 = a.ReadU16(c.SP + 16U);
                        a.WriteU16(c.A0 + 6U, (ushort)c.T0);
                        // The table byte is stored at offset 148. With S7 added it indexes a
                        // halfword table whose entry goes to both offsets 26 and 28; for table
                        // byte 2 and S7 = 1, entry 3 is read.
                        c.V0 = a.ReadU8(c.S0);
                        a.WriteU8(c.A0 + 148U, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S0);
                        c.V0 = c.S7 + c.V0;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512U;
                        c.At = c.At + c.V0;
                        c.V1 = a.ReadU16(c.At + 13016U);
                        c.V0 = 3U;
                        a.WriteU8(c.A0 + 25U, (byte)c.V0);
                        a.WriteU16(c.A0 + 26U, (ushort)c.V1);
                        a.WriteU16(c.A0 + 28U, (ushort)c.V1);
                        // The new record's offset 36 is one more than the source's.
                        c.V0 = a.ReadU16(c.S3 + 36U);
                        c.V0 = c.V0 + 1U;
                        a.WriteU16(c.A0 + 36U, (ushort)c.V0);
                    }
                    // With a count of 3, a start of 92 (offset 2 = 100, A3 = -8) and a step of 8,
                    // records are placed at 92, 100 and 108.
                    c.S0 = c.S0 + 1U;
                    c.V0 = c.S4 & 255U;
                    c.V0 = (uint)((int)c.S1 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.S2 = c.S2 + c.S6;
                }
                c.S2 = c.S2 + c.S6;
            }
            // Restores all saved registers, including FP, and releases the 72-byte frame.
            c.RA = a.ReadU32(c.SP + 68U);
            c.FP = a.ReadU32(c.SP + 64U);
            c.S7 = a.ReadU32(c.SP + 60U);
            c.S6 = a.ReadU32(c.SP + 56U);
            c.S5 = a.ReadU32(c.SP + 52U);
            c.S4 = a.ReadU32(c.SP + 48U);
            c.S3 = a.ReadU32(c.SP + 44U);
            c.S2 = a.ReadU32(c.SP + 40U);
            c.S1 = a.ReadU32(c.SP + 36U);
            c.S0 = a.ReadU32(c.SP + 32U);
            c.SP = c.SP + 72U;
            return;
        }

        /// <summary>
        /// Resets the record in A0: clears the word at offset 8, sets offset 134 to 256 (the
        /// countdown func_801CF6D8 lowers), and calls SetStep_no3 with 6. It then calls a function
        /// pointer loaded from memory with 1923 and sets offset 128 to 32.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CF58C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24U;
            a.WriteU32(c.SP + 16U, c.S0);
            // The record is kept in S0 so it is still available for the write at offset 128 after
            // both calls, since A0 is reused for their arguments.
            c.S0 = c.A0;
            c.A0 = 6U;
            c.V0 = 256U;
            a.WriteU32(c.SP + 20U, c.RA);
            a.WriteU32(c.S0 + 8U, 0U);
            a.WriteU16(c.S0 + 134U, (ushort)c.V0);
            c.RA = 2149381552U;
            SetStep_no3(c, m);
            c.V0 = 2147745792U;
            c.V0 = a.ReadU32(c.V0 - 14372U);
            c.A0 = 1923U;
            c.RA = 2149381572U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 32U;
            a.WriteU16(c.S0 + 128U, (ushort)c.V0);
            c.RA = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
            return;
        }

        /// <summary>
        /// Chooses the next step for the record in A0. A dispatched call's result equal to offset
        /// 20 gives step 5, and a zero countdown at offset 134 hands the record to func_801CF58C.
        /// Otherwise a signed distance picks step 7 within ±16, or step 3 plus a side flag at byte
        /// 124 when farther, and then offsets 128 and 130 are set to 0 and 32.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CF5E0_no3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32U;
            a.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24U, c.RA);
            a.WriteU32(c.SP + 16U, c.S0);
            // Offset 20 is read into S0 before the dispatched call so it can be compared with the
            // result in V0.
            c.S0 = a.ReadU16(c.S1 + 20U);
            c.RA = 2149381632U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149339092U);
            if (c.S0 == c.V0) {
                c.A0 = 5U;
                c.RA = 2149381648U;
                SetStep_no3(c, m);
            } else {
                // The countdown is tested as a signed halfword, so only exactly zero resets the
                // record through func_801CF58C.
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 134U);
                if (c.V0 == 0U) {
                    c.A0 = c.S1;
                    c.RA = 2149381680U;
                    func_801CF58C(c, m);
                } else {
                    // Distance is offset 132 minus offset 2 minus a global halfword, truncated and
                    // sign-extended to 16 bits. For 200, 150 and 20 it is 30, which is at least
                    // 17, so step 3 is set.
                    c.V0 = a.ReadU16(c.S1 + 132U);
                    c.V1 = a.ReadU16(c.S1 + 2U);
                    c.A0 = 2147942400U;
                    c.A0 = a.ReadU16(c.A0 + 12430U);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - c.A0;
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V1 < 17 ? 1 : 0);
                    // Distances from -16 to 16 go through L1 to L3 and step 7. Distances of 17 or
                    // more set step 3 here, and distances below -16 set step 3 after L1.
                    if (c.V0 != 0U) {
                        c.V0 = (uint)((int)c.V1 < -16 ? 1 : 0);
                        goto L1;
                    }
                    c.V0 = (uint)((int)c.V1 < -16 ? 1 : 0);
                    c.A0 = 3U;
                    c.RA = 2149381740U;
                    SetStep_no3(c, m);
                    // For 17 or more, byte 124 becomes 1 when offset 20 is zero and 0 otherwise
                    // (via L0). Below -16 it is the opposite: 0 when offset 20 is zero and 1
                    // otherwise.
                    c.V0 = a.ReadU16(c.S1 + 20U);
                    if (c.V0 == 0U) {
                        c.V0 = 1U;
                        goto L2;
                    }
                    c.V0 = 1U;
                    L0 :;
                    Interrupts.Poll(c, m);
                    a.WriteU8(c.S1 + 124U, (byte)0);
                    goto L4;
                    L1 :;
                    if (c.V0 == 0U) {
                        goto L3;
                    }
                    c.A0 = 3U;
                    c.RA = 2149381780U;
                    SetStep_no3(c, m);
                    c.V0 = a.ReadU16(c.S1 + 20U);
                    if (c.V0 == 0U) {
                        c.V0 = 1U;
                        goto L0;
                    }
                    c.V0 = 1U;
                    L2 :;
                    a.WriteU8(c.S1 + 124U, (byte)c.V0);
                    goto L4;
                    L3 :;
                    c.A0 = 7U;
                    c.RA = 2149381812U;
                    SetStep_no3(c, m);
                    L4 :;
                    // All three distance outcomes, including step 7, end here with offset 128
                    // cleared and offset 130 set to 32.
                    c.V0 = 32U;
                    a.WriteU16(c.S1 + 128U, (ushort)0);
                    a.WriteU16(c.S1 + 130U, (ushort)c.V0);
                }
            }
            c.RA = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
            return;
        }

        /// <summary>
        /// Lowers the countdown at offset 134 of the record in A0: by 2 when a dispatched call's
        /// low 16 bits are below 96, by 1 otherwise. A zero countdown is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CF6D8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32U;
            a.WriteU32(c.SP + 24U, c.S0);
            a.WriteU32(c.SP + 28U, c.RA);
            c.S0 = c.A0;
            c.RA = 2149381868U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149338980U);
            // The countdown is read after the call, so the call's result stays in V0 for the
            // comparison below.
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 134U);
            if (c.V1 == 0U) {
                c.A0 = c.V1;
            } else {
                c.A0 = c.V1;
                c.V0 = c.V0 & 65535U;
                // Unsigned compare of the low 16 bits: 95 or less subtracts 2, and 96 or more
                // subtracts 1.
                c.V0 = (uint)(c.V0 < 96U ? 1 : 0);
                if (c.V0 == 0U) {
                    c.V0 = c.A0 - 2U;
                } else {
                    c.V0 = c.A0 - 2U;
                    a.WriteU16(c.S0 + 134U, (ushort)c.V0);
                    // Shifting left 16 moves the halfword's sign bit to bit 31, so a negative
                    // result is clamped to 0. From 1, this path computes -1 and stores 0.
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 >= 0) {
                        goto L0;
                    }
                    a.WriteU16(c.S0 + 134U, (ushort)0);
                    goto L0;
                }
                // From 1, this path stores 0, so the countdown reaches zero on either path.
                c.V0 = c.A0 - 1U;
                a.WriteU16(c.S0 + 134U, (ushort)c.V0);
            }
            L0 :;
            c.RA = a.ReadU32(c.SP + 28U);
            c.S0 = a.ReadU32(c.SP + 24U);
            c.SP = c.SP + 32U;
            return;
        }
    }
}
