/*
 * Sets step, animation and motion values for a group of states by reading and writing CPU
 * registers in a CpuContext and fixed addresses in an IMemory. Arguments arrive in A0 and A1 and
 * results leave in V0. Each method that makes a call first moves SP down and saves RA and any S
 * registers it uses, then restores them before returning, since every call overwrites RA. Most
 * state setters follow one pattern: they pick a step with BO6_RicSetStep, an animation table with
 * BO6_RicSetAnimation and sometimes a speed with BO6_RicSetSpeedX, then write the words at
 * 0x80070000+25312 and +25316 and halfwords in the 0x801D0000 block. Because these methods share
 * those globals, the order of writes inside each one decides the final values.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo6
{
    /// <summary>
    /// Stores A0 into the word at 0x80070000+25312, negated when the halfword at 0x80070000+25354
    /// is exactly 1; any other value stores A0 unchanged. Example: A0 = 0x18000 with the halfword
    /// at 1 stores 0xFFFE8000.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B9ACC(CpuContext c, IMemory m)
    {
        c.V1 = 0x80070000;
        c.V1 = m.ReadU16(c.V1 + 25354);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            // Two's-complement negation through unsigned wrap-around, so 0 stays 0.
            c.A0 = 0u - c.A0;
        }
        c.At = 0x80070000;
        m.WriteU32(c.At + 25312, c.A0);
    }

    /// <summary>
    /// Raises one of two halfword counters to the sign-extended low 16 bits of A1 and never lowers
    /// it. A0 == 0 picks 0x801D0000+5650 and first dispatches to 0x801BBDC0; a nonzero A0 picks
    /// +5652 and makes no call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicSetInvincibilityFrames(CpuContext c, IMemory m)
    {
        c.SP -= 32;
        m.WriteU32(c.SP + 16, c.S0);
        // A1 is copied into S0 and S1 because the A0 == 0 path reuses A1 as an argument for the
        // dispatched call; the S registers are saved first so the caller gets them back.
        c.S0 = c.A1;
        m.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.S0;
        if (c.A0 == 0)
        {
            m.WriteU32(c.SP + 24, c.RA);
            c.A1 = 0x150000;
            c.A1 = c.A1 | 0x2C;
            // The dispatched call's first argument is the word read from 0x80070000-15432, and A2
            // is 0.
            c.A0 = 0x80070000;
            c.A0 = m.ReadU32(c.A0 - 15432);
            c.A2 = 0;
            c.RA = 0x801B9B28;
            Dispatcher.Call(c, m, 0x801BBDC0);
            // From here A0 holds the address of the chosen counter, and the final store writes
            // through it, so each branch must leave A0 pointing at its own counter.
            c.A0 = 0x801D0000;
            c.A0 += 5650;
            c.V1 = (uint)(short)m.ReadU16(c.A0 + 0);
            c.V0 = c.S0 << 16;
        }
        else
        {
            m.WriteU32(c.SP + 24, c.RA);
            c.A0 = 0x801D0000;
            c.A0 += 5652;
            c.V1 = (uint)(short)m.ReadU16(c.A0 + 0);
            c.V0 = c.S0 << 16;
        }
        // Sign-extends the low half of A1, so a value such as 0xFFFF compares as -1 against the
        // signed current counter.
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        // The store happens when the new value is not less than the current one. Example: with
        // current 10, A1 = 20 makes the test false and writes 20, while A1 = 5 makes it true and
        // leaves 10.
        if (c.V0 == 0)
        {
            m.WriteU16(c.A0 + 0, (ushort)c.S1);
        }
        c.RA = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Writes fixed bytes at 0x80070000+25616 and +25618. A nonzero A0 also sets +25617, clears
    /// three halfwords and walks a linked list, and a nonzero A1 stores 4 into 0x801D0000+5654. V0
    /// is 4 on return in every path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_DisableAfterImage(CpuContext c, IMemory m)
    {
        if (c.A0 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            c.V1 = 0x80070000;
            // The word at +25592 indexes a table of 52-byte records at 0x80080000+28652; the
            // shifts and adds compute V1*52 without a multiply.
            c.V1 = m.ReadU32(c.V1 + 25592);
            c.At = 0x80070000;
            m.WriteU8(c.At + 25617, (byte)c.V0);
            c.At = 0x80070000;
            m.WriteU16(c.At + 25954, (ushort)0);
            c.At = 0x80070000;
            m.WriteU16(c.At + 25766, (ushort)0);
            c.At = 0x80070000;
            m.WriteU16(c.At + 25578, (ushort)0);
            // Trace for V1 = 2: 4, then 6, 24, 26 and 104, so the record address is the base plus
            // 104.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.V0 += c.V1;
            // Each record holds the next record's address at +0. The loop clears the halfword at
            // +20 of the starting record and of each linked one until it reads a null link.
            if (c.V0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    m.WriteU16(c.V0 + 20, 0);
                    c.V0 = m.ReadU32(c.V0 + 0);
                }
                while (c.V0 != 0);
            }
        }
        // These two bytes are written whatever A0 is; func_us_801B9C14 zeroes them along with
        // +25617 and +25619.
        c.V0 = 1;
        c.At = 0x80070000;
        m.WriteU8(c.At + 25616, (byte)c.V0);
        c.V0 = 10;
        c.At = 0x80070000;
        m.WriteU8(c.At + 25618, (byte)c.V0);
        // V0 is set to 4 on both sides, so the return value does not depend on A1.
        if (c.A1 == 0)
        {
            c.V0 = 4;
            return;
        }
        c.V0 = 4;
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5654, (ushort)c.V0);
    }

    /// <summary>
    /// Clears the four bytes at 0x80070000+25616 through +25619, including those
    /// BO6_DisableAfterImage sets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B9C14(CpuContext c, IMemory m)
    {
        c.At = 0x80070000;
        m.WriteU8(c.At + 25619, (byte)0);
        c.At = 0x80070000;
        m.WriteU8(c.At + 25618, (byte)0);
        c.At = 0x80070000;
        m.WriteU8(c.At + 25617, (byte)0);
        c.At = 0x80070000;
        m.WriteU8(c.At + 25616, (byte)0);
    }

    /// <summary>
    /// Calls BO6_RicSetStep with 240; the stack frame exists only to keep RA across that call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B9C3C(CpuContext c, IMemory m)
    {
        c.SP -= 24;
        m.WriteU32(c.SP + 16, c.RA);
        c.A0 = 240;
        c.RA = 0x801B9C4C;
        BO6_RicSetStep(c, m);
        c.RA = m.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Sets step 3 and the animation at 0x80180000+8264, stores A1 into the word at
    /// 0x80070000+25312 and clears +25316. Then A0 = 1 stores +8248 and 4, A0 = 2 stores +8280 and
    /// 1, and A0 = 3 stores +8272 and 4 into the word at 0x80070000+25380 and the halfword at
    /// +25350. Any other A0 leaves both untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicSetCrouch(CpuContext c, IMemory m)
    {
        c.SP -= 32;
        m.WriteU32(c.SP + 20, c.S1);
        // A0 and A1 are kept in S1 and S0 because the two calls below overwrite the argument
        // registers.
        c.S1 = c.A0;
        m.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        m.WriteU32(c.SP + 24, c.RA);
        c.A0 = 3;
        c.RA = 0x801B9C7C;
        BO6_RicSetStep(c, m);
        c.A0 = 0x80180000;
        c.A0 += 8264;
        c.RA = 0x801B9C8C;
        BO6_RicSetAnimation(c, m);
        c.V0 = 1;
        c.At = 0x80070000;
        m.WriteU32(c.At + 25312, c.S0);
        c.At = 0x80070000;
        m.WriteU32(c.At + 25316, (uint)(0x0 << 16));
        // The three tests run in sequence on S1, so at most one of them writes. V0 is reloaded
        // with the next constant on both sides so that the following comparison sees it.
        if (c.S1 != c.V0)
        {
            c.V0 = 2;
        }
        else
        {
            c.V0 = 2;
            c.V0 = 0x80180000;
            c.V0 += 8248;
            c.At = 0x80070000;
            m.WriteU32(c.At + 25380, c.V0);
            c.V0 = 4;
            c.At = 0x80070000;
            m.WriteU16(c.At + 25350, (ushort)c.V0);
            c.V0 = 2;
        }
        if (c.S1 != c.V0)
        {
            c.V0 = 3;
        }
        else
        {
            c.V0 = 3;
            c.V0 = 0x80180000;
            c.V0 += 8280;
            c.At = 0x80070000;
            m.WriteU32(c.At + 25380, c.V0);
            c.V0 = 1;
            c.At = 0x80070000;
            m.WriteU16(c.At + 25350, (ushort)c.V0);
            c.V0 = 3;
        }
        if (c.S1 == c.V0)
        {
            c.V0 = 0x80180000;
            c.V0 += 8272;
            c.At = 0x80070000;
            m.WriteU32(c.At + 25380, c.V0);
            c.V0 = 4;
            c.At = 0x80070000;
            m.WriteU16(c.At + 25350, (ushort)c.V0);
        }
        c.RA = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Stores A0 into the word at 0x80070000+25312 before A0 is reused for the step argument. It
    /// also clears +25316 and 0x801D0000+5724, then sets step 1 and the animation at
    /// 0x80180000+8004.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicSetStand(CpuContext c, IMemory m)
    {
        c.SP -= 24;
        c.At = 0x80070000;
        m.WriteU32(c.At + 25312, c.A0);
        m.WriteU32(c.SP + 16, c.RA);
        c.At = 0x80070000;
        m.WriteU32(c.At + 25316, (uint)(0x0 << 16));
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5724, (ushort)0);
        c.A0 = 1;
        c.RA = 0x801B9D54;
        BO6_RicSetStep(c, m);
        c.A0 = 0x80180000;
        c.A0 += 8004;
        c.RA = 0x801B9D64;
        BO6_RicSetAnimation(c, m);
        c.RA = m.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Sets step 26, the animation at 0x80180000+8696 and speed 0x24000, stores 40 into
    /// 0x801D0000+5646 and clears the word at 0x80070000+25316. It then dispatches to 0x801BBDC0
    /// with A0 read from 0x80070000-15432, A1 = 0x50001 and A2 = 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B9D74(CpuContext c, IMemory m)
    {
        c.SP -= 24;
        m.WriteU32(c.SP + 16, c.RA);
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5724, (ushort)0);
        c.A0 = 26;
        c.RA = 0x801B9D8C;
        BO6_RicSetStep(c, m);
        c.A0 = 0x80180000;
        c.A0 += 8696;
        c.RA = 0x801B9D9C;
        BO6_RicSetAnimation(c, m);
        // Builds 0x24000 as 2<<16 | 0x4000.
        c.A0 = 2;
        c.A0 = c.A0 << 16;
        c.A0 = c.A0 | 16384;
        c.RA = 0x801B9DA8;
        BO6_RicSetSpeedX(c, m);
        c.A1 = 5;
        c.A1 = c.A1 << 16;
        c.A1 = c.A1 | 1;
        c.V0 = 40;
        c.A0 = 0x80070000;
        c.A0 = m.ReadU32(c.A0 - 15432);
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5646, (ushort)c.V0);
        c.At = 0x80070000;
        m.WriteU32(c.At + 25316, (uint)(0x0 << 16));
        c.A2 = 0;
        c.RA = 0x801B9DD4;
        Dispatcher.Call(c, m, 0x801BBDC0);
        c.RA = m.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Reads the signed halfword at 0x801D0000+5640. If it is nonzero, control passes to
    /// func_us_801B9D74 by address and the method returns. If it is zero, 5640 and 5626 are set to
    /// 12 and 5724 is cleared, then step 2, the animation at 0x80180000+8208 and speed 0x14000 are
    /// set. A later call that still finds 5640 nonzero takes the first path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B9DE4(CpuContext c, IMemory m)
    {
        c.SP -= 24;
        c.V1 = 0x801D0000;
        c.V1 += 5640;
        m.WriteU32(c.SP + 16, c.RA);
        c.V0 = (uint)(short)m.ReadU16(c.V1 + 0);
        if (c.V0 == 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            c.RA = 0x801B9E0C;
            Dispatcher.Call(c, m, 0x801B9D74);
            goto L0;
        }
        c.At = 0x801D0000;
        // 5626 is written with 8 and then with 12 before any call, so 12 is the value left in it.
        m.WriteU16(c.At + 5626, (ushort)c.V0);
        c.V0 = 12;
        m.WriteU16(c.V1 + 0, (ushort)c.V0);
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5626, (ushort)c.V0);
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5724, (ushort)0);
        c.A0 = 2;
        c.RA = 0x801B9E3C;
        BO6_RicSetStep(c, m);
        c.A0 = 0x80180000;
        c.A0 += 8208;
        c.RA = 0x801B9E4C;
        BO6_RicSetAnimation(c, m);
        c.A0 = 1;
        c.A0 = c.A0 << 16;
        c.A0 = c.A0 | 16384;
        c.RA = 0x801B9E58;
        BO6_RicSetSpeedX(c, m);
        c.At = 0x80070000;
        m.WriteU32(c.At + 25316, (uint)(0x0 << 16));
    L0:
        c.RA = m.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Picks one of two variants from BO6_RicCheckFacing's result in V0 and the halfword at
    /// 0x80070000+25348. Either way it then sets step 5 and stores 0xFFFB5000 into the word at
    /// +25316.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B9E70(CpuContext c, IMemory m)
    {
        c.SP -= 24;
        m.WriteU32(c.SP + 16, c.RA);
        c.RA = 0x801B9E80;
        BO6_RicCheckFacing(c, m);
        // A nonzero result, or a zero result with 25348 equal to 24, takes the path below. A zero
        // result with any other value jumps to L0.
        if (c.V0 != 0)
        {
            c.V0 = 24;
        }
        else
        {
            c.V0 = 24;
            c.V1 = 0x80070000;
            c.V1 = m.ReadU16(c.V1 + 25348);
            if (c.V1 != c.V0)
            {
                goto L0;
            }
        }
        c.A0 = 0x80180000;
        c.A0 += 8340;
        c.RA = 0x801B9EAC;
        BO6_RicSetAnimation(c, m);
        c.V1 = 0x80070000;
        c.V1 = m.ReadU16(c.V1 + 25348);
        // When 25348 is 26, the speed is 0x24000 and 0x801D0000+5724 becomes 16; otherwise the
        // speed is 0x14000 and 5724 is cleared.
        c.V0 = 26;
        if (c.V1 != c.V0)
        {
            c.A0 = 1;
        }
        else
        {
            c.A0 = 1;
            c.A0 = 2;
            c.A0 = c.A0 << 16;
            c.A0 = c.A0 | 16384;
            c.RA = 0x801B9ECC;
            BO6_RicSetSpeedX(c, m);
            c.V0 = 16;
            goto L1;
        }
        c.A0 = c.A0 << 16;
        c.A0 = c.A0 | 16384;
        c.RA = 0x801B9EDC;
        BO6_RicSetSpeedX(c, m);
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5724, (ushort)0);
        goto L2;
    // The L0 path sets the animation at 0x80180000+8312, clears the word at 0x80070000+25312 and
    // sets 5724 to 4 at L1.
    L0:
        c.A0 = 0x80180000;
        c.A0 += 8312;
        c.RA = 0x801B9EFC;
        BO6_RicSetAnimation(c, m);
        c.V0 = 4;
        c.At = 0x80070000;
        m.WriteU32(c.At + 25312, (uint)(0x0 << 16));
    L1:
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5724, (ushort)c.V0);
    L2:
        c.A0 = 5;
        c.RA = 0x801B9F18;
        BO6_RicSetStep(c, m);
        // 0xFFFB5000 is -0x4B000 as a signed word.
        c.V0 = 0xFFFB;
        c.V0 = c.V0 << 16;
        c.V0 = c.V0 | 20480;
        c.At = 0x80070000;
        m.WriteU32(c.At + 25316, c.V0);
        c.RA = m.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Branches on the halfword at 0x801D0000+5736. Unless it is 24 or 26, the word at
    /// 0x80070000+25312 is cleared; unless it is 2 or 26, the animation at 0x80180000+8380 is set;
    /// when it is 26, 5724 becomes 16. It then sets step 4, stores 0x20000 into +25316, sets 5634
    /// and 5636 to 8, and clears 5626 and 5640.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicSetFall(CpuContext c, IMemory m)
    {
        c.SP -= 24;
        c.V1 = 0x801D0000;
        c.V1 = m.ReadU16(c.V1 + 5736);
        c.V0 = 26;
        m.WriteU32(c.SP + 20, c.RA);
        if (c.V1 == c.V0)
        {
            m.WriteU32(c.SP + 16, c.S0);
        }
        else
        {
            m.WriteU32(c.SP + 16, c.S0);
            c.V0 = 24;
            if (c.V1 != c.V0)
            {
                c.At = 0x80070000;
                m.WriteU32(c.At + 25312, (uint)(0x0 << 16));
            }
        }
        c.S0 = 0x801D0000;
        c.S0 += 5736;
        c.V1 = m.ReadU16(c.S0 + 0);
        c.V0 = 2;
        if (c.V1 == c.V0)
        {
            c.V0 = 26;
        }
        else
        {
            c.V0 = 26;
            if (c.V1 == c.V0)
            {
                c.V0 = 16;
                goto L0;
            }
            c.V0 = 16;
            c.A0 = 0x80180000;
            c.A0 += 8380;
            c.RA = 0x801B9F98;
            BO6_RicSetAnimation(c, m);
            // The halfword is read again after the call, and that fresh value decides the 5724
            // write.
            c.V1 = m.ReadU16(c.S0 + 0);
        }
        c.V0 = 26;
        if (c.V1 != c.V0)
        {
            c.V0 = 16;
            goto L1;
        }
        c.V0 = 16;
    L0:
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5724, (ushort)c.V0);
    L1:
        c.A0 = 4;
        c.RA = 0x801B9FB8;
        BO6_RicSetStep(c, m);
        c.V0 = 2;
        c.V0 = c.V0 << 16;
        c.A0 = 0x801D0000;
        c.A0 += 5634;
        c.At = 0x80070000;
        m.WriteU32(c.At + 25316, c.V0);
        c.V0 = 8;
        m.WriteU16(c.A0 + 0, (ushort)c.V0);
        c.V1 = 0x801D0000;
        // This read, taken after BO6_RicSetStep, decides the final test against 24.
        c.V1 = m.ReadU16(c.V1 + 5736);
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5636, (ushort)c.V0);
        c.V0 = 24;
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5626, (ushort)0);
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5640, (ushort)0);
        // For 24, the two halfwords just set to 8 are cleared, 25384 and 25386 receive 2 and 0x10,
        // and the word at 25312 is halved.
        if (c.V1 != c.V0)
        {
            c.V0 = 2;
        }
        else
        {
            c.V0 = 2;
            c.At = 0x801D0000;
            m.WriteU16(c.At + 5636, (ushort)0);
            m.WriteU16(c.A0 + 0, (ushort)0);
            c.At = 0x80070000;
            m.WriteU16(c.At + 25384, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 + 25312);
            c.V1 = 0x10;
            c.At = 0x80070000;
            m.WriteU16(c.At + 25386, (ushort)c.V1);
            // Adding the sign bit before the arithmetic shift rounds toward zero: -3 becomes -2
            // and then -1, while 3 becomes 1.
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.At = 0x80070000;
            m.WriteU32(c.At + 25312, c.V0);
        }
        c.RA = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Sets step 9, clears the word at 0x80070000+25312, sets speed 0x14000 and stores 0xFFF88000
    /// into +25316. It clears 0x801D0000+5722, sets the animation at 0x80180000+8996 and clears
    /// four bytes through func_us_801B9C14. After two more calls it stores 4 into 5648.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BA050(CpuContext c, IMemory m)
    {
        c.SP -= 24;
        m.WriteU32(c.SP + 16, c.RA);
        c.A0 = 9;
        c.RA = 0x801BA060;
        BO6_RicSetStep(c, m);
        c.A0 = 1;
        c.At = 0x80070000;
        m.WriteU32(c.At + 25312, (uint)(0x0 << 16));
        c.A0 = c.A0 << 16;
        c.A0 = c.A0 | 16384;
        c.RA = 0x801BA074;
        BO6_RicSetSpeedX(c, m);
        // 0xFFF88000 is -0x78000 as a signed word.
        c.V0 = 0xFFF8;
        c.V0 = c.V0 << 16;
        c.V0 = c.V0 | 32768;
        c.A0 = 0x80180000;
        c.A0 += 8996;
        c.At = 0x80070000;
        m.WriteU32(c.At + 25316, c.V0);
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5722, (ushort)0);
        c.RA = 0x801BA09C;
        BO6_RicSetAnimation(c, m);
        c.RA = 0x801BA0A4;
        func_us_801B9C14(c, m);
        c.A1 = 45;
        c.A0 = 0x80070000;
        c.A0 = m.ReadU32(c.A0 - 15432);
        c.A2 = 0;
        c.RA = 0x801BA0B8;
        Dispatcher.Call(c, m, 0x801BBDC0);
        // This call goes through a function pointer read from 0x80040000-14372, with A0 = 2093.
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 14372);
        c.A0 = 2093;
        c.RA = 0x801BA0CC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 4;
        c.At = 0x801D0000;
        m.WriteU16(c.At + 5648, (ushort)c.V0);
        c.RA = m.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Scans 32 records of 188 bytes from 0x80070000+31496, counting those whose signed halfword
    /// equals the sign-extended A0. As soon as that count is not less than A1, it returns -1 in V0.
    /// After all 32, it returns -1 if no record had a zero halfword 138 bytes before the compared
    /// field, and 0 if at least one did.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicCheckSubwpnChainLimit(CpuContext c, IMemory m)
    {
        // A3 is the record index, A2 the match count and T0 the number of records whose halfword
        // 138 bytes earlier is zero.
        c.A3 = 0;
        c.A2 = 0;
        c.T0 = 0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V1 = 0x80070000;
        c.V1 += 31496;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = m.ReadU16(c.V1 - 138);
            if (c.V0 == 0)
            {
                c.T0 += 1;
            }
            c.V0 = (uint)(short)m.ReadU16(c.V1 + 0);
            // A zero field never counts as a match, even when A0 is 0.
            if (c.V0 != 0)
            {
                if (c.V0 != c.A0)
                {
                    c.V0 = ((int)c.A2 < (int)c.A1) ? 1u : 0u;
                    goto L0;
                }
                else
                {
                    // This result is discarded; the fall-through recomputes the test after A2
                    // grows, so the limit check sees the new count.
                    c.V0 = ((int)c.A2 < (int)c.A1) ? 1u : 0u;
                    c.A2 += 1;
                }
            }
            c.V0 = ((int)c.A2 < (int)c.A1) ? 1u : 0u;
        // Example: A1 = 2 returns -1 at the second match, and an A1 of 0 or less returns -1 on the
        // first record before any match.
        L0:
            if (c.V0 == 0)
            {
                c.V0 = 0xFFFFFFFF;
                return;
            }
            c.V0 = 0xFFFFFFFF;
            c.A3 += 1;
            c.V0 = ((int)c.A3 < 32) ? 1u : 0u;
            if (c.V0 == 0)
                break;
            c.V1 += 188;
        }
        c.V1 += 188;
        // T0 < 1 gives 1 only when T0 is 0, and negation turns that into 0xFFFFFFFF; any T0 above
        // zero gives 0.
        c.V0 = c.T0 < 1 ? 1u : 0u;
        c.V0 = 0u - c.V0;
    }
}
