/*
 * Entity update routines that work on an entity record passed in A0, reading and writing its
 * fields by byte offset through PSMemory, with CpuContext registers carrying arguments, results
 * and saved values. func_801ADBE8 runs a per-call state machine keyed on the halfword at +44, with
 * a sub-step at +46. At its transitions it passes numbers matching its own step values (2 to 6) to
 * func_801A6BB8, and it also spawns further entities. func_801AE334 copies position, facing and
 * table-driven values from the entity 188 bytes below it, and func_801AE414 advances +12 by a
 * growing rate. RLIB_ApproachTarget moves a signed 16-bit value toward a target by a fixed step.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

unsafe static partial class SoTN_rlib {
    /// <summary>
    /// Updates the entity at A0 once per call. Step 0 initializes and falls into 1, which waits on
    /// a collision test. Step 2 animates and checks range, 3 and 4 drive horizontal motion through
    /// sub-steps at +46, 5 plays an animation, and 6 spawns entities and then destroys itself. Step
    /// 255 edits the value at +86 from bits of a global halfword; any other step does nothing.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801ADBE8(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // Reserves a 40-byte frame and saves S0 to S3 and RA, which the epilogue at L18_801ADF1C
        // restores, so every exit path jumps there. S1 keeps the entity pointer across all calls.
        c.SP -= 40u;
        a.WriteU32(c.SP + 20u, (uint)c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 32u, (uint)c.RA);
        a.WriteU32(c.SP + 28u, (uint)c.S3);
        a.WriteU32(c.SP + 24u, (uint)c.S2);
        a.WriteU32(c.SP + 16u, (uint)c.S0);
        // When bit 256 of the word at +52 is set and the step is not already 6, two sounds play,
        // +60 is cleared and 6 is passed to func_801A6BB8. The step is then reread rather than
        // reused.
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0u) {
            c.V0 = 6u;
            goto L0_801ADC38;
        }
        c.V0 = 6u;
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 == c.V0) {
            c.V0 = 3u;
            goto L1_801ADC50;
        }
        c.V0 = 3u;
        c.A0 = 1842u;
        c.RA = 0x801ADC30;
        RLIB_PlaySfxPositional(c, m);
        a.WriteU16(c.S1 + 60u, (ushort)0);
        c.A0 = 1684u;
        c.RA = 0x801ADC3C;
        RLIB_PlaySfxPositional(c, m);
        c.A0 = 6u;
        c.RA = 0x801ADC44;
        func_801A6BB8(c, m);
        L0_801ADC38:
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = 3u;
        L1_801ADC50:
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            goto L5_801ADD2C;
        }
        c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 1u;
            goto LA0_801ADC4C;
        }
        c.V0 = 1u;
        c.V0 = 5u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
            goto L13_801ADD6C;
        }
        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 6u;
            goto L6_801ADD84;
        }
        c.V0 = 6u;
        if (c.V1 == c.V0) {
            c.V0 = 255u;
            goto L15_801ADE44;
        }
        c.V0 = 255u;
        if (c.V1 != c.V0) {
            goto L18_801ADF1C;
        }
        goto L17_801ADE5C;
        LA0_801ADC4C:
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L2_801ADC56;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0u) {
            goto L3_801ADCF0;
        }
        // Here the step is below 2 and not 1, so only 0 reaches initialization. The created entity
        // goes at S1+188, the same offset func_801AE334 subtracts to reach its source entity.
        if (c.V1 != 0u) {
            goto L18_801ADF1C;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1600;
        c.RA = 0x801ADCB8;
        RLIB_InitializeEntity(c, m);
        c.A0 = 29u;
        c.A1 = c.S1 + 188u;
        c.RA = 0x801ADCC4;
        RLIB_CreateEntityFromCurrentEntity(c, m);
        // Step 0 falls through into step 1 on the same call, and bit 0 of the collision result
        // leads to passing 2.
        L2_801ADC56:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5968;
        c.RA = 0x801ADCD4;
        RLIB_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0u) {
            goto L18_801ADF1C;
        }
        c.A0 = 2u;
        c.RA = 0x801ADCE8;
        func_801A6BB8(c, m);
        goto L18_801ADF1C;
        L3_801ADCF0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6080;
        c.A1 = c.S1;
        c.RA = 0x801ADD00;
        RLIB_AnimateEntity(c, m);
        // The low bit from RLIB_GetSideToPlayer is the facing at +20, later compared with +132 and
        // with the global halfword at 13292. A distance below 96 passes 3.
        c.RA = 0x801ADD08;
        RLIB_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.RA = 0x801ADD14;
        RLIB_GetDistanceToPlayerX(c, m);
        c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
        if (c.V0 != 0u) {
            goto L14_801ADF34;
        }
        goto L18_801ADF1C;
        L5_801ADD2C:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5992;
        c.A1 = c.S1;
        c.RA = 0x801ADD38;
        RLIB_AnimateEntity(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5984;
        c.RA = 0x801ADD48;
        RLIB_UnkCollisionFunc2(c, m);
        c.V0 = c.V0 & 96;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU32(c.S1 + 0u);
            c.V1 = a.ReadU32(c.S1 + 8u);
            c.V0 = c.V0 - c.V1;
            a.WriteU32(c.S1 + 0u, (uint)c.V0);
        }
        // The speed at +8 becomes +49152 when +20 equals the byte at +132, and -49152 otherwise:
        // 4294901760 | 16384 is 4294918144, which is -49152 as an int.
        c.V1 = a.ReadU16(c.S1 + 20u);
        c.V0 = a.ReadU8(c.S1 + 132u);
        if (c.V1 == c.V0) {
            goto LB6_801ADCDC;
        }
        c.V0 = 4294901760u;
        c.V0 = c.V0 | 16384;
        goto L6_801ADCE0;
        LB6_801ADCDC:
        c.V0 = 4294901760u;
        c.V0 = 49152u;
        L6_801ADCE0:
        a.WriteU32(c.S1 + 8u, (uint)c.V0);
        // A nonzero +132 cuts the speed by a quarter, with the quarter rounded toward zero by
        // adding 3 before the arithmetic shift. This turns 49152 into 36864 and -49152 into
        // -36864.
        c.V0 = a.ReadU8(c.S1 + 132u);
        if (c.V0 == 0u) {
            goto LB12_801ADD14;
        }
        c.V1 = a.ReadU32(c.S1 + 8u);
        c.V0 = c.V1;
        if ((int)c.V1 < 0) {
            c.V0 = c.V1 + 3u;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.V1 - c.V0;
        a.WriteU32(c.S1 + 8u, (uint)c.V0);
        LB12_801ADD14:
        c.V1 = a.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L_801ADE1C;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                goto L12_801ADEF0;
            }
            goto L_801ADEB8;
        }
        if (c.V1 != 0u) {
            goto L12_801ADEF0;
        }
        c.RA = 0x801ADE00;
        RLIB_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V0 = 1u;
        a.WriteU8(c.S1 + 132u, (byte)(uint)c.V0);
        c.V0 = a.ReadU16(c.S1 + 46u);
        c.V1 = 96u;
        a.WriteU16(c.S1 + 130u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        L_801ADE1C:
        c.RA = 0x801ADE2C;
        RLIB_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V1 = 2147942400u;
        c.V1 = a.ReadU16(c.V1 + 13292);
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V1 != c.V0) {
            c.V0 = a.ReadU16(c.S1 + 130u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 130u, (ushort)c.V0);
        }
        c.RA = 0x801ADE64;
        RLIB_GetDistanceToPlayerX(c, m);
        c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 13292);
            c.V0 = a.ReadU16(c.S1 + 20u);
            c.A0 = 4u;
            if (c.V1 == c.V0) {
                goto L11_801ADF0C;
            }
        }
        // +130 is read sign-extended, and reaching 0 advances the sub-step. A distance below 40
        // then passes 5 through LA8_801ADF30.
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 130u);
        if (c.V0 == 0u) {
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        }
        c.RA = 0x801ADEB0;
        RLIB_GetDistanceToPlayerX(c, m);
        c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
        goto LA8_801ADF30;
        L_801ADEB8:
        c.RA = 0x801ADEC0;
        RLIB_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
        a.WriteU8(c.S1 + 132u, (byte)0);
        c.RA = 0x801ADED4;
        RLIB_GetDistanceToPlayerX(c, m);
        c.V0 = (uint)((int)c.V0 < 161 ? 1 : 0);
        c.A0 = 2u;
        if (c.V0 != 0u) {
            goto L12_801ADEF0;
        }
        goto L11_801ADF0C;
        L6_801ADD84:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5992;
        c.A1 = c.S1;
        c.RA = 0x801ADEF8;
        RLIB_AnimateEntity(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5984;
        c.RA = 0x801ADF08;
        RLIB_UnkCollisionFunc2(c, m);
        c.V0 = c.V0 & 96;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU32(c.S1 + 0u);
            c.V1 = a.ReadU32(c.S1 + 8u);
            c.V0 = c.V0 - c.V1;
            a.WriteU32(c.S1 + 0u, (uint)c.V0);
        }
        c.RA = 0x801ADF30;
        RLIB_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
        // When the global halfword matches the facing, +130 resets to 32 and +132 is cleared.
        // Otherwise +130 counts down with +132 set, and reaching 0 passes 3.
        c.V1 = 2147942400u;
        c.V1 = a.ReadU16(c.V1 + 13292);
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V1 == c.V0) {
            c.V0 = 32u;
            a.WriteU16(c.S1 + 130u, (ushort)c.V0);
            a.WriteU8(c.S1 + 132u, (byte)0);
            goto LA1_801ADE10;
        }
        c.V0 = 32u;
        c.V0 = a.ReadU16(c.S1 + 130u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 130u, (ushort)c.V0);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 130u);
        c.V0 = 1u;
        a.WriteU8(c.S1 + 132u, (byte)(uint)c.V0);
        if (c.V1 == 0u) {
            goto L14_801ADF34;
        }
        LA1_801ADE10:
        c.V1 = a.ReadU16(c.S1 + 20u);
        c.V0 = a.ReadU8(c.S1 + 132u);
        if (c.V1 == c.V0) {
            goto LB7_801ADFBC;
        }
        c.V0 = 4294901760u;
        c.V0 = c.V0 | 16384;
        goto L8_801ADFC0;
        LB7_801ADFBC:
        c.V0 = 4294901760u;
        c.V0 = 49152u;
        L8_801ADFC0:
        a.WriteU32(c.S1 + 8u, (uint)c.V0);
        c.V0 = a.ReadU8(c.S1 + 132u);
        if (c.V0 == 0u) {
            goto LB13_801ADFF4;
        }
        c.V1 = a.ReadU32(c.S1 + 8u);
        c.V0 = c.V1;
        if ((int)c.V1 < 0) {
            c.V0 = c.V1 + 3u;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.V1 - c.V0;
        a.WriteU32(c.S1 + 8u, (uint)c.V0);
        LB13_801ADFF4:
        c.V1 = a.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L_801AE02C;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                goto L12_801ADEF0;
            }
            goto L9_801AE098;
        }
        if (c.V1 != 0u) {
            goto L12_801ADEF0;
        }
        c.RA = 0x801AE018;
        RLIB_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 46u);
        c.V1 = 48u;
        a.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        L_801AE02C:
        c.V0 = a.ReadU32(c.S1 + 8u);
        c.A0 = 2147745792u;
        c.A0 = a.ReadU32(c.A0 - 13928);
        c.V1 = c.V0 >> 31;
        c.V1 = c.V0 + c.V1;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V0 = c.V0 - c.V1;
        // +82 increments only when bit 0 of the global word read at base-13928 is set.
        c.A0 = c.A0 & 1;
        a.WriteU32(c.S1 + 8u, (uint)c.V0);
        if (c.A0 != 0u) {
            c.V0 = a.ReadU16(c.S1 + 82u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 82u, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        // Shifting left 16 tests only the low halfword, so the sub-step advances when the stored
        // counter becomes 0.
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u) {
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        }
        L9_801AE098:
        c.RA = 0x801AE0A0;
        RLIB_GetDistanceToPlayerX(c, m);
        // A distance below 64 passes 5; otherwise control goes to the shared check.
        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
        LA8_801ADF30:
        c.A0 = 5u;
        if (c.V0 == 0u) {
            goto L12_801ADEF0;
        }
        L11_801ADF0C:
        c.RA = 0x801AE0B4;
        func_801A6BB8(c, m);
        L12_801ADEF0:
        c.V0 = a.ReadU8(c.S1 + 72u);
        c.V0 = c.V0 & 3;
        if (c.V0 == 0u) {
            goto L18_801ADF1C;
        }
        c.RA = 0x801AE0D0;
        RLIB_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        a.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.A0 = 5u;
        c.RA = 0x801AE0E0;
        func_801A6BB8(c, m);
        goto L18_801ADF1C;
        L13_801ADD6C:
        c.V1 = a.ReadU32(c.S1 + 80u);
        c.V0 = 6u;
        if (c.V1 == c.V0) {
            c.A0 = 1734u;
            c.RA = 0x801AE100;
            RLIB_PlaySfxPositional(c, m);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6008;
        c.A1 = c.S1;
        c.RA = 0x801AE110;
        RLIB_AnimateEntity(c, m);
        if (c.V0 != 0u) {
            goto L18_801ADF1C;
        }
        L14_801ADF34:
        c.A0 = 3u;
        c.RA = 0x801AE120;
        func_801A6BB8(c, m);
        goto L18_801ADF1C;
        L15_801ADE44:
        c.V1 = a.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 != 0u) {
            if (c.V1 != c.V0) {
                goto L18_801ADF1C;
            }
            goto L16_801ADEE4;
        }
        // An entity is allocated only when the low two bits of the global word read at base-13928
        // are 0.
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 3;
        if (c.V0 == 0u) {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801AE170;
            RLIB_AllocEntity(c, m);
            c.S0 = c.V0;
            c.A0 = 6u;
            if (c.S0 != 0u) {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801AE188;
                Dispatcher.Call(c, m, 0x801A524C);
                c.RA = 0x801AE190;
                Random_rlib(c, m);
                // The spawned entity's halfwords at +2 and +6 are moved by 32 minus a masked
                // random value. rand & 47 gives offsets from -15 to +32, and rand & 63 gives -31
                // to +32.
                c.V1 = a.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 47;
                c.V1 = c.V1 + 32u;
                c.V1 = c.V1 - c.V0;
                a.WriteU16(c.S0 + 2u, (ushort)c.V1);
                c.RA = 0x801AE1A8;
                Random_rlib(c, m);
                c.V1 = a.ReadU16(c.S0 + 6);
                c.V0 = c.V0 & 63;
                c.V1 = c.V1 + 32u;
                c.V1 = c.V1 - c.V0;
                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            }
        }
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 13928);
        c.V0 = c.V0 & 7;
        // The sound plays only when the low three bits of the same global word are 0.
        if (c.V0 == 0u) {
            c.A0 = 1681u;
            c.RA = 0x801AE1DC;
            RLIB_PlaySfxPositional(c, m);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6056;
        c.A1 = c.S1;
        c.RA = 0x801AE1EC;
        RLIB_AnimateEntity(c, m);
        // The sub-step advances once the animation returns 0.
        if (c.V0 != 0u) {
            goto L18_801ADF1C;
        }
        c.V0 = a.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        goto L18_801ADF1C;
        L16_801ADEE4:
        c.A0 = 1738u;
        c.RA = 0x801AE210;
        RLIB_PlaySfxPositional(c, m);
        // Spawns up to six entities with S2 running 0 to 5, storing each index at the child's +48
        // and copying this entity's facing. A failed allocation skips that index without retrying.
        c.S2 = 0u;
        c.S3 = 2148007936u;
        c.S3 = c.S3 - 10152;
        c.A0 = c.S3;
        LOOP_801ADF4C:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = c.S3 + 6016;
        c.RA = 0x801AE228;
        RLIB_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 30u;
        if (c.S0 != 0u) {
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801AE240;
            Dispatcher.Call(c, m, 0x801A524C);
            a.WriteU16(c.S0 + 48u, (ushort)c.S2);
            c.V0 = a.ReadU16(c.S1 + 20u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        }
        c.S2 = c.S2 + 1u;
        c.V0 = (uint)((int)c.S2 < 6 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = c.S3;
            goto LOOP_801ADF4C;
        }
        c.A0 = c.S3;
        // A0 is reloaded with S1 because the destroy call takes this entity in A0.
        c.A0 = c.S1;
        c.RA = 0x801AE268;
        DestroyEntity_rlib(c, m);
        goto L18_801ADF1C;
        L17_801ADE5C:
        c.A1 = (uint)(short)a.ReadU16(c.S1 + 86u);
        c.A0 = 2149187584u;
        c.A0 = c.A0 + 2100;
        c.RA = 0x801AE284;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472u;
        c.V0 = a.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 128;
        if (c.V0 == 0u) {
            a.WriteU16(c.S1 + 48u, (ushort)0);
            goto L18_801AE094;
        }
        c.V0 = a.ReadU16(c.S1 + 48u);
        if (c.V0 != 0u) {
            goto L18_801ADF1C;
        }
        c.V0 = a.ReadU16(c.S1 + 86u);
        c.V1 = a.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 + 1u;
        c.V1 = c.V1 | 1u;
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
        a.WriteU16(c.S1 + 48u, (ushort)c.V1);
        L18_801AE094:
        c.V0 = 2148073472u;
        c.V0 = a.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 32;
        if (c.V0 == 0u) {
            a.WriteU16(c.S1 + 46u, (ushort)0);
            goto L18_801ADF1C;
        }
        c.V0 = a.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u) {
            goto L18_801ADF1C;
        }
        c.V0 = a.ReadU16(c.S1 + 86u);
        c.V1 = a.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 - 1u;
        c.V1 = c.V1 | 1u;
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
        a.WriteU16(c.S1 + 46u, (ushort)c.V1);
        L18_801ADF1C:
        c.RA = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Keeps this entity aligned with the entity 188 bytes below it in memory. Step 0 initializes
    /// and falls into step 1, and any other step does nothing.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801AE334(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, (uint)c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, (uint)c.RA);
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == 0u) {
            goto L1_801AE364;
        }
        if (c.V1 != c.V0) {
            goto L1_801AE400;
        }
        goto L_801AE388;
        L1_801AE364:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1612;
        c.RA = 0x801AE374;
        RLIB_InitializeEntity(c, m);
        L_801AE388:
        c.V1 = a.ReadU16(c.S0 - 168u);
        c.V0 = (uint)(short)a.ReadU16(c.S0 - 102u);
        c.A0 = a.ReadU32(c.S0 - 188u);
        c.A1 = a.ReadU32(c.S0 - 184u);
        a.WriteU16(c.S0 + 20u, (ushort)c.V1);
        a.WriteU32(c.S0 + 0u, (uint)c.A0);
        a.WriteU32(c.S0 + 4u, (uint)c.A1);
        // The source's +86, sign-extended, indexes a byte table at base+6148. That byte times 4
        // selects a 4-byte record at base+6116, so a byte of 2 reads the record at base+6124.
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU8(c.At + 6148);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 6116;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = a.ReadU8(c.V1 + 0u);
        c.V1 = c.V1 + 1u;
        // Shifting left and then arithmetic right by 24 sign-extends the byte, so 0xF0 is stored
        // as -16.
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S0 + 16u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1 + 0u);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S0 + 18u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1 + 0u);
        a.WriteU8(c.S0 + 70u, (byte)(uint)c.V0);
        c.V0 = a.ReadU8(c.V1 + 1u);
        // When the source's +38 is not 28, this entity destroys itself after copying this call's
        // values.
        c.V1 = a.ReadU16(c.S0 - 150u);
        a.WriteU8(c.S0 + 71u, (byte)(uint)c.V0);
        c.V0 = 28u;
        if (c.V1 == c.V0) {
            goto L1_801AE400;
        }
        c.A0 = c.S0;
        c.RA = 0x801AE400;
        DestroyEntity_rlib(c, m);
        L1_801AE400:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Moves the entity along +12 at a rate held at +156. The rate grows by a word from a table at
    /// base+6092 indexed by +48 times 4. Step 0 initializes, sets +86 to +48 plus 28 and falls into
    /// step 1.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801AE414(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, (uint)c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, (uint)c.RA);
        c.V1 = a.ReadU16(c.S0 + 46u);
        c.V0 = 1u;
        if (c.V1 == 0u) {
            goto L_801AE448;
        }
        if (c.V1 != c.V0) {
            goto L1_801AE4D4;
        }
        goto L_801AE44C;
        L_801AE448:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1624;
        c.RA = 0x801AE454;
        RLIB_InitializeEntity(c, m);
        c.V0 = a.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 + 28u;
        a.WriteU16(c.S0 + 86u, (ushort)c.V0);
        L_801AE44C:
        c.RA = 0x801AE46C;
        func_801A632C(c, m);
        // +12 advances by the old rate before the rate grows. With +156 at 0 and a table value k,
        // three calls move +12 by 0, k and 2k, for 3k in total.
        c.V0 = a.ReadU32(c.S0 + 12u);
        c.A0 = a.ReadU32(c.S0 + 156u);
        c.V1 = a.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 2;
        a.WriteU32(c.S0 + 12u, (uint)c.V0);
        c.V0 = a.ReadU32(c.S0 + 156u);
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V1 = a.ReadU32(c.At + 6092);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.S0 + 156u, (uint)c.V0);
        L1_801AE4D4:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Moves the signed 16-bit value at A0 toward the target in A1 by the step in A2. If the
    /// distance is below the step, the value snaps to the target and V0 is 1; otherwise it moves
    /// one step and V0 is 0. For value 10, target 3 and step 4, the distance is 7, giving 6 and 0.
    /// The next call has distance 3, stores 3 and returns 1.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RLIB_ApproachTarget(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 16u;
        c.A3 = (uint)(short)a.ReadU16(c.A0 + 0);
        c.T1 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.A3 - c.A1;
        // A distance equal to the step lands exactly on the target but still returns 0, and a step
        // of 0 never changes the value.
        if ((int)c.V1 >= 0) {
            goto L_801AE4FC;
        }
        c.V1 = 0u - c.V1;
        L_801AE4FC:
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        c.T0 = c.A3;
        if (c.V1 == 0u) {
            goto L1_801AE51C;
        }
        a.WriteU16(c.A0 + 0u, (ushort)c.T1);
        c.V0 = 1u;
        goto L1_801AE572;
        L1_801AE51C:
        c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.T0 - c.A2;
            goto L1_801AE540;
        }
        c.V0 = c.T0 - c.A2;
        a.WriteU16(c.A0 + 0u, (ushort)c.V0);
        L1_801AE540:
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 0);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.A2 + c.V1;
            goto L1_801AE564;
        }
        c.V0 = c.A2 + c.V1;
        a.WriteU16(c.A0 + 0u, (ushort)c.V0);
        L1_801AE564:
        c.V0 = 0u;
        L1_801AE572:
        c.SP = c.SP + 16u;
    }
}
