/*
 * Runs three passes over fixed memory regions. The first pass walks 48 records spaced 188 bytes
 * apart. For each it writes a flag word into one array and a 16-byte box (X, X extent, Y, Y
 * extent) into a second array that starts 192 bytes later. The flag word is cleared when the
 * record's centre falls outside X -32..288 or Y -32..256, or when an extent byte is zero. The
 * second pass walks 128 records, also 188 bytes apart, and tests each active one against the
 * entries whose flag bits it shares; on an overlap it writes a kind and a result byte, changes a
 * target record's +62 counter, may create records through CreateEntityFromEntity_nz1 and refreshes
 * per-entry countdown bytes along a linked chain. The third pass steps every node of a linked list
 * whose +50 is not 8 through two byte tables. The passes share state only through memory, and the
 * slot at SP+40 carries the current record address through each record loop.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_nz1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_nz1_Impl(CpuContext c, IMemory m) {
            PSMemory mem = ((PSMemory)m);
            // SP is lowered by 96 for this method. The words at SP+56 to SP+92 keep the incoming
            // S0 to S7, FP and RA, and the end of the method reloads them from the same slots and
            // raises SP by 96 again, so callers get those fields back unchanged. SP+16, +24, +32,
            // +40 and +48 are scratch slots that the record loops use.
            c.SP = c.SP - 96;
            c.A2 = 528482304u;
            // S4 is stored before it is overwritten with the box array address, so the save must
            // stay ahead of that assignment.
            mem.WriteU32(c.SP + 72, c.S4);
            // A2 walks the flag-word array, one word per first-pass record, and S4 walks the box
            // array, which begins 192 bytes after A2's start, right after the 48 flag words. Both
            // move on once per record, so entry i of each array always belongs to record i.
            c.S4 = 528482304u;
            c.S4 = c.S4 | 192;
            // A3 is the first first-pass record. The loop ends when the next address reaches
            // base+22296, so it covers (22296-13272)/188 = 48 records.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 13272;
            // V0 is 1 here, so the loop branch below is the one taken.
            c.V0 = 1u;
            mem.WriteU32(c.SP + 92, c.RA);
            mem.WriteU32(c.SP + 88, c.FP);
            mem.WriteU32(c.SP + 84, c.S7);
            mem.WriteU32(c.SP + 80, c.S6);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            if (c.V0 == 0U) {
                mem.WriteU32(c.SP + 40, c.A3);
            } else {
                // The record address is parked at SP+40 because A3 is reused as a temporary. A1
                // sits 71 bytes into the record, so A1-69 is +2, A1-65 is +6, A1-55 is +16, A1-53
                // is +18, A1-51 is +20, A1-11 is +60, A1-1 is +70 and A1 itself is +71.
                mem.WriteU32(c.SP + 40, c.A3);
                c.A1 = c.A3 + 71;
                while (true) {
                    Interrupts.Poll(c, m);
                    // The zero-extended 16-bit flags at +60 go straight into this record's flag
                    // word, even when they are zero. A zero word can never match in the second
                    // pass, because that pass ANDs it with the searching record's flag bits.
                    c.V0 = mem.ReadU16( c.A1 - 11);
                    if (c.V0 == 0U) {
                        mem.WriteU32(c.A2, c.V0);
                    } else {
                        mem.WriteU32(c.A2, c.V0);
                        // Flag bit 7 (128) keeps the flag word but skips the box. The second pass
                        // treats such entries as overlapping without any box test, so their box
                        // slot is not written here.
                        c.V0 = c.V0 & 128U;
                        if (c.V0 == 0U) {
                            // X is the signed +2 plus the signed +16, or +2 minus +16 when +20 is
                            // nonzero. The bare +2 is stored first and then overwritten with the
                            // final X. Example: +2 = 100 and +16 = 8 give X = 92 when +20 is 1,
                            // and 108 when +20 is 0.
                            c.V1 = ((uint)((short)(ushort)mem.ReadU16( c.A1 - 69)));
                            mem.WriteU32(c.S4, c.V1);
                            c.V0 = mem.ReadU16( c.A1 - 51);
                            if (c.V0 != 0U) {
                                c.V0 = ((uint)((short)(ushort)mem.ReadU16( c.A1 - 55)));
                                c.V0 = c.V1 - c.V0;
                            } else {
                                c.V0 = ((uint)((short)(ushort)mem.ReadU16( c.A1 - 55)));
                                c.V0 = c.V0 + c.V1;
                            }
                            mem.WriteU32(c.S4, c.V0);
                            // Y is the signed +6 plus the signed +18. It is kept in S3 until the
                            // box is filled.
                            c.A0 = ((uint)((short)(ushort)mem.ReadU16( c.A1 - 65)));
                            c.V1 = ((uint)((short)(ushort)mem.ReadU16( c.A1 - 53)));
                            c.V0 = mem.ReadU32( c.S4);
                            // The unsigned compare after adding 32 keeps X within -32..288. X =
                            // -32 gives 0 and passes, X = 289 gives 321 and fails, and any X below
                            // -32 wraps to a huge unsigned value and fails.
                            c.V0 = c.V0 + 32;
                            c.V0 = ((uint)((c.V0) < (321) ? 1 : 0));
                            if (c.V0 == 0U) {
                                c.S3 = c.A0 + c.V1;
                            } else {
                                c.S3 = c.A0 + c.V1;
                                // The same test for Y with limit 289 keeps Y within -32..256.
                                c.V0 = c.S3 + 32;
                                c.V0 = ((uint)((c.V0) < (289) ? 1 : 0));
                                if (c.V0 != 0U) {
                                    // Both extent bytes, +70 and +71, must be nonzero. Otherwise,
                                    // just as for an out-of-range centre, the flag word is
                                    // rewritten to 0 so that no second-pass record can match this
                                    // entry.
                                    c.V1 = mem.ReadU8( c.A1 - 1);
                                    if (c.V1 != 0U) {
                                        c.V0 = mem.ReadU8( c.A1);
                                        if (c.V0 != 0U) {
                                            goto L0;
                                        }
                                    }
                                }
                            }
                            // Clears the flag word already stored for this entry; the box slot is
                            // then skipped like an empty one.
                            mem.WriteU32(c.A2, 0);
                            goto L1;
L0:
                            c.S4 = c.S4 + 4;
                            mem.WriteU32(c.S4, c.V1);
                            c.S4 = c.S4 + 4;
                            mem.WriteU32(c.S4, c.S3);
                            c.V0 = mem.ReadU8( c.A1);
                            c.S4 = c.S4 + 4;
                            mem.WriteU32(c.S4, c.V0);
                            c.S4 = c.S4 + 4;
                            goto L2;
                        }
                    }
L1:
                    c.S4 = c.S4 + 16;
L2:
                    c.A2 = c.A2 + 4;
                    // A1 moves with the record, so its fixed offsets address the next record's
                    // fields.
                    c.A1 = c.A1 + 188;
                    // The end test reloads the record address from SP+40 and stops once the next
                    // address would reach base+22296. The compare is unsigned on addresses.
                    c.A3 = mem.ReadU32( c.SP + 40);
                    c.V0 = 2147942400u;
                    c.V0 = c.V0 + 22296;
                    c.A3 = c.A3 + 188;
                    c.V0 = ((uint)((c.A3) < (c.V0) ? 1 : 0));
                    if (c.V0 == 0U) {
                        break;
                    }
                    mem.WriteU32(c.SP + 40, c.A3);
                } // LOOP_BOTTOM
                mem.WriteU32(c.SP + 40, c.A3);
            }
            // Second pass. A3 starts at base+25304 and the loop ends at 2148007936-16168, which
            // lies 24064 bytes later, so it visits 24064/188 = 128 records. As in the first pass,
            // the record address lives at SP+40 between steps.
            c.A3 = 2147942400u;
            c.A3 = c.A3 + 25304;
            c.V0 = 1u;
            if (c.V0 == 0U) {
                mem.WriteU32(c.SP + 40, c.A3);
            } else {
                mem.WriteU32(c.SP + 40, c.A3);
                // S7 points 62 bytes into the current record, and every field is addressed from
                // it. S7-60 is +2, S7-56 is +6, S7-46 is +16, S7-44 is +18, S7-42 is +20, S7-26 is
                // +36, S7-10 is +52, S7-2 is +60 and S7 is +62. S7+2 is +64, S7+4 is +66, S7+6 is
                // +68, S7+8 is +70, S7+9 is +71, S7+10 is +72 and S7+30 is +92.
                c.S7 = c.A3 + 62;
                while (true) {
                    Interrupts.Poll(c, m);
                    // S5 takes the +60 flags. A record is processed only when the flags are
                    // nonzero, both extent bytes are nonzero and bit 8 (256) of its +52 word is
                    // clear. Records that fail any of these reach L28 untouched, and their
                    // countdown bytes are not decremented.
                    c.S5 = mem.ReadU16( c.S7 - 2);
                    if (c.S5 != 0U) {
                        c.V0 = mem.ReadU8( c.S7 + 8);
                        if (c.V0 != 0U) {
                            c.V0 = mem.ReadU8( c.S7 + 9);
                            if (c.V0 != 0U) {
                                c.V0 = mem.ReadU32( c.S7 - 10);
                                c.V0 = c.V0 & 256U;
                                if (c.V0 != 0U) {
                                    c.S0 = 0U;
                                } else {
                                    c.S0 = 0U;
                                    // Counts down each of the 11 bytes at +109..+119 of the
                                    // current record that is nonzero, stopping at 0. First-pass
                                    // entries select one of these bytes through their +58 field,
                                    // and while that byte is nonzero the entry is not tested
                                    // against this record.
                                    do { // LOOP_TOP
                                        Interrupts.Poll(c, m);
                                        c.A3 = mem.ReadU32( c.SP + 40);
                                        c.V0 = c.S0 & 65535U;
                                        c.V1 = c.A3 + c.V0;
                                        c.V0 = mem.ReadU8( c.V1 + 109);
                                        if (c.V0 == 0U) {
                                            c.S0 = c.S0 + 1;
                                        } else {
                                            c.S0 = c.S0 + 1;
                                            c.V0 = mem.ReadU8( c.V1 + 109);
                                            c.V0 = c.V0 - 1;
                                            mem.WriteU8(c.V1 + 109, (byte)c.V0);
                                        }
                                        c.V0 = c.S0 & 65535U;
                                        c.V0 = ((uint)((c.V0) < (11) ? 1 : 0));
                                    } while (c.V0 != 0U); // LOOP_BOTTOM
                                    // X is formed as in the first pass but into S6, with +20 read
                                    // unsigned: +2 minus +16 when +20 is nonzero, else +2 plus
                                    // +16.
                                    c.V0 = mem.ReadU16( c.S7 - 42);
                                    c.S6 = mem.ReadU16( c.S7 - 60);
                                    if (c.V0 == 0U) {
                                        goto L4;
                                    }
                                    c.V0 = mem.ReadU16( c.S7 - 46);
                                    c.V0 = c.S6 - c.V0;
                                    goto L5;
// Reached from the scan when a matching flag word has bit 7. No box test is made; SP+48 gets 255
// from A3, and this record's +68 gets the low 7 bits of +106 of the matched first-pass record,
// which FP still points at.
L3:
                                    Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU16( c.FP + 106);
                                    mem.WriteU8(c.SP + 48, (byte)c.A3);
                                    c.V0 = c.V0 & 127U;
                                    mem.WriteU16(c.S7 + 6, (ushort)c.V0);
                                    goto L10;
L4:
                                    c.V0 = mem.ReadU16( c.S7 - 46);
                                    c.V0 = c.S6 + c.V0;
L5:
                                    c.S6 = c.V0;
                                    // The 16-bit range test admits X in -31..287, because adding
                                    // 31 and masking to 16 bits maps that range onto 0..318.
                                    // Failing records go to L28.
                                    c.V0 = c.S6 + 31;
                                    c.V0 = c.V0 & 65535U;
                                    c.A0 = mem.ReadU16( c.S7 - 56);
                                    c.V1 = mem.ReadU16( c.S7 - 44);
                                    c.V0 = ((uint)((c.V0) < (319) ? 1 : 0));
                                    // Y (+6 plus +18) is saved at SP+16 and must lie in -31..255
                                    // by the same method with limit 287.
                                    c.A0 = c.A0 + c.V1;
                                    if (c.V0 == 0U) {
                                        mem.WriteU16(c.SP + 16, (ushort)c.A0);
                                        goto L28;
                                    }
                                    mem.WriteU16(c.SP + 16, (ushort)c.A0);
                                    c.V0 = c.A0 + 31;
                                    c.V0 = c.V0 & 65535U;
                                    c.V0 = ((uint)((c.V0) < (287) ? 1 : 0));
                                    if (c.V0 == 0U) {
                                        // S2 keeps flag bits 1 to 5 (mask 62). Only first-pass
                                        // entries whose flag word shares one of these bits are
                                        // scanned.
                                        c.S2 = c.S5 & 62U;
                                        goto L28;
                                    }
                                    c.S2 = c.S5 & 62U;
                                    // SP+48 holds this record's result. 0 means nothing matched
                                    // and 255 means a plain overlap; the target handling later may
                                    // replace it with 9 or with a byte from the attribute table.
                                    // SP+32 and S3 get the +70 and +71 extents minus 1, which are
                                    // this record's share of the X and Y sums in the overlap
                                    // tests.
                                    mem.WriteU8(c.SP + 48, (byte)0);
                                    c.V0 = mem.ReadU8( c.S7 + 9);
                                    c.V1 = mem.ReadU8( c.S7 + 8);
                                    c.S3 = c.V0 - 1;
                                    c.V1 = c.V1 - 1;
                                    if (c.S2 == 0U) {
                                        mem.WriteU32(c.SP + 32, c.V1);
                                    } else {
                                        mem.WriteU32(c.SP + 32, c.V1);
                                        // Scan setup. A2 starts at the second flag word, S4 at the
                                        // second box (array start + 192 + 16), FP at the second
                                        // first-pass record and S1 at FP+72. Entry 0 is left to
                                        // the separate test after L10, and the loop runs while FP
                                        // stays below base+22296, covering entries 1 to 47.
                                        c.A2 = 528482304u;
                                        c.A2 = c.A2 | 4;
                                        c.S4 = 528482304u;
                                        c.FP = 2147942400u;
                                        c.FP = c.FP + 13460;
                                        c.V0 = 1u;
                                        if (c.V0 == 0U) {
                                            c.S4 = c.S4 | 208;
                                        } else {
                                            c.S4 = c.S4 | 208;
                                            c.S1 = c.FP + 72;
                                            while (true) {
                                                Interrupts.Poll(c, m);
                                                // An entry is tested only when its flag word shares
                                                // a bit with S2 and the current record's countdown
                                                // byte at the index given by the entry's +58 (read
                                                // as S1-14) is zero. Otherwise it is passed over
                                                // with A2 advanced by 4 and S4 by 16.
                                                c.V1 = mem.ReadU32( c.A2);
                                                c.V0 = c.S2 & 65535U;
                                                c.V0 = c.V0 & c.V1;
                                                if (c.V0 != 0U) {
                                                    c.V0 = mem.ReadU16( c.S1 - 14);
                                                    c.A3 = mem.ReadU32( c.SP + 40);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = mem.ReadU8( c.V0 + 109);
                                                    if (c.V0 != 0U) {
                                                        c.V0 = c.V1 & 128U;
                                                    } else {
                                                        c.V0 = c.V1 & 128U;
                                                        if (c.V0 != 0U) {
                                                            c.A3 = 255;
                                                            goto L3;
                                                        }
                                                        // X overlap test. Let sum be the box's X extent plus
                                                        // this record's X extent minus 1, and D = box X - S6
                                                        // + sum, truncated to 16 bits by the SP+24 round
                                                        // trip. The centres overlap when D <= 2*sum.
                                                        // Example: box X 100, S6 95 and sum 10 give D = 15
                                                        // <= 20, a pass; box X 80 gives -5, which is 65531
                                                        // as 16 bits and fails.
                                                        c.A3 = 255;
                                                        c.V0 = mem.ReadU16( c.S4);
                                                        c.S4 = c.S4 + 4;
                                                        c.V1 = mem.ReadU32( c.S4);
                                                        c.A3 = mem.ReadU32( c.SP + 32);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                        c.V0 = mem.ReadU16( c.SP + 24);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = ((uint)((c.V1) < (c.V0) ? 1 : 0));
                                                        if (c.V0 != 0U) {
                                                            // Each failure point adds whatever remains of the
                                                            // 16-byte entry to S4, so S4 always moves on by
                                                            // exactly 16 per entry whatever the outcome.
                                                            c.S4 = c.S4 + 4;
                                                        } else {
                                                            // Y overlap test, the same rule applied to the box
                                                            // Y, the Y kept at SP+16 and the Y extent in S3.
                                                            c.S4 = c.S4 + 4;
                                                            c.V0 = mem.ReadU16( c.S4);
                                                            c.S4 = c.S4 + 4;
                                                            c.V1 = mem.ReadU32( c.S4);
                                                            c.A3 = mem.ReadU16( c.SP + 16);
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 = c.V0 + c.V1;
                                                            mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                            c.V0 = mem.ReadU16( c.SP + 24);
                                                            c.V1 = c.V1 << 1;
                                                            c.V0 = ((uint)((c.V1) < (c.V0) ? 1 : 0));
                                                            if (c.V0 != 0U) {
                                                                c.S4 = c.S4 + 4;
                                                            } else {
                                                                c.S4 = c.S4 + 4;
                                                                // Overlap confirmed. S0 becomes the low 7 bits of
                                                                // the matched record's +106 (read as S1+34). If both
                                                                // the matched record's +52 and this record's +52
                                                                // have bit 20 (1048576) set, nothing is written to
                                                                // the matched record and only the result at L8 is
                                                                // stored.
                                                                c.A0 = mem.ReadU16( c.S1 + 34);
                                                                c.V0 = mem.ReadU32( c.S1 - 20);
                                                                c.V1 = mem.ReadU32( c.S7 - 10);
                                                                c.V0 = c.V0 & c.V1;
                                                                c.V1 = 1048576u;
                                                                c.V0 = c.V0 & c.V1;
                                                                if (c.V0 != 0U) {
                                                                    c.S0 = c.A0 & 127U;
                                                                } else {
                                                                    c.S0 = c.A0 & 127U;
                                                                    // Otherwise the matched record's +184 (S1+112) gets
                                                                    // the current record's address, and its byte +72 (at
                                                                    // S1) gets 3 when this record's flags have bit 3
                                                                    // (8), else 1.
                                                                    c.A3 = mem.ReadU32( c.SP + 40);
                                                                    c.V0 = c.S5 & 8U;
                                                                    if (c.V0 == 0U) {
                                                                        mem.WriteU32(c.S1 + 112, c.A3);
                                                                    } else {
                                                                        mem.WriteU32(c.S1 + 112, c.A3);
                                                                        c.A3 = 3;
                                                                        mem.WriteU8(c.S1, (byte)c.A3);
                                                                        goto L6;
                                                                    }
                                                                    c.V0 = 1u;
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
L6:
                                                                    c.V0 = c.S0 & 65535U;
                                                                    c.A3 = 3;
                                                                    if (c.V0 != c.A3) {
                                                                        c.V1 = c.S0 & 65535U;
                                                                    } else {
                                                                        c.V1 = c.S0 & 65535U;
                                                                        c.V0 = mem.ReadU32( c.S7 - 10);
                                                                        c.V0 = c.V0 & 32768U;
                                                                        if (c.V0 == 0U) {
                                                                            c.V0 = 4;
                                                                            goto L7;
                                                                        }
                                                                        c.V0 = 4;
                                                                        c.V0 = 2147745792u;
                                                                        c.V0 = mem.ReadU32( c.V0 - 14372);
                                                                        c.A0 = 1553;
                                                                        c.RA = 2149240528u;
                                                                        Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 2u;
                                                                        mem.WriteU8(c.S1, (byte)c.V0);
                                                                        c.V1 = c.S0 & 65535U;
                                                                    }
                                                                    c.V0 = 4;
L7:
                                                                    if (c.V1 != c.V0) {
                                                                        c.A3 = 255;
                                                                        goto L8;
                                                                    }
                                                                    c.A3 = 255;
                                                                    c.V0 = mem.ReadU32( c.S7 - 10);
                                                                    c.V0 = c.V0 & 16384U;
                                                                    if (c.V0 == 0U) {
                                                                        goto L8;
                                                                    }
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32( c.V0 - 14372);
                                                                    c.A0 = 1553;
                                                                    c.RA = 2149240592u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
                                                                }
                                                                c.A3 = 255;
// Stores the kind in this record's +68 and 255 in SP+48, then leaves the scan. The first
// overlapping entry wins, and FP stays on its record for the code after L10.
L8:
                                                                mem.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                                mem.WriteU8(c.SP + 48, (byte)c.A3);
                                                                goto L10;
                                                            }
                                                            c.A2 = c.A2 + 4;
                                                            goto L9;
                                                        }
                                                        c.A2 = c.A2 + 4;
                                                        c.S4 = c.S4 + 8;
                                                        goto L9;
                                                    }
                                                }
                                                c.A2 = c.A2 + 4;
                                                c.S4 = c.S4 + 16;
L9:
                                                c.FP = c.FP + 188;
                                                c.V0 = 2147942400u;
                                                c.V0 = c.V0 + 22296;
                                                c.V0 = ((uint)((c.FP) < (c.V0) ? 1 : 0));
                                                if (c.V0 == 0U) {
                                                    break;
                                                }
                                                c.S1 = c.S1 + 188;
                                            } // LOOP_BOTTOM
                                            c.S1 = c.S1 + 188;
                                        }
                                    }
L10:
                                    c.V0 = c.S5 & 1U;
                                    if (c.V0 != 0U) {
                                        c.V0 = mem.ReadU8( c.SP + 48);
                                        if (c.V0 != 0U) {
                                            c.A2 = 528482304u;
                                            goto L12;
                                        }
                                        c.A2 = 528482304u;
                                        c.FP = 2147942400u;
                                        c.FP = c.FP + 13272;
                                        c.V0 = 2147942400u;
                                        c.V0 = mem.ReadU16( c.V0 + 13330);
                                        c.A3 = mem.ReadU32( c.SP + 40);
                                        c.S4 = 528482304u;
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = mem.ReadU8( c.V0 + 109);
                                        if (c.V0 != 0U) {
                                            c.S4 = c.S4 | 192;
                                        } else {
                                            c.S4 = c.S4 | 192;
                                            // The test needs bit 0 in flag word 0 and uses box 0
                                            // at array start + 192..204, with the same D <= 2*sum
                                            // rule as the scan. S4 ends 16 bytes past box 0, as on
                                            // the scan's overlap path.
                                            c.V0 = mem.ReadU32( c.A2);
                                            c.V0 = c.V0 & 1U;
                                            if (c.V0 != 0U) {
                                                c.V0 = mem.ReadU16( c.S4);
                                                c.S4 = 528482304u;
                                                c.V1 = 528482304u;
                                                c.V1 = mem.ReadU32( c.V1 + 196);
                                                c.A3 = mem.ReadU32( c.SP + 32);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 = c.V0 + c.V1;
                                                mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = mem.ReadU16( c.SP + 24);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = ((uint)((c.V1) < (c.V0) ? 1 : 0));
                                                if (c.V0 != 0U) {
                                                    c.S4 = c.S4 | 200;
                                                } else {
                                                    c.S4 = c.S4 | 200;
                                                    c.V0 = mem.ReadU16( c.S4);
                                                    c.S4 = 528482304u;
                                                    c.V1 = 528482304u;
                                                    c.V1 = mem.ReadU32( c.V1 + 204);
                                                    c.A3 = mem.ReadU16( c.SP + 16);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = mem.ReadU16( c.SP + 24);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = ((uint)((c.V1) < (c.V0) ? 1 : 0));
                                                    if (c.V0 != 0U) {
                                                        c.S4 = c.S4 | 208;
                                                    } else {
                                                        c.S4 = c.S4 | 208;
                                                        // If this record's signed +64 is nonzero and greater
                                                        // than entry 0's signed +62 (base+13334), entry 0's
                                                        // record is updated. Its +184 (base+13456) gets this
                                                        // record's address, its byte +72 (base+13344) gets 3
                                                        // or 1 by flag bit 3, and it copies this record's
                                                        // +66 into its +68 and +64 into its +62.
                                                        c.V1 = ((uint)((short)(ushort)mem.ReadU16( c.S7 + 2)));
                                                        if (c.V1 != 0U) {
                                                            c.V0 = 2147942400u;
                                                            c.V0 = ((uint)((short)(ushort)mem.ReadU16( c.V0 + 13334)));
                                                            c.V0 = ((uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0));
                                                            if (c.V0 == 0U) {
                                                                c.V0 = c.S5 & 8U;
                                                            } else {
                                                                c.V0 = c.S5 & 8U;
                                                                c.A3 = mem.ReadU32( c.SP + 40);
                                                                c.At = 2147942400u;
                                                                mem.WriteU32(c.At + 13456, c.A3);
                                                                if (c.V0 == 0U) {
                                                                    c.A3 = 3;
                                                                } else {
                                                                    c.A3 = 3;
                                                                    c.At = 2147942400u;
                                                                    mem.WriteU8(c.At + 13344, (byte)c.A3);
                                                                    goto L11;
                                                                }
                                                                c.V0 = 1u;
                                                                c.At = 2147942400u;
                                                                mem.WriteU8(c.At + 13344, (byte)c.V0);
L11:
                                                                c.V0 = mem.ReadU16( c.S7 + 4);
                                                                mem.WriteU16(c.FP + 68, (ushort)c.V0);
                                                                c.V0 = mem.ReadU16( c.S7 + 2);
                                                                mem.WriteU16(c.FP + 62, (ushort)c.V0);
                                                            }
                                                        }
                                                        // Whether or not that update ran, an overlap with
                                                        // entry 0 sets SP+48 to 255, this record's +72 to
                                                        // 128, and its +68 to the low 7 bits of entry 0's
                                                        // +106.
                                                        c.A3 = 255;
                                                        mem.WriteU8(c.SP + 48, (byte)c.A3);
                                                        c.V1 = mem.ReadU16( c.FP + 106);
                                                        c.V0 = 128;
                                                        mem.WriteU8(c.S7 + 10, (byte)c.V0);
                                                        c.V1 = c.V1 & 127U;
                                                        mem.WriteU16(c.S7 + 6, (ushort)c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // With no result, the record is finished and the loop moves
                                    // on.
                                    c.V0 = mem.ReadU8( c.SP + 48);
                                    if (c.V0 == 0U) {
                                        goto L28;
                                    }
L12:
                                    c.A0 = mem.ReadU32( c.S7 + 30);
                                    if (c.A0 == 0U) {
                                        c.S3 = c.A0;
                                    } else {
                                        c.S3 = c.A0;
                                        c.V0 = mem.ReadU16( c.S7 + 6);
                                        mem.WriteU16(c.S3 + 68, (ushort)c.V0);
                                        c.V0 = mem.ReadU8( c.S7 + 10);
                                        mem.WriteU8(c.S3 + 72, (byte)c.V0);
                                        goto L13;
                                    }
                                    c.S3 = mem.ReadU32( c.SP + 40);
L13:
                                    c.V0 = mem.ReadU32( c.S3 + 52);
                                    c.V0 = c.V0 & 256U;
                                    if (c.V0 == 0U) {
                                        c.V0 = mem.ReadU8( c.SP + 48);
                                        if (c.V0 != 0U) {
                                            // The kind, the low 7 bits of +106 of the record in
                                            // FP, is kept at SP+24 until the spawn choice after
                                            // L22. For kind 2, or kind 6 with flag bit 5 (32), the
                                            // routine at 2149254028 is called with A0 =
                                            // 2148007936-22184 and A1 = A0+6016. A nonzero result
                                            // is passed to CreateEntityFromEntity_nz1 with 7 and
                                            // the current record.
                                            c.V0 = mem.ReadU16( c.FP + 106);
                                            c.V0 = c.V0 & 127U;
                                            mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V1 = mem.ReadU16( c.SP + 24);
                                            c.V0 = 2;
                                            if (c.V1 == c.V0) {
                                                c.V0 = 6;
                                            } else {
                                                c.V0 = 6;
                                                if (c.V1 != c.V0) {
                                                    c.V0 = c.S5 & 32U;
                                                    goto L14;
                                                }
                                                c.V0 = c.S5 & 32U;
                                                if (c.V0 == 0U) {
                                                    goto L14;
                                                }
                                            }
                                            c.A0 = 2148007936u;
                                            c.A0 = c.A0 - 22184;
                                            c.A1 = c.A0 + 6016;
                                            c.RA = 2149241180u;
                                            Dispatcher.Call(c, m, 2149254028u);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0U) {
                                                c.A0 = 7;
                                            } else {
                                                c.A0 = 7;
                                                c.A1 = mem.ReadU32( c.SP + 40);
                                                c.A2 = c.S1;
                                                c.RA = 2149241204u;
                                                CreateEntityFromEntity_nz1(c, m);
                                            }
L14:
                                            c.V0 = mem.ReadU16( c.S3 + 58);
                                            c.V0 = c.V0 << 1;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V0;
                                            c.S5 = mem.ReadU16( c.At + 4932);
                                            if (c.S5 == 0U) {
                                                c.V0 = 65535;
                                            } else {
                                                c.V0 = 65535;
                                                c.V0 = c.S5 + c.V0;
                                                c.A1 = c.V0 & 7U;
                                                c.A0 = 1u;
                                                c.V0 = c.V0 & 65535U;
                                                c.V0 = c.V0 >> 3;
                                                c.At = 2147745792u;
                                                c.At = c.At + c.V0;
                                                c.V1 = mem.ReadU8( c.At - 16516);
                                                c.A0 = c.A0 << (((int)(c.A1)) & 31);
                                                c.V1 = c.V1 | c.A0;
                                                c.At = 2147745792u;
                                                c.At = c.At + c.V0;
                                                mem.WriteU8(c.At - 16516, (byte)c.V1);
                                            }
                                            // This runs when bit 1 of the byte at 2148073472+31091
                                            // is set and the target's +52 lacks bit 24 (16777216).
                                            // If the word at 2148073472+29712 is nonzero, the
                                            // routine stored at 2147745792-14412 is called with
                                            // the word at +29716, and the first word is cleared.
                                            // BottomCornerText_nz1 then gets the first word of the
                                            // target's table entry, and bit 24 is set so the
                                            // target is not handled here again.
                                            c.V0 = 2148073472u;
                                            c.V0 = mem.ReadU8( c.V0 + 31091);
                                            c.V0 = c.V0 & 2U;
                                            if (c.V0 == 0U) {
                                                c.S1 = 16777216u;
                                            } else {
                                                c.S1 = 16777216u;
                                                c.V0 = mem.ReadU32( c.S3 + 52);
                                                c.V0 = c.V0 & c.S1;
                                                if (c.V0 == 0U) {
                                                    c.S0 = 2148073472u;
                                                    c.S0 = c.S0 + 29712;
                                                    c.V0 = mem.ReadU32( c.S0);
                                                    if (c.V0 != 0U) {
                                                        c.A0 = 2148073472u;
                                                        c.A0 = mem.ReadU32( c.A0 + 29716);
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32( c.V0 - 14412);
                                                        c.RA = 2149241388u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        mem.WriteU32(c.S0, 0);
                                                    }
                                                    // Table entries are 40 bytes: (i<<2)+i is 5i and <<3
                                                    // makes 40i, which is added to the table address
                                                    // read from 2147745792-14328. Index 3 gives offset
                                                    // 120.
                                                    c.V1 = mem.ReadU16( c.S3 + 58);
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = 2147745792u;
                                                    c.V1 = mem.ReadU32( c.V1 - 14328);
                                                    c.V0 = c.V0 << 3;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.A0 = mem.ReadU32( c.V0);
                                                    c.A1 = 0u;
                                                    c.RA = 2149241436u;
                                                    BottomCornerText_nz1(c, m);
                                                    c.V0 = mem.ReadU32( c.S3 + 52);
                                                    c.V0 = c.V0 | c.S1;
                                                    mem.WriteU32(c.S3 + 52, c.V0);
                                                }
                                            }
                                            // +60 is reread from memory because S5 now holds the
                                            // table value. When it has bit 3 (8) and the matched
                                            // record's +60 has bit 2 (4), the target goes straight
                                            // to L22. SP+48 is cleared on both paths.
                                            c.V0 = mem.ReadU16( c.S7 - 2);
                                            c.V0 = c.V0 & 8U;
                                            if (c.V0 == 0U) {
                                                mem.WriteU8(c.SP + 48, (byte)0);
                                            } else {
                                                mem.WriteU8(c.SP + 48, (byte)0);
                                                c.V0 = mem.ReadU16( c.FP + 60);
                                                c.V0 = c.V0 & 4U;
                                                if (c.V0 != 0U) {
                                                    goto L22;
                                                }
                                            }
                                            // The amount and list handling below runs only when
                                            // the target's signed +62 is nonzero.
                                            c.V0 = ((uint)((short)(ushort)mem.ReadU16( c.S3 + 62)));
                                            if (c.V0 != 0U) {
                                                c.V0 = ((uint)((short)(ushort)mem.ReadU16( c.FP + 64)));
                                                if (c.V0 == 0U) {
                                                    c.S5 = 0U;
                                                } else {
                                                    c.S5 = 0U;
                                                    // When the matched record's signed +64 is nonzero
                                                    // and its +60 lacks bit 7, the position in S6 and
                                                    // SP+16 moves to the midpoint between this record
                                                    // and the matched box. S4-16 is that box's X and
                                                    // S4-8 its Y, because S4 stands 16 bytes past the
                                                    // box after an overlap. Entries with bit 7 never got
                                                    // a box and skip this step.
                                                    c.V0 = mem.ReadU16( c.FP + 60);
                                                    c.V0 = c.V0 & 128U;
                                                    if (c.V0 == 0U) {
                                                        c.S4 = c.S4 - 16;
                                                        c.V0 = mem.ReadU16( c.S4);
                                                        c.S4 = c.S4 + 8;
                                                        c.A3 = mem.ReadU16( c.SP + 16);
                                                        c.V0 = c.S6 + c.V0;
                                                        // Each sum is sign-extended from 16 bits and halved
                                                        // rounding toward zero, by adding the sign bit
                                                        // before the shift. Example: 100+105 halves to 102,
                                                        // while -3 becomes -2 before the shift and ends as
                                                        // -1 in the low 16 bits.
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = ((uint)((int)c.V0 >> 16));
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V0 = mem.ReadU16( c.S4);
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = ((uint)((int)c.V0 >> 16));
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 >> 1;
                                                        mem.WriteU16(c.SP + 16, (ushort)c.V1);
                                                    }
                                                    // The list head is the word at 2148073472+29688
                                                    // times 52 (the shifts and adds form 3v, 12v, 13v
                                                    // and then 52v), added to 2148007936+28652. Index 2
                                                    // gives offset 104. The list is followed through the
                                                    // word at offset 0 until it reads zero.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = mem.ReadU32( c.V0 + 29688);
                                                    c.V1 = c.V0 << 1;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V0 = 2148007936u;
                                                    c.V0 = c.V0 + 28652;
                                                    c.S0 = c.V1 + c.V0;
                                                    if (c.S0 != 0U) {
                                                        do { // LOOP_TOP
                                                            Interrupts.Poll(c, m);
                                                            // The first node whose +50 is 8 is reused. +14 gets
                                                            // 409, and the four coordinate pairs (+8,+10),
                                                            // (+20,+22), (+32,+34) and (+44,+46) form a square
                                                            // 32 units on a side around the position. X is
                                                            // shifted by (call result & 7) - 13 and Y by (call
                                                            // result & 7) - 10, +19 is reset to 0 and +50
                                                            // becomes 2. At most one node is taken per overlap.
                                                            c.V1 = mem.ReadU16( c.S0 + 50);
                                                            c.V0 = 8;
                                                            if (c.V1 != c.V0) {
                                                                c.V0 = 409;
                                                            } else {
                                                                c.V0 = 409;
                                                                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                                c.RA = 2149241692u;
                                                                Dispatcher.Call(c, m, 2149238496u);
                                                                c.V0 = c.V0 & 7U;
                                                                c.V0 = c.V0 - 13;
                                                                c.V0 = c.S6 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 29;
                                                                mem.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                                c.RA = 2149241732u;
                                                                Dispatcher.Call(c, m, 2149238496u);
                                                                c.V0 = c.V0 & 7U;
                                                                c.A3 = mem.ReadU16( c.SP + 16);
                                                                c.V0 = c.V0 - 10;
                                                                mem.WriteU8(c.S0 + 19, (byte)0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 29;
                                                                mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                                // +38 gets one more than the larger of the matched
                                                                // record's +36 and this record's +36; on a tie this
                                                                // record's value is used, which is the same number.
                                                                c.V1 = mem.ReadU16( c.FP + 36);
                                                                c.V0 = mem.ReadU16( c.S7 - 26);
                                                                c.V0 = ((uint)((c.V0) < (c.V1) ? 1 : 0));
                                                                if (c.V0 != 0U) {
                                                                    c.V0 = mem.ReadU16( c.FP + 36);
                                                                    c.V0 = c.V0 + 1;
                                                                } else {
                                                                    c.V0 = mem.ReadU16( c.S7 - 26);
                                                                    c.V0 = c.V0 + 1;
                                                                }
                                                                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                                c.V0 = 2;
                                                                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                                break;
                                                            }
                                                            c.S0 = mem.ReadU32( c.S0);
                                                        } while (c.S0 != 0U); // LOOP_BOTTOM
                                                    }
                                                    // Only when the matched record's signed +64 is
                                                    // nonzero and the target's +62 is not 32767 is the
                                                    // routine stored at 2147745792-14296 called, with
                                                    // the current record and FP. Its result becomes the
                                                    // amount in S5, forced to 0 when the matched
                                                    // record's +60 equals 4. On the other paths S5 is 0.
                                                    c.V0 = ((uint)((short)(ushort)mem.ReadU16( c.FP + 64)));
                                                    if (c.V0 == 0U) {
                                                        c.A3 = 32767;
                                                    } else {
                                                        c.A3 = 32767;
                                                        c.V0 = ((uint)((short)(ushort)mem.ReadU16( c.S3 + 62)));
                                                        if (c.V0 == c.A3) {
                                                            c.S5 = 0U;
                                                            goto L15;
                                                        }
                                                        c.S5 = 0U;
                                                        c.A0 = mem.ReadU32( c.SP + 40);
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32( c.V0 - 14296);
                                                        c.A1 = c.FP;
                                                        c.RA = 2149241912u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = c.V0;
                                                        c.V1 = mem.ReadU16( c.FP + 60);
                                                        c.V0 = 4;
                                                        if (c.V1 == c.V0) {
                                                            c.S5 = 0U;
                                                        }
                                                        // When bit 1 of the byte at 2148073472+31087 is set,
                                                        // the target's +52 lacks bit 26 (67108864) and the
                                                        // amount is nonzero, a record comes from the
                                                        // 2149254028 call. It is passed to DestroyEntity_nz1
                                                        // and then given +38 = 4, +40 = 2149253120-9172, the
                                                        // position at +2 and +6, and the amount at +48.
                                                        c.V0 = 2148073472u;
                                                        c.V0 = mem.ReadU8( c.V0 + 31087);
                                                        c.V0 = c.V0 & 2U;
                                                        if (c.V0 == 0U) {
                                                            c.V1 = 67108864u;
                                                            goto L15;
                                                        }
                                                        c.V1 = 67108864u;
                                                        c.V0 = mem.ReadU32( c.S3 + 52);
                                                        c.V0 = c.V0 & c.V1;
                                                        if (c.V0 != 0U) {
                                                            c.V0 = c.S5 & 65535U;
                                                            goto L15;
                                                        }
                                                        c.V0 = c.S5 & 65535U;
                                                        if (c.V0 == 0U) {
                                                            c.V1 = c.S5 & 65535U;
                                                            goto L16;
                                                        }
                                                        c.V1 = c.S5 & 65535U;
                                                        c.A0 = 2148007936u;
                                                        c.A0 = c.A0 - 10152;
                                                        c.A1 = c.A0 + 6016;
                                                        c.RA = 2149242004u;
                                                        Dispatcher.Call(c, m, 2149254028u);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0U) {
                                                            c.V1 = c.S5 & 65535U;
                                                            goto L16;
                                                        }
                                                        c.V1 = c.S5 & 65535U;
                                                        c.A0 = c.S1;
                                                        c.RA = 2149242024u;
                                                        DestroyEntity_nz1(c, m);
                                                        c.V0 = 4;
                                                        mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                                                        c.V0 = 2149253120u;
                                                        c.V0 = c.V0 - 9172;
                                                        mem.WriteU32(c.S1 + 40, c.V0);
                                                        mem.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                        c.A3 = mem.ReadU16( c.SP + 16);
                                                        mem.WriteU16(c.S1 + 48, (ushort)c.S5);
                                                        mem.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                        goto L15;
                                                    }
                                                    c.S5 = 0U;
                                                }
L15:
                                                c.V1 = c.S5 & 65535U;
L16:
                                                c.V0 = 49152u;
                                                if (c.V1 == c.V0) {
                                                    c.V0 = c.S5 & 32768U;
                                                } else {
                                                    c.V0 = c.S5 & 32768U;
                                                    if (c.V0 == 0U) {
                                                        c.A3 = 9;
                                                    } else {
                                                        c.A3 = 9;
                                                        mem.WriteU8(c.SP + 48, (byte)c.A3);
                                                        goto L18;
                                                    }
                                                    // Otherwise SP+48 takes the byte at
                                                    // 2149056512+5772+i for the first i below 10 whose
                                                    // u16 mask at +5752+2i shares a bit with the matched
                                                    // record's +66 above bit 5 (mask 65472). With no
                                                    // match, or no such bits, SP+48 stays 0.
                                                    c.S2 = mem.ReadU16( c.FP + 66);
                                                    c.V0 = c.S2 & 65472U;
                                                    if (c.V0 == 0U) {
                                                        c.S0 = 0U;
                                                        goto L18;
                                                    }
                                                    c.S0 = 0U;
                                                    c.A0 = 2149056512u;
                                                    c.A0 = c.A0 + 5752;
                                                    c.V1 = c.S0 & 65535U;
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = mem.ReadU16( c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if (c.V0 != 0U) {
                                                            c.S0 = c.S0 + 1;
                                                            goto L17;
                                                        }
                                                        c.S0 = c.S0 + 1;
                                                        c.V0 = c.S0 & 65535U;
                                                        c.V0 = ((uint)((c.V0) < (10) ? 1 : 0));
                                                        if (c.V0 == 0U) {
                                                            break;
                                                        }
                                                        c.V1 = c.S0 & 65535U;
                                                    } // LOOP_BOTTOM
                                                    c.V1 = c.S0 & 65535U;
                                                    c.V0 = c.S5 & 65535U;
                                                    goto L19;
L17:
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V1;
                                                    c.V1 = mem.ReadU8( c.At + 5772);
                                                    mem.WriteU8(c.SP + 48, (byte)c.V1);
                                                    goto L18;
                                                }
                                                c.V0 = mem.ReadU8( c.S3 + 72);
                                                c.S5 = 0U;
                                                c.V0 = c.V0 | 32U;
                                                mem.WriteU8(c.S3 + 72, (byte)c.V0);
L18:
                                                c.V0 = c.S5 & 65535U;
L19:
                                                if (c.V0 == 0U) {
                                                    c.V0 = c.S5 & 32768U;
                                                    goto L26;
                                                }
                                                // With bit 15 set, the low 14 bits are added to the
                                                // target's +62, which is then capped, signed, at the
                                                // u16 at +4 of the target's 40-byte table entry.
                                                // Example: +62 = 50, an amount of 32768|20 and a cap
                                                // of 60 give 70, cut back to 60.
                                                c.V0 = c.S5 & 32768U;
                                                if (c.V0 == 0U) {
                                                    c.V0 = c.S5 & 16383U;
                                                } else {
                                                    c.V0 = c.S5 & 16383U;
                                                    c.V1 = mem.ReadU16( c.S3 + 62);
                                                    c.A0 = mem.ReadU16( c.S3 + 58);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = c.V0 << 3;
                                                    mem.WriteU16(c.S3 + 62, (ushort)c.V1);
                                                    c.A0 = 2147745792u;
                                                    c.A0 = mem.ReadU32( c.A0 - 14328);
                                                    c.V1 = c.V1 << 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = mem.ReadU16( c.V0 + 4);
                                                    c.V1 = ((uint)((int)c.V1 >> 16));
                                                    c.V1 = ((uint)(((int)c.S2) < ((int)c.V1) ? 1 : 0));
                                                    if (c.V1 == 0U) {
                                                        goto L21;
                                                    }
                                                    mem.WriteU16(c.S3 + 62, (ushort)c.S2);
                                                    goto L21;
                                                }
                                                // With bit 15 clear and the target's +52 having bit
                                                // 4 (16), the routine stored at 2147745792-14372 is
                                                // called. A0 is 1797 if the word at 2147745792-13920
                                                // is nonzero, else 1582 if the matched record's +106
                                                // has bit 7, else 1656.
                                                c.V0 = mem.ReadU32( c.S3 + 52);
                                                c.V0 = c.V0 & 16U;
                                                if (c.V0 == 0U) {
                                                    c.S5 = c.S5 & 16383U;
                                                } else {
                                                    c.S5 = c.S5 & 16383U;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32( c.V0 - 13920);
                                                    if (c.V0 == 0U) {
                                                        c.A0 = 1797;
                                                    } else {
                                                        c.A0 = 1797;
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32( c.V0 - 14372);
                                                        goto L20;
                                                    }
                                                    c.V0 = mem.ReadU16( c.FP + 106);
                                                    c.V0 = c.V0 & 128U;
                                                    if (c.V0 == 0U) {
                                                        c.A0 = 1582;
                                                    } else {
                                                        c.A0 = 1582;
                                                        c.V0 = 2147745792u;
                                                        c.V0 = mem.ReadU32( c.V0 - 14372);
                                                        goto L20;
                                                    }
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32( c.V0 - 14372);
                                                    c.A0 = 1656;
L20:
                                                    c.RA = 2149242424u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                                // Unless +62 is 32766, a level is ORed into the
                                                // target's +72 and the amount is subtracted from
                                                // +62. The level is 3 when +62 < 2*amount, 2 when
                                                // +62 < 4*amount, else 1, all compared signed.
                                                // Example: with amount 20, +62 = 30 gives level 3
                                                // and leaves 10, and +62 = 100 gives level 1 and
                                                // leaves 80.
                                                c.V1 = ((uint)((short)(ushort)mem.ReadU16( c.S3 + 62)));
                                                c.V0 = 32766;
                                                if (c.V1 == c.V0) {
                                                    c.A0 = c.S5 & 65535U;
                                                } else {
                                                    c.A0 = c.S5 & 65535U;
                                                    c.V0 = c.A0 << 1;
                                                    c.V0 = ((uint)(((int)c.V1) < ((int)c.V0) ? 1 : 0));
                                                    if (c.V0 != 0U) {
                                                        c.V0 = mem.ReadU8( c.S3 + 72);
                                                        c.V0 = c.V0 | 3;
                                                    } else {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = ((uint)(((int)c.V1) < ((int)c.V0) ? 1 : 0));
                                                        if (c.V0 != 0U) {
                                                            c.V0 = mem.ReadU8( c.S3 + 72);
                                                            c.V0 = c.V0 | 2;
                                                        } else {
                                                            c.V0 = mem.ReadU8( c.S3 + 72);
                                                            c.V0 = c.V0 | 1;
                                                        }
                                                    }
                                                    mem.WriteU8(c.S3 + 72, (byte)c.V0);
                                                    c.V0 = mem.ReadU16( c.S3 + 62);
                                                    c.V0 = c.V0 - c.S5;
                                                    mem.WriteU16(c.S3 + 62, (ushort)c.V0);
                                                }
                                                // When the matched record's +66 has bit 6 and the
                                                // target's +60 has bit 4, a record from the
                                                // 2149254028 call is passed to
                                                // CreateEntityFromEntity_nz1 with 13. It then gets
                                                // the position, +36 = 192, and +48 = 1 when this
                                                // record's signed +2 is below S6 taken as 16 bits.
                                                c.V0 = mem.ReadU16( c.FP + 66);
                                                c.V0 = c.V0 & 64U;
                                                if (c.V0 != 0U) {
                                                    c.V0 = mem.ReadU16( c.S3 + 60);
                                                    c.V0 = c.V0 & 16U;
                                                    if (c.V0 != 0U) {
                                                        c.A0 = 2148007936u;
                                                        c.A0 = c.A0 - 22184;
                                                        c.A1 = c.A0 + 6016;
                                                        c.RA = 2149242584u;
                                                        Dispatcher.Call(c, m, 2149254028u);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0U) {
                                                            c.A0 = 13;
                                                        } else {
                                                            c.A0 = 13;
                                                            c.A1 = mem.ReadU32( c.SP + 40);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149242608u;
                                                            CreateEntityFromEntity_nz1(c, m);
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = ((uint)((short)(ushort)mem.ReadU16( c.S7 - 60)));
                                                            c.V0 = ((uint)((int)c.V0 >> 16));
                                                            c.V1 = ((uint)(((int)c.V1) < ((int)c.V0) ? 1 : 0));
                                                            if (c.V1 == 0U) {
                                                                c.V0 = 1u;
                                                            } else {
                                                                c.V0 = 1u;
                                                                mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                            }
                                                            mem.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                            c.A3 = mem.ReadU16( c.SP + 16);
                                                            c.V0 = 192;
                                                            mem.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                        }
                                                    }
                                                }
L21:
                                                c.V0 = ((uint)((short)(ushort)mem.ReadU16( c.S3 + 62)));
                                                if (((int)c.V0) <= 0) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    // Walks the chain of records linked through +96,
                                                    // starting at the target, until a link is zero or
                                                    // leads back to the target. In each record, the
                                                    // countdown byte chosen by the matched record's +58
                                                    // gets the matched record's +73, or one more for
                                                    // records at higher addresses than the target.
                                                    c.S1 = c.S3;
                                                    c.A1 = mem.ReadU16( c.FP + 58);
                                                    c.A2 = 4194304u;
                                                    c.V1 = c.S1 + c.A1;
                                                    do { // LOOP_TOP
                                                        Interrupts.Poll(c, m);
                                                        c.A0 = mem.ReadU8( c.FP + 73);
                                                        c.V0 = ((uint)((c.S3) < (c.S1) ? 1 : 0));
                                                        if (c.V0 == 0U) {
                                                            mem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                        } else {
                                                            mem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                            c.V0 = c.A0 + 1;
                                                            mem.WriteU8(c.V1 + 109, (byte)c.V0);
                                                        }
                                                        // +88 is copied from the matched record unless the
                                                        // current record's +52 has bit 22 (4194304). A zero
                                                        // +106 takes +22 when the low nibble of +52 is also
                                                        // zero. Then that nibble is set and +73 takes SP+48.
                                                        c.V0 = mem.ReadU32( c.S7 - 10);
                                                        c.V0 = c.V0 & c.A2;
                                                        if (c.V0 == 0U) {
                                                            c.V0 = mem.ReadU16( c.FP + 88);
                                                            mem.WriteU16(c.S1 + 88, (ushort)c.V0);
                                                        }
                                                        c.V0 = mem.ReadU16( c.S1 + 106);
                                                        if (c.V0 == 0U) {
                                                            c.V0 = mem.ReadU32( c.S1 + 52);
                                                            c.V0 = c.V0 & 15U;
                                                            if (c.V0 == 0U) {
                                                                c.V0 = mem.ReadU16( c.S1 + 22);
                                                                mem.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                            }
                                                        }
                                                        c.V0 = mem.ReadU32( c.S1 + 52);
                                                        c.A3 = mem.ReadU8( c.SP + 48);
                                                        c.V0 = c.V0 | 15U;
                                                        mem.WriteU8(c.S1 + 73, (byte)c.A3);
                                                        mem.WriteU32(c.S1 + 52, c.V0);
                                                        c.S1 = mem.ReadU32( c.S1 + 96);
                                                        // A zero link ends the walk at L28. A link back to
                                                        // the target ends it here; S7 is advanced before
                                                        // jumping to L29 so that the record step is not done
                                                        // twice.
                                                        if (c.S1 == 0U) {
                                                            goto L28;
                                                        }
                                                        if (c.S1 == c.S3) {
                                                            break;
                                                        }
                                                        c.V1 = c.S1 + c.A1;
                                                    } while (true); // LOOP_BOTTOM
                                                    c.V1 = c.S1 + c.A1;
                                                    c.S7 = c.S7 + 188;
                                                    goto L29;
                                                }
                                            }
L22:
                                            c.A0 = c.S3;
                                            c.RA = 2149242848u;
                                            PreventEntityFromRespawning_nz1(c, m);
                                            c.V0 = mem.ReadU16( c.S3 + 58);
                                            c.A0 = 2147745792u;
                                            c.A0 = mem.ReadU32( c.A0 - 14328);
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 3;
                                            // Unless the target's +72 has bit 7, the routine
                                            // stored at 2147745792-14264 gets the entry's +24 and
                                            // +22. Then, when the target's +52 has bit 12 (4096),
                                            // the word at 2148073472+31732 is incremented only
                                            // while it is at most 983040|16958 = 999998, so it
                                            // never goes past 999999.
                                            c.V0 = mem.ReadU8( c.S3 + 72);
                                            c.V0 = c.V0 & 128U;
                                            if (c.V0 != 0U) {
                                                c.S6 = c.V1 + c.A0;
                                            } else {
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = mem.ReadU16( c.S6 + 24);
                                                c.A1 = mem.ReadU16( c.S6 + 22);
                                                c.V0 = 2147745792u;
                                                c.V0 = mem.ReadU32( c.V0 - 14264);
                                                c.RA = 2149242920u;
                                                Dispatcher.Call(c, m, c.V0);
                                                c.V0 = mem.ReadU32( c.S3 + 52);
                                                c.V0 = c.V0 & 4096U;
                                                if (c.V0 == 0U) {
                                                    c.V0 = 983040u;
                                                } else {
                                                    c.V0 = 983040u;
                                                    c.A0 = 2148073472u;
                                                    c.A0 = c.A0 + 31732;
                                                    c.V1 = mem.ReadU32( c.A0);
                                                    c.V0 = c.V0 | 16958;
                                                    c.V0 = ((uint)(((int)c.V0) < ((int)c.V1) ? 1 : 0));
                                                    if (c.V0 != 0U) {
                                                        c.V0 = c.V1 + 1;
                                                    } else {
                                                        c.V0 = c.V1 + 1;
                                                        mem.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            // Bits 10 and 11 of the u16 at the target's +52 pick a
                                            // byte at 2149056512+5732+(1..3), and that byte is
                                            // passed to the routine stored at 2147745792-14216. A
                                            // new record is requested from the 2149254028 call
                                            // only when the low byte of rand is smaller, signed,
                                            // than that routine's result.
                                            c.V0 = mem.ReadU16( c.S3 + 52);
                                            c.S0 = c.V0 & 3072U;
                                            if (c.S0 == 0U) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.RA = 2149243000u;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 10;
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.A0 = mem.ReadU8( c.At + 5732);
                                                c.V1 = 2147745792u;
                                                c.V1 = mem.ReadU32( c.V1 - 14216);
                                                c.S0 = c.V0 & 255U;
                                                c.RA = 2149243036u;
                                                Dispatcher.Call(c, m, c.V1);
                                                c.S0 = ((uint)(((int)c.S0) < ((int)c.V0) ? 1 : 0));
                                                if (c.S0 == 0U) {
                                                    c.S1 = c.S3;
                                                } else {
                                                    c.S1 = c.S3;
                                                    c.A0 = 2148007936u;
                                                    c.A0 = c.A0 - 22184;
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149243064u;
                                                    Dispatcher.Call(c, m, 2149254028u);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0U) {
                                                        c.S5 = 0U;
                                                    } else {
                                                        c.S5 = 0U;
                                                        // For kind 5, taken from SP+24, the value comes from
                                                        // u16 pairs at 2149056512+5848. With r = rand &
                                                        // 4095, the walk skips each pair whose first half is
                                                        // below r and takes the second half of the first
                                                        // pair whose first half is r or more. Example: pairs
                                                        // (100, a) and (3000, b) with r = 500 give b.
                                                        c.V1 = mem.ReadU16( c.SP + 24);
                                                        c.V0 = 5;
                                                        if (c.V1 == c.V0) {
                                                            c.S0 = 2149056512u;
                                                            c.S0 = c.S0 + 5848;
                                                            c.RA = 2149243108u;
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.V0 & 4095U;
                                                            do { // LOOP_TOP
                                                                Interrupts.Poll(c, m);
                                                                c.V0 = mem.ReadU16( c.S0);
                                                                c.V0 = ((uint)((c.V0) < (c.V1) ? 1 : 0));
                                                                if (c.V0 == 0U) {
                                                                    c.S0 = c.S0 + 2;
                                                                    break;
                                                                }
                                                                c.S0 = c.S0 + 2;
                                                                c.S0 = c.S0 + 2;
                                                            } while (true); // LOOP_BOTTOM
                                                        } else {
                                                            // For other kinds, the routine stored at
                                                            // 2147745792-14212 gets the table entry. Result bit
                                                            // 6 selects the entry's +26, except that 371 becomes
                                                            // 362 when the word at 2147745792-16928 is zero;
                                                            // otherwise S5 is set from the L14 table. Bit 5
                                                            // selects +28, and with neither bit the result
                                                            // indexes the u16 table at 2149056512+5784.
                                                            c.V0 = 2147745792u;
                                                            c.V0 = mem.ReadU32( c.V0 - 14212);
                                                            c.A0 = c.S6;
                                                            c.RA = 2149243160u;
                                                            Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = c.V0;
                                                            c.V0 = c.V1 & 64U;
                                                            if (c.V0 == 0U) {
                                                                c.S2 = c.V1;
                                                            } else {
                                                                c.S2 = c.V1;
                                                                c.S2 = mem.ReadU16( c.S6 + 26);
                                                                c.V0 = 371;
                                                                c.V1 = c.S2 & 65535U;
                                                                if (c.V1 == c.V0) {
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = mem.ReadU32( c.V0 - 16928);
                                                                    if (c.V0 == 0U) {
                                                                        c.S2 = 362;
                                                                        goto L24;
                                                                    }
                                                                }
                                                                c.V0 = mem.ReadU16( c.S3 + 58);
                                                                c.V0 = c.V0 << 1;
                                                                c.At = 2149056512u;
                                                                c.At = c.At + c.V0;
                                                                c.S5 = mem.ReadU16( c.At + 4932);
                                                                c.V0 = c.S2 & 65535U;
                                                                goto L25;
                                                            }
                                                            c.V0 = c.V1 & 32U;
                                                            if (c.V0 == 0U) {
                                                                c.V0 = c.S2 & 65535U;
                                                                goto L23;
                                                            }
                                                            c.V0 = c.S2 & 65535U;
                                                            c.S2 = mem.ReadU16( c.S6 + 28);
                                                            c.V0 = c.S2 & 65535U;
                                                            goto L25;
                                                        }
                                                        c.S2 = mem.ReadU16( c.S0);
                                                        c.V0 = c.S2 & 65535U;
                                                        goto L25;
L23:
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 2149056512u;
                                                        c.At = c.At + c.V0;
                                                        c.S2 = mem.ReadU16( c.At + 5784);
L24:
                                                        c.V0 = c.S2 & 65535U;
L25:
                                                        c.V0 = ((uint)((c.V0) < (128) ? 1 : 0));
                                                        if (c.V0 != 0U) {
                                                            c.A0 = 3;
                                                        } else {
                                                            c.A0 = 3;
                                                            c.S2 = c.S2 - 128;
                                                            c.A0 = 10;
                                                        }
                                                        c.A1 = mem.ReadU32( c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149243348u;
                                                        CreateEntityFromEntity_nz1(c, m);
                                                        c.V1 = 4294705152u;
                                                        c.V1 = c.V1 | 32768U;
                                                        c.V0 = c.S5 & 65535U;
                                                        mem.WriteU32(c.S1 + 148, c.V0);
                                                        mem.WriteU16(c.S1 + 48, (ushort)c.S2);
                                                        mem.WriteU32(c.S1 + 12, c.V1);
                                                    }
                                                    c.S1 = c.S3;
                                                }
                                            }
                                            // Every record in the +96 chain from the target has
                                            // bits 8, 14, 15 and 20 of +52 set (mask 0x10C100) and
                                            // bit 29 cleared (mask 0xDFFFFFFF). It takes +22 into
                                            // +106 when +106 is zero, gets the low nibble of +52
                                            // set, and takes SP+48 into +73. Bit 8 makes both the
                                            // entry check of this pass and the check after L13
                                            // pass over these records.
                                            c.A1 = 1048576u;
                                            c.A1 = c.A1 | 49408;
                                            c.A0 = 3758030848u;
                                            c.A0 = c.A0 | 65535;
                                            do { // LOOP_TOP
                                                Interrupts.Poll(c, m);
                                                c.V0 = mem.ReadU32( c.S1 + 52);
                                                c.V1 = mem.ReadU16( c.S1 + 106);
                                                c.V0 = c.V0 | c.A1;
                                                c.V0 = c.V0 & c.A0;
                                                if (c.V1 != 0U) {
                                                    mem.WriteU32(c.S1 + 52, c.V0);
                                                } else {
                                                    mem.WriteU32(c.S1 + 52, c.V0);
                                                    c.V0 = mem.ReadU16( c.S1 + 22);
                                                    mem.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                }
                                                c.V0 = mem.ReadU32( c.S1 + 52);
                                                c.A3 = mem.ReadU8( c.SP + 48);
                                                c.V0 = c.V0 | 15U;
                                                mem.WriteU8(c.S1 + 73, (byte)c.A3);
                                                mem.WriteU32(c.S1 + 52, c.V0);
                                                c.S1 = mem.ReadU32( c.S1 + 96);
                                                if (c.S1 == 0U) {
                                                    goto L28;
                                                }
                                            } while (c.S1 != c.S3);
                                            c.S7 = c.S7 + 188;
                                            goto L29;
L26:
                                            c.V1 = mem.ReadU8( c.S3 + 72);
                                            c.V0 = c.V1 & 15U;
                                            if (c.V0 != 0U) {
                                                c.V0 = c.V1 | 16;
                                            } else {
                                                c.V0 = c.V1 | 16;
                                                mem.WriteU8(c.S3 + 72, (byte)c.V0);
                                            }
                                            c.V0 = mem.ReadU32( c.S3 + 52);
                                            c.V0 = c.V0 & 16U;
                                            if (c.V0 == 0U) {
                                                c.S1 = c.S3;
                                            } else {
                                                c.S1 = c.S3;
                                                c.V0 = ((uint)((short)(ushort)mem.ReadU16( c.FP + 64)));
                                                if (c.V0 != 0U) {
                                                    c.V0 = 2147745792u;
                                                    c.V0 = mem.ReadU32( c.V0 - 14372);
                                                    c.A0 = 1553;
                                                    c.RA = 2149243560u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            c.A1 = mem.ReadU16( c.FP + 58);
                                            // Refreshes the countdown bytes along the +96 chain
                                            // the same way as the walk after L21. The one
                                            // difference: when this record's +62 is 32767, chain
                                            // records whose +62 is not 32767 are left as they are.
                                            do { // LOOP_TOP
                                                Interrupts.Poll(c, m);
                                                c.V1 = ((uint)((short)(ushort)mem.ReadU16( c.S7)));
                                                c.A3 = 32767;
                                                if (c.V1 == c.A3) {
                                                    c.V0 = ((uint)((short)(ushort)mem.ReadU16( c.S1 + 62)));
                                                    if (c.V0 != c.V1) {
                                                        goto L27;
                                                    }
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = mem.ReadU8( c.FP + 73);
                                                c.V0 = ((uint)((c.S3) < (c.S1) ? 1 : 0));
                                                if (c.V0 == 0U) {
                                                    mem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                } else {
                                                    mem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                    c.V0 = c.A0 + 1;
                                                    mem.WriteU8(c.V1 + 109, (byte)c.V0);
                                                }
L27:
                                                c.S1 = mem.ReadU32( c.S1 + 96);
                                            } while (c.S1 != 0U && c.S1 != c.S3); // LOOP_BOTTOM
                                        }
                                    }
                                }
                            }
                        }
                    }
L28:
                    c.S7 = c.S7 + 188;
L29:
                    c.A3 = mem.ReadU32( c.SP + 40);
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 16168;
                    c.A3 = c.A3 + 188;
                    c.V0 = ((uint)((c.A3) < (c.V0) ? 1 : 0));
                    if (c.V0 == 0U) {
                        break;
                    }
                    mem.WriteU32(c.SP + 40, c.A3);
                } // LOOP_BOTTOM
                mem.WriteU32(c.SP + 40, c.A3);
            }
            // Third pass over the same list, with the head found by the same multiply by 52.
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU32( c.V0 + 29688);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0U) {
                c.A1 = 8;
            } else {
                c.A1 = 8;
                do { // LOOP_TOP
                    Interrupts.Poll(c, m);
                    // Nodes whose +50 is 8 are skipped. For each other node, the step k in +19
                    // selects a byte at 2149056512+5736+k, which goes to +12 and +36 and, plus 32,
                    // to +24 and +48. It also selects a byte at +5744+k, which goes to +13 and +25
                    // and, plus 32, to +37 and +49.
                    c.V0 = mem.ReadU16( c.S0 + 50);
                    if (c.V0 != c.A1) {
                        c.A3 = mem.ReadU8( c.S0 + 19);
                        mem.WriteU8(c.SP + 48, (byte)c.A3);
                        c.A0 = mem.ReadU8( c.SP + 48);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = mem.ReadU8( c.At + 5736);
                        c.V1 = c.V0 + 32;
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        mem.WriteU8(c.S0 + 48, (byte)c.V1);
                        mem.WriteU8(c.S0 + 24, (byte)c.V1);
                        c.At = 2149056512u;
                        c.At = c.At + c.A0;
                        c.V0 = mem.ReadU8( c.At + 5744);
                        // The step is staged through SP+48, which is free by now. When it reaches
                        // 7 the node's +50 becomes 8, which makes it available to the list walk in
                        // the second pass; otherwise +19 keeps the new step. A node set up there
                        // with +19 = 0 is therefore stepped through 0 to 6 on successive runs of
                        // this loop.
                        c.A3 = c.A3 + 1;
                        mem.WriteU8(c.SP + 48, (byte)c.A3);
                        c.V1 = c.V0 + 32;
                        mem.WriteU8(c.S0 + 25, (byte)c.V0);
                        mem.WriteU8(c.S0 + 13, (byte)c.V0);
                        mem.WriteU8(c.S0 + 49, (byte)c.V1);
                        mem.WriteU8(c.S0 + 37, (byte)c.V1);
                        c.V0 = mem.ReadU8( c.SP + 48);
                        c.V0 = ((uint)((c.V0) < (7) ? 1 : 0));
                        if (c.V0 == 0U) {
                            mem.WriteU16(c.S0 + 50, (ushort)c.A1);
                        } else {
                            c.A3 = mem.ReadU8( c.SP + 48);
                            mem.WriteU8(c.S0 + 19, (byte)c.A3);
                        }
                    }
                    c.S0 = mem.ReadU32( c.S0);
                } while (c.S0 != 0U); // LOOP_BOTTOM
            }
            // Restores the fields saved on entry and releases the 96-byte frame.
            c.RA = mem.ReadU32( c.SP + 92);
            c.FP = mem.ReadU32( c.SP + 88);
            c.S7 = mem.ReadU32( c.SP + 84);
            c.S6 = mem.ReadU32( c.SP + 80);
            c.S5 = mem.ReadU32( c.SP + 76);
            c.S4 = mem.ReadU32( c.SP + 72);
            c.S3 = mem.ReadU32( c.SP + 68);
            c.S2 = mem.ReadU32( c.SP + 64);
            c.S1 = mem.ReadU32( c.SP + 60);
            c.S0 = mem.ReadU32( c.SP + 56);
            c.SP = c.SP + 96;
        }
    }
}
