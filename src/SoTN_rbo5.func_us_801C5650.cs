using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static unsafe partial class SoTN_rbo5
    {
#if false // Left out of the build (see README): needs func_8010E570_rbo5, which nothing defines
        /// <summary>
        /// Picks the double's next action from the flag mask in A0, kept in S0. The checks run in a
        /// fixed priority. The first one that starts an action returns V0 = 1; otherwise V0 = 0.
        /// Bits 8, 32768, 65536, 128 and 512 only adjust the word at 0x80070000+25316 or run a
        /// direction check, then fall through to the later checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_us_801C5650(CpuContext c, IMemory m) 
        {
            var mem = (PSMemory)m;
            // S0 holds the mask across every call below, so it is saved together with RA. Both are
            // restored at l800.
            c.SP -= 64;
            mem.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            // Under bit 8, CheckMoveDirection_rbo5 runs only when the halfword at 0x801D0000+17286
            // is zero, and its result is not used here.
            c.V0 = c.S0 & 8;
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 60, c.RA);
            }
            else
            {
                mem.WriteU32(c.SP + 60, c.RA);
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU16(c.V0 + 17286);
                if (c.V0 != 0)
                {
                    c.V0 = c.S0 & 32768;
                    goto l341;
                }

                c.V0 = c.S0 & 32768;
                c.RA = 0x801C5684;
                CheckMoveDirection_rbo5(c, m);
            }
            c.V0 = c.S0 & 32768;
            l341:
            if (c.V0 == 0)
            {
                c.A0 = 458752;
            }
            else
            {
                c.A0 = 458752;
                c.V1 = 0x80070000;
                c.V1 = c.V1 + 25316;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = c.V0 + 11264;
                mem.WriteU32(c.V1, c.V0);
                // The step adds 11264 and caps the word at 458752. Example: 450000 + 11264 =
                // 461264, which is above 458752, so 458752 is stored.
                c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 65536;
                    goto l344;
                }

                c.V0 = 65536;
                mem.WriteU32(c.V1, c.A0);
            }
            c.V0 = 65536;
            l344:
            c.V0 = c.S0 & c.V0;
            if (c.V0 == 0)
            {
                c.V0 = c.S0 & 128;
            }
            else
            {
                c.V0 = c.S0 & 128;
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 25316;
                c.V1 = mem.ReadU32(c.A0);
                // V1 + 8191 < 32767, compared unsigned, holds only for V1 from -8191 to 24575.
                // Lower values wrap to a large unsigned number and fail. Example: -8192 + 8191 =
                // 0xFFFFFFFF, which is not below 32767.
                c.V0 = c.V1 + 8191;
                c.V0 = (uint)((c.V0 < 32767) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU16(c.V0 + 17284);
                    c.V0 = c.V0 & 32;
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x801D0000;
                        c.V0 = mem.ReadU32(c.V0 + 17160);
                        c.V0 = c.V0 & 64;
                        if (c.V0 == 0)
                        {
                            // Inside the window, and with bit 32 of 17284 and bit 64 of 17160 both
                            // clear, the step is the smaller 2252 with no cap.
                            c.V0 = c.V1 + 2252;
                        }
                        else 
                        {
                            c.V0 = c.V1 + 2252;
                            mem.WriteU32(c.A0, c.V0);
                            goto l349;
                        }
                    }
                }
                // Outside the window, or with either of those flags set, the full 11264 step with
                // the 458752 cap applies.
                c.V1 = 0x80070000;
                c.V1 = c.V1 + 25316;
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = 458752;
                c.V0 = c.V0 + 11264;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 & 128;
                    goto l350;
                }
                c.V0 = c.S0 & 128;
                mem.WriteU32(c.V1, c.A0);
                l349:
                c.V0 = c.S0 & 128;
            }
            l350:
            if (c.V0 == 0)
            {
                c.V0 = c.S0 & 512;
            }
            else
            {
                c.V0 = c.S0 & 512;
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 17216);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0)
                {
                    c.V1 = 0xFFFF0000;
                }
                else
                {
                    c.V1 = 0xFFFF0000;
                    c.A0 = 0x80070000;
                    c.A0 = c.A0 + 25316;
                    c.V0 = mem.ReadU32(c.A0);
                    // 0xFFFF0000 is -65536 as a signed value. Words below it are raised to -65536
                    // and larger ones are left alone. This applies only while bit 2 of the word at
                    // 0x801D0000+17216 is set.
                    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 & 512;
                        goto l355;
                    }
                    c.V0 = c.S0 & 512;
                    mem.WriteU32(c.A0, c.V1);
                }
                c.V0 = c.S0 & 512;
            }
            l355:
            if (c.V0 != 0)
            {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 25316;
                c.V1 = mem.ReadU32(c.A0);
                c.V0 = c.V1 + 8191;
                c.V0 = (uint)((c.V0 < 32767) ? 1 : 0);
                if (c.V0 == 0)
                {
                    // This uses the same -8191 to 24575 window as above. Inside it the step is
                    // 5632; outside it the step is 11264 with the 458752 cap.
                    c.V0 = c.V1 + 5632;
                }
                else 
                {
                    c.V0 = c.V1 + 5632;
                    mem.WriteU32(c.A0, c.V0);
                    goto l361;
                }
                c.V0 = c.V1 + 11264;
                mem.WriteU32(c.A0, c.V0);
                c.V1 = 458752;
                c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                if (c.V0 != 0)
                {
                    mem.WriteU32(c.A0, c.V1);
                }
            }
            l361:
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 + 25316);
            // Bit 1 is considered only when the word is zero or positive.
            if ((int)c.A0 < 0)
            {
                c.V0 = c.S0 & 1;
            }
            else
            {
                c.V0 = c.S0 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = 131072;
                }
                else 
                {
                    c.V0 = 131072;
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 17216);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        c.V1 = 0x801D0000;
                        c.V1 = mem.ReadU16(c.V1 + 17286);
                        // A zero halfword goes to l364. If its low 15 bits equal 255,
                        // func_8010E570(0) and func_8010FAF4 run. Any other nonzero value goes to
                        // l367.
                        if (c.V1 == 0)
                        {
                            c.V1 = c.V1 & 32767;
                            goto l364;
                        }

                        c.V1 = c.V1 & 32767;
                        c.V0 = 255;
                        if (c.V1 != c.V0)
                        {
                            goto l367;
                        }
                        c.A0 = 0;
                        c.RA = 0x801C5838;
                        func_8010E570_rbo5(c, m);
                        c.RA = 0x801C5840;
                        func_8010FAF4_rbo5(c, m);
                        // This point is also reached from the bit-16 branch at l364. Both paths
                        // share the indirect call with 1612 and return 1 without calling
                        // func_8010FAF4.
                        l803:
                        Interrupts.Poll(c, m);
                        c.V0 = 0x80040000;
                        // This is an indirect call through the function pointer stored at
                        // 0x80040000-14372. A0 is 1612 here and 1607 on the other paths.
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1612;
                        c.RA = 0x801C585C;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 1;
                        goto l800;
                        l367:
                        c.V0 = 393216;
                        // 393216 | 57344 = 450560. A0 still holds the word read at
                        // 0x80070000+25316, so this branch is taken only when that word is above
                        // 450560.
                        c.V0 = c.V0 | 57344;
                        c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.A0 = 1;
                        }
                        else 
                        {
                            c.A0 = 1;
                            c.A1 = 0;
                            c.RA = 0x801C5880;
                            func_8010E470_rbo5(c, m);
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 14372);
                            c.A0 = 1607;
                            c.RA = 0x801C5894;
                            Dispatcher.Call(c, m, c.V0);
                            c.A1 = 0;
                            c.A0 = 0x80070000;
                            c.A0 = mem.ReadU32(c.A0 - 15432);
                            c.A2 = 0;
                            c.RA = 0x801C58A8;
                            CreateEntFactoryFromEntity_rbo5(c, m);
                            goto l374;
                        }
                        c.V0 = 0x801D0000;
                        c.V0 = mem.ReadU16(c.V0 + 17284);
                        c.V0 = c.V0 & 16;
                        if (c.V0 != 0)
                        {
                            c.A0 = 1;
                            c.RA = 0x801C58D0;
                            Dispatcher.Call(c, m, 0x801C4DE4);
                        }
                        else 
                        {
                            c.A0 = 0;
                            c.RA = 0x801C58E0;
                            func_8010E570_rbo5(c, m);
                        }
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1612;
                        c.RA = 0x801C58F4;
                        Dispatcher.Call(c, m, c.V0);
                        l374:
                        c.RA = 0x801C58FC;
                        func_8010FAF4_rbo5(c, m);
                        c.V0 = 1;
                        goto l800;
                        l364:
                        c.V0 = 393216;
                        c.V0 = c.V0 | 57344;
                        c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 112;
                        }
                        else 
                        {
                            c.V0 = 112;
                            c.V1 = 0x80070000;
                            c.V1 = mem.ReadU16(c.V1 + 25350);
                            if (c.V1 == c.V0)
                            {
                                c.V0 = 5;
                            }
                            else 
                            {
                                c.V0 = 5;
                                c.V1 = 0x80070000;
                                c.V1 = mem.ReadU16(c.V1 + 25348);
                                if (c.V1 != c.V0)
                                {
                                    goto l386;
                                }
                            }
                            c.A1 = 0x80070000;
                            c.A1 = mem.ReadU32(c.A1 + 25312);
                            c.A0 = 3;
                            // Adding the sign bit before the arithmetic shift halves toward zero.
                            // Example: -5 gives (-5 + 1) >> 1 = -2, where a plain >> 1 would give
                            // -3.
                            c.V0 = c.A1 >> 31;
                            c.A1 = c.A1 + c.V0;
                            c.A1 = (uint)((int)c.A1 >> 1);
                            goto l388;
                            l386:
                            c.A0 = 1;
                            c.A1 = 0;
                            goto l388;
                        }
                        c.V0 = 0x801D0000;
                        c.V0 = mem.ReadU16(c.V0 + 17284);
                        c.V0 = c.V0 & 16;
                        if (c.V0 != 0)
                        {
                            c.A0 = 1;
                            c.RA = 0x801C5988;
                            Dispatcher.Call(c, m, 0x801C4DE4);
                            goto l803;
                        }

                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU32(c.V1 + 25312);
                        c.V0 = 131072;
                        // The word at 0x80070000+25312 is made absolute before it is compared with
                        // 131072, so both signs above 131072 take the 1607 path.
                        if ((int)c.V1 < 0)
                        {
                            c.V1 = 0x00000000 - c.V1;
                        }

                        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 14372);
                            c.A0 = 1607;
                            c.RA = 0x801C59C8;
                            Dispatcher.Call(c, m, c.V0);
                            c.A1 = 0;
                            c.A0 = 0x80070000;
                            c.A0 = mem.ReadU32(c.A0 - 15432);
                            c.A2 = 0;
                            c.RA = 0x801C59DC;
                            CreateEntFactoryFromEntity_rbo5(c, m);
                            c.A0 = 0x80070000;
                            c.A0 = mem.ReadU32(c.A0 + 25312);
                        }
                        else 
                        {
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32(c.V0 - 14372);
                            c.A0 = 1612;
                            c.RA = 0x801C5A00;
                            Dispatcher.Call(c, m, c.V0);
                            c.A0 = 0;
                        }
                        c.RA = 0x801C5A0C;
                        func_8010E570_rbo5(c, m);
                        c.V0 = 1;
                        goto l800;
                    }

                    c.V0 = 131072;
                }
                // Bit 131072 acts only while bit 1 of 17216 is set. It passes the word at 25312
                // unchanged to func_8010E470(3, ...). Otherwise control drops to the bit-4 check.
                c.V0 = c.S0 & c.V0;
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 & 4;
                    goto l399;
                }
                c.V0 = c.S0 & 4;
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 17216);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.A0 = 3;
                    goto l391;
                }

                c.A0 = 3;
                c.A1 = 0x80070000;
                c.A1 = mem.ReadU32(c.A1 + 25312);
                l388:
                c.RA = 0x801C5A4C;
                func_8010E470_rbo5(c, m);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1607;
                c.RA = 0x801C5A60;
                Dispatcher.Call(c, m, c.V0);
                c.A1 = 0;
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x801C5A74;
                CreateEntFactoryFromEntity_rbo5(c, m);
                c.V0 = 1;
                goto l800;
            }
            l391:
            c.V0 = c.S0 & 4;
            // Bit 4 runs func_us_801C4FDC only while bit 1 of 17216 is clear, which is the
            // opposite condition from bit 131072.
            l399:
            if (c.V0 == 0)
            {
                c.V0 = c.S0 & 4096;
            }
            else
            {
                c.V0 = c.S0 & 4096;
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 17216);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = c.S0 & 4096;
                }
                else 
                {
                    c.V0 = c.S0 & 4096;
                    c.RA = 0x801C5AA8;
                    func_us_801C4FDC(c, m);
                    c.V0 = 1;
                    goto l800;
                }
            }
            if (c.V0 != 0)
            {
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 17164);
                c.V0 = c.V0 & 160;
                if (c.V0 != 0)
                {
                    c.RA = 0x801C5AD8;
                    // A zero result from func_us_801C52F8 falls through to the remaining checks
                    // instead of returning.
                    func_us_801C52F8(c, m);
                    if (c.V0 != 0)
                    {
                        c.V0 = 1;
                        goto l800;
                    }
                    c.V0 = 1;
                }
            }
            c.V0 = 0x801D0000;
            // While bit 15 of the halfword at 0x801D0000+17286 is set, the bit 16, 32, 8192 and
            // 262144 checks are skipped and 0 is returned.
            c.V0 = mem.ReadU16(c.V0 + 17286);
            c.V0 = c.V0 & 32768;
            if (c.V0 != 0)
            {
                c.V0 = 0;
            }
            else
            {
                c.V0 = 0;
                // Bit 16 needs bit 64 of 17164.
                c.V0 = c.S0 & 16;
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 & 32;
                }
                else
                {
                    c.V0 = c.S0 & 32;
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 17164);
                    c.V0 = c.V0 & 64;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 & 32;
                    }
                    else
                    {
                        c.V0 = c.S0 & 32;
                        c.RA = 0x801C5B24;
                        func_us_801C4EE4(c, m);
                        c.V0 = 1;
                        goto l800;
                    }
                }
                // Bit 32 needs bit 64 of 17164 and bit 1 of 17284 clear.
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 & 8192;
                }
                else
                {
                    c.V0 = c.S0 & 8192;
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 17164);
                    c.V0 = c.V0 & 64;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 & 8192;
                    }
                    else
                    {
                        c.V0 = c.S0 & 8192;
                        c.V0 = 0x801D0000;
                        c.V0 = mem.ReadU16(c.V0 + 17284);
                        c.V0 = c.V0 & 1;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S0 & 8192;
                        }
                        else
                        {
                            c.V0 = c.S0 & 8192;
                            c.RA = 0x801C5B6C;
                            func_us_801C4F90(c, m);
                            c.V0 = 1;
                            goto l800;
                        }
                    }
                }
                // Bit 8192 needs bit 16384 of 17160 and calls func_8010E470(2, 0).
                if (c.V0 == 0)
                {
                    c.V0 = 262144;
                }
                else
                {
                    c.V0 = 262144;
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 17160);
                    c.V0 = c.V0 & 16384;
                    if (c.V0 == 0)
                    {
                        c.A0 = 2;
                    }
                    else 
                    {
                        c.A0 = 2;
                        c.A1 = 0;
                        c.RA = 0x801C5B9C;
                        func_8010E470_rbo5(c, m);
                        c.V0 = 1;
                        goto l800;
                    }
                    c.V0 = 262144;
                }
                c.V0 = c.S0 & c.V0;
                if (c.V0 == 0)
                {
                    c.V0 = 0;
                }
                else 
                {
                    c.V0 = 0;
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 17164);
                    c.V0 = c.V0 & 16;
                    if (c.V0 == 0)
                    {
                        c.V0 = 219;
                    }
                    else 
                    {
                        c.V0 = 219;
                        c.V1 = 0x80070000;
                        // If the byte at 0x80070000+25476 is 219, this ends with no action and
                        // returns 0.
                        c.V1 = mem.ReadU8(c.V1 + 25476);
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 0;
                            goto l800;
                        }

                        c.V0 = 0;
                        c.RA = 0x801C5BE8;
                        Dispatcher.Call(c, m, 0x801C55EC);
                        c.V0 = 1;
                        goto l800;
                    }
                    c.V0 = 0;
                }
            }
            l800:
            c.RA = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
            return;
        }
