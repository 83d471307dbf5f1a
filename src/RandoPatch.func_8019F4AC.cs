using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class RandoPatch
{
    // recompiled
    public static void func_8019F4AC(CpuContext c, IMemory m)
    {
        c.SP = c.SP - 40;
        m.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        m.WriteU32(c.SP + 32, c.RA);
        m.WriteU32(c.SP + 28, c.S3);
        m.WriteU32(c.SP + 20, c.S1);
        m.WriteU32(c.SP + 16, c.S0);
        // The step counter is the u16 at entity offset 44. Only 0..7 index the table; larger
        // values skip every step and go straight to the printing.
        c.V1 = m.ReadU16(c.S2 + 44);
        c.V0 = c.V1 < 8 ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = m.ReadU32(c.At - 0x5238);
            uint switchVal = c.V0;
            if (switchVal <= 0x8019F61Cu)
            {
                if (switchVal <= 0x8019F514u)
                {
                    if (switchVal == 0x8019F4F4u)
                    {
                        goto case_0x8019F4F4;
                    }
                    if (switchVal == 0x8019F514u)
                    {
                        goto case_0x8019F514;
                    }
                }
                else
                {
                    if (switchVal == 0x8019F554u)
                    {
                        goto case_0x8019F554;
                    }
                    if (switchVal == 0x8019F61Cu)
                    {
                        goto case_0x8019F61C;
                    }
                }
            }
            else if (switchVal <= 0x8019F6C0u)
            {
                if (switchVal == 0x8019F668u)
                {
                    goto case_0x8019F668;
                }
                if (switchVal == 0x8019F6C0u)
                {
                    goto case_0x8019F6C0;
                }
            }
            else
            {
                if (switchVal == 0x8019F6E0u)
                {
                    goto case_0x8019F6E0;
                }
                if (switchVal == 0x8019F774u)
                {
                    goto case_0x8019F774;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            case_0x8019F4F4:;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x458;
            c.RA = 0x8019F504;
            SoTN_rbo2.RBO2_InitializeEntity(c, m);
            c.V0 = m.ReadU32(c.S2 + 52);
            c.V1 = 0x10000u;
            c.V0 = c.V0 | c.V1;
            m.WriteU32(c.S2 + 52, c.V0);
            // The first step falls into this one, so the position test also runs on the call that
            // initializes the entity.
            case_0x8019F514:;
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x33DA);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x308E);
            c.S1 = c.V1 + c.V0;
            // The sum of the two signed halfwords must lie in 65..447. Subtracting 0x41 wraps
            // anything below 65 to a large unsigned value, and 0x41 + 0x17F = 0x1C0.
            c.V0 = c.S1 - 0x41;
            c.V0 = c.V0 < 0x17F ? 1U : 0U;
            if (c.V0 == 0)
            {
                goto loc_0x8019F7C0;
            }
            c.V1 = m.ReadU16(c.S2 + 44);
            c.V0 = 0x80180000u;
            c.V0 = m.ReadU32(c.V0 + 0xB5C);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 1;
            goto loc_0x8019F764;
            // A nonzero byte at 0x8003BEC8 or word at 0x8003C9A0 or 0x80097914 selects the
            // position test. If all three are zero, only bit 2 of the word at 0x801AE900 is
            // tested.
            case_0x8019F554:;
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU8(c.V0 - 0x4138);
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000u;
                c.V0 = m.ReadU32(c.V0 - 0x3660);
                if (c.V0 == 0)
                {
                    c.V0 = 0x80090000u;
                    c.V0 = m.ReadU32(c.V0 + 0x7914);
                    if (c.V0 == 0)
                    {
                        goto loc_0x8019F5B8;
                    }
                }
            }
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x33DA);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x308E);
            c.S1 = c.V1 + c.V0;
            // Here the range is 129..383, since 0x81 + 0xFF = 0x180.
            c.V0 = c.S1 - 0x81;
            c.V0 = c.V0 < 0xFF ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.A0 = 0xC;
                goto loc_0x8019F7C0;
            }
            c.A0 = 0xC;
            goto loc_0x8019F5D8;
            loc_0x8019F5B8:;
            c.V0 = 0x801B0000u;
            c.V0 = m.ReadU32(c.V0 - 0x1700);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.A0 = 0xC;
                goto loc_0x8019F7C0;
            }
            c.A0 = 0xC;
            loc_0x8019F5D8:;
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x37C0);
            c.A1 = 2;
            c.RA = 0x8019F5EC;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = m.ReadU16(c.S2 + 44);
            c.V0 = 1;
            c.At = 0x80090000u;
            // The word at 0x80097928 is set to 1 here and cleared by the later wait step. The word
            // at 0x80097910 set next is the argument that wait step passes.
            m.WriteU32(c.At + 0x7928, c.V0);
            c.V0 = 0x334;
            c.At = 0x80090000u;
            m.WriteU32(c.At + 0x7910, c.V0);
            c.V0 = 0x80180000u;
            c.V0 = m.ReadU32(c.V0 + 0xB5C);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 2;
            goto loc_0x8019F764;
            case_0x8019F61C:;
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x3808);
            c.RA = 0x8019F630;
            Dispatcher.Call(c, m, c.V0);
            // The step advances only once the call through 0x8003C7F8 returns 0; until then it
            // repeats on each call.
            if (c.V0 == 0)
            {
                c.A0 = 0x80090000u;
                c.A0 = m.ReadU32(c.A0 + 0x7910);
                c.V0 = 0x80040000u;
                c.V0 = m.ReadU32(c.V0 - 0x3824);
                c.At = 0x80090000u;
                m.WriteU32(c.At + 0x7928, 0);
                c.RA = 0x8019F658;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = m.ReadU16(c.S2 + 44);
                c.V0 = c.V0 + 1;
                m.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            // The previous step falls through here, so this flag test runs in the same call
            // whether or not that step advanced. The counter can therefore go up twice in one
            // call.
            case_0x8019F668:;
            c.V0 = 0x80180000u;
            c.V0 = m.ReadU32(c.V0 + 0xB5C);
            c.V0 = c.V0 & 0x10;
            if (c.V0 == 0)
            {
                c.A0 = 0xC;
                goto loc_0x8019F7C0;
            }
            c.A0 = 0xC;
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x37C0);
            c.A1 = 1;
            c.RA = 0x8019F694;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x90;
            c.RA = 0x8019F6A8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = m.ReadU16(c.S2 + 44);
            c.V1 = 0x319;
            c.At = 0x80090000u;
            m.WriteU32(c.At + 0x7910, c.V1);
            c.V0 = c.V0 + 1;
            goto loc_0x8019F7B8;
            case_0x8019F6C0:;
            c.V0 = 0x80180000u;
            c.V0 = m.ReadU32(c.V0 + 0xB5C);
            c.V0 = c.V0 & 0x40;
            if (c.V0 != 0)
            {
                goto loc_0x8019F7B0;
            }
            goto loc_0x8019F7C0;
            case_0x8019F6E0:;
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x308E);
            c.V0 = 0x100;
            // The spawn offsets are 256 and 128 minus the halfwords at 0x8007308E and 0x80073092.
            c.S1 = c.V0 - c.V1;
            c.V1 = 0x80070000u;
            c.V1 = (uint)(short)m.ReadU16(c.V1 + 0x3092);
            c.V0 = 0x80;
            c.S3 = c.V0 - c.V1;
            c.RA = 0x8019F710;
            SoTN_rbo2.RBO2_AllocEntity(c, m);
            c.S0 = c.V0;
            // If no slot is free, the step is not advanced and the allocation is retried on the
            // next call.
            if (c.S0 == 0)
            {
                c.A0 = 0x22;
                goto loc_0x8019F7C0;
            }
            c.A0 = 0x22;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x8019F728;
            SoTN_rbo2.RBO2_CreateEntityFromEntity(c, m);
            c.V0 = 0u | m.ReadU16(0x8019F728);
            m.WriteU16(c.S0 + 2, (ushort)c.S1);
            m.WriteU16(c.S0 + 6, (ushort)c.S3);
            m.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V1 = m.ReadU16(c.S2 + 44);
            c.V0 = 1;
            c.At = 0x80090000u;
            m.WriteU32(c.At + 0x7928, c.V0);
            c.V0 = 0x319;
            c.At = 0x80090000u;
            m.WriteU32(c.At + 0x7910, c.V0);
            c.V0 = 0x80180000u;
            c.V0 = m.ReadU32(c.V0 + 0xB5C);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 0x80;
            // Shared exit for steps that set a flag bit and advance, writing the flags word and
            // the counter together.
            loc_0x8019F764:;
            c.At = 0x80180000u;
            m.WriteU32(c.At + 0xB5C, c.V0);
            m.WriteU16(c.S2 + 44, (ushort)c.V1);
            goto loc_0x8019F7C0;
            case_0x8019F774:;
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x3808);
            c.RA = 0x8019F788;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
            {
                goto loc_0x8019F7C0;
            }
            c.A0 = 0x80090000u;
            c.A0 = m.ReadU32(c.A0 + 0x7910);
            c.V0 = 0x80040000u;
            c.V0 = m.ReadU32(c.V0 - 0x3824);
            c.At = 0x80090000u;
            m.WriteU32(c.At + 0x7928, 0);
            c.RA = 0x8019F7B0;
            Dispatcher.Call(c, m, c.V0);
            loc_0x8019F7B0:;
            c.V0 = m.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            loc_0x8019F7B8:;
            m.WriteU16(c.S2 + 44, (ushort)c.V0);
        }
        loc_0x8019F7C0:;
        c.A1 = m.ReadU16(c.S2 + 44);
        c.A0 = 0x801A0000u;
        c.A0 = c.A0 - 0x5258;
        c.RA = 0x8019F7D4;
        // This runs on every call, after any step, printing the counter and then the flags word at
        // 0x80180B5C.
        SoTN_main.FntPrint(c, m);
        c.A1 = 0x80180000u;
        c.A1 = m.ReadU32(c.A1 + 0xB5C);
        c.A0 = 0x801A0000u;
        c.A0 = c.A0 - 0x5248;
        c.RA = 0x8019F7EC;
        SoTN_main.FntPrint(c, m);
        c.RA = m.ReadU32(c.SP + 32);
        c.S3 = m.ReadU32(c.SP + 28);
        c.S2 = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

    // recompiled
    public static void func_us_801B29C4(CpuContext c, IMemory m)
    {
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU8(c.V0 - 0x41B2);
        c.SP = c.SP - 40;
        m.WriteU32(c.SP + 24, c.S2);
        c.S2 = 0x801D0000u;
        c.S2 = c.S2 + 0x4364;
        m.WriteU32(c.SP + 20, c.S1);
        c.S1 = 0x80180000u;
        c.S1 = c.S1 + 0x134C;
        m.WriteU32(c.SP + 32, c.RA);
        m.WriteU32(c.SP + 28, c.S3);
        m.WriteU32(c.SP + 16, c.S0);
        // S0 is a progress level that gains one for each set flag below, up to 7. A nonzero word
        // at 0x8003BDE0 forces it to 8.
        c.V1 = 0U < c.V0 ? 1U : 0U;
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU8(c.V0 - 0x4160);
        if (c.V0 == 0)
        {
            c.S0 = c.V1;
        }
        else
        {
            c.S0 = c.V1;
            c.S0 = c.V1 + 1;
        }
        c.S3 = 0x80090000u;
        c.S3 = c.S3 + 0x7964;
        c.V0 = m.ReadU8(c.S3);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            c.S0 = c.S0 + 1;
        }
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU8(c.V0 - 0x413C);
        if (c.V0 != 0)
        {
            c.S0 = c.S0 + 1;
        }
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU8(c.V0 - 0x417E);
        if (c.V0 != 0)
        {
            c.S0 = c.S0 + 1;
        }
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU8(c.V0 - 0x4138);
        if (c.V0 == 0)
        {
            c.A0 = 0x15;
        }
        else
        {
            c.A0 = 0x15;
            c.S0 = c.S0 + 1;
        }
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x37C0);
        c.A1 = 0;
        c.RA = 0x801B2A8C;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0)
        {
            c.S0 = c.S0 + 1;
        }
        c.V0 = 0x80040000u;
        c.V0 = m.ReadU32(c.V0 - 0x4220);
        if (c.V0 == 0)
        {
            c.T1 = 0;
        }
        else
        {
            c.T1 = 0;
            c.S0 = 8;
        }
        c.T0 = 0;
        c.T3 = 0x80180000u;
        c.T3 = c.T3 + 0x1510;
        c.T2 = c.S3 + 0x238;
        c.A2 = c.S1 + 4;
        c.A3 = c.S2 + 4;
        // Walks all 48 source entries of 8 bytes at 0x8018134C. Each visible one is copied to the
        // next free 8-byte slot at 0x801D4364, so the output stays packed with no gaps; T1 counts
        // the copies.
        while (true)
        {
            // Byte 1 of each entry is the level it needs, and it is shown when S0 >= that
            // threshold. Values below 128 are the threshold itself. Values 134..254 are kept as is
            // and so are never shown, since S0 is at most 8.
            c.V1 = m.ReadU8(c.A2 - 3);
            c.A0 = c.V1 & 0xFF;
            c.V0 = (int)c.A0 < 134 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = (int)c.A0 < 129 ? 1U : 0U;
            }
            else
            {
                c.V0 = (int)c.A0 < 129 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = 128;
                    goto loc_0x801B2BF8;
                }
                c.V0 = 128;
                if (c.A0 == c.V0)
                {
                    goto loc_0x801B2C10;
                }
                c.V1 = c.V1 & 0xFF;
                goto loc_0x801B2E84;
            }
            c.V0 = 255;
            if (c.A0 != c.V0)
            {
                goto loc_0x801B2C54;
            }
            // Value 255 works the same way on bit 0 of the byte read here: clear shows the entry,
            // set hides it.
            c.V0 = 0x80090000u;
            c.V0 = m.ReadU8(c.V0 + m.ReadU16(0x801B2B08));
            c.V0 = c.V0 & 1;
            goto loc_0x801B2C14;
            loc_0x801B2C10:;
            c.V0 = 0x80040000u;
            // Value 128 gives threshold 0 (shown) when the byte at 0x8003BE5F is zero, and 128
            // (hidden) otherwise.
            c.V0 = m.ReadU8(c.V0 - 0x41A1);
            loc_0x801B2C14:;
            if (c.V0 != 0)
            {
                c.V1 = c.V1 & 0xFF;
                goto loc_0x801B2E84;
            }
            c.V1 = c.V1 & 0xFF;
            c.V1 = 0;
            goto loc_0x801B2C54;
            loc_0x801B2BF8:;
            // Values 129..133 map to 0..4, since adding 0x7F wraps: 131 + 127 = 258, masked to 2.
            // That index selects a 2-byte record at 0x80181510 whose first byte is a bit number in
            // the word at 0x80097B9C. If that bit is set the entry is hidden; otherwise the
            // threshold is the byte at 0x8018151C plus the same offset.
            c.V1 = c.V1 + 0x7F;
            c.V0 = c.V1 & 0xFF;
            c.A1 = c.V0 << 1;
            c.V1 = c.A1 + c.T3;
            c.V0 = 1;
            c.V1 = m.ReadU8(c.V1);
            c.A0 = m.ReadU32(c.T2);
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = c.V0 & c.A0;
            if (c.V0 != 0)
            {
                c.V1 = 255;
            }
            else
            {
                c.V1 = 255;
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = m.ReadU8(c.At + 0x151C);
            }
            loc_0x801B2C54:;
            c.V1 = c.V1 & 0xFF;
            loc_0x801B2E84:;
            c.V0 = c.S0 & 0xFFFF;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.T0 = c.T0 + 1;
                goto loc_0x801B2E90;
            }
            c.T0 = c.T0 + 1;
            c.V0 = m.ReadU8(c.S1);
            // Byte 0 is widened to a halfword; bytes 2..7 are copied as a halfword and a word.
            m.WriteU16(c.S2, (ushort)c.V0);
            c.V0 = m.ReadU16(c.A2 - 2);
            c.T1 = c.T1 + 1;
            m.WriteU16(c.A3 - 2, (ushort)c.V0);
            c.V0 = m.ReadU32(c.A2);
            c.S2 = c.S2 + 8;
            m.WriteU32(c.A3, c.V0);
            c.A3 = c.A3 + 8;
            loc_0x801B2E90:;
            c.A2 = c.A2 + 8;
            c.V0 = (int)c.T0 < 48 ? 1U : 0U;
            if (c.V0 == 0)
            {
                break;
            }
            c.S1 = c.S1 + 8;
        }
        c.S1 = c.S1 + 8;
        c.V0 = c.T1 & 0xFF;
        c.V0 = c.V0 - 7;
        // V0 ends as the visible count minus 7, kept to 16 bits. Fewer than 7 entries wraps, e.g.
        // 5 gives 0xFFFE.
        c.V0 = c.V0 & 0xFFFF;
        c.RA = m.ReadU32(c.SP + 32);
        c.S3 = m.ReadU32(c.SP + 28);
        c.S2 = m.ReadU32(c.SP + 24);
        c.S1 = m.ReadU32(c.SP + 20);
        c.S0 = m.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }

