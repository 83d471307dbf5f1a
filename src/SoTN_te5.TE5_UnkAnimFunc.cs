/*
 * Routines that step per-object byte-pair lists, and that move and settle the record whose pointer
 * is stored at 0x80070000 - 0x3D94. Arguments, results and saved registers pass through
 * CpuContext, and memory is reached through PSMemory. func_801C1AA4 adds the words at +8 and +0xC
 * of that record to those at +0 and +4, and TE5_FallEntity then raises +0xC by 0x4000 until it
 * passes 0x5FFFF. func_801C1B00, TE5_UnkCollisionFunc3 and func_801C1DBC each call those two in
 * that order before acting; the last two then probe four points through the function pointer at
 * 0x80040000 - 0x3948 and adjust the record from the results. The remaining helpers compare
 * halfwords +2 and +6 of the record with the halfwords at 0x80072E8A and 0x80072E8E.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

/// <summary>
/// SotN, stage te5
/// </summary>
public static partial class SoTN_te5
{
    /// <summary>
    /// Steps the object in A1 through byte pairs in the table at A0. Halfword +0x50 indexes the
    /// pair, +0x52 counts down the ticks left, +0x56 receives the current pair's second byte, and
    /// byte +0xBB is a delay added to each pair's first byte. Returns 1 while counting down, 0x81
    /// when a new pair starts, and 0 when the list restarts or sits on an 0xFF entry. Example: pair
    /// {3, 7} with +0xBB = 2 sets +0x52 to 5, the shared tick drops it to 4, and 7 goes to +0x56.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_UnkAnimFunc(CpuContext context, IMemory memory)
    {
        PSMemory mem = (PSMemory)memory;
        context.SP = context.SP - 0x20;
        mem.WriteU32(context.SP + 0x10, context.S0);
        // S0 keeps the object pointer because A1 is reused to build the return value.
        context.S0 = context.A1;
        mem.WriteU32(context.SP + 0x1C, context.RA);
        mem.WriteU32(context.SP + 0x18, context.S2);
        mem.WriteU32(context.SP + 0x14, context.S1);
        context.V0 = mem.ReadU16(context.S0 + 0x50);
        context.A1 = (uint)0;
        // The pair index is doubled into a byte offset and masked to 16 bits, so S1 points at the
        // first byte of the current pair; index 3 gives A0 + 6.
        context.V0 = context.V0 << 1;
        context.V0 = context.V0 & 0xFFFF;
        context.S1 = context.A0 + context.V0;
        // The count is read as signed, so a negative count also takes the nonzero path. That path
        // goes straight to the tick with A1 = 0, giving a return value of 1.
        context.V0 = (uint)(short)mem.ReadU16(context.S0 + 0x52);
        // countDown stays true for the running and new-pair paths; the restart and 0xFF paths
        // clear it and return without a tick.
        bool countDown = true;
        if (context.V0 != 0)
        {
            context.S2 = context.A2;
        }
        else
        {
            context.S2 = context.A2;
            // The count has run out, so the current pair's first byte decides: 0 restarts the
            // list, 0xFF holds, and any other value starts that pair.
            context.V1 = mem.ReadU8(context.S1 + 0);
            context.V0 = 0xFF;
            if (context.V1 == 0)
            {
                // Restart: the index and count are cleared and S1 is rewound to the table start
                // before a fresh delay is drawn.
                context.S1 = context.A0;
                mem.WriteU16(context.S0 + 0x50, (ushort)0);
                mem.WriteU16(context.S0 + 0x52, (ushort)0);
                context.RA = 0x801C1978;
                Random_te5(context, memory);
                context.V1 = context.S2 & 0xFF;
                // The new delay is ((A2 & 0xFF) * V0) >> 8, with V0 as Random_te5 leaves it, so it
                // scales A2's low byte. For example, A2 = 0x40 and V0 = 0x80 give 0x2000 >> 8 =
                // 0x20. Only the low byte reaches +0xBB.
                long product = (long)(int)context.V1 * (long)(int)context.V0;
                context.LO = (uint)product;
                context.HI = (uint)(product >> 32);
                context.V0 = context.LO;
                context.V0 = (uint)((int)context.V0 >> 8);
                mem.WriteU8(context.S0 + 0xBB, (byte)context.V0);
                // The first pair is then started directly: count = its first byte plus the new
                // delay, index 1, and +0x56 = its second byte. The call returns 0 with no tick
                // taken.
                context.V1 = mem.ReadU8(context.S1 + 0);
                context.A0 = mem.ReadU8(context.S0 + 0xBB);
                context.V0 = 0;
                context.V1 = context.V1 + context.A0;
                mem.WriteU16(context.S0 + 0x52, (ushort)context.V1);
                context.V1 = mem.ReadU16(context.S0 + 0x50);
                context.A0 = mem.ReadU8(context.S1 + 1);
                context.V1 = context.V1 + 1;
                mem.WriteU16(context.S0 + 0x50, (ushort)context.V1);
                mem.WriteU16(context.S0 + 0x56, (ushort)context.A0);
                countDown = false;
            }
            else if (context.V1 != context.V0)
            {
                // A1 = 0x80 marks the result as a new pair. The count becomes the first byte plus
                // +0xBB, and the index moves to the next pair.
                context.A1 = 0x80;
                context.V0 = mem.ReadU8(context.S1 + 0);
                context.S1 = context.S1 + 1;
                context.V1 = mem.ReadU8(context.S0 + 0xBB);
                context.V0 = context.V0 + context.V1;
                mem.WriteU16(context.S0 + 0x52, (ushort)context.V0);
                context.V1 = mem.ReadU8(context.S1 + 0);
                context.V0 = mem.ReadU16(context.S0 + 0x50);
                // S1 ends just past the pair, so the tick's S1 - 1 addresses the second byte just
                // stored in +0x56.
                context.S1 = context.S1 + 1;
                context.V0 = context.V0 + 1;
                mem.WriteU16(context.S0 + 0x50, (ushort)context.V0);
                mem.WriteU16(context.S0 + 0x56, (ushort)context.V1);
            }
            else
            {
                // An 0xFF byte leaves the index, count and +0x56 untouched and returns 0. Later
                // calls land here again for as long as +0x50 and +0x52 stay unchanged.
                context.A1 = 0x80;
                context.V0 = 0;
                countDown = false;
            }
        }
        if (countDown)
        {
            // Shared tick: one is taken off +0x52, and V0 becomes A1 | 1 (1 or 0x81). +0x56 is
            // rewritten from the pair's second byte, found just before S1.
            context.V1 = mem.ReadU16(context.S0 + 0x52);
            context.V0 = context.A1 | 1;
            context.V1 = context.V1 - 1;
            mem.WriteU16(context.S0 + 0x52, (ushort)context.V1);
            context.V1 = mem.ReadU8(context.S1 - 1);
            context.V0 = context.V0 & 0xFF;
            mem.WriteU16(context.S0 + 0x56, (ushort)context.V1);
        }
        // Restores RA and S0-S2 from the 0x20-byte frame and releases it, so the caller sees them
        // unchanged.
        context.RA = mem.ReadU32(context.SP + 0x1C);
        context.S2 = mem.ReadU32(context.SP + 0x18);
        context.S1 = mem.ReadU32(context.SP + 0x14);
        context.S0 = mem.ReadU32(context.SP + 0x10);
        context.SP = context.SP + 0x20;
        return;
    }
    
    /// <summary>
    /// Returns in V0 the absolute difference between halfword +2 of the record at [0x80070000 -
    /// 0x3D94] and the halfword at 0x80072E8A, as a sign-extended 16-bit value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_GetDistanceToPlayerX(CpuContext context, IMemory memory)
    {
        PSMemory mem = (PSMemory)memory;
        context.V0 = 0x80070000;
        context.V0 = mem.ReadU32(context.V0 - 0x3D94);
        context.V1 = mem.ReadU16(context.V0 + 0x2);
        context.V0 = 0x80070000;
        context.V0 = mem.ReadU16(context.V0 + 0x2E8A);
        context.V1 = context.V1 - context.V0;
        // The difference's sign is taken from bit 15 by shifting it into bit 31, so borrow in the
        // upper bits is ignored. For example, 0x0010 - 0x0030 gives 0xFFFFFFE0; its shifted form
        // is negative, so A0 becomes 0x20.
        context.V0 = context.V1 << 16;
        if ((int)context.V0 >= 0)
        {
            context.A0 = context.V1;
        }
        else
        {
            context.A0 = context.V1;
            context.A0 = (uint)0 - context.V1;
        }
        // Sign-extends the low 16 bits of A0 into the result.
        context.V0 = context.A0 << 16;
        context.V0 = (uint)((int)context.V0 >> 16);
        return;
    }
    
    /// <summary>
    /// Works like TE5_GetDistanceToPlayerX, but compares halfword +6 with 0x80072E8E. Both values
    /// are sign-extended before subtracting, and the absolute value is returned as a full 32-bit
    /// result with no 16-bit wrap; -5 and 10 give 15.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C1A2C(CpuContext context, IMemory memory)
    {
        PSMemory mem = (PSMemory)memory;
        context.V0 = 0x80070000;
        context.V0 = mem.ReadU32(context.V0 - 0x3D94);
        context.V1 = (uint)(short)mem.ReadU16(context.V0 + 0x6);
        context.V0 = 0x80070000;
        context.V0 = (uint)(short)mem.ReadU16(context.V0 + 0x2E8E);
        context.V0 = context.V1 - context.V0;
        if ((int)context.V0 < 0)
        {
            context.V0 = (uint)0 - context.V0;
        }
        return;
    }
    
    /// <summary>
    /// Returns a two-bit code in V0, comparing signed 16-bit values. Bit 0 is set when halfword +2
    /// of the record is strictly greater than the halfword at 0x80072E8A, and bit 1 when +6 is
    /// strictly greater than 0x80072E8E. Equal values leave the bit clear; a larger +2 with a
    /// smaller +6 gives 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_GetSideToPlayer(CpuContext context, IMemory memory)
    {
        PSMemory mem = (PSMemory)memory;
        context.A0 = 0x80070000;
        context.A0 = mem.ReadU32(context.A0 - 0x3D94);
        context.V0 = 0x80070000;
        context.V0 = (uint)(short)mem.ReadU16(context.V0 + 0x2E8A);
        context.V1 = (uint)(short)mem.ReadU16(context.A0 + 0x2);
        context.A1 = (uint)(((int)context.V0 < (int)context.V1) ? 1 : 0);
        context.V1 = (uint)(short)mem.ReadU16(context.A0 + 0x6);
        context.V0 = 0x80070000;
        context.V0 = (uint)(short)mem.ReadU16(context.V0 + 0x2E8E);
        context.V0 = (uint)(((int)context.V0 < (int)context.V1) ? 1 : 0);
        if (context.V0 == 0)
        {
            context.A0 = context.A1;
        }
        else
        {
            context.A0 = context.A1;
            context.A0 = context.A1 | 2;
        }
        context.V0 = context.A0;
        return;
    }
    
    /// <summary>
    /// Adds the record's word +8 into word +0 and word +0xC into word +4 as wrapping 32-bit sums.
    /// All four words are read before either write, and V0 is left holding the record pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C1AA4(CpuContext context, IMemory memory)
    {
        PSMemory mem = (PSMemory)memory;
        context.V0 = 0x80070000;
        context.V0 = mem.ReadU32(context.V0 - 0x3D94);
        context.V1 = mem.ReadU32(context.V0 + 0x0);
        context.A1 = mem.ReadU32(context.V0 + 0x8);
        context.A0 = mem.ReadU32(context.V0 + 0x4);
        context.A2 = mem.ReadU32(context.V0 + 0xC);
        context.V1 = context.V1 + context.A1;
        context.A0 = context.A0 + context.A2;
        mem.WriteU32(context.V0 + 0x0, context.V1);
        mem.WriteU32(context.V0 + 0x4, context.A0);
        return;
    }
    
    /// <summary>
    /// Adds 0x4000 to word +0xC of the record only while it is at most 0x5FFFF (signed compare), so
    /// a value it raises never ends above 0x63FFF. For example, 0x5C000 becomes 0x60000, and the
    /// next call leaves it alone. V0 returns the sum whether or not it was stored, and A0 keeps the
    /// record pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_FallEntity(CpuContext context, IMemory memory)
    {
        PSMemory mem = (PSMemory)memory;
        context.A0 = 0x80070000;
        context.A0 = mem.ReadU32(context.A0 - 0x3D94);
        context.V0 = (uint)0x50000;
        context.V1 = mem.ReadU32(context.A0 + 0xC);
        context.V0 = context.V0 | 0xFFFF;
        context.V0 = (uint)(((int)context.V0 < (int)context.V1) ? 1 : 0);
        if (context.V0 != 0)
        {
            context.V0 = context.V1 + 0x4000;
            return;
        }
        context.V0 = context.V1 + 0x4000;
        mem.WriteU32(context.A0 + 0xC, context.V0);
        return;
    }
    
    /// <summary>
    /// Runs func_801C1AA4 and then TE5_FallEntity, then zeroes word +0xC of the record when bit 0
    /// of S0 is set. S0 is never assigned here, so the bit is whatever the caller holds in S0, and
    /// V0 returns S0's low byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C1B00(CpuContext context, IMemory memory)
    {
        PSMemory mem = (PSMemory)memory;
        context.SP = context.SP - 0x18;
        mem.WriteU32(context.SP + 0x14, context.RA);
        mem.WriteU32(context.SP + 0x10, context.S0);
        context.RA = 0x801C1B10;
        func_801C1AA4(context, memory);
        context.RA = 0x801C1B18;
        TE5_FallEntity(context, memory);
        context.V0 = context.S0 & 1;
        context.V1 = 0x80070000;
        context.V1 = mem.ReadU32(context.V1 - 0x3D94);
        if (context.V0 == 0)
        {
            context.V0 = context.S0 & 0xFF;
        }
        else
        {
            context.V0 = context.S0 & 0xFF;
            mem.WriteU32(context.V1 + 0xC, (uint)0);
        }
        context.RA = mem.ReadU32(context.SP + 0x14);
        context.S0 = mem.ReadU32(context.SP + 0x10);
        context.SP = context.SP + 0x18;
        return;
    }
    
    /// <summary>
    /// After the step and the +0xC increase, probes up to four points and stops at the first hit
    /// that passes the checks below. A0 points at four pairs of halfword offsets, added
    /// cumulatively to a point that starts at halfwords +2 and +6. Returns 1 after zeroing +8 and
    /// +0xC and moving +6 onto the probe result, or 4 on a flag-0x4 hit. Every nonzero return
    /// clears bit 28 of +0x34; when nothing hits, or +0xC is negative, that bit is set and 0 is
    /// returned.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_UnkCollisionFunc3(CpuContext context, IMemory memory)
    {
        PSMemory mem = (PSMemory)memory;
        context.SP = context.SP - 0x88;
        mem.WriteU32(context.SP + 0x68, context.S2);
        context.S2 = context.A0;
        mem.WriteU32(context.SP + 0x80, context.RA);
        mem.WriteU32(context.SP + 0x7C, context.S7);
        mem.WriteU32(context.SP + 0x78, context.S6);
        mem.WriteU32(context.SP + 0x74, context.S5);
        mem.WriteU32(context.SP + 0x70, context.S4);
        mem.WriteU32(context.SP + 0x6C, context.S3);
        mem.WriteU32(context.SP + 0x64, context.S1);
        mem.WriteU32(context.SP + 0x60, context.S0);
        context.RA = 0x801C1B74;
        func_801C1AA4(context, memory);
        context.RA = 0x801C1B7C;
        TE5_FallEntity(context, memory);
        context.A1 = 0x80070000;
        context.A1 = mem.ReadU32(context.A1 - 0x3D94);
        context.V0 = mem.ReadU32(context.A1 + 0xC);
        bool landed = false;
        // A negative +0xC skips all probing and falls through to setting bit 28.
        if ((int)context.V0 >= 0)
        {
            context.S3 = 0;
            // S7 holds the address of the function pointer that each probe calls through. S6 =
            // 0xEFFFFFFF is the complement of 0x10000000, so the exit paths clear exactly the bit
            // the fall-through path sets.
            context.S7 = 0x80040000;
            context.S7 = context.S7 - 0x3948;
            context.S6 = 0xEFFF0000;
            context.S6 = context.S6 | 0xFFFF;
            // S4 and S5 accumulate the table offsets, so each point is relative to the previous
            // one. For example, a start of 100 with x offsets 0, -4, 8, 8 visits 100, 96, 104 and
            // 112.
            context.S4 = mem.ReadU16(context.A1 + 0x2);
            context.S5 = mem.ReadU16(context.A1 + 0x6);
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(context, memory);
                context.V1 = mem.ReadU16(context.S2 + 0x0);
                // S2 advances 2 here and 2 more in either branch below, consuming one offset pair
                // per point.
                context.S2 = context.S2 + 0x2;
                context.A2 = context.SP + 0x10;
                context.A3 = (uint)0;
                context.V0 = mem.ReadU16(context.S2 + 0x0);
                context.V1 = context.S4 + context.V1;
                context.S4 = context.V1;
                context.V0 = context.S5 + context.V0;
                context.S5 = context.V0;
                context.V1 = context.V1 << 16;
                context.S1 = (uint)((int)context.V1 >> 16);
                context.A0 = context.S1;
                context.V0 = context.V0 << 16;
                context.S0 = (uint)((int)context.V0 >> 16);
                context.V0 = mem.ReadU32(context.S7 + 0x0);
                context.A1 = context.S0;
                context.RA = 0x801C1BFC;
                // Calls through [S7] with the point sign-extended to 16 bits in A0/A1, the result
                // buffer SP+0x10 in A2 and 0 in A3. The word at SP+0x10 is then read as flags.
                Dispatcher.Call(context, memory, context.V0);
                context.A0 = mem.ReadU32(context.SP + 0x10);
                context.V0 = context.A0 & 0x8000;
                bool checkSides = true;
                // Flag 0x8000 is handled specially only on the second point (S3 == 1); in every
                // other case, flags 0x1 and 0x4 are checked in the block further down.
                if (context.V0 == 0)
                {
                    context.S2 = context.S2 + 0x2;
                    context.V0 = context.A0 & 0x5;
                }
                else
                {
                    context.S2 = context.S2 + 0x2;
                    context.V0 = context.S3 << 16;
                    context.V0 = (uint)((int)context.V0 >> 16);
                    context.V1 = 1;
                    if (context.V0 != context.V1)
                    {
                        context.V0 = context.A0 & 0x5;
                    }
                    else
                    {
                        // Second point with flag 0x8000: flag 0x1 triggers a recheck at (x, y - 8)
                        // into SP+0x38. Without flag 0x1 the point is passed over, and the later
                        // flag checks never run for it.
                        context.V0 = context.A0 & 0x5;
                        context.V0 = context.A0 & 0x1;
                        checkSides = false;
                        if (context.V0 == 0)
                        {
                            context.V0 = context.S3 + 1;
                        }
                        else
                        {
                            context.V0 = context.S3 + 1;
                            context.A0 = context.S1;
                            context.A1 = context.S0 - 0x8;
                            context.A2 = context.SP + 0x38;
                            context.V0 = mem.ReadU32(context.S7 + 0x0);
                            context.A3 = (uint)0;
                            context.RA = 0x801C1C4C;
                            Dispatcher.Call(context, memory, context.V0);
                            context.V0 = mem.ReadU32(context.SP + 0x38);
                            context.V0 = context.V0 & 1;
                            // A set bit 0 in the recheck passes this point over. Otherwise +8 and
                            // +0xC are zeroed, +6 becomes +6 + 4 + the halfword at SP+0x28 (offset
                            // 0x18 of the first buffer), bit 28 is cleared, and 1 is returned.
                            if (context.V0 != 0)
                            {
                                context.V0 = context.S3 + 1;
                            }
                            else
                            {
                                context.V0 = context.S3 + 1;
                                context.A1 = 0x80070000;
                                context.A1 = mem.ReadU32(context.A1 - 0x3D94);
                                context.A2 = mem.ReadU16(context.SP + 0x28);
                                context.A0 = mem.ReadU16(context.A1 + 0x6);
                                context.V1 = mem.ReadU32(context.A1 + 0x34);
                                context.V0 = 1;
                                mem.WriteU32(context.A1 + 0x8, (uint)0);
                                mem.WriteU32(context.A1 + 0xC, (uint)0);
                                context.A0 = context.A0 + 0x4;
                                context.A0 = context.A0 + context.A2;
                                context.V1 = context.V1 & context.S6;
                                mem.WriteU16(context.A1 + 0x6, (ushort)context.A0);
                                mem.WriteU32(context.A1 + 0x34, context.V1);
                                landed = true;
                                break;
                            }
                        }
                    }
                }
                // For the remaining cases, flags & 5 == 0 moves on, and the second point is always
                // passed over here. Flag 0x4 ends at once with 4, clearing only bit 28 and leaving
                // +6, +8 and +0xC as they are.
                if (checkSides)
                {
                    if (context.V0 == 0)
                    {
                        context.V0 = context.S3 + 1;
                    }
                    else
                    {
                        context.V0 = context.S3 + 1;
                        context.V0 = context.S3 << 16;
                        context.V0 = (uint)((int)context.V0 >> 16);
                        context.V1 = 1;
                        if (context.V0 == context.V1)
                        {
                            context.V0 = context.S3 + 1;
                        }
                        else
                        {
                            context.V0 = context.S3 + 1;
                            context.V0 = context.A0 & 0x4;
                            if (context.V0 != 0)
                            {
                                context.V0 = 4;
                                context.A0 = 0x80070000;
                                context.A0 = mem.ReadU32(context.A0 - 0x3D94);
                                context.V1 = mem.ReadU32(context.A0 + 0x34);
                                context.V1 = context.V1 & context.S6;
                                mem.WriteU32(context.A0 + 0x34, context.V1);
                                landed = true;
                                break;
                            }
                            // Flag 0x1 without 0x4 rechecks at (x, y - 8) through the same pointer
                            // S7 holds. A clear bit 0 zeroes +8 and +0xC and adds the halfword at
                            // SP+0x28 to +6, without the extra 4 used for the second point.
                            context.V0 = 4;
                            context.A0 = context.S4 << 16;
                            context.A0 = (uint)((int)context.A0 >> 16);
                            context.A1 = context.S5 << 16;
                            context.A1 = (uint)((int)context.A1 >> 16);
                            context.A1 = context.A1 - 0x8;
                            context.A2 = context.SP + 0x38;
                            context.V0 = 0x80040000;
                            context.V0 = mem.ReadU32(context.V0 - 0x3948);
                            context.A3 = (uint)0;
                            context.RA = 0x801C1D10;
                            Dispatcher.Call(context, memory, context.V0);
                            context.V0 = mem.ReadU32(context.SP + 0x38);
                            context.V0 = context.V0 & 1;
                            if (context.V0 != 0)
                            {
                                context.V0 = context.S3 + 1;
                            }
                            else
                            {
                                context.V0 = context.S3 + 1;
                                context.A1 = 0x80070000;
                                context.A1 = mem.ReadU32(context.A1 - 0x3D94);
                                context.A2 = mem.ReadU16(context.SP + 0x28);
                                context.V1 = mem.ReadU16(context.A1 + 0x6);
                                context.A0 = mem.ReadU32(context.A1 + 0x34);
                                context.V0 = 1;
                                mem.WriteU32(context.A1 + 0x8, (uint)0);
                                mem.WriteU32(context.A1 + 0xC, (uint)0);
                                context.V1 = context.V1 + context.A2;
                                context.A0 = context.A0 & context.S6;
                                mem.WriteU16(context.A1 + 0x6, (ushort)context.V1);
                                mem.WriteU32(context.A1 + 0x34, context.A0);
                                landed = true;
                                break;
                            }
                        }
                    }
                }
                // S3 becomes the next point's index, and the loop stops after index 3.
                context.S3 = context.V0;
                context.V0 = context.V0 << 16;
                context.V0 = (uint)((int)context.V0 >> 16);
                context.V0 = (uint)(((int)context.V0 < 4) ? 1 : 0);
            } while (context.V0 != 0);
        }
        // landed is still false when every point was passed over or +0xC was negative. Bit 28 of
        // +0x34 is then set and V0 = 0.
        if (!landed)
        {
            context.V1 = 0x80070000;
            context.V1 = mem.ReadU32(context.V1 - 0x3D94);
            context.V0 = 0;
            context.A0 = mem.ReadU32(context.V1 + 0x34);
            context.A1 = (uint)0x10000000;
            context.A0 = context.A0 | context.A1;
            mem.WriteU32(context.V1 + 0x34, context.A0);
        }
        context.RA = mem.ReadU32(context.SP + 0x80);
        context.S7 = mem.ReadU32(context.SP + 0x7C);
        context.S6 = mem.ReadU32(context.SP + 0x78);
        context.S5 = mem.ReadU32(context.SP + 0x74);
        context.S4 = mem.ReadU32(context.SP + 0x70);
        context.S3 = mem.ReadU32(context.SP + 0x6C);
        context.S2 = mem.ReadU32(context.SP + 0x68);
        context.S1 = mem.ReadU32(context.SP + 0x64);
        context.S0 = mem.ReadU32(context.SP + 0x60);
        context.SP = context.SP + 0x88;
        return;
    }
    
    /// <summary>
    /// After the step and the +0xC increase, probes all four offset points into 36-byte buffers at
    /// SP+0x10, SP+0x34, SP+0x58 and SP+0x7C. It then takes the first buffer whose flags have bit 0
    /// set, adds that buffer's halfword +0x18 to +6 (plus 4 for the second buffer), and zeroes
    /// +0xC. +8 is also zeroed when A1's low halfword is nonzero, and V0 = 1. Returns 0 when no
    /// buffer qualifies or when +0xC is negative.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C1DBC(CpuContext context, IMemory memory)
    {
        PSMemory mem = (PSMemory)memory;
        context.SP = context.SP - 0xE8;
        mem.WriteU32(context.SP + 0xD0, context.S2);
        context.S2 = context.A0;
        mem.WriteU32(context.SP + 0xDC, context.S5);
        // S5 keeps A1, which is used only at the end to decide whether +8 is cleared as well.
        context.S5 = context.A1;
        mem.WriteU32(context.SP + 0xE0, context.RA);
        mem.WriteU32(context.SP + 0xD8, context.S4);
        mem.WriteU32(context.SP + 0xD4, context.S3);
        mem.WriteU32(context.SP + 0xCC, context.S1);
        mem.WriteU32(context.SP + 0xC8, context.S0);
        context.RA = 0x801C1DE8;
        func_801C1AA4(context, memory);
        context.RA = 0x801C1DF0;
        TE5_FallEntity(context, memory);
        context.A1 = 0x80070000;
        context.A1 = mem.ReadU32(context.A1 - 0x3D94);
        context.V0 = mem.ReadU32(context.A1 + 0xC);
        bool grounded = false;
        // A negative +0xC skips the probes, and V0 is set to 0 below.
        if ((int)context.V0 < 0)
        {
            context.S1 = context.SP + 0x10;
        }
        else
        {
            context.S1 = context.SP + 0x10;
            context.S0 = 0;
            // As in TE5_UnkCollisionFunc3, the points are running sums of the table's halfword
            // offsets starting from +2 and +6, sign-extended for each call. Unlike there, all four
            // probes always run.
            context.S4 = mem.ReadU16(context.A1 + 0x2);
            context.S3 = mem.ReadU16(context.A1 + 0x6);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(context, memory);
                context.A0 = mem.ReadU16(context.S2 + 0x0);
                context.S2 = context.S2 + 0x2;
                context.A1 = mem.ReadU16(context.S2 + 0x0);
                context.S2 = context.S2 + 0x2;
                context.A2 = context.S1;
                context.A3 = (uint)0;
                context.V0 = 0x80040000;
                context.V0 = mem.ReadU32(context.V0 - 0x3948);
                context.A0 = context.S4 + context.A0;
                context.S4 = context.A0;
                context.A1 = context.S3 + context.A1;
                context.S3 = context.A1;
                context.A0 = context.A0 << 16;
                context.A1 = context.A1 << 16;
                context.A0 = (uint)((int)context.A0 >> 16);
                context.A1 = (uint)((int)context.A1 >> 16);
                context.RA = 0x801C1E5C;
                Dispatcher.Call(context, memory, context.V0);
                context.V0 = context.S0 + 1;
                context.S0 = context.V0;
                context.V0 = context.V0 << 16;
                context.V0 = (uint)((int)context.V0 >> 16);
                context.V0 = (uint)(((int)context.V0 < 4) ? 1 : 0);
                if (context.V0 == 0)
                {
                    break;
                }
                // S1 moves 36 bytes per point, and the final pass breaks before this step, so each
                // probe writes its own buffer.
                context.S1 = context.S1 + 36;
            }
            context.S1 = context.S1 + 36;
            context.A0 = 1;
            context.S0 = 0;
            context.S1 = context.SP + 0x10;
            context.A1 = 1;
            int scanExit = 0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(context, memory);
                context.V1 = mem.ReadU32(context.S1 + 0x0);
                context.V0 = context.V1 & 0x8000;
                if (context.V0 != 0)
                {
                    context.V0 = context.S0 << 16;
                    context.V0 = (uint)((int)context.V0 >> 17);
                    if (context.V0 == 0)
                    {
                        context.V0 = context.S0 + 1;
                        scanExit = 1;
                        break;
                    }
                    context.V0 = context.S0 + 1;
                }
                else
                {
                    context.V0 = context.S0 << 16;
                    context.V0 = context.V1 & 0x1;
                    if (context.V0 != 0)
                    {
                        context.V0 = context.S0 << 16;
                        context.V0 = (uint)((int)context.V0 >> 16);
                        if (context.V0 != context.A1)
                        {
                            context.V0 = context.S0 + 1;
                        }
                        else
                        {
                            context.V0 = context.S0 + 1;
                            context.V0 = context.A0 & 0xFFFF;
                            if (context.V0 == 0)
                            {
                                context.V0 = context.S0 + 1;
                                context.S0 = 0;
                                scanExit = 2;
                                break;
                            }
                            context.V0 = context.S0 + 1;
                        }
                    }
                    else
                    {
                        context.V0 = context.S0 << 16;
                        context.V0 = (uint)((int)context.V0 >> 16);
                        if (context.V0 == context.A1)
                        {
                            context.V0 = context.S0 + 1;
                        }
                        else
                        {
                            context.V0 = context.S0 + 1;
                            context.A0 = 0;
                        }
                    }
                }
                context.S0 = context.V0;
                context.V0 = context.V0 << 16;
                context.V0 = (uint)((int)context.V0 >> 16);
                context.V0 = (uint)(((int)context.V0 < 4) ? 1 : 0);
                if (context.V0 == 0)
                {
                    break;
                }
                context.S1 = context.S1 + 36;
            }
            if (scanExit == 0)
            {
                context.S1 = context.S1 + 36;
            }
            if (scanExit != 2)
            {
                context.S0 = 0;
            }
            // Selection pass: S1 = SP+0x10 + i*36, computed as ((i << 3) + i) << 2; i = 2 gives
            // SP+0x58.
            context.A2 = context.SP + 0x10;
            context.A3 = 1;
            context.A0 = 0x80070000;
            context.A0 = mem.ReadU32(context.A0 - 0x3D94);
            context.A1 = context.S5 & 0xFFFF;
            context.V0 = context.S0 << 16;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(context, memory);
                context.V1 = (uint)((int)context.V0 >> 16);
                context.V0 = context.V1 << 3;
                context.V0 = context.V0 + context.V1;
                context.V0 = context.V0 << 2;
                context.S1 = context.A2 + context.V0;
                context.V0 = mem.ReadU32(context.S1 + 0x0);
                context.V0 = context.V0 & 0x1;
                if (context.V0 != 0)
                {
                    // The second buffer (index 1) first adds 4 to +6. +6 is re-read afterwards, so
                    // both additions take effect.
                    if (context.V1 == context.A3)
                    {
                        context.V0 = mem.ReadU16(context.A0 + 0x6);
                        context.V0 = context.V0 + 0x4;
                        mem.WriteU16(context.A0 + 0x6, (ushort)context.V0);
                    }
                    context.V0 = mem.ReadU16(context.A0 + 0x6);
                    context.V1 = mem.ReadU16(context.S1 + 0x18);
                    mem.WriteU32(context.A0 + 0xC, (uint)0);
                    context.V0 = context.V0 + context.V1;
                    // The low halfword of the original A1 argument decides whether +8 is zeroed
                    // along with +0xC.
                    if (context.A1 == 0)
                    {
                        mem.WriteU16(context.A0 + 0x6, (ushort)context.V0);
                    }
                    else
                    {
                        mem.WriteU16(context.A0 + 0x6, (ushort)context.V0);
                        mem.WriteU32(context.A0 + 0x8, (uint)0);
                    }
                    context.V0 = 1;
                    grounded = true;
                    break;
                }
                context.V0 = context.S0 + 1;
                context.S0 = context.V0;
                context.V0 = context.V0 << 16;
                context.V0 = (uint)((int)context.V0 >> 16);
                context.V0 = (uint)(((int)context.V0 < 4) ? 1 : 0);
                if (context.V0 == 0)
                {
                    break;
                }
                context.V0 = context.S0 << 16;
            }
            if (!grounded)
            {
                context.V0 = context.S0 << 16;
            }
        }
        // No buffer had bit 0 set, or probing was skipped, so the result is 0.
        if (!grounded)
        {
            context.V0 = 0;
        }
        context.RA = mem.ReadU32(context.SP + 0xE0);
        context.S5 = mem.ReadU32(context.SP + 0xDC);
        context.S4 = mem.ReadU32(context.SP + 0xD8);
        context.S3 = mem.ReadU32(context.SP + 0xD4);
        context.S2 = mem.ReadU32(context.SP + 0xD0);
        context.S1 = mem.ReadU32(context.SP + 0xCC);
        context.S0 = mem.ReadU32(context.SP + 0xC8);
        context.SP = context.SP + 0xE8;
        return;
    }

}
