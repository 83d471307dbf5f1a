namespace Recompiled;

using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

public static partial class SoTN_dra
{
#if false // Left out of the build (see README): needs func_800F53A4, which nothing defines
    /// <summary>
    /// Applies a hit to the record at A0 (+0 flags, +4 kind, +8 damage dealt, +12 absorbed amount).
    /// A1 packs flags and kind, and A2 is the raw amount. The result code comes back in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HandleDamage(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)(object)m;

        c.SP = c.SP - 40;
        mm.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        mm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        mm.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        mm.WriteU32(c.SP + 32, c.RA);
        mm.WriteU32(c.SP + 28, c.S3);
        c.RA = (uint)0x800FE9A4;

        // 0x800F53A4 func_800F53A4 - User code;
        func_800F53A4(c, m);
        // Bits above the low five become the flags word at +0, and the low five bits (0..31)
        // become the kind at +4. A1=0x223 gives flags 0x220, kind 3.
        c.V0 = 0xFFFFFFE0;
        c.V0 = c.S0 & c.V0;
        /* andi $s0, $s0, 0x1F */
        c.S0 = c.S0 & 0x1F;
        mm.WriteU32(c.S2, c.V0);
        mm.WriteU32(c.S2 + 4, c.S0);
        c.V0 = (uint)(0x80090000);
        c.V0 = mm.ReadU16(c.V0 + 0x7C28);
        c.V1 = mm.ReadU32(c.S2 + 0);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            /* sll $s1, $s1, 1 */
            c.S1 = c.S1 << 1;
        }
        c.V0 = (uint)(0x80090000);
        c.V0 = mm.ReadU16(c.V0 + 0x7C2A);
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0)
        {
            /* srl $v0, $s1, 31 */
            c.V0 = c.S1 >> 31;
        }
        else
        {
            /* srl $v0, $s1, 31 */
            c.V0 = c.S1 >> 31;
            // Adding the sign bit before the arithmetic shift rounds toward zero: 7 halves to 3,
            // -7 to -3.
            c.V0 = c.S1 + c.V0;
            /* sra $s1, $v0, 1 */
            c.S1 = (uint)((int)c.V0 >> 1);
        }
        c.V0 = (uint)(0x80090000);
        c.V0 = mm.ReadU16(c.V0 + 0x7C2C);
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0)
        {
            /* andi $v0, $v0, 0x200 */
            c.V0 = c.V0 & 0x200;
        }
        else
        {
            /* andi $v0, $v0, 0x200 */
            c.V0 = c.V0 & 0x200;
            // Without flag 0x200 this mask ends the hit with result 0, leaving +8 and +12
            // unwritten. With it, only that bit is dropped and processing goes on.
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFFFDFF;
            }
            else
            {
                c.V0 = 0xFFFFFDFF;
                c.V0 = 0;
                goto L_800F54C4;
            }
            c.V0 = c.V1 & c.V0;
            mm.WriteU32(c.S2, c.V0);
        }
        c.V0 = (uint)(0x80090000);
        c.V0 = mm.ReadU16(c.V0 + 0x7C2E);
        c.V1 = mm.ReadU32(c.S2 + 0);
        c.V0 = c.V0 & c.V1;
        // A match sends the amount to the absorb path at 124. So does kind 7 while the count for
        // item 43 is nonzero, and that case first doubles the amount.
        if (c.V0 != 0)
        {
            c.A0 = 43;
        }
        else
        {
            c.A0 = 43;
            /* addiu $a1, $zero, 0x1 */
            c.A1 = 0 + 1;
            c.RA = (uint)0x800FEA4C;

            // 0x800F53E0 CheckEquipmentItemCount - User code;
            CheckEquipmentItemCount(c, m);
            if (c.V0 == 0)
            {
                /* addiu $v0, $zero, 0x7 */
                c.V0 = 0 + 0x7;
                goto L_800F54C0;
            }
            /* addiu $v0, $zero, 0x7 */
            c.V0 = 0 + 0x7;
            c.V1 = mm.ReadU32(c.S2 + 4);
            if (c.V1 != c.V0)
            {
                c.A0 = 28;
                goto L_800F540C;
            }
            c.A0 = 28;
            /* sll $s1, $s1, 1 */
            c.S1 = c.S1 << 1;
        }
        // The absorbed amount is lifted to at least 1, so absorbing never lowers the word at
        // 0x80097BA0.
        if ((int)(c.S1) <= 0)
        {
            c.S1 = 1;
        }
        mm.WriteU32(c.S2 + 12, c.S1);
        c.V1 = (uint)(0x80090000);
        c.V1 = mm.ReadU32(c.V1 + 0x7BA0);
        c.V0 = (uint)(0x80090000);
        c.V0 = mm.ReadU32(c.V0 + 0x7BA4);
        // If that word already equals its cap at 0x80097BA4, 5 is returned and nothing changes.
        if (c.V1 == c.V0)
        {
            c.V0 = 5;
            goto L_800F54C4;
        }
        /* addiu $v0, $zero, 0x5 */
        c.V0 = 0 + 0x5;
        c.RA = (uint)0x800FEA9C;

        // 0x800FE8F0 func_800FE8F0 - User code;
        func_800FE8F0(c, m);
        c.V0 = (uint)(0x80090000);
        c.V0 = mm.ReadU32(c.V0 + 0x7BA0);
        c.V1 = mm.ReadU32(c.S2 + 12);
        c.A0 = (uint)(0x80090000);
        c.A0 = mm.ReadU32(c.A0 + 0x7BA4);
        // The uncapped sum is written first, then replaced by the cap: 90+20 with cap 100 stores
        // 110, then 100.
        c.V0 = c.V0 + c.V1;
        c.At = (uint)(0x80090000);
        mm.WriteU32(c.At + 0x7BA0, c.V0);
        c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 5;
            goto L_800F54C4;
        }
        /* addiu $v0, $zero, 0x5 */
        c.V0 = 0 + 0x5;
        c.At = (uint)(0x80090000);
        mm.WriteU32(c.At + 0x7BA0, c.A0);
        goto L_800F54C4;
    L_800F54C0:
        c.A0 = 28;
    L_800F540C:
        /* addiu $a1, $zero, 0x1 */
        c.A1 = 0 + 1;
        c.RA = (uint)0x800FEAE4;

        // 0x800F53E0 CheckEquipmentItemCount - User code;
        CheckEquipmentItemCount(c, m);
        // The reduction needs a flag in 0xF980 and a count of exactly 1 or 2. Any larger count
        // leaves S1 unchanged.
        c.A0 = c.V0;
        if (c.A0 != 0)
        {
            c.V0 = mm.ReadU32(c.S2 + 0);
            /* andi $v0, $v0, 0xF980 */
            c.V0 = c.V0 & 0xF980;
            if (c.V0 == 0)
            {
                /* addiu $v0, $zero, 0x1 */
                c.V0 = 0 + 1;
            }
            else
            {
                /* addiu $v0, $zero, 0x1 */
                c.V0 = 0 + 1;
                if (c.A0 != c.V0)
                {
                    /* addiu $v0, $zero, 0x2 */
                    c.V0 = 0 + 2;
                }
                else
                {
                    /* addiu $v0, $zero, 0x2 */
                    c.V0 = 0 + 2;
                    /* lui $v0, 0x6666 */
                    c.V0 = 0x66660000;
                    /* ori $v0, $v0, 0x6667 */
                    c.V0 = c.V0 | 0x6667;
                    // hi(S1*0x66666667)>>1 minus the sign word is S1/5 rounded toward zero. So a
                    // count of one removes a fifth: 100 becomes 100-20=80.
                    c.LO = (uint)((long)(int)c.S1 * (long)(int)c.V0);
                    c.HI = (uint)(((long)(int)c.S1 * (long)(int)c.V0) >> 32);
                    /* sra $v1, $s1, 31 */
                    c.V1 = (uint)((int)c.S1 >> 31);
                    /* mfhi $v0 */
                    c.V0 = c.HI;
                    /* sra $v0, $v0, 1 */
                    c.V0 = (uint)((int)c.V0 >> 1);
                    /* subu $v0, $v0, $v1 */
                    c.V0 = c.V0 - c.V1;
                    /* subu $s1, $s1, $v0 */
                    c.S1 = c.S1 - c.V0;
                    /* addiu $v0, $zero, 0x2 */
                    c.V0 = 0 + 2;
                }
                if (c.A0 != c.V0)
                {
                    /* lui $v0, 0x5555 */
                    c.V0 = 0x55550000;
                }
                else
                {
                    /* lui $v0, 0x5555 */
                    c.V0 = 0x55550000;
                    /* ori $v0, $v0, 0x5556 */
                    c.V0 = c.V0 | 0x5556;
                    // hi(S1*0x55555556) minus the sign word is S1/3 rounded toward zero. So a
                    // count of two removes a third: 100 becomes 100-33=67.
                    c.LO = (uint)((long)(int)c.S1 * (long)(int)c.V0);
                    c.HI = (uint)(((long)(int)c.S1 * (long)(int)c.V0) >> 32);
                    /* sra $v1, $s1, 31 */
                    c.V1 = (uint)((int)c.S1 >> 31);
                    /* mfhi $v0 */
                    c.V0 = c.HI;
                    /* subu $v0, $v0, $v1 */
                    c.V0 = c.V0 - c.V1;
                    /* subu $s1, $s1, $v0 */
                    c.S1 = c.S1 - c.V0;
                }
            }
        }
        c.V0 = (uint)(0x80070000);
        c.V0 = mm.ReadU32(c.V0 + 0x2F2C);
        /* andi $v0, $v0, 0x80 */
        c.V0 = c.V0 & 0x80;
        // With bit 0x80 of the word at 0x80072F2C, damage ignores S1 and is the cap at 0x80097BA4
        // divided by 8 toward zero (100 gives 12). The code is 8.
        if (c.V0 != 0)
        {
            c.V0 = (uint)(0x80090000);
            c.V0 = mm.ReadU32(c.V0 + 0x7BA4);
            if ((int)c.V0 >= 0)
            {
                /* addiu $s0, $zero, 0x8 */
                c.S0 = 0 + 8;
            }
            else
            {
                /* addiu $s0, $zero, 0x8 */
                c.S0 = 0 + 8;
                /* addiu $v0, $v0, 0x7 */
                c.V0 = c.V0 + 0x7;
            }
            /* sra $v0, $v0, 3 */
            c.V0 = (uint)((int)c.V0 >> 3);
            mm.WriteU32(c.S2 + 8, c.V0);
        }
        else
        {
            c.V0 = mm.ReadU32(c.S2 + 0);
            /* andi $v0, $v0, 0x200 */
            c.V0 = c.V0 & 0x200;
            if (c.V0 == 0)
            {
                c.V0 = 6;
            }
            else
            {
                /* addiu $v0, $zero, 0x6 */
                c.V0 = 0 + 6;
                c.V0 = (uint)(0x80090000);
                c.V0 = mm.ReadU32(c.V0 + 0x7C24);
                /* sll $v0, $v0, 1 */
                c.V0 = c.V0 << 1;
                /* subu $v0, $s1, $v0 */
                c.V0 = c.S1 - c.V0;
                // Flag 0x200 deducts twice the word at 0x80097C24 and floors at 0, not 1: S1=50
                // with 30 gives -10, so 0 is stored. The code is 7.
                if ((int)c.V0 > 0)
                {
                    mm.WriteU32(c.S2 + 8, c.V0);
                }
                else
                {
                    mm.WriteU32(c.S2 + 8, c.V0);
                    mm.WriteU32(c.S2 + 8, 0);
                }
                c.S0 = 7;
                goto L_800F5B04;
            }
            c.V1 = mm.ReadU32(c.S2 + 4);
            if (c.V1 != c.V0)
            {
                /* sltiu $v0, $v1, 0x10 */
                c.V0 = (uint)(c.V1 < 0x10u ? 1 : 0);
            }
            else
            {
                /* sltiu $v0, $v1, 0x10 */
                c.V0 = (uint)(c.V1 < 0x10u ? 1 : 0);
                /* lui $v0, 0xCCCC */
                c.V0 = 0xCCCC0000;
                /* ori $v0, $v0, 0xCCCD */
                c.V0 = c.V0 | 0xCCCD;
                c.A0 = (uint)(0x80040000);
                c.A0 = mm.ReadU32(c.A0 - 0x373C);
                // hi(A0*0xCCCCCCCD)>>3 is A0/10 unsigned. Times ten it equals A0 only for
                // multiples of 10, so a word of 1230 gives damage 1 and 1234 gives 0.
                c.LO = (uint)((ulong)c.A0 * (ulong)c.V0);
                c.HI = (uint)(((ulong)c.A0 * (ulong)c.V0) >> 32);
                c.V1 = c.HI;
                /* srl $v1, $v1, 3 */
                c.V1 = c.V1 >> 3;
                /* sll $v0, $v1, 2 */
                c.V0 = c.V1 << 2;
                /* addu $v0, $v0, $v1 */
                c.V0 = c.V0 + c.V1;
                /* sll $v0, $v0, 1 */
                c.V0 = c.V0 << 1;
                if (c.A0 != c.V0)
                {
                    c.V0 = 1;
                }
                else
                {
                    /* addiu $v0, $zero, 0x1 */
                    c.V0 = 0 + 1;
                    mm.WriteU32(c.S2 + 8, c.V0);
                    goto L_800F5ADC;
                }
                mm.WriteU32(c.S2 + 8, 0);
            L_800F5ADC:
                c.S0 = 9;
                goto L_800F5B04;
            }
            // Kinds below 16 subtract the word at 0x80097C24 from S1. Kinds 16..31 take a fixed
            // eighth of the cap instead.
            if (c.V0 != 0)
            {
                c.V0 = (uint)(0x80090000);
                c.V0 = mm.ReadU32(c.V0 + 0x7C24);
                /* subu $v0, $s1, $v0 */
                c.V0 = c.S1 - c.V0;
            }
            else
            {
                c.V0 = (uint)(0x80090000);
                c.V0 = mm.ReadU32(c.V0 + 0x7BA4);
                if ((int)c.V0 < 0)
                {
                    /* addiu $v0, $v0, 0x7 */
                    c.V0 = c.V0 + 0x7;
                }
                /* sra $v0, $v0, 3 */
                c.V0 = (uint)((int)c.V0 >> 3);
            }
            mm.WriteU32(c.S2 + 8, c.V0);
            c.V0 = (uint)(0x80070000);
            c.V0 = mm.ReadU32(c.V0 + 0x2F2C);
            /* andi $v0, $v0, 0x4000 */
            c.V0 = c.V0 & 0x4000;
            // Bit 0x4000 doubles whichever damage was just stored.
            if (c.V0 == 0)
            {
                c.A0 = 83;
            }
            else
            {
                c.A0 = 83;
                c.V0 = mm.ReadU32(c.S2 + 8);
                /* sll $v0, $v0, 1 */
                c.V0 = c.V0 << 1;
                mm.WriteU32(c.S2 + 8, c.V0);
            }
            /* addiu $a1, $zero, 0x4 */
            c.A1 = 0 + 4;
            c.RA = (uint)0x800FEC84;

            // 0x800F53E0 CheckEquipmentItemCount - User code;
            CheckEquipmentItemCount(c, m);
            c.A0 = c.V0;
            if (c.A0 != 0)
            {
                c.V0 = (uint)(0x80090000);
                c.V0 = mm.ReadU32(c.V0 + 0x7BE4);
                // The chance to return 2 is count times the word at 0x80097BE4 against a 0..511
                // roll. A product of 25 succeeds on 26 of 512 rolls, and the 0x80097BA0 word is
                // left unchanged.
                c.LO = (uint)((long)(int)c.A0 * (long)(int)c.V0);
                c.HI = (uint)(((long)(int)c.A0 * (long)(int)c.V0) >> 32);
                c.S0 = c.LO;
                c.RA = (uint)0x800FECAC;

                // 0x8002CA78 SoTN_main.rand - User code;
                SoTN_main.rand(c, m);
                /* andi $v0, $v0, 0x1FF */
                c.V0 = c.V0 & 0x1FF;
                /* slt $s0, $s0, $v0 */
                c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.S0 == 0)
                {
                    c.V0 = 2;
                    goto L_800F54C4;
                }
                /* addiu $v0, $zero, 0x2 */
                c.V0 = 0 + 2;
            }
            c.V1 = mm.ReadU32(c.S2 + 8);
            // Positive damage reclassifies kinds 0 and 1 against the cap. It becomes 4 when
            // 2*damage reaches the cap, 3 when 50*S1 reaches it, and 2 otherwise. With cap 200 and
            // damage 50, S1=4 gives 3 and S1=3 gives 2.
            if ((int)c.V1 > 0)
            {
                c.V0 = mm.ReadU32(c.S2 + 4);
                /* sltiu $v0, $v0, 0x2 */
                c.V0 = (uint)(c.V0 < 0x2u ? 1 : 0);
                if (c.V0 == 0)
                {
                    /* sll $v0, $v1, 1 */
                    c.V0 = c.V1 << 1;
                }
                else
                {
                    /* sll $v0, $v1, 1 */
                    c.V0 = c.V1 << 1;
                    c.A0 = (uint)(0x80090000);
                    c.A0 = mm.ReadU32(c.A0 + 0x7BA4);
                    /* slt $v0, $v0, $a0 */
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        /* sll $v0, $s1, 1 */
                        c.V0 = c.S1 << 1;
                    }
                    else
                    {
                        /* sll $v0, $s1, 1 */
                        c.V0 = c.S1 << 1;
                        /* addiu $v0, $zero, 0x4 */
                        c.V0 = 0 + 4;
                        goto L_800F5B54;
                    }
                    /* addu $v0, $v0, $s1 */
                    c.V0 = c.V0 + c.S1;
                    /* sll $v0, $v0, 3 */
                    c.V0 = c.V0 << 3;
                    /* addu $v0, $v0, $s1 */
                    c.V0 = c.V0 + c.S1;
                    /* sll $v0, $v0, 1 */
                    c.V0 = c.V0 << 1;
                    /* slt $v0, $v0, $a0 */
                    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 2;
                    }
                    else
                    {
                        c.V0 = 2;
                        /* addiu $v0, $zero, 0x3 */
                        c.V0 = 0 + 3;
                    }
                L_800F5B54:
                    mm.WriteU32(c.S2 + 4, c.V0);
                }
                c.S0 = 3;
            }
            else
            {
                // Damage of zero or less becomes 1. It is kind 2 with code 3 when the 0x80097C24
                // word is under 100 or any of those bits is set, else kind 0 with code 1.
                c.V0 = (uint)(0x80090000);
                c.V0 = mm.ReadU32(c.V0 + 0x7C24);
                c.V0 = (uint)((int)c.V0 < 100 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    c.V0 = mm.ReadU32(c.S2 + 0);
                    /* andi $v0, $v0, 0x180 */
                    c.V0 = c.V0 & 0x180;
                    if (c.V0 != 0)
                    {
                        c.V0 = 2;
                    }
                    else
                    {
                        c.V0 = 2;
                        c.V0 = (uint)(0x80070000);
                        c.V0 = mm.ReadU32(c.V0 + 0x2F2C);
                        /* andi $v0, $v0, 0x80 */
                        c.V0 = c.V0 & 0x80;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2;
                        }
                        else
                        {
                            c.V0 = 2;
                            mm.WriteU32(c.S2 + 4, 0);
                            c.S0 = 1;
                            goto L_800F5B68;
                        }
                    }
                }
                mm.WriteU32(c.S2 + 4, c.V0);
                c.S0 = 3;
            L_800F5B68:
                /* addiu $v0, $zero, 0x1 */
                c.V0 = 0 + 1;
                mm.WriteU32(c.S2 + 8, c.V0);
            }
        }
    L_800F5B04:
        c.S1 = (uint)(0x80090000);
        /* addiu $s1, $s1, 0x7BA0 */
        c.S1 = c.S1 + 0x7BA0;
        c.V1 = mm.ReadU32(c.S1 + 0);
        c.V0 = mm.ReadU32(c.S2 + 8);
        // Lethal when damage is at least the word at 0x80097BA0, compared signed, so a word
        // already at 0 is hit even by 0 damage. The word is zeroed and code 7 stays 7, 9 becomes 6
        // and others become 4. Hearts and the buff step are skipped.
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.S3 = 9;
        }
        else
        {
            c.S3 = 9;
            /* addiu $v0, $zero, 0x7 */
            c.V0 = 0 + 7;
            if (c.S0 == c.V0)
            {
                mm.WriteU32(c.S1, 0);
                goto L_800F54C4;
            }
            mm.WriteU32(c.S1, 0);
            /* addiu $v0, $zero, 0x9 */
            c.V0 = 0 + 9;
            if (c.S0 != c.V0)
            {
                c.S0 = 4;
                goto L_800F5BCC;
            }
            /* addiu $s0, $zero, 0x4 */
            c.S0 = 0 + 4;
            /* addiu $s0, $zero, 0x6 */
            c.S0 = 0 + 6;
            goto L_800F5BCC;
        }
        // Code 9 skips func_800FE8F0 here and skips the heart refund below.
        if (c.S0 == c.S3)
        {
            c.A0 = 54;
        }
        else
        {
            c.A0 = 54;
            c.RA = (uint)0x800FEDDC;

            // 0x800FE8F0 func_800FE8F0 - User code;
            func_800FE8F0(c, m);
            // A0 is a caller-saved register, so it is reloaded after the call.
            c.A0 = 54;
        }
        c.V0 = mm.ReadU32(c.S1 + 0);
        c.V1 = mm.ReadU32(c.S2 + 8);
        c.A1 = 0 + 3;
        c.V0 = c.V0 - c.V1;
        mm.WriteU32(c.S1, c.V0);
        c.RA = (uint)0x800FEDF8;

        // 0x800F53E0 CheckEquipmentItemCount - User code;
        CheckEquipmentItemCount(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 22;
        }
        else
        {
            c.A0 = 22;
            if (c.S0 != c.S3)
            {
                c.A0 = mm.ReadU32(c.S2 + 8);
                c.RA = (uint)0x800FEE14;

                // 0x80028A78 AddHearts - User code;
                AddHearts(c, m);
                c.A0 = 22;
            }
        }
        c.A1 = 0 + 2;
        c.RA = (uint)0x800FEE20;

        // 0x800F53E0 CheckEquipmentItemCount - User code;
        CheckEquipmentItemCount(c, m);
        if (c.V0 == 0)
        {
            c.V0 = c.S0;
            goto L_800F54C4;
        }
        c.V0 = c.S0;
        c.V1 = (uint)(0x80140000);
        c.V1 = c.V1 - 0x67D8;
        c.V0 = mm.ReadU32(c.V1 + 0);
        // Buff slot 0 is raised to at least 0x200 ticks, never lowered.
        c.V0 = (int)c.V0 < (int)0x200 ? 1u : 0u;
        if (c.V0 == 0)
        {
            /* addiu $v0, $zero, 0x200 */
            c.V0 = 0 + 0x200;
        }
        else
        {
            /* addiu $v0, $zero, 0x200 */
            c.V0 = 0 + 0x200;
            mm.WriteU32(c.V1, c.V0);
        }
    L_800F5BCC:
        c.V0 = c.S0;
    // Every exit lands here to restore S0-S3 and RA and pop the 40-byte frame. A new early return
    // must jump here or SP stays unbalanced.
    L_800F54C4:
        c.RA = mm.ReadU32(c.SP + 32);
        c.S3 = mm.ReadU32(c.SP + 28);
        c.S2 = mm.ReadU32(c.SP + 24);
        c.S1 = mm.ReadU32(c.SP + 20);
        c.S0 = mm.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
    }
