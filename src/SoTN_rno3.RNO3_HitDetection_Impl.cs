/*
 * Tests 128 second-group records of 188 bytes against a per-call snapshot of 48 first-group
 * records and applies the results of any overlap. The first loop fills a 48-word mask table and,
 * 192 bytes after it, 48 slots of 16 bytes holding position and extent values. The second loop
 * walks the second group. For each record it ticks down eleven countdown bytes, then tests its
 * position against slots 1–47 and, failing that, slot 0. A match sets the outcome byte at SP+48,
 * which drives value changes, entity allocations, indirect calls and walks of the ring linked
 * through +96. A final pass steps a linked list of nodes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno3
{
    /// <summary>
    /// Recompiled RNO3_HitDetection function.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_HitDetection_Impl(CpuContext c, IMemory m)
    {
        // Every read and write below goes through this PSMemory view. The cast requires the caller
        // to pass a PSMemory and throws InvalidCastException for any other IMemory.
        PSMemory rdram = (PSMemory)m;

        // Reserves a 96-byte frame. SP+16 holds the second-group y as a halfword and SP+24 a
        // 16-bit scratch or outcome value. SP+32 holds an x extent minus one, SP+40 the current
        // record address, and SP+48 the outcome byte. SP+56 to SP+92 keep the registers saved
        // below.
        c.SP = c.SP - 96;
        // A2 walks the 48-word mask table, one word per first-group record, starting at its base
        // and advancing 4 per record.
        c.A2 = 528482304;
        // S4's entry value is parked at SP+72 before S4 becomes the cursor into the 16-byte slot
        // table.
        rdram.WriteU32(c.SP + 72, (uint)(c.S4));
        c.S4 = 528482304;
        // The base is a multiple of 256, so ORing 192 is the same as adding it. The slot table
        // therefore starts right after the 48 mask words (48 × 4 = 192).
        c.S4 = c.S4 | (192);
        // A3 is the first first-group record. The loop below stops at 2147942400 + 22296, so it
        // visits (22296 − 13272) / 188 = 48 records.
        c.A3 = 2147942400;
        c.A3 = c.A3 + (13272);                          // addiu       a3,a3,13272
        c.V0 = 1;                                       // addiu       v0,zero,1
        // RA, FP and S0–S7 are stored so the epilogue can reload them after the many calls and
        // register reuses below.
        rdram.WriteU32(c.SP + 92, (uint)(c.RA));
        rdram.WriteU32(c.SP + 88, (uint)(c.FP));
        rdram.WriteU32(c.SP + 84, (uint)(c.S7));
        rdram.WriteU32(c.SP + 80, (uint)(c.S6));
        rdram.WriteU32(c.SP + 76, (uint)(c.S5));
        rdram.WriteU32(c.SP + 68, (uint)(c.S3));
        rdram.WriteU32(c.SP + 64, (uint)(c.S2));
        rdram.WriteU32(c.SP + 60, (uint)(c.S1));
        rdram.WriteU32(c.SP + 56, (uint)(c.S0));
        if (c.V0 == 0)
        {
            rdram.WriteU32(c.SP + 40, (uint)(c.A3));
        }
        else
        {
            // SP+40 carries the record address across iterations because A3 is rebuilt from it
            // each pass. The second loop reuses the same slot for its own records.
            rdram.WriteU32(c.SP + 40, (uint)(c.A3));
            // A1 is the record address plus 71, so the negative offsets below reach record fields.
            // A1−11 is +60, A1−69 is +2, A1−51 is +20, A1−55 is +16, A1−65 is +6, A1−53 is +18,
            // A1−1 is +70 and A1 itself is +71.
            c.A1 = c.A3 + (71);                             // addiu       a1,a3,71
            while (true)
            {
                Interrupts.Poll(c, m);
                // The +60 halfword is copied into this record's mask word even when it is zero. A
                // zero mask word makes every later mask test against this slot fail, both the S2
                // test and the slot-0 bit-1 test.
                c.V0 = rdram.ReadU16(c.A1 - 11);                     // lhu         v0,-11(a1)
                if (c.V0 == 0)
                {
                    rdram.WriteU32(c.A2, (uint)(c.V0));
                }
                else
                {
                    rdram.WriteU32(c.A2, (uint)(c.V0));
                    // A record with bit 128 of +60 set keeps its nonzero mask word but skips the
                    // slot update. Its 16-byte slot keeps whatever it held before, and S4 still
                    // steps by 16 at block_5.
                    c.V0 = c.V0 & (128);
                    if (c.V0 == 0)
                    {
                        // x starts as the signed halfword at +2. It is stored now and overwritten
                        // with the adjusted value just after, so only the second store is ever
                        // read.
                        c.V1 = (uint)(short)rdram.ReadU16(c.A1 - 69);      // lh          v1,-69(a1)
                        rdram.WriteU32(c.S4, (uint)(c.V1));
                        // +20 acts as a direction switch: when nonzero, the signed +16 offset is
                        // subtracted from x; when zero, it is added. Example: x = 100 and +16 = 8
                        // give 92 when +20 is nonzero and 108 when it is zero.
                        c.V0 = rdram.ReadU16(c.A1 - 51);                 // lhu         v0,-51(a1)
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(short)rdram.ReadU16(c.A1 - 55);  // lh          v0,-55(a1)
                            c.V0 = c.V1 - c.V0;                     // subu        v0,v1,v0
                        }
                        else
                        {
                            c.V0 = (uint)(short)rdram.ReadU16(c.A1 - 55);  // lh          v0,-55(a1)
                            c.V0 = c.V1 + c.V0;                     // addu        v0,v1,v0
                        }
                        rdram.WriteU32(c.S4, (uint)(c.V0));
                        // y is the sum of the signed halfwords at +6 and +18. It ends up in S3 for
                        // the slot write.
                        c.A0 = (uint)(short)rdram.ReadU16(c.A1 - 65);      // lh          a0,-65(a1)
                        c.V1 = (uint)(short)rdram.ReadU16(c.A1 - 53);      // lh          v1,-53(a1)
                        c.V0 = rdram.ReadU32(c.S4);
                        // Adding 32 and then testing unsigned below 321 accepts x from −32 to 288
                        // in one compare. x = −32 gives 0 and x = 288 gives 320, but x = −33 gives
                        // 4294967295 and fails.
                        c.V0 = c.V0 + (32);                             // addiu       v0,v0,32
                        c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.S3 = c.A0 + c.V1;                     // addu        s3,a0,v1
                        }
                        else
                        {
                            c.S3 = c.A0 + c.V1;                     // addu        s3,a0,v1
                            c.V0 = c.S3 + 32;                           // addiu       v0,s3,32
                            // The same trick is applied to y, giving an accepted range of −32 to
                            // 256, since 256 + 32 = 288 is the last value below 289.
                            c.V0 = (uint)(c.V0 < 289 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                // Both extent bytes at +70 and +71 must be nonzero. A record with
                                // either byte zero is handled like an out-of-range one.
                                c.V1 = rdram.ReadU8(c.A1 - 1);               // lbu         v1,-1(a1)
                                if (c.V1 != 0)
                                {
                                    c.V0 = rdram.ReadU8(c.A1);               // lbu         v0,0(a1)
                                    if (c.V0 != 0)
                                    {
                                        goto block_10;
                                    }
                                }
                            }
                        }
                        // Any failed check zeroes this record's mask word so later mask tests
                        // ignore the slot, although x has already been written into it.
                        rdram.WriteU32(c.A2, (uint)(0));
                        goto block_5;
                    // The slot is four words: x at +0, the +70 byte at +4, y at +8 and the +71
                    // byte at +12. Four 4-byte steps leave S4 at the next slot, which is why this
                    // path skips block_5's 16-byte step.
                    block_10:
                        c.S4 = c.S4 + (4);                              // addiu       s4,s4,4
                        rdram.WriteU32(c.S4, (uint)(c.V1));
                        c.S4 = c.S4 + (4);                              // addiu       s4,s4,4
                        rdram.WriteU32(c.S4, (uint)(c.S3));
                        c.V0 = rdram.ReadU8(c.A1);                       // lbu         v0,0(a1)
                        c.S4 = c.S4 + (4);                              // addiu       s4,s4,4
                        rdram.WriteU32(c.S4, (uint)(c.V0));
                        c.S4 = c.S4 + (4);                              // addiu       s4,s4,4
                        goto block_13;
                    }
                }
            // Paths that did not fill the slot step S4 by the whole 16 bytes so it stays paired
            // with A2's mask word.
            block_5:
                c.S4 = c.S4 + (16);                             // addiu       s4,s4,16
            // Both paths meet here. A2 moves one mask word and A1 moves one 188-byte record,
            // keeping the three cursors in step.
            block_13:
                c.A2 = c.A2 + (4);                              // addiu       a2,a2,4
                c.A1 = c.A1 + (188);                            // addiu       a1,a1,188
                c.A3 = rdram.ReadU32(c.SP + 40);                     // lw          a3,40(sp)
                c.V0 = 2147942400;
                c.V0 = c.V0 + (22296);                          // addiu       v0,v0,22296
                // The bound is checked after the 188-byte step, so the last record processed is at
                // start + 47 × 188, the 48th.
                c.A3 = c.A3 + (188);                            // addiu       a3,a3,188
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);               // sltu        v0,a3,v0
                if (c.V0 == 0)
                {
                    break;
                }
                // Only a continuing iteration writes the address back here. The break path stores
                // the final address once after the loop.
                rdram.WriteU32(c.SP + 40, (uint)(c.A3));                      // sw          a3,40(sp)
            }
            rdram.WriteU32(c.SP + 40, (uint)(c.A3));
        }
        // The second group starts at 2147942400 + 25304 and ends before 2148007936 − 16168. That
        // span is 24064 bytes, or 128 records of 188.
        c.A3 = 2147942400;
        c.A3 = c.A3 + (25304);                          // addiu       a3,a3,25304
        c.V0 = 1;                                       // addiu       v0,zero,1
        if (c.V0 == 0)
        {
            rdram.WriteU32(c.SP + 40, (uint)(c.A3));
        }
        else
        {
            rdram.WriteU32(c.SP + 40, (uint)(c.A3));
            // S7 is the record address plus 62. S7−2 is +60, S7+8 is +70, S7+9 is +71, S7−10 is
            // +52, S7−42 is +20 and S7−60 is +2. S7−46 is +16, S7−56 is +6 and S7−44 is +18. S7+6
            // is +68, S7+10 is +72, S7+30 is +92, S7+2 is +64, S7+4 is +66, S7−26 is +36, and S7
            // itself is +62.
            c.S7 = c.A3 + (62);                             // addiu       s7,a3,62
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 holds this record's +60 halfword until block_70 reuses it. Bit 1 enables the
                // slot-0 test, bits 1–5 are matched against the mask words of slots 1–47, and bit
                // 32 can trigger an allocation for outcome value 6.
                c.S5 = rdram.ReadU16(c.S7 - 2);                      // lhu         s5,-2(s7)
                if (c.S5 != 0)
                {
                    // A zero +60, +70 or +71 skips the record completely, including the countdown
                    // tick below.
                    c.V0 = rdram.ReadU8(c.S7 + 8);                       // lbu         v0,8(s7)
                    if (c.V0 != 0)
                    {
                        c.V0 = rdram.ReadU8(c.S7 + 9);                       // lbu         v0,9(s7)
                        if (c.V0 != 0)
                        {
                            // Bit 256 of +52 also skips the whole record for this call.
                            c.V0 = rdram.ReadU32(c.S7 - 10);                     // lw          v0,-10(s7)
                            c.V0 = c.V0 & (256);
                            if (c.V0 != 0)
                            {
                                c.S0 = 0;                                   // add         s0,zero,zero
                            }
                            else
                            {
                                c.S0 = 0;                                   // add         s0,zero,zero
                                // Ticks the eleven countdown bytes at +109..+119, lowering each
                                // nonzero one by 1 and leaving zeros alone. For example, 3, 0, 1
                                // becomes 2, 0, 0. A nonzero byte at index i later blocks a match
                                // with any first-group record whose +58 halfword is i.
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = rdram.ReadU32(c.SP + 40);                     // lw          a3,40(sp)
                                    // The counter is compared as a 16-bit value, and indexes 0
                                    // through 10 are visited before the compare against 11 ends
                                    // the loop.
                                    c.V0 = c.S0 & (65535);                          // andi        v0,s0,65535
                                    c.V1 = c.A3 + c.V0;                         // addu        v1,a3,v0
                                    c.V0 = rdram.ReadU8(c.V1 + 109);                     // lbu         v0,109(v1)
                                    if (c.V0 == 0)
                                    {
                                        c.S0 = c.S0 + (1);                          // addiu       s0,s0,1
                                    }
                                    else
                                    {
                                        c.S0 = c.S0 + (1);                          // addiu       s0,s0,1
                                        c.V0 = rdram.ReadU8(c.V1 + 109);                 // lbu         v0,109(v1)
                                        c.V0 = c.V0 - (1);                          // addiu       v0,v0,-1
                                        rdram.WriteU8(c.V1 + 109, (byte)c.V0);               // sb          v0,109(v1)
                                    }
                                    c.V0 = c.S0 & (65535);                          // andi        v0,s0,65535
                                    c.V0 = (uint)(c.V0 < 11 ? 1 : 0);
                                } while (c.V0 != 0);
                                // The direction rule is the same as in the first loop: S6 is +2
                                // minus +16 when +20 is nonzero and +2 plus +16 otherwise. Here
                                // the halfwords are read unsigned, so only the low 16 bits are
                                // meaningful.
                                c.V0 = rdram.ReadU16(c.S7 - 42);                 // lhu         v0,-42(s7)
                                c.S6 = rdram.ReadU16(c.S7 - 60);                 // lhu         s6,-60(s7)
                                if (c.V0 == 0)
                                {
                                    goto block_31;
                                }
                                c.V0 = rdram.ReadU16(c.S7 - 46);             // lhu         v0,-46(s7)
                                c.V0 = c.S6 - c.V0;                     // subu        v0,s6,v0
                                goto block_32;
                            // Reached when a matching mask word has bit 128 set and no countdown
                            // blocks it. No position test is made. A3 holds 255 on entry, so the
                            // outcome byte becomes 255, and +68 takes FP's +106 low seven bits.
                            block_30:
                                Interrupts.Poll(c, m);
                                c.V0 = rdram.ReadU16(c.FP + 106);
                                rdram.WriteU8(c.SP + 48, (byte)(c.A3));
                                c.V0 = c.V0 & (127);
                                rdram.WriteU16(c.S7 + 6, (ushort)(c.V0));
                                goto block_60;
                            block_31:
                                c.V0 = rdram.ReadU16(c.S7 - 46);             // lhu         v0,-46(s7)
                                c.V0 = c.S6 + c.V0;                     // addu        v0,s6,v0
                            block_32:
                                c.S6 = c.V0;
                                // The 16-bit range test accepts x from −31 to 287, because (x +
                                // 31) masked to 16 bits must be under 319. An out-of-range record
                                // goes to the next record with only the countdown tick applied.
                                c.V0 = c.S6 + 31;                           // addiu       v0,s6,31
                                c.V0 = c.V0 & (65535);                          // andi        v0,v0,65535
                                c.A0 = rdram.ReadU16(c.S7 - 56);                 // lhu         a0,-56(s7)
                                c.V1 = rdram.ReadU16(c.S7 - 44);                 // lhu         v1,-44(s7)
                                c.V0 = (uint)(c.V0 < 319 ? 1 : 0);
                                // y is +6 plus +18. It is stored at SP+16 on both paths because
                                // the overlap tests and later set-up code read it back from there.
                                c.A0 = c.A0 + c.V1;                         // addu        a0,a0,v1
                                if (c.V0 == 0)
                                {
                                    rdram.WriteU16(c.SP + 16, (ushort)(c.A0));               // sh          a0,16(sp)
                                    goto block_184;
                                }
                                rdram.WriteU16(c.SP + 16, (ushort)(c.A0));               // sh          a0,16(sp)
                                c.V0 = c.A0 + 31;                           // addiu       v0,a0,31
                                c.V0 = c.V0 & (65535);                          // andi        v0,v0,65535
                                // y passes when (y + 31) & 65535 is under 287, meaning −31 to 255.
                                c.V0 = (uint)(c.V0 < 287 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    // S2 keeps bits 1–5 of +60 (mask 62). These bits are ANDed
                                    // with each first-group mask word to decide which of slots
                                    // 1–47 are tested at all.
                                    c.S2 = c.S5 & (62);                         // andi        s2,s5,62
                                    goto block_184;
                                }
                                c.S2 = c.S5 & (62);                             // andi        s2,s5,62
                                // The outcome byte starts at zero and becomes nonzero only when a
                                // match is recorded. That value decides whether any later stage
                                // runs for this record.
                                rdram.WriteU8(c.SP + 48, (byte)(0));                     // sb          zero,48(sp)
                                // S3 and SP+32 hold this record's +71 and +70 bytes minus one.
                                // They are added to the other record's extent bytes to form the y
                                // and x overlap limits.
                                c.V0 = rdram.ReadU8(c.S7 + 9);                       // lbu         v0,9(s7)
                                c.V1 = rdram.ReadU8(c.S7 + 8);                       // lbu         v1,8(s7)
                                c.S3 = c.V0 - 1;                            // addiu       s3,v0,-1
                                c.V1 = c.V1 - 1;                            // addiu       v1,v1,-1
                                if (c.S2 == 0)
                                {
                                    rdram.WriteU32(c.SP + 32, (uint)(c.V1));
                                }
                                else
                                {
                                    // The scan starts at first-group record 1: A2 at mask word 1,
                                    // S4 at slot 1 (base + 208), and FP at the second record. Slot
                                    // 0 is tested separately afterwards.
                                    rdram.WriteU32(c.SP + 32, (uint)(c.V1));                      // sw          v1,32(sp)
                                    c.A2 = 528482304;
                                    c.A2 = c.A2 + (4);                              // addiu       a2,a2,4
                                    c.S4 = 528482304;
                                    c.FP = 2147942400;
                                    c.FP = c.FP + (13460);                          // addiu       fp,fp,13460
                                    c.V0 = 1;                                       // addiu       v0,zero,1
                                    if (c.V0 == 0)
                                    {
                                        c.S4 = c.S4 | (208);
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | (208);                            // ori         s4,s4,208
                                        // S1 is FP + 72, so S1−14 is FP+58, S1−20 is FP+52, S1+34
                                        // is FP+106 and S1+112 is FP+184. S1 moves 188 per record
                                        // alongside FP.
                                        c.S1 = c.FP + (72);                             // addiu       s1,fp,72
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // A slot is considered only when its mask word shares
                                            // a bit with S2, so a zeroed mask word never matches.
                                            c.V1 = rdram.ReadU32(c.A2);                      // lw          v1,0(a2)
                                            c.V0 = c.S2 & (65535);                          // andi        v0,s2,65535
                                            c.V0 = c.V0 & c.V1;                         // and         v0,v0,v1
                                            if (c.V0 != 0)
                                            {
                                                // The first-group record's +58 halfword indexes this
                                                // record's countdown bytes. While that byte is
                                                // nonzero the pair is skipped, so the same pair is
                                                // not matched again until the byte ticks back to
                                                // zero.
                                                c.V0 = rdram.ReadU16(c.S1 - 14);             // lhu         v0,-14(s1)
                                                c.A3 = rdram.ReadU32(c.SP + 40);                 // lw          a3,40(sp)
                                                c.V0 = c.A3 + c.V0;                     // addu        v0,a3,v0
                                                c.V0 = rdram.ReadU8(c.V0 + 109);                 // lbu         v0,109(v0)
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.V1 & (128);                    // andi        v0,v1,128
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 & (128);                    // andi        v0,v1,128
                                                    // A mask word with bit 128 bypasses the position
                                                    // test and counts as an immediate match through
                                                    // block_30.
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A3 = 255;                         // addiu       a3,zero,255
                                                        goto block_30;
                                                    }
                                                    c.A3 = 255;                             // addiu       a3,zero,255
                                                    // x overlap: with V1 = (this record's +70 − 1) + the
                                                    // slot's +70 byte, the test passes when (slot x − S6
                                                    // + V1) as 16 bits is not above 2·V1, meaning |slot
                                                    // x − S6| ≤ V1. Example with V1 = 12 and S6 = 110:
                                                    // slot x 100 gives 2 and passes. Slot x 130 gives 32
                                                    // and fails, and slot x 80 gives 65518 and fails.
                                                    c.V0 = rdram.ReadU16(c.S4);                  // lhu         v0,0(s4)
                                                    c.S4 = c.S4 + (4);                      // addiu       s4,s4,4
                                                    c.V1 = rdram.ReadU32(c.S4);                  // lw          v1,0(s4)
                                                    c.A3 = rdram.ReadU32(c.SP + 32);                 // lw          a3,32(sp)
                                                    c.V1 = c.A3 + c.V1;                     // addu        v1,a3,v1
                                                    c.V0 = c.V0 - c.S6;                     // subu        v0,v0,s6
                                                    c.V0 = c.V0 + c.V1;                     // addu        v0,v0,v1
                                                    // The store to SP+24 and unsigned halfword read-back
                                                    // truncates the difference to 16 bits. That is what
                                                    // makes a negative difference wrap high and fail the
                                                    // unsigned compare.
                                                    rdram.WriteU16(c.SP + 24, (ushort)(c.V0));                // sh          v0,24(sp)
                                                    c.V0 = rdram.ReadU16(c.SP + 24);             // lhu         v0,24(sp)
                                                    c.V1 = c.V1 << 1;                       // sll         v1,v1,1
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);           // sltu        v0,v1,v0
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S4 = c.S4 + (4);                  // addiu       s4,s4,4
                                                    }
                                                    else
                                                    {
                                                        c.S4 = c.S4 + (4);                  // addiu       s4,s4,4
                                                        // The y overlap uses the same form, with the slot's
                                                        // y and +71 byte against SP+16 and S3. On a miss, S4
                                                        // still steps so that it ends 16 bytes past the slot
                                                        // start.
                                                        c.V0 = rdram.ReadU16(c.S4);              // lhu         v0,0(s4)
                                                        c.S4 = c.S4 + (4);                  // addiu       s4,s4,4
                                                        c.V1 = rdram.ReadU32(c.S4);              // lw          v1,0(s4)
                                                        c.A3 = rdram.ReadU16(c.SP + 16);             // lhu         a3,16(sp)
                                                        c.V1 = c.S3 + c.V1;                 // addu        v1,s3,v1
                                                        c.V0 = c.V0 - c.A3;                 // subu        v0,v0,a3
                                                        c.V0 = c.V0 + c.V1;                 // addu        v0,v0,v1
                                                        rdram.WriteU16(c.SP + 24, (ushort)(c.V0));            // sh          v0,24(sp)
                                                        c.V0 = rdram.ReadU16(c.SP + 24);         // lhu         v0,24(sp)
                                                        c.V1 = c.V1 << 1;                   // sll         v1,v1,1
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);       // sltu        v0,v1,v0
                                                        if (c.V0 != 0)
                                                        {
                                                            c.S4 = c.S4 + (4);              // addiu       s4,s4,4
                                                        }
                                                        else
                                                        {
                                                            c.S4 = c.S4 + (4);              // addiu       s4,s4,4
                                                            // A match has been found. The AND of both records'
                                                            // +52 words is masked with 1 << 20. When both
                                                            // records have that bit, only this record's +68 and
                                                            // the outcome byte are written.
                                                            c.A0 = rdram.ReadU16(c.S1 + 34);         // lhu         a0,34(s1)
                                                            c.V0 = rdram.ReadU32(c.S1 - 20);         // lw          v0,-20(s1)
                                                            c.V1 = rdram.ReadU32(c.S7 - 10);         // lw          v1,-10(s7)
                                                            c.V0 = c.V0 & c.V1;                 // and         v0,v0,v1
                                                            c.V1 = (uint)(1 << 20);
                                                            c.V0 = c.V0 & c.V1;                 // and         v0,v0,v1
                                                            if (c.V0 != 0)
                                                            {
                                                                c.S0 = c.A0 & 127;                 // andi        s0,a0,127
                                                            }
                                                            else
                                                            {
                                                                c.S0 = c.A0 & 127;                 // andi        s0,a0,127
                                                                c.A3 = rdram.ReadU32(c.SP + 40);     // lw          a3,40(sp)
                                                                c.V0 = c.S5 & (8);                 // andi        v0,s5,8
                                                                // Otherwise the first-group record gets this
                                                                // record's address at +184, and at +72 a code of 3
                                                                // when this record's +60 has bit 8, else 1. block_40
                                                                // may change that code to 2.
                                                                if (c.V0 == 0)
                                                                {
                                                                    rdram.WriteU32(c.S1 + 112, (uint)(c.A3));   // sw          a3,112(s1)
                                                                }
                                                                else
                                                                {
                                                                    rdram.WriteU32(c.S1 + 112, (uint)(c.A3));   // sw          a3,112(s1)
                                                                    c.A3 = 3;                       // addiu       a3,zero,3
                                                                    rdram.WriteU8(c.S1, (byte)(c.A3));         // sb          a3,0(s1)
                                                                    goto block_40;
                                                                }
                                                                c.V0 = 1;                       // addiu       v0,zero,1
                                                                rdram.WriteU8(c.S1, (byte)(c.V0));         // sb          v0,0(s1)
                                                            // With outcome value 3 and bit 32768 of this
                                                            // record's +52, the first-group record's +72 code
                                                            // becomes 2 after an indirect call with A0 = 1553.
                                                            // The same happens with value 4 and bit 16384.
                                                            block_40:
                                                                c.V0 = c.S0 & (65535);                  // andi        v0,s0,65535
                                                                c.A3 = 3;                       // addiu       a3,zero,3
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = c.S0 & (65535);              // andi        v1,s0,65535
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = c.S0 & (65535);              // andi        v1,s0,65535
                                                                    c.V0 = rdram.ReadU32(c.S7 - 10);     // lw          v0,-10(s7)
                                                                    c.V0 = c.V0 & (32768);              // andi        v0,v0,32768
                                                                    if (c.V0 == 0)
                                                                    {
                                                                        c.V0 = 4;                   // addiu       v0,zero,4
                                                                        goto block_41;
                                                                    }
                                                                    c.V0 = 4;                       // addiu       v0,zero,4
                                                                    // The call target is a word read from 2147745792 −
                                                                    // 14372 at run time, so Dispatcher.Call goes
                                                                    // wherever that word points at that moment.
                                                                    c.V0 = 2147745792;
                                                                    c.V0 = rdram.ReadU32(c.V0 - 14372);              // lw          v0,-14372(v0)
                                                                    c.A0 = 1553;                    // addiu       a0,zero,1553
                                                                    // RA is set to a fixed value before each call. The
                                                                    // entry value stays in SP+92 and is restored in the
                                                                    // epilogue.
                                                                    c.RA = 2149271200;
                                                                    Dispatcher.Call(c, m, unchecked((uint)(c.V0)));
                                                                    c.V0 = 2;                       // addiu       v0,zero,2
                                                                    rdram.WriteU8(c.S1, (byte)(c.V0));         // sb          v0,0(s1)
                                                                    c.V1 = c.S0 & (65535);              // andi        v1,s0,65535
                                                                }
                                                                // V0 is set to 4 so that block_41 tests value 4. A
                                                                // value-3 record can never equal it and goes on to
                                                                // block_42 after its own check.
                                                                c.V0 = 4;                       // addiu       v0,zero,4
                                                            block_41:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 255;                 // addiu       a3,zero,255
                                                                    goto block_42;
                                                                }
                                                                c.A3 = 255;                     // addiu       a3,zero,255
                                                                c.V0 = rdram.ReadU32(c.S7 - 10);     // lw          v0,-10(s7)
                                                                c.V0 = c.V0 & (16384);              // andi        v0,v0,16384
                                                                if (c.V0 == 0)
                                                                {
                                                                    goto block_42;
                                                                }
                                                                c.V0 = 2147745792;
                                                                c.V0 = rdram.ReadU32(c.V0 - 14372);              // lw          v0,-14372(v0)
                                                                c.A0 = 1553;                    // addiu       a0,zero,1553
                                                                c.RA = 2149271264;
                                                                Dispatcher.Call(c, m, unchecked((uint)(c.V0)));
                                                                c.V0 = 2;                       // addiu       v0,zero,2
                                                                rdram.WriteU8(c.S1, (byte)(c.V0));         // sb          v0,0(s1)
                                                            }
                                                            c.A3 = 255;                         // addiu       a3,zero,255
                                                        block_42:
                                                            rdram.WriteU16(c.S7 + 6, (ushort)(c.S0));                    // sh          s0,6(s7)
                                                            rdram.WriteU8(c.SP + 48, (byte)(c.A3));                          // sb          a3,48(sp)
                                                            goto block_60;
                                                        }
                                                        c.A2 = c.A2 + (4);                  // addiu       a2,a2,4
                                                        goto block_50;
                                                    }
                                                    // On an x miss, S4 has moved 4 inside the test, so
                                                    // the extra 4 and 8 here bring it to the next slot.
                                                    // On a y miss the four 4-byte steps do the same.
                                                    c.A2 = c.A2 + (4);                      // addiu       a2,a2,4
                                                    c.S4 = c.S4 + (8);                      // addiu       s4,s4,8
                                                    goto block_50;
                                                }
                                            }
                                            // Slots whose mask did not match, or that a countdown
                                            // byte blocked, moved no cursor yet, so the full 4 and
                                            // 16 are added here.
                                            c.A2 = c.A2 + (4);                              // addiu       a2,a2,4
                                            c.S4 = c.S4 + (16);                             // addiu       s4,s4,16
                                        block_50:
                                            c.FP = c.FP + (188);                            // addiu       fp,fp,188
                                            // The scan ends when FP reaches the same end address
                                            // as the first loop, so FP covers records 1 through
                                            // 47.
                                            c.V0 = 2147942400;
                                            c.V0 = c.V0 + (22296);                          // addiu       v0,v0,22296
                                            c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);               // sltu        v0,fp,v0
                                            if (c.V0 == 0)
                                            {
                                                break;
                                            }
                                            c.S1 = c.S1 + (188);                            // addiu       s1,s1,188
                                        }
                                        c.S1 = c.S1 + (188);                            // addiu       s1,s1,188
                                    }
                                }
                            // Bit 1 of this record's +60 enables a second test against first-group
                            // record 0 through slot 0. That test runs only when the scan left the
                            // outcome byte at zero.
                            block_60:
                                c.V0 = c.S5 & (1);                              // andi        v0,s5,1
                                if (c.V0 != 0)
                                {
                                    // A match from the scan skips the slot-0 test and goes
                                    // directly to block_62, with A2 reset to the mask table base.
                                    c.V0 = rdram.ReadU8(c.SP + 48);                  // lbu         v0,48(sp)
                                    if (c.V0 != 0)
                                    {
                                        c.A2 = 528482304;
                                        goto block_62;
                                    }
                                    c.A2 = 528482304;
                                    // FP becomes record 0, and its +58 halfword, read at
                                    // 2147942400 + 13330 (13272 + 58), indexes this record's
                                    // countdown bytes the same way as in the scan.
                                    c.FP = 2147942400;
                                    c.FP = c.FP + (13272);                      // addiu       fp,fp,13272
                                    c.V0 = 2147942400;
                                    c.V0 = rdram.ReadU16(c.V0 + 13330);
                                    c.A3 = rdram.ReadU32(c.SP + 40);                 // lw          a3,40(sp)
                                    c.S4 = 528482304;
                                    c.V0 = c.A3 + c.V0;                     // addu        v0,a3,v0
                                    c.V0 = rdram.ReadU8(c.V0 + 109);                 // lbu         v0,109(v0)
                                    if (c.V0 != 0)
                                    {
                                        c.S4 = c.S4 | (192);                    // ori         s4,s4,192
                                    }
                                    else
                                    {
                                        c.S4 = c.S4 | (192);                            // ori         s4,s4,192
                                        // Slot 0 is tested only when bit 1 of mask word 0 is set.
                                        c.V0 = rdram.ReadU32(c.A2);                      // lw          v0,0(a2)
                                        c.V0 = c.V0 & (1);                              // andi        v0,v0,1
                                        if (c.V0 != 0)
                                        {
                                            // These are the same x and y overlap tests as in the
                                            // scan, but slot 0's words are read directly at base +
                                            // 192, +196, +200 and +204 instead of by stepping S4.
                                            c.V0 = rdram.ReadU16(c.S4);                      // lhu         v0,0(s4)
                                            c.S4 = 528482304;
                                            c.V1 = 528482304;
                                            c.V1 = rdram.ReadU32(c.V1 + 196);                // lw          v1,196(v1)
                                            c.A3 = rdram.ReadU32(c.SP + 32);                 // lw          a3,32(sp)
                                            c.V1 = c.A3 + c.V1;                     // addu        v1,a3,v1
                                            c.V0 = c.V0 - c.S6;                     // subu        v0,v0,s6
                                            c.V0 = c.V0 + c.V1;                     // addu        v0,v0,v1
                                            rdram.WriteU16(c.SP + 24, (ushort)(c.V0));                    // sh          v0,24(sp)
                                            c.V0 = rdram.ReadU16(c.SP + 24);                 // lhu         v0,24(sp)
                                            c.V1 = c.V1 << 1;                       // sll         v1,v1,1
                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);               // sltu        v0,v1,v0
                                            if (c.V0 != 0)
                                            {
                                                c.S4 = c.S4 | (200);                    // ori         s4,s4,200
                                            }
                                            else
                                            {
                                                c.S4 = c.S4 | (200);                            // ori         s4,s4,200
                                                c.V0 = rdram.ReadU16(c.S4);                      // lhu         v0,0(s4)
                                                c.S4 = 528482304;
                                                c.V1 = 528482304;
                                                c.V1 = rdram.ReadU32(c.V1 + 204);                // lw          v1,204(v1)
                                                c.A3 = rdram.ReadU16(c.SP + 16);                 // lhu         a3,16(sp)
                                                c.V1 = c.S3 + c.V1;                     // addu        v1,s3,v1
                                                c.V0 = c.V0 - c.A3;                     // subu        v0,v0,a3
                                                c.V0 = c.V0 + c.V1;                     // addu        v0,v0,v1
                                                rdram.WriteU16(c.SP + 24, (ushort)(c.V0));                    // sh          v0,24(sp)
                                                c.V0 = rdram.ReadU16(c.SP + 24);                 // lhu         v0,24(sp)
                                                c.V1 = c.V1 << 1;                       // sll         v1,v1,1
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);               // sltu        v0,v1,v0
                                                if (c.V0 != 0)
                                                {
                                                    c.S4 = c.S4 | (208);                    // ori         s4,s4,208
                                                }
                                                else
                                                {
                                                    c.S4 = c.S4 | (208);                            // ori         s4,s4,208
                                                    // On a slot-0 match, a nonzero signed +64 on this
                                                    // record is compared with record 0's signed +62 at
                                                    // 2147942400 + 13334.
                                                    c.V1 = (uint)(short)rdram.ReadU16(c.S7 + 2);       // lh          v1,2(s7)
                                                    if (c.V1 != 0)
                                                    {
                                                        c.V0 = 2147942400;
                                                        c.V0 = (uint)(short)rdram.ReadU16(c.V0 + 13334);     // lh          v0,13334(v0)
                                                        // Only when record 0's +62 is below this record's
                                                        // +64 is record 0 updated. It gets this record's
                                                        // address at +184, a +72 code of 3 or 1 from bit 8
                                                        // of +60, and copies of +66 into its +68 and +64
                                                        // into its +62.
                                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);     // slt         v0,v0,v1
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = c.S5 & (8);                          // andi        v0,s5,8
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5 & (8);                          // andi        v0,s5,8
                                                            c.A3 = rdram.ReadU32(c.SP + 40);                 // lw          a3,40(sp)
                                                            c.At = 2147942400;
                                                            rdram.WriteU32(c.At + 13456, (uint)(c.A3));      // sw          a3,13456(at)
                                                            if (c.V0 == 0)
                                                            {
                                                                c.A3 = 3;                               // addiu       a3,zero,3
                                                            }
                                                            else
                                                            {
                                                                c.A3 = 3;                                   // addiu       a3,zero,3
                                                                c.At = 2147942400;
                                                                rdram.WriteU8(c.At + 13344, (byte)(c.A3));           // sb          a3,13344(at)
                                                                goto block_61;
                                                            }
                                                            c.V0 = 1;                                   // addiu       v0,zero,1
                                                            c.At = 2147942400;
                                                            rdram.WriteU8(c.At + 13344, (byte)(c.V0));           // sb          v0,13344(at)
                                                        block_61:
                                                            c.V0 = rdram.ReadU16(c.S7 + 4);                  // lhu         v0,4(s7)
                                                            rdram.WriteU16(c.FP + 68, (ushort)(c.V0));                   // sh          v0,68(fp)
                                                            c.V0 = rdram.ReadU16(c.S7 + 2);                  // lhu         v0,2(s7)
                                                            rdram.WriteU16(c.FP + 62, (ushort)(c.V0));                   // sh          v0,62(fp)
                                                        }
                                                    }
                                                    // Every slot-0 match, whatever the +64 comparison
                                                    // gave, sets the outcome byte to 255, this record's
                                                    // +72 to 128, and its +68 to record 0's +106 low
                                                    // seven bits.
                                                    c.A3 = 255;                                 // addiu       a3,zero,255
                                                    rdram.WriteU8(c.SP + 48, (byte)(c.A3));                              // sb          a3,48(sp)
                                                    c.V1 = rdram.ReadU16(c.FP + 106);                // lhu         v1,106(fp)
                                                    c.V0 = 128;                                 // addiu       v0,zero,128
                                                    rdram.WriteU8(c.S7 + 10, (byte)(c.V0));                              // sb          v0,10(s7)
                                                    c.V1 = c.V1 & (127);                            // andi        v1,v1,127
                                                    rdram.WriteU16(c.S7 + 6, (ushort)(c.V1));                    // sh          v1,6(s7)
                                                }
                                            }
                                        }
                                    }
                                }
                                // With no match from either test, this record is finished.
                                c.V0 = rdram.ReadU8(c.SP + 48);                  // lbu         v0,48(sp)
                                if (c.V0 == 0)
                                {
                                    goto block_184;
                                }
                            block_62:
                                c.A0 = rdram.ReadU32(c.S7 + 30);                 // lw          a0,30(s7)
                                if (c.A0 == 0)
                                {
                                    c.S3 = c.A0;                                // add         s3,a0,zero
                                }
                                else
                                {
                                    c.S3 = c.A0;                                // add         s3,a0,zero
                                    c.V0 = rdram.ReadU16(c.S7 + 6);                  // lhu         v0,6(s7)
                                    rdram.WriteU16(c.S3 + 68, (ushort)(c.V0));               // sh          v0,68(s3)
                                    c.V0 = rdram.ReadU8(c.S7 + 10);                  // lbu         v0,10(s7)
                                    rdram.WriteU8(c.S3 + 72, (byte)(c.V0));              // sb          v0,72(s3)
                                    goto block_63;
                                }
                                c.S3 = rdram.ReadU32(c.SP + 40);                     // lw          s3,40(sp)
                            block_63:
                                c.V0 = rdram.ReadU32(c.S3 + 52);                     // lw          v0,52(s3)
                                c.V0 = c.V0 & (256);
                                if (c.V0 == 0)
                                {
                                    c.V0 = rdram.ReadU8(c.SP + 48);                  // lbu         v0,48(sp)
                                    if (c.V0 != 0)
                                    {
                                        // The outcome value is FP's +106 low seven bits, where FP
                                        // is the matched first-group record (record 0 for a slot-0
                                        // match). It is kept at SP+24, which block_140 later
                                        // compares with 5.
                                        c.V0 = rdram.ReadU16(c.FP + 106);            // lhu         v0,106(fp)
                                        c.V0 = c.V0 & (127);                        // andi        v0,v0,127
                                        rdram.WriteU16(c.SP + 24, (ushort)(c.V0));               // sh          v0,24(sp)
                                        c.V1 = rdram.ReadU16(c.SP + 24);             // lhu         v1,24(sp)
                                        c.V0 = 2;                                   // addiu       v0,zero,2
                                        // Value 2 always leads to the allocation below. Value 6
                                        // leads to it only when bit 32 of this record's +60 is
                                        // set. Any other value skips to block_70.
                                        if (c.V1 == c.V0)
                                        {
                                            c.V0 = 6;                               // addiu       v0,zero,6
                                        }
                                        else
                                        {
                                            c.V0 = 6;                               // addiu       v0,zero,6
                                            if (c.V1 != c.V0)
                                            {
                                                c.V0 = c.S5 & (32);                     // andi        v0,s5,32
                                                goto block_70;
                                            }
                                            c.V0 = c.S5 & (32);                         // andi        v0,s5,32
                                            if (c.V0 == 0)
                                            {
                                                goto block_70;
                                            }
                                        }
                                        // RNO3_AllocEntity gets A0 and A1 = A0 + 6016. Its V0
                                        // result is treated as an address, and zero skips the
                                        // set-up call.
                                        c.A0 = 2148007936;
                                        c.A0 = c.A0 - (22184);                      // addiu       a0,a0,-22184
                                        c.A1 = c.A0 + (6016);                       // addiu       a1,a0,6016
                                        c.RA = 2149271852;
                                        RNO3_AllocEntity(c, m);
                                        c.S1 = c.V0;                                // add         s1,v0,zero
                                        if (c.S1 == 0)
                                        {
                                            c.A0 = 7;                               // addiu       a0,zero,7
                                        }
                                        else
                                        {
                                            // The set-up call at the fixed address receives A0 =
                                            // 7, this record in A1 and the new address in A2.
                                            c.A0 = 7;                               // addiu       a0,zero,7
                                            c.A1 = rdram.ReadU32(c.SP + 40);             // lw          a1,40(sp)
                                            c.A2 = c.S1;                            // add         a2,s1,zero
                                            c.RA = 2149271876;
                                            Dispatcher.Call(c, m, 2149279132);
                                        }
                                    block_70:
                                        c.V0 = rdram.ReadU16(c.S3 + 58);                 // lhu         v0,58(s3)
                                        c.V0 = c.V0 << 1;                           // sll         v0,v0,1
                                        c.At = 2149056512;
                                        c.At = c.At + c.V0;
                                        c.S5 = rdram.ReadU16(c.At + 4472);                // lhu         s5,4472(at)
                                        if (c.S5 == 0)
                                        {
                                            c.V0 = 65535;
                                        }
                                        else
                                        {
                                            c.V0 = 65535;
                                            // Adding 65535 leaves the same low bits as subtracting
                                            // 1, so (n − 1) & 7 is the bit and (n − 1) >> 3 is the
                                            // byte. Example: n = 10 gives 9, so byte 1 is ORed
                                            // with 1 << 1 = 2.
                                            c.V0 = c.S5 + c.V0;                 // addu        v0,s5,v0
                                            c.A1 = c.V0 & 7;                   // andi        a1,v0,7
                                            c.A0 = 1;                           // addiu       a0,zero,1
                                            c.V0 = c.V0 & (65535);                      // andi        v0,v0,65535
                                            c.V0 = c.V0 >> 3;                          // srl         v0,v0,3
                                            c.At = 2147745792;
                                            c.At = c.At + c.V0;
                                            c.V1 = rdram.ReadU8(c.At - 16516);                // lbu         v1,-16516(at)
                                            c.A0 = c.A0 << ((int)(c.A1 & 31));          // sllv        a0,a0,a1
                                            c.V1 = c.V1 | c.A0;                 // or          v1,v1,a0
                                            c.At = 2147745792;
                                            c.At = c.At + c.V0;
                                            rdram.WriteU8(c.At - 16516, (byte)(c.V1));               // sb          v1,-16516(at)
                                        }
                                        c.V0 = 2148073472;
                                        // When bit 2 of the byte at 2148073472 + 31091 is set and
                                        // S3 lacks bit 24 of +52, the block below runs. It ends by
                                        // setting that bit, so it runs once per S3.
                                        c.V0 = rdram.ReadU8(c.V0 + 31091);               // lbu         v0,31091(v0)
                                        c.V0 = c.V0 & (2);                          // andi        v0,v0,2
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = 1;                               // addiu       s1,zero,1
                                            c.S1 = c.S1 << 24;                      // sll         s1,s1,24
                                        }
                                        else
                                        {
                                            c.S1 = 1;                               // addiu       s1,zero,1
                                            c.S1 = c.S1 << 24;                      // sll         s1,s1,24
                                            c.V0 = rdram.ReadU32(c.S3 + 52);            // lw          v0,52(s3)
                                            c.V0 = c.V0 & c.S1;                 // and         v0,v0,s1
                                            if (c.V0 == 0)
                                            {
                                                // If the word at 2148073472 + 29712 is nonzero, the
                                                // word after it is passed in A0 to an indirect call
                                                // through 2147745792 − 14412, and the first word is
                                                // then cleared.
                                                c.S0 = 2148073472;
                                                c.S0 = c.S0 + (29712);                      // addiu       s0,s0,29712
                                                c.V0 = rdram.ReadU32(c.S0);                 // lw          v0,0(s0)
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 2148073472;
                                                    c.A0 = rdram.ReadU32(c.A0 + 29716);          // lw          a0,29716(a0)
                                                    c.V0 = 2147745792;
                                                    c.V0 = rdram.ReadU32(c.V0 - 14412);              // lw          v0,-14412(v0)
                                                    c.RA = 2149272060;
                                                    Dispatcher.Call(c, m, unchecked((uint)(c.V0)));
                                                    rdram.WriteU32(c.S0, (uint)(0));                     // sw          zero,0(s0)
                                                }
                                                // S3's +58 index selects a 40-byte entry: (idx << 2)
                                                // + idx is 5·idx, and << 3 gives 40·idx. Example:
                                                // idx 3 lies 120 bytes past the table address read
                                                // from 2147745792 − 14328. The entry's first word
                                                // goes to RNO3_BottomCornerText with A1 = 0.
                                                c.V1 = rdram.ReadU16(c.S3 + 58);                 // lhu         v1,58(s3)
                                                c.V0 = c.V1 << 2;                           // sll         v0,v1,2
                                                c.V0 = c.V0 + c.V1;                         // addu        v0,v0,v1
                                                c.V1 = 2147745792;
                                                c.V1 = rdram.ReadU32(c.V1 - 14328);              // lw          v1,-14328(v1)
                                                c.V0 = c.V0 << 3;                           // sll         v0,v0,3
                                                c.V0 = c.V0 + c.V1;                         // addu        v0,v0,v1
                                                c.A0 = rdram.ReadU32(c.V0);                      // lw          a0,0(v0)
                                                c.A1 = 0;                                   // add         a1,zero,zero
                                                c.RA = 2149272108;
                                                RNO3_BottomCornerText(c, m);
                                                c.V0 = rdram.ReadU32(c.S3 + 52);            // lw          v0,52(s3)
                                                c.V0 = c.V0 | c.S1;                 // or          v0,v0,s1
                                                rdram.WriteU32(c.S3 + 52, (uint)(c.V0));             // sw          v0,52(s3)
                                            }
                                        }
                                        // The outcome byte is reset to zero before the value stage
                                        // and is reassigned only at block_112 or set to 9 further
                                        // on. If this record's +60 has bit 8 and FP's +60 has bit
                                        // 4, the value stage is skipped and block_140 runs at
                                        // once.
                                        c.V0 = rdram.ReadU16(c.S7 - 2);                  // lhu         v0,-2(s7)
                                        c.V0 = c.V0 & (8);                              // andi        v0,v0,8
                                        if (c.V0 == 0)
                                        {
                                            rdram.WriteU8(c.SP + 48, (byte)(0));                 // sb          zero,48(sp)
                                        }
                                        else
                                        {
                                            rdram.WriteU8(c.SP + 48, (byte)(0));                 // sb          zero,48(sp)
                                            c.V0 = rdram.ReadU16(c.FP + 60);             // lhu         v0,60(fp)
                                            c.V0 = c.V0 & (4);                          // andi        v0,v0,4
                                            if (c.V0 != 0)
                                            {
                                                goto block_140;
                                            }
                                        }
                                        // A zero signed +62 on S3 also goes straight to block_140;
                                        // otherwise the value stage below runs.
                                        c.V0 = (uint)(short)rdram.ReadU16(c.S3 + 62);    // lh          v0,62(s3)
                                        if (c.V0 != 0)
                                        {
                                            // A zero signed +64 on FP leaves S5 at zero. After the
                                            // mask-table lookup, that zero sends the record to
                                            // block_160.
                                            c.V0 = (uint)(short)rdram.ReadU16(c.FP + 64); // lh          v0,64(fp)
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = 0;                               // add         s5,zero,zero
                                            }
                                            else
                                            {
                                                c.S5 = 0;                               // add         s5,zero,zero
                                                // Unless FP's +60 has bit 128, the match position
                                                // becomes the midpoint of this record and the
                                                // matched slot. After a passed overlap test S4 is 16
                                                // past the slot start, so S4−16 and S4−8 are the
                                                // slot's x and y words.
                                                c.V0 = rdram.ReadU16(c.FP + 60);         // lhu         v0,60(fp)
                                                c.V0 = c.V0 & (128);                    // andi        v0,v0,128
                                                if (c.V0 == 0)
                                                {
                                                    c.S4 = c.S4 - (16);             // addiu       s4,s4,-16
                                                    c.V0 = rdram.ReadU16(c.S4);          // lhu         v0,0(s4)
                                                    c.S4 = c.S4 + (8);              // addiu       s4,s4,8
                                                    c.A3 = rdram.ReadU16(c.SP + 16);         // lhu         a3,16(sp)
                                                    c.V0 = c.S6 + c.V0;             // addu        v0,s6,v0
                                                    // Sign-extending the 16-bit sum and adding its sign
                                                    // bit before the shift halves toward zero. Example:
                                                    // 100 + 121 = 221 gives 110, and −5 + −4 = −9 gives
                                                    // −8, which is −4 in the low 16 bits that later code
                                                    // reads.
                                                    c.V0 = c.V0 << 16;                      // sll         v0,v0,16
                                                    c.V1 = (uint)((int)c.V0 >> 16);             // sra         v1,v0,16
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;                     // addu        v1,v1,v0
                                                    c.V0 = rdram.ReadU16(c.S4);              // lhu         v0,0(s4)
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;                     // addu        v0,a3,v0
                                                    c.V0 = c.V0 << 16;                      // sll         v0,v0,16
                                                    c.V1 = (uint)((int)c.V0 >> 16);             // sra         v1,v0,16
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;                     // addu        v1,v1,v0
                                                    c.V1 = c.V1 >> 1;
                                                    rdram.WriteU16(c.SP + 16, (ushort)(c.V1));               // sh          v1,16(sp)
                                                }
                                                c.V0 = 2148073472;
                                                // The list head is n·52 bytes past 2148007936 +
                                                // 28652, with n read from 2148073472 + 29688. (2n +
                                                // n)·4 + n is 13n, and ·4 gives 52n. Example: n = 2
                                                // gives base + 104.
                                                c.V0 = rdram.ReadU32(c.V0 + 29688);              // lw          v0,29688(v0)
                                                c.V1 = c.V0 << 1;                       // sll         v1,v0,1
                                                c.V1 = c.V1 + c.V0;                     // addu        v1,v1,v0
                                                c.V1 = c.V1 << 2;                       // sll         v1,v1,2
                                                c.V1 = c.V1 + c.V0;                     // addu        v1,v1,v0
                                                c.V1 = c.V1 << 2;                       // sll         v1,v1,2
                                                c.V0 = 2148007936;
                                                c.V0 = c.V0 + (28652);                      // addiu       v0,v0,28652
                                                c.S0 = c.V1 + c.V0;                     // addu        s0,v1,v0
                                                // The walk follows each node's +0 word until it is
                                                // zero. It claims the first node whose +50 halfword
                                                // is 8 and then stops, so at most one node is
                                                // claimed per match.
                                                if (c.S0 != 0)
                                                {
                                                    do
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        c.V1 = rdram.ReadU16(c.S0 + 50);             // lhu         v1,50(s0)
                                                        c.V0 = 8;                               // addiu       v0,zero,8
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 409;                     // addiu       v0,zero,409
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 409;                     // addiu       v0,zero,409
                                                            // A claimed node gets +14 = 409 and four x/y pairs
                                                            // at +8/+10, +20/+22, +32/+34 and +44/+46, forming a
                                                            // 32-unit square near the match position. For x, r &
                                                            // 7 − 13 gives −13..−6. With S6 = 100 and r & 7 = 5,
                                                            // the centre is 92 and the corners are 89 and 121.
                                                            rdram.WriteU16(c.S0 + 14, (ushort)(c.V0));               // sh          v0,14(s0)
                                                            c.RA = 2149272364;
                                                            Random_rno3(c, m);
                                                            c.V0 = c.V0 & 7;                   // andi        v0,v0,7
                                                            c.V0 = c.V0 - 13;                   // addiu       v0,v0,-13
                                                            c.V0 = c.S6 + c.V0;                 // addu        v0,s6,v0
                                                            c.V1 = c.V0 - 3;                    // addiu       v1,v0,-3
                                                            c.V0 = c.V0 + 29;                   // addiu       v0,v0,29
                                                            rdram.WriteU16(c.S0 + 32, (ushort)(c.V1));               // sh          v1,32(s0)
                                                            rdram.WriteU16(c.S0 + 8, (ushort)(c.V1));                // sh          v1,8(s0)
                                                            rdram.WriteU16(c.S0 + 44, (ushort)(c.V0));               // sh          v0,44(s0)
                                                            rdram.WriteU16(c.S0 + 20, (ushort)(c.V0));               // sh          v0,20(s0)
                                                            c.RA = 2149272404;
                                                            Random_rno3(c, m);
                                                            // y uses r & 7 − 10 (−10..−3) around SP+16. y = 50
                                                            // with r & 7 = 2 gives 42, with corners 39 and 71.
                                                            // Byte +19 restarts at 0 for the per-node pass at
                                                            // the end.
                                                            c.V0 = c.V0 & 7;                   // andi        v0,v0,7
                                                            c.A3 = rdram.ReadU16(c.SP + 16);         // lhu         a3,16(sp)
                                                            c.V0 = c.V0 - 10;                   // addiu       v0,v0,-10
                                                            rdram.WriteU8(c.S0 + 19, (byte)(0));                 // sb          zero,19(s0)
                                                            c.V0 = c.A3 + c.V0;                 // addu        v0,a3,v0
                                                            c.V1 = c.V0 - 3;                    // addiu       v1,v0,-3
                                                            c.V0 = c.V0 + 29;                   // addiu       v0,v0,29
                                                            rdram.WriteU16(c.S0 + 22, (ushort)(c.V1));               // sh          v1,22(s0)
                                                            rdram.WriteU16(c.S0 + 10, (ushort)(c.V1));               // sh          v1,10(s0)
                                                            rdram.WriteU16(c.S0 + 46, (ushort)(c.V0));               // sh          v0,46(s0)
                                                            rdram.WriteU16(c.S0 + 34, (ushort)(c.V0));               // sh          v0,34(s0)
                                                            // +38 becomes one more than the larger of FP's +36
                                                            // and this record's +36, compared unsigned. For
                                                            // example, 5 and 9 give 10.
                                                            c.V1 = rdram.ReadU16(c.FP + 36);         // lhu         v1,36(fp)
                                                            c.V0 = rdram.ReadU16(c.S7 - 26);         // lhu         v0,-26(s7)
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);           // sltu        v0,v0,v1
                                                            if (c.V0 != 0)
                                                            {
                                                                c.V0 = rdram.ReadU16(c.FP + 36);     // lhu         v0,36(fp)
                                                                c.V0 = c.V0 + 1;                // addiu       v0,v0,1
                                                            }
                                                            else
                                                            {
                                                                c.V0 = rdram.ReadU16(c.S7 - 26);     // lhu         v0,-26(s7)
                                                                c.V0 = c.V0 + 1;                // addiu       v0,v0,1
                                                            }
                                                            rdram.WriteU16(c.S0 + 38, (ushort)(c.V0));               // sh          v0,38(s0)
                                                            c.V0 = 2;                               // addiu       v0,zero,2
                                                            // +50 = 2 takes the node out of the value-8 set this
                                                            // walk looks for, until the end pass sets 8 again.
                                                            rdram.WriteU16(c.S0 + 50, (ushort)(c.V0));               // sh          v0,50(s0)
                                                            break;
                                                        }
                                                        // The next node is taken from +0. A zero link ends
                                                        // the walk without claiming any node.
                                                        c.S0 = rdram.ReadU32(c.S0);                  // lw          s0,0(s0)
                                                    } while (c.S0 != 0);
                                                }
                                                // FP's +64 is read again, and a zero leaves S5 at
                                                // zero. When S3's +62 is exactly 32767, the indirect
                                                // call is also skipped and S5 stays zero.
                                                c.V0 = (uint)(short)rdram.ReadU16(c.FP + 64); // lh          v0,64(fp)
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 32767;                           // addiu       a3,zero,32767
                                                }
                                                else
                                                {
                                                    c.A3 = 32767;                           // addiu       a3,zero,32767
                                                    c.V0 = (uint)(short)rdram.ReadU16(c.S3 + 62);    // lh          v0,62(s3)
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0;                               // add         s5,zero,zero
                                                        goto block_110;
                                                    }
                                                    c.S5 = 0;                               // add         s5,zero,zero
                                                    // S5 takes the result of an indirect call through
                                                    // the word at 2147745792 − 14296, with this record
                                                    // in A0 and FP in A1. It is forced to zero when FP's
                                                    // +60 equals 4.
                                                    c.A0 = rdram.ReadU32(c.SP + 40);             // lw          a0,40(sp)
                                                    c.V0 = 2147745792;
                                                    c.V0 = rdram.ReadU32(c.V0 - 14296);              // lw          v0,-14296(v0)
                                                    c.A1 = c.FP;                            // add         a1,fp,zero
                                                    c.RA = 2149272584;
                                                    Dispatcher.Call(c, m, unchecked((uint)(c.V0)));
                                                    c.S5 = c.V0;
                                                    c.V1 = rdram.ReadU16(c.FP + 60);             // lhu         v1,60(fp)
                                                    c.V0 = 4;                                   // addiu       v0,zero,4
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0;                               // add         s5,zero,zero
                                                    }
                                                    c.V0 = 2148073472;
                                                    // A further entity is allocated only when all three
                                                    // of these hold: bit 2 of the byte at 2148073472 +
                                                    // 31087 is set, S3 lacks bit 26 of +52, and S5's low
                                                    // 16 bits are nonzero. Failing any of them skips
                                                    // straight to the S5 decode.
                                                    c.V0 = rdram.ReadU8(c.V0 + 31087);               // lbu         v0,31087(v0)
                                                    c.V0 = c.V0 & (2);                          // andi        v0,v0,2
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = 1;                                   // addiu       v1,zero,1
                                                        c.V1 = c.V1 << 26;                          // sll         v1,v1,26
                                                        goto block_110;
                                                    }
                                                    c.V1 = 1;                                   // addiu       v1,zero,1
                                                    c.V1 = c.V1 << 26;                          // sll         v1,v1,26
                                                    c.V0 = rdram.ReadU32(c.S3 + 52);            // lw          v0,52(s3)
                                                    c.V0 = c.V0 & c.V1;                 // and         v0,v0,v1
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = c.S5 & (65535);                  // andi        v0,s5,65535
                                                        goto block_110;
                                                    }
                                                    c.V0 = c.S5 & (65535);                      // andi        v0,s5,65535
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V1 = c.S5 & (65535);                  // andi        v1,s5,65535
                                                        goto block_111;
                                                    }
                                                    c.V1 = c.S5 & (65535);                  // andi        v1,s5,65535
                                                    // This allocation uses A0 = 2148007936 − 10152 with
                                                    // A1 = A0 + 6016. A nonzero result is passed to the
                                                    // fixed call at 2149282504.
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - (10152);                      // addiu       a0,a0,-10152
                                                    c.A1 = c.A0 + (6016);                       // addiu       a1,a0,6016
                                                    c.RA = 2149272676;
                                                    RNO3_AllocEntity(c, m);
                                                    c.S1 = c.V0;                                // add         s1,v0,zero
                                                    if (c.S1 == 0)
                                                    {
                                                        c.V1 = c.S5 & (65535);                  // andi        v1,s5,65535
                                                        goto block_111;
                                                    }
                                                    c.V1 = c.S5 & (65535);                      // andi        v1,s5,65535
                                                    c.A0 = c.S1;                                // add         a0,s1,zero
                                                    c.RA = 2149272696;
                                                    // The new entity then gets +38 = 4, a fixed word at
                                                    // +40, the match position at +2 and +6, and S5 at
                                                    // +48.
                                                    Dispatcher.Call(c, m, 2149282504);
                                                    c.V0 = 4;                                   // addiu       v0,zero,4
                                                    rdram.WriteU16(c.S1 + 38, (ushort)(c.V0));                   // sh          v0,38(s1)
                                                    c.V0 = 2149253120;
                                                    c.V0 = c.V0 + (21500);                      // addiu       v0,v0,21500
                                                    rdram.WriteU32(c.S1 + 40, (uint)(c.V0));                     // sw          v0,40(s1)
                                                    rdram.WriteU16(c.S1 + 2, (ushort)(c.S6));                    // sh          s6,2(s1)
                                                    c.A3 = rdram.ReadU16(c.SP + 16);             // lhu         a3,16(sp)
                                                    rdram.WriteU16(c.S1 + 48, (ushort)(c.S5));                   // sh          s5,48(s1)
                                                    rdram.WriteU16(c.S1 + 6, (ushort)(c.A3));                    // sh          a3,6(s1)
                                                    goto block_110;
                                                }
                                                c.S5 = 0;                               // add         s5,zero,zero
                                            }
                                        // S5 is decoded here. Exactly 49152 sets bit 32 in S3's
                                        // +72 and clears S5. Any other value with bit 32768 set
                                        // sets the outcome byte to 9. Otherwise the outcome comes
                                        // from FP's +66 masks.
                                        block_110:
                                            c.V1 = c.S5 & (65535);                  // andi        v1,s5,65535
                                        block_111:
                                            c.V0 = 49152;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = c.S5 & (32768);                  // andi        v0,s5,32768
                                            }
                                            else
                                            {
                                                // The 32768 case keeps S5 unchanged, so block_114
                                                // sends it to the add-and-clamp path.
                                                c.V0 = c.S5 & (32768);                      // andi        v0,s5,32768
                                                if (c.V0 == 0)
                                                {
                                                    c.A3 = 9;                               // addiu       a3,zero,9
                                                }
                                                else
                                                {
                                                    c.A3 = 9;                               // addiu       a3,zero,9
                                                    rdram.WriteU8(c.SP + 48, (byte)(c.A3));                      // sb          a3,48(sp)
                                                    goto block_113;
                                                }
                                                // If FP's +66 has none of bits 6–15 (mask 65472),
                                                // the outcome byte stays zero.
                                                c.S2 = rdram.ReadU16(c.FP + 66);             // lhu         s2,66(fp)
                                                c.V0 = c.S2 & (65472);                      // andi        v0,s2,65472
                                                if (c.V0 == 0)
                                                {
                                                    c.S0 = 0;                               // add         s0,zero,zero
                                                    goto block_113;
                                                }
                                                c.S0 = 0;                                   // add         s0,zero,zero
                                                // Scans ten halfword masks at 2149056512 + 5292. The
                                                // first one that shares a bit with +66 selects byte
                                                // i of the table at 2149056512 + 5312 as the
                                                // outcome. With no match the loop stops at i = 10
                                                // and the outcome stays zero.
                                                c.A0 = 2149056512;
                                                c.A0 = c.A0 + (5292);                       // addiu       a0,a0,5292
                                                c.V1 = c.S0 & (65535);                      // andi        v1,s0,65535
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;                           // sll         v0,v1,1
                                                    c.V0 = c.V0 + c.A0;                         // addu        v0,v0,a0
                                                    c.V0 = rdram.ReadU16(c.V0);                  // lhu         v0,0(v0)
                                                    c.V0 = c.S2 & c.V0;                 // and         v0,s2,v0
                                                    if (c.V0 != 0)
                                                    {
                                                        c.S0 = c.S0 + 1;                            // addiu       s0,s0,1
                                                        goto block_112;
                                                    }
                                                    c.S0 = c.S0 + 1;                                // addiu       s0,s0,1
                                                    c.V0 = c.S0 & (65535);                      // andi        v0,s0,65535
                                                    c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
                                                    if (c.V0 == 0)
                                                    {
                                                        break;
                                                    }
                                                    c.V1 = c.S0 & (65535);                      // andi        v1,s0,65535
                                                }
                                                c.V1 = c.S0 & (65535);                  // andi        v1,s0,65535
                                                c.V0 = c.S5 & (65535);                  // andi        v0,s5,65535
                                                goto block_114;
                                            block_112:
                                                c.At = 2149056512;
                                                c.At = c.At + c.V1;
                                                c.V1 = rdram.ReadU8(c.At + 5312);                // lbu         v1,5312(at)
                                                rdram.WriteU8(c.SP + 48, (byte)(c.V1));                      // sb          v1,48(sp)
                                                goto block_113;
                                            }
                                            // For 49152 nothing is added or subtracted: S5 becomes
                                            // zero, so block_114 sends the record to block_160.
                                            c.V0 = rdram.ReadU8(c.S3 + 72);              // lbu         v0,72(s3)
                                            c.S5 = 0;                               // add         s5,zero,zero
                                            c.V0 = c.V0 | (32);                         // ori         v0,v0,32
                                            rdram.WriteU8(c.S3 + 72, (byte)(c.V0));              // sb          v0,72(s3)
                                        block_113:
                                            c.V0 = c.S5 & (65535);                  // andi        v0,s5,65535
                                        block_114:
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = c.S5 & (32768);                  // andi        v0,s5,32768
                                                goto block_160;
                                            }
                                            c.V0 = c.S5 & (32768);                          // andi        v0,s5,32768
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = c.S5 & (16383);                  // andi        v0,s5,16383
                                            }
                                            else
                                            {
                                                // With bit 32768, S5's low 14 bits are added to S3's
                                                // +62, and the result is capped by the halfword at
                                                // +4 of S3's 40-byte entry. Example: +62 = 90, S5 =
                                                // 32768 + 20 and a cap of 100 give 110, which is
                                                // stored as 100.
                                                c.V0 = c.S5 & (16383);                  // andi        v0,s5,16383
                                                c.V1 = rdram.ReadU16(c.S3 + 62);
                                                c.A0 = rdram.ReadU16(c.S3 + 58);             // lhu         a0,58(s3)
                                                c.V1 = c.V1 + c.V0;                 // addu        v1,v1,v0
                                                c.V0 = c.A0 << 2;                           // sll         v0,a0,2
                                                c.V0 = c.V0 + c.A0;                         // addu        v0,v0,a0
                                                c.V0 = c.V0 << 3;                           // sll         v0,v0,3
                                                rdram.WriteU16(c.S3 + 62, (ushort)(c.V1));               // sh          v1,62(s3)
                                                c.A0 = 2147745792;
                                                c.A0 = rdram.ReadU32(c.A0 - 14328);              // lw          a0,-14328(a0)
                                                c.V1 = c.V1 << 16;                          // sll         v1,v1,16
                                                c.V0 = c.V0 + c.A0;                 // addu        v0,v0,a0
                                                c.S2 = rdram.ReadU16(c.V0 + 4);              // lhu         s2,4(v0)
                                                c.V1 = (uint)((int)c.V1 >> 16);             // sra         v1,v1,16
                                                // The sum is sign-extended from 16 bits before the
                                                // signed compare, so an overflow past 32767 reads as
                                                // negative and is left uncapped.
                                                c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);     // slt         v1,s2,v1
                                                if (c.V1 == 0)
                                                {
                                                    goto block_130;
                                                }
                                                rdram.WriteU16(c.S3 + 62, (ushort)(c.S2));                   // sh          s2,62(s3)
                                                goto block_130;
                                            }
                                            // Without bit 32768, the low 14 bits are subtracted.
                                            // If S3's +52 has bit 16, an indirect call through
                                            // 2147745792 − 14372 is made first. A0 is 1797 when
                                            // the word at 2147745792 − 13920 is nonzero, else 1582
                                            // when FP's +106 has bit 128, else 1656.
                                            c.V0 = rdram.ReadU32(c.S3 + 52);        // lw          v0,52(s3)
                                            c.V0 = c.V0 & (16);                     // andi        v0,v0,16
                                            if (c.V0 == 0)
                                            {
                                                c.S5 = c.S5 & (16383);              // andi        s5,s5,16383
                                            }
                                            else
                                            {
                                                c.S5 = c.S5 & (16383);              // andi        s5,s5,16383
                                                c.V0 = 2147745792;
                                                c.V0 = rdram.ReadU32(c.V0 - 13920);          // lw          v0,-13920(v0)
                                                if (c.V0 == 0)
                                                {
                                                    c.A0 = 1797;                        // addiu       a0,zero,1797
                                                }
                                                else
                                                {
                                                    c.A0 = 1797;                        // addiu       a0,zero,1797
                                                    c.V0 = 2147745792;
                                                    c.V0 = rdram.ReadU32(c.V0 - 14372);          // lw          v0,-14372(v0)
                                                    goto block_120;
                                                }
                                                c.V0 = rdram.ReadU16(c.FP + 106);       // lhu         v0,106(fp)
                                                c.V0 = c.V0 & (128);                    // andi        v0,v0,128
                                                if (c.V0 == 0)
                                                {
                                                    c.A0 = 1582;                        // addiu       a0,zero,1582
                                                }
                                                else
                                                {
                                                    c.A0 = 1582;                        // addiu       a0,zero,1582
                                                    c.V0 = 2147745792;
                                                    c.V0 = rdram.ReadU32(c.V0 - 14372);          // lw          v0,-14372(v0)
                                                    goto block_120;
                                                }
                                                c.V0 = 2147745792;
                                                c.V0 = rdram.ReadU32(c.V0 - 14372);          // lw          v0,-14372(v0)
                                                c.A0 = 1656;                        // addiu       a0,zero,1656
                                            block_120:
                                                c.RA = 2149273096;
                                                Dispatcher.Call(c, m, unchecked((uint)(c.V0)));
                                            }
                                            // A signed +62 of exactly 32766 is left unchanged, and
                                            // no +72 bits are added.
                                            c.V1 = (uint)(short)rdram.ReadU16(c.S3 + 62);        // lh          v1,62(s3)
                                            c.V0 = 32766;                           // addiu       v0,zero,32766
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = c.S5 & (65535);              // andi        a0,s5,65535
                                            }
                                            else
                                            {
                                                // Before subtracting an amount a, S3's +72 gains 3
                                                // when +62 < 2a, 2 when +62 < 4a, and 1 otherwise.
                                                // Example with a = 20: +62 = 30 gives 3 and leaves
                                                // 10. 70 gives 2 and leaves 50, and 100 gives 1 and
                                                // leaves 80.
                                                c.A0 = c.S5 & (65535);              // andi        a0,s5,65535
                                                c.V0 = c.A0 << 1;                   // sll         v0,a0,1
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);     // slt         v0,v1,v0
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = rdram.ReadU8(c.S3 + 72);     // lbu         v0,72(s3)
                                                    c.V0 = c.V0 | (3);              // ori         v0,v0,3
                                                }
                                                else
                                                {
                                                    c.V0 = c.A0 << 2;               // sll         v0,a0,2
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);     // slt         v0,v1,v0
                                                    if (c.V0 != 0)
                                                    {
                                                        c.V0 = rdram.ReadU8(c.S3 + 72); // lbu         v0,72(s3)
                                                        c.V0 = c.V0 | (2);          // ori         v0,v0,2
                                                    }
                                                    else
                                                    {
                                                        c.V0 = rdram.ReadU8(c.S3 + 72); // lbu         v0,72(s3)
                                                        c.V0 = c.V0 | (1);          // ori         v0,v0,1
                                                    }
                                                }
                                                rdram.WriteU8(c.S3 + 72, (byte)(c.V0));              // sb          v0,72(s3)
                                                c.V0 = rdram.ReadU16(c.S3 + 62);             // lhu         v0,62(s3)
                                                c.V0 = c.V0 - c.S5;                 // subu        v0,v0,s5
                                                rdram.WriteU16(c.S3 + 62, (ushort)(c.V0));               // sh          v0,62(s3)
                                            }
                                            // When FP's +66 has bit 64 and S3's +60 has bit 16,
                                            // one more entity is allocated and set up with A0 =
                                            // 13. It gets the match position at +2 and +6 and 192
                                            // at +36.
                                            c.V0 = rdram.ReadU16(c.FP + 66);        // lhu         v0,66(fp)
                                            c.V0 = c.V0 & (64);                     // andi        v0,v0,64
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = rdram.ReadU16(c.S3 + 60);    // lhu         v0,60(s3)
                                                c.V0 = c.V0 & (16);                 // andi        v0,v0,16
                                                if (c.V0 != 0)
                                                {
                                                    c.A0 = 2148007936;
                                                    c.A0 = c.A0 - (22184);              // addiu       a0,a0,-22184
                                                    c.A1 = c.A0 + (6016);               // addiu       a1,a0,6016
                                                    c.RA = 2149273256;
                                                    RNO3_AllocEntity(c, m);
                                                    c.S1 = c.V0;                        // add         s1,v0,zero
                                                    if (c.S1 == 0)
                                                    {
                                                        c.A0 = 13;                      // addiu       a0,zero,13
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 13;                      // addiu       a0,zero,13
                                                        c.A1 = rdram.ReadU32(c.SP + 40);     // lw          a1,40(sp)
                                                        c.A2 = c.S1;                    // add         a2,s1,zero
                                                        c.RA = 2149273280;
                                                        Dispatcher.Call(c, m, 2149279132);
                                                        // S6 is sign-extended from 16 bits so the signed
                                                        // compare with this record's +2 also works for
                                                        // negative positions. The new entity's +48 becomes 1
                                                        // only when +2 is below S6.
                                                        c.V0 = c.S6 << 16;              // sll         v0,s6,16
                                                        c.V1 = (uint)(short)rdram.ReadU16(c.S7 - 60);    // lh          v1,-60(s7)
                                                        c.V0 = (uint)((int)c.V0 >> 16);     // sra         v0,v0,16
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);     // slt         v1,v1,v0
                                                        if (c.V1 == 0)
                                                        {
                                                            c.V0 = 1;               // addiu       v0,zero,1
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 1;               // addiu       v0,zero,1
                                                            rdram.WriteU16(c.S1 + 48, (ushort)(c.V0));           // sh          v0,48(s1)
                                                        }
                                                        rdram.WriteU16(c.S1 + 2, (ushort)(c.S6));                // sh          s6,2(s1)
                                                        c.A3 = rdram.ReadU16(c.SP + 16);         // lhu         a3,16(sp)
                                                        c.V0 = 192;                     // addiu       v0,zero,192
                                                        rdram.WriteU16(c.S1 + 6, (ushort)(c.A3));                // sh          a3,6(s1)
                                                        rdram.WriteU16(c.S1 + 36, (ushort)(c.V0));               // sh          v0,36(s1)
                                                    }
                                                }
                                            }
                                        // After the value stage, a signed +62 of zero or less
                                        // falls through to block_140. A positive one runs the ring
                                        // update below and then moves on to the next record.
                                        block_130:
                                            c.V0 = (uint)(short)rdram.ReadU16(c.S3 + 62);    // lh          v0,62(s3)
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3;                                // add         s1,s3,zero
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;                                // add         s1,s3,zero
                                                // The ring is walked from S3 through each member's
                                                // +96 word. A1 is FP's +58, so each member's
                                                // countdown byte at that index is loaded with FP's
                                                // +73. Members at addresses above S3 get FP's +73
                                                // plus one.
                                                c.A1 = rdram.ReadU16(c.FP + 58);            // lhu         a1,58(fp)
                                                c.A2 = 4194304;
                                                c.V1 = c.S1 + c.A1;                     // addu        v1,s1,a1
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = rdram.ReadU8(c.FP + 73);         // lbu         a0,73(fp)
                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);               // sltu        v0,s3,s1
                                                    if (c.V0 == 0)
                                                    {
                                                        rdram.WriteU8(c.V1 + 109, (byte)(c.A0));             // sb          a0,109(v1)
                                                    }
                                                    else
                                                    {
                                                        rdram.WriteU8(c.V1 + 109, (byte)(c.A0));             // sb          a0,109(v1)
                                                        c.V0 = c.A0 + 1;                    // addiu       v0,a0,1
                                                        rdram.WriteU8(c.V1 + 109, (byte)(c.V0));             // sb          v0,109(v1)
                                                    }
                                                    // Unless this record's +52 has bit 22 (4194304),
                                                    // each member's +88 halfword is copied from FP's.
                                                    c.V0 = rdram.ReadU32(c.S7 - 10);
                                                    c.V0 = c.V0 & c.A2;
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = rdram.ReadU16(c.FP + 88);
                                                        rdram.WriteU16(c.S1 + 88, (ushort)(c.V0));
                                                    }
                                                    // A member whose +106 is zero and whose +52 low
                                                    // nibble is zero takes +106 from its +22 before the
                                                    // nibble is set.
                                                    c.V0 = rdram.ReadU16(c.S1 + 106);
                                                    if (c.V0 == 0)
                                                    {
                                                        c.V0 = rdram.ReadU32(c.S1 + 52);
                                                        c.V0 = c.V0 & (15);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = rdram.ReadU16(c.S1 + 22);
                                                            rdram.WriteU16(c.S1 + 106, (ushort)(c.V0));
                                                        }
                                                    }
                                                    // Each member then gets the low nibble of +52 set to
                                                    // 15, and +73 set to the outcome byte.
                                                    c.V0 = rdram.ReadU32(c.S1 + 52);                 // lw          v0,52(s1)
                                                    c.A3 = rdram.ReadU8(c.SP + 48);                      // lbu         a3,48(sp)
                                                    c.V0 = c.V0 | (15);                             // ori         v0,v0,15
                                                    rdram.WriteU8(c.S1 + 73, (byte)(c.A3));                      // sb          a3,73(s1)
                                                    rdram.WriteU32(c.S1 + 52, (uint)(c.V0));                     // sw          v0,52(s1)
                                                    c.S1 = rdram.ReadU32(c.S1 + 96);                 // lw          s1,96(s1)
                                                    // A zero link ends the walk at block_184, and
                                                    // returning to S3 ends it through the break.
                                                    if (c.S1 == 0)
                                                    {
                                                        goto block_184;
                                                    }
                                                    if (c.S1 == c.S3)
                                                    {
                                                        break;
                                                    }
                                                    c.V1 = c.S1 + c.A1;                     // addu        v1,s1,a1
                                                }
                                                // S7 is stepped here because block_185, unlike
                                                // block_184, does not step it.
                                                c.V1 = c.S1 + c.A1;                     // addu        v1,s1,a1
                                                c.S7 = c.S7 + (188);                            // addiu       s7,s7,188
                                                goto block_185;
                                            }
                                        }
                                    // Entered when S3's +62 is zero or has fallen to zero or
                                    // below, or directly through the bit 8 / bit 4 check.
                                    // RNO3_PreventEntityFromRespawning receives S3.
                                    block_140:
                                        c.A0 = c.S3;                                    // add         a0,s3,zero
                                        c.RA = 2149273520;
                                        RNO3_PreventEntityFromRespawning(c, m);
                                        // S6 is repointed to S3's 40-byte entry (40·idx via the
                                        // same shift-and-add as before). It no longer holds an x
                                        // position.
                                        c.V0 = rdram.ReadU16(c.S3 + 58);                     // lhu         v0,58(s3)
                                        c.A0 = 2147745792;
                                        c.A0 = rdram.ReadU32(c.A0 - 14328);                  // lw          a0,-14328(a0)
                                        c.V1 = c.V0 << 2;                               // sll         v1,v0,2
                                        c.V1 = c.V1 + c.V0;                             // addu        v1,v1,v0
                                        c.V1 = c.V1 << 3;                               // sll         v1,v1,3
                                        c.V0 = rdram.ReadU8(c.S3 + 72);                      // lbu         v0,72(s3)
                                        c.V0 = c.V0 & (128);                            // andi        v0,v0,128
                                        // Unless S3's +72 has bit 128, an indirect call through
                                        // 2147745792 − 14264 receives the entry's +24 and +22
                                        // halfwords.
                                        if (c.V0 != 0)
                                        {
                                            c.S6 = c.V1 + c.A0;                         // addu        s6,v1,a0
                                        }
                                        else
                                        {
                                            c.S6 = c.V1 + c.A0;                         // addu        s6,v1,a0
                                            c.A0 = rdram.ReadU16(c.S6 + 24);             // lhu         a0,24(s6)
                                            c.A1 = rdram.ReadU16(c.S6 + 22);             // lhu         a1,22(s6)
                                            c.V0 = 2147745792;
                                            c.V0 = rdram.ReadU32(c.V0 - 14264);              // lw          v0,-14264(v0)
                                            c.RA = 2149273592;
                                            Dispatcher.Call(c, m, unchecked((uint)(c.V0)));
                                            c.V0 = rdram.ReadU32(c.S3 + 52);                 // lw          v0,52(s3)
                                            c.V0 = c.V0 & (4096);                           // andi        v0,v0,4096
                                            if (c.V0 == 0)
                                            {
                                                c.V0 = 983040;                              // lui         v0,15
                                            }
                                            else
                                            {
                                                c.V0 = 983040;                              // lui         v0,15
                                                c.A0 = 2148073472;
                                                c.A0 = c.A0 + (31732);                      // addiu       a0,a0,31732
                                                c.V1 = rdram.ReadU32(c.A0);                      // lw          v1,0(a0)
                                                c.V0 = c.V0 | (16958);                      // ori         v0,v0,16958
                                                // 983040 | 16958 is 999998. With bit 4096 of S3's
                                                // +52, the word at 2148073472 + 31732 is incremented
                                                // only while it is not above that value, so 999998
                                                // becomes 999999 and 999999 stays.
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);         // slt         v0,v0,v1
                                                if (c.V0 != 0)
                                                {
                                                    c.V0 = c.V1 + 1;                            // addiu       v0,v1,1
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 + 1;                            // addiu       v0,v1,1
                                                    rdram.WriteU32(c.A0, (uint)(c.V0));                          // sw          v0,0(a0)
                                                }
                                            }
                                        }
                                        // Bits 10–11 of S3's +52 (mask 3072) gate a chance roll.
                                        // Zero skips it, along with any allocation.
                                        c.V0 = rdram.ReadU16(c.S3 + 52);                     // lhu         v0,52(s3)
                                        c.S0 = c.V0 & (3072);                           // andi        s0,v0,3072
                                        if (c.S0 == 0)
                                        {
                                            c.S1 = c.S3;                                // add         s1,s3,zero
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;                                // add         s1,s3,zero
                                            c.RA = 2149273672;
                                            SoTN_main.rand(c, m);
                                            // (bits >> 10) is 1 to 3 and indexes a byte table at
                                            // 2149056512 + 5272. That byte is passed to an
                                            // indirect call through 2147745792 − 14216. rand's low
                                            // 8 bits are saved in S0 before the call.
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512;
                                            c.At = c.At + c.V1;
                                            c.A0 = rdram.ReadU8(c.At + 5272);                // lbu         a0,5272(at)
                                            c.V1 = 2147745792;
                                            c.V1 = rdram.ReadU32(c.V1 - 14216);              // lw          v1,-14216(v1)
                                            c.S0 = c.V0 & (255);                        // andi        s0,v0,255
                                            c.RA = 2149273708;
                                            Dispatcher.Call(c, m, unchecked((uint)(c.V1)));
                                            // An entity is allocated only when the saved rand byte
                                            // is below the call's result in a signed compare.
                                            // Example: rand byte 40 against a result of 64
                                            // allocates, while 70 does not.
                                            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);     // slt         s0,s0,v0
                                            if (c.S0 == 0)
                                            {
                                                c.S1 = c.S3;                                // add         s1,s3,zero
                                            }
                                            else
                                            {
                                                c.S1 = c.S3;                                // add         s1,s3,zero
                                                c.A0 = 2148007936;
                                                c.A0 = c.A0 - (22184);                      // addiu       a0,a0,-22184
                                                c.A1 = c.A0 + (6016);                       // addiu       a1,a0,6016
                                                c.RA = 2149273736;
                                                RNO3_AllocEntity(c, m);
                                                c.S1 = c.V0;                                // add         s1,v0,zero
                                                if (c.S1 == 0)
                                                {
                                                    c.S5 = 0;                               // add         s5,zero,zero
                                                }
                                                else
                                                {
                                                    c.S5 = 0;                                   // add         s5,zero,zero
                                                    // With outcome value 5 at SP+24, the value comes
                                                    // from a table at 2149056512 + 5388 of (threshold,
                                                    // value) halfword pairs. Pairs whose threshold is
                                                    // below r = rand & 4095 are skipped, and the value
                                                    // of the first pair at or above r is taken. Example:
                                                    // pairs (100, a) and (300, b) with r = 250 give b.
                                                    c.V1 = rdram.ReadU16(c.SP + 24);             // lhu         v1,24(sp)
                                                    c.V0 = 5;                                   // addiu       v0,zero,5
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S0 = 2149056512;
                                                        c.S0 = c.S0 + (5388);                       // addiu       s0,s0,5388
                                                        c.RA = 2149273780;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & (4095);                       // andi        v1,v0,4095
                                                        while (true)
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = rdram.ReadU16(c.S0);                  // lhu         v0,0(s0)
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);           // sltu        v0,v0,v1
                                                            if (c.V0 == 0)
                                                            {
                                                                c.S0 = c.S0 + (2);                      // addiu       s0,s0,2
                                                                break;
                                                            }
                                                            c.S0 = c.S0 + (2);                      // addiu       s0,s0,2
                                                            c.S0 = c.S0 + (2);                      // addiu       s0,s0,2
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // For other outcome values, an indirect call through
                                                        // 2147745792 − 14212 receives S3's entry, and its
                                                        // result chooses where the value comes from.
                                                        c.V0 = 2147745792;
                                                        c.V0 = rdram.ReadU32(c.V0 - 14212);              // lw          v0,-14212(v0)
                                                        c.A0 = c.S6;                            // add         a0,s6,zero
                                                        c.RA = 2149273832;
                                                        Dispatcher.Call(c, m, unchecked((uint)(c.V0)));
                                                        c.V1 = c.V0;
                                                        c.V0 = c.V1 & (64);                     // andi        v0,v1,64
                                                        if (c.V0 == 0)
                                                        {
                                                            c.S2 = c.V1;                            // add         s2,v1,zero
                                                        }
                                                        else
                                                        {
                                                            // With bit 64 of the result, the value is the
                                                            // entry's +26 halfword. The value 371 is replaced by
                                                            // 362 when the word at 2147745792 − 16928 is zero;
                                                            // otherwise S5 is taken from the +4472 table as in
                                                            // block_70.
                                                            c.S2 = c.V1;                                // add         s2,v1,zero
                                                            c.S2 = rdram.ReadU16(c.S6 + 26);             // lhu         s2,26(s6)
                                                            c.V0 = 371;                                 // addiu       v0,zero,371
                                                            c.V1 = c.S2 & (65535);                      // andi        v1,s2,65535
                                                            if (c.V1 == c.V0)
                                                            {
                                                                c.V0 = 2147745792;
                                                                c.V0 = rdram.ReadU32(c.V0 - 16928);              // lw          v0,-16928(v0)
                                                                if (c.V0 == 0)
                                                                {
                                                                    c.S2 = 362;                             // addiu       s2,zero,362
                                                                    goto block_151;
                                                                }
                                                            }
                                                            c.V0 = rdram.ReadU16(c.S3 + 58);             // lhu         v0,58(s3)
                                                            c.V0 = c.V0 << 1;                       // sll         v0,v0,1
                                                            c.At = 2149056512;
                                                            c.At = c.At + c.V0;
                                                            c.S5 = rdram.ReadU16(c.At + 4472);            // lhu         s5,4472(at)
                                                            c.V0 = c.S2 & (65535);                  // andi        v0,s2,65535
                                                            goto block_152;
                                                        }
                                                        // With bit 32 of the result the value is the entry's
                                                        // +28 halfword. With neither bit, the result itself
                                                        // indexes halfwords at 2149056512 + 5324.
                                                        c.V0 = c.V1 & (32);
                                                        if (c.V0 == 0)
                                                        {
                                                            c.V0 = c.S2 & (65535);                  // andi        v0,s2,65535
                                                            goto block_150;
                                                        }
                                                        c.V0 = c.S2 & (65535);                  // andi        v0,s2,65535
                                                        c.S2 = rdram.ReadU16(c.S6 + 28);         // lhu         s2,28(s6)
                                                        c.V0 = c.S2 & (65535);                  // andi        v0,s2,65535
                                                        goto block_152;
                                                    }
                                                    c.S2 = rdram.ReadU16(c.S0);                  // lhu         s2,0(s0)
                                                    c.V0 = c.S2 & (65535);                      // andi        v0,s2,65535
                                                    goto block_152;
                                                block_150:
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = rdram.ReadU16(c.At + 5324);
                                                block_151:
                                                    c.V0 = c.S2 & (65535);                          // andi        v0,s2,65535
                                                block_152:
                                                    c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
                                                    if (c.V0 != 0)
                                                    {
                                                        c.A0 = 3;                                   // addiu       a0,zero,3
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 3;                                   // addiu       a0,zero,3
                                                        c.S2 = c.S2 - 128;                          // addiu       s2,s2,-128
                                                        c.A0 = 10;                                  // addiu       a0,zero,10
                                                    }
                                                    c.A1 = rdram.ReadU32(c.SP + 40);                     // lw          a1,40(sp)
                                                    c.A2 = c.S1;                                    // add         a2,s1,zero
                                                    c.RA = 2149274020;
                                                    Dispatcher.Call(c, m, 2149279132);
                                                    // The new entity gets S5's low 16 bits at +148, the
                                                    // chosen value at +48, and 4294705152 | 32768 at
                                                    // +12.
                                                    c.V1 = 4294705152;
                                                    c.V1 = c.V1 | (32768);                          // ori         v1,v1,32768
                                                    c.V0 = c.S5 & (65535);                          // andi        v0,s5,65535
                                                    rdram.WriteU32(c.S1 + 148, (uint)(c.V0));                    // sw          v0,148(s1)
                                                    rdram.WriteU16(c.S1 + 48, (ushort)(c.S2));                   // sh          s2,48(s1)
                                                    rdram.WriteU32(c.S1 + 12, (uint)(c.V1));                     // sw          v1,12(s1)
                                                }
                                                c.S1 = c.S3;                                    // add         s1,s3,zero
                                            }
                                        }
                                        // Every member of S3's +96 ring then has its +52 ORed with
                                        // A1 and ANDed with A0. A zero link jumps to block_184.
                                        c.A1 = 1048576;                                 // lui         a1,16
                                        c.A1 = c.A1 | (49408);                          // ori         a1,a1,49408
                                        c.A0 = 3758030848;
                                        c.A0 = c.A0 | (65535);                          // ori         a0,a0,65535
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = rdram.ReadU32(c.S1 + 52);                 // lw          v0,52(s1)
                                            c.V1 = rdram.ReadU16(c.S1 + 106);                // lhu         v1,106(s1)
                                            c.V0 = c.V0 | c.A1;                             // or          v0,v0,a1
                                            // Unlike the positive-value walk, the +52 update here
                                            // is unconditional, and +106 is refilled from +22
                                            // whenever it is zero, regardless of the nibble.
                                            c.V0 = c.V0 & c.A0;                             // and         v0,v0,a0
                                            if (c.V1 != 0)
                                            {
                                                rdram.WriteU32(c.S1 + 52, (uint)(c.V0));
                                            }
                                            else
                                            {
                                                rdram.WriteU32(c.S1 + 52, (uint)(c.V0));                      // sw          v0,52(s1)
                                                c.V0 = rdram.ReadU16(c.S1 + 22);                 // lhu         v0,22(s1)
                                                rdram.WriteU16(c.S1 + 106, (ushort)(c.V0));                  // sh          v0,106(s1)
                                            }
                                            // Each member gets the +52 low nibble set and +73 set
                                            // to the outcome byte, as in the positive-value walk.
                                            c.V0 = rdram.ReadU32(c.S1 + 52);                 // lw          v0,52(s1)
                                            c.A3 = rdram.ReadU8(c.SP + 48);                      // lbu         a3,48(sp)
                                            c.V0 = c.V0 | (15);                             // ori         v0,v0,15
                                            rdram.WriteU8(c.S1 + 73, (byte)(c.A3));                      // sb          a3,73(s1)
                                            rdram.WriteU32(c.S1 + 52, (uint)(c.V0));                     // sw          v0,52(s1)
                                            c.S1 = rdram.ReadU32(c.S1 + 96);                 // lw          s1,96(s1)
                                            if (c.S1 == 0)
                                            {
                                                goto block_184;
                                            }
                                        } while (c.S1 != c.S3);
                                        // S7 is stepped here because block_185 does not step it.
                                        c.S7 = c.S7 + (188);                            // addiu       s7,s7,188
                                        goto block_185;
                                    // The no-change path. S3's +72 gains bit 16 only when its low
                                    // four bits are clear.
                                    block_160:
                                        c.V1 = rdram.ReadU8(c.S3 + 72);
                                        c.V0 = c.V1 & (15);                     // andi        v0,v1,15
                                        if (c.V0 != 0)
                                        {
                                            c.V0 = c.V1 | (16);                 // ori         v0,v1,16
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 | (16);                 // ori         v0,v1,16
                                            rdram.WriteU8(c.S3 + 72, (byte)(c.V0));              // sb          v0,72(s3)
                                        }
                                        // With bit 16 of S3's +52 and a nonzero FP +64, the
                                        // indirect call through 2147745792 − 14372 is made with A0
                                        // = 1553.
                                        c.V0 = rdram.ReadU32(c.S3 + 52);            // lw          v0,52(s3)
                                        c.V0 = c.V0 & (16);                         // andi        v0,v0,16
                                        if (c.V0 == 0)
                                        {
                                            c.S1 = c.S3;                                // add         s1,s3,zero
                                        }
                                        else
                                        {
                                            c.S1 = c.S3;                                // add         s1,s3,zero
                                            c.V0 = (uint)(short)rdram.ReadU16(c.FP + 64); // lh          v0,64(fp)
                                            if (c.V0 != 0)
                                            {
                                                c.V0 = 2147745792;
                                                c.V0 = rdram.ReadU32(c.V0 - 14372);             // lw          v0,-14372(v0)
                                                c.A0 = 1553;                                // addiu       a0,zero,1553
                                                c.RA = 2149274232;
                                                Dispatcher.Call(c, m, unchecked((uint)(c.V0)));
                                            }
                                        }
                                        // Each ring member's countdown byte at FP's +58 index is
                                        // reloaded from FP's +73, plus one for members above S3's
                                        // address.
                                        c.A1 = rdram.ReadU16(c.FP + 58);            // lhu         a1,58(fp)
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            // When this record's +62 is 32767, only ring members
                                            // whose own +62 is also 32767 are updated.
                                            c.V1 = (uint)(short)rdram.ReadU16(c.S7);             // lh          v1,0(s7)
                                            c.A3 = 32767;                               // addiu       a3,zero,32767
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(short)rdram.ReadU16(c.S1 + 62);    // lh          v0,62(s1)
                                                if (c.V0 != c.V1)
                                                {
                                                    goto block_161;
                                                }
                                            }
                                            c.V1 = c.S1 + c.A1;                     // addu        v1,s1,a1
                                            c.A0 = rdram.ReadU8(c.FP + 73);         // lbu         a0,73(fp)
                                            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);               // sltu        v0,s3,s1
                                            if (c.V0 == 0)
                                            {
                                                rdram.WriteU8(c.V1 + 109, (byte)(c.A0));             // sb          a0,109(v1)
                                            }
                                            else
                                            {
                                                rdram.WriteU8(c.V1 + 109, (byte)(c.A0));             // sb          a0,109(v1)
                                                c.V0 = c.A0 + 1;                    // addiu       v0,a0,1
                                                rdram.WriteU8(c.V1 + 109, (byte)(c.V0));             // sb          v0,109(v1)
                                            }
                                        // The walk stops on a zero link or on returning to S3, and
                                        // control then falls to block_184.
                                        block_161:
                                            c.S1 = rdram.ReadU32(c.S1 + 96);             // lw          s1,96(s1)
                                        } while (c.S1 != 0 && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
            // S7 moves in step with the record address at SP+40. Paths that enter at block_185
            // have already added the 188.
            block_184:
                c.S7 = c.S7 + (188);                            // addiu       s7,s7,188
            block_185:
                c.A3 = rdram.ReadU32(c.SP + 40);                     // lw          a3,40(sp)
                c.V0 = 2148007936;
                c.V0 = c.V0 - (16168);                          // addiu       v0,v0,-16168
                c.A3 = c.A3 + (188);                            // addiu       a3,a3,188
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);               // sltu        v0,a3,v0
                if (c.V0 == 0)
                {
                    break;
                }
                rdram.WriteU32(c.SP + 40, (uint)(c.A3));                      // sw          a3,40(sp)
            }
            rdram.WriteU32(c.SP + 40, (uint)(c.A3));
        }
        // The list head is recomputed from the same word and the same 52n formula as the claim
        // walk, so a node claimed in this call gets its first step in this pass.
        c.V0 = 2148073472;
        c.V0 = rdram.ReadU32(c.V0 + 29688);              // lw          v0,29688(v0)
        c.V1 = c.V0 << 1;                           // sll         v1,v0,1
        c.V1 = c.V1 + c.V0;                         // addu        v1,v1,v0
        c.V1 = c.V1 << 2;                           // sll         v1,v1,2
        c.V1 = c.V1 + c.V0;                         // addu        v1,v1,v0
        c.V1 = c.V1 << 2;                           // sll         v1,v1,2
        c.V0 = 2148007936;
        c.V0 = c.V0 + (28652);                      // addiu       v0,v0,28652
        c.S0 = c.V1 + c.V0;                         // addu        s0,v1,v0
        if (c.S0 == 0)
        {
            c.A1 = 8;                                   // addiu       a1,zero,8
        }
        else
        {
            c.A1 = 8;                                       // addiu       a1,zero,8
            // Every node whose +50 is not 8 is stepped. A node is never skipped for a value other
            // than 8.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = rdram.ReadU16(c.S0 + 50);                 // lhu         v0,50(s0)
                if (c.V0 != c.A1)
                {
                    // The step byte i at +19 selects byte a from the table at 2149056512 + 5276
                    // and byte b from 2149056512 + 5284. a goes to +12 and +36, a + 32 to +24 and
                    // +48, b to +13 and +25, and b + 32 to +37 and +49.
                    c.A3 = rdram.ReadU8(c.S0 + 19);                  // lbu         a3,19(s0)
                    // SP+48 is reused as scratch here, since the outcome byte is not read after
                    // the second loop.
                    rdram.WriteU8(c.SP + 48, (byte)(c.A3));                      // sb          a3,48(sp)
                    c.A0 = rdram.ReadU8(c.SP + 48);                  // lbu         a0,48(sp)
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = rdram.ReadU8(c.At + 5276);                // lbu         v0,5276(at)
                    c.V1 = c.V0 + 32;                           // addiu       v1,v0,32
                    rdram.WriteU8(c.S0 + 36, (byte)(c.V0));                      // sb          v0,36(s0)
                    rdram.WriteU8(c.S0 + 12, (byte)(c.V0));                      // sb          v0,12(s0)
                    rdram.WriteU8(c.S0 + 48, (byte)(c.V1));                      // sb          v1,48(s0)
                    rdram.WriteU8(c.S0 + 24, (byte)(c.V1));                      // sb          v1,24(s0)
                    c.At = 2149056512;
                    c.At = c.At + c.A0;
                    c.V0 = rdram.ReadU8(c.At + 5284);                // lbu         v0,5284(at)
                    c.A3 = c.A3 + 1;                            // addiu       a3,a3,1
                    rdram.WriteU8(c.SP + 48, (byte)(c.A3));                      // sb          a3,48(sp)
                    c.V1 = c.V0 + 32;                           // addiu       v1,v0,32
                    rdram.WriteU8(c.S0 + 25, (byte)(c.V0));                      // sb          v0,25(s0)
                    rdram.WriteU8(c.S0 + 13, (byte)(c.V0));                      // sb          v0,13(s0)
                    rdram.WriteU8(c.S0 + 49, (byte)(c.V1));                      // sb          v1,49(s0)
                    rdram.WriteU8(c.S0 + 37, (byte)(c.V1));                      // sb          v1,37(s0)
                    c.V0 = rdram.ReadU8(c.SP + 48);                  // lbu         v0,48(sp)
                    // i + 1 is stored back while it is below 7. At 7 the node's +50 becomes 8, the
                    // value the claim walk looks for. A node that starts at +19 = 0 therefore gets
                    // seven steps, one per call.
                    c.V0 = (uint)(c.V0 < 7 ? 1 : 0);                  // sltiu       v0,v0,7
                    if (c.V0 == 0)
                    {
                        rdram.WriteU16(c.S0 + 50, (ushort)(c.A1));                   // sh          a1,50(s0)
                    }
                    else
                    {
                        c.A3 = rdram.ReadU8(c.SP + 48);              // lbu         a3,48(sp)
                        rdram.WriteU8(c.S0 + 19, (byte)(c.A3));              // sb          a3,19(s0)
                    }
                }
                c.S0 = rdram.ReadU32(c.S0);                      // lw          s0,0(s0)
            } while (c.S0 != 0);
        }
        // The saved registers are reloaded from the prologue slots and the 96-byte frame is
        // released, so the stack field ends where it began.
        c.RA = rdram.ReadU32(c.SP + 92);                     // lw          ra,92(sp)
        c.FP = rdram.ReadU32(c.SP + 88);                     // lw          fp,88(sp)
        c.S7 = rdram.ReadU32(c.SP + 84);                     // lw          s7,84(sp)
        c.S6 = rdram.ReadU32(c.SP + 80);                     // lw          s6,80(sp)
        c.S5 = rdram.ReadU32(c.SP + 76);                     // lw          s5,76(sp)
        c.S4 = rdram.ReadU32(c.SP + 72);                     // lw          s4,72(sp)
        c.S3 = rdram.ReadU32(c.SP + 68);                     // lw          s3,68(sp)
        c.S2 = rdram.ReadU32(c.SP + 64);                     // lw          s2,64(sp)
        c.S1 = rdram.ReadU32(c.SP + 60);                     // lw          s1,60(sp)
        c.S0 = rdram.ReadU32(c.SP + 56);                     // lw          s0,56(sp)
        c.SP = c.SP + (96);                             // addiu       sp,sp,96
    }
}
