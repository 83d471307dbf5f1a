/*
 * Runs a resumable scan over two card indices, 0 and 1, with 15 slots each, one step per call of
 * func_801B3164. Progress lives in four global words: a state number, a position from 0 to 29, a
 * per-index entry count and a retry count. func_801B3120 and func_801B367C set the state back to 0
 * first; the first also fills both slot tables with -1, and the second sets the starting position.
 * Each index owns a 936-byte block. The scan states mark its slots -3 or -2, using a limit taken
 * from func_801B2E5C, and HydrateSaveSummaryEntry copies each slot that closes successfully into
 * the next free row of that block.
 */
namespace Recompiled {
    public static partial class SoTN_sel {
        // Function: func_801B2E5C
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B2E5C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Returns in V0 a sum divided by 8192. It copies 19 bytes from a fixed address into
            // its frame. Then, for every 40-byte record of the table chosen by A0 whose first 16
            // bytes differ from that copy, it adds the record's word at offset 24. Only the first
            // 16 of the 19 copied bytes are compared.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 40u;
            // The 19 bytes are copied as three words, then a word, a halfword and a byte, so frame
            // offsets 0 to 18 hold an exact copy; the narrowing writes drop the sign extension of
            // the last two reads.
            c.A2 = 2149187584u;
            c.A2 = c.A2 + 31460u;
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A1 = a.ReadU32(c.A2 + 8u);
            a.WriteU32(c.SP, c.V0);
            a.WriteU32(c.SP + 4u, c.V1);
            a.WriteU32(c.SP + 8u, c.A1);
            c.V0 = a.ReadU32(c.A2 + 12u);
            c.V1 = (uint)(short)a.ReadU16(c.A2 + 16u);
            c.A1 = (uint)(sbyte)a.ReadU8(c.A2 + 18u);
            a.WriteU32(c.SP + 12u, c.V0);
            a.WriteU16(c.SP + 16u, (ushort)c.V1);
            a.WriteU8(c.SP + 18u, (byte)c.A1);
            // T2 counts records visited and T0 holds the sum; both stay 0 when the record count is
            // zero or negative, so the result is 0.
            c.T2 = 0u;
            c.T0 = 0u;
            // Shifts and adds give A0*632: 4A0+A0 = 5A0, times 16 = 80A0, minus A0 = 79A0, times 8
            // = 632A0. So A0 = 1 selects data 632 bytes past that for A0 = 0.
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 3;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            // The record count for this A0 is read as signed; the test below skips the loop when
            // it is zero or negative.
            c.T3 = a.ReadU32(c.At - 14768u);
            c.V1 = 2149318656u;
            // This is the base of the record array; V0 becomes its address for this A0, and A3
            // walks it in 40-byte steps.
            c.V1 = c.V1 - 15376u;
            if ((int)c.T3 <= 0) {
                c.V0 = c.V0 + c.V1;
            } else {
                c.V0 = c.V0 + c.V1;
                c.T4 = 16u;
                c.A3 = c.V0;
                // A2 counts matching leading bytes of the current record and is cleared again
                // before each following record.
                c.A2 = 0u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.T1 = c.A3;
                    c.A1 = c.A3;
                    c.A0 = c.SP;
                    // Compares the frame copy with the record byte by byte. It leaves at the first
                    // mismatch with A2 below 16, or after 16 equal bytes with A2 equal to 16.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = a.ReadU8(c.A0);
                        c.V0 = a.ReadU8(c.A1);
                        /* beq */
                        if (c.V1 != c.V0) {
                            goto L0; /* out of loop */
                        }
                        c.A1 = c.A1 + 1u;
                        c.A2 = c.A2 + 1u;
                        c.V0 = (uint)((int)c.A2 < 16 ? 1 : 0);
                        /* beqz */
                        if (c.V0 == 0u) {
                            break; /* out of loop */
                        }
                        c.A0 = c.A0 + 1u;
                    }
                    c.A0 = c.A0 + 1u;
// A full 16-byte match adds nothing; any other record adds its word at offset 24. Example: records
// whose words are 5000, 7000 and 9000, with only the second matching, give T0 = 14000.
L0:;
                    /* beq */
                    if (c.A2 == c.T4) {
                        c.A3 = c.A3 + 40u;
                    } else {
                        c.A3 = c.A3 + 40u;
                        c.V0 = a.ReadU32(c.T1 + 24u);
                        c.T0 = c.T0 + c.V0;
                    }
                    c.T2 = c.T2 + 1u;
                    // A signed compare against the record count, so the loop runs exactly T3
                    // times.
                    c.V0 = (uint)((int)c.T2 < (int)c.T3 ? 1 : 0);
                    /* bnez */
                    if (c.V0 != 0u) {
                        c.A2 = 0u;
                        continue;
                    }
                    c.A2 = 0u;
                    break;
                }
            }
            /* bltz */
            if ((int)c.T0 >= 0) {
                c.V0 = c.T0;
            } else {
                c.V0 = c.T0;
                c.V0 = c.T0 + 8191u;
            }
            // Signed division by 8192 rounding toward zero, since a negative total gets 8191 added
            // before the arithmetic shift. Example: 14000 >> 13 = 1; -1 becomes 8190 >> 13 = 0,
            // where a plain shift would give -1.
            c.V0 = (uint)((int)c.V0 >> 13);
            // The result stays in V0, and func_801B3164 subtracts it from 15 to get its slot
            // limit.
            c.SP = c.SP + 40u;
        }

        // Function: HydrateSaveSummaryEntry
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void HydrateSaveSummaryEntry(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Fills row A1 of the 936-byte block for index A0, storing A2 in the row's first
            // column. Each column is a 60-byte array of 15 words, so column k holds the row at k +
            // 4*A1. Values come from fixed words and halfwords near a buffer at 2148007936 - 4124,
            // and strcpy copies bytes from 512 past that buffer into a 10-byte-per-row field.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 24u;
            c.T1 = c.A1;
            // A0*936 by shifts: 8A0-A0 = 7A0, times 4 = 28A0, plus A0 = 29A0, times 4 = 116A0,
            // plus A0 = 117A0, times 8 = 936A0. This is the same step func_801B3120 and
            // func_801B3164 use between index 0 and index 1.
            c.V0 = c.A0 << 3;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.A3 = c.V0 << 3;
            c.T0 = 2149318656u;
            // T0 is the column that receives A2, and the other columns sit at fixed distances from
            // it. The column at T0 - 60 is the slot table that func_801B3120 fills with -1 and
            // func_801B3164 fills with -3 or -2.
            c.T0 = c.T0 - 14052u;
            c.A0 = c.T1 << 2;
            c.V0 = c.A3 + c.T0;
            c.V0 = c.A0 + c.V0;
            // RA is saved because the strcpy call overwrites it, and it is restored just before
            // the frame is released.
            a.WriteU32(c.SP + 16u, c.RA);
            // func_801B3164 passes the slot number as A2, so each row records which slot it came
            // from.
            a.WriteU32(c.V0, c.A2);
            c.V0 = c.T0 - 60u;
            c.V0 = c.A3 + c.V0;
            c.V0 = c.A0 + c.V0;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU32(c.V1 - 3580u);
            c.A1 = 2148007936u;
            c.A1 = c.A1 - 4124u;
            // Replaces this row's -1/-3/-2 value in the slot table with a word loaded from memory.
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 60u;
            c.V0 = c.A3 + c.V0;
            c.V1 = 2148007936u;
            // This halfword is sign-extended; the halfwords for the columns at +120, +180 and +360
            // are zero-extended instead.
            c.V1 = (uint)(short)a.ReadU16(c.V1 - 3572u);
            c.V0 = c.A0 + c.V0;
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 120u;
            c.V0 = c.A3 + c.V0;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU16(c.V1 - 3568u);
            c.V0 = c.A0 + c.V0;
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 180u;
            c.V0 = c.A3 + c.V0;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU16(c.V1 - 3566u);
            c.V0 = c.A0 + c.V0;
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 360u;
            c.V0 = c.A3 + c.V0;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU16(c.V1 - 3570u);
            c.V0 = c.A0 + c.V0;
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 240u;
            c.V0 = c.A3 + c.V0;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU32(c.V1 - 3600u);
            c.V0 = c.A0 + c.V0;
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 300u;
            c.V0 = c.A3 + c.V0;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU32(c.V1 - 3596u);
            c.V0 = c.A0 + c.V0;
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 420u;
            c.V0 = c.A3 + c.V0;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU32(c.V1 - 3592u);
            c.V0 = c.A0 + c.V0;
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 480u;
            c.V0 = c.A3 + c.V0;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU32(c.V1 - 3584u);
            c.V0 = c.A0 + c.V0;
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 540u;
            c.V0 = c.A3 + c.V0;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU32(c.V1 - 3588u);
            c.V0 = c.A0 + c.V0;
            a.WriteU32(c.V0, c.V1);
            // Unless the word at 2148007936 - 3560 equals 4556, the word at 2148007936 - 3576 is
            // cleared in memory. Both the column at +600 and the OR at the end then see 0.
            c.V1 = 2148007936u;
            c.V1 = a.ReadU32(c.V1 - 3560u);
            c.V0 = 4556u;
            /* bne */
            if (c.V1 == c.V0) {
                // A1, set on both paths, becomes the strcpy source 512 bytes past the buffer base
                // loaded above.
                c.A1 = c.A1 + 512u;
            } else {
                c.A1 = c.A1 + 512u;
                c.At = 2148007936u;
                a.WriteU32(c.At - 3576u, 0u);
            }
            c.V0 = c.T0 + 600u;
            c.V0 = c.A3 + c.V0;
            c.V0 = c.A0 + c.V0;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU32(c.V1 - 3576u);
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 660u;
            c.V0 = c.A3 + c.V0;
            c.V0 = c.A0 + c.V0;
            // A0 goes from 4*A1 to 10*A1, so each row's destination in the area at +720 starts 10
            // bytes after the previous row's.
            c.A0 = c.A0 + c.T1;
            c.V1 = 2148007936u;
            c.V1 = a.ReadU32(c.V1 - 3564u);
            c.A0 = c.A0 << 1;
            a.WriteU32(c.V0, c.V1);
            c.V0 = c.T0 + 720u;
            c.V0 = c.A3 + c.V0;
            c.A0 = c.V0 + c.A0;
            // strcpy takes A0 as its destination and A1 as its source, and returns to this
            // address.
            c.RA = 2149265648u;
            SoTN_main.strcpy(c, m);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 16928u);
            c.V1 = 2148007936u;
            c.V1 = a.ReadU32(c.V1 - 3576u);
            // Adds up across calls: each row's word, possibly cleared above, is ORed into a global
            // that the L0 handler of func_801B3164 sets to 0.
            c.V0 = c.V0 | c.V1;
            c.At = 2147745792u;
            a.WriteU32(c.At - 16928u, c.V0);
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        // Function: func_801B3120
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B3120(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Sets the state word of func_801B3164 to 0 and writes -1 to all 15 words of both slot
            // tables. The index-0 table is at 2149318656 - 14112 and the index-1 table 936 bytes
            // after it; each pass writes one word of each.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.At = 2149318656u;
            a.WriteU32(c.At - 20500u, 0u);
            c.A1 = 0u;
            c.A2 = uint.MaxValue;
            c.V0 = 2149318656u;
            c.V0 = c.V0 - 14112u;
            c.A0 = c.V0 + 936u;
            c.V1 = c.V0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // V1 walks the index-0 table and A0 walks the index-1 table, both in 4-byte steps.
                a.WriteU32(c.V1, c.A2);
                a.WriteU32(c.A0, c.A2);
                c.A0 = c.A0 + 4u;
                c.A1 = c.A1 + 1u;
                // The signed counter runs A1 from 0 to 14, so 15 words are written to each table.
                c.V0 = (uint)((int)c.A1 < 15 ? 1 : 0);
                /* bnez */
                if (c.V0 != 0u) {
                    c.V1 = c.V1 + 4u;
                    continue;
                }
                c.V1 = c.V1 + 4u;
                break;
            }
        }

        // Function: func_801B3164
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B3164(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Runs one step of the scan. Handlers move the state word at 2149318656 - 20500 by +1,
            // +2 or -1, or back to 0. Leaving it unchanged makes the next call repeat the step,
            // and the retry word at -20488 limits how often a failing step repeats. V0 is 1 only
            // from L14 and 0 from every other handler that returns through L16.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.SP = c.SP - 80u;
            c.A1 = 2149318656u;
            c.A1 = a.ReadU32(c.A1 - 20500u);
            c.A2 = 2149318656u;
            c.A2 = a.ReadU32(c.A2 - 20496u);
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 31480u;
            // RA and S0 to S3 are saved because the calls and slot loops below overwrite them; L16
            // restores them.
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            a.WriteU32(c.SP + 56u, c.S0);
            c.RA = 2149265816u;
            // On every call, before the state is handled, the state and position words are printed
            // with one format and the retry word with the next.
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149318656u;
            c.A1 = a.ReadU32(c.A1 - 20488u);
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 31496u;
            c.RA = 2149265840u;
            SoTN_main.FntPrint(c, m);
            // Multiplies the position by this constant, keeps the high word, adds the position,
            // shifts right by 3 and subtracts the sign bit. For nonnegative positions this gives
            // position / 15: 17 gives 1, 14 gives 0 and 15 gives 1.
            c.V0 = 2290614272u;
            c.A0 = 2149318656u;
            c.A0 = a.ReadU32(c.A0 - 20496u);
            c.V0 = c.V0 | 34953u;
            long b = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.S1 = c.V0 - c.V1;
            c.S0 = c.S1;
            // S1 becomes position - 15*S0. So S0 is the index (0 or 1 while the position stays
            // below 30) and S1 the slot, 0 to 14, which L7 and L9 use.
            c.V0 = c.S0 << 4;
            c.V0 = c.V0 - c.S0;
            c.V1 = 2149318656u;
            c.V1 = a.ReadU32(c.V1 - 20500u);
            c.S1 = c.A0 - c.V0;
            // The compare is unsigned, so states 8 and up, including a state word that went below
            // 0, skip the table and return 0 with nothing changed.
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            /* beqz */
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                // The handler address is read from a table indexed by the state. A known address
                // jumps to its label; any other address goes through Dispatcher.Call, and the
                // method returns right after.
                c.V0 = a.ReadU32(c.At + 31508u);
                uint e = c.V0;
                if (e <= 2149266292u) {
                    if (e <= 2149265984u) {
                        if (e == 2149265940u) {
                            goto L0;
                        }
                        if (e == 2149265984u) {
                            goto L1;
                        }
                    } else {
                        if (e == 2149266144u) {
                            goto L2;
                        }
                        if (e == 2149266292u) {
                            goto L5;
                        }
                    }
                } else if (e <= 2149266592u) {
                    if (e == 2149266424u) {
                        goto L6;
                    }
                    if (e == 2149266592u) {
                        goto L7;
                    }
                } else {
                    if (e == 2149266792u) {
                        goto L9;
                    }
                    if (e == 2149267024u) {
                        goto L14;
                    }
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
// L0 clears the global that HydrateSaveSummaryEntry ORs into, calls MemcardInit_sel, sets the
// retry word to 5 and moves one state forward through L11.
L0:;
                c.At = 2147745792u;
                a.WriteU32(c.At - 16928u, 0u);
                c.RA = 2149265956u;
                MemcardInit_sel(c, m);
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 20500u);
                c.V1 = 5u;
                c.At = 2149318656u;
                a.WriteU32(c.At - 20488u, c.V1);
                c.V0 = c.V0 + 1u;
                goto L11;
// L1 stores the result of func_800E9880_sel(0, 0) at 2149318656 - 13180; the word 936 bytes
// further on serves index 1. A result of 0 returns 0 with the state unchanged.
L1:;
                c.A0 = 0u;
                c.A1 = 0u;
                c.RA = 2149265996u;
                func_800E9880_sel(c, m);
                c.V1 = c.V0;
                c.A0 = 2149318656u;
                c.A0 = c.A0 - 13180u;
                /* beqz */
                if (c.V1 == 0u) {
                    a.WriteU32(c.A0, c.V1);
                    goto L15;
                }
                a.WriteU32(c.A0, c.V1);
                // A -1 or -3 result costs one retry, and while the new retry word is not -1, L3
                // zeroes the stored result and the step repeats. Example: starting from 5, the
                // sixth failure in a row reaches -1 and the handler goes on. Any other nonzero
                // result goes on at once.
                c.V0 = uint.MaxValue;
                /* beq */
                if (c.V1 == c.V0) {
                    c.V0 = 2149318656u;
                    c.V0 = a.ReadU32(c.V0 - 20488u);
                    c.V0 = c.V0 - 1u;
                    c.At = 2149318656u;
                    a.WriteU32(c.At - 20488u, c.V0);
                    /* bne */
                    if (c.V0 != c.V1) {
                        goto L3;
                    }
                }
                c.V1 = a.ReadU32(c.A0);
                c.V0 = 4294967293u;
                /* bne */
                if (c.V1 != c.V0) {
                    c.V1 = uint.MaxValue;
                } else {
                    c.V1 = uint.MaxValue;
                    c.V0 = 2149318656u;
                    c.V0 = a.ReadU32(c.V0 - 20488u);
                    c.V0 = c.V0 - 1u;
                    c.At = 2149318656u;
                    a.WriteU32(c.At - 20488u, c.V0);
                    /* bne */
                    if (c.V0 != c.V1) {
                        goto L3;
                    }
                }
                // Going on means calling MemcardInit_sel, resetting the retry word to 5 and moving
                // one state forward.
                c.RA = 2149266116u;
                MemcardInit_sel(c, m);
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 20500u);
                c.V1 = 5u;
                c.At = 2149318656u;
                a.WriteU32(c.At - 20488u, c.V1);
                c.V0 = c.V0 + 1u;
                goto L11;
