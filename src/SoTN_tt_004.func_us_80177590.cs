/*
 * Per-entity update routines and the math helpers they use, all working on emulated registers and
 * memory: callers pass arguments in A0–A3 and read results from V0. An entity is a 188-byte
 * record: the search helper steps through them 188 bytes at a time, and DestroyEntity_tt_004
 * zeroes 47 words of one. The halfword at offset 44 is a step number. func_us_80177590 and
 * ProcessSfxState_tt_004 advance it and end by calling DestroyEntity_tt_004. Routines that call
 * other routines save S0 and RA in a 24-byte stack frame and restore them before returning, so the
 * caller's values survive the nested calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_004
{
    /// <summary>
    /// Two-step entity routine. Step 0 writes 67108864 to the word at +52, calls the function
    /// pointer stored at the fixed slot with A1=7, A2=1 and a fixed address in A3, then moves to
    /// step 1. Step 1 counts frames in the halfword at +124 and destroys the entity once the
    /// incremented count reaches 9. Any other step only returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_80177590(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.RA);
        // S0 holds the entity pointer from here on, so offsets are relative to the entity.
        c.V1 = memory.ReadU16(c.S0 + 44);
        // The V0 stores in both branches are overwritten before any use; only V1 decides the path.
        if (c.V1 != 0)
        {
            c.V0 = 1;
            if (c.V1 == 1) goto expand_SoTN_tt_004_1;
            goto expand_SoTN_tt_004_0;
        }
        else
        {
            c.V0 = 1;
        }
        c.A0 = c.S0;
        c.V0 = 67108864;
        c.A1 = 7;
        memory.WriteU32(c.S0 + 52, c.V0);
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32(c.V0 - 14220);
        c.A3 = 2149056512;
        c.A3 = c.A3 - 31156;
        c.A2 = 1;
        c.RA = 2149021160;
        Dispatcher.Call(c, m, c.V0);
        // The step is re-read after the call and incremented, so the next call runs the step-1
        // path.
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S0 + 44, (System.UInt16)c.V0);
        goto expand_SoTN_tt_004_0;
    expand_SoTN_tt_004_1:
        c.V0 = memory.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + 1;
        memory.WriteU16(c.S0 + 124, (System.UInt16)c.V0);
        // The shift left then arithmetic shift right sign-extends the 16-bit counter, so 65535
        // counts as -1 and stays below 9.
        c.V0 = c.V0 << 16;
        c.V0 = (System.UInt32)((System.Int32)c.V0 >> 16);
        c.V0 = (System.UInt32)((System.Int32)c.V0 < 9 ? 1 : 0);
        // Example: a counter of 8 becomes 9, the test 9 < 9 fails, and the entity is destroyed; a
        // counter of 7 becomes 8 and the routine returns.
        if (c.V0 != 0) goto expand_SoTN_tt_004_0;
        c.A0 = c.S0;
        c.RA = 2149021224;
        SoTN_tt_004.DestroyEntity_tt_004(c, m);
    expand_SoTN_tt_004_0:
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
    /// <summary>
    /// Advances the animation of the entity in A0. The word at +76 points to a list of 4-byte
    /// frames: a 16-bit duration, then a 16-bit word whose low 9 bits go to +86 and whose top bits
    /// select a 4-byte record in the optional table A1. The halfword at +80 is the frame index and
    /// the one at +82 is the countdown timer. A2 is a table of frame-list pointers used by the jump
    /// marker. V0 returns 0 normally, -1 when the timer is held at -1 or the end marker is reached,
    /// and -2 after a jump to another list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ServantUpdateAnim_tt_004(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 8;
        // A timer of -1 means the animation is stopped: no frame change happens, but the record
        // and +86 are still refreshed.
        c.A3 = (System.UInt32)(System.Int16)memory.ReadU16(c.A0 + 82);
        c.T1 = 0;
        c.V0 = 4294967295;
        if (c.A3 != c.V0)
        {
            c.V1 = c.A3;
        }
        else
        {
            c.V1 = c.A3;
            c.T1 = 4294967295;
            goto expand_SoTN_tt_004_1;
        }
        if (c.A3 != 0)
        {
            c.V0 = c.V1 - 1;
            goto expand_SoTN_tt_004_2;
        }
        // A timer that is already 0 reloads the current frame's duration and does not advance the
        // index.
        c.V0 = c.V1 - 1;
        c.V0 = memory.ReadU16(c.A0 + 80);
        c.V1 = memory.ReadU32(c.A0 + 76);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = memory.ReadU16(c.V0);
        memory.WriteU16(c.A0 + 82, (System.UInt16)c.V0);
        goto expand_SoTN_tt_004_1;
    expand_SoTN_tt_004_2:
        memory.WriteU16(c.A0 + 82, (System.UInt16)c.V0);
        // Only the low 16 bits of the decremented timer count, so the frame changes when they
        // reach zero.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto expand_SoTN_tt_004_1;
        c.V0 = memory.ReadU16(c.A0 + 80);
        c.T0 = c.V0 + 1;
        memory.WriteU16(c.A0 + 80, (System.UInt16)c.T0);
        c.V0 = memory.ReadU16(c.A0 + 80);
        c.V1 = memory.ReadU32(c.A0 + 76);
        c.V0 = c.V0 << 2;
        c.A3 = c.V0 + c.V1;
        c.V1 = memory.ReadU16(c.A3);
        // A duration of 0 marks a loop: the next halfword becomes the new index, and that frame's
        // duration becomes the timer.
        if (c.V1 != 0)
        {
            c.V0 = 65535;
        }
        else
        {
            c.V0 = 65535;
            c.V0 = memory.ReadU16(c.A3 + 2);
            memory.WriteU16(c.A0 + 80, (System.UInt16)c.V0);
            c.V0 = memory.ReadU16(c.A0 + 80);
            c.V1 = memory.ReadU32(c.A0 + 76);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = memory.ReadU16(c.V0);
            memory.WriteU16(c.A0 + 82, (System.UInt16)c.V0);
            goto expand_SoTN_tt_004_1;
        }
        // Duration 65535 marks the end. The index gets T0+65535 truncated to 16 bits, which is one
        // less. Example: old index 5, T0=6, 6+65535=65541, stored as 5. The timer becomes 65535,
        // read back as -1 on later calls.
        if (c.V1 != c.V0)
        {
            c.V0 = c.T0 + c.V1;
            goto expand_SoTN_tt_004_2_0;
        }
        else
        {
            c.V0 = c.T0 + c.V1;
            c.T1 = 4294967295;
            memory.WriteU16(c.A0 + 80, (System.UInt16)c.V0);
            c.V0 = 4294967295;
            goto expand_SoTN_tt_004_3;
        }
    expand_SoTN_tt_004_2_0:
        c.V0 = 65534;
        // Duration 65534 jumps. The next halfword indexes A2, that list pointer is stored at +76,
        // the index is reset to 0, and the timer takes the new list's first duration.
        if (c.V1 == c.V0)
        {
            c.V0 = memory.ReadU16(c.A3 + 2);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A2;
            c.V0 = memory.ReadU32(c.V0);
            memory.WriteU32(c.A0 + 76, c.V0);
            c.V0 = memory.ReadU32(c.A0 + 76);
            memory.WriteU16(c.A0 + 80, 0);
            c.V0 = memory.ReadU16(c.V0);
            c.T1 = 4294967294;
        }
        else
        {
            c.V0 = memory.ReadU16(c.A3);
        }
    expand_SoTN_tt_004_3:
        memory.WriteU16(c.A0 + 82, (System.UInt16)c.V0);
    expand_SoTN_tt_004_1:
        if (c.A1 != 0)
        {
            c.V0 = memory.ReadU16(c.A0 + 80);
            c.V1 = memory.ReadU32(c.A0 + 76);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = memory.ReadU16(c.V0 + 2);
            // Example: a frame word of 1029 gives 1029>>9 = 2, so the record starts at A1+8. Its
            // two signed bytes go to +16 and +18, and its two plain bytes go to +70 and +71.
            // 1029&511 = 5 is later stored at +86.
            c.V0 = c.V0 >> 9;
            c.V0 = c.V0 << 2;
            c.A1 = c.A1 + c.V0;
            c.V0 = memory.ReadU8(c.A1);
            c.A1 = c.A1 + 1;
            // The shift pair sign-extends each byte, so 255 is stored as -1 (65535).
            c.V0 = c.V0 << 24;
            c.V0 = (System.UInt32)((System.Int32)c.V0 >> 24);
            memory.WriteU16(c.A0 + 16, (System.UInt16)c.V0);
            c.V0 = memory.ReadU8(c.A1);
            c.A1 = c.A1 + 1;
            c.V0 = c.V0 << 24;
            c.V0 = (System.UInt32)((System.Int32)c.V0 >> 24);
            memory.WriteU16(c.A0 + 18, (System.UInt16)c.V0);
            c.V0 = memory.ReadU8(c.A1);
            memory.WriteU8(c.A0 + 70, (System.Byte)c.V0);
            c.V0 = memory.ReadU8(c.A1 + 1);
            memory.WriteU8(c.A0 + 71, (System.Byte)c.V0);
        }
        c.V0 = memory.ReadU16(c.A0 + 80);
        c.V1 = memory.ReadU32(c.A0 + 76);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = memory.ReadU16(c.V0 + 2);
        c.V0 = c.V0 & 511;
        memory.WriteU16(c.A0 + 86, (System.UInt16)c.V0);
        c.V0 = c.T1;
        c.SP = c.SP + 8;
        return;
    }
    /// <summary>
    /// Clears the entity in A0. If bit 8388608 of the word at +52 is set, it first calls the
    /// function pointer stored at the fixed slot with the word at +100 as its argument. Then it
    /// zeroes 47 consecutive words, 188 bytes, starting at the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_tt_004(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.RA);
        c.V0 = memory.ReadU32(c.S0 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 & c.V1;
        // The flag is read before the clearing loop, which would otherwise erase both the flag and
        // the word at +100.
        if (c.V0 != 0)
        {
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14412);
            c.A0 = memory.ReadU32(c.S0 + 100);
            c.RA = 2149021724;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        // The counter starts at 0 and the loop stops after the write that raises it to 47, so
        // exactly 47 words are written.
        while (true)
        {
            Interrupts.Poll(c, m);
            memory.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = (System.UInt32)((System.Int32)c.V1 < (System.Int32)c.A1 ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 4;
        }
        c.A0 = c.A0 + 4;
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
    /// <summary>
    /// Moves signed A0 toward zero by A1 and clamps at zero, returning in V0. Examples: A0=-5, A1=3
    /// gives -2; A0=2, A1=3 gives -1, clamped to 0. A0=0 takes the subtracting branch. A negative
    /// A1 moves the value away from zero instead, for example A0=5, A1=-2 gives 7.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AccumulateTowardZero_tt_004(CpuContext c, IMemory m)
    {
        c.V0 = c.A0;
        if ((System.Int32)c.V0 < 0)
        {
            c.V0 = c.V0 + c.A1;
            if ((System.Int32)c.V0 > 0)
            {
                c.V0 = 0;
                return;
            }
        }
        else
        {
            c.V0 = c.V0 - c.A1;
            if ((System.Int32)c.V0 < 0)
            {
                c.V0 = 0;
                return;
            }
        }
        return;
    }
    /// <summary>
    /// Looks up a pair of signed 16-bit bounds (first, last) in a fixed table indexed by A0, and
    /// scans those entities for one whose halfword at +38 equals A1. It returns the first matching
    /// entity's address in V0, or 0 if none matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SearchForEntityInRange_tt_004(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.A2 = c.A1;
        c.A0 = c.A0 << 2;
        c.V1 = 2147942400;
        c.V1 = c.V1 + 13272;
        c.At = 2148990976;
        c.At = c.At + c.A0;
        // Each table entry is 4 bytes: the first halfword is the first slot and the second is the
        // last slot, both inclusive.
        c.A1 = (System.UInt32)(System.Int16)memory.ReadU16(c.At + 8984);
        c.At = 2148990976;
        c.At = c.At + c.A0;
        c.A0 = (System.UInt32)(System.Int16)memory.ReadU16(c.At + 8986);
        // This computes first*188 with shifts. Example: first=3 gives 6, then 9, then 144, then
        // 141, then 564 = 3*188.
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        // If last < first, the range is empty and 0 is returned without reading any entity.
        c.V0 = (System.UInt32)((System.Int32)c.A0 < (System.Int32)c.A1 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.SP = c.SP - 8;
            goto expand_SoTN_tt_004_0;
        }
        c.SP = c.SP - 8;
    expand_SoTN_tt_004_1:
        Interrupts.Poll(c, m);
        c.V0 = memory.ReadU16(c.V1 + 38);
        if (c.V0 != c.A2)
        {
            c.A1 = c.A1 + 1;
            goto expand_SoTN_tt_004_2;
        }
        c.A1 = c.A1 + 1;
        c.V0 = c.V1;
        goto expand_SoTN_tt_004_3;
    expand_SoTN_tt_004_2:
        c.V0 = (System.UInt32)((System.Int32)c.A0 < (System.Int32)c.A1 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto expand_SoTN_tt_004_0_0;
        }
        c.V1 = c.V1 + 188;
        goto expand_SoTN_tt_004_1;
    expand_SoTN_tt_004_0_0:
        c.V1 = c.V1 + 188;
    expand_SoTN_tt_004_0:
        c.V0 = 0;
    expand_SoTN_tt_004_3:
        c.SP = c.SP + 8;
        return;
    }
    /// <summary>
    /// Computes an angle from the entity in A0 (position halfwords at +2 and +6) to the point (A1,
    /// A2). It passes the negated vertical difference as the first argument to ratan2 and the
    /// horizontal difference as the second.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CalculateAngleToEntity_tt_004(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.RA);
        c.V0 = memory.ReadU16(c.A0 + 2);
        c.V1 = memory.ReadU16(c.A0 + 6);
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A2 - c.V1;
        // Both differences are sign-extended from 16 bits, so wrapped coordinates still give small
        // signed offsets.
        c.A0 = c.A0 << 16;
        c.A0 = (System.UInt32)((System.Int32)c.A0 >> 16);
        c.A1 = c.A1 << 16;
        c.A0 = 0 - c.A0;
        c.A1 = (System.UInt32)((System.Int32)c.A1 >> 16);
        c.RA = 2149022008;
        SoTN_main.ratan2(c, m);
        // The mask folds the result into 0..4095; for example -1 becomes 4095.
        c.V0 = c.V0 & 4095;
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
    /// <summary>
    /// Moves angle A1 toward angle A0 by at most A2 on a 4096-unit circle, returning the result in
    /// V0. If the two are closer than A2, it lands exactly on A0. If they are 2048 or more apart,
    /// it turns the other way through the wrap point.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StepAngleTowards_tt_004(CpuContext c, IMemory m)
    {
        c.A3 = c.A2;
        c.V0 = c.A1 << 16;
        c.T1 = (System.UInt32)((System.Int32)c.V0 >> 16);
        c.A0 = c.A0 << 16;
        c.A0 = (System.UInt32)((System.Int32)c.A0 >> 16);
        c.V0 = c.T1 - c.A0;
        if ((System.Int32)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }
        c.T0 = c.V0;
        c.A2 = c.A2 << 16;
        c.A2 = (System.UInt32)((System.Int32)c.A2 >> 16);
        c.V0 = c.V0 << 16;
        c.V1 = (System.UInt32)((System.Int32)c.V0 >> 16);
        // When the gap is smaller than the step, the gap itself becomes the step, which keeps the
        // angle from overshooting the target.
        c.A2 = (System.UInt32)((System.Int32)c.V1 < (System.Int32)c.A2 ? 1 : 0);
        if (c.A2 == 0)
        {
            c.V0 = (System.UInt32)((System.Int32)c.T1 < (System.Int32)c.A0 ? 1 : 0);
        }
        else
        {
            c.V0 = (System.UInt32)((System.Int32)c.T1 < (System.Int32)c.A0 ? 1 : 0);
            c.A3 = c.T0;
        }
        // Example: A1=100, A0=4000, A2=16. The gap is 3900, which is at least 2048, so the result
        // is 100-16 = 84, moving toward 4000 through 0. With A0=110 the gap is 10, and the result
        // is 110.
        if (c.V0 == 0)
        {
            c.V0 = (System.UInt32)((System.Int32)c.V1 < 2048 ? 1 : 0);
            goto expand_SoTN_tt_004_1;
        }
        c.V0 = (System.UInt32)((System.Int32)c.V1 < 2048 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.A3 + c.A1;
            goto expand_SoTN_tt_004_2;
        }
        c.V0 = c.A3 + c.A1;
        c.V0 = c.A1 - c.A3;
        goto expand_SoTN_tt_004_2;
    expand_SoTN_tt_004_1:
        if (c.V0 == 0)
        {
            c.V0 = c.A3 + c.A1;
        }
        else
        {
            c.V0 = c.A3 + c.A1;
            c.V0 = c.A1 - c.A3;
        }
    expand_SoTN_tt_004_2:
        c.V0 = c.V0 & 4095;
        return;
    }
    /// <summary>
    /// Measures the distance from the entity in A0 (signed halfwords at +2 and +6) to the point
    /// (A1, A2). It passes dx²+dy² scaled by 4096 to SquareRoot12 and returns that result
    /// arithmetically shifted right by 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CalculateDistance_tt_004(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.RA);
        c.V0 = (System.UInt32)(System.Int16)memory.ReadU16(c.A0 + 2);
        c.A1 = c.A1 - c.V0;
        // The 64-bit products are split into LO and HI, and only LO is used, so each square is
        // taken modulo 2^32.
        long q0 = (System.Int64)(System.Int32)c.A1 * (System.Int64)(System.Int32)c.A1;
        c.LO = (System.UInt32)q0;
        c.HI = (System.UInt32)(q0 >> 32);
        c.V0 = (System.UInt32)(System.Int16)memory.ReadU16(c.A0 + 6);
        c.A0 = c.LO;
        c.A2 = c.A2 - c.V0;
        long q1 = (System.Int64)(System.Int32)c.A2 * (System.Int64)(System.Int32)c.A2;
        c.LO = (System.UInt32)q1;
        c.HI = (System.UInt32)(q1 >> 32);
        c.V0 = c.LO;
        c.A0 = c.A0 + c.V0;
        // Example: dx=3, dy=4 gives 25, which is passed as 102400. Sums of 1048576 or more lose
        // high bits in this shift.
        c.A0 = c.A0 << 12;
        c.RA = 2149022204;
        SoTN_main.SquareRoot12(c, m);
        c.V0 = (System.UInt32)((System.Int32)c.V0 >> 12);
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
    /// <summary>
    /// Runs the step-driven state machine of the entity in A0. A jump table in memory, indexed by
    /// the step at +44, selects a handler. Handlers call function pointers from fixed slots and
    /// advance the step depending on what those calls return. Unless the entity is destroyed, the
    /// resulting step is copied to a shared word at exit. Ending the entity writes 99 to that
    /// shared word instead and calls DestroyEntity_tt_004.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ProcessSfxState_tt_004(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.RA);
        c.V1 = memory.ReadU16(c.S0 + 44);
        // The unsigned compare sends steps of 9 or more straight to the exit, where they are only
        // copied to the shared word.
        c.V0 = (System.UInt32)(c.V1 < 9u ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2148990976;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32(c.At + 9212);
            // The table holds code addresses. Known addresses map to the labels below, and any
            // other address is called through the dispatcher.
            switch (c.V0)
            {
                case 2149022284:
                    goto expand_SoTN_tt_004_1;
                case 2149022348:
                    goto expand_SoTN_tt_004_2;
                case 2149022384:
                    goto expand_SoTN_tt_004_3;
                case 2149022404:
                    goto expand_SoTN_tt_004_4;
                case 2149022440:
                    goto expand_SoTN_tt_004_5;
                case 2149022476:
                    goto expand_SoTN_tt_004_6;
                case 2149022568:
                    goto expand_SoTN_tt_004_7;
                case 2149022604:
                    goto expand_SoTN_tt_004_8;
                case 2149022636:
                    goto expand_SoTN_tt_004_9;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // If the global word is nonzero, the entity ends with 99. Otherwise the first call's
        // result decides: nonzero calls the second routine with 16 and advances the step, zero
        // keeps the step.
        expand_SoTN_tt_004_1:
            c.V1 = 2147745792;
            c.V1 = memory.ReadU32(c.V1 - 14588);
            c.V0 = 67239936;
            // The word at +52 is written before the branch, so it is set on both paths.
            if (c.V1 != 0)
            {
                memory.WriteU32(c.S0 + 52, c.V0);
                goto expand_SoTN_tt_004_9;
            }
            memory.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14208);
            c.RA = 2149022324;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto expand_SoTN_tt_004_11;
            c.A0 = 16;
            goto expand_SoTN_tt_004_12;
        expand_SoTN_tt_004_11:
            c.A0 = 16;
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14372);
            goto expand_SoTN_tt_004_13;
        expand_SoTN_tt_004_2:
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14204);
            c.RA = 2149022368;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto expand_SoTN_tt_004_10;
            goto expand_SoTN_tt_004_12;
        // Passes the entity's halfword at +48 to the routine and advances the step without
        // checking a result.
        expand_SoTN_tt_004_3:
            c.A0 = memory.ReadU16(c.S0 + 48);
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14372);
            goto expand_SoTN_tt_004_13;
        expand_SoTN_tt_004_4:
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14344);
            c.RA = 2149022424;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto expand_SoTN_tt_004_10;
            goto expand_SoTN_tt_004_12;
        // Same call as the previous handler but with the test inverted: the step advances only
        // when the call returns zero.
        expand_SoTN_tt_004_5:
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14344);
            c.RA = 2149022460;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto expand_SoTN_tt_004_12;
            goto expand_SoTN_tt_004_10;
        // Ends the entity with 99 when either bit in 96 of the global word is set. Otherwise it
        // behaves like the first handler, passing 17 instead of 16.
        expand_SoTN_tt_004_6:
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14584);
            c.V0 = c.V0 & 96;
            if (c.V0 != 0)
            {
                c.V0 = 99;
                goto expand_SoTN_tt_004_14;
            }
            c.V0 = 99;
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14208);
            c.RA = 2149022520;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto expand_SoTN_tt_004_15;
            c.A0 = 17;
            goto expand_SoTN_tt_004_12;
        expand_SoTN_tt_004_15:
            c.A0 = 17;
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14372);
        expand_SoTN_tt_004_13:
            c.RA = 2149022548;
            Dispatcher.Call(c, m, c.V0);
        expand_SoTN_tt_004_10:
            c.V0 = memory.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 44, (System.UInt16)c.V0);
            goto expand_SoTN_tt_004_12;
        // A zero result keeps the step, while a nonzero result ends the entity with 99.
        expand_SoTN_tt_004_7:
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14204);
            c.RA = 2149022588;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0)
            {
                c.V0 = 99;
                goto expand_SoTN_tt_004_12;
            }
            c.V0 = 99;
            goto expand_SoTN_tt_004_14;
        expand_SoTN_tt_004_8:
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32(c.V0 - 14372);
            c.A0 = 10;
            c.RA = 2149022624;
            Dispatcher.Call(c, m, c.V0);
            // Sets the step directly to 4 instead of incrementing it.
            c.V0 = 4;
            memory.WriteU16(c.S0 + 44, (System.UInt16)c.V0);
            goto expand_SoTN_tt_004_12;
        expand_SoTN_tt_004_9:
            c.V0 = 99;
        // V0 carries the code written to the shared word. The jump to the restore path skips the
        // step copy at the exit, so that code is kept.
        expand_SoTN_tt_004_14:
            c.At = 2148990976;
            memory.WriteU32(c.At + 8980, c.V0);
            c.A0 = c.S0;
            c.RA = 2149022656;
            SoTN_tt_004.DestroyEntity_tt_004(c, m);
            goto expand_SoTN_tt_004_16;
        }
    // Copies the current step, including any increment just made, into the shared word.
    expand_SoTN_tt_004_12:
        c.V0 = memory.ReadU16(c.S0 + 44);
        c.At = 2148990976;
        memory.WriteU32(c.At + 8980, c.V0);
    expand_SoTN_tt_004_16:
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
}
