/*
 * Updates the record whose address arrives in A0, working only through the CpuContext registers
 * and the PSMemory view of fixed addresses. It saves the callee-kept registers in a 0xA0-byte
 * frame and picks two limits, S6 and S7, from flag bits at 0x80072F2C. It then probes
 * func_801C4144_nz1 over a span encoded in the record's halfword at +0x30 to get a result and a
 * slot index. If the record's halfword at +0x2C is zero it only calls InitializeEntity_nz1.
 * Otherwise it compares this call's probe with the one stored by the previous call, may create new
 * records through Dispatcher.Call and CreateEntityFromEntity_nz1, may adjust the word at
 * 0x800733D8, and splits the result into the three words at 0x80097448. Every path ends by saving
 * this call's values into the record at +0x7C through +0x8E, and the next call reads them back as
 * its previous state.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_nz1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityAlucardWaterEffect_nz1(CpuContext c, IMemory m)
        {
            // A plain cast, so an IMemory that is not a PSMemory throws InvalidCastException here,
            // before any register or memory is touched.
            var memory = (PSMemory)m;
            // The halfword at 0x800733DA is FP+2 once FP is set below. It is summed with the
            // halfword at 0x8007308E further down and kept at SP+0x18.
            c.V0 = 0x80070000;
            c.V0 = memory.ReadU16(c.V0 + 0x33DA);
            c.V1 = 0x80070000;
            c.V1 = memory.ReadU16(c.V1 + 0x308E);
            c.T0 = 0x80070000;
            // T0 holds the flag word from 0x80072F2C. It is copied to SP+0x38 on both branches
            // below, because T0 is reused as scratch and the flags are reloaded from that slot
            // several times later.
            c.T0 = memory.ReadU32(c.T0 + 0x2F2C);
            // Opens a 0xA0-byte frame. Saved registers sit at SP+0x78 through SP+0x9C, and the
            // locals used below sit at SP+0x10 through SP+0x38.
            c.SP = (uint)((int)c.SP - 0xA0);
            memory.WriteU32(c.SP + 0x88, c.S4);
            // S4 keeps the record base for the whole method. Every access at S4+offset, including
            // the final write-back, goes through it, so S4 must not be reused before the end.
            c.S4 = c.A0;
            memory.WriteU32(c.SP + 0x98, c.FP);
            c.FP = 0x80070000;
            // FP becomes the fixed base 0x800733D8. The method reads it at +2, +6, +8, +0xC, +0xE
            // and +0x24, and may add to the 32-bit word at +0.
            c.FP = unchecked(c.FP + 0x33D8);
            memory.WriteU32(c.SP + 0x9C, c.RA);
            memory.WriteU32(c.SP + 0x94, c.S7);
            memory.WriteU32(c.SP + 0x90, c.S6);
            memory.WriteU32(c.SP + 0x8C, c.S5);
            memory.WriteU32(c.SP + 0x84, c.S3);
            memory.WriteU32(c.SP + 0x80, c.S2);
            memory.WriteU32(c.SP + 0x7C, c.S1);
            memory.WriteU32(c.SP + 0x78, c.S0);
            // The sum is truncated to 16 bits. For example, 0xFFF0 plus 0x20 stores 0x0010 at
            // SP+0x18.
            c.V0 = unchecked(c.V0 + c.V1);
            memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
            // Picks S6 and S7 from the flag bits 0x01, 0x02, 0x04 and 0x20. With none of them set,
            // S6=40 and S7=25. With 0x20 set, S6 is 10 if 0x04 is also set and 20 if not, with
            // S7=25. With 0x01 or 0x02 set (and not 0x20), S6=12 and S7=5. With only 0x04 set,
            // S6=20 and S7=25.
            c.V0 = c.T0 & 0x27;
            if (c.V0 == 0u) {
                memory.WriteU32(c.SP + 0x38, c.T0);
                goto L1;
            }
            memory.WriteU32(c.SP + 0x38, c.T0);
            c.V0 = c.T0 & 0x20;
            if (c.V0 == 0u) {
                c.V0 = c.T0 & 0x4;
            } else {
                c.V0 = c.T0 & 0x4;
                c.S6 = 0x14u;
                if (c.V0 == 0u) {
                    c.S7 = 0x19u;
                    goto L3;
                }
                c.S7 = 0x19u;
                // With both 0x20 and 0x04 set, the S6 of 20 assigned above is replaced by 10
                // before jumping to L3.
                c.S6 = 0xAu;
                goto L3;
            }
            c.T0 = memory.ReadU32(c.SP + 0x38);
            c.V0 = c.T0 & 0x3;
            if (c.V0 == 0u) {
                c.V0 = c.T0 & 0x4;
            } else {
                c.V0 = c.T0 & 0x4;
                c.S6 = 0xCu;
                c.S7 = 0x5u;
                goto L3;
            }
            // This point is reached only when a bit of 0x27 is set but neither 0x20 nor 0x03 is,
            // so 0x04 is set and the code goes on to S6=20 and S7=25 through L2.
            if (c.V0 == 0u) {
                c.S2 = 0x0u;
                goto L4;
            }
            c.S2 = 0x0u;
            c.S6 = 0x14u;
            goto L2;
            // Reached when a probe returned non-zero. S0 still holds the index tried on that pass,
            // and it is stored times 8 at SP+0x30; index 6 stores 48. The record later keeps this
            // value at +0x88.
            L0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S0 = c.S0 << 3;
            memory.WriteU16(c.SP + 0x30, (ushort)c.S0);
            goto L5;
            L1:
            c.S6 = 0x28u;
            L2:
            c.S7 = 0x19u;
            L3:
            c.S2 = 0x0u;
            L4:
            c.V0 = memory.ReadU16(c.FP + 0x6);
            c.V1 = 0x80070000;
            c.V1 = memory.ReadU16(c.V1 + 0x3092);
            c.S3 = memory.ReadU16(c.S4 + 0x30);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.S7 + c.V0);
            c.S1 = c.S3;
            memory.WriteU16(c.SP + 0x20, (ushort)c.V0);
            // The record's halfword at +0x30 packs a count in its high byte and a first index in
            // its low byte. For 0x0305, the loop below tries indices 5, 6 and 7.
            c.V0 = c.S1 << 16;
            c.V0 = (uint)((int)c.V0 >> 24);
            // A high byte of zero or with bit 7 set gives a count of zero or less. The probe loop
            // is then skipped, and SP+0x28 and SP+0x30 are not written by this call.
            if ((int)c.V0 <= 0) {
                c.S3 = c.S3 & 0xFF;
            } else {
                c.S3 = c.S3 & 0xFF;
                c.T0 = memory.ReadU16(c.SP + 0x18);
                c.S1 = c.V0;
                c.S5 = c.T0 << 16;
                // Each pass polls interrupts, then calls func_801C4144_nz1 with the current index.
                // It stops at the first non-zero result or after the count is used up; S2 counts
                // the passes tried.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = c.S3 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    // Arguments are the sign-extended index in A0, the SP+0x18 sum in A1, the
                    // SP+0x20 sum in A2, and in A3 the address SP+0x10. The halfwords at SP+0x10
                    // and SP+0x12 are read later in this method and saved to the record at +0x8C
                    // and +0x8E.
                    c.A0 = c.S0;
                    c.A1 = (uint)((int)c.S5 >> 16);
                    c.T0 = memory.ReadU16(c.SP + 0x20);
                    c.A3 = c.SP + 0x10;
                    c.A2 = c.T0 << 16;
                    c.A2 = (uint)((int)c.A2 >> 16);
                    c.RA = (uint)(0x801B79C0L);
                    func_801C4144_nz1(c, m);
                    // Only the low 16 bits of the result are kept. The value is reread from
                    // SP+0x28, so a result whose low half is zero counts as zero.
                    memory.WriteU16(c.SP + 0x28, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.SP + 0x28);
                    if (c.V0 != 0u) {
                        c.V0 = c.S2 + 0x1u;
                        goto L0;
                    }
                    c.V0 = c.S2 + 0x1u;
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // The pass counter is compared as a signed 16-bit value against the count from
                    // the high byte. The index in S3 advances on both exits, but that value is
                    // replaced at L5 before it is used.
                    c.V0 = ((int)c.V0 < (int)c.S1) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S3 = c.S3 + 0x1u;
                }
                c.S3 = c.S3 + 0x1u;
            }
            L5:
            c.T0 = memory.ReadU16(c.SP + 0x28);
            c.V0 = memory.ReadU16(c.S4 + 0x2C);
            c.A0 = c.T0 & 0x7FFF;
            // A zero halfword at +0x2C sends the method to InitializeEntity_nz1 after the large
            // block. Every path inside the block jumps to L23 and so skips that call.
            if (c.V0 == 0u) {
                c.S3 = c.A0;
            } else {
                c.S3 = c.A0;
                // The sign of the halfword at FP+0xE selects the branch. Negative compares a zero
                // result now with a non-zero one last call. Positive compares a non-zero result
                // now with a zero one last call. Zero goes to L10, as do flag bits 0x01 or 0x02.
                c.V1 = (uint)(short)memory.ReadU16(c.FP + 0xE);
                if (c.V1 != 0u) {
                    c.T0 = memory.ReadU32(c.SP + 0x38);
                    c.V0 = c.T0 & 0x3;
                    if (c.V0 != 0u) {
                        goto L10;
                    }
                    if ((int)c.V1 < 0) {
                        // Continues only if this call's result is zero while the previous call's
                        // result, saved at +0x7C, was non-zero with a masked value of at most 16.
                        // Any other case goes to L15.
                        c.V0 = memory.ReadU16(c.SP + 0x28);
                        if (c.V0 != 0u) {
                            goto L15;
                        }
                        c.V0 = (uint)(short)memory.ReadU16(c.S4 + 0x7C);
                        if (c.V0 == 0u) {
                            c.S1 = c.V0;
                            goto L15;
                        }
                        c.S1 = c.V0;
                        c.V0 = c.S1 & 0x7FFF;
                        c.V0 = ((int)c.V0 < 0x11) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            goto L15;
                        }
                        // Uses the previous call's values: +0x8C and +0x8E are the saved SP+0x10
                        // and SP+0x12, and +0x88 is the saved index times 8. That last value
                        // indexes halfwords of the table at 0x801810D4, and the entries at 0x10DA,
                        // 0x10DC and 0x10DE lie 3, 4 and 5 halfwords past it.
                        c.A0 = (uint)(short)memory.ReadU16(c.S4 + 0x8C);
                        c.S1 = memory.ReadU16(c.S4 + 0x88);
                        c.V0 = ((int)c.A0 < 0xE) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V1 = 0xEu;
                        } else {
                            c.V1 = 0xEu;
                            // When the +0x8C value is below 14, S2 = (14 − it)<<11 + entry<<8 +
                            // entry at 0x10DA<<5. For example, with 10, 1 and 2 this gives 0x2000
                            // + 0x100 + 0x40 = 0x2140.
                            c.V1 = unchecked(c.V1 - c.A0);
                            c.V0 = c.S1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.V1 = c.V1 << 11;
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.A0 = (uint)(short)memory.ReadU16(c.At + 0x10D4);
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.V0 = (uint)(short)memory.ReadU16(c.At + 0x10DA);
                            c.A0 = c.A0 << 8;
                            c.V1 = unchecked(c.V1 + c.A0);
                            c.V0 = c.V0 << 5;
                            c.S2 = unchecked(c.V1 + c.V0);
                            goto L6;
                        }
                        // If +0x8C is 14 or more, the +0x8E value is tried next. Below 14 it gives
                        // (it + 14)<<11 plus the table terms, using 0x10DC in place of 0x10DA.
                        c.A0 = (uint)(short)memory.ReadU16(c.S4 + 0x8E);
                        c.V0 = ((int)c.A0 < 0xE) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.A0 = unchecked(c.A0 + 0xE);
                        } else {
                            c.A0 = unchecked(c.A0 + 0xE);
                            c.V0 = c.S1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.A0 = c.A0 << 11;
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.V1 = (uint)(short)memory.ReadU16(c.At + 0x10D4);
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.V0 = (uint)(short)memory.ReadU16(c.At + 0x10DC);
                            c.V1 = c.V1 << 8;
                            c.A0 = unchecked(c.A0 + c.V1);
                            c.V0 = c.V0 << 5;
                            c.S2 = unchecked(c.A0 + c.V0);
                            goto L6;
                        }
                        // When both saved values are 14 or more, only the base table entry shifted
                        // left by 8 is used.
                        c.V0 = c.S1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.At = 0x80180000;
                        c.At = unchecked(c.At + c.V0);
                        c.V0 = (uint)(short)memory.ReadU16(c.At + 0x10D4);
                        c.S2 = c.V0 << 8;
                        L6:
                        c.V0 = c.S2 >> 8;
                        c.V0 = c.V0 & 0x7;
                        c.V1 = c.V0;
                        if (c.V1 == 0u) {
                            c.S1 = c.V0;
                        } else {
                            c.S1 = c.V0;
                            c.V0 = 0x7u;
                            if (c.V1 != c.V0) {
                                c.V0 = c.S1 << 16;
                                goto L7;
                            }
                            c.V0 = c.S1 << 16;
                        }
                        c.V0 = c.S2 >> 5;
                        c.V0 = c.V0 & 0x7;
                        c.V1 = c.V0;
                        if (c.V1 == 0u) {
                            c.S1 = c.V0;
                        } else {
                            c.S1 = c.V0;
                            c.V0 = 0x7u;
                            if (c.V1 != c.V0) {
                                c.V0 = c.S1 << 16;
                                goto L7;
                            }
                            c.V0 = c.S1 << 16;
                        }
                        c.S1 = 0x0u;
                        c.V0 = c.S1 << 16;
                        L7:
                        if (c.V0 == 0u) {
                            // S6 is overwritten with S1 times 16, which is no longer the flag
                            // limit. A zero S1 goes to the single-record path, and a non-zero S1
                            // goes to the loop that creates up to eight records.
                            c.S6 = c.S1 << 4;
                        } else {
                            c.S6 = c.S1 << 4;
                            c.S2 = 0x0u;
                            // Each pass gets a new record address in V0 from Dispatcher.Call,
                            // using the base 0x8007D858 and that base plus 0x1780. A zero address
                            // ends the loop at once and goes to L15.
                            c.S5 = unchecked((uint)(0x80080000L - 0x27A8));
                            // Every created record has its halfword at +6 shifted by S7 − S3,
                            // using this call's S7 and masked result.
                            c.S1 = unchecked(c.S7 - c.S3);
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A0 = c.S5;
                                c.A1 = unchecked(c.S5 + 0x1780);
                                c.RA = unchecked((uint)(unchecked((int)0x801B7B80)));
                                Dispatcher.Call(c, m, 0x801B038Cu);
                                c.S0 = c.V0;
                                if (c.S0 == 0u) {
                                    c.A0 = 0x2Bu;
                                    goto L15;
                                }
                                c.A0 = 0x2Bu;
                                c.A1 = c.FP;
                                c.A2 = c.S0;
                                c.RA = unchecked((uint)(unchecked((int)0x801B7B98)));
                                // CreateEntityFromEntity_nz1 gets 0x2B in A0, FP in A1 and the new
                                // record in A2. The fields set right after it are written on top
                                // of whatever that call filled in.
                                CreateEntityFromEntity_nz1(c, m);
                                c.T0 = 0x80180000;
                                c.T0 = unchecked(c.T0 + 0x10DE);
                                // The new record's +0x30 gets the 0x10DE table entry (indexed by
                                // the saved +0x88 value) plus S6 plus the pass number. With entry
                                // 0x100 and S6=16, the eight records get 0x110 through 0x117.
                                c.V0 = memory.ReadU16(c.S4 + 0x88);
                                c.V1 = memory.ReadU16(c.S0 + 0x6);
                                c.V0 = c.V0 << 1;
                                c.V0 = unchecked(c.V0 + c.T0);
                                c.V0 = memory.ReadU16(c.V0);
                                c.V1 = unchecked(c.V1 + c.S1);
                                memory.WriteU16(c.S0 + 0x6, (ushort)c.V1);
                                c.V0 = unchecked(c.V0 + c.S6);
                                c.V0 = unchecked(c.S2 + c.V0);
                                memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                                c.V0 = unchecked(c.S2 + 0x1);
                                c.S2 = c.V0;
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V1 = memory.ReadU16(c.FP + 0x24);
                                c.V0 = ((int)c.V0 < 0x8) ? 1u : 0u;
                                if (c.V0 == 0u) {
                                    break;
                                }
                                memory.WriteU16(c.S0 + 0x24, (ushort)c.V1);
                            }
                            // The halfword at FP+0x24 is copied to +0x24 of each record. The last
                            // record is written here because the break skips the copy inside the
                            // loop.
                            memory.WriteU16(c.S0 + 0x24, (ushort)c.V1);
                            goto L15;
                        }
                        // A single record is made with 0x29 in A0. Its +2 and +6 come from the
                        // previous call's saved sums at +0x80 and +0x82, minus the current
                        // halfwords at 0x8007308E and 0x80073092. The previous masked result is
                        // also subtracted from +6.
                        c.A0 = 0x80080000;
                        c.A0 = unchecked(c.A0 - 0x27A8);
                        c.A1 = unchecked(c.A0 + 0x1780);
                        c.RA = unchecked((uint)(unchecked((int)0x801B7C00)));
                        Dispatcher.Call(c, m, 0x801B038Cu);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.A0 = 0x29u;
                            goto L15;
                        }
                        c.A0 = 0x29u;
                        c.A1 = c.FP;
                        c.A2 = c.S0;
                        c.RA = unchecked((uint)(unchecked((int)0x801B7C18)));
                        CreateEntityFromEntity_nz1(c, m);
                        c.V0 = memory.ReadU16(c.S4 + 0x80);
                        c.V1 = 0x80070000;
                        c.V1 = memory.ReadU16(c.V1 + 0x308E);
                        c.V0 = unchecked(c.V0 - c.V1);
                        memory.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                        c.V1 = memory.ReadU16(c.S4 + 0x7C);
                        c.V0 = memory.ReadU16(c.S4 + 0x82);
                        c.A0 = 0x80070000;
                        c.A0 = memory.ReadU16(c.A0 + 0x3092);
                        c.V1 = c.V1 & 0x7FFF;
                        c.V0 = unchecked(c.V0 - c.V1);
                        c.V0 = unchecked(c.V0 - c.A0);
                        memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.FP + 0x24);
                        memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                        // FP+0xC is compared as a signed word with −0x40000. When it is greater,
                        // +0x30 gets S2+1; otherwise it gets S2, which is the packed value
                        // computed before L6.
                        c.V1 = memory.ReadU32(c.FP + 0xC);
                        c.V0 = 0xFFFC0000u;
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V0 = unchecked(c.S2 + 0x1);
                        } else {
                            c.V0 = unchecked(c.S2 + 0x1);
                            memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                            goto L15;
                        }
                        memory.WriteU16(c.S0 + 0x30, (ushort)c.S2);
                        goto L15;
                    }
                    // Continues only if this call's result is non-zero with a masked value of at
                    // most 8 and the previous result at +0x7C was zero. A0 still holds the masked
                    // result from L5 for the compare.
                    c.V0 = memory.ReadU16(c.SP + 0x28);
                    if (c.V0 == 0u) {
                        c.V0 = ((int)c.A0 < 0x9) ? 1u : 0u;
                        goto L15;
                    }
                    c.V0 = ((int)c.A0 < 0x9) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        goto L15;
                    }
                    c.V0 = memory.ReadU16(c.S4 + 0x7C);
                    if (c.V0 != 0u) {
                        goto L15;
                    }
                    // Same packing as the negative branch, but built from this call's halfwords at
                    // SP+0x10 and SP+0x12 and the index times 8 at SP+0x30, not from the saved
                    // fields.
                    c.A0 = (uint)(short)memory.ReadU16(c.SP + 0x10);
                    c.V0 = ((int)c.A0 < 0xE) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V1 = 0xEu;
                    } else {
                        c.V1 = 0xEu;
                        c.V1 = unchecked(c.V1 - c.A0);
                        c.V0 = memory.ReadU16(c.SP + 0x30);
                        c.V1 = c.V1 << 11;
                        c.V0 = c.V0 << 1;
                        c.At = 0x80180000;
                        c.At = unchecked(c.At + c.V0);
                        c.A0 = (uint)(short)memory.ReadU16(c.At + 0x10D4);
                        c.At = 0x80180000;
                        c.At = unchecked(c.At + c.V0);
                        c.V0 = (uint)(short)memory.ReadU16(c.At + 0x10DA);
                        c.A0 = c.A0 << 8;
                        c.V1 = unchecked(c.V1 + c.A0);
                        c.V0 = c.V0 << 5;
                        c.S2 = unchecked(c.V1 + c.V0);
                        goto L8;
                    }
                    c.A0 = (uint)(short)memory.ReadU16(c.SP + 0x12);
                    c.V0 = ((int)c.A0 < 0xE) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.A0 = unchecked(c.A0 + 0xE);
                    } else {
                        c.A0 = unchecked(c.A0 + 0xE);
                        c.V0 = memory.ReadU16(c.SP + 0x30);
                        c.A0 = c.A0 << 11;
                        c.V0 = c.V0 << 1;
                        c.At = 0x80180000;
                        c.At = unchecked(c.At + c.V0);
                        c.V1 = (uint)(short)memory.ReadU16(c.At + 0x10D4);
                        c.At = 0x80180000;
                        c.At = unchecked(c.At + c.V0);
                        c.V0 = (uint)(short)memory.ReadU16(c.At + 0x10DC);
                        c.V1 = c.V1 << 8;
                        c.A0 = unchecked(c.A0 + c.V1);
                        c.V0 = c.V0 << 5;
                        c.S2 = unchecked(c.A0 + c.V0);
                        goto L8;
                    }
                    c.V0 = memory.ReadU16(c.SP + 0x30);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = unchecked(c.At + c.V0);
                    c.V0 = (uint)(short)memory.ReadU16(c.At + 0x10D4);
                    c.S2 = c.V0 << 8;
                    L8:
                    c.V0 = c.S2 >> 8;
                    c.V0 = c.V0 & 0x7;
                    c.V1 = c.V0;
                    if (c.V1 == 0u) {
                        c.S1 = c.V0;
                    } else {
                        c.S1 = c.V0;
                        c.V0 = 0x7u;
                        if (c.V1 != c.V0) {
                            c.V0 = c.S1 << 16;
                            goto L9;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    c.V0 = c.S2 >> 5;
                    c.V0 = c.V0 & 0x7;
                    c.V1 = c.V0;
                    if (c.V1 == 0u) {
                        c.S1 = c.V0;
                    } else {
                        c.S1 = c.V0;
                        c.V0 = 0x7u;
                        if (c.V1 != c.V0) {
                            c.V0 = c.S1 << 16;
                            goto L9;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    c.S1 = 0x0u;
                    c.V0 = c.S1 << 16;
                    L9:
                    if (c.V0 != 0u) {
                        c.S2 = 0x0u;
                        c.S5 = unchecked((uint)(0x80080000L - 0x27A8));
                        c.V0 = memory.ReadU16(c.SP + 0x30);
                        c.V1 = 0x80180000;
                        c.V1 = unchecked(c.V1 + 0x10DE);
                        c.V0 = c.V0 << 1;
                        c.S6 = unchecked(c.V0 + c.V1);
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = c.S5;
                            c.A1 = unchecked(c.S5 + 0x1780);
                            c.RA = unchecked((uint)(unchecked((int)0x801B7DE0)));
                            Dispatcher.Call(c, m, 0x801B038Cu);
                            c.S0 = c.V0;
                            if (c.S0 == 0u) {
                                c.A0 = 0x2Bu;
                                goto L15;
                            }
                            c.A0 = 0x2Bu;
                            c.A1 = c.FP;
                            c.A2 = c.S0;
                            c.RA = unchecked((uint)(unchecked((int)0x801B7DF8)));
                            CreateEntityFromEntity_nz1(c, m);
                            c.V0 = memory.ReadU16(c.S6);
                            c.V1 = c.S1 << 4;
                            c.V0 = unchecked(c.V0 + c.V1);
                            c.V0 = unchecked(c.S2 + c.V0);
                            memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S0 + 0x6);
                            c.V1 = unchecked(c.S7 - c.S3);
                            c.V0 = unchecked(c.V0 + c.V1);
                            memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                            c.V0 = unchecked(c.S2 + 0x1);
                            c.S2 = c.V0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = memory.ReadU16(c.FP + 0x24);
                            c.V0 = ((int)c.V0 < 0x8) ? 1u : 0u;
                            if (c.V0 == 0u) {
                                break;
                            }
                            memory.WriteU16(c.S0 + 0x24, (ushort)c.V1);
                        }
                        memory.WriteU16(c.S0 + 0x24, (ushort)c.V1);
                        goto L15;
                    }
                    c.A0 = 0x80080000;
                    c.A0 = unchecked(c.A0 - 0x27A8);
                    c.A1 = unchecked(c.A0 + 0x1780);
                    c.RA = unchecked((uint)(unchecked((int)0x801B7E3C)));
                    Dispatcher.Call(c, m, 0x801B038Cu);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 0x29u;
                        goto L15;
                    }
                    // The single-record case of the positive branch also uses 0x29. Its +6 is
                    // shifted by S7 − S3 and its +0x24 is copied from FP+0x24.
                    c.A0 = 0x29u;
                    c.A1 = c.FP;
                    c.A2 = c.S0;
                    c.RA = unchecked((uint)(unchecked((int)0x801B7E54)));
                    CreateEntityFromEntity_nz1(c, m);
                    c.V1 = memory.ReadU32(c.FP + 0xC);
                    c.V0 = 0x40000u;
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = unchecked(c.S2 + 0x1);
                    } else {
                        c.V0 = unchecked(c.S2 + 0x1);
                        c.V0 = unchecked(c.S2 + 0x2);
                    }
                    memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 0x6);
                    c.V1 = unchecked(c.S7 - c.S3);
                    memory.WriteU16(c.S0 + 0x30, (ushort)c.S2);
                    c.V0 = unchecked(c.V0 + c.V1);
                    memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.FP + 0x24);
                    memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                    goto L15;
                }
                c.T0 = memory.ReadU32(c.SP + 0x38);
                // Reached when FP+0xE is zero, or when flag bits 0x01 or 0x02 are set with FP+0xE
                // non-zero. T0 holds the flag word on both entries.
                L10:
                c.V0 = c.T0 & 0x2;
                if (c.V0 == 0u) {
                    c.V0 = memory.ReadU16(c.SP + 0x28);
                    if (c.V0 != 0u) {
                        // The halfword at +0x7E is a countdown. Records are only created here
                        // while it is zero, and creating one sets it to 8.
                        c.V0 = (uint)(short)memory.ReadU16(c.S4 + 0x7E);
                        if (c.V0 == 0u) {
                            c.S2 = 0x80180000;
                            c.S2 = unchecked(c.S2 + 0x10DE);
                            c.V0 = memory.ReadU16(c.SP + 0x30);
                            c.T0 = memory.ReadU16(c.SP + 0x18);
                            c.V1 = (uint)(short)memory.ReadU16(c.S4 + 0x80);
                            c.S5 = c.V0 << 1;
                            c.V0 = c.T0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.S5);
                            c.S1 = memory.ReadU16(c.At + 0x10DE);
                            // If this call's SP+0x18 sum differs from the previous one saved at
                            // +0x80, the record's low byte is derived from the gap S6 − S3. If the
                            // sums are equal, the other branch is taken and the low byte is zero.
                            if (c.V0 == c.V1) {
                                c.V0 = c.S3 << 16;
                            } else {
                                c.V0 = c.S3 << 16;
                                c.S5 = (uint)((int)c.V0 >> 16);
                                c.S2 = c.S6 & 0xFFFF;
                                // No record is made if the masked result exceeds S6, or if either
                                // halfword at SP+0x10 or SP+0x12 is below 6. These cases go
                                // straight to L12.
                                c.V0 = ((int)c.S2 < (int)c.S5) ? 1u : 0u;
                                if (c.V0 != 0u) {
                                    goto L12;
                                }
                                c.V0 = (uint)(short)memory.ReadU16(c.SP + 0x10);
                                c.V0 = ((int)c.V0 < 0x6) ? 1u : 0u;
                                if (c.V0 != 0u) {
                                    goto L12;
                                }
                                c.V0 = (uint)(short)memory.ReadU16(c.SP + 0x12);
                                c.V0 = ((int)c.V0 < 0x6) ? 1u : 0u;
                                if (c.V0 != 0u) {
                                    goto L12;
                                }
                                c.A0 = 0x80080000;
                                c.A0 = unchecked(c.A0 - 0x27A8);
                                c.A1 = unchecked(c.A0 + 0x1780);
                                c.RA = unchecked((uint)(unchecked((int)0x801B7F5C)));
                                Dispatcher.Call(c, m, 0x801B038Cu);
                                c.S0 = c.V0;
                                if (c.S0 == 0u) {
                                    c.A0 = 0x2Au;
                                    goto L12;
                                }
                                c.A0 = 0x2Au;
                                c.A1 = c.FP;
                                c.A2 = c.S0;
                                c.RA = unchecked((uint)(unchecked((int)0x801B7F74)));
                                CreateEntityFromEntity_nz1(c, m);
                                c.V0 = memory.ReadU16(c.S0 + 0x6);
                                c.V1 = unchecked(c.S7 - c.S3);
                                c.V0 = unchecked(c.V0 + c.V1);
                                memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                                // If the word at FP+8 is non-zero, +0x30 gets (S6 − S3)>>3, with 5
                                // turned into 4. For example, S6=40 and S3=0 gives 5, stored as 4,
                                // while S3=16 gives 3. A zero FP+8 stores 0.
                                c.V0 = memory.ReadU32(c.FP + 0x8);
                                if (c.V0 != 0u) {
                                    c.V0 = unchecked(c.S2 - c.S5);
                                    c.V0 = (uint)((int)c.V0 >> 3);
                                    memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                                    c.V1 = memory.ReadU16(c.S0 + 0x30);
                                    c.V0 = 0x5u;
                                    if (c.V1 == c.V0) {
                                        c.V0 = 0x4u;
                                        memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                                    }
                                } else {
                                    memory.WriteU16(c.S0 + 0x30, (ushort)0u);
                                }
                                // The new record gets the index times 8 at +0x88 and the 0x10DE
                                // entry at +0x8A. Its +0x30 is the value just stored ORed with the
                                // 0x10D4 entry shifted left by 8.
                                c.V0 = memory.ReadU16(c.SP + 0x30);
                                c.T0 = memory.ReadU16(c.SP + 0x30);
                                c.V0 = c.V0 << 1;
                                c.At = 0x80180000;
                                c.At = unchecked(c.At + c.V0);
                                c.V1 = memory.ReadU16(c.At + 0x10D4);
                                c.V0 = memory.ReadU16(c.S0 + 0x30);
                                memory.WriteU16(c.S0 + 0x88, (ushort)c.T0);
                                memory.WriteU16(c.S0 + 0x8A, (ushort)c.S1);
                                c.V1 = c.V1 << 8;
                                c.V0 = c.V0 | c.V1;
                                goto L11;
                            }
                            // The same-position branch needs a non-zero 0x10DE entry and passes
                            // the same S6 and SP+0x10/SP+0x12 checks before creating a record with
                            // 0x2A.
                            c.V0 = c.S1 << 16;
                            if (c.V0 == 0u) {
                                c.V1 = c.S3 << 16;
                                goto L12;
                            }
                            c.V1 = c.S3 << 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V0 = c.S6 & 0xFFFF;
                            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                            if (c.V0 != 0u) {
                                goto L12;
                            }
                            c.V0 = (uint)(short)memory.ReadU16(c.SP + 0x10);
                            c.V0 = ((int)c.V0 < 0x6) ? 1u : 0u;
                            if (c.V0 != 0u) {
                                goto L12;
                            }
                            c.V0 = (uint)(short)memory.ReadU16(c.SP + 0x12);
                            c.V0 = ((int)c.V0 < 0x6) ? 1u : 0u;
                            if (c.V0 != 0u) {
                                goto L12;
                            }
                            c.A0 = 0x80080000;
                            c.A0 = unchecked(c.A0 - 0x27A8);
                            c.A1 = unchecked(c.A0 + 0x1780);
                            c.RA = unchecked((uint)(unchecked((int)0x801B8048)));
                            Dispatcher.Call(c, m, 0x801B038Cu);
                            c.S0 = c.V0;
                            if (c.S0 == 0u) {
                                c.A0 = 0x2Au;
                                goto L12;
                            }
                            c.A0 = 0x2Au;
                            c.A1 = c.FP;
                            c.A2 = c.S0;
                            c.RA = unchecked((uint)(unchecked((int)0x801B8060)));
                            CreateEntityFromEntity_nz1(c, m);
                            c.V0 = memory.ReadU16(c.S0 + 0x6);
                            c.V1 = unchecked(c.S7 - c.S3);
                            c.V0 = unchecked(c.V0 + c.V1);
                            memory.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                            // S2 + S5 − 10 is 0x801810DE + index×2 − 10, which is the 0x10D4
                            // entry. The low byte of +0x30 is therefore zero on this branch.
                            c.V0 = unchecked(c.S2 + c.S5);
                            c.V0 = memory.ReadU16(c.V0 - 10u);
                            c.T0 = memory.ReadU16(c.SP + 0x30);
                            memory.WriteU16(c.S0 + 0x8A, (ushort)c.S1);
                            c.V0 = c.V0 << 8;
                            memory.WriteU16(c.S0 + 0x88, (ushort)c.T0);
                            // The countdown is set to 8 and L15 lowers it to 7 in this same call,
                            // so the next seven calls skip record creation and the eighth may
                            // create again.
                            L11:
                            memory.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.FP + 0x24);
                            memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                            c.V0 = 0x8u;
                            memory.WriteU16(c.S4 + 0x7E, (ushort)c.V0);
                        }
                        L12:
                        c.V0 = memory.ReadU16(c.SP + 0x28);
                        if (c.V0 != 0u) {
                            c.V0 = memory.ReadU16(c.SP + 0x30);
                            c.V0 = c.V0 << 1;
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.S1 = memory.ReadU16(c.At + 0x10DE);
                            c.V0 = c.S1 + 0x1000;
                            c.V0 = c.V0 & 0xFFFF;
                            c.V0 = (uint)(c.V0 < 0x2001 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = c.S3 << 16;
                            } else {
                                c.V0 = c.S3 << 16;
                                c.V1 = (uint)((int)c.V0 >> 16);
                                c.V0 = c.S6 & 0xFFFF;
                                // When the masked result is below S6, the entry is scaled by
                                // result/80. Otherwise it is scaled by 3/4 if flag bit 0x01 is
                                // set, or by 1/2 if not. Both are truncated toward zero.
                                c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                if (c.V0 != 0u) {
                                    c.V0 = c.S1 << 16;
                                } else {
                                    c.V0 = c.S1 << 16;
                                    c.T0 = memory.ReadU32(c.SP + 0x38);
                                    c.V0 = c.T0 & 0x1;
                                    if (c.V0 == 0u) {
                                        c.V0 = c.S1 << 16;
                                    } else {
                                        c.V0 = c.S1 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V1 = c.V0 << 1;
                                        c.V1 = unchecked(c.V1 + c.V0);
                                        // For a negative product, adding 3 before the shift makes
                                        // the divide by 4 truncate toward zero. Only the low 16
                                        // bits of S1 are used afterwards, so the unsigned shift
                                        // does not change them.
                                        if ((int)c.V1 >= 0) {
                                            c.S1 = c.V1 >> 2;
                                            goto L13;
                                        }
                                        c.S1 = c.V1 >> 2;
                                        c.V1 = unchecked(c.V1 + 3);
                                        c.S1 = c.V1 >> 2;
                                        goto L13;
                                    }
                                    c.V1 = (uint)((int)c.V0 >> 16);
                                    // Adding the sign bit before halving rounds toward zero. For
                                    // example, −0x1001 becomes −0x800, not −0x801.
                                    c.V0 = c.V0 >> 31;
                                    c.V1 = unchecked(c.V1 + c.V0);
                                    c.S1 = c.V1 >> 1;
                                    goto L13;
                                }
                                c.V0 = (uint)((int)c.V0 >> 16);
                                {
                                    // Only the low 32 bits (LO) of entry × result are kept for the
                                    // next step.
                                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)product;
                                    c.HI = (uint)(product >> 32);
                                };
                                c.V1 = c.LO;
                                // Multiplying by 0x66666667, taking HI shifted right by 5, and
                                // subtracting the sign bit divides by 80 with truncation toward
                                // zero. For example, 0x2000 × 40 = 327680 gives 4096.
                                c.V0 = 0x66660000u;
                                c.V0 = c.V0 | 0x6667;
                                {
                                    long product = (long)(int)c.V1 * (long)(int)c.V0;
                                    c.LO = (uint)product;
                                    c.HI = (uint)(product >> 32);
                                };
                                c.V1 = (uint)((int)c.V1 >> 31);
                                c.V0 = c.HI;
                                c.V0 = (uint)((int)c.V0 >> 5);
                                c.S1 = unchecked(c.V0 - c.V1);
                                L13:
                                c.V0 = c.S1 << 16;
                                c.V1 = (uint)((int)c.V0 >> 16);
                                if ((int)c.V1 < 0) {
                                    c.V0 = 0x80070000;
                                    c.V0 = memory.ReadU32(c.V0 + 0x2F20);
                                    c.V0 = c.V0 & 0x8;
                                    if (c.V0 == 0u) {
                                        c.V0 = c.S1 << 16;
                                        goto L14;
                                    }
                                    c.V0 = c.S1 << 16;
                                }
                                if ((int)c.V1 <= 0) {
                                    goto L15;
                                }
                                c.V0 = 0x80070000;
                                c.V0 = memory.ReadU32(c.V0 + 0x2F20);
                                c.V0 = c.V0 & 0x4;
                                if (c.V0 != 0u) {
                                    c.V0 = c.S1 << 16;
                                    goto L15;
                                }
                                c.V0 = c.S1 << 16;
                                L14:
                                c.V1 = memory.ReadU32(c.FP);
                                c.V0 = (uint)((int)c.V0 >> 12);
                                c.V0 = unchecked(c.V0 + c.V1);
                                memory.WriteU32(c.FP, c.V0);
                            }
                        }
                    }
                }
                L15:
                c.V0 = (uint)(short)memory.ReadU16(c.S4 + 0x7E);
                if (c.V0 == 0u) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = unchecked(c.V1 - 0x1);
                    memory.WriteU16(c.S4 + 0x7E, (ushort)c.V0);
                }
                c.V0 = c.S3 << 16;
                c.T0 = memory.ReadU32(c.SP + 0x38);
                c.V1 = (uint)((int)c.V0 >> 16);
                // The masked result is stored as a signed word at 0x80097448. The parts of it
                // above two thresholds chosen by the flags go to 0x8009744C and 0x80097450, each 0
                // when not above its threshold.
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7448, c.V1);
                c.V0 = c.T0 & 0x27;
                if (c.V0 == 0u) {
                    c.V0 = c.T0 & 0x20;
                } else {
                    c.V0 = c.T0 & 0x20;
                    if (c.V0 == 0u) {
                        c.V0 = c.T0 & 0x4;
                    } else {
                        c.V0 = c.T0 & 0x4;
                        if (c.V0 == 0u) {
                            // With flags 0x20 and 0x04 the thresholds are 4 and 12. With 0x20
                            // alone they are 8 and 24, with 0x01 or 0x02 they are 6 and 16, and
                            // with only 0x04 they are 8 and 24.
                            c.V0 = ((int)c.V1 < 0x5) ? 1u : 0u;
                        } else {
                            c.V0 = ((int)c.V1 < 0x5) ? 1u : 0u;
                            if (c.V0 != 0u) {
                                c.V0 = unchecked(c.V1 - 0x4);
                            } else {
                                c.V0 = unchecked(c.V1 - 0x4);
                                c.At = 0x80090000;
                                memory.WriteU32(c.At + 0x744C, c.V0);
                                c.V0 = c.S3 << 16;
                                goto L16;
                            }
                            c.At = 0x80090000;
                            memory.WriteU32(c.At + 0x744C, 0x0u);
                            c.V0 = c.S3 << 16;
                            L16:
                            c.V1 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.V1 < 0xD) ? 1u : 0u;
                            if (c.V0 != 0u) {
                                c.V0 = unchecked(c.V1 - 0xC);
                                goto L22;
                            }
                            c.V0 = unchecked(c.V1 - 0xC);
                            c.At = 0x80090000;
                            memory.WriteU32(c.At + 0x7450, c.V0);
                            goto L23;
                        }
                        c.V0 = ((int)c.V1 < 0x9) ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = unchecked(c.V1 - 0x8);
                        } else {
                            c.V0 = unchecked(c.V1 - 0x8);
                            c.At = 0x80090000;
                            memory.WriteU32(c.At + 0x744C, c.V0);
                            c.V0 = c.S3 << 16;
                            goto L17;
                        }
                        c.At = 0x80090000;
                        memory.WriteU32(c.At + 0x744C, 0x0u);
                        c.V0 = c.S3 << 16;
                        L17:
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V1 < 0x19) ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V0 = unchecked(c.V1 - 0x18);
                            goto L20;
                        }
                        c.V0 = unchecked(c.V1 - 0x18);
                        goto L22;
                    }
                    c.T0 = memory.ReadU32(c.SP + 0x38);
                    c.V0 = c.T0 & 0x3;
                    if (c.V0 == 0u) {
                        c.V0 = ((int)c.V1 < 0x7) ? 1u : 0u;
                    } else {
                        c.V0 = ((int)c.V1 < 0x7) ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = unchecked(c.V1 - 0x6);
                        } else {
                            c.V0 = unchecked(c.V1 - 0x6);
                            c.At = 0x80090000;
                            memory.WriteU32(c.At + 0x744C, c.V0);
                            c.V0 = c.S3 << 16;
                            goto L18;
                        }
                        c.At = 0x80090000;
                        memory.WriteU32(c.At + 0x744C, 0x0u);
                        c.V0 = c.S3 << 16;
                        L18:
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V1 < 0x11) ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = unchecked(c.V1 - 0x10);
                            goto L22;
                        }
                        c.V0 = unchecked(c.V1 - 0x10);
                        c.At = 0x80090000;
                        memory.WriteU32(c.At + 0x7450, c.V0);
                        goto L23;
                    }
                    c.V0 = c.T0 & 0x4;
                    if (c.V0 == 0u) {
                        c.V0 = ((int)c.V1 < 0x9) ? 1u : 0u;
                        goto L23;
                    }
                    c.V0 = ((int)c.V1 < 0x9) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = unchecked(c.V1 - 0x8);
                    } else {
                        c.V0 = unchecked(c.V1 - 0x8);
                        c.At = 0x80090000;
                        memory.WriteU32(c.At + 0x744C, c.V0);
                        c.V0 = c.S3 << 16;
                        goto L19;
                    }
                    c.At = 0x80090000;
                    memory.WriteU32(c.At + 0x744C, 0x0u);
                    c.V0 = c.S3 << 16;
                    L19:
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V1 < 0x19) ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = unchecked(c.V1 - 0x18);
                        goto L22;
                    }
                    c.V0 = unchecked(c.V1 - 0x18);
                    L20:
                    c.At = 0x80090000;
                    memory.WriteU32(c.At + 0x7450, c.V0);
                    goto L23;
                }
                // With none of the flag bits 0x27 set the thresholds are 16 and 48. For example, a
                // result of 50 stores 34 at 0x8009744C and 2 at 0x80097450, while 30 stores 14 and
                // 0.
                c.V0 = ((int)c.V1 < 0x11) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = unchecked(c.V1 - 0x10);
                } else {
                    c.V0 = unchecked(c.V1 - 0x10);
                    c.At = 0x80090000;
                    memory.WriteU32(c.At + 0x744C, c.V0);
                    c.V0 = c.S3 << 16;
                    goto L21;
                }
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x744C, 0x0u);
                c.V0 = c.S3 << 16;
                L21:
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V1 < 0x31) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = unchecked(c.V1 - 0x30);
                } else {
                    c.V0 = unchecked(c.V1 - 0x30);
                    c.At = 0x80090000;
                    memory.WriteU32(c.At + 0x7450, c.V0);
                    goto L23;
                }
                L22:
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7450, 0x0u);
                goto L23;
            }
            // Runs only when +0x2C is zero. It passes 0x80180B4C in A0, then still reaches the
            // write-back at L23.
            c.A0 = 0x80180000;
            c.A0 = unchecked(c.A0 + 0xB4C);
            c.RA = unchecked((uint)(unchecked((int)0x801B8398)));
            InitializeEntity_nz1(c, m);
            L23:
            c.T0 = memory.ReadU16(c.SP + 0x28);
            memory.WriteU16(c.S4 + 0x7C, (ushort)c.T0);
            c.T0 = memory.ReadU16(c.SP + 0x18);
            memory.WriteU16(c.S4 + 0x80, (ushort)c.T0);
            c.T0 = memory.ReadU16(c.SP + 0x20);
            memory.WriteU16(c.S4 + 0x82, (ushort)c.T0);
            c.T0 = memory.ReadU16(c.SP + 0x30);
            memory.WriteU16(c.S4 + 0x88, (ushort)c.T0);
            c.V0 = memory.ReadU16(c.SP + 0x10);
            memory.WriteU16(c.S4 + 0x8C, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.SP + 0x12);
            memory.WriteU16(c.S4 + 0x8E, (ushort)c.V0);
            // Restores the callee-kept registers from the same slots they were saved to, then
            // releases the 0xA0-byte frame.
            c.RA = memory.ReadU32(c.SP + 0x9C);
            c.FP = memory.ReadU32(c.SP + 0x98);
            c.S7 = memory.ReadU32(c.SP + 0x94);
            c.S6 = memory.ReadU32(c.SP + 0x90);
            c.S5 = memory.ReadU32(c.SP + 0x8C);
            c.S4 = memory.ReadU32(c.SP + 0x88);
            c.S3 = memory.ReadU32(c.SP + 0x84);
            c.S2 = memory.ReadU32(c.SP + 0x80);
            c.S1 = memory.ReadU32(c.SP + 0x7C);
            c.S0 = memory.ReadU32(c.SP + 0x78);
            c.SP = (uint)((int)c.SP + 0xA0);
        }
    }
}
