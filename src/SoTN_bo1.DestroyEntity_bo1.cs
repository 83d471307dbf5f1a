/*
 * Entity helpers that run on a shared MIPS register set in CpuContext and guest memory in
 * PSMemory: arguments arrive in A0–A3, results leave in V0, and methods that call out save RA and
 * the S registers they use in a stack frame below SP. Entities are 188-byte slots in a table at
 * 0x800733D8 that ends at 0x8007EF1C, 255 slots later. The destroy methods clear slots. The
 * animation methods step a byte table of (duration, frame) pairs through fields at +80, +82 and
 * +86. The relation, movement and collision methods work on the entity whose pointer is stored at
 * 0x8006C3B8, comparing it with the first slot or probing points through a routine pointer stored
 * at 0x8003C7BC.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        #region EntityUtilities
        /// <summary>
        /// Clears the 188-byte slot passed in A0. If bit 0x00800000 of the word at +52 is set, it
        /// first calls the routine whose address is stored at 0x8003C7B4, passing the word at +100,
        /// so that call sees the slot before it is zeroed. S0 holds the slot pointer across that
        /// call, which is why S0 is saved first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_bo1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;

            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);

            c.V0 = mem.ReadU32(c.S0 + 52u);
            // 128 << 16 is the mask 0x00800000.
            c.V1 = ((uint)((int)128 << 16));
            c.V0 = c.V0 & c.V1;

            if (c.V0 != 0u) {
                c.V0 = 0x80040000u;
                // 0x80040000 - 14412 is 0x8003C7B4, the word holding the callback address that is
                // dispatched below.
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.A0 = mem.ReadU32(c.S0 + 100u);
                c.RA = 0x801A89F0u;
                Dispatcher.Call(c, m, c.V0);
            }
            // V1 counts stores and the loop stops when V1 reaches 47, so exactly 47 words are
            // cleared (offsets 0 through 184, 188 bytes). This matches the slot stride in
            // BO1_DestroyEntitiesFromIndex.
            c.A0 = (uint)(((c.S0 + (uint)((short)(0)))) & 0xFFFFFFFF);
            c.A1 = 47u;
            c.V1 = 0u;
            do {
                // Polls pending interrupts once per pass.
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + ((uint)((short)(1)));
                c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
                if (c.V0 == 0u) break;
                c.A0 = (uint)(((c.A0 + (uint)((short)(4)))) & 0xFFFFFFFF);
            } while (true);
            // A0 ends at slot + 188.
            c.A0 = (uint)(((c.A0 + (uint)((short)(4)))) & 0xFFFFFFFF);
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + ((uint)((short)(24)));
            return;
        }

        /// <summary>
        /// Destroys every slot from the index in A0 to the end of the table. The shifts compute 188
        /// * index without a multiply: ((i * 3) &lt;&lt; 4) - i is 47i, and &lt;&lt; 2 gives 188i.
        /// For index 2 that is 376, so the first slot cleared is 0x800733D8 + 376 = 0x80073550.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;

            // Sign-extends the low 16 bits of the index.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 13272u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // S0 is the first slot to clear, and V1 becomes the end address 0x8007EF1C.
            c.S0 = c.V0 + c.V1;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 - 4324u;
            // Unsigned compare: an index of 255 or more starts at or past the end, and then
            // nothing is destroyed.
            c.V0 = (uint)((c.S0 < c.V1) ? 1 : 0);
            mem.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u) {
                mem.WriteU32(c.SP + 20u, c.S1);
            } else {
                mem.WriteU32(c.SP + 20u, c.S1);
                // S0 and S1 are callee-saved, so the cursor and end bound survive each
                // DestroyEntity_bo1 call.
                c.S1 = c.V1;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = (uint)(((c.S0 + (uint)((short)(0)))) & 0xFFFFFFFF);
                    c.RA = 0x801A8A78u;
                    DestroyEntity_bo1(c, m);
                    c.S0 = (uint)(((c.S0 + (uint)((short)(188)))) & 0xFFFFFFFF);
                    c.V0 = (uint)((c.S0 < c.S1) ? 1 : 0);
                } while (c.V0 != 0u);
            }

            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + ((uint)((short)(32)));
            return;
        }

        /// <summary>
        /// Sets one bit in a bit array at 0x80097428. The bit number is the halfword at +50 of the
        /// entity in A0 minus one, and a halfword of 0 returns without writing. Example: 40 gives n
        /// = 39, word 39 &gt;&gt; 5 = 1 at 0x8009742C, and bit 39 &amp; 31 = 7, so that word is
        /// ORed with 0x80.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_PreventEntityFromRespawning(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = mem.ReadU16(c.A0 + 50u);
            if (c.A0 == 0u) {
                c.A0 = c.A0 - 1u;
                return;
            }

            c.A0 = c.A0 - 1u;
            // The word index is n / 32, masked to 16 bits and then scaled by 4 into a byte offset.
            c.V1 = c.A0 >> 5;
            c.V1 = c.V1 & 65535u;
            c.V0 = 0x80090000u;
            c.V0 = c.V0 + 29736u;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 31u;
            c.V0 = 1u;
            c.A1 = mem.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 | c.A1;
            mem.WriteU32(c.V1, c.V0);
            return;
        }

        /// <summary>
        /// Steps the animation of the entity in A1 using the byte table in A0, a list of (duration,
        /// frame) pairs. +80 holds the pair index, +82 the remaining ticks and +86 the current
        /// frame. V0 is 0 when the table restarts or holds, 129 when a new pair starts on this
        /// call, and 1 while the timer counts down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_AnimateEntity(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // A3 becomes 128 when a new pair is loaded and is ORed into the return value.
            c.A3 = 0u;
            c.V0 = mem.ReadU16(c.A1 + 80u);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535u;
            // A2 points at the current pair, index * 2 bytes into the table, with the offset
            // wrapped to 16 bits.
            c.A2 = c.A0 + c.V0;
            // The timer is read signed, so only an exact 0 loads the next pair.
            if (c.V1 == 0u) {
                c.V1 = mem.ReadU8(c.A2);
                // A duration of 0 ends the table. The method then resets to the first pair (timer
                // = table[0], frame = table[1], index = 1) and returns 0 without counting down on
                // this call.
                if (c.V1 == 0u) {
                    c.V0 = 255u;
                    c.A2 = c.A0;
                    mem.WriteU16(c.A1 + 80u, (ushort)(0u));
                    mem.WriteU16(c.A1 + 82u, (ushort)(0u));
                    c.V1 = mem.ReadU8(c.A2);
                    c.V0 = 0u;
                    mem.WriteU16(c.A1 + 82u, (ushort)(c.V1));
                    // The index is read back after being zeroed, so it becomes 1.
                    c.V1 = mem.ReadU16(c.A1 + 80u);
                    c.A0 = mem.ReadU8(c.A2 + 1u);
                    c.V1 = c.V1 + 1u;
                    mem.WriteU16(c.A1 + 80u, (ushort)(c.V1));
                    mem.WriteU16(c.A1 + 86u, (ushort)(c.A0));
                    return;
                }

                c.V0 = 255u;
                c.A3 = 128u;
                // A duration of 255 holds: nothing is written and V0 is 0, so every later call
                // returns here again.
                if (c.V1 == c.V0) {
                    c.V0 = 0u;
                    return;
                }

                // Loads the new pair and leaves A2 two bytes further on, so A2 - 1 below is this
                // pair's frame byte.
                c.V0 = mem.ReadU8(c.A2);
                c.A2 = c.A2 + 1u;
                mem.WriteU16(c.A1 + 82u, (ushort)(c.V0));
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = mem.ReadU16(c.A1 + 80u);
                c.A2 = c.A2 + 1u;
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.A1 + 80u, (ushort)(c.V0));
                mem.WriteU16(c.A1 + 86u, (ushort)(c.V1));
            }

            // Counts down and rewrites the frame from the byte at A2 - 1. With a nonzero timer on
            // entry, the index already points past the current pair, so that byte is still the
            // current frame. Example: for the table {3,5, 2,6, 0}, the first call loads 3/5 and
            // returns 129 with timer 2. The next two calls return 1, and the fourth loads 2/6 and
            // returns 129 with timer 1.
            c.V1 = mem.ReadU16(c.A1 + 82u);
            c.V0 = c.A3 | 1u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.A1 + 82u, (ushort)(c.V1));
            c.V1 = mem.ReadU8(c.A2 - 1u);
            // Keeps the low byte, giving 1 or 129.
            c.V0 = c.V0 & 255u;
            mem.WriteU16(c.A1 + 86u, (ushort)(c.V1));
            return;
        }

        /// <summary>
        /// Steps animation like BO1_AnimateEntity, but adds an extra delay drawn from the range in
        /// A2. Each table restart draws a new value into the byte at +187 (the slot's last byte),
        /// and that value is added to every duration until the next restart. The entity, table and
        /// range move into S0, S1 and S2 so they survive the Random_bo1 call, and A1 is reused as
        /// the 128 flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_UnkAnimFunc(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32u;

            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 28u, c.RA);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 80u);
            c.A1 = 0u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535u;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82u);

            // countDown is cleared only on the restart and hold paths, which return 0 without
            // decrementing the timer.
            bool countDown = true;
            c.S2 = c.A2;
            if (c.V0 == 0u) {
                c.V1 = mem.ReadU8(c.S1);
                if (c.V1 == 0u) {
                    c.V0 = 255u;
                    countDown = false;
                    c.S1 = c.A0;
                    mem.WriteU16(c.S0 + 80u, (ushort)(0u));
                    mem.WriteU16(c.S0 + 82u, (ushort)(0u));
                    c.RA = 0x801A8C40u;
                    // Random_bo1 leaves its result in V0.
                    Random_bo1(c, m);
                    c.V1 = c.S2 & 255u;
                    {
                        // Signed 32x32 product of the range byte and the random value, split into
                        // LO and HI. Only LO is used, shifted right by 8 and stored as a byte.
                        // Example: range 64 with random 128 gives 8192 >> 8 = 32.
                        long full = (long)(int)c.V1 * (long)(int)c.V0;
                        c.LO = (uint)full;
                        c.HI = (uint)(full >> 32);
                    }
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S0 + 187u, (byte)(c.V0));
                    // The restart timer is table[0] plus the new extra delay, so a first duration
                    // of 3 with extra 32 gives 35.
                    c.V1 = mem.ReadU8(c.S1 + 0u);
                    c.A0 = mem.ReadU8(c.S0 + 187u);
                    c.V0 = 0u;
                    c.V1 = c.V1 + c.A0;
                    mem.WriteU16(c.S0 + 82u, (ushort)(c.V1));
                    c.V1 = mem.ReadU16(c.S0 + 80u);
                    c.A0 = mem.ReadU8(c.S1 + 1u);
                    c.V1 = c.V1 + 1u;
                    mem.WriteU16(c.S0 + 80u, (ushort)(c.V1));
                    mem.WriteU16(c.S0 + 86u, (ushort)(c.A0));
                } else {
                    c.V0 = 255u;
                    c.A1 = 128u;
                    if (c.V1 == c.V0) {
                        c.V0 = 0u;
                        countDown = false;
                    } else {
                        c.V0 = mem.ReadU8(c.S1 + 0u);
                        c.S1 = (uint)(((c.S1 + (uint)((short)(1)))) & 0xFFFFFFFF);
                        // A normal advance reuses the extra delay stored at the last restart.
                        c.V1 = mem.ReadU8(c.S0 + 187u);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 82u, (ushort)(c.V0));
                        c.V1 = mem.ReadU8(c.S1 + 0u);
                        c.V0 = mem.ReadU16(c.S0 + 80u);
                        c.S1 = (uint)(((c.S1 + (uint)((short)(1)))) & 0xFFFFFFFF);
                        c.V0 = c.V0 + ((uint)((short)(1)));
                        mem.WriteU16(c.S0 + 80u, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 86u, (ushort)(c.V1));
                    }
                }
            }

            if (countDown) {
                c.V1 = mem.ReadU16(c.S0 + 82u);
                c.V0 = c.A1 | 1u;
                c.V1 = c.V1 - 1u;
                mem.WriteU16(c.S0 + 82u, (ushort)(c.V1));
                // S1 was advanced two bytes when a pair was loaded, so S1 - 1 is the current frame
                // byte.
                c.V1 = mem.ReadU8(c.S1 - 1u);
                c.V0 = c.V0 & 255u;
                mem.WriteU16(c.S0 + 86u, (ushort)(c.V1));
            }

            c.RA = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + ((uint)((short)(32)));
            return;
        }
        #endregion

        #region PlayerRelation
        /// <summary>
        /// Returns in V0 the horizontal distance between the entity whose pointer is at 0x8006C3B8
        /// and the first table slot, using the halfwords at +2. The sign test uses the low 16 bits
        /// of the difference, and the result is sign-extended from 16 bits. Example: x 100 against
        /// slot x 130 gives 0xFFFFFFE2, which is negative in 16 bits, so V0 is 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8CB8_bo1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V1 = mem.ReadU16(c.V0 + 2u);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 13274u);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0) {
                c.A0 = c.V1;
            } else {
                c.A0 = c.V1;
                c.A0 = 0u - c.V1;
            }

            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            return;
        }

        /// <summary>
        /// Vertical counterpart using the halfwords at +6. Both are sign-extended before a 32-bit
        /// subtraction, and the absolute difference is returned in V0. Example: 20 and -10 give 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8CF4(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V1 = (uint)(int)(short)mem.ReadU16(c.V0 + 6u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 13278u);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            return;
        }

        /// <summary>
        /// Returns a 2-bit mask in V0 using signed 16-bit compares. Bit 0 is set when the first
        /// slot's x (+2) is less than the pointed-to entity's x, and bit 1 when the slot's y (+6)
        /// is less than its y. Example: entity at (50, 20) and slot at (40, 30) give 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_GetSideToPlayer(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 13274u);
            c.V1 = (uint)(int)(short)mem.ReadU16(c.A0 + 2u);
            c.A1 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            c.V1 = (uint)(int)(short)mem.ReadU16(c.A0 + 6u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(int)(short)mem.ReadU16(c.V0 + 13278u);
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = c.A1;
            } else {
                c.A0 = c.A1;
                c.A0 = c.A1 | 2u;
            }
            c.V0 = c.A0;
            return;
        }
        #endregion

        #region Movement
        /// <summary>
        /// Adds the velocity words at +8 and +12 to the position words at +0 and +4 of the entity
        /// whose pointer is at 0x8006C3B8. The halfwords at +2 and +6 read by the other methods lie
        /// inside these words, so they change with this step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8D6C(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V1 = mem.ReadU32(c.V0 + 0u);
            c.A1 = mem.ReadU32(c.V0 + 8u);
            c.A0 = mem.ReadU32(c.V0 + 4u);
            c.A2 = mem.ReadU32(c.V0 + 12u);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            mem.WriteU32(c.V0 + 0u, c.V1);
            mem.WriteU32(c.V0 + 4u, c.A0);
            return;
        }

        /// <summary>
        /// Adds 0x4000 to the word at +12 only while it is at most 0x5FFFF (signed). Example:
        /// 0x5C000 becomes 0x60000, and the next call leaves it unchanged. V0 gets the incremented
        /// value on both paths, even when nothing is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8D9C_bo1(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            c.V0 = 0x00050000u;
            c.V1 = mem.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 | 65535u;
            c.V0 = (uint)((((int)c.V0 < (int)c.V1)) ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.V1 + 16384u;
                return;
            }
            c.V0 = c.V1 + 16384u;
            mem.WriteU32(c.A0 + 12u, c.V0);
            return;
        }
        #endregion

        #region Collision
        /// <summary>
        /// Calls the routines at 0x801A8D6C and 0x801A8D9C. Then, if the word at +12 is not
        /// negative, it probes up to four points built from the (dx, dy) halfword pairs at A0. Each
        /// pair is added to a running point that starts at the entity's halfwords at +2 and +6, so
        /// offsets accumulate. A hit may adjust y, zero both velocity words and clear bit
        /// 0x10000000 at +52; with no hit that bit is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_UnkCollisionFunc3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 136u;
            mem.WriteU32(c.SP + 104u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 128u, c.RA);
            mem.WriteU32(c.SP + 124u, c.S7);
            mem.WriteU32(c.SP + 120u, c.S6);
            mem.WriteU32(c.SP + 116u, c.S5);
            mem.WriteU32(c.SP + 112u, c.S4);
            mem.WriteU32(c.SP + 108u, c.S3);
            mem.WriteU32(c.SP + 100u, c.S1);
            mem.WriteU32(c.SP + 96u, c.S0);
            c.RA = 0x801A8DF8u;
            Dispatcher.Call(c, m, 0x801A8D6Cu);
            c.RA = 0x801A8E00u;
            Dispatcher.Call(c, m, 0x801A8D9Cu);
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 15432u);
            c.V0 = mem.ReadU32(c.A1 + 12u);

            bool hitSurface = false;
            if ((int)c.V0 >= 0) {
                c.S3 = 0u;
                // S7 holds 0x8003C7BC, where the probe routine's address is stored, and S6 holds
                // the mask 0xEFFFFFFF that clears bit 0x10000000. Both sit in saved registers so
                // they survive each probe call.
                c.S7 = 0x80040000u;
                c.S7 = c.S7 - 14404u;
                c.S6 = 0xEFFF0000u;
                c.S6 = c.S6 | 65535u;
                // S4 and S5 are the running probe x and y.
                c.S4 = mem.ReadU16(c.A1 + 2u);
                c.S5 = mem.ReadU16(c.A1 + 6u);
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16(c.S2 + 0u);
                    c.S2 = (uint)(((c.S2 + (uint)((short)(2)))) & 0xFFFFFFFF);
                    // The probe fills a buffer at SP+16: the word there holds flag bits, and the
                    // halfword at SP+40 (buffer offset 24) is used as a y correction.
                    c.A2 = (uint)(((c.SP + (uint)((short)(16)))) & 0xFFFFFFFF);
                    c.A3 = 0u;
                    c.V0 = mem.ReadU16(c.S2 + 0u);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = mem.ReadU32(c.S7 + 0u);
                    c.A1 = c.S0;
                    c.RA = 0x801A8E80u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = mem.ReadU32(c.SP + 16u);
                    // S2 moves past the dy halfword on both branches, so each entry is 4 bytes.
                    // Bit 0x8000 changes only how the second point (S3 == 1) is handled.
                    c.V0 = c.A0 & 32768u;

                    bool checkSides = true;
                    if (c.V0 == 0u) {
                        c.S2 = (uint)(((c.S2 + (uint)((short)(2)))) & 0xFFFFFFFF);
                        c.V0 = c.A0 & 5u;
                    } else {
                        c.S2 = (uint)(((c.S2 + (uint)((short)(2)))) & 0xFFFFFFFF);
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 != c.V1) {
                            c.V0 = c.A0 & 5u;
                        } else {
                            // Second point with bit 0x8000 set: if bit 0 is also set, the method
                            // probes again at y - 8. Only when that probe's bit 0 is clear does it
                            // set y to y + 4 plus the correction from the first buffer at SP+40.
                            checkSides = false;
                            c.V0 = c.A0 & 5u;
                            c.V0 = c.A0 & 1u;
                            if (c.V0 == 0u) {
                                c.V0 = c.S3 + 1u;
                            } else {
                                c.V0 = c.S3 + 1u;
                                c.A0 = c.S1;
                                c.A1 = c.S0 - 8u;
                                c.A2 = c.SP + 56u;
                                c.V0 = mem.ReadU32(c.S7 + 0u);
                                c.A3 = 0u;
                                c.RA = 0x801A8ED0u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU32(c.SP + 56u);
                                c.V0 = c.V0 & 1u;
                                if (c.V0 != 0u) {
                                    c.V0 = c.S3 + 1u;
                                } else {
                                    c.V0 = c.S3 + 1u;
                                    c.A1 = 0x80070000u;
                                    c.A1 = mem.ReadU32(c.A1 - 15432u);
                                    c.A2 = mem.ReadU16(c.SP + 40u);
                                    c.A0 = mem.ReadU16(c.A1 + 6u);
                                    c.V1 = mem.ReadU32(c.A1 + 52u);
                                    c.V0 = 1u;
                                    // Zeroes both velocity words and clears bit 0x10000000 before
                                    // leaving the loop.
                                    mem.WriteU32(c.A1 + 8u, 0u);
                                    mem.WriteU32(c.A1 + 12u, 0u);
                                    c.A0 = c.A0 + 4u;
                                    c.A0 = c.A0 + c.A2;
                                    c.V1 = c.V1 & c.S6;
                                    mem.WriteU16(c.A1 + 6u, (ushort)(c.A0));
                                    mem.WriteU32(c.A1 + 52u, c.V1);
                                    hitSurface = true;
                                    break;
                                }
                            }
                        }
                    }

                    // If flags & 5 is 0, this point has no contact, and the second point is
                    // skipped on this path. Bit 4 clears bit 0x10000000 without moving. Otherwise
                    // a probe at y - 8 decides: a clear bit 0 adds the SP+40 correction to y, with
                    // no +4 here.
                    if (checkSides) {
                        if (c.V0 == 0u) {
                            c.V0 = c.S3 + 1u;
                        } else {
                            c.V0 = c.S3 + 1u;
                            c.V0 = c.S3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = 1u;
                            if (c.V0 == c.V1) {
                                c.V0 = c.S3 + 1u;
                            } else {
                                c.V0 = c.S3 + 1u;
                                c.V0 = c.A0 & 4u;
                                if (c.V0 != 0u) {
                                    c.V0 = 4u;
                                    c.A0 = 0x80070000u;
                                    c.A0 = mem.ReadU32(c.A0 - 15432u);
                                    c.V1 = mem.ReadU32(c.A0 + 52u);
                                    c.V1 = c.V1 & c.S6;
                                    mem.WriteU32(c.A0 + 52u, c.V1);
                                    hitSurface = true;
                                    break;
                                }
                                c.V0 = 4u;
                                c.A0 = c.S4 << 16;
                                c.A0 = (uint)((int)c.A0 >> 16);
                                c.A1 = c.S5 << 16;
                                c.A1 = (uint)((int)c.A1 >> 16);
                                c.A1 = c.A1 - 8u;
                                c.A2 = c.SP + 56u;
                                c.V0 = 0x80040000u;
                                c.V0 = mem.ReadU32(c.V0 - 14404u);
                                c.A3 = 0u;
                                c.RA = 0x801A8F94u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU32(c.SP + 56u);
                                c.V0 = c.V0 & 1u;
                                if (c.V0 != 0u) {
                                    c.V0 = c.S3 + 1u;
                                } else {
                                    c.V0 = c.S3 + 1u;
                                    c.A1 = 0x80070000u;
                                    c.A1 = mem.ReadU32(c.A1 - 15432u);
                                    c.A2 = mem.ReadU16(c.SP + 40u);
                                    c.V1 = mem.ReadU16(c.A1 + 6u);
                                    c.A0 = mem.ReadU32(c.A1 + 52u);
                                    c.V0 = 1u;
                                    mem.WriteU32(c.A1 + 8u, 0u);
                                    mem.WriteU32(c.A1 + 12u, 0u);
                                    c.V1 = c.V1 + c.A2;
                                    c.A0 = c.A0 & c.S6;
                                    mem.WriteU16(c.A1 + 6u, (ushort)(c.V1));
                                    mem.WriteU32(c.A1 + 52u, c.A0);
                                    hitSurface = true;
                                    break;
                                }
                            }
                        }
                    }

                    // S3 counts points, and the loop ends after index 3, so at most four points
                    // are tested.
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
                } while (c.V0 != 0u);
            }

            // Reached when the word at +12 is negative or no point produced a hit.
            if (!hitSurface) {
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 15432u);
                c.V0 = 0u;
                c.A0 = mem.ReadU32(c.V1 + 52u);
                c.A1 = 0x10000000u;
                c.A0 = c.A0 | c.A1;
                mem.WriteU32(c.V1 + 52u, c.A0);
            }

            c.RA = mem.ReadU32(c.SP + 128u);
            c.S7 = mem.ReadU32(c.SP + 124u);
            c.S6 = mem.ReadU32(c.SP + 120u);
            c.S5 = mem.ReadU32(c.SP + 116u);
            c.S4 = mem.ReadU32(c.SP + 112u);
            c.S3 = mem.ReadU32(c.SP + 108u);
            c.S2 = mem.ReadU32(c.SP + 104u);
            c.S1 = mem.ReadU32(c.SP + 100u);
            c.S0 = mem.ReadU32(c.SP + 96u);
            c.SP = c.SP + ((uint)((short)(136)));
            return;
        }

        /// <summary>
        /// Adds the x velocity at +8 to x, increases the y halfword by 3, and probes with the
        /// halfword pairs at A0. It returns 0 when the first probe's bit 0 is clear, and 1 when
        /// settled with zero x velocity or when the y + 8 side probe hits without bit 0x8000. It
        /// returns 97 for other side hits, 255 when the y - 7 probe has bit 1 without bit 0x8000,
        /// and 128 when neither side probe sets bit 0. In the 255 and 128 cases the x move is
        /// undone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_UnkCollisionFunc2(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 72u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            c.A2 = (uint)(((c.SP + (uint)((short)(16)))) & 0xFFFFFFFF);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 68u, c.RA);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.V0 = mem.ReadU32(c.V1 + 0u);
            c.A0 = mem.ReadU32(c.V1 + 8u);
            c.T0 = mem.ReadU16(c.V1 + 6u);
            c.V0 = c.V0 + c.A0;
            // y at +6 is increased by 3 and written back before the first probe.
            c.T0 = (uint)(((c.T0 + (uint)((short)(3)))) & 0xFFFFFFFF);
            mem.WriteU32(c.V1 + 0u, c.V0);
            mem.WriteU16(c.V1 + 6u, (ushort)(c.T0));
            c.V1 = mem.ReadU16(c.V1 + 2u);
            c.V0 = mem.ReadU16(c.S0 + 0u);
            c.S0 = (uint)(((c.S0 + (uint)((short)(2)))) & 0xFFFFFFFF);
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16(c.S0 + 0u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            // S2 keeps the probe y across the call, because T0 is not preserved.
            c.S2 = c.T0;
            c.RA = 0x801A90C0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // Bit 0 of the result word says whether a surface was found; S0 moves past dy on both
            // paths.
            if (c.V0 == 0u) {
                c.S0 = (uint)(((c.S0 + (uint)((short)(2)))) & 0xFFFFFFFF);
                c.V0 = 0u;
            } else {
                c.S0 = (uint)(((c.S0 + (uint)((short)(2)))) & 0xFFFFFFFF);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 - 15432u);
                c.A0 = mem.ReadU16(c.SP + 40u);
                c.V1 = mem.ReadU16(c.V0 + 6u);
                c.A1 = mem.ReadU32(c.V0 + 8u);
                // y becomes the updated y plus the correction halfword at SP+40.
                c.V1 = c.V1 + c.A0;
                if (c.A1 == 0u) {
                    mem.WriteU16(c.V0 + 6u, (ushort)(c.V1));
                    c.V0 = 1u;
                } else {
                    mem.WriteU16(c.V0 + 6u, (ushort)(c.V1));
                    // The next dx is subtracted for negative x velocity and added otherwise, so
                    // the side point follows the direction of travel. Example: x 100, dx 12 and
                    // negative velocity give side x 88.
                    if ((int)c.A1 < 0) {
                        c.V0 = mem.ReadU16(c.S0 + 0u);
                        c.S0 = c.S0 + 2u;
                        c.V0 = c.S1 - c.V0;
                    } else {
                        c.V0 = mem.ReadU16(c.S0 + 0u);
                        c.S0 = c.S0 + 2u;
                        c.V0 = (uint)(c.V0 + c.S1);
                    }
                    c.V0 = c.V0 << 16;
                    c.S1 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.S1;
                    c.A2 = c.SP + 16u;
                    c.V0 = mem.ReadU16(c.S0 + 0u);
                    c.A3 = 0u;
                    c.S0 = c.S2 + c.V0;
                    // This side probe uses y - 7; the fallback probe below uses y + 8.
                    c.A1 = c.S0 - 7u;
                    c.S2 = 0x80040000u;
                    c.S2 = c.S2 - 14404u;
                    c.A1 = c.A1 << 16;
                    c.V0 = mem.ReadU32(c.S2 + 0u);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801A915Cu;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.V1 & 1u;

                    bool undoMove = false;
                    if (c.V0 != 0u) {
                        // A masked value of 2 means bit 1 is set and bit 0x8000 is clear.
                        c.V1 = c.V1 & 32770u;
                        c.V0 = 2u;
                        if (c.V1 != c.V0) {
                            c.V0 = 97u;
                        } else {
                            c.V0 = 97u;
                            c.V1 = 0x80070000u;
                            c.V1 = mem.ReadU32(c.V1 - 15432u);
                            c.A0 = mem.ReadU32(c.V1 + 0u);
                            // x and the x velocity are read before the velocity is zeroed, so the
                            // restore below subtracts the amount added at the start.
                            c.A1 = mem.ReadU32(c.V1 + 8u);
                            c.V0 = 255u;
                            undoMove = true;
                        }
                    } else {
                        c.V1 = c.V1 & 32770u;
                        c.A0 = c.S1;
                        c.A1 = c.S0 + 8u;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A2 = c.SP + 16u;
                        c.V0 = mem.ReadU32(c.S2 + 0u);
                        c.A3 = 0u;
                        c.RA = 0x801A91BCu;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = mem.ReadU32(c.SP + 16u);
                        c.V0 = c.V1 & 1u;
                        if (c.V0 != 0u) {
                            c.V1 = c.V1 & 32768u;
                            if (c.V1 == 0u) {
                                c.V0 = 1u;
                            } else {
                                c.V0 = 1u;
                                c.V0 = 97u;
                            }
                        } else {
                            c.V1 = c.V1 & 32768u;
                            c.V1 = 0x80070000u;
                            c.V1 = mem.ReadU32(c.V1 - 15432u);
                            c.A0 = mem.ReadU32(c.V1 + 0u);
                            c.A1 = mem.ReadU32(c.V1 + 8u);
                            c.V0 = 128u;
                            undoMove = true;
                        }
                    }

                    if (undoMove) {
                        // Restores x to its value before this call and zeroes the x velocity; V1
                        // holds the entity pointer on both undo paths.
                        mem.WriteU32(c.V1 + 8u, 0u);
                        c.A0 = (uint)(c.A0 - c.A1);
                        mem.WriteU32(c.V1 + 0u, c.A0);
                    }
                }
            }

            c.RA = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + ((uint)((short)(72)));
            return;
        }
        #endregion
    }
}
