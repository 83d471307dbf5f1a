/*
 * Entity routines that work on a shared CpuContext and PSMemory. Arguments arrive in A0–A3 and in
 * stack words at the caller's SP+16 and above, and callee-saved registers are spilled to a local
 * frame. Two spawners allocate child entities in a loop, place them at the parent's position plus
 * offsets, and seed fields (+36, +38, +40, +48, +148) that the matching per-frame routines later
 * read. Those routines use the halfword at +44 as a state: state 0 sets up from tables indexed by
 * +48 or +148 and moves to 1, and later calls count frames at +82, shift the word at +4 and
 * destroy the entity past a limit. The drool routine links a chain of records to its entity and
 * calls the explosion spawner once on contact, and the collision helper steps a shared object by
 * its velocities and reports a bounce result in V0.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_chi
{
    /// <summary>
    /// Spawns A1&amp;0xFF children for parent A0. A2's low byte goes to child +48 and A3 is added
    /// to the parent x (+2). Stack words at the caller's SP+16, +20 and +24 give the y offset, a
    /// base index byte and a signed 16-bit x step. With the drool routine's call (count 1, A2 2,
    /// offsets 0, base 3, step 0) one child is placed at the parent's position with index 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_chi(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // The frame is 64 bytes, so the caller's stack arguments now sit at SP+80, +84 and +88.
        // S0–S7, FP and RA are spilled to SP+24..60 and reloaded before SP is restored.
        c.SP -= 64u;
        c.V1 = memory.ReadU32((c.SP + 80u));
        memory.WriteU32((c.SP + 36u), c.S3);
        c.S3 = c.A0;
        memory.WriteU32((c.SP + 24u), c.S0);
        c.S0 = 0u;
        memory.WriteU32((c.SP + 40u), c.S4);
        c.S4 = c.A1;
        memory.WriteU32((c.SP + 52u), c.S7);
        memory.WriteU32((c.SP + 60u), c.RA);
        memory.WriteU32((c.SP + 56u), c.FP);
        memory.WriteU32((c.SP + 48u), c.S6);
        memory.WriteU32((c.SP + 44u), c.S5);
        memory.WriteU32((c.SP + 32u), c.S2);
        memory.WriteU32((c.SP + 28u), c.S1);
        c.V0 = memory.ReadU16((c.S3 + 6u));
        c.S2 = memory.ReadU8((c.SP + 84u));
        // FP holds the child y: the parent's y halfword plus the stack y offset, kept in a
        // callee-saved register across the AllocEntity calls.
        c.FP = c.V0 + c.V1;
        c.V0 = memory.ReadU16((c.S3 + 2u));
        c.V1 = memory.ReadU32((c.SP + 88u));
        // A0 is the first child x (parent x + A3). It is moved to S1 and advanced by the step
        // after each pass.
        c.A0 = c.V0 + c.A3;
        c.V0 = (c.S4 & 0xFFu);
        // The count is only the low byte of A1, so it runs 0–255, and the signed test skips the
        // loop only for 0.
        if ((int)c.V0 <= 0)
        {
            c.S7 = c.A2;
        }
        else
        {
            c.S7 = c.A2;
            // S5 and S5+6016 bound the range AllocEntity searches; 0x80080000 - 22184 =
            // 0x8007A958.
            c.S5 = 0x80080000u;
            c.S5 = c.S5 - 22184u;
            // Shifting left and then arithmetic right sign-extends the step's low 16 bits, e.g.
            // 0xFFF8 becomes -8 and x decreases by 8 per child.
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1= c.S5 + 6016u;
                c.RA = 0x801A532Cu;
                // A zero V0 means no entity was returned. That child is skipped but still uses up
                // an iteration and an x step.
                AllocEntity_chi(c, m);
                c.A0 = c.V0;
                if (c.A0 == 0)
                {
                    c.V0 = 20u;
                }
                else
                {
                    c.V0 = 20u;
                    memory.WriteU16((c.A0 + 38u), (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = 0x801A0000u;
                    c.V0 = c.V0 + 21700u;
                    memory.WriteU32((c.A0 + 40u), c.V0);
                    c.V0 = (c.S7 & 0xFFu);
                    memory.WriteU16((c.A0 + 48u), (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = c.S2 + c.S0;
                    // Child index = base + loop counter, stored as a byte so it wraps above 255.
                    // EntityExplosionVariants_chi later uses it as a 4-byte-stride table index.
                    memory.WriteU8((c.A0 + 148u), (byte)(c.V0 & 0xFFu));
                    c.V0 = c.S2 + c.S0;
                    // Doubled for a halfword table: index 3 reads 0x80180000+4984+6, and that
                    // value goes to both +26 and +28.
                    c.V0 = c.V0 << 1;
                    memory.WriteU16((c.A0 + 2u), (ushort)(c.S1 & 0xFFFFu));
                    memory.WriteU16((c.A0 + 6u), (ushort)(c.FP & 0xFFFFu));
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V1 = memory.ReadU16((c.At + 4984u));
                    c.V0 = 3u;
                    memory.WriteU8((c.A0 + 25u), (byte)(c.V0 & 0xFFu));
                    memory.WriteU16((c.A0 + 26u), (ushort)(c.V1 & 0xFFFFu));
                    memory.WriteU16((c.A0 + 28u), (ushort)(c.V1 & 0xFFFFu));
                    // Child +36 is parent +36 plus one, truncated to 16 bits.
                    c.V0 = memory.ReadU16((c.S3 + 36u));
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16((c.A0 + 36u), (ushort)(c.V0 & 0xFFFFu));
                }
                c.S0 = c.S0 + 1u;
                c.V0 = (c.S4 & 0xFFu);
                // Signed compare of the incremented counter against the count byte, so the loop
                // ends after exactly count passes.
                c.V0 = (uint)(((int)c.S0 < (int)c.V0) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        c.RA = memory.ReadU32((c.SP + 60u));
        c.FP = memory.ReadU32((c.SP + 56u));
        c.S7 = memory.ReadU32((c.SP + 52u));
        c.S6 = memory.ReadU32((c.SP + 48u));
        c.S5 = memory.ReadU32((c.SP + 44u));
        c.S4 = memory.ReadU32((c.SP + 40u));
        c.S3 = memory.ReadU32((c.SP + 36u));
        c.S2 = memory.ReadU32((c.SP + 32u));
        c.S1 = memory.ReadU32((c.SP + 28u));
        c.S0 = memory.ReadU32((c.SP + 24u));
        c.SP = c.SP + 64u;
        return;
    }

    /// <summary>
    /// Same loop as EntityExplosionVariantsSpawner_chi but with a 56-byte frame. A1's low byte is
    /// the count, A3 is added to the parent x, the word at the caller's SP+16 is added to the
    /// parent y, and the word at the caller's SP+24 is the signed x step. Each child gets +38 = 21,
    /// a fixed address word at +40 and its loop index at +48, which EntityGreyPuff_chi uses to
    /// select its table entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_chi(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 56u;
        c.V1 = memory.ReadU32((c.SP + 72u));
        memory.WriteU32((c.SP + 32u), c.S2);
        c.S2 = c.A0;
        memory.WriteU32((c.SP + 24u), c.S0);
        memory.WriteU32((c.SP + 52u), c.RA);
        memory.WriteU32((c.SP + 48u), c.S6);
        memory.WriteU32((c.SP + 44u), c.S5);
        memory.WriteU32((c.SP + 40u), c.S4);
        memory.WriteU32((c.SP + 36u), c.S3);
        memory.WriteU32((c.SP + 28u), c.S1);
        c.V0 = memory.ReadU16((c.S2 + 6u));
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = memory.ReadU16((c.S2 + 2u));
        c.V1 = memory.ReadU32((c.SP + 80u));
        c.A0 = c.V0 + c.A3;
        c.V0 = (c.S3 & 0xFFu);
        if ((int)c.V0 <= 0)
        {
            c.S0 = 0u;
        }
        else
        {
            c.S0 = 0u;
            c.S4 = 0x80080000u;
            c.S4 = c.S4 - 22184u;
            c.V0 = c.V1 << 16;
            // Sign-extended step; children are spaced by it along x.
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1= c.S4 + 6016u;
                c.RA = 0x801A544Cu;
                // A null V0 skips setup, but the loop index and x still advance.
                AllocEntity_chi(c, m);
                c.V1 = c.V0;
                if (c.V1 == 0)
                {
                    c.V0 = 21u;
                }
                else
                {
                    c.V0 = 21u;
                    memory.WriteU16((c.V1 + 38u), (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = 0x801A0000u;
                    c.V0 = c.V0 + 21940u;
                    memory.WriteU32((c.V1 + 40u), c.V0);
                    memory.WriteU16((c.V1 + 2u), (ushort)(c.S1 & 0xFFFFu));
                    memory.WriteU16((c.V1 + 6u), (ushort)(c.S6 & 0xFFFFu));
                    // The loop index becomes child +48; with count 3 the children get 0, 1 and 2.
                    memory.WriteU16((c.V1 + 48u), (ushort)(c.S0 & 0xFFFFu));
                    c.V0 = memory.ReadU16((c.S2 + 36u));
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16((c.V1 + 36u), (ushort)(c.V0 & 0xFFFFu));
                }
                c.S0 = c.S0 + 1u;
                c.V0 = (c.S3 & 0xFFu);
                c.V0 = (uint)(((int)c.S0 < (int)c.V0) ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.S1 = c.S1 + c.S5;
        }
        c.RA = memory.ReadU32((c.SP + 52u));
        c.S6 = memory.ReadU32((c.SP + 48u));
        c.S5 = memory.ReadU32((c.SP + 44u));
        c.S4 = memory.ReadU32((c.SP + 40u));
        c.S3 = memory.ReadU32((c.SP + 36u));
        c.S2 = memory.ReadU32((c.SP + 32u));
        c.S1 = memory.ReadU32((c.SP + 28u));
        c.S0 = memory.ReadU32((c.SP + 24u));
        c.SP = c.SP + 56u;
        return;
    }

    /// <summary>
    /// Per-frame routine for entity A0, driven by the state halfword at +44: 0 runs one-time setup
    /// and sets it to 1, and any other value runs the update. Setup uses byte +148 (set by the
    /// spawner) to pick a word from a 4-byte table at 0x80180000+5040 into +12. It picks +86 from a
    /// byte table at +5064 indexed by +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_chi(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24u;
        c.A2 = c.A0;
        memory.WriteU32((c.SP + 16u), c.RA);
        c.V0 = memory.ReadU16((c.A2 + 44u));
        if (c.V0 != 0)
        {
            c.A0 = 0xC000000u;
            c.V0 = memory.ReadU16((c.A2 + 82u));
            c.A0 = memory.ReadU32((c.A2 + 12u));
            // +82 counts update frames, and the word at +12 is subtracted from +4 on every frame.
            c.V0 = c.V0 + 1u;
            memory.WriteU16((c.A2 + 82u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = memory.ReadU32((c.A2 + 4u));
            c.V1 = memory.ReadU16((c.A2 + 82u));
            c.V0 = c.V0 - c.A0;
            // +86 advances only when the new counter is even, so once every second frame.
            c.V1 = (c.V1 & 0x1u);
            if (c.V1 != 0)
            {
                memory.WriteU32((c.A2 + 4u), c.V0);
            }
            else
            {
                memory.WriteU32((c.A2 + 4u), c.V0);
                c.V0 = memory.ReadU16((c.A2 + 86u));
                c.V0 = c.V0 + 1u;
                memory.WriteU16((c.A2 + 86u), (ushort)(c.V0 & 0xFFFFu));
            }
            c.V0 = memory.ReadU16((c.A2 + 48u));
            c.V1 = (uint)(short)memory.ReadU16((c.A2 + 82u));
            // The lifetime limit is a halfword at 0x80180000+5068 indexed by +48*2. The entity is
            // destroyed once the signed counter exceeds it; a limit of 10 destroys it on frame 11.
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU16((c.At + 5068u));
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.A2;
                c.RA = 0x801A55A4u;
                DestroyEntity_chi(c, m);
            }
        }
        else
        {
            c.A0 = 0xC000000u;
            // Setup writes fixed values: +52 = 0x0C002000, +22 = 33173, +84 = 2, byte +24 = 16.
            c.A0 = c.A0 | 0x2000u;
            c.V0 = memory.ReadU8((c.A2 + 148u));
            c.V1 = memory.ReadU16((c.A2 + 44u));
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.A1 = memory.ReadU32((c.At + 5040u));
            c.V1 = c.V1 + 1u;
            memory.WriteU32((c.A2 + 52u), c.A0);
            c.A0 = memory.ReadU16((c.A2 + 48u));
            c.V0 = 33173u;
            memory.WriteU16((c.A2 + 22u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 2u;
            memory.WriteU16((c.A2 + 84u), (ushort)(c.V0 & 0xFFFFu));
            memory.WriteU32((c.A2 + 12u), c.A1);
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            // This byte table is indexed by +48 directly (stride 1), unlike the halfword tables.
            c.A0 = memory.ReadU8((c.At + 5064u));
            c.V0 = 16u;
            memory.WriteU8((c.A2 + 24u), (byte)(c.V0 & 0xFFu));
            // +44 was 0, so it becomes 1 and later calls take the update branch.
            memory.WriteU16((c.A2 + 44u), (ushort)(c.V1 & 0xFFFFu));
            memory.WriteU16((c.A2 + 86u), (ushort)(c.A0 & 0xFFFFu));
        }
        c.RA = memory.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Same two-state shape as EntityExplosionVariants_chi but with fixed numbers. Setup sets +84 =
    /// 5, +86 = 1 and byte +25 = 3, and takes +26/+28 and +12 from halfword and word tables at
    /// 0x80180000+5000 and +5016 indexed by +48. The update shifts +4 by +12, bumps +86 on even
    /// frames and destroys the entity after a fixed count.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_chi(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24u;
        c.A1 = c.A0;
        memory.WriteU32((c.SP + 16u), c.RA);
        c.V0 = memory.ReadU16((c.A1 + 44u));
        if (c.V0 != 0)
        {
            c.V0 = 0xC000000u;
            c.V0 = memory.ReadU16((c.A1 + 82u));
            c.A0 = memory.ReadU32((c.A1 + 12u));
            c.V0 = c.V0 + 1u;
            memory.WriteU16((c.A1 + 82u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = memory.ReadU32((c.A1 + 4u));
            c.V1 = memory.ReadU16((c.A1 + 82u));
            c.V0 = c.V0 - c.A0;
            c.V1 = (c.V1 & 0x1u);
            if (c.V1 != 0)
            {
                memory.WriteU32((c.A1 + 4u), c.V0);
            }
            else
            {
                memory.WriteU32((c.A1 + 4u), c.V0);
                c.V0 = memory.ReadU16((c.A1 + 86u));
                c.V0 = c.V0 + 1u;
                memory.WriteU16((c.A1 + 86u), (ushort)(c.V0 & 0xFFFFu));
            }
            c.V0 = (uint)(short)memory.ReadU16((c.A1 + 82u));
            // Destroys the entity when the signed counter is no longer below 37, i.e. on the 37th
            // update frame.
            c.V0 = (uint)(((int)c.V0 < 37) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
                c.RA = 0x801A5698u;
                DestroyEntity_chi(c, m);
            }
        }
        else
        {
            c.V0 = 0xC000000u;
            c.V0 = c.V0 | 0x2000u;
            memory.WriteU32((c.A1 + 52u), c.V0);
            c.V0 = 33173u;
            memory.WriteU16((c.A1 + 22u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 5u;
            memory.WriteU16((c.A1 + 84u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 1u;
            memory.WriteU16((c.A1 + 86u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 16u;
            memory.WriteU8((c.A1 + 24u), (byte)(c.V0 & 0xFFu));
            c.V0 = memory.ReadU16((c.A1 + 48u));
            c.V1 = 3u;
            memory.WriteU8((c.A1 + 25u), (byte)(c.V1 & 0xFFu));
            c.V1 = memory.ReadU16((c.A1 + 48u));
            // +48 is scaled by 2 for the halfword table and by 4 for the word table; index 2 reads
            // +5004 and +5024.
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU16((c.At + 5000u));
            c.V1 = c.V1 << 2;
            memory.WriteU16((c.A1 + 26u), (ushort)(c.V0 & 0xFFFFu));
            memory.WriteU16((c.A1 + 28u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = memory.ReadU16((c.A1 + 44u));
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = memory.ReadU32((c.At + 5016u));
            c.V0 = c.V0 + 1u;
            // +44 goes from 0 to 1, so setup runs only once.
            memory.WriteU16((c.A1 + 44u), (ushort)(c.V0 & 0xFFFFu));
            memory.WriteU32((c.A1 + 12u), c.V1);
        }
        c.RA = memory.ReadU32((c.SP + 16u));
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Per-frame routine for entity A0 with its state at +44. In state 0 it sets up from data at
    /// 0x80180000+1576, gets an index through a function pointer and, on success, links a chain of
    /// records to the entity. In state 1 it keeps the first record's +22 trailing the entity; once
    /// the entity's y is below +22, it releases the index and destroys the entity. Other states do
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOlroxDrool_chi(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 56u;
        memory.WriteU32((c.SP + 44u), c.S1);
        c.S1 = c.A0;
        memory.WriteU32((c.SP + 48u), c.RA);
        memory.WriteU32((c.SP + 40u), c.S0);
        c.V1 = memory.ReadU16((c.S1 + 44u));
        if (c.V1 == 0)
        {
            c.V0 = 1u;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1576u;
            c.RA = 0x801A56ECu;
            InitializeEntity_chi(c, m);
            c.A0 = 2u;
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32((c.V0 - 14408u));
            c.A1 = 1u;
            c.RA = 0x801A5704u;
            // Calls the function pointer at 0x80040000-14408 with A0 = 2 and A1 = 1. Its V0 is
            // taken as a signed 16-bit index, and -1 leaves the entity without records.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // Multiplies the index by 52 with shifts and adds: ((i*2+i)*4+i)*4 = 52*i, so i =
                // 3 lands 156 bytes past 0x80080000+28652.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                c.V0 = memory.ReadU32((c.S1 + 52u));
                c.V1 = 8388608u;
                // +100 keeps the index for the later release call and +124 the first record; +52
                // gets bit 0x800000 set.
                memory.WriteU32((c.S1 + 100u), c.A0);
                memory.WriteU16((c.S1 + 60u), (ushort)(0 & 0xFFFFu));
                memory.WriteU32((c.S1 + 124u), c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    memory.WriteU32((c.S1 + 52u), c.V0);
                }
                else
                {
                    memory.WriteU32((c.S1 + 52u), c.V0);
                    c.A0 = 64u;
                    c.A2 = 255u;
                    c.A1 = 16u;
                    // Walks the chain through each record's first word until it reads 0. Each
                    // record gets the entity x in +8/+20 and y in +10/+22, bytes +4,+5 = 64, +6 =
                    // 255, +16,+17 = 0, +18 = 16, bits 0x37 in +50, and +38 = entity +36 plus one.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU16((c.S1 + 2u));
                        memory.WriteU16((c.S0 + 20u), (ushort)(c.V0 & 0xFFFFu));
                        memory.WriteU16((c.S0 + 8u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = memory.ReadU16((c.S1 + 6u));
                        memory.WriteU8((c.S0 + 4u), (byte)(c.A0 & 0xFFu));
                        memory.WriteU8((c.S0 + 16u), (byte)(0 & 0xFFu));
                        memory.WriteU8((c.S0 + 5u), (byte)(c.A0 & 0xFFu));
                        memory.WriteU8((c.S0 + 17u), (byte)(0 & 0xFFu));
                        memory.WriteU8((c.S0 + 6u), (byte)(c.A2 & 0xFFu));
                        memory.WriteU8((c.S0 + 18u), (byte)(c.A1 & 0xFFu));
                        memory.WriteU16((c.S0 + 22u), (ushort)(c.V0 & 0xFFFFu));
                        memory.WriteU16((c.S0 + 10u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = memory.ReadU16((c.S0 + 50u));
                        c.V1 = memory.ReadU16((c.S1 + 36u));
                        c.V0 = c.V0 | 0x0037u;
                        c.V1 = c.V1 + 1u;
                        memory.WriteU16((c.S0 + 50u), (ushort)(c.V0 & 0xFFFFu));
                        memory.WriteU16((c.S0 + 38u), (ushort)(c.V1 & 0xFFFFu));
                        c.S0 = memory.ReadU32((c.S0));
                    } while (c.S0 != 0);
                }
            }
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.S0 = memory.ReadU32((c.S1 + 124u));
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 5076u;
                c.A1 = 0u;
                c.RA = 0x801A57D8u;
                // Collision test with offsets at 0x80180000+5076; only the low byte of V0 counts.
                CheckColliderOffsets_chi(c, m);
                c.V0 = (c.V0 & 0xFFu);
                if (c.V0 != 0)
                {
                    c.V0 = memory.ReadU16((c.S0 + 22u));
                    // On contact, the record's +22 grows by 2 each frame.
                    c.V0 = c.V0 + 2u;
                    memory.WriteU16((c.S0 + 22u), (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = memory.ReadU16((c.S1 + 46u));
                    // +46 acts as a once flag, so contact spawns a single explosion. The call
                    // passes count 1, A2 2, base index 3, and zero offsets and step through stack
                    // slots SP+16..24.
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S1;
                    }
                    else
                    {
                        c.A0 = c.S1;
                        c.A1 = 1u;
                        c.V0 = 3u;
                        c.A2 = 2u;
                        c.A3 = 0u;
                        memory.WriteU32((c.SP + 16u), 0u);
                        memory.WriteU32((c.SP + 20u), c.V0);
                        memory.WriteU32((c.SP + 24u), 0u);
                        c.RA = 0x801A5824u;
                        EntityExplosionVariantsSpawner_chi(c, m);
                        c.V0 = 1u;
                        memory.WriteU16((c.S1 + 46u), (ushort)(c.V0 & 0xFFFFu));
                    }
                }
                else
                {
                    c.V0 = memory.ReadU32((c.S1 + 12u));
                    c.V1 = memory.ReadU32((c.S1 + 4u));
                    // Without contact, +12 grows by 1024 each frame and is added to +4, so the
                    // step keeps accelerating.
                    c.V0 = c.V0 + 1024u;
                    c.V1 = c.V1 + c.V0;
                    memory.WriteU32((c.S1 + 12u), c.V0);
                    memory.WriteU32((c.S1 + 4u), c.V1);
                    c.V0 = (uint)(short)memory.ReadU16((c.S0 + 10u));
                    c.V1 = (uint)(short)memory.ReadU16((c.S0 + 22u));
                    c.A0 = c.V0;
                    c.V0 = c.V0 - c.V1;
                    // Keeps +22 within 8 of the record's old y. With +10 = 100 and +22 = 90 the
                    // gap of 10 is not below 9, so +22 becomes 92.
                    c.V0 = (uint)(((int)c.V0 < 9) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 - 8u;
                    }
                    else
                    {
                        c.V0 = c.A0 - 8u;
                        memory.WriteU16((c.S0 + 22u), (ushort)(c.V0 & 0xFFFFu));
                    }
                }
                // Record x (+8, +20) and y (+10) are refreshed from the entity after the +22
                // update; V1 holds +22 for the test that follows.
                c.V0 = memory.ReadU16((c.S1 + 2u));
                c.V1 = (uint)(short)memory.ReadU16((c.S0 + 22u));
                memory.WriteU16((c.S0 + 8u), (ushort)(c.V0 & 0xFFFFu));
                c.V0 = memory.ReadU16((c.S1 + 2u));
                memory.WriteU16((c.S0 + 20u), (ushort)(c.V0 & 0xFFFFu));
                c.V0 = memory.ReadU16((c.S1 + 6u));
                memory.WriteU16((c.S0 + 10u), (ushort)(c.V0 & 0xFFFFu));
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // Signed 16-bit compare: an entity y below +22 ends the drool.
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = memory.ReadU32((c.S1 + 100u));
                    c.V0 = 0x80040000u;
                    // The function pointer at 0x80040000-14412 gets the index saved at +100, and
                    // then the entity is destroyed.
                    c.V0 = memory.ReadU32((c.V0 - 14412u));
                    c.RA = 0x801A58B8u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801A58C0u;
                    DestroyEntity_chi(c, m);
                }
            }
        }
        c.RA = memory.ReadU32((c.SP + 48u));
        c.S1 = memory.ReadU32((c.SP + 44u));
        c.S0 = memory.ReadU32((c.SP + 40u));
        c.SP = c.SP + 56u;
        return;
    }

    /// <summary>
    /// Calls FallEntity_chi, then steps the object whose pointer is stored at 0x80070000-15432:
    /// word +0 += +8 and +4 += +12. With a negative +12 it returns 0. Otherwise it probes through a
    /// function pointer and, on a hit, adjusts +6, halves and negates +12, and returns 1 only if
    /// the result is above -65536.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc5_chi(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 64u;
        memory.WriteU32((c.SP + 56u), c.S0);
        memory.WriteU32((c.SP + 60u), c.RA);
        // S0 keeps A0, whose halfwords +0 and +2 are offsets added to the probe point.
        c.S0 = c.A0;
        c.RA = 0x801A58ECu;
        FallEntity_chi(c, m);
        c.A1 = 0x80070000u;
        c.A1 = memory.ReadU32((c.A1 - 15432u));
        c.V0 = memory.ReadU32((c.A1));
        c.V1 = memory.ReadU32((c.A1 + 8u));
        c.V0 = c.V0 + c.V1;
        memory.WriteU32((c.A1), c.V0);
        c.V0 = memory.ReadU32((c.A1 + 4u));
        c.V1 = memory.ReadU32((c.A1 + 12u));
        // A0 holds +12 from before the add, so the sign test checks the velocity and not the new
        // position.
        c.A0 = memory.ReadU32((c.A1 + 12u));
        c.V0 = c.V0 + c.V1;
        if ((int)c.A0 < 0)
        {
            memory.WriteU32((c.A1 + 4u), c.V0);
            c.V0 = 0u;
        }
        else
        {
            memory.WriteU32((c.A1 + 4u), c.V0);
            // Probe arguments: A0/A1 = sign-extended (+2 + offset) and (+6 + offset), A2 = the
            // result buffer at SP+16, A3 = 0, called through the pointer at 0x80040000-14404.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = memory.ReadU16((c.A1 + 2u));
            c.A1 = memory.ReadU16((c.A1 + 6u));
            c.V0 = memory.ReadU16((c.S0 + 0u));
            c.V1 = memory.ReadU16((c.S0 + 2u));
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 0x80040000u;
            c.V0 = memory.ReadU32((c.V0 - 14404u));
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801A5964u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32((c.SP + 16u));
            // Bit 0 of the buffer's first word marks a hit; without it V0 = 0.
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0)
            {
                c.V0 = 0u;
            }
            else
            {
                c.V0 = 0u;
                c.A0 = 0x80070000u;
                c.A0 = memory.ReadU32((c.A0 - 15432u));
                // The buffer halfword at SP+40 (offset 24) is added to +6.
                c.A1 = memory.ReadU16((c.SP + 40u));
                c.V0 = memory.ReadU16((c.A0 + 6u));
                c.V1 = memory.ReadU32((c.A0 + 12u));
                c.V0 = c.V0 + c.A1;
                c.V1 = 0u - c.V1;
                memory.WriteU16((c.A0 + 6u), (ushort)(c.V0 & 0xFFFFu));
                // Adding the sign bit before the arithmetic shift halves toward zero, so -3 gives
                // -1.
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                // Returns 1 when the halved value is above -65536. A +12 of 0x10000 becomes -32768
                // and returns 1; 0x30000 becomes -98304, which is stored but returns 0.
                c.V0 = 0xFFFF0000u;
                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                if (c.V0 == 0)
                {
                    memory.WriteU32((c.A0 + 12u), c.V1);
                    c.V0 = 0u;
                }
                else
                {
                    memory.WriteU32((c.A0 + 12u), c.V1);
                    c.V0 = 1u;
                }
            }
        }
        c.RA = memory.ReadU32((c.SP + 60u));
        c.S0 = memory.ReadU32((c.SP + 56u));
        c.SP = c.SP + 64u;
        return;
    }
}
