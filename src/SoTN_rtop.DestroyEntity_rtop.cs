/*
 * Helpers that work on fixed-size 188-byte records in memory through a CpuContext register file
 * and a PSMemory view. Arguments arrive in A0–A2 and results leave in V0. Each method that calls
 * others first takes a stack frame from SP, saves S registers and RA in it, and restores them
 * before returning. Several methods act on the record whose address is stored in the word at
 * 0x80070000 - 0x3C48, or compare it with the first slot of the record array at 0x800733D8. The
 * collision helpers call MoveEntity_rtop and FallEntity_rtop first, then probe points through the
 * function pointer at 0x80040000 - 0x3844 via Dispatcher.Call, and correct position, the +8/+12
 * words and a flag bit from the results; the animation helpers step a frame index and countdown
 * stored in the record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rtop
{
    /// <summary>
    /// Zeroes the 188-byte record at A0. When bit 0x800000 of its +52 word is set, it first calls
    /// the function pointer stored at 0x80040000 - 0x384C with the record's +100 word as argument,
    /// so that call still sees the record's contents. S0 keeps the record address across the call
    /// because A0 is overwritten with the argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        // The 24-byte frame holds S0 at +16 and RA at +20; RA must be saved because it is
        // overwritten before the dispatched call.
        c.SP = unchecked(c.SP - 24u);
        _.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        _.WriteU32(c.SP + 20u, c.RA);
        c.V0 = _.ReadU32(c.S0 + 52u);
        c.V1 = unchecked((uint)0x800000);
        c.V0 &= c.V1;
        if (c.V0 != 0)
        {
        c.V0 = unchecked(0x80040000u);
        c.V0 = _.ReadU32(c.V0 - 0x384Cu);
        c.A0 = _.ReadU32(c.S0 + 100u);
        c.RA = unchecked(0x801A5944u);
        Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = unchecked((uint)47);
        c.V1 = unchecked((uint)0);
        // Writes one zero word per pass and tests the counter after the write, so V1 takes the
        // values 0..46: 47 words, or 188 bytes, the same stride DestroyEntitiesFromIndex_rtop
        // steps by.
        while (true)
        {
        Interrupts.Poll(c, m);
        _.WriteU32(c.A0, unchecked((uint)0));
        c.V1 = unchecked(c.V1 + 1u);
        c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0) break;
        c.A0 = unchecked(c.A0 + 4u);
        }
        c.A0 = unchecked(c.A0 + 4u);
        c.RA = _.ReadU32(c.SP + 20u);
        c.S0 = _.ReadU32(c.SP + 16u);
        c.SP = unchecked(c.SP + 24u);
    }

    /// <summary>
    /// Clears every record from index A0 to the end of the array at 0x800733D8 by calling
    /// DestroyEntity_rtop on each 188-byte slot. The end address 0x8007EF1C lies 47940 bytes, or
    /// 255 slots, past the base, so index 0 clears all 255 and an index of 255 or more clears none.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntitiesFromIndex_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        c.SP = unchecked(c.SP - 32u);
        // Sign-extends the low 16 bits of the index, then builds index * 188 from shifts as ((3i
        // << 4) - i) << 2. Example: i = 3 gives ((9 << 4) - 3) << 2 = 564.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = unchecked(0x80070000u);
        c.V1 = unchecked(c.V1 + 13272u);
        _.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.V0 + c.V1;
        c.V1 = unchecked(0x80080000u);
        c.V1 = unchecked(c.V1 - 4324u);
        c.V0 = (uint)(((uint)c.S0 < (uint)c.V1) ? 1 : 0);
        _.WriteU32(c.SP + 24u, c.RA);
        // The loop runs only when the start address is below the end; S1 is saved on both branches
        // so the shared epilogue can restore it.
        if (c.V0 != 0)
        {
        _.WriteU32(c.SP + 20u, c.S1);
        // S0 and S1 carry the cursor and the end across each call; DestroyEntity_rtop restores S0
        // and itself writes only V and A registers besides it.
        c.S1 = c.V1;
        do
        {
        Interrupts.Poll(c, m);
        c.A0 = c.S0;
        c.RA = unchecked(0x801A59CCu);
        DestroyEntity_rtop(c, m);
        c.S0 = unchecked(c.S0 + 188u);
        c.V0 = (uint)(((uint)c.S0 < (uint)c.S1) ? 1 : 0);
        } while (c.V0 != 0);
        }
        else
        {
        _.WriteU32(c.SP + 20u, c.S1);
        }
        c.RA = _.ReadU32(c.SP + 24u);
        c.S1 = _.ReadU32(c.SP + 20u);
        c.S0 = _.ReadU32(c.SP + 16u);
        c.SP = unchecked(c.SP + 32u);
    }

    /// <summary>
    /// Sets one bit in a bitmap at 0x80097428, chosen by the record's +50 halfword minus one: the
    /// value &gt;&gt; 5 picks the 32-bit word and the low five bits pick the bit. Example: 40 gives
    /// 39, word 1 (0x8009742C), bit 7. A value of 0 writes nothing and only leaves A0 as
    /// 0xFFFFFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PreventEntityFromRespawning_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        c.A0 = _.ReadU16(c.A0 + 50u);
        if (c.A0 != 0)
        {
        c.A0 = unchecked(c.A0 - 1u);
        c.V1 = unchecked(c.A0 >> 5);
        // The word index is at most 2047, since the halfword minus one is at most 65534.
        c.V1 = unchecked(c.V1 & (uint)65535);
        c.V0 = unchecked(0x80090000u);
        c.V0 = unchecked(c.V0 + 29736u);
        c.V1 = unchecked(c.V1 << 2);
        c.V1 = unchecked(c.V1 + c.V0);
        c.A0 = unchecked(c.A0 & (uint)31);
        c.V0 = unchecked((uint)1);
        c.A1 = _.ReadU32(c.V1);
        c.V0 = unchecked(c.V0 << ((int)c.A0 & 31));
        c.V0 = unchecked(c.V0 | c.A1);
        _.WriteU32(c.V1, c.V0);
        } else {
        c.A0 = unchecked(c.A0 - 1u);
        }
    }

    /// <summary>
    /// Steps an animation for the record at A1 through a table at A0 of two-byte entries, each a
    /// duration byte followed by a value byte. +80 is the entry index, +82 the remaining count, and
    /// +86 receives the current entry's value byte. V0 returns 1 while a count was still running
    /// and 129 when a new entry was loaded. It returns 0 when a zero duration wrapped back to entry
    /// 0, or when a duration of 255 was met, in which case the record is left untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AnimateEntity_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        c.A3 = unchecked(0u);
        c.V0 = _.ReadU16(c.A1 + 80u);
        c.V1 = (uint)(short)_.ReadU16(c.A1 + 82u);
        // Index * 2 is the byte offset of the entry; the mask keeps it within 16 bits.
        c.V0 = unchecked(c.V0 << 1);
        c.V0 = unchecked(c.V0 & (uint)65535);
        // Because the index was advanced when its entry was loaded, A2 here points at the next
        // entry, and the tail's read at A2 - 1 fetches the value byte of the current one.
        if (c.V1 != 0)
        {
        c.A2 = unchecked(c.A0 + c.V0);
        }
        else
        {
        c.A2 = unchecked(c.A0 + c.V0);
        c.V1 = _.ReadU8(c.A2);
        c.V0 = unchecked((uint)255);
        if (c.V1 == 0)
        {
        // A zero duration ends the table: entry 0 is loaded, the index becomes 1, and the method
        // returns 0 without decrementing the new count.
        c.A2 = unchecked(c.A0);
        _.WriteU16(c.A1 + 80u, unchecked((ushort)(uint)(0)));
        _.WriteU16(c.A1 + 82u, unchecked((ushort)(uint)(0)));
        c.V1 = _.ReadU8(c.A2);
        c.V0 = unchecked(0u);
        _.WriteU16(c.A1 + 82u, (ushort)c.V1);
        c.V1 = _.ReadU16(c.A1 + 80u);
        c.A0 = _.ReadU8(c.A2 + 1u);
        c.V1 = unchecked(c.V1 + 1u);
        _.WriteU16(c.A1 + 80u, (ushort)c.V1);
        _.WriteU16(c.A1 + 86u, (ushort)c.A0);
        return;
        }
        // A duration of 255 writes nothing and returns 0, so every later call returns 0 as well
        // until +80 or +82 is changed.
        if (c.V1 == c.V0)
        {
        c.A3 = unchecked(128u);
        c.V0 = unchecked(0u);
        return;
        }
        // A3 = 128 records that a new entry was loaded; it becomes bit 7 of the result.
        c.A3 = unchecked(128u);
        c.V0 = _.ReadU8(c.A2);
        c.A2 = unchecked(c.A2 + 1u);
        _.WriteU16(c.A1 + 82u, (ushort)c.V0);
        c.V1 = _.ReadU8(c.A2);
        c.V0 = _.ReadU16(c.A1 + 80u);
        c.A2 = unchecked(c.A2 + 1u);
        c.V0 = unchecked(c.V0 + 1u);
        _.WriteU16(c.A1 + 80u, (ushort)c.V0);
        _.WriteU16(c.A1 + 86u, (ushort)c.V1);
        }
        // Shared tail: count down by one and return A3 | 1. Example: table {4, 10, ...} with +80 =
        // 0 and +82 = 0 loads count 4 and value 10 and sets the index to 1. It then leaves the
        // count at 3 and returns 129; the next call leaves 2 and returns 1.
        c.V1 = _.ReadU16(c.A1 + 82u);
        c.V0 = unchecked(c.A3 | 1u);
        c.V1 = unchecked(c.V1 - 1u);
        _.WriteU16(c.A1 + 82u, (ushort)c.V1);
        c.V1 = _.ReadU8(c.A2 - 1u);
        c.V0 = unchecked(c.V0 & (uint)255);
        _.WriteU16(c.A1 + 86u, (ushort)c.V1);
    }

    /// <summary>
    /// Steps through the table exactly as AnimateEntity_rtop does, but adds the byte at +187 of the
    /// record to every entry's duration. That byte is recomputed only when the table wraps: the
    /// value Random_rtop leaves in V0 is multiplied by the low byte of A2 and shifted right by 8.
    /// Return values match AnimateEntity_rtop: 0 on a wrap or on 255, 129 on a new entry, 1
    /// otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkAnimFunc_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        c.SP = unchecked(c.SP - 32u);
        _.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        _.WriteU32(c.SP + 28u, c.RA);
        _.WriteU32(c.SP + 24u, c.S2);
        _.WriteU32(c.SP + 20u, c.S1);
        c.V0 = _.ReadU16(c.S0 + 80u);
        // A1 is reused as the 128 flag that becomes bit 7 of V0, and A2 is copied to S2 so that it
        // survives the call to Random_rtop.
        c.A1 = unchecked(0u);
        c.V0 = unchecked(c.V0 << 1);
        c.V0 = unchecked(c.V0 & (uint)65535);
        c.S1 = unchecked(c.A0 + c.V0);
        c.V0 = (uint)(short)_.ReadU16(c.S0 + 82u);
        // countDown is false on the two paths that return 0 without decrementing the count.
        bool countDown = true;
        if (c.V0 != 0)
        {
        c.S2 = unchecked(c.A2);
        }
        else
        {
        c.S2 = unchecked(c.A2);
        c.V1 = _.ReadU8(c.S1);
        c.V0 = unchecked((uint)255);
        if (c.V1 == 0)
        {
        countDown = false;
        c.S1 = unchecked(c.A0);
        _.WriteU16(c.S0 + 80u, unchecked((ushort)(uint)(0)));
        _.WriteU16(c.S0 + 82u, unchecked((ushort)(uint)(0)));
        c.RA = unchecked(0x801A5B94u);
        Random_rtop(c, m);
        c.V1 = unchecked(c.S2 & (uint)255);
        {
            // Signed product into LO/HI, of which only LO is used. Example: an A2 low byte of 64
            // and V0 of 200 give 12800, and >> 8 gives 50, stored at +187. A result above 255
            // keeps only its low byte.
            long _mul = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)_mul;
            c.HI = (uint)(_mul >> 32);
        }
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        _.WriteU8(c.S0 + 187u, unchecked((byte)c.V0));
        c.V1 = _.ReadU8(c.S1);
        c.A0 = _.ReadU8(c.S0 + 187u);
        c.V0 = unchecked(0u);
        // The new extra is added to entry 0's duration and written as a halfword, so the count can
        // exceed 255.
        c.V1 = unchecked(c.V1 + c.A0);
        _.WriteU16(c.S0 + 82u, (ushort)c.V1);
        c.V1 = _.ReadU16(c.S0 + 80u);
        c.A0 = _.ReadU8(c.S1 + 1u);
        c.V1 = unchecked(c.V1 + 1u);
        _.WriteU16(c.S0 + 80u, (ushort)c.V1);
        _.WriteU16(c.S0 + 86u, (ushort)c.A0);
        }
        else if (c.V1 == c.V0)
        {
        countDown = false;
        c.A1 = unchecked(128u);
        c.V0 = unchecked(0u);
        }
        else
        {
        c.A1 = unchecked(128u);
        c.V0 = _.ReadU8(c.S1);
        c.S1 = unchecked(c.S1 + 1u);
        // Every later entry gets the same +187 extra, so all durations in one pass through the
        // table share one added length.
        c.V1 = _.ReadU8(c.S0 + 187u);
        c.V0 = unchecked(c.V0 + c.V1);
        _.WriteU16(c.S0 + 82u, (ushort)c.V0);
        c.V1 = _.ReadU8(c.S1);
        c.V0 = _.ReadU16(c.S0 + 80u);
        c.S1 = unchecked(c.S1 + 1u);
        c.V0 = unchecked(c.V0 + 1u);
        _.WriteU16(c.S0 + 80u, (ushort)c.V0);
        _.WriteU16(c.S0 + 86u, (ushort)c.V1);
        }
        }
        if (countDown)
        {
        c.V1 = _.ReadU16(c.S0 + 82u);
        c.V0 = unchecked(c.A1 | 1u);
        c.V1 = unchecked(c.V1 - 1u);
        _.WriteU16(c.S0 + 82u, (ushort)c.V1);
        c.V1 = _.ReadU8(c.S1 - 1u);
        c.V0 = unchecked(c.V0 & (uint)255);
        _.WriteU16(c.S0 + 86u, (ushort)c.V1);
        }
        c.RA = _.ReadU32(c.SP + 28u);
        c.S2 = _.ReadU32(c.SP + 24u);
        c.S1 = _.ReadU32(c.SP + 20u);
        c.S0 = _.ReadU32(c.SP + 16u);
        c.SP = unchecked(c.SP + 32u);
    }

    /// <summary>
    /// Returns in V0 the absolute 16-bit difference between two halfwords. One is +2 of the record
    /// whose address is stored at 0x80070000 - 0x3C48; the other is at 0x800733DA, +2 of the first
    /// slot of the array that DestroyEntitiesFromIndex_rtop clears.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerX_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        c.V0 = unchecked(0x80070000u);
        c.V0 = _.ReadU32(c.V0 - 0x3C48u);
        c.V1 = _.ReadU16(c.V0 + 2u);
        c.V0 = unchecked(0x80070000u);
        c.V0 = _.ReadU16(c.V0 + 13274u);
        c.V1 = unchecked(c.V1 - c.V0);
        // The sign is taken from bit 15, so the difference counts modulo 65536. Example: 100 - 130
        // gives 0xFFFFFFE2, bit 15 is set, and the value is negated to 30. The result is then
        // sign-extended from 16 bits, so a difference of exactly 0x8000 returns -32768.
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0)
        {
        c.A0 = unchecked(c.V1);
        }
        else
        {
        c.A0 = unchecked(c.V1);
        c.A0 = unchecked(0u - c.V1);
        }
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }

    /// <summary>
    /// Compares the +6 halfword with 0x800733DE, like GetDistanceToPlayerX_rtop, but sign-extends
    /// both first and takes the absolute value of the full 32-bit difference, so results reach
    /// 65535 without wrapping.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerY_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        c.V0 = unchecked(0x80070000u);
        c.V0 = _.ReadU32(c.V0 - 0x3C48u);
        c.V1 = (uint)(short)_.ReadU16(c.V0 + 6u);
        c.V0 = unchecked(0x80070000u);
        c.V0 = (uint)(short)_.ReadU16(c.V0 + 13278u);
        c.V0 = unchecked(c.V1 - c.V0);
        if ((int)c.V0 < 0)
        {
        c.V0 = unchecked(0u - c.V0);
        }
    }

    /// <summary>
    /// Returns a two-bit code in V0, comparing the record stored at 0x80070000 - 0x3C48 with the
    /// first slot, both signed. Bit 0 is set when its +2 halfword is greater than 0x800733DA, and
    /// bit 1 when its +6 halfword is greater than 0x800733DE. Example: record (200, 50) against
    /// slot (100, 80) gives 1; equal coordinates give 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSideToPlayer_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        c.A0 = unchecked(0x80070000u);
        c.A0 = _.ReadU32(c.A0 - 0x3C48u);
        c.V0 = unchecked(0x80070000u);
        c.V0 = (uint)(short)_.ReadU16(c.V0 + 13274u);
        c.V1 = (uint)(short)_.ReadU16(c.A0 + 2u);
        c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        c.V1 = (uint)(short)_.ReadU16(c.A0 + 6u);
        c.V0 = unchecked(0x80070000u);
        c.V0 = (uint)(short)_.ReadU16(c.V0 + 13278u);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
        c.A0 = unchecked(c.A1);
        }
        else
        {
        c.A0 = unchecked(c.A1);
        c.A0 = unchecked(c.A1 | 2u);
        }
        c.V0 = unchecked(c.A0);
    }

    /// <summary>
    /// Adds the +8 word to the +0 word and the +12 word to the +4 word of the record stored at
    /// 0x80070000 - 0x3C48. The +2 and +6 halfwords that the other methods read lie inside these
    /// two words, so each step changes them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MoveEntity_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        c.V0 = unchecked(0x80070000u);
        c.V0 = _.ReadU32(c.V0 - 0x3C48u);
        c.V1 = _.ReadU32(c.V0);
        c.A1 = _.ReadU32(c.V0 + 8u);
        c.A0 = _.ReadU32(c.V0 + 4u);
        c.A2 = _.ReadU32(c.V0 + 12u);
        c.V1 = unchecked(c.V1 + c.A1);
        c.A0 = unchecked(c.A0 + c.A2);
        _.WriteU32(c.V0, c.V1);
        _.WriteU32(c.V0 + 4u, c.A0);
    }

    /// <summary>
    /// Adds 0x4000 to that record's +12 word only while it is at most 0x5FFFF signed, so the word
    /// stops at no more than 0x63FFF. Example: 0x5E000 becomes 0x62000, and later calls leave it
    /// there; V0 holds the sum either way.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FallEntity_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        c.A0 = unchecked(0x80070000u);
        c.A0 = _.ReadU32(c.A0 - 0x3C48u);
        c.V0 = unchecked(0x50000u);
        c.V1 = _.ReadU32(c.A0 + 12u);
        c.V0 = unchecked(c.V0 | (uint)65535);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
        c.V0 = unchecked(c.V1 + 16384u);
        return;
        }
        c.V0 = unchecked(c.V1 + 16384u);
        _.WriteU32(c.A0 + 12u, c.V0);
    }

    /// <summary>
    /// Steps the record with MoveEntity_rtop and FallEntity_rtop. When its +12 word is not
    /// negative, it then probes up to four points through the function at 0x80040000 - 0x3844,
    /// walking four halfword offset pairs at A0 from the record's +2/+6 halfwords. A probe that
    /// ends the search clears bit 0x10000000 of +52. In two of its three exits it also zeroes +8
    /// and +12 and moves the +6 halfword by offset 24 of the first probe's buffer. If no probe ends
    /// the search, that bit is set instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc3_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        // The 136-byte frame holds two probe result buffers at SP+16 and SP+56, with S0..S7 and RA
        // saved above them.
        c.SP = unchecked(c.SP - 136u);
        _.WriteU32(c.SP + 104u, c.S2);
        c.S2 = c.A0;
        _.WriteU32(c.SP + 128u, c.RA);
        _.WriteU32(c.SP + 124u, c.S7);
        _.WriteU32(c.SP + 120u, c.S6);
        _.WriteU32(c.SP + 116u, c.S5);
        _.WriteU32(c.SP + 112u, c.S4);
        _.WriteU32(c.SP + 108u, c.S3);
        _.WriteU32(c.SP + 100u, c.S1);
        _.WriteU32(c.SP + 96u, c.S0);
        c.RA = unchecked(0x801A5D4Cu);
        MoveEntity_rtop(c, m);
        c.RA = unchecked(0x801A5D54u);
        FallEntity_rtop(c, m);
        c.A1 = unchecked(0x80070000u);
        c.A1 = _.ReadU32(c.A1 - 0x3C48u);
        c.V0 = _.ReadU32(c.A1 + 12u);
        bool finished = false;
        if ((int)c.V0 >= 0)
        {
        c.S3 = unchecked((uint)0);
        c.S7 = unchecked(0x80040000u);
        c.S7 = unchecked(c.S7 - 0x3844u);
        // S6 = 0xEFFFFFFF is the mask that clears bit 0x10000000 of the +52 word.
        c.S6 = unchecked(0xEFFF0000u);
        c.S6 = unchecked(c.S6 | (uint)65535);
        c.S4 = _.ReadU16(c.A1 + 2u);
        c.S5 = _.ReadU16(c.A1 + 6u);
        do
        {
        Interrupts.Poll(c, m);
        // The offsets are cumulative: each pair is added to the point left by the previous one,
        // and the point is sign-extended from 16 bits before the probe. Example: a start of (100,
        // 200) with pairs (0, 4) then (8, 0) probes (100, 204), then (108, 204).
        c.V1 = _.ReadU16(c.S2);
        c.S2 = unchecked(c.S2 + 2u);
        c.A2 = unchecked(c.SP + 16u);
        c.A3 = unchecked(0u);
        c.V0 = _.ReadU16(c.S2);
        c.V1 = unchecked(c.S4 + c.V1);
        c.S4 = c.V1;
        c.V0 = unchecked(c.S5 + c.V0);
        c.S5 = c.V0;
        c.V1 = c.V1 << 16;
        c.S1 = (uint)((int)c.V1 >> 16);
        c.A0 = c.S1;
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = _.ReadU32(c.S7);
        c.A1 = c.S0;
        c.RA = unchecked(0x801A5DD4u);
        Dispatcher.Call(c, m, c.V0);
        // Bit 0x8000 of the result is handled specially only on the second probe (S3 == 1). There,
        // a hit on bit 0 is checked again at y - 8; if that spot's bit 0 is clear, the +6 halfword
        // gains 4 plus the first buffer's offset and the search stops.
        c.A0 = _.ReadU32(c.SP + 16u);
        c.V0 = c.A0 & 32768;
        bool checkSides = true;
        if (c.V0 == 0)
        {
        c.S2 = unchecked(c.S2 + 2u);
        c.V0 = unchecked(c.A0 & 5);
        }
        else
        {
        c.S2 = unchecked(c.S2 + 2u);
        c.V0 = c.S3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = unchecked((uint)1);
        if (c.V0 != c.V1)
        {
        c.V0 = unchecked(c.A0 & 5);
        }
        else
        {
        checkSides = false;
        c.V0 = unchecked(c.A0 & 5);
        c.V0 = unchecked(c.A0 & 1);
        if (c.V0 == 0)
        {
        c.V0 = unchecked(c.S3 + 1u);
        }
        else
        {
        c.V0 = unchecked(c.S3 + 1u);
        c.A0 = c.S1;
        c.A1 = unchecked(c.S0 - 8u);
        c.A2 = unchecked(c.SP + 56u);
        c.V0 = _.ReadU32(c.S7);
        c.A3 = unchecked(0u);
        c.RA = unchecked(0x801A5E24u);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = _.ReadU32(c.SP + 56u);
        c.V0 = unchecked(c.V0 & 1);
        if (c.V0 != 0)
        {
        c.V0 = unchecked(c.S3 + 1u);
        }
        else
        {
        c.V0 = unchecked(c.S3 + 1u);
        c.A1 = unchecked(0x80070000u);
        c.A1 = _.ReadU32(c.A1 - 0x3C48u);
        // SP+40 is offset 24 of the first probe's buffer, and the recheck writes to SP+56, so the
        // adjustment always comes from the first probe of this pass.
        c.A2 = _.ReadU16(c.SP + 40u);
        c.A0 = _.ReadU16(c.A1 + 6u);
        c.V1 = _.ReadU32(c.A1 + 52u);
        c.V0 = unchecked((uint)1);
        _.WriteU32(c.A1 + 8u, unchecked((uint)(0)));
        _.WriteU32(c.A1 + 12u, unchecked((uint)(0)));
        c.A0 = unchecked(c.A0 + 4u);
        c.A0 = unchecked(c.A0 + c.A2);
        c.V1 = unchecked(c.V1 & c.S6);
        _.WriteU16(c.A1 + 6u, (ushort)c.A0);
        _.WriteU32(c.A1 + 52u, c.V1);
        finished = true;
        break;
        }
        }
        }
        }
        // For a probe other than the second with bit 0 or bit 2 set, a set bit 2 (result & 4) ends
        // the search with only the flag cleared. Otherwise a recheck at y - 8 that finds bit 0
        // clear zeroes +8 and +12 and shifts +6 by the first buffer's offset; a set bit continues
        // the loop.
        if (checkSides)
        {
        if (c.V0 == 0)
        {
        c.V0 = unchecked(c.S3 + 1u);
        }
        else
        {
        c.V0 = unchecked(c.S3 + 1u);
        c.V0 = c.S3 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = unchecked((uint)1);
        if (c.V0 == c.V1)
        {
        c.V0 = unchecked(c.S3 + 1u);
        }
        else
        {
        c.V0 = unchecked(c.S3 + 1u);
        c.V0 = unchecked(c.A0 & 4);
        if (c.V0 != 0)
        {
        c.V0 = unchecked((uint)4);
        c.A0 = unchecked(0x80070000u);
        c.A0 = _.ReadU32(c.A0 - 0x3C48u);
        c.V1 = _.ReadU32(c.A0 + 52u);
        c.V1 = unchecked(c.V1 & c.S6);
        _.WriteU32(c.A0 + 52u, c.V1);
        finished = true;
        break;
        }
        c.V0 = unchecked((uint)4);
        c.A0 = c.S4 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.S5 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A1 = unchecked(c.A1 - 8u);
        c.A2 = unchecked(c.SP + 56u);
        c.V0 = unchecked(0x80040000u);
        c.V0 = _.ReadU32(c.V0 - 0x3844u);
        c.A3 = unchecked(0u);
        c.RA = unchecked(0x801A5EE8u);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = _.ReadU32(c.SP + 56u);
        c.V0 = unchecked(c.V0 & 1);
        if (c.V0 != 0)
        {
        c.V0 = unchecked(c.S3 + 1u);
        }
        else
        {
        c.V0 = unchecked(c.S3 + 1u);
        c.A1 = unchecked(0x80070000u);
        c.A1 = _.ReadU32(c.A1 - 0x3C48u);
        c.A2 = _.ReadU16(c.SP + 40u);
        c.V1 = _.ReadU16(c.A1 + 6u);
        c.A0 = _.ReadU32(c.A1 + 52u);
        c.V0 = unchecked((uint)1);
        _.WriteU32(c.A1 + 8u, unchecked((uint)(0)));
        _.WriteU32(c.A1 + 12u, unchecked((uint)(0)));
        c.V1 = unchecked(c.V1 + c.A2);
        c.A0 = unchecked(c.A0 & c.S6);
        _.WriteU16(c.A1 + 6u, (ushort)c.V1);
        _.WriteU32(c.A1 + 52u, c.A0);
        finished = true;
        break;
        }
        }
        }
        }
        // S3 counts probes, so the loop runs at most four times and reads 16 bytes of the offset
        // table.
        c.S3 = unchecked(c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
        } while (c.V0 != 0);
        }
        // Reached when +12 was negative or no probe ended the search; in both cases bit 0x10000000
        // of +52 is set.
        if (!finished)
        {
        c.V1 = unchecked(0x80070000u);
        c.V1 = _.ReadU32(c.V1 - 0x3C48u);
        c.V0 = unchecked((uint)(0));
        c.A0 = _.ReadU32(c.V1 + 52u);
        c.A1 = unchecked(0x10000000u);
        c.A0 = unchecked(c.A0 | c.A1);
        _.WriteU32(c.V1 + 52u, c.A0);
        }
        c.RA = _.ReadU32(c.SP + 128u);
        c.S7 = _.ReadU32(c.SP + 124u);
        c.S6 = _.ReadU32(c.SP + 120u);
        c.S5 = _.ReadU32(c.SP + 116u);
        c.S4 = _.ReadU32(c.SP + 112u);
        c.S3 = _.ReadU32(c.SP + 108u);
        c.S2 = _.ReadU32(c.SP + 104u);
        c.S1 = _.ReadU32(c.SP + 100u);
        c.S0 = _.ReadU32(c.SP + 96u);
        c.SP = unchecked(c.SP + 136u);
    }

    /// <summary>
    /// Adds the +8 word to the +0 word, adds 3 to the +6 halfword, then probes the point shifted by
    /// the first halfword pair at A0. V0 is 0 when that probe's bit 0 is clear, and 1 when it is
    /// set and +8 is zero. Otherwise it probes sideways using the second pair and returns 1, 97,
    /// 128 or 255; the last two also take back the +0 step and zero +8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc2_rtop(CpuContext c, IMemory m)
    {
        PSMemory _ = (PSMemory)m;
        c.SP = unchecked(c.SP - 72u);
        _.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        c.A2 = unchecked(c.SP + 16u);
        c.V1 = unchecked(0x80070000u);
        c.V1 = _.ReadU32(c.V1 - 0x3C48u);
        c.A3 = unchecked(0u);
        _.WriteU32(c.SP + 68u, c.RA);
        _.WriteU32(c.SP + 64u, c.S2);
        _.WriteU32(c.SP + 60u, c.S1);
        c.V0 = _.ReadU32(c.V1 + 0u);
        c.A0 = _.ReadU32(c.V1 + 8u);
        c.T0 = _.ReadU16(c.V1 + 6u);
        c.V0 = unchecked(c.V0 + c.A0);
        c.T0 = unchecked(c.T0 + 3u);
        _.WriteU32(c.V1 + 0u, c.V0);
        _.WriteU16(c.V1 + 6u, (ushort)c.T0);
        // +2 is read after the +0 word is written, and its bytes lie inside that word, so the
        // probe uses the moved position.
        c.V1 = _.ReadU16(c.V1 + 2u);
        c.V0 = _.ReadU16(c.S0);
        c.S0 = unchecked(c.S0 + 2u);
        c.S1 = unchecked(c.V1 + c.V0);
        c.A0 = c.S1 << 16;
        c.V0 = _.ReadU16(c.S0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = unchecked(c.T0 + c.V0);
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = unchecked(0x80040000u);
        c.V0 = _.ReadU32(c.V0 - 0x3844u);
        c.S2 = unchecked(c.T0);
        c.RA = unchecked(0x801A6014u);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = _.ReadU32(c.SP + 16u);
        c.V0 = unchecked(c.V0 & 1);
        if (c.V0 == 0)
        {
        c.S0 = unchecked(c.S0 + 2u);
        c.V0 = unchecked(0u);
        }
        else
        {
        c.S0 = unchecked(c.S0 + 2u);
        c.V0 = unchecked(0x80070000u);
        c.V0 = _.ReadU32(c.V0 - 0x3C48u);
        c.A0 = _.ReadU16(c.SP + 40u);
        c.V1 = _.ReadU16(c.V0 + 6u);
        c.A1 = _.ReadU32(c.V0 + 8u);
        // The +6 halfword is moved by offset 24 of the probe's buffer (SP+40) before any further
        // probe.
        c.V1 = unchecked(c.V1 + c.A0);
        _.WriteU16(c.V0 + 6u, (ushort)c.V1);
        if (c.A1 == 0)
        {
        c.V0 = unchecked((uint)1);
        }
        else
        {
        // The third halfword is subtracted from the x when +8 is negative and added otherwise.
        if ((int)c.A1 < 0)
        {
        c.V0 = _.ReadU16(c.S0);
        c.S0 = unchecked(c.S0 + 2u);
        c.V0 = unchecked(c.S1 - c.V0);
        }
        else
        {
        c.V0 = _.ReadU16(c.S0);
        c.S0 = unchecked(c.S0 + 2u);
        c.V0 = unchecked(c.V0 + c.S1);
        }
        c.V0 = c.V0 << 16;
        c.S1 = (uint)((int)c.V0 >> 16);
        c.A0 = c.S1;
        c.A2 = unchecked(c.SP + 16u);
        c.V0 = _.ReadU16(c.S0);
        c.A3 = unchecked(0u);
        // The side probes use S2, the y before the SP+40 adjustment, plus the fourth halfword, and
        // probe at that value - 7 and then, if clear, + 8. Example: +6 at 200, a second halfword
        // of 0 and a fourth of 10 give 213, so the probes are at y 206 and 221.
        c.S0 = unchecked(c.S2 + c.V0);
        c.A1 = unchecked(c.S0 - 7u);
        c.S2 = unchecked(0x80040000u);
        c.S2 = unchecked(c.S2 - 0x3844u);
        c.A1 = c.A1 << 16;
        c.V0 = _.ReadU32(c.S2);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = unchecked(0x801A60B0u);
        Dispatcher.Call(c, m, c.V0);
        c.V1 = _.ReadU32(c.SP + 16u);
        c.V0 = c.V1 & 1;
        bool pushBack = false;
        if (c.V0 == 0)
        {
        c.V1 = c.V1 & 32770;
        c.A0 = unchecked(c.S1);
        c.A1 = unchecked(c.S0 + 8u);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A2 = unchecked(c.SP + 16u);
        c.V0 = _.ReadU32(c.S2);
        c.A3 = unchecked(0u);
        c.RA = unchecked(0x801A6110u);
        Dispatcher.Call(c, m, c.V0);
        c.V1 = _.ReadU32(c.SP + 16u);
        c.V0 = c.V1 & 1;
        if (c.V0 == 0)
        {
        c.V1 = c.V1 & 32768;
        c.V1 = unchecked(0x80070000u);
        c.V1 = _.ReadU32(c.V1 - 0x3C48u);
        c.A0 = _.ReadU32(c.V1 + 0u);
        c.A1 = _.ReadU32(c.V1 + 8u);
        c.V0 = unchecked((uint)128);
        pushBack = true;
        }
        else
        {
        c.V1 = c.V1 & 32768;
        c.V0 = unchecked((uint)1);
        if (c.V1 != 0)
        {
        c.V0 = unchecked((uint)97);
        }
        }
        }
        else
        {
        // (result & 0x8002) == 2 means bit 1 is set and bit 0x8000 is clear; only then is the step
        // taken back, with V0 = 255.
        c.V1 = c.V1 & 32770;
        c.V0 = unchecked((uint)2);
        if (c.V1 != c.V0)
        {
        c.V0 = unchecked(97u);
        }
        else
        {
        c.V0 = unchecked(97u);
        c.V1 = unchecked(0x80070000u);
        c.V1 = _.ReadU32(c.V1 - 0x3C48u);
        c.A0 = _.ReadU32(c.V1 + 0u);
        c.A1 = _.ReadU32(c.V1 + 8u);
        c.V0 = unchecked((uint)255);
        pushBack = true;
        }
        }
        // Zeroes +8 and subtracts the +8 value read just before from the +0 word, which takes back
        // the step made at entry when neither word changed in between.
        if (pushBack)
        {
        _.WriteU32(c.V1 + 8u, unchecked((uint)(0)));
        c.A0 = unchecked(c.A0 - c.A1);
        _.WriteU32(c.V1 + 0u, c.A0);
        }
        }
        }
        c.RA = _.ReadU32(c.SP + 68u);
        c.S2 = _.ReadU32(c.SP + 64u);
        c.S1 = _.ReadU32(c.SP + 60u);
        c.S0 = _.ReadU32(c.SP + 56u);
        c.SP = unchecked(c.SP + 72u);
    }
}
