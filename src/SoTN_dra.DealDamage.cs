/*
 * Game routines that run on an emulated MIPS register context and memory, taking arguments in
 * A0–A3 and returning results in V0, with the registers they overwrite saved in a stack frame and
 * restored before return. The main routine computes a damage value. It copies a 40-byte record
 * chosen by the first argument onto the stack and adjusts the base damage using bit masks and
 * fields from the second argument. It may add one of four random bonuses, then subtracts the
 * record's signed value at 0xA, clamps the result and packs status flags into bits 14–15. A second
 * routine makes random threshold rolls against two halfword fields of its argument, and others
 * look up table entries by key or by random draw and store or forward the result. Several entry
 * points only delegate to patch and hook classes in a fixed order.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

#nullable enable
#pragma warning disable CS0164 // Unreferenced labels
#pragma warning disable CS8321 // Unreferenced local function

namespace Recompiled;

public static partial class SoTN_dra
{
    /// <summary>
    /// Reads a record index from the structure in A0 and damage fields from the structure in A1,
    /// and returns the packed 16-bit result in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DealDamage(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reserves a 0x68-byte frame: 0x20–0x47 holds the copied record, 0x10–0x1C holds the four
        // bonus scores, and 0x50–0x64 holds the saved S0–S4 and RA, which are restored at finish.
        c.SP -= 0x68u;
        mem.WriteU32(c.SP + 0x50u, c.S0);
        // S0 keeps the second argument for reads of its fields at 0x32, 0x40 and 0x42, and S4
        // points at the stack copy of the record for the rest of the routine.
        c.S0 = c.A1;
        mem.WriteU32(c.SP + 0x60u, c.S4);
        c.S4 = c.SP + 0x20u;
        c.A3 = c.S4;
        mem.WriteU32(c.SP + 0x64u, c.RA);
        mem.WriteU32(c.SP + 0x5Cu, c.S3);
        mem.WriteU32(c.SP + 0x58u, c.S2);
        mem.WriteU32(c.SP + 0x54u, c.S1);
        // The halfword at 0x3A of the first argument indexes a table of 40-byte records: the
        // shifts compute index*5*8, so index 3 gives offset 120.
        c.V0 = mem.ReadU16(c.A0 + 0x3Au);
        c.A0 = 0x800Bu << 16;
        c.A0 = c.A0 - 0x7700u;
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.A2 = c.V1 + c.A0;
        c.T0 = c.A2 + 0x20u;
        // Two passes copy 16 bytes each. A3 is not advanced on the pass that breaks, so the extra
        // step after the loop moves it to frame+0x40 for the last 8 bytes, making 40 bytes in all.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 0x4);
            c.A0 = mem.ReadU32(c.A2 + 0x8);
            c.A1 = mem.ReadU32(c.A2 + 0xC);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 0x4, c.V1);
            mem.WriteU32(c.A3 + 0x8, c.A0);
            mem.WriteU32(c.A3 + 0xC, c.A1);
            c.A2 = c.A2 + 0x10;
            if (c.A2 == c.T0) break;
            c.A3 = c.A3 + 0x10;
        }
        c.A3 = c.A3 + 0x10;
        c.V0 = mem.ReadU32(c.A2);
        c.V1 = mem.ReadU32(c.A2 + 0x4);
        mem.WriteU32(c.A3, c.V0);
        mem.WriteU32(c.A3 + 0x4, c.V1);
        // If CheckEquipmentItemCount(0x2D, 1) returns non-zero, the signed halfword at record+0xA
        // is halved toward zero: adding the sign bit before the arithmetic shift turns -7 into -3
        // rather than -4.
        c.A0 = 0x2D;
        c.A1 = 0x1;
        c.RA = 0x800FF1B8;
        CheckEquipmentItemCount(c, m);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S4 + 0xA);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S4 + 0xA, (ushort)c.V1);
        }
        // A2 is a bit mask taken from field 0x42, with 0x20 used when that field is zero, and S3
        // is the base damage taken from field 0x40.
        c.A2 = mem.ReadU16(c.S0 + 0x42);
        c.S3 = mem.ReadU16(c.S0 + 0x40);
        if (c.A2 != 0)
        {
            c.A1 = 0x7F;
        }
        else
        {
            c.A1 = 0x7F;
            c.A2 = 0x20;
        }
        // If any bit at or above 0x80 is set, only those high bits are tested (A1 = 0xFF80);
        // otherwise only the low seven bits are tested. V1 is that masked part of A2.
        c.V0 = c.A2 & 0xFF80;
        if (c.V0 == 0)
        {
            c.S1 = 0;
        }
        else
        {
            c.S1 = 0;
            c.A1 = 0xFF80;
        }
        c.V0 = mem.ReadU16(c.S4 + 0x12);
        c.V1 = c.A2 & c.A1;
        c.A0 = c.V1;
        c.V0 = (ushort)((ushort)c.A1 & (ushort)c.V0);
        c.V0 = (ushort)((ushort)c.V1 & (ushort)c.V0);
        // If the record's mask at 0x12 contains every tested bit, the result is 0xC000 with no
        // damage part, and everything else is skipped.
        if (c.A0 == c.V0)
        {
            c.S1 = 0xC000;
        }
        else
        {
            c.V0 = mem.ReadU16(c.S4 + 0x14);
            c.V0 = (ushort)((ushort)c.A1 & (ushort)c.V0);
            c.V0 = (ushort)((ushort)c.V1 & (ushort)c.V0);
            // If the mask at 0x14 contains every tested bit, the result is the base damage plus
            // the 0x8000 flag, returned without defence or clamping.
            if (c.A0 != c.V0)
            {
                c.V0 = 0x8000;
            }
            else
            {
                c.V0 = 0x8000;
                c.S1 = c.S3 + c.V0;
                goto finish;
            }
            c.V0 = mem.ReadU16(c.S4 + 0x10);
            c.V0 = (ushort)((ushort)c.A1 & (ushort)c.V0);
            c.V0 = (ushort)((ushort)c.V1 & (ushort)c.V0);
            // A full match against the mask at 0x10 halves the base damage, using its low 16 bits
            // as unsigned.
            if (c.A0 != c.V0)
            {
                c.V0 = c.S3 & 0xFFFF;
            }
            else
            {
                c.V0 = c.S3 & 0xFFFF;
                c.S3 = c.V0 >> 1;
            }
            c.V0 = mem.ReadU16(c.S4 + 0xE);
            // Unlike the checks above, the mask at 0xE is tested against the whole of A2, and any
            // shared bit doubles the damage.
            c.V0 = (ushort)((ushort)c.A2 & (ushort)c.V0);
            if (c.V0 == 0)
            {
                c.V0 = c.S3 & 0xFFFF;
            }
            else
            {
                c.V0 = c.S3 & 0xFFFF;
                c.S3 = c.V0 << 1;
            }
            // Field 0x32 is a chance out of 256: a random byte below it enables the bonus roll.
            // Otherwise S1 stays 0 and only defence and clamping follow.
            c.S0 = mem.ReadU16(c.S0 + 0x32);
            c.RA = 0x800FF288;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0xFF;
            c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S0 = 0;
            }
            else
            {
                c.S0 = 0;
                // Four scores are stored at frame+0x10..0x1C, each a word from a fixed four-entry
                // table plus a random value from 0 to 63.
                c.S2 = c.SP + 0x10;
                c.S1 = 0x8009u << 16;
                c.S1 = c.S1 + 0x7BB8;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S0 = c.S0 + 1;
                    c.RA = 0x800FF2AC;
                    SoTN_main.rand(c, m);
                    c.V1 = mem.ReadU32(c.S1);
                    c.S1 = c.S1 + 0x4;
                    c.V0 = c.V0 & 0x3F;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S2, c.V0);
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S2 = c.S2 + 0x4;
                }
                c.S2 = c.S2 + 0x4;
                // Finds the index of the highest score. The strict less-than keeps the earlier
                // index on a tie, so A0 ends in 0–3.
                c.A0 = 0;
                c.S0 = 1;
                c.A2 = c.SP + 0x10;
                c.A1 = c.SP + 0x14;
                c.V0 = c.A0 << 2;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 + c.A2;
                    c.V1 = mem.ReadU32(c.A1);
                    c.V0 = mem.ReadU32(c.V0);
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A1 = c.A1 + 0x4;
                    }
                    else
                    {
                        c.A1 = c.A1 + 0x4;
                        c.A0 = c.S0;
                    }
                    c.S0 = c.S0 + 0x1;
                    c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.V0 = c.A0 << 2;
                }
                c.V0 = c.A0 << 2;
                c.V0 = 1;
                // Index 1 adds half of the larger of the base damage and the record's value at
                // 0xA. Index 0 doubles the damage, index 2 adds the square root of a word at a
                // fixed address, and index 3 adds a random amount. Each of these paths sets the
                // 0x4000 flag in S1.
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.A0 == 0)
                        {
                            c.V0 = c.S3 & 0xFFFF;
                            goto doubleDamage;
                        }
                        c.V0 = c.S3 & 0xFFFF;
                        c.S1 = 0x4000;
                        goto applyDefense;
                    }
                    c.V0 = 2;
                    if (c.A0 == c.V0)
                    {
                        c.V0 = 3;
                        goto squareRootBonus;
                    }
                    c.V0 = 3;
                    if (c.A0 == c.V0)
                    {
                        c.S1 = 0x4000;
                        goto randomBonus;
                    }
                    c.S1 = 0x4000;
                    goto applyDefense;
                    doubleDamage:
                    c.S3 = c.V0 << 1;
                    goto setBonusFlag;
                }
                // Example: with damage 40 and a value of 60 at 0xA, the damage becomes 40 + 30 =
                // 70; with a value of 20 it becomes 40 + 20 = 60.
                c.V0 = mem.ReadU16(c.S4 + 0xA);
                c.V1 = c.S3 & 0xFFFF;
                c.A1 = c.V0 << 16;
                c.A0 = (uint)((int)c.A1 >> 16);
                c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.A1 >> 31;
                }
                else
                {
                    c.V0 = c.A1 >> 31;
                    c.V0 = c.A0 + c.V0;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.S3 = c.S3 + c.V0;
                    goto setBonusFlag;
                }
                c.V0 = c.V1 >> 1;
                c.S3 = c.S3 + c.V0;
                goto setBonusFlag;
                squareRootBonus:
                c.A0 = 0x8004u << 16;
                c.A0 = mem.ReadU32(c.A0 - 0x38A0);
                c.S1 = 0x4000;
                c.RA = 0x800FF3A0;
                SoTN_main.SquareRoot0(c, m);
                c.S3 = c.S3 + c.V0;
                goto applyDefense;
                randomBonus:
                c.RA = 0x800FF3B0;
                SoTN_main.rand(c, m);
                c.V1 = 0x8009u << 16;
                c.V1 = mem.ReadU32(c.V1 + 0x7BE4);
                if (c.V1 != 0)
                {
                    if (c.V0 == 0x80000000 && c.V1 == unchecked((uint)-1))
                    {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.V1);
                        c.HI = (uint)((int)c.V0 % (int)c.V1);
                    }
                }
                // A zero divisor, or the case 0x80000000 divided by -1, calls Bios.Break. With a
                // zero divisor, HI keeps the value it had before.
                if (c.V1 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = unchecked((uint)-1);
                if (c.V1 != c.At)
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
                c.V1 = c.HI;
                c.V1 = c.V1 + 0x1;
                c.S3 = c.S3 + c.V1;
                setBonusFlag:
                c.S1 = 0x4000;
            }
            applyDefense:
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 0xA);
            c.V1 = c.S3 & 0xFFFF;
            c.A0 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.S3 - c.A0;
            }
            else
            {
                c.V0 = c.S3 - c.A0;
                c.S3 = c.V0;
                goto clampDamage;
            }
            c.S3 = 0x1;
            clampDamage:
            c.V0 = c.S3 & 0xFFFF;
            c.V0 = (uint)(c.V0 < 0x2710 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.S1 + c.S3;
            }
            else
            {
                c.V0 = c.S1 + c.S3;
                c.S3 = 0x270F;
                c.V0 = c.S1 + c.S3;
            }
            c.S1 = c.V0;
        }
        finish:
        c.V0 = c.S1 & 0xFFFF;
        c.RA = mem.ReadU32(c.SP + 0x64);
        c.S4 = mem.ReadU32(c.SP + 0x60);
        c.S3 = mem.ReadU32(c.SP + 0x5C);
        c.S2 = mem.ReadU32(c.SP + 0x58);
        c.S1 = mem.ReadU32(c.SP + 0x54);
        c.S0 = mem.ReadU32(c.SP + 0x50);
        c.SP = c.SP + 0x68;
    }

    /// <summary>
    /// Delegates entirely to RandoPatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FF460(CpuContext c, IMemory m) => RandoPatch.func_800FF460(c, m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FF494(CpuContext c, IMemory m)
    {
        // When PreHook.Run reports false, the routine below is not run.
        if (!PreHook.Run(RandoPatch.func_800FF494, c, m)) return;
        func_800FF494_Impl(c, m);
    }

    /// <summary>
    /// Takes a pointer in A0 and returns 0x40, 0x20 or a rolled value in V0, decided by two
    /// threshold checks against its halfwords at 0x1E and 0x20.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FF494_Impl(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x28u;
        mem.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = c.A0;
        c.A0 = 0x4B;
        c.A1 = 0x4;
        mem.WriteU32(c.SP + 0x24u, c.RA);
        mem.WriteU32(c.SP + 0x20u, c.S4);
        mem.WriteU32(c.SP + 0x1Cu, c.S3);
        mem.WriteU32(c.SP + 0x18u, c.S2);
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.RA = 0x800FF4C0;
        // S2 is the count returned by CheckEquipmentItemCount(0x4B, 4). Each unit of it lowers the
        // roll by the matching field once more.
        CheckEquipmentItemCount(c, m);
        c.S2 = c.V0;
        c.RA = 0x800FF4C8;
        SoTN_main.rand(c, m);
        c.S0 = c.V0 & 0xFF;
        c.RA = 0x800FF4D0;
        SoTN_main.rand(c, m);
        // Multiplying by 0x66666667, keeping HI, shifting right by 3 and subtracting the sign bit
        // divides by 20 toward zero: a sum (rand&0x1F plus the word) of 45 gives 2.
        c.S3 = 0x6666u << 16;
        c.S3 = c.S3 | 0x6667;
        c.S4 = 0x8009u << 16;
        c.S4 = c.S4 + 0x7BE4;
        c.V1 = mem.ReadU32(c.S4);
        c.V0 = c.V0 & 0x1F;
        c.V0 = c.V0 + c.V1;
        long mul1 = (long)(int)c.V0 * (long)(int)c.S3;
        c.LO = (uint)mul1;
        c.HI = (uint)(mul1 >> 32);
        c.V0 = (uint)((int)c.V0 >> 31);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 3);
        c.V1 = c.V1 - c.V0;
        // With S2 non-zero, the roll also loses field 0x1E times S2, taken from LO only.
        if (c.S2 == 0)
        {
            c.S0 = c.S0 - c.V1;
        }
        else
        {
            c.S0 = c.S0 - c.V1;
            c.V0 = mem.ReadU16(c.S1 + 0x1E);
            long mul2 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)mul2;
            c.HI = (uint)(mul2 >> 32);
            c.V0 = c.LO;
            c.S0 = c.S0 - c.V0;
        }
        // A roll below field 0x1E (signed compare) ends with 0x40. Otherwise that field is
        // subtracted and a second, similar check against field 0x20 follows.
        c.V1 = mem.ReadU16(c.S1 + 0x1E);
        c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0x40;
        }
        else
        {
            c.V0 = 0x40;
            if (c.S2 == 0)
            {
                c.S0 = c.S0 - c.V1;
            }
            else
            {
                c.S0 = c.S0 - c.V1;
                c.V0 = mem.ReadU16(c.S1 + 0x20);
                long mul3 = (long)(int)c.V0 * (long)(int)c.S2;
                c.LO = (uint)mul3;
                c.HI = (uint)(mul3 >> 32);
                c.V0 = c.LO;
                c.S0 = c.S0 - c.V0;
            }
            c.RA = 0x800FF554;
            SoTN_main.rand(c, m);
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = c.V0 & 0x1F;
            c.V0 = c.V0 + c.V1;
            long mul4 = (long)(int)c.V0 * (long)(int)c.S3;
            c.LO = (uint)mul4;
            c.HI = (uint)(mul4 >> 32);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 3);
            c.V1 = c.V1 - c.V0;
            c.V0 = mem.ReadU16(c.S1 + 0x20);
            c.S0 = c.S0 - c.V1;
            c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            // A roll below field 0x20 ends with 0x20.
            if (c.V0 != 0)
            {
                c.V0 = 0x20;
            }
            else
            {
                c.V0 = 0x20;
                c.RA = 0x800FF590;
                SoTN_main.rand(c, m);
                // Multiplying by 0x92492493, adding the draw and shifting by 4 divides by 28. The
                // draw minus 28 times the quotient is its remainder, so a draw of 100 gives 16.
                c.V1 = 0x9249u << 16;
                c.V1 = c.V1 | 0x2493;
                long mul5 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul5;
                c.HI = (uint)(mul5 >> 32);
                c.A0 = (uint)((int)c.V0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 4);
                c.S0 = c.V1 - c.A0;
                c.V1 = c.S0 << 3;
                c.V1 = c.V1 - c.S0;
                c.V1 = c.V1 << 2;
                // The remainder is raised by one when field 0x1E is zero and again when field 0x20
                // is zero, and then S2 is added: 16 with both fields zero and S2 = 1 returns 19.
                c.A0 = mem.ReadU16(c.S1 + 0x1E);
                if (c.A0 != 0)
                {
                    c.S0 = c.V0 - c.V1;
                }
                else
                {
                    c.S0 = c.V0 - c.V1;
                    c.S0 = c.S0 + 0x1;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x20);
                if (c.V0 != 0)
                {
                    c.V0 = c.S0 + c.S2;
                }
                else
                {
                    c.V0 = c.S0 + c.S2;
                    c.S0 = c.S0 + 0x1;
                    c.V0 = c.S0 + c.S2;
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x24);
        c.S4 = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
    }

    /// <summary>
    /// Calls func_800EA538 with 6, then looks up the word at a fixed address as a key in a table of
    /// 8-byte pairs and passes the pair's second word to func_800EA5E4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateCapePalette(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18u;
        mem.WriteU32(c.SP + 0x10u, c.RA);
        c.A0 = 0x6;
        c.RA = 0x800FF61C;
        func_800EA538(c, m);
        c.V0 = 0;
        c.A2 = unchecked((uint)-1);
        c.A0 = 0x800Au << 16;
        c.A0 = c.A0 + 0x2FBC;
        c.A1 = 0x8009u << 16;
        c.A1 = mem.ReadU32(c.A1 + 0x7C10);
        // V0 steps by 2 per entry so that V0<<2 is the entry's byte offset. A first word of
        // 0xFFFFFFFF ends the scan without advancing V0, so a key that is not found reads the
        // terminator's second word.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU32(c.A0);
            if (c.A1 == c.V1) break;
            if (c.V1 == c.A2)
            {
                c.A0 = c.A0 + 0x8;
                break;
            }
            c.A0 = c.A0 + 0x8;
            c.V0 = c.V0 + 0x2;
        }
        c.V0 = c.V0 << 2;
        c.At = 0x800Au << 16;
        c.At = c.At + c.V0;
        c.A0 = mem.ReadU32(c.At + 0x2FC0);
        c.V1 = 0x8009u << 16;
        c.V1 = mem.ReadU32(c.V1 + 0x7C10);
        c.V0 = 0x32;
        // For key 0x32, the value is raised by one when a separate word is non-zero. Key 0x38 also
        // triggers a second call with 0x415.
        if (c.V1 == c.V0)
        {
            c.V0 = 0x8004u << 16;
            c.V0 = mem.ReadU32(c.V0 - 0x3508);
            if (c.V0 != 0)
            {
                c.A0 = c.A0 + 0x1;
            }
        }
        c.RA = 0x800FF698;
        func_800EA5E4(c, m);
        c.V1 = 0x8009u << 16;
        c.V1 = mem.ReadU32(c.V1 + 0x7C10);
        c.V0 = 0x38;
        if (c.V1 == c.V0)
        {
            c.A0 = 0x415;
            c.RA = 0x800FF6B4;
            func_800EA5E4(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RefreshCapePalette(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18u;
        c.V1 = 0x8009u << 16;
        c.V1 = mem.ReadU32(c.V1 + 0x74A0);
        c.V0 = 0x1F;
        // RA is stored in both branches so that the shared restore below reads a written slot.
        if (c.V1 == c.V0)
        {
            mem.WriteU32(c.SP + 0x10u, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 0x10u, c.RA);
            c.V0 = 0x8004u << 16;
            c.V0 = mem.ReadU32(c.V0 - 0x3660);
            if (c.V0 == 0)
            {
                c.RA = 0x800FF6F8;
                UpdateCapePalette(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_800FF708(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x28u;
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x18u, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 0x14u, c.S1);
        c.S1 = 0xB60Bu << 16;
        c.S1 = c.S1 | 0x60B7;
        mem.WriteU32(c.SP + 0x1Cu, c.S3);
        c.S3 = 0x19;
        mem.WriteU32(c.SP + 0x20u, c.RA);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.RA = 0x800FF73C;
            SoTN_main.rand(c, m);
            // Multiplying by 0xB60B60B7, adding the draw and shifting by 6 divides by 90. 90 times
            // the quotient is built as 3q*16 - 3q, doubled, so V1 is the draw modulo 90; for
            // example, 200 gives 20.
            long prod = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)prod;
            c.HI = (uint)(prod >> 32);
            c.A0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 6);
            c.V1 = c.V1 - c.A0;
            c.A0 = c.V1 << 1;
            c.A0 = c.A0 + c.V1;
            c.V1 = c.A0 << 4;
            c.V1 = c.V1 - c.A0;
            c.V1 = c.V1 << 1;
            c.V1 = c.V0 - c.V1;
            // Index 25 is always redrawn, and the loop has no exit other than a matching entry.
            if (c.V1 == c.S3)
            {
                c.V0 = c.V1 << 5;
            }
            else
            {
                c.V0 = c.V1 << 5;
                c.At = 0x800Au << 16;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 0x7734);
                if (c.V0 == c.S0) break;
                c.V0 = c.S2 << 2;
            }
        }
        c.V0 = c.S2 << 2;
        c.At = 0x8009u << 16;
        c.At = c.At + c.V0;
        mem.WriteU32(c.At + 0x7C08, c.V1);
        c.RA = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitStatsAndGear(CpuContext c, IMemory m)
    {
        RandoPatch.InitStatsAndGear(c, m);
        GameHooks.OnInitStatsAndGear(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawRichterHud(CpuContext c, IMemory m)
    {
        DrawRichterHud_Impl(c, m);
        WidescreenPatch.PostDrawRichterHud(c, m);
    }
}
