/*
 * Runs one frame of behaviour for a game entity whose record address arrives in A0 and is kept in
 * S2, working on a register context and PSMemory. A snapshot of the side flag is taken first, and
 * a flag bit at +52 can force step 7 and spawn a type 22 child. The step halfword at +44 then
 * selects a handler through a jump table. The handlers walk, throw, jump, explode, fade and spawn
 * children through TE2_ParanthropusSetStep, TE2_AnimateEntity, TE2_AllocEntity and
 * TE2_CreateEntityFromEntity, and the handlers for S2 then meet at L_StepDone. That shared tail
 * shifts the position after a side change and loads +16, +18, +70 and +71 from a table keyed by
 * +86. Further handler blocks below the main epilogue work on the record in S1 and finish with
 * their own 40- or 48-byte epilogues.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_te2 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801CC30C(CpuContext c, IMemory m) { var r = (PSMemory)m;
        // Opens a 112-byte frame. S0–S5 and RA are saved at SP+80..104 and reloaded from the same
        // slots at L_Return, so SP must be the same there. SP+16..24 carry the stack arguments for
        // the explosion spawner, and SP+32 onward is the buffer the ground probe fills.
        c.SP = c.SP - 112;
        r.WriteU32(c.SP + 88, c.S2);
        // S2 keeps the entity pointer for the whole function, because the callees below may
        // overwrite A0 but the handlers keep addressing every field relative to S2.
        c.S2 = c.A0;
        r.WriteU32(c.SP + 104, c.RA);
        r.WriteU32(c.SP + 100, c.S5);
        r.WriteU32(c.SP + 96, c.S4);
        r.WriteU32(c.SP + 92, c.S3);
        r.WriteU32(c.SP + 84, c.S1);
        r.WriteU32(c.SP + 80, c.S0);
        // The low byte of +20 is copied to +125 on both branches. L_StepDone compares the two, so
        // the comparison only sees a change if a handler rewrites +20 after this point.
        c.V0 = r.ReadU32(c.S2 + 52);
        c.V1 = r.ReadU8(c.S2 + 20);
        // Bit 256 of the flag word at +52 forces a switch to step 7. This only happens while the
        // step is below 7, so an entity already in step 7 or later is not restarted on every frame
        // the bit stays set.
        c.V0 = c.V0 & 256;
        if (c.V0 == 0) {
            r.WriteU8(c.S2 + 125, (byte)c.V1);
        }
        else {
            r.WriteU8(c.S2 + 125, (byte)c.V1);
            c.V0 = r.ReadU16(c.S2 + 44);
            // The step at +44 is read as an unsigned halfword and then compared as a signed int,
            // so every value from 0 to 6 passes.
            c.V0 = (uint)((int)c.V0 < 7 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 7;
                // Each call is preceded by loading RA with a fixed return address, and this
                // pattern repeats throughout the function.
                c.RA = 2149368672;
                TE2_ParanthropusSetStep(c, m);
                // TE2_AllocEntity receives a start address in A0 and the end at A0 + 6016 in A1.
                // It returns a record pointer in V0, and zero means none was obtained, which is
                // why every spawn below tests S0 before touching the child.
                c.A0 = 2148007936;
                c.A0 = c.A0 - 23544;
                c.A1 = c.A0 + 6016;
                // +60 and +248 are cleared before the spawn. The +248 halfword lies inside the
                // following record at +188, at that record's +60.
                r.WriteU16(c.S2 + 60, 0);
                r.WriteU16(c.S2 + 248, 0);
                c.RA = 2149368696;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0) {
                    c.A0 = c.S0;
                    c.RA = 2149368716;
                    // The obtained record goes through TE2_DestroyEntity before
                    // TE2_CreateEntityFromEntity builds a type 22 entity in it from the parent
                    // passed in A1.
                    TE2_DestroyEntity(c, m);
                    c.A0 = 22;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149368732;
                    TE2_CreateEntityFromEntity(c, m);
                    // The child's +6 is reduced by 24, and its +2 is moved 16 toward the parent's
                    // side: plus 16 when +20 is nonzero, minus 16 when it is zero. The child also
                    // inherits the side flag.
                    c.V1 = r.ReadU16(c.S0 + 6);
                    c.V0 = r.ReadU16(c.S2 + 20);
                    c.V1 = c.V1 - 24;
                    r.WriteU16(c.S0 + 20, (ushort)c.V0);
                    r.WriteU16(c.S0 + 6, (ushort)c.V1);
                    c.V0 = r.ReadU16(c.S2 + 20);
                    if (c.V0 != 0) {
                        c.V0 = r.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 16;
                    }
                    else {
                        c.V0 = r.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 - 16;
                    }
                    r.WriteU16(c.S0 + 2, (ushort)c.V0);
                    // Writing 11 into the child's +48 matters because L_0x801CC410 checks for
                    // exactly this value. A record initialised with +48 = 11 takes the short setup
                    // path to step 11 instead of spawning companions.
                    c.V0 = 11;
                    r.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
            }
        }
        // Steps of 12 or more skip the table and fall straight to L_StepDone, so only the tail
        // runs for them.
        c.V1 = r.ReadU16(c.S2 + 44);
        c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        }
        else {
            c.V0 = c.V1 << 2;
            // The handler address is the word at the table base plus 3804 plus step times 4. For
            // example, step 3 reads the word at base + 3816.
            c.At = 2149318656;
            c.At = c.At + c.V0;
            c.V0 = r.ReadU32(c.At + 3804);
            // The loaded word is matched against the addresses of the handler blocks through a
            // tree of range checks and equality tests, and a match jumps to the block with that
            // address.
            var _jt = (uint)(c.V0);
            if (_jt <= 0x801CCF84) {
                if (_jt <= 0x801CC870) {
                    if (_jt <= 0x801CC4D8) {
                        if (_jt == 0x801CC410) {
                            goto L_0x801CC410;
                        }
                        if (_jt == 0x801CC4AC) {
                            goto L_0x801CC4AC;
                        }
                        if (_jt == 0x801CC4D8) {
                            goto L_0x801CC4D8;
                        }
                    }
                    else {
                        if (_jt == 0x801CC504) {
                            goto L_0x801CC504;
                        }
                        if (_jt == 0x801CC720) {
                            goto L_0x801CC720;
                        }
                        if (_jt == 0x801CC870) {
                            goto L_0x801CC870;
                        }
                    }
                }
                else if (_jt <= 0x801CCB88) {
                    if (_jt == 0x801CC920) {
                        goto L_0x801CC920;
                    }
                    if (_jt == 0x801CCB54) {
                        goto L_0x801CCB54;
                    }
                    if (_jt == 0x801CCB88) {
                        goto L_0x801CCB88;
                    }
                }
                else {
                    if (_jt == 0x801CCD88) {
                        goto L_0x801CCD88;
                    }
                    if (_jt == 0x801CCF44) {
                        goto L_0x801CCF44;
                    }
                    if (_jt == 0x801CCF84) {
                        goto L_0x801CCF84;
                    }
                }
            }
            else if (_jt <= 0x801CD710) {
                if (_jt <= 0x801CD4AC) {
                    if (_jt == 0x801CD434) {
                        goto L_0x801CD434;
                    }
                    if (_jt == 0x801CD450) {
                        goto L_0x801CD450;
                    }
                    if (_jt == 0x801CD4AC) {
                        goto L_0x801CD4AC;
                    }
                }
                else {
                    if (_jt == 0x801CD608) {
                        goto L_0x801CD608;
                    }
                    if (_jt == 0x801CD6A4) {
                        goto L_0x801CD6A4;
                    }
                    if (_jt == 0x801CD710) {
                        goto L_0x801CD710;
                    }
                }
            }
            else if (_jt <= 0x801CD8F4) {
                if (_jt == 0x801CD824) {
                    goto L_0x801CD824;
                }
                if (_jt == 0x801CD858) {
                    goto L_0x801CD858;
                }
                if (_jt == 0x801CD8F4) {
                    goto L_0x801CD8F4;
                }
            }
            else if (_jt <= 0x801CD9BC) {
                if (_jt == 0x801CD92C) {
                    goto L_0x801CD92C;
                }
                if (_jt == 0x801CD9BC) {
                    goto L_0x801CD9BC;
                }
            }
            else {
                if (_jt == 0x801CDAA8) {
                    goto L_0x801CDAA8;
                }
                if (_jt == 0x801CDBEC) {
                    goto L_0x801CDBEC;
                }
            }
            // An address not matched by the tree is passed to the runtime dispatcher, and the
            // function returns right after it, without going through L_StepDone or L_Return.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // This handler initialises the record from the data at table base + 2416 through
            // TE2_InitializeEntity.
            L_0x801CC410:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2416;
            c.RA = 2149368864;
            TE2_InitializeEntity(c, m);
            // A record whose +48 is 11 gets +86 = 42, byte +25 = 4, step 11, +36 plus one, +60
            // cleared and extra bits ORed into +52, then goes straight to L_StepDone.
            c.V1 = r.ReadU16(c.S2 + 48);
            c.V0 = 11;
            if (c.V1 != c.V0) {
                c.A0 = 23;
            }
            else {
                c.A0 = 23;
                c.A0 = 3223322624;
                c.V0 = 42;
                r.WriteU16(c.S2 + 86, (ushort)c.V0);
                c.V0 = 4;
                r.WriteU8(c.S2 + 25, (byte)c.V0);
                c.V0 = 11;
                r.WriteU16(c.S2 + 44, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S2 + 36);
                c.V1 = r.ReadU32(c.S2 + 52);
                c.A0 = c.A0 | 8192;
                r.WriteU16(c.S2 + 60, 0);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | c.A0;
                r.WriteU16(c.S2 + 36, (ushort)c.V0);
                r.WriteU32(c.S2 + 52, c.V1);
                goto L_StepDone;
            }
            // Otherwise +26 and +28 both become 256 and the low two bits of byte +25 are set. Then
            // the two records that follow in memory, at +188 and +376, are built from this one as
            // types 23 and 24, in that order.
            c.A1 = c.S2;
            c.A2 = c.S2 + 188;
            c.V0 = r.ReadU8(c.S2 + 25);
            c.V1 = 256;
            r.WriteU16(c.S2 + 28, (ushort)c.V1);
            r.WriteU16(c.S2 + 26, (ushort)c.V1);
            c.V0 = c.V0 | 3;
            r.WriteU8(c.S2 + 25, (byte)c.V0);
            c.RA = 2149368980;
            TE2_CreateEntityFromEntity(c, m);
            c.A0 = 24;
            c.A1 = c.S2;
            c.A2 = c.S2 + 376;
            c.RA = 2149368996;
            TE2_CreateEntityFromEntity(c, m);
            goto L_StepDone;
            // Calls the routine at a fixed address with the data block at table base + 6124. Then,
            // if the signed horizontal distance to the player is under 96, it writes step 2 into
            // +44 directly rather than through TE2_ParanthropusSetStep.
            L_0x801CC4AC:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6124;
            c.RA = 2149369020;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343660u);
            c.RA = 2149369028;
            TE2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 2;
                goto L_StepDone;
            }
            c.V0 = 2;
            r.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L_StepDone;
            // Plays the animation at table base + 6268. A zero result from TE2_AnimateEntity is
            // taken as the end of the animation: the substep at +46 and byte +133 are cleared and
            // step 3 is set.
            L_0x801CC4D8:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6268;
            c.A1 = c.S2;
            c.RA = 2149369064;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.A0 = 3;
                goto L_StepDone;
            }
            c.A0 = 3;
            // Clearing +133 here matters because the walk handler reads it to choose the next
            // step. Zero leads to step 4.
            r.WriteU16(c.S2 + 46, (ushort)c.ZERO);
            r.WriteU8(c.S2 + 133, (byte)c.ZERO);
            c.RA = 2149369084;
            TE2_ParanthropusSetStep(c, m);
            goto L_StepDone;
            // On the first frame of this step (substep +46 is 0) the side flag is set to the
            // inverted low bit of TE2_GetSideToPlayer, and the substep is advanced so this runs
            // once per entry.
            L_0x801CC504:
            c.V0 = r.ReadU16(c.S2 + 46);
            if (c.V0 == 0) {
                c.RA = 2149369116;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = r.ReadU16(c.S2 + 46);
                c.V0 = c.V0 ^ 1;
                r.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                r.WriteU16(c.S2 + 46, (ushort)c.V1);
            }
            // Byte +126 works as a first-frame latch. When it is 0 the handler only sets it to 1
            // and animates, so movement and the ground probe begin on the next frame.
            c.V0 = r.ReadU8(c.S2 + 126);
            if (c.V0 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                // A nonzero +82 (read sign-extended) skips movement for this frame and goes
                // straight to the animation.
                c.V0 = (uint)((r.ReadU16(c.S2 + 82) << 16) >> 16);
                if (c.V0 != 0) {
                    goto L_WalkAnim;
                }
                // Horizontal movement takes a halfword from a table indexed by +86 times 2 at base
                // + 6424. It is added to +2 when +20 is nonzero and subtracted when it is zero.
                // For example, +86 = 5 reads the halfword at base + 6434.
                c.V0 = r.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = (uint)((r.ReadU16(c.S2 + 86) << 16) >> 16);
                    c.V1 = r.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = r.ReadU16(c.At + 6424);
                    c.V1 = c.V1 + c.V0;
                }
                else {
                    c.V0 = (uint)((r.ReadU16(c.S2 + 86) << 16) >> 16);
                    c.V1 = r.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = r.ReadU16(c.At + 6424);
                    c.V1 = c.V1 - c.V0;
                }
                r.WriteU16(c.S2 + 2, (ushort)c.V1);
                // When +80 is 3 or 6, sound 1605 is played through TE2_PlaySfxPositional. Any
                // other value jumps straight to the ground check with A2 already pointing at the
                // stack buffer.
                c.V1 = r.ReadU16(c.S2 + 80);
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.V0 = 6;
                }
                else {
                    c.V0 = 6;
                    if (c.V1 != c.V0) {
                        c.A2 = c.SP + 32;
                        goto L_CheckGround;
                    }
                    c.A2 = c.SP + 32;
                }
                c.A0 = 1605;
                c.RA = 2149369288;
                TE2_PlaySfxPositional(c, m);
                c.A2 = c.SP + 32;
                // The ground probe adds 4 to +6, then calls the function pointer stored at a fixed
                // address. It passes A0 = sign-extended +2, A1 = old +6 plus 31 (sign-extended
                // through the shift pair), A2 = SP+32 and A3 = 0.
                L_CheckGround:
                c.A3 = 0;
                c.A1 = r.ReadU16(c.S2 + 6);
                c.A0 = (uint)((r.ReadU16(c.S2 + 2) << 16) >> 16);
                c.V0 = c.A1 + 4;
                c.A1 = c.A1 + 31;
                c.A1 = c.A1 << 16;
                r.WriteU16(c.S2 + 6, (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = r.ReadU32(c.V0 - 14664);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149369340;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // When bit 0 of the first result word is set, the halfword at SP+56 (offset 24 of
                // the buffer) is added to +6. This adjusts the 4 added before the probe by
                // whatever correction the callee reports.
                c.V0 = r.ReadU32(c.SP + 32);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto L_WalkAnim;
                }
                c.V0 = r.ReadU16(c.S2 + 6);
                c.V1 = r.ReadU16(c.SP + 56);
                c.V0 = c.V0 + c.V1;
                r.WriteU16(c.S2 + 6, (ushort)c.V0);
                goto L_WalkAnim;
            }
            r.WriteU8(c.S2 + 126, (byte)c.V0);
            // The walk animation at base + 6156 is played. Each time it returns 0, the side is
            // refreshed from TE2_GetSideToPlayer and the byte counter +124 goes up by one.
            L_WalkAnim:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6156;
            c.A1 = c.S2;
            c.RA = 2149369404;
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 2149369420;
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = r.ReadU8(c.S2 + 124);
                c.V0 = c.V0 ^ 1;
                r.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                r.WriteU8(c.S2 + 124, (byte)c.V1);
            }
            // Nothing further happens until +124 reaches 2 and the player is under 96 away. Then
            // the substep is reset and byte +133 chooses the next step: 0 gives step 4, 1 gives
            // step 5, 2 gives the jump, and any other value leaves the step unchanged.
            c.V0 = r.ReadU8(c.S2 + 124);
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                goto L_StepDone;
            }
            c.RA = 2149369472;
            TE2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 1;
                goto L_StepDone;
            }
            c.V0 = 1;
            c.V1 = r.ReadU8(c.S2 + 133);
            if (c.V1 == c.V0) {
                r.WriteU16(c.S2 + 46, (ushort)c.ZERO);
            }
            else {
                r.WriteU16(c.S2 + 46, (ushort)c.ZERO);
                // Here +133 is a byte other than 1. A value below 2 can therefore only be 0, which
                // reaches step 4, and values of 3 or more stay in this step.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_StepDone;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L_StepDone;
                    }
                    goto L_StartJump;
                }
                c.A0 = 4;
                c.RA = 2149369556;
                TE2_ParanthropusSetStep(c, m);
                goto L_StepDone;
            }
            c.A0 = 5;
            c.RA = 2149369572;
            TE2_ParanthropusSetStep(c, m);
            goto L_StepDone;
            // Sets the jump velocities. +8 becomes 131072 when +20 is nonzero and −131072 when it
            // is zero, +12 becomes −409600 (0xFFF9C000), and then step 6 is set.
            L_StartJump:
            c.V0 = r.ReadU16(c.S2 + 20);
            if (c.V0 != 0) {
                c.V0 = 131072;
            }
            else {
                c.V0 = 131072;
                c.V0 = 4294836224;
            }
            r.WriteU32(c.S2 + 8, c.V0);
            c.V0 = 4294508544;
            c.V0 = c.V0 | 49152;
            r.WriteU32(c.S2 + 12, c.V0);
            c.A0 = 6;
            c.RA = 2149369624;
            TE2_ParanthropusSetStep(c, m);
            goto L_StepDone;
            // Uses the same first-frame latch and table-driven movement as the walk handler, but
            // without sound or ground probe, then plays the animation at base + 6200.
            L_0x801CC720:
            c.V0 = r.ReadU8(c.S2 + 126);
            if (c.V0 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                c.V0 = (uint)((r.ReadU16(c.S2 + 82) << 16) >> 16);
                if (c.V0 != 0) {
                    goto L_ThrowAnim;
                }
                c.V0 = r.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = (uint)((r.ReadU16(c.S2 + 86) << 16) >> 16);
                    c.V1 = r.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = r.ReadU16(c.At + 6424);
                    c.V1 = c.V1 + c.V0;
                    r.WriteU16(c.S2 + 2, (ushort)c.V1);
                    goto L_ThrowAnim;
                }
                c.V0 = (uint)((r.ReadU16(c.S2 + 86) << 16) >> 16);
                c.V1 = r.ReadU16(c.S2 + 2);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = r.ReadU16(c.At + 6424);
                c.V1 = c.V1 - c.V0;
                r.WriteU16(c.S2 + 2, (ushort)c.V1);
                goto L_ThrowAnim;
            }
            r.WriteU8(c.S2 + 126, (byte)c.V0);
            L_ThrowAnim:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6200;
            c.A1 = c.S2;
            c.RA = 2149369780;
            TE2_AnimateEntity(c, m);
            // When the animation ends, +133 becomes 1 and step 3 is set. The walk handler later
            // turns that 1 into step 5.
            if (c.V0 != 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                r.WriteU8(c.S2 + 133, (byte)c.V0);
                c.A0 = 3;
                c.RA = 2149369800;
                TE2_ParanthropusSetStep(c, m);
            }
            // While +86 equals 23, byte +124 latches a single spawn. The first frame with +124 = 0
            // tries to create a type 25 child, and the latch is set to 1 whether or not allocation
            // succeeded. Any other +86 clears the latch so the next pass through 23 can spawn
            // again.
            c.V1 = (uint)((r.ReadU16(c.S2 + 86) << 16) >> 16);
            c.V0 = 23;
            if (c.V1 == c.V0) {
                c.V0 = r.ReadU8(c.S2 + 124);
                if (c.V0 != 0) {
                    goto L_StepDone;
                }
                c.A0 = 2148007936;
                c.A0 = c.A0 - 23544;
                c.A1 = c.A0 + 6016;
                c.RA = 2149369848;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.V0 = 1;
                }
                else {
                    c.V0 = 1;
                    c.A0 = 1642;
                    c.RA = 2149369868;
                    TE2_PlaySfxPositional(c, m);
                    c.A0 = 25;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149369884;
                    TE2_CreateEntityFromEntity(c, m);
                    // The type 25 child, announced by sound 1642, is placed with its +6 reduced by
                    // 32 and its +2 moved 24 toward the parent's side. It also copies the parent's
                    // side flag.
                    c.V1 = r.ReadU16(c.S0 + 6);
                    c.V0 = r.ReadU16(c.S2 + 20);
                    c.V1 = c.V1 - 32;
                    r.WriteU16(c.S0 + 20, (ushort)c.V0);
                    r.WriteU16(c.S0 + 6, (ushort)c.V1);
                    c.V0 = r.ReadU16(c.S2 + 20);
                    if (c.V0 != 0) {
                        c.V0 = r.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 24;
                    }
                    else {
                        c.V0 = r.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 - 24;
                    }
                    r.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = 1;
                }
                r.WriteU8(c.S2 + 124, (byte)c.V0);
                goto L_StepDone;
            }
            r.WriteU8(c.S2 + 124, (byte)c.ZERO);
            goto L_StepDone;
            // Same latch and movement as the two handlers above, then the animation at base +
            // 6172. Its end sets +133 to 2 and step 3, which leads the walk handler into the jump.
            L_0x801CC870:
            c.V0 = r.ReadU8(c.S2 + 126);
            if (c.V0 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                c.V0 = (uint)((r.ReadU16(c.S2 + 82) << 16) >> 16);
                if (c.V0 != 0) {
                    goto L_LandAnim;
                }
                c.V0 = r.ReadU16(c.S2 + 20);
                if (c.V0 != 0) {
                    c.V0 = (uint)((r.ReadU16(c.S2 + 86) << 16) >> 16);
                    c.V1 = r.ReadU16(c.S2 + 2);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = r.ReadU16(c.At + 6424);
                    c.V1 = c.V1 + c.V0;
                    r.WriteU16(c.S2 + 2, (ushort)c.V1);
                    goto L_LandAnim;
                }
                c.V0 = (uint)((r.ReadU16(c.S2 + 86) << 16) >> 16);
                c.V1 = r.ReadU16(c.S2 + 2);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = r.ReadU16(c.At + 6424);
                c.V1 = c.V1 - c.V0;
                r.WriteU16(c.S2 + 2, (ushort)c.V1);
                goto L_LandAnim;
            }
            r.WriteU8(c.S2 + 126, (byte)c.V0);
            L_LandAnim:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6172;
            c.A1 = c.S2;
            c.RA = 2149370116;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.V0 = 2;
                goto L_StepDone;
            }
            c.V0 = 2;
            r.WriteU8(c.S2 + 133, (byte)c.V0);
            c.A0 = 3;
            c.RA = 2149370136;
            TE2_ParanthropusSetStep(c, m);
            goto L_StepDone;
            // Calls the fixed routine with base + 6124, and bit 0 of its result chooses between
            // exploding and just playing the animation at base + 6220.
            L_0x801CC920:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6124;
            c.RA = 2149370160;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343660u);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                // Seven spawner calls each pass the record, a first argument, 3 and an offset,
                // with 27, 0 and a signed step of 4 or −4 on the stack. When +20 is nonzero the
                // offsets run 32, 24, 16, 8, 0, 0, −8. When it is zero they run 8, 0, 0, −8, −16,
                // −24, −32.
                c.V0 = r.ReadU16(c.S2 + 20);
                if (c.V0 == 0) {
                    c.A0 = c.S2;
                }
                else {
                    c.A0 = c.S2;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 32;
                    c.S0 = 27;
                    c.S1 = 4;
                    r.WriteU32(c.SP + 16, c.S0);
                    r.WriteU32(c.SP + 20, c.ZERO);
                    r.WriteU32(c.SP + 24, c.S1);
                    c.RA = 2149370224;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 4;
                    c.A2 = 3;
                    c.A3 = 24;
                    r.WriteU32(c.SP + 16, c.S0);
                    r.WriteU32(c.SP + 20, c.ZERO);
                    r.WriteU32(c.SP + 24, c.S1);
                    c.RA = 2149370256;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 3;
                    c.A2 = 3;
                    c.A3 = 16;
                    r.WriteU32(c.SP + 16, c.S0);
                    r.WriteU32(c.SP + 20, c.ZERO);
                    r.WriteU32(c.SP + 24, c.S1);
                    c.RA = 2149370288;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 2;
                    c.A2 = 3;
                    c.A3 = 8;
                    r.WriteU32(c.SP + 16, c.S0);
                    r.WriteU32(c.SP + 20, c.ZERO);
                    r.WriteU32(c.SP + 24, c.S1);
                    c.RA = 2149370320;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 2;
                    c.A2 = 3;
                    c.A3 = 0;
                    r.WriteU32(c.SP + 16, c.S0);
                    r.WriteU32(c.SP + 20, c.ZERO);
                    r.WriteU32(c.SP + 24, c.S1);
                    c.RA = 2149370352;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 2;
                    c.A2 = 3;
                    c.A3 = 0;
                    // From this call on, the seventh stack argument changes from 4 to −4
                    // (4294967292), and it stays −4 because S1 keeps that value for every later
                    // call.
                    c.S1 = 4294967292;
                    r.WriteU32(c.SP + 16, c.S0);
                    r.WriteU32(c.SP + 20, c.ZERO);
                    r.WriteU32(c.SP + 24, c.S1);
                    c.RA = 2149370388;
                    TE2_EntityExplosionVariantsSpawner(c, m);
                    c.A0 = c.S2;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 4294967288;
                    goto L_LastExplosion;
                }
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 8;
                c.S0 = 27;
                c.S1 = 4;
                r.WriteU32(c.SP + 16, c.S0);
                r.WriteU32(c.SP + 20, c.ZERO);
                r.WriteU32(c.SP + 24, c.S1);
                c.RA = 2149370444;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 2;
                c.A2 = 3;
                c.A3 = 0;
                r.WriteU32(c.SP + 16, c.S0);
                r.WriteU32(c.SP + 20, c.ZERO);
                r.WriteU32(c.SP + 24, c.S1);
                c.RA = 2149370476;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 2;
                c.A2 = 3;
                c.A3 = 0;
                c.S1 = 4294967292;
                r.WriteU32(c.SP + 16, c.S0);
                r.WriteU32(c.SP + 20, c.ZERO);
                r.WriteU32(c.SP + 24, c.S1);
                c.RA = 2149370512;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 2;
                c.A2 = 3;
                c.A3 = 4294967288;
                r.WriteU32(c.SP + 16, c.S0);
                r.WriteU32(c.SP + 20, c.ZERO);
                r.WriteU32(c.SP + 24, c.S1);
                c.RA = 2149370544;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 3;
                c.A2 = 3;
                c.A3 = 4294967280;
                r.WriteU32(c.SP + 16, c.S0);
                r.WriteU32(c.SP + 20, c.ZERO);
                r.WriteU32(c.SP + 24, c.S1);
                c.RA = 2149370576;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 4;
                c.A2 = 3;
                c.A3 = 4294967272;
                r.WriteU32(c.SP + 16, c.S0);
                r.WriteU32(c.SP + 20, c.ZERO);
                r.WriteU32(c.SP + 24, c.S1);
                c.RA = 2149370608;
                TE2_EntityExplosionVariantsSpawner(c, m);
                c.A0 = c.S2;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4294967264;
                // The shared last call reuses S0 = 27 and S1 = −4 from whichever branch reached
                // it.
                L_LastExplosion:
                r.WriteU32(c.SP + 16, c.S0);
                r.WriteU32(c.SP + 20, c.ZERO);
                r.WriteU32(c.SP + 24, c.S1);
                c.RA = 2149370640;
                TE2_EntityExplosionVariantsSpawner(c, m);
                // After the explosions, the function pointer stored at a fixed address is called
                // with A0 = 1, sound 1619 is played, and step 2 is set.
                c.V0 = 2147745792;
                c.V0 = r.ReadU32(c.V0 - 14660);
                c.A0 = 1;
                c.RA = 2149370660;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 1619;
                c.RA = 2149370668;
                TE2_PlaySfxPositional(c, m);
                c.A0 = 2;
                c.RA = 2149370676;
                TE2_ParanthropusSetStep(c, m);
                goto L_StepDone;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6220;
            c.A1 = c.S2;
            c.RA = 2149370700;
            TE2_AnimateEntity(c, m);
            goto L_StepDone;
            // Waits until bit 0 of the fixed routine's result (with base + 6124) is set, then
            // plays sound 1579 and sets step 8.
            L_0x801CCB54:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6124;
            c.RA = 2149370724;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343660u);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto L_StepDone;
            }
            c.A0 = 1579;
            c.RA = 2149370744;
            TE2_PlaySfxPositional(c, m);
            c.A0 = 8;
            c.RA = 2149370752;
            TE2_ParanthropusSetStep(c, m);
            goto L_StepDone;
            // S5 becomes 27 when +20 is nonzero and −27 when it is zero. It is the horizontal
            // offset later added to +2 for the record's anchor.
            L_0x801CCB88:
            c.V0 = r.ReadU16(c.S2 + 20);
            if (c.V0 == 0) {
                c.S5 = 4294967269;
            }
            else {
                c.S5 = 4294967269;
                c.S5 = 27;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6300;
            c.A1 = c.S2;
            c.RA = 2149370796;
            // Nothing else happens until the animation at base + 6300 reports 0.
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.A0 = 4;
                goto L_StepDone;
            }
            c.A0 = 4;
            // The function pointer read from a fixed address is called with A0 = 4 and A1 = 1. Its
            // result is sign-extended from 16 bits, and −1 means no index was returned, which
            // leads to the burst path at 837.
            c.V0 = 2147745792;
            c.V0 = r.ReadU32(c.V0 - 14668);
            c.A1 = 1;
            c.RA = 2149370824;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            // The record address is base + index × 52, built as ((index×2 + index)×4 + index)×4.
            // For example, index 3 gives 156.
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            }
            else {
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 27292;
                c.A2 = c.V0 + c.V1;
                // The index goes to +100, the record pointer goes to +128 and bit 8388608 is set
                // in +52. L_0x801CCD88 and L_0x801CCF44 later reach the record through +128.
                c.V0 = r.ReadU32(c.S2 + 52);
                c.V1 = 8388608;
                r.WriteU32(c.S2 + 100, c.A0);
                r.WriteU32(c.S2 + 128, c.A2);
                c.V0 = c.V0 | c.V1;
                r.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 26;
                // The record gets +26 = 26 and +14 = 368, and its bytes at +12, +13, +24, +25,
                // +36, +37, +48 and +49 are set to 0 or 31.
                r.WriteU16(c.A2 + 26, (ushort)c.V0);
                c.V0 = 368;
                r.WriteU16(c.A2 + 14, (ushort)c.V0);
                c.V0 = 31;
                r.WriteU8(c.A2 + 12, (byte)c.ZERO);
                r.WriteU8(c.A2 + 24, (byte)c.V0);
                r.WriteU8(c.A2 + 36, (byte)c.ZERO);
                r.WriteU8(c.A2 + 48, (byte)c.V0);
                r.WriteU8(c.A2 + 13, (byte)c.ZERO);
                r.WriteU8(c.A2 + 25, (byte)c.ZERO);
                r.WriteU8(c.A2 + 37, (byte)c.V0);
                r.WriteU8(c.A2 + 49, (byte)c.V0);
                // The halfword pair at +8/+10 becomes (+2 + S5, +6 + 24). Its 32-bit word is then
                // copied into +20, +32 and +44, so all four entries start equal.
                c.V0 = r.ReadU16(c.S2 + 2);
                c.V0 = c.S5 + c.V0;
                r.WriteU16(c.A2 + 8, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S2 + 6);
                c.V0 = c.V0 + 24;
                r.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = r.ReadU32(c.A2 + 8);
                c.V1 = r.ReadU32(c.A2 + 8);
                c.A1 = r.ReadU32(c.A2 + 8);
                c.A0 = 9;
                // Clears bytes 4–6, 16–18, 28–30 and 40–42. L_0x801CCD88 later fills these same
                // twelve bytes with +127 as it counts.
                r.WriteU8(c.A2 + 40, (byte)c.ZERO);
                r.WriteU8(c.A2 + 28, (byte)c.ZERO);
                r.WriteU8(c.A2 + 16, (byte)c.ZERO);
                r.WriteU8(c.A2 + 4, (byte)c.ZERO);
                r.WriteU8(c.A2 + 41, (byte)c.ZERO);
                r.WriteU8(c.A2 + 29, (byte)c.ZERO);
                r.WriteU8(c.A2 + 17, (byte)c.ZERO);
                r.WriteU8(c.A2 + 5, (byte)c.ZERO);
                r.WriteU8(c.A2 + 42, (byte)c.ZERO);
                r.WriteU32(c.A2 + 20, c.V0);
                r.WriteU32(c.A2 + 32, c.V1);
                r.WriteU32(c.A2 + 44, c.A1);
                r.WriteU8(c.A2 + 30, (byte)c.ZERO);
                r.WriteU8(c.A2 + 18, (byte)c.ZERO);
                r.WriteU8(c.A2 + 6, (byte)c.ZERO);
                // The record's +38 becomes +36 plus 2, and 87 is ORed into its +50.
                c.V0 = r.ReadU16(c.S2 + 36);
                c.V1 = r.ReadU16(c.A2 + 50);
                c.V0 = c.V0 + 2;
                c.V1 = c.V1 | 87;
                r.WriteU16(c.A2 + 38, (ushort)c.V0);
                r.WriteU16(c.A2 + 50, (ushort)c.V1);
                c.RA = 2149371084;
                // A0 still holds 9 from above, so the step becomes 9. +124 and +132 are cleared
                // and +127 starts at 1 for the counting in L_0x801CCD88.
                TE2_ParanthropusSetStep(c, m);
                c.V0 = 1;
                r.WriteU8(c.S2 + 124, (byte)c.ZERO);
                r.WriteU8(c.S2 + 127, (byte)c.V0);
                r.WriteU8(c.S2 + 132, (byte)c.ZERO);
                goto L_StepDone;
            }
            // With no record available, the entity instead bursts. S5 is −16 or +16 by side, +36
            // is decreased by 2, then six type 2 children are spawned and the entity is destroyed
            // at L_Destroy.
            c.S5 = 4294967280;
            c.V0 = r.ReadU16(c.S2 + 36);
            c.V1 = r.ReadU16(c.S2 + 20);
            c.V0 = c.V0 - 2;
            if (c.V1 == 0) {
                r.WriteU16(c.S2 + 36, (ushort)c.V0);
            }
            else {
                r.WriteU16(c.S2 + 36, (ushort)c.V0);
                c.S5 = 16;
            }
            // S3 counts attempts, not successes, so the loop always makes exactly six allocation
            // attempts. S1 steps by 4 through pairs of halfwords in the table at base + 6360.
            c.S3 = 0;
            c.S4 = 2148007936;
            c.S4 = c.S4 - 23544;
            c.S1 = 0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 2149371160;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.S3 = c.S3 + 1;
                }
                else {
                    c.S3 = c.S3 + 1;
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149371188;
                    TE2_CreateEntityFromEntity(c, m);
                    // Each child gets +48 = 2. Its +2 is moved by S5 plus the first halfword of
                    // the pair, and its +6 by the second halfword (base + 6362 + S1).
                    c.V0 = 2;
                    r.WriteU16(c.S0 + 48, (ushort)c.V0);
                    c.At = 2149056512;
                    c.At = c.At + c.S1;
                    c.V0 = r.ReadU16(c.At + 6360);
                    c.V1 = r.ReadU16(c.S0 + 2);
                    c.V0 = c.S5 + c.V0;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = r.ReadU16(c.S0 + 6);
                    r.WriteU16(c.S0 + 2, (ushort)c.V1);
                    c.At = 2149056512;
                    c.At = c.At + c.S1;
                    c.V1 = r.ReadU16(c.At + 6362);
                    c.V0 = c.V0 + c.V1;
                    r.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
                c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S1 = c.S1 + 4;
            }
            c.S1 = c.S1 + 4;
            goto L_Destroy;
            // Byte +124 flips between 0 and 1 on every call and the body runs only when it becomes
            // 0, so the growing and fading advance on every second frame.
            L_0x801CCD88:
            c.V0 = r.ReadU8(c.S2 + 124);
            c.V0 = c.V0 ^ 1;
            r.WriteU8(c.S2 + 124, (byte)c.V0);
            c.V0 = r.ReadU8(c.S2 + 124);
            if (c.V0 != 0) {
                goto L_StepDone;
            }
            // Once +126 is set, +127 counts down. While +26 (signed) is 9 or more, +26 drops by 8,
            // the word +4 grows by 53248, and the word +0 moves by 53248: up when +20 is nonzero,
            // down when it is zero. +28 is then set equal to +26.
            c.V0 = r.ReadU8(c.S2 + 126);
            if (c.V0 != 0) {
                c.V0 = r.ReadU8(c.S2 + 127);
                c.V1 = (uint)((r.ReadU16(c.S2 + 26) << 16) >> 16);
                c.V0 = c.V0 - 1;
                r.WriteU8(c.S2 + 127, (byte)c.V0);
                c.V0 = c.V1;
                c.V1 = (uint)((int)c.V1 < 9 ? 1 : 0);
                if (c.V1 != 0) {
                    c.V0 = c.V0 - 8;
                }
                else {
                    c.V0 = c.V0 - 8;
                    c.A0 = 53248;
                    r.WriteU16(c.S2 + 26, (ushort)c.V0);
                    c.V0 = r.ReadU32(c.S2 + 4);
                    c.V1 = r.ReadU16(c.S2 + 20);
                    c.V0 = c.V0 + c.A0;
                    if (c.V1 == 0) {
                        r.WriteU32(c.S2 + 4, c.V0);
                    }
                    else {
                        r.WriteU32(c.S2 + 4, c.V0);
                        c.V0 = r.ReadU32(c.S2);
                        c.V0 = c.V0 + c.A0;
                        goto L_StoreX;
                    }
                    c.V0 = r.ReadU32(c.S2);
                    c.V0 = c.V0 - c.A0;
                    L_StoreX:
                    r.WriteU32(c.S2, c.V0);
                }
                c.V0 = r.ReadU16(c.S2 + 26);
                r.WriteU16(c.S2 + 28, (ushort)c.V0);
            }
            else {
                // Before +126 is set, +127 counts up by one per active frame. When the value
                // before the increment is 57 or more, sound 1646 plays and +126 becomes 1,
                // starting the countdown.
                c.V0 = r.ReadU8(c.S2 + 127);
                c.V1 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 < 57 ? 1 : 0);
                if (c.V0 != 0) {
                    r.WriteU8(c.S2 + 127, (byte)c.V1);
                }
                else {
                    r.WriteU8(c.S2 + 127, (byte)c.V1);
                    c.A0 = 1646;
                    c.RA = 2149371452;
                    TE2_PlaySfxPositional(c, m);
                    c.V0 = 1;
                    r.WriteU8(c.S2 + 126, (byte)c.V0);
                }
            }
            // The shake deltas are A0 = 1 and A1 = +127 & 1 while counting up, and A0 = −1 and A1
            // = −(+127 & 1) while counting down.
            c.V0 = r.ReadU8(c.S2 + 126);
            if (c.V0 == 0) {
                c.A0 = 4294967295;
            }
            else {
                c.A0 = 4294967295;
                c.V0 = r.ReadU8(c.S2 + 127);
                c.V0 = c.V0 & 1;
                c.A1 = c.ZERO - c.V0;
                goto L_ShakePrim;
            }
            c.V0 = r.ReadU8(c.S2 + 127);
            c.A0 = 1;
            c.A1 = c.V0 & 1;
            L_ShakePrim:
            c.A2 = r.ReadU32(c.S2 + 128);
            // In the record at +128, the halfwords +8 and +32 decrease by A0 while +20 and +44
            // increase by it. The halfwords +10 and +22 decrease by A1 while +34 and +46 increase
            // by it. With A0 = 1 the two pairs move apart by 2 per active frame.
            c.V0 = r.ReadU16(c.A2 + 8);
            c.V1 = r.ReadU16(c.A2 + 20);
            c.V0 = c.V0 - c.A0;
            r.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = r.ReadU16(c.A2 + 32);
            c.V1 = c.A0 + c.V1;
            r.WriteU16(c.A2 + 20, (ushort)c.V1);
            c.V1 = r.ReadU16(c.A2 + 44);
            c.V0 = c.V0 - c.A0;
            r.WriteU16(c.A2 + 32, (ushort)c.V0);
            c.V0 = r.ReadU16(c.A2 + 10);
            c.V1 = c.A0 + c.V1;
            r.WriteU16(c.A2 + 44, (ushort)c.V1);
            c.V1 = r.ReadU16(c.A2 + 22);
            c.V0 = c.V0 - c.A1;
            r.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = r.ReadU16(c.A2 + 34);
            c.V1 = c.V1 - c.A1;
            r.WriteU16(c.A2 + 22, (ushort)c.V1);
            c.V1 = r.ReadU16(c.A2 + 46);
            c.V0 = c.A1 + c.V0;
            c.V1 = c.A1 + c.V1;
            r.WriteU16(c.A2 + 34, (ushort)c.V0);
            r.WriteU16(c.A2 + 46, (ushort)c.V1);
            // The current +127 is written into the twelve bytes cleared when the record was set
            // up.
            c.V0 = r.ReadU8(c.S2 + 127);
            r.WriteU8(c.A2 + 40, (byte)c.V0);
            r.WriteU8(c.A2 + 28, (byte)c.V0);
            r.WriteU8(c.A2 + 16, (byte)c.V0);
            r.WriteU8(c.A2 + 4, (byte)c.V0);
            c.V0 = r.ReadU8(c.S2 + 127);
            r.WriteU8(c.A2 + 41, (byte)c.V0);
            r.WriteU8(c.A2 + 29, (byte)c.V0);
            r.WriteU8(c.A2 + 17, (byte)c.V0);
            r.WriteU8(c.A2 + 5, (byte)c.V0);
            c.V0 = r.ReadU8(c.S2 + 127);
            r.WriteU8(c.A2 + 42, (byte)c.V0);
            r.WriteU8(c.A2 + 30, (byte)c.V0);
            r.WriteU8(c.A2 + 18, (byte)c.V0);
            r.WriteU8(c.A2 + 6, (byte)c.V0);
            // When +127 reaches 0 on the countdown, the entity is destroyed. The burst path in the
            // previous handler also ends here.
            c.V0 = r.ReadU8(c.S2 + 127);
            if (c.V0 != 0) {
                goto L_StepDone;
            }
            L_Destroy:
            c.A0 = c.S2;
            c.RA = 2149371708;
            TE2_DestroyEntity(c, m);
            goto L_StepDone;
            // Copies +127 into the same twelve bytes of the record at +128, without changing the
            // count.
            L_0x801CCF44:
            c.A2 = r.ReadU32(c.S2 + 128);
            c.V0 = r.ReadU8(c.S2 + 127);
            r.WriteU8(c.A2 + 40, (byte)c.V0);
            r.WriteU8(c.A2 + 28, (byte)c.V0);
            r.WriteU8(c.A2 + 16, (byte)c.V0);
            r.WriteU8(c.A2 + 4, (byte)c.V0);
            r.WriteU8(c.A2 + 41, (byte)c.V0);
            r.WriteU8(c.A2 + 29, (byte)c.V0);
            r.WriteU8(c.A2 + 17, (byte)c.V0);
            r.WriteU8(c.A2 + 5, (byte)c.V0);
            r.WriteU8(c.A2 + 42, (byte)c.V0);
            r.WriteU8(c.A2 + 30, (byte)c.V0);
            r.WriteU8(c.A2 + 18, (byte)c.V0);
            r.WriteU8(c.A2 + 6, (byte)c.V0);
            goto L_StepDone;
            // Calls the fixed routine with base + 6140, and while it returns 0, +30 grows by 16
            // per frame.
            L_0x801CCF84:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6140;
            c.RA = 2149371796;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343660u);
            if (c.V0 == 0) {
                c.V0 = r.ReadU16(c.S2 + 30);
                c.V0 = c.V0 + 16;
                r.WriteU16(c.S2 + 30, (ushort)c.V0);
            }
        }
        // If the side flag differs from the snapshot in +125, +2 is shifted 16 opposite to the new
        // side. This cancels the ±16 the child-spawn paths apply toward the facing side.
        L_StepDone:
        c.V1 = r.ReadU16(c.S2 + 20);
        c.V0 = r.ReadU8(c.S2 + 125);
        if (c.V1 != c.V0) {
            if (c.V1 != 0) {
                c.V0 = r.ReadU16(c.S2 + 2);
                c.V0 = c.V0 - 16;
            }
            else {
                c.V0 = r.ReadU16(c.S2 + 2);
                c.V0 = c.V0 + 16;
            }
            r.WriteU16(c.S2 + 2, (ushort)c.V0);
        }
        // The unsigned test (+86 − 29) < 5 accepts only 29..33, because smaller values wrap to
        // large numbers. For example, +86 = 31 gives index 2, so byte offset 8 selects bytes base
        // + 6412 and 6414 and halfwords base + 6392 and 6394.
        c.V0 = r.ReadU16(c.S2 + 86);
        c.V0 = c.V0 - 29;
        c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 18;
        }
        else {
            c.V0 = 18;
            // The byte read of +86 gives the same result as the halfword tested above, since the
            // value is known to be below 34.
            c.V0 = r.ReadU8(c.S2 + 86);
            c.V0 = c.V0 - 29;
            c.V1 = c.V0 & 255;
            c.V1 = c.V1 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V0 = r.ReadU8(c.At + 6404);
            r.WriteU8(c.S2 + 70, (byte)c.V0);
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V0 = r.ReadU8(c.At + 6406);
            r.WriteU8(c.S2 + 71, (byte)c.V0);
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V0 = r.ReadU16(c.At + 6384);
            r.WriteU16(c.S2 + 16, (ushort)c.V0);
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V0 = r.ReadU16(c.At + 6386);
            r.WriteU16(c.S2 + 18, (ushort)c.V0);
            goto L_Return;
        }
        // Outside 29..33, the fields fall back to +70 = 18, +71 = 24 and +16 = +18 = 0.
        r.WriteU8(c.S2 + 70, (byte)c.V0);
        c.V0 = 24;
        r.WriteU8(c.S2 + 71, (byte)c.V0);
        r.WriteU16(c.S2 + 16, (ushort)c.ZERO);
        r.WriteU16(c.S2 + 18, (ushort)c.ZERO);
        // Reloads RA and S0–S5 from the slots written in the prologue and releases the 112-byte
        // frame.
        L_Return:
        c.RA = r.ReadU32(c.SP + 104);
        c.S5 = r.ReadU32(c.SP + 100);
        c.S4 = r.ReadU32(c.SP + 96);
        c.S3 = r.ReadU32(c.SP + 92);
        c.S2 = r.ReadU32(c.SP + 88);
        c.S1 = r.ReadU32(c.SP + 84);
        c.S0 = r.ReadU32(c.SP + 80);
        c.SP = c.SP + 112;
        return;
        // The blocks from here on use the record in S1. This one initialises it from base + 2452,
        // sets +18 to −4 and leaves through the 40-byte epilogue.
        L_0x801CD434:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2452;
        c.RA = 2149372996;
        TE2_InitializeEntity(c, m);
        c.V0 = 4294967292;
        r.WriteU16(c.S1 + 18, (ushort)c.V0);
        goto L_0x801CD858;
        // Spawns a type 26 child, stores its pointer at +128 and gives it step 8. Then +133 is set
        // to 1 and the entity's own step advances. If allocation fails, the entity destroys itself
        // instead.
        L_0x801CD450:
        c.A0 = 2148007936;
        c.A0 = c.A0 - 11512;
        c.A1 = c.A0 + 6016;
        c.RA = 2149373024;
        TE2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 26;
        }
        else {
            c.A0 = 26;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149373048;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = 8;
            r.WriteU32(c.S1 + 128, c.S0);
            r.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S1 + 44);
            c.V1 = 1;
            r.WriteU8(c.S1 + 133, (byte)c.V1);
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_0x801CD858;
        }
        c.A0 = c.S1;
        c.RA = 2149373092;
        TE2_DestroyEntity(c, m);
        goto L_0x801CD858;
        // func_801C610C runs first. While +136 is nonzero the animation at base + 6888 plays, and
        // each completion decrements +136, clearing +80 and +82 when it reaches 0. Otherwise the
        // animation at base + 6900 plays.
        L_0x801CD4AC:
        c.RA = 2149373108;
        func_801C610C(c, m);
        c.V0 = (uint)((r.ReadU16(c.S1 + 136) << 16) >> 16);
        if (c.V0 != 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6888;
            c.A1 = c.S1;
            c.RA = 2149373140;
            TE2_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.V0 = r.ReadU16(c.S1 + 136);
                c.V0 = c.V0 - 1;
                r.WriteU16(c.S1 + 136, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0) {
                    r.WriteU16(c.S1 + 82, (ushort)c.ZERO);
                    r.WriteU16(c.S1 + 80, (ushort)c.ZERO);
                }
            }
        }
        else {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6900;
            c.A1 = c.S1;
            c.RA = 2149373204;
            TE2_AnimateEntity(c, m);
        }
        // When the word at +80 equals 2, sound 1537 plays. The side flag is then refreshed toward
        // the player every frame.
        c.V1 = r.ReadU32(c.S1 + 80);
        c.V0 = 2;
        if (c.V1 == c.V0) {
            c.A0 = 1537;
            c.RA = 2149373228;
            TE2_PlaySfxPositional(c, m);
        }
        c.RA = 2149373236;
        TE2_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        c.V1 = r.ReadU8(c.S1 + 133);
        c.V0 = c.V0 ^ 1;
        r.WriteU16(c.S1 + 20, (ushort)c.V0);
        // Byte +133 counts down. Reaching 0 rearms it: +136 = 2, +80 and +82 cleared, +132 =
        // Random & 7, and +133 = 128, so a new cycle starts 128 frames later.
        c.V1 = c.V1 - 1;
        r.WriteU8(c.S1 + 133, (byte)c.V1);
        c.V1 = c.V1 & 255;
        if (c.V1 != 0) {
            c.V0 = 2;
        }
        else {
            c.V0 = 2;
            r.WriteU16(c.S1 + 136, (ushort)c.V0);
            r.WriteU16(c.S1 + 82, (ushort)c.ZERO);
            r.WriteU16(c.S1 + 80, (ushort)c.ZERO);
            c.RA = 2149373288;
            Random_te2(c, m);
            c.V0 = c.V0 & 7;
            r.WriteU8(c.S1 + 132, (byte)c.V0);
            c.V0 = 128;
            r.WriteU8(c.S1 + 133, (byte)c.V0);
        }
        // The child at +128 is placed at the position of the record in S2 plus an offset pair from
        // base + 6932/6934 indexed by +132 × 4. For example, +132 = 5 reads offsets at base + 6952
        // and 6954.
        c.S0 = r.ReadU32(c.S1 + 128);
        c.V0 = r.ReadU16(c.S2 + 2);
        r.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = r.ReadU16(c.S2 + 6);
        r.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V1 = r.ReadU8(c.S1 + 132);
        c.V0 = r.ReadU16(c.S0 + 2);
        c.V1 = c.V1 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.A1 = r.ReadU16(c.At + 6932);
        c.A0 = c.S1;
        c.V0 = c.V0 + c.A1;
        r.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = r.ReadU16(c.S0 + 6);
        c.At = 2149056512;
        c.At = c.At + c.V1;
        c.V1 = r.ReadU16(c.At + 6934);
        c.A1 = c.S0;
        c.V0 = c.V0 + c.V1;
        r.WriteU16(c.A1 + 6, (ushort)c.V0);
        // Turns the stored heading at +124 toward the child. The angle from
        // TE2_GetAngleBetweenEntitiesShifted is sign-extended and passed with +124 and a limit of
        // 2 to TE2_AdjustValueWithinThreshold. The result is stored back in +124 and used with
        // speed 32 for TE2_SetEntityVelocityFromAngle.
        c.RA = 2149373400;
        TE2_GetAngleBetweenEntitiesShifted(c, m);
        c.A0 = 2;
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((r.ReadU16(c.S1 + 124) << 16) >> 16);
        c.A2 = (uint)((int)c.V0 >> 16);
        c.RA = 2149373420;
        TE2_AdjustValueWithinThreshold(c, m);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = 32;
        r.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.RA = 2149373440;
        TE2_SetEntityVelocityFromAngle(c, m);
        goto L_0x801CD858;
        // Makes exactly six allocation attempts. Each obtained record becomes a type 26 child with
        // step 5, bit 8192 set in +52, and +2 and +6 shifted by −32 + (Random & 63), which falls
        // in −32..31.
        L_0x801CD608:
        c.S2 = 0;
        c.S3 = 2148007936;
        c.S3 = c.S3 - 11512;
        c.A0 = c.S3;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 6016;
            c.RA = 2149373472;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.S2 = c.S2 + 1;
            }
            else {
                c.S2 = c.S2 + 1;
                c.A0 = 26;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149373500;
                TE2_CreateEntityFromEntity(c, m);
                c.RA = 2149373508;
                Random_te2(c, m);
                c.V1 = r.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 63;
                c.V1 = c.V1 - 32;
                c.V1 = c.V1 + c.V0;
                r.WriteU16(c.S0 + 2, (ushort)c.V1);
                c.RA = 2149373532;
                Random_te2(c, m);
                c.V1 = 5;
                c.A0 = r.ReadU16(c.S0 + 6);
                c.V0 = c.V0 & 63;
                r.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.V1 = r.ReadU32(c.S0 + 52);
                c.A0 = c.A0 - 32;
                c.A0 = c.A0 + c.V0;
                c.V1 = c.V1 | 8192;
                r.WriteU16(c.S0 + 6, (ushort)c.A0);
                r.WriteU32(c.S0 + 52, c.V1);
            }
            c.V0 = c.S2 & 255;
            c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S3;
        }
        // After the burst the entity's own step advances, and control falls into the next block on
        // the same frame.
        c.A0 = c.S3;
        c.V0 = r.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        r.WriteU16(c.S1 + 44, (ushort)c.V0);
        // Each call adds 8192 to the word +12 and increments byte +133. When the value before the
        // increment is 9 or more, a type 2 child with +48 = 1 is spawned and +133 is reset to 0,
        // so one child appears every tenth call.
        L_0x801CD6A4:
        c.RA = 2149373612;
        func_801C610C(c, m);
        c.V0 = r.ReadU32(c.S1 + 12);
        c.V1 = r.ReadU8(c.S1 + 133);
        c.V0 = c.V0 + 8192;
        r.WriteU32(c.S1 + 12, c.V0);
        c.V0 = c.V1 + 1;
        c.V1 = (uint)((int)c.V1 < 9 ? 1 : 0);
        if (c.V1 != 0) {
            r.WriteU8(c.S1 + 133, (byte)c.V0);
            goto L_0x801CD858;
        }
        r.WriteU8(c.S1 + 133, (byte)c.V0);
        c.A0 = 2148007936;
        c.A0 = c.A0 - 11512;
        c.A1 = c.A0 + 6016;
        c.RA = 2149373660;
        TE2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0) {
            c.A0 = c.S0;
            c.RA = 2149373680;
            TE2_DestroyEntity(c, m);
            c.A0 = 2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149373696;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = 1;
            r.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        r.WriteU8(c.S1 + 133, (byte)c.ZERO);
        goto L_0x801CD858;
        // The first call (substep +46 = 0) initialises the record from base + 2452. It sets +86 =
        // 6, step 5, +25 = 4, +60 cleared, and ORs bits into +52.
        L_0x801CD710:
        c.V0 = r.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2452;
            c.RA = 2149373744;
            TE2_InitializeEntity(c, m);
            c.A0 = 3223322624;
            c.A0 = c.A0 | 8192;
            c.V0 = 6;
            r.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 5;
            r.WriteU16(c.S1 + 44, (ushort)c.V0);
            c.V0 = r.ReadU32(c.S1 + 52);
            c.V1 = 4;
            r.WriteU16(c.S1 + 60, (ushort)c.ZERO);
            r.WriteU8(c.S1 + 25, (byte)c.V1);
            c.V0 = c.V0 | c.A0;
            r.WriteU32(c.S1 + 52, c.V0);
            c.RA = 2149373796;
            // +30 becomes (Random & 7) << 8, one of 0, 256, …, 1792, and +12 starts at −98304
            // (0xFFFE8000).
            Random_te2(c, m);
            c.V1 = 4294836224;
            c.V1 = c.V1 | 32768;
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 8;
            r.WriteU16(c.S1 + 30, (ushort)c.V0);
            r.WriteU32(c.S1 + 12, c.V1);
            c.RA = 2149373824;
            // A random bit picks the start: either +126 = 3328 and +8 = −53248, or +126 = −3328
            // and +8 = 53248.
            Random_te2(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V1 = 4294901760;
            }
            else {
                c.V1 = 4294901760;
                c.V1 = c.V1 | 12288;
                c.V0 = 3328;
                r.WriteU16(c.S1 + 126, (ushort)c.V0);
                r.WriteU32(c.S1 + 8, c.V1);
                goto L_NextSubstep;
            }
            c.V0 = 4294963968;
            r.WriteU16(c.S1 + 126, (ushort)c.V0);
            c.V0 = 53248;
            r.WriteU32(c.S1 + 8, c.V0);
            L_NextSubstep:
            c.V0 = r.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        // On every call +12 grows by 3072 until it exceeds 98303, and then it stops changing.
        c.RA = 2149373896;
        func_801C610C(c, m);
        c.V0 = 65536;
        c.V1 = r.ReadU32(c.S1 + 12);
        c.V0 = c.V0 | 32767;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = 65536;
        }
        else {
            c.A0 = 65536;
            c.V0 = c.V1 + 3072;
            r.WriteU32(c.S1 + 12, c.V0);
        }
        // +126 is added to +8 as a signed value. When +8 + 53248, compared unsigned, exceeds
        // 106496, +8 has left the range −53248..53248 and +126 is negated, so +8 swings back and
        // forth.
        c.V0 = (uint)((r.ReadU16(c.S1 + 126) << 16) >> 16);
        c.V1 = r.ReadU32(c.S1 + 8);
        c.A0 = c.A0 | 40960;
        c.V0 = c.V0 + c.V1;
        c.V1 = 53248;
        r.WriteU32(c.S1 + 8, c.V0);
        c.V0 = c.V0 + c.V1;
        c.A0 = (uint)(c.A0 < c.V0 ? 1 : 0);
        if (c.A0 == 0) {
            goto L_0x801CD858;
        }
        c.V0 = r.ReadU16(c.S1 + 126);
        c.V0 = c.ZERO - c.V0;
        r.WriteU16(c.S1 + 126, (ushort)c.V0);
        goto L_0x801CD858;
        // Initialises from base + 2452, clears +60 and +86, sets step 9, and ORs 2097152 | 8192
        // into +52.
        L_0x801CD824:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2452;
        c.RA = 2149374004;
        TE2_InitializeEntity(c, m);
        c.V0 = 2097152;
        c.V0 = c.V0 | 8192;
        c.V1 = r.ReadU32(c.S1 + 52);
        c.A0 = 9;
        r.WriteU16(c.S1 + 60, (ushort)c.ZERO);
        r.WriteU16(c.S1 + 86, (ushort)c.ZERO);
        r.WriteU16(c.S1 + 44, (ushort)c.A0);
        c.V1 = c.V1 | c.V0;
        r.WriteU32(c.S1 + 52, c.V1);
        // Epilogue for a 40-byte frame, reloading RA and S0–S3 from SP+16..32.
        L_0x801CD858:
        c.RA = r.ReadU32(c.SP + 32);
        c.S3 = r.ReadU32(c.SP + 28);
        c.S2 = r.ReadU32(c.SP + 24);
        c.S1 = r.ReadU32(c.SP + 20);
        c.S0 = r.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
        // Initialises from base + 2464, sets +25 = 4 and +30 = 0, clears bits 0x2200 of +52
        // through the mask 4294958591, and copies +48 into the side flag +20.
        L_0x801CD8F4:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2464;
        c.RA = 2149374212;
        TE2_InitializeEntity(c, m);
        c.V0 = 4;
        r.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = r.ReadU32(c.S1 + 52);
        c.A0 = r.ReadU16(c.S1 + 48);
        c.V1 = 4294958591;
        r.WriteU16(c.S1 + 30, (ushort)c.ZERO);
        c.V0 = c.V0 & c.V1;
        r.WriteU32(c.S1 + 52, c.V0);
        r.WriteU16(c.S1 + 20, (ushort)c.A0);
        goto L_ReturnLarge;
        // Waits for bit 0 of the fixed routine's result with base + 6964. Then it clears +124 and
        // builds a type 28 entity in the record at +188, copying the side flag into it and +124
        // into its +124.
        L_0x801CD92C:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 6964;
        c.RA = 2149374268;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343660u);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.S0 = c.S1 + 188;
            goto L_ReturnLarge;
        }
        c.S0 = c.S1 + 188;
        c.A0 = 28;
        c.A1 = c.S1;
        c.A2 = c.S0;
        r.WriteU8(c.S1 + 124, (byte)c.ZERO);
        c.RA = 2149374300;
        TE2_CreateEntityFromEntity(c, m);
        c.V0 = r.ReadU16(c.S1 + 20);
        c.V1 = r.ReadU8(c.S1 + 124);
        c.A0 = r.ReadU16(c.S1 + 20);
        r.WriteU16(c.S1 + 208, (ushort)c.V0);
        if (c.A0 == 0) {
            r.WriteU8(c.S1 + 312, (byte)c.V1);
        }
        else {
            r.WriteU8(c.S1 + 312, (byte)c.V1);
            // Sets +8 to 65536 when +20 is nonzero and to −65536 when it is zero. It moves the
            // record at +188's +2 by ±16 the same way, gives that record the same +8, and advances
            // the step.
            c.V0 = r.ReadU16(c.S1 + 190);
            c.V1 = 65536;
            r.WriteU32(c.S1 + 8, c.V1);
            c.V0 = c.V0 + 16;
            goto L_StoreChildX;
        }
        c.V0 = r.ReadU16(c.S1 + 190);
        c.V1 = 4294901760;
        r.WriteU32(c.S1 + 8, c.V1);
        c.V0 = c.V0 - 16;
        L_StoreChildX:
        r.WriteU16(c.S1 + 190, (ushort)c.V0);
        c.V0 = r.ReadU32(c.S1 + 8);
        r.WriteU32(c.S0 + 8, c.V0);
        c.V0 = r.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        r.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_ReturnLarge;
        // After the animation at base + 7052, the routine at a fixed address receives byte +124 in
        // A0, and its result becomes the new +124.
        L_0x801CD9BC:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7052;
        c.A1 = c.S1;
        c.RA = 2149374412;
        TE2_AnimateEntity(c, m);
        c.A0 = r.ReadU8(c.S1 + 124);
        c.RA = 2149374424;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149359488);
        // While +130 is nonzero, +30 advances by +128 each frame. When +130 runs out, +30 is
        // replaced by +218, which is the +30 of the record at +188.
        c.V1 = (uint)((r.ReadU16(c.S1 + 130) << 16) >> 16);
        if (c.V1 == 0) {
            r.WriteU8(c.S1 + 124, (byte)c.V0);
        }
        else {
            r.WriteU8(c.S1 + 124, (byte)c.V0);
            c.V0 = r.ReadU16(c.S1 + 30);
            c.A0 = r.ReadU16(c.S1 + 128);
            c.V1 = r.ReadU16(c.S1 + 130);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            r.WriteU16(c.S1 + 130, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                r.WriteU16(c.S1 + 30, (ushort)c.V0);
            }
            else {
                r.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S1 + 218);
                r.WriteU16(c.S1 + 30, (ushort)c.V0);
            }
        }
        // When +124 & 63 equals 1 and a Random & 31 draw is zero (1 in 32), a type 29 child is
        // spawned 24 lower in +6, with this record's address stored at its +132.
        c.V0 = r.ReadU8(c.S1 + 124);
        c.V1 = 1;
        c.V0 = c.V0 & 63;
        if (c.V0 == c.V1) {
            c.RA = 2149374516;
            Random_te2(c, m);
            c.V0 = c.V0 & 31;
            if (c.V0 == 0) {
                c.A0 = 2148007936;
                c.A0 = c.A0 - 23544;
                c.A1 = c.A0 + 6016;
                c.RA = 2149374544;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 29;
                }
                else {
                    c.A0 = 29;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149374568;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = r.ReadU16(c.S0 + 6);
                    r.WriteU32(c.S0 + 132, c.S1);
                    c.V0 = c.V0 + 24;
                    r.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
            }
        }
        // Sets +16 to rsin(+30) shifted right by 8 and +18 to −(rcos(+30) × 16) >> 12 as a signed
        // shift.
        c.A0 = (uint)((r.ReadU16(c.S1 + 30) << 16) >> 16);
        c.RA = 2149374596;
        SoTN_main.rsin(c, m);
        c.A0 = (uint)((r.ReadU16(c.S1 + 30) << 16) >> 16);
        c.V0 = c.V0 >> 8;
        r.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.RA = 2149374612;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 4;
        c.V0 = c.ZERO - c.V0;
        c.V0 = (uint)((int)c.V0 >> 12);
        r.WriteU16(c.S1 + 18, (ushort)c.V0);
        goto L_ReturnLarge;
        // Makes six allocation attempts with MakeEntityFromId type 27. S2 runs from 58 to 63 into
        // +86, and S3 walks four-byte words from base + 7020 into each child's +8.
        L_0x801CDAA8:
        c.S4 = 0;
        c.S5 = 2148007936;
        c.S5 = c.S5 - 11512;
        c.S3 = 2149056512;
        c.S3 = c.S3 + 7020;
        c.S2 = 58;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = c.S5 + 6016;
            c.RA = 2149374668;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.S4 = c.S4 + 1;
            }
            else {
                c.S4 = c.S4 + 1;
                c.A0 = 27;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149374696;
                TE2_MakeEntityFromId(c, m);
                // Each child gets fixed flags in +52, +22 = 525, step 4, bit 4 in byte +25, and
                // the parent's side flag and +30.
                c.V0 = 3355443200;
                c.A0 = r.ReadU16(c.S1 + 20);
                c.V1 = r.ReadU8(c.S0 + 25);
                c.V0 = c.V0 | 8192;
                r.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 525;
                r.WriteU16(c.S0 + 22, (ushort)c.V0);
                r.WriteU16(c.S0 + 86, (ushort)c.S2);
                c.V1 = c.V1 | 4;
                r.WriteU16(c.S0 + 20, (ushort)c.A0);
                r.WriteU8(c.S0 + 25, (byte)c.V1);
                c.V1 = r.ReadU16(c.S1 + 30);
                c.V0 = 4;
                r.WriteU16(c.S0 + 44, (ushort)c.V0);
                r.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = r.ReadU32(c.S3);
                r.WriteU32(c.S0 + 8, c.V0);
                c.RA = 2149374768;
                // The child's +12 is −196608 minus (Random & 3) << 15, one of −196608, −229376,
                // −262144 or −294912. Its +130 is the byte at base + 6986 + S2, which covers bytes
                // 7044..7049 for S2 = 58..63.
                Random_te2(c, m);
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 15;
                c.V1 = 4294770688;
                c.V1 = c.V1 - c.V0;
                r.WriteU32(c.S0 + 12, c.V1);
                c.At = 2149056512;
                c.At = c.At + c.S2;
                c.V0 = r.ReadU8(c.At + 6986);
                r.WriteU16(c.S0 + 130, (ushort)c.V0);
            }
            c.S3 = c.S3 + 4;
            c.V0 = (uint)((int)c.S4 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.S2 = c.S2 + 1;
        }
        // A type 2 child with +48 = 1 is then offset from the parent by −(rsin(+30) × 16) >> 12 in
        // +2 and −(rcos(+30) × 16) >> 12 in +6. Afterwards sound 1581 plays and the entity
        // destroys itself.
        c.S2 = c.S2 + 1;
        c.A0 = c.S5;
        c.A1 = c.A0 + 6016;
        c.RA = 2149374836;
        TE2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2;
        }
        else {
            c.A0 = 2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149374860;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = 1;
            r.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.A0 = (uint)((r.ReadU16(c.S1 + 30) << 16) >> 16);
            c.RA = 2149374880;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = c.ZERO - c.V0;
            c.V1 = r.ReadU16(c.S0 + 2);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            r.WriteU16(c.S0 + 2, (ushort)c.V1);
            c.A0 = (uint)((r.ReadU16(c.S1 + 30) << 16) >> 16);
            c.RA = 2149374916;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = c.ZERO - c.V0;
            c.V1 = r.ReadU16(c.S0 + 6);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            r.WriteU16(c.S0 + 6, (ushort)c.V1);
        }
        c.A0 = 1581;
        c.RA = 2149374948;
        TE2_PlaySfxPositional(c, m);
        goto L_DestroySelf;
        // Each call runs func_801C610C, adds 10240 to +12 and decrements +130. When +130 reaches
        // 0, a type 2 child with +48 = 0 is spawned and the entity destroys itself.
        L_0x801CDBEC:
        c.RA = 2149374964;
        func_801C610C(c, m);
        c.V0 = r.ReadU32(c.S1 + 12);
        c.V1 = r.ReadU16(c.S1 + 130);
        c.V0 = c.V0 + 10240;
        c.V1 = c.V1 - 1;
        r.WriteU16(c.S1 + 130, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) {
            r.WriteU32(c.S1 + 12, c.V0);
            goto L_ReturnLarge;
        }
        r.WriteU32(c.S1 + 12, c.V0);
        c.A0 = 2148007936;
        c.A0 = c.A0 - 11512;
        c.A1 = c.A0 + 6016;
        c.RA = 2149375012;
        TE2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2;
        }
        else {
            c.A0 = 2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149375036;
            TE2_CreateEntityFromEntity(c, m);
            r.WriteU16(c.S0 + 48, (ushort)c.ZERO);
        }
        L_DestroySelf:
        c.A0 = c.S1;
        c.RA = 2149375048;
        TE2_DestroyEntity(c, m);
        // Epilogue for a 48-byte frame, reloading RA and S0–S5 from SP+16..40.
        L_ReturnLarge:
        c.RA = r.ReadU32(c.SP + 40);
        c.S5 = r.ReadU32(c.SP + 36);
        c.S4 = r.ReadU32(c.SP + 32);
        c.S3 = r.ReadU32(c.SP + 28);
        c.S2 = r.ReadU32(c.SP + 24);
        c.S1 = r.ReadU32(c.SP + 20);
        c.S0 = r.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }
}
