/*
 * Draws one character from a byte string into a pixel buffer and moves a shared 16-bit cursor past
 * it. The first byte, or byte pair, of the string in A0 becomes a 16-bit code. A routine reached
 * through a pointer in memory is called with that code and returns a glyph of 16 rows by 6 bytes.
 * The glyph is shifted left until its first column is used, its rightmost used column sets the
 * advance, and its rows are copied to A2 plus the cursor at A1 plus row times the stride in A3. V0
 * returns the string pointer past the consumed bytes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno4
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO4_BlitChar(CpuContext c, IMemory m)
        {
            // A 48-byte frame holds S0 to S5 and RA. The arguments are moved into S1 (string
            // pointer), S2 (cursor address), S4 (destination base) and S5 (row stride) because the
            // A registers are not preserved across the glyph call below.
            PSMemory __ps = ((PSMemory)m);
            c.SP -= 48u;
            __ps.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            __ps.WriteU32(c.SP + 24U, c.S2);
            c.S2 = c.A1;
            __ps.WriteU32(c.SP + 32U, c.S4);
            c.S4 = c.A2;
            __ps.WriteU32(c.SP + 40U, c.RA);
            __ps.WriteU32(c.SP + 36U, c.S5);
            __ps.WriteU32(c.SP + 28U, c.S3);
            __ps.WriteU32(c.SP + 16U, c.S0);
            // lbu?        $a0,0x0($s1)
            c.A0 = __ps.ReadU8(c.S1);
            // addiu       $s1,$s1,0x1
            c.S1 = c.S1 + 1U;
            // move        $s3,$zero
            c.S3 = 0U;
            // addiu       $v0,$a0,-0x61
            c.V0 = c.A0 - 97U;
            // sltiu       $v0,$v0,0x1a
            c.V0 = c.V0 < 26U ? 1U : 0U;
            // beq         $v0,$zero,0x9e1a0664
            if (c.V0 == 0U)
            {
                // move        $s5,$a3
                c.S5 = c.A3;
            }
            else
            {
                // move        $s5,$a3
                c.S5 = c.A3;
                // Lowercase letters map to a two-byte code by unsigned wraparound and the later
                // 16-bit mask: 'a' (97) minus 32224 masks to 0x8281, and 'z' (122) to 0x829A.
                c.A0 = c.A0 - 32224U;
                goto __L_0;
            }
            // addiu       $v0,$a0,-0x41
            c.V0 = c.A0 - 65U;
            // andi        $v0,$v0,0xffff
            c.V0 = c.V0 & 65535U;
            // sltiu       $v0,$v0,0x1a
            c.V0 = c.V0 < 26U ? 1U : 0U;
            // beq         $v0,$zero,0x9e1a06a8
            if (c.V0 == 0U)
            {
                // andi        $v1,$a0,0xffff
                c.V1 = c.A0 & 65535U;
            }
            else
            {
                // andi        $v1,$a0,0xffff
                c.V1 = c.A0 & 65535U;
                // Uppercase letters use the same scheme shifted by one. The test above masks A0-65
                // to 16 bits, and 'A' (65) minus 32225 masks to 0x8260, 'Z' to 0x8279.
                c.A0 = c.A0 - 32225U;
                goto __L_0;
            }
            // addiu       $v0,$zero,0x20
            c.V0 = 32U;
            // bne         $v1,$v0,0x9e1a0698
            if (c.V1 != c.V0)
            {
                // sll         $v0,$a0,0x8
                c.V0 = c.A0 << 8;
            }
            else
            {
                // sll         $v0,$a0,0x8
                c.V0 = c.A0 << 8;
                // A single space byte (32) becomes code 0x8140 and enters at __L_1, so S3 = 2 is
                // added to the advance at the end.
                c.A0 = 33088U;
                goto __L_1;
            }
            // lbu?        $v1,0x0($s1)
            c.V1 = __ps.ReadU8(c.S1);
            // or          $a0,$v1,$v0
            c.A0 = c.V1 | c.V0;
            // andi        $v1,$a0,0xffff
            c.V1 = c.A0 & 65535U;
            // Any other byte is the high half of a two-byte code, and the next string byte is ORed
            // in as the low half and consumed. A pair equal to 0x8140 also falls into __L_1 and
            // gets the extra 2, while other pairs keep S3 = 0.
            c.V0 = 33088U;
            // bne         $v1,$v0,0x9e1a0698
            if (c.V1 != c.V0)
            {
                // addiu       $s1,$s1,0x1
                c.S1 = c.S1 + 1U;
                goto __L_0;
            }
            // addiu       $s1,$s1,0x1
            c.S1 = c.S1 + 1U;
        __L_1:
            // addiu       $s3,$zero,0x2
            c.S3 = 2U;
        __L_0:
            // andi        $s0,$a0,0xffff
            c.S0 = c.A0 & 65535U;
            // Code 0x8168 also skips the two string bytes after it without reading them.
            c.V0 = 33128U;
            // bne         $s0,$v0,0x9e1a0684
            if (c.S0 != c.V0)
            {
                // andi        $a0,$s0,0xffff
                c.A0 = c.S0;
            }
            else
            {
                // andi        $a0,$s0,0xffff
                c.A0 = c.S0;
                // addiu       $s1,$s1,0x2
                c.S1 = c.S1 + 2U;
            }
            // The routine's address is the word at 0x8003C800 (0x80040000 minus 0x3800). It is
            // called with the 16-bit code in A0 and A1 = 1, and RA is set to a fixed return
            // address before the jump.
            c.V0 = 2147745792U;
            // lw?         $v0,-0x3800($v0)
            c.V0 = __ps.ReadU32(c.V0 - 14336U);
            c.A1 = 1U;
            c.RA = 2149384416U;
            // jalr        $v0
            Dispatcher.Call(c, m, c.V0);
            // T1 points at the returned glyph, with row r at T1 + 6*r. The loops below read it and
            // rewrite it in place.
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088U;
            c.V1 = 16U;
            // Left-justifies the glyph unless the code is 0x8140. When the first byte of all 16
            // rows is zero, every row is shifted left one byte and the test repeats, and it stops
            // once any row has a nonzero first byte. A0 is not changed inside, so the space test
            // gives the same answer on each pass.
            while (true)
            {
                // Every loop in this method calls Interrupts.Poll at the top of each pass.
                Interrupts.Poll(c, m);
                if (c.A0 == c.T2)
                {
                    c.T0 = 0U;
                    break;
                }
                c.T0 = 0U;
                c.A1 = c.T1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = __ps.ReadU8(c.A1);
                    // bne         $v0,$zero,0x9e1a06e0
                    if (c.V0 != 0U)
                    {
                        goto __L_2;
                    }
                    // addiu       $t0,$t0,0x1
                    c.T0 = c.T0 + 1U;
                    // slti        $v0,$t0,0x10
                    c.V0 = (int)c.T0 < 16 ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    // addiu       $a1,$a1,0x6
                    c.A1 = c.A1 + 6U;
                }
                // addiu       $a1,$a1,0x6
                c.A1 = c.A1 + 6U;
            // T0 reaches 16 only when the scan found no nonzero first byte in any row.
            __L_2:
                if (c.T0 != c.V1)
                {
                    c.T0 = 0U;
                    break;
                }
                c.T0 = 0U;
                // move        $a3,$zero
                c.A3 = 0U;
                // For row offset A3 = 6*row, bytes 1 to 5 move to 0 to 4 and byte 5 is cleared.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A2 = c.T1 + c.A3;
                    // move        $a1,$zero
                    c.A1 = 0U;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // lbu?        $v0,0x1($a2)
                        c.V0 = __ps.ReadU8(c.A2 + 1U);
                        // addiu       $a1,$a1,0x1
                        c.A1 = c.A1 + 1U;
                        // sb?         $v0,0x0($a2)
                        __ps.WriteU8(c.A2, (byte)c.V0);
                        // slti        $v0,$a1,0x5
                        c.V0 = (int)c.A1 < 5 ? 1U : 0U;
                        if (c.V0 == 0U)
                        {
                            break;
                        }
                        // addiu       $a2,$a2,0x1
                        c.A2 = c.A2 + 1U;
                    }
                    // addiu       $a2,$a2,0x1
                    c.A2 = c.A2 + 1U;
                    // sb?         $zero,0x0($a2)
                    __ps.WriteU8(c.A2, (byte)0);
                    // addiu       $t0,$t0,0x1
                    c.T0 = c.T0 + 1U;
                    // slti        $v0,$t0,0x10
                    c.V0 = (int)c.T0 < 16 ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    // addiu       $a3,$a3,0x6
                    c.A3 = c.A3 + 6U;
                }
                c.A3 = c.A3 + 6U;
            }
            // move        $t0,$zero
            c.T0 = 0U;
            // move        $a0,$zero
            c.A0 = 0U;
            // move        $a2,$zero
            c.A2 = 0U;
            // Finds the rightmost used column. A0 ends as the largest index 0 to 5 of a nonzero
            // byte in any of the 16 rows, or 0 for an all-zero glyph.
            while (true)
            {
                Interrupts.Poll(c, m);
                // move        $a1,$zero
                c.A1 = 0U;
                // move        $v1,$a2
                c.V1 = c.A2;
                // addu        $v0,$v1,$a1
                c.V0 = c.V1 + c.A1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.T1 + c.V0;
                    // lbu?        $v0,0x0($v0)
                    c.V0 = __ps.ReadU8(c.V0);
                    // beq         $v0,$zero,0x9e1a0858
                    if (c.V0 == 0U)
                    {
                        c.V0 = (int)c.A0 < (int)c.A1 ? 1U : 0U;
                    }
                    else
                    {
                        c.V0 = (int)c.A0 < (int)c.A1 ? 1U : 0U;
                        // bne         $v0,$zero,0x9e1a0850
                        if (c.V0 != 0U)
                        {
                            // move        $a0,$a1
                            c.A0 = c.A1;
                        }
                    }
                    // addiu       $a1,$a1,0x1
                    c.A1 = c.A1 + 1U;
                    // slti        $v0,$a1,0x6
                    c.V0 = (int)c.A1 < 6 ? 1U : 0U;
                    if (c.V0 == 0U)
                    {
                        break;
                    }
                    // addu        $v0,$v1,$a1
                    c.V0 = c.V1 + c.A1;
                }
                // addu        $v0,$v1,$a1
                c.V0 = c.V1 + c.A1;
                // addiu       $t0,$t0,0x1
                c.T0 = c.T0 + 1U;
                // slti        $v0,$t0,0x10
                c.V0 = (int)c.T0 < 16 ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    break;
                }
                // addiu       $a2,$a2,0x6
                c.A2 = c.A2 + 6U;
            }
            // addiu       $a2,$a2,0x6
            c.A2 = c.A2 + 6U;
            // move        $t0,$zero
            c.T0 = 0U;
            // move        $v1,$a0
            c.V1 = c.A0;
            // Tests the upper four bits of column A0 in each row. At the first row where they are
            // set it jumps to __L_3 with T0 below 16; otherwise T0 ends at 16.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                // lbu?        $v0,0x0($v0)
                c.V0 = __ps.ReadU8(c.V0);
                // andi        $v0,$v0,0xf0
                c.V0 = c.V0 & 240U;
                // bne         $v0,$zero,0x9e1a0938
                if (c.V0 != 0U)
                {
                    // addiu       $v0,$zero,0x10
                    c.V0 = 16U;
                    goto __L_3;
                }
                // addiu       $v0,$zero,0x10
                c.V0 = 16U;
                // addiu       $t0,$t0,0x1
                c.T0 = c.T0 + 1U;
                // slti        $v0,$t0,0x10
                c.V0 = (int)c.T0 < 16 ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    break;
                }
                // addiu       $v1,$v1,0x6
                c.V1 = c.V1 + 6U;
            }
            // addiu       $v1,$v1,0x6
            c.V1 = c.V1 + 6U;
            // addiu       $v0,$zero,0x10
            c.V0 = 16U;
        // The width in A0 is the last used column, plus 1 when some row sets its upper nibble
        // there, plus 1 more if the result is still below 6. For example, column 3 with the nibble
        // set goes 3 to 4 to 5, and without it 3 to 4. Column 5 with the nibble set gives 6 and
        // stops there.
        __L_3:
            if (c.T0 == c.V0)
            {
                c.V0 = (int)c.A0 < 6 ? 1U : 0U;
            }
            else
            {
                c.V0 = (int)c.A0 < 6 ? 1U : 0U;
                // addiu       $a0,$a0,0x1
                c.A0 = c.A0 + 1U;
                c.V0 = (int)c.A0 < 6 ? 1U : 0U;
            }
            if (c.V0 == 0U)
            {
                // move        $t0,$zero
                c.T0 = 0U;
            }
            else
            {
                // move        $t0,$zero
                c.T0 = 0U;
                // addiu       $a0,$a0,0x1
                c.A0 = c.A0 + 1U;
            }
            // andi        $a3,$s5,0xffff
            c.A3 = c.S5 & 65535U;
            // move        $a1,$zero
            c.A1 = 0U;
            // Copies the 16 rows. Row r goes to S4 + cursor + r*stride, where the cursor is the
            // 16-bit value at S2, read again for each row, and the stride is the low 16 bits of
            // the fourth argument. Each row's six bytes land at consecutive addresses.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = __ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1U;
                c.V0 = __ps.ReadU16(c.S2);
                // addiu       $t0,$t0,0x1
                c.T0 = c.T0 + 1U;
                // addu        $v0,$v0,$a1
                c.V0 = c.V0 + c.A1;
                // addu        $a2,$s4,$v0
                c.A2 = c.S4 + c.V0;
                // sb?         $v1,0x0($a2)
                __ps.WriteU8(c.A2, (byte)c.V1);
                // addiu       $a2,$a2,0x1
                c.A2 = c.A2 + 1U;
                c.V0 = __ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1U;
                // addu        $a1,$a1,$a3
                c.A1 = c.A1 + c.A3;
                // sb?         $v0,0x0($a2)
                __ps.WriteU8(c.A2, (byte)c.V0);
                // addiu       $a2,$a2,0x1
                c.A2 = c.A2 + 1U;
                c.V0 = __ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1U;
                // sb?         $v0,0x0($a2)
                __ps.WriteU8(c.A2, (byte)c.V0);
                // addiu       $a2,$a2,0x1
                c.A2 = c.A2 + 1U;
                c.V0 = __ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1U;
                // sb?         $v0,0x0($a2)
                __ps.WriteU8(c.A2, (byte)c.V0);
                // addiu       $a2,$a2,0x1
                c.A2 = c.A2 + 1U;
                c.V0 = __ps.ReadU8(c.T1);
                c.T1 = c.T1 + 1U;
                // sb?         $v0,0x0($a2)
                __ps.WriteU8(c.A2, (byte)c.V0);
                c.V0 = __ps.ReadU8(c.T1);
                // sb?         $v0,0x1($a2)
                __ps.WriteU8(c.A2 + 1U, (byte)c.V0);
                // slti        $v0,$t0,0x10
                c.V0 = (int)c.T0 < 16 ? 1U : 0U;
                if (c.V0 == 0U)
                {
                    break;
                }
                // Completes T1's 6-byte step to the next row. Five increments happen in the body,
                // and the sixth byte is read before this one.
                c.T1 = c.T1 + 1U;
            }
            c.T1 = c.T1 + 1U;
            // move        $v0,$s1
            c.V0 = c.S1;
            // Advances the cursor at S2 by the width plus S3, and the 16-bit store drops any
            // carry. If the glyph for 0x8140 is all zero, a space has width 1 and moves the cursor
            // 3.
            c.V1 = __ps.ReadU16(c.S2);
            // addu        $a0,$a0,$s3
            c.A0 = c.A0 + c.S3;
            // addu        $v1,$v1,$a0
            c.V1 = c.V1 + c.A0;
            __ps.WriteU16(c.S2, (ushort)c.V1);
            // Restores S0 to S5 and RA from the frame and releases its 48 bytes, so the caller
            // gets those registers and SP back unchanged.
            c.RA = __ps.ReadU32(c.SP + 40U);
            c.S5 = __ps.ReadU32(c.SP + 36U);
            c.S4 = __ps.ReadU32(c.SP + 32U);
            c.S3 = __ps.ReadU32(c.SP + 28U);
            c.S2 = __ps.ReadU32(c.SP + 24U);
            c.S1 = __ps.ReadU32(c.SP + 20U);
            c.S0 = __ps.ReadU32(c.SP + 16U);
            c.SP += 48u;
        }
    }
}
