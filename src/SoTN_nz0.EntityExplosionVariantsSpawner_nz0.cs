/*
 * Runs two child-spawning loops, their two matching per-frame updaters, a drool routine and a
 * ground-collision helper, all as register-level code over a shared CpuContext. Arguments arrive
 * in A0–A3 and on the stack, and a result comes back in V0. Each routine carves a frame from SP,
 * spills the callee-saved registers it uses and restores them before returning. The updaters do a
 * one-time setup when the step field at +44 is zero, then run a frame timer on later calls until a
 * limit destroys the entity. The drool routine spawns one child through the first spawner, and the
 * collision helper applies velocity, probes for ground and halves a bounce.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        /// <summary>
        /// Spawns up to count children around a parent entity. A0 is the parent, the low byte of A1
        /// is the count, the low byte of A2 is copied to each child's +48, and A3 is an X offset.
        /// The caller's SP+16, +20 and +24 hold a Y offset, a base table index and a signed 16-bit
        /// X step. All children share one Y and are spaced along X. For example, parent X 100, A3
        /// 4, step 8 and count 3 give X values 104, 112 and 120.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariantsSpawner_nz0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 64-byte frame holds the saved registers at +24..+60, so stack arguments sit 64
            // bytes higher than the caller saw them; SP+80 here is the caller's SP+16.
            c.SP = c.SP - 64u;
            c.V1 = mem.ReadU32(c.SP + 80u);
            mem.WriteU32(c.SP + 36u, (uint)c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 24u, (uint)c.S0);
            c.S0 = 0u;
            mem.WriteU32(c.SP + 40u, (uint)c.S4);
            c.S4 = c.A1;
            mem.WriteU32(c.SP + 52u, (uint)c.S7);
            mem.WriteU32(c.SP + 60u, (uint)c.RA);
            mem.WriteU32(c.SP + 56u, (uint)c.FP);
            mem.WriteU32(c.SP + 48u, (uint)c.S6);
            mem.WriteU32(c.SP + 44u, (uint)c.S5);
            mem.WriteU32(c.SP + 32u, (uint)c.S2);
            mem.WriteU32(c.SP + 28u, (uint)c.S1);
            c.V0 = mem.ReadU16(c.S3 + 6u);
            c.S2 = mem.ReadU8(c.SP + 84u);
            // FP becomes the parent's Y halfword plus the Y-offset argument, and every child
            // receives this same value.
            c.FP = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.S3 + 2u);
            c.V1 = mem.ReadU32(c.SP + 88u);
            // The parent's X plus A3 is the first child's X; it is carried in S1 through the loop.
            c.A0 = c.V0 + c.A3;
            // The count is masked to a byte, so a count of 0, or any A1 whose low byte is 0 such
            // as 256, skips the loop entirely; the signed test can never see a negative value
            // after the mask.
            c.V0 = c.S4 & 255u;
            if (unchecked((int)c.V0) <= 0)
            {
                c.S7 = c.A2;
            }
            else
            {
                c.S7 = c.A2;
                // S5 and S5+6016 bound the range that AllocEntity searches for a free slot.
                c.S5 = 2148007936u;
                c.S5 = c.S5 - 22184u;
                // Shifting left and then arithmetically right by 16 sign-extends the step, so
                // 0xFFF8 becomes -8 and the children are placed leftwards.
                c.V0 = c.V1 << 16;
                c.S6 = unchecked((uint)(((int)c.V0) >> 16));
                c.S1 = c.A0;
                do
                {
                    // Gives pending interrupts a chance to run once per spawned child.
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 6016u;
                    c.RA = 0x801C098Cu;
                    AllocEntity_nz0(c, m);
                    c.A0 = c.V0;
                    // A null result means no slot was free. The iteration still counts and nothing
                    // is written, so fewer than count children can appear.
                    if (c.A0 == 0u)
                    {
                        c.V0 = 20u;
                    }
                    else
                    {
                        c.V0 = 20u;
                        mem.WriteU16(c.A0 + 38u, (ushort)c.V0);
                        c.V0 = 2149318656u;
                        c.V0 = c.V0 + 2852u;
                        mem.WriteU32(c.A0 + 40u, (uint)c.V0);
                        // Only the low byte of A2 reaches the child, so 258 is stored as 2.
                        c.V0 = c.S7 & 255u;
                        mem.WriteU16(c.A0 + 48u, (ushort)c.V0);
                        // The per-child index is the base index plus the loop counter, stored as a
                        // byte. With base 3, the first child gets 3 and the second gets 4.
                        c.V0 = c.S2 + c.S0;
                        mem.WriteU8(c.A0 + 148u, (byte)c.V0);
                        c.V0 = c.S2 + c.S0;
                        // The same index is doubled to pick a halfword from a table at a fixed
                        // address; that halfword is written to both +26 and +28.
                        c.V0 = c.V0 << 1;
                        mem.WriteU16(c.A0 + 2u, (ushort)c.S1);
                        mem.WriteU16(c.A0 + 6u, (ushort)c.FP);
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V1 = mem.ReadU16(c.At + 7884u);
                        c.V0 = 3u;
                        mem.WriteU8(c.A0 + 25u, (byte)c.V0);
                        mem.WriteU16(c.A0 + 26u, (ushort)c.V1);
                        mem.WriteU16(c.A0 + 28u, (ushort)c.V1);
                        // Each child's +36 is one more than the parent's, and it wraps at 16 bits.
                        c.V0 = mem.ReadU16(c.S3 + 36u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.A0 + 36u, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S4 & 255u;
                    // The counter is compared signed against the masked count, so the body runs
                    // exactly count times.
                    c.V0 = unchecked((int)c.S0) < unchecked((int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    // X advances only when another iteration follows.
                    c.S1 = c.S1 + c.S6;
                }
                while (true);
                c.S1 = c.S1 + c.S6;
            }
            // The saved registers are restored and the frame popped, so callers see S0–S7, FP and
            // RA unchanged.
            c.RA = mem.ReadU32(c.SP + 60u);
            c.FP = mem.ReadU32(c.SP + 56u);
            c.S7 = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Spawns a row of children like the explosion spawner, with a different layout. A0 is the
        /// parent, the low byte of A1 the count, and A3 an X offset. The caller's SP+16 is a Y
        /// offset and SP+24 a signed X step; SP+20 is not read. Each child gets 21 at +38 and a
        /// fixed word at +40. It also gets its own loop index at +48, so a batch of three gets 0, 1
        /// and 2 there, and each puff then reads different table entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuffSpawner_nz0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // With a 56-byte frame, the caller's SP+16 is read at SP+72 and the caller's SP+24 at
            // SP+80.
            c.SP = c.SP - 56u;
            c.V1 = mem.ReadU32(c.SP + 72u);
            mem.WriteU32(c.SP + 32u, (uint)c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 24u, (uint)c.S0);
            mem.WriteU32(c.SP + 52u, (uint)c.RA);
            mem.WriteU32(c.SP + 48u, (uint)c.S6);
            mem.WriteU32(c.SP + 44u, (uint)c.S5);
            mem.WriteU32(c.SP + 40u, (uint)c.S4);
            mem.WriteU32(c.SP + 36u, (uint)c.S3);
            mem.WriteU32(c.SP + 28u, (uint)c.S1);
            c.V0 = mem.ReadU16(c.S2 + 6u);
            c.S3 = c.A1;
            c.S6 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.S2 + 2u);
            c.V1 = mem.ReadU32(c.SP + 80u);
            c.A0 = c.V0 + c.A3;
            // The count is masked to a byte; a low byte of zero spawns nothing.
            c.V0 = c.S3 & 255u;
            if (unchecked((int)c.V0) <= 0)
            {
                c.S0 = 0u;
            }
            else
            {
                c.S0 = 0u;
                c.S4 = 2148007936u;
                c.S4 = c.S4 - 22184u;
                c.V0 = c.V1 << 16;
                c.S5 = unchecked((uint)(((int)c.V0) >> 16));
                c.S1 = c.A0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016u;
                    c.RA = 0x801C0AACu;
                    AllocEntity_nz0(c, m);
                    c.V1 = c.V0;
                    // A null slot is skipped, but the counter still advances.
                    if (c.V1 == 0u)
                    {
                        c.V0 = 21u;
                    }
                    else
                    {
                        c.V0 = 21u;
                        mem.WriteU16(c.V1 + 38u, (ushort)c.V0);
                        c.V0 = 2149318656u;
                        c.V0 = c.V0 + 3092u;
                        mem.WriteU32(c.V1 + 40u, (uint)c.V0);
                        mem.WriteU16(c.V1 + 2u, (ushort)c.S1);
                        mem.WriteU16(c.V1 + 6u, (ushort)c.S6);
                        // The loop counter doubles as the stored value, so a failed allocation
                        // leaves a gap in the sequence of indices.
                        mem.WriteU16(c.V1 + 48u, (ushort)c.S0);
                        c.V0 = mem.ReadU16(c.S2 + 36u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.V1 + 36u, (ushort)c.V0);
                    }
                    c.S0 = c.S0 + 1u;
                    c.V0 = c.S3 & 255u;
                    c.V0 = unchecked((int)c.S0) < unchecked((int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + c.S5;
                }
                while (true);
                c.S1 = c.S1 + c.S5;
            }
            c.RA = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 56u;
        }

        /// <summary>
        /// Updates an entity each frame, with the entity in A0. When step +44 is zero it runs setup
        /// once and returns. Each later call increments the timer at +82 and subtracts the 32-bit
        /// value at +12 from the 32-bit value at +4. It bumps +86 on even timer values and destroys
        /// the entity once the timer passes a limit looked up by +48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosionVariants_nz0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 16u, (uint)c.RA);
            c.V0 = mem.ReadU16(c.A2 + 44u);
            // A nonzero step skips setup and goes straight to the per-frame update below.
            if (c.V0 != 0u)
            {
                c.A0 = 201326592u;
            }
            else
            {
                c.A0 = 201326592u;
                c.A0 = c.A0 | 8192u;
                c.V0 = mem.ReadU8(c.A2 + 148u);
                c.V1 = mem.ReadU16(c.A2 + 44u);
                // The byte at +148, written by the spawner, is scaled by 4 to pick a word from a
                // table. That word is stored at +12 as the per-frame amount taken from +4.
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A1 = mem.ReadU32(c.At + 7940u);
                // The step becomes old value plus one, which is 1 here, so setup never repeats.
                c.V1 = c.V1 + 1u;
                mem.WriteU32(c.A2 + 52u, (uint)c.A0);
                c.A0 = mem.ReadU16(c.A2 + 48u);
                c.V0 = 33173u;
                mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                c.V0 = 2u;
                mem.WriteU16(c.A2 + 84u, (ushort)c.V0);
                mem.WriteU32(c.A2 + 12u, (uint)c.A1);
                c.At = 2149056512u;
                // Here +48 is used unscaled as a byte index into a separate table that supplies
                // the starting value of +86.
                c.At = c.At + c.A0;
                c.A0 = mem.ReadU8(c.At + 7964u);
                c.V0 = 16u;
                mem.WriteU8(c.A2 + 24u, (byte)c.V0);
                mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
                mem.WriteU16(c.A2 + 86u, (ushort)c.A0);
                goto L_8017B1FC;
            }
            c.V0 = mem.ReadU16(c.A2 + 82u);
            c.A0 = mem.ReadU32(c.A2 + 12u);
            // The timer is incremented before it is tested, so the first update sees 1.
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A2 + 82u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.A2 + 4u);
            c.V1 = mem.ReadU16(c.A2 + 82u);
            // This subtraction is 32-bit and wraps modulo 2^32.
            c.V0 = c.V0 - c.A0;
            // The parity of the new timer decides whether +86 advances: odd values skip it, so it
            // steps on timer values 2, 4, 6 and so on, which is every second frame.
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u)
            {
                mem.WriteU32(c.A2 + 4u, (uint)c.V0);
            }
            else
            {
                mem.WriteU32(c.A2 + 4u, (uint)c.V0);
                c.V0 = mem.ReadU16(c.A2 + 86u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.A2 + 86u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.A2 + 48u);
            // The timer is sign-extended, while the limit is a zero-extended halfword from a table
            // indexed by +48 times 2.
            c.V1 = unchecked((uint)((short)mem.ReadU16(c.A2 + 82u)));
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 7968u);
            // The entity is destroyed when the limit is below the timer. With a limit of 10 it
            // survives timer values 1..10 and is destroyed on the update that makes the timer 11.
            c.V0 = unchecked((int)c.V0) < unchecked((int)c.V1) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.A2;
                c.RA = 0x801C0C04u;
                // Nothing touches the entity after DestroyEntity returns.
                DestroyEntity_nz0(c, m);
            }
        L_8017B1FC:
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Updates a puff each frame, with the same two phases as the explosion updater. Setup
        /// writes fixed values and reads two tables indexed by +48: a halfword for +26 and +28, and
        /// a word for +12. Each later update advances the timer at +82 and subtracts +12 from +4.
        /// It bumps +86 every second frame and destroys the puff at a fixed lifetime rather than a
        /// looked-up one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGreyPuff_nz0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A1 = c.A0;
            mem.WriteU32(c.SP + 16u, (uint)c.RA);
            c.V0 = mem.ReadU16(c.A1 + 44u);
            if (c.V0 != 0u)
            {
                c.V0 = 201326592u;
            }
            else
            {
                c.V0 = 201326592u;
                c.V0 = c.V0 | 8192u;
                mem.WriteU32(c.A1 + 52u, (uint)c.V0);
                c.V0 = 33173u;
                mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
                c.V0 = 5u;
                mem.WriteU16(c.A1 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                // Unlike the explosion updater, +84 is 5 and +86 starts at a fixed 1 rather than a
                // table value.
                mem.WriteU16(c.A1 + 86u, (ushort)c.V0);
                c.V0 = 16u;
                mem.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 48u);
                c.V1 = 3u;
                mem.WriteU8(c.A1 + 25u, (byte)c.V1);
                c.V1 = mem.ReadU16(c.A1 + 48u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 7900u);
                // +48 is scaled by 2 for the halfword table and by 4 for the word table, so both
                // tables share one index.
                c.V1 = c.V1 << 2;
                mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
                mem.WriteU16(c.A1 + 28u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 44u);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = mem.ReadU32(c.At + 7916u);
                c.V0 = c.V0 + 1u;
                // The step goes from 0 to 1, so setup runs once.
                mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
                mem.WriteU32(c.A1 + 12u, (uint)c.V1);
                goto L_8017B41C;
            }
            c.V0 = mem.ReadU16(c.A1 + 82u);
            c.A0 = mem.ReadU32(c.A1 + 12u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.A1 + 82u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.A1 + 4u);
            c.V1 = mem.ReadU16(c.A1 + 82u);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u)
            {
                mem.WriteU32(c.A1 + 4u, (uint)c.V0);
            }
            else
            {
                mem.WriteU32(c.A1 + 4u, (uint)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 86u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.A1 + 86u, (ushort)c.V0);
            }
            c.V0 = unchecked((uint)((short)mem.ReadU16(c.A1 + 82u)));
            // The limit is fixed at 37. Timer values 1..36 survive, and the update that makes the
            // timer 37 destroys the puff.
            c.V0 = unchecked((int)c.V0) < 37 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = c.A1;
                c.RA = 0x801C0CF8u;
                DestroyEntity_nz0(c, m);
            }
        L_8017B41C:
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Drives an entity in A0 by its step at +44: 0 sets it up, 1 updates it, and any other
        /// value returns at once. Setup obtains an index through a function pointer, turns it into
        /// a pointer to a 52-byte record and initializes a linked chain of records to the entity's
        /// position. Each update moves the entity or the first record, depending on a polled call's
        /// result. It spawns one child through the explosion spawner, and when the entity's Y falls
        /// below the record's +22 it releases the index and destroys itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityOlroxDrool_nz0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 56u;
            mem.WriteU32(c.SP + 44u, (uint)c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 48u, (uint)c.RA);
            mem.WriteU32(c.SP + 40u, (uint)c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                // Step 1 jumps to the update; any other nonzero step exits without changes.
                if (c.V1 != c.V0)
                {
                    goto L_80183AE0;
                }
                goto L_80183984;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3040u;
            c.RA = 0x801C0D4Cu;
            InitializeEntity_nz0(c, m);
            c.A0 = 2u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 0x801C0D64u;
            // A function pointer is read from a fixed global and called with A0 = 2 and A1 = 1.
            // The low 16 bits of its result are sign-extended into an index.
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = unchecked((uint)(((int)c.V0) >> 16));
            c.V0 = 4294967295u;
            // A result of -1 ends setup here, leaving the entity's fields past InitializeEntity
            // untouched.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_80183AE0;
            }
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            // The shifts compute index times 52: 2a+a is 3a, times 4 is 12a, plus a is 13a, and
            // times 4 is 52a. Index 2 therefore yields base+104.
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // The index is kept at +100 for the release call at the end, and the record pointer at
            // +124 for every update.
            mem.WriteU32(c.S1 + 100u, (uint)c.A0);
            mem.WriteU16(c.S1 + 60u, 0);
            mem.WriteU32(c.S1 + 124u, (uint)c.S0);
            // The flag bit is set in +52 whether or not the record pointer is null.
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                mem.WriteU32(c.S1 + 52u, (uint)c.V0);
                goto L_80183AE0;
            }
            mem.WriteU32(c.S1 + 52u, (uint)c.V0);
            c.A0 = 64u;
            c.A2 = 255u;
            c.A1 = 16u;
            // Walks the chain through the word at +0 until it reaches zero. Each record gets both
            // X/Y pairs set to the entity's position, bytes 64, 64 and 255 at +4..+6, and 0, 0 and
            // 16 at +16..+18. It also gets 55 ORed into +50 and a +38 one above the entity's +36.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 2u);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6u);
                mem.WriteU8(c.S0 + 4u, (byte)c.A0);
                mem.WriteU8(c.S0 + 16u, 0);
                mem.WriteU8(c.S0 + 5u, (byte)c.A0);
                mem.WriteU8(c.S0 + 17u, 0);
                mem.WriteU8(c.S0 + 6u, (byte)c.A2);
                mem.WriteU8(c.S0 + 18u, (byte)c.A1);
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 50u);
                c.V1 = mem.ReadU16(c.S1 + 36u);
                c.V0 = c.V0 | 55u;
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 38u, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0 + 0u);
            }
            while (c.S0 != 0u);
            goto L_80183AE0;
        L_80183984:
            c.S0 = mem.ReadU32(c.S1 + 124u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7976u;
            c.A1 = 0u;
            c.RA = 0x801C0E38u;
            // Calls a function at a fixed address with A0 set to a fixed data address and A1 set
            // to 0; only the low byte of its result chooses the branch.
            Dispatcher.Call(c, m, (uint)2149320460u);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u)
            {
                // On a nonzero result, the record's +22 moves by +2 each frame.
                c.V0 = mem.ReadU16(c.S0 + 22u);
                c.V0 = c.V0 + 2u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46u);
                // +46 is a once-flag: the explosion is spawned on the first nonzero frame only,
                // after which +46 is set to 1.
                if (c.V0 != 0u)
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
                    mem.WriteU32(c.SP + 16u, 0u);
                    mem.WriteU32(c.SP + 20u, (uint)c.V0);
                    // The spawner gets one child, +48 value 2, X offset 0, Y offset 0 at SP+16,
                    // base index 3 at SP+20 and X step 0 at SP+24, written into this frame's
                    // outgoing argument area.
                    mem.WriteU32(c.SP + 24u, 0u);
                    c.RA = 0x801C0E84u;
                    EntityExplosionVariantsSpawner_nz0(c, m);
                    c.V0 = 1u;
                    mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = mem.ReadU32(c.S1 + 12u);
                c.V1 = mem.ReadU32(c.S1 + 4u);
                // On a zero result, +12 grows by 1024 and is then added to the 32-bit +4, so
                // motion accelerates: starting from 0, it adds 1024, then 2048, then 3072. The Y
                // halfword at +6 lies inside that word.
                c.V0 = c.V0 + 1024u;
                c.V1 = c.V1 + c.V0;
                mem.WriteU32(c.S1 + 12u, (uint)c.V0);
                mem.WriteU32(c.S1 + 4u, (uint)c.V1);
                c.V0 = unchecked((uint)((short)mem.ReadU16(c.S0 + 10u)));
                c.V1 = unchecked((uint)((short)mem.ReadU16(c.S0 + 22u)));
                c.A0 = c.V0;
                c.V0 = c.V0 - c.V1;
                // If the record's +10, which holds the Y stored on the previous frame, minus +22
                // is 9 or more, +22 is pulled to +10 minus 8. For example, 100 and 85 give 92, so
                // +22 never trails by more than 8.
                c.V0 = unchecked((int)c.V0) < 9 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.A0 - 8u;
                }
                else
                {
                    c.V0 = c.A0 - 8u;
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
            }
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = unchecked((uint)((short)mem.ReadU16(c.S0 + 22u)));
            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            // Every frame, the record's +8 and +20 follow the entity's X and +10 takes its current
            // Y, which the next frame's clamp reads.
            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = unchecked((uint)(((int)c.V0) >> 16));
            c.V0 = unchecked((int)c.V0) < unchecked((int)c.V1) ? 1u : 0u;
            // Once the signed entity Y is below +22, a second function pointer is called with the
            // saved index from +100, and then the entity is destroyed.
            if (c.V0 != 0u)
            {
                c.A0 = mem.ReadU32(c.S1 + 100u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.RA = 0x801C0F18u;
                Dispatcher.Call(c, m, (uint)c.V0);
                c.A0 = c.S1;
                c.RA = 0x801C0F20u;
                DestroyEntity_nz0(c, m);
            }
        L_80183AE0:
            c.RA = mem.ReadU32(c.SP + 48u);
            c.S1 = mem.ReadU32(c.SP + 44u);
            c.S0 = mem.ReadU32(c.SP + 40u);
            c.SP = c.SP + 56u;
        }

        /// <summary>
        /// Moves an entity and tests it against the ground, returning 0 or 1 in V0. It calls
        /// FallEntity with the same A0. Then, on the entity held at a fixed global pointer, it adds
        /// the 32-bit +8 to +0 and +12 to +4. While +12 is negative no probe is made and 0 is
        /// returned. Otherwise a probe runs at the entity's position plus the two halfword offsets
        /// A0 points to. On contact the routine shifts +6, negates and halves +12, and returns 1
        /// only when the bounce has become small.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc5_nz0(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 64u;
            mem.WriteU32(c.SP + 56u, (uint)c.S0);
            mem.WriteU32(c.SP + 60u, (uint)c.RA);
            c.S0 = c.A0;
            c.RA = 0x801C0F4Cu;
            FallEntity_nz0(c, m);
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32(c.A1 - 15432u);
            c.V0 = mem.ReadU32(c.A1 + 0u);
            c.V1 = mem.ReadU32(c.A1 + 8u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A1 + 0u, (uint)c.V0);
            c.V0 = mem.ReadU32(c.A1 + 4u);
            c.V1 = mem.ReadU32(c.A1 + 12u);
            c.A0 = mem.ReadU32(c.A1 + 12u);
            c.V0 = c.V0 + c.V1;
            // The sign test uses +12 itself: a negative value skips the probe and returns 0.
            if (unchecked((int)c.A0) < 0)
            {
                mem.WriteU32(c.A1 + 4u, (uint)c.V0);
                goto L_80184298;
            }
            mem.WriteU32(c.A1 + 4u, (uint)c.V0);
            // A buffer on this frame at SP+16 receives the probe result; its first word and its
            // halfword at SP+40 are read afterwards.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = mem.ReadU16(c.A1 + 2u);
            c.A1 = mem.ReadU16(c.A1 + 6u);
            c.V0 = mem.ReadU16(c.S0 + 0u);
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = unchecked((uint)(((int)c.A0) >> 16));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            // Each coordinate sum is truncated and sign-extended to 16 bits, so 0x7FFF plus 1
            // becomes -32768.
            c.A1 = unchecked((uint)(((int)c.A1) >> 16));
            c.RA = 0x801C0FC4u;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // Bit 0 of the first result word signals contact; when it is clear, the routine
            // returns 0.
            if (c.V0 == 0u)
            {
                c.V0 = 0u;
                goto L_8018429C;
            }
            c.V0 = 0u;
            c.A0 = 2147942400u;
            // The entity pointer is reloaded because argument registers are not preserved across
            // the call.
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.A1 = mem.ReadU16(c.SP + 40u);
            c.V0 = mem.ReadU16(c.A0 + 6u);
            c.V1 = mem.ReadU32(c.A0 + 12u);
            // The halfword at buffer offset 24 is added to the entity's +6.
            c.V0 = c.V0 + c.A1;
            c.V1 = 0u - c.V1;
            mem.WriteU16(c.A0 + 6u, (ushort)c.V0);
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1 + c.V0;
            // Adding the sign bit before the arithmetic shift divides by two rounding toward zero.
            // A +12 of 3 becomes -3 and then (-3+1)>>1 = -1. A +12 of 196608 becomes -98304.
            c.V1 = unchecked((uint)(((int)c.V1) >> 1));
            c.V0 = 4294901760u;
            // The routine returns 1 only if the new +12 is above -65536. 196608 gives -98304 and
            // returns 0, while 100000 gives -50000 and returns 1; a +12 of 0 also returns 1.
            c.V0 = unchecked((int)c.V0) < unchecked((int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.A0 + 12u, (uint)c.V1);
                goto L_80184298;
            }
            mem.WriteU32(c.A0 + 12u, (uint)c.V1);
            c.V0 = 1u;
            goto L_8018429C;
        L_80184298:
            c.V0 = 0u;
        L_8018429C:
            c.RA = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }
    }
}
