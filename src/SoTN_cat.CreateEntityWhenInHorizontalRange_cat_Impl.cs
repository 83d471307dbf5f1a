/*
 * Walks two cursor pointers, stored as words at 2149384192+30852 (horizontal) and +30856
 * (vertical), over tables of 10-byte layout entries, and passes suitable entries on for entity
 * creation. InitRoomEntities_cat_Impl chooses the starting tables, clears both direction flags and
 * positions the cursors. Each call to UpdateRoomPosition_cat_Impl then extends the horizontal or
 * vertical walk in the direction given by the sign of a nonzero delta word. Each walk keeps a byte
 * flag (+30860 horizontal, +30864 vertical) that the decreasing walk sets and the increasing walk
 * clears. When the direction changes, the walk first repositions its cursor. Entries whose +6 high
 * byte maps to a set bit in the word array at 2148073472+30736 are skipped; the others go to
 * CreateEntityWhenInVerticalRange_cat or CreateEntityWhenInHorizontalRange_cat.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cat
{
    /// <summary>
    /// Decides whether the layout entry at A0 gets an entity. Its signed first halfword must lie in
    /// [X-64, X+320], where X is the halfword at 2147942400+12430; a negative lower bound becomes
    /// 0, so X=40 gives [0, 360] and X=200 gives [136, 520]. The top three bits of the entry's +4
    /// halfword then pick a mode. Mode 0 creates only when halfword +38 of the 188-byte slot chosen
    /// by byte +6 is zero. Mode 0xA000 always creates, and every other mode creates nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_cat_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 24-byte frame holds only RA, which is restored at exit.
        c.SP -= 24;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 12430);
        // A1 keeps the entry pointer throughout and is still that pointer when
        // CreateEntityFromLayout_cat runs.
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = c.V1 - 64u;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        // Bit 15 of the low halfword decides the sign, so X below 64 gives a lower bound of 0.
        if ((int)c.V0 >= 0)
        {
            c.A2 = (c.V1 + 320u);
        }
        else
        {
            c.A2 = (c.V1 + 320u);
            c.A0 = 0;
        }

        // The entry coordinate is sign-extended, and both bounds are cut to signed 16 bits before
        // comparing.
        c.V1 = (uint)(short)mem.ReadU16(c.A1);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.A2 << 16;
        }
        else
        {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.A1 + 4);
                // Only the top three bits (57344 = 0xE000) matter from here on.
                c.V1 = c.V0 & 57344u;
                c.V0 = 32768u;
                if (c.V1 == c.V0)
                {
                    // Mode 0x8000 ends here, and the method returns without creating anything.
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        // Modes 0x2000, 0x4000 and 0x6000 fail this test and create nothing.
                        if (c.V1 == 0)
                        {
                            c.V1 = mem.ReadU8(c.A1 + 6);
                            // Computes byte*188 as ((b*2+b)*16-b)*4; for b=2 that is (6*16-2)*4 =
                            // 376.
                            c.V0 = c.V1 << 1;
                            c.V0 = (uint)(c.V0 + c.V1);
                            c.V0 = c.V0 << 4;
                            c.V0 = (uint)(c.V0 - c.V1);
                            c.V0 = c.V0 << 2;
                            c.V1 = 2147942400u;
                            c.V1 = (uint)(c.V1 + 25304);
                            c.A0 = (uint)(c.V0 + c.V1);
                            c.V0 = mem.ReadU16(c.A0 + 38);
                            // A nonzero halfword at +38 of the slot blocks creation in mode 0.
                            if (c.V0 == 0x0)
                            {
                                c.RA = 2149307768;
                                CreateEntityFromLayout_cat(c, m);
                            }
                        }
                    }
                    else
                    {
                        c.V0 = 40960u;
                        // Modes 0xC000 and 0xE000 fail this test and create nothing.
                        if (c.V1 == c.V0)
                        {
                            c.V0 = mem.ReadU8(c.A1 + 6);
                            c.A0 = c.V0 << 1;
                            c.A0 = (uint)(c.A0 + c.V0);
                            c.A0 = c.A0 << 4;
                            c.A0 = (uint)(c.A0 - c.V0);
                            c.A0 = c.A0 << 2;
                            c.V0 = 2147942400u;
                            c.V0 = (uint)(c.V0 + 25304);
                            c.A0 = (uint)(c.A0 + c.V0);
                            c.RA = 2149307768;
                            CreateEntityFromLayout_cat(c, m);
                        }
                    }
                }
            }
        }

        c.RA = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Steps the horizontal cursor forward 10 bytes at a time, always passing over entries equal to
    /// 0xFFFE. It stops at the first entry whose unsigned first halfword is at least the
    /// sign-extended A0. Because 0xFFFF exceeds any 16-bit signed target, a 0xFFFF entry also stops
    /// the walk. The cursor is left on the stopping entry, not past it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_cat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        do
        {
            Interrupts.Poll(c, m);
            c.V1 = 2149384192u;
            c.V1 = mem.ReadU32(c.V1 + 30852);
            c.V0 = mem.ReadU16(c.V1);
            if (c.V0 == c.A1)
            {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
            }

            c.V0 = c.V1 + 10;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30852, c.V0);
        } while (true);
    }

    /// <summary>
    /// Steps the horizontal cursor backward 10 bytes at a time, passing over entries equal to
    /// 0xFFFF. It stops at the first entry whose first halfword is at most the sign-extended A0, or
    /// at one equal to 0xFFFE, and leaves the cursor on that entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_cat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 + 30852);
            c.V1 = mem.ReadU16(c.A1);
            if (c.V1 == c.A3)
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0 || c.V1 == c.A2)
                {
                    break;
                }
            }

            c.V0 = c.A1 - 10;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30852, c.V0);
        } while (true);
    }

    /// <summary>
    /// Walks the horizontal cursor forward from its current entry and hands each entry whose first
    /// halfword is at most the sign-extended A0 to CreateEntityWhenInVerticalRange_cat. It stops,
    /// without consuming the entry, at 0xFFFF or at any entry beyond A0. If the flag byte at
    /// 2149384192+30860 is set, the cursor is first repositioned and the flag is cleared. S0 and S1
    /// are saved in the 32-byte frame and restored before return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_cat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU8(c.V0 + 30860);
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 20, c.S1);
        }
        else
        {
            mem.WriteU32(c.SP + 20, c.S1);
            // The repositioning target is A0 minus the low halfword at 2148073472+30984, cut to
            // signed 16 bits; A0=520 with a delta of 4 gives 516, passed to the routine at
            // 2149307784.
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU16(c.A0 + 30984);
            c.A0 = (uint)(c.S0 - c.A0);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149308008;
            Dispatcher.Call(c, m, 2149307784);
            c.At = 2149384192u;
            mem.WriteU8(c.At + 30860, 0);
        }

        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        // S1 holds the base of a bit array of 32-bit words, checked for every entry.
        c.S1 = 2148073472u;
        c.S1 = (uint)(c.S1 + 29736);
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 + 30852);
            c.V1 = mem.ReadU16(c.A1);
            c.V0 = 65535u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                break;
            }

            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0)
            {
                break;
            }

            // The high byte b of halfword +6 selects bit b-1 of the array: word (b-1)>>5, bit
            // (b-1)&31, because adding 255 and masking with 31 equals subtracting 1. For b=35 that
            // is word 1 (S1+4), bit 2. b=0 wraps to 255, and such an entry is never skipped.
            c.V0 = mem.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            var skip = false;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = (uint)(c.V1 + c.S1);
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                skip = c.V0 != 0;
            }

            // A set bit stops creation for that entry, but the cursor still moves past it.
            if (!skip)
            {
                c.A0 = c.A1;
                c.RA = 2149308144;
                CreateEntityWhenInVerticalRange_cat(c, m);
            }

            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 30852);
            c.V0 = c.V0 + 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30852, c.V0);
        } while (true);

        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Mirrors CreateEntitiesToTheRight_cat. A0 is raised to 0 when negative, the cursor steps
    /// backward, and entries are processed until one equals 0xFFFE or lies below A0. When the flag
    /// at 2149384192+30860 is clear, FindFirstEntityToTheLeft_cat first moves the cursor to A0
    /// minus the delta halfword. The flag is then set to 1, so repeated calls skip this step until
    /// CreateEntitiesToTheRight_cat clears it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_cat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP + 24, c.RA);
        if ((int)c.A0 >= 0)
        {
            mem.WriteU32(c.SP + 20, c.S1);
        }
        else
        {
            mem.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
        }

        c.V0 = 2149384192u;
        c.V0 = mem.ReadU8(c.V0 + 30860);
        if (c.V0 != 0)
        {
            c.V0 = c.S0 << 16;
        }
        else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU16(c.A0 + 30984);
            c.A0 = (uint)(c.S0 - c.A0);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149308280;
            FindFirstEntityToTheLeft_cat(c, m);
            c.V0 = 1u;
            c.At = 2149384192u;
            mem.WriteU8(c.At + 30860, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }

        // S0 is sign-extended only now, after the repositioning has used its raw value.
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = (uint)(c.S1 + 29736);
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 + 30852);
            c.V1 = mem.ReadU16(c.A1);
            c.V0 = 65534u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                break;
            }

            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                break;
            }

            c.V0 = mem.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            var skip = false;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = (uint)(c.V1 + c.S1);
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                skip = c.V0 != 0;
            }

            if (!skip)
            {
                c.A0 = c.A1;
                c.RA = 2149308420;
                CreateEntityWhenInVerticalRange_cat(c, m);
            }

            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 30852);
            c.V0 = c.V0 - 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30852, c.V0);
        } while (true);

        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Runs the same forward search as FindFirstEntityToTheRight_cat, but over the vertical cursor
    /// at 2149384192+30856 and each entry's second halfword (offset 2).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_cat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        do
        {
            Interrupts.Poll(c, m);
            c.V1 = 2149384192u;
            c.V1 = mem.ReadU32(c.V1 + 30856);
            c.V0 = mem.ReadU16(c.V1 + 2);
            if (c.V0 == c.A1)
            {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
            }

            c.V0 = c.V1 + 10;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30856, c.V0);
        } while (true);
    }

    /// <summary>
    /// Runs the same backward search as FindFirstEntityToTheLeft_cat, over the vertical cursor and
    /// each entry's second halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_cat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 + 30856);
            c.V1 = mem.ReadU16(c.A1 + 2);
            if (c.V1 == c.A3)
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 == 0 || c.V1 == c.A2)
                {
                    break;
                }
            }

            c.V0 = c.A1 - 10;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30856, c.V0);
        } while (true);
    }

    /// <summary>
    /// Forward vertical walk matching CreateEntitiesToTheRight_cat. It uses flag byte +30864, the
    /// delta halfword at 2148073472+30988, FindFirstEntityAbove_cat for repositioning, the offset-2
    /// coordinate, and CreateEntityWhenInHorizontalRange_cat for each entry not skipped by the same
    /// bit array.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_cat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU8(c.V0 + 30864);
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 20, c.S1);
        }
        else
        {
            mem.WriteU32(c.SP + 20, c.S1);
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU16(c.A0 + 30988);
            c.A0 = (uint)(c.S0 - c.A0);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149308700;
            FindFirstEntityAbove_cat(c, m);
            c.At = 2149384192u;
            mem.WriteU8(c.At + 30864, 0);
        }

        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = (uint)(c.S1 + 29736);
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 + 30856);
            c.V1 = mem.ReadU16(c.A1 + 2);
            c.V0 = 65535u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                break;
            }

            c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0)
            {
                break;
            }

            c.V0 = mem.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            var skip = false;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = (uint)(c.V1 + c.S1);
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                skip = c.V0 != 0;
            }

            if (!skip)
            {
                c.A0 = c.A1;
                c.RA = 2149308836;
                CreateEntityWhenInHorizontalRange_cat(c, m);
            }

            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 30856);
            c.V0 = c.V0 + 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30856, c.V0);
        } while (true);

        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Backward vertical walk matching CreateEntitiesToTheLeft_cat. A0 is clamped to 0,
    /// FindFirstEntityBelow_cat repositions the cursor while flag +30864 is clear and the flag is
    /// then set to 1, and the walk stops at 0xFFFE or at any entry below A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_cat(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP + 24, c.RA);
        if ((int)c.A0 >= 0)
        {
            mem.WriteU32(c.SP + 20, c.S1);
        }
        else
        {
            mem.WriteU32(c.SP + 20, c.S1);
            c.S0 = 0;
        }

        c.V0 = 2149384192u;
        c.V0 = mem.ReadU8(c.V0 + 30864);
        if (c.V0 != 0)
        {
            c.V0 = c.S0 << 16;
        }
        else
        {
            c.V0 = c.S0 << 16;
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU16(c.A0 + 30988);
            c.A0 = (uint)(c.S0 - c.A0);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149308972;
            FindFirstEntityBelow_cat(c, m);
            c.V0 = 1u;
            c.At = 2149384192u;
            mem.WriteU8(c.At + 30864, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }

        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = (uint)(c.S1 + 29736);
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = 2149384192u;
            c.A1 = mem.ReadU32(c.A1 + 30856);
            c.V1 = mem.ReadU16(c.A1 + 2);
            c.V0 = 65534u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                break;
            }

            c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                break;
            }

            c.V0 = mem.ReadU16(c.A1 + 6);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 255u;
            c.V1 = c.A0 & 255u;
            c.V0 = 255u;
            var skip = false;
            if (c.V1 == c.V0)
            {
                c.V1 = c.V1 >> 5;
            }
            else
            {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = (uint)(c.V1 + c.S1);
                c.A0 = c.A0 & 31u;
                c.V0 = 1u;
                c.V1 = mem.ReadU32(c.V1);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V0 = c.V0 & c.V1;
                skip = c.V0 != 0;
            }

            if (!skip)
            {
                c.A0 = c.A1;
                c.RA = 2149309112;
                CreateEntityWhenInHorizontalRange_cat(c, m);
            }

            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 30856);
            c.V0 = c.V0 - 10u;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30856, c.V0);
        } while (true);

        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Runs the room setup first and WidescreenPatch.PostInitRoomEntities afterwards, so the patch
    /// sees the cursors and flags that the setup left.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_cat(CpuContext c, IMemory m)
    {
        InitRoomEntities_cat_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
    }

    /// <summary>
    /// Sets up both layout cursors for the room index in A0 and creates the first horizontal batch.
    /// The pointers come from the word tables at 2149056512+3620 and +3832, indexed by A0*4. Unless
    /// the horizontal table starts with 0xFFFE, it is followed by 6-byte records (weight, low half,
    /// high half of a pointer), and a random byte chooses one record by weight. That record's
    /// pointer becomes the horizontal cursor, and the matching vertical table word, read as two
    /// halfwords, becomes the vertical cursor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_cat_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 32;
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        c.At = 2149056512u;
        c.At = (uint)(c.At + c.A0);
        c.A1 = mem.ReadU32(c.At + 3620);
        c.At = 2149056512u;
        c.At = (uint)(c.At + c.A0);
        c.V0 = mem.ReadU32(c.At + 3832);
        c.S1 = 2147942400u;
        c.S1 = (uint)(c.S1 + 12420);
        c.At = 2149384192u;
        mem.WriteU32(c.At + 30852, c.A1);
        c.At = 2149384192u;
        mem.WriteU32(c.At + 30856, c.V0);
        c.V1 = mem.ReadU16(c.A1);
        c.V0 = 65534u;
        // When the first halfword is 0xFFFE, no random choice is made and both cursors stay at the
        // table pointers.
        if (c.V1 == c.V0)
        {
            c.V0 = c.A1 + 2;
        }
        else
        {
            c.V0 = c.A1 + 2;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30852, c.V0);
            c.RA = 2149309268;
            Random_cat(c, m);
            // A0 is a random byte from 0 to 255, and A1 counts the records passed over.
            c.A0 = c.V0 & 255u;
            c.A1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192u;
                c.V1 = mem.ReadU32(c.V1 + 30852);
                c.V0 = c.V1 + 2;
                c.At = 2149384192u;
                mem.WriteU32(c.At + 30852, c.V0);
                c.V0 = mem.ReadU16(c.V1);
                // Weights are subtracted until the 16-bit remainder turns negative. With a random
                // byte of 100 and weights 60 and 50, 100-60=40 continues and 40-50=-10 picks the
                // second record, leaving A1=1.
                c.V0 = (uint)(c.A0 - c.V0);
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V1 + 6;
                    break;
                }

                c.V0 = c.V1 + 6;
                c.At = 2149384192u;
                mem.WriteU32(c.At + 30852, c.V0);
                c.A1 = (uint)(c.A1 + 1);
            }

            // The chosen record's halfwords at +2 (low) and +4 (high) form the new horizontal
            // cursor.
            c.V0 = mem.ReadU16(c.V1 + 4);
            c.V1 = mem.ReadU16(c.V1 + 2);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(c.V0 + c.V1);
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30852, c.V0);
            c.V0 = c.A1 << 16;
            // A1 is sign-extended, multiplied by 4 and increased by 4 to index the vertical table
            // past its first word; A1=1 gives base+8.
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 2149384192u;
            c.V1 = mem.ReadU32(c.V1 + 30856);
            c.V0 = (uint)(c.V0 + 4);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = mem.ReadU16(c.V0 + 2);
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30856, c.V0);
            c.V0 = mem.ReadU16(c.V0);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)(c.V1 + c.V0);
            c.At = 2149384192u;
            mem.WriteU32(c.At + 30856, c.V1);
        }

        // X is the halfword at 2147942400+12430, the same value that
        // CreateEntityWhenInHorizontalRange_cat_Impl uses for its window. The lower bound becomes
        // 0 when X-64 is negative as a 16-bit value.
        c.A0 = mem.ReadU16(c.S1 + 10);
        c.V0 = (uint)(c.A0 - 64);
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.S0 = (uint)(c.A0 + 320);
        }
        else
        {
            c.S0 = (uint)(c.A0 + 320);
            c.A1 = 0;
        }

        c.A0 = c.A1 << 16;
        c.At = 2149384192u;
        // Both flags are cleared first, so the CreateEntitiesToTheRight_cat call below skips its
        // repositioning step.
        mem.WriteU8(c.At + 30860, 0);
        c.At = 2149384192u;
        mem.WriteU8(c.At + 30864, 0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149309484;
        // The routine at 2149307784 is given the clamped lower bound before entities up to X+320
        // are created.
        Dispatcher.Call(c, m, 2149307784);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149309496;
        CreateEntitiesToTheRight_cat(c, m);
        // The vertical cursor is only positioned, at Y+288 where Y is the halfword at
        // 2147942400+12434; no vertical entities are created here.
        c.A0 = mem.ReadU16(c.S1 + 14);
        c.A0 = (uint)(c.A0 + 288);
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149309520;
        FindFirstEntityAbove_cat(c, m);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// If PreHook.Run returns false for WidescreenPatch.UpdateRoomPositionWide, the update below is
    /// skipped entirely.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_cat(CpuContext c, IMemory m)
    {
        if (PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m) == false)
        {
            return;
        }
        UpdateRoomPosition_cat_Impl(c, m);
    }

    /// <summary>
    /// Reads the horizontal and vertical delta words at 2148073472+30984 and +30988 and, for each
    /// nonzero one, extends creation on the side its sign gives. A positive horizontal delta walks
    /// right to X+320 and a negative one walks left to X-64. A positive vertical delta walks with
    /// Y+288 and a negative one with Y-64. Horizontal is handled before vertical.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_cat_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 30984);
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = 2147942400u;
        c.S0 = (uint)(c.S0 + 12420);
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 20, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(c.A0 + 12430);
            // The full 32-bit word is sign-tested here, while the walk methods subtract only its
            // low halfword.
            if ((int)c.V0 > 0)
            {
                c.A0 = (uint)(c.A0 + 320);
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149309608;
                CreateEntitiesToTheRight_cat(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64u;
                // X-64 is passed unclamped; CreateEntitiesToTheLeft_cat raises a negative value to
                // 0 itself.
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149309632;
                CreateEntitiesToTheLeft_cat(c, m);
            }
        }

        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 30988);
        if (c.V0 != 0)
        {
            c.A0 = mem.ReadU16(c.S0 + 14);
            if ((int)c.V0 > 0)
            {
                c.A0 = (uint)(c.A0 + 288);
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149309680;
                CreateEntitiesAbove_cat(c, m);
            }
            else
            {
                c.A0 = c.A0 - 64u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149309704;
                CreateEntitiesBelow_cat(c, m);
            }
        }

        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }
}
