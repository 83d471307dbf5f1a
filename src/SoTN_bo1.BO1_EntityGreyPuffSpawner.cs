/*
 * Emulates a group of per-frame entity routines on the emulated PlayStation memory. Arguments
 * arrive in the A0–A3 registers and caller stack slots, saved registers are spilled to a private
 * stack frame, and results return in V0. Three routines take an entity pointer and branch on the
 * halfword at +0x2C: zero runs one-time setup, and later values run an update that ends with
 * DestroyEntity_bo1 once a counter or position check passes. The spawner creates child entities
 * through BO1_AllocEntity, and both loops call Interrupts.Poll on every pass.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_bo1
    {
        /// <summary>
        /// Spawns up to A1&amp;255 child entities in a row beside the source entity in A0. Each
        /// child's x is source +2 plus A3 plus its index times the sign-extended low halfword of
        /// the caller's stack word at +24, and its y is source +6 plus the caller's stack word at
        /// +16. Example: source x 100, A3 4, step -8 and count 3 give children at 104, 96 and 88. A
        /// failed allocation skips that child but still advances the index and x, so a gap is left
        /// rather than later children shifting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityGreyPuffSpawner(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            // The frame is 56 bytes, so the caller's stack arguments appear here at +72 and +80.
            c.SP = c.SP - 56;
            c.V1 = p.ReadU32(c.SP + 72);
            p.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            p.WriteU32(c.SP + 24, c.S0);
            p.WriteU32(c.SP + 52, c.RA);
            p.WriteU32(c.SP + 48, c.S6);
            p.WriteU32(c.SP + 44, c.S5);
            p.WriteU32(c.SP + 40, c.S4);
            p.WriteU32(c.SP + 36, c.S3);
            p.WriteU32(c.SP + 28, c.S1);
            c.V0 = p.ReadU16(c.S2 + 6);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = p.ReadU16(c.S2 + 2);
            c.V1 = p.ReadU32(c.SP + 80);
            c.A0 = c.V0 + c.A3;
            // Only the low byte of A1 is the count, so 0 or any multiple of 256 spawns nothing and
            // S0 stays 0.
            c.V0 = c.S3 & 255;
            if ((int)c.V0 < 0x1)
            {
                c.S0 = 0;
            }
            else
            {
                c.S0 = 0;
                // S4 becomes 0x8007A958, and S4 and S4+0x1780 are passed to BO1_AllocEntity as A0
                // and A1 on every pass, so the value is kept in a saved register.
                c.S4 = 0x80080000;
                c.S4 = c.S4 - 0x56A8;
                c.V0 = c.V1 << 16;
                // Shifting left 16 and arithmetically right 16 sign-extends the low halfword, so
                // 0xFFF8 becomes a step of -8.
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 0x1780;
                    c.RA = (uint)0x801AA208;
                    BO1_AllocEntity(c, m);
                    c.V1 = c.V0;
                    // A zero result from BO1_AllocEntity skips all writes for this index.
                    if (c.V1 == 0)
                    {
                        c.V0 = 0x15;
                    }
                    else
                    {
                        c.V0 = 0x15;
                        // Each new child gets 0x15 at +0x26, the fixed address 0x801AA370 at
                        // +0x28, its position at +2/+6, its index at +0x30, and the source's +0x24
                        // value plus one at +0x24.
                        p.WriteU16(c.V1 + 0x26, (ushort)(c.V0));
                        c.V0 = 0x801B0000;
                        c.V0 = c.V0 - 0x5C90;
                        p.WriteU32(c.V1 + 0x28, c.V0);
                        p.WriteU16(c.V1 + 0x02, (ushort)(c.S1));
                        p.WriteU16(c.V1 + 0x06, (ushort)(c.S6));
                        p.WriteU16(c.V1 + 0x30, (ushort)(c.S0));
                        c.V0 = p.ReadU16(c.S2 + 0x24);
                        c.V0 = c.V0 + 0x1;
                        p.WriteU16(c.V1 + 0x24, (ushort)(c.V0));
                    }
                    c.S0 = c.S0 + 0x1;
                    c.V0 = c.S3 & 255;
                    // This is a signed compare of the incremented index with the count, so the
                    // loop ends once every index below the count has been tried.
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + c.S5;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.RA = p.ReadU32(c.SP + 52);
            c.S6 = p.ReadU32(c.SP + 48);
            c.S5 = p.ReadU32(c.SP + 44);
            c.S4 = p.ReadU32(c.SP + 40);
            c.S3 = p.ReadU32(c.SP + 36);
            c.S2 = p.ReadU32(c.SP + 32);
            c.S1 = p.ReadU32(c.SP + 28);
            c.S0 = p.ReadU32(c.SP + 24);
            c.SP = c.SP + 56;
        }

        /// <summary>
        /// Per-frame routine for the entity in A0, where the +0x2C step selects setup or update.
        /// Setup writes flags 0x0C002000 at +0x34, 0x8195 at +0x16, 2 at +0x54 and 0x10 at byte
        /// +0x18. It loads +0xC from the word table at 0x8018167C indexed by byte +0x94 times 4,
        /// and +0x56 from the byte table at 0x80181694 indexed by +0x30. It then returns with no
        /// update run on that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityExplosionVariants(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A2 = c.A0;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = p.ReadU16(c.A2 + 0x2C);
            if (c.V0 != 0)
            {
                c.A0 = 0xC000000;
            }
            else
            {
                c.A0 = 0xC000000;
                c.A0 = c.A0 | 0x2000;
                c.V0 = p.ReadU8(c.A2 + 0x94);
                c.V1 = p.ReadU16(c.A2 + 0x2C);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A1 = p.ReadU32(c.At + 0x167C);
                c.V1 = c.V1 + 0x1;
                p.WriteU32(c.A2 + 0x34, c.A0);
                c.A0 = p.ReadU16(c.A2 + 0x30);
                c.V0 = 0x8195;
                p.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
                c.V0 = 0x2;
                p.WriteU16(c.A2 + 0x54, (ushort)(c.V0));
                p.WriteU32(c.A2 + 0xC, c.A1);
                c.At = 0x80180000;
                c.At = c.At + c.A0;
                c.A0 = p.ReadU8(c.At + 0x1694);
                c.V0 = 0x10;
                p.WriteU8(c.A2 + 0x18, (byte)(c.V0));
                p.WriteU16(c.A2 + 0x2C, (ushort)(c.V1));
                p.WriteU16(c.A2 + 0x56, (ushort)(c.A0));
                goto KeepExecuting_0;
            }
            // Update: the counter at +0x52 rises by one and the word at +4 drops by the word at
            // +0xC on each call.
            c.V0 = p.ReadU16(c.A2 + 0x52);
            c.A0 = p.ReadU32(c.A2 + 0xC);
            c.V0 = c.V0 + 0x1;
            p.WriteU16(c.A2 + 0x52, (ushort)(c.V0));
            c.V0 = p.ReadU32(c.A2 + 0x4);
            c.V1 = p.ReadU16(c.A2 + 0x52);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1;
            // +0x56 advances only when the new counter is even, so it moves at half the call rate:
            // counters 1, 2, 3 and 4 advance it twice.
            if (c.V1 != 0)
            {
                p.WriteU32(c.A2 + 0x4, c.V0);
            }
            else
            {
                p.WriteU32(c.A2 + 0x4, c.V0);
                c.V0 = p.ReadU16(c.A2 + 0x56);
                c.V0 = c.V0 + 0x1;
                p.WriteU16(c.A2 + 0x56, (ushort)(c.V0));
            }
            c.V0 = p.ReadU16(c.A2 + 0x30);
            c.V1 = (uint)(short)p.ReadU16(c.A2 + 0x52);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            // The limit is a halfword from 0x80181698 indexed by +0x30 times 2. The entity is
            // destroyed on the first call where the sign-extended counter exceeds it, so a limit
            // of 20 ends it when the counter reaches 21.
            c.V0 = p.ReadU16(c.At + 0x1698);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = c.A2;
                c.RA = (uint)0x801AA360;
                DestroyEntity_bo1(c, m);
            }
            KeepExecuting_0:
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Follows the same setup/update shape as the explosion variants, but with a fixed
        /// lifetime. Setup sets +0x54 to 5, +0x56 to 1 and byte +0x19 to 3. It copies one halfword
        /// from 0x80181654 (indexed by +0x30 times 2) into both +0x1A and +0x1C, and loads +0xC
        /// from the word table at 0x80181664 (indexed by +0x30 times 4).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityGreyPuff(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A1 = c.A0;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = p.ReadU16(c.A1 + 0x2C);
            if (c.V0 != 0)
            {
                c.V0 = 0xC000000;
            }
            else
            {
                c.V0 = 0xC000000;
                c.V0 = c.V0 | 0x2000;
                p.WriteU32(c.A1 + 0x34, c.V0);
                c.V0 = 0x8195;
                p.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
                c.V0 = 0x5;
                p.WriteU16(c.A1 + 0x54, (ushort)(c.V0));
                c.V0 = 0x1;
                p.WriteU16(c.A1 + 0x56, (ushort)(c.V0));
                c.V0 = 0x10;
                p.WriteU8(c.A1 + 0x18, (byte)(c.V0));
                c.V0 = p.ReadU16(c.A1 + 0x30);
                c.V1 = 0x3;
                p.WriteU8(c.A1 + 0x19, (byte)(c.V1));
                c.V1 = p.ReadU16(c.A1 + 0x30);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU16(c.At + 0x1654);
                c.V1 = c.V1 << 2;
                p.WriteU16(c.A1 + 0x1A, (ushort)(c.V0));
                p.WriteU16(c.A1 + 0x1C, (ushort)(c.V0));
                c.V0 = p.ReadU16(c.A1 + 0x2C);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = p.ReadU32(c.At + 0x1664);
                c.V0 = c.V0 + 0x1;
                p.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
                p.WriteU32(c.A1 + 0xC, c.V1);
                goto KeepExecuting_0;
            }
            // Update mirrors the explosion variants: counter +0x52 rises, +4 falls by +0xC, and
            // +0x56 advances on even counts.
            c.V0 = p.ReadU16(c.A1 + 0x52);
            c.A0 = p.ReadU32(c.A1 + 0xC);
            c.V0 = c.V0 + 0x1;
            p.WriteU16(c.A1 + 0x52, (ushort)(c.V0));
            c.V0 = p.ReadU32(c.A1 + 0x4);
            c.V1 = p.ReadU16(c.A1 + 0x52);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1;
            if (c.V1 != 0)
            {
                p.WriteU32(c.A1 + 0x4, c.V0);
            }
            else
            {
                p.WriteU32(c.A1 + 0x4, c.V0);
                c.V0 = p.ReadU16(c.A1 + 0x56);
                c.V0 = c.V0 + 0x1;
                p.WriteU16(c.A1 + 0x56, (ushort)(c.V0));
            }
            c.V0 = (uint)(short)p.ReadU16(c.A1 + 0x52);
            // Destruction happens once the sign-extended counter reaches 0x25 (37) or more, rather
            // than at a per-type table limit.
            c.V0 = ((int)c.V0 < (int)0x25) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
                c.RA = (uint)0x801AA454;
                DestroyEntity_bo1(c, m);
            }
            KeepExecuting_0:
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Drives the entity in A0 by its +0x2C step: 0 sets up a chain of records, 1 updates it
        /// each frame, and any other value returns at once. S1 holds the entity and S0 the current
        /// record across the calls made here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityOlroxDrool(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 56;
            p.WriteU32(c.SP + 44, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 48, c.RA);
            p.WriteU32(c.SP + 40, c.S0);
            c.V1 = p.ReadU16(c.S1 + 0x2C);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto KeepExecuting_1;
                }
                goto KeepExecuting_0;
            }
            // Setup first runs BO1_InitializeEntity with the data at 0x80180AA4, then calls the
            // routine whose address is stored at 0x8003C7B8 with A0=2 and A1=1 to obtain an index.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xAA4;
            c.RA = (uint)0x801AA4A8;
            BO1_InitializeEntity(c, m);
            c.A0 = 0x2;
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x1;
            c.RA = (uint)0x801AA4C0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A sign-extended result of -1 leaves setup without touching the entity any further.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto KeepExecuting_1;
            }
            // These shifts and adds form index*52 without a multiply, as ((i*3)*4 + i)*4. Index 3
            // gives 0x80086FEC + 0x9C = 0x80087088, one 0x34-byte record per index.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.V0 = p.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            // The index is kept at +0x64 for the release call at the end, and the record pointer
            // at +0x7C for the update step. Bit 0x800000 is also set in the +0x34 flags.
            p.WriteU32(c.S1 + 0x64, c.A0);
            p.WriteU16(c.S1 + 0x3C, (ushort)(0));
            p.WriteU32(c.S1 + 0x7C, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                p.WriteU32(c.S1 + 0x34, c.V0);
                goto KeepExecuting_1;
            }
            p.WriteU32(c.S1 + 0x34, c.V0);
            c.A0 = 0x40;
            c.A2 = 0xFF;
            c.A1 = 0x10;
            // Walks the chain through the next pointer in each record's first word until that
            // pointer is zero. Every record is placed at the entity's x/y (+2/+6) in both point
            // pairs and given the fixed byte values, flag bits 0x37 at +0x32, and the entity's
            // +0x24 plus one at +0x26.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.S1 + 0x2);
                p.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                p.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                c.V0 = p.ReadU16(c.S1 + 0x6);
                p.WriteU8(c.S0 + 0x4, (byte)(c.A0));
                p.WriteU8(c.S0 + 0x10, (byte)(0));
                p.WriteU8(c.S0 + 0x5, (byte)(c.A0));
                p.WriteU8(c.S0 + 0x11, (byte)(0));
                p.WriteU8(c.S0 + 0x6, (byte)(c.A2));
                p.WriteU8(c.S0 + 0x12, (byte)(c.A1));
                p.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                p.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                c.V0 = p.ReadU16(c.S0 + 0x32);
                c.V1 = p.ReadU16(c.S1 + 0x24);
                c.V0 = c.V0 | 0x37;
                c.V1 = c.V1 + 0x1;
                p.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                p.WriteU16(c.S0 + 0x26, (ushort)(c.V1));
                c.S0 = p.ReadU32(c.S0);
            }
            while (c.S0 != 0);
            goto KeepExecuting_1;
            KeepExecuting_0:
            c.S0 = p.ReadU32(c.S1 + 0x7C);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x16A0;
            c.A1 = 0x0;
            c.RA = (uint)0x801AA594;
            // Update: BO1_CheckColliderOffsets runs with the offsets at 0x801816A0, and only the
            // low byte of its result is tested.
            BO1_CheckColliderOffsets(c, m);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0)
            {
                // On a hit the record's +0x16 grows by 2. Explosions are spawned only once,
                // guarded by +0x2E, which is then set to 1.
                c.V0 = p.ReadU16(c.S0 + 0x16);
                c.V0 = c.V0 + 0x2;
                p.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                if (c.V0 != 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    // The spawner gets entity, 1, 2 and 0 in registers, and 0, 3 and 0 in the
                    // outgoing stack slots at +16, +20 and +24.
                    c.A0 = c.S1;
                    c.A1 = 0x1;
                    c.V0 = 0x3;
                    c.A2 = 0x2;
                    c.A3 = 0x0;
                    p.WriteU32(c.SP + 16, 0x0);
                    p.WriteU32(c.SP + 20, c.V0);
                    p.WriteU32(c.SP + 24, 0x0);
                    c.RA = (uint)0x801AA5E0;
                    BO1_EntityExplosionVariantsSpawner(c, m);
                    c.V0 = 0x1;
                    p.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                }
            }
            else
            {
                // Without a hit the word at +0xC grows by 0x400 and is added to +4, so each
                // frame's change in +4 is larger than the last: 0x400, 0x800, 0xC00 from a zero
                // start.
                c.V0 = p.ReadU32(c.S1 + 0xC);
                c.V1 = p.ReadU32(c.S1 + 0x4);
                c.V0 = c.V0 + 0x400;
                c.V1 = c.V1 + c.V0;
                p.WriteU32(c.S1 + 0xC, c.V0);
                p.WriteU32(c.S1 + 0x4, c.V1);
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 0xA);
                c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x16);
                c.A0 = c.V0;
                c.V0 = c.V0 - c.V1;
                // Keeps +0x16 no more than 8 below the old +0xA. With +0xA at 100 and +0x16 at 80
                // the gap is 20, so +0x16 becomes 92.
                c.V0 = ((int)c.V0 < (int)0x9) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = c.A0 - 0x8;
                }
                else
                {
                    c.V0 = c.A0 - 0x8;
                    p.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                }
            }
            // Both point pairs then follow the entity's current +2/+6.
            c.V0 = p.ReadU16(c.S1 + 0x2);
            c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x16);
            p.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 0x2);
            p.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 0x6);
            p.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            // When the new +0xA is below +0x16, the index from +0x64 is passed to the routine
            // whose address is at 0x8003C7B4, and the entity is then destroyed.
            if (c.V0 != 0)
            {
                c.A0 = p.ReadU32(c.S1 + 0x64);
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 0x384C);
                c.RA = (uint)0x801AA674;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = (uint)0x801AA67C;
                DestroyEntity_bo1(c, m);
            }
            KeepExecuting_1:
            c.RA = p.ReadU32(c.SP + 48);
            c.S1 = p.ReadU32(c.SP + 44);
            c.S0 = p.ReadU32(c.SP + 40);
            c.SP = c.SP + 56;
        }

        /// <summary>
        /// Moves the record whose pointer is stored at 0x8006C3B8 by its velocity words, then
        /// probes a point offset by the halfword pair at A0. After the call to 0x801A8D9C, +0 gains
        /// +8 and +4 gains +0xC. V0 is 1 only after a hit whose halved rebound stays above
        /// -0x10000; every other path returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_UnkCollisionFunc5(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - 64;
            p.WriteU32(c.SP + 56, c.S0);
            p.WriteU32(c.SP + 60, c.RA);
            c.S0 = c.A0;
            c.RA = (uint)0x801AA6A8;
            Dispatcher.Call(c, m, 0x801A8D9C);
            c.A1 = 0x80070000;
            c.A1 = p.ReadU32(c.A1 - 0x3C48);
            c.V0 = p.ReadU32(c.A1 + 0x0);
            c.V1 = p.ReadU32(c.A1 + 0x8);
            c.V0 = c.V0 + c.V1;
            p.WriteU32(c.A1 + 0x0, c.V0);
            c.V0 = p.ReadU32(c.A1 + 0x4);
            c.V1 = p.ReadU32(c.A1 + 0xC);
            c.A0 = p.ReadU32(c.A1 + 0xC);
            c.V0 = c.V0 + c.V1;
            // A negative +0xC skips the probe entirely and returns 0.
            if ((int)c.A0 < (int)0x0)
            {
                p.WriteU32(c.A1 + 0x4, c.V0);
            }
            else
            {
                p.WriteU32(c.A1 + 0x4, c.V0);
                // The probe point is the record's +2/+6 plus the two halfwords at A0, each
                // truncated to 16 bits and sign-extended. The routine at 0x8003C7BC fills a result
                // block at SP+0x10.
                c.A2 = c.SP + 0x10;
                c.A3 = 0x0;
                c.A0 = p.ReadU16(c.A1 + 0x2);
                c.A1 = p.ReadU16(c.A1 + 0x6);
                c.V0 = p.ReadU16(c.S0 + 0x0);
                c.V1 = p.ReadU16(c.S0 + 0x2);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 0x3844);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = (uint)0x801AA720;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU32(c.SP + 0x10);
                // Bit 0 of the block's first word marks a hit; without it the result is 0.
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0)
                {
                    c.V0 = 0x0;
                    goto KeepExecuting_0;
                }
                c.V0 = 0x0;
                c.A0 = 0x80070000;
                c.A0 = p.ReadU32(c.A0 - 0x3C48);
                // On a hit the halfword at block offset 0x18 is added to the record's +6. +0xC is
                // negated and halved, rounding toward zero by adding the sign bit before the
                // arithmetic shift.
                c.A1 = p.ReadU16(c.SP + 0x28);
                c.V0 = p.ReadU16(c.A0 + 0x6);
                c.V1 = p.ReadU32(c.A0 + 0xC);
                c.V0 = c.V0 + c.A1;
                c.V1 = 0x0 - c.V1;
                p.WriteU16(c.A0 + 0x6, (ushort)(c.V0));
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = 0xFFFF0000;
                // A velocity of 0x18000 becomes -0xC000, which is above -0x10000, so the result is
                // 1. A velocity of 0x30000 becomes -0x18000, so the result is 0.
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    p.WriteU32(c.A0 + 0xC, c.V1);
                }
                else
                {
                    p.WriteU32(c.A0 + 0xC, c.V1);
                    c.V0 = 0x1;
                    goto KeepExecuting_0;
                }
            }
            c.V0 = 0x0;
            KeepExecuting_0:
            c.RA = p.ReadU32(c.SP + 0x3C);
            c.S0 = p.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 64;
        }
    }
}