// L2 makes the same checks as L1 for index 1 with func_800E9880_sel(1, 0). When it goes on, L4
// calls MemcardInit_sel and L10 moves forward without resetting the retry word.
L2:;
                c.A0 = 1u;
                c.A1 = 0u;
                c.RA = 2149266156u;
                func_800E9880_sel(c, m);
                c.V1 = c.V0;
                c.A0 = 2149318656u;
                c.A0 = c.A0 - 12244u;
                /* beqz */
                if (c.V1 == 0u) {
                    a.WriteU32(c.A0, c.V1);
                    goto L15;
                }
                a.WriteU32(c.A0, c.V1);
                c.V0 = uint.MaxValue;
                /* beq */
                if (c.V1 == c.V0) {
                    c.V0 = 2149318656u;
                    c.V0 = a.ReadU32(c.V0 - 20488u);
                    c.V0 = c.V0 - 1u;
                    c.At = 2149318656u;
                    a.WriteU32(c.At - 20488u, c.V0);
                    /* bne */
                    if (c.V0 != c.V1) {
                        goto L3;
                    }
                }
                c.V1 = a.ReadU32(c.A0);
                c.V0 = 4294967293u;
                /* bne */
                if (c.V1 != c.V0) {
                    c.V1 = uint.MaxValue;
                    goto L4;
                }
                c.V1 = uint.MaxValue;
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 20488u);
                c.V0 = c.V0 - 1u;
                c.At = 2149318656u;
                a.WriteU32(c.At - 20488u, c.V0);
                /* beq */
                if (c.V0 == c.V1) {
                    goto L4;
                }
