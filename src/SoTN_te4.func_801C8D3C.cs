using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled {
    public static partial class SoTN_te4 {
#if false // Left out of the build (see README): needs TE4_CreateEntityFromCurrentEntity, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8D3C(CpuContext c, IMemory m) {
            // Per-frame update for the entity at A0. S1 holds that pointer throughout, and S0, S1
            // and RA are saved in a 0x20-byte frame.
            var a = (PSMemory)m;
            c.SP -= 0x20;

            a.WriteU32(c.SP + 20, c.S1); // S1 -> 0x14(SP)
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA); // RA -> 0x18(SP)
            a.WriteU32(c.SP + 16, c.S0); // S0 -> 0x10(SP)

            void Call9() {
                c.A0 = 9;
                c.RA = 0x801C92B4;
                func_801C3650(c, m);
            }

            // The caller loads the animation table into A0 first. func_801C3650 gets 9 only when
            // TE4_AnimateEntity returns zero.
            void AnimateThenCall9() {
                c.A1 = c.S1;
                c.RA = 0x801C92A4;
                TE4_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    Call9();
                }
            }

            void Call11() {
                c.A0 = 11;
                c.RA = 0x801C96C4;
                func_801C3650(c, m);
            }

            // The 16-bit store wraps 0xFFFF to 0.
            void Advance2E() {
                c.V0 = a.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 0x1;
                a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }

            // 0x9C is cleared every frame, and only state 8 sets it again. A zero 0x2C skips the
            // 12 and 8 checks below.
            c.A0 = a.ReadU16(c.S1 + 0x2C);
            a.WriteU8(c.S1 + 0x9C, (byte)0x0);
            if (c.A0 != 0) {
                c.V0 = a.ReadU8(c.S1 + 0x86);
                if (c.V0 == 0) {
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 0x38FC);
                    // Signed divide by four that rounds toward zero. A negative value gets 3 added
                    // before the arithmetic shift, so -5 gives -1, where a bare shift would give
                    // -2.
                    c.V1 = (uint)(short)a.ReadU16(c.V0 + 0x25FC);
                    if ((int)c.V1 < 0) {
                        c.V1 = c.V1 + 0x3;
                    }
                    c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x3E);
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    bool below = c.V0 != 0;
                    c.V0 = 12;
                    // Runs only while 0x86 is zero. 0x3E, read signed, below that quarter calls
                    // func_801C3650 with 12. The call is skipped when 0x2C already holds 12.
                    if (below && c.A0 != c.V0) {
                        c.A0 = 12;
                        c.RA = 0x801C8DB4;
                        func_801C3650(c, m);
                    }
                }
                c.V0 = a.ReadU8(c.S1 + 0x48);
                c.V0 = c.V0 & 0x3;
                if (c.V0 != 0) {
                    c.V0 = 8;
                    c.V1 = a.ReadU16(c.S1 + 0x2C);
                    if (c.V1 != c.V0) {
                        c.A0 = 8;
                        c.RA = 0x801C8DE0;
                        func_801C3650(c, m);
                    }
                }
            }
            // These checks run in order, and each reads 0x2C fresh, so a later check wins. Bit
            // 0x100 of 0x34 overrides the 12 and 8 checks, and the 0x67D check below leaves 16 in
            // place.
            c.V0 = a.ReadU32(c.S1 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = 16;
                c.V1 = a.ReadU16(c.S1 + 0x2C);
                if (c.V1 != c.V0) {
                    c.A0 = 16;
                    c.RA = 0x801C8E0C;
                    func_801C3650(c, m);
                }
            }
            // 0x67D calls func_801C3650 with 13, except in 16 or when 0x2C is already 13.
            c.V0 = a.ReadU8(c.S1 + 0x67D);
            if (c.V0 != 0) {
                c.V1 = a.ReadU16(c.S1 + 0x2C);
                if (c.V1 != 16 && c.V1 != 13) {
                    c.A0 = 13;
                    c.RA = 0x801C8E3C;
                    func_801C3650(c, m);
                }
            }
            c.V1 = a.ReadU16(c.S1 + 0x2C);
            c.V0 = 8;

            // Cleared only after the entity destroys itself in state 16, so the hitbox block never
            // writes to the destroyed entity.
            bool updateHitbox = true;
            switch (c.V1) {
                case 0:
                case 1:
                    // State 0 initialises from the table at 0x800F0938 and calls
                    // TE4_CreateEntityFromCurrentEntity with 23 and S1+0xBC. The state-1 check
                    // then runs on the same frame.
                    if (c.V1 == 0) {
                        c.A0 = 0x800F0000;
                        c.A0 = c.A0 + 0x938;
                        c.RA = 0x801C8F1C;
                        TE4_InitializeEntity(c, m);
                        c.A0 = 23;
                        c.A1 = c.S1 + 0xBC;
                        c.RA = 0x801C8F28;
                        TE4_CreateEntityFromCurrentEntity(c, m);
                    }
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x17C0;
                    c.RA = 0x801C8F38;
                    func_801C2C10(c, m);
                    c.V0 = c.V0 & 0x1;
                    if (c.V0 != 0) {
                        c.A0 = 2;
                        c.RA = 0x801C8F4C;
                        func_801C3650(c, m);
                    }
                    break;

                case 2:
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x17E4;
                    c.A1 = c.S1;
                    c.RA = 0x801C8F64;
                    TE4_AnimateEntity(c, m);
                    c.RA = 0x801C8F6C;
                    TE4_GetDistanceToPlayerX(c, m);
                    // Signed compare, so any distance below 80, including a negative one, calls
                    // func_801C3650 with 9.
                    c.V0 = ((int)c.V0 < 80) ? 1u : 0u;
                    if (c.V0 != 0) {
                        Call9();
                    }
                    break;

                case 3:
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x17E4;
                    AnimateThenCall9();
                    break;

                case 4:
                    // 0x2E goes from 0 to 1 on the first frame only. The animation runs every
                    // frame.
                    c.V0 = a.ReadU16(c.S1 + 0x2E);
                    if (c.V0 == 0) {
                        Advance2E();
                    }
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x1818;
                    AnimateThenCall9();
                    break;

                case 5:
                    c.V1 = a.ReadU16(c.S1 + 0x2E);
                    if (c.V1 == 0 || c.V1 == 1) {
                        // Step 0 sets facing once, then continues into the step-1 animation on the
                        // same frame.
                        if (c.V1 == 0) {
                            c.RA = 0x801C91AC;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
                            c.V0 = c.V0 & 0x1;
                            c.V1 = a.ReadU16(c.S1 + 0x2E);
                            c.V0 = c.V0 ^ 0x1;
                            a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                            c.V1 = c.V1 + 0x1;
                            a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                        }
                        c.A0 = 0x800F0000;
                        c.A0 = c.A0 + 0x17F0;
                        c.A1 = c.S1;
                        c.RA = 0x801C91D4;
                        TE4_AnimateEntity(c, m);
                        if (c.V0 != 0) {
                            break;
                        }
                        // Spawns on the frame the animation returns zero. A zero from
                        // TE4_AllocEntity skips the spawn, but func_801C3670 with 2 is still
                        // called.
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x5BF8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801C91EC;
                        TE4_AllocEntity(c, m);
                        c.S0 = c.V0;
                        c.A0 = 24;
                        if (c.S0 != 0) {
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801C9204;
                            TE4_CreateEntityFromEntity(c, m);
                            // The spawned entity's halfword at +2 moves 68 by facing. For example,
                            // 100 becomes 168 when 0x14 is nonzero and 32 when it is zero. Its +6
                            // drops by 6, it copies 0x14, and it takes 0x24 plus one.
                            c.V0 = a.ReadU16(c.S1 + 0x14);
                            if (c.V0 != 0) {
                                c.V0 = a.ReadU16(c.S0 + 0x2);
                                c.V0 = c.V0 + 68;
                            } else {
                                c.V0 = a.ReadU16(c.S0 + 0x2);
                                c.V0 = c.V0 - 68;
                            }
                            a.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 0x6);
                            c.V0 = c.V0 - 6;
                            a.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 0x14);
                            a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 0x24);
                            c.V0 = c.V0 + 0x1;
                            a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                        }
                        c.A0 = 2;
                        c.RA = 0x801C9264;
                        func_801C3670(c, m);
                    } else if (c.V1 == 2) {
                        c.A0 = 0x800F0000;
                        c.A0 = c.A0 + 0x1800;
                        c.A1 = c.S1;
                        c.RA = 0x801C927C;
                        TE4_AnimateEntity(c, m);
                        if (c.V0 == 0) {
                            c.A0 = 3;
                            c.RA = 0x801C928C;
                            func_801C3670(c, m);
                        }
                    } else if (c.V1 == 3) {
                        c.A0 = 0x800F0000;
                        c.A0 = c.A0 + 0x180C;
                        AnimateThenCall9();
                    }
                    break;

                case 6:
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x188C;
                    c.A1 = c.S1;
                    c.RA = 0x801C95B0;
                    TE4_AnimateEntity(c, m);
                    if (c.V0 == 0) {
                        Call11();
                    }
                    break;

                case 8:
                    c.V1 = a.ReadU16(c.S1 + 0x2E);
                    // Steps above 2 do nothing here, but the hitbox is still updated.
                    if (c.V1 > 2) {
                        break;
                    }
                    if (c.V1 == 0) {
                        c.A0 = 0x800F0000;
                        c.A0 = c.A0 + 0x17C0;
                        c.RA = 0x801C9308;
                        func_801C2C10(c, m);
                        c.V0 = c.V0 & 0x1;
                        if (c.V0 != 0) {
                            Advance2E();
                        }
                        break;
                    }
                    // Step 1 runs once and falls into step 2 on the same frame. 0xC starts at
                    // 0xFFFC0000, and 0x8 is +0x8000 or -0x8000 from bit 0 of the 0x801C2B2C
                    // result.
                    if (c.V1 == 1) {
                        c.V0 = 0xFFFC0000;
                        a.WriteU32(c.S1 + 0xC, c.V0);
                        c.RA = 0x801C9328;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
                        c.V0 = c.V0 & 0x1;
                        c.V0 = (c.V0 != 0) ? 0x8000u : 0xFFFF8000u;
                        a.WriteU32(c.S1 + 0x8, c.V0);
                        c.A0 = 0x77F;
                        c.RA = 0x801C9344;
                        TE4_PlaySfxPositional(c, m);
                        Advance2E();
                    }
                    // 0x9C is set while 0xC, read signed before this frame's subtraction, is at
                    // most 0x17FFF. It was cleared at the top of the frame.
                    c.V0 = 0x10000;
                    c.V1 = a.ReadU32(c.S1 + 0xC);
                    c.V0 = c.V0 | 0x7FFF;
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0) {
                        a.WriteU8(c.S1 + 0x9C, (byte)0x1);
                    }
                    c.V0 = 1;
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x17C0;
                    c.RA = 0x801C9380;
                    func_801C2C10(c, m);
                    // The func_801C2C10 result is kept in S0 because TE4_AnimateEntity overwrites
                    // V0.
                    c.S0 = c.V0;
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x1838;
                    c.V0 = a.ReadU32(c.S1 + 0xC);
                    c.V1 = a.ReadU8(c.S1 + 0x86);
                    // 0xC drops by 0x2400 per frame. For example, one frame takes 0xFFFC0000 to
                    // 0xFFFBDC00.
                    c.V0 = c.V0 - 0x2400;
                    a.WriteU32(c.S1 + 0xC, c.V0);
                    if (c.V1 != 0) {
                        c.A0 = 0x800F0000;
                        c.A0 = c.A0 + 0x1878;
                    }
                    c.A1 = c.S1;
                    c.RA = 0x801C93B0;
                    TE4_AnimateEntity(c, m);
                    if (c.V0 != 0) {
                        c.V0 = c.S0 & 0x1;
                        break;
                    }
                    c.V0 = c.S0 & 0x1;
                    // Requires both a zero return from the animation and bit 0 of the saved
                    // result. With 0x86 set, the call with 10 follows the call with 9 on the same
                    // frame.
                    if (c.V0 != 0) {
                        c.A0 = 9;
                        c.RA = 0x801C93C8;
                        func_801C3650(c, m);
                        c.V0 = a.ReadU8(c.S1 + 0x86);
                        if (c.V0 != 0) {
                            c.A0 = 10;
                            c.RA = 0x801C93E0;
                            func_801C3650(c, m);
                        }
                    }
                    break;

                case 9: {
                    c.V0 = a.ReadU16(c.S1 + 0x2E);
                    if (c.V0 == 0) {
                        c.RA = 0x801C8FA8;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
                        c.V0 = c.V0 & 0x1;
                        c.V1 = a.ReadU8(c.S1 + 0x84);
                        c.V0 = c.V0 ^ 0x1;
                        a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                        if (c.V1 != 0) {
                            c.V0 = 1;
                            a.WriteU8(c.S1 + 0x85, (byte)c.V0);
                        } else {
                            a.WriteU8(c.S1 + 0x85, (byte)0x0);
                        }
                        c.V0 = a.ReadU16(c.S1 + 0x2E);
                        c.V1 = 128;
                        a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                        c.V0 = c.V0 + 0x1;
                        a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                    }
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x17D8;
                    c.A1 = c.S1;
                    c.RA = 0x801C8FF0;
                    TE4_AnimateEntity(c, m);
                    c.RA = 0x801C8FF8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
                    c.V0 = c.V0 & 0x1;
                    c.V0 = c.V0 ^ 0x1;
                    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                    c.V1 = a.ReadU16(c.S1 + 0x14);
                    c.V0 = a.ReadU8(c.S1 + 0x85);
                    // Velocity 0x8 is +0xC000 when facing 0x14 differs from 0x85 and -0xC000
                    // (0xFFFF4000) when they match, so toggling 0x85 reverses the walk.
                    c.V0 = (c.V1 != c.V0) ? 0xC000u : 0xFFFF4000u;
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x17D0;
                    a.WriteU32(c.S1 + 0x8, c.V0);
                    c.RA = 0x801C9030;
                    TE4_UnkCollisionFunc2(c, m);
                    c.V0 = a.ReadU8(c.S1 + 0x85);
                    // With 0x85 clear, a player closer than 72 either toggles 0x85 (when 0x84 is
                    // set) or sets the timer to 1 so it runs out this frame. checkFar is read
                    // after that, so a flag just toggled on still gets the far test.
                    bool checkFar = true;
                    if (c.V0 == 0) {
                        c.RA = 0x801C9048;
                        TE4_GetDistanceToPlayerX(c, m);
                        c.V0 = ((int)c.V0 < 72) ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = a.ReadU8(c.S1 + 0x84);
                            if (c.V0 != 0) {
                                c.V0 = a.ReadU8(c.S1 + 0x85);
                                c.V0 = c.V0 ^ 0x1;
                                a.WriteU8(c.S1 + 0x85, (byte)c.V0);
                            } else {
                                c.V0 = 1;
                                a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                            }
                        }
                        c.V0 = a.ReadU8(c.S1 + 0x85);
                        checkFar = c.V0 != 0;
                    }
                    if (checkFar) {
                        // With 0x85 set, a player 113 or more away either toggles 0x85 (when 0x84
                        // is clear) or sets the timer to 1 (when 0x84 is set).
                        c.RA = 0x801C9094;
                        TE4_GetDistanceToPlayerX(c, m);
                        c.V0 = ((int)c.V0 < 113) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = a.ReadU8(c.S1 + 0x84);
                            if (c.V0 == 0) {
                                c.V0 = a.ReadU8(c.S1 + 0x85);
                                c.V0 = c.V0 ^ 0x1;
                                a.WriteU8(c.S1 + 0x85, (byte)c.V0);
                            } else {
                                c.V0 = 1;
                                a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                            }
                        }
                    }
                    // When the low six bits are zero, func_801C3650 gets 3. The timer code below
                    // still runs and can call it again with 4 or 5 on the same frame.
                    c.RA = 0x801C90D0;
                    Random_te4(c, m);
                    c.V0 = c.V0 & 0x3F;
                    if (c.V0 == 0) {
                        c.A0 = 3;
                        c.RA = 0x801C90E4;
                        func_801C3650(c, m);
                    }
                    // 0x80 is a 16-bit countdown, and the shift tests only its low half. A value
                    // of 0 on entry wraps to 0xFFFF instead of expiring.
                    c.V0 = a.ReadU16(c.S1 + 0x80);
                    c.V0 = c.V0 - 0x1;
                    a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0) {
                        break;
                    }
                    // On expiry, 4 is used when 0x84 is clear and 5 when it is set. 0x84 then
                    // flips, so successive walks alternate between the two.
                    c.V0 = a.ReadU8(c.S1 + 0x84);
                    c.A0 = (c.V0 == 0) ? 4u : 5u;
                    c.RA = 0x801C911C;
                    func_801C3650(c, m);
                    c.V0 = a.ReadU8(c.S1 + 0x84);
                    c.V0 = c.V0 ^ 0x1;
                    a.WriteU8(c.S1 + 0x84, (byte)c.V0);
                    break;
                }

                case 10:
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x186C;
                    c.A1 = c.S1;
                    c.RA = 0x801C9450;
                    TE4_AnimateEntity(c, m);
                    if (c.V0 == 0) {
                        Call11();
                    }
                    break;

                // Same walk as state 9, except 0x85 starts at 1 and 0x84 is ignored. Both distance
                // checks always toggle 0x85 and never cut the timer short. The random exit uses 10
                // and the timer exit uses 6.
                case 11: {
                    c.V0 = a.ReadU16(c.S1 + 0x2E);
                    if (c.V0 == 0) {
                        c.RA = 0x801C9478;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
                        c.V0 = c.V0 & 0x1;
                        c.V0 = c.V0 ^ 0x1;
                        a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                        c.V0 = 1;
                        a.WriteU8(c.S1 + 0x85, (byte)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x2E);
                        c.V1 = 128;
                        a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                        c.V0 = c.V0 + 0x1;
                        a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                    }
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x1860;
                    c.A1 = c.S1;
                    c.RA = 0x801C94B0;
                    TE4_AnimateEntity(c, m);
                    c.RA = 0x801C94B8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
                    c.V0 = c.V0 & 0x1;
                    c.V0 = c.V0 ^ 0x1;
                    a.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                    c.V1 = a.ReadU16(c.S1 + 0x14);
                    c.V0 = a.ReadU8(c.S1 + 0x85);
                    c.V0 = (c.V1 != c.V0) ? 0xC000u : 0xFFFF4000u;
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x17D0;
                    a.WriteU32(c.S1 + 0x8, c.V0);
                    c.RA = 0x801C94F0;
                    TE4_UnkCollisionFunc2(c, m);
                    c.V0 = a.ReadU8(c.S1 + 0x85);
                    bool checkFar = true;
                    if (c.V0 == 0) {
                        c.RA = 0x801C9508;
                        TE4_GetDistanceToPlayerX(c, m);
                        c.V0 = ((int)c.V0 < 72) ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = a.ReadU8(c.S1 + 0x85);
                            c.V0 = c.V0 ^ 0x1;
                            a.WriteU8(c.S1 + 0x85, (byte)c.V0);
                        }
                        c.V0 = a.ReadU8(c.S1 + 0x85);
                        checkFar = c.V0 != 0;
                    }
                    if (checkFar) {
                        c.RA = 0x801C953C;
                        TE4_GetDistanceToPlayerX(c, m);
                        c.V0 = ((int)c.V0 < 113) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = a.ReadU8(c.S1 + 0x85);
                            c.V0 = c.V0 ^ 0x1;
                            a.WriteU8(c.S1 + 0x85, (byte)c.V0);
                        }
                    }
                    c.RA = 0x801C9560;
                    Random_te4(c, m);
                    c.V0 = c.V0 & 0x3F;
                    if (c.V0 == 0) {
                        c.A0 = 10;
                        c.RA = 0x801C9574;
                        func_801C3650(c, m);
                    }
                    c.V0 = a.ReadU16(c.S1 + 0x80);
                    c.V0 = c.V0 - 0x1;
                    a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0) {
                        break;
                    }
                    c.A0 = 6;
                    c.RA = 0x801C9598;
                    func_801C3650(c, m);
                    break;
                }

                case 12:
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x17C0;
                    c.RA = 0x801C93F8;
                    func_801C2C10(c, m);
                    c.S0 = c.V0;
                    c.A0 = 0x800F0000;
                    c.A0 = c.A0 + 0x184C;
                    c.A1 = c.S1;
                    c.RA = 0x801C940C;
                    TE4_AnimateEntity(c, m);
                    if (c.V0 != 0) {
                        c.V0 = c.S0 & 0x1;
                    } else {
                        c.V0 = c.S0 & 0x1;
                        if (c.V0 != 0) {
                            c.A0 = 10;
                            c.RA = 0x801C9424;
                            func_801C3650(c, m);
                        }
                    }
                    // 0x50 is compared unsigned: 0 and 1 leave 0x86 alone, and 2 or more sets it.
                    // Nothing shown clears 0x86, and once it is set the top-of-frame check no
                    // longer calls func_801C3650 with 12.
                    c.V0 = a.ReadU16(c.S1 + 0x50);
                    c.V0 = (c.V0 < 2u) ? 1u : 0u;
                    if (c.V0 == 0) {
                        a.WriteU8(c.S1 + 0x86, (byte)0x1);
                    }
                    c.V0 = 1;
                    break;

                case 13:
                    c.V1 = a.ReadU16(c.S1 + 0x2E);
                    // Step 0 waits while 0x67D is nonzero, and the check at the top leaves 0x2C at
                    // 13 meanwhile. Once 0x67D clears, velocities 0x8 and 0xC are zeroed.
                    if (c.V1 == 0) {
                        c.V0 = a.ReadU8(c.S1 + 0x67D);
                        if (c.V0 != 0) {
                            break;
                        }
                        a.WriteU32(c.S1 + 0x8, 0u);
                        a.WriteU32(c.S1 + 0xC, 0u);
                        Advance2E();
                    } else if (c.V1 == 1) {
                        c.V0 = a.ReadU8(c.S1 + 0x86);
                        c.A0 = 0x800F0000;
                        c.A0 = c.A0 + 0x18BC;
                        if (c.V0 != 0) {
                            c.A0 = 0x800F0000;
                            c.A0 = c.A0 + 0x18A4;
                        }
                        c.A1 = c.S1;
                        c.RA = 0x801C9640;
                        TE4_AnimateEntity(c, m);
                        c.A0 = 0x800F0000;
                        c.A0 = c.A0 + 0x17C0;
                        c.RA = 0x801C9650;
                        func_801C2C10(c, m);
                        c.V0 = c.V0 & 0x1;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.A0 = 0x64D;
                        c.RA = 0x801C9664;
                        TE4_PlaySfxPositional(c, m);
                        c.V0 = 0x80040000;
                        // Indirect call, with A0 = 1, through the pointer word at
                        // 0x80040000-0x3944. The target is whatever that word holds at the time.
                        c.V0 = a.ReadU32(c.V0 - 0x3944);
                        c.A0 = 1;
                        c.RA = 0x801C9678;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V1 = 16;
                        a.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                        Advance2E();
                    } else if (c.V1 == 2) {
                        // Holds for the 16 frames set above, then calls func_801C3650 with 9,
                        // followed by 11 when 0x86 is set.
                        c.V0 = a.ReadU16(c.S1 + 0x80);
                        c.V0 = c.V0 - 0x1;
                        a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0) {
                            break;
                        }
                        c.A0 = 9;
                        c.RA = 0x801C96AC;
                        func_801C3650(c, m);
                        c.V0 = a.ReadU8(c.S1 + 0x86);
                        if (c.V0 != 0) {
                            Call11();
                        }
                    }
                    break;

                case 16:
                    c.V1 = a.ReadU16(c.S1 + 0x2E);
                    // Step 0 runs once. It clears 0x3C, sets 0x86, starts a 64-frame timer and
                    // plays sound 0x782, then falls into step 1 on the same frame.
                    if (c.V1 == 0 || c.V1 == 1) {
                        if (c.V1 == 0) {
                            c.V0 = a.ReadU8(c.S1 + 0x86);
                            a.WriteU16(c.S1 + 0x3C, (ushort)0x0);
                            if (c.V0 == 0) {
                                c.V0 = 1;
                                a.WriteU8(c.S1 + 0x86, (byte)c.V0);
                            }
                            c.A0 = 0x782;
                            c.V0 = 64;
                            a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                            c.RA = 0x801C9730;
                            TE4_PlaySfxPositional(c, m);
                            Advance2E();
                        }
                        c.A0 = 0x800F0000;
                        c.A0 = c.A0 + 0x17C0;
                        c.RA = 0x801C9750;
                        func_801C2C10(c, m);
                        c.A0 = 0x800F0000;
                        c.A0 = c.A0 + 0x18B4;
                        c.A1 = c.S1;
                        c.RA = 0x801C9760;
                        TE4_AnimateEntity(c, m);
                        // Spawns only when the low two bits of the word at 0x80040000-0x37AC are
                        // zero. Each spawn offsets +2 and +6 by (Random_te4 & 0x1F) - 16, a range
                        // of -16..+15. The +2 draw comes first.
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 0x37AC);
                        c.V0 = c.V0 & 0x3;
                        if (c.V0 == 0) {
                            c.A0 = 0x80080000;
                            c.A0 = c.A0 - 0x2CF8;
                            c.A1 = c.A0 + 0x1780;
                            c.RA = 0x801C9788;
                            TE4_AllocEntity(c, m);
                            c.S0 = c.V0;
                            c.A0 = 2;
                            if (c.S0 != 0) {
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801C97A0;
                                TE4_CreateEntityFromEntity(c, m);
                                c.RA = 0x801C97A8;
                                Random_te4(c, m);
                                c.V1 = a.ReadU16(c.S0 + 0x2);
                                c.V0 = c.V0 & 0x1F;
                                c.V1 = c.V1 - 16;
                                c.V1 = c.V1 + c.V0;
                                a.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                                c.RA = 0x801C97C0;
                                Random_te4(c, m);
                                c.V1 = a.ReadU16(c.S0 + 0x6);
                                c.V0 = c.V0 & 0x1F;
                                c.V1 = c.V1 - 16;
                                c.V1 = c.V1 + c.V0;
                                a.WriteU16(c.S0 + 0x6, (ushort)c.V1);
                                c.V0 = a.ReadU16(c.S1 + 0x24);
                                c.V1 = 1;
                                a.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                                c.V0 = c.V0 + 0x1;
                                a.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                            }
                        }
                        c.V0 = a.ReadU16(c.S1 + 0x80);
                        c.V0 = c.V0 - 0x1;
                        a.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0) {
                            break;
                        }
                        Advance2E();
                    } else if (c.V1 == 2) {
                        // Last step: one more spawn with 0x30 = 3 and +6 increased by 16. The
                        // entity then destroys itself, and the hitbox update is skipped.
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x2CF8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801C9828;
                        TE4_AllocEntity(c, m);
                        c.S0 = c.V0;
                        c.A0 = 2;
                        if (c.S0 != 0) {
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801C9840;
                            TE4_CreateEntityFromEntity(c, m);
                            c.V0 = a.ReadU16(c.S0 + 0x6);
                            c.V1 = 3;
                            a.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                            c.V0 = c.V0 + 16;
                            a.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                        }
                        c.A0 = c.S1;
                        c.RA = 0x801C985C;
                        TE4_DestroyEntity(c, m);
                        updateHitbox = false;
                    }
                    break;

                // Debug state. Prints 0x56 with FntPrint and edits it from the button bits in the
                // halfword at 0x80096F48.
                case 255:
                    c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x56);
                    c.A0 = 0x801C0000;
                    c.A0 = c.A0 - 0x2348;
                    c.RA = 0x801C9878;
                    SoTN_main.FntPrint(c, m);
                    c.V0 = 0x80090000;
                    c.V0 = a.ReadU16(c.V0 + 0x6F48);
                    c.V0 = c.V0 & 0x80;
                    // Bit 0x80 increments 0x56 once per press. 0x30 latches while the bit stays
                    // set and clears when it drops. While latched, the break also skips the 0x20
                    // check below.
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S1 + 0x30);
                        if (c.V0 != 0) {
                            break;
                        }
                        c.V0 = a.ReadU16(c.S1 + 0x56);
                        c.V1 = a.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 + 0x1;
                        c.V1 = c.V1 | 0x1;
                        a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                        a.WriteU16(c.S1 + 0x30, (ushort)c.V1);
                    } else {
                        a.WriteU16(c.S1 + 0x30, (ushort)0x0);
                    }
                    c.V0 = 0x80090000;
                    c.V0 = a.ReadU16(c.V0 + 0x6F48);
                    c.V0 = c.V0 & 0x20;
                    // Bit 0x20 decrements 0x56 in the same way, using 0x2E as its latch.
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S1 + 0x2E);
                        if (c.V0 == 0) {
                            c.V0 = a.ReadU16(c.S1 + 0x56);
                            c.V1 = a.ReadU16(c.S1 + 0x2E);
                            c.V0 = c.V0 - 0x1;
                            c.V1 = c.V1 | 0x1;
                            a.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                            a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                        }
                    } else {
                        a.WriteU16(c.S1 + 0x2E, (ushort)0x0);
                    }
                    break;
            }

            // 0x56 is read signed and added to 0x800F191C. The byte found there selects a 4-byte
            // record at 0x800F18DC. For example, an index byte of 3 selects the record at
            // 0x800F18E8.
            if (updateHitbox) {
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x56);
                c.At = 0x800F0000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At + 0x191C);
                c.V1 = 0x800F0000;
                c.V1 = c.V1 + 0x18DC;
                c.V0 = c.V0 << 2;
                c.V1 = c.V0 + c.V1;
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 0x1;
                // The first two record bytes are sign-extended: 0xF0 becomes -16 and is stored as
                // 0xFFF0 in 0x10 and 0x12. The last two bytes go unsigned to 0x46 and 0x47.
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                a.WriteU16(c.S1 + 0x10, (ushort)c.V0);
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 0x1;
                c.V0 = c.V0 << 24;
                c.V0 = (uint)((int)c.V0 >> 24);
                a.WriteU16(c.S1 + 0x12, (ushort)c.V0);
                c.V0 = a.ReadU8(c.V1);
                a.WriteU8(c.S1 + 0x46, (byte)c.V0);
                c.V0 = a.ReadU8(c.V1 + 0x1);
                a.WriteU8(c.S1 + 0x47, (byte)c.V0);
            }

            // These restores read through SP, so SP is released only after them.
            c.RA = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }
#endif
    }
}
