using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80113E68_rbo5(CpuContext c, IMemory m)
        {
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - (uint)0x18;
            p.WriteU32(c.SP + (uint)0x10, c.RA);
            c.RA = (uint)0x801C6864;
            SoTN_main.rand(c, m);
            c.V1 = (uint)0x55550000;
            c.V1 = c.V1 | (uint)0x5556;
            // Keeps only the low 16 bits of the random value, sign-extended, so the rolls below
            // work on -32768..32767.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            // Multiplying by 0x55555556 and keeping HI divides by 3. Subtracting the sign bit on
            // the next lines rounds the quotient toward zero. Example: A0 = 7 gives HI = 2.
            long tempResult1 = (long)(int)c.A0 * unchecked((int)c.V1);
            c.LO = (uint)tempResult1;
            c.HI = (uint)(tempResult1 >> 32);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            // A0 minus three times the quotient is the remainder by 3, with the sign of A0. The
            // stored byte is 0x2E..0x30 for a non-negative roll and 0x2C..0x2E for a negative one.
            // Example: 7 - 6 = 1, stored as 0x2F; -7 + 6 = -1, stored as 0x2D.
            c.V0 = c.A0 - c.V0;
            c.V0 = c.V0 + (uint)0x2E;
            c.At = (uint)0x80070000;
            p.WriteU8(c.At + (uint)0x6384, (byte)c.V0);
            // Adding 15 before the arithmetic shift makes the divide by 16 round toward zero for
            // negative values, so the result below is a C-style remainder.
            if (unchecked((int)c.A0) >= 0)
            {
                c.A1 = c.A0;
            }
            else
            {
                c.A1 = c.A0;
                c.A1 = c.A0 + (uint)0xF;
            }
            c.V0 = (uint)((int)c.A1 >> 4);
            c.V0 = c.V0 << 4;
            // Returns the roll modulo 16 in V0, in -15..15. Example: 37 gives 37 - 32 = 5, and -37
            // gives -37 + 32 = -5. Callers treat 0 as its own outcome.
            c.V0 = c.A0 - c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.RA = p.ReadU32(c.SP + (uint)0x10);
            c.SP = c.SP + (uint)0x18;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C68CC(CpuContext c, IMemory m)
        {
            // Resets movement state before a hit reaction. It clears bits 2 and 3 of the byte at
            // 0x800762F1, zeroes several halfwords and sets 0x8007632C.
            PSMemory p = (PSMemory)m;
            c.SP = c.SP - (uint)0x18;
            c.V1 = (uint)0x80070000;
            c.V1 = p.ReadU8(c.V1 + (uint)0x62F1);
            // Only the low 16 bits are stored, so 0x8007632C gets 0x8001, which is -32767 as a
            // signed halfword.
            c.V0 = (uint)0xFFFF8001;
            c.At = (uint)0x80070000;
            p.WriteU16(c.At + (uint)0x632C, (ushort)c.V0);
            c.V1 = c.V1 & (uint)0xF3;
            c.At = (uint)0x80070000;
            p.WriteU8(c.At + (uint)0x62F1, (byte)c.V1);
            c.V1 = (uint)0x80070000;
            // This read comes before the stores, but none of them touch 0x80076EBE, so the order
            // does not change the test.
            c.V1 = p.ReadU16(c.V1 + (uint)0x6EBE);
            c.V0 = (uint)0x22;
            p.WriteU32(c.SP + (uint)0x10, c.RA);
            c.At = (uint)0x80070000;
            p.WriteU16(c.At + (uint)0x632A, (ushort)(uint)0);
            c.At = (uint)0x80070000;
            p.WriteU16(c.At + (uint)0x6328, (ushort)(uint)0);
            c.At = (uint)0x80070000;
            p.WriteU8(c.At + (uint)0x62F0, (byte)(uint)0);
            c.At = (uint)0x801D0000;
            p.WriteU16(c.At + (uint)0x4384, (ushort)(uint)0);
            c.At = (uint)0x801D0000;
            p.WriteU16(c.At + (uint)0x4386, (ushort)(uint)0);
            c.At = (uint)0x80070000;
            p.WriteU16(c.At + (uint)0x62F6, (ushort)(uint)0);
            // func_8010FAF4_rbo5 runs only when that halfword is exactly 0x22.
            if (c.V1 == c.V0)
            {
                c.RA = (uint)0x801C6940;
                func_8010FAF4_rbo5(c, m);
            }
            c.RA = p.ReadU32(c.SP + (uint)0x10);
            c.SP = c.SP + (uint)0x18;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C6950(CpuContext c, IMemory m)
        {
            // Sets 0x8007630A to 1 when the signed halfword at 0x800733DA is below the one at
            // 0x800762DA, else to 0. Equal values give 0, and V0 is 1 on both paths.
            PSMemory p = (PSMemory)m;
            c.V1 = (uint)0x80070000;
            c.V1 = (uint)(short)p.ReadU16(c.V1 + (uint)0x62DA);
            c.V0 = (uint)0x80070000;
            c.V0 = (uint)(short)p.ReadU16(c.V0 + (uint)0x33DA);
            c.V0 = (uint)(unchecked((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)0x1;
            }
            else
            {
                c.V0 = (uint)0x1;
                c.At = (uint)0x80070000;
                p.WriteU16(c.At + (uint)0x630A, (ushort)0);
                return;
            }
            c.At = (uint)0x80070000;
            p.WriteU16(c.At + (uint)0x630A, (ushort)c.V0);
            return;
        }

#if false // Left out of the build (see README): needs func_8010E570_rbo5, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DopplegangerHandleDamage_rbo5(CpuContext c, IMemory m)
        {
            // A0 points to the hit record and is kept in S3. A1 is kept in S0 and selects the
            // variant when the word at +4 is 2. The step at 0x80076306 picks the handler.
            PSMemory p = (PSMemory)m;
            c.V1 = (uint)0x80070000;
            c.V1 = p.ReadU16(c.V1 + (uint)0x6306);
            c.SP = c.SP - (uint)0x28;
            p.WriteU32(c.SP + (uint)0x1C, c.S3);
            c.S3 = c.A0;
            p.WriteU32(c.SP + (uint)0x10, c.S0);
            c.S0 = c.A1;
            p.WriteU32(c.SP + (uint)0x20, c.RA);
            p.WriteU32(c.SP + (uint)0x18, c.S2);
            // Steps 9 and above go straight to the epilogue. The stores of RA and S0..S3 here must
            // stay matched with the loads there.
            c.V0 = (uint)(c.V1 < (uint)0x9 ? 1 : 0);
            if (c.V0 == 0)
            {
                p.WriteU32(c.SP + (uint)0x14, c.S1);
                goto L_801C6ECC;
            }
            p.WriteU32(c.SP + (uint)0x14, c.S1);
            // This is a jump table at 0x801B2FA0 with one word per step. A target not listed below
            // goes to the dispatcher.
            c.V0 = c.V1 << 2;
            c.At = (uint)0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + (uint)0x2FA0);
            uint switchVar1 = c.V0;
            if (switchVar1 <= (uint)0x801C6DFC)
            {
                if (switchVar1 == (uint)0x801C69DC)
                {
                    goto L_801C69DC;
                }
                if (switchVar1 == (uint)0x801C6DFC)
                {
                    goto L_801C6DFC;
                }
            }
            else
            {
                if (switchVar1 == (uint)0x801C6E50)
                {
                    goto L_801C6E50;
                }
                if (switchVar1 == (uint)0x801C6E5C)
                {
                    goto L_801C6E5C;
                }
                if (switchVar1 == (uint)0x801C6ECC)
                {
                    goto L_801C6ECC;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_801C69DC:
            c.S2 = 0;
            c.RA = (uint)0x801C69E4;
            func_us_801C68CC(c, m);
            c.RA = (uint)0x801C69EC;
            func_us_801C6950(c, m);
            c.A1 = p.ReadU32(c.S3 + (uint)0x4);
            c.V0 = (uint)0x2;
            // A hit word of 2 takes the block after this one. Any word other than 2 or 3 only
            // prints the message at 0x801B2F8C and reaches skip_4 with S2 = 0.
            if (c.A1 == c.V0)
            {
                c.V0 = (uint)0x3;
            }
            else
            {
                c.V0 = (uint)0x3;
                if (c.A1 != c.V0)
                {
                    goto L_fntprint;
                }
                c.RA = (uint)0x801C6A0C;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & (uint)0x1;
                c.S2 = c.V0 + (uint)0x3;
                c.A0 = (uint)0xFFFF0000;
                c.V0 = (uint)0xFFFC0000;
                c.At = (uint)0x80070000;
                p.WriteU32(c.At + (uint)0x62E4, c.V0);
                c.A0 = c.A0 | (uint)0x2AAB;
                c.RA = (uint)0x801C6A2C;
                Dispatcher.Call(c, m, (uint)0x801C4C20);
                c.V0 = (uint)0x1;
                c.At = (uint)0x80070000;
                p.WriteU16(c.At + (uint)0x6306, (ushort)c.V0);
                c.RA = (uint)0x801C6A40;
                // Rerolls the byte at 0x80076384. When the roll modulo 16 is 0, the byte is
                // replaced with 0x40.
                func_80113E68_rbo5(c, m);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)0x40;
                    goto skip_4;
                }
                c.V0 = (uint)0x40;
                c.At = (uint)0x80070000;
                p.WriteU8(c.At + (uint)0x6384, (byte)c.V0);
                goto skip_4;
            }
            c.RA = (uint)0x801C6A60;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & (uint)0x1;
            c.S2 = c.V0 + (uint)0x5;
            // The sign-extended S0 - 1 is compared unsigned. S0 of 0 or below, or above 5, falls
            // to L_801C6B50, and only 1..5 index the table at 0x801B2FC8.
            c.V0 = c.S0 - (uint)0x1;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(c.V1 < (uint)0x5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_801C6B50;
            }
            c.V0 = c.V1 << 2;
            c.At = (uint)0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + (uint)0x2FC8);
            switchVar1 = c.V0;
            if (switchVar1 != (uint)0x801C6AA0)
            {
                if (switchVar1 != (uint)0x801C6B08)
                {
                    if (switchVar1 == (uint)0x801C6B50)
                    {
                        goto L_801C6B50;
                    }
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
                goto L_801C6B08;
            }
            c.A0 = (uint)0xFFFE0000;
            c.At = (uint)0x80070000;
            p.WriteU32(c.At + (uint)0x62E4, (uint)0);
            c.A0 = c.A0 | (uint)0x5556;
            c.RA = (uint)0x801C6AB4;
            Dispatcher.Call(c, m, (uint)0x801C4C20);
            c.A0 = (uint)0x80070000;
            c.A0 = p.ReadU16(c.A0 + (uint)0x630A);
            c.V1 = (uint)0x80070000;
            c.V1 = p.ReadU16(c.V1 + (uint)0x62EC);
            c.V0 = (uint)0x6;
            c.At = (uint)0x80070000;
            p.WriteU16(c.At + (uint)0x6306, (ushort)c.V0);
            c.V0 = (uint)0x31;
            c.At = (uint)0x80070000;
            p.WriteU8(c.At + (uint)0x6384, (byte)c.V0);
            // 0x31 stays only when 0x8007630A equals 0x800762EC, otherwise 0x33 is stored.
            // 0x800762EC is flipped at L_801C6DFC, so repeated recoveries alternate which value
            // matches.
            if (c.A0 == c.V1)
            {
                c.A1 = (uint)0x60000;
            }
            else
            {
                c.A1 = (uint)0x60000;
                c.V0 = (uint)0x33;
                c.At = (uint)0x80070000;
                p.WriteU8(c.At + (uint)0x6384, (byte)c.V0);
            }
            c.A0 = (uint)0x80070000;
            // 0x80070000 - 0x3C48 is the word at 0x8006C3B8, passed as A0 to every factory call.
            c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
            c.A2 = (uint)0x0;
            c.RA = (uint)0x801C6B00;
            CreateEntFactoryFromEntity_rbo5(c, m);
            goto skip_4;
            L_801C6B08:
            c.A0 = (uint)0xFFFE0000;
            c.At = (uint)0x80070000;
            p.WriteU32(c.At + (uint)0x62E4, (uint)0);
            c.A0 = c.A0 | (uint)0xC000;
            c.RA = (uint)0x801C6B1C;
            Dispatcher.Call(c, m, (uint)0x801C4C20);
            c.A1 = (uint)0x0;
            c.A0 = (uint)0x80070000;
            c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
            c.V0 = (uint)0x7;
            c.At = (uint)0x80070000;
            p.WriteU16(c.At + (uint)0x6306, (ushort)c.V0);
            c.V0 = (uint)0x23;
            c.At = (uint)0x80070000;
            p.WriteU8(c.At + (uint)0x6384, (byte)c.V0);
            c.A2 = (uint)0x0;
            c.RA = (uint)0x801C6B48;
            CreateEntFactoryFromEntity_rbo5(c, m);
            goto skip_4;
            L_801C6B50:
            c.A0 = (uint)0xFFFE0000;
            c.V0 = (uint)0xFFFE0000;
            c.At = (uint)0x80070000;
            p.WriteU32(c.At + (uint)0x62E4, c.V0);
            c.A0 = c.A0 | (uint)0xC000;
            c.RA = (uint)0x801C6B68;
            Dispatcher.Call(c, m, (uint)0x801C4C20);
            c.V0 = (uint)0x1;
            c.At = (uint)0x80070000;
            p.WriteU16(c.At + (uint)0x6306, (ushort)c.V0);
            c.RA = (uint)0x801C6B7C;
            // Unlike the hit-word-3 path, the roll result is not tested here, so 0x40 is never
            // written on this path.
            func_80113E68_rbo5(c, m);
            goto skip_4;
            L_fntprint:
            c.A0 = (uint)0x801B0000;
            c.A0 = c.A0 + (uint)0x2F8C;
            c.RA = (uint)0x801C6B94;
            SoTN_main.FntPrint(c, m);
            skip_4:
            c.S1 = (uint)0x801D0000;
            c.S1 = c.S1 + (uint)0x4380;
            // S1 keeps 0x801D4380 so the flag branches below can overwrite this 0x8166 default.
            c.V0 = (uint)0x8166;
            p.WriteU16(c.S1, (ushort)c.V0);
            c.V0 = (uint)0x6;
            c.At = (uint)0x801D0000;
            p.WriteU16(c.At + (uint)0x4324, (ushort)c.V0);
            // S2 * 2 indexes halfwords at 0x801813C8. The entry is sign-extended and passed to the
            // function pointer stored at 0x8003C7DC. Example: S2 = 5 reads 0x801813D2.
            c.V0 = c.S2 << 1;
            c.S0 = (uint)0x80040000;
            c.S0 = c.S0 - (uint)0x3824;
            c.At = (uint)0x80180000;
            c.At = c.At + c.V0;
            c.A0 = (uint)(short)p.ReadU16(c.At + (uint)0x13C8);
            c.V0 = p.ReadU32(c.S0);
            c.RA = (uint)0x801C6BD8;
            Dispatcher.Call(c, m, c.V0);
            // The flag word at +0 of the hit record is tested in the priority order 0x8000, 0x100,
            // 0x80, 0x4000, 0x2000, 0x1000, 0x800. Only the first set bit's branch runs.
            c.A0 = p.ReadU32(c.S3);
            c.V0 = c.A0 & (uint)0x8000;
            if (c.V0 != 0)
            {
                c.V0 = c.A0 & (uint)0x100;
                c.V0 = p.ReadU32(c.S0);
                // The same function pointer is called a second time, this time with 0x690.
                c.A0 = (uint)0x690;
                c.RA = (uint)0x801C6BFC;
                Dispatcher.Call(c, m, c.V0);
                c.A1 = (uint)0x450000;
                c.A1 = c.A1 | (uint)0x2C;
                c.A0 = (uint)0x80070000;
                c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
                c.A2 = (uint)0x0;
                c.RA = (uint)0x801C6C14;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.A1 = (uint)0x10000;
                c.A1 = c.A1 | (uint)0x11;
                c.A2 = (uint)0x0;
                c.A0 = (uint)0x80070000;
                c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
                c.V0 = (uint)0x8160;
                p.WriteU16(c.S1, (ushort)c.V0);
                c.RA = (uint)0x801C6C34;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.A1 = (uint)0x12;
                c.A0 = (uint)0x80070000;
                c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
                c.A2 = (uint)0x0;
                c.RA = (uint)0x801C6C48;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.V0 = (uint)0x10;
                c.At = (uint)0x801D0000;
                p.WriteU16(c.At + (uint)0x4324, (ushort)c.V0);
                goto L_801C6ECC;
            }
            c.V0 = c.A0 & (uint)0x100;
            if (c.V0 != 0)
            {
                c.A1 = (uint)0x170000;
                c.A1 = c.A1 | (uint)0x2C;
                c.A2 = (uint)0x0;
                c.A0 = (uint)0x80070000;
                c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
                c.V0 = (uint)0x400;
                c.At = (uint)0x801D0000;
                p.WriteU16(c.At + (uint)0x4322, (ushort)c.V0);
                c.V0 = (uint)0x8165;
                // L6 shares the store to 0x801D4380 and one factory call between the 0x100 branch
                // (A1 = 0x17002C) and the 0x80 branch (A1 = 0x16002C).
                goto L6;
            }
            c.A1 = (uint)0x170000;
            c.V0 = c.A0 & (uint)0x80;
            if (c.V0 == 0)
            {
                c.A1 = (uint)0x160000;
                goto L7;
            }
            c.A1 = (uint)0x160000;
            c.A1 = c.A1 | (uint)0x2C;
            c.A2 = (uint)0x0;
            c.A0 = (uint)0x80070000;
            c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
            c.V0 = (uint)0x400;
            c.At = (uint)0x801D0000;
            p.WriteU16(c.At + (uint)0x4320, (ushort)c.V0);
            c.V0 = (uint)0x8164;
            L6:
            p.WriteU16(c.S1, (ushort)c.V0);
            c.RA = (uint)0x801C6CBC;
            CreateEntFactoryFromEntity_rbo5(c, m);
            goto L_801C6ECC;
            L7:
            c.V0 = c.A0 & (uint)0x4000;
            if (c.V0 != 0)
            {
                c.A1 = (uint)0x2D;
                c.A0 = (uint)0x80070000;
                c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
                c.A2 = (uint)0x0;
                c.RA = (uint)0x801C6CE0;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.A1 = (uint)0x460000;
                c.A1 = c.A1 | (uint)0x2C;
                c.A0 = (uint)0x80070000;
                c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
                c.A2 = (uint)0x0;
                c.RA = (uint)0x801C6CF8;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.V0 = (uint)0x18;
                c.At = (uint)0x801D0000;
                p.WriteU16(c.At + (uint)0x4324, (ushort)c.V0);
                c.V0 = (uint)0x8202;
                p.WriteU16(c.S1, (ushort)c.V0);
                goto L_801C6ECC;
            }
            c.A1 = (uint)0x2D;
            c.V0 = c.A0 & (uint)0x2000;
            if (c.V0 != 0)
            {
                c.A1 = (uint)0x2E;
                c.A0 = (uint)0x80070000;
                c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
                c.A2 = (uint)0x0;
                c.RA = (uint)0x801C6D2C;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.V0 = (uint)0xC;
                c.At = (uint)0x801D0000;
                p.WriteU16(c.At + (uint)0x4324, (ushort)c.V0);
                c.V0 = (uint)0x8169;
                p.WriteU16(c.S1, (ushort)c.V0);
                c.V0 = (uint)0x2E;
                c.At = (uint)0x80070000;
                p.WriteU8(c.At + (uint)0x6384, (byte)c.V0);
                goto L_801C6ECC;
            }
            c.A1 = (uint)0x2E;
            c.V0 = c.A0 & (uint)0x1000;
            if (c.V0 != 0)
            {
                c.A1 = (uint)0x72;
                c.A0 = (uint)0x80070000;
                c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
                c.A2 = (uint)0x0;
                c.RA = (uint)0x801C6D70;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.A1 = (uint)0x630000;
                c.A1 = c.A1 | (uint)0x2C;
                c.A0 = (uint)0x80070000;
                c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
                c.A2 = (uint)0x0;
                c.RA = (uint)0x801C6D88;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.V0 = (uint)0x8;
                // skip_30 shares the 0x8164 store and the 0x801D4324 write between the 0x1000
                // branch (8) and the 0x800 branch (0x10).
                goto skip_30;
            }
            c.A1 = (uint)0x72;
            c.V0 = c.A0 & (uint)0x800;
            if (c.V0 == 0)
            {
                c.A1 = (uint)0x71;
                goto L11;
            }
            c.A1 = (uint)0x71;
            c.A0 = (uint)0x80070000;
            c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
            c.A2 = (uint)0x0;
            c.RA = (uint)0x801C6DAC;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.A1 = (uint)0x620000;
            c.A1 = c.A1 | (uint)0x2C;
            c.A0 = (uint)0x80070000;
            c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
            c.A2 = (uint)0x0;
            c.RA = (uint)0x801C6DC4;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.V0 = (uint)0x10;
            skip_30:
            c.At = (uint)0x801D0000;
            p.WriteU16(c.At + (uint)0x4324, (ushort)c.V0);
            c.V0 = (uint)0x8164;
            p.WriteU16(c.S1, (ushort)c.V0);
            goto L_801C6ECC;
            L11:
            c.V0 = c.A0 & (uint)0xFAC0;
            if (c.V0 != 0)
            {
                c.A1 = (uint)0x580000;
                goto L_801C6ECC;
            }
            c.A1 = (uint)0x580000;
            c.A0 = (uint)0x80070000;
            c.A0 = p.ReadU32(c.A0 - (uint)0x3C48);
            c.A1 = c.A1 | (uint)0x2C;
            c.A2 = (uint)0x0;
            c.RA = (uint)0x801C6DF4;
            CreateEntFactoryFromEntity_rbo5(c, m);
            goto L_801C6ECC;
            L_801C6DFC:
            c.A0 = (uint)0x20000;
            c.A0 = c.A0 | (uint)0x280;
            c.RA = (uint)0x801C6E08;
            func_us_801C5650(c, m);
            // A nonzero result from func_us_801C5650 ends the step with no further change.
            if (c.V0 != 0)
            {
                goto L_801C6ECC;
            }
            c.V0 = (uint)0x80070000;
            c.V0 = (uint)(short)p.ReadU16(c.V0 + (uint)0x632A);
            // The animation and the flip run only while the signed halfword at 0x8007632A is
            // negative.
            if (unchecked((int)c.V0 >= 0))
            {
                goto L_801C6ECC;
            }
            c.A0 = (uint)0x1C;
            c.RA = (uint)0x801C6E2C;
            SetDopplegangerAnim_rbo5(c, m);
            c.V0 = (uint)0x80070000;
            c.V0 = p.ReadU16(c.V0 + (uint)0x62EC);
            // Adding 1 and masking with 1 flips 0x800762EC between 0 and 1. Any other stored value
            // is first reduced to its low bit.
            c.V0 = c.V0 + (uint)0x1;
            c.V0 = c.V0 & (uint)0x1;
            c.At = (uint)0x80070000;
            p.WriteU16(c.At + (uint)0x62EC, (ushort)c.V0);
            goto L_801C6ECC;
            L_801C6E50:
            c.V0 = (uint)0x8200;
            c.At = (uint)0x80070000;
            p.WriteU16(c.At + (uint)0x62EE, (ushort)c.V0);
            // L_801C6E50 stores 0x8200 to 0x800762EE and falls into this block. L_801C6E5C enters
            // here without that store.
            L_801C6E5C:
            c.A0 = (uint)0x2000;
            c.RA = (uint)0x801C6E64;
            DecelerateX_rbo5(c, m);
            c.V0 = (uint)0x801D0000;
            c.V0 = p.ReadU32(c.V0 + (uint)0x4340);
            c.V0 = c.V0 & (uint)0x1;
            // func_us_801C4FDC runs only while bit 0 of the word at 0x801D4340 is clear.
            if (c.V0 == 0)
            {
                c.RA = (uint)0x801C6E84;
                func_us_801C4FDC(c, m);
            }
            c.V0 = (uint)0x80070000;
            c.V0 = (uint)(short)p.ReadU16(c.V0 + (uint)0x632A);
            if (unchecked((int)c.V0 >= 0))
            {
                c.V0 = (uint)0x6;
            }
            else
            {
                c.V0 = (uint)0x6;
                c.V1 = (uint)0x80070000;
                c.V1 = p.ReadU16(c.V1 + (uint)0x6306);
                // Step 6, set by the 0x801C6AA0 branch, ends with func_8010E570_rbo5. Any other
                // step passes the word at 0x800762E0 to func_8010E470_rbo5.
                if (c.V1 == c.V0)
                {
                    c.A0 = (uint)0x0;
                    c.RA = (uint)0x801C6EBC;
                    func_8010E570_rbo5(c, m);
                }
                else
                {
                    c.A1 = (uint)0x80070000;
                    c.A1 = p.ReadU32(c.A1 + (uint)0x62E0);
                    c.A0 = (uint)0x0;
                    c.RA = (uint)0x801C6ECC;
                    func_8010E470_rbo5(c, m);
                }
            }
            L_801C6ECC:
            c.RA = p.ReadU32(c.SP + (uint)0x20);
            c.S3 = p.ReadU32(c.SP + (uint)0x1C);
            c.S2 = p.ReadU32(c.SP + (uint)0x18);
            c.S1 = p.ReadU32(c.SP + (uint)0x14);
            c.S0 = p.ReadU32(c.SP + (uint)0x10);
            c.SP = c.SP + (uint)0x28;
        }
#endif
    }
}
