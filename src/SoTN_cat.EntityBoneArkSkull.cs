/*
 * Updates two kinds of linked entity records, one record per call, working on the register set in
 * c and the memory in m. Each method takes its record pointer in A0, keeps it in S1, and saves S0,
 * S1, S2 and RA in a stack frame that it restores on return. The first method runs a state machine
 * on the step halfword at +44 and the substep halfword at +46. That machine swings an angle at
 * +128 toward targets, spawns and links partner records, and then places the record on a circle
 * around the record 188 bytes below it. The second method waits for a byte flag on its base
 * record, spawns segments over several calls, and places itself by angle around an earlier record
 * in the same way.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel;

namespace Recompiled {
    public static partial class SoTN_cat {
        /// <summary>
        /// Runs one update of the record in A0 in three parts. First comes a hit reaction gated by
        /// flag bits in the word at +52. Next a jump table dispatches on the step at +44. Last, a
        /// shared tail writes the rotation and the position. Steps of 8 and above skip the table
        /// and only reposition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoneArkSkull(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            // The 48-byte frame is reserved before S1, RA, S2 and S0 are saved into it, and the
            // tail releases the same 48 bytes after restoring them.
            c.SP = (uint)(c.SP - 48);
            a.WriteU32((uint)(c.SP + 36), (uint)(c.S1));
            c.S1 = (uint)(c.A0);
            a.WriteU32((uint)(c.SP + 44), (uint)(c.RA));
            a.WriteU32((uint)(c.SP + 40), (uint)(c.S2));
            a.WriteU32((uint)(c.SP + 32), (uint)(c.S0));
            // S2 becomes S1 minus 188 times the halfword at +48. The shifts and adds build 3n,
            // then 48n, 47n and 188n. For n = 2 the base record lies 376 bytes below S1, and its
            // fields +30, +144 and +147 are used throughout.
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 48))));
            c.V1 = (uint)((uint)c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)((uint)c.V1 << 4);
            c.V1 = (uint)(((uint)c.V1 - c.V0));
            c.V1 = (uint)((uint)c.V1 << 2);
            c.V0 = (uint)(a.ReadU32((uint)(c.S1 + 52)));
            // Bit 8 of the flags word at +52 triggers the reaction, but only while the step is
            // below 7.
            c.V0 = (uint)(c.V0 & 256);
            c.S2 = (uint)(((uint)c.S1 - c.V1));
            if (c.V0 != 0) {
                c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 44))));
                c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
                if (c.V0 != 0) {
                    // The reaction calls PlaySfxPositional_cat with 1667 and clears the halfwords
                    // at +86 and +60. It then passes 7 in A0 to SetStep_cat; the two stores leave
                    // A0 untouched, so loading it first is harmless.
                    c.A0 = (uint)(1667);
                    c.RA = (uint)(2149349296);
                    PlaySfxPositional_cat(c, m);
                    c.A0 = (uint)(7);
                    a.WriteU16((uint)(c.S1 + 86), (ushort)(0));
                    a.WriteU16((uint)(c.S1 + 60), (ushort)(0));
                    c.RA = (uint)(2149349312);
                    SetStep_cat(c, m);
                    // The second method polls bit 0 of the base record's byte +147. When it finds
                    // the byte nonzero while its own step is below 2, it jumps to its spawn step.
                    c.V0 = (uint)(a.ReadU8((uint)(c.S2 + 147)));
                    c.V0 = (uint)(c.V0 | 1);
                    a.WriteU8((uint)(c.S2 + 147), (byte)(c.V0));
                    c.V0 = (uint)(a.ReadU32((uint)(c.S1 + 52)));
                    // When bit 23 of the flags is set, the word at +100 is passed to a routine
                    // whose address is read from a fixed memory slot. The mask built from the
                    // upper constant OR 65535 then keeps every bit except bit 23, so this call
                    // happens once per setting of the bit.
                    c.V1 = (uint)(8388608);
                    c.V0 = (uint)(c.V0 & c.V1);
                    if (c.V0 != 0) {
                        c.A0 = (uint)(a.ReadU32((uint)(c.S1 + 100)));
                        c.V0 = (uint)(2147745792u);
                        c.V0 = (uint)(a.ReadU32((uint)(c.V0 - 14412)));
                        c.RA = (uint)(2149349372);
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = (uint)(4286513152u);
                        c.V0 = (uint)(a.ReadU32((uint)(c.S1 + 52)));
                        c.V1 = (uint)(c.V1 | 65535);
                        c.V0 = (uint)(c.V0 & c.V1);
                        a.WriteU32((uint)(c.S1 + 52), (uint)(c.V0));
                    }
                    // The link word at +156 is written by the spawn steps below. When it is
                    // nonzero, that partner pointer is passed to DestroyEntity_cat.
                    c.A0 = (uint)(a.ReadU32((uint)(c.S1 + 156)));
                    if (c.A0 != 0) {
                        c.RA = (uint)(2149349416);
                        DestroyEntity_cat(c, m);
                    }
                }
            }
            // Steps of 8 and above bypass the table and go straight to the tail. The V0 computed
            // here is overwritten there with 2048.
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 44))));
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)((uint)c.V1 << 2);
                goto L_ResetBase;
            }
            c.V0 = (uint)((uint)c.V1 << 2);
            // Steps 0 to 7 index a table of 4-byte entries held in memory. The switch maps each
            // stored value to a block below. An unrecognised value is handed to Dispatcher.Call,
            // and the method returns at once without running the position tail.
            c.At = (uint)(2149253120u);
            c.At = (uint)(c.At + c.V0);
            c.V0 = (uint)(a.ReadU32((uint)(c.At + 27036)));
            {
                uint jumpAddr = (uint)(c.V0);
                switch (jumpAddr) {
                    case 2149349460u: goto L_801C7854;
                    case 2149349548u: goto L_801C78AC;
                    case 2149349676u: goto L_801C792C;
                    case 2149349976u: goto L_801C7A58;
                    case 2149350036u: goto L_801C7A94;
                    case 2149350108u: goto L_801C7ADC;
                    case 2149350304u: goto L_801C7BA0;
                    case 2149350520u: goto L_801C7C78;
                    default: Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }

        // After InitializeEntity_cat, the angle at +128 starts at 2048 and the angular speed at
        // +130 at 8. Byte +25 gains bit 2, and +36 becomes the base record's +36 plus 2. The base
        // address is recomputed with the same 188n arithmetic.
        L_801C7854:
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 4524);
            c.RA = (uint)(2149349476);
            InitializeEntity_cat(c, m);
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 48))));
            c.V0 = (uint)(2048);
            a.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
            c.V0 = (uint)((uint)c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)((uint)c.V0 << 4);
            c.V0 = (uint)(((uint)c.V0 - c.V1));
            c.V0 = (uint)((uint)c.V0 << 2);
            c.V0 = (uint)(((uint)c.S1 - c.V0));
            c.V1 = (uint)(a.ReadU8((uint)(c.S1 + 25)));
            c.A0 = (uint)(((uint)a.ReadU16((uint)(c.V0 + 36))));
            c.V0 = (uint)(8);
            a.WriteU16((uint)(c.S1 + 130), (ushort)(c.V0));
            c.V1 = (uint)(c.V1 | 4);
            c.A0 = (uint)(c.A0 + 2);
            a.WriteU8((uint)(c.S1 + 25), (byte)(c.V1));
            a.WriteU16((uint)(c.S1 + 36), (ushort)(c.A0));
            goto L_ResetBase;

        // The angle advances by the speed and is sign-extended to 16 bits. It is then compared
        // against bounds shifted by the base record's signed halfword +30 (call it r). With r = 0,
        // the angle climbs from 2048 by 8 per call until it passes 2304. It then falls by 8 per
        // call until it drops below 1744, and the cycle repeats.
        L_801C78AC:
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 128))));
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 130))));
            c.V1 = (uint)(c.V1 + c.V0);
            a.WriteU16((uint)(c.S1 + 128), (ushort)(c.V1));
            c.V1 = (uint)((uint)c.V1 << 16);
            c.V1 = (uint)((int)((uint)c.V1) >> 16);
            c.A0 = (uint)((short)a.ReadU16((uint)(c.S2 + 30)));
            c.V0 = (uint)(2304);
            c.V0 = (uint)(((uint)c.V0 - c.A0));
            c.V0 = (uint)((int)((uint)c.V0) < (int)((uint)c.V1) ? 1 : 0);
            if (c.V0 == 0) {
                // V0 is loaded with -8 (4294967288 as a 32-bit value) in both arms, but it is only
                // stored when the bound is crossed, so the current speed is otherwise kept.
                c.V0 = (uint)(4294967288u);
            } else {
                c.V0 = (uint)(4294967288u);
                a.WriteU16((uint)(c.S1 + 130), (ushort)(c.V0));
            }
            c.V0 = (uint)(1744);
            c.A0 = (uint)((short)a.ReadU16((uint)(c.S2 + 30)));
            c.V1 = (uint)((short)a.ReadU16((uint)(c.S1 + 128)));
            c.V0 = (uint)(((uint)c.V0 - c.A0));
            c.V1 = (uint)((int)((uint)c.V1) < (int)((uint)c.V0) ? 1 : 0);
            if (c.V1 == 0) {
                c.V0 = (uint)(8);
            } else {
                c.V0 = (uint)(8);
                a.WriteU16((uint)(c.S1 + 130), (ushort)(c.V0));
            }
            // A nonzero byte at +145 ends the sway: the timer at +140 is set to 32, the substep is
            // cleared and the step advances by one.
            c.V0 = (uint)(((uint)a.ReadU8((uint)(c.S1 + 145))));
            if (c.V0 == 0) {
                c.V0 = (uint)(32);
                goto L_ResetBase;
            }
            c.V0 = (uint)(32);
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 44))));
            a.WriteU16((uint)(c.S1 + 140), (ushort)(c.V0));
            a.WriteU16((uint)(c.S1 + 46), (ushort)(0));
            c.V1 = (uint)(c.V1 + 1);
            a.WriteU16((uint)(c.S1 + 44), (ushort)(c.V1));
            goto L_ResetBase;

        // In substep 0, ratan2 receives two signed differences. The first is a halfword read from
        // a fixed address, minus this record's +6, minus 16, then negated. The second is another
        // fixed halfword minus this record's +2. Substep 1 turns toward the target, and larger
        // substeps only reposition.
        L_801C792C:
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 46))));
            c.V0 = (uint)(1);
            if (c.V1 != 0) {
                if (c.V1 == c.V0) {
                    c.V0 = (uint)(2048);
                    goto L_TurnToTarget;
                }
                c.V0 = (uint)(2048);
                goto L_UpdatePosition;
            }
            c.A0 = (uint)(2147942400u);
            c.A0 = (uint)(((uint)a.ReadU16((uint)(c.A0 + 13278))));
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 6))));
            c.A1 = (uint)(2147942400u);
            c.A1 = (uint)(((uint)a.ReadU16((uint)(c.A1 + 13274))));
            c.A0 = (uint)(((uint)c.A0 - c.V0));
            c.A0 = (uint)(((uint)c.A0 - 16));
            c.A0 = (uint)((uint)c.A0 << 16);
            c.A0 = (uint)((int)((uint)c.A0) >> 16);
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 2))));
            c.A0 = (uint)(((uint)0 - c.A0));
            c.A1 = (uint)(((uint)c.A1 - c.V0));
            c.A1 = (uint)((uint)c.A1 << 16);
            c.A1 = (uint)((int)((uint)c.A1) >> 16);
            c.RA = (uint)(2149349768);
            SoTN_main.ratan2(c, m);
            // Adding 4096 and masking with 3968 keeps bits 7 to 11, giving a multiple of 128
            // between 0 and 3968. For example, a result of 1000 becomes 5096, which masks to 896.
            c.V0 = (uint)(c.V0 + 4096);
            c.V0 = (uint)(c.V0 & 3968);
            c.A0 = (uint)(c.V0);
            c.A3 = (uint)((short)a.ReadU16((uint)(c.S2 + 30)));
            c.A2 = (uint)(2560);
            // The result is first capped at 2560 - r and then raised to at least 1280 - r. Masking
            // with 3840 then rounds it to a multiple of 256, and that value becomes the target at
            // +148. With r = 0, 896 is raised to 1280, which the mask keeps.
            c.V1 = (uint)(((uint)c.A2 - c.A3));
            c.V1 = (uint)((int)((uint)c.V1) < (int)((uint)c.V0) ? 1 : 0);
            c.A1 = (uint)(c.A3);
            if (c.V1 != 0) {
                c.A0 = (uint)(((uint)c.A2 - c.A1));
            }
            c.V0 = (uint)((uint)c.A0 << 16);
            c.V0 = (uint)((int)((uint)c.V0) >> 16);
            c.A2 = (uint)(1280);
            c.V1 = (uint)(((uint)c.A2 - c.A3));
            c.V0 = (uint)((int)((uint)c.V0) < (int)((uint)c.V1) ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = (uint)(((uint)c.A2 - c.A1));
            }
            // V0 is loaded with the substep because L_NextSubstep adds one to V0 and stores it.
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 46))));
            c.A0 = (uint)(c.A0 & 3840);
            a.WriteU16((uint)(c.S1 + 148), (ushort)(c.A0));
            goto L_NextSubstep;

        // The angle moves 4 units per call toward the target at +148. Once the two are equal, the
        // timer at +140 counts down, and only its low 16 bits are tested, so a timer at 0 wraps to
        // 65535. With the 32 set by the sway step, the 32nd call at the target sets +86 to 15,
        // advances the step and sets bit 0 of the base record's byte +144.
        L_TurnToTarget:
            c.A0 = (uint)((short)a.ReadU16((uint)(c.S1 + 128)));
            c.V0 = (uint)((short)a.ReadU16((uint)(c.S1 + 148)));
            c.V1 = (uint)(c.A0);
            if (c.A0 == c.V0) {
                c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 140))));
                c.V0 = (uint)(((uint)c.V0 - 1));
                a.WriteU16((uint)(c.S1 + 140), (ushort)(c.V0));
                c.V0 = (uint)((uint)c.V0 << 16);
                if (c.V0 != 0) {
                    c.V0 = (uint)(2048);
                    goto L_UpdatePosition;
                }
                c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 44))));
                c.V1 = (uint)(15);
                a.WriteU16((uint)(c.S1 + 86), (ushort)(c.V1));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
                c.V0 = (uint)(((uint)a.ReadU8((uint)(c.S2 + 144))));
                c.V0 = (uint)(c.V0 | 1);
                a.WriteU8((uint)(c.S2 + 144), (byte)(c.V0));
                goto L_ResetBase;
            }
            c.V0 = (uint)((int)((uint)c.V0) < (int)((uint)c.A0) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)(c.V1 - 4);
                a.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
                goto L_ResetBase;
            }
            c.V0 = (uint)(c.V1 + 4);
            a.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
            goto L_ResetBase;

        // AllocEntity_cat receives a fixed address in A0 and that address plus 6016 in A1, and V0
        // holds the new record or 0. On success, a routine at a fixed address is called with 61,
        // this record and the new one. The two records then store each other's pointer at +156. On
        // failure the link is cleared, so later steps see no partner. The step advances in either
        // case.
        L_801C7A58:
            c.A0 = (uint)(2148007936u);
            c.A0 = (uint)(c.A0 - 10152);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = (uint)(2149349992);
            AllocEntity_cat(c, m);
            c.S0 = (uint)(c.V0);
            c.A0 = (uint)(61);
            if (c.S0 != 0) {
                c.A1 = (uint)(c.S1);
                c.A2 = (uint)(c.S0);
                c.RA = (uint)(2149350016);
                Dispatcher.Call(c, m, 2149309840u);
                a.WriteU32((uint)(c.S0 + 156), (uint)(c.S1));
                a.WriteU32((uint)(c.S1 + 156), (uint)(c.S0));
                goto L_NextStep;
            }
            a.WriteU32((uint)(c.S1 + 156), (uint)(0u));
            goto L_NextStep;

        // This step waits while the partner's byte +108 is below 129. With no partner, or once
        // that byte reaches 129, bit 3 of the base record's byte +144 is set and control falls
        // into L_NextStep.
        L_801C7A94:
            c.S0 = (uint)(a.ReadU32((uint)(c.S1 + 156)));
            if (c.S0 != 0) {
                c.V0 = (uint)(((uint)a.ReadU8((uint)(c.S0 + 108))));
                c.V0 = (uint)(c.V0 < 129u ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = (uint)(2048);
                    goto L_UpdatePosition;
                }
            }
            c.V0 = (uint)(a.ReadU8((uint)(c.S2 + 144)));
            c.V0 = (uint)(c.V0 | 8);
            a.WriteU8((uint)(c.S2 + 144), (byte)(c.V0));

        L_NextStep:
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 44))));
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
            goto L_ResetBase;

        // This step waits until this record's byte +144 becomes nonzero. A routine read from a
        // fixed slot then runs with 1597. A second record is allocated from another fixed address
        // and initialised with 60. It copies +20 and the target at +148, and its +2 is moved 16
        // forward when +20 is nonzero, otherwise 16 back.
        L_801C7ADC:
            c.V0 = (uint)(((uint)a.ReadU8((uint)(c.S1 + 144))));
            if (c.V0 == 0) {
                c.V0 = (uint)(2048);
                goto L_UpdatePosition;
            }
            c.V0 = (uint)(2147745792u);
            c.V0 = (uint)(a.ReadU32((uint)(c.V0 - 14372)));
            c.A0 = (uint)(1597);
            c.RA = (uint)(2149350144);
            Dispatcher.Call(c, m, c.V0);
            c.A0 = (uint)(2148007936u);
            c.A0 = (uint)(c.A0 - 22184);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = (uint)(2149350160);
            AllocEntity_cat(c, m);
            c.S0 = (uint)(c.V0);
            c.A0 = (uint)(60);
            if (c.S0 != 0) {
                c.A1 = (uint)(c.S1);
                c.A2 = (uint)(c.S0);
                c.RA = (uint)(2149350184);
                Dispatcher.Call(c, m, 2149309840u);
                c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 20))));
                a.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
                c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 148))));
                a.WriteU16((uint)(c.S0 + 148), (ushort)(c.V0));
                c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 20))));
                if (c.V0 != 0) {
                    c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S0 + 2))));
                    c.V0 = (uint)(c.V0 + 16);
                } else {
                    c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S0 + 2))));
                    c.V0 = (uint)(c.V0 - 16);
                }
                a.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
            }
            // Whether or not the allocation succeeded, the base record's +144 and this record's
            // +144 are cleared, the substep is reset and the step advances. S0 is reloaded from
            // the link, so the partner's step is advanced as well.
            a.WriteU8((uint)(c.S2 + 144), (byte)(0));
            c.S0 = (uint)(a.ReadU32((uint)(c.S1 + 156)));
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 44))));
            a.WriteU8((uint)(c.S1 + 144), (byte)(0));
            a.WriteU16((uint)(c.S1 + 46), (ushort)(0));
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
            if (c.S0 != 0) {
                c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S0 + 44))));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16((uint)(c.S0 + 44), (ushort)(c.V0));
            }
            goto L_ResetBase;

        // The substep selects the action: 0 swings back, 1 swings forward, 2 returns, and any
        // other value only repositions. The signed compare against 2 can only catch 0 here,
        // because 1 is handled first and the zero-extended halfword is never negative.
        L_801C7BA0:
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 46))));
            c.V0 = (uint)(1);
            if (c.V1 == c.V0) goto L_SwingForward;
            c.V0 = (uint)((int)((uint)c.V1) < (int)((uint)2) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)(2048);
                if (c.V1 == 0) goto L_SwingBack;
                goto L_UpdatePosition;
            }
            c.V0 = (uint)(2);
            if (c.V1 == c.V0) {
                c.V1 = (uint)(2048);
                goto L_SwingReturn;
            }
            c.V0 = (uint)(2048);
            goto L_UpdatePosition;

        // The angle drops by 48 per call until it falls below target - 768, and then the substep
        // advances. With a target of 1280, it stops once the angle is below 512.
        L_SwingBack:
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 128))));
            c.V1 = (uint)((short)a.ReadU16((uint)(c.S1 + 148)));
            c.V0 = (uint)(c.V0 - 48);
            a.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
            c.V0 = (uint)((uint)c.V0 << 16);
            c.V0 = (uint)((int)((uint)c.V0) >> 16);
            c.V1 = (uint)(c.V1 - 768);
            c.V0 = (uint)((int)((uint)c.V0) < (int)((uint)c.V1) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)(2048);
                goto L_UpdatePosition;
            }
            goto L_LoadSubstep;

        // The angle rises by 24 per call. Once it exceeds target + 256, +86 is set to 14 and the
        // substep advances; until then it only repositions.
        L_SwingForward:
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 128))));
            c.V1 = (uint)((short)a.ReadU16((uint)(c.S1 + 148)));
            c.V0 = (uint)(c.V0 + 24);
            a.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
            c.V0 = (uint)((uint)c.V0 << 16);
            c.V0 = (uint)((int)((uint)c.V0) >> 16);
            c.V1 = (uint)(c.V1 + 256);
            c.V1 = (uint)((int)((uint)c.V1) < (int)((uint)c.V0) ? 1 : 0);
            if (c.V1 == 0) goto L_ResetBase;
            c.V1 = (uint)(14);
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 46))));
            a.WriteU16((uint)(c.S1 + 86), (ushort)(c.V1));
            goto L_NextSubstep;

        // The angle falls by 8 per call. V1 still holds 2048 from the dispatch, so the bound is
        // 2048 - r. Dropping below that bound sets the step to 1 and clears the substep.
        L_SwingReturn:
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 128))));
            c.V0 = (uint)(c.V0 - 8);
            a.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
            c.V0 = (uint)((uint)c.V0 << 16);
            c.A0 = (uint)((short)a.ReadU16((uint)(c.S2 + 30)));
            c.V0 = (uint)((int)((uint)c.V0) >> 16);
            c.V1 = (uint)(((uint)c.V1 - c.A0));
            c.V0 = (uint)((int)((uint)c.V0) < (int)((uint)c.V1) ? 1 : 0);
            if (c.V0 == 0) goto L_ResetBase;
            c.V0 = (uint)(1);
            a.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
            a.WriteU16((uint)(c.S1 + 46), (ushort)(0));
            goto L_ResetBase;

        // Substep 0 allocates a record, initialises it with 2 and sets its +48 to 1. It then falls
        // into L_LoadSubstep, which advances the substep even when the allocation failed. Substep
        // 1 oscillates, and other values only reposition.
        L_801C7C78:
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 46))));
            c.V0 = (uint)(1);
            if (c.V1 != 0) {
                if (c.V1 == c.V0) {
                    c.V0 = (uint)(2048);
                    goto L_Recoil;
                }
                c.V0 = (uint)(2048);
                goto L_UpdatePosition;
            }
            c.A0 = (uint)(2148007936u);
            c.A0 = (uint)(c.A0 - 10152);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = (uint)(2149350568);
            AllocEntity_cat(c, m);
            c.S0 = (uint)(c.V0);
            c.A0 = (uint)(2);
            if (c.S0 != 0) {
                c.A1 = (uint)(c.S1);
                c.A2 = (uint)(c.S0);
                c.RA = (uint)(2149350592);
                Dispatcher.Call(c, m, 2149309840u);
                c.V0 = (uint)(1);
                a.WriteU16((uint)(c.S0 + 48), (ushort)(c.V0));
            }

        // L_LoadSubstep loads the substep into V0, and L_NextSubstep expects it already there,
        // adds one and stores it.
        L_LoadSubstep:
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 46))));

        L_NextSubstep:
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16((uint)(c.S1 + 46), (ushort)(c.V0));
            goto L_ResetBase;

        // This is the same sway as the idle step, only wider and faster: the speed flips to -48
        // above 2560 - r and to 48 below 1024 - r. This block never changes the step.
        L_Recoil:
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 128))));
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 130))));
            c.V1 = (uint)(c.V1 + c.V0);
            a.WriteU16((uint)(c.S1 + 128), (ushort)(c.V1));
            c.V1 = (uint)((uint)c.V1 << 16);
            c.V1 = (uint)((int)((uint)c.V1) >> 16);
            c.A0 = (uint)((short)a.ReadU16((uint)(c.S2 + 30)));
            c.V0 = (uint)(2560);
            c.V0 = (uint)(((uint)c.V0 - c.A0));
            c.V0 = (uint)((int)((uint)c.V0) < (int)((uint)c.V1) ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = (uint)(4294967248u);
            } else {
                c.V0 = (uint)(4294967248u);
                a.WriteU16((uint)(c.S1 + 130), (ushort)(c.V0));
            }
            c.V0 = (uint)(1024);
            c.A0 = (uint)((short)a.ReadU16((uint)(c.S2 + 30)));
            c.V1 = (uint)((short)a.ReadU16((uint)(c.S1 + 128)));
            c.V0 = (uint)(((uint)c.V0 - c.A0));
            c.V1 = (uint)((int)((uint)c.V1) < (int)((uint)c.V0) ? 1 : 0);
            if (c.V1 == 0) {
                c.V0 = (uint)(48);
            } else {
                c.V0 = (uint)(48);
                a.WriteU16((uint)(c.S1 + 130), (ushort)(c.V0));
            }

        // Every jump straight to L_UpdatePosition loads V0 with 2048 first, so the halfword at +30
        // always receives 2048 minus the angle.
        L_ResetBase:
            c.V0 = (uint)(2048);

        L_UpdatePosition:
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 128))));
            c.A0 = (uint)((short)a.ReadU16((uint)(c.S1 + 128)));
            c.V0 = (uint)(c.V0 - c.V1);
            a.WriteU16((uint)(c.S1 + 30), (ushort)(c.V0));
            c.RA = (uint)(2149350732);
            // rcos and rsin each receive the sign-extended angle. Each result is doubled and then
            // arithmetically shifted right by 12, so a result of 4096 gives an offset of 2.
            SoTN_main.rcos(c, m);
            c.S0 = (uint)((uint)c.V0 << 1);
            c.A0 = (uint)((short)a.ReadU16((uint)(c.S1 + 128)));
            c.S0 = (uint)((int)((uint)c.S0) >> 12);
            c.RA = (uint)(2149350748);
            SoTN_main.rsin(c, m);
            // Offsets -186 and -182 are the +2 and +6 halfwords of the record exactly 188 bytes
            // below S1, not of S2. The cosine term is added to the first and the sine term is
            // subtracted from the second.
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 - 186))));
            c.V0 = (uint)((uint)c.V0 << 1);
            c.S0 = (uint)(c.S0 + c.V1);
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 - 182))));
            c.V0 = (uint)((int)((uint)c.V0) >> 12);
            a.WriteU16((uint)(c.S1 + 2), (ushort)(c.S0));
            c.V1 = (uint)(((uint)c.V1 - c.V0));
            a.WriteU16((uint)(c.S1 + 6), (ushort)(c.V1));
            // The saved registers come back from the same slots they were stored in, and the frame
            // is released last.
            c.RA = (uint)(a.ReadU32((uint)(c.SP + 44)));
            c.S2 = (uint)(a.ReadU32((uint)(c.SP + 40)));
            c.S1 = (uint)(a.ReadU32((uint)(c.SP + 36)));
            c.S0 = (uint)(a.ReadU32((uint)(c.SP + 32)));
            c.SP = (uint)(c.SP + 48);
        }
        /// <summary>
        /// Runs one update of a record that watches its base record's byte +147. Step 0 initialises
        /// the record. Steps 0 and 1 then place it around an earlier record using the angle at
        /// +128. Step 2 spawns one segment per call once its timer runs out. Steps 3 and above
        /// return untouched. The 40-byte frame holds S0, S1, S2 and RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoneArkUpperNeck(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory) m;
            c.SP = (uint)(c.SP - 40);
            a.WriteU32((uint)(c.SP + 28), (uint)(c.S1));
            c.S1 = (uint)(c.A0);
            a.WriteU32((uint)(c.SP + 36), (uint)(c.RA));
            a.WriteU32((uint)(c.SP + 32), (uint)(c.S2));
            a.WriteU32((uint)(c.SP + 24), (uint)(c.S0));
            // V1 becomes the base record, 188 times the halfword at +48 below S1, as in the first
            // method, which sets bit 0 of this byte on its hit path.
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 48))));
            c.V1 = (uint)((uint)c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)((uint)c.V1 << 4);
            c.V1 = (uint)(((uint)c.V1 - c.V0));
            c.V1 = (uint)((uint)c.V1 << 2);
            c.V1 = (uint)(((uint)c.S1 - c.V1));
            c.V0 = (uint)(a.ReadU8((uint)(c.V1 + 147)));
            if (c.V0 != 0) {
                c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 44))));
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                // Only steps 0 and 1 are interrupted here: the timer at +140 is set to 8 and the
                // step jumps to 2. For step 2 and above the flag is ignored.
                if (c.V0 != 0) {
                    c.V0 = (uint)(8);
                    a.WriteU16((uint)(c.S1 + 140), (ushort)(c.V0));
                    c.V0 = (uint)(2);
                    a.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
                } else {
                    c.V0 = (uint)(8);
                }
            }

            // Step 1 goes straight to positioning and step 0 initialises first. Step 2 spawns, and
            // any other step returns without touching the position.
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 44))));
            c.V0 = (uint)(1);
            if (c.V1 != c.V0) {
                c.V0 = (uint)((int)((uint)c.V1) < (int)((uint)2) ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) goto L_Return;
                } else {
                    c.V0 = (uint)(2);
                    if (c.V1 != c.V0) goto L_Return;
                    goto L_SpawnSegments;
                }
                // Initialisation passes a fixed address to InitializeEntity_cat, sets +86 to 16
                // and makes +36 one more than the base record's +36.
                c.A0 = (uint)(2149056512u);
                c.A0 = (uint)(c.A0 + 4512);
                c.RA = (uint)(2149350988);
                InitializeEntity_cat(c, m);
                c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 48))));
                c.V0 = (uint)(16);
                a.WriteU16((uint)(c.S1 + 86), (ushort)(c.V0));
                c.V0 = (uint)((uint)c.V1 << 1);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)((uint)c.V0 << 4);
                c.V0 = (uint)(((uint)c.V0 - c.V1));
                c.V0 = (uint)((uint)c.V0 << 2);
                c.V0 = (uint)(((uint)c.S1 - c.V0));
                c.V0 = (uint)(((uint)a.ReadU16((uint)(c.V0 + 36))));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16((uint)(c.S1 + 36), (ushort)(c.V0));
            }

            // The anchor is the record 188 bytes below S1, or 940 bytes below (5 × 188) when +48
            // equals 5.
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 48))));
            c.V0 = (uint)(5);
            c.S2 = (uint)(((uint)c.S1 - 188));
            if (c.V1 == c.V0) {
                c.S2 = (uint)(((uint)c.S1 - 940));
            }
            c.A0 = (uint)((short)a.ReadU16((uint)(c.S1 + 128)));
            c.RA = (uint)(2149351072);
            SoTN_main.rcos(c, m);
            // Here the trig results are multiplied by 4 before the shift by 12, so a result of
            // 4096 gives an offset of 4. Unlike the first method, this one never writes +30.
            c.S0 = (uint)((uint)c.V0 << 2);
            c.A0 = (uint)((short)a.ReadU16((uint)(c.S1 + 128)));
            c.S0 = (uint)((int)((uint)c.S0) >> 12);
            c.RA = (uint)(2149351088);
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S2 + 2))));
            c.V0 = (uint)((uint)c.V0 << 2);
            c.S0 = (uint)(c.S0 + c.V1);
            a.WriteU16((uint)(c.S1 + 2), (ushort)(c.S0));
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S2 + 6))));
            c.V0 = (uint)((int)((uint)c.V0) >> 12);
            c.V1 = (uint)(((uint)c.V1 - c.V0));
            a.WriteU16((uint)(c.S1 + 6), (ushort)(c.V1));
            goto L_Return;

        L_SpawnSegments:
            c.V0 = (uint)((short)a.ReadU16((uint)(c.S1 + 140)));
            c.V1 = (uint)(c.V0);
            if (c.V0 != 0) {
                c.V0 = (uint)(((uint)c.V1 - 1));
                a.WriteU16((uint)(c.S1 + 140), (ushort)(c.V0));
                goto L_Return;
            }
            // The new record is initialised with 2 and gets +48 set to 0 and bit 2 set in byte
            // +25. Its +30 is set to this record's angle minus 1024.
            c.A0 = (uint)(2148007936u);
            c.A0 = (uint)(c.A0 - 10152);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = (uint)(2149351156);
            AllocEntity_cat(c, m);
            c.S2 = (uint)(c.V0);
            c.A0 = (uint)(2);
            if (c.S2 != 0) {
                c.A1 = (uint)(c.S1);
                c.A2 = (uint)(c.S2);
                c.RA = (uint)(2149351180);
                Dispatcher.Call(c, m, 2149309840u);
                c.V0 = (uint)(a.ReadU8((uint)(c.S2 + 25)));
                a.WriteU16((uint)(c.S2 + 48), (ushort)(0));
                c.V0 = (uint)(c.V0 | 4);
                a.WriteU8((uint)(c.S2 + 25), (byte)(c.V0));
                c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 128))));
                c.V0 = (uint)(c.V0 - 1024);
                a.WriteU16((uint)(c.S2 + 30), (ushort)(c.V0));
            }
            // After each spawn attempt, +86 is cleared, the substep advances and bit 8 is set in
            // this record's flags at +52, the same bit the first method tests in its own flags.
            // Starting from substep 0, the fourth spawning call raises the substep to 4 and sets
            // the step to 3, which ends spawning.
            c.V0 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 46))));
            a.WriteU16((uint)(c.S1 + 86), (ushort)(0));
            c.V0 = (uint)(c.V0 + 1);
            a.WriteU16((uint)(c.S1 + 46), (ushort)(c.V0));
            c.V0 = (uint)(a.ReadU32((uint)(c.S1 + 52)));
            c.V1 = (uint)(((uint)a.ReadU16((uint)(c.S1 + 46))));
            c.V0 = (uint)(c.V0 | 256);
            c.V1 = (uint)(c.V1 < 4u ? 1 : 0);
            a.WriteU32((uint)(c.S1 + 52), (uint)(c.V0));
            if (c.V1 == 0) {
                c.V0 = (uint)(3);
                a.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
            }

        // The registers are restored from the 40-byte frame, and both early exits and the
        // positioning path join here.
        L_Return:
            c.RA = (uint)(a.ReadU32((uint)(c.SP + 36)));
            c.S2 = (uint)(a.ReadU32((uint)(c.SP + 32)));
            c.S1 = (uint)(a.ReadU32((uint)(c.SP + 28)));
            c.S0 = (uint)(a.ReadU32((uint)(c.SP + 24)));
            c.SP = (uint)(c.SP + 40);
        }
    }
}
