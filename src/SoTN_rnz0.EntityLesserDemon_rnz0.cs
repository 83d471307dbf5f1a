using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rnz0 {
#if false // Left out of the build (see README): needs EntityGreyPuffSpawner_rnz0, which nothing defines
    /// <summary>
    /// Runs one frame of the enemy whose entity address arrives in A0. The step is the halfword at
    /// +44 and the substep is the halfword at +46. Steps 5 and 7, and any value not listed in the
    /// dispatch below, do nothing and return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLesserDemon_rnz0(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        // The 104-byte frame holds RA and S0–S5 at +72..+96. Everything below +72 is scratch, and
        // SP+32 up to +71 is the probe output buffer. Every path must reach Exit so that these
        // registers are restored.
        c.SP = c.SP -104;
        ps.WriteU32(c.SP + 76, c.S1);
        // S1 keeps the entity address for the whole frame. All entity field offsets below are
        // taken from S1.
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 96, c.RA);
        ps.WriteU32(c.SP + 92, c.S5);
        ps.WriteU32(c.SP + 88, c.S4);
        ps.WriteU32(c.SP + 84, c.S3);
        ps.WriteU32(c.SP + 80, c.S2);
        ps.WriteU32(c.SP + 72, c.S0);
        c.V0 = ps.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        // When flag bit 256 is set, steps 0–14 are forced into step 15 in the same frame, before
        // dispatch runs. The compare is unsigned, so steps 15, 32 and 255 are left alone.
        if (c.V0 != 0) {
            c.V0 = ps.ReadU16(c.S1 + 44);
            c.V0 = (c.V0 < 15) ? 1u : 0u;
            if (c.V0 != 0) {
                // The entity held at +136 is passed to the same call that step 15 later makes on
                // itself, and the pointer is zeroed. This stops a later step from reusing it.
                c.A0 = ps.ReadU32(c.S1 + 136);
                if (c.A0 != 0) {
                    c.RA = 2149312100;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148);
                    ps.WriteU32(c.S1 + 136, 0);
                }
                c.V0 = ps.ReadU32(c.S1 + 52);
                c.V1 = 0x800000;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) {
                    c.A0 = ps.ReadU32(c.S1 + 100);
                    c.V0 = 2147745792;
                    c.V0 = ps.ReadU32(c.V0 - 14412);
                    c.RA = 2149312148;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // 0xFF7F0000 | 0xFFFF gives 0xFF7FFFFF. This clears only bit 0x800000 after
                    // the call made through the function pointer.
                    c.V1 = 4286513152;
                    c.V0 = ps.ReadU32(c.S1 + 52);
                    c.V1 = c.V1 | 65535;
                    c.V0 = c.V0 & c.V1;
                    ps.WriteU32(c.S1 + 52, c.V0);
                }
                ps.WriteU16(c.S1 + 60, 0);
                c.A0 = 15;
                c.RA = 2149312180;
                SetStep_rnz0(c, m);
            }
        }
        // Binary search over the step value. Step 9 has no label: it falls out of this block into
        // the code just after it. The compares are signed, but the step was read as an unsigned
        // halfword, so it is never negative.
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = 9;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 10) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 10) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                    goto Step3;
                }
                c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    if (c.V1 == c.V0) {
                        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                        goto Step1;
                    }
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 == 0) {
                        goto Step2;
                    }
                    if (c.V1 != 0) {
                        goto Exit;
                    }
                    goto Step0;
                }
                c.V0 = 6;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 7) ? 1u : 0u;
                    goto Step6;
                }
                c.V0 = ((int)c.V1 < 7) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    if (c.V1 == c.V0) {
                        // V0 is left at 1 on purpose. Steps 4, 10, 12 and 14 compare the substep
                        // against V0 on entry and depend on it holding 1.
                        c.V0 = 1;
                        goto Step4;
                    }
                    c.V0 = 1;
                    goto Exit;
                }
                c.V0 = 8;
                if (c.V1 != c.V0) {
                    goto Exit;
                }
                goto Step8;
            }
            c.V0 = 13;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 14) ? 1u : 0u;
                goto Step13;
            }
            c.V0 = ((int)c.V1 < 14) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 11;
            } else {
                c.V0 = 11;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 12) ? 1u : 0u;
                    goto Step11;
                }
                c.V0 = ((int)c.V1 < 12) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 1;
                    goto Step12;
                }
                c.V0 = 1;
                goto Step10;
            }
            c.V0 = 15;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 15) ? 1u : 0u;
                goto Step15;
            }
            c.V0 = ((int)c.V1 < 15) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 1;
                goto Step14;
            }
            c.V0 = 1;
            c.V0 = 32;
            if (c.V1 == c.V0) {
                c.V0 = 255;
                goto Step32;
            }
            c.V0 = 255;
            if (c.V1 != c.V0) {
                goto Exit;
            }
            goto Step255;
            // Setup step. The table address passed to InitializeEntity differs from the one used
            // by step 32.
            Step0: ;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2616;
            c.RA = 2149312416;
            InitializeEntity_rnz0(c, m);
            c.V0 = 4;
            ps.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S1 + 52);
            c.V1 = 0x02000000;
            ps.WriteU16(c.S1 + 16, 0);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S1 + 52, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 36);
            c.V1 = ps.ReadU16(c.S1 + 48);
            // Moves +36 down by 2 whether or not the branch below is taken.
            c.V0 = c.V0 - 2;
            c.V1 = c.V1 & 16;
            // With bit 16 of +48 set, the step is written straight to 32 without calling
            // SetStep_rnz0. It then runs in the next frame.
            if (c.V1 == 0) {
                ps.WriteU16(c.S1 + 36, (ushort)c.V0);
                goto Exit;
            }
            ps.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = 32;
            ps.WriteU16(c.S1 + 86, 0);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ps.WriteU16(c.S1 + 60, 0);
            goto Exit;
            Step32: ;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6936;
            c.RA = 2149312504;
            InitializeMinion(c, m);
            goto Exit;
            Step1: ;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6936;
            c.RA = 2149312528;
            // Only bit 0 of the result is tested, here and at every other UnkCollisionFunc3_rnz0
            // call.
            UnkCollisionFunc3_rnz0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                goto GoToStep3;
            }
            goto Exit;
            Step2: ;
            c.RA = 2149312556;
            // The low bit of this call's result is inverted into +20. Each direction choice in
            // this method repeats this pattern.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 2149312572;
            GetDistanceToPlayerX_rnz0(c, m);
            // A signed compare, so a negative distance also counts as near.
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 != 0) {
                goto GoToStep3;
            }
            goto Exit;
            Step3: ;
            // Substep 0 only arms the 128-frame timer at +128 and moves to substep 1. It does not
            // skip the rest of the step.
            c.V0 = ps.ReadU16(c.S1 + 46);
            if (c.V0 != 0) {
                c.V1 = 128;
            } else {
                c.V1 = 128;
                c.V0 = ps.ReadU16(c.S1 + 46);
                ps.WriteU16(c.S1 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.RA = 2149312632;
            checkHit(c, m);
            // The hit result is kept in S0 across AnimateEntity_rnz0, because it is needed again
            // after that call.
            c.S0 = c.V0 & 255;
            if (c.S0 != 0) {
                c.V0 = ps.ReadU16(c.S1 + 20);
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6984;
            c.A1 = c.S1;
            c.RA = 2149312676;
            AnimateEntity_rnz0(c, m);
            if (c.V0 == 0) {
                c.RA = 2149312692;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            // After switching to step 6, this frame still goes on to count down the +128 timer
            // below.
            if (c.S0 != 0) {
                c.A0 = 6;
                c.RA = 2149312720;
                SetStep_rnz0(c, m);
            }
            c.V0 = ps.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 128, (ushort)c.V0);
            // The timer is a 16-bit value, so only the low halfword is compared with zero.
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0) {
                goto Exit;
            }
            // X is sign-extended and then masked with 0xFF00. The result is zero only for x in
            // 0..255. For example, x = 255 gives 0, x = 256 gives 0x100, and x = -1 gives 0xFF00.
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 2);
            c.V0 = c.V0 & 65280;
            if (c.V0 == 0) {
                c.RA = 2149312776;
                Random_rnz0(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    goto GoToStep8;
                }
                c.RA = 2149312796;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                c.A0 = 13;
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
                ps.WriteU8(c.S1 + 132, 0);
                c.RA = 2149312820;
                SetStep_rnz0(c, m);
                goto Exit;
            }
            // Outside that x range, three values in four of the low bits of the global word lead
            // to step 8. The rest restart step 3.
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 3;
            if (c.V0 != 0) {
                goto GoToStep8;
            }
            goto GoToStep3;
            Step6: ;
            c.V1 = ps.ReadU16(c.S1 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto Exit;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto Exit;
                    }
                    goto Step6Land;
                }
                // Substep 0 waits for AnimateEntity_rnz0 to return zero. It then sets +12 to
                // 0xFFFC0000 (-262144) and +8 to ±65536 by facing.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 7024;
                c.A1 = c.S1;
                c.RA = 2149312936;
                AnimateEntity_rnz0(c, m);
                if (c.V0 != 0) {
                    c.V0 = 4294705152;
                    goto Exit;
                }
                c.V0 = 4294705152;
                ps.WriteU32(c.S1 + 12, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 46);
                c.V1 = ps.ReadU16(c.S1 + 20);
                ps.WriteU16(c.S1 + 80, 0);
                ps.WriteU16(c.S1 + 82, 0);
                c.V0 = c.V0 + 1;
                if (c.V1 == 0) {
                    ps.WriteU16(c.S1 + 46, (ushort)c.V0);
                } else {
                    ps.WriteU16(c.S1 + 46, (ushort)c.V0);
                    c.V0 = 65536;
                    ps.WriteU32(c.S1 + 8, c.V0);
                    goto Exit;
                }
                c.V0 = 4294901760;
                ps.WriteU32(c.S1 + 8, c.V0);
                goto Exit;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7032;
            c.A1 = c.S1;
            c.RA = 2149313016;
            AnimateEntity_rnz0(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6936;
            c.RA = 2149313032;
            UnkCollisionFunc3_rnz0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.A0 = 1607;
                c.RA = 2149313052;
                PlaySfxPositional_rnz0(c, m);
                c.V0 = ps.ReadU16(c.S1 + 46);
                ps.WriteU16(c.S1 + 80, 0);
                ps.WriteU16(c.S1 + 82, 0);
                goto AdvanceSubstep;
            }
            // Each airborne frame subtracts 8192 from +12 until the collision call reports bit 0.
            c.V0 = ps.ReadU32(c.S1 + 12);
            c.V0 = c.V0 - 8192;
            ps.WriteU32(c.S1 + 12, c.V0);
            goto Exit;
            Step6Land: ;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7048;
            c.A1 = c.S1;
            c.RA = 2149313104;
            AnimateEntity_rnz0(c, m);
            if (c.V0 != 0) {
                goto Exit;
            }
            goto GoToStep3;
            Step8: ;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7056;
            c.A1 = c.S1;
            c.RA = 2149313136;
            AnimateEntity_rnz0(c, m);
            if (c.V0 == 0) {
                c.RA = 2149313152;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            // This 32-bit read covers both +80 and +82, so it equals 7 only when one halfword is 7
            // and the other is zero.
            c.V1 = ps.ReadU32(c.S1 + 80);
            c.V0 = 7;
            if (c.V1 == c.V0) {
                c.A0 = 1677;
                c.RA = 2149313188;
                PlaySfxPositional_rnz0(c, m);
            }
            c.RA = 2149313196;
            MoveEntity_rnz0(c, m);
            // 0xFFFE0000 | 0x8000 gives 0xFFFE8000, which is -98304 as a signed value.
            c.V1 = 4294836224;
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 6);
            c.V1 = c.V1 | 32768;
            ps.WriteU32(c.S1 + 8, 0);
            // Once y drops below 80, the vertical speed is zeroed and the step changes to 9.
            c.V0 = ((int)c.V0 < 80) ? 1u : 0u;
            if (c.V0 == 0) {
                ps.WriteU32(c.S1 + 12, c.V1);
                goto Exit;
            }
            ps.WriteU32(c.S1 + 12, c.V1);
            ps.WriteU32(c.S1 + 12, 0);
            goto GoToStep9;
        }
        // Substep 0 of step 9 chooses a start timer. Random & 3 is doubled to a byte offset into a
        // table of four halfwords. For example, a random value of 6 gives 2, offset 4, and so the
        // third entry.
        c.V0 = ps.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.RA = 2149313256;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 2149313272;
            Random_rnz0(c, m);
            c.V0 = c.V0 & 3;
            c.V0 = c.V0 << 1;
            c.V1 = ps.ReadU16(c.S1 + 46);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 7288);
            c.V1 = c.V1 + 1;
            ps.WriteU16(c.S1 + 128, (ushort)c.V0);
            ps.WriteU16(c.S1 + 46, (ushort)c.V1);
            goto Exit;
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7056;
        c.A1 = c.S1;
        c.RA = 2149313328;
        AnimateEntity_rnz0(c, m);
        c.RA = 2149313336;
        MoveEntity_rnz0(c, m);
        c.V1 = ps.ReadU32(c.S1 + 80);
        c.V0 = 7;
        if (c.V1 == c.V0) {
            c.A0 = 1677;
            c.RA = 2149313360;
            PlaySfxPositional_rnz0(c, m);
        }
        c.V0 = ps.ReadU16(c.S1 + 20);
        if (c.V0 != 0) {
            c.V0 = 65536;
        } else {
            c.V0 = 65536;
            c.V0 = 4294901760;
        }
        ps.WriteU32(c.S1 + 8, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 128);
        // Adding 65535 and keeping 16 bits is the same as subtracting 1. For example, a timer of 1
        // gives 65536, which becomes 0.
        c.A0 = 65535;
        c.V0 = c.V0 + c.A0;
        ps.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 != 0) {
            goto Exit;
        }
        c.V0 = ps.ReadU16(c.S1 + 46);
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 2);
        // The same 65535 in A0 brings the substep back down by one, so substep 1 returns to 0 when
        // the next step ends.
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 & 65280;
        // Outside x 0..255, bit 0 of the global word chooses step 14 (bit clear) or step 10 (bit
        // set).
        if (c.V1 == 0) {
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
        } else {
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = ps.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.A0 = 14;
                goto SetChosenStep;
            }
            c.A0 = 14;
            c.A0 = 10;
            goto SetChosenStep;
        }
        c.RA = 2149313476;
        // The distance is cut to 16 bits and sign-extended. Values up to 64 count as close, which
        // gives step 11 or 14. Farther values give step 12 or 4.
        GetDistanceToPlayerX_rnz0(c, m);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 65) ? 1u : 0u;
        if (c.V0 == 0) {
            c.RA = 2149313504;
            Random_rnz0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.A0 = 12;
            } else {
                c.A0 = 12;
                c.A0 = 4;
            }
        } else {
            c.RA = 2149313532;
            Random_rnz0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.A0 = 11;
            } else {
                c.A0 = 11;
                c.A0 = 14;
            }
        }
        SetChosenStep: ;
        c.RA = 2149313556;
        SetStep_rnz0(c, m);
        // The step is chosen first. If y is negative afterwards, a second SetStep_rnz0 call
        // replaces it with step 11.
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 6);
        if ((int)c.V0 >= 0) {
            goto Exit;
        }
        c.A0 = 11;
        c.RA = 2149313580;
        SetStep_rnz0(c, m);
        goto Exit;
        Step10: ;
        c.V0 = ps.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.RA = 2149313612;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                // The speed here is ±131072, twice the step 9 walk speed, signed by the facing.
                c.V0 = 131072;
            } else {
                c.V0 = 131072;
                c.V0 = 4294836224;
            }
            ps.WriteU32(c.S1 + 8, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 46);
            c.V1 = 96;
            goto SetTimerAndAdvance;
        }
        c.RA = 2149313668;
        MoveEntity_rnz0(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7084;
        c.A1 = c.S1;
        c.RA = 2149313684;
        AnimateEntity_rnz0(c, m);
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 13928);
        // The sound plays only on frames where the low 3 bits of the global word are zero, which
        // is one value in eight.
        c.V0 = c.V0 & 7;
        if (c.V0 == 0) {
            c.A0 = 1677;
            c.RA = 2149313716;
            PlaySfxPositional_rnz0(c, m);
        }
        c.V0 = ps.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 != 0) {
            goto Exit;
        }
        goto GoToStep9;
        Step4: ;
        c.V1 = ps.ReadU16(c.S1 + 46);
        // V0 arrives as 1 from dispatch. Substep 1 skips this block and goes to the landing probe.
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto Step4End;
                }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto Step4End;
                }
                goto Step4Attack;
            }
            // The two globals minus the entity's position give dy in V1 and dx in A0. The sign of
            // dx is tested through its low 16 bits.
            c.V1 = 2147942400;
            c.V1 = ps.ReadU16(c.V1 + 13278);
            c.V0 = ps.ReadU16(c.S1 + 6);
            c.A0 = 2147942400;
            c.A0 = ps.ReadU16(c.A0 + 13274);
            c.V1 = c.V1 - c.V0;
            c.V0 = ps.ReadU16(c.S1 + 2);
            c.A0 = c.A0 - c.V0;
            c.V0 = c.A0 << 16;
            // dx is moved 32 toward zero before aiming. For example, dx = 100 becomes 68, and dx =
            // -100 becomes -68.
            if ((int)c.V0 >= 0) {
                c.S5 = c.V1;
            } else {
                c.S5 = c.V1;
                c.S4 = c.A0 + 32;
                goto Step4Aim;
            }
            c.S4 = c.A0 - 32;
            Step4Aim: ;
            // ratan2 gets -(dy + 26) and the adjusted dx, both sign-extended from 16 bits. The
            // angle is kept sign-extended in S0 for both trig calls.
            c.A0 = c.S5 + 26;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A0 = 0 - c.A0;
            c.A1 = c.S4 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149313900;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149313916;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (x << 1) + x, shifted left by 4, is x * 48. For example, a cosine result of 100
            // gives +8 = 4800.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            ps.WriteU32(c.S1 + 8, c.V1);
            c.RA = 2149313940;
            SoTN_main.rsin(c, m);
            c.V0 = 0 - c.V0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = ps.ReadU32(c.S1 + 8);
            c.V1 = c.V1 << 4;
            // The facing at +20 becomes 1 when the horizontal speed is positive, otherwise 0. Zero
            // speed gives 0.
            if ((int)c.V0 <= 0) {
                ps.WriteU32(c.S1 + 12, c.V1);
            } else {
                ps.WriteU32(c.S1 + 12, c.V1);
                c.V0 = 1;
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
                goto Step4SetTimer;
            }
            ps.WriteU16(c.S1 + 20, 0);
            Step4SetTimer: ;
            c.V0 = 24;
            ps.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 2149314008;
            // V0 from this call is the new entity address, or zero. On zero nothing is created and
            // +136 is cleared, and later substeps check for that.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 38;
            } else {
                c.A0 = 38;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149314032;
                CreateEntityFromEntity_rnz0(c, m);
                ps.WriteU32(c.S1 + 136, c.S0);
                goto Step4Advance;
            }
            ps.WriteU32(c.S1 + 136, 0);
            Step4Advance: ;
            c.V0 = ps.ReadU16(c.S1 + 46);
            // +135 is cleared here, so Step4End does not make its per-frame call on this frame.
            ps.WriteU8(c.S1 + 132, 0);
            ps.WriteU8(c.S1 + 135, 0);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto Step4End;
        }
        c.RA = 2149314076;
        MoveEntity_rnz0(c, m);
        // The probe writes its result to SP+32, the scratch area below the saved registers. It is
        // given x and y + 32 with both sign-extended.
        c.A2 = c.SP + 32;
        c.A3 = 0;
        c.A1 = ps.ReadU16(c.S1 + 6);
        c.A0 = (uint)(short)ps.ReadU16(c.S1 + 2);
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 32;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149314116;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = ps.ReadU32(c.SP + 32);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            goto Step4End;
        }
        c.A0 = 1607;
        c.RA = 2149314144;
        PlaySfxPositional_rnz0(c, m);
        c.V0 = ps.ReadU16(c.S1 + 6);
        // The halfword at SP+56 is read from the same probe buffer and added to y.
        c.V1 = ps.ReadU16(c.SP + 56);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.RA = 2149314168;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        ps.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 46);
        c.V1 = ps.ReadU32(c.S1 + 136);
        c.V0 = c.V0 + 1;
        // With no child stored at +136, the attack substep is skipped and the step returns to 3.
        if (c.V1 != 0) {
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto Step4End;
        }
        ps.WriteU16(c.S1 + 46, (ushort)c.V0);
        c.A0 = 3;
        c.RA = 2149314208;
        SetStep_rnz0(c, m);
        goto Step4End;
        Step4Attack: ;
        c.S0 = ps.ReadU32(c.S1 + 136);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7000;
        c.A1 = c.S1;
        c.RA = 2149314236;
        AnimateEntity_rnz0(c, m);
        // The attack ends only when the animation reports zero and flag bit 0x800000 is clear. The
        // child is then released and +136 is zeroed.
        if (c.V0 != 0) {
            c.V1 = 0x800000;
        } else {
            c.V1 = 0x800000;
            c.V0 = ps.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                ps.WriteU8(c.S1 + 135, 0);
                c.RA = 2149314272;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148);
                c.A0 = 3;
                ps.WriteU32(c.S1 + 136, 0);
                c.RA = 2149314284;
                SetStep_rnz0(c, m);
                goto Step4End;
            }
        }
        c.V1 = ps.ReadU32(c.S1 + 80);
        c.V0 = 5;
        if (c.V1 == c.V0) {
            c.A0 = 1935;
            c.RA = 2149314316;
            PlaySfxPositional_rnz0(c, m);
        }
        // This is an unsigned range test for animation frames 5..10. For example, frame 4 gives 4
        // - 5, which wraps to a large value, and frame 11 gives 6. Both fail.
        c.V0 = ps.ReadU16(c.S1 + 80);
        c.V0 = c.V0 - 5;
        c.V0 = (c.V0 < 6) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = ps.ReadU16(c.S1 + 2);
            // During those frames the child follows the entity's position and facing, and +60 is
            // set to 1 on it.
            ps.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 6);
            ps.WriteU16(c.S0 + 6, (ushort)c.V0);
            c.V1 = ps.ReadU16(c.S1 + 20);
            c.V0 = 1;
            ps.WriteU16(c.S0 + 60, (ushort)c.V0);
            ps.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = ps.ReadU16(c.S1 + 20);
            c.V0 = 1;
            if (c.V1 == 0) {
                ps.WriteU8(c.S1 + 135, (byte)c.V0);
            } else {
                ps.WriteU8(c.S1 + 135, (byte)c.V0);
                // The fifth to seventh arguments go in the stack slots at SP+16..24, above the
                // four home slots. The pair ±4 / ∓7 is mirrored by facing.
                c.A0 = c.S1;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4294967292;
                c.V0 = 32;
                ps.WriteU32(c.SP + 16, c.V0);
                c.V0 = 2;
                ps.WriteU32(c.SP + 20, c.V0);
                c.V0 = 7;
                goto Step4SpawnPuff;
            }
            c.A0 = c.S1;
            c.A1 = 5;
            c.A2 = 3;
            c.A3 = 4;
            c.V0 = 32;
            ps.WriteU32(c.SP + 16, c.V0);
            c.V0 = 2;
            ps.WriteU32(c.SP + 20, c.V0);
            c.V0 = 4294967289;
            Step4SpawnPuff: ;
            ps.WriteU32(c.SP + 24, c.V0);
            c.RA = 2149314480;
            EntityGreyPuffSpawner_rnz0(c, m);
        } else {
            ps.WriteU16(c.S0 + 60, 0);
        }
        Step4End: ;
        // +135 is set during attack frames 5..10. While it is nonzero, this call runs every frame.
        c.V0 = ps.ReadU8(c.S1 + 135);
        if (c.V0 == 0) {
            goto Exit;
        }
        c.RA = 2149314516;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149305932);
        goto Exit;
        Step11: ;
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7056;
        c.A1 = c.S1;
        c.RA = 2149314540;
        AnimateEntity_rnz0(c, m);
        c.V1 = ps.ReadU32(c.S1 + 80);
        c.V0 = 7;
        if (c.V1 == c.V0) {
            c.A0 = 1677;
            c.RA = 2149314564;
            PlaySfxPositional_rnz0(c, m);
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 6936;
        c.RA = 2149314580;
        UnkCollisionFunc3_rnz0(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            c.A0 = 1607;
            c.RA = 2149314600;
            PlaySfxPositional_rnz0(c, m);
            c.A0 = 3;
            c.RA = 2149314608;
            SetStep_rnz0(c, m);
        }
        // The y test runs even after the collision has chosen step 3. Reaching y 209 or more then
        // replaces that choice with step 8.
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 6);
        c.V0 = ((int)c.V0 < 209) ? 1u : 0u;
        if (c.V0 != 0) {
            goto Exit;
        }
        GoToStep8: ;
        c.A0 = 8;
        c.RA = 2149314636;
        SetStep_rnz0(c, m);
        goto Exit;
        Step12: ;
        c.V1 = ps.ReadU16(c.S1 + 46);
        // V0 still holds 1 from dispatch.
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto Exit;
                }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto Exit;
                }
                goto Step12Finish;
            }
            c.RA = 2149314712;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7112;
            c.A1 = c.S1;
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 2149314740;
            AnimateEntity_rnz0(c, m);
            // A 16-bit read of the animation frame. The 32-bit compares elsewhere also include
            // +82.
            c.V1 = ps.ReadU16(c.S1 + 80);
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto Exit;
            }
            c.A0 = 1806;
            c.RA = 2149314764;
            PlaySfxPositional_rnz0(c, m);
            c.V0 = ps.ReadU16(c.S1 + 46);
            ps.WriteU8(c.S1 + 132, 0);
            ps.WriteU16(c.S1 + 128, 0);
            goto AdvanceSubstep;
        }
        c.RA = 2149314788;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149304012);
        c.V0 = c.V0 & 255;
        if (c.V0 == 0) {
            goto Exit;
        }
        // The substep still advances when no child entity was obtained. Only the spawn is skipped.
        c.A0 = 2148007936;
        c.A0 = c.A0 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 2149314816;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 36;
        } else {
            c.A0 = 36;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149314840;
            CreateEntityFromEntity_rnz0(c, m);
            c.V0 = ps.ReadU16(c.S1 + 20);
            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S1 + 20);
            // The child starts 12 in front of the entity, by facing, and 8 above it.
            if (c.V0 != 0) {
                c.V0 = ps.ReadU16(c.S0 + 2);
                c.V0 = c.V0 + 12;
            } else {
                c.V0 = ps.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 12;
            }
            ps.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 8;
            ps.WriteU16(c.S0 + 6, (ushort)c.V0);
        }
        c.A0 = 1629;
        ps.WriteU8(c.S1 + 132, 0);
        c.RA = 2149314924;
        PlaySfxPositional_rnz0(c, m);
        c.V0 = ps.ReadU16(c.S1 + 46);
        c.V0 = c.V0 + 1;
        goto StoreSubstep;
        Step12Finish: ;
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7112;
        c.A1 = c.S1;
        c.RA = 2149314952;
        AnimateEntity_rnz0(c, m);
        if (c.V0 != 0) {
            goto Exit;
        }
        goto GoToStep9;
        Step13: ;
        c.V0 = ps.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.V0 = ps.ReadU16(c.S1 + 46);
            ps.WriteU8(c.S1 + 132, 0);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7124;
        c.A1 = c.S1;
        c.RA = 2149315016;
        AnimateEntity_rnz0(c, m);
        // V0 = 3 is set on both paths because Step13Frame compares the frame against V0.
        if (c.V0 != 0) {
            c.V0 = 3;
            goto Step13Frame;
        }
        c.V0 = 3;
        ps.WriteU8(c.S1 + 132, 0);
        GoToStep3: ;
        c.A0 = 3;
        c.RA = 2149315036;
        SetStep_rnz0(c, m);
        goto Exit;
        Step13Frame: ;
        c.V1 = ps.ReadU32(c.S1 + 80);
        if (c.V1 == c.V0) {
            c.A0 = 2001;
            c.RA = 2149315068;
            PlaySfxPositional_rnz0(c, m);
            c.V0 = 2;
            ps.WriteU8(c.S1 + 132, (byte)c.V0);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 2149315092;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 37;
            } else {
                c.A0 = 37;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149315116;
                CreateEntityFromEntity_rnz0(c, m);
                c.V0 = ps.ReadU16(c.S1 + 20);
                ps.WriteU16(c.S0 + 20, (ushort)c.V0);
            }
        }
        // From animation frame 2 onward, ChargingFireball runs every frame. This includes frame 3,
        // which also spawns child 37.
        c.V0 = ps.ReadU16(c.S1 + 80);
        c.V0 = (c.V0 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            goto Exit;
        }
        c.RA = 2149315156;
        ChargingFireball(c, m);
        goto Exit;
        Step14: ;
        c.V1 = ps.ReadU16(c.S1 + 46);
        // V0 still holds 1 from dispatch. The labels inside this block are only reached by jumps
        // from within the probe code.
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.S0 = 0;
                    goto Step14Probe;
                }
                c.S0 = 0;
                goto Exit;
            }
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.A1 = c.S1;
                goto Step14Spawn;
            }
            c.A1 = c.S1;
            goto Exit;
            Step14GroundFound: ;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.S3 = c.S3 | 1;
            goto Step14CheckGround;
            Step14Probe: ;
            c.S4 = ps.ReadU16(c.S1 + 2);
            c.S5 = ps.ReadU16(c.S1 + 6);
            c.S3 = c.S4 << 16;
            c.S2 = c.S5;
            // The first probe checks y, y + 16 and y + 32. Any nonzero result aborts the step
            // through ClearAttackFlag into step 9.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = (uint)((int)c.S3 >> 16);
                c.A1 = c.S2 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 32;
                c.V0 = 2147745792;
                c.V0 = ps.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 2149315284;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 32);
                if (c.V0 != 0) {
                    c.S0 = c.S0 + 1;
                    goto ClearAttackFlag;
                }
                c.S0 = c.S0 + 1;
                c.V0 = ((int)c.S0 < 3) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 16;
            }
            c.S2 = c.S2 + 16;
            // The second probe checks y + 48 up to y + 144 in steps of 16, which is seven probes
            // while S0 goes from 3 to 9. A hit sets S3.
            c.S3 = 0;
            c.S0 = 3;
            c.S4 = c.S4 << 16;
            c.S2 = c.S5 + 48;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = (uint)((int)c.S4 >> 16);
                c.A1 = c.S2 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 32;
                c.V0 = 2147745792;
                c.V0 = ps.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 2149315364;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 32);
                if (c.V0 != 0) {
                    c.S0 = c.S0 + 1;
                    goto Step14GroundFound;
                }
                c.S0 = c.S0 + 1;
                c.V0 = ((int)c.S0 < 10) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 16;
            }
            c.S2 = c.S2 + 16;
            Step14CheckGround: ;
            // If the second probe found nothing, the step also ends in step 9.
            c.V0 = c.S3 & 255;
            if (c.V0 == 0) {
                goto ClearAttackFlag;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7136;
            c.A1 = c.S1;
            c.RA = 2149315420;
            AnimateEntity_rnz0(c, m);
            c.RA = 2149315428;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
            c.V0 = c.V0 & 1;
            c.V1 = ps.ReadU16(c.S1 + 80);
            c.V0 = c.V0 ^ 1;
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = 3;
            // Only animation frame 3 starts the summon: it sets the 224-frame timer and substep 1.
            if (c.V1 != c.V0) {
                c.A0 = 1757;
                goto Exit;
            }
            c.A0 = 1757;
            ps.WriteU8(c.S1 + 132, 0);
            c.RA = 2149315464;
            PlaySfxPositional_rnz0(c, m);
            c.V0 = ps.ReadU16(c.S1 + 46);
            c.V1 = 224;
            goto SetTimerAndAdvance;
        }
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            // +22 alternates between 557 and 562 by bit 0 of the global word, for as long as the
            // timer runs.
            c.V0 = 557;
        } else {
            c.V0 = 557;
            c.V0 = 562;
        }
        ps.WriteU16(c.S1 + 22, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 != 0) {
            c.A0 = 1589;
            goto SpawnMinion;
        }
        c.A0 = 1589;
        c.V0 = 557;
        ps.WriteU16(c.S1 + 22, (ushort)c.V0);
        ps.WriteU16(c.S1 + 106, (ushort)c.V0);
        c.V0 = ps.ReadU32(c.S1 + 52);
        // 0xFFFFFFF0 clears the low 4 bits of the flags when the timer ends.
        c.V1 = 4294967280;
        c.V0 = c.V0 & c.V1;
        ps.WriteU32(c.S1 + 52, c.V0);
        c.RA = 2149315568;
        PlaySfxPositional_rnz0(c, m);
        c.V0 = ps.ReadU16(c.S1 + 46);
        c.V1 = ps.ReadU8(c.S1 + 132);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 + 1;
        ps.WriteU16(c.S1 + 46, (ushort)c.V0);
        ps.WriteU8(c.S1 + 132, (byte)c.V1);
        goto SpawnMinion;
        Step14Spawn: ;
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7136;
        // The timer keeps counting down here without being tested, so it may wrap.
        c.V0 = ps.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.RA = 2149315624;
        AnimateEntity_rnz0(c, m);
        // spawnMinion runs every frame in substeps 1 and 2. It stops only when the animation
        // reports zero and bit 0x800000 is clear.
        if (c.V0 != 0) {
            c.V1 = 0x800000;
        } else {
            c.V1 = 0x800000;
            c.V0 = ps.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) {
                goto ClearAttackFlag;
            }
        }
        SpawnMinion: ;
        c.RA = 2149315660;
        spawnMinion(c, m);
        goto Exit;
        Step15: ;
        c.V0 = 2147745792;
        // +22 is written every frame of step 15. On frames where the low 3 bits are zero, child 6
        // is placed at a random offset. Random & 31 minus 16 gives -16..15 on x, and & 63 minus 32
        // gives -32..31 on y.
        c.V0 = ps.ReadU32(c.V0 - 13928);
        c.V1 = 33120;
        c.V0 = c.V0 & 7;
        if (c.V0 != 0) {
            ps.WriteU16(c.S1 + 22, (ushort)c.V1);
        } else {
            ps.WriteU16(c.S1 + 22, (ushort)c.V1);
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149315708;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 6;
            } else {
                c.A0 = 6;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149315732;
                CreateEntityFromEntity_rnz0(c, m);
                c.RA = 2149315740;
                Random_rnz0(c, m);
                c.V1 = ps.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 31;
                c.V1 = c.V1 - 16;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S0 + 2, (ushort)c.V1);
                c.RA = 2149315764;
                Random_rnz0(c, m);
                c.V1 = ps.ReadU16(c.S0 + 6);
                c.V0 = c.V0 & 63;
                c.V1 = c.V1 - 32;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S0 + 6, (ushort)c.V1);
            }
        }
        c.V0 = 2147745792;
        c.V0 = ps.ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 15;
        if (c.V0 == 0) {
            c.A0 = 1621;
            c.RA = 2149315816;
            PlaySfxPositional_rnz0(c, m);
        }
        c.V1 = ps.ReadU16(c.S1 + 46);
        c.V0 = 1;
        // Unlike the other steps, the 1 in V0 is set right here. Substep 0 falls to the ground,
        // substep 1 is at the next label, and substep 2 fades.
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto Exit;
                }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto Exit;
                }
                goto Step15Fade;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 7056;
            c.A1 = c.S1;
            c.RA = 2149315892;
            AnimateEntity_rnz0(c, m);
            c.V1 = ps.ReadU32(c.S1 + 80);
            c.V0 = 7;
            if (c.V1 == c.V0) {
                c.A0 = 1677;
                c.RA = 2149315916;
                PlaySfxPositional_rnz0(c, m);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6936;
            c.RA = 2149315932;
            UnkCollisionFunc3_rnz0(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = ps.ReadU16(c.S1 + 46);
                ps.WriteU16(c.S1 + 80, 0);
                ps.WriteU16(c.S1 + 82, 0);
                goto AdvanceSubstep;
            }
            c.V0 = ps.ReadU32(c.S1 + 12);
            // The fall speed changes by 14336 each frame until the collision call reports bit 0.
            c.V0 = c.V0 - 14336;
            ps.WriteU32(c.S1 + 12, c.V0);
            goto Exit;
        }
        // Substep 1 goes on when the animation has finished or checkHit reports a hit. It then
        // sets the 64-frame fade timer.
        c.RA = 2149315988;
        checkHit(c, m);
        c.S3 = c.V0;
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7152;
        c.A1 = c.S1;
        c.RA = 2149316008;
        AnimateEntity_rnz0(c, m);
        if (c.V0 == 0) {
            c.V1 = 64;
        } else {
            c.V1 = 64;
            c.V0 = c.S3 & 255;
            if (c.V0 == 0) {
                goto Exit;
            }
        }
        c.V0 = 8;
        ps.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 48;
        ps.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 128;
        ps.WriteU8(c.S1 + 108, (byte)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 46);
        ps.WriteU16(c.S1 + 80, 0);
        ps.WriteU16(c.S1 + 82, 0);
        SetTimerAndAdvance: ;
        ps.WriteU16(c.S1 + 128, (ushort)c.V1);
        AdvanceSubstep: ;
        c.V0 = c.V0 + 1;
        StoreSubstep: ;
        ps.WriteU16(c.S1 + 46, (ushort)c.V0);
        goto Exit;
        Step15Fade: ;
        // The timer is decremented before the test, so 64 gives 63 fade frames and then the final
        // call on the entity itself.
        c.V0 = ps.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 & 65535;
        if (c.V0 == 0) {
            c.A0 = 1630;
            c.RA = 2149316116;
            PlaySfxPositional_rnz0(c, m);
            c.A0 = c.S1;
            c.RA = 2149316124;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148);
            goto Exit;
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 7168;
        c.A1 = c.S1;
        c.RA = 2149316148;
        AnimateEntity_rnz0(c, m);
        c.V0 = ps.ReadU8(c.S1 + 108);
        c.V1 = 3435921408;
        // Adding 254 to a byte subtracts 2. Starting from 128, after 63 frames it holds 2, so it
        // never wraps.
        c.V0 = c.V0 + 254;
        ps.WriteU8(c.S1 + 108, (byte)c.V0);
        c.A0 = 2147745792;
        c.A0 = ps.ReadU32(c.A0 - 13928);
        c.V1 = c.V1 | 52429;
        // HI of n * 0xCCCCCCCD, shifted right by 2, is n / 5, and q * 4 + q rebuilds 5q. So the
        // spawn happens only when the global word is a multiple of 5. For example, n = 15 gives q
        // = 3 and matches, while n = 12 gives q = 2 and 10, which does not.
        ulong product = (ulong)c.A0 * (ulong)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 2;
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        if (c.A0 != c.V0) {
            goto Exit;
        }
        c.A0 = 2148007936;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149316220;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2;
            goto Exit;
        }
        c.A0 = 2;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149316244;
        CreateEntityFromEntity_rnz0(c, m);
        c.V0 = 1;
        ps.WriteU16(c.S0 + 48, (ushort)c.V0);
        c.RA = 2149316256;
        Random_rnz0(c, m);
        c.V1 = ps.ReadU16(c.S0 + 2);
        c.V0 = c.V0 & 31;
        c.V1 = c.V1 - 16;
        c.V1 = c.V1 + c.V0;
        ps.WriteU16(c.S0 + 2, (ushort)c.V1);
        c.RA = 2149316280;
        Random_rnz0(c, m);
        c.V1 = ps.ReadU16(c.S0 + 6);
        c.V0 = c.V0 & 31;
        c.V1 = c.V1 - 16;
        c.V1 = c.V1 + c.V0;
        ps.WriteU16(c.S0 + 6, (ushort)c.V1);
        goto Exit;
        Step255: ;
        // The debug step prints +86 every frame through FntPrint.
        c.A1 = (uint)(short)ps.ReadU16(c.S1 + 86);
        c.A0 = 2149253120;
        c.A0 = c.A0 - 20828;
        c.RA = 2149316324;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472;
        c.V0 = ps.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 128;
        // Bit 128 raises +86 once per press, because bit 0 of +48 latches until the bit clears.
        // While latched, Exit is taken before bit 32 is examined.
        if (c.V0 != 0) {
            c.V0 = ps.ReadU16(c.S1 + 48);
            if (c.V0 != 0) {
                goto Exit;
            }
            c.V0 = ps.ReadU16(c.S1 + 86);
            c.V1 = ps.ReadU16(c.S1 + 48);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            ps.WriteU16(c.S1 + 86, (ushort)c.V0);
            ps.WriteU16(c.S1 + 48, (ushort)c.V1);
        } else {
            ps.WriteU16(c.S1 + 48, 0);
        }
        c.V0 = 2148073472;
        c.V0 = ps.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 32;
        // Bit 32 lowers +86 once per press, with +46 as its latch. +46 is cleared when the bit is
        // off.
        if (c.V0 == 0) {
            goto ResetSubstep;
        }
        c.V0 = ps.ReadU16(c.S1 + 46);
        if (c.V0 != 0) {
            goto Exit;
        }
        c.V0 = ps.ReadU16(c.S1 + 86);
        c.V1 = ps.ReadU16(c.S1 + 46);
        c.V0 = c.V0 - 1;
        c.V1 = c.V1 | 1;
        ps.WriteU16(c.S1 + 86, (ushort)c.V0);
        ps.WriteU16(c.S1 + 46, (ushort)c.V1);
        goto Exit;
        // Clearing +135 here stops the Step4End per-frame call before leaving for step 9.
        ClearAttackFlag: ;
        ps.WriteU8(c.S1 + 135, 0);
        GoToStep9: ;
        c.A0 = 9;
        c.RA = 2149316476;
        SetStep_rnz0(c, m);
        goto Exit;
        ResetSubstep: ;
        ps.WriteU16(c.S1 + 46, 0);
        Exit: ;
        c.RA = ps.ReadU32(c.SP + 96);
        c.S5 = ps.ReadU32(c.SP + 92);
        c.S4 = ps.ReadU32(c.SP + 88);
        c.S3 = ps.ReadU32(c.SP + 84);
        c.S2 = ps.ReadU32(c.SP + 80);
        c.S1 = ps.ReadU32(c.SP + 76);
        c.S0 = ps.ReadU32(c.SP + 72);
        c.SP = c.SP + 104;
    }
#endif
}
