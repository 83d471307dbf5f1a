using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_dra
    {
#if false // Left out of the build (see README): needs func_800F548C, which nothing defines
        /// <summary>
        /// Draws the spell page. A0 is the draw context, kept in S3 and passed to every draw call.
        /// An 8-byte table is scanned, one row per byte, 16 pixels apart from y 64. A row is drawn
        /// only when its byte has bit 7 set, and the low 7 bits pick a 28-byte entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuSpellsDraw(CpuContext c, IMemory m)
        {
            // Saves the callee-saved registers this routine overwrites. The epilogue restores them
            // from the same offsets, so both lists must change together.
            c.SP = c.SP - 88U;
            ((PSMemory)m).WriteU32(c.SP + 60U, c.S3);
            c.S3 = c.A0;
            ((PSMemory)m).WriteU32(c.SP + 68U, c.S5);
            c.S5 = 176U;
            c.A1 = 104U;
            c.A2 = 40U;
            // Title string at x 104, y 40.
            c.A0 = 2148204544U;
            c.A0 = ((PSMemory)m).ReadU32(c.A0 - 31776U);
            c.A3 = c.S3;
            ((PSMemory)m).WriteU32(c.SP + 72U, c.S6);
            c.S6 = 0U;
            ((PSMemory)m).WriteU32(c.SP + 76U, c.S7);
            c.S7 = 64U;
            ((PSMemory)m).WriteU32(c.SP + 80U, c.RA);
            ((PSMemory)m).WriteU32(c.SP + 64U, c.S4);
            ((PSMemory)m).WriteU32(c.SP + 56U, c.S2);
            ((PSMemory)m).WriteU32(c.SP + 52U, c.S1);
            ((PSMemory)m).WriteU32(c.SP + 48U, c.S0);
            c.RA = 2148498352U;
            MenuDrawStr(c, m);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 2148073472U;
                c.At = c.At + c.S6;
                c.S4 = ((PSMemory)m).ReadU8(c.At + 31106U);
                c.V0 = c.S4 & 128U;
                if (c.V0 == 0U)
                {
                    c.S4 = c.S4 ^ 128U;
                }
                else
                {
                    // Clearing bit 7 leaves the entry index, so 0x83 gives 3.
                    c.S4 = c.S4 ^ 128U;
                    // Index × 28 as (i × 8 − i) × 4. Index 3 gives 84, and the name pointer sits
                    // at offset 0 of that entry.
                    c.V0 = c.S4 << 3;
                    c.V0 = c.V0 - c.S4;
                    c.V0 = c.V0 << 2;
                    c.At = 2148204544U;
                    c.At = c.At + c.V0;
                    c.V1 = ((PSMemory)m).ReadU32(c.At - 31724U);
                    // S0 becomes the name length. The loop counts the bytes after the first up to
                    // the terminator, then adds one. "ABC" gives 3 and an empty name gives 0.
                    c.S0 = 0U;
                    c.V0 = ((PSMemory)m).ReadU8(c.V1);
                    if (c.V0 == 0U)
                    {
                        c.S2 = c.S7;
                    }
                    else
                    {
                        c.S2 = c.S7;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = c.V1 + 1U;
                            c.V0 = ((PSMemory)m).ReadU8(c.V1);
                            if (c.V0 == 0U)
                            {
                                break;
                            }
                            c.S0 = c.S0 + 1U;
                        }
                        c.S0 = c.S0 + 1U;
                    }
                    // Entries 3 and 7 step S0 back three columns, all others one. A length of 5
                    // gives S0 = 2 or 4.
                    c.V0 = 3U;
                    if (c.S4 == c.V0)
                    {
                        c.S0 = c.S0 - 1U;
                    }
                    else
                    {
                        c.S0 = c.S0 - 1U;
                        c.V0 = 7U;
                        if (c.S4 != c.V0)
                        {
                            c.V0 = 6U;
                            goto lengthAdjusted;
                        }
                        c.V0 = 6U;
                    }
                    c.S0 = c.S0 - 2U;
                    c.V0 = 6U;
                // Entry 6 skips the two selection groups and uses its own bracketed layout
                // instead.
                lengthAdjusted:
                    if (c.S4 == c.V0)
                    {
                        c.A1 = c.S5;
                    }
                    else
                    {
                        c.A1 = c.S5;
                        c.A2 = c.S2;
                        c.V0 = c.S4 << 3;
                        c.V0 = c.V0 - c.S4;
                        c.V0 = c.V0 << 2;
                        c.At = 2148204544U;
                        c.At = c.At + c.V0;
                        c.A0 = ((PSMemory)m).ReadU32(c.At - 31724U);
                        c.A3 = c.S3;
                        c.RA = 2148498520U;
                        MenuDrawStr(c, m);
                        // Columns are 8 pixels wide, so x = 176 + 8 × S0. S0 = 4 gives 208.
                        c.A0 = 11U;
                        c.A1 = c.S0 << 3;
                        c.A1 = c.S5 + c.A1;
                        c.A2 = c.S2;
                        c.A3 = c.S3;
                        c.RA = 2148498544U;
                        MenuDrawChar(c, m);
                        // A word below 4, negative values included, draws one glyph byte from a
                        // small table at that index. Four or more draws two glyphs, read 0 and 4
                        // bytes past the index, in adjacent columns.
                        c.S1 = 2147745792U;
                        c.S1 = ((PSMemory)m).ReadU32(c.S1 - 13832U);
                        c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                        if (c.V0 == 0U)
                        {
                            c.S0 = c.S0 + 1U;
                        }
                        else
                        {
                            c.S0 = c.S0 + 1U;
                            c.At = 2148139008U;
                            c.At = c.At + c.S1;
                            c.A0 = ((PSMemory)m).ReadU8(c.At + 11632U);
                            c.A1 = c.S0 << 3;
                            c.A1 = c.S5 + c.A1;
                            c.A2 = c.S2;
                            goto drawFirstButton;
                        }
                        c.A1 = c.S0 << 3;
                        c.A1 = c.S5 + c.A1;
                        c.A2 = c.S2;
                        c.A3 = c.S3;
                        c.At = 2148139008U;
                        c.At = c.At + c.S1;
                        c.A0 = ((PSMemory)m).ReadU8(c.At + 11632U);
                        c.S0 = c.S0 + 1U;
                        c.RA = 2148498632U;
                        MenuDrawChar(c, m);
                        c.A1 = c.S0 << 3;
                        c.A1 = c.S5 + c.A1;
                        c.A2 = c.S2;
                        c.At = 2148139008U;
                        c.At = c.At + c.S1;
                        c.A0 = ((PSMemory)m).ReadU8(c.At + 11636U);
                    drawFirstButton:
                        c.A3 = c.S3;
                        c.RA = 2148498664U;
                        MenuDrawChar(c, m);
                        c.S0 = c.S0 + 1U;
                        // Glyphs 79 and 82 always take one column each between the two selection
                        // groups.
                        c.A0 = 79U;
                        c.A1 = c.S0 << 3;
                        c.A1 = c.S5 + c.A1;
                        c.A2 = c.S2;
                        c.A3 = c.S3;
                        c.RA = 2148498692U;
                        MenuDrawChar(c, m);
                        c.S0 = c.S0 + 1U;
                        c.A0 = 82U;
                        c.A1 = c.S0 << 3;
                        c.A1 = c.S5 + c.A1;
                        c.A2 = c.S2;
                        c.A3 = c.S3;
                        c.RA = 2148498720U;
                        MenuDrawChar(c, m);
                        // Second selection word, 4 bytes after the first, handled by the same
                        // below-4 rule.
                        c.S1 = 2147745792U;
                        c.S1 = ((PSMemory)m).ReadU32(c.S1 - 13828U);
                        c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                        if (c.V0 == 0U)
                        {
                            c.S0 = c.S0 + 1U;
                        }
                        else
                        {
                            c.S0 = c.S0 + 1U;
                            c.At = 2148139008U;
                            c.At = c.At + c.S1;
                            c.A0 = ((PSMemory)m).ReadU8(c.At + 11632U);
                            c.A1 = c.S0 << 3;
                            c.A1 = c.S5 + c.A1;
                            goto setLastCharY;
                        }
                        c.A1 = c.S0 << 3;
                        c.A1 = c.S5 + c.A1;
                        c.A2 = c.S2;
                        c.A3 = c.S3;
                        c.At = 2148139008U;
                        c.At = c.At + c.S1;
                        c.A0 = ((PSMemory)m).ReadU8(c.At + 11632U);
                        c.S0 = c.S0 + 1U;
                        c.RA = 2148498804U;
                        MenuDrawChar(c, m);
                        c.A1 = c.S0 << 3;
                        c.A1 = c.S5 + c.A1;
                        c.At = 2148139008U;
                        c.At = c.At + c.S1;
                        c.A0 = ((PSMemory)m).ReadU8(c.At + 11636U);
                        c.A2 = c.S2;
                        goto setLastCharContext;
                    }
                    // Entry 6 layout: glyph 31 at x 176, glyph 11 at 184, a fixed string at 192.
                    // Then glyphs 11 and 31 are offset by the entry name's adjusted length, so a
                    // name of length 4 puts them at 216 and 224.
                    c.A0 = 31U;
                    c.A2 = c.S2;
                    c.A3 = c.S3;
                    c.RA = 2148498848U;
                    MenuDrawChar(c, m);
                    c.A0 = 11U;
                    c.A1 = c.S5 + 8U;
                    c.A2 = c.S2;
                    c.A3 = c.S3;
                    c.RA = 2148498868U;
                    MenuDrawChar(c, m);
                    c.A0 = 2148204544U;
                    c.A0 = ((PSMemory)m).ReadU32(c.A0 - 31556U);
                    c.A1 = c.S5 + 16U;
                    c.A2 = c.S2;
                    c.A3 = c.S3;
                    c.RA = 2148498892U;
                    MenuDrawStr(c, m);
                    c.A0 = 11U;
                    c.S0 = c.S0 << 3;
                    c.A1 = c.S0 + 16U;
                    c.A1 = c.S5 + c.A1;
                    c.A2 = c.S2;
                    c.A3 = c.S3;
                    c.RA = 2148498920U;
                    MenuDrawChar(c, m);
                    c.A0 = 31U;
                    c.S0 = c.S0 + 24U;
                    c.A1 = c.S5 + c.S0;
                setLastCharY:
                    c.A2 = c.S2;
                setLastCharContext:
                    c.A3 = c.S3;
                    c.RA = 2148498944U;
                    MenuDrawChar(c, m);
                    // Every drawn row ends with a fixed string at x 292 and, at x 316, the byte at
                    // offset 8 of the same 28-byte entry drawn as a number.
                    c.A1 = 292U;
                    c.A2 = c.S2;
                    c.A0 = 2148204544U;
                    c.A0 = ((PSMemory)m).ReadU32(c.A0 - 32116U);
                    c.A3 = c.S3;
                    c.RA = 2148498968U;
                    MenuDrawStr(c, m);
                    c.A1 = 316U;
                    c.A2 = c.S2;
                    c.V0 = c.S4 << 3;
                    c.V0 = c.V0 - c.S4;
                    c.V0 = c.V0 << 2;
                    c.At = 2148204544U;
                    c.At = c.At + c.V0;
                    c.A0 = ((PSMemory)m).ReadU8(c.At - 31716U);
                    c.A3 = c.S3;
                    c.RA = 2148499008U;
                    MenuDrawInt(c, m);
                }
                // S6 counts every row, drawn or skipped, so the loop always runs eight times. S7
                // only steps on when another row follows.
                c.S6 = c.S6 + 1U;
                c.V0 = (uint)((int)c.S6 < 8 ? 1 : 0);
                if (c.V0 == 0U)
                {
                    break;
                }
                c.S7 = c.S7 + 16U;
            }
            c.S7 = c.S7 + 16U;
            c.S6 = 0U;
            // Second pass over the same eight bytes. S0 starts at −128, so +31234 + S0 reads the
            // byte the first pass read, and S0 & 255 passes 0x80 | row to func_800F548C. Row 2
            // gives 130.
            c.S1 = 60U;
            c.S0 = 4294967168U;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 2148073472U;
                c.At = c.At + c.S0;
                c.V0 = ((PSMemory)m).ReadU8(c.At + 31234U);
                c.V0 = c.V0 & 128U;
                if (c.V0 == 0U)
                {
                    c.S6 = c.S6 + 1U;
                }
                else
                {
                    c.S6 = c.S6 + 1U;
                    c.A0 = c.S0 & 255U;
                    c.RA = 2148499072U;
                    func_800F548C(c, m);
                    // One image per marked row at x 28, y 60 + 16 × row. Only the low byte of
                    // func_800F548C's result goes into stack slot 24.
                    c.A0 = c.S3;
                    c.A1 = 28U;
                    c.A2 = c.S1;
                    c.A3 = 240U;
                    c.V1 = 16U;
                    c.V0 = c.V0 & 255U;
                    ((PSMemory)m).WriteU32(c.SP + 24U, c.V0);
                    c.V0 = 417U;
                    ((PSMemory)m).WriteU32(c.SP + 28U, c.V0);
                    c.V0 = 6U;
                    ((PSMemory)m).WriteU32(c.SP + 32U, c.V0);
                    c.V0 = 1U;
                    ((PSMemory)m).WriteU32(c.SP + 16U, c.V1);
                    ((PSMemory)m).WriteU32(c.SP + 20U, 0U);
                    ((PSMemory)m).WriteU32(c.SP + 36U, c.V0);
                    ((PSMemory)m).WriteU32(c.SP + 40U, 0U);
                    c.RA = 2148499140U;
                    MenuDrawImg(c, m);
                }
                c.S1 = c.S1 + 16U;
                c.V0 = (uint)((int)c.S6 < 8 ? 1 : 0);
                if (c.V0 == 0U)
                {
                    break;
                }
                c.S0 = c.S0 + 1U;
            }
            c.S0 = c.S0 + 1U;
            // The low 5 bits of this word give a value that falls from 127 to 96 while bit 5 is
            // clear and rises from 96 to 127 while it is set. So 5 gives 122 and 0x25 gives 101.
            // Bits above 5 are ignored.
            c.V1 = 2147745792U;
            c.V1 = ((PSMemory)m).ReadU32(c.V1 - 13928U);
            c.V0 = c.V1 & 32U;
            if (c.V0 == 0U)
            {
                c.V0 = c.V1 & 31U;
            }
            else
            {
                c.V0 = c.V1 & 31U;
                c.V1 = c.V0 + 96U;
                goto drawCursor;
            }
            c.V1 = c.V1 & 31U;
            c.V0 = 127U;
            c.V1 = c.V0 - c.V1;
        drawCursor:
            c.A0 = c.S3;
            c.A1 = 26U;
            c.A3 = 300U;
            c.A2 = 2147745792U;
            c.A2 = ((PSMemory)m).ReadU32(c.A2 - 13860U);
            c.V0 = 17U;
            ((PSMemory)m).WriteU32(c.SP + 16U, c.V0);
            ((PSMemory)m).WriteU32(c.SP + 20U, c.V1);
            ((PSMemory)m).WriteU32(c.SP + 24U, c.V1);
            ((PSMemory)m).WriteU32(c.SP + 28U, 0U);
            c.A2 = c.A2 << 4;
            c.A2 = c.A2 + 59U;
            c.RA = 2148499252U;
            MenuDrawRect(c, m);
            c.RA = ((PSMemory)m).ReadU32(c.SP + 80U);
            c.S7 = ((PSMemory)m).ReadU32(c.SP + 76U);
            c.S6 = ((PSMemory)m).ReadU32(c.SP + 72U);
            c.S5 = ((PSMemory)m).ReadU32(c.SP + 68U);
            c.S4 = ((PSMemory)m).ReadU32(c.SP + 64U);
            c.S3 = ((PSMemory)m).ReadU32(c.SP + 60U);
            c.S2 = ((PSMemory)m).ReadU32(c.SP + 56U);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 52U);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 48U);
            c.SP = c.SP + 88U;
        }
