using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void HitDetection_no3_Impl(CpuContext c, IMemory m)
        {
            // The memory interface is used as PSMemory throughout, and all reads and writes below
            // go through it. They use fixed addresses, or offsets from values held in the context.
            var mem = (PSMemory)m;
            // Takes 96 bytes below SP. Offsets 56 to 92 keep the values restored at the end. SP+16
            // (y), SP+24 (a 16-bit work slot and later the hit value), SP+32 (a box byte minus
            // one), SP+40 (current record pointer) and SP+48 (hit byte) carry state from one step
            // to the next.
            c.SP -= 96; // addiu sp, sp, -96
            // A2 walks a table of 48 words starting at 528482304, one word per first-array record.
            // S4 walks 48 rows of 16 bytes starting at 528482304+192, so the word table ends
            // exactly where the row table begins (48 × 4 = 192).
            c.A2 = 528482304; // lui a2, 8064
            mem.WriteU32(c.SP + 72, c.S4);
            c.S4 = 528482304; // lui s4, 8064
            c.S4 = c.S4 | 192; // ori s4, s4, 192
            // A3 walks the first array: records of 188 bytes from 2147942400+13272 up to the limit
            // 2147942400+22296, which gives (22296 − 13272) / 188 = 48 records.
            c.A3 = 2147942400; // lui a3, 32775
            c.A3 = c.A3 + 13272; // addiu a3, a3, 13272
            c.V0 = 1; // addiu v0, $zero, 1
            // RA, FP and S0–S7 go to SP+56..92 and are reloaded from the same slots at the end. FP
            // and S1–S7 are all overwritten below, so the restore order does not matter but the
            // slots must match.
            mem.WriteU32(c.SP + 92, c.RA);
            mem.WriteU32(c.SP + 88, c.FP);
            mem.WriteU32(c.SP + 84, c.S7);
            mem.WriteU32(c.SP + 80, c.S6);
            mem.WriteU32(c.SP + 76, c.S5);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            mem.WriteU32(c.SP + 56, c.S0);
            // V0 was just set to 1, so control takes the second branch and enters the loop. The
            // current record address is kept at SP+40 in both branches.
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 40, c.A3);
            }
            else
            {
                mem.WriteU32(c.SP + 40, c.A3);
                // A1 is the record address plus 71. So A1−11 is offset +60, A1−69 is +2, A1−55 is
                // +16, A1−51 is +20, A1−65 is +6, A1−53 is +18, A1−1 is +70 and A1 itself is +71.
                // The same record offsets are read again in the second pass through S7.
                c.A1 = c.A3 + 71; // addiu a1, a3, 71
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The +60 halfword goes into the word table even when it is zero. A zero entry
                    // can never share a bit with the masks tested later, so such a record is never
                    // matched and its row is left untouched.
                    c.V0 = mem.ReadU16(c.A1 - 11);
                    if (c.V0 == 0)
                    {
                        mem.WriteU32(c.A2, c.V0);
                    }
                    else
                    {
                        mem.WriteU32(c.A2, c.V0);
                        // A record with bit 128 in its +60 halfword keeps its nonzero word entry
                        // but gets no row data and no bounds test. The search later checks that
                        // bit and counts such a record as a hit without any overlap test.
                        c.V0 = c.V0 & 128;
                        if (c.V0 == 0)
                        {
                            // x is the signed halfword at +2 shifted by the signed halfword at
                            // +16. The shift is subtracted when the +20 halfword is nonzero and
                            // added when it is zero. Example: +2 = 100 and +16 = 8 give 92 with
                            // +20 = 1, and 108 with +20 = 0.
                            c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69);
                            mem.WriteU32(c.S4, c.V1);
                            c.V0 = mem.ReadU16(c.A1 - 51);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55);
                                c.V0 = c.V1 - c.V0;
                            }
                            else
                            {
                                c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55);
                                c.V0 = c.V0 + c.V1;
                            }
                            // x is written to the row before the bounds tests. A rejected row
                            // therefore still holds it, but the record's word entry is cleared
                            // below, so the row is never read for that record.
                            mem.WriteU32(c.S4, c.V0);
                            c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65);
                            c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53);
                            c.V0 = mem.ReadU32(c.S4);
                            c.V0 = c.V0 + 32;
                            // An unsigned compare of x + 32 against 321 accepts x from −32 to 288.
                            // Any x below −32 wraps to a huge value and fails. Example: x = −40
                            // gives 0xFFFFFFF8 and is rejected, while x = 288 gives 320 and
                            // passes.
                            c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.S3 = c.A0 + c.V1;
                            }
                            else
                            {
                                // y is the signed halfword at +6 plus the signed halfword at +18.
                                // The same wrap test against 289 accepts y from −32 to 256.
                                c.S3 = c.A0 + c.V1;
                                c.V0 = c.S3 + 32;
                                c.V0 = (uint)(c.V0 < 289 ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    // Both box bytes, +70 and +71, must be nonzero for the row to
                                    // be filled. A zero in either leads to the same clearing as a
                                    // bounds failure.
                                    c.V1 = mem.ReadU8(c.A1 - 1);
                                    if (c.V1 != 0)
                                    {
                                        c.V0 = mem.ReadU8(c.A1);
                                        if (c.V0 != 0) goto L0;
                                    }
                                }
                            }
                            // Any failed test clears this record's word entry to zero, so no mask
                            // will select it in the second pass. S4 still moves on by 16 so that
                            // rows stay aligned with words.
                            mem.WriteU32(c.A2, 0);
                            goto L1;
                            L0:
                            c.S4 = c.S4 + 4;
                            mem.WriteU32(c.S4, c.V1);
                            c.S4 = c.S4 + 4;
                            mem.WriteU32(c.S4, c.S3);
                            c.V0 = mem.ReadU8(c.A1);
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
                    c.A1 = c.A1 + 188;
                    // The record pointer is reloaded from SP+40, moved 188 bytes on and compared
                    // with the end address. The loop stops once all 48 records are done.
                    c.A3 = mem.ReadU32(c.SP + 40);
                    c.V0 = 2147942400; // lui v0, 32775
                    c.V0 = c.V0 + 22296; // addiu v0, v0, 22296
                    c.A3 = c.A3 + 188; // addiu a3, a3, 188
                    c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                    if (c.V0 == 0) break;
                    mem.WriteU32(c.SP + 40, c.A3);
                }
                mem.WriteU32(c.SP + 40, c.A3);
            }
            // Second pass: A3 walks records of 188 bytes from 2147942400+25304 to the limit
            // 2148007936−16168. The span is 24064 bytes, and 24064 / 188 = 128 records. SP+40
            // holds the pointer because A3 is reused for small constants throughout the body.
            c.A3 = 2147942400; // lui a3, 32775
            c.A3 = c.A3 + 25304; // addiu a3, a3, 25304
            c.V0 = 1; // addiu v0, $zero, 1
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 40, c.A3);
            }
            else
            {
                mem.WriteU32(c.SP + 40, c.A3);
                // S7 sits 62 bytes into the current record. S7−2 is +60, S7+8 and S7+9 are +70 and
                // +71, S7−10 is +52, S7−60 is +2, S7−46 is +16, S7−42 is +20, S7−56 is +6, S7−44
                // is +18, S7+2 is +64, S7+4 is +66, S7+6 is +68, S7+10 is +72, S7−26 is +36 and
                // S7+30 is +92. Every path to the next record adds 188 to S7.
                c.S7 = c.A3 + 62; // addiu s7, a3, 62
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // S5 keeps this record's +60 halfword for most of the body. A zero value, a
                    // zero box byte, or bit 256 in the word at +52 ends the record's turn without
                    // any change, not even the countdown step.
                    c.S5 = mem.ReadU16(c.S7 - 2);
                    if (c.S5 != 0)
                    {
                        c.V0 = mem.ReadU8(c.S7 + 8);
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU8(c.S7 + 9);
                            if (c.V0 != 0)
                            {
                                // Bit 256 of +52 is one of the bits the chain update at the end of
                                // the L22 path sets (0x10C100). Records updated there are skipped
                                // here on every later call.
                                c.V0 = mem.ReadU32(c.S7 - 10);
                                c.V0 = c.V0 & 256;
                                if (c.V0 != 0)
                                {
                                    c.S0 = 0; // addiu s0, $zero, 0
                                }
                                else
                                {
                                    c.S0 = 0; // addiu s0, $zero, 0
                                    // Steps each of the 11 bytes at +109 to +119 down by one if it
                                    // is above zero, so these slots count down once per call and
                                    // stop at zero. The index is masked to 16 bits and the loop
                                    // ends when it reaches 11.
                                    do
                                    {
                                        Interrupts.Poll(c, m);
                                        c.A3 = mem.ReadU32(c.SP + 40);
                                        c.V0 = c.S0 & 65535;
                                        c.V1 = c.A3 + c.V0;
                                        c.V0 = mem.ReadU8(c.V1 + 109);
                                        if (c.V0 == 0)
                                        {
                                            c.S0 = c.S0 + 1;
                                        }
                                        else
                                        {
                                            c.S0 = c.S0 + 1;
                                            c.V0 = mem.ReadU8(c.V1 + 109);
                                            c.V0 = c.V0 - 1;
                                            mem.WriteU8(c.V1 + 109, (byte)c.V0);
                                        }
                                        c.V0 = (uint)(c.S0 << 16) >> 16;
                                        c.V0 = (uint)(c.V0 < 11 ? 1 : 0);
                                    } while (c.V0 != 0);
                                    // Computes this record's x into S6 the same way as the first
                                    // pass: +2 adjusted by +16 according to +20. Here the
                                    // halfwords are read unsigned, so only the low 16 bits of S6
                                    // carry meaning.
                                    c.V0 = mem.ReadU16(c.S7 - 42);
                                    c.S6 = mem.ReadU16(c.S7 - 60);
                                    if (c.V0 == 0) goto L4;
                                    c.V0 = mem.ReadU16(c.S7 - 46);
                                    c.V0 = c.S6 - c.V0;
                                    goto L5;
                                    // Reached from the search when the matching first-array word
                                    // has bit 128. A3 holds 255, which becomes the hit byte at
                                    // SP+48. The low 7 bits of that record's +106 halfword go to
                                    // this record's +68. No overlap test is made, and S4 is left
                                    // at that record's row start.
                                    L3:
                                    Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU16(c.FP + 106);
                                    mem.WriteU8(c.SP + 48, (byte)c.A3);
                                    c.V0 = c.V0 & 127;
                                    mem.WriteU16(c.S7 + 6, (ushort)c.V0);
                                    goto L10;
                                    L4:
                                    c.V0 = mem.ReadU16(c.S7 - 46);
                                    c.V0 = c.S6 + c.V0;
                                    L5:
                                    c.S6 = c.V0;
                                    // Bounds test on 16 bits: (x + 31) masked to 16 bits must be
                                    // below 319, so x from −31 (0xFFE1) to 287 passes. Example: x
                                    // = 0xFFE0 (−32) gives 0xFFFF and fails, while x = 287 gives
                                    // 318 and passes. A failure moves on to the next record.
                                    c.V0 = c.S6 + 31;
                                    c.V0 = (uint)(c.V0 << 16) >> 16;
                                    c.A0 = mem.ReadU16(c.S7 - 56);
                                    c.V1 = mem.ReadU16(c.S7 - 44);
                                    c.V0 = (uint)(c.V0 < 319 ? 1 : 0);
                                    // y is the +6 halfword plus the +18 halfword, kept at SP+16 as
                                    // 16 bits. The same masked test against 287 accepts y from −31
                                    // to 255.
                                    c.A0 = c.A0 + c.V1;
                                    if (c.V0 == 0)
                                    {
                                        mem.WriteU16(c.SP + 16, (ushort)c.A0);
                                        goto L28;
                                    }
                                    mem.WriteU16(c.SP + 16, (ushort)c.A0);
                                    c.V0 = c.A0 + 31;
                                    c.V0 = (uint)(c.V0 << 16) >> 16;
                                    c.V0 = (uint)(c.V0 < 287 ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        // S2 takes bits 1 to 5 of the +60 halfword (mask 62). Only
                                        // first-array records whose word entry shares one of these
                                        // bits are tested. With S2 zero the search is skipped and
                                        // SP+48 stays 0.
                                        c.S2 = c.S5 & 62;
                                        goto L28;
                                    }
                                    c.S2 = c.S5 & 62;
                                    // SP+48 starts at 0 and becomes 255 once a hit is found. SP+32
                                    // gets the +70 byte minus one and S3 the +71 byte minus one.
                                    // These are this record's terms in the two overlap sums.
                                    mem.WriteU8(c.SP + 48, (byte)0);
                                    c.V0 = mem.ReadU8(c.S7 + 9);
                                    c.V1 = mem.ReadU8(c.S7 + 8);
                                    c.S3 = c.V0 - 1;
                                    c.V1 = c.V1 - 1;
                                    if (c.S2 == 0)
                                    {
                                        mem.WriteU32(c.SP + 32, c.V1);
                                    }
                                    else
                                    {
                                        mem.WriteU32(c.SP + 32, c.V1);
                                        // The search starts at first-array record 1, not 0: FP
                                        // starts at 13272+188, A2 at the second word and S4 at the
                                        // second row (192 + 16 = 208). Record 0 is tested
                                        // separately after the search. FP and S1 move by 188 bytes
                                        // per step.
                                        c.A2 = 528482304; // lui a2, 8064
                                        c.A2 = c.A2 | 4; // ori a2, a2, 4
                                        c.S4 = 528482304; // lui s4, 8064
                                        c.FP = 2147942400; // lui fp, 32775
                                        c.FP = c.FP + 13460; // addiu fp, fp, 13460
                                        c.V0 = 1; // addiu v0, $zero, 1
                                        if (c.V0 == 0)
                                        {
                                            c.S4 = c.S4 | 208; // ori s4, s4, 208
                                        }
                                        else
                                        {
                                            c.S4 = c.S4 | 208; // ori s4, s4, 208
                                            // S1 is FP+72. S1−14 is that record's +58, S1−20 is
                                            // +52, S1 is +72, S1+34 is +106 and S1+112 is +184.
                                            c.S1 = c.FP + 72; // addiu s1, fp, 72
                                            while (true)
                                            {
                                                Interrupts.Poll(c, m);
                                                // V1 is the word the first pass saved for this
                                                // first-array record, and its AND with S2 decides
                                                // whether the pair is tested at all. A miss advances
                                                // A2 by 4 and S4 by 16.
                                                c.V1 = mem.ReadU32(c.A2);
                                                c.V0 = c.S2 & 65535;
                                                c.V0 = c.V0 & c.V1;
                                                if (c.V0 != 0)
                                                {
                                                    // The first-array record's +58 halfword indexes this
                                                    // record's countdown bytes at +109. A nonzero slot,
                                                    // set by the chain updates further down, blocks the
                                                    // pair until the per-call countdown brings it back
                                                    // to zero.
                                                    c.V0 = mem.ReadU16(c.S1 - 14);
                                                    c.A3 = mem.ReadU32(c.SP + 40);
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = mem.ReadU8(c.V0 + 109);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.V1 & 128;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.V1 & 128;
                                                        if (c.V0 != 0)
                                                        {
                                                            // Bit 128 in the saved word sends the pair straight
                                                            // to L3 as a hit, because the first pass stored no
                                                            // row for such a record.
                                                            c.A3 = 255; // addiu a3, $zero, 255
                                                            goto L3;
                                                        }
                                                        c.A3 = 255; // addiu a3, $zero, 255
                                                        // Overlap on x: sum = the row's +70 word + (this +70
                                                        // − 1). The 16-bit value rowX − S6 + sum must not
                                                        // exceed 2 × sum, which holds exactly when |rowX −
                                                        // S6| ≤ sum. Example: sum 10 and rowX − S6 = −3 give
                                                        // 7 ≤ 20, so they overlap; −12 gives 0xFFFE, so they
                                                        // miss.
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 4;
                                                        c.V1 = mem.ReadU32(c.S4);
                                                        c.A3 = mem.ReadU32(c.SP + 32);
                                                        c.V1 = c.A3 + c.V1;
                                                        c.V0 = c.V0 - c.S6;
                                                        c.V0 = c.V0 + c.V1;
                                                        // Storing to SP+24 as a halfword and reading it back
                                                        // truncates the result to 16 bits. A negative offset
                                                        // below −sum therefore becomes a large value and
                                                        // fails the compare.
                                                        mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                        c.V0 = mem.ReadU16(c.SP + 24);
                                                        c.V1 = c.V1 << 1;
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                        if (c.V0 != 0)
                                                        {
                                                            c.S4 = c.S4 + 4;
                                                        }
                                                        else
                                                        {
                                                            c.S4 = c.S4 + 4;
                                                            // The same test on y uses the row's y and +71 word,
                                                            // with S3 and the y at SP+16. S4 advances 4 bytes at
                                                            // each read, so after a full hit it points 16 past
                                                            // the matched row; the midpoint step later relies on
                                                            // this.
                                                            c.V0 = mem.ReadU16(c.S4);
                                                            c.S4 = c.S4 + 4;
                                                            c.V1 = mem.ReadU32(c.S4);
                                                            c.A3 = mem.ReadU16(c.SP + 16);
                                                            c.V1 = c.S3 + c.V1;
                                                            c.V0 = c.V0 - c.A3;
                                                            c.V0 = c.V0 + c.V1;
                                                            mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                            c.V0 = mem.ReadU16(c.SP + 24);
                                                            c.V1 = c.V1 << 1;
                                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                            if (c.V0 != 0)
                                                            {
                                                                c.S4 = c.S4 + 4;
                                                            }
                                                            else
                                                            {
                                                                c.S4 = c.S4 + 4;
                                                                // Both axes overlap. S0 gets the low 7 bits of the
                                                                // first-array record's +106 halfword. If bit 1048576
                                                                // is set in both records' +52 words, only that value
                                                                // and the hit byte are written, and nothing is
                                                                // stored into the first-array record.
                                                                c.A0 = mem.ReadU16(c.S1 + 34);
                                                                c.V0 = mem.ReadU32(c.S1 - 20);
                                                                c.V1 = mem.ReadU32(c.S7 - 10);
                                                                c.V0 = c.V0 & c.V1;
                                                                c.V1 = 1048576; // lui v1, 16
                                                                c.V0 = c.V0 & c.V1;
                                                                if (c.V0 != 0)
                                                                {
                                                                    c.S0 = c.A0 & 127;
                                                                }
                                                                else
                                                                {
                                                                    c.S0 = c.A0 & 127;
                                                                    // Stores this record's address at the first-array
                                                                    // record's +184. Its +72 byte is set to 3 when this
                                                                    // record's +60 has bit 8, and to 1 otherwise.
                                                                    c.A3 = mem.ReadU32(c.SP + 40);
                                                                    c.V0 = c.S5 & 8;
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        mem.WriteU32(c.S1 + 112, c.A3);
                                                                    }
                                                                    else
                                                                    {
                                                                        mem.WriteU32(c.S1 + 112, c.A3);
                                                                        c.A3 = 3; // addiu a3, $zero, 3
                                                                        mem.WriteU8(c.S1, (byte)c.A3);
                                                                        goto L6;
                                                                    }
                                                                    c.V0 = 1; // addiu v0, $zero, 1
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
                                                                    L6:
                                                                    c.V0 = c.S0 & 65535;
                                                                    c.A3 = 3;
                                                                    if (c.V0 != 3)
                                                                    {
                                                                        c.V1 = c.S0 & 65535;
                                                                    }
                                                                    else
                                                                    {
                                                                        c.V1 = c.S0 & 65535;
                                                                        c.V0 = mem.ReadU32(c.S7 - 10);
                                                                        c.V0 = c.V0 & 32768;
                                                                        if (c.V0 == 0)
                                                                        {
                                                                            c.V0 = 4; // addiu v0, $zero, 4
                                                                            goto L7;
                                                                        }
                                                                        c.V0 = 4; // addiu v0, $zero, 4
                                                                        c.V0 = 2147745792; // lui v0, 32772
                                                                        c.V0 = mem.ReadU32(c.V0 - 14372);
                                                                        c.A0 = 1553; // addiu a0, $zero, 1553
                                                                        c.RA = 2149326908;
                                                                        Dispatcher.Call(c, m, c.V0);
                                                                        c.V0 = 2; // addiu v0, $zero, 2
                                                                        mem.WriteU8(c.S1, (byte)c.V0);
                                                                        c.V1 = c.S0 & 65535;
                                                                    }
                                                                    c.V0 = 4; // addiu v0, $zero, 4
                                                                    L7:
                                                                    if (c.V1 != c.V0)
                                                                    {
                                                                        c.A3 = 255; // addiu a3, $zero, 255
                                                                        goto L8;
                                                                    }
                                                                    c.A3 = 255; // addiu a3, $zero, 255
                                                                    c.V0 = mem.ReadU32(c.S7 - 10);
                                                                    c.V0 = c.V0 & 16384;
                                                                    if (c.V0 == 0) goto L8;
                                                                    c.V0 = 2147745792; // lui v0, 32772
                                                                    c.V0 = mem.ReadU32(c.V0 - 14372);
                                                                    c.A0 = 1553; // addiu a0, $zero, 1553
                                                                    c.RA = 2149326972;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2; // addiu v0, $zero, 2
                                                                    mem.WriteU8(c.S1, (byte)c.V0);
                                                                }
                                                                c.A3 = 255; // addiu a3, $zero, 255
                                                                // Common end of a search hit: the 7-bit value goes
                                                                // to this record's +68 and SP+48 becomes 255. The
                                                                // search stops at the first hit, so later
                                                                // first-array records are not tested against this
                                                                // record.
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
                                                c.V0 = 2147942400; // lui v0, 32775
                                                c.V0 = c.V0 + 22296; // addiu v0, v0, 22296
                                                c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
                                                if (c.V0 == 0) break;
                                                c.S1 = c.S1 + 188;
                                            }
                                            c.S1 = c.S1 + 188;
                                        }
                                    }
                                    // If bit 1 of this record's +60 is set, first-array record 0
                                    // gets its own test, unless SP+48 already shows a hit. In that
                                    // case A2 is reset and control goes straight to L12.
                                    L10:
                                    c.V0 = c.S5 & 1;
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = mem.ReadU8(c.SP + 48);
                                        if (c.V0 != 0)
                                        {
                                            c.A2 = 528482304; // lui a2, 8064
                                            goto L12;
                                        }
                                        c.A2 = 528482304; // lui a2, 8064
                                        // FP now points at first-array record 0. The offsets 13330
                                        // and 13334 read its +58 and +62, and 13344 and 13456 its
                                        // +72 and +184. It uses word 0 and row 0 (bytes 192 to
                                        // 207), with the same countdown gate and overlap tests as
                                        // the search.
                                        c.FP = 2147942400; // lui fp, 32775
                                        c.FP = c.FP + 13272; // addiu fp, fp, 13272
                                        c.V0 = 2147942400; // lui v0, 32775
                                        c.V0 = mem.ReadU16(c.V0 + 13330);
                                        c.A3 = mem.ReadU32(c.SP + 40);
                                        c.S4 = 528482304; // lui s4, 8064
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = mem.ReadU8(c.V0 + 109);
                                        if (c.V0 != 0)
                                        {
                                            c.S4 = c.S4 | 192; // ori s4, s4, 192
                                        }
                                        else
                                        {
                                            c.S4 = c.S4 | 192; // ori s4, s4, 192
                                            // Record 0's word entry must have bit 1, the same bit
                                            // this branch needs in this record's +60. The record's
                                            // full S2 mask is not used here.
                                            c.V0 = mem.ReadU32(c.A2);
                                            c.V0 = c.V0 & 1;
                                            if (c.V0 != 0)
                                            {
                                                // S4 is set to 192, then 200, then 208, so that
                                                // after both axes pass it again sits 16 bytes past
                                                // the matched row, as it does after a search hit.
                                                c.V0 = mem.ReadU16(c.S4);
                                                c.S4 = 528482304; // lui s4, 8064
                                                c.V1 = 528482304; // lui v1, 8064
                                                c.V1 = mem.ReadU32(c.V1 + 196);
                                                c.A3 = mem.ReadU32(c.SP + 32);
                                                c.V1 = c.A3 + c.V1;
                                                c.V0 = c.V0 - c.S6;
                                                c.V0 = c.V0 + c.V1;
                                                mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                c.V0 = mem.ReadU16(c.SP + 24);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0)
                                                {
                                                    c.S4 = c.S4 | 200; // ori s4, s4, 200
                                                }
                                                else
                                                {
                                                    c.S4 = c.S4 | 200; // ori s4, s4, 200
                                                    c.V0 = mem.ReadU16(c.S4);
                                                    c.S4 = 528482304; // lui s4, 8064
                                                    c.V1 = 528482304; // lui v1, 8064
                                                    c.V1 = mem.ReadU32(c.V1 + 204);
                                                    c.A3 = mem.ReadU16(c.SP + 16);
                                                    c.V1 = c.S3 + c.V1;
                                                    c.V0 = c.V0 - c.A3;
                                                    c.V0 = c.V0 + c.V1;
                                                    mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                                    c.V0 = mem.ReadU16(c.SP + 24);
                                                    c.V1 = c.V1 << 1;
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S4 = c.S4 | 208; // ori s4, s4, 208
                                                    }
                                                    else
                                                    {
                                                        c.S4 = c.S4 | 208; // ori s4, s4, 208
                                                        // After the overlap, this record's signed +64
                                                        // halfword is checked. If it is nonzero and larger
                                                        // than record 0's signed +62, it replaces record 0's
                                                        // +62, and this +66 goes to record 0's +68. Record
                                                        // 0's +184 and +72 are set as in the search.
                                                        // Example: +64 = 5 against +62 = 3 replaces it; 3
                                                        // against 5 does not.
                                                        c.V1 = (uint)(short)mem.ReadU16(c.S7 + 2);
                                                        if (c.V1 != 0)
                                                        {
                                                            c.V0 = 2147942400; // lui v0, 32775
                                                            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13334);
                                                            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                            if (c.V0 == 0)
                                                            {
                                                                c.V0 = c.S5 & 8;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = c.S5 & 8;
                                                                c.A3 = mem.ReadU32(c.SP + 40);
                                                                c.At = 2147942400;
                                                                mem.WriteU32(c.At + 13456, c.A3);
                                                                if (c.V0 == 0)
                                                                {
                                                                    c.A3 = 3; // addiu a3, $zero, 3
                                                                }
                                                                else
                                                                {
                                                                    c.A3 = 3; // addiu a3, $zero, 3
                                                                    c.At = 2147942400;
                                                                    mem.WriteU8(c.At + 13344, (byte)c.A3);
                                                                    goto L11;
                                                                }
                                                                c.V0 = 1; // addiu v0, $zero, 1
                                                                c.At = 2147942400;
                                                                mem.WriteU8(c.At + 13344, (byte)c.V0);
                                                                L11:
                                                                c.V0 = mem.ReadU16(c.S7 + 4);
                                                                mem.WriteU16(c.FP + 68, (ushort)c.V0);
                                                                c.V0 = mem.ReadU16(c.S7 + 2);
                                                                mem.WriteU16(c.FP + 62, (ushort)c.V0);
                                                            }
                                                        }
                                                        // Marks the hit in SP+48, stores the low 7 bits of
                                                        // record 0's +106 in this record's +68, and sets
                                                        // this record's +72 byte to 128.
                                                        c.A3 = 255; // addiu a3, $zero, 255
                                                        mem.WriteU8(c.SP + 48, (byte)c.A3);
                                                        c.V1 = mem.ReadU16(c.FP + 106);
                                                        c.V0 = 128; // addiu v0, $zero, 128
                                                        mem.WriteU8(c.S7 + 10, (byte)c.V0);
                                                        c.V1 = c.V1 & 127;
                                                        mem.WriteU16(c.S7 + 6, (ushort)c.V1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // With no hit, SP+48 is still 0 and the record is finished.
                                    c.V0 = mem.ReadU8(c.SP + 48);
                                    if (c.V0 == 0) goto L28;
                                    L12:
                                    c.A0 = mem.ReadU32(c.S7 + 30);
                                    if (c.A0 == 0)
                                    {
                                        c.S3 = c.A0;
                                    }
                                    else
                                    {
                                        c.S3 = c.A0;
                                        c.V0 = mem.ReadU16(c.S7 + 6);
                                        mem.WriteU16(c.S3 + 68, (ushort)c.V0);
                                        c.V0 = mem.ReadU8(c.S7 + 10);
                                        mem.WriteU8(c.S3 + 72, (byte)c.V0);
                                        goto L13;
                                    }
                                    c.S3 = mem.ReadU32(c.SP + 40);
                                    L13:
                                    c.V0 = mem.ReadU32(c.S3 + 52);
                                    c.V0 = c.V0 & 256;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = mem.ReadU8(c.SP + 48);
                                        if (c.V0 != 0)
                                        {
                                            // SP+24 now holds the hit value (the matched record's
                                            // +106 low 7 bits) and keeps it until the L22 path
                                            // checks for 5. Value 2, or value 6 together with bit
                                            // 32 of this record's +60, asks for a new record.
                                            c.V0 = mem.ReadU16(c.FP + 106);
                                            c.V0 = c.V0 & 127;
                                            mem.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V1 = mem.ReadU16(c.SP + 24);
                                            c.V0 = 2;
                                            if (c.V1 == 2)
                                            {
                                                c.V0 = 6;
                                            }
                                            else
                                            {
                                                c.V0 = 6;
                                                if (c.V1 != 6)
                                                {
                                                    c.V0 = c.S5 & 32;
                                                    goto L14;
                                                }
                                                c.V0 = c.S5 & 32;
                                                if (c.V0 == 0) goto L14;
                                            }
                                            // The routine at 2149340372 receives A0 and A0+6016.
                                            // When its result in S1 is nonzero, it goes to
                                            // CreateEntityFromEntity_no3 as A2, with A0 = 7 and
                                            // the tested record from SP+40 as A1.
                                            c.A0 = 2148007936; // lui a0, 32776
                                            c.A0 = c.A0 - 22184; // addiu a0, a0, -22184
                                            c.A1 = c.A0 + 6016; // addiu a1, a0, 6016
                                            c.RA = 2149327560;
                                            Dispatcher.Call(c, m, 2149340372);
                                            c.S1 = c.V0;
                                            if (c.S1 == 0)
                                            {
                                                c.A0 = 7; // addiu a0, $zero, 7
                                            }
                                            else
                                            {
                                                c.A0 = 7; // addiu a0, $zero, 7
                                                c.A1 = mem.ReadU32(c.SP + 40);
                                                c.A2 = c.S1;
                                                c.RA = 2149327584;
                                                CreateEntityFromEntity_no3(c, m);
                                            }
                                            L14:
                                            c.V0 = mem.ReadU16(c.S3 + 58);
                                            c.V0 = c.V0 << 1;
                                            c.At = 2149056512;
                                            c.At = c.At + c.V0;
                                            c.S5 = mem.ReadU16(c.At + 7404);
                                            if (c.S5 == 0)
                                            {
                                                c.V0 = 65535; // ori v0, $zero, 65535
                                            }
                                            else
                                            {
                                                c.V0 = 65535; // ori v0, $zero, 65535
                                                c.V0 = c.S5 + c.V0;
                                                c.A1 = c.V0 & 7;
                                                c.A0 = 1; // addiu a0, $zero, 1
                                                c.V0 = c.V0 & 65535;
                                                c.V0 = c.V0 >> 3;
                                                c.At = 2147745792;
                                                c.At = c.At + c.V0;
                                                c.V1 = mem.ReadU8(c.At - 16516);
                                                c.A0 = c.A0 << (int)(c.A1 & 31);
                                                c.V1 = c.V1 | c.A0;
                                                c.At = 2147745792;
                                                c.At = c.At + c.V0;
                                                mem.WriteU8(c.At - 16516, (byte)c.V1);
                                            }
                                            // When bit 2 of the byte at 2148073472+31091 is set
                                            // and S3's +52 lacks bit 16777216,
                                            // BottomCornerText_no3 runs for S3. That bit is then
                                            // set in S3, so later hits on the same record skip
                                            // this step.
                                            c.V0 = 2148073472;
                                            c.V0 = mem.ReadU8(c.V0 + 31091);
                                            c.V0 = c.V0 & 2;
                                            if (c.V0 == 0)
                                            {
                                                c.S1 = 16777216; // lui s1, 256
                                            }
                                            else
                                            {
                                                c.S1 = 16777216; // lui s1, 256
                                                c.V0 = mem.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & c.S1;
                                                if (c.V0 == 0)
                                                {
                                                    // A nonzero word at 2148073472+29712 is first
                                                    // passed, together with the word after it as A0, to
                                                    // the routine stored at 2147745792−14412. It is then
                                                    // set to zero, so this happens once for each value
                                                    // stored there.
                                                    c.S0 = 2148073472;
                                                    c.S0 = c.S0 + 29712;
                                                    c.V0 = mem.ReadU32(c.S0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 2148073472;
                                                        c.A0 = mem.ReadU32(c.A0 + 29716);
                                                        c.V0 = 2147745792;
                                                        c.V0 = mem.ReadU32(c.V0 - 14412);
                                                        c.RA = 2149327768;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        mem.WriteU32(c.S0, 0);
                                                    }
                                                    // S3's +58 halfword picks a 40-byte entry (index × 5
                                                    // × 8) in the table whose base is stored at
                                                    // 2147745792−14328. Example: index 3 gives offset
                                                    // 120. The entry's first word is passed as A0 with
                                                    // A1 = 0.
                                                    c.V1 = mem.ReadU16(c.S3 + 58);
                                                    c.V0 = c.V1 << 2;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.V1 = 2147745792;
                                                    c.V1 = mem.ReadU32(c.V1 - 14328);
                                                    c.V0 = c.V0 << 3;
                                                    c.V0 = c.V0 + c.V1;
                                                    c.A0 = mem.ReadU32(c.V0);
                                                    c.A1 = 0; // addiu a1, $zero, 0
                                                    c.RA = 2149327816;
                                                    BottomCornerText_no3(c, m);
                                                    c.V0 = mem.ReadU32(c.S3 + 52);
                                                    c.V0 = c.V0 | c.S1;
                                                    mem.WriteU32(c.S3 + 52, c.V0);
                                                }
                                            }
                                            // SP+48 is cleared here and reused for the byte later
                                            // written to +73 of each chain record. If this
                                            // record's +60 has bit 8 and the matched record's +60
                                            // has bit 4, control jumps straight to L22.
                                            c.V0 = mem.ReadU16(c.S7 - 2);
                                            c.V0 = c.V0 & 8;
                                            if (c.V0 == 0)
                                            {
                                                mem.WriteU8(c.SP + 48, (byte)0);
                                            }
                                            else
                                            {
                                                mem.WriteU8(c.SP + 48, (byte)0);
                                                c.V0 = mem.ReadU16(c.FP + 60);
                                                c.V0 = c.V0 & 4;
                                                if (c.V0 != 0) goto L22;
                                            }
                                            // A zero signed +62 in S3 also goes straight to L22. A
                                            // nonzero one leads to the change below, which reaches
                                            // L22 only when +62 ends at zero or below.
                                            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62);
                                            if (c.V0 != 0)
                                            {
                                                // The matched record's signed +64 halfword gates the
                                                // amount. When it is zero, S5 stays 0 and control
                                                // ends on the L26 path.
                                                c.V0 = (uint)(short)mem.ReadU16(c.FP + 64);
                                                if (c.V0 == 0)
                                                {
                                                    c.S5 = 0; // addiu s5, $zero, 0
                                                }
                                                else
                                                {
                                                    c.S5 = 0; // addiu s5, $zero, 0
                                                    c.V0 = mem.ReadU16(c.FP + 60);
                                                    c.V0 = c.V0 & 128;
                                                    if (c.V0 == 0)
                                                    {
                                                        // Unless bit 128 of the matched record's +60 is set,
                                                        // S6 and SP+16 become midpoints between this
                                                        // record's position and the matched row (S4 − 16 is
                                                        // its x, S4 − 8 its y). Adding the sign bit before
                                                        // halving truncates toward zero: 100 and 51 give 75,
                                                        // and −3 and 0 give −1. Bit-128 records skip this
                                                        // because S4 was never advanced for them.
                                                        c.S4 = c.S4 - 16;
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S4 = c.S4 + 8;
                                                        c.A3 = mem.ReadU16(c.SP + 16);
                                                        c.V0 = c.S6 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V0 = mem.ReadU16(c.S4);
                                                        c.S6 = c.V1 >> 1;
                                                        c.V0 = c.A3 + c.V0;
                                                        c.V0 = c.V0 << 16;
                                                        c.V1 = (uint)((int)c.V0 >> 16);
                                                        c.V0 = c.V0 >> 31;
                                                        c.V1 = c.V1 + c.V0;
                                                        c.V1 = c.V1 >> 1;
                                                        mem.WriteU16(c.SP + 16, (ushort)c.V1);
                                                    }
                                                    // The list head is 52 × i + 2148007936+28652, where
                                                    // i is the word at 2148073472+29688. ((i × 3) × 4 +
                                                    // i) × 4 equals 52i. Each node's first word links to
                                                    // the next, and the walk stops at a zero link. The
                                                    // first node whose +50 halfword is 8 is taken.
                                                    c.V0 = 2148073472;
                                                    c.V0 = mem.ReadU32(c.V0 + 29688);
                                                    c.V1 = c.V0 << 1;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 << 2;
                                                    c.V0 = 2148007936; // lui v0, 32776
                                                    c.V0 = c.V0 + 28652; // addiu v0, v0, 28652
                                                    c.S0 = c.V1 + c.V0;
                                                    if (c.S0 != 0)
                                                    {
                                                        do
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V1 = mem.ReadU16(c.S0 + 50);
                                                            c.V0 = 8; // addiu v0, $zero, 8
                                                            // Nodes whose +50 is not 8 are passed over. The last
                                                            // pass sets +50 back to 8 when a node's step count
                                                            // runs out, which makes it available here again.
                                                            if (c.V1 != 8)
                                                            {
                                                                c.V0 = 409; // addiu v0, $zero, 409
                                                            }
                                                            else
                                                            {
                                                                // The taken node gets +14 = 409. Its x span runs
                                                                // from S6 + r − 16 to S6 + r + 16 with r =
                                                                // Random_no3 & 7. Its y span runs from y + r − 13 to
                                                                // y + r + 19 with a second r. Each bound goes into
                                                                // two halfword slots. Example: S6 = 100 and r = 0
                                                                // give 84 and 116.
                                                                c.V0 = 409; // addiu v0, $zero, 409
                                                                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                                c.RA = 2149328072;
                                                                Random_no3(c, m);
                                                                c.V0 = c.V0 & 7;
                                                                c.V0 = c.V0 - 13;
                                                                c.V0 = c.S6 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 29;
                                                                mem.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                                c.RA = 2149328112;
                                                                Random_no3(c, m);
                                                                c.V0 = c.V0 & 7;
                                                                c.A3 = mem.ReadU16(c.SP + 16);
                                                                c.V0 = c.V0 - 10;
                                                                mem.WriteU8(c.S0 + 19, (byte)0);
                                                                c.V0 = c.A3 + c.V0;
                                                                c.V1 = c.V0 - 3;
                                                                c.V0 = c.V0 + 29;
                                                                mem.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                                mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                                // +38 gets the larger of this record's +36 and the
                                                                // matched record's +36, plus one; on a tie this
                                                                // record's value is used. +19 was reset to 0, and
                                                                // +50 = 2 hands the node to the last pass. Only one
                                                                // node is taken per hit.
                                                                c.V1 = mem.ReadU16(c.FP + 36);
                                                                c.V0 = mem.ReadU16(c.S7 - 26);
                                                                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                                if (c.V0 != 0)
                                                                {
                                                                    c.V0 = mem.ReadU16(c.FP + 36);
                                                                    c.V0 = c.V0 + 1;
                                                                }
                                                                else
                                                                {
                                                                    c.V0 = mem.ReadU16(c.S7 - 26);
                                                                    c.V0 = c.V0 + 1;
                                                                }
                                                                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                                c.V0 = 2; // addiu v0, $zero, 2
                                                                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                                break;
                                                            }
                                                            c.S0 = mem.ReadU32(c.S0);
                                                        } while (c.S0 != 0);
                                                    }
                                                    // If the matched +64 is zero, or S3's signed +62 is
                                                    // 32767, S5 = 0. Otherwise the routine at the
                                                    // address in 2147745792−14296 receives this record
                                                    // and the matched record and returns S5. S5 is
                                                    // forced to 0 when the matched record's +60 is
                                                    // exactly 4.
                                                    c.V0 = (uint)(short)mem.ReadU16(c.FP + 64);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A3 = 32767; // addiu a3, $zero, 32767
                                                    }
                                                    else
                                                    {
                                                        c.A3 = 32767; // addiu a3, $zero, 32767
                                                        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62);
                                                        if (c.V0 == c.A3)
                                                        {
                                                            c.S5 = 0; // addiu s5, $zero, 0
                                                            goto L15;
                                                        }
                                                        c.S5 = 0; // addiu s5, $zero, 0
                                                        c.A0 = mem.ReadU32(c.SP + 40);
                                                        c.V0 = 2147745792;
                                                        c.V0 = mem.ReadU32(c.V0 - 14296);
                                                        c.A1 = c.FP;
                                                        c.RA = 2149328292;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.S5 = c.V0;
                                                        c.V1 = mem.ReadU16(c.FP + 60);
                                                        c.V0 = 4; // addiu v0, $zero, 4
                                                        if (c.V1 == 4)
                                                        {
                                                            c.S5 = 0;
                                                        }
                                                        // Another record is requested (with A0 =
                                                        // 2148007936−10152) only when all three hold: bit 2
                                                        // of the byte at 2148073472+31087 is set, S3's +52
                                                        // lacks bit 67108864, and S5 is nonzero. A nonzero
                                                        // result goes to DestroyEntity_no3 and then gets +38
                                                        // = 4, a word at +40, the midpoint at +2 and +6, and
                                                        // S5 at +48.
                                                        c.V0 = 2148073472;
                                                        c.V0 = mem.ReadU8(c.V0 + 31087);
                                                        c.V0 = c.V0 & 2;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V1 = 67108864; // lui v1, 1024
                                                            goto L15;
                                                        }
                                                        c.V1 = 67108864; // lui v1, 1024
                                                        c.V0 = mem.ReadU32(c.S3 + 52);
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
                                                        c.A0 = 2148007936; // lui a0, 32776
                                                        c.A0 = c.A0 - 10152; // addiu a0, a0, -10152
                                                        c.A1 = c.A0 + 6016; // addiu a1, a0, 6016
                                                        c.RA = 2149328384;
                                                        Dispatcher.Call(c, m, 2149340372);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0)
                                                        {
                                                            c.V1 = c.S5 & 65535;
                                                            goto L16;
                                                        }
                                                        c.V1 = c.S5 & 65535;
                                                        c.A0 = c.S1;
                                                        c.RA = 2149328404;
                                                        DestroyEntity_no3(c, m);
                                                        c.V0 = 4; // addiu v0, $zero, 4
                                                        mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                                                        c.V0 = 2149318656; // lui v0, 32796
                                                        c.V0 = c.V0 + 11672; // addiu v0, v0, 11672
                                                        mem.WriteU32(c.S1 + 40, c.V0);
                                                        mem.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                        c.A3 = mem.ReadU16(c.SP + 16);
                                                        mem.WriteU16(c.S1 + 48, (ushort)c.S5);
                                                        mem.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                        goto L15;
                                                    }
                                                    c.S5 = 0;
                                                }
                                                L15:
                                                c.V1 = c.S5 & 65535;
                                                // S5 decides the effect. Exactly 49152 sets bit 32
                                                // of S3's +72 and zeroes S5. Otherwise, with bit
                                                // 32768 set, SP+48 becomes 9; with it clear, the
                                                // matched record's +66 halfword is tested against a
                                                // mask table.
                                                L16:
                                                c.V0 = 49152; // ori v0, $zero, 49152
                                                if (c.V1 == 49152)
                                                {
                                                    c.V0 = c.S5 & 32768;
                                                }
                                                else
                                                {
                                                    c.V0 = c.S5 & 32768;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A3 = 9; // addiu a3, $zero, 9
                                                    }
                                                    else
                                                    {
                                                        c.A3 = 9; // addiu a3, $zero, 9
                                                        mem.WriteU8(c.SP + 48, (byte)c.A3);
                                                        goto L18;
                                                    }
                                                    // If any bit of +66 above bit 5 (mask 65472) is set,
                                                    // the first of 10 halfword masks at 2149056512+8224
                                                    // that overlaps it picks the byte at 2149056512+8244
                                                    // + index for SP+48. Example: a match at index 2
                                                    // reads 8246. With no overlap, SP+48 stays 0.
                                                    c.S2 = mem.ReadU16(c.FP + 66);
                                                    c.V0 = c.S2 & 65472;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.S0 = 0; // addiu s0, $zero, 0
                                                        goto L18;
                                                    }
                                                    c.S0 = 0; // addiu s0, $zero, 0
                                                    c.A0 = 2149056512; // lui a0, 32792
                                                    c.A0 = c.A0 + 8224; // addiu a0, a0, 8224
                                                    c.V1 = (uint)(c.S0 << 16) >> 16;
                                                    while (true)
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.V0 = c.V1 << 1;
                                                        c.V0 = c.V0 + c.A0;
                                                        c.V0 = mem.ReadU16(c.V0);
                                                        c.V0 = c.S2 & c.V0;
                                                        if (c.V0 != 0)
                                                        {
                                                            c.S0 = c.S0 + 1;
                                                            goto L17;
                                                        }
                                                        c.S0 = c.S0 + 1;
                                                        c.V0 = (uint)(c.S0 << 16) >> 16;
                                                        c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
                                                        if (c.V0 == 0) break;
                                                        c.V1 = (uint)(c.S0 << 16) >> 16;
                                                    }
                                                    c.V1 = (uint)(c.S0 << 16) >> 16;
                                                    c.V0 = c.S5 & 65535;
                                                    goto L19;
                                                    L17:
                                                    c.At = 2149056512;
                                                    c.At = c.At + c.V1;
                                                    c.V1 = mem.ReadU8(c.At + 8244);
                                                    mem.WriteU8(c.SP + 48, (byte)c.V1);
                                                    goto L18;
                                                }
                                                c.V0 = mem.ReadU8(c.S3 + 72);
                                                c.S5 = 0; // addiu s5, $zero, 0
                                                c.V0 = c.V0 | 32;
                                                mem.WriteU8(c.S3 + 72, (byte)c.V0);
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
                                                    // The sum is capped at the unsigned halfword at +4
                                                    // of S3's 40-byte table entry, compared signed after
                                                    // sign-extending the sum. Example: +62 = 10, amount
                                                    // 50 and cap 40 give 60, which is cut to 40.
                                                    c.V0 = c.S5 & 16383;
                                                    c.V1 = mem.ReadU16(c.S3 + 62);
                                                    c.A0 = mem.ReadU16(c.S3 + 58);
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = c.V0 << 3;
                                                    mem.WriteU16(c.S3 + 62, (ushort)c.V1);
                                                    c.A0 = 2147745792; // lui a0, 32772
                                                    c.A0 = mem.ReadU32(c.A0 - 14328);
                                                    c.V1 = c.V1 << 16;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.S2 = mem.ReadU16(c.V0 + 4);
                                                    c.V1 = (uint)((int)c.V1 >> 16);
                                                    c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                    if (c.V1 == 0) goto L21;
                                                    mem.WriteU16(c.S3 + 62, (ushort)c.S2);
                                                    goto L21;
                                                }
                                                // S5 otherwise loses its top two bits. If bit 16 of
                                                // S3's +52 is set, the routine at 2147745792−14372
                                                // is called with A0 chosen in this order: 1797 when
                                                // the word at 2147745792−13920 is nonzero, else 1582
                                                // when bit 128 of the matched +106 is set, else
                                                // 1656.
                                                c.V0 = mem.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & 16;
                                                if (c.V0 == 0)
                                                {
                                                    c.S5 = c.S5 & 16383;
                                                }
                                                else
                                                {
                                                    c.S5 = c.S5 & 16383;
                                                    c.V0 = 2147745792;
                                                    c.V0 = mem.ReadU32(c.V0 - 13920);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A0 = 1797; // addiu a0, $zero, 1797
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 1797; // addiu a0, $zero, 1797
                                                        c.V0 = 2147745792;
                                                        c.V0 = mem.ReadU32(c.V0 - 14372);
                                                        goto L20;
                                                    }
                                                    c.V0 = mem.ReadU16(c.FP + 106);
                                                    c.V0 = c.V0 & 128;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.A0 = 1582; // addiu a0, $zero, 1582
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 1582; // addiu a0, $zero, 1582
                                                        c.V0 = 2147745792;
                                                        c.V0 = mem.ReadU32(c.V0 - 14372);
                                                        goto L20;
                                                    }
                                                    c.V0 = 2147745792;
                                                    c.V0 = mem.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1656;
                                                    L20:
                                                    c.RA = 2149328804;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                                // A signed +62 of exactly 32766 is left as it is.
                                                // Otherwise S3's +72 is ORed with 3, 2 or 1
                                                // according to +62 against twice and four times S5,
                                                // and then S5 is subtracted. Example with S5 = 20:
                                                // 30 (< 40) gives 3, 70 (< 80) gives 2, and 100
                                                // gives 1 and leaves 80.
                                                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62);
                                                c.V0 = 32766; // addiu v0, $zero, 32766
                                                if (c.V1 == 32766)
                                                {
                                                    c.A0 = c.S5 & 65535;
                                                }
                                                else
                                                {
                                                    c.A0 = c.S5 & 65535;
                                                    c.V0 = c.A0 << 1;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = mem.ReadU8(c.S3 + 72);
                                                        c.V0 = c.V0 | 3;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.A0 << 2;
                                                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V0 != 0)
                                                        {
                                                            c.V0 = mem.ReadU8(c.S3 + 72);
                                                            c.V0 = c.V0 | 2;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = mem.ReadU8(c.S3 + 72);
                                                            c.V0 = c.V0 | 1;
                                                        }
                                                    }
                                                    mem.WriteU8(c.S3 + 72, (byte)c.V0);
                                                    c.V0 = mem.ReadU16(c.S3 + 62);
                                                    c.V0 = c.V0 - c.S5;
                                                    mem.WriteU16(c.S3 + 62, (ushort)c.V0);
                                                }
                                                // When bit 64 of the matched +66 and bit 16 of S3's
                                                // +60 are both set, another record is requested and
                                                // passed to CreateEntityFromEntity_no3 with A0 = 13.
                                                // It then gets the midpoint at +2 and +6, and +36 =
                                                // 192.
                                                c.V0 = mem.ReadU16(c.FP + 66);
                                                c.V0 = c.V0 & 64;
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = mem.ReadU16(c.S3 + 60);
                                                    c.V0 = c.V0 & 16;
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 2148007936; // lui a0, 32776
                                                        c.A0 = c.A0 - 22184; // addiu a0, a0, -22184
                                                        c.A1 = c.A0 + 6016; // addiu a1, a0, 6016
                                                        c.RA = 2149328964;
                                                        Dispatcher.Call(c, m, 2149340372);
                                                        c.S1 = c.V0;
                                                        if (c.S1 == 0)
                                                        {
                                                            c.A0 = 13; // addiu a0, $zero, 13
                                                        }
                                                        else
                                                        {
                                                            c.A0 = 13; // addiu a0, $zero, 13
                                                            c.A1 = mem.ReadU32(c.SP + 40);
                                                            c.A2 = c.S1;
                                                            c.RA = 2149328988;
                                                            CreateEntityFromEntity_no3(c, m);
                                                            // S6 is sign-extended from 16 bits and compared with
                                                            // this record's signed +2. The new record's +48
                                                            // becomes 1 only when +2 is below the midpoint x.
                                                            c.V0 = c.S6 << 16;
                                                            c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60);
                                                            c.V0 = (uint)((int)c.V0 >> 16);
                                                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                            if (c.V1 == 0)
                                                            {
                                                                c.V0 = 1; // addiu v0, $zero, 1
                                                            }
                                                            else
                                                            {
                                                                c.V0 = 1; // addiu v0, $zero, 1
                                                                mem.WriteU16(c.S1 + 48, (ushort)c.V0);
                                                            }
                                                            mem.WriteU16(c.S1 + 2, (ushort)c.S6);
                                                            c.A3 = mem.ReadU16(c.SP + 16);
                                                            c.V0 = 192; // addiu v0, $zero, 192
                                                            mem.WriteU16(c.S1 + 6, (ushort)c.A3);
                                                            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
                                                        }
                                                    }
                                                }
                                                // A positive +62 leads to a walk of the chain linked
                                                // through +96, starting at S3. In each member, the
                                                // countdown byte at +109 plus the matched record's
                                                // +58 gets the matched +73 byte, one more for
                                                // members at higher addresses than S3. The search
                                                // tests this same slot, and the per-call loop counts
                                                // it down.
                                                L21:
                                                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62);
                                                if ((int)c.V0 <= 0)
                                                {
                                                    c.S1 = c.S3;
                                                }
                                                else
                                                {
                                                    c.S1 = c.S3;
                                                    c.A1 = mem.ReadU16(c.FP + 58);
                                                    c.A2 = 4194304; // lui a2, 64
                                                    c.V1 = c.S1 + c.A1;
                                                    while (true)
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.A0 = mem.ReadU8(c.FP + 73);
                                                        // Addresses are compared unsigned, so S3 itself gets
                                                        // the plain +73 value and only members placed after
                                                        // it in memory get the extra one.
                                                        c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                        if (c.V0 == 0)
                                                        {
                                                            mem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                        }
                                                        else
                                                        {
                                                            mem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                            c.V0 = c.A0 + 1;
                                                            mem.WriteU8(c.V1 + 109, (byte)c.V0);
                                                        }
                                                        // Unless bit 4194304 of this record's +52 is set,
                                                        // the matched record's +88 halfword is copied to the
                                                        // member's +88. A zero +106 is filled from +22 only
                                                        // when the low 4 bits of +52 are also zero.
                                                        c.V0 = mem.ReadU32(c.S7 - 10);
                                                        c.V0 = c.V0 & c.A2;
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = mem.ReadU16(c.FP + 88);
                                                            mem.WriteU16(c.S1 + 88, (ushort)c.V0);
                                                        }
                                                        c.V0 = mem.ReadU16(c.S1 + 106);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = mem.ReadU32(c.S1 + 52);
                                                            c.V0 = c.V0 & 15;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.V0 = mem.ReadU16(c.S1 + 22);
                                                                mem.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                            }
                                                        }
                                                        // Every member gets +73 = SP+48 and the low 4 bits
                                                        // of +52 set. A zero link ends the walk and goes to
                                                        // L28. A return to S3 also ends it, but then S7 is
                                                        // advanced here and L29 skips L28's increment.
                                                        c.V0 = mem.ReadU32(c.S1 + 52);
                                                        c.A3 = mem.ReadU8(c.SP + 48);
                                                        c.V0 = c.V0 | 15;
                                                        mem.WriteU8(c.S1 + 73, (byte)c.A3);
                                                        mem.WriteU32(c.S1 + 52, c.V0);
                                                        c.S1 = mem.ReadU32(c.S1 + 96);
                                                        if (c.S1 == 0) goto L28;
                                                        if (c.S1 == c.S3) break;
                                                        c.V1 = c.S1 + c.A1;
                                                    }
                                                    c.V1 = c.S1 + c.A1;
                                                    c.S7 = c.S7 + 188;
                                                    goto L29;
                                                }
                                            }
                                            // Reached when S3's +62 is zero or below, or directly
                                            // from the bit tests above.
                                            // PreventEntityFromRespawning_no3 runs on S3. From
                                            // here on S6 holds the address of S3's 40-byte table
                                            // entry, no longer an x value.
                                            L22:
                                            c.A0 = c.S3;
                                            c.RA = 2149329228;
                                            PreventEntityFromRespawning_no3(c, m);
                                            c.V0 = mem.ReadU16(c.S3 + 58);
                                            c.A0 = 2147745792; // lui a0, 32772
                                            c.A0 = mem.ReadU32(c.A0 - 14328);
                                            c.V1 = c.V0 << 2;
                                            c.V1 = c.V1 + c.V0;
                                            c.V1 = c.V1 << 3;
                                            c.V0 = mem.ReadU8(c.S3 + 72);
                                            c.V0 = c.V0 & 128;
                                            // Unless bit 128 of S3's +72 is set, the routine at
                                            // 2147745792−14264 receives the entry's +24 and +22
                                            // halfwords. Then, if bit 4096 of S3's +52 is set, the
                                            // word at 2148073472+31732 is increased by one.
                                            if (c.V0 != 0)
                                            {
                                                c.S6 = c.V1 + c.A0;
                                            }
                                            else
                                            {
                                                c.S6 = c.V1 + c.A0;
                                                c.A0 = mem.ReadU16(c.S6 + 24);
                                                c.A1 = mem.ReadU16(c.S6 + 22);
                                                c.V0 = 2147745792; // lui v0, 32772
                                                c.V0 = mem.ReadU32(c.V0 - 14264);
                                                c.RA = 2149329300;
                                                Dispatcher.Call(c, m, c.V0);
                                                c.V0 = mem.ReadU32(c.S3 + 52);
                                                c.V0 = c.V0 & 4096;
                                                if (c.V0 == 0)
                                                {
                                                    c.V0 = 983040; // lui v0, 15
                                                }
                                                else
                                                {
                                                    c.V0 = 983040; // lui v0, 15
                                                    c.A0 = 2148073472;
                                                    c.A0 = c.A0 + 31732;
                                                    // 983040 | 16958 is 999998. The word is increased
                                                    // only while it is at most 999998, so it stops at
                                                    // 999999. Example: 999998 becomes 999999, and 999999
                                                    // stays.
                                                    c.V1 = mem.ReadU32(c.A0);
                                                    c.V0 = c.V0 | 16958;
                                                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.V1 + 1;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = c.V1 + 1;
                                                        mem.WriteU32(c.A0, c.V0);
                                                    }
                                                }
                                            }
                                            // Bits 10–11 of S3's +52 halfword (mask 3072) give an
                                            // index from 1 to 3 into a byte table at
                                            // 2149056512+8204. That byte goes to the routine at
                                            // 2147745792−14216. A new record is requested only
                                            // when rand() & 255 is below its result, compared as
                                            // signed values.
                                            c.V0 = mem.ReadU16(c.S3 + 52);
                                            c.S0 = c.V0 & 3072;
                                            if (c.S0 == 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.RA = 2149329380;
                                                SoTN_main.rand(c, m);
                                                c.V1 = c.S0 >> 10;
                                                c.At = 2149056512;
                                                c.At = c.At + c.V1;
                                                c.A0 = mem.ReadU8(c.At + 8204);
                                                c.V1 = 2147745792;
                                                c.V1 = mem.ReadU32(c.V1 - 14216);
                                                c.S0 = c.V0 & 255;
                                                c.RA = 2149329416;
                                                Dispatcher.Call(c, m, c.V1);
                                                c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                                                if (c.S0 == 0)
                                                {
                                                    c.S1 = c.S3;
                                                }
                                                else
                                                {
                                                    c.S1 = c.S3;
                                                    c.A0 = 2148007936; // lui a0, 32776
                                                    c.A0 = c.A0 - 22184; // addiu a0, a0, -22184
                                                    c.A1 = c.A0 + 6016; // addiu a1, a0, 6016
                                                    c.RA = 2149329444;
                                                    Dispatcher.Call(c, m, 2149340372);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0)
                                                    {
                                                        c.S5 = 0; // addiu s5, $zero, 0
                                                    }
                                                    else
                                                    {
                                                        c.S5 = 0; // addiu s5, $zero, 0
                                                        // A hit value of 5 in SP+24 draws from pairs of
                                                        // halfwords at 2149056512+8320. With r = rand() &
                                                        // 4095, pairs are skipped while their first halfword
                                                        // is below r, and the second halfword of the first
                                                        // pair that is not becomes S2. Example: pairs (100,
                                                        // a) and (4095, b) with r = 500 give b.
                                                        c.V1 = mem.ReadU16(c.SP + 24);
                                                        c.V0 = 5;
                                                        if (c.V1 == 5)
                                                        {
                                                            c.S0 = 2149056512; // lui s0, 32792
                                                            c.S0 = c.S0 + 8320; // addiu s0, s0, 8320
                                                            c.RA = 2149329488;
                                                            SoTN_main.rand(c, m);
                                                            c.V1 = c.V0 & 4095;
                                                            while (true)
                                                            {
                                                                Interrupts.Poll(c, m);
                                                                c.V0 = mem.ReadU16(c.S0);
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
                                                            // Any other value passes S6's entry to the routine
                                                            // at 2147745792−14212. Bit 64 of its result takes
                                                            // the entry's +26 halfword and sets S5 from the 7404
                                                            // table, except that 371 becomes 362 with S5 left at
                                                            // 0 when the word at 2147745792−16928 is zero. Bit
                                                            // 32 takes +28. Neither bit set indexes the
                                                            // halfwords at 2149056512+8256 by the result.
                                                            c.V0 = 2147745792;
                                                            c.V0 = mem.ReadU32(c.V0 - 14212);
                                                            c.A0 = c.S6;
                                                            c.RA = 2149329540;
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
                                                                c.S2 = mem.ReadU16(c.S6 + 26);
                                                                c.V0 = 371; // addiu v0, $zero, 371
                                                                c.V1 = c.S2 & 65535;
                                                                if (c.V1 == 371)
                                                                {
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = mem.ReadU32(c.V0 - 16928);
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        c.S2 = 362; // addiu s2, $zero, 362
                                                                        goto L24;
                                                                    }
                                                                }
                                                                c.V0 = mem.ReadU16(c.S3 + 58);
                                                                c.V0 = c.V0 << 1;
                                                                c.At = 2149056512;
                                                                c.At = c.At + c.V0;
                                                                c.S5 = mem.ReadU16(c.At + 7404);
                                                                c.V0 = c.S2 & 65535;
                                                                goto L25;
                                                            }
                                                            c.V0 = c.V1 & 32;
                                                            if (c.V0 == 0)
                                                            {
                                                                c.V0 = c.S2 & 65535;
                                                                goto L23;
                                                            }
                                                            c.V0 = c.S2 & 65535;
                                                            c.S2 = mem.ReadU16(c.S6 + 28);
                                                            c.V0 = c.S2 & 65535;
                                                            goto L25;
                                                        }
                                                        c.S2 = mem.ReadU16(c.S0);
                                                        c.V0 = c.S2 & 65535;
                                                        goto L25;
                                                        L23:
                                                        c.V0 = c.V0 << 1;
                                                        c.At = 2149056512;
                                                        c.At = c.At + c.V0;
                                                        c.S2 = mem.ReadU16(c.At + 8256);
                                                        L24:
                                                        c.V0 = c.S2 & 65535;
                                                        // Values of 128 or more lose 128 and use A0 = 10 for
                                                        // CreateEntityFromEntity_no3; smaller ones use A0 =
                                                        // 3. Example: 130 becomes 2 with A0 = 10.
                                                        L25:
                                                        c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
                                                        if (c.V0 != 0)
                                                        {
                                                            c.A0 = 3; // addiu a0, $zero, 3
                                                        }
                                                        else
                                                        {
                                                            c.A0 = 3; // addiu a0, $zero, 3
                                                            c.S2 = c.S2 - 128;
                                                            c.A0 = 10; // addiu a0, $zero, 10
                                                        }
                                                        c.A1 = mem.ReadU32(c.SP + 40);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149329728;
                                                        CreateEntityFromEntity_no3(c, m);
                                                        // The new record then gets S5 at +148, S2 at +48 and
                                                        // the word 4294705152 | 32768 (0xFFFC8000) at +12.
                                                        c.V1 = 4294705152; // lui v1, 65532
                                                        c.V1 = c.V1 | 32768; // ori v1, v1, 32768
                                                        c.V0 = c.S5 & 65535;
                                                        mem.WriteU32(c.S1 + 148, c.V0);
                                                        mem.WriteU16(c.S1 + 48, (ushort)c.S2);
                                                        mem.WriteU32(c.S1 + 12, c.V1);
                                                    }
                                                    c.S1 = c.S3;
                                                }
                                            }
                                            // Final chain walk from S3 through +96. Each member's
                                            // +52 gets bits 0x10C100 set and bit 0x20000000
                                            // cleared (mask 0xDFFFFFFF), a zero +106 is filled
                                            // from +22, +73 gets SP+48, and the low 4 bits of +52
                                            // are set. The 0x100 part of 0x10C100 makes later
                                            // calls skip these records.
                                            c.A1 = 1048576; // lui a1, 16
                                            c.A1 = c.A1 | 49408; // ori a1, a1, 49408
                                            c.A0 = 3758030848; // lui a0, 57343
                                            c.A0 = c.A0 | 65535; // ori a0, a0, 65535
                                            do
                                            {
                                                Interrupts.Poll(c, m);
                                                c.V0 = mem.ReadU32(c.S1 + 52);
                                                c.V1 = mem.ReadU16(c.S1 + 106);
                                                c.V0 = c.V0 | c.A1;
                                                c.V0 = c.V0 & c.A0;
                                                if (c.V1 != 0)
                                                {
                                                    mem.WriteU32(c.S1 + 52, c.V0);
                                                }
                                                else
                                                {
                                                    mem.WriteU32(c.S1 + 52, c.V0);
                                                    c.V0 = mem.ReadU16(c.S1 + 22);
                                                    mem.WriteU16(c.S1 + 106, (ushort)c.V0);
                                                }
                                                c.V0 = mem.ReadU32(c.S1 + 52);
                                                c.A3 = mem.ReadU8(c.SP + 48);
                                                c.V0 = c.V0 | 15;
                                                mem.WriteU8(c.S1 + 73, (byte)c.A3);
                                                mem.WriteU32(c.S1 + 52, c.V0);
                                                c.S1 = mem.ReadU32(c.S1 + 96);
                                                if (c.S1 == 0) goto L28;
                                            } while (c.S1 != c.S3);
                                            c.S7 = c.S7 + 188;
                                            goto L29;
                                            // No amount applies. Bit 16 of S3's +72 is set unless
                                            // its low 4 bits are already nonzero. With bit 16 of
                                            // S3's +52 and a nonzero matched +64, the routine at
                                            // 2147745792−14372 is called with A0 = 1553.
                                            L26:
                                            c.V1 = mem.ReadU8(c.S3 + 72);
                                            c.V0 = c.V1 & 15;
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = c.V1 | 16;
                                            }
                                            else
                                            {
                                                c.V0 = c.V1 | 16;
                                                mem.WriteU8(c.S3 + 72, (byte)c.V0);
                                            }
                                            c.V0 = mem.ReadU32(c.S3 + 52);
                                            c.V0 = c.V0 & 16;
                                            if (c.V0 == 0)
                                            {
                                                c.S1 = c.S3;
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;
                                                c.V0 = (uint)(short)mem.ReadU16(c.FP + 64);
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = 2147745792;
                                                    c.V0 = mem.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1553; // addiu a0, $zero, 1553
                                                    c.RA = 2149329940;
                                                    Dispatcher.Call(c, m, c.V0);
                                                }
                                            }
                                            // Chain walk that writes the countdown slots as at
                                            // L21. When this record's signed +62 (read at S7) is
                                            // 32767, members whose own +62 is not 32767 are
                                            // skipped. The walk ends at a zero link or back at S3,
                                            // then falls into L28.
                                            c.A1 = mem.ReadU16(c.FP + 58);
                                            do
                                            {
                                                Interrupts.Poll(c, m);
                                                c.V1 = (uint)(short)mem.ReadU16(c.S7);
                                                c.A3 = 32767; // addiu a3, $zero, 32767
                                                if (c.V1 == 32767)
                                                {
                                                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62);
                                                    if (c.V0 != c.V1) goto L27;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.A0 = mem.ReadU8(c.FP + 73);
                                                c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                                if (c.V0 == 0)
                                                {
                                                    mem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                }
                                                else
                                                {
                                                    mem.WriteU8(c.V1 + 109, (byte)c.A0);
                                                    c.V0 = c.A0 + 1;
                                                    mem.WriteU8(c.V1 + 109, (byte)c.V0);
                                                }
                                                L27:
                                                c.S1 = mem.ReadU32(c.S1 + 96);
                                            } while (c.S1 != 0 && c.S1 != c.S3);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Advances S7 along with the record. Paths that have already done so jump to
                    // L29 instead.
                    L28:
                    c.S7 = c.S7 + 188;
                    L29:
                    c.A3 = mem.ReadU32(c.SP + 40);
                    c.V0 = 2148007936; // lui v0, 32776
                    c.V0 = c.V0 - 16168; // addiu v0, v0, -16168
                    c.A3 = c.A3 + 188; // addiu a3, a3, 188
                    c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
                    if (c.V0 == 0) break;
                    mem.WriteU32(c.SP + 40, c.A3);
                }
                mem.WriteU32(c.SP + 40, c.A3);
            }
            // Last pass over the same 52-byte node list as above, from the same head. Every node
            // whose +50 is not 8 uses its +19 byte as an index into byte tables at 2149056512+8208
            // and +8216, writes each value and value + 32 into pairs of byte slots, and then
            // counts +19 up.
            c.V0 = 2148073472; // lui v0, 32777
            c.V0 = mem.ReadU32(c.V0 + 29688);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936; // lui v0, 32776
            c.V0 = c.V0 + 28652; // addiu v0, v0, 28652
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0)
            {
                c.A1 = 8; // addiu a1, $zero, 8
            }
            else
            {
                c.A1 = 8; // addiu a1, $zero, 8
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    if (c.V0 != c.A1)
                    {
                        c.A3 = mem.ReadU8(c.S0 + 19);
                        mem.WriteU8(c.SP + 48, (byte)c.A3);
                        c.A0 = mem.ReadU8(c.SP + 48);
                        c.At = 2149056512;
                        c.At = c.At + c.A0;
                        // The first table feeds +12 and +36 directly and +24 and +48 with 32
                        // added. The second table feeds +13 and +25 directly and +37 and +49 with
                        // 32 added.
                        c.V0 = mem.ReadU8(c.At + 8208);
                        c.V1 = c.V0 + 32;
                        mem.WriteU8(c.S0 + 36, (byte)c.V0);
                        mem.WriteU8(c.S0 + 12, (byte)c.V0);
                        mem.WriteU8(c.S0 + 48, (byte)c.V1);
                        mem.WriteU8(c.S0 + 24, (byte)c.V1);
                        c.At = 2149056512;
                        c.At = c.At + c.A0;
                        c.V0 = mem.ReadU8(c.At + 8216);
                        c.A3 = c.A3 + 1;
                        mem.WriteU8(c.SP + 48, (byte)c.A3);
                        c.V1 = c.V0 + 32;
                        mem.WriteU8(c.S0 + 25, (byte)c.V0);
                        mem.WriteU8(c.S0 + 13, (byte)c.V0);
                        mem.WriteU8(c.S0 + 49, (byte)c.V1);
                        mem.WriteU8(c.S0 + 37, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.SP + 48);
                        // Once the count reaches 7, +50 is set to 8 and +19 is left at 6. A node
                        // taken with +19 = 0 therefore uses indexes 0 to 6 over seven calls before
                        // it can be taken again.
                        c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            mem.WriteU16(c.S0 + 50, (ushort)c.A1);
                        }
                        else
                        {
                            c.A3 = mem.ReadU8(c.SP + 48);
                            mem.WriteU8(c.S0 + 19, (byte)c.A3);
                        }
                    }
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Reloads the ten values saved at the start and releases the 96 bytes.
            c.RA = mem.ReadU32(c.SP + 92);
            c.FP = mem.ReadU32(c.SP + 88);
            c.S7 = mem.ReadU32(c.SP + 84);
            c.S6 = mem.ReadU32(c.SP + 80);
            c.S5 = mem.ReadU32(c.SP + 76);
            c.S4 = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP = c.SP + 96; // addiu sp, sp, 96
        }
    }
}
