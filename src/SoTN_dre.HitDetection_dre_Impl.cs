/*
 * Resolves one frame of hits between two tables of 188-byte records, then animates a linked list
 * of 52-byte nodes. A first pass over 48 records at 2147942400+13272 fills a block at 528482304
 * with one flag word per record and a 16-byte box for each usable record. A second pass over 128
 * records at 2147942400+25304 ticks each record's cooldown bytes, builds the record's own box and
 * tests it against those stored boxes. A hit runs ApplyHit: it changes the target's +62 value,
 * spawns effect records and sets cooldowns around the ring linked through +96. At zero or below it
 * runs the kill and drop path. The first pass must run before the second because the second reads
 * only what the first wrote.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dre
{
    /// <summary>
    /// Stack slots hold locals that must survive calls. SP+40 is the current record of whichever
    /// table loop is running. SP+48 is a result byte: 255 for a hit, then 0, 9 or a table byte once
    /// ApplyHit decodes damage; the ring loops copy it into +73. SP+16 is the own box y, SP+32 is
    /// the own x extent minus one, and SP+24 is a 16-bit temporary that the drop code reads again.
    /// FP is the attacking record while ApplyHit runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_dre_Impl(CpuContext c, IMemory m)
    {
        // Every memory access below goes through ps. The cast throws InvalidCastException when m
        // is any other IMemory implementation.
        PSMemory ps = (PSMemory)m;
        // Opens a 96-byte frame. S0–S7, FP and RA are stored at SP+56 through SP+92 and reloaded
        // from the same slots before SP is restored at the end, so the loops below may use all of
        // these registers freely.
        c.SP -= 96u;
        // A2 walks the flag words at 528482304, four bytes per first-table record. There are 48
        // words in all, filling 192 bytes.
        c.A2 = 528482304u;
        ps.WriteU32(c.SP + 72u, c.S4); // sw $s4, 72($sp)
        // S4 walks the 16-byte boxes, which start at 528482304+192, right after the 48 flag words.
        // Record i's box is at 192+16*i; the attacker scan relies on this to pair flag word i with
        // box i.
        c.S4 = 528482304u;
        c.S4 |= 192; // ori $s4, $s4, 192
        // A3 is the first-table record. The loop steps it by 188 and stops once it reaches
        // 2147942400+22296, so (22296-13272)/188 = 48 records are visited. Between iterations its
        // value lives in SP+40.
        c.A3 = 2147942400u;
        c.A3 += 13272u; // addiu $a3, $a3, 13272
        c.V0 = 1u; // ori $v0, $zero, 1
        ps.WriteU32(c.SP + 92u, c.RA); // sw $ra, 92($sp)
        ps.WriteU32(c.SP + 88u, c.FP); // sw $fp, 88($sp)
        ps.WriteU32(c.SP + 84u, c.S7); // sw $s7, 84($sp)
        ps.WriteU32(c.SP + 80u, c.S6); // sw $s6, 80($sp)
        ps.WriteU32(c.SP + 76u, c.S5); // sw $s5, 76($sp)
        ps.WriteU32(c.SP + 68u, c.S3); // sw $s3, 68($sp)
        ps.WriteU32(c.SP + 64u, c.S2); // sw $s2, 64($sp)
        ps.WriteU32(c.SP + 60u, c.S1); // sw $s1, 60($sp)
        ps.WriteU32(c.SP + 56u, c.S0); // sw $s0, 56($sp)
        if (c.V0 == 0u)
        {
            ps.WriteU32(c.SP + 40u, c.A3); // sw $a3, 40($sp)
        }
        else
        {
            ps.WriteU32(c.SP + 40u, c.A3); // sw $a3, 40($sp)
            // A1 points 71 bytes into the record so that the negative offsets below reach its
            // fields: -11 is +60, -69 is +2, -51 is +20, -55 is +16, -65 is +6, -53 is +18, -1 is
            // +70, and 0 is +71 itself.
            c.A1 = c.A3 + 71u; // addiu $a1, $a3, 71
            while (true)
            {
                Interrupts.Poll(c, m);
                // The 16-bit flags at +60 are copied into this record's flag word. A zero value
                // leaves the word zero and writes no box, though S4 still moves on by 16.
                c.V0 = ps.ReadU16(c.A1 - 11u); // lhu $v0, -11($a1)
                if (c.V0 == 0u)
                {
                    ps.WriteU32(c.A2, c.V0); // sw $v0, 0($a2)
                }
                else
                {
                    ps.WriteU32(c.A2, c.V0); // sw $v0, 0($a2)
                    // With bit 128 of the flags set, the flag word keeps the nonzero flags but no
                    // box is written. The attacker scan later reacts to such a word without any
                    // overlap test.
                    c.V0 &= 128u;
                    if (c.V0 == 0u)
                    {
                        // Box x starts as the signed +2 value and is stored at once, then
                        // overwritten after the signed offset at +16 is applied. The offset is
                        // subtracted when +20 is nonzero and added when it is zero. Example: +2 =
                        // 100 and +16 = 10 give 90 with +20 nonzero and 110 with +20 zero.
                        c.V1 = (uint)(short)ps.ReadU16(c.A1 - 69u); // lh $v1, -69($a1)
                        ps.WriteU32(c.S4, c.V1); // sw $v1, 0($s4)
                        c.V0 = ps.ReadU16(c.A1 - 51u); // lhu $v0, -51($a1)
                        if (c.V0 != 0u)
                        {
                            c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55u); // lh $v0, -55($a1)
                            c.V0 = c.V1 - c.V0;
                        }
                        else
                        {
                            c.V0 = (uint)(short)ps.ReadU16(c.A1 - 55u); // lh $v0, -55($a1)
                            c.V0 = c.V0 + c.V1;
                        }
                        ps.WriteU32(c.S4, c.V0); // sw $v0, 0($s4)
                        // Box y is the signed +6 plus the signed +18. It is kept in S3 until the
                        // range checks below have passed.
                        c.A0 = (uint)(short)ps.ReadU16(c.A1 - 65u); // lh $a0, -65($a1)
                        c.V1 = (uint)(short)ps.ReadU16(c.A1 - 53u); // lh $v1, -53($a1)
                        // Adding 32 and comparing unsigned against 321 accepts x from -32 to 288
                        // in one test. x = -40 wraps to a huge unsigned value and fails. x = 288
                        // gives 320 and passes, while x = 289 gives 321 and fails.
                        c.V0 = ps.ReadU32(c.S4); // lw $v0, 0($s4)
                        c.V0 += 32u; // addiu $v0, $v0, 32
                        c.V0 = (uint)(c.V0 < 321u ? 1 : 0); // sltiu $v0, $v0, 321
                        if (c.V0 == 0u)
                        {
                            c.S3 = c.A0 + c.V1; // addu $s3, $a0, $v1
                        }
                        else
                        {
                            c.S3 = c.A0 + c.V1; // addu $s3, $a0, $v1
                            // Same single-compare range test for y: y+32 must be below 289, so y
                            // from -32 to 256 is accepted.
                            c.V0 = c.S3 + 32u; // addiu $v0, $s3, 32
                            c.V0 = (uint)(c.V0 < 289u ? 1 : 0); // sltiu $v0, $v0, 289
                            if (c.V0 != 0u)
                            {
                                // Both bytes at +70 and +71 must be nonzero for a box to be
                                // stored. V1 keeps the +70 byte for the store at StoreHitbox.
                                c.V1 = ps.ReadU8(c.A1 - 1u); // lbu $v1, -1($a1)
                                if (c.V1 != 0u)
                                {
                                    c.V0 = ps.ReadU8(c.A1); // lbu $v0, 0($a1)
                                    if (c.V0 != 0u)
                                        goto StoreHitbox;
                                }
                            }
                        }
                        // A record that fails the x range, the y range or either extent check has
                        // its flag word forced to zero. The attacker scan's mask test then skips
                        // it, even though its +60 flags were nonzero. The x word already written
                        // into its box is left in place.
                        ps.WriteU32(c.A2, 0u); // sw $zero, 0($a2)
                        goto SkipHitbox;
                    // The box is four 32-bit words: x (already written), the +70 byte, y, and the
                    // +71 byte. S4 advances by 4 after each word, 16 in total. That is why this
                    // path jumps to NextHitbox and skips the extra 16 that SkipHitbox adds.
                    StoreHitbox:
                        c.S4 += 4u; // addiu $s4, $s4, 4
                        ps.WriteU32(c.S4, c.V1); // sw $v1, 0($s4)
                        c.S4 += 4u; // addiu $s4, $s4, 4
                        ps.WriteU32(c.S4, c.S3); // sw $s3, 0($s4)
                        c.V0 = ps.ReadU8(c.A1); // lbu $v0, 0($a1)
                        c.S4 += 4u; // addiu $s4, $s4, 4
                        ps.WriteU32(c.S4, c.V0); // sw $v0, 0($s4)
                        c.S4 += 4u; // addiu $s4, $s4, 4
                        goto NextHitbox;
                    }
                }
            SkipHitbox:
                c.S4 += 16u; // addiu $s4, $s4, 16
            NextHitbox:
                c.A2 += 4u; // addiu $a2, $a2, 4
                c.A1 += 188u; // addiu $a1, $a1, 188
                // The loop counter is reloaded from SP+40 each time instead of staying in A3. A1
                // advances by 188 in step with it, and A2 moves to the next flag word.
                c.A3 = ps.ReadU32(c.SP + 40u); // lw $a3, 40($sp)
                c.V0 = 2147942400u;
                c.V0 += 22296u; // addiu $v0, $v0, 22296
                c.A3 += 188u; // addiu $a3, $a3, 188
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0); // sltu $v0, $a3, $v0
                if (c.V0 == 0u)
                    break;
                ps.WriteU32(c.SP + 40u, c.A3); // sw $a3, 40($sp)
            }
            ps.WriteU32(c.SP + 40u, c.A3); // sw $a3, 40($sp)
        }
        // The second table starts at 2147942400+25304, and NextEntity stops before
        // 2148007936-16168; that span of 24064 bytes holds 128 records of 188 bytes. S7 is the
        // record plus 62, so S7-2 is +60, S7+8 is +70, S7+9 is +71, S7-10 is +52, S7+2 is +64,
        // S7+4 is +66, S7+6 is +68, S7+10 is +72 and S7+30 is +92.
        c.A3 = 2147942400u;
        c.A3 += 25304u; // addiu $a3, $a3, 25304
        c.V0 = 1u; // ori $v0, $zero, 1
        if (c.V0 == 0u)
        {
            ps.WriteU32(c.SP + 40u, c.A3); // sw $a3, 40($sp)
        }
        else
        {
            ps.WriteU32(c.SP + 40u, c.A3); // sw $a3, 40($sp)
            c.S7 = c.A3 + 62u; // addiu $s7, $a3, 62
            while (true)
            {
                Interrupts.Poll(c, m);
                // S5 holds the record's +60 flags for the rest of this iteration. A record takes
                // part only when these flags and both extent bytes at +70 and +71 are nonzero;
                // otherwise control goes straight to NextEntityAdvance.
                c.S5 = ps.ReadU16(c.S7 - 2u); // lhu $s5, -2($s7)
                if (c.S5 != 0u)
                {
                    c.V0 = ps.ReadU8(c.S7 + 8u); // lbu $v0, 8($s7)
                    if (c.V0 != 0u)
                    {
                        c.V0 = ps.ReadU8(c.S7 + 9u); // lbu $v0, 9($s7)
                        if (c.V0 != 0u)
                        {
                            // Bit 256 of the 32-bit flags at +52 excludes the record completely,
                            // including its cooldown tick. The final ring loop of the kill path
                            // sets this bit on every linked record it visits, so killed records
                            // drop out from then on.
                            c.V0 = ps.ReadU32(c.S7 - 10u); // lw $v0, -10($s7)
                            c.V0 &= 256u;
                            if (c.V0 != 0u)
                            {
                                c.S0 = 0u; // addu $s0, $zero, $zero
                            }
                            else
                            {
                                c.S0 = 0u; // addu $s0, $zero, $zero
                                // Ticks the eleven per-slot cooldown bytes at +109 through +119 of
                                // the current record. Each nonzero byte loses one and zero bytes
                                // stay zero; for example, 3 becomes 2. S0 runs from 0 to 10, and
                                // the test (S0 & 65535) < 11 ends the loop after the eleventh
                                // byte. Attackers pick their byte with their own +58 value.
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.A3 = ps.ReadU32(c.SP + 40u); // lw $a3, 40($sp)
                                    c.V0 = c.S0 & 65535u;
                                    c.V1 = c.A3 + c.V0; // addu $v1, $a3, $v0
                                    c.V0 = ps.ReadU8(c.V1 + 109u); // lbu $v0, 109($v1)
                                    if (c.V0 == 0u)
                                    {
                                        c.S0 += 1u; // addiu $s0, $s0, 1
                                    }
                                    else
                                    {
                                        c.S0 += 1u; // addiu $s0, $s0, 1
                                        c.V0 = ps.ReadU8(c.V1 + 109u); // lbu $v0, 109($v1)
                                        c.V0 -= 1u; // addiu $v0, $v0, -1
                                        ps.WriteU8(c.V1 + 109u, (byte)c.V0); // sb $v0, 109($v1)
                                    }
                                    c.V0 = c.S0 & 65535u;
                                    c.V0 = (uint)(c.V0 < 11u ? 1 : 0); // sltiu $v0, $v0, 11
                                } while (c.V0 != 0u);
                                // x is built as in the first pass: +2 minus +16 when +20 is
                                // nonzero, else plus +16. S6 holds +2 until the code at AddOffsetX
                                // or the subtraction finishes the sum and StoreCenterX copies it
                                // back into S6.
                                c.V0 = ps.ReadU16(c.S7 - 42u); // lhu $v0, -42($s7)
                                c.S6 = ps.ReadU16(c.S7 - 60u); // lhu $s6, -60($s7)
                                if (c.V0 == 0u)
                                    goto AddOffsetX;
                                c.V0 = ps.ReadU16(c.S7 - 46u); // lhu $v0, -46($s7)
                                c.V0 = c.S6 - c.V0; // subu $v0, $s6, $v0
                                goto StoreCenterX;
                            // Reached from the attacker scan when an attacker's flag word has bit
                            // 128 and its cooldown byte for this record is zero. It stores 255 in
                            // the result byte and the attacker's +106 & 127 as this record's +68,
                            // with no box overlap test.
                            RecordIgnoredHit:
                                Interrupts.Poll(c, m);
                                c.V0 = ps.ReadU16(c.FP + 106u); // lhu $v0, 106($fp)
                                ps.WriteU8(c.SP + 48u, (byte)c.A3); // sb $a3, 48($sp)
                                c.V0 &= 127u; // andi $v0, $v0, 127
                                ps.WriteU16(c.S7 + 6u, (ushort)c.V0); // sh $v0, 6($s7)
                                goto AfterAttackerScan;
                            AddOffsetX:
                                c.V0 = ps.ReadU16(c.S7 - 46u); // lhu $v0, -46($s7)
                                c.V0 = c.S6 + c.V0; // addu $v0, $s6, $v0
                            StoreCenterX:
                                c.S6 = c.V0; // addu $s6, $v0, $zero
                                // The range test here uses 31 and a 16-bit mask: (x+31) & 65535 <
                                // 319 accepts x from -31 to 287. Example: x = -31 gives 0 and
                                // passes, x = 288 gives 319 and fails. Failing either axis goes to
                                // the next record without scanning attackers.
                                c.V0 = c.S6 + 31u; // addiu $v0, $s6, 31
                                c.V0 &= 65535u;
                                c.A0 = ps.ReadU16(c.S7 - 56u); // lhu $a0, -56($s7)
                                c.V1 = ps.ReadU16(c.S7 - 44u); // lhu $v1, -44($s7)
                                c.V0 = (uint)(c.V0 < 319u ? 1 : 0); // sltiu $v0, $v0, 319
                                // y is +6 plus +18. The value truncated to 16 bits in SP+16 is
                                // what every y overlap test below reads.
                                c.A0 = c.A0 + c.V1; // addu $a0, $a0, $v1
                                if (c.V0 == 0u)
                                {
                                    ps.WriteU16(c.SP + 16u, (ushort)c.A0); // sh $a0, 16($sp)
                                    goto NextEntityAdvance;
                                }
                                ps.WriteU16(c.SP + 16u, (ushort)c.A0); // sh $a0, 16($sp)
                                // (y+31) & 65535 < 287 accepts y from -31 to 255.
                                c.V0 = c.A0 + 31u; // addiu $v0, $a0, 31
                                c.V0 &= 65535u;
                                c.V0 = (uint)(c.V0 < 287u ? 1 : 0); // sltiu $v0, $v0, 287
                                if (c.V0 == 0u)
                                {
                                    // S2 keeps bits 1 to 5 of the +60 flags. An attacker is
                                    // considered only when its flag word shares one of these bits.
                                    // A record whose mask is zero skips the whole attacker scan
                                    // and can then be hit only through record 0 below.
                                    c.S2 = c.S5 & 62u; // andi $s2, $s5, 62
                                    goto NextEntityAdvance;
                                }
                                c.S2 = c.S5 & 62u; // andi $s2, $s5, 62
                                // The result byte is cleared before the scan and stays zero unless
                                // a hit path writes 255 into it.
                                ps.WriteU8(c.SP + 48u, (byte)0); // sb $zero, 48($sp)
                                // The extents used on this side are one less than the stored
                                // bytes: S3 = +71 - 1 for y and SP+32 = +70 - 1 for x. Adding the
                                // attacker's full extent gives a reach of extent sum minus one, so
                                // a hit needs the centre difference to be strictly below the sum
                                // of the two extents.
                                c.V0 = ps.ReadU8(c.S7 + 9u); // lbu $v0, 9($s7)
                                c.V1 = ps.ReadU8(c.S7 + 8u); // lbu $v1, 8($s7)
                                c.S3 = c.V0 - 1u; // addiu $s3, $v0, -1
                                c.V1 -= 1u; // addiu $v1, $v1, -1
                                if (c.S2 == 0u)
                                {
                                    ps.WriteU32(c.SP + 32u, c.V1); // sw $v1, 32($sp)
                                }
                                else
                                {
                                    ps.WriteU32(c.SP + 32u, c.V1); // sw $v1, 32($sp)
                                    // The scan starts at flag word 1, box 1 (528482304+208 =
                                    // 192+16) and first-table record 1 (13460 = 13272+188); record
                                    // 0 is tested separately afterwards. FP stops at
                                    // 2147942400+22296, so 47 attackers are tried in table order
                                    // and the first hit ends the scan. S1 = FP+72 makes S1-14 the
                                    // attacker's +58, S1-20 its +52, S1+34 its +106 and S1+112 its
                                    // +184.
                                    c.A2 = 528482304u;
                                    c.A2 |= 4u; // ori $a2, $a2, 4
                                    c.S4 = 528482304u;
                                    c.FP = 2147942400u;
                                    c.FP += 13460u; // addiu $fp, $fp, 13460
                                    c.V0 = 1u; // ori $v0, $zero, 1
                                    if (c.V0 == 0u)
                                    {
                                        c.S4 |= 208; // ori $s4, $s4, 208
                                    }
                                    else
                                    {
                                        c.S4 |= 208; // ori $s4, $s4, 208
                                        c.S1 = c.FP + 72u; // addiu $s1, $fp, 72
                                        while (true)
                                        {
                                            Interrupts.Poll(c, m);
                                            // The attacker's flag word must share a bit with the
                                            // mask in S2. Flag words that the first pass zeroed
                                            // never match.
                                            c.V1 = ps.ReadU32(c.A2); // lw $v1, 0($a2)
                                            c.V0 = c.S2 & 65535u;
                                            c.V0 &= c.V1; // and $v0, $v0, $v1
                                            if (c.V0 != 0u)
                                            {
                                                // The cooldown byte for this attacker is the current
                                                // record's byte at +109 plus the attacker's +58
                                                // value. While it is nonzero the attacker is skipped
                                                // for this record.
                                                c.V0 = ps.ReadU16(c.S1 - 14u); // lhu $v0, -14($s1)
                                                c.A3 = ps.ReadU32(c.SP + 40u); // lw $a3, 40($sp)
                                                c.V0 = c.A3 + c.V0; // addu $v0, $a3, $v0
                                                c.V0 = ps.ReadU8(c.V0 + 109u); // lbu $v0, 109($v0)
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = c.V1 & 128u; // andi $v0, $v1, 128
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 & 128u; // andi $v0, $v1, 128
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A3 = 255u; // addiu $a3, $zero, 255
                                                        goto RecordIgnoredHit;
                                                    }
                                                    c.A3 = 255u; // addiu $a3, $zero, 255
                                                    // x overlap test. V1 is the reach: attacker x extent
                                                    // plus own x extent minus one. V0 is attacker x
                                                    // minus own x plus the reach, cut to 16 bits by the
                                                    // round trip through SP+24. A difference outside the
                                                    // reach wraps to a large unsigned value, so V0 <=
                                                    // 2*reach holds exactly when -reach <= difference <=
                                                    // reach. Example: with reach 10, a difference of 5
                                                    // gives 15 <= 20, a hit; a difference of -12 gives
                                                    // 65534, a miss.
                                                    c.V0 = ps.ReadU16(c.S4); // lhu $v0, 0($s4)
                                                    c.S4 += 4u; // addiu $s4, $s4, 4
                                                    c.V1 = ps.ReadU32(c.S4); // lw $v1, 0($s4)
                                                    c.A3 = ps.ReadU32(c.SP + 32u); // lw $a3, 32($sp)
                                                    c.V1 = c.A3 + c.V1; // addu $v1, $a3, $v1
                                                    c.V0 = c.V0 - c.S6; // subu $v0, $v0, $s6
                                                    c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                                                    ps.WriteU16(c.SP + 24u, (ushort)c.V0); // sh $v0, 24($sp)
                                                    c.V0 = ps.ReadU16(c.SP + 24u); // lhu $v0, 24($sp)
                                                    c.V1 = c.V1 << 1; // sll $v1, $v1, 1
                                                    c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0); // sltu $v0, $v1, $v0
                                                    // A miss on x leaves S4 pointing at the attacker's y
                                                    // word. The 4 added here plus the 8 added at the
                                                    // exit below bring it to the next box.
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.S4 += 4u; // addiu $s4, $s4, 4
                                                    }
                                                    else
                                                    {
                                                        c.S4 += 4u; // addiu $s4, $s4, 4
                                                        // y overlap test of the same form: attacker y,
                                                        // attacker y extent plus S3, compared against the
                                                        // own y in SP+16.
                                                        c.V0 = ps.ReadU16(c.S4); // lhu $v0, 0($s4)
                                                        c.S4 += 4u; // addiu $s4, $s4, 4
                                                        c.V1 = ps.ReadU32(c.S4); // lw $v1, 0($s4)
                                                        c.A3 = ps.ReadU16(c.SP + 16u); // lhu $a3, 16($sp)
                                                        c.V1 = c.S3 + c.V1; // addu $v1, $s3, $v1
                                                        c.V0 = c.V0 - c.A3; // subu $v0, $v0, $a3
                                                        c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                                                        ps.WriteU16(c.SP + 24u, (ushort)c.V0); // sh $v0, 24($sp)
                                                        c.V0 = ps.ReadU16(c.SP + 24u); // lhu $v0, 24($sp)
                                                        c.V1 = c.V1 << 1; // sll $v1, $v1, 1
                                                        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0); // sltu $v0, $v1, $v0
                                                        // A hit on both axes leaves S4 one box past the hit
                                                        // attacker, 16 bytes beyond its x word. The
                                                        // averaging code in ApplyHit steps back 16 to read
                                                        // that box.
                                                        if (c.V0 != 0u)
                                                        {
                                                            c.S4 += 4u; // addiu $s4, $s4, 4
                                                        }
                                                        else
                                                        {
                                                            c.S4 += 4u; // addiu $s4, $s4, 4
                                                            // A0 takes the attacker's +106. When both the
                                                            // attacker's +52 and the target's +52 have bit
                                                            // 1048576, the hit is still stored as a result, but
                                                            // none of the attacker updates below run.
                                                            c.A0 = ps.ReadU16(c.S1 + 34u); // lhu $a0, 34($s1)
                                                            c.V0 = ps.ReadU32(c.S1 - 20u); // lw $v0, -20($s1)
                                                            c.V1 = ps.ReadU32(c.S7 - 10u); // lw $v1, -10($s7)
                                                            c.V0 &= c.V1; // and $v0, $v0, $v1
                                                            c.V1 = 1048576u;
                                                            c.V0 &= c.V1; // and $v0, $v0, $v1
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.S0 = c.A0 & 127u; // andi $s0, $a0, 127
                                                            }
                                                            else
                                                            {
                                                                c.S0 = c.A0 & 127u; // andi $s0, $a0, 127
                                                                // The attacker records the hit: its +184 gets the
                                                                // current record pointer, and its +72 byte becomes 3
                                                                // when S5 bit 8 is set, otherwise 1.
                                                                c.A3 = ps.ReadU32(c.SP + 40u); // lw $a3, 40($sp)
                                                                c.V0 = c.S5 & 8u; // andi $v0, $s5, 8
                                                                if (c.V0 == 0u)
                                                                {
                                                                    ps.WriteU32(c.S1 + 112u, c.A3); // sw $a3, 112($s1)
                                                                }
                                                                else
                                                                {
                                                                    ps.WriteU32(c.S1 + 112u, c.A3); // sw $a3, 112($s1)
                                                                    c.A3 = 3u; // addiu $a3, $zero, 3
                                                                    ps.WriteU8(c.S1, (byte)c.A3); // sb $a3, 0($s1)
                                                                    goto AfterHitTypeSet;
                                                                }
                                                                c.V0 = 1u;
                                                                ps.WriteU8(c.S1, (byte)c.V0);
                                                            // S0 is the hit kind, attacker +106 & 127. Kind 3
                                                            // against a record whose +52 has bit 32768, or kind
                                                            // 4 against one whose +52 has bit 16384, calls the
                                                            // routine whose address is read from
                                                            // 2147745792-14372 with A0 = 1553. The attacker's
                                                            // +72 byte is then set to 2.
                                                            AfterHitTypeSet:
                                                                c.V0 = c.S0 & 65535u;
                                                                c.A3 = 3u; // addiu $a3, $zero, 3
                                                                if (c.V0 != c.A3)
                                                                {
                                                                    c.V1 = c.S0 & 65535u;
                                                                }
                                                                else
                                                                {
                                                                    c.V1 = c.S0 & 65535u;
                                                                    c.V0 = ps.ReadU32(c.S7 - 10u); // lw $v0, -10($s7)
                                                                    c.V0 &= 32768u; // andi $v0, $v0, 32768
                                                                    if (c.V0 == 0u)
                                                                    {
                                                                        c.V0 = 4u; // ori $v0, $zero, 4
                                                                        goto CompareDamageKind;
                                                                    }
                                                                    c.V0 = 4u; // ori $v0, $zero, 4
                                                                    c.V0 = 2147745792u;
                                                                    c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                                    c.A0 = 1553u;
                                                                    c.RA = 2149152640u;
                                                                    Dispatcher.Call(c, m, c.V0);
                                                                    c.V0 = 2u;
                                                                    ps.WriteU8(c.S1, (byte)c.V0);
                                                                    c.V1 = c.S0 & 65535u;
                                                                }
                                                                c.V0 = 4u; // ori $v0, $zero, 4
                                                            CompareDamageKind:
                                                                if (c.V1 != c.V0)
                                                                {
                                                                    c.A3 = 255u; // addiu $a3, $zero, 255
                                                                    goto StoreHitResult;
                                                                }
                                                                c.A3 = 255u; // addiu $a3, $zero, 255
                                                                c.V0 = ps.ReadU32(c.S7 - 10u); // lw $v0, -10($s7)
                                                                c.V0 &= 16384u; // andi $v0, $v0, 16384
                                                                if (c.V0 == 0u)
                                                                    goto StoreHitResult;
                                                                c.V0 = 2147745792u;
                                                                c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                                c.A0 = 1553u;
                                                                c.RA = 2149152704u;
                                                                Dispatcher.Call(c, m, c.V0);
                                                                c.V0 = 2u;
                                                                ps.WriteU8(c.S1, (byte)c.V0);
                                                            }
                                                            c.A3 = 255u; // addiu $a3, $zero, 255
                                                        // Stores the kind as the record's +68 and 255 as the
                                                        // result. Leaving the scan here means later
                                                        // attackers are not tested against this record in
                                                        // this pass.
                                                        StoreHitResult:
                                                            ps.WriteU16(c.S7 + 6u, (ushort)c.S0);
                                                            ps.WriteU8(c.SP + 48u, (byte)c.A3); // sb $a3, 48($sp)
                                                            goto AfterAttackerScan;
                                                        }
                                                        // Miss on y: S4 already points at the next box, so
                                                        // only the flag word index moves on.
                                                        c.A2 += 4u;
                                                        goto NextAttacker;
                                                    }
                                                    c.A2 += 4u;
                                                    c.S4 += 8u;
                                                    goto NextAttacker;
                                                }
                                            }
                                            // Attackers rejected by the mask test or by an active
                                            // cooldown advance both the flag word and the box by
                                            // one slot.
                                            c.A2 += 4u;
                                            c.S4 += 16u;
                                        NextAttacker:
                                            c.FP += 188u;
                                            c.V0 = 2147942400u;
                                            c.V0 += 22296u; // addiu $v0, $v0, 22296
                                            c.V0 = (uint)(c.FP < c.V0 ? 1 : 0); // sltu $v0, $fp, $v0
                                            if (c.V0 == 0u)
                                                break;
                                            c.S1 += 188u; // addiu $s1, $s1, 188
                                        }
                                        // The scan ran out without a hit, and the result byte is
                                        // still zero.
                                        c.S1 += 188u; // addiu $s1, $s1, 188
                                    }
                                }
                            // Records with bit 0 of +60 set are also tested against first-table
                            // record 0 (at 2147942400+13272, flag word 0, box 0 at 528482304+192).
                            // A hit already found by the scan skips this test and goes straight to
                            // ApplyHit. Records without the bit go directly to the result check.
                            AfterAttackerScan:
                                c.V0 = c.S5 & 1u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = ps.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0u)
                                    {
                                        c.A2 = 528482304u;
                                        goto ApplyHit;
                                    }
                                    c.A2 = 528482304u;
                                    c.FP = 2147942400u;
                                    c.FP += 13272u;
                                    // The cooldown byte for record 0 is picked by record 0's +58,
                                    // read at 2147942400+13330 = 13272+58.
                                    c.V0 = 2147942400u;
                                    c.V0 = ps.ReadU16(c.V0 + 13330u);
                                    c.A3 = ps.ReadU32(c.SP + 40u); // lw $a3, 40($sp)
                                    c.S4 = 528482304u;
                                    c.V0 = c.A3 + c.V0;
                                    c.V0 = ps.ReadU8(c.V0 + 109u);
                                    if (c.V0 != 0u)
                                    {
                                        c.S4 |= 192u;
                                    }
                                    else
                                    {
                                        c.S4 |= 192u;
                                        // Record 0 takes part only if bit 0 of its flag word is
                                        // set. The overlap tests read box 0 directly, at 192 and
                                        // 196 for x and at 200 and 204 for y. After the y test S4
                                        // is 528482304+208, so the later step back by 16 lands on
                                        // box 0.
                                        c.V0 = ps.ReadU32(c.A2);
                                        c.V0 &= 1u;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = ps.ReadU16(c.S4);
                                            c.S4 = 528482304u;
                                            c.V1 = 528482304u;
                                            c.V1 = ps.ReadU32(c.V1 + 196u);
                                            c.A3 = ps.ReadU32(c.SP + 32u); // lw $a3, 32($sp)
                                            c.V1 = c.A3 + c.V1;
                                            c.V0 = c.V0 - c.S6;
                                            c.V0 = c.V0 + c.V1;
                                            ps.WriteU16(c.SP + 24u, (ushort)c.V0);
                                            c.V0 = ps.ReadU16(c.SP + 24u);
                                            c.V1 = c.V1 << 1;
                                            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                            if (c.V0 != 0u)
                                            {
                                                c.S4 |= 200u;
                                            }
                                            else
                                            {
                                                c.S4 |= 200u;
                                                c.V0 = ps.ReadU16(c.S4);
                                                c.S4 = 528482304u;
                                                c.V1 = 528482304u;
                                                c.V1 = ps.ReadU32(c.V1 + 204u);
                                                c.A3 = ps.ReadU16(c.SP + 16u); // lhu $a3, 16($sp)
                                                c.V1 = c.S3 + c.V1;
                                                c.V0 = c.V0 - c.A3;
                                                c.V0 = c.V0 + c.V1;
                                                ps.WriteU16(c.SP + 24u, (ushort)c.V0);
                                                c.V0 = ps.ReadU16(c.SP + 24u);
                                                c.V1 = c.V1 << 1;
                                                c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
                                                if (c.V0 != 0u)
                                                {
                                                    c.S4 |= 208u;
                                                }
                                                else
                                                {
                                                    c.S4 |= 208u;
                                                    // When the record's signed +64 is nonzero and record
                                                    // 0's signed +62 (at 13334) is below it, record 0
                                                    // takes over several values. Its +184 gets the
                                                    // current record pointer, and its +72 becomes 3 or 1
                                                    // depending on S5 bit 8. The record's +66 and +64
                                                    // are copied into record 0's +68 and +62.
                                                    c.V1 = (uint)(short)ps.ReadU16(c.S7 + 2u);
                                                    if (c.V1 != 0u)
                                                    {
                                                        c.V0 = 2147942400u;
                                                        c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13334u);
                                                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = c.S5 & 8u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = c.S5 & 8u;
                                                            c.A3 = ps.ReadU32(c.SP + 40u); // lw $a3, 40($sp)
                                                            c.At = 2147942400u;
                                                            ps.WriteU32(c.At + 13456u, c.A3);
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.A3 = 3u;
                                                            }
                                                            else
                                                            {
                                                                c.A3 = 3u;
                                                                c.At = 2147942400u;
                                                                ps.WriteU8(c.At + 13344u, (byte)c.A3);
                                                                goto AfterPlayerHitType;
                                                            }
                                                            c.V0 = 1u;
                                                            c.At = 2147942400u;
                                                            ps.WriteU8(c.At + 13344u, (byte)c.V0);
                                                        AfterPlayerHitType:
                                                            c.V0 = ps.ReadU16(c.S7 + 4u);
                                                            ps.WriteU16(c.FP + 68u, (ushort)c.V0);
                                                            c.V0 = ps.ReadU16(c.S7 + 2u);
                                                            ps.WriteU16(c.FP + 62u, (ushort)c.V0);
                                                        }
                                                    }
                                                    // Any overlap with record 0 counts as a hit, whether
                                                    // or not that copy happened. The result becomes 255,
                                                    // the record's +72 byte becomes 128, and its +68
                                                    // gets record 0's +106 & 127.
                                                    c.A3 = 255u;
                                                    ps.WriteU8(c.SP + 48u, (byte)c.A3); // sb $a3, 48($sp)
                                                    c.V1 = ps.ReadU16(c.FP + 106u); // lhu $v1, 106($fp)
                                                    c.V0 = 128u;
                                                    ps.WriteU8(c.S7 + 10u, (byte)c.V0);
                                                    c.V1 &= 127u; // andi $v1, $v1, 127
                                                    ps.WriteU16(c.S7 + 6u, (ushort)c.V1); // sh $v1, 6($s7)
                                                }
                                            }
                                        }
                                    }
                                }
                                // No hit from either test, so the code moves on to the next
                                // second-table record.
                                c.V0 = ps.ReadU8(c.SP + 48u);
                                if (c.V0 == 0u)
                                    goto NextEntityAdvance;
                            // ApplyHit picks the target. If the 32-bit pointer at +92 is nonzero,
                            // the hit's +68 and +72 values are copied into that record and it
                            // becomes S3; otherwise the current record is the target. A2 is reset
                            // to 528482304 when coming from the scan.
                            ApplyHit:
                                c.A0 = ps.ReadU32(c.S7 + 30u);
                                if (c.A0 == 0u)
                                {
                                    c.S3 = c.A0;
                                }
                                else
                                {
                                    c.S3 = c.A0;
                                    c.V0 = ps.ReadU16(c.S7 + 6u);
                                    ps.WriteU16(c.S3 + 68u, (ushort)c.V0);
                                    c.V0 = ps.ReadU8(c.S7 + 10u);
                                    ps.WriteU8(c.S3 + 72u, (byte)c.V0);
                                    goto HaveTarget;
                                }
                                c.S3 = ps.ReadU32(c.SP + 40u);
                            // A target with bit 256 in +52 takes no further effect. This is the
                            // same bit that excludes records from the pass.
                            HaveTarget:
                                c.V0 = ps.ReadU32(c.S3 + 52u);
                                c.V0 &= 256u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = ps.ReadU8(c.SP + 48u);
                                    if (c.V0 != 0u)
                                    {
                                        // The kind (attacker +106 & 127) is kept in SP+24; the
                                        // drop code in the kill path compares this slot with 5.
                                        // Kind 2, or kind 6 when S5 bit 32 is set, spawns an
                                        // effect record.
                                        c.V0 = ps.ReadU16(c.FP + 106u);
                                        c.V0 &= 127u;
                                        ps.WriteU16(c.SP + 24u, (ushort)c.V0);
                                        c.V1 = ps.ReadU16(c.SP + 24u);
                                        c.V0 = 2u;
                                        if (c.V1 == c.V0)
                                        {
                                            c.V0 = 6u;
                                        }
                                        else
                                        {
                                            c.V0 = 6u;
                                            if (c.V1 != c.V0)
                                            {
                                                c.V0 = c.S5 & 32u;
                                                goto AfterHitEffect;
                                            }
                                            c.V0 = c.S5 & 32u;
                                            if (c.V0 == 0u)
                                                goto AfterHitEffect;
                                        }
                                        // Allocation range: A0 = 2148007936-22184 and A1 =
                                        // A0+6016, which ends exactly at the second table's end
                                        // bound. That covers the last 32 second-table records,
                                        // since 18048/188 = 96 and 6016/188 = 32. A zero return
                                        // means no free slot, and the effect is skipped.
                                        c.A0 = 2148007936u;
                                        c.A0 -= 22184u;
                                        c.A1 = c.A0 + 6016u; // addiu $a1, $a0, 6016
                                        c.RA = 2149153292u;
                                        AllocEntity_dre(c, m);
                                        c.S1 = c.V0; // addu $s1, $v0, $zero
                                        if (c.S1 == 0u)
                                        {
                                            c.A0 = 7u; // ori $a0, $zero, 7
                                        }
                                        else
                                        {
                                            // CreateEntityFromEntity_dre gets type 7, the current
                                            // record as source (SP+40) and the new slot.
                                            c.A0 = 7u; // ori $a0, $zero, 7
                                            c.A1 = ps.ReadU32(c.SP + 40u); // lw $a1, 40($sp)
                                            c.A2 = c.S1; // addu $a2, $s1, $zero
                                            c.RA = 2149153316u;
                                            CreateEntityFromEntity_dre(c, m);
                                        }
                                    // Marks the target's table entry in a bit array. The 16-bit
                                    // value at 2149056512+2472+2*(target +58), minus one, picks
                                    // byte n >> 3 of the array at 2147745792-16516 and bit n & 7.
                                    // Example: a value of 10 gives n = 9, so byte 1 is ORed with
                                    // 2. A value of zero marks nothing. Adding 65535 leaves the
                                    // low three bits equal to those of value-1, so A1 can be taken
                                    // before the 16-bit mask.
                                    AfterHitEffect:
                                        c.V0 = ps.ReadU16(c.S3 + 58u); // lhu $v0, 58($s3)
                                        c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                                        c.At = 2149056512u;
                                        c.At = c.At + c.V0; // addu $at, $at, $v0
                                        c.S5 = ps.ReadU16(c.At + 2472u); // lhu $s5, 2472($at)
                                        if (c.S5 == 0u)
                                        {
                                            c.V0 = 65535u; // ori $v0, $zero, 65535
                                        }
                                        else
                                        {
                                            c.V0 = 65535u; // ori $v0, $zero, 65535
                                            c.V0 = c.S5 + c.V0; // addu $v0, $s5, $v0
                                            c.A1 = c.V0 & 7u; // andi $a1, $v0, 7
                                            c.A0 = 1u; // ori $a0, $zero, 1
                                            c.V0 = c.V0 & 65535u;
                                            c.V0 = c.V0 >> 3; // srl $v0, $v0, 3
                                            c.At = 2147745792u;
                                            c.At = c.At + c.V0; // addu $at, $at, $v0
                                            c.V1 = ps.ReadU8(c.At - 16516u); // lbu $v1, -16516($at)
                                            c.A0 = c.A0 << ((int)c.A1 & 31); // sllv $a0, $a0, $a1
                                            c.V1 |= c.A0; // or $v1, $v1, $a0
                                            c.At = 2147745792u;
                                            c.At = c.At + c.V0; // addu $at, $at, $v0
                                            ps.WriteU8(c.At - 16516u, (byte)c.V1); // sb $v1, -16516($at)
                                        }
                                        // Runs when bit 2 of the byte at 2148073472+31091 is set
                                        // and the target's +52 lacks bit 16777216. A pending word
                                        // at 2148073472+29712 is first passed to the routine read
                                        // from 2147745792-14412, together with the word at +29716,
                                        // and then cleared. BottomCornerText_dre then gets the
                                        // first word of the target's table entry. Bit 16777216 is
                                        // set on the target, so later hits skip all of this.
                                        c.V0 = 2148073472u;
                                        c.V0 = ps.ReadU8(c.V0 + 31091u); // lbu $v0, 31091($v0)
                                        c.V0 &= 2u; // andi $v0, $v0, 2
                                        if (c.V0 == 0u)
                                        {
                                            c.S1 = 16777216u; // lui $s1, 256
                                        }
                                        else
                                        {
                                            c.S1 = 16777216u; // lui $s1, 256
                                            c.V0 = ps.ReadU32(c.S3 + 52u); // lw $v0, 52($s3)
                                            c.V0 &= c.S1; // and $v0, $v0, $s1
                                            if (c.V0 == 0u)
                                            {
                                                c.S0 = 2148073472u;
                                                c.S0 += 29712u; // addiu $s0, $s0, 29712
                                                c.V0 = ps.ReadU32(c.S0); // lw $v0, 0($s0)
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 2148073472u;
                                                    c.A0 = ps.ReadU32(c.A0 + 29716u); // lw $a0, 29716($a0)
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ps.ReadU32(c.V0 - 14412u); // lw $v0, -14412($v0)
                                                    c.RA = 2149153500u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    ps.WriteU32(c.S0, 0u); // sw $zero, 0($s0)
                                                }
                                                c.V1 = ps.ReadU16(c.S3 + 58u); // lhu $v1, 58($s3)
                                                // The table entry address is ((+58 << 2) + +58) << 3
                                                // = 40 * (+58), added to the pointer read from
                                                // 2147745792-14328. Example: +58 = 3 gives offset
                                                // 120.
                                                c.V0 = c.V1 << 2; // sll $v0, $v1, 2
                                                c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                                                c.V1 = 2147745792u;
                                                c.V1 = ps.ReadU32(c.V1 - 14328u); // lw $v1, -14328($v1)
                                                c.V0 = c.V0 << 3; // sll $v0, $v0, 3
                                                c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                                                c.A0 = ps.ReadU32(c.V0); // lw $a0, 0($v0)
                                                c.A1 = 0u; // addu $a1, $zero, $zero
                                                c.RA = 2149153548u;
                                                BottomCornerText_dre(c, m);
                                                c.V0 = ps.ReadU32(c.S3 + 52u); // lw $v0, 52($s3)
                                                c.V0 |= c.S1; // or $v0, $v0, $s1
                                                ps.WriteU32(c.S3 + 52u, c.V0); // sw $v0, 52($s3)
                                            }
                                        }
                                        c.V0 = ps.ReadU16(c.S7 - 2u);
                                        c.V0 &= 8u;
                                        if (c.V0 == 0u)
                                        {
                                            // The result byte is reset to zero before damage is
                                            // decoded. Decoding may store 9 or a table byte there,
                                            // and the ring loops copy whatever it holds into +73.
                                            ps.WriteU8(c.SP + 48u, (byte)0); // sb $zero, 48($sp)
                                        }
                                        else
                                        {
                                            ps.WriteU8(c.SP + 48u, (byte)0); // sb $zero, 48($sp)
                                            // If the record's +60 has bit 8 and the attacker's +60
                                            // has bit 4, the target is killed at once without any
                                            // damage arithmetic.
                                            c.V0 = ps.ReadU16(c.FP + 60u);
                                            c.V0 &= 4u;
                                            if (c.V0 != 0u)
                                                goto KillEntity;
                                        }
                                        // A target whose signed +62 is already zero goes to
                                        // KillEntity. An attacker whose signed +64 is zero leaves
                                        // the damage at zero and goes to LoadDamage.
                                        c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62u);
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = (uint)(short)ps.ReadU16(c.FP + 64u);
                                            if (c.V0 == 0u)
                                            {
                                                c.S5 = 0u;
                                            }
                                            else
                                            {
                                                c.S5 = 0u;
                                                c.V0 = ps.ReadU16(c.FP + 60u);
                                                c.V0 &= 128u;
                                                // Unless the attacker's +60 has bit 128, the hit
                                                // point moves to the midpoint between the attacker's
                                                // box and the record's own centre, reading the box
                                                // 16 back from S4. Each sum is sign-extended from 16
                                                // bits, and adding the sign bit before the shift
                                                // makes the halving round towards zero. Example: 100
                                                // and 120 give 110; a sum of -5 gives -2. Only the
                                                // low 16 bits of S6 are used later.
                                                if (c.V0 == 0u)
                                                {
                                                    c.S4 -= 16u;
                                                    c.V0 = ps.ReadU16(c.S4);
                                                    c.S4 += 8u;
                                                    c.A3 = ps.ReadU16(c.SP + 16u);
                                                    c.V0 = c.S6 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V0 = ps.ReadU16(c.S4);
                                                    c.S6 = c.V1 >> 1;
                                                    c.V0 = c.A3 + c.V0;
                                                    c.V0 = c.V0 << 16;
                                                    c.V1 = (uint)((int)c.V0 >> 16);
                                                    c.V0 = c.V0 >> 31;
                                                    c.V1 = c.V1 + c.V0;
                                                    c.V1 = c.V1 >> 1;
                                                    ps.WriteU16(c.SP + 16u, (ushort)c.V1);
                                                }
                                                // Node list head: the word at 2148073472+29688 times
                                                // 52 ((v*3*4 + v)*4), plus 2148007936+28652.
                                                // Example: an index of 2 gives the base plus 104.
                                                // The loop follows the word at +0 of each node until
                                                // it reads zero.
                                                c.V0 = 2148073472u;
                                                c.V0 = ps.ReadU32(c.V0 + 29688u); // lw $v0, 29688($v0)
                                                c.V1 = c.V0 << 1; // sll $v1, $v0, 1
                                                c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
                                                c.V1 = c.V1 << 2; // sll $v1, $v1, 2
                                                c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
                                                c.V1 = c.V1 << 2; // sll $v1, $v1, 2
                                                c.V0 = 2148007936u;
                                                c.V0 += 28652u; // addiu $v0, $v0, 28652
                                                c.S0 = c.V1 + c.V0; // addu $s0, $v1, $v0
                                                if (c.S0 != 0u)
                                                {
                                                    do
                                                    {
                                                        Interrupts.Poll(c, m);
                                                        // Only a node whose +50 is 8 is taken. It is filled
                                                        // and set to state 2, and break ends the search, so
                                                        // each hit claims at most one node.
                                                        c.V1 = ps.ReadU16(c.S0 + 50u);
                                                        c.V0 = 8u;
                                                        if (c.V1 != c.V0)
                                                        {
                                                            c.V0 = 409u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 409u;
                                                            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                                            c.RA = 2149153804u;
                                                            // x jitter: (Random_dre & 7) - 13 added to the hit x
                                                            // gives a point from x-13 to x-6. The node's words
                                                            // at +8 and +32 get point-3, and those at +20 and
                                                            // +44 get point+29, a span of 32. Example: x = 100
                                                            // with random 5 gives 92, so 89 and 121. +14 is set
                                                            // to 409 before the call.
                                                            Random_dre(c, m);
                                                            c.V0 &= 7u;
                                                            c.V0 -= 13u;
                                                            c.V0 = c.S6 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 += 29u;
                                                            ps.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                                            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                                            c.RA = 2149153844u;
                                                            // y jitter works the same way with -10: point-3 goes
                                                            // to +10 and +22, point+29 to +34 and +46. The
                                                            // counter byte at +19 starts at 0 for the animation
                                                            // loop at the end.
                                                            Random_dre(c, m);
                                                            c.V0 &= 7u;
                                                            c.A3 = ps.ReadU16(c.SP + 16u);
                                                            c.V0 -= 10u;
                                                            ps.WriteU8(c.S0 + 19u, (byte)0);
                                                            c.V0 = c.A3 + c.V0;
                                                            c.V1 = c.V0 - 3u;
                                                            c.V0 += 29u;
                                                            ps.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                                            ps.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                                            ps.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                                            // +38 becomes one more than the larger of the
                                                            // attacker's +36 and the record's +36 (S7-26).
                                                            // Example: 5 and 7 give 8.
                                                            c.V1 = ps.ReadU16(c.FP + 36u);
                                                            c.V0 = ps.ReadU16(c.S7 - 26u);
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                                                            if (c.V0 != 0u)
                                                            {
                                                                c.V0 = ps.ReadU16(c.FP + 36u);
                                                                c.V0 += 1u;
                                                            }
                                                            else
                                                            {
                                                                c.V0 = ps.ReadU16(c.S7 - 26u);
                                                                c.V0 += 1u;
                                                            }
                                                            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                                            c.V0 = 2u;
                                                            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                                            break;
                                                        }
                                                        c.S0 = ps.ReadU32(c.S0); // lw $s0, 0($s0)
                                                    } while (c.S0 != 0u);
                                                }
                                                // No damage is computed when the attacker's +64 is
                                                // zero or when the target's +62 is exactly 32767;
                                                // both cases leave S5 = 0.
                                                c.V0 = (uint)(short)ps.ReadU16(c.FP + 64u);
                                                if (c.V0 == 0u)
                                                {
                                                    c.A3 = 32767u; // ori $a3, $zero, 32767
                                                }
                                                else
                                                {
                                                    c.A3 = 32767u; // ori $a3, $zero, 32767
                                                    c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62u);
                                                    if (c.V0 == c.A3)
                                                    {
                                                        c.S5 = 0u;
                                                        goto LoadDamage;
                                                    }
                                                    c.S5 = 0u;
                                                    // Damage comes from the routine whose address is
                                                    // read from 2147745792-14296, called with the
                                                    // current record in A0 and the attacker in A1; its
                                                    // V0 becomes S5. An attacker whose +60 equals
                                                    // exactly 4 forces the damage back to zero.
                                                    c.A0 = ps.ReadU32(c.SP + 40u);
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ps.ReadU32(c.V0 - 14296u);
                                                    c.A1 = c.FP;
                                                    c.RA = 2149154024u;
                                                    Dispatcher.Call(c, m, c.V0);
                                                    c.S5 = c.V0;
                                                    c.V1 = ps.ReadU16(c.FP + 60u);
                                                    c.V0 = 4u;
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S5 = 0u;
                                                    }
                                                    // A record carrying the damage value is set up when
                                                    // three things hold: bit 2 of the byte at
                                                    // 2148073472+31087 is set, the target's +52 lacks
                                                    // bit 67108864, and the damage is nonzero. It comes
                                                    // from a second 32-slot range starting at
                                                    // 2148007936-10152, which begins right where the
                                                    // first range ends.
                                                    c.V0 = 2148073472u;
                                                    c.V0 = ps.ReadU8(c.V0 + 31087u);
                                                    c.V0 &= 2u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V1 = 67108864u;
                                                        goto LoadDamage;
                                                    }
                                                    c.V1 = 67108864u;
                                                    c.V0 = ps.ReadU32(c.S3 + 52u);
                                                    c.V0 &= c.V1;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = c.S5 & 65535u;
                                                        goto LoadDamage;
                                                    }
                                                    c.V0 = c.S5 & 65535u;
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto CheckDamageFlags;
                                                    }
                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = 2148007936u;
                                                    c.A0 -= 10152u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149154116u;
                                                    AllocEntity_dre(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.V1 = c.S5 & 65535u;
                                                        goto CheckDamageFlags;
                                                    }
                                                    c.V1 = c.S5 & 65535u;
                                                    c.A0 = c.S1;
                                                    c.RA = 2149154136u;
                                                    // The new slot goes through DestroyEntity_dre before
                                                    // its fields are written: +38 = 4, +40 =
                                                    // 2149187584-31524, +2 = hit x, +6 = hit y from
                                                    // SP+16, and +48 = the damage.
                                                    DestroyEntity_dre(c, m);
                                                    c.V0 = 4u;
                                                    ps.WriteU16(c.S1 + 38u, (ushort)c.V0);
                                                    c.V0 = 2149187584u;
                                                    c.V0 -= 31524u;
                                                    ps.WriteU32(c.S1 + 40u, c.V0);
                                                    ps.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                    c.A3 = ps.ReadU16(c.SP + 16u);
                                                    ps.WriteU16(c.S1 + 48u, (ushort)c.S5);
                                                    ps.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                    goto LoadDamage;
                                                }
                                                c.S5 = 0u;
                                            }
                                        LoadDamage:
                                            c.V1 = c.S5 & 65535u;
                                        // Decodes S5. Exactly 49152 (bits 15 and 14 with no
                                        // amount) sets bit 32 of the target's +72 and zeroes the
                                        // damage. Any other value with bit 15 stores result 9 and
                                        // applies the amount through the bit-15 branch below.
                                        // Without bit 15, the attacker's +66 mask scan may set the
                                        // result.
                                        CheckDamageFlags:
                                            c.V0 = 49152u;
                                            if (c.V1 == c.V0)
                                            {
                                                c.V0 = c.S5 & 32768u;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 32768u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.A3 = 9u;
                                                }
                                                else
                                                {
                                                    c.A3 = 9u;
                                                    ps.WriteU8(c.SP + 48u, (byte)c.A3);
                                                    goto LoadDamageValue;
                                                }
                                                // Runs only when the attacker's +66 has a bit from
                                                // 64 upward; its full value is then matched against
                                                // ten 16-bit masks at 2149056512+3292. The first
                                                // index i with a common bit stores byte
                                                // 2149056512+3312+i as the result. V1 still holds i
                                                // because S0 is incremented only after it is copied.
                                                // Example: if mask 0 shares no bit and mask 1 does,
                                                // i = 1. No match leaves the result byte at 0.
                                                c.S2 = ps.ReadU16(c.FP + 66u);
                                                c.V0 = c.S2 & 65472u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.S0 = 0u;
                                                    goto LoadDamageValue;
                                                }
                                                c.S0 = 0u;
                                                c.A0 = 2149056512u;
                                                c.A0 += 3292u;
                                                c.V1 = c.S0 & 65535u;
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.V0 = c.V1 << 1;
                                                    c.V0 = c.V0 + c.A0;
                                                    c.V0 = ps.ReadU16(c.V0);
                                                    c.V0 = c.S2 & c.V0;
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.S0 += 1u;
                                                        goto StoreElementResult;
                                                    }
                                                    c.S0 += 1u;
                                                    c.V0 = c.S0 & 65535u;
                                                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                                                    if (c.V0 == 0u)
                                                        break;
                                                    c.V1 = c.S0 & 65535u;
                                                }
                                                c.V1 = c.S0 & 65535u;
                                                c.V0 = c.S5 & 65535u;
                                                goto CheckDamageValue;
                                            StoreElementResult:
                                                c.At = 2149056512u;
                                                c.At = c.At + c.V1;
                                                c.V1 = ps.ReadU8(c.At + 3312u);
                                                ps.WriteU8(c.SP + 48u, (byte)c.V1);
                                                goto LoadDamageValue;
                                            }
                                            c.V0 = ps.ReadU8(c.S3 + 72u);
                                            c.S5 = 0u;
                                            c.V0 |= 32u;
                                            ps.WriteU8(c.S3 + 72u, (byte)c.V0);
                                        LoadDamageValue:
                                            c.V0 = c.S5 & 65535u;
                                        // A zero amount from any path goes to NoDamage. Bit 15
                                        // then chooses between adding and subtracting the low 14
                                        // bits.
                                        CheckDamageValue:
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = c.S5 & 32768u;
                                                goto NoDamage;
                                            }
                                            // With bit 15 set, the low 14 bits are added to +62,
                                            // then capped at the 16-bit value at +4 of the
                                            // target's 40-byte table entry, using a signed
                                            // compare. Example: +62 = 90, amount 20 and a cap of
                                            // 100 store 100. Control then goes straight to
                                            // CheckHealth.
                                            c.V0 = c.S5 & 32768u;
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = c.S5 & 16383u;
                                            }
                                            else
                                            {
                                                c.V0 = c.S5 & 16383u;
                                                c.V1 = ps.ReadU16(c.S3 + 62u);
                                                c.A0 = ps.ReadU16(c.S3 + 58u);
                                                c.V1 = c.V1 + c.V0;
                                                c.V0 = c.A0 << 2;
                                                c.V0 = c.V0 + c.A0;
                                                c.V0 = c.V0 << 3;
                                                ps.WriteU16(c.S3 + 62u, (ushort)c.V1);
                                                c.A0 = 2147745792u;
                                                c.A0 = ps.ReadU32(c.A0 - 14328u);
                                                c.V1 = c.V1 << 16;
                                                c.V0 = c.V0 + c.A0;
                                                c.S2 = ps.ReadU16(c.V0 + 4u);
                                                c.V1 = (uint)((int)c.V1 >> 16);
                                                c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
                                                if (c.V1 == 0u)
                                                    goto CheckHealth;
                                                ps.WriteU16(c.S3 + 62u, (ushort)c.S2);
                                                goto CheckHealth;
                                            }
                                            // Otherwise the amount keeps its low 14 bits. Targets
                                            // whose +52 has bit 16 go through PlayHitSound, which
                                            // calls the routine read from 2147745792-14372. A0 is
                                            // 1797 when the word at 2147745792-13920 is nonzero,
                                            // else 1582 when the attacker's +106 has bit 128, else
                                            // 1656.
                                            c.V0 = ps.ReadU32(c.S3 + 52u);
                                            c.V0 &= 16u;
                                            if (c.V0 == 0u)
                                            {
                                                c.S5 &= 16383u;
                                            }
                                            else
                                            {
                                                c.S5 &= 16383u;
                                                c.V0 = 2147745792u;
                                                c.V0 = ps.ReadU32(c.V0 - 13920u);
                                                if (c.V0 == 0u)
                                                {
                                                    c.A0 = 1797u;
                                                }
                                                else
                                                {
                                                    c.A0 = 1797u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = ps.ReadU16(c.FP + 106u);
                                                c.V0 &= 128u;
                                                if (c.V0 == 0u)
                                                {
                                                    c.A0 = 1582u;
                                                }
                                                else
                                                {
                                                    c.A0 = 1582u;
                                                    c.V0 = 2147745792u;
                                                    c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                    goto PlayHitSound;
                                                }
                                                c.V0 = 2147745792u;
                                                c.V0 = ps.ReadU32(c.V0 - 14372u);
                                                c.A0 = 1656u;
                                            PlayHitSound:
                                                c.RA = 2149154536u;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                            // A target whose +62 is exactly 32766 loses nothing.
                                            // Otherwise the target's +72 byte gets bits set by
                                            // comparing the remaining +62 with the amount: below
                                            // twice the amount sets 3, below four times sets 2,
                                            // else 1. Then the amount is subtracted. Example:
                                            // amount 30 against 50 sets 3, against 100 sets 2,
                                            // against 200 sets 1.
                                            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 62u);
                                            c.V0 = 32766u;
                                            if (c.V1 == c.V0)
                                            {
                                                c.A0 = c.S5 & 65535u;
                                            }
                                            else
                                            {
                                                c.A0 = c.S5 & 65535u;
                                                c.V0 = c.A0 << 1;
                                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = ps.ReadU8(c.S3 + 72u);
                                                    c.V0 |= 3u;
                                                }
                                                else
                                                {
                                                    c.V0 = c.A0 << 2;
                                                    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.V0 = ps.ReadU8(c.S3 + 72u);
                                                        c.V0 |= 2u;
                                                    }
                                                    else
                                                    {
                                                        c.V0 = ps.ReadU8(c.S3 + 72u);
                                                        c.V0 |= 1u;
                                                    }
                                                }
                                                ps.WriteU8(c.S3 + 72u, (byte)c.V0);
                                                c.V0 = ps.ReadU16(c.S3 + 62u);
                                                c.V0 = c.V0 - c.S5;
                                                ps.WriteU16(c.S3 + 62u, (ushort)c.V0);
                                            }
                                            // When the attacker's +66 has bit 64 and the target's
                                            // +60 has bit 16, a type-13 record is created from the
                                            // first 32-slot range at the hit point. Its +48 is set
                                            // to 1 only when the record's signed +2 is below the
                                            // hit x, and its +36 is set to 192.
                                            c.V0 = ps.ReadU16(c.FP + 66u);
                                            c.V0 &= 64u;
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = ps.ReadU16(c.S3 + 60u);
                                                c.V0 &= 16u;
                                                if (c.V0 != 0u)
                                                {
                                                    c.A0 = 2148007936u;
                                                    c.A0 -= 22184u;
                                                    c.A1 = c.A0 + 6016u;
                                                    c.RA = 2149154696u;
                                                    AllocEntity_dre(c, m);
                                                    c.S1 = c.V0;
                                                    if (c.S1 == 0u)
                                                    {
                                                        c.A0 = 13u;
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 13u;
                                                        c.A1 = ps.ReadU32(c.SP + 40u);
                                                        c.A2 = c.S1;
                                                        c.RA = 2149154720u;
                                                        CreateEntityFromEntity_dre(c, m);
                                                        c.V0 = c.S6 << 16;
                                                        c.V1 = (uint)(short)ps.ReadU16(c.S7 - 60u);
                                                        c.V0 = (uint)((int)c.V0 >> 16);
                                                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                                        if (c.V1 == 0u)
                                                        {
                                                            c.V0 = 1u;
                                                        }
                                                        else
                                                        {
                                                            c.V0 = 1u;
                                                            ps.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                                        }
                                                        ps.WriteU16(c.S1 + 2u, (ushort)c.S6);
                                                        c.A3 = ps.ReadU16(c.SP + 16u);
                                                        c.V0 = 192u;
                                                        ps.WriteU16(c.S1 + 6u, (ushort)c.A3);
                                                        ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
                                                    }
                                                }
                                            }
                                        // CheckHealth: a signed +62 at zero or below goes to
                                        // KillEntity. Otherwise the cooldown ring below runs and
                                        // the pass moves on to the next record.
                                        CheckHealth:
                                            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 62u);
                                            if ((int)c.V0 <= 0)
                                            {
                                                c.S1 = c.S3; // addu $s1, $s3, $zero
                                            }
                                            else
                                            {
                                                // Walks the ring of records linked through +96,
                                                // starting at the target. Each member's slot byte
                                                // (+109 plus the attacker's +58) gets the attacker's
                                                // +73 byte; members at higher addresses than the
                                                // target get one more. The tick loop at the top of
                                                // the pass runs as the scan reaches each record, in
                                                // ascending address order.
                                                c.S1 = c.S3; // addu $s1, $s3, $zero
                                                c.A1 = ps.ReadU16(c.FP + 58u); // lhu $a1, 58($fp)
                                                c.A2 = 4194304u;
                                                c.V1 = c.S1 + c.A1; // addu $v1, $s1, $a1
                                                while (true)
                                                {
                                                    Interrupts.Poll(c, m);
                                                    c.A0 = ps.ReadU8(c.FP + 73u); // lbu $a0, 73($fp)
                                                    c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0); // sltu $v0, $s3, $s1
                                                    if (c.V0 == 0u)
                                                    {
                                                        ps.WriteU8(c.V1 + 109u, (byte)c.A0); // sb $a0, 109($v1)
                                                    }
                                                    else
                                                    {
                                                        ps.WriteU8(c.V1 + 109u, (byte)c.A0); // sb $a0, 109($v1)
                                                        c.V0 = c.A0 + 1u; // addiu $v0, $a0, 1
                                                        ps.WriteU8(c.V1 + 109u, (byte)c.V0); // sb $v0, 109($v1)
                                                    }
                                                    // Unless the current record's +52 has bit 4194304,
                                                    // each ring member takes the attacker's +88.
                                                    c.V0 = ps.ReadU32(c.S7 - 10u); // lw $v0, -10($s7)
                                                    c.V0 &= c.A2; // and $v0, $v0, $a2
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = ps.ReadU16(c.FP + 88u); // lhu $v0, 88($fp)
                                                        ps.WriteU16(c.S1 + 88u, (ushort)c.V0); // sh $v0, 88($s1)
                                                    }
                                                    // A member whose +106 is zero and whose +52 has its
                                                    // low four bits clear gets +106 from its own +22.
                                                    // Then all four low bits of +52 are set, and +73
                                                    // takes the result byte.
                                                    c.V0 = ps.ReadU16(c.S1 + 106u); // lhu $v0, 106($s1)
                                                    if (c.V0 == 0u)
                                                    {
                                                        c.V0 = ps.ReadU32(c.S1 + 52u); // lw $v0, 52($s1)
                                                        c.V0 &= 15u; // andi $v0, $v0, 15
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = ps.ReadU16(c.S1 + 22u); // lhu $v0, 22($s1)
                                                            ps.WriteU16(c.S1 + 106u, (ushort)c.V0); // sh $v0, 106($s1)
                                                        }
                                                    }
                                                    c.V0 = ps.ReadU32(c.S1 + 52u); // lw $v0, 52($s1)
                                                    c.A3 = ps.ReadU8(c.SP + 48u); // lbu $a3, 48($sp)
                                                    c.V0 |= 15u; // ori $v0, $v0, 15
                                                    ps.WriteU8(c.S1 + 73u, (byte)c.A3); // sb $a3, 73($s1)
                                                    ps.WriteU32(c.S1 + 52u, c.V0); // sw $v0, 52($s1)
                                                    // A null +96 link ends the walk through
                                                    // NextEntityAdvance, and coming back to the target
                                                    // breaks out. Both paths add 188 to S7 before
                                                    // NextEntity.
                                                    c.S1 = ps.ReadU32(c.S1 + 96u); // lw $s1, 96($s1)
                                                    if (c.S1 == 0u)
                                                        goto NextEntityAdvance;
                                                    if (c.S1 == c.S3)
                                                        break;
                                                    c.V1 = c.S1 + c.A1;
                                                }
                                                c.V1 = c.S1 + c.A1;
                                                c.S7 += 188u;
                                                goto NextEntity;
                                            }
                                        }
                                    // KillEntity calls PreventEntityFromRespawning_dre with the
                                    // target. S6 then becomes its 40-byte table entry, built as in
                                    // the text lookup.
                                    KillEntity:
                                        c.A0 = c.S3;
                                        c.RA = 2149154960u;
                                        PreventEntityFromRespawning_dre(c, m);
                                        c.V0 = ps.ReadU16(c.S3 + 58u); // lhu $v0, 58($s3)
                                        c.A0 = 2147745792u;
                                        c.A0 = ps.ReadU32(c.A0 - 14328u); // lw $a0, -14328($a0)
                                        c.V1 = c.V0 << 2; // sll $v1, $v0, 2
                                        c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
                                        c.V1 = c.V1 << 3; // sll $v1, $v1, 3
                                        c.V0 = ps.ReadU8(c.S3 + 72u); // lbu $v0, 72($s3)
                                        c.V0 = c.V0 & 128u;
                                        // If the target's +72 lacks bit 128, the routine read from
                                        // 2147745792-14264 is called with the entry's +24 in A0
                                        // and +22 in A1. The counter update below happens only
                                        // inside this branch.
                                        if (c.V0 != 0u)
                                        {
                                            c.S6 = c.V1 + c.A0; // addu $s6, $v1, $a0
                                        }
                                        else
                                        {
                                            c.S6 = c.V1 + c.A0; // addu $s6, $v1, $a0
                                            c.A0 = ps.ReadU16(c.S6 + 24u); // lhu $a0, 24($s6)
                                            c.A1 = ps.ReadU16(c.S6 + 22u); // lhu $a1, 22($s6)
                                            c.V0 = 2147745792u;
                                            c.V0 = ps.ReadU32(c.V0 - 14264u); // lw $v0, -14264($v0)
                                            c.RA = 2149155032u;
                                            Dispatcher.Call(c, m, c.V0);
                                            // With +52 bit 4096, the counter at 2148073472+31732
                                            // is incremented unless it is already above
                                            // 983040|16958 = 999998, compared signed, so it stops
                                            // at 999999.
                                            c.V0 = ps.ReadU32(c.S3 + 52u); // lw $v0, 52($s3)
                                            c.V0 &= 4096u; // andi $v0, $v0, 4096
                                            if (c.V0 == 0u)
                                            {
                                                c.V0 = 983040u; // lui $v0, 15
                                            }
                                            else
                                            {
                                                c.V0 = 983040u; // lui $v0, 15
                                                c.A0 = 2148073472u;
                                                c.A0 = c.A0 + 31732u; // addiu $a0, $a0, 31732
                                                c.V1 = ps.ReadU32(c.A0); // lw $v1, 0($a0)
                                                c.V0 |= 16958u; // ori $v0, $v0, 16958
                                                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); // slt $v0, $v0, $v1
                                                if (c.V0 != 0u)
                                                {
                                                    c.V0 = c.V1 + 1u; // addiu $v0, $v1, 1
                                                }
                                                else
                                                {
                                                    c.V0 = c.V1 + 1u; // addiu $v0, $v1, 1
                                                    ps.WriteU32(c.A0, c.V0); // sw $v0, 0($a0)
                                                }
                                            }
                                        }
                                        // Bits 1024 and 2048 of the target's +52 allow a drop
                                        // roll. S0 is the low byte of rand(), and (bits >> 10),
                                        // from 1 to 3, selects the byte at 2149056512+3272 passed
                                        // to the routine read from 2147745792-14216. A drop
                                        // happens when S0 is below that routine's return, compared
                                        // signed. Example: a roll of 40 against a return of 64
                                        // drops.
                                        c.V0 = ps.ReadU16(c.S3 + 52u); // lhu $v0, 52($s3)
                                        c.S0 = c.V0 & 3072u;
                                        if (c.S0 == 0u)
                                        {
                                            c.S1 = c.S3; // addu $s1, $s3, $zero
                                        }
                                        else
                                        {
                                            c.S1 = c.S3; // addu $s1, $s3, $zero
                                            c.RA = 2149155112u;
                                            SoTN_main.rand(c, m);
                                            c.V1 = c.S0 >> 10;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V1;
                                            c.A0 = ps.ReadU8(c.At + 3272u);
                                            c.V1 = 2147745792u;
                                            c.V1 = ps.ReadU32(c.V1 - 14216u); // lw $v1, -14216($v1)
                                            c.S0 = c.V0 & 255u;
                                            c.RA = 2149155148u;
                                            Dispatcher.Call(c, m, c.V1);
                                            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0); // slt $s0, $s0, $v0
                                            if (c.S0 == 0u)
                                            {
                                                c.S1 = c.S3; // addu $s1, $s3, $zero
                                            }
                                            else
                                            {
                                                c.S1 = c.S3; // addu $s1, $s3, $zero
                                                c.A0 = 2148007936u;
                                                c.A0 -= 22184u;
                                                c.A1 = c.A0 + 6016u; // addiu $a1, $a0, 6016
                                                c.RA = 2149155176u;
                                                AllocEntity_dre(c, m);
                                                c.S1 = c.V0; // addu $s1, $v0, $zero
                                                if (c.S1 == 0u)
                                                {
                                                    c.S5 = 0u; // addu $s5, $zero, $zero
                                                }
                                                else
                                                {
                                                    c.S5 = 0u; // addu $s5, $zero, $zero
                                                    // When SP+24 holds 5, the drop id comes from pairs
                                                    // at 2149056512+3388. r = rand() & 4095, and the
                                                    // walk skips 4 bytes per pair while the pair's first
                                                    // halfword is below r, then takes the second
                                                    // halfword. Example: thresholds 100 then 300 with r
                                                    // = 250 select the second pair's value. The walk
                                                    // stops only at a threshold that is not below r.
                                                    c.V1 = ps.ReadU16(c.SP + 24u); // lhu $v1, 24($sp)
                                                    c.V0 = 5u; // ori $v0, $zero, 5
                                                    if (c.V1 == c.V0)
                                                    {
                                                        c.S0 = 2149056512u;
                                                        c.S0 += 3388u; // addiu $s0, $s0, 3388
                                                        c.RA = 2149155220u;
                                                        SoTN_main.rand(c, m);
                                                        c.V1 = c.V0 & 4095u; // andi $v1, $v0, 4095
                                                        while (true)
                                                        {
                                                            Interrupts.Poll(c, m);
                                                            c.V0 = ps.ReadU16(c.S0); // lhu $v0, 0($s0)
                                                            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0); // sltu $v0, $v0, $v1
                                                            if (c.V0 == 0u)
                                                            {
                                                                c.S0 += 2u; // addiu $s0, $s0, 2
                                                                break;
                                                            }
                                                            c.S0 += 2u; // addiu $s0, $s0, 2
                                                            c.S0 += 2u; // addiu $s0, $s0, 2
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Otherwise the routine read from 2147745792-14212
                                                        // gets the table entry, and its result picks the id.
                                                        // Bit 64 takes entry +26 with S5 from the table at
                                                        // 2149056512+2472; the exception is 371, which
                                                        // becomes 362 while the word at 2147745792-16928 is
                                                        // zero and then skips that S5 lookup. Bit 32 takes
                                                        // entry +28. Otherwise the result itself indexes the
                                                        // 16-bit table at 2149056512+3324.
                                                        c.V0 = 2147745792u;
                                                        c.V0 = ps.ReadU32(c.V0 - 14212u); // lw $v0, -14212($v0)
                                                        c.A0 = c.S6; // addu $a0, $s6, $zero
                                                        c.RA = 2149155272u;
                                                        Dispatcher.Call(c, m, c.V0);
                                                        c.V1 = c.V0; // addu $v1, $v0, $zero
                                                        c.V0 = c.V1 & 64u; // andi $v0, $v1, 64
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.S2 = c.V1; // addu $s2, $v1, $zero
                                                        }
                                                        else
                                                        {
                                                            c.S2 = c.V1; // addu $s2, $v1, $zero
                                                            c.S2 = ps.ReadU16(c.S6 + 26u); // lhu $s2, 26($s6)
                                                            c.V0 = 371u; // ori $v0, $zero, 371
                                                            c.V1 = c.S2 & 65535u;
                                                            if (c.V1 == c.V0)
                                                            {
                                                                c.V0 = 2147745792u;
                                                                c.V0 = ps.ReadU32(c.V0 - 16928u); // lw $v0, -16928($v0)
                                                                if (c.V0 == 0u)
                                                                {
                                                                    c.S2 = 362u; // ori $s2, $zero, 362
                                                                    goto LoadDropId;
                                                                }
                                                            }
                                                            c.V0 = ps.ReadU16(c.S3 + 58u); // lhu $v0, 58($s3)
                                                            c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                                                            c.At = 2149056512u;
                                                            c.At = c.At + c.V0; // addu $at, $at, $v0
                                                            c.S5 = ps.ReadU16(c.At + 2472u); // lhu $s5, 2472($at)
                                                            c.V0 = c.S2 & 65535u;
                                                            goto CheckDropId;
                                                        }
                                                        c.V0 = c.V1 & 32u;
                                                        if (c.V0 == 0u)
                                                        {
                                                            c.V0 = c.S2 & 65535u;
                                                            goto LookupDrop;
                                                        }
                                                        c.V0 = c.S2 & 65535u;
                                                        c.S2 = ps.ReadU16(c.S6 + 28u);
                                                        c.V0 = c.S2 & 65535u;
                                                        goto CheckDropId;
                                                    }
                                                    // In the weighted case S0 now points at the second
                                                    // halfword of the chosen pair.
                                                    c.S2 = ps.ReadU16(c.S0); // lhu $s2, 0($s0)
                                                    c.V0 = c.S2 & 65535u;
                                                    goto CheckDropId;
                                                LookupDrop:
                                                    c.V0 = c.V0 << 1;
                                                    c.At = 2149056512u;
                                                    c.At = c.At + c.V0;
                                                    c.S2 = ps.ReadU16(c.At + 3324u);
                                                LoadDropId:
                                                    c.V0 = c.S2 & 65535u;
                                                // Ids below 128 create type 3; larger ids create
                                                // type 10 with 128 subtracted. Example: 130 becomes
                                                // type 10 with id 2.
                                                CheckDropId:
                                                    c.V0 = (uint)(c.V0 < 128u ? 1 : 0); // sltiu $v0, $v0, 128
                                                    if (c.V0 != 0u)
                                                    {
                                                        c.A0 = 3u; // ori $a0, $zero, 3
                                                    }
                                                    else
                                                    {
                                                        c.A0 = 3u; // ori $a0, $zero, 3
                                                        c.S2 = c.S2 - 128u; // addiu $s2, $s2, -128
                                                        c.A0 = 10u; // ori $a0, $zero, 10
                                                    }
                                                    // The drop record is created from the current
                                                    // record. Its +148 gets S5, its +48 the id, and its
                                                    // +12 the word 4294705152|32768.
                                                    c.A1 = ps.ReadU32(c.SP + 40u); // lw $a1, 40($sp)
                                                    c.A2 = c.S1; // addu $a2, $s1, $zero
                                                    c.RA = 2149155460u;
                                                    CreateEntityFromEntity_dre(c, m);
                                                    c.V1 = 4294705152u;
                                                    c.V1 = c.V1 | 32768u; // ori $v1, $v1, 32768
                                                    c.V0 = c.S5 & 65535u;
                                                    ps.WriteU32(c.S1 + 148u, c.V0); // sw $v0, 148($s1)
                                                    ps.WriteU16(c.S1 + 48u, (ushort)c.S2); // sh $s2, 48($s1)
                                                    ps.WriteU32(c.S1 + 12u, c.V1); // sw $v1, 12($s1)
                                                }
                                                c.S1 = c.S3; // addu $s1, $s3, $zero
                                            }
                                        }
                                        // Final ring walk over the target's ring. Each member's
                                        // +52 gets bits 1048576|49408 set and bit 536870912
                                        // cleared by the mask 3758030848|65535. 49408 includes bit
                                        // 256, which keeps the member out of later passes and out
                                        // of ApplyHit. +106 is refilled from +22 when zero, the
                                        // low four bits of +52 are set, and +73 takes the result
                                        // byte.
                                        c.A1 = 1048576u;
                                        c.A1 = c.A1 | 49408u; // ori $a1, $a1, 49408
                                        c.A0 = 3758030848u;
                                        c.A0 = c.A0 | 65535u; // ori $a0, $a0, 65535
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V0 = ps.ReadU32(c.S1 + 52u); // lw $v0, 52($s1)
                                            c.V1 = ps.ReadU16(c.S1 + 106u); // lhu $v1, 106($s1)
                                            c.V0 |= c.A1; // or $v0, $v0, $a1
                                            c.V0 &= c.A0; // and $v0, $v0, $a0
                                            if (c.V1 != 0u)
                                            {
                                                ps.WriteU32(c.S1 + 52u, c.V0); // sw $v0, 52($s1)
                                            }
                                            else
                                            {
                                                ps.WriteU32(c.S1 + 52u, c.V0); // sw $v0, 52($s1)
                                                c.V0 = ps.ReadU16(c.S1 + 22u); // lhu $v0, 22($s1)
                                                ps.WriteU16(c.S1 + 106u, (ushort)c.V0); // sh $v0, 106($s1)
                                            }
                                            c.V0 = ps.ReadU32(c.S1 + 52u); // lw $v0, 52($s1)
                                            c.A3 = ps.ReadU8(c.SP + 48u); // lbu $a3, 48($sp)
                                            c.V0 |= 15u; // ori $v0, $v0, 15
                                            ps.WriteU8(c.S1 + 73u, (byte)c.A3); // sb $a3, 73($s1)
                                            ps.WriteU32(c.S1 + 52u, c.V0); // sw $v0, 52($s1)
                                            c.S1 = ps.ReadU32(c.S1 + 96u); // lw $s1, 96($s1)
                                            if (c.S1 == 0u)
                                                goto NextEntityAdvance;
                                        } while (c.S1 != c.S3);
                                        // Closing the ring advances S7 here and jumps to
                                        // NextEntity. A null link goes through NextEntityAdvance
                                        // instead, which advances S7 itself.
                                        c.S7 = c.S7 + 188u; // addiu $s7, $s7, 188
                                        goto NextEntity;
                                    // NoDamage: a target whose +72 low nibble is zero gets bit 16
                                    // set there. A target whose +52 has bit 16 also makes the 1553
                                    // call when the attacker's +64 is nonzero.
                                    NoDamage:
                                        c.V1 = ps.ReadU8(c.S3 + 72u); // lbu $v1, 72($s3)
                                        c.V0 = c.V1 & 15u; // andi $v0, $v1, 15
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = c.V1 | 16u; // ori $v0, $v1, 16
                                        }
                                        else
                                        {
                                            c.V0 = c.V1 | 16u; // ori $v0, $v1, 16
                                            ps.WriteU8(c.S3 + 72u, (byte)c.V0); // sb $v0, 72($s3)
                                        }
                                        c.V0 = ps.ReadU32(c.S3 + 52u); // lw $v0, 52($s3)
                                        c.V0 &= 16u; // andi $v0, $v0, 16
                                        if (c.V0 == 0u)
                                        {
                                            c.S1 = c.S3; // addu $s1, $s3, $zero
                                        }
                                        else
                                        {
                                            c.S1 = c.S3; // addu $s1, $s3, $zero
                                            c.V0 = (uint)(short)ps.ReadU16(c.FP + 64u);
                                            if (c.V0 != 0u)
                                            {
                                                c.V0 = 2147745792u;
                                                c.V0 = ps.ReadU32(c.V0 - 14372u); // lw $v0, -14372($v0)
                                                c.A0 = 1553u; // ori $a0, $zero, 1553
                                                c.RA = 2149155672u;
                                                Dispatcher.Call(c, m, c.V0);
                                            }
                                        }
                                        // Cooldown ring as in CheckHealth, without the other
                                        // member updates. When the current record's +62 is 32767,
                                        // only members whose +62 is also 32767 get the slot byte.
                                        // Members above the target again get one extra.
                                        c.A1 = ps.ReadU16(c.FP + 58u); // lhu $a1, 58($fp)
                                        do
                                        {
                                            Interrupts.Poll(c, m);
                                            c.V1 = (uint)(short)ps.ReadU16(c.S7); // lh $v1, 0($s7)
                                            c.A3 = 32767u; // ori $a3, $zero, 32767
                                            if (c.V1 == c.A3)
                                            {
                                                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 62u); // lh $v0, 62($s1)
                                                if (c.V0 != c.V1)
                                                    goto NextLinkedEntity;
                                            }
                                            c.V1 = c.S1 + c.A1; // addu $v1, $s1, $a1
                                            c.A0 = ps.ReadU8(c.FP + 73u); // lbu $a0, 73($fp)
                                            c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0); // sltu $v0, $s3, $s1
                                            if (c.V0 == 0u)
                                            {
                                                ps.WriteU8(c.V1 + 109u, (byte)c.A0); // sb $a0, 109($v1)
                                            }
                                            else
                                            {
                                                ps.WriteU8(c.V1 + 109u, (byte)c.A0); // sb $a0, 109($v1)
                                                c.V0 = c.A0 + 1u; // addiu $v0, $a0, 1
                                                ps.WriteU8(c.V1 + 109u, (byte)c.V0); // sb $v0, 109($v1)
                                            }
                                        NextLinkedEntity:
                                            c.S1 = ps.ReadU32(c.S1 + 96u); // lw $s1, 96($s1)
                                        } while (c.S1 != 0u && c.S1 != c.S3);
                                    }
                                }
                            }
                        }
                    }
                }
            // NextEntityAdvance moves S7 by 188. NextEntity moves the SP+40 pointer by 188 and
            // ends the pass once it reaches 2148007936-16168.
            NextEntityAdvance:
                c.S7 += 188u;
            NextEntity:
                c.A3 = ps.ReadU32(c.SP + 40u); // lw $a3, 40($sp)
                c.V0 = 2148007936u;
                c.V0 -= 16168u;
                c.A3 = c.A3 + 188u; // addiu $a3, $a3, 188
                c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0); // sltu $v0, $a3, $v0
                if (c.V0 == 0u)
                    break;
                ps.WriteU32(c.SP + 40u, c.A3); // sw $a3, 40($sp)
            }
            ps.WriteU32(c.SP + 40u, c.A3); // sw $a3, 40($sp)
        }
        // After both passes, the node list from the same head advances one frame. Every node whose
        // +50 is not 8 uses its counter at +19 to read one byte from the table at 2149056512+3276
        // and one from the table at +3284.
        c.V0 = 2148073472u;
        c.V0 = ps.ReadU32(c.V0 + 29688u); // lw $v0, 29688($v0)
        c.V1 = c.V0 << 1; // sll $v1, $v0, 1
        c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
        c.V1 = c.V1 << 2; // sll $v1, $v1, 2
        c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
        c.V1 = c.V1 << 2; // sll $v1, $v1, 2
        c.V0 = 2148007936u;
        c.V0 += 28652u; // addiu $v0, $v0, 28652
        c.S0 = c.V1 + c.V0; // addu $s0, $v1, $v0
        if (c.S0 == 0u)
        {
            c.A1 = 8u; // ori $a1, $zero, 8
        }
        else
        {
            c.A1 = 8u; // ori $a1, $zero, 8
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S0 + 50u); // lhu $v0, 50($s0)
                if (c.V0 != c.A1)
                {
                    // The first byte u goes to +12 and +36, with u+32 at +24 and +48. The second
                    // byte v goes to +13 and +25, with v+32 at +37 and +49. Example: u = 64 writes
                    // 64 and 96.
                    c.A3 = ps.ReadU8(c.S0 + 19u); // lbu $a3, 19($s0)
                    ps.WriteU8(c.SP + 48u, (byte)c.A3); // sb $a3, 48($sp)
                    c.A0 = ps.ReadU8(c.SP + 48u); // lbu $a0, 48($sp)
                    c.At = 2149056512u;
                    c.At += c.A0; // addu $at, $at, $a0
                    c.V0 = ps.ReadU8(c.At + 3276u); // lbu $v0, 3276($at)
                    c.V1 = c.V0 + 32u; // addiu $v1, $v0, 32
                    ps.WriteU8(c.S0 + 36u, (byte)c.V0); // sb $v0, 36($s0)
                    ps.WriteU8(c.S0 + 12u, (byte)c.V0); // sb $v0, 12($s0)
                    ps.WriteU8(c.S0 + 48u, (byte)c.V1); // sb $v1, 48($s0)
                    ps.WriteU8(c.S0 + 24u, (byte)c.V1); // sb $v1, 24($s0)
                    c.At = 2149056512u;
                    c.At += c.A0; // addu $at, $at, $a0
                    c.V0 = ps.ReadU8(c.At + 3284u); // lbu $v0, 3284($at)
                    // The counter then grows by one. At 7 the node's +50 becomes 8, which hides it
                    // from this loop and makes it available to the node search in ApplyHit;
                    // otherwise the new count is stored. A node started at 0 therefore shows
                    // counters 0 to 6.
                    c.A3 = c.A3 + 1u; // addiu $a3, $a3, 1
                    ps.WriteU8(c.SP + 48u, (byte)c.A3); // sb $a3, 48($sp)
                    c.V1 = c.V0 + 32u; // addiu $v1, $v0, 32
                    ps.WriteU8(c.S0 + 25u, (byte)c.V0); // sb $v0, 25($s0)
                    ps.WriteU8(c.S0 + 13u, (byte)c.V0); // sb $v0, 13($s0)
                    ps.WriteU8(c.S0 + 49u, (byte)c.V1); // sb $v1, 49($s0)
                    ps.WriteU8(c.S0 + 37u, (byte)c.V1); // sb $v1, 37($s0)
                    c.V0 = ps.ReadU8(c.SP + 48u); // lbu $v0, 48($sp)
                    c.V0 = (uint)(c.V0 < 7u ? 1 : 0); // sltiu $v0, $v0, 7
                    if (c.V0 == 0u)
                    {
                        ps.WriteU16(c.S0 + 50u, (ushort)c.A1); // sh $a1, 50($s0)
                    }
                    else
                    {
                        c.A3 = ps.ReadU8(c.SP + 48u); // lbu $a3, 48($sp)
                        ps.WriteU8(c.S0 + 19u, (byte)c.A3); // sb $a3, 19($s0)
                    }
                }
                c.S0 = ps.ReadU32(c.S0); // lw $s0, 0($s0)
            } while (c.S0 != 0u);
        }
        // Restores every saved register from its frame slot and pops the 96 bytes.
        c.RA = ps.ReadU32(c.SP + 92u); // lw $ra, 92($sp)
        c.FP = ps.ReadU32(c.SP + 88u); // lw $fp, 88($sp)
        c.S7 = ps.ReadU32(c.SP + 84u); // lw $s7, 84($sp)
        c.S6 = ps.ReadU32(c.SP + 80u); // lw $s6, 80($sp)
        c.S5 = ps.ReadU32(c.SP + 76u); // lw $s5, 76($sp)
        c.S4 = ps.ReadU32(c.SP + 72u); // lw $s4, 72($sp)
        c.S3 = ps.ReadU32(c.SP + 68u); // lw $s3, 68($sp)
        c.S2 = ps.ReadU32(c.SP + 64u); // lw $s2, 64($sp)
        c.S1 = ps.ReadU32(c.SP + 60u); // lw $s1, 60($sp)
        c.S0 = ps.ReadU32(c.SP + 56u); // lw $s0, 56($sp)
        c.SP += 96u; // addiu $sp, $sp, 96
    }
}
