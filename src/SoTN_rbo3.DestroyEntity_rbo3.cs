/*
 * Entity-slot helpers that work on emulated memory: each method takes its arguments and results in
 * CpuContext registers and casts the IMemory to PSMemory, and the methods that call others keep a
 * stack frame in that memory to save and restore the registers they use. Slots are 188 bytes each,
 * in a table that starts at 2147942400 + 13272. DestroyEntity_rbo3 can run a callback and then
 * zeroes one slot, and DestroyEntitiesFromIndex_rbo3 applies it from a given index up to a fixed
 * end address. A pointer held at 2147942400 - 15432 selects the entity that the distance, side,
 * movement and collision methods work on. The distance and side methods compare that entity's
 * halfwords at +2 and +6 with those of slot 0. The animation methods step through tables of byte
 * pairs, and the collision methods move the entity first, then probe through a routine pointer
 * stored at 2147745792 - 14404.
 */
using System.Runtime.CompilerServices;
using System;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo3
    {
        /// <summary>
        /// Takes the slot address in A0. If bit 8388608 of the word at +52 is set, it first calls
        /// the routine whose address is stored at 2147745792 - 14412, passing the word at +100 in
        /// A0. It then clears the slot. S0 holds the slot address across that call, which is why S0
        /// and RA are saved at SP+16 and SP+20 and restored at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = (uint)((c.SP - 24));
            mem.WriteU32((uint)((c.SP + 16)), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)((c.SP + 20)), c.RA);
            c.V0 = mem.ReadU32((uint)((c.S0 + 52)));
            c.V1 = 8388608;
            c.V0 = (uint)((c.V0 & c.V1));
            if (c.V0 != 0)
            {
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32((uint)((c.V0 - 14412)));
                c.A0 = mem.ReadU32((uint)((c.S0 + 100)));
                c.RA = 2149148136;
                Dispatcher.Call(c, m, c.V0);
            }
            // Clears 47 words (188 bytes) from the slot start. V1 counts the writes and the loop
            // exits once V1 reaches 47, right after the word at +184, so the last byte cleared is
            // +187. This matches the 188-byte stride used by DestroyEntitiesFromIndex_rbo3.
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU32((uint)((c.A0 + 0)), 0);
                c.V1 = (uint)((c.V1 + 1));
                c.V0 = (uint)(((Int32)(c.V1) < (Int32)(c.A1)) ? 1 : 0);
                if (c.V0 == 0) break;
                c.A0 = (uint)((c.A0 + 4));
            }
            c.A0 = (uint)((c.A0 + 4));
            // Restores RA and S0 and pops the 24-byte frame, so the caller's S0 is unchanged.
            c.RA = mem.ReadU32((uint)((c.SP + 20)));
            c.S0 = mem.ReadU32((uint)((c.SP + 16)));
            c.SP = (uint)((c.SP + 24));
        }

        /// <summary>
        /// Clears every 188-byte slot from a signed 16-bit index in A0 up to, but not including,
        /// the address 2148007936 - 4324. It calls DestroyEntity_rbo3 on each slot, so the per-slot
        /// callback still runs. If the start address is already at or past the end address, nothing
        /// is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntitiesFromIndex_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = (uint)((c.SP - 32));
            // Sign-extends the low 16 bits of the index, so 65535 becomes -1.
            c.A0 = (uint)((c.A0 << 16));
            c.A0 = (uint)(((Int32)c.A0) >> 16);
            // Multiplies by 188 with shifts and adds: ((3 * i) << 4) - i is 47 * i, and << 2 makes
            // it 188 * i. For i = 2 the offset is 376.
            c.V0 = (uint)((c.A0 << 1));
            c.V0 = (uint)((c.V0 + c.A0));
            c.V0 = (uint)((c.V0 << 4));
            c.V0 = (uint)((c.V0 - c.A0));
            c.V0 = (uint)((c.V0 << 2));
            c.V1 = 2147942400;
            c.V1 = (uint)((c.V1 + 13272));
            mem.WriteU32((uint)((c.SP + 16)), c.S0);
            c.S0 = (uint)((c.V0 + c.V1));
            c.V1 = 2148007936;
            c.V1 = (uint)((c.V1 - 4324));
            // Unsigned compare of the start slot address against the end address.
            c.V0 = (uint)((c.S0 < c.V1) ? 1 : 0);
            mem.WriteU32((uint)((c.SP + 24)), c.RA);
            // S1 is saved on both paths because the epilogue restores it either way.
            if (c.V0 == 0)
            {
                mem.WriteU32((uint)((c.SP + 20)), c.S1);
            }
            else
            {
                mem.WriteU32((uint)((c.SP + 20)), c.S1);
                // S0 is the cursor and S1 the end address. DestroyEntity_rbo3 restores S0 and
                // never writes S1, so both survive each call.
                c.S1 = c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149148272;
                    DestroyEntity_rbo3(c, m);
                    // Advances by one slot. The first compare happens before the do-while, so once
                    // the loop is entered at least one slot is cleared.
                    c.S0 = (uint)((c.S0 + 188));
                    c.V0 = (uint)((c.S0 < c.S1) ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.RA = mem.ReadU32((uint)((c.SP + 24)));
            c.S1 = mem.ReadU32((uint)((c.SP + 20)));
            c.S0 = mem.ReadU32((uint)((c.SP + 16)));
            c.SP = (uint)((c.SP + 32));
        }

        /// <summary>
        /// Reads the halfword n at +50 of the entity in A0. Zero means there is nothing to record,
        /// and the method returns. Otherwise it sets bit (n - 1) in an array of words at 2148073472
        /// + 29736: the word index is (n - 1) &gt;&gt; 5 and the bit is (n - 1) &amp; 31. For n =
        /// 37, the value 36 selects the second word (offset 4) and bit 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PreventEntityFromRespawning_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = mem.ReadU16((uint)((c.A0 + 50)));
            if (c.A0 == 0)
            {
                c.A0 = (uint)((c.A0 - 1));
                return;
            }
            c.A0 = (uint)((c.A0 - 1));
            c.V1 = (uint)((c.A0 >> 5));
            c.V1 = (uint)((c.V1 & 65535));
            c.V0 = 2148073472;
            c.V0 = (uint)((c.V0 + 29736));
            c.V1 = (uint)((c.V1 << 2));
            c.V1 = (uint)((c.V1 + c.V0));
            c.A0 = (uint)((c.A0 & 31));
            c.V0 = 1;
            // Read-modify-write with OR, so the other bits of the word are kept.
            c.A1 = mem.ReadU32((uint)((c.V1 + 0)));
            c.V0 = (uint)((c.V0 << (int)((c.A0 & 31))));
            c.V0 = (uint)((c.V0 | c.A1));
            mem.WriteU32((uint)((c.V1 + 0)), c.V0);
        }

        /// <summary>
        /// Steps a frame table in A0 for the entity in A1. The table holds byte pairs of duration
        /// and frame value; a duration of 0 wraps back to the start and 255 holds at the end. The
        /// entity keeps the next pair index at +80, a signed timer at +82 and the current frame
        /// value at +86. V0 returns 1 while a frame is still held, 129 when a new pair was started,
        /// and 0 on a wrap or on reaching 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateEntity_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A3 = 0;
            // The index counts pairs, so it is doubled to get a byte offset; the & 65535 keeps it
            // a 16-bit value.
            c.V0 = mem.ReadU16((uint)((c.A1 + 80)));
            c.V1 = (uint)((Int16)(mem.ReadU16((uint)((c.A1 + 82)))));
            c.V0 = (uint)((c.V0 << 1));
            c.V0 = (uint)((c.V0 & 65535));
            // A non-zero timer goes straight to the countdown with A2 at the next pair. The frame
            // byte read there from A2 - 1 is therefore the second byte of the pair already
            // started.
            if (c.V1 != 0)
            {
                c.A2 = (uint)((c.A0 + c.V0));
            }
            else
            {
                c.A2 = (uint)((c.A0 + c.V0));
                c.V1 = mem.ReadU8((uint)((c.A2 + 0)));
                // Duration 0 wraps: index and timer are reset, pair 0 is loaded at once and the
                // index becomes 1. This path returns without counting down, so the timer keeps the
                // full duration of pair 0.
                if (c.V1 == 0)
                {
                    c.V0 = 255;
                    c.A2 = c.A0;
                    mem.WriteU16((uint)((c.A1 + 80)), (UInt16)((0)));
                    mem.WriteU16((uint)((c.A1 + 82)), (UInt16)((0)));
                    c.V1 = mem.ReadU8((uint)((c.A2 + 0)));
                    c.V0 = 0;
                    mem.WriteU16((uint)((c.A1 + 82)), (UInt16)((c.V1)));
                    c.V1 = mem.ReadU16((uint)((c.A1 + 80)));
                    c.A0 = mem.ReadU8((uint)((c.A2 + 1)));
                    c.V1 = (uint)((c.V1 + 1));
                    mem.WriteU16((uint)((c.A1 + 80)), (UInt16)((c.V1)));
                    mem.WriteU16((uint)((c.A1 + 86)), (UInt16)((c.A0)));
                    return;
                }
                c.V0 = 255;
                // Duration 255 returns 0 with nothing written. The timer stays 0 and the index
                // stays put, so every later call lands here again and the entity keeps its last
                // frame.
                if (c.V1 == c.V0)
                {
                    c.A3 = 128;
                    c.V0 = 0;
                    return;
                }
                // Starts the pair at A2: stores its duration as the timer, advances the index,
                // sets the frame and leaves A2 past the pair, so the countdown re-reads the same
                // frame byte. For the pair (4, 7), the timer is set to 4, the countdown leaves 3,
                // the frame is 7 and the call returns 129.
                c.A3 = 128;
                c.V0 = mem.ReadU8((uint)((c.A2 + 0)));
                c.A2 = (uint)((c.A2 + 1));
                mem.WriteU16((uint)((c.A1 + 82)), (UInt16)((c.V0)));
                c.V1 = mem.ReadU8((uint)((c.A2 + 0)));
                c.V0 = mem.ReadU16((uint)((c.A1 + 80)));
                c.A2 = (uint)((c.A2 + 1));
                c.V0 = (uint)((c.V0 + 1));
                mem.WriteU16((uint)((c.A1 + 80)), (UInt16)((c.V0)));
                mem.WriteU16((uint)((c.A1 + 86)), (UInt16)((c.V1)));
            }
            // Countdown: decrements the timer and rewrites +86 from the byte before A2. A3 | 1
            // gives the return value, 1 or 129.
            c.V1 = mem.ReadU16((uint)((c.A1 + 82)));
            c.V0 = (uint)((c.A3 | 1));
            c.V1 = (uint)((c.V1 - 1));
            mem.WriteU16((uint)((c.A1 + 82)), (UInt16)((c.V1)));
            c.V1 = mem.ReadU8((uint)((c.A2 - 1)));
            c.V0 = (uint)((c.V0 & 255));
            mem.WriteU16((uint)((c.A1 + 86)), (UInt16)((c.V1)));
        }

        /// <summary>
        /// Same stepping as AnimateEntity_rbo3 over the table in A0 for the entity in A1, but every
        /// duration is extended by an extra byte kept at +187 of the entity. A2 scales that extra.
        /// The extra is chosen again only when the table wraps on a 0 duration, and it is reused
        /// for every pair until the next wrap. Returns 1, 129 or 0 in the same cases as
        /// AnimateEntity_rbo3, with A1 carrying the 128 flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkAnimFunc_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = (uint)((c.SP - 32));
            mem.WriteU32((uint)((c.SP + 16)), c.S0);
            // The entity moves to S0, the table cursor to S1 and the scale to S2 because the wrap
            // path calls Random_rbo3. All three are saved in the frame and restored at the end.
            c.S0 = c.A1;
            mem.WriteU32((uint)((c.SP + 28)), c.RA);
            mem.WriteU32((uint)((c.SP + 24)), c.S2);
            mem.WriteU32((uint)((c.SP + 20)), c.S1);
            c.V0 = mem.ReadU16((uint)((c.S0 + 80)));
            c.A1 = 0;
            c.V0 = (uint)((c.V0 << 1));
            c.V0 = (uint)((c.V0 & 65535));
            c.S1 = (uint)((c.A0 + c.V0));
            c.V0 = (uint)((Int16)(mem.ReadU16((uint)((c.S0 + 82)))));
            bool countDown;
            if (c.V0 != 0)
            {
                c.S2 = c.A2;
                countDown = true;
            }
            else
            {
                c.S2 = c.A2;
                c.V1 = mem.ReadU8((uint)((c.S1 + 0)));
                if (c.V1 == 0)
                {
                    c.V0 = 255;
                    c.S1 = c.A0;
                    mem.WriteU16((uint)((c.S0 + 80)), (UInt16)((0)));
                    mem.WriteU16((uint)((c.S0 + 82)), (UInt16)((0)));
                    // Scales the V0 result of Random_rbo3: the extra is ((A2 & 255) * result) >>
                    // 8, truncated to a byte at +187. For a scale of 64 and a result of 200, 12800
                    // >> 8 gives 50.
                    c.RA = 2149148728;
                    Random_rbo3(c, m);
                    c.V1 = (uint)((c.S2 & 255));
                    {
                        Int64 mtmp = (Int64)((Int32)(c.V1)) * (Int64)((Int32)(c.V0));
                        c.LO = (UInt32)(mtmp);
                        c.HI = (UInt32)(mtmp >> 32);
                    }
                    c.V0 = c.LO;
                    c.V0 = (uint)(((Int32)c.V0) >> 8);
                    mem.WriteU8((uint)((c.S0 + 187)), (Byte)((c.V0)));
                    c.V1 = mem.ReadU8((uint)((c.S1 + 0)));
                    c.A0 = mem.ReadU8((uint)((c.S0 + 187)));
                    c.V0 = 0;
                    // The timer for pair 0 is its duration plus the new extra. As in
                    // AnimateEntity_rbo3, the wrap path does not count down.
                    c.V1 = (uint)((c.V1 + c.A0));
                    mem.WriteU16((uint)((c.S0 + 82)), (UInt16)((c.V1)));
                    c.V1 = mem.ReadU16((uint)((c.S0 + 80)));
                    c.A0 = mem.ReadU8((uint)((c.S1 + 1)));
                    c.V1 = (uint)((c.V1 + 1));
                    mem.WriteU16((uint)((c.S0 + 80)), (UInt16)((c.V1)));
                    mem.WriteU16((uint)((c.S0 + 86)), (UInt16)((c.A0)));
                    countDown = false;
                }
                else
                {
                    c.V0 = 255;
                    // For a normal pair, the extra stored at the last wrap is added to the
                    // duration. A duration of 4 with an extra of 50 holds the frame for 54 calls,
                    // counting this one.
                    if (c.V1 != c.V0)
                    {
                        c.A1 = 128;
                        c.V0 = mem.ReadU8((uint)((c.S1 + 0)));
                        c.S1 = (uint)((c.S1 + 1));
                        c.V1 = mem.ReadU8((uint)((c.S0 + 187)));
                        c.V0 = (uint)((c.V0 + c.V1));
                        mem.WriteU16((uint)((c.S0 + 82)), (UInt16)((c.V0)));
                        c.V1 = mem.ReadU8((uint)((c.S1 + 0)));
                        c.V0 = mem.ReadU16((uint)((c.S0 + 80)));
                        c.S1 = (uint)((c.S1 + 1));
                        c.V0 = (uint)((c.V0 + 1));
                        mem.WriteU16((uint)((c.S0 + 80)), (UInt16)((c.V0)));
                        mem.WriteU16((uint)((c.S0 + 86)), (UInt16)((c.V1)));
                        countDown = true;
                    }
                    else
                    {
                        c.A1 = 128;
                        c.V0 = 0;
                        countDown = false;
                    }
                }
            }
            // Shared countdown for the held-frame and new-pair cases; V0 becomes A1 | 1.
            if (countDown)
            {
                c.V1 = mem.ReadU16((uint)((c.S0 + 82)));
                c.V0 = (uint)((c.A1 | 1));
                c.V1 = (uint)((c.V1 - 1));
                mem.WriteU16((uint)((c.S0 + 82)), (UInt16)((c.V1)));
                c.V1 = mem.ReadU8((uint)((c.S1 - 1)));
                c.V0 = (uint)((c.V0 & 255));
                mem.WriteU16((uint)((c.S0 + 86)), (UInt16)((c.V1)));
            }
            c.RA = mem.ReadU32((uint)((c.SP + 28)));
            c.S2 = mem.ReadU32((uint)((c.SP + 24)));
            c.S1 = mem.ReadU32((uint)((c.SP + 20)));
            c.S0 = mem.ReadU32((uint)((c.SP + 16)));
            c.SP = (uint)((c.SP + 32));
        }

        /// <summary>
        /// Returns in V0 the absolute difference of the halfword at +2 between the entity held by
        /// the pointer at 2147942400 - 15432 and slot 0, computed in 16 bits. The address
        /// 2147942400 + 13274 is +2 of the slot at 2147942400 + 13272. For 100 and 130 the
        /// difference is -30, whose low half is negative, so the result is 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerX_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32((uint)((c.V0 - 15432)));
            c.V1 = mem.ReadU16((uint)((c.V0 + 2)));
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16((uint)((c.V0 + 13274)));
            c.V1 = (uint)((c.V1 - c.V0));
            // The sign is tested on the low 16 bits only, so differences wrap: 0 - 40000 has a low
            // half of 25536 and is treated as positive.
            c.V0 = (uint)((c.V1 << 16));
            if ((Int32)(c.V0) >= 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = (uint)((0 - c.V1));
            }
            // Sign-extends the low half, so the result lies in -32768..32767.
            c.V0 = (uint)((c.A0 << 16));
            c.V0 = (uint)(((Int32)c.V0) >> 16);
        }

        /// <summary>
        /// Same comparison on the halfword at +6 (13278 is +6 of slot 0). Here both values are
        /// sign-extended first, and the difference and absolute value use 32 bits, so no 16-bit
        /// wrap occurs: -30000 and 30000 give 60000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDistanceToPlayerY_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32((uint)((c.V0 - 15432)));
            c.V1 = (uint)((Int16)(mem.ReadU16((uint)((c.V0 + 6)))));
            c.V0 = 2147942400;
            c.V0 = (uint)((Int16)(mem.ReadU16((uint)((c.V0 + 13278)))));
            c.V0 = (uint)((c.V1 - c.V0));
            if ((Int32)(c.V0) < 0)
            {
                c.V0 = (uint)((0 - c.V0));
            }
        }

        /// <summary>
        /// Returns a 2-bit code in V0. Bit 0 is set when slot 0's signed halfword at +2 is less
        /// than the entity's, and bit 1 when slot 0's +6 is less than the entity's. Slot 0 at (10,
        /// 50) and the entity at (20, 40) give 1; equal values leave the bit clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSideToPlayer_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32((uint)((c.A0 - 15432)));
            c.V0 = 2147942400;
            c.V0 = (uint)((Int16)(mem.ReadU16((uint)((c.V0 + 13274)))));
            c.V1 = (uint)((Int16)(mem.ReadU16((uint)((c.A0 + 2)))));
            c.A1 = (uint)(((Int32)(c.V0) < (Int32)(c.V1)) ? 1 : 0);
            c.V1 = (uint)((Int16)(mem.ReadU16((uint)((c.A0 + 6)))));
            c.V0 = 2147942400;
            c.V0 = (uint)((Int16)(mem.ReadU16((uint)((c.V0 + 13278)))));
            c.V0 = (uint)(((Int32)(c.V0) < (Int32)(c.V1)) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.A0 = (uint)((c.A1 | 2));
            }
            c.V0 = c.A0;
        }

        /// <summary>
        /// For the entity held by the global pointer, adds the word at +8 to the word at +0 and the
        /// word at +12 to the word at +4, with 32-bit wrap. The halfwords at +2 and +6 read by the
        /// other methods lie inside these two words, so they change with these sums.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveEntity_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32((uint)((c.V0 - 15432)));
            c.V1 = mem.ReadU32((uint)((c.V0 + 0)));
            c.A1 = mem.ReadU32((uint)((c.V0 + 8)));
            c.A0 = mem.ReadU32((uint)((c.V0 + 4)));
            c.A2 = mem.ReadU32((uint)((c.V0 + 12)));
            c.V1 = (uint)((c.V1 + c.A1));
            c.A0 = (uint)((c.A0 + c.A2));
            mem.WriteU32((uint)((c.V0 + 0)), c.V1);
            mem.WriteU32((uint)((c.V0 + 4)), c.A0);
        }

        /// <summary>
        /// Adds 16384 to the signed word at +12 unless it already exceeds 327680 | 65535, which is
        /// 393215. The test comes before the add, so 380000 becomes 396384, while 393216 or more is
        /// left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FallEntity_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32((uint)((c.A0 - 15432)));
            c.V0 = 327680;
            c.V1 = mem.ReadU32((uint)((c.A0 + 12)));
            c.V0 = (uint)((c.V0 | 65535));
            c.V0 = (uint)(((Int32)(c.V0) < (Int32)(c.V1)) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)((c.V1 + 16384));
                return;
            }
            c.V0 = (uint)((c.V1 + 16384));
            mem.WriteU32((uint)((c.A0 + 12)), c.V0);
        }

        /// <summary>
        /// Moves and accelerates the global entity, then, if its +12 word is not negative, probes
        /// up to four points whose offsets are halfword pairs from the table in A0. Each probe
        /// result decides whether to adjust the +6 halfword from the result buffer, zero both
        /// velocity words and clear bit 268435456 of the +52 flags. If the word is negative, or no
        /// probe ends the loop, that bit is set instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc3_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Reserves 136 bytes: result buffers at SP+16 and SP+56, and slots for RA and S0-S7.
            c.SP = (uint)((c.SP - 136));
            mem.WriteU32((uint)((c.SP + 104)), c.S2);
            c.S2 = c.A0;
            mem.WriteU32((uint)((c.SP + 128)), c.RA);
            mem.WriteU32((uint)((c.SP + 124)), c.S7);
            mem.WriteU32((uint)((c.SP + 120)), c.S6);
            mem.WriteU32((uint)((c.SP + 116)), c.S5);
            mem.WriteU32((uint)((c.SP + 112)), c.S4);
            mem.WriteU32((uint)((c.SP + 108)), c.S3);
            mem.WriteU32((uint)((c.SP + 100)), c.S1);
            mem.WriteU32((uint)((c.SP + 96)), c.S0);
            c.RA = 2149149168;
            MoveEntity_rbo3(c, m);
            c.RA = 2149149176;
            FallEntity_rbo3(c, m);
            c.A1 = 2147942400;
            c.A1 = mem.ReadU32((uint)((c.A1 - 15432)));
            c.V0 = mem.ReadU32((uint)((c.A1 + 12)));
            // Tests the +12 word after FallEntity_rbo3 has updated it.
            bool landed = false;
            if ((Int32)(c.V0) >= 0)
            {
                // S3 counts probes, S7 holds the address of the routine pointer, and S6 is the
                // mask 4026466304 | 65535, which clears only bit 268435456. S4 and S5 start at the
                // entity's +2 and +6 halfwords.
                c.S3 = 0;
                c.S7 = 2147745792;
                c.S7 = (uint)((c.S7 - 14404));
                c.S6 = 4026466304;
                c.S6 = (uint)((c.S6 | 65535));
                c.S4 = mem.ReadU16((uint)((c.A1 + 2)));
                c.S5 = mem.ReadU16((uint)((c.A1 + 6)));
                do
                {
                    Interrupts.Poll(c, m);
                    // Offsets add to the previous probe point, not to the entity origin, so the
                    // entries (0, 8) then (4, 0) probe (x, y+8) and then (x+4, y+8). Each pair
                    // takes 4 bytes: S2 advances by 2 here and by 2 in the branch below.
                    c.V1 = mem.ReadU16((uint)((c.S2 + 0)));
                    c.S2 = (uint)((c.S2 + 2));
                    c.A2 = (uint)((c.SP + 16));
                    c.A3 = 0;
                    c.V0 = mem.ReadU16((uint)((c.S2 + 0)));
                    c.V1 = (uint)((c.S4 + c.V1));
                    c.S4 = c.V1;
                    c.V0 = (uint)((c.S5 + c.V0));
                    c.S5 = c.V0;
                    c.V1 = (uint)((c.V1 << 16));
                    c.S1 = (uint)(((Int32)c.V1) >> 16);
                    c.A0 = c.S1;
                    c.V0 = (uint)((c.V0 << 16));
                    c.S0 = (uint)(((Int32)c.V0) >> 16);
                    // Calls the probe routine with the sign-extended point in A0/A1, the buffer at
                    // SP+16 in A2 and 0 in A3, then reads the flags from the buffer's first word.
                    c.V0 = mem.ReadU32((uint)((c.S7 + 0)));
                    c.A1 = c.S0;
                    c.RA = 2149149304;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = mem.ReadU32((uint)((c.SP + 16)));
                    c.V0 = (uint)((c.A0 & 32768));
                    bool checkSides = false;
                    // When bit 32768 is clear, or set on any probe but the second (S3 != 1), flag
                    // bits 1 and 4 decide the case below.
                    if (c.V0 == 0)
                    {
                        c.S2 = (uint)((c.S2 + 2));
                        c.V0 = (uint)((c.A0 & 5));
                        checkSides = true;
                    }
                    else
                    {
                        c.S2 = (uint)((c.S2 + 2));
                        c.V0 = (uint)((c.S3 << 16));
                        c.V0 = (uint)(((Int32)c.V0) >> 16);
                        c.V1 = 1;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = (uint)((c.A0 & 5));
                            checkSides = true;
                        }
                        else
                        {
                            // Second probe with bit 32768 set: it needs bit 1, then probes at y -
                            // 8 into SP+56. The entity lands only if that second result lacks bit
                            // 1.
                            c.V0 = (uint)((c.A0 & 5));
                            c.V0 = (uint)((c.A0 & 1));
                            if (c.V0 == 0)
                            {
                                c.V0 = (uint)((c.S3 + 1));
                            }
                            else
                            {
                                c.V0 = (uint)((c.S3 + 1));
                                c.A0 = c.S1;
                                c.A1 = (uint)((c.S0 - 8));
                                c.A2 = (uint)((c.SP + 56));
                                c.V0 = mem.ReadU32((uint)((c.S7 + 0)));
                                c.A3 = 0;
                                c.RA = 2149149384;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU32((uint)((c.SP + 56)));
                                c.V0 = (uint)((c.V0 & 1));
                                if (c.V0 != 0)
                                {
                                    c.V0 = (uint)((c.S3 + 1));
                                }
                                else
                                {
                                    c.V0 = (uint)((c.S3 + 1));
                                    c.A1 = 2147942400;
                                    c.A1 = mem.ReadU32((uint)((c.A1 - 15432)));
                                    // Landing: the +6 halfword becomes y + 4 plus the halfword at
                                    // SP+40 (offset 24 of the first result buffer), so y = 100
                                    // with an adjustment of 3 gives 107. Both velocity words are
                                    // zeroed and bit 268435456 of +52 is cleared.
                                    c.A2 = mem.ReadU16((uint)((c.SP + 40)));
                                    c.A0 = mem.ReadU16((uint)((c.A1 + 6)));
                                    c.V1 = mem.ReadU32((uint)((c.A1 + 52)));
                                    c.V0 = 1;
                                    mem.WriteU32((uint)((c.A1 + 8)), 0);
                                    mem.WriteU32((uint)((c.A1 + 12)), 0);
                                    c.A0 = (uint)((c.A0 + 4));
                                    c.A0 = (uint)((c.A0 + c.A2));
                                    c.V1 = (uint)((c.V1 & c.S6));
                                    mem.WriteU16((uint)((c.A1 + 6)), (UInt16)((c.A0)));
                                    mem.WriteU32((uint)((c.A1 + 52)), c.V1);
                                    landed = true;
                                }
                            }
                        }
                    }
                    if (checkSides)
                    {
                        // If neither bit 1 nor bit 4 is set, or this is the second probe, the loop
                        // moves on to the next probe.
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)((c.S3 + 1));
                        }
                        else
                        {
                            c.V0 = (uint)((c.S3 + 1));
                            c.V0 = (uint)((c.S3 << 16));
                            c.V0 = (uint)(((Int32)c.V0) >> 16);
                            c.V1 = 1;
                            if (c.V0 == c.V1)
                            {
                                c.V0 = (uint)((c.S3 + 1));
                            }
                            else
                            {
                                c.V0 = (uint)((c.S3 + 1));
                                // Bit 1 without bit 4: the same check at y - 8 as above, but the
                                // landing adds only the SP+40 adjustment, without the extra 4.
                                c.V0 = (uint)((c.A0 & 4));
                                if (c.V0 == 0)
                                {
                                    c.V0 = 4;
                                    c.A0 = (uint)((c.S4 << 16));
                                    c.A0 = (uint)(((Int32)c.A0) >> 16);
                                    c.A1 = (uint)((c.S5 << 16));
                                    c.A1 = (uint)(((Int32)c.A1) >> 16);
                                    c.A1 = (uint)((c.A1 - 8));
                                    c.A2 = (uint)((c.SP + 56));
                                    c.V0 = 2147745792;
                                    c.V0 = mem.ReadU32((uint)((c.V0 - 14404)));
                                    c.A3 = 0;
                                    c.RA = 2149149580;
                                    Dispatcher.Call(c, m, c.V0);
                                    c.V0 = mem.ReadU32((uint)((c.SP + 56)));
                                    c.V0 = (uint)((c.V0 & 1));
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = (uint)((c.S3 + 1));
                                    }
                                    else
                                    {
                                        c.V0 = (uint)((c.S3 + 1));
                                        c.A1 = 2147942400;
                                        c.A1 = mem.ReadU32((uint)((c.A1 - 15432)));
                                        c.A2 = mem.ReadU16((uint)((c.SP + 40)));
                                        c.V1 = mem.ReadU16((uint)((c.A1 + 6)));
                                        c.A0 = mem.ReadU32((uint)((c.A1 + 52)));
                                        c.V0 = 1;
                                        mem.WriteU32((uint)((c.A1 + 8)), 0);
                                        mem.WriteU32((uint)((c.A1 + 12)), 0);
                                        c.V1 = (uint)((c.V1 + c.A2));
                                        c.A0 = (uint)((c.A0 & c.S6));
                                        mem.WriteU16((uint)((c.A1 + 6)), (UInt16)((c.V1)));
                                        mem.WriteU32((uint)((c.A1 + 52)), c.A0);
                                        landed = true;
                                    }
                                }
                                else
                                {
                                    // Bit 4 set: clears bit 268435456 and ends the loop, leaving
                                    // position and velocities as moved.
                                    c.V0 = 4;
                                    c.A0 = 2147942400;
                                    c.A0 = mem.ReadU32((uint)((c.A0 - 15432)));
                                    c.V1 = mem.ReadU32((uint)((c.A0 + 52)));
                                    c.V1 = (uint)((c.V1 & c.S6));
                                    mem.WriteU32((uint)((c.A0 + 52)), c.V1);
                                    landed = true;
                                }
                            }
                        }
                    }
                    if (landed) break;
                    // The probe count advances, and the loop stops once S3 reaches 4.
                    c.S3 = c.V0;
                    c.V0 = (uint)((c.V0 << 16));
                    c.V0 = (uint)(((Int32)c.V0) >> 16);
                    c.V0 = (uint)(((Int32)(c.V0) < 4) ? 1 : 0);
                } while (c.V0 != 0);
            }
            // Sets bit 268435456 of +52 when the word at +12 was negative or none of the four
            // probes ended the loop.
            if (!landed)
            {
                c.V1 = 2147942400;
                c.V1 = mem.ReadU32((uint)((c.V1 - 15432)));
                c.V0 = 0;
                c.A0 = mem.ReadU32((uint)((c.V1 + 52)));
                c.A1 = 268435456;
                c.A0 = (uint)((c.A0 | c.A1));
                mem.WriteU32((uint)((c.V1 + 52)), c.A0);
            }
            c.RA = mem.ReadU32((uint)((c.SP + 128)));
            c.S7 = mem.ReadU32((uint)((c.SP + 124)));
            c.S6 = mem.ReadU32((uint)((c.SP + 120)));
            c.S5 = mem.ReadU32((uint)((c.SP + 116)));
            c.S4 = mem.ReadU32((uint)((c.SP + 112)));
            c.S3 = mem.ReadU32((uint)((c.SP + 108)));
            c.S2 = mem.ReadU32((uint)((c.SP + 104)));
            c.S1 = mem.ReadU32((uint)((c.SP + 100)));
            c.S0 = mem.ReadU32((uint)((c.SP + 96)));
            c.SP = (uint)((c.SP + 136));
        }

        /// <summary>
        /// Adds the +8 velocity to the +0 word of the global entity and 3 to its +6 halfword, then
        /// probes at the first table halfword pair, taken relative to the entity's +2 and the new
        /// +6. If that probe lacks bit 1, V0 is 0. Otherwise the +6 halfword is adjusted by the
        /// SP+40 halfword, and side probes in the direction of the +8 velocity give 1, 97, 128 or
        /// 255. A +8 word of 0 gives 1 at once. Results 128 and 255 also zero +8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_rbo3(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = (uint)((c.SP - 72));
            mem.WriteU32((uint)((c.SP + 56)), c.S0);
            c.S0 = c.A0;
            c.A2 = (uint)((c.SP + 16));
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32((uint)((c.V1 - 15432)));
            c.A3 = 0;
            mem.WriteU32((uint)((c.SP + 68)), c.RA);
            mem.WriteU32((uint)((c.SP + 64)), c.S2);
            mem.WriteU32((uint)((c.SP + 60)), c.S1);
            // The +6 halfword is written before the probe, so the later SP+40 adjustment applies
            // on top of the +3.
            c.V0 = mem.ReadU32((uint)((c.V1 + 0)));
            c.A0 = mem.ReadU32((uint)((c.V1 + 8)));
            c.T0 = mem.ReadU16((uint)((c.V1 + 6)));
            c.V0 = (uint)((c.V0 + c.A0));
            c.T0 = (uint)((c.T0 + 3));
            mem.WriteU32((uint)((c.V1 + 0)), c.V0);
            mem.WriteU16((uint)((c.V1 + 6)), (UInt16)((c.T0)));
            c.V1 = mem.ReadU16((uint)((c.V1 + 2)));
            c.V0 = mem.ReadU16((uint)((c.S0 + 0)));
            c.S0 = (uint)((c.S0 + 2));
            c.S1 = (uint)((c.V1 + c.V0));
            c.A0 = (uint)((c.S1 << 16));
            c.V0 = mem.ReadU16((uint)((c.S0 + 0)));
            c.A0 = (uint)(((Int32)c.A0) >> 16);
            c.T0 = (uint)((c.T0 + c.V0));
            c.A1 = (uint)((c.T0 << 16));
            c.A1 = (uint)(((Int32)c.A1) >> 16);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((uint)((c.V0 - 14404)));
            c.S2 = c.T0;
            c.RA = 2149149880;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)((c.SP + 16)));
            c.V0 = (uint)((c.V0 & 1));
            // Bit 1 of the first result selects the grounded path; otherwise V0 is 0 and the move
            // and the +3 are kept.
            if (c.V0 != 0)
            {
                c.S0 = (uint)((c.S0 + 2));
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32((uint)((c.V0 - 15432)));
                c.A0 = mem.ReadU16((uint)((c.SP + 40)));
                c.V1 = mem.ReadU16((uint)((c.V0 + 6)));
                c.A1 = mem.ReadU32((uint)((c.V0 + 8)));
                c.V1 = (uint)((c.V1 + c.A0));
                // With a zero +8 word there is no side to check, and V0 is 1 after the adjustment.
                if (c.A1 == 0)
                {
                    mem.WriteU16((uint)((c.V0 + 6)), (UInt16)((c.V1)));
                    c.V0 = 1;
                }
                else
                {
                    mem.WriteU16((uint)((c.V0 + 6)), (UInt16)((c.V1)));
                    // The third table halfword is subtracted from the probe x for a negative +8
                    // word and added for a positive one. For example, x = 100 with offset 6 and
                    // negative velocity gives 94.
                    if ((Int32)(c.A1) < 0)
                    {
                        c.V0 = mem.ReadU16((uint)((c.S0 + 0)));
                        c.S0 = (uint)((c.S0 + 2));
                        c.V0 = (uint)((c.S1 - c.V0));
                    }
                    else
                    {
                        c.V0 = mem.ReadU16((uint)((c.S0 + 0)));
                        c.S0 = (uint)((c.S0 + 2));
                        c.V0 = (uint)((c.V0 + c.S1));
                    }
                    c.V0 = (uint)((c.V0 << 16));
                    c.S1 = (uint)(((Int32)c.V0) >> 16);
                    c.A0 = c.S1;
                    c.A2 = (uint)((c.SP + 16));
                    // The fourth halfword is added to the first probe's y held in S2; the side
                    // probe then checks y - 7 and, if needed, y + 8. From here on, S2 holds the
                    // routine pointer address.
                    c.V0 = mem.ReadU16((uint)((c.S0 + 0)));
                    c.A3 = 0;
                    c.S0 = (uint)((c.S2 + c.V0));
                    c.A1 = (uint)((c.S0 - 7));
                    c.S2 = 2147745792;
                    c.S2 = (uint)((c.S2 - 14404));
                    c.A1 = (uint)((c.A1 << 16));
                    c.V0 = mem.ReadU32((uint)((c.S2 + 0)));
                    c.A1 = (uint)(((Int32)c.A1) >> 16);
                    c.RA = 2149150036;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32((uint)((c.SP + 16)));
                    c.V0 = (uint)((c.V1 & 1));
                    bool stopX = false;
                    // Upper side probe without bit 1: a lower probe at y + 8 decides. If it also
                    // lacks bit 1, V0 is 128 and the move is taken back. With bit 1, V0 is 1, or
                    // 97 when bit 32768 is also set.
                    if (c.V0 == 0)
                    {
                        c.V1 = (uint)((c.V1 & 32770));
                        c.A0 = c.S1;
                        c.A1 = (uint)((c.S0 + 8));
                        c.A1 = (uint)((c.A1 << 16));
                        c.A1 = (uint)(((Int32)c.A1) >> 16);
                        c.A2 = (uint)((c.SP + 16));
                        c.V0 = mem.ReadU32((uint)((c.S2 + 0)));
                        c.A3 = 0;
                        c.RA = 2149150132;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = mem.ReadU32((uint)((c.SP + 16)));
                        c.V0 = (uint)((c.V1 & 1));
                        if (c.V0 == 0)
                        {
                            c.V1 = (uint)((c.V1 & 32768));
                            c.V1 = 2147942400;
                            c.V1 = mem.ReadU32((uint)((c.V1 - 15432)));
                            c.A0 = mem.ReadU32((uint)((c.V1 + 0)));
                            c.A1 = mem.ReadU32((uint)((c.V1 + 8)));
                            c.V0 = 128;
                            stopX = true;
                        }
                        else
                        {
                            c.V1 = (uint)((c.V1 & 32768));
                            if (c.V1 == 0)
                            {
                                c.V0 = 1;
                            }
                            else
                            {
                                c.V0 = 1;
                                c.V0 = 97;
                            }
                        }
                    }
                    else
                    {
                        // Upper side probe with bit 1: when its flags masked with 32770 equal
                        // exactly 2 (bit 2 set, bit 32768 clear), V0 is 255 and the move is taken
                        // back. Any other flags give 97.
                        c.V1 = (uint)((c.V1 & 32770));
                        c.V0 = 2;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 97;
                        }
                        else
                        {
                            c.V0 = 97;
                            c.V1 = 2147942400;
                            c.V1 = mem.ReadU32((uint)((c.V1 - 15432)));
                            c.A0 = mem.ReadU32((uint)((c.V1 + 0)));
                            c.A1 = mem.ReadU32((uint)((c.V1 + 8)));
                            c.V0 = 255;
                            stopX = true;
                        }
                    }
                    // Subtracts the +8 word, read after the probes, from the +0 word, then zeroes
                    // +8.
                    if (stopX)
                    {
                        mem.WriteU32((uint)((c.V1 + 8)), 0);
                        c.A0 = (uint)((c.A0 - c.A1));
                        mem.WriteU32((uint)((c.V1 + 0)), c.A0);
                    }
                }
            }
            else
            {
                c.S0 = (uint)((c.S0 + 2));
                c.V0 = 0;
            }
            // Restores RA and S0-S2 and pops the 72-byte frame; V0 keeps the result code.
            c.RA = mem.ReadU32((uint)((c.SP + 68)));
            c.S2 = mem.ReadU32((uint)((c.SP + 64)));
            c.S1 = mem.ReadU32((uint)((c.SP + 60)));
            c.S0 = mem.ReadU32((uint)((c.SP + 56)));
            c.SP = (uint)((c.SP + 72));
        }
    }
}
