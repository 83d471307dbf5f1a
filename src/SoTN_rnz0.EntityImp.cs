/*
 * Runs one frame of a state machine for the entity whose record address arrives in A0 and stays in
 * S2 for the whole call. Two checks first may force a new step through SetStep_rnz0. Then the
 * halfword at +44 indexes a table of code addresses, and the fetched address picks one of the
 * handler blocks below. Most handlers use the halfword at +46 as a sub-step counter, the halfword
 * at +128 as a frame timer, and the words at +8 and +12 as rates written before MoveEntity_rnz0
 * runs. Finished blocks end at L27, which restores the saved registers.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rnz0 {
    /// <summary>
    /// Takes the entity address in A0. S0 to S4 and RA are spilled into a 48-byte frame below SP
    /// and reloaded at L27, so callers get them back on the normal exit path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityImp(CpuContext c, IMemory m) {
        PSMemory psMemory = (PSMemory)m;
        c.SP = c.SP - 48;
        // S2 is spilled before it is overwritten with the entity address, so these two lines must
        // stay in this order.
        psMemory.WriteU32(c.SP + 32, c.S2);
        c.S2 = c.A0;
        psMemory.WriteU32(c.SP + 44, c.RA);
        psMemory.WriteU32(c.SP + 40, c.S4);
        psMemory.WriteU32(c.SP + 36, c.S3);
        psMemory.WriteU32(c.SP + 28, c.S1);
        psMemory.WriteU32(c.SP + 24, c.S0);
        // If either low bit of the byte at +72 is set and the step is below 10, the step is forced
        // to 10. A step already at 10 or above is left alone, so step 10 is not restarted every
        // frame.
        c.V0 = psMemory.ReadU8(c.S2 + 72);
        c.V0 = c.V0 & 3u;
        if (c.V0 != 0) {
            c.V0 = psMemory.ReadU16(c.S2 + 44);
            c.V0 = c.V0 < 10 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 10;
                // RA is loaded with a fixed return address before each call, which is the value a
                // callee that saves RA will store.
                c.RA = 2149321272;
                SetStep_rnz0(c, m);
            }
        }

        // When bit 256 of the word at +52 is set, the step is forced to 11 unless it is already
        // 11. On the equal path V1 already holds the step, so the jump to L0 skips the reread
        // below.
        c.V0 = psMemory.ReadU32(c.S2 + 52);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0) {
            c.V0 = 11;
        }
        else {
            c.V0 = 11;
            c.V1 = psMemory.ReadU16(c.S2 + 44);
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 12 ? 1u : 0u;
                goto L0;
            }
            c.V0 = c.V1 < 12 ? 1u : 0u;
            c.A0 = 11;
            c.RA = 2149321316;
            SetStep_rnz0(c, m);
        }

        // The step is read again because SetStep_rnz0 may have just changed it, so the handler
        // chosen matches the step after any forced change.
        c.V1 = psMemory.ReadU16(c.S2 + 44);
        c.V0 = c.V1 < 12 ? 1u : 0u;
        // Steps of 12 or more bypass the table and go straight to the register restore, so no
        // handler runs for them.
        L0:
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        }
        else {
            // The table entry is the word at 2149253120 - 20780 + step * 4; for step 3 that is
            // 2149253120 + 12 - 20780. The compare tree below is a binary search over the ten
            // entry values that have a block here.
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = psMemory.ReadU32(c.At - 20780);
            uint offset_update0 = c.V0;
            if (offset_update0 <= 2149322088) {
                if (offset_update0 <= 2149321392) {
                    if (offset_update0 == 2149321360) {
                        goto L1;
                    }
                    if (offset_update0 == 2149321392) {
                        goto L2;
                    }
                }
                else {
                    if (offset_update0 == 2149321436) {
                        goto L3;
                    }
                    if (offset_update0 == 2149321900) {
                        goto L4;
                    }
                    if (offset_update0 == 2149322088) {
                        goto L5;
                    }
                }
            }
            else if (offset_update0 <= 2149323284) {
                if (offset_update0 == 2149322636) {
                    goto L10;
                }
                if (offset_update0 == 2149323284) {
                    goto L16;
                }
            }
            else {
                if (offset_update0 == 2149323764) {
                    goto L20;
                }
                if (offset_update0 == 2149324152) {
                    goto L25;
                }
                if (offset_update0 == 2149324356) {
                    goto L27;
                }
            }

            // A table entry matching none of the blocks is called indirectly, and the method then
            // returns at once without passing through L27.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Initialises the entity from the data at 2149056512 + 2736, moves to step 2 and ends
            // the frame.
            L1:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2736;
            c.RA = 2149321376;
            InitializeEntity_rnz0(c, m);
            c.A0 = 2;
            c.RA = 2149321384;
            SetStep_rnz0(c, m);
            goto L27;
            // Each frame animates with the data at 2149056512 + 7536, the same data most handlers
            // pass. It switches to step 3 once GetDistanceToPlayerX_rnz0 returns a signed value
            // below 128: 127 switches, 128 keeps waiting.
            L2:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149321408;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149321416;
            GetDistanceToPlayerX_rnz0(c, m);
            c.V0 = ((int)c.V0) < 128 ? 1u : 0u;
            if (c.V0 != 0) {
                goto L24;
            }
            goto L27;
            // On sub-step 0 the timer at +128 is set to 192 and the sub-step advanced, so this
            // setup runs once per entry into the step.
            L3:
            c.V0 = psMemory.ReadU16(c.S2 + 46);
            if (c.V0 != 0) {
                c.V1 = 192;
            }
            else {
                c.V1 = 192;
                c.V0 = psMemory.ReadU16(c.S2 + 46);
                psMemory.WriteU16(c.S2 + 128, (ushort)(c.V1));
                c.V0 = c.V0 + 1;
                psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            }

            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149321484;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149321492;
            MoveEntity_rnz0(c, m);
            c.RA = 2149321500;
            // Bit 0 of this call's result is stored as the flag at +20. S3 holds a copy only until
            // it is reloaded from a global halfword further down.
            Dispatcher.Call(c, m, 2149254028);
            // The signed halfword at +138 is an angle fed to rcos and rsin. Each result is scaled
            // by 80/4096 (times 5, shift left 4, arithmetic shift right 12), so 4096 gives 80 and
            // -2048 gives -40.
            c.S0 = (uint)(short)(psMemory.ReadU16(c.S2 + 138));
            c.S3 = c.V0 & 1u;
            psMemory.WriteU16(c.S2 + 20, (ushort)(c.S3));
            c.A0 = c.S0;
            c.RA = 2149321520;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.S1 = (uint)(((int)c.V1) >> 12);
            c.A0 = c.S0;
            c.RA = 2149321544;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.S0 = (uint)(((int)c.V1) >> 12);
            // The rsin-based offset is forced to zero or below, so it can only pull the aim point
            // toward smaller values of the second global coordinate.
            if (((int)c.S0) > 0) {
                c.S0 = 0u - c.S0;
            }

            // The offsets are added to the signed global halfwords at 2147942400 + 13274 and +
            // 13278 to form an aim point. ratan2 gets the differences from the entity's halfwords
            // at +6 (in A0) and +2 (in A1).
            c.V0 = 2147942400;
            c.V0 = (uint)(short)(psMemory.ReadU16(c.V0 + 13274));
            c.V1 = 2147942400;
            c.V1 = (uint)(short)(psMemory.ReadU16(c.V1 + 13278));
            c.A0 = (uint)(short)(psMemory.ReadU16(c.S2 + 6));
            c.A1 = (uint)(short)(psMemory.ReadU16(c.S2 + 2));
            c.S1 = c.S1 + c.V0;
            c.S0 = c.S0 + c.V1;
            c.A0 = c.S0 - c.A0;
            c.A1 = c.S1 - c.A1;
            c.RA = 2149321616;
            SoTN_main.ratan2(c, m);
            // Only the low 16 bits of the angle are kept, sign-extended. The rcos and rsin results
            // are likewise cut to 16 bits and multiplied by 16 (shift left 16, arithmetic shift
            // right 12) before being stored in +8 and +12; a result of 4096 becomes 65536.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)(((int)c.S0) >> 16);
            c.A0 = c.S0;
            c.RA = 2149321632;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 12);
            psMemory.WriteU32(c.S2 + 8, c.V0);
            c.RA = 2149321652;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 16;
            c.V1 = psMemory.ReadU16(c.S2 + 138);
            c.V0 = (uint)(((int)c.V0) >> 12);
            psMemory.WriteU32(c.S2 + 12, c.V0);
            c.V0 = (uint)(short)(psMemory.ReadU16(c.S2 + 2));
            // The angle at +138 advances by 8 every frame spent in this sub-step, so the offsets
            // fed through rcos and rsin change from frame to frame.
            c.V1 = c.V1 + 8;
            psMemory.WriteU16(c.S2 + 138, (ushort)(c.V1));
            c.V1 = 2147942400;
            c.V1 = (uint)(short)(psMemory.ReadU16(c.V1 + 13274));
            c.S3 = 2147942400;
            // S3 is reloaded with the unsigned global halfword at 13292. That value, not the
            // earlier call's flag, is what the +20 comparisons later in this block use.
            c.S3 = (uint)(psMemory.ReadU16(c.S3 + 13292));
            c.A0 = 2147942400;
            c.A0 = (uint)(short)(psMemory.ReadU16(c.A0 + 13278));
            c.S1 = c.V1 - c.V0;
            c.V0 = (uint)(short)(psMemory.ReadU16(c.S2 + 6));
            c.V1 = psMemory.ReadU16(c.S2 + 20);
            // Equal values skip the proximity checks. Otherwise S1 and S0 are the differences
            // between the global point and the entity's +2 and +6 halfwords. With bit 1024 of the
            // global word at 12076 set, step 8 is requested when |S1| < 64 and |S0| < 32:
            // differences of -63 and 31 qualify, 64 does not.
            if (c.S3 == c.V1) {
                c.S0 = c.A0 - c.V0;
            }
            else {
                c.S0 = c.A0 - c.V0;
                c.S4 = 2147942400;
                c.S4 = (uint)(psMemory.ReadU32(c.S4 + 12076));
                c.V0 = c.S4 & 1024u;
                if (c.V0 == 0) {
                    c.V0 = c.S4 & 6144u;
                }
                else {
                    c.V0 = c.S4 & 6144u;
                    if (((int)c.S1) >= 0) {
                        c.V0 = c.S1;
                    }
                    else {
                        c.V0 = c.S1;
                        c.V0 = 0u - c.V0;
                    }

                    c.V0 = ((int)c.V0) < 64 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = c.S4 & 6144u;
                    }
                    else {
                        c.V0 = c.S4 & 6144u;
                        if (((int)c.S0) >= 0) {
                            c.V0 = c.S0;
                        }
                        else {
                            c.V0 = c.S0;
                            c.V0 = 0u - c.V0;
                        }

                        c.V0 = ((int)c.V0) < 32 ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = c.S4 & 6144u;
                        }
                        else {
                            c.V0 = c.S4 & 6144u;
                            c.A0 = 8;
                            c.RA = 2149321808;
                            SetStep_rnz0(c, m);
                            c.V0 = c.S4 & 6144u;
                        }
                    }
                }

                // S0 gets 12 added on both paths. With any of the 6144 bits set, step 9 is
                // requested when S0 + 12 is below 80 as an unsigned number, which accepts
                // differences from -12 to 67; -13 wraps to a huge value and fails. Steps 8 and 9
                // can both be requested in one frame, and the block keeps running after either.
                if (c.V0 == 0) {
                    c.S0 = c.S0 + 12;
                }
                else {
                    c.S0 = c.S0 + 12;
                    c.V0 = c.S0 < 80 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.A0 = 9;
                        c.RA = 2149321840;
                        SetStep_rnz0(c, m);
                    }
                }
            }

            // The timer is decremented as 16 bits and only its low 16 bits are tested, so a timer
            // already at 0 wraps to 65535 instead of ending the step.
            c.V0 = psMemory.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            psMemory.WriteU16(c.S2 + 128, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L27;
            }

            // When the timer runs out, the step becomes 5 if +20 equals the global halfword in S3,
            // and 4 otherwise.
            c.V0 = psMemory.ReadU16(c.S2 + 20);
            if (c.V0 == c.S3) {
                goto L14;
            }

            c.A0 = 4;
            c.RA = 2149321892;
            SetStep_rnz0(c, m);
            goto L27;
            // Sub-step 0 sets +8 to 524288 when bit 0 of the call result is set and to -524288
            // otherwise. When the step is 9, +8 is set to 0 and +12 to -262144 (4294705152
            // unsigned) instead. The timer is set to 32.
            L4:
            c.V0 = psMemory.ReadU16(c.S2 + 46);
            if (c.V0 == 0) {
                c.RA = 2149321924;
                Dispatcher.Call(c, m, 2149254028);
                c.V0 = c.V0 & 1u;
                psMemory.WriteU16(c.S2 + 20, (ushort)(c.V0));
                c.V0 = psMemory.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = 524288;
                }
                else {
                    c.V0 = 524288;
                    c.V0 = 4294443008;
                }

                psMemory.WriteU32(c.S2 + 8, c.V0);
                c.V1 = psMemory.ReadU16(c.S2 + 44);
                c.V0 = 9;
                if (c.V1 != c.V0) {
                    c.V0 = 4294705152;
                }
                else {
                    c.V0 = 4294705152;
                    psMemory.WriteU32(c.S2 + 8, 0);
                    psMemory.WriteU32(c.S2 + 12, c.V0);
                }

                c.V0 = psMemory.ReadU16(c.S2 + 46);
                c.V1 = 32;
                psMemory.WriteU16(c.S2 + 128, (ushort)(c.V1));
                c.V0 = c.V0 + 1;
                psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            }

            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149322016;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149322024;
            MoveEntity_rnz0(c, m);
            // After moving, +8 loses an eighth and +12 a sixteenth each frame. Arithmetic shifts
            // keep negative values negative, and 524288 becomes 458752 after one frame. When the
            // timer reaches zero, the step becomes 3 through L24.
            c.V0 = psMemory.ReadU32(c.S2 + 8);
            c.V1 = psMemory.ReadU32(c.S2 + 12);
            c.A0 = (uint)(((int)c.V0) >> 3);
            c.V0 = c.V0 - c.A0;
            c.A0 = (uint)(((int)c.V1) >> 4);
            psMemory.WriteU32(c.S2 + 8, c.V0);
            c.V0 = psMemory.ReadU16(c.S2 + 128);
            c.V1 = c.V1 - c.A0;
            psMemory.WriteU32(c.S2 + 12, c.V1);
            c.V0 = c.V0 - 1;
            psMemory.WriteU16(c.S2 + 128, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L27;
            }

            goto L24;
            // Sub-step 0 aims at the global point, with 24 added to the entity's +6 halfword
            // before subtracting. Each trig result times 44 (11v, shift left 14, arithmetic shift
            // right 12) goes to +8 and +12, so 4096 gives 180224. The flag at +20 becomes 0 when
            // +8 is positive and 1 otherwise, and the timer is set to 80. Sub-step 2 goes to L9;
            // values above 2 end the frame.
            L5:
            c.V1 = psMemory.ReadU16(c.S2 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 2 ? 1u : 0u;
            }
            else {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L27;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L27;
                    }

                    goto L9;
                }

                c.A0 = (uint)(short)(psMemory.ReadU16(c.S2 + 6));
                c.V1 = 2147942400;
                c.V1 = (uint)(short)(psMemory.ReadU16(c.V1 + 13274));
                c.V0 = 2147942400;
                c.V0 = (uint)(short)(psMemory.ReadU16(c.V0 + 13278));
                c.A1 = (uint)(short)(psMemory.ReadU16(c.S2 + 2));
                c.A0 = c.A0 + 24;
                c.A0 = c.V0 - c.A0;
                c.A1 = c.V1 - c.A1;
                c.RA = 2149322188;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)(((int)c.S0) >> 16);
                c.A0 = c.S0;
                c.RA = 2149322204;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 14;
                c.V1 = (uint)(((int)c.V1) >> 12);
                psMemory.WriteU32(c.S2 + 8, c.V1);
                c.RA = 2149322240;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 14;
                c.V1 = (uint)(((int)c.V1) >> 12);
                psMemory.WriteU32(c.S2 + 12, c.V1);
                c.V1 = psMemory.ReadU32(c.S2 + 8);
                c.V0 = 80;
                if (((int)c.V1) <= 0) {
                    psMemory.WriteU16(c.S2 + 128, (ushort)(c.V0));
                }
                else {
                    psMemory.WriteU16(c.S2 + 128, (ushort)(c.V0));
                    psMemory.WriteU16(c.S2 + 20, (ushort)0);
                    goto L6;
                }

                c.V0 = 1;
                psMemory.WriteU16(c.S2 + 20, (ushort)(c.V0));
                L6:
                c.V0 = psMemory.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            }

            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149322332;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149322340;
            MoveEntity_rnz0(c, m);
            // S1 and S0 are the differences from the entity (with +6 raised by 24) to the global
            // point. S1 is shifted by 4 and mirrored by the sign of +8, and S0 is negated when +12
            // is positive. For example, with +8 positive and a difference of 50, S1 is 4 - 50 =
            // -46.
            c.A0 = 2147942400;
            c.A0 = (uint)(short)(psMemory.ReadU16(c.A0 + 13274));
            c.V1 = (uint)(short)(psMemory.ReadU16(c.S2 + 2));
            c.V0 = (uint)(short)(psMemory.ReadU16(c.S2 + 6));
            c.S1 = c.A0 - c.V1;
            c.V0 = c.V0 + 24;
            c.V1 = 2147942400;
            c.V1 = (uint)(short)(psMemory.ReadU16(c.V1 + 13278));
            c.A0 = psMemory.ReadU32(c.S2 + 8);
            if (((int)c.A0) <= 0) {
                c.S0 = c.V1 - c.V0;
            }
            else {
                c.S0 = c.V1 - c.V0;
                c.S1 = c.S1 - 4;
                c.S1 = 0u - c.S1;
                goto L7;
            }

            c.S1 = c.S1 + 4;
            L7:
            c.V0 = psMemory.ReadU32(c.S2 + 12);
            if (((int)c.V0) > 0) {
                c.S0 = 0u - c.S0;
            }

            // A zero timer is stored as 65535. Otherwise, when S1 or S0 reaches 33, the timer is
            // set to 64 and the sub-step advances to 2, which runs L9 next frame. While both stay
            // below 33, the timer is left unchanged.
            c.V0 = (uint)(short)(psMemory.ReadU16(c.S2 + 128));
            if (c.V0 == 0) {
                c.V1 = c.V0;
            }
            else {
                c.V1 = c.V0;
                c.V0 = ((int)c.S1) < 33 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V1 = 64;
                }
                else {
                    c.V1 = 64;
                    c.V0 = ((int)c.S0) < 33 ? 1u : 0u;
                    if (c.V0 != 0) {
                        goto L8;
                    }
                }

                c.V0 = psMemory.ReadU16(c.S2 + 46);
                psMemory.WriteU16(c.S2 + 128, (ushort)(c.V1));
                c.V0 = c.V0 + 1;
                psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
                goto L8;
            }

            c.V0 = c.V1 - 1;
            psMemory.WriteU16(c.S2 + 128, (ushort)(c.V0));
            // After both become absolute values, step 6 is requested when S0 is below 6 and S1
            // below 4: 5 and 3 qualify, 5 and 4 do not.
            L8:
            if (((int)c.S0) < 0) {
                c.S0 = 0u - c.S0;
            }

            if (((int)c.S1) >= 0) {
                c.V0 = ((int)c.S0) < 6 ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.S0) < 6 ? 1u : 0u;
                c.S1 = 0u - c.S1;
            }

            if (c.V0 == 0) {
                c.V0 = ((int)c.S1) < 4 ? 1u : 0u;
                goto L27;
            }

            c.V0 = ((int)c.S1) < 4 ? 1u : 0u;
            if (c.V0 == 0) {
                goto L27;
            }

            c.A0 = 6;
            c.RA = 2149322540;
            SetStep_rnz0(c, m);
            goto L27;
            // Sub-step 2 decays both +8 and +12 by a sixteenth per frame. When the 64-frame timer
            // set above runs out, it moves to step 3.
            L9:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149322564;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149322572;
            MoveEntity_rnz0(c, m);
            c.V0 = psMemory.ReadU32(c.S2 + 8);
            c.V1 = psMemory.ReadU32(c.S2 + 12);
            c.A0 = (uint)(((int)c.V0) >> 4);
            c.V0 = c.V0 - c.A0;
            c.A0 = (uint)(((int)c.V1) >> 4);
            psMemory.WriteU32(c.S2 + 8, c.V0);
            c.V0 = psMemory.ReadU16(c.S2 + 128);
            c.V1 = c.V1 - c.A0;
            psMemory.WriteU32(c.S2 + 12, c.V1);
            c.V0 = c.V0 - 1;
            psMemory.WriteU16(c.S2 + 128, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L27;
            }

            goto L24;
            // Sub-step 0 aims at the global point shifted by -80 on the 13278 side, stores trig
            // times 44 in +8 and +12 and sets the timer to 512. Sub-step 2 re-aims at L11,
            // sub-step 3 continues at L13, and values above 3 end the frame.
            L10:
            c.V1 = psMemory.ReadU16(c.S2 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 2 ? 1u : 0u;
            }
            else {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L27;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L11;
                    }

                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto L27;
                    }

                    goto L13;
                }

                c.V0 = 2147942400;
                c.V0 = (uint)(short)(psMemory.ReadU16(c.V0 + 13278));
                c.S1 = 2147942400;
                c.S1 = (uint)(short)(psMemory.ReadU16(c.S1 + 13274));
                c.A0 = (uint)(short)(psMemory.ReadU16(c.S2 + 6));
                c.A1 = (uint)(short)(psMemory.ReadU16(c.S2 + 2));
                c.S0 = c.V0 - 80;
                c.A0 = c.S0 - c.A0;
                c.A1 = c.S1 - c.A1;
                c.RA = 2149322744;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)(((int)c.S0) >> 16);
                c.A0 = c.S0;
                c.RA = 2149322760;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 14;
                c.V1 = (uint)(((int)c.V1) >> 12);
                psMemory.WriteU32(c.S2 + 8, c.V1);
                c.RA = 2149322796;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 14;
                c.V0 = psMemory.ReadU16(c.S2 + 46);
                c.V1 = (uint)(((int)c.V1) >> 12);
                psMemory.WriteU32(c.S2 + 12, c.V1);
                c.V1 = 512;
                psMemory.WriteU16(c.S2 + 128, (ushort)(c.V1));
                c.V0 = c.V0 + 1;
                psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            }

            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149322860;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149322868;
            MoveEntity_rnz0(c, m);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)(psMemory.ReadU16(c.V0 + 13274));
            c.V1 = (uint)(short)(psMemory.ReadU16(c.S2 + 2));
            // S1 is the difference to the global point on the +2 side, negated when +20 is 0. A
            // positive S1 raises the sub-step to 2 through L21.
            c.A0 = psMemory.ReadU16(c.S2 + 20);
            if (c.A0 != 0) {
                c.S1 = c.V0 - c.V1;
            }
            else {
                c.S1 = c.V0 - c.V1;
                c.S1 = 0u - c.S1;
            }

            if (((int)c.S1) > 0) {
                goto L21;
            }

            // Otherwise the timer drops by one, and the sub-step is lowered whenever the new
            // signed value is a multiple of 16. From 512 that first happens at 496, so the next
            // frame re-enters sub-step 0, aims again and refills the timer to 512. Step 3 follows
            // only when the decremented timer is exactly 0.
            c.V0 = psMemory.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            c.V1 = c.V0 << 16;
            c.S3 = (uint)(((int)c.V1) >> 16);
            psMemory.WriteU16(c.S2 + 128, (ushort)(c.V0));
            c.V0 = c.S3 & 15u;
            if (c.V0 == 0) {
                c.V0 = psMemory.ReadU16(c.S2 + 46);
                c.V0 = c.V0 - 1;
                psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            }

            if (c.S3 != 0) {
                goto L27;
            }

            goto L24;
            // Sub-step 2 aims 64 to one side of the global point (minus 64 when +20 is nonzero,
            // plus 64 when it is 0) and 24 less on the 13278 side. It sets no timer and falls
            // straight into sub-step 3 in the same frame.
            L11:
            c.S1 = 2147942400;
            c.S1 = (uint)(short)(psMemory.ReadU16(c.S1 + 13274));
            c.V0 = 2147942400;
            c.V0 = (uint)(short)(psMemory.ReadU16(c.V0 + 13278));
            c.V1 = psMemory.ReadU16(c.S2 + 20);
            if (c.V1 != 0) {
                c.S0 = c.V0 - 24;
            }
            else {
                c.S0 = c.V0 - 24;
                c.S1 = c.S1 + 64;
                goto L12;
            }

            c.S1 = c.S1 - 64;
            L12:
            c.A0 = (uint)(short)(psMemory.ReadU16(c.S2 + 6));
            c.A1 = (uint)(short)(psMemory.ReadU16(c.S2 + 2));
            c.A0 = c.S0 - c.A0;
            c.A1 = c.S1 - c.A1;
            c.RA = 2149323040;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)(((int)c.S0) >> 16);
            c.A0 = c.S0;
            c.RA = 2149323056;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 14;
            c.V1 = (uint)(((int)c.V1) >> 12);
            psMemory.WriteU32(c.S2 + 8, c.V1);
            c.RA = 2149323092;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 14;
            c.V0 = psMemory.ReadU16(c.S2 + 46);
            c.V1 = (uint)(((int)c.V1) >> 12);
            psMemory.WriteU32(c.S2 + 12, c.V1);
            c.V0 = c.V0 + 1;
            psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            // Sub-step 3 measures S1 as sub-step 1 does. A value of 65 or more goes to step 5
            // through L14; smaller values run the countdown at L15.
            L13:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149323148;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149323156;
            MoveEntity_rnz0(c, m);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)(psMemory.ReadU16(c.V0 + 13274));
            c.V1 = (uint)(short)(psMemory.ReadU16(c.S2 + 2));
            c.A0 = psMemory.ReadU16(c.S2 + 20);
            if (c.A0 != 0) {
                c.S1 = c.V0 - c.V1;
            }
            else {
                c.S1 = c.V0 - c.V1;
                c.S1 = 0u - c.S1;
            }

            c.V0 = ((int)c.S1) < 65 ? 1u : 0u;
            if (c.V0 != 0) {
                goto L15;
            }

            // Shared exit requesting step 5, also reached when the L3 block's timer expires with
            // +20 matching the global halfword.
            L14:
            c.A0 = 5;
            c.RA = 2149323208;
            SetStep_rnz0(c, m);
            goto L27;
            // Same countdown as sub-step 1: each multiple of 16 lowers the sub-step to 2 so L11
            // re-aims, and a timer of exactly 0 moves to step 3.
            L15:
            c.V0 = psMemory.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            c.V1 = c.V0 << 16;
            c.S3 = (uint)(((int)c.V1) >> 16);
            psMemory.WriteU16(c.S2 + 128, (ushort)(c.V0));
            c.V0 = c.S3 & 15u;
            if (c.V0 == 0) {
                c.V0 = psMemory.ReadU16(c.S2 + 46);
                c.V0 = c.V0 - 1;
                psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            }

            if (c.S3 != 0) {
                goto L27;
            }

            goto L24;
            // Sub-step 0 sets the offset at +140 to 8 when +20 is nonzero and -8 otherwise. It
            // doubles that to ±16 when the halfword 20 bytes into the global record at 13272
            // differs from +20, and sets the offset at +142 to -24.
            L16:
            c.V1 = psMemory.ReadU16(c.S2 + 46);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L27;
                }

                goto L17;
            }

            c.V0 = psMemory.ReadU16(c.S2 + 20);
            c.S0 = 2147942400;
            c.S0 = c.S0 + 13272;
            if (c.V0 != 0) {
                c.V0 = 8;
            }
            else {
                c.V0 = 8;
                c.V0 = 4294967288;
            }

            psMemory.WriteU16(c.S2 + 140, (ushort)(c.V0));
            c.V1 = psMemory.ReadU16(c.S0 + 20);
            c.V0 = psMemory.ReadU16(c.S2 + 20);
            if (c.V1 == c.V0) {
                c.V1 = 1103364096;
            }
            else {
                c.V1 = 1103364096;
                c.V0 = psMemory.ReadU16(c.S2 + 140);
                c.V0 = c.V0 << 1;
                psMemory.WriteU16(c.S2 + 140, (ushort)(c.V0));
            }

            c.V0 = 4294967272;
            psMemory.WriteU16(c.S2 + 142, (ushort)(c.V0));
            // If the global word at 12076 shares any bit with the mask built from 1103364096 ORed
            // with 247, step 3 is requested at once; the sub-step setup below still runs.
            c.V0 = 2147942400;
            c.V0 = (uint)(psMemory.ReadU32(c.V0 + 12076));
            c.V1 = c.V1 | 247u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.A0 = 3;
                c.RA = 2149323420;
                SetStep_rnz0(c, m);
            }

            // +60 is cleared, the change counter at +136 is set to 32 and the sub-step advances,
            // so this setup runs once.
            c.V0 = psMemory.ReadU16(c.S2 + 46);
            c.V1 = 32;
            psMemory.WriteU16(c.S2 + 60, (ushort)(0));
            psMemory.WriteU16(c.S2 + 136, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            // Every frame the entity's +2 and +6 halfwords are set to the global halfwords 13274
            // and 13278 plus the offsets at +140 and +142. They track that point with a fixed
            // offset, and no MoveEntity_rnz0 call is made.
            L17:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149323460;
            AnimateEntity_rnz0(c, m);
            c.V0 = 2147942400;
            c.V0 = (uint)(psMemory.ReadU16(c.V0 + 13274));
            c.V1 = psMemory.ReadU16(c.S2 + 140);
            c.A0 = psMemory.ReadU16(c.S2 + 142);
            c.V0 = c.V0 + c.V1;
            psMemory.WriteU16(c.S2 + 2, (ushort)(c.V0));
            c.V0 = 2147942400;
            c.V0 = (uint)(psMemory.ReadU16(c.V0 + 13278));
            // When the low four bits of the global word at 2147745792 - 13928 are zero, the call
            // at 2149255308 runs with two fixed addresses. A nonzero result is passed with 51 to
            // CreateEntityFromCurrentEntity_rnz0, and a zero result creates nothing.
            c.V1 = 2147745792;
            c.V1 = (uint)(psMemory.ReadU32(c.V1 - 13928));
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 & 15u;
            if (c.V1 != 0) {
                psMemory.WriteU16(c.S2 + 6, (ushort)(c.V0));
            }
            else {
                psMemory.WriteU16(c.S2 + 6, (ushort)(c.V0));
                c.A0 = 2148007936;
                c.A0 = c.A0 - 10152;
                c.A1 = 2148007936;
                c.A1 = c.A1 - 4136;
                c.RA = 2149323540;
                Dispatcher.Call(c, m, 2149255308);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 51;
                }
                else {
                    c.A0 = 51;
                    c.A1 = c.S0;
                    c.RA = 2149323560;
                    CreateEntityFromCurrentEntity_rnz0(c, m);
                }
            }

            // The global word at 12028 is set to 1 every frame. When bit 0 of the same counter
            // word read above is set, the word at 12020 becomes 128 or 32, chosen by bit 0 of
            // Random_rnz0; when it is clear, 12020 becomes 0.
            c.V0 = 2147745792;
            c.V0 = (uint)(psMemory.ReadU32(c.V0 - 13928));
            c.V1 = 1;
            c.At = 2147942400;
            psMemory.WriteU32(c.At + 12028, (uint)(c.V1));
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0) {
                c.RA = 2149323600;
                Random_rnz0(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0) {
                    c.V0 = 128;
                }
                else {
                    c.V0 = 128;
                    c.At = 2147942400;
                    psMemory.WriteU32(c.At + 12020, (uint)(c.V0));
                    goto L18;
                }

                c.V0 = 32;
                c.At = 2147942400;
                psMemory.WriteU32(c.At + 12020, (uint)(c.V0));
            }
            else {
                c.At = 2147942400;
                psMemory.WriteU32(c.At + 12020, 0);
            }

            // S3 keeps the top four bits (mask 61440) of the halfword at 2148073472 + 29840. Each
            // frame where that differs from the value saved at +132, the counter at +136 drops,
            // and at 0 step 7 is requested, so from 32 the 32nd change triggers it. Frames with no
            // change leave the counter alone.
            L18:
            c.V0 = 2148073472;
            c.V0 = (uint)(psMemory.ReadU16(c.V0 + 29840));
            c.V1 = psMemory.ReadU32(c.S2 + 132);
            c.S3 = c.V0 & 61440u;
            if (c.S3 != c.V1) {
                c.V0 = psMemory.ReadU16(c.S2 + 136);
                c.V0 = c.V0 - 1;
                psMemory.WriteU16(c.S2 + 136, (ushort)(c.V0));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    c.V1 = 1103364096;
                    goto L19;
                }

                c.V1 = 1103364096;
                c.A0 = 7;
                c.RA = 2149323716;
                SetStep_rnz0(c, m);
            }

            c.V1 = 1103364096;
            // The current value is saved for the next frame's comparison. The same 12076 mask test
            // as in sub-step 0 can then also request step 7.
            L19:
            psMemory.WriteU32(c.S2 + 132, (uint)(c.S3));
            c.V0 = 2147942400;
            c.V0 = (uint)(psMemory.ReadU32(c.V0 + 12076));
            c.V1 = c.V1 | 247u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) {
                goto L27;
            }

            c.A0 = 7;
            c.RA = 2149323756;
            SetStep_rnz0(c, m);
            goto L27;
            // Sub-step 0 stores bit 0 of the call result in +20 and sets +8 to 262144 or -262144
            // by that bit. It sets +12 to 0xFFFD0000 | 0x8000, which is -163840 as a signed word,
            // and starts a 48-frame timer.
            L20:
            c.V1 = psMemory.ReadU16(c.S2 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = c.V1 < 2 ? 1u : 0u;
            }
            else {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L27;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L22;
                    }

                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto L27;
                    }

                    goto L23;
                }

                c.RA = 2149323840;
                Dispatcher.Call(c, m, 2149254028);
                c.V0 = c.V0 & 1u;
                psMemory.WriteU16(c.S2 + 20, (ushort)(c.V0));
                c.V0 = psMemory.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = 262144;
                }
                else {
                    c.V0 = 262144;
                    c.V0 = 4294705152;
                }

                psMemory.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 4294770688;
                c.V0 = c.V0 | 32768u;
                psMemory.WriteU32(c.S2 + 12, c.V0);
                c.V0 = psMemory.ReadU16(c.S2 + 46);
                c.V1 = 48;
                psMemory.WriteU16(c.S2 + 128, (ushort)(c.V1));
                c.V0 = c.V0 + 1;
                psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            }

            // Once the signed timer is below 40, +60 is set to 3 every frame. Starting from 48,
            // that begins after 9 decrements.
            c.V0 = (uint)(short)(psMemory.ReadU16(c.S2 + 128));
            c.V0 = ((int)c.V0) < 40 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 3;
            }
            else {
                c.V0 = 3;
                psMemory.WriteU16(c.S2 + 60, (ushort)(c.V0));
            }

            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149323944;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149323952;
            MoveEntity_rnz0(c, m);
            // Both +8 and +12 lose an eighth per frame. When the timer hits 0, L21 advances the
            // sub-step to 2 instead of changing the step.
            c.V0 = psMemory.ReadU32(c.S2 + 8);
            c.V1 = psMemory.ReadU32(c.S2 + 12);
            c.A0 = (uint)(((int)c.V0) >> 3);
            c.V0 = c.V0 - c.A0;
            c.A0 = (uint)(((int)c.V1) >> 3);
            psMemory.WriteU32(c.S2 + 8, c.V0);
            c.V0 = psMemory.ReadU16(c.S2 + 128);
            c.V1 = c.V1 - c.A0;
            psMemory.WriteU32(c.S2 + 12, c.V1);
            c.V0 = c.V0 - 1;
            psMemory.WriteU16(c.S2 + 128, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L27;
            }

            // Shared sub-step advance, also reached from sub-step 1 of the L10 block when its S1
            // test is positive.
            L21:
            c.V0 = psMemory.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            goto L27;
            // Sub-step 2 stores the inverted bit 0 of the call result in +20. It sets +8 to
            // -163840 when that flag is nonzero and to 163840 (131072 | 32768) when it is 0,
            // leaving +12 at its decayed value.
            L22:
            c.RA = 2149324036;
            Dispatcher.Call(c, m, 2149254028);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            psMemory.WriteU16(c.S2 + 20, (ushort)(c.V0));
            c.V0 = psMemory.ReadU16(c.S2 + 20);
            if (c.V0 != 0) {
                c.V0 = 4294770688;
            }
            else {
                c.V0 = 4294770688;
                c.V0 = 131072;
            }

            c.V0 = c.V0 | 32768u;
            psMemory.WriteU32(c.S2 + 8, c.V0);
            c.V0 = psMemory.ReadU16(c.S2 + 46);
            c.V0 = c.V0 + 1;
            psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            // Sub-step 3 keeps moving while GetDistanceToPlayerX_rnz0 returns a signed value below
            // 97 (96 stays); 97 or more falls into L24.
            L23:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149324108;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149324116;
            MoveEntity_rnz0(c, m);
            c.RA = 2149324124;
            GetDistanceToPlayerX_rnz0(c, m);
            c.V0 = ((int)c.V0) < 97 ? 1u : 0u;
            if (c.V0 != 0) {
                goto L27;
            }

            // Shared exit to step 3, used by several blocks when their timer or distance test ends
            // them.
            L24:
            c.A0 = 3;
            c.RA = 2149324144;
            SetStep_rnz0(c, m);
            goto L27;
            // Sub-step 0 writes 4 to the byte at +25, clears +60 and the +8 and +12 words, and
            // starts a 48-frame timer.
            L25:
            c.V1 = psMemory.ReadU16(c.S2 + 46);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L27;
                }

                goto L26;
            }

            c.V0 = 4;
            psMemory.WriteU8(c.S2 + 25, (byte)(c.V0));
            c.V0 = psMemory.ReadU16(c.S2 + 46);
            c.V1 = 48;
            psMemory.WriteU16(c.S2 + 60, (ushort)(0));
            psMemory.WriteU32(c.S2 + 8, 0);
            psMemory.WriteU32(c.S2 + 12, 0);
            psMemory.WriteU16(c.S2 + 128, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            psMemory.WriteU16(c.S2 + 46, (ushort)(c.V0));
            L26:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7536;
            c.A1 = c.S2;
            c.RA = 2149324240;
            AnimateEntity_rnz0(c, m);
            // +30 grows by 64 each frame, and +12 by 2048 after each MoveEntity_rnz0 call. The +12
            // rate therefore builds linearly: 2048 after one frame, 98304 after 48.
            c.V0 = psMemory.ReadU16(c.S2 + 30);
            c.V0 = c.V0 + 64;
            psMemory.WriteU16(c.S2 + 30, (ushort)(c.V0));
            c.RA = 2149324260;
            MoveEntity_rnz0(c, m);
            c.V0 = psMemory.ReadU32(c.S2 + 12);
            c.V1 = psMemory.ReadU16(c.S2 + 128);
            c.V0 = c.V0 + 2048;
            c.V1 = c.V1 - 1;
            psMemory.WriteU16(c.S2 + 128, (ushort)(c.V1));
            c.V1 = c.V1 << 16;
            // On the frame the timer reaches 0, PlaySfxPositional_rnz0 is called with 1624 and an
            // entity is requested from the call at 2149255308. If one is returned,
            // CreateEntityFromEntity_rnz0 sets it up with 2 and this entity, and its +48 halfword
            // is set to 1. The call at 2149253148 then runs with this entity in A0, whether or not
            // creation succeeded.
            if (c.V1 != 0) {
                psMemory.WriteU32(c.S2 + 12, c.V0);
            }
            else {
                psMemory.WriteU32(c.S2 + 12, c.V0);
                c.A0 = 1624;
                c.RA = 2149324300;
                PlaySfxPositional_rnz0(c, m);
                c.A0 = 2148007936;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149324316;
                Dispatcher.Call(c, m, 2149255308);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 2;
                }
                else {
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149324340;
                    CreateEntityFromEntity_rnz0(c, m);
                    c.V0 = 1;
                    psMemory.WriteU16(c.S0 + 48, (ushort)(c.V0));
                }

                c.A0 = c.S2;
                c.RA = 2149324356;
                Dispatcher.Call(c, m, 2149253148);
            }
        }

        // Reloads RA, S0 to S4 and SP from the frame written at entry. Every handler path except
        // the unmatched table entry ends here.
        L27:
        c.RA = psMemory.ReadU32(c.SP + 44);
        c.S4 = psMemory.ReadU32(c.SP + 40);
        c.S3 = psMemory.ReadU32(c.SP + 36);
        c.S2 = psMemory.ReadU32(c.SP + 32);
        c.S1 = psMemory.ReadU32(c.SP + 28);
        c.S0 = psMemory.ReadU32(c.SP + 24);
        c.SP = c.SP + 48;
    }
}
