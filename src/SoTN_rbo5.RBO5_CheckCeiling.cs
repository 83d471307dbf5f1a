/*
 * Two collision routines work over 36-byte slot records starting at 0x801D4080 and a table of
 * 4-byte halfword pairs at 0x80181318. Each probe builds A0 and A1 as sign-extended 16-bit sums of
 * the halfwords at 0x800762DA and 0x800762DE plus table and slot offsets. It points A2 at a stack
 * buffer and calls, through Dispatcher.Call, the routine whose address is stored at 0x8003C7BC.
 * The buffer word read back afterwards decides whether bits are ORed into the status word at
 * 0x801D4340 and whether one of the two halfwords is moved by an offset. Both methods save the
 * callee-saved registers they use in their own frame and restore them at L_exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rbo5 {
        // RBO5_CheckCeiling
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO5_CheckCeiling(CpuContext c, IMemory m) {
            // RBO5_CheckCeiling first probes slots 1 to 3, then makes a fallback probe, then runs
            // a second loop over slots 2 and 3. A hit that passes its flag tests ends the method
            // after at most one write to the halfword at S5.
            PSMemory mm = (PSMemory)m;
            // Opens a 112-byte frame in which offsets 72 to 108 hold the saved S0 to S7, FP and
            // RA. SP+16 is the buffer handed to each probe in A2, and its halfword at SP+48 is
            // later read back as an extra offset.
            c.SP -= 112;
            mm.WriteU32(c.SP + 80, c.S2);
            c.S2 = 1;
            mm.WriteU32(c.SP + 92, c.S5);
            // S5 addresses 0x800762DE, the only halfword this method writes; the halfword two
            // bytes below it, at 0x800762DA, is the base of every probe's A0.
            c.S5 = 2147942400u; // 0x80070000
            c.S5 += 25310;
            mm.WriteU32(c.SP + 96, c.S6);
            // S6 addresses the status word at 0x801D4340 that collects result bits; S7 is the word
            // 12 bytes above it.
            c.S6 = 2149384192u; // 0x801D0000
            c.S6 += 17216;
            mm.WriteU32(c.SP + 100, c.S7);
            c.S7 = c.S6 + 12;
            mm.WriteU32(c.SP + 84, c.S3);
            // S3 and S1 track the same slot. S3 starts at 0x801D40A4, which is 0x801D4080 plus S1
            // = 36, so S3 always addresses the flag word of the slot whose halfwords are read at
            // 0x801D0000 + S1 + 16528 and + 16544. Both advance by 36 per slot.
            c.S3 = c.S6 - 668;
            mm.WriteU32(c.SP + 76, c.S1);
            c.S1 = 36;
            mm.WriteU32(c.SP + 88, c.S4);
            // S4 indexes 4-byte entries of the table at 0x80181318, starting at entry 1; S2 counts
            // slots 1 to 3.
            c.S4 = 4;
            mm.WriteU32(c.SP + 108, c.RA);
            mm.WriteU32(c.SP + 104, c.FP);
            mm.WriteU32(c.SP + 72, c.S0);
            // The first loop runs for S2 = 1, 2 and 3 unless a hit exits early, and
            // Interrupts.Poll runs once per pass.
            L_loop:
            Interrupts.Poll(c, m);
            // A slot with bit 0x40 set in its flag word is skipped entirely.
            c.V0 = mm.ReadU32(c.S3);
            c.V0 &= 64;
            if (c.V0 != 0) goto L_nextSlot;
            // 0x801D434C is the same word S7 addresses. When its bit 1 is set and bit 4 of the
            // buffer word at SP+16 is set, the low two bits of that buffer word are cleared; the
            // same step repeats after the probe.
            c.V0 = 2149384192u;
            c.V0 = mm.ReadU32(c.V0 + 17228);
            c.V0 &= 2;
            if (c.V0 != 0) {
                c.V1 = mm.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 16;
                if (c.V0 == 0) {
                    c.V0 = 4294967292u; // 0xFFFFFFFC
                } else {
                    c.V0 = 4294967292u; // 0xFFFFFFFC
                    c.V0 = c.V1 & c.V0;
                    mm.WriteU32(c.SP + 16, c.V0);
                }
            }
            // S0 keeps flags & 0x8801 for L_matchSlot. The probe runs when S0 is exactly 1 or flag
            // bit 0x8000 is set; otherwise control goes straight to L_matchSlot with V0 = 0x801.
            // Example: flags 0x0801 give S0 = 0x801 with bit 0x8000 clear, so no probe is made.
            c.V1 = mm.ReadU32(c.S3);
            c.V0 = 1;
            c.S0 = c.V1 & 34817;
            if (c.S0 == c.V0) {
                c.V0 = c.V1 & 32768;
            } else {
                c.V0 = c.V1 & 32768;
                if (c.V0 == 0) {
                    c.V0 = 2049;
                    goto L_matchSlot;
                }
                c.V0 = 2049;
            }
            // If either low bit of the word at S7 is set, a slot without flag bit 0 is skipped
            // before probing.
            c.V0 = mm.ReadU32(c.S7);
            c.V0 &= 3;
            c.A2 = c.SP + 16;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 1;
                if (c.V0 == 0) goto L_nextSlot;
            }
            // The probe uses A0 = h[0x800762DA] + entry first halfword, and A1 = h[S5] + entry
            // second halfword + the slot's halfword at +16 + 1. The shift pairs keep the low 16
            // bits and sign-extend them; for example, a sum of 0xFFF0 becomes 0xFFF00000 after the
            // left shift and -16 after the arithmetic right shift.
            c.A3 = 0;
            c.A0 = 2147942400u;
            c.A0 = mm.ReadU16(c.A0 + 25306);
            c.At = 2149056512u; // 0x80180000
            c.At += c.S4;
            c.V0 = mm.ReadU16(c.At + 4888);
            c.A1 = mm.ReadU16(c.S5);
            c.At = 2149384192u;
            c.At += c.S1;
            c.V1 = mm.ReadU16(c.At + 16528);
            c.A0 += c.V0;
            c.A0 <<= 16;
            c.At = 2149056512u;
            c.At += c.S4;
            c.V0 = mm.ReadU16(c.At + 4890);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 += c.V0;
            c.A1 += c.V1;
            c.A1 += 1;
            c.A1 <<= 16;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mm.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)c.A1 >> 16);
            // RA carries a return address that differs for each probe call site.
            c.RA = 2149332516u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mm.ReadU32(c.S7);
            c.V0 &= 2;
            if (c.V0 != 0) {
                c.V1 = mm.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 16;
                if (c.V0 == 0) {
                    c.V0 = 4294967292u; // 0xFFFFFFFC
                } else {
                    c.V0 = 4294967292u; // 0xFFFFFFFC
                    c.V0 = c.V1 & c.V0;
                    mm.WriteU32(c.SP + 16, c.V0);
                }
            }
            // Bit 0 of the buffer word selects between the miss branch below and the hit branches,
            // and V1 keeps A0 & 0x803 for the hit tests.
            c.A0 = mm.ReadU32(c.SP + 16);
            c.V0 = c.A0 & 1;
            c.V1 = c.A0 & 2051;
            if (c.V0 == 0) {
                // On a miss, a slot whose flag word is exactly 1 is skipped while the word at
                // 0x800762E4 is positive; otherwise bit 1 is ORed into the status word.
                c.V1 = mm.ReadU32(c.S3);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = 2147942400u;
                    c.V0 = mm.ReadU32(c.V0 + 25316);
                    if ((int)c.V0 > 0) goto L_nextSlot;
                }
                c.V0 = mm.ReadU32(c.S6);
                c.V0 |= 2;
                mm.WriteU32(c.S6, c.V0);
                // If the status word already has bit 0 set, the method ends without writing the
                // halfword.
                c.V0 &= 1;
                if (c.V0 != 0) goto L_exit;
                // The value stored at S5 is h[S5] plus the slot's halfword at +16 when flag bit
                // 0x8000 is set, or plus its halfword at +32 otherwise.
                c.At = 2149384192u;
                c.At += c.S1;
                c.V0 = mm.ReadU32(c.At + 16512);
                c.V0 &= 32768;
                if (c.V0 != 0) {
                    c.V0 = mm.ReadU16(c.S5);
                    c.At = 2149384192u;
                    c.At += c.S1;
                    c.V1 = mm.ReadU16(c.At + 16528);
                    c.V0 += c.V1;
                    goto L_storeY;
                }
                c.V0 = mm.ReadU16(c.S5);
                c.At = 2149384192u;
                c.At += c.S1;
                c.V1 = mm.ReadU16(c.At + 16544);
                c.V0 += c.V1;
                goto L_storeY;
            }
            // Hits whose buffer word has (A0 & 0x803) == 0x801 are handled per slot; other hits
            // fall to L_matchSlot with V0 = 0x801.
            c.V0 = 2049;
            if (c.V1 == c.V0) {
                // Only slot 1 takes this path. It ORs 0x802 plus bits 12 to 14 of the buffer word,
                // moved down to bits 8 to 10, into the status word; for example, A0 = 0x3801 gives
                // (0x3801 >> 4) & 0x700 = 0x300, so 0xB02 is ORed in. It then adds 1 + the slot's
                // halfword at +16 + the buffer halfword at SP+48 to h[S5].
                c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = c.A0 >> 4;
                    c.V1 = mm.ReadU32(c.S6);
                    c.V0 &= 1792;
                    c.V1 |= 2050;
                    c.V1 |= c.V0;
                    mm.WriteU32(c.S6, c.V1);
                    c.V1 &= 1;
                    if (c.V1 != 0) goto L_exit;
                    c.V0 = mm.ReadU16(c.S5);
                    c.At = 2149384192u;
                    c.At += c.S1;
                    c.V1 = mm.ReadU16(c.At + 16528);
                    c.A0 = mm.ReadU16(c.SP + 48);
                    c.V0 += 1;
                    c.V1 += c.A0;
                    goto L_addOffset;
                }
                c.V0 = 2u;
                // Slot 2 copies the buffer word to 0x801D4038 and the word at 0x801D4048 to
                // 0x801D4040 when A0 & 0x4801 equals V1, which is 0x801 here, so bit 0x4000 must
                // be clear. Slot 3 does the same into 0x801D405C and 0x801D4064 when all of 0x4801
                // is set. Neither copy ends the loop.
                if (c.S2 == c.V0) {
                    c.V0 = c.A0 & 18433;
                    if (c.V0 == c.V1) {
                        c.V0 = 2149384192u;
                        c.V0 = mm.ReadU32(c.V0 + 16456);
                        c.At = 2149384192u;
                        mm.WriteU32(c.At + 16440, c.A0);
                        c.At = 2149384192u;
                        mm.WriteU32(c.At + 16448, c.V0);
                    }
                }
                c.V0 = 3u;
                if (c.S2 == c.V0) {
                    c.V1 = c.A0 & 18433;
                    c.V0 = 18433u;
                    if (c.V1 == c.V0) {
                        c.V0 = 2149384192u;
                        c.V0 = mm.ReadU32(c.V0 + 16492);
                        c.At = 2149384192u;
                        mm.WriteU32(c.At + 16476, c.A0);
                        c.At = 2149384192u;
                        mm.WriteU32(c.At + 16484, c.V0);
                    }
                }
                c.V0 = 2049u;
            }
            // Control reaches here with V0 = 0x801 from either path. Only slot 1 with flags &
            // 0x8801 == 0x801 acts: it ORs 0x802 plus (flags >> 4) & 0x700 into the status word
            // and adds the slot's halfword at +32 to h[S5].
            L_matchSlot:
            if (c.S0 != c.V0) {
                c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = mm.ReadU32(c.S6);
                    c.V1 = mm.ReadU32(c.S3);
                    c.V0 |= 2050;
                    c.V1 >>= 4;
                    c.V1 &= 1792;
                    c.V0 |= c.V1;
                    mm.WriteU32(c.S6, c.V0);
                    c.V0 &= 1;
                    if (c.V0 != 0) goto L_exit;
                    c.V0 = mm.ReadU16(c.S5);
                    c.At = 2149384192u;
                    c.At += c.S1;
                    c.V1 = mm.ReadU16(c.At + 16544);
                    c.V0 += c.V1;
                    goto L_storeY;
                }
            }
            // Steps to the next 36-byte slot and 4-byte table entry; after slot 3 the fallback
            // probe runs.
            L_nextSlot:
            c.S3 += 36;
            c.S1 += 36;
            c.S2 += 1;
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 != 0) {
                c.S4 += 4;
                goto L_loop;
            }
            c.S4 += 4;
            // The fallback is skipped when the word at 0x800762E4 is positive. Its probe uses
            // table entry 0 with A1 = h[S5] + entry second halfword - 10 and no slot offset, and a
            // hit ends the method with nothing written.
            c.V0 = 2147942400u;
            c.V0 = mm.ReadU32(c.V0 + 25316);
            c.A2 = c.SP + 16;
            if ((int)c.V0 > 0) goto L_exit;
            c.S0 = 2149056512u;
            c.S0 += 4888u;
            c.A3 = 0;
            c.A0 = 2147942400u;
            c.A0 = mm.ReadU16(c.A0 + 25306);
            c.V0 = mm.ReadU16(c.S0);
            c.A1 = mm.ReadU16(c.S5);
            c.A0 += c.V0;
            c.A0 <<= 16;
            c.V0 = 2149056512u;
            c.V0 = mm.ReadU16(c.V0 + 4890);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 += c.V0;
            c.A1 -= 10;
            c.A1 <<= 16;
            c.V0 = 2147745792u;
            c.V0 = mm.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149333120u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mm.ReadU32(c.SP + 16);
            c.V0 &= 1;
            // The second loop restarts S2 at 2 and S1 at 72, so it covers slots 2 and 3. S3 and S4
            // point directly at the two halfwords of table entry 2 and step by 4.
            c.S2 = 2;
            if (c.V0 != 0) goto L_exit;
            // For the whole loop, S7 addresses slot 3's flag word at 0x801D40EC, and S7 - 36
            // addresses slot 2's.
            c.S7 = 2149384192u;
            c.S7 += 16620u;
            c.S1 = 72;
            c.S4 = c.S0 + 10;
            c.S3 = c.S0 + 8;
            L_sideLoop:
            Interrupts.Poll(c, m);
            // When both slot 2 and slot 3 have flag bit 0x800 set, the method ends.
            c.V0 = mm.ReadU32(c.S7);
            c.V0 &= 2048;
            if (c.V0 != 0) {
                c.V0 = mm.ReadU32(c.S7 - 36);
                c.V0 &= 2048;
                if (c.V0 != 0) goto L_exit;
            }
            c.At = 2149384192u;
            c.At += c.S1;
            // FP is the value ORed into the status word on a hit: 0x802 plus (flags >> 4) & 0x700.
            // A slot without flag bit 0x800 is skipped.
            c.S0 = mm.ReadU32(c.At + 16512);
            c.V0 = c.S0 >> 4;
            c.V0 &= 1792;
            c.FP = c.V0 + 2050;
            c.V0 = c.S0 & 2048;
            if (c.V0 == 0) {
                c.V0 = 2;
                goto L_nextSide;
            }
            c.V0 = 2;
            c.A0 = 0;
            // Slot 2 expects flag bit 0x4000 set and uses slot 2's halfword at +4, with V1 = that
            // value + 8. Slot 3 expects the bit clear and uses its own halfword at +12, with V1 =
            // 8 - that value. Example: a halfword of 0xFFFA (-6) gives V1 = 2 for slot 2 and 14
            // for slot 3.
            if (c.S2 == c.V0) {
                c.A0 = 16384;
                c.V0 = (uint)(short)mm.ReadU16(c.S7 - 32);
                c.A1 = mm.ReadU16(c.S7 - 32);
                c.V1 = c.V0 + 8;
                goto L_checkDir;
            }
            c.V0 = 8;
            c.V1 = (uint)(short)mm.ReadU16(c.S7 + 12);
            c.A1 = mm.ReadU16(c.S7 + 12);
            c.V1 = c.V0 - c.V1;
            L_checkDir:
            c.V0 = c.S0 & 16384;
            c.A2 = c.SP + 16;
            if (c.V0 != c.A0) goto L_checkBody;
            c.A0 = 2147942400u;
            c.A0 = mm.ReadU16(c.A0 + 25306);
            c.V0 = mm.ReadU16(c.S3);
            c.A3 = 0;
            c.A0 += c.V0;
            c.A0 = c.A1 + c.A0;
            c.A0 <<= 16;
            c.A1 = mm.ReadU16(c.S5);
            c.V0 = mm.ReadU16(c.S4);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 += c.V0;
            c.A1 <<= 16;
            c.V0 = 2147745792u;
            c.V0 = mm.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149333364u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mm.ReadU32(c.SP + 16);
            c.V0 &= 1;
            if (c.V0 == 0) goto L_nextSide;
            c.V0 = mm.ReadU32(c.S6);
            c.V0 = c.FP | c.V0;
            mm.WriteU32(c.S6, c.V0);
            c.V0 &= 1;
            if (c.V0 != 0) goto L_exit;
            c.V0 = mm.ReadU16(c.S5);
            c.V1 = mm.ReadU16(c.SP + 48);
            // This shared tail is also entered from the slot-1 hit path, with V0 and V1 prepared
            // there.
            L_addOffset:
            c.V0 += c.V1;
            L_storeY:
            mm.WriteU16(c.S5, (ushort)c.V0);
            goto L_exit;
            // When bit 0x4000 does not match, a probe runs only if V1 is positive and flag bit 0
            // is set, and A1 also gets the slot's halfword at +8.
            L_checkBody:
            c.V0 = c.S0 & 1;
            if ((int)c.V1 > 0 && c.V0 != 0) {
                c.A3 = 0;
                c.A0 = 2147942400u;
                c.A0 = mm.ReadU16(c.A0 + 25306);
                c.V0 = mm.ReadU16(c.S3);
                c.At = 2149384192u;
                c.At += c.S1;
                c.V1 = mm.ReadU16(c.At + 16520);
                c.A0 += c.V0;
                c.A0 = c.A1 + c.A0;
                c.A0 <<= 16;
                c.A1 = mm.ReadU16(c.S5);
                c.V0 = mm.ReadU16(c.S4);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 += c.V0;
                c.A1 += c.V1;
                c.A1 <<= 16;
                c.V0 = 2147745792u;
                c.V0 = mm.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149333536u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mm.ReadU32(c.SP + 16);
                c.V0 &= 1;
                // Here the status word is tested before the OR. h[S5] gets the buffer halfword
                // plus the slot's +8 halfword only while status bit 0 is clear, and FP is ORed in
                // either way before exiting.
                if (c.V0 != 0) {
                    c.V0 = mm.ReadU32(c.S6);
                    c.V0 &= 1;
                    if (c.V0 == 0) {
                        c.V0 = mm.ReadU16(c.SP + 48);
                        c.At = 2149384192u;
                        c.At += c.S1;
                        c.A0 = mm.ReadU16(c.At + 16520);
                        c.V1 = mm.ReadU16(c.S5);
                        c.V0 += c.A0;
                        c.V1 += c.V0;
                        mm.WriteU16(c.S5, (ushort)c.V1);
                    }
                    c.V0 = mm.ReadU32(c.S6);
                    c.V0 = c.FP | c.V0;
                    mm.WriteU32(c.S6, c.V0);
                    goto L_exit;
                }
            }
            // A miss moves on to slot 3; after slot 3 the method falls through to the restore.
            L_nextSide:
            c.S1 += 36;
            c.S4 += 4;
            c.S2 += 1;
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 != 0) {
                c.S3 += 4;
                goto L_sideLoop;
            }
            c.S3 += 4;
            L_exit:
            c.RA = mm.ReadU32(c.SP + 108);
            c.FP = mm.ReadU32(c.SP + 104);
            c.S7 = mm.ReadU32(c.SP + 100);
            c.S6 = mm.ReadU32(c.SP + 96);
            c.S5 = mm.ReadU32(c.SP + 92);
            c.S4 = mm.ReadU32(c.SP + 88);
            c.S3 = mm.ReadU32(c.SP + 84);
            c.S2 = mm.ReadU32(c.SP + 80);
            c.S1 = mm.ReadU32(c.SP + 76);
            c.S0 = mm.ReadU32(c.SP + 72);
            c.SP += 112;
            return;
        }
        // RBO5_CheckWallRight
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO5_CheckWallRight(CpuContext c, IMemory m) {
            // RBO5_CheckWallRight writes the halfword at 0x800762DA (S6) instead of 0x800762DE. It
            // scans seven 36-byte rows whose flag words start at 0x801D4110, using table entries
            // from 0x80181338, and a push ORs 4 into the status word at 0x801D4340 (S5).
            PSMemory mm = (PSMemory)m;
            c.V0 = 2149384192u; // 0x801D0000
            c.V0 = mm.ReadU32(c.V0 + 17220);
            c.SP -= 96;
            mm.WriteU32(c.SP + 84, c.S7);
            c.S7 = 2147942400u; // 0x80070000
            c.S7 += 25310u;
            mm.WriteU32(c.SP + 80, c.S6);
            mm.WriteU32(c.SP + 76, c.S5);
            c.S5 = 2149384192u;
            c.S5 += 17216u;
            mm.WriteU32(c.SP + 88, c.RA);
            mm.WriteU32(c.SP + 72, c.S4);
            mm.WriteU32(c.SP + 68, c.S3);
            mm.WriteU32(c.SP + 64, c.S2);
            mm.WriteU32(c.SP + 60, c.S1);
            mm.WriteU32(c.SP + 56, c.S0);
            // S0 is the word at 0x801D4344 masked with 0xCC03. For 0x8003, 0x803 or 0x8803, the
            // value 4 is ORed into the status word and the method ends without a scan; any other
            // value starts the scan with S1 = 0.
            c.S0 = c.V0 & 52227;
            c.V0 = 32771u;
            // S6 addresses 0x800762DA, the halfword this method writes, while S7 at 0x800762DE is
            // only read.
            c.S6 = c.S7 - 4;
            if (c.S0 != c.V0) {
                c.V0 = 2051u;
                if (c.S0 == c.V0) {
                    c.V0 = 34819u;
                } else {
                    c.V0 = 34819u;
                    c.S1 = 0;
                    if (c.S0 != c.V0) goto L_scanStart;
                }
            }
            c.V0 = mm.ReadU32(c.S5);
            c.V0 |= 4;
            mm.WriteU32(c.S5, c.V0);
            goto L_exit;
            // Reached when a probe misses: ORs 4 into the status word and adds the current row's
            // halfword at 0x801D4114 + S4 to h[S6].
            L_blocked:
            Interrupts.Poll(c, m);
            c.V0 = mm.ReadU32(c.S5);
            c.V0 |= 4;
            mm.WriteU32(c.S5, c.V0);
            c.V0 = mm.ReadU16(c.S6);
            c.At = 2149384192u;
            c.At += c.S4;
            c.V1 = mm.ReadU16(c.At + 16660);
            c.V0 += c.V1;
            goto L_storeX;
            L_scanStart:
            c.S2 = c.S5 - 556;
            c.S4 = 0;
            c.S3 = 0;
            L_scanLoop:
            Interrupts.Poll(c, m);
            c.At = 2149384192u;
            c.At += c.S4;
            c.V0 = mm.ReadU32(c.At + 16656);
            // Only these seven values of flags & 0xC803 lead to a probe; any other value goes
            // straight to the kind checks with V1 = flags & 0xC800.
            c.S0 = c.V0 & 51203;
            c.A2 = c.SP + 16;
            c.V0 = 49153u;
            if (c.S0 == c.V0) goto L_probe;
            c.V0 = 49155u;
            if (c.S0 == c.V0) goto L_probe;
            c.V0 = 18433u;
            if (c.S0 == c.V0) goto L_probe;
            c.V0 = 18435u;
            if (c.S0 == c.V0) goto L_probe;
            c.V0 = 32771u;
            if (c.S0 == c.V0) goto L_probe;
            c.V0 = 2051u;
            if (c.S0 == c.V0) goto L_probe;
            c.V0 = 3;
            c.V1 = c.S0 & 51200;
            if (c.S0 != c.V0) goto L_checkKind;
            L_probe:
            c.A3 = 0;
            c.A0 = mm.ReadU16(c.S6);
            c.At = 2149056512u; // 0x80180000
            c.At += c.S3;
            c.V0 = mm.ReadU16(c.At + 4920);
            c.V1 = mm.ReadU16(c.S2);
            c.A1 = mm.ReadU16(c.S7);
            c.A0 += c.V0;
            c.A0 += c.V1;
            c.A0 -= 1;
            c.A0 <<= 16;
            c.At = 2149056512u;
            c.At += c.S3;
            c.V0 = mm.ReadU16(c.At + 4922);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 += c.V0;
            c.A1 <<= 16;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mm.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149334048u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mm.ReadU32(c.SP + 16);
            c.V0 &= 1;
            c.V1 = c.S0 & 51200;
            if (c.V0 == 0) goto L_blocked;
            L_checkKind:
            c.V0 = 32768u;
            if (c.V1 == c.V0) {
                c.V1 = c.S0 & 51200;
                if (c.S1 == 0) goto L_checkSide;
                c.V1 = 2149384192u;
                c.V1 = mm.ReadU32(c.V1 + 16656);
                c.V0 = c.V1 & 2048;
                if (c.V0 != 0) {
                    c.V0 = c.V1 & 34818;
                    goto L_push;
                }
                c.V0 = c.V1 & 34818;
                if (c.V0 == 0) goto L_push;
            }
            c.V1 = c.S0 & 51200;
            L_checkSide:
            c.V0 = 2048;
            if (c.V1 != c.V0) {
                c.V0 = 6;
                goto L_nextRow;
            }
            c.V0 = 6;
            if (c.S1 == c.V0) goto L_nextRow;
            c.V1 = 2149384192u;
            c.V1 = mm.ReadU32(c.V1 + 16872);
            c.V0 = c.V1 & 32768;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 34818;
            } else {
                c.V0 = c.V1 & 34818;
                if (c.V0 != 0) goto L_nextRow;
            }
            L_push:
            c.V0 = mm.ReadU32(c.S5);
            c.V0 |= 4;
            mm.WriteU32(c.S5, c.V0);
            c.V0 = mm.ReadU16(c.S6);
            c.V1 = mm.ReadU16(c.S2);
            c.V0 += c.V1;
            L_storeX:
            mm.WriteU16(c.S6, (ushort)c.V0);
            goto L_exit;
            L_nextRow:
            c.S2 += 36;
            c.S4 += 36;
            c.S1 += 1;
            c.V0 = (uint)((int)c.S1 < 7 ? 1 : 0);
            if (c.V0 != 0) {
                c.S3 += 4;
                goto L_scanLoop;
            }
            c.S3 += 4;
            L_exit:
            c.RA = mm.ReadU32(c.SP + 88);
            c.S7 = mm.ReadU32(c.SP + 84);
            c.S6 = mm.ReadU32(c.SP + 80);
            c.S5 = mm.ReadU32(c.SP + 76);
            c.S4 = mm.ReadU32(c.SP + 72);
            c.S3 = mm.ReadU32(c.SP + 68);
            c.S2 = mm.ReadU32(c.SP + 64);
            c.S1 = mm.ReadU32(c.SP + 60);
            c.S0 = mm.ReadU32(c.SP + 56);
            c.SP += 96;
            return;
        }
    }
}
