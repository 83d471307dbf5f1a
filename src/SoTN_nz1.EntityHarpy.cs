/*
 * Runs one update of a state machine for the record whose address arrives in A0. It is driven by
 * the 16-bit step at +0x2C and, in most steps, by a substep at +0x2E. Two checks run before the
 * switch and can move the record to step 12 or step 14. Each case then combines the same helpers:
 * a side flag at +0x14 from the routine at 0x801AFE8C, velocities at +0x8 and +0xC built with
 * rcos, rsin and ratan2 against the signed globals at 0x800733DA and 0x800733DE, MoveEntity_nz1,
 * AnimateEntity_nz1, sounds keyed on +0x50, and child records from 0x801B038C and
 * CreateEntityFromEntity_nz1. The switch value is fixed once read, so step changes made during a
 * call only take effect on a later call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_nz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHarpy(CpuContext c, IMemory m)
        {
            // The cast requires the IMemory to be a PSMemory; any other implementation throws
            // InvalidCastException before the stack frame is touched.
            PSMemory mem = (PSMemory)m;
            // Reserves a 48-byte frame by wrapping unsigned addition (adding -48). The registers
            // saved below and the restores at the end both rely on this frame, and SP is moved
            // back by the same 48 on exit.
            c.SP = c.SP + (unchecked((uint)(-48)));
            mem.WriteU32(c.SP + 0x1C, c.S1);
            // S1 holds the record address for the whole update, and every +offset below is
            // relative to it. Because S1 is callee state, its old value is saved just above and
            // reloaded at the end.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 0x2C, c.RA);
            mem.WriteU32(c.SP + 0x28, c.S4);
            mem.WriteU32(c.SP + 0x24, c.S3);
            mem.WriteU32(c.SP + 0x20, c.S2);
            mem.WriteU32(c.SP + 0x18, c.S0);
            // Bit 0 of the step is set only for odd steps. For example, step 5 with byte +0x48
            // holding 2 gives 5 & 1 = 1 and 2 & 3 = 2, so SetStep_nz1 is called with 12. Even
            // steps such as 4 or 14 skip this check.
            c.V0 = (uint)(mem.ReadU16(c.S1 + 0x2C));
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = (uint)(mem.ReadU8(c.S1 + 0x48));
                c.V0 = c.V0 & 3;
                if (c.V0 != 0)
                {
                    c.A0 = 12;
                    c.RA = 0x801BA97C; SetStep_nz1(c, m);
                }
            }
            // When bit 0x100 of the 32-bit word at +0x34 is clear, nothing is changed and V1 just
            // picks up the current step.
            c.V0 = mem.ReadU32(c.S1 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                c.V0 = unchecked((uint)(14));
                c.V1 = (uint)(mem.ReadU16(c.S1 + 0x2C));
                c.V0 = unchecked((uint)(7));
            }
            else
            {
                c.V0 = unchecked((uint)(14));
                c.V1 = (uint)(mem.ReadU16(c.S1 + 0x2C));
                // Skipping the case where the step is already 14 makes sound 1931 and the
                // SetStep_nz1 call happen only on the call that enters step 14, not on every later
                // call.
                if (c.V1 == c.V0)
                {
                    c.V0 = unchecked((uint)(7));
                }
                else
                {
                    c.V0 = unchecked((uint)(7));
                    c.A0 = unchecked((uint)(1931));
                    c.RA = 0x801BA9A8; PlaySfxPositional_nz1(c, m);
                    c.A0 = 14;
                    c.RA = 0x801BA9B0; SetStep_nz1(c, m);
                    // The step is re-read after SetStep_nz1 because that call may have changed it.
                    // V1 has to hold the value that the switch below dispatches on.
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x2C));
                    c.V0 = unchecked((uint)(7));
                }
            }

            c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
            // For every step other than 7, A0 is left at 2 here. Case 4 later compares its substep
            // against A0 without reloading it, so moving or removing this assignment changes which
            // substep case 4 runs.
            if (c.V1 != 7)
            {
                c.A0 = unchecked((uint)(2));
                if (c.V0 != 0)
                {
                    c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = unchecked((uint)(5));
                    }
                }
                else
                {
                    c.V0 = ((int)c.V1 < 13) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = unchecked((uint)(255));
                    }
                }
            }

            // Only the listed steps do any work. Any other value falls straight to the register
            // restore, so the record is left unchanged for that call.
            switch (c.V1)
            {
                case 0:
                case 2:
                    // Step 0 does one-time setup and then moves to step 2. The rest of the case
                    // body still runs in the same call, so the first update already moves and
                    // animates.
                    if (c.V1 == 0)
                    {
                        c.A0 = 0x80180000; c.A0 = c.A0 + 0xBB8;
                        // InitializeEntity_nz1 receives the address 0x80180BB8. The writes of 156
                        // to +0x24 and 128 to +0x8A come after it, so those are the values in
                        // place when the step-2 and step-5 code runs.
                        c.RA = 0x801BAA54; InitializeEntity_nz1(c, m);
                        c.A0 = unchecked((uint)(57));
                        c.A1 = c.S1 + 0xBC;
                        c.V0 = unchecked((uint)(156));
                        mem.WriteU16(c.S1 + 0x24, (ushort)(c.V0));
                        c.V0 = unchecked((uint)(128));
                        mem.WriteU16(c.S1 + 0x8A, (ushort)(c.V0));
                        // Passes 57 in A0 and the address S1+0xBC in A1. Step 14 later hands the
                        // same S1+0xBC to DestroyEntity_nz1.
                        c.RA = 0x801BAA70; CreateEntityFromCurrentEntity_nz1(c, m);
                        c.A0 = unchecked((uint)(2));
                        c.RA = 0x801BAA78; SetStep_nz1(c, m);
                    }
                    // The low bit of the value returned by the routine at 0x801AFE8C is inverted
                    // and stored at +0x14. Several cases use this flag to choose the sign of an X
                    // offset or a velocity.
                    c.RA = 0x801BAA80; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AFE8C);
                    c.A0 = 0x80180000; c.A0 = c.A0 + 0x1F1C;
                    c.A1 = c.S1;
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                    c.RA = 0x801BAA9C; AnimateEntity_nz1(c, m);
                    // Sound 1537 is played only on the calls where the 32-bit word at +0x50 equals
                    // 1, so it does not repeat every call.
                    c.V1 = mem.ReadU32(c.S1 + 0x50);
                    c.V0 = unchecked((uint)(1));
                    if (c.V1 == c.V0)
                    {
                        c.A0 = unchecked((uint)(1537));
                        c.RA = 0x801BAAB4; PlaySfxPositional_nz1(c, m);
                    }
                    c.RA = 0x801BAABC; MoveEntity_nz1(c, m);
                    // The phase at +0x82 advances by 32 each call and is masked to 0..4095 before
                    // use. One full cycle therefore takes 4096 / 32 = 128 calls. The unmasked sum
                    // is stored, but since 65536 is a multiple of 4096, the 16-bit wrap gives the
                    // same masked phase.
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x82));
                    c.V0 = c.V0 + 32;
                    c.S0 = c.V0 & 4095;
                    c.A0 = c.S0;
                    mem.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
                    c.RA = 0x801BAAD8; SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    // X velocity is twice the cosine term and Y velocity is eight times the sine
                    // term, so the path is stretched vertically by a factor of 4.
                    c.V0 = c.V0 << 1;
                    mem.WriteU32(c.S1 + 0x8, c.V0);
                    c.RA = 0x801BAAE8; SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 3;
                    mem.WriteU32(c.S1 + 0xC, c.V0);
                    c.RA = 0x801BAAF4; GetDistanceToPlayerX_nz1(c, m);
                    // Both distance checks compare signed values. Step 4 is chosen only when the X
                    // result is below 112 and the Y result is below 64; otherwise the record stays
                    // in step 2.
                    c.V0 = ((int)c.V0 < 112) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.RA = 0x801BAB08; GetDistanceToPlayerY_nz1(c, m);
                    c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = unchecked((uint)(4));
                    c.RA = 0x801BAB1C; SetStep_nz1(c, m);
                    break;

                case 4:
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                    // S0 = 1 is used as the constant for the substep-1 test below. The
                    // returned-pointer logic further down reuses S0 only after this test has been
                    // made.
                    c.S0 = 1;
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        // A0 still holds the 2 set before the switch, so this picks substep 2.
                        // Substeps above 2 do nothing.
                        if (c.V1 != c.A0)
                        {
                            break;
                        }
                        c.A0 = 0x80180000; c.A0 = c.A0 + 0x1F3C;
                        c.A1 = c.S1;
                        // A zero result from AnimateEntity_nz1 with the table at 0x80181F3C sends
                        // the record to step 5. The sound and spawn check below still runs on that
                        // same call.
                        c.RA = 0x801BAE1C; AnimateEntity_nz1(c, m);
                        if (c.V0 == 0)
                        {
                            c.A0 = unchecked((uint)(5));
                            c.RA = 0x801BAE2C; SetStep_nz1(c, m);
                        }
                        c.V1 = mem.ReadU32(c.S1 + 0x50);
                        c.V0 = unchecked((uint)(3));
                        if (c.V1 != c.V0)
                        {
                            break;
                        }
                        c.A0 = unchecked((uint)(1711));
                        c.RA = 0x801BAE44; PlaySfxPositional_nz1(c, m);
                        // The pool arguments are A0 = 0x8007A958 and A1 = A0 + 0x1780. A nonzero
                        // result is used as the new record's address; a zero result skips the
                        // spawn.
                        c.A0 = 0x80080000; c.A0 = c.A0 - 0x56A8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801BAE54; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
                        c.S0 = c.V0;
                        // A0 = 55 is set before the zero check because it is the first argument to
                        // CreateEntityFromEntity_nz1, with the parent in A1 and the new record in
                        // A2.
                        c.A0 = unchecked((uint)(55));
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801BAE6C; CreateEntityFromEntity_nz1(c, m);
                        // The new record is shifted 16 along X toward the side given by +0x14,
                        // moved 32 along +0x6, and copies the parent's side flag.
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x14));
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(mem.ReadU16(c.S0 + 0x2));
                            c.V0 = c.V0 + 16;
                        }
                        else
                        {
                            c.V0 = (uint)(mem.ReadU16(c.S0 + 0x2));
                            c.V0 = c.V0 - 16;
                        }
                        mem.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
                        c.V0 = (uint)(mem.ReadU16(c.S0 + 0x6));
                        c.V0 = c.V0 + 32;
                        mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x14));
                        mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                        // The offsets from the new record to the signed globals at 0x800733DA and
                        // 0x800733DE are computed. The X offset is negated when the side flag is
                        // 0, so both sides produce mirrored angles.
                        c.V1 = 0x80070000; c.V1 = (uint)(int)(short)mem.ReadU16(c.V1 + 0x33DA);
                        c.V0 = (uint)(int)(short)mem.ReadU16(c.S0 + 0x2);
                        c.A0 = 0x80070000; c.A0 = (uint)(int)(short)mem.ReadU16(c.A0 + 0x33DE);
                        c.S3 = c.V1 - c.V0;
                        c.V0 = (uint)(int)(short)mem.ReadU16(c.S0 + 0x6);
                        c.V1 = (uint)(mem.ReadU16(c.S1 + 0x14));
                        c.S2 = c.A0 - c.V0;
                        if (c.V1 == 0)
                        {
                            c.S3 = 0u - c.S3;
                        }
                        c.A0 = 0u - c.S2;
                        c.A1 = c.S3;
                        // Calls ratan2 with A0 = -dy and A1 = dx. The 16-bit signed result is then
                        // clamped to the range -768..256.
                        c.RA = 0x801BAEF0; SoTN_main.ratan2(c, m);
                        c.V1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // The upper clamp is applied first and the lower clamp tests the value
                        // that results from it. For example, 1024 becomes 256 and -1000 becomes
                        // -768, while 100 passes through unchanged.
                        c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V1 = unchecked((uint)(256));
                        }
                        c.V0 = c.V1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < -768) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V1 = 0xFFFFFD00;
                        }
                        mem.WriteU16(c.S0 + 0x1E, (ushort)(c.V1));
                        // The new record also takes the parent's 16-bit value at +0x24.
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x24));
                        mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
                    }
                    else if (c.V1 == c.S0)
                    {
                        // Substep 1 adds 256 to +0x1E each call, starting from the 0 written by
                        // substep 0. After 16 calls the value is 4096, which is still below 4097.
                        // On the 17th call it reaches 4352, and then +0x19, +0x56 and substep 2
                        // are set.
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x1E));
                        c.V0 = c.V0 + 256;
                        mem.WriteU16(c.S1 + 0x1E, (ushort)(c.V0));
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 4097) ? 1u : 0u;
                        c.A0 = unchecked((uint)(2));
                        // The A0 = 2 here is the argument for SetSubStep_nz1 when the threshold is
                        // passed.
                        if (c.V0 != 0)
                        {
                            break;
                        }
                        c.V0 = unchecked((uint)(10));
                        mem.WriteU8(c.S1 + 0x19, (byte)(0));
                        mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
                        c.RA = 0x801BAE04; SetSubStep_nz1(c, m);
                    }
                    else
                    {
                        // Substep 0 runs the animation table at 0x80181F28 until AnimateEntity_nz1
                        // returns 0. On that call it sets +0x56 to 8, byte +0x19 to 4 and +0x1E to
                        // 0, then increments the substep.
                        c.A0 = 0x80180000; c.A0 = c.A0 + 0x1F28;
                        c.A1 = c.S1;
                        c.RA = 0x801BAD8C; AnimateEntity_nz1(c, m);
                        if (c.V0 != 0)
                        {
                            c.V0 = unchecked((uint)(8));
                        }
                        else
                        {
                            c.V0 = unchecked((uint)(8));
                            c.V1 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                            mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
                            c.V0 = unchecked((uint)(4));
                            mem.WriteU8(c.S1 + 0x19, (byte)(c.V0));
                            mem.WriteU16(c.S1 + 0x1E, (ushort)(0));
                            c.V1 = c.V1 + 1;
                            mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
                        }
                        c.V0 = mem.ReadU32(c.S1 + 0x50);
                        // S0 is still 1 here, so sound 1537 plays when +0x50 equals 1.
                        if (c.V0 != c.S0)
                        {
                            break;
                        }
                        c.A0 = unchecked((uint)(1537));
                        c.RA = 0x801BADC8; PlaySfxPositional_nz1(c, m);
                    }
                    break;

                case 5:
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                    // Zero-initialisation of the speed at +0x8C and the timer at +0x80 happens
                    // only on the first call of step 5, because the substep is then incremented to
                    // 1.
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                        mem.WriteU32(c.S1 + 0x8C, 0);
                        mem.WriteU16(c.S1 + 0x80, (ushort)(0));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                    }
                    c.RA = 0x801BAB50; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AFE8C);
                    c.A0 = 0x80180000; c.A0 = c.A0 + 0x1F04;
                    c.A1 = c.S1;
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                    c.RA = 0x801BAB6C; AnimateEntity_nz1(c, m);
                    c.V1 = mem.ReadU32(c.S1 + 0x50);
                    c.V0 = unchecked((uint)(1));
                    if (c.V1 == c.V0)
                    {
                        c.A0 = unchecked((uint)(1537));
                        c.RA = 0x801BAB84; PlaySfxPositional_nz1(c, m);
                    }
                    c.RA = 0x801BAB8C; MoveEntity_nz1(c, m);
                    c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x80);
                    // +0x80 is a signed countdown. While it is nonzero it is decremented. At zero
                    // it is reset to 64, the speed at +0x8C is cleared, and a new angle offset is
                    // picked.
                    if (c.V0 != 0)
                    {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.V0 = unchecked((uint)(64));
                        mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
                        mem.WriteU32(c.S1 + 0x8C, 0);
                        c.RA = 0x801BABAC; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AC6E0);
                        // The new offset at +0x88 is (returned value & 63) << 4, a multiple of 16
                        // in 0..1008.
                        c.V0 = c.V0 & 63;
                        c.V0 = c.V0 << 4;
                        mem.WriteU16(c.S1 + 0x88, (ushort)(c.V0));
                    }
                    // The aim point is the global position plus a point on a circle of radius 96.
                    // The angle is the offset at +0x88 plus 0x200, and both rcos and rsin are
                    // scaled by 3 << 5 = 96 and then >> 12. A cosine of 4096 adds 96 to dx; the
                    // sine is subtracted from dy.
                    c.V1 = 0x80070000; c.V1 = (uint)(int)(short)mem.ReadU16(c.V1 + 0x33DA);
                    c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x2);
                    c.S0 = (uint)(mem.ReadU16(c.S1 + 0x88));
                    c.S3 = c.V1 - c.V0;
                    c.S0 = c.S0 + 0x200;
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.RA = 0x801BABEC; SoTN_main.rcos(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.S3 = c.S3 + c.V1;
                    c.V1 = 0x80070000; c.V1 = (uint)(int)(short)mem.ReadU16(c.V1 + 0x33DE);
                    c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x6);
                    c.A0 = c.S0;
                    c.S2 = c.V1 - c.V0;
                    c.RA = 0x801BAC18; SoTN_main.rsin(c, m);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V0 = c.S3;
                    if ((int)c.S3 < 0)
                    {
                        c.V0 = 0u - c.V0;
                    }
                    // When the aim point is within 5 units horizontally, the timer is zeroed so
                    // that a fresh offset and a speed reset happen on the next call.
                    c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
                    c.S2 = c.S2 - c.V1;
                    if (c.V0 != 0)
                    {
                        mem.WriteU16(c.S1 + 0x80, (ushort)(0));
                    }
                    c.A0 = c.S2;
                    c.A1 = c.S3;
                    // The heading from ratan2(dy, dx) is sign-extended to 16 bits and reused as
                    // the angle for both rcos and rsin.
                    c.RA = 0x801BAC50; SoTN_main.ratan2(c, m);
                    c.S0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.S2 = mem.ReadU32(c.S1 + 0x8C);
                    c.A0 = c.S0;
                    c.RA = 0x801BAC64; SoTN_main.rcos(c, m);
                    // Only the low 32 bits of the 64-bit product are kept in LO and shifted right
                    // by 12. With speed capped at 0x14000 and a cosine magnitude of at most 4096,
                    // the product 0x14000000 still fits in an int.
                    long speedX = (long)(int)c.S2 * (long)(int)c.V0;
                    c.LO = (uint)speedX;
                    c.HI = (uint)(speedX >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    mem.WriteU32(c.S1 + 0x8, c.V0);
                    c.RA = 0x801BAC7C; SoTN_main.rsin(c, m);
                    long speedY = (long)(int)c.S2 * (long)(int)c.V0;
                    c.LO = (uint)speedY;
                    c.HI = (uint)(speedY >> 32);
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x82));
                    // The speed grows by 0xC00 per call, but this call's velocity used the value
                    // from before the increment.
                    c.S2 = c.S2 + 0xC00;
                    c.V0 = c.V0 + 32;
                    c.A0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    mem.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 12);
                    mem.WriteU32(c.S1 + 0xC, c.V0);
                    // The sine of the +0x82 phase, which also advances by 32 here, times 8 is
                    // added on top of the Y velocity just stored, which adds a bob to the chase
                    // movement.
                    c.RA = 0x801BACA8; SoTN_main.rsin(c, m);
                    c.V1 = 0x00010000;
                    c.V1 = c.V1 | 0x4000;
                    c.V0 = c.V0 << 3;
                    c.A0 = mem.ReadU32(c.S1 + 0xC);
                    // The speed is capped at 0x14000. Starting from 0, 26 increments give 79872,
                    // which is still below 81920, so the cap first applies on the 27th call. That
                    // holds unless the timer clears the speed first.
                    c.V1 = ((int)c.V1 < (int)c.S2) ? 1u : 0u;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU32(c.S1 + 0xC, c.V0);
                    if (c.V1 != 0)
                    {
                        c.S2 = 0x00010000;
                        c.S2 = c.S2 | 0x4000;
                    }
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x8A));
                    mem.WriteU32(c.S1 + 0x8C, c.S2);
                    // +0x8A counts calls down, starting from the 128 set in step 0, and only its
                    // low 16 bits are tested. A stored 0 wraps to 0xFFFF and does not end the
                    // step.
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S1 + 0x8A, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0)
                    {
                        break;
                    }
                    c.RA = 0x801BACF4; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AC6E0);
                    // The returned value & 3 picks one of four 16-bit entries in the table at
                    // 0x80181FA8. The index is doubled to get a byte offset, and the chosen entry
                    // is the next countdown.
                    c.V0 = c.V0 & 3;
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = (uint)(mem.ReadU16(c.At + 0x1FA8));
                    mem.WriteU16(c.S1 + 0x8A, (ushort)(c.V0));
                    c.RA = 0x801BAD10; GetDistanceToPlayerX_nz1(c, m);
                    c.S3 = c.V0;
                    c.RA = 0x801BAD18; GetDistanceToPlayerY_nz1(c, m);
                    // The two distance results are compared as signed values. Step 11 is chosen
                    // when the X result is smaller than the Y result; otherwise, including when
                    // they are equal, step 7 is chosen.
                    c.V0 = ((int)c.S3 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = unchecked((uint)(11));
                        c.RA = 0x801BAD2C; SetStep_nz1(c, m);
                        break;
                    }
                    c.A0 = unchecked((uint)(7));
                    c.RA = 0x801BAD3C; SetStep_nz1(c, m);
                    break;

                case 7:
                    // Substep 0 aims once, substep 1 travels until close to the aim point, and
                    // substep 2 slows down until the animation ends.
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = unchecked((uint)(2));
                        if (c.V1 != c.V0)
                        {
                            break;
                        }
                        // In substep 2, each velocity loses 1/32 of itself per call, rounded
                        // toward zero by the +31 bias applied to negative values. For example,
                        // 0x30000 becomes 0x2E800, and -33 becomes -32 because (-33 + 31) >> 5 =
                        // -1.
                        c.RA = 0x801BB214; MoveEntity_nz1(c, m);
                        c.V1 = mem.ReadU32(c.S1 + 0x8);
                        c.V0 = c.V1;
                        if ((int)c.V1 < 0)
                        {
                            c.V0 = c.V1 + 31;
                        }
                        c.V0 = (uint)((int)c.V0 >> 5);
                        c.A0 = mem.ReadU32(c.S1 + 0xC);
                        c.V0 = c.V1 - c.V0;
                        mem.WriteU32(c.S1 + 0x8, c.V0);
                        c.V0 = c.A0;
                        if ((int)c.A0 < 0)
                        {
                            c.V0 = c.A0 + 31;
                        }
                        c.V0 = (uint)((int)c.V0 >> 5);
                        c.V1 = mem.ReadU32(c.S1 + 0x50);
                        c.V0 = c.A0 - c.V0;
                        mem.WriteU32(c.S1 + 0xC, c.V0);
                        c.V0 = unchecked((uint)(3));
                        if (c.V1 == c.V0)
                        {
                            c.A0 = unchecked((uint)(1643));
                            c.RA = 0x801BB268; PlaySfxPositional_nz1(c, m);
                        }
                        c.A0 = 0x80180000; c.A0 = c.A0 + 0x1F48;
                        c.A1 = c.S1;
                        c.RA = 0x801BB3B0; AnimateEntity_nz1(c, m);
                        // A zero result from AnimateEntity_nz1 with the table at 0x80181F48
                        // returns the record to step 5.
                        if (c.V0 == 0)
                        {
                            c.A0 = unchecked((uint)(5));
                            c.RA = 0x801BB3C0; SetStep_nz1(c, m);
                        }
                        break;
                    }
                    if (c.V1 == 0)
                    {
                        // Substep 0 picks an aim point 32 units from the globals at 0x800733DA and
                        // 0x800733DE, placed on the side opposite the +0x14 flag.
                        c.RA = 0x801BB0DC; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AFE8C);
                        c.V0 = c.V0 & 1;
                        c.V0 = c.V0 ^ 1;
                        mem.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                        c.S3 = 0x80070000; c.S3 = (uint)(int)(short)mem.ReadU16(c.S3 + 0x33DA);
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x14));
                        c.S2 = 0x80070000; c.S2 = (uint)(int)(short)mem.ReadU16(c.S2 + 0x33DE);
                        if (c.V0 != 0)
                        {
                            c.S3 = c.S3 - 32;
                        }
                        else
                        {
                            c.S3 = c.S3 + 32;
                        }
                        c.A0 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x6);
                        // The aim point is stored at +0x90 and +0x92 with the 16-bit globals at
                        // 0x8007308E and 0x80073092 added. Later calls subtract the current values
                        // of those globals, so the aim point shifts when they change.
                        c.V0 = 0x80070000; c.V0 = (uint)(mem.ReadU16(c.V0 + 0x308E));
                        c.A1 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x2);
                        c.A0 = c.S2 - c.A0;
                        c.V0 = c.S3 + c.V0;
                        mem.WriteU16(c.S1 + 0x90, (ushort)(c.V0));
                        c.V0 = 0x80070000; c.V0 = (uint)(mem.ReadU16(c.V0 + 0x3092));
                        c.A1 = c.S3 - c.A1;
                        c.V0 = c.S2 + c.V0;
                        mem.WriteU16(c.S1 + 0x92, (ushort)(c.V0));
                        // The direction is computed from the record's current +0x2 and +0x6 toward
                        // the aim point.
                        c.RA = 0x801BB144; SoTN_main.ratan2(c, m);
                        c.S0 = c.V0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x801BB154; SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        // The velocity is 3 × cosine (or sine) << 16 >> 12, which equals 48 times
                        // the trig value. A cosine of 4096 gives 0x30000. The largest
                        // intermediate, 12288 << 16, still fits in an int.
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 12);
                        mem.WriteU32(c.S1 + 0x8, c.V1);
                        c.RA = 0x801BB170; SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 16;
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                        c.V1 = (uint)((int)c.V1 >> 12);
                        mem.WriteU32(c.S1 + 0xC, c.V1);
                        c.V1 = unchecked((uint)(1));
                        mem.WriteU16(c.S1 + 0x56, (ushort)(c.V1));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                    }
                    // This runs on the aiming call too, so the record moves during the same call
                    // that sets its velocity.
                    c.RA = 0x801BB1A0; MoveEntity_nz1(c, m);
                    c.A1 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x90);
                    c.V1 = 0x80070000; c.V1 = (uint)(int)(short)mem.ReadU16(c.V1 + 0x308E);
                    c.A0 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x92);
                    c.V0 = 0x80070000; c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 0x3092);
                    c.S3 = c.A1 - c.V1;
                    c.S2 = c.A0 - c.V0;
                    c.V0 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x2);
                    c.V1 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x6);
                    c.S3 = c.S3 - c.V0;
                    c.V0 = c.S3;
                    if ((int)c.S3 < 0)
                    {
                        c.V0 = 0u - c.V0;
                    }
                    // Substep 2 starts only when both offsets to the aim point are within 23
                    // units. The Y check is skipped once X already fails.
                    c.V0 = ((int)c.V0 < 24) ? 1u : 0u;
                    c.S2 = c.S2 - c.V1;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.S2;
                    if ((int)c.S2 < 0)
                    {
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = ((int)c.V0 < 24) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = unchecked((uint)(2));
                    c.RA = 0x801BB204; SetSubStep_nz1(c, m);
                    break;

                case 11:
                    // Substep 0 sets up, substep 1 flies at a fixed speed until three animation
                    // passes finish, and substep 2 spawns three records and returns to step 5.
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = unchecked((uint)(2));
                        if (c.V1 != c.V0)
                        {
                            break;
                        }
                        c.A0 = unchecked((uint)(1680));
                        c.RA = 0x801BB02C; PlaySfxPositional_nz1(c, m);
                        c.S2 = 0;
                        c.S3 = 0x80080000; c.S3 = c.S3 - 0x56A8;
                        c.S4 = 0xFFFF;
                        c.A0 = c.S3;
                        while (true)
                        {
                            // Interrupts.Poll is called on every pass of the spawn loop.
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A1 = c.S3 + 0x1780;
                            c.RA = 0x801BB048; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
                            c.S0 = c.V0;
                            // A0 = 56 is set before the zero check as the first argument to
                            // CreateEntityFromEntity_nz1. A0 is reloaded with the pool address at
                            // the end of each iteration, because that argument was overwritten.
                            c.A0 = unchecked((uint)(56));
                            if (c.S0 != 0)
                            {
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801BB060; CreateEntityFromEntity_nz1(c, m);
                                // Each new record gets its loop index 0, 1 or 2 at +0x30. That
                                // happens only for the calls where the pool returned a nonzero
                                // address; the index still advances when nothing is returned.
                                mem.WriteU16(c.S0 + 0x30, (ushort)(c.S2));
                                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x24));
                                // Adding 0xFFFF and keeping 16 bits subtracts 1, so a parent value
                                // of 156 gives 155.
                                c.V0 = c.V0 + c.S4;
                                mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
                                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x14));
                                mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                            }
                            c.S2 = c.S2 + 1;
                            c.V0 = ((int)c.S2 < 3) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.A0 = c.S3;
                        }
                        c.A0 = c.S3;
                        // A0 = 5 replaces the pool address as the argument for SetStep_nz1.
                        c.A0 = unchecked((uint)(5));
                        c.RA = 0x801BB3C0; SetStep_nz1(c, m);
                        break;
                    }
                    if (c.V1 == 0)
                    {
                        c.RA = 0x801BAF78; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AFE8C);
                        c.V0 = c.V0 & 1;
                        c.V1 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                        c.V0 = c.V0 ^ 1;
                        mem.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                        // The byte counter at +0x84 is cleared only on the first call of step 11.
                        mem.WriteU8(c.S1 + 0x84, (byte)(0));
                        c.V1 = c.V1 + 1;
                        mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
                    }
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x14));
                    // The X velocity is reset every call to 0x14000 when the flag is 0 and to
                    // 0xFFFEC000 (−0x14000) otherwise, so nothing else changes it during this
                    // step.
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x00010000;
                        c.V0 = c.V0 | 0x4000;
                    }
                    else
                    {
                        c.V0 = 0xFFFE0000;
                        c.V0 = c.V0 | 0xC000;
                    }
                    mem.WriteU32(c.S1 + 0x8, c.V0);
                    c.RA = 0x801BAFBC; MoveEntity_nz1(c, m);
                    c.V1 = mem.ReadU32(c.S1 + 0x50);
                    c.V0 = unchecked((uint)(1));
                    if (c.V1 == c.V0)
                    {
                        c.A0 = unchecked((uint)(1537));
                        c.RA = 0x801BAFD4; PlaySfxPositional_nz1(c, m);
                    }
                    c.A0 = 0x80180000; c.A0 = c.A0 + 0x1F10;
                    c.A1 = c.S1;
                    c.RA = 0x801BAFE4; AnimateEntity_nz1(c, m);
                    // Each zero result from AnimateEntity_nz1 with the table at 0x80181F10 counts
                    // as one finished pass. The compare is unsigned, so the substep advances on
                    // the call where the count reaches 3.
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(mem.ReadU8(c.S1 + 0x84));
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.S1 + 0x84, (byte)(c.V0));
                    }
                    c.V0 = (uint)(mem.ReadU8(c.S1 + 0x84));
                    c.V0 = (c.V0 < 3) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        break;
                    }
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                    break;

                case 12:
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                    // On the first call, the low bit returned by 0x801AFE8C chooses an X velocity
                    // of 0x20000 when set and 0xFFFE0000 (−0x20000) when clear. Sound 1930 plays
                    // once and the substep becomes 1.
                    if (c.V0 == 0)
                    {
                        c.RA = 0x801BB290; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AFE8C);
                        c.V0 = c.V0 & 1;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0xFFFE0000;
                        }
                        else
                        {
                            c.V0 = 0x00020000;
                        }
                        mem.WriteU32(c.S1 + 0x8, c.V0);
                        c.A0 = unchecked((uint)(1930));
                        c.RA = 0x801BB2B4; PlaySfxPositional_nz1(c, m);
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                    }
                    c.RA = 0x801BB2CC; MoveEntity_nz1(c, m);
                    // Both velocities decay by 1/32 per call, using the same toward-zero rounding
                    // as in step 7.
                    c.V1 = mem.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V1;
                    if ((int)c.V1 < 0)
                    {
                        c.V0 = c.V1 + 31;
                    }
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.A0 = mem.ReadU32(c.S1 + 0xC);
                    c.V0 = c.V1 - c.V0;
                    mem.WriteU32(c.S1 + 0x8, c.V0);
                    c.V0 = c.A0;
                    if ((int)c.A0 < 0)
                    {
                        c.V0 = c.A0 + 31;
                    }
                    c.V0 = (uint)((int)c.V0 >> 5);
                    // Here +0x50 is read as 16 bits and compared unsigned, so values 0 to 3 allow
                    // spawning.
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x50));
                    c.V0 = c.A0 - c.V0;
                    c.V1 = (c.V1 < 4) ? 1u : 0u;
                    mem.WriteU32(c.S1 + 0xC, c.V0);
                    if (c.V1 != 0)
                    {
                        // Spawning also requires bit 0 of the 32-bit word at 0x8003C998 to be set.
                        // Values that change between calls therefore allow spawning on only some
                        // calls.
                        c.V0 = 0x80040000; c.V0 = mem.ReadU32(c.V0 - 0x3668);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0)
                        {
                            // This spawn uses the pool at 0x8007D858 and passes 58 in A0.
                            c.A0 = 0x80080000; c.A0 = c.A0 - 0x27A8;
                            c.A1 = c.A0 + 0x1780;
                            c.RA = 0x801BB33C; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
                            c.S0 = c.V0;
                            c.A0 = unchecked((uint)(58));
                            if (c.S0 != 0)
                            {
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801BB354; CreateEntityFromEntity_nz1(c, m);
                                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x14));
                                // The X shift is 16 against the side flag, the reverse of step 4's
                                // offset. The new record is also moved −8 along +0x6 and takes the
                                // parent's +0x24 plus 1.
                                if (c.V0 != 0)
                                {
                                    c.V0 = (uint)(mem.ReadU16(c.S0 + 0x2));
                                    c.V0 = c.V0 - 16;
                                }
                                else
                                {
                                    c.V0 = (uint)(mem.ReadU16(c.S0 + 0x2));
                                    c.V0 = c.V0 + 16;
                                }
                                mem.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
                                c.V0 = (uint)(mem.ReadU16(c.S0 + 0x6));
                                c.V0 = c.V0 - 8;
                                mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x24));
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
                            }
                        }
                    }
                    c.A0 = 0x80180000; c.A0 = c.A0 + 0x1F5C;
                    c.A1 = c.S1;
                    c.RA = 0x801BB3B0; AnimateEntity_nz1(c, m);
                    // A zero result from AnimateEntity_nz1 with the table at 0x80181F5C returns
                    // the record to step 5.
                    if (c.V0 == 0)
                    {
                        c.A0 = unchecked((uint)(5));
                        c.RA = 0x801BB3C0; SetStep_nz1(c, m);
                    }
                    break;

                case 14:
                    // Substep 0 runs once, substep 1 waits for the animation, and substep 2 keeps
                    // falling and spawning.
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = unchecked((uint)(2));
                        if (c.V1 != c.V0)
                        {
                            break;
                        }
                        // In substep 2 the Y velocity grows by 0x1000 per call with no cap, and
                        // +0x1E grows by 32.
                        c.RA = 0x801BB4C4; MoveEntity_nz1(c, m);
                        c.V0 = mem.ReadU32(c.S1 + 0xC);
                        c.V1 = 0x80040000; c.V1 = mem.ReadU32(c.V1 - 0x3668);
                        c.V0 = c.V0 + 0x1000;
                        mem.WriteU32(c.S1 + 0xC, c.V0);
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x1E));
                        c.V1 = c.V1 & 3;
                        c.V0 = c.V0 + 32;
                        mem.WriteU16(c.S1 + 0x1E, (ushort)(c.V0));
                        // A spawn happens only when the low two bits of the word at 0x8003C998 are
                        // both zero.
                        if (c.V1 != 0)
                        {
                            break;
                        }
                        c.A0 = 0x80080000; c.A0 = c.A0 - 0x27A8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801BB4FC; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
                        c.S0 = c.V0;
                        c.A0 = unchecked((uint)(2));
                        // A0 = 2 is the first argument to CreateEntityFromEntity_nz1. A zero pool
                        // result skips it.
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801BB514; CreateEntityFromEntity_nz1(c, m);
                        c.V0 = unchecked((uint)(1));
                        mem.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x24));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
                        c.RA = 0x801BB530; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AC6E0);
                        // Each coordinate of the new record is moved by (returned value & 31) −
                        // 16, which falls in −16..+15. For example, a returned value of 40 gives 8
                        // − 16 = −8.
                        c.V1 = (uint)(mem.ReadU16(c.S0 + 0x2));
                        c.V0 = c.V0 & 31;
                        c.V1 = c.V1 - 16;
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU16(c.S0 + 0x2, (ushort)(c.V1));
                        c.RA = 0x801BB548; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AC6E0);
                        c.V1 = (uint)(mem.ReadU16(c.S0 + 0x6));
                        c.V0 = c.V0 & 31;
                        c.V1 = c.V1 - 16;
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU16(c.S0 + 0x6, (ushort)(c.V1));
                        break;
                    }
                    if (c.V1 == 0)
                    {
                        // DestroyEntity_nz1 gets the same S1+0xBC address that step 0 passed to
                        // CreateEntityFromCurrentEntity_nz1. Byte +0x19 is written as 0 before the
                        // call and as 4 after it.
                        c.A0 = c.S1 + 0xBC;
                        mem.WriteU8(c.S1 + 0x19, (byte)(0));
                        mem.WriteU16(c.S1 + 0x3C, (ushort)(0));
                        c.RA = 0x801BB410; DestroyEntity_nz1(c, m);
                        c.V0 = unchecked((uint)(4));
                        c.A0 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                        c.V1 = 0x80000000;
                        mem.WriteU8(c.S1 + 0x19, (byte)(c.V0));
                        c.V0 = mem.ReadU32(c.S1 + 0x34);
                        c.A0 = c.A0 + 1;
                        // Bit 31 of +0x34 is set once on entering step 14. Bit 30 is added later,
                        // when the animation ends.
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S1 + 0x34, c.V0);
                        mem.WriteU16(c.S1 + 0x2E, (ushort)(c.A0));
                    }
                    c.A0 = 0x80180000; c.A0 = c.A0 + 0x1F68;
                    c.A1 = c.S1;
                    c.RA = 0x801BB444; AnimateEntity_nz1(c, m);
                    // A0 holds the bit-30 mask so that it can be ORed into +0x34 when the
                    // animation returns 0.
                    c.A0 = 0x40000000;
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                        c.V1 = mem.ReadU32(c.S1 + 0x34);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 | c.A0;
                        mem.WriteU32(c.S1 + 0x34, c.V1);
                        mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                    }
                    // In substeps 0 and 1, +0x1E grows by 16 per call. A type-58 spawn is tried
                    // only when bit 0 of the word at 0x8003C998 is set.
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x1E));
                    c.V1 = 0x80040000; c.V1 = mem.ReadU32(c.V1 - 0x3668);
                    c.V0 = c.V0 + 16;
                    c.V1 = c.V1 & 1;
                    mem.WriteU16(c.S1 + 0x1E, (ushort)(c.V0));
                    if (c.V1 == 0)
                    {
                        break;
                    }
                    c.A0 = 0x80080000; c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801BB490; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
                    c.S0 = c.V0;
                    c.A0 = unchecked((uint)(58));
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801BB4A8; CreateEntityFromEntity_nz1(c, m);
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x24));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
                    break;

                case 255:
                    // FntPrint gets the format address 0x801A5B54 and the signed value at +0x56.
                    c.A1 = (uint)(int)(short)mem.ReadU16(c.S1 + 0x56);
                    c.A0 = 0x801A0000; c.A0 = c.A0 + 0x5B54;
                    c.RA = 0x801BB574; SoTN_main.FntPrint(c, m);
                    c.V0 = 0x80090000; c.V0 = (uint)(mem.ReadU16(c.V0 + 0x7498));
                    c.V0 = c.V0 & 128;
                    // Bit 128 of the 16-bit value at 0x80097498 increments +0x56 once per rising
                    // edge. +0x30 acts as a latch that is set on the increment and cleared only
                    // when the bit is clear.
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x30));
                        if (c.V0 != 0)
                        {
                            // While bit 128 stays set after the first increment, this break also
                            // skips the bit-32 handling below.
                            break;
                        }
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x56));
                        c.V1 = (uint)(mem.ReadU16(c.S1 + 0x30));
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 | 1;
                        mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
                        mem.WriteU16(c.S1 + 0x30, (ushort)(c.V1));
                    }
                    else
                    {
                        mem.WriteU16(c.S1 + 0x30, (ushort)(0));
                    }
                    c.V0 = 0x80090000; c.V0 = (uint)(mem.ReadU16(c.V0 + 0x7498));
                    c.V0 = c.V0 & 32;
                    // Bit 32 works the same way, decrementing +0x56 once per rising edge and using
                    // +0x2E as its latch.
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)(mem.ReadU16(c.S1 + 0x56));
                            c.V1 = (uint)(mem.ReadU16(c.S1 + 0x2E));
                            c.V0 = c.V0 - 1;
                            c.V1 = c.V1 | 1;
                            mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
                            mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
                        }
                    }
                    else
                    {
                        mem.WriteU16(c.S1 + 0x2E, (ushort)(0));
                    }
                    break;
            }

            // Restores RA and S0–S4 from the frame and releases the 48 bytes, so the caller gets
            // back the registers it passed in.
            c.RA = mem.ReadU32(c.SP + 0x2C);
            c.S4 = mem.ReadU32(c.SP + 0x28);
            c.S3 = mem.ReadU32(c.SP + 0x24);
            c.S2 = mem.ReadU32(c.SP + 0x20);
            c.S1 = mem.ReadU32(c.SP + 0x1C);
            c.S0 = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 48;
        }
    }
}