// Zeroing the stored result marks the failed attempt before the shared return of 0.
L3:;
                a.WriteU32(c.A0, 0u);
                goto L15;
L4:;
                c.RA = 2149266284u;
                MemcardInit_sel(c, m);
                goto L10;
// L5 scans index 0. A negative MemcardParse_sel(0, 0) result returns 0 and repeats the step;
// otherwise func_801B2E5C(0) returns n and the limit is S2 = 15 - n.
L5:;
                c.A0 = 0u;
                c.A1 = 0u;
                c.RA = 2149266304u;
                MemcardParse_sel(c, m);
                /* bltz */
                if ((int)c.V0 < 0) {
                    c.V0 = 0u;
                    goto L16;
                }
                c.V0 = 0u;
                c.A0 = 0u;
                c.RA = 2149266320u;
                func_801B2E5C(c, m);
                c.S0 = 0u;
                c.S3 = 4294967293u;
                c.V1 = 15u;
                c.S2 = c.V1 - c.V0;
                c.S1 = 2149318656u;
                c.S1 = c.S1 - 14112u;
                // For each slot 0 to 14, a path is built in the frame buffer at SP+24 and passed
                // with the slot to MemcardDetectSave_sel. The slot's word in the index-0 table is
                // then set to -3 below the limit and -2 from it on. Example: n = 3 gives S2 = 12,
                // so slots 0 to 11 hold -3 and 12 to 14 hold -2.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.SP + 24u;
                    c.A1 = c.S0;
                    c.RA = 2149266356u;
                    MakeMemcardPath_sel(c, m);
                    c.A0 = 0u;
                    c.A1 = c.SP + 24u;
                    c.A2 = c.S0;
                    c.RA = 2149266372u;
                    MemcardDetectSave_sel(c, m);
                    // The compare is signed, so n = -1 gives S2 = 16 and every slot -3, while n of
                    // 15 or more gives every slot -2.
                    c.V0 = (uint)((int)c.S0 < (int)c.S2 ? 1 : 0);
                    /* bnez */
                    if (c.V0 != 0u) {
                        a.WriteU32(c.S1, c.S3);
                    } else {
                        a.WriteU32(c.S1, c.S3);
                        c.V0 = 4294967294u;
                        a.WriteU32(c.S1, c.V0);
                    }
                    c.S0 = c.S0 + 1u;
                    c.V0 = (uint)((int)c.S0 < 15 ? 1 : 0);
                    /* bnez */
                    if (c.V0 != 0u) {
                        c.S1 = c.S1 + 4u;
                        continue;
                    }
                    c.S1 = c.S1 + 4u;
                    break;
                }
                // After the scan, MemcardInit_sel runs and L10 moves one state forward.
                c.RA = 2149266416u;
                MemcardInit_sel(c, m);
                goto L10;
