/*
 * Runs one frame of a servant entity whose base address arrives in A0: it first builds a moving
 * follow point from shared globals and the entity's phase and amplitude, turns the entity toward
 * that point, sizes its speed by distance and adds speed into position. It then reads the 16-bit
 * state at entity+44, looks up a handler address in a six-entry memory table and runs the matching
 * C# case. The cases share scratch globals (follow point, angle, distance) written earlier in the
 * same call and a per-entity timer at +140. Most cases end through one of two tail helpers that
 * run event, ability and animation processing before popping the stack frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;
public static partial class SoTN_tt_002 
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateServantAdditionalInit_tt_002(CpuContext c, IMemory m)
    {
        // All memory access below goes through this typed view; the cast throws
        // InvalidCastException if the memory passed in is not a PSMemory.
        var p = (PSMemory)m;

        // Opens a 32-byte emulated stack frame; S0 is saved at +24 and RA at +28, and RestoreFrame
        // reads them back from those same slots.
        c.SP -= 32;
        p.WriteU32(c.SP + 24, c.S0);
        // From here on S0 holds the entity base address, and every "c.S0 + n" access below is a
        // field of that entity.
        c.S0 = c.A0;
        c.A1 = 0u;
        // Indirect call through a function pointer held in memory, with A0 = entity, A1 = A2 = 0
        // and A3 = a global address. RA is set to the emulated return address before each call
        // throughout.
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14220);
        c.A3 = 2149056512u;
        c.A3 = c.A3 - 27932;
        p.WriteU32(c.SP + 28, c.RA);
        c.A2 = 0u;
        c.RA = (uint)2149016880;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

        c.V0 = 2149056512u;
        // Only when this global word is nonzero is the entity's halfword at +36 reloaded: it gets
        // a global halfword minus 2 (10 becomes 8). The zero-extended value is also copied to a
        // scratch global.
        c.V0 = p.ReadU32(c.V0 - 27872);
        if ((int)c.V0 != 0)
        {
            c.V0 = 2147942400u;
            c.V0 = p.ReadU16(c.V0 + 13308);
            c.V0 = c.V0 - 2;
            p.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 36);
            c.At = 2149056512u;
            p.WriteU32(c.At - 27936, c.V0);
        }
        c.V1 = 2147942400u;
        c.V1 = p.ReadU16(c.V1 + 13292);
        // Horizontal follow offset: -24 (0xFFE8 as a halfword) is stored first, and only the else
        // branch overwrites it with 24. So the offset is -24 when the global halfword at +13292 is
        // nonzero and +24 when it is zero.
        c.V0 = 4294967272u;
        c.At = 2149056512u;
        p.WriteU16(c.At - 27840, (ushort)c.V0);
        if ((int)c.V1 != 0)
        {
            c.V0 = 24u;
        }
        else
        {
            c.V0 = 24u;
            c.At = 2149056512u;
            p.WriteU16(c.At - 27840, (ushort)c.V0);
        }
        // Sign-extends the entity's 16-bit phase at +132 into A1. Adding the sign bit to A0 makes
        // the later ">> 1" round toward zero: phase -5 gives -5 + 1 = -4, then -2.
        c.A0 = p.ReadU16(c.S0 + 132);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 13274);
        c.V1 = 2149056512u;
        c.V1 = (uint)(short)p.ReadU16(c.V1 - 27840);
        c.A0 = c.A0 << 16;
        c.A1 = (uint)((int)c.A0 >> 16);
        c.A0 = c.A0 >> 31;
        c.A0 = c.A1 + c.A0;
        // Base X of the follow point is a global halfword plus the ±24 offset chosen above.
        c.V0 = c.V0 + c.V1;
        c.At = 2149056512u;
        p.WriteU32(c.At - 27860, c.V0);
        c.V0 = 2147942400u;
        // Base Y of the follow point is another global halfword minus 32. The unhalved phase is
        // parked in the scratch word at -27852, and the cosine step below reads it back from
        // there.
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 13278);
        c.V1 = p.ReadU16(c.S0 + 132);
        c.At = 2149056512u;
        p.WriteU32(c.At - 27852, c.A1);
        c.V0 = c.V0 - 32;
        // Advances the phase by 16 per frame, wrapping within 12 bits: 4090 + 16 = 4106, and 4106
        // & 4095 = 10.
        c.V1 = c.V1 + 16;
        c.At = 2149056512u;
        p.WriteU32(c.At - 27856, c.V0);
        // The entity's signed halfword at +136 is used as the oscillation amplitude for the follow
        // point.
        c.V0 = (uint)(short)p.ReadU16(c.S0 + 136);
        c.V1 = c.V1 & 4095;
        p.WriteU16(c.S0 + 132, (ushort)c.V1);
        c.At = 2149056512u;
        p.WriteU32(c.At - 27844, c.V0);
        // Cosine of half the phase. The product with the amplitude is shifted right by 12, so a
        // cosine result of 4096 moves the point by exactly the amplitude, for example 8 * 4096 >>
        // 12 = 8.
        c.A0 = (uint)((int)c.A0 >> 1);
        c.RA = (uint)2149017080;
        SoTN_main.rcos(c, m);
        c.V1 = 2149056512u;
        c.V1 = p.ReadU32(c.V1 - 27844);
        {
            // Signed 32×32 multiply into the emulated LO/HI pair; only LO is used afterwards.
            var t = (long)((int)c.V0) * (long)((int)c.V1); c.LO = (uint)t; c.HI = (uint)(t >> 32);
        }
        c.A0 = 2149056512u;
        c.A0 = p.ReadU32(c.A0 - 27852);
        c.V1 = 2149056512u;
        c.V1 = p.ReadU32(c.V1 - 27860);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + c.V1;
        c.At = 2149056512u;
        // Follow-point X = base X + (cos(phase/2) * amplitude >> 12).
        p.WriteU32(c.At - 27868, c.V0);
        c.RA = (uint)2149017140;
        // The sine takes the full phase reloaded from -27852 rather than the halved one, so Y
        // swings twice per X cycle.
        SoTN_main.rsin(c, m);
        c.V1 = 2149056512u;
        c.V1 = p.ReadU32(c.V1 - 27844);
        // Halves the amplitude, rounding toward zero (-7 becomes -3), so the Y swing is half the X
        // swing.
        c.A0 = c.V1 >> 31;
        c.V1 = c.V1 + c.A0;
        c.V1 = (uint)((int)c.V1 >> 1);
        {
            var t = (long)((int)c.V0) * (long)((int)c.V1); c.LO = (uint)t; c.HI = (uint)(t >> 32);
        }
        c.A1 = 2149056512u;
        c.A1 = (uint)(short)p.ReadU16(c.A1 - 27868);
        c.V1 = 2149056512u;
        c.V1 = p.ReadU32(c.V1 - 27856);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        c.At = 2149056512u;
        // Follow-point Y = base Y - (sin(phase) * amplitude/2 >> 12).
        p.WriteU32(c.At - 27864, c.V1);
        c.A2 = 2149056512u;
        // Passes the low 16 bits of the follow point, sign-extended, as the target coordinates for
        // the angle calculation.
        c.A2 = (uint)(short)p.ReadU16(c.A2 - 27864);
        c.A0 = c.S0;
        c.RA = (uint)2149017220;
        SoTN_tt_002.CalculateAngleToEntity_tt_002(c, m);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.At = 2149056512u;
        // The angle to the follow point overwrites the scratch word that held the phase; the phase
        // itself is already saved in the entity at +132.
        p.WriteU32(c.At - 27852, c.V0);
        c.A0 = 2149056512u;
        c.A0 = (uint)(short)p.ReadU16(c.A0 - 27852);
        // Turns the current heading at +134 toward the target angle by at most the step stored at
        // +138. That step was set by the distance band on the previous frame.
        c.A1 = (uint)(short)p.ReadU16(c.S0 + 134);
        c.A2 = (uint)(short)p.ReadU16(c.S0 + 138);
        c.RA = (uint)2149017260;
        SoTN_tt_002.StepAngleTowards_tt_002(c, m);
        c.V0 = c.V0 << 16;
        c.A1 = 2149056512u;
        c.A1 = p.ReadU32(c.A1 - 27868);
        c.A2 = 2149056512u;
        c.A2 = p.ReadU32(c.A2 - 27864);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.At = 2149056512u;
        p.WriteU32(c.At - 27848, c.V0);
        c.V0 = 2149056512u;
        c.V0 = p.ReadU16(c.V0 - 27848);
        c.A0 = c.S0;
        // The new heading goes both to the entity and to the scratch word at -27848, which the
        // sine and cosine calls below read.
        p.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.RA = (uint)2149017312;
        // Distance from the entity to the full 32-bit follow point; the three bands below choose
        // the speed and the next turn step from it.
        SoTN_tt_002.CalculateDistance_tt_002(c, m);
        c.V1 = c.V0;
        c.V0 = (int)c.V1 < 60 ? 1u : 0u;
        c.At = 2149056512u;
        p.WriteU32(c.At - 27844, c.V1);
        // Under 60 units: velocity = heading components << 3 and turn step 64. From 60 to 99: << 4
        // and step 96. From 100 up: << 5 and step 128. For example, a distance of 75 gives a 16×
        // speed and a step of 96.
        if (c.V0 != 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = p.ReadU32(c.A0 - 27848);
            c.RA = (uint)2149017352;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 3;
            c.A0 = 2149056512u;
            c.A0 = p.ReadU32(c.A0 - 27848);
            c.V0 = 0u - c.V0;
            // Y velocity is the negated sine, so a positive angle moves toward smaller Y.
            p.WriteU32(c.S0 + 12, c.V0);
            c.RA = (uint)2149017376;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 3;
            p.WriteU32(c.S0 + 8, c.V0);
            c.V0 = 64u;
        }
        else
        {
            c.V0 = (int)c.V1 < 100 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = p.ReadU32(c.A0 - 27848);
                c.RA = (uint)2149017420;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 4;
                c.A0 = 2149056512u;
                c.A0 = p.ReadU32(c.A0 - 27848);
                c.V0 = 0u - c.V0;
                p.WriteU32(c.S0 + 12, c.V0);
                c.RA = (uint)2149017444;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                p.WriteU32(c.S0 + 8, c.V0);
                c.V0 = 96u;
            }
            else
            {
                c.A0 = 2149056512u;
                c.A0 = p.ReadU32(c.A0 - 27848);
                c.RA = (uint)2149017476;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 5;
                c.A0 = 2149056512u;
                c.A0 = p.ReadU32(c.A0 - 27848);
                c.V0 = 0u - c.V0;
                p.WriteU32(c.S0 + 12, c.V0);
                c.RA = (uint)2149017500;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 5;
                p.WriteU32(c.S0 + 8, c.V0);
                c.V0 = 128u;
            }
        }
        // Stores the band's turn step, so StepAngleTowards can turn faster next frame when the
        // entity is far away.
        p.WriteU16(c.S0 + 138, (ushort)c.V0);
        // Position integration: the word at +0 gains the X velocity at +8, and the word at +4
        // gains the Y velocity at +12.
        c.V0 = p.ReadU32(c.S0);
        c.V1 = p.ReadU32(c.S0 + 8);
        c.V0 = c.V0 + c.V1;
        p.WriteU32(c.S0, c.V0);
        c.V0 = p.ReadU32(c.S0 + 4);
        c.V1 = p.ReadU32(c.S0 + 12);
        c.A0 = p.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + c.V1;
        p.WriteU32(c.S0 + 4, c.V0);
        // States 6 and above skip the table and go straight to the common tail.
        c.V0 = (uint)c.A0 < 6u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            // This value is not read again on this path; FinishUpdate does not use V0.
            c.V0 = (uint)c.A0 << 2;
            FinishUpdate(true);
            return;
        }
        c.V0 = (uint)c.A0 << 2;
        // Each table entry is a 4-byte handler address at base + 14520 + state*4; the switch maps
        // each address to its handler code.
        c.At = 2148990976u;
        c.At = c.At + c.V0;
        c.V0 = p.ReadU32(c.At + 14520);
        uint target = c.V0;
        switch (target)
        {
            case 2149017592u:
                c.A0 = c.S0;
                c.RA = (uint)2149017600;
                SoTN_tt_002.ExecuteAbilityInitialize_tt_002(c, m);
                // Writes 0xFFFF to the halfword at +150 after the ability initialisation.
                c.V0 = uint.MaxValue;
                p.WriteU16(c.S0 + 150, (ushort)c.V0);
                FinishUpdate(true);
                return;

            case 2149017612u:
            {
                c.A0 = c.S0;
                c.RA = (uint)2149017620;
                // The entity moves toward the follow point only if all of these hold:
                // IsMovementAllowed(1) returns 0, CheckAllEntitiesValid returns 0, the global at
                // -27876 is not 1, and both global words checked below are zero.
                SoTN_tt_002.SelectAnimationFrame(c, m);
                c.A0 = 1u;
                c.RA = (uint)2149017628;
                SoTN_tt_002.IsMovementAllowed_tt_002(c, m);
                bool approach = false;
                if ((int)c.V0 != 0)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.RA = (uint)2149017644;
                    SoTN_tt_002.CheckAllEntitiesValid_tt_002(c, m);
                    if ((int)c.V0 != 0)
                    {
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.A0 = c.S0;
                        c.V1 = 2149056512u;
                        c.V1 = p.ReadU32(c.V1 - 27876);
                        c.V0 = 1u;
                        if ((int)c.V1 != (int)c.V0)
                        {
                            c.V0 = 2147745792u;
                            c.V0 = p.ReadU32(c.V0 - 14588);
                            if (c.V0 == 0u)
                            {
                                c.V0 = 2148073472u;
                                c.V0 = p.ReadU32(c.V0 + 29692);
                                if (c.V0 == 0u)
                                {
                                    approach = true;
                                }
                            }
                        }
                    }
                }
                if (!approach)
                {
                    // When any check fails, the entity is reset: frame 14, the halfword at +38 =
                    // 209 and state 0. It then returns through RestoreFrame, which skips the
                    // event, ability, animation and print tail.
                    c.A1 = 14u;
                    c.RA = (uint)2149017720;
                    SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                    c.V0 = 209u;
                    p.WriteU16(c.S0 + 38, (ushort)c.V0);
                    p.WriteU16(c.S0 + 44, (ushort)0);
                    RestoreFrame();
                    return;
                }
                c.A1 = 2149056512u;
                c.A1 = p.ReadU32(c.A1 - 27868);
                c.A2 = 2149056512u;
                c.A2 = p.ReadU32(c.A2 - 27864);
                c.A0 = c.S0;
                c.RA = (uint)2149017760;
                // Re-measures the distance to the follow point; under 32 units counts as arrival.
                SoTN_tt_002.CalculateDistance_tt_002(c, m);
                c.At = 2149056512u;
                p.WriteU32(c.At - 27844, c.V0);
                c.V0 = (int)c.V0 < 32 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = p.ReadU16(c.S0 + 44);
                    c.V1 = 2147942400u;
                    c.V1 = p.ReadU16(c.V1 + 13292);
                    c.V0 = c.V0 + 1;
                    // On arrival, the facing at +20 is copied from the global halfword at +13292
                    // and the state moves on by one.
                    p.WriteU16(c.S0 + 20, (ushort)c.V1);
                    p.WriteU16(c.S0 + 44, (ushort)c.V0);
                }
                FinishUpdate(true);
                return;
            }

            case 2149017824u:
                c.RA = (uint)2149017832;
                // Truncating remainder of rand() by 256, the same as C's %: 300 gives 300 - 256 =
                // 44, and -300 gives (-300 + 255) >> 8 = -1, so -300 + 256 = -44.
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 8);
                }
                else
                {
                    // In the negative case the first shift is replaced by the biased shift on the
                    // next two lines.
                    c.V0 = (uint)((int)c.V0 >> 8);
                    c.V0 = c.V1 + 255u;
                    c.V0 = (uint)((int)c.V0 >> 8);
                }
                c.V0 = c.V0 << 8;
                c.A1 = c.V1 - c.V0;
                c.V1 = 2149056512u;
                c.V1 = p.ReadU32(c.V1 - 27924);
                c.V0 = 1u;
                // Chooses between two weighted tables of 8-byte records, at base+11364 or at
                // base+11324 when the global at -27924 is 1.
                if ((int)c.V1 != (int)c.V0)
                {
                    c.A2 = c.A1;
                    c.A0 = 0u;
                    c.V0 = c.A2 << 16;
                    c.A2 = (uint)((int)c.V0 >> 16);
                    c.V1 = 2148990976u;
                    c.V1 = c.V1 + 11364;
                    // Finds the first record whose threshold word is not below the roll. The loop
                    // has no bound, so the table must contain a threshold at or above every
                    // possible roll.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = p.ReadU32(c.V1);
                        c.V0 = (int)c.V0 < (int)c.A2 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            c.A1 = c.A0 << 3;
                            break;
                        }
                        c.A1 = c.A0 << 3;
                        c.V1 = c.V1 + 8;
                        c.A0 = c.A0 + 1;
                    }
                    c.At = 2148990976u;
                    c.At = c.At + c.A1;
                    // The record's second word (threshold address + 4) is a script pointer, stored
                    // at +164.
                    c.V0 = p.ReadU32(c.At + 11368);
                    p.WriteU32(c.S0 + 164, c.V0);
                }
                else
                {
                    c.A2 = c.A1;
                    c.A0 = 0u;
                    c.V0 = c.A1 << 16;
                    c.A2 = (uint)((int)c.V0 >> 16);
                    c.V1 = 2148990976u;
                    c.V1 = c.V1 + 11324;
                    c.A3 = c.V1;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = p.ReadU32(c.V1);
                        c.V0 = (int)c.V0 < (int)c.A2 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            c.A1 = c.A0 << 3;
                            break;
                        }
                        c.A1 = c.A0 << 3;
                        c.V1 = c.V1 + 8;
                        c.A0 = c.A0 + 1;
                    }
                    Interrupts.Poll(c, m);
                    c.V0 = c.A3 + c.A1;
                    c.V0 = p.ReadU32(c.V0 + 4);
                    p.WriteU32(c.S0 + 164, c.V0);
                }
                // The first halfword of the chosen script becomes the countdown at +168. The state
                // advances and the global at -14152 is cleared.
                c.V0 = p.ReadU32(c.S0 + 164);
                c.V1 = p.ReadU16(c.S0 + 44);
                c.V0 = p.ReadU16(c.V0 + 0);
                c.V1 = c.V1 + 1;
                c.At = 2147745792u;
                p.WriteU32(c.At - 14152, 0u);
                p.WriteU16(c.S0 + 44, (ushort)c.V1);
                p.WriteU16(c.S0 + 168, (ushort)c.V0);
                FinishUpdate(true);
                return;

            case 2149018044u:
            {
                // Facing at +20 is 0 when the global halfword at +13274 is less than the entity's
                // halfword at +2, and 1 otherwise.
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)p.ReadU16(c.V0 + 13274);
                c.V1 = (uint)(short)p.ReadU16(c.S0 + 2);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    p.WriteU16(c.S0 + 20, (ushort)0);
                }
                else
                {
                    c.V0 = 1u;
                    p.WriteU16(c.S0 + 20, (ushort)c.V0);
                }
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 168);
                // A negative counter ends the script. The entity then waits until the global at
                // +13916 reaches 5, sets the frame from script+2 and advances the state.
                if ((int)c.V0 < 0)
                {
                    c.A0 = c.V0;
                    c.V0 = 2148990976u;
                    c.V0 = p.ReadU32(c.V0 + 13916);
                    c.V0 = (int)c.V0 < (int)5u ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        FinishUpdate(true);
                        return;
                    }
                    c.V0 = p.ReadU32(c.S0 + 164);
                    c.A1 = (uint)(short)p.ReadU16(c.V0 + 2);
                    c.A0 = c.S0;
                    c.RA = (uint)2149018144;
                    SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                    AdvanceState(true);
                    FinishUpdate(true);
                    return;
                }
                c.A0 = c.V0;
                c.V1 = 2148990976u;
                c.V1 = p.ReadU32(c.V1 + 13916);
                c.V0 = 4u;
                // The counter only ticks down while the global at +13916 equals 4 or is at least
                // 99; otherwise the current script step holds.
                bool countDown = (int)c.V1 == (int)c.V0;
                c.V0 = (int)c.V1 < (int)99u ? 1u : 0u;
                if (countDown || c.V0 == 0u)
                {
                    c.V0 = c.A0 - 1u;
                    p.WriteU16(c.S0 + 168, (ushort)c.V0);
                }
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 168);
                // The step is still running while the counter, read back as signed, is zero or
                // more.
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.S0;
                    FinishUpdate(false);
                    return;
                }
                c.A0 = c.S0;
                c.V0 = p.ReadU32(c.S0 + 164);
                // When the step expires, the script record supplies the animation frame (+2) and
                // an optional event id (+4). A nonzero id creates event entity 222 only if
                // SearchForEntityInRange(0, 222) finds none.
                c.A1 = (uint)(short)p.ReadU16(c.V0 + 2);
                c.A0 = c.S0;
                c.RA = (uint)2149018224;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                c.V0 = p.ReadU32(c.S0 + 164);
                c.V0 = (uint)(short)p.ReadU16(c.V0 + 4);
                if (c.V0 != 0u)
                {
                    c.A0 = 0u;
                    c.A1 = 222u;
                    c.RA = (uint)2149018260;
                    SoTN_tt_002.SearchForEntityInRange_tt_002(c, m);
                    if (c.V0 == 0u)
                    {
                        c.V0 = p.ReadU32(c.S0 + 164);
                        c.A0 = c.S0;
                        c.A2 = (uint)(short)p.ReadU16(c.V0 + 4);
                        c.A1 = 222u;
                        c.RA = (uint)2149018288;
                        SoTN_tt_002.CreateEventEntity_Local(c, m);
                    }
                }
                // Script records are 6 bytes long: the pointer advances by 6, and the next
                // record's count is read at the old pointer + 6.
                c.V0 = p.ReadU32(c.S0 + 164);
                c.V1 = c.V0 + 6;
                p.WriteU32(c.S0 + 164, c.V1);
                c.V0 = p.ReadU16(c.V0 + 6);
                p.WriteU16(c.S0 + 168, (ushort)c.V0);
                FinishUpdate(true);
                return;
            }

            case 2149018316u:
                c.V1 = 2148990976u;
                c.V1 = p.ReadU32(c.V1 + 13916);
                c.V0 = 99u;
                // Holds in this state until the global at +13916 equals 99.
                if ((int)c.V1 == (int)c.V0)
                {
                    AdvanceState(true);
                }
                FinishUpdate(true);
                return;

            case 2149018356u:
                c.A0 = c.S0;
                c.A1 = 14u;
                c.RA = (uint)2149018368;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                // Sets the global at -14152 to 1, the reverse of the clear done when a script is
                // picked. The entity also returns to state 0 with frame 14.
                c.V0 = 1u;
                c.At = 2147745792u;
                p.WriteU32(c.At - 14152, c.V0);
                c.V0 = 209u;
                p.WriteU16(c.S0 + 38, (ushort)c.V0);
                p.WriteU16(c.S0 + 44, (ushort)0);
                FinishUpdate(true);
                return;

            // Cases from here on end through FinishAbilityUpdate. It also calls unused_39C8 and
            // saves ServantUpdateAnim's result to the global at -27952.
            case 2149019140u:
                c.A0 = c.S0;
                c.RA = (uint)2149019148;
                SoTN_tt_002.ExecuteAbilityInitialize_tt_002(c, m);
                c.A0 = c.S0;
                c.A1 = 14u;
                c.RA = (uint)2149019160;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                c.A0 = c.S0;
                FinishAbilityUpdate(false);
                return;

            case 2149019168u:
            {
                c.A1 = 2149056512u;
                // Steers toward the follow point computed this frame, with a fixed turn step of
                // 384 and the same << 3 speed as the close band.
                c.A1 = (uint)(short)p.ReadU16(c.A1 - 27868);
                c.A2 = 2149056512u;
                c.A2 = (uint)(short)p.ReadU16(c.A2 - 27864);
                c.A0 = c.S0;
                c.RA = (uint)2149019192;
                SoTN_tt_002.CalculateAngleToEntity_tt_002(c, m);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.At = 2149056512u;
                p.WriteU32(c.At - 27852, c.V0);
                c.A0 = 2149056512u;
                c.A0 = (uint)(short)p.ReadU16(c.A0 - 27852);
                c.A1 = (uint)(short)p.ReadU16(c.S0 + 134);
                c.A2 = 384u;
                c.RA = (uint)2149019228;
                SoTN_tt_002.StepAngleTowards_tt_002(c, m);
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.At = 2149056512u;
                p.WriteU32(c.At - 27848, c.A0);
                c.V0 = 2149056512u;
                c.V0 = p.ReadU16(c.V0 - 27848);
                p.WriteU16(c.S0 + 134, (ushort)c.V0);
                c.RA = (uint)2149019260;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 3;
                c.A0 = 2149056512u;
                c.A0 = p.ReadU32(c.A0 - 27848);
                c.V0 = 0u - c.V0;
                p.WriteU32(c.S0 + 12, c.V0);
                c.RA = (uint)2149019284;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 << 3;
                p.WriteU32(c.S0 + 8, c.V0);
                c.RA = (uint)2149019300;
                SoTN_tt_002.SelectAnimationFrame(c, m);
                c.A0 = c.S0;
                c.A1 = 2149056512u;
                c.A1 = p.ReadU32(c.A1 - 27868);
                c.A2 = 2149056512u;
                c.A2 = p.ReadU32(c.A2 - 27864);
                // Integrates position here because these states never reach the shared integration
                // block above.
                c.V0 = p.ReadU32(c.S0);
                c.A3 = p.ReadU32(c.S0 + 8);
                c.V1 = p.ReadU32(c.S0 + 4);
                c.T0 = p.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + c.A3;
                c.V1 = c.V1 + c.T0;
                p.WriteU32(c.S0, c.V0);
                p.WriteU32(c.S0 + 4, c.V1);
                c.RA = (uint)2149019356;
                SoTN_tt_002.CalculateDistance_tt_002(c, m);
                c.At = 2149056512u;
                p.WriteU32(c.At - 27844, c.V0);
                // Only a distance under 2 counts as arrival; otherwise the entity keeps
                // approaching next frame.
                c.V0 = (int)c.V0 < 2 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    FinishAbilityUpdate(false);
                    return;
                }
                c.A0 = c.S0;
                c.V0 = 2147942400u;
                c.V0 = p.ReadU16(c.V0 + 13318);
                // When the global halfword at +13318 is 0, the facing is copied from the halfword
                // at +13292. Otherwise it is the logical inverse (1 when that halfword is 0, else
                // 0).
                if ((int)c.V0 == 0)
                {
                    c.V0 = 2147942400u;
                    c.V0 = p.ReadU16(c.V0 + 13292);
                    p.WriteU16(c.S0 + 20, (ushort)c.V0);
                }
                else
                {
                    c.V0 = 2147942400u;
                    c.V0 = p.ReadU16(c.V0 + 13292);
                    c.V0 = c.V0 < 1u ? 1u : 0u;
                    p.WriteU16(c.S0 + 20, (ushort)c.V0);
                }
                c.A1 = 24u;
                c.RA = (uint)2149019440;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                // Builds the mask 0xF7FFFFFF: the flags at +52 gain bit 18 (262144) and lose bit
                // 27. The timer at +140 is also cleared.
                c.A0 = 4160684032u;
                c.A0 = c.A0 | 65535u;
                c.V0 = p.ReadU32(c.S0 + 52);
                c.V1 = 262144u;
                p.WriteU16(c.S0 + 140, (ushort)0);
                c.V0 = c.V0 | c.V1;
                c.V0 = c.V0 & c.A0;
                p.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14584);
                c.V0 = c.V0 & 96u;
                // Every path that does not wait sets state 5. Waiting needs all of: global -14584
                // & 96 == 0, global -27876 != 1, global -27932 >= 50, global -27940 == 6, halfword
                // +13318 == 4, and then either -27932 >= 90 or rand() & 7 == 0 (one roll in
                // eight).
                bool waitForTarget = false;
                if (c.V0 != 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    c.V1 = 2149056512u;
                    c.V1 = p.ReadU32(c.V1 - 27876);
                    c.V0 = 1u;
                    if ((int)c.V1 == (int)c.V0)
                    {
                        c.V0 = 5u;
                    }
                    else
                    {
                        c.V0 = 5u;
                        c.A0 = 2149056512u;
                        c.A0 = p.ReadU32(c.A0 - 27932);
                        c.V0 = (int)c.A0 < 5 ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 5u;
                        }
                        else
                        {
                            c.V0 = 5u;
                            c.V1 = 2149056512u;
                            c.V1 = p.ReadU32(c.V1 - 27940);
                            c.V0 = 6u;
                            if ((int)c.V1 != (int)c.V0)
                            {
                                c.V0 = 5u;
                            }
                            else
                            {
                                c.V0 = 5u;
                                c.V0 = (int)c.A0 < 50 ? 1u : 0u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 5u;
                                }
                                else
                                {
                                    c.V0 = 5u;
                                    c.V1 = 2147942400u;
                                    c.V1 = p.ReadU16(c.V1 + 13318);
                                    c.V0 = 4u;
                                    if ((int)c.V1 != (int)c.V0)
                                    {
                                        c.V0 = 5u;
                                    }
                                    else
                                    {
                                        c.V0 = 5u;
                                        c.V0 = (int)c.A0 < 90 ? 1u : 0u;
                                        if (c.V0 == 0u)
                                        {
                                            waitForTarget = true;
                                        }
                                        else
                                        {
                                            c.RA = (uint)2149019612;
                                            SoTN_main.rand(c, m);
                                            c.V0 = c.V0 & 7u;
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = 5u;
                                                waitForTarget = true;
                                            }
                                            else
                                            {
                                                c.V0 = 5u;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (!waitForTarget)
                {
                    p.WriteU16(c.S0 + 44, (ushort)c.V0);
                    FinishAbilityUpdate(true);
                    return;
                }
                // Entering the wait clears +180 and loads the timer at +140 from one of two global
                // halfwords, chosen by whether +13318 equals 4.
                p.WriteU16(c.S0 + 180, (ushort)0);
                c.V1 = 2147942400u;
                c.V1 = p.ReadU16(c.V1 + 13318);
                c.V0 = 4u;
                if ((int)c.V1 == (int)c.V0)
                {
                    c.V0 = 2148990976u;
                    c.V0 = p.ReadU16(c.V0 + 11562);
                    p.WriteU16(c.S0 + 140, (ushort)c.V0);
                }
                else
                {
                    c.V0 = 2148990976u;
                    c.V0 = p.ReadU16(c.V0 + 11560);
                    p.WriteU16(c.S0 + 140, (ushort)c.V0);
                }
                AdvanceState(true);
                FinishAbilityUpdate(true);
                return;
            }

            case 2149019688u:
                c.V0 = p.ReadU16(c.S0 + 140);
                // Timer tests shift the halfword into the top bits, so "≥ 0" means the 16-bit
                // value has not yet gone below zero; a timer of 3 runs out on the fourth frame.
                c.V0 = c.V0 - 1u;
                p.WriteU16(c.S0 + 140, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.S0;
                    FinishAbilityUpdate(false);
                    return;
                }
                c.A0 = c.S0;
                p.WriteU16(c.S0 + 140, (ushort)0);
                c.V0 = 2147745792u;
                // When the timer expires it is cleared and a function pointer is called with A0 =
                // 0. Only a nonzero result moves on: frame 25, +180 = 1 and state + 1. The state
                // value used is the one read just before.
                c.V0 = p.ReadU32(c.V0 - 14200);
                c.A0 = 0u;
                c.RA = (uint)2149019740;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u)
                {
                    FinishAbilityUpdate(true);
                    return;
                }
                c.A0 = c.S0;
                c.A1 = 25u;
                c.RA = (uint)2149019760;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                c.V0 = p.ReadU16(c.S0 + 44);
                c.V1 = 1u;
                p.WriteU16(c.S0 + 180, (ushort)c.V1);
                AdvanceState(false);
                FinishAbilityUpdate(true);
                return;

            case 2149019776u:
                c.V0 = p.ReadU16(c.S0 + 140);
                // Counts the timer up and moves on once it reaches 1057; starting from 0, that is
                // 1057 frames. The next two cases work the same way with 5601 and 1281.
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S0 + 140, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 1057 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    FinishAbilityUpdate(true);
                    return;
                }
                c.A0 = c.S0;
                c.A1 = 26u;
                c.RA = (uint)2149019824;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                c.V0 = p.ReadU16(c.S0 + 44);
                p.WriteU16(c.S0 + 140, (ushort)0);
                AdvanceState(false);
                FinishAbilityUpdate(true);
                return;

            case 2149019836u:
                c.V0 = p.ReadU16(c.S0 + 140);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S0 + 140, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 5601 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    FinishAbilityUpdate(true);
                    return;
                }
                c.A0 = c.S0;
                c.A1 = 25u;
                c.RA = (uint)2149019884;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                c.V0 = p.ReadU16(c.S0 + 44);
                p.WriteU16(c.S0 + 140, (ushort)0);
                AdvanceState(false);
                FinishAbilityUpdate(true);
                return;

            case 2149019896u:
                c.V0 = p.ReadU16(c.S0 + 140);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.S0 + 140, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 1281 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    FinishAbilityUpdate(true);
                    return;
                }
                c.A0 = c.S0;
                c.A1 = 24u;
                c.RA = (uint)2149019944;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                c.V0 = p.ReadU16(c.S0 + 44);
                p.WriteU16(c.S0 + 140, (ushort)0);
                // Clearing +180 here means the later case skips its pointer call with A0 = 1.
                p.WriteU16(c.S0 + 180, (ushort)0);
                AdvanceState(false);
                FinishAbilityUpdate(true);
                return;

            case 2149019960u:
            case 2149020016u:
                // Only the first of the two targets seeds the timer, with rand() % 2048 + 1024
                // (1024 to 3071 for a non-negative roll), and advances the state. Both targets
                // then share the countdown.
                if (target == 2149019960u)
                {
                    c.RA = (uint)2149019968;
                    SoTN_main.rand(c, m);
                    c.V1 = c.V0;
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = (uint)((int)c.V0 >> 11);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V0 >> 11);
                        c.V0 = c.V1 + 2047u;
                        c.V0 = (uint)((int)c.V0 >> 11);
                    }
                    c.V0 = c.V0 << 11;
                    c.V0 = c.V1 - c.V0;
                    c.V1 = p.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1024u;
                    p.WriteU16(c.S0 + 140, (ushort)c.V0);
                    c.V1 = c.V1 + 1;
                    p.WriteU16(c.S0 + 44, (ushort)c.V1);
                }
                c.V0 = p.ReadU16(c.S0 + 140);
                c.V0 = c.V0 - 1u;
                p.WriteU16(c.S0 + 140, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.S0;
                    FinishAbilityUpdate(false);
                    return;
                }
                c.A0 = c.S0;
                c.RA = (uint)2149020052;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    // Truncating rand() % 128: non-negative rolls use rand() unchanged, and
                    // negative ones are biased by 127 before the shift.
                    c.V0 = c.V1 + 127u;
                }
                c.A1 = 25u;
                c.V0 = (uint)((int)c.V0 >> 7);
                c.V0 = c.V0 << 7;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 + 128u;
                // After the countdown the timer is reseeded with rand() % 128 + 128, frame 25 is
                // set and the state advances.
                p.WriteU16(c.S0 + 140, (ushort)c.V0);
                c.RA = (uint)2149020096;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                AdvanceState(true);
                FinishAbilityUpdate(true);
                return;

            case 2149020104u:
                c.V0 = p.ReadU16(c.S0 + 140);
                c.V0 = c.V0 - 1u;
                p.WriteU16(c.S0 + 140, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0)
                {
                    FinishAbilityUpdate(true);
                    return;
                }
                c.A0 = c.S0;
                c.A1 = 24u;
                c.RA = (uint)2149020144;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                // When this countdown ends, frame 24 is set and the state is forced to 6.
                c.V0 = 6u;
                p.WriteU16(c.S0 + 44, (ushort)c.V0);
                FinishAbilityUpdate(true);
                return;

            case 2149020156u:
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 180);
                if (c.V0 != 0u)
                {
                    c.V0 = 2147745792u;
                    c.V0 = p.ReadU32(c.V0 - 14200);
                    c.A0 = 1u;
                    c.RA = (uint)2149020192;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                // Mask 0xFFFBFFFF clears bit 18 and 134217728 sets bit 27, the reverse of the flag
                // change made on arrival.
                c.V1 = 4294639616u;
                c.V1 = c.V1 | 65535u;
                c.A0 = c.S0;
                c.V0 = p.ReadU32(c.S0 + 52);
                c.A1 = 27u;
                c.V0 = c.V0 & c.V1;
                c.V1 = 134217728u;
                c.V0 = c.V0 | c.V1;
                p.WriteU32(c.S0 + 52, c.V0);
                c.RA = (uint)2149020232;
                SoTN_tt_002.SetAnimationFrame_tt_002(c, m);
                // Launch velocity: X is +16384 when facing +20 is 0 and -16384 (0xFFFFC000)
                // otherwise, and Y is +65536.
                c.V0 = p.ReadU16(c.S0 + 20);
                if (c.V0 == 0u)
                {
                    c.V1 = 16384u;
                }
                else
                {
                    c.V1 = 16384u;
                    c.V1 = 4294950912u;
                }
                c.V0 = 65536u;
                p.WriteU32(c.S0 + 8, c.V1);
                p.WriteU32(c.S0 + 12, c.V0);
                c.RA = (uint)2149020268;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0)
                {
                    c.A0 = 0u;
                }
                else
                {
                    c.A0 = 0u;
                    c.V0 = c.V1 + 255u;
                }
                // rand() % 256 picks from the weighted 8-byte records at base+11268, using the
                // same unbounded threshold scan as the script pick. The chosen record's second
                // word is passed in A0 to the function pointer at -14372.
                c.A1 = (uint)((int)c.V0 >> 8);
                c.V0 = c.A1 << 8;
                c.A1 = c.V1 - c.V0;
                c.V1 = 2148990976u;
                c.V1 = c.V1 + 11268;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU32(c.V1);
                    c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.A2 = c.A0 << 3;
                        break;
                    }
                    c.A2 = c.A0 << 3;
                    c.V1 = c.V1 + 8;
                    c.A0 = c.A0 + 1;
                }
                c.At = 2148990976u;
                c.At = c.At + c.A2;
                c.A0 = p.ReadU32(c.At + 11272);
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14372);
                c.RA = (uint)2149020368;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                AdvanceState(true);
                FinishAbilityUpdate(true);
                return;

            case 2149020388u:
                c.V0 = p.ReadU32(c.S0);
                c.V1 = p.ReadU32(c.S0 + 8);
                // Position uses the Y velocity read before this frame's decrement of 2048.
                // Starting from 65536, the Y velocity reaches zero after 32 frames.
                c.A0 = p.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + c.V1;
                c.V1 = p.ReadU32(c.S0 + 12);
                p.WriteU32(c.S0, c.V0);
                c.V0 = p.ReadU32(c.S0 + 4);
                c.V1 = c.V1 - 2048u;
                p.WriteU32(c.S0 + 12, c.V1);
                c.V1 = 2149056512u;
                c.V1 = p.ReadU32(c.V1 - 27952);
                c.V0 = c.V0 + c.A0;
                p.WriteU32(c.S0 + 4, c.V0);
                c.V0 = uint.MaxValue;
                // Keeps moving until the value FinishAbilityUpdate stored from ServantUpdateAnim
                // on an earlier frame equals -1. Then the halfword at +38 = 209 and the state
                // returns to 0, skipping the tail.
                if ((int)c.V1 != (int)c.V0)
                {
                    c.A0 = c.S0;
                    FinishAbilityUpdate(false);
                    return;
                }
                c.A0 = c.S0;
                c.V0 = 209u;
                p.WriteU16(c.S0 + 38, (ushort)c.V0);
                p.WriteU16(c.S0 + 44, (ushort)0);
                RestoreAbilityFrame();
                return;

            default:
                // A handler address with no case is handed to the dispatcher, and control returns
                // right after that call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }

        // Common tail: ProcessEvent(entity, 0), CheckForValidAbility, ServantUpdateAnim(entity, 0,
        // table at base+11028), then FntPrint with the global at +13916 as its argument. Pass
        // false only when A0 already holds the entity.
        void FinishUpdate(bool reloadA0)
        {
            if (reloadA0)
            {
                c.A0 = c.S0;
            }
            c.A1 = 0u;
            c.RA = (uint)2149018404;
            SoTN_tt_002.ProcessEvent_tt_002(c, m);
            c.A0 = c.S0;
            c.RA = (uint)2149018412;
            SoTN_tt_002.CheckForValidAbility(c, m);
            c.A0 = c.S0;
            c.A2 = 2148990976u;
            c.A2 = c.A2 + 11028;
            c.A1 = 0u;
            c.RA = (uint)2149018432;
            SoTN_tt_002.ServantUpdateAnim_tt_002(c, m);
            c.A1 = 2148990976u;
            c.A1 = p.ReadU32(c.A1 + 13916);
            c.A0 = 2148990976u;
            c.A0 = c.A0 + 14508;
            c.RA = (uint)2149018456;
            SoTN_main.FntPrint(c, m);
            RestoreFrame();
        }

        void RestoreFrame()
        {
            c.RA = p.ReadU32(c.SP + 28);
            c.S0 = p.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
        }

        // Increments the state at +44. With reloadState false the caller must already have loaded
        // the current state into V0.
        void AdvanceState(bool reloadState)
        {
            if (reloadState)
            {
                c.V0 = p.ReadU16(c.S0 + 44);
            }
            c.V0 = c.V0 + 1;
            p.WriteU16(c.S0 + 44, (ushort)c.V0);
        }

        // Same tail as FinishUpdate but without FntPrint and with the extra unused_39C8 call. It
        // saves ServantUpdateAnim's V0 to the global at -27952, which the falling state polls for
        // -1.
        void FinishAbilityUpdate(bool reloadA0)
        {
            if (reloadA0)
            {
                c.A0 = c.S0;
            }
            c.A1 = 0u;
            c.RA = (uint)2149020480;
            SoTN_tt_002.ProcessEvent_tt_002(c, m);
            c.A0 = c.S0;
            c.RA = (uint)2149020488;
            SoTN_tt_002.CheckForValidAbility(c, m);
            c.A0 = c.S0;
            c.RA = (uint)2149020496;
            SoTN_tt_002.unused_39C8(c, m);
            c.A0 = c.S0;
            c.A2 = 2148990976u;
            c.A2 = c.A2 + 11028;
            c.A1 = 0u;
            c.RA = (uint)2149020516;
            SoTN_tt_002.ServantUpdateAnim_tt_002(c, m);
            c.At = 2149056512u;
            p.WriteU32(c.At - 27952, c.V0);
            RestoreAbilityFrame();
        }

        void RestoreAbilityFrame()
        {
            c.RA = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
