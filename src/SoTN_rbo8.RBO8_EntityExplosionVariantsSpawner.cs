/*
 * Spawns and updates short-lived entities in a PSMemory image, holding all working values in
 * CpuContext registers and reaching entity fields at fixed byte offsets. The two spawner loops
 * each place a row of new entities next to a parent entity. Each new entity gets the halfword 20
 * or 21 at +38, a fixed address at +40 and values that depend on its slot. The two update methods
 * treat the halfword at +44 as a step: zero means initialise, any other value means advance a
 * counter and destroy the entity once the counter passes a limit. RBO8_EntityOlroxDrool ties an
 * entity to a chain of external records, moves it each call and, when RBO8_CheckColliderOffsets
 * reports a hit, calls RBO8_EntityExplosionVariantsSpawner once. Each method saves the registers
 * it overwrites among RA, FP and S0–S7 in its own stack frame and restores them before returning.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;

public static partial class SoTN_rbo8
{
    /// <summary>
    /// Creates up to (A1 &amp; 255) entities for the parent entity at A0. Their +2 values start at
    /// parent +2 plus A3 and move by a signed step for each slot. All of them share the same +6
    /// value, which is parent +6 plus a stack offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is any IMemory other than PSMemory.
        var ps = (PSMemory)m;
        // The frame is 64 bytes, so the caller's stack arguments at its SP+16, +20 and +24 are
        // read here at SP+80, +84 and +88.
        c.SP -= 64u;
        c.V1 = ps.ReadU32(c.SP + 80u);
        ps.WriteU32(c.SP + 36u, c.S3);
        c.S3 = c.A0;
        ps.WriteU32(c.SP + 24u, c.S0);
        c.S0 = 0u;
        ps.WriteU32(c.SP + 40u, c.S4);
        c.S4 = c.A1;
        ps.WriteU32(c.SP + 52u, c.S7);
        ps.WriteU32(c.SP + 60u, c.RA);
        ps.WriteU32(c.SP + 56u, c.FP);
        ps.WriteU32(c.SP + 48u, c.S6);
        ps.WriteU32(c.SP + 44u, c.S5);
        ps.WriteU32(c.SP + 32u, c.S2);
        ps.WriteU32(c.SP + 28u, c.S1);
        c.V0 = ps.ReadU16(c.S3 + 6u);
        // S2 is the index byte of the first slot. Slot n gets S2+n, and that sum also picks the
        // halfword table entry copied to +26 and +28.
        c.S2 = ps.ReadU8(c.SP + 84u);
        c.FP = c.V0 + c.V1;
        c.V0 = ps.ReadU16(c.S3 + 2u);
        c.V1 = ps.ReadU32(c.SP + 88u);
        c.A0 = c.V0 + c.A3;
        // The count is masked to 0..255 before the signed test, so only zero skips the loop.
        c.V0 = c.S4 & 255u;
        c.S7 = c.A2;
        if ((Int32)c.V0 > 0)
        {
            // S5 and S5+6016 are passed to RBO8_AllocEntity in A0 and A1 on every iteration.
            c.S5 = 2148007936u;
            c.S5 = unchecked(c.S5 - 22184u);
            // Only the low 16 bits of the step argument count, sign-extended: 0xFFF8 becomes -8.
            c.V0 = c.V1 << 16;
            c.S6 = unchecked((uint)((Int32)c.V0 >> 16));
            c.S1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = unchecked(c.S5 + 6016u);
                c.RA = 2149192260u;
                RBO8_AllocEntity(c, m);
                c.A0 = c.V0;
                c.V0 = 20u;
                // A zero result skips setup for this slot only. S0 and S1 still advance, so later
                // entities keep their spacing and index bytes.
                if (c.A0 != 0u)
                {
                    ps.WriteU16(c.A0 + 38u, ((UInt16)c.V0));
                    c.V0 = 2149187584u;
                    c.V0 = unchecked(c.V0 + 5084u);
                    ps.WriteU32(c.A0 + 40u, c.V0);
                    c.V0 = c.S7 & 255u;
                    ps.WriteU16(c.A0 + 48u, ((UInt16)c.V0));
                    // Example: with S2 = 3, slot 2 stores index byte 5.
                    // RBO8_EntityExplosionVariants later scales that byte by 4 to pick its +12
                    // word.
                    c.V0 = c.S2 + c.S0;
                    ps.WriteU8(c.A0 + 148u, ((Byte)c.V0));
                    c.V0 = c.S2 + c.S0;
                    // The index is doubled because the table holds halfwords, and one value fills
                    // both +26 and +28.
                    c.V0 = c.V0 << 1;
                    ps.WriteU16(c.A0 + 2u, ((UInt16)c.S1));
                    ps.WriteU16(c.A0 + 6u, ((UInt16)c.FP));
                    c.At = 2149056512u;
                    c.At = unchecked(c.At + c.V0);
                    c.V1 = ps.ReadU16(c.At + 8500u);
                    c.V0 = 3u;
                    ps.WriteU8(c.A0 + 25u, ((Byte)c.V0));
                    ps.WriteU16(c.A0 + 26u, ((UInt16)c.V1));
                    ps.WriteU16(c.A0 + 28u, ((UInt16)c.V1));
                    // Each child's +36 is one more than the parent's +36, which is read again on
                    // every slot.
                    c.V0 = ps.ReadU16(c.S3 + 36u);
                    c.V0 = unchecked(c.V0 + 1u);
                    ps.WriteU16(c.A0 + 36u, ((UInt16)c.V0));
                }
                c.S0 = unchecked(c.S0 + 1u);
                c.V0 = c.S4 & 255u;
                // Trace with count 3, A3 = 0 and step -8: the +2 values written are p, p-8 and
                // p-16, and the loop ends when S0 reaches 3.
                c.V0 = ((Int32)c.S0 < (Int32)c.V0) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.S1 = unchecked(c.S1 + c.S6);
            }
            c.S1 = unchecked(c.S1 + c.S6);
        }
        // Restores the saved registers in the frame's layout. Callers such as
        // RBO8_EntityOlroxDrool depend on S0 and S1 surviving this call.
        c.RA = ps.ReadU32(c.SP + 60u);
        c.FP = ps.ReadU32(c.SP + 56u);
        c.S7 = ps.ReadU32(c.SP + 52u);
        c.S6 = ps.ReadU32(c.SP + 48u);
        c.S5 = ps.ReadU32(c.SP + 44u);
        c.S4 = ps.ReadU32(c.SP + 40u);
        c.S3 = ps.ReadU32(c.SP + 36u);
        c.S2 = ps.ReadU32(c.SP + 32u);
        c.S1 = ps.ReadU32(c.SP + 28u);
        c.S0 = ps.ReadU32(c.SP + 24u);
        c.SP = unchecked(c.SP + 64u);
        return;
    }

    /// <summary>
    /// Same slot loop as RBO8_EntityExplosionVariantsSpawner, with a different fixed address at +40
    /// and +38 = 21. Each child's +48 gets its slot number, and there is no index byte or table
    /// lookup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityGreyPuffSpawner(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // The frame is 56 bytes, so the caller's SP+16 (the +6 offset) arrives at SP+72 and its
        // SP+24 (the step) at SP+80.
        c.SP -= 56u;
        c.V1 = ps.ReadU32(c.SP + 72u);
        ps.WriteU32(c.SP + 32u, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 24u, c.S0);
        ps.WriteU32(c.SP + 52u, c.RA);
        ps.WriteU32(c.SP + 48u, c.S6);
        ps.WriteU32(c.SP + 44u, c.S5);
        ps.WriteU32(c.SP + 40u, c.S4);
        ps.WriteU32(c.SP + 36u, c.S3);
        ps.WriteU32(c.SP + 28u, c.S1);
        c.V0 = ps.ReadU16(c.S2 + 6u);
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = ps.ReadU16(c.S2 + 2u);
        c.V1 = ps.ReadU32(c.SP + 80u);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 255u;
        // S0 is cleared before the count test, so it is both the loop counter and the value stored
        // at +48: 0, 1, 2 and so on.
        c.S0 = 0u;
        if ((Int32)c.V0 > 0)
        {
            c.S4 = 2148007936u;
            c.S4 = unchecked(c.S4 - 22184u);
            c.V0 = c.V1 << 16;
            c.S5 = unchecked((uint)((Int32)c.V0 >> 16));
            c.S1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = unchecked(c.S4 + 6016u);
                c.RA = 2149192548u;
                RBO8_AllocEntity(c, m);
                c.V1 = c.V0;
                c.V0 = 21u;
                // A failed allocation still uses up a slot number and a step.
                if (c.V1 != 0u)
                {
                    ps.WriteU16(c.V1 + 38u, ((UInt16)c.V0));
                    c.V0 = 2149187584u;
                    c.V0 = unchecked(c.V0 + 5324u);
                    ps.WriteU32(c.V1 + 40u, c.V0);
                    ps.WriteU16(c.V1 + 2u, ((UInt16)c.S1));
                    ps.WriteU16(c.V1 + 6u, ((UInt16)c.S6));
                    ps.WriteU16(c.V1 + 48u, ((UInt16)c.S0));
                    c.V0 = ps.ReadU16(c.S2 + 36u);
                    c.V0 = unchecked(c.V0 + 1u);
                    ps.WriteU16(c.V1 + 36u, ((UInt16)c.V0));
                }
                c.S0 = unchecked(c.S0 + 1u);
                c.V0 = c.S3 & 255u;
                c.V0 = ((Int32)c.S0 < (Int32)c.V0) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.S1 = unchecked(c.S1 + c.S5);
            }
            c.S1 = unchecked(c.S1 + c.S5);
        }
        c.RA = ps.ReadU32(c.SP + 52u);
        c.S6 = ps.ReadU32(c.SP + 48u);
        c.S5 = ps.ReadU32(c.SP + 44u);
        c.S4 = ps.ReadU32(c.SP + 40u);
        c.S3 = ps.ReadU32(c.SP + 36u);
        c.S2 = ps.ReadU32(c.SP + 32u);
        c.S1 = ps.ReadU32(c.SP + 28u);
        c.S0 = ps.ReadU32(c.SP + 24u);
        c.SP = unchecked(c.SP + 56u);
        return;
    }

    /// <summary>
    /// Runs once per call on an entity made by RBO8_EntityExplosionVariantsSpawner. A zero +44
    /// selects initialisation, and any other value counts calls until a per-variant limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityExplosionVariants(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 24u;
        c.A2 = c.A0;
        ps.WriteU32(c.SP + 16u, c.RA);
        c.V0 = ps.ReadU16(c.A2 + 44u);
        // A0 starts at 0x0C000000, and only the initialising branch ORs in 0x2000 and stores the
        // result at +52.
        c.A0 = 201326592u;
        if (c.V0 == 0u)
        {
            c.A0 = c.A0 | 8192u;
            c.V0 = ps.ReadU8(c.A2 + 148u);
            c.V1 = ps.ReadU16(c.A2 + 44u);
            // +12 comes from a word table indexed by the +148 byte times 4. +86 comes from a byte
            // table indexed directly by +48.
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V0);
            c.A1 = ps.ReadU32(c.At + 8556u);
            c.V1 = unchecked(c.V1 + 1u);
            ps.WriteU32(c.A2 + 52u, c.A0);
            c.A0 = ps.ReadU16(c.A2 + 48u);
            c.V0 = 33173u;
            ps.WriteU16(c.A2 + 22u, ((UInt16)c.V0));
            c.V0 = 2u;
            ps.WriteU16(c.A2 + 84u, ((UInt16)c.V0));
            ps.WriteU32(c.A2 + 12u, c.A1);
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.A0);
            c.A0 = ps.ReadU8(c.At + 8580u);
            c.V0 = 16u;
            ps.WriteU8(c.A2 + 24u, ((Byte)c.V0));
            // Setting +44 to 1 sends every later call to the update branch.
            ps.WriteU16(c.A2 + 44u, ((UInt16)c.V1));
            ps.WriteU16(c.A2 + 86u, ((UInt16)c.A0));
        }
        else
        {
            c.V0 = ps.ReadU16(c.A2 + 82u);
            c.A0 = ps.ReadU32(c.A2 + 12u);
            // +82 counts update calls, and the 32-bit +4 drops by +12 on each call.
            c.V0 = unchecked(c.V0 + 1u);
            ps.WriteU16(c.A2 + 82u, ((UInt16)c.V0));
            c.V0 = ps.ReadU32(c.A2 + 4u);
            c.V1 = ps.ReadU16(c.A2 + 82u);
            c.V0 = unchecked(c.V0 - c.A0);
            c.V1 = c.V1 & 1u;
            ps.WriteU32(c.A2 + 4u, c.V0);
            // +86 advances only when the new count is even, so once every two calls.
            if (c.V1 == 0u)
            {
                c.V0 = ps.ReadU16(c.A2 + 86u);
                c.V0 = unchecked(c.V0 + 1u);
                ps.WriteU16(c.A2 + 86u, ((UInt16)c.V0));
            }
            c.V0 = ps.ReadU16(c.A2 + 48u);
            // The counter is sign-extended, and the limit is an unsigned halfword at +48*2 in a
            // table. With a limit of 10, the destroy call happens on the call that raises +82 to
            // 11.
            c.V1 = (uint)(short)ps.ReadU16(c.A2 + 82u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V0);
            c.V0 = ps.ReadU16(c.At + 8584u);
            c.V0 = ((Int32)c.V0 < (Int32)c.V1) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.A2;
                c.RA = 2149192892u;
                DestroyEntity_rbo8(c, m);
            }
        }
        c.RA = ps.ReadU32(c.SP + 16u);
        c.SP = unchecked(c.SP + 24u);
        return;
    }

    /// <summary>
    /// Follows the same initialise-then-count scheme as RBO8_EntityExplosionVariants, with +84 = 5,
    /// +86 = 1, per-variant values from tables indexed by +48 and a fixed lifetime.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityGreyPuff(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 24u;
        c.A1 = c.A0;
        ps.WriteU32(c.SP + 16u, c.RA);
        c.V0 = ps.ReadU16(c.A1 + 44u);
        if (c.V0 == 0u)
        {
            c.V0 = 201326592u;
            c.V0 = c.V0 | 8192u;
            ps.WriteU32(c.A1 + 52u, c.V0);
            c.V0 = 33173u;
            ps.WriteU16(c.A1 + 22u, ((UInt16)c.V0));
            c.V0 = 5u;
            ps.WriteU16(c.A1 + 84u, ((UInt16)c.V0));
            c.V0 = 1u;
            ps.WriteU16(c.A1 + 86u, ((UInt16)c.V0));
            c.V0 = 16u;
            ps.WriteU8(c.A1 + 24u, ((Byte)c.V0));
            c.V0 = ps.ReadU16(c.A1 + 48u);
            c.V1 = 3u;
            ps.WriteU8(c.A1 + 25u, ((Byte)c.V1));
            c.V1 = ps.ReadU16(c.A1 + 48u);
            // +26 and +28 receive the halfword at +48*2 in one table, and +12 receives the word at
            // +48*4 in another.
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V0);
            c.V0 = ps.ReadU16(c.At + 8516u);
            c.V1 = c.V1 << 2;
            ps.WriteU16(c.A1 + 26u, ((UInt16)c.V0));
            ps.WriteU16(c.A1 + 28u, ((UInt16)c.V0));
            c.V0 = ps.ReadU16(c.A1 + 44u);
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V1);
            c.V1 = ps.ReadU32(c.At + 8532u);
            c.V0 = unchecked(c.V0 + 1u);
            ps.WriteU16(c.A1 + 44u, ((UInt16)c.V0));
            ps.WriteU32(c.A1 + 12u, c.V1);
        }
        else
        {
            c.V0 = 201326592u;
            c.V0 = ps.ReadU16(c.A1 + 82u);
            c.A0 = ps.ReadU32(c.A1 + 12u);
            c.V0 = unchecked(c.V0 + 1u);
            ps.WriteU16(c.A1 + 82u, ((UInt16)c.V0));
            c.V0 = ps.ReadU32(c.A1 + 4u);
            c.V1 = ps.ReadU16(c.A1 + 82u);
            c.V0 = unchecked(c.V0 - c.A0);
            c.V1 = c.V1 & 1u;
            ps.WriteU32(c.A1 + 4u, c.V0);
            // As in the other update, +86 steps on even counts only.
            if (c.V1 == 0u)
            {
                c.V0 = ps.ReadU16(c.A1 + 86u);
                c.V0 = unchecked(c.V0 + 1u);
                ps.WriteU16(c.A1 + 86u, ((UInt16)c.V0));
            }
            // The entity is destroyed on the 37th update call after initialisation, when the
            // signed counter is no longer below 37.
            c.V0 = (uint)(short)ps.ReadU16(c.A1 + 82u);
            c.V0 = ((Int32)c.V0 < 37) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = c.A1;
                c.RA = 2149193136u;
                DestroyEntity_rbo8(c, m);
            }
        }
        c.RA = ps.ReadU32(c.SP + 16u);
        c.SP = unchecked(c.SP + 24u);
        return;
    }

    /// <summary>
    /// Uses +44 as a step. Step 0 sets the entity up and attaches records, step 1 moves it and
    /// tests for collision, and any other step does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_EntityOlroxDrool(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 56u;
        ps.WriteU32(c.SP + 44u, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 48u, c.RA);
        ps.WriteU32(c.SP + 40u, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        if (c.V1 == 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 2580u);
            c.RA = 2149193220u;
            RBO8_InitializeEntity(c, m);
            c.A0 = 2u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149193244u;
            // Calls the routine whose address is stored at a fixed location, with A0 = 2 and A1 =
            // 1. The low 16 bits of the result, sign-extended, are used as an index, and -1 leaves
            // the entity without records.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = unchecked((uint)((Int32)c.V0 >> 16));
            c.V0 = 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // Multiplies the index by 52 with shifts and adds: 3a, 12a, 13a, 52a. Index 2
                // gives an offset of 104 from the record base.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = unchecked(c.V1 + 28652u);
                c.S0 = c.V0 + c.V1;
                c.V0 = ps.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                // The index is kept at +100 for the final call, the record pointer at +124 for
                // step 1, and bit 0x800000 is set in +52.
                ps.WriteU32(c.S1 + 100u, c.A0);
                ps.WriteU16(c.S1 + 60u, ((UInt16)0u));
                ps.WriteU32(c.S1 + 124u, c.S0);
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.S1 + 52u, c.V0);
                // Walks records linked through their first word until a zero link. Each record
                // gets the entity's +2 in +8 and +20 and its +6 in +10 and +22, and +50 is ORed
                // with 55.
                if (c.S0 != 0u)
                {
                    c.A0 = 64u;
                    c.A2 = 255u;
                    c.A1 = 16u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU16(c.S1 + 2u);
                        ps.WriteU16(c.S0 + 20u, ((UInt16)c.V0));
                        ps.WriteU16(c.S0 + 8u, ((UInt16)c.V0));
                        c.V0 = ps.ReadU16(c.S1 + 6u);
                        ps.WriteU8(c.S0 + 4u, ((Byte)c.A0));
                        ps.WriteU8(c.S0 + 16u, ((Byte)0u));
                        ps.WriteU8(c.S0 + 5u, ((Byte)c.A0));
                        ps.WriteU8(c.S0 + 17u, ((Byte)0u));
                        ps.WriteU8(c.S0 + 6u, ((Byte)c.A2));
                        ps.WriteU8(c.S0 + 18u, ((Byte)c.A1));
                        ps.WriteU16(c.S0 + 22u, ((UInt16)c.V0));
                        ps.WriteU16(c.S0 + 10u, ((UInt16)c.V0));
                        c.V0 = ps.ReadU16(c.S0 + 50u);
                        c.V1 = ps.ReadU16(c.S1 + 36u);
                        c.V0 = c.V0 | 55u;
                        c.V1 = unchecked(c.V1 + 1u);
                        ps.WriteU16(c.S0 + 50u, ((UInt16)c.V0));
                        ps.WriteU16(c.S0 + 38u, ((UInt16)c.V1));
                        c.S0 = ps.ReadU32(c.S0);
                    } while (c.S0 != 0u);
                }
            }
        }
        else if (c.V1 == c.V0)
        {
            // Step 1 uses only the first record, through the pointer saved at +124.
            c.S0 = ps.ReadU32(c.S1 + 124u);
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 8592u);
            c.A1 = 0u;
            c.RA = 2149193456u;
            // RBO8_CheckColliderOffsets gets a fixed address and A1 = 0, and a nonzero low byte of
            // its result selects the hit branch.
            RBO8_CheckColliderOffsets(c, m);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u)
            {
                c.V0 = ps.ReadU16(c.S0 + 22u);
                // On a hit, the record's +22 grows by 2 on each call. The +46 flag makes the spawn
                // happen once: one entity at the parent's position, with +48 = 2, index byte 3 and
                // step 0.
                c.V0 = unchecked(c.V0 + 2u);
                ps.WriteU16(c.S0 + 22u, ((UInt16)c.V0));
                c.V0 = ps.ReadU16(c.S1 + 46u);
                c.A0 = c.S1;
                if (c.V0 == 0u)
                {
                    c.A1 = 1u;
                    c.V0 = 3u;
                    c.A2 = 2u;
                    c.A3 = 0u;
                    ps.WriteU32(c.SP + 16u, 0u);
                    ps.WriteU32(c.SP + 20u, c.V0);
                    ps.WriteU32(c.SP + 24u, 0u);
                    c.RA = 2149193532u;
                    RBO8_EntityExplosionVariantsSpawner(c, m);
                    c.V0 = 1u;
                    ps.WriteU16(c.S1 + 46u, ((UInt16)c.V0));
                }
            }
            else
            {
                c.V0 = ps.ReadU32(c.S1 + 12u);
                c.V1 = ps.ReadU32(c.S1 + 4u);
                // Without a hit, +12 rises by 1024 on each call and is then added to the 32-bit
                // +4. After three calls, +4 has moved by 1024+2048+3072 = 6144.
                c.V0 = unchecked(c.V0 + 1024u);
                c.V1 = unchecked(c.V1 + c.V0);
                ps.WriteU32(c.S1 + 12u, c.V0);
                ps.WriteU32(c.S1 + 4u, c.V1);
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 10u);
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 22u);
                c.A0 = c.V0;
                c.V0 = unchecked(c.V0 - c.V1);
                // If +10 exceeds +22 by 9 or more, +22 is set to +10 minus 8. For example, 100 and
                // 90 give 92, and a smaller gap leaves +22 unchanged.
                c.V0 = ((Int32)c.V0 < 9) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = unchecked(c.A0 - 8u);
                }
                else
                {
                    c.V0 = unchecked(c.A0 - 8u);
                    ps.WriteU16(c.S0 + 22u, ((UInt16)c.V0));
                }
            }
            // Record +8, +20 and +10 follow the entity on every step-1 call, and +22 is read after
            // any change above.
            c.V0 = ps.ReadU16(c.S1 + 2u);
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 22u);
            ps.WriteU16(c.S0 + 8u, ((UInt16)c.V0));
            c.V0 = ps.ReadU16(c.S1 + 2u);
            ps.WriteU16(c.S0 + 20u, ((UInt16)c.V0));
            c.V0 = ps.ReadU16(c.S1 + 6u);
            ps.WriteU16(c.S0 + 10u, ((UInt16)c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = unchecked((uint)((Int32)c.V0 >> 16));
            c.V0 = ((Int32)c.V0 < (Int32)c.V1) ? 1u : 0u;
            // Once the entity's signed +6 drops below the record's +22, the index from +100 is
            // passed to the routine at a second fixed address, and then the entity is destroyed.
            if (c.V0 != 0u)
            {
                c.A0 = ps.ReadU32(c.S1 + 100u);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14412u);
                c.RA = 2149193680u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 2149193688u;
                DestroyEntity_rbo8(c, m);
            }
        }
        c.RA = ps.ReadU32(c.SP + 48u);
        c.S1 = ps.ReadU32(c.SP + 44u);
        c.S0 = ps.ReadU32(c.SP + 40u);
        c.SP = unchecked(c.SP + 56u);
        return;
    }

    /// <summary>
    /// A0 points to two halfword offsets and is passed on to RBO8_FallEntity. The entity that gets
    /// moved is read from a pointer at a fixed address.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO8_UnkCollisionFunc5(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP -= 64u;
        ps.WriteU32(c.SP + 56u, c.S0);
        ps.WriteU32(c.SP + 60u, c.RA);
        c.S0 = c.A0;
        c.RA = 2149193732u;
        RBO8_FallEntity(c, m);
        c.A1 = 2147942400u;
        c.A1 = ps.ReadU32(c.A1 - 15432u);
        // Adds velocity to position as 32-bit sums: +0 += +8 and +4 += +12.
        c.V0 = ps.ReadU32(c.A1 + 0u);
        c.V1 = ps.ReadU32(c.A1 + 8u);
        c.V0 = unchecked(c.V0 + c.V1);
        ps.WriteU32(c.A1 + 0u, c.V0);
        c.V0 = ps.ReadU32(c.A1 + 4u);
        c.V1 = ps.ReadU32(c.A1 + 12u);
        c.A0 = ps.ReadU32(c.A1 + 12u);
        c.V0 = unchecked(c.V0 + c.V1);
        ps.WriteU32(c.A1 + 4u, c.V0);
        // A negative +12 skips the probe and returns with V0 = 0.
        if ((Int32)c.A0 < 0)
        {
            c.V0 = 0u;
        }
        else
        {
            c.A2 = unchecked(c.SP + 16u);
            c.A3 = 0u;
            c.A0 = ps.ReadU16(c.A1 + 2u);
            c.A1 = ps.ReadU16(c.A1 + 6u);
            c.V0 = ps.ReadU16(c.S0 + 0u);
            c.V1 = ps.ReadU16(c.S0 + 2u);
            // The probe point is the entity's halfwords at +2 and +6 plus the two offsets, each
            // sign-extended from 16 bits. The probe routine fills the buffer at SP+16.
            c.A0 = unchecked(c.A0 + c.V0);
            c.A1 = unchecked(c.A1 + c.V1);
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = unchecked((uint)((Int32)c.A0 >> 16));
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A1 = unchecked((uint)((Int32)c.A1 >> 16));
            c.RA = 2149193852u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                // The entity pointer is loaded again because the probe call can change A0 and A1.
                c.A0 = 2147942400u;
                c.A0 = ps.ReadU32(c.A0 - 15432u);
                // When bit 0 of the buffer's first word is set, the halfword 24 bytes into the
                // buffer is added to +6.
                c.A1 = ps.ReadU16(c.SP + 40u);
                c.V0 = ps.ReadU16(c.A0 + 6u);
                c.V1 = ps.ReadU32(c.A0 + 12u);
                c.V0 = unchecked(c.V0 + c.A1);
                c.V1 = unchecked(0u - c.V1);
                ps.WriteU16(c.A0 + 6u, ((UInt16)c.V0));
                // +12 becomes minus half its value, rounded toward zero by adding the sign bit
                // before the arithmetic shift. For example, 0x30000 gives -0x18000, and 3 gives
                // -1.
                c.V0 = c.V1 >> 31;
                c.V1 = unchecked(c.V1 + c.V0);
                c.V1 = unchecked((uint)((Int32)c.V1 >> 1));
                c.V0 = 4294901760u;
                c.V0 = ((Int32)c.V0 < (Int32)c.V1) ? 1u : 0u;
                ps.WriteU32(c.A0 + 12u, c.V1);
            }
        }
        c.RA = ps.ReadU32(c.SP + 60u);
        c.S0 = ps.ReadU32(c.SP + 56u);
        c.SP = unchecked(c.SP + 64u);
        return;
    }
}
