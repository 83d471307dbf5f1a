/*
 * Entity routines that work on a CpuContext register set and PSMemory, reading and writing entity
 * records at fixed byte offsets; arguments arrive in A0–A3 plus stack words from the caller's
 * SP+0x10, and results come back in V0. Two spawners allocate child records from one range and
 * stamp each with a fixed word at +0x28, a position, the parent's +0x24 plus one, and an index at
 * +0x94 or +0x30. The explosion and grey-puff updaters then run in two phases keyed on the step
 * halfword at +0x2C: step 0 initialises, and later calls count frames in +0x52, move +0x4 by +0xC
 * and pass the entity to the routine at 0x801AAA88 once a limit is crossed. The drool updater
 * initialises a linked chain of nodes on step 0, tracks the first node on step 1, and calls the
 * explosion spawner once on a collider hit. The collision helper moves the record whose pointer is
 * stored at 0x8006C3B8 by its velocity words, calls a function pointer, and on a hit negates and
 * halves +0xC, returning 1 or 0 in V0.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    using Dispatch = ZalriVel.Runtime.Dispatch;
    
    public static partial class SoTN_bo2
    {
        /// <summary>
        /// Spawns up to A1&amp;0xFF children beside the entity at A0. A2's low byte goes to each
        /// child's +0x30, and A3 is added to the parent's x halfword (+0x2). The caller's SP+0x10
        /// word is added to the parent's y (+0x6), the byte at caller SP+0x14 is the first table
        /// index, and the low 16 bits of caller SP+0x18, sign-extended, are added to x per child.
        /// BO2_EntityOlroxDrool passes count 1, A2 2, offsets 0, index 3 and step 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityExplosionVariantsSpawner(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x40U;
            // The frame is 0x40 bytes, so SP+0x50 here is the caller's SP+0x10, the first
            // stack-passed argument; +0x54 and +0x58 are the next two.
            c.V1 = a.ReadU32((c.SP + 0x50U));
            // Callee-saved registers are stored in the frame and reloaded at the end, so the
            // caller's values survive the loop's use of them.
            a.WriteU32((c.SP + 0x24U), c.S3);
            c.S3 = c.A0;
            a.WriteU32((c.SP + 0x18U), c.S0);
            c.S0 = 0U;
            a.WriteU32((c.SP + 0x28U), c.S4);
            c.S4 = c.A1;
            a.WriteU32((c.SP + 0x34U), c.S7);
            a.WriteU32((c.SP + 0x3CU), c.RA);
            a.WriteU32((c.SP + 0x38U), c.FP);
            a.WriteU32((c.SP + 0x30U), c.S6);
            a.WriteU32((c.SP + 0x2CU), c.S5);
            a.WriteU32((c.SP + 0x20U), c.S2);
            a.WriteU32((c.SP + 0x1CU), c.S1);
            c.V0 = a.ReadU16((c.S3 + 0x6U));
            c.S2 = a.ReadU8((c.SP + 0x54U));
            c.FP = c.V0 + c.V1;
            c.V0 = a.ReadU16((c.S3 + 0x2U));
            c.V1 = a.ReadU32((c.SP + 0x58U));
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S4 & 0xFFU;
            // The count is masked to a byte, so this signed test is only true for a count of 0,
            // which spawns nothing.
            if ((int)c.V0 <= 0)
            {
                c.S7 = c.A2;
            }
            else
            {
                c.S7 = c.A2;
                c.S5 = 0x80080000U;
                c.S5 = c.S5 - 0x56A8U;
                c.V0 = c.V1 << 16;
                // Shifting left then arithmetically right sign-extends the low 16 bits: a word of
                // 0x0000FFF8 becomes -8, subtracting 8 from x for each further child.
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Each pass asks BO2_AllocEntity for a record between S5 and S5+0x1780; a
                    // result of 0 skips that child, while the index and x still advance.
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 0x1780U;
                    c.RA = 0x801AEB1CU;
                    BO2_AllocEntity(c, m);
                    c.A0 = c.V0;
                    if (c.A0 == 0U)
                    {
                        c.V0 = 0x14U;
                    }
                    else
                    {
                        c.V0 = 0x14U;
                        a.WriteU16((c.A0 + 0x26U), (ushort)c.V0);
                        c.V0 = 0x801B0000U;
                        c.V0 = c.V0 - 0x134CU;
                        a.WriteU32((c.A0 + 0x28U), c.V0);
                        c.V0 = c.S7 & 0xFFU;
                        a.WriteU16((c.A0 + 0x30U),(ushort)c.V0);
                        // +0x94 holds the start index plus the loop index, and the doubled value
                        // picks a halfword from the table at 0x8018161C: start 3, first child
                        // gives (3+0)*2 = 6, so the entry at 0x80181622 goes to both +0x1A and
                        // +0x1C.
                        c.V0 = c.S2 + c.S0;
                        a.WriteU8((c.A0 + 0x94U),(byte)c.V0);
                        c.V0 = c.S2 + c.S0;
                        c.V0 = c.V0 << 1;
                        a.WriteU16((c.A0 + 0x2U),(ushort)c.S1);
                        a.WriteU16((c.A0 + 0x6U),(ushort)c.FP);
                        c.At = 0x80180000U;
                        c.At = c.At + c.V0;
                        c.V1 = a.ReadU16((c.At + 0x161CU));
                        c.V0 = 3U;
                        a.WriteU8((c.A0 + 0x19U),(byte)c.V0);
                        a.WriteU16((c.A0 + 0x1AU),(ushort)c.V1);
                        a.WriteU16((c.A0 + 0x1CU),(ushort)c.V1);
                        // The child's +0x24 is one more than the parent's.
                        c.V0 = a.ReadU16((c.S3 + 0x24U));
                        c.V0 = c.V0 + 0x1U;
                        a.WriteU16((c.A0 + 0x24U),(ushort)c.V0);
                    }
                    c.S0 = c.S0 + 0x1U;
                    c.V0 = c.S4 & 0xFFU;
                    // Signed comparison of the incremented index with the byte count; with count 3
                    // the body runs for S0 = 0, 1, 2 and stops when S0 reaches 3.
                    c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    // x only advances between children, so the first child sits at parent x + A3.
                    c.S1 = c.S1 + c.S6;
                }
                c.S1 = c.S1 + c.S6;
            }
            c.RA = a.ReadU32((c.SP + 0x3CU));
            c.FP = a.ReadU32((c.SP + 0x38U));
            c.S7 = a.ReadU32((c.SP + 0x34U));
            c.S6 = a.ReadU32((c.SP + 0x30U));
            c.S5 = a.ReadU32((c.SP + 0x2CU));
            c.S4 = a.ReadU32((c.SP + 0x28U));
            c.S3 = a.ReadU32((c.SP + 0x24U));
            c.S2 = a.ReadU32((c.SP + 0x20U));
            c.S1 = a.ReadU32((c.SP + 0x1CU));
            c.S0 = a.ReadU32((c.SP + 0x18U));
            c.SP = c.SP + 0x40U;
        }
        
        /// <summary>
        /// Same loop as BO2_EntityExplosionVariantsSpawner, with 0x15 at +0x26 and a different word
        /// at +0x28, but A2 and the byte at caller SP+0x14 are not read; each child gets its loop
        /// index at +0x30, which BO2_EntityGreyPuff uses to pick its table entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityGreyPuffSpawner(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x38U;
            // The frame is 0x38 bytes, so SP+0x48 and SP+0x50 are the caller's SP+0x10 (y offset)
            // and SP+0x18 (x step).
            c.V1 = a.ReadU32((c.SP + 0x48U));
            a.WriteU32((c.SP + 0x20U), c.S2);
            c.S2 = c.A0;
            a.WriteU32((c.SP + 0x18U), c.S0);
            a.WriteU32((c.SP + 0x34U), c.RA);
            a.WriteU32((c.SP + 0x30U), c.S6);
            a.WriteU32((c.SP + 0x2CU), c.S5);
            a.WriteU32((c.SP + 0x28U), c.S4);
            a.WriteU32((c.SP + 0x24U), c.S3);
            a.WriteU32((c.SP + 0x1CU), c.S1);
            c.V0 = a.ReadU16((c.S2 + 0x6U));
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = a.ReadU16((c.S2 + 0x2U));
            c.V1 = a.ReadU32((c.SP + 0x50U));
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S3 & 0xFFU;
            if ((int)c.V0 <= 0)
            {
                c.S0 = 0U;
            }
            else
            {
                c.S0 = 0U;
                c.S4 = 0x80080000U;
                c.S4 = c.S4 - 0x56A8U;
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 0x1780U;
                    c.RA = 0x801AEC3CU;
                    BO2_AllocEntity(c, m);
                    c.V1 = c.V0;
                    if (c.V1 == 0U)
                    {
                        c.V0 = 0x15U;
                    }
                    else
                    {
                        c.V0 = 0x15U;
                        a.WriteU16((c.V1 + 0x26U),(ushort)c.V0);
                        c.V0 = 0x801B0000U;
                        c.V0 = c.V0 - 0x125CU;
                        a.WriteU32((c.V1 + 0x28U), c.V0);
                        a.WriteU16((c.V1 + 0x2U),(ushort)c.S1);
                        a.WriteU16((c.V1 + 0x6U),(ushort)c.S6);
                        // Successive children get 0, 1, 2…, and failed allocations still consume
                        // an index, leaving a gap in the sequence.
                        a.WriteU16((c.V1 + 0x30U),(ushort)c.S0);
                        c.V0 = a.ReadU16((c.S2 + 0x24U));
                        c.V0 = c.V0 + 0x1U;
                        a.WriteU16((c.V1 + 0x24U),(ushort)c.V0);
                    }
                    c.S0 = c.S0 + 0x1U;
                    c.V0 = c.S3 & 0xFFU;
                    c.V0 = (int)c.S0 < (int)c.V0 ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    c.S1 = c.S1 + c.S5;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.RA = a.ReadU32((c.SP + 0x34U));
            c.S6 = a.ReadU32((c.SP + 0x30U));
            c.S5 = a.ReadU32((c.SP + 0x2CU));
            c.S4 = a.ReadU32((c.SP + 0x28U));
            c.S3 = a.ReadU32((c.SP + 0x24U));
            c.S2 = a.ReadU32((c.SP + 0x20U));
            c.S1 = a.ReadU32((c.SP + 0x1CU));
            c.S0 = a.ReadU32((c.SP + 0x18U));
            c.SP = c.SP + 0x38U;
        }
        
        /// <summary>
        /// Per-frame update for an explosion child, keyed on the step at +0x2C: step 0 sets up the
        /// record and moves it to step 1, and any other step animates it until a per-variant frame
        /// limit is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityExplosionVariants(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x18U;
            c.A2 = c.A0;
            a.WriteU32((c.SP + 0x10U), c.RA);
            c.V0 = a.ReadU16((c.A2 + 0x2CU));
            if (c.V0 != 0U)
            {
                c.A0 = 0xC000000U;
                c.V0 = a.ReadU16((c.A2 + 0x52U));
                // +0x52 counts update frames, and the word at +0xC is subtracted from the word at
                // +0x4 on each of them.
                c.A0 = a.ReadU32((c.A2 + 0xCU));
                c.V0 = c.V0 + 0x1U;
                a.WriteU16((c.A2 + 0x52U),(ushort)c.V0);
                c.V0 = a.ReadU32((c.A2 + 0x4U));
                c.V1 = a.ReadU16((c.A2 + 0x52U));
                c.V0 = c.V0 - c.A0;
                // +0x56 is raised only when the new +0x52 is even, so it advances every second
                // frame: a count of 1 leaves it and a count of 2 raises it.
                c.V1 = c.V1 & 0x1U;
                if (c.V1 != 0U)
                {
                    a.WriteU32((c.A2 + 0x4U), c.V0);
                }
                else
                {
                    a.WriteU32((c.A2 + 0x4U), c.V0);
                    c.V0 = a.ReadU16((c.A2 + 0x56U));
                    c.V0 = c.V0 + 0x1U;
                    a.WriteU16((c.A2 + 0x56U),(ushort)c.V0);
                }
                // The variant at +0x30 picks a halfword limit from the table at 0x80181670, read
                // unsigned while the counter is read signed; once the limit is below the counter,
                // the entity is passed in A0 to the routine at 0x801AAA88, so a limit of 16
                // triggers when the counter reaches 17.
                c.V0 = a.ReadU16((c.A2 + 0x30U));
                c.V1 = (uint)(short)a.ReadU16((c.A2 + 0x52U));
                c.V0 = c.V0 << 1;
                c.At = 0x80180000U;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16((c.At + 0x1670U));
                c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                if (c.V0 != 0U)
                {
                    c.A0 = c.A2;
                    c.RA = 0x801AED94U;
                    Dispatch.Dispatcher.Call(c, m, 0x801AAA88U);
                }
            }
            else
            {
                // Setup writes 0x0C002000 to +0x34 and fixed values to +0x16, +0x54 and the byte
                // +0x18, then sets the step at +0x2C to 1 so the next call takes the update
                // branch.
                c.A0 = 0xC000000U;
                c.A0 = c.A0 | 0x2000U;
                c.V0 = a.ReadU8((c.A2 + 0x94U));
                c.V1 = a.ReadU16((c.A2 + 0x2CU));
                // The +0x94 byte from the spawner, times 4, selects a word from the table at
                // 0x80181654 that becomes the per-frame +0xC amount.
                c.V0 = c.V0 << 2;
                c.At = 0x80180000U;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32((c.At + 0x1654U));
                c.V1 = c.V1 + 0x1U;
                a.WriteU32((c.A2 + 0x34U), c.A0);
                c.A0 = a.ReadU16((c.A2 + 0x30U));
                c.V0 = 0x8195U;
                a.WriteU16((c.A2 + 0x16U),(ushort)c.V0);
                c.V0 = 0x2U;
                a.WriteU16((c.A2 + 0x54U),(ushort)c.V0);
                a.WriteU32((c.A2 + 0xCU), c.A1);
                c.At = 0x80180000U;
                // Here +0x30 is added unscaled because the table at 0x8018166C holds bytes; its
                // entry becomes the starting +0x56.
                c.At = c.At + c.A0;
                c.A0 = a.ReadU8((c.At + 0x166CU));
                c.V0 = 0x10U;
                a.WriteU8((c.A2 + 0x18U),(byte)c.V0);
                a.WriteU16((c.A2 + 0x2CU),(ushort)c.V1);
                a.WriteU16((c.A2 + 0x56U),(ushort)c.A0);
            }
            c.RA = a.ReadU32((c.SP + 0x10U));
            c.SP = c.SP + 0x18U;
        }
        
        /// <summary>
        /// Per-frame update for a grey-puff child with the same two-phase shape as
        /// BO2_EntityExplosionVariants, but with a fixed frame limit and tables indexed only by the
        /// +0x30 index from BO2_EntityGreyPuffSpawner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityGreyPuff(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x18U;
            c.A1 = c.A0;
            a.WriteU32((c.SP + 0x10U), c.RA);
            c.V0 = a.ReadU16((c.A1 + 0x2CU));
            if (c.V0 != 0U)
            {
                c.V0 = 0xC000000U;
                c.V0 = a.ReadU16((c.A1 + 0x52U));
                c.A0 = a.ReadU32((c.A1 + 0xCU));
                c.V0 = c.V0 + 0x1U;
                a.WriteU16((c.A1 + 0x52U),(ushort)c.V0);
                c.V0 = a.ReadU32((c.A1 + 0x4U));
                c.V1 = a.ReadU16((c.A1 + 0x52U));
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 0x1U;
                if (c.V1 != 0U)
                {
                    a.WriteU32((c.A1 + 0x4U), c.V0);
                }
                else
                {
                    a.WriteU32((c.A1 + 0x4U), c.V0);
                    c.V0 = a.ReadU16((c.A1 + 0x56U));
                    c.V0 = c.V0 + 0x1U;
                    a.WriteU16((c.A1 + 0x56U),(ushort)c.V0);
                }
                // The signed counter is compared with 0x25: if it began at 0, the 37th update
                // frame is the first where it is not below 37, and the entity then goes to the
                // routine at 0x801AAA88.
                c.V0 = (uint)(short)a.ReadU16((c.A1 + 0x52U));
                c.V0 = (int)c.V0 < 0x25 ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    c.A0 = c.A1;
                    c.RA = 0x801AEE88U;
                    Dispatch.Dispatcher.Call(c, m, 0x801AAA88U);
                }
            }
            else
            {
                // Setup writes fixed flags and values, starts +0x56 at 1, sets the byte +0x19 to
                // 3, and finally moves the step to 1.
                c.V0 = 0xC000000U;
                c.V0 = c.V0 | 0x2000U;
                a.WriteU32((c.A1 + 0x34U), c.V0);
                c.V0 = 0x8195U;
                a.WriteU16((c.A1 + 0x16U),(ushort)c.V0);
                c.V0 = 0x5U;
                a.WriteU16((c.A1 + 0x54U),(ushort)c.V0);
                c.V0 = 0x1U;
                a.WriteU16((c.A1 + 0x56U),(ushort)c.V0);
                c.V0 = 0x10U;
                a.WriteU8((c.A1 + 0x18U),(byte)c.V0);
                // +0x30 is used twice: doubled, it picks a halfword from 0x8018162C for +0x1A and
                // +0x1C; times 4, it picks the +0xC word from 0x8018163C. Index 2 reads 0x80181630
                // and 0x80181644.
                c.V0 = a.ReadU16((c.A1 + 0x30U));
                c.V1 = 0x3U;
                a.WriteU8((c.A1 + 0x19U),(byte)c.V1);
                c.V1 = a.ReadU16((c.A1 + 0x30U));
                c.V0 = c.V0 << 1;
                c.At = 0x80180000U;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16((c.At + 0x162CU));
                c.V1 = c.V1 << 2;
                a.WriteU16((c.A1 + 0x1AU),(ushort)c.V0);
                a.WriteU16((c.A1 + 0x1CU),(ushort)c.V0);
                c.V0 = a.ReadU16((c.A1 + 0x2CU));
                c.At = 0x80180000U;
                c.At = c.At + c.V1;
                c.V1 = a.ReadU32((c.At + 0x163CU));
                c.V0 = c.V0 + 0x1U;
                a.WriteU16((c.A1 + 0x2CU),(ushort)c.V0);
                a.WriteU32((c.A1 + 0xCU), c.V1);
            }
            c.RA = a.ReadU32((c.SP + 0x10U));
            c.SP = c.SP + 0x18U;
        }
        
        /// <summary>
        /// Two-step update for the entity at A0, which owns a chain of nodes. Step 0 finds the
        /// chain through an index returned by a function pointer and initialises every node from
        /// the entity's position. Step 1 moves the entity and its first node each frame and
        /// finishes once the entity's y falls below that node's +0x16. Steps above 1 do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityOlroxDrool(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x38U;
            a.WriteU32((c.SP + 0x2CU), c.S1);
            c.S1 = c.A0;
            a.WriteU32((c.SP + 0x30U), c.RA);
            a.WriteU32((c.SP + 0x28U), c.S0);
            c.V1 = a.ReadU16((c.S1 + 0x2CU));
            if (c.V1 == 0U)
            {
                c.V0 = 0x1U;
                // After BO2_InitializeEntity with 0x801804D0, the function stored at 0x8003C7B8 is
                // called with A0 = 2 and A1 = 1; its result's low 16 bits, sign-extended, are an
                // index, and -1 leaves the entity without a chain.
                c.A0 = 0x80180000U;
                c.A0 = c.A0 + 0x4D0U;
                c.RA = 0x801AEEDCU;
                BO2_InitializeEntity(c, m);
                c.A0 = 0x2U;
                c.V0 = 0x80040000U;
                c.V0 = a.ReadU32((c.V0 - 0x3848U));
                c.A1 = 0x1U;
                c.RA = 0x801AEEF4U;
                Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFU;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    // The shifts and adds compute index * 52 (2i, 3i, 12i, 13i, 52i), so records
                    // are 0x34 bytes apart from 0x80086FEC; index 5 gives 0x80086FEC + 0x104 =
                    // 0x800870F0.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000U;
                    c.V1 = c.V1 + 0x6FECU;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = a.ReadU32((c.S1 + 0x34U));
                    c.V1 = 0x800000U;
                    // The index (+0x64) and record pointer (+0x7C) are kept for step 1 and the
                    // final call, and bit 0x800000 is set in the +0x34 flags.
                    a.WriteU32((c.S1 + 0x64U), c.A0);
                    a.WriteU16((c.S1 + 0x3CU),(ushort)0U);
                    a.WriteU32((c.S1 + 0x7CU), c.S0);
                    c.V0 = c.V0 | c.V1;
                    if (c.S0 == 0U)
                    {
                        a.WriteU32((c.S1 + 0x34U), c.V0);
                    }
                    else
                    {
                        a.WriteU32((c.S1 + 0x34U), c.V0);
                        c.A0 = 0x40U;
                        c.A2 = 0xFFU;
                        c.A1 = 0x10U;
                        // Follows the word at +0x0 of each node until it reads 0. Every node gets
                        // the entity's x at +0x8 and +0x14, its y at +0xA and +0x16, fixed bytes
                        // at +0x4..+0x6 and +0x10..+0x12, bits 0x37 in +0x32, and the entity's
                        // +0x24 plus one at +0x26.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU16((c.S1 + 0x2U));
                            a.WriteU16((c.S0 + 0x14U),(ushort)c.V0);
                            a.WriteU16((c.S0 + 0x8U),(ushort)c.V0);
                            c.V0 = a.ReadU16((c.S1 + 0x6U));
                            a.WriteU8((c.S0 + 0x4U),(byte)c.A0);
                            a.WriteU8((c.S0 + 0x10U),(byte)0U);
                            a.WriteU8((c.S0 + 0x5U),(byte)c.A0);
                            a.WriteU8((c.S0 + 0x11U),(byte)0U);
                            a.WriteU8((c.S0 + 0x6U),(byte)c.A2);
                            a.WriteU8((c.S0 + 0x12U),(byte)c.A1);
                            a.WriteU16((c.S0 + 0x16U),(ushort)c.V0);
                            a.WriteU16((c.S0 + 0xAU),(ushort)c.V0);
                            c.V0 = a.ReadU16((c.S0 + 0x32U));
                            c.V1 = a.ReadU16((c.S1 + 0x24U));
                            c.V0 = c.V0 | 0x37U;
                            c.V1 = c.V1 + 0x1U;
                            a.WriteU16((c.S0 + 0x32U),(ushort)c.V0);
                            a.WriteU16((c.S0 + 0x26U),(ushort)c.V1);
                            c.S0 = a.ReadU32((c.S0 + 0x0U));
                        } while (c.S0 != 0U);
                    }
                }
            }
            else
            {
                c.V0 = 0x1U;
                if (c.V1 == c.V0)
                {
                    // Step 1 works only on the first node, whose pointer was kept at +0x7C.
                    c.S0 = a.ReadU32((c.S1 + 0x7CU));
                    c.A0 = 0x80180000U;
                    c.A0 = c.A0 + 0x1678U;
                    c.A1 = 0x0U;
                    c.RA = 0x801AEFC8U;
                    // BO2_CheckColliderOffsets gets the offsets at 0x80181678 and A1 = 0; a
                    // nonzero low byte in its result takes the hit branch.
                    BO2_CheckColliderOffsets(c, m);
                    c.V0 = c.V0 & 0xFFU;
                    if (c.V0 != 0U)
                    {
                        // On a hit, the node's +0x16 grows by 2 each frame, and the +0x2E flag
                        // lets the explosion spawner run only on the first hit: one child, variant
                        // 2, start index 3, no offsets or step.
                        c.V0 = a.ReadU16((c.S0 + 0x16U));
                        c.V0 = c.V0 + 0x2U;
                        a.WriteU16((c.S0 + 0x16U),(ushort)c.V0);
                        c.V0 = a.ReadU16((c.S1 + 0x2EU));
                        if (c.V0 != 0U)
                        {
                            c.A0 = c.S1;
                        }
                        else
                        {
                            c.A0 = c.S1;
                            c.A1 = 0x1U;
                            c.V0 = 0x3U;
                            c.A2 = 0x2U;
                            c.A3 = 0x0U;
                            a.WriteU32((c.SP + 0x10U), 0x0U);
                            a.WriteU32((c.SP + 0x14U), c.V0);
                            a.WriteU32((c.SP + 0x18U), 0x0U);
                            c.RA = 0x801AF014U;
                            BO2_EntityExplosionVariantsSpawner(c, m);
                            c.V0 = 0x1U;
                            a.WriteU16((c.S1 + 0x2EU),(ushort)c.V0);
                        }
                    }
                    else
                    {
                        // Without a hit, +0xC grows by 0x400 and the new value is added to +0x4,
                        // so the change compounds: from +0xC = 0, +0x4 gains 0x400, then 0x800,
                        // and so on.
                        c.V0 = a.ReadU32((c.S1 + 0xCU));
                        c.V1 = a.ReadU32((c.S1 + 0x4U));
                        c.V0 = c.V0 + 0x400U;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU32((c.S1 + 0xCU), c.V0);
                        a.WriteU32((c.S1 + 0x4U), c.V1);
                        // This keeps +0x16 within 8 of the previous frame's y at +0xA: with +0xA =
                        // 100 and +0x16 = 80 the gap of 20 is at least 9, so +0x16 becomes 92,
                        // while a gap of 5 leaves it unchanged.
                        c.V0 = (uint)(short)a.ReadU16((c.S0 + 0xAU));
                        c.V1 = (uint)(short)a.ReadU16((c.S0 + 0x16U));
                        c.A0 = c.V0;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = (int)c.V0 < 0x9 ? 1U : 0U;
                        if (c.V0 != 0U)
                        {
                            c.V0 = c.A0 - 0x8U;
                        }
                        else
                        {
                            c.V0 = c.A0 - 0x8U;
                            a.WriteU16((c.S0 + 0x16U),(ushort)c.V0);
                        }
                    }
                    // +0x16 is read before +0xA is refreshed. The node then follows the entity's x
                    // and y, and once the entity's signed y is below +0x16, the function at
                    // 0x8003C7B4 gets the saved index and the entity goes to 0x801AAA88.
                    c.V0 = a.ReadU16((c.S1 + 0x2U));
                    c.V1 = (uint)(short)a.ReadU16((c.S0 + 0x16U));
                    a.WriteU16((c.S0 + 0x8U),(ushort)c.V0);
                    c.V0 = a.ReadU16((c.S1 + 0x2U));
                    a.WriteU16((c.S0 + 0x14U),(ushort)c.V0);
                    c.V0 = a.ReadU16((c.S1 + 0x6U));
                    a.WriteU16((c.S0 + 0xAU),(ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                    if (c.V0 != 0U)
                    {
                        c.A0 = a.ReadU32((c.S1 + 0x64U));
                        c.V0 = 0x80040000U;
                        c.V0 = a.ReadU32((c.V0 - 0x384CU));
                        c.RA = 0x801AF0A8U;
                        Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S1;
                        c.RA = 0x801AF0B0U;
                        Dispatch.Dispatcher.Call(c, m, 0x801AAA88U);
                    }
                }
            }
            c.RA = a.ReadU32((c.SP + 0x30U));
            c.S1 = a.ReadU32((c.SP + 0x2CU));
            c.S0 = a.ReadU32((c.SP + 0x28U));
            c.SP = c.SP + 0x38U;
        }
        
        /// <summary>
        /// Takes a pointer in A0 to two halfword offsets (x at +0x0, y at +0x2) and first calls
        /// BO2_FallEntity with the same A0. It then updates the record whose pointer is stored at
        /// 0x8006C3B8, returning 1 in V0 only on a hit that leaves the negated, halved +0xC above
        /// -0x10000, and 0 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_UnkCollisionFunc5(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x40U;
            a.WriteU32((c.SP + 0x38U), c.S0);
            a.WriteU32((c.SP + 0x3CU), c.RA);
            c.S0 = c.A0;
            c.RA = 0x801AF0DCU;
            BO2_FallEntity(c, m);
            c.A1 = 0x80070000U;
            c.A1 = a.ReadU32((c.A1 - 0x3C48U));
            // Words +0x0 and +0x4 are moved by +0x8 and +0xC; the halfwords at +0x2 and +0x6 used
            // below lie inside these words.
            c.V0 = a.ReadU32((c.A1 + 0x0U));
            c.V1 = a.ReadU32((c.A1 + 0x8U));
            c.V0 = c.V0 + c.V1;
            a.WriteU32((c.A1 + 0x0U), c.V0);
            c.V0 = a.ReadU32((c.A1 + 0x4U));
            c.V1 = a.ReadU32((c.A1 + 0xCU));
            c.A0 = a.ReadU32((c.A1 + 0xCU));
            c.V0 = c.V0 + c.V1;
            // While +0xC is negative, no call is made and the result is 0.
            if ((int)c.A0 < 0)
            {
                a.WriteU32((c.A1 + 0x4U), c.V0);
                c.V0 = 0x0U;
            }
            else
            {
                a.WriteU32((c.A1 + 0x4U), c.V0);
                // The function stored at 0x8003C7BC receives the record's +0x2 and +0x6 halfwords
                // plus the offsets, each sign-extended to 16 bits, with A2 pointing at a buffer at
                // SP+0x10 and A3 = 0.
                c.A2 = c.SP + 0x10U;
                c.A3 = 0x0U;
                c.A0 = a.ReadU16((c.A1 + 0x2U));
                c.A1 = a.ReadU16((c.A1 + 0x6U));
                c.V0 = a.ReadU16((c.S0 + 0x0U));
                c.V1 = a.ReadU16((c.S0 + 0x2U));
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 0x80040000U;
                c.V0 = a.ReadU32((c.V0 - 0x3844U));
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801AF154U;
                Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32((c.SP + 0x10U));
                // Bit 0 of the buffer's first word marks a hit; on a hit, the halfword at buffer
                // offset 0x18 (SP+0x28) is added to +0x6.
                c.V0 = c.V0 & 0x1U;
                if (c.V0 == 0U)
                {
                    c.V0 = 0x0U;
                }
                else
                {
                    c.V0 = 0x0U;
                    c.A0 = 0x80070000U;
                    c.A0 = a.ReadU32((c.A0 - 0x3C48U));
                    c.A1 = a.ReadU16((c.SP + 0x28U));
                    c.V0 = a.ReadU16((c.A0 + 0x6U));
                    c.V1 = a.ReadU32((c.A0 + 0xCU));
                    c.V0 = c.V0 + c.A1;
                    // +0xC is negated and halved toward zero: adding the sign bit before the
                    // arithmetic shift turns -3 into -1 instead of -2.
                    c.V1 = 0x0U - c.V1;
                    a.WriteU16((c.A0 + 0x6U),(ushort)c.V0);
                    c.V0 = c.V1 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = 0xFFFF0000U;
                    // V0 is 1 only if -0x10000 < the new +0xC: an old +0xC of 0x18000 gives
                    // -0xC000 and returns 1, while 0x30000 gives -0x18000 and returns 0.
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        a.WriteU32((c.A0 + 0xCU), c.V1);
                        c.V0 = 0x0U;
                    }
                    else
                    {
                        a.WriteU32((c.A0 + 0xCU), c.V1);
                        c.V0 = 0x1U;
                    }
                }
            }
            c.RA = a.ReadU32((c.SP + 0x3CU));
            c.S0 = a.ReadU32((c.SP + 0x38U));
            c.SP = c.SP + 0x40U;
        }
    }
}
