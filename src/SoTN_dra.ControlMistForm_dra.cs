#pragma warning disable
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
#if false // Left out of the build (see README): needs MistFormFinished, which nothing defines
        /// <summary>
        /// Runs one frame of the player's mist form, keyed on the step halfword at 0x80073406. Step
        /// 0 sets up the form and moves to 1, step 1 steers by the input bits, and any other value
        /// only prints through FntPrint. Nothing below runs once MistFormFinished returns nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ControlMistForm_dra(CpuContext c, IMemory m)
        {
            PSMemory bus = (PSMemory)m;
            // RA and S0–S3 are saved because the calls below overwrite them. S0–S3 hold the speed
            // caps for the whole frame and are restored before returning.
            c.SP = c.SP - 40;
            c.A0 = 8;
            bus.WriteU32(c.SP + 32, c.RA);
            bus.WriteU32(c.SP + 28, c.S3);
            bus.WriteU32(c.SP + 24, c.S2);
            bus.WriteU32(c.SP + 20, c.S1);
            bus.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x80117E0C;
            IsRelicActive(c, m);
            // With IsRelicActive(8) nonzero, every cap is doubled: straight caps become 0x10000
            // instead of 0x8000, and diagonal caps 0xA000 instead of 0x5000. On straight moves S3
            // caps X and S2 caps Y; on diagonals S0 caps X and S1 caps Y.
            if (c.V0 != 0)
            {
                c.S3 = 0x00010000;
            }
            else
            {
                c.S3 = 0x00010000;
                c.S3 = 0x8000;
                c.S2 = 0x8000;
                c.S0 = 0x5000;
                c.S1 = 0x5000;
                goto L_80034050;
            }

            c.S2 = 0x00010000;
            c.S0 = 0xA000;
            c.S1 = 0xA000;
            L_80034050:
            c.RA = 0x80117E3C;
            MistFormFinished(c, m);
            if (c.V0 == 0)
            {
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU32(c.V0 + 0x2EE8);
                c.A0 = 0x80070000;
                c.A0 = bus.ReadU16(c.A0 + 0x3406);
                // V1 keeps only bits 12–15 of the input word, and the switch at L_8003404C matches
                // on those bits alone.
                if (c.A0 == 0)
                {
                    c.V1 = c.V0 & 0xF000;
                }
                else
                {
                    c.V1 = c.V0 & 0xF000;
                    c.V0 = 0x1;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = 0x4000;
                        goto L_8003404C;
                    }

                    c.V0 = 0x4000;
                    goto L_800343EC;
                }

                // Step 0 setup runs once, because the step halfword is incremented at its end.
                c.A0 = 0x1B;
                c.RA = 0x80117E7C;
                func_800EA5E4(c, m);
                c.RA = 0x80117E84;
                CheckMoveDirection_dra(c, m);
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x2F68, 0x0);
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x2F66, 0x0);
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x2F64, 0x0);
                c.RA = 0x80117EA4;
                func_8010FAF4_dra(c, m);
                c.A1 = 0x49;
                c.A0 = 0x80070000;
                c.A0 = bus.ReadU32(c.A0 - 0x3C48);
                c.A2 = 0;
                c.RA = 0x80117EB8;
                CreateEntFactoryFromEntity_dra(c, m);
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU32(c.V0 + 0x33E0);
                // Any positive X velocity is set to exactly S3 and any negative one to -S3, so the
                // form keeps its direction at full straight speed. Zero stays zero. The Y velocity
                // below is handled the same way with S2.
                if ((int)c.V0 > 0)
                {
                    c.At = 0x80070000;
                    bus.WriteU32(c.At + 0x33E0, c.S3);
                    c.V0 = 0x80070000;
                    c.V0 = bus.ReadU32(c.V0 + 0x33E0);
                }

                if ((int)c.V0 >= 0)
                {
                    c.V0 = 0 - c.S3;
                }
                else
                {
                    c.V0 = 0 - c.S3;
                    c.At = 0x80070000;
                    bus.WriteU32(c.At + 0x33E0, c.V0);
                }

                c.V0 = 0x80070000;
                c.V0 = bus.ReadU32(c.V0 + 0x33E4);
                if ((int)c.V0 > 0)
                {
                    c.At = 0x80070000;
                    bus.WriteU32(c.At + 0x33E4, c.S2);
                    c.V0 = 0x80070000;
                    c.V0 = bus.ReadU32(c.V0 + 0x33E4);
                }

                if ((int)c.V0 >= 0)
                {
                    c.V0 = 0 - c.S2;
                }
                else
                {
                    c.V0 = 0 - c.S2;
                    c.At = 0x80070000;
                    bus.WriteU32(c.At + 0x33E4, c.V0);
                }

                c.A0 = 0xCA;
                c.RA = 0x80117F30;
                SetPlayerAnim(c, m);
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU16(c.V0 + 0x342E);
                c.At = 0x800B0000;
                bus.WriteU16(c.At - 0x025A, (ushort)c.V0);
                c.A0 = 0x8;
                c.RA = 0x80117F48;
                func_800EA538(c, m);
                c.A0 = 0x9;
                c.RA = 0x80117F50;
                IsRelicActive(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = 0x11C;
                    c.RA = 0x80117F60;
                    func_800EA5E4(c, m);
                }
                else
                {
                    c.A0 = 0x11F;
                    c.RA = 0x80117F70;
                    func_800EA5E4(c, m);
                    c.A0 = 0x80070000;
                    c.A0 = bus.ReadU32(c.A0 - 0x3C48);
                    c.A1 = 0x53;
                    c.A2 = 0;
                    c.RA = 0x80117F84;
                    CreateEntFactoryFromEntity_dra(c, m);
                }

                // The value stored at 0x80138004 is 0x186A0 (100000) when IsRelicActive(8) is
                // nonzero, otherwise 0x10.
                c.A0 = 0x8;
                c.RA = 0x80117F8C;
                IsRelicActive(c, m);
                if (c.V0 != 0)
                {
                    c.V0 = 0x00010000;
                }
                else
                {
                    c.V0 = 0x00010000;
                    c.V0 = 0x10;
                    goto L_800341DC;
                }

                c.V0 = c.V0 | 0x86A0;
                L_800341DC:
                c.At = 0x80140000;
                bus.WriteU32(c.At - 0x7FFC, c.V0);
                c.V1 = 0x80070000;
                c.V1 = c.V1 + 0x3406;
                c.V0 = bus.ReadU16(c.V1);
                c.V0 = c.V0 + 0x1;
                bus.WriteU16(c.V1, (ushort)c.V0);
                goto L_80034390;
                // Direction switch on the four input bits. 0x1000 steers -Y, 0x2000 +X, 0x4000 +Y
                // and 0x8000 -X, and 0x3000, 0x6000, 0x9000 and 0xC000 are their diagonals. Every
                // other pattern slows both axes by 0x300, including no bits, opposite pairs and
                // three or more bits.
                L_8003404C:
                if (c.V1 == c.V0)
                {
                    c.V0 = (c.V1 < (uint)0x00004001) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.V1 < (uint)0x00004001) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x1000;
                    }
                    else
                    {
                        c.V0 = 0x1000;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = (c.V1 < (uint)0x00001001) ? 1u : 0u;
                            goto L_800340F8;
                        }

                        c.V0 = (c.V1 < (uint)0x00001001) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x2000;
                            goto L_80034318;
                        }

                        c.V0 = 0x2000;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 0x3000;
                            goto L_800342DC;
                        }

                        c.V0 = 0x3000;
                        if (c.V1 != c.V0)
                        {
                            goto L_80034318;
                        }

                        goto L_80034470;
                    }

                    c.V0 = 0x00008000;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                        goto L_800342A4;
                    }

                    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x9000;
                    }
                    else
                    {
                        c.V0 = 0x9000;
                        c.V0 = 0x6000;
                        if (c.V1 != c.V0)
                        {
                            goto L_80034318;
                        }

                        goto L_800343F4;
                    }

                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0xC000;
                        goto L_8003434C;
                    }

                    c.V0 = 0xC000;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x1;
                        goto L_80034360;
                    }

                    c.V0 = 0x1;
                    goto L_80034318;
                    // For -Y, a velocity already past -S2 is slowed by 0x300 rather than clamped,
                    // and anything else snaps to -S2. X always slows by 0x300.
                    L_800340F8:
                    c.V0 = 0x80070000;
                    c.V0 = bus.ReadU32(c.V0 + 0x33E4);
                    c.V1 = 0 - c.S2;
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        goto L_80034130;
                    }

                    c.At = 0x80070000;
                    bus.WriteU32(c.At + 0x33E4, c.V1);
                    goto L_80034138;
                }

                // Only 0x4000 reaches this point, and it gets the same rule as -Y, toward +S2.
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU32(c.V0 + 0x33E4);
                c.V0 = ((int)c.S2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    goto L_80034128;
                }

                L_80034130:
                c.A0 = 0x300;
                c.RA = 0x80118084;
                DecelerateY_dra(c, m);
                goto L_80034138;
                L_80034128:
                c.At = 0x80070000;
                bus.WriteU32(c.At + 0x33E4, c.S2);
                L_80034138:
                c.A0 = 0x300;
                c.RA = 0x8011809C;
                DecelerateX_dra(c, m);
                goto L_80034390;
                // 0x800733EC is cleared on the +X paths and set to 1 on the -X paths, so it
                // follows the sign of the last horizontal input.
                L_800342DC:
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU32(c.V0 + 0x33E0);
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x33EC, 0);
                // Above +S3, control goes to L_80034318, which slows X and then Y. Otherwise X
                // snaps to S3 and only Y slows.
                c.V0 = ((int)c.S3 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L_80034318;
                }

                c.At = 0x80070000;
                bus.WriteU32(c.At + 0x33E0, c.S3);
                goto L_80034298;
                L_800342A4:
                c.V0 = 1;
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x33EC, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU32(c.V0 + 0x33E0);
                c.V1 = 0 - c.S3;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    goto L_80034280;
                }

                L_80034318:
                c.A0 = 0x300;
                c.RA = 0x801180FC;
                DecelerateX_dra(c, m);
                goto L_80034298;
                L_80034280:
                c.At = 0x80070000;
                bus.WriteU32(c.At + 0x33E0, c.V1);
                L_80034298:
                c.A0 = 0x300;
                c.RA = 0x80118114;
                DecelerateY_dra(c, m);
                goto L_80034390;
                // Diagonals use the S0/S1 caps and the gentler 0x200 slowdown. Here X heads to
                // +S0, and from L_80034334 Y heads to -S1.
                L_80034470:
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU32(c.V0 + 0x33E0);
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x33EC, 0);
                c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L_80034304;
                }

                c.At = 0x80070000;
                bus.WriteU32(c.At + 0x33E0, c.S0);
                goto L_80034334;
                // 0x9000 sends X toward -S0 and Y toward -S1.
                L_8003434C:
                c.V0 = 1;
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x33EC, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU32(c.V0 + 0x33E0);
                c.V1 = 0 - c.S0;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    goto L_8003430C;
                }

                L_80034304:
                c.A0 = 0x200;
                c.RA = 0x80118174;
                DecelerateX_dra(c, m);
                goto L_80034334;
                L_8003430C:
                c.At = 0x80070000;
                bus.WriteU32(c.At + 0x33E0, c.V1);
                L_80034334:
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 0x33E4;
                c.V0 = bus.ReadU32(c.A0);
                c.V1 = 0 - c.S1;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L_800343A0;
                }

                bus.WriteU32(c.A0, c.V1);
                goto L_80034390;
                // 0x6000 sends X toward +S0 and Y toward +S1.
                L_800343F4:
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU32(c.V0 + 0x33E0);
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x33EC, 0);
                c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = 0x200;
                    c.RA = 0x801181CC;
                    DecelerateX_dra(c, m);
                }
                else
                {
                    c.At = 0x80070000;
                    bus.WriteU32(c.At + 0x33E0, c.S0);
                }

                c.V1 = 0x80070000;
                c.V1 = c.V1 + 0x33E4;
                c.V0 = bus.ReadU32(c.V1);
                c.V0 = ((int)c.S1 < (int)c.V0) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L_800343A0;
                }

                bus.WriteU32(c.V1, c.S1);
                goto L_80034390;
                // 0xC000 sends X toward -S0 and Y toward +S1. V0 is already 1, the value stored as
                // the direction flag.
                L_80034360:
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x33EC, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU32(c.V0 + 0x33E0);
                c.V1 = 0 - c.S0;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = 0x200;
                    c.RA = 0x80118228;
                    DecelerateX_dra(c, m);
                }
                else
                {
                    c.At = 0x80070000;
                    bus.WriteU32(c.At + 0x33E0, c.V1);
                }

                c.V1 = 0x80070000;
                c.V1 = c.V1 + 0x33E4;
                c.V0 = bus.ReadU32(c.V1);
                c.V0 = ((int)c.S1 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    goto L_800343B0;
                }

                L_800343A0:
                c.A0 = 0x200;
                c.RA = 0x8011825C;
                DecelerateY_dra(c, m);
                goto L_80034390;
                L_800343B0:
                bus.WriteU32(c.V1, c.S1);
                goto L_80034390;
                // This is reached only when the step is neither 0 nor 1. The counter drain below
                // still runs after printing.
                L_800343EC:
                c.A0 = 0x800E0000;
                c.A0 = c.A0 + 0x1A38;
                c.RA = 0x8011827C;
                SoTN_main.FntPrint(c, m);
                // Moves the signed counter at 0x8013AECC toward zero by one unit per call and
                // shifts the halfword at 0x800733DE by the same unit. A counter of 3 adds 1 on
                // each of the next three calls, and a counter of -2 subtracts 1 twice. At zero
                // nothing changes.
                L_80034390:
                c.A0 = 0x80140000;
                c.A0 = bus.ReadU32(c.A0 - 0x5134);
                if (c.A0 != 0)
                {
                    if ((int)c.A0 > 0)
                    {
                        c.V0 = 0x80070000;
                        c.V0 = c.V0 + 0x33DE;
                        c.V1 = bus.ReadU16(c.V0);
                        c.A0 = c.A0 - 0x1;
                        c.At = 0x80140000;
                        bus.WriteU32(c.At - 0x5134, c.A0);
                        c.V1 = c.V1 + 0x1;
                    }
                    else
                    {
                        c.V0 = 0x80070000;
                        c.V0 = c.V0 + 0x33DE;
                        c.V1 = bus.ReadU16(c.V0);
                        c.A0 = c.A0 + 0x1;
                        c.At = 0x80140000;
                        bus.WriteU32(c.At - 0x5134, c.A0);
                        c.V1 = c.V1 - 0x1;
                    }

                    bus.WriteU16(c.V0, (ushort)c.V1);
                }
            }

            c.RA = bus.ReadU32(c.SP + 32);
            c.S3 = bus.ReadU32(c.SP + 28);
            c.S2 = bus.ReadU32(c.SP + 24);
            c.S1 = bus.ReadU32(c.SP + 20);
            c.S0 = bus.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
            return;
        }
