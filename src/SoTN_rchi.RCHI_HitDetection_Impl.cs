/*
 * Matches records of a 128-record group against a 48-record group in emulated memory and applies
 * the results, working on CpuContext registers and a PSMemory view. The first loop copies each of
 * the 48 records' +60 halfword into a word table at 528482304. When the record is in range with
 * nonzero +70 and +71 bytes, it also fills a 16-byte position entry at 528482304+192. The second
 * loop reads only those tables, so it must come second; it tests each live record against indexes
 * 1..47, then index 0, and a match drives spawns, +62 updates and chain writes. A final pass steps
 * a linked list through two byte tables.
 */
namespace Recompiled {
    #pragma warning disable CS0649
    #pragma warning disable CS8981
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_rchi {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCHI_HitDetection_Impl(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is any other IMemory type; every read and
            // write below goes through p.
            PSMemory p = (PSMemory)m;
            // The 96-byte frame keeps the saved RA, FP and S0..S7 at SP+56..92 and five working
            // slots: SP+16 own y, SP+24 a 16-bit scratch value, SP+32 own +70 minus one, SP+40 the
            // current record pointer and SP+48 the result byte. They live in memory because the
            // registers that would hold them are reused for calls and inner loops.
            c.SP = (uint)(c.SP - 96);
            // A2 walks the word table: record k of the 48-record group owns the word at
            // 528482304+4k, and the matching scan reads these words with the same stride, so the
            // pairing of word k with record k must hold.
            c.A2 = (uint)(528482304U);
            p.WriteU32(c.SP + 72, c.S4);
            // S4 is the write cursor for 16-byte entries starting at 528482304+192, the byte right
            // after the 48 table words (48*4 = 192); entry k sits at +192+16k.
            c.S4 = (uint)(528482304U);
            c.S4 = (uint)(c.S4 | 192);
            // A3 is the first record of the 48-record group; with the 188-byte stride and the
            // bound of base+22296 checked at the loop end, (22296-13272)/188 = 48 records are
            // visited.
            c.A3 = (uint)(2147942400U);
            c.A3 = (uint)(c.A3 + 13272);
            // V0 is set to 1 just before the test, so the else branch always runs; both branches
            // store the loop pointer at SP+40, where it survives A3 being reused.
            c.V0 = (uint)(1U);
            p.WriteU32(c.SP + 92, c.RA);
            p.WriteU32(c.SP + 88, c.FP);
            p.WriteU32(c.SP + 84, c.S7);
            p.WriteU32(c.SP + 80, c.S6);
            p.WriteU32(c.SP + 76, c.S5);
            p.WriteU32(c.SP + 68, c.S3);
            p.WriteU32(c.SP + 64, c.S2);
            p.WriteU32(c.SP + 60, c.S1);
            p.WriteU32(c.SP + 56, c.S0);
            if (c.V0 == 0U) {
                p.WriteU32(c.SP + 40, c.A3);
            } else {
                p.WriteU32(c.SP + 40, c.A3);
                // A1 = record+71, so fields are reached by offsets from it: A1-69 is +2, A1-65 is
                // +6, A1-55 is +16, A1-53 is +18, A1-51 is +20, A1-11 is +60, A1-1 is +70 and A1
                // itself is +71.
                c.A1 = (uint)(c.A3 + 71);
                while (true) {
                    // Interrupts.Poll is called at the top of every loop body in this method, so
                    // each pass through the record groups, chains and lists reaches it once per
                    // element.
                    Interrupts.Poll(c, m);
                    // The +60 halfword is copied to the table word whatever its value; when it is
                    // zero nothing else is written and only the cursors advance.
                    c.V0 = p.ReadU16((uint)(c.A1 - 11));
                    if (c.V0 == 0U) {
                        p.WriteU32(c.A2, c.V0);
                    } else {
                        p.WriteU32(c.A2, c.V0);
                        // With bit 128 set the position work is skipped but the nonzero table word
                        // stays, so the matching scan can still select this index; there it takes
                        // the bit-128 branch, which needs no position because this entry was never
                        // filled.
                        c.V0 = (uint)(c.V0 & 128);
                        if (c.V0 == 0U) {
                            // x is the signed +2 halfword shifted by the signed +16 halfword:
                            // minus when +20 is nonzero, plus otherwise. Example: +2 = 100 and +16
                            // = 8 give 92 with +20 set and 108 without; the first store of +2 to
                            // the entry is replaced by this value.
                            c.V1 = (uint)(short)p.ReadU16((uint)(c.A1 - 69));
                            p.WriteU32(c.S4, c.V1);
                            c.V0 = p.ReadU16((uint)(c.A1 - 51));
                            if (c.V0 != 0U) {
                                c.V0 = (uint)(short)p.ReadU16((uint)(c.A1 - 55));
                                c.V0 = (uint)(c.V1 - c.V0);
                            } else {
                                c.V0 = (uint)(short)p.ReadU16((uint)(c.A1 - 55));
                                c.V0 = (uint)(c.V0 + c.V1);
                            }
                            p.WriteU32(c.S4, c.V0);
                            // A0 and V1 are the two halves of y = +6 + +18, which is only formed
                            // once x passes its range check.
                            c.A0 = (uint)(short)p.ReadU16((uint)(c.A1 - 65));
                            c.V1 = (uint)(short)p.ReadU16((uint)(c.A1 - 53));
                            c.V0 = p.ReadU32(c.S4);
                            // One unsigned compare checks both ends: x+32 < 321 accepts x from -32
                            // to 288. Example: x = -40 gives -8, which wraps to a huge unsigned
                            // value and fails; x = 288 gives 320 and passes.
                            c.V0 = (uint)(c.V0 + 32);
                            c.V0 = (uint)(c.V0 < 321U ? 1 : 0);
                            if (c.V0 == 0U) {
                                c.S3 = (uint)(c.A0 + c.V1);
                            } else {
                                // y must lie from -32 to 256 by the same trick, y+32 < 289 as an
                                // unsigned compare.
                                c.S3 = (uint)(c.A0 + c.V1);
                                c.V0 = (uint)(c.S3 + 32);
                                c.V0 = (uint)(c.V0 < 289U ? 1 : 0);
                                if (c.V0 != 0U) {
                                    // Both the +70 and +71 bytes must be nonzero for the entry to
                                    // be completed; they become the extents added into the overlap
                                    // sums of the matching scan.
                                    c.V1 = p.ReadU8((uint)(c.A1 - 1));
                                    if (c.V1 != 0U) {
                                        c.V0 = p.ReadU8(c.A1);
                                        if (c.V0 != 0U) goto block_0;
                                    }
                                }
                            }
                            // Any failed check clears the table word, so the scan's mask test sees
                            // zero for this index even though +60 was nonzero.
                            p.WriteU32(c.A2, 0U);
                            goto block_1;
                        block_0:
                            c.S4 = (uint)(c.S4 + 4);
                            p.WriteU32(c.S4, c.V1);
                            c.S4 = (uint)(c.S4 + 4);
                            p.WriteU32(c.S4, c.S3);
                            c.V0 = p.ReadU8(c.A1);
                            c.S4 = (uint)(c.S4 + 4);
                            p.WriteU32(c.S4, c.V0);
                            c.S4 = (uint)(c.S4 + 4);
                            goto block_2;
                        }
                    }
                block_1:
                    c.S4 = (uint)(c.S4 + 16);
                block_2:
                    c.A2 = (uint)(c.A2 + 4);
                    c.A1 = (uint)(c.A1 + 188);
                    c.A3 = p.ReadU32(c.SP + 40);
                    c.V0 = (uint)(2147942400U);
                    c.V0 = (uint)(c.V0 + 22296);
                    c.A3 = (uint)(c.A3 + 188);
                    c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                    if (c.V0 == 0U) break;
                    p.WriteU32(c.SP + 40, c.A3);
                }
                p.WriteU32(c.SP + 40, c.A3);
            }
            // The second group spans base+25304 up to base+49368 (the bound 2148007936-16168
            // checked at the loop end), so (49368-25304)/188 = 128 records are visited.
            c.A3 = (uint)(2147942400U);
            c.A3 = (uint)(c.A3 + 25304);
            c.V0 = (uint)(1U);
            if (c.V0 == 0U) {
                p.WriteU32(c.SP + 40, c.A3);
            } else {
                p.WriteU32(c.SP + 40, c.A3);
                // S7 = record+62 is the base for this record's fields: S7-60 is +2, S7-56 +6,
                // S7-46 +16, S7-44 +18, S7-42 +20, S7-26 +36, S7-10 the +52 word, S7-2 +60, S7+2
                // +64, S7+4 +66, S7+6 +68, S7+8 +70, S7+9 +71, S7+10 +72, S7+30 +92. S7 and SP+40
                // must advance together; each path into block_29 adds 188 to S7 itself.
                c.S7 = (uint)(c.A3 + 62);
                while (true) {
                    Interrupts.Poll(c, m);
                    // A record takes part only if its +60 halfword and both extent bytes are
                    // nonzero; unlike the first loop, a skipped record writes nothing.
                    c.S5 = p.ReadU16((uint)(c.S7 - 2));
                    if (c.S5 != 0U) {
                        c.V0 = p.ReadU8((uint)(c.S7 + 8));
                        if (c.V0 != 0U) {
                            c.V0 = p.ReadU8((uint)(c.S7 + 9));
                            if (c.V0 != 0U) {
                                // Bit 256 of the +52 word skips the record entirely, including the
                                // countdown below.
                                c.V0 = p.ReadU32((uint)(c.S7 - 10));
                                c.V0 = (uint)(c.V0 & 256);
                                if (c.V0 != 0U) {
                                    c.S0 = (uint)(0U);
                                } else {
                                    c.S0 = (uint)(0U);
                                    // Eleven bytes at record+109..119 count down by one per pass
                                    // and stop at zero. Another record's +58 halfword selects one
                                    // of them: while the selected byte is nonzero that pair is not
                                    // matched, and the ring walks further down reload the byte
                                    // from the matched record's +73 byte.
                                    do {
                                        Interrupts.Poll(c, m);
                                        c.A3 = p.ReadU32(c.SP + 40);
                                        c.V0 = (uint)(c.S0 & 65535);
                                        c.V1 = (uint)(c.A3 + c.V0);
                                        c.V0 = p.ReadU8((uint)(c.V1 + 109));
                                        if (c.V0 == 0U) {
                                            c.S0 = (uint)(c.S0 + 1);
                                        } else {
                                            c.S0 = (uint)(c.S0 + 1);
                                            c.V0 = p.ReadU8((uint)(c.V1 + 109));
                                            c.V0 = (uint)(c.V0 - 1);
                                            p.WriteU8((uint)(c.V1 + 109), (byte)c.V0);
                                        }
                                        c.V0 = (uint)(c.S0 & 65535);
                                        c.V0 = (uint)(c.V0 < 11U ? 1 : 0);
                                    } while (c.V0 != 0U);
                                    // S6 gets this record's x by the same rule as the first loop,
                                    // +2 minus +16 when +20 is nonzero and plus otherwise, now
                                    // treated as a 16-bit value by the masks that follow.
                                    c.V0 = p.ReadU16((uint)(c.S7 - 42));
                                    c.S6 = p.ReadU16((uint)(c.S7 - 60));
                                    if (c.V0 == 0U) goto block_4;
                                    c.V0 = p.ReadU16((uint)(c.S7 - 46));
                                    c.V0 = (uint)(c.S6 - c.V0);
                                    goto block_5;
                                block_3:
                                    Interrupts.Poll(c, m);
                                    c.V0 = p.ReadU16((uint)(c.FP + 106));
                                    p.WriteU8(c.SP + 48, (byte)c.A3);
                                    c.V0 = (uint)(c.V0 & 127);
                                    p.WriteU16((uint)(c.S7 + 6), (ushort)c.V0);
                                    goto block_10;
                                block_4:
                                    c.V0 = p.ReadU16((uint)(c.S7 - 46));
                                    c.V0 = (uint)(c.S6 + c.V0);
                                block_5:
                                    c.S6 = (uint)(c.V0);
                                    // (S6+31)&65535 < 319 accepts x from -31 to 287 as a signed
                                    // halfword. Example: S6 = 65530, that is -6, gives 25 and
                                    // passes; S6 = 290 gives 321 and fails.
                                    c.V0 = (uint)(c.S6 + 31);
                                    c.V0 = (uint)(c.V0 & 65535);
                                    c.A0 = p.ReadU16((uint)(c.S7 - 56));
                                    c.V1 = p.ReadU16((uint)(c.S7 - 44));
                                    c.V0 = (uint)(c.V0 < 319U ? 1 : 0);
                                    c.A0 = (uint)(c.A0 + c.V1);
                                    if (c.V0 == 0U) {
                                        p.WriteU16(c.SP + 16, (ushort)c.A0);
                                        goto block_28;
                                    }
                                    // The y sum is stored at SP+16 on both paths because later
                                    // steps reread it; it must lie from -31 to 255 by the same
                                    // masked compare.
                                    p.WriteU16(c.SP + 16, (ushort)c.A0);
                                    c.V0 = (uint)(c.A0 + 31);
                                    c.V0 = (uint)(c.V0 & 65535);
                                    c.V0 = (uint)(c.V0 < 287U ? 1 : 0);
                                    if (c.V0 == 0U) {
                                        c.S2 = (uint)(c.S5 & 62);
                                        goto block_28;
                                    }
                                    // S2 keeps bits 1..5 of own +60. Only table words sharing one
                                    // of these bits can match; when S2 is zero the scan is skipped
                                    // and SP+48 stays 0.
                                    c.S2 = (uint)(c.S5 & 62);
                                    // SP+48 = 0 means no match; every matching path in the scan
                                    // writes 255 there before reaching block_10.
                                    p.WriteU8(c.SP + 48, (byte)0);
                                    c.V0 = p.ReadU8((uint)(c.S7 + 9));
                                    c.V1 = p.ReadU8((uint)(c.S7 + 8));
                                    // S3 and SP+32 hold own +71 and own +70 minus one; adding the
                                    // other record's extent byte gives the half-span w used by
                                    // each overlap test.
                                    c.S3 = (uint)(c.V0 - 1);
                                    c.V1 = (uint)(c.V1 - 1);
                                    if (c.S2 == 0U) {
                                        p.WriteU32(c.SP + 32, c.V1);
                                    } else {
                                        p.WriteU32(c.SP + 32, c.V1);
                                        // The scan starts at index 1 in all three cursors: A2 at
                                        // word 1, S4 at entry 1 (528482304+208) and FP at record 1
                                        // (13272+188 = 13460). Index 0 is tested separately after
                                        // block_10. S1 = FP+72, so S1-20 is FP+52, S1-14 FP+58,
                                        // S1+34 FP+106 and S1+112 FP+184.
                                        c.A2 = (uint)(528482304U);
                                        c.A2 = (uint)(c.A2 | 4);
                                        c.S4 = (uint)(528482304U);
                                        c.FP = (uint)(2147942400U);
                                        c.FP = (uint)(c.FP + 13460);
                                        c.V0 = (uint)(1U);
                                        if (c.V0 == 0U) {
                                            c.S4 = (uint)(c.S4 | 208);
                                        } else {
                                            c.S4 = (uint)(c.S4 | 208);
                                            c.S1 = (uint)(c.FP + 72);
                                            while (true) {
                                                Interrupts.Poll(c, m);
                                                // A table word matches when it shares a bit with S2;
                                                // words cleared by the first loop never do. V1 keeps
                                                // the word for the bit-128 test.
                                                c.V1 = p.ReadU32(c.A2);
                                                c.V0 = (uint)(c.S2 & 65535);
                                                c.V0 = (uint)(c.V0 & c.V1);
                                                if (c.V0 != 0U) {
                                                    // This is the current record's countdown byte chosen
                                                    // by the other record's +58 halfword; a nonzero
                                                    // value skips this index.
                                                    c.V0 = p.ReadU16((uint)(c.S1 - 14));
                                                    c.A3 = p.ReadU32(c.SP + 40);
                                                    c.V0 = (uint)(c.A3 + c.V0);
                                                    c.V0 = p.ReadU8((uint)(c.V0 + 109));
                                                    if (c.V0 != 0U) {
                                                        c.V0 = (uint)(c.V1 & 128);
                                                    } else {
                                                        c.V0 = (uint)(c.V1 & 128);
                                                        // Bit 128 in the other word means its entry was
                                                        // never filled, so the pair matches without a
                                                        // position test; block_3 stores the other record's
                                                        // +106 & 127 in own +68, sets SP+48 to 255 and
                                                        // leaves the scan.
                                                        if (c.V0 != 0U) {
                                                            c.A3 = (uint)(255U);
                                                            goto block_3;
                                                        }
                                                        c.A3 = (uint)(255U);
                                                        // X overlap: with w = (own +70 - 1) + other +70 and
                                                        // d = other.x - own.x + w, the pair overlaps only if
                                                        // d, read back as 16 bits, is at most 2w. Example: w
                                                        // = 10 and a difference of 10 give d = 20, overlap;
                                                        // 11 gives 21, miss; -11 gives -1, stored as 65535,
                                                        // miss.
                                                        c.V0 = p.ReadU16(c.S4);
                                                        c.S4 = (uint)(c.S4 + 4);
                                                        c.V1 = p.ReadU32(c.S4);
                                                        c.A3 = p.ReadU32(c.SP + 32);
                                                        c.V1 = (uint)(c.A3 + c.V1);
                                                        c.V0 = (uint)(c.V0 - c.S6);
                                                        c.V0 = (uint)(c.V0 + c.V1);
                                                        // The store to SP+24 and reload as a halfword
                                                        // truncate d to 16 bits, turning negative values
                                                        // into large unsigned ones so a single compare
                                                        // checks both sides.
                                                        p.WriteU16(c.SP + 24, (ushort)c.V0);
                                                        c.V0 = p.ReadU16(c.SP + 24);
                                                        c.V1 = (uint)(c.V1 << 1);
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        if (c.V0 != 0U) {
                                                            // On an x miss S4 moves 4 here and 8 more below,
                                                            // which finishes the 16-byte entry before the next
                                                            // index.
                                                            c.S4 = (uint)(c.S4 + 4);
                                                        } else {
                                                            c.S4 = (uint)(c.S4 + 4);
                                                            // The same test on y uses S3 (own +71 - 1), the
                                                            // other +71 byte from the entry and own y from
                                                            // SP+16.
                                                            c.V0 = p.ReadU16(c.S4);
                                                            c.S4 = (uint)(c.S4 + 4);
                                                            c.V1 = p.ReadU32(c.S4);
                                                            c.A3 = p.ReadU16(c.SP + 16);
                                                            c.V1 = (uint)(c.S3 + c.V1);
                                                            c.V0 = (uint)(c.V0 - c.A3);
                                                            c.V0 = (uint)(c.V0 + c.V1);
                                                            p.WriteU16(c.SP + 24, (ushort)c.V0);
                                                            c.V0 = p.ReadU16(c.SP + 24);
                                                            c.V1 = (uint)(c.V1 << 1);
                                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                            if (c.V0 != 0U) {
                                                                c.S4 = (uint)(c.S4 + 4);
                                                            } else {
                                                                // After both tests pass S4 sits at entry+16; the
                                                                // midpoint step further down steps back 16 to reread
                                                                // this entry's x and y.
                                                                c.S4 = (uint)(c.S4 + 4);
                                                                // S0 = other +106 & 127. When both +52 words have
                                                                // bit 1048576 set, the marking and the 1553 calls
                                                                // are skipped and only own +68 and SP+48 are
                                                                // written.
                                                                c.A0 = p.ReadU16((uint)(c.S1 + 34));
                                                                c.V0 = p.ReadU32((uint)(c.S1 - 20));
                                                                c.V1 = p.ReadU32((uint)(c.S7 - 10));
                                                                c.V0 = (uint)(c.V0 & c.V1);
                                                                c.V1 = (uint)(1048576U);
                                                                c.V0 = (uint)(c.V0 & c.V1);
                                                                if (c.V0 != 0U) {
                                                                    c.S0 = (uint)(c.A0 & 127);
                                                                } else {
                                                                    c.S0 = (uint)(c.A0 & 127);
                                                                    // Otherwise the other record's +184 word receives
                                                                    // the current record pointer and its +72 byte gets 3
                                                                    // when own +60 has bit 8, else 1.
                                                                    c.A3 = p.ReadU32(c.SP + 40);
                                                                    c.V0 = (uint)(c.S5 & 8);
                                                                    if (c.V0 == 0U) {
                                                                        p.WriteU32((uint)(c.S1 + 112), c.A3);
                                                                    } else {
                                                                        p.WriteU32((uint)(c.S1 + 112), c.A3);
                                                                        c.A3 = (uint)(3U);
                                                                        p.WriteU8(c.S1, (byte)c.A3);
                                                                        goto block_6;
                                                                    }
                                                                    c.V0 = (uint)(1U);
                                                                    p.WriteU8(c.S1, (byte)c.V0);
                                                                block_6:
                                                                    c.V0 = (uint)(c.S0 & 65535);
                                                                    c.A3 = (uint)(3U);
                                                                    // When S0 is 3 and own +52 has bit 32768, the
                                                                    // routine whose address is stored at
                                                                    // 2147745792-14372 is called with A0 = 1553 and the
                                                                    // other +72 byte becomes 2.
                                                                    if (c.V0 != c.A3) {
                                                                        c.V1 = (uint)(c.S0 & 65535);
                                                                    } else {
                                                                        c.V1 = (uint)(c.S0 & 65535);
                                                                        c.V0 = p.ReadU32((uint)(c.S7 - 10));
                                                                        c.V0 = (uint)(c.V0 & 32768);
                                                                        if (c.V0 == 0U) {
                                                                            c.V0 = (uint)(4U);
                                                                            goto block_7;
                                                                        }
                                                                        c.V0 = (uint)(4U);
                                                                        c.V0 = (uint)(2147745792U);
                                                                        c.V0 = p.ReadU32((uint)(c.V0 - 14372));
                                                                        c.A0 = (uint)(1553U);
                                                                        // RA is loaded with a fixed return address before
                                                                        // each call in this method, dispatched or direct.
                                                                        c.RA = (uint)(2149168100U);
                                                                        Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = (uint)(2U);
                                                                        p.WriteU8(c.S1, (byte)c.V0);
                                                                        c.V1 = (uint)(c.S0 & 65535);
                                                                    }
                                                                    c.V0 = (uint)(4U);
                                                                block_7:
                                                                    if (c.V1 != c.V0) {
                                                                        c.A3 = (uint)(255U);
                                                                        goto block_8;
                                                                    }
                                                                    c.A3 = (uint)(255U);
                                                                    c.V0 = p.ReadU32((uint)(c.S7 - 10));
                                                                    c.V0 = (uint)(c.V0 & 16384);
                                                                    if (c.V0 == 0U) goto block_8;
                                                                    c.V0 = (uint)(2147745792U);
                                                                    c.V0 = p.ReadU32((uint)(c.V0 - 14372));
                                                                    c.A0 = (uint)(1553U);
                                                                    c.RA = (uint)(2149168164U);
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = (uint)(2U);
                                                                    p.WriteU8(c.S1, (byte)c.V0);
                                                                }
                                                                c.A3 = (uint)(255U);
                                                            block_8:
                                                                p.WriteU16((uint)(c.S7 + 6), (ushort)c.S0);
                                                                p.WriteU8(c.SP + 48, (byte)c.A3);
                                                                goto block_10;
                                                            }
                                                            c.A2 = (uint)(c.A2 + 4);
                                                            goto block_9;
                                                        }
                                                        c.A2 = (uint)(c.A2 + 4);
                                                        c.S4 = (uint)(c.S4 + 8);
                                                        goto block_9;
                                                    }
                                                }
                                                c.A2 = (uint)(c.A2 + 4);
                                                c.S4 = (uint)(c.S4 + 16);
                                            block_9:
                                                c.FP = (uint)(c.FP + 188);
                                                c.V0 = (uint)(2147942400U);
                                                c.V0 = (uint)(c.V0 + 22296);
                                                c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                                if (c.V0 == 0U) break;
                                                c.S1 = (uint)(c.S1 + 188);
                                            }
                                            c.S1 = (uint)(c.S1 + 188);
                                        }
                                    }
                                block_10:
                                    c.V0 = (uint)(c.S5 & 1);
                                    if (c.V0 != 0U) {
                                        c.V0 = p.ReadU8(c.SP + 48);
                                        if (c.V0 != 0U) {
                                            c.A2 = (uint)(528482304U);
                                            goto block_12;
                                        }
                                        c.A2 = (uint)(528482304U);
                                        // FP now points at record 0, whose +58 halfword
                                        // (base+13330) picks the countdown byte; a nonzero byte
                                        // skips the test.
                                        c.FP = (uint)(2147942400U);
                                        c.FP = (uint)(c.FP + 13272);
                                        c.V0 = (uint)(2147942400U);
                                        c.V0 = p.ReadU16((uint)(c.V0 + 13330));
                                        c.A3 = p.ReadU32(c.SP + 40);
                                        c.S4 = (uint)(528482304U);
                                        c.V0 = (uint)(c.A3 + c.V0);
                                        c.V0 = p.ReadU8((uint)(c.V0 + 109));
                                        if (c.V0 != 0U) {
                                            c.S4 = (uint)(c.S4 | 192);
                                        } else {
                                            c.S4 = (uint)(c.S4 | 192);
                                            // Record 0's table word must have bit 1 set; the S2
                                            // mask used in the scan is not applied to index 0.
                                            c.V0 = p.ReadU32(c.A2);
                                            c.V0 = (uint)(c.V0 & 1);
                                            if (c.V0 != 0U) {
                                                // X test against entry 0 (x at 528482304+192, extent
                                                // at +196) with the same formula as the scan; S4
                                                // ends at +208, entry 0 plus 16, so the midpoint
                                                // step rereads entry 0.
                                                c.V0 = p.ReadU16(c.S4);
                                                c.S4 = (uint)(528482304U);
                                                c.V1 = (uint)(528482304U);
                                                c.V1 = p.ReadU32((uint)(c.V1 + 196));
                                                c.A3 = p.ReadU32(c.SP + 32);
                                                c.V1 = (uint)(c.A3 + c.V1);
                                                c.V0 = (uint)(c.V0 - c.S6);
                                                c.V0 = (uint)(c.V0 + c.V1);
                                                p.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = p.ReadU16(c.SP + 24);
                                                c.V1 = (uint)(c.V1 << 1);
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0U) {
                                                    c.S4 = (uint)(c.S4 | 200);
                                                } else {
                                                    c.S4 = (uint)(c.S4 | 200);
                                                    c.V0 = p.ReadU16(c.S4);
                                                    c.S4 = (uint)(528482304U);
                                                    c.V1 = (uint)(528482304U);
                                                    c.V1 = p.ReadU32((uint)(c.V1 + 204));
                                                    c.A3 = p.ReadU16(c.SP + 16);
                                                    c.V1 = (uint)(c.S3 + c.V1);
                                                    c.V0 = (uint)(c.V0 - c.A3);
                                                    c.V0 = (uint)(c.V0 + c.V1);
                                                    p.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = p.ReadU16(c.SP + 24);
                                                    c.V1 = (uint)(c.V1 << 1);
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                    if (c.V0 != 0U) {
                                                        c.S4 = (uint)(c.S4 | 208);
                                                    } else {
                                                        c.S4 = (uint)(c.S4 | 208);
                                                        // When own +64 is nonzero and record 0's +62
                                                        // (base+13334) is signed-below it, record 0 takes
                                                        // values from this record. Example: record 0 +62 = 5
                                                        // and own +64 = 12 copy; 12 and 12 do not.
                                                        c.V1 = (uint)(short)p.ReadU16((uint)(c.S7 + 2));
                                                        if (c.V1 != 0U) {
                                                            c.V0 = (uint)(2147942400U);
                                                            c.V0 = (uint)(short)p.ReadU16((uint)(c.V0 + 13334));
                                                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                            if (c.V0 == 0U) {
                                                                c.V0 = (uint)(c.S5 & 8);
                                                            } else {
                                                                c.V0 = (uint)(c.S5 & 8);
                                                                c.A3 = p.ReadU32(c.SP + 40);
                                                                c.At = (uint)(2147942400U);
                                                                // Record 0's +184 gets the current record pointer
                                                                // and its +72 byte 3 or 1 by own +60 bit 8, as in
                                                                // the scan.
                                                                p.WriteU32((uint)(c.At + 13456), c.A3);
                                                                if (c.V0 == 0U) {
                                                                    c.A3 = (uint)(3U);
                                                                } else {
                                                                    c.A3 = (uint)(3U);
                                                                    c.At = (uint)(2147942400U);
                                                                    p.WriteU8((uint)(c.At + 13344), (byte)c.A3);
                                                                    goto block_11;
                                                                }
                                                                c.V0 = (uint)(1U);
                                                                c.At = (uint)(2147942400U);
                                                                p.WriteU8((uint)(c.At + 13344), (byte)c.V0);
                                                            block_11:
                                                                c.V0 = p.ReadU16((uint)(c.S7 + 4));
                                                                p.WriteU16((uint)(c.FP + 68), (ushort)c.V0);
                                                                c.V0 = p.ReadU16((uint)(c.S7 + 2));
                                                                p.WriteU16((uint)(c.FP + 62), (ushort)c.V0);
                                                            }
                                                        }
                                                        // Whenever both axes overlap, SP+48 = 255, own +72 =
                                                        // 128 and own +68 = record 0's +106 & 127, even if
                                                        // the copy above was not made.
                                                        c.A3 = (uint)(255U);
                                                        p.WriteU8(c.SP + 48, (byte)c.A3);
                                                        c.V1 = p.ReadU16((uint)(c.FP + 106));
                                                        c.V0 = (uint)(128U);
                                                        p.WriteU8((uint)(c.S7 + 10), (byte)c.V0);
                                                        c.V1 = (uint)(c.V1 & 127);
                                                        p.WriteU16((uint)(c.S7 + 6), (ushort)c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Without a match the rest is skipped and the loop moves to
                                    // the next record.
                                    c.V0 = p.ReadU8(c.SP + 48);
                                    if (c.V0 == 0U) goto block_28;
                                block_12:
                                    c.A0 = p.ReadU32((uint)(c.S7 + 30));
                                    if (c.A0 == 0U) {
                                        c.S3 = (uint)(c.A0);
                                    } else {
                                        c.S3 = (uint)(c.A0);
                                        c.V0 = p.ReadU16((uint)(c.S7 + 6));
                                        p.WriteU16((uint)(c.S3 + 68), (ushort)c.V0);
                                        c.V0 = p.ReadU8((uint)(c.S7 + 10));
                                        p.WriteU8((uint)(c.S3 + 72), (byte)c.V0);
                                        goto block_13;
                                    }
                                    c.S3 = p.ReadU32(c.SP + 40);
                                block_13:
                                    c.V0 = p.ReadU32((uint)(c.S3 + 52));
                                    c.V0 = (uint)(c.V0 & 256);
                                    if (c.V0 == 0U) {
                                        c.V0 = p.ReadU8(c.SP + 48);
                                        if (c.V0 != 0U) {
                                            // The matched record's +106 & 127 is kept at SP+24; it
                                            // chooses the spawn below and is read again after
                                            // block_22, where the value 5 selects the weighted
                                            // table.
                                            c.V0 = p.ReadU16((uint)(c.FP + 106));
                                            c.V0 = (uint)(c.V0 & 127);
                                            p.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V1 = p.ReadU16(c.SP + 24);
                                            c.V0 = (uint)(2U);
                                            if (c.V1 == c.V0) {
                                                c.V0 = (uint)(6U);
                                            } else {
                                                c.V0 = (uint)(6U);
                                                if (c.V1 != c.V0) {
                                                    c.V0 = (uint)(c.S5 & 32);
                                                    goto block_14;
                                                }
                                                c.V0 = (uint)(c.S5 & 32);
                                                if (c.V0 == 0U) goto block_14;
                                            }
                                            // Value 2, or 6 with own +60 bit 32, spawns:
                                            // RCHI_AllocEntity gets A0 = 2148007936-22184 and A1 =
                                            // A0+6016, and a nonzero result is passed as A2 to the
                                            // routine at 2149176032 with A0 = 7 and A1 = the
                                            // current record.
                                            c.A0 = (uint)(2148007936U);
                                            c.A0 = (uint)(c.A0 - 22184);
                                            c.A1 = (uint)(c.A0 + 6016);
                                            c.RA = (uint)(2149168752U);
                                            RCHI_AllocEntity(c, m);
                                            c.S1 = (uint)(c.V0);
                                            // A zero from RCHI_AllocEntity skips the follow-up
                                            // call.
                                            if (c.S1 == 0U) {
                                                c.A0 = (uint)(7U);
                                            } else {
                                                c.A0 = (uint)(7U);
                                                c.A1 = p.ReadU32(c.SP + 40);
                                                c.A2 = (uint)(c.S1);
                                                c.RA = (uint)(2149168776U);
                                                Dispatcher.Call(c, m, 2149176032U);
                                            }
                                        block_14:
                                            c.V0 = p.ReadU16((uint)(c.S3 + 58));
                                            c.V0 = (uint)(c.V0 << 1);
                                            c.At = (uint)(2149056512U);
                                            c.At = (uint)(c.At + c.V0);
                                            c.S5 = p.ReadU16((uint)(c.At + 2376));
                                            if (c.S5 == 0U) {
                                                c.V0 = (uint)(65535U);
                                            } else {
                                                c.V0 = (uint)(65535U);
                                                c.V0 = (uint)(c.S5 + c.V0);
                                                c.A1 = (uint)(c.V0 & 7);
                                                c.A0 = (uint)(1U);
                                                c.V0 = (uint)(c.V0 & 65535);
                                                c.V0 = (uint)(c.V0 >> 3);
                                                c.At = (uint)(2147745792U);
                                                c.At = (uint)(c.At + c.V0);
                                                c.V1 = p.ReadU8((uint)(c.At - 16516));
                                                c.A0 = (uint)(c.A0 << (int)c.A1);
                                                c.V1 = (uint)(c.V1 | c.A0);
                                                c.At = (uint)(2147745792U);
                                                c.At = (uint)(c.At + c.V0);
                                                p.WriteU8((uint)(c.At - 16516), (byte)c.V1);
                                            }
                                            // Under bit 2 of the byte at 2148073472+31091, and
                                            // only while S3 +52 lacks bit 16777216, the
                                            // RCHI_BottomCornerText step runs; setting that bit
                                            // afterwards limits it to once per S3 record.
                                            c.V0 = (uint)(2148073472U);
                                            c.V0 = p.ReadU8((uint)(c.V0 + 31091));
                                            c.V0 = (uint)(c.V0 & 2);
                                            if (c.V0 == 0U) {
                                                c.S1 = (uint)(16777216U);
                                            } else {
                                                c.S1 = (uint)(16777216U);
                                                c.V0 = p.ReadU32((uint)(c.S3 + 52));
                                                c.V0 = (uint)(c.V0 & c.S1);
                                                if (c.V0 == 0U) {
                                                    // When the word at 2148073472+29712 is nonzero, the
                                                    // routine stored at 2147745792-14412 is called with
                                                    // A0 = the word at +29716, and the +29712 word is
                                                    // then cleared.
                                                    c.S0 = (uint)(2148073472U);
                                                    c.S0 = (uint)(c.S0 + 29712);
                                                    c.V0 = p.ReadU32(c.S0);
                                                    if (c.V0 != 0U) {
                                                        c.A0 = (uint)(2148073472U);
                                                        c.A0 = p.ReadU32((uint)(c.A0 + 29716));
                                                        c.V0 = (uint)(2147745792U);
                                                        c.V0 = p.ReadU32((uint)(c.V0 - 14412));
                                                        c.RA = (uint)(2149168960U);
                                                        Dispatcher.Call(c, m, c.V0);
                                                        p.WriteU32(c.S0, 0U);
                                                    }
                                                    // S3 +58 times 40, built as (v<<2)+v then <<3,
                                                    // offsets the table whose base is stored at
                                                    // 2147745792-14328; the word at that entry goes to
                                                    // RCHI_BottomCornerText with A1 = 0. Example: +58 =
                                                    // 3 gives offset 120.
                                                    c.V1 = p.ReadU16((uint)(c.S3 + 58));
                                                    c.V0 = (uint)(c.V1 << 2);
                                                    c.V0 = (uint)(c.V0 + c.V1);
                                                    c.V1 = (uint)(2147745792U);
                                                    c.V1 = p.ReadU32((uint)(c.V1 - 14328));
                                                    c.V0 = (uint)(c.V0 << 3);
                                                    c.V0 = (uint)(c.V0 + c.V1);
                                                    c.A0 = p.ReadU32(c.V0);
                                                    c.A1 = (uint)(0U);
                                                    c.RA = (uint)(2149169008U);
                                                    RCHI_BottomCornerText(c, m);
                                                    c.V0 = p.ReadU32((uint)(c.S3 + 52));
                                                    c.V0 = (uint)(c.V0 | c.S1);
                                                    p.WriteU32((uint)(c.S3 + 52), c.V0);
                                                }
                                            }
                                            // SP+48 is cleared again before results are chosen.
                                            // When own +60 has bit 8 and the matched record's +60
                                            // has bit 4, control goes straight to block_22,
                                            // skipping the +62 update.
                                            c.V0 = p.ReadU16((uint)(c.S7 - 2));
                                            c.V0 = (uint)(c.V0 & 8);
                                            if (c.V0 == 0U) {
                                                p.WriteU8(c.SP + 48, (byte)0);
                                            } else {
                                                p.WriteU8(c.SP + 48, (byte)0);
                                                c.V0 = p.ReadU16((uint)(c.FP + 60));
                                                c.V0 = (uint)(c.V0 & 4);
                                                if (c.V0 != 0U) goto block_22;
                                            }
                                            // The +62 update path needs S3 +62 and the matched
                                            // record's +64 both nonzero; a zero +64 sets S5 to 0.
                                            c.V0 = (uint)(short)p.ReadU16((uint)(c.S3 + 62));
                                            if (c.V0 != 0U) {
                                                c.V0 = (uint)(short)p.ReadU16((uint)(c.FP + 64));
                                                if (c.V0 == 0U) {
                                                    c.S5 = (uint)(0U);
                                                } else {
                                                    c.S5 = (uint)(0U);
                                                    c.V0 = p.ReadU16((uint)(c.FP + 60));
                                                    c.V0 = (uint)(c.V0 & 128);
                                                    // Unless the matched record's +60 has bit 128, S6
                                                    // and SP+16 become midpoints of own and entry
                                                    // coordinates: each sum is sign-extended from 16
                                                    // bits, the sign bit is added, and the shift halves
                                                    // it toward zero. Example: 100 and 51 give 75; -3
                                                    // and 0 give -1 in the low 16 bits.
                                                    if (c.V0 == 0U) {
                                                        c.S4 = (uint)(c.S4 - 16);
                                                        c.V0 = p.ReadU16(c.S4);
                                                        c.S4 = (uint)(c.S4 + 8);
                                                        c.A3 = p.ReadU16(c.SP + 16);
                                                        c.V0 = (uint)(c.S6 + c.V0);
                                                        c.V0 = (uint)(c.V0 << 16);
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = (uint)(c.V0 >> 31);
                                                        c.V1 = (uint)(c.V1 + c.V0);
                                                        c.V0 = p.ReadU16(c.S4);
                                                        c.S6 = (uint)(c.V1 >> 1);
                                                        c.V0 = (uint)(c.A3 + c.V0);
                                                        c.V0 = (uint)(c.V0 << 16);
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = (uint)(c.V0 >> 31);
                                                        c.V1 = (uint)(c.V1 + c.V0);
                                                        c.V1 = (uint)(c.V1 >> 1);
                                                        p.WriteU16(c.SP + 16, (ushort)c.V1);
                                                    }
                                                    // The list head is 52 times the word at
                                                    // 2148073472+29688 plus 2148007936+28652, built as
                                                    // ((3v<<2)+v)<<2. Example: v = 3 gives 156.
                                                    c.V0 = (uint)(2148073472U);
                                                    c.V0 = p.ReadU32((uint)(c.V0 + 29688));
                                                    c.V1 = (uint)(c.V0 << 1);
                                                    c.V1 = (uint)(c.V1 + c.V0);
                                                    c.V1 = (uint)(c.V1 << 2);
                                                    c.V1 = (uint)(c.V1 + c.V0);
                                                    c.V1 = (uint)(c.V1 << 2);
                                                    c.V0 = (uint)(2148007936U);
                                                    c.V0 = (uint)(c.V0 + 28652);
                                                    c.S0 = (uint)(c.V1 + c.V0);
                                                    // A zero head skips the search; when no node has +50
                                                    // equal to 8, nothing is claimed.
                                                    if (c.S0 != 0U) {
                                                        do {
                                                            Interrupts.Poll(c, m);
                                                            // Nodes are linked by their first word; the first
                                                            // with +50 equal to 8 is claimed and the walk stops
                                                            // there. Its +14 halfword gets 409.
                                                            c.V1 = p.ReadU16((uint)(c.S0 + 50));
                                                            c.V0 = (uint)(8U);
                                                            if (c.V1 != c.V0) {
                                                                c.V0 = (uint)(409U);
                                                            } else {
                                                                c.V0 = (uint)(409U);
                                                                p.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
                                                                c.RA = (uint)(2149169264U);
                                                                // x0 = S6 + (rand & 7) - 13, so x0 lies from S6-13
                                                                // to S6-6; +8 and +32 get x0-3, +20 and +44 get
                                                                // x0+29. Example: S6 = 100 and rand & 7 = 5 give x0
                                                                // = 92, fields 89 and 121.
                                                                Random_rchi(c, m);
                                                                c.V0 = (uint)(c.V0 & 7);
                                                                c.V0 = (uint)(c.V0 - 13);
                                                                c.V0 = (uint)(c.S6 + c.V0);
                                                                c.V1 = (uint)(c.V0 - 3);
                                                                c.V0 = (uint)(c.V0 + 29);
                                                                p.WriteU16((uint)(c.S0 + 32), (ushort)c.V1);
                                                                p.WriteU16((uint)(c.S0 + 8), (ushort)c.V1);
                                                                p.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                                                                p.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                                                                c.RA = (uint)(2149169304U);
                                                                // y0 = SP+16 + (rand & 7) - 10; +10 and +22 get
                                                                // y0-3, +34 and +46 get y0+29, and the +19 byte, the
                                                                // step counter of the final pass, starts at 0.
                                                                Random_rchi(c, m);
                                                                c.V0 = (uint)(c.V0 & 7);
                                                                c.A3 = p.ReadU16(c.SP + 16);
                                                                c.V0 = (uint)(c.V0 - 10);
                                                                p.WriteU8((uint)(c.S0 + 19), (byte)0);
                                                                c.V0 = (uint)(c.A3 + c.V0);
                                                                c.V1 = (uint)(c.V0 - 3);
                                                                c.V0 = (uint)(c.V0 + 29);
                                                                p.WriteU16((uint)(c.S0 + 22), (ushort)c.V1);
                                                                p.WriteU16((uint)(c.S0 + 10), (ushort)c.V1);
                                                                p.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
                                                                p.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
                                                                // +38 gets the larger of the matched record's +36
                                                                // and own +36, plus one. Example: 7 and 4 give 8.
                                                                c.V1 = p.ReadU16((uint)(c.FP + 36));
                                                                c.V0 = p.ReadU16((uint)(c.S7 - 26));
                                                                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                                if (c.V0 != 0U) {
                                                                    c.V0 = p.ReadU16((uint)(c.FP + 36));
                                                                    c.V0 = (uint)(c.V0 + 1);
                                                                } else {
                                                                    c.V0 = p.ReadU16((uint)(c.S7 - 26));
                                                                    c.V0 = (uint)(c.V0 + 1);
                                                                }
                                                                p.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
                                                                c.V0 = (uint)(2U);
                                                                // Setting +50 to 2 hands the node to the final pass,
                                                                // which sets it back to 8 after seven steps.
                                                                p.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                                                                break;
                                                            }
                                                            c.S0 = p.ReadU32(c.S0);
                                                        } while (c.S0 != 0U);
                                                    }
                                                    // When the matched record's +64 is nonzero and S3
                                                    // +62 is not 32767, the routine stored at
                                                    // 2147745792-14296 runs with A0 = the current record
                                                    // and A1 = FP, and its result becomes S5, the value
                                                    // applied below.
                                                    c.V0 = (uint)(short)p.ReadU16((uint)(c.FP + 64));
                                                    if (c.V0 == 0U) {
                                                        c.A3 = (uint)(32767U);
                                                    } else {
                                                        c.A3 = (uint)(32767U);
                                                        // A +62 of 32767 in S3 skips the call and leaves S5
                                                        // at 0.
                                                        c.V0 = (uint)(short)p.ReadU16((uint)(c.S3 + 62));
                                                        if (c.V0 == c.A3) {
                                                            c.S5 = (uint)(0U);
                                                            goto block_15;
                                                        }
                                                        c.S5 = (uint)(0U);
                                                        c.A0 = p.ReadU32(c.SP + 40);
                                                        c.V0 = (uint)(2147745792U);
                                                        c.V0 = p.ReadU32((uint)(c.V0 - 14296));
                                                        c.A1 = (uint)(c.FP);
                                                        c.RA = (uint)(2149169484U);
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = (uint)(c.V0);
                                                        // A matched record whose +60 equals 4 forces S5 to
                                                        // 0.
                                                        c.V1 = p.ReadU16((uint)(c.FP + 60));
                                                        c.V0 = (uint)(4U);
                                                        if (c.V1 == c.V0) {
                                                            c.S5 = (uint)(0U);
                                                        }
                                                        // Under bit 2 of the byte at 2148073472+31087, with
                                                        // S3 +52 lacking bit 67108864 and S5 nonzero, a
                                                        // record is allocated from 2148007936-10152, passed
                                                        // to DestroyEntity_rchi, then given +38 = 4, the
                                                        // fixed word 2149187584-16064 at +40, +2 = S6, +6 =
                                                        // SP+16 and +48 = S5.
                                                        c.V0 = (uint)(2148073472U);
                                                        c.V0 = p.ReadU8((uint)(c.V0 + 31087));
                                                        c.V0 = (uint)(c.V0 & 2);
                                                        if (c.V0 == 0U) {
                                                            c.V1 = (uint)(67108864U);
                                                            goto block_15;
                                                        }
                                                        c.V1 = (uint)(67108864U);
                                                        c.V0 = p.ReadU32((uint)(c.S3 + 52));
                                                        c.V0 = (uint)(c.V0 & c.V1);
                                                        if (c.V0 != 0U) {
                                                            c.V0 = (uint)(c.S5 & 65535);
                                                            goto block_15;
                                                        }
                                                        c.V0 = (uint)(c.S5 & 65535);
                                                        if (c.V0 == 0U) {
                                                            c.V1 = (uint)(c.S5 & 65535);
                                                            goto block_16;
                                                        }
                                                        c.V1 = (uint)(c.S5 & 65535);
                                                        c.A0 = (uint)(2148007936U);
                                                        c.A0 = (uint)(c.A0 - 10152);
                                                        c.A1 = (uint)(c.A0 + 6016);
                                                        c.RA = (uint)(2149169576U);
                                                        RCHI_AllocEntity(c, m);
                                                        c.S1 = (uint)(c.V0);
                                                        if (c.S1 == 0U) {
                                                            c.V1 = (uint)(c.S5 & 65535);
                                                            goto block_16;
                                                        }
                                                        c.V1 = (uint)(c.S5 & 65535);
                                                        c.A0 = (uint)(c.S1);
                                                        c.RA = (uint)(2149169596U);
                                                        DestroyEntity_rchi(c, m);
                                                        c.V0 = (uint)(4U);
                                                        p.WriteU16((uint)(c.S1 + 38), (ushort)c.V0);
                                                        c.V0 = (uint)(2149187584U);
                                                        c.V0 = (uint)(c.V0 - 16064);
                                                        p.WriteU32((uint)(c.S1 + 40), c.V0);
                                                        p.WriteU16((uint)(c.S1 + 2), (ushort)c.S6);
                                                        c.A3 = p.ReadU16(c.SP + 16);
                                                        p.WriteU16((uint)(c.S1 + 48), (ushort)c.S5);
                                                        p.WriteU16((uint)(c.S1 + 6), (ushort)c.A3);
                                                        goto block_15;
                                                    }
                                                    c.S5 = (uint)(0U);
                                                }
                                            block_15:
                                                c.V1 = (uint)(c.S5 & 65535);
                                            block_16:
                                                c.V0 = (uint)(49152U);
                                                if (c.V1 == c.V0) {
                                                    c.V0 = (uint)(c.S5 & 32768);
                                                } else {
                                                    // Any other S5 with bit 32768 sets SP+48 to 9 and
                                                    // goes on to the additive branch.
                                                    c.V0 = (uint)(c.S5 & 32768);
                                                    if (c.V0 == 0U) {
                                                        c.A3 = (uint)(9U);
                                                    } else {
                                                        c.A3 = (uint)(9U);
                                                        p.WriteU8(c.SP + 48, (byte)c.A3);
                                                        goto block_18;
                                                    }
                                                    // Otherwise the matched record's +66 picks SP+48:
                                                    // its bits above bit 5 are tested against ten
                                                    // halfword masks at 2149056512+3196, and the first
                                                    // index i that shares a bit stores the byte at
                                                    // 2149056512+3216+i; with no overlap SP+48 stays 0.
                                                    // Example: if only mask 2 overlaps, the byte at
                                                    // +3218 is used.
                                                    c.S2 = p.ReadU16((uint)(c.FP + 66));
                                                    c.V0 = (uint)(c.S2 & 65472);
                                                    if (c.V0 == 0U) {
                                                        c.S0 = (uint)(0U);
                                                        goto block_18;
                                                    }
                                                    c.S0 = (uint)(0U);
                                                    c.A0 = (uint)(2149056512U);
                                                    c.A0 = (uint)(c.A0 + 3196);
                                                    c.V1 = (uint)(c.S0 & 65535);
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = (uint)(c.V1 << 1);
                                                        c.V0 = (uint)(c.V0 + c.A0);
                                                        c.V0 = p.ReadU16(c.V0);
                                                        c.V0 = (uint)(c.S2 & c.V0);
                                                        if (c.V0 != 0U) {
                                                            c.S0 = (uint)(c.S0 + 1);
                                                            goto block_17;
                                                        }
                                                        c.S0 = (uint)(c.S0 + 1);
                                                        c.V0 = (uint)(c.S0 & 65535);
                                                        c.V0 = (uint)(c.V0 < 10U ? 1 : 0);
                                                        if (c.V0 == 0U) break;
                                                        c.V1 = (uint)(c.S0 & 65535);
                                                    }
                                                    c.V1 = (uint)(c.S0 & 65535);
                                                    c.V0 = (uint)(c.S5 & 65535);
                                                    goto block_19;
                                                block_17:
                                                    c.At = (uint)(2149056512U);
                                                    c.At = (uint)(c.At + c.V1);
                                                    c.V1 = p.ReadU8((uint)(c.At + 3216));
                                                    p.WriteU8(c.SP + 48, (byte)c.V1);
                                                    goto block_18;
                                                }
                                                c.V0 = p.ReadU8((uint)(c.S3 + 72));
                                                c.S5 = (uint)(0U);
                                                c.V0 = (uint)(c.V0 | 32);
                                                p.WriteU8((uint)(c.S3 + 72), (byte)c.V0);
                                            block_18:
                                                c.V0 = (uint)(c.S5 & 65535);
                                            block_19:
                                                if (c.V0 == 0U) {
                                                    c.V0 = (uint)(c.S5 & 32768);
                                                    goto block_26;
                                                }
                                                // With bit 32768 the low 14 bits are added to S3 +62
                                                // and the sum is capped by the halfword at +4 of
                                                // S3's 40-byte table entry. Example: +62 = 40 and S5
                                                // = 32768+25 give 65; a cap of 50 makes it 50.
                                                c.V0 = (uint)(c.S5 & 32768);
                                                if (c.V0 == 0U) {
                                                    c.V0 = (uint)(c.S5 & 16383);
                                                } else {
                                                    c.V0 = (uint)(c.S5 & 16383);
                                                    c.V1 = p.ReadU16((uint)(c.S3 + 62));
                                                    c.A0 = p.ReadU16((uint)(c.S3 + 58));
                                                    c.V1 = (uint)(c.V1 + c.V0);
                                                    c.V0 = (uint)(c.A0 << 2);
                                                    c.V0 = (uint)(c.V0 + c.A0);
                                                    c.V0 = (uint)(c.V0 << 3);
                                                    p.WriteU16((uint)(c.S3 + 62), (ushort)c.V1);
                                                    c.A0 = (uint)(2147745792U);
                                                    c.A0 = p.ReadU32((uint)(c.A0 - 14328));
                                                    c.V1 = (uint)(c.V1 << 16);
                                                    c.V0 = (uint)(c.V0 + c.A0);
                                                    c.S2 = p.ReadU16((uint)(c.V0 + 4));
                                                    c.V1 = (uint)((int)c.V1 >> 16);
                                                    c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                    if (c.V1 == 0U) goto block_21;
                                                    p.WriteU16((uint)(c.S3 + 62), (ushort)c.S2);
                                                    goto block_21;
                                                }
                                                // Otherwise, when S3 +52 has bit 16, the
                                                // 2147745792-14372 routine is called with 1797 if
                                                // the word at 2147745792-13920 is nonzero, else 1582
                                                // if the matched record's +106 has bit 128, else
                                                // 1656.
                                                c.V0 = p.ReadU32((uint)(c.S3 + 52));
                                                c.V0 = (uint)(c.V0 & 16);
                                                if (c.V0 == 0U) {
                                                    c.S5 = (uint)(c.S5 & 16383);
                                                } else {
                                                    c.S5 = (uint)(c.S5 & 16383);
                                                    c.V0 = (uint)(2147745792U);
                                                    c.V0 = p.ReadU32((uint)(c.V0 - 13920));
                                                    if (c.V0 == 0U) {
                                                        c.A0 = (uint)(1797U);
                                                    } else {
                                                        c.A0 = (uint)(1797U);
                                                        c.V0 = (uint)(2147745792U);
                                                        c.V0 = p.ReadU32((uint)(c.V0 - 14372));
                                                        goto block_20;
                                                    }
                                                    c.V0 = p.ReadU16((uint)(c.FP + 106));
                                                    c.V0 = (uint)(c.V0 & 128);
                                                    if (c.V0 == 0U) {
                                                        c.A0 = (uint)(1582U);
                                                    } else {
                                                        c.A0 = (uint)(1582U);
                                                        c.V0 = (uint)(2147745792U);
                                                        c.V0 = p.ReadU32((uint)(c.V0 - 14372));
                                                        goto block_20;
                                                    }
                                                    c.V0 = (uint)(2147745792U);
                                                    c.V0 = p.ReadU32((uint)(c.V0 - 14372));
                                                    c.A0 = (uint)(1656U);
                                                block_20:
                                                    c.RA = (uint)(2149169996U);
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                                // Unless +62 is 32766, it is reduced by S5 after
                                                // ORing S3 +72 with 3 when +62 < 2*S5, with 2 when
                                                // +62 < 4*S5, else with 1. Example: S5 = 10 and +62
                                                // = 15 give 3 and 5 left; 30 gives 2 and 20; 50
                                                // gives 1 and 40.
                                                c.V1 = (uint)(short)p.ReadU16((uint)(c.S3 + 62));
                                                c.V0 = (uint)(32766U);
                                                if (c.V1 == c.V0) {
                                                    c.A0 = (uint)(c.S5 & 65535);
                                                } else {
                                                    c.A0 = (uint)(c.S5 & 65535);
                                                    c.V0 = (uint)(c.A0 << 1);
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0U) {
                                                        c.V0 = p.ReadU8((uint)(c.S3 + 72));
                                                        c.V0 = (uint)(c.V0 | 3);
                                                    } else {
                                                        c.V0 = (uint)(c.A0 << 2);
                                                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V0 != 0U) {
                                                            c.V0 = p.ReadU8((uint)(c.S3 + 72));
                                                            c.V0 = (uint)(c.V0 | 2);
                                                        } else {
                                                            c.V0 = p.ReadU8((uint)(c.S3 + 72));
                                                            c.V0 = (uint)(c.V0 | 1);
                                                        }
                                                    }
                                                    p.WriteU8((uint)(c.S3 + 72), (byte)c.V0);
                                                    c.V0 = p.ReadU16((uint)(c.S3 + 62));
                                                    c.V0 = (uint)(c.V0 - c.S5);
                                                    p.WriteU16((uint)(c.S3 + 62), (ushort)c.V0);
                                                }
                                                // When the matched record's +66 has bit 64 and S3
                                                // +60 has bit 16, a record from 2148007936-22184 is
                                                // passed to the 2149176032 routine with A0 = 13.
                                                c.V0 = p.ReadU16((uint)(c.FP + 66));
                                                c.V0 = (uint)(c.V0 & 64);
                                                if (c.V0 != 0U) {
                                                    c.V0 = p.ReadU16((uint)(c.S3 + 60));
                                                    c.V0 = (uint)(c.V0 & 16);
                                                    if (c.V0 != 0U) {
                                                        c.A0 = (uint)(2148007936U);
                                                        c.A0 = (uint)(c.A0 - 22184);
                                                        c.A1 = (uint)(c.A0 + 6016);
                                                        c.RA = (uint)(2149170156U);
                                                        RCHI_AllocEntity(c, m);
                                                        c.S1 = (uint)(c.V0);
                                                        if (c.S1 == 0U) {
                                                            c.A0 = (uint)(13U);
                                                        } else {
                                                            c.A0 = (uint)(13U);
                                                            c.A1 = p.ReadU32(c.SP + 40);
                                                            c.A2 = (uint)(c.S1);
                                                            c.RA = (uint)(2149170180U);
                                                            Dispatcher.Call(c, m, 2149176032U);
                                                            // The new record gets +48 = 1 when own +2 is
                                                            // signed-below S6, then +2 = S6, +6 = SP+16 and +36
                                                            // = 192.
                                                            c.V0 = (uint)(c.S6 << 16);
                                                            c.V1 = (uint)(short)p.ReadU16((uint)(c.S7 - 60));
                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                            if (c.V1 == 0U) {
                                                                c.V0 = (uint)(1U);
                                                            } else {
                                                                c.V0 = (uint)(1U);
                                                                p.WriteU16((uint)(c.S1 + 48), (ushort)c.V0);
                                                            }
                                                            p.WriteU16((uint)(c.S1 + 2), (ushort)c.S6);
                                                            c.A3 = p.ReadU16(c.SP + 16);
                                                            c.V0 = (uint)(192U);
                                                            p.WriteU16((uint)(c.S1 + 6), (ushort)c.A3);
                                                            p.WriteU16((uint)(c.S1 + 36), (ushort)c.V0);
                                                        }
                                                    }
                                                }
                                            block_21:
                                                c.V0 = (uint)(short)p.ReadU16((uint)(c.S3 + 62));
                                                if ((int)c.V0 <= 0) {
                                                    c.S1 = (uint)(c.S3);
                                                } else {
                                                    c.S1 = (uint)(c.S3);
                                                    // Walks S3's ring through the +96 word. In each
                                                    // record the countdown byte selected by the matched
                                                    // record's +58 gets the matched record's +73 byte,
                                                    // plus one when the record lies above S3 in memory.
                                                    // Example: +73 = 20 gives 20 in S3 and 21 in a later
                                                    // chained record.
                                                    c.A1 = p.ReadU16((uint)(c.FP + 58));
                                                    c.A2 = (uint)(4194304U);
                                                    c.V1 = (uint)(c.S1 + c.A1);
                                                    while (true) {
                                                        Interrupts.Poll(c, m);
                                                        c.A0 = p.ReadU8((uint)(c.FP + 73));
                                                        c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                        if (c.V0 == 0U) {
                                                            p.WriteU8((uint)(c.V1 + 109), (byte)c.A0);
                                                        } else {
                                                            p.WriteU8((uint)(c.V1 + 109), (byte)c.A0);
                                                            c.V0 = (uint)(c.A0 + 1);
                                                            p.WriteU8((uint)(c.V1 + 109), (byte)c.V0);
                                                        }
                                                        // Unless own +52 has bit 4194304, each chained
                                                        // record's +88 halfword is copied from the matched
                                                        // record.
                                                        c.V0 = p.ReadU32((uint)(c.S7 - 10));
                                                        c.V0 = (uint)(c.V0 & c.A2);
                                                        if (c.V0 == 0U) {
                                                            c.V0 = p.ReadU16((uint)(c.FP + 88));
                                                            p.WriteU16((uint)(c.S1 + 88), (ushort)c.V0);
                                                        }
                                                        // A zero +106 is reloaded from +22 only when the low
                                                        // four bits of +52 are clear; the next step sets
                                                        // those bits.
                                                        c.V0 = p.ReadU16((uint)(c.S1 + 106));
                                                        if (c.V0 == 0U) {
                                                            c.V0 = p.ReadU32((uint)(c.S1 + 52));
                                                            c.V0 = (uint)(c.V0 & 15);
                                                            if (c.V0 == 0U) {
                                                                c.V0 = p.ReadU16((uint)(c.S1 + 22));
                                                                p.WriteU16((uint)(c.S1 + 106), (ushort)c.V0);
                                                            }
                                                        }
                                                        // Every chained record gets the low four bits of +52
                                                        // set and +73 = SP+48.
                                                        c.V0 = p.ReadU32((uint)(c.S1 + 52));
                                                        c.A3 = p.ReadU8(c.SP + 48);
                                                        c.V0 = (uint)(c.V0 | 15);
                                                        p.WriteU8((uint)(c.S1 + 73), (byte)c.A3);
                                                        p.WriteU32((uint)(c.S1 + 52), c.V0);
                                                        // A zero link ends the walk through block_28;
                                                        // returning to S3 ends it after S7 is advanced here,
                                                        // since block_29 does not advance S7.
                                                        c.S1 = p.ReadU32((uint)(c.S1 + 96));
                                                        if (c.S1 == 0U) goto block_28;
                                                        if (c.S1 == c.S3) break;
                                                        c.V1 = (uint)(c.S1 + c.A1);
                                                    }
                                                    c.V1 = (uint)(c.S1 + c.A1);
                                                    c.S7 = (uint)(c.S7 + 188);
                                                    goto block_29;
                                                }
                                            }
                                        block_22:
                                            c.A0 = (uint)(c.S3);
                                            c.RA = (uint)(2149170420U);
                                            RCHI_PreventEntityFromRespawning(c, m);
                                            // S6 is reused as S3's table entry address: the base
                                            // stored at 2147745792-14328 plus 40 times S3 +58.
                                            // Unless S3 +72 has bit 128, the routine stored at
                                            // 2147745792-14264 runs with A0 = entry +24 and A1 =
                                            // entry +22.
                                            c.V0 = p.ReadU16((uint)(c.S3 + 58));
                                            c.A0 = (uint)(2147745792U);
                                            c.A0 = p.ReadU32((uint)(c.A0 - 14328));
                                            c.V1 = (uint)(c.V0 << 2);
                                            c.V1 = (uint)(c.V1 + c.V0);
                                            c.V1 = (uint)(c.V1 << 3);
                                            c.V0 = p.ReadU8((uint)(c.S3 + 72));
                                            c.V0 = (uint)(c.V0 & 128);
                                            if (c.V0 != 0U) {
                                                c.S6 = (uint)(c.V1 + c.A0);
                                            } else {
                                                c.S6 = (uint)(c.V1 + c.A0);
                                                c.A0 = p.ReadU16((uint)(c.S6 + 24));
                                                c.A1 = p.ReadU16((uint)(c.S6 + 22));
                                                c.V0 = (uint)(2147745792U);
                                                c.V0 = p.ReadU32((uint)(c.V0 - 14264));
                                                c.RA = (uint)(2149170492U);
                                                Dispatcher.Call(c, m, c.V0);
                                                // With S3 +52 bit 4096, the word at 2148073472+31732
                                                // increments only while at most 999998 (983040 |
                                                // 16958), so it stops at 999999.
                                                c.V0 = p.ReadU32((uint)(c.S3 + 52));
                                                c.V0 = (uint)(c.V0 & 4096);
                                                if (c.V0 == 0U) {
                                                    c.V0 = (uint)(983040U);
                                                } else {
                                                    c.V0 = (uint)(983040U);
                                                    c.A0 = (uint)(2148073472U);
                                                    c.A0 = (uint)(c.A0 + 31732);
                                                    c.V1 = p.ReadU32(c.A0);
                                                    c.V0 = (uint)(c.V0 | 16958);
                                                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                    if (c.V0 != 0U) {
                                                        c.V0 = (uint)(c.V1 + 1);
                                                    } else {
                                                        c.V0 = (uint)(c.V1 + 1);
                                                        p.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            // Bits 10 and 11 of the +52 halfword give an index
                                            // 1..3 into bytes at 2149056512+3176; that byte goes
                                            // to the routine stored at 2147745792-14216, and a
                                            // record is spawned only when rand & 255 is
                                            // signed-below its result. Example: a result of 64
                                            // accepts 64 of the 256 values.
                                            c.V0 = p.ReadU16((uint)(c.S3 + 52));
                                            c.S0 = (uint)(c.V0 & 3072);
                                            if (c.S0 == 0U) {
                                                c.S1 = (uint)(c.S3);
                                            } else {
                                                c.S1 = (uint)(c.S3);
                                                c.RA = (uint)(2149170572U);
                                                SoTN_main.rand(c, m);
                                                c.V1 = (uint)(c.S0 >> 10);
                                                c.At = (uint)(2149056512U);
                                                c.At = (uint)(c.At + c.V1);
                                                c.A0 = p.ReadU8((uint)(c.At + 3176));
                                                c.V1 = (uint)(2147745792U);
                                                c.V1 = p.ReadU32((uint)(c.V1 - 14216));
                                                c.S0 = (uint)(c.V0 & 255);
                                                c.RA = (uint)(2149170608U);
                                                Dispatcher.Call(c, m, c.V1);
                                                c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                                if (c.S0 == 0U) {
                                                    c.S1 = (uint)(c.S3);
                                                } else {
                                                    c.S1 = (uint)(c.S3);
                                                    c.A0 = (uint)(2148007936U);
                                                    c.A0 = (uint)(c.A0 - 22184);
                                                    c.A1 = (uint)(c.A0 + 6016);
                                                    c.RA = (uint)(2149170636U);
                                                    RCHI_AllocEntity(c, m);
                                                    c.S1 = (uint)(c.V0);
                                                    // A zero allocation skips the fill but the ring walk
                                                    // still runs.
                                                    if (c.S1 == 0U) {
                                                        c.S5 = (uint)(0U);
                                                    } else {
                                                        c.S5 = (uint)(0U);
                                                        // When SP+24 is 5, rand & 4095 picks from halfword
                                                        // pairs at 2149056512+3292: the scan moves four
                                                        // bytes while the first halfword is below the value,
                                                        // then S2 takes the second halfword of the first
                                                        // pair that is not. Example: pairs (100, a) and
                                                        // (300, b) with value 150 pick b.
                                                        c.V1 = p.ReadU16(c.SP + 24);
                                                        c.V0 = (uint)(5U);
                                                        if (c.V1 == c.V0) {
                                                            c.S0 = (uint)(2149056512U);
                                                            c.S0 = (uint)(c.S0 + 3292);
                                                            c.RA = (uint)(2149170680U);
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = (uint)(c.V0 & 4095);
                                                            while (true) {
                                                                Interrupts.Poll(c, m);
                                                                c.V0 = p.ReadU16(c.S0);
                                                                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                                if (c.V0 == 0U) {
                                                                    c.S0 = (uint)(c.S0 + 2);
                                                                    break;
                                                                }
                                                                c.S0 = (uint)(c.S0 + 2);
                                                                c.S0 = (uint)(c.S0 + 2);
                                                            }
                                                        } else {
                                                            // Otherwise the routine stored at 2147745792-14212
                                                            // gets the entry in A0; result bit 64 takes entry
                                                            // +26, bit 32 takes entry +28, and neither uses the
                                                            // result as an index into halfwords at
                                                            // 2149056512+3228.
                                                            c.V0 = (uint)(2147745792U);
                                                            c.V0 = p.ReadU32((uint)(c.V0 - 14212));
                                                            c.A0 = (uint)(c.S6);
                                                            c.RA = (uint)(2149170732U);
                                                            Dispatcher.Call(c, m, c.V0);
                                                            c.V1 = (uint)(c.V0);
                                                            c.V0 = (uint)(c.V1 & 64);
                                                            if (c.V0 == 0U) {
                                                                c.S2 = (uint)(c.V1);
                                                            } else {
                                                                c.S2 = (uint)(c.V1);
                                                                // Under bit 64, S5 also takes the 2376-table value
                                                                // for S3 +58, except when +26 is 371 and the word at
                                                                // 2147745792-16928 is zero, which replaces S2 with
                                                                // 362 and leaves S5 at 0.
                                                                c.S2 = p.ReadU16((uint)(c.S6 + 26));
                                                                c.V0 = (uint)(371U);
                                                                c.V1 = (uint)(c.S2 & 65535);
                                                                if (c.V1 == c.V0) {
                                                                    c.V0 = (uint)(2147745792U);
                                                                    c.V0 = p.ReadU32((uint)(c.V0 - 16928));
                                                                    if (c.V0 == 0U) {
                                                                        c.S2 = (uint)(362U);
                                                                        goto block_24;
                                                                    }
                                                                }
                                                                c.V0 = p.ReadU16((uint)(c.S3 + 58));
                                                                c.V0 = (uint)(c.V0 << 1);
                                                                c.At = (uint)(2149056512U);
                                                                c.At = (uint)(c.At + c.V0);
                                                                c.S5 = p.ReadU16((uint)(c.At + 2376));
                                                                c.V0 = (uint)(c.S2 & 65535);
                                                                goto block_25;
                                                            }
                                                            c.V0 = (uint)(c.V1 & 32);
                                                            if (c.V0 == 0U) {
                                                                c.V0 = (uint)(c.S2 & 65535);
                                                                goto block_23;
                                                            }
                                                            c.V0 = (uint)(c.S2 & 65535);
                                                            c.S2 = p.ReadU16((uint)(c.S6 + 28));
                                                            c.V0 = (uint)(c.S2 & 65535);
                                                            goto block_25;
                                                        }
                                                        c.S2 = p.ReadU16(c.S0);
                                                        c.V0 = (uint)(c.S2 & 65535);
                                                        goto block_25;
                                                    block_23:
                                                        c.V0 = (uint)(c.V0 << 1);
                                                        c.At = (uint)(2149056512U);
                                                        c.At = (uint)(c.At + c.V0);
                                                        c.S2 = p.ReadU16((uint)(c.At + 3228));
                                                    block_24:
                                                        c.V0 = (uint)(c.S2 & 65535);
                                                    block_25:
                                                        c.V0 = (uint)(c.V0 < 128U ? 1 : 0);
                                                        if (c.V0 != 0U) {
                                                            c.A0 = (uint)(3U);
                                                        } else {
                                                            c.A0 = (uint)(3U);
                                                            c.S2 = (uint)(c.S2 - 128);
                                                            c.A0 = (uint)(10U);
                                                        }
                                                        // The 2149176032 routine gets A0, the current record
                                                        // and the new record; the new record then gets +148
                                                        // = S5, +48 = S2 and at +12 the fixed word
                                                        // 4294705152 | 32768.
                                                        c.A1 = p.ReadU32(c.SP + 40);
                                                        c.A2 = (uint)(c.S1);
                                                        c.RA = (uint)(2149170920U);
                                                        Dispatcher.Call(c, m, 2149176032U);
                                                        c.V1 = (uint)(4294705152U);
                                                        c.V1 = (uint)(c.V1 | 32768);
                                                        c.V0 = (uint)(c.S5 & 65535);
                                                        p.WriteU32((uint)(c.S1 + 148), c.V0);
                                                        p.WriteU16((uint)(c.S1 + 48), (ushort)c.S2);
                                                        p.WriteU32((uint)(c.S1 + 12), c.V1);
                                                    }
                                                    c.S1 = (uint)(c.S3);
                                                }
                                            }
                                            // Walks S3's ring again: each +52 word is ORed with
                                            // 1048576|49408 and ANDed with 3758030848|65535, a
                                            // zero +106 is reloaded from +22, then the low four
                                            // bits are set and +73 takes SP+48. A zero link goes
                                            // to block_28; a return to S3 advances S7 here.
                                            c.A1 = (uint)(1048576U);
                                            c.A1 = (uint)(c.A1 | 49408);
                                            c.A0 = (uint)(3758030848U);
                                            c.A0 = (uint)(c.A0 | 65535);
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V0 = p.ReadU32((uint)(c.S1 + 52));
                                                c.V1 = p.ReadU16((uint)(c.S1 + 106));
                                                c.V0 = (uint)(c.V0 | c.A1);
                                                c.V0 = (uint)(c.V0 & c.A0);
                                                if (c.V1 != 0U) {
                                                    p.WriteU32((uint)(c.S1 + 52), c.V0);
                                                } else {
                                                    p.WriteU32((uint)(c.S1 + 52), c.V0);
                                                    c.V0 = p.ReadU16((uint)(c.S1 + 22));
                                                    p.WriteU16((uint)(c.S1 + 106), (ushort)c.V0);
                                                }
                                                c.V0 = p.ReadU32((uint)(c.S1 + 52));
                                                c.A3 = p.ReadU8(c.SP + 48);
                                                c.V0 = (uint)(c.V0 | 15);
                                                p.WriteU8((uint)(c.S1 + 73), (byte)c.A3);
                                                p.WriteU32((uint)(c.S1 + 52), c.V0);
                                                c.S1 = p.ReadU32((uint)(c.S1 + 96));
                                                if (c.S1 == 0U) goto block_28;
                                            } while (c.S1 != c.S3);
                                            c.S7 = (uint)(c.S7 + 188);
                                            goto block_29;
                                        block_26:
                                            c.V1 = p.ReadU8((uint)(c.S3 + 72));
                                            c.V0 = (uint)(c.V1 & 15);
                                            if (c.V0 != 0U) {
                                                c.V0 = (uint)(c.V1 | 16);
                                            } else {
                                                c.V0 = (uint)(c.V1 | 16);
                                                p.WriteU8((uint)(c.S3 + 72), (byte)c.V0);
                                            }
                                            // With S3 +52 bit 16 and a nonzero matched +64, the
                                            // 1553 call runs.
                                            c.V0 = p.ReadU32((uint)(c.S3 + 52));
                                            c.V0 = (uint)(c.V0 & 16);
                                            if (c.V0 == 0U) {
                                                c.S1 = (uint)(c.S3);
                                            } else {
                                                c.S1 = (uint)(c.S3);
                                                c.V0 = (uint)(short)p.ReadU16((uint)(c.FP + 64));
                                                if (c.V0 != 0U) {
                                                    c.V0 = (uint)(2147745792U);
                                                    c.V0 = p.ReadU32((uint)(c.V0 - 14372));
                                                    c.A0 = (uint)(1553U);
                                                    c.RA = (uint)(2149171132U);
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            // This ring walk refreshes the countdown byte as
                                            // before, skipping a record when own +62 is 32767 but
                                            // that record's +62 is not; it stops at a zero link or
                                            // back at S3.
                                            c.A1 = p.ReadU16((uint)(c.FP + 58));
                                            do {
                                                Interrupts.Poll(c, m);
                                                c.V1 = (uint)(short)p.ReadU16(c.S7);
                                                c.A3 = (uint)(32767U);
                                                if (c.V1 == c.A3) {
                                                    c.V0 = (uint)(short)p.ReadU16((uint)(c.S1 + 62));
                                                    if (c.V0 != c.V1) goto block_27;
                                                }
                                                c.V1 = (uint)(c.S1 + c.A1);
                                                c.A0 = p.ReadU8((uint)(c.FP + 73));
                                                c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                if (c.V0 == 0U) {
                                                    p.WriteU8((uint)(c.V1 + 109), (byte)c.A0);
                                                } else {
                                                    p.WriteU8((uint)(c.V1 + 109), (byte)c.A0);
                                                    c.V0 = (uint)(c.A0 + 1);
                                                    p.WriteU8((uint)(c.V1 + 109), (byte)c.V0);
                                                }
                                            block_27:
                                                c.S1 = p.ReadU32((uint)(c.S1 + 96));
                                            } while (c.S1 != 0U && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                block_28:
                    c.S7 = (uint)(c.S7 + 188);
                block_29:
                    c.A3 = p.ReadU32(c.SP + 40);
                    c.V0 = (uint)(2148007936U);
                    c.V0 = (uint)(c.V0 - 16168);
                    c.A3 = (uint)(c.A3 + 188);
                    c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                    if (c.V0 == 0U) break;
                    p.WriteU32(c.SP + 40, c.A3);
                }
                p.WriteU32(c.SP + 40, c.A3);
            }
            // Same list head as the spawn step: 52 times the word at 2148073472+29688 plus
            // 2148007936+28652.
            c.V0 = (uint)(2148073472U);
            c.V0 = p.ReadU32((uint)(c.V0 + 29688));
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V0 = (uint)(2148007936U);
            c.V0 = (uint)(c.V0 + 28652);
            c.S0 = (uint)(c.V1 + c.V0);
            if (c.S0 == 0U) {
                c.A1 = (uint)(8U);
            } else {
                c.A1 = (uint)(8U);
                do {
                    Interrupts.Poll(c, m);
                    // Every node whose +50 is not 8 advances one step: its +19 byte i indexes
                    // bytes at 2149056512+3180 and +3188, and each looked-up value v goes to two
                    // fields with v+32 to two more. Once i+1 reaches 7 the node's +50 becomes 8
                    // and +19 stays; otherwise +19 becomes i+1. Example: i = 6 uses +3186 and
                    // +3194, then sets +50 to 8.
                    c.V0 = p.ReadU16((uint)(c.S0 + 50));
                    if (c.V0 != c.A1) {
                        c.A3 = p.ReadU8((uint)(c.S0 + 19));
                        // SP+48 now serves as byte scratch for the step counter; the result byte
                        // it held is not read after the record loop.
                        p.WriteU8(c.SP + 48, (byte)c.A3);
                        c.A0 = p.ReadU8(c.SP + 48);
                        c.At = (uint)(2149056512U);
                        c.At = (uint)(c.At + c.A0);
                        c.V0 = p.ReadU8((uint)(c.At + 3180));
                        c.V1 = (uint)(c.V0 + 32);
                        p.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
                        p.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
                        p.WriteU8((uint)(c.S0 + 48), (byte)c.V1);
                        p.WriteU8((uint)(c.S0 + 24), (byte)c.V1);
                        c.At = (uint)(2149056512U);
                        c.At = (uint)(c.At + c.A0);
                        c.V0 = p.ReadU8((uint)(c.At + 3188));
                        c.A3 = (uint)(c.A3 + 1);
                        p.WriteU8(c.SP + 48, (byte)c.A3);
                        c.V1 = (uint)(c.V0 + 32);
                        p.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
                        p.WriteU8((uint)(c.S0 + 13), (byte)c.V0);
                        p.WriteU8((uint)(c.S0 + 49), (byte)c.V1);
                        p.WriteU8((uint)(c.S0 + 37), (byte)c.V1);
                        c.V0 = p.ReadU8(c.SP + 48);
                        c.V0 = (uint)(c.V0 < 7U ? 1 : 0);
                        if (c.V0 == 0U) {
                            p.WriteU16((uint)(c.S0 + 50), (ushort)c.A1);
                        } else {
                            c.A3 = p.ReadU8(c.SP + 48);
                            p.WriteU8((uint)(c.S0 + 19), (byte)c.A3);
                        }
                    }
                    // The walk ends only at a zero link; unlike the record rings it has no
                    // loop-back check.
                    c.S0 = p.ReadU32(c.S0);
                } while (c.S0 != 0U);
            }
            // RA, FP and S0..S7 are restored from the frame and its 96 bytes released, so callers
            // see their saved registers unchanged.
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
            c.SP = (uint)(c.SP + 96);
        }
    }


}
