/*
 * Runs a set of state-entry routines for one actor. Each routine works on an emulated CPU context:
 * arguments go in A0–A2, results come back in V0, and each routine builds its own stack frame.
 * Most routines pick an animation, step or speed through SetDopplegangerAnim_rbo5,
 * SetDopplegangerStep_rbo5 and SetSpeedX_rbo5. They also write shared words and halfwords at fixed
 * addresses, mainly the flag halfword at 0x801D4384, the words at 0x800762E0/0x800762E4 and the
 * halfwords at 0x80076304/0x80076306. Spawns go through CreateEntFactoryFromEntity_rbo5 with the
 * entity pointer read from 0x8006C3B8. func_us_801C52F8 calls func_us_801C5168 first and branches
 * on its sign-extended 16-bit result.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// Enters the state chosen by CheckMoveDirection_rbo5, with animation 0x1A plus a
        /// SetSpeedX_rbo5 call when it returns non-zero, otherwise animation 0x16. In both cases it
        /// then sets the word at 0x800762E4 and calls step 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C4EE4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves a 24-byte frame and keeps RA at SP+16, because every nested call overwrites
            // RA. The saved RA is restored just before SP is released.
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.RA);
            c.RA = 0x801C4EF4;
            CheckMoveDirection_rbo5(c, m);
            if (c.V0 != 0)
            {
                c.A0 = 0x1A;
                c.RA = 0x801C4F04;
                SetDopplegangerAnim_rbo5(c, m);
                // Builds the SetSpeedX_rbo5 argument in two steps: 0x10000 | 0x8000 = 0x18000.
                c.A0 = 0x10000;
                c.A0 = c.A0 | 0x8000;
                c.RA = 0x801C4F10;
                SetSpeedX_rbo5(c, m);
                c.At = 0x801D0000;
                // 0x801D0000 + 17284 addresses the flag halfword at 0x801D4384, which this path
                // clears completely.
                a.WriteU16(c.At + 17284, 0);
                c.V0 = 0xFFFB0000;
            }
            else
            {
                c.A0 = 0x16;
                c.RA = 0x801C4F28;
                SetDopplegangerAnim_rbo5(c, m);
                c.V0 = 4;
                c.At = 0x80070000;
                // 0x80070000 + 25312 is 0x800762E0; this path zeroes that word instead of calling
                // SetSpeedX_rbo5.
                a.WriteU32(c.At + 25312, 0);
                c.At = 0x801D0000;
                a.WriteU16(c.At + 17284, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0xFFFB0000;
            }
            // Both branches leave 0xFFFB0000 in V0, so the stored word is always 0xFFFB2000, a
            // negative value read as signed 32-bit.
            c.V0 = c.V0 | 0x2000;
            c.At = 0x80070000;
            a.WriteU32(c.At + 25316, c.V0);
            c.A0 = 5;
            c.RA = 0x801C4F54;
            SetDopplegangerStep_rbo5(c, m);
            c.V1 = 0x801D0000;
            // When the halfword at 0x801D4390 equals 2, bit 0x10 is ORed into 0x801D4384 on top of
            // the 0 or 4 written above, giving 0x10 or 0x14.
            c.V1 = a.ReadU16(c.V1 + 17296);
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x801D0000;
                c.V0 = a.ReadU16(c.V0 + 17284);
                c.V0 = c.V0 | 0x10;
                c.At = 0x801D0000;
                a.WriteU16(c.At + 17284, (ushort)(c.V0 & 0xFFFF));
            }
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Stores 0xFFFBC000 at 0x800762E4, sets bits 0x21 in the flag halfword, selects animation
        /// 0x20 and then clears the halfword at 0x80076306.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C4F90(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A0 = 0xFFFB0000;
            c.V1 = 0x801D0000;
            c.V1 = c.V1 + 17284;
            a.WriteU32(c.SP + 16, c.RA);
            // The flags are read before the animation call and ORed with 0x21, so bits already set
            // in 0x801D4384 survive.
            c.V0 = a.ReadU16(c.V1);
            c.A0 = c.A0 | 0xC000;
            c.At = 0x80070000;
            a.WriteU32(c.At + 25316, c.A0);
            c.A0 = 0x20;
            c.V0 = c.V0 | 0x21;
            a.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x801C4FC4;
            SetDopplegangerAnim_rbo5(c, m);
            c.At = 0x80070000;
            // 25350 is 0x6306, so this clears 0x80076306 after SetDopplegangerAnim_rbo5 has run.
            a.WriteU16(c.At + 25350, 0);
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Calls step 4 and picks animation 0x1C unless 0x801D4390 equals 2. It then stores fixed
        /// values: 0x20000 at 0x800762E4, 8 in both halfwords at 0x801D432A and 0x801D432C, 0 at
        /// 0x800762E0 and 0x10 in the flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C4FDC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.RA);
            c.A0 = 4;
            c.RA = 0x801C4FEC;
            SetDopplegangerStep_rbo5(c, m);
            c.V1 = 0x801D0000;
            c.V1 = a.ReadU16(c.V1 + 17296);
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = 0x20000;
            }
            else
            {
                c.V0 = 0x20000;
                c.A0 = 0x1C;
                c.RA = 0x801C5008;
                SetDopplegangerAnim_rbo5(c, m);
                // V0 is loaded again after the call because the callee may leave its own value in
                // V0.
                c.V0 = 0x20000;
            }
            c.At = 0x80070000;
            a.WriteU32(c.At + 25316, c.V0);
            c.V0 = 8;
            c.At = 0x801D0000;
            a.WriteU16(c.At + 17194, (ushort)(c.V0 & 0xFFFF));
            c.At = 0x801D0000;
            a.WriteU16(c.At + 17196, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 0x10;
            c.At = 0x80070000;
            a.WriteU32(c.At + 25312, 0);
            c.At = 0x801D0000;
            // A plain store, not an OR, so the flag halfword becomes exactly 0x10 and all earlier
            // bits are dropped.
            a.WriteU16(c.At + 17284, (ushort)(c.V0 & 0xFFFF));
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Sets speed 0x30000 through SetSpeedX_rbo5 when CheckMoveDirection_rbo5 returns non-zero,
        /// otherwise zeroes 0x800762E0. It then calls step 9, stores 0xFFF40000 at 0x800762E4,
        /// selects animation 0x21 and spawns with argument 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C504C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.RA);
            c.RA = 0x801C505C;
            CheckMoveDirection_rbo5(c, m);
            if (c.V0 != 0)
            {
                c.A0 = 0x30000;
                c.RA = 0x801C506C;
                SetSpeedX_rbo5(c, m);
            }
            else
            {
                c.At = 0x80070000;
                a.WriteU32(c.At + 25312, 0);
            }
            c.A0 = 9;
            c.RA = 0x801C5084;
            SetDopplegangerStep_rbo5(c, m);
            c.V0 = 0xFFF40000;
            c.At = 0x80070000;
            a.WriteU32(c.At + 25316, c.V0);
            c.A0 = 0x21;
            c.RA = 0x801C5098;
            SetDopplegangerAnim_rbo5(c, m);
            // The factory arguments are set up before the stores that follow. A0 is the entity
            // pointer held at 0x8006C3B8 and A1 is 2; A2 is zeroed just before the call.
            c.A1 = 2;
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU16(c.V0 + 17284);
            c.At = 0x801D0000;
            // Clears the halfword at 0x801D438A.
            a.WriteU16(c.At + 17290, 0);
            // Masking with 0xFFFE clears only bit 0 of the flag halfword at 0x801D4384.
            c.V0 = (c.V0 & 0xFFFE) & 0xFFFF;
            c.At = 0x801D0000;
            a.WriteU16(c.At + 17284, (ushort)(c.V0 & 0xFFFF));
            c.A2 = 0;
            c.RA = 0x801C50C8;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Takes a divisor in A0 and does nothing when it is zero. Otherwise it divides the result
        /// of SoTN_main.rand by it and uses the remainder to choose a signed halfword argument.
        /// That argument is passed to the function pointer stored at 0x8003C7DC, but only when the
        /// remainder is below 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010EA54_rbo5(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            // S0 keeps the divisor across the rand call; its caller's value is saved at SP+16 and
            // restored on exit.
            c.S0 = c.A0;
            if (c.S0 == 0)
            {
                a.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                a.WriteU32(c.SP + 20, c.RA);
                c.RA = 0x801C50F4;
                SoTN_main.rand(c, m);
                if (c.S0 != 0)
                {
                    // Signed division with register semantics: LO gets the quotient and HI the
                    // remainder. The 0x80000000 / -1 case is set by hand to LO = 0x80000000, HI =
                    // 0, because C# integer division would throw there.
                    if (c.V0 == 0x80000000 && c.S0 == 0xFFFFFFFF)
                    {
                        c.LO = 2147483648;
                        c.HI = (uint)(0);
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S0);
                        c.HI = (uint)((int)c.V0 % (int)c.S0);
                    }
                }
                // A zero divisor or the 0x80000000 / -1 case triggers Bios.Break.
                if (c.S0 == 0)
                {
                    Bios.Break(c, m);
                }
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
                c.V1 = c.HI;
                // The shift left by 16 followed by an arithmetic shift right keeps the low 16 bits
                // of the remainder and sign-extends them.
                c.V1 = (uint)((uint)(((uint)(c.V1)) << 16));
                c.V1 = (uint)((int)c.V1 >> 16);
                // The comparison is signed, so a negative remainder also counts as below 4.
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(((uint)(c.V1)) << 1);
                }
                else
                {
                    c.V0 = (uint)(((uint)(c.V1)) << 1);
                    c.V1 = 0x80040000;
                    c.V1 = a.ReadU32(c.V1 - 0x3824);
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    // Reads a signed halfword at 0x801813B8 + remainder*2. For example, divisor 3
                    // and rand 10 give remainder 1, so the argument comes from 0x801813BA.
                    c.A0 = (uint)((int)(short)a.ReadU16(c.At + 5048));
                    c.RA = 0x801C5154;
                    Dispatcher.Call(c, m, c.V1);
                }
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Returns a value in V0. It returns 1 when bit 0x1000 of the word at 0x801D4308 is clear.
        /// It returns -1 (0xFFFFFFFF) when 3 of the 16 slots scanned hold 0x14 at offset 38.
        /// Otherwise it returns 0, after a spawn with argument 0x18 and, depending on 0x80076304,
        /// an animation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C5168(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU32(c.V0 + 17160);
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0;
            a.WriteU32(c.SP + 24, c.RA);
            c.V0 = c.V0 & 0x1000;
            if (c.V0 != 0)
            {
                a.WriteU32(c.SP + 16, c.S0);
            }
            else
            {
                a.WriteU32(c.SP + 16, c.S0);
                c.V0 = 1;
                goto L4;
            }
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU32(c.V0 + 17216);
            // S1 becomes 1 when bit 0x20 of the word at 0x801D4340 is set, else 0. It later adds
            // to animation base 0x5D.
            c.V0 = c.V0 & 0x20;
            if (c.V0 == 0)
            {
                c.A3 = 3;
            }
            else
            {
                c.A3 = 3;
                c.S1 = 1;
            }
            // The scan starts at 0x80077A58 and advances 188 bytes per slot. A0 counts slots up to
            // 16, V1 counts matches and A3 = 3 is the match limit.
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 31320;
            c.A0 = 0;
            c.V1 = 0;
            c.A2 = 0x14;
            while (true)
            {
                // Interrupts.Poll runs once per loop pass.
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A1 + 38);
                if (c.V0 != c.A2)
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
                    // Only slots whose halfword at offset 38 equals 0x14 raise the match count.
                    c.V1 = c.V1 + 1;
                    c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
                }
                // When the count reaches 3 the scan stops early and the method returns -1 through
                // L0.
                if (c.V0 == 0)
                {
                    c.A0 = c.A0 + 1;
                    goto L0;
                }
                c.A0 = c.A0 + 1;
                c.V0 = (uint)((int)c.A0 < 0x10 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 + 188;
            }
            c.A1 = c.A1 + 188;
            // When the scan finishes without 3 matches, the spawn with A1 = 0x18 and A2 = 0 always
            // happens before any of the tests below.
            c.A1 = 0x18;
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.A2 = 0;
            c.RA = 0x801C5204;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.A0 = 0x80070000;
            // A0 now holds the halfword at 0x80076306; it is compared with 0x40 here and with 2 at
            // L1.
            c.A0 = a.ReadU16(c.A0 + 25350);
            c.V0 = 4;
            c.At = 0x801D0000;
            // Writes 4 to the halfword at 0x801D4334 on every path through this point.
            a.WriteU16(c.At + 17204, (ushort)(c.V0 & 0xFFFF));
            // An unsigned value of 0x40 or more skips the animation and returns 0.
            c.V0 = (uint)(c.A0 < 0x40 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto L3;
            }
            c.V0 = 1;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 25348);
            // The halfword at 0x80076304 selects the animation: 1 and 3 lead to one, and any other
            // value returns 0 without one.
            if (c.V1 == c.V0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                if (c.V1 == c.V0)
                {
                    c.S0 = 2;
                    goto L1;
                }
                c.S0 = 2;
                c.V0 = 0;
                goto L4;
            }
            // For 0x80076304 == 1 the animation is 0x5D + S1, for example 0x5E when the 0x20 bit
            // was set.
            c.A0 = (uint)(c.S1 + 0x5D);
            goto L2;
            L0:
            c.V0 = 0xFFFFFFFF;
            goto L4;
            L1:
            if (c.A0 != c.S0)
            {
                c.A0 = (uint)(c.S0 + 0x5D);
            }
            else
            {
                c.A0 = (uint)(c.S0 + 0x5D);
                c.S0 = c.S1;
                c.A0 = 1;
                c.RA = 0x801C526C;
                SetDopplegangerStep_rbo5(c, m);
                c.A0 = (uint)(c.S0 + 0x5D);
            }
            L2:
            c.RA = 0x801C5278;
            SetDopplegangerAnim_rbo5(c, m);
            L3:
            c.V0 = 0;
            L4:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Zeroes the words at 0x800762E4 and 0x800762E0 and calls step 0x10. It then selects the
        /// animation given by the low byte of A0, spawns with A1 = 0x14003D and clears the halfword
        /// at 0x801D4388.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010ED54_rbo5(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            // The caller's A0 is kept in S0 because SetDopplegangerStep_rbo5 is called before the
            // animation that needs it.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.At = 0x80070000;
            a.WriteU32(c.At + 25316, 0);
            c.At = 0x80070000;
            a.WriteU32(c.At + 25312, 0);
            c.A0 = 0x10;
            c.RA = 0x801C52BC;
            SetDopplegangerStep_rbo5(c, m);
            c.A0 = (uint)(c.S0 & 0xFF);
            c.RA = 0x801C52C4;
            SetDopplegangerAnim_rbo5(c, m);
            c.A1 = 0x140000;
            c.A1 = c.A1 | 0x3D;
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.A2 = 0;
            c.RA = 0x801C52DC;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.At = 0x801D0000;
            a.WriteU16(c.At + 17288, 0);
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Returns 1 in V0 when it has taken a state, otherwise 0. It first runs func_us_801C5168:
        /// a result of 0 returns 1 immediately, and -1 returns 0. A result of 1 (the 0x1000 bit
        /// clear) goes on to the checks below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C52F8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU32(c.V0 + 17216);
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.V0 = c.V0 & 0x20;
            // S1 is 1 when bit 0x20 of 0x801D4340 is set. It becomes the animation offset on some
            // paths of the second jump table.
            c.S1 = (uint)(0 < c.V0 ? 1 : 0);
            c.RA = 0x801C531C;
            func_us_801C5168(c, m);
            // Only the low 16 bits of the helper result count, sign-extended, so 0xFFFFFFFF is
            // read as -1.
            c.V0 = (uint)(((uint)(c.V0)) << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != 0)
            {
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0;
                    goto L7;
                }
                c.V0 = 0;
                c.V0 = 0x801D0000;
                c.V0 = a.ReadU16(c.V0 + 17286);
                // Bit 0x8000 set in the halfword at 0x801D4386 makes the method return 0 without
                // further changes.
                c.V0 = c.V0 & 0x8000;
                if (c.V0 != 0)
                {
                    c.V0 = 0;
                    goto L7;
                }
                c.V0 = 0;
                c.V0 = 0x801D0000;
                // A non-zero signed halfword at 0x801D4322 selects the path that spawns with A1 =
                // 0x10039 and calls the pointer at 0x8003C7DC with 0x7D7.
                c.V0 = a.ReadU16(c.V0 + 17186);
                c.V0 = (uint)((int)(short)c.V0);
                if (c.V0 == 0)
                {
                    c.A1 = 0x10000;
                }
                else
                {
                    c.A1 = 0x10000;
                    c.A1 = c.A1 | 0x39;
                    c.A0 = 0x80070000;
                    c.A0 = a.ReadU32(c.A0 - 0x3C48);
                    c.A2 = 0;
                    c.RA = 0x801C5374;
                    CreateEntFactoryFromEntity_rbo5(c, m);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU16(c.V0 + 25348);
                    // Subtracting 1 and comparing unsigned with 5 accepts only 0x80076304 values 1
                    // to 5. A value of 0 wraps to 0xFFFFFFFF and is rejected.
                    c.V1 = (uint)(c.V0 - 1);
                    c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(((uint)(c.V1)) << 2);
                    }
                    else
                    {
                        c.V0 = (uint)(((uint)(c.V1)) << 2);
                        c.At = 0x801B0000;
                        c.At = c.At + c.V0;
                        // Reads a jump target from the table at 0x801B2F4C, indexed by
                        // (value-1)*4. The three known targets pick animation 0xB5, 0xB6 or 0xB7
                        // and store 1, 3 or 5 back into 0x80076304.
                        c.V0 = a.ReadU32(c.At + 12108);
                        switch ((uint)c.V0)
                        {
                            case 0x801C53A8:
                                c.A0 = 0xB5;
                                c.RA = 0x801C53B0;
                                SetDopplegangerAnim_rbo5(c, m);
                                c.V0 = 1;
                                break;
                            case 0x801C53B8:
                                c.A0 = 0xB6;
                                c.RA = 0x801C53C0;
                                SetDopplegangerAnim_rbo5(c, m);
                                c.V0 = 3;
                                break;
                            case 0x801C53C8:
                                c.A0 = 0xB7;
                                c.RA = 0x801C53D0;
                                SetDopplegangerAnim_rbo5(c, m);
                                c.V0 = 5;
                                break;
                            default:
                                // Any other table entry is handed to Dispatcher.Call, and the
                                // method returns straight away, skipping the register restore at
                                // its end.
                                Dispatcher.Call(c, m, c.V0);
                                return;
                        }
                        c.At = 0x80070000;
                        a.WriteU16(c.At + 25348, (ushort)(c.V0 & 0xFFFF));
                    }
                    // This tail runs whether or not the table was used. It stores 0x8012 at
                    // 0x801D4386, 0xFF at 0x801D4394 and 0x51 at 0x80076306, calls the pointer
                    // from 0x8003C7DC with A0 = 0x7D7 and returns 1.
                    c.V1 = 0x80040000;
                    c.V1 = a.ReadU32(c.V1 - 0x3824);
                    c.V0 = 0x8012;
                    c.At = 0x801D0000;
                    a.WriteU16(c.At + 17286, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0xFF;
                    c.At = 0x801D0000;
                    a.WriteU16(c.At + 17300, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x51;
                    c.At = 0x80070000;
                    a.WriteU16(c.At + 25350, (ushort)(c.V0 & 0xFFFF));
                    c.A0 = 0x7D7;
                    c.RA = 0x801C5410;
                    Dispatcher.Call(c, m, c.V1);
                    c.V0 = 1;
                    goto L7;
                }
                // Takes the absolute difference of the signed halfwords at 0x800762DA and
                // 0x800733DA. For example, 100 and 140 give 40, which is 37 or more and leads to
                // the far branch.
                c.V0 = 0x80070000;
                c.V0 = (uint)((int)(short)a.ReadU16(c.V0 + 25306));
                c.V1 = 0x80070000;
                c.V1 = (uint)((int)(short)a.ReadU16(c.V1 + 13274));
                c.V0 = c.V0 - c.V1;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0 - c.V0;
                }
                c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A1 = c.A1 | 0x30;
                }
                else
                {
                    c.A1 = c.A1 | 0x30;
                    // Far branch: spawns with A1 = 0x30 and sets 0x80076306 = 0x41 and 0x801D4386
                    // = 0x8002. It then continues at L2 with animation base 0x41 and value 0xD.
                    c.A1 = 0x30;
                    c.A0 = 0x80070000;
                    c.A0 = a.ReadU32(c.A0 - 0x3C48);
                    c.A2 = 0;
                    c.RA = 0x801C545C;
                    CreateEntFactoryFromEntity_rbo5(c, m);
                    c.A1 = 0x41;
                    c.V0 = 0x41;
                    c.At = 0x80070000;
                    a.WriteU16(c.At + 25350, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x8002;
                    c.At = 0x801D0000;
                    a.WriteU16(c.At + 17286, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0xD;
                    goto L2;
                }
                // Near branch, when the difference is below 37: sets 0x801D4386 = 0x8003 and
                // 0x80076306 = 0x42. It spawns with A1 = 0x10030 and uses base 0xA7 with value 8.
                c.A0 = 0x80070000;
                c.A0 = a.ReadU32(c.A0 - 0x3C48);
                c.V0 = 0x8003;
                c.At = 0x801D0000;
                a.WriteU16(c.At + 17286, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x42;
                c.At = 0x80070000;
                a.WriteU16(c.At + 25350, (ushort)(c.V0 & 0xFFFF));
                c.A2 = 0;
                c.RA = 0x801C54A8;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.A1 = 0xA7;
                c.V0 = 8;
                L2:
                c.At = 0x801D0000;
                a.WriteU16(c.At + 17300, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0 + 25348);
                c.V1 = (uint)(c.V0 - 1);
                c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = (uint)(((uint)(c.V1)) << 2);
                }
                else
                {
                    c.V0 = (uint)(((uint)(c.V1)) << 2);
                    c.At = 0x801B0000;
                    c.At = c.At + c.V0;
                    // A second five-entry table at 0x801B2F64 chooses how S0, the offset added to
                    // the animation base, is set. It uses the same 1 to 5 range check on
                    // 0x80076304.
                    c.V0 = a.ReadU32(c.At + 12132);
                    switch ((uint)c.V0)
                    {
                        case 0x801C54EC:
                            c.V0 = 0x80070000;
                            // This case halves the signed word at entity offset 8 with an
                            // arithmetic shift. It then uses S1 as the offset and resets
                            // 0x80076304 to 1.
                            c.V0 = a.ReadU32(c.V0 - 0x3C48);
                            c.V1 = a.ReadU32(c.V0 + 8);
                            c.S0 = c.S1;
                            c.V1 = (uint)((int)c.V1 >> 1);
                            a.WriteU32(c.V0 + 8, c.V1);
                            goto L3;
                        case 0x801C550C:
                            break;
                        case 0x801C5554:
                            goto L4;
                        default:
                            Dispatcher.Call(c, m, c.V0);
                            return;
                    }
                    // This case sets S0 = 3 when either bit 0xA000 of 0x801D4308 is set, else 2.
                    // If 0x80076306 equals 2, S1 is used instead and 0x80076304 is reset to 1.
                    c.V0 = 0x801D0000;
                    c.V0 = a.ReadU32(c.V0 + 17160);
                    c.V0 = c.V0 & 0xA000;
                    if (c.V0 == 0)
                    {
                        c.S0 = 2;
                    }
                    else
                    {
                        c.S0 = 2;
                        c.S0 = 3;
                    }
                    c.V1 = 0x80070000;
                    c.V1 = a.ReadU16(c.V1 + 25350);
                    c.V0 = 2;
                    if (c.V1 != c.V0)
                    {
                        goto L5;
                    }
                    c.S0 = c.S1;
                    L3:
                    c.V0 = 1;
                    c.At = 0x80070000;
                    a.WriteU16(c.At + 25348, (ushort)(c.V0 & 0xFFFF));
                    c.A0 = (uint)(((uint)(c.S0)) << 16);
                    goto L6;
                    L4:
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 25316);
                    if ((int)c.V0 <= 0)
                    {
                        c.S0 = 4;
                    }
                    else
                    {
                        c.S0 = 4;
                        c.V0 = 0x801D0000;
                        c.V0 = a.ReadU32(c.V0 + 17160);
                        c.V0 = c.V0 & 0x4000;
                        if (c.V0 == 0)
                        {
                            c.S0 = 5;
                        }
                        else
                        {
                            c.S0 = 5;
                            c.S0 = 6;
                        }
                    }
                }
                L5:
                c.A0 = (uint)(((uint)(c.S0)) << 16);
                L6:
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A0 = c.A1 + c.A0;
                c.RA = 0x801C5594;
                SetDopplegangerAnim_rbo5(c, m);
                c.V0 = 4;
                c.At = 0x801D0000;
                // Writes 4 to the halfword at 0x801D4332 after the animation call.
                a.WriteU16(c.At + 17202, (ushort)(c.V0 & 0xFFFF));
            }
            // V0 = 1 is returned both after the animation above and when func_us_801C5168 returned
            // 0.
            c.V0 = 1;
            L7:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        /// <summary>
        /// Calls DestroyEntity_rbo5 on the address 0x80076E98 (0x80070000 + 28312), then clears the
        /// halfword at 0x801D4386.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010FAF4_rbo5(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 28312;
            a.WriteU32(c.SP + 16, c.RA);
            c.RA = 0x801C55D4;
            DestroyEntity_rbo5(c, m);
            c.At = 0x801D0000;
            a.WriteU16(c.At + 17286, 0);
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Sets 0x80076304 = 1 and 0x80076306 = 3, then calls SetSpeedX_rbo5 with 0xFFFC8000. It
        /// zeroes the word at entity offset 12, selects animation 0xDB and spawns with A1 = 0 and
        /// A2 = 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C55EC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A0 = 0xFFFC0000;
            c.V0 = 1;
            c.At = 0x80070000;
            a.WriteU16(c.At + 25348, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 3;
            a.WriteU32(c.SP + 16, c.RA);
            c.At = 0x80070000;
            a.WriteU16(c.At + 25350, (ushort)(c.V0 & 0xFFFF));
            // 0xFFFC0000 | 0x8000 gives 0xFFFC8000, a negative argument read as signed 32-bit.
            c.A0 = c.A0 | 0x8000;
            c.RA = 0x801C5618;
            SetSpeedX_rbo5(c, m);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 0x3C48);
            c.A0 = 0xDB;
            // The entity pointer is read again from 0x8006C3B8 here and before the spawn, because
            // V0 and A0 are free to change across the calls in between.
            a.WriteU32(c.V0 + 12, 0);
            c.RA = 0x801C562C;
            SetDopplegangerAnim_rbo5(c, m);
            c.A1 = 0;
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.A2 = 0;
            c.RA = 0x801C5640;
            CreateEntFactoryFromEntity_rbo5(c, m);
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
