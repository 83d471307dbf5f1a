/*
 * Runs one update of the entity whose address arrives in A0, advancing a step number kept in its
 * halfword at offset 44. A flag bit at offset 52 can first cut steps 0–2 short: it plays a sound,
 * destroys the linked child at offset 128 and forces step 3. Steps 0–9 are then looked up in a
 * table of code addresses, and a comparison tree turns the fetched address into a jump to one of
 * the labelled blocks. Each block uses the entity fields reached through S1: it spawns children
 * with TE2_AllocEntity and TE2_CreateEntityFromEntity, animates, moves or destroys the entity.
 * S0–S3 and RA are spilled to a 40-byte stack frame at entry and reloaded from it before
 * returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;
using static Recompiled.SoTN_main;
using static Recompiled.SoTN_te2;

namespace Recompiled {
public static partial class SoTN_te2 {
    /// <summary>
    /// The entity address from A0 is copied into S1 and stays there for the whole call, so every
    /// later field access is relative to the same entity even after calls overwrite A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD380(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Opens a 40-byte frame and saves S0 at +16, S1 at +20, S2 at +24, S3 at +28 and RA at
        // +32; the block at L_801CD508 reloads them from the same slots.
        c.SP = c.SP - 40;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 32, c.RA);
        a.WriteU32(c.SP + 28, c.S3);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 16, c.S0);
        c.V0 = a.ReadU32(c.S1 + 52);
        // S2 is built as one fixed address from two constants; the aiming block later copies its
        // halfwords at +2 and +6 into the linked child before adding a table offset.
        c.S2 = 2147942400;
        c.S2 = c.S2 + 11912;
        // The early exit runs only when bit 256 of the word at offset 52 is set.
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S1 + 44);
            // The early exit also needs a step below 3; from step 3 on, the flag is ignored and
            // the normal step handling runs.
            c.V0 = c.V0 < 3 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 2028;
                c.RA = 2149372880;
                TE2_PlaySfxPositional(c, m);
                // A0 is loaded here, before the sound call returns, so TE2_DestroyEntity at the
                // end destroys the child whose pointer is stored at offset 128.
                c.A0 = a.ReadU32(c.S1 + 128);
                c.V0 = 5;
                a.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V1 = a.ReadU16(c.S1 + 36);
                // ORing with this constant sets the two highest bits of the flag word at 52,
                // leaving its other bits as they were.
                c.A1 = 3221225472;
                a.WriteU16(c.S1 + 60, 0);
                c.V0 = c.V0 | c.A1;
                // The halfword at offset 36 is reduced by 2 each time this early path runs.
                c.V1 = c.V1 - 2;
                a.WriteU32(c.S1 + 52, c.V0);
                a.WriteU16(c.S1 + 36, (ushort)c.V1);
                c.RA = 2149372928;
                TE2_DestroyEntity(c, m);
                // Writing 3 jumps straight to step 3 in the same call, because the step is read
                // again just below.
                c.V0 = 3;
                a.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
        }
        c.V1 = a.ReadU16(c.S1 + 44);
        // A step of 10 or more fails this test, skips the table and goes to the epilogue, so the
        // entity does nothing on that call.
        c.V0 = c.V1 < 10 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Each step owns a 4-byte table entry, so the address is read at the table base plus
            // step×4; step 2, for example, reads the word 8 bytes into the table.
            c.At = 2149318656;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 3852);
            uint jumpAddress1200_836 = c.V0;
            // Nested comparisons split the fetched address into ranges first and then test for
            // each known block address exactly, so every table entry that names a block here
            // becomes a direct jump.
            if(jumpAddress1200_836 <= 2149373712) {
                if(jumpAddress1200_836 <= 2149373100) {
                    if(jumpAddress1200_836 == 2149372980) {
                        goto L_801CD4F4;
                    }
                    if(jumpAddress1200_836 == 2149373008) {
                        goto L_801CD504;
                    }
                    if(jumpAddress1200_836 == 2149373100) {
                        goto L_801CD55C;
                    }
                } else {
                    if(jumpAddress1200_836 == 2149373448) {
                        goto L_801CDC88;
                    }
                    if(jumpAddress1200_836 == 2149373604) {
                        goto L_801CDCAC;
                    }
                    if(jumpAddress1200_836 == 2149373712) {
                        goto L_801CDEF8;
                    }
                }
            } else {
                if(jumpAddress1200_836 <= 2149374196) {
                    if(jumpAddress1200_836 == 2149373988) {
                        goto L_801CDB9C;
                    }
                    if(jumpAddress1200_836 == 2149374040) {
                        goto L_801CD508;
                    }
                    if(jumpAddress1200_836 == 2149374196) {
                        goto L_801CDFD4;
                    }
                } else {
                    if(jumpAddress1200_836 <= 2149374396) {
                        if(jumpAddress1200_836 == 2149374252) {
                            goto L_801CDEA0;
                        }
                        if(jumpAddress1200_836 == 2149374396) {
                            goto L_801CE19C;
                        }
                    } else {
                        if(jumpAddress1200_836 == 2149374632) {
                            goto L_801CE040;
                        }
                        if(jumpAddress1200_836 == 2149374956) {
                            goto L_801CE144;
                        }
                    }
                }
            }
            // An address that matches no block is handed to the dispatcher, and the method returns
            // without running its own epilogue.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Initializes the entity from a fixed data pointer and sets the halfword at offset 18
            // to 0xFFFC (−4 as a signed halfword), then returns without changing the step.
            L_801CD4F4:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2452;
            c.RA = 2149372996;
            TE2_InitializeEntity(c, m);
            c.V0 = 4294967292;
            a.WriteU16(c.S1 + 18, (ushort)c.V0);
            goto L_801CD508;
            // Allocation searches the range from A0 to A0+6016; it returns zero in V0 when no
            // entity can be taken.
            L_801CD504:
            c.A0 = 2148007936;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 2149373024;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            // When allocation fails, the block at L_801CD560 overwrites A0 with S1, so the entity
            // destroys itself rather than going on without its child.
            if (c.S0 == 0) {
                c.A0 = 26;
                goto L_801CD560;
            }
            c.A0 = 26;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149373048;
            TE2_CreateEntityFromEntity(c, m);
            // The new kind-26 child is stored at offset 128 as the linked child and starts at step
            // 8.
            c.V0 = 8;
            a.WriteU32(c.S1 + 128, c.S0);
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 44);
            c.V1 = 1;
            // Setting the countdown byte at 133 to 1 makes it reach zero on the next step's first
            // pass, which starts the aiming cycle at once.
            a.WriteU8(c.S1 + 133, (byte)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801CD508;
            L_801CD560:
            c.A0 = c.S1;
            c.RA = 2149373092;
            TE2_DestroyEntity(c, m);
            goto L_801CD508;
            // A nonzero halfword at offset 136 selects one animation set and serves as a repeat
            // count; when it is zero, the other set is played.
            L_801CD55C:
            c.RA = 2149373108;
            func_801C610C(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 136);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6888;
                c.A1 = c.S1;
                c.RA = 2149373140;
                TE2_AnimateEntity(c, m);
                // The count at 136 drops by one only when TE2_AnimateEntity returns zero, and
                // reaching zero clears the halfwords at 80 and 82.
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16(c.S1 + 136);
                    c.V0 = c.V0 - 1;
                    a.WriteU16(c.S1 + 136, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0) {
                        a.WriteU16(c.S1 + 82, 0);
                        a.WriteU16(c.S1 + 80, 0);
                    }
                }
                goto L_801CD618;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6900;
            c.A1 = c.S1;
            c.RA = 2149373204;
            TE2_AnimateEntity(c, m);
            L_801CD618:
            c.V1 = a.ReadU32(c.S1 + 80);
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.A0 = 1537;
                c.RA = 2149373228;
                TE2_PlaySfxPositional(c, m);
            }
            c.RA = 2149373236;
            TE2_GetSideToPlayer(c, m);
            // Bit 0 of the side returned by TE2_GetSideToPlayer is inverted before it is stored as
            // the facing value at offset 20.
            c.V0 = c.V0 & 1;
            c.V1 = a.ReadU8(c.S1 + 133);
            c.V0 = c.V0 ^ 1;
            a.WriteU16(c.S1 + 20, (ushort)c.V0);
            // The byte at 133 counts down once per call; the reload below runs only when it wraps
            // to zero.
            c.V1 = c.V1 - 1;
            a.WriteU8(c.S1 + 133, (byte)c.V1);
            c.V1 = c.V1 & 255;
            if (c.V1 != 0) {
                c.V0 = 2;
            } else {
                // On reload, the count at 136 becomes 2, the halfwords at 80 and 82 are cleared, a
                // random index 0–7 goes to byte 132 and the countdown is set back to 128.
                c.V0 = 2;
                a.WriteU16(c.S1 + 136, (ushort)c.V0);
                a.WriteU16(c.S1 + 82, 0);
                a.WriteU16(c.S1 + 80, 0);
                c.RA = 2149373288;
                Random_te2(c, m);
                c.V0 = c.V0 & 7;
                a.WriteU8(c.S1 + 132, (byte)c.V0);
                c.V0 = 128;
                a.WriteU8(c.S1 + 133, (byte)c.V0);
            }
            // The linked child is first moved to the fixed position held through S2, and a
            // per-index offset pair is then added to X at +2 and Y at +6.
            c.S0 = a.ReadU32(c.S1 + 128);
            c.V0 = a.ReadU16(c.S2 + 2);
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 6);
            a.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V1 = a.ReadU8(c.S1 + 132);
            c.V0 = a.ReadU16(c.S0 + 2);
            // The index in byte 132 times 4 selects the entry, with the X offset at +6932 and the
            // Y offset at +6934; index 3, for example, reads the halfwords 12 bytes further on.
            c.V1 = c.V1 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.A1 = a.ReadU16(c.At + 6932);
            c.A0 = c.S1;
            c.V0 = c.V0 + c.A1;
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 6);
            c.At = 2149056512;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU16(c.At + 6934);
            c.A1 = c.S0;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.A1 + 6, (ushort)c.V0);
            c.RA = 2149373400;
            // The angle from S1 to the child is sign-extended from 16 bits and passed with 2 and
            // the current angle at offset 124 to TE2_AdjustValueWithinThreshold; the result
            // becomes the new angle and drives the velocity with speed 32.
            TE2_GetAngleBetweenEntitiesShifted(c, m);
            c.A0 = 2;
            c.V0 = c.V0 << 16;
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 124);
            c.A2 = (uint)((int)c.V0 >> 16);
            c.RA = 2149373420;
            TE2_AdjustValueWithinThreshold(c, m);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = 32;
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.RA = 2149373440;
            TE2_SetEntityVelocityFromAngle(c, m);
            goto L_801CD508;
            // S2 counts allocation attempts, failed ones included, so the loop ends after exactly
            // 6 attempts however many children were actually made.
            L_801CDC88:
            c.S2 = 0;
            c.S3 = 2148007936;
            c.S3 = c.S3 - 11512;
            c.A0 = c.S3;
            while(true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016;
                c.RA = 2149373472;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.S2 = c.S2 + 1;
                } else {
                    c.S2 = c.S2 + 1;
                    c.A0 = 26;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149373500;
                    TE2_CreateEntityFromEntity(c, m);
                    c.RA = 2149373508;
                    Random_te2(c, m);
                    c.V1 = a.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 & 63;
                    // Each coordinate gets −32 plus a random 0–63, placing the kind-26 child
                    // within −32..+31 of the parent on both X and Y.
                    c.V1 = c.V1 - 32;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S0 + 2, (ushort)c.V1);
                    c.RA = 2149373532;
                    Random_te2(c, m);
                    c.V1 = 5;
                    c.A0 = a.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 & 63;
                    a.WriteU16(c.S0 + 44, (ushort)c.V1);
                    c.V1 = a.ReadU32(c.S0 + 52);
                    c.A0 = c.A0 - 32;
                    c.A0 = c.A0 + c.V0;
                    // Each spawned child is set to step 5 and has bit 8192 set in its flag word.
                    c.V1 = c.V1 | 8192;
                    a.WriteU16(c.S0 + 6, (ushort)c.A0);
                    a.WriteU32(c.S0 + 52, c.V1);
                }
                c.V0 = c.S2 & 255;
                c.V0 = c.V0 < 6 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S3;
            }
            // After the burst, the step is incremented and control falls directly into the next
            // block within the same call.
            c.A0 = c.S3;
            c.V0 = a.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 44, (ushort)c.V0);
            // Each call adds 8192 to the word at offset 12 and advances the counter at byte 133.
            L_801CDCAC:
            c.RA = 2149373612;
            func_801C610C(c, m);
            c.V0 = a.ReadU32(c.S1 + 12);
            c.V1 = a.ReadU8(c.S1 + 133);
            c.V0 = c.V0 + 8192;
            a.WriteU32(c.S1 + 12, c.V0);
            c.V0 = c.V1 + 1;
            // The counter value before the increment decides the branch: 0 to 8 are stored as 1 to
            // 9 and the method returns, and 9 spawns a child and resets the counter to 0, so a
            // spawn happens on every tenth call.
            c.V1 = c.V1 < 9 ? 1u : 0u;
            if (c.V1 != 0) {
                a.WriteU8(c.S1 + 133, (byte)c.V0);
                goto L_801CD508;
            }
            a.WriteU8(c.S1 + 133, (byte)c.V0);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 2149373660;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            // The newly allocated entity is passed to TE2_DestroyEntity before
            // TE2_CreateEntityFromEntity fills it as a kind-2 child with offset 48 set to 1.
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
                a.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            a.WriteU8(c.S1 + 133, (byte)0);
            goto L_801CD508;
            // The sub-step at offset 46 being zero runs the one-time setup, and incrementing it at
            // the end keeps the setup from running again.
            L_801CDEF8:
            c.V0 = a.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2452;
                c.RA = 2149373744;
                TE2_InitializeEntity(c, m);
                c.A0 = 3223322624;
                c.A0 = c.A0 | 8192;
                c.V0 = 6;
                a.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = 5;
                a.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V1 = 4;
                a.WriteU16(c.S1 + 60, 0);
                a.WriteU8(c.S1 + 25, (byte)c.V1);
                c.V0 = c.V0 | c.A0;
                a.WriteU32(c.S1 + 52, c.V0);
                c.RA = 2149373796;
                Random_te2(c, m);
                // The word at offset 12 starts at 0xFFFE8000, which is −98304.
                c.V1 = 4294836224;
                c.V1 = c.V1 | 32768;
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 8;
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
                a.WriteU32(c.S1 + 12, c.V1);
                c.RA = 2149373824;
                Random_te2(c, m);
                c.V0 = c.V0 & 1;
                // A random bit picks the direction: it sets either word 8 = −53248 with offset 126
                // = 3328, or word 8 = 53248 with offset 126 = −3328, so the value added each call
                // always starts opposite to word 8's sign.
                if (c.V0 == 0) {
                    c.V1 = 4294901760;
                } else {
                    c.V1 = 4294901760;
                    c.V1 = c.V1 | 12288;
                    c.V0 = 3328;
                    a.WriteU16(c.S1 + 126, (ushort)c.V0);
                    a.WriteU32(c.S1 + 8, c.V1);
                    goto L_801CDEB8;
                }
                c.V0 = 4294963968;
                a.WriteU16(c.S1 + 126, (ushort)c.V0);
                c.V0 = 53248;
                a.WriteU32(c.S1 + 8, c.V0);
                L_801CDEB8:
                c.V0 = a.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.RA = 2149373896;
            func_801C610C(c, m);
            c.V0 = 65536;
            c.V1 = a.ReadU32(c.S1 + 12);
            c.V0 = c.V0 | 32767;
            // Signed test: 3072 is added to word 12 each call only while it is at most 98303,
            // which caps how far it grows.
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 65536;
            } else {
                c.A0 = 65536;
                c.V0 = c.V1 + 3072;
                a.WriteU32(c.S1 + 12, c.V0);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 126);
            c.V1 = a.ReadU32(c.S1 + 8);
            // A0 becomes 106496, which is 2×53248, so the test below is true only when word 8 has
            // left the range −53248..53248.
            c.A0 = c.A0 | 40960;
            c.V0 = c.V0 + c.V1;
            c.V1 = 53248;
            a.WriteU32(c.S1 + 8, c.V0);
            c.V0 = c.V0 + c.V1;
            c.A0 = c.A0 < c.V0 ? 1u : 0u;
            if (c.A0 == 0) {
                goto L_801CD508;
            }
            // Negating offset 126 reverses the drift; for example, word 8 = 56576 gives
            // 56576+53248 = 109824, which exceeds 106496, so the sign flips and word 8 swings
            // back.
            c.V0 = a.ReadU16(c.S1 + 126);
            c.V0 = 0u - c.V0;
            a.WriteU16(c.S1 + 126, (ushort)c.V0);
            goto L_801CD508;
            // Initializes the entity, clears offsets 60 and 86, sets step 9 and ORs 0x202000 into
            // the flag word at 52.
            L_801CDB9C:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2452;
            c.RA = 2149374004;
            TE2_InitializeEntity(c, m);
            c.V0 = 2097152;
            c.V0 = c.V0 | 8192;
            c.V1 = a.ReadU32(c.S1 + 52);
            c.A0 = 9;
            a.WriteU16(c.S1 + 60, 0);
            a.WriteU16(c.S1 + 86, 0);
            a.WriteU16(c.S1 + 44, (ushort)c.A0);
            c.V1 = c.V1 | c.V0;
            a.WriteU32(c.S1 + 52, c.V1);
        }
        L_801CD508:
        c.RA = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
        // Uses a different init data pointer from the other blocks, sets byte 25 to 4, clears
        // offset 30, and copies offset 48 into the facing at offset 20.
        L_801CDFD4:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2464;
        c.RA = 2149374212;
        TE2_InitializeEntity(c, m);
        c.V0 = 4;
        a.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.A0 = a.ReadU16(c.S1 + 48);
        // ANDing with 0xFFFFDDFF clears bits 0x2000 and 0x200 in the flag word and keeps all other
        // bits.
        c.V1 = 4294958591;
        a.WriteU16(c.S1 + 30, 0);
        c.V0 = c.V0 & c.V1;
        a.WriteU32(c.S1 + 52, c.V0);
        a.WriteU16(c.S1 + 20, (ushort)c.A0);
        goto L_801CE190;
        // The dispatched call gets a fixed data pointer in A0; the rest of this block runs only
        // when bit 0 of its result is set.
        L_801CDEA0:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 6964;
        c.RA = 2149374268;
        Dispatcher.Call(c, m, 2149343660);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            // The entity 188 bytes after this one is used as an inline child, so offsets 190, 208
            // and 312 are that child's X at +2, facing at +20 and byte +124.
            c.S0 = c.S1 + 188;
            goto L_801CE190;
        }
        c.S0 = c.S1 + 188;
        c.A0 = 28;
        c.A1 = c.S1;
        c.A2 = c.S0;
        a.WriteU8(c.S1 + 124, (byte)0);
        c.RA = 2149374300;
        TE2_CreateEntityFromEntity(c, m);
        c.V0 = a.ReadU16(c.S1 + 20);
        c.V1 = a.ReadU8(c.S1 + 124);
        c.A0 = a.ReadU16(c.S1 + 20);
        // The parent's facing and its just-cleared byte at 124 are copied into the inline child.
        a.WriteU16(c.S1 + 208, (ushort)c.V0);
        if (c.A0 == 0) {
            a.WriteU8(c.S1 + 312, (byte)c.V1);
        } else {
            // Facing nonzero gives word 8 = 65536 and moves the child 16 units forward on X;
            // facing zero gives −65536 and −16, and the chosen word 8 is then copied to the child.
            a.WriteU8(c.S1 + 312, (byte)c.V1);
            c.V0 = a.ReadU16(c.S1 + 190);
            c.V1 = 65536;
            a.WriteU32(c.S1 + 8, c.V1);
            c.V0 = c.V0 + 16;
            goto L_801CDECC;
        }
        c.V0 = a.ReadU16(c.S1 + 190);
        c.V1 = 4294901760;
        a.WriteU32(c.S1 + 8, c.V1);
        c.V0 = c.V0 - 16;
        L_801CDECC:
        a.WriteU16(c.S1 + 190, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S1 + 8);
        a.WriteU32(c.S0 + 8, c.V0);
        c.V0 = a.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_801CE190;
        // Adds 10240 to word 12 each call while the countdown at offset 130 runs; when it reaches
        // zero, a kind-2 child with offset 48 cleared is spawned if allocation succeeds, and the
        // entity then destroys itself either way.
        L_801CE144:
        c.RA = 2149374964;
        func_801C610C(c, m);
        c.V0 = a.ReadU32(c.S1 + 12);
        c.V1 = a.ReadU16(c.S1 + 130);
        c.V0 = c.V0 + 10240;
        c.V1 = c.V1 - 1;
        a.WriteU16(c.S1 + 130, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0) {
            a.WriteU32(c.S1 + 12, c.V0);
            goto L_801CE190;
        }
        a.WriteU32(c.S1 + 12, c.V0);
        c.A0 = 2148007936;
        c.A0 = c.A0 - 11512;
        c.A1 = c.A0 + 6016;
        c.RA = 2149375012;
        TE2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2;
            goto L_801CE188;
        }
        c.A0 = 2;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149375036;
        TE2_CreateEntityFromEntity(c, m);
        a.WriteU16(c.S0 + 48, 0);
        L_801CE188:
        c.A0 = c.S1;
        c.RA = 2149375048;
        TE2_DestroyEntity(c, m);
        L_801CE190:
        c.RA = a.ReadU32(c.SP + 40);
        c.S5 = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
        return;
        L_801CE040:
        c.S4 = 0;
        c.S5 = 2148007936;
        c.S5 = c.S5 - 11512;
        c.S3 = 2149056512;
        c.S3 = c.S3 + 7020;
        // S2 starts at 58 and rises by one per attempt, serving both as each child's value at
        // offset 86 and as a byte index into the table at +6986; S3 walks a word table in 4-byte
        // steps for the children's word 8.
        c.S2 = 58;
        while(true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S5;
            c.A1 = c.S5 + 6016;
            c.RA = 2149374668;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.S4 = c.S4 + 1;
            } else {
                c.S4 = c.S4 + 1;
                c.A0 = 27;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149374696;
                TE2_MakeEntityFromId(c, m);
                // Each kind-27 child gets flags 0xC8002000, halfword 22 = 525, step 4, the
                // parent's facing and angle, and bit 4 set in byte 25.
                c.V0 = 3355443200;
                c.A0 = a.ReadU16(c.S1 + 20);
                c.V1 = a.ReadU8(c.S0 + 25);
                c.V0 = c.V0 | 8192;
                a.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 525;
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
                a.WriteU16(c.S0 + 86, (ushort)c.S2);
                c.V1 = c.V1 | 4;
                a.WriteU16(c.S0 + 20, (ushort)c.A0);
                a.WriteU8(c.S0 + 25, (byte)c.V1);
                c.V1 = a.ReadU16(c.S1 + 30);
                c.V0 = 4;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                a.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = a.ReadU32(c.S3);
                a.WriteU32(c.S0 + 8, c.V0);
                c.RA = 2149374768;
                Random_te2(c, m);
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 15;
                // Word 12 starts at −196608 minus (random 0–3 shifted left by 15); random value 2,
                // for example, gives −196608−65536 = −262144.
                c.V1 = 4294770688;
                c.V1 = c.V1 - c.V0;
                a.WriteU32(c.S0 + 12, c.V1);
                c.At = 2149056512;
                c.At = c.At + c.S2;
                c.V0 = a.ReadU8(c.At + 6986);
                a.WriteU16(c.S0 + 130, (ushort)c.V0);
            }
            // S3 and the attempt count S4 advance even when allocation fails, so table entries
            // stay matched to attempts and the loop ends after exactly 6 attempts.
            c.S3 = c.S3 + 4;
            c.V0 = (int)c.S4 < 6 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.S2 = c.S2 + 1;
        }
        c.S2 = c.S2 + 1;
        c.A0 = c.S5;
        c.A1 = c.A0 + 6016;
        c.RA = 2149374836;
        TE2_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2;
            goto L_801CE0D0;
        }
        c.A0 = 2;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149374860;
        TE2_CreateEntityFromEntity(c, m);
        c.V0 = 1;
        a.WriteU16(c.S0 + 48, (ushort)c.V0);
        // The kind-2 child is shifted along the parent's angle: each offset is
        // −((f(angle)<<4)>>12) using an arithmetic shift; an f value of 4096, for example, gives
        // −16.
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 30);
        c.RA = 2149374880;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 4;
        c.V0 = 0u - c.V0;
        c.V1 = a.ReadU16(c.S0 + 2);
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        a.WriteU16(c.S0 + 2, (ushort)c.V1);
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 30);
        c.RA = 2149374916;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 4;
        c.V0 = 0u - c.V0;
        c.V1 = a.ReadU16(c.S0 + 6);
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        a.WriteU16(c.S0 + 6, (ushort)c.V1);
        // Sound 1581 plays whether or not the extra child was allocated, and the entity then
        // destroys itself at L_801CE188.
        L_801CE0D0:
        c.A0 = 1581;
        c.RA = 2149374948;
        TE2_PlaySfxPositional(c, m);
        goto L_801CE188;
        // The dispatched call receives byte 124 in A0, and its result is written back to 124
        // before any further use.
        L_801CE19C:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7052;
        c.A1 = c.S1;
        c.RA = 2149374412;
        TE2_AnimateEntity(c, m);
        c.A0 = a.ReadU8(c.S1 + 124);
        c.RA = 2149374424;
        Dispatcher.Call(c, m, 2149359488);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 130);
        if (c.V1 == 0) {
            a.WriteU8(c.S1 + 124, (byte)c.V0);
        } else {
            a.WriteU8(c.S1 + 124, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 + 30);
            // While the count at offset 130 is nonzero, the angle at 30 advances by the halfword
            // at 128; on the call that brings the count to zero, the angle is replaced by the
            // halfword at 218.
            c.A0 = a.ReadU16(c.S1 + 128);
            c.V1 = a.ReadU16(c.S1 + 130);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            a.WriteU16(c.S1 + 130, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 218);
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
            }
        }
        // Only when the low six bits of byte 124 equal 1 is a spawn possible, and then only with a
        // 1-in-32 random chance.
        c.V0 = a.ReadU8(c.S1 + 124);
        c.V1 = 1;
        c.V0 = c.V0 & 63;
        if (c.V0 == c.V1) {
            c.RA = 2149374516;
            Random_te2(c, m);
            c.V0 = c.V0 & 31;
            if (c.V0 == 0) {
                // This allocation searches a lower range than the other blocks; the kind-29 child
                // stores the parent's address at its offset 132 and is placed 24 units lower on Y.
                c.A0 = 2148007936;
                c.A0 = c.A0 - 23544;
                c.A1 = c.A0 + 6016;
                c.RA = 2149374544;
                TE2_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 29;
                } else {
                    c.A0 = 29;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149374568;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S0 + 6);
                    a.WriteU32(c.S0 + 132, c.S1);
                    c.V0 = c.V0 + 24;
                    a.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
            }
        }
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 30);
        c.RA = 2149374596;
        SoTN_main.rsin(c, m);
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 30);
        // The logical shift right by 8 stores only the low 16 bits of the unsigned result as the
        // halfword at offset 16.
        c.V0 = c.V0 >> 8;
        a.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.RA = 2149374612;
        SoTN_main.rcos(c, m);
        // The halfword at 18 is set to −((cos value<<4)>>12) using an arithmetic shift, the same
        // formula the spawn block uses for its offsets.
        c.V0 = c.V0 << 4;
        c.V0 = 0u - c.V0;
        c.V0 = (uint)((int)c.V0 >> 12);
        a.WriteU16(c.S1 + 18, (ushort)c.V0);
        goto L_801CE190;
    }
}
}