#if false // Left out of the build (see README): needs func_800F548C, which nothing defines
    // recompiled
    public static void DrawRelicsMenu(CpuContext c, IMemory m)
    {
        c.SP = c.SP - 88;
        m.WriteU32(c.SP + 72, c.S6);
        c.S6 = c.A0;
        m.WriteU32(c.SP + 64, c.S4);
        c.S4 = 0x80090000u;
        c.S4 = c.S4 + 0x7964;
        m.WriteU32(c.SP + 52, c.S1);
        c.S1 = 0;
        m.WriteU32(c.SP + 60, c.S3);
        c.S3 = 0;
        m.WriteU32(c.SP + 80, c.RA);
        m.WriteU32(c.SP + 76, c.S7);
        m.WriteU32(c.SP + 68, c.S5);
        m.WriteU32(c.SP + 56, c.S2);
        m.WriteU32(c.SP + 48, c.S0);
        c.S7 = (uint)(short)m.ReadU16(c.S6 + 18);
        while (true)
        {
            c.V0 = 23;
            // With the card the compare value is 64, which S1 (0..29) never reaches, so no slot is
            // skipped. Both branches rewrite the bytes at 0x800A2E32 and 0x800A2E42 on every pass.
            if (HasJPCard(m))
            {
                c.V0 = 64;
                m.WriteU8(0x800A2E32, (byte)195);
                m.WriteU8(0x800A2E42, (byte)172);
            }
            else
            {
                m.WriteU8(0x800A2E32, (byte)193);
                m.WriteU8(0x800A2E42, (byte)170);
            }
            if (c.S1 != c.V0)
            {
                c.V1 = c.S3 >> 31;
            }
            else
            {
                c.V1 = c.S3 >> 31;
                c.S1 = 25;
                // Without the card, relic slots 23 and 24 are skipped. The relic index jumps to 25
                // and the relic byte pointer moves two extra bytes, but the display counter S3
                // keeps counting, so 28 rows are drawn instead of 30. The jump is even, so S1 and
                // S3 keep the same parity and the column taken from S1 still matches the row taken
                // from S3.
                c.S4 = c.S4 + 2;
            }
            c.V1 = c.S3 + c.V1;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V1 = c.S7 + 34;
            // Row y = 19 * (S3 / 2) + S7 + 34, built as (n*4 + n)*4 - n. Example: S3 = 5 and S7 =
            // 10 give 38 + 44 = 82.
            c.S2 = c.V0 + c.V1;
            c.S0 = c.S1 & 1;
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S0;
            c.V1 = m.ReadU8(c.S4);
            c.V1 = c.V1 & 1;
            if (c.V1 == 0)
            {
                // Column base x = 176 * (S1 & 1), from ((s*2 + s)*4 - s) << 4, so 0 on the left
                // and 176 on the right.
                c.S5 = c.V0 << 4;
            }
            else
            {
                c.S5 = c.V0 << 4;
                // Only owned relics (bit 0) get an icon, and only on rows with y in 0..192. A row
                // outside that band also skips the name sprite, because both exits jump past it.
                if ((int)c.S2 < 0)
                {
                    c.V0 = (int)c.S2 < 193 ? 1U : 0U;
                    goto loc_0x800F617C;
                }
                c.V0 = (int)c.S2 < 193 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = c.S1 & 2;
                    goto loc_0x800F617C;
                }
                c.V0 = c.S1 & 2;
                // Bit 1 of the relic index picks the icon argument and the value 6 or 7. Example:
                // S1 = 5 gives 5/4 - 128 = -127, masked to 129; S1 = 10 gives 10/4 + 3 = 5.
                if (c.V0 == 0)
                {
                    if ((int)c.S1 >= 0)
                    {
                        c.A0 = c.S1;
                    }
                    else
                    {
                        c.A0 = c.S1;
                        c.A0 = c.S1 + 3;
                    }
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 - 128;
                    c.A0 = c.A0 & 255;
                    c.RA = 0x800F5FC0;
                    SoTN_dra.func_800F548C(c, m);
                    c.A0 = c.S6;
                    c.A1 = c.S5 + 56;
                    c.A2 = c.S2;
                    c.A3 = 120;
                    c.V1 = 16;
                    m.WriteU32(c.SP + 16, c.V1);
                    // (s*16 - s) << 3 = 120 * (S1 & 1), so 0 or 120.
                    c.V1 = c.S0 << 4;
                    c.V1 = c.V1 - c.S0;
                    c.V1 = c.V1 << 3;
                    c.V0 = c.V0 & 255;
                    m.WriteU32(c.SP + 24, c.V0);
                    c.V0 = 417;
                    m.WriteU32(c.SP + 28, c.V0);
                    c.V0 = 6;
                }
                else
                {
                    if ((int)c.S1 >= 0)
                    {
                        c.A0 = c.S1;
                    }
                    else
                    {
                        c.A0 = c.S1;
                        c.A0 = c.S1 + 3;
                    }
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 + 3;
                    c.A0 = c.A0 & 255;
                    c.RA = 0x800F6018;
                    SoTN_dra.func_800F548C(c, m);
                    c.A0 = c.S6;
                    c.A1 = c.S5 + 56;
                    c.A2 = c.S2;
                    c.A3 = 120;
                    c.V1 = 16;
                    m.WriteU32(c.SP + 16, c.V1);
                    c.V1 = c.S0 << 4;
                    c.V1 = c.V1 - c.S0;
                    c.V1 = c.V1 << 3;
                    c.V0 = c.V0 & 255;
                    m.WriteU32(c.SP + 24, c.V0);
                    c.V0 = 417;
                    m.WriteU32(c.SP + 28, c.V0);
                    c.V0 = 7;
                }
                m.WriteU32(c.SP + 32, c.V0);
                c.V0 = 1;
                m.WriteU32(c.SP + 20, c.V1);
                m.WriteU32(c.SP + 36, c.V0);
                m.WriteU32(c.SP + 40, 0);
                m.WriteU32(c.SP + 44, 0);
                c.RA = 0x800F606C;
                SoTN_dra.MenuDrawSprite(c, m);
            }
            c.T0 = 0;
            c.V0 = m.ReadU8(c.S4);
            c.V1 = 0x80040000u;
            c.V1 = m.ReadU32(c.V1 - 0x3654);
            c.V0 = c.V0 & 2;
            c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
            // T1 is 48 when bit 1 of the relic byte is clear and 0 when it is set: the test yields
            // 1, negation makes all ones, and the mask keeps 48.
            c.V0 = 0u - c.V0;
            // The cursor is compared with the display counter S3, not the relic index, so it keeps
            // matching the drawn rows when slots are skipped.
            if (c.S3 != c.V1)
            {
                c.T1 = c.V0 & 48;
            }
            else
            {
                c.T1 = c.V0 & 48;
                c.V0 = 0x80130000u;
                c.V0 = m.ReadU16(c.V0 + 0x7850);
                c.V0 = c.V0 + 1;
                c.At = 0x80130000u;
                m.WriteU16(c.At + 0x7850, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 72 ? 1U : 0U;
                // The halfword at 0x80137850 advances once per pass on the selected row and wraps
                // to 0 at 72.
                if (c.V0 == 0)
                {
                    c.At = 0x80130000u;
                    m.WriteU16(c.At + 0x7850, (ushort)0);
                }
                c.V0 = 0x80130000u;
                c.V0 = m.ReadU16(c.V0 + 0x7850);
                c.A0 = c.V0 << 16;
                c.V1 = (uint)((int)c.A0 >> 16);
                c.V0 = (int)c.V1 < 36 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = 0x2AAA0000u;
                }
                else
                {
                    c.V0 = 0x2AAA0000u;
                    c.V0 = c.V0 | 0xAAAB;
                    // The high word of a multiply by 0x2AAAAAAB, minus the sign bit, is a division
                    // by 6 toward zero. For counter 0..35 the offset rises 0..5.
                    long prod = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)prod;
                    c.HI = (uint)(prod >> 32);
                    c.V1 = (uint)((int)c.A0 >> 31);
                    c.V0 = c.HI;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 16;
                    c.T0 = (uint)((int)c.V0 >> 16);
                    goto loc_0x800F6120;
                }
                c.V0 = c.V0 | 0xAAAB;
                c.V1 = c.V1 - 36;
                long prod2 = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)prod2;
                c.HI = (uint)(prod2 >> 32);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = c.V0 - c.V1;
                c.V1 = 6;
                // For counter 36..71 the offset is 6 - (counter - 36)/6, falling 6..1. Example: 40
                // gives 6 and 71 gives 1.
                c.T0 = c.V1 - c.V0;
            }
            loc_0x800F6120:;
            c.A0 = c.S6;
            // S5 is 0 or 176, with bit 3 clear, so OR 8 adds 8.
            c.A1 = c.S5 | 8;
            c.A2 = c.S2;
            c.A3 = 47;
            c.V1 = 0x80040000u;
            c.V1 = m.ReadU32(c.V1 - 0x3654);
            c.V0 = 15;
            m.WriteU32(c.SP + 16, c.V0);
            c.V0 = 112;
            m.WriteU32(c.SP + 24, c.V0);
            c.V0 = c.T0 + 456;
            m.WriteU32(c.SP + 28, c.V0);
            c.V0 = 31;
            m.WriteU32(c.SP + 32, c.V0);
            c.V0 = 64;
            m.WriteU32(c.SP + 20, c.T1);
            m.WriteU32(c.SP + 40, c.V0);
            m.WriteU32(c.SP + 44, 0);
            c.V1 = c.S3 ^ c.V1;
            // The argument at SP+36 is 1 only on the selected row.
            c.V1 = (uint)(c.V1 < 1 ? 1 : 0);
            m.WriteU32(c.SP + 36, c.V1);
            c.RA = 0x800F617C;
            SoTN_dra.MenuDrawSprite(c, m);
        loc_0x800F617C:;
            c.S1 = c.S1 + 1;
            c.S3 = c.S3 + 1;
            c.V0 = (int)c.S1 < 30 ? 1U : 0U;
            if (c.V0 == 0)
            {
                break;
            }
            c.S4 = c.S4 + 1;
        }
        c.S4 = c.S4 + 1;
        c.A0 = c.S6;
        c.A3 = 168;
        c.A2 = 0x80040000u;
        c.A2 = m.ReadU32(c.A2 - 0x3654);
        c.V0 = 18;
        m.WriteU32(c.SP + 16, c.V0);
        c.V0 = 96;
        m.WriteU32(c.SP + 20, c.V0);
        m.WriteU32(c.SP + 24, 0);
        m.WriteU32(c.SP + 28, 0);
        c.V1 = c.A2 >> 31;
        c.V1 = c.A2 + c.V1;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.V1;
        c.S2 = c.S7 + c.V0;
        c.A2 = c.A2 & 1;
        c.A1 = c.A2 << 1;
        c.A1 = c.A1 + c.A2;
        c.A1 = c.A1 << 2;
        c.A1 = c.A1 - c.A2;
        c.A1 = c.A1 << 4;
        c.A1 = c.A1 | 8;
        // The cursor rectangle uses the loop's row formula with +33 instead of +34, one pixel
        // above the row.
        c.A2 = c.S2 + 33;
        c.RA = 0x800F61FC;
        SoTN_dra.MenuDrawRect(c, m);
        c.RA = m.ReadU32(c.SP + 80);
        c.S7 = m.ReadU32(c.SP + 76);
        c.S6 = m.ReadU32(c.SP + 72);
        c.S5 = m.ReadU32(c.SP + 68);
        c.S4 = m.ReadU32(c.SP + 64);
        c.S3 = m.ReadU32(c.SP + 60);
        c.S2 = m.ReadU32(c.SP + 56);
        c.S1 = m.ReadU32(c.SP + 52);
        c.S0 = m.ReadU32(c.SP + 48);
        c.SP = c.SP + 88;
    }
#endif
}