// L6 runs the same scan for index 1 with MemcardParse_sel(1, 0), func_801B2E5C(1) and the table
// 936 bytes after the index-0 table.
L6:;
                c.A0 = 1u;
                c.A1 = 0u;
                c.RA = 2149266436u;
                MemcardParse_sel(c, m);
                /* bltz */
                if ((int)c.V0 < 0) {
                    c.V0 = 0u;
                    goto L16;
                }
                c.V0 = 0u;
                c.A0 = 1u;
                c.RA = 2149266452u;
                func_801B2E5C(c, m);
                c.S0 = 0u;
                c.S3 = 4294967293u;
                c.V1 = 15u;
                c.S2 = c.V1 - c.V0;
                c.S1 = 2149318656u;
                c.S1 = c.S1 - 13176u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.SP + 24u;
                    c.A1 = c.S0;
                    c.RA = 2149266488u;
                    MakeMemcardPath_sel(c, m);
                    c.A0 = 1u;
                    c.A1 = c.SP + 24u;
                    c.A2 = c.S0;
                    c.RA = 2149266504u;
                    MemcardDetectSave_sel(c, m);
                    c.V0 = (uint)((int)c.S0 < (int)c.S2 ? 1 : 0);
                    /* bnez */
                    if (c.V0 != 0u) {
                        a.WriteU32(c.S1, c.S3);
                    } else {
                        a.WriteU32(c.S1, c.S3);
                        c.V0 = 4294967294u;
                        a.WriteU32(c.S1, c.V0);
                    }
                    c.S0 = c.S0 + 1u;
                    c.V0 = (uint)((int)c.S0 < 15 ? 1 : 0);
                    /* bnez */
                    if (c.V0 != 0u) {
                        c.S1 = c.S1 + 4u;
                        continue;
                    }
                    c.S1 = c.S1 + 4u;
                    break;
                }
                c.RA = 2149266548u;
                // Sets up the per-slot phase: the position and entry count go back to 0, the retry
                // word to 10, and the state moves one forward.
                MemcardInit_sel(c, m);
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 20500u);
                c.V1 = 10u;
                c.At = 2149318656u;
                a.WriteU32(c.At - 20496u, 0u);
                c.At = 2149318656u;
                a.WriteU32(c.At - 20492u, 0u);
                c.At = 2149318656u;
                a.WriteU32(c.At - 20488u, c.V1);
                c.V0 = c.V0 + 1u;
                goto L11;
