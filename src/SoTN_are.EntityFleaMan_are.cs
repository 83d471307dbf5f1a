/*
 * Runs one update of an entity state machine over a register context: c.A0 points at the entity
 * record, whose fields are read and written at fixed byte offsets through PSMemory, and helpers
 * take arguments in A0–A2 and return results in V0. A set flag bit at +52 short-circuits into a
 * sound plus an explosion. Otherwise the halfword step at +44 selects a handler through a jump
 * table in memory; the loaded target is matched against labels inside this method, and any other
 * target goes to Dispatcher.Call. Handlers change the step by writing +44 directly or through
 * SetStep_are, so a later call runs a different handler. A second group of handlers addresses the
 * entity through c.S1 and leaves through L_ReturnSaved; it paces, attacks, and spawns up to seven
 * children plus one follower.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        /// <summary>
        /// Expects c.A0 to hold the entity address and c.SP to point at usable stack memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFleaMan_are(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException.
            PSMemory mem = (PSMemory)m;
            // Reserves a 40-byte frame. S0, RA and S1 are saved at SP+24, +32 and +28 and reloaded
            // at L_Return, so c.SP must be unchanged on any path that leaves through L_Return.
            c.SP = (uint)(c.SP - 40);
            mem.WriteU32(c.SP + 24, c.S0);
            // S0 holds the entity address for the first group of handlers, because A0 is
            // overwritten by every helper call's arguments.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 32, c.RA);
            mem.WriteU32(c.SP + 28, c.S1);
            // Bit value 256 of the 32-bit flag word at +52 takes precedence over the step machine.
            // When it is set, sound 1681 plays, EntityExplosionSpawn_are runs with A0=1 and A1=0,
            // and the method returns without touching +44.
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V0 &= 256;
            if (c.V0 != 0)
            {
                c.A0 = 1681;
                c.RA = 2149381884;
                PlaySfxPositional_are(c, m);
                c.A0 = 1;
                c.A1 = 0;
                c.RA = 2149381896;
                EntityExplosionSpawn_are(c, m);
            }
            else
            {
                // The halfword at +124 is read sign-extended. A nonzero value is lowered by one
                // and +60 is cleared; zero stores 19 in +60. Example: 1 becomes 0 with +60 = 0,
                // and the next call reads 0 and writes 19.
                c.V0 = (uint)((short)mem.ReadU16(c.S0 + 124));
                if (c.V0 == 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = (uint)(c.V1 - 1);
                    mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 60, ((ushort)0));
                    goto L_TimerChecked;
                }
                c.V0 = 19;
                mem.WriteU16(c.S0 + 60, (ushort)c.V0);
                L_TimerChecked:
                c.V1 = mem.ReadU16(c.S0 + 44);
                // Steps of 5 and above are compared unsigned, select no handler, and end in the
                // plain restore at L_Return.
                c.V0 = (uint)((c.V1 < 5) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    // The target for step n is the word at 2149253120 + 22480 + n*4, so step 3
                    // reads offset 22492.
                    c.At = 2149253120;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = mem.ReadU32(c.At + 22480);
                    {
                        uint _s = c.V0;
                        // A matching value jumps to the label whose name is that same value
                        // written in hexadecimal; the comparisons form a binary search over those
                        // values.
                        if (_s <= 2149382964) { if (_s <= 2149382148) { if (_s == 2149381988) goto L_801CF764; if (_s == 2149382076) goto L_801CF7BC; if (_s == 2149382148) goto L_801CF804; } else { if (_s == 2149382164) goto L_801CF814; if (_s == 2149382508) goto L_801CF96C; if (_s == 2149382964) goto L_801CFB34; } }
                        else if (_s <= 2149383236) { if (_s == 2149383088) goto L_801CFBB0; if (_s == 2149383132) goto L_801CFBDC; if (_s == 2149383236) goto L_801CFC44; }
                        else if (_s <= 2149383576) { if (_s == 2149383356) goto L_801CFCBC; if (_s == 2149383576) goto L_801CFD98; }
                        else { if (_s == 2149383848) goto L_801CFEA8; if (_s == 2149384180) goto L_801CFFF4; }
                        // Unmatched targets run through Dispatcher.Call, and the method returns
                        // right after that call.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                    // Initial step. Offsets written as base+N below are added to 2149056512.
                    // InitializeEntity_are receives base+3120, and +86 is set to 16. If bit 0 of
                    // the parameter halfword at +48 is clear, the step becomes 1. If it is set,
                    // +20 = 1, +8 = 320, +12 = 160, and the step becomes 2.
                    L_801CF764:
                    c.A0 = 2149056512;
                    c.A0 = (uint)(c.A0 + 3120);
                    c.RA = 2149382004;
                    InitializeEntity_are(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    c.V1 = 16;
                    c.V0 &= 1;
                    if (c.V0 == 0)
                    {
                        mem.WriteU16(c.S0 + 86, (ushort)c.V1);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 86, (ushort)c.V1);
                        c.V0 = 1;
                        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                        c.V0 = 320;
                        mem.WriteU32(c.S0 + 8, c.V0);
                        c.V0 = 160;
                        mem.WriteU32(c.S0 + 12, c.V0);
                        c.V0 = 2;
                        goto L_StoreInitStep;
                    }
                    c.V0 = 1;
                    L_StoreInitStep:
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    // Re-reads the +124 countdown after its decrement above; through L_CheckRange,
                    // any nonzero value overrides the chosen step with 3.
                    c.V0 = (uint)((short)mem.ReadU16(c.S0 + 124));
                    goto L_CheckRange;
                    // Animates with the sequence at base+11260 and turns toward the player. It
                    // sets step 3 only when the signed horizontal distance is below 96 and the
                    // vertical distance is below 64.
                    L_801CF7BC:
                    c.A0 = 2149056512;
                    c.A0 = (uint)(c.A0 + 11260);
                    c.A1 = c.S0;
                    c.RA = 2149382092;
                    AnimateEntity_are(c, m);
                    c.RA = 2149382100;
                    UpdateFacingDirection_are(c, m);
                    c.RA = 2149382108;
                    GetDistanceToPlayerX_are(c, m);
                    c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
                    if (c.V0 == 0) goto L_Return;
                    c.RA = 2149382128;
                    GetDistanceToPlayerY_are(c, m);
                    c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                    // Shared tail: V0 arrives as a 0/1 test result from either caller. 1 writes
                    // step 3; 0 leaves +44 unchanged.
                    L_CheckRange:
                    if (c.V0 == 0)
                    {
                        c.V0 = 3;
                        goto L_Return;
                    }
                    c.V0 = 3;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L_Return;
                    // Clears the halfword at +36, then lets MoveEntity_are advance the entity.
                    L_801CF804:
                    mem.WriteU16(c.S0 + 36, ((ushort)0));
                    c.RA = 2149382156;
                    MoveEntity_are(c, m);
                    goto L_Return;
                    // Chooses one of five jump kinds (0–4) into A0. A halfword at +68 of 1, 2 or 3
                    // forces kind 2 without a roll; 0, or 4 and above, goes to the random roll.
                    L_801CF814:
                    c.RA = 2149382172;
                    UpdateFacingDirection_are(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 68);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
                        goto L_RollJump;
                    }
                    c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
                    if (c.V0 == 0) goto L_RollJump;
                    L_SelectTwo:
                    Interrupts.Poll(c, m);
                    c.A0 = 2;
                    goto L_ApplyJump;
                    L_RollJump:
                    c.RA = 2149382212;
                    // S1 keeps the 3-bit roll (0–7) because the distance call that follows
                    // overwrites V0.
                    Random_are(c, m);
                    c.S1 = c.V0 & 7;
                    c.RA = 2149382220;
                    GetDistanceToPlayerX_are(c, m);
                    c.A1 = c.V0;
                    // Horizontal distance is compared unsigned against 80. Below 80, roll 0–1
                    // gives kind 3, roll 2 gives kind 2, roll 3 gives kind 1, and rolls 4–7 give
                    // kind 0.
                    c.V0 = (uint)((c.A1 < 80) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.S1 & 255;
                    }
                    else
                    {
                        c.V1 = c.S1 & 255;
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                            goto L_SelectTwo;
                        }
                        c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 3;
                        }
                        else
                        {
                            c.V0 = 3;
                            if (c.V1 == c.V0)
                            {
                                c.A0 = 1;
                                goto L_ApplyJump;
                            }
                            c.A0 = 1;
                            c.A0 = 0;
                            goto L_ApplyJump;
                        }
                        if ((int)c.V1 < 0)
                        {
                            c.A0 = 0;
                            goto L_ApplyJump;
                        }
                        c.A0 = 0;
                        c.A0 = 3;
                        goto L_ApplyJump;
                    }
                    // At 128 or more (unsigned, so a negative distance also counts as far) the
                    // kind is 4. From 80 to 127, roll 0 gives kind 3, roll 1 gives kind 2, roll 2
                    // gives kind 0, and rolls 3–7 use the facing comparison below.
                    c.V0 = (uint)((c.A1 < 128) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                            goto L_SelectTwo;
                        }
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            if (c.V1 == 0)
                            {
                                c.A0 = 3;
                                goto L_ApplyJump;
                            }
                            c.A0 = 3;
                        }
                        else
                        {
                            c.V0 = 2;
                            if (c.V1 == c.V0)
                            {
                                c.A0 = 0;
                                goto L_ApplyJump;
                            }
                            c.A0 = 0;
                        }
                        // Kind is 1 when the facing halfword at +20 equals the halfword at
                        // 2147942400+13292, otherwise 0. Their XOR is zero exactly when they
                        // match, and the less-than-1 test turns that into 1.
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        c.V1 = 2147942400;
                        c.V1 = mem.ReadU16(c.V1 + 13292);
                        c.V0 ^= c.V1;
                        c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
                        c.A0 = c.V0;
                        goto L_ApplyJump;
                    }
                    c.A0 = 4;
                    L_ApplyJump:
                    c.V0 = c.A0 << 2;
                    c.V1 = mem.ReadU16(c.S0 + 20);
                    c.At = 2149056512;
                    c.At = (uint)(c.At + c.V0);
                    c.A1 = mem.ReadU32(c.At + 11220);
                    if (c.V1 == 0)
                    {
                        c.V0 = (uint)(0 - c.A1);
                    }
                    else
                    {
                        c.V0 = (uint)(0 - c.A1);
                        mem.WriteU32(c.S0 + 8, c.V0);
                        goto L_ApplyJumpY;
                    }
                    mem.WriteU32(c.S0 + 8, c.A1);
                    L_ApplyJumpY:
                    c.V1 = c.A0 & 255;
                    c.V0 = c.V1 << 2;
                    c.At = 2149056512;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = mem.ReadU32(c.At + 11240);
                    mem.WriteU32(c.S0 + 12, c.V0);
                    // Kinds 0 and 2 play sound 1729, kind 1 plays 1728, and kinds 3 and 4 play
                    // none. Every kind then advances +44 by one.
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 1728;
                    }
                    else
                    {
                        c.A0 = 1728;
                        if (c.V1 == 0)
                        {
                            c.A0 = 1729;
                        }
                        else
                        {
                            c.A0 = 1729;
                            c.V0 = 2;
                            if (c.V1 != c.V0) goto L_NextStep;
                        }
                    }
                    c.RA = 2149382488;
                    PlaySfxPositional_are(c, m);
                    L_NextStep:
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = (uint)(c.V0 + 1);
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L_Return;
                    L_801CF96C:
                    c.V1 = mem.ReadU32(c.S0 + 12);
                    c.V0 = (uint)(c.V1 + 16383);
                    c.V0 = (uint)((c.V0 < 32767) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.A0 = 19;
                    }
                    else if ((int)c.V1 >= 0)
                    {
                        c.A0 = 18;
                    }
                    else
                    {
                        c.A0 = 18;
                        c.A0 = 20;
                    }
                    mem.WriteU16(c.S0 + 86, (ushort)c.A0);
                    // The routine at 2149302012 receives base+11272. When bit 0 of its result is
                    // set the step returns to 3. Both field collision checks run either way, the Y
                    // check first.
                    c.A0 = 2149056512;
                    c.A0 = (uint)(c.A0 + 11272);
                    c.RA = 2149382572;
                    Dispatcher.Call(c, m, 2149302012);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    c.A0 = 2149056512;
                    c.A0 = (uint)(c.A0 + 11288);
                    c.A1 = 3;
                    c.RA = 2149382604;
                    CheckFieldCollisionY_are(c, m);
                    c.A0 = 2149056512;
                    c.A0 = (uint)(c.A0 + 11300);
                    c.A1 = 2;
                    c.RA = 2149382620;
                    CheckFieldCollision_are(c, m);
                }
            }
            // Exit for the S0-based handlers: restores RA, S1 and S0 from the offsets saved on
            // entry and releases the 40-byte frame.
            L_Return:
            c.RA = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = (uint)(c.SP + 40);
            return;
            // From here, handlers address the entity through c.S1 and leave via L_ReturnSaved,
            // which reloads RA and S0–S4 from SP+36 down to SP+16. This one initializes with
            // base+3132. With nonzero params it adds them to +22 and clears bits 10, 11, 30 and 31
            // of +52 with mask 0x3FFFF3FF. It also stores the signed sum of the halfword at
            // 2147942400+12430 and +2 in +156, the reference the pacing handler measures from.
            L_801CFB34:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 3132);
            c.RA = 2149382980;
            InitializeEntity_are(c, m);
            c.V0 = mem.ReadU16(c.S1 + 48);
            if (c.V0 == 0)
            {
                c.A1 = 1073676288;
            }
            else
            {
                c.A1 = 1073676288;
                c.A1 |= 62463;
                c.V0 = mem.ReadU16(c.S1 + 22);
                c.A0 = mem.ReadU16(c.S1 + 48);
                c.V1 = mem.ReadU32(c.S1 + 52);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V1 &= c.A1;
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                mem.WriteU32(c.S1 + 52, c.V1);
                c.V0 = 2147942400;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
                c.V1 = mem.ReadU16(c.S1 + 48);
                c.A1 = 2149056512;
                c.A1 = mem.ReadU32(c.A1 + 11308);
                c.V0 = (uint)(c.V0 + c.A0);
                // If any params bit is already set in the global mask word at base+11308, the
                // entity is destroyed at once. The spawn handler below ORs params into that same
                // mask.
                c.V1 &= c.A1;
                if (c.V1 != 0)
                {
                    mem.WriteU32(c.S1 + 156, c.V0);
                    goto L_Destroy;
                }
                mem.WriteU32(c.S1 + 156, c.V0);
            }
            // Starts the byte countdown at +124 from 80 and clears the +128 direction byte and the
            // +132 counter.
            c.V0 = 80;
            mem.WriteU8(c.S1 + 124, (byte)c.V0);
            mem.WriteU8(c.S1 + 128, ((byte)0));
            mem.WriteU8(c.S1 + 132, ((byte)0));
            goto L_ReturnSaved;
            // Waits until the routine at 2149302012, given base+11516, returns nonzero. It then
            // advances +44 and, with nonzero params, goes straight to step 6 via L_CheckParams.
            L_801CFBB0:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 11516);
            c.RA = 2149383104;
            Dispatcher.Call(c, m, 2149302012);
            if (c.V0 == 0) goto L_ReturnSaved;
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = mem.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 + 1);
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_CheckParams;
            // When AnimateEntity_are returns 0 (sequence base+11312), the entity turns toward the
            // player. The facing byte is then copied to +128, and +8 becomes 32768 or -32768
            // (positive when facing is nonzero). A horizontal distance below 76 switches to step
            // 3.
            L_801CFBDC:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 11312);
            c.A1 = c.S1;
            c.RA = 2149383148;
            AnimateEntity_are(c, m);
            if (c.V0 == 0)
            {
                c.RA = 2149383164;
                GetSideToPlayer_are(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 20);
            mem.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 128);
            if (c.V0 != 0)
            {
                c.V0 = 32768;
            }
            else
            {
                c.V0 = 32768;
                c.V0 = unchecked((uint)-32768);
            }
            mem.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149383216;
            GetDistanceToPlayerX_are(c, m);
            c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 3;
                goto L_AttackCheck;
            }
            c.V0 = 3;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_AttackCheck;
            // Mirror of the handler above using sequence base+11328. It stores the inverted facing
            // in +128 so it moves the other way, and switches to step 2 at a distance of 93 or
            // more. Between 76 and 92 neither handler changes the step.
            L_801CFC44:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 11328);
            c.A1 = c.S1;
            c.RA = 2149383252;
            AnimateEntity_are(c, m);
            if (c.V0 == 0)
            {
                c.RA = 2149383268;
                GetSideToPlayer_are(c, m);
                c.V0 = (uint)(c.V0 & 1);
                c.V0 = (uint)(c.V0 ^ 1);
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 20);
            c.V0 = (uint)(c.V0 ^ 1);
            mem.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 128);
            if (c.V0 != 0)
            {
                c.V0 = 32768;
            }
            else
            {
                c.V0 = 32768;
                c.V0 = unchecked((uint)-32768);
            }
            mem.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149383324;
            GetDistanceToPlayerX_are(c, m);
            c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            // Both movement handlers end in BoneScimitarAttackCheck_are, whether or not the step
            // changed.
            L_AttackCheck:
            c.RA = 2149383348;
            BoneScimitarAttackCheck_are(c, m);
            goto L_ReturnSaved;
            // When the signed +86 equals 12, bytes +70/+71 become 20/17 and halfwords +16/+18
            // become -11/-14. Any other value gives 8/18 and -1/0.
            L_801CFCBC:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 11344);
            c.A1 = c.S1;
            c.RA = 2149383372;
            AnimateEntity_are(c, m);
            c.S0 = c.V0;
            c.V1 = (uint)((short)mem.ReadU16(c.S1 + 86));
            c.V0 = 12;
            if (c.V1 != c.V0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                c.V0 = 20;
                mem.WriteU8(c.S1 + 70, (byte)c.V0);
                c.V0 = 17;
                mem.WriteU8(c.S1 + 71, (byte)c.V0);
                c.V0 = unchecked((uint)-11);
                mem.WriteU16(c.S1 + 16, (ushort)c.V0);
                c.V0 = unchecked((uint)-14);
                mem.WriteU16(c.S1 + 18, (ushort)c.V0);
                goto L_HitboxSet;
            }
            mem.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = 18;
            mem.WriteU8(c.S1 + 71, (byte)c.V0);
            c.V0 = unchecked((uint)-1);
            mem.WriteU16(c.S1 + 16, (ushort)c.V0);
            mem.WriteU16(c.S1 + 18, ((ushort)0));
            L_HitboxSet:
            c.V1 = mem.ReadU32(c.S1 + 80);
            c.V0 = 7;
            if (c.V1 != c.V0)
            {
                c.V0 = c.S0 & 255;
            }
            else
            {
                c.V0 = c.S0 & 255;
                c.A0 = 1645;
                c.RA = 2149383476;
                PlaySfxPositional_are(c, m);
                c.V0 = c.S0 & 255;
            }
            // A nonzero low byte of the animation result keeps this step. Zero means
            // SetStep_are(3), +132 is incremented, and the new +124 byte comes from base+11508 +
            // (params bit 0)*4 + (counter & 3). Example: counter 0→1 with bit 0 set reads
            // base+11513.
            if (c.V0 != 0) goto L_ReturnSaved;
            c.A0 = 3;
            c.RA = 2149383496;
            SetStep_are(c, m);
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 11508);
            c.V1 = mem.ReadU8(c.S1 + 132);
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V1 = (uint)(c.V1 + 1);
            c.V0 &= 1;
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.A0);
            mem.WriteU8(c.S1 + 132, (byte)c.V1);
            c.V1 &= 3;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU8(c.V0);
            c.V1 = mem.ReadU16(c.S1 + 48);
            mem.WriteU8(c.S1 + 124, (byte)c.V0);
            // Nonzero params replace whichever step was just set with step 6.
            L_CheckParams:
            if (c.V1 == 0) goto L_ReturnSaved;
            c.A0 = 6;
            c.RA = 2149383568;
            SetStep_are(c, m);
            goto L_ReturnSaved;
            // Sub-step at +46. 0 sets launch speeds, 1 waits on the routine at 2149302012 and runs
            // collision, and 2 finishes the animation at base+11384. Any other value returns
            // without change.
            L_801CFD98:
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0) goto L_ReturnSaved;
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 != c.V0) goto L_ReturnSaved;
                    goto L_LandAnim;
                }
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 11372);
                c.A1 = c.S1;
                c.RA = 2149383652;
                AnimateEntity_are(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) goto L_ReturnSaved;
                // Launch direction is the +128 byte, flipped when Random_are & 3 is 0 (one chance
                // in four). Nonzero gives +8 = 131072, zero gives -131072, and +12 is always
                // -196608. Clearing +80 and +82 precedes sub-step 1.
                c.S0 = mem.ReadU8(c.S1 + 128);
                c.RA = 2149383676;
                Random_are(c, m);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0)
                {
                    c.V0 = c.S0 & 255;
                }
                else
                {
                    c.V0 = c.S0 & 255;
                    c.S0 ^= 1;
                    c.V0 = c.S0 & 255;
                }
                if (c.V0 != 0)
                {
                    c.V0 = 131072;
                }
                else
                {
                    c.V0 = 131072;
                    c.V0 = unchecked((uint)-131072);
                }
                mem.WriteU32(c.S1 + 8, c.V0);
                c.V1 = mem.ReadU16(c.S1 + 46);
                c.V0 = unchecked((uint)-196608);
                mem.WriteU32(c.S1 + 12, c.V0);
                mem.WriteU16(c.S1 + 80, ((ushort)0));
                mem.WriteU16(c.S1 + 82, ((ushort)0));
                c.V1 = (uint)(c.V1 + 1);
                mem.WriteU16(c.S1 + 46, (ushort)c.V1);
                goto L_ReturnSaved;
            }
            // Sub-step 1 advances to 2 once the routine returns nonzero. CheckFieldCollision_are
            // with base+11540 and A1 = 2 runs on every call.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 11516);
            c.RA = 2149383760;
            Dispatcher.Call(c, m, 2149302012);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V0 = (uint)(c.V0 + 1);
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 11540);
            c.A1 = 2;
            c.RA = 2149383800;
            CheckFieldCollision_are(c, m);
            goto L_ReturnSaved;
            // Sub-step 2 ends with SetStep_are(3) once the animation returns 0.
            L_LandAnim:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 11384);
            c.A1 = c.S1;
            c.RA = 2149383824;
            AnimateEntity_are(c, m);
            if (c.V0 != 0) goto L_ReturnSaved;
            c.A0 = 3;
            c.RA = 2149383840;
            SetStep_are(c, m);
            goto L_ReturnSaved;
            // Pacing step: turns toward the player and runs UnkCollisionFunc2_are with base+11532.
            // It then picks sequence base+11312 when the sign bit of +8 differs from the facing
            // bit, and base+11328 when they agree.
            L_801CFEA8:
            c.RA = 2149383856;
            GetSideToPlayer_are(c, m);
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 11532);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 2149383880;
            UnkCollisionFunc2_are(c, m);
            c.V0 = mem.ReadU32(c.S1 + 8);
            c.V1 = mem.ReadU16(c.S1 + 20);
            c.V0 = c.V0 >> 31;
            c.V0 ^= c.V1;
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 11328);
            if (c.V0 != 0)
            {
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 11312);
            }
            c.A1 = c.S1;
            c.RA = 2149383928;
            AnimateEntity_are(c, m);
            // Sub-step 0 moves at 32768 until the difference between the current sum and +156
            // reaches 33, then switches to 1. Sub-step 1 moves at -32768 until the difference
            // drops below -32, then switches back to 0. Other sub-steps go straight to the
            // countdown.
            c.V1 = mem.ReadU16(c.S1 + 46);
            if (c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = unchecked((uint)-32768);
                    goto L_StepBack;
                }
                c.V0 = unchecked((uint)-32768);
                goto L_CheckTimer;
            }
            c.V0 = 32768;
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 12430);
            c.V1 = mem.ReadU16(c.S1 + 2);
            c.A0 = mem.ReadU16(c.S1 + 156);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 - c.A0);
            // Shifting left and then arithmetically right by 16 keeps the low 16 bits
            // sign-extended, so a wrapped halfword sum still gives a small signed difference.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
            if (c.V0 != 0) goto L_CheckTimer;
            c.V0 = mem.ReadU16(c.S1 + 46);
            c.V0 = (uint)(c.V0 + 1);
            goto L_StoreSubStep;
            L_StepBack:
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 12430);
            c.V1 = mem.ReadU16(c.S1 + 2);
            c.A0 = mem.ReadU16(c.S1 + 156);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 - c.A0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < -32 ? 1 : 0);
            if (c.V0 == 0) goto L_CheckTimer;
            c.V0 = mem.ReadU16(c.S1 + 46);
            c.V0 = (uint)(c.V0 - 1);
            L_StoreSubStep:
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            // Byte +124 counts down once per call. Only at 0 can a player within 48 horizontally
            // and 32 vertically trigger SetStep_are(4).
            L_CheckTimer:
            c.V0 = mem.ReadU8(c.S1 + 124);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8(c.S1 + 124);
                c.V0 = (uint)(c.V0 - 1);
                mem.WriteU8(c.S1 + 124, (byte)c.V0);
                goto L_ReturnSaved;
            }
            c.RA = 2149384132;
            GetDistanceToPlayerX_are(c, m);
            c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
            if (c.V0 == 0) goto L_ReturnSaved;
            c.RA = 2149384152;
            GetDistanceToPlayerY_are(c, m);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0) goto L_ReturnSaved;
            c.A0 = 4;
            c.RA = 2149384172;
            SetStep_are(c, m);
            goto L_ReturnSaved;
            // Spawn step: calls the routine whose address is the word at 2147745792-14372, with A0
            // = 1579. S2 counts children, while S3 (base+11476) and S4 (base+11492) walk halfword
            // offset tables 2 bytes at a time.
            L_801CFFF4:
            c.A0 = 1579;
            c.S2 = 0;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.S3 = 2149056512;
            c.S3 = (uint)(c.S3 + 11476);
            c.S4 = 0;
            c.RA = 2149384212;
            Dispatcher.Call(c, m, c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = 2148007936;
                c.A0 = (uint)(c.A0 - 10152);
                c.A1 = (uint)(c.A0 + 6016);
                c.RA = 2149384228;
                // AllocEntity_are receives A0 and A1 = A0 + 6016. A zero result ends spawning
                // early and skips the final +48 write after the loop.
                AllocEntity_are(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 68;
                    goto L_SpawnDone;
                }
                c.A0 = 68;
                c.A1 = c.S0;
                c.RA = 2149384248;
                CreateEntityFromCurrentEntity_are(c, m);
                // Each child copies the parent facing at +20, gets its index in +48, and takes a
                // byte from base+11412 + index in +136. Its +2 is shifted by the S3 value,
                // subtracted when the parent's facing is nonzero and added otherwise, and +6 is
                // offset by the S4 value.
                c.V0 = mem.ReadU16(c.S1 + 20);
                mem.WriteU16(c.S0 + 48, (ushort)c.S2);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.S2);
                c.V0 = mem.ReadU8(c.At + 11412);
                mem.WriteU8(c.S0 + 136, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V1 = mem.ReadU16(c.S3);
                    c.V0 = (uint)(c.V0 - c.V1);
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V1 = mem.ReadU16(c.S3);
                    c.V0 = (uint)(c.V0 + c.V1);
                }
                mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.S4);
                c.V1 = mem.ReadU16(c.At + 11492);
                c.S4 = (uint)(c.S4 + 2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V1 = c.S2 << 2;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V1);
                // Child speeds come from word tables at base+11420 and base+11448, indexed by
                // index*4.
                c.V0 = mem.ReadU32(c.At + 11420);
                c.S3 = (uint)(c.S3 + 2);
                mem.WriteU32(c.S0 + 8, c.V0);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V1);
                c.V0 = mem.ReadU32(c.At + 11448);
                c.S2 = (uint)(c.S2 + 1);
                mem.WriteU32(c.S0 + 12, c.V0);
                // Child +48 becomes index | parent params << 8; for example, params 1 and index 2
                // give 258. The loop ends after index 6, and the last child's value is stored
                // after the break.
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V1 = mem.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << 8;
                c.V1 |= c.V0;
                c.V0 = (uint)((int)c.S2 < 7 ? 1 : 0);
                if (c.V0 == 0) break;
                mem.WriteU16(c.S0 + 48, (ushort)c.V1);
            }
            mem.WriteU16(c.S0 + 48, (ushort)c.V1);
            // With zero params the parent is destroyed without a follower. Otherwise
            // CreateEntityFromEntity_are(10, parent, parent+188) fills the record just after the
            // parent. +236 is that record's +48 (188 + 48) and gets 19 when params bit 0 is set or
            // 26 otherwise, then OR 32768. The parent's params are then ORed into the mask at
            // base+11308.
            L_SpawnDone:
            c.V0 = mem.ReadU16(c.S1 + 48);
            if (c.V0 == 0)
            {
                c.S0 = c.S1 + 188;
            }
            else
            {
                c.S0 = c.S1 + 188;
                c.A0 = 10;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149384464;
                CreateEntityFromEntity_are(c, m);
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 &= 1;
                if (c.V0 != 0)
                {
                    c.V0 = 19;
                }
                else
                {
                    c.V0 = 19;
                    c.V0 = 26;
                }
                mem.WriteU16(c.S1 + 236, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V1 = 2149056512;
                c.V1 = mem.ReadU32(c.V1 + 11308);
                c.V0 |= 32768;
                mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 |= c.V1;
                c.At = 2149056512;
                mem.WriteU32(c.At + 11308, c.V0);
            }
            // Every path reaching here frees the entity in S1 through DestroyEntity_are before
            // falling into the shared restore.
            L_Destroy:
            c.A0 = c.S1;
            c.RA = 2149384540;
            DestroyEntity_are(c, m);
            L_ReturnSaved:
            c.RA = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 40);
        }
    }
}
