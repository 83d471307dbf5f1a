/*
 * Helpers for 188-byte records: clearing one record or a run of them, setting a bit in a fixed
 * bitmap, stepping two-byte frame tables, comparing position halfwords at offsets 2 and 6 with the
 * first table record, applying the velocity words at 8 and 12, and probing points around a record
 * through a routine reached by a pointer at a fixed address. Each method works on the emulated CPU
 * state and memory, reads any arguments from A registers and leaves its result in V0. The
 * position, movement and collision methods read their record through one pointer word at a fixed
 * address rather than an argument. UnkCollisionFunc3_bo4 runs MoveEntity_bo4 before probing, and
 * UnkAnimFunc_bo4 calls Random_bo4 when a table wraps.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Clears the 188-byte record whose address is in A0. If bit 23 (8388608) of its word at offset
    /// 52 is set, it first calls the routine whose pointer is stored at a fixed address, passing
    /// the record's word at offset 100 in A0, and only zeroes the record after that call returns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntity_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        // Saves S0 and RA in a 24-byte frame on the emulated stack, since S0 keeps the record
        // pointer across the call and the call overwrites RA.
        c.SP = c.SP - 24u;
        _m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        _m.WriteU32(c.SP + 20u, c.RA);
        c.V0 = _m.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14412u);
            c.A0 = _m.ReadU32(c.S0 + 100u);
            // RA is set to the address execution resumes at, as the callee expects.
            c.RA = 0x801B9E0C;
            Dispatcher.Call(c, m, c.V0);
        }
        // Zero-fill loop: V1 counts from 1 up to 47 (A1), one word per pass, so exactly 47 words
        // or 188 bytes are cleared, the same stride DestroyEntitiesFromIndex_bo4 steps by.
        c.A0 = c.S0;
        c.A1 = 47u;
        c.V1 = 0u;
        do {
            Interrupts.Poll(c, m);
            _m.WriteU32(c.A0, 0u);
            c.V1 = c.V1 + 1u;
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.A0 + 4u;
        } while (true);
        // The loop breaks before its last increment, so this leaves A0 at record + 188.
        c.A0 = c.A0 + 4u;
        c.RA = _m.ReadU32(c.SP + 20u);
        c.S0 = _m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Calls a fixed routine on each 188-byte record from index A0 up to a fixed end address. If
    /// the start is already at or past the end, no call is made.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntitiesFromIndex_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.SP = c.SP - 32u;
        // Sign-extends the low 16 bits of the index, so 0xFFFF acts as -1.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)(c.A0) >> 16);
        // Multiplies by 188 with shifts: 3*i, then 48*i, minus i gives 47*i, times 4 gives 188*i;
        // for i = 2 the offset is 376.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        // Table base; GetDistanceToPlayerX_bo4 and its siblings read this same base plus 2 and
        // plus 6, which is the first record.
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 13272u;
        _m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.V0 + c.V1;
        // End address; the comparison is unsigned, so the loop runs while the record address is
        // below it.
        c.V1 = 2148007936u;
        c.V1 = c.V1 - 4324u;
        c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
        _m.WriteU32(c.SP + 24u, c.RA);
        // S1 is saved on both branches; only the looping branch then uses it to hold the end
        // address across calls.
        if (c.V0 == 0) {
            _m.WriteU32(c.SP + 20u, c.S1);
        } else {
            _m.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.V1;
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801B9E94;
                // S0 and S1 carry the cursor and limit because they are preserved across the call.
                Dispatcher.Call(c, m, 0x801B9DD4u);
                c.S0 = c.S0 + 188u;
                c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
            } while (c.V0 != 0);
        }
        c.RA = _m.ReadU32(c.SP + 24u);
        c.S1 = _m.ReadU32(c.SP + 20u);
        c.S0 = _m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Sets one bit in a fixed bitmap for the record in A0, indexed by its halfword at offset 50
    /// minus one. A zero halfword writes nothing. For 40 the slot is 39: word 39 &gt;&gt; 5 = 1
    /// (byte offset 4), bit 39 &amp; 31 = 7.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PreventEntityFromRespawning_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.A0 = _m.ReadU16(c.A0 + 50u);
        if (c.A0 == 0) {
            // Leaves A0 at 0xFFFFFFFF on this exit; memory is unchanged.
            c.A0 = c.A0 - 1u;
            return;
        }
        c.A0 = c.A0 - 1u;
        c.V1 = c.A0 >> 5;
        c.V1 = c.V1 & 65535u;
        c.V0 = 2148073472u;
        c.V0 = c.V0 + 29736u;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        c.A1 = _m.ReadU32(c.V1);
        // Read-modify-write, so bits already set for other slots are kept.
        c.V0 = c.V0 << (int)((c.A0) & 31);
        c.V0 = c.V0 | c.A1;
        _m.WriteU32(c.V1, c.V0);
    }

    /// <summary>
    /// Steps a frame table at A0 for the record at A1. Entries are two bytes (duration, value);
    /// offset 80 holds the entry index, 82 a signed countdown, 86 the current value. V0 returns 1
    /// while a frame counts, 0x81 when a new entry starts, 0 on wrap or stop. Example: table
    /// {3,10,2,11,0} from state 0/0 loads entry 0, sets 82 = 3 and ticks it to 2, 86 = 10, index 1,
    /// returns 0x81; the next two calls return 1, then entry 1 loads.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AnimateEntity_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.A3 = 0u;
        c.V0 = _m.ReadU16(c.A1 + 80u);
        c.V1 = (uint)(short)(_m.ReadU16(c.A1 + 82u));
        // Entry byte offset is index * 2, kept within 16 bits.
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535u;
        // A nonzero countdown skips table parsing and reaches the tick at LBB_14 with A3 still 0,
        // giving a return of 1.
        if (c.V1 != 0) {
            c.A2 = c.A0 + c.V0;
        } else {
            c.A2 = c.A0 + c.V0;
            c.V1 = _m.ReadU8(c.A2);
            // A zero duration byte ends the table and makes it wrap to entry 0.
            if (c.V1 == 0) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                // A 0xFF byte stops the animation: it returns 0 without touching index, countdown
                // or value, so every later call also returns 0.
                if (c.V1 != c.V0) {
                    c.A3 = 128u;
                } else {
                    c.A3 = 128u;
                    c.V0 = 0u;
                    return;
                }
                // Loads the new entry: countdown from its first byte, value from its second, index
                // advanced; A2 ends just past the entry.
                c.V0 = _m.ReadU8(c.A2);
                c.A2 = c.A2 + 1u;
                _m.WriteU16(c.A1 + 82u, (ushort)c.V0);
                c.V1 = _m.ReadU8(c.A2);
                c.V0 = _m.ReadU16(c.A1 + 80u);
                c.A2 = c.A2 + 1u;
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.A1 + 80u, (ushort)c.V0);
                _m.WriteU16(c.A1 + 86u, (ushort)c.V1);
                goto LBB_14;
            }
            // Wrap path: restarts at entry 0 and loads it but skips the tick, so this first frame
            // lasts one call longer than after a normal advance, and V0 is 0.
            c.A2 = c.A0;
            _m.WriteU16(c.A1 + 80u, (ushort)0);
            _m.WriteU16(c.A1 + 82u, (ushort)0);
            c.V1 = _m.ReadU8(c.A2);
            c.V0 = 0u;
            _m.WriteU16(c.A1 + 82u, (ushort)c.V1);
            c.V1 = _m.ReadU16(c.A1 + 80u);
            c.A0 = _m.ReadU8(c.A2 + 1u);
            c.V1 = c.V1 + 1u;
            _m.WriteU16(c.A1 + 80u, (ushort)c.V1);
            _m.WriteU16(c.A1 + 86u, (ushort)c.A0);
            return;
        }
        // Tick: also rereads the current entry's value byte (A2 - 1) into 86.
        LBB_14:
        c.V1 = _m.ReadU16(c.A1 + 82u);
        // A3 is 0 on a plain tick and 128 after a new entry, so V0 is 1 or 0x81.
        c.V0 = c.A3 | 1u;
        c.V1 = c.V1 - 1u;
        _m.WriteU16(c.A1 + 82u, (ushort)c.V1);
        c.V1 = _m.ReadU8(c.A2 - 1u);
        c.V0 = c.V0 & 255u;
        _m.WriteU16(c.A1 + 86u, (ushort)c.V1);
    }

    /// <summary>
    /// Same table stepping and return values as AnimateEntity_bo4, except each loaded duration has
    /// the byte at offset 187 added. That byte is redrawn only when the table wraps, as (A2 &amp;
    /// 255) * random &gt;&gt; 8. Example: A2 = 64 and a random value of 200 give 12800 &gt;&gt; 8 =
    /// 50, so a duration of 3 yields a countdown of 53.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkAnimFunc_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        // Saves S0–S2 and RA: S0 holds the record, S1 the table cursor and S2 the scale from A2
        // across the Random_bo4 call.
        c.SP = c.SP - 32u;
        _m.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        _m.WriteU32(c.SP + 28u, c.RA);
        _m.WriteU32(c.SP + 24u, c.S2);
        _m.WriteU32(c.SP + 20u, c.S1);
        c.V0 = _m.ReadU16(c.S0 + 80u);
        c.A1 = 0u;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535u;
        c.S1 = c.A0 + c.V0;
        // Countdown is read signed; nonzero goes to the tick at LBB_16 with A1 = 0, giving a
        // return of 1.
        c.V0 = (uint)(short)(_m.ReadU16(c.S0 + 82u));
        if (c.V0 != 0) {
            c.S2 = c.A2;
        } else {
            c.S2 = c.A2;
            c.V1 = _m.ReadU8(c.S1);
            if (c.V1 == 0) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    c.A1 = 128u;
                } else {
                    c.A1 = 128u;
                    c.V0 = 0u;
                    goto LBB_17;
                }
                c.V0 = _m.ReadU8(c.S1);
                c.S1 = c.S1 + 1u;
                // Duration plus bias, stored as a 16-bit countdown; with both bytes at most 255 it
                // is at most 510.
                c.V1 = _m.ReadU8(c.S0 + 187u);
                c.V0 = c.V0 + c.V1;
                _m.WriteU16(c.S0 + 82u, (ushort)c.V0);
                c.V1 = _m.ReadU8(c.S1);
                c.V0 = _m.ReadU16(c.S0 + 80u);
                c.S1 = c.S1 + 1u;
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.S0 + 80u, (ushort)c.V0);
                _m.WriteU16(c.S0 + 86u, (ushort)c.V1);
                goto LBB_16;
            }
            // Wrap path: resets index and countdown, then draws a new bias before loading entry 0.
            c.S1 = c.A0;
            _m.WriteU16(c.S0 + 80u, (ushort)0);
            _m.WriteU16(c.S0 + 82u, (ushort)0);
            c.RA = 0x801BA05C;
            Random_bo4(c, m);
            // Multiplies the scale by the value Random_bo4 left in V0 as a signed product in
            // LO/HI; only LO is used, shifted right arithmetically by 8 and truncated to a byte.
            c.V1 = c.S2 & 255u;
            long LODRule = ((long)((int)(c.V1)) * (long)((int)(c.V0)));
            c.LO = (uint)((ulong)LODRule);
            c.HI = (uint)(LODRule >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)(c.V0) >> 8);
            _m.WriteU8(c.S0 + 187u, (byte)c.V0);
            c.V1 = _m.ReadU8(c.S1);
            c.A0 = _m.ReadU8(c.S0 + 187u);
            c.V0 = 0u;
            c.V1 = c.V1 + c.A0;
            // Entry 0's duration plus the new bias becomes the countdown with no tick on this
            // call, and V0 is 0.
            _m.WriteU16(c.S0 + 82u, (ushort)c.V1);
            c.V1 = _m.ReadU16(c.S0 + 80u);
            c.A0 = _m.ReadU8(c.S1 + 1u);
            c.V1 = c.V1 + 1u;
            _m.WriteU16(c.S0 + 80u, (ushort)c.V1);
            _m.WriteU16(c.S0 + 86u, (ushort)c.A0);
            goto LBB_17;
        }
        LBB_16:
        c.V1 = _m.ReadU16(c.S0 + 82u);
        c.V0 = c.A1 | 1u;
        c.V1 = c.V1 - 1u;
        _m.WriteU16(c.S0 + 82u, (ushort)c.V1);
        c.V1 = _m.ReadU8(c.S1 - 1u);
        c.V0 = c.V0 & 255u;
        _m.WriteU16(c.S0 + 86u, (ushort)c.V1);
        LBB_17:
        c.RA = _m.ReadU32(c.SP + 28u);
        c.S2 = _m.ReadU32(c.SP + 24u);
        c.S1 = _m.ReadU32(c.SP + 20u);
        c.S0 = _m.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Returns in V0 the absolute difference between the halfword at offset 2 of the pointed-to
    /// record and that of the first table record. Example: 100 and 130 give -30, returned as 30.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerX_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = _m.ReadU32(c.V0 - 15432u);
        c.V1 = _m.ReadU16(c.V0 + 2u);
        c.V0 = 2147942400u;
        c.V0 = _m.ReadU16(c.V0 + 13274u);
        c.V1 = c.V1 - c.V0;
        // Direction is taken from bit 15 of the 16-bit difference.
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0) {
            c.A0 = c.V1;
        } else {
            c.A0 = c.V1;
            c.A0 = 0u - c.V1;
        }
        // Result is sign-extended from 16 bits.
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)(c.V0) >> 16);
    }

    /// <summary>
    /// Same comparison on the halfwords at offset 6, but both are sign-extended first and the
    /// difference and its absolute value stay 32-bit. Example: -10 and 20 give 30.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetDistanceToPlayerY_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = _m.ReadU32(c.V0 - 15432u);
        c.V1 = (uint)(short)(_m.ReadU16(c.V0 + 6u));
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)(_m.ReadU16(c.V0 + 13278u));
        c.V0 = c.V1 - c.V0;
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
    }

    /// <summary>
    /// Returns a 2-bit code comparing signed halfwords of the pointed-to record with the first
    /// table record: bit 0 when the table record's offset-2 value is smaller, bit 1 when its
    /// offset-6 value is smaller. Example: table at (50, 80), record at (60, 70) gives 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSideToPlayer_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = _m.ReadU32(c.A0 - 15432u);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)(_m.ReadU16(c.V0 + 13274u));
        c.V1 = (uint)(short)(_m.ReadU16(c.A0 + 2u));
        c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        c.V1 = (uint)(short)(_m.ReadU16(c.A0 + 6u));
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)(_m.ReadU16(c.V0 + 13278u));
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            c.A0 = c.A1;
        } else {
            c.A0 = c.A1;
            c.A0 = c.A1 | 2u;
        }
        c.V0 = c.A0;
    }

    /// <summary>
    /// Adds the words at offsets 8 and 12 to the words at 0 and 4 of the pointed-to record; the
    /// halfwords at 2 and 6 that other methods read lie inside those words.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MoveEntity_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = _m.ReadU32(c.V0 - 15432u);
        c.V1 = _m.ReadU32(c.V0);
        c.A1 = _m.ReadU32(c.V0 + 8u);
        c.A0 = _m.ReadU32(c.V0 + 4u);
        c.A2 = _m.ReadU32(c.V0 + 12u);
        c.V1 = c.V1 + c.A1;
        c.A0 = c.A0 + c.A2;
        _m.WriteU32(c.V0, c.V1);
        _m.WriteU32(c.V0 + 4u, c.A0);
    }

    /// <summary>
    /// Adds 16384 to the word at offset 12 only while it is at most 393215 (327680 | 65535),
    /// compared signed. So 393215 becomes 409599 and then stays; negative values always grow.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void FallEntity_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = _m.ReadU32(c.A0 - 15432u);
        c.V0 = 327680u;
        c.V1 = _m.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 | 65535u;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.V1 + 16384u;
            return;
        }
        c.V0 = c.V1 + 16384u;
        _m.WriteU32(c.A0 + 12u, c.V0);
    }

    /// <summary>
    /// Moves the pointed-to record, calls a fixed routine, then, only if the word at offset 12 is
    /// not negative, probes up to four points listed at A0. Each point is a pair of halfword
    /// offsets added cumulatively to the previous point, starting from offsets 2 and 6; the probe
    /// gets x in A0, y in A1 and a buffer in A2. V0 returns 1 when the record is stopped, 4 on bit
    /// 2, and 0 when nothing hits, which also sets bit 28 of the word at offset 52.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc3_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        // 136-byte frame: S0–S7 and RA at SP+96 and up, probe buffers at SP+16 and SP+56.
        c.SP = c.SP - 136u;
        _m.WriteU32(c.SP + 104u, c.S2);
        c.S2 = c.A0;
        _m.WriteU32(c.SP + 128u, c.RA);
        _m.WriteU32(c.SP + 124u, c.S7);
        _m.WriteU32(c.SP + 120u, c.S6);
        _m.WriteU32(c.SP + 116u, c.S5);
        _m.WriteU32(c.SP + 112u, c.S4);
        _m.WriteU32(c.SP + 108u, c.S3);
        _m.WriteU32(c.SP + 100u, c.S1);
        _m.WriteU32(c.SP + 96u, c.S0);
        c.RA = 0x801BA214;
        MoveEntity_bo4(c, m);
        c.RA = 0x801BA21C;
        Dispatcher.Call(c, m, 0x801BA1B8u);
        c.A1 = 2147942400u;
        c.A1 = _m.ReadU32(c.A1 - 15432u);
        c.V0 = _m.ReadU32(c.A1 + 12u);
        if ((int)c.V0 >= 0) {
            c.S3 = 0u;
            c.S7 = 2147745792u;
            c.S7 = c.S7 - 14404u;
            // 4026466304 | 65535 forms a mask that clears only bit 28, the bit 268435456 set on
            // the no-hit exit.
            c.S6 = 4026466304u;
            c.S6 = c.S6 | 65535u;
            c.S4 = _m.ReadU16(c.A1 + 2u);
            c.S5 = _m.ReadU16(c.A1 + 6u);
            // S3 counts points 0 to 3; S4 and S5 hold the running position, and S1/S0 get its
            // sign-extended copies.
            do {
                Interrupts.Poll(c, m);
                c.V1 = _m.ReadU16(c.S2);
                c.S2 = c.S2 + 2u;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = _m.ReadU16(c.S2);
                c.V1 = c.S4 + c.V1;
                c.S4 = c.V1;
                c.V0 = c.S5 + c.V0;
                c.S5 = c.V0;
                c.V1 = c.V1 << 16;
                c.S1 = (uint)((int)(c.V1) >> 16);
                c.A0 = c.S1;
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)(c.V0) >> 16);
                c.V0 = _m.ReadU32(c.S7);
                c.A1 = c.S0;
                c.RA = 0x801BA29C;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = _m.ReadU32(c.SP + 16u);
                c.V0 = c.A0 & 32768u;
                // With bit 15 set, only point 1 is handled here; other points go to the bit 0 and
                // bit 2 tests at LBB_133.
                if (c.V0 == 0) {
                    c.S2 = c.S2 + 2u;
                } else {
                    c.S2 = c.S2 + 2u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    c.V1 = 1u;
                    if (c.V0 != c.V1) {
                        c.V0 = c.A0 & 5u;
                        goto LBB_133;
                    }
                    c.V0 = c.A0 & 5u;
                    // For point 1 with bits 15 and 0, a second probe at y - 8 must come back with
                    // bit 0 clear before the record is stopped.
                    c.V0 = c.A0 & 1u;
                    if (c.V0 == 0) {
                        c.V0 = c.S3 + 1u;
                        goto LBB_134;
                    }
                    c.V0 = c.S3 + 1u;
                    c.A0 = c.S1;
                    c.A1 = c.S0 - 8u;
                    c.A2 = c.SP + 56u;
                    c.V0 = _m.ReadU32(c.S7);
                    c.A3 = 0u;
                    c.RA = 0x801BA2EC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = _m.ReadU32(c.SP + 56u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0) {
                        c.V0 = c.S3 + 1u;
                        goto LBB_134;
                    }
                    c.V0 = c.S3 + 1u;
                    // Stop: zeroes both velocity words, moves offset 6 by 4 plus the halfword at
                    // SP+40 (offset 24 of the buffer), clears bit 28 and returns 1.
                    c.A1 = 2147942400u;
                    c.A1 = _m.ReadU32(c.A1 - 15432u);
                    c.A2 = _m.ReadU16(c.SP + 40u);
                    c.A0 = _m.ReadU16(c.A1 + 6u);
                    c.V1 = _m.ReadU32(c.A1 + 52u);
                    c.V0 = 1u;
                    _m.WriteU32(c.A1 + 8u, 0u);
                    _m.WriteU32(c.A1 + 12u, 0u);
                    c.A0 = c.A0 + 4u;
                    c.A0 = c.A0 + c.A2;
                    c.V1 = c.V1 & c.S6;
                    _m.WriteU16(c.A1 + 6u, (ushort)c.A0);
                    _m.WriteU32(c.A1 + 52u, c.V1);
                    goto LBB_132;
                }
                c.V0 = c.A0 & 5u;
                // Points with neither bit 0 nor bit 2 are skipped, and point 1 is skipped here
                // even when one is set.
                LBB_133:
                if (c.V0 == 0) {
                    c.V0 = c.S3 + 1u;
                } else {
                    c.V0 = c.S3 + 1u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)(c.V0) >> 16);
                    c.V1 = 1u;
                    if (c.V0 == c.V1) {
                        c.V0 = c.S3 + 1u;
                    } else {
                        c.V0 = c.S3 + 1u;
                        // Bit 2 clears bit 28 and returns 4 without changing position or velocity.
                        c.V0 = c.A0 & 4u;
                        if (c.V0 == 0) {
                            c.V0 = 4u;
                        } else {
                            c.V0 = 4u;
                            c.A0 = 2147942400u;
                            c.A0 = _m.ReadU32(c.A0 - 15432u);
                            c.V1 = _m.ReadU32(c.A0 + 52u);
                            c.V1 = c.V1 & c.S6;
                            _m.WriteU32(c.A0 + 52u, c.V1);
                            goto LBB_132;
                        }
                        // Bit 0 without bit 2 repeats the y - 8 check; a clear result stops the
                        // record, moving offset 6 by the buffer halfword alone, without the extra
                        // 4.
                        c.A0 = c.S4 << 16;
                        c.A0 = (uint)((int)(c.A0) >> 16);
                        c.A1 = c.S5 << 16;
                        c.A1 = (uint)((int)(c.A1) >> 16);
                        c.A1 = c.A1 - 8u;
                        c.A2 = c.SP + 56u;
                        c.V0 = 2147745792u;
                        c.V0 = _m.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 0x801BA3B0;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = _m.ReadU32(c.SP + 56u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0) {
                            c.V0 = c.S3 + 1u;
                        } else {
                            c.V0 = c.S3 + 1u;
                            c.A1 = 2147942400u;
                            c.A1 = _m.ReadU32(c.A1 - 15432u);
                            c.A2 = _m.ReadU16(c.SP + 40u);
                            c.V1 = _m.ReadU16(c.A1 + 6u);
                            c.A0 = _m.ReadU32(c.A1 + 52u);
                            c.V0 = 1u;
                            _m.WriteU32(c.A1 + 8u, 0u);
                            _m.WriteU32(c.A1 + 12u, 0u);
                            c.V1 = c.V1 + c.A2;
                            c.A0 = c.A0 & c.S6;
                            _m.WriteU16(c.A1 + 6u, (ushort)c.V1);
                            _m.WriteU32(c.A1 + 52u, c.A0);
                            goto LBB_132;
                        }
                    }
                }
                LBB_134:
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
            } while (c.V0 != 0);
        }
        // No hit: sets bit 28 of offset 52 and returns 0.
        c.V1 = 2147942400u;
        c.V1 = _m.ReadU32(c.V1 - 15432u);
        c.V0 = 0u;
        c.A0 = _m.ReadU32(c.V1 + 52u);
        c.A1 = 268435456u;
        c.A0 = c.A0 | c.A1;
        _m.WriteU32(c.V1 + 52u, c.A0);
        LBB_132:
        c.RA = _m.ReadU32(c.SP + 128u);
        c.S7 = _m.ReadU32(c.SP + 124u);
        c.S6 = _m.ReadU32(c.SP + 120u);
        c.S5 = _m.ReadU32(c.SP + 116u);
        c.S4 = _m.ReadU32(c.SP + 112u);
        c.S3 = _m.ReadU32(c.SP + 108u);
        c.S2 = _m.ReadU32(c.SP + 104u);
        c.S1 = _m.ReadU32(c.SP + 100u);
        c.S0 = _m.ReadU32(c.SP + 96u);
        c.SP = c.SP + 136u;
    }

    /// <summary>
    /// Advances the pointed-to record's word at 0 by the word at 8 and its offset-6 halfword by 3,
    /// then probes the point given by the first two halfwords at A0. No hit returns 0. On a hit,
    /// offset 6 moves by the buffer halfword at SP+40, and a zero word at 8 returns 1. Otherwise a
    /// second point, offset in the direction of that word's sign, is probed at y - 7 and y + 8,
    /// returning 97, 1, 255 or 128; 255 and 128 also undo the offset-0 move.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc2_bo4(CpuContext c, IMemory m) {
        PSMemory _m = (PSMemory)m;
        c.SP = c.SP - 72u;
        _m.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 16u;
        c.V1 = 2147942400u;
        c.V1 = _m.ReadU32(c.V1 - 15432u);
        c.A3 = 0u;
        _m.WriteU32(c.SP + 68u, c.RA);
        _m.WriteU32(c.SP + 64u, c.S2);
        _m.WriteU32(c.SP + 60u, c.S1);
        c.V0 = _m.ReadU32(c.V1);
        c.A0 = _m.ReadU32(c.V1 + 8u);
        c.T0 = _m.ReadU16(c.V1 + 6u);
        c.V0 = c.V0 + c.A0;
        // The +3 is written before probing and kept even when nothing is hit.
        c.T0 = c.T0 + 3u;
        _m.WriteU32(c.V1, c.V0);
        _m.WriteU16(c.V1 + 6u, (ushort)c.T0);
        c.V1 = _m.ReadU16(c.V1 + 2u);
        c.V0 = _m.ReadU16(c.S0);
        c.S0 = c.S0 + 2u;
        // First point: x is the offset-2 halfword plus the first table halfword, y the advanced
        // offset-6 value plus the second; S2 keeps that y.
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = _m.ReadU16(c.S0);
        c.A0 = (uint)((int)(c.A0) >> 16);
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)(c.A1) >> 16);
        c.V0 = 2147745792u;
        c.V0 = _m.ReadU32(c.V0 - 14404u);
        c.S2 = c.T0;
        c.RA = 0x801BA4DC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = _m.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0) {
            c.S0 = c.S0 + 2u;
        } else {
            c.S0 = c.S0 + 2u;
            c.V0 = 0u;
            goto LBB_121;
        }
        c.V0 = 2147942400u;
        c.V0 = _m.ReadU32(c.V0 - 15432u);
        c.A0 = _m.ReadU16(c.SP + 40u);
        c.V1 = _m.ReadU16(c.V0 + 6u);
        c.A1 = _m.ReadU32(c.V0 + 8u);
        c.V1 = c.V1 + c.A0;
        if (c.A1 == 0) {
            _m.WriteU16(c.V0 + 6u, (ushort)c.V1);
        } else {
            _m.WriteU16(c.V0 + 6u, (ushort)c.V1);
            // A negative word at 8 subtracts the third table halfword from the first point's x; a
            // positive one adds it.
            if ((int)(c.A1) < 0) {
                c.V0 = _m.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.S1 - c.V0;
            } else {
                c.V0 = _m.ReadU16(c.S0);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.S1;
            }
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)(c.V0) >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16u;
            c.V0 = _m.ReadU16(c.S0);
            c.A3 = 0u;
            // The fourth table halfword is added to the first point's y, and the probe goes 7 less
            // than that.
            c.S0 = c.S2 + c.V0;
            c.A1 = c.S0 - 7u;
            c.S2 = 2147745792u;
            c.S2 = c.S2 - 14404u;
            c.A1 = c.A1 << 16;
            c.V0 = _m.ReadU32(c.S2);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 0x801BA578;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = _m.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            // Hit at y - 7: flags masked by 0x8002 equal to exactly 2 undo the move and return
            // 255; any other hit returns 97.
            if (c.V0 == 0) {
                c.V1 = c.V1 & 32770u;
            } else {
                c.V1 = c.V1 & 32770u;
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    c.V0 = 97u;
                    goto LBB_121;
                }
                c.V0 = 97u;
                c.V1 = 2147942400u;
                c.V1 = _m.ReadU32(c.V1 - 15432u);
                c.A0 = _m.ReadU32(c.V1);
                c.A1 = _m.ReadU32(c.V1 + 8u);
                c.V0 = 255u;
                goto LBB_125;
            }
            c.A0 = c.S1;
            c.A1 = c.S0 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = _m.ReadU32(c.S2);
            c.A3 = 0u;
            c.RA = 0x801BA5D8;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = _m.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            // Hit at y + 8 returns 1, or 97 if bit 15 is set; no hit undoes the move and returns
            // 128.
            if (c.V0 == 0) {
                c.V1 = c.V1 & 32768u;
            } else {
                c.V1 = c.V1 & 32768u;
                if (c.V1 == 0) {
                    c.V0 = 1u;
                    goto LBB_121;
                }
                c.V0 = 1u;
                c.V0 = 97u;
                goto LBB_121;
            }
            c.V1 = 2147942400u;
            c.V1 = _m.ReadU32(c.V1 - 15432u);
            c.A0 = _m.ReadU32(c.V1);
            c.A1 = _m.ReadU32(c.V1 + 8u);
            c.V0 = 128u;
            // Undo: offset 0 goes back by the word at 8 read just before, then that word is
            // zeroed.
            LBB_125:
            _m.WriteU32(c.V1 + 8u, 0u);
            c.A0 = c.A0 - c.A1;
            _m.WriteU32(c.V1, c.A0);
            goto LBB_121;
        }
        c.V0 = 1u;
        LBB_121:
        c.RA = _m.ReadU32(c.SP + 68u);
        c.S2 = _m.ReadU32(c.SP + 64u);
        c.S1 = _m.ReadU32(c.SP + 60u);
        c.S0 = _m.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
    }
}
