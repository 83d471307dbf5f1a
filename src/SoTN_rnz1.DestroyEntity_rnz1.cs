/*
 * Routines that clear, mark, animate and move 0xbc-byte records in memory, working through
 * CpuContext registers and a PSMemory view. Arguments arrive in A0–A3 and results leave in V0.
 * Each routine that calls another first lowers SP and saves RA and the S registers it uses, then
 * restores them before returning, so callers see them unchanged. The distance, side, motion, fall
 * and landing routines all work on the record whose address is held in one global pointer word at
 * 0x80070000 − 0x3c48. Function-pointer calls go through Dispatcher.Call with RA set to the return
 * address beforehand, and every loop polls interrupts on each pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        /// <summary>
        /// Clears one 0xbc-byte record whose address arrives in A0. If bit 0x800000 of the word at
        /// +0x34 is set, it first calls the function pointer stored at 0x80040000 − 0x384c with the
        /// word at +0x64 in A0, so that call runs before the wipe. The record is then zeroed as 47
        /// words (47 × 4 = 188 = 0xbc), the same stride RNZ1_DestroyEntitiesFromIndex steps by.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_rnz1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // S0 holds the record address across the optional call, so its old value and RA are
            // saved first.
            c.SP -= 0x18;
            mem.WriteU32((c.SP + 0x10), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((c.SP + 0x14), c.RA);
            c.V0 = mem.ReadU32((c.S0 + 0x34));
            c.V1 = 0x800000;
            c.V0 &= c.V1;
            if (c.V0 != 0)
            {
                // The target is read from memory on each call, so whatever pointer is stored there
                // at that moment is used.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x384c);
                c.A0 = mem.ReadU32((c.S0 + 0x64));
                c.RA = 0x801b02f0;
                Dispatcher.Call(c, m, c.V0);
            }
            // A0 walks the record from its start, V1 counts cleared words and A1 holds the limit
            // 0x2f, compared as signed values.
            c.A0 = c.S0;
            c.A1 = 0x2f;
            c.V1 = 0x0;
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU32((c.A0 + 0x0), 0x0);
                c.V1 += 0x1;
                // The word is written before the test, so V1 runs from 1 to 47 and exactly 47
                // words are cleared.
                c.V0 = ((int)c.V1 < (int)c.A1) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 += 0x4;
            }
            // Leaves A0 at the record start + 0xbc, one word past the last one cleared.
            c.A0 += 0x4;
            c.RA = mem.ReadU32((c.SP + 0x14));
            c.S0 = mem.ReadU32((c.SP + 0x10));
            c.SP += 0x18;
        }

        /// <summary>
        /// Clears each 0xbc-byte record from slot A0 up to a fixed end address by calling
        /// DestroyEntity_rnz1 on it. Slot 0 is at 0x80070000 + 0x33d8 and the end is 0x80080000 −
        /// 0x10e4. The span of 0xbb44 bytes divided by 0xbc gives 255 slots, so index 0 clears all
        /// 255 and index 254 clears only the last one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x20;
            // Sign-extends the low 16 bits of A0, so the index is a signed 16-bit value; 0xffff
            // becomes −1.
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // Computes A0 × 188 with shifts and adds: ((A0·2 + A0)·16 − A0)·4 = A0·47·4. For A0 =
            // 2 the steps give 6, 96, 94 and 376, which is 2 × 0xbc.
            c.V0 = c.A0 << 1;
            c.V0 += c.A0;
            c.V0 <<= 4;
            c.V0 -= c.A0;
            c.V0 <<= 2;
            c.V1 = 0x80070000;
            c.V1 += 0x33d8;
            mem.WriteU32((c.SP + 0x10), c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 0x80080000;
            c.V1 -= 0x10e4;
            // Unsigned compare: if the start is already at or past the end address, no record is
            // touched.
            c.V0 = (c.S0 < c.V1) ? 1U : 0U;
            mem.WriteU32((c.SP + 0x18), c.RA);
            mem.WriteU32((c.SP + 0x14), c.S1);
            if (c.V0 != 0)
            {
                // S1 keeps the end address because DestroyEntity_rnz1 overwrites V1.
                c.S1 = c.V1;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801b0378;
                    DestroyEntity_rnz1(c, m);
                    c.S0 += 0xbc;
                    c.V0 = (c.S0 < c.S1) ? 1U : 0U;
                } while (c.V0 != 0);
            }
            c.RA = mem.ReadU32((c.SP + 0x18));
            c.S1 = mem.ReadU32((c.SP + 0x14));
            c.S0 = mem.ReadU32((c.SP + 0x10));
            c.SP += 0x20;
        }

        /// <summary>
        /// Sets one bit in a bitmap at 0x80090000 + 0x7428. The bit is chosen by the halfword at
        /// +0x32 of the record in A0. That value minus 1 is split into a word index (&gt;&gt; 5)
        /// and a bit position (&amp; 0x1f). For 0x25: 0x24 gives word 1 at base + 4 and bit 4, so
        /// the word is ORed with 0x10. A value of 0 sets nothing and returns with A0 = 0xffffffff.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_PreventEntityFromRespawning(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = mem.ReadU16((c.A0 + 0x32));
            if (c.A0 == 0)
            {
                c.A0 -= 0x1;
                return;
            }
            c.A0 -= 0x1;
            c.V1 = c.A0 >> 5;
            // The value read is at most 0xffff, so the word index is at most 0x7ff.
            c.V1 = (ushort)c.V1;
            c.V0 = 0x80090000;
            c.V0 += 0x7428;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.A0 = c.A0 & 0x1f;
            c.V0 = 0x1;
            // Read-modify-write that keeps the existing bits, so marking the same value twice has
            // no further effect.
            c.A1 = mem.ReadU32(c.V1);
            c.V0 <<= ((int)c.A0 & 0x1f);
            c.V0 |= c.A1;
            mem.WriteU32(c.V1, c.V0);
        }

        /// <summary>
        /// Steps a byte-pair animation script at A0 for the record in A1. The halfword at +0x50
        /// indexes pairs (byte offset = index × 2), +0x52 is a signed countdown and +0x56 receives
        /// the second byte of the current pair. While the countdown is nonzero it is decremented
        /// and V0 = 1. At zero the next pair is loaded, its first byte becomes the countdown, the
        /// index advances and V0 = 0x81. A first byte of 0 restarts at pair 0 and returns 0. A
        /// first byte of 0xff holds the script and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_AnimateEntity(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A3 = 0x0;
            c.V0 = mem.ReadU16((c.A1 + 0x50));
            c.V1 = (uint)(short)mem.ReadU16((c.A1 + 0x52));
            c.V0 <<= 1;
            c.V0 = (ushort)c.V0;
            c.A2 = c.A0 + c.V0;
            // Example, script {3,10, 2,11, 0}: with index 0 and countdown 0, pair (3,10) loads,
            // the countdown goes 3→2, +0x56 = 10, index = 1 and V0 = 0x81. The next two calls
            // count 2→1→0 and return 1. The fourth call loads (2,11).
            if (c.V1 == 0)
            {
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = 0xff;
                if (c.V1 == 0)
                {
                    // On restart this call returns without decrementing, so pair 0 lasts one call
                    // longer than a pair loaded on the normal path.
                    c.A2 = c.A0;
                    mem.WriteU16((c.A1 + 0x50), (ushort)0x0);
                    mem.WriteU16((c.A1 + 0x52), (ushort)0x0);
                    c.V1 = mem.ReadU8(c.A2);
                    c.V0 = 0x0;
                    mem.WriteU16((c.A1 + 0x52), (ushort)c.V1);
                    c.V1 = mem.ReadU16((c.A1 + 0x50));
                    c.A0 = mem.ReadU8((c.A2 + 0x1));
                    c.V1 += 0x1;
                    mem.WriteU16((c.A1 + 0x50), (ushort)c.V1);
                    mem.WriteU16((c.A1 + 0x56), (ushort)c.A0);
                    return;
                }
                // A3 carries 0x80 into the result, so V0 = 0x81 marks a newly loaded pair.
                c.A3 = 0x80;
                // The countdown stays 0 on the 0xff marker, so every later call lands here again
                // and returns 0.
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x0;
                    return;
                }
                // A2 is moved past both bytes so the shared tail can read the frame byte at A2 −
                // 1.
                c.V0 = mem.ReadU8(c.A2);
                c.A2 += 1;
                mem.WriteU16((c.A1 + 0x52), (ushort)c.V0);
                c.V1 = mem.ReadU8(c.A2);
                c.V0 = mem.ReadU16((c.A1 + 0x50));
                c.A2 += 1;
                c.V0 += 1;
                mem.WriteU16((c.A1 + 0x50), (ushort)c.V0);
                mem.WriteU16((c.A1 + 0x56), (ushort)c.V1);
            }
            // Shared tail, reached with a running countdown or just after a pair loads. With a
            // running countdown, A2 points at the pair the index names, one past the last pair
            // loaded, so A2 − 1 is still that pair's second byte.
            c.V1 = mem.ReadU16((c.A1 + 0x52));
            c.V0 = c.A3 | 1;
            c.V1 -= 0x1;
            mem.WriteU16((c.A1 + 0x52), (ushort)c.V1);
            c.V1 = mem.ReadU8(c.A2 - 0x1);
            c.V0 = (byte)c.V0;
            mem.WriteU16((c.A1 + 0x56), (ushort)c.V1);
        }

        /// <summary>
        /// Steps the script like RNZ1_AnimateEntity, but adds a random extra duration. On restart
        /// it calls Random_rnz1, multiplies its V0 result by the low byte of A2, shifts right 8 and
        /// stores the low byte at +0xbb. That extra is added to the countdown of each pair loaded
        /// until the next restart. For A2 = 0x40 and a random value of 0x80: 0x2000 &gt;&gt; 8 =
        /// 0x20, so each pair lasts 32 calls longer. V0 returns 1, 0x81, or 0 on restart and at
        /// 0xff.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_UnkAnimFunc(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x20;
            mem.WriteU32((c.SP + 0x10), c.S0);
            c.S0 = c.A1;
            mem.WriteU32((c.SP + 0x1c), c.RA);
            mem.WriteU32((c.SP + 0x18), c.S2);
            mem.WriteU32((c.SP + 0x14), c.S1);
            c.V0 = mem.ReadU16((c.S0 + 0x50));
            c.A1 = 0x0;
            c.V0 <<= 1;
            c.V0 = (ushort)c.V0;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16((c.S0 + 0x52));
            // S2 keeps the A2 scale for use after the Random_rnz1 call, while S0 and S1 hold the
            // record and the script position.
            c.S2 = c.A2;
            // The restart and 0xff paths clear countDown, because they return without running the
            // decrement tail.
            bool countDown = true;
            if (c.V0 == 0)
            {
                c.V1 = mem.ReadU8(c.S1);
                c.V0 = 0xff;
                if (c.V1 == 0)
                {
                    countDown = false;
                    c.S1 = c.A0;
                    mem.WriteU16((c.S0 + 0x50), (ushort)0x0);
                    mem.WriteU16((c.S0 + 0x52), (ushort)0x0);
                    c.RA = 0x801b0540;
                    Random_rnz1(c, m);
                    c.V1 = c.S2 & 0xff;
                    // The signed product is mirrored into LO and HI; only LO is used.
                    long product = (long)(int)c.V1 * (int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU8((c.S0 + 0xbb), (byte)c.V0);
                    c.V1 = mem.ReadU8(c.S1);
                    c.A0 = mem.ReadU8((c.S0 + 0xbb));
                    c.V0 = 0x0;
                    c.V1 += c.A0;
                    // The sum of two bytes is stored as a halfword, so it can reach 510 without
                    // wrapping.
                    mem.WriteU16((c.S0 + 0x52), (ushort)c.V1);
                    c.V1 = mem.ReadU16((c.S0 + 0x50));
                    c.A0 = mem.ReadU8((c.S1 + 0x1));
                    c.V1 += 0x1;
                    mem.WriteU16((c.S0 + 0x50), (ushort)c.V1);
                    mem.WriteU16((c.S0 + 0x56), (ushort)c.A0);
                }
                else
                {
                    c.A1 = 0x80;
                    if (c.V1 == c.V0)
                    {
                        countDown = false;
                        c.V0 = 0x0;
                    }
                    else
                    {
                        c.V0 = mem.ReadU8(c.S1);
                        c.S1 += 0x1;
                        // This reuses the extra stored at the last restart; Random_rnz1 is called
                        // only when the script wraps.
                        c.V1 = mem.ReadU8((c.S0 + 0xbb));
                        c.V0 += c.V1;
                        mem.WriteU16((c.S0 + 0x52), (ushort)c.V0);
                        c.V1 = mem.ReadU8(c.S1);
                        c.V0 = mem.ReadU16((c.S0 + 0x50));
                        c.S1 += 0x1;
                        c.V0 += 0x1;
                        mem.WriteU16((c.S0 + 0x50), (ushort)c.V0);
                        mem.WriteU16((c.S0 + 0x56), (ushort)c.V1);
                    }
                }
            }
            if (countDown)
            {
                c.V1 = mem.ReadU16((c.S0 + 0x52));
                c.V0 = c.A1 | 1;
                c.V1 -= 0x1;
                mem.WriteU16((c.S0 + 0x52), (ushort)c.V1);
                c.V1 = mem.ReadU8(c.S1 - 0x1);
                c.V0 = (byte)c.V0;
                mem.WriteU16((c.S0 + 0x56), (ushort)c.V1);
            }
            c.RA = mem.ReadU32((c.SP + 0x1c));
            c.S2 = mem.ReadU32((c.SP + 0x18));
            c.S1 = mem.ReadU32((c.SP + 0x14));
            c.S0 = mem.ReadU32((c.SP + 0x10));
            c.SP += 0x20;
        }

        /// <summary>
        /// Returns in V0 the absolute difference between the halfword at +2 of the globally pointed
        /// record and the halfword at +2 of the first table record (0x800733d8 + 2). Both values
        /// are read unsigned, and the low 16 bits of the difference decide its sign.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_GetDistanceToPlayerX(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            c.V1 = mem.ReadU16(c.V0 + 0x2);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33da);
            c.V1 = c.V1 - c.V0;
            // Example: 0x0010 − 0x0030 = 0xffffffe0, which is negative after the shift, so it is
            // negated to 0x20 and the result is 32. A difference past 16 bits is measured modulo
            // 0x10000.
            c.V0 = c.V1 << 16;
            c.A0 = c.V1;
            if ((int)c.V0 < 0)
            {
                c.A0 = 0 - c.V1;
            }
            // Sign-extends the 16-bit result into V0.
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Works like RNZ1_GetDistanceToPlayerX, but on the halfwords at +6 read as signed. The
        /// difference stays 32-bit and does not wrap: 0x7fff against −0x8000 gives 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B05F4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33de);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
        }

        /// <summary>
        /// Returns a 2-bit code in V0 from signed halfword compares. Bit 0 is set when the first
        /// table record's +2 value is less than that of the globally pointed record. Bit 1 is set
        /// when its +6 value is less. Example: a table record at (10, 50) against (20, 40) gives V0
        /// = 1. Equal values leave the bit clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_GetSideToPlayer(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33da);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x2);
            c.A1 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33de);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            c.A0 = c.A1;
            if (c.V0 != 0)
            {
                c.A0 = c.A1 | 2;
            }
            c.V0 = c.A0;
        }

        /// <summary>
        /// Adds word +8 to word +0 and word +0xc to word +4 of the globally pointed record, with
        /// 32-bit wraparound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B066C(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3c48);
            c.V1 = mem.ReadU32(c.V0 + 0x0);
            c.A1 = mem.ReadU32(c.V0 + 0x8);
            c.A0 = mem.ReadU32(c.V0 + 0x4);
            c.A2 = mem.ReadU32(c.V0 + 0xc);
            c.V1 += c.A1;
            c.A0 += c.A2;
            mem.WriteU32(c.V0 + 0x0, c.V1);
            mem.WriteU32(c.V0 + 0x4, c.A0);
        }

        /// <summary>
        /// Adds 0x4000 to word +0xc of the globally pointed record only while that word, compared
        /// as signed, is at most 0x5ffff. Example: 0x5c000 becomes 0x60000, and on the next call
        /// 0x60000 is over the limit and stays. Counting up from below the limit, the value stops
        /// between 0x60000 and 0x63fff.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_FallEntity(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.V0 = 0x50000;
            c.V1 = mem.ReadU32(c.A0 + 0xc);
            c.V0 |= 0xffff;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 + 0x4000;
                // Over the limit, V0 still holds the sum but memory is left unchanged.
                return;
            }
            c.V0 = c.V1 + 0x4000;
            mem.WriteU32(c.A0 + 0xc, c.V0);
        }

        /// <summary>
        /// Moves the globally pointed record, applies RNZ1_FallEntity, and then, only if +0xc is
        /// not negative, probes up to four points through the function pointer at 0x80040000 −
        /// 0x3844. A0 points at four (dx, dy) halfword pairs that add up: each point is the
        /// previous one plus the next pair, starting from +2 and +6. A landing may zero +8 and
        /// +0xc, adjust +6 and clear bit 0x10000000 of +0x34. If there is no landing, that bit is
        /// set instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B06C8_rnz1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The 0x88-byte frame holds two probe result buffers, at SP+0x10 and SP+0x38, plus the
            // saved S0–S7 and RA.
            c.SP -= 0x88;
            mem.WriteU32((c.SP + 0x68), c.S2);
            c.S2 = c.A0;
            mem.WriteU32((c.SP + 0x80), c.RA);
            mem.WriteU32((c.SP + 0x7c), c.S7);
            mem.WriteU32((c.SP + 0x78), c.S6);
            mem.WriteU32((c.SP + 0x74), c.S5);
            mem.WriteU32((c.SP + 0x70), c.S4);
            mem.WriteU32((c.SP + 0x6c), c.S3);
            mem.WriteU32((c.SP + 0x64), c.S1);
            mem.WriteU32((c.SP + 0x60), c.S0);
            // The move uses the old +8/+0xc words; the increase to +0xc comes after it, so it
            // shows only in the next call's move.
            c.RA = 0x801b06f8;
            func_801B066C(c, m);
            c.RA = 0x801b0700;
            RNZ1_FallEntity(c, m);
            bool landed = false;
            c.A1 = 0x80070000;
            c.A1 = mem.ReadU32(c.A1 - 0x3c48);
            c.V0 = mem.ReadU32((c.A1 + 0xc));
            if ((int)c.V0 >= 0)
            {
                c.S3 = 0x0;
                c.S7 = 0x80040000;
                c.S7 -= 0x3844;
                c.S6 = 0xefff0000;
                c.S6 |= 0xffff;
                // S4 and S5 start at the moved position and carry the running probe point from one
                // iteration to the next.
                c.S4 = mem.ReadU16(c.A1 + 0x2);
                c.S5 = mem.ReadU16(c.A1 + 0x6);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU16((c.S2 + 0x0));
                    c.S2 += 0x2;
                    // The probe takes x in A0, y in A1, a result buffer in A2 and 0 in A3; its
                    // flags are read back from the buffer's first word.
                    c.A2 = (c.SP + 0x10);
                    c.A3 = 0x0;
                    c.V0 = mem.ReadU16((c.S2 + 0x0));
                    // Example: from (100, 200) with offsets (−8, 0) then (16, 0), the probes land
                    // at (92, 200) and then (108, 200).
                    c.V1 += c.S4;
                    c.S4 = c.V1;
                    c.V0 += c.S5;
                    c.S5 = c.V0;
                    c.V1 <<= 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 <<= 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = mem.ReadU32((c.S7 + 0x0));
                    c.A1 = c.S0;
                    c.RA = 0x801b0780;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = mem.ReadU32((c.SP + 0x10));
                    c.V0 = c.A0 & 0x8000;
                    c.S2 += 0x2;
                    bool secondSensor = false;
                    // Flag 0x8000 on iteration 1 takes the first branch; every other case goes to
                    // the second.
                    if (c.V0 != 0)
                    {
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 0x1;
                        secondSensor = c.V0 == c.V1;
                    }
                    if (secondSensor)
                    {
                        c.V0 = c.A0 & 0x5;
                        // Needs flag bit 1, and a second probe at y − 8 into SP+0x38 must report
                        // bit 0 clear for the landing to count.
                        c.V0 = c.A0 & 0x1;
                        if (c.V0 != 0)
                        {
                            c.A0 = c.S1;
                            c.A1 = c.S0 - 0x8;
                            c.A2 = (c.SP + 0x38);
                            c.V0 = mem.ReadU32((c.S7 + 0x0));
                            c.A3 = 0x0;
                            c.RA = 0x801b07d0;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU32((c.SP + 0x38));
                            c.V0 = c.V0 & 0x1;
                            if (c.V0 == 0)
                            {
                                c.A1 = 0x80070000;
                                c.A1 = mem.ReadU32(c.A1 - 0x3c48);
                                // SP+0x28 is offset 0x18 in the first probe's buffer, not the
                                // second. This branch also adds 4 to +6.
                                c.A2 = mem.ReadU16((c.SP + 0x28));
                                c.A0 = mem.ReadU16((c.A1 + 0x6));
                                c.V1 = mem.ReadU32((c.A1 + 0x34));
                                c.V0 = 0x1;
                                mem.WriteU32(c.A1 + 0x8, 0x0);
                                mem.WriteU32(c.A1 + 0xc, 0x0);
                                c.A0 += 0x4;
                                c.A0 += c.A2;
                                c.V1 &= c.S6;
                                mem.WriteU16(c.A1 + 0x6, (ushort)c.A0);
                                mem.WriteU32(c.A1 + 0x34, c.V1);
                                landed = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Acts only on flag bits 0x1 or 0x4 outside iteration 1; iteration 1 is
                        // left to the branch above.
                        c.V0 = c.A0 & 0x5;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = 0x1;
                            if (c.V0 != c.V1)
                            {
                                // Flag bit 0x4 ends the loop at once and clears only the
                                // 0x10000000 bit; position, +8 and +0xc stay as they are.
                                c.V0 = c.A0 & 0x4;
                                if (c.V0 != 0)
                                {
                                    c.V0 = 0x4;
                                    c.A0 = 0x80070000;
                                    c.A0 = mem.ReadU32(c.A0 - 0x3c48);
                                    c.V1 = mem.ReadU32(c.A0 + 0x34);
                                    c.V1 &= c.S6;
                                    mem.WriteU32(c.A0 + 0x34, c.V1);
                                    landed = true;
                                    break;
                                }
                                // Re-probes at the current point's y − 8, the same check as the
                                // first branch but without the extra 4 on +6.
                                c.A0 = c.S4 << 16;
                                c.A0 = (uint)((int)c.A0 >> 16);
                                c.A1 = c.S5 << 16;
                                c.A1 = (uint)((int)c.A1 >> 16);
                                c.A1 = c.A1 - 0x8;
                                c.A2 = (c.SP + 0x38);
                                c.V0 = 0x80040000;
                                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                                c.A3 = 0x0;
                                c.RA = 0x801b0894;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU32((c.SP + 0x38));
                                c.V0 = c.V0 & 0x1;
                                if (c.V0 == 0)
                                {
                                    c.A1 = 0x80070000;
                                    c.A1 = mem.ReadU32(c.A1 - 0x3c48);
                                    c.A2 = mem.ReadU16((c.SP + 0x28));
                                    c.V1 = mem.ReadU16(c.A1 + 0x6);
                                    c.A0 = mem.ReadU32(c.A1 + 0x34);
                                    c.V0 = 0x1;
                                    mem.WriteU32(c.A1 + 0x8, 0x0);
                                    mem.WriteU32(c.A1 + 0xc, 0x0);
                                    c.V1 += c.A2;
                                    c.A0 &= c.S6;
                                    mem.WriteU16(c.A1 + 0x6, (ushort)c.V1);
                                    mem.WriteU32(c.A1 + 0x34, c.A0);
                                    landed = true;
                                    break;
                                }
                            }
                        }
                    }
                    // S3 counts iterations as a signed 16-bit value; the loop stops after index 3,
                    // so at most four points are tried.
                    c.V0 = c.S3 + 0x1;
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 4) ? 1U : 0U;
                } while (c.V0 != 0);
            }
            // Reached when +0xc was negative or when none of the four points led to a landing.
            if (!landed)
            {
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 0x3c48);
                c.V0 = 0x0;
                c.A0 = mem.ReadU32(c.V1 + 0x34);
                c.A1 = 0x10000000;
                c.A0 |= c.A1;
                mem.WriteU32(c.V1 + 0x34, c.A0);
            }
            c.RA = mem.ReadU32((c.SP + 0x80));
            c.S7 = mem.ReadU32((c.SP + 0x7c));
            c.S6 = mem.ReadU32((c.SP + 0x78));
            c.S5 = mem.ReadU32((c.SP + 0x74));
            c.S4 = mem.ReadU32((c.SP + 0x70));
            c.S3 = mem.ReadU32((c.SP + 0x6c));
            c.S2 = mem.ReadU32((c.SP + 0x68));
            c.S1 = mem.ReadU32((c.SP + 0x64));
            c.S0 = mem.ReadU32((c.SP + 0x60));
            c.SP += 0x88;
        }

        /// <summary>
        /// Adds +8 to word +0 of the globally pointed record, adds 3 to the halfword at +6, then
        /// probes at (+2 + off0, +6 + off1) through the function pointer at 0x80040000 − 0x3844.
        /// The offsets are four halfwords at A0. If bit 0 is clear, V0 = 0. Otherwise +6 gains the
        /// halfword at SP+0x28. When +8 is nonzero, a side point off2 away in +8's direction is
        /// then checked, giving 1, 0x61, 0x80 or 0xff. For 0x80 and 0xff the horizontal move is
        /// taken back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_UnkCollisionFunc2(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x48;
            mem.WriteU32((c.SP + 0x38), c.S0);
            c.S0 = c.A0;
            c.A2 = (c.SP + 0x10);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 0x3c48);
            c.A3 = 0x0;
            mem.WriteU32((c.SP + 0x44), c.RA);
            mem.WriteU32((c.SP + 0x40), c.S2);
            mem.WriteU32((c.SP + 0x3c), c.S1);
            c.V0 = mem.ReadU32((c.V1 + 0x0));
            c.A0 = mem.ReadU32((c.V1 + 0x8));
            c.T0 = mem.ReadU16((c.V1 + 0x6));
            c.V0 += c.A0;
            c.T0 += 0x3;
            mem.WriteU32((c.V1 + 0x0), c.V0);
            mem.WriteU16((c.V1 + 0x6), (ushort)c.T0);
            c.V1 = mem.ReadU16((c.V1 + 0x2));
            c.V0 = mem.ReadU16((c.S0 + 0x0));
            c.S0 += 0x2;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16((c.S0 + 0x0));
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            // S2 keeps the first probe's y for the side probe.
            c.S2 = c.T0;
            c.RA = 0x801b09c0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((c.SP + 0x10));
            c.V0 = c.V0 & 0x1;
            c.S0 += 0x2;
            if (c.V0 == 0)
            {
                c.V0 = 0x0;
            }
            else
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 - 0x3c48);
                c.A0 = mem.ReadU16((c.SP + 0x28));
                c.V1 = mem.ReadU16(c.V0 + 0x6);
                c.A1 = mem.ReadU32(c.V0 + 0x8);
                c.V1 += c.A0;
                mem.WriteU16((c.V0 + 0x6), (ushort)c.V1);
                // With +8 zero there is no horizontal move to check, so V0 = 1 after the +6
                // adjustment.
                if (c.A1 == 0)
                {
                    c.V0 = 0x1;
                }
                else
                {
                    // Negative +8 subtracts off2 from the first probe's x; otherwise off2 is
                    // added. off3 is added to the saved y.
                    if ((int)c.A1 < 0)
                    {
                        c.V0 = mem.ReadU16((c.S0 + 0x0));
                        c.S0 += 0x2;
                        c.V0 = c.S1 - c.V0;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16((c.S0 + 0x0));
                        c.S0 += 0x2;
                        c.V0 += c.S1;
                    }
                    c.V0 <<= 16;
                    c.S1 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.S1;
                    c.A2 = (c.SP + 0x10);
                    c.V0 = mem.ReadU16((c.S0 + 0x0));
                    c.A3 = 0x0;
                    c.S0 = c.S2 + c.V0;
                    // The side probe goes at that y − 7.
                    c.A1 = c.S0 - 0x7;
                    c.S2 = 0x80040000;
                    c.S2 -= 0x3844;
                    c.A1 <<= 16;
                    c.V0 = mem.ReadU32(c.S2 + 0x0);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801b0a5c;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32((c.SP + 0x10));
                    c.V0 = c.V1 & 0x1;
                    // A hit with (flags & 0x8002) == 2 gives 0xff and takes the move back; any
                    // other hit gives 0x61.
                    c.V1 &= 0x8002;
                    bool stepBack = false;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x2;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 0x61;
                        }
                        else
                        {
                            c.V1 = 0x80070000;
                            c.V1 = mem.ReadU32(c.V1 - 0x3c48);
                            c.A0 = mem.ReadU32(c.V1 + 0x0);
                            c.A1 = mem.ReadU32(c.V1 + 0x8);
                            c.V0 = 0xff;
                            stepBack = true;
                        }
                    }
                    else
                    {
                        // With no hit at y − 7, a probe at y + 8 decides: a hit gives 1, or 0x61
                        // if bit 0x8000 is also set; no hit gives 0x80 and takes the move back.
                        c.A0 = c.S1;
                        c.A1 = c.S0 + 0x8;
                        c.A1 <<= 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A2 = (c.SP + 0x10);
                        c.V0 = mem.ReadU32(c.S2 + 0x0);
                        c.A3 = 0x0;
                        c.RA = 0x801b0abc;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = mem.ReadU32((c.SP + 0x10));
                        c.V0 = c.V1 & 0x1;
                        c.V1 &= 0x8000;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x1;
                            if (c.V1 != 0)
                            {
                                c.V0 = 0x61;
                            }
                        }
                        else
                        {
                            c.V1 = 0x80070000;
                            c.V1 = mem.ReadU32(c.V1 - 0x3c48);
                            c.A0 = mem.ReadU32(c.V1 + 0x0);
                            c.A1 = mem.ReadU32(c.V1 + 0x8);
                            c.V0 = 0x80;
                            stepBack = true;
                        }
                    }
                    if (stepBack)
                    {
                        // Zeroes +8 and writes back +0 minus the +8 value read above, the reverse
                        // of the addition made at the start of the call.
                        mem.WriteU32(c.V1 + 0x8, 0x0);
                        c.A0 = c.A0 - c.A1;
                        mem.WriteU32(c.V1 + 0x0, c.A0);
                    }
                }
            }
            c.RA = mem.ReadU32((c.SP + 0x44));
            c.S2 = mem.ReadU32((c.SP + 0x40));
            c.S1 = mem.ReadU32((c.SP + 0x3c));
            c.S0 = mem.ReadU32((c.SP + 0x38));
            c.SP += 0x48;
        }
    }
}
