/*
 * Runs one update of a four-step state machine held in the halfword at 0x80076306, working only on
 * the emulated registers in c and fixed addresses in m. Step 0 slows and clamps the signed words
 * at 0x800762E0 and 0x800762E4 (called E0 and E4 below) and waits on a counter before moving to
 * step 1. Step 1 either slows down or moves to step 2, which turns the direction bits into target
 * values for E0 and E4. Step 3 is a timed phase that ends through BO4_BatFormFinished, and most
 * paths finish in L_Common, which moves the counter at 0x801D4A1C one step toward zero.
 */
using System;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO4_ControlBatForm(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Every memory access goes through the PSMemory view, so the cast throws
            // InvalidCastException if m is a different IMemory implementation.
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 32-byte frame and stores RA, S1 and S0 at offsets 0x18, 0x14 and 0x10, so
            // the calls below may change them. L_Exit reloads them from the same slots.
            c.SP -= 0x20U;
            mem.WriteU32(c.SP + 0x18U, c.RA);
            mem.WriteU32(c.SP + 0x14U, c.S1);
            mem.WriteU32(c.SP + 0x10U, c.S0);
            // Before each call, RA gets the address just after that call as its link value. The
            // same pattern is used for every call below.
            c.RA = 0x801C8238U;
            BO4_BatFormFinished(c, m);
            // A nonzero result ends the update at once and returns V0 = 4. None of the steps below
            // run.
            if (c.V0 != 0U) { c.V0 = 0x00000004U; goto L_Exit; }
            c.V0 = 0x00000004U;
            c.V1 = 0x801D0000U;
            c.V1 = mem.ReadU32(c.V1 + 0x4D38U);
            c.At = 0x80070000U;
            // The byte at 0x800762F1 gets 4 and the halfword at 0x800762FA is cleared on every
            // update that gets this far.
            mem.WriteU8(c.At + 0x62F1U, (byte)c.V0);
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x62FAU, (ushort)0);
            // S0 keeps the four direction bits (mask 0xF000) of the word at 0x801D4D38, and S1
            // keeps its 0x40 bit. They are held in saved registers so their values survive every
            // call that follows.
            c.S0 = c.V1 & 0xF000U;
            c.S1 = c.V1 & 0x0040U;
            c.RA = 0x801C8264U;
            CheckWingSmashInput_bo4(c, m);
            // The block below runs only when CheckWingSmashInput_bo4 returns nonzero and the step
            // is also nonzero, so it never starts from step 0.
            if (c.V0 == 0U) goto L_CheckState;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU16(c.V0 + 0x6306U);
            if (c.V0 == 0U) goto L_CheckState;
            c.A0 = 0x000000C6U;
            c.RA = 0x801C8288U;
            SetDopplegangerAnim_bo4(c, m);
            c.A0 = 0x00060000U;
            c.RA = 0x801C8290U;
            SetSpeedX_bo4(c, m);
            c.A1 = 0x005C0000U;
            c.A1 |= 0x002CU;
            c.A0 = 0x80070000U;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48U);
            c.V0 = 0x00000003U;
            c.At = 0x80070000U;
            // Forces the step to 3, so the dispatch at L_CheckState goes to L_Leaving during this
            // same call.
            mem.WriteU16(c.At + 0x6306U, (ushort)c.V0);
            c.A2 = 0x00000000U;
            c.RA = 0x801C82B4U;
            BO4_CreateEntFactoryFromEntity(c, m);
            c.A1 = 0x00000043U;
            c.A0 = 0x80070000U;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48U);
            c.A2 = 0x00000000U;
            c.RA = 0x801C82C8U;
            BO4_CreateEntFactoryFromEntity(c, m);
            c.V0 = 0x00000040U;
            c.At = 0x801D0000U;
            // Loads the countdown at 0x801D3D40 with 0x40. Because L_LeaveCountdown decrements it
            // once per update, including this one, the 64th update brings it to 0.
            mem.WriteU32(c.At + 0x3D40U, c.V0);
            L_CheckState:
            c.A0 = 0x80070000U;
            // A0 keeps pointing at the step halfword. L_State1Count increments it through A0
            // without reloading the address.
            c.A0 += 0x6306U;
            c.V1 = mem.ReadU16(c.A0);
            c.V0 = 0x00000001U;
            // Dispatches on the step: 0 goes to L_State0, 1 to L_State1, 2 to L_Flying and 3 to
            // L_Leaving. Any larger value goes straight to L_Common. V0 is set the same way
            // whether or not the branch is taken.
            if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 2) ? 1U : 0U; goto L_State1; }
            c.V0 = ((int)c.V1 < 2) ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.V0 = 0x00000022U;
                // V0 = 0x22 is the value that L_State0 compares with the halfword at 0x80076EBE.
                if (c.V1 == 0U) goto L_State0;
                goto L_Common;
            }
            c.V0 = 0x00000002U;
            if (c.V1 == c.V0) { c.V0 = 0x00000003U; goto L_Flying; }
            c.V0 = 0x00000003U;
            if (c.V1 != c.V0) goto L_Common;
            goto L_Leaving;

            L_State0:
            c.V1 = 0x80070000U;
            c.V1 = mem.ReadU16(c.V1 + 0x6EBEU);
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x62F6U, (ushort)0);
            c.At = 0x801D0000U;
            mem.WriteU16(c.At + 0x4DB8U, (ushort)0);
            c.At = 0x801D0000U;
            mem.WriteU16(c.At + 0x4DB6U, (ushort)0);
            c.At = 0x801D0000U;
            mem.WriteU16(c.At + 0x4DB4U, (ushort)0);
            // If that halfword is not 0x22, the path goes to normal step-0 handling. If it is
            // 0x22, the halfword at 0x80076EC4 decides between L_State0Special and an early exit.
            if (c.V1 != c.V0) { c.V0 = 0x00000005U; goto L_State0Init; }
            c.V0 = 0x00000005U;
            c.V1 = 0x80070000U;
            c.V1 = mem.ReadU16(c.V1 + 0x6EC4U);
            if (c.V1 == c.V0) { c.V0 = (c.V1 < 0x00000003U) ? 1U : 0U; goto L_State0Special; }
            c.V0 = (c.V1 < 0x00000003U) ? 1U : 0U;
            // A value of 3 or more that is not 5 leaves at once with V0 = 3. For example, 4 exits
            // here.
            if (c.V0 == 0U) { c.V0 = 0x00000003U; goto L_Exit; }
            c.V0 = 0x00000003U;
            c.At = 0x801D0000U;
            mem.WriteU16(c.At + 0x4DB6U, (ushort)0);
            c.At = 0x80070000U;
            // A value below 3 (for example 1) clears 0x801D4DB6, is raised to 3, and exits. The
            // next update with the same 0x22 then takes the early exit above.
            mem.WriteU16(c.At + 0x6EC4U, (ushort)c.V0);
            goto L_Exit;

            L_State0Special:
            c.A0 = c.A0 + 0xB92U;
            c.RA = 0x801C838CU;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B9DD4U);
            c.A0 = 0x000000C3U;
            c.RA = 0x801C8394U;
            SetDopplegangerAnim_bo4(c, m);
            goto L_StartFlight;

            L_State0Init:
            c.V0 = 0x801D0000U;
            c.V0 = mem.ReadU16(c.V0 + 0x4DD6U);
            // The counter at 0x801D4DD6 gates a one-time setup. When it is 0, this path spawns
            // 0x20002C, calls BO4_func_8010FAF4 and sets the counter to 1. When it is nonzero, the
            // path skips straight to slowing down.
            if (c.V0 != 0U) { c.A1 = 0x00200000U; goto L_State0Decelerate; }
            c.A1 = 0x00200000U;
            c.A1 |= 0x002CU;
            c.A0 = 0x80070000U;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48U);
            c.A2 = 0x00000000U;
            c.RA = 0x801C83C4U;
            BO4_CreateEntFactoryFromEntity(c, m);
            c.RA = 0x801C83CCU;
            BO4_func_8010FAF4(c, m);
            c.V0 = 0x801D0000U;
            c.V0 = mem.ReadU16(c.V0 + 0x4DD6U);
            c.V0 = c.V0 + 0x00000001U;
            c.At = 0x801D0000U;
            mem.WriteU16(c.At + 0x4DD6U, (ushort)c.V0);
            L_State0Decelerate:
            c.A0 = 0x00000480U;
            c.RA = 0x801C83ECU;
            DecelerateX_bo4(c, m);
            c.A0 = 0x00000480U;
            c.RA = 0x801C83F4U;
            DecelerateY_bo4(c, m);
            c.A0 = 0x00010000U;
            c.V1 = 0x80070000U;
            c.V1 = mem.ReadU32(c.V1 + 0x62E4U);
            c.A0 |= 0x00004000U;
            // Takes the absolute value of E4 so it can be compared with the limit 0x14000 held in
            // A0.
            c.V0 = c.V1;
            if ((int)c.V1 < 0) c.V0 = 0U - c.V0;
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1U : 0U;
            if (c.V0 == 0U) goto L_State0Anim;
            // An E4 beyond ±0x14000 is clamped while keeping its sign. For example, E4 = -0x20000
            // is not positive and becomes 0xFFFEC000 (-0x14000), and E4 = 0x18000 becomes 0x14000.
            if ((int)c.V1 > 0)
            {
                c.V0 = 0xFFFE0000U;
                c.At = 0x80070000U;
                mem.WriteU32(c.At + 0x62E4U, c.A0);
                goto L_State0Anim;
            }
            c.V0 = 0xFFFE0000U;
            c.V0 |= 0x0000C000U;
            c.At = 0x80070000U;
            mem.WriteU32(c.At + 0x62E4U, c.V0);
            L_State0Anim:
            c.A0 = 0x000000CAU;
            c.RA = 0x801C8448U;
            SetDopplegangerAnim_bo4(c, m);
            c.V0 = 0x0000820DU;
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x62EEU, (ushort)c.V0);
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU16(c.V0 + 0x632EU);
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 0x3B0EU;
            // Copies the halfword at 0x8007632E to 0x80183B0E. A0 keeps that address so the
            // counter-2 branch can overwrite it with 6.
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V1 = 0x801D0000U;
            c.V1 = mem.ReadU16(c.V1 + 0x4DD6U);
            c.V0 = 0x00000001U;
            // A counter of 1 exits with V0 = 2. A counter of 2 writes 0x8002 (the low half of
            // 0xFFFF8002) to 0x8007632C and 6 to 0x80183B0E, then exits. Any other nonzero value
            // falls into L_StartFlight.
            if (c.V1 == c.V0) { c.V0 = 0x00000002U; goto L_Exit; }
            c.V0 = 0x00000002U;
            if (c.V1 == c.V0)
            {
                c.V0 = 0xFFFF8002U;
                c.At = 0x80070000U;
                mem.WriteU16(c.At + 0x632CU, (ushort)c.V0);
                c.V0 = 0x00000006U;
                mem.WriteU16(c.A0, (ushort)c.V0);
                goto L_Exit;
            }
            c.V0 = 0xFFFF8002U;
            L_StartFlight:
            c.A0 = 0x000000C3U;
            c.RA = 0x801C84A0U;
            SetDopplegangerAnim_bo4(c, m);
            c.V0 = 0x00000001U;
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x632AU, (ushort)c.V0);
            c.V0 = 0x00000002U;
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x6328U, (ushort)c.V0);
            c.V0 = 0x00008200U;
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x62EEU, (ushort)c.V0);
            c.RA = 0x801C84CCU;
            BO4_CheckMoveDirection(c, m);
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU16(c.V0 + 0x6306U);
            c.V0 = c.V0 + 0x00000001U;
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x6306U, (ushort)c.V0);
            goto L_Common;

            L_State1:
            if (c.S0 == 0U) goto L_State1Hover;
            if (c.S1 != 0U) { c.V0 = 0x000000C3U; goto L_State1Hover; }
            c.V0 = 0x000000C3U;
            c.V1 = 0x80070000U;
            c.V1 = mem.ReadU8(c.V1 + 0x6384U);
            // Only when the byte at 0x80076384 equals 0xC3 is the halfword at 0x80076328 divided
            // by 3. Otherwise it goes directly to the step increment.
            if (c.V1 != c.V0) { c.V1 = 0xAAAA0000U; goto L_State1Count; }
            c.V1 = 0xAAAA0000U;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU16(c.V0 + 0x6328U);
            c.V1 = c.V1 | 0xAAABU;
            // Multiplying by 0xAAAAAAAB and taking HI >> 1 gives floor(x / 3) for any 32-bit x.
            // For example, 9 becomes 3 and 2 becomes 0.
            ulong mult1 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)mult1;
            c.HI = (uint)(mult1 >> 32);
            c.V0 = c.HI;
            c.V0 = c.V0 >> 1;
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x6328U, (ushort)c.V0);
            L_State1Count:
            c.V0 = mem.ReadU16(c.A0);
            c.V0 = c.V0 + 0x00000001U;
            mem.WriteU16(c.A0, (ushort)c.V0);
            goto L_Flying;

            L_State1Hover:
            c.A0 = 0x00000000U;
            c.RA = 0x801C854CU;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8184U);
            goto L_DecelerateX;

            L_Flying:
            c.V0 = 0x00004000U;
            // A held 0x40 bit cancels every direction bit, which leads to L_PadOther and back to
            // step 1.
            if (c.S1 != 0U) c.S0 = 0x00000000U;
            // This decision tree matches S0 exactly against 0x1000, 0x2000, 0x3000, 0x4000,
            // 0x6000, 0x8000, 0x9000 and 0xC000. Every other combination, including 0, 0x5000 and
            // 0xF000, reaches L_PadOther.
            if (c.S0 == c.V0) { c.V0 = (c.S0 < 0x00004001U) ? 1U : 0U; goto L_Pad4000; }
            c.V0 = (c.S0 < 0x00004001U) ? 1U : 0U;
            if (c.V0 == 0U) { c.V0 = 0x00001000U; goto L_PadHigh; }
            c.V0 = 0x00001000U;
            if (c.S0 == c.V0) { c.V0 = (c.S0 < 0x00001001U) ? 1U : 0U; goto L_Pad1000; }
            c.V0 = (c.S0 < 0x00001001U) ? 1U : 0U;
            if (c.V0 != 0U) { c.V0 = 0x00002000U; goto L_PadOther; }
            c.V0 = 0x00002000U;
            if (c.S0 == c.V0) { c.V0 = 0x00003000U; goto L_Pad2000; }
            c.V0 = 0x00003000U;
            if (c.S0 == c.V0) { c.V0 = 0x000000C2U; goto L_Pad3000; }
            c.V0 = 0x000000C2U;
            goto L_PadOther;
            L_PadHigh:
            c.V0 = 0x00008000U;
            if (c.S0 == c.V0) { c.V0 = (c.V0 < c.S0) ? 1U : 0U; goto L_Pad8000; }
            c.V0 = (c.V0 < c.S0) ? 1U : 0U;
            if (c.V0 == 0U)
            {
                c.V0 = 0x00006000U;
                if (c.S0 != c.V0) goto L_PadOther;
                goto L_Pad6000;
            }
            c.V0 = 0x00009000U;
            if (c.S0 == c.V0) { c.V0 = 0x0000C000U; goto L_Pad9000; }
            c.V0 = 0x0000C000U;
            if (c.S0 == c.V0) goto L_PadC000;
            L_PadOther:
            c.A0 = 0x000000C3U;
            c.RA = 0x801C85D8U;
            SetDopplegangerAnim_bo4(c, m);
            c.V0 = 0x00000001U;
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x6306U, (ushort)c.V0);
            goto L_Common;

            L_Pad1000:
            c.A0 = 0xFFFE0000U;
            c.A0 = c.A0 | 0x0000C000U;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 + 0x62E4U);
            c.V1 = 0x000000C2U;
            c.At = 0x80070000U;
            mem.WriteU8(c.At + 0x6384U, (byte)c.V1);
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.A0 = 0x00001200U;
                c.RA = 0x801C861CU;
                DecelerateY_bo4(c, m);
                c.A0 = 0xFFFFFF80U;
                goto L_Steer;
            }
            c.At = 0x80070000U;
            mem.WriteU32(c.At + 0x62E4U, c.A0);
            c.A0 = 0xFFFFFF80U;
            goto L_Steer;

            L_Pad4000:
            c.V0 = 0x801D0000U;
            c.V0 = mem.ReadU32(c.V0 + 0x4D70U);
            c.V0 = c.V0 & 0x00000001U;
            c.V0 = (c.V0 != 0U) ? 0x000000C4U : 0x000000C5U;
            c.At = 0x80070000U;
            mem.WriteU8(c.At + 0x6384U, (byte)c.V0);
            c.V1 = 0x00010000U;
            c.A0 = 0x80070000U;
            c.A0 = c.A0 + 0x62E4U;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = c.V1 | 0x00004000U;
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.A0 = 0x00001200U;
                c.RA = 0x801C8680U;
                DecelerateY_bo4(c, m);
                c.A0 = 0x00000000U;
            }
            else
            {
                mem.WriteU32(c.A0, c.V1);
                c.A0 = 0x00000000U;
            }
            L_Steer:
            c.RA = 0x801C8698U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8184U);
            c.A0 = 0x00001200U;
            c.RA = 0x801C86A0U;
            DecelerateX_bo4(c, m);
            goto L_Common;

            L_Pad2000:
            c.V0 = 0x000000C2U;
            c.At = 0x80070000U;
            mem.WriteU8(c.At + 0x6384U, (byte)c.V0);
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x62ECU, (ushort)0);
            c.A0 = 0x00000180U;
            c.RA = 0x801C86C4U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8184U);
            c.V1 = 0x00010000U;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 + 0x62E0U);
            c.V1 = c.V1 | 0x00004000U;
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0U) goto L_DecelerateX;
            goto L_SetSpeedX;

            L_Pad8000:
            c.V0 = 0x000000C2U;
            c.At = 0x80070000U;
            mem.WriteU8(c.At + 0x6384U, (byte)c.V0);
            c.V0 = 0x00000001U;
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x62ECU, (ushort)c.V0);
            c.A0 = 0x00000180U;
            c.RA = 0x801C8708U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8184U);
            c.V1 = 0xFFFE0000U;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 + 0x62E0U);
            c.V1 = c.V1 | 0x0000C000U;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            if (c.V0 == 0U) goto L_SetSpeedX;
            L_DecelerateX:
            c.A0 = 0x00001200U;
            c.RA = 0x801C872CU;
            DecelerateX_bo4(c, m);
            goto L_DecelerateY;
            L_SetSpeedX:
            c.At = 0x80070000U;
            mem.WriteU32(c.At + 0x62E0U, c.V1);
            L_DecelerateY:
            c.A0 = 0x00001200U;
            c.RA = 0x801C8744U;
            DecelerateY_bo4(c, m);
            goto L_Common;

            L_Pad3000:
            c.At = 0x80070000U;
            mem.WriteU8(c.At + 0x6384U, (byte)c.V0);
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x62ECU, (ushort)0);
            c.A0 = 0x00000080U;
            c.RA = 0x801C8764U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8184U);
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 + 0x62E0U);
            c.V1 = 0x0000E000U;
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
            if (c.V0 == 0U) goto L_DiagonalSetX;
            L_DiagonalDecelerateX:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = 0x00000C00U;
            c.RA = 0x801C8784U;
            DecelerateX_bo4(c, m);
            c.V1 = 0xFFFF0000U;
            goto L_DiagonalUp;
            L_DiagonalSetX:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.At = 0x80070000U;
            mem.WriteU32(c.At + 0x62E0U, c.V1);
            c.V1 = 0xFFFF0000U;
            L_DiagonalUp:
            c.A0 = 0x80070000U;
            c.A0 = c.A0 + 0x62E4U;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = c.V1 | 0x00002000U;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            if (c.V0 != 0U) goto L_DiagonalDecelerateY;
            mem.WriteU32(c.A0, c.V1);
            goto L_Common;

            L_Pad9000:
            c.V0 = 0x000000C2U;
            c.At = 0x80070000U;
            mem.WriteU8(c.At + 0x6384U, (byte)c.V0);
            c.V0 = 0x00000001U;
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x62ECU, (ushort)c.V0);
            c.A0 = 0x00000080U;
            c.RA = 0x801C87DCU;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8184U);
            c.V1 = 0xFFFF0000U;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 + 0x62E0U);
            c.V1 = c.V1 | 0x00002000U;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            if (c.V0 != 0U) goto L_DiagonalDecelerateX;
            goto L_DiagonalSetX;

            L_Pad6000:
            c.V0 = 0x801D0000U;
            c.V0 = mem.ReadU32(c.V0 + 0x4D70U);
            c.V0 = c.V0 & 0x00000001U;
            c.V0 = (c.V0 != 0U) ? 0x000000C4U : 0x000000C5U;
            c.At = 0x80070000U;
            mem.WriteU8(c.At + 0x6384U, (byte)c.V0);
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x62ECU, (ushort)0);
            c.A0 = 0x00000000U;
            c.RA = 0x801C8834U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8184U);
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 + 0x62E0U);
            c.V1 = 0x0000E000U;
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.A0 = 0x00000C00U;
                c.RA = 0x801C8854U;
                DecelerateX_bo4(c, m);
                c.V1 = 0x00010000U;
            }
            else
            {
                c.At = 0x80070000U;
                mem.WriteU32(c.At + 0x62E0U, c.V1);
                c.V1 = 0x00010000U;
            }
            c.A0 = 0x80070000U;
            c.A0 = c.A0 + 0x62E4U;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = c.V1 | 0x0000C000U;
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0U) goto L_DiagonalDecelerateY;
            mem.WriteU32(c.A0, c.V1);
            goto L_Common;

            L_PadC000:
            c.V0 = 0x801D0000U;
            c.V0 = mem.ReadU32(c.V0 + 0x4D70U);
            c.V0 = c.V0 & 0x00000001U;
            c.V0 = (c.V0 != 0U) ? 0x000000C4U : 0x000000C5U;
            c.At = 0x80070000U;
            mem.WriteU8(c.At + 0x6384U, (byte)c.V0);
            c.V0 = 0x00000001U;
            c.At = 0x80070000U;
            mem.WriteU16(c.At + 0x62ECU, (ushort)c.V0);
            c.A0 = 0x00000000U;
            c.RA = 0x801C88C4U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8184U);
            c.V1 = 0xFFFF0000U;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 + 0x62E0U);
            c.V1 = c.V1 | 0x00002000U;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            if (c.V0 != 0U)
            {
                c.A0 = 0x00000C00U;
                c.RA = 0x801C88E8U;
                DecelerateX_bo4(c, m);
                c.V1 = 0x00010000U;
            }
            else
            {
                c.At = 0x80070000U;
                mem.WriteU32(c.At + 0x62E0U, c.V1);
                c.V1 = 0x00010000U;
            }
            c.A0 = 0x80070000U;
            c.A0 = c.A0 + 0x62E4U;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = c.V1 | 0x0000C000U;
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1U : 0U;
            if (c.V0 == 0U) goto L_DiagonalSetY;
            L_DiagonalDecelerateY:
            c.A0 = 0x00000C00U;
            c.RA = 0x801C8920U;
            DecelerateY_bo4(c, m);
            goto L_Common;
            L_DiagonalSetY:
            mem.WriteU32(c.A0, c.V1);
            goto L_Common;

            L_Leaving:
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU16(c.V0 + 0x62ECU);
            if (c.V0 == 0U)
            {
                c.V0 = 0x801D0000U;
                c.V0 = mem.ReadU32(c.V0 + 0x4D70U);
                c.V0 = c.V0 & 0x00000004U;
                if (c.V0 != 0U) { c.V0 = 0x00000008U; goto L_LeaveNow; }
                c.V0 = 0x00000008U;
                goto L_LeaveCountdown;
            }
            c.V0 = 0x801D0000U;
            c.V0 = mem.ReadU32(c.V0 + 0x4D70U);
            c.V0 = c.V0 & 0x00000008U;
            if (c.V0 == 0U) { c.V0 = 0x00000008U; goto L_LeaveCountdown; }
            c.V0 = 0x00000008U;
            L_LeaveNow:
            c.At = 0x801D0000U;
            mem.WriteU32(c.At + 0x4D3CU, c.V0);
            c.RA = 0x801C898CU;
            BO4_BatFormFinished(c, m);
            c.V0 = 0x80040000U;
            c.V0 = mem.ReadU32(c.V0 - 0x3840U);
            c.A0 = 0x00000002U;
            c.RA = 0x801C89A0U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000U;
            c.V0 = mem.ReadU32(c.V0 - 0x3824U);
            c.A0 = 0x00000644U;
            c.RA = 0x801C89B4U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.At = 0x80070000U;
            mem.WriteU32(c.At + 0x62E0U, 0x00000000U);
            c.V0 = 0x00000020U;
            goto L_LeaveDone;
            L_LeaveCountdown:
            c.V0 = 0x801D0000U;
            c.V0 = mem.ReadU32(c.V0 + 0x3D40U);
            c.V0 = c.V0 - 0x00000001U;
            c.At = 0x801D0000U;
            mem.WriteU32(c.At + 0x3D40U, c.V0);
            c.S1 = c.S0 & 0x00001000U;
            if (c.V0 != 0U) goto L_WingSmash;
            c.V0 = 0x00000008U;
            c.At = 0x801D0000U;
            mem.WriteU32(c.At + 0x4D3CU, c.V0);
            c.RA = 0x801C89F8U;
            BO4_BatFormFinished(c, m);
            c.V0 = 0x00000020U;
            L_LeaveDone:
            c.At = 0x801D0000U;
            mem.WriteU32(c.At + 0x4D4CU, c.V0);
            c.At = 0x801D0000U;
            mem.WriteU32(c.At + 0x4D44U, 0x00000000U);
            goto L_Common;

            L_WingSmash:
            c.A0 = 0x00000080U;
            // Holding 0x1000 subtracts 0x2000 from E4 and calls 0x801C8184 with 0x80. Holding
            // 0x4000 adds 0x2000. Holding both applies both changes.
            if (c.S1 != 0U)
            {
                c.V1 = 0x80070000U;
                c.V1 += 0x62E4U;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = c.V0 - 0x00002000U;
                mem.WriteU32(c.V1, c.V0);
                c.RA = 0x801C8A38U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8184U);
            }
            c.V0 = c.S0 & 0x00004000U;
            if (c.V0 != 0U)
            {
                c.V1 = 0x80070000U;
                c.V1 += 0x62E4U;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = c.V0 + 0x00002000U;
                mem.WriteU32(c.V1, c.V0);
            }
            c.V0 = c.S0 & 0x00005000U;
            // Without 0x1000, 0x801C8184 is called with 0x180 instead. If neither 0x1000 nor
            // 0x4000 is held, E4 is slowed by 0x2000.
            if (c.S1 == 0U)
            {
                c.A0 = 0x00000180U;
                c.RA = 0x801C8A6CU;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8184U);
                c.V0 = c.S0 & 0x00005000U;
            }
            if (c.V0 == 0U)
            {
                c.A0 = 0x00002000U;
                c.RA = 0x801C8A80U;
                DecelerateY_bo4(c, m);
            }
            c.V1 = 0x801D0000U;
            c.V1 = mem.ReadU32(c.V1 + 0x4D70U);
            c.V0 = c.V1 & 0x00000800U;
            // With bit 0x800 of 0x801D4D70 set, E4 is forced to 0x60000 when bit 0x400 is the
            // opposite of the flag: clear with the flag at 0, set with the flag at 1. The flags
            // are then reloaded before the 0x8000 check.
            if (c.V0 == 0U) { c.V0 = c.V1 & 0x00008000U; goto L_CheckUpButton; }
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU16(c.V0 + 0x62ECU);
            if (c.V0 == 0U)
            {
                c.V0 = c.V1 & 0x00000400U;
                if (c.V0 != 0U) { c.V0 = 0x00060000U; goto L_ReloadButtons; }
                c.V0 = 0x00060000U;
                goto L_SetDownSpeed;
            }
            c.V0 = c.V1 & 0x00000400U;
            if (c.V0 != 0U) { c.V0 = 0x00060000U; goto L_SetDownSpeed; }
            c.V0 = c.V1 & 0x00008000U;
            goto L_CheckUpButton;
            L_SetDownSpeed:
            c.At = 0x80070000U;
            mem.WriteU32(c.At + 0x62E4U, c.V0);
            L_ReloadButtons:
            c.V1 = 0x801D0000U;
            c.V1 = mem.ReadU32(c.V1 + 0x4D70U);
            c.V0 = c.V1 & 0x00008000U;
            L_CheckUpButton:
            if (c.V0 == 0U) goto L_ClampSpeed;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU16(c.V0 + 0x62ECU);
            if (c.V0 == 0U)
            {
                c.V0 = c.V1 & 0x00004000U;
                if (c.V0 != 0U) { c.V0 = 0xFFFA0000U; goto L_ClampSpeed; }
                c.V0 = 0xFFFA0000U;
                goto L_SetUpSpeed;
            }
            c.V0 = c.V1 & 0x00004000U;
            if (c.V0 != 0U) { c.V0 = 0xFFFA0000U; goto L_SetUpSpeed; }
            c.V0 = 0xFFFA0000U;
            goto L_ClampSpeed;
            L_SetUpSpeed:
            c.At = 0x80070000U;
            mem.WriteU32(c.At + 0x62E4U, c.V0);
            L_ClampSpeed:
            c.V1 = 0x80070000U;
            c.V1 = c.V1 + 0x62E4U;
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = 0xFFFA0000U;
            c.V0 = ((int)c.V0 < (int)c.A0) ? 1U : 0U;
            if (c.V0 != 0U) mem.WriteU32(c.V1, c.A0);
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = 0x00060000U;
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1U : 0U;
            if (c.V0 != 0U) mem.WriteU32(c.V1, c.A0);
            c.V0 = 0xAAAA0000U;
            c.A0 = 0x80040000U;
            c.A0 = mem.ReadU32(c.A0 - 0x373CU);
            c.V0 = c.V0 | 0xAAABU;
            // Uses the same divide-by-3 trick on the word at 0x8003C8C4 and multiplies back.
            // Spawns happen only when the value is a multiple of 3, so 9 spawns and 10 goes
            // straight to L_Common.
            ulong mult2 = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)mult2;
            c.HI = (uint)(mult2 >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.A1 = 0x00000041U;
            if (c.A0 != c.V0) goto L_Common;
            c.A0 = 0x80070000U;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48U);
            c.A2 = 0x00000000U;
            c.RA = 0x801C8B88U;
            // Always spawns 0x41 from the pointer at 0x8006C3B8. Bit 0 of 0x801D4D70 adds a spawn
            // of 0x90045.
            BO4_CreateEntFactoryFromEntity(c, m);
            c.S0 = 0x801D0000U;
            c.S0 = c.S0 + 0x4D70U;
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 & 0x00000001U;
            c.A1 = 0x00090000U;
            if (c.V0 != 0U)
            {
                c.A0 = 0x80070000U;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48U);
                c.A1 = c.A1 | 0x0045U;
                c.A2 = 0x00000000U;
                c.RA = 0x801C8BB8U;
                BO4_CreateEntFactoryFromEntity(c, m);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 & 0x00000002U;
            if (c.V0 != 0U)
            {
                c.V0 = 0x80070000U;
                c.V0 = mem.ReadU16(c.V0 + 0x62ECU);
                // S0 becomes 3 when the flag at 0x800762EC is 0, and -3 otherwise. S0 and S1 are
                // reloaded at L_Exit, so reusing them here is harmless.
                c.S0 = (c.V0 == 0U) ? 0x00000003U : 0xFFFFFFFDU;
                c.A1 = 0x00010000U;
                c.A1 = c.A1 | 0x0004U;
                c.A0 = 0x80070000U;
                c.A0 = mem.ReadU32(c.A0 - 0x3C48U);
                c.V0 = 0x80070000U;
                c.V0 = mem.ReadU16(c.V0 + 0x62DEU);
                c.V1 = 0x80070000U;
                c.V1 = mem.ReadU16(c.V1 + 0x62DAU);
                c.V0 = c.V0 - 0x0008U;
                c.V1 = c.S0 + c.V1;
                c.At = 0x80070000U;
                // Shifts the halfword at 0x800762DE by -8 and the one at 0x800762DA by S0 only
                // around the 0x10004 spawn, then undoes both afterward. The spawn therefore sees
                // the shifted values while the stored ones end up unchanged.
                mem.WriteU16(c.At + 0x62DEU, (ushort)c.V0);
                c.At = 0x80070000U;
                mem.WriteU16(c.At + 0x62DAU, (ushort)c.V1);
                c.A2 = 0x00000000U;
                c.RA = 0x801C8C24U;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.V0 = 0x80070000U;
                c.V0 = mem.ReadU16(c.V0 + 0x62DEU);
                c.V1 = 0x80070000U;
                c.V1 = mem.ReadU16(c.V1 + 0x62DAU);
                c.V0 = c.V0 + 0x0008U;
                c.V1 = c.V1 - c.S0;
                c.At = 0x80070000U;
                mem.WriteU16(c.At + 0x62DEU, (ushort)c.V0);
                c.At = 0x80070000U;
                mem.WriteU16(c.At + 0x62DAU, (ushort)c.V1);
            }

            L_Common:
            c.A0 = 0x801D0000U;
            // L_Common does nothing when the counter at 0x801D4A1C is 0.
            c.A0 = mem.ReadU32(c.A0 + 0x4A1CU);
            if (c.A0 == 0U) goto L_Exit;
            c.V1 = 0x80070000U;
            c.V1 = c.V1 + 0x62E0U;
            c.V0 = mem.ReadU32(c.V1);
            c.A1 = c.A0;
            // Any positive E0 is reset to 0 while the counter is nonzero.
            if ((int)c.V0 > 0) mem.WriteU32(c.V1, 0x00000000U);
            c.A0 = c.A0 + 0x00000001U;
            c.V0 = 0x80070000U;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48U);
            c.V1 = mem.ReadU16(c.V0 + 0x0006U);
            // Moves the counter one step toward zero and moves the halfword at offset 6 of the
            // entity at 0x8006C3B8 the opposite way. For example, 3 becomes 2 and adds 1, while -2
            // becomes -1 and subtracts 1.
            if ((int)c.A1 > 0)
            {
                c.A0 = c.A1 - 0x00000001U;
                c.At = 0x801D0000U;
                mem.WriteU32(c.At + 0x4A1CU, c.A0);
                c.V1 = c.V1 + 0x00000001U;
            }
            else
            {
                c.At = 0x801D0000U;
                mem.WriteU32(c.At + 0x4A1CU, c.A0);
                c.V1 = c.V1 - 0x00000001U;
            }
            mem.WriteU16(c.V0 + 0x0006U, (ushort)c.V1);

            L_Exit:
            c.RA = mem.ReadU32(c.SP + 0x18U);
            c.S1 = mem.ReadU32(c.SP + 0x14U);
            c.S0 = mem.ReadU32(c.SP + 0x10U);
            c.SP = c.SP + 0x20U;
        }
    }
}