#endif

#if false // Left out of the build (see README): needs func_80111D24, which nothing defines
        /// <summary>
        /// One frame of leaving mist form. Both velocities slow by 0x200, and four pairs of
        /// halfwords each move one unit per call toward their targets. Once all eight have arrived,
        /// the animation and state are switched over.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlayerStepUnmorphMist(CpuContext c, IMemory m)
        {
            PSMemory bus = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = bus.ReadU32(c.V0 + 0x2F20);
            c.SP = c.SP - 80;
            bus.WriteU32(c.SP + 76, c.RA);
            // Bit 0 of 0x80072F20 cancels positive Y velocity and bit 1 cancels negative Y
            // velocity. With both bits set, the code after the loop also clears both velocities
            // and sets the step to 1.
            c.V0 = c.V0 & (uint)0x1;
            if (c.V0 == 0)
            {
                bus.WriteU32(c.SP + 72, c.S0);
            }
            else
            {
                bus.WriteU32(c.SP + 72, c.S0);
                c.V1 = 0x80070000;
                c.V1 = c.V1 + 0x33E4;
                c.V0 = bus.ReadU32(c.V1);
                if ((int)c.V0 > 0)
                {
                    bus.WriteU32(c.V1, 0);
                }
            }

            c.V0 = 0x80070000;
            c.V0 = bus.ReadU32(c.V0 + 0x2F20);
            c.V0 = c.V0 & (uint)0x2;
            if (c.V0 != 0)
            {
                c.V1 = 0x80070000;
                c.V1 = c.V1 + 0x33E4;
                c.V0 = bus.ReadU32(c.V1);
                if ((int)c.V0 < 0)
                {
                    bus.WriteU32(c.V1, 0);
                }
            }

            c.A0 = 0x200;
            c.RA = 0x8011836C;
            DecelerateX_dra(c, m);
            c.A0 = 0x200;
            c.RA = 0x80118374;
            DecelerateY_dra(c, m);
            c.A2 = 0;
            c.T1 = 0x80070000;
            c.T1 = c.T1 + 0x3406;
            c.T0 = 0x800B0000;
            c.T0 = c.T0 - 0x3178;
            c.A1 = 0;
            c.A3 = 0x800B0000;
            c.A3 = c.A3 - 0x3170;
            // Makes four passes with A1 = 0, 4, 8, 12. Current values are read at 0x800ACED2+A1
            // and 0x800ACEC2+A1, so every 4 bytes, while their targets at A3 and T0 advance 2
            // bytes per pass. A2 counts values already at or past their target, so it reaches 8
            // only when nothing moved this call.
            while (true)
            {
                Poll(c, m);
                c.At = 0x800B0000;
                c.At = c.At + c.A1;
                c.V0 = (uint)(short)bus.ReadU16(c.At - 0x312E);
                c.V1 = (uint)(short)bus.ReadU16(c.A3);
                c.A0 = c.V0;
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                // The first value of each pair only rises and the second only falls. A value past
                // its target counts as arrived and is never pulled back.
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 + (uint)0x1;
                }
                else
                {
                    c.V0 = c.A0 + (uint)0x1;
                    c.At = 0x800B0000;
                    c.At = c.At + c.A1;
                    bus.WriteU16(c.At - 0x312E, (ushort)c.V0);
                    goto L_800344D0;
                }

                c.A2 = c.A2 + 0x1;
                L_800344D0:
                c.At = 0x800B0000;
                c.At = c.At + c.A1;
                c.V1 = (uint)(short)bus.ReadU16(c.At - 0x313E);
                c.V0 = (uint)(short)bus.ReadU16(c.T0);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = c.V1;
                }
                else
                {
                    c.A0 = c.V1;
                    c.V0 = c.A0 - (uint)0x1;
                    c.At = 0x800B0000;
                    c.At = c.At + c.A1;
                    bus.WriteU16(c.At - 0x313E, (ushort)c.V0);
                    goto L_80034510;
                }

                c.A2 = c.A2 + 0x1;
                L_80034510:
                if (c.A1 == 0x00000000)
                {
                    c.V0 = bus.ReadU16(c.T1);
                    if (c.V0 != 0)
                    {
                        c.V1 = 0x80140000;
                        c.V1 = bus.ReadU32(c.V1 - 0x5134);
                        c.V0 = ((int)c.V1 < 12) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V1 + (uint)0x1;
                            goto L_80034808;
                        }

                        c.V0 = c.V1 + (uint)0x1;
                        c.At = 0x80140000;
                        bus.WriteU32(c.At - 0x5134, c.V0);
                        // Both paths add 2 to T0 once per pass; this one jumps past the shared
                        // increment at L_80034808.
                        c.T0 = c.T0 + (uint)0x2;
                        goto L_8003463C;
                    }

                    c.V0 = 0x80070000;
                    c.V0 = bus.ReadU32(c.V0 + 0x2F20);
                    c.V0 = c.V0 & (uint)0x8000;
                    if (c.V0 != 0)
                    {
                        c.V0 = bus.ReadU16(c.T1 - 0x28);
                        c.V0 = c.V0 - (uint)0x1;
                        bus.WriteU16(c.T1 - 0x28, (ushort)c.V0);
                    }
                }

                L_80034808:
                c.T0 = c.T0 + (uint)0x2;
                L_8003463C:
                c.A1 = c.A1 + (uint)0x4;
                c.V0 = ((int)c.A1 < (int)0x00000010) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }

                c.A3 = c.A3 + (uint)0x2;
            }

            c.A3 = c.A3 + (uint)0x2;
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x2F20;
            c.V0 = bus.ReadU32(c.S0);
            c.V1 = 0x3;
            c.V0 = c.V0 & (uint)0x3;
            if (c.V0 != c.V1)
            {
                c.V0 = 0x8;
            }
            else
            {
                c.V0 = 0x8;
                c.V0 = 1;
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x3406, (ushort)c.V0);
                c.At = 0x80070000;
                bus.WriteU32(c.At + 0x33E4, 0);
                c.At = 0x80070000;
                bus.WriteU32(c.At + 0x33E0, 0);
                c.V0 = 0x8;
            }

            // The switch-over needs all eight values at target. Otherwise only the func_80111DE8
            // check below runs this frame.
            if (c.A2 == c.V0)
            {
                c.RA = 0x801184D0;
                func_80111D24(c, m);
                // A nonzero result returns at once and skips the func_80111DE8 check.
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                    goto L_80034998;
                }

                c.V0 = 1;
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x342C, (ushort)c.V0);
                c.At = 0x80070000;
                bus.WriteU16(c.At + 0x3432, 0);
                c.A0 = 0xCB;
                c.RA = 0x801184F0;
                SetPlayerAnim(c, m);
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU16(c.V0 + 0x3406);
                if (c.V0 != 0)
                {
                    c.A0 = 0xCC;
                    c.RA = 0x8011850C;
                    SetPlayerAnim(c, m);
                }

                // If the halfword at 0x80073FC4 is below 3, it is raised to 3 and the frame ends.
                // Only the value 5 runs the rest of the switch-over; any other value goes straight
                // to func_80111DE8.
                c.V1 = 0x80070000;
                c.V1 = bus.ReadU16(c.V1 + 0x3FC4);
                c.V0 = (c.V1 < (uint)0x00000003) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0x3;
                }
                else
                {
                    c.V0 = 0x3;
                    c.At = 0x80070000;
                    bus.WriteU16(c.At + 0x3FC4, (ushort)c.V0);
                    goto L_80034998;
                }

                c.V0 = 0x5;
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x8100;
                }
                else
                {
                    c.V0 = 0x8100;
                    c.At = 0x80070000;
                    bus.WriteU16(c.At + 0x33EE, (ushort)c.V0);
                    c.RA = 0x80118550;
                    func_8010FAF4_dra(c, m);
                    c.A1 = 0x5B0000;
                    c.A1 = c.A1 | 0x2C;
                    c.A0 = 0x80070000;
                    c.A0 = bus.ReadU32(c.A0 - 0x3C48);
                    c.A2 = 0;
                    c.RA = 0x80118568;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.V0 = 0x80070000;
                    c.V0 = bus.ReadU16(c.V0 + 0x3406);
                    // With the step nonzero, the frame ends after CheckPlayerStuck. The -3
                    // adjustment and the velocity and flag writes below are then skipped.
                    if (c.V0 != 0)
                    {
                        c.RA = 0x80118584;
                        CheckPlayerStuck(c, m);
                        goto L_80034998;
                    }

                    c.A0 = 0;
                    c.RA = 0x80118594;
                    func_8010E83C(c, m);
                    c.V0 = 0x80070000;
                    c.V0 = bus.ReadU16(c.V0 + 0x33DE);
                    c.V1 = bus.ReadU32(c.S0);
                    c.V0 = c.V0 - (uint)0x3;
                    c.V1 = c.V1 & (uint)0x8000;
                    c.At = 0x80070000;
                    bus.WriteU16(c.At + 0x33DE, (ushort)c.V0);
                    // Y velocity is set to -0x10000 only when bit 15 of 0x80072F20 is clear.
                    if (c.V1 != 0)
                    {
                        c.V0 = 0xFFFF0000;
                    }
                    else
                    {
                        c.V0 = 0xFFFF0000;
                        c.At = 0x80070000;
                        bus.WriteU32(c.At + 0x33E4, c.V0);
                    }

                    c.V0 = 0x80070000;
                    c.V0 = bus.ReadU16(c.V0 + 0x2F64);
                    c.V1 = 0x18;
                    c.At = 0x80070000;
                    bus.WriteU32(c.At + 0x2F40, c.V1);
                    c.V0 = c.V0 | (uint)0x100;
                    c.At = 0x80070000;
                    bus.WriteU16(c.At + 0x2F64, (ushort)c.V0);
                    c.RA = 0x801185E8;
                    func_80111CC0_dra(c, m);
                }
            }

            c.A0 = 0x1;
            c.RA = 0x801185F0;
            func_80111DE8(c, m);
            // X velocity is cleared when func_80111DE8(1) returns nonzero.
            if (c.V0 != 0)
            {
                c.At = 0x80070000;
                bus.WriteU32(c.At + 0x33E0, 0);
            }

            L_80034998:
            c.RA = bus.ReadU32(c.SP + 76);
            c.S0 = bus.ReadU32(c.SP + 72);
            c.SP = c.SP + 80;
            return;
        }
