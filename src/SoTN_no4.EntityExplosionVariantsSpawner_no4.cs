/*
 * Spawns and updates short-lived child entities in emulated memory. Two spawners request children
 * from the routine at 0x801CE278 and give each a position, fixed values at +0x26 and +0x28, and
 * table indices in +0x30 and +0x94. The matching update routines read those indices on their first
 * step to initialise the child, then move and count it on later steps until it is destroyed.
 * EntityOlroxDrool_no4 drives a chain of records tied to its entity and spawns one explosion
 * through the first spawner. UnkCollisionFunc5_no4 moves a structure by its velocity words and
 * halves and reverses +0x0C when a probe reports a hit. Every method saves the registers it uses
 * in its own stack frame and restores them before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no4
    {
        /// <summary>
        /// Creates up to (A1 &amp; 0xFF) children of the entity in A0, one x step apart. A2's low
        /// byte goes to each child's +0x30. The fifth argument (caller SP+16) is added to the
        /// parent's y at +0x06. The sixth argument's low byte is the base for +0x94. The seventh
        /// argument's low 16 bits are the x step. Example: parent x 100, A3 0, step 0xFFF0 places
        /// children at 100, 84, 68.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariantsSpawner_no4(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 0x40;
            // SP has already dropped by 0x40, so SP+80, 84 and 88 are the caller's SP+16, 20 and
            // 24, the fifth to seventh arguments.
            c.V1 = p.ReadU32(c.SP + 80);
            p.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A0;
            p.WriteU32(c.SP + 24, c.S0);
            c.S0 = 0;
            p.WriteU32(c.SP + 40, c.S4);
            c.S4 = c.A1;
            p.WriteU32(c.SP + 52, c.S7);
            p.WriteU32(c.SP + 60, c.RA);
            p.WriteU32(c.SP + 56, c.FP);
            p.WriteU32(c.SP + 48, c.S6);
            p.WriteU32(c.SP + 44, c.S5);
            p.WriteU32(c.SP + 32, c.S2);
            p.WriteU32(c.SP + 28, c.S1);
            // FP (parent y plus the fifth argument) and A0 (parent x plus A3) are computed once.
            // Every child shares that y, and only x changes between children.
            c.V0 = p.ReadU16(c.S3 + 6);
            c.S2 = p.ReadU8(c.SP + 84);
            c.FP = c.V0 + c.V1;
            c.V0 = p.ReadU16(c.S3 + 2);
            c.V1 = p.ReadU32(c.SP + 88);
            c.A0 = c.V0 + c.A3;
            // The count is masked to a byte, so it is 0..255. A count of 0 spawns nothing and goes
            // straight to the register restore.
            c.V0 = c.S4 & 0xFF;
            if ((int)c.V0 <= 0)
            {
                c.S7 = c.A2;
            }
            else
            {
                c.S7 = c.A2;
                // S5 = 0x8007A958 and A1 = S5 + 0x1780 = 0x8007C0D8. The pair is passed unchanged
                // on every request.
                c.S5 = 0x80080000;
                c.S5 -= 0x56A8;
                // Shifting left then arithmetic right by 16 sign-extends the low half, so 0xFFF0
                // becomes -16 and the argument's upper bits are ignored.
                c.V0 = c.V1 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 0x1780;
                    c.RA = 0x801D1AA8;
                    // The result in V0 is either zero or the child's base address. Every write
                    // below is relative to that address.
                    Dispatcher.Call(c, m, 0x801CE278);
                    c.A0 = c.V0;
                    // When no child is returned, that slot is skipped, but the index and x still
                    // advance, so later children keep their spacing.
                    if (c.A0 == 0)
                    {
                        c.V0 = 0x14;
                    }
                    else
                    {
                        c.V0 = 0x14;
                        p.WriteU16(c.A0 + 0x26, (ushort)c.V0);
                        c.V0 = 0x801D0000;
                        c.V0 += 0x1C40;
                        p.WriteU32(c.A0 + 0x28, c.V0);
                        c.V0 = c.S7 & 0xFF;
                        p.WriteU16(c.A0 + 0x30, (ushort)c.V0);
                        // +0x94 gets the sixth argument plus the loop index, truncated to a byte.
                        // EntityExplosionVariants_no4 later scales it by 4 to index a word table.
                        c.V0 = c.S2 + c.S0;
                        p.WriteU8(c.A0 + 0x94, (byte)c.V0);
                        c.V0 = c.S2 + c.S0;
                        // The same sum, doubled and not masked, indexes a halfword table at
                        // 0x8018234C. The halfword is written to both +0x1A and +0x1C.
                        c.V0 = c.V0 << 1;
                        p.WriteU16(c.A0 + 0x02, (ushort)c.S1);
                        p.WriteU16(c.A0 + 0x06, (ushort)c.FP);
                        c.At = 0x80180000;
                        c.At += c.V0;
                        c.V1 = p.ReadU16(c.At + 0x234C);
                        c.V0 = 3;
                        p.WriteU8(c.A0 + 0x19, (byte)c.V0);
                        p.WriteU16(c.A0 + 0x1A, (ushort)c.V1);
                        p.WriteU16(c.A0 + 0x1C, (ushort)c.V1);
                        c.V0 = p.ReadU16(c.S3 + 0x24);
                        c.V0 += 1;
                        p.WriteU16(c.A0 + 0x24, (ushort)c.V0);
                    }
                    c.S0 += 1;
                    c.V0 = c.S4 & 0xFF;
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.S1 += c.S6;
                }
                c.S1 += c.S6;
            }
            // Registers come back from the slots they were saved to before the 0x40-byte frame is
            // released, so the caller sees S0–S7, FP and RA as they were.
            c.RA = p.ReadU32(c.SP + 60);
            c.FP = p.ReadU32(c.SP + 56);
            c.S7 = p.ReadU32(c.SP + 52);
            c.S6 = p.ReadU32(c.SP + 48);
            c.S5 = p.ReadU32(c.SP + 44);
            c.S4 = p.ReadU32(c.SP + 40);
            c.S3 = p.ReadU32(c.SP + 36);
            c.S2 = p.ReadU32(c.SP + 32);
            c.S1 = p.ReadU32(c.SP + 28);
            c.S0 = p.ReadU32(c.SP + 24);
            c.SP += 0x40;
        }

        /// <summary>
        /// Same batch pattern as the explosion spawner, but children get 0x15 at +0x26 and
        /// 0x801D1D30 at +0x28. The fifth argument (caller SP+16) is the y offset and the seventh
        /// (caller SP+24) is the x step. A2 and the sixth argument are not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuffSpawner_no4(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 0x38;
            // This frame is 0x38 bytes, so the fifth argument sits at SP+72 and the seventh at
            // SP+80.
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
            c.V0 = c.S3 & 0xFF;
            if ((int)c.V0 <= 0)
            {
                c.S0 = 0;
            }
            else
            {
                c.S0 = 0;
                c.S4 = 0x80080000;
                c.S4 -= 0x56A8;
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 0x1780;
                    c.RA = 0x801D1BC8;
                    Dispatcher.Call(c, m, 0x801CE278);
                    c.V1 = c.V0;
                    if (c.V1 == 0)
                    {
                        c.V0 = 0x15;
                    }
                    else
                    {
                        c.V0 = 0x15;
                        p.WriteU16(c.V1 + 0x26, (ushort)c.V0);
                        c.V0 = 0x801D0000;
                        c.V0 += 0x1D30;
                        p.WriteU32(c.V1 + 0x28, c.V0);
                        p.WriteU16(c.V1 + 0x02, (ushort)c.S1);
                        p.WriteU16(c.V1 + 0x06, (ushort)c.S6);
                        // +0x30 gets the child's index in the batch (0, 1, 2...), which
                        // EntityGreyPuff_no4 uses to select its table entries.
                        p.WriteU16(c.V1 + 0x30, (ushort)c.S0);
                        c.V0 = p.ReadU16(c.S2 + 0x24);
                        c.V0 += 1;
                        p.WriteU16(c.V1 + 0x24, (ushort)c.V0);
                    }
                    c.S0 += 1;
                    c.V0 = c.S3 & 0xFF;
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.S1 += c.S5;
                }
                c.S1 += c.S5;
            }
            c.RA = p.ReadU32(c.SP + 52);
            c.S6 = p.ReadU32(c.SP + 48);
            c.S5 = p.ReadU32(c.SP + 44);
            c.S4 = p.ReadU32(c.SP + 40);
            c.S3 = p.ReadU32(c.SP + 36);
            c.S2 = p.ReadU32(c.SP + 32);
            c.S1 = p.ReadU32(c.SP + 28);
            c.S0 = p.ReadU32(c.SP + 24);
            c.SP += 0x38;
        }

        /// <summary>
        /// Two-phase update keyed by +0x2C. Step 0 initialises the child from tables indexed by
        /// +0x94 and +0x30, which the spawner set. Every later step increments the counter at
        /// +0x52, subtracts +0x0C from +0x04, and destroys the entity once the counter passes a
        /// per-+0x30 limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariants_no4(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 0x18;
            c.A2 = c.A0;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = p.ReadU16(c.A2 + 0x2C);
            if (c.V0 == 0)
            {
                c.A0 = 0x0C000000;
                c.A0 |= 0x2000;
                c.V0 = p.ReadU8(c.A2 + 0x94);
                c.V1 = p.ReadU16(c.A2 + 0x2C);
                // +0x94 times 4 indexes the word table at 0x80182384. That word becomes +0x0C,
                // which is subtracted from +0x04 on each later step.
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At += c.V0;
                c.A1 = p.ReadU32(c.At + 0x2384);
                c.V1 += 1;
                p.WriteU32(c.A2 + 0x34, c.A0);
                c.A0 = p.ReadU16(c.A2 + 0x30);
                c.V0 = 0x8195;
                p.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                c.V0 = 0x2;
                p.WriteU16(c.A2 + 0x54, (ushort)c.V0);
                p.WriteU32(c.A2 + 0x0C, c.A1);
                c.At = 0x80180000;
                c.At += c.A0;
                // +0x30 indexes the byte table at 0x8018239C without scaling, and the byte seeds
                // +0x56.
                c.A0 = p.ReadU8(c.At + 0x239C);
                c.V0 = 0x00000010;
                p.WriteU8(c.A2 + 0x18, (byte)c.V0);
                // +0x2C was 0 and becomes 1, so this initialisation runs only once.
                p.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
                p.WriteU16(c.A2 + 0x56, (ushort)c.A0);
            }
            else
            {
                c.A0 = 0x0C000000;
                c.V0 = p.ReadU16(c.A2 + 0x52);
                c.A0 = p.ReadU32(c.A2 + 0x0C);
                // The counter is stored before it is re-read, so the parity test and limit test
                // both see the new value.
                c.V0 += 1;
                p.WriteU16(c.A2 + 0x52, (ushort)c.V0);
                c.V0 = p.ReadU32(c.A2 + 0x04);
                c.V1 = p.ReadU16(c.A2 + 0x52);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 0x00000001;
                p.WriteU32(c.A2 + 0x04, c.V0);
                // +0x56 advances only when the counter is even, i.e. every second step (counts 2,
                // 4, 6...).
                if (c.V1 == 0)
                {
                    c.V0 = p.ReadU16(c.A2 + 0x56);
                    c.V0 += 1;
                    p.WriteU16(c.A2 + 0x56, (ushort)c.V0);
                }
                c.V0 = p.ReadU16(c.A2 + 0x30);
                // The counter is sign-extended, while the limit from 0x801823A0 + (+0x30)*2 is
                // zero-extended. The entity is destroyed when limit < counter, so a limit of 10
                // ends it on the step that makes the counter 11.
                c.V1 = (uint)(short)p.ReadU16(c.A2 + 0x52);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = p.ReadU16(c.At + 0x23A0);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = c.A2;
                    c.RA = 0x801D1D20;
                    DestroyEntity_no4(c, m);
                }
            }
            c.RA = p.ReadU32(c.SP + 16);
            c.SP += 0x18;
        }

        /// <summary>
        /// Same two-phase pattern as EntityExplosionVariants_no4, keyed only by +0x30, with a fixed
        /// lifetime instead of a table limit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuff_no4(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 0x18;
            c.A1 = c.A0;
            p.WriteU32(c.SP + 16, c.RA);
            c.V0 = p.ReadU16(c.A1 + 0x2C);
            if (c.V0 == 0)
            {
                c.V0 = 0x0C000000;
                c.V0 |= 0x2000;
                p.WriteU32(c.A1 + 0x34, c.V0);
                c.V0 = 0x8195;
                p.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                c.V0 = 0x5;
                p.WriteU16(c.A1 + 0x54, (ushort)c.V0);
                c.V0 = 0x1;
                p.WriteU16(c.A1 + 0x56, (ushort)c.V0);
                c.V0 = 0x00000010;
                p.WriteU8(c.A1 + 0x18, (byte)c.V0);
                c.V0 = p.ReadU16(c.A1 + 0x30);
                c.V1 = 0x3;
                p.WriteU8(c.A1 + 0x19, (byte)c.V1);
                c.V1 = p.ReadU16(c.A1 + 0x30);
                // +0x30 doubled indexes the halfword table at 0x8018235C, written to +0x1A and
                // +0x1C. +0x30 times 4 indexes the word table at 0x8018236C, written to +0x0C.
                // Consecutive spawner indices therefore pick consecutive entries.
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = p.ReadU16(c.At + 0x235C);
                c.V1 = c.V1 << 2;
                p.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
                p.WriteU16(c.A1 + 0x1C, (ushort)c.V0);
                c.V0 = p.ReadU16(c.A1 + 0x2C);
                c.At = 0x80180000;
                c.At += c.V1;
                c.V1 = p.ReadU32(c.At + 0x236C);
                c.V0 += 1;
                p.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
                p.WriteU32(c.A1 + 0x0C, c.V1);
            }
            else
            {
                c.V0 = 0x0C000000;
                c.V0 = p.ReadU16(c.A1 + 0x52);
                c.A0 = p.ReadU32(c.A1 + 0x0C);
                c.V0 += 1;
                p.WriteU16(c.A1 + 0x52, (ushort)c.V0);
                c.V0 = p.ReadU32(c.A1 + 0x04);
                c.V1 = p.ReadU16(c.A1 + 0x52);
                c.V0 = c.V0 - c.A0;
                c.V1 = c.V1 & 0x00000001;
                p.WriteU32(c.A1 + 0x04, c.V0);
                if (c.V1 == 0)
                {
                    c.V0 = p.ReadU16(c.A1 + 0x56);
                    c.V0 += 1;
                    p.WriteU16(c.A1 + 0x56, (ushort)c.V0);
                }
                // The signed counter is compared with 37, so the entity is destroyed on the step
                // where the incremented counter reaches 37 or more.
                c.V0 = (uint)(short)p.ReadU16(c.A1 + 0x52);
                c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = c.A1;
                    c.RA = 0x801D1E14;
                    DestroyEntity_no4(c, m);
                }
            }
            c.RA = p.ReadU32(c.SP + 16);
            c.SP += 0x18;
        }

        /// <summary>
        /// Behaviour keyed by +0x2C. Step 0 initialises the entity and gets a handle from the
        /// routine whose address is stored at 0x8003C7B8. Unless the handle is -1, it then seeds
        /// every record in a chain of 52-byte records. Step 1 updates only the first record against
        /// the entity's position, spawns one explosion on the first collider hit, and finally
        /// releases the handle and destroys the entity. Other steps do nothing here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOlroxDrool_no4(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 0x38;
            p.WriteU32(c.SP + 44, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 48, c.RA);
            p.WriteU32(c.SP + 40, c.S0);
            c.V1 = p.ReadU16(c.S1 + 0x2C);
            if (c.V1 == 0)
            {
                c.V0 = 1;
                c.A0 = 0x80180000;
                c.A0 += 0x0BA4;
                c.RA = 0x801D1E68;
                InitializeEntity_no4(c, m);
                c.A0 = 0x2;
                c.V0 = 0x80040000;
                // The handle routine is called with A0 = 2 and A1 = 1. Only the low 16 bits of its
                // result are kept, sign-extended.
                c.V0 = p.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x1;
                c.RA = 0x801D1E80;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                // A result of -1 leaves +0x64, +0x7C, +0x34 and every record untouched.
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    // The shifts and adds compute handle*52 as ((h*3)*4 + h)*4. Handle 2 gives
                    // 104, so the first record is at 0x80086FEC + 104 = 0x80087054.
                    c.V0 = c.A0 << 1;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 += 0x6FEC;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = p.ReadU32(c.S1 + 0x34);
                    c.V1 = 0x00800000;
                    // +0x64 keeps the handle for the release call in step 1, and +0x7C keeps the
                    // first record's address. Bit 0x00800000 is ORed into +0x34, leaving its other
                    // bits as they were.
                    p.WriteU32(c.S1 + 0x64, c.A0);
                    p.WriteU16(c.S1 + 0x3C, (ushort)0x0);
                    p.WriteU32(c.S1 + 0x7C, c.S0);
                    c.V0 |= c.V1;
                    p.WriteU32(c.S1 + 0x34, c.V0);
                    if (c.S0 != 0)
                    {
                        c.A0 = 0x40;
                        c.A2 = 0xFF;
                        c.A1 = 0x10;
                        // Each record's first word holds the next record's address, and the walk
                        // ends at zero. Every record gets the entity's x at +0x08/+0x14, its y at
                        // +0x0A/+0x16, 0x37 ORed into +0x32, and the entity's +0x24 plus 1 at
                        // +0x26.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = p.ReadU16(c.S1 + 0x02);
                            p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            p.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S1 + 0x06);
                            p.WriteU8(c.S0 + 0x04, (byte)c.A0);
                            p.WriteU8(c.S0 + 0x10, (byte)0x0);
                            p.WriteU8(c.S0 + 0x05, (byte)c.A0);
                            p.WriteU8(c.S0 + 0x11, (byte)0x0);
                            p.WriteU8(c.S0 + 0x06, (byte)c.A2);
                            p.WriteU8(c.S0 + 0x12, (byte)c.A1);
                            p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                            p.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 0x32);
                            c.V1 = p.ReadU16(c.S1 + 0x24);
                            c.V0 |= 0x00000037;
                            c.V1 += 1;
                            p.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            p.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                            c.S0 = p.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                }
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.S0 = p.ReadU32(c.S1 + 0x7C);
                    c.A0 = 0x80180000;
                    c.A0 += 0x23A8;
                    c.A1 = 0x0;
                    c.RA = 0x801D1F54;
                    // The collider check gets A0 = 0x801823A8 and A1 = 0. Only the low byte of its
                    // result picks the branch.
                    CheckColliderOffsets_no4(c, m);
                    c.V0 = c.V0 & 0xFF;
                    if (c.V0 != 0)
                    {
                        c.V0 = p.ReadU16(c.S0 + 0x16);
                        c.V0 += 0x2;
                        p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                        // +0x2E is 0 until the first hit. The spawn below then sets it to 1, so
                        // later hits only add 2 to +0x16.
                        c.V0 = p.ReadU16(c.S1 + 0x2E);
                        if (c.V0 != 0)
                        {
                            c.A0 = c.S1;
                        }
                        else
                        {
                            c.A0 = c.S1;
                            c.A1 = 0x1;
                            c.V0 = 0x3;
                            c.A2 = 0x2;
                            c.A3 = 0x0;
                            // The stack words are the spawner's fifth to seventh arguments: y
                            // offset 0, +0x94 base 3, x step 0. Together with A1 = 1 and A2 = 2,
                            // this spawns one child at the entity's position with +0x94 = 3 and
                            // +0x30 = 2.
                            p.WriteU32(c.SP + 16, 0x0);
                            p.WriteU32(c.SP + 20, c.V0);
                            p.WriteU32(c.SP + 24, 0x0);
                            c.RA = 0x801D1FA0;
                            EntityExplosionVariantsSpawner_no4(c, m);
                            c.V0 = 0x1;
                            p.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        // Without a hit, +0x0C grows by 0x400 and the new value is added to +0x04.
                        // Starting from +0x0C = 0, +0x04 grows by 0x400, 0x800, 0xC00...
                        c.V0 = p.ReadU32(c.S1 + 0x0C);
                        c.V1 = p.ReadU32(c.S1 + 0x04);
                        c.V0 += 0x400;
                        c.V1 += c.V0;
                        p.WriteU32(c.S1 + 0x0C, c.V0);
                        p.WriteU32(c.S1 + 0x04, c.V1);
                        // If +0x0A exceeds +0x16 by 9 or more, +0x16 is set to +0x0A - 8. For
                        // example, 100 and 90 give 92, while 100 and 95 are left unchanged.
                        c.V0 = (uint)(short)p.ReadU16(c.S0 + 0x0A);
                        c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x16);
                        c.A0 = c.V0;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.A0 - 0x8;
                        }
                        else
                        {
                            c.V0 = c.A0 - 0x8;
                            p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                        }
                    }
                    // The record's +0x16 is read before these writes and is not changed by them.
                    // Only x and +0x0A are refreshed from the entity.
                    c.V0 = p.ReadU16(c.S1 + 0x02);
                    c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x16);
                    p.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 0x02);
                    p.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 0x06);
                    p.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
                    // Both values are compared as signed 16-bit. When the entity's y is less than
                    // the record's +0x16, the handle in +0x64 goes to the routine stored at
                    // 0x8003C7B4, and then the entity is destroyed.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = p.ReadU32(c.S1 + 0x64);
                        c.V0 = 0x80040000;
                        c.V0 = p.ReadU32(c.V0 - 0x384C);
                        c.RA = 0x801D2034;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.S1;
                        c.RA = 0x801D203C;
                        DestroyEntity_no4(c, m);
                    }
                }
            }
            c.RA = p.ReadU32(c.SP + 48);
            c.S1 = p.ReadU32(c.SP + 44);
            c.S0 = p.ReadU32(c.SP + 40);
            c.SP += 0x38;
        }

        /// <summary>
        /// Calls FallEntity_no4 with A0, then works on the structure whose address is stored at
        /// 0x8006C3B8. It adds +0x08 to +0x00 and +0x0C to +0x04. When +0x0C is not negative, it
        /// probes a point built from that structure and the two offset halfwords at A0. V0 is 1
        /// only on a hit that leaves a small reversed +0x0C; otherwise it is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc5_no4(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            c.SP -= 0x40;
            p.WriteU32(c.SP + 56, c.S0);
            p.WriteU32(c.SP + 60, c.RA);
            c.S0 = c.A0;
            c.RA = 0x801D2068;
            FallEntity_no4(c, m);
            c.A1 = 0x80070000;
            c.A1 = p.ReadU32(c.A1 - 0x3C48);
            c.V0 = p.ReadU32(c.A1);
            c.V1 = p.ReadU32(c.A1 + 0x8);
            c.V0 += c.V1;
            p.WriteU32(c.A1, c.V0);
            c.V0 = p.ReadU32(c.A1 + 0x4);
            c.V1 = p.ReadU32(c.A1 + 0xC);
            c.A0 = p.ReadU32(c.A1 + 0xC);
            c.V0 += c.V1;
            // +0x0C is tested as it was before the add. A negative value returns 0 without
            // probing.
            if ((int)c.A0 < 0)
            {
                p.WriteU32(c.A1 + 0x4, c.V0);
                c.V0 = 0x00000000;
            }
            else
            {
                p.WriteU32(c.A1 + 0x4, c.V0);
                // A2 points to a result buffer at SP+0x10 in this frame. A0 and A1 are the
                // halfwords at +0x02 and +0x06 plus the offsets at A0 and A0+2, each truncated to
                // signed 16-bit.
                c.A2 = c.SP + 0x10;
                c.A3 = 0x0;
                c.A0 = p.ReadU16(c.A1 + 0x2);
                c.A1 = p.ReadU16(c.A1 + 0x6);
                c.V0 = p.ReadU16(c.S0);
                c.V1 = p.ReadU16(c.S0 + 0x2);
                c.A0 += c.V0;
                c.A1 += c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 0x3844);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801D20E0;
                Dispatcher.Call(c, m, c.V0);
                // The probe routine's address is read from 0x8003C7BC. Bit 0 of the buffer's first
                // word selects the hit path.
                c.V0 = p.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x00000001;
                if (c.V0 == 0)
                {
                    c.V0 = 0x00000000;
                }
                else
                {
                    c.V0 = 0x00000000;
                    c.A0 = 0x80070000;
                    c.A0 = p.ReadU32(c.A0 - 0x3C48);
                    // On a hit, the halfword at SP+0x28 (buffer offset 0x18) is added to +0x06.
                    c.A1 = p.ReadU16(c.SP + 0x28);
                    c.V0 = p.ReadU16(c.A0 + 0x6);
                    c.V1 = p.ReadU32(c.A0 + 0xC);
                    c.V0 += c.A1;
                    // Negating, adding the sign bit, then shifting arithmetically halves toward
                    // zero. For example, +0x0C = 0x30000 becomes -0x18000, and 0x10000 becomes
                    // -0x8000.
                    c.V1 = 0 - c.V1;
                    p.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                    c.V0 = c.V1 >> 31;
                    c.V1 += c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = 0xFFFF0000;
                    // The return is 1 only if the new +0x0C is greater than -0x10000. So -0x8000
                    // returns 1 and -0x18000 returns 0.
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    p.WriteU32(c.A0 + 0xC, c.V1);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x00000000;
                    }
                    else
                    {
                        c.V0 = 0x00000001;
                    }
                }
            }
            c.RA = p.ReadU32(c.SP + 60);
            c.S0 = p.ReadU32(c.SP + 56);
            c.SP += 0x40;
        }
    }
}
