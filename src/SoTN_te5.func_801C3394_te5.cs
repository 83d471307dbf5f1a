/*
 * Runs one update of a per-entity state machine: the entity's base address arrives in A0 and stays
 * in S0, the 16-bit word at +44 is the step and the word at +46 a sub-step. Before choosing a
 * stage, it runs TE5_AnimateEntity from a table indexed by the low 15 bits of +48 (kept in S1),
 * may force steps 1–4 to step 5, and sets the word at +22. Steps below 8 read a label address from
 * a table and jump to the matching stage. The stages cover set-up, probing and landing, countdowns
 * in byte +128, handlers chosen by the index in S1, and shaping a 52-byte record whose index is
 * kept at +100. Most stages write results back into the entity or that record and leave through a
 * shared exit that restores the saved registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te5 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C3394_te5(CpuContext c, IMemory m) {
	// Every read and write below goes through the PSMemory view of m, so m must really be a
	// PSMemory or this explicit cast throws InvalidCastException before any state is touched.
	var a = (PSMemory)m;
                // Reserves an 80-byte frame: S0, S1 and RA are saved at SP+64, SP+68 and SP+72.
                // The words from SP+16 upward are the result buffer that the probe routine fills:
                // the stages read the 32-bit word at SP+16 and the u16 at SP+40 right after each
                // probe.
                c.SP = c.SP - 80;
                a.WriteU32(c.SP + 64, c.S0);
                // From here on S0 is the entity base, and every +n offset in these comments is
                // relative to it unless a record or table is named.
                c.S0 = c.A0;
                a.WriteU32(c.SP + 72, c.RA);
                a.WriteU32(c.SP + 68, c.S1);
                // The full word at +48 is read once here. Its low 15 bits become the index in S1
                // used by most stages, and its bit 15 is tested on its own later in L4 and L22.
                c.V0 = a.ReadU16(c.S0 + 48);
                c.V1 = a.ReadU16(c.S0 + 44);
                // When step +44 is 0, only the index is extracted: no animation runs and the
                // forced move to step 5 below is skipped.
                if (c.V1 == 0) {
                        c.S1 = c.V0 & 32767;
                } else {
                        c.S1 = c.V0 & 32767;
                        // Index × 4 picks a 32-bit entry in the table at 0x80180000 + 4904; for
                        // example, index 3 reads the word at 0x80180000 + 4916, which is handed to
                        // TE5_AnimateEntity in A0 with the entity in A1.
                        c.V0 = c.S1 << 2;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.A0 = a.ReadU32(c.At + 4904);
                        c.A1 = c.S0;
                        // RA is loaded with the address that follows the call before every call in
                        // this method, so called code that reads RA sees the expected return
                        // point.
                        c.RA = 0x801C33D4;
                        TE5_AnimateEntity(c, m);
                        // The step is read again after the animation call, so any change that call
                        // makes to +44 is seen by this test.
                        c.V0 = a.ReadU16(c.S0 + 44);
                        if (c.V0 == 0) {
                                c.V0 = (uint)((int)(c.V0) < 5 ? 1 : 0);
                        } else {
                                // Steps 1 to 4 jump to step 5 when byte +72 is non-zero; for
                                // example, step 2 with +72 = 1 becomes 5. Step 0, steps 5 and
                                // above, or a zero +72 leave +44 unchanged.
                                c.V0 = (uint)((int)(c.V0) < 5 ? 1 : 0);
                                if (c.V0 != 0) {
                                        c.V0 = a.ReadU8(c.S0 + 72);
                                        if (c.V0 == 0) {
                                                c.V0 = 5;
                                        } else {
                                                c.V0 = 5;
                                                a.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                        }
                                }
                        }
                }
                // +22 is cleared on every call. It is then set to 33119 only when byte +109 is 24
                // or more, bit 1 of the word at 0x80040000 − 14464 is clear, and the full word at
                // +48 is not 1.
                c.V0 = a.ReadU8(c.S0 + 109);
                c.V0 = (uint)((int)(c.V0) < 24 ? 1 : 0);
                if (c.V0 != 0) {
                        a.WriteU16(c.S0 + 22, (ushort)(0));
                } else {
                        a.WriteU16(c.S0 + 22, (ushort)(0));
                        c.V0 = 2147745792;
                        c.V0 = a.ReadU32(c.V0 - 14464);
                        // Only bit 1 (value 2) of that global word is tested; when it is set, +22
                        // stays 0 regardless of +48.
                        c.V0 = c.V0 & 2;
                        if (c.V0 != 0) {
                                c.V0 = 1;
                        } else {
                                c.V0 = 1;
                                c.V1 = a.ReadU16(c.S0 + 48);
                                // The comparison uses the whole +48 word with its bit 15 included,
                                // so an entity with +48 = 0x8001 is not equal to 1 and still gets
                                // 33119.
                                if (c.V1 == c.V0) {
                                        c.V0 = 33119;
                                } else {
                                        c.V0 = 33119;
                                        a.WriteU16(c.S0 + 22, (ushort)(c.V0));
                                }
                        }
                }
                // Steps 8 and above skip every stage and go straight to the L14 exit; +44 is read
                // as an unsigned 16-bit value, so the signed compare against 8 cannot see a
                // negative.
                c.V1 = a.ReadU16(c.S0 + 44);
                c.V0 = (uint)((int)(c.V1) < 8 ? 1 : 0);
                if (c.V0 == 0) {
                        c.V0 = c.V1 << 2;
                } else {
                        // Each step below 8 owns a 32-bit entry at 0x801C0000 − 14864 + step × 4;
                        // for example, step 3 reads the word at 0x801C0000 − 14852.
                        c.V0 = c.V1 << 2;
                        c.At = 2149318656;
                        c.At = c.At + c.V0;
                        c.V0 = a.ReadU32(c.At - 14864);
                // The loaded address is matched against the known label addresses by a binary
                // search on value. A match jumps to that label inside this method, so each table
                // entry decides which stage runs for its step.
                uint jumpTarget = c.V0;
                if (jumpTarget <= 0x801C37E0) {
                    if (jumpTarget <= 0x801C356C) {
                        if (jumpTarget == 0x801C346C) goto L0;
                        if (jumpTarget == 0x801C3500) goto L1;
                        if (jumpTarget == 0x801C356C) goto L2;
                    } else if (jumpTarget <= 0x801C3700) {
                        if (jumpTarget == 0x801C36A0) goto L4;
                        if (jumpTarget == 0x801C3700) goto L5;
                    } else {
                        if (jumpTarget == 0x801C3738) goto L6;
                        if (jumpTarget == 0x801C37E0) goto L8;
                    }
                } else if (jumpTarget <= 0x801C3E3C) {
                    if (jumpTarget == 0x801C3BB4) goto L14;
                    if (jumpTarget == 0x801C3E24) goto L15;
                    if (jumpTarget == 0x801C3E3C) goto L16;
                } else if (jumpTarget <= 0x801C40FC) {
                    if (jumpTarget == 0x801C4018) goto L20;
                    if (jumpTarget == 0x801C40FC) goto L22;
                } else {
                    if (jumpTarget == 0x801C4148) goto L24;
                    if (jumpTarget == 0x801C41B8) goto L25;
                }
                // An address that matches none of the labels is passed to Dispatcher.Call, and the
                // method returns directly after that call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                        // Set-up stage: TE5_InitializeEntity receives the block at 0x80180000 +
                        // 1904 in A0, and the entity fields are then adjusted from globals and
                        // from the index.
                        L0:
                                c.A0 = 2149056512;
                                c.A0 = c.A0 + 1904;
                                c.RA = 0x801C347C;
                                TE5_InitializeEntity(c, m);
                                // +36 becomes the u16 at 0x80090000 + 28344 minus 20, and byte +24
                                // is cleared; for example, a global value of 100 gives +36 = 80,
                                // which L10 later copies into a record as 81.
                                c.V0 = 2148073472;
                                c.V0 = a.ReadU16(c.V0 + 28344);
                                a.WriteU8(c.S0 + 24, (byte)(0));
                                c.V0 = c.V0 - 20;
                                a.WriteU16(c.S0 + 36, (ushort)(c.V0));
                                // An index of 24 or more is reset to 0 both in S1 and in +48;
                                // writing the whole word also clears bit 15 of +48.
                                c.V0 = (uint)((int)(c.S1) < 24 ? 1 : 0);
                                if (c.V0 != 0) {
                                        c.V0 = c.S1 - 14;
                                } else {
                                        c.V0 = c.S1 - 14;
                                        a.WriteU16(c.S0 + 48, (ushort)(0));
                                        c.S1 = 0;
                                        c.V0 = c.S1 - 14;
                                }
                                // V0 = index − 14 is compared unsigned against 9, so only indexes
                                // 14 to 22 pass. For example, index 5 gives 0xFFFFFFF7, which is
                                // far above 9 and fails.
                                c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
                                if (c.V0 == 0) {
                                        // A0 takes the index before any replacement. It is changed
                                        // to 1 only when the table comparison below matches.
                                        c.A0 = c.S1 & 65535;
                                } else {
                                        c.A0 = c.S1 & 65535;
                                        c.V0 = 2148073472;
                                        // The 32-bit value at 0x80090000 + 30376 is doubled to
                                        // pick a u16 entry at 0x80180000 + 4804; for example,
                                        // value 2 reads the entry at 0x80180000 + 4808.
                                        c.V0 = a.ReadU32(c.V0 + 30376);
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512;
                                        c.At = c.At + c.V0;
                                        c.V0 = a.ReadU16(c.At + 4804);
                                        // S1 becomes 1 on both arms, but +48 and A0 become 1 only
                                        // when the index equals that entry. A non-matching index
                                        // therefore keeps its own value in A0 for the test below.
                                        if (c.S1 != c.V0) {
                                                c.S1 = 1;
                                        } else {
                                                c.S1 = 1;
                                                a.WriteU16(c.S0 + 48, (ushort)(c.S1));
                                                c.A0 = c.S1 & 65535;
                                        }
                                }
                                // Byte +70 is set to 4 only when A0 is 0 or 2. For example, index
                                // 30 (reset to 0 above) sets +70 to 4, while index 1 leaves +70 as
                                // it was.
                                if (c.A0 == 0) {
                                        c.V0 = 2;
                                } else {
                                        c.V0 = 2;
                                        if (c.A0 != c.V0) {
                                                goto L14;
                                        }
                                }
                                c.V0 = 4;
                                a.WriteU8(c.S0 + 70, (byte)(c.V0));
                                goto L14;
                        // Probe at the entity's own point: +2 and +6 are sign-extended into A0 and
                        // A1, A2 points at the buffer at SP+16, and A3 is 0. The routine's address
                        // is re-read from 0x80040000 − 14664 at every call.
                        L1:
                                c.A2 = c.SP + 16;
                                c.A0 = (uint)((short)a.ReadU16(c.S0 + 2));
                                c.A1 = (uint)((short)a.ReadU16(c.S0 + 6));
                                c.V0 = 2147745792;
                                c.V0 = a.ReadU32(c.V0 - 14664);
                                c.A3 = 0;
                                c.RA = 0x801C3520;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                // If any of the low three bits of the first result word is set,
                                // the entity is passed in A0 to the routine at 0x801C16F0 and the
                                // step stays the same. Only a result with all three bits clear
                                // advances +44.
                                c.V0 = a.ReadU32(c.SP + 16);
                                c.V0 = c.V0 & 7;
                                if (c.V0 != 0) {
                                        c.A0 = c.S0;
                                        c.RA = 0x801C353C;
                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528);
                                } else {
                                        c.V0 = a.ReadU16(c.S0 + 44);
                                        c.V0 = c.V0 + 1;
                                        a.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                }
                                // Only when the index in S1 is 0 are +132 set to 0xFFFF0000 and
                                // +136 set to 2048. This happens whichever way the probe went.
                                if (c.S1 != 0) {
                                        c.V0 = 4294901760;
                                } else {
                                        c.V0 = 4294901760;
                                        a.WriteU32(c.S0 + 132, c.V0);
                                        c.V0 = 2048;
                                        a.WriteU16(c.S0 + 136, (ushort)(c.V0));
                                }
                                goto L14;
                        // Stage that probes above and below the entity. While the 32-bit word at
                        // +12 is negative, it first probes at y − 7, and a result with bit 0 or
                        // bit 2 set zeroes +12.
                        L2:
                                c.V0 = a.ReadU32(c.S0 + 12);
                                if ((int)c.V0 >= 0) {
                                        c.A2 = c.SP + 16;
                                } else {
                                        c.A2 = c.SP + 16;
                                        c.A3 = 0;
                                        c.A0 = (uint)((short)a.ReadU16(c.S0 + 2));
                                        c.A1 = (uint)((short)a.ReadU16(c.S0 + 6));
                                        c.V0 = 2147745792;
                                        c.V0 = a.ReadU32(c.V0 - 14664);
                                        c.A1 = c.A1 - 7;
                                        c.RA = 0x801C359C;
                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                        c.V0 = a.ReadU32(c.SP + 16);
                                        c.V0 = c.V0 & 5;
                                        if (c.V0 != 0) {
                                                a.WriteU32(c.S0 + 12, 0);
                                        }
                                }
                                c.RA = 0x801C35BC;
                                // func_801C1AA4 runs between the two probes. The second probe
                                // re-reads +2 and +6, so it uses the position as left by that
                                // call, offset to y + 7.
                                func_801C1AA4(c, m);
                                c.A2 = c.SP + 16;
                                c.A3 = 0;
                                c.A0 = (uint)((short)a.ReadU16(c.S0 + 2));
                                c.A1 = (uint)((short)a.ReadU16(c.S0 + 6));
                                c.V0 = 2147745792;
                                c.V0 = a.ReadU32(c.V0 - 14664);
                                c.A1 = c.A1 + 7;
                                c.RA = 0x801C35E0;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                // For a non-zero index, landing needs a result with bit 0 or 2 set
                                // and a positive +12. Landing zeroes +8 and +12, sets byte +128 to
                                // 240, adds the u16 at SP+40 to +6, and advances the step.
                                if (c.S1 != 0) {
                                        c.V0 = a.ReadU32(c.SP + 16);
                                        c.V0 = c.V0 & 5;
                                        if (c.V0 != 0) {
                                                c.V0 = a.ReadU32(c.S0 + 12);
                                                // A probe result that qualifies while +12 is 0 or
                                                // negative does not land the entity; it falls
                                                // through to TE5_FallEntity exactly as a miss does.
                                                if ((int)c.V0 <= 0) {
                                                        c.V0 = 240;
                                                } else {
                                                        c.V0 = 240;
                                                        a.WriteU32(c.S0 + 8, 0);
                                                        a.WriteU32(c.S0 + 12, 0);
                                                        c.A0 = a.ReadU16(c.SP + 40);
                                                        c.V1 = a.ReadU16(c.S0 + 44);
                                                        a.WriteU8(c.S0 + 128, (byte)(c.V0));
                                                        c.V0 = a.ReadU16(c.S0 + 6);
                                                        c.V1 = c.V1 + 1;
                                                        // The adjustment is added as a 16-bit sum; for
                                                        // example, +6 = 200 with 5 at SP+40 becomes 205, and
                                                        // a sum above 65535 wraps when stored.
                                                        c.V0 = c.V0 + c.A0;
                                                        a.WriteU16(c.S0 + 6, (ushort)(c.V0));
                                                        a.WriteU16(c.S0 + 44, (ushort)(c.V1));
                                                        goto L3;
                                                }
                                        }
                                        c.RA = 0x801C3640;
                                        TE5_FallEntity(c, m);
                                        // After either landing or TE5_FallEntity,
                                        // TE5_CheckFieldCollision runs with A0 = 0x80180000 + 5000
                                        // and A1 = 2.
                                        L3:
                                        c.A0 = 2149056512;
                                        c.A0 = c.A0 + 5000;
                                        c.A1 = 2;
                                        c.RA = 0x801C3650;
                                        TE5_CheckFieldCollision(c, m);
                                        goto L14;
                                }
                                // Index 0 lands on a result with bit 0 or 2 set without checking
                                // +12, and loads 96 into +128 instead of 240. A miss calls
                                // TE5_PrizeDropFall instead of TE5_FallEntity, and this path never
                                // reaches TE5_CheckFieldCollision.
                                c.V0 = a.ReadU32(c.SP + 16);
                                c.V0 = c.V0 & 5;
                                if (c.V0 == 0) {
                                        c.V0 = 96;
                                } else {
                                        c.V0 = 96;
                                        c.A0 = a.ReadU16(c.SP + 40);
                                        c.V1 = a.ReadU16(c.S0 + 44);
                                        a.WriteU8(c.S0 + 128, (byte)(c.V0));
                                        c.V0 = a.ReadU16(c.S0 + 6);
                                        c.V1 = c.V1 + 1;
                                        c.V0 = c.V0 + c.A0;
                                        a.WriteU16(c.S0 + 6, (ushort)(c.V0));
                                        a.WriteU16(c.S0 + 44, (ushort)(c.V1));
                                        goto L14;
                                }
                                c.RA = 0x801C3698;
                                TE5_PrizeDropFall(c, m);
                                goto L14;
                        // Countdown stage: TE5_PrizeDropFall2 gets the index masked to 16 bits in
                        // A0. While bit 15 of +48 is set, the count in byte +128 does not move.
                        L4:
                                c.S1 = c.S1 & 65535;
                                c.A0 = c.S1;
                                c.RA = 0x801C36AC;
                                TE5_PrizeDropFall2(c, m);
                                c.V0 = a.ReadU16(c.S0 + 48);
                                c.V0 = c.V0 & 32768;
                                if (c.V0 != 0) {
                                        goto L14;
                                }
                                // Byte +128 drops by one per call, and the step advances only when
                                // it reaches 0. A starting value of 0 wraps to 255 and runs the
                                // full range first.
                                c.V0 = a.ReadU8(c.S0 + 128);
                                c.V0 = c.V0 - 1;
                                a.WriteU8(c.S0 + 128, (byte)(c.V0));
                                c.V0 = c.V0 & 255;
                                if (c.V0 != 0) {
                                        goto L14;
                                }
                                // The reload is 80 for a non-zero index and 64 for index 0; for
                                // example, index 0 going from 1 to 0 reloads 64 and moves to the
                                // next step.
                                if (c.S1 != 0) {
                                        c.V0 = 80;
                                } else {
                                        c.V0 = 80;
                                        c.V0 = 64;
                                }
                                a.WriteU8(c.S0 + 128, (byte)(c.V0));
                                c.V0 = a.ReadU16(c.S0 + 44);
                                c.V0 = c.V0 + 1;
                                a.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                goto L14;
                        // Final countdown: TE5_PrizeDropFall2 gets the index, then +128 is
                        // decremented by adding 255 and keeping the low byte, so 1 becomes 0 and 0
                        // becomes 255.
                        L5:
                                c.A0 = c.S1;
                                c.RA = 0x801C3708;
                                TE5_PrizeDropFall2(c, m);
                                c.V0 = a.ReadU8(c.S0 + 128);
                                c.V1 = c.V0 + 255;
                                c.V0 = c.V1;
                                a.WriteU8(c.S0 + 128, (byte)(c.V0));
                                c.V0 = c.V0 & 255;
                                // When the count reaches 0, the entity leaves through L7 to the
                                // routine at 0x801C16F0.
                                if (c.V0 == 0) {
                                        c.V0 = c.V1 & 2;
                                        goto L7;
                                }
                                // Otherwise +86 is cleared only when bit 1 of the new count is
                                // set. For example, counts 7 and 6 clear it, while counts 5 and 4
                                // leave it untouched.
                                c.V0 = c.V1 & 2;
                                if (c.V0 == 0) {
                                        goto L14;
                                }
                                a.WriteU16(c.S0 + 86, (ushort)(0));
                                goto L14;
                        // Handler stage chosen by the 16-bit index: 0–1 go to TE5_CollectHeart and
                        // 2–11 to TE5_CollectGold. Exactly 12 goes to the routine at 0x801C32B0,
                        // 13 to func_801C3350, 14–22 to TE5_CollectSubweapon, 23 to func_801C3300,
                        // and anything above 23 falls to L7.
                        L6:
                                c.A0 = c.S1 & 65535;
                                c.V0 = (uint)((int)(c.A0) < 2 ? 1 : 0);
                                if (c.V0 == 0) {
                                        c.V0 = (uint)((int)(c.A0) < 12 ? 1 : 0);
                                } else {
                                        c.V0 = (uint)((int)(c.A0) < 12 ? 1 : 0);
                                        c.RA = 0x801C3750;
                                        TE5_CollectHeart(c, m);
                                        goto L14;
                                }
                                if (c.V0 == 0) {
                                        c.V0 = 12;
                                } else {
                                        c.V0 = 12;
                                        c.RA = 0x801C3768;
                                        TE5_CollectGold(c, m);
                                        goto L14;
                                }
                                // The equality test against 12 runs only after the test for values
                                // below 12 has failed, so 12 is the only value that reaches
                                // 0x801C32B0.
                                if (c.A0 != c.V0) {
                                        c.V0 = (uint)((int)(c.A0) < 14 ? 1 : 0);
                                } else {
                                        c.V0 = (uint)((int)(c.A0) < 14 ? 1 : 0);
                                        c.RA = 0x801C3780;
                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149331632);
                                        goto L14;
                                }
                                // Having passed the equality test, A0 is at least 13 here, so the
                                // check for values below 14 picks out 13 alone.
                                if (c.V0 == 0) {
                                        c.V0 = (uint)((int)(c.A0) < 23 ? 1 : 0);
                                } else {
                                        c.V0 = (uint)((int)(c.A0) < 23 ? 1 : 0);
                                        c.RA = 0x801C3798;
                                        func_801C3350(c, m);
                                        goto L14;
                                }
                                if (c.V0 == 0) {
                                        c.V0 = 23;
                                } else {
                                        c.V0 = 23;
                                        c.RA = 0x801C37B0;
                                        TE5_CollectSubweapon(c, m);
                                        goto L14;
                                }
                                // Only 23 itself reaches func_801C3300; larger indexes fall
                                // through to L7.
                                if (c.A0 == c.V0) {
                                        c.RA = 0x801C37C8;
                                        func_801C3300(c, m);
                                        goto L14;
                                }
                        // Shared exit that passes the entity in A0 to the routine at 0x801C16F0.
                        // It is reached when the L5 count runs out and for indexes above 23 in L6.
                        L7:
                                c.A0 = c.S0;
                                c.RA = 0x801C37D8;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528);
                                goto L14;
                        // Sub-step +46 drives this stage: 0 requests a record and fills it in, 1
                        // probes and lands, 2 animates the record, and any value of 3 or more
                        // returns without doing anything.
                        L8:
                                c.V1 = a.ReadU16(c.S0 + 46);
                                c.V0 = 1;
                                // Sub-step 1 skips over the request code and continues at the
                                // probe sequence that follows L10's block.
                                if (c.V1 == c.V0) {
                                        c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                                } else {
                                        c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                                        if (c.V0 != 0) {
                                                if (c.V1 == 0) {
                                                        c.V0 = c.S1 - 14;
                                                        goto L9;
                                                }
                                                c.V0 = c.S1 - 14;
                                                goto L14;
                                        }
                                        // Sub-step 2 continues at L12; values of 3 and above go to
                                        // the L14 exit.
                                        c.V0 = 2;
                                        if (c.V1 != c.V0) {
                                                goto L14;
                                        }
                                        goto L12;
                                        // Sub-step 0 clears +86. An index of 14 to 22 that equals
                                        // the same table entry as in L0 is replaced by 1, in both
                                        // S1 and +48.
                                        L9:
                                        c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
                                        if (c.V0 == 0) {
                                                a.WriteU16(c.S0 + 86, (ushort)(0));
                                        } else {
                                                a.WriteU16(c.S0 + 86, (ushort)(0));
                                                c.V0 = 2148073472;
                                                c.V0 = a.ReadU32(c.V0 + 30376);
                                                c.V0 = c.V0 << 1;
                                                c.At = 2149056512;
                                                c.At = c.At + c.V0;
                                                c.V0 = a.ReadU16(c.At + 4804);
                                                if (c.S1 != c.V0) {
                                                        c.A0 = 4;
                                                        goto L10;
                                                }
                                                c.A0 = 4;
                                                c.S1 = 1;
                                                a.WriteU16(c.S0 + 48, (ushort)(c.S1));
                                        }
                                        c.A0 = 4;
                                        // Requests a record from the routine at 0x80040000 − 14668
                                        // with A0 = 4 and A1 = 1. The low 16 bits of its result
                                        // are sign-extended, and −1 leaves the sub-step at 0, so
                                        // the request repeats on the next call.
                                        L10:
                                        c.V0 = 2147745792;
                                        c.V0 = a.ReadU32(c.V0 - 14668);
                                        c.A1 = 1;
                                        c.RA = 0x801C3870;
                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                        c.V0 = c.V0 << 16;
                                        c.A0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = 4294967295;
                                        if (c.A0 == c.V0) {
                                                c.V0 = c.A0 << 1;
                                                goto L14;
                                        }
                                        // The record address is 0x80080000 + 27292 + index × 52,
                                        // computed as ((index × 2 + index) × 4 + index) × 4. For
                                        // example, index 3 gives offset 156.
                                        c.V0 = c.A0 << 1;
                                        c.V0 = c.V0 + c.A0;
                                        c.V0 = c.V0 << 2;
                                        c.V0 = c.V0 + c.A0;
                                        c.V0 = c.V0 << 2;
                                        c.V1 = 2148007936;
                                        c.V1 = c.V1 + 27292;
                                        c.A1 = c.V0 + c.V1;
                                        // The record index is stored in +100, and bit 23 of +52 is
                                        // set while the entity holds the record; the end of
                                        // L12/L13 clears that bit again.
                                        c.V0 = a.ReadU32(c.S0 + 52);
                                        c.V1 = 8388608;
                                        a.WriteU32(c.S0 + 100, c.A0);
                                        c.V0 = c.V0 | c.V1;
                                        a.WriteU32(c.S0 + 52, c.V0);
                                        // Fixed record set-up. Groups of four offsets 12 bytes
                                        // apart receive the same byte: 4/16/28/40, 5/17/29/41 and
                                        // 6/18/30/42 all get 128, and L12 later lowers each group
                                        // together.
                                        c.V0 = 26;
                                        a.WriteU16(c.A1 + 26, (ushort)(c.V0));
                                        c.V0 = 368;
                                        a.WriteU16(c.A1 + 14, (ushort)(c.V0));
                                        c.V0 = 32;
                                        a.WriteU8(c.A1 + 48, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 24, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 49, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 37, (byte)(c.V0));
                                        c.V0 = 128;
                                        a.WriteU8(c.A1 + 40, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 28, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 16, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 4, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 41, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 29, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 17, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 5, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 42, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 30, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 18, (byte)(c.V0));
                                        a.WriteU8(c.A1 + 6, (byte)(c.V0));
                                        // +50 becomes 8, and +38 becomes the entity's +36 plus 1;
                                        // for example, +36 = 80 from L0 gives 81.
                                        c.V0 = 8;
                                        a.WriteU8(c.A1 + 36, (byte)(0));
                                        a.WriteU8(c.A1 + 12, (byte)(0));
                                        a.WriteU8(c.A1 + 25, (byte)(0));
                                        a.WriteU8(c.A1 + 13, (byte)(0));
                                        a.WriteU16(c.A1 + 50, (ushort)(c.V0));
                                        c.V0 = a.ReadU16(c.S0 + 36);
                                        c.V0 = c.V0 + 1;
                                        a.WriteU16(c.A1 + 38, (ushort)(c.V0));
                                        // The sub-step moves to 1, so the next call runs the
                                        // probe-and-land sequence instead of requesting another
                                        // record.
                                        c.V0 = a.ReadU16(c.S0 + 46);
                                        c.V0 = c.V0 + 1;
                                        a.WriteU16(c.S0 + 46, (ushort)(c.V0));
                                        goto L14;
                                }
                                // Sub-step 1 uses the same probe pattern as L2, but only the probe
                                // at y + 7. A landing advances +46 instead of +44 and leaves +128
                                // unchanged.
                                c.RA = 0x801C3950;
                                func_801C1AA4(c, m);
                                c.A2 = c.SP + 16;
                                c.A3 = 0;
                                c.A0 = (uint)((short)a.ReadU16(c.S0 + 2));
                                c.A1 = (uint)((short)a.ReadU16(c.S0 + 6));
                                c.V0 = 2147745792;
                                c.V0 = a.ReadU32(c.V0 - 14664);
                                c.A1 = c.A1 + 7;
                                c.RA = 0x801C3974;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                c.V0 = a.ReadU32(c.SP + 16);
                                c.V0 = c.V0 & 5;
                                if (c.V0 != 0) {
                                        c.V0 = a.ReadU32(c.S0 + 12);
                                        // Landing needs a result with bit 0 or 2 set and a
                                        // positive +12. For example, +6 = 120 with 3 at SP+40
                                        // snaps to 123, +8 and +12 are zeroed, and the sub-step
                                        // becomes 2.
                                        if ((int)c.V0 > 0) {
                                                c.V0 = a.ReadU16(c.S0 + 6);
                                                c.V1 = a.ReadU16(c.S0 + 46);
                                                a.WriteU32(c.S0 + 8, 0);
                                                a.WriteU32(c.S0 + 12, 0);
                                                c.A0 = a.ReadU16(c.SP + 40);
                                                c.V1 = c.V1 + 1;
                                                c.V0 = c.V0 + c.A0;
                                                a.WriteU16(c.S0 + 6, (ushort)(c.V0));
                                                a.WriteU16(c.S0 + 46, (ushort)(c.V1));
                                                goto L11;
                                        }
                                }
                                c.RA = 0x801C39C8;
                                TE5_FallEntity(c, m);
                                // TE5_CheckFieldCollision runs on every pass through sub-step 1,
                                // whether or not the entity landed.
                                L11:
                                c.A0 = 2149056512;
                                c.A0 = c.A0 + 5000;
                                c.A1 = 2;
                                c.RA = 0x801C39D8;
                                TE5_CheckFieldCollision(c, m);
                                // +138 is read as signed and counted down by one per call while it
                                // is non-zero. Only once it reads 0 is the record's shape written.
                                c.V0 = (uint)(short)a.ReadU16(c.S0 + 138);
                                a.WriteU16(c.S0 + 86, (ushort)(0));
                                if (c.V0 == 0) {
                                        c.V1 = c.V0;
                                } else {
                                        c.V1 = c.V0;
                                        c.V0 = c.V1 - 1;
                                        a.WriteU16(c.S0 + 138, (ushort)(c.V0));
                                        goto L14;
                                }
                                // The record is found again from +100. Its corner pairs (8,10),
                                // (20,22), (32,34) and (44,46) are set to x − 1/x + 1 and y − 1/y
                                // + 1 around +2/+6, and +50 becomes 55.
                                c.V1 = a.ReadU32(c.S0 + 100);
                                c.A0 = 2148007936;
                                c.A0 = c.A0 + 27292;
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = a.ReadU16(c.S0 + 2);
                                c.A1 = c.V0 + c.A0;
                                c.V1 = c.V1 - 1;
                                a.WriteU16(c.A1 + 32, (ushort)(c.V1));
                                a.WriteU16(c.A1 + 8, (ushort)(c.V1));
                                c.V0 = a.ReadU16(c.S0 + 2);
                                c.V0 = c.V0 + 1;
                                a.WriteU16(c.A1 + 44, (ushort)(c.V0));
                                a.WriteU16(c.A1 + 20, (ushort)(c.V0));
                                c.V0 = a.ReadU16(c.S0 + 6);
                                c.V0 = c.V0 - 1;
                                a.WriteU16(c.A1 + 22, (ushort)(c.V0));
                                a.WriteU16(c.A1 + 10, (ushort)(c.V0));
                                c.V0 = a.ReadU16(c.S0 + 6);
                                c.V1 = 55;
                                a.WriteU16(c.A1 + 50, (ushort)(c.V1));
                                c.V0 = c.V0 + 1;
                                a.WriteU16(c.A1 + 46, (ushort)(c.V0));
                                a.WriteU16(c.A1 + 34, (ushort)(c.V0));
                                goto L14;
                        // Sub-step 2 grows the square and then shrinks it. +138 goes up by one per
                        // call; a new count below 17 is itself the half-size in A2, and from 17 on
                        // the half-size is 32 minus the count.
                        L12:
                                c.A0 = c.S1;
                                c.RA = 0x801C3A74;
                                TE5_PrizeDropFall2(c, m);
                                c.V1 = a.ReadU32(c.S0 + 100);
                                c.A0 = a.ReadU16(c.S0 + 138);
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2148007936;
                                c.V1 = c.V1 + 27292;
                                c.A1 = c.V0 + c.V1;
                                c.A0 = c.A0 + 1;
                                c.V1 = c.A0;
                                c.V0 = c.A0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                // For example, count 10 gives half-size 10, while count 20 gives
                                // half-size 12 and also takes the colour path below.
                                c.V0 = (uint)((int)(c.V0) < 17 ? 1 : 0);
                                if (c.V0 == 0) {
                                        a.WriteU16(c.S0 + 138, (ushort)(c.V1));
                                } else {
                                        a.WriteU16(c.S0 + 138, (ushort)(c.V1));
                                        c.A2 = c.V1;
                                        a.WriteU16(c.S0 + 86, (ushort)(0));
                                        goto L13;
                                }
                                // From count 17 to 32, each of the three colour bytes at 40, 41
                                // and 42 drops by 8 per call and is copied to its three other
                                // offsets. Sixteen steps of 8 take 128 down to 0.
                                c.V1 = 32;
                                c.A2 = c.V1 - c.A0;
                                c.V0 = a.ReadU8(c.A1 + 40);
                                c.V1 = a.ReadU8(c.A1 + 41);
                                c.A0 = a.ReadU8(c.A1 + 42);
                                c.V0 = c.V0 - 8;
                                c.V1 = c.V1 - 8;
                                c.A0 = c.A0 - 8;
                                a.WriteU8(c.A1 + 40, (byte)(c.V0));
                                a.WriteU8(c.A1 + 28, (byte)(c.V0));
                                a.WriteU8(c.A1 + 16, (byte)(c.V0));
                                a.WriteU8(c.A1 + 4, (byte)(c.V0));
                                a.WriteU8(c.A1 + 41, (byte)(c.V1));
                                a.WriteU8(c.A1 + 29, (byte)(c.V1));
                                a.WriteU8(c.A1 + 17, (byte)(c.V1));
                                a.WriteU8(c.A1 + 5, (byte)(c.V1));
                                a.WriteU8(c.A1 + 42, (byte)(c.A0));
                                a.WriteU8(c.A1 + 30, (byte)(c.A0));
                                a.WriteU8(c.A1 + 18, (byte)(c.A0));
                                a.WriteU8(c.A1 + 6, (byte)(c.A0));
                                // Writes a square of half-size A2 around +2/+6 into the four
                                // corner pairs. At count 32 the half-size is 0, and all corners
                                // meet at the entity's point.
                                L13:
                                c.V0 = a.ReadU16(c.S0 + 2);
                                c.V0 = c.V0 - c.A2;
                                a.WriteU16(c.A1 + 32, (ushort)(c.V0));
                                a.WriteU16(c.A1 + 8, (ushort)(c.V0));
                                c.V0 = a.ReadU16(c.S0 + 2);
                                c.V0 = c.A2 + c.V0;
                                a.WriteU16(c.A1 + 44, (ushort)(c.V0));
                                a.WriteU16(c.A1 + 20, (ushort)(c.V0));
                                c.V0 = a.ReadU16(c.S0 + 6);
                                c.V0 = c.V0 - c.A2;
                                a.WriteU16(c.A1 + 22, (ushort)(c.V0));
                                a.WriteU16(c.A1 + 10, (ushort)(c.V0));
                                c.V0 = a.ReadU16(c.S0 + 6);
                                c.V0 = c.A2 + c.V0;
                                a.WriteU16(c.A1 + 46, (ushort)(c.V0));
                                a.WriteU16(c.A1 + 34, (ushort)(c.V0));
                                // Exactly at count 32, the record index in +100 is passed to the
                                // routine at 0x80040000 − 14672. Then +128 becomes 208, the step
                                // becomes 3, the sub-step becomes 0, and bit 23 of +52 is cleared
                                // with the mask 0xFF7FFFFF.
                                c.V1 = (uint)(short)a.ReadU16(c.S0 + 138);
                                c.V0 = 32;
                                if (c.V1 == c.V0) {
                                        c.A0 = a.ReadU32(c.S0 + 100);
                                        c.V0 = 2147745792;
                                        c.V0 = a.ReadU32(c.V0 - 14672);
                                        c.RA = 0x801C3B8C;
                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                        c.A0 = 4286513152;
                                        c.A0 = c.A0 | 65535;
                                        c.V1 = a.ReadU32(c.S0 + 52);
                                        c.V0 = 208;
                                        a.WriteU8(c.S0 + 128, (byte)(c.V0));
                                        c.V0 = 3;
                                        a.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                        a.WriteU16(c.S0 + 46, (ushort)(0));
                                        c.V1 = c.V1 & c.A0;
                                        a.WriteU32(c.S0 + 52, c.V1);
                                }
                        }
                        // Common exit for the stages above: RA, S1 and S0 are restored from the
                        // frame, and its 80 bytes are released.
                        L14:
                        c.RA = a.ReadU32(c.SP + 72);
                        c.S1 = a.ReadU32(c.SP + 68);
                        c.S0 = a.ReadU32(c.SP + 64);
                        c.SP = c.SP + 80;
                        return;
                        // Set-up stage: it initialises from 0x80180000 + 1904 as L0 does, clears
                        // the counter at +124, and finishes through the shared square update at
                        // L28.
                        L15:
                                c.A0 = 2149056512;
                                c.A0 = c.A0 + 1904;
                                c.RA = 0x801C3E34;
                                TE5_InitializeEntity(c, m);
                                a.WriteU16(c.S0 + 124, (ushort)(0));
                                goto L28;
                        // Probe at the entity's point. Any of the low three result bits sends the
                        // entity directly to L27 without claiming a slot or a record.
                        L16:
                                c.A2 = c.SP + 16;
                                c.A0 = (uint)((short)a.ReadU16(c.S0 + 2));
                                c.A1 = (uint)((short)a.ReadU16(c.S0 + 6));
                                c.V0 = 2147745792;
                                c.V0 = a.ReadU32(c.V0 - 14664);
                                c.A3 = 0;
                                c.RA = 0x801C3E5C;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                c.V0 = a.ReadU32(c.SP + 16);
                                c.V0 = c.V0 & 7;
                                if (c.V0 != 0) {
                                        c.S1 = 0;
                                        goto L27;
                                }
                                c.S1 = 0;
                                // Searches the 32 u16 slots at 0x801E0000 − 8852 for the first one
                                // holding 0. S1 ends as that slot's index, or as 32 when every
                                // slot is non-zero.
                                c.S5 = 2149449728;
                                c.S5 = c.S5 - 8852;
                                c.V0 = c.S1 << 16;
                                while (true) {
                                        // Interrupts are polled once for each slot checked, so a
                                        // long search still lets them be serviced.
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        // V0 arrives as index << 16, so an arithmetic shift right
                                        // by 15 yields index × 2, the byte offset of that u16
                                        // slot.
                                        c.V0 = (uint)((int)c.V0 >> 15);
                                        c.V0 = c.V0 + c.S5;
                                        c.V0 = a.ReadU16(c.V0);
                                        if (c.V0 == 0) {
                                                c.V0 = c.S1 + 1;
                                                goto L17;
                                        }
                                        c.V0 = c.S1 + 1;
                                        c.S1 = c.V0;
                                        c.V0 = c.V0 << 16;
                                        c.V0 = (uint)((int)c.V0 >> 16);
                                        c.V0 = (uint)((int)(c.V0) < 32 ? 1 : 0);
                                        if (c.V0 == 0) {
                                                break;
                                        }
                                        c.V0 = c.S1 << 16;
                                }
                                c.V0 = c.S1 << 16;
                                L17:
                                c.V0 = c.S1 << 16;
                                c.S4 = (uint)((int)c.V0 >> 16);
                                // When no slot is free (index 32), or the record request returns
                                // −1, the entity goes to the routine at 0x801C16F0 and leaves by
                                // L29. Nothing is claimed in that case.
                                c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                                if (c.V0 == 0) {
                                        c.A0 = 4;
                                } else {
                                        c.A0 = 4;
                                        c.V0 = 2147745792;
                                        c.V0 = a.ReadU32(c.V0 - 14668);
                                        c.A1 = 1;
                                        c.RA = 0x801C3ED4;
                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                        c.V0 = c.V0 << 16;
                                        c.S3 = (uint)((int)c.V0 >> 16);
                                        c.V0 = 4294967295;
                                        if (c.S3 != c.V0) {
                                                c.V1 = 8388608;
                                                goto L18;
                                        }
                                        c.V1 = 8388608;
                                }
                                c.A0 = c.S0;
                                c.RA = 0x801C3EF0;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528);
                                goto L29;
                                // Claims both resources: +100 gets the record index, bit 23 of +52
                                // is set, and the chosen slot is written with 480, so later
                                // searches see it as taken.
                                L18:
                                c.V0 = a.ReadU32(c.S0 + 52);
                                a.WriteU32(c.S0 + 100, c.S3);
                                c.V0 = c.V0 | c.V1;
                                a.WriteU32(c.S0 + 52, c.V0);
                                c.V0 = c.S4 << 1;
                                c.V0 = c.V0 + c.S5;
                                c.V1 = 480;
                                a.WriteU16(c.V0, (ushort)(c.V1));
                                // The low 16 bits of S2 choose the source table. Values below 173
                                // pick a 52-byte entry from the table whose address is at
                                // 0x80040000 − 14548, and its u16s at +44/+46 go to A0/A1.
                                c.V1 = c.S2 & 65535;
                                c.V0 = (uint)((int)(c.V1) < 173 ? 1 : 0);
                                if (c.V0 == 0) {
                                        c.V0 = c.V1 << 1;
                                } else {
                                        c.V0 = c.V1 << 1;
                                        c.V0 = c.V0 + c.V1;
                                        c.V0 = c.V0 << 2;
                                        c.V0 = c.V0 + c.V1;
                                        c.V1 = 2147745792;
                                        c.V1 = a.ReadU32(c.V1 - 14548);
                                        c.V0 = c.V0 << 2;
                                        c.V0 = c.V0 + c.V1;
                                        c.A0 = a.ReadU16(c.V0 + 44);
                                        c.A1 = a.ReadU16(c.V0 + 46);
                                        goto L19;
                                }
                                // For 173 and above, S2 is reduced by 173 and picks a 32-byte
                                // entry from the table whose address is at 0x80040000 − 14544,
                                // supplying +24/+26. For example, S2 = 180 reads entry 7 at offset
                                // 224.
                                c.S2 = c.S2 - 173;
                                c.V0 = c.S2 & 65535;
                                c.V1 = 2147745792;
                                c.V1 = a.ReadU32(c.V1 - 14544);
                                c.V0 = c.V0 << 5;
                                c.V0 = c.V0 + c.V1;
                                c.A0 = a.ReadU16(c.V0 + 24);
                                c.A1 = a.ReadU16(c.V0 + 26);
                                // The routine at 0x80040000 − 14552 gets those two values in A0/A1
                                // and the slot index in A2.
                                L19:
                                c.V0 = 2147745792;
                                c.V0 = a.ReadU32(c.V0 - 14552);
                                c.A2 = c.S4;
                                c.RA = 0x801C3F88;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                c.V0 = c.S3 << 1;
                                c.V0 = c.V0 + c.S3;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.S3;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2148007936;
                                c.V1 = c.V1 + 27292;
                                c.A3 = c.V0 + c.V1;
                                // The slot index also shapes the record. Bits 0–2 × 16 give the
                                // bytes OR 1 (at +36/+12) and OR 15 (at +48/+24), and bits 3–4 × 2
                                // give the bytes OR 129 (at +25/+13) and OR 143 (at +49/+37). For
                                // example, slot 10 yields 33, 47, 145, 159 and +14 = 474.
                                c.V1 = c.S1;
                                c.A0 = c.V1 & 7;
                                c.A0 = c.A0 << 4;
                                c.A1 = c.A0 | 1;
                                c.A0 = c.A0 | 15;
                                c.V1 = c.V1 & 24;
                                c.V1 = c.V1 << 1;
                                c.A2 = c.V1 | 129;
                                c.V1 = c.V1 | 143;
                                c.V0 = 26;
                                a.WriteU16(c.A3 + 26, (ushort)(c.V0));
                                c.V0 = c.S1 + 464;
                                a.WriteU8(c.A3 + 49, (byte)(c.V1));
                                a.WriteU8(c.A3 + 37, (byte)(c.V1));
                                c.V1 = 128;
                                a.WriteU16(c.A3 + 14, (ushort)(c.V0));
                                c.V0 = 6;
                                a.WriteU8(c.A3 + 36, (byte)(c.A1));
                                a.WriteU8(c.A3 + 12, (byte)(c.A1));
                                a.WriteU8(c.A3 + 48, (byte)(c.A0));
                                a.WriteU8(c.A3 + 24, (byte)(c.A0));
                                a.WriteU8(c.A3 + 25, (byte)(c.A2));
                                a.WriteU8(c.A3 + 13, (byte)(c.A2));
                                // +38 becomes 128 and +50 becomes 6. The entity's +124 is set to
                                // 128, which starts the alternating colour in L28, and the step
                                // then advances through L23.
                                a.WriteU16(c.A3 + 38, (ushort)(c.V1));
                                a.WriteU16(c.A3 + 50, (ushort)(c.V0));
                                c.V0 = a.ReadU16(c.S0 + 44);
                                a.WriteU16(c.S0 + 124, (ushort)(c.V1));
                                goto L23;
                        // Probe stage with the same landing rules as L2's non-zero-index branch.
                        // The probe at y − 7 runs only while the 32-bit word at +8 is negative,
                        // and a qualifying result zeroes +12.
                        L20:
                                c.V0 = a.ReadU32(c.S0 + 8);
                                if ((int)c.V0 >= 0) {
                                        c.A2 = c.SP + 16;
                                } else {
                                        c.A2 = c.SP + 16;
                                        c.A3 = 0;
                                        c.A0 = (uint)((short)a.ReadU16(c.S0 + 2));
                                        c.A1 = (uint)((short)a.ReadU16(c.S0 + 6));
                                        c.V0 = 2147745792;
                                        c.V0 = a.ReadU32(c.V0 - 14664);
                                        c.A1 = c.A1 - 7;
                                        c.RA = 0x801C4048;
                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                        c.V0 = a.ReadU32(c.SP + 16);
                                        c.V0 = c.V0 & 5;
                                        if (c.V0 != 0) {
                                                a.WriteU32(c.S0 + 12, 0);
                                        }
                                }
                                c.RA = 0x801C4068;
                                func_801C1AA4(c, m);
                                c.A2 = c.SP + 16;
                                c.A3 = 0;
                                c.A0 = (uint)((short)a.ReadU16(c.S0 + 2));
                                c.A1 = (uint)((short)a.ReadU16(c.S0 + 6));
                                c.V0 = 2147745792;
                                c.V0 = a.ReadU32(c.V0 - 14664);
                                c.A1 = c.A1 + 7;
                                c.RA = 0x801C408C;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                c.V0 = a.ReadU32(c.SP + 16);
                                c.V0 = c.V0 & 5;
                                // Landing needs a result with bit 0 or 2 set and a positive +12.
                                // It loads 240 into +128, zeroes +8 and +12, adds SP+40 to +6, and
                                // advances +44; otherwise TE5_FallEntity runs.
                                if (c.V0 != 0) {
                                        c.V0 = a.ReadU32(c.S0 + 12);
                                        if ((int)c.V0 <= 0) {
                                                c.V0 = 240;
                                        } else {
                                                c.V0 = 240;
                                                a.WriteU32(c.S0 + 8, 0);
                                                a.WriteU32(c.S0 + 12, 0);
                                                c.A0 = a.ReadU16(c.SP + 40);
                                                c.V1 = a.ReadU16(c.S0 + 44);
                                                a.WriteU8(c.S0 + 128, (byte)(c.V0));
                                                c.V0 = a.ReadU16(c.S0 + 6);
                                                c.V1 = c.V1 + 1;
                                                c.V0 = c.V0 + c.A0;
                                                a.WriteU16(c.S0 + 6, (ushort)(c.V0));
                                                a.WriteU16(c.S0 + 44, (ushort)(c.V1));
                                                goto L21;
                                        }
                                }
                                c.RA = 0x801C40E4;
                                TE5_FallEntity(c, m);
                                // Both paths run TE5_CheckFieldCollision and then finish through
                                // L28 rather than L14.
                                L21:
                                c.A0 = 2149056512;
                                c.A0 = c.A0 + 5000;
                                c.A1 = 2;
                                c.RA = 0x801C40F4;
                                TE5_CheckFieldCollision(c, m);
                                goto L28;
                        // Countdown with TE5_PrizeDropFall2 given 1. It is frozen while bit 15 of
                        // +48 is set; when byte +128 reaches 0 it is reloaded with 80 and the step
                        // advances.
                        L22:
                                c.A0 = 1;
                                c.RA = 0x801C4104;
                                TE5_PrizeDropFall2(c, m);
                                c.V0 = a.ReadU16(c.S0 + 48);
                                c.V0 = c.V0 & 32768;
                                if (c.V0 != 0) {
                                        goto L28;
                                }
                                c.V0 = a.ReadU8(c.S0 + 128);
                                c.V0 = c.V0 - 1;
                                a.WriteU8(c.S0 + 128, (byte)(c.V0));
                                c.V0 = c.V0 & 255;
                                if (c.V0 != 0) {
                                        c.V1 = 80;
                                        goto L28;
                                }
                                c.V1 = 80;
                                c.V0 = a.ReadU16(c.S0 + 44);
                                a.WriteU8(c.S0 + 128, (byte)(c.V1));
                                // Shared step increment. Both L18 and L22 arrive here with V0
                                // holding the current +44.
                                L23:
                                c.V0 = c.V0 + 1;
                                a.WriteU16(c.S0 + 44, (ushort)(c.V0));
                                goto L28;
                        // Final countdown: +128 is decremented by adding 255. At 0 the entity goes
                        // to L27; otherwise +50 of its record is 8 when bit 1 of the new count is
                        // set and 2 when it is clear, so count 6 gives 8 and count 5 gives 2.
                        L24:
                                c.A0 = 1;
                                c.RA = 0x801C4150;
                                TE5_PrizeDropFall2(c, m);
                                c.V0 = a.ReadU8(c.S0 + 128);
                                c.A0 = c.V0 + 255;
                                c.V0 = c.A0;
                                a.WriteU8(c.S0 + 128, (byte)(c.V0));
                                c.V0 = c.V0 & 255;
                                if (c.V0 == 0) {
                                        goto L27;
                                }
                                c.V1 = a.ReadU32(c.S0 + 100);
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2148007936;
                                c.V1 = c.V1 + 27292;
                                c.A3 = c.V0 + c.V1;
                                c.V0 = c.A0 & 2;
                                if (c.V0 == 0) {
                                        c.V0 = 8;
                                } else {
                                        c.V0 = 8;
                                        a.WriteU16(c.A3 + 50, (ushort)(c.V0));
                                        goto L28;
                                }
                                c.V0 = 2;
                                a.WriteU16(c.A3 + 50, (ushort)(c.V0));
                                goto L28;
                        // If the word at 0x80090000 + 28352 is non-zero, the word four bytes after
                        // it goes to the routine at 0x80040000 − 14672. The first word is then
                        // zeroed, so each stored value is passed only once.
                        L25:
                                c.S1 = 2148073472;
                                c.S1 = c.S1 + 28352;
                                c.V0 = a.ReadU32(c.S1);
                                if (c.V0 != 0) {
                                        c.A0 = 2148073472;
                                        c.A0 = a.ReadU32(c.A0 + 28356);
                                        c.V0 = 2147745792;
                                        c.V0 = a.ReadU32(c.V0 - 14672);
                                        c.RA = 0x801C41EC;
                                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                        a.WriteU32(c.S1, 0);
                                }
                                // The routine whose address is at 0x80040000 − 14632 is then
                                // called with A0 = 1650.
                                c.V0 = 2147745792;
                                c.V0 = a.ReadU32(c.V0 - 14632);
                                c.A0 = 1650;
                                c.RA = 0x801C4204;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                // Same table choice on S2 as in L18, with A1 = 0 for the 52-byte
                                // table and A1 = 2 for the 32-byte one. For example, S2 = 10
                                // selects offset 520 in the first table.
                                c.A0 = c.S2 & 65535;
                                c.V0 = (uint)((int)(c.A0) < 173 ? 1 : 0);
                                if (c.V0 == 0) {
                                        c.V0 = c.A0 << 1;
                                } else {
                                        c.V0 = c.A0 << 1;
                                        c.A1 = 0;
                                        c.V0 = c.V0 + c.A0;
                                        c.V0 = c.V0 << 2;
                                        c.V0 = c.V0 + c.A0;
                                        c.V1 = 2147745792;
                                        c.V1 = a.ReadU32(c.V1 - 14548);
                                        c.V0 = c.V0 << 2;
                                        goto L26;
                                }
                                c.S2 = c.S2 - 173;
                                c.A0 = c.S2 & 65535;
                                c.A1 = 2;
                                c.V1 = 2147745792;
                                c.V1 = a.ReadU32(c.V1 - 14544);
                                c.V0 = c.A0 << 5;
                                // S1 takes the first word of the chosen entry. The routine at
                                // 0x80040000 − 14520 is then called, and that saved word goes with
                                // A1 = 1 to the routine at 0x801C0AD4.
                                L26:
                                c.V0 = c.V0 + c.V1;
                                c.V1 = 2147745792;
                                c.V1 = a.ReadU32(c.V1 - 14520);
                                c.S1 = a.ReadU32(c.V0);
                                c.RA = 0x801C4264;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                                c.A0 = c.S1;
                                c.A1 = 1;
                                c.RA = 0x801C4270;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149321428);
                                // The entity is passed in A0 to the routine at 0x801C16F0, and
                                // execution then continues into L28.
                                L27:
                                c.A0 = c.S0;
                                c.RA = 0x801C4278;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528);
                                // From step 2 upward, the record at +100 becomes a square of
                                // half-size 7 around +2/+6. For example, x = 100 puts its left and
                                // right corners at 93 and 107.
                                L28:
                                c.V0 = a.ReadU16(c.S0 + 44);
                                c.V0 = (uint)((int)(c.V0) < 2 ? 1 : 0);
                                if (c.V0 == 0) {
                                        c.V1 = a.ReadU32(c.S0 + 100);
                                        c.A0 = 2148007936;
                                        c.A0 = c.A0 + 27292;
                                        c.V0 = c.V1 << 1;
                                        c.V0 = c.V0 + c.V1;
                                        c.V0 = c.V0 << 2;
                                        c.V0 = c.V0 + c.V1;
                                        c.V0 = c.V0 << 2;
                                        c.V1 = a.ReadU16(c.S0 + 2);
                                        c.A3 = c.V0 + c.A0;
                                        c.V0 = c.V1 - 7;
                                        c.V1 = c.V1 + 7;
                                        a.WriteU16(c.A3 + 32, (ushort)(c.V0));
                                        a.WriteU16(c.A3 + 8, (ushort)(c.V0));
                                        a.WriteU16(c.A3 + 44, (ushort)(c.V1));
                                        a.WriteU16(c.A3 + 20, (ushort)(c.V1));
                                        c.V0 = a.ReadU16(c.S0 + 6);
                                        c.V1 = c.V0 - 7;
                                        c.V0 = c.V0 + 7;
                                        a.WriteU16(c.A3 + 22, (ushort)(c.V1));
                                        a.WriteU16(c.A3 + 10, (ushort)(c.V1));
                                        a.WriteU16(c.A3 + 46, (ushort)(c.V0));
                                        a.WriteU16(c.A3 + 34, (ushort)(c.V0));
                                        // While +124 is non-zero it drops by one per call and sets
                                        // all twelve colour bytes: 255 when bit 1 of the new value
                                        // is set, otherwise 128. Starting from 128 this gives 255,
                                        // 255, 128, 128, 255 and so on, changing every two calls.
                                        c.V0 = a.ReadU16(c.S0 + 124);
                                        if (c.V0 == 0) {
                                                c.V1 = 65535;
                                        } else {
                                                c.V1 = 65535;
                                                c.V0 = a.ReadU16(c.S0 + 124);
                                                c.V0 = c.V0 + c.V1;
                                                a.WriteU16(c.S0 + 124, (ushort)(c.V0));
                                                c.V0 = c.V0 & 2;
                                                if (c.V0 != 0) {
                                                        c.V0 = 255;
                                                } else {
                                                        c.V0 = 255;
                                                        c.V0 = 128;
                                                }
                                                a.WriteU8(c.A3 + 42, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 30, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 18, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 6, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 41, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 29, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 17, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 5, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 40, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 28, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 16, (byte)(c.V0));
                                                a.WriteU8(c.A3 + 4, (byte)(c.V0));
                                        }
                                }
                        // Exit used by the stages from L15 onward; it restores RA and S0 through
                        // S5 from the stack before returning.
                        L29:
                        c.RA = a.ReadU32(c.SP + 80);
                        c.S5 = a.ReadU32(c.SP + 76);
                        c.S4 = a.ReadU32(c.SP + 72);
                        c.S3 = a.ReadU32(c.SP + 68);
                        c.S2 = a.ReadU32(c.SP + 64);
                        c.S1 = a.ReadU32(c.SP + 60);
                        c.S0 = a.ReadU32(c.SP + 56);
                        c.SP = c.SP + 88;
        }
    }
}
