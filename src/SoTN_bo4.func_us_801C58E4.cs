/*
 * Implements a set of state-setting routines that work only through a shared register context and
 * memory. Each builds a 24- or 32-byte stack frame, saves RA and any S registers it uses there,
 * passes arguments in A0–A2, loads RA with the address past the call site before every call, and
 * reloads the saved registers before returning. Most routines choose an animation index, a step
 * and sometimes a speed, then write values into fixed words and halfwords from 0x800762E0 to
 * 0x80076306 and from 0x801D4D38 to 0x801D4DC4, several of which other routines here read back.
 * Several pass the pointer stored at 0x8006C3B8, with a code in A1, to
 * BO4_CreateEntFactoryFromEntity. func_us_801C5CF8 calls func_us_801C5B68 first and branches on
 * its signed V0 result of -1, 0 or 1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

// ReSharper disable InconsistentNaming

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Branches on BO4_CheckMoveDirection. A nonzero result selects animation 26 and speed 0x18000
    /// and clears 0x801D4DB4. Zero selects animation 22, zeroes the word at 0x800762E0 and sets
    /// 0x801D4DB4 to 4. Both paths then store 0xFFFB2000 to 0x800762E4 and apply step 5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C58E4(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        // The caller's RA is saved at SP+16 because each call below overwrites RA; it is reloaded
        // just before the frame is released.
        c.SP -= 24;
        pm.WriteU32(c.SP + 16U, c.RA);
        c.RA = 0x801C58F4;
        BO4_CheckMoveDirection(c, m);
        if (c.V0 != 0)
        {
            c.A0 = 26;
            c.RA = 0x801C5904;
            SetDopplegangerAnim_bo4(c, m);
            c.A0 = 0x10000;
            c.A0 |= 0x8000;
            c.RA = 0x801C5910;
            SetSpeedX_bo4(c, m);
            c.At = 0x801D0000;
            // A store rather than an OR, so every other bit of the halfword at 0x801D4DB4 is
            // cleared on this path.
            pm.WriteU16(c.At + 0x4DB4, 0x0000);
            // V0 is set after the calls, not before, since it is the register a callee returns in;
            // the OR below completes it to 0xFFFB2000, which is -0x4E000 as a signed int.
            c.V0 = 0xFFFB0000;
        }
        else
        {
            c.A0 = 22;
            c.RA = 0x801C5928;
            SetDopplegangerAnim_bo4(c, m);
            c.V0 = 0x00000004;
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x62E0, 0);
            c.At = 0x801D0000;
            // Overwrites the whole halfword with 4; the bit 0x10 added below can raise it to 0x14.
            pm.WriteU16(c.At + 0x4DB4, 0x0004);
            c.V0 = 0xFFFB0000;
        }

        c.V0 |= 0x2000;
        c.At = 0x80070000;
        pm.WriteU32(c.At + 0x62E4, c.V0);
        c.A0 = 5;
        c.RA = 0x801C5954;
        SetDopplegangerStep_bo4(c, m);
        c.V1 = 0x801D0000;
        c.V1 = pm.ReadU16(c.V1 + 0x4DC0);
        c.V0 = 0x0002;
        // Only an exact 2 at 0x801D4DC0 adds bit 0x10, and the read-modify-write keeps whatever
        // either branch stored.
        if (c.V1 == c.V0)
        {
            c.V0 = 0x801D0000;
            c.V0 = pm.ReadU16(c.V0 + 0x4DB4);
            c.V0 |= 0x0010;
            c.At = 0x801D0000;
            pm.WriteU16(c.At + 0x4DB4, (ushort)c.V0);
        }

        c.RA = pm.ReadU32(c.SP + 16U);
        c.SP += 24;
    }

    /// <summary>
    /// Stores 0xFFFBC000 to 0x800762E4, ORs 0x21 into the halfword at 0x801D4DB4, selects animation
    /// 0x20 and then zeroes the halfword at 0x80076306.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C5990(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP -= 24;
        c.A0 = 0xFFFB0000;
        c.V1 = 0x801D0000;
        c.V1 += 0x4DB4;
        pm.WriteU32(c.SP + 16U, c.RA);
        // V1 holds the address 0x801D4DB4, so the same location is read here and written back
        // after the OR; for example 0x0004 becomes 0x0025.
        c.V0 = pm.ReadU16(c.V1);
        c.A0 |= 0xC000;
        c.At = 0x80070000;
        pm.WriteU32(c.At + 0x62E4, c.A0);
        c.A0 = 0x20;
        c.V0 |= 0x21;
        pm.WriteU16(c.V1, (ushort)c.V0);
        c.RA = 0x801C59C4;
        SetDopplegangerAnim_bo4(c, m);
        c.At = 0x80070000;
        // Cleared after the animation call, so zero is the last value this routine leaves at
        // 0x80076306; func_us_801C5B68 later compares that halfword with 0x40 and 2.
        pm.WriteU16(c.At + 0x6306, 0x0000);
        c.RA = pm.ReadU32(c.SP + 16U);
        c.SP += 24;
    }

    /// <summary>
    /// Applies step 4 and selects animation 0x1C only when the halfword at 0x801D4DC0 is not 2. It
    /// then stores 0x20000 to 0x800762E4, 8 to the halfwords at 0x801D4D5A and 0x801D4D5C, and 0 to
    /// 0x800762E0, and overwrites 0x801D4DB4 with 0x10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C59DC(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP -= 24;
        pm.WriteU32(c.SP + 16U, c.RA);
        c.A0 = 0x00000004;
        c.RA = 0x801C59EC;
        SetDopplegangerStep_bo4(c, m);
        c.V1 = 0x801D0000;
        c.V1 = pm.ReadU16(c.V1 + 0x4DC0);
        c.V0 = 0x0002;
        if (c.V1 == c.V0)
        {
            c.V0 = 0x00020000;
        }
        else
        {
            c.V0 = 0x00020000;
            c.A0 = 0x1C;
            c.RA = 0x801C5A08;
            SetDopplegangerAnim_bo4(c, m);
            // V0 is loaded again after the animation call because that call may leave its own
            // value in V0.
            c.V0 = 0x00020000;
        }

        c.At = 0x80070000;
        pm.WriteU32(c.At + 0x62E4, c.V0);
        c.V0 = 0x0008;
        c.At = 0x801D0000;
        pm.WriteU16(c.At + 0x4D5A, (ushort)c.V0);
        c.At = 0x801D0000;
        pm.WriteU16(c.At + 0x4D5C, (ushort)c.V0);
        c.V0 = 0x00000010;
        c.At = 0x80070000;
        pm.WriteU32(c.At + 0x62E0, 0);
        c.At = 0x801D0000;
        // A plain store of 0x10 replaces all bits of 0x801D4DB4, unlike the ORs in
        // func_us_801C58E4 and func_us_801C5990.
        pm.WriteU16(c.At + 0x4DB4, (ushort)c.V0);
        c.RA = pm.ReadU32(c.SP + 16U);
        c.SP += 24;
    }

    /// <summary>
    /// Sets speed 0x30000 when BO4_CheckMoveDirection returns nonzero, otherwise clears 0x800762E0.
    /// It applies step 9, stores 0xFFF40000 (-0xC0000 signed) to 0x800762E4 and selects animation
    /// 33. It clears 0x801D4DBA and bit 0 of 0x801D4DB4, then creates a factory with code 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C5A4C(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP -= 24;
        pm.WriteU32(c.SP + 16U, c.RA);
        c.RA = 0x801C5A5C;
        BO4_CheckMoveDirection(c, m);
        if (c.V0 != 0)
        {
            c.A0 = 0x30000;
            c.RA = 0x801C5A6C;
            SetSpeedX_bo4(c, m);
        }
        else
        {
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x62E0, 0);
        }

        c.A0 = 9;
        c.RA = 0x801C5A84;
        SetDopplegangerStep_bo4(c, m);
        c.V0 = 0xFFF40000;
        c.At = 0x80070000;
        pm.WriteU32(c.At + 0x62E4, c.V0);
        c.A0 = 33;
        c.RA = 0x801C5A98;
        SetDopplegangerAnim_bo4(c, m);
        c.A1 = 2;
        c.A0 = 0x80070000;
        // A0 receives the pointer stored at 0x80070000 - 0x3C48 = 0x8006C3B8; it is loaded after
        // the animation call so that call cannot disturb it in A0.
        c.A0 = pm.ReadU32(c.A0 - 0x3C48);
        c.V0 = 0x801D0000;
        c.V0 = pm.ReadU16(c.V0 + 0x4DB4);
        c.At = 0x801D0000;
        pm.WriteU16(c.At + 0x4DBA, 0x0000);
        // Clears only bit 0 of 0x801D4DB4; for example 0x0015 becomes 0x0014.
        c.V0 &= 0xFFFE;
        c.At = 0x801D0000;
        pm.WriteU16(c.At + 0x4DB4, (ushort)c.V0);
        c.A2 = 0;
        c.RA = 0x801C5AC8;
        BO4_CreateEntFactoryFromEntity(c, m);
        c.RA = pm.ReadU32(c.SP + 16U);
        c.SP += 24;
    }

    /// <summary>
    /// With a nonzero A0, takes the signed remainder of a rand result divided by A0. If that
    /// remainder, read as a signed 16-bit value, is below 4, it calls the routine whose address is
    /// stored at 0x8003C7DC. That call gets A0 set to the signed halfword at 0x8018132C + 2 ×
    /// remainder. A zero A0 only saves and restores registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO4_func_8010EA54(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP -= 24;
        pm.WriteU32(c.SP + 16U, c.S0);
        // The divisor is moved to the callee-saved S0 so it survives the rand call; S0's previous
        // value is saved first and restored on exit.
        c.S0 = c.A0;
        if (c.S0 == 0)
        {
            pm.WriteU32(c.SP + 20U, c.RA);
        }
        else
        {
            pm.WriteU32(c.SP + 20U, c.RA);
            c.RA = 0x801C5AF4;
            SoTN_main.rand(c, m);
            if (c.S0 != 0)
            {
                // The special case gives quotient 0x80000000 and remainder 0 for 0x80000000 / -1,
                // where C# would otherwise throw an OverflowException.
                if ((int)c.V0 == unchecked((int)0x80000000) && c.S0 == unchecked(0xFFFFFFFF))
                {
                    c.LO = 0x80000000;
                    c.HI = 0;
                }
                else
                {
                    c.LO = (uint)((int)c.V0 / (int)c.S0);
                    c.HI = (uint)((int)c.V0 % (int)c.S0);
                }
            }

            if (c.S0 == 0)
            {
                Bios.Break(c, m);
            }

            // Bios.Break is raised when the divisor is -1 and the dividend is 0x80000000, after LO
            // and HI are already set.
            c.At = 0xFFFFFFFF;
            if (c.S0 != c.At)
            {
                c.At = 0x80000000;
            }
            else
            {
                c.At = 0x80000000;
                if (c.V0 == c.At)
                {
                    Bios.Break(c, m);
                }
            }

            // Only the low 16 bits of the remainder are kept, sign-extended. For example, rand 42
            // with A0 = 10 gives 2, so the argument is the halfword at 0x80181330. Rand 37 gives
            // 7, and no call is made.
            c.V1 = c.HI;
            c.V1 <<= 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = (int)c.V1 < 4 ? 1U : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.V1 = 0x80040000;
                // V1 is the routine address stored at 0x80040000 - 0x3824 = 0x8003C7DC, and
                // Dispatcher.Call runs the code at that address.
                c.V1 = pm.ReadU32(c.V1 - 0x3824);
                c.At = 0x80180000;
                c.At += c.V0;
                c.A0 = (uint)(short)pm.ReadU16(c.At + 0x132C);
                c.RA = 0x801C5B54;
                Dispatcher.Call(c, m, c.V1);
            }
        }

        c.RA = pm.ReadU32(c.SP + 20U);
        c.S0 = pm.ReadU32(c.SP + 16U);
        c.SP += 24;
    }

    /// <summary>
    /// Returns in V0. The result is 1 when bit 0x1000 of the word at 0x801D4D38 is clear. It is -1
    /// when at least three of the 16 records of 188 bytes from 0x80077A58 hold 0x14 at offset 0x26.
    /// Otherwise it is 0, after creating a factory with code 3, setting 0x801D4D64 to 4 and,
    /// depending on 0x80076304 and 0x80076306, possibly applying step 1 and an animation from 0x5D
    /// to 0x5F.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C5B68(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.V0 = 0x801D0000;
        c.V0 = pm.ReadU32(c.V0 + 0x4D38);
        c.SP -= 32;
        pm.WriteU32(c.SP + 20U, c.S1);
        // S1 becomes 1 only when bit 0x20 of the word at 0x801D4D70 is set; it later adds one to
        // the animation index.
        c.S1 = 0;
        pm.WriteU32(c.SP + 24U, c.RA);
        c.V0 &= 0x00001000;
        // S0 is saved on both paths because the shared exit at L4 restores it on every return.
        if (c.V0 != 0)
        {
            pm.WriteU32(c.SP + 16U, c.S0);
        }
        else
        {
            pm.WriteU32(c.SP + 16U, c.S0);
            c.V0 = 1;
            goto L4;
        }

        c.V0 = 0x801D0000;
        c.V0 = pm.ReadU32(c.V0 + 0x4D70);
        c.V0 &= 0x00000020;
        if (c.V0 == 0)
        {
            c.A3 = 3;
        }
        else
        {
            c.A3 = 3;
            c.S1 = 1;
        }

        // Loop state: A1 walks the records, A0 counts records visited up to 16, V1 counts matches,
        // A3 = 3 is the match limit and A2 = 0x14 is the value sought.
        c.A1 = 0x80070000;
        c.A1 += 0x7A58;
        c.A0 = 0;
        c.V1 = 0;
        c.A2 = 0x00000014;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = pm.ReadU16(c.A1 + 0x26);
            if (c.V0 != c.A2)
            {
                c.V0 = (int)c.V1 < (int)c.A3 ? 1U : 0;
            }
            else
            {
                c.V0 = (int)c.V1 < (int)c.A3 ? 1U : 0;
                c.V1++;
                c.V0 = (int)c.V1 < (int)c.A3 ? 1U : 0;
            }

            // The scan stops at the third match and returns -1 through L0, leaving later records
            // unread; matches in records 0, 4 and 9 end it at record 9.
            if (c.V0 == 0)
            {
                c.A0++;
                goto L0;
            }

            c.A0++;
            c.V0 = (int)c.A0 < 16 ? 1U : 0;
            if (c.V0 == 0)
            {
                break;
            }

            c.A1 += 188;
        }

        c.A1 += 188;
        c.A1 = 3;
        c.A0 = 0x80070000;
        // The factory call gets the pointer at 0x8006C3B8 in A0, code 3 in A1 and 0 in A2.
        c.A0 = pm.ReadU32(c.A0 - 0x3C48);
        c.A2 = 0;
        c.RA = 0x801C5C04;
        BO4_CreateEntFactoryFromEntity(c, m);
        c.A0 = 0x80070000;
        c.A0 = pm.ReadU16(c.A0 + 0x6306);
        c.V0 = 0x00000004;
        c.At = 0x801D0000;
        pm.WriteU16(c.At + 0x4D64, (ushort)c.V0);
        // The compare is unsigned, so a value of 0x40 or more at 0x80076306 returns 0 with no
        // animation change.
        c.V0 = c.A0 < 0x40 ? 1U : 0;
        if (c.V0 == 0)
        {
            c.V0 = 0x0001;
            goto L3;
        }

        c.V0 = 0x0001;
        c.V1 = 0x80070000;
        c.V1 = pm.ReadU16(c.V1 + 0x6304);
        // A value of 1 at 0x80076304 selects animation 0x5D + S1, and 3 goes to L1. Any other
        // value returns 0 with no animation.
        if (c.V1 == c.V0)
        {
            c.V0 = 0x0003;
        }
        else
        {
            c.V0 = 0x0003;
            if (c.V1 == c.V0)
            {
                c.S0 = 2;
                goto L1;
            }

            c.S0 = 2;
            c.V0 = 0x00000000;
            goto L4;
        }

        c.A0 = c.S1 + 0x5D;
        goto L2;
        L0: c.V0 = 0xFFFFFFFF;
        goto L4;
        // When 0x80076306 is not 2, the index is 2 + 0x5D = 0x5F. When it is 2, step 1 is applied
        // and the index becomes 0x5D + S1, for example 0x5E when bit 0x20 of 0x801D4D70 is set.
        L1: if (c.A0 != c.S0)
        {
            c.A0 = c.S0 + 0x5D;
        }
        else
        {
            c.A0 = c.S0 + 0x5D;
            // S1 is copied into the callee-saved S0 so the offset outlives the
            // SetDopplegangerStep_bo4 call, which takes A0.
            c.S0 = c.S1;
            c.A0 = 1;
            c.RA = 0x801C5C6C;
            SetDopplegangerStep_bo4(c, m);
            c.A0 = c.S0 + 0x5D;
        }

        L2: c.RA = 0x801C5C78;
        SetDopplegangerAnim_bo4(c, m);
        // Every path reaching L3 returns 0; the -1 and 1 results jump straight to L4.
        L3: c.V0 = 0x00000000;
        L4: c.RA = pm.ReadU32(c.SP + 24U);
        c.S1 = pm.ReadU32(c.SP + 20U);
        c.S0 = pm.ReadU32(c.SP + 16U);
        c.SP += 32;
    }

    /// <summary>
    /// Clears the words at 0x800762E4 and 0x800762E0, applies step 0x10 and selects the animation
    /// given by the low byte of A0. It then creates a factory with code 0x14003D and clears the
    /// halfword at 0x801D4DB8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8010ED54_bo4(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP -= 24;
        pm.WriteU32(c.SP + 16U, c.S0);
        // The argument is held in S0 because A0 carries the step value first; only its low 8 bits
        // reach the animation call, so 0x1A3 selects 0xA3.
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 20U, c.RA);
        c.At = 0x80070000;
        pm.WriteU32(c.At + 0x62E4, 0);
        c.At = 0x80070000;
        pm.WriteU32(c.At + 0x62E0, 0);
        c.A0 = 0x00000010;
        c.RA = 0x801C5CBC;
        SetDopplegangerStep_bo4(c, m);
        c.A0 = c.S0 & 0x00FF;
        c.RA = 0x801C5CC4;
        SetDopplegangerAnim_bo4(c, m);
        c.A1 = 0x00140000;
        c.A1 |= 0x003D;
        c.A0 = 0x80070000;
        c.A0 = pm.ReadU32(c.A0 - 0x3C48);
        c.A2 = 0;
        c.RA = 0x801C5CDC;
        BO4_CreateEntFactoryFromEntity(c, m);
        c.At = 0x801D0000;
        pm.WriteU16(c.At + 0x4DB8, 0x0000);
        c.RA = pm.ReadU32(c.SP + 20U);
        c.S0 = pm.ReadU32(c.SP + 16U);
        c.SP += 24;
    }

    /// <summary>
    /// Returns 0 in V0 when func_us_801C5B68 gives -1 or when bit 0x8000 of the halfword at
    /// 0x801D4DB6 is set, and 1 on the other paths that reach the end. A result of 0 does nothing
    /// further. A result of 1 lets the signed halfword at 0x801D4D52 choose between two branches.
    /// Each creates a factory, rewrites 0x801D4DB6, 0x801D4DC4 and 0x80076306, and may pick an
    /// animation through a five-entry address table indexed by 0x80076304 minus 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C5CF8(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.V0 = 0x801D0000;
        c.V0 = pm.ReadU32(c.V0 + 0x4D70);
        c.V1 = 0x801D0000;
        c.V1 = pm.ReadU32(c.V1 + 0x4D3C);
        c.SP -= 32;
        pm.WriteU32(c.SP + 28U, c.RA);
        pm.WriteU32(c.SP + 24U, c.S2);
        pm.WriteU32(c.SP + 20U, c.S1);
        pm.WriteU32(c.SP + 16U, c.S0);
        c.V0 &= 0x00000020;
        // S2 is 1 when bit 0x20 of the word at 0x801D4D70 is set, else 0. S1 keeps bits 0x80 and
        // 0x20 of the word at 0x801D4D3C. Both are read before the call and kept in callee-saved
        // registers.
        c.S2 = 0 < c.V0 ? 1U : 0;
        c.S1 = c.V1 & 0x00A0;
        c.RA = 0x801C5D2C;
        func_us_801C5B68(c, m);
        // Sign-extending from 16 bits makes the -1 test negative: 0 ends with V0 = 1, a negative
        // value ends with V0 = 0, and 1 continues.
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != 0)
        {
            if ((int)c.V0 < 0)
            {
                c.V0 = 0x00000000;

                goto L7;
            }

            c.V0 = 0x00000000;
            c.V0 = 0x801D0000;
            // Bit 0x8000 here blocks the rest; both branches below set it again through their
            // stores of 0x8012, 0x8002 or 0x8003.
            c.V0 = pm.ReadU16(c.V0 + 0x4DB6);
            c.V0 &= 0x8000;
            if (c.V0 != 0)
            {
                c.V0 = 0x00000000;

                goto L7;
            }

            c.V0 = 0x00000000;
            c.V0 = 0x801D0000;
            c.V0 = (uint)(short)pm.ReadU16(c.V0 + 0x4D52);
            if (c.V0 == 0)
            {
                c.A1 = 0x00010000;
            }
            else
            {
                c.A1 = 0x00010000;
                c.A1 |= 0x0039;
                c.A0 = 0x80070000;
                c.A0 = pm.ReadU32(c.A0 - 0x3C48);
                c.A2 = 0;
                c.RA = 0x801C5D84;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.V0 = 0x80070000;
                c.V0 = pm.ReadU16(c.V0 + 0x6304);
                // Subtracting 1 and comparing unsigned admits only values 1 to 5; 0 wraps to
                // 0xFFFFFFFF and fails, so such values skip the table and leave 0x80076304
                // unchanged.
                c.V1 = c.V0 - 0x0001;
                c.V0 = c.V1 < 0x0005 ? 1U : 0;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    c.At = 0x801B0000;
                    c.At += c.V0;
                    // Reads the entry at 0x801B44AC + 4 × (value - 1). The three known entries
                    // select animations 0xB5, 0xB6 or 0xB7 and store 1, 3 or 5 to 0x80076304. Any
                    // other address runs through Dispatcher.Call, and this method returns at once.
                    c.V0 = pm.ReadU32(c.At + 0x44AC);

                    var jumpTarget = c.V0;
                    if (jumpTarget != 0x801C5DB8)
                    {
                        if (jumpTarget != 0x801C5DC8)
                        {
                            if (jumpTarget == 0x801C5DD8)
                            {
                                goto L0;
                            }

                            Dispatcher.Call(c, m, c.V0);

                            return;
                        }
                    }
                    else
                    {
                        c.A0 = 0x000000B5;
                        c.RA = 0x801C5DC0;
                        SetDopplegangerAnim_bo4(c, m);
                        c.V0 = 0x00000001;
                        goto L1;
                    }

                    c.A0 = 0x000000B6;
                    c.RA = 0x801C5DD0;
                    SetDopplegangerAnim_bo4(c, m);
                    c.V0 = 0x00000003;
                    goto L1;
                    L0: c.A0 = 0x000000B7;
                    c.RA = 0x801C5DE0;
                    SetDopplegangerAnim_bo4(c, m);
                    c.V0 = 0x00000005;
                    L1: c.At = 0x80070000;
                    pm.WriteU16(c.At + 0x6304, (ushort)c.V0);
                }

                c.V1 = 0x80040000;
                c.V1 = pm.ReadU32(c.V1 - 0x3824);
                c.V0 = 0x00008012;
                c.At = 0x801D0000;
                pm.WriteU16(c.At + 0x4DB6, (ushort)c.V0);
                c.V0 = 0x000000FF;
                c.At = 0x801D0000;
                pm.WriteU16(c.At + 0x4DC4, (ushort)c.V0);
                c.V0 = 0x00000051;
                c.At = 0x80070000;
                pm.WriteU16(c.At + 0x6306, (ushort)c.V0);
                c.A0 = 0x000007D7;
                c.RA = 0x801C5E20;
                // This is the same routine address that BO4_func_8010EA54 calls; here it receives
                // 0x7D7, and the branch returns 1.
                Dispatcher.Call(c, m, c.V1);
                c.V0 = 0x00000001;
                goto L7;
            }

            c.V0 = 0x00000080;
            // When masked S1 is exactly 0x80, the factory code is 0x30, the base index is 0x41 and
            // 0x801D4DC4 gets 0xD. Otherwise the code is 0x10030, the base is 0xA7 and 0x801D4DC4
            // gets 8.
            if (c.S1 != c.V0)
            {
                c.A1 |= 0x0030;
            }
            else
            {
                c.A1 |= 0x0030;
                c.A1 = 0x00000030;
                c.A0 = 0x80070000;
                c.A0 = pm.ReadU32(c.A0 - 0x3C48);
                c.A2 = 0;
                c.RA = 0x801C5E48;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.A1 = 0x00000041;
                c.V0 = 0x00000041;
                c.At = 0x80070000;
                pm.WriteU16(c.At + 0x6306, (ushort)c.V0);
                c.V0 = 0x00008002;
                c.At = 0x801D0000;
                pm.WriteU16(c.At + 0x4DB6, (ushort)c.V0);
                c.V0 = 0x0000000D;
                goto L2;
            }

            c.A0 = 0x80070000;
            c.A0 = pm.ReadU32(c.A0 - 0x3C48);
            c.V0 = 0x00008003;
            c.At = 0x801D0000;
            pm.WriteU16(c.At + 0x4DB6, (ushort)c.V0);
            c.V0 = 0x00000042;
            c.At = 0x80070000;
            pm.WriteU16(c.At + 0x6306, (ushort)c.V0);
            c.A2 = 0;
            c.RA = 0x801C5E94;
            BO4_CreateEntFactoryFromEntity(c, m);
            c.A1 = 0x000000A7;
            c.V0 = 0x00000008;

            // L2 receives the base animation index in A1 and the value for 0x801D4DC4 in V0 from
            // either branch.
            L2: c.At = 0x801D0000;
            pm.WriteU16(c.At + 0x4DC4, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = pm.ReadU16(c.V0 + 0x6304);
            c.V1 = c.V0 - 0x1;
            c.V0 = c.V1 < 0x5 ? 1U : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At += c.V0;
                // A second five-entry table at 0x801B44C4 decides the offset S0 that is added to
                // the base index.
                c.V0 = pm.ReadU32(c.At + 0x44C4);

                var jumpTarget = c.V0;
                if (jumpTarget != 0x801C5ED8)
                {
                    if (jumpTarget != 0x801C5EF8)
                    {
                        if (jumpTarget == 0x801C5F40)
                        {
                            goto L4;
                        }

                        Dispatcher.Call(c, m, c.V0);

                        return;
                    }
                }
                else
                {
                    // Halves the signed word at offset 8 of the object at 0x8006C3B8 with an
                    // arithmetic shift (-6 becomes -3), takes S2 as the offset and resets
                    // 0x80076304 to 1.
                    c.V0 = 0x80070000;
                    c.V0 = pm.ReadU32(c.V0 - 0x3C48);
                    c.V1 = pm.ReadU32(c.V0 + 0x8);
                    c.S0 = c.S2;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    pm.WriteU32(c.V0 + 0x8, c.V1);
                    goto L3;
                }

                // The offset is 3 when bit 0x8000 or 0x2000 of 0x801D4D38 is set, else 2. It is
                // replaced by S2, with 0x80076304 reset to 1, only when 0x80076306 equals 2.
                c.V0 = 0x801D0000;
                c.V0 = pm.ReadU32(c.V0 + 0x4D38);
                c.V0 &= 0x0000A000;
                if (c.V0 == 0)
                {
                    c.S0 = 0x00000002;
                }
                else
                {
                    c.S0 = 0x00000002;
                    c.S0 = 0x00000003;
                }

                c.V1 = 0x80070000;
                c.V1 = pm.ReadU16(c.V1 + 0x6306);
                c.V0 = 0x00000002;
                if (c.V1 != c.V0)
                {
                    goto L5;
                }

                c.S0 = c.S2;
                L3: c.V0 = 0x00000001;
                c.At = 0x80070000;
                pm.WriteU16(c.At + 0x6304, (ushort)c.V0);
                c.A0 = c.S0 << 16;

                goto L6;
                // The offset is 4 when the signed word at 0x800762E4 is zero or negative.
                // Otherwise it is 6 if bit 0x4000 of 0x801D4D38 is set, else 5. Base 0x41 with a
                // positive word and the bit set gives animation 0x47.
                L4: c.V0 = 0x80070000;
                c.V0 = pm.ReadU32(c.V0 + 0x62E4);
                if ((int)c.V0 <= 0)
                {
                    c.S0 = 0x00000004;
                }
                else
                {
                    c.S0 = 0x00000004;
                    c.V0 = 0x801D0000;
                    c.V0 = pm.ReadU32(c.V0 + 0x4D38);
                    c.V0 &= 0x00004000;
                    if (c.V0 == 0)
                    {
                        c.S0 = 0x00000005;
                    }
                    else
                    {
                        c.S0 = 0x00000005;
                        c.S0 = 0x00000006;
                    }
                }
            }

            // The offset is sign-extended from 16 bits and added to the base; base 0xA7 with S2 =
            // 1 selects 0xA8.
            L5: c.A0 = c.S0 << 16;
            L6: c.A0 = (uint)((int)c.A0 >> 16);
            c.A0 = c.A1 + c.A0;
            c.RA = 0x801C5F80;
            SetDopplegangerAnim_bo4(c, m);
            c.V0 = 0x00000004;
            c.At = 0x801D0000;
            pm.WriteU16(c.At + 0x4D62, (ushort)c.V0);
        }

        c.V0 = 0x00000001;
        L7: c.RA = pm.ReadU32(c.SP + 28U);
        c.S2 = pm.ReadU32(c.SP + 24U);
        c.S1 = pm.ReadU32(c.SP + 20U);
        c.S0 = pm.ReadU32(c.SP + 16U);
        c.SP += 32;
    }

    /// <summary>
    /// Calls the routine at 0x801B9DD4 with A0 = 0x80076E98, then clears the halfword at
    /// 0x801D4DB6, including the bit 0x8000 that makes func_us_801C5CF8 return early.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO4_func_8010FAF4(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP -= 24;
        c.A0 = 0x80070000;
        c.A0 += 0x6E98;
        pm.WriteU32(c.SP + 16U, c.RA);
        c.RA = 0x801C5FC4;
        Dispatcher.Call(c, m, 0x801B9DD4);
        c.At = 0x801D0000;
        pm.WriteU16(c.At + 0x4DB6, 0x0000);
        c.RA = pm.ReadU32(c.SP + 16U);
        c.SP += 24;
    }

    /// <summary>
    /// Sets the halfwords at 0x80076304 to 1 and 0x80076306 to 3 and passes speed 0xFFFC8000
    /// (-0x38000 signed) to SetSpeedX_bo4. It then zeroes the word at offset 0xC of the object at
    /// 0x8006C3B8, selects animation 0xDB and creates a factory from that object with code 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C5FDC(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP -= 24;
        c.A0 = 0xFFFC0000;
        c.V0 = 0x00000001;
        c.At = 0x80070000;
        // With 0x80076304 at 1, a later func_us_801C5B68 that passes its checks selects animation
        // 0x5D + S1.
        pm.WriteU16(c.At + 0x6304, (ushort)c.V0);
        c.V0 = 0x00000003;
        pm.WriteU32(c.SP + 16U, c.RA);
        c.At = 0x80070000;
        pm.WriteU16(c.At + 0x6306, (ushort)c.V0);
        c.A0 |= 0x8000;
        c.RA = 0x801C6008;
        SetSpeedX_bo4(c, m);
        c.V0 = 0x80070000;
        // The object pointer is read again after SetSpeedX_bo4 and once more before the factory
        // call, since V0 and A0 are not relied on across calls.
        c.V0 = pm.ReadU32(c.V0 - 0x3C48);
        c.A0 = 0x000000DB;
        pm.WriteU32(c.V0 + 0xC, 0);
        c.RA = 0x801C601C;
        SetDopplegangerAnim_bo4(c, m);
        c.A1 = 0x00000000;
        c.A0 = 0x80070000;
        c.A0 = pm.ReadU32(c.A0 - 0x3C48);
        c.A2 = 0;
        c.RA = 0x801C6030;
        BO4_CreateEntFactoryFromEntity(c, m);
        c.RA = pm.ReadU32(c.SP + 16U);
        c.SP += 24;
    }
}
