/*
 * Spawns and drives short-lived effect entities held in emulated memory, with every value passed
 * through CpuContext registers and entity fields at fixed offsets. The two spawner methods
 * allocate a batch of child entities beside a source entity and write into each a routine address,
 * a position and table indices. RDAI_EntityExplosionVariants and RDAI_EntityGreyPuff use field
 * 0x2C to set an entity up on its first call, then on later calls count up, move it by a velocity
 * and destroy it past a limit. RDAI_EntityOlroxDrool links a primitive chain to its entity and
 * releases both once tracking ends. func_801BC090_rdai applies velocity to a global entity and
 * reports a halved bounce.
 */
namespace Recompiled;
using System.Runtime.CompilerServices;
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
public static partial class SoTN_rdai
{

    /// <summary>
    /// Takes the source entity in A0, the count in the low byte of A1, a byte in A2 that is copied
    /// to each child's 0x30, and an X offset in A3. Each child starts at the source position plus
    /// these offsets, and later children move along X by a fixed step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP -  0x40;
        // Stack arguments sit above this 0x40-byte frame. The caller's slot 0x10 (0x50 here) is a
        // Y offset, slot 0x14 is a byte base index and slot 0x18 is the X step.
        c.V1 = memory.ReadU32(c.SP +  0x50);
        memory.WriteU32(c.SP +  0x24, c.S3);
        c.S3 = c.A0;
        memory.WriteU32(c.SP +  0x18, c.S0);
        c.S0 = 0;
        memory.WriteU32(c.SP +  0x28, c.S4);
        c.S4 = c.A1;
        memory.WriteU32(c.SP +  0x34, c.S7);
        memory.WriteU32(c.SP +  0x3C, c.RA);
        memory.WriteU32(c.SP +  0x38, c.FP);
        memory.WriteU32(c.SP +  0x30, c.S6);
        memory.WriteU32(c.SP +  0x2C, c.S5);
        memory.WriteU32(c.SP +  0x20, c.S2);
        memory.WriteU32(c.SP +  0x1C, c.S1);
        c.V0 = memory.ReadU16(c.S3 +  0x6);
        c.S2 = memory.ReadU8(c.SP +  0x54);
        c.FP = c.V0 + c.V1;
        c.V0 = memory.ReadU16(c.S3 +  0x2);
        c.V1 = memory.ReadU32(c.SP +  0x58);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 0xFF;
        // Only the low byte of A1 counts, so 0 spawns nothing and 0x100 also spawns nothing.
        if ((int)c.V0 <=  0)
        {
            c.S7 = c.A2;
        }
        else
        {
            c.S7 = c.A2;
            c.S5 = 0x80080000;
            c.S5 -=  0x56A8;
            c.V0 = c.V1 <<  0x10;
            // Shifting left and then arithmetically right by 16 sign-extends the step. For
            // example, 0xFFF0 becomes -16, so X goes 110, 94, 78 from a start of 110.
            c.S6 = (uint)((int)c.V0 >>  0x10);
            c.S1 = c.A0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, memory);
                c.A0 = c.S5;
                c.A1 = c.S5 +  0x1780;
                c.RA = 0x801BBAE4;
                // Searches the entity range from 0x800796A8... RDAI_AllocEntity receives a start
                // pointer and start+0x1780 and returns an entity pointer in V0, or zero when none
                // is given.
                RDAI_AllocEntity(c, m);
                c.A0 = c.V0;
                // When allocation fails the field writes are skipped, but the counter and X still
                // advance. Later children therefore keep their positions and indices.
                if (c.A0 ==  0)
                {
                    c.V0 =  20;
                }
                else
                {
                    c.V0 =  20;
                    memory.WriteU16(c.A0 +  0x26, (ushort)c.V0);
                    c.V0 = 0x801C0000;
                    c.V0 -=  0x4384;
                    memory.WriteU32(c.A0 +  0x28, c.V0);
                    c.V0 = c.S7 & 0xFF;
                    memory.WriteU16(c.A0 +  0x30, (ushort)c.V0);
                    // The byte at 0x94 is the base index plus the loop counter.
                    // RDAI_EntityExplosionVariants later uses it to pick its velocity. With base 3
                    // the children get 3, 4, 5.
                    c.V0 = c.S2 + c.S0;
                    memory.WriteU8(c.A0 +  0x94, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 <<  1;
                    memory.WriteU16(c.A0 +  0x2, (ushort)c.S1);
                    memory.WriteU16(c.A0 +  0x6, (ushort)c.FP);
                    c.At = 0x80180000;
                    c.At += c.V0;
                    // Reads the halfword at 0x801816F0 plus twice that index and writes it to both
                    // 0x1A and 0x1C.
                    c.V1 = memory.ReadU16(c.At +  0x16F0);
                    c.V0 =  3;
                    memory.WriteU8(c.A0 +  0x19, (byte)c.V0);
                    memory.WriteU16(c.A0 +  0x1A, (ushort)c.V1);
                    memory.WriteU16(c.A0 +  0x1C, (ushort)c.V1);
                    // Each child's 0x24 is set to one more than the source's 0x24.
                    c.V0 = memory.ReadU16(c.S3 +  0x24);
                    c.V0 = c.V0 +  1;
                    memory.WriteU16(c.A0 +  0x24, (ushort)c.V0);
                }
                c.S0 = c.S0 +  1;
                c.V0 = c.S4 & 0xFF;
                // Signed comparison of the counter with the count byte. The loop runs exactly
                // count times.
                c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        c.RA = memory.ReadU32(c.SP +  0x3C);
        c.FP = memory.ReadU32(c.SP +  0x38);
        c.S7 = memory.ReadU32(c.SP +  0x34);
        c.S6 = memory.ReadU32(c.SP +  0x30);
        c.S5 = memory.ReadU32(c.SP +  0x2C);
        c.S4 = memory.ReadU32(c.SP +  0x28);
        c.S3 = memory.ReadU32(c.SP +  0x24);
        c.S2 = memory.ReadU32(c.SP +  0x20);
        c.S1 = memory.ReadU32(c.SP +  0x1C);
        c.S0 = memory.ReadU32(c.SP +  0x18);
        c.SP = c.SP +  0x40;
    }

