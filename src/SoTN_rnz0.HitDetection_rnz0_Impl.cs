/*
 * Runs one pass of box-overlap tests over 188-byte records and applies what they find. A first
 * loop fills two fixed tables from 48 records: one flag word each, zero for records left out, and
 * one 16-byte entry of x, width, y and height. A second loop walks 128 records and counts down
 * per-source bytes in each. It tests each in-bounds record against table entries sharing one of
 * its flag bits 1 to 5, or against entry 0 for bit 0, then updates the hit target, spawns records
 * and marks every part of a chain linked at +96. A last loop advances nodes on a list the second
 * loop also uses.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz0 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void HitDetection_rnz0_Impl(CpuContext c, IMemory m)
    {
        // All memory access goes through PSMemory, so m must be that type; any other IMemory
        // implementation makes this explicit cast throw InvalidCastException.
        var psMem = (PSMemory)m;
        // Opens a 96-byte frame. SP+56 to SP+92 keep the ten registers (S0 to S7, FP, RA) that the
        // epilogue restores. SP+16, +24, +32, +40 and +48 are working slots for y, a 16-bit
        // scratch, width minus one, the current record pointer and the result byte. SP must come
        // back up by exactly 96 at the end.
        c.SP = (uint)(c.SP - 96);
        // A2 walks the table of 48 flag words starting at 528482304, one word per record. 48 words
        // fill exactly 192 bytes, which is why the box table in S4 begins at 528482304 | 192,
        // right after them.
        c.A2 = 528482304;
        psMem.WriteU32(c.SP + 72, c.S4);
        c.S4 = 528482304;
        c.S4 = (uint)(c.S4 | 192U);
        // First source record, 13272 bytes past 2147942400. With a 188-byte stride and the stop
        // before 2147942400 + 22296, the loop covers (22296 - 13272) / 188 = 48 records, one per
        // flag word and box entry.
        c.A3 = 2147942400;
        c.A3 = (uint)(c.A3 + 13272);
        // V0 is set to 1 just before the test, so the else branch holding the copy loop is the one
        // that runs.
        c.V0 = 1;
        psMem.WriteU32(c.SP + 92, c.RA);
        psMem.WriteU32(c.SP + 88, c.FP);
        psMem.WriteU32(c.SP + 84, c.S7);
        psMem.WriteU32(c.SP + 80, c.S6);
        psMem.WriteU32(c.SP + 76, c.S5);
        psMem.WriteU32(c.SP + 68, c.S3);
        psMem.WriteU32(c.SP + 64, c.S2);
        psMem.WriteU32(c.SP + 60, c.S1);
        psMem.WriteU32(c.SP + 56, c.S0);
        if (c.V0 == 0U)
        {
            psMem.WriteU32(c.SP + 40, c.A3);
        }
        else
        {
            // SP+40 is the loop's record pointer; each step reloads it, adds 188 and writes it
            // back only while records remain.
            psMem.WriteU32(c.SP + 40, c.A3);
            // A1 points 71 bytes into the record. The reads at A1 - 69, -65, -55, -53, -51, -11,
            // -1 and +0 are therefore record offsets +2, +6, +16, +18, +20, +60, +70 and +71.
            c.A1 = (uint)(c.A3 + 71);
            while (true)
            {
                Interrupts.Poll(c, m);
                // The u16 at +60 is the record's flag set. Zero leaves the record out: its table
                // word is written as 0 and the box cursor still moves past its 16-byte entry at
                // SkipHitbox.
                c.V0 = psMem.ReadU16(c.A1 - 11);
                if (c.V0 == 0U)
                {
                    psMem.WriteU32(c.A2 + 0, c.V0);
                }
                else
                {
                    // A nonzero flag set is copied into the table word before any other test. A
                    // record with bit 128 therefore keeps its flags in the table but gets no box,
                    // and the second loop treats such a word as a hit without any overlap test.
                    psMem.WriteU32(c.A2 + 0, c.V0);
                    c.V0 = (uint)(c.V0 & 128U);
                    if (c.V0 == 0U)
                    {
                        // x is the signed 16-bit value at +2. It is written first and then
                        // replaced by x minus the offset at +16 when the u16 at +20 is nonzero, or
                        // by x plus it when that u16 is zero. Example: x = 100 with offset 6 and
                        // +20 nonzero gives 94.
                        c.V1 = (uint)(short)psMem.ReadU16(c.A1 - 69);
                        psMem.WriteU32(c.S4 + 0, c.V1);
                        c.V0 = psMem.ReadU16(c.A1 - 51);
                        if (c.V0 != 0U)
                        {
                            c.V0 = (uint)(short)psMem.ReadU16(c.A1 - 55);
                            c.V0 = (uint)(c.V1 - c.V0);
                        }
                        else
                        {
                            c.V0 = (uint)(short)psMem.ReadU16(c.A1 - 55);
                            c.V0 = (uint)(c.V0 + c.V1);
                        }
                        psMem.WriteU32(c.S4 + 0, c.V0);
                        // y is the signed value at +6 plus the signed offset at +18, kept in S3
                        // until it is written into the box entry.
                        c.A0 = (uint)(short)psMem.ReadU16(c.A1 - 65);
                        c.V1 = (uint)(short)psMem.ReadU16(c.A1 - 53);
                        c.V0 = psMem.ReadU32(c.S4 + 0);
                        // Bounds test on x. Adding 32 and comparing unsigned against 321 accepts
                        // -32 through 288 in one compare. Example: x = -40 gives -8, which read as
                        // a uint is over four billion, so the record is left out.
                        c.V0 = (uint)(c.V0 + 32U);
                        c.V0 = (uint)((c.V0 < 321U) ? 1 : 0);
                        if (c.V0 == 0U)
                        {
                            c.S3 = (uint)(c.A0 + c.V1);
                        }
                        else
                        {
                            c.S3 = (uint)(c.A0 + c.V1);
                            // The same single compare for y, with 289, accepts -32 through 256.
                            c.V0 = (uint)(c.S3 + 32U);
                            c.V0 = (uint)((c.V0 < 289U) ? 1 : 0);
                            if (c.V0 != 0U)
                            {
                                // The width byte at +70 and the height byte at +71 must both be
                                // nonzero. A zero size, like an out-of-bounds position, drops to
                                // the zeroing write below.
                                c.V1 = psMem.ReadU8(c.A1 - 1);
                                if (c.V1 != 0U)
                                {
                                    c.V0 = psMem.ReadU8(c.A1 + 0);
                                    if (c.V0 != 0U) goto StoreHitbox;
                                }
                            }
                        }
                        // Every failed test lands here. The table word is zeroed so the second
                        // loop never matches this record, even though its flags were already
                        // written.
                        psMem.WriteU32(c.A2 + 0, 0);
                        goto SkipHitbox;

                    // The entry at S4 is four words: the computed x already at +0, then width, y
                    // and height at +4, +8 and +12. S4 ends 16 bytes further on, the same advance
                    // SkipHitbox makes.
                    StoreHitbox:
                        c.S4 = (uint)(c.S4 + 4);
                        psMem.WriteU32(c.S4 + 0, c.V1);
                        c.S4 = (uint)(c.S4 + 4);
                        psMem.WriteU32(c.S4 + 0, c.S3);
                        c.V0 = psMem.ReadU8(c.A1 + 0);
                        c.S4 = (uint)(c.S4 + 4);
                        psMem.WriteU32(c.S4 + 0, c.V0);
                        c.S4 = (uint)(c.S4 + 4);
                        goto NextHitbox;
                    }
                }

            // Records with no box still take 16 bytes, so box entry n always lines up with flag
            // word n.
            SkipHitbox:
                c.S4 = (uint)(c.S4 + 16);

            // Both table cursors advance with the record: A2 by one word, A1 and the record
            // pointer by 188.
            NextHitbox:
                c.A2 = (uint)(c.A2 + 4);
                c.A1 = (uint)(c.A1 + 188);
                c.A3 = psMem.ReadU32(c.SP + 40);
                c.V0 = 2147942400;
                c.V0 = (uint)(c.V0 + 22296);
                c.A3 = (uint)(c.A3 + 188);
                // Unsigned compare against the end address 2147942400 + 22296. The pointer is
                // stored back to SP+40 while records remain, and once more after the loop.
                c.V0 = (uint)((c.A3 < c.V0) ? 1 : 0);
                if (c.V0 == 0U) break;
                psMem.WriteU32(c.SP + 40, c.A3);
            }
            psMem.WriteU32(c.SP + 40, c.A3);
        }

        // The second range starts 25304 bytes past 2147942400 and ends before 2148007936 - 16168.
        // Since 2148007936 is 65536 above 2147942400, that is (49368 - 25304) / 188 = 128 records.
        c.A3 = 2147942400;
        c.A3 = (uint)(c.A3 + 25304);
        c.V0 = 1;
        if (c.V0 == 0U)
        {
            psMem.WriteU32(c.SP + 40, c.A3);
        }
        else
        {
            psMem.WriteU32(c.SP + 40, c.A3);
            // S7 points 62 bytes into the current record. So S7 - 60 is +2 (x), S7 - 56 is +6 (y),
            // S7 - 46 and S7 - 44 are the offsets at +16 and +18, S7 - 42 is +20, S7 - 10 is the
            // word at +52, S7 - 2 the flags at +60, S7 + 6 is +68, S7 + 8 and + 9 the width and
            // height bytes, and S7 + 30 the word at +92. S7 must move by 188 exactly once per
            // record.
            c.S7 = (uint)(c.A3 + 62);
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 keeps the record's +60 flags. Bit 0 selects the test against entry 0, bits 1
                // to 5 select which table words to match, and bits 3 and 5 choose values further
                // on. A zero flag set skips the countdown and every test for this record.
                c.S5 = psMem.ReadU16(c.S7 - 2);
                if (c.S5 != 0U)
                {
                    // A zero width or height byte, or bit 256 set in the word at +52, also skips
                    // this record entirely.
                    c.V0 = psMem.ReadU8(c.S7 + 8);
                    if (c.V0 != 0U)
                    {
                        c.V0 = psMem.ReadU8(c.S7 + 9);
                        if (c.V0 != 0U)
                        {
                            c.V0 = psMem.ReadU32(c.S7 - 10);
                            c.V0 = (uint)(c.V0 & 256U);
                            if (c.V0 != 0U)
                            {
                                c.S0 = 0;
                            }
                            else
                            {
                                c.S0 = 0;
                                // Counts down the eleven bytes at +109 through +119, one per
                                // source slot index, and stops each at zero. A source whose slot
                                // byte in this record is nonzero is not tested against it, so a
                                // value of n holds that source off for n more runs of this
                                // countdown.
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = psMem.ReadU32(c.SP + 40);
                                    // S0 is masked to 16 bits before use as the index, so the byte
                                    // address is record + index + 109. The loop ends once the
                                    // index reaches 11.
                                    c.V0 = (uint)(c.S0 & 65535U);
                                    c.V1 = c.A3 + c.V0;
                                    c.V0 = psMem.ReadU8(c.V1 + 109);
                                    if (c.V0 == 0U)
                                    {
                                        c.S0 = (uint)(c.S0 + 1);
                                    }
                                    else
                                    {
                                        c.S0 = (uint)(c.S0 + 1);
                                        c.V0 = psMem.ReadU8(c.V1 + 109);
                                        c.V0 = (uint)(c.V0 - 1);
                                        psMem.WriteU8(c.V1 + 109, (byte)c.V0);
                                    }
                                    c.V0 = (uint)(c.S0 & 65535U);
                                    c.V0 = (uint)((c.V0 < 11U) ? 1 : 0);
                                } while (c.V0 != 0U);
                                // x is computed as in the first loop but from unsigned halves: the
                                // +16 offset is subtracted when the u16 at +20 is nonzero and
                                // added otherwise. Only the low 16 bits matter afterwards.
                                c.V0 = psMem.ReadU16(c.S7 - 42);
                                c.S6 = psMem.ReadU16(c.S7 - 60);
                                if (c.V0 == 0U) goto OffsetRight;
                                c.V0 = psMem.ReadU16(c.S7 - 46);
                                c.V0 = (uint)(c.S6 - c.V0);
                                goto StoreX;

                            // MarkHit is entered from the source scan when a matching table word
                            // has bit 128, with A3 already 255. The result byte becomes 255 and
                            // +68 gets the low 7 bits of the source's u16 at +106, with no box
                            // compare.
                            MarkHit:
                                Interrupts.Poll(c, m);
                                c.V0 = psMem.ReadU16(c.FP + 106);
                                psMem.WriteU8(c.SP + 48, (byte)c.A3);
                                c.V0 = (uint)(c.V0 & 127U);
                                psMem.WriteU16(c.S7 + 6, (ushort)c.V0);
                                goto CheckPlayerHit;

                            OffsetRight:
                                c.V0 = psMem.ReadU16(c.S7 - 46);
                                c.V0 = (uint)(c.S6 + c.V0);

                            // Bounds test with 16-bit wrap: (x + 31) & 65535 below 319 accepts -31
                            // through 287. Example: x = 65505, which is -31, gives 65536 & 65535 =
                            // 0 and passes. x = 288 gives 319 and fails.
                            StoreX:
                                c.S6 = c.V0;
                                c.V0 = (uint)(c.S6 + 31);
                                c.V0 = (uint)(c.V0 & 65535U);
                                c.A0 = psMem.ReadU16(c.S7 - 56);
                                c.V1 = psMem.ReadU16(c.S7 - 44);
                                c.V0 = (uint)((c.V0 < 319U) ? 1 : 0);
                                c.A0 = (uint)(c.A0 + c.V1);
                                if (c.V0 == 0U)
                                {
                                    // y goes to SP+16 on both paths because the later steps reload
                                    // it from there. An out-of-range record goes straight to
                                    // NextEntity, with nothing changed beyond its countdown.
                                    psMem.WriteU16(c.SP + 16, (ushort)c.A0);
                                    goto NextEntity;
                                }
                                psMem.WriteU16(c.SP + 16, (ushort)c.A0);
                                // The same wrap test for y: (y + 31) & 65535 below 287 accepts -31
                                // through 255.
                                c.V0 = (uint)(c.A0 + 31U);
                                c.V0 = (uint)(c.V0 & 65535U);
                                c.V0 = (uint)((c.V0 < 287U) ? 1 : 0);
                                if (c.V0 == 0U)
                                {
                                    // S2 keeps flag bits 1 to 5 and is the mask tested against
                                    // each table word. A record with none of them set goes
                                    // directly to CheckPlayerHit.
                                    c.S2 = (uint)(c.S5 & 62U);
                                    goto NextEntity;
                                }
                                c.S2 = (uint)(c.S5 & 62U);
                                // The result byte at SP+48 starts at 0 for each tested record, and
                                // the later steps treat any nonzero value as a hit.
                                psMem.WriteU8(c.SP + 48, 0);
                                c.V0 = psMem.ReadU8(c.S7 + 9);
                                c.V1 = psMem.ReadU8(c.S7 + 8);
                                // Width and height bytes are reduced by one before they are added
                                // to the entry's raw width or height. The contact distance on each
                                // axis is therefore this record's size minus one plus the other's
                                // size. S3 holds the height term and SP+32 the width term.
                                c.S3 = (uint)(c.V0 - 1);
                                c.V1 = (uint)(c.V1 - 1);
                                if (c.S2 == 0U)
                                {
                                    psMem.WriteU32(c.SP + 32, c.V1);
                                }
                                else
                                {
                                    psMem.WriteU32(c.SP + 32, c.V1);
                                    // The source scan starts at table word 1, box entry 1
                                    // (528482304 | 208 is 192 + 16) and source record 1 (13272 +
                                    // 188 = 13460). Entry 0 is skipped here because only the bit-0
                                    // test uses it.
                                    c.A2 = 528482304;
                                    c.A2 = (uint)(c.A2 | 4U);
                                    c.S4 = 528482304;
                                    c.FP = 2147942400;
                                    c.FP = (uint)(c.FP + 13460);
                                    c.V0 = 1;
                                    if (c.V0 == 0U)
                                    {
                                        c.S4 = (uint)(c.S4 | 208U);
                                    }
                                    else
                                    {
                                        c.S4 = (uint)(c.S4 | 208U);
                                        // S1 runs 72 bytes into the source. S1 - 20, S1 - 14, S1 +
                                        // 0, S1 + 34 and S1 + 112 are therefore its +52, +58, +72,
                                        // +106 and +184.
                                        c.S1 = (uint)(c.FP + 72);
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // A zero table word shares no bit with S2. Records
                                            // left out by the first loop, and sources whose flags
                                            // miss all of this record's bits 1 to 5, are never
                                            // compared.
                                            c.V1 = psMem.ReadU32(c.A2 + 0);
                                            c.V0 = (uint)(c.S2 & 65535U);
                                            c.V0 = (uint)(c.V0 & c.V1);
                                            if (c.V0 != 0U)
                                            {
                                                // The source's u16 at +58 chooses which of this
                                                // record's countdown bytes applies. While that byte
                                                // is nonzero the source is passed over.
                                                c.V0 = psMem.ReadU16(c.S1 - 14);
                                                c.A3 = psMem.ReadU32(c.SP + 40);
                                                c.V0 = (uint)(c.A3 + c.V0);
                                                c.V0 = psMem.ReadU8(c.V0 + 109);
                                                if (c.V0 != 0U)
                                                {
                                                    c.V0 = (uint)(c.V1 & 128U);
                                                }
                                                else
                                                {
                                                    // Bit 128 in the table word means the first loop
                                                    // stored no box for this source, so the hit is taken
                                                    // at once through MarkHit.
                                                    c.V0 = (uint)(c.V1 & 128U);
                                                    if (c.V0 != 0U)
                                                    {
                                                        c.A3 = 255;
                                                        goto MarkHit;
                                                    }
                                                    c.A3 = 255;
                                                    // X overlap: (box x - this x) + (w1 + w2) is cut to
                                                    // 16 bits by the store and reload at SP+24 and must
                                                    // not exceed 2 * (w1 + w2). That holds only when the
                                                    // distance is within w1 + w2 on either side.
                                                    // Example: this x = 100, width byte 6, entry width
                                                    // 5, so w1 + w2 = 10. Box x 110 gives 20, not above
                                                    // 20, a contact. Box x 85 gives -5, read back as
                                                    // 65531, a miss.
                                                    c.V0 = psMem.ReadU16(c.S4 + 0);
                                                    c.S4 = (uint)(c.S4 + 4);
                                                    c.V1 = psMem.ReadU32(c.S4 + 0);
                                                    c.A3 = psMem.ReadU32(c.SP + 32);
                                                    c.V1 = (uint)(c.A3 + c.V1);
                                                    c.V0 = (uint)(c.V0 - c.S6);
                                                    c.V0 = (uint)(c.V0 + c.V1);
                                                    psMem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = psMem.ReadU16(c.SP + 24);
                                                    c.V1 = (uint)(c.V1 << 1);
                                                    c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
                                                    if (c.V0 != 0U)
                                                    {
                                                        // Whichever axis fails, the increments to S4 here
                                                        // and below add up to 16 bytes per source, matching
                                                        // the 4 added to A2, so the two cursors stay on the
                                                        // same record.
                                                        c.S4 = (uint)(c.S4 + 4);
                                                    }
                                                    else
                                                    {
                                                        c.S4 = (uint)(c.S4 + 4);
                                                        // Y overlap in the same form, using the entry's y
                                                        // and height, this record's y from SP+16 and the
                                                        // height term in S3.
                                                        c.V0 = psMem.ReadU16(c.S4 + 0);
                                                        c.S4 = (uint)(c.S4 + 4);
                                                        c.V1 = psMem.ReadU32(c.S4 + 0);
                                                        c.A3 = psMem.ReadU16(c.SP + 16);
                                                        c.V1 = (uint)(c.S3 + c.V1);
                                                        c.V0 = (uint)(c.V0 - c.A3);
                                                        c.V0 = (uint)(c.V0 + c.V1);
                                                        psMem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                        c.V0 = psMem.ReadU16(c.SP + 24);
                                                        c.V1 = (uint)(c.V1 << 1);
                                                        c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
                                                        if (c.V0 != 0U)
                                                        {
                                                            c.S4 = (uint)(c.S4 + 4);
                                                        }
                                                        else
                                                        {
                                                            // Both axes overlap. S4 now points at the next
                                                            // entry, which the midpoint step after ApplyHit
                                                            // relies on when it steps back 16 bytes.
                                                            c.S4 = (uint)(c.S4 + 4);
                                                            // S0 takes the low 7 bits of the source's u16 at
                                                            // +106 and is the value later written to +68 of this
                                                            // record.
                                                            c.A0 = psMem.ReadU16(c.S1 + 34);
                                                            c.V0 = psMem.ReadU32(c.S1 - 20);
                                                            c.V1 = psMem.ReadU32(c.S7 - 10);
                                                            // When bit 1048576 is set in both this record's +52
                                                            // word and the source's, the source is left
                                                            // unchanged and only the result is stored.
                                                            c.V0 = (uint)(c.V0 & c.V1);
                                                            c.V1 = 1048576;
                                                            c.V0 = (uint)(c.V0 & c.V1);
                                                            if (c.V0 != 0U)
                                                            {
                                                                c.S0 = (uint)(c.A0 & 127U);
                                                            }
                                                            else
                                                            {
                                                                c.S0 = (uint)(c.A0 & 127U);
                                                                // The source gets this record's address at +184. Its
                                                                // byte at +72 becomes 3 when this record has flag
                                                                // bit 3, or 1 otherwise.
                                                                c.A3 = psMem.ReadU32(c.SP + 40);
                                                                c.V0 = (uint)(c.S5 & 8U);
                                                                if (c.V0 == 0U)
                                                                {
                                                                    psMem.WriteU32(c.S1 + 112, c.A3);
                                                                }
                                                                else
                                                                {
                                                                    psMem.WriteU32(c.S1 + 112, c.A3);
                                                                    c.A3 = 3;
                                                                    psMem.WriteU8(c.S1 + 0, (byte)c.A3);
                                                                    goto CheckStatus;
                                                                }
                                                                c.V0 = 1;
                                                                psMem.WriteU8(c.S1 + 0, (byte)c.V0);

                                                            CheckStatus:
                                                                c.V0 = (uint)(c.S0 & 65535U);
                                                                c.A3 = 3;
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = (uint)(c.S0 & 65535U);
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = (uint)(c.S0 & 65535U);
                                                                    c.V0 = psMem.ReadU32(c.S7 - 10);
                                                                    c.V0 = (uint)(c.V0 & 32768U);
                                                                    if (c.V0 == 0U)
                                                                    {
                                                                        c.V0 = 4;
                                                                        goto CheckCurse;
                                                                    }
                                                                    c.V0 = 4;
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = psMem.ReadU32(c.V0 - 14372);
                                                                    c.A0 = 1553;
                                                                    // RA is set before each call to the address the
                                                                    // callee returns to. The target comes from V0, read
                                                                    // from memory, and the same slot at 2147745792 -
                                                                    // 14372 serves every call in this method that passes
                                                                    // a code in A0.
                                                                    c.RA = 2149241844;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2;
                                                                    psMem.WriteU8(c.S1 + 0, (byte)c.V0);
                                                                    c.V1 = (uint)(c.S0 & 65535U);
                                                                }
                                                                c.V0 = 4;

                                                            CheckCurse:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 255;
                                                                    goto StoreHitResult;
                                                                }
                                                                c.A3 = 255;
                                                                c.V0 = psMem.ReadU32(c.S7 - 10);
                                                                c.V0 = (uint)(c.V0 & 16384U);
                                                                if (c.V0 == 0U) goto StoreHitResult;
                                                                c.V0 = 2147745792;
                                                                c.V0 = psMem.ReadU32(c.V0 - 14372);
                                                                c.A0 = 1553;
                                                                c.RA = 2149241908;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2;
                                                                psMem.WriteU8(c.S1 + 0, (byte)c.V0);
                                                            }
                                                            c.A3 = 255;

                                                        // StoreHitResult writes S0 to +68 and 255 to the
                                                        // result byte and leaves the scan. Only the first
                                                        // source that passes every test therefore affects
                                                        // this record in this pass.
                                                        StoreHitResult:
                                                            psMem.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                            psMem.WriteU8(c.SP + 48, (byte)c.A3);
                                                            goto CheckPlayerHit;
                                                        }
                                                        c.A2 = (uint)(c.A2 + 4);
                                                        goto NextAttacker;
                                                    }
                                                    c.A2 = (uint)(c.A2 + 4);
                                                    c.S4 = (uint)(c.S4 + 8);
                                                    goto NextAttacker;
                                                }
                                            }
                                            c.A2 = (uint)(c.A2 + 4);
                                            c.S4 = (uint)(c.S4 + 16);

                                        NextAttacker:
                                            c.FP = (uint)(c.FP + 188);
                                            c.V0 = 2147942400;
                                            c.V0 = (uint)(c.V0 + 22296);
                                            c.V0 = (uint)((c.FP < c.V0) ? 1 : 0);
                                            if (c.V0 == 0U) break;
                                            c.S1 = (uint)(c.S1 + 188);
                                        }
                                        c.S1 = (uint)(c.S1 + 188);
                                    }
                                }

                            // Bit 0 runs a separate test against table entry 0 and source record 0
                            // at 2147942400 + 13272. When the scan above already set the result
                            // byte, this jumps to ApplyHit with FP still on that source.
                            CheckPlayerHit:
                                c.V0 = (uint)(c.S5 & 1U);
                                if (c.V0 != 0U)
                                {
                                    c.V0 = psMem.ReadU8(c.SP + 48);
                                    if (c.V0 != 0U)
                                    {
                                        c.A2 = 528482304;
                                        goto ApplyHit;
                                    }
                                    c.A2 = 528482304;
                                    c.FP = 2147942400;
                                    c.FP = (uint)(c.FP + 13272);
                                    c.V0 = 2147942400;
                                    // Record 0's u16 at +58 (13272 + 58 = 13330) picks the
                                    // countdown byte, as in the scan.
                                    c.V0 = psMem.ReadU16(c.V0 + 13330);
                                    c.A3 = psMem.ReadU32(c.SP + 40);
                                    c.S4 = 528482304;
                                    c.V0 = (uint)(c.A3 + c.V0);
                                    c.V0 = psMem.ReadU8(c.V0 + 109);
                                    if (c.V0 != 0U)
                                    {
                                        c.S4 = (uint)(c.S4 | 192U);
                                    }
                                    else
                                    {
                                        c.S4 = (uint)(c.S4 | 192U);
                                        // Table word 0 must have bit 0 set. The box test then
                                        // reads entry 0 at 528482304 + 192 through + 204 with the
                                        // same overlap rule as the scan.
                                        c.V0 = psMem.ReadU32(c.A2 + 0);
                                        c.V0 = (uint)(c.V0 & 1U);
                                        if (c.V0 != 0U)
                                        {
                                            c.V0 = psMem.ReadU16(c.S4 + 0);
                                            c.S4 = 528482304;
                                            c.V1 = 528482304;
                                            // When this test overlaps, S4 has been moved to
                                            // 528482304 | 208, one entry past entry 0, the same
                                            // position the scan leaves after a contact.
                                            c.V1 = psMem.ReadU32(c.V1 + 196);
                                            c.A3 = psMem.ReadU32(c.SP + 32);
                                            c.V1 = (uint)(c.A3 + c.V1);
                                            c.V0 = (uint)(c.V0 - c.S6);
                                            c.V0 = (uint)(c.V0 + c.V1);
                                            psMem.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V0 = psMem.ReadU16(c.SP + 24);
                                            c.V1 = (uint)(c.V1 << 1);
                                            c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
                                            if (c.V0 != 0U)
                                            {
                                                c.S4 = (uint)(c.S4 | 200U);
                                            }
                                            else
                                            {
                                                c.S4 = (uint)(c.S4 | 200U);
                                                c.V0 = psMem.ReadU16(c.S4 + 0);
                                                c.S4 = 528482304;
                                                c.V1 = 528482304;
                                                c.V1 = psMem.ReadU32(c.V1 + 204);
                                                c.A3 = psMem.ReadU16(c.SP + 16);
                                                c.V1 = (uint)(c.S3 + c.V1);
                                                c.V0 = (uint)(c.V0 - c.A3);
                                                c.V0 = (uint)(c.V0 + c.V1);
                                                psMem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = psMem.ReadU16(c.SP + 24);
                                                c.V1 = (uint)(c.V1 << 1);
                                                c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
                                                if (c.V0 != 0U)
                                                {
                                                    c.S4 = (uint)(c.S4 | 208U);
                                                }
                                                else
                                                {
                                                    c.S4 = (uint)(c.S4 | 208U);
                                                    // When this record's signed +64 is nonzero and above
                                                    // record 0's signed +62 (13334 = 13272 + 62), record
                                                    // 0 takes over this record's details. It gets this
                                                    // record's address at +184, a 3 or 1 at +72 by flag
                                                    // bit 3, and this record's +66 and +64 copied to its
                                                    // +68 and +62. Example: +64 = 8 against 5 copies;
                                                    // +64 = 5 does not.
                                                    c.V1 = (uint)(short)psMem.ReadU16(c.S7 + 2);
                                                    if (c.V1 != 0U)
                                                    {
                                                        c.V0 = 2147942400;
                                                        c.V0 = (uint)(short)psMem.ReadU16(c.V0 + 13334);
                                                        c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                                                        if (c.V0 == 0U)
                                                        {
                                                            c.V0 = (uint)(c.S5 & 8U);
                                                        }
                                                        else
                                                        {
                                                            c.V0 = (uint)(c.S5 & 8U);
                                                            c.A3 = psMem.ReadU32(c.SP + 40);
                                                            c.At = 2147942400;
                                                            psMem.WriteU32(c.At + 13456, c.A3);
                                                            if (c.V0 == 0U)
                                                            {
                                                                c.A3 = 3;
                                                            }
                                                            else
                                                            {
                                                                c.A3 = 3;
                                                                c.At = 2147942400;
                                                                psMem.WriteU8(c.At + 13344, (byte)c.A3);
                                                                goto StoreContactPosition;
                                                            }
                                                            c.V0 = 1;
                                                            c.At = 2147942400;
                                                            psMem.WriteU8(c.At + 13344, (byte)c.V0);

                                                        StoreContactPosition:
                                                            c.V0 = psMem.ReadU16(c.S7 + 4);
                                                            psMem.WriteU16(c.FP + 68, (ushort)c.V0);
                                                            c.V0 = psMem.ReadU16(c.S7 + 2);
                                                            psMem.WriteU16(c.FP + 62, (ushort)c.V0);
                                                        }
                                                    }
                                                    // Any overlap with entry 0 sets the result byte to
                                                    // 255, this record's +72 byte to 128 and its +68 to
                                                    // the low 7 bits of record 0's +106, whether or not
                                                    // the copy above ran.
                                                    c.A3 = 255;
                                                    psMem.WriteU8(c.SP + 48, (byte)c.A3);
                                                    c.V1 = psMem.ReadU16(c.FP + 106);
                                                    c.V0 = 128;
                                                    psMem.WriteU8(c.S7 + 10, (byte)c.V0);
                                                    c.V1 = (uint)(c.V1 & 127U);
                                                    psMem.WriteU16(c.S7 + 6, (ushort)c.V1);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Only a nonzero result byte goes on. FP now names the source of
                                // the hit, either the scanned source or record 0.
                                c.V0 = psMem.ReadU8(c.SP + 48);
                                if (c.V0 == 0U) goto NextEntity;

                            ApplyHit:
                                c.A0 = psMem.ReadU32(c.S7 + 30);
                                if (c.A0 == 0U)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = psMem.ReadU16(c.S7 + 6);
                                    psMem.WriteU16(c.S3 + 68, (ushort)c.V0);
                                    c.V0 = psMem.ReadU8(c.S7 + 10);
                                    psMem.WriteU8(c.S3 + 72, (byte)c.V0);
                                    goto CheckInvincible;
                                }
                                c.S3 = psMem.ReadU32(c.SP + 40);

                            CheckInvincible:
                                c.V0 = psMem.ReadU32(c.S3 + 52);
                                c.V0 = (uint)(c.V0 & 256U);
                                if (c.V0 == 0U)
                                {
                                    c.V0 = psMem.ReadU8(c.SP + 48);
                                    if (c.V0 != 0U)
                                    {
                                        // The low 7 bits of the source's +106 are kept in SP+24,
                                        // where the spawn step reads them later. A value of 2, or
                                        // 6 with flag bit 5 set, first requests a new record and
                                        // passes it to CreateEntityFromEntity_rnz0 with 7 in A0.
                                        c.V0 = psMem.ReadU16(c.FP + 106);
                                        c.V0 = (uint)(c.V0 & 127U);
                                        psMem.WriteU16(c.SP + 24, (ushort)c.V0);
                                        c.V1 = psMem.ReadU16(c.SP + 24);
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
                                                c.V0 = (uint)(c.S5 & 32U);
                                                goto MarkBestiary;
                                            }
                                            c.V0 = (uint)(c.S5 & 32U);
                                            if (c.V0 == 0U) goto MarkBestiary;
                                        }
                                        // The call at 2149255308 gets a range in A0 and A1 (A1 =
                                        // A0 + 6016) and returns a pointer in V0. Zero skips the
                                        // setup that needs it, here the
                                        // CreateEntityFromEntity_rnz0 call with this record in A1
                                        // and the new one in A2.
                                        c.A0 = 2148007936;
                                        c.A0 = (uint)(c.A0 - 22184);
                                        c.A1 = c.A0 + 6016;
                                        c.RA = 2149242496;
                                        Dispatcher.Call(c, m, 2149255308U);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0U)
                                        {
                                            c.A0 = 7;
                                        }
                                        else
                                        {
                                            c.A0 = 7;
                                            c.A1 = psMem.ReadU32(c.SP + 40);
                                            c.A2 = c.S1;
                                            c.RA = 2149242520;
                                            CreateEntityFromEntity_rnz0(c, m);
                                        }

                                    MarkBestiary:
                                        c.V0 = psMem.ReadU16(c.S3 + 58);
                                        c.V0 = (uint)(c.V0 << 1);
                                        c.At = 2149056512;
                                        c.At = (uint)(c.At + c.V0);
                                        c.S5 = psMem.ReadU16(c.At + 3564);
                                        if (c.S5 == 0U)
                                        {
                                            c.V0 = 65535;
                                        }
                                        else
                                        {
                                            c.V0 = 65535;
                                            c.V0 = (uint)(c.S5 + c.V0);
                                            c.A1 = (uint)(c.V0 & 7U);
                                            c.A0 = 1;
                                            c.V0 = (uint)(c.V0 & 65535U);
                                            c.V0 = (uint)(c.V0 >> 3);
                                            c.At = 2147745792U;
                                            c.At = (uint)(c.At + c.V0);
                                            c.V1 = psMem.ReadU8(c.At - 16516);
                                            c.A0 = (uint)(c.A0 << ((int)c.A1 & 0x1F));
                                            c.V1 = (uint)(c.V1 | c.A0);
                                            c.At = 2147745792U;
                                            c.At = (uint)(c.At + c.V0);
                                            psMem.WriteU8(c.At - 16516, (byte)c.V1);
                                        }
                                        // Runs when bit 2 of the byte at 2148073472 + 31091 is set
                                        // and bit 16777216 of the target's +52 is clear. It calls
                                        // BottomCornerText_rnz0 and then sets that bit, so it does
                                        // not repeat for this target while the bit stays set.
                                        c.V0 = 2148073472U;
                                        c.V0 = psMem.ReadU8(c.V0 + 31091);
                                        c.V0 = (uint)(c.V0 & 2U);
                                        if (c.V0 == 0U)
                                        {
                                            c.S1 = 16777216U;
                                        }
                                        else
                                        {
                                            c.S1 = 16777216U;
                                            c.V0 = psMem.ReadU32(c.S3 + 52);
                                            c.V0 = (uint)(c.V0 & c.S1);
                                            if (c.V0 == 0U)
                                            {
                                                c.S0 = 2148073472U;
                                                c.S0 = (uint)(c.S0 + 29712);
                                                // A nonzero word at 2148073472 + 29712 is first
                                                // handed on: the routine at 2147745792 - 14412 gets
                                                // the word at 29716 in A0, and the word at 29712 is
                                                // zeroed.
                                                c.V0 = psMem.ReadU32(c.S0 + 0);
                                                if (c.V0 != 0U)
                                                {
                                                    c.A0 = 2148073472U;
                                                    c.A0 = psMem.ReadU32(c.A0 + 29716);
                                                    c.V0 = 2147745792U;
                                                    c.V0 = psMem.ReadU32(c.V0 - 14412);
                                                    c.RA = 2149242704;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    psMem.WriteU32(c.S0 + 0, 0);
                                                }
                                                // Descriptor address: the table pointer stored at
                                                // 2147745792 - 14328 plus the +58 value times 40,
                                                // built as ((v << 2) + v) << 3. Example: v = 3 gives
                                                // 120. Its first word goes to BottomCornerText_rnz0
                                                // with A1 = 0.
                                                c.V1 = psMem.ReadU16(c.S3 + 58);
                                                c.V0 = (uint)(c.V1 << 2);
                                                c.V0 = (uint)(c.V0 + c.V1);
                                                c.V1 = 2147745792U;
                                                c.V1 = psMem.ReadU32(c.V1 - 14328);
                                                c.V0 = (uint)(c.V0 << 3);
                                                c.V0 = (uint)(c.V0 + c.V1);
                                                c.A0 = psMem.ReadU32(c.V0 + 0);
                                                c.A1 = 0;
                                                c.RA = 2149242752;
                                                BottomCornerText_rnz0(c, m);
                                                c.V0 = psMem.ReadU32(c.S3 + 52);
                                                c.V0 = (uint)(c.V0 | c.S1);
                                                psMem.WriteU32(c.S3 + 52, c.V0);
                                            }
                                        }
                                        // SP+48 is reset to 0 and from here on carries the value
                                        // written into each chain part's +73. When this record has
                                        // flag bit 3 and the source's +60 has bit 4, the target
                                        // goes straight to KillEntity.
                                        c.V0 = psMem.ReadU16(c.S7 - 2);
                                        c.V0 = (uint)(c.V0 & 8U);
                                        if (c.V0 == 0U)
                                        {
                                            psMem.WriteU8(c.SP + 48, 0);
                                        }
                                        else
                                        {
                                            psMem.WriteU8(c.SP + 48, 0);
                                            c.V0 = psMem.ReadU16(c.FP + 60);
                                            c.V0 = (uint)(c.V0 & 4U);
                                            if (c.V0 != 0U) goto KillEntity;
                                        }
                                        // The contact-point and amount steps below run when the
                                        // target's signed +62 is nonzero and the source's signed
                                        // +64 is nonzero. S5 starts at 0 there.
                                        c.V0 = (uint)(short)psMem.ReadU16(c.S3 + 62);
                                        if (c.V0 != 0U)
                                        {
                                            c.V0 = (uint)(short)psMem.ReadU16(c.FP + 64);
                                            if (c.V0 == 0U)
                                            {
                                                c.S5 = 0;
                                            }
                                            else
                                            {
                                                c.S5 = 0;
                                                c.V0 = psMem.ReadU16(c.FP + 60);
                                                c.V0 = (uint)(c.V0 & 128U);
                                                // Unless the source's +60 has bit 128, the contact
                                                // point becomes the midpoint of this record and the
                                                // matched box. S4 - 16 is that entry's x and S4 - 8
                                                // its y. Each sum is sign-extended from 16 bits,
                                                // gets its sign bit added and is halved, which
                                                // rounds toward zero. Example: 100 and 51 give 75;
                                                // -3 and 0 give -1.
                                                if (c.V0 == 0U)
                                                {
                                                    c.S4 = (uint)(c.S4 - 16);
                                                    c.V0 = psMem.ReadU16(c.S4 + 0);
                                                    c.S4 = (uint)(c.S4 + 8);
                                                    c.A3 = psMem.ReadU16(c.SP + 16);
                                                    c.V0 = (uint)(c.S6 + c.V0);
                                                    c.V0 = (uint)(c.V0 << 16);
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = (uint)(c.V0 >> 31);
                                                    c.V1 = (uint)(c.V1 + c.V0);
                                                    c.V0 = psMem.ReadU16(c.S4 + 0);
                                                    c.S6 = (uint)(c.V1 >> 1);
                                                    c.V0 = (uint)(c.A3 + c.V0);
                                                    c.V0 = (uint)(c.V0 << 16);
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = (uint)(c.V0 >> 31);
                                                    c.V1 = (uint)(c.V1 + c.V0);
                                                    c.V1 = (uint)(c.V1 >> 1);
                                                    psMem.WriteU16(c.SP + 16, (ushort)c.V1);
                                                }
                                                // The list head sits at 2148007936 + 28652 plus 52
                                                // times the word at 2148073472 + 29688, built as
                                                // ((3v << 2) + v) << 2. Example: v = 2 adds 104.
                                                // Nodes link through their first word, and a zero
                                                // link ends the walk. The final loop of this method
                                                // walks the same list.
                                                c.V0 = 2148073472U;
                                                c.V0 = psMem.ReadU32(c.V0 + 29688);
                                                c.V1 = (uint)(c.V0 << 1);
                                                c.V1 = (uint)(c.V1 + c.V0);
                                                c.V1 = (uint)(c.V1 << 2);
                                                c.V1 = (uint)(c.V1 + c.V0);
                                                c.V1 = (uint)(c.V1 << 2);
                                                c.V0 = 2148007936U;
                                                c.V0 = (uint)(c.V0 + 28652);
                                                c.S0 = (uint)(c.V1 + c.V0);
                                                if (c.S0 != 0U)
                                                {
                                                    do
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        // The first node whose u16 at +50 is 8 is taken. Its
                                                        // +14 becomes 409, its four corner pairs are set
                                                        // around the contact point, its +50 becomes 2, and
                                                        // the walk stops without touching later nodes.
                                                        c.V1 = psMem.ReadU16(c.S0 + 50);
                                                        c.V0 = 8;
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 409;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 409;
                                                            psMem.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                            c.RA = 2149243008;
                                                            Random_rnz0(c, m);
                                                            // The left edge is contact x + (Random_rnz0 & 7) -
                                                            // 16 and the right edge is 32 further. +8 and +32
                                                            // get the left edge, +20 and +44 the right. Example:
                                                            // x = 100 with 5 from Random_rnz0 gives 92, so 89
                                                            // and 121.
                                                            c.V0 = (uint)(c.V0 & 7U);
                                                            c.V0 = (uint)(c.V0 - 13);
                                                            c.V0 = (uint)(c.S6 + c.V0);
                                                            c.V1 = (uint)(c.V0 - 3);
                                                            c.V0 = (uint)(c.V0 + 29);
                                                            psMem.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                            psMem.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                            psMem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                            psMem.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                            c.RA = 2149243048;
                                                            Random_rnz0(c, m);
                                                            // The top edge is contact y + (Random_rnz0 & 7) - 13
                                                            // and the bottom 32 below it, in +10/+22 and
                                                            // +34/+46. The frame byte at +19 restarts at 0 for
                                                            // the final loop.
                                                            c.V0 = (uint)(c.V0 & 7U);
                                                            c.A3 = psMem.ReadU16(c.SP + 16);
                                                            c.V0 = (uint)(c.V0 - 10);
                                                            psMem.WriteU8(c.S0 + 19, 0);
                                                            c.V0 = (uint)(c.A3 + c.V0);
                                                            c.V1 = (uint)(c.V0 - 3);
                                                            c.V0 = (uint)(c.V0 + 29);
                                                            psMem.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                            psMem.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                            psMem.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                            psMem.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                            // +38 gets one more than the larger of the source's
                                                            // and this record's u16 at +36. Example: 20 and 17
                                                            // give 21.
                                                            c.V1 = psMem.ReadU16(c.FP + 36);
                                                            c.V0 = psMem.ReadU16(c.S7 - 26);
                                                            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
                                                            if (c.V0 != 0U)
                                                            {
                                                                c.V0 = psMem.ReadU16(c.FP + 36);
                                                                c.V0 = (uint)(c.V0 + 1);
                                                            }
                                                            else
                                                            {
                                                                c.V0 = psMem.ReadU16(c.S7 - 26);
                                                                c.V0 = (uint)(c.V0 + 1);
                                                            }
                                                            psMem.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                            c.V0 = 2;
                                                            psMem.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = psMem.ReadU32(c.S0 + 0);
                                                    } while (c.S0 != 0U);
                                                }
                                                // With a nonzero source +64 and a target +62 other
                                                // than 32767, the routine at 2147745792 - 14296 is
                                                // called with this record in A0 and the source in
                                                // A1, and its V0 becomes the amount in S5. A source
                                                // whose +60 equals 4 forces it to 0. A target +62 of
                                                // 32767 gives 0 without the call.
                                                c.V0 = (uint)(short)psMem.ReadU16(c.FP + 64);
                                                if (c.V0 == 0U)
                                                {
                                                    c.A3 = 32767;
                                                }
                                                else
                                                {
                                                    c.A3 = 32767;
                                                    c.V0 = (uint)(short)psMem.ReadU16(c.S3 + 62);
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0;
                                                        goto ResolveDamage;
                                                    }
                                                    c.S5 = 0;
                                                    c.A0 = psMem.ReadU32(c.SP + 40);
                                                    c.V0 = 2147745792U;
                                                    c.V0 = psMem.ReadU32(c.V0 - 14296);
                                                    c.A1 = c.FP;
                                                    c.RA = 2149243228;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = psMem.ReadU16(c.FP + 60);
                                                    c.V0 = 4;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0;
                                                    }
                                                    // A second record is requested when bit 2 of the
                                                    // byte at 2148073472 + 31087 is set, bit 67108864 of
                                                    // the target's +52 is clear and the amount is
                                                    // nonzero. The range starts at 2148007936 - 10152.
                                                    c.V0 = 2148073472U;
                                                    c.V0 = psMem.ReadU8(c.V0 + 31087);
                                                    c.V0 = (uint)(c.V0 & 2U);
                                                    if (c.V0 == 0U)
                                                    {
                                                        c.V1 = 67108864U;
                                                        goto ResolveDamage;
                                                    }
                                                    c.V1 = 67108864U;
                                                    c.V0 = psMem.ReadU32(c.S3 + 52);
                                                    c.V0 = (uint)(c.V0 & c.V1);
                                                    if (c.V0 != 0U)
                                                    {
                                                        c.V0 = (uint)(c.S5 & 65535U);
                                                        goto ResolveDamage;
                                                    }
                                                    c.V0 = (uint)(c.S5 & 65535U);
                                                    if (c.V0 == 0U)
                                                    {
                                                        c.V1 = (uint)(c.S5 & 65535U);
                                                        goto CheckDamageKind;
                                                    }
                                                    c.V1 = (uint)(c.S5 & 65535U);
                                                    c.A0 = 2148007936U;
                                                    c.A0 = (uint)(c.A0 - 10152);
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149243320;
                                                    Dispatcher.Call(c, m, 2149255308U);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0U)
                                                    {
                                                        c.V1 = (uint)(c.S5 & 65535U);
                                                        goto CheckDamageKind;
                                                    }
                                                    c.V1 = (uint)(c.S5 & 65535U);
                                                    c.A0 = c.S1;
                                                    c.RA = 2149243340;
                                                    // The new record is set up by the call at
                                                    // 2149253148, then given 4 at +38, the address
                                                    // 2149253120 - 7856 at +40, the contact point at +2
                                                    // and +6, and the amount at +48.
                                                    Dispatcher.Call(c, m, 2149253148U);
                                                    c.V0 = 4;
                                                    psMem.WriteU16(c.S1 + 38, (ushort)c.V0);
                                                    c.V0 = 2149253120U;
                                                    c.V0 = (uint)(c.V0 - 7856);
                                                    psMem.WriteU32(c.S1 + 40, c.V0);
                                                    psMem.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                    c.A3 = psMem.ReadU16(c.SP + 16);
                                                    psMem.WriteU16(c.S1 + 48, (ushort)c.S5);
                                                    psMem.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                    goto ResolveDamage;
                                                }
                                                c.S5 = 0;
                                            }

                                        ResolveDamage:
                                            c.V1 = (uint)(c.S5 & 65535U);

                                        CheckDamageKind:
                                            c.V0 = 49152;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = (uint)(c.S5 & 32768U);
                                            }
                                            else
                                            {
                                                c.V0 = (uint)(c.S5 & 32768U);
                                                if (c.V0 == 0U)
                                                {
                                                    c.A3 = 9;
                                                }
                                                else
                                                {
                                                    c.A3 = 9;
                                                    psMem.WriteU8(c.SP + 48, (byte)c.A3);
                                                    goto LoadDamage;
                                                }
                                                c.S2 = psMem.ReadU16(c.FP + 66);
                                                c.V0 = (uint)(c.S2 & 65472U);
                                                if (c.V0 == 0U)
                                                {
                                                    c.S0 = 0;
                                                    goto LoadDamage;
                                                }
                                                c.S0 = 0;
                                                // Scans the ten u16 masks at 2149056512 + 4384 for
                                                // the first one that shares a bit with the source's
                                                // +66. Its index i picks the result byte from the
                                                // bytes at 2149056512 + 4404. Example: a match at i
                                                // = 2 reads the byte at offset 4406. With no match
                                                // the result byte stays 0.
                                                c.A0 = 2149056512U;
                                                c.A0 = (uint)(c.A0 + 4384);
                                                c.V1 = (uint)(c.S0 & 65535U);
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = (uint)(c.V1 << 1);
                                                    c.V0 = (uint)(c.V0 + c.A0);
                                                    c.V0 = psMem.ReadU16(c.V0 + 0);
                                                    c.V0 = (uint)(c.S2 & c.V0);
                                                    if (c.V0 != 0U)
                                                    {
                                                        c.S0 = (uint)(c.S0 + 1);
                                                        goto UseElementEffect;
                                                    }
                                                    c.S0 = (uint)(c.S0 + 1);
                                                    c.V0 = (uint)(c.S0 & 65535U);
                                                    c.V0 = (uint)((c.V0 < 10U) ? 1 : 0);
                                                    if (c.V0 == 0U) break;
                                                    c.V1 = (uint)(c.S0 & 65535U);
                                                }
                                                c.V1 = (uint)(c.S0 & 65535U);
                                                c.V0 = (uint)(c.S5 & 65535U);
                                                goto CheckDamage;

                                            UseElementEffect:
                                                c.At = 2149056512;
                                                c.At = (uint)(c.At + c.V1);
                                                c.V1 = psMem.ReadU8(c.At + 4404);
                                                psMem.WriteU8(c.SP + 48, (byte)c.V1);
                                                goto LoadDamage;
                                            }
                                            // Only the exact 49152 case reaches this point.
                                            c.V0 = psMem.ReadU8(c.S3 + 72);
                                            c.S5 = 0U;
                                            c.V0 = (uint)(c.V0 | 32U);
                                            psMem.WriteU8(c.S3 + 72, (byte)c.V0);

                                        LoadDamage:
                                            c.V0 = (uint)(c.S5 & 65535U);

                                        CheckDamage:
                                            if (c.V0 == 0U)
                                            {
                                                c.V0 = (uint)(c.S5 & 32768U);
                                                goto NoDamage;
                                            }
                                            c.V0 = (uint)(c.S5 & 32768U);
                                            if (c.V0 == 0U)
                                            {
                                                c.V0 = (uint)(c.S5 & 16383U);
                                            }
                                            else
                                            {
                                                c.V0 = (uint)(c.S5 & 16383U);
                                                // The sum is capped at the u16 at descriptor + 4,
                                                // compared as signed. Example: 25 added to 10 gives
                                                // 35, cut to 30 when the cap is 30.
                                                c.V1 = psMem.ReadU16(c.S3 + 62);
                                                c.A0 = psMem.ReadU16(c.S3 + 58);
                                                c.V1 = (uint)(c.V1 + c.V0);
                                                c.V0 = (uint)(c.A0 << 2);
                                                c.V0 = (uint)(c.V0 + c.A0);
                                                c.V0 = (uint)(c.V0 << 3);
                                                psMem.WriteU16(c.S3 + 62, (ushort)c.V1);
                                                c.A0 = 2147745792U;
                                                c.A0 = psMem.ReadU32(c.A0 - 14328);
                                                c.V1 = (uint)(c.V1 << 16);
                                                c.V0 = (uint)(c.V0 + c.A0);
                                                c.S2 = psMem.ReadU16(c.V0 + 4);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (uint)(((int)c.S2 < (int)c.V1) ? 1 : 0);
                                                if (c.V1 == 0U) goto SpreadHitFlags;
                                                psMem.WriteU16(c.S3 + 62, (ushort)c.S2);
                                                goto SpreadHitFlags;
                                            }
                                            // When the target's +52 has bit 16, a code is chosen
                                            // before subtracting: 1797 when the word at 2147745792
                                            // - 13920 is nonzero, else 1582 when the source's +106
                                            // has bit 128, else 1656. The code is passed in A0 to
                                            // the routine at 2147745792 - 14372.
                                            c.V0 = psMem.ReadU32(c.S3 + 52);
                                            c.V0 = (uint)(c.V0 & 16U);
                                            if (c.V0 == 0U)
                                            {
                                                c.S5 = (uint)(c.S5 & 16383U);
                                            }
                                            else
                                            {
                                                c.S5 = (uint)(c.S5 & 16383U);
                                                c.V0 = 2147745792U;
                                                c.V0 = psMem.ReadU32(c.V0 - 13920);
                                                if (c.V0 == 0U)
                                                {
                                                    c.A0 = 1797;
                                                }
                                                else
                                                {
                                                    c.A0 = 1797;
                                                    c.V0 = 2147745792U;
                                                    c.V0 = psMem.ReadU32(c.V0 - 14372);
                                                    goto PlaySound;
                                                }
                                                c.V0 = psMem.ReadU16(c.FP + 106);
                                                c.V0 = (uint)(c.V0 & 128U);
                                                if (c.V0 == 0U)
                                                {
                                                    c.A0 = 1582;
                                                }
                                                else
                                                {
                                                    c.A0 = 1582;
                                                    c.V0 = 2147745792U;
                                                    c.V0 = psMem.ReadU32(c.V0 - 14372);
                                                    goto PlaySound;
                                                }
                                                c.V0 = 2147745792U;
                                                c.V0 = psMem.ReadU32(c.V0 - 14372);
                                                c.A0 = 1656;

                                            PlaySound:
                                                c.RA = 2149243740;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A target +62 of exactly 32766 is left unchanged.
                                            // Otherwise the +72 byte gets 3, 2 or 1 by comparing
                                            // the amount with the value, and then the amount is
                                            // subtracted. Example: value 30 with amount 20 is
                                            // below 40, so 3 and 10 left. Amount 10 gives 2 and 20
                                            // left. Amount 5 gives 1 and 25 left.
                                            c.V1 = (uint)((short)psMem.ReadU16(c.S3 + 62));
                                            c.V0 = 32766;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = (uint)(c.S5 & 65535U);
                                            }
                                            else
                                            {
                                                c.A0 = (uint)(c.S5 & 65535U);
                                                c.V0 = (uint)(c.A0 << 1);
                                                c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                                                if (c.V0 != 0U)
                                                {
                                                    c.V0 = psMem.ReadU8(c.S3 + 72);
                                                    c.V0 = (uint)(c.V0 | 3U);
                                                }
                                                else
                                                {
                                                    c.V0 = (uint)(c.A0 << 2);
                                                    c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                                                    if (c.V0 != 0U)
                                                    {
                                                        c.V0 = psMem.ReadU8(c.S3 + 72);
                                                        c.V0 = (uint)(c.V0 | 2U);
                                                    }
                                                    else
                                                    {
                                                        c.V0 = psMem.ReadU8(c.S3 + 72);
                                                        c.V0 = (uint)(c.V0 | 1U);
                                                    }
                                                }
                                                psMem.WriteU8(c.S3 + 72, (byte)c.V0);
                                                c.V0 = psMem.ReadU16(c.S3 + 62);
                                                c.V0 = (uint)(c.V0 - c.S5);
                                                psMem.WriteU16(c.S3 + 62, (ushort)c.V0);
                                            }
                                            // When the source's +66 has bit 64 and the target's
                                            // +60 has bit 16, another record is requested and
                                            // passed to CreateEntityFromEntity_rnz0 with 13 in A0.
                                            c.V0 = psMem.ReadU16(c.FP + 66);
                                            c.V0 = (uint)(c.V0 & 64U);
                                            if (c.V0 != 0U)
                                            {
                                                c.V0 = psMem.ReadU16(c.S3 + 60);
                                                c.V0 = (uint)(c.V0 & 16U);
                                                if (c.V0 != 0U)
                                                {
                                                    c.A0 = 2148007936U;
                                                    c.A0 = (uint)(c.A0 - 22184);
                                                    c.A1 = c.A0 + 6016;
                                                    c.RA = 2149243900;
                                                    Dispatcher.Call(c, m, 2149255308U);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0U)
                                                    {
                                                        c.A0 = 13;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 13;
                                                        c.A1 = psMem.ReadU32(c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149243924;
                                                        CreateEntityFromEntity_rnz0(c, m);
                                                        // The new record is placed at the contact point and
                                                        // given 192 at +36. It gets 1 at +48 when this
                                                        // record's signed x is below the contact x.
                                                        c.V0 = (uint)(c.S6 << 16);
                                                        c.V1 = (uint)((short)psMem.ReadU16(c.S7 - 60));
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                                                        if (c.V1 == 0U)
                                                        {
                                                            c.V0 = 1;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 1;
                                                            psMem.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                        }
                                                        psMem.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                        c.A3 = psMem.ReadU16(c.SP + 16);
                                                        c.V0 = 192U;
                                                        psMem.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                        psMem.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                    }
                                                }
                                            }

                                        SpreadHitFlags:
                                            c.V0 = (uint)(short)psMem.ReadU16(c.S3 + 62);
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A1 = psMem.ReadU16(c.FP + 58);
                                                c.A2 = 4194304;
                                                c.V1 = (uint)(c.S1 + c.A1);
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = psMem.ReadU8(c.FP + 73);
                                                    // A part at a higher address than the target gets
                                                    // the source's +73 value plus one in the countdown
                                                    // slot picked by the source's +58. The others get
                                                    // the value itself.
                                                    c.V0 = (uint)((c.S3 < c.S1) ? 1 : 0);
                                                    if (c.V0 == 0U)
                                                    {
                                                        psMem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                    }
                                                    else
                                                    {
                                                        psMem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                        c.V0 = (uint)(c.A0 + 1);
                                                        psMem.WriteU8(c.V1 + 109, (byte)c.V0);
                                                    }
                                                    // Unless this record's +52 has bit 4194304, each
                                                    // part copies the source's u16 at +88.
                                                    c.V0 = psMem.ReadU32(c.S7 - 10);
                                                    c.V0 = (uint)(c.V0 & c.A2);
                                                    if (c.V0 == 0U)
                                                    {
                                                        c.V0 = psMem.ReadU16(c.FP + 88);
                                                        psMem.WriteU16(c.S1 + 88, (ushort)c.V0);
                                                    }
                                                    // A part whose +106 is zero and whose +52 low four
                                                    // bits are clear takes its +22 as +106. Those bits
                                                    // are set right after, so a second visit finds them
                                                    // set and skips this.
                                                    c.V0 = psMem.ReadU16(c.S1 + 106);
                                                    if (c.V0 == 0U)
                                                    {
                                                        c.V0 = psMem.ReadU32(c.S1 + 52);
                                                        c.V0 = (uint)(c.V0 & 15U);
                                                        if (c.V0 == 0U)
                                                        {
                                                            c.V0 = psMem.ReadU16(c.S1 + 22);
                                                            psMem.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                        }
                                                    }
                                                    c.V0 = psMem.ReadU32(c.S1 + 52);
                                                    c.A3 = psMem.ReadU8(c.SP + 48);
                                                    c.V0 = (uint)(c.V0 | 15U);
                                                    psMem.WriteU8(c.S1 + 73, (byte)c.A3);
                                                    psMem.WriteU32(c.S1 + 52, c.V0);
                                                    // The walk ends either at a null link, which goes to
                                                    // NextEntity, or on coming back to the target, which
                                                    // adds 188 to S7 itself and goes to AdvanceEntity.
                                                    // Either way S7 moves once.
                                                    c.S1 = psMem.ReadU32(c.S1 + 96);
                                                    if (c.S1 == 0U) goto NextEntity;
                                                    if (c.S1 == c.S3) break;
                                                    c.V1 = (uint)(c.S1 + c.A1);
                                                }
                                                c.V1 = (uint)(c.S1 + c.A1);
                                                c.S7 = (uint)(c.S7 + 188);
                                                goto AdvanceEntity;
                                            }
                                        }

                                    KillEntity:
                                        c.A0 = c.S3;
                                        c.RA = 2149244164;
                                        PreventEntityFromRespawning_rnz0(c, m);
                                        c.V0 = psMem.ReadU16(c.S3 + 58);
                                        c.A0 = 2147745792U;
                                        c.A0 = psMem.ReadU32(c.A0 - 14328);
                                        c.V1 = (uint)(c.V0 << 2);
                                        c.V1 = (uint)(c.V1 + c.V0);
                                        c.V1 = (uint)(c.V1 << 3);
                                        c.V0 = psMem.ReadU8(c.S3 + 72);
                                        c.V0 = (uint)(c.V0 & 128U);
                                        // Unless the target's +72 byte has bit 128, the routine at
                                        // 2147745792 - 14264 is called with the descriptor's u16
                                        // at +24 and +22.
                                        if (c.V0 != 0U)
                                        {
                                            c.S6 = (uint)(c.V1 + c.A0);
                                        }
                                        else
                                        {
                                            c.S6 = (uint)(c.V1 + c.A0);
                                            c.A0 = psMem.ReadU16(c.S6 + 24);
                                            c.A1 = psMem.ReadU16(c.S6 + 22);
                                            c.V0 = 2147745792U;
                                            c.V0 = psMem.ReadU32(c.V0 - 14264);
                                            c.RA = 2149244236;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.V0 = psMem.ReadU32(c.S3 + 52);
                                            c.V0 = (uint)(c.V0 & 4096U);
                                            if (c.V0 == 0U)
                                            {
                                                c.V0 = 983040;
                                            }
                                            else
                                            {
                                                c.V0 = 983040;
                                                c.A0 = 2148073472U;
                                                c.A0 = (uint)(c.A0 + 31732);
                                                c.V1 = psMem.ReadU32(c.A0 + 0);
                                                // With bit 4096 of +52, the word at 2148073472 +
                                                // 31732 is increased by one but never past 999999:
                                                // 983040 | 16958 is 999998, and a value above that
                                                // is left as is. Example: 999998 becomes 999999, and
                                                // 999999 stays.
                                                c.V0 = (uint)(c.V0 | 16958U);
                                                c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
                                                if (c.V0 != 0U)
                                                {
                                                    c.V0 = (uint)(c.V1 + 1);
                                                }
                                                else
                                                {
                                                    c.V0 = (uint)(c.V1 + 1);
                                                    psMem.WriteU32(c.A0 + 0, c.V0);
                                                }
                                            }
                                        }
                                        // Bits 1024 and 2048 of the target's +52, read as its low
                                        // u16, select a chance. (bits >> 10) indexes the byte
                                        // table at 2149056512 + 4364, that byte goes through the
                                        // routine at 2147745792 - 14216, and a record is spawned
                                        // when rand() & 255 is below its result.
                                        c.V0 = psMem.ReadU16(c.S3 + 52);
                                        c.S0 = (uint)(c.V0 & 3072U);
                                        if (c.S0 == 0U)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.RA = 2149244316;
                                            SoTN_main.rand(c, m);
                                            c.V1 = (uint)(c.S0 >> 10);
                                            c.At = 2149056512;
                                            c.At = (uint)(c.At + c.V1);
                                            c.A0 = psMem.ReadU8(c.At + 4364);
                                            c.V1 = 2147745792U;
                                            c.V1 = psMem.ReadU32(c.V1 - 14216);
                                            c.S0 = (uint)(c.V0 & 255U);
                                            c.RA = 2149244352;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (uint)(((int)c.S0 < (int)c.V0) ? 1 : 0);
                                            if (c.S0 == 0U)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.A0 = 2148007936U;
                                                c.A0 = (uint)(c.A0 - 22184);
                                                c.A1 = c.A0 + 6016;
                                                c.RA = 2149244380;
                                                Dispatcher.Call(c, m, 2149255308U);
                                                c.S1 = c.V0;
                                                if (c.S1 == 0U)
                                                {
                                                    c.S5 = 0;
                                                }
                                                else
                                                {
                                                    c.S5 = 0;
                                                    // When the low 7 bits of the source's +106 kept at
                                                    // SP+24 equal 5, the value comes from a table of u16
                                                    // pairs at 2149056512 + 4480. rand() & 4095 is
                                                    // compared with each first half, and the second half
                                                    // of the first pair not below it is taken. Example:
                                                    // r = 100 with pairs (50, a) then (200, b) gives b.
                                                    c.V1 = psMem.ReadU16(c.SP + 24);
                                                    c.V0 = 5;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S0 = 2149056512U;
                                                        c.S0 = (uint)(c.S0 + 4480);
                                                        c.RA = 2149244424;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = (uint)(c.V0 & 4095U);
                                                        while (true)
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = psMem.ReadU16(c.S0 + 0);
                                                            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
                                                            if (c.V0 == 0U)
                                                            {
                                                                c.S0 = (uint)(c.S0 + 2);
                                                                break;
                                                            }
                                                            c.S0 = (uint)(c.S0 + 2);
                                                            c.S0 = (uint)(c.S0 + 2);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Otherwise the routine at 2147745792 - 14212 is
                                                        // called with the descriptor, and its result picks
                                                        // the value. Bit 64 takes the descriptor's u16 at
                                                        // +26. Bit 32 takes the u16 at +28. Anything else
                                                        // indexes the u16 table at 2149056512 + 4416 with
                                                        // the result itself.
                                                        c.V0 = 2147745792U;
                                                        c.V0 = psMem.ReadU32(c.V0 - 14212);
                                                        c.A0 = c.S6;
                                                        c.RA = 2149244476;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0;
                                                        c.V0 = (uint)(c.V1 & 64U);
                                                        if (c.V0 == 0U)
                                                        {
                                                            c.S2 = c.V1;
                                                        }
                                                        else
                                                        {
                                                            c.S2 = c.V1;
                                                            c.S2 = psMem.ReadU16(c.S6 + 26);
                                                            c.V0 = 371;
                                                            c.V1 = (uint)(c.S2 & 65535U);
                                                            // On the bit-64 path, 371 becomes 362 when the word
                                                            // at 2147745792 - 16928 is zero, and S5 stays 0.
                                                            // Every other bit-64 value puts the bitmap table
                                                            // entry for the target's +58 in S5.
                                                            if (c.V1 == c.V0)
                                                            {
                                                                c.V0 = 2147745792U;
                                                                c.V0 = psMem.ReadU32(c.V0 - 16928);
                                                                if (c.V0 == 0U)
                                                                {
                                                                    c.S2 = 362;
                                                                    goto UseDrop;
                                                                }
                                                            }
                                                            c.V0 = psMem.ReadU16(c.S3 + 58);
                                                            c.V0 = (uint)(c.V0 << 1);
                                                            c.At = 2149056512;
                                                            c.At = (uint)(c.At + c.V0);
                                                            c.S5 = psMem.ReadU16(c.At + 3564);
                                                            c.V0 = (uint)(c.S2 & 65535U);
                                                            goto SpawnDrop;
                                                        }
                                                        c.V0 = (uint)(c.V1 & 32U);
                                                        if (c.V0 == 0U)
                                                        {
                                                            c.V0 = (uint)(c.S2 & 65535U);
                                                            goto LookupDrop;
                                                        }
                                                        c.V0 = (uint)(c.S2 & 65535U);
                                                        c.S2 = psMem.ReadU16(c.S6 + 28);
                                                        c.V0 = (uint)(c.S2 & 65535U);
                                                        goto SpawnDrop;
                                                    }
                                                    c.S2 = psMem.ReadU16(c.S0 + 0);
                                                    c.V0 = (uint)(c.S2 & 65535U);
                                                    goto SpawnDrop;

                                                LookupDrop:
                                                    c.V0 = (uint)(c.V0 << 1);
                                                    c.At = 2149056512;
                                                    c.At = (uint)(c.At + c.V0);
                                                    c.S2 = psMem.ReadU16(c.At + 4416);

                                                UseDrop:
                                                    c.V0 = (uint)(c.S2 & 65535U);

                                                SpawnDrop:
                                                    c.V0 = (uint)((c.V0 < 128U) ? 1 : 0);
                                                    if (c.V0 != 0U)
                                                    {
                                                        c.A0 = 3;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 3;
                                                        c.S2 = (uint)(c.S2 - 128);
                                                        c.A0 = 10;
                                                    }
                                                    c.A1 = psMem.ReadU32(c.SP + 40);
                                                    c.A2 = c.S1;
                                                    c.RA = 2149244664;
                                                    CreateEntityFromEntity_rnz0(c, m);
                                                    // The new record gets the value at +48, S5 at +148
                                                    // and the constant 4294705152 | 32768 at +12.
                                                    c.V1 = 4294705152U;
                                                    c.V1 = (uint)(c.V1 | 32768U);
                                                    c.V0 = (uint)(c.S5 & 65535U);
                                                    psMem.WriteU32(c.S1 + 148, c.V0);
                                                    psMem.WriteU16(c.S1 + 48, (ushort)c.S2);
                                                    psMem.WriteU32(c.S1 + 12, c.V1);
                                                }
                                                c.S1 = c.S3;
                                            }
                                        }
                                        // Marks each chain part as the live-target loop does, with
                                        // three differences. +52 first gets the bits of 1048576 |
                                        // 49408 set and is masked with 3758030848 | 65535. +106 is
                                        // refilled from +22 whenever it is zero. No countdown or
                                        // +88 copy is made.
                                        c.A1 = 1048576;
                                        c.A1 = (uint)(c.A1 | 49408U);
                                        c.A0 = 3758030848U;
                                        c.A0 = (uint)(c.A0 | 65535U);
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = psMem.ReadU32(c.S1 + 52);
                                            c.V1 = psMem.ReadU16(c.S1 + 106);
                                            c.V0 = (uint)(c.V0 | c.A1);
                                            c.V0 = (uint)(c.V0 & c.A0);
                                            if (c.V1 != 0U)
                                            {
                                                psMem.WriteU32(c.S1 + 52, c.V0);
                                            }
                                            else
                                            {
                                                psMem.WriteU32(c.S1 + 52, c.V0);
                                                c.V0 = psMem.ReadU16(c.S1 + 22);
                                                psMem.WriteU16(c.S1 + 106, (ushort)c.V0);
                                            }
                                            c.V0 = psMem.ReadU32(c.S1 + 52);
                                            c.A3 = psMem.ReadU8(c.SP + 48);
                                            c.V0 = (uint)(c.V0 | 15U);
                                            psMem.WriteU8(c.S1 + 73, (byte)c.A3);
                                            psMem.WriteU32(c.S1 + 52, c.V0);
                                            c.S1 = psMem.ReadU32(c.S1 + 96);
                                            if (c.S1 == 0U) goto NextEntity;
                                        } while (c.S1 != c.S3);
                                        c.S7 = (uint)(c.S7 + 188);
                                        goto AdvanceEntity;

                                    NoDamage:
                                        c.V1 = psMem.ReadU8(c.S3 + 72);
                                        c.V0 = (uint)(c.V1 & 15U);
                                        if (c.V0 != 0U)
                                        {
                                            c.V0 = (uint)(c.V1 | 16U);
                                        }
                                        else
                                        {
                                            c.V0 = (uint)(c.V1 | 16U);
                                            psMem.WriteU8(c.S3 + 72, (byte)c.V0);
                                        }
                                        // With the target's +52 bit 16 set and a nonzero source
                                        // +64, code 1553 is passed to the routine at 2147745792 -
                                        // 14372.
                                        c.V0 = psMem.ReadU32(c.S3 + 52);
                                        c.V0 = (uint)(c.V0 & 16U);
                                        if (c.V0 == 0U)
                                        {
                                            c.S1 = c.S3;
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;
                                            c.V0 = (uint)(short)psMem.ReadU16(c.FP + 64);
                                            if (c.V0 != 0U)
                                            {
                                                c.V0 = 2147745792U;
                                                c.V0 = psMem.ReadU32(c.V0 - 14372);
                                                c.A0 = 1553;
                                                c.RA = 2149244876;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Every chain part gets the countdown value from the
                                        // source's +73, plus one for parts above the target's
                                        // address. When this record's +62 is 32767, parts whose
                                        // +62 is not 32767 are left out.
                                        c.A1 = psMem.ReadU16(c.FP + 58);
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)psMem.ReadU16(c.S7 + 0);
                                            c.A3 = 32767;
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(short)psMem.ReadU16(c.S1 + 62);
                                                if (c.V0 != c.V1) goto NextPart;
                                            }
                                            c.V1 = (uint)(c.S1 + c.A1);
                                            c.A0 = psMem.ReadU8(c.FP + 73);
                                            c.V0 = (uint)((c.S3 < c.S1) ? 1 : 0);
                                            if (c.V0 == 0U)
                                            {
                                                psMem.WriteU8(c.V1 + 109, (byte)c.A0);
                                            }
                                            else
                                            {
                                                psMem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                c.V0 = (uint)(c.A0 + 1);
                                                psMem.WriteU8(c.V1 + 109, (byte)c.V0);
                                            }

                                        NextPart:
                                            c.S1 = psMem.ReadU32(c.S1 + 96);
                                        } while (c.S1 != 0U && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }

            // NextEntity moves S7 along with the record pointer. AdvanceEntity is entered by paths
            // that have already done so.
            NextEntity:
                c.S7 = (uint)(c.S7 + 188);

            AdvanceEntity:
                c.A3 = psMem.ReadU32(c.SP + 40);
                c.V0 = 2148007936U;
                c.V0 = (uint)(c.V0 - 16168);
                c.A3 = (uint)(c.A3 + 188);
                c.V0 = (uint)((c.A3 < c.V0) ? 1 : 0);
                if (c.V0 == 0U) break;
                psMem.WriteU32(c.SP + 40, c.A3);
            }
            psMem.WriteU32(c.SP + 40, c.A3);
        }

        // Walks the contact-effect list again from the same head. Each node whose +50 is not 8
        // gets its four byte pairs from two tables indexed by its frame byte at +19. After frame 6
        // is written, its +50 is set back to 8 instead of storing the next frame.
        c.V0 = 2148073472U;
        c.V0 = psMem.ReadU32(c.V0 + 29688);
        c.V1 = (uint)(c.V0 << 1);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 << 2);
        c.V0 = 2148007936U;
        c.V0 = (uint)(c.V0 + 28652);
        c.S0 = (uint)(c.V1 + c.V0);
        if (c.S0 == 0U)
        {
            c.A1 = 8;
        }
        else
        {
            c.A1 = 8;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = psMem.ReadU16(c.S0 + 50);
                if (c.V0 != c.A1)
                {
                    c.A3 = psMem.ReadU8(c.S0 + 19);
                    psMem.WriteU8(c.SP + 48, (byte)c.A3);
                    c.A0 = psMem.ReadU8(c.SP + 48);
                    c.At = 2149056512;
                    c.At = (uint)(c.At + c.A0);
                    // u comes from 2149056512 + 4368 + frame and v from 2149056512 + 4376 + frame.
                    // Left and top corners get u or v, right and bottom get them plus 32, matching
                    // the corner layout set up in the first walk. Example: frame 2 reads offsets
                    // 4370 and 4378.
                    c.V0 = psMem.ReadU8(c.At + 4368);
                    c.V1 = (uint)(c.V0 + 32);
                    psMem.WriteU8(c.S0 + 36, (byte)c.V0);
                    psMem.WriteU8(c.S0 + 12, (byte)c.V0);
                    psMem.WriteU8(c.S0 + 48, (byte)c.V1);
                    psMem.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.At = 2149056512;
                    c.At = (uint)(c.At + c.A0);
                    c.V0 = psMem.ReadU8(c.At + 4376);
                    c.A3 = (uint)(c.A3 + 1);
                    psMem.WriteU8(c.SP + 48, (byte)c.A3);
                    c.V1 = (uint)(c.V0 + 32);
                    psMem.WriteU8(c.S0 + 25, (byte)c.V0);
                    psMem.WriteU8(c.S0 + 13, (byte)c.V0);
                    psMem.WriteU8(c.S0 + 49, (byte)c.V1);
                    psMem.WriteU8(c.S0 + 37, (byte)c.V1);
                    c.V0 = psMem.ReadU8(c.SP + 48);
                    // The frame count runs 0 through 6. Once the incremented value reaches 7 the
                    // node is reset rather than advanced.
                    c.V0 = (uint)((c.V0 < 7U) ? 1 : 0);
                    if (c.V0 == 0U)
                    {
                        psMem.WriteU16(c.S0 + 50, (ushort)c.A1);
                    }
                    else
                    {
                        c.A3 = psMem.ReadU8(c.SP + 48);
                        psMem.WriteU8(c.S0 + 19, (byte)c.A3);
                    }
                }
                c.S0 = psMem.ReadU32(c.S0 + 0);
            } while (c.S0 != 0U);
        }

        // Restores the ten saved registers from the frame and releases its 96 bytes, mirroring the
        // prologue.
        c.RA = psMem.ReadU32(c.SP + 92);
        c.FP = psMem.ReadU32(c.SP + 88);
        c.S7 = psMem.ReadU32(c.SP + 84);
        c.S6 = psMem.ReadU32(c.SP + 80);
        c.S5 = psMem.ReadU32(c.SP + 76);
        c.S4 = psMem.ReadU32(c.SP + 72);
        c.S3 = psMem.ReadU32(c.SP + 68);
        c.S2 = psMem.ReadU32(c.SP + 64);
        c.S1 = psMem.ReadU32(c.SP + 60);
        c.S0 = psMem.ReadU32(c.SP + 56);
        c.SP = (uint)(c.SP + 96);
    }
}
