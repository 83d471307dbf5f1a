namespace Recompiled {
    using ZalriVel.Runtime.Context;
    using Dispatch = ZalriVel.Runtime.Dispatch;
    using Interrupts = ZalriVel.Runtime.Interrupts;
    using ZalriVel.Runtime.Memory;
    using System.Numerics;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    
    public static partial class SoTN_no4 {
        
        /// <summary>
        /// Inputs and results pass only through c and m. The callee-saved registers S0-S7, FP and
        /// RA, and SP, end with their entry values, while A0-A3, V0, V1 and At are left changed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void HitDetection_no4_Impl(CpuContext c, IMemory m) {
            // Every access below uses PSMemory's typed reads and writes, so m must be a PSMemory;
            // any other IMemory makes this cast throw InvalidCastException before anything is
            // written.
            PSMemory p = ((PSMemory)(m));
            // Opens a 96-byte frame. SP+56..SP+92 hold saved registers and SP+40 the current
            // record address. SP+48 is a hit byte, and SP+16, SP+24 and SP+32 are 16- and 32-bit
            // work slots for the second centre, the overlap sum or hitter value, and the first
            // half-extent minus one.
            c.SP = c.SP - 96;
            // A2 walks the flags-word table, one 32-bit word per first-group record. S4 walks the
            // box table 192 bytes further on; 192 bytes is 48 words, so the box table starts right
            // after the last flags word.
            c.A2 = 528482304;
            // S4 is saved first because the next line overwrites it; the other saved registers
            // follow once the table pointers are set.
            p.WriteU32(c.SP + 72, c.S4);
            c.S4 = 528482304;
            c.S4 = c.S4 + 192;
            // A3 is the address of first-group record 0. The walk goes up to 2147942400+22296,
            // which is 9024 bytes or exactly 48 records of 188 bytes.
            c.A3 = 2147942400;
            c.A3 = c.A3 + 13272;
            c.V0 = 1;
            // FP and RA are saved with S0-S7 because the body reuses FP as the hitting record's
            // address and overwrites RA before each call.
            p.WriteU32(c.SP + 92, c.RA);
            p.WriteU32(c.SP + 88, c.FP);
            p.WriteU32(c.SP + 84, c.S7);
            p.WriteU32(c.SP + 80, c.S6);
            p.WriteU32(c.SP + 76, c.S5);
            p.WriteU32(c.SP + 68, c.S3);
            p.WriteU32(c.SP + 64, c.S2);
            p.WriteU32(c.SP + 60, c.S1);
            p.WriteU32(c.SP + 56, c.S0);
            // V0 was just set to 1, so control takes the else branch; both branches store A3 at
            // SP+40, the slot that holds the current record address across calls.
            if ((c.V0 == 0)) {
                    p.WriteU32(c.SP + 40, c.A3);
            }
            else {
                    p.WriteU32(c.SP + 40, c.A3);
                    // A1 is record+71, so the offsets below are relative to it: A1-11 is +60,
                    // A1-69 is +2, A1-51 is +20, A1-55 is +16, A1-65 is +6, A1-53 is +18, A1-1 is
                    // +70 and A1 is +71.
                    c.A1 = c.A3 + 71;
                    do {
                        // Interrupts.Poll is called at the start of every loop pass in this
                        // method, inner loops included, and once more at l3.
                        Interrupts.Poll(c, m);
                        // The 16-bit flags at +60 are copied whole into this record's flags word.
                        // Zero stays zero, so the second loop's mask test never matches a record
                        // with no flags.
                        c.V0 = p.ReadU16(c.A1 - 11);
                        if ((c.V0 == 0)) {
                                // Zero flags skip the box entry; control reaches l1, which still
                                // moves S4 past the 16 bytes reserved for this record.
                                p.WriteU32(c.A2, c.V0);
                        }
                        else {
                                p.WriteU32(c.A2, c.V0);
                                // With bit 128 set, the flags word keeps its full nonzero value
                                // but no box entry is written. The second loop sends such records
                                // to l3, which counts as a hit with no geometry test.
                                c.V0 = (c.V0 & 128);
                                if ((c.V0 == 0)) {
                                        // First centre: signed +2 first, then corrected by signed
                                        // +16, subtracted when +20 is nonzero and added otherwise.
                                        // For example, +2 = 100 and +16 = 5 give 105 when +20 is
                                        // zero and 95 when it is not.
                                        c.V1 = ((uint)(short)(p.ReadU16(c.A1 - 69)));
                                        p.WriteU32(c.S4, c.V1);
                                        c.V0 = p.ReadU16(c.A1 - 51);
                                        if ((c.V0 != 0)) {
                                                c.V0 = ((uint)(short)(p.ReadU16(c.A1 - 55)));
                                                c.V0 = (c.V1 - c.V0);
                                        }
                                        else {
                                                c.V0 = ((uint)(short)(p.ReadU16(c.A1 - 55)));
                                                c.V0 = (c.V0 + c.V1);
                                        }
                                        p.WriteU32(c.S4, c.V0);
                                        // Second centre: signed +6 plus signed +18. It is kept in
                                        // S3 for the range check and for the table entry.
                                        c.A0 = ((uint)(short)(p.ReadU16(c.A1 - 65)));
                                        c.V1 = ((uint)(short)(p.ReadU16(c.A1 - 53)));
                                        c.V0 = p.ReadU32(c.S4);
                                        // Adding 32 and comparing unsigned accepts only -32..288.
                                        // A centre of -40 becomes -8, which is a huge unsigned
                                        // value and fails; 288 becomes 320 and passes; 289 gives
                                        // 321 and fails.
                                        c.V0 = (c.V0 + 32);
                                        c.V0 = ((uint)((c.V0 < 321) ? 1 : 0));
                                        if ((c.V0 == 0)) {
                                                c.S3 = (c.A0 + c.V1);
                                        }
                                        else {
                                                c.S3 = (c.A0 + c.V1);
                                                // The same trick on the second centre accepts
                                                // -32..256, because S3+32 must stay below 289 as an
                                                // unsigned value.
                                                c.V0 = (c.S3 + 32);
                                                c.V0 = ((uint)((c.V0 < 289) ? 1 : 0));
                                                if ((c.V0 != 0)) {
                                                        // Both half-extents, +70 and +71, must be nonzero
                                                        // for the entry to be completed; a zero extent is
                                                        // treated like an out-of-range centre.
                                                        c.V1 = p.ReadU8(c.A1 - 1);
                                                        if ((c.V1 != 0)) {
                                                                c.V0 = p.ReadU8(c.A1);
                                                                if ((c.V0 != 0)) {
                                                                        goto l0;
                                                                }
                                                        }
                                                }
                                        }
                                        // A failed check clears the flags word, so the mask test
                                        // in the second loop cannot select this record. The path
                                        // through l1 still advances S4 by 16 so that entries stay
                                        // aligned with record indices.
                                        p.WriteU32(c.A2, 0);
                                        goto l1;
                                        l0:;
                                        // Entry layout, 16 bytes: +0 first centre, +4 first extent
                                        // from +70, +8 second centre, +12 second extent from +71.
                                        // The four 4-byte steps here leave S4 at the next entry.
                                        c.S4 = (c.S4 + 4);
                                        p.WriteU32(c.S4, c.V1);
                                        c.S4 = (c.S4 + 4);
                                        p.WriteU32(c.S4, c.S3);
                                        // +71 is read again because V0 was overwritten after the
                                        // range test.
                                        c.V0 = p.ReadU8(c.A1);
                                        c.S4 = (c.S4 + 4);
                                        p.WriteU32(c.S4, c.V0);
                                        c.S4 = (c.S4 + 4);
                                        goto l2;
                                }
                        }
                        l1:;
                        // Records with zero flags, records with bit 128 and rejected records all
                        // land here and skip their whole entry.
                        c.S4 = (c.S4 + 16);
                        l2:;
                        // Moves to the next flags word and the next record; A1 keeps its +71 bias
                        // on the new record.
                        c.A2 = (c.A2 + 4);
                        c.A1 = (c.A1 + 188);
                        // The bound 2147942400+22296 is rebuilt on every pass. The walk stops
                        // after 48 records, matching the 48 flags words before the box table.
                        c.A3 = p.ReadU32(c.SP + 40);
                        c.V0 = 2147942400;
                        c.V0 = (c.V0 + 22296);
                        c.A3 = (c.A3 + 188);
                        c.V0 = ((uint)((c.A3 < c.V0) ? 1 : 0));
                        if ((c.V0 == 0)) {
                                break;
                        }
                        p.WriteU32(c.SP + 40, c.A3);
                    } while (true);
                    p.WriteU32(c.SP + 40, c.A3);
            }
            // The second group starts at 2147942400+25304 and stops before 2148007936-16168. The
            // span is 24064 bytes, which is 128 records of 188 bytes.
            c.A3 = 2147942400;
            c.A3 = c.A3 + 25304;
            c.V0 = 1;
            if ((c.V0 == 0)) {
                    p.WriteU32(c.SP + 40, c.A3);
            }
            else {
                    // SP+40 again holds the current record's address and is re-read at many points
                    // below, because A3 is reused as a scratch register.
                    p.WriteU32(c.SP + 40, c.A3);
                    // S7 is record+62: S7-2 is +60, S7-10 is +52, S7-60 is +2, S7-46 is +16, S7-42
                    // is +20, S7-56 is +6, S7-44 is +18, S7-26 is +36, S7+2 is +64, S7+4 is +66,
                    // S7+6 is +68, S7+8 is +70, S7+9 is +71, S7+10 is +72 and S7+30 is +92.
                    c.S7 = c.A3 + 62;
                    do {
                        Interrupts.Poll(c, m);
                        c.S5 = p.ReadU16(c.S7 - 2);
                        if ((c.S5 != 0)) {
                                // Records with zero flags, a zero extent at +70 or +71, or bit 256
                                // in their +52 word do nothing this pass. The chain loop after l22
                                // sets bit 256 on the records it finishes.
                                c.V0 = p.ReadU8(c.S7 + 8);
                                if ((c.V0 != 0)) {
                                        c.V0 = p.ReadU8(c.S7 + 9);
                                        if ((c.V0 != 0)) {
                                                // +52 is the 32-bit flags word that many later tests
                                                // read through S7-10.
                                                c.V0 = p.ReadU32(c.S7 - 10);
                                                c.V0 = (c.V0 & 256);
                                                if ((c.V0 != 0)) {
                                                        // With bit 256 set, even the counter bytes are not
                                                        // ticked, and control goes to l28.
                                                        c.S0 = 0;
                                                }
                                                else {
                                                        // Ticks eleven counter bytes at +109..+119 toward
                                                        // zero, never below it; S0 runs 0..10 and the loop
                                                        // stops when it reaches 11. A nonzero counter,
                                                        // indexed by another record's +58 value, blocks
                                                        // tests against that record.
                                                        c.S0 = 0;
                                                        do {
                                                            Interrupts.Poll(c, m);
                                                            c.A3 = p.ReadU32(c.SP + 40);
                                                            c.V0 = (c.S0 & 65535);
                                                            c.V1 = (c.A3 + c.V0);
                                                            // V1 is record + S0, so V1+109 addresses counter S0;
                                                            // a zero byte is left as is and only S0 advances.
                                                            c.V0 = p.ReadU8(c.V1 + 109);
                                                            if ((c.V0 == 0)) {
                                                                    c.S0 = (c.S0 + 1);
                                                            }
                                                            else {
                                                                    c.S0 = (c.S0 + 1);
                                                                    c.V0 = p.ReadU8(c.V1 + 109);
                                                                    c.V0 = (c.V0 - 1);
                                                                    p.WriteU8(c.V1 + 109, ((byte)(c.V0)));
                                                            }
                                                            c.V0 = (c.S0 & 65535);
                                                            c.V0 = ((uint)((c.V0 < 11) ? 1 : 0));
                                                        } while ((c.V0 != 0));
                                                        c.V0 = p.ReadU16(c.S7 - 42);
                                                        c.S6 = p.ReadU16(c.S7 - 60);
                                                        if ((c.V0 == 0)) {
                                                                goto l4;
                                                        }
                                                        c.V0 = p.ReadU16(c.S7 - 46);
                                                        c.V0 = (c.S6 - c.V0);
                                                        goto l5;
                                                        // l3 is reached only from the pairing loop when the
                                                        // other record's flags word has bit 128. It records
                                                        // a hit with SP+48 = 255 from A3 and no box test,
                                                        // and copies the low seven bits of the hitter's +106
                                                        // into this record's +68.
                                                        l3:;
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = p.ReadU16(c.FP + 106);
                                                        p.WriteU8(c.SP + 48, ((byte)(c.A3)));
                                                        c.V0 = (c.V0 & 127);
                                                        p.WriteU16(c.S7 + 6, ((ushort)(c.V0)));
                                                        goto l10;
                                                        l4:;
                                                        c.V0 = p.ReadU16(c.S7 - 46);
                                                        c.V0 = (c.S6 + c.V0);
                                                        l5:;
                                                        // The 16-bit first centre must lie in -31..287.
                                                        // Adding 31 and masking to 16 bits gives 0..318 for
                                                        // those values; -32 (0xFFE0) becomes 0xFFFF and
                                                        // fails, and 288 gives 319 and fails.
                                                        c.S6 = c.V0;
                                                        c.V0 = (c.S6 + 31);
                                                        c.V0 = (c.V0 & 65535);
                                                        // The second centre, +6 plus +18, goes to SP+16 on
                                                        // both branches as a 16-bit value; the overlap
                                                        // tests, midpoints and created records read it from
                                                        // there.
                                                        c.A0 = p.ReadU16(c.S7 - 56);
                                                        c.V1 = p.ReadU16(c.S7 - 44);
                                                        c.V0 = ((uint)((c.V0 < 319) ? 1 : 0));
                                                        c.A0 = (c.A0 + c.V1);
                                                        // A first centre outside the range ends this
                                                        // record's work for the pass at l28, with no hit.
                                                        if ((c.V0 == 0)) {
                                                                p.WriteU16(c.SP + 16, ((ushort)(c.A0)));
                                                                goto l28;
                                                        }
                                                        p.WriteU16(c.SP + 16, ((ushort)(c.A0)));
                                                        // The second centre must lie in -31..255 after the
                                                        // same add-31-and-mask step.
                                                        c.V0 = (c.A0 + 31);
                                                        c.V0 = (c.V0 & 65535);
                                                        c.V0 = ((uint)((c.V0 < 287) ? 1 : 0));
                                                        if ((c.V0 == 0)) {
                                                                // S2 takes the flag bits under mask 62; these are
                                                                // the bits compared with each first-group flags
                                                                // word.
                                                                c.S2 = (c.S5 & 62);
                                                                goto l28;
                                                        }
                                                        c.S2 = (c.S5 & 62);
                                                        // SP+48 is this record's hit byte. 0 means no hit;
                                                        // l3, l8 and the record-0 path set it to 255, and it
                                                        // is later reset and may become 9 or a table byte.
                                                        p.WriteU8(c.SP + 48, ((byte)(0)));
                                                        c.V0 = p.ReadU8(c.S7 + 9);
                                                        c.V1 = p.ReadU8(c.S7 + 8);
                                                        // Own half-extents minus one: S3 from +71 and SP+32
                                                        // from +70. Boxes must overlap by at least one unit:
                                                        // with extents 8 and 8, a centre distance of 15
                                                        // hits, while 16 gives a sum of 15 and misses.
                                                        c.S3 = (c.V0 - 1);
                                                        c.V1 = (c.V1 - 1);
                                                        // An empty mask skips the pairing loop; only the
                                                        // record-0 test at l10 can then produce a hit.
                                                        if ((c.S2 == 0)) {
                                                                p.WriteU32(c.SP + 32, c.V1);
                                                        }
                                                        else {
                                                                p.WriteU32(c.SP + 32, c.V1);
                                                                // The pairing loop starts at first-group record 1.
                                                                // A2 is the second flags word, S4 the second box
                                                                // entry at 528482304+208, and FP the record 188
                                                                // bytes after record 0.
                                                                c.A2 = 528482304;
                                                                c.A2 = (c.A2 + 4);
                                                                c.S4 = 528482304;
                                                                c.FP = 2147942400;
                                                                c.FP = (c.FP + 13460);
                                                                // V0 was just set to 1, so the loop in the else
                                                                // branch runs; S4 is set to the entry base on both
                                                                // branches.
                                                                c.V0 = 1;
                                                                if ((c.V0 == 0)) {
                                                                        c.S4 = (c.S4 + 208);
                                                                }
                                                                else {
                                                                        c.S4 = (c.S4 + 208);
                                                                        // S1 is FP+72, so S1-14 is the other record's +58,
                                                                        // S1-20 its +52, S1+34 its +106 and S1+112 its +184;
                                                                        // S1 itself addresses its +72 byte.
                                                                        c.S1 = (c.FP + 72);
                                                                        do {
                                                                            Interrupts.Poll(c, m);
                                                                            c.V1 = p.ReadU32(c.A2);
                                                                            c.V0 = (c.S2 & 65535);
                                                                            c.V0 = (c.V0 & c.V1);
                                                                            if ((c.V0 != 0)) {
                                                                                    // The other record's +58 indexes this record's
                                                                                    // counter bytes; a nonzero counter skips the pair.
                                                                                    // For example, +58 = 3 reads this record's +112.
                                                                                    c.V0 = p.ReadU16(c.S1 - 14);
                                                                                    c.A3 = p.ReadU32(c.SP + 40);
                                                                                    c.V0 = (c.A3 + c.V0);
                                                                                    c.V0 = p.ReadU8(c.V0 + 109);
                                                                                    if ((c.V0 != 0)) {
                                                                                            c.V0 = (c.V1 & 128);
                                                                                    }
                                                                                    else {
                                                                                            // Bit 128 in the copied flags jumps to l3 with A3 =
                                                                                            // 255, so the loop ends on a hit and no box is read.
                                                                                            c.V0 = (c.V1 & 128);
                                                                                            if ((c.V0 != 0)) {
                                                                                                    c.A3 = 255;
                                                                                                    goto l3;
                                                                                            }
                                                                                            c.A3 = 255;
                                                                                            // First-axis test. V1 = (own +70 - 1) + other
                                                                                            // extent, and V0 = other centre - own centre + V1,
                                                                                            // cut to 16 bits. The pair overlaps on this axis
                                                                                            // when V0 <= 2*V1 unsigned, that is when the centres
                                                                                            // differ by at most V1.
                                                                                            c.V0 = p.ReadU16(c.S4);
                                                                                            c.S4 = (c.S4 + 4);
                                                                                            c.V1 = p.ReadU32(c.S4);
                                                                                            // Worked case: own centre 100, V1 = 15. Another
                                                                                            // centre of 110 gives V0 = 25, which is within 30,
                                                                                            // so the axis overlaps; 120 gives 35 and misses; 80
                                                                                            // gives -5, which wraps high and misses.
                                                                                            c.A3 = p.ReadU32(c.SP + 32);
                                                                                            c.V1 = (c.A3 + c.V1);
                                                                                            c.V0 = (c.V0 - c.S6);
                                                                                            c.V0 = (c.V0 + c.V1);
                                                                                            // The sum is stored and read back as a halfword so
                                                                                            // that it is cut to 16 bits before the unsigned
                                                                                            // compare; a difference below -V1 therefore wraps to
                                                                                            // a large value and fails.
                                                                                            p.WriteU16(c.SP + 24, ((ushort)(c.V0)));
                                                                                            c.V0 = p.ReadU16(c.SP + 24);
                                                                                            c.V1 = (c.V1 << 1);
                                                                                            c.V0 = ((uint)((c.V1 < c.V0) ? 1 : 0));
                                                                                            if ((c.V0 != 0)) {
                                                                                                    c.S4 = (c.S4 + 4);
                                                                                            }
                                                                                            else {
                                                                                                    c.S4 = (c.S4 + 4);
                                                                                                    // Second-axis test, same form: S3 (own +71 - 1) plus
                                                                                                    // the other extent, compared against the other
                                                                                                    // centre minus SP+16.
                                                                                                    c.V0 = p.ReadU16(c.S4);
                                                                                                    c.S4 = (c.S4 + 4);
                                                                                                    c.V1 = p.ReadU32(c.S4);
                                                                                                    // SP+16 holds the second centre as a halfword, which
                                                                                                    // is why it is read with ReadU16 rather than kept in
                                                                                                    // a register.
                                                                                                    c.A3 = p.ReadU16(c.SP + 16);
                                                                                                    c.V1 = (c.S3 + c.V1);
                                                                                                    c.V0 = (c.V0 - c.A3);
                                                                                                    c.V0 = (c.V0 + c.V1);
                                                                                                    p.WriteU16(c.SP + 24, ((ushort)(c.V0)));
                                                                                                    c.V0 = p.ReadU16(c.SP + 24);
                                                                                                    c.V1 = (c.V1 << 1);
                                                                                                    c.V0 = ((uint)((c.V1 < c.V0) ? 1 : 0));
                                                                                                    if ((c.V0 != 0)) {
                                                                                                            c.S4 = (c.S4 + 4);
                                                                                                    }
                                                                                                    else {
                                                                                                            c.S4 = (c.S4 + 4);
                                                                                                            // A0 takes the other record's +106; its low seven
                                                                                                            // bits become the value stored in this record's +68
                                                                                                            // at l8.
                                                                                                            c.A0 = p.ReadU16(c.S1 + 34);
                                                                                                            // If the other record's +52 and this record's +52
                                                                                                            // share bit 1048576, the hit is recorded without
                                                                                                            // writing anything into the other record.
                                                                                                            c.V0 = p.ReadU32(c.S1 - 20);
                                                                                                            c.V1 = p.ReadU32(c.S7 - 10);
                                                                                                            c.V0 = (c.V0 & c.V1);
                                                                                                            c.V1 = 1048576;
                                                                                                            c.V0 = (c.V0 & c.V1);
                                                                                                            if ((c.V0 != 0)) {
                                                                                                                    c.S0 = (c.A0 & 127);
                                                                                                            }
                                                                                                            else {
                                                                                                                    c.S0 = (c.A0 & 127);
                                                                                                                    // Otherwise the other record learns of the hit: its
                                                                                                                    // +184 gets this record's address, and its +72 byte
                                                                                                                    // gets 3 when flag bit 8 is set, else 1.
                                                                                                                    c.A3 = p.ReadU32(c.SP + 40);
                                                                                                                    c.V0 = (c.S5 & 8);
                                                                                                                    if ((c.V0 == 0)) {
                                                                                                                            p.WriteU32(c.S1 + 112, c.A3);
                                                                                                                    }
                                                                                                                    else {
                                                                                                                            p.WriteU32(c.S1 + 112, c.A3);
                                                                                                                            c.A3 = 3;
                                                                                                                            p.WriteU8(c.S1, ((byte)(c.A3)));
                                                                                                                            goto l6;
                                                                                                                    }
                                                                                                                    c.V0 = 1;
                                                                                                                    p.WriteU8(c.S1, ((byte)(c.V0)));
                                                                                                                    l6:;
                                                                                                                    // When the seven-bit value in S0 is 3 and this
                                                                                                                    // record's +52 has bit 32768, the routine whose
                                                                                                                    // address is the word at 2147745792-14372 is called
                                                                                                                    // with A0 = 1553, and the other record's +72 becomes
                                                                                                                    // 2.
                                                                                                                    c.V0 = (c.S0 & 65535);
                                                                                                                    c.A3 = 3;
                                                                                                                    if ((c.V0 != c.A3)) {
                                                                                                                            c.V1 = (c.S0 & 65535);
                                                                                                                    }
                                                                                                                    else {
                                                                                                                            c.V1 = (c.S0 & 65535);
                                                                                                                            c.V0 = p.ReadU32(c.S7 - 10);
                                                                                                                            c.V0 = (c.V0 & 32768);
                                                                                                                            if ((c.V0 == 0)) {
                                                                                                                                    c.V0 = 4;
                                                                                                                                    goto l7;
                                                                                                                            }
                                                                                                                            c.V0 = 4;
                                                                                                                            c.V0 = 2147745792;
                                                                                                                            c.V0 = p.ReadU32(c.V0 - 14372);
                                                                                                                            c.A0 = 1553;
                                                                                                                            // RA is loaded before each Dispatcher.Call and each
                                                                                                                            // direct call. Call receives the target address as
                                                                                                                            // its third argument, here read from a word in
                                                                                                                            // memory.
                                                                                                                            c.RA = 2149363168;
                                                                                                                            Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                                                                            c.V0 = 2;
                                                                                                                            p.WriteU8(c.S1, ((byte)(c.V0)));
                                                                                                                            c.V1 = (c.S0 & 65535);
                                                                                                                    }
                                                                                                                    c.V0 = 4;
                                                                                                                    l7:;
                                                                                                                    // The value 4 with bit 16384 in this record's +52
                                                                                                                    // makes the same call with A0 = 1553 and again sets
                                                                                                                    // the other record's +72 to 2.
                                                                                                                    if ((c.V1 != c.V0)) {
                                                                                                                            c.A3 = 255;
                                                                                                                            goto l8;
                                                                                                                    }
                                                                                                                    c.A3 = 255;
                                                                                                                    c.V0 = p.ReadU32(c.S7 - 10);
                                                                                                                    c.V0 = (c.V0 & 16384);
                                                                                                                    if ((c.V0 == 0)) {
                                                                                                                            goto l8;
                                                                                                                    }
                                                                                                                    c.V0 = 2147745792;
                                                                                                                    c.V0 = p.ReadU32(c.V0 - 14372);
                                                                                                                    c.A0 = 1553;
                                                                                                                    c.RA = 2149363232;
                                                                                                                    Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                                                                    c.V0 = 2;
                                                                                                                    p.WriteU8(c.S1, ((byte)(c.V0)));
                                                                                                            }
                                                                                                            // A3 = 255 is the hit byte written at l8 on all
                                                                                                            // three paths that reach it.
                                                                                                            c.A3 = 255;
                                                                                                            l8:;
                                                                                                            // l8 ends the pairing loop at the first overlapping
                                                                                                            // record. This record's +68 gets S0 and SP+48
                                                                                                            // becomes 255, so later first-group records are not
                                                                                                            // tested for this record on this pass.
                                                                                                            p.WriteU16(c.S7 + 6, ((ushort)(c.S0)));
                                                                                                            p.WriteU8(c.SP + 48, ((byte)(c.A3)));
                                                                                                            goto l10;
                                                                                                    }
                                                                                                    // A second-axis miss moves A2 here; S4 was already
                                                                                                    // advanced to the next entry.
                                                                                                    c.A2 = (c.A2 + 4);
                                                                                                    goto l9;
                                                                                            }
                                                                                            c.A2 = (c.A2 + 4);
                                                                                            c.S4 = (c.S4 + 8);
                                                                                            goto l9;
                                                                                    }
                                                                            }
                                                                            // A mask miss or a blocking counter skips the whole
                                                                            // entry: next flags word and 16 bytes of box table.
                                                                            c.A2 = (c.A2 + 4);
                                                                            c.S4 = (c.S4 + 16);
                                                                            l9:;
                                                                            // The loop ends once FP reaches 2147942400+22296,
                                                                            // after first-group records 1..47; S1 tracks FP+72.
                                                                            c.FP = (c.FP + 188);
                                                                            c.V0 = 2147942400;
                                                                            c.V0 = (c.V0 + 22296);
                                                                            c.V0 = ((uint)((c.FP < c.V0) ? 1 : 0));
                                                                            if ((c.V0 == 0)) {
                                                                                    break;
                                                                            }
                                                                            c.S1 = (c.S1 + 188);
                                                                        } while (true);
                                                                        c.S1 = (c.S1 + 188);
                                                                }
                                                        }
                                                        l10:;
                                                        // Flag bit 1 adds a test against first-group record
                                                        // 0, which the pairing loop never visits. It runs
                                                        // only when no hit was found above; a nonzero SP+48
                                                        // goes straight to l12.
                                                        c.V0 = (c.S5 & 1);
                                                        if ((c.V0 != 0)) {
                                                                c.V0 = p.ReadU8(c.SP + 48);
                                                                if ((c.V0 != 0)) {
                                                                        c.A2 = 528482304;
                                                                        goto l12;
                                                                }
                                                                c.A2 = 528482304;
                                                                // FP is pointed at record 0, so code after l12 reads
                                                                // the hitter through FP whichever test found the
                                                                // hit.
                                                                c.FP = 2147942400;
                                                                c.FP = (c.FP + 13272);
                                                                c.V0 = 2147942400;
                                                                // Same counter check as in the pairing loop, using
                                                                // record 0's +58, found at 2147942400+13330 (13272 +
                                                                // 58).
                                                                c.V0 = p.ReadU16(c.V0 + 13330);
                                                                c.A3 = p.ReadU32(c.SP + 40);
                                                                c.S4 = 528482304;
                                                                c.V0 = (c.A3 + c.V0);
                                                                c.V0 = p.ReadU8(c.V0 + 109);
                                                                if ((c.V0 != 0)) {
                                                                        c.S4 = (c.S4 + 192);
                                                                }
                                                                else {
                                                                        c.S4 = (c.S4 + 192);
                                                                        // Record 0 needs bit 1 in its flags word. Its bit
                                                                        // 128 is not tested here, so this path always uses
                                                                        // box entry 0.
                                                                        c.V0 = p.ReadU32(c.A2);
                                                                        c.V0 = (c.V0 & 1);
                                                                        if ((c.V0 != 0)) {
                                                                                // Same two-axis test, reading entry 0 at
                                                                                // 528482304+192..+204 directly. S4 ends at +208, 16
                                                                                // past entry 0's start.
                                                                                c.V0 = p.ReadU16(c.S4);
                                                                                c.S4 = 528482304;
                                                                                c.V1 = 528482304;
                                                                                c.V1 = p.ReadU32(c.V1 + 196);
                                                                                c.A3 = p.ReadU32(c.SP + 32);
                                                                                c.V1 = (c.A3 + c.V1);
                                                                                c.V0 = (c.V0 - c.S6);
                                                                                c.V0 = (c.V0 + c.V1);
                                                                                p.WriteU16(c.SP + 24, ((ushort)(c.V0)));
                                                                                c.V0 = p.ReadU16(c.SP + 24);
                                                                                c.V1 = (c.V1 << 1);
                                                                                c.V0 = ((uint)((c.V1 < c.V0) ? 1 : 0));
                                                                                if ((c.V0 != 0)) {
                                                                                        c.S4 = (c.S4 + 200);
                                                                                }
                                                                                else {
                                                                                        c.S4 = (c.S4 + 200);
                                                                                        c.V0 = p.ReadU16(c.S4);
                                                                                        c.S4 = 528482304;
                                                                                        c.V1 = 528482304;
                                                                                        c.V1 = p.ReadU32(c.V1 + 204);
                                                                                        c.A3 = p.ReadU16(c.SP + 16);
                                                                                        c.V1 = (c.S3 + c.V1);
                                                                                        c.V0 = (c.V0 - c.A3);
                                                                                        c.V0 = (c.V0 + c.V1);
                                                                                        p.WriteU16(c.SP + 24, ((ushort)(c.V0)));
                                                                                        c.V0 = p.ReadU16(c.SP + 24);
                                                                                        c.V1 = (c.V1 << 1);
                                                                                        c.V0 = ((uint)((c.V1 < c.V0) ? 1 : 0));
                                                                                        if ((c.V0 != 0)) {
                                                                                                c.S4 = (c.S4 + 208);
                                                                                        }
                                                                                        else {
                                                                                                c.S4 = (c.S4 + 208);
                                                                                                // If this record's signed +64 is nonzero and larger
                                                                                                // than record 0's signed +62 (13272 + 62), record 0
                                                                                                // gets this record's address at +184, 3 or 1 at +72,
                                                                                                // and this record's +66 and +64 in its +68 and +62.
                                                                                                c.V1 = ((uint)(short)(p.ReadU16(c.S7 + 2)));
                                                                                                if ((c.V1 != 0)) {
                                                                                                        c.V0 = 2147942400;
                                                                                                        c.V0 = ((uint)(short)(p.ReadU16(c.V0 + 13334)));
                                                                                                        c.V0 = ((uint)((((int)(c.V0)) < ((int)(c.V1))) ? 1 : 0));
                                                                                                        if ((c.V0 == 0)) {
                                                                                                                c.V0 = (c.S5 & 8);
                                                                                                        }
                                                                                                        else {
                                                                                                                c.V0 = (c.S5 & 8);
                                                                                                                c.A3 = p.ReadU32(c.SP + 40);
                                                                                                                c.At = 2147942400;
                                                                                                                p.WriteU32(c.At + 13456, c.A3);
                                                                                                                if ((c.V0 == 0)) {
                                                                                                                        c.A3 = 3;
                                                                                                                }
                                                                                                                else {
                                                                                                                        c.A3 = 3;
                                                                                                                        c.At = 2147942400;
                                                                                                                        // 2147942400+13344 is record 0's +72 byte; 3 is
                                                                                                                        // written when flag bit 8 is set, 1 otherwise.
                                                                                                                        p.WriteU8(c.At + 13344, ((byte)(c.A3)));
                                                                                                                        goto l11;
                                                                                                                }
                                                                                                                c.V0 = 1;
                                                                                                                c.At = 2147942400;
                                                                                                                p.WriteU8(c.At + 13344, ((byte)(c.V0)));
                                                                                                                l11:;
                                                                                                                c.V0 = p.ReadU16(c.S7 + 4);
                                                                                                                p.WriteU16(c.FP + 68, ((ushort)(c.V0)));
                                                                                                                c.V0 = p.ReadU16(c.S7 + 2);
                                                                                                                p.WriteU16(c.FP + 62, ((ushort)(c.V0)));
                                                                                                        }
                                                                                                }
                                                                                                // A box hit on record 0 always sets SP+48 = 255,
                                                                                                // this record's +72 to 128 and its +68 to the low
                                                                                                // seven bits of record 0's +106, whether or not the
                                                                                                // +64 step ran.
                                                                                                c.A3 = 255;
                                                                                                p.WriteU8(c.SP + 48, ((byte)(c.A3)));
                                                                                                c.V1 = p.ReadU16(c.FP + 106);
                                                                                                c.V0 = 128;
                                                                                                p.WriteU8(c.S7 + 10, ((byte)(c.V0)));
                                                                                                c.V1 = (c.V1 & 127);
                                                                                                p.WriteU16(c.S7 + 6, ((ushort)(c.V1)));
                                                                                        }
                                                                                }
                                                                        }
                                                                }
                                                        }
                                                        // Without a hit from either test, control goes to
                                                        // the next record.
                                                        c.V0 = p.ReadU8(c.SP + 48);
                                                        if ((c.V0 == 0)) {
                                                                goto l28;
                                                        }
                                                        l12:;
                                                        // The result goes to the record whose address is at
                                                        // +92 when that word is nonzero, after copying this
                                                        // record's +68 and +72 into it; otherwise to this
                                                        // record. S3 holds that target from here on.
                                                        c.A0 = p.ReadU32(c.S7 + 30);
                                                        if ((c.A0 == 0)) {
                                                                c.S3 = c.A0;
                                                        }
                                                        else {
                                                                c.S3 = c.A0;
                                                                c.V0 = p.ReadU16(c.S7 + 6);
                                                                p.WriteU16(c.S3 + 68, ((ushort)(c.V0)));
                                                                c.V0 = p.ReadU8(c.S7 + 10);
                                                                p.WriteU8(c.S3 + 72, ((byte)(c.V0)));
                                                                goto l13;
                                                        }
                                                        c.S3 = p.ReadU32(c.SP + 40);
                                                        l13:;
                                                        // A target with bit 256 in +52 is left alone, and
                                                        // the hit byte is checked again on the way in.
                                                        c.V0 = p.ReadU32(c.S3 + 52);
                                                        c.V0 = (c.V0 & 256);
                                                        if ((c.V0 == 0)) {
                                                                c.V0 = p.ReadU8(c.SP + 48);
                                                                if ((c.V0 != 0)) {
                                                                        c.V0 = p.ReadU16(c.FP + 106);
                                                                        c.V0 = (c.V0 & 127);
                                                                        p.WriteU16(c.SP + 24, ((ushort)(c.V0)));
                                                                        c.V1 = p.ReadU16(c.SP + 24);
                                                                        c.V0 = 2;
                                                                        if ((c.V1 == c.V0)) {
                                                                                c.V0 = 6;
                                                                        }
                                                                        else {
                                                                                c.V0 = 6;
                                                                                if ((c.V1 != c.V0)) {
                                                                                        c.V0 = (c.S5 & 32);
                                                                                        goto l14;
                                                                                }
                                                                                c.V0 = (c.S5 & 32);
                                                                                if ((c.V0 == 0)) {
                                                                                        goto l14;
                                                                                }
                                                                        }
                                                                        // The routine at 2149376632 is called with A0 =
                                                                        // 2148007936-22184 and A1 = A0+6016. A nonzero V0 is
                                                                        // passed as A2 to CreateEntityFromEntity_no4, with
                                                                        // A0 = 7 and A1 = this record; zero skips that call.
                                                                        c.A0 = 2148007936;
                                                                        c.A0 = (c.A0 - 22184);
                                                                        c.A1 = (c.A0 + 6016);
                                                                        c.RA = 2149363820;
                                                                        Dispatch.Dispatcher.Call(c, m, 2149376632);
                                                                        c.S1 = c.V0;
                                                                        if ((c.S1 == 0)) {
                                                                                c.A0 = 7;
                                                                        }
                                                                        else {
                                                                                c.A0 = 7;
                                                                                c.A1 = p.ReadU32(c.SP + 40);
                                                                                c.A2 = c.S1;
                                                                                c.RA = 2149363844;
                                                                                SoTN_no4.CreateEntityFromEntity_no4(c, m);
                                                                        }
                                                                        l14:;
                                                                        // The target's +58 indexes a halfword table at
                                                                        // 2149056512+6688. A nonzero value n sets bit (n-1)
                                                                        // in a byte array at 2147745792-16516; for example n
                                                                        // = 10 gives 9, so byte 9>>3 = 1 is ORed with
                                                                        // 1<<(9&7) = 2. Zero changes nothing.
                                                                        c.V0 = p.ReadU16(c.S3 + 58);
                                                                        c.V0 = (c.V0 << 1);
                                                                        c.At = 2149056512;
                                                                        c.At = (c.At + c.V0);
                                                                        c.S5 = p.ReadU16(c.At + 6688);
                                                                        if ((c.S5 == 0)) {
                                                                                c.V0 = 65535;
                                                                        }
                                                                        else {
                                                                                c.V0 = 65535;
                                                                                c.V0 = (c.S5 + c.V0);
                                                                                c.A1 = (c.V0 & 7);
                                                                                c.A0 = 1;
                                                                                c.V0 = (c.V0 & 65535);
                                                                                c.V0 = (c.V0 >> 3);
                                                                                c.At = 2147745792;
                                                                                c.At = (c.At + c.V0);
                                                                                c.V1 = p.ReadU8(c.At - 16516);
                                                                                c.A0 = (c.A0 << ((int)(c.A1) & 31));
                                                                                c.V1 = (c.V1 | c.A0);
                                                                                c.At = 2147745792;
                                                                                c.At = (c.At + c.V0);
                                                                                p.WriteU8(c.At - 16516, ((byte)(c.V1)));
                                                                        }
                                                                        // Bit 2 in the byte at 2148073472+31091, with bit
                                                                        // 16777216 clear in the target's +52, runs a
                                                                        // one-time step. The bit is set afterwards, so the
                                                                        // step does not repeat for this target while the bit
                                                                        // stays set.
                                                                        c.V0 = 2148073472;
                                                                        c.V0 = p.ReadU8(c.V0 + 31091);
                                                                        c.V0 = (c.V0 & 2);
                                                                        if ((c.V0 == 0)) {
                                                                                c.S1 = 16777216;
                                                                        }
                                                                        else {
                                                                                c.S1 = 16777216;
                                                                                c.V0 = p.ReadU32(c.S3 + 52);
                                                                                c.V0 = (c.V0 & c.S1);
                                                                                if ((c.V0 == 0)) {
                                                                                        c.S0 = 2148073472;
                                                                                        c.S0 = (c.S0 + 29712);
                                                                                        // The routine in the word at 2147745792-14412 is
                                                                                        // called, with A0 from the word at +29716, only when
                                                                                        // the word at 2148073472+29712 is nonzero; that word
                                                                                        // is cleared afterwards.
                                                                                        c.V0 = p.ReadU32(c.S0);
                                                                                        if ((c.V0 != 0)) {
                                                                                                c.A0 = 2148073472;
                                                                                                c.A0 = p.ReadU32(c.A0 + 29716);
                                                                                                c.V0 = 2147745792;
                                                                                                c.V0 = p.ReadU32(c.V0 - 14412);
                                                                                                c.RA = 2149364028;
                                                                                                Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                                                p.WriteU32(c.S0, 0);
                                                                                        }
                                                                                        // The target's +58 times 40 indexes 40-byte rows of
                                                                                        // a table whose base is the word at
                                                                                        // 2147745792-14328: (n<<2)+n is 5n, and <<3 makes
                                                                                        // 40n, so n = 3 gives 120. The row's first word goes
                                                                                        // to BottomCornerText_no4 as A0, with A1 = 0.
                                                                                        c.V1 = p.ReadU16(c.S3 + 58);
                                                                                        c.V0 = (c.V1 << 2);
                                                                                        c.V0 = (c.V0 + c.V1);
                                                                                        c.V1 = 2147745792;
                                                                                        c.V1 = p.ReadU32(c.V1 - 14328);
                                                                                        c.V0 = (c.V0 << 3);
                                                                                        c.V0 = (c.V0 + c.V1);
                                                                                        c.A0 = p.ReadU32(c.V0);
                                                                                        c.A1 = 0;
                                                                                        c.RA = 2149364076;
                                                                                        SoTN_no4.BottomCornerText_no4(c, m);
                                                                                        c.V0 = p.ReadU32(c.S3 + 52);
                                                                                        c.V0 = (c.V0 | c.S1);
                                                                                        p.WriteU32(c.S3 + 52, c.V0);
                                                                                }
                                                                        }
                                                                        // The hit byte is reset to 0 before the outcome is
                                                                        // chosen. If this record's flags (re-read, since S5
                                                                        // was replaced) have bit 8 and the hitter's +60 has
                                                                        // bit 4, everything else is skipped and control goes
                                                                        // to l22.
                                                                        c.V0 = p.ReadU16(c.S7 - 2);
                                                                        c.V0 = (c.V0 & 8);
                                                                        if ((c.V0 == 0)) {
                                                                                p.WriteU8(c.SP + 48, ((byte)(0)));
                                                                        }
                                                                        else {
                                                                                p.WriteU8(c.SP + 48, ((byte)(0)));
                                                                                c.V0 = p.ReadU16(c.FP + 60);
                                                                                c.V0 = (c.V0 & 4);
                                                                                if ((c.V0 != 0)) {
                                                                                        goto l22;
                                                                                }
                                                                        }
                                                                        // A target whose signed +62 is zero goes straight to
                                                                        // l22. Otherwise the hitter's signed +64 decides
                                                                        // whether S5 is computed or left at 0.
                                                                        c.V0 = ((uint)(short)(p.ReadU16(c.S3 + 62)));
                                                                        if ((c.V0 != 0)) {
                                                                                c.V0 = ((uint)(short)(p.ReadU16(c.FP + 64)));
                                                                                if ((c.V0 == 0)) {
                                                                                        c.S5 = 0;
                                                                                }
                                                                                else {
                                                                                        c.S5 = 0;
                                                                                        // Unless the hitter's +60 has bit 128, S6 and SP+16
                                                                                        // become the midpoints between the two boxes'
                                                                                        // centres. S4-16 is the matched entry's start, and
                                                                                        // S4-8 (after the step of 8) its second centre.
                                                                                        c.V0 = p.ReadU16(c.FP + 60);
                                                                                        c.V0 = (c.V0 & 128);
                                                                                        if ((c.V0 == 0)) {
                                                                                                c.S4 = (c.S4 - 16);
                                                                                                c.V0 = p.ReadU16(c.S4);
                                                                                                c.S4 = (c.S4 + 8);
                                                                                                c.A3 = p.ReadU16(c.SP + 16);
                                                                                                // Halving: the sum is sign-extended from 16 bits,
                                                                                                // its sign bit is added, and it is shifted right
                                                                                                // once, so the low 16 bits round toward zero. For
                                                                                                // example 100 + 51 = 151 gives 75, and -3 + 0 gives
                                                                                                // -1.
                                                                                                c.V0 = (c.S6 + c.V0);
                                                                                                c.V0 = (c.V0 << 16);
                                                                                                c.V1 = (uint)((int)(c.V0) >> 16);
                                                                                                c.V0 = (c.V0 >> 31);
                                                                                                c.V1 = (c.V1 + c.V0);
                                                                                                c.V0 = p.ReadU16(c.S4);
                                                                                                c.S6 = (c.V1 >> 1);
                                                                                                c.V0 = (c.A3 + c.V0);
                                                                                                c.V0 = (c.V0 << 16);
                                                                                                c.V1 = (uint)((int)(c.V0) >> 16);
                                                                                                c.V0 = (c.V0 >> 31);
                                                                                                c.V1 = (c.V1 + c.V0);
                                                                                                c.V1 = (c.V1 >> 1);
                                                                                                // Only the low 16 bits of the halved value are kept,
                                                                                                // which holds the signed result even for negative
                                                                                                // sums.
                                                                                                p.WriteU16(c.SP + 16, ((ushort)(c.V1)));
                                                                                        }
                                                                                        // The list head is at 2148007936+28652 plus 52 times
                                                                                        // the word at 2148073472+29688; the shifts and adds
                                                                                        // build 3v, 12v, 13v and then 52v, so v = 2 adds
                                                                                        // 104. S0 is that address itself, and each node's
                                                                                        // first word links to the next.
                                                                                        c.V0 = 2148073472;
                                                                                        c.V0 = p.ReadU32(c.V0 + 29688);
                                                                                        c.V1 = (c.V0 << 1);
                                                                                        c.V1 = (c.V1 + c.V0);
                                                                                        c.V1 = (c.V1 << 2);
                                                                                        c.V1 = (c.V1 + c.V0);
                                                                                        c.V1 = (c.V1 << 2);
                                                                                        c.V0 = 2148007936;
                                                                                        c.V0 = (c.V0 + 28652);
                                                                                        c.S0 = (c.V1 + c.V0);
                                                                                        if ((c.S0 != 0)) {
                                                                                                do {
                                                                                                    Interrupts.Poll(c, m);
                                                                                                    // Claims the first node whose +50 is 8 and stops
                                                                                                    // searching: it gets +14 = 409, +19 = 0 and +50 = 2,
                                                                                                    // and its corners are placed around the midpoint.
                                                                                                    // The loop at the end of the method steps claimed
                                                                                                    // nodes.
                                                                                                    c.V1 = p.ReadU16(c.S0 + 50);
                                                                                                    c.V0 = 8;
                                                                                                    if ((c.V1 != c.V0)) {
                                                                                                            c.V0 = 409;
                                                                                                    }
                                                                                                    else {
                                                                                                            c.V0 = 409;
                                                                                                            p.WriteU16(c.S0 + 14, ((ushort)(c.V0)));
                                                                                                            c.RA = 2149364332;
                                                                                                            // Random_no4's low three bits give r in 0..7, and V0
                                                                                                            // = S6 + r - 13. +8 and +32 get S6 + r - 16, and +20
                                                                                                            // and +44 get S6 + r + 16; for example S6 = 100 and
                                                                                                            // r = 5 give 89 and 121.
                                                                                                            SoTN_no4.Random_no4(c, m);
                                                                                                            c.V0 = (c.V0 & 7);
                                                                                                            c.V0 = (c.V0 - 13);
                                                                                                            c.V0 = (c.S6 + c.V0);
                                                                                                            c.V1 = (c.V0 - 3);
                                                                                                            c.V0 = (c.V0 + 29);
                                                                                                            p.WriteU16(c.S0 + 32, ((ushort)(c.V1)));
                                                                                                            p.WriteU16(c.S0 + 8, ((ushort)(c.V1)));
                                                                                                            p.WriteU16(c.S0 + 44, ((ushort)(c.V0)));
                                                                                                            p.WriteU16(c.S0 + 20, ((ushort)(c.V0)));
                                                                                                            c.RA = 2149364372;
                                                                                                            // Second axis with a new draw: +10 and +22 get SP+16
                                                                                                            // + r - 13, and +34 and +46 get SP+16 + r + 19.
                                                                                                            SoTN_no4.Random_no4(c, m);
                                                                                                            c.V0 = (c.V0 & 7);
                                                                                                            c.A3 = p.ReadU16(c.SP + 16);
                                                                                                            c.V0 = (c.V0 - 10);
                                                                                                            p.WriteU8(c.S0 + 19, ((byte)(0)));
                                                                                                            c.V0 = (c.A3 + c.V0);
                                                                                                            c.V1 = (c.V0 - 3);
                                                                                                            c.V0 = (c.V0 + 29);
                                                                                                            p.WriteU16(c.S0 + 22, ((ushort)(c.V1)));
                                                                                                            p.WriteU16(c.S0 + 10, ((ushort)(c.V1)));
                                                                                                            p.WriteU16(c.S0 + 46, ((ushort)(c.V0)));
                                                                                                            p.WriteU16(c.S0 + 34, ((ushort)(c.V0)));
                                                                                                            // +38 gets one more than the larger of the hitter's
                                                                                                            // +36 and this record's +36; on a tie this record's
                                                                                                            // value is used, so 5 and 5 give 6.
                                                                                                            c.V1 = p.ReadU16(c.FP + 36);
                                                                                                            c.V0 = p.ReadU16(c.S7 - 26);
                                                                                                            c.V0 = ((uint)((c.V0 < c.V1) ? 1 : 0));
                                                                                                            if ((c.V0 != 0)) {
                                                                                                                    c.V0 = p.ReadU16(c.FP + 36);
                                                                                                                    c.V0 = (c.V0 + 1);
                                                                                                            }
                                                                                                            else {
                                                                                                                    c.V0 = p.ReadU16(c.S7 - 26);
                                                                                                                    c.V0 = (c.V0 + 1);
                                                                                                            }
                                                                                                            p.WriteU16(c.S0 + 38, ((ushort)(c.V0)));
                                                                                                            c.V0 = 2;
                                                                                                            p.WriteU16(c.S0 + 50, ((ushort)(c.V0)));
                                                                                                            break;
                                                                                                    }
                                                                                                    // The walk also stops at a zero link, so an empty
                                                                                                    // list or a list with no node at 8 claims nothing.
                                                                                                    c.S0 = p.ReadU32(c.S0);
                                                                                                } while ((c.S0 != 0));
                                                                                        }
                                                                                        // A zero hitter +64, or a target +62 of exactly
                                                                                        // 32767, leaves S5 = 0. Otherwise the routine in the
                                                                                        // word at 2147745792-14296 is called with A0 = this
                                                                                        // record and A1 = the hitter, and its V0 becomes S5.
                                                                                        c.V0 = ((uint)(short)(p.ReadU16(c.FP + 64)));
                                                                                        if ((c.V0 == 0)) {
                                                                                                c.A3 = 32767;
                                                                                        }
                                                                                        else {
                                                                                                c.A3 = 32767;
                                                                                                c.V0 = ((uint)(short)(p.ReadU16(c.S3 + 62)));
                                                                                                if ((c.V0 == c.A3)) {
                                                                                                        c.S5 = 0;
                                                                                                        goto l15;
                                                                                                }
                                                                                                c.S5 = 0;
                                                                                                c.A0 = p.ReadU32(c.SP + 40);
                                                                                                c.V0 = 2147745792;
                                                                                                c.V0 = p.ReadU32(c.V0 - 14296);
                                                                                                c.A1 = c.FP;
                                                                                                c.RA = 2149364552;
                                                                                                Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                                                c.S5 = c.V0;
                                                                                                c.V1 = p.ReadU16(c.FP + 60);
                                                                                                c.V0 = 4;
                                                                                                // A hitter +60 of exactly 4 forces S5 back to 0
                                                                                                // after the call; the call still runs.
                                                                                                if ((c.V1 == c.V0)) {
                                                                                                        c.S5 = 0;
                                                                                                }
                                                                                                // When bit 2 of the byte at 2148073472+31087 is set,
                                                                                                // the target's +52 lacks bit 67108864 and S5 is
                                                                                                // nonzero, the routine at 2149376632 is called with
                                                                                                // A0 = 2148007936-10152 and A1 = A0+6016.
                                                                                                c.V0 = 2148073472;
                                                                                                c.V0 = p.ReadU8(c.V0 + 31087);
                                                                                                c.V0 = (c.V0 & 2);
                                                                                                if ((c.V0 == 0)) {
                                                                                                        c.V1 = 67108864;
                                                                                                        goto l15;
                                                                                                }
                                                                                                c.V1 = 67108864;
                                                                                                c.V0 = p.ReadU32(c.S3 + 52);
                                                                                                c.V0 = (c.V0 & c.V1);
                                                                                                if ((c.V0 != 0)) {
                                                                                                        c.V0 = (c.S5 & 65535);
                                                                                                        goto l15;
                                                                                                }
                                                                                                c.V0 = (c.S5 & 65535);
                                                                                                if ((c.V0 == 0)) {
                                                                                                        c.V1 = (c.S5 & 65535);
                                                                                                        goto l16;
                                                                                                }
                                                                                                c.V1 = (c.S5 & 65535);
                                                                                                c.A0 = 2148007936;
                                                                                                c.A0 = (c.A0 - 10152);
                                                                                                c.A1 = (c.A0 + 6016);
                                                                                                c.RA = 2149364644;
                                                                                                Dispatch.Dispatcher.Call(c, m, 2149376632);
                                                                                                c.S1 = c.V0;
                                                                                                if ((c.S1 == 0)) {
                                                                                                        c.V1 = (c.S5 & 65535);
                                                                                                        goto l16;
                                                                                                }
                                                                                                c.V1 = (c.S5 & 65535);
                                                                                                c.A0 = c.S1;
                                                                                                c.RA = 2149364664;
                                                                                                // A nonzero result is passed to DestroyEntity_no4
                                                                                                // and then gets +38 = 4, a fixed word at +40, S5 at
                                                                                                // +48 and the midpoint in +2 and +6.
                                                                                                SoTN_no4.DestroyEntity_no4(c, m);
                                                                                                c.V0 = 4;
                                                                                                p.WriteU16(c.S1 + 38, ((ushort)(c.V0)));
                                                                                                c.V0 = 2149384192;
                                                                                                c.V0 = (c.V0 - 17604);
                                                                                                p.WriteU32(c.S1 + 40, c.V0);
                                                                                                p.WriteU16(c.S1 + 2, ((ushort)(c.S6)));
                                                                                                c.A3 = p.ReadU16(c.SP + 16);
                                                                                                p.WriteU16(c.S1 + 48, ((ushort)(c.S5)));
                                                                                                p.WriteU16(c.S1 + 6, ((ushort)(c.A3)));
                                                                                                goto l15;
                                                                                        }
                                                                                        c.S5 = 0;
                                                                                }
                                                                                // S5's low 16 bits now pick the outcome. Exactly
                                                                                // 49152 sets bit 32 in the target's +72 and clears
                                                                                // S5. Any other value with bit 32768 sets the hit
                                                                                // byte to 9. Otherwise the hitter's +66 may pick a
                                                                                // table byte.
                                                                                l15:;
                                                                                c.V1 = (c.S5 & 65535);
                                                                                l16:;
                                                                                c.V0 = 49152;
                                                                                if ((c.V1 == c.V0)) {
                                                                                        c.V0 = (c.S5 & 32768);
                                                                                }
                                                                                else {
                                                                                        c.V0 = (c.S5 & 32768);
                                                                                        if ((c.V0 == 0)) {
                                                                                                c.A3 = 9;
                                                                                        }
                                                                                        else {
                                                                                                c.A3 = 9;
                                                                                                p.WriteU8(c.SP + 48, ((byte)(c.A3)));
                                                                                                goto l18;
                                                                                        }
                                                                                        // S2 is the hitter's +66. If any bit under mask
                                                                                        // 65472 is set, ten halfwords at 2149056512+7508 are
                                                                                        // scanned for the first that shares a bit with S2.
                                                                                        c.S2 = p.ReadU16(c.FP + 66);
                                                                                        c.V0 = (c.S2 & 65472);
                                                                                        if ((c.V0 == 0)) {
                                                                                                c.S0 = 0;
                                                                                                goto l18;
                                                                                        }
                                                                                        c.S0 = 0;
                                                                                        c.A0 = 2149056512;
                                                                                        c.A0 = (c.A0 + 7508);
                                                                                        c.V1 = (c.S0 & 65535);
                                                                                        do {
                                                                                            Interrupts.Poll(c, m);
                                                                                            c.V0 = (c.V1 << 1);
                                                                                            c.V0 = (c.V0 + c.A0);
                                                                                            c.V0 = p.ReadU16(c.V0);
                                                                                            c.V0 = (c.S2 & c.V0);
                                                                                            // On a match, l17 stores the byte at 2149056512+7528
                                                                                            // plus the index in SP+48, so a match at index 2
                                                                                            // reads +7530. No match in ten leaves SP+48 at 0.
                                                                                            if ((c.V0 != 0)) {
                                                                                                    c.S0 = (c.S0 + 1);
                                                                                                    goto l17;
                                                                                            }
                                                                                            c.S0 = (c.S0 + 1);
                                                                                            c.V0 = (c.S0 & 65535);
                                                                                            c.V0 = ((uint)((c.V0 < 10) ? 1 : 0));
                                                                                            if ((c.V0 == 0)) {
                                                                                                    break;
                                                                                            }
                                                                                            c.V1 = (c.S0 & 65535);
                                                                                        } while (true);
                                                                                        c.V1 = (c.S0 & 65535);
                                                                                        c.V0 = (c.S5 & 65535);
                                                                                        goto l19;
                                                                                        l17:;
                                                                                        c.At = 2149056512;
                                                                                        c.At = (c.At + c.V1);
                                                                                        c.V1 = p.ReadU8(c.At + 7528);
                                                                                        p.WriteU8(c.SP + 48, ((byte)(c.V1)));
                                                                                        goto l18;
                                                                                }
                                                                                // Only the exact value 49152 reaches here; S5 is
                                                                                // cleared so l19 goes on to l26.
                                                                                c.V0 = p.ReadU8(c.S3 + 72);
                                                                                c.S5 = 0;
                                                                                c.V0 = (c.V0 | 32);
                                                                                p.WriteU8(c.S3 + 72, ((byte)(c.V0)));
                                                                                l18:;
                                                                                c.V0 = (c.S5 & 65535);
                                                                                l19:;
                                                                                // S5 of zero goes to l26, which updates counters
                                                                                // without changing +62.
                                                                                if ((c.V0 == 0)) {
                                                                                        c.V0 = (c.S5 & 32768);
                                                                                        goto l26;
                                                                                }
                                                                                // With bit 32768, the low 14 bits are added to the
                                                                                // target's +62, and the sum is capped at the
                                                                                // halfword at +4 of the target's 40-byte row. For
                                                                                // example +62 = 50 plus 30 with a cap of 64 leaves
                                                                                // 64.
                                                                                c.V0 = (c.S5 & 32768);
                                                                                if ((c.V0 == 0)) {
                                                                                        c.V0 = (c.S5 & 16383);
                                                                                }
                                                                                else {
                                                                                        c.V0 = (c.S5 & 16383);
                                                                                        c.V1 = p.ReadU16(c.S3 + 62);
                                                                                        c.A0 = p.ReadU16(c.S3 + 58);
                                                                                        c.V1 = (c.V1 + c.V0);
                                                                                        c.V0 = (c.A0 << 2);
                                                                                        c.V0 = (c.V0 + c.A0);
                                                                                        c.V0 = (c.V0 << 3);
                                                                                        p.WriteU16(c.S3 + 62, ((ushort)(c.V1)));
                                                                                        c.A0 = 2147745792;
                                                                                        c.A0 = p.ReadU32(c.A0 - 14328);
                                                                                        c.V1 = (c.V1 << 16);
                                                                                        c.V0 = (c.V0 + c.A0);
                                                                                        c.S2 = p.ReadU16(c.V0 + 4);
                                                                                        c.V1 = (uint)((int)(c.V1) >> 16);
                                                                                        // The new +62 is sign-extended from 16 bits before
                                                                                        // the signed compare with the cap, so a sum that
                                                                                        // passes 32767 reads as negative and is not capped.
                                                                                        c.V1 = ((uint)((((int)(c.S2)) < ((int)(c.V1))) ? 1 : 0));
                                                                                        if ((c.V1 == 0)) {
                                                                                                goto l21;
                                                                                        }
                                                                                        p.WriteU16(c.S3 + 62, ((ushort)(c.S2)));
                                                                                        goto l21;
                                                                                }
                                                                                // Without bit 32768, S5 keeps its low 14 bits as an
                                                                                // amount to subtract. If the target's +52 has bit
                                                                                // 16, a routine is called first, as chosen on the
                                                                                // following lines.
                                                                                c.V0 = p.ReadU32(c.S3 + 52);
                                                                                c.V0 = (c.V0 & 16);
                                                                                if ((c.V0 == 0)) {
                                                                                        c.S5 = (c.S5 & 16383);
                                                                                }
                                                                                else {
                                                                                        c.S5 = (c.S5 & 16383);
                                                                                        c.V0 = 2147745792;
                                                                                        // The routine in the word at 2147745792-14372 gets
                                                                                        // A0 = 1797 when the word at 2147745792-13920 is
                                                                                        // nonzero, else 1582 when the hitter's +106 has bit
                                                                                        // 128, else 1656.
                                                                                        c.V0 = p.ReadU32(c.V0 - 13920);
                                                                                        if ((c.V0 == 0)) {
                                                                                                c.A0 = 1797;
                                                                                        }
                                                                                        else {
                                                                                                c.A0 = 1797;
                                                                                                c.V0 = 2147745792;
                                                                                                c.V0 = p.ReadU32(c.V0 - 14372);
                                                                                                goto l20;
                                                                                        }
                                                                                        c.V0 = p.ReadU16(c.FP + 106);
                                                                                        c.V0 = (c.V0 & 128);
                                                                                        if ((c.V0 == 0)) {
                                                                                                c.A0 = 1582;
                                                                                        }
                                                                                        else {
                                                                                                c.A0 = 1582;
                                                                                                c.V0 = 2147745792;
                                                                                                c.V0 = p.ReadU32(c.V0 - 14372);
                                                                                                goto l20;
                                                                                        }
                                                                                        c.V0 = 2147745792;
                                                                                        c.V0 = p.ReadU32(c.V0 - 14372);
                                                                                        c.A0 = 1656;
                                                                                        l20:;
                                                                                        c.RA = 2149365064;
                                                                                        Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                                }
                                                                                // A target +62 of exactly 32766 is not reduced.
                                                                                // Otherwise +72 is ORed with 3, 2 or 1 by comparing
                                                                                // +62 with S5 before subtracting: below 2*S5 gives
                                                                                // 3, below 4*S5 gives 2, anything else 1.
                                                                                c.V1 = ((uint)(short)(p.ReadU16(c.S3 + 62)));
                                                                                c.V0 = 32766;
                                                                                if ((c.V1 == c.V0)) {
                                                                                        c.A0 = (c.S5 & 65535);
                                                                                }
                                                                                else {
                                                                                        c.A0 = (c.S5 & 65535);
                                                                                        c.V0 = (c.A0 << 1);
                                                                                        // Worked case with S5 = 20: +62 = 30 gives 3 and
                                                                                        // leaves 10; 70 gives 2 and leaves 50; 100 gives 1
                                                                                        // and leaves 80. Below 2*S5 the subtraction can take
                                                                                        // +62 to zero or below.
                                                                                        c.V0 = ((uint)((((int)(c.V1)) < ((int)(c.V0))) ? 1 : 0));
                                                                                        if ((c.V0 != 0)) {
                                                                                                c.V0 = p.ReadU8(c.S3 + 72);
                                                                                                c.V0 = (c.V0 | 3);
                                                                                        }
                                                                                        else {
                                                                                                c.V0 = (c.A0 << 2);
                                                                                                c.V0 = ((uint)((((int)(c.V1)) < ((int)(c.V0))) ? 1 : 0));
                                                                                                if ((c.V0 != 0)) {
                                                                                                        c.V0 = p.ReadU8(c.S3 + 72);
                                                                                                        c.V0 = (c.V0 | 2);
                                                                                                }
                                                                                                else {
                                                                                                        c.V0 = p.ReadU8(c.S3 + 72);
                                                                                                        c.V0 = (c.V0 | 1);
                                                                                                }
                                                                                        }
                                                                                        p.WriteU8(c.S3 + 72, ((byte)(c.V0)));
                                                                                        c.V0 = p.ReadU16(c.S3 + 62);
                                                                                        c.V0 = (c.V0 - c.S5);
                                                                                        p.WriteU16(c.S3 + 62, ((ushort)(c.V0)));
                                                                                }
                                                                                // Hitter +66 bit 64 together with target +60 bit 16
                                                                                // calls the routine at 2149376632. A nonzero result
                                                                                // goes to CreateEntityFromEntity_no4 with A0 = 13,
                                                                                // A1 = this record and A2 = the result.
                                                                                c.V0 = p.ReadU16(c.FP + 66);
                                                                                c.V0 = (c.V0 & 64);
                                                                                if ((c.V0 != 0)) {
                                                                                        c.V0 = p.ReadU16(c.S3 + 60);
                                                                                        c.V0 = (c.V0 & 16);
                                                                                        if ((c.V0 != 0)) {
                                                                                                c.A0 = 2148007936;
                                                                                                c.A0 = (c.A0 - 22184);
                                                                                                c.A1 = (c.A0 + 6016);
                                                                                                c.RA = 2149365224;
                                                                                                Dispatch.Dispatcher.Call(c, m, 2149376632);
                                                                                                c.S1 = c.V0;
                                                                                                if ((c.S1 == 0)) {
                                                                                                        c.A0 = 13;
                                                                                                }
                                                                                                else {
                                                                                                        c.A0 = 13;
                                                                                                        c.A1 = p.ReadU32(c.SP + 40);
                                                                                                        c.A2 = c.S1;
                                                                                                        c.RA = 2149365248;
                                                                                                        SoTN_no4.CreateEntityFromEntity_no4(c, m);
                                                                                                        c.V0 = (c.S6 << 16);
                                                                                                        // The new record gets the midpoint in +2 and +6, 192
                                                                                                        // at +36, and +48 = 1 when this record's signed +2
                                                                                                        // is below the signed midpoint S6.
                                                                                                        c.V1 = ((uint)(short)(p.ReadU16(c.S7 - 60)));
                                                                                                        c.V0 = (uint)((int)(c.V0) >> 16);
                                                                                                        c.V1 = ((uint)((((int)(c.V1)) < ((int)(c.V0))) ? 1 : 0));
                                                                                                        if ((c.V1 == 0)) {
                                                                                                                c.V0 = 1;
                                                                                                        }
                                                                                                        else {
                                                                                                                c.V0 = 1;
                                                                                                                p.WriteU16(c.S1 + 48, ((ushort)(c.V0)));
                                                                                                        }
                                                                                                        p.WriteU16(c.S1 + 2, ((ushort)(c.S6)));
                                                                                                        c.A3 = p.ReadU16(c.SP + 16);
                                                                                                        c.V0 = 192;
                                                                                                        p.WriteU16(c.S1 + 6, ((ushort)(c.A3)));
                                                                                                        p.WriteU16(c.S1 + 36, ((ushort)(c.V0)));
                                                                                                }
                                                                                        }
                                                                                }
                                                                                l21:;
                                                                                // l21: a target +62 still above zero walks the chain
                                                                                // from S3 through each record's +96. A value of zero
                                                                                // or less falls through to l22.
                                                                                c.V0 = ((uint)(short)(p.ReadU16(c.S3 + 62)));
                                                                                if ((((int)(c.V0)) <= 0)) {
                                                                                        c.S1 = c.S3;
                                                                                }
                                                                                else {
                                                                                        c.S1 = c.S3;
                                                                                        // A1 is the hitter's +58, the counter index written
                                                                                        // into each chain record at +109 + A1.
                                                                                        c.A1 = p.ReadU16(c.FP + 58);
                                                                                        c.A2 = 4194304;
                                                                                        c.V1 = (c.S1 + c.A1);
                                                                                        do {
                                                                                            Interrupts.Poll(c, m);
                                                                                            // Each chain record's counter gets the hitter's +73.
                                                                                            // Records at a higher address than S3 get one more:
                                                                                            // the byte is written with A0 and then overwritten
                                                                                            // with A0+1.
                                                                                            c.A0 = p.ReadU8(c.FP + 73);
                                                                                            c.V0 = ((uint)((c.S3 < c.S1) ? 1 : 0));
                                                                                            if ((c.V0 == 0)) {
                                                                                                    p.WriteU8(c.V1 + 109, ((byte)(c.A0)));
                                                                                            }
                                                                                            else {
                                                                                                    p.WriteU8(c.V1 + 109, ((byte)(c.A0)));
                                                                                                    c.V0 = (c.A0 + 1);
                                                                                                    p.WriteU8(c.V1 + 109, ((byte)(c.V0)));
                                                                                            }
                                                                                            // Unless this record's +52 has bit 4194304, each
                                                                                            // chain record's +88 copies the hitter's +88.
                                                                                            c.V0 = p.ReadU32(c.S7 - 10);
                                                                                            c.V0 = (c.V0 & c.A2);
                                                                                            if ((c.V0 == 0)) {
                                                                                                    c.V0 = p.ReadU16(c.FP + 88);
                                                                                                    p.WriteU16(c.S1 + 88, ((ushort)(c.V0)));
                                                                                            }
                                                                                            // A chain record with zero +106 and no low four bits
                                                                                            // in +52 gets its +106 from its own +22.
                                                                                            c.V0 = p.ReadU16(c.S1 + 106);
                                                                                            if ((c.V0 == 0)) {
                                                                                                    c.V0 = p.ReadU32(c.S1 + 52);
                                                                                                    c.V0 = (c.V0 & 15);
                                                                                                    if ((c.V0 == 0)) {
                                                                                                            c.V0 = p.ReadU16(c.S1 + 22);
                                                                                                            p.WriteU16(c.S1 + 106, ((ushort)(c.V0)));
                                                                                                    }
                                                                                            }
                                                                                            // Each chain record then gets its low four bits set
                                                                                            // in +52 and the hit byte from SP+48 at +73.
                                                                                            c.V0 = p.ReadU32(c.S1 + 52);
                                                                                            c.A3 = p.ReadU8(c.SP + 48);
                                                                                            c.V0 = (c.V0 | 15);
                                                                                            p.WriteU8(c.S1 + 73, ((byte)(c.A3)));
                                                                                            p.WriteU32(c.S1 + 52, c.V0);
                                                                                            // The walk ends at a zero link, going to l28, or on
                                                                                            // returning to S3, which breaks the loop.
                                                                                            c.S1 = p.ReadU32(c.S1 + 96);
                                                                                            if ((c.S1 == 0)) {
                                                                                                    goto l28;
                                                                                            }
                                                                                            if ((c.S1 == c.S3)) {
                                                                                                    break;
                                                                                            }
                                                                                            c.V1 = (c.S1 + c.A1);
                                                                                        } while (true);
                                                                                        c.V1 = (c.S1 + c.A1);
                                                                                        c.S7 = (c.S7 + 188);
                                                                                        goto l29;
                                                                                }
                                                                        }
                                                                        // l22, the target's +62 is used up or a skip was
                                                                        // taken. PreventEntityFromRespawning_no4 gets the
                                                                        // target in A0, and S6 becomes the target's 40-byte
                                                                        // row in the table at the word 2147745792-14328.
                                                                        l22:;
                                                                        c.A0 = c.S3;
                                                                        c.RA = 2149365488;
                                                                        SoTN_no4.PreventEntityFromRespawning_no4(c, m);
                                                                        c.V0 = p.ReadU16(c.S3 + 58);
                                                                        c.A0 = 2147745792;
                                                                        c.A0 = p.ReadU32(c.A0 - 14328);
                                                                        c.V1 = (c.V0 << 2);
                                                                        c.V1 = (c.V1 + c.V0);
                                                                        c.V1 = (c.V1 << 3);
                                                                        // Unless the target's +72 has bit 128, the routine
                                                                        // in the word at 2147745792-14264 is called with the
                                                                        // row's +24 and +22 halfwords as A0 and A1.
                                                                        c.V0 = p.ReadU8(c.S3 + 72);
                                                                        c.V0 = (c.V0 & 128);
                                                                        if ((c.V0 != 0)) {
                                                                                c.S6 = (c.V1 + c.A0);
                                                                        }
                                                                        else {
                                                                                c.S6 = (c.V1 + c.A0);
                                                                                c.A0 = p.ReadU16(c.S6 + 24);
                                                                                c.A1 = p.ReadU16(c.S6 + 22);
                                                                                c.V0 = 2147745792;
                                                                                c.V0 = p.ReadU32(c.V0 - 14264);
                                                                                c.RA = 2149365560;
                                                                                Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                                // Target +52 bit 4096 increments the word at
                                                                                // 2148073472+31732 only while it is at most 999998
                                                                                // (983040 | 16958), so it stops at 999999; the
                                                                                // comparison is signed.
                                                                                c.V0 = p.ReadU32(c.S3 + 52);
                                                                                c.V0 = (c.V0 & 4096);
                                                                                if ((c.V0 == 0)) {
                                                                                        c.V0 = 983040;
                                                                                }
                                                                                else {
                                                                                        c.V0 = 983040;
                                                                                        c.A0 = 2148073472;
                                                                                        c.A0 = (c.A0 + 31732);
                                                                                        c.V1 = p.ReadU32(c.A0);
                                                                                        c.V0 = (c.V0 | 16958);
                                                                                        c.V0 = ((uint)((((int)(c.V0)) < ((int)(c.V1))) ? 1 : 0));
                                                                                        if ((c.V0 != 0)) {
                                                                                                c.V0 = (c.V1 + 1);
                                                                                        }
                                                                                        else {
                                                                                                c.V0 = (c.V1 + 1);
                                                                                                p.WriteU32(c.A0, c.V0);
                                                                                        }
                                                                                }
                                                                        }
                                                                        // Bits 1024 and 2048 of +52 (read as its low
                                                                        // halfword) give an index 1..3 into bytes at
                                                                        // 2149056512+7488. That byte goes as A0 to the
                                                                        // routine in the word at 2147745792-14216, and
                                                                        // rand's low byte must be below that routine's
                                                                        // result.
                                                                        c.V0 = p.ReadU16(c.S3 + 52);
                                                                        c.S0 = (c.V0 & 3072);
                                                                        if ((c.S0 == 0)) {
                                                                                c.S1 = c.S3;
                                                                        }
                                                                        else {
                                                                                c.S1 = c.S3;
                                                                                c.RA = 2149365640;
                                                                                // rand runs before the other routine, and S0 keeps
                                                                                // its low byte; for example a low byte of 40 against
                                                                                // a result of 64 continues, while 64 against 64 does
                                                                                // not.
                                                                                SoTN_main.rand(c, m);
                                                                                c.V1 = (c.S0 >> 10);
                                                                                c.At = 2149056512;
                                                                                c.At = (c.At + c.V1);
                                                                                c.A0 = p.ReadU8(c.At + 7488);
                                                                                c.V1 = 2147745792;
                                                                                c.V1 = p.ReadU32(c.V1 - 14216);
                                                                                c.S0 = (c.V0 & 255);
                                                                                c.RA = 2149365676;
                                                                                Dispatch.Dispatcher.Call(c, m, c.V1);
                                                                                c.S0 = ((uint)((((int)(c.S0)) < ((int)(c.V0))) ? 1 : 0));
                                                                                if ((c.S0 == 0)) {
                                                                                        c.S1 = c.S3;
                                                                                }
                                                                                else {
                                                                                        c.S1 = c.S3;
                                                                                        c.A0 = 2148007936;
                                                                                        c.A0 = (c.A0 - 22184);
                                                                                        c.A1 = (c.A0 + 6016);
                                                                                        c.RA = 2149365704;
                                                                                        // The routine at 2149376632 is called again; a zero
                                                                                        // result skips creation. S5 starts at 0 and is later
                                                                                        // written to +148 of the new record.
                                                                                        Dispatch.Dispatcher.Call(c, m, 2149376632);
                                                                                        c.S1 = c.V0;
                                                                                        if ((c.S1 == 0)) {
                                                                                                c.S5 = 0;
                                                                                        }
                                                                                        else {
                                                                                                c.S5 = 0;
                                                                                                // When SP+24, the hitter's +106 low bits, is 5,
                                                                                                // rand's low 12 bits pick from halfword pairs at
                                                                                                // 2149056512+7604. Pairs are skipped while their
                                                                                                // first half is below the draw, and the second half
                                                                                                // of the first pair that is not is read.
                                                                                                c.V1 = p.ReadU16(c.SP + 24);
                                                                                                c.V0 = 5;
                                                                                                if ((c.V1 == c.V0)) {
                                                                                                        c.S0 = 2149056512;
                                                                                                        c.S0 = (c.S0 + 7604);
                                                                                                        c.RA = 2149365748;
                                                                                                        SoTN_main.rand(c, m);
                                                                                                        c.V1 = (c.V0 & 4095);
                                                                                                        do {
                                                                                                            Interrupts.Poll(c, m);
                                                                                                            c.V0 = p.ReadU16(c.S0);
                                                                                                            // Worked case: pairs (1000, a) and (3000, b) with a
                                                                                                            // draw of 1500 skip the first pair, stop at 3000 and
                                                                                                            // read b. Each skipped pair moves S0 by 4; the break
                                                                                                            // moves it by 2, onto the second half.
                                                                                                            c.V0 = ((uint)((c.V0 < c.V1) ? 1 : 0));
                                                                                                            if ((c.V0 == 0)) {
                                                                                                                    c.S0 = (c.S0 + 2);
                                                                                                                    break;
                                                                                                            }
                                                                                                            c.S0 = (c.S0 + 2);
                                                                                                            c.S0 = (c.S0 + 2);
                                                                                                        } while (true);
                                                                                                }
                                                                                                else {
                                                                                                        // Otherwise the routine in the word at
                                                                                                        // 2147745792-14212 is called with the target's row
                                                                                                        // in A0, and its result picks where S2 comes from.
                                                                                                        c.V0 = 2147745792;
                                                                                                        c.V0 = p.ReadU32(c.V0 - 14212);
                                                                                                        c.A0 = c.S6;
                                                                                                        c.RA = 2149365800;
                                                                                                        Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                                                        c.V1 = c.V0;
                                                                                                        c.V0 = (c.V1 & 64);
                                                                                                        if ((c.V0 == 0)) {
                                                                                                                c.S2 = c.V1;
                                                                                                        }
                                                                                                        else {
                                                                                                                c.S2 = c.V1;
                                                                                                                // Result bit 64 takes S2 from row +26. The value 371
                                                                                                                // is replaced by 362 when the word at
                                                                                                                // 2147745792-16928 is zero; any other case also
                                                                                                                // loads S5 from the 2149056512+6688 table by the
                                                                                                                // target's +58.
                                                                                                                c.S2 = p.ReadU16(c.S6 + 26);
                                                                                                                c.V0 = 371;
                                                                                                                c.V1 = (c.S2 & 65535);
                                                                                                                if ((c.V1 == c.V0)) {
                                                                                                                        c.V0 = 2147745792;
                                                                                                                        c.V0 = p.ReadU32(c.V0 - 16928);
                                                                                                                        if ((c.V0 == 0)) {
                                                                                                                                c.S2 = 362;
                                                                                                                                goto l24;
                                                                                                                        }
                                                                                                                }
                                                                                                                c.V0 = p.ReadU16(c.S3 + 58);
                                                                                                                c.V0 = (c.V0 << 1);
                                                                                                                c.At = 2149056512;
                                                                                                                c.At = (c.At + c.V0);
                                                                                                                c.S5 = p.ReadU16(c.At + 6688);
                                                                                                                c.V0 = (c.S2 & 65535);
                                                                                                                goto l25;
                                                                                                        }
                                                                                                        // Result bit 32 takes S2 from row +28. With neither
                                                                                                        // bit set, l23 uses the result itself to index
                                                                                                        // halfwords at 2149056512+7540.
                                                                                                        c.V0 = (c.V1 & 32);
                                                                                                        if ((c.V0 == 0)) {
                                                                                                                c.V0 = (c.S2 & 65535);
                                                                                                                goto l23;
                                                                                                        }
                                                                                                        c.V0 = (c.S2 & 65535);
                                                                                                        c.S2 = p.ReadU16(c.S6 + 28);
                                                                                                        c.V0 = (c.S2 & 65535);
                                                                                                        goto l25;
                                                                                                }
                                                                                                c.S2 = p.ReadU16(c.S0);
                                                                                                c.V0 = (c.S2 & 65535);
                                                                                                goto l25;
                                                                                                l23:;
                                                                                                c.V0 = (c.V0 << 1);
                                                                                                c.At = 2149056512;
                                                                                                c.At = (c.At + c.V0);
                                                                                                c.S2 = p.ReadU16(c.At + 7540);
                                                                                                l24:;
                                                                                                c.V0 = (c.S2 & 65535);
                                                                                                l25:;
                                                                                                // Values below 128 use A0 = 3; others have 128
                                                                                                // removed and use A0 = 10, so 130 becomes 2 with A0
                                                                                                // = 10.
                                                                                                c.V0 = ((uint)((c.V0 < 128) ? 1 : 0));
                                                                                                if ((c.V0 != 0)) {
                                                                                                        c.A0 = 3;
                                                                                                }
                                                                                                else {
                                                                                                        c.A0 = 3;
                                                                                                        c.S2 = (c.S2 - 128);
                                                                                                        c.A0 = 10;
                                                                                                }
                                                                                                c.A1 = p.ReadU32(c.SP + 40);
                                                                                                c.A2 = c.S1;
                                                                                                c.RA = 2149365988;
                                                                                                // CreateEntityFromEntity_no4 gets this record in A1
                                                                                                // and the routine's result in A2; that record then
                                                                                                // receives S5 at +148, S2 at +48 and the fixed word
                                                                                                // built in V1 at +12.
                                                                                                SoTN_no4.CreateEntityFromEntity_no4(c, m);
                                                                                                c.V1 = 4294705152;
                                                                                                c.V1 = (c.V1 | 32768);
                                                                                                c.V0 = (c.S5 & 65535);
                                                                                                p.WriteU32(c.S1 + 148, c.V0);
                                                                                                p.WriteU16(c.S1 + 48, ((ushort)(c.S2)));
                                                                                                p.WriteU32(c.S1 + 12, c.V1);
                                                                                        }
                                                                                        c.S1 = c.S3;
                                                                                }
                                                                        }
                                                                        c.A1 = 1048576;
                                                                        c.A1 = (c.A1 | 49408);
                                                                        c.A0 = 3758030848;
                                                                        c.A0 = (c.A0 | 65535);
                                                                        do {
                                                                            Interrupts.Poll(c, m);
                                                                            c.V0 = p.ReadU32(c.S1 + 52);
                                                                            c.V1 = p.ReadU16(c.S1 + 106);
                                                                            c.V0 = (c.V0 | c.A1);
                                                                            c.V0 = (c.V0 & c.A0);
                                                                            // Zero +106 is refilled from +22 before +52 gets its
                                                                            // low four bits and +73 takes the hit byte.
                                                                            if ((c.V1 != 0)) {
                                                                                    p.WriteU32(c.S1 + 52, c.V0);
                                                                            }
                                                                            else {
                                                                                    p.WriteU32(c.S1 + 52, c.V0);
                                                                                    c.V0 = p.ReadU16(c.S1 + 22);
                                                                                    p.WriteU16(c.S1 + 106, ((ushort)(c.V0)));
                                                                            }
                                                                            c.V0 = p.ReadU32(c.S1 + 52);
                                                                            c.A3 = p.ReadU8(c.SP + 48);
                                                                            c.V0 = (c.V0 | 15);
                                                                            p.WriteU8(c.S1 + 73, ((byte)(c.A3)));
                                                                            p.WriteU32(c.S1 + 52, c.V0);
                                                                            // The chain ends at a zero link, going to l28, or
                                                                            // back at S3; both exits step S7 once.
                                                                            c.S1 = p.ReadU32(c.S1 + 96);
                                                                            if ((c.S1 == 0)) {
                                                                                    goto l28;
                                                                            }
                                                                        } while ((c.S1 != c.S3));
                                                                        c.S7 = (c.S7 + 188);
                                                                        goto l29;
                                                                        // l26, reached with S5 zero: the target's +72 gets
                                                                        // bit 16 only if its low four bits are all zero.
                                                                        l26:;
                                                                        c.V1 = p.ReadU8(c.S3 + 72);
                                                                        c.V0 = (c.V1 & 15);
                                                                        if ((c.V0 != 0)) {
                                                                                c.V0 = (c.V1 | 16);
                                                                        }
                                                                        else {
                                                                                c.V0 = (c.V1 | 16);
                                                                                p.WriteU8(c.S3 + 72, ((byte)(c.V0)));
                                                                        }
                                                                        // Target +52 bit 16 with a nonzero signed hitter +64
                                                                        // calls the routine in the word at 2147745792-14372
                                                                        // with A0 = 1553.
                                                                        c.V0 = p.ReadU32(c.S3 + 52);
                                                                        c.V0 = (c.V0 & 16);
                                                                        if ((c.V0 == 0)) {
                                                                                c.S1 = c.S3;
                                                                        }
                                                                        else {
                                                                                c.S1 = c.S3;
                                                                                c.V0 = ((uint)(short)(p.ReadU16(c.FP + 64)));
                                                                                if ((c.V0 != 0)) {
                                                                                        c.V0 = 2147745792;
                                                                                        c.V0 = p.ReadU32(c.V0 - 14372);
                                                                                        c.A0 = 1553;
                                                                                        c.RA = 2149366200;
                                                                                        Dispatch.Dispatcher.Call(c, m, c.V0);
                                                                                }
                                                                        }
                                                                        // Walks the chain setting counters as at l21, always
                                                                        // visiting S3 first. When this record's signed +62
                                                                        // is 32767, chain records whose own +62 is not 32767
                                                                        // are skipped.
                                                                        c.A1 = p.ReadU16(c.FP + 58);
                                                                        do {
                                                                            Interrupts.Poll(c, m);
                                                                            c.V1 = ((uint)(short)(p.ReadU16(c.S7)));
                                                                            c.A3 = 32767;
                                                                            if ((c.V1 == c.A3)) {
                                                                                    c.V0 = ((uint)(short)(p.ReadU16(c.S1 + 62)));
                                                                                    if ((c.V0 != c.V1)) {
                                                                                            goto l27;
                                                                                    }
                                                                            }
                                                                            c.V1 = (c.S1 + c.A1);
                                                                            c.A0 = p.ReadU8(c.FP + 73);
                                                                            c.V0 = ((uint)((c.S3 < c.S1) ? 1 : 0));
                                                                            if ((c.V0 == 0)) {
                                                                                    p.WriteU8(c.V1 + 109, ((byte)(c.A0)));
                                                                            }
                                                                            else {
                                                                                    p.WriteU8(c.V1 + 109, ((byte)(c.A0)));
                                                                                    c.V0 = (c.A0 + 1);
                                                                                    p.WriteU8(c.V1 + 109, ((byte)(c.V0)));
                                                                            }
                                                                            l27:;
                                                                            c.S1 = p.ReadU32(c.S1 + 96);
                                                                        } while (((c.S1 != 0) 
                                                                                    && (c.S1 != c.S3)));
                                                                }
                                                        }
                                                }
                                        }
                                }
                        }
                        // l28 steps S7 with the record. l29 is the shared tail that advances SP+40
                        // and tests the 128-record bound.
                        l28:;
                        c.S7 = (c.S7 + 188);
                        l29:;
                        c.A3 = p.ReadU32(c.SP + 40);
                        c.V0 = 2148007936;
                        c.V0 = (c.V0 - 16168);
                        c.A3 = (c.A3 + 188);
                        c.V0 = ((uint)((c.A3 < c.V0) ? 1 : 0));
                        if ((c.V0 == 0)) {
                                break;
                        }
                        p.WriteU32(c.SP + 40, c.A3);
                    } while (true);
                    p.WriteU32(c.SP + 40, c.A3);
            }
            c.V0 = 2148073472;
            c.V0 = p.ReadU32(c.V0 + 29688);
            c.V1 = (c.V0 << 1);
            c.V1 = (c.V1 + c.V0);
            c.V1 = (c.V1 << 2);
            c.V1 = (c.V1 + c.V0);
            c.V1 = (c.V1 << 2);
            c.V0 = 2148007936;
            c.V0 = (c.V0 + 28652);
            c.S0 = (c.V1 + c.V0);
            if ((c.S0 == 0)) {
                    c.A1 = 8;
            }
            else {
                    c.A1 = 8;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = p.ReadU16(c.S0 + 50);
                        if ((c.V0 != c.A1)) {
                                // SP+48 is reused here as scratch for the node's step count from
                                // +19. Bytes at 2149056512+7492 and +7500, plus the step, give a
                                // and b: +12 and +36 get a, +24 and +48 get a+32, +13 and +25 get
                                // b, and +37 and +49 get b+32.
                                c.A3 = p.ReadU8(c.S0 + 19);
                                p.WriteU8(c.SP + 48, ((byte)(c.A3)));
                                c.A0 = p.ReadU8(c.SP + 48);
                                c.At = 2149056512;
                                c.At = (c.At + c.A0);
                                c.V0 = p.ReadU8(c.At + 7492);
                                c.V1 = (c.V0 + 32);
                                p.WriteU8(c.S0 + 36, ((byte)(c.V0)));
                                p.WriteU8(c.S0 + 12, ((byte)(c.V0)));
                                p.WriteU8(c.S0 + 48, ((byte)(c.V1)));
                                p.WriteU8(c.S0 + 24, ((byte)(c.V1)));
                                c.At = 2149056512;
                                c.At = (c.At + c.A0);
                                c.V0 = p.ReadU8(c.At + 7500);
                                // The count goes up by one. While it stays below 7 it is written
                                // back to +19; at 7, +50 becomes 8 (A1) and +19 keeps its last
                                // value. Steps 0..6 each run once, so +19 = 6 uses entry 6 and
                                // then stops the node.
                                c.A3 = (c.A3 + 1);
                                p.WriteU8(c.SP + 48, ((byte)(c.A3)));
                                c.V1 = (c.V0 + 32);
                                p.WriteU8(c.S0 + 25, ((byte)(c.V0)));
                                p.WriteU8(c.S0 + 13, ((byte)(c.V0)));
                                p.WriteU8(c.S0 + 49, ((byte)(c.V1)));
                                p.WriteU8(c.S0 + 37, ((byte)(c.V1)));
                                c.V0 = p.ReadU8(c.SP + 48);
                                c.V0 = ((uint)((c.V0 < 7) ? 1 : 0));
                                if ((c.V0 == 0)) {
                                        p.WriteU16(c.S0 + 50, ((ushort)(c.A1)));
                                }
                                else {
                                        c.A3 = p.ReadU8(c.SP + 48);
                                        p.WriteU8(c.S0 + 19, ((byte)(c.A3)));
                                }
                        }
                        // Follows the node's first word to the next node; a zero link ends the
                        // walk.
                        c.S0 = p.ReadU32(c.S0);
                    } while ((c.S0 != 0));
            }
            // Restores the registers saved at entry and pops the 96-byte frame, so the caller sees
            // S0-S7, FP, RA and SP unchanged.
            c.RA = p.ReadU32(c.SP + 92);
            c.FP = p.ReadU32(c.SP + 88);
            c.S7 = p.ReadU32(c.SP + 84);
            c.S6 = p.ReadU32(c.SP + 80);
            c.S5 = p.ReadU32(c.SP + 76);
            c.S4 = p.ReadU32(c.SP + 72);
            c.S3 = p.ReadU32(c.SP + 68);
            c.S2 = p.ReadU32(c.SP + 64);
            c.S1 = p.ReadU32(c.SP + 60);
            c.S0 = p.ReadU32(c.SP + 56);
            c.SP = c.SP + 96;
        }
    }
}