#endif

#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
        /// <summary>
        /// Draws the companion page. It has seven slots, two per row at x 48 and 220, with rows 40
        /// pixels apart. A slot is drawn only when its word in a 7-word table is nonzero. Stack
        /// slot 56 holds the byte offset of the slot's 12-byte record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuFamiliarsDraw(CpuContext c, IMemory m)
        {
            c.SP = c.SP - 104U;
            ((PSMemory)m).WriteU32(c.SP + 84U, c.S5);
            c.S5 = c.A0;
            c.V0 = 2148204544U;
            c.V0 = c.V0 - 31780U;
            c.A1 = 120U;
            c.A2 = 40U;
            c.A3 = c.S5;
            ((PSMemory)m).WriteU32(c.SP + 88U, c.S6);
            c.S6 = 0U;
            ((PSMemory)m).WriteU32(c.SP + 100U, c.RA);
            ((PSMemory)m).WriteU32(c.SP + 96U, c.FP);
            ((PSMemory)m).WriteU32(c.SP + 92U, c.S7);
            ((PSMemory)m).WriteU32(c.SP + 80U, c.S4);
            ((PSMemory)m).WriteU32(c.SP + 76U, c.S3);
            ((PSMemory)m).WriteU32(c.SP + 72U, c.S2);
            ((PSMemory)m).WriteU32(c.SP + 68U, c.S1);
            ((PSMemory)m).WriteU32(c.SP + 64U, c.S0);
            // Title string at x 120, y 40.
            c.A0 = ((PSMemory)m).ReadU32(c.V0);
            // FP = 30 is stored into image stack slots by most blocks below.
            c.FP = 30U;
            ((PSMemory)m).WriteU32(c.SP + 56U, 0U);
            c.RA = 2148499388U;
            MenuDrawStr(c, m);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Slot 48 keeps slot × 4 for the image table lookup later in the pass.
                c.T1 = c.S6 << 2;
                ((PSMemory)m).WriteU32(c.SP + 48U, c.T1);
                c.At = 2148728832U;
                c.At = c.At + c.T1;
                c.V0 = ((PSMemory)m).ReadU32(c.At + 30176U);
                if (c.V0 == 0U)
                {
                    c.V1 = c.S6 & 1U;
                }
                else
                {
                    // x = 172 × (slot & 1) + 48, with 172c built as ((3c × 4 − c) × 4 − c) × 4.
                    // Column 1 gives 220.
                    c.V1 = c.S6 & 1U;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 - c.V1;
                    c.A0 = c.V0 << 2;
                    c.S0 = c.A0 + 48U;
                    // Row = slot / 2 rounded toward zero, S7 = row × 40, and y = S7 + 68. Slot 5
                    // gives row 2, y 148.
                    c.V1 = c.S6 >> 31;
                    c.V1 = c.S6 + c.V1;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.S7 = c.V0 << 3;
                    c.V0 = 6U;
                    if (c.S6 != c.V0)
                    {
                        c.S1 = c.S7 + 68U;
                    }
                    else
                    {
                        // Slot 6 is the only one in its row and moves to x 220 instead of 48.
                        c.S1 = c.S7 + 68U;
                        c.S0 = c.A0 + 220U;
                    }
                    // The name pointer is entry 46 + slot of the string table.
                    c.V0 = c.S6 + 46U;
                    c.V0 = c.V0 << 2;
                    c.T1 = 2148204544U;
                    c.T1 = c.T1 - 32168U;
                    c.V0 = c.V0 + c.T1;
                    c.A0 = ((PSMemory)m).ReadU32(c.V0);
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.A3 = c.S5;
                    c.RA = 2148499532U;
                    MenuDrawStr(c, m);
                    // Slots 0 to 4 use label strings 8 and 5, while slots 5 and 6 use 43 and 44.
                    c.S3 = (uint)((int)c.S6 < 5 ? 1 : 0);
                    if (c.S3 == 0U)
                    {
                        c.V0 = 43U;
                    }
                    else
                    {
                        c.V0 = 43U;
                        c.V0 = 8U;
                    }
                    c.S2 = c.S0 + 56U;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.V0 = c.V0 << 2;
                    c.T1 = 2148204544U;
                    c.T1 = c.T1 - 32168U;
                    c.V0 = c.V0 + c.T1;
                    c.A0 = ((PSMemory)m).ReadU32(c.V0);
                    c.A3 = c.S5;
                    c.RA = 2148499588U;
                    MenuDrawStr(c, m);
                    // The first word of the record is drawn as a number at x + 112 on the name
                    // line.
                    c.S4 = c.S0 + 112U;
                    c.A1 = c.S4;
                    c.T1 = ((PSMemory)m).ReadU32(c.SP + 56U);
                    c.A2 = c.S1;
                    c.At = 2148073472U;
                    c.At = c.At + c.T1;
                    c.A0 = ((PSMemory)m).ReadU32(c.At + 31812U);
                    c.A3 = c.S5;
                    c.RA = 2148499624U;
                    MenuDrawInt(c, m);
                    if (c.S3 == 0U)
                    {
                        c.V0 = 44U;
                    }
                    else
                    {
                        c.V0 = 44U;
                        c.V0 = 5U;
                    }
                    c.A1 = c.S2;
                    c.S0 = c.S7 + 84U;
                    c.A2 = c.S0;
                    c.V0 = c.V0 << 2;
                    c.T1 = 2148204544U;
                    c.T1 = c.T1 - 32168U;
                    c.V0 = c.V0 + c.T1;
                    c.A0 = ((PSMemory)m).ReadU32(c.V0);
                    c.A3 = c.S5;
                    c.RA = 2148499676U;
                    MenuDrawStr(c, m);
                    // The second record word is shown modulo 100. Multiplying by 0x51EB851F,
                    // taking HI >> 5 and subtracting the sign bit gives the quotient by 100,
                    // truncated toward zero. Then q × 100, built as (3q × 8 + q) × 4, is
                    // subtracted. 1234 gives 34 and −1234 gives −34.
                    c.T1 = ((PSMemory)m).ReadU32(c.SP + 56U);
                    c.V0 = 1374355456U;
                    c.At = 2148073472U;
                    c.At = c.At + c.T1;
                    c.T0 = ((PSMemory)m).ReadU32(c.At + 31816U);
                    c.V0 = c.V0 | 34079U;
                    long product = (long)(int)c.T0 * (long)(int)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A1 = c.S4;
                    c.A2 = c.S0;
                    c.A3 = c.S5;
                    c.V1 = (uint)((int)c.T0 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V0 = c.V0 - c.V1;
                    c.A0 = c.V0 << 1;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 3;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 2;
                    c.A0 = c.T0 - c.A0;
                    c.RA = 2148499760U;
                    MenuDrawInt(c, m);
                    c.V0 = (uint)(c.S6 < 7U ? 1 : 0);
                    if (c.V0 != 0U)
                    {
                        c.T1 = ((PSMemory)m).ReadU32(c.SP + 48U);
                        c.At = 2148401152U;
                        c.At = c.At + c.T1;
                        // The word read per slot is a code address, and each known value picks one
                        // of seven image blocks. Any other value is handed to Dispatcher.Call, and
                        // the method returns at once without drawing later slots.
                        c.V0 = ((PSMemory)m).ReadU32(c.At - 14708U);
                        uint target = c.V0;
                        if (target <= 2148499896U)
                        {
                            if (target == 2148499800U)
                            {
                                goto image0;
                            }
                            if (target == 2148499848U)
                            {
                                goto image1;
                            }
                            if (target == 2148499896U)
                            {
                                goto image2;
                            }
                        }
                        else if (target <= 2148499984U)
                        {
                            if (target == 2148499944U)
                            {
                                goto image3;
                            }
                            if (target == 2148499984U)
                            {
                                goto image4;
                            }
                        }
                        else
                        {
                            if (target == 2148500024U)
                            {
                                goto image5;
                            }
                            if (target == 2148500072U)
                            {
                                goto image6;
                            }
                        }
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    // Each block sets x, y, A3, stack slots 16, 20 and 24, V0 for slot 28 and T1
                    // for slot 36.
                    image0:
                        c.A0 = c.S5;
                        c.A1 = 16U;
                        c.A2 = 64U;
                        c.A3 = 24U;
                        c.V0 = 104U;
                        c.T1 = 129U;
                        ((PSMemory)m).WriteU32(c.SP + 20U, c.V0);
                        c.V0 = 466U;
                        ((PSMemory)m).WriteU32(c.SP + 24U, c.T1);
                        c.T1 = 1U;
                        ((PSMemory)m).WriteU32(c.SP + 16U, c.FP);
                        goto drawImage;
                    image1:
                        c.A0 = c.S5;
                        c.A1 = 176U;
                        c.A2 = 64U;
                        c.A3 = 40U;
                        c.V0 = 32U;
                        ((PSMemory)m).WriteU32(c.SP + 20U, c.V0);
                        c.V0 = 161U;
                        ((PSMemory)m).WriteU32(c.SP + 24U, c.V0);
                        c.V0 = 465U;
                        c.T1 = 1U;
                        ((PSMemory)m).WriteU32(c.SP + 16U, c.FP);
                        goto drawImage;
                    image2:
                        c.A0 = c.S5;
                        c.A1 = 12U;
                        c.A2 = 104U;
                        c.A3 = 32U;
                        c.V0 = 72U;
                        c.T1 = 129U;
                        ((PSMemory)m).WriteU32(c.SP + 20U, c.V0);
                        c.V0 = 468U;
                        ((PSMemory)m).WriteU32(c.SP + 24U, c.T1);
                        c.T1 = 1U;
                        ((PSMemory)m).WriteU32(c.SP + 16U, c.FP);
                        goto drawImage;
                    image3:
                        c.A0 = c.S5;
                        c.A1 = 180U;
                        c.A2 = 104U;
                        c.A3 = 32U;
                        c.V0 = 225U;
                        ((PSMemory)m).WriteU32(c.SP + 24U, c.V0);
                        c.V0 = 470U;
                        c.T1 = 1U;
                        ((PSMemory)m).WriteU32(c.SP + 16U, c.FP);
                        goto clearImageOffset;
                    image4:
                        c.A0 = c.S5;
                        c.A1 = 12U;
                        c.A2 = 144U;
                        c.A3 = 32U;
                        c.V0 = 54U;
                        c.T1 = 129U;
                        ((PSMemory)m).WriteU32(c.SP + 16U, c.V0);
                        c.V0 = 464U;
                        ((PSMemory)m).WriteU32(c.SP + 24U, c.T1);
                        goto setImageFlag;
                    image5:
                        c.A0 = c.S5;
                        c.A1 = 176U;
                        c.A2 = 144U;
                        c.A3 = 40U;
                        c.V0 = 32U;
                        c.T1 = 129U;
                        ((PSMemory)m).WriteU32(c.SP + 20U, c.V0);
                        c.V0 = 467U;
                        ((PSMemory)m).WriteU32(c.SP + 24U, c.T1);
                        c.T1 = 1U;
                        ((PSMemory)m).WriteU32(c.SP + 16U, c.FP);
                        goto drawImage;
                    image6:
                        c.A0 = c.S5;
                        c.A1 = 180U;
                        c.A2 = 184U;
                        c.A3 = 32U;
                        c.V0 = 38U;
                        ((PSMemory)m).WriteU32(c.SP + 16U, c.V0);
                        c.V0 = 185U;
                        ((PSMemory)m).WriteU32(c.SP + 24U, c.V0);
                        c.V0 = 469U;
                    // Blocks 3, 4 and 6 join this shared tail, which zeroes slot 20. Blocks 4 and
                    // 6 also get T1 = 1 here, and they put their own value in slot 16 instead of
                    // FP.
                    setImageFlag:
                        c.T1 = 1U;
                    clearImageOffset:
                        ((PSMemory)m).WriteU32(c.SP + 20U, 0U);
                    // Slot 32 always gets FP (30) and slot 40 is zero.
                    drawImage:
                        ((PSMemory)m).WriteU32(c.SP + 28U, c.V0);
                        ((PSMemory)m).WriteU32(c.SP + 32U, c.FP);
                        ((PSMemory)m).WriteU32(c.SP + 36U, c.T1);
                        ((PSMemory)m).WriteU32(c.SP + 40U, 0U);
                        c.RA = 2148500136U;
                        MenuDrawImg(c, m);
                    }
                }
                // The record offset steps 12 per slot. It is written back before each further pass
                // and once after the last.
                c.S6 = c.S6 + 1U;
                c.T1 = ((PSMemory)m).ReadU32(c.SP + 56U);
                c.V0 = (uint)((int)c.S6 < 7 ? 1 : 0);
                c.T1 = c.T1 + 12U;
                if (c.V0 == 0U)
                {
                    break;
                }
                ((PSMemory)m).WriteU32(c.SP + 56U, c.T1);
            }
            ((PSMemory)m).WriteU32(c.SP + 56U, c.T1);
            c.RA = ((PSMemory)m).ReadU32(c.SP + 100U);
            c.FP = ((PSMemory)m).ReadU32(c.SP + 96U);
            c.S7 = ((PSMemory)m).ReadU32(c.SP + 92U);
            c.S6 = ((PSMemory)m).ReadU32(c.SP + 88U);
            c.S5 = ((PSMemory)m).ReadU32(c.SP + 84U);
            c.S4 = ((PSMemory)m).ReadU32(c.SP + 80U);
            c.S3 = ((PSMemory)m).ReadU32(c.SP + 76U);
            c.S2 = ((PSMemory)m).ReadU32(c.SP + 72U);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 68U);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 64U);
            c.SP = c.SP + 104U;
        }
