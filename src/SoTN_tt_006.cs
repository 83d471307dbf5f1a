/*
 * Behaviour routines that work on CpuContext registers and on entity records in PSMemory:
 * arguments arrive in A0/A1, results leave in V0, and S0, RA and SP are saved on a stack frame
 * wherever a call is made. The initializer compares the halfword at +0x26 with the copy it saved
 * at +0x7E, sets flags, and uses func_8017283C to pick table entry 0 for the record's +0x4C word.
 * The target search walks 128 records of 188 bytes and marks the record it chooses with flag
 * 0x00080000. When no unmarked record qualifies, it falls back to a round-robin pick among records
 * that were already marked. Several methods only forward to Dispatcher.Call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_tt_006
{
    /// <summary>
    /// Forwards the context and memory to Dispatcher.Call with target 0u; it and the eight methods
    /// after it have the same body and do nothing else on their own.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80170828(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80170870(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80170BF8(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80170E2C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80170F88(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801710E4(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801712A8(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801712F0(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80171E3C(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0u);
    }

    /// <summary>
    /// Scales the index in A1 by 4 and reads that word from the table at 0x80171D74, so A1 = 3
    /// reads 0x80171D80. The word is stored at A0+0x4C only when it differs from the current one,
    /// and the halfwords at +0x50 and +0x52 are cleared then. Selecting the same entry again leaves
    /// those halfwords as they are.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8017283C(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;

        c.A1 = c.A1 << 2;
        c.V0 = ram.ReadU32(c.A0 + 0x4C);
        c.At = 0x80170000u;
        c.At = c.At + c.A1;
        c.V1 = ram.ReadU32(c.At + 0x1D74);
        if (c.V0 != c.V1) {
            ram.WriteU32(c.A0 + 0x4C, c.V1);
            ram.WriteU16(c.A0 + 0x50, 0);
            ram.WriteU16(c.A0 + 0x52, 0);
        }
    }

    /// <summary>
    /// Scans 128 records of 188 bytes from 0x800762D8 for one that A0's record may target,
    /// returning its address in V0, or 0 if none is found. A record qualifies when +0x26 and +0x3C
    /// are non-zero, flag 0x00200000 at +0x34 is clear, x (+0x02) is in -16..272 and y (+0x06) is
    /// in 0..240. Both axis distances to A0's position must be within the table range, the record
    /// must lie on the side chosen by A0+0x14, and +0x3E must be below 0x7000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_006_FindValidTarget_tt_003(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;

        // T4 counts fallback candidates, T1 is the slot index and T2 the record address. A2 points
        // at record +0x34, so the offsets below reach +0x02, +0x06 and +0x26. T3 walks a word
        // array at 0x80178198 that holds one fallback flag per slot.
        c.T4 = 0;
        c.T2 = 0x80070000u;
        c.T2 = c.T2 + 25304u;
        c.T1 = 0;
        c.T7 = 0x80180000u;
        c.T7 = c.T7 - 31640u;
        c.T5 = 0x66660000u;
        c.T5 = c.T5 | 26215u;
        c.T6 = 0x00080000;
        c.A2 = c.T2 + 52u;
        c.T3 = 0x80180000u;
        c.T3 = c.T3 - 32360u;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each slot's fallback flag is cleared before it is tested and set to 1 only on the
            // already-marked path below, so the fallback pass sees only this scan's candidates.
            ram.WriteU32(c.T3, 0);
            c.V0 = ram.ReadU16(c.A2 - 0x0E);
            if (c.V0 != 0) {
                c.V0 = ram.ReadU16(c.A2 + 8);
                c.V1 = 0x00200000;
                if (c.V0 != 0) {
                    c.V0 = ram.ReadU32(c.A2 + 0);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 == 0) {
                        c.A3 = (uint)(int)(short)ram.ReadU16(c.A2 - 0x32);
                        c.V0 = ((int)c.A3 < -(int)0x10) ? 1u : 0u;
                        bool leftOfScreen = c.V0 != 0;
                        c.V0 = ((int)c.A3 < 0x111) ? 1u : 0u;
                        if (!leftOfScreen && c.V0 != 0) {
                            c.T0 = (uint)(int)(short)ram.ReadU16(c.A2 - 0x2E);
                            c.V0 = ((int)c.T0 < 0xF1) ? 1u : 0u;
                            if (c.V0 != 0 && (int)c.T0 >= 0) {
                                c.V0 = ram.ReadU32(c.T7 + 0);
                                // Multiplying by 0x66666667, keeping HI, shifting right 2 and
                                // subtracting the sign bit divides the word at T7 by 10 with
                                // truncation. Shifting left 4 then turns the quotient into a
                                // 16-byte row offset. For example, 25 gives HI 10, then 2, then
                                // offset 32, so the row is read at 0x80171834, 0x80171838 and
                                // 0x8017183C.
                                long _m1 = (long)(int)c.V0 * (long)(int)c.T5;
                                c.LO = (uint)_m1; c.HI = (uint)(_m1 >> 32);
                                c.V0 = (uint)((int)c.V0 >> 31);
                                c.V1 = c.HI;
                                c.V1 = (uint)((int)c.V1 >> 2);
                                c.V1 = c.V1 - c.V0;
                                c.V1 = c.V1 << 4;
                                c.At = 0x80170000u;
                                c.At = c.At + c.V1;
                                c.V0 = ram.ReadU32(c.At + 0x1818);
                                bool skipEntity = false;
                                // A zero in the row's +0x1818 field excludes records whose +0x3C
                                // halfword has bit 8 set; a non-zero field lets them through.
                                if (c.V0 == 0) {
                                    c.V0 = ram.ReadU16(c.A2 + 8);
                                    c.V0 = c.V0 & 8;
                                    skipEntity = c.V0 != 0;
                                }
                                if (!skipEntity) {
                                    c.A1 = (uint)(int)(short)ram.ReadU16(c.A0 + 2);
                                    c.At = 0x80170000u;
                                    c.At = c.At + c.V1;
                                    c.V1 = ram.ReadU32(c.At + 0x181C);
                                    // The absolute x distance is compared with the row's +0x181C
                                    // range. A distance equal to the range still passes, because
                                    // only range < distance rejects; y is checked the same way
                                    // below.
                                    c.V0 = c.A1 - c.A3;
                                    if ((int)c.V0 < 0) {
                                        c.V0 = 0u - c.V0;
                                    }
                                    c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                    if (c.V0 == 0) {
                                        c.V0 = (uint)(int)(short)ram.ReadU16(c.A0 + 6);
                                        c.V0 = c.V0 - c.T0;
                                        if ((int)c.V0 < 0) {
                                            c.V0 = 0u - c.V0;
                                        }
                                        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                        if (c.V0 == 0) {
                                            // A non-zero A0+0x14 accepts targets whose x is at or
                                            // below A0's x; zero accepts targets whose x is at or
                                            // above it.
                                            c.V0 = ram.ReadU16(c.A0 + 0x14);
                                            if (c.V0 != 0) {
                                                c.V0 = ((int)c.A1 < (int)c.A3) ? 1u : 0u;
                                            } else {
                                                c.V0 = ((int)c.A3 < (int)c.A1) ? 1u : 0u;
                                            }
                                            if (c.V0 == 0) {
                                                c.A1 = (uint)(int)(short)ram.ReadU16(c.A2 + 10);
                                                c.V0 = ((int)c.A1 < 0x7000) ? 1u : 0u;
                                                if (c.V0 != 0) {
                                                    // The first qualifying record without 0x00080000
                                                    // gets that flag written back and is returned at
                                                    // once, ending the scan early.
                                                    c.V1 = ram.ReadU32(c.A2 + 0);
                                                    c.V0 = c.V1 & c.T6;
                                                    bool alreadyMarked = c.V0 != 0;
                                                    c.V0 = c.V1 | c.T6;
                                                    if (!alreadyMarked) {
                                                        ram.WriteU32(c.A2 + 0, c.V0);
                                                        c.V0 = c.T2;
                                                        return;
                                                    }
                                                    // V1 was overwritten by the flags word, so the row
                                                    // offset is computed again the same way as above.
                                                    c.V0 = ram.ReadU32(c.T7 + 0);
                                                    long _m2 = (long)(int)c.V0 * (long)(int)c.T5;
                                                    c.LO = (uint)_m2; c.HI = (uint)(_m2 >> 32);
                                                    c.V0 = (uint)((int)c.V0 >> 31);
                                                    c.V1 = c.HI;
                                                    c.V1 = (uint)((int)c.V1 >> 2);
                                                    c.V1 = c.V1 - c.V0;
                                                    c.V1 = c.V1 << 4;
                                                    c.At = 0x80170000u;
                                                    c.At = c.At + c.V1;
                                                    c.V0 = ram.ReadU32(c.At + 0x1814);
                                                    c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
                                                    // An already-marked record counts as a fallback
                                                    // candidate only when its +0x3E is at least the
                                                    // row's +0x1814 value; it then bumps T4 and sets its
                                                    // slot flag to 1.
                                                    bool inRange = c.V0 != 0;
                                                    c.V0 = 1u;
                                                    if (!inRange) {
                                                        c.T4 = c.T4 + 1u;
                                                        ram.WriteU32(c.T3, c.V0);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // All four cursors advance together for every slot, and the loop ends after slot 127.
            c.T3 = c.T3 + 4u;
            c.T1 = c.T1 + 1u;
            c.A2 = c.A2 + 188u;
            c.T2 = c.T2 + 188u;
            c.V0 = ((int)c.T1 < 0x80) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
        }
        // The fallback pass runs only when a candidate was counted. It starts at the cursor word
        // at 0x801784B4 reduced mod 128, checks up to 128 slots in wrap-around order, and returns
        // the first slot whose flag is 1.
        if (c.T4 != 0) {
            c.V1 = 0x80180000u;
            c.V1 = ram.ReadU32(c.V1 - 31564u);
            c.V0 = c.V1;
            // Adding 127 before the shift when the value is negative makes this a truncating
            // remainder: 130 becomes 2, while -1 stays -1 instead of becoming 127.
            if ((int)c.V1 < 0) {
                c.V0 = c.V1 + 127u;
            }
            c.A0 = (uint)((int)c.V0 >> 7);
            c.V0 = c.A0 << 7;
            c.A0 = c.V1 - c.V0;
            c.T1 = 0;
            c.A1 = 0x80180000u;
            c.A1 = c.A1 - 32360u;
            c.A2 = 0x80070000u;
            c.A2 = c.A2 + 25304u;
            while (true) {
                c.V0 = c.A0 << 2;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.V0 + c.A1;
                c.V0 = ram.ReadU32(c.V0);
                c.V1 = c.A0 + 1u;
                if (c.V0 != 0) {
                    // A0*3, shifted left 4, minus A0, shifted left 2 equals A0*188, the record
                    // stride. Slot 2 gives 376, so its record is at 0x800762D8 + 376.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.A0;
                    c.V0 = c.V0 << 2;
                    c.T2 = c.V0 + c.A2;
                    // The cursor is stored as the next slot mod 128, so the next call resumes
                    // after the returned record; slot 127 stores 0.
                    c.V0 = c.V1;
                    if ((int)c.V1 < 0) {
                        c.V0 = c.A0 + 128u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 7);
                    c.V0 = c.V0 << 7;
                    c.V0 = c.V1 - c.V0;
                    c.At = 0x80180000u;
                    ram.WriteU32(c.At - 31564u, c.V0);
                    c.V0 = c.T2;
                    return;
                }
                c.V0 = c.V1;
                if ((int)c.V1 < 0) {
                    c.V0 = c.A0 + 128u;
                }
                c.A0 = (uint)((int)c.V0 >> 7);
                c.V0 = c.A0 << 7;
                c.A0 = c.V1 - c.V0;
                c.T1 = c.T1 + 1u;
                c.V0 = ((int)c.T1 < 0x80) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
            }
        }
        // Reached when no record was marked and no fallback slot was found, leaving 0 in V0.
        c.V0 = 0u;
    }

    /// <summary>
    /// Applies the search's own checks to A0's record. It returns 1 in V0 only when +0x3C is
    /// non-zero, x is in -16..272, y is in 0..240 and +0x3E is between 1 and 0x6FFF. Every other
    /// case returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80172B24(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;

        c.V0 = ram.ReadU16(c.A0 + 0x3C);
        if (c.V0 != 0) {
            c.V1 = (uint)(int)(short)ram.ReadU16(c.A0 + 2);
            if ((int)c.V1 >= -0x10 && (int)c.V1 < 0x111) {
                c.V1 = (uint)(int)(short)ram.ReadU16(c.A0 + 6);
                if ((int)c.V1 < 0xF1 && (int)c.V1 >= 0) {
                    c.A0 = (uint)(int)(short)ram.ReadU16(c.A0 + 0x3E);
                    if ((int)c.A0 < 0x7000) {
                        // The 0 < A0 test comes last, so a +0x3E of zero or below yields 0 even
                        // though it passed the upper bound.
                        c.V0 = ((int)0 < (int)c.A0) ? 1u : 0u;
                        return;
                    }
                }
            }
        }
        c.V0 = 0u;
    }

    /// <summary>
    /// Empty; calling it leaves every register and memory word as it was.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80172B90(CpuContext c, IMemory m)
    {
    }

    /// <summary>
    /// Acts on A0's record depending on whether +0x7E, the +0x26 value saved by the previous call,
    /// is zero. For certain +0x26 values it sets +0x34 to 0x0C020000, selects table entry 0 through
    /// func_8017283C and increments +0x2C. In every case it then clears the word at 0x801784A4 and
    /// saves the current +0x26 into +0x7E.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_006_ExecuteAbilityInitialize_tt_003(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;

        // S0 holds the record pointer across the calls, so S0 and RA are saved in the 24-byte
        // frame and restored at the end.
        c.SP = c.SP - 24;
        ram.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20, c.RA);
        c.V0 = (uint)(int)(short)ram.ReadU16(c.S0 + 0x7E);
        if (c.V0 == 0) {
            c.V1 = ram.ReadU16(c.S0 + 0x26);
            // With a zero saved value, only 209 and 216 are handled, and only this path sets the
            // random +0x84 value and writes 8, 0 and 32 to +0x88, +0x86 and +0x8A.
            if (c.V1 == 209u || c.V1 == 216u) {
                c.A0 = c.S0;
                c.V0 = 0x0C020000u;
                ram.WriteU32(c.S0 + 0x34, c.V0);
                c.A1 = 0;
                c.RA = 0x80172BE4u;
                func_8017283C(c, m);
                c.RA = 0x80172BECu;
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                // rand's result is reduced mod 4096 with the same truncating rule as the cursor:
                // 5000 becomes 904, and a negative result stays negative.
                if ((int)c.V1 < 0) {
                    c.V0 = c.V1 + 4095u;
                }
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.V0 << 12;
                c.V0 = c.V1 - c.V0;
                ram.WriteU16(c.S0 + 0x84, (ushort)c.V0);
                c.V0 = 8u;
                ram.WriteU16(c.S0 + 0x88, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S0 + 0x2C);
                c.V1 = 32u;
                ram.WriteU16(c.S0 + 0x86, 0);
                ram.WriteU16(c.S0 + 0x8A, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
        } else {
            c.V1 = ram.ReadU16(c.S0 + 0x26);
            // With a non-zero saved value, 209, 210, 211, 214 and 216 are handled; any other value
            // goes straight to the common tail.
            if (c.V1 == 214u || c.V1 == 216u || ((int)c.V1 >= 209 && (int)c.V1 < 212)) {
                c.A0 = c.S0;
                c.A1 = 0;
                c.V0 = 0x0C020000u;
                ram.WriteU32(c.S0 + 0x34, c.V0);
                c.RA = 0x80172C78u;
                func_8017283C(c, m);
                c.V0 = ram.ReadU16(c.S0 + 0x2C);
                c.V0 = c.V0 + 1u;
                ram.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
        }
        // Saving +0x26 into +0x7E here means the next call takes the second branch unless +0x26 is
        // zero.
        c.V0 = ram.ReadU16(c.S0 + 0x26);
        c.At = 0x80180000u;
        ram.WriteU32(c.At - 31580u, 0);
        ram.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
        c.RA = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Forwards A0 unchanged to DestroyEntity_tt_006 inside its own 24-byte frame and restores RA
    /// afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80172CAC(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;

        c.SP = c.SP - 24;
        ram.WriteU32(c.SP + 16, c.RA);
        c.RA = 0x80172CBCu;
        DestroyEntity_tt_006(c, m);
        c.RA = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
