using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_te3 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D41D4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        // +44 is the state: 0 initialises the entity, 1 drifts and falls each frame, and any other
        // value leaves it untouched.
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 != 0u) {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L1;
            }
        }
        else {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2540u;
            c.RA = 2149401116u;
            TE3_InitializeEntity(c, m);
            c.RA = 2149401124u;
            Random_te3(c, m);
            // +86 gets a value in 1..16.
            c.V0 = c.V0 & 15u;
            c.S0 = a.ReadU16(c.S1 + 30u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 86u, (ushort) c.V0);
            c.RA = 2149401144u;
            Random_te3(c, m);
            c.V0 = c.V0 << 1;
            // The heading is the halfword at +30, minus 256, plus twice a random value. It is
            // sign-extended to 16 bits before being passed to rcos/rsin.
            c.S0 = c.S0 - 256u;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 16;
            c.S0 = (uint) ((int) c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149401172u;
            rcos(c, m);
            c.A0 = c.S0;
            // Both velocity parts are the trig result shifted left by 5, written to +8 (x) and +12
            // (y).
            c.V0 = c.V0 << 5;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149401188u;
            rsin(c, m);
            c.V0 = c.V0 << 5;
            goto L0;
        }
        c.RA = 2149401204u;
        func_801BE058(c, m);
        c.V0 = a.ReadU32(c.S1 + 12u);
        // Gravity adds 8192 to the y velocity at +12 on every update frame.
        c.V0 = c.V0 + 8192u;
        L0:;
        a.WriteU32(c.S1 + 12u, c.V0);
        L1:;
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D429C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP = c.SP - 48u;
        a.WriteU32(c.SP + 28u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 40u, c.RA);
        a.WriteU32(c.SP + 36u, c.S3);
        a.WriteU32(c.SP + 32u, c.S2);
        a.WriteU32(c.SP + 24u, c.S0);
        // When flag 0x100 at +52 is set, a state below 8 is forced into func_801BEB38 with 8.
        // States 8 and above are left alone.
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = (uint) (c.V0 < 8u ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 8u;
                c.RA = 2149401320u;
                func_801BEB38(c, m);
            }
        }
        // Only states 0..8 go through the jump table. Larger values skip straight to the shared
        // tail at L21.
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = (uint) (c.V1 < 9u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        }
        else {
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 27548u);
            uint jtbl_0 = c.V0;
            if (jtbl_0 <= 2149401800u) {
                if (jtbl_0 == 2149401364u) {
                    goto L0;
                }

                if (jtbl_0 == 2149401744u) {
                    goto L1;
                }

                if (jtbl_0 == 2149401800u) {
                    goto L2;
                }
            }
            else if (jtbl_0 <= 2149402184u) {
                if (jtbl_0 == 2149401852u) {
                    goto L3;
                }

                if (jtbl_0 == 2149402184u) {
                    goto L8;
                }
            }
            else {
                if (jtbl_0 == 2149402456u) {
                    goto L18;
                }
                
                if (jtbl_0 == 2149403180u) {
                    goto L21;
                }
            }
            // A table entry that matches none of the known labels is handed to the dispatcher, and
            // this path returns without the register restore below.
            Dispatcher.Call(c, m, c.V0);
            return;
            L0:;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2600u;
            c.RA = 2149401380u;
            TE3_InitializeEntity(c, m);
            c.A0 = 4u;
            a.WriteU16(c.S1 + 60u, (ushort) 0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14668u);
            c.A1 = 12u;
            c.RA = 2149401408u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint) ((int) c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A result of -1 destroys the entity and jumps past the hitbox update at the end, so
            // nothing touches +16/+18 on a freed slot.
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            }
            else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 2149401436u;
                TE3_DestroyEntity(c, m);
                goto L22;
            }
            // This computes 52 * index as ((i*3)*4 + i)*4. For example, index 2 gives 104, which
            // is added to the base to get the record pointer stored at +124.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.A0 = c.V0 + c.V1;
            c.A2 = 0u;
            // 0x2AAAAAAB is the reciprocal multiplier for dividing by 6, so the loop can take A2
            // mod 6 without a divide. For example, A2 = 7 gives 1 and picks 606, while A2 = 8
            // gives 2 and picks 607.
            c.T1 = 715784192u;
            c.T1 = c.T1 | 43691u;
            c.T3 = 607u;
            c.T2 = 21u;
            c.A3 = 2149318656u;
            c.A3 = c.A3 - 28756u;
            c.T0 = 606u;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, c.A1);
            a.WriteU32(c.S1 + 124u, c.A0);
            a.WriteU16(c.S1 + 22u, (ushort) c.T0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52u, c.V0);
            // Runs exactly 12 times (A2 = 0..11). A3 moves four bytes per pass through a pointer
            // table, and A0 follows the link word at offset 0 of each record, so the chain must
            // have at least 12 records.
            while (true) {
                Interrupts.Poll(c, m);
                // HI minus the sign of A2 is A2 / 6. The result times 6, subtracted from A2,
                // leaves the remainder, so in every group of six records the first two get T0 and
                // the other four get T3.
                long e = (long) (int) c.A2 * (long) (int) c.T1;
                c.LO = (uint) e;
                c.HI = (uint) (e >> 32);
                c.A1 = a.ReadU32(c.A3);
                c.V0 = (uint) ((int) c.A2 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.V0 = c.A2 - c.V0;
                c.V0 = (uint) ((int) c.V0 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    a.WriteU16(c.A0 + 14u, (ushort) c.T0);
                }
                else {
                    a.WriteU16(c.A0 + 14u, (ushort) c.T3);
                }

                a.WriteU16(c.A0 + 26u, (ushort) c.T2);
                c.V0 = a.ReadU8(c.A1);
                a.WriteU8(c.A0 + 36u, (byte) c.V0);
                a.WriteU8(c.A0 + 12u, (byte) c.V0);
                c.V0 = a.ReadU8(c.A1 + 2u);
                a.WriteU8(c.A0 + 48u, (byte) c.V0);
                a.WriteU8(c.A0 + 24u, (byte) c.V0);
                c.V0 = a.ReadU8(c.A1 + 1u);
                a.WriteU8(c.A0 + 25u, (byte) c.V0);
                a.WriteU8(c.A0 + 13u, (byte) c.V0);
                c.V0 = a.ReadU8(c.A1 + 3u);
                c.A2 = c.A2 + 1u;
                a.WriteU8(c.A0 + 49u, (byte) c.V0);
                a.WriteU8(c.A0 + 37u, (byte) c.V0);
                c.V1 = a.ReadU16(c.S1 + 36u);
                c.V0 = 8u;
                a.WriteU16(c.A0 + 50u, (ushort) c.V0);
                c.V0 = (uint) ((int) c.A2 < 12 ? 1 : 0);
                a.WriteU16(c.A0 + 38u, (ushort) c.V1);
                c.A0 = a.ReadU32(c.A0);
                if (c.V0 == 0u) {
                    break;
                }

                c.A3 = c.A3 + 4u;
            }

            c.A3 = c.A3 + 4u;
            c.A0 = 60u;
            c.A1 = c.S1 + 188u;
            c.RA = 2149401704u;
            TE3_CreateEntityFromCurrentEntity(c, m);
            c.A0 = 2u;
            c.V0 = 2u;
            a.WriteU16(c.S1 + 236u, (ushort) c.V0);
            c.V0 = 1024u;
            a.WriteU16(c.S1 + 156u, (ushort) c.V0);
            c.V0 = 768u;
            a.WriteU16(c.S1 + 138u, (ushort) c.V0);
            c.RA = 2149401736u;
            func_801BEB38(c, m);
            goto L21;
            L1:;
            c.RA = 2149401752u;
            TE3_GetDistanceToPlayerX(c, m);
            // Both range tests must pass: x distance under 104 and func_801BDFE0 under 96. Only
            // then is func_801BEB38 called with 3.
            c.V0 = (uint) ((int) c.V0 < 104 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L21;
            }

            c.RA = 2149401772u;
            func_801BDFE0(c, m);
            c.V0 = (uint) ((int) c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L21;
            }

            c.A0 = 3u;
            c.RA = 2149401792u;
            func_801BEB38(c, m);
            goto L21;
            L2:;
            // +138 starts at 768 and falls by 16 per frame. It reaches 0 after 48 frames and goes
            // negative on the 49th, which clamps it to 0, sets +60 to 3 and calls func_801BEB38
            // with 4.
            c.V0 = a.ReadU16(c.S1 + 138u);
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.S1 + 138u, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if ((int) c.V0 >= 0) {
                c.A0 = 4u;
                goto L21;
            }

            c.A0 = 4u;
            c.V0 = 3u;
            a.WriteU16(c.S1 + 138u, (ushort) 0);
            a.WriteU16(c.S1 + 60u, (ushort) c.V0);
            c.RA = 2149401844u;
            func_801BEB38(c, m);
            goto L21;
            L3:;
            // Sub-step 0 loads the +142 timer with 96 and then, like sub-step 1, picks a direction
            // and steps to 2. A fresh entry therefore reaches sub-step 2 in a single frame. Values
            // above 2 do nothing.
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
            }
            else {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V1 = 96u;
                        goto L4;
                    }

                    c.V1 = 96u;
                    goto L21;
                }

                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L21;
                }

                goto L7;
                L4:;
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU16(c.S1 + 142u, (ushort) c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            }

            c.A1 = 2147942400u;
            c.A1 = (uint) (short) a.ReadU16(c.A1 + 11914u);
            c.V1 = (uint) (short) a.ReadU16(c.S1 + 2u);
            c.A0 = 2147942400u;
            c.A0 = (uint) (short) a.ReadU16(c.A0 + 11918u);
            c.V0 = (uint) (short) a.ReadU16(c.S1 + 6u);
            c.S3 = c.A1 - c.V1;
            c.A0 = c.A0 - c.V0;
            // |dx| and |dy| are measured against the halfwords at the same address that L9 passes
            // as the target entity. Only a strictly larger |dx| picks horizontal motion, so ties
            // move vertically, and a zero difference picks the negative direction (-131072).
            if ((int) c.S3 >= 0) {
                c.V1 = c.S3;
            }
            else {
                c.V1 = c.S3;
                c.V1 = 0u - c.V1;
            }

            if ((int) c.A0 >= 0) {
                c.V0 = c.A0;
            }
            else {
                c.V0 = c.A0;
                c.V0 = 0u - c.V0;
            }

            // Exactly one axis gets ±131072 and the other is zeroed, so the move is always
            // straight along x or y.
            c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
            if (c.V0 != 0u) {
                if ((int) c.S3 <= 0) {
                    a.WriteU32(c.S1 + 12u, 0u);
                }
                else {
                    a.WriteU32(c.S1 + 12u, 0u);
                    c.V0 = 131072u;
                    a.WriteU32(c.S1 + 8u, c.V0);
                    goto L6;
                }

                c.V0 = 4294836224u;
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            else {
                if ((int) c.A0 <= 0) {
                    a.WriteU32(c.S1 + 8u, 0u);
                }
                else {
                    a.WriteU32(c.S1 + 8u, 0u);
                    c.V0 = 131072u;
                    goto L5;
                }

                c.V0 = 4294836224u;
                L5:;
                a.WriteU32(c.S1 + 12u, c.V0);
            }

            L6:;
            c.RA = 2149402060u;
            Random_te3(c, m);
            c.V0 = c.V0 & 31u;
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.S1 + 164u, (ushort) c.V0);
            c.RA = 2149402076u;
            Random_te3(c, m);
            c.V0 = c.V0 & 31u;
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.S1 + 166u, (ushort) c.V0);
            c.RA = 2149402092u;
            Random_te3(c, m);
            c.V0 = c.V0 & 31u;
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.S1 + 168u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = 64u;
            a.WriteU16(c.S1 + 128u, (ushort) c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            L7:;
            c.RA = 2149402132u;
            func_801BE058(c, m);
            c.RA = 2149402140u;
            func_801D3610(c, m);
            // Counts +142 down once per frame. Starting from 96, func_801BEB38 is called with 5 on
            // the 96th frame of sub-step 2.
            c.V0 = a.ReadU16(c.S1 + 142u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 142u, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                goto L21;
            }

            c.A0 = 5u;
            c.RA = 2149402176u;
            func_801BEB38(c, m);
            goto L21;
            L8:;
            c.V1 = a.ReadU16(c.S1 + 46u);
            // Sub-steps 0..5 use the second table. Any larger value only runs the shared tail.
            c.V0 = (uint) (c.V1 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L21;
            }

            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 27508u);
            jtbl_0 = c.V0;
            if (jtbl_0 <= 2149402332u) {
                if (jtbl_0 == 2149402228u) {
                    goto L9;
                }

                if (jtbl_0 == 2149402300u) {
                    goto L10;
                }

                if (jtbl_0 == 2149402332u) {
                    goto L11;
                }
            }
            else {
                if (jtbl_0 == 2149402364u) {
                    goto L12;
                }

                if (jtbl_0 == 2149402380u) {
                    goto L13;
                }

                if (jtbl_0 == 2149402416u) {
                    goto L17;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L9:;
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 11912u;
            c.A0 = c.S1;
            c.RA = 2149402244u;
            TE3_GetAngleBetweenEntities(c, m);
            c.A0 = c.SP + 16u;
            c.V1 = 640u;
            // Adding 2048 turns the angle half a revolution in the 4096-per-turn units used by
            // rcos/rsin/ratan2. The four halfwords at SP+16..22 form the argument block passed in
            // A0.
            c.V0 = c.V0 + 2048u;
            a.WriteU16(c.SP + 18u, (ushort) c.V0);
            c.V0 = 1088u;
            c.S0 = 32u;
            a.WriteU16(c.SP + 16u, (ushort) c.V1);
            a.WriteU16(c.SP + 20u, (ushort) c.V0);
            a.WriteU16(c.SP + 22u, (ushort) c.S0);
            c.RA = 2149402284u;
            func_801D3458(c, m);
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU16(c.S1 + 128u, (ushort) c.S0);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            // L9 falls through here in the same frame. +128 was just set to 32, so the next
            // sub-step starts once this countdown hits 0.
            L10:;
            c.RA = 2149402308u;
            func_801D3610(c, m);
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            goto L14;

            L11:;
            c.A0 = c.S1 + 130u;
            c.A1 = 768u;
            c.A2 = 16u;
            c.RA = 2149402348u;
            func_801D36FC(c, m);
            if (c.V0 != 0u) {
                goto L15;
            }

            goto L21;
            L12:;
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = 1u;
            a.WriteU8(c.S1 + 336u, (byte) c.V1);
            goto L16;
            L13:;
            // Waits until byte +336 (set to 1 in the sub-step before) is back to 0. Nothing here
            // clears it.
            c.V0 = a.ReadU8(c.S1 + 336u);
            L14:;
            if (c.V0 != 0u) {
                goto L21;
            }

            L15:;
            c.V0 = a.ReadU16(c.S1 + 46u);
            L16:;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            goto L21;

            L17:;
            c.A0 = c.S1 + 130u;
            c.A1 = 0u;
            c.A2 = 16u;
            c.RA = 2149402432u;
            func_801D36FC(c, m);
            if (c.V0 == 0u) {
                goto L21;
            }

            c.A0 = 4u;
            c.RA = 2149402448u;
            func_801BEB38(c, m);
            goto L21;
            L18:;
            c.RA = 2149402464u;
            Random_te3(c, m);
            c.V0 = c.V0 & 15u;
            // Spawns a particle on about one frame in 16. A zero result from the allocator means
            // no slot was free, and the spawn is skipped.
            if (c.V0 == 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149402492u;
                Dispatcher.Call(c, m, 2149312360u);
                c.S2 = c.V0;
                if (c.S2 == 0u) {
                    c.A0 = 2u;
                }
                else {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S2;
                    c.RA = 2149402516u;
                    TE3_CreateEntityFromEntity(c, m);
                    c.V0 = 1u;
                    a.WriteU16(c.S2 + 48u, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.S1 + 132u);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint) ((int) c.V0 >> 16);
                    // Adding the sign bit before the arithmetic shift rounds the halving toward
                    // zero. For example, -5 becomes -2, not -3, and +5 becomes 2.
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.S2 + 2u);
                    c.V1 = (uint) ((int) c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S2 + 2u, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.S1 + 134u);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint) ((int) c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.S2 + 6u);
                    c.V1 = (uint) ((int) c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S2 + 6u, (ushort) c.V0);
                    c.RA = 2149402608u;
                    Random_te3(c, m);
                    c.V1 = a.ReadU16(c.S2 + 2u);
                    c.V0 = c.V0 & 31u;
                    // Jitter is (rand & 31) - 16, so it ranges from -16 to +15 pixels around half
                    // the +132/+134 offset.
                    c.V1 = c.V1 - 16u;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S2 + 2u, (ushort) c.V1);
                    c.RA = 2149402632u;
                    Random_te3(c, m);
                    c.A0 = 192u;
                    c.V1 = a.ReadU16(c.S2 + 6u);
                    c.V0 = c.V0 & 31u;
                    a.WriteU16(c.S2 + 36u, (ushort) c.A0);
                    c.V1 = c.V1 - 16u;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S2 + 6u, (ushort) c.V1);
                }
            }

            // Sub-step 0 sets the three +164..+168 values to 64, sets +128 to 128, clears +60 and
            // advances. It then runs the shared per-frame work below, as sub-step 1 does. Sub-step
            // 2 jumps to L20.
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
            }
            else {
                c.V0 = (uint) ((int) c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = 64u;
                        goto L19;
                    }

                    c.V0 = 64u;
                    goto L21;
                }

                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L21;
                }

                goto L20;
                L19:;
                c.V1 = a.ReadU16(c.S1 + 46u);
                a.WriteU16(c.S1 + 164u, (ushort) c.V0);
                a.WriteU16(c.S1 + 166u, (ushort) c.V0);
                a.WriteU16(c.S1 + 168u, (ushort) c.V0);
                c.V0 = 128u;
                a.WriteU16(c.S1 + 128u, (ushort) c.V0);
                a.WriteU16(c.S1 + 60u, (ushort) 0);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort) c.V1);
            }

            c.A0 = c.S1 + 130u;
            c.A1 = 512u;
            c.A2 = 16u;
            c.RA = 2149402772u;
            func_801D36FC(c, m);
            c.RA = 2149402780u;
            func_801D3610(c, m);
            c.V0 = 2147745792u;
            // Bit 0 of this global word gates the spawn, so it happens at most every other frame
            // if the word alternates.
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149402820u;
                Dispatcher.Call(c, m, 2149312360u);
                c.S2 = c.V0;
                if (c.S2 == 0u) {
                    c.A0 = 55u;
                }
                else {
                    c.A0 = 55u;
                    c.A1 = c.S1;
                    c.A2 = c.S2;
                    c.RA = 2149402844u;
                    TE3_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 132u);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint) ((int) c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.S2 + 2u);
                    c.V1 = (uint) ((int) c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S2 + 2u, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.S1 + 134u);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint) ((int) c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = a.ReadU16(c.S2 + 6u);
                    c.V1 = (uint) ((int) c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S2 + 6u, (ushort) c.V0);
                    c.A0 = (uint) (short) a.ReadU16(c.S1 + 134u);
                    c.A1 = (uint) (short) a.ReadU16(c.S1 + 132u);
                    c.RA = 2149402940u;
                    ratan2(c, m);
                    c.S0 = c.V0;
                    a.WriteU16(c.S2 + 30u, (ushort) c.S0);
                    c.V0 = a.ReadU16(c.S1 + 136u);
                    a.WriteU16(c.S2 + 36u, (ushort) c.V0);
                    c.RA = 2149402960u;
                    Random_te3(c, m);
                    c.V0 = c.V0 & 31u;
                    c.S3 = c.V0 - 16u;
                    // The spawn is pushed sideways by S3 (-16..+15) along the angle plus 1024,
                    // which is a quarter turn from the ratan2 heading. The rcos and rsin results
                    // are scaled by 4096, hence the shift right by 12.
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint) ((int) c.S0 >> 16);
                    c.S0 = c.S0 + 1024u;
                    c.A0 = c.S0;
                    c.RA = 2149402988u;
                    rcos(c, m);
                    long f = (long) (int) c.S3 * (long) (int) c.V0;
                    c.LO = (uint) f;
                    c.HI = (uint) (f >> 32);
                    c.A0 = c.S0;
                    c.V1 = a.ReadU16(c.S2 + 2u);
                    c.V0 = c.LO;
                    c.V0 = (uint) ((int) c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S2 + 2u, (ushort) c.V1);
                    c.RA = 2149403020u;
                    rsin(c, m);
                    long g = (long) (int) c.S3 * (long) (int) c.V0;
                    c.LO = (uint) g;
                    c.HI = (uint) (g >> 32);
                    c.V1 = a.ReadU16(c.S2 + 6u);
                    c.V0 = c.LO;
                    c.V0 = (uint) ((int) c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S2 + 6u, (ushort) c.V1);
                }
            }

            // The pointer call with 2046 fires when the low three bits of +128 are zero. That is
            // every 8th frame of the countdown, and on its first frame too, since it starts at
            // 128.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0u) {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14632u);
                c.A0 = 2046u;
                c.RA = 2149403084u;
                Dispatcher.Call(c, m, c.V0);
            }

            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.A0 = 2147483648u;
                goto L21;
            }

            // When the 128-frame countdown ends, bit 31 of the flag word at +52 is set and the
            // sub-step advances to 2.
            c.A0 = 2147483648u;
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | c.A0;
            a.WriteU32(c.S1 + 52u, c.V1);
            a.WriteU16(c.S1 + 46u, (ushort) c.V0);
            goto L21;

            L20:;
            c.RA = 2149403148u;
            func_801BE058(c, m);
            c.A0 = c.S1 + 130u;
            c.A1 = 1792u;
            c.A2 = 8u;
            c.RA = 2149403164u;
            // Each frame of sub-step 2 also adds 4096 to the y velocity at +12.
            func_801D36FC(c, m);
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 + 4096u;
            a.WriteU32(c.S1 + 12u, c.V0);
        }

        // This runs on every path that reaches L21. After func_801D30D4, +16 and +18 are set to
        // half of the signed values at +132 and +134, rounded toward zero.
        L21:;
        c.RA = 2149403188u;
        func_801D30D4(c, m);
        c.V0 = a.ReadU16(c.S1 + 132u);
        c.A0 = a.ReadU16(c.S1 + 134u);
        c.V0 = c.V0 << 16;
        c.V1 = (uint) ((int) c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint) ((int) c.V1 >> 1);
        c.A0 = c.A0 << 16;
        c.V0 = (uint) ((int) c.A0 >> 16);
        c.A0 = c.A0 >> 31;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint) ((int) c.V0 >> 1);
        a.WriteU16(c.S1 + 16u, (ushort) c.V1);
        a.WriteU16(c.S1 + 18u, (ushort) c.V0);
        L22:;
        c.RA = a.ReadU32(c.SP + 40u);
        c.S3 = a.ReadU32(c.SP + 36u);
        c.S2 = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 48u;
    }
#endif
}
