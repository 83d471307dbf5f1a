/*
 * Routines that clear and walk 188-byte records, mark a bitset, step a byte-pair frame table, and
 * move and probe the record reached through the pointer word at 0x80070000 - 15432. They share one
 * calling convention: arguments go in A0–A3, results come back in V0, and the routines that make
 * calls first carve a frame from SP, save RA and the S registers there, and restore them on exit.
 * Calls go either directly to another static method or through Dispatcher.Call with a target
 * address, and each such call sets RA to the return point first. Several routines compare the
 * pointed-to record with slot 0 of the table at 0x80070000 + 13272. Every loop calls
 * Interrupts.Poll once per pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_bo2
    {
        /// <summary>
        /// Clears the 188-byte record at A0. If bit 0x800000 of its +52 word is set, it first calls
        /// the routine whose address is stored at 0x80040000 - 14412, passing the record's +100
        /// word in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_bo2(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            // A 24-byte frame holds S0 at +16 and RA at +20, because the optional Dispatcher.Call
            // replaces RA and may use S0, and both must be handed back unchanged.
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V0 = ps.ReadU32(c.S0 + 52);
            c.V1 = 0x800000;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14412);
                c.A0 = ps.ReadU32(c.S0 + 100);
                c.RA = 0x801AAAC0;
                Dispatcher.Call(c, m, c.V0);  // jalr $ra, $v0
            }

            // Before each write V1 counts 0 through 46, and the loop breaks once it reaches 47.
            // That makes 47 zeroed words, which is 188 bytes, the same stride
            // BO2_DestroyEntitiesFromIndex uses.
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0x0;
            while (true)
            {
                Interrupts.Poll(c, m);
                ps.WriteU32(c.A0, 0);
                c.V1 = c.V1 + 1;
                c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 4;
            }

            c.A0 = c.A0 + 4;
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Clears every 188-byte slot from index A0 up to the end address 0x80080000 - 4324 by
        /// calling the routine at 0x801AAA88 once per slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_DestroyEntitiesFromIndex(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.SP = c.SP - 32;
            // Only the low 16 bits of the index count, sign-extended, so 0x0001FFFF becomes -1.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // This is a multiply by 188 built from shifts: ((3i << 4) - i) << 2 = 47i * 4. For i =
            // 2 the offset is 376.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 13272;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 0x80080000;
            c.V1 = c.V1 - 4324;
            // The compare is unsigned. If the start slot is already at or past the end, no call is
            // made.
            c.V0 = c.S0 < c.V1 ? 1u : 0u;
            ps.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0)
            {
                // S1 is saved on both paths because the epilogue reloads it from SP+20 either way.
                ps.WriteU32(c.SP + 20, c.S1);
            }
            else
            {
                ps.WriteU32(c.SP + 20, c.S1);
                c.S1 = c.V1;
                // This is a do-while, so it only runs after the bound check has passed. S0 holds
                // the cursor and S1 the bound across each call, which requires the callee to
                // preserve them.
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801AAB48;
                    Dispatcher.Call(c, m, 0x801AAA88);  // jal 0x801AAA88
                    c.S0 = c.S0 + 188;
                    c.V0 = c.S0 < c.S1 ? 1u : 0u;
                } while (c.V0 != 0);
            }

            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Reads the +50 halfword of the record at A0 as a 1-based number n. For n &gt; 0 it sets
        /// bit n-1 in the bitset of words at 0x80090000 + 29736. When n is 0 it returns without
        /// writing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_PreventEntityFromRespawning(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.A0 = ps.ReadU16(c.A0 + 50);
            if (c.A0 == 0)
            {
                c.A0 = c.A0 - 1;
                return;
            }
            c.A0 = c.A0 - 1;
            // The word index is (n-1) >> 5 and the bit is (n-1) & 31. For n = 40: 39 gives word 1,
            // which is byte offset 4, and bit 7, so the mask is 0x80.
            c.V1 = c.A0 >> 5;
            c.V1 = c.V1 & 65535;
            c.V0 = 0x80090000;
            c.V0 = c.V0 + 29736;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 31;
            c.V0 = 0x1;
            // This is a read-modify-write, so other bits are kept and repeating the call changes
            // nothing.
            c.A1 = ps.ReadU32(c.V1);
            c.V0 = c.V0 << (int)(c.A0 & 31);
            c.V0 = c.V0 | c.A1;
            ps.WriteU32(c.V1, c.V0);
        }

        /// <summary>
        /// Steps the record at A1 through a table of byte pairs at A0. The record's +80 is the pair
        /// index, +82 the countdown and +86 the pair's second byte. V0 returns 0 on restart or at a
        /// 0xFF end mark, 0x81 when a new pair is loaded, and 1 while counting down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_AnimateEntity(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.A3 = 0x0;
            // The byte offset is index * 2, kept to 16 bits. The countdown is read signed but only
            // tested against zero.
            c.V0 = ps.ReadU16(c.A1 + 80);
            c.V1 = (uint)(int)(short)ps.ReadU16(c.A1 + 82);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535;
            if (c.V1 != 0)
            {
                c.A2 = c.A0 + c.V0;
            }
            else
            {
                c.A2 = c.A0 + c.V0;
                c.V1 = ps.ReadU8(c.A2);
                c.V0 = 0xFF;
                // A first byte of 0 restarts the table. The index goes to 1, the countdown takes
                // table[0] and +86 takes table[1]. It returns 0 without the decrement the other
                // paths apply.
                if (c.V1 == 0)
                {
                    c.A2 = c.A0;
                    ps.WriteU16(c.A1 + 80, 0);
                    ps.WriteU16(c.A1 + 82, 0);
                    c.V1 = ps.ReadU8(c.A2);
                    c.V0 = 0x0;
                    ps.WriteU16(c.A1 + 82, (ushort)c.V1);
                    c.V1 = ps.ReadU16(c.A1 + 80);
                    c.A0 = ps.ReadU8(c.A2 + 1);
                    c.V1 = c.V1 + 1;
                    ps.WriteU16(c.A1 + 80, (ushort)c.V1);
                    ps.WriteU16(c.A1 + 86, (ushort)c.A0);
                    return;
                }

                // A3 marks that a new pair was loaded, and it turns into the 0x81 result.
                c.A3 = 0x80;
                // At a 0xFF first byte nothing is written, so every later call sees the same 0xFF
                // and returns 0 until +80 or +82 is changed elsewhere.
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x0;
                    return;
                }

                // Loading a pair sets the countdown to its first byte, advances the index and
                // stores the second byte. A2 ends up two bytes past the pair.
                c.V0 = ps.ReadU8(c.A2);
                c.A2 = c.A2 + 1;
                ps.WriteU16(c.A1 + 82, (ushort)c.V0);
                c.V1 = ps.ReadU8(c.A2);
                c.V0 = ps.ReadU16(c.A1 + 80);
                c.A2 = c.A2 + 1;
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.A1 + 80, (ushort)c.V0);
                ps.WriteU16(c.A1 + 86, (ushort)c.V1);
            }

            // The countdown drops by one and +86 is rewritten from A2-1, the second byte of the
            // pair just passed. For a pair {4, 7} loaded on countdown 0: the countdown becomes 3
            // and 0x81 is returned, then the next three calls give 2, 1, 0 and return 1.
            c.V1 = ps.ReadU16(c.A1 + 82);
            c.V0 = c.A3 | 1;
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.A1 + 82, (ushort)c.V1);
            c.V1 = ps.ReadU8(c.A2 - 1);
            c.V0 = c.V0 & 255;
            ps.WriteU16(c.A1 + 86, (ushort)c.V1);
        }

        /// <summary>
        /// Works like BO2_AnimateEntity, except that each pair's countdown gets an extra amount
        /// stored in byte +187. That amount is drawn only when the table restarts, from Random_bo2
        /// scaled by the low byte of A2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_UnkAnimFunc(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.SP = c.SP - 32;
            ps.WriteU32(c.SP + 16, c.S0);
            // The record moves to S0, so A1 becomes the 0/0x80 flag. S1 is the pair pointer and S2
            // keeps A2 across the Random_bo2 call.
            c.S0 = c.A1;
            ps.WriteU32(c.SP + 28, c.RA);
            ps.WriteU32(c.SP + 24, c.S2);
            ps.WriteU32(c.SP + 20, c.S1);
            c.V0 = ps.ReadU16(c.S0 + 80);
            c.A1 = 0x0;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535;
            c.S1 = c.A0 + c.V0;
            c.V0 = (uint)(int)(short)ps.ReadU16(c.S0 + 82);
            bool countDown = true;
            if (c.V0 != 0)
            {
                c.S2 = c.A2;
            }
            else
            {
                c.S2 = c.A2;
                c.V1 = ps.ReadU8(c.S1);
                c.V0 = 0xFF;
                if (c.V1 == 0)
                {
                    c.S1 = c.A0;
                    ps.WriteU16(c.S0 + 80, 0);
                    ps.WriteU16(c.S0 + 82, 0);
                    c.RA = 0x801AAD10;
                    Random_bo2(c, m);
                    c.V1 = c.S2 & 255;
                    // This is a signed 32-bit product of (A2 & 255) and the V0 left by Random_bo2.
                    // Its low word shifted right by 8 is stored as one byte. For example, A2 = 16
                    // and V0 = 200 give 3200 >> 8 = 12.
                    long mult = (long)(int)c.V1 * (int)c.V0;
                    c.LO = (uint)mult;
                    c.HI = (uint)(mult >> 32);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 >> 8);
                    ps.WriteU8(c.S0 + 187, (byte)c.V0);
                    c.V1 = ps.ReadU8(c.S1);
                    c.A0 = ps.ReadU8(c.S0 + 187);
                    c.V0 = 0x0;
                    c.V1 = c.V1 + c.A0;
                    // On restart the countdown is table[0] plus the +187 byte. The same byte is
                    // added at every later pair until the next restart draws a new one.
                    ps.WriteU16(c.S0 + 82, (ushort)c.V1);
                    c.V1 = ps.ReadU16(c.S0 + 80);
                    c.A0 = ps.ReadU8(c.S1 + 1);
                    c.V1 = c.V1 + 1;
                    ps.WriteU16(c.S0 + 80, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 86, (ushort)c.A0);
                    countDown = false;
                }
                else
                {
                    c.A1 = 0x80;
                    // A 0xFF end mark behaves as in BO2_AnimateEntity and returns 0 with nothing
                    // written.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x0;
                        countDown = false;
                    }
                    else
                    {
                        c.V0 = ps.ReadU8(c.S1);
                        c.S1 = c.S1 + 1;
                        c.V1 = ps.ReadU8(c.S0 + 187);
                        c.V0 = c.V0 + c.V1;
                        ps.WriteU16(c.S0 + 82, (ushort)c.V0);
                        c.V1 = ps.ReadU8(c.S1);
                        c.V0 = ps.ReadU16(c.S0 + 80);
                        c.S1 = c.S1 + 1;
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S0 + 80, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 86, (ushort)c.V1);
                    }
                }
            }

            // The restart and 0xFF paths clear countDown, which skips the decrement just as the
            // early returns in BO2_AnimateEntity do.
            if (countDown)
            {
                c.V1 = ps.ReadU16(c.S0 + 82);
                c.V0 = c.A1 | 1;
                c.V1 = c.V1 - 1;
                ps.WriteU16(c.S0 + 82, (ushort)c.V1);
                c.V1 = ps.ReadU8(c.S1 - 1);
                c.V0 = c.V0 & 255;
                ps.WriteU16(c.S0 + 86, (ushort)c.V1);
            }

            c.RA = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Returns in V0 the absolute difference between the +2 halfword of the pointed-to record
        /// and the +2 halfword of slot 0, found at 0x80070000 + 13274, which is the table base + 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_GetDistanceToPlayerX(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.V1 = ps.ReadU16(c.V0 + 2);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 13274);
            c.V1 = c.V1 - c.V0;
            // Sign and negation work on the low 16 bits, and the result is sign-extended. For 100
            // and 130: -30 becomes 30. Because only 16 bits count, differences beyond 16-bit range
            // wrap.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V1;
            }
            else
            {
                c.A0 = c.V1;
                c.A0 = 0 - c.V1;
            }
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Returns in V0 the absolute difference of the +6 halfwords, taking slot 0's at table base
        /// + 6. Both values are sign-extended and the difference is kept at 32 bits, so 50 and -20
        /// give 70 with no 16-bit wrap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AADC4(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.V1 = (uint)(int)(short)ps.ReadU16(c.V0 + 6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(int)(short)ps.ReadU16(c.V0 + 13278);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
        }

        /// <summary>
        /// Returns a value from 0 to 3 in V0. Bit 0 is set when the pointed-to record's +2 exceeds
        /// slot 0's, and bit 1 when its +6 exceeds slot 0's, using signed 16-bit compares. Equal
        /// values leave the bit clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_GetSideToPlayer(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.A0 = 0x80070000;
            c.A0 = ps.ReadU32(c.A0 - 15432);
            c.V0 = 0x80070000;
            c.V0 = (uint)(int)(short)ps.ReadU16(c.V0 + 13274);
            c.V1 = (uint)(int)(short)ps.ReadU16(c.A0 + 2);
            c.A1 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            c.V1 = (uint)(int)(short)ps.ReadU16(c.A0 + 6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(int)(short)ps.ReadU16(c.V0 + 13278);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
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
        /// Adds the +8 word to the +0 word and the +12 word to the +4 word of the pointed-to
        /// record, with plain 32-bit wraparound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AAE3C(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.V1 = ps.ReadU32(c.V0);
            c.A1 = ps.ReadU32(c.V0 + 8);
            c.A0 = ps.ReadU32(c.V0 + 4);
            c.A2 = ps.ReadU32(c.V0 + 12);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            ps.WriteU32(c.V0, c.V1);
            ps.WriteU32(c.V0 + 4, c.A0);
        }

        /// <summary>
        /// Adds 0x4000 to the pointed-to record's +12 word unless it is already above 0x5FFFF,
        /// signed. From 0x5C000 the word becomes 0x60000 and then stops. The largest value
        /// reachable this way is 0x63FFF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_FallEntity(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.A0 = 0x80070000;
            c.A0 = ps.ReadU32(c.A0 - 15432);
            c.V0 = 0x50000;
            c.V1 = ps.ReadU32(c.A0 + 12);
            c.V0 = c.V0 | 65535;
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0)
            {
                // On this path V0 holds the sum but the word is not written.
                c.V0 = c.V1 + 16384;
                return;
            }
            c.V0 = c.V1 + 16384;
            ps.WriteU32(c.A0 + 12, c.V0);
        }

        /// <summary>
        /// Moves the pointed-to record, then probes up to four points from the halfword pairs at
        /// A0. Landing clears bit 28 of its +52 word, and finding no landing sets that bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_UnkCollisionFunc3(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.SP = c.SP - 136;
            ps.WriteU32(c.SP + 104, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 128, c.RA);
            ps.WriteU32(c.SP + 124, c.S7);
            ps.WriteU32(c.SP + 120, c.S6);
            ps.WriteU32(c.SP + 116, c.S5);
            ps.WriteU32(c.SP + 112, c.S4);
            ps.WriteU32(c.SP + 108, c.S3);
            ps.WriteU32(c.SP + 100, c.S1);
            ps.WriteU32(c.SP + 96, c.S0);
            // The order matters: the step comes first, then the +12 increase, and the sign test
            // reads +12 afterwards. A negative +12 skips all probing and goes straight to setting
            // bit 28.
            c.RA = 0x801AAEC8;
            func_801AAE3C(c, m);
            c.RA = 0x801AAED0;
            BO2_FallEntity(c, m);
            c.A1 = 0x80070000;
            c.A1 = ps.ReadU32(c.A1 - 15432);
            c.V0 = ps.ReadU32(c.A1 + 12);
            bool done = false;
            if ((int)c.V0 >= 0)
            {
                c.S3 = 0x0;
                // S7 is the address holding the probe routine's pointer, reloaded before each
                // call. S6 is 0xEFFFFFFF, which clears only bit 28.
                c.S7 = 0x80040000;
                c.S7 = c.S7 - 14404;
                c.S6 = 0xEFFF0000;
                c.S6 = c.S6 | 65535;
                // S4 and S5 start at the +2 and +6 halfwords, and each pair is added to the
                // previous point, so the offsets accumulate. With pairs {0,0} and {4,0} from 100,
                // the second point is 104.
                c.S4 = ps.ReadU16(c.A1 + 2);
                c.S5 = ps.ReadU16(c.A1 + 6);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = ps.ReadU16(c.S2);
                    c.S2 = c.S2 + 2;
                    // The probe gets the sign-extended point in A0 and A1, the result buffer SP+16
                    // in A2, and 0 in A3. Its first word is then tested.
                    c.A2 = c.SP + 16;
                    c.A3 = 0x0;
                    c.V0 = ps.ReadU16(c.S2);
                    c.V1 = c.S4 + c.V1;
                    c.S4 = c.V1;
                    c.V0 = c.S5 + c.V0;
                    c.S5 = c.V0;
                    c.V1 = c.V1 << 16;
                    c.S1 = (uint)((int)c.V1 >> 16);
                    c.A0 = c.S1;
                    c.V0 = c.V0 << 16;
                    c.S0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ps.ReadU32(c.S7);
                    c.A1 = c.S0;
                    c.RA = 0x801AAF50;
                    Dispatcher.Call(c, m, c.V0);  // jalr $ra, $v0
                    c.A0 = ps.ReadU32(c.SP + 16);
                    // Only the second point, when S3 is 1, with flag 0x8000 set, takes the branch
                    // below. Every other case goes to the bits-0/2 check.
                    c.V0 = c.A0 & 32768;
                    bool checkSides = true;
                    if (c.V0 == 0)
                    {
                        c.S2 = c.S2 + 2;
                        c.V0 = c.A0 & 5;
                    }
                    else
                    {
                        c.S2 = c.S2 + 2;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 0x1;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = c.A0 & 5;
                        }
                        else
                        {
                            checkSides = false;
                            c.V0 = c.A0 & 5;
                            // Bit 0 is required here. A second probe 8 units lower in the second
                            // coordinate fills SP+56. If its bit 0 is clear, the +8 and +12 words
                            // are zeroed and +6 becomes +6 + 4 + the halfword at SP+40, which lies
                            // inside the first probe's buffer.
                            c.V0 = c.A0 & 1;
                            if (c.V0 == 0)
                            {
                                // Each path that does not finish sets V0 to the next counter
                                // value, which the loop end stores in S3.
                                c.V0 = c.S3 + 1;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1;
                                c.A0 = c.S1;
                                c.A1 = c.S0 - 8;
                                c.A2 = c.SP + 56;
                                c.V0 = ps.ReadU32(c.S7);
                                c.A3 = 0x0;
                                c.RA = 0x801AAFA0;
                                Dispatcher.Call(c, m, c.V0);  // jalr $ra, $v0
                                c.V0 = ps.ReadU32(c.SP + 56);
                                c.V0 = c.V0 & 1;
                                if (c.V0 != 0)
                                {
                                    c.V0 = c.S3 + 1;
                                }
                                else
                                {
                                    c.V0 = c.S3 + 1;
                                    c.A1 = 0x80070000;
                                    c.A1 = ps.ReadU32(c.A1 - 15432);
                                    c.A2 = ps.ReadU16(c.SP + 40);
                                    c.A0 = ps.ReadU16(c.A1 + 6);
                                    c.V1 = ps.ReadU32(c.A1 + 52);
                                    c.V0 = 0x1;
                                    ps.WriteU32(c.A1 + 8, 0);
                                    ps.WriteU32(c.A1 + 12, 0);
                                    c.A0 = c.A0 + 4;
                                    c.A0 = c.A0 + c.A2;
                                    c.V1 = c.V1 & c.S6;
                                    ps.WriteU16(c.A1 + 6, (ushort)c.A0);
                                    ps.WriteU32(c.A1 + 52, c.V1);
                                    done = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (checkSides)
                    {
                        // With neither bit 0 nor bit 2 set, the next point is tried. The second
                        // point is skipped here because it was handled above.
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S3 + 1;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1;
                            c.V0 = c.S3 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = 0x1;
                            if (c.V0 == c.V1)
                            {
                                c.V0 = c.S3 + 1;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1;
                                c.V0 = c.A0 & 4;
                                // Bit 2 clears bit 28 and stops without moving the record.
                                if (c.V0 != 0)
                                {
                                    c.V0 = 0x4;
                                    c.A0 = 0x80070000;
                                    c.A0 = ps.ReadU32(c.A0 - 15432);
                                    c.V1 = ps.ReadU32(c.A0 + 52);
                                    c.V1 = c.V1 & c.S6;
                                    ps.WriteU32(c.A0 + 52, c.V1);
                                    done = true;
                                    break;
                                }
                                // Otherwise the same upper probe runs. If it comes back clear,
                                // velocity is zeroed as above and +6 gains only the SP+40
                                // halfword, without the extra 4.
                                c.V0 = 0x4;
                                c.A0 = c.S4 << 16;
                                c.A0 = (uint)((int)c.A0 >> 16);
                                c.A1 = c.S5 << 16;
                                c.A1 = (uint)((int)c.A1 >> 16);
                                c.A1 = c.A1 - 8;
                                c.A2 = c.SP + 56;
                                c.V0 = 0x80040000;
                                c.V0 = ps.ReadU32(c.V0 - 14404);
                                c.A3 = 0x0;
                                c.RA = 0x801AB064;
                                Dispatcher.Call(c, m, c.V0);  // jalr $ra, $v0
                                c.V0 = ps.ReadU32(c.SP + 56);
                                c.V0 = c.V0 & 1;
                                if (c.V0 != 0)
                                {
                                    c.V0 = c.S3 + 1;
                                }
                                else
                                {
                                    c.V0 = c.S3 + 1;
                                    c.A1 = 0x80070000;
                                    c.A1 = ps.ReadU32(c.A1 - 15432);
                                    c.A2 = ps.ReadU16(c.SP + 40);
                                    c.V1 = ps.ReadU16(c.A1 + 6);
                                    c.A0 = ps.ReadU32(c.A1 + 52);
                                    c.V0 = 0x1;
                                    ps.WriteU32(c.A1 + 8, 0);
                                    ps.WriteU32(c.A1 + 12, 0);
                                    c.V1 = c.V1 + c.A2;
                                    c.A0 = c.A0 & c.S6;
                                    ps.WriteU16(c.A1 + 6, (ushort)c.V1);
                                    ps.WriteU32(c.A1 + 52, c.A0);
                                    done = true;
                                    break;
                                }
                            }
                        }
                    }

                    // The counter runs 0–3, and S2 advances four bytes per point, so at most four
                    // pairs are read.
                    c.S3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                } while (c.V0 != 0);
            }

            // This is reached when no branch finished, including the negative-+12 case, and it
            // sets bit 28 (0x10000000) of +52.
            if (!done)
            {
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU32(c.V1 - 15432);
                c.V0 = 0x0;
                c.A0 = ps.ReadU32(c.V1 + 52);
                c.A1 = 0x10000000;
                c.A0 = c.A0 | c.A1;
                ps.WriteU32(c.V1 + 52, c.A0);
            }

            c.RA = ps.ReadU32(c.SP + 128);
            c.S7 = ps.ReadU32(c.SP + 124);
            c.S6 = ps.ReadU32(c.SP + 120);
            c.S5 = ps.ReadU32(c.SP + 116);
            c.S4 = ps.ReadU32(c.SP + 112);
            c.S3 = ps.ReadU32(c.SP + 108);
            c.S2 = ps.ReadU32(c.SP + 104);
            c.S1 = ps.ReadU32(c.SP + 100);
            c.S0 = ps.ReadU32(c.SP + 96);
            c.SP = c.SP + 136;
        }

        /// <summary>
        /// Steps the pointed-to record's +0 by its +8 word, lowers +6 by 3 and probes from the
        /// halfwords at A0. V0 returns 0 when the first probe misses, 1 when the record is resting,
        /// or 0x61, 0x80 or 0xFF depending on two further probes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_UnkCollisionFunc2(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;

            c.SP = c.SP - 72;
            ps.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16;
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU32(c.V1 - 15432);
            c.A3 = 0x0;
            ps.WriteU32(c.SP + 68, c.RA);
            ps.WriteU32(c.SP + 64, c.S2);
            ps.WriteU32(c.SP + 60, c.S1);
            // Only +0 and +6 change here. The +4 and +12 words are left alone.
            c.V0 = ps.ReadU32(c.V1);
            c.A0 = ps.ReadU32(c.V1 + 8);
            c.T0 = ps.ReadU16(c.V1 + 6);
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3;
            ps.WriteU32(c.V1, c.V0);
            ps.WriteU16(c.V1 + 6, (ushort)c.T0);
            c.V1 = ps.ReadU16(c.V1 + 2);
            // The first probe uses +2 plus table[0] and the adjusted +6 plus table[1]. S2 keeps
            // that second coordinate for later.
            c.V0 = ps.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = ps.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14404);
            c.S2 = c.T0;
            c.RA = 0x801AB190;
            Dispatcher.Call(c, m, c.V0);  // jalr $ra, $v0
            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            // If bit 0 is clear, the step and the +3 stay and 0 is returned.
            if (c.V0 == 0)
            {
                c.S0 = c.S0 + 2;
                c.V0 = 0x0;
            }
            else
            {
                c.S0 = c.S0 + 2;
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 - 15432);
                // On a hit, +6 gains the halfword at SP+40 from the probe buffer.
                c.A0 = ps.ReadU16(c.SP + 40);
                c.V1 = ps.ReadU16(c.V0 + 6);
                c.A1 = ps.ReadU32(c.V0 + 8);
                c.V1 = c.V1 + c.A0;
                // A zero +8 word ends here with 1.
                if (c.A1 == 0)
                {
                    ps.WriteU16(c.V0 + 6, (ushort)c.V1);
                    c.V0 = 0x1;
                }
                else
                {
                    ps.WriteU16(c.V0 + 6, (ushort)c.V1);
                    // The sign of +8 decides whether table[2] is subtracted from or added to the
                    // first coordinate.
                    if ((int)c.A1 < 0)
                    {
                        c.V0 = ps.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 - c.V0;
                    }
                    else
                    {
                        c.V0 = ps.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V0 + c.S1;
                    }
                    c.V0 = c.V0 << 16;
                    c.S1 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.S1;
                    c.A2 = c.SP + 16;
                    c.V0 = ps.ReadU16(c.S0);
                    c.A3 = 0x0;
                    // The second coordinate is S2 plus table[3], based on the value before the
                    // SP+40 change. Probes are made at that value -7 and, if needed, +8. S2 then
                    // holds the probe pointer's address.
                    c.S0 = c.S2 + c.V0;
                    c.A1 = c.S0 - 7;
                    c.S2 = 0x80040000;
                    c.S2 = c.S2 - 14404;
                    c.A1 = c.A1 << 16;
                    c.V0 = ps.ReadU32(c.S2);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801AB22C;
                    Dispatcher.Call(c, m, c.V0);  // jalr $ra, $v0
                    c.V1 = ps.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 1;
                    bool pushBack;
                    if (c.V0 == 0)
                    {
                        c.V1 = c.V1 & 32770;
                        c.A0 = c.S1;
                        c.A1 = c.S0 + 8;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A2 = c.SP + 16;
                        c.V0 = ps.ReadU32(c.S2);
                        c.A3 = 0x0;
                        c.RA = 0x801AB28C;
                        Dispatcher.Call(c, m, c.V0);  // jalr $ra, $v0
                        c.V1 = ps.ReadU32(c.SP + 16);
                        c.V0 = c.V1 & 1;
                        // Both probes clear means a push-back with 0x80. If the second probe hits,
                        // the result is 1, or 0x61 when flag 0x8000 is set.
                        if (c.V0 == 0)
                        {
                            c.V1 = c.V1 & 32768;
                            c.V1 = 0x80070000;
                            c.V1 = ps.ReadU32(c.V1 - 15432);
                            c.A0 = ps.ReadU32(c.V1);
                            c.A1 = ps.ReadU32(c.V1 + 8);
                            c.V0 = 0x80;
                            pushBack = true;
                        }
                        else
                        {
                            c.V1 = c.V1 & 32768;
                            if (c.V1 == 0)
                            {
                                c.V0 = 0x1;
                            }
                            else
                            {
                                c.V0 = 0x1;
                                c.V0 = 0x61;
                            }
                            pushBack = false;
                        }
                    }
                    else
                    {
                        c.V1 = c.V1 & 32770;
                        c.V0 = 0x2;
                        // When the first probe hits and its 0x8002 bits equal 2, it is a push-back
                        // with 0xFF. Any other hit returns 0x61.
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 0x61;
                            pushBack = false;
                        }
                        else
                        {
                            c.V0 = 0x61;
                            c.V1 = 0x80070000;
                            c.V1 = ps.ReadU32(c.V1 - 15432);
                            c.A0 = ps.ReadU32(c.V1);
                            c.A1 = ps.ReadU32(c.V1 + 8);
                            c.V0 = 0xFF;
                            pushBack = true;
                        }
                    }

                    // The push-back subtracts the current +8 from +0, which undoes the step from
                    // the start, then zeroes +8. For example, +0 = 1000 and +8 = 40 step to 1040
                    // and are pushed back to 1000.
                    if (pushBack)
                    {
                        ps.WriteU32(c.V1 + 8, 0);
                        c.A0 = c.A0 - c.A1;
                        ps.WriteU32(c.V1, c.A0);
                    }
                }
            }

            c.RA = ps.ReadU32(c.SP + 68);
            c.S2 = ps.ReadU32(c.SP + 64);
            c.S1 = ps.ReadU32(c.SP + 60);
            c.S0 = ps.ReadU32(c.SP + 56);
            c.SP = c.SP + 72;
        }
    }
}
