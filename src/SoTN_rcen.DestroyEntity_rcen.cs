/*
 * Routines that work on 188-byte entity records in emulated memory. Arguments arrive in c.A0–c.A3
 * and results leave in c.V0, and saved registers are spilled to a stack frame taken from c.SP.
 * DestroyEntity_rcen clears one record, first running a dispatched callback when bit 23 of the
 * word at +52 is set. RCEN_DestroyEntitiesFromIndex applies DestroyEntity_rcen to every record
 * from a given index up to a fixed end address. Two routines step a byte-pair frame script using
 * the halfwords at +80, +82 and +86 of an entity. The rest use the record whose address is stored
 * at 2147942400 - 15432: they compare it with the first table record, integrate its 16.16 position
 * words, and probe for collisions through a function pointer at 2147745792 - 14404, then adjust
 * its position, speed words and bit 28 of its +52 flags.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using System;
using System.Runtime.CompilerServices;
using Memory = ZalriVel.Runtime.Memory;
using Dispatch = ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rcen
    {
        /// <summary>
        /// Takes the record address in c.A0 and keeps it in c.S0 across the optional callback. It
        /// then writes zero to 47 consecutive words, so exactly 188 bytes are cleared, matching the
        /// stride RCEN_DestroyEntitiesFromIndex steps by. Only c.RA and c.S0 are restored; other
        /// registers come back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_rcen(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
rcen_801a2074:
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU32(c.S0 + 52);
            // 8388608 is 1 << 23, so only bit 23 of the +52 word decides whether the callback
            // runs.
            c.V1 = 8388608;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.V0 = 2147745792;
                // The callback address is read from memory on every call, and the record's +100
                // word is its only argument.
                c.V0 = mem.ReadU32(c.V0 - 14412);
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.RA = 2149202108;
                Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            // A0 walks the record, V1 counts written words and A1 is the limit of 47.
            c.A1 = 47;
            c.V1 = 0;
rcen_801a20a0:
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, (uint)(0));
            c.V1 = c.V1 + 1;
            // The signed test continues while the count is below 47, so the loop body runs for
            // counts 0 through 46, 47 writes in all.
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.A0 + 4;
                goto rcen_801a20a0;
            }
            // Leaves A0 at record + 188; nothing below reads it.
            c.A0 = c.A0 + 4;
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
        /// <summary>
        /// Takes a record index in the low 16 bits of c.A0 and destroys records from base + 188 *
        /// index up to, but not including, 2148007936 - 4324, stepping 188 bytes at a time. If the
        /// start is not below that end, nothing is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_DestroyEntitiesFromIndex(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
rcen_801a16b8:
            c.SP = c.SP - 32;
            // Shift left then arithmetic right sign-extends the low halfword, so 0xFFFF becomes
            // -1.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)unchecked((int)c.A0 >> 16);
            // Multiplies by 188 with shifts: ((a*2)+a)*16 = 48a, minus a gives 47a, times 4 gives
            // 188a; index 3 yields 564.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400;
            // Table base; the distance routines below read this record's halfwords at +2 and +6 as
            // 13274 and 13278.
            c.V1 = c.V1 + 13272;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.V0 + c.V1;
            c.V1 = 2148007936;
            c.V1 = c.V1 - 4324;
            // Unsigned address compare against the end of the table.
            c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
            mem.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0)
            {
                // S1 is saved on both branches so the shared exit can restore it.
                mem.WriteU32(c.SP + 20, c.S1);
                goto rcen_801a172c;
            }
            mem.WriteU32(c.SP + 20, c.S1);
            // S1 holds the end address across calls; DestroyEntity_rcen does not write S1 itself.
            c.S1 = c.V1;
rcen_801a1708:
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149202244;
            DestroyEntity_rcen(c, m);
            // The start was already checked against the end, so the loop tests only after each
            // record.
            c.S0 = c.S0 + 188;
            c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto rcen_801a1708;
            }
rcen_801a172c:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
        /// <summary>
        /// Reads the halfword at +50 of the record in c.A0; zero means there is nothing to mark and
        /// returns at once. Otherwise value - 1 is a bit number in the word array at 2148073472 +
        /// 29736, and that bit is set by read-modify-write. For example, 37 gives bit 36, word
        /// index 36 &gt;&gt; 5 = 1 (byte offset 4) and bit 36 &amp; 31 = 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_PreventEntityFromRespawning(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
            c.A0 = mem.ReadU16(c.A0 + 50);
            if (c.A0 == 0)
            {
                c.A0 = c.A0 - 1;
                return;
            }
            c.A0 = c.A0 - 1;
            c.V1 = c.A0 >> 5;
            // The word index stays within 16 bits; the largest stored value, 65535, gives index
            // 2047.
            c.V1 = c.V1 & 65535;
            c.V0 = 2148073472;
            c.V0 = c.V0 + 29736;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 & 31;
            c.V0 = 1;
            c.A1 = mem.ReadU32(c.V1 + 0);
            c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
            c.V0 = c.V0 | c.A1;
            mem.WriteU32(c.V1 + 0, c.V0);
            return;
        }
        /// <summary>
        /// c.A0 points at a script of (duration, frame) byte pairs and c.A1 at the entity. The
        /// entity's +80 holds the next pair index, +82 a signed countdown and +86 the current frame
        /// byte. c.V0 returns 1 while counting down, 129 when a pair was loaded, and 0 on a wrap to
        /// the start. It also returns 0, changing nothing, when the next duration byte is 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_AnimateEntity(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
rcen_801a3990:
            c.A3 = 0;
            c.V0 = mem.ReadU16(c.A1 + 80);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82);
            // Pairs are two bytes, so the index is doubled and kept to 16 bits: index 3 gives byte
            // offset 6.
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 & 65535;
            // Any nonzero countdown, negative included, just counts down.
            if (c.V1 != 0)
            {
                c.A2 = c.A0 + c.V0;
                goto rcen_801a39ec;
            }
            c.A2 = c.A0 + c.V0;
            c.V1 = mem.ReadU8(c.A2 + 0);
            // A zero duration byte ends the script and restarts it from the first pair.
            if (c.V1 == 0)
            {
                c.V0 = 255;
                goto rcen_801a3a34;
            }
            c.V0 = 255;
            // A 255 duration byte halts without touching the entity.
            if (c.V1 != c.V0)
            {
                c.A3 = 128;
                goto rcen_801a3a04;
            }
            c.A3 = 128;
            c.V0 = 0;
            goto rcen_801a3aa0;
rcen_801a3a04:
            c.V0 = mem.ReadU8(c.A2 + 0);
            c.A2 = c.A2 + 1;
            mem.WriteU16(c.A1 + 82, (ushort)(c.V0));
            c.V1 = mem.ReadU8(c.A2 + 0);
            c.V0 = mem.ReadU16(c.A1 + 80);
            c.A2 = c.A2 + 1;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 80, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 86, (ushort)(c.V1));
            // The freshly loaded pair is counted down on the same call, so duration 5 leaves 4.
            goto rcen_801a39f8;
rcen_801a3a34:
            c.A2 = c.A0;
            mem.WriteU16(c.A1 + 80, (ushort)(0));
            mem.WriteU16(c.A1 + 82, (ushort)(0));
            c.V1 = mem.ReadU8(c.A2 + 0);
            c.V0 = 0;
            mem.WriteU16(c.A1 + 82, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.A1 + 80);
            c.A0 = mem.ReadU8(c.A2 + 1);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.A1 + 80, (ushort)(c.V1));
            mem.WriteU16(c.A1 + 86, (ushort)(c.A0));
            return;
rcen_801a39ec:
rcen_801a39f8:
            c.V1 = mem.ReadU16(c.A1 + 82);
            // A3 is 0 when coming straight from the countdown test and 128 from the load path,
            // giving returns of 1 or 129.
            c.V0 = c.A3 | 1;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.A1 + 82, (ushort)(c.V1));
            // Rewrites +86 from the frame byte of the pair just before the current index.
            c.V1 = mem.ReadU8(c.A2 - 1);
            c.V0 = c.V0 & 255;
            mem.WriteU16(c.A1 + 86, (ushort)(c.V1));
rcen_801a3aa0:
            return;
        }
        /// <summary>
        /// Steps the same script format as RCEN_AnimateEntity, script in c.A0 and entity in c.A1,
        /// but each loaded duration gets the byte at +187 added. That byte is refreshed only on a
        /// wrap: the value returned by the routine at 2149188716 is scaled by the low byte of c.A2
        /// over 256. Return codes match RCEN_AnimateEntity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A3A6C_rcen(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
rcen_801a3a6c:
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            // S0 holds the entity, S1 the script cursor and S2 the scale, all kept in saved
            // registers because the wrap path makes a call.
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
                goto rcen_801a3aec;
            }
            c.S2 = c.A2;
            c.V1 = mem.ReadU8(c.S1 + 0);
            if (c.V1 == 0)
            {
                c.V0 = 255;
                goto rcen_801a3acc;
            }
            c.V0 = 255;
            if (c.V1 != c.V0)
            {
                c.A1 = 128;
                goto rcen_801a3b2c;
            }
            c.A1 = 128;
            c.V0 = 0;
            goto rcen_801a3bb8;
rcen_801a3acc:
            c.S1 = c.A0;
            mem.WriteU16(c.S0 + 80, (ushort)(0));
            mem.WriteU16(c.S0 + 82, (ushort)(0));
            c.RA = 2149202700;
            Dispatch.Dispatcher.Call(c, m, 2149188716);
            c.V1 = c.S2 & 255;
            {
                // Signed 64-bit product with only LO kept, then an arithmetic shift by 8: scale 64
                // and a result of 200 give 12800 >> 8 = 50, truncated to a byte at +187.
                long HI_LO = (long)(int)c.V1 * (int)c.V0;
                c.LO = (uint)HI_LO;
                c.HI = (uint)((ulong)HI_LO >> 32);
            }
            c.V0 = c.LO;
            c.V0 = (uint)unchecked((int)c.V0 >> 8);
            mem.WriteU8(c.S0 + 187, (byte)(c.V0));
            c.V1 = mem.ReadU8(c.S1 + 0);
            c.A0 = mem.ReadU8(c.S0 + 187);
            c.V0 = 0;
            // Durations become script byte plus the +187 byte, so 5 with 50 stored yields 55; the
            // largest sum, 510, fits the halfword.
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S0 + 82, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.S0 + 80);
            c.A0 = mem.ReadU8(c.S1 + 1);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S0 + 80, (ushort)(c.V1));
            mem.WriteU16(c.S0 + 86, (ushort)(c.A0));
            goto rcen_801a3bb8;
rcen_801a3aec:
            c.V1 = mem.ReadU16(c.S0 + 82);
            c.V0 = c.A1 | 1;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.S0 + 82, (ushort)(c.V1));
            c.V1 = mem.ReadU8(c.S1 - 1);
            c.V0 = c.V0 & 255;
            mem.WriteU16(c.S0 + 86, (ushort)(c.V1));
            goto rcen_801a3bb8;
rcen_801a3b2c:
            c.V0 = mem.ReadU8(c.S1 + 0);
            c.S1 = c.S1 + 1;
            c.V1 = mem.ReadU8(c.S0 + 187);
            // The load path adds the same +187 byte, then shares the countdown step below.
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S0 + 82, (ushort)(c.V0));
            c.V1 = mem.ReadU8(c.S1 + 0);
            c.V0 = mem.ReadU16(c.S0 + 80);
            c.S1 = c.S1 + 1;
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 80, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 86, (ushort)(c.V1));
            goto rcen_801a3aec;
rcen_801a3bb8:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
        /// <summary>
        /// Returns in c.V0 the absolute difference between the +2 halfword of the record pointed to
        /// by the word at 2147942400 - 15432 and the +2 halfword of the first table record. The
        /// subtraction wraps modulo 65536, its sign is taken from bit 15, and the result is
        /// sign-extended: 10 and 30 give -20, returned as 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_GetDistanceToPlayerX(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU16(c.V0 + 2);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13274);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 16;
            // Shifting left by 16 moves bit 15 into the sign position for the test.
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.V1;
                goto rcen_801a3bf0;
            }
            c.A0 = c.V1;
            c.A0 = 0 - c.V1;
rcen_801a3bf0:
            c.V0 = c.A0 << 16;
            c.V0 = (uint)unchecked((int)c.V0 >> 16);
            return;
        }
        /// <summary>
        /// Same comparison on the +6 halfwords, but both are sign-extended first, so the
        /// subtraction runs in 32 bits: -100 and 50 give 150.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A3BC0(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            return;
        }
        /// <summary>
        /// Returns a two-bit code in c.V0. Bit 0 is set when the first table record's +2 halfword
        /// is below the pointed record's, and bit 1 when the same holds for +6. All compares are
        /// signed, so a first record at (10, 50) against (20, 40) gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_GetSideToPlayer(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2);
            c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.A1;
                goto rcen_801a3c38;
            }
            c.A0 = c.A1;
            c.A0 = c.A1 | 2;
rcen_801a3c38:
            c.V0 = c.A0;
            return;
        }
        /// <summary>
        /// Adds the +8 word to the +0 word and the +12 word to the +4 word of the pointed record.
        /// On the little-endian target, the +2 and +6 halfwords used elsewhere are the upper halves
        /// of these words, so 65536 in +8 moves +2 by 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A3C38(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU32(c.V0 + 0);
            c.A1 = mem.ReadU32(c.V0 + 8);
            c.A0 = mem.ReadU32(c.V0 + 4);
            c.A2 = mem.ReadU32(c.V0 + 12);
            c.V1 = c.V1 + c.A1;
            c.A0 = c.A0 + c.A2;
            mem.WriteU32(c.V0 + 0, c.V1);
            mem.WriteU32(c.V0 + 4, c.A0);
            return;
        }
        /// <summary>
        /// Adds 16384 to the pointed record's +12 word unless it already exceeds 393215 (327680 |
        /// 65535) as a signed value. 327680 becomes 344064, and the step can produce at most 393215
        /// + 16384 = 409599.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_FallEntity(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15432);
            c.V0 = 327680;
            c.V1 = mem.ReadU32(c.A0 + 12);
            c.V0 = c.V0 | 65535;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.V1 + 16384;
                goto rcen_801a3cf0;
            }
            c.V0 = c.V1 + 16384;
            mem.WriteU32(c.A0 + 12, c.V0);
rcen_801a3cf0:
            return;
        }
        /// <summary>
        /// c.A0 points at four (x, y) halfword offset pairs, added cumulatively to the pointed
        /// record's +2 and +6 halfwords. After the two motion steps, each accumulated point is
        /// probed unless the +12 word is negative; results land at SP+16, with a halfword at SP+40.
        /// A qualifying hit zeroes +8 and +12, shifts +6 by the SP+40 halfword, clears bit 28 of
        /// +52 and returns 1. With no hit, bit 28 is set and 0 returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_UnkCollisionFunc3(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
rcen_801a3cf4:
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
            c.RA = 2149203140;
            func_801A3C38(c, m);
            c.RA = 2149203148;
            RCEN_FallEntity(c, m);
            c.A1 = 2147942400;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.V0 = mem.ReadU32(c.A1 + 12);
            // A negative +12 word skips every probe and goes straight to setting bit 28.
            if ((int)c.V0 < 0)
            {
                goto rcen_801a4014;
            }
            c.S3 = 0;
            c.S7 = 2147745792;
            c.S7 = c.S7 - 14404;
            c.S6 = 4026466304;
            // 4026466304 | 65535 is 4026531839, every bit except bit 28, matching the 268435456 (1
            // << 28) set at the exit.
            c.S6 = c.S6 | 65535;
            // S4 and S5 start at the record's +2 and +6 halfwords and accumulate the offsets, each
            // sign-extended per probe.
            c.S4 = mem.ReadU16(c.A1 + 2);
            c.S5 = mem.ReadU16(c.A1 + 6);
rcen_801a3d58:
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU16(c.S2);
            // S2 moves 2 bytes before and 2 after reading y, so it advances 4 bytes per pair.
            c.S2 = c.S2 + 2;
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = mem.ReadU16(c.S2 + 0);
            c.V1 = c.S4 + c.V1;
            c.S4 = c.V1;
            c.V0 = c.S5 + c.V0;
            c.S5 = c.V0;
            c.V1 = c.V1 << 16;
            c.S1 = (uint)unchecked((int)c.V1 >> 16);
            c.A0 = c.S1;
            c.V0 = c.V0 << 16;
            c.S0 = (uint)unchecked((int)c.V0 >> 16);
            c.V0 = mem.ReadU32(c.S7 + 0);
            c.A1 = c.S0;
            c.RA = 2149203276;
            // Probes with A0 = x, A1 = y, A2 = SP+16 and A3 = 0 through the pointer at 2147745792
            // - 14404.
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = mem.ReadU32(c.SP + 16);
            // With bit 15 set, only the second point (S3 == 1) gets special handling; other points
            // fall through to the bit 0 or 2 test.
            c.V0 = c.A0 & 32768;
            if (c.V0 == 0)
            {
                c.S2 = c.S2 + 2;
                goto rcen_801a3dc0;
            }
            c.S2 = c.S2 + 2;
            c.V0 = c.S3 << 16;
            c.V0 = (uint)unchecked((int)c.V0 >> 16);
            c.V1 = 1;
            if (c.V0 != c.V1)
            {
                c.V0 = c.A0 & 5;
                goto rcen_801a3d98;
            }
            c.V0 = c.A0 & 5;
            // At the second point, a bit-15 result counts only when bit 0 is also set.
            c.V0 = c.A0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = c.S3 + 1;
                goto rcen_801a4004;
            }
            c.V0 = c.S3 + 1;
            c.A0 = c.S1;
            // Probes 8 above the point; bit 0 set in that result rejects the snap and moves on.
            c.A1 = c.S0 - 8;
            c.A2 = c.SP + 56;
            c.V0 = mem.ReadU32(c.S7 + 0);
            c.A3 = 0;
            c.RA = 2149203356;
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 56);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = c.S3 + 1;
                goto rcen_801a4004;
            }
            c.V0 = c.S3 + 1;
            c.A1 = 2147942400;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.A2 = mem.ReadU16(c.SP + 40);
            c.A0 = mem.ReadU16(c.A1 + 6);
            c.V1 = mem.ReadU32(c.A1 + 52);
            c.V0 = 1;
            mem.WriteU32(c.A1 + 8, (uint)(0));
            mem.WriteU32(c.A1 + 12, (uint)(0));
            // This snap adds 4 plus the SP+40 halfword to +6.
            c.A0 = c.A0 + 4;
            c.A0 = c.A0 + c.A2;
            c.V1 = c.V1 & c.S6;
            mem.WriteU16(c.A1 + 6, (ushort)(c.A0));
            mem.WriteU32(c.A1 + 52, c.V1);
            goto rcen_801a4010;
rcen_801a3dc0:
            c.V0 = c.A0 & 5;
rcen_801a3d98:
            if (c.V0 == 0)
            {
                c.V0 = c.S3 + 1;
                goto rcen_801a4004;
            }
            c.V0 = c.S3 + 1;
            c.V0 = c.S3 << 16;
            c.V0 = (uint)unchecked((int)c.V0 >> 16);
            c.V1 = 1;
            // The second point never snaps through this path.
            if (c.V0 == c.V1)
            {
                c.V0 = c.S3 + 1;
                goto rcen_801a4004;
            }
            c.V0 = c.S3 + 1;
            c.V0 = c.A0 & 4;
            // A bit-2 result only clears bit 28 and returns 4, leaving position and speed alone.
            if (c.V0 != 0)
            {
                c.V0 = 4;
                c.A0 = 2147942400;
                c.A0 = mem.ReadU32(c.A0 - 15432);
                c.V1 = mem.ReadU32(c.A0 + 52);
                c.V1 = c.V1 & c.S6;
                mem.WriteU32(c.A0 + 52, c.V1);
                goto rcen_801a4010;
            }
            c.V0 = 4;
            c.A0 = c.S4 << 16;
            c.A0 = (uint)unchecked((int)c.A0 >> 16);
            c.A1 = c.S5 << 16;
            c.A1 = (uint)unchecked((int)c.A1 >> 16);
            c.A1 = c.A1 - 8;
            c.A2 = c.SP + 56;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            c.RA = 2149203552;
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 56);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = c.S3 + 1;
                goto rcen_801a4004;
            }
            c.V0 = c.S3 + 1;
            c.A1 = 2147942400;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.A2 = mem.ReadU16(c.SP + 40);
            c.V1 = mem.ReadU16(c.A1 + 6);
            c.A0 = mem.ReadU32(c.A1 + 52);
            c.V0 = 1;
            mem.WriteU32(c.A1 + 8, (uint)(0));
            mem.WriteU32(c.A1 + 12, (uint)(0));
            // This snap adds the SP+40 halfword without the extra 4.
            c.V1 = c.V1 + c.A2;
            c.A0 = c.A0 & c.S6;
            mem.WriteU16(c.A1 + 6, (ushort)(c.V1));
            mem.WriteU32(c.A1 + 52, c.A0);
            goto rcen_801a4010;
rcen_801a4004:
            c.S3 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)unchecked((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto rcen_801a3d58;
            }
rcen_801a4014:
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = 0;
            c.A0 = mem.ReadU32(c.V1 + 52);
            c.A1 = 268435456;
            c.A0 = c.A0 | c.A1;
            mem.WriteU32(c.V1 + 52, c.A0);
rcen_801a4010:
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
            return;
        }
        /// <summary>
        /// c.A0 points at four halfwords (dx0, dy0, dx1, dy1). The routine adds the +8 word to the
        /// +0 word and 3 to the +6 halfword of the pointed record. It then probes at (+2 + dx0, new
        /// +6 + dy0) and returns 0 if bit 0 of the result is clear. Otherwise +6 is moved by the
        /// SP+40 halfword, and if +8 is nonzero, side probes decide among returns 1, 97, 128 and
        /// 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_UnkCollisionFunc2(CpuContext c, Memory.IMemory m)
        {
            Memory.PSMemory mem = (Memory.PSMemory)m;
rcen_801a3e40:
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
            c.V0 = mem.ReadU32(c.V1 + 0);
            c.A0 = mem.ReadU32(c.V1 + 8);
            c.T0 = mem.ReadU16(c.V1 + 6);
            c.V0 = c.V0 + c.A0;
            // The +3 is written to +6 before the first probe, so the probe uses the shifted
            // height.
            c.T0 = c.T0 + 3;
            mem.WriteU32(c.V1 + 0, c.V0);
            mem.WriteU16(c.V1 + 6, (ushort)(c.T0));
            c.V1 = mem.ReadU16(c.V1 + 2);
            c.V0 = mem.ReadU16(c.S0 + 0);
            c.S0 = c.S0 + 2;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = mem.ReadU16(c.S0 + 0);
            c.A0 = (uint)unchecked((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)unchecked((int)c.A1 >> 16);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            // S2 keeps the first probe's y as the reference for later probes.
            c.S2 = c.T0;
            c.RA = 2149203852;
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.S0 = c.S0 + 2;
                goto rcen_801a3fdc;
            }
            c.S0 = c.S0 + 2;
            c.V0 = 0;
            goto rcen_801a4138;
rcen_801a3fdc:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A0 = mem.ReadU16(c.SP + 40);
            c.V1 = mem.ReadU16(c.V0 + 6);
            c.A1 = mem.ReadU32(c.V0 + 8);
            c.V1 = c.V1 + c.A0;
            // A zero +8 word returns 1 after the height adjustment, with no side probes.
            if (c.A1 == 0)
            {
                mem.WriteU16(c.V0 + 6, (ushort)(c.V1));
                goto rcen_801a4114;
            }
            mem.WriteU16(c.V0 + 6, (ushort)(c.V1));
            // The sign of +8 chooses whether dx1 is subtracted from or added to the probe x.
            if ((int)c.A1 < 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 2;
                c.V0 = c.S1 - c.V0;
                goto rcen_801a40b0;
            }
            c.V0 = mem.ReadU16(c.S0 + 0);
            c.S0 = c.S0 + 2;
            c.V0 = c.V0 + c.S1;
rcen_801a40b0:
            c.V0 = c.V0 << 16;
            c.S1 = (uint)unchecked((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16;
            c.V0 = mem.ReadU16(c.S0 + 0);
            c.A3 = 0;
            c.S0 = c.S2 + c.V0;
            // The second probe is 7 above S2 + dy1.
            c.A1 = c.S0 - 7;
            c.S2 = 2147745792;
            c.S2 = c.S2 - 14404;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S2 + 0);
            c.A1 = (uint)unchecked((int)c.A1 >> 16);
            c.RA = 2149204008;
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V1 & 1;
            if (c.V0 == 0)
            {
                c.V1 = c.V1 & 32770;
                goto rcen_801a4110;
            }
            c.V1 = c.V1 & 32770;
            c.V0 = 2;
            // 32770 is 32768 | 2. A result other than exactly bit 1 (bit 15 clear) returns 97;
            // exactly bit 1 undoes the x step and returns 255.
            if (c.V1 != c.V0)
            {
                c.V0 = 97;
                goto rcen_801a4138;
            }
            c.V0 = 97;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.A0 = mem.ReadU32(c.V1 + 0);
            c.A1 = mem.ReadU32(c.V1 + 8);
            c.V0 = 255;
            goto rcen_801a4128;
rcen_801a4110:
            c.A0 = c.S1;
            // The third probe uses the same x, 8 below S2 + dy1.
            c.A1 = c.S0 + 8;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)unchecked((int)c.A1 >> 16);
            c.A2 = c.SP + 16;
            c.V0 = mem.ReadU32(c.S2 + 0);
            c.A3 = 0;
            c.RA = 2149204104;
            Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V1 & 1;
            if (c.V0 == 0)
            {
                c.V1 = c.V1 & 32768;
                goto rcen_801a4178;
            }
            c.V1 = c.V1 & 32768;
            // A bit-0 hit returns 1 without bit 15 and 97 with it.
            if (c.V1 == 0)
            {
                c.V0 = 1;
                goto rcen_801a4138;
            }
            c.V0 = 1;
            c.V0 = 97;
            goto rcen_801a4138;
rcen_801a4178:
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.A0 = mem.ReadU32(c.V1 + 0);
            c.A1 = mem.ReadU32(c.V1 + 8);
            c.V0 = 128;
rcen_801a4128:
            mem.WriteU32(c.V1 + 8, (uint)(0));
            // Subtracting +8 from +0 restores the x this call added, and +8 is left zero.
            c.A0 = c.A0 - c.A1;
            mem.WriteU32(c.V1 + 0, c.A0);
            goto rcen_801a4138;
rcen_801a4114:
            c.V0 = 1;
rcen_801a4138:
            c.RA = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 72;
            return;
        }
    }
}
