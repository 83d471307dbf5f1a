using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
#if false // Left out of the build (see README): needs HandleSaveMenu, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80105428(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;

            // The 40-byte frame saves RA and S0..S3. Every path ends at L37 and restores them, so
            // no branch may return before that.
            c.SP = c.SP - 40;
            c.A0 = 0x100;
            memory.WriteU32(c.SP + 32, c.RA);
            memory.WriteU32(c.SP + 28, c.S3);
            memory.WriteU32(c.SP + 24, c.S2);
            memory.WriteU32(c.SP + 20, c.S1);
            memory.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x80105448;
            // The projection distance 0x100 and the offset (0x80, 79B8 + 0x80) are set on every
            // step before any state runs. A change to 79B8 therefore shows on the next step.
            SoTN_main.SetGeomScreen(c, m);
            c.A1 = 0x80130000;
            c.A1 = memory.ReadU32(c.A1 + 0x79B8);
            c.A0 = 0x80;
            c.A1 = c.A1 + 0x80;
            c.RA = 0x8010545C;
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = 0x80040000;
            // A nonzero word at 0x8003C730 is a one-shot request. It is cleared here and forces
            // state 7, with 7E4C = 6, EE4 = 0x100 and 0x8003C8B8 cleared, overriding whatever
            // state was stored.
            c.V0 = memory.ReadU32(c.V0 - 0x38D0);
            if (c.V0 == 0)
            {
                c.V0 = 6;
            }
            else
            {
                c.V0 = 6;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7E4C, c.V0);
                c.V0 = 0x100;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EE4, c.V0);
                c.V0 = 7;
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x3748, 0);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x79BC, c.V0);
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x38D0, 0);
            }
            c.V0 = 0x80130000;
            // func_80103ED4 runs on every step while 7E54 is nonzero. The menu paths set 7E54 to 1
            // or 2, and the L34 exits clear it.
            c.V0 = memory.ReadU32(c.V0 + 0x7E54);
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.RA = 0x801054BC;
                func_80103ED4(c, m);
                c.V0 = 1;
            }
            c.S2 = 0x80130000;
            c.S2 = c.S2 + 0x79CA;
            c.At = 0x80070000;
            // Written with 1 on every step, whichever branch ran above.
            memory.WriteU16(c.At + 0x2F9A, (ushort)c.V0);
            c.V0 = 0xD;
            c.S0 = 0x80130000;
            c.S0 = memory.ReadU32(c.S0 + 0x79BC);
            // S3 keeps the angle as it was on entry. Every exit path puts it back in V0, shifted
            // left 16, so the sound check at L37 can compare the old and new angle. S2 holds the
            // angle's address for the writes below.
            c.S3 = memory.ReadU16(c.S2);
            // Dispatches on the state word at 0x801379BC as a binary search. Handled states are
            // 0..10, 11 (sound check only), 12, 13 (falls past the search to the code after it),
            // 14, 0x20 and 0x30 (shared), 0x80, 0x81, 0x100, 0x101, 0x200..0x202 and 0x300..0x303.
            // Any other value, negatives included, goes to L35.
            if (c.S0 == c.V0)
            {
                c.V0 = (uint)((int)c.S0 < 0xE ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S0 < 0xE ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    if (c.S0 == c.V0)
                    {
                        c.V0 = (uint)((int)c.S0 < 7 ? 1 : 0);
                        goto L15;
                    }
                    c.V0 = (uint)((int)c.S0 < 7 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 2;
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.S0 == c.V0)
                        {
                            c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
                            goto L10;
                        }
                        c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            if (c.S0 == 0)
                            {
                                c.V0 = 1;
                                goto L0;
                            }
                            c.V0 = 1;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = c.S3 + 7;
                                goto L2;
                            }
                            c.V0 = c.S3 + 7;
                            c.A0 = 1;
                            goto L35;
                        }
                        c.V0 = 4;
                        if (c.S0 == c.V0)
                        {
                            c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                            goto L12;
                        }
                        c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            goto L11;
                        }
                        goto L13;
                    }
                    c.V0 = 9;
                    if (c.S0 == c.V0)
                    {
                        c.V0 = (uint)((int)c.S0 < 10 ? 1 : 0);
                        goto L27;
                    }
                    c.V0 = (uint)((int)c.S0 < 10 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 7;
                    }
                    else
                    {
                        c.V0 = 7;
                        if (c.S0 == c.V0)
                        {
                            c.V0 = 8;
                            goto L21;
                        }
                        c.V0 = 8;
                        if (c.S0 == c.V0)
                        {
                            c.A0 = 1;
                            goto L22;
                        }
                        c.A0 = 1;
                        goto L35;
                    }
                    c.V0 = 0xB;
                    if (c.S0 == c.V0)
                    {
                        // State 11 runs only the sound check; no code in this method moves it on.
                        c.V0 = (uint)((int)c.S0 < 0xC ? 1 : 0);
                        goto L36;
                    }
                    c.V0 = (uint)((int)c.S0 < 0xC ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A0 = 1;
                        goto L30;
                    }
                    c.A0 = 1;
                    goto L29;
                }
                // L7 stores S1 as the next state, so it relies on S1 still holding 0x101 when the
                // 0x81 path gets there.
                c.S1 = 0x101;
                if (c.S0 == c.S1)
                {
                    c.V0 = (uint)((int)c.S0 < 0x102 ? 1 : 0);
                    goto L9;
                }
                c.V0 = (uint)((int)c.S0 < 0x102 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x30;
                }
                else
                {
                    c.V0 = 0x30;
                    if (c.S0 == c.V0)
                    {
                        c.V0 = (uint)((int)c.S0 < 0x31 ? 1 : 0);
                        goto L34;
                    }
                    c.V0 = (uint)((int)c.S0 < 0x31 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xE;
                    }
                    else
                    {
                        c.V0 = 0xE;
                        if (c.S0 == c.V0)
                        {
                            c.V0 = 0x20;
                            goto L33;
                        }
                        c.V0 = 0x20;
                        if (c.S0 == c.V0)
                        {
                            c.A0 = 1;
                            goto L34;
                        }
                        c.A0 = 1;
                        goto L35;
                    }
                    c.V0 = 0x81;
                    if (c.S0 == c.V0)
                    {
                        c.V0 = (uint)((int)c.S0 < 0x82 ? 1 : 0);
                        goto L5;
                    }
                    c.V0 = (uint)((int)c.S0 < 0x82 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x80;
                    }
                    else
                    {
                        c.V0 = 0x80;
                        if (c.S0 == c.V0)
                        {
                            goto L4;
                        }
                        c.A0 = 1;
                        goto L35;
                    }
                    c.V0 = 0x100;
                    if (c.S0 == c.V0)
                    {
                        goto L8;
                    }
                    c.A0 = 1;
                    goto L35;
                }
                c.V0 = 0x300;
                if (c.S0 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < 0x301 ? 1 : 0);
                    goto L23;
                }
                c.V0 = (uint)((int)c.S0 < 0x301 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x201;
                }
                else
                {
                    c.V0 = 0x201;
                    if (c.S0 == c.V0)
                    {
                        c.V0 = (uint)((int)c.S0 < 0x202 ? 1 : 0);
                        goto L17;
                    }
                    c.V0 = (uint)((int)c.S0 < 0x202 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x200;
                    }
                    else
                    {
                        c.V0 = 0x200;
                        if (c.S0 == c.V0)
                        {
                            c.A0 = 1;
                            goto L16;
                        }
                        c.A0 = 1;
                        goto L35;
                    }
                    c.V0 = 0x202;
                    if (c.S0 == c.V0)
                    {
                        c.A0 = 1;
                        goto L18;
                    }
                    c.A0 = 1;
                    goto L35;
                }
                c.V0 = 0x302;
                if (c.S0 == c.V0)
                {
                    c.V0 = (uint)((int)c.S0 < 0x302 ? 1 : 0);
                    goto L25;
                }
                c.V0 = (uint)((int)c.S0 < 0x302 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x303;
                    goto L24;
                }
                c.V0 = 0x303;
                if (c.S0 == c.V0)
                {
                    c.A0 = 1;
                    goto L26;
                }
                c.A0 = 1;
                goto L35;
                L0:
                c.S1 = 0x80040000;
                c.S1 = memory.ReadU32(c.S1 - 0x373C);
                c.V0 = c.S3 + 6;
                // The low 7 bits of the counter at 0x8003C8C4 give a 128-step cycle, and the sound
                // plays when they are 0. Bit 0x40 mirrors the second half, so S0 runs 0..0x3F..0.
                c.S0 = c.S1 & 0x7F;
                if (c.S0 != 0)
                {
                    memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                }
                else
                {
                    memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                    c.A0 = 0x64D;
                    c.RA = 0x8010568C;
                    PlaySfx(c, m);
                }
                c.V0 = c.S1 & 0x40;
                if (c.V0 == 0)
                {
                    c.V0 = 0x7F;
                }
                else
                {
                    c.V0 = 0x7F;
                    c.S0 = c.V0 - c.S0;
                }
                // Near the ends of the cycle (S0 below 8) the value is S0*4 + 0xA0; otherwise it
                // is 0xC0. Example: S0 = 3 gives 0xAC. The result becomes EE4, the value the later
                // states start from.
                c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.S0 << 2;
                }
                else
                {
                    c.V0 = c.S0 << 2;
                    c.S0 = 0xC0;
                    goto L1;
                }
                c.S0 = c.V0 + 0xA0;
                L1:
                c.A0 = 0;
                c.A1 = c.S0;
                c.A2 = 0;
                c.RA = 0x801056C4;
                func_80104790(c, m);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EE4, c.S0);
                c.A0 = 0x60;
                c.A1 = 0xA0;
                c.RA = 0x801056D8;
                // Only a nonzero result from func_8010E334(0x60, 0xA0) leaves state 0. Before the
                // move, 0x80097924 and 0x8006C378 are copied to 7EF0 and 7EF4. The cancel paths
                // (L7, L9 and the 0x20 exit of L34) write them back.
                func_8010E334(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0x80090000;
                c.V0 = memory.ReadU32(c.V0 + 0x7924);
                c.V1 = 0x80070000;
                c.V1 = memory.ReadU32(c.V1 - 0x3C88);
                c.A0 = 0x80130000;
                c.A0 = memory.ReadU32(c.A0 + 0x7EE0);
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x3748, 0);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EF0, c.V0);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EF4, c.V1);
                if (c.A0 != 0)
                {
                    c.V0 = 0x10;
                }
                else
                {
                    c.V0 = 0x10;
                    c.At = 0x80090000;
                    memory.WriteU32(c.At + 0x78C4, 0);
                }
                c.A0 = 0x80090000;
                c.A0 = memory.ReadU32(c.A0 + 0x7BA4);
                c.A1 = 0x80090000;
                c.A1 = memory.ReadU32(c.A1 + 0x7BB4);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x79BC);
                c.At = 0x80140000;
                memory.WriteU32(c.At - 0x4A18, c.V0);
                c.V1 = c.V1 + 1;
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7BA0, c.A0);
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7BB0, c.A1);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x79BC, c.V1);
                c.V0 = c.S3 << 16;
                goto L37;
                L2:
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EE4);
                memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                // EE4 grows by 4 per step and stops once it is 0xC0 or more. From 0xBE it lands on
                // 0xC2, not 0xC0.
                c.V0 = (uint)((int)c.V1 < 0xC0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.V0 = c.V1 + 4;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7EE4, c.V0);
                }
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.A2 = 0;
                c.RA = 0x80105798;
                func_80104790(c, m);
                c.V0 = 0x80090000;
                c.V0 = memory.ReadU32(c.V0 + 0x74A0);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x79B8);
                // The target for 79B8 is 8 when bit 0x20 of 0x800974A0 is clear and 24 when it is
                // set ((0x20 >> 1) + 8). 79B8 rises only on steps where 0x8003C8C4 is nonzero.
                c.V0 = c.V0 & 0x20;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 = c.V0 + 8;
                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x80040000;
                    c.V0 = memory.ReadU32(c.V0 - 0x373C);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 + 1;
                    }
                    else
                    {
                        c.V0 = c.V1 + 1;
                        c.At = 0x80130000;
                        memory.WriteU32(c.At + 0x79B8, c.V0);
                    }
                }
                c.V1 = 0x80070000;
                // This reads the signed halfword at 0x800733DA. Below 0x7F it writes 0x2000 and
                // above 0x80 it writes 0x8000, both to 0x80072EF4, and sets 0x80072EFC to 1. Only
                // 0x7F and 0x80 go on to L3.
                c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x33DA);
                c.V0 = (uint)((int)c.V1 < 0x7F ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x2000;
                }
                else
                {
                    c.V0 = 0x2000;
                    c.V0 = (uint)((int)c.V1 < 0x81 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x8000;
                        goto L3;
                    }
                    c.V0 = 0x8000;
                }
                c.At = 0x80070000;
                memory.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 1;
                c.At = 0x80070000;
                memory.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = c.S3 << 16;
                goto L37;
                L3:
                c.V0 = 0x80090000;
                c.V0 = memory.ReadU32(c.V0 + 0x74A0);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x79B8);
                c.V0 = c.V0 & 0x20;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 = c.V0 + 8;
                // State 1 holds here until 79B8 equals its target exactly; until then only
                // func_80105408 runs.
                if (c.V1 != c.V0)
                {
                    goto L26;
                }
                c.RA = 0x80105848;
                func_80105408(c, m);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EE0);
                c.V0 = 8;
                c.At = 0x80130000;
                // EE8 starts at 8. Later states add its low halfword to the angle each step, and
                // the angle wraps in 16 bits.
                memory.WriteU32(c.At + 0x7EE8, c.V0);
                // A nonzero 7EE0 skips the menus and moves to state 2. Otherwise, a negative
                // 0x80097924 is cleared and the state goes to 0x100. If not, the state goes to
                // 0x80, or to 2 with 7E54 = 1 when 0x8006C378 is negative.
                if (c.V1 != 0)
                {
                    goto L31;
                }
                c.V0 = 0x80090000;
                c.V0 = memory.ReadU32(c.V0 + 0x7924);
                if ((int)c.V0 < 0)
                {
                    goto L6;
                }
                c.RA = 0x80105880;
                func_80102EB8(c, m);
                c.V1 = 0x80070000;
                c.V1 = memory.ReadU32(c.V1 - 0x3C88);
                c.V0 = 0x80;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x79BC, c.V0);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 1;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7E54, c.V0);
                c.V0 = 2;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x79BC, c.V0);
                c.V0 = c.S3 << 16;
                goto L37;
                L4:
                c.RA = 0x801058C4;
                func_80105408(c, m);
                c.A0 = 0;
                c.A2 = 0;
                c.V0 = memory.ReadU16(c.S2);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU16(c.V1 + 0x7EE8);
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                c.RA = 0x801058EC;
                func_80104790(c, m);
                c.A0 = 3;
                c.RA = 0x801058F4;
                // HandleSaveMenu returns zero while it is still running, and the state moves only
                // on a nonzero result. 7E6C then picks the branch: zero gives state 2 with 7E54 =
                // 2, nonzero gives state 0x81.
                HandleSaveMenu(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7E6C);
                if (c.V0 != 0)
                {
                    c.V0 = 2;
                }
                else
                {
                    c.V0 = 2;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7E54, c.V0);
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x79BC, c.V0);
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.RA = 0x80105930;
                func_80102EB8(c, m);
                goto L31;
                L5:
                c.RA = 0x80105940;
                func_80105408(c, m);
                c.A0 = 0;
                c.A2 = 0;
                c.V0 = memory.ReadU16(c.S2);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU16(c.V1 + 0x7EE8);
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                c.RA = 0x80105968;
                func_80104790(c, m);
                c.A0 = 4;
                c.RA = 0x80105970;
                HandleSaveMenu(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7E6C);
                // A nonzero 7E6C restores the 0x80097924/0x8006C378 pair from 7EF0/7EF4 and moves
                // to 0x101. Zero clears 0x80097924 and moves to 0x100.
                if (c.V0 != 0)
                {
                    goto L7;
                }
                L6:
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7924, 0);
                c.RA = 0x8010599C;
                func_80102EB8(c, m);
                c.V0 = 0x100;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x79BC, c.V0);
                c.V0 = c.S3 << 16;
                goto L37;
                L7:
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EF0);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EF4);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x79BC, c.S1);
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7924, c.V0);
                c.At = 0x80070000;
                memory.WriteU32(c.At - 0x3C88, c.V1);
                c.V0 = c.S3 << 16;
                goto L37;
                L8:
                c.RA = 0x801059E8;
                func_80105408(c, m);
                c.A0 = 0;
                c.A2 = 0;
                c.V0 = memory.ReadU16(c.S2);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU16(c.V1 + 0x7EE8);
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                c.RA = 0x80105A10;
                func_80104790(c, m);
                c.A0 = 1;
                c.RA = 0x80105A18;
                HandleSaveMenu(c, m);
                // A result of 0 stays in state 0x100, 2 moves to 0x101, and any other value moves
                // to state 2 with 7E54 = 1.
                c.V1 = c.V0;
                if (c.V1 == 0)
                {
                    c.A0 = 2;
                    goto L36;
                }
                c.A0 = 2;
                if (c.V1 == c.A0)
                {
                    c.V0 = 1;
                    goto L31;
                }
                c.V0 = 1;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7E54, c.V0);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x79BC, c.A0);
                c.V0 = c.S3 << 16;
                goto L37;
                L9:
                c.A0 = 0;
                c.A2 = 0;
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU16(c.V0 + 0x7EE8);
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.V0 = c.S3 + c.V0;
                memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                c.RA = 0x80105A68;
                func_80104790(c, m);
                c.V0 = 0x80090000;
                c.V0 = memory.ReadU16(c.V0 + 0x7490);
                // If any of bits 0x50 of the halfword at 0x80097490 are set, the saved pair is
                // restored and the state stays at 0x101. Otherwise the state returns to 0, with
                // 0x8003C8B8 and 0x800978C4 set to 1.
                c.V0 = c.V0 & 0x50;
                if (c.V0 == 0)
                {
                    c.V1 = 1;
                }
                else
                {
                    c.V1 = 1;
                    c.V0 = 0x80130000;
                    c.V0 = memory.ReadU32(c.V0 + 0x7EF0);
                    c.A0 = 0x80130000;
                    c.A0 = memory.ReadU32(c.A0 + 0x7EF4);
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EF4, 0);
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EFC, c.V1);
                    c.At = 0x80090000;
                    memory.WriteU32(c.At + 0x7924, c.V0);
                    c.At = 0x80070000;
                    memory.WriteU32(c.At - 0x3C88, c.A0);
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = 1;
                c.At = 0x80040000;
                memory.WriteU32(c.At - 0x3748, c.V0);
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x78C4, c.V0);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x79BC, 0);
                c.V0 = c.S3 << 16;
                goto L37;
                L10:
                c.RA = 0x80105AE4;
                func_80105408(c, m);
                c.V0 = memory.ReadU16(c.S2);
                c.A0 = 0x80130000;
                c.A0 = memory.ReadU16(c.A0 + 0x7EE8);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EE4);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 + 4;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EE4, c.V1);
                // EE4 climbs by 4 and is pinned at 0x100, and state 2 goes no further until it
                // sits there.
                c.V1 = (uint)((int)c.V1 < 0x101 ? 1 : 0);
                if (c.V1 != 0)
                {
                    memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                }
                else
                {
                    memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x100;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7EE4, c.V0);
                }
                c.A0 = 0;
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.A2 = 0;
                c.RA = 0x80105B34;
                func_80104790(c, m);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EE4);
                c.V0 = 0x100;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7E4C);
                // While 7E4C is below 4 and 7EE0 is zero, the step EE8 grows by 1 up to 0x80 and
                // the state holds. 7E4C of 4 or more, or a nonzero 7EE0, moves to state 3.
                c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L31;
                }
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EE0);
                if (c.V0 != 0)
                {
                    goto L31;
                }
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EE8);
                c.V0 = c.V0 + 1;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EE8, c.V0);
                c.V0 = (uint)((int)c.V0 < 0x81 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0x80;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EE8, c.V0);
                c.V0 = c.S3 << 16;
                goto L37;
                L11:
                c.RA = 0x80105BB4;
                func_80105408(c, m);
                c.A1 = 0x80130000;
                c.A1 = c.A1 + 0x79CA;
                c.V1 = memory.ReadU16(c.A1);
                c.A0 = 0x80130000;
                c.A0 = memory.ReadU16(c.A0 + 0x7EE8);
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EE8);
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V0 + 1;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EE8, c.V0);
                // EE8 rises by 1 to a cap of 0x80. Reaching the cap clears EEC and moves to state
                // 4.
                c.V0 = (uint)((int)c.V0 < 0x81 ? 1 : 0);
                if (c.V0 != 0)
                {
                    memory.WriteU16(c.A1, (ushort)(c.V1 & 0xFFFF));
                }
                else
                {
                    memory.WriteU16(c.A1, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = 0x80;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7EE8, c.V0);
                }
                c.A0 = 0;
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.A2 = 0;
                c.RA = 0x80105C0C;
                func_80104790(c, m);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EE8);
                c.V0 = 0x80;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x79BC);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EEC, 0);
                c.V0 = c.V0 + 1;
                goto L32;
                L12:
                c.RA = 0x80105C40;
                func_80105408(c, m);
                c.V0 = memory.ReadU16(c.S2);
                c.A0 = 0x80130000;
                c.A0 = memory.ReadU16(c.A0 + 0x7EE8);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EEC);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 + 2;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EEC, c.V1);
                // EEC rises by 2 and is clamped to 0x7F. From 0x7E it reaches 0x80 and is pulled
                // back to 0x7F.
                c.V1 = (uint)((int)c.V1 < 0x80 ? 1 : 0);
                if (c.V1 != 0)
                {
                    memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                }
                else
                {
                    memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x7F;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7EEC, c.V0);
                }
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.A2 = 0x80130000;
                c.A2 = memory.ReadU32(c.A2 + 0x7EEC);
                c.A0 = 0;
                c.RA = 0x80105C94;
                func_80104790(c, m);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EEC);
                c.V0 = (uint)((int)c.V1 < 0x10 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x7F;
                }
                else
                {
                    c.V0 = 0x7F;
                    // From EEC 0x10 upward, func_80105078 gets (EEC - 0x10) * 16, capped at 0x100.
                    // EEC 0x18 gives 0x80; EEC 0x20 and above gives 0x100.
                    c.V0 = c.V1 - 0x10;
                    c.S0 = c.V0 << 4;
                    c.V0 = (uint)((int)c.S0 < 0x101 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                    }
                    else
                    {
                        c.A0 = c.S0;
                        c.S0 = 0x100;
                        c.A0 = c.S0;
                    }
                    c.A1 = 0;
                    c.RA = 0x80105CD0;
                    func_80105078(c, m);
                    c.V1 = 0x80130000;
                    c.V1 = memory.ReadU32(c.V1 + 0x7EEC);
                    c.V0 = 0x7F;
                }
                if (c.V1 != c.V0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7E4C);
                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x80130000;
                    c.V0 = memory.ReadU32(c.V0 + 0x7EE0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S3 << 16;
                        goto L37;
                    }
                    c.V0 = c.S3 << 16;
                }
                // State 4 ends only when three things hold: EEC is at 0x7F, either 7E4C is 6 or
                // more or 7EE0 is nonzero, and the angle mod 0x1000 lies in 0x100..0x17F. The
                // unsigned subtract makes the range one compare, because lower angles wrap to
                // large values.
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU16(c.V0 + 0x79CA);
                c.V0 = c.V0 & 0xFFF;
                c.V0 = c.V0 - 0x100;
                c.V0 = (uint)(c.V0 < 0x80 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                goto L31;
                L13:
                c.RA = 0x80105D40;
                func_80105408(c, m);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EE8);
                // Above 0x40 the step EE8 drops by 1 per call. At 0x40 or less it becomes the
                // remaining distance to 0x800 divided by 16, but only once angle & 0x7FF is 0x400
                // or more. Example: 0x700 gives (0x800 - 0x700) / 16 = 0x10. Below 0x400, EE8 is
                // left alone.
                c.V0 = (uint)((int)c.V1 < 0x41 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 - 1;
                }
                else
                {
                    c.V0 = c.V1 - 1;
                    c.V0 = memory.ReadU16(c.S2);
                    c.V1 = c.V0 & 0x7FF;
                    c.V0 = (uint)((int)c.V1 < 0x400 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x800;
                        goto L14;
                    }
                    c.V0 = 0x800;
                    c.V0 = c.V0 - c.V1;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 0xF;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                }
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EE8, c.V0);
                L14:
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EE8);
                // The step never goes below 0x10, so the angle keeps moving until it reaches the
                // stop window tested below.
                c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x10;
                }
                else
                {
                    c.V0 = 0x10;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7EE8, c.V0);
                }
                c.A1 = 0x80130000;
                c.A1 = c.A1 + 0x79CA;
                c.V0 = memory.ReadU16(c.A1);
                c.A0 = 0x80130000;
                c.A0 = memory.ReadU16(c.A0 + 0x7EE8);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EEC);
                c.V0 = c.V0 + c.A0;
                // EEC falls by 2 per step, floored at 0.
                c.V1 = c.V1 - 2;
                memory.WriteU16(c.A1, (ushort)(c.V0 & 0xFFFF));
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EEC, c.V1);
                if ((int)c.V1 < 0)
                {
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7EEC, 0);
                }
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.A2 = 0x80130000;
                c.A2 = memory.ReadU32(c.A2 + 0x7EEC);
                c.A0 = 1;
                c.RA = 0x80105E04;
                func_80104790(c, m);
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EEC);
                // func_80105078 gets EE4 while EEC is nonzero, and 0 once it has run down.
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.A0 = 0x80130000;
                    c.A0 = memory.ReadU32(c.A0 + 0x7EE4);
                }
                c.A1 = 0;
                c.RA = 0x80105E28;
                func_80105078(c, m);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EE8);
                c.V0 = 0x10;
                // State 5 ends only when the step sits at its floor of 0x10 and angle & 0x7FF is
                // 0x7F0 or more.
                if (c.V1 != c.V0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V1 = 0x80130000;
                c.V1 = c.V1 + 0x79CA;
                c.V0 = memory.ReadU16(c.V1);
                c.V0 = c.V0 & 0x7FF;
                c.V0 = (uint)((int)c.V0 < 0x7F0 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.A0 = 1;
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.A2 = 0;
                // The angle snaps to 0 here, so L37 compares the entry angle with 0 while the
                // state already reads 6. An entry angle of 0x7F5 counts as a crossing.
                memory.WriteU16(c.V1, 0);
                c.RA = 0x80105E74;
                func_80104790(c, m);
                c.A0 = 0x4020;
                c.RA = 0x80105E7C;
                func_800EA5E4(c, m);
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EE0);
                if (c.V0 != 0)
                {
                    goto L31;
                }
                c.RA = 0x80105E98;
                func_80102EB8(c, m);
                goto L31;
                L15:
                c.RA = 0x80105EA8;
                func_80105408(c, m);
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EE0);
                // A nonzero 7EE0 bypasses the menu: fade mode 5 is set and the state goes to
                // 0x300.
                if (c.V0 != 0)
                {
                    c.A0 = 5;
                    c.RA = 0x80105EC4;
                    SetFadeMode(c, m);
                    c.V0 = 0x300;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x79BC, c.V0);
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7E4C);
                c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.A0 = 0;
                c.RA = 0x80105EF8;
                HandleSaveMenu(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = 9;
                    goto L36;
                }
                c.V0 = 9;
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7E4C);
                // Once HandleSaveMenu(0) finishes, 7E4C of 9 goes to state 0x200. Exactly 6 (S0
                // still holds this state, 6) goes to 7. Any other value stores -1 in 0x80097924
                // and goes to 0x20 via L19.
                if (c.V1 == c.V0)
                {
                    c.RA = 0x80105F1C;
                    func_80102EB8(c, m);
                    c.V0 = 0x200;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x79BC, c.V0);
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                if (c.V1 != c.S0)
                {
                    c.V0 = 0xFFFFFFFF;
                    goto L19;
                }
                c.V0 = 0xFFFFFFFF;
                goto L31;
                L16:
                c.RA = 0x80105F48;
                func_80105408(c, m);
                c.A0 = 2;
                c.RA = 0x80105F50;
                HandleSaveMenu(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7E6C);
                // A nonzero 7E6C takes the same -1 / state 0x20 exit. Otherwise 0x8006C378 is set
                // to -1, sound 0x633 plays, the value in 0x80097924 is passed to
                // MemCardSetPort_dra, and the state moves to 0x201.
                if (c.V0 != 0)
                {
                    c.V0 = 0xFFFFFFFF;
                    goto L19;
                }
                c.V0 = 0xFFFFFFFF;
                c.At = 0x80070000;
                memory.WriteU32(c.At - 0x3C88, c.V0);
                c.A0 = 0x633;
                c.RA = 0x80105F7C;
                PlaySfx(c, m);
                c.A0 = 0x80090000;
                c.A0 = memory.ReadU32(c.A0 + 0x7924);
                c.RA = 0x80105F8C;
                MemCardSetPort_dra(c, m);
                goto L31;
                L17:
                c.RA = 0x80105F9C;
                func_80105408(c, m);
                c.RA = 0x80105FA4;
                MemCardInitAndFormat_dra(c, m);
                // A result of 1 goes to state 0x30 with EEC = 0x60. -1 sets 7E4C to 0xB and moves
                // to 0x202. Any other value keeps polling in 0x201.
                c.V1 = c.V0;
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    c.V0 = 0xFFFFFFFF;
                }
                else
                {
                    c.V0 = 0xFFFFFFFF;
                    c.V0 = 0x30;
                    goto L20;
                }
                if (c.V1 != c.V0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0xB;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7E4C, c.V0);
                c.RA = 0x80105FD8;
                func_80102EB8(c, m);
                goto L31;
                L18:
                c.RA = 0x80105FE8;
                func_80105408(c, m);
                c.A0 = 0;
                c.RA = 0x80105FF0;
                HandleSaveMenu(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = 0xFFFFFFFF;
                    goto L36;
                }
                c.V0 = 0xFFFFFFFF;
                L19:
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7924, c.V0);
                c.V0 = 0x20;
                L20:
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x79BC, c.V0);
                c.V0 = 0x60;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EEC, c.V0);
                c.V0 = c.S3 << 16;
                goto L37;
                L21:
                c.RA = 0x80106028;
                func_80105408(c, m);
                c.A0 = 1;
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.A2 = 0;
                c.RA = 0x8010603C;
                func_80104790(c, m);
                goto L31;
                L22:
                c.RA = 0x8010604C;
                func_80105408(c, m);
                c.V0 = memory.ReadU16(c.S2);
                c.A0 = 0x80130000;
                c.A0 = memory.ReadU16(c.A0 + 0x7EE8);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EE8);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 + 2;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EE8, c.V1);
                // EE8 rises by 2, capped at 0x40. At the cap EEC is cleared and the state moves to
                // 9.
                c.V1 = (uint)((int)c.V1 < 0x41 ? 1 : 0);
                if (c.V1 != 0)
                {
                    memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                }
                else
                {
                    memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x40;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7EE8, c.V0);
                }
                c.A0 = 1;
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.A2 = 0;
                c.RA = 0x8010609C;
                func_80104790(c, m);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EE8);
                c.V0 = 0x40;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x79BC);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EEC, 0);
                c.V0 = c.V0 + 1;
                goto L32;
                L23:
                c.RA = 0x801060D0;
                func_80105408(c, m);
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EE0);
                // While 7EE0 is zero, state 0x300 does nothing beyond func_80105408. It moves to
                // 0x301 when func_801025F4 returns nonzero.
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.RA = 0x801060EC;
                func_801025F4(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                goto L31;
                L24:
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EE0);
                // With 7EE0 nonzero, state 0x301 moves to 0x302. With 7EE0 zero it falls into the
                // 0x302 body below without changing state.
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 + 1;
                }
                else
                {
                    c.V0 = c.S0 + 1;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x79BC, c.V0);
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                L25:
                c.RA = 0x80106128;
                // State 0x302 sets 0x80097C98 to 1 on every step and does not change the state.
                func_80105408(c, m);
                c.V0 = 1;
                c.At = 0x80090000;
                memory.WriteU32(c.At + 0x7C98, c.V0);
                c.V0 = c.S3 << 16;
                goto L37;
                L26:
                c.RA = 0x80106144;
                func_80105408(c, m);
                c.V0 = c.S3 << 16;
                goto L37;
                L27:
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU16(c.V0 + 0x7EE8);
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EEC);
                c.V0 = c.S3 + c.V0;
                c.V1 = c.V1 + 1;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EEC, c.V1);
                // EEC counts up by 1 to 0x7F. Below 0x40, func_80105078 gets EEC*2 + 0x80 (EEC
                // 0x20 gives 0xC0) and func_80105408 runs. From 0x40 on it gets 0, and 0x8003C8B8
                // and 0x800978C4 are set to 1. At 0x7F EEC is cleared and the state moves to 10.
                c.V1 = (uint)((int)c.V1 < 0x80 ? 1 : 0);
                if (c.V1 != 0)
                {
                    memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                }
                else
                {
                    memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x7F;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7EEC, c.V0);
                }
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
                c.A2 = 0x80130000;
                c.A2 = memory.ReadU32(c.A2 + 0x7EEC);
                c.A0 = 2;
                c.RA = 0x8010619C;
                func_80104790(c, m);
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EEC);
                c.V0 = (uint)((int)c.A1 < 0x40 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A1 = c.A1 << 1;
                }
                else
                {
                    c.A1 = c.A1 << 1;
                    c.A0 = 0x80130000;
                    c.A0 = memory.ReadU32(c.A0 + 0x7EE4);
                    c.A1 = 0;
                    c.RA = 0x801061C4;
                    func_80105078(c, m);
                    c.V0 = 1;
                    c.At = 0x80040000;
                    memory.WriteU32(c.At - 0x3748, c.V0);
                    c.At = 0x80090000;
                    memory.WriteU32(c.At + 0x78C4, c.V0);
                    goto L28;
                }
                c.A0 = 0x80130000;
                c.A0 = memory.ReadU32(c.A0 + 0x7EE4);
                c.A1 = c.A1 + 0x80;
                c.RA = 0x801061F0;
                func_80105078(c, m);
                c.RA = 0x801061F8;
                func_80105408(c, m);
                L28:
                c.V1 = 0x80130000;
                c.V1 = memory.ReadU32(c.V1 + 0x7EEC);
                c.V0 = 0x7F;
                if (c.V1 != c.V0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x79BC);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EEC, 0);
                c.V0 = c.V0 + 1;
                goto L32;
                L29:
                c.A1 = 0x80130000;
                c.A1 = c.A1 + 0x79CA;
                c.V1 = memory.ReadU16(c.A1);
                c.A0 = 0x80130000;
                c.A0 = memory.ReadU16(c.A0 + 0x7EE8);
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EEC);
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V0 + 1;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EEC, c.V0);
                // EEC counts up to a cap of 0x22 and is passed on to func_80105078. This state
                // moves to 11 only when EE8 is zero, and nothing in it changes EE8.
                c.V0 = (uint)((int)c.V0 < 0x23 ? 1 : 0);
                if (c.V0 != 0)
                {
                    memory.WriteU16(c.A1, (ushort)(c.V1 & 0xFFFF));
                }
                else
                {
                    memory.WriteU16(c.A1, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = 0x22;
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7EEC, c.V0);
                }
                c.A0 = 0x80130000;
                c.A0 = memory.ReadU32(c.A0 + 0x7EE4);
                c.A1 = 0x80130000;
                c.A1 = memory.ReadU32(c.A1 + 0x7EEC);
                c.RA = 0x80106280;
                func_80105078(c, m);
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x7EE8);
                if (c.V0 != 0)
                {
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
                c.V0 = c.S3 << 16;
                goto L31;
                L30:
                c.A1 = 0x180;
                c.V0 = 0x180;
                memory.WriteU16(c.S2, 0);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EE4, c.V0);
                c.A2 = 0;
                c.RA = 0x801062B8;
                func_80104790(c, m);
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x79BC);
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EEC, 0);
                c.V0 = c.V0 + 1;
                goto L32;
            }
            // State 13 reaches this code by falling out of the dispatch. Each step adds 9 to the
            // entry angle and 1 to EEC. When EEC reaches 0x60 the state moves to 14.
            c.A0 = 3;
            c.A1 = 0x80130000;
            c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
            c.A2 = 0x80130000;
            c.A2 = memory.ReadU32(c.A2 + 0x7EEC);
            c.V0 = c.S3 + 9;
            memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x801062F0;
            func_80104790(c, m);
            c.V0 = 0x80130000;
            c.V0 = memory.ReadU32(c.V0 + 0x7EEC);
            c.V1 = 0x60;
            c.V0 = c.V0 + 1;
            c.At = 0x80130000;
            memory.WriteU32(c.At + 0x7EEC, c.V0);
            if (c.V0 != c.V1)
            {
                c.V0 = c.S3 << 16;
                goto L37;
            }
            c.V0 = c.S3 << 16;
            L31:
            c.V0 = 0x80130000;
            c.V0 = memory.ReadU32(c.V0 + 0x79BC);
            c.V0 = c.V0 + 1;
            L32:
            c.At = 0x80130000;
            memory.WriteU32(c.At + 0x79BC, c.V0);
            c.V0 = c.S3 << 16;
            goto L37;
            L33:
            c.A0 = 3;
            c.A1 = 0x80130000;
            c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
            c.A2 = 0x80130000;
            c.A2 = memory.ReadU32(c.A2 + 0x7EEC);
            c.V0 = c.S3 + 9;
            memory.WriteU16(c.S2, (ushort)(c.V0 & 0xFFFF));
            c.RA = 0x80106350;
            func_80104790(c, m);
            c.V0 = 0x80130000;
            c.V0 = memory.ReadU32(c.V0 + 0x7EEC);
            c.V0 = c.V0 - 1;
            c.At = 0x80130000;
            memory.WriteU32(c.At + 0x7EEC, c.V0);
            if (c.V0 != 0)
            {
                c.V0 = c.S3 << 16;
                goto L37;
            }
            c.V0 = c.S3 << 16;
            c.V0 = 0x80130000;
            c.V0 = memory.ReadU32(c.V0 + 0x79BC);
            c.V0 = c.V0 - 1;
            c.At = 0x80130000;
            memory.WriteU32(c.At + 0x79BC, c.V0);
            c.V0 = c.S3 << 16;
            goto L37;
            L34:
            c.V1 = 0x80130000;
            c.V1 = memory.ReadU32(c.V1 + 0x79BC);
            c.V0 = 0x30;
            // States 0x20 and 0x30 share this path. func_80105408 runs on every step in 0x30, but
            // in 0x20 only while EEC is above 0x30.
            if (c.V1 == c.V0)
            {
                c.RA = 0x801063AC;
                func_80105408(c, m);
            }
            c.V0 = 0x80130000;
            c.V0 = memory.ReadU32(c.V0 + 0x7EEC);
            c.V0 = (uint)((int)c.V0 < 0x31 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.RA = 0x801063CC;
                func_80105408(c, m);
            }
            c.V0 = 0x80130000;
            c.V0 = c.V0 + 0x79CA;
            c.V1 = memory.ReadU16(c.V0);
            c.A0 = 0x80130000;
            c.A0 = memory.ReadU32(c.A0 + 0x7EE4);
            c.V1 = c.V1 + 6;
            memory.WriteU16(c.V0, (ushort)(c.V1 & 0xFFFF));
            // While EE4 is above 0xC0 it drops by 2, so it ends at 0xC0 or 0xBF depending on
            // parity.
            c.V0 = (uint)((int)c.A0 < 0xC1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A0 - 2;
            }
            else
            {
                c.V0 = c.A0 - 2;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7EE4, c.V0);
            }
            c.A1 = 0x80130000;
            c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
            c.A2 = 0x80130000;
            c.A2 = memory.ReadU32(c.A2 + 0x7EEC);
            c.A0 = 3;
            c.RA = 0x80106414;
            func_80104790(c, m);
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 0x2EFC;
            c.V0 = 0x80130000;
            c.V0 = memory.ReadU32(c.V0 + 0x7EEC);
            c.V1 = memory.ReadU32(c.A1);
            c.A0 = c.V0 - 2;
            c.At = 0x80130000;
            memory.WriteU32(c.At + 0x7EEC, c.A0);
            // If 0x80072EFC is zero and bits 0x50 of 0x80097490 are set, 0x80072EF4 is cleared and
            // 0x80072EFC is set to 1. That step ends without the transition below even when EEC
            // has run out; EEC is floored at 0.
            if (c.V1 == 0)
            {
                c.V0 = 0x80090000;
                c.V0 = memory.ReadU16(c.V0 + 0x7490);
                c.V0 = c.V0 & 0x50;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.At = 0x80070000;
                    memory.WriteU32(c.At + 0x2EF4, 0);
                    if ((int)c.A0 > 0)
                    {
                        memory.WriteU32(c.A1, c.V0);
                        goto L36;
                    }
                    memory.WriteU32(c.A1, c.V0);
                    c.At = 0x80130000;
                    memory.WriteU32(c.At + 0x7EEC, 0);
                    c.V0 = c.S3 << 16;
                    goto L37;
                }
            }
            c.V0 = 0x80130000;
            c.V0 = memory.ReadU32(c.V0 + 0x7EEC);
            if ((int)c.V0 > 0)
            {
                c.V0 = c.S3 << 16;
                goto L37;
            }
            c.V0 = c.S3 << 16;
            c.V1 = 0x80130000;
            c.V1 = memory.ReadU32(c.V1 + 0x79BC);
            c.V0 = 0x30;
            // When EEC reaches 0, state 0x30 clears 7E54, calls func_80103EAC and goes to 1. State
            // 0x20 also restores the saved pair from 7EF0/7EF4, then goes to 0 with 0x8003C8B8 and
            // 0x800978C4 set to 1.
            if (c.V1 == c.V0)
            {
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x7E54, 0);
                c.RA = 0x801064AC;
                func_80103EAC(c, m);
                c.V0 = 1;
                c.At = 0x80130000;
                memory.WriteU32(c.At + 0x79BC, c.V0);
                c.V0 = c.S3 << 16;
                goto L37;
            }
            c.V0 = 0x80130000;
            c.V0 = memory.ReadU32(c.V0 + 0x7EF0);
            c.V1 = 0x80130000;
            c.V1 = memory.ReadU32(c.V1 + 0x7EF4);
            c.At = 0x80130000;
            memory.WriteU32(c.At + 0x7E54, 0);
            c.At = 0x80090000;
            memory.WriteU32(c.At + 0x7924, c.V0);
            c.At = 0x80070000;
            memory.WriteU32(c.At - 0x3C88, c.V1);
            c.RA = 0x801064F0;
            func_80103EAC(c, m);
            c.V0 = 1;
            c.At = 0x80130000;
            memory.WriteU32(c.At + 0x79BC, 0);
            c.At = 0x80040000;
            memory.WriteU32(c.At - 0x3748, c.V0);
            c.At = 0x80090000;
            memory.WriteU32(c.At + 0x78C4, c.V0);
            c.V0 = c.S3 << 16;
            goto L37;
            L35:
            c.A1 = 0x80130000;
            c.A1 = memory.ReadU32(c.A1 + 0x7EE4);
            c.A2 = 0;
            c.RA = 0x80106524;
            func_80104790(c, m);
            L36:
            c.V0 = c.S3 << 16;
            L37:
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0x80130000;
            c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x79CA);
            c.V0 = c.V0 + 0x400;
            c.V1 = c.V1 + 0x400;
            c.V0 = c.V0 ^ c.V1;
            c.V0 = c.V0 & 0x800;
            if (c.V0 != 0)
            {
                // The state read here is the one this step has already written, so a step that
                // moves into or out of states 3..9 is judged by its new state. The unsigned
                // subtract turns "state between 3 and 9" into one compare: state 2 becomes
                // 0xFFFFFFFF and fails.
                c.V0 = 0x80130000;
                c.V0 = memory.ReadU32(c.V0 + 0x79BC);
                c.V0 = c.V0 - 3;
                c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 0x6E0;
                    c.RA = 0x80106570;
                    PlaySfx(c, m);
                }
            }
            c.RA = memory.ReadU32(c.SP + 32);
            c.S3 = memory.ReadU32(c.SP + 28);
            c.S2 = memory.ReadU32(c.SP + 24);
            c.S1 = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
#endif
    }
}
