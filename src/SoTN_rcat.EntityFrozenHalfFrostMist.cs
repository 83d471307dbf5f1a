/*
 * Two per-frame update routines for entity records in emulated memory. The record address arrives
 * in A0, and helpers such as InitializeEntity, MoveEntity, AnimateEntity, SetStep and
 * DestroyEntity take their arguments in A0–A2 and return in V0. EntityFrozenHalfFrostMist sets its
 * fields once and then, every frame, moves, scales two velocity-like words, animates and counts
 * down until it is destroyed. EntitySalome is a state machine keyed on the step at +0x2c and the
 * substep at +0x2e. Its steps hover along a sine curve, steer toward a target with clamped
 * acceleration, spawn child entities on timers, and shrink and remove themselves once bit 0x100 of
 * +0x34 appears. Both spill S0/S1 and RA into a stack frame and restore them on the one shared
 * exit path.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat
{
    /// <summary>
    /// Handles only steps 0 and 1: step 0 initialises the record and then continues straight into
    /// the step-1 frame update.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFrozenHalfFrostMist(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        // The 0x18-byte frame holds S0 at +0x10 and RA at +0x14. The epilogue at the end reloads
        // both, so every path has to reach it.
        c.SP -= 0x18u;
        ps.WriteU32(c.SP + 0x10, c.S0);
        // S0 keeps the entity address for the whole routine, because A0 is reused as an argument
        // register for every call.
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x14, c.RA);
        // The step is zero-extended from 16 bits. Any value other than 0 or 1 skips straight to
        // the epilogue, leaving the record untouched.
        c.V1 = ps.ReadU16(c.S0 + 0x2c);
        c.V0 = 0x0001u;
        if (c.V1 == 0u || c.V1 == c.V0)
        {
            if (c.V1 == 0u)
            {
                c.A0 = 0x80180000u;
                c.A0 += 0x0fc4u;
                c.RA = 0x801c0884u;
                // InitializeEntity gets a table address in A0. The entity pointer survives the
                // call in S0.
                InitializeEntity_rcat(c, m);
                c.V0 = ps.ReadU16(c.S0 + 0x30);
                c.V1 = 0x00010000u;
                // +0x30 picks one of two variants. Zero gives +0x54 = 0x0e, +0x5a = 0x5c and +0x0c
                // = 0x10000; nonzero gives +0x54 = 5 and +0x0c = 0x14000.
                if (c.V0 == 0)
                {
                    c.V0 = 0x0000000eu;
                    ps.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                    c.V0 = 0x0000005cu;
                    ps.WriteU16(c.S0 + 0x5a, (ushort)c.V0);
                    c.V0 = 0x00010000u;
                    ps.WriteU32(c.S0 + 0x0c, c.V0);
                }
                else
                {
                    // V1 already holds 0x10000 from the line before the branch, so OR-ing 0x4000
                    // yields 0x14000.
                    c.V1 |= 0x00004000u;
                    c.V0 = 0x00000005u;
                    ps.WriteU16(c.S0 + 0x54, (ushort)c.V0);
                    ps.WriteU32(c.S0 + 0x0c, c.V1);
                }
                c.V0 = 0x00000070u;
                ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
                c.V0 = 0x00008202u;
                ps.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                c.V0 = 0x00000008u;
                ps.WriteU8(c.S0 + 0x19, (byte)c.V0);
                // Byte +0x6c starts at 0x80 and is decremented once per update below, which caps
                // the entity's life at 128 updates.
                c.V0 = 0x00000080u;
                ps.WriteU8(c.S0 + 0x6c, (byte)c.V0);
            }
            c.RA = 0x801c08e8u;
            // After MoveEntity, the +0x0c word loses 1/64 of itself each frame.
            MoveEntity_rcat(c, m);
            c.V1 = ps.ReadU32(c.S0 + 0x0c);
            c.V0 = c.V1;
            // Adding 63 before the arithmetic shift makes the division truncate toward zero for
            // negative values, as a signed /64 does. For example, -100 gives (-100+63)>>6 = -1
            // rather than -2, so the word becomes -99.
            if ((int)c.V1 < 0)
            {
                c.V0 += 0x0000003fu;
            }
            c.V0 = (uint)((int)c.V0 >> 6);
            c.A0 = ps.ReadU32(c.S0 + 0x08);
            // Worked example: 0x14000 (81920) loses 1280 and becomes 80640. Once the magnitude is
            // below 64 the quotient is zero and the value stops changing.
            c.V0 = c.V1 - c.V0;
            ps.WriteU32(c.S0 + 0x0c, c.V0);
            c.V0 = c.A0;
            // The +0x08 word instead grows by 1/32 of itself, with a +31 bias for the same
            // truncation toward zero. For example, 320 becomes 330, and the magnitude keeps
            // increasing.
            if ((int)c.A0 < 0)
            {
                c.V0 += 0x0000001fu;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V1 = ps.ReadU16(c.S0 + 0x30);
            c.V0 += c.A0;
            c.A0 = 0x80180000u;
            c.A0 += 0x2140u;
            ps.WriteU32(c.S0 + 0x08, c.V0);
            // The animation table defaults to one address and is switched to the other when +0x30
            // is zero, matching the variant chosen during initialisation.
            if (c.V1 == 0)
            {
                c.A0 = 0x80180000u;
                c.A0 += 0x2174u;
            }
            c.A1 = c.S0;
            c.RA = 0x801c0944u;
            AnimateEntity_rcat(c, m);
            // AnimateEntity's result is parked in V1. A zero result, or the counter below reaching
            // zero, ends the entity.
            c.V1 = c.V0;
            c.V0 = ps.ReadU8(c.S0 + 0x6c);
            // Adding 0xff and storing the low byte decrements the counter modulo 256.
            c.V0 += 0x000000ffu;
            ps.WriteU8(c.S0 + 0x6c, (byte)c.V0);
            // The byte is read back instead of testing V0, because V0 still holds the unwrapped
            // sum. At a count of 1, 1+0xff = 0x100 is nonzero in the register but is stored as 0.
            c.V0 = ps.ReadU8(c.S0 + 0x6c);
            if (c.V0 == 0)
            {
                c.V1 = 0x00000000u;
            }
            if (c.V1 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801c097cu;
                DestroyEntity_rcat(c, m);
            }
        }
        // Restores RA and S0 from the frame and pops it. All paths, including unhandled steps, end
        // here.
        c.RA = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP += 0x18u;
    }

    /// <summary>
    /// Step-driven routine with shared per-frame checks at the top. Steps 0/2 hover, step 4 chases
    /// and spawns, step 5 flips +0x14, step 6 plays a spawning sequence, step 8 shrinks and
    /// destroys, and 0xff adjusts +0x56 from global bit flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySalome(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;
        // The 0x28-byte frame saves S0 at +0x18, S1 at +0x1c and RA at +0x20. S1 holds the entity
        // throughout, while S0 is scratch: it is first a constant 5 and later a spawned entity's
        // address.
        c.SP -= 0x28u;
        ps.WriteU32(c.SP + 0x1c, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x20, c.RA);
        ps.WriteU32(c.SP + 0x18, c.S0);
        c.RA = 0x801c09a8u;
        // A0 still holds the entity here because it was only copied to S1. The test
        // short-circuits: if the X distance is 80 or more, V0 is already 0 and the Y distance is
        // never queried.
        GetDistanceToPlayerX_rcat(c, m);
        c.V0 = ((int)c.V0 < 0x00000050) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.RA = 0x801c09bcu;
            GetDistanceToPlayerY_rcat(c, m);
            c.V0 = ((int)c.V0 < 0x00000040) ? 1u : 0u;
        }
        // Byte +0x86 becomes 1 only when the signed X distance is below 80 and the Y distance is
        // below 64; otherwise it becomes 0.
        if (c.V0 != 0)
        {
            c.V0 = 0x00000001u;
            ps.WriteU8(c.S1 + 0x86, (byte)c.V0);
        }
        else
        {
            ps.WriteU8(c.S1 + 0x86, (byte)0);
        }
        // +0x3c is reset to 3 every frame. It is lowered to 1 only when +0x86 is set and the
        // inverted low bit of the dispatched call's result equals +0x14.
        c.V0 = 0x00000003u;
        ps.WriteU16(c.S1 + 0x3c, (ushort)c.V0);
        c.RA = 0x801c09e0u;
        // The inverted low bit of this call's V0 is compared with +0x14 here, stored into it
        // during step 0, and checked again at the end of step 4.
        Dispatcher.Call(c, m, 0x801b76d8u);
        c.V0 &= 0x00000001u;
        c.V1 = ps.ReadU16(c.S1 + 0x14);
        c.V0 ^= 0x00000001u;
        if (c.V0 == c.V1)
        {
            c.V0 = ps.ReadU8(c.S1 + 0x86);
            if (c.V0 != 0)
            {
                c.V0 = 0x00000001u;
                ps.WriteU16(c.S1 + 0x3c, (ushort)c.V0);
            }
        }
        c.V0 = ps.ReadU8(c.S1 + 0x48);
        c.V0 &= 0x00000003u;
        // While either of the low two bits of byte +0x48 is set, the positional sound is requested
        // again on every frame.
        if (c.V0 != 0x00000000u)
        {
            c.A0 = 0x0000074bu;
            c.RA = 0x801c0a24u;
            PlaySfxPositional_rcat(c, m);
        }
        c.V0 = ps.ReadU32(c.S1 + 0x34);
        c.V0 &= 0x00000100u;
        // S0 = 5 serves as the constant for the step-5 test below and for the +0x50 test in step
        // 6.
        c.S0 = 0x00000005u;
        // Bit 0x100 of +0x34 forces step 8 from any step below 8. Steps 8 and above, including
        // 0xff, are never restarted by it.
        if (c.V0 != 0x00000000u)
        {
            c.V0 = ps.ReadU16(c.S1 + 0x2c);
            c.V0 = (c.V0 < 0x00000008u) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 0x00000008u;
                c.RA = 0x801c0a54u;
                SetStep_rcat(c, m);
            }
        }
        c.V1 = ps.ReadU16(c.S1 + 0x2c);
        // V0 = (step < 6) is computed before the step-5 test and reused by the following else-if.
        // The step is zero-extended, so the signed compare never sees a negative value.
        c.V0 = ((int)c.V1 < 0x00000006) ? 1u : 0u;
        if (c.V1 == c.S0)
        {
            c.A0 = 0x80180000u;
            c.A0 += 0x21b4u;
            c.A1 = c.S1;
            c.RA = 0x801c0dc8u;
            AnimateEntity_rcat(c, m);
            c.A0 = 0x00000004u;
            // A0 is preloaded with 4 for SetStep. When the animation returns 0, +0x56 becomes 4,
            // the low bit of +0x14 flips and step 4 resumes.
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU16(c.S1 + 0x14);
                c.V1 = 0x00000004u;
                ps.WriteU16(c.S1 + 0x56, (ushort)c.V1);
                c.V0 ^= 0x00000001u;
                ps.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.RA = 0x801c0de8u;
                SetStep_rcat(c, m);
            }
            c.RA = 0x801c0df0u;
            // After moving, both +0x08 and +0x0c lose 1/32 of themselves per frame, truncated
            // toward zero via the +31 bias. For example, 0x14000 drops by 0xa00 to 0x13600.
            MoveEntity_rcat(c, m);
            c.V1 = ps.ReadU32(c.S1 + 0x08);
            c.V0 = c.V1;
            if ((int)c.V1 < 0)
            {
                c.V0 += 0x0000001fu;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A0 = ps.ReadU32(c.S1 + 0x0c);
            c.V0 = c.V1 - c.V0;
            ps.WriteU32(c.S1 + 0x08, c.V0);
            c.V0 = c.A0;
            if ((int)c.A0 < 0)
            {
                c.V0 += 0x0000001fu;
            }
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.A0 - c.V0;
            ps.WriteU32(c.S1 + 0x0c, c.V0);
        }
        else if (c.V0 != 0)
        {
            // This branch covers steps 0–4. idle marks step 2, and V0 is reused as (step < 3).
            // Steps 1 and 3 match no inner branch and do nothing beyond the shared checks above.
            c.V0 = 0x00000002u;
            bool idle = c.V1 == c.V0;
            c.V0 = ((int)c.V1 < 0x00000003) ? 1u : 0u;
            if (c.V1 == 0x00000000u)
            {
                c.A0 = 0x80180000u;
                c.A0 += 0x106cu;
                c.RA = 0x801c0ae8u;
                InitializeEntity_rcat(c, m);
                c.RA = 0x801c0af0u;
                Dispatcher.Call(c, m, 0x801b76d8u);
                c.V0 &= 0x00000001u;
                c.V0 ^= 0x00000001u;
                // Step 0 starts +0x14 as the inverted low bit of the dispatched call's result.
                ps.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.RA = 0x801c0b00u;
                Random_rcat(c, m);
                c.A0 = 0x00000029u;
                c.A1 = c.S1 + 0x00bc;
                // The low bit of Random seeds byte +0x85, which step 6 toggles on every spawn
                // attempt to alternate between two kinds.
                c.V0 &= 0x00000001u;
                ps.WriteU8(c.S1 + 0x85, (byte)c.V0);
                c.V0 = 0x00000030u;
                // +0x88 = 48 is the countdown between spawn checks in step 4.
                ps.WriteU16(c.S1 + 0x88, (ushort)c.V0);
                c.V0 = 0x000000aau;
                ps.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.RA = 0x801c0b24u;
                // Two children are created in the records right after this one, at +0xbc and
                // +0x178 (one and two record lengths). Offsets 0xec/0x1a8 are each child's +0x30,
                // and 0xe0/0x19c are each child's +0x24.
                CreateEntityFromCurrentEntity_rcat(c, m);
                c.A0 = 0x00000029u;
                c.V0 = ps.ReadU16(c.S1 + 0x24);
                c.A1 = c.S1 + 0x0178;
                // The first child gets +0x30 = 0 and +0x24 one above the parent's 0xaa (0xab). The
                // second child gets +0x30 = 1 and +0x24 = 0xa9.
                ps.WriteU16(c.S1 + 0xec, (ushort)0);
                c.V0 += 0x00000001u;
                ps.WriteU16(c.S1 + 0xe0, (ushort)c.V0);
                c.RA = 0x801c0b40u;
                CreateEntityFromCurrentEntity_rcat(c, m);
                c.A0 = 0x00000002u;
                c.V0 = ps.ReadU16(c.S1 + 0x24);
                c.V1 = 0x00000001u;
                ps.WriteU16(c.S1 + 0x1a8, (ushort)c.V1);
                c.V0 -= 0x00000001u;
                ps.WriteU16(c.S1 + 0x19c, (ushort)c.V0);
                c.RA = 0x801c0b5cu;
                SetStep_rcat(c, m);
                // Forcing idle after SetStep(2) makes the step-2 code run in this same frame.
                idle = true;
            }
            if (idle)
            {
                c.V1 = ps.ReadU16(c.S1 + 0x2e);
                c.V0 = 0x00000001u;
                // Substep 0 sets +0x56 to 1, moves the entity, zeroes +0x08 and drives +0x0c from
                // a sine.
                if (c.V1 == 0x00000000u)
                {
                    ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    c.RA = 0x801c0b88u;
                    MoveEntity_rcat(c, m);
                    // The angle at +0x82 advances 0x20 per frame and is masked to 12 bits for
                    // rsin, so the motion repeats every 0x1000/0x20 = 128 frames. The unmasked
                    // 16-bit store wraps at 65536, a multiple of 0x1000, so the curve stays
                    // continuous. rsin's result times 8 becomes +0x0c.
                    c.V0 = ps.ReadU16(c.S1 + 0x82);
                    ps.WriteU32(c.S1 + 0x08, 0x00000000u);
                    c.V0 += 0x00000020u;
                    c.A0 = c.V0 & 0x00000fffu;
                    ps.WriteU16(c.S1 + 0x82, (ushort)c.V0);
                    c.RA = 0x801c0ba0u;
                    SoTN_main.rsin(c, m);
                    c.V0 <<= 3;
                    ps.WriteU32(c.S1 + 0x0c, c.V0);
                    c.RA = 0x801c0bacu;
                    GetDistanceToPlayerX_rcat(c, m);
                    c.V0 = ((int)c.V0 < 0x00000060) ? 1u : 0u;
                    // Once the X distance drops below 96, the substep becomes 1. Substep 1 plays
                    // an animation and enters step 4 when it ends.
                    if (c.V0 != 0)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 0x2e);
                        c.V0 += 0x00000001u;
                        ps.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                    }
                }
                else if (c.V1 == c.V0)
                {
                    c.A0 = 0x80180000u;
                    c.A0 += 0x2198u;
                    c.A1 = c.S1;
                    c.RA = 0x801c0fd4u;
                    AnimateEntity_rcat(c, m);
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x00000004u;
                        c.RA = 0x801c0fe4u;
                        SetStep_rcat(c, m);
                    }
                }
            }
            else if (c.V0 == 0)
            {
                c.V0 = 0x00000004u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ps.ReadU16(c.S1 + 0x2e);
                    // The first frame of step 4 raises substep 0 to 1. The substep is not read
                    // again in this step.
                    if (c.V0 == 0x00000000u)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 0x2e);
                        c.V0 += 0x00000001u;
                        ps.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                    }
                    c.A0 = 0x80180000u;
                    c.A0 += 0x21a8u;
                    c.A1 = c.S1;
                    c.RA = 0x801c0bfcu;
                    AnimateEntity_rcat(c, m);
                    c.RA = 0x801c0c04u;
                    MoveEntity_rcat(c, m);
                    c.V1 = ps.ReadU16(c.S1 + 0x14);
                    c.V0 = ps.ReadU8(c.S1 + 0x84);
                    // When +0x14 differs from byte +0x84, +0x08 rises by 0xc00 per frame up to
                    // 0x14000; otherwise it falls by 0xc00 down to -0x14000. Starting from 0, the
                    // cap is reached on frame 27, since 26×0xc00 = 79872 is still below 81920.
                    if (c.V1 != c.V0)
                    {
                        c.V1 = 0x00010000u;
                        c.V0 = ps.ReadU32(c.S1 + 0x08);
                        c.V1 |= 0x00003fffu;
                        c.V0 += 0x00000c00u;
                        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                        ps.WriteU32(c.S1 + 0x08, c.V0);
                        if (c.V1 != 0)
                        {
                            c.V0 = 0x00010000u;
                            c.V0 |= 0x00004000u;
                            ps.WriteU32(c.S1 + 0x08, c.V0);
                        }
                    }
                    else
                    {
                        c.V1 = 0xfffe0000u;
                        c.V0 = ps.ReadU32(c.S1 + 0x08);
                        c.V1 |= 0x0000c000u;
                        c.V0 -= 0x00000c00u;
                        ps.WriteU32(c.S1 + 0x08, c.V0);
                        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            ps.WriteU32(c.S1 + 0x08, c.V1);
                        }
                    }
                    // V1 is a global signed halfword minus (this entity's signed +0x06 + 0x48).
                    // Below -8, +0x0c falls by 0x600 per frame to at least -0xa000. Above 8, it
                    // rises by 0xc00 to at most 0xa000. A difference of -8 through 8 leaves it
                    // unchanged.
                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x06);
                    c.V1 = 0x80070000u;
                    c.V1 = (uint)(short)ps.ReadU16(c.V1 + 0x33de);
                    c.V0 += 0x00000048u;
                    c.V1 -= c.V0;
                    c.V0 = ((int)c.V1 < -8) ? 1u : 0u;
                    c.A0 = 0xffff0000u;
                    if (c.V0 != 0)
                    {
                        c.V0 = ps.ReadU32(c.S1 + 0x0c);
                        c.A0 |= 0x00006000u;
                        c.V0 -= 0x00000600u;
                        ps.WriteU32(c.S1 + 0x0c, c.V0);
                        c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            ps.WriteU32(c.S1 + 0x0c, c.A0);
                        }
                    }
                    c.V0 = ((int)c.V1 < 9) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x00009fffu;
                        c.V1 = ps.ReadU32(c.S1 + 0x0c);
                        c.V1 += 0x00000c00u;
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        ps.WriteU32(c.S1 + 0x0c, c.V1);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x0000a000u;
                            ps.WriteU32(c.S1 + 0x0c, c.V0);
                        }
                    }
                    // While +0x88 is nonzero it only counts down. At zero, an X distance of 65 or
                    // more selects step 6; otherwise a sound plays and a spawn is attempted. In
                    // both cases the timer is reloaded with 48.
                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x88);
                    c.V1 = c.V0;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 - 0x00000001u;
                    }
                    else
                    {
                        c.RA = 0x801c0ce8u;
                        GetDistanceToPlayerX_rcat(c, m);
                        c.V0 = ((int)c.V0 < 0x00000041) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.A0 = 0x00000006u;
                            c.RA = 0x801c0cfcu;
                            SetStep_rcat(c, m);
                        }
                        else
                        {
                            c.A0 = 0x000006c4u;
                            c.RA = 0x801c0d0cu;
                            PlaySfxPositional_rcat(c, m);
                            c.A0 = 0x80080000u;
                            c.A0 -= 0x56a8u;
                            c.A1 = c.A0 + 0x1780u;
                            c.RA = 0x801c0d1cu;
                            // AllocEntity searches from A0 up to A1 = A0 + 0x1780. A zero result
                            // means no slot was found, and the spawn is skipped.
                            AllocEntity_rcat(c, m);
                            c.S0 = c.V0;
                            c.A0 = 0x0000002au;
                            if (c.S0 != 0x00000000u)
                            {
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801c0d34u;
                                CreateEntityFromEntity_rcat(c, m);
                                // The new entity sits 0x1c further along +0x02 when +0x14 is
                                // nonzero, or 0x1c back otherwise. Its +0x06 is raised by 4 and
                                // its +0x24 is set to the parent's +1.
                                c.V0 = ps.ReadU16(c.S1 + 0x14);
                                if (c.V0 != 0)
                                {
                                    c.V0 = ps.ReadU16(c.S0 + 0x02);
                                    c.V0 += 0x0000001cu;
                                }
                                else
                                {
                                    c.V0 = ps.ReadU16(c.S0 + 0x02);
                                    c.V0 -= 0x0000001cu;
                                }
                                ps.WriteU16(c.S0 + 0x02, (ushort)c.V0);
                                c.V0 = ps.ReadU16(c.S0 + 0x06);
                                c.V0 += 0x00000004u;
                                ps.WriteU16(c.S0 + 0x06, (ushort)c.V0);
                                c.V0 = ps.ReadU16(c.S1 + 0x24);
                                c.V0 += 0x00000001u;
                                ps.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                            }
                        }
                        c.V0 = 0x00000030u;
                    }
                    ps.WriteU16(c.S1 + 0x88, (ushort)c.V0);
                    c.RA = 0x801c0d94u;
                    Dispatcher.Call(c, m, 0x801b76d8u);
                    c.V0 &= 0x00000001u;
                    c.V1 = ps.ReadU16(c.S1 + 0x14);
                    c.V0 ^= 0x00000001u;
                    // When the inverted low bit no longer equals +0x14, step 5 runs next and flips
                    // +0x14.
                    if (c.V1 != c.V0)
                    {
                        c.A0 = 0x00000005u;
                        c.RA = 0x801c0db0u;
                        SetStep_rcat(c, m);
                    }
                }
            }
        }
        else
        {
            c.V0 = 0x00000008u;
            if (c.V1 == c.V0)
            {
                c.V1 = ps.ReadU16(c.S1 + 0x2e);
                c.V0 = 0x00000001u;
                if (c.V1 == 0x00000000u || c.V1 == c.V0)
                {
                    if (c.V1 == 0x00000000u)
                    {
                        // Substep 0 clears +0x3c and destroys the first child. It then writes 8
                        // into the second child's +0x2c, the offset this code uses as its step,
                        // sets +0x1a/+0x1c to 256 and byte +0x6c to 128, and advances the substep.
                        c.A0 = c.S1 + 0x00bc;
                        ps.WriteU16(c.S1 + 0x3c, (ushort)0);
                        c.RA = 0x801c1018u;
                        DestroyEntity_rcat(c, m);
                        c.V0 = 0x00000008u;
                        ps.WriteU16(c.S1 + 0x1a4, (ushort)c.V0);
                        c.V0 = 0x0000000bu;
                        ps.WriteU8(c.S1 + 0x19, (byte)c.V0);
                        c.V0 = 0x00000100u;
                        ps.WriteU16(c.S1 + 0x1c, (ushort)c.V0);
                        ps.WriteU16(c.S1 + 0x1a, (ushort)c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 0x2e);
                        c.V1 = 0x00000080u;
                        ps.WriteU8(c.S1 + 0x18, (byte)0);
                        ps.WriteU8(c.S1 + 0x6c, (byte)c.V1);
                        c.V0 += 0x00000001u;
                        ps.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                    }
                    // Each frame, +0x1c and +0x1a drop by 8 together, and byte +0x6c drops by 4
                    // (adding 0xfc modulo 256) unless it is already 0. Starting at 256, the value
                    // reaches 0 on the 32nd frame, the same frame +0x6c reaches 0.
                    c.V0 = ps.ReadU16(c.S1 + 0x1c);
                    c.V1 = ps.ReadU8(c.S1 + 0x6c);
                    c.V0 -= 0x00000008u;
                    ps.WriteU16(c.S1 + 0x1c, (ushort)c.V0);
                    ps.WriteU16(c.S1 + 0x1a, (ushort)c.V0);
                    if (c.V1 != 0x00000000u)
                    {
                        c.V0 = ps.ReadU8(c.S1 + 0x6c);
                        c.V0 += 0x000000fcu;
                        ps.WriteU8(c.S1 + 0x6c, (byte)c.V0);
                    }
                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x1a);
                    c.V0 = ((int)c.V0 < 0x00000040) ? 1u : 0u;
                    // Byte +0x18 becomes 0x30 once the value is below 64, first at 56 on frame 25.
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x00000030u;
                        ps.WriteU8(c.S1 + 0x18, (byte)c.V0);
                    }
                    c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x1a);
                    // At zero, a sound plays, then fields of the second child are written: +0x19e,
                    // +0x1a0, +0x1a4, +0x1a6 and +0x216 are its offsets 0x26, 0x28, 0x2c, 0x2e and
                    // 0x9e. Its step and substep are zeroed before this entity is destroyed.
                    if (c.V0 == 0x00000000u)
                    {
                        c.A0 = 0x0000074du;
                        c.RA = 0x801c10a4u;
                        PlaySfxPositional_rcat(c, m);
                        c.A0 = c.S1;
                        c.V0 = 0x0000002cu;
                        ps.WriteU16(c.A0 + 0x19e, (ushort)c.V0);
                        c.V0 = 0x801c0000u;
                        c.V0 += 0x1804u;
                        ps.WriteU32(c.A0 + 0x1a0, c.V0);
                        c.V0 = 0x00000001u;
                        ps.WriteU16(c.A0 + 0x1a4, (ushort)0);
                        ps.WriteU16(c.A0 + 0x1a6, (ushort)0);
                        ps.WriteU8(c.A0 + 0x216, (byte)c.V0);
                        c.RA = 0x801c10d0u;
                        DestroyEntity_rcat(c, m);
                    }
                }
            }
            else
            {
                // Of steps 6 and 7, only step 6 has handling; step 7 falls through with no effect.
                c.V0 = ((int)c.V1 < 0x00000009) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x00000001u;
                    if (c.V1 == 0x00000006u)
                    {
                        c.V1 = ps.ReadU16(c.S1 + 0x2e);
                        c.V0 = ((int)c.V1 < 0x00000002) ? 1u : 0u;
                        // Substep 1 animates and moves to substep 2 when the animation ends. On
                        // frames where +0x50 equals 5 (still in S0), it also attempts a spawn.
                        if (c.V1 == 0x00000001u)
                        {
                            c.A0 = 0x80180000u;
                            c.A0 += 0x21c4u;
                            c.A1 = c.S1;
                            c.RA = 0x801c0ee8u;
                            AnimateEntity_rcat(c, m);
                            if (c.V0 == 0)
                            {
                                c.A0 = 0x00000002u;
                                c.RA = 0x801c0ef8u;
                                SetSubStep_rcat(c, m);
                            }
                            c.V0 = ps.ReadU32(c.S1 + 0x50);
                            if (c.V0 == c.S0)
                            {
                                c.A0 = 0x80080000u;
                                c.A0 -= 0x56a8u;
                                // +0x85 is toggled before allocation, so the kinds alternate even
                                // when no slot is found. When the new value is nonzero, type 0x2c
                                // is spawned with one sound; otherwise type 0x2b with another.
                                c.V0 = ps.ReadU8(c.S1 + 0x85);
                                c.A1 = c.A0 + 0x1780u;
                                c.V0 ^= 0x00000001u;
                                ps.WriteU8(c.S1 + 0x85, (byte)c.V0);
                                c.RA = 0x801c0f24u;
                                AllocEntity_rcat(c, m);
                                c.S0 = c.V0;
                                if (c.S0 != 0x00000000u)
                                {
                                    c.V0 = ps.ReadU8(c.S1 + 0x85);
                                    if (c.V0 != 0x00000000u)
                                    {
                                        c.A0 = 0x0000074cu;
                                        c.RA = 0x801c0f48u;
                                        PlaySfxPositional_rcat(c, m);
                                        c.A0 = 0x0000002cu;
                                    }
                                    else
                                    {
                                        c.A0 = 0x0000074au;
                                        c.RA = 0x801c0f58u;
                                        PlaySfxPositional_rcat(c, m);
                                        c.A0 = 0x0000002bu;
                                    }
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x801c0f68u;
                                    CreateEntityFromEntity_rcat(c, m);
                                    // The child copies +0x14, gets +0x24 as the parent's +1, is
                                    // placed 0x14 along +0x02 in the direction +0x14 selects, and
                                    // has +0x06 lowered by 4.
                                    c.V0 = ps.ReadU16(c.S1 + 0x24);
                                    c.V0 += 0x00000001u;
                                    ps.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                                    c.V0 = ps.ReadU16(c.S1 + 0x14);
                                    ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                    c.V0 = ps.ReadU16(c.S1 + 0x14);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = ps.ReadU16(c.S0 + 0x02);
                                        c.V0 += 0x00000014u;
                                    }
                                    else
                                    {
                                        c.V0 = ps.ReadU16(c.S0 + 0x02);
                                        c.V0 -= 0x00000014u;
                                    }
                                    ps.WriteU16(c.S0 + 0x02, (ushort)c.V0);
                                    c.V0 = ps.ReadU16(c.S0 + 0x06);
                                    c.V0 -= 0x00000004u;
                                    ps.WriteU16(c.S0 + 0x06, (ushort)c.V0);
                                }
                            }
                        }
                        else if (c.V1 == 0x00000000u)
                        {
                            c.RA = 0x801c0e74u;
                            MoveEntity_rcat(c, m);
                            // Substep 0 moves, then cuts +0x08 and +0x0c by a quarter each frame,
                            // with a +3 bias for truncation toward zero. For example, 0x14000
                            // becomes 0xf000. Substep 1 follows when the animation ends.
                            c.V1 = ps.ReadU32(c.S1 + 0x08);
                            c.V0 = c.V1;
                            if ((int)c.V1 < 0)
                            {
                                c.V0 += 0x00000003u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 2);
                            c.A0 = ps.ReadU32(c.S1 + 0x0c);
                            c.V0 = c.V1 - c.V0;
                            ps.WriteU32(c.S1 + 0x08, c.V0);
                            c.V0 = c.A0;
                            if ((int)c.A0 < 0)
                            {
                                c.V0 += 0x00000003u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 2);
                            c.V0 = c.A0 - c.V0;
                            ps.WriteU32(c.S1 + 0x0c, c.V0);
                            c.A0 = 0x80180000u;
                            c.A0 += 0x21a0u;
                            c.A1 = c.S1;
                            c.RA = 0x801c0ec0u;
                            AnimateEntity_rcat(c, m);
                            if (c.V0 == 0)
                            {
                                c.A0 = 0x00000001u;
                                c.RA = 0x801c0ed0u;
                                SetSubStep_rcat(c, m);
                            }
                        }
                        else if (c.V0 == 0)
                        {
                            // Substep 2 reuses the step-2 substep-1 table and returns to step 4
                            // when it ends. Higher substeps do nothing.
                            c.V0 = 0x00000002u;
                            if (c.V1 == c.V0)
                            {
                                c.A0 = 0x80180000u;
                                c.A0 += 0x2198u;
                                c.A1 = c.S1;
                                c.RA = 0x801c0fd4u;
                                AnimateEntity_rcat(c, m);
                                if (c.V0 == 0)
                                {
                                    c.A0 = 0x00000004u;
                                    c.RA = 0x801c0fe4u;
                                    SetStep_rcat(c, m);
                                }
                            }
                        }
                    }
                }
                else
                {
                    c.V0 = 0x000000ffu;
                    if (c.V1 == c.V0)
                    {
                        // Step 0xff prints +0x56 through FntPrint. It then adjusts +0x56 once per
                        // rising edge of two bits in a global halfword.
                        c.A1 = (uint)(short)ps.ReadU16(c.S1 + 0x56);
                        c.A0 = 0x801b0000u;
                        c.A0 -= 0x07dcu;
                        c.RA = 0x801c10ecu;
                        SoTN_main.FntPrint(c, m);
                        c.V0 = 0x80090000u;
                        c.V0 = ps.ReadU16(c.V0 + 0x7498);
                        c.V0 &= 0x00000080u;
                        // +0x30 latches bit 0x80, so +0x56 increments only on the frame the bit
                        // first appears, and the latch clears when the bit is clear. While the bit
                        // stays set with the latch held, the bit-0x20 check is skipped for that
                        // frame.
                        bool latched = false;
                        if (c.V0 != 0)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 0x30);
                            latched = c.V0 != 0;
                            if (!latched)
                            {
                                c.V0 = ps.ReadU16(c.S1 + 0x56);
                                c.V1 = ps.ReadU16(c.S1 + 0x30);
                                c.V0 += 0x00000001u;
                                c.V1 |= 0x00000001u;
                                ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                                ps.WriteU16(c.S1 + 0x30, (ushort)c.V1);
                            }
                        }
                        else
                        {
                            ps.WriteU16(c.S1 + 0x30, (ushort)0);
                        }
                        if (!latched)
                        {
                            // Bit 0x20 works the same way, with +0x2e as its latch, and decrements
                            // +0x56.
                            c.V0 = 0x80090000u;
                            c.V0 = ps.ReadU16(c.V0 + 0x7498);
                            c.V0 &= 0x00000020u;
                            if (c.V0 != 0)
                            {
                                c.V0 = ps.ReadU16(c.S1 + 0x2e);
                                if (c.V0 == 0)
                                {
                                    c.V0 = ps.ReadU16(c.S1 + 0x56);
                                    c.V1 = ps.ReadU16(c.S1 + 0x2e);
                                    c.V0 -= 0x00000001u;
                                    c.V1 |= 0x00000001u;
                                    ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                                    ps.WriteU16(c.S1 + 0x2e, (ushort)c.V1);
                                }
                            }
                            else
                            {
                                ps.WriteU16(c.S1 + 0x2e, (ushort)0);
                            }
                        }
                    }
                }
            }
        }
        // The shared exit restores RA, S1 and S0 and pops the 0x28-byte frame.
        c.RA = ps.ReadU32(c.SP + 0x20);
        c.S1 = ps.ReadU32(c.SP + 0x1c);
        c.S0 = ps.ReadU32(c.SP + 0x18);
        c.SP += 0x28u;
    }
}