    /// <summary>
    /// Works like RDAI_EntityExplosionVariantsSpawner. A0 is the source, the low byte of A1 is the
    /// count and A3 is the X offset. A2 and the caller's stack slot 0x14 are not read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityGreyPuffSpawner(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP -  0x38;
        // The caller's stack slot 0x10 (0x48 in this 0x38-byte frame) is the Y offset, and slot
        // 0x18 (0x50 here) is the X step.
        c.V1 = memory.ReadU32(c.SP +  0x48);
        memory.WriteU32(c.SP +  0x20, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP +  0x18, c.S0);
        memory.WriteU32(c.SP +  0x34, c.RA);
        memory.WriteU32(c.SP +  0x30, c.S6);
        memory.WriteU32(c.SP +  0x2C, c.S5);
        memory.WriteU32(c.SP +  0x28, c.S4);
        memory.WriteU32(c.SP +  0x24, c.S3);
        memory.WriteU32(c.SP +  0x1C, c.S1);
        c.V0 = memory.ReadU16(c.S2 +  0x6);
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = memory.ReadU16(c.S2 +  0x2);
        c.V1 = memory.ReadU32(c.SP +  0x50);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 0xFF;
        if ((int)c.V0 <=  0)
        {
            c.S0 = 0;
        }
        else
        {
            c.S0 = 0;
            c.S4 = 0x80080000;
            c.S4 -=  0x56A8;
            c.V0 = c.V1 <<  0x10;
            c.S5 = (uint)((int)c.V0 >>  0x10);
            c.S1 = c.A0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, memory);
                c.A0 = c.S4;
                c.A1 = c.S4 +  0x1780;
                c.RA = 0x801BBC04;
                RDAI_AllocEntity(c, m);
                c.V1 = c.V0;
                if (c.V1 ==  0)
                {
                    c.V0 =  21;
                }
                else
                {
                    c.V0 =  21;
                    memory.WriteU16(c.V1 +  0x26, (ushort)c.V0);
                    c.V0 = 0x801C0000;
                    c.V0 -=  0x4294;
                    memory.WriteU32(c.V1 +  0x28, c.V0);
                    memory.WriteU16(c.V1 +  0x2, (ushort)c.S1);
                    memory.WriteU16(c.V1 +  0x6, (ushort)c.S6);
                    // The loop index 0, 1, 2… goes into 0x30. RDAI_EntityGreyPuff uses it to
                    // choose entries from its tables.
                    memory.WriteU16(c.V1 +  0x30, (ushort)c.S0);
                    c.V0 = memory.ReadU16(c.S2 +  0x24);
                    c.V0 = c.V0 +  1;
                    memory.WriteU16(c.V1 +  0x24, (ushort)c.V0);
                }
                c.S0 = c.S0 +  1;
                c.V0 = c.S3 & 0xFF;
                c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0) break;
                c.S1 = c.S1 + c.S5;
            }
            c.S1 = c.S1 + c.S5;
        }
        c.RA = memory.ReadU32(c.SP +  0x34);
        c.S6 = memory.ReadU32(c.SP +  0x30);
        c.S5 = memory.ReadU32(c.SP +  0x2C);
        c.S4 = memory.ReadU32(c.SP +  0x28);
        c.S3 = memory.ReadU32(c.SP +  0x24);
        c.S2 = memory.ReadU32(c.SP +  0x20);
        c.S1 = memory.ReadU32(c.SP +  0x1C);
        c.S0 = memory.ReadU32(c.SP +  0x18);
        c.SP = c.SP +  0x38;
    }

    /// <summary>
    /// A0 is the entity. Field 0x2C is 0 only on the first call, which sets the entity up and moves
    /// 0x2C to 1. Every later call runs the update branch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityExplosionVariants(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP -  0x18;
        c.A2 = c.A0;
        memory.WriteU32(c.SP +  0x10, c.RA);
        c.V0 = memory.ReadU16(c.A2 +  0x2C);
        if (c.V0 ==  0)
        {
            c.A0 =  0xC000000;
            c.A0 = c.A0 |  0x2000;
            c.V0 = memory.ReadU8(c.A2 +  0x94);
            c.V1 = memory.ReadU16(c.A2 +  0x2C);
            c.V0 = c.V0 <<  2;
            c.At = 0x80180000;
            c.At += c.V0;
            // The word velocity comes from the table at 0x80181728, indexed by four times the byte
            // at 0x94. For index 3 it is read at 0x80181734.
            c.A1 = memory.ReadU32(c.At +  0x1728);
            c.V1 = c.V1 +  1;
            memory.WriteU32(c.A2 +  0x34, c.A0);
            c.A0 = memory.ReadU16(c.A2 +  0x30);
            c.V0 =  0x8195;
            memory.WriteU16(c.A2 +  0x16, (ushort)c.V0);
            c.V0 =  2;
            memory.WriteU16(c.A2 +  0x54, (ushort)c.V0);
            memory.WriteU32(c.A2 +  0xC, c.A1);
            c.At = 0x80180000;
            c.At += c.A0;
            // The starting value of 0x56 is a byte from 0x80181740 plus the halfword at 0x30.
            c.A0 = memory.ReadU8(c.At +  0x1740);
            c.V0 =  0x10;
            memory.WriteU8(c.A2 +  0x18, (byte)c.V0);
            memory.WriteU16(c.A2 +  0x2C, (ushort)c.V1);
            memory.WriteU16(c.A2 +  0x56, (ushort)c.A0);
        }
        else
        {
            c.A0 =  0xC000000;
            c.V0 = memory.ReadU16(c.A2 +  0x52);
            c.A0 = memory.ReadU32(c.A2 +  0xC);
            c.V0 = c.V0 +  1;
            memory.WriteU16(c.A2 +  0x52, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.A2 +  0x4);
            c.V1 = memory.ReadU16(c.A2 +  0x52);
            // The velocity at 0xC is subtracted from the word at 0x4. That word overlaps the
            // halfword at 0x6, which the spawner wrote as Y.
            c.V0 = (uint)(c.V0 - c.A0);
            c.V1 = c.V1 & 0x1;
            if (c.V1 !=  0)
            {
                memory.WriteU32(c.A2 +  0x4, c.V0);
            }
            else
            {
                // Both branches store the same position. Only when the updated counter at 0x52 is
                // even does 0x56 go up by one, so it advances every second call.
                memory.WriteU32(c.A2 +  0x4, c.V0);
                c.V0 = memory.ReadU16(c.A2 +  0x56);
                c.V0 = c.V0 +  1;
                memory.WriteU16(c.A2 +  0x56, (ushort)c.V0);
            }
            c.V0 = memory.ReadU16(c.A2 +  0x30);
            c.V1 = (uint)(short)memory.ReadU16(c.A2 +  0x52);
            c.V0 = c.V0 <<  1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = memory.ReadU16(c.At +  0x1744);
            // The entity is destroyed once the sign-extended counter exceeds the halfword limit at
            // 0x80181744 plus twice 0x30. With a limit of 6 it goes on the 7th update call.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 !=  0)
            {
                c.A0 = c.A2;
                c.RA = 0x801BBD5C;
                DestroyEntity_rdai(c, m);
            }
        }
        c.RA = memory.ReadU32(c.SP +  0x10);
        c.SP = c.SP +  0x18;
    }

    /// <summary>
    /// Uses the same two-phase pattern as RDAI_EntityExplosionVariants. Its lifetime is fixed
    /// rather than looked up, and its initial values are picked by the index at 0x30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityGreyPuff(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP -  0x18;
        c.A1 = c.A0;
        memory.WriteU32(c.SP +  0x10, c.RA);
        c.V0 = memory.ReadU16(c.A1 +  0x2C);
        if (c.V0 ==  0)
        {
            c.V0 =  0xC000000;
            c.V0 = c.V0 |  0x2000;
            memory.WriteU32(c.A1 +  0x34, c.V0);
            c.V0 =  0x8195;
            memory.WriteU16(c.A1 +  0x16, (ushort)c.V0);
            c.V0 =  5;
            memory.WriteU16(c.A1 +  0x54, (ushort)c.V0);
            c.V0 =  1;
            memory.WriteU16(c.A1 +  0x56, (ushort)c.V0);
            c.V0 =  0x10;
            memory.WriteU8(c.A1 +  0x18, (byte)c.V0);
            c.V0 = memory.ReadU16(c.A1 +  0x30);
            c.V1 =  3;
            memory.WriteU8(c.A1 +  0x19, (byte)c.V1);
            c.V1 = memory.ReadU16(c.A1 +  0x30);
            c.V0 = c.V0 <<  1;
            c.At = 0x80180000;
            c.At += c.V0;
            // The halfword from 0x80181700 plus twice 0x30 fills both 0x1A and 0x1C. The word from
            // 0x80181710 plus four times 0x30 becomes the velocity at 0xC.
            c.V0 = memory.ReadU16(c.At +  0x1700);
            c.V1 = c.V1 <<  2;
            memory.WriteU16(c.A1 +  0x1A, (ushort)c.V0);
            memory.WriteU16(c.A1 +  0x1C, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.A1 +  0x2C);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V1 = memory.ReadU32(c.At +  0x1710);
            c.V0 = c.V0 +  1;
            memory.WriteU16(c.A1 +  0x2C, (ushort)c.V0);
            memory.WriteU32(c.A1 +  0xC, c.V1);
        }
        else
        {
            c.V0 =  0xC000000;
            c.V0 = memory.ReadU16(c.A1 +  0x52);
            c.A0 = memory.ReadU32(c.A1 +  0xC);
            c.V0 = c.V0 +  1;
            memory.WriteU16(c.A1 +  0x52, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.A1 +  0x4);
            c.V1 = memory.ReadU16(c.A1 +  0x52);
            c.V0 = (uint)(c.V0 - c.A0);
            c.V1 = c.V1 & 0x1;
            if (c.V1 !=  0)
            {
                memory.WriteU32(c.A1 +  0x4, c.V0);
            }
            else
            {
                memory.WriteU32(c.A1 +  0x4, c.V0);
                c.V0 = memory.ReadU16(c.A1 +  0x56);
                c.V0 = c.V0 +  1;
                memory.WriteU16(c.A1 +  0x56, (ushort)c.V0);
            }
            c.V0 = (uint)(short)memory.ReadU16(c.A1 +  0x52);
            // The entity is destroyed when the counter reaches 0x25. That is the 37th update call,
            // so this entity always lasts that many calls.
            c.V0 = ((int)c.V0 < 0x25) ? 1u : 0u;
            if (c.V0 ==  0)
            {
                c.A0 = c.A1;
                c.RA = 0x801BBE50;
                DestroyEntity_rdai(c, m);
            }
        }
        c.RA = memory.ReadU32(c.SP +  0x10);
        c.SP = c.SP +  0x18;
    }

    /// <summary>
    /// Phase 0 of 0x2C sets the entity up and builds the chain. Phase 1 moves the entity, keeps the
    /// chain at its position and ends both when tracking stops. Other phase values do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RDAI_EntityOlroxDrool(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP -  0x38;
        memory.WriteU32(c.SP +  0x2C, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP +  0x30, c.RA);
        memory.WriteU32(c.SP +  0x28, c.S0);
        c.V1 = memory.ReadU16(c.S1 +  0x2C);
        if (c.V1 ==  0)
        {
            c.V0 =  1;
            c.A0 = 0x80180000;
            c.A0 +=  0x800;
            c.RA = 0x801BBEA4;
            // Initializes the entity from the data at 0x80180800.
            RDAI_InitializeEntity(c, m);
            c.A0 =  2;
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 -  0x3848);
            c.A1 =  1;
            c.RA = 0x801BBEBC;
            // Calls the routine whose pointer is stored at 0x8003C7B8, with A0 = 2 and A1 = 1. The
            // result is sign-extended from 16 bits, and -1 leaves the chain unset.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 <<  0x10;
            c.A0 = (uint)((int)c.V0 >>  0x10);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 <<  1;
            }
            else
            {
                // Computes index × 52 through shifts and adds: 3i, then 12i, 13i, then 52i. Index
                // 2 gives 104 bytes past 0x80086FEC. The index is kept at 0x64 and the node
                // pointer at 0x7C.
                c.V0 = c.A0 <<  1;
                c.V0 += c.A0;
                c.V0 = c.V0 <<  2;
                c.V0 += c.A0;
                c.V0 = c.V0 <<  2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = memory.ReadU32(c.S1 +  0x34);
                c.V1 = 0x800000;
                memory.WriteU32(c.S1 +  0x64, c.A0);
                memory.WriteU16(c.S1 +  0x3C, (ushort)0);
                memory.WriteU32(c.S1 +  0x7C, c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 ==  0)
                {
                    memory.WriteU32(c.S1 +  0x34, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S1 +  0x34, c.V0);
                    c.A0 =  0x40;
                    c.A2 =  0xFF;
                    c.A1 =  0x10;
                    // Walks the linked list through the word at offset 0 of each node until it
                    // reads zero. Each node is placed at the entity's X and Y and gets the same
                    // fixed bytes and flags. Its 0x26 is set to the entity's 0x24 plus one.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, memory);
                        c.V0 = memory.ReadU16(c.S1 +  0x2);
                        memory.WriteU16(c.S0 +  0x14, (ushort)c.V0);
                        memory.WriteU16(c.S0 +  0x8, (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.S1 +  0x6);
                        memory.WriteU8(c.S0 +  0x4, (byte)c.A0);
                        memory.WriteU8(c.S0 +  0x10, (byte)0);
                        memory.WriteU8(c.S0 +  0x5, (byte)c.A0);
                        memory.WriteU8(c.S0 +  0x11, (byte)0);
                        memory.WriteU8(c.S0 +  0x6, (byte)c.A2);
                        memory.WriteU8(c.S0 +  0x12, (byte)c.A1);
                        memory.WriteU16(c.S0 +  0x16, (ushort)c.V0);
                        memory.WriteU16(c.S0 +  0xA, (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.S0 +  0x32);
                        c.V1 = memory.ReadU16(c.S1 +  0x24);
                        c.V0 = c.V0 |  0x37;
                        c.V1 = c.V1 +  1;
                        memory.WriteU16(c.S0 +  0x32, (ushort)c.V0);
                        memory.WriteU16(c.S0 +  0x26, (ushort)c.V1);
                        c.S0 = memory.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
            }
        }
        else
        {
            c.V0 =  1;
            if (c.V1 == c.V0)
            {
                c.S0 = memory.ReadU32(c.S1 +  0x7C);
                c.A0 = 0x80180000;
                c.A0 +=  0x174C;
                c.A1 =  0;
                c.RA = 0x801BBF90;
                // Checks the colliders described at 0x8018174C. The low byte of V0 is nonzero on a
                // hit.
                RDAI_CheckColliderOffsets(c, m);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 !=  0)
                {
                    c.V0 = memory.ReadU16(c.S0 +  0x16);
                    c.V0 = c.V0 +  2;
                    memory.WriteU16(c.S0 +  0x16, (ushort)c.V0);
                    c.V0 = memory.ReadU16(c.S1 +  0x2E);
                    if (c.V0 !=  0)
                    {
                        c.A0 = c.S1;
                    }
                    else
                    {
                        c.A0 = c.S1;
                        c.A1 =  1;
                        c.V0 =  3;
                        c.A2 =  2;
                        c.A3 =  0;
                        memory.WriteU32(c.SP +  0x10, 0);
                        memory.WriteU32(c.SP +  0x14, c.V0);
                        memory.WriteU32(c.SP +  0x18, 0);
                        c.RA = 0x801BBFDC;
                        // Spawns one entity with 0x30 = 2 and table index 3 at the drool's own
                        // position. The stack slots 0x10/0x14/0x18 hold the Y offset, base index
                        // and X step.
                        RDAI_EntityExplosionVariantsSpawner(c, m);
                        c.V0 =  1;
                        // Setting 0x2E makes that spawn happen only on the first hit.
                        memory.WriteU16(c.S1 +  0x2E, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = memory.ReadU32(c.S1 +  0xC);
                    c.V1 = memory.ReadU32(c.S1 +  0x4);
                    // While nothing is hit, the velocity grows by 0x400 per call before it is
                    // added to the position word. The entity therefore accelerates.
                    c.V0 = c.V0 +  0x400;
                    c.V1 = c.V1 + c.V0;
                    memory.WriteU32(c.S1 +  0xC, c.V0);
                    memory.WriteU32(c.S1 +  0x4, c.V1);
                    c.V0 = (uint)(short)memory.ReadU16(c.S0 +  0xA);
                    c.V1 = (uint)(short)memory.ReadU16(c.S0 +  0x16);
                    c.A0 = c.V0;
                    c.V0 = (uint)(c.V0 - c.V1);
                    // Uses the node's 0xA from the previous call, before it is refreshed below. If
                    // 0xA − 0x16 is 9 or more, 0x16 is pulled to 0xA − 8. For example, 100 and 80
                    // give 92.
                    c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                    if (c.V0 !=  0)
                    {
                        c.V0 = c.A0 -  8;
                    }
                    else
                    {
                        c.V0 = c.A0 -  8;
                        memory.WriteU16(c.S0 +  0x16, (ushort)c.V0);
                    }
                }
                // Copies the entity's X into 0x8 and 0x14 and its Y into 0xA. 0x16 keeps its own
                // value.
                c.V0 = memory.ReadU16(c.S1 +  0x2);
                c.V1 = (uint)(short)memory.ReadU16(c.S0 +  0x16);
                memory.WriteU16(c.S0 +  0x8, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 +  0x2);
                memory.WriteU16(c.S0 +  0x14, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 +  0x6);
                memory.WriteU16(c.S0 +  0xA, (ushort)c.V0);
                c.V0 = c.V0 <<  0x10;
                c.V0 = (uint)((int)c.V0 >>  0x10);
                // The chain is released once the entity's signed Y is below the node's 0x16. The
                // saved index from 0x64 goes to the routine at 0x8003C7B4 before the entity is
                // destroyed.
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 !=  0)
                {
                    c.A0 = memory.ReadU32(c.S1 +  0x64);
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32(c.V0 -  0x384C);
                    c.RA = 0x801BC070;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801BC078;
                    DestroyEntity_rdai(c, m);
                }
            }
        }
        c.RA = memory.ReadU32(c.SP +  0x30);
        c.S1 = memory.ReadU32(c.SP +  0x2C);
        c.S0 = memory.ReadU32(c.SP +  0x28);
        c.SP = c.SP +  0x38;
    }

    /// <summary>
    /// A0 points to two halfword offsets. The result returned in V0 is 1 only when a contact
    /// produced a bounce velocity above −0x10000, and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BC090_rdai(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP = c.SP -  0x40;
        memory.WriteU32(c.SP +  0x38, c.S0);
        memory.WriteU32(c.SP +  0x3C, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801BC0A4;
        // A routine at a fixed address runs first. Only after it is the entity pointer read from
        // 0x8006C3B8.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B7E28);
        c.A1 = 0x80070000;
        c.A1 = memory.ReadU32(c.A1 -  0x3C48);
        c.V0 = memory.ReadU32(c.A1);
        c.V1 = memory.ReadU32(c.A1 +  0x8);
        c.V0 = c.V0 + c.V1;
        memory.WriteU32(c.A1, c.V0);
        c.V0 = memory.ReadU32(c.A1 +  0x4);
        c.V1 = memory.ReadU32(c.A1 +  0xC);
        c.A0 = memory.ReadU32(c.A1 +  0xC);
        c.V0 = c.V0 + c.V1;
        // The velocity at 0xC is added to the word at 0x4 either way. When 0xC is negative, no
        // collision query is made and 0 is returned.
        if ((int)c.A0 <  0)
        {
            memory.WriteU32(c.A1 +  0x4, c.V0);
            c.V0 = 0;
        }
        else
        {
            memory.WriteU32(c.A1 +  0x4, c.V0);
            c.A2 = c.SP +  0x10;
            c.A3 =  0;
            c.A0 = memory.ReadU16(c.A1 +  0x2);
            c.A1 = memory.ReadU16(c.A1 +  0x6);
            c.V0 = memory.ReadU16(c.S0);
            c.V1 = memory.ReadU16(c.S0 +  0x2);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.A0 = c.A0 <<  0x10;
            c.A1 = c.A1 <<  0x10;
            c.A0 = (uint)((int)c.A0 >>  0x10);
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 -  0x3844);
            c.A1 = (uint)((int)c.A1 >>  0x10);
            c.RA = 0x801BC11C;
            // Queries through the pointer at 0x8003C7BC, passing the entity's halfwords 0x2 and
            // 0x6 plus the two offsets, each sign-extended. The query fills the stack buffer at
            // SP+0x10, and bit 0 of its first word marks contact.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP +  0x10);
            c.V0 = c.V0 &  0x1;
            if (c.V0 ==  0)
            {
                c.V0 = 0;
            }
            else
            {
                c.V0 = 0;
                c.A0 = 0x80070000;
                c.A0 = memory.ReadU32(c.A0 -  0x3C48);
                c.A1 = memory.ReadU16(c.SP +  0x28);
                c.V0 = memory.ReadU16(c.A0 +  0x6);
                c.V1 = memory.ReadU32(c.A0 +  0xC);
                c.V0 = c.V0 + c.A1;
                // On contact the halfword at buffer offset 0x18 is added to 0x6. The velocity
                // becomes minus half of itself, rounded toward zero by adding the sign bit before
                // the shift. For example, 3 becomes −1.
                c.V1 =  0 - c.V1;
                memory.WriteU16(c.A0 +  0x6, (ushort)c.V0);
                c.V0 = c.V1 >>  0x1F;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >>  1);
                c.V0 =  0xFFFF0000;
                // Returns 1 when the new velocity is greater than −0x10000 as a signed value. For
                // example, 0x18000 gives −0xC000 and returns 1, while 0x30000 gives −0x18000 and
                // returns 0.
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 ==  0)
                {
                    memory.WriteU32(c.A0 +  0xC, c.V1);
                    c.V0 = 0;
                }
                else
                {
                    memory.WriteU32(c.A0 +  0xC, c.V1);
                    c.V0 =  1;
                }
            }
        }
        c.RA = memory.ReadU32(c.SP +  0x3C);
        c.S0 = memory.ReadU32(c.SP +  0x38);
        c.SP = c.SP +  0x40;
    }
}
