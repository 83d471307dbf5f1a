/*
 * Runs one update of the entity whose address arrives in A0 (kept in S4), working against a second
 * state block at 2147942400 + 13272 (kept in FP). It builds two 16-bit coordinates from that block
 * and probes a range of table indices with func_801C4144_no4 until one returns nonzero. It then
 * compares this result with the one the previous call saved on the entity, and from that decides
 * whether to spawn children through the dispatched call at 2149376632 and
 * CreateEntityFromEntity_no4. With a nonzero result it may add a scaled table value to the word at
 * FP+0, and it publishes the result and two clamped differences to three words at 2148073472 +
 * 29768, +29772 and +29776. A zero halfword at entity +44 sends the call to InitializeEntity_no4
 * instead of the spawn, push and publish steps. Every call ends by saving its result, coordinates,
 * record offset and probe out-values into entity +124 to +142, and the next call reads them back
 * as the previous call's state.
 */
namespace Recompiled {
    public static partial class SoTN_no4 {
        /// <summary>
        /// Arguments and results pass through the register fields of c, as at every call site
        /// below. S0–S7, FP and RA are saved on entry and restored on exit, so a caller's values in
        /// those registers survive this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityAlucardWaterEffect_no4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // A direct cast, so an IMemory that is not a PSMemory throws InvalidCastException here
            // before any state is touched.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // The halfword read here at +13274 is offset 2 of the FP block (FP is set to
            // 2147942400 + 13272 below). Adding the halfword at +12430 gives the first probe
            // coordinate, stored at SP+24.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13274u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430u);
            c.T0 = 2147942400u;
            // Flag word at +12076. It is kept at SP+56 and re-read from there, because T0 is
            // reused for other values later on.
            c.T0 = a.ReadU32(c.T0 + 12076u);
            // 160-byte frame. Saved registers sit at SP+120..156. Locals: SP+16/18 are filled by
            // the probe, SP+24/32 hold the coordinates, SP+40 the probe result, SP+48 the record
            // offset, SP+56 the flags.
            c.SP = c.SP - 160u;
            a.WriteU32(c.SP + 136u, c.S4);
            // S4 holds the entity pointer for the whole call; its fields +124..+142 carry the
            // previous call's values.
            c.S4 = c.A0;
            a.WriteU32(c.SP + 152u, c.FP);
            // FP points at the tracked block throughout. Its +2 and +6 feed the coordinates, +0 is
            // the word pushed near the end, +8, +12 and +14 steer spawning, and +36 is copied into
            // every child.
            c.FP = 2147942400u;
            c.FP = c.FP + 13272u;
            a.WriteU32(c.SP + 156u, c.RA);
            a.WriteU32(c.SP + 148u, c.S7);
            a.WriteU32(c.SP + 144u, c.S6);
            a.WriteU32(c.SP + 140u, c.S5);
            a.WriteU32(c.SP + 132u, c.S3);
            a.WriteU32(c.SP + 128u, c.S2);
            a.WriteU32(c.SP + 124u, c.S1);
            a.WriteU32(c.SP + 120u, c.S0);
            c.V0 = c.V0 + c.V1;
            // Truncated to 16 bits; it is later read back sign-extended as the probe's second
            // argument.
            a.WriteU16(c.SP + 24u, (ushort)c.V0);
            // S6 and S7 are picked from flag bits 32, 4, 2 and 1 (39 = 32|4|2|1). S6 is a
            // threshold compared with S3 and an offset for child +48 values; S7 lifts the second
            // coordinate, and S7 - S3 shifts children. With none of the bits set, L1 gives S6 =
            // 40, S7 = 25.
            c.V0 = c.T0 & 39u;
            if (c.V0 == 0u) {
                a.WriteU32(c.SP + 56u, c.T0);
                goto L1;
            }
            a.WriteU32(c.SP + 56u, c.T0);
            // Bit 32 gives S6 = 20, or S6 = 10 when bit 4 is also set; S7 is 25 in both cases.
            c.V0 = c.T0 & 32u;
            if (c.V0 == 0u) {
                c.V0 = c.T0 & 4u;
            } else {
                c.V0 = c.T0 & 4u;
                c.S6 = 20u;
                if (c.V0 == 0u) {
                    c.S7 = 25u;
                    goto L3;
                }
                c.S7 = 25u;
                c.S6 = 10u;
                goto L3;
            }
            c.T0 = a.ReadU32(c.SP + 56u);
            // Without bit 32, bit 1 or bit 2 gives S6 = 12, S7 = 5, and this takes precedence over
            // bit 4.
            c.V0 = c.T0 & 3u;
            if (c.V0 == 0u) {
                c.V0 = c.T0 & 4u;
            } else {
                c.V0 = c.T0 & 4u;
                c.S6 = 12u;
                c.S7 = 5u;
                goto L3;
            }
            // With bit 32, 2 and 1 all clear and some bit of 39 set, bit 4 is set, so this reaches
            // L2 with S6 = 20 and S7 = 25.
            if (c.V0 == 0u) {
                c.S2 = 0u;
                goto L4;
            }
            c.S2 = 0u;
            c.S6 = 20u;
            goto L2;
            // Reached from the probe loop on the first nonzero result. S0 is the index that hit.
            // Times 8 it becomes the halfword offset of a 16-byte record in the table at
            // 2149056512 + 3820; for example, index 3 gives 24, a byte offset of 48. Fields at
            // record bytes 0, 6, 8 and 10 are read below as fields 0, 6, 8 and 10.
            L0: ;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S0 = c.S0 << 3;
            a.WriteU16(c.SP + 48u, (ushort)c.S0);
            goto L5;
            L1: ;
            c.S6 = 40u;
            L2: ;
            c.S7 = 25u;
            L3: ;
            c.S2 = 0u;
            L4: ;
            // SP+32 = halfword at FP+6 + halfword at +12434 + S7, so the chosen S7 raises the
            // second coordinate by 5 or by 25.
            c.V0 = a.ReadU16(c.FP + 6u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434u);
            // Entity +48 packs the probe range: the low byte is the first index and the signed
            // high byte is the count. For example, 0x0305 probes indices 5, 6 and 7. A high byte
            // of zero or of 128 and above (negative) skips probing, and SP+40 and SP+48 are not
            // written this call.
            c.S3 = a.ReadU16(c.S4 + 48u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.S7 + c.V0;
            c.S1 = c.S3;
            a.WriteU16(c.SP + 32u, (ushort)c.V0);
            c.V0 = c.S1 << 16;
            c.V0 = (uint)((int)c.V0 >> 24);
            if ((int)c.V0 <= 0) {
                c.S3 = c.S3 & 255u;
            } else {
                c.S3 = c.S3 & 255u;
                c.T0 = a.ReadU16(c.SP + 24u);
                c.S1 = c.V0;
                c.S5 = c.T0 << 16;
                // Each pass calls func_801C4144_no4(index, first coordinate, second coordinate,
                // SP+16), which also fills the halfwords at SP+16 and SP+18. The first nonzero
                // result leaves through L0. If all S1 indices return zero, SP+40 holds zero and
                // SP+48 is not written.
                while (true) {
                    // Poll lets pending interrupts run once per iteration; every loop in this
                    // method does the same.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = c.S3 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.S0;
                    // Both coordinates are passed sign-extended from their 16-bit stack copies,
                    // not as the raw sums.
                    c.A1 = (uint)((int)c.S5 >> 16);
                    c.T0 = a.ReadU16(c.SP + 32u);
                    c.A3 = c.SP + 16u;
                    c.A2 = c.T0 << 16;
                    c.A2 = (uint)((int)c.A2 >> 16);
                    // RA is loaded with the return address the callee expects before every call in
                    // this method.
                    c.RA = 2149406892u;
                    func_801C4144_no4(c, m);
                    // Storing the result as a halfword and reading it back truncates it to 16
                    // bits, so a result with only high bits set counts as a miss.
                    a.WriteU16(c.SP + 40u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.SP + 40u);
                    if (c.V0 != 0u) {
                        c.V0 = c.S2 + 1u;
                        goto L0;
                    }
                    c.V0 = c.S2 + 1u;
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // S2 counts probes as a signed 16-bit value, and the loop ends once it reaches
                    // the count from the high byte.
                    c.V0 = (uint)((int)c.V0 < (int)c.S1 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S3 = c.S3 + 1u;
                }
                c.S3 = c.S3 + 1u;
            }
            // From here S3 is the probe result with bit 15 cleared, so it is 0 after a miss. Bit
            // 15 survives only at SP+40 and, after the save at L23, at +124.
            L5: ;
            c.T0 = a.ReadU16(c.SP + 40u);
            c.V0 = a.ReadU16(c.S4 + 44u);
            c.A0 = c.T0 & 32767u;
            // A zero halfword at +44 takes the branch that calls InitializeEntity_no4 with the
            // data at 2149056512 + 2992 and then only saves state at L23.
            if (c.V0 == 0u) {
                c.S3 = c.A0;
            } else {
                c.S3 = c.A0;
                // The signed halfword at FP+14 selects the spawn case. If it is zero, or flag bit
                // 1 or 2 is set, control goes straight to L10. A negative value runs the block
                // just below; a positive value runs the block after it. Both of those end at L15
                // without reaching L10.
                c.V1 = (uint)(short)a.ReadU16(c.FP + 14u);
                if (c.V1 != 0u) {
                    c.T0 = a.ReadU32(c.SP + 56u);
                    c.V0 = c.T0 & 3u;
                    if (c.V0 != 0u) {
                        goto L10;
                    }
                    if ((int)c.V1 < 0) {
                        // Negative case: it acts only when this call found nothing but the
                        // previous result (+124) was nonzero with its low 15 bits below 17. For
                        // example, 16 qualifies and 17 does not.
                        c.V0 = a.ReadU16(c.SP + 40u);
                        if (c.V0 != 0u) {
                            goto L15;
                        }
                        c.V0 = (uint)(short)a.ReadU16(c.S4 + 124u);
                        if (c.V0 == 0u) {
                            c.S1 = c.V0;
                            goto L15;
                        }
                        c.S1 = c.V0;
                        c.V0 = c.S1 & 32767u;
                        // Bit 15 is masked off first, so a previous result of 0x8005 still passes
                        // as 5.
                        c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
                        if (c.V0 == 0u) {
                            goto L15;
                        }
                        // Builds a 16-bit pattern S2 from the previous record (+136) and the
                        // previous out-values (+140, +142). If +140 < 14: (14 - +140) << 11 plus
                        // field 0 << 8 plus field 6 << 5. Else if +142 < 14: (+142 + 14) << 11
                        // plus field 0 << 8 plus field 8 << 5. Otherwise field 0 << 8 alone. For
                        // example, +140 = 10, field 0 = 2 and field 6 = 3 give 8192 + 512 + 96 =
                        // 8800.
                        c.A0 = (uint)(short)a.ReadU16(c.S4 + 140u);
                        c.S1 = a.ReadU16(c.S4 + 136u);
                        c.V0 = (uint)((int)c.A0 < 14 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V1 = 14u;
                        } else {
                            c.V1 = 14u;
                            c.V1 = c.V1 - c.A0;
                            c.V0 = c.S1 << 16;
                            // << 16 then >> 15 doubles the stored halfword offset into a byte
                            // offset, sign-extended from 16 bits.
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.V1 = c.V1 << 11;
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.A0 = (uint)(short)a.ReadU16(c.At + 3820u);
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = (uint)(short)a.ReadU16(c.At + 3826u);
                            c.A0 = c.A0 << 8;
                            c.V1 = c.V1 + c.A0;
                            c.V0 = c.V0 << 5;
                            c.S2 = c.V1 + c.V0;
                            goto L6;
                        }
                        c.A0 = (uint)(short)a.ReadU16(c.S4 + 142u);
                        c.V0 = (uint)((int)c.A0 < 14 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.A0 = c.A0 + 14u;
                        } else {
                            c.A0 = c.A0 + 14u;
                            c.V0 = c.S1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.A0 = c.A0 << 11;
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V1 = (uint)(short)a.ReadU16(c.At + 3820u);
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = (uint)(short)a.ReadU16(c.At + 3828u);
                            c.V1 = c.V1 << 8;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = c.V0 << 5;
                            c.S2 = c.A0 + c.V0;
                            goto L6;
                        }
                        c.V0 = c.S1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = (uint)(short)a.ReadU16(c.At + 3820u);
                        c.S2 = c.V0 << 8;
                        // S1 takes bits 8–10 of S2 unless they are 0 or 7; in that case it takes
                        // bits 5–7 under the same rule, and otherwise 0. For 8800 (0x2260), bits
                        // 8–10 are 2, so S1 = 2.
                        L6: ;
                        c.V0 = c.S2 >> 8;
                        c.V0 = c.V0 & 7u;
                        c.V1 = c.V0;
                        if (c.V1 == 0u) {
                            c.S1 = c.V0;
                        } else {
                            c.S1 = c.V0;
                            c.V0 = 7u;
                            if (c.V1 != c.V0) {
                                c.V0 = c.S1 << 16;
                                goto L7;
                            }
                            c.V0 = c.S1 << 16;
                        }
                        c.V0 = c.S2 >> 5;
                        c.V0 = c.V0 & 7u;
                        c.V1 = c.V0;
                        if (c.V1 == 0u) {
                            c.S1 = c.V0;
                        } else {
                            c.S1 = c.V0;
                            c.V0 = 7u;
                            if (c.V1 != c.V0) {
                                c.V0 = c.S1 << 16;
                                goto L7;
                            }
                            c.V0 = c.S1 << 16;
                        }
                        c.S1 = 0u;
                        c.V0 = c.S1 << 16;
                        // A nonzero S1 spawns a burst of eight type-25 children; a zero S1 falls
                        // to the single type-23 child below.
                        L7: ;
                        if (c.V0 == 0u) {
                            c.S6 = c.S1 << 4;
                        } else {
                            // S6 is reused here as S1 * 16, an offset added to every child's +48.
                            c.S6 = c.S1 << 4;
                            c.S2 = 0u;
                            // S5 = 2148007936 - 10152 and S5 + 6016 are the two arguments of the
                            // dispatched call. Its V0 becomes the child's address, and zero stops
                            // the burst at L15 with the remaining children not created.
                            c.S5 = 2148007936u;
                            c.S5 = c.S5 - 10152u;
                            // S1 = S7 - S3 is added to each child's +6 halfword after creation.
                            c.S1 = c.S7 - c.S3;
                            while (true) {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.A0 = c.S5;
                                c.A1 = c.S5 + 6016u;
                                c.RA = 2149407340u;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376632u);
                                c.S0 = c.V0;
                                if (c.S0 == 0u) {
                                    c.A0 = 25u;
                                    goto L15;
                                }
                                c.A0 = 25u;
                                c.A1 = c.FP;
                                c.A2 = c.S0;
                                c.RA = 2149407364u;
                                // A0 carries the type (25), A1 the source block FP, and A2 the new
                                // entity S0.
                                CreateEntityFromEntity_no4(c, m);
                                // Child +48 = field 10 of the previous record + S6 + burst index
                                // 0..7. With field 10 = 100 and S1 = 2 the children get 132
                                // through 139.
                                c.T0 = 2149056512u;
                                c.T0 = c.T0 + 3830u;
                                c.V0 = a.ReadU16(c.S4 + 136u);
                                c.V1 = a.ReadU16(c.S0 + 6u);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.T0;
                                c.V0 = a.ReadU16(c.V0);
                                c.V1 = c.V1 + c.S1;
                                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
                                c.V0 = c.V0 + c.S6;
                                c.V0 = c.S2 + c.V0;
                                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                                c.V0 = c.S2 + 1u;
                                c.S2 = c.V0;
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                // FP+36 is read before the loop test, so the store after the break
                                // gives the eighth child the same +36 as the others.
                                c.V1 = a.ReadU16(c.FP + 36u);
                                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                                if (c.V0 == 0u) {
                                    break;
                                }
                                a.WriteU16(c.S0 + 36u, (ushort)c.V1);
                            }
                            a.WriteU16(c.S0 + 36u, (ushort)c.V1);
                            goto L15;
                        }
                        // Single type-23 child. Its +2 is the previous first coordinate (+128)
                        // minus the current +12430 halfword. Its +6 is the previous second
                        // coordinate (+130) minus the previous result's low 15 bits minus the
                        // current +12434 halfword.
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 2149407468u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376632u);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.A0 = 23u;
                            goto L15;
                        }
                        c.A0 = 23u;
                        c.A1 = c.FP;
                        c.A2 = c.S0;
                        c.RA = 2149407492u;
                        CreateEntityFromEntity_no4(c, m);
                        c.V0 = a.ReadU16(c.S4 + 128u);
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU16(c.V1 + 12430u);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V1 = a.ReadU16(c.S4 + 124u);
                        c.V0 = a.ReadU16(c.S4 + 130u);
                        c.A0 = 2147942400u;
                        c.A0 = a.ReadU16(c.A0 + 12434u);
                        c.V1 = c.V1 & 32767u;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - c.A0;
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.FP + 36u);
                        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        // 4294705152 is -262144 as a signed word. Child +48 is S2 + 1 when the
                        // signed word at FP+12 is above that, else S2, where S2 still holds the
                        // pattern from L6.
                        c.V1 = a.ReadU32(c.FP + 12u);
                        c.V0 = 4294705152u;
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = c.S2 + 1u;
                        } else {
                            c.V0 = c.S2 + 1u;
                            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                            goto L15;
                        }
                        a.WriteU16(c.S0 + 48u, (ushort)c.S2);
                        goto L15;
                    }
                    // Positive case: it acts only when this call's result is nonzero with its low
                    // 15 bits below 9, and the previous result (+124) was zero. A0 still holds
                    // those low 15 bits from L5.
                    c.V0 = a.ReadU16(c.SP + 40u);
                    if (c.V0 == 0u) {
                        c.V0 = (uint)((int)c.A0 < 9 ? 1 : 0);
                        goto L15;
                    }
                    c.V0 = (uint)((int)c.A0 < 9 ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto L15;
                    }
                    c.V0 = a.ReadU16(c.S4 + 124u);
                    if (c.V0 != 0u) {
                        goto L15;
                    }
                    // Builds the same pattern as the negative case, but from this call's record
                    // (SP+48) and out-values (SP+16, SP+18).
                    c.A0 = (uint)(short)a.ReadU16(c.SP + 16u);
                    c.V0 = (uint)((int)c.A0 < 14 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V1 = 14u;
                    } else {
                        c.V1 = 14u;
                        c.V1 = c.V1 - c.A0;
                        c.V0 = a.ReadU16(c.SP + 48u);
                        c.V1 = c.V1 << 11;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.A0 = (uint)(short)a.ReadU16(c.At + 3820u);
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = (uint)(short)a.ReadU16(c.At + 3826u);
                        c.A0 = c.A0 << 8;
                        c.V1 = c.V1 + c.A0;
                        c.V0 = c.V0 << 5;
                        c.S2 = c.V1 + c.V0;
                        goto L8;
                    }
                    c.A0 = (uint)(short)a.ReadU16(c.SP + 18u);
                    c.V0 = (uint)((int)c.A0 < 14 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.A0 = c.A0 + 14u;
                    } else {
                        c.A0 = c.A0 + 14u;
                        c.V0 = a.ReadU16(c.SP + 48u);
                        c.A0 = c.A0 << 11;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V1 = (uint)(short)a.ReadU16(c.At + 3820u);
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = (uint)(short)a.ReadU16(c.At + 3828u);
                        c.V1 = c.V1 << 8;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = c.V0 << 5;
                        c.S2 = c.A0 + c.V0;
                        goto L8;
                    }
                    c.V0 = a.ReadU16(c.SP + 48u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = (uint)(short)a.ReadU16(c.At + 3820u);
                    c.S2 = c.V0 << 8;
                    // Uses the same 0-or-7 selection of S1 as at L6.
                    L8: ;
                    c.V0 = c.S2 >> 8;
                    c.V0 = c.V0 & 7u;
                    c.V1 = c.V0;
                    if (c.V1 == 0u) {
                        c.S1 = c.V0;
                    } else {
                        c.S1 = c.V0;
                        c.V0 = 7u;
                        if (c.V1 != c.V0) {
                            c.V0 = c.S1 << 16;
                            goto L9;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    c.V0 = c.S2 >> 5;
                    c.V0 = c.V0 & 7u;
                    c.V1 = c.V0;
                    if (c.V1 == 0u) {
                        c.S1 = c.V0;
                    } else {
                        c.S1 = c.V0;
                        c.V0 = 7u;
                        if (c.V1 != c.V0) {
                            c.V0 = c.S1 << 16;
                            goto L9;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    c.S1 = 0u;
                    c.V0 = c.S1 << 16;
                    L9: ;
                    // Eight type-25 children. S6 is repointed at field 10 of the current record;
                    // the burst ends at L15, where the earlier S6 value is no longer read.
                    if (c.V0 != 0u) {
                        c.S2 = 0u;
                        c.S5 = 2148007936u;
                        c.S5 = c.S5 - 10152u;
                        c.V0 = a.ReadU16(c.SP + 48u);
                        c.V1 = 2149056512u;
                        c.V1 = c.V1 + 3830u;
                        c.V0 = c.V0 << 1;
                        c.S6 = c.V0 + c.V1;
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = c.S5;
                            c.A1 = c.S5 + 6016u;
                            c.RA = 2149407948u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376632u);
                            c.S0 = c.V0;
                            if (c.S0 == 0u) {
                                c.A0 = 25u;
                                goto L15;
                            }
                            c.A0 = 25u;
                            c.A1 = c.FP;
                            c.A2 = c.S0;
                            c.RA = 2149407972u;
                            CreateEntityFromEntity_no4(c, m);
                            // Child +48 = field 10 + S1 * 16 + burst index, and child +6 is
                            // shifted by S7 - S3.
                            c.V0 = a.ReadU16(c.S6);
                            c.V1 = c.S1 << 4;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.S2 + c.V0;
                            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            c.V1 = c.S7 - c.S3;
                            c.V0 = c.V0 + c.V1;
                            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            c.V0 = c.S2 + 1u;
                            c.S2 = c.V0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = a.ReadU16(c.FP + 36u);
                            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            a.WriteU16(c.S0 + 36u, (ushort)c.V1);
                        }
                        a.WriteU16(c.S0 + 36u, (ushort)c.V1);
                        goto L15;
                    }
                    // Single type-23 child. It gets +6 shifted by S7 - S3 and +36 from FP+36, and
                    // its +48 is finally written with S2.
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149408064u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376632u);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 23u;
                        goto L15;
                    }
                    c.A0 = 23u;
                    c.A1 = c.FP;
                    c.A2 = c.S0;
                    c.RA = 2149408088u;
                    CreateEntityFromEntity_no4(c, m);
                    c.V1 = a.ReadU32(c.FP + 12u);
                    c.V0 = 262144u;
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = c.S2 + 1u;
                    } else {
                        c.V0 = c.S2 + 1u;
                        c.V0 = c.S2 + 2u;
                    }
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = c.S7 - c.S3;
                    a.WriteU16(c.S0 + 48u, (ushort)c.S2);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.FP + 36u);
                    a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    goto L15;
                }
                c.T0 = a.ReadU32(c.SP + 56u);
                // The type-24 spawn and the push on FP+0 both run only with flag bit 2 clear and a
                // nonzero result this call.
                L10: ;
                c.V0 = c.T0 & 2u;
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(c.SP + 40u);
                    if (c.V0 != 0u) {
                        // Spawns happen only when the +126 cooldown is zero. A spawn sets it to 8
                        // and L15 takes one off per call, so type-24 children appear at most once
                        // every 8 calls.
                        c.V0 = (uint)(short)a.ReadU16(c.S4 + 126u);
                        if (c.V0 == 0u) {
                            c.S2 = 2149056512u;
                            c.S2 = c.S2 + 3830u;
                            c.V0 = a.ReadU16(c.SP + 48u);
                            c.T0 = a.ReadU16(c.SP + 24u);
                            // Compares this call's first coordinate with the previous one (+128).
                            // When they differ, the branch below runs; when they match, the later
                            // branch runs and also needs field 10 to be nonzero.
                            c.V1 = (uint)(short)a.ReadU16(c.S4 + 128u);
                            c.S5 = c.V0 << 1;
                            c.V0 = c.T0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.At = 2149056512u;
                            c.At = c.At + c.S5;
                            c.S1 = a.ReadU16(c.At + 3830u);
                            if (c.V0 == c.V1) {
                                c.V0 = c.S3 << 16;
                            } else {
                                // Both branches require S6 >= S3 (signed) and both out-values at
                                // SP+16 and SP+18 to be at least 6; failing any check skips to the
                                // push at L12.
                                c.V0 = c.S3 << 16;
                                c.S5 = (uint)((int)c.V0 >> 16);
                                c.S2 = c.S6 & 65535u;
                                c.V0 = (uint)((int)c.S2 < (int)c.S5 ? 1 : 0);
                                if (c.V0 != 0u) {
                                    goto L12;
                                }
                                c.V0 = (uint)(short)a.ReadU16(c.SP + 16u);
                                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                                if (c.V0 != 0u) {
                                    goto L12;
                                }
                                c.V0 = (uint)(short)a.ReadU16(c.SP + 18u);
                                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                                if (c.V0 != 0u) {
                                    goto L12;
                                }
                                c.A0 = 2148007936u;
                                c.A0 = c.A0 - 10152u;
                                c.A1 = c.A0 + 6016u;
                                c.RA = 2149408328u;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376632u);
                                c.S0 = c.V0;
                                if (c.S0 == 0u) {
                                    c.A0 = 24u;
                                    goto L12;
                                }
                                c.A0 = 24u;
                                c.A1 = c.FP;
                                c.A2 = c.S0;
                                c.RA = 2149408352u;
                                CreateEntityFromEntity_no4(c, m);
                                c.V0 = a.ReadU16(c.S0 + 6u);
                                c.V1 = c.S7 - c.S3;
                                c.V0 = c.V0 + c.V1;
                                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                // With FP+8 nonzero, the low part of child +48 is (S6 - S3) >> 3,
                                // with 5 lowered to 4. For example, S6 = 40 and S3 = 0 give 5,
                                // then 4; S6 = 20 and S3 = 4 give 2. With FP+8 zero the low part
                                // is 0.
                                c.V0 = a.ReadU32(c.FP + 8u);
                                if (c.V0 != 0u) {
                                    c.V0 = c.S2 - c.S5;
                                    c.V0 = (uint)((int)c.V0 >> 3);
                                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                                    c.V1 = a.ReadU16(c.S0 + 48u);
                                    c.V0 = 5u;
                                    if (c.V1 == c.V0) {
                                        c.V0 = 4u;
                                        a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                                    }
                                } else {
                                    a.WriteU16(c.S0 + 48u, (ushort)0);
                                }
                                // Final +48 = low part OR field 0 << 8. The child also receives
                                // +136 = record offset and +138 = field 10.
                                c.V0 = a.ReadU16(c.SP + 48u);
                                c.T0 = a.ReadU16(c.SP + 48u);
                                c.V0 = c.V0 << 1;
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.V1 = a.ReadU16(c.At + 3820u);
                                c.V0 = a.ReadU16(c.S0 + 48u);
                                a.WriteU16(c.S0 + 136u, (ushort)c.T0);
                                a.WriteU16(c.S0 + 138u, (ushort)c.S1);
                                c.V1 = c.V1 << 8;
                                c.V0 = c.V0 | c.V1;
                                goto L11;
                            }
                            c.V0 = c.S1 << 16;
                            if (c.V0 == 0u) {
                                c.V1 = c.S3 << 16;
                                goto L12;
                            }
                            c.V1 = c.S3 << 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V0 = c.S6 & 65535u;
                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                            if (c.V0 != 0u) {
                                goto L12;
                            }
                            c.V0 = (uint)(short)a.ReadU16(c.SP + 16u);
                            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                            if (c.V0 != 0u) {
                                goto L12;
                            }
                            c.V0 = (uint)(short)a.ReadU16(c.SP + 18u);
                            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                            if (c.V0 != 0u) {
                                goto L12;
                            }
                            c.A0 = 2148007936u;
                            c.A0 = c.A0 - 10152u;
                            c.A1 = c.A0 + 6016u;
                            c.RA = 2149408564u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149376632u);
                            c.S0 = c.V0;
                            if (c.S0 == 0u) {
                                c.A0 = 24u;
                                goto L12;
                            }
                            c.A0 = 24u;
                            c.A1 = c.FP;
                            c.A2 = c.S0;
                            c.RA = 2149408588u;
                            CreateEntityFromEntity_no4(c, m);
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            c.V1 = c.S7 - c.S3;
                            c.V0 = c.V0 + c.V1;
                            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            // S2 + S5 - 10 is the address of field 0 of the current record (field
                            // 10 sits 10 bytes later), so this child's +48 is field 0 << 8 with no
                            // low part.
                            c.V0 = c.S2 + c.S5;
                            c.V0 = a.ReadU16(c.V0 - 10u);
                            c.T0 = a.ReadU16(c.SP + 48u);
                            a.WriteU16(c.S0 + 138u, (ushort)c.S1);
                            c.V0 = c.V0 << 8;
                            a.WriteU16(c.S0 + 136u, (ushort)c.T0);
                            L11: ;
                            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.FP + 36u);
                            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                            // Restarts the cooldown after either type-24 spawn.
                            c.V0 = 8u;
                            a.WriteU16(c.S4 + 126u, (ushort)c.V0);
                        }
                        // Push step: S1 starts as field 10 of the current record.
                        L12: ;
                        c.V0 = a.ReadU16(c.SP + 40u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.SP + 48u);
                            c.V0 = c.V0 << 1;
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.S1 = a.ReadU16(c.At + 3830u);
                            // (S1 + 4096) & 0xFFFF < 8193 holds exactly when S1, read as a signed
                            // halfword, lies in -4096..4096.
                            c.V0 = c.S1 + 4096u;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)(c.V0 < 8193u ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = c.S3 << 16;
                            } else {
                                // Outside that range and with S3 >= S6, S1 is scaled to 3/4 when
                                // flag bit 1 is set, else to 1/2, both rounding toward zero in 16
                                // bits. For example, 6000 becomes 4500 or 3000.
                                c.V0 = c.S3 << 16;
                                c.V1 = (uint)((int)c.V0 >> 16);
                                c.V0 = c.S6 & 65535u;
                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V0 = c.S1 << 16;
                                } else {
                                    c.V0 = c.S1 << 16;
                                    // Flag bit 1 alone selects the 3/4 factor; bit 2 cannot reach
                                    // here because it already skipped this whole block.
                                    c.T0 = a.ReadU32(c.SP + 56u);
                                    c.V0 = c.T0 & 1u;
                                    if (c.V0 == 0u) {
                                        c.V0 = c.S1 << 16;
                                    } else {
                                        c.V0 = c.S1 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V1 = c.V0 << 1;
                                        c.V1 = c.V1 + c.V0;
                                        if ((int)c.V1 >= 0) {
                                            c.S1 = c.V1 >> 2;
                                            goto L13;
                                        }
                                        c.S1 = c.V1 >> 2;
                                        c.V1 = c.V1 + 3u;
                                        c.S1 = c.V1 >> 2;
                                        goto L13;
                                    }
                                    c.V1 = (uint)((int)c.V0 >> 16);
                                    c.V0 = c.V0 >> 31;
                                    c.V1 = c.V1 + c.V0;
                                    c.S1 = c.V1 >> 1;
                                    goto L13;
                                }
                                // When S3 < S6, S1 becomes S1 * S3 / 80. Multiplying by
                                // 0x66666667, shifting the high word right by 5 and subtracting
                                // the sign bit divides by 80, rounding toward zero. For example,
                                // S1 = 6000 and S3 = 20 give 120000 / 80 = 1500.
                                c.V0 = (uint)((int)c.V0 >> 16);
                                long b = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)b;
                                c.HI = (uint)(b >> 32);
                                c.V1 = c.LO;
                                c.V0 = 1717960704u;
                                c.V0 = c.V0 | 26215u;
                                long e = (long)(int)c.V1 * (long)(int)c.V0;
                                c.LO = (uint)e;
                                c.HI = (uint)(e >> 32);
                                c.V1 = (uint)((int)c.V1 >> 31);
                                c.V0 = c.HI;
                                c.V0 = (uint)((int)c.V0 >> 5);
                                c.S1 = c.V0 - c.V1;
                                // The word at 2147942400 + 12064 gates the push: bit 8 blocks a
                                // negative S1 and bit 4 blocks a positive S1. An S1 of zero never
                                // pushes.
                                L13: ;
                                c.V0 = c.S1 << 16;
                                c.V1 = (uint)((int)c.V0 >> 16);
                                if ((int)c.V1 < 0) {
                                    c.V0 = 2147942400u;
                                    c.V0 = a.ReadU32(c.V0 + 12064u);
                                    c.V0 = c.V0 & 8u;
                                    if (c.V0 == 0u) {
                                        c.V0 = c.S1 << 16;
                                        goto L14;
                                    }
                                    c.V0 = c.S1 << 16;
                                }
                                if ((int)c.V1 <= 0) {
                                    goto L15;
                                }
                                c.V0 = 2147942400u;
                                c.V0 = a.ReadU32(c.V0 + 12064u);
                                c.V0 = c.V0 & 4u;
                                if (c.V0 != 0u) {
                                    c.V0 = c.S1 << 16;
                                    goto L15;
                                }
                                c.V0 = c.S1 << 16;
                                // FP+0 gets S1 * 16 added, since the halfword is moved into the
                                // top of a word by << 16 and then shifted >> 12. For example, 1500
                                // adds 24000.
                                L14: ;
                                c.V1 = a.ReadU32(c.FP);
                                c.V0 = (uint)((int)c.V0 >> 12);
                                c.V0 = c.V0 + c.V1;
                                a.WriteU32(c.FP, c.V0);
                            }
                        }
                    }
                }
                // Cooldown tick, run on every non-initializing call whatever branch was taken
                // above.
                L15: ;
                c.V0 = (uint)(short)a.ReadU16(c.S4 + 126u);
                if (c.V0 == 0u) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1u;
                    a.WriteU16(c.S4 + 126u, (ushort)c.V0);
                }
                // Publishes S3 as a signed word at +29768. It also writes max(S3 - a, 0) at +29772
                // and max(S3 - b, 0) at +29776, with a and b chosen by the same flag bits as S6
                // and S7.
                c.V0 = c.S3 << 16;
                c.T0 = a.ReadU32(c.SP + 56u);
                c.V1 = (uint)((int)c.V0 >> 16);
                c.At = 2148073472u;
                a.WriteU32(c.At + 29768u, c.V1);
                // With none of bits 39 set, a = 16 and b = 48 at the end. Bit 32 with 4 gives 4
                // and 12, bit 32 alone gives 8 and 24, bit 1 or 2 gives 6 and 16, and bit 4 alone
                // gives 8 and 24.
                c.V0 = c.T0 & 39u;
                if (c.V0 == 0u) {
                    c.V0 = c.T0 & 32u;
                } else {
                    c.V0 = c.T0 & 32u;
                    if (c.V0 == 0u) {
                        c.V0 = c.T0 & 4u;
                    } else {
                        c.V0 = c.T0 & 4u;
                        if (c.V0 == 0u) {
                            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                        } else {
                            // Each test is S3 < a + 1, so S3 equal to a writes 0. For example, S3
                            // = 20 with bits 32 and 4 gives 16 and 8.
                            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = c.V1 - 4u;
                            } else {
                                c.V0 = c.V1 - 4u;
                                c.At = 2148073472u;
                                a.WriteU32(c.At + 29772u, c.V0);
                                c.V0 = c.S3 << 16;
                                goto L16;
                            }
                            c.At = 2148073472u;
                            a.WriteU32(c.At + 29772u, 0u);
                            c.V0 = c.S3 << 16;
                            L16: ;
                            c.V1 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V1 < 13 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = c.V1 - 12u;
                                goto L22;
                            }
                            c.V0 = c.V1 - 12u;
                            c.At = 2148073472u;
                            a.WriteU32(c.At + 29776u, c.V0);
                            goto L23;
                        }
                        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = c.V1 - 8u;
                        } else {
                            c.V0 = c.V1 - 8u;
                            c.At = 2148073472u;
                            a.WriteU32(c.At + 29772u, c.V0);
                            c.V0 = c.S3 << 16;
                            goto L17;
                        }
                        c.At = 2148073472u;
                        a.WriteU32(c.At + 29772u, 0u);
                        c.V0 = c.S3 << 16;
                        L17: ;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V1 < 25 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = c.V1 - 24u;
                            goto L20;
                        }
                        c.V0 = c.V1 - 24u;
                        goto L22;
                    }
                    c.T0 = a.ReadU32(c.SP + 56u);
                    c.V0 = c.T0 & 3u;
                    if (c.V0 == 0u) {
                        c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = c.V1 - 6u;
                        } else {
                            c.V0 = c.V1 - 6u;
                            c.At = 2148073472u;
                            a.WriteU32(c.At + 29772u, c.V0);
                            c.V0 = c.S3 << 16;
                            goto L18;
                        }
                        c.At = 2148073472u;
                        a.WriteU32(c.At + 29772u, 0u);
                        c.V0 = c.S3 << 16;
                        L18: ;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V1 < 17 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = c.V1 - 16u;
                            goto L22;
                        }
                        c.V0 = c.V1 - 16u;
                        c.At = 2148073472u;
                        a.WriteU32(c.At + 29776u, c.V0);
                        goto L23;
                    }
                    c.V0 = c.T0 & 4u;
                    if (c.V0 == 0u) {
                        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
                        goto L23;
                    }
                    c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 - 8u;
                    } else {
                        c.V0 = c.V1 - 8u;
                        c.At = 2148073472u;
                        a.WriteU32(c.At + 29772u, c.V0);
                        c.V0 = c.S3 << 16;
                        goto L19;
                    }
                    c.At = 2148073472u;
                    a.WriteU32(c.At + 29772u, 0u);
                    c.V0 = c.S3 << 16;
                    L19: ;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V1 < 25 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 - 24u;
                        goto L22;
                    }
                    c.V0 = c.V1 - 24u;
                    L20: ;
                    c.At = 2148073472u;
                    a.WriteU32(c.At + 29776u, c.V0);
                    goto L23;
                }
                // For example, S3 = 20 with no flag bits writes 4 at +29772 and 0 at +29776.
                c.V0 = (uint)((int)c.V1 < 17 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = c.V1 - 16u;
                } else {
                    c.V0 = c.V1 - 16u;
                    c.At = 2148073472u;
                    a.WriteU32(c.At + 29772u, c.V0);
                    c.V0 = c.S3 << 16;
                    goto L21;
                }
                c.At = 2148073472u;
                a.WriteU32(c.At + 29772u, 0u);
                c.V0 = c.S3 << 16;
                L21: ;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V1 < 49 ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = c.V1 - 48u;
                } else {
                    c.V0 = c.V1 - 48u;
                    c.At = 2148073472u;
                    a.WriteU32(c.At + 29776u, c.V0);
                    goto L23;
                }
                L22: ;
                c.At = 2148073472u;
                a.WriteU32(c.At + 29776u, 0u);
                goto L23;
            }
            // The record at 2149056512 + 2992 is passed in A0 as the initialization data for this
            // entity.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2992u;
            c.RA = 2149409412u;
            InitializeEntity_no4(c, m);
            // Saves this call's result, coordinates, record offset and out-values into +124, +128,
            // +130, +136, +140 and +142 for the next call's comparisons. The initializing path
            // saves them too.
            L23: ;
            c.T0 = a.ReadU16(c.SP + 40u);
            a.WriteU16(c.S4 + 124u, (ushort)c.T0);
            c.T0 = a.ReadU16(c.SP + 24u);
            a.WriteU16(c.S4 + 128u, (ushort)c.T0);
            c.T0 = a.ReadU16(c.SP + 32u);
            a.WriteU16(c.S4 + 130u, (ushort)c.T0);
            c.T0 = a.ReadU16(c.SP + 48u);
            a.WriteU16(c.S4 + 136u, (ushort)c.T0);
            c.V0 = a.ReadU16(c.SP + 16u);
            a.WriteU16(c.S4 + 140u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.SP + 18u);
            a.WriteU16(c.S4 + 142u, (ushort)c.V0);
            // Restores the registers saved on entry and releases the 160-byte frame.
            c.RA = a.ReadU32(c.SP + 156u);
            c.FP = a.ReadU32(c.SP + 152u);
            c.S7 = a.ReadU32(c.SP + 148u);
            c.S6 = a.ReadU32(c.SP + 144u);
            c.S5 = a.ReadU32(c.SP + 140u);
            c.S4 = a.ReadU32(c.SP + 136u);
            c.S3 = a.ReadU32(c.SP + 132u);
            c.S2 = a.ReadU32(c.SP + 128u);
            c.S1 = a.ReadU32(c.SP + 124u);
            c.S0 = a.ReadU32(c.SP + 120u);
            c.SP = c.SP + 160u;
        }
    }
}