// L7 asks IsMemcardBlockUsed_sel about slot S1 of index S0. A result of 0 moves the position on by
// one without reading. At position 30 the state jumps forward by two; at 15, where S0 turns from 0
// to 1, the entry count goes back to 0.
L7:;
                c.A0 = c.S0;
                c.A1 = c.S1;
                c.RA = 2149266604u;
                IsMemcardBlockUsed_sel(c, m);
                /* bnez */
                if (c.V0 != 0u) {
                    c.A0 = c.SP + 24u;
                } else {
                    c.A0 = c.SP + 24u;
                    c.V0 = 2149318656u;
                    c.V0 = a.ReadU32(c.V0 - 20496u);
                    c.V1 = c.V0 + 1u;
                    c.V0 = 30u;
                    c.At = 2149318656u;
                    a.WriteU32(c.At - 20496u, c.V1);
                    /* bne */
                    if (c.V1 != c.V0) {
                        c.V0 = 15u;
                    } else {
                        c.V0 = 15u;
                        c.V0 = 2149318656u;
                        c.V0 = a.ReadU32(c.V0 - 20500u);
                        c.V0 = c.V0 + 2u;
                        c.At = 2149318656u;
                        a.WriteU32(c.At - 20500u, c.V0);
                        c.V0 = 15u;
                    }
                    /* bne */
                    if (c.V1 != c.V0) {
                        c.V0 = 0u;
                        goto L16;
                    }
                    c.V0 = 0u;
                    c.At = 2149318656u;
                    a.WriteU32(c.At - 20492u, 0u);
                    goto L16;
                }
                // For a used slot, the path is built at SP+24, 0 is written at SP+16, and
                // MemcardReadFile_sel receives S0, 0, the path and the buffer at 2148007936 -
                // 4124. A result of 0 moves one state forward.
                c.A1 = c.S1;
                c.RA = 2149266708u;
                MakeMemcardPath_sel(c, m);
                a.WriteU32(c.SP + 16u, 0u);
                c.A0 = c.S0;
                c.A1 = 0u;
                c.A3 = 2148007936u;
                c.A3 = c.A3 - 4124u;
                c.A2 = c.SP + 24u;
                c.RA = 2149266736u;
                MemcardReadFile_sel(c, m);
                /* beqz */
                if (c.V0 == 0u) {
                    c.V1 = uint.MaxValue;
                    goto L10;
                }
                // A nonzero result costs one retry and repeats the step. When the retry word
                // reaches -1, L8 sets the state to 0.
                c.V1 = uint.MaxValue;
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 20488u);
                c.V0 = c.V0 - 1u;
                c.At = 2149318656u;
                a.WriteU32(c.At - 20488u, c.V0);
                /* bne */
                if (c.V0 != c.V1) {
                    c.V0 = 0u;
                    goto L16;
                }
                c.V0 = 0u;
