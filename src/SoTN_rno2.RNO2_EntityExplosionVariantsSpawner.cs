/*
 * Six routines that work on a CpuContext register set and a PSMemory address space. Two spawners
 * allocate a row of child entities beside a source entity and fill in their fields. Two two-phase
 * update routines set an entity up on the first call and then age it each frame until a limit
 * destroys it. A third update routine attaches a chain of records to its entity, moves it, and
 * spawns one child through the first spawner. The last helper advances the entity whose pointer
 * sits at a fixed address and probes a point next to it. Each routine pushes its own stack frame,
 * saves and restores the callee-saved registers it uses, takes arguments in A0–A3 and on the
 * caller's stack, and leaves any result in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno2
{
    /// <summary>
    /// Spawns (A1 &amp; 255) children from source entity A0. Child i gets x = source +2 + A3 +
    /// i*step and y = source +6 + the word at caller SP+16. Its +48 is A2 &amp; 255 and its +148 is
    /// the byte at caller SP+20 plus i. The step is the sign-extended low 16 bits of the word at
    /// caller SP+24.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // After this push, the caller's stack arguments at SP+16, +20 and +24 are read at SP+80,
        // +84 and +88.
        c.SP = c.SP - 64;
        c.V1 = a.ReadU32(c.SP + 80);
        a.WriteU32(c.SP + 36, c.S3);
        c.S3 = c.A0;
        a.WriteU32(c.SP + 24, c.S0);
        c.S0 = 0;
        a.WriteU32(c.SP + 40, c.S4);
        c.S4 = c.A1;
        a.WriteU32(c.SP + 52, c.S7);
        a.WriteU32(c.SP + 60, c.RA);
        a.WriteU32(c.SP + 56, c.FP);
        a.WriteU32(c.SP + 48, c.S6);
        a.WriteU32(c.SP + 44, c.S5);
        a.WriteU32(c.SP + 32, c.S2);
        a.WriteU32(c.SP + 28, c.S1);
        c.V0 = a.ReadU16(c.S3 + 6);
        // Only the low byte of the second stack argument is read. It is the base index for +148
        // and for the halfword table lookup below.
        c.S2 = a.ReadU8(c.SP + 84);
        // FP holds the y shared by every child. Only x changes between iterations.
        c.FP = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S3 + 2);
        c.V1 = a.ReadU32(c.SP + 88);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 255;
        // The count is a byte (0..255), so this signed test skips the loop only when it is 0.
        if (((int)(c.V0) <= 0))
        {
            c.S7 = c.A2;
        }
        else
        {
            c.S7 = c.A2;
            // S5 and S5+6016 are the two bounds handed to RNO2_AllocEntity on every pass.
            c.S5 = 2148007936;
            c.S5 = c.S5 - 22184;
            c.V0 = c.V1 << 16;
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword. For
            // example, a stack word of 0xFFF0 becomes a step of -16.
            c.S6 = (uint)((int)(c.V0) >> 16);
            c.S1 = c.A0;
            while (true)
            {
                // Interrupts are polled once per spawned child.
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016;
                c.RA = 2149310888;
                RNO2_AllocEntity(c, m);
                c.A0 = c.V0;
                // A zero return means no entity was allocated. That child is skipped, but i and x
                // still advance, so later children keep their spaced positions.
                if (c.A0 == 0)
                {
                    c.V0 = 20;
                }
                else
                {
                    c.V0 = 20;
                    a.WriteU16(c.A0 + 38, (ushort)c.V0);
                    c.V0 = 2149318656;
                    c.V0 = c.V0 - 7360;
                    a.WriteU32(c.A0 + 40, c.V0);
                    c.V0 = c.S7 & 255;
                    a.WriteU16(c.A0 + 48, (ushort)c.V0);
                    c.V0 = c.S2 + c.S0;
                    a.WriteU8(c.A0 + 148, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    // The halfword at 2149056512 + 6304 + 2*(base + i) is copied to +26 and +28.
                    // With base 3 and i = 0, the lookup reads offset 6310.
                    c.V0 = c.V0 << 1;
                    a.WriteU16(c.A0 + 2, (ushort)c.S1);
                    a.WriteU16(c.A0 + 6, (ushort)c.FP);
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V1 = a.ReadU16(c.At + 6304);
                    c.V0 = 3;
                    a.WriteU8(c.A0 + 25, (byte)c.V0);
                    a.WriteU16(c.A0 + 26, (ushort)c.V1);
                    a.WriteU16(c.A0 + 28, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S3 + 36);
                    c.V0 = c.V0 + 1;
                    // Each child's +36 is one more than the source's +36.
                    a.WriteU16(c.A0 + 36, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1;
                c.V0 = c.S4 & 255;
                // Signed compare of the pass counter against the count. With a count of 1, the
                // loop ends after the first pass.
                c.V0 = (uint)((int)(c.S0) < (int)(c.V0) ? 1 : 0);
                if (c.V0 == 0) break;
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        // Restores the saved registers in the same slots they were stored to, then pops the
        // 64-byte frame.
        c.RA = a.ReadU32(c.SP + 60);
        c.FP = a.ReadU32(c.SP + 56);
        c.S7 = a.ReadU32(c.SP + 52);
        c.S6 = a.ReadU32(c.SP + 48);
        c.S5 = a.ReadU32(c.SP + 44);
        c.S4 = a.ReadU32(c.SP + 40);
        c.S3 = a.ReadU32(c.SP + 36);
        c.S2 = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }

    /// <summary>
    /// Has the same shape as the spawner above but writes 21 at +38 and a different word at +40. A2
    /// and the stack word at caller SP+20 are not read. Each child's +48 is the loop index itself,
    /// so children are numbered 0..count-1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityGreyPuffSpawner(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 56;
        c.V1 = a.ReadU32(c.SP + 72);
        a.WriteU32(c.SP + 32, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 24, c.S0);
        a.WriteU32(c.SP + 52, c.RA);
        a.WriteU32(c.SP + 48, c.S6);
        a.WriteU32(c.SP + 44, c.S5);
        a.WriteU32(c.SP + 40, c.S4);
        a.WriteU32(c.SP + 36, c.S3);
        a.WriteU32(c.SP + 28, c.S1);
        c.V0 = a.ReadU16(c.S2 + 6);
        c.S3 = c.A1;
        // S6 is source y plus the first stack argument, shared by all children.
        c.S6 = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S2 + 2);
        c.V1 = a.ReadU32(c.SP + 80);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 255;
        if (((int)(c.V0) <= 0))
        {
            c.S0 = 0;
        }
        else
        {
            c.S0 = 0;
            c.S4 = 2148007936;
            c.S4 = c.S4 - 22184;
            c.V0 = c.V1 << 16;
            // The x step per child is the sign-extended low halfword of the stack word at caller
            // SP+24.
            c.S5 = (uint)((int)(c.V0) >> 16);
            c.S1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 2149311176;
                RNO2_AllocEntity(c, m);
                c.V1 = c.V0;
                // A failed allocation skips only the writes. The index and x still advance.
                if (c.V1 == 0)
                {
                    c.V0 = 21;
                }
                else
                {
                    c.V0 = 21;
                    a.WriteU16(c.V1 + 38, (ushort)c.V0);
                    c.V0 = 2149318656;
                    c.V0 = c.V0 - 7120;
                    a.WriteU32(c.V1 + 40, c.V0);
                    a.WriteU16(c.V1 + 2, (ushort)c.S1);
                    a.WriteU16(c.V1 + 6, (ushort)c.S6);
                    // +48 takes the raw pass index, which the update routine later uses as a table
                    // index.
                    a.WriteU16(c.V1 + 48, (ushort)c.S0);
                    c.V0 = a.ReadU16(c.S2 + 36);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.V1 + 36, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1;
                c.V0 = c.S3 & 255;
                c.V0 = (uint)((int)(c.S0) < (int)(c.V0) ? 1 : 0);
                if (c.V0 == 0) break;
                c.S1 = c.S1 + c.S5;
            }
            c.S1 = c.S1 + c.S5;
        }
        c.RA = a.ReadU32(c.SP + 52);
        c.S6 = a.ReadU32(c.SP + 48);
        c.S5 = a.ReadU32(c.SP + 44);
        c.S4 = a.ReadU32(c.SP + 40);
        c.S3 = a.ReadU32(c.SP + 36);
        c.S2 = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP = c.SP + 56;
    }

    /// <summary>
    /// Per-frame routine for entity A0. When +44 is 0 it sets the entity up, and that branch
    /// increments +44 so later calls take the update branch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityExplosionVariants(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24;
        c.A2 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A2 + 44);
        if (c.V0 != 0)
        {
            c.A0 = 201326592;
            // +82 is an age counter that grows by one per update call.
            c.V0 = a.ReadU16(c.A2 + 82);
            c.A0 = a.ReadU32(c.A2 + 12);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.A2 + 82, (ushort)c.V0);
            c.V0 = a.ReadU32(c.A2 + 4);
            c.V1 = a.ReadU16(c.A2 + 82);
            // Each update subtracts the 32-bit +12 from the 32-bit +4. +12 was filled at setup
            // from the table chosen by +148.
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1;
            // +86 advances only when the new age is even (2, 4, 6 …), so it moves at half the age
            // rate.
            if (c.V1 != 0)
            {
                a.WriteU32(c.A2 + 4, c.V0);
            }
            else
            {
                a.WriteU32(c.A2 + 4, c.V0);
                c.V0 = a.ReadU16(c.A2 + 86);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.A2 + 86, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.A2 + 48);
            c.V1 = (uint)(short)a.ReadU16(c.A2 + 82);
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            // The lifetime is the halfword at 2149056512 + 6388 + 2*(+48).
            c.V0 = a.ReadU16(c.At + 6388);
            // The compare is signed against the age. With a lifetime of 10, the entity is
            // destroyed on the update where +82 becomes 11.
            c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.A2;
                c.RA = 2149311520;
                DestroyEntity_rno2(c, m);
            }
        }
        else
        {
            c.A0 = 201326592;
            c.A0 = c.A0 | 8192;
            c.V0 = a.ReadU8(c.A2 + 148);
            c.V1 = a.ReadU16(c.A2 + 44);
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            // The word at 2149056512 + 6360 + 4*(+148) becomes +12, so the +148 set by the spawner
            // picks the per-frame step.
            c.A1 = a.ReadU32(c.At + 6360);
            c.V1 = c.V1 + 1;
            a.WriteU32(c.A2 + 52, c.A0);
            c.A0 = a.ReadU16(c.A2 + 48);
            c.V0 = 33173;
            a.WriteU16(c.A2 + 22, (ushort)c.V0);
            c.V0 = 2;
            a.WriteU16(c.A2 + 84, (ushort)c.V0);
            a.WriteU32(c.A2 + 12, c.A1);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            // +86 starts from a byte table at 2149056512 + 6384, indexed by +48 without scaling.
            c.A0 = a.ReadU8(c.At + 6384);
            c.V0 = 16;
            a.WriteU8(c.A2 + 24, (byte)c.V0);
            a.WriteU16(c.A2 + 44, (ushort)c.V1);
            a.WriteU16(c.A2 + 86, (ushort)c.A0);
        }
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Uses the same two-phase scheme as RNO2_EntityExplosionVariants, but its lifetime is fixed
    /// and its setup fields come from tables indexed by +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityGreyPuff(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24;
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A1 + 44);
        if (c.V0 != 0)
        {
            c.V0 = 201326592;
            c.V0 = a.ReadU16(c.A1 + 82);
            c.A0 = a.ReadU32(c.A1 + 12);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.A1 + 82, (ushort)c.V0);
            c.V0 = a.ReadU32(c.A1 + 4);
            c.V1 = a.ReadU16(c.A1 + 82);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1;
            if (c.V1 != 0)
            {
                a.WriteU32(c.A1 + 4, c.V0);
            }
            else
            {
                a.WriteU32(c.A1 + 4, c.V0);
                c.V0 = a.ReadU16(c.A1 + 86);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.A1 + 86, (ushort)c.V0);
            }
            // The entity is destroyed once the signed age reaches 37: ages 1..36 survive, and the
            // 37th update destroys it.
            c.V0 = (uint)(short)a.ReadU16(c.A1 + 82);
            c.V0 = (uint)((int)(c.V0) < 37 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
                c.RA = 2149311764;
                DestroyEntity_rno2(c, m);
            }
        }
        else
        {
            c.V0 = 201326592;
            c.V0 = c.V0 | 8192;
            a.WriteU32(c.A1 + 52, c.V0);
            c.V0 = 33173;
            a.WriteU16(c.A1 + 22, (ushort)c.V0);
            c.V0 = 5;
            a.WriteU16(c.A1 + 84, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.A1 + 86, (ushort)c.V0);
            c.V0 = 16;
            a.WriteU8(c.A1 + 24, (byte)c.V0);
            c.V0 = a.ReadU16(c.A1 + 48);
            c.V1 = 3;
            a.WriteU8(c.A1 + 25, (byte)c.V1);
            c.V1 = a.ReadU16(c.A1 + 48);
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            // The halfword at 2149056512 + 6320 + 2*(+48) fills both +26 and +28.
            c.V0 = a.ReadU16(c.At + 6320);
            c.V1 = c.V1 << 2;
            a.WriteU16(c.A1 + 26, (ushort)c.V0);
            a.WriteU16(c.A1 + 28, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 44);
            c.At = 2149056512;
            c.At = c.At + c.V1;
            // The word at 2149056512 + 6336 + 4*(+48) becomes +12, the value subtracted from +4 on
            // each later update.
            c.V1 = a.ReadU32(c.At + 6336);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.A1 + 44, (ushort)c.V0);
            a.WriteU32(c.A1 + 12, c.V1);
        }
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Update routine for entity A0, with its state in +44. State 0 sets up the entity and attaches
    /// records, state 1 runs the per-frame logic, and any other value does nothing here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityOlroxDrool(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 56;
        a.WriteU32(c.SP + 44, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 48, c.RA);
        a.WriteU32(c.SP + 40, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2152;
            c.RA = 2149311848;
            // RNO2_InitializeEntity is called with A0 pointing at offset 2152 from 2149056512.
            RNO2_InitializeEntity(c, m);
            c.A0 = 2;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149311872;
            // Calls through the function pointer stored at a fixed address with A0 = 2 and A1 = 1.
            // The low 16 bits of V0, sign-extended, are used as a record index.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.V0) >> 16);
            c.V0 = uint.MaxValue;
            // A result of -1 leaves +100, +124 and +52 unwritten and attaches no records.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                // The shifts and adds build index*52 in steps (2a, 3a, 12a, 13a, 52a). For
                // example, index 2 lands 104 bytes past offset 28652 from 2148007936.
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S1 + 52);
                c.V1 = 8388608;
                // +100 keeps the index for the later release call, and +124 keeps the address of
                // the first record.
                a.WriteU32(c.S1 + 100, c.A0);
                a.WriteU16(c.S1 + 60, (ushort)0);
                a.WriteU32(c.S1 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    a.WriteU32(c.S1 + 52, c.V0);
                }
                else
                {
                    a.WriteU32(c.S1 + 52, c.V0);
                    c.A0 = 64;
                    c.A2 = 255;
                    c.A1 = 16;
                    // Walks the chain through each record's first word until it reaches 0. Every
                    // record gets both coordinate pairs (+8/+10 and +20/+22) set to the entity's
                    // position, bytes 64, 64, 255 at +4..+6 and 0, 0, 16 at +16..+18, bits 55
                    // OR'ed into +50, and +38 set to entity +36 + 1.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.S1 + 2);
                        a.WriteU16(c.S0 + 20, (ushort)c.V0);
                        a.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 6);
                        a.WriteU8(c.S0 + 4, (byte)c.A0);
                        a.WriteU8(c.S0 + 16, (byte)0);
                        a.WriteU8(c.S0 + 5, (byte)c.A0);
                        a.WriteU8(c.S0 + 17, (byte)0);
                        a.WriteU8(c.S0 + 6, (byte)c.A2);
                        a.WriteU8(c.S0 + 18, (byte)c.A1);
                        a.WriteU16(c.S0 + 22, (ushort)c.V0);
                        a.WriteU16(c.S0 + 10, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 50);
                        c.V1 = a.ReadU16(c.S1 + 36);
                        c.V0 = c.V0 | 55;
                        c.V1 = c.V1 + 1;
                        a.WriteU16(c.S0 + 50, (ushort)c.V0);
                        a.WriteU16(c.S0 + 38, (ushort)c.V1);
                        c.S0 = a.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
            }
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                // In this state only the record stored at +124 is updated.
                c.S0 = a.ReadU32(c.S1 + 124);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6396;
                c.A1 = 0;
                c.RA = 2149312084;
                // The collision check uses the table at offset 6396 from 2149056512 with A1 = 0. A
                // nonzero low byte in V0 selects the hit path.
                RNO2_CheckColliderOffsets(c, m);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S0 + 22);
                    c.V0 = c.V0 + 2;
                    // On a hit, record +22 grows by 2 every frame.
                    a.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46);
                    // +46 acts as a latch, so the spawn below happens only on the first hit frame.
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S1;
                    }
                    else
                    {
                        c.A0 = c.S1;
                        c.A1 = 1;
                        c.V0 = 3;
                        c.A2 = 2;
                        c.A3 = 0;
                        a.WriteU32(c.SP + 16, 0);
                        a.WriteU32(c.SP + 20, c.V0);
                        a.WriteU32(c.SP + 24, 0);
                        c.RA = 2149312160;
                        // Spawns one child with +48 = 2 and base index 3, with no x or y offset
                        // and no step. The stack words are placed at this frame's SP+16..+24,
                        // where the spawner reads them as caller arguments.
                        RNO2_EntityExplosionVariantsSpawner(c, m);
                        c.V0 = 1;
                        a.WriteU16(c.S1 + 46, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = a.ReadU32(c.S1 + 12);
                    c.V1 = a.ReadU32(c.S1 + 4);
                    // With no hit, +12 grows by 1024 and the new value is added to +4, so the
                    // movement speeds up. From +12 = 0, +4 gains 1024, then 2048, then 3072.
                    c.V0 = c.V0 + 1024;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU32(c.S1 + 12, c.V0);
                    a.WriteU32(c.S1 + 4, c.V1);
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 10);
                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
                    c.A0 = c.V0;
                    c.V0 = c.V0 - c.V1;
                    // Keeps record +22 within 8 of record +10. If +10 - +22 is 9 or more, +22
                    // becomes +10 - 8. For example, 100 and 90 gives 92, while 100 and 92 is left
                    // as is.
                    c.V0 = (uint)((int)(c.V0) < 9 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 - 8;
                    }
                    else
                    {
                        c.V0 = c.A0 - 8;
                        a.WriteU16(c.S0 + 22, (ushort)c.V0);
                    }
                }
                c.V0 = a.ReadU16(c.S1 + 2);
                // +22 is read after the hit or no-hit adjustment, before +10 is refreshed.
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
                a.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 2);
                a.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 6);
                // Both x values and the first y follow the entity. Only +22 keeps its own value.
                a.WriteU16(c.S0 + 10, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                // Signed compare of the entity's y (+6) against record +22.
                c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = a.ReadU32(c.S1 + 100);
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14412);
                    c.RA = 2149312308;
                    // The function pointer at the neighbouring fixed address is called with the
                    // record index from +100 before the entity is destroyed, because the index is
                    // read from the entity.
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 2149312316;
                    DestroyEntity_rno2(c, m);
                }
            }
        }
        c.RA = a.ReadU32(c.SP + 48);
        c.S1 = a.ReadU32(c.SP + 44);
        c.S0 = a.ReadU32(c.SP + 40);
        c.SP = c.SP + 56;
    }
    /// <summary>
    /// Calls RNO2_FallEntity, then steps the entity whose pointer is stored at a fixed address by
    /// adding +8 to +0 and +12 to +4. If +12 is not negative, it probes the point at that entity's
    /// +2 and +6 plus the halfwords at A0 and A0+2. On a hit it moves +6 and replaces +12 with half
    /// its negation. V0 is 1 only after a hit whose new +12 is above -65536; otherwise V0 is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BE754(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 64;
        a.WriteU32(c.SP + 56, c.S0);
        a.WriteU32(c.SP + 60, c.RA);
        // S0 keeps the offset pair across the RNO2_FallEntity call.
        c.S0 = c.A0;
        c.RA = 2149312360;
        RNO2_FallEntity(c, m);
        c.A1 = 2147942400;
        c.A1 = a.ReadU32(c.A1 - 15432);
        c.V0 = a.ReadU32(c.A1);
        c.V1 = a.ReadU32(c.A1 + 8);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A1, c.V0);
        c.V0 = a.ReadU32(c.A1 + 4);
        c.V1 = a.ReadU32(c.A1 + 12);
        c.A0 = a.ReadU32(c.A1 + 12);
        c.V0 = c.V0 + c.V1;
        // The sign test uses +12, which the update above does not change. A negative value skips
        // the probe and returns 0.
        if (((int)(c.A0) < 0))
        {
            a.WriteU32(c.A1 + 4, c.V0);
            c.V0 = 0;
        }
        else
        {
            a.WriteU32(c.A1 + 4, c.V0);
            // A2 points at a result buffer at SP+16 in this frame, which the called routine fills.
            // A3 is 0.
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = a.ReadU16(c.A1 + 2);
            c.A1 = a.ReadU16(c.A1 + 6);
            c.V0 = a.ReadU16(c.S0);
            c.V1 = a.ReadU16(c.S0 + 2);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            // Both probe coordinates are sums truncated to 16 bits and sign-extended.
            c.A0 = (uint)((int)(c.A0) >> 16);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 2149312480;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            // Bit 0 of the buffer's first word marks a hit. Without a hit, V0 is 0 and nothing
            // else changes.
            if (c.V0 == 0)
            {
                c.V0 = 0;
            }
            else
            {
                c.V0 = 0;
                c.A0 = 2147942400;
                // The entity pointer is reloaded because the call above clobbers A0 and A1.
                c.A0 = a.ReadU32(c.A0 - 15432);
                // SP+40 is 24 bytes into the result buffer, and its halfword is added to +6.
                c.A1 = a.ReadU16(c.SP + 40);
                c.V0 = a.ReadU16(c.A0 + 6);
                c.V1 = a.ReadU32(c.A0 + 12);
                c.V0 = c.V0 + c.A1;
                c.V1 = 0 - c.V1;
                a.WriteU16(c.A0 + 6, (ushort)c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                // Negates +12, then halves it toward zero: adding the sign bit before the
                // arithmetic shift rounds odd negatives up. For example, 65536 gives -65535 >> 1 =
                // -32768.
                c.V1 = (uint)((int)(c.V1) >> 1);
                c.V0 = 4294901760;
                // Returns 1 when -65536 is below the new +12. For example, +12 = 65536 becomes
                // -32768 and returns 1, while 196608 becomes -98304 and returns 0.
                c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
                if (c.V0 == 0)
                {
                    a.WriteU32(c.A0 + 12, c.V1);
                    c.V0 = 0;
                }
                else
                {
                    a.WriteU32(c.A0 + 12, c.V1);
                    c.V0 = 1;
                }
            }
        }
        c.RA = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP = c.SP + 64;
    }
}
