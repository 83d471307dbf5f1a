/*
 * Spawns and runs short-lived effect entities on a CPU register context and emulated memory, plus
 * one helper that applies velocity and checks for landing. The two spawners read a parent entity's
 * position and allocate a given count of entities from one fixed slot range. Each child gets a
 * value at +0x26 (20 or 21), a constant word at +0x28, its place in the row and a +0x24 one above
 * the parent's. The explosion and puff handlers use +0x2C as a state: zero runs a one-time setup
 * and raises it, and nonzero moves the entity by +0xC each call, counts calls in +0x52 and
 * destroys the entity at a limit. The drool handler fills a linked chain of records at setup,
 * calls the explosion spawner once on contact, and releases its record before destroying itself.
 * Each method saves RA and whichever S registers and FP it changes in a stack frame, and restores
 * them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno1
{
    /// <summary>
    /// Places count = A1 low byte (0–255) entities in a row. A0 is the parent entity, and A2's low
    /// byte is copied to each child's +0x30. A3 is added to the parent's +0x2 halfword to give the
    /// first x. Three stack words at the caller's SP+0x10, SP+0x14 and SP+0x18 give, in order, the
    /// y offset added to parent +0x6, the first table index (low byte) and the x step (low 16 bits,
    /// signed). Example: parent x 100, A3 = 4, step -8 and count 3 give x 104, 96, 88.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory; every method here needs
        // that type for its typed reads and writes.
        PSMemory p = (PSMemory)m;

        // The frame is 0x40 bytes, so the caller's stack arguments at its SP+0x10 to SP+0x18 are
        // read here at SP+0x50 to SP+0x58.
        c.SP-=0x40;
        c.V1 = (uint)(p.ReadU32((uint)(c.SP+0x50)));
        p.WriteU32((uint)(c.SP+0x24), c.S3);
        c.S3 = c.A0;
        p.WriteU32((uint)(c.SP+0x18), c.S0);
        c.S0 = 0;
        p.WriteU32((uint)(c.SP+0x28), c.S4);
        c.S4 = c.A1;
        p.WriteU32((uint)(c.SP+0x34), c.S7);
        p.WriteU32((uint)(c.SP+0x3C), c.RA);
        p.WriteU32((uint)(c.SP+0x38), c.FP);
        p.WriteU32((uint)(c.SP+0x30), c.S6);
        p.WriteU32((uint)(c.SP+0x2C), c.S5);
        p.WriteU32((uint)(c.SP+0x20), c.S2);
        p.WriteU32((uint)(c.SP+0x1C), c.S1);
        c.V0 = (uint)(p.ReadU16((uint)(c.S3+0x6)));
        // The first table index is read as a byte, and child k uses index S2 + k. A sum past 255
        // is cut to a byte at +0x94, but the full sum still indexes the halfword table below.
        c.S2 = (uint)(p.ReadU8((uint)(c.SP+0x54)));
        // FP is the y given to every child and does not change inside the loop.
        c.FP = c.V0 + c.V1;
        c.V0 = (uint)(p.ReadU16((uint)(c.S3+0x2)));
        c.V1 = (uint)(p.ReadU32((uint)(c.SP+0x58)));
        c.A0 = c.V0 + c.A3;
        c.V0 = (uint)(c.S4&0xFF);
        // Only a zero count skips the loop, because the masked value is never negative.
        if ((int)(c.V0) <= (int)(0))
        {
            c.S7 = c.A2;
        }
        else
        {
            c.S7 = c.A2;
            // S5 and S5 + 6016 bound the slot range handed to RNO1_AllocEntity on every pass.
            c.S5 = 0x80080000;
            c.S5 -= 0x56A8;
            // sll v0, v1, 16
            c.V0 = (c.V1 << 16) & 0xFFFFFFFF;
            // sra s6, v0, 16
            c.S6 = (uint)((int)c.V0 >> 16);
            // S1 holds the x for the current child, starting at parent x + A3.
            c.S1 = c.A0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016;
                c.RA = 0x801B04A4;
                // V0 holds the new entity, or 0 when none was taken. A 0 skips setup for this
                // index, but the index and x still advance, so a failed slot leaves a gap in the
                // row.
                RNO1_AllocEntity(c, m);
                c.A0 = c.V0;
                if (c.A0 == 0)
                {
                    // li v0, 20
                    c.V0 = 20;
                }
                else
                {
                    // li v0, 20
                    c.V0 = 20;
                    // sh v0, 38(a0)
                    p.WriteU16((uint)(c.A0+0x26), (ushort)(c.V0));
                    c.V0 = 0x801B0000;
                    c.V0 = c.V0+0x63C;
                    // sw v0, 40(a0)
                    p.WriteU32((uint)(c.A0+0x28), (uint)(c.V0));
                    c.V0 = c.S7 & 0xFF;
                    // sh v0, 48(a0)
                    p.WriteU16((uint)(c.A0+0x30), (ushort)(c.V0));
                    // +0x94 keeps the table index, and RNO1_EntityExplosionVariants later uses it
                    // to pick the word it puts in +0xC.
                    c.V0 = c.S2+c.S0;
                    // sb v0, 148(a0)
                    p.WriteU8((uint)(c.A0+0x94), (byte)(c.V0));
                    c.V0 = c.S2+c.S0;
                    c.V0 = c.V0 << 1;
                    // sh s1, 2(a0)
                    p.WriteU16((uint)(c.A0+0x2), (ushort)(c.S1));
                    // sh fp, 6(a0)
                    p.WriteU16((uint)(c.A0+0x6), (ushort)(c.FP));
                    // Reads a halfword from a table at 0x80180000 + 0x174C, two bytes per index;
                    // with S2 = 3 and k = 0 it reads 0x80181752. The same value goes to both +0x1A
                    // and +0x1C.
                    c.At = 0x80180000;
                    c.At+=c.V0;
                    // lhu v1, 5964(at)
                    c.V1 = (uint)(p.ReadU16((uint)(c.At + 0x174C)));
                    c.V0 = 3;
                    // sb v0, 25(a0)
                    p.WriteU8((uint)(c.A0+0x19), (byte)(c.V0));
                    // sh v1, 26(a0)
                    p.WriteU16((uint)(c.A0+0x1A), (ushort)(c.V1));
                    // sh v1, 28(a0)
                    p.WriteU16((uint)(c.A0+0x1C), (ushort)(c.V1));

                    // Each child gets the parent's +0x24 plus one.
                    c.V0 = (uint)(p.ReadU16((uint)(c.S3+0x24)));
                    c.V0 = c.V0+1;
                    // sh v0, 36(a0)
                    p.WriteU16((uint)(c.A0+0x24), (ushort)(c.V0));
                }

                // S0 counts passes rather than successful allocations, so the loop always runs
                // count times.
                c.S0 = c.S0+1;
                c.V0 = c.S4 & 0xFF;
                // slt v0, s0, v0
                c.V0 = (uint)(((int)(c.S0) < (int)(c.V0)) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.S1 = c.S1+c.S6;
                }
                else
                {
                    break;
                }
            }

            c.S1 = c.S1+c.S6;
        }
        // Restores the saved registers from the frame so the caller's values survive the call.
        c.RA = p.ReadU32((uint)(c.SP+0x3C));
        c.FP = p.ReadU32((uint)(c.SP+0x38));
        c.S7 = p.ReadU32((uint)(c.SP+0x34));
        c.S6 = p.ReadU32((uint)(c.SP+0x30));
        c.S5 = p.ReadU32((uint)(c.SP+0x2C));
        c.S4 = p.ReadU32((uint)(c.SP+0x28));
        c.S3 = p.ReadU32((uint)(c.SP+0x24));
        c.S2 = p.ReadU32((uint)(c.SP+0x20));
        c.S1 = p.ReadU32((uint)(c.SP+0x1C));
        c.S0 = p.ReadU32((uint)(c.SP+0x18));
        c.SP+=0x40;
    }

/// <summary>
/// Builds the same row layout as RNO1_EntityExplosionVariantsSpawner, with some differences. A2 and
/// the caller's SP+0x14 are not read. Each child's +0x30 gets its loop index k (0, 1, 2, ...),
/// which RNO1_EntityGreyPuff uses to pick its per-puff table entries. The caller's SP+0x10 is the y
/// offset and SP+0x18 the signed 16-bit x step.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO1_EntityGreyPuffSpawner(CpuContext c, IMemory m)
{
    PSMemory p = (PSMemory)m;

    // The frame is 0x38 bytes, so the caller's SP+0x10 and SP+0x18 are read at SP+0x48 and
    // SP+0x50.
    c.SP-=0x38;
    c.V1 = (uint)(p.ReadU32((uint)(c.SP+0x48)));
    p.WriteU32((uint)(c.SP+0x20), c.S2);
    c.S2 = c.A0;
    p.WriteU32((uint)(c.SP+0x18), c.S0);
    p.WriteU32((uint)(c.SP+0x34), c.RA);
    p.WriteU32((uint)(c.SP+0x30), c.S6);
    p.WriteU32((uint)(c.SP+0x2C), c.S5);
    p.WriteU32((uint)(c.SP+0x28), c.S4);
    p.WriteU32((uint)(c.SP+0x24), c.S3);
    p.WriteU32((uint)(c.SP+0x1C), c.S1);
    c.V0 = (uint)(p.ReadU16((uint)(c.S2+0x6)));
    c.S3 = c.A1;
    c.S6 = c.V0 + c.V1;
    c.V0 = (uint)(p.ReadU16((uint)(c.S2+0x2)));
    c.V1 = (uint)(p.ReadU32((uint)(c.SP+0x50)));
    c.A0 = c.V0 + c.A3;
    // A zero count skips allocation entirely.
    c.V0 = c.S3 & 0xFF;
    if ((int)(c.V0) <= (int)(0))
    {
        c.S0 = 0;
    }
    else
    {
        c.S0 = 0;
        c.S4 = 0x80080000;
        c.S4 -= 0x56A8;
        // sll v0, v1, 16
        c.V0 = (c.V1 << 16) & 0xFFFFFFFF;
        // sra s5, v0, 16
        c.S5 = (uint)((int)c.V0 >> 16);
        c.S1 = c.A0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 6016;
            c.RA = 0x801B05C4;
            // Uses the same slot range as the explosion spawner. A 0 result skips setup but still
            // uses up the index, so that puff index is missing from the row.
            RNO1_AllocEntity(c, m);
            c.V1 = c.V0;
            if (c.V1 == 0)
            {
                // li v0, 21
                c.V0 = 21;
            }
            else
            {
                // li v0, 21
                c.V0 = 21;
                // sh v0, 38(v1)
                p.WriteU16((uint)(c.V1+0x26), (ushort)(c.V0));
                c.V0 = 0x801B0000;
                c.V0 = c.V0+0x72C;
                // sw v0, 40(v1)
                p.WriteU32((uint)(c.V1+0x28), (uint)(c.V0));
                // sh s1, 2(v1)
                p.WriteU16((uint)(c.V1+0x2), (ushort)(c.S1));
                // sh s6, 6(v1)
                p.WriteU16((uint)(c.V1+0x6), (ushort)(c.S6));
                // sh s0, 48(v1)
                p.WriteU16((uint)(c.V1+0x30), (ushort)(c.S0));
                // Each puff gets the parent's +0x24 plus one, as in the other spawner.
                c.V0 = (uint)(p.ReadU16((uint)(c.S2+0x24)));
                c.V0 = c.V0+1;
                // sh v0, 36(v1)
                p.WriteU16((uint)(c.V1+0x24), (ushort)(c.V0));
            }

            c.S0 = c.S0+1;
            c.V0 = c.S3 & 0xFF;
            // slt v0, s0, v0
            c.V0 = (uint)(((int)(c.S0) < (int)(c.V0)) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.S1 = c.S1+c.S5;
            }
            else
            {
                break;
            }
        }

        c.S1 = c.S1+c.S5;
    }
    c.RA = p.ReadU32((uint)(c.SP+0x34));
    c.S6 = p.ReadU32((uint)(c.SP+0x30));
    c.S5 = p.ReadU32((uint)(c.SP+0x2C));
    c.S4 = p.ReadU32((uint)(c.SP+0x28));
    c.S3 = p.ReadU32((uint)(c.SP+0x24));
    c.S2 = p.ReadU32((uint)(c.SP+0x20));
    c.S1 = p.ReadU32((uint)(c.SP+0x1C));
    c.S0 = p.ReadU32((uint)(c.SP+0x18));
    c.SP+=0x38;
}

/// <summary>
/// Per-call handler for one explosion entity, with A0 as the entity. While +0x2C is zero it runs
/// setup once, using the +0x94 and +0x30 values the spawner wrote. After that it moves and ages the
/// entity and destroys it once its age passes a per-variant limit.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO1_EntityExplosionVariants(CpuContext c, IMemory m)
{
    PSMemory p = (PSMemory)m;

    c.SP-=0x18;
    c.A2 = c.A0;
    p.WriteU32((uint)(c.SP+0x10), c.RA);
    c.V0 = (uint)(p.ReadU16((uint)(c.A2+0x2C)));
    // A nonzero +0x2C means setup already ran; only the setup branch changes +0x2C.
    if (c.V0 != 0)
    {
        c.A0 = 0xC000000;

        // +0x52 is the age and goes up by one on every update call.
        c.V0 = (uint)(p.ReadU16((uint)(c.A2+0x52)));
        c.A0 = (uint)(p.ReadU32((uint)(c.A2+0xC)));
        c.V0 = c.V0+1;
        // sh v0, 82(a2)
        p.WriteU16((uint)(c.A2+0x52), (ushort)(c.V0));
        c.V0 = (uint)(p.ReadU32((uint)(c.A2+0x4)));
        c.V1 = (uint)(p.ReadU16((uint)(c.A2+0x52)));
        // The 32-bit value at +0x4 drops by the 32-bit +0xC on each call.
        c.V0 = c.V0-c.A0;
        c.V1 = c.V1 & 0x1;
        // +0x56 advances only when the new age is even, so over ages 1, 2, 3 and 4 it steps on 2
        // and 4.
        if (c.V1 != 0)
        {
            // sw v0, 4(a2)
            p.WriteU32((uint)(c.A2+0x4), (uint)(c.V0));
        }
        else
        {
            // sw v0, 4(a2)
            p.WriteU32((uint)(c.A2+0x4), (uint)(c.V0));
            c.V0 = (uint)(p.ReadU16((uint)(c.A2+0x56)));
            c.V0 = c.V0+1;
            // sh v0, 86(a2)
            p.WriteU16((uint)(c.A2+0x56), (ushort)(c.V0));
        }

        // The limit is a halfword from a table at 0x80180000 + 0x17A0, indexed by the variant in
        // +0x30 at two bytes per entry.
        c.V0 = (uint)(p.ReadU16((uint)(c.A2+0x30)));
        c.V1 = (uint)(short)(p.ReadU16((uint)(c.A2+0x52)));
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At+=c.V0;
        // lhu v0, 6048(at)
        c.V0 = (uint)(p.ReadU16((uint)(c.At + 0x17A0)));
        // The entity is destroyed once its age exceeds the limit. With a limit of 10 it survives
        // through age 10 and is destroyed on the call that reaches 11.
        c.V0 = (uint)(((int)(c.V0) < (int)(c.V1)) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.A2;
            c.RA = 0x801B071C;
            DestroyEntity_rno1(c, m);
        }
    }
    else
    {
        c.A0 = 0xC000000;
        c.A0 = c.A0 | 0x2000;
        // The word stored in +0xC comes from a table at 0x80180000 + 0x1784, indexed by +0x94 at
        // four bytes per entry; index 3 reads 0x80181790.
        c.V0 = (uint)(p.ReadU8((uint)(c.A2+0x94)));
        c.V1 = (uint)(p.ReadU16((uint)(c.A2+0x2C)));
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At+=c.V0;
        // lw a1, 6020(at)
        c.A1 = (uint)(p.ReadU32((uint)(c.At + 0x1784)));
        // V1 is +0x2C plus one and is stored at the end, so later calls take the update branch.
        c.V1 = c.V1+1;
        // sw a0, 52(a2)
        p.WriteU32((uint)(c.A2+0x34), (uint)(c.A0));
        c.A0 = (uint)(p.ReadU16((uint)(c.A2+0x30)));
        c.V0 = 0x8195;
        // sh v0, 22(a2)
        p.WriteU16((uint)(c.A2+0x16), (ushort)(c.V0));
        c.V0 = 2;
        // sh v0, 84(a2)
        p.WriteU16((uint)(c.A2+0x54), (ushort)(c.V0));
        // sw a1, 12(a2)
        p.WriteU32((uint)(c.A2+0xC), (uint)(c.A1));
        // The starting value for +0x56 is a byte from 0x80180000 + 0x179C, indexed by +0x30 with
        // no scaling, one byte per variant.
        c.At = 0x80180000;
        c.At+=c.A0;
        // lbu a0, 6044(at)
        c.A0 = (uint)(p.ReadU8((uint)(c.At + 0x179C)));
        c.V0 = 16;
        // sb v0, 24(a2)
        p.WriteU8((uint)(c.A2+0x18), (byte)(c.V0));
        // sh v1, 44(a2)
        p.WriteU16((uint)(c.A2+0x2C), (ushort)(c.V1));
        // sh a0, 86(a2)
        p.WriteU16((uint)(c.A2+0x56), (ushort)(c.A0));
    }

    c.RA = p.ReadU32((uint)(c.SP+0x10));
    c.SP+=0x18;
}

/// <summary>
/// Per-call handler for one puff, with A0 as the entity. Setup uses the puff index in +0x30 to pick
/// its +0x1A/+0x1C and +0xC values. Later calls move it like an explosion variant but with a fixed
/// lifetime.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO1_EntityGreyPuff(CpuContext c, IMemory m)
{
    PSMemory p = (PSMemory)m;

    c.SP-=0x18;
    c.A1 = c.A0;
    p.WriteU32((uint)(c.SP+0x10), c.RA);
    c.V0 = (uint)(p.ReadU16((uint)(c.A1+0x2C)));
    // The update branch uses the same age counter, +0x4 motion and every-second-call +0x56 step as
    // RNO1_EntityExplosionVariants.
    if (c.V0 != 0)
    {
        c.V0 = 0xC000000;

        c.V0 = (uint)(p.ReadU16((uint)(c.A1+0x52)));
        c.A0 = (uint)(p.ReadU32((uint)(c.A1+0xC)));
        c.V0 = c.V0+1;
        // sh v0, 82(a1)
        p.WriteU16((uint)(c.A1+0x52), (ushort)(c.V0));
        c.V0 = (uint)(p.ReadU32((uint)(c.A1+0x4)));
        c.V1 = (uint)(p.ReadU16((uint)(c.A1+0x52)));
        c.V0 = c.V0-c.A0;
        c.V1 = c.V1 & 0x1;
        if (c.V1 != 0)
        {
            // sw v0, 4(a1)
            p.WriteU32((uint)(c.A1+0x4), (uint)(c.V0));
        }
        else
        {
            // sw v0, 4(a1)
            p.WriteU32((uint)(c.A1+0x4), (uint)(c.V0));
            c.V0 = (uint)(p.ReadU16((uint)(c.A1+0x56)));
            c.V0 = c.V0+1;
            // sh v0, 86(a1)
            p.WriteU16((uint)(c.A1+0x56), (ushort)(c.V0));
        }

        // The age is read as signed, and at 37 or more the puff is destroyed. A puff whose age
        // starts at 0 therefore survives 36 update calls and is destroyed on the 37th.
        c.V0 = (uint)(short)(p.ReadU16((uint)(c.A1+0x52)));
        // slti v0, v0, 37
        c.V0 = (uint)(((int)(c.V0) < 37) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A0 = c.A1;
            c.RA = 0x801B0810;
            DestroyEntity_rno1(c, m);
        }
    }
    else
    {
        // In setup, unlike the explosion branch, +0x56 starts at a fixed 1 and +0x54 at 5.
        c.V0 = 0xC000000;
        c.V0 = c.V0 | 0x2000;
        // sw v0, 52(a1)
        p.WriteU32((uint)(c.A1+0x34), (uint)(c.V0));
        c.V0 = 0x8195;
        // sh v0, 22(a1)
        p.WriteU16((uint)(c.A1+0x16), (ushort)(c.V0));
        c.V0 = 5;
        // sh v0, 84(a1)
        p.WriteU16((uint)(c.A1+0x54), (ushort)(c.V0));
        c.V0 = 1;
        // sh v0, 86(a1)
        p.WriteU16((uint)(c.A1+0x56), (ushort)(c.V0));
        c.V0 = 16;
        // sb v0, 24(a1)
        p.WriteU8((uint)(c.A1+0x18), (byte)(c.V0));
        // Two tables are indexed by +0x30. Halfwords at 0x80180000 + 0x175C (two bytes per puff)
        // fill +0x1A/+0x1C, and words at 0x80180000 + 0x176C (four bytes per puff) fill +0xC. Puff
        // 2 reads 0x80181760 and 0x80181774.
        c.V0 = (uint)(p.ReadU16((uint)(c.A1+0x30)));
        c.V1 = 3;
        // sb v1, 25(a1)
        p.WriteU8((uint)(c.A1+0x19), (byte)(c.V1));
        c.V1 = (uint)(p.ReadU16((uint)(c.A1+0x30)));
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;
        c.At+=c.V0;
        // lhu v0, 5980(at)
        c.V0 = (uint)(p.ReadU16((uint)(c.At + 0x175C)));
        c.V1 = c.V1 << 2;
        // sh v0, 26(a1)
        p.WriteU16((uint)(c.A1+0x1A), (ushort)(c.V0));
        // sh v0, 28(a1)
        p.WriteU16((uint)(c.A1+0x1C), (ushort)(c.V0));
        // +0x2C goes up last, so the puff takes the update branch on its next call.
        c.V0 = (uint)(p.ReadU16((uint)(c.A1+0x2C)));
        c.At = 0x80180000;
        c.At+=c.V1;
        // lw v1, 5996(at)
        c.V1 = (uint)(p.ReadU32((uint)(c.At + 0x176C)));
        c.V0 = c.V0+1;
        // sh v0, 44(a1)
        p.WriteU16((uint)(c.A1+0x2C), (ushort)(c.V0));
        // sw v1, 12(a1)
        p.WriteU32((uint)(c.A1+0xC), (uint)(c.V1));
    }

    c.RA = p.ReadU32((uint)(c.SP+0x10));
    c.SP+=0x18;
}

/// <summary>
/// Handler for a drool entity, with A0 as the entity and two states kept in +0x2C. State 0 obtains
/// a record index through a function pointer, keeps the index at +0x64 and the record address at
/// +0x7C, and fills the linked records from the entity's position. State 1 makes the entity fall
/// until RNO1_CheckColliderOffsets reports contact. It then draws the record's trailing end down
/// until it passes the entity, releases the index and destroys the entity. Any other +0x2C value
/// does nothing.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO1_EntityOlroxDrool(CpuContext c, IMemory m)
{
    PSMemory p = (PSMemory)m;

    c.SP-=0x38;
    p.WriteU32((uint)(c.SP+0x2C), c.S1);
    c.S1 = c.A0;
    p.WriteU32((uint)(c.SP+0x30), c.RA);
    p.WriteU32((uint)(c.SP+0x28), c.S0);
    c.V1 = (uint)(p.ReadU16((uint)(c.S1+0x2C)));
    if (c.V1 == 0)
    {
        // li v0, 1
        c.V0 = 1;

        // RNO1_InitializeEntity receives the fixed address 0x8018067C in A0.
        c.A0 = 0x80180000;
        c.A0 = c.A0+0x67C;
        c.RA = 0x801B0864;
        RNO1_InitializeEntity(c, m);
        c.A0 = 2;
        // Calls the function whose address is stored at 0x80040000 - 0x3848 with A0 = 2 and A1 =
        // 1. Its result is taken as a signed 16-bit index. A result of -1 skips the rest of setup,
        // so +0x64 and +0x7C are not written here.
        c.V0 = 0x80040000;
        c.V0 = (uint)(p.ReadU32((uint)(c.V0-0x3848)));
        c.A1 = 1;
        c.RA = 0x801B087C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.V0 << 16) & 0xFFFFFFFF;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            // The shift-and-add sequence computes index × 52 (2a, 3a, 12a, 13a, 52a), so records
            // sit 52 bytes apart starting at 0x80086FEC; index 2 gives 0x80087054.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0+c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0+c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1+0x6FEC;
            c.S0 = c.V0+c.V1;
            // Sets bit 0x800000 in the word at +0x34 and clears +0x3C.
            c.V0 = (uint)(p.ReadU32((uint)(c.S1+0x34)));
            c.V1 = 0x800000;
            // sw a0, 100(s1)
            p.WriteU32((uint)(c.S1+0x64), (uint)(c.A0));
            // sh zero, 60(s1)
            p.WriteU16((uint)(c.S1+0x3C), (ushort)0);
            // sw s0, 124(s1)
            p.WriteU32((uint)(c.S1+0x7C), (uint)(c.S0));
            c.V0 = c.V0 | c.V1;
            // sw v0, 52(s1)
            p.WriteU32((uint)(c.S1+0x34), (uint)(c.V0));
            // Walks the chain through the word at offset 0 of each record until it reads 0. Every
            // record gets the entity's x at +0x8 and +0x14, its y at +0xA and +0x16, bytes 64, 64,
            // 255 at +0x4..+0x6 and 0, 0, 16 at +0x10..+0x12. It also gets bits 0x37 ORed into
            // +0x32 and the entity's +0x24 plus one at +0x26.
            if (c.S0 != 0)
            {
                c.A0 = 64;
                c.A2 = 255;
                c.A1 = 16;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(p.ReadU16((uint)(c.S1+0x2)));
                    p.WriteU16((uint)(c.S0+0x14), (ushort)(c.V0));
                    p.WriteU16((uint)(c.S0+0x8), (ushort)(c.V0));
                    c.V0 = (uint)(p.ReadU16((uint)(c.S1+0x6)));
                    p.WriteU8((uint)(c.S0+0x4), (byte)(c.A0));
                    p.WriteU8((uint)(c.S0+0x10), (byte)0);
                    p.WriteU8((uint)(c.S0+0x5), (byte)(c.A0));
                    p.WriteU8((uint)(c.S0+0x11), (byte)0);
                    p.WriteU8((uint)(c.S0+0x6), (byte)(c.A2));
                    p.WriteU8((uint)(c.S0+0x12), (byte)(c.A1));
                    p.WriteU16((uint)(c.S0+0x16), (ushort)(c.V0));
                    p.WriteU16((uint)(c.S0+0xA), (ushort)(c.V0));
                    c.V0 = (uint)(p.ReadU16((uint)(c.S0+0x32)));
                    c.V1 = (uint)(p.ReadU16((uint)(c.S1+0x24)));
                    c.V0 = c.V0 | 0x37;
                    c.V1 = c.V1+1;
                    p.WriteU16((uint)(c.S0+0x32), (ushort)(c.V0));
                    p.WriteU16((uint)(c.S0+0x26), (ushort)(c.V1));
                    c.S0 = (uint)(p.ReadU32((uint)(c.S0)));
                }
                while (c.S0 != 0);
            }
        }
    }
    else
    {
        // li v0, 1
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            // State 1 works only on the first record, the one saved at +0x7C.
            c.S0 = (uint)(p.ReadU32((uint)(c.S1+0x7C)));
            c.A0 = 0x80180000;
            c.A0 = c.A0+0x17A8;
            c.A1 = 0;
            c.RA = 0x801B0950;
            // The contact test receives the fixed address 0x801817A8 and 0, and only the low byte
            // of its result counts.
            RNO1_CheckColliderOffsets(c, m);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0)
            {
                // On contact the entity stays still, while the trailing y at +0x16 moves down by 2
                // per call.
                c.V0 = (uint)(p.ReadU16((uint)(c.S0+0x16)));
                c.V0 = c.V0+2;
                p.WriteU16((uint)(c.S0+0x16), (ushort)(c.V0));
                // +0x2E makes the explosion spawn happen only on the first contact call.
                c.V0 = (uint)(p.ReadU16((uint)(c.S1+0x2E)));
                if (c.V0 != 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    // Spawns one explosion child (count 1) at the entity's exact position: x and y
                    // offsets 0, first table index 3, step 0, and +0x30 set to 2.
                    c.A0 = c.S1;
                    c.A1 = 1;
                    c.V0 = 3;
                    c.A2 = 2;
                    c.A3 = 0;
                    p.WriteU32((uint)(c.SP+0x10), 0);
                    p.WriteU32((uint)(c.SP+0x14), c.V0);
                    p.WriteU32((uint)(c.SP+0x18), 0);
                    c.RA = 0x801B099C;
                    RNO1_EntityExplosionVariantsSpawner(c, m);
                    c.V0 = 1;
                    p.WriteU16((uint)(c.S1+0x2E), (ushort)(c.V0));
                }
            }
            else
            {
                // Without contact, +0xC grows by 0x400 each call and is added to +0x4, so the fall
                // speeds up. Starting from +0xC = 0, the moves are 0x400, 0x800, 0xC00.
                c.V0 = (uint)(p.ReadU32((uint)(c.S1+0xC)));
                c.V1 = (uint)(p.ReadU32((uint)(c.S1+0x4)));
                c.V0 = c.V0+0x400;
                c.V1 = c.V1+c.V0;
                p.WriteU32((uint)(c.S1+0xC), c.V0);
                p.WriteU32((uint)(c.S1+0x4), c.V1);
                // Uses the record's +0xA, which still holds the entity y from the previous call
                // before it is rewritten below. If +0x16 trails it by 9 or more, +0x16 is set to 8
                // behind: +0xA = 100 with +0x16 = 90 gives 92, while +0x16 = 92 stays.
                c.V0 = (uint)(short)(p.ReadU16((uint)(c.S0+0xA)));
                c.V1 = (uint)(short)(p.ReadU16((uint)(c.S0+0x16)));
                c.A0 = c.V0;
                c.V0 = c.V0-c.V1;
                c.V0 = (uint)(((int)(c.V0) < 9) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.A0-8;
                }
                else
                {
                    c.V0 = c.A0-8;
                    p.WriteU16((uint)(c.S0+0x16), (ushort)(c.V0));
                }
            }

            // Refreshes the record's leading points from the entity: x into +0x8 and +0x14, and y
            // into +0xA.
            c.V0 = (uint)(p.ReadU16((uint)(c.S1+0x2)));
            c.V1 = (uint)(short)(p.ReadU16((uint)(c.S0+0x16)));
            p.WriteU16((uint)(c.S0+0x8), (ushort)(c.V0));
            c.V0 = (uint)(p.ReadU16((uint)(c.S1+0x2)));
            p.WriteU16((uint)(c.S0+0x14), (ushort)(c.V0));
            c.V0 = (uint)(p.ReadU16((uint)(c.S1+0x6)));
            p.WriteU16((uint)(c.S0+0xA), (ushort)(c.V0));
            c.V0 = (c.V0 << 16) & 0xFFFFFFFF;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The chain ends when the entity's signed y is less than the trailing y. For example,
            // with entity y 120 and +0x16 at 118, one more contact call survives (118 → 120) and
            // the next one ends it (122).
            c.V0 = (uint)(((int)(c.V0) < (int)(c.V1)) ? 1 : 0);
            if (c.V0 != 0)
            {
                // Passes the index saved at setup to the function stored at 0x80040000 - 0x384C,
                // then destroys the entity.
                c.A0 = (uint)(p.ReadU32((uint)(c.S1+0x64)));
                c.V0 = 0x80040000;
                c.V0 = (uint)(p.ReadU32((uint)(c.V0-0x384C)));
                c.RA = 0x801B0A30;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801B0A38;
                DestroyEntity_rno1(c, m);
            }
        }
    }

    c.RA = p.ReadU32((uint)(c.SP+0x30));
    c.S1 = p.ReadU32((uint)(c.SP+0x2C));
    c.S0 = p.ReadU32((uint)(c.SP+0x28));
    c.SP+=0x38;
}

/// <summary>
/// A0 points to two halfword offsets, x at +0x0 and y at +0x2. After an unconditional call to
/// 0x801AC7E8, it advances the object whose pointer is stored at 0x80070000 - 0x3C48 by its
/// velocity words (+0x8 into +0x0, +0xC into +0x4). It then probes the point given by the object's
/// +0x2/+0x6 halfwords plus the offsets, and on a hit adjusts +0x6 and reverses +0xC. V0 is 1 only
/// when a hit leaves the reversed +0xC above -0x10000, and 0 otherwise.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO1_UnkCollisionFunc5(CpuContext c, IMemory m)
{
    PSMemory p = (PSMemory)m;

    // In this 0x40 frame, SP+0x10..+0x37 is the result buffer the probe fills, with S0 and RA
    // saved above it.
    c.SP-=0x40;
    p.WriteU32((uint)(c.SP+0x38), c.S0);
    p.WriteU32((uint)(c.SP+0x3C), c.RA);
    c.S0 = c.A0;
    c.RA = 0x801B0A64;
    Dispatcher.Call(c, m, 0x801AC7E8);
    c.A1 = 0x80070000;
    // The object is reached through the pointer stored at 0x80070000 - 0x3C48, and the same
    // pointer is read again after the probe.
    c.A1 = (uint)(p.ReadU32((uint)(c.A1-0x3C48)));
    c.V0 = (uint)(p.ReadU32((uint)(c.A1+0x0)));
    c.V1 = (uint)(p.ReadU32((uint)(c.A1+0x8)));
    c.V0 = c.V0+c.V1;
    // sw v0, 0(a1)
    p.WriteU32((uint)(c.A1+0x0), (uint)(c.V0));
    c.V0 = (uint)(p.ReadU32((uint)(c.A1+0x4)));
    c.V1 = (uint)(p.ReadU32((uint)(c.A1+0xC)));
    // A negative +0xC returns 0 without probing, after both positions have already been updated.
    c.A0 = (uint)(p.ReadU32((uint)(c.A1+0xC)));
    c.V0 = c.V0+c.V1;
    if ((int)(c.A0) < (int)(0))
    {
        // sw v0, 4(a1)
        p.WriteU32((uint)(c.A1+0x4), (uint)(c.V0));
        c.V0 = 0;
    }
    else
    {
        // sw v0, 4(a1)
        p.WriteU32((uint)(c.A1+0x4), (uint)(c.V0));
        c.A2 = c.SP + 0x10;
        c.A3 = 0;
        // Each probe coordinate is a halfword plus its offset, cut to a signed 16-bit value, so
        // 0x7FFF + 1 becomes -32768.
        c.A0 = (uint)(p.ReadU16((uint)(c.A1+0x2)));
        c.A1 = (uint)(p.ReadU16((uint)(c.A1+0x6)));
        c.V0 = (uint)(p.ReadU16((uint)(c.S0+0x0)));
        c.V1 = (uint)(p.ReadU16((uint)(c.S0+0x2)));
        c.A0 = c.A0 + c.V0;
        c.A1 = c.A1 + c.V1;
        c.A0 = (c.A0 << 16) & 0xFFFFFFFF;
        c.A1 = (c.A1 << 16) & 0xFFFFFFFF;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 0x80040000;
        // The probe is the function stored at 0x80040000 - 0x3844, called with A2 set to the
        // buffer address and A3 = 0.
        c.V0 = (uint)(p.ReadU32((uint)(c.V0-0x3844)));
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B0ADC;
        // jalr v0
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(p.ReadU32((uint)(c.SP+0x10)));
        // Bit 0 of the first buffer word marks a hit; when it is clear the result is 0.
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0)
        {
            c.V0 = 0;
        }
        else
        {
            c.V0 = 0;
            c.A0 = 0x80070000;
            c.A0 = (uint)(p.ReadU32((uint)(c.A0-0x3C48)));
            // The buffer halfword at +0x18 (SP+0x28) is added to the object's +0x6 halfword.
            c.A1 = (uint)(p.ReadU16((uint)(c.SP+0x28)));
            c.V0 = (uint)(p.ReadU16((uint)(c.A0+0x6)));
            c.V1 = (uint)(p.ReadU32((uint)(c.A0+0xC)));
            c.V0 = c.V0+c.A1;
            // Negates +0xC and halves it, rounding toward zero by adding the sign bit before the
            // arithmetic shift: 0x30001 gives -98304 and -0x30001 gives 98304.
            c.V1 = 0-c.V1;
            // sh v0, 6(a0)
            p.WriteU16((uint)(c.A0+0x6), (ushort)(c.V0));
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1+c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = 0xFFFF0000;
            // slt v0, v0, v1
            c.V0 = (uint)(((int)(c.V0) < (int)(c.V1)) ? 1 : 0);
            if (c.V0 == 0)
            {
                // sw v1, 12(a0)
                p.WriteU32((uint)(c.A0+0xC), (uint)(c.V1));
                c.V0 = 0;
            }
            else
            {
                // sw v1, 12(a0)
                p.WriteU32((uint)(c.A0+0xC), (uint)(c.V1));
                c.V0 = 1;
            }
        }
    }

    // Restores S0 and RA; V0 carries the result back to the caller.
    c.RA = p.ReadU32((uint)(c.SP+0x3C));
    c.S0 = p.ReadU32((uint)(c.SP+0x38));
    c.SP+=0x40;
}
}