#endif

    /// <summary>
    /// Counts down the 16 buff timers at 0x80139828 by one each. Zero timers stay at zero instead
    /// of wrapping.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecrementStatBuffTimers(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)(object)m;

        c.V1 = (uint)(0x80140000);
        c.V1 = c.V1 - 0x67D8;
        c.A0 = c.V1 + 0x40;
        do
        {
            // polling tests
            Interrupts.Poll(c, m);

            c.V0 = mm.ReadU32(c.V1 + 0);
            if (c.V0 == 0)
            {
                /* addiu $v0, $v0, -0x1 */
                c.V0 = c.V0 - 0x1;
            }
            else
            {
                /* addiu $v0, $v0, -0x1 */
                c.V0 = c.V0 - 0x1;
                mm.WriteU32(c.V1, c.V0);
            }
            /* addiu $v1, $v1, 0x4 */
            c.V1 = c.V1 + 0x4;
            // Both addresses have the top bit set, so the signed comparison orders them like
            // unsigned ones.
            c.V0 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
        } while (c.V0 != 0);

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HandleTransformationMP(CpuContext c, IMemory m)
    {
        // If the pre-hook returns false the body is skipped, and V0 holds whatever the hook left.
        if (!PreHook.Run((Action<CpuContext, IMemory>)RandoPatch.PreHandleTransformationMP, c, m))
            return;

        HandleTransformationMP_Impl(c, m);
    }

    /// <summary>
    /// A0 selects the form and A1 nonzero commits the cost. Returns 0 on success and -1 when the
    /// relic is missing or MP is short. A form other than 0, 1 or 2 returns 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HandleTransformationMP_Impl(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)(object)m;

        c.SP = c.SP - 24;
        mm.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        if (c.A0 != 0)
        {
            mm.WriteU32(c.SP + 20, c.RA);
        }
        else
        {
            mm.WriteU32(c.SP + 20, c.RA);
            c.A0 = 0;
            c.RA = (uint)0x800FEEC0;

            // 0x800F512C IsRelicActive - User code;
            IsRelicActive(c, m);
            if (c.V0 == 0)
            {
                c.V0 = uint.MaxValue;
                goto L_800F5810;
            }
            c.V0 = uint.MaxValue;
            c.A2 = (uint)(0x80090000);
            c.A2 = c.A2 + 0x7BB0;
            c.V0 = mm.ReadU32(c.A2);
            // MP must exceed the cost. MP equal to the cost fails with -1.
            c.A1 = c.V0 - 1;
            if ((int)c.A1 <= 0)
            {
                goto L_800F5ABC;
            }
            // With A1 zero only affordability is tested, and nothing is deducted.
            if (c.S0 == 0)
            {
                c.V0 = 0x88880000;
                goto L_800F5768;
            }
            c.V0 = 0x88880000;
            c.A0 = (uint)(0x80040000);
            c.A0 = mm.ReadU32(c.A0 - 0x373C);
            c.V0 = c.V0 | 0x8889;
            // hi(A0*0x88888889)>>5 is A0/60, and times 60 it matches A0 only on multiples. MP is
            // charged at 120 but not at 121.
            c.LO = (uint)((ulong)c.A0 * (ulong)c.V0);
            c.HI = (uint)(((ulong)c.A0 * (ulong)c.V0) >> 32);
            c.V1 = c.HI;
            /* srl $v1, $v1, 5 */
            c.V1 = c.V1 >> 5;
            /* sll $v0, $v1, 4 */
            c.V0 = c.V1 << 4;
            /* subu $v0, $v0, $v1 */
            c.V0 = c.V0 - c.V1;
            /* sll $v0, $v0, 2 */
            c.V0 = c.V0 << 2;
            goto L_800F5710;
        }
        c.V0 = 0x1;
        if (c.A0 != c.V0)
        {
            c.V0 = 0x2;
        }
        else
        {
            c.V0 = 0x2;
            /* addiu $a0, $zero, 0x7 */
            c.A0 = 0 + 0x7;
            c.RA = (uint)0x800FEF28;

            // 0x800F512C IsRelicActive - User code;
            IsRelicActive(c, m);
            if (c.V0 == 0)
            {
                c.V0 = uint.MaxValue;
                goto L_800F5810;
            }
            c.V0 = uint.MaxValue;
            /* addiu $a0, $zero, 0x8 */
            c.A0 = 0 + 0x8;
            c.RA = (uint)0x800FEF38;

            // 0x800F512C IsRelicActive - User code;
            IsRelicActive(c, m);
            if (c.V0 != 0)
            {
                c.A2 = (uint)(0x80090000);
                c.A2 = c.A2 + 0x7BB0;
                c.V0 = mm.ReadU32(c.A2);
                c.A1 = c.V0 - 0x0002;
                if ((int)c.A1 <= 0)
                {
                    goto L_800F5ABC;
                }
                if (c.S0 == 0)
                {
                    /* lui $v0, 0x8888 */
                    c.V0 = 0x88880000;
                    goto L_800F5768;
                }
                /* lui $v0, 0x8888 */
                c.V0 = 0x88880000;
                c.A0 = (uint)(0x80040000);
                c.A0 = mm.ReadU32(c.A0 - 0x373C);
                /* ori $v0, $v0, 0x8889 */
                c.V0 = c.V0 | 0x8889;
                // Same test with >>4 and *30, so the charge falls once every 30 counts.
                c.LO = (uint)((ulong)c.A0 * (ulong)c.V0);
                c.HI = (uint)(((ulong)c.A0 * (ulong)c.V0) >> 32);
                c.V1 = c.HI;
                /* srl $v1, $v1, 4 */
                c.V1 = c.V1 >> 4;
                /* sll $v0, $v1, 4 */
                c.V0 = c.V1 << 4;
                /* subu $v0, $v0, $v1 */
                c.V0 = c.V0 - c.V1;
                /* sll $v0, $v0, 1 */
                c.V0 = c.V0 << 1;
                goto L_800F5710;
            }
            c.A0 = (uint)(0x80090000);
            c.A0 = c.A0 + 0x7BB0;
            c.V0 = mm.ReadU32(c.A0);
            // Without relic 8 the cost is 10, charged when the counter's low three bits are zero,
            // i.e. every 8th count.
            c.V1 = c.V0 - 0x000A;
            if ((int)c.V1 <= 0)
            {
                goto L_800F5ABC;
            }
            if (c.S0 == 0)
            {
                c.V0 = 0;
                goto L_800F5810;
            }
            c.V0 = 0;
            c.V0 = (uint)(0x80040000);
            c.V0 = mm.ReadU32(c.V0 - 0x373C);
            /* andi $v0, $v0, 0x0007 */
            c.V0 = c.V0 & 0x0007;
            if (c.V0 != 0)
            {
                c.V0 = 0;
                goto L_800F5810;
            }
            c.V0 = 0;
            mm.WriteU32(c.A0, c.V1);
            goto L_800F5810;
        }
        if (c.A0 != c.V0)
        {
            goto L_800F5810;
        }
        /* addiu $a0, $zero, 0x4 */
        c.A0 = 0 + 0x4;
        c.RA = (uint)0x800FEFE0;

        // 0x800F512C IsRelicActive - User code;
        IsRelicActive(c, m);
        if (c.V0 != 0)
        {
            goto L_800F5594;
        }
    L_800F5ABC:
        c.V0 = uint.MaxValue;
        goto L_800F5810;
    L_800F5594:
        c.A2 = (uint)(0x80090000);
        c.A2 = c.A2 + 0x7BB0;
        c.V0 = mm.ReadU32(c.A2);
        c.A1 = c.V0 - 0x0001;
        if ((int)c.A1 <= 0)
        {
            goto L_800F5764;
        }
        if (c.S0 == 0)
        {
            /* lui $v0, 0x8888 */
            c.V0 = 0x88880000;
            goto L_800F5768;
        }
        /* lui $v0, 0x8888 */
        c.V0 = 0x88880000;
        c.A0 = (uint)(0x80040000);
        c.A0 = mm.ReadU32(c.A0 - 0x373C);
        /* ori $v0, $v0, 0x8889 */
        c.V0 = c.V0 | 0x8889;
        // Same test with >>6 and *120, so the charge falls once every 120 counts.
        c.LO = (uint)((ulong)c.A0 * (ulong)c.V0);
        c.HI = (uint)(((ulong)c.A0 * (ulong)c.V0) >> 32);
        c.V1 = c.HI;
        /* srl $v1, $v1, 6 */
        c.V1 = c.V1 >> 6;
        /* sll $v0, $v1, 4 */
        c.V0 = c.V1 << 4;
        /* subu $v0, $v0, $v1 */
        c.V0 = c.V0 - c.V1;
        /* sll $v0, $v0, 3 */
        c.V0 = c.V0 << 3;
    // Commit point shared by the three periodic costs. A1 (MP minus cost) is stored only when the
    // counter is an exact multiple, and 0 is returned either way.
    L_800F5710:
        if (c.A0 != c.V0)
        {
            c.V0 = 0;
            goto L_800F5810;
        }
        c.V0 = 0;
        mm.WriteU32(c.A2, c.A1);
    L_800F5768:
        c.V0 = 0;
        goto L_800F5810;
    L_800F5764:
        c.V0 = uint.MaxValue;
    L_800F5810:
        c.RA = mm.ReadU32(c.SP + 20);
        c.S0 = mm.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HandleGravityBootsMP(CpuContext c, IMemory m)
    {
        if (!PreHook.Run((Func<CpuContext, IMemory, bool>)RandoPatch.PreHandleGravityBootsMP, c, m))
            return;

        HandleGravityBootsMP_Impl(c, m);
    }

    /// <summary>
    /// The cost is 4 per call with no counter gating. MP 10 becomes 6 when A0 is nonzero, and MP 4
    /// returns -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HandleGravityBootsMP_Impl(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)(object)m;

        c.V1 = (uint)(0x80090000);
        c.V1 = c.V1 + 0x7BB0;
        c.V0 = mm.ReadU32(c.V1);
        c.V0 = c.V0 - 4;
        if ((int)c.V0 > 0)
        {
            if (c.A0 != 0)
            {
                mm.WriteU32(c.V1, c.V0);
            }
            /* andi $v0, $zero, 0x0 */
            c.V0 = 0 & 0x0;
        }
        else
        {
            c.V0 = uint.MaxValue;
        }
    }

    /// <summary>
    /// Slot address is 0x80139828 + 4*A0, e.g. index 3 gives 0x80139834. The index is not
    /// range-checked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClearStatBuff(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)(object)m;

        c.A0 = c.A0 << 2;
        c.At = (uint)(0x80140000);
        c.At = c.At + c.A0;
        mm.WriteU32(c.At - 0x67D8, 0);
    }

    /// <summary>
    /// Clears slots 0..15, the whole array the timer countdown walks.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClearStatBuffs(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)(object)m;

        c.SP = c.SP - 24;
        mm.WriteU32(c.SP + 16, c.S0);
        c.S0 = 0;
        mm.WriteU32(c.SP + 20, c.RA);
        do
        {
            // polling tests
            Interrupts.Poll(c, m);

            c.A0 = c.S0;
            c.RA = (uint)0x800FF0D0;

            // 0x800F533C ClearStatBuff - User code;
            ClearStatBuff(c, m);
            /* addiu $s0, $s0, 0x1 */
            c.S0 = c.S0 + 0x1;
            c.V0 = (uint)((int)c.S0 < (int)0x10 ? 1 : 0);
        } while (c.V0 != 0);
        c.RA = mm.ReadU32(c.SP + 20);
        c.S0 = mm.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Overwrites the slot with 0x1000 rather than adding, so the buff lasts 4096 countdown calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GiveStatBuff(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)(object)m;

        c.A0 = c.A0 << 2;
        c.V0 = 0x1000;
        c.At = (uint)(0x80140000);
        c.At = c.At + c.A0;
        mm.WriteU32(c.At - 0x67D8, c.V0);
    }

    /// <summary>
    /// Returns the slot's remaining ticks in V0. The index is unchecked, as in ClearStatBuff.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetStatBuffTimer(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)(object)m;

        c.A0 = c.A0 << 2;
        c.At = (uint)(0x80140000);
        c.At = c.At + c.A0;
        c.V0 = mm.ReadU32(c.At - 0x67D8);
    }
}