// L8 is shared with L9: running out of retries in either handler sends the state word back to 0.
L8:;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 2149318656u;
                a.WriteU32(c.At - 20500u, 0u);
                c.V0 = 0u;
                goto L16;
// L9 calls MemcardClose_sel(S0). A result of 0 returns 0 and repeats the step. A result of -3
// costs one retry and, while retries remain, goes back one state through L13. Any other result
// stores the slot's entry.
L9:;
                c.A0 = c.S0;
                c.RA = 2149266800u;
                MemcardClose_sel(c, m);
                c.V1 = c.V0;
                /* beqz */
                if (c.V1 == 0u) {
                    c.V0 = 4294967293u;
                    goto L15;
                }
                c.V0 = 4294967293u;
                /* bne */
                if (c.V1 != c.V0) {
                    c.V1 = uint.MaxValue;
                } else {
                    c.V1 = uint.MaxValue;
                    c.V0 = 2149318656u;
                    c.V0 = a.ReadU32(c.V0 - 20488u);
                    c.V0 = c.V0 - 1u;
                    c.At = 2149318656u;
                    a.WriteU32(c.At - 20488u, c.V0);
                    /* bne */
                    if (c.V0 != c.V1) {
                        goto L13;
                    }
                    goto L8;
                }
                // The entry goes into row (entry count) of index S0's block, with slot S1 as its
                // first column; then the retry word becomes 10 and the entry count and the
                // position each rise by one.
                c.A0 = c.S0;
                c.A1 = 2149318656u;
                c.A1 = a.ReadU32(c.A1 - 20492u);
                c.A2 = c.S1;
                c.RA = 2149266880u;
                HydrateSaveSummaryEntry(c, m);
                c.V0 = 10u;
                c.At = 2149318656u;
                a.WriteU32(c.At - 20488u, c.V0);
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 20492u);
                c.V1 = 2149318656u;
                c.V1 = a.ReadU32(c.V1 - 20496u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 + 1u;
                c.At = 2149318656u;
                a.WriteU32(c.At - 20492u, c.V0);
                // Below position 30 the state moves back one so the next slot is handled, and at
                // 15 the entry count restarts so index 1's rows also begin at row 0. At 30 the
                // state moves forward instead. Example: position 14 becomes 15, the count resets
                // and the state drops by one.
                c.V0 = 30u;
                c.At = 2149318656u;
                a.WriteU32(c.At - 20496u, c.V1);
                /* bne */
                if (c.V1 != c.V0) {
                    c.V0 = 15u;
                    goto L12;
                }
                c.V0 = 15u;
// L10 moves the state forward by one and L11 stores the new state; both then return 0.
L10:;
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 20500u);
                c.V0 = c.V0 + 1u;
