/*
 * Per-entity routines that work on an emulated register set (CpuContext) and memory (PSMemory),
 * reading and writing entity records at fixed byte offsets. Each routine saves the registers it
 * reuses on the emulated stack and restores them before returning. Two spawners allocate child
 * entities in a loop and stamp each child with a value at +38, a fixed address at +40, a position
 * stepped along x, and an index. EntityExplosionVariants_no1 and EntityGreyPuff_no1 set a child up
 * while its state at +44 is 0; after that they move it every call, advance its +86 counter and
 * destroy it when a frame counter passes a limit. EntityOlroxDrool_no1 gets a chain of linked
 * records through a dispatched call, keeps the chain pinned to its own position, and runs the
 * explosion spawner once on collision. UnkCollisionFunc5_no1 moves a globally referenced entity by
 * its velocity and reports in V0 whether it landed with a small rebound.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        /// <summary>
        /// Spawns A1&amp;255 children of the parent in A0. Each child's x is the parent x plus A3
        /// plus a per-child step, and its y is the parent y plus the first stack argument. Each
        /// child gets A2's low byte at +48 and an index that starts at the second stack argument
        /// and rises by one per child.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariantsSpawner_no1(CpuContext c, IMemory m)
        {
            // The typed Read/Write helpers need PSMemory, so passing any other IMemory throws
            // InvalidCastException here.
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 64u;
            // With a 64-byte frame, SP+80, +84 and +88 are the caller's SP+16, +20 and +24, which
            // hold the y offset, the starting index byte and the x step.
            c.V1 = a.ReadU32(c.SP + 80u);
            // The saved registers are reloaded at the end, so the caller's S0–S7, FP and RA come
            // back unchanged.
            a.WriteU32(c.SP + 36u, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = 0u;
            a.WriteU32(c.SP + 40u, c.S4);
            c.S4 = c.A1;
            a.WriteU32(c.SP + 52u, c.S7);
            a.WriteU32(c.SP + 60u, c.RA);
            a.WriteU32(c.SP + 56u, c.FP);
            a.WriteU32(c.SP + 48u, c.S6);
            a.WriteU32(c.SP + 44u, c.S5);
            a.WriteU32(c.SP + 32u, c.S2);
            a.WriteU32(c.SP + 28u, c.S1);
            c.V0 = a.ReadU16(c.S3 + 6u);
            c.S2 = a.ReadU8(c.SP + 84u);
            c.FP = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S3 + 2u);
            c.V1 = a.ReadU32(c.SP + 88u);
            // A0 becomes the first child's x: the parent halfword at +2 plus the x offset in A3.
            c.A0 = c.V0 + c.A3;
            // The count is masked to a byte, so it ranges from 0 to 255 and the signed test skips
            // the loop only when it is 0.
            c.V0 = c.S4 & 255u;
            if ((int)c.V0 <= 0)
            {
                c.S7 = c.A2;
            }
            else
            {
                c.S7 = c.A2;
                // S5 is a fixed base address. AllocEntity_no1 receives it in A0 and S5+6016 in A1
                // as the range to search.
                c.S5 = 2148007936u;
                c.S5 = c.S5 - 22184u;
                c.V0 = c.V1 << 16;
                // The step is the sign-extended low 16 bits of the third stack argument, so 0xFFF8
                // moves each later child 8 to the left.
                c.S6 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016u;
                    c.RA = 2149351928u;
                    AllocEntity_no1(c, m);
                    // A zero result skips the field writes but still advances the counter, so a
                    // failed allocation gives fewer children instead of a retry.
                    c.A0 = c.V0;
                    if (c.A0 == 0u)
                    {
                        c.V0 = 20u;
                    }
                    else
                    {
                        c.V0 = 20u;
                        a.WriteU16(c.A0 + 38u, (ushort)c.V0);
                        c.V0 = 2149384192u;
                        c.V0 = c.V0 - 31856u;
                        a.WriteU32(c.A0 + 40u, c.V0);
                        // The child's +48 takes A2's low byte, and its +148 byte takes the running
                        // index S2+S0, truncated to 8 bits.
                        c.V0 = c.S7 & 255u;
                        a.WriteU16(c.A0 + 48u, (ushort)c.V0);
                        c.V0 = c.S2 + c.S0;
                        a.WriteU8(c.A0 + 148u, (byte)c.V0);
                        c.V0 = c.S2 + c.S0;
                        // The doubled index selects a halfword in the table at 2149056512+9116.
                        // For example, index 3 reads offset 9122, and the value goes to both +26
                        // and +28.
                        c.V0 = c.V0 << 1;
                        a.WriteU16(c.A0 + 2u, (ushort)c.S1);
                        a.WriteU16(c.A0 + 6u, (ushort)c.FP);
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V1 = a.ReadU16(c.At + 9116u);
                        c.V0 = 3u;
                        a.WriteU8(c.A0 + 25u, (byte)c.V0);
                        a.WriteU16(c.A0 + 26u, (ushort)c.V1);
                        a.WriteU16(c.A0 + 28u, (ushort)c.V1);
                        // The child's +36 is the parent's +36 plus one, truncated to 16 bits, so
                        // 65535 wraps to 0.
                        c.V0 = a.ReadU16(c.S3 + 36u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.A0 + 36u, (ushort)c.V0);
                    }
                    // The loop runs exactly count times. With parent x 100, A3 4 and step 8, three
                    // children get x 104, 112 and 120.
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S4 & 255u;
                    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + c.S6;
                }
                c.S1 = c.S1 + c.S6;
            }
            // The saved registers are restored in the same slots they were written to, and then
            // the 64-byte frame is released.
            c.RA = a.ReadU32(c.SP + 60u);
            c.FP = a.ReadU32(c.SP + 56u);
            c.S7 = a.ReadU32(c.SP + 52u);
            c.S6 = a.ReadU32(c.SP + 48u);
            c.S5 = a.ReadU32(c.SP + 44u);
            c.S4 = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 64u;
        }
        /// <summary>
        /// Like the explosion spawner, except each child gets 21 at +38, a different fixed address
        /// at +40, and its own loop index at +48. EntityGreyPuff_no1 uses that +48 index to choose
        /// its table entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuffSpawner_no1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 56u;
            // With a 56-byte frame, SP+72 is the caller's SP+16 and holds the y offset. The
            // caller's SP+20 is never read here.
            c.V1 = a.ReadU32(c.SP + 72u);
            a.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 24u, c.S0);
            a.WriteU32(c.SP + 52u, c.RA);
            a.WriteU32(c.SP + 48u, c.S6);
            a.WriteU32(c.SP + 44u, c.S5);
            a.WriteU32(c.SP + 40u, c.S4);
            a.WriteU32(c.SP + 36u, c.S3);
            a.WriteU32(c.SP + 28u, c.S1);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = a.ReadU16(c.S2 + 2u);
            // SP+80 is the caller's SP+24, the x step. It is sign-extended from 16 bits into S5
            // below.
            c.V1 = a.ReadU32(c.SP + 80u);
            c.A0 = c.V0 + c.A3;
            c.V0 = c.S3 & 255u;
            // The count is A1's low byte, so only a count of 0 skips the loop.
            if ((int)c.V0 <= 0)
            {
                c.S0 = 0u;
            }
            else
            {
                c.S0 = 0u;
                c.S4 = 2148007936u;
                c.S4 = c.S4 - 22184u;
                c.V0 = c.V1 << 16;
                c.S5 = (uint)((int)c.V0 >> 16);
                c.S1 = c.A0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016u;
                    c.RA = 2149352216u;
                    AllocEntity_no1(c, m);
                    // The child pointer is kept in V1 because V0 is reused as scratch for the
                    // field values.
                    c.V1 = c.V0;
                    if (c.V1 == 0u)
                    {
                        c.V0 = 21u;
                    }
                    else
                    {
                        c.V0 = 21u;
                        a.WriteU16(c.V1 + 38u, (ushort)c.V0);
                        c.V0 = 2149384192u;
                        c.V0 = c.V0 - 31616u;
                        a.WriteU32(c.V1 + 40u, c.V0);
                        a.WriteU16(c.V1 + 2u, (ushort)c.S1);
                        a.WriteU16(c.V1 + 6u, (ushort)c.S6);
                        // The index S0 runs 0, 1, 2… across the children of one call.
                        a.WriteU16(c.V1 + 48u, (ushort)c.S0);
                        c.V0 = a.ReadU16(c.S2 + 36u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.V1 + 36u, (ushort)c.V0);
                    }
                    // The loop control matches the explosion spawner: S0 counts up to the count,
                    // and x advances by S5 per child.
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S3 & 255u;
                    c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + c.S5;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.RA = a.ReadU32(c.SP + 52u);
            c.S6 = a.ReadU32(c.SP + 48u);
            c.S5 = a.ReadU32(c.SP + 44u);
            c.S4 = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 56u;
        }
        /// <summary>
        /// Runs one explosion child per call. State 0 sets it up from tables chosen by +148 and
        /// +48. Later calls move y at +4 by the velocity at +12, count frames at +82, and destroy
        /// the entity once the count passes its lifetime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariants_no1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            // Only state 0 runs setup. Setup bumps +44 to 1, so later calls take the update path.
            c.V0 = a.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u)
            {
                c.A0 = 201326592u;
            }
            else
            {
                c.A0 = 201326592u;
                c.A0 = c.A0 | 8192u;
                // The +148 index times 4 selects a word in the table at 2149056512+9172. That word
                // becomes the per-frame velocity at +12.
                c.V0 = a.ReadU8(c.A2 + 148u);
                c.V1 = a.ReadU16(c.A2 + 44u);
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 9172u);
                c.V1 = c.V1 + 1u;
                a.WriteU32(c.A2 + 52u, c.A0);
                // The +48 byte indexes a byte table at 2149056512+9196, which gives the starting
                // value of +86.
                c.A0 = a.ReadU16(c.A2 + 48u);
                c.V0 = 33173u;
                a.WriteU16(c.A2 + 22u, (ushort)c.V0);
                c.V0 = 2u;
                a.WriteU16(c.A2 + 84u, (ushort)c.V0);
                a.WriteU32(c.A2 + 12u, c.A1);
                c.At = 2149056512u;
                c.At = c.At + c.A0;
                c.A0 = a.ReadU8(c.At + 9196u);
                c.V0 = 16u;
                a.WriteU8(c.A2 + 24u, (byte)c.V0);
                a.WriteU16(c.A2 + 44u, (ushort)c.V1);
                a.WriteU16(c.A2 + 86u, (ushort)c.A0);
                goto L0;
            }
            // The frame counter at +82 increments, and the 32-bit y at +4 decreases by +12 on
            // every update.
            c.V0 = a.ReadU16(c.A2 + 82u);
            c.A0 = a.ReadU32(c.A2 + 12u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.A2 + 82u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.A2 + 4u);
            c.V1 = a.ReadU16(c.A2 + 82u);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1u;
            // +86 advances only when the new count is even, which is every second update.
            if (c.V1 != 0u)
            {
                a.WriteU32(c.A2 + 4u, c.V0);
            }
            else
            {
                a.WriteU32(c.A2 + 4u, c.V0);
                c.V0 = a.ReadU16(c.A2 + 86u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A2 + 86u, (ushort)c.V0);
            }
            // The lifetime is a halfword from the table at 2149056512+9200, indexed by +48 times
            // 2. For example, a lifetime of 10 destroys the entity on the update where the count
            // becomes 11.
            c.V0 = a.ReadU16(c.A2 + 48u);
            c.V1 = (uint)(short)a.ReadU16(c.A2 + 82u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 9200u);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = c.A2;
                c.RA = 2149352560u;
                DestroyEntity_no1(c, m);
            }
        L0:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Runs one grey puff per call. It has the same setup and update shape as the explosion
        /// variant, but its +84 is 5, its +86 starts at 1, its tables are indexed by +48, and its
        /// lifetime is fixed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuff_no1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A1 + 44u);
            if (c.V0 != 0u)
            {
                c.V0 = 201326592u;
            }
            else
            {
                c.V0 = 201326592u;
                c.V0 = c.V0 | 8192u;
                a.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = 33173u;
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.V0 = 5u;
                a.WriteU16(c.A1 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.A1 + 86u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = a.ReadU16(c.A1 + 48u);
                c.V1 = 3u;
                a.WriteU8(c.A1 + 25u, (byte)c.V1);
                c.V1 = a.ReadU16(c.A1 + 48u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                // The +48 index selects a halfword from the table at base+9132, stored to both +26
                // and +28, and a word from the table at base+9148, stored as the velocity at +12.
                c.V0 = a.ReadU16(c.At + 9132u);
                c.V1 = c.V1 << 2;
                a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                a.WriteU16(c.A1 + 28u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A1 + 44u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = a.ReadU32(c.At + 9148u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                a.WriteU32(c.A1 + 12u, c.V1);
                goto L0;
            }
            c.V0 = a.ReadU16(c.A1 + 82u);
            c.A0 = a.ReadU32(c.A1 + 12u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.A1 + 82u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.A1 + 4u);
            c.V1 = a.ReadU16(c.A1 + 82u);
            // As in the explosion variant, y at +4 drops by +12 every update, and +86 rises on
            // even frame counts.
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u)
            {
                a.WriteU32(c.A1 + 4u, c.V0);
            }
            else
            {
                a.WriteU32(c.A1 + 4u, c.V0);
                c.V0 = a.ReadU16(c.A1 + 86u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 86u, (ushort)c.V0);
            }
            // The count is compared as a signed 16-bit value. A puff is destroyed on the update
            // where the count reaches 37.
            c.V0 = (uint)(short)a.ReadU16(c.A1 + 82u);
            c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = c.A1;
                c.RA = 2149352804u;
                DestroyEntity_no1(c, m);
            }
        L0:
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// A state machine on +44. State 0 initialises the entity and builds a chain of records
        /// attached to it. State 1 updates that chain every call. Any other state returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOlroxDrool_no1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 44u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48u, c.RA);
            a.WriteU32(c.SP + 40u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L1;
                }
                goto L0;
            }
            // InitializeEntity_no1 gets the address 2149056512+2384.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2384u;
            c.RA = 2149352888u;
            InitializeEntity_no1(c, m);
            // Calls the function whose pointer is stored at 2147745792-14408, with A0=2 and A1=1.
            // Its result is treated as a signed 16-bit index, and -1 ends initialisation early.
            c.A0 = 2u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149352912u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L1;
            }
            // The shifts and adds compute index times 52 ((2a+a)·4+a, then ·4). For example, index
            // 3 gives offset 156 from 2148007936+28652.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            // The index is kept at +100 for the release call later, the first record goes to +124,
            // and flag bit 8388608 is ORed into +52.
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU16(c.S1 + 60u, (ushort)0);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                a.WriteU32(c.S1 + 52u, c.V0);
                goto L1;
            }
            a.WriteU32(c.S1 + 52u, c.V0);
            c.A0 = 64u;
            c.A2 = 255u;
            c.A1 = 16u;
            // Walks the linked list through each record's first word until it reaches 0. Each
            // record gets the entity's x at +8 and +20, its y at +10 and +22, fixed bytes at +4 to
            // +6 and +16 to +18, and the entity's +36 plus one at +38.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S1 + 2u);
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 6u);
                a.WriteU8(c.S0 + 4u, (byte)c.A0);
                a.WriteU8(c.S0 + 16u, (byte)0);
                a.WriteU8(c.S0 + 5u, (byte)c.A0);
                a.WriteU8(c.S0 + 17u, (byte)0);
                a.WriteU8(c.S0 + 6u, (byte)c.A2);
                a.WriteU8(c.S0 + 18u, (byte)c.A1);
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 50u);
                c.V1 = a.ReadU16(c.S1 + 36u);
                c.V0 = c.V0 | 55u;
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                a.WriteU16(c.S0 + 38u, (ushort)c.V1);
                c.S0 = a.ReadU32(c.S0);
            }
            while (c.S0 != 0u);
            goto L1;
        L0:
            c.S0 = a.ReadU32(c.S1 + 124u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9208u;
            c.A1 = 0u;
            c.RA = 2149353124u;
            CheckColliderOffsets_no1(c, m);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u)
            {
                // On collision, the record's +22 moves down by 2. The spawner is called only while
                // +46 is 0, and +46 is then set to 1, so it fires once.
                c.V0 = a.ReadU16(c.S0 + 22u);
                c.V0 = c.V0 + 2u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    // Spawner arguments: one child, A2=2, zero x and y offsets, starting index 3
                    // and a zero step.
                    c.A0 = c.S1;
                    c.A1 = 1u;
                    c.V0 = 3u;
                    c.A2 = 2u;
                    c.A3 = 0u;
                    a.WriteU32(c.SP + 16u, 0u);
                    a.WriteU32(c.SP + 20u, c.V0);
                    a.WriteU32(c.SP + 24u, 0u);
                    c.RA = 2149353200u;
                    EntityExplosionVariantsSpawner_no1(c, m);
                    c.V0 = 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
            }
            else
            {
                // Without a collision, the velocity at +12 grows by 1024 per update and is added
                // to the 32-bit y at +4.
                c.V0 = a.ReadU32(c.S1 + 12u);
                c.V1 = a.ReadU32(c.S1 + 4u);
                c.V0 = c.V0 + 1024u;
                c.V1 = c.V1 + c.V0;
                a.WriteU32(c.S1 + 12u, c.V0);
                a.WriteU32(c.S1 + 4u, c.V1);
                // Keeps +22 within 8 of +10. For example, with +10 at 100 and +22 at 80, the gap
                // of 20 is 9 or more, so +22 becomes 92.
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u);
                c.A0 = c.V0;
                c.V0 = c.V0 - c.V1;
                c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.A0 - 8u;
                }
                else
                {
                    c.V0 = c.A0 - 8u;
                    a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
            }
            // The record's +8, +20 and +10 always follow the entity's current position before the
            // bottom test.
            c.V0 = a.ReadU16(c.S1 + 2u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u);
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // Once the entity's y falls below the record's +22, the stored index goes to the
            // function at 2147745792-14412, and then the entity is destroyed.
            if (c.V0 != 0u)
            {
                c.A0 = a.ReadU32(c.S1 + 100u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14412u);
                c.RA = 2149353348u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 2149353356u;
                DestroyEntity_no1(c, m);
            }
        L1:
            c.RA = a.ReadU32(c.SP + 48u);
            c.S1 = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP = c.SP + 56u;
        }
        /// <summary>
        /// Takes in A0 a pointer to two halfword offsets. It works on the entity pointed to by the
        /// word at 2147942400-15432. It returns 1 in V0 only after a landing whose halved rebound
        /// is above -65536; otherwise it returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc5_no1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 56u, c.S0);
            a.WriteU32(c.SP + 60u, c.RA);
            c.S0 = c.A0;
            c.RA = 2149353400u;
            // FallEntity_no1 runs first. Afterwards the 32-bit words at +0 and +4 are advanced by
            // the velocities at +8 and +12.
            FallEntity_no1(c, m);
            c.A1 = 2147942400u;
            c.A1 = a.ReadU32(c.A1 - 15432u);
            c.V0 = a.ReadU32(c.A1);
            c.V1 = a.ReadU32(c.A1 + 8u);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A1, c.V0);
            c.V0 = a.ReadU32(c.A1 + 4u);
            c.V1 = a.ReadU32(c.A1 + 12u);
            c.A0 = a.ReadU32(c.A1 + 12u);
            c.V0 = c.V0 + c.V1;
            // A negative velocity at +12 skips the test and returns 0. Zero or positive values
            // continue.
            if ((int)c.A0 < 0)
            {
                a.WriteU32(c.A1 + 4u, c.V0);
            }
            else
            {
                a.WriteU32(c.A1 + 4u, c.V0);
                // The halfwords at +2 and +6, which overlap the words just updated, are added to
                // the offsets and sign-extended to 16 bits. They are passed with a stack buffer at
                // SP+16 to the function stored at 2147745792-14404.
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = a.ReadU16(c.A1 + 2u);
                c.A1 = a.ReadU16(c.A1 + 6u);
                c.V0 = a.ReadU16(c.S0);
                c.V1 = a.ReadU16(c.S0 + 2u);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149353520u;
                Dispatcher.Call(c, m, c.V0);
                // Only bit 0 of the buffer's first word allows the landing response.
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0u;
                    goto L0;
                }
                c.V0 = 0u;
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 - 15432u);
                // The halfword at buffer offset 24 is added to +6. The velocity is then negated
                // and halved, rounding toward zero: 5 becomes -2.
                c.A1 = a.ReadU16(c.SP + 40u);
                c.V0 = a.ReadU16(c.A0 + 6u);
                c.V1 = a.ReadU32(c.A0 + 12u);
                c.V0 = c.V0 + c.A1;
                c.V1 = 0u - c.V1;
                a.WriteU16(c.A0 + 6u, (ushort)c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                // The halved velocity is stored either way. For example, 100000 gives -50000,
                // which is above -65536, so the result is 1, while 196608 gives -98304, so the
                // result is 0.
                c.V0 = 4294901760u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    a.WriteU32(c.A0 + 12u, c.V1);
                }
                else
                {
                    a.WriteU32(c.A0 + 12u, c.V1);
                    c.V0 = 1u;
                    goto L0;
                }
            }
            c.V0 = 0u;
        L0:
            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }
    }
}
