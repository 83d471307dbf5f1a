/*
 * Spawns and updates short-lived effect entities. Two spawners allocate a run of child entities
 * next to a parent. Each child's per-tick handler sets itself up on step 0, then advances a timer
 * and position until it hands itself to the routine at 0x801992EC. The drool handler obtains an
 * index through an indirect call, ties the entity to a chain of 52-byte records, and calls the
 * explosion spawner once when its collider check reports a hit. The last method moves the entity
 * pointed to by the word at 0x8006C3B8 by its velocity, probes a point and, on a hit, reflects and
 * halves +0x0C. All methods take arguments in A0–A3 and the caller's stack from SP+0x10, return in
 * V0, and reload spilled registers before releasing their frame.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo7
{
    /// <summary>
    /// Spawns (A1 &amp; 0xFF) children of the parent in A0. A2's low byte goes to each child's
    /// +0x30, and A3 is added to the parent's +0x02. The caller's SP+0x10, +0x14 and +0x18 words
    /// give a +0x06 offset, a base index byte and a signed 16-bit step. A failed allocation still
    /// uses up one iteration and one step, so fewer children than requested can appear.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // After this drop the caller's SP+0x10, +0x14 and +0x18 slots are read at SP+0x50, +0x54
        // and +0x58.
        c.SP -= 0x40;
        c.V1 = a.ReadU32(c.SP + 0x50);
        a.WriteU32(c.SP + 0x24, c.S3);
        c.S3 = c.A0;
        a.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = 0;
        a.WriteU32(c.SP + 0x28, c.S4);
        c.S4 = c.A1;
        a.WriteU32(c.SP + 0x34, c.S7);
        a.WriteU32(c.SP + 0x3C, c.RA);
        a.WriteU32(c.SP + 0x38, c.FP);
        a.WriteU32(c.SP + 0x30, c.S6);
        a.WriteU32(c.SP + 0x2C, c.S5);
        a.WriteU32(c.SP + 0x20, c.S2);
        a.WriteU32(c.SP + 0x1C, c.S1);
        c.V0 = a.ReadU16(c.S3 + 0x06);
        c.S2 = a.ReadU8(c.SP + 0x54);
        // FP serves as a plain register here: it holds the children's shared +0x06 value, parent
        // +0x06 plus the first stack argument, truncated to 16 bits when stored.
        c.FP = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S3 + 0x02);
        c.V1 = a.ReadU32(c.SP + 0x58);
        // Parent +0x02 plus A3 becomes the first child's +0x02 and then moves by the step each
        // iteration.
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 0xFF;
        // The count is a zero-extended byte, so the loop is skipped only when it is zero.
        if ((int)c.V0 <= 0)
        {
            c.S7 = c.A2;
        }
        else
        {
            c.S7 = c.A2;
            // S5 = 0x8009A958. The allocator is given the range S5 to S5+0x1780, and a 0 result in
            // V0 is treated as no entity.
            c.S5 = 0x800A0000;
            c.S5 -= 0x56A8;
            // Sign-extends the low half of the step argument, so 0xFFF8 becomes -8 and +0x02
            // decreases from child to child.
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 0x1780;
                c.RA = 0x8019D380;
                RBO7_AllocEntity(c, m);
                c.A0 = c.V0;
                if (c.A0 == 0)
                {
                    c.V0 = 0x14;
                }
                else
                {
                    c.V0 = 0x14;
                    // Every child of this spawner gets +0x26 = 0x14 and +0x28 = 0x8019D518
                    // (0x801A0000 - 0x2AE8).
                    a.WriteU16(c.A0 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801A0000;
                    c.V0 -= 0x2AE8;
                    a.WriteU32(c.A0 + 0x28, c.V0);
                    c.V0 = c.S7 & 0xFF;
                    a.WriteU16(c.A0 + 0x30, (ushort)c.V0);
                    // The child's index byte at +0x94 is base plus counter. It selects the u16
                    // copied to +0x1A/+0x1C here and the u32 the update handler loads into +0x0C.
                    // Example: base 3 on the first child reads the u16 at 0x80181100 + 3*2 =
                    // 0x80181106.
                    c.V0 = c.S2 + c.S0;
                    a.WriteU8(c.A0 + 0x94, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    a.WriteU16(c.A0 + 0x02, (ushort)c.S1);
                    a.WriteU16(c.A0 + 0x06, (ushort)c.FP);
                    c.At = 0x80180000;
                    c.At += c.V0;
                    c.V1 = a.ReadU16(c.At + 0x1100);
                    c.V0 = 0x03;
                    a.WriteU8(c.A0 + 0x19, (byte)c.V0);
                    a.WriteU16(c.A0 + 0x1A, (ushort)c.V1);
                    a.WriteU16(c.A0 + 0x1C, (ushort)c.V1);
                    // Child +0x24 is the parent's +0x24 plus one.
                    c.V0 = a.ReadU16(c.S3 + 0x24);
                    c.V0 += 0x01;
                    a.WriteU16(c.A0 + 0x24, (ushort)c.V0);
                }

                // The counter compares signed against the byte count, so the loop runs exactly
                // count times; count 3 gives iterations 0, 1, 2.
                c.S0 += 0x01;
                c.V0 = c.S4 & 0xFF;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }

                // The step is applied only when another iteration follows, so child k sits at
                // start + k*step.
                c.S1 += c.S6;
            }

            c.S1 += c.S6;
        }

        c.RA = a.ReadU32(c.SP + 0x3C);
        c.FP = a.ReadU32(c.SP + 0x38);
        c.S7 = a.ReadU32(c.SP + 0x34);
        c.S6 = a.ReadU32(c.SP + 0x30);
        c.S5 = a.ReadU32(c.SP + 0x2C);
        c.S4 = a.ReadU32(c.SP + 0x28);
        c.S3 = a.ReadU32(c.SP + 0x24);
        c.S2 = a.ReadU32(c.SP + 0x20);
        c.S1 = a.ReadU32(c.SP + 0x1C);
        c.S0 = a.ReadU32(c.SP + 0x18);
        c.SP += 0x40;
    }

    /// <summary>
    /// Same loop as the explosion spawner, but every child gets +0x26 = 0x15, +0x28 = 0x8019D608
    /// and its own loop index in +0x30. A2 and the caller's SP+0x14 slot are not read. The +0x06
    /// offset comes from the caller's SP+0x10 (SP+0x48 here) and the step from the caller's SP+0x18
    /// (SP+0x50).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityGreyPuffSpawner(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x38;
        c.V1 = a.ReadU32(c.SP + 0x48);
        a.WriteU32(c.SP + 0x20, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 0x18, c.S0);
        a.WriteU32(c.SP + 0x34, c.RA);
        a.WriteU32(c.SP + 0x30, c.S6);
        a.WriteU32(c.SP + 0x2C, c.S5);
        a.WriteU32(c.SP + 0x28, c.S4);
        a.WriteU32(c.SP + 0x24, c.S3);
        a.WriteU32(c.SP + 0x1C, c.S1);
        c.V0 = a.ReadU16(c.S2 + 0x06);
        c.S3 = c.A1;
        // S6 is the +0x06 value shared by all puffs of the run.
        c.S6 = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S2 + 0x02);
        c.V1 = a.ReadU32(c.SP + 0x50);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 0xFF;
        if ((int)c.V0 <= 0)
        {
            c.S0 = 0;
        }
        else
        {
            c.S0 = 0;
            c.S4 = 0x800A0000;
            c.S4 -= 0x56A8;
            c.V0 = c.V1 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 0x1780;
                c.RA = 0x8019D4A0;
                RBO7_AllocEntity(c, m);
                c.V1 = c.V0;
                if (c.V1 == 0)
                {
                    c.V0 = 0x15;
                }
                else
                {
                    c.V0 = 0x15;
                    a.WriteU16(c.V1 + 0x26, (ushort)c.V0);
                    c.V0 = 0x801A0000;
                    c.V0 -= 0x29F8;
                    a.WriteU32(c.V1 + 0x28, c.V0);
                    a.WriteU16(c.V1 + 0x02, (ushort)c.S1);
                    a.WriteU16(c.V1 + 0x06, (ushort)c.S6);
                    // The 0-based position in the run, which the puff handler later uses to pick
                    // its table entries.
                    a.WriteU16(c.V1 + 0x30, (ushort)c.S0);
                    c.V0 = a.ReadU16(c.S2 + 0x24);
                    c.V0 += 0x01;
                    a.WriteU16(c.V1 + 0x24, (ushort)c.V0);
                }

                c.S0 += 0x01;
                c.V0 = c.S3 & 0xFF;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }

                // Child k gets +0x02 = parent +0x02 + A3 + k*step, truncated to 16 bits.
                c.S1 += c.S5;
            }

            c.S1 += c.S5;
        }

        c.RA = a.ReadU32(c.SP + 0x34);
        c.S6 = a.ReadU32(c.SP + 0x30);
        c.S5 = a.ReadU32(c.SP + 0x2C);
        c.S4 = a.ReadU32(c.SP + 0x28);
        c.S3 = a.ReadU32(c.SP + 0x24);
        c.S2 = a.ReadU32(c.SP + 0x20);
        c.S1 = a.ReadU32(c.SP + 0x1C);
        c.S0 = a.ReadU32(c.SP + 0x18);
        c.SP += 0x38;
    }

    /// <summary>
    /// Per-tick handler for children of the explosion spawner, keyed on the step at +0x2C. Step 0
    /// fills the entity from tables and moves it to step 1. Each later call counts a timer in
    /// +0x52, moves the entity, and passes it to 0x801992EC once the timer exceeds a per-variant
    /// limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityExplosionVariants(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x18;
        c.A2 = c.A0;
        a.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = a.ReadU16(c.A2 + 0x2C);
        if (c.V0 != 0)
        {
            c.A0 = 0x0C000000;
            // The timer at +0x52 rises by one per tick. The 32-bit word at +0x04 overlaps the
            // 16-bit +0x06 written by the spawner and has +0x0C subtracted from it.
            c.V0 = a.ReadU16(c.A2 + 0x52);
            c.A0 = a.ReadU32(c.A2 + 0x0C);
            c.V0 = c.V0 + 0x01;
            a.WriteU16(c.A2 + 0x52, (ushort)c.V0);
            c.V0 = a.ReadU32(c.A2 + 0x04);
            c.V1 = a.ReadU16(c.A2 + 0x52);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 0x01;
            // +0x56 advances only when the new timer is even, so it changes at half the tick rate:
            // on ticks 2, 4, 6 and so on.
            if (c.V1 != 0)
            {
                a.WriteU32(c.A2 + 0x04, c.V0);
            }
            else
            {
                a.WriteU32(c.A2 + 0x04, c.V0);
                c.V0 = a.ReadU16(c.A2 + 0x56);
                c.V0 = c.V0 + 0x01;
                a.WriteU16(c.A2 + 0x56, (ushort)c.V0);
            }

            c.V0 = a.ReadU16(c.A2 + 0x30);
            // The limit is the u16 at 0x80181154 + 2*(+0x30), compared against the signed timer.
            // With a limit of 20, the entity goes to 0x801992EC on the tick the timer reaches 21.
            c.V1 = (uint)(short)a.ReadU16(c.A2 + 0x52);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = a.ReadU16(c.At + 0x1154);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.A2;
                c.RA = 0x8019D5F8;
                Dispatcher.Call(c, m, 0x801992EC);
            }
        }
        else
        {
            // +0x0C takes the u32 at 0x80181138 + 4*(+0x94 byte), and +0x56 takes the byte at
            // 0x80181150 + (+0x30), unscaled. The call also sets +0x34 = 0x0C002000, +0x16 =
            // 0x8195, +0x54 = 2 and +0x18 = 0x10.
            c.A0 = 0x0C000000;
            c.A0 |= 0x2000;
            c.V0 = a.ReadU8(c.A2 + 0x94);
            c.V1 = a.ReadU16(c.A2 + 0x2C);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At += c.V0;
            c.A1 = a.ReadU32(c.At + 0x1138);
            c.V1 = c.V1 + 0x01;
            a.WriteU32(c.A2 + 0x34, c.A0);
            c.A0 = a.ReadU16(c.A2 + 0x30);
            c.V0 = 0x8195;
            a.WriteU16(c.A2 + 0x16, (ushort)c.V0);
            c.V0 = 0x02;
            a.WriteU16(c.A2 + 0x54, (ushort)c.V0);
            a.WriteU32(c.A2 + 0x0C, c.A1);
            c.At = 0x80180000;
            c.At += c.A0;
            c.A0 = a.ReadU8(c.At + 0x1150);
            c.V0 = 0x10;
            a.WriteU8(c.A2 + 0x18, (byte)c.V0);
            // The step goes from 0 to 1 here, so the next call takes the timer branch.
            a.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
            a.WriteU16(c.A2 + 0x56, (ushort)c.A0);
        }

        c.RA = a.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Per-tick handler for grey puffs, with the same two-step shape as the explosion handler but a
    /// fixed lifetime.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityGreyPuff(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x18;
        c.A1 = c.A0;
        a.WriteU32(c.SP + 0x10, c.RA);
        c.V0 = a.ReadU16(c.A1 + 0x2C);
        if (c.V0 != 0)
        {
            c.V0 = 0x0C000000;
            c.V0 = a.ReadU16(c.A1 + 0x52);
            c.A0 = a.ReadU32(c.A1 + 0x0C);
            c.V0 = c.V0 + 0x01;
            a.WriteU16(c.A1 + 0x52, (ushort)c.V0);
            c.V0 = a.ReadU32(c.A1 + 0x04);
            c.V1 = a.ReadU16(c.A1 + 0x52);
            c.V0 = c.V0 - c.A0;
            // As in the explosion handler, +0x56 advances on even timer values only.
            c.V1 = c.V1 & 0x01;
            if (c.V1 != 0)
            {
                a.WriteU32(c.A1 + 0x04, c.V0);
            }
            else
            {
                a.WriteU32(c.A1 + 0x04, c.V0);
                c.V0 = a.ReadU16(c.A1 + 0x56);
                c.V0 = c.V0 + 0x01;
                a.WriteU16(c.A1 + 0x56, (ushort)c.V0);
            }

            c.V0 = (uint)(short)a.ReadU16(c.A1 + 0x52);
            // Once the signed timer reaches 0x25 (37), the puff goes to 0x801992EC.
            c.V0 = (uint)((int)c.V0 < 0x25 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
                c.RA = 0x8019D6EC;
                Dispatcher.Call(c, m, 0x801992EC);
            }
        }
        else
        {
            // The puff's run index at +0x30 picks a u16 from 0x80181110 (stride 2) for both +0x1A
            // and +0x1C, and a u32 from 0x80181120 (stride 4) for +0x0C. For example, index 2
            // reads 0x80181114 and 0x80181128.
            c.V0 = 0x0C000000;
            c.V0 |= 0x2000;
            a.WriteU32(c.A1 + 0x34, c.V0);
            c.V0 = 0x8195;
            a.WriteU16(c.A1 + 0x16, (ushort)c.V0);
            c.V0 = 0x05;
            a.WriteU16(c.A1 + 0x54, (ushort)c.V0);
            c.V0 = 0x01;
            a.WriteU16(c.A1 + 0x56, (ushort)c.V0);
            c.V0 = 0x10;
            a.WriteU8(c.A1 + 0x18, (byte)c.V0);
            c.V0 = a.ReadU16(c.A1 + 0x30);
            c.V1 = 0x03;
            a.WriteU8(c.A1 + 0x19, (byte)c.V1);
            c.V1 = a.ReadU16(c.A1 + 0x30);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = a.ReadU16(c.At + 0x1110);
            c.V1 = c.V1 << 2;
            a.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
            a.WriteU16(c.A1 + 0x1C, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 0x2C);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V1 = a.ReadU32(c.At + 0x1120);
            c.V0 = c.V0 + 0x01;
            // +0x2C becomes 1, switching the puff to the timer branch.
            a.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
            a.WriteU32(c.A1 + 0x0C, c.V1);
        }

        c.RA = a.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Handler for an entity tied to a linked chain of 52-byte records. Step 0 initialises the
    /// entity and obtains a record index. Step 1 moves the entity until the collider check hits and
    /// keeps the first record aligned with it. It releases the index and the entity once the
    /// entity's +0x06 is below the record's +0x16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityOlroxDrool(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x38;
        a.WriteU32(c.SP + 0x2C, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x30, c.RA);
        a.WriteU32(c.SP + 0x28, c.S0);
        c.V1 = a.ReadU16(c.S1 + 0x2C);
        if (c.V1 == 0)
        {
            c.V0 = 0x01;
            c.A0 = 0x80180000;
            c.A0 += 0x3CC;
            c.RA = 0x8019D740;
            RBO7_InitializeEntity(c, m);
            // Indirect call through the pointer at 0x8003C7B8 with A0 = 2 and A1 = 1. The low 16
            // bits of V0, sign-extended, give an index; -1 ends setup here.
            c.A0 = 0x02;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x01;
            c.RA = 0x8019D758;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // Multiplies the index by 52 using shifts: ((a*2 + a)*4 + a)*4. Index 3 gives
                // 0x800A6FEC + 156 = 0x800A7088.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x800A0000;
                c.V1 += 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S1 + 0x34);
                c.V1 = 0x00800000;
                // +0x64 keeps the index for the release call in step 1, and +0x7C keeps the record
                // address.
                a.WriteU32(c.S1 + 0x64, c.A0);
                a.WriteU16(c.S1 + 0x3C, (ushort)0);
                a.WriteU32(c.S1 + 0x7C, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    a.WriteU32(c.S1 + 0x34, c.V0);
                }
                else
                {
                    a.WriteU32(c.S1 + 0x34, c.V0);
                    c.A0 = 0x40;
                    c.A2 = 0xFF;
                    c.A1 = 0x10;
                    // Walks the chain starting at the record, where each node's first word is the
                    // next node and 0 ends the walk. Each node gets the entity's +0x02 in
                    // +0x08/+0x14 and its +0x06 in +0x0A/+0x16. It also gets bytes 0x40, 0x40,
                    // 0xFF at +0x04..+0x06 and 0, 0, 0x10 at +0x10..+0x12, bits 0x37 ORed into
                    // +0x32, and +0x26 = entity +0x24 + 1.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.S1 + 0x02);
                        a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                        a.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x06);
                        a.WriteU8(c.S0 + 0x04, (byte)c.A0);
                        a.WriteU8(c.S0 + 0x10, (byte)0);
                        a.WriteU8(c.S0 + 0x05, (byte)c.A0);
                        a.WriteU8(c.S0 + 0x11, (byte)0);
                        a.WriteU8(c.S0 + 0x06, (byte)c.A2);
                        a.WriteU8(c.S0 + 0x12, (byte)c.A1);
                        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                        a.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 0x32);
                        c.V1 = a.ReadU16(c.S1 + 0x24);
                        c.V0 = c.V0 | 0x0037;
                        c.V1 = c.V1 + 0x01;
                        a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        a.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                        c.S0 = a.ReadU32(c.S0);
                    }
                    while (c.S0 != 0);
                }
            }
        }
        else
        {
            c.V0 = 0x01;
            if (c.V1 == c.V0)
            {
                // Step 1 touches only the first record; its +0x16 is the field compared with the
                // entity below.
                c.S0 = a.ReadU32(c.S1 + 0x7C);
                c.A0 = 0x80180000;
                c.A0 += 0x115C;
                c.A1 = 0x00;
                c.RA = 0x8019D82C;
                // Collider check with the offset data at 0x8018115C and A1 = 0; only the low byte
                // of V0 is tested.
                RBO7_CheckColliderOffsets(c, m);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 != 0)
                {
                    // On a hit the entity's position is left unchanged, and the record's +0x16
                    // grows by 2 per tick until the release test below succeeds.
                    c.V0 = a.ReadU16(c.S0 + 0x16);
                    c.V0 += 0x02;
                    a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 0x2E);
                    // +0x2E is a one-shot flag. The first hit spawns one explosion child (count 1,
                    // +0x30 = 2, no offsets, base index 3, step 0), and later hits skip it.
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S1;
                    }
                    else
                    {
                        c.A0 = c.S1;
                        c.A1 = 0x01;
                        c.V0 = 0x03;
                        c.A2 = 0x02;
                        c.A3 = 0x00;
                        a.WriteU32(c.SP + 0x10, 0);
                        a.WriteU32(c.SP + 0x14, c.V0);
                        a.WriteU32(c.SP + 0x18, 0);
                        c.RA = 0x8019D878;
                        RBO7_EntityExplosionVariantsSpawner(c, m);
                        c.V0 = 0x01;
                        a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                    }
                }
                else
                {
                    // With no hit, +0x0C grows by 0x400 per tick and the new value is added to the
                    // 32-bit +0x04, so movement speeds up: +0x0C goes 0, then 0x400, then 0x800.
                    c.V0 = a.ReadU32(c.S1 + 0x0C);
                    c.V1 = a.ReadU32(c.S1 + 0x04);
                    c.V0 = c.V0 + 0x400;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU32(c.S1 + 0x0C, c.V0);
                    a.WriteU32(c.S1 + 0x04, c.V1);
                    // Uses last tick's +0x0A. If +0x0A − +0x16 is 9 or more, +0x16 is pulled to
                    // +0x0A − 8; with +0x0A = 100 and +0x16 = 80, it becomes 92.
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x0A);
                    c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x16);
                    c.A0 = c.V0;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = (uint)((int)c.V0 < 0x09 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 - 0x08;
                    }
                    else
                    {
                        c.V0 = c.A0 - 0x08;
                        a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    }
                }

                // The record's +0x08, +0x14 and +0x0A are refreshed to the entity's current
                // position on every step-1 tick.
                c.V0 = a.ReadU16(c.S1 + 0x02);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x16);
                a.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x02);
                a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x06);
                a.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                // When the entity's signed +0x06 is below the record's +0x16, the stored index
                // goes to the pointer at 0x8003C7B4, then the entity goes to 0x801992EC.
                if (c.V0 != 0)
                {
                    c.A0 = a.ReadU32(c.S1 + 0x64);
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 0x384C);
                    c.RA = 0x8019D90C;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x8019D914;
                    Dispatcher.Call(c, m, 0x801992EC);
                }
            }
        }

        c.RA = a.ReadU32(c.SP + 0x30);
        c.S1 = a.ReadU32(c.SP + 0x2C);
        c.S0 = a.ReadU32(c.SP + 0x28);
        c.SP += 0x38;
    }

    /// <summary>
    /// A0 points to two 16-bit offsets and is passed unchanged to FallEntity. V0 is 1 only when a
    /// probe hit leaves the entity's +0x0C above -0x10000; otherwise it is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_UnkCollisionFunc5(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x40;
        a.WriteU32(c.SP + 0x38, c.S0);
        a.WriteU32(c.SP + 0x3C, c.RA);
        c.S0 = c.A0;
        c.RA = 0x8019D940;
        RBO7_FallEntity(c, m);
        c.A1 = 0x80070000;
        c.A1 = a.ReadU32(c.A1 - 0x3C48);
        c.V0 = a.ReadU32(c.A1);
        c.V1 = a.ReadU32(c.A1 + 0x8);
        // Adds velocity to position as 32-bit values: +0x00 += +0x08 and +0x04 += +0x0C.
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A1, c.V0);
        c.V0 = a.ReadU32(c.A1 + 0x4);
        c.V1 = a.ReadU32(c.A1 + 0xC);
        c.A0 = a.ReadU32(c.A1 + 0xC);
        c.V0 = c.V0 + c.V1;
        // A negative +0x0C skips the probe and returns 0.
        if ((int)c.A0 < 0)
        {
            a.WriteU32(c.A1 + 0x4, c.V0);
            c.V0 = 0x00;
        }
        else
        {
            a.WriteU32(c.A1 + 0x4, c.V0);
            // Probe call through the pointer at 0x8003C7BC. A0 and A1 are entity +0x02/+0x06 plus
            // the two offsets, each cut to signed 16 bits. A2 = SP+0x10 is the result buffer, and
            // A3 = 0.
            c.A2 = c.SP + 0x10;
            c.A3 = 0x00;
            c.A0 = a.ReadU16(c.A1 + 0x2);
            c.A1 = a.ReadU16(c.A1 + 0x6);
            c.V0 = a.ReadU16(c.S0);
            c.V1 = a.ReadU16(c.S0 + 0x2);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3844);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x8019D9B8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10);
            // Bit 0 of the buffer's first word marks a hit; when it is clear the result is 0.
            c.V0 = c.V0 & 0x01;
            if (c.V0 == 0)
            {
                c.V0 = 0;
            }
            else
            {
                c.V0 = 0x00000000;
                c.A0 = 0x80070000;
                c.A0 = a.ReadU32(c.A0 - 0x3C48);
                // A0 and A1 are caller-saved, so the entity pointer is read again after the call.
                // The u16 at SP+0x28 (buffer +0x18) is added to +0x06.
                c.A1 = a.ReadU16(c.SP + 0x28);
                c.V0 = a.ReadU16(c.A0 + 0x6);
                c.V1 = a.ReadU32(c.A0 + 0xC);
                c.V0 = c.V0 + c.A1;
                // Negates +0x0C and halves it toward zero by adding the sign bit before the
                // arithmetic shift. 0x18000 becomes -0xC000, which is above -0x10000, so V0 = 1.
                // 0x30000 becomes -0x18000, so V0 = 0.
                c.V1 = 0u - c.V1;
                a.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = 0xFFFF0000;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    a.WriteU32(c.A0 + 0xC, c.V1);
                    c.V0 = 0x00;
                }
                else
                {
                    a.WriteU32(c.A0 + 0xC, c.V1);
                    c.V0 = 0x01;
                }
            }
        }

        c.RA = a.ReadU32(c.SP + 0x3C);
        c.S0 = a.ReadU32(c.SP + 0x38);
        c.SP += 0x40;
    }
}
