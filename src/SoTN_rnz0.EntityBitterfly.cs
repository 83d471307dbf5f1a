/*
 * Advances one entity, pointed to by A0, through a state machine keyed on the halfword at offset
 * 44, with a second counter at offset 46 for sub-steps. Before the dispatch, flag bit 256 at
 * offset 52 or the low two bits of the byte at offset 72 can force the step to 8 or 4 through
 * SetStep_rnz0. Step 0 initializes the entity and step 2 animates it, moves it and steers it
 * toward a point read from fixed global addresses. Step 4 plays an animation and returns to step
 * 2, and step 8 runs an animation, a collision wait and a countdown, then spawns a child entity.
 * Every path except the end of step 8 then moves the byte at offset 108 up or down by 16, kept
 * within 0..160.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public static partial class SoTN_rnz0 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityBitterfly(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // S0, S1 and RA are saved at SP+16..24, and every exit, including the early one from step
        // 8, passes through the restore at the end, so the 32-byte adjustment stays balanced.
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        // S0 keeps the entity pointer for the whole routine, because A0 is overwritten with call
        // arguments.
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 256u;
        // Only steps below 8 are forced to 8, so an entity already at step 8 is not restarted.
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 8u;
                c.RA = 2149320272u;
                SetStep_rnz0(c, m);
            }
        }
        // This check comes after the one above, so when both conditions hold, the SetStep_rnz0(4)
        // call is the later one.
        c.V0 = a.ReadU8(c.S0 + 72u);
        c.V0 = c.V0 & 3u;
        if (c.V0 == 0u) {
            c.V0 = 4u;
        }
        else {
            c.V0 = 4u;
            c.V1 = a.ReadU16(c.S0 + 44u);
            if (c.V1 == c.V0) {
                c.A0 = 2u;
                goto label_0;
            }
            c.A0 = 2u;
            c.A0 = 4u;
            c.RA = 2149320316u;
            SetStep_rnz0(c, m);
        }
        // The step is read again after any SetStep_rnz0 call instead of reusing the earlier value.
        // A0 is 2 on both paths into the dispatch and still holds 2 when step 8 compares its
        // sub-step.
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.A0 = 2u;
        label_0: ;
        // Step 2 goes to the steering code and step 0 initializes. Step 1, and any step other than
        // 0, 2, 4 and 8, falls straight to the common tail. The halfword is zero-extended, so the
        // signed compare against 3 only separates 0 and 1 from larger values.
        if (c.V1 == c.A0) {
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
        }
        else {
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto label_8;
                }
            }
            else {
                c.V0 = 4u;
                if (c.V1 == c.V0) {
                    c.V0 = 8u;
                    goto label_3;
                }
                c.V0 = 8u;
                if (c.V1 == c.V0) {
                    c.V0 = 1u;
                    goto label_4;
                }
                c.V0 = 1u;
                goto label_8;
            }
            // Step 0 initializes from the table at 2149056512+2724. It sets bytes 25 and 24 to 8
            // and 48, clears byte 108 so the ramp below starts from zero, sets halfword 18 to 1
            // and moves to step 2.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2724u;
            c.RA = 2149320400u;
            InitializeEntity_rnz0(c, m);
            c.A0 = 2u;
            c.V0 = 8u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 48u;
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 1u;
            a.WriteU8(c.S0 + 108u, (byte)0);
            a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            c.RA = 2149320436u;
            SetStep_rnz0(c, m);
            goto label_8;
        }
        // Step 2 animates with the table at +7436 and calls MoveEntity_rnz0 on every call, then
        // branches on offset 46: 0 steers, 1 checks range, and any other value does nothing more.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7436u;
        c.A1 = c.S0;
        c.RA = 2149320460u;
        AnimateEntity_rnz0(c, m);
        c.RA = 2149320468u;
        MoveEntity_rnz0(c, m);
        c.V1 = a.ReadU16(c.S0 + 46u);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        }
        else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto label_8;
            }
            goto label_2;
        }
        // The target is the halfword pair at 2147942400+13274 and +13278. The offset-6 coordinate
        // has 64 added before it is subtracted, and its difference goes to ratan2 in A0, with the
        // offset-2 difference in A1.
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 6u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274u);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
        c.A1 = (uint)(short)a.ReadU16(c.S0 + 2u);
        c.A0 = c.A0 + 64u;
        c.A0 = c.V0 - c.A0;
        c.A1 = c.V1 - c.A1;
        c.RA = 2149320540u;
        SoTN_main.ratan2(c, m);
        // GetNormalizedAngle_rnz0 receives 8, the current angle at offset 130 and the
        // sign-extended ratan2 result. Its return is stored back at offset 130.
        c.A0 = 8u;
        c.V0 = c.V0 << 16;
        c.A1 = (uint)(short)a.ReadU16(c.S0 + 130u);
        c.A2 = (uint)((int)c.V0 >> 16);
        c.RA = 2149320560u;
        GetNormalizedAngle_rnz0(c, m);
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        a.WriteU16(c.S0 + 130u, (ushort)c.V0);
        c.RA = 2149320576u;
        SoTN_main.rcos(c, m);
        // Shifting left 15 and then arithmetically right 12 scales by 8 and keeps the sign. For
        // example, rcos returning 4096 gives 4096<<15 = 134217728, then >>12 = 32768, which is
        // stored at offset 8.
        c.V0 = c.V0 << 15;
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 130u);
        c.V0 = (uint)((int)c.V0 >> 12);
        a.WriteU32(c.S0 + 8u, c.V0);
        c.RA = 2149320596u;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 15;
        c.V1 = a.ReadU32(c.S0 + 8u);
        c.V0 = (uint)((int)c.V0 >> 12);
        // Offset 20 becomes 1 when the offset-8 value is positive, and 0 when it is zero or
        // negative.
        if ((int)c.V1 <= 0) {
            a.WriteU32(c.S0 + 12u, c.V0);
        }
        else {
            a.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            goto label_1;
        }
        a.WriteU16(c.S0 + 20u, (ushort)0);
        label_1: ;
        c.RA = 2149320640u;
        // The low bit of this call's result, inverted, must equal offset 20 before the X distance
        // is checked. A distance under 32 then switches the sub-step to 1.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028u);
        c.V0 = c.V0 & 1u;
        c.V1 = a.ReadU16(c.S0 + 20u);
        c.A0 = c.V0 ^ 1u;
        if (c.V1 != c.A0) {
            goto label_8;
        }
        c.RA = 2149320668u;
        GetDistanceToPlayerX_rnz0(c, m);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 1u;
            goto label_8;
        }
        c.V0 = 1u;
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        goto label_8;
        // Sub-step 1 holds while the Y distance and then the X distance are both under 81. Failing
        // either one resets the sub-step to 0, so steering resumes.
        label_2: ;
        c.RA = 2149320696u;
        GetDistanceToPlayerY_rnz0(c, m);
        c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
        if (c.V0 != 0u) {
            c.RA = 2149320716u;
            GetDistanceToPlayerX_rnz0(c, m);
            c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
            if (c.V0 != 0u) {
                goto label_8;
            }
        }
        a.WriteU16(c.S0 + 46u, (ushort)0);
        goto label_8;
        // Step 4 plays the table at +7460, and once AnimateEntity_rnz0 returns 0 it sets the step
        // to 2.
        label_3: ;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7460u;
        c.A1 = c.S0;
        c.RA = 2149320752u;
        AnimateEntity_rnz0(c, m);
        if (c.V0 != 0u) {
            goto label_8;
        }
        c.A0 = 2u;
        c.RA = 2149320768u;
        SetStep_rnz0(c, m);
        goto label_8;
        // In step 8, sub-step 0 clears offsets 24, 25, 8 and 12 and advances to 1 in the same
        // call. Sub-steps 0 and 1 then both play the table at +7492, and when that returns 0 they
        // clear offset 128 and advance again, so sub-step 0 can reach 2 in one call.
        label_4: ;
        c.V1 = a.ReadU16(c.S0 + 46u);
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto label_8;
                }
            }
            else {
                if (c.V1 == c.A0) {
                    c.V0 = 3u;
                    goto label_5;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto label_8;
                }
                goto label_7;
            }
            c.V0 = a.ReadU16(c.S0 + 46u);
            a.WriteU8(c.S0 + 25u, (byte)0);
            a.WriteU8(c.S0 + 24u, (byte)0);
            a.WriteU32(c.S0 + 8u, 0u);
            a.WriteU32(c.S0 + 12u, 0u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7492u;
        c.A1 = c.S0;
        c.RA = 2149320884u;
        AnimateEntity_rnz0(c, m);
        if (c.V0 != 0u) {
            goto label_8;
        }
        c.V0 = a.ReadU16(c.S0 + 46u);
        a.WriteU16(c.S0 + 128u, (ushort)0);
        goto label_6;
        // Sub-step 2 waits until bit 0 of UnkCollisionFunc3_rnz0's result is set, then plays sound
        // 1702, loads 24 into offset 128 and advances to sub-step 3.
        label_5: ;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7420u;
        c.RA = 2149320920u;
        UnkCollisionFunc3_rnz0(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            goto label_8;
        }
        c.A0 = 1702u;
        c.RA = 2149320940u;
        PlaySfxPositional_rnz0(c, m);
        c.V0 = a.ReadU16(c.S0 + 46u);
        c.V1 = 24u;
        a.WriteU16(c.S0 + 128u, (ushort)c.V1);
        label_6: ;
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        goto label_8;
        // Only the low 16 bits of the decremented counter are tested, so starting from 24 the
        // spawn happens on the 24th call in this sub-step.
        label_7: ;
        c.V0 = a.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u) {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149321008u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
            // A zero result skips CreateEntityFromEntity_rnz0 and the write at offset 48, but
            // sound 1699 and the final call still run.
            c.S1 = c.V0;
            if (c.S1 == 0u) {
                c.A0 = 2u;
            }
            else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149321032u;
                CreateEntityFromEntity_rnz0(c, m);
                c.V0 = 2u;
                a.WriteU16(c.S1 + 48u, (ushort)c.V0);
            }
            c.A0 = 1699u;
            c.RA = 2149321048u;
            PlaySfxPositional_rnz0(c, m);
            c.A0 = c.S0;
            c.RA = 2149321056u;
            // This path jumps past the offset-108 ramp, so that byte is left unchanged on the
            // spawning call.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            goto label_11;
        }
        label_8: ;
        // The ramp runs only while flag bit 256 is clear. If either global word at
        // 2147942400+13280 or +13284 is nonzero, the byte drops by 16 and clamps at 0 (10 becomes
        // 0). If both are zero, it rises by 16 and clamps at 160 (150 becomes 160).
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 13280u);
            c.A0 = a.ReadU8(c.S0 + 108u);
            if (c.V0 == 0u) {
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 13284u);
                if (c.V0 == 0u) {
                    goto label_9;
                }
            }
            c.A0 = c.A0 - 16u;
            if ((int)c.A0 >= 0) {
                goto label_10;
            }
            c.A0 = 0u;
            goto label_10;
            label_9: ;
            c.A0 = c.A0 + 16u;
            c.V0 = (uint)((int)c.A0 < 161 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = 160u;
            }
            label_10: ;
            a.WriteU8(c.S0 + 108u, (byte)c.A0);
        }
        label_11: ;
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