L11:;
                c.At = 2149318656u;
                a.WriteU32(c.At - 20500u, c.V0);
                c.V0 = 0u;
                goto L16;
L12:;
                if (c.V1 == c.V0) {
                    c.At = 2149318656u;
                    a.WriteU32(c.At - 20492u, 0u);
                }
L13:;
                c.V0 = 2149318656u;
                c.V0 = a.ReadU32(c.V0 - 20500u);
                c.V0 = c.V0 - 1u;
                c.At = 2149318656u;
                a.WriteU32(c.At - 20500u, c.V0);
                c.V0 = 0u;
                goto L16;
// L14 is the only handler that returns 1, and it leaves the state unchanged.
L14:;
                c.V0 = 1u;
                goto L16;
            }
// Reached for states 8 and up and by handlers that have nothing more to do.
L15:;
            c.V0 = 0u;
L16:;
            // Restores the registers saved on entry and releases the 80-byte frame, leaving the
            // result in V0.
            c.RA = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }

        // Function: func_801B367C
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B367C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Sets the state of func_801B3164 to 0 and the position word to A0; unlike
            // func_801B3120, it leaves the slot tables untouched.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.At = 2149318656u;
            a.WriteU32(c.At - 20500u, 0u);
            c.At = 2149318656u;
            a.WriteU32(c.At - 20496u, c.A0);
        }

    }
}