#endif

        /// <summary>
        /// Hands off to func_8010E570_dra(0) once the signed halfword at 0x8007342A is negative;
        /// otherwise it does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlayerStepDarkMetamorphosis(CpuContext c, IMemory m)
        {
            PSMemory bus = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)bus.ReadU16(c.V0 + 0x342A);
            c.SP = c.SP - 24;
            if ((int)c.V0 >= 0)
            {
                bus.WriteU32(c.SP + 16, c.RA);
            }
            else
            {
                bus.WriteU32(c.SP + 16, c.RA);
                c.A0 = 0;
                c.RA = 0x80118630;
                func_8010E570_dra(c, m);
            }

            c.RA = bus.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Uses the same check on 0x8007342A and hands off to func_8010E470_dra(0, 0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlayerStepSummonSpells(CpuContext c, IMemory m)
        {
            PSMemory bus = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)bus.ReadU16(c.V0 + 0x342A);
            c.SP = c.SP - 24;
            if ((int)c.V0 >= 0)
            {
                bus.WriteU32(c.SP + 16, c.RA);
            }
            else
            {
                bus.WriteU32(c.SP + 16, c.RA);
                c.A0 = 0;
                c.A1 = 0;
                c.RA = 0x80118660;
                func_8010E470_dra(c, m);
            }

            c.RA = bus.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// The word at 0x80073428 covers the halfword at 0x8007342A tested below. Either half of
        /// 0x00010007 is non-negative, so a matching call sees that halfword non-negative unless
        /// the calls in between change it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlayerStepSoulSteal(CpuContext c, IMemory m)
        {
            PSMemory bus = (PSMemory)m;
            c.SP = c.SP - 24;
            c.V1 = 0x00010000;
            c.V0 = 0x80070000;
            c.V0 = bus.ReadU32(c.V0 + 0x3428);
            c.V1 = c.V1 | 0x7;
            // Only the exact value 0x00010007 spawns two entities from the entity pointer read at
            // 0x8006C3B8 and plays sound 0x67D.
            if (c.V0 != c.V1)
            {
                bus.WriteU32(c.SP + 16, c.RA);
            }
            else
            {
                bus.WriteU32(c.SP + 16, c.RA);
                c.A1 = 0x160000;
                c.A1 = c.A1 | 0x28;
                c.A0 = 0x80070000;
                c.A0 = bus.ReadU32(c.A0 - 0x3C48);
                c.A2 = 0;
                c.RA = 0x801186A4;
                CreateEntFactoryFromEntity_dra(c, m);
                c.A0 = 0x67D;
                c.RA = 0x801186AC;
                PlaySfx(c, m);
                c.A1 = 0x70;
                c.A0 = 0x80070000;
                c.A0 = bus.ReadU32(c.A0 - 0x3C48);
                c.A2 = 0;
                c.RA = 0x801186C0;
                CreateEntFactoryFromEntity_dra(c, m);
            }

            c.V0 = 0x80070000;
            c.V0 = (uint)(short)bus.ReadU16(c.V0 + 0x342A);
            if ((int)c.V0 < 0)
            {
                c.A0 = 0;
                c.RA = 0x801186DC;
                func_8010E570_dra(c, m);
            }

            c.RA = bus.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Has two steps keyed on 0x80073406. Step 0 waits until the halfword at 0x80073FBE is
        /// zero, then sets the timer at 0x80138008 to 16, spawns the entity and moves to step 1.
        /// Step 1 counts the timer down each call. If the spawn happened on call N, call N+16
        /// stores 0x8100 at 0x800733EE and hands off to func_8010E570_dra(0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlayerStepSwordWarp(CpuContext c, IMemory m)
        {
            PSMemory bus = (PSMemory)m;
            c.SP = c.SP - 24;
            bus.WriteU32(c.SP + 16, c.S0);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x3406;
            bus.WriteU32(c.SP + 20, c.RA);
            c.V0 = bus.ReadU16(c.S0);
            if (c.V0 == 0)
            {
                c.V0 = 0x80070000;
                c.V0 = bus.ReadU16(c.V0 + 0x3FBE);
                if (c.V0 != 0)
                {
                    c.A1 = 0x150000;
                }
                else
                {
                    c.A1 = 0x150000;
                    c.A1 = c.A1 | 0x3D;
                    c.V0 = 0x10;
                    c.A0 = 0x80070000;
                    c.A0 = bus.ReadU32(c.A0 - 0x3C48);
                    c.At = 0x80140000;
                    bus.WriteU32(c.At - 0x7FF8, c.V0);
                    c.A2 = 0;
                    c.RA = 0x80118744;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.V0 = bus.ReadU16(c.S0);
                    c.V0 = c.V0 + (uint)0x1;
                    bus.WriteU16(c.S0, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = 0x80140000;
                c.V0 = bus.ReadU32(c.V0 - 0x7FF8);
                c.V0 = c.V0 - (uint)0x1;
                c.At = 0x80140000;
                bus.WriteU32(c.At - 0x7FF8, c.V0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x8100;
                }
                else
                {
                    c.V0 = 0x8100;
                    c.At = 0x80070000;
                    bus.WriteU16(c.At + 0x33EE, (ushort)c.V0);
                    c.A0 = 0;
                    c.RA = 0x80118788;
                    func_8010E570_dra(c, m);
                }
            }

            c.RA = bus.ReadU32(c.SP + 20);
            c.S0 = bus.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Scans the entity array at 0x800733D8 from index A0 up to, but not including, A1. It
        /// returns in V0 the address of the first entry whose halfword at +0x26 is zero, or 0 when
        /// no entry is free or A0 &gt;= A1. Both indices are read as signed 16-bit values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetFreeEntity_dra(CpuContext c, IMemory m)
        {
            PSMemory bus = (PSMemory)m;
            // The shifts compute index*188 (0xBC, the entry size) as ((i*3)*16 - i)*4. For
            // example, index 3 gives 564 = 0x234, so the entry is at 0x8007360C.
            c.V1 = (c.A0 << 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = (c.V0 + c.V1);
            c.V0 = c.V0 << 4;
            c.V0 = (c.V0 - c.V1);
            c.V0 = c.V0 << 2;
            c.A2 = 0x80070000;
            c.A2 = c.A2 + 0x33D8;
            c.A1 = (c.A1 << 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V1 = (uint)(((int)c.V1 < (int)c.A1) ? 1U : 0U);
            if (c.V1 == 0)
            {
                c.A2 = c.V0 + c.A2;
            }
            else
            {
                c.A2 = c.V0 + c.A2;
                while (true)
                {
                    Poll(c, m);
                    c.V0 = bus.ReadU16(c.A2 + 0x26);
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 + (uint)0x1;
                    }
                    else
                    {
                        c.V0 = c.A0 + (uint)0x1;
                        c.V0 = c.A2;
                        return;
                    }

                    c.A0 = c.V0;
                    // The incremented index is truncated back to signed 16 bits before the bound
                    // check, the same way A0 and A1 were read.
                    c.V0 = (c.V0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < (int)c.A1) ? 1U : 0U);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.A2 = c.A2 + 0xBC;
                }

                c.A2 = c.A2 + 0xBC;
            }

            c.V0 = 0;
        }
    }
}

#pragma warning restore
