/*
 * Resolves one pass of box overlaps and hit effects between two fixed arrays of 188-byte records
 * in emulated memory, working only through CpuContext register fields and PSMemory reads and
 * writes. A first loop fills a table with a flag word and a four-word box (x, width, y, height)
 * for each of the 48 records in the first array. A second loop walks the 128 records of the second
 * array and ticks down each record's eleven counters. It then builds that record's box and tests
 * it against table entries whose flags share its selected bits, stopping at the first overlap. A
 * hit adjusts the signed half-word at +62 of the struck record, allocates entities and stamps
 * counters around a ring linked at +96. A last pass steps linked-list nodes through seven
 * table-driven stages.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled;

public static partial class SoTN_lib
{
    /// <summary>
    /// The routine runs as one body over the register fields of c. The callee-saved registers it
    /// overwrites (S0 to S7, FP, RA) are spilled to the stack frame on entry and reloaded from it
    /// just before return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_lib_Impl(CpuContext c, IMemory m)
    {
        // The method needs the PSMemory accessors. Passing any other IMemory implementation makes
        // this cast throw InvalidCastException before anything is written.
        var ps = (PSMemory)m;
        // Opens a 96-byte frame. SP+56 to SP+92 hold saved registers. SP+16 (box y), SP+24
        // (scratch half-word), SP+32 (width minus one), SP+40 (current record pointer) and SP+48
        // (result byte) carry values across branches and calls that reuse the registers.
        c.SP = c.SP - 96;
        // A2 is the flag-table cursor: one 32-bit slot per record of the first array, advanced by
        // 4 per record.
        c.A2 = 528482304;
        // S4 is stored before the next line repoints it; otherwise the caller's value would be
        // lost before the frame could hold it.
        ps.WriteU32(c.SP + 72, c.S4);
        c.S4 = 528482304;
        // Box entries begin 192 bytes after the flag table, which is exactly 48 slots of 4 bytes.
        // Moving A2 by 4 and S4 by 16 per record keeps flag slot k paired with the 16-byte box
        // entry k.
        c.S4 = c.S4 | 192;
        c.A3 = 2147942400;
        // A3 points at the first record of the first array. The loop below stops once A3 plus 188
        // reaches the same base plus 22296, since (22296 - 13272) / 188 = 48 records.
        c.A3 = c.A3 + 13272;
        // With V0 fixed at 1, the else branch below is the one that runs. Both branches store A3
        // in the SP+40 slot.
        c.V0 = 1;
        // The remaining callee-saved registers go to fixed frame offsets that match the reloads at
        // the end of the method.
        ps.WriteU32(c.SP + 92, c.RA);
        ps.WriteU32(c.SP + 88, c.FP);
        ps.WriteU32(c.SP + 84, c.S7);
        ps.WriteU32(c.SP + 80, c.S6);
        ps.WriteU32(c.SP + 76, c.S5);
        ps.WriteU32(c.SP + 68, c.S3);
        ps.WriteU32(c.SP + 64, c.S2);
        ps.WriteU32(c.SP + 60, c.S1);
        ps.WriteU32(c.SP + 56, c.S0);
        if (c.V0 == 0)
        {
            ps.WriteU32(c.SP + 40, c.A3);
        }
        else
        {
            // SP+40 holds the current record pointer between passes. The loop reloads A3 from this
            // slot instead of keeping it in a register.
            ps.WriteU32(c.SP + 40, c.A3);
            // A1 is record + 71, so the displacements below reach record fields: -11 is +60, -69
            // is +2, -55 is +16, -51 is +20, -65 is +6, -53 is +18, -1 is +70, and 0 is +71.
            c.A1 = c.A3 + 71;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Reads the +60 flag half-word zero-extended. A zero value marks the record as not
                // taking part and is stored into its slot as zero.
                c.V0 = (uint)((ushort)ps.ReadU16(c.A1 - 11));
                if (c.V0 == 0)
                {
                    ps.WriteU32(c.A2, c.V0);
                }
                else
                {
                    ps.WriteU32(c.A2, c.V0);
                    // Only records whose flag lacks bit 128 get a box. With bit 128 set, the
                    // nonzero flag stays in the slot and the box entry is skipped unwritten; the
                    // second loop then treats that record as a hit without any box test.
                    c.V0 = c.V0 & 128;
                    if (c.V0 == 0)
                    {
                        // x starts from the signed half-word at +2. The half-word at +20 chooses
                        // whether the signed +16 offset is subtracted (nonzero) or added (zero).
                        // For example, +2 = 100 and +16 = 8 give 92 or 108.
                        c.V1 = (uint)((int)(short)ps.ReadU16(c.A1 - 69));
                        ps.WriteU32(c.S4, c.V1);
                        c.V0 = (uint)((ushort)ps.ReadU16(c.A1 - 51));
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)((int)(short)ps.ReadU16(c.A1 - 55));
                            c.V0 = c.V1 - c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)((int)(short)ps.ReadU16(c.A1 - 55));
                            c.V0 = c.V0 + c.V1;
                        }

                        // x is stored before the range checks, so even a rejected record leaves
                        // its x in the box entry.
                        ps.WriteU32(c.S4, c.V0);
                        // y is the sum of the signed half-words at +6 and +18. It is kept in S3
                        // for the write at L0.
                        c.A0 = (uint)((int)(short)ps.ReadU16(c.A1 - 65));
                        c.V1 = (uint)((int)(short)ps.ReadU16(c.A1 - 53));
                        c.V0 = ps.ReadU32(c.S4);
                        // The unsigned compare after adding 32 accepts x from -32 to 288. x = -10
                        // gives 22 and passes. x = 300 gives 332 and fails, and x = -40 wraps to a
                        // huge unsigned value and also fails.
                        c.V0 = c.V0 + 32;
                        c.V0 = c.V0 < 321 ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.S3 = c.A0 + c.V1;
                        }
                        else
                        {
                            c.S3 = c.A0 + c.V1;
                            // Same test for y with limit 289, accepting -32 to 256.
                            c.V0 = c.S3 + 32;
                            c.V0 = c.V0 < 289 ? 1u : 0u;
                            if (c.V0 != 0)
                            {
                                // The width byte (+70) and height byte (+71) must both be nonzero
                                // for the box to be kept. The height is re-read at L0 for the
                                // fourth word.
                                c.V1 = (uint)((byte)ps.ReadU8(c.A1 - 1));
                                if (c.V1 != 0)
                                {
                                    c.V0 = (uint)((byte)ps.ReadU8(c.A1));
                                    if (c.V0 != 0)
                                    {
                                        goto L0;
                                    }
                                }
                            }
                        }

                        // Any failed check clears the flag slot, so the second loop skips this
                        // record. The box words keep whatever they held before.
                        ps.WriteU32(c.A2, 0);
                        goto L1;
                        // L0 fills the three words after x (width, y, height), leaving S4 16 bytes
                        // past the entry start, ready for the next record.
                        L0:
                        c.S4 = c.S4 + 4;
                        ps.WriteU32(c.S4, c.V1);
                        c.S4 = c.S4 + 4;
                        ps.WriteU32(c.S4, c.S3);
                        c.V0 = (uint)((byte)ps.ReadU8(c.A1));
                        c.S4 = c.S4 + 4;
                        ps.WriteU32(c.S4, c.V0);
                        c.S4 = c.S4 + 4;
                        goto L2;
                    }
                }

                // L1 skips a whole 16-byte entry, so S4 stays paired with A2 for records whose box
                // was not written.
                L1:
                c.S4 = c.S4 + 16;
                L2:
                c.A2 = c.A2 + 4;
                c.A1 = c.A1 + 188;
                // A3 comes back from the SP+40 slot, since A1 and A2 are the only cursors kept in
                // registers across the pass.
                c.A3 = ps.ReadU32(c.SP + 40);
                c.V0 = 2147942400;
                c.V0 = c.V0 + 22296;
                // Advances to the next 188-byte record. The loop ends after the 48th record, when
                // A3 reaches base + 22296.
                c.A3 = c.A3 + 188;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }

                // The slot is updated only when the loop continues. After the loop it is written
                // once more with the end value.
                ps.WriteU32(c.SP + 40, c.A3);
            }
            ps.WriteU32(c.SP + 40, c.A3);
        }

        c.A3 = 2147942400;
        // The second array starts at base + 25304 and ends at base + 65536 - 16168 = base + 49368.
        // That gives (49368 - 25304) / 188 = 128 records visited.
        c.A3 = c.A3 + 25304;
        c.V0 = 1;
        if (c.V0 == 0)
        {
            ps.WriteU32(c.SP + 40, c.A3);
        }
        else
        {
            // From here SP+40 tracks the second array's current record. Counter and stamping code
            // reads it back into A3 whenever it needs that pointer.
            ps.WriteU32(c.SP + 40, c.A3);
            // S7 is record + 62. Relative to S7: -2 is the +60 flags, +8/+9 are width/height, -10
            // is the +52 word, -60 is x at +2, +6 is +68, +10 is +72, +30 is the +92 pointer, and
            // +2/+4 are +64/+66.
            c.S7 = c.A3 + 62;
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 keeps this record's +60 flags for the pass. Its bits select which candidate
                // flags count, request the record-0 test after L10, and steer later branches. The
                // same register is later reused for the amount.
                c.S5 = (uint)((ushort)ps.ReadU16(c.S7 - 2));
                if (c.S5 != 0)
                {
                    // Records with a zero width or height byte are skipped whole, including the
                    // counter tick.
                    c.V0 = (uint)((byte)ps.ReadU8(c.S7 + 8));
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)((byte)ps.ReadU8(c.S7 + 9));
                        if (c.V0 != 0)
                        {
                            // A set bit 256 in the +52 word also skips the record, counters
                            // included.
                            c.V0 = ps.ReadU32(c.S7 - 10);
                            c.V0 = c.V0 & 256;
                            if (c.V0 != 0)
                            {
                                c.S0 = 0;
                            }
                            else
                            {
                                // Each of the eleven bytes at +109 to +119 of the current record
                                // is decremented when nonzero, so a counter of 3 reaches 0 after
                                // three passes and stays there. The candidate test below skips any
                                // source whose counter byte is still nonzero.
                                c.S0 = 0;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = ps.ReadU32(c.SP + 40);
                                    // S0 & 65535 is the byte index 0 to 10; the loop ends when the
                                    // index reaches 11.
                                    c.V0 = c.S0 & 65535;
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = (uint)((byte)ps.ReadU8(c.V1 + 109));
                                    if (c.V0 == 0)
                                    {
                                        c.S0 = c.S0 + 1;
                                    }
                                    else
                                    {
                                        c.S0 = c.S0 + 1;
                                        c.V0 = (uint)((byte)ps.ReadU8(c.V1 + 109));
                                        c.V0 = c.V0 - 1;
                                        ps.WriteU8(c.V1 + 109, (byte)c.V0);
                                    }

                                    c.V0 = c.S0 & 65535;
                                    c.V0 = c.V0 < 11 ? 1u : 0u;
                                } while (c.V0 != 0);

                                // S6 becomes the box x by the same +20/+16 rule as the first loop:
                                // the add path via L4, the subtract path falling into L5.
                                c.V0 = (uint)((ushort)ps.ReadU16(c.S7 - 42));
                                c.S6 = (uint)((ushort)ps.ReadU16(c.S7 - 60));
                                if (c.V0 == 0)
                                {
                                    goto L4;
                                }

                                c.V0 = (uint)((ushort)ps.ReadU16(c.S7 - 46));
                                c.V0 = c.S6 - c.V0;
                                goto L5;
                                // L3 is entered from the candidate loop when the candidate flag
                                // has bit 128. The result byte becomes 255 (A3), and the
                                // candidate's +106 low seven bits are copied to this record's +68,
                                // with no box comparison.
                                L3:
                                Interrupts.Poll(c, m);
                                c.V0 = (uint)((ushort)ps.ReadU16(c.FP + 106));
                                ps.WriteU8(c.SP + 48, (byte)c.A3);
                                c.V0 = c.V0 & 127;
                                ps.WriteU16(c.S7 + 6, (ushort)c.V0);
                                goto L10;
                                L4:
                                c.V0 = (uint)((ushort)ps.ReadU16(c.S7 - 46));
                                c.V0 = c.S6 + c.V0;
                                L5:
                                c.S6 = c.V0;
                                // The 16-bit sum must be below 319, accepting x from -31 to 287. x
                                // = -31 gives 0 and passes; x = -32 gives 65535 and fails. This
                                // window differs by one from the first array's -32 to 288.
                                c.V0 = c.S6 + 31;
                                c.V0 = c.V0 & 65535;
                                c.A0 = (uint)((ushort)ps.ReadU16(c.S7 - 56));
                                c.V1 = (uint)((ushort)ps.ReadU16(c.S7 - 44));
                                c.V0 = c.V0 < 319 ? 1u : 0u;
                                c.A0 = c.A0 + c.V1;
                                if (c.V0 == 0)
                                {
                                    ps.WriteU16(c.SP + 16, (ushort)c.A0);
                                    goto L28;
                                }

                                // y is saved at SP+16 before its range check, so the midpoint and
                                // entity code later can reload it after registers are reused.
                                ps.WriteU16(c.SP + 16, (ushort)c.A0);
                                c.V0 = c.A0 + 31;
                                c.V0 = c.V0 & 65535;
                                // y is accepted from -31 to 255 by the same pattern.
                                c.V0 = c.V0 < 287 ? 1u : 0u;
                                if (c.V0 == 0)
                                {
                                    // S2 keeps only bits 1 to 5 of this record's flags. A
                                    // candidate is considered only if its flag slot shares one of
                                    // them, and S2 = 0 skips the candidate loop entirely.
                                    c.S2 = c.S5 & 62;
                                    goto L28;
                                }

                                c.S2 = c.S5 & 62;
                                // The result byte at SP+48 starts at zero. Any nonzero value later
                                // means a hit was recorded for this record.
                                ps.WriteU8(c.SP + 48, (byte)0);
                                c.V0 = (uint)((byte)ps.ReadU8(c.S7 + 9));
                                c.V1 = (uint)((byte)ps.ReadU8(c.S7 + 8));
                                // S3 = height - 1 and the SP+32 slot = width - 1: the reduced
                                // extents the overlap sums are built from.
                                c.S3 = c.V0 - 1;
                                c.V1 = c.V1 - 1;
                                if (c.S2 == 0)
                                {
                                    // SP+32 is written on both paths because the record-0 test
                                    // after L10 also needs the width term.
                                    ps.WriteU32(c.SP + 32, c.V1);
                                }
                                else
                                {
                                    ps.WriteU32(c.SP + 32, c.V1);
                                    // Candidates start at slot 1 (base|4), box entry 1 (base|208)
                                    // and record 1 (base + 13460 = 13272 + 188). Record 0 of the
                                    // first array is never tested here; it has its own path after
                                    // L10.
                                    c.A2 = 528482304;
                                    c.A2 = c.A2 | 4;
                                    c.S4 = 528482304;
                                    c.FP = 2147942400;
                                    c.FP = c.FP + 13460;
                                    c.V0 = 1;
                                    if (c.V0 == 0)
                                    {
                                        c.S4 = c.S4 | 208;
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | 208;
                                        // S1 = candidate + 72. So S1-14 is the candidate's +58
                                        // index, S1-20 its +52 word, S1+34 its +106, S1 itself its
                                        // +72 byte, and S1+112 its +184 word.
                                        c.S1 = c.FP + 72;
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // V1 holds the candidate's flag slot; it is reused
                                            // below for the bit-128 test.
                                            c.V1 = ps.ReadU32(c.A2);
                                            c.V0 = c.S2 & 65535;
                                            c.V0 = c.V0 & c.V1;
                                            if (c.V0 != 0)
                                            {
                                                // The candidate's +58 half-word picks which of the
                                                // current record's counter bytes gates it. A nonzero
                                                // counter skips that candidate for this pass.
                                                c.V0 = (uint)((ushort)ps.ReadU16(c.S1 - 14));
                                                c.A3 = ps.ReadU32(c.SP + 40);
                                                c.V0 = c.A3 + c.V0;
                                                c.V0 = (uint)((byte)ps.ReadU8(c.V0 + 109));
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.V1 & 128;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 & 128;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A3 = 255;
                                                        goto L3;
                                                    }

                                                    c.A3 = 255;
                                                    // Overlap on x: with sum = (width-1) + candidate
                                                    // width, the 16-bit value (cx - x + sum) is at most
                                                    // 2*sum exactly when -sum <= cx - x <= sum. For sum
                                                    // = 10: cx - x = 5 gives 15 and overlaps; cx - x =
                                                    // -12 gives 65534 and misses.
                                                    c.V0 = (uint)((ushort)ps.ReadU16(c.S4));
                                                    c.S4 = c.S4 + 4;
                                                    c.V1 = ps.ReadU32(c.S4);
                                                    // The width term is rebuilt from SP+32 because A3
                                                    // was just loaded with 255.
                                                    c.A3 = ps.ReadU32(c.SP + 32);
                                                    c.V1 = c.A3 + c.V1;
                                                    c.V0 = c.V0 - c.S6;
                                                    c.V0 = c.V0 + c.V1;
                                                    // Storing to SP+24 and reading it back truncates the
                                                    // difference to 16 bits, which is what makes
                                                    // negative distances wrap to large values.
                                                    ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = (uint)((ushort)ps.ReadU16(c.SP + 24));
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S4 = c.S4 + 4;
                                                    }
                                                    else
                                                    {
                                                        // Same test on y, using height - 1 (S3), the y saved
                                                        // at SP+16, and the candidate's y and height words.
                                                        c.S4 = c.S4 + 4;
                                                        c.V0 = (uint)((ushort)ps.ReadU16(c.S4));
                                                        c.S4 = c.S4 + 4;
                                                        c.V1 = ps.ReadU32(c.S4);
                                                        c.A3 = (uint)((ushort)ps.ReadU16(c.SP + 16));
                                                        c.V1 = c.S3 + c.V1;
                                                        c.V0 = c.V0 - c.A3;
                                                        c.V0 = c.V0 + c.V1;
                                                        ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                                        c.V0 = (uint)((ushort)ps.ReadU16(c.SP + 24));
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.S4 = c.S4 + 4;
                                                        }
                                                        else
                                                        {
                                                            c.S4 = c.S4 + 4;
                                                            // S0 takes the candidate's +106 low seven bits,
                                                            // which L8 writes to this record's +68. If both
                                                            // records' +52 words have the 1048576 bit set, the
                                                            // bookkeeping below is skipped.
                                                            c.A0 = (uint)((ushort)ps.ReadU16(c.S1 + 34));
                                                            c.V0 = ps.ReadU32(c.S1 - 20);
                                                            c.V1 = ps.ReadU32(c.S7 - 10);
                                                            c.V0 = c.V0 & c.V1;
                                                            c.V1 = 1048576;
                                                            c.V0 = c.V0 & c.V1;
                                                            if (c.V0 != 0)
                                                            {
                                                                c.S0 = c.A0 & 127;
                                                            }
                                                            else
                                                            {
                                                                c.S0 = c.A0 & 127;
                                                                // Stores the current record pointer in the
                                                                // candidate's +184, and sets the candidate's +72
                                                                // byte to 3 when this record's flags have bit 8,
                                                                // else 1.
                                                                c.A3 = ps.ReadU32(c.SP + 40);
                                                                c.V0 = c.S5 & 8;
                                                                if (c.V0 == 0)
                                                                {
                                                                    ps.WriteU32(c.S1 + 112, c.A3);
                                                                }
                                                                else
                                                                {
                                                                    ps.WriteU32(c.S1 + 112, c.A3);
                                                                    c.A3 = 3;
                                                                    ps.WriteU8(c.S1, (byte)c.A3);
                                                                    goto L6;
                                                                }

                                                                c.V0 = 1;
                                                                ps.WriteU8(c.S1, (byte)c.V0);
                                                                L6:
                                                                c.V0 = c.S0 & 65535;
                                                                c.A3 = 3;
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = c.S0 & 65535;
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = c.S0 & 65535;
                                                                    c.V0 = ps.ReadU32(c.S7 - 10);
                                                                    c.V0 = c.V0 & 32768;
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        c.V0 = 4;
                                                                        goto L7;
                                                                    }

                                                                    c.V0 = 4;
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = ps.ReadU32(c.V0 - 14372);
                                                                    c.A0 = 1553;
                                                                    // RA gets a fixed value before every Dispatcher.Call
                                                                    // here. The routine actually called is whatever
                                                                    // address was just loaded into V0 from memory.
                                                                    c.RA = 2149316896;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2;
                                                                    ps.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = c.S0 & 65535;
                                                                }

                                                                // Both the call path and the plain path arrive at L7
                                                                // with V0 = 4 and V1 = the copied value, so the
                                                                // value-4 check runs in either case.
                                                                c.V0 = 4;
                                                                L7:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 255;
                                                                    goto L8;
                                                                }

                                                                c.A3 = 255;
                                                                c.V0 = ps.ReadU32(c.S7 - 10);
                                                                c.V0 = c.V0 & 16384;
                                                                if (c.V0 == 0)
                                                                {
                                                                    goto L8;
                                                                }

                                                                c.V0 = 2147745792;
                                                                c.V0 = ps.ReadU32(c.V0 - 14372);
                                                                c.A0 = 1553;
                                                                c.RA = 2149316960;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2;
                                                                ps.WriteU8(c.S1, (byte)c.V0);
                                                            }

                                                            c.A3 = 255;
                                                            L8:
                                                            ps.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                            ps.WriteU8(c.SP + 48, (byte)c.A3);
                                                            goto L10;
                                                        }

                                                        // A y miss has already moved S4 a full 16 bytes, so
                                                        // only A2 advances here.
                                                        c.A2 = c.A2 + 4;
                                                        goto L9;
                                                    }

                                                    // An x miss has moved S4 by 8 so far; 8 more
                                                    // completes the entry, keeping S4 on entry k while
                                                    // A2 is on slot k.
                                                    c.A2 = c.A2 + 4;
                                                    c.S4 = c.S4 + 8;
                                                    goto L9;
                                                }
                                            }

                                            // A flag mismatch, an active counter, or the bit-128
                                            // test leave S4 at the entry start, so it moves the
                                            // full 16 bytes.
                                            c.A2 = c.A2 + 4;
                                            c.S4 = c.S4 + 16;
                                            L9:
                                            c.FP = c.FP + 188;
                                            c.V0 = 2147942400;
                                            c.V0 = c.V0 + 22296;
                                            c.V0 = c.FP < c.V0 ? 1u : 0u;
                                            if (c.V0 == 0)
                                            {
                                                break;
                                            }

                                            c.S1 = c.S1 + 188;
                                        }

                                        c.S1 = c.S1 + 188;
                                    }
                                }

                                L10:
                                c.V0 = c.S5 & 1;
                                if (c.V0 != 0)
                                {
                                    c.V0 = (uint)((byte)ps.ReadU8(c.SP + 48));
                                    if (c.V0 != 0)
                                    {
                                        c.A2 = 528482304;
                                        goto L12;
                                    }

                                    c.A2 = 528482304;
                                    // FP is set to record 0 (base + 13272), so later code reading
                                    // FP fields sees that record. Base + 13330 is record 0's +58
                                    // counter index.
                                    c.FP = 2147942400;
                                    c.FP = c.FP + 13272;
                                    c.V0 = 2147942400;
                                    c.V0 = (uint)((ushort)ps.ReadU16(c.V0 + 13330));
                                    c.A3 = ps.ReadU32(c.SP + 40);
                                    c.S4 = 528482304;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = (uint)((byte)ps.ReadU8(c.V0 + 109));
                                    if (c.V0 != 0)
                                    {
                                        c.S4 = c.S4 | 192;
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | 192;
                                        // Record 0's flag slot must have bit 0. Its box entry at
                                        // base+192 to base+204 is then tested with the same extent
                                        // arithmetic as the candidate loop.
                                        c.V0 = ps.ReadU32(c.A2);
                                        c.V0 = c.V0 & 1;
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = (uint)((ushort)ps.ReadU16(c.S4));
                                            c.S4 = 528482304;
                                            c.V1 = 528482304;
                                            c.V1 = ps.ReadU32(c.V1 + 196);
                                            c.A3 = ps.ReadU32(c.SP + 32);
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V0 = (uint)((ushort)ps.ReadU16(c.SP + 24));
                                            c.V1 = c.V1 << 1;
                                            c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                            if (c.V0 != 0)
                                            {
                                                // A miss on either axis leaves the result byte at
                                                // zero, so processing of this record ends at the
                                                // check after this block.
                                                c.S4 = c.S4 | 200;
                                            }
                                            else
                                            {
                                                c.S4 = c.S4 | 200;
                                                c.V0 = (uint)((ushort)ps.ReadU16(c.S4));
                                                c.S4 = 528482304;
                                                c.V1 = 528482304;
                                                c.V1 = ps.ReadU32(c.V1 + 204);
                                                c.A3 = (uint)((ushort)ps.ReadU16(c.SP + 16));
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = (uint)((ushort)ps.ReadU16(c.SP + 24));
                                                c.V1 = c.V1 << 1;
                                                c.V0 = c.V1 < c.V0 ? 1u : 0u;
                                                if (c.V0 != 0)
                                                {
                                                    c.S4 = c.S4 | 208;
                                                }
                                                else
                                                {
                                                    c.S4 = c.S4 | 208;
                                                    // If this record's signed +64 is nonzero and record
                                                    // 0's signed +62 is less than it: record 0's +184
                                                    // gets the current record pointer, its +72 byte
                                                    // becomes 3 or 1 (by this record's flag bit 8), and
                                                    // this record's +66 and +64 are copied into record
                                                    // 0's +68 and +62.
                                                    c.V1 = (uint)((int)(short)ps.ReadU16(c.S7 + 2));
                                                    if (c.V1 != 0)
                                                    {
                                                        c.V0 = 2147942400;
                                                        c.V0 = (uint)((int)(short)ps.ReadU16(c.V0 + 13334));
                                                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = c.S5 & 8;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5 & 8;
                                                            c.A3 = ps.ReadU32(c.SP + 40);
                                                            c.At = 2147942400;
                                                            ps.WriteU32(c.At + 13456, c.A3);
                                                            if (c.V0 == 0)
                                                            {
                                                                c.A3 = 3;
                                                            }
                                                            else
                                                            {
                                                                c.A3 = 3;
                                                                c.At = 2147942400;
                                                                ps.WriteU8(c.At + 13344, (byte)c.A3);
                                                                goto L11;
                                                            }

                                                            c.V0 = 1;
                                                            c.At = 2147942400;
                                                            ps.WriteU8(c.At + 13344, (byte)c.V0);
                                                            L11:
                                                            c.V0 = (uint)((ushort)ps.ReadU16(c.S7 + 4));
                                                            ps.WriteU16(c.FP + 68, (ushort)c.V0);
                                                            c.V0 = (uint)((ushort)ps.ReadU16(c.S7 + 2));
                                                            ps.WriteU16(c.FP + 62, (ushort)c.V0);
                                                        }
                                                    }

                                                    // Any y overlap with record 0 counts as a hit:
                                                    // result 255, this record's +72 byte set to 128, and
                                                    // record 0's +106 low seven bits copied to this
                                                    // record's +68.
                                                    c.A3 = 255;
                                                    ps.WriteU8(c.SP + 48, (byte)c.A3);
                                                    c.V1 = (uint)((ushort)ps.ReadU16(c.FP + 106));
                                                    c.V0 = 128;
                                                    ps.WriteU8(c.S7 + 10, (byte)c.V0);
                                                    c.V1 = c.V1 & 127;
                                                    ps.WriteU16(c.S7 + 6, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }

                                // A zero result byte means no hit, and this record is finished.
                                c.V0 = (uint)((byte)ps.ReadU8(c.SP + 48));
                                if (c.V0 == 0)
                                {
                                    goto L28;
                                }

                                L12:
                                c.A0 = ps.ReadU32(c.S7 + 30);
                                if (c.A0 == 0)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = (uint)((ushort)ps.ReadU16(c.S7 + 6));
                                    ps.WriteU16(c.S3 + 68, (ushort)c.V0);
                                    c.V0 = (uint)((byte)ps.ReadU8(c.S7 + 10));
                                    ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                    goto L13;
                                }

                                c.S3 = ps.ReadU32(c.SP + 40);
                                L13:
                                c.V0 = ps.ReadU32(c.S3 + 52);
                                c.V0 = c.V0 & 256;
                                if (c.V0 == 0)
                                {
                                    c.V0 = (uint)((byte)ps.ReadU8(c.SP + 48));
                                    if (c.V0 != 0)
                                    {
                                        // SP+24 now holds FP's +106 low seven bits. It is compared
                                        // with 2 and 6 just below and with 5 in the entity code
                                        // after L22.
                                        c.V0 = (uint)((ushort)ps.ReadU16(c.FP + 106));
                                        c.V0 = c.V0 & 127;
                                        ps.WriteU16(c.SP + 24, (ushort)c.V0);
                                        c.V1 = (uint)((ushort)ps.ReadU16(c.SP + 24));
                                        // A value of 2, or 6 while this record's flags have bit
                                        // 32, leads to AllocEntity_lib over the range from
                                        // 2148007936 - 22184 to 6016 bytes past it. Only a nonzero
                                        // result is passed, with A0 = 7, to
                                        // CreateEntityFromEntity_lib.
                                        c.V0 = 2;
                                        if (c.V1 == c.V0)
                                        {
                                            c.V0 = 6;
                                        }
                                        else
                                        {
                                            c.V0 = 6;
                                            if (c.V1 != c.V0)
                                            {
                                                c.V0 = c.S5 & 32;
                                                goto L14;
                                            }

                                            c.V0 = c.S5 & 32;
                                            if (c.V0 == 0)
                                            {
                                                goto L14;
                                            }
                                        }

                                        c.A0 = 2148007936;
                                        c.A0 = c.A0 - 22184;
                                        c.A1 = c.A0 + 6016;
                                        c.RA = 2149317548;
                                        AllocEntity_lib(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0)
                                        {
                                            c.A0 = 7;
                                        }
                                        else
                                        {
                                            c.A0 = 7;
                                            c.A1 = ps.ReadU32(c.SP + 40);
                                            c.A2 = c.S1;
                                            c.RA = 2149317572;
                                            CreateEntityFromEntity_lib(c, m);
                                        }

                                        L14:
                                        c.V0 = (uint)((ushort)ps.ReadU16(c.S3 + 58));
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512;
                                        c.At = c.At + c.V0;
                                        c.S5 = (uint)((ushort)ps.ReadU16(c.At + 7336));
                                        if (c.S5 == 0)
                                        {
                                            c.V0 = 65535;
                                        }
                                        else
                                        {
                                            c.V0 = 65535;
                                            c.V0 = c.S5 + c.V0;
                                            c.A1 = c.V0 & 7;
                                            c.A0 = 1;
                                            c.V0 = c.V0 & 65535;
                                            c.V0 = c.V0 >> 3;
                                            c.At = 2147745792;
                                            c.At = c.At + c.V0;
                                            c.V1 = (uint)((byte)ps.ReadU8(c.At - 16516));
                                            c.A0 = c.A0 << ((int)c.A1 & 0x1f);
                                            c.V1 = c.V1 | c.A0;
                                            c.At = 2147745792;
                                            c.At = c.At + c.V0;
                                            ps.WriteU8(c.At - 16516, (byte)c.V1);
                                        }

                                        c.V0 = 2148073472;
                                        // Runs only while a global byte has bit 2 and the struck
                                        // record's +52 lacks the 16777216 bit. If the word at
                                        // 2148073472 + 29712 is nonzero, a routine is called with
                                        // A0 = the word 4 bytes after it, and the word is then
                                        // cleared.
                                        c.V0 = (uint)((byte)ps.ReadU8(c.V0 + 31091));
                                        c.V0 = c.V0 & 2;
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = 16777216;
                                        }
                                        else
                                        {
                                            c.S1 = 16777216;
                                            c.V0 = ps.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & c.S1;
                                            if (c.V0 == 0)
                                            {
                                                c.S0 = 2148073472;
                                                c.S0 = c.S0 + 29712;
                                                c.V0 = ps.ReadU32(c.S0);
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 2148073472;
                                                    c.A0 = ps.ReadU32(c.A0 + 29716);
                                                    c.V0 = 2147745792;
                                                    c.V0 = ps.ReadU32(c.V0 - 14412);
                                                    c.RA = 2149317756;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    ps.WriteU32(c.S0, 0);
                                                }

                                                // The table offset 40*n comes from ((n << 2) + n) <<
                                                // 3; for n = 3 that is (12 + 3) * 8 = 120. The first
                                                // word of that entry goes to BottomCornerText_lib
                                                // with A1 = 0.
                                                c.V1 = (uint)((ushort)ps.ReadU16(c.S3 + 58));
                                                c.V0 = c.V1 << 2;
                                                c.V0 = c.V0 + c.V1;
                                                c.V1 = 2147745792;
                                                c.V1 = ps.ReadU32(c.V1 - 14328);
                                                c.V0 = c.V0 << 3;
                                                c.V0 = c.V0 + c.V1;
                                                c.A0 = ps.ReadU32(c.V0);
                                                c.A1 = 0;
                                                c.RA = 2149317804;
                                                BottomCornerText_lib(c, m);
                                                c.V0 = ps.ReadU32(c.S3 + 52);
                                                // Setting the 16777216 bit makes this block run at
                                                // most once per struck record.
                                                c.V0 = c.V0 | c.S1;
                                                ps.WriteU32(c.S3 + 52, c.V0);
                                            }
                                        }

                                        // The result byte is cleared here and refilled later with
                                        // the hit kind. If this record's flags have bit 8 and FP's
                                        // +60 flags have bit 4, the adjustment below is skipped
                                        // and L22 runs directly.
                                        c.V0 = (uint)((ushort)ps.ReadU16(c.S7 - 2));
                                        c.V0 = c.V0 & 8;
                                        if (c.V0 == 0)
                                        {
                                            ps.WriteU8(c.SP + 48, (byte)0);
                                        }
                                        else
                                        {
                                            ps.WriteU8(c.SP + 48, (byte)0);
                                            c.V0 = (uint)((ushort)ps.ReadU16(c.FP + 60));
                                            c.V0 = c.V0 & 4;
                                            if (c.V0 != 0)
                                            {
                                                goto L22;
                                            }
                                        }

                                        // With a zero +62, the block below is skipped, and S5
                                        // still holds the table value read at L14 when L15
                                        // examines it.
                                        c.V0 = (uint)((int)(short)ps.ReadU16(c.S3 + 62));
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = (uint)((int)(short)ps.ReadU16(c.FP + 64));
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = 0;
                                            }
                                            else
                                            {
                                                c.S5 = 0;
                                                // Unless FP's flags have bit 128, S6 and the y at
                                                // SP+16 become midpoints with the matched box: S4 -
                                                // 16 is that entry's x and S4 - 8 its y.
                                                c.V0 = (uint)((ushort)ps.ReadU16(c.FP + 60));
                                                c.V0 = c.V0 & 128;
                                                if (c.V0 == 0)
                                                {
                                                    c.S4 = c.S4 - 16;
                                                    c.V0 = (uint)((ushort)ps.ReadU16(c.S4));
                                                    c.S4 = c.S4 + 8;
                                                    c.A3 = (uint)((ushort)ps.ReadU16(c.SP + 16));
                                                    c.V0 = c.S6 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    // Adding the sign bit before the shift rounds toward
                                                    // zero. An x sum of 211 gives 105; -5 gives -4 after
                                                    // the add, and -2 after the shift once truncated to
                                                    // 16 bits.
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = (uint)((ushort)ps.ReadU16(c.S4));
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    ps.WriteU16(c.SP + 16, (ushort)c.V1);
                                                }

                                                // The list head is 52 times a global index plus
                                                // 2148007936 + 28652, built as ((i<<1)+i)<<2, then
                                                // +i, then <<2. For i = 2: 6, 24, 26, 104.
                                                c.V0 = 2148073472;
                                                c.V0 = ps.ReadU32(c.V0 + 29688);
                                                c.V1 = c.V0 << 1;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V1 = c.V1 + c.V0;
                                                c.V1 = c.V1 << 2;
                                                c.V0 = 2148007936;
                                                c.V0 = c.V0 + 28652;
                                                c.S0 = c.V1 + c.V0;
                                                if (c.S0 != 0)
                                                {
                                                    do
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        // The first node whose +50 is 8 is claimed. Its four
                                                        // x fields get two values 32 apart around S6 plus a
                                                        // random offset of -13 to -6; its y fields get the
                                                        // same around the midpoint y with -10 to -3. Its +19
                                                        // restarts at 0.
                                                        c.V1 = (uint)((ushort)ps.ReadU16(c.S0 + 50));
                                                        c.V0 = 8;
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 409;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 409;
                                                            ps.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                            c.RA = 2149318060;
                                                            Random_lib(c, m);
                                                            c.V0 = c.V0 & 7;
                                                            // Random 5 gives 5 - 13 = -8; with S6 = 100 that is
                                                            // 92, so the fields get 89 and 121.
                                                            c.V0 = c.V0 - 13;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 3;
                                                            c.V0 = c.V0 + 29;
                                                            ps.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                            c.RA = 2149318100;
                                                            Random_lib(c, m);
                                                            c.V0 = c.V0 & 7;
                                                            c.A3 = (uint)((ushort)ps.ReadU16(c.SP + 16));
                                                            c.V0 = c.V0 - 10;
                                                            ps.WriteU8(c.S0 + 19, (byte)0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 3;
                                                            c.V0 = c.V0 + 29;
                                                            ps.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                            ps.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                            // +38 takes one more than the larger of FP's and
                                                            // this record's +36; equal values use this record's.
                                                            c.V1 = (uint)((ushort)ps.ReadU16(c.FP + 36));
                                                            c.V0 = (uint)((ushort)ps.ReadU16(c.S7 - 26));
                                                            c.V0 = c.V0 < c.V1 ? 1u : 0u;
                                                            if (c.V0 != 0)
                                                            {
                                                                c.V0 = (uint)((ushort)ps.ReadU16(c.FP + 36));
                                                                c.V0 = c.V0 + 1;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = (uint)((ushort)ps.ReadU16(c.S7 - 26));
                                                                c.V0 = c.V0 + 1;
                                                            }

                                                            ps.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                            // Marking the node 2 and leaving the walk means at
                                                            // most one node is claimed per hit.
                                                            c.V0 = 2;
                                                            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                            break;
                                                        }

                                                        // Other nodes are passed over by following the word
                                                        // at +0 until it is zero.
                                                        c.S0 = ps.ReadU32(c.S0);
                                                    } while (c.S0 != 0);
                                                }

                                                // If FP's +64 is nonzero and the struck record's +62
                                                // is not 32767, the routine stored at 2147745792 -
                                                // 14296 is called with A0 = current record and A1 =
                                                // FP. Its result becomes the amount in S5.
                                                c.V0 = (uint)((int)(short)ps.ReadU16(c.FP + 64));
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 32767;
                                                }
                                                else
                                                {
                                                    c.A3 = 32767;
                                                    c.V0 = (uint)((int)(short)ps.ReadU16(c.S3 + 62));
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0;
                                                        goto L15;
                                                    }

                                                    c.S5 = 0;
                                                    c.A0 = ps.ReadU32(c.SP + 40);
                                                    c.V0 = 2147745792;
                                                    c.V0 = ps.ReadU32(c.V0 - 14296);
                                                    c.A1 = c.FP;
                                                    c.RA = 2149318280;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    // A FP +60 value of exactly 4 forces the amount to
                                                    // zero.
                                                    c.V1 = (uint)((ushort)ps.ReadU16(c.FP + 60));
                                                    c.V0 = 4;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0;
                                                    }

                                                    // Runs only while a global byte has bit 2, the
                                                    // struck record lacks the 67108864 bit in +52, and
                                                    // the amount is nonzero. An entity from the range at
                                                    // 2148007936 - 10152 is then allocated and passed to
                                                    // DestroyEntity_lib.
                                                    c.V0 = 2148073472;
                                                    c.V0 = (uint)((byte)ps.ReadU8(c.V0 + 31087));
                                                    c.V0 = c.V0 & 2;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = 67108864;
                                                        goto L15;
                                                    }

                                                    c.V1 = 67108864;
                                                    c.V0 = ps.ReadU32(c.S3 + 52);
                                                    c.V0 = c.V0 & c.V1;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.S5 & 65535;
                                                        goto L15;
                                                    }

                                                    c.V0 = c.S5 & 65535;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = c.S5 & 65535;
                                                        goto L16;
                                                    }

                                                    c.V1 = c.S5 & 65535;
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - 10152;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149318372;
                                                    AllocEntity_lib(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.V1 = c.S5 & 65535;
                                                        goto L16;
                                                    }

                                                    c.V1 = c.S5 & 65535;
                                                    c.A0 = c.S1;
                                                    c.RA = 2149318392;
                                                    DestroyEntity_lib(c, m);
                                                    c.V0 = 4;
                                                    // That entity gets +38 = 4, a fixed word at +40, the
                                                    // midpoint x and y at +2 and +6, and the amount at
                                                    // +48.
                                                    ps.WriteU16(c.S1 + 38, (ushort)c.V0);
                                                    c.V0 = 2149318656;
                                                    c.V0 = c.V0 + 1660;
                                                    ps.WriteU32(c.S1 + 40, c.V0);
                                                    ps.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                    c.A3 = (uint)((ushort)ps.ReadU16(c.SP + 16));
                                                    ps.WriteU16(c.S1 + 48, (ushort)c.S5);
                                                    ps.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                    goto L15;
                                                }

                                                c.S5 = 0;
                                            }

                                            L15:
                                            c.V1 = c.S5 & 65535;
                                            L16:
                                            c.V0 = 49152;
                                            // An amount of 49152 sets bit 32 in the struck
                                            // record's +72 and is dropped to zero. Otherwise, bit
                                            // 15 set makes the result byte 9 and is handled as an
                                            // addition below.
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = c.S5 & 32768;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 32768;
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 9;
                                                }
                                                else
                                                {
                                                    c.A3 = 9;
                                                    ps.WriteU8(c.SP + 48, (byte)c.A3);
                                                    goto L18;
                                                }

                                                // For a plain amount: if FP's +66 has any bit above
                                                // bit 5, the first of ten half-word masks at
                                                // 2149056512 + 8156 that shares a bit picks the
                                                // result byte from the byte table at +8176. If none
                                                // match, the byte stays zero.
                                                c.S2 = (uint)((ushort)ps.ReadU16(c.FP + 66));
                                                c.V0 = c.S2 & 65472;
                                                if (c.V0 == 0)
                                                {
                                                    c.S0 = 0;
                                                    goto L18;
                                                }

                                                c.S0 = 0;
                                                c.A0 = 2149056512;
                                                c.A0 = c.A0 + 8156;
                                                c.V1 = c.S0 & 65535;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = (uint)((ushort)ps.ReadU16(c.V0));
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S0 = c.S0 + 1;
                                                        goto L17;
                                                    }

                                                    c.S0 = c.S0 + 1;
                                                    c.V0 = c.S0 & 65535;
                                                    c.V0 = c.V0 < 10 ? 1u : 0u;
                                                    if (c.V0 == 0)
                                                    {
                                                        break;
                                                    }

                                                    c.V1 = c.S0 & 65535;
                                                }

                                                c.V1 = c.S0 & 65535;
                                                c.V0 = c.S5 & 65535;
                                                goto L19;
                                                L17:
                                                c.At = 2149056512;
                                                c.At = c.At + c.V1;
                                                // V1 still holds the matching index i, so the byte
                                                // comes from 8176 + i.
                                                c.V1 = (uint)((byte)ps.ReadU8(c.At + 8176));
                                                ps.WriteU8(c.SP + 48, (byte)c.V1);
                                                goto L18;
                                            }

                                            c.V0 = (uint)((byte)ps.ReadU8(c.S3 + 72));
                                            c.S5 = 0;
                                            c.V0 = c.V0 | 32;
                                            ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                            L18:
                                            c.V0 = c.S5 & 65535;
                                            L19:
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = c.S5 & 32768;
                                                goto L26;
                                            }

                                            c.V0 = c.S5 & 32768;
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = c.S5 & 16383;
                                            }
                                            else
                                            {
                                                // With bit 15 set, the low 14 bits are added to +62.
                                                // The result is capped by the half-word at +4 of the
                                                // record's 40-byte table entry; 50 + 20 = 70 with
                                                // cap 64 stores 64.
                                                c.V0 = c.S5 & 16383;
                                                c.V1 = (uint)((ushort)ps.ReadU16(c.S3 + 62));
                                                c.A0 = (uint)((ushort)ps.ReadU16(c.S3 + 58));
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                ps.WriteU16(c.S3 + 62, (ushort)c.V1);
                                                c.A0 = 2147745792;
                                                c.A0 = ps.ReadU32(c.A0 - 14328);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = (uint)((ushort)ps.ReadU16(c.V0 + 4));
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (int)c.S2 < (int)c.V1 ? 1u : 0u;
                                                if (c.V1 == 0)
                                                {
                                                    goto L21;
                                                }

                                                ps.WriteU16(c.S3 + 62, (ushort)c.S2);
                                                goto L21;
                                            }

                                            // When the struck record's +52 has bit 16, the routine
                                            // stored at 2147745792 - 14372 is called with A0 =
                                            // 1797 if a global word is nonzero, else 1582 if FP's
                                            // +106 has bit 128, else 1656.
                                            c.V0 = ps.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 16;
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = c.S5 & 16383;
                                            }
                                            else
                                            {
                                                c.S5 = c.S5 & 16383;
                                                c.V0 = 2147745792;
                                                c.V0 = ps.ReadU32(c.V0 - 13920);
                                                if (c.V0 == 0)
                                                {
                                                    c.A0 = 1797;
                                                }
                                                else
                                                {
                                                    c.A0 = 1797;
                                                    c.V0 = 2147745792;
                                                    c.V0 = ps.ReadU32(c.V0 - 14372);
                                                    goto L20;
                                                }

                                                c.V0 = (uint)((ushort)ps.ReadU16(c.FP + 106));
                                                c.V0 = c.V0 & 128;
                                                if (c.V0 == 0)
                                                {
                                                    c.A0 = 1582;
                                                }
                                                else
                                                {
                                                    c.A0 = 1582;
                                                    c.V0 = 2147745792;
                                                    c.V0 = ps.ReadU32(c.V0 - 14372);
                                                    goto L20;
                                                }

                                                c.V0 = 2147745792;
                                                c.V0 = ps.ReadU32(c.V0 - 14372);
                                                c.A0 = 1656;
                                                L20:
                                                c.RA = 2149318792;
                                                Dispatcher.Call(c, m, c.V0);
                                            }

                                            // Unless +62 is 32766, the low bits of +72 grade the
                                            // amount against the remaining value before
                                            // subtracting. Value < 2*amount sets 3, < 4*amount
                                            // sets 2, otherwise 1. Value 30 with amount 10 sets 2
                                            // and leaves 20.
                                            c.V1 = (uint)((int)(short)ps.ReadU16(c.S3 + 62));
                                            c.V0 = 32766;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = c.S5 & 65535;
                                            }
                                            else
                                            {
                                                c.A0 = c.S5 & 65535;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = (uint)((byte)ps.ReadU8(c.S3 + 72));
                                                    c.V0 = c.V0 | 3;
                                                }
                                                else
                                                {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = (uint)((byte)ps.ReadU8(c.S3 + 72));
                                                        c.V0 = c.V0 | 2;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = (uint)((byte)ps.ReadU8(c.S3 + 72));
                                                        c.V0 = c.V0 | 1;
                                                    }
                                                }

                                                ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                                c.V0 = (uint)((ushort)ps.ReadU16(c.S3 + 62));
                                                c.V0 = c.V0 - c.S5;
                                                ps.WriteU16(c.S3 + 62, (ushort)c.V0);
                                            }

                                            // If FP's +66 has bit 64 and the struck record's +60
                                            // has bit 16, an entity is allocated and built with A0
                                            // = 13 at the midpoint, with +36 = 192. Its +48
                                            // becomes 1 when the midpoint x is greater than this
                                            // record's +2.
                                            c.V0 = (uint)((ushort)ps.ReadU16(c.FP + 66));
                                            c.V0 = c.V0 & 64;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = (uint)((ushort)ps.ReadU16(c.S3 + 60));
                                                c.V0 = c.V0 & 16;
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - 22184;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149318952;
                                                    AllocEntity_lib(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.A0 = 13;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 13;
                                                        c.A1 = ps.ReadU32(c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149318976;
                                                        CreateEntityFromEntity_lib(c, m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)((int)(short)ps.ReadU16(c.S7 - 60));
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
                                                        if (c.V1 == 0)
                                                        {
                                                            c.V0 = 1;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 1;
                                                            ps.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                        }

                                                        ps.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                        c.A3 = (uint)((ushort)ps.ReadU16(c.SP + 16));
                                                        c.V0 = 192;
                                                        ps.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                        ps.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                    }
                                                }
                                            }

                                            L21:
                                            c.V0 = (uint)((int)(short)ps.ReadU16(c.S3 + 62));
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A1 = (uint)((ushort)ps.ReadU16(c.FP + 58));
                                                c.A2 = 4194304;
                                                c.V1 = c.S1 + c.A1;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    // The counter byte at +109 plus FP's +58 index is
                                                    // set to FP's +73, one higher for ring records at
                                                    // addresses above the struck record. Through the
                                                    // gate in the candidate loop, that source then skips
                                                    // them until the byte counts down.
                                                    c.A0 = (uint)((byte)ps.ReadU8(c.FP + 73));
                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                    if (c.V0 == 0)
                                                    {
                                                        ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                                    }
                                                    else
                                                    {
                                                        ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                                        c.V0 = c.A0 + 1;
                                                        ps.WriteU8(c.V1 + 109, (byte)c.V0);
                                                    }

                                                    // Unless the current record's +52 has the 4194304
                                                    // bit, each ring record copies FP's +88.
                                                    c.V0 = ps.ReadU32(c.S7 - 10);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = (uint)((ushort)ps.ReadU16(c.FP + 88));
                                                        ps.WriteU16(c.S1 + 88, (ushort)c.V0);
                                                    }

                                                    // A zero +106 is refilled from +22 only while the
                                                    // low four bits of +52 are zero. After that those
                                                    // four bits are set and +73 gets the result byte.
                                                    c.V0 = (uint)((ushort)ps.ReadU16(c.S1 + 106));
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = ps.ReadU32(c.S1 + 52);
                                                        c.V0 = c.V0 & 15;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = (uint)((ushort)ps.ReadU16(c.S1 + 22));
                                                            ps.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                        }
                                                    }

                                                    c.V0 = ps.ReadU32(c.S1 + 52);
                                                    c.A3 = (uint)((byte)ps.ReadU8(c.SP + 48));
                                                    c.V0 = c.V0 | 15;
                                                    ps.WriteU8(c.S1 + 73, (byte)c.A3);
                                                    ps.WriteU32(c.S1 + 52, c.V0);
                                                    c.S1 = ps.ReadU32(c.S1 + 96);
                                                    if (c.S1 == 0)
                                                    {
                                                        goto L28;
                                                    }

                                                    // Returning to the struck record ends the walk
                                                    // normally.
                                                    if (c.S1 == c.S3)
                                                    {
                                                        break;
                                                    }

                                                    c.V1 = c.S1 + c.A1;
                                                }

                                                // Moving S7 here and jumping to L29 has the same
                                                // effect as the step at L28.
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 = c.S7 + 188;
                                                goto L29;
                                            }
                                        }

                                        L22:
                                        c.A0 = c.S3;
                                        c.RA = 2149319216;
                                        PreventEntityFromRespawning_lib(c, m);
                                        // S6 becomes the struck record's 40-byte table entry.
                                        // Unless +72 has bit 128, that entry's +24 and +22
                                        // half-words go to the routine stored at 2147745792 -
                                        // 14264.
                                        c.V0 = (uint)((ushort)ps.ReadU16(c.S3 + 58));
                                        c.A0 = 2147745792;
                                        c.A0 = ps.ReadU32(c.A0 - 14328);
                                        c.V1 = c.V0 << 2;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 << 3;
                                        c.V0 = (uint)((byte)ps.ReadU8(c.S3 + 72));
                                        c.V0 = c.V0 & 128;
                                        if (c.V0 != 0)
                                        {
                                            c.S6 = c.V1 + c.A0;
                                        }
                                        else
                                        {
                                            c.S6 = c.V1 + c.A0;
                                            c.A0 = (uint)((ushort)ps.ReadU16(c.S6 + 24));
                                            c.A1 = (uint)((ushort)ps.ReadU16(c.S6 + 22));
                                            c.V0 = 2147745792;
                                            c.V0 = ps.ReadU32(c.V0 - 14264);
                                            c.RA = 2149319288;
                                            Dispatcher.Call(c, m, c.V0);
                                            // With the 4096 bit in +52, a global counter is
                                            // incremented only while it does not exceed 999998
                                            // (983040 | 16958), so it stops at 999999.
                                            c.V0 = ps.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 4096;
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = 983040;
                                            }
                                            else
                                            {
                                                c.V0 = 983040;
                                                c.A0 = 2148073472;
                                                c.A0 = c.A0 + 31732;
                                                c.V1 = ps.ReadU32(c.A0);
                                                c.V0 = c.V0 | 16958;
                                                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.V1 + 1;
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 + 1;
                                                    ps.WriteU32(c.A0, c.V0);
                                                }
                                            }
                                        }

                                        // Bits 10 and 11 of the half-word at +52 select one of
                                        // three bytes at 2149056512 + 8136 + (bits >> 10). That
                                        // byte goes to the routine stored at 2147745792 - 14216.
                                        c.V0 = (uint)((ushort)ps.ReadU16(c.S3 + 52));
                                        c.S0 = c.V0 & 3072;
                                        if (c.S0 == 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = 2149319368;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512;
                                            c.At = c.At + c.V1;
                                            c.A0 = (uint)((byte)ps.ReadU8(c.At + 8136));
                                            c.V1 = 2147745792;
                                            c.V1 = ps.ReadU32(c.V1 - 14216);
                                            // The low byte of the earlier rand result must be
                                            // below that routine's result; a result of 64 lets
                                            // bytes 0 to 63 through to the allocation.
                                            c.S0 = c.V0 & 255;
                                            c.RA = 2149319404;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (int)c.S0 < (int)c.V0 ? 1u : 0u;
                                            if (c.S0 == 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A0 = 2148007936;
                                                c.A0 = c.A0 - 22184;
                                                c.A1 = c.A0 + 6016;
                                                c.RA = 2149319432;
                                                AllocEntity_lib(c, m);
                                                // A zero allocation skips creation and field writes;
                                                // S5 is zero unless the bit-64 path below sets it.
                                                c.S1 = c.V0;
                                                if (c.S1 == 0)
                                                {
                                                    c.S5 = 0;
                                                }
                                                else
                                                {
                                                    c.S5 = 0;
                                                    // If SP+24 is 5, a random 12-bit value scans
                                                    // threshold/value half-word pairs at 2149056512 +
                                                    // 8252 and takes the value of the first pair whose
                                                    // threshold is not below it. r = 100 with pairs (50,
                                                    // a), (120, b) yields b.
                                                    c.V1 = (uint)((ushort)ps.ReadU16(c.SP + 24));
                                                    c.V0 = 5;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S0 = 2149056512;
                                                        c.S0 = c.S0 + 8252;
                                                        c.RA = 2149319476;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 4095;
                                                        while (true)
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = (uint)((ushort)ps.ReadU16(c.S0));
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 == 0)
                                                            {
                                                                c.S0 = c.S0 + 2;
                                                                break;
                                                            }

                                                            c.S0 = c.S0 + 2;
                                                            c.S0 = c.S0 + 2;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Otherwise the routine stored at 2147745792 - 14212
                                                        // is called with the table entry. Result bit 64
                                                        // takes +26 of the entry; 371 becomes 362 when a
                                                        // global word is zero, and without that swap S5 gets
                                                        // the +58 table half-word.
                                                        c.V0 = 2147745792;
                                                        c.V0 = ps.ReadU32(c.V0 - 14212);
                                                        c.A0 = c.S6;
                                                        c.RA = 2149319528;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1 & 64;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.S2 = c.V1;
                                                        }
                                                        else
                                                        {
                                                            c.S2 = c.V1;
                                                            c.S2 = (uint)((ushort)ps.ReadU16(c.S6 + 26));
                                                            c.V0 = 371;
                                                            c.V1 = c.S2 & 65535;
                                                            if (c.V1 == c.V0)
                                                            {
                                                                c.V0 = 2147745792;
                                                                c.V0 = ps.ReadU32(c.V0 - 16928);
                                                                if (c.V0 == 0)
                                                                {
                                                                    c.S2 = 362;
                                                                    goto L24;
                                                                }
                                                            }

                                                            c.V0 = (uint)((ushort)ps.ReadU16(c.S3 + 58));
                                                            c.V0 = c.V0 << 1;
                                                            c.At = 2149056512;
                                                            c.At = c.At + c.V0;
                                                            c.S5 = (uint)((ushort)ps.ReadU16(c.At + 7336));
                                                            c.V0 = c.S2 & 65535;
                                                            goto L25;
                                                        }

                                                        // Result bit 32 takes +28 of the entry. Any other
                                                        // result goes to L23 as an index.
                                                        c.V0 = c.V1 & 32;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = c.S2 & 65535;
                                                            goto L23;
                                                        }

                                                        c.V0 = c.S2 & 65535;
                                                        c.S2 = (uint)((ushort)ps.ReadU16(c.S6 + 28));
                                                        c.V0 = c.S2 & 65535;
                                                        goto L25;
                                                    }

                                                    c.S2 = (uint)((ushort)ps.ReadU16(c.S0));
                                                    c.V0 = c.S2 & 65535;
                                                    goto L25;
                                                    L23:
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = (uint)((ushort)ps.ReadU16(c.At + 8188));
                                                    L24:
                                                    c.V0 = c.S2 & 65535;
                                                    L25:
                                                    c.V0 = c.V0 < 128 ? 1u : 0u;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 3;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 3;
                                                        c.S2 = c.S2 - 128;
                                                        c.A0 = 10;
                                                    }

                                                    c.A1 = ps.ReadU32(c.SP + 40);
                                                    c.A2 = c.S1;
                                                    c.RA = 2149319716;
                                                    CreateEntityFromEntity_lib(c, m);
                                                    // The new entity gets S5 at +148, the chosen value
                                                    // at +48, and a fixed word assembled from two
                                                    // literals at +12.
                                                    c.V1 = 4294705152;
                                                    c.V1 = c.V1 | 32768;
                                                    c.V0 = c.S5 & 65535;
                                                    ps.WriteU32(c.S1 + 148, c.V0);
                                                    ps.WriteU16(c.S1 + 48, (ushort)c.S2);
                                                    ps.WriteU32(c.S1 + 12, c.V1);
                                                }

                                                // S1 is reset to the struck record after the
                                                // allocation, so the ring walk below starts there.
                                                c.S1 = c.S3;
                                            }
                                        }

                                        // Every record on the ring from the struck record gets
                                        // fixed bits ORed into +52 and one high bit masked off,
                                        // and +106 refilled from +22 when zero. Then its low four
                                        // bits of +52 are set and +73 gets the result byte. A null
                                        // link leaves via L28; returning to the start ends the
                                        // walk.
                                        c.A1 = 1048576;
                                        c.A1 = c.A1 | 49408;
                                        c.A0 = 3758030848;
                                        c.A0 = c.A0 | 65535;
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = ps.ReadU32(c.S1 + 52);
                                            c.V1 = (uint)((ushort)ps.ReadU16(c.S1 + 106));
                                            c.V0 = c.V0 | c.A1;
                                            c.V0 = c.V0 & c.A0;
                                            if (c.V1 != 0)
                                            {
                                                ps.WriteU32(c.S1 + 52, c.V0);
                                            }
                                            else
                                            {
                                                ps.WriteU32(c.S1 + 52, c.V0);
                                                c.V0 = (uint)((ushort)ps.ReadU16(c.S1 + 22));
                                                ps.WriteU16(c.S1 + 106, (ushort)c.V0);
                                            }

                                            c.V0 = ps.ReadU32(c.S1 + 52);
                                            c.A3 = (uint)((byte)ps.ReadU8(c.SP + 48));
                                            c.V0 = c.V0 | 15;
                                            ps.WriteU8(c.S1 + 73, (byte)c.A3);
                                            ps.WriteU32(c.S1 + 52, c.V0);
                                            c.S1 = ps.ReadU32(c.S1 + 96);
                                            if (c.S1 == 0)
                                            {
                                                goto L28;
                                            }
                                        } while (c.S1 != c.S3);

                                        // Advances S7 and joins the array loop at L29.
                                        c.S7 = c.S7 + 188;
                                        goto L29;
                                        L26:
                                        c.V1 = (uint)((byte)ps.ReadU8(c.S3 + 72));
                                        c.V0 = c.V1 & 15;
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = c.V1 | 16;
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 | 16;
                                            ps.WriteU8(c.S3 + 72, (byte)c.V0);
                                        }

                                        // With +52 bit 16 and a nonzero FP +64, the routine stored
                                        // at 2147745792 - 14372 is called with A0 = 1553.
                                        c.V0 = ps.ReadU32(c.S3 + 52);
                                        c.V0 = c.V0 & 16;
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)((int)(short)ps.ReadU16(c.FP + 64));
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = 2147745792;
                                                c.V0 = ps.ReadU32(c.V0 - 14372);
                                                c.A0 = 1553;
                                                c.RA = 2149319928;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }

                                        // Stamps counters along the ring as in the damage path.
                                        // When the current record's +62 (read through S7) is
                                        // 32767, ring records whose own +62 differs are left
                                        // alone.
                                        c.A1 = (uint)((ushort)ps.ReadU16(c.FP + 58));
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)((int)(short)ps.ReadU16(c.S7));
                                            c.A3 = 32767;
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)((int)(short)ps.ReadU16(c.S1 + 62));
                                                if (c.V0 != c.V1)
                                                {
                                                    goto L27;
                                                }
                                            }

                                            c.V1 = c.S1 + c.A1;
                                            c.A0 = (uint)((byte)ps.ReadU8(c.FP + 73));
                                            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                            if (c.V0 == 0)
                                            {
                                                ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                            }
                                            else
                                            {
                                                ps.WriteU8(c.V1 + 109, (byte)c.A0);
                                                c.V0 = c.A0 + 1;
                                                ps.WriteU8(c.V1 + 109, (byte)c.V0);
                                            }

                                            L27:
                                            c.S1 = ps.ReadU32(c.S1 + 96);
                                        } while (c.S1 != 0 && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }

                // L28 moves S7 to the next record's +62. L29 is entered by paths that have already
                // done so.
                L28:
                c.S7 = c.S7 + 188;
                L29:
                c.A3 = ps.ReadU32(c.SP + 40);
                c.V0 = 2148007936;
                c.V0 = c.V0 - 16168;
                // The loop ends after the 128th record.
                c.A3 = c.A3 + 188;
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }

                ps.WriteU32(c.SP + 40, c.A3);
            }

            ps.WriteU32(c.SP + 40, c.A3);
        }

        // Same list head computation as before. Every node not in state 8 advances one stage per
        // call.
        c.V0 = 2148073472;
        c.V0 = ps.ReadU32(c.V0 + 29688);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936;
        c.V0 = c.V0 + 28652;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0)
        {
            c.A1 = 8;
        }
        else
        {
            c.A1 = 8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((ushort)ps.ReadU16(c.S0 + 50));
                if (c.V0 != c.A1)
                {
                    // Stage k (byte +19) indexes two byte tables at 2149056512 + 8140 and + 8148.
                    // Each value, and that value + 32, go to four byte fields.
                    c.A3 = (uint)((byte)ps.ReadU8(c.S0 + 19));
                    ps.WriteU8(c.SP + 48, (byte)c.A3);
                    c.A0 = (uint)((byte)ps.ReadU8(c.SP + 48));
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = (uint)((byte)ps.ReadU8(c.At + 8140));
                    c.V1 = c.V0 + 32;
                    ps.WriteU8(c.S0 + 36, (byte)c.V0);
                    ps.WriteU8(c.S0 + 12, (byte)c.V0);
                    ps.WriteU8(c.S0 + 48, (byte)c.V1);
                    ps.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = (uint)((byte)ps.ReadU8(c.At + 8148));
                    c.A3 = c.A3 + 1;
                    ps.WriteU8(c.SP + 48, (byte)c.A3);
                    c.V1 = c.V0 + 32;
                    ps.WriteU8(c.S0 + 25, (byte)c.V0);
                    ps.WriteU8(c.S0 + 13, (byte)c.V0);
                    ps.WriteU8(c.S0 + 49, (byte)c.V1);
                    ps.WriteU8(c.S0 + 37, (byte)c.V1);
                    c.V0 = (uint)((byte)ps.ReadU8(c.SP + 48));
                    // After stage 6, +50 is set to 8 instead of storing 7, so stages 0 to 6 run
                    // and the node can again be claimed by the search above.
                    c.V0 = c.V0 < 7 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        ps.WriteU16(c.S0 + 50, (ushort)c.A1);
                    }
                    else
                    {
                        c.A3 = (uint)((byte)ps.ReadU8(c.SP + 48));
                        ps.WriteU8(c.S0 + 19, (byte)c.A3);
                    }
                }

                // Nodes link through the word at +0; a zero link ends the pass.
                c.S0 = ps.ReadU32(c.S0);
            } while (c.S0 != 0);
        }

        // Restores the saved registers and releases the 96-byte frame. The int-to-uint cast round
        // trip leaves the bits unchanged.
        c.RA = (uint)((int)ps.ReadU32(c.SP + 92));
        c.FP = (uint)((int)ps.ReadU32(c.SP + 88));
        c.S7 = (uint)((int)ps.ReadU32(c.SP + 84));
        c.S6 = (uint)((int)ps.ReadU32(c.SP + 80));
        c.S5 = (uint)((int)ps.ReadU32(c.SP + 76));
        c.S4 = (uint)((int)ps.ReadU32(c.SP + 72));
        c.S3 = (uint)((int)ps.ReadU32(c.SP + 68));
        c.S2 = (uint)((int)ps.ReadU32(c.SP + 64));
        c.S1 = (uint)((int)ps.ReadU32(c.SP + 60));
        c.S0 = (uint)((int)ps.ReadU32(c.SP + 56));
        c.SP = c.SP + 96;
    }
}
