/*
 * Runs one pass of box-overlap hit detection over fixed arrays of 188-byte records in IMemory,
 * using the CpuContext registers and a 96-byte stack frame. A first loop fills a table at
 * 528482304 for 48 records: one flag word per record and, for records in range, a 16-byte entry of
 * positions and sizes. A second loop walks 128 records, decays each one's 11 counter bytes, and
 * tests it against that table and apart against record 0. On a hit it updates the receiving
 * record, the records in its ring at +96, and spawned records through AllocEntity_chi,
 * CreateEntityFromEntity_chi and indirect Dispatcher.Call targets. A closing loop ages the list
 * nodes that the hit path arms.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_chi
{
/// <summary>
/// Every input is read from fixed addresses or from the records, and every result is written back
/// to memory. Callers therefore see effects only through memory and through the callee-saved
/// registers, which are restored at the end. The method has a single exit at the bottom, so each
/// path runs the restore block that undoes the 96-byte SP drop.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void HitDetection_chi_Impl(CpuContext c, IMemory m)
{
    // The cast assumes the IMemory passed in is a PSMemory; any other implementation makes the
    // cast throw InvalidCastException before any register or memory is touched.
    var psMem = (PSMemory)m;
    // The frame holds RA, FP and S0 to S7 at SP+56 to SP+92, plus working slots. SP+16 is the
    // second position value, SP+24 a 16-bit scratch value, SP+32 a size minus one, SP+40 the
    // current record address and SP+48 the hit byte.
    c.SP = c.SP - 96;
    // A2 walks the flag-word table at 528482304 in 4-byte steps. S4 walks the 16-byte entries that
    // start at 528482304|192; that base is a multiple of 256, so ORing 192 equals adding 192. S4
    // is stored to the frame first because it is overwritten before the other registers are saved.
    c.A2 = 528482304;
    psMem.WriteU32(c.SP + 72, c.S4);
    c.S4 = 528482304;
    c.S4 = c.S4 | 192u;
    // A3 is the first record's address. Records are 188 bytes apart, and the loop stops when A3
    // reaches 2147942400+22296, so the first table covers (22296-13272)/188 = 48 records.
    c.A3 = 2147942400;
    c.A3 = c.A3 + 13272;
    // V0 is set to the constant 1, so the test below selects the else branch and the loop runs;
    // the same pattern appears before each later loop.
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
    if (c.V0 == 0)
    {
        psMem.WriteU32(c.SP + 40, c.A3);
    }
    else
    {
        psMem.WriteU32(c.SP + 40, c.A3);
        // A1 points 71 bytes into the record. A1-11 is the record's +60 flags, A1-69 is +2, A1-51
        // is +20, A1-55 is +16, A1-65 is +6 and A1-53 is +18. A1-1 and A1 are the size bytes at
        // +70 and +71.
        c.A1 = c.A3 + 71;
        while (true)
        {
            // Interrupts.Poll is called at the head of every loop iteration in this method,
            // including the inner counter, scan, ring and list walks.
            Interrupts.Poll(c, m);
            // The +60 half-word is stored as the record's flag word even when it is zero. A zero
            // flag word can never share a bit with the mask in the second loop, so that record is
            // never matched.
            c.V0 = psMem.ReadU16(c.A1 - 11);
            if(c.V0 == 0) {
                psMem.WriteU32(c.A2, c.V0);
            } else {
                psMem.WriteU32(c.A2, c.V0);
                // When bit 128 is set, the flag word is kept but no entry is built, and S4 still
                // advances 16 bytes. The second loop treats a match on such a record without any
                // overlap test.
                c.V0 = c.V0 & 128u;
                if(c.V0 == 0) {
                    // Word 0 of the entry is the signed +2 value moved by the signed +16 value:
                    // subtracted when +20 is nonzero, added when it is zero. Example: +2 = 100 and
                    // +16 = 6 give 94 when +20 = 1, and 106 when +20 = 0. The write just below is
                    // overwritten by the final value.
                    c.V1 = (uint)(short)(psMem.ReadU16(c.A1 - 69));
                    psMem.WriteU32(c.S4, c.V1);
                    c.V0 = psMem.ReadU16(c.A1 - 51);
                    if(c.V0 != 0) {
                        c.V0 = (uint)(short)(psMem.ReadU16(c.A1 - 55));
                        c.V0 = c.V1 - c.V0;
                    } else {
                        c.V0 = (uint)(short)(psMem.ReadU16(c.A1 - 55));
                        c.V0 = c.V0 + c.V1;
                    }
                    psMem.WriteU32(c.S4, c.V0);
                    c.A0 = (uint)(short)(psMem.ReadU16(c.A1 - 65));
                    c.V1 = (uint)(short)(psMem.ReadU16(c.A1 - 53));
                    c.V0 = psMem.ReadU32(c.S4);
                    // Adding 32 and comparing unsigned against 321 accepts exactly the signed
                    // range -32 to 288. Here -32 becomes 0 and 288 becomes 320, while -33 wraps to
                    // a huge value and fails.
                    c.V0 = c.V0 + 32;
                    c.V0 = ((uint)(c.V0) < 321u) ? 1u : 0u;
                    if(c.V0 == 0) {
                        c.S3 = c.A0 + c.V1;
                    } else {
                        c.S3 = c.A0 + c.V1;
                        // The second position, +6 plus +18, is checked the same way against 289,
                        // which accepts -32 to 256.
                        c.V0 = c.S3 + 32;
                        c.V0 = ((uint)(c.V0) < 289u) ? 1u : 0u;
                        if(c.V0 != 0) {
                            // Both size bytes must be nonzero for the record to get an entry. A
                            // zero size, or either position out of range, writes 0 over the flag
                            // word, so no mask in the second loop can match this record.
                            c.V1 = psMem.ReadU8(c.A1 - 1);
                            if(c.V1 != 0) {
                                c.V0 = psMem.ReadU8(c.A1);
                                if(c.V0 != 0) {
                                    goto L_8007B588;
                                }
                            }
                        }
                    }
                    psMem.WriteU32(c.A2, 0);
                    goto L_8007B664;
                    // The entry is 16 bytes. Word 0 is the moved +2 value, already stored at S4,
                    // word 1 the +70 byte, word 2 the +6 plus +18 sum, and word 3 the +71 byte. S4
                    // ends 16 bytes on, the same step as the skip path, so S4 stays in step with
                    // A2 and the record pointer.
                    L_8007B588:
                    c.S4 = c.S4 + 4;
                    psMem.WriteU32(c.S4, c.V1);
                    c.S4 = c.S4 + 4;
                    psMem.WriteU32(c.S4, c.S3);
                    c.V0 = psMem.ReadU8(c.A1);
                    c.S4 = c.S4 + 4;
                    psMem.WriteU32(c.S4, c.V0);
                    c.S4 = c.S4 + 4;
                    goto L_8007B66C;
                }
            }
            L_8007B664:
            c.S4 = c.S4 + 16;
            L_8007B66C:
            c.A2 = c.A2 + 4;
            // A1 and the record address advance together by 188. The record address lives in the
            // frame slot SP+40 and is reloaded from there each iteration; the second loop uses the
            // same slot for its current record.
            c.A1 = c.A1 + 188;
            c.A3 = psMem.ReadU32(c.SP + 40);
            c.V0 = 2147942400;
            c.V0 = c.V0 + 22296;
            c.A3 = c.A3 + 188;
            c.V0 = (c.A3 < c.V0) ? 1u : 0u;
            if(c.V0 == 0) {
                break;
            }
            psMem.WriteU32(c.SP + 40, c.A3);
        }
        psMem.WriteU32(c.SP + 40, c.A3);
    }
    // The second loop runs from 2147942400+25304 up to 2148007936-16168. Since 2148007936 is
    // 2147942400+65536, the limit is 2147942400+49368, so the loop visits (49368-25304)/188 = 128
    // records.
    c.A3 = 2147942400;
    c.A3 = c.A3 + 25304;
    c.V0 = 1;
    if (c.V0 == 0)
    {
        psMem.WriteU32(c.SP + 40, c.A3);
    }
    else
    {
        psMem.WriteU32(c.SP + 40, c.A3);
        // S7 points 62 bytes into the current record, so an S7 offset plus 62 gives the record
        // offset. For example, S7-2 is +60, S7-10 is +52, S7+8 and S7+9 are the size bytes, S7+6
        // is +68, S7+10 is +72 and S7+30 is +92.
        c.S7 = c.A3 + 62;
        while (true)
        {
            Interrupts.Poll(c, m);
            // A record is tested only when its +60 flags are nonzero, both size bytes are nonzero
            // and bit 256 of its +52 word is clear. Otherwise control falls to L_8007C364 and
            // moves to the next record.
            c.S5 = psMem.ReadU16(c.S7 - 2);
            if(c.S5 != 0) {
            c.V0 = psMem.ReadU8(c.S7 + 8);
            if(c.V0 != 0) {
            c.V0 = psMem.ReadU8(c.S7 + 9);
            if(c.V0 != 0) {
                c.V0 = psMem.ReadU32(c.S7 - 10);
                c.V0 = c.V0 & 256u;
                if(c.V0 != 0) {
                    c.S0 = 0;
                } else {
                    // Before any test, each of the 11 counter bytes at +109 to +119 of this record
                    // is decremented if it is nonzero, so a counter set to n reaches zero after n
                    // passes. S0 counts 0 to 10 and, as elsewhere, is read masked to 16 bits.
                    c.S0 = 0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A3 = psMem.ReadU32(c.SP + 40);
                        c.V0 = c.S0 & 65535u;
                        c.V1 = c.A3 + c.V0;
                        c.V0 = psMem.ReadU8(c.V1 + 109);
                        if(c.V0 == 0) {
                            c.S0 = c.S0 + 1;
                        } else {
                            c.S0 = c.S0 + 1;
                            c.V0 = psMem.ReadU8(c.V1 + 109);
                            c.V0 = c.V0 - 1;
                            psMem.WriteU8(c.V1 + 109, (byte)c.V0);
                        }
                        c.V0 = c.S0 & 65535u;
                        c.V0 = ((uint)(c.V0) < 11u) ? 1u : 0u;
                        if(c.V0 == 0) {
                            break;
                        }
                    }
                    // S6 is built exactly like word 0 of a table entry, from this record's +2, +16
                    // and +20. That lets it be compared directly with the other records' entries.
                    c.V0 = psMem.ReadU16(c.S7 - 42);
                    c.S6 = psMem.ReadU16(c.S7 - 60);
                    if(c.V0 == 0) {
                        goto L_8007B7D4;
                    }
                    c.V0 = psMem.ReadU16(c.S7 - 46);
                    c.V0 = c.S6 - c.V0;
                    goto L_8007B7DC;
                    // Control reaches this label from the scan when a matched flag word has bit
                    // 128 and this record's counter for that record is zero. No overlap test is
                    // made: the matched record's +106 low 7 bits go to this record's +68, and
                    // SP+48 gets 255 from A3, which marks a hit.
                    L_8007B7BC:
                    Interrupts.Poll(c, m);
                    c.V0 = psMem.ReadU16(c.FP + 106);
                    psMem.WriteU8(c.SP + 48, (byte)c.A3);
                    c.V0 = c.V0 & 127u;
                    psMem.WriteU16(c.S7 + 6, (ushort)c.V0);
                    goto L_8007C38C;
                    L_8007B7D4:
                    c.V0 = psMem.ReadU16(c.S7 - 46);
                    c.V0 = c.S6 + c.V0;
                    L_8007B7DC:
                    c.S6 = c.V0;
                    // These range checks are 16-bit. S6+31 below 319 accepts -31 to 287, and the
                    // second value plus 31 below 287 accepts -31 to 255, one step narrower on the
                    // low side than the first loop's -32 limits.
                    c.V0 = c.S6 + 31;
                    c.V0 = c.V0 & 65535u;
                    c.A0 = psMem.ReadU16(c.S7 - 56);
                    c.V1 = psMem.ReadU16(c.S7 - 44);
                    c.V0 = ((uint)(c.V0) < 319u) ? 1u : 0u;
                    // The second value, +6 plus +18, matches word 2 of an entry. It is spilled to
                    // SP+16 because later steps reload it and can replace it with a midpoint.
                    c.A0 = c.A0 + c.V1;
                    if(c.V0 == 0) {
                        psMem.WriteU16(c.SP + 16, (ushort)c.A0);
                        goto L_8007C364;
                    } else {
                        psMem.WriteU16(c.SP + 16, (ushort)c.A0);
                    }
                    c.V0 = c.A0 + 31;
                    c.V0 = c.V0 & 65535u;
                    c.V0 = ((uint)(c.V0) < 287u) ? 1u : 0u;
                    if(c.V0 == 0) {
                        // S2 takes bits 1 to 5 of this record's +60 flags as the mask matched
                        // against other records' flag words. When S2 is zero the scan is skipped,
                        // and only the record-0 test at L_8007C38C can produce a hit.
                        c.S2 = c.S5 & 62u;
                        goto L_8007C364;
                    }
                    c.S2 = c.S5 & 62u;
                    // SP+48 is the hit byte, and 0 means no hit yet. Every hit path stores 255
                    // first; later steps reset it and may set 9 or a table value before it is
                    // copied into +73 of the ring members.
                    psMem.WriteU8(c.SP + 48, (byte)0);
                    c.V0 = psMem.ReadU8(c.S7 + 9);
                    c.V1 = psMem.ReadU8(c.S7 + 8);
                    // S3 and the slot at SP+32 hold this record's two size bytes minus one. Each
                    // is added to the matched entry's size on the same axis to form the half-width
                    // of that axis's overlap test.
                    c.S3 = c.V0 - 1;
                    c.V1 = c.V1 - 1;
                    if(c.S2 == 0) {
                        psMem.WriteU32(c.SP + 32, c.V1);
                    } else {
                        psMem.WriteU32(c.SP + 32, c.V1);
                        // The scan starts at the second record of the first array (FP is the first
                        // record plus 188), with A2 and S4 on that record's slots, base+4 and
                        // base+208. Record 0 is therefore left out here and handled apart at
                        // L_8007C38C; S1 stays at FP+72 throughout.
                        c.A2 = 528482304;
                        c.A2 = c.A2 | 4u;
                        c.S4 = 528482304;
                        c.FP = 2147942400;
                        c.FP = c.FP + 13460;
                        c.V0 = 1;
                        if (c.V0 == 0)
                        {
                            c.S4 = c.S4 | 208u;
                        }
                        else
                        {
                            c.S4 = c.S4 | 208u;
                            c.S1 = c.FP + 72;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V1 = psMem.ReadU32(c.A2);
                                c.V0 = c.S2 & 65535u;
                                // Only records whose stored flag word shares a bit with S2 go
                                // further; the others just step A2, S4, FP and S1.
                                c.V0 = c.V0 & c.V1;
                                if(c.V0 != 0) {
                                    // The matched record's +58 selects which of this record's
                                    // counter bytes applies: the byte at this record plus that
                                    // value plus 109. A nonzero counter skips the match, which
                                    // keeps the same pair from hitting again until the counter
                                    // runs down.
                                    c.V0 = psMem.ReadU16(c.S1 - 14);
                                    c.A3 = psMem.ReadU32(c.SP + 40);
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = psMem.ReadU8(c.V0 + 109);
                                    if(c.V0 != 0) {
                                        c.V0 = c.V1 & 128u;
                                    } else {
                                        c.V0 = c.V1 & 128u;
                                        // Bit 128 in the matched flag word sends control to
                                        // L_8007B7BC before S4 moves. On that path no overlap test
                                        // is made and the entry's words are not read.
                                        if(c.V0 != 0) {
                                            c.A3 = 255;
                                            goto L_8007B7BC;
                                        }
                                        c.A3 = 255;
                                        // This is the first-axis interval test. V1 is the entry's
                                        // word 1 plus SP+32, and (word 0 - S6 + V1), cut to 16
                                        // bits, must not exceed 2*V1, which holds when the
                                        // positions differ by at most V1. Example: word 1 = 8 and
                                        // SP+32 = 4 give V1 = 12. Positions 100 and 95 give 17,
                                        // not above 24, so the test passes; 120 and 95 give 37 and
                                        // fail.
                                        c.V0 = psMem.ReadU16(c.S4);
                                        c.S4 = c.S4 + 4;
                                        c.V1 = psMem.ReadU32(c.S4);
                                        c.A3 = psMem.ReadU32(c.SP + 32);
                                        c.V1 = c.A3 + c.V1;
                                        c.V0 = c.V0 - c.S6;
                                        c.V0 = c.V0 + c.V1;
                                        psMem.WriteU16(c.SP + 24, (ushort)c.V0);
                                        c.V0 = psMem.ReadU16(c.SP + 24);
                                        c.V1 = c.V1 << 1;
                                        c.V0 = ((uint)(c.V1) < c.V0) ? 1u : 0u;
                                        if (c.V0 != 0)
                                        {
                                            c.S4 = c.S4 + 4;
                                        }
                                        else
                                        {
                                            c.S4 = c.S4 + 4;
                                            // The second axis repeats the test with entry words 2
                                            // and 3, the SP+16 value and S3. S4 has now advanced
                                            // 16 bytes past the entry's start, which the midpoint
                                            // step later relies on.
                                            c.V0 = psMem.ReadU16(c.S4);
                                            c.S4 = c.S4 + 4;
                                            c.V1 = psMem.ReadU32(c.S4);
                                            c.A3 = psMem.ReadU16(c.SP + 16);
                                            c.V1 = c.S3 + c.V1;
                                            c.V0 = c.V0 - c.A3;
                                            c.V0 = c.V0 + c.V1;
                                            psMem.WriteU16(c.SP + 24, (ushort)c.V0);
                                            c.V0 = psMem.ReadU16(c.SP + 24);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = ((uint)(c.V1) < c.V0) ? 1u : 0u;
                                            if (c.V0 != 0)
                                            {
                                                c.S4 = c.S4 + 4;
                                            }
                                            else
                                            {
                                                c.S4 = c.S4 + 4;
                                                // A0 is the matched record's +106. When bit 1048576
                                                // is set in both records' +52 words, only the short
                                                // path runs, and it records the hit with S0 = A0 &
                                                // 127.
                                                c.A0 = psMem.ReadU16(c.S1 + 34);
                                                c.V0 = psMem.ReadU32(c.S1 - 20);
                                                c.V1 = psMem.ReadU32(c.S7 - 10);
                                                c.V0 = c.V0 & c.V1;
                                                c.V1 = 1048576;
                                                c.V0 = c.V0 & c.V1;
                                                if(c.V0 != 0) {
                                                    c.S0 = c.A0 & 127u;
                                                } else {
                                                    c.S0 = c.A0 & 127u;
                                                    // Otherwise, the matched record's +184 (S1+112) gets
                                                    // this record's address. Its +72 byte is set to 3
                                                    // when this record's +60 has bit 8, and to 1
                                                    // otherwise.
                                                    c.A3 = psMem.ReadU32(c.SP + 40);
                                                    c.V0 = c.S5 & 8u;
                                                    if(c.V0 == 0) {
                                                        psMem.WriteU32(c.S1 + 112, c.A3);
                                                    } else {
                                                        psMem.WriteU32(c.S1 + 112, c.A3);
                                                        c.A3 = 3;
                                                        psMem.WriteU8(c.S1, (byte)c.A3);
                                                        goto L_8007BEFC;
                                                    }
                                                    c.V0 = 1;
                                                    psMem.WriteU8(c.S1, (byte)c.V0);
                                                    L_8007BEFC:
                                                    c.V0 = c.S0 & 65535u;
                                                    c.A3 = 3;
                                                    // When S0 is 3 and this record's +52 has bit 32768,
                                                    // or S0 is 4 and it has bit 16384, the function
                                                    // pointer stored at 2147745792-14372 is called with
                                                    // A0 = 1553. The matched record's +72 byte is then
                                                    // set to 2.
                                                    if(c.V0 != c.A3) {
                                                        c.V1 = c.S0 & 65535u;
                                                    } else {
                                                        c.V1 = c.S0 & 65535u;
                                                        c.V0 = psMem.ReadU32(c.S7 - 10);
                                                        c.V0 = c.V0 & 32768u;
                                                        if(c.V0 == 0) {
                                                            c.V0 = 4;
                                                            goto L_8007BF44;
                                                        } else {
                                                            c.V0 = 4;
                                                        }
                                                        c.V0 = 2147745792;
                                                        c.V0 = psMem.ReadU32(c.V0 - 14372);
                                                        c.A0 = 1553;
                                                        c.RA = 2149181028;
                                                        // RA is loaded with a fixed value before each
                                                        // Dispatcher.Call and direct call in this method.
                                                        // The target comes from memory, so calls through it
                                                        // run whatever function is stored there at that
                                                        // moment.
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V0 = 2;
                                                        psMem.WriteU8(c.S1, (byte)c.V0);
                                                        c.V1 = c.S0 & 65535u;
                                                    }
                                                    c.V0 = 4;
                                                    L_8007BF44:
                                                    if(c.V1 != c.V0) {
                                                        c.A3 = 255;
                                                        goto L_8007BF60;
                                                    }
                                                    c.A3 = 255;
                                                    c.V0 = psMem.ReadU32(c.S7 - 10);
                                                    c.V0 = c.V0 & 16384u;
                                                    if(c.V0 == 0) {
                                                        goto L_8007BF60;
                                                    }
                                                    c.V0 = 2147745792;
                                                    c.V0 = psMem.ReadU32(c.V0 - 14372);
                                                    c.A0 = 1553;
                                                    c.RA = 2149181092;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.V0 = 2;
                                                    psMem.WriteU8(c.S1, (byte)c.V0);
                                                }
                                                c.A3 = 255;
                                                L_8007BF60:
                                                psMem.WriteU16(c.S7 + 6, (ushort)c.S0);
                                                psMem.WriteU8(c.SP + 48, (byte)c.A3);
                                                goto L_8007C38C;
                                            }
                                            c.A2 = c.A2 + 4;
                                            goto L_8007C250;
                                        }
                                        c.A2 = c.A2 + 4;
                                        c.S4 = c.S4 + 8;
                                        goto L_8007C250;
                                    }
                                }
                                // Each miss path advances A2 by 4 and S4 by a total of 16 for the
                                // current entry, whatever point it left at. Both then stay on the
                                // slot of the next FP record.
                                c.A2 = c.A2 + 4;
                                c.S4 = c.S4 + 16;
                                L_8007C250:
                                c.FP = c.FP + 188;
                                c.V0 = 2147942400;
                                c.V0 = c.V0 + 22296;
                                c.V0 = ((uint)(c.FP) < c.V0) ? 1u : 0u;
                                if(c.V0 == 0) {
                                    break;
                                }
                                c.S1 = c.S1 + 188;
                            }
                            c.S1 = c.S1 + 188;
                        }
                    }
                    L_8007C38C:
                    c.V0 = c.S5 & 1u;
                    if(c.V0 != 0) {
                        c.V0 = psMem.ReadU8(c.SP + 48);
                        if(c.V0 != 0) {
                            c.A2 = 528482304;
                            goto L_8007C41C;
                        } else {
                            c.A2 = 528482304;
                        }
                        // FP is set to record 0 at 2147942400+13272. The address 2147942400+13330
                        // is record 0's +58, so the counter slot used is the one selected by
                        // record 0's +58, as in the scan.
                        c.FP = 2147942400;
                        c.FP = c.FP + 13272;
                        c.V0 = 2147942400;
                        c.V0 = psMem.ReadU16(c.V0 + 13330);
                        c.A3 = psMem.ReadU32(c.SP + 40);
                        c.S4 = 528482304;
                        c.V0 = c.A3 + c.V0;
                        c.V0 = psMem.ReadU8(c.V0 + 109);
                        if(c.V0 != 0) {
                            c.S4 = c.S4 | 192u;
                        } else {
                            c.S4 = c.S4 | 192u;
                            // Record 0's flag word at the table base must have bit 1 set. Its
                            // entry at base+192 is then read at offsets 192, 196, 200 and 204, and
                            // tested with the same two-axis test as the scan.
                            c.V0 = psMem.ReadU32(c.A2);
                            c.V0 = c.V0 & 1u;
                            if(c.V0 != 0) {
                                c.V0 = psMem.ReadU16(c.S4);
                                c.S4 = 528482304;
                                c.V1 = 528482304;
                                c.V1 = psMem.ReadU32(c.V1 + 196);
                                c.A3 = psMem.ReadU32(c.SP + 32);
                                c.V1 = c.A3 + c.V1;
                                c.V0 = c.V0 - c.S6;
                                c.V0 = c.V0 + c.V1;
                                psMem.WriteU16(c.SP + 24, (ushort)c.V0);
                                c.V0 = psMem.ReadU16(c.SP + 24);
                                c.V1 = c.V1 << 1;
                                c.V0 = ((uint)(c.V1) < c.V0) ? 1u : 0u;
                                if(c.V0 != 0) {
                                    c.S4 = c.S4 | 200u;
                                } else {
                                    c.S4 = c.S4 | 200u;
                                    c.V0 = psMem.ReadU16(c.S4);
                                    c.S4 = 528482304;
                                    c.V1 = 528482304;
                                    c.V1 = psMem.ReadU32(c.V1 + 204);
                                    c.A3 = psMem.ReadU16(c.SP + 16);
                                    c.V1 = c.S3 + c.V1;
                                    c.V0 = c.V0 - c.A3;
                                    c.V0 = c.V0 + c.V1;
                                    psMem.WriteU16(c.SP + 24, (ushort)c.V0);
                                    c.V0 = psMem.ReadU16(c.SP + 24);
                                    c.V1 = c.V1 << 1;
                                    c.V0 = ((uint)(c.V1) < c.V0) ? 1u : 0u;
                                    if(c.V0 != 0) {
                                        c.S4 = c.S4 | 208u;
                                    } else {
                                        c.S4 = c.S4 | 208u;
                                        // On a double overlap, record 0 is updated when this
                                        // record's +64 is nonzero and greater than record 0's +62
                                        // (2147942400+13334). Its +184 gets this record's address,
                                        // its +72 gets 3 or 1 by this record's +60 bit 8, its +68
                                        // gets this record's +66 and its +62 gets this record's
                                        // +64.
                                        c.V1 = (uint)(short)(psMem.ReadU16(c.S7 + 2));
                                        if(c.V1 != 0) {
                                            c.V0 = 2147942400;
                                            c.V0 = (uint)(short)(psMem.ReadU16(c.V0 + 13334));
                                            c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
                                            if(c.V0 == 0) {
                                                c.V0 = c.S5 & 8u;
                                            } else {
                                                c.V0 = c.S5 & 8u;
                                                c.A3 = psMem.ReadU32(c.SP + 40);
                                                c.At = 2147942400;
                                                psMem.WriteU32(c.At + 13456, c.A3);
                                                if(c.V0 == 0) {
                                                    c.A3 = 3;
                                                } else {
                                                    c.A3 = 3;
                                                    c.At = 2147942400;
                                                    psMem.WriteU8(c.At + 13344, (byte)c.A3);
                                                    goto L_8007C408;
                                                }
                                                c.V0 = 1;
                                                c.At = 2147942400;
                                                psMem.WriteU8(c.At + 13344, (byte)c.V0);
                                                L_8007C408:
                                                c.V0 = psMem.ReadU16(c.S7 + 4);
                                                psMem.WriteU16(c.FP + 68, (ushort)c.V0);
                                                c.V0 = psMem.ReadU16(c.S7 + 2);
                                                psMem.WriteU16(c.FP + 62, (ushort)c.V0);
                                            }
                                        }
                                        // Any double overlap with record 0 counts as a hit. The
                                        // hit byte becomes 255, this record's +72 byte becomes 128
                                        // and its +68 gets record 0's +106 low 7 bits.
                                        c.A3 = 255;
                                        psMem.WriteU8(c.SP + 48, (byte)c.A3);
                                        c.V1 = psMem.ReadU16(c.FP + 106);
                                        c.V0 = 128;
                                        psMem.WriteU8(c.S7 + 10, (byte)c.V0);
                                        c.V1 = c.V1 & 127u;
                                        psMem.WriteU16(c.S7 + 6, (ushort)c.V1);
                                    }
                                }
                            }
                        }
                    }
                    // The scan and the record-0 test meet here. A zero hit byte ends the work for
                    // this record.
                    c.V0 = psMem.ReadU8(c.SP + 48);
                    if(c.V0 == 0) {
                        goto L_8007C364;
                    }
                    L_8007C41C:
                    c.A0 = psMem.ReadU32(c.S7 + 30);
                    if (c.A0 == 0)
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
                        goto L_8007C430;
                    }
                    c.S3 = psMem.ReadU32(c.SP + 40);
                    L_8007C430:
                    c.V0 = psMem.ReadU32(c.S3 + 52);
                    // Bit 256 in the receiver's +52 word skips every hit effect below.
                    c.V0 = c.V0 & 256u;
                    if(c.V0 == 0) {
                        c.V0 = psMem.ReadU8(c.SP + 48);
                        if(c.V0 != 0) {
                            // SP+24 keeps the hitting record's +106 low 7 bits. They choose the
                            // spawn below, and the value 5 is checked again on the spawn path at
                            // L_8007CA38.
                            c.V0 = psMem.ReadU16(c.FP + 106);
                            c.V0 = c.V0 & 127u;
                            psMem.WriteU16(c.SP + 24, (ushort)c.V0);
                            c.V1 = psMem.ReadU16(c.SP + 24);
                            c.V0 = 2;
                            // A kind of 2, or a kind of 6 when this record's +60 has bit 32,
                            // spawns a record. AllocEntity_chi is called with A0 =
                            // 2148007936-22184 and A1 = A0+6016, and a nonzero result goes to
                            // CreateEntityFromEntity_chi with A0 = 7, A1 = this record and A2 =
                            // the new record.
                            if(c.V1 == c.V0) {
                                c.V0 = 6;
                            } else {
                                c.V0 = 6;
                                if(c.V1 != c.V0) {
                                    c.V0 = c.S5 & 32u;
                                    goto L_8007C470;
                                }
                                c.V0 = c.S5 & 32u;
                                if(c.V0 == 0) {
                                    goto L_8007C470;
                                }
                            }
                            c.A0 = 2148007936;
                            c.A0 = c.A0 - 22184;
                            c.A1 = c.A0 + 6016;
                            c.RA = 2149181680;
                            AllocEntity_chi(c, m);
                            c.S1 = c.V0;
                            if (c.S1 == 0)
                            {
                                c.A0 = 7;
                            }
                            else
                            {
                                c.A0 = 7;
                                c.A1 = psMem.ReadU32(c.SP + 40);
                                c.A2 = c.S1;
                                c.RA = 2149181704;
                                CreateEntityFromEntity_chi(c, m);
                            }
                            L_8007C470:
                            c.V0 = psMem.ReadU16(c.S3 + 58);
                            c.V0 = c.V0 << 1;
                            c.At = 2149056512;
                            c.At = c.At + c.V0;
                            c.S5 = psMem.ReadU16(c.At + 2636);
                            if(c.S5 == 0) {
                                c.V0 = 65535;
                            } else {
                                c.V0 = 65535;
                                c.V0 = c.S5 + c.V0;
                                c.A1 = c.V0 & 7u;
                                c.A0 = 1;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = c.V0 >> 3;
                                c.At = 2147745792;
                                c.At = c.At + c.V0;
                                c.V1 = psMem.ReadU8(c.At - 16516);
                                c.A0 = c.A0 << (int)(c.A1 & 31);
                                c.V1 = c.V1 | c.A0;
                                c.At = 2147745792;
                                c.At = c.At + c.V0;
                                psMem.WriteU8(c.At - 16516, (byte)c.V1);
                            }
                            // This step runs when the byte at 2148073472+31091 has bit 2 and the
                            // receiver's +52 lacks bit 16777216. A nonzero word at
                            // 2148073472+29712 first causes a call through the pointer at
                            // 2147745792-14412 with the +29716 word, and that word is then zeroed.
                            // Next BottomCornerText_chi runs, and setting bit 16777216 limits this
                            // to once per receiver.
                            c.V0 = 2148073472;
                            c.V0 = psMem.ReadU8(c.V0 + 31091);
                            c.V0 = c.V0 & 2u;
                            if(c.V0 == 0) {
                                c.S1 = 16777216;
                            } else {
                                c.S1 = 16777216;
                                c.V0 = psMem.ReadU32(c.S3 + 52);
                                c.V0 = c.V0 & c.S1;
                                if(c.V0 == 0) {
                                    c.S0 = 2148073472;
                                    c.S0 = c.S0 + 29712;
                                    c.V0 = psMem.ReadU32(c.S0);
                                    if(c.V0 != 0) {
                                        c.A0 = 2148073472;
                                        c.A0 = psMem.ReadU32(c.A0 + 29716);
                                        c.V0 = 2147745792;
                                        c.V0 = psMem.ReadU32(c.V0 - 14412);
                                        c.RA = 2149181888;
                                        Dispatcher.Call(c, m, c.V0);
                                        psMem.WriteU32(c.S0, 0);
                                    }
                                    c.V1 = psMem.ReadU16(c.S3 + 58);
                                    // The receiver's +58 indexes 40-byte entries. (v<<2)+v is 5v,
                                    // and shifting by 3 gives 40v; for example v = 3 gives offset
                                    // 120 into the table pointed to from 2147745792-14328.
                                    // BottomCornerText_chi gets that entry's first word in A0 and
                                    // 0 in A1.
                                    c.V0 = c.V1 << 2;
                                    c.V0 = c.V0 + c.V1;
                                    c.V1 = 2147745792;
                                    c.V1 = psMem.ReadU32(c.V1 - 14328);
                                    c.V0 = c.V0 << 3;
                                    c.V0 = c.V0 + c.V1;
                                    c.A0 = psMem.ReadU32(c.V0);
                                    c.A1 = 0;
                                    c.RA = 2149181936;
                                    BottomCornerText_chi(c, m);
                                    c.V0 = psMem.ReadU32(c.S3 + 52);
                                    c.V0 = c.V0 | c.S1;
                                    psMem.WriteU32(c.S3 + 52, c.V0);
                                }
                            }
                            // The hit byte is reset to 0 here and reused as the value later copied
                            // to +73. When this record's +60 has bit 8 and the hitting record's
                            // +60 has bit 4, control jumps straight to L_8007CA38.
                            c.V0 = psMem.ReadU16(c.S7 - 2);
                            c.V0 = c.V0 & 8u;
                            if(c.V0 == 0) {
                                psMem.WriteU8(c.SP + 48, (byte)0);
                            } else {
                                psMem.WriteU8(c.SP + 48, (byte)0);
                                c.V0 = psMem.ReadU16(c.FP + 60);
                                c.V0 = c.V0 & 4u;
                                if(c.V0 != 0) {
                                    goto L_8007CA38;
                                }
                            }
                            // The block below runs when the receiver's +62 is nonzero. If the
                            // hitting record's +64 is zero, S5 is cleared and control goes on to
                            // L_8007CA10.
                            c.V0 = (uint)(short)(psMem.ReadU16(c.S3 + 62));
                            if(c.V0 != 0) {
                                c.V0 = (uint)(short)(psMem.ReadU16(c.FP + 64));
                                if(c.V0 == 0) {
                                    c.S5 = 0;
                                } else {
                                    c.S5 = 0;
                                    c.V0 = psMem.ReadU16(c.FP + 60);
                                    c.V0 = c.V0 & 128u;
                                    // Unless the hitting record's +60 has bit 128, S6 and SP+16
                                    // move to the midpoints with the matched entry, which starts
                                    // at S4-16. Each sum is sign-extended from 16 bits, its sign
                                    // bit is added, and it is shifted. The low 16 bits, which are
                                    // all that later steps use, hold the sum halved toward zero.
                                    // Example: 100+121 gives 110, and -5 gives -2.
                                    if(c.V0 == 0) {
                                        c.S4 = c.S4 - 16;
                                        c.V0 = psMem.ReadU16(c.S4);
                                        c.S4 = c.S4 + 8;
                                        c.A3 = psMem.ReadU16(c.SP + 16);
                                        c.V0 = c.S6 + c.V0;
                                        c.V0 = c.V0 << 16;
                                        c.V1 = (uint)((int)(c.V0) >> 16);
                                        c.V0 = c.V0 >> 31;
                                        c.V1 = c.V1 + c.V0;
                                        c.V0 = psMem.ReadU16(c.S4);
                                        c.S6 = c.V1 >> 1;
                                        c.V0 = c.A3 + c.V0;
                                        c.V0 = c.V0 << 16;
                                        c.V1 = (uint)((int)(c.V0) >> 16);
                                        c.V0 = c.V0 >> 31;
                                        c.V1 = c.V1 + c.V0;
                                        c.V1 = c.V1 >> 1;
                                        psMem.WriteU16(c.SP + 16, (ushort)c.V1);
                                    }
                                    // The list head is 2148007936+28652 plus 52 times the word at
                                    // 2148073472+29688. (3v<<2)+v is 13v, and shifting by 2 gives
                                    // 52v; v = 2 gives +104. Nodes are linked by the word at their
                                    // +0, and the walk stops at a zero link.
                                    c.V0 = 2148073472;
                                    c.V0 = psMem.ReadU32(c.V0 + 29688);
                                    c.V1 = c.V0 << 1;
                                    c.V1 = c.V1 + c.V0;
                                    c.V1 = c.V1 << 2;
                                    c.V1 = c.V1 + c.V0;
                                    c.V1 = c.V1 << 2;
                                    c.V0 = 2148007936;
                                    c.V0 = c.V0 + 28652;
                                    c.S0 = c.V1 + c.V0;
                                    if(c.S0 != 0) {
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // The first node whose +50 is 8 is taken and marked 2,
                                            // and its +14 is set to 409. Its four pairs of
                                            // coordinates form a square of side 32 around the
                                            // midpoint, offset as below. Its +38 becomes one more
                                            // than the larger of the two records' +36, and its +19
                                            // age is set to 0 for the closing loop.
                                            c.V1 = psMem.ReadU16(c.S0 + 50);
                                            c.V0 = 8;
                                            if(c.V1 != c.V0) {
                                                c.V0 = 409;
                                            } else {
                                                c.V0 = 409;
                                                psMem.WriteU16(c.S0 + 14, (ushort)c.V0);
                                                c.RA = 2149182192;
                                                // Random_chi is called twice and only its low 3 bits
                                                // are kept, so the shifts are -13 to -6 for the
                                                // first coordinate and -10 to -3 for the second.
                                                // Example: S6 = 100 and a low value of 5 give 92,
                                                // written as 89 and 121.
                                                Random_chi(c, m);
                                                c.V0 = c.V0 & 7u;
                                                c.V0 = c.V0 - 13;
                                                c.V0 = c.S6 + c.V0;
                                                c.V1 = c.V0 - 3;
                                                c.V0 = c.V0 + 29;
                                                psMem.WriteU16(c.S0 + 32, (ushort)c.V1);
                                                psMem.WriteU16(c.S0 + 8, (ushort)c.V1);
                                                psMem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                                psMem.WriteU16(c.S0 + 20, (ushort)c.V0);
                                                c.RA = 2149182232;
                                                Random_chi(c, m);
                                                c.V0 = c.V0 & 7u;
                                                c.A3 = psMem.ReadU16(c.SP + 16);
                                                c.V0 = c.V0 - 10;
                                                psMem.WriteU8(c.S0 + 19, (byte)0);
                                                c.V0 = c.A3 + c.V0;
                                                c.V1 = c.V0 - 3;
                                                c.V0 = c.V0 + 29;
                                                psMem.WriteU16(c.S0 + 22, (ushort)c.V1);
                                                psMem.WriteU16(c.S0 + 10, (ushort)c.V1);
                                                psMem.WriteU16(c.S0 + 46, (ushort)c.V0);
                                                psMem.WriteU16(c.S0 + 34, (ushort)c.V0);
                                                c.V1 = psMem.ReadU16(c.FP + 36);
                                                c.V0 = psMem.ReadU16(c.S7 - 26);
                                                c.V0 = ((uint)(c.V0) < c.V1) ? 1u : 0u;
                                                if(c.V0 != 0) {
                                                    c.V0 = psMem.ReadU16(c.FP + 36);
                                                    c.V0 = c.V0 + 1;
                                                } else {
                                                    c.V0 = psMem.ReadU16(c.S7 - 26);
                                                    c.V0 = c.V0 + 1;
                                                }
                                                psMem.WriteU16(c.S0 + 38, (ushort)c.V0);
                                                c.V0 = 2;
                                                psMem.WriteU16(c.S0 + 50, (ushort)c.V0);
                                                break;
                                            }
                                            c.S0 = psMem.ReadU32(c.S0);
                                            if(c.S0 == 0) {
                                                break;
                                            }
                                        }
                                    }
                                    // When the hitting record's +64 is nonzero and the receiver's
                                    // +62 is not 32767, the pointer at 2147745792-14296 is called
                                    // with A0 = this record and A1 = the hitting record, and its
                                    // result becomes S5. A hitting record whose +60 equals 4
                                    // forces S5 to 0.
                                    c.V0 = (uint)(short)(psMem.ReadU16(c.FP + 64));
                                    if(c.V0 == 0) {
                                        c.A3 = 32767;
                                    } else {
                                        c.A3 = 32767;
                                        c.V0 = (uint)(short)(psMem.ReadU16(c.S3 + 62));
                                        if(c.V0 == c.A3) {
                                            c.S5 = 0;
                                            goto L_8007CA10;
                                        }
                                        c.S5 = 0;
                                        c.A0 = psMem.ReadU32(c.SP + 40);
                                        c.V0 = 2147745792;
                                        c.V0 = psMem.ReadU32(c.V0 - 14296);
                                        c.A1 = c.FP;
                                        c.RA = 2149182412;
                                        Dispatcher.Call(c, m, c.V0);
                                        c.S5 = c.V0;
                                        c.V1 = psMem.ReadU16(c.FP + 60);
                                        c.V0 = 4;
                                        if(c.V1 == c.V0) {
                                            c.S5 = 0;
                                        }
                                        // A record is spawned when the byte at 2148073472+31087
                                        // has bit 2, the receiver's +52 lacks bit 67108864 and S5
                                        // is nonzero. AllocEntity_chi is called with A0 =
                                        // 2148007936-10152 and A1 = A0+6016. A nonzero result goes
                                        // to DestroyEntity_chi and then gets +38 = 4,
                                        // 2149187584-3136 at +40, S6 at +2, SP+16 at +6 and S5 at
                                        // +48.
                                        c.V0 = 2148073472;
                                        c.V0 = psMem.ReadU8(c.V0 + 31087);
                                        c.V0 = c.V0 & 2u;
                                        if(c.V0 == 0) {
                                            c.V1 = 67108864;
                                            goto L_8007CA10;
                                        }
                                        c.V1 = 67108864;
                                        c.V0 = psMem.ReadU32(c.S3 + 52);
                                        c.V0 = c.V0 & c.V1;
                                        if(c.V0 != 0) {
                                            c.V0 = c.S5 & 65535u;
                                            goto L_8007CA10;
                                        }
                                        c.V0 = c.S5 & 65535u;
                                        if(c.V0 == 0) {
                                            c.V1 = c.S5 & 65535u;
                                            goto L_8007CA18;
                                        }
                                        c.V1 = c.S5 & 65535u;
                                        c.A0 = 2148007936;
                                        c.A0 = c.A0 - 10152;
                                        c.A1 = c.A0 + 6016;
                                        c.RA = 2149182504;
                                        AllocEntity_chi(c, m);
                                        c.S1 = c.V0;
                                        if(c.S1 == 0) {
                                            c.V1 = c.S5 & 65535u;
                                            goto L_8007CA18;
                                        }
                                        c.V1 = c.S5 & 65535u;
                                        c.A0 = c.S1;
                                        c.RA = 2149182524;
                                        DestroyEntity_chi(c, m);
                                        c.V0 = 4;
                                        psMem.WriteU16(c.S1 + 38, (ushort)c.V0);
                                        c.V0 = 2149187584;
                                        c.V0 = c.V0 - 3136;
                                        psMem.WriteU32(c.S1 + 40, c.V0);
                                        psMem.WriteU16(c.S1 + 2, (ushort)c.S6);
                                        c.A3 = psMem.ReadU16(c.SP + 16);
                                        psMem.WriteU16(c.S1 + 48, (ushort)c.S5);
                                        psMem.WriteU16(c.S1 + 6, (ushort)c.A3);
                                        goto L_8007CA10;
                                    }
                                    c.S5 = 0;
                                }
                                L_8007CA10:
                                c.V1 = c.S5 & 65535u;
                                L_8007CA18:
                                c.V0 = 49152;
                                if(c.V1 == c.V0) {
                                    c.V0 = c.S5 & 32768u;
                                } else {
                                    c.V0 = c.S5 & 32768u;
                                    if(c.V0 == 0) {
                                        c.A3 = 9;
                                    } else {
                                        c.A3 = 9;
                                        psMem.WriteU8(c.SP + 48, (byte)c.A3);
                                        goto L_8007CB38;
                                    }
                                    c.S2 = psMem.ReadU16(c.FP + 66);
                                    c.V0 = c.S2 & 65472u;
                                    if(c.V0 == 0) {
                                        c.S0 = 0;
                                        goto L_8007CB38;
                                    }
                                    c.S0 = 0;
                                    c.A0 = 2149056512;
                                    c.A0 = c.A0 + 3456;
                                    c.V1 = c.S0 & 65535u;
                                    while (true)
                                    {
                                        Interrupts.Poll(c, m);
                                        c.V0 = c.V1 << 1;
                                        c.V0 = c.V0 + c.A0;
                                        c.V0 = psMem.ReadU16(c.V0);
                                        c.V0 = c.S2 & c.V0;
                                        if(c.V0 != 0) {
                                            c.S0 = c.S0 + 1;
                                            goto L_8007CAB4;
                                        }
                                        c.S0 = c.S0 + 1;
                                        c.V0 = c.S0 & 65535u;
                                        c.V0 = ((uint)(c.V0) < 10u) ? 1u : 0u;
                                        if(c.V0 == 0) {
                                            break;
                                        }
                                        c.V1 = c.S0 & 65535u;
                                    }
                                    c.V1 = c.S0 & 65535u;
                                    c.V0 = c.S5 & 65535u;
                                    goto L_8007CAD4;
                                    L_8007CAB4:
                                    c.At = 2149056512;
                                    c.At = c.At + c.V1;
                                    c.V1 = psMem.ReadU8(c.At + 3476);
                                    psMem.WriteU8(c.SP + 48, (byte)c.V1);
                                    goto L_8007CB38;
                                }
                                c.V0 = psMem.ReadU8(c.S3 + 72);
                                c.S5 = 0;
                                c.V0 = c.V0 | 32u;
                                psMem.WriteU8(c.S3 + 72, (byte)c.V0);
                                L_8007CB38:
                                c.V0 = c.S5 & 65535u;
                                L_8007CAD4:
                                if(c.V0 == 0) {
                                    c.V0 = c.S5 & 32768u;
                                    goto L_8007CC2C;
                                }
                                c.V0 = c.S5 & 32768u;
                                if(c.V0 == 0) {
                                    c.V0 = c.S5 & 16383u;
                                } else {
                                    c.V0 = c.S5 & 16383u;
                                    c.V1 = psMem.ReadU16(c.S3 + 62);
                                    c.A0 = psMem.ReadU16(c.S3 + 58);
                                    c.V1 = c.V1 + c.V0;
                                    c.V0 = c.A0 << 2;
                                    c.V0 = c.V0 + c.A0;
                                    c.V0 = c.V0 << 3;
                                    psMem.WriteU16(c.S3 + 62, (ushort)c.V1);
                                    c.A0 = 2147745792;
                                    c.A0 = psMem.ReadU32(c.A0 - 14328);
                                    c.V1 = c.V1 << 16;
                                    c.V0 = c.V0 + c.A0;
                                    c.S2 = psMem.ReadU16(c.V0 + 4);
                                    c.V1 = (uint)((int)(c.V1) >> 16);
                                    c.V1 = ((int)(c.S2) < (int)(c.V1)) ? 1u : 0u;
                                    if(c.V1 == 0) {
                                        goto L_8007CAE8;
                                    }
                                    psMem.WriteU16(c.S3 + 62, (ushort)c.S2);
                                    goto L_8007CAE8;
                                }
                                // Otherwise S5 keeps only its low 14 bits. When the receiver's +52
                                // has bit 16, the pointer at 2147745792-14372 is called with A0 =
                                // 1797 if the word at 2147745792-13920 is nonzero. Else A0 is 1582
                                // when the hitting record's +106 has bit 128, and 1656 otherwise.
                                c.V0 = psMem.ReadU32(c.S3 + 52);
                                c.V0 = c.V0 & 16u;
                                if(c.V0 == 0) {
                                    c.S5 = c.S5 & 16383u;
                                } else {
                                    c.S5 = c.S5 & 16383u;
                                    c.V0 = 2147745792;
                                    c.V0 = psMem.ReadU32(c.V0 - 13920);
                                    if(c.V0 == 0) {
                                        c.A0 = 1797;
                                    } else {
                                        c.A0 = 1797;
                                        c.V0 = 2147745792;
                                        c.V0 = psMem.ReadU32(c.V0 - 14372);
                                        goto L_8007CBC8;
                                    }
                                    c.V0 = psMem.ReadU16(c.FP + 106);
                                    c.V0 = c.V0 & 128u;
                                    if(c.V0 == 0) {
                                        c.A0 = 1582;
                                    } else {
                                        c.A0 = 1582;
                                        c.V0 = 2147745792;
                                        c.V0 = psMem.ReadU32(c.V0 - 14372);
                                        goto L_8007CBC8;
                                    }
                                    c.V0 = 2147745792;
                                    c.V0 = psMem.ReadU32(c.V0 - 14372);
                                    c.A0 = 1656;
                                    L_8007CBC8:
                                    c.RA = 2149182924;
                                    Dispatcher.Call(c, m, c.V0);
                                }
                                // Unless the receiver's +62 is 32766, its +72 byte gets low bits
                                // from comparing +62 with S5, and then S5 is subtracted. Below
                                // 2*S5 ORs 3, below 4*S5 ORs 2, and anything else ORs 1. Example:
                                // +62 = 50 and S5 = 20: 50 is not below 40 but is below 80, so 2
                                // is ORed and +62 becomes 30.
                                c.V1 = (uint)(short)(psMem.ReadU16(c.S3 + 62));
                                c.V0 = 32766;
                                if(c.V1 == c.V0) {
                                    c.A0 = c.S5 & 65535u;
                                } else {
                                    c.A0 = c.S5 & 65535u;
                                    c.V0 = c.A0 << 1;
                                    c.V0 = ((int)(c.V1) < (int)(c.V0)) ? 1u : 0u;
                                    if(c.V0 != 0) {
                                        c.V0 = psMem.ReadU8(c.S3 + 72);
                                        c.V0 = c.V0 | 3u;
                                    } else {
                                        c.V0 = c.A0 << 2;
                                        c.V0 = ((int)(c.V1) < (int)(c.V0)) ? 1u : 0u;
                                        if(c.V0 != 0) {
                                            c.V0 = psMem.ReadU8(c.S3 + 72);
                                            c.V0 = c.V0 | 2u;
                                        } else {
                                            c.V0 = psMem.ReadU8(c.S3 + 72);
                                            c.V0 = c.V0 | 1u;
                                        }
                                    }
                                    psMem.WriteU8(c.S3 + 72, (byte)c.V0);
                                    c.V0 = psMem.ReadU16(c.S3 + 62);
                                    c.V0 = c.V0 - c.S5;
                                    psMem.WriteU16(c.S3 + 62, (ushort)c.V0);
                                }
                                // When the hitting record's +66 has bit 64 and the receiver's +60
                                // has bit 16, a record is created with CreateEntityFromEntity_chi
                                // and A0 = 13. It gets S6 at +2, SP+16 at +6 and 192 at +36. Its
                                // +48 is set to 1 only when this record's +2, compared as signed
                                // 16-bit values, is below S6.
                                c.V0 = psMem.ReadU16(c.FP + 66);
                                c.V0 = c.V0 & 64u;
                                if(c.V0 != 0) {
                                    c.V0 = psMem.ReadU16(c.S3 + 60);
                                    c.V0 = c.V0 & 16u;
                                    if(c.V0 != 0) {
                                        c.A0 = 2148007936;
                                        c.A0 = c.A0 - 22184;
                                        c.A1 = c.A0 + 6016;
                                        c.RA = 2149183084;
                                        AllocEntity_chi(c, m);
                                        c.S1 = c.V0;
                                        if (c.S1 == 0)
                                        {
                                            c.A0 = 13;
                                        }
                                        else
                                        {
                                            c.A0 = 13;
                                            c.A1 = psMem.ReadU32(c.SP + 40);
                                            c.A2 = c.S1;
                                            c.RA = 2149183108;
                                            CreateEntityFromEntity_chi(c, m);
                                            c.V0 = c.S6 << 16;
                                            c.V1 = (uint)(short)(psMem.ReadU16(c.S7 - 60));
                                            c.V0 = (uint)((int)(c.V0) >> 16);
                                            c.V1 = ((int)(c.V1) < (int)(c.V0)) ? 1u : 0u;
                                            if(c.V1 == 0) {
                                                c.V0 = 1;
                                            } else {
                                                c.V0 = 1;
                                                psMem.WriteU16(c.S1 + 48, (ushort)c.V0);
                                            }
                                            psMem.WriteU16(c.S1 + 2, (ushort)c.S6);
                                            c.A3 = psMem.ReadU16(c.SP + 16);
                                            c.V0 = 192;
                                            psMem.WriteU16(c.S1 + 6, (ushort)c.A3);
                                            psMem.WriteU16(c.S1 + 36, (ushort)c.V0);
                                        }
                                    }
                                }
                                L_8007CAE8:
                                c.V0 = (uint)(short)(psMem.ReadU16(c.S3 + 62));
                                if((int)(c.V0) <= 0) {
                                    c.S1 = c.S3;
                                } else {
                                    c.S1 = c.S3;
                                    c.A1 = psMem.ReadU16(c.FP + 58);
                                    c.A2 = 4194304;
                                    c.V1 = c.S1 + c.A1;
                                    while (true)
                                    {
                                        Interrupts.Poll(c, m);
                                        c.A0 = psMem.ReadU8(c.FP + 73);
                                        // Each member's counter slot gets the hitting record's +73
                                        // byte, or one more for members at higher addresses than
                                        // the receiver. The member's +88 gets the hitting record's
                                        // +88 unless this record's +52 has bit 4194304. A zero
                                        // +106 is filled from +22 when +52 has no low 4 bits, then
                                        // those 4 bits are set and +73 gets the hit byte.
                                        c.V0 = ((uint)(c.S3) < (c.S1)) ? 1u : 0u;
                                        if(c.V0 == 0) {
                                            psMem.WriteU8(c.V1 + 109, (byte)c.A0);
                                        } else {
                                            psMem.WriteU8(c.V1 + 109, (byte)c.A0);
                                            c.V0 = c.A0 + 1;
                                            psMem.WriteU8(c.V1 + 109, (byte)c.V0);
                                        }
                                        c.V0 = psMem.ReadU32(c.S7 - 10);
                                        c.V0 = c.V0 & c.A2;
                                        if(c.V0 == 0) {
                                            c.V0 = psMem.ReadU16(c.FP + 88);
                                            psMem.WriteU16(c.S1 + 88, (ushort)c.V0);
                                        }
                                        c.V0 = psMem.ReadU16(c.S1 + 106);
                                        if(c.V0 == 0) {
                                            c.V0 = psMem.ReadU32(c.S1 + 52);
                                            c.V0 = c.V0 & 15u;
                                            if(c.V0 == 0) {
                                                c.V0 = psMem.ReadU16(c.S1 + 22);
                                                psMem.WriteU16(c.S1 + 106, (ushort)c.V0);
                                            }
                                        }
                                        c.V0 = psMem.ReadU32(c.S1 + 52);
                                        c.A3 = psMem.ReadU8(c.SP + 48);
                                        c.V0 = c.V0 | 15u;
                                        psMem.WriteU8(c.S1 + 73, (byte)c.A3);
                                        psMem.WriteU32(c.S1 + 52, c.V0);
                                        c.S1 = psMem.ReadU32(c.S1 + 96);
                                        // A zero link ends the walk through L_8007C364. A return
                                        // to the receiver ends it after S7 is stepped here,
                                        // because L_8007C42C, unlike L_8007C364, does not advance
                                        // S7.
                                        if(c.S1 == 0) {
                                            goto L_8007C364;
                                        }
                                        if (c.S1 == c.S3)
                                        {
                                            break;
                                        }
                                        c.V1 = c.S1 + c.A1;
                                    }
                                    c.V1 = c.S1 + c.A1;
                                    c.S7 = c.S7 + 188;
                                    goto L_8007C42C;
                                }
                            }
                            // Control arrives here when the receiver's +62 is not positive, or
                            // from the earlier bit-8 and bit-4 jump.
                            // PreventEntityFromRespawning_chi runs on the receiver and S6 moves to
                            // the receiver's 40-byte entry. Unless the receiver's +72 has bit 128,
                            // the pointer at 2147745792-14264 gets A0 = entry +24 and A1 = entry
                            // +22.
                            L_8007CA38:
                            c.A0 = c.S3;
                            c.RA = 2149183348;
                            PreventEntityFromRespawning_chi(c, m);
                            c.V0 = psMem.ReadU16(c.S3 + 58);
                            c.A0 = 2147745792;
                            c.A0 = psMem.ReadU32(c.A0 - 14328);
                            c.V1 = c.V0 << 2;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 3;
                            c.V0 = psMem.ReadU8(c.S3 + 72);
                            c.V0 = c.V0 & 128u;
                            if(c.V0 != 0) {
                                c.S6 = c.V1 + c.A0;
                            } else {
                                c.S6 = c.V1 + c.A0;
                                c.A0 = psMem.ReadU16(c.S6 + 24);
                                c.A1 = psMem.ReadU16(c.S6 + 22);
                                c.V0 = 2147745792;
                                c.V0 = psMem.ReadU32(c.V0 - 14264);
                                c.RA = 2149183420;
                                Dispatcher.Call(c, m, c.V0);
                                // With bit 4096 in the receiver's +52, the word at
                                // 2148073472+31732 is incremented unless it already exceeds
                                // 983040|16958 = 999998. It therefore climbs to 999999 and stays
                                // there.
                                c.V0 = psMem.ReadU32(c.S3 + 52);
                                c.V0 = c.V0 & 4096u;
                                if(c.V0 == 0) {
                                    c.V0 = 983040;
                                } else {
                                    c.V0 = 983040;
                                    c.A0 = 2148073472;
                                    c.A0 = c.A0 + 31732;
                                    c.V1 = psMem.ReadU32(c.A0);
                                    c.V0 = c.V0 | 16958u;
                                    c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
                                    if(c.V0 != 0) {
                                        c.V0 = c.V1 + 1;
                                    } else {
                                        c.V0 = c.V1 + 1;
                                        psMem.WriteU32(c.A0, c.V0);
                                    }
                                }
                            }
                            // Bits 1024 and 2048 of the receiver's +52 half-word, shifted down by
                            // 10 to give 1 to 3, select a byte at 2149056512+3436. That byte is
                            // passed to the pointer at 2147745792-14216, and a record is spawned
                            // only when rand's low 8 bits are below the call's result, compared
                            // signed.
                            c.V0 = psMem.ReadU16(c.S3 + 52);
                            c.S0 = c.V0 & 3072u;
                            if(c.S0 == 0) {
                                c.S1 = c.S3;
                            } else {
                                c.S1 = c.S3;
                                c.RA = 2149183500;
                                // S0 takes the low 8 bits of this rand result before the indirect
                                // call, because that call returns its own result in V0.
                                SoTN_main.rand(c, m);
                                c.V1 = c.S0 >> 10;
                                c.At = 2149056512;
                                c.At = c.At + c.V1;
                                c.A0 = psMem.ReadU8(c.At + 3436);
                                c.V1 = 2147745792;
                                c.V1 = psMem.ReadU32(c.V1 - 14216);
                                c.S0 = c.V0 & 255u;
                                c.RA = 2149183536;
                                Dispatcher.Call(c, m, c.V1);
                                c.S0 = ((int)(c.S0) < (int)(c.V0)) ? 1u : 0u;
                                if(c.S0 == 0) {
                                    c.S1 = c.S3;
                                } else {
                                    c.S1 = c.S3;
                                    c.A0 = 2148007936;
                                    c.A0 = c.A0 - 22184;
                                    c.A1 = c.A0 + 6016;
                                    c.RA = 2149183564;
                                    AllocEntity_chi(c, m);
                                    c.S1 = c.V0;
                                    if(c.S1 == 0) {
                                        c.S5 = 0;
                                    } else {
                                        c.S5 = 0;
                                        // When SP+24 holds 5, +48 of the new record comes from the
                                        // pair table at 2149056512+3552. With r = rand & 4095, the
                                        // walk steps 4 bytes while the first half-word is below r,
                                        // then takes the second one. Example: pairs (500, a) and
                                        // (1200, b) with r = 1000 select b.
                                        c.V1 = psMem.ReadU16(c.SP + 24);
                                        c.V0 = 5;
                                        if(c.V1 == c.V0) {
                                            c.S0 = 2149056512;
                                            c.S0 = c.S0 + 3552;
                                            c.RA = 2149183608;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.V0 & 4095u;
                                            while (true)
                                            {
                                                Interrupts.Poll(c, m);
                                                c.V0 = psMem.ReadU16(c.S0);
                                                c.V0 = ((uint)(c.V0) < (c.V1)) ? 1u : 0u;
                                                if(c.V0 == 0) {
                                                    c.S0 = c.S0 + 2;
                                                    break;
                                                }
                                                c.S0 = c.S0 + 2;
                                                c.S0 = c.S0 + 2;
                                            }
                                        } else {
                                            // Otherwise the pointer at 2147745792-14212 gets the
                                            // receiver's entry. Result bit 64 takes entry +26,
                                            // replaced by 362 when it is 371 and the word at
                                            // 2147745792-16928 is zero; outside that case it also
                                            // sets S5 from the +2636 table. Bit 32 takes entry
                                            // +28, and with neither bit the result's low 16 bits
                                            // index the half-words at 2149056512+3488.
                                            c.V0 = 2147745792;
                                            c.V0 = psMem.ReadU32(c.V0 - 14212);
                                            c.A0 = c.S6;
                                            c.RA = 2149183660;
                                            Dispatcher.Call(c, m, c.V0);
                                            c.V1 = c.V0;
                                            c.V0 = c.V1 & 64u;
                                            if(c.V0 == 0) {
                                                c.S2 = c.V1;
                                            } else {
                                                c.S2 = c.V1;
                                                c.S2 = psMem.ReadU16(c.S6 + 26);
                                                c.V0 = 371;
                                                c.V1 = c.S2 & 65535u;
                                                if(c.V1 == c.V0) {
                                                    c.V0 = 2147745792;
                                                    c.V0 = psMem.ReadU32(c.V0 - 16928);
                                                    if(c.V0 == 0) {
                                                        c.S2 = 362;
                                                        goto L_8007CED4;
                                                    }
                                                }
                                                c.V0 = psMem.ReadU16(c.S3 + 58);
                                                c.V0 = c.V0 << 1;
                                                c.At = 2149056512;
                                                c.At = c.At + c.V0;
                                                c.S5 = psMem.ReadU16(c.At + 2636);
                                                c.V0 = c.S2 & 65535u;
                                                goto L_8007CEEC;
                                            }
                                            c.V0 = c.V1 & 32u;
                                            if(c.V0 == 0) {
                                                c.V0 = c.S2 & 65535u;
                                                goto L_8007CEC8;
                                            }
                                            c.V0 = c.S2 & 65535u;
                                            c.S2 = psMem.ReadU16(c.S6 + 28);
                                            c.V0 = c.S2 & 65535u;
                                            goto L_8007CEEC;
                                        }
                                        c.S2 = psMem.ReadU16(c.S0);
                                        c.V0 = c.S2 & 65535u;
                                        goto L_8007CEEC;
                                        L_8007CEC8:
                                        c.V0 = c.V0 << 1;
                                        c.At = 2149056512;
                                        c.At = c.At + c.V0;
                                        c.S2 = psMem.ReadU16(c.At + 3488);
                                        L_8007CED4:
                                        c.V0 = c.S2 & 65535u;
                                        L_8007CEEC:
                                        c.V0 = ((uint)(c.V0) < 128u) ? 1u : 0u;
                                        if(c.V0 != 0) {
                                            c.A0 = 3;
                                        } else {
                                            c.A0 = 3;
                                            c.S2 = c.S2 - 128;
                                            c.A0 = 10;
                                        }
                                        c.A1 = psMem.ReadU32(c.SP + 40);
                                        c.A2 = c.S1;
                                        c.RA = 2149183848;
                                        CreateEntityFromEntity_chi(c, m);
                                        c.V1 = 4294705152;
                                        c.V1 = c.V1 | 32768u;
                                        c.V0 = c.S5 & 65535u;
                                        psMem.WriteU32(c.S1 + 148, c.V0);
                                        psMem.WriteU16(c.S1 + 48, (ushort)c.S2);
                                        psMem.WriteU32(c.S1 + 12, c.V1);
                                    }
                                    c.S1 = c.S3;
                                }
                            }
                            // Each member of the receiver's ring gets +52 ORed with 1048576|49408
                            // and then ANDed with 3758030848|65535, which keeps the low 16 bits
                            // and the bits set in 3758030848. As in the other ring walk, a zero
                            // +106 is filled from +22, +73 gets the hit byte and the low 4 bits of
                            // +52 are set.
                            c.A1 = 1048576;
                            c.A1 = c.A1 | 49408u;
                            c.A0 = 3758030848;
                            c.A0 = c.A0 | 65535u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = psMem.ReadU32(c.S1 + 52);
                                c.V1 = psMem.ReadU16(c.S1 + 106);
                                c.V0 = c.V0 | c.A1;
                                c.V0 = c.V0 & c.A0;
                                if(c.V1 != 0) {
                                    psMem.WriteU32(c.S1 + 52, c.V0);
                                } else {
                                    psMem.WriteU32(c.S1 + 52, c.V0);
                                    c.V0 = psMem.ReadU16(c.S1 + 22);
                                    psMem.WriteU16(c.S1 + 106, (ushort)c.V0);
                                }
                                c.V0 = psMem.ReadU32(c.S1 + 52);
                                c.A3 = psMem.ReadU8(c.SP + 48);
                                c.V0 = c.V0 | 15u;
                                psMem.WriteU8(c.S1 + 73, (byte)c.A3);
                                psMem.WriteU32(c.S1 + 52, c.V0);
                                c.S1 = psMem.ReadU32(c.S1 + 96);
                                if(c.S1 == 0) {
                                    goto L_8007C364;
                                }
                                if (c.S1 == c.S3)
                                {
                                    break;
                                }
                            }
                            // S7 is stepped here for the same reason as in the other ring walk:
                            // L_8007C42C does not advance it.
                            c.S7 = c.S7 + 188;
                            goto L_8007C42C;
                            // Control reaches this label when S5 ended as zero. The receiver's +72
                            // byte gets bit 16 only if its low 4 bits are all clear.
                            L_8007CC2C:
                            c.V1 = psMem.ReadU8(c.S3 + 72);
                            c.V0 = c.V1 & 15u;
                            if(c.V0 != 0) {
                                c.V0 = c.V1 | 16u;
                            } else {
                                c.V0 = c.V1 | 16u;
                                psMem.WriteU8(c.S3 + 72, (byte)c.V0);
                            }
                            // A receiver with bit 16 in +52, hit by a record whose +64 is nonzero,
                            // triggers the pointer at 2147745792-14372 with A0 = 1553, as on the
                            // earlier paths.
                            c.V0 = psMem.ReadU32(c.S3 + 52);
                            c.V0 = c.V0 & 16u;
                            if(c.V0 == 0) {
                                c.S1 = c.S3;
                            } else {
                                c.S1 = c.S3;
                                c.V0 = (uint)(short)(psMem.ReadU16(c.FP + 64));
                                if(c.V0 != 0) {
                                    c.V0 = 2147745792;
                                    c.V0 = psMem.ReadU32(c.V0 - 14372);
                                    c.A0 = 1553;
                                    c.RA = 2149184060;
                                    Dispatcher.Call(c, m, c.V0);
                                }
                            }
                            // Each ring member's counter slot for the hitting record is set as in
                            // the walk above, with the same +1 for members at higher addresses.
                            // When this record's +62 is 32767, only members whose own +62 is also
                            // 32767 are touched.
                            c.A1 = psMem.ReadU16(c.FP + 58);
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V1 = (uint)(short)(psMem.ReadU16(c.S7));
                                c.A3 = 32767;
                                if(c.V1 == c.A3) {
                                    c.V0 = (uint)(short)(psMem.ReadU16(c.S1 + 62));
                                    if(c.V0 != c.V1) {
                                        goto L_8007CC98;
                                    }
                                }
                                c.V1 = c.S1 + c.A1;
                                c.A0 = psMem.ReadU8(c.FP + 73);
                                c.V0 = ((uint)(c.S3) < (c.S1)) ? 1u : 0u;
                                if(c.V0 == 0) {
                                    psMem.WriteU8(c.V1 + 109, (byte)c.A0);
                                } else {
                                    psMem.WriteU8(c.V1 + 109, (byte)c.A0);
                                    c.V0 = c.A0 + 1;
                                    psMem.WriteU8(c.V1 + 109, (byte)c.V0);
                                }
                                L_8007CC98:
                                c.S1 = psMem.ReadU32(c.S1 + 96);
                                if(c.S1 == 0) {
                                    break;
                                }
                                if (c.S1 == c.S3)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            }
            }
            // L_8007C364 steps S7 and falls into L_8007C42C, which steps the record address kept
            // at SP+40. The two advance separately, so every path to the next record must step S7
            // exactly once.
            L_8007C364:
            c.S7 = c.S7 + 188;
            L_8007C42C:
            c.A3 = psMem.ReadU32(c.SP + 40);
            c.V0 = 2148007936;
            c.V0 = c.V0 - 16168;
            c.A3 = c.A3 + 188;
            c.V0 = (c.A3 < c.V0) ? 1u : 0u;
            if(c.V0 == 0) {
                break;
            }
            psMem.WriteU32(c.SP + 40, c.A3);
        }
        psMem.WriteU32(c.SP + 40, c.A3);
    }
    // The list head is computed the same way as on the hit path: 52 times the word at
    // 2148073472+29688, added to 2148007936+28652.
    c.V0 = 2148073472;
    c.V0 = psMem.ReadU32(c.V0 + 29688);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V0 = 2148007936;
    c.V0 = c.V0 + 28652;
    c.S0 = c.V1 + c.V0;
    if(c.S0 == 0) {
        c.A1 = 8;
    } else {
        c.A1 = 8;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Each node whose +50 is not 8 is aged. Its +19 age indexes byte tables at
            // 2149056512+3440 and +3448, and their values t and u fill eight byte fields as t,
            // t+32, u and u+32. The age then goes up by one; on reaching 7, +50 is set to 8
            // instead, so a node armed at age 0 is updated for ages 0 to 6.
            c.V0 = psMem.ReadU16(c.S0 + 50);
            if(c.V0 != c.A1) {
                c.A3 = psMem.ReadU8(c.S0 + 19);
                psMem.WriteU8(c.SP + 48, (byte)c.A3);
                c.A0 = psMem.ReadU8(c.SP + 48);
                c.At = 2149056512;
                c.At = c.At + c.A0;
                c.V0 = psMem.ReadU8(c.At + 3440);
                c.V1 = c.V0 + 32;
                psMem.WriteU8(c.S0 + 36, (byte)c.V0);
                psMem.WriteU8(c.S0 + 12, (byte)c.V0);
                psMem.WriteU8(c.S0 + 48, (byte)c.V1);
                psMem.WriteU8(c.S0 + 24, (byte)c.V1);
                c.At = 2149056512;
                c.At = c.At + c.A0;
                c.V0 = psMem.ReadU8(c.At + 3448);
                c.A3 = c.A3 + 1;
                psMem.WriteU8(c.SP + 48, (byte)c.A3);
                c.V1 = c.V0 + 32;
                psMem.WriteU8(c.S0 + 25, (byte)c.V0);
                psMem.WriteU8(c.S0 + 13, (byte)c.V0);
                psMem.WriteU8(c.S0 + 49, (byte)c.V1);
                psMem.WriteU8(c.S0 + 37, (byte)c.V1);
                c.V0 = psMem.ReadU8(c.SP + 48);
                c.V0 = ((uint)(c.V0) < 7u) ? 1u : 0u;
                if(c.V0 == 0) {
                    psMem.WriteU16(c.S0 + 50, (ushort)c.A1);
                } else {
                    c.A3 = psMem.ReadU8(c.SP + 48);
                    psMem.WriteU8(c.S0 + 19, (byte)c.A3);
                }
            }
            c.S0 = psMem.ReadU32(c.S0);
            if(c.S0 == 0) {
                break;
            }
        }
    }
    // RA, FP and S0 to S7 are reloaded from the slots used on entry before SP is raised by the 96
    // it was lowered by.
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
    c.SP = c.SP + 96;
}
}
