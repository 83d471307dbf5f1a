/*
 * Entity helpers that work on a CpuContext register file and PSMemory: arguments arrive in A0–A3,
 * results leave in V0, and any method that calls out first saves RA and the S registers it uses in
 * a stack frame taken from SP, then restores them before returning. Entities are 188-byte records
 * in a table at a fixed address. Most helpers find the entity being processed through a pointer
 * stored at 0x80070000 − 15432, and the distance helpers compare it with the table's first slot.
 * MoveEntity_top and FallEntity_top run before UnkCollisionFunc3_top probes terrain, through a
 * function pointer called by Dispatcher.Call. The two animation routines step a byte-pair script
 * and keep their progress at entity offsets 80, 82 and 86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_top
    {
        /// <summary>
        /// Clears the entity record at A0, running an optional callback first. The callback runs
        /// when bit 23 (0x800000, built as 128 &lt;&lt; 16) of the flags word at offset 52 is set:
        /// the function pointer stored at 0x80040000 − 14412 is called with A0 set to the word at
        /// offset 100. S0 keeps the entity pointer across that call, which is why S0 is saved on
        /// the stack first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20u, c.RA);

            c.V0 = ram.ReadU32(c.S0 + 52u);

            c.V1 = 128u;
            c.V1 = c.V1 << 16;

            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0u)
            {
                c.V0 = 0x80040000u;

                c.V0 = ram.ReadU32(c.V0 - 14412u);

                c.A0 = ram.ReadU32(c.S0 + 100u);

                c.RA = 0x801B0A80;
                Dispatcher.Call(c, m, c.V0);
            }

            // V1 counts stores. Each pass writes a zero, bumps V1 and stops once V1 reaches 47, so
            // words 0..46 are cleared: 47 × 4 = 188 bytes, the full record size that
            // DestroyEntitiesFromIndex_top steps by.
            c.A0 = c.S0;

            c.A1 = 47u;
            c.V1 = 0u;
            while (true)
            {
                // Interrupts are polled on every pass so they stay serviced during the loop; every
                // loop below makes the same call.
                ZalriVel.Runtime.Interrupts.Poll(c, m);

                ram.WriteU32(c.A0, 0u);

                var __tmp0 = (c.V1 + 1u);
                c.V1 = __tmp0;

                c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);

                if (c.V0 == 0u) break;

                var __tmp1 = (c.A0 + 4u);
                c.A0 = __tmp1;
            }

            // The loop leaves A0 on the last cleared word, so this step puts it at start + 188.
            // DestroyEntitiesFromIndex_top reloads A0 from S0 before each call anyway.
            c.A0 = c.A0 + 4u;

            c.RA = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Clears every 188-byte entity slot from index A0 up to the table's end bound, calling
        /// DestroyEntity_top on each slot. A0 is first sign-extended from its low 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.A0 = (uint)((int)(c.A0 << 16) >> 16);

            // The shift/add chain computes index × 188 without a multiply: (A0·3) << 4 gives
            // 48·A0, minus A0 gives 47·A0, and << 2 gives 188·A0. Example: index 2 goes 6, 96, 94,
            // 376.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)(c.V0 << 4);
            c.V0 = c.V0 - c.A0;
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 0x80070000u;

            // S0 is the table base (0x80070000 + 13272) plus the offset. V1 becomes the exclusive
            // end address 0x80080000 − 4324, which lies exactly 255 slots past the base.
            c.V1 = c.V1 + 13272u;
            ram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 0x80080000u;

            c.V1 = c.V1 - 4324u;
            // The unsigned bound check runs once before the loop, so a start at or past the end
            // clears nothing.
            c.V0 = (uint)((c.S0 < c.V1) ? 1 : 0);
            ram.WriteU32(c.SP + 24u, c.RA);
            if (c.V0 == 0u)
            {
                // S1 is saved on both paths because the epilogue restores it unconditionally.
                ram.WriteU32(c.SP + 20u, c.S1);
            }
            else
            {
                ram.WriteU32(c.SP + 20u, c.S1);
                // The bound moves to callee-saved S1 because DestroyEntity_top uses V1 as its loop
                // counter.
                c.S1 = c.V1;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801B0B08;
                    DestroyEntity_top(c, m);
                    // Steps to the next slot; the loop repeats while S0 is still below the bound.
                    c.S0 = c.S0 + 188u;
                    c.V0 = (uint)((c.S0 < c.S1) ? 1 : 0);
                } while (c.V0 != 0u);
            }

            c.RA = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Sets one bit in a bitmap of 32-bit words at 0x80090000 + 29736, chosen by the 16-bit id
        /// at offset 50 of the entity in A0. The id is 1-based: an id of zero returns without
        /// writing, leaving A0 as 0xFFFFFFFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.A0 = ram.ReadU16(c.A0 + 50u);
            if (c.A0 == 0u)
            {
                c.A0 = c.A0 - 1;
                return;
            }

            // For id n, bit n − 1 is set, in word (n − 1) >> 5 at bit (n − 1) & 31. Example: id 40
            // gives 39, which is word 1 (byte offset 4), bit 7, so that word is ORed with 0x80.
            c.A0 = c.A0 - 1;
            c.V1 = c.A0 >> 5;

            c.V1 = c.V1 & 65535u;
            c.V0 = 0x80090000u;

            c.V0 = c.V0 + 29736u;

            c.V1 = c.V1 << 2;

            c.V1 = c.V1 + c.V0;

            c.A0 = c.A0 & 31u;
            c.V0 = 1u;

            // Read-modify-write, so the other bits already in the word are kept.
            c.A1 = ram.ReadU32(c.V1);

            c.V0 = c.V0 << ((int)c.A0 & 31);

            c.V0 = c.V0 | c.A1;
            ram.WriteU32(c.V1, c.V0);
            return;
        }

        /// <summary>
        /// Steps a frame script for the entity in A1. A0 points to byte pairs (duration, frame).
        /// The entity keeps the next pair index at offset 80, the remaining signed 16-bit duration
        /// at 82 and the current frame at 86. V0 returns 1 while the current frame keeps running,
        /// 129 (0x80 | 1) when a new pair was loaded, and 0 when the script hits 0xFF or loops back
        /// to its start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateEntity_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.A3 = 0u;

            c.V0 = ram.ReadU16(c.A1 + 80u);

            c.V1 = (uint)(short)ram.ReadU16(c.A1 + 82u);

            // The pair index is doubled into a byte offset and masked to 16 bits, the width of the
            // stored field.
            c.V0 = c.V0 << 1;

            c.V0 = c.V0 & 65535u;
            // With the timer still nonzero, A2 points at the pair the index names, so A2 − 1 at
            // L_007C is the frame byte of the pair already loaded.
            if (c.V1 != 0u)
            {
                c.A2 = c.A0 + c.V0;
            }
            else
            {
                c.A2 = c.A0 + c.V0;
                c.V1 = ram.ReadU8(c.A2);
                // A duration byte of 0 sends control to the restart code below instead of loading
                // this pair.
                if (c.V1 == 0u)
                {
                    c.V0 = 255u;
                }
                else
                {
                    c.V0 = 255u;
                    if (c.V1 != c.V0)
                    {
                        // A 0xFF byte returns 0 and leaves the entity unchanged. The last frame
                        // stays at offset 86, and every later call returns 0 again.
                        c.A3 = 128u;
                    }
                    else
                    {
                        c.A3 = 128u;
                        c.V0 = 0u;
                        return;
                    }

                    // Loads the pair and advances the index, then L_007C at once takes one tick
                    // off the new duration. Example: with script {4,7,6,9,0xFF} and index and
                    // timer both 0, this call sets index 1, timer 3, frame 7 and returns 129. The
                    // next three calls return 1 as the timer drops to 0, and the fifth loads
                    // {6,9}.
                    c.V0 = ram.ReadU8(c.A2);

                    var __tmp0 = (c.A2 + 1u);
                    c.A2 = __tmp0;
                    ram.WriteU16(c.A1 + 82u, (ushort)c.V0);
                    c.V1 = ram.ReadU8(c.A2);

                    c.V0 = ram.ReadU16(c.A1 + 80u);

                    var __tmp1 = (c.A2 + 1u);
                    c.A2 = __tmp1;

                    var __tmp2 = (c.V0 + 1u);
                    c.V0 = __tmp2;
                    ram.WriteU16(c.A1 + 80u, (ushort)c.V0);
                    ram.WriteU16(c.A1 + 86u, (ushort)c.V1);
                    goto L_007C; // J
                }

                // Restart: resets index and timer, then loads pair 0 directly, leaving the index
                // at 1 and V0 at 0. This path skips the decrement, so after a loop the first pair
                // lasts one call longer than on the advance path.
                c.A2 = c.A0;

                ram.WriteU16(c.A1 + 80u, (ushort)0);

                ram.WriteU16(c.A1 + 82u, (ushort)0);
                c.V1 = ram.ReadU8(c.A2);

                c.V0 = 0u;
                ram.WriteU16(c.A1 + 82u, (ushort)c.V1);
                c.V1 = ram.ReadU16(c.A1 + 80u);

                c.A0 = ram.ReadU8(c.A2 + 1u);

                var __tmp3 = (c.V1 + 1u);
                c.V1 = __tmp3;
                ram.WriteU16(c.A1 + 80u, (ushort)c.V1);
                ram.WriteU16(c.A1 + 86u, (ushort)c.A0);
                return;
            }

            // Shared tail: ticks the timer and rewrites offset 86 from the frame byte just behind
            // A2. A3 is 0x80 only when a pair was loaded, which gives the result 1 or 129.
            L_007C:
            c.V1 = ram.ReadU16(c.A1 + 82u);

            c.V0 = c.A3 | 1u;

            var __tmp4 = (c.V1 - 1u);
            c.V1 = __tmp4;
            ram.WriteU16(c.A1 + 82u, (ushort)c.V1);
            c.V1 = ram.ReadU8(c.A2 - 1u);

            c.V0 = c.V0 & 255u;
            ram.WriteU16(c.A1 + 86u, (ushort)c.V1);
            return;
        }

        /// <summary>
        /// Steps the same frame script as AnimateEntity_top, with the same return codes, but each
        /// duration is stretched by an extra amount kept in the byte at offset 187. The extra is
        /// drawn only on a restart (duration byte 0) and is then added to every pair's duration
        /// until the next restart. S0, S1 and S2 hold the entity, the script cursor and A2 across
        /// the Random_top call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 32u;
            ram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            ram.WriteU32(c.SP + 28u, c.RA);
            ram.WriteU32(c.SP + 24u, c.S2);
            ram.WriteU32(c.SP + 20u, c.S1);

            c.V0 = ram.ReadU16(c.S0 + 80u);

            c.A1 = 0u;

            c.V0 = c.V0 << 1;

            c.V0 = c.V0 & 65535u;

            c.S1 = c.A0 + c.V0;

            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 82u);
            if (c.V0 != 0u)
            {
                // A2, the scale for the extra, is parked in S2 on both paths because it is needed
                // only after Random_top returns.
                c.S2 = c.A2;
            }
            else
            {
                c.S2 = c.A2;
                c.V1 = ram.ReadU8(c.S1);
                if (c.V1 == 0u)
                {
                    c.V0 = 255u;
                }
                else
                {
                    c.V0 = 255u;
                    if (c.V1 != c.V0)
                    {
                        c.A1 = 128u;
                    }
                    else
                    {
                        c.A1 = 128u;
                        c.V0 = 0u;
                        goto L_0120; // J
                    }

                    c.V0 = ram.ReadU8(c.S1);

                    var __tmp0 = (c.S1 + 1u);
                    c.S1 = __tmp0;
                    // Advance path: the duration is the script byte plus the byte at offset 187,
                    // and the sum is stored as the 16-bit timer.
                    c.V1 = ram.ReadU8(c.S0 + 187u);

                    var __tmp1 = (c.V0 + c.V1);
                    c.V0 = __tmp1;
                    ram.WriteU16(c.S0 + 82u, (ushort)c.V0);
                    c.V1 = ram.ReadU8(c.S1);

                    c.V0 = ram.ReadU16(c.S0 + 80u);

                    var __tmp2 = (c.S1 + 1u);
                    c.S1 = __tmp2;

                    var __tmp3 = (c.V0 + 1u);
                    c.V0 = __tmp3;
                    ram.WriteU16(c.S0 + 80u, (ushort)c.V0);
                    ram.WriteU16(c.S0 + 86u, (ushort)c.V1);
                    goto L_0068; // J
                }

                c.S1 = c.A0;

                ram.WriteU16(c.S0 + 80u, (ushort)0);

                ram.WriteU16(c.S0 + 82u, (ushort)0);

                c.RA = 0x801B0CD0;
                Random_top(c, m);

                // The extra is (A2 & 255) times Random_top's V0, signed-multiplied into LO/HI and
                // then shifted right arithmetically by 8. Example: A2 = 64 and a result of 128
                // give 8192 >> 8 = 32.
                c.V1 = c.S2 & 255u;

                System.Int64 _mulResult0 = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)_mulResult0;
                c.HI = (uint)((_mulResult0 >> 32) & 0xFFFFFFFFu);
                c.V0 = c.LO;

                c.V0 = (uint)((int)c.V0 >> 8);
                ram.WriteU8(c.S0 + 187u, (byte)c.V0);
                c.V1 = ram.ReadU8(c.S1);

                // The extra is read back from the byte it was stored in, so only its low 8 bits
                // count: 300 becomes 44.
                c.A0 = ram.ReadU8(c.S0 + 187u);

                c.V0 = 0u;

                var __tmp4 = (c.V1 + c.A0);
                c.V1 = __tmp4;
                ram.WriteU16(c.S0 + 82u, (ushort)c.V1);
                c.V1 = ram.ReadU16(c.S0 + 80u);

                c.A0 = ram.ReadU8(c.S1 + 1u);

                var __tmp5 = (c.V1 + 1u);
                c.V1 = __tmp5;
                ram.WriteU16(c.S0 + 80u, (ushort)c.V1);
                ram.WriteU16(c.S0 + 86u, (ushort)c.A0);
                goto L_0120; // J
            }

            // Shared tail, as L_007C in AnimateEntity_top, with A1 carrying the 0x80 flag.
            L_0068:
            c.V1 = ram.ReadU16(c.S0 + 82u);

            c.V0 = c.A1 | 1u;

            var __tmp6 = (c.V1 - 1u);
            c.V1 = __tmp6;
            ram.WriteU16(c.S0 + 82u, (ushort)c.V1);
            c.V1 = ram.ReadU8(c.S1 - 1u);

            c.V0 = c.V0 & 255u;
            ram.WriteU16(c.S0 + 86u, (ushort)c.V1);

            // Common epilogue for every path, restoring RA and S0–S2.
            L_0120:
            c.RA = ram.ReadU32(c.SP + 28u);
            c.S2 = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Returns in V0 the absolute horizontal distance, as a sign-extended 16-bit value, between
        /// the current entity and the table's first slot. Both X values are the unsigned 16-bit
        /// fields at offset 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.V0 = 0x80070000u;

            c.V0 = ram.ReadU32(c.V0 - 15432u);

            c.V1 = ram.ReadU16(c.V0 + 2u);

            c.V0 = 0x80070000u;

            c.V0 = ram.ReadU16(c.V0 + 13274u);

            // The sign is tested on the low 16 bits of the difference, shifted up into bit 31, so
            // the result behaves like 16-bit arithmetic. Example: 100 − 130 = −30, which is
            // negated to 30.
            c.V1 = c.V1 - c.V0;

            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = (uint)(0u - c.V1);
            }

            // Only the low 16 bits are kept, sign-extended into V0.
            c.V0 = c.A0 << 16;

            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Returns in V0 the absolute vertical distance between the current entity and the table's
        /// first slot, from the signed 16-bit Y fields at offset 6. Unlike the X version, the
        /// difference is taken in 32 bits and never truncated, so it can reach 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.V0 = 0x80070000u;

            c.V0 = ram.ReadU32(c.V0 - 15432u);

            c.V1 = (uint)(short)ram.ReadU16(c.V0 + 6u);

            c.V0 = 0x80070000u;

            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 13278u);

            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)(0u - c.V0);
            }
        }

        /// <summary>
        /// Returns in V0 a 2-bit mask of the first table slot's position relative to the current
        /// entity. Bit 0 is set when the slot's signed X at offset 2 is less than the entity's, and
        /// bit 1 when its Y at offset 6 is less. Example: entity at (200, 50) and slot at (100, 80)
        /// give 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.A0 = 0x80070000u;

            c.A0 = ram.ReadU32(c.A0 - 15432u);

            c.V0 = 0x80070000u;

            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 13274u);

            c.V1 = (uint)(short)ram.ReadU16(c.A0 + 2u);

            c.A1 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);

            c.V1 = (uint)(short)ram.ReadU16(c.A0 + 6u);

            c.V0 = 0x80070000u;

            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 13278u);

            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.A0 = c.A1 | 2u;
            }

            c.V0 = c.A0;
        }

        /// <summary>
        /// Adds velocity to position for the current entity: the 32-bit word at 0 gains the word at
        /// 8, and the word at 4 gains the word at 12. The 16-bit fields at offsets 2 and 6, which
        /// the distance and collision helpers read, lie inside these two words. Both sums wrap
        /// without any check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveEntity_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.V0 = 0x80070000u;

            c.V0 = ram.ReadU32(c.V0 - 15432u);

            c.V1 = ram.ReadU32(c.V0);

            c.A1 = ram.ReadU32(c.V0 + 8u);

            c.A0 = ram.ReadU32(c.V0 + 4u);

            c.A2 = ram.ReadU32(c.V0 + 12u);

            c.V1 = c.V1 + c.A1;

            c.A0 = c.A0 + c.A2;
            ram.WriteU32(c.V0, c.V1);
            ram.WriteU32(c.V0 + 4u, c.A0);
            return;
        }

        /// <summary>
        /// Adds 0x4000 to the vertical velocity word at offset 12 unless it already exceeds 0x5FFFF
        /// (built as 5 &lt;&lt; 16 | 65535), compared signed. The check comes before the add, so
        /// one step can pass the limit: 0x5F000 becomes 0x63000, and later calls leave it there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FallEntity_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.A0 = 0x80070000u;

            c.A0 = ram.ReadU32(c.A0 - 15432u);

            c.V0 = 5u << 16;

            c.V1 = ram.ReadU32(c.A0 + 12u);

            c.V0 = c.V0 | 65535u;

            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 + 16384u;
                return;
            }

            c.V0 = c.V1 + 16384u;
            ram.WriteU32(c.A0 + 12u, c.V0);
            return;
        }

        /// <summary>
        /// Moves the current entity and applies gravity, then, unless it is moving upward, probes
        /// terrain at up to four points built from 16-bit (dx, dy) pairs read from A0. The probe is
        /// the function whose pointer sits at 0x80040000 − 14404; it takes X, Y, a result buffer
        /// and 0 in A0–A3, and the flags word it writes steers the outcome. V0 returns 1 on
        /// landing, 4 for flag 4, and otherwise 0 with bit 28 of the word at 52 set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 136u;
            ram.WriteU32(c.SP + 104u, c.S2);
            c.S2 = c.A0;
            ram.WriteU32(c.SP + 128u, c.RA);
            ram.WriteU32(c.SP + 124u, c.S7);
            ram.WriteU32(c.SP + 120u, c.S6);
            ram.WriteU32(c.SP + 116u, c.S5);
            ram.WriteU32(c.SP + 112u, c.S4);
            ram.WriteU32(c.SP + 108u, c.S3);
            ram.WriteU32(c.SP + 100u, c.S1);
            ram.WriteU32(c.SP + 96u, c.S0);
            c.RA = 0x801B0E88;
            MoveEntity_top(c, m);
            c.RA = 0x801B0E90;
            FallEntity_top(c, m);

            c.A1 = 0x80070000u;

            c.A1 = ram.ReadU32(c.A1 - 15432u);

            c.V0 = ram.ReadU32(c.A1 + 12u);
            // A negative vertical velocity, read after FallEntity_top's update, skips every probe
            // and goes straight to setting bit 28.
            if ((int)c.V0 >= 0)
            {
                // Loop state: S3 counts points 0..3, S4 and S5 carry the running X and Y, S6 =
                // 0xEFFFFFFF clears bit 28, and S7 is the address of the probe pointer.
                c.S3 = 0u;

                c.S7 = 0x80040000u;

                c.S7 = c.S7 - 14404u;

                c.S6 = 0xEFFF0000u;

                c.S6 = c.S6 | 65535u;

                c.S4 = ram.ReadU16(c.A1 + 2u);

                c.S5 = ram.ReadU16(c.A1 + 6u);

                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = ram.ReadU16(c.S2);

                    var __tmp0 = (c.S2 + 2u);
                    c.S2 = __tmp0;

                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.V0 = ram.ReadU16(c.S2);

                    // Offsets accumulate, so each pair moves on from the previous probe point
                    // rather than from the entity: pairs (0,0) then (8,0) probe X and then X + 8.
                    // Both coordinates are truncated to signed 16 bits.
                    var __tmp1 = (c.S4 + c.V1);
                    c.V1 = __tmp1;
                    c.S4 = c.V1;
                    var __tmp2 = (c.S5 + c.V0);
                    c.V0 = __tmp2;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;

                    c.S1 = (uint)((int)c.V1 >> 16);

                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;

                    c.S0 = (uint)((int)c.V0 >> 16);

                    c.V0 = ram.ReadU32(c.S7);

                    c.A1 = c.S0;

                    c.RA = 0x801B0F10;
                    Dispatcher.Call(c, m, c.V0);

                    c.A0 = ram.ReadU32(c.SP + 16u);

                    // Flag 0x8000 gets special handling only at the second point (S3 == 1). Any
                    // other point drops to the bit 0 / bit 2 test at L_039C.
                    c.V0 = c.A0 & 32768u;
                    if (c.V0 == 0u)
                    {
                        var __tmp3 = (c.S2 + 2u);
                        c.S2 = __tmp3;
                    }
                    else
                    {
                        var __tmp4 = (c.S2 + 2u);
                        c.S2 = __tmp4;
                        c.V0 = c.S3 << 16;

                        c.V0 = (uint)((int)c.V0 >> 16);

                        c.V1 = 1u;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = c.A0 & 5u;
                            goto L_039C; // J
                        }

                        c.V0 = c.A0 & 5u;

                        // At the second point with 0x8000 and bit 0 set, a second probe at Y − 8
                        // writes the buffer at SP + 56. If that probe also reports bit 0, the
                        // point is skipped.
                        c.V0 = c.A0 & 1u;
                        if (c.V0 == 0u)
                        {
                            var __tmp5 = (c.S3 + 1u);
                            c.V0 = __tmp5;
                            goto L_042C; // J
                        }

                        var __tmp6 = (c.S3 + 1u);
                        c.V0 = __tmp6;

                        c.A0 = c.S1;

                        var __tmp7 = (c.S0 - 8u);
                        c.A1 = __tmp7;

                        c.A2 = c.SP + 56u;

                        c.V0 = ram.ReadU32(c.S7);

                        c.A3 = 0u;

                        c.RA = 0x801B0F60;
                        Dispatcher.Call(c, m, c.V0);

                        c.V0 = ram.ReadU32(c.SP + 56u);

                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u)
                        {
                            var __tmp8 = (c.S3 + 1u);
                            c.V0 = __tmp8;
                            goto L_042C; // J
                        }

                        var __tmp9 = (c.S3 + 1u);
                        c.V0 = __tmp9;

                        c.A1 = 0x80070000u;

                        c.A1 = ram.ReadU32(c.A1 - 15432u);

                        // Landing: Y gains the halfword at SP + 40 (offset 24 of the first result
                        // buffer) plus 4, both velocity words are zeroed and bit 28 is cleared,
                        // with V0 = 1.
                        c.A2 = ram.ReadU16(c.SP + 40u);

                        c.A0 = ram.ReadU16(c.A1 + 6u);

                        c.V1 = ram.ReadU32(c.A1 + 52u);

                        c.V0 = 1u;
                        ram.WriteU32(c.A1 + 8u, 0u);
                        ram.WriteU32(c.A1 + 12u, 0u);

                        var __tmp10 = (c.A0 + 4u);
                        c.A0 = __tmp10;

                        var __tmp11 = (c.A0 + c.A2);
                        c.A0 = __tmp11;

                        c.V1 = c.V1 & c.S6;
                        ram.WriteU16(c.A1 + 6u, (ushort)c.A0);
                        ram.WriteU32(c.A1 + 52u, c.V1);
                        goto L_06D0; // J
                    }

                    c.V0 = c.A0 & 5u;

                    // At L_039C, V0 holds flags & 5. A zero result, or the second point, moves on
                    // to the next point.
                    L_039C:
                    if (c.V0 == 0u)
                    {
                        var __tmp12 = (c.S3 + 1u);
                        c.V0 = __tmp12;
                    }
                    else
                    {
                        var __tmp13 = (c.S3 + 1u);
                        c.V0 = __tmp13;
                        c.V0 = c.S3 << 16;

                        c.V0 = (uint)((int)c.V0 >> 16);

                        c.V1 = 1u;
                        if (c.V0 == c.V1)
                        {
                            var __tmp14 = (c.S3 + 1u);
                            c.V0 = __tmp14;
                        }
                        else
                        {
                            var __tmp15 = (c.S3 + 1u);
                            c.V0 = __tmp15;
                            c.V0 = c.A0 & 4u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 4u;
                            }
                            else
                            {
                                // Flag 4 clears bit 28 and returns 4 without touching position or
                                // velocity.
                                c.V0 = 4u;
                                c.A0 = 0x80070000u;

                                c.A0 = ram.ReadU32(c.A0 - 15432u);

                                c.V1 = ram.ReadU32(c.A0 + 52u);

                                c.V1 = c.V1 & c.S6;

                                ram.WriteU32(c.A0 + 52u, c.V1);
                                goto L_06D0; // J
                            }

                            // With bit 0 set but not bit 4, the same probe runs at Y − 8. If it
                            // comes back clear, Y is snapped by the SP + 40 halfword alone (no
                            // +4), velocities are zeroed, bit 28 is cleared and V0 = 1.
                            c.A0 = c.S4 << 16;

                            c.A0 = (uint)((int)c.A0 >> 16);

                            c.A1 = c.S5 << 16;

                            c.A1 = (uint)((int)c.A1 >> 16);

                            var __tmp16 = (c.A1 - 8u);
                            c.A1 = __tmp16;
                            c.A2 = c.SP + 56u;
                            c.V0 = 0x80040000u;

                            c.V0 = ram.ReadU32(c.V0 - 14404u);

                            c.A3 = 0u;

                            c.RA = 0x801B1024;
                            Dispatcher.Call(c, m, c.V0);

                            c.V0 = ram.ReadU32(c.SP + 56u);

                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u)
                            {
                                var __tmp17 = (c.S3 + 1u);
                                c.V0 = __tmp17;
                            }
                            else
                            {
                                var __tmp18 = (c.S3 + 1u);
                                c.V0 = __tmp18;
                                c.A1 = 0x80070000u;

                                c.A1 = ram.ReadU32(c.A1 - 15432u);

                                c.A2 = ram.ReadU16(c.SP + 40u);

                                c.V1 = ram.ReadU16(c.A1 + 6u);

                                c.A0 = ram.ReadU32(c.A1 + 52u);

                                c.V0 = 1u;
                                ram.WriteU32(c.A1 + 8u, 0u);
                                ram.WriteU32(c.A1 + 12u, 0u);

                                var __tmp19 = (c.V1 + c.A2);
                                c.V1 = __tmp19;
                                c.A0 = c.A0 & c.S6;
                                ram.WriteU16(c.A1 + 6u, (ushort)c.V1);
                                ram.WriteU32(c.A1 + 52u, c.A0);
                                goto L_06D0; // J
                            }
                        }
                    }

                    // L_042C stores the incremented counter, and the loop stops after the fourth
                    // point.
                    L_042C:
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;

                    c.V0 = (uint)((int)c.V0 >> 16);

                    c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
                } while (c.V0 != 0u);
            }

            // No landing was found: bit 28 of the word at 52 is set and V0 = 0.
            c.V1 = 0x80070000u;

            c.V1 = ram.ReadU32(c.V1 - 15432u);

            c.V0 = 0u;
            c.A0 = ram.ReadU32(c.V1 + 52u);

            c.A1 = 1u << 28;

            c.A0 = c.A0 | c.A1;
            ram.WriteU32(c.V1 + 52u, c.A0);

            L_06D0:
            c.RA = ram.ReadU32(c.SP + 128u);
            c.S7 = ram.ReadU32(c.SP + 124u);
            c.S6 = ram.ReadU32(c.SP + 120u);
            c.S5 = ram.ReadU32(c.SP + 116u);
            c.S4 = ram.ReadU32(c.SP + 112u);
            c.S3 = ram.ReadU32(c.SP + 108u);
            c.S2 = ram.ReadU32(c.SP + 104u);
            c.S1 = ram.ReadU32(c.SP + 100u);
            c.S0 = ram.ReadU32(c.SP + 96u);
            c.SP = c.SP + 136u;
            return;
        }

        /// <summary>
        /// Moves the current entity horizontally and checks the ground and side using four 16-bit
        /// offsets read from A0. X gains the velocity at offset 8, the Y halfword at 6 gains 3, and
        /// a probe runs at (X + first, Y + second) through the same pointer as in
        /// UnkCollisionFunc3_top. V0 returns 0 when that probe's bit 0 is clear. Otherwise Y is
        /// snapped by the SP + 40 halfword, and a moving entity gets side checks that return 97,
        /// 128, 255 or 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_top(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 72u;
            ram.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16u;
            c.V1 = 0x80070000u;

            c.V1 = ram.ReadU32(c.V1 - 15432u);

            c.A3 = 0u;
            ram.WriteU32(c.SP + 68u, c.RA);
            ram.WriteU32(c.SP + 64u, c.S2);
            ram.WriteU32(c.SP + 60u, c.S1);

            c.V0 = ram.ReadU32(c.V1);

            c.A0 = ram.ReadU32(c.V1 + 8u);

            c.T0 = ram.ReadU16(c.V1 + 6u);

            c.V0 = c.V0 + c.A0;

            // The +3 is written before the probe and stays even when the probe finds nothing.
            c.T0 = c.T0 + 3u;
            ram.WriteU32(c.V1, c.V0);
            ram.WriteU16(c.V1 + 6u, (ushort)c.T0);

            // X is read after the update, so the probe uses the moved position.
            c.V1 = ram.ReadU16(c.V1 + 2u);

            c.V0 = ram.ReadU16(c.S0);

            var __tmp0 = (c.S0 + 2u);
            c.S0 = __tmp0;

            c.S1 = c.V1 + c.V0;

            c.A0 = c.S1 << 16;

            c.V0 = ram.ReadU16(c.S0);

            c.A0 = (uint)((int)c.A0 >> 16);

            c.T0 = c.T0 + c.V0;

            c.A1 = c.T0 << 16;

            c.A1 = (uint)((int)c.A1 >> 16);

            c.V0 = 0x80040000u;

            c.V0 = ram.ReadU32(c.V0 - 14404u);

            c.S2 = c.T0;

            c.RA = 0x801B1150;
            Dispatcher.Call(c, m, c.V0);

            c.V0 = ram.ReadU32(c.SP + 16u);

            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                var __tmp1 = (c.S0 + 2u);
                c.S0 = __tmp1;
            }
            else
            {
                var __tmp2 = (c.S0 + 2u);
                c.S0 = __tmp2;
                c.V0 = 0u;
                goto L_0B18; // J
            }

            c.V0 = 0x80070000u;

            c.V0 = ram.ReadU32(c.V0 - 15432u);

            c.A0 = ram.ReadU16(c.SP + 40u);

            c.V1 = ram.ReadU16(c.V0 + 6u);

            c.A1 = ram.ReadU32(c.V0 + 8u);

            c.V1 = c.V1 + c.A0;
            // With zero X velocity there is no side to check, and the method returns 1 after the
            // snap.
            if (c.A1 == 0u)
            {
                ram.WriteU16(c.V0 + 6u, (ushort)c.V1);
            }
            else
            {
                ram.WriteU16(c.V0 + 6u, (ushort)c.V1);
                // Side X uses the third offset: subtracted from the probe X when the velocity is
                // negative, added otherwise.
                if ((int)c.A1 < 0)
                {
                    c.V0 = ram.ReadU16(c.S0);

                    var __tmp3 = (c.S0 + 2u);
                    c.S0 = __tmp3;

                    c.V0 = c.S1 - c.V0;
                }
                else
                {
                    c.V0 = ram.ReadU16(c.S0);

                    var __tmp4 = (c.S0 + 2u);
                    c.S0 = __tmp4;

                    c.V0 = c.V0 + c.S1;
                }

                c.V0 = c.V0 << 16;

                c.S1 = (uint)((int)c.V0 >> 16);

                c.A0 = c.S1;
                c.A2 = c.SP + 16u;
                c.V0 = ram.ReadU16(c.S0);

                c.A3 = 0u;

                // S0 becomes Y + 3 + second + fourth offsets, and the first side probe runs at S0
                // − 7.
                c.S0 = c.S2 + c.V0;

                var __tmp5 = (c.S0 - 7u);
                c.A1 = __tmp5;
                c.S2 = 0x80040000u;

                c.S2 = c.S2 - 14404u;

                c.A1 = c.A1 << 16;
                c.V0 = ram.ReadU32(c.S2);

                c.A1 = (uint)((int)c.A1 >> 16);

                c.RA = 0x801B11EC;
                Dispatcher.Call(c, m, c.V0);

                c.V1 = ram.ReadU32(c.SP + 16u);

                c.V0 = c.V1 & 1u;
                // If that probe has bit 0 set, flags masked with 0x8002 equal to exactly 2 return
                // 255 with a rollback, and any other hit returns 97 without one.
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 & 32770u;
                }
                else
                {
                    c.V1 = c.V1 & 32770u;

                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 97u;
                        goto L_0B18; // J
                    }

                    c.V0 = 97u;
                    c.V1 = 0x80070000u;

                    c.V1 = ram.ReadU32(c.V1 - 15432u);

                    c.A0 = ram.ReadU32(c.V1);

                    c.A1 = ram.ReadU32(c.V1 + 8u);

                    c.V0 = 255u;
                    goto L_0BE8; // J
                }

                // Upper probe clear: a probe at S0 + 8 follows. Bit 0 clear there returns 128 with
                // a rollback; bit 0 set returns 1, or 97 when 0x8000 is also set.
                c.A0 = c.S1;

                var __tmp6 = (c.S0 + 8u);
                c.A1 = __tmp6;

                c.A1 = c.A1 << 16;

                c.A1 = (uint)((int)c.A1 >> 16);

                c.A2 = c.SP + 16u;
                c.V0 = ram.ReadU32(c.S2);

                c.A3 = 0u;

                c.RA = 0x801B124C;
                Dispatcher.Call(c, m, c.V0);

                c.V1 = ram.ReadU32(c.SP + 16u);

                c.V0 = c.V1 & 1u;
                if (c.V0 == 0u)
                {
                    c.V1 = c.V1 & 32768u;
                }
                else
                {
                    c.V1 = c.V1 & 32768u;
                    if (c.V1 == 0u)
                    {
                        c.V0 = 1u;
                        goto L_0B18; // J
                    }

                    c.V0 = 1u;

                    c.V0 = 97u;
                    goto L_0B18; // J
                }

                c.V1 = 0x80070000u;

                c.V1 = ram.ReadU32(c.V1 - 15432u);

                c.A0 = ram.ReadU32(c.V1);

                c.A1 = ram.ReadU32(c.V1 + 8u);

                c.V0 = 128u;

                // Rollback: zeroes the X velocity and subtracts its earlier value from the X word,
                // undoing the add made on entry.
                L_0BE8:
                ram.WriteU32(c.V1 + 8u, 0u);

                c.A0 = c.A0 - c.A1;
                ram.WriteU32(c.V1, c.A0);
                goto L_0B18; // J
            }

            c.V0 = 1u;

            // Shared epilogue for every result code, restoring RA and S0–S2.
            L_0B18:
            c.RA = ram.ReadU32(c.SP + 68u);
            c.S2 = ram.ReadU32(c.SP + 64u);
            c.S1 = ram.ReadU32(c.SP + 60u);
            c.S0 = ram.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
            return;
        }
    }
}
