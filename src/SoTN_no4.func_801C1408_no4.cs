/*
 * Draws visible rectangles from tables of records as entries in a linked list of primitives,
 * clipping each rectangle to a view window. Records that overlap the window are clipped and
 * shifted to window-relative coordinates. They are written into successive primitives, and a
 * record is split across several primitives when one primitive cannot span it. func_us_801C15F8
 * runs an optional hook and then its routine. That routine initialises the entity and claims a
 * list on its first call, then fills one primitive per 255-wide piece of each visible rectangle.
 * func_801C1408_no4 does a similar pass over 10-byte records, mapping each one-row strip into a
 * 126-wide wrapping byte range. Both end by writing 8 at +50 in every primitive left unfilled.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4
{
    // func_801C1408 @ 0x801C1408
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C1408_no4(CpuContext c, IMemory m)
    {
        // Continues a routine whose stack frame already exists: it allocates nothing, yet on exit
        // restores RA and S0–S2 from SP+16..28 and pops 32 bytes. Register inputs: A2 walks the
        // record table, T4 counts records, T3/T8 bound the window left and right, T7 is the
        // vertical reference, S0 is the current primitive, S1 the entity, T2 the address of the
        // base byte and V0 the row byte.
        PSMemory ram = (PSMemory)m;

        // T9 = 0x82082083, the multiplier used below to divide by 63 without a divide instruction.
        c.T9 = 0x82080000u;
        c.T9 |= 0x2083u;
        // S2 = 126, the width of the wrapping byte range each strip is mapped into.
        c.S2 = 0x7Eu;
        // T6 and T5 = T6+1 are the two row bytes written into every primitive filled here.
        c.T6 = c.V0;
        c.T5 = c.V0 + 1u;

        // Each record is five halfwords: x at +0, width at +2, y at +4, an unread halfword at +6
        // and a step value at +8; every path advances A2 by exactly 10. As a do-while, at least
        // one record is processed even when T4 starts at zero or below.
        do
        {
            Interrupts.Poll(c, m);
            c.A1 = (uint)(short)ram.ReadU16(c.A2);
            c.A2 += 2;
            c.V0 = (uint)(short)ram.ReadU16(c.A2);
            c.A3 = c.A1 + c.V0;
            // Horizontal overlap needs x+width to pass T3 and x to be no greater than T8; the
            // second test is made only when the first passes.
            c.V0 = (uint)((int)c.T3 < (int)c.A3 ? 1 : 0);
            bool horizontalHit = false;
            if (c.V0 == 0)
            {
                c.A2 += 2;
            }
            else
            {
                c.A2 += 2;
                c.V0 = (uint)((int)c.T8 < (int)c.A1 ? 1 : 0);
                horizontalHit = c.V0 == 0;
                // Set here for the top test below; a record counts as vertically visible when y
                // lies from T7-4 through T7+224 inclusive.
                c.V0 = c.T7 - 4u;
            }

            if (!horizontalHit)
            {
                c.A2 += 6;
            }
            else
            {
                c.T0 = (uint)(short)ram.ReadU16(c.A2);
                c.V0 = (uint)((int)c.T0 < (int)c.V0 ? 1 : 0);
                bool verticalHit = false;
                if (c.V0 != 0)
                {
                    c.A2 += 2;
                }
                else
                {
                    c.A2 += 2;
                    c.V0 = c.T7 + 224u;
                    c.V0 = (uint)((int)c.V0 < (int)c.T0 ? 1 : 0);
                    verticalHit = c.V0 == 0;
                    // Computed before the vertical block so the left-edge clip can use it.
                    c.V0 = (uint)((int)c.A1 < (int)c.T3 ? 1 : 0);
                }

                if (!verticalHit)
                {
                    c.A2 += 4;
                }
                else
                {
                    c.A2 += 2;
                    c.A0 = (uint)(short)ram.ReadU16(c.A2);
                    c.A2 += 2;
                    // T0 becomes y relative to T7.
                    c.T0 = c.T0 - c.T7;
                    // Clip the span to [T3, T8]; A1 and A3 then hold the clipped left and right
                    // edges.
                    if (c.V0 != 0)
                    {
                        c.A1 = c.T3;
                    }
                    c.V0 = (uint)((int)c.T8 < (int)c.A3 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.A3 = c.T8;
                    }

                    c.V0 = c.A1 >> 1;
                    // A non-zero step is first added to the halfword at S1+0x82, which accumulates
                    // it, and the left edge minus that sign-extended total replaces the left edge
                    // in the modulo, so the start shifts by the running total on each call.
                    if (c.A0 != 0)
                    {
                        c.V1 = ram.ReadU16(c.S1 + 0x82u);
                        c.V1 += c.A0;
                        c.A0 = c.V1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A0 = c.A1 - c.A0;
                        c.V0 = c.A0 >> 1;
                        { ulong p = (ulong)c.V0 * (ulong)c.T9; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
                        ram.WriteU16(c.S1 + 0x82u, (ushort)c.V1);
                        c.V0 = c.HI;
                        // HI>>5 after multiplying the halved value by 0x82082083 is
                        // floor(value/126); shifting left 6, subtracting and doubling forms q*126,
                        // so V1 = value mod 126. Example: 300 halves to 150, q=2, 252, remainder
                        // 48. The halving is a logical shift, so the value is treated as unsigned.
                        c.V1 = c.V0 >> 5;
                        c.V0 = c.V1 << 6;
                        c.V0 -= c.V1;
                        c.V0 <<= 1;
                        c.V1 = c.A0 - c.V0;
                    }
                    else
                    {
                        { ulong p = (ulong)c.V0 * (ulong)c.T9; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 5;
                        c.V0 = c.V1 << 6;
                        c.V0 -= c.V1;
                        c.V0 <<= 1;
                        c.V1 = c.A1 - c.V0;
                    }

                    // A3 becomes the clipped width and A1 the left edge relative to T3, minus 16.
                    c.A3 -= c.A1;
                    c.V0 = c.A1 - 16u;
                    c.A1 = c.V0 - c.T3;
                    // T1 is the strip's row and T0 the row below, so each primitive is one row
                    // tall.
                    c.T1 = c.T0;
                    c.V0 = ram.ReadU8(c.T2);
                    c.T0 = c.T0 + 1u;
                    // V1 = base byte + remainder, the starting byte for the first piece.
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.V1;
                    // Emits pieces until the width is used up; each takes the lesser of the
                    // remaining width and the room left before 126 (126 - (V1 - base)), and later
                    // pieces restart at the base byte. Example: remainder 100, width 60 gives a
                    // 26-wide piece then a 34-wide one.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // Start byte goes to +12 and +36 and end byte to +24 and +48; left
                        // position to +8 and +32 and right position to +20 and +44; T1 to +10/+22
                        // and T0 to +34/+46.
                        ram.WriteU8(c.S0 + 36u, (byte)c.V0);
                        ram.WriteU8(c.S0 + 12u, (byte)c.V0);
                        c.V0 = ram.ReadU8(c.T2);
                        c.V0 = c.V1 - c.V0;
                        c.A0 = c.S2 - c.V0;
                        c.V0 = (uint)((int)c.A3 < (int)c.A0 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.A0 = c.A3;
                        }
                        c.V0 = c.V1 + c.A0;
                        c.V1 = c.A1;
                        c.A1 = c.A1 + c.A0;
                        ram.WriteU8(c.S0 + 48u, (byte)c.V0);
                        ram.WriteU8(c.S0 + 24u, (byte)c.V0);
                        c.V0 = c.A1;
                        c.A3 = c.A3 - c.A0;
                        ram.WriteU8(c.S0 + 25u, (byte)c.T6);
                        ram.WriteU8(c.S0 + 13u, (byte)c.T6);
                        ram.WriteU8(c.S0 + 49u, (byte)c.T5);
                        ram.WriteU8(c.S0 + 37u, (byte)c.T5);
                        ram.WriteU16(c.S0 + 32u, (ushort)c.V1);
                        ram.WriteU16(c.S0 + 8u, (ushort)c.V1);
                        ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
                        c.V1 = ram.ReadU8(c.T2);
                        c.V0 = 0x13u;
                        ram.WriteU16(c.S0 + 22u, (ushort)c.T1);
                        ram.WriteU16(c.S0 + 10u, (ushort)c.T1);
                        ram.WriteU16(c.S0 + 46u, (ushort)c.T0);
                        ram.WriteU16(c.S0 + 34u, (ushort)c.T0);
                        // Filled primitives get 0x13 at +50.
                        ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        // Advance through the link held in each primitive's first word.
                        c.S0 = ram.ReadU32(c.S0);
                        // A zero clipped width still fills one primitive before leaving here,
                        // since the piece width clamps to 0.
                        if (c.A3 == 0)
                        {
                            break;
                        }
                        c.V0 = c.V1;
                    }
                    c.V0 = c.V1;
                }
            }

            c.T4 = c.T4 - 1u;
        } while ((int)c.T4 > 0);

        // Every primitive still left in the list gets 8 at +50, unlike the 0x13 of filled ones.
        c.V0 = 8u;
        if (c.S0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }

        c.RA = ram.ReadU32(c.SP + 28u);
        c.S2 = ram.ReadU32(c.SP + 24u);
        c.S1 = ram.ReadU32(c.SP + 20u);
        c.S0 = ram.ReadU32(c.SP + 16u);
        c.SP += 32;
    }

    // Water body (0x801C15F8): widescreen pre-hook, then the original routine
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C15F8(CpuContext c, IMemory m)
    {
        // When the hook returns false the routine is skipped for this call; otherwise it runs
        // after the hook.
        if (!PreHook.Run(WidescreenPatch.WaterBody801C15F8Wide_no4Hook, c, m))
        {
            return;
        }

        func_us_801C15F8_Impl(c, m);
    }

    // func_us_801C15F8 @ 0x801C15F8
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C15F8_Impl(CpuContext c, IMemory m)
    {
        // Builds a 24-byte frame saving S0 and RA; S0 holds the entity (A0) throughout.
        PSMemory ram = (PSMemory)m;

        c.SP -= 24;
        ram.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 20u, c.RA);
        c.V0 = ram.ReadU16(c.S0 + 44u);
        // A zero halfword at +44 marks an uninitialised entity, so this block runs only until it
        // is set.
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000u;
            c.A0 += 0x0BBCu;
            c.RA = 0x801C1628u;
            InitializeEntity_no4(c, m);
            c.A0 = 1u;
            c.V0 = 4u;
            ram.WriteU16(c.S0 + 84u, (ushort)0);
            ram.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = 0x80040000u;
            // Calls the function pointer stored at 0x8003C7B8 with A0=1 and A1=16; its
            // sign-extended 16-bit result is an index, and -1 destroys the entity and returns at
            // once.
            c.V0 = ram.ReadU32(c.V0 - 14408u);
            c.A1 = 16u;
            c.RA = 0x801C164Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            c.V0 = c.A0 << 1;
            if (c.A0 == 0xFFFFFFFFu)
            {
                c.A0 = c.S0;
                c.RA = 0x801C1668u;
                DestroyEntity_no4(c, m);
                c.RA = ram.ReadU32(c.SP + 20u);
                c.S0 = ram.ReadU32(c.SP + 16u);
                c.SP += 24;
                return;
            }

            // Index times 52 (x3, x4, +1, x4) selects a 52-byte record in the array at 0x80086FEC;
            // index 2 gives 0x80087054.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            c.V0 = ram.ReadU32(c.S0 + 52u);
            c.V1 = 0x800000u;
            // The index is kept at +100 and the record address at +124, the list head reread on
            // every call; bit 0x800000 is set in the word at +52.
            ram.WriteU32(c.S0 + 100u, (uint)c.A0);
            ram.WriteU32(c.S0 + 124u, (uint)c.A2);
            c.V0 = c.V0 | c.V1;
            ram.WriteU32(c.S0 + 52u, (uint)c.V0);
            if (c.A2 != 0u)
            {
                c.A0 = 0x10u;
                c.V1 = 32u;
                c.V0 = 0x9Du;
                // Walks the list through each record's first word, setting bytes +4..+6 to 0, 0x10
                // and 32 and the halfword at +38 to 0x9D.
                do
                {
                    Interrupts.Poll(c, m);
                    ram.WriteU8(c.A2 + 4u, (byte)0);
                    ram.WriteU8(c.A2 + 5u, (byte)c.A0);
                    ram.WriteU8(c.A2 + 6u, (byte)c.V1);
                    ram.WriteU16(c.A2 + 38u, (ushort)c.V0);
                    c.A2 = ram.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
        }

        c.V1 = 0x80180000u;
        c.V1 += 0x124Cu;
        // The halfword at +48 packs the low byte as an index into 8-byte records at 0x8018124C and
        // the high byte as the record count; 0x0302 gives T2 = 0x8018125C and 3 records.
        c.V0 = ram.ReadU8(c.S0 + 48u);
        c.A2 = ram.ReadU32(c.S0 + 124u);
        c.A0 = ram.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 << 3;
        c.T2 = c.V0 + c.V1;
        c.A0 = c.A0 >> 8;
        c.V0 = 0x80070000u;
        // The halfwords at 0x8007308E and 0x80073092 give the window origin; the window spans
        // -16..+272 horizontally and -16..+240 vertically from it.
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 0x308Eu);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)ram.ReadU16(c.V1 + 0x3092u);
        c.T5 = c.V0 - 16u;
        c.T4 = c.V1 - 16u;
        c.T6 = c.V0 + 272u;
        c.V1 = c.V1 + 240u;
        // A zero or negative count skips the record loop entirely.
        if ((int)c.A0 > 0)
        {
            c.T7 = 19u;
            do
            {
                Interrupts.Poll(c, m);
                // Each record holds x at +0, width at +2, top at +4 and bottom at +6; every path
                // advances T2 by 8.
                c.T0 = (uint)(short)ram.ReadU16(c.T2);
                c.T2 += 2;
                c.V0 = (uint)(short)ram.ReadU16(c.T2);
                c.A3 = c.T0 + c.V0;
                c.V0 = (uint)((int)c.T5 < (int)c.A3 ? 1 : 0);
                bool horizontalHit = false;
                if (c.V0 == 0)
                {
                    c.T2 += 2;
                }
                else
                {
                    c.T2 += 2;
                    c.V0 = (uint)((int)c.T6 < (int)c.T0 ? 1 : 0);
                    horizontalHit = c.V0 == 0;
                }

                if (!horizontalHit)
                {
                    c.T2 += 4;
                }
                else
                {
                    c.T3 = (uint)(short)ram.ReadU16(c.T2);
                    c.T2 += 2;
                    c.T1 = (uint)(short)ram.ReadU16(c.T2);
                    // The vertical test uses the bottom value directly: bottom must exceed T4 and
                    // top must not exceed V1.
                    c.V0 = (uint)((int)c.T4 < (int)c.T1 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.T2 += 2;
                    }
                    else
                    {
                        c.T2 += 2;
                        c.V0 = (uint)((int)c.V1 < (int)c.T3 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)((int)c.T0 < (int)c.T5 ? 1 : 0);
                        }
                        else
                        {
                            // Clip to [T5, T6]; A3 becomes the clipped width and T0 the left edge
                            // relative to T5, minus 16.
                            c.V0 = (uint)((int)c.T0 < (int)c.T5 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.T0 = c.T5;
                            }
                            c.V0 = (uint)((int)c.T6 < (int)c.A3 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.A3 = c.T6;
                            }
                            c.A3 = c.A3 - c.T0;
                            c.V0 = c.T0 - 16u;
                            c.T0 = c.V0 - c.T5;
                            // Same clip against [T4, V1]; T1 becomes the height and T3 the top
                            // relative to T4, minus 16.
                            c.V0 = (uint)((int)c.T3 < (int)c.T4 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.T3 = c.T4;
                            }
                            c.V0 = (uint)((int)c.V1 < (int)c.T1 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.T1 = c.V1;
                            }
                            c.T1 = c.T1 - c.T3;
                            c.V0 = c.T3 - 16u;
                            c.T3 = c.V0 - c.T4;
                            // Height is capped at 255 to fit the byte at +13.
                            c.V0 = (uint)((int)c.T1 < 256 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.T1 = 255u;
                            }
                            c.V0 = (uint)((int)c.A3 < 256 ? 1 : 0);
                            // Splits the width into primitives at most 255 wide, advancing the
                            // left position by each piece: width 300 fills a 255-wide primitive
                            // and a 45-wide one 255 further right. A zero width still fills one.
                            while (true)
                            {
                                if (c.V0 != 0)
                                {
                                    c.A1 = c.A3;
                                }
                                else
                                {
                                    c.A1 = 255u;
                                }
                                // Each primitive gets position halfwords at +8/+10, width and
                                // height bytes at +12/+13, and 19 at +50.
                                ram.WriteU16(c.A2 + 8u, (ushort)c.T0);
                                c.A3 = c.A3 - c.A1;
                                ram.WriteU8(c.A2 + 12u, (byte)c.A1);
                                ram.WriteU8(c.A2 + 13u, (byte)c.T1);
                                ram.WriteU16(c.A2 + 10u, (ushort)c.T3);
                                ram.WriteU16(c.A2 + 50u, (ushort)c.T7);
                                c.A2 = ram.ReadU32(c.A2);
                                c.T0 = c.T0 + c.A1;
                                if (c.A3 == 0u)
                                {
                                    break;
                                }
                                Interrupts.Poll(c, m);
                                c.V0 = (uint)((int)c.A3 < 256 ? 1 : 0);
                            }
                        }
                    }
                }

                c.A0 = c.A0 - 1u;
            } while ((int)c.A0 > 0);
        }

        // As in func_801C1408_no4, every primitive left unfilled gets 8 at +50.
        c.V0 = 8u;
        if (c.A2 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                ram.WriteU16(c.A2 + 50u, (ushort)c.V0);
                c.A2 = ram.ReadU32(c.A2);
            } while (c.A2 != 0u);
        }

        // Restores S0 and RA and releases the 24-byte frame.
        c.RA = ram.ReadU32(c.SP + 20u);
        c.S0 = ram.ReadU32(c.SP + 16u);
        c.SP += 24;
    }
}
