/*
 * Entity helpers that work on emulated CPU registers and memory: arguments arrive in A0–A3 and
 * results leave in V0, and methods that call others first save RA and the S registers they use on
 * the emulated stack. Entities are 188-byte records. DestroyEntitiesFromIndex walks a fixed array
 * of them and calls DestroyEntity on each, which may run an indirect callback and then zeroes the
 * whole record. The animation methods step through a byte table of (duration, value) pairs,
 * keeping their state in an entity's +80, +82 and +86 fields. The distance, side, move, fall and
 * collision helpers act on the record whose pointer is loaded from one fixed global word; the
 * collision routines probe through a function pointer held in a fixed slot and return small status
 * codes.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no3
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntity_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        // Reserves a 24-byte frame for S0 and RA, because the indirect call below can overwrite
        // both.
        c.SP = c.SP - 24;
        m.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        m.WriteU32((c.SP + 20), c.RA);
        // Bit 0x800000 of the word at +52 decides whether a callback runs before clearing. The
        // callback pointer comes from a fixed table slot and receives the word at +100 in A0, so
        // it has to run while the record is still intact.
        c.V0 = m.ReadU32((c.S0 + 52));
        c.V1 = 8388608;
        c.V0 = (c.V0 & c.V1);
        if (c.V0 != 0)
        {
            c.V0 = 2147745792;
            c.V0 = m.ReadU32((c.V0 - 14412));
            c.A0 = m.ReadU32((c.S0 + 100));
            c.RA = 2149338268;
            Dispatcher.Call(c, m0, c.V0);
        }
        // Zeroes 47 consecutive words, 47 × 4 = 188 bytes, the same stride
        // DestroyEntitiesFromIndex steps by. V1 counts the stores, and the signed compare against
        // 47 ends the loop after the 47th.
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m0);
            m.WriteU32(c.A0, 0);
            c.V1 = (uint)(c.V1 + 1);
            c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.A0 = (uint)(c.A0 + 4);
        }while(true);
        c.A0 = (uint)(c.A0 + 4);
        c.RA = m.ReadU32((c.SP + 20));
        c.S0 = m.ReadU32((c.SP + 16));
        c.SP = (uint)(c.SP + 24);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntitiesFromIndex_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.SP = c.SP - 32;
        // Sign-extends the low 16 bits of the index, then multiplies it by 188 using shifts: ((3a
        // << 4) − a) << 2 = 47a × 4. Index 2 gives 376 bytes past the array base at base+13272.
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = (uint)(c.A0 << 1);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 << 4);
        c.V0 = (uint)(c.V0 - c.A0);
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 2147942400;
        c.V1 = (uint)(c.V1 + 13272);
        m.WriteU32((c.SP + 16), c.S0);
        c.S0 = (uint)(c.V0 + c.V1);
        // V1 is the end address of the array. A start at or past it skips the loop, so an index
        // beyond the array clears nothing.
        c.V1 = 2148007936;
        c.V1 = (uint)(c.V1 - 4324);
        c.V0 = (uint)((c.S0 < c.V1) ? 1 : 0);
        m.WriteU32((c.SP + 24), c.RA);
        // S1 is saved on both paths so the shared epilogue can restore it.
        if (c.V0 == 0)
        {
            m.WriteU32((c.SP + 20), c.S1);
        }
        else
        {
        m.WriteU32((c.SP + 20), c.S1);
        c.S1 = c.V1;
        // Destroys each 188-byte slot from the index up to the end address. Because the test
        // follows the call, the guard above is what stops an out-of-range start from being cleared
        // once.
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m0);
            c.A0 = c.S0;
            c.RA = 2149338404;
            DestroyEntity_no3(c, m0);
            c.S0 = (uint)(c.S0 + 188);
            c.V0 = (uint)((c.S0 < c.S1) ? 1 : 0);
        }while(c.V0 != 0);
        }
        c.RA = m.ReadU32((c.SP + 24));
        c.S1 = m.ReadU32((c.SP + 20));
        c.S0 = m.ReadU32((c.SP + 16));
        c.SP = (uint)(c.SP + 32);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PreventEntityFromRespawning_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        // The u16 at +50 is a 1-based number. Zero means there is nothing to record, and the
        // method returns without touching the bitmap.
        c.A0 = (uint)m.ReadU16((c.A0 + 50));
        if (c.A0 == 0)
        {
            c.A0 = (uint)(c.A0 - 1);
            return;
        }
        // Sets bit (n−1)&31 in word (n−1)>>5 of a bitmap at a fixed address. For n = 40, index 39
        // lands in word 1 (byte offset 4), bit 7.
        c.A0 = (uint)(c.A0 - 1);
        c.V1 = (uint)(c.A0 >> 5);
        c.V1 = (uint)(c.V1 & 0xFFFF);
        c.V0 = 2148073472;
        c.V0 = (uint)(c.V0 + 29736);
        c.V1 = (uint)(c.V1 << 2);
        c.V1 = (uint)(c.V1 + c.V0);
        c.A0 = (uint)(c.A0 & 31);
        c.V0 = 1;
        c.A1 = m.ReadU32(c.V1);
        c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
        c.V0 = (uint)(c.V0 | c.A1);
        m.WriteU32(c.V1, c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AnimateEntity_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.A3 = 0;
        // A0 is a byte table of (duration, value) pairs and A1 the entity. The pair index at +80
        // is doubled here into a byte offset, and the remaining duration at +82 is read signed.
        c.V0 = (uint)m.ReadU16((c.A1 + 80));
        c.V1 = (uint)(short)(m.ReadU16((c.A1 + 82)));
        c.V0 = (uint)(c.V0 << 1);
        c.V0 = (uint)(c.V0 & 0xFFFF);
        // A nonzero duration skips reading the table. Control falls to L0, which counts the
        // duration down and returns 1.
        if (c.V1 != 0)
        {
            c.A2 = (uint)(c.A0 + c.V0);
        }
        else
        {
        c.A2 = (uint)(c.A0 + c.V0);
        c.V1 = (uint)m.ReadU8(c.A2);
        // Once the duration has run out, the first byte of the next pair decides the case: 0
        // restarts the table, 255 returns 0 with no state change, and any other byte loads the
        // pair.
        if (c.V1 == 0)
        {
            c.V0 = 255;
        }
        else
        {
        c.V0 = 255;
        if (c.V1 != c.V0)
        {
            c.A3 = 128;
        }
        else
        {
        c.A3 = 128;
        c.V0 = 0;
        return;
        }
        // Loads a new pair: the duration goes to +82, the value to +86, and the index advances. L0
        // then decrements the duration at once and returns 128|1 = 129. For the pair (4, 7), +82
        // ends at 3 and +86 at 7.
        c.V0 = (uint)(m.ReadU8(c.A2));
        c.A2 = (uint)(c.A2 + 1);
        m.WriteU16((c.A1 + 82), (ushort)c.V0);
        c.V1 = (uint)(m.ReadU8(c.A2));
        c.V0 = (uint)m.ReadU16((c.A1 + 80));
        c.A2 = (uint)(c.A2 + 1);
        c.V0 = (uint)(c.V0 + 1);
        m.WriteU16((c.A1 + 80), (ushort)c.V0);
        m.WriteU16((c.A1 + 86), (ushort)c.V1);
        goto L0;
        }
        // Restart path: resets the index and duration, then loads pair 0 without the decrement L0
        // applies. It sets the index to 1 and returns 0.
        c.A2 = (uint)(c.A0);
        m.WriteU16((c.A1 + 80), (ushort)0);
        m.WriteU16((c.A1 + 82), (ushort)0);
        c.V1 = (uint)(m.ReadU8(c.A2));
        c.V0 = 0;
        m.WriteU16((c.A1 + 82), (ushort)c.V1);
        c.V1 = (uint)m.ReadU16((c.A1 + 80));
        c.A0 = (uint)(m.ReadU8((c.A2 + 1)));
        c.V1 = (uint)(c.V1 + 1);
        m.WriteU16((c.A1 + 80), (ushort)c.V1);
        m.WriteU16((c.A1 + 86), (ushort)c.A0);
        return;
        }
        L0:
        c.V1 = (uint)m.ReadU16((c.A1 + 82));
        c.V0 = (uint)(c.A3 | 1);
        c.V1 = (uint)(c.V1 - 1);
        m.WriteU16((c.A1 + 82), (ushort)c.V1);
        c.V1 = (uint)(m.ReadU8((c.A2 - 1)));
        c.V0 = (uint)(c.V0 & 255);
        m.WriteU16((c.A1 + 86), (ushort)c.V1);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkAnimFunc_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        // Steps the table the same way as AnimateEntity, except that each loaded duration has the
        // byte at +187 added. S0–S2 keep the entity, the table cursor and the original A2 across
        // the call to Random_no3, so they are saved here and restored after L1.
        c.SP = c.SP - 32;
        m.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A1;
        m.WriteU32((c.SP + 28), c.RA);
        m.WriteU32((c.SP + 24), c.S2);
        m.WriteU32((c.SP + 20), c.S1);
        c.V0 = (uint)m.ReadU16((c.S0 + 80));
        c.A1 = 0;
        c.V0 = (uint)(c.V0 << 1);
        c.V0 = (uint)(c.V0 & 0xFFFF);
        c.S1 = (uint)(c.A0 + c.V0);
        c.V0 = (uint)(short)(m.ReadU16((c.S0 + 82)));
        if (c.V0 != 0)
        {
            c.S2 = c.A2;
        }
        else
        {
        c.S2 = c.A2;
        c.V1 = (uint)m.ReadU8(c.S1);
        if (c.V1 == 0)
        {
            c.V0 = 255;
        }
        else
        {
        c.V0 = 255;
        if (c.V1 != c.V0)
        {
            c.A1 = 128;
        }
        else
        {
        c.A1 = 128;
        c.V0 = 0;
        goto L1;
        }
        // The loaded duration is the table byte plus the extra at +187. A byte of 6 with an extra
        // of 3 gives 9, and L0 leaves 8.
        c.V0 = (uint)(m.ReadU8(c.S1));
        c.S1 = (uint)(c.S1 + 1);
        c.V1 = (uint)(m.ReadU8((c.S0 + 187)));
        c.V0 = (uint)(c.V0 + c.V1);
        m.WriteU16((c.S0 + 82), (ushort)c.V0);
        c.V1 = (uint)(m.ReadU8(c.S1));
        c.V0 = (uint)m.ReadU16((c.S0 + 80));
        c.S1 = (uint)(c.S1 + 1);
        c.V0 = (uint)(c.V0 + 1);
        m.WriteU16((c.S0 + 80), (ushort)c.V0);
        m.WriteU16((c.S0 + 86), (ushort)c.V1);
        goto L0;
        }
        // Restart path: resets index and duration, then refreshes the extra at +187 before loading
        // pair 0.
        c.S1 = (uint)(c.A0);
        m.WriteU16((c.S0 + 80), (ushort)0);
        m.WriteU16((c.S0 + 82), (ushort)0);
        c.RA = 2149338860;
        Random_no3(c, m0);
        // Multiplies the value Random_no3 leaves in V0 by the low byte of the original A2 and
        // keeps the product divided by 256 in +187. A2 = 64 and a value of 200 give 12800 >> 8 =
        // 50. The byte store keeps only the low 8 bits.
        c.V1 = (uint)(c.S2 & 255);
        System.Int64 product = (System.Int64)(int)c.V1 * (System.Int64)(int)c.V0;
        c.LO = (uint)(product);
        c.HI = (uint)(product >> 32);
        c.V0 = (uint)(c.LO);
        c.V0 = (uint)((int)c.V0 >> 8);
        m.WriteU8((c.S0 + 187), (byte)c.V0);
        c.V1 = (uint)(m.ReadU8(c.S1));
        c.A0 = (uint)(m.ReadU8((c.S0 + 187)));
        c.V0 = 0;
        c.V1 = (uint)(c.V1 + c.A0);
        m.WriteU16((c.S0 + 82), (ushort)c.V1);
        c.V1 = (uint)m.ReadU16((c.S0 + 80));
        c.A0 = (uint)(m.ReadU8((c.S1 + 1)));
        c.V1 = (uint)(c.V1 + 1);
        m.WriteU16((c.S0 + 80), (ushort)c.V1);
        m.WriteU16((c.S0 + 86), (ushort)c.A0);
        goto L1;
        }
        L0:
        c.V1 = (uint)m.ReadU16((c.S0 + 82));
        c.V0 = (uint)(c.A1 | 1);
        c.V1 = (uint)(c.V1 - 1);
        m.WriteU16((c.S0 + 82), (ushort)c.V1);
        c.V1 = (uint)(m.ReadU8((c.S1 - 1)));
        c.V0 = (uint)(c.V0 & 255);
        m.WriteU16((c.S0 + 86), (ushort)c.V1);
        L1:
        c.RA = m.ReadU32((c.SP + 28));
        c.S2 = m.ReadU32((c.SP + 24));
        c.S1 = m.ReadU32((c.SP + 20));
        c.S0 = m.ReadU32((c.SP + 16));
        c.SP = (uint)(c.SP + 32);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerX_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        // Loads the pointer kept at a fixed global word. Field +2 of that record is compared with
        // the u16 at base+13274, which is field +2 of the first slot in the 188-byte array
        // DestroyEntitiesFromIndex clears.
        c.V0 = 2147942400;
        c.V0 = (uint)m.ReadU32((c.V0 - 15432));
        c.V1 = (uint)m.ReadU16((c.V0 + 2));
        c.V0 = 2147942400;
        c.V0 = (uint)(m.ReadU16((c.V0 + 13274)));
        c.V1 = (uint)(c.V1 - c.V0);
        // The difference is treated as 16-bit: shifting bit 15 into the sign position selects
        // negation, and the result is sign-extended into V0. Values 100 and 160 give −60, returned
        // as 60.
        c.V0 = (uint)(c.V1 << 16);
        if ((int)c.V0 >= 0)
        {
            c.A0 = (uint)(c.V1);
        }
        else
        {
        c.A0 = (uint)(c.V1);
        c.A0 = (uint)(0 - c.V1);
        }
        c.V0 = (uint)(c.A0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerY_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.V0 = 2147942400;
        c.V0 = (uint)m.ReadU32((c.V0 - 15432));
        // Unlike the X version, both +6 values are sign-extended first and the absolute value is
        // taken on the full 32-bit difference, so no 16-bit wrap applies.
        c.V1 = (uint)(short)(m.ReadU16((c.V0 + 6)));
        c.V0 = 2147942400;
        c.V0 = (uint)(short)(m.ReadU16((c.V0 + 13278)));
        c.V0 = (uint)(c.V1 - c.V0);
        if ((int)c.V0 < 0)
        {
            c.V0 = (uint)(0 - c.V0);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSideToPlayer_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.A0 = 2147942400;
        c.A0 = (uint)m.ReadU32((c.A0 - 15432));
        c.V0 = 2147942400;
        c.V0 = (uint)(short)(m.ReadU16((c.V0 + 13274)));
        c.V1 = (uint)(short)(m.ReadU16((c.A0 + 2)));
        // Value 1 is set when the first slot's +2 is less than the entity's +2, and value 2 when
        // its +6 is less than the entity's +6. Both are signed 16-bit compares, so the result is
        // 0–3; a slot at (10, 20) and an entity at (15, 5) give 1.
        c.A1 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
        c.V1 = (uint)(short)(m.ReadU16((c.A0 + 6)));
        c.V0 = 2147942400;
        c.V0 = (uint)(short)(m.ReadU16((c.V0 + 13278)));
        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A0 = (uint)(c.A1);
        }
        else
        {
        c.A0 = (uint)(c.A1);
        c.A0 = (uint)(c.A1 | 2);
        }
        c.V0 = (uint)(c.A0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MoveEntity_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.V0 = 2147942400;
        // Adds the word at +8 to +0 and the word at +12 to +4 in place. Nothing is returned.
        c.V0 = (uint)m.ReadU32((c.V0 - 15432));
        c.V1 = (uint)m.ReadU32(c.V0);
        c.A1 = (uint)m.ReadU32((c.V0 + 8));
        c.A0 = (uint)m.ReadU32((c.V0 + 4));
        c.A2 = (uint)m.ReadU32((c.V0 + 12));
        c.V1 = (uint)(c.V1 + c.A1);
        c.A0 = (uint)(c.A0 + c.A2);
        m.WriteU32(c.V0, c.V1);
        m.WriteU32((c.V0 + 4), c.A0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FallEntity_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        c.A0 = 2147942400;
        c.A0 = (uint)m.ReadU32((c.A0 - 15432));
        // Adds 0x4000 to the word at +12 unless it already exceeds 0x5FFFF (327680|65535). The
        // compare is signed, so every negative value gets the increment. 0x5C000 becomes 0x60000
        // and then stops growing.
        c.V0 = 327680;
        c.V1 = (uint)m.ReadU32((c.A0 + 12));
        c.V0 = (uint)(c.V0 | 65535);
        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = (uint)(c.V1 + 16384);
            return;
        }
        c.V0 = (uint)(c.V1 + 16384);
        m.WriteU32((c.A0 + 12), c.V0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc3_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        // Saves RA and S0–S7 in a 136-byte frame. SP+16 and SP+56 serve as result buffers for the
        // probe calls.
        c.SP = c.SP - 136;
        m.WriteU32((c.SP + 104), c.S2);
        c.S2 = c.A0;
        m.WriteU32((c.SP + 128), c.RA);
        m.WriteU32((c.SP + 124), c.S7);
        m.WriteU32((c.SP + 120), c.S6);
        m.WriteU32((c.SP + 116), c.S5);
        m.WriteU32((c.SP + 112), c.S4);
        m.WriteU32((c.SP + 108), c.S3);
        m.WriteU32((c.SP + 100), c.S1);
        m.WriteU32((c.SP + 96), c.S0);
        c.RA = 2149339300;
        // Applies movement and gravity first, so the probes test the position after this frame's
        // motion.
        MoveEntity_no3(c, m0);
        c.RA = 2149339308;
        FallEntity_no3(c, m0);
        c.A1 = 2147942400;
        c.A1 = (uint)m.ReadU32((c.A1 - 15432));
        c.V0 = (uint)m.ReadU32((c.A1 + 12));
        // Only a non-negative +12 runs the probes. A negative one skips straight to setting bit
        // 0x10000000 of +52 and returning 0.
        if ((int)c.V0 >= 0)
        {
        c.S3 = 0;
        // S7 is the fixed slot holding the probe function pointer. S6 becomes 0xEFFFFFFF, a mask
        // that clears that same 0x10000000 bit.
        c.S7 = 2147745792;
        c.S7 = (uint)(c.S7 - 14404);
        c.S6 = 4026466304;
        c.S6 = (uint)(c.S6 | 65535);
        c.S4 = (uint)m.ReadU16((c.A1 + 2));
        c.S5 = (uint)m.ReadU16((c.A1 + 6));
        // Runs up to four probes. A0 points to u16 (dx, dy) pairs that are added cumulatively to
        // the +2 and +6 values, so each probe lies further from the entity. S3 counts the
        // iterations.
        do
        {
        ZalriVel.Runtime.Interrupts.Poll(c, m0);
        c.V1 = (uint)m.ReadU16((c.S2));
        c.S2 = (uint)(c.S2 + 2);
        c.A2 = (uint)(c.SP + 16);
        c.A3 = 0;
        c.V0 = (uint)m.ReadU16((c.S2));
        c.V1 = (uint)(c.S4 + c.V1);
        c.S4 = (uint)(c.V1);
        c.V0 = (uint)(c.S5 + c.V0);
        c.S5 = (uint)(c.V0);
        c.V1 = (uint)(c.V1 << 16);
        c.S1 = (uint)((int)c.V1 >> 16);
        c.A0 = (uint)(c.S1);
        c.V0 = (uint)(c.V0 << 16);
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)m.ReadU32(c.S7);
        c.A1 = (uint)(c.S0);
        c.RA = 2149339436;
        // Calls the probe with the sign-extended x and y, the buffer at SP+16 and A3 = 0. Bit
        // 0x8000 of the first result word gates any further test; if it is clear, the next offset
        // is tried.
        Dispatcher.Call(c, m0, c.V0);
        c.A0 = (uint)m.ReadU32((c.SP + 16));
        c.V0 = (uint)(c.A0 & 32768);
        if (c.V0 == 0)
        {
        c.S2 = (uint)(c.S2 + 2);
        }
        else
        {
        c.S2 = (uint)(c.S2 + 2);
        c.V0 = (uint)(c.S3 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 1;
        // The second iteration (S3 = 1) has its own branch, which requires bit 0x1. Other
        // iterations go to L0 and test the mask 0x5.
        if (c.V0 != c.V1)
        {
            c.V0 = (uint)(c.A0 & 5);
            goto L0;
        }
        c.V0 = (uint)(c.A0 & 5);
        c.V0 = (uint)(c.A0 & 1);
        if (c.V0 == 0)
        {
        c.V0 = (uint)(c.S3 + 1);
        goto L1;
        }
        c.V0 = (uint)(c.S3 + 1);
        // Probes 8 less in y into SP+56. If bit 0x1 is set there, the next offset is tried.
        // Otherwise both velocity words are zeroed, +6 grows by 4 plus the u16 at SP+40 (offset 24
        // of the first result), bit 0x10000000 is cleared, and 1 is returned.
        c.A0 = (uint)(c.S1);
        c.A1 = (uint)(c.S0 - 8);
        c.A2 = (uint)(c.SP + 56);
        c.V0 = (uint)m.ReadU32(c.S7);
        c.A3 = 0;
        c.RA = 2149339516;
        Dispatcher.Call(c, m0, c.V0);
        c.V0 = (uint)m.ReadU32((c.SP + 56));
        c.V0 = (uint)(c.V0 & 1);
        if (c.V0 != 0)
        {
            c.V0 = (uint)(c.S3 + 1);
            goto L1;
        }
        c.V0 = (uint)(c.S3 + 1);
        c.A1 = 2147942400;
        c.A1 = (uint)m.ReadU32((c.A1 - 15432));
        c.A2 = (uint)m.ReadU16((c.SP + 40));
        c.A0 = (uint)m.ReadU16((c.A1 + 6));
        c.V1 = (uint)m.ReadU32((c.A1 + 52));
        c.V0 = 1;
        m.WriteU32((c.A1 + 8), 0);
        m.WriteU32((c.A1 + 12), 0);
        c.A0 = (uint)(c.A0 + 4);
        c.A0 = (uint)(c.A0 + c.A2);
        c.V1 = (uint)(c.V1 & c.S6);
        m.WriteU16((c.A1 + 6), (ushort)c.A0);
        m.WriteU32((c.A1 + 52), c.V1);
        goto L2;
        }
        c.V0 = (uint)(c.A0 & 5);
        L0:
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.S3 + 1);
            goto L1;
        }
        c.V0 = (uint)(c.S3 + 1);
        c.V0 = (uint)(c.S3 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 1;
        if (c.V0 == c.V1)
        {
            c.V0 = (uint)(c.S3 + 1);
            goto L1;
        }
        c.V0 = (uint)(c.S3 + 1);
        // With bit 0x4 set, the method clears bit 0x10000000 of +52 and returns 4 without touching
        // the velocities.
        c.V0 = (uint)(c.A0 & 4);
        if (c.V0 == 0)
        {
        c.V0 = 4;
        }
        else
        {
        c.V0 = 4;
        c.A0 = 2147942400;
        c.A0 = (uint)m.ReadU32((c.A0 - 15432));
        c.V1 = (uint)m.ReadU32((c.A0 + 52));
        c.V1 = (uint)(c.V1 & c.S6);
        m.WriteU32((c.A0 + 52), c.V1);
        goto L2;
        }
        // Otherwise bit 0x1 triggers the same check 8 less in y, using the cumulative S4/S5
        // values. On success, +6 grows by the u16 at SP+40 alone, without the extra 4, and 1 is
        // returned.
        c.A0 = (uint)(c.S4 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)(c.S5 << 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)(c.A1 - 8);
        c.A2 = (uint)(c.SP + 56);
        c.V0 = 2147745792;
        c.V0 = (uint)m.ReadU32((c.V0 - 14404));
        c.A3 = 0;
        c.RA = 2149339712;
        Dispatcher.Call(c, m0, c.V0);
        c.V0 = (uint)m.ReadU32((c.SP + 56));
        c.V0 = (uint)(c.V0 & 1);
        if (c.V0 != 0)
        {
            c.V0 = (uint)(c.S3 + 1);
            goto L1;
        }
        c.V0 = (uint)(c.S3 + 1);
        c.A1 = 2147942400;
        c.A1 = (uint)m.ReadU32((c.A1 - 15432));
        c.A2 = (uint)m.ReadU16((c.SP + 40));
        c.V1 = (uint)m.ReadU16((c.A1 + 6));
        c.A0 = (uint)m.ReadU32((c.A1 + 52));
        c.V0 = 1;
        m.WriteU32((c.A1 + 8), 0);
        m.WriteU32((c.A1 + 12), 0);
        c.V1 = (uint)(c.V1 + c.A2);
        c.A0 = (uint)(c.A0 & c.S6);
        m.WriteU16((c.A1 + 6), (ushort)c.V1);
        m.WriteU32((c.A1 + 52), c.A0);
        goto L2;
        L1:
        c.S3 = (uint)(c.V0);
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V0 < 4) ? 1 : 0);
        }while(c.V0 != 0);
        }
        // Reached when no probe settles the entity or the speed at +12 was negative: sets bit
        // 0x10000000 of +52 and returns 0.
        c.V1 = 2147942400;
        c.V1 = (uint)m.ReadU32((c.V1 - 15432));
        c.V0 = 0;
        c.A0 = (uint)m.ReadU32((c.V1 + 52));
        c.A1 = 268435456;
        c.A0 = (uint)(c.A0 | c.A1);
        m.WriteU32((c.V1 + 52), c.A0);
        L2:
        c.RA = m.ReadU32((c.SP + 128));
        c.S7 = m.ReadU32((c.SP + 124));
        c.S6 = m.ReadU32((c.SP + 120));
        c.S5 = m.ReadU32((c.SP + 116));
        c.S4 = m.ReadU32((c.SP + 112));
        c.S3 = m.ReadU32((c.SP + 108));
        c.S2 = m.ReadU32((c.SP + 104));
        c.S1 = m.ReadU32((c.SP + 100));
        c.S0 = m.ReadU32((c.SP + 96));
        c.SP = (uint)(c.SP + 136);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc2_no3(CpuContext c, IMemory m0)
    {
        PSMemory m = (PSMemory)m0;
        // A0 points to four u16 offsets. The +0 word moves by +8 and +6 grows by 3, then a probe
        // at (+2 + off0, new +6 + off1) decides the rest. Without bit 0x1 in its result, the
        // method returns 0.
        c.SP = c.SP - 72;
        m.WriteU32((c.SP + 56), c.S0);
        c.S0 = c.A0;
        c.A2 = (uint)(c.SP + 16);
        c.V1 = 2147942400;
        c.V1 = (uint)m.ReadU32((c.V1 - 15432));
        c.A3 = 0;
        m.WriteU32((c.SP + 68), c.RA);
        m.WriteU32((c.SP + 64), c.S2);
        m.WriteU32((c.SP + 60), c.S1);
        c.V0 = (uint)m.ReadU32(c.V1);
        c.A0 = (uint)m.ReadU32((c.V1 + 8));
        c.T0 = (uint)m.ReadU16((c.V1 + 6));
        c.V0 = (uint)(c.V0 + c.A0);
        c.T0 = (uint)(c.T0 + 3);
        m.WriteU32(c.V1, c.V0);
        m.WriteU16((c.V1 + 6), (ushort)c.T0);
        c.V1 = (uint)m.ReadU16((c.V1 + 2));
        c.V0 = (uint)m.ReadU16((c.S0));
        c.S0 = (uint)(c.S0 + 2);
        c.S1 = (uint)(c.V1 + c.V0);
        c.A0 = (uint)(c.S1 << 16);
        c.V0 = (uint)m.ReadU16((c.S0));
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = (uint)(c.T0 + c.V0);
        c.A1 = (uint)(c.T0 << 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 2147745792;
        c.V0 = (uint)m.ReadU32((c.V0 - 14404));
        c.S2 = (uint)(c.T0);
        c.RA = 2149340012;
        Dispatcher.Call(c, m0, c.V0);
        c.V0 = (uint)m.ReadU32((c.SP + 16));
        c.V0 = (uint)(c.V0 & 1);
        if (c.V0 != 0)
        {
        c.S0 = (uint)(c.S0 + 2);
        goto L0;
        }
        c.S0 = (uint)(c.S0 + 2);
        c.V0 = 0;
        goto L1;
        L0:
        c.V0 = 2147942400;
        c.V0 = (uint)m.ReadU32((c.V0 - 15432));
        c.A0 = (uint)m.ReadU16((c.SP + 40));
        c.V1 = (uint)m.ReadU16((c.V0 + 6));
        c.A1 = (uint)m.ReadU32((c.V0 + 8));
        c.V1 = (uint)(c.V1 + c.A0);
        if (c.A1 == 0)
        {
        m.WriteU16((c.V0 + 6), (ushort)c.V1);
        }
        else
        {
        m.WriteU16((c.V0 + 6), (ushort)c.V1);
        // The third offset is applied in the direction of +8, subtracted for a negative speed and
        // added otherwise, to give the side x. The fourth offset, added to the +6 value from
        // before the SP+40 adjustment, gives the side y; the probes go at y−7 and y+8.
        if ((int)c.A1 < 0)
        {
        c.V0 = (uint)m.ReadU16((c.S0));
        c.S0 = (uint)(c.S0 + 2);
        c.V0 = (uint)(c.S1 - c.V0);
        }
        else
        {
        c.V0 = (uint)m.ReadU16((c.S0));
        c.S0 = (uint)(c.S0 + 2);
        c.V0 = (uint)(c.V0 + c.S1);
        }
        c.V0 = (uint)(c.V0 << 16);
        c.S1 = (uint)((int)c.V0 >> 16);
        c.A0 = (uint)(c.S1);
        c.A2 = (uint)(c.SP + 16);
        c.V0 = (uint)m.ReadU16((c.S0));
        c.A3 = 0;
        c.S0 = (uint)(c.S2 + c.V0);
        c.A1 = (uint)(c.S0 - 7);
        c.S2 = 2147745792;
        c.S2 = (uint)(c.S2 - 14404);
        c.A1 = (uint)(c.A1 << 16);
        c.V0 = (uint)m.ReadU32(c.S2);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149340168;
        Dispatcher.Call(c, m0, c.V0);
        // If the y−7 probe hits, the result masked with 0x8002 must equal exactly 2 for the move
        // to be undone with result 255. Any other hit returns 97.
        c.V1 = (uint)m.ReadU32((c.SP + 16));
        c.V0 = (uint)(c.V1 & 1);
        if (c.V0 == 0)
        {
        c.V1 = (uint)(c.V1 & 32770);
        }
        else
        {
        c.V1 = (uint)(c.V1 & 32770);
        c.V0 = 2;
        if (c.V1 != c.V0)
        {
            c.V0 = 97;
            goto L1;
        }
        c.V0 = 97;
        c.V1 = 2147942400;
        c.V1 = (uint)m.ReadU32((c.V1 - 15432));
        c.A0 = (uint)m.ReadU32(c.V1);
        c.A1 = (uint)m.ReadU32((c.V1 + 8));
        c.V0 = 255;
        goto L2;
        }
        c.A0 = (uint)(c.S1);
        c.A1 = (uint)(c.S0 + 8);
        c.A1 = (uint)(c.A1 << 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A2 = (uint)(c.SP + 16);
        c.V0 = (uint)m.ReadU32(c.S2);
        c.A3 = 0;
        c.RA = 2149340264;
        Dispatcher.Call(c, m0, c.V0);
        // The y+8 probe: bit 0x1 with 0x8000 returns 97, bit 0x1 alone returns 1, and no hit falls
        // through to the undo with result 128.
        c.V1 = (uint)m.ReadU32((c.SP + 16));
        c.V0 = (uint)(c.V1 & 1);
        if (c.V0 == 0)
        {
        c.V1 = (uint)(c.V1 & 32768);
        }
        else
        {
        c.V1 = (uint)(c.V1 & 32768);
        if (c.V1 == 0)
        {
            c.V0 = 1;
            goto L1;
        }
        c.V0 = 1;
        c.V0 = 97;
        goto L1;
        }
        c.V1 = 2147942400;
        c.V1 = (uint)m.ReadU32((c.V1 - 15432));
        c.A0 = (uint)m.ReadU32(c.V1);
        c.A1 = (uint)m.ReadU32((c.V1 + 8));
        c.V0 = 128;
        L2:
        m.WriteU32((c.V1 + 8), 0);
        c.A0 = (uint)(c.A0 - c.A1);
        m.WriteU32(c.V1, c.A0);
        goto L1;
        }
        // Reached after the +6 adjustment when +8 was zero.
        c.V0 = 1;
        L1:
        c.RA = m.ReadU32((c.SP + 68));
        c.S2 = m.ReadU32((c.SP + 64));
        c.S1 = m.ReadU32((c.SP + 60));
        c.S0 = m.ReadU32((c.SP + 56));
        c.SP = (uint)(c.SP + 72);
    }
}
