/*
 * Runs one frame of an entity's behaviour as a state machine keyed on the u16 step at offset 44 of
 * the entity whose address arrives in A0, working on emulated MIPS registers in CpuContext and on
 * memory through PSMemory. Step 0 sets the entity up: it takes a centre point from a table record,
 * sets the words at +8 and +12 from the angle of that point, and spawns a child. Steps 1 and 2
 * make a dispatched call, add a constant to the word at +12 and count down the u16 timer at +128.
 * When the timer reaches zero, a child is spawned at the saved centre offset and the entity is
 * destroyed. RDAI_StepTowards is a standalone helper that moves a signed 16-bit value toward a
 * target by a fixed step.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rdai {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C0898(CpuContext c, IMemory m) {
        // A 40-byte frame is reserved on the emulated stack and S0–S3 and RA are saved into it,
        // because the calls below overwrite them; the epilogue must restore the same slots in the
        // same frame.
        PSMemory a = (PSMemory) m;
        bool spawnAndDestroy = false;
        c.SP = c.SP - 40;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 32, c.RA);
        a.WriteU32(c.SP + 28, c.S3);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 16, c.S0);
        // The u16 step at +44 chooses the branch. Any step above 2 does nothing this frame.
        c.V1 = a.ReadU16(c.S1 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint) (((int) c.V1 < 2) ? 1 : 0);
            c.RA = 2149321252;
            Dispatcher.Call(c, m, 2149285368);
            c.V0 = a.ReadU32(c.S1 + 12);
            c.V1 = a.ReadU16(c.S1 + 128);
            c.V0 = c.V0 + 8192;
            c.V1 = c.V1 - 1;
            a.WriteU16(c.S1 + 128, (ushort) c.V1);
            c.V1 = c.V1 << 16;
            // Only the low 16 bits of the decremented timer are tested, so a timer of 1 expires
            // this frame. Because the u16 is decremented without a floor, a timer that is already
            // 0 wraps to 65535 instead of expiring.
            if (c.V1 != 0) {
                a.WriteU32(c.S1 + 12, c.V0);
            } else {
                a.WriteU32(c.S1 + 12, c.V0);
                // Sound 1623 is played only on the frame the step-1 timer expires, just before the
                // spawn-and-destroy path.
                c.A0 = 1623;
                c.RA = 2149321292;
                RDAI_PlaySfxPositional(c, m);
                spawnAndDestroy = true;
            }
        } else {
            c.V0 = (uint) (((int) c.V1 < 2) ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 2192;
                    c.RA = 2149320960;
                    RDAI_InitializeEntity(c, m);
                    // The u16 parameter at +48 is copied to +86 and also used as a signed index
                    // into a table of 4-byte record pointers. The shift left by 16 and arithmetic
                    // shift right by 14 sign-extend it and multiply it by 4.
                    c.V0 = a.ReadU16(c.S1 + 48);
                    a.WriteU16(c.S1 + 86, (ushort) c.V0);
                    c.V0 = (uint) (c.V0 << 16);
                    c.V0 = (uint) ((int) c.V0 >> 14);
                    c.At = 2149253120;
                    c.At = (uint) (c.At + c.V0);
                    c.V1 = a.ReadU32(c.At - 8920);
                    c.S2 = (uint) (short) a.ReadU16(c.V1 + 4);
                    c.V0 = a.ReadU16(c.V1 + 8);
                    c.S3 = (uint) (short) a.ReadU16(c.V1 + 6);
                    c.V1 = a.ReadU16(c.V1 + 10);
                    // Each half-size is divided by 2 rounding toward zero: the sign bit is added
                    // before the arithmetic shift. For example, 7 gives 3 and -7 gives -3, not -4.
                    c.V0 = (uint) (c.V0 << 16);
                    c.A0 = (uint) ((int) c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = (uint) ((int) c.A0 >> 1);
                    c.S2 = c.S2 + c.A0;
                    c.V1 = (uint) (c.V1 << 16);
                    c.V0 = (uint) ((int) c.V1 >> 16);
                    c.V1 = c.V1 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint) ((int) c.V0 >> 1);
                    c.S3 = c.S3 + c.V0;
                    // The centre offsets (record +4 plus half of +8, and record +6 plus half of
                    // +10) are kept at +148/+150 so the final spawn can reuse them after S2/S3 are
                    // gone.
                    a.WriteU16(c.S1 + 148, (ushort) c.S2);
                    a.WriteU16(c.S1 + 150, (ushort) c.S3);
                    c.RA = 2149321072;
                    Random_rdai(c, m);
                    c.A0 = c.S3;
                    c.A1 = c.S2;
                    // The random value is masked to 0..15 and then 8 is added, so the timer starts
                    // between 8 and 23 frames.
                    c.V0 = c.V0 & 15;
                    c.V0 = c.V0 + 8;
                    a.WriteU16(c.S1 + 128, (ushort) c.V0);
                    c.RA = 2149321096;
                    // The angle is taken with S3 as the first argument and S2 as the second, and
                    // is then sign-extended to 16 bits before it feeds rcos and rsin.
                    SoTN_main.ratan2(c, m);
                    c.S0 = (uint) (c.V0 << 16);
                    c.S0 = (uint) ((int) c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 2149321112;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    // Shifting left by 17 and then arithmetically right by 12 scales the result by
                    // 32. For example, a result of 4096 becomes 131072.
                    c.V0 = (uint) (c.V0 << 17);
                    c.V0 = (uint) ((int) c.V0 >> 12);
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 2149321132;
                    SoTN_main.rsin(c, m);
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.V0 = (uint) (c.V0 << 17);
                    c.V0 = (uint) ((int) c.V0 >> 12);
                    a.WriteU32(c.S1 + 12, c.V0);
                    c.RA = 2149321160;
                    // A0 and A1 bound the slot range searched for a free entity. A return of zero
                    // means no slot was found, and the child setup is skipped.
                    RDAI_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 != 0) {
                        c.A0 = 2;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149321184;
                        // The child is built from this entity with type 2, gets parameter 1 at
                        // +48, and its halfwords at +2 and +6 are shifted by the centre offsets.
                        RDAI_CreateEntityFromEntity(c, m);
                        c.V0 = 1;
                        a.WriteU16(c.S0 + 48, (ushort) c.V0);
                        c.V0 = a.ReadU16(c.S0 + 2);
                        c.V1 = a.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 + c.S2;
                        c.V1 = c.V1 + c.S3;
                        a.WriteU16(c.S0 + 2, (ushort) c.V0);
                        a.WriteU16(c.S0 + 6, (ushort) c.V1);
                    } else {
                        c.A0 = 2;
                    }
                    // Only parameters of 19 or more move the entity straight to step 2. Below 19,
                    // the step is not written here.
                    c.V0 = a.ReadU16(c.S1 + 48);
                    c.V0 = (uint) ((c.V0) < (19) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 2;
                        a.WriteU16(c.S1 + 44, (ushort) c.V0);
                    } else {
                        c.V0 = 2;
                    }
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 20;
                    bool countDown = false;
                    // In step 2, parameter 20, 21 or 19 picks the timer length and the constant
                    // added to +12. Any other parameter does nothing.
                    c.V1 = a.ReadU16(c.S1 + 48);
                    if (c.V1 == c.V0) {
                        c.V0 = (uint) (((int) c.V1 < 21) ? 1 : 0);
                        c.V0 = a.ReadU16(c.S1 + 46);
                        // The u16 at +46 acts as a once-only flag. The first frame in step 2 sets
                        // the timer and velocity and then increments it, so later frames skip this
                        // setup.
                        if (c.V0 != 0) {
                            c.V0 = 24;
                        } else {
                            c.V0 = 24;
                            c.V1 = a.ReadU16(c.S1 + 46);
                            a.WriteU16(c.S1 + 128, (ushort) c.V0);
                            a.WriteU32(c.S1 + 8, 0);
                            a.WriteU32(c.S1 + 12, 0);
                            c.V1 = c.V1 + 1;
                            a.WriteU16(c.S1 + 46, (ushort) c.V1);
                        }
                        c.RA = 2149321476;
                        Dispatcher.Call(c, m, 2149285368);
                        c.V0 = a.ReadU32(c.S1 + 12);
                        c.V1 = a.ReadU16(c.S1 + 128);
                        // For parameter 20 the timer starts at 24 and 2048 is added to +12 each
                        // frame.
                        c.V0 = c.V0 + 2048;
                        countDown = true;
                    } else {
                        c.V0 = (uint) (((int) c.V1 < 21) ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = 19;
                            c.V0 = 21;
                            // Parameter 21 sets a timer of 64 but never counts it down. It only
                            // adds 12288 to +12 each frame, so this branch never reaches the
                            // spawn-and-destroy path.
                            if (c.V1 == c.V0) {
                                c.V0 = a.ReadU16(c.S1 + 46);
                                if (c.V0 != 0) {
                                    c.V0 = 64;
                                } else {
                                    c.V0 = 64;
                                    a.WriteU16(c.S1 + 128, (ushort) c.V0);
                                    a.WriteU32(c.S1 + 12, 0);
                                    c.V1 = a.ReadU16(c.S1 + 46);
                                    c.V1 = c.V1 + 1;
                                    a.WriteU16(c.S1 + 46, (ushort) c.V1);
                                }
                                c.RA = 2149321640;
                                Dispatcher.Call(c, m, 2149285368);
                                c.V0 = a.ReadU32(c.S1 + 12);
                                c.V0 = c.V0 + 12288;
                                a.WriteU32(c.S1 + 12, c.V0);
                            }
                        } else {
                            c.V0 = 19;
                            if (c.V1 == c.V0) {
                                c.V0 = a.ReadU16(c.S1 + 46);
                                if (c.V0 != 0) {
                                    c.V1 = 16;
                                } else {
                                    c.V1 = 16;
                                    // The constant is -196608 | 32768 = -163840, stored at +12 as
                                    // the starting value for parameter 19. After that, 8192 is
                                    // added each frame for 16 frames.
                                    c.V0 = 4294770688;
                                    c.V0 = c.V0 | 32768;
                                    a.WriteU32(c.S1 + 12, c.V0);
                                    c.V0 = a.ReadU16(c.S1 + 46);
                                    a.WriteU16(c.S1 + 128, (ushort) c.V1);
                                    c.V0 = c.V0 + 1;
                                    a.WriteU16(c.S1 + 46, (ushort) c.V0);
                                }
                                c.RA = 2149321412;
                                Dispatcher.Call(c, m, 2149285368);
                                c.V0 = a.ReadU32(c.S1 + 12);
                                c.V1 = a.ReadU16(c.S1 + 128);
                                c.V0 = c.V0 + 8192;
                                countDown = true;
                            }
                        }
                    }
                    // Shared countdown for parameters 19 and 20: the new +12 value is stored
                    // either way, and reaching zero also triggers the spawn.
                    if (countDown) {
                        c.V1 = c.V1 - 1;
                        a.WriteU16(c.S1 + 128, (ushort) c.V1);
                        c.V1 = c.V1 << 16;
                        if (c.V1 != 0) {
                            a.WriteU32(c.S1 + 12, c.V0);
                        } else {
                            a.WriteU32(c.S1 + 12, c.V0);
                            spawnAndDestroy = true;
                        }
                    }
                } else {
                    c.V0 = 20;
                }
            }
        }
        // The final child is placed by adding the saved +148/+150 offsets to its halfwords at +2
        // and +6. The entity is destroyed even when allocation fails.
        if (spawnAndDestroy) {
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149321524;
            RDAI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0) {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149321548;
                RDAI_CreateEntityFromEntity(c, m);
                c.V0 = a.ReadU16(c.S0 + 2);
                c.V1 = a.ReadU16(c.S1 + 148);
                c.V0 = c.V0 + c.V1;
                c.V1 = a.ReadU16(c.S0 + 6);
                a.WriteU16(c.S0 + 2, (ushort) c.V0);
                c.A0 = a.ReadU16(c.S1 + 150);
                c.V0 = 1;
                a.WriteU16(c.S0 + 48, (ushort) c.V0);
                c.V1 = c.V1 + c.A0;
                a.WriteU16(c.S0 + 6, (ushort) c.V1);
            } else {
                c.A0 = 2;
            }
            c.A0 = c.S1;
            c.RA = 2149321600;
            DestroyEntity_rdai(c, m);
        }
        // The registers are restored from the slots used in the prologue before the frame is
        // released.
        c.RA = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }
    /// <summary>
    /// A0 points to a signed 16-bit value, A1 is the target and A2 is the step; V0 returns 1 once
    /// the value equals the target. Example: value 10, target 3, step 4 gives 6 and 0, then 3 and
    /// 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_StepTowards(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.V1 = (uint) (short) a.ReadU16(c.A0);
        c.SP = c.SP - 16;
        c.V0 = c.V1 - c.A1;
        if ((int) c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        // The distance check uses a strict less-than, so a distance equal to the step still takes
        // a step instead of snapping; for value 7, target 3 and step 4, the value becomes 3 but 0
        // is returned.
        c.V0 = (uint) (((int) c.V0 < (int) c.A2) ? 1 : 0);
        if (c.V0 != 0) {
            c.A3 = c.V1;
            a.WriteU16(c.A0, (ushort) c.A1);
            c.V0 = 1;
        } else {
            c.A3 = c.V1;
            c.V0 = (uint) (((int) c.A1 < (int) c.V1) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.A3 - c.A2;
                a.WriteU16(c.A0, (ushort) c.V0);
            } else {
                c.V0 = c.A3 - c.A2;
            }
            // The value is reread after a possible decrement. Since the distance was at least the
            // step, a decrement never overshoots the target, so this second check only fires when
            // the value started below the target.
            c.V0 = (uint) (short) a.ReadU16(c.A0);
            c.V1 = c.V0;
            c.V0 = (uint) (((int) c.V0 < (int) c.A1) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.V1 + c.A2;
                a.WriteU16(c.A0, (ushort) c.V0);
            } else {
                c.V0 = c.V1 + c.A2;
            }
            // Zero signals that the target has not been reached yet.
            c.V0 = 0;
        }
        c.SP = c.SP + 16;
    }
}
