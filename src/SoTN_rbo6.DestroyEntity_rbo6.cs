/*
 * Routines that work on an emulated CPU context: each takes its inputs in c.A0..c.A3 and leaves
 * its result in c.V0, and saves the S registers and RA it uses in a frame below c.SP, restoring
 * them before it returns. They operate on fixed-size records. func_801A8940 walks an array of
 * 188-byte records at a fixed address and clears each one through DestroyEntity_rbo6. The
 * distance, direction and collision routines read a record pointer stored at another fixed address
 * and compare that record's +2 and +6 halfwords with the same offsets in the array's first record.
 * The two animation routines step a byte-pair table using an index at +80, a countdown at +82 and
 * an output frame at +86. The collision routines move the record first, then probe positions
 * through a function pointer read from memory, and edit fields according to the flag word that
 * probe writes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using Ctx = ZalriVel.Runtime.Context.CpuContext;
using Mem = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        /// <summary>
        /// Clears the 188-byte record at A0. If bit 23 of its flag word at +52 is set, it first
        /// calls the routine whose address is stored at a fixed location, passing the record's +100
        /// word in A0. That word is read before the loop below overwrites it with zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_rbo6(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            // 8388608 is 1 << 23, so only that bit of the flag word decides whether the callback
            // runs.
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.RA = 2149222668;
                Call(c, m, c.V0);
            }
            // V1 counts the words written and A1 holds the limit of 47. 47 words of 4 bytes make
            // 188 bytes, the record stride used by func_801A8940.
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0);
                c.V1 = c.V1 + 1;
                // This is a signed compare, and the loop ends once V1 reaches 47. V1 is 1 after
                // the first write and 47 after the last, so exactly words 0 to 46 are zeroed.
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 4;
            }
            c.A0 = c.A0 + 4;
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Clears each 188-byte record from index A0 up to a fixed end address, calling
        /// DestroyEntity_rbo6 on each in turn. It does nothing when the start address is already at
        /// or past the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8940(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            // Shifting left by 16 and then arithmetically right keeps only the low 16 bits of the
            // index, sign-extended, so 0xFFFF acts as -1.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // Computes 188 times the index without a multiply: ((i*3) << 4) - i = 47i, and
            // shifting by 2 gives 188i. For index 2 that is 376.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400;
            c.V1 = c.V1 + 13272;
            mem.WriteU32(c.SP + 24, c.RA);
            c.S0 = c.V0 + c.V1;
            c.V1 = 2148007936;
            c.V1 = c.V1 - 4324;
            // Unsigned comparison of the start against the end address. A start at or past the end
            // skips the loop entirely.
            c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                // S1 is saved on both paths because the epilogue restores it unconditionally.
                mem.WriteU32(c.SP + 20, c.S1);
            } else {
                mem.WriteU32(c.SP + 20, c.S1);
                c.S1 = c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149222804;
                    DestroyEntity_rbo6(c, m);
                    // Steps to the next record. The loop stops once S0 is no longer below the end,
                    // so any record that starts before the end is cleared.
                    c.S0 = c.S0 + 188;
                    c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
                } while (c.V0 != 0);
            }

            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Sets one bit in a bit array at a fixed address for the 1-based number held in the
        /// halfword at A0+50. A value of 0 marks nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_PreventEntityFromRespawning(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.A0 = mem.ReadU16(c.A0 + 50);
            // The halfword is read unsigned, so this branch is taken only for 0. The decrement on
            // this path touches no memory.
            if (!((int)c.A0 > 0))
            {
                c.A0 = c.A0 - 1;
                return;
            }
            // Converts to a 0-based n, then picks word n >> 5 and bit n & 31. For a stored 40, n =
            // 39 selects word 1 (base + 4), bit 7.
            c.A0 = c.A0 - 1;
            c.V1 = c.A0 >> 5;
            c.V1 = c.V1 & 65535;
            c.V0 = 2148073472;
            c.V0 = c.V0 + 29736;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.A1 = mem.ReadU32(c.V1);
            c.V0 = c.V0 << ((int)c.A0 & 0x1F);
            // OR keeps bits that are already set, so marking the same number again leaves the word
            // unchanged.
            c.V0 = c.V0 | c.A1;
            mem.WriteU32(c.V1, c.V0);
        }

        /// <summary>
        /// Advances the record at A1 through a table at A0 of byte pairs (duration, frame). A 0
        /// duration wraps back to the first pair and 255 stops. Offset +80 holds the index of the
        /// next pair, +82 the remaining count and +86 the current frame. V0 returns 1 on an
        /// ordinary tick, 129 when a new pair is loaded, and 0 on a wrap or at the stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_AnimateEntity(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.A3 = 0;
            // The index times two is the byte offset of its pair, masked to 16 bits.
            c.V0 = mem.ReadU16(c.A1 + 80);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535;
            // A nonzero countdown goes straight to the tick at the end. A2 then points at pair
            // +80, which is one past the pair currently shown.
            if (c.V1 != 0)
            {
                c.A2 = c.A0 + c.V0;
            } else {
                c.A2 = c.A0 + c.V0;
                c.V1 = mem.ReadU8(c.A2);
                // Duration 0 wraps to the first pair: it loads that pair's duration and frame,
                // sets the index to 1 and returns 0 without the tick. The restored countdown is
                // therefore not decremented on this call.
                if (c.V1 == 0)
                {
                    c.V0 = 255;
                    c.A2 = c.A0;
                    mem.WriteU16(c.A1 + 80, (ushort)0);
                    mem.WriteU16(c.A1 + 82, (ushort)0);
                    c.V1 = mem.ReadU8(c.A2);
                    c.V0 = 0;
                    mem.WriteU16(c.A1 + 82, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.A1 + 80);
                    c.A0 = mem.ReadU8(c.A2 + 1);
                    c.V1 = c.V1 + 1;
                    mem.WriteU16(c.A1 + 80, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 86, (ushort)c.A0);
                    return;
                }
                c.V0 = 255;
                // Duration 255 returns 0 with the index and countdown unchanged. Every later call
                // stops here again, and +86 keeps its frame.
                if (c.V1 != c.V0)
                {
                    c.A3 = 128;
                } else {
                    c.A3 = 128;
                    c.V0 = 0;
                    return;
                }
                // Loads the pair: countdown = duration, frame = second byte, index + 1. A2 ends
                // two bytes past the pair, so A2 - 1 in the tick reads its frame byte.
                c.V0 = mem.ReadU8(c.A2);
                c.A2 = c.A2 + 1;
                mem.WriteU16(c.A1 + 82, (ushort)c.V0);
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = mem.ReadU16(c.A1 + 80);
                c.A2 = c.A2 + 1;
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 80, (ushort)c.V0);
                mem.WriteU16(c.A1 + 86, (ushort)c.V1);
            }
            // The tick decrements the countdown and rewrites +86 from the frame byte just before
            // A2. Take table {5, 3, 0} and a zeroed record: call 1 loads 5, ticks to 4 and returns
            // 129. Calls 2 to 5 return 1 and count down to 0. Call 6 meets duration 0, wraps with
            // countdown 5 and index 1, and returns 0.
            c.V1 = mem.ReadU16(c.A1 + 82);
            // A3 is 128 only when a pair was loaded on this call, which turns the return value 1
            // into 129.
            c.V0 = c.A3 | 1;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.A1 + 82, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.A2 - 1);
            c.V0 = c.V0 & 255;
            mem.WriteU16(c.A1 + 86, (ushort)c.V1);
        }

        /// <summary>
        /// Steps the table exactly as RBO6_AnimateEntity does, with the same fields and return
        /// values, except that the byte at +187 is added to every loaded duration. That byte is
        /// recomputed each time the table wraps to its first pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_UnkAnimFunc(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            // The record pointer moves to S0 and the A2 argument is kept in S2, because argument
            // registers are not preserved across the call below.
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 80);
            c.A1 = 0;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);

            if (c.V0 != 0)
            {
                c.S2 = c.A2;
            } else {
                c.S2 = c.A2;
                c.V1 = mem.ReadU8(c.S1);
                if (c.V1 == 0)
                {
                    c.V0 = 255;
                    c.S1 = c.A0;
                    mem.WriteU16(c.S0 + 80, (ushort)0);
                    mem.WriteU16(c.S0 + 82, (ushort)0);
                    c.RA = 2149223260;
                    // On a wrap, calls the routine at a fixed address and multiplies its V0 result
                    // by the low byte of the A2 argument. Bits 8 and up of the product are stored
                    // at +187: A2 = 64 and a result of 200 give 12800 >> 8 = 50.
                    Call(c, m, 2149209276);
                    c.V1 = c.S2 & 255;
                    long __mult_temp__ = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)__mult_temp__;
                    c.HI = (uint)(__mult_temp__ >> 32);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8(c.S0 + 187, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.S1);
                    c.A0 = mem.ReadU8(c.S0 + 187);
                    c.V0 = 0;
                    c.V1 = c.V1 + c.A0;
                    // The first pair's duration gets +187 added, so with +187 = 50 and duration 5
                    // the countdown starts at 55.
                    mem.WriteU16(c.S0 + 82, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.S0 + 80);
                    c.A0 = mem.ReadU8(c.S1 + 1);
                    c.V1 = c.V1 + 1;
                    mem.WriteU16(c.S0 + 80, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 86, (ushort)c.A0);
                    goto L801B7B90;
                }
                c.V0 = 255;
                if (c.V1 != c.V0)
                {
                    c.A1 = 128;
                } else {
                    c.A1 = 128;
                    c.V0 = 0;
                    goto L801B7B90;
                }
                c.V0 = mem.ReadU8(c.S1);
                c.S1 = c.S1 + 1;
                // Pairs after the first also get +187 added, using the value from the most recent
                // wrap.
                c.V1 = mem.ReadU8(c.S0 + 187);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 82, (ushort)c.V0);
                c.V1 = mem.ReadU8(c.S1);
                c.V0 = mem.ReadU16(c.S0 + 80);
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 80, (ushort)c.V0);
                mem.WriteU16(c.S0 + 86, (ushort)c.V1);
            }
            // Same tick as RBO6_AnimateEntity: decrement +82 and refresh +86 from the frame byte
            // before S1. V0 = (A1 | 1) & 255 gives 1 or 129.
            c.V1 = mem.ReadU16(c.S0 + 82);
            c.V0 = c.A1 | 1;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.S0 + 82, (ushort)c.V1);
            c.V1 = mem.ReadU8(c.S1 - 1);
            c.V0 = c.V0 & 255;
            mem.WriteU16(c.S0 + 86, (ushort)c.V1);
            L801B7B90:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Returns in V0 the absolute difference, in 16-bit arithmetic, between two halfwords. One
        /// is at +2 of the record pointed to from a fixed address; the other is 2 bytes into the
        /// first record of the array that func_801A8940 walks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_GetDistanceToPlayerX(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU16(c.V0 + 2);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13274);
            // Both halfwords are zero-extended, and only bit 15 of the difference decides its
            // sign. For example, 100 - 130 leaves 0xFFE2 in the low half, which counts as negative
            // and becomes 30.
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = 0u - c.V1;
            }
            // The result is sign-extended from 16 bits. A difference whose low half is 0x8000
            // comes out as -32768, because its negation does not fit in 16 bits.
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Returns the absolute difference of the +6 halfwords of the same two records, both
        /// sign-extended. It uses the full 32-bit difference, so unlike RBO6_GetDistanceToPlayerX
        /// the result never wraps and stays between 0 and 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8C10(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
        }

        /// <summary>
        /// Returns in V0 a two-bit code comparing the pointed-to record with the array's first
        /// record as signed halfwords. Bit 0 is set when the record's +2 value is greater and bit 1
        /// when its +6 value is greater. Equal values leave the bit clear, so 3 means greater on
        /// both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8C44_rbo6(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2);
            c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.A0 = c.A1 | 2;
            }
            c.V0 = c.A0;
        }

        /// <summary>
        /// Adds the word at +8 to the word at +0, and the word at +12 to the word at +4, of the
        /// pointed-to record, with 32-bit wraparound. RBO6_UnkCollisionFunc3 calls it to move the
        /// record before probing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8C88(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.V0);
            c.A1 = mem.ReadU32(c.V0 + 8);
            c.A0 = mem.ReadU32(c.V0 + 4);
            c.A2 = mem.ReadU32(c.V0 + 12);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            mem.WriteU32(c.V0, c.V1);
            mem.WriteU32(c.V0 + 4, c.A0);
        }

        /// <summary>
        /// Adds 16384 to the signed word at +12 of the pointed-to record unless it already exceeds
        /// 393215 (327680 | 65535). The value therefore climbs in steps of 16384 and stays below
        /// 409600: 380000 becomes 396384, which the next call leaves unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8CB8_rbo6(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V0 = 327680;
            c.V1 = mem.ReadU32(c.A0 + 12);
            c.V0 = c.V0 | 65535;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.V1 + 16384;
                return;
            }
            c.V0 = c.V1 + 16384;
            mem.WriteU32(c.A0 + 12, c.V0);
        }

        /// <summary>
        /// Moves the pointed-to record one step. Then, only if its +12 word is not negative, it
        /// probes up to four positions offset from its +2/+6 halfwords by cumulative pairs read
        /// from the list at A0. Each probe calls the function whose address is stored at a fixed
        /// location, with a result buffer at SP+16. It returns 1 after adjusting +6 and zeroing
        /// +8/+12, 4 when a probe reports bit 2, and 0 with bit 28 of the +52 flags set when
        /// nothing matches. The nonzero returns clear bit 28.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_UnkCollisionFunc3(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.SP = c.SP - 136;
            mem.WriteU32(c.SP + 104, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 128, c.RA);
            mem.WriteU32(c.SP + 124, c.S7);
            mem.WriteU32(c.SP + 120, c.S6);
            mem.WriteU32(c.SP + 116, c.S5);
            mem.WriteU32(c.SP + 112, c.S4);
            mem.WriteU32(c.SP + 108, c.S3);
            mem.WriteU32(c.SP + 100, c.S1);
            mem.WriteU32(c.SP + 96, c.S0);
            // The step and the fixed-address call both run before +12 is read, so the sign test
            // sees any change they make.
            c.RA = 2149223700;
            func_801A8C88(c, m);
            c.RA = 2149223708;
            Call(c, m, 2149223608);
            c.A1 = 2147942400;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.V0 = mem.ReadU32(c.A1 + 12);
            if ((int)c.V0 >= 0)
            {
                c.S3 = 0;
                c.S7 = 2147745792;
                c.S7 = c.S7 - 14404;
                // S6 = 0xEFFFFFFF, which has every bit set except bit 28, the bit that is set at
                // the end when no probe matches.
                c.S6 = 4026466304;
                c.S6 = c.S6 | 65535;
                // S4 and S5 start at +2 and +6 and accumulate each list pair. Starting from (100,
                // 50) with pairs (0, 8) and (0, 8), the probes land at (100, 58) and then (100,
                // 66).
                c.S4 = mem.ReadU16(c.A1 + 2);
                c.S5 = mem.ReadU16(c.A1 + 6);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16(c.S2);
                    c.S2 = c.S2 + 2;
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    // Each pair takes 4 bytes of the list: S2 advances by 2 here and by 2 more on
                    // every branch below.
                    c.V0 = mem.ReadU16(c.S2);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = mem.ReadU32(c.S7);
                    c.A1 = c.S0;
                    c.RA = 2149223836;
                    Call(c, m, c.V0);
                    c.A0 = mem.ReadU32(c.SP + 16);
                    // When bit 15 of the probe result is set, only the second probe (S3 = 1) gets
                    // special handling. The other probes fall through to the bit 0 / bit 2 test.
                    c.V0 = c.A0 & 32768;
                    if (c.V0 == 0)
                    {
                        c.S2 = c.S2 + 2;
                    }
                    else
                    {
                        c.S2 = c.S2 + 2;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = c.A0 & 5;
                            goto L801B8044;
                        }
                        c.V0 = c.A0 & 5;
                        c.V0 = c.A0 & 1;
                        // The second probe with bits 15 and 0 set re-probes 8 less in the +6
                        // coordinate. That re-probe must return bit 0 clear before the record is
                        // adjusted; otherwise the next probe runs.
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S3 + 1;
                            goto LoopCheck;
                        }
                        c.V0 = c.S3 + 1;
                        c.A0 = c.S1;
                        c.A1 = c.S0 - 8;
                        c.A2 = c.SP + 56;
                        c.V0 = mem.ReadU32(c.S7);
                        c.A3 = 0;
                        c.RA = 2149223916;
                        Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 56);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S3 + 1;
                            goto LoopCheck;
                        }
                        c.V0 = c.S3 + 1;
                        c.A1 = 2147942400;
                        c.A1 = mem.ReadU32(c.A1 - 15432);
                        // The halfword at SP+40 lies 24 bytes into the first probe's buffer. +6
                        // becomes its current value + 4 + that halfword, the +8/+12 words are
                        // zeroed and bit 28 is cleared.
                        c.A2 = mem.ReadU16(c.SP + 40);
                        c.A0 = mem.ReadU16(c.A1 + 6);
                        c.V1 = mem.ReadU32(c.A1 + 52);
                        c.V0 = 1;
                        mem.WriteU32(c.A1 + 8, 0);
                        mem.WriteU32(c.A1 + 12, 0);
                        c.A0 = c.A0 + 4;
                        c.A0 = c.A0 + c.A2;
                        c.V1 = c.V1 & c.S6;
                        mem.WriteU16(c.A1 + 6, (ushort)c.A0);
                        mem.WriteU32(c.A1 + 52, c.V1);
                        goto L801B808C;
                    }
                    c.V0 = c.A0 & 5;
                    // Any probe other than the second that has bit 0 or bit 2 set is handled here.
                    // The second probe acts only through the bit-15 path above.
                    L801B8044:
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S3 + 1;
                    }
                    else
                    {
                        c.V0 = c.S3 + 1;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1;
                        if (c.V0 == c.V1)
                        {
                            c.V0 = c.S3 + 1;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1;
                            // Bit 2 takes precedence over bit 0: it ends the routine with bit 28
                            // cleared and V0 = 4, and changes nothing else.
                            c.V0 = c.A0 & 4;
                            if (c.V0 == 0)
                            {
                                c.V0 = 4;
                            }
                            else
                            {
                                c.V0 = 4;
                                c.A0 = 2147942400;
                                c.A0 = mem.ReadU32(c.A0 - 15432);
                                c.V1 = mem.ReadU32(c.A0 + 52);
                                c.V1 = c.V1 & c.S6;
                                mem.WriteU32(c.A0 + 52, c.V1);
                                goto L801B808C;
                            }
                            // Bit 0 alone re-probes 8 less in +6 at the same position. If that
                            // reports bit 0 clear, +6 gains the SP+40 halfword (no +4 here),
                            // +8/+12 are zeroed and V0 = 1.
                            c.A0 = c.S4 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = c.S5 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = c.A1 - 8;
                            c.A2 = c.SP + 56;
                            c.V0 = 2147745792;
                            c.V0 = mem.ReadU32(c.V0 - 14404);
                            c.A3 = 0;
                            c.RA = 2149224112;
                            Call(c, m, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 56);
                            c.V0 = c.V0 & 1;
                            if (c.V0 != 0)
                            {
                                c.V0 = c.S3 + 1;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1;
                                c.A1 = 2147942400;
                                c.A1 = mem.ReadU32(c.A1 - 15432);
                                c.A2 = mem.ReadU16(c.SP + 40);
                                c.V1 = mem.ReadU16(c.A1 + 6);
                                c.A0 = mem.ReadU32(c.A1 + 52);
                                c.V0 = 1;
                                mem.WriteU32(c.A1 + 8, 0);
                                mem.WriteU32(c.A1 + 12, 0);
                                c.V1 = c.V1 + c.A2;
                                c.A0 = c.A0 & c.S6;
                                mem.WriteU16(c.A1 + 6, (ushort)c.V1);
                                mem.WriteU32(c.A1 + 52, c.A0);
                                goto L801B808C;
                            }
                        }
                    }
                    // The counter is compared as a signed 16-bit value, so at most four probes run
                    // and at most 16 bytes of the list are read.
                    LoopCheck:
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                }
                while (c.V0 != 0);
            }
            // Reached when every probe misses or when +12 was negative at the start. It sets bit
            // 28 (268435456 = 1 << 28) and returns 0.
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = 0;
            c.A0 = mem.ReadU32(c.V1 + 52);
            c.A1 = 268435456;
            c.A0 = c.A0 | c.A1;
            mem.WriteU32(c.V1 + 52, c.A0);
            L801B808C:
            c.RA = mem.ReadU32(c.SP + 128);
            c.S7 = mem.ReadU32(c.SP + 124);
            c.S6 = mem.ReadU32(c.SP + 120);
            c.S5 = mem.ReadU32(c.SP + 116);
            c.S4 = mem.ReadU32(c.SP + 112);
            c.S3 = mem.ReadU32(c.SP + 108);
            c.S2 = mem.ReadU32(c.SP + 104);
            c.S1 = mem.ReadU32(c.SP + 100);
            c.S0 = mem.ReadU32(c.SP + 96);
            c.SP = c.SP + 136;
        }

        /// <summary>
        /// Adds the +8 word to the +0 word of the pointed-to record and 3 to its +6 halfword, then
        /// probes using four halfwords from the list at A0. A first probe at +2/+6 plus the first
        /// pair decides whether anything is hit. When +8 is nonzero, two side probes then decide
        /// whether to undo the +0 step. V0 returns 0 when the first probe misses, otherwise 1, 97,
        /// 128 or 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO6_UnkCollisionFunc2(Ctx c, IMemory m)
        {
            Mem mem = (Mem)m;
            c.SP = c.SP - 72;
            mem.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);

            c.A3 = 0;
            mem.WriteU32(c.SP + 68, c.RA);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            c.V0 = mem.ReadU32(c.V1);
            c.A0 = mem.ReadU32(c.V1 + 8);
            // Only the +0 part of func_801A8C88's step is repeated here; the +4 word does not
            // move. The +3 on +6 is written before any probe and stays even when 0 is returned.
            c.T0 = mem.ReadU16(c.V1 + 6);
            c.V0 = c.V0 + c.A0;

            c.T0 = c.T0 + 3;
            mem.WriteU32(c.V1, c.V0);
            mem.WriteU16(c.V1 + 6, (ushort)c.T0);
            c.V1 = mem.ReadU16(c.V1 + 2);
            c.V0 = mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            // T0 is +6 after the +3 plus the second list value. S2 keeps this as a 32-bit sum to
            // serve as the base for the side probes.
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;

            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.S2 = c.T0;
            c.RA = 2149224412;
            Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            // Bit 0 clear in the first probe's result means no hit, and V0 = 0 is returned.
            if (c.V0 != 0)
            {
                c.S0 = c.S0 + 2;
            }
            else
            {
                c.S0 = c.S0 + 2;
                c.V0 = 0;
                goto L801B8CC0;
            }

            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            // On a hit, +6 grows by the halfword 24 bytes into the probe buffer, as in
            // RBO6_UnkCollisionFunc3. With a zero +8 step nothing more is checked and V0 = 1.
            c.A0 = mem.ReadU16(c.SP + 40);
            c.V1 = mem.ReadU16(c.V0 + 6);
            c.A1 = mem.ReadU32(c.V0 + 8);
            c.V1 = c.V1 + c.A0;

            if (c.A1 == 0)
            {
                mem.WriteU16(c.V0 + 6, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.V0 + 6, (ushort)c.V1);
                // The sign of the +8 step picks the side. The third list value is subtracted from
                // the probed +2 position for a negative step and added for a positive one:
                // position 100 and value 6 give 94 or 106.
                if ((int)c.A1 < 0)
                {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 - c.V0;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V0 + c.S1;
                }
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 16;
                c.V0 = mem.ReadU16(c.S0);
                c.A3 = 0;
                // The fourth list value offsets the saved sum. The first side probe sits 7 less
                // than that in the +6 coordinate and the second sits 8 more.
                c.S0 = c.S2 + c.V0;
                c.A1 = c.S0 - 7;
                c.S2 = 2147745792;
                c.S2 = c.S2 - 14404;
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S2);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149224568;
                Call(c, m, c.V0);

                c.V1 = mem.ReadU32(c.SP + 16);

                c.V0 = c.V1 & 1;
                // When the first side probe sets bit 0, the routine returns 97 unless bits 15 and
                // 1 read exactly 2 (bit 1 set, bit 15 clear). That case instead undoes the +0
                // step, zeroes +8 and returns 255.
                if (c.V0 == 0)
                {
                    c.V1 = c.V1 & 32770;
                }
                else
                {
                    c.V1 = c.V1 & 32770;
                    c.V0 = 2;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 97;
                        goto L801B8CC0;
                    }
                    c.V0 = 97;
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU32(c.V1 - 15432);
                    c.A0 = mem.ReadU32(c.V1);
                    c.A1 = mem.ReadU32(c.V1 + 8);
                    c.V0 = 255;
                    goto L801B8C3C;
                }
                c.A0 = c.S1;
                c.A1 = c.S0 + 8;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 16;
                c.V0 = mem.ReadU32(c.S2);
                c.A3 = 0;
                c.RA = 2149224664;
                // The second side probe returns 1 on a hit with bit 15 clear and 97 on a hit with
                // bit 15 set. A miss undoes the step and returns 128.
                Call(c, m, c.V0);

                c.V1 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0)
                {
                    c.V1 = c.V1 & 32768;
                }
                else
                {
                    c.V1 = c.V1 & 32768;
                    if (c.V1 == 0)
                    {
                        c.V0 = 1;
                        goto L801B8CC0;
                    }
                    c.V0 = 1;
                    c.V0 = 97;
                    goto L801B8CC0;
                }
                c.V1 = 2147942400;
                c.V1 = mem.ReadU32(c.V1 - 15432);
                c.A0 = mem.ReadU32(c.V1);
                c.A1 = mem.ReadU32(c.V1 + 8);
                c.V0 = 128;
                // Shared undo: A0 and A1 hold +0 and +8 as read before +8 is zeroed, so +0 goes
                // back to its value before this call's step.
                L801B8C3C:
                mem.WriteU32(c.V1 + 8, 0);
                c.A0 = c.A0 - c.A1;
                mem.WriteU32(c.V1, c.A0);
                goto L801B8CC0;
            }
            c.V0 = 1;
            L801B8CC0:
            c.RA = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 72;
        }
    }
}