#endif

        // 0x800F82F4
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F82F4(CpuContext c, IMemory m)
        {
            // Uploads two images through LoadImage. A four-halfword rectangle sits at SP+16: x, y,
            // width, height. Each image starts with a 4-byte header whose byte 0 divided by 4 is
            // the width and whose byte 1 is the height. Pixel data follows at +4.
            c.SP = c.SP - 32U;
            c.A1 = 2148794368U;
            c.A1 = ((PSMemory)m).ReadU32(c.A1 - 15872U);
            c.V0 = 448U;
            ((PSMemory)m).WriteU16(c.SP + 16U, (ushort)c.V0);
            c.V0 = 176U;
            ((PSMemory)m).WriteU32(c.SP + 24U, c.RA);
            ((PSMemory)m).WriteU16(c.SP + 18U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU8(c.A1);
            c.A0 = c.SP + 16U;
            // A width byte of 64 becomes 16.
            c.V0 = c.V0 >> 2;
            ((PSMemory)m).WriteU16(c.SP + 20U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU8(c.A1 + 1U);
            c.A1 = c.A1 + 4U;
            ((PSMemory)m).WriteU16(c.SP + 22U, (ushort)c.V0);
            c.RA = 2148500276U;
            SoTN_main.LoadImage(c, m);
            // The second image goes to x 480. The y halfword at SP+18 is not rewritten, so the
            // value written for the first upload is reused.
            c.A1 = 2148794368U;
            c.A1 = ((PSMemory)m).ReadU32(c.A1 - 15760U);
            c.V0 = 480U;
            ((PSMemory)m).WriteU16(c.SP + 16U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU8(c.A1);
            c.A0 = c.SP + 16U;
            c.V0 = c.V0 >> 2;
            ((PSMemory)m).WriteU16(c.SP + 20U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU8(c.A1 + 1U);
            c.A1 = c.A1 + 4U;
            ((PSMemory)m).WriteU16(c.SP + 22U, (ushort)c.V0);
            c.RA = 2148500324U;
            SoTN_main.LoadImage(c, m);
            c.RA = ((PSMemory)m).ReadU32(c.SP + 24U);
            c.SP = c.SP + 32U;
        }

#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MenuSystemDraw(CpuContext c, IMemory m)
        {
            // Draws the system page: a framed area via func_800F5E68, then six strings at x 32, y
            // 48 to 128 in 16-pixel steps, all from one pointer table.
            c.SP = c.SP - 48U;
            ((PSMemory)m).WriteU32(c.SP + 32U, c.S0);
            c.S0 = c.A0;
            c.A2 = 30U;
            c.A3 = 46U;
            c.A1 = 2147745792U;
            c.A1 = ((PSMemory)m).ReadU32(c.A1 - 13856U);
            c.V0 = 128U;
            ((PSMemory)m).WriteU32(c.SP + 16U, c.V0);
            c.V0 = 12U;
            ((PSMemory)m).WriteU32(c.SP + 20U, c.V0);
            c.V0 = 2148073472U;
            c.V0 = ((PSMemory)m).ReadU32(c.V0 + 30968U);
            c.V1 = 4U;
            ((PSMemory)m).WriteU32(c.SP + 40U, c.RA);
            ((PSMemory)m).WriteU32(c.SP + 36U, c.S1);
            ((PSMemory)m).WriteU32(c.SP + 24U, c.V1);
            // 1 only when the word equals 257 (0x101), else 0, because the XOR leaves zero only on
            // a match.
            c.V0 = c.V0 ^ 257U;
            c.V0 = (uint)(c.V0 < 1U ? 1 : 0);
            ((PSMemory)m).WriteU32(c.SP + 28U, c.V0);
            c.RA = 2148500424U;
            func_800F5E68(c, m);
            c.A1 = 32U;
            c.A2 = 48U;
            c.S1 = 2148204544U;
            // This first string is index 16 of the table used once S1 moves back 64 bytes.
            c.S1 = c.S1 - 32104U;
            c.A0 = ((PSMemory)m).ReadU32(c.S1);
            c.A3 = c.S0;
            c.RA = 2148500452U;
            MenuDrawStr(c, m);
            c.V0 = 2148728832U;
            // Nonzero selects string 17, zero selects 19. The next two options use 18 and 36 the
            // same way, both also falling back to 19.
            c.V0 = ((PSMemory)m).ReadU32(c.V0 + 30208U);
            if (c.V0 == 0U)
            {
                c.V1 = 19U;
            }
            else
            {
                c.V1 = 19U;
                c.V1 = 17U;
            }
            c.A1 = 32U;
            c.A2 = 64U;
            c.S1 = c.S1 - 64U;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.S1;
            c.A0 = ((PSMemory)m).ReadU32(c.V0);
            c.A3 = c.S0;
            c.RA = 2148500508U;
            MenuDrawStr(c, m);
            c.V0 = 2148728832U;
            c.V0 = ((PSMemory)m).ReadU32(c.V0 + 30212U);
            if (c.V0 == 0U)
            {
                c.V1 = 19U;
            }
            else
            {
                c.V1 = 19U;
                c.V1 = 18U;
            }
            c.A1 = 32U;
            c.A2 = 80U;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.S1;
            c.A0 = ((PSMemory)m).ReadU32(c.V0);
            c.A3 = c.S0;
            c.RA = 2148500560U;
            MenuDrawStr(c, m);
            c.A1 = 32U;
            c.A2 = 96U;
            // Fixed strings at indices 35 and 32 of the same table: (−32028 + 32168) / 4 and
            // (−32040 + 32168) / 4.
            c.A0 = 2148204544U;
            c.A0 = ((PSMemory)m).ReadU32(c.A0 - 32028U);
            c.A3 = c.S0;
            c.RA = 2148500584U;
            MenuDrawStr(c, m);
            c.A1 = 32U;
            c.A2 = 112U;
            c.A0 = 2148204544U;
            c.A0 = ((PSMemory)m).ReadU32(c.A0 - 32040U);
            c.A3 = c.S0;
            c.RA = 2148500608U;
            MenuDrawStr(c, m);
            c.V0 = 2147745792U;
            c.V0 = ((PSMemory)m).ReadU32(c.V0 - 16928U);
            if (c.V0 == 0U)
            {
                c.V1 = 19U;
            }
            else
            {
                c.V1 = 19U;
                c.V1 = 36U;
            }
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.S1;
            c.A0 = ((PSMemory)m).ReadU32(c.V0);
            c.A1 = 32U;
            c.A2 = 128U;
            c.A3 = c.S0;
            c.RA = 2148500660U;
            MenuDrawStr(c, m);
            c.RA = ((PSMemory)m).ReadU32(c.SP + 40U);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 36U);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 32U);
            c.SP = c.SP + 48U;
        }
#endif
    }
}