#endif
        /// <summary>
        /// Spawns up to two factories from the entity pointer at 0x80070000-15432. The first uses
        /// A1 = 0x170000 | 44 when the signed halfword at 0x801D0000+17186 is nonzero. The second
        /// uses 0x160000 | 44 when the halfword at 17184 is nonzero, always in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_80111CC0_rbo5(CpuContext c, IMemory m) 
        {
            var mem = (PSMemory)m;
            c.V0 = 0x801D0000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 17186);
            c.SP = c.SP - 24;
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 16, c.RA);
            }
            else
            {
                mem.WriteU32(c.SP + 16, c.RA);
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 15432);
                c.A1 = 1507328;
                c.A1 = c.A1 | 44;
                c.A2 = 0;
                c.RA = 0x801C5C2C;
                CreateEntFactoryFromEntity_rbo5(c, m);
            }
            c.V0 = 0x801D0000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 17184);
            if (c.V0 == 0)
            {
                c.A1 = 1441792;
            }
            else 
            {
                c.A1 = 1441792;
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 15432);
                c.A1 = c.A1 | 44;
                c.A2 = 0;
                c.RA = 0x801C5C54;
                CreateEntFactoryFromEntity_rbo5(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
#if false // Left out of the build (see README): needs func_8010E570_rbo5, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DopplegangerStepStand_rbo5(CpuContext c, IMemory m) 
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            // S0 starts as 3 and is replaced by the case chosen below. Its bits then pick
            // follow-up steps: 4 runs func_8010E570(0), 2 resets the animation, 1 runs the
            // direction check, and 8 runs func_8010FAF4. Bit 32768 records that a step ran.
            c.S0 = 3;
            // The mask is 0x40000 | 12316 = 274460, which enables bits 4, 8, 16, 4096, 8192 and
            // 262144 of func_us_801C5650. Bits 1, 32, 128, 512, 32768, 65536 and 131072 stay off.
            c.A0 = 262144;
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 17216);
            c.A0 = c.A0 | 12316;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            c.V0 = c.V0 & 32;
            // S1 is 1 when bit 32 of the word at 0x801D0000+17216 is set, else 0. It is passed
            // later to SetDopplegangerAnim_rbo5.
            c.S1 = (uint)(0 < c.V0 ? 1 : 0);
            c.RA = 0x801C5C94;
            func_us_801C5650(c, m);
            // A nonzero result means func_us_801C5650 started an action, so the whole stand
            // handling is skipped.
            if (c.V0 == 0)
            {
                c.A0 = 8192;
                c.RA = 0x801C5CA4;
                DecelerateX_rbo5(c, m);
                c.V1 = 0x80070000;
                // The halfword at 0x80070000+25350 selects the case: 1 goes to l318, 3 to l820, 64
                // to 66 to l320, and 81 to l330. Every other value keeps S0 = 3.
                c.V1 = mem.ReadU16(c.V1 + 25350);
                c.V0 = 3;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.V1 < (int)4) ? 1 : 0);
                    goto l820;
                }
                c.V0 = (uint)(((int)c.V1 < (int)4) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else 
                {
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.S0 & 4;
                        goto l318;
                    }
                    c.V0 = c.S0 & 4;
                    goto l848;
                }
                c.V0 = (uint)(((int)c.V1 < (int)64) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.S0 & 4;
                    goto l848;
                }
                c.V0 = c.S0 & 4;
                c.V0 = (uint)(((int)c.V1 < (int)67) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.A0 = 1;
                    goto l320;
                }
                c.A0 = 1;
                c.V0 = 81;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.S0 & 4;
                    goto l330;
                }
                c.V0 = c.S0 & 4;
                goto l848;
                l318:
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 17160);
                c.V0 = c.V0 & 4096;
                if (c.V0 != 0)
                {
                    c.S0 = 1;
                    goto l833;
                }

                c.S0 = 1;
                c.S0 = 5;
                goto l833;
                l820:
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 25384);
                c.V1 = (uint)((c.V0 < 4) ? 1 : 0);
                c.V0 = (uint)((c.V0 < 7) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.S0 = c.V1 ^ 1;
                }
                else 
                {
                    c.S0 = c.V1 ^ 1;
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386);
                    if ((int)c.V0 >= 0)
                    {
                        c.V0 = c.S0 & 4;
                        goto l848;
                    }
                    c.V0 = c.S0 & 4;
                }
                c.S0 = 7;
                goto l833;
                l320:
                c.A1 = 1;
                c.RA = 0x801C5D5C;
                func_us_801C4954(c, m);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 25384);
                c.V1 = 0x801D0000;
                c.V1 = mem.ReadU16(c.V1 + 17300);
                c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
                // S0 = 0 ends with no follow-up when 25384 is below the halfword at
                // 0x801D0000+17300. Otherwise bit 15 of 17286 is cleared and S0 is 27, or 15 when
                // 25386 is negative.
                if (c.V0 != 0)
                {
                    c.S0 = 0;
                    goto l833;
                }
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU16(c.V0 + 17286);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25386);
                c.V0 = c.V0 & 32767;
                c.At = 0x801D0000;
                mem.WriteU16(c.At + 17286, (ushort)c.V0);
                if ((int)c.V1 >= 0)
                {
                    c.S0 = 27;
                    goto l833;
                }
                c.S0 = 27;
                c.S0 = 15;
                goto l833;
                // Shifting the halfword to the top and then arithmetic-shifting by 31 gives all
                // ones when bit 15 is set. S0 is therefore 15 for a negative 25386 and 0
                // otherwise.
                l330:
                c.A1 = 1;
                c.RA = 0x801C5DB8;
                func_us_801C4954(c, m);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 25386);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 31);
                c.S0 = c.V0 & 15;
                l833:
                c.V0 = c.S0 & 4;
                l848:
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 & 2;
                }
                else
                {
                    c.V0 = c.S0 & 2;
                    c.A0 = 0;
                    c.RA = 0x801C5DE4;
                    func_8010E570_rbo5(c, m);
                    c.S0 = c.S0 | 32768;
                    c.V0 = c.S0 & 2;
                }
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 & 1;
                }
                else
                {
                    c.V0 = c.S0 & 1;
                    c.V0 = 0x801D0000;
                    c.V0 = mem.ReadU32(c.V0 + 17160);
                    c.V0 = c.V0 & 4096;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 & 1;
                    }
                    else 
                    {
                        c.V0 = c.S0 & 1;
                        c.V0 = 0x801D0000;
                        c.V0 = mem.ReadU16(c.V0 + 17288);
                        // The animation reset needs bit 4096 of 17160 set and the halfword at
                        // 17288 equal to zero. It also stores 1 at 0x80070000+25350, the halfword
                        // the case selection reads.
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S0 & 1;
                        }
                        else 
                        {
                            c.V0 = c.S0 & 1;
                            c.A0 = c.S1;
                            c.RA = 0x801C5E28;
                            SetDopplegangerAnim_rbo5(c, m);
                            c.V0 = 1;
                            c.At = 0x80070000;
                            mem.WriteU16(c.At + 25350, (ushort)c.V0);
                            c.S0 = c.S0 | 32768;
                            c.V0 = c.S0 & 1;
                        }
                    }
                }
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 & 32768;
                }
                else
                {
                    c.V0 = c.S0 & 32768;
                    c.RA = 0x801C5E4C;
                    CheckMoveDirection_rbo5(c, m);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 & 32768;
                    }
                    else 
                    {
                        c.V0 = c.S0 & 32768;
                        c.A0 = 0;
                        c.RA = 0x801C5E5C;
                        Dispatcher.Call(c, m, 0x801C4DE4);
                        c.S0 = c.S0 | 32768;
                        c.V0 = c.S0 & 32768;
                    }
                }
                // func_8010FAF4 runs only when bit 8 is set and an earlier step has set bit 32768.
                // Example: S0 = 27 has no bit 4, so the animation or direction step must fire
                // first.
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 & 8;
                    goto l856;
                }
                c.V0 = c.S0 & 8;
                if (c.V0 == 0)
                {
                    goto l856;
                }
                c.RA = 0x801C5E7C;
                func_8010FAF4_rbo5(c, m);
            }
            l856:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
#endif
#if false // Left out of the build (see README): needs func_8010E570_rbo5, which nothing defines
        /// <summary>
        /// Uses the same mask, 274460, as the stand step. If no action starts, the X speed is set
        /// and func_8010E570(0) runs when CheckMoveDirection_rbo5 returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DopplegangerStepWalk_rbo5(CpuContext c, IMemory m) 
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.RA);
            c.A0 = 262144;
            c.A0 = c.A0 | 12316;
            c.RA = 0x801C5EA8;
            func_us_801C5650(c, m);
            if (c.V0 != 0)
            {
                c.A0 = 65536;
            }
            else 
            {
                c.A0 = 65536;
                // 65536 | 32768 = 98304 is the speed passed to SetSpeedX_rbo5.
                c.A0 = c.A0 | 32768;
                c.RA = 0x801C5EB8;
                SetSpeedX_rbo5(c, m);
                c.RA = 0x801C5EC0;
                CheckMoveDirection_rbo5(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                    c.RA = 0x801C5ED0;
                    func_8010E570_rbo5(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }
#endif
    }
}
