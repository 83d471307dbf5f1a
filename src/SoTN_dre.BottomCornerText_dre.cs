using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_dre
    {
        // BottomCornerText_dre — replacement for BottomCornerText. Copies the 0xff-escaped
        // string at $a0 into a stack buffer and counts its characters. It then allocates a
        // primitive chain through an indirect call and fills the chain with the corner
        // frame and one sprite per character.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BottomCornerText_dre(CpuContext c, IMemory m)
        {
        PSMemory pm = (PSMemory)m;
        // addiu $sp, $sp, -0x60
        c.SP = unchecked(c.SP - 0x60u);
        // sw $s1, 0x54($sp)
        pm.WriteU32(unchecked(c.SP + 0x54u), c.S1);
        // move $s1, $a1
        c.S1 = c.A1;
        // addiu $a1, $sp, 0x10
        c.A1 = unchecked(c.SP + 0x10u);
        // sw $s0, 0x50($sp)
        pm.WriteU32(unchecked(c.SP + 0x50u), c.S0);
        // move $s0, $zero
        c.S0 = 0;
        // move $t5, $zero
        c.T5 = 0;
        // addiu $v0, $zero, 0x3f
        c.V0 = unchecked(((uint)(0 + 0x3f)));
        // sw $ra, 0x58($sp)
        pm.WriteU32(unchecked(c.SP + 0x58u), c.RA);
        // The loop runs 64 times (counter 0x3f down through 0), zeroing SP+0x10 to SP+0x4F just
        // below the saved $s0. Bytes past the copied text therefore read as zero and only move the
        // pen.
        while (true)
        {
            Interrupts.Poll(c, m);
            // sb $zero, 0($a1)
            pm.WriteU8(c.A1, (byte)(0));
            // addiu $v0, $v0, -1
            c.V0 = unchecked(((((uint)c.V0) + 0xFFFFFFFFu)));
            // bgez $v0
            if ((int)(c.V0) < 0)
                break;
            c.A1 = unchecked(c.A1 + 1u);
        }
        // addiu $a1, $a1, 1
        c.A1 = unchecked(c.A1 + 1u);
        // addiu $a1, $sp, 0x10
        c.A1 = unchecked(c.SP + 0x10u);
        // addiu $v0, $zero, 0xff
        c.V0 = unchecked(((uint)(0 + 0xff)));
        // 0xff escapes the next byte. 0xff 0x00 ends the string and is not copied, while a plain
        // 0x00 does not end it.
        while (true)
        {
            Interrupts.Poll(c, m);
            // lbu $v1, 0($a0)
            c.V1 = pm.ReadU8(c.A0);
            // bne $v1, $v0
            //             addiu $a0, $a0, 1   [DS]
            if (c.V1 != c.V0)
            {
                c.A0 = unchecked(c.A0 + 1u);
            }
            else
            {
                c.A0 = unchecked(c.A0 + 1u);
                // lbu $v1, 0($a0)
                c.V1 = pm.ReadU8(c.A0);
                // bne $v1, $zero
                //             addiu $a0, $a0, 1   [DS]
                if (c.V1 != 0)
                {
                    c.A0 = unchecked(c.A0 + 1u);
                }
                else
                {
                    c.A0 = unchecked(c.A0 + 1u);
                    break;
                }
            }
            // sb $v1, 0($a1)
            pm.WriteU8(c.A1, (byte)(c.V1));
            // A plain zero byte is copied and widens the text by 4 without counting a character.
            // Each nonzero byte counts one character and adds 8. Example: "AB", 0x00, "C" gives 3
            // characters and a width of 28.
            if (c.V1 == 0)
            {
                // addiu $a1, $a1, 1
                c.A1 = unchecked(c.A1 + 1u);
            }
            else
            {
                // addiu $a1, $a1, 1
                c.A1 = unchecked(c.A1 + 1u);
                // addiu $t5, $t5, 1
                c.T5 = unchecked(((((uint)c.T5) + 0x1u)));
                // addiu $s0, $s0, 8
                c.S0 = unchecked(((((uint)c.S0) + 0x8u)));
                continue;
            }
            // addiu $s0, $s0, 4
            c.S0 = unchecked(((((uint)c.S0) + 0x4u)));
        }
        // andi $a1, $t5, 0xffff
        c.A1 = unchecked(c.T5 & 0xffffu);
        // addiu $a0, $zero, 6
        c.A0 = unchecked(((uint)(0 + 0x6u)));
        // lui $v0, 0x8004
        //             lw $v0, -0x3848($v0)
        c.V0 = 0x80040000u;
        // The allocator is called through the pointer at 0x8003C7B8 with $a0 = 6 and $a1 =
        // (character count & 0xffff) + 4. That matches the four primitives filled before the
        // character loop plus one per character.
        c.V0 = pm.ReadU32(c.V0 + unchecked((uint)-14408));
        // addiu $a1, $a1, 4
        c.A1 = unchecked(c.A1 + 4u);
        // jalr $v0
        c.RA = 0x801a1d80u;
        // The result is taken as a signed 16-bit index and stored at 0x80097414 even when it is
        // -1. -1 skips all drawing and leaves 0x80097410 unwritten. Any other index selects the
        // entry at 0x80086FEC + index * 0x34, built as ((index * 3) * 4 + index) * 4. Index 2
        // gives 0x80087054.
        Dispatcher.Call(c, m, c.V0);

        // sll $v0, $v0, 0x10
        c.V0 = unchecked(((uint)(c.V0 << (int)(0x10u & 31))));
        // sra $v1, $v0, 0x10
        c.V1 = unchecked((uint)((int)c.V0 >> (int)(0x10u & 31)));
        // addiu $v0, $zero, -1
        c.V0 = unchecked(((uint)unchecked((int)(0u + 0xFFFFFFFFu))));
        // lui $at, 0x8009
        c.At = 0x80090000u;
        // sw $v1, 0x7414($at)
        pm.WriteU32(unchecked(c.At + 29716u), c.V1);
        // bne $v1, $v0
        if (c.V1 == c.V0)
        {
            // sll $v0, $v1, 1
            c.V0 = unchecked(((uint)(c.V1 << (int)(1u & 31))));
        }
        else
        {
            // sll $v0, $v1, 0x1
            c.V0 = unchecked(((uint)(c.V1 << (int)(0x1u & 31))));
            // addu $v0, $v0, $v1
            c.V0 = unchecked(c.V0 + c.V1);
            // sll $v0, $v0, 2
            c.V0 = unchecked(((uint)(c.V0 << (int)(2u & 31))));
            // addu $v0, $v0, $v1
            c.V0 = unchecked(c.V0 + c.V1);
            // sll $v0, $v0, 2
            c.V0 = unchecked(((uint)(c.V0 << (int)(2u & 31))));
            // lui $v1, 0x8008
            c.V1 = 0x80080000u;
            // addiu $v1, $v1, 0x6fec
            c.V1 = unchecked(c.V1 + 0x6fecu);
            // addu $t4, $v0, $v1
            c.T4 = unchecked(c.V0 + c.V1);
            // addiu $v0, $zero, 3
            c.V0 = unchecked(((uint)(0 + 0x3u)));
            // sb $v0, 7($t4)
            pm.WriteU8(unchecked(c.T4 + 7u), (byte)(c.V0));
            // andi $v0, $s1, 0xff
            c.V0 = unchecked(c.S1 & 0xffu);
            // sb $zero, 0x28($t4)
            pm.WriteU8(unchecked(c.T4 + 0x28u), (byte)(0));
            // sb $zero, 0x1c($t4)
            pm.WriteU8(unchecked(c.T4 + 0x1cu), (byte)(0));
            // sb $zero, 0x10($t4)
            pm.WriteU8(unchecked(c.T4 + 0x10u), (byte)(0));
            // sb $zero, 4($t4)
            pm.WriteU8(unchecked(c.T4 + 4u), (byte)(0));
            // sb $zero, 0x29($t4)
            pm.WriteU8(unchecked(c.T4 + 0x29u), (byte)(0));
            // sb $zero, 0x1d($t4)
            pm.WriteU8(unchecked(c.T4 + 0x1du), (byte)(0));
            // sb $zero, 0x11($t4)
            pm.WriteU8(unchecked(c.T4 + 0x11u), (byte)(0));
            // sb $zero, 5($t4)
            pm.WriteU8(unchecked(c.T4 + 5u), (byte)(0));
            // sb $zero, 0x2a($t4)
            pm.WriteU8(unchecked(c.T4 + 0x2au), (byte)(0));
            // sb $zero, 0x1e($t4)
            pm.WriteU8(unchecked(c.T4 + 0x1eu), (byte)(0));
            // sb $zero, 0x12($t4)
            pm.WriteU8(unchecked(c.T4 + 0x12u), (byte)(0));
            // The low byte of the caller's $a1, held in $s1, selects the layout. Zero writes 0x5f
            // to +5 and +0x11; nonzero writes 0xaf to +6 and +0x12.
            if (c.V0 == 0u)
            {
                pm.WriteU8(unchecked(c.T4 + 6u), (byte)(0));
                c.V0 = 0x5fu;
                pm.WriteU8(unchecked(c.T4 + 0x11u), (byte)(c.V0));
                pm.WriteU8(unchecked(c.T4 + 5u), (byte)(c.V0));
            }
            else
            {
                pm.WriteU8(unchecked(c.T4 + 6u), (byte)(0));
                c.V0 = 0xafu;
                pm.WriteU8(unchecked(c.T4 + 18u), (byte)(c.V0));
                pm.WriteU8(unchecked(c.T4 + 6u), (byte)(c.V0));
            }
            // $v0 was overwritten by the byte value above, so the selector is recomputed.
            c.V0 = unchecked(c.S1 & 0xffu);
            // beqz $v0
            if (c.V0 == 0u)
            {
                // addiu $t5, $zero, 7
                c.T5 = unchecked(((uint)(0 + 0x7u)));
            }
            else
            {
                // addiu $t5, $zero, 7
                c.T5 = unchecked(((uint)(0 + 0x7u)));
                // addiu $s0, $s0, 4
                c.S0 = unchecked(((((uint)c.S0) + 0x4u)));
            }
            // Zero right-aligns: start $t5 = 0xd4 - width, so the end $v1 is 0xd4. Nonzero starts
            // at 7 and adds 4 to the width. For width 28, zero gives 184 to 212 and nonzero gives
            // 7 to 39.
            if (c.V0 == 0u)
            {
                // addiu $v0, $zero, 0xd4
                c.V0 = unchecked(((uint)(0 + 0xd4u)));
                // subu $t5, $v0, $s0
                c.T5 = unchecked(((uint)(c.V0 - c.S0)));
            }
            // addu $v1, $t5, $s0
            c.V1 = unchecked(((uint)(c.T5 + c.S0)));
            // addiu $v0, $v1, 0x20
            c.V0 = unchecked(((uint)(c.V1 + 0x20u)));
            // addiu $t2, $t5, 0xa
            c.T2 = unchecked(((uint)(c.T5 + 0xau)));
            // addiu $t3, $v1, 0x18
            c.T3 = unchecked(((uint)(c.V1 + 0x18u)));
            // sh $v0, 0x2c($t4)
            pm.WriteU16(unchecked(c.T4 + 0x2cu), (ushort)(c.V0));
            // sh $v0, 0x14($t4)
            pm.WriteU16(unchecked(c.T4 + 0x14u), (ushort)(c.V0));
            // addiu $v0, $zero, 0xd0
            c.V0 = unchecked(((uint)(0 + 0xd0u)));
            // sh $v0, 0x16($t4)
            pm.WriteU16(unchecked(c.T4 + 0x16u), (ushort)(c.V0));
            // sh $v0, 0xa($t4)
            pm.WriteU16(unchecked(c.T4 + 0xau), (ushort)(c.V0));
            // addiu $v0, $zero, 0xdf
            c.V0 = unchecked(((uint)(0 + 0xdfu)));
            // sh $v0, 0x2e($t4)
            pm.WriteU16(unchecked(c.T4 + 0x2eu), (ushort)(c.V0));
            // sh $v0, 0x22($t4)
            pm.WriteU16(unchecked(c.T4 + 0x22u), (ushort)(c.V0));
            // addiu $v0, $zero, 0x1ee
            c.V0 = unchecked(((uint)(0 + 0x1eeu)));
            // sh $v0, 0x26($t4)
            pm.WriteU16(unchecked(c.T4 + 0x26u), (ushort)(c.V0));
            // addiu $v0, $zero, 0x11
            c.V0 = unchecked(((uint)(0 + 0x11u)));
            // addiu $a1, $zero, 0x1f
            c.A1 = unchecked(((uint)(0 + 0x1fu)));
            // addiu $a0, $zero, 0x197
            c.A0 = unchecked(((uint)(0 + 0x197u)));
            // sh $v0, 0x32($t4)
            pm.WriteU16(unchecked(c.T4 + 0x32u), (ushort)(c.V0));
            // addiu $v0, $t5, -6
            c.V0 = unchecked(((uint)(c.T5 - 0x6u)));
            // addiu $t1, $zero, 0xcb
            c.T1 = unchecked(((uint)(0 + 0xcbu)));
            // addiu $t0, $zero, 0x10
            c.T0 = unchecked(((uint)(0 + 0x10u)));
            // addiu $a2, $zero, 0x18
            c.A2 = unchecked(((uint)(0 + 0x18u)));
            // addiu $a3, $zero, 0x1ef
            c.A3 = unchecked(((uint)(0 + 0x1efu)));
            // sh $t5, 0x20($t4)
            pm.WriteU16(unchecked(c.T4 + 0x20u), (ushort)(c.T5));
            // sh $t5, 8($t4)
            pm.WriteU16(unchecked(c.T4 + 8u), (ushort)(c.T5));
            // addiu $t5, $t5, 0x10
            c.T5 = unchecked(((uint)(c.T5 + 0x10u)));
            // lw $t4, 0($t4)
            c.T4 = pm.ReadU32(c.T4);
            // addiu $v1, $v1, 0x16
            c.V1 = unchecked(c.V1 + 0x16u);
            // sh $v0, 8($t4)
            pm.WriteU16(unchecked(c.T4 + 8u), (ushort)(c.V0));
            // addiu $v0, $zero, 0x80
            c.V0 = unchecked(((uint)(0 + 0x80u)));
            // sh $a1, 0x1a($t4)
            pm.WriteU16(unchecked(c.T4 + 0x1au), (ushort)(c.A1));
            // sh $a0, 0xe($t4)
            pm.WriteU16(unchecked(c.T4 + 0xeu), (ushort)(c.A0));
            // sh $t1, 0xa($t4)
            pm.WriteU16(unchecked(c.T4 + 0xau), (ushort)(c.T1));
            // sb $v0, 0xc($t4)
            pm.WriteU8(unchecked(c.T4 + 0xcu), (byte)(c.V0));
            // sb $zero, 0xd($t4)
            pm.WriteU8(unchecked(c.T4 + 0xdu), (byte)(0));
            // sb $t0, 0x18($t4)
            pm.WriteU8(unchecked(c.T4 + 0x18u), (byte)(c.T0));
            // sb $a2, 0x19($t4)
            pm.WriteU8(unchecked(c.T4 + 0x19u), (byte)(c.A2));
            // sh $a3, 0x26($t4)
            pm.WriteU16(unchecked(c.T4 + 0x26u), (ushort)(c.A3));
            // sh $zero, 0x32($t4)
            pm.WriteU16(unchecked(c.T4 + 0x32u), (ushort)(0));
            // lw $t4, 0($t4)
            c.T4 = pm.ReadU32(c.T4);
            // addiu $v0, $zero, 0xa8
            c.V0 = unchecked(((uint)(0 + 0xa8u)));
            // sh $a1, 0x1a($t4)
            pm.WriteU16(unchecked(c.T4 + 0x1au), (ushort)(c.A1));
            // sh $a0, 0xe($t4)
            pm.WriteU16(unchecked(c.T4 + 0xeu), (ushort)(c.A0));
            // sh $v1, 8($t4)
            pm.WriteU16(unchecked(c.T4 + 8u), (ushort)(c.V1));
            // sh $t1, 0xa($t4)
            pm.WriteU16(unchecked(c.T4 + 0xau), (ushort)(c.T1));
            // sb $v0, 0xc($t4)
            pm.WriteU8(unchecked(c.T4 + 0xcu), (byte)(c.V0));
            // sb $zero, 0xd($t4)
            pm.WriteU8(unchecked(c.T4 + 0xdu), (byte)(0));
            // sb $t0, 0x18($t4)
            pm.WriteU8(unchecked(c.T4 + 0x18u), (byte)(c.T0));
            // sb $a2, 0x19($t4)
            pm.WriteU8(unchecked(c.T4 + 0x19u), (byte)(c.A2));
            // sh $a3, 0x26($t4)
            pm.WriteU16(unchecked(c.T4 + 0x26u), (ushort)(c.A3));
            // sh $zero, 0x32($t4)
            pm.WriteU16(unchecked(c.T4 + 0x32u), (ushort)(0));
            // lw $t4, 0($t4)
            c.T4 = pm.ReadU32(c.T4);
            // addiu $v0, $zero, 4
            c.V0 = unchecked(((uint)(0 + 0x4u)));
            // sb $v0, 7($t4)
            pm.WriteU8(unchecked(c.T4 + 7u), (byte)(c.V0));
            // addiu $v0, $zero, 0xcd
            c.V0 = unchecked(((uint)(0 + 0xcdu)));
            // sh $v0, 0x16($t4)
            pm.WriteU16(unchecked(c.T4 + 0x16u), (ushort)(c.V0));
            // sh $v0, 0xa($t4)
            pm.WriteU16(unchecked(c.T4 + 0xau), (ushort)(c.V0));
            // addiu $v0, $zero, 0xe1
            c.V0 = unchecked(((uint)(0 + 0xe1u)));
            // sh $v0, 0x2e($t4)
            pm.WriteU16(unchecked(c.T4 + 0x2eu), (ushort)(c.V0));
            // sh $v0, 0x22($t4)
            pm.WriteU16(unchecked(c.T4 + 0x22u), (ushort)(c.V0));
            // addiu $v0, $zero, 0x98
            c.V0 = unchecked(((uint)(0 + 0x98u)));
            // sb $v0, 0x24($t4)
            pm.WriteU8(unchecked(c.T4 + 0x24u), (byte)(c.V0));
            // sb $v0, 0xc($t4)
            pm.WriteU8(unchecked(c.T4 + 0xcu), (byte)(c.V0));
            // addiu $v0, $zero, 0x9c
            c.V0 = unchecked(((uint)(0 + 0x9cu)));
            // sb $v0, 0x30($t4)
            pm.WriteU8(unchecked(c.T4 + 0x30u), (byte)(c.V0));
            // sb $v0, 0x18($t4)
            pm.WriteU8(unchecked(c.T4 + 0x18u), (byte)(c.V0));
            // addiu $v0, $zero, 2
            c.V0 = unchecked(((uint)(0 + 0x2u)));
            // sb $v0, 0x19($t4)
            pm.WriteU8(unchecked(c.T4 + 0x19u), (byte)(c.V0));
            // sb $v0, 0xd($t4)
            pm.WriteU8(unchecked(c.T4 + 0xdu), (byte)(c.V0));
            // addiu $v0, $zero, 0x16
            c.V0 = unchecked(((uint)(0 + 0x16u)));
            // sh $a1, 0x1a($t4)
            pm.WriteU16(unchecked(c.T4 + 0x1au), (ushort)(c.A1));
            // sh $a0, 0xe($t4)
            pm.WriteU16(unchecked(c.T4 + 0xeu), (ushort)(c.A0));
            // sh $t2, 0x20($t4)
            pm.WriteU16(unchecked(c.T4 + 0x20u), (ushort)(c.T2));
            // sh $t2, 8($t4)
            pm.WriteU16(unchecked(c.T4 + 8u), (ushort)(c.T2));
            // sh $t3, 0x2c($t4)
            pm.WriteU16(unchecked(c.T4 + 0x2cu), (ushort)(c.T3));
            // sh $t3, 0x14($t4)
            pm.WriteU16(unchecked(c.T4 + 0x14u), (ushort)(c.T3));
            // sb $v0, 0x31($t4)
            pm.WriteU8(unchecked(c.T4 + 0x31u), (byte)(c.V0));
            // sb $v0, 0x25($t4)
            pm.WriteU8(unchecked(c.T4 + 0x25u), (byte)(c.V0));
            // sh $a3, 0x26($t4)
            pm.WriteU16(unchecked(c.T4 + 0x26u), (ushort)(c.A3));
            // sh $zero, 0x32($t4)
            pm.WriteU16(unchecked(c.T4 + 0x32u), (ushort)(0));
            // lw $t4, 0($t4)
            c.T4 = pm.ReadU32(c.T4);

            // beqz $t4
            if (c.T4 == 0u)
            {
                // If the chain ends after the four frame primitives, no character sprites are
                // filled.
                c.A1 = unchecked(c.SP + 0x10u);
            }
            else
            {
                c.A1 = unchecked(c.SP + 0x10u);
                // Values shared by every character sprite are loaded once. Only +8 (the pen from
                // $t5), +0xc and +0xd change per character.
                c.T1 = unchecked(((uint)(0 + 0x1eu)));
                c.T0 = unchecked(((uint)(0 + 0x196u)));
                c.A0 = unchecked(((uint)(0 + 0x8u)));
                c.A3 = unchecked(((uint)(0 + 0x1f0u)));
                c.A2 = unchecked(((uint)(0 + 0xd4u)));
                // one sprite per buffered character; a zero byte only advances the pen
                do
                {
                    Interrupts.Poll(c, m);
                    c.V1 = pm.ReadU8(c.A1);
                    // The pen starts 0x10 past the label start, and a zero byte advances it by 4.
                    // The loop ends only when the chain ends, walking the buffer until then.
                    if (c.V1 == 0u)
                    {
                        c.A1 = unchecked(c.A1 + 1u);
                    }
                    else
                    {
                        c.A1 = unchecked(c.A1 + 1u);
                        pm.WriteU16(unchecked(c.T4 + 8u), (ushort)(c.T5));
                        // A character byte becomes two coordinates in steps of 8. The low nibble *
                        // 8 goes to +0xc and the high nibble * 8 (mask 0xf0 shifted right by 1)
                        // goes to +0xd. Example: 0x41 gives 8 and 0x20.
                        c.V0 = unchecked(c.V1 & 0xfu);
                        c.V0 = unchecked(((uint)(c.V0 << (int)(3u & 31))));
                        pm.WriteU8(unchecked(c.T4 + 0xcu), (byte)(c.V0));
                        c.V0 = unchecked(c.V1 & 0xf0u);
                        c.V0 = unchecked(((uint)(c.V0 >> (int)(1u & 31))));
                        pm.WriteU16(unchecked(c.T4 + 0x1au), (ushort)(c.T1));
                        pm.WriteU16(unchecked(c.T4 + 0xeu), (ushort)(c.T0));
                        pm.WriteU8(unchecked(c.T4 + 0xdu), (byte)(c.V0));
                        pm.WriteU8(unchecked(c.T4 + 0x19u), (byte)(c.A0));
                        pm.WriteU8(unchecked(c.T4 + 0x18u), (byte)(c.A0));
                        pm.WriteU16(unchecked(c.T4 + 0x26u), (ushort)(c.A3));
                        pm.WriteU16(unchecked(c.T4 + 0x32u), (ushort)(0));
                        pm.WriteU16(unchecked(c.T4 + 0xau), (ushort)(c.A2));
                        c.T4 = pm.ReadU32(c.T4);
                        c.T5 = unchecked(((uint)(c.T5 + 8u)));
                        continue;
                    }
                    c.T5 = unchecked(((uint)(c.T5 + 4u)));
                }
                while (c.T4 != 0u);
            }
            // addiu $v0, $zero, 0x130
            c.V0 = unchecked(((uint)(0 + 0x130u)));
            // lui $at, 0x8009
            c.At = 0x80090000u;
            // sw $v0, 0x7410($at)
            pm.WriteU32(unchecked(c.At + 29712u), c.V0);
        }
        // lw $ra, 0x58($sp)
        c.RA = pm.ReadU32(unchecked(c.SP + 0x58u));
        // lw $s1, 0x54($sp)
        c.S1 = pm.ReadU32(unchecked(c.SP + 0x54u));
        // lw $s0, 0x50($sp)
        c.S0 = pm.ReadU32(unchecked(c.SP + 0x50u));
        // addiu $sp, $sp, 0x60
        c.SP = unchecked(c.SP + 0x60u);
        // jr $ra
        }

        // UnkPrimHelper_dre — replacement for UnkPrimHelper. Builds the object's rotation,
        // translation and optional scale matrix, loads it into the GTE and projects the
        // four corners of the quad into the primitive at $a0.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_dre(CpuContext c, IMemory m)
        {
        PSMemory pm = (PSMemory)m;
        // addiu $sp, $sp, -0x90
        c.SP = unchecked(c.SP - 0x90u);
        // sw $s0, 0x80($sp)
        pm.WriteU32(unchecked(c.SP + 0x80u), c.S0);
        // move $s0, $a0
        c.S0 = c.A0;
        // sw $ra, 0x8c($sp)
        pm.WriteU32(unchecked(c.SP + 0x8cu), c.RA);
        // sw $s2, 0x88($sp)
        pm.WriteU32(unchecked(c.SP + 0x88u), c.S2);
        // sw $s1, 0x84($sp)
        pm.WriteU32(unchecked(c.SP + 0x84u), c.S1);
        // lui $a1, 0x8019; addiu $a1, $a1, 0x1a5c
        c.A1 = 0x80190000u;
        c.A1 = unchecked(c.A1 + 0x1a5cu);
        // lwl $v0, 3($a1); lwr $v0, 0($a1)
        //             lwl $v1, 7($a1); lwr $v1, 4($a1)
        c.V0 = pm.ReadWordLeft(c.V0, unchecked(c.A1 + 3u));
        c.V0 = pm.ReadWordRight(c.V0, c.A1);
        c.V1 = pm.ReadWordLeft(c.V1, unchecked(c.A1 + 7u));
        c.V1 = pm.ReadWordRight(c.V1, unchecked(c.A1 + 4u));
        // swl $v0, 0x7b($sp); swr $v0, 0x78($sp)
        //             swl $v1, 0x7f($sp); swr $v1, 0x7c($sp)
        pm.WriteWordLeft(unchecked(c.SP + 0x7Bu), c.V0);
        pm.WriteWordRight(unchecked(c.SP + 0x78u), c.V0);
        pm.WriteWordLeft(unchecked(c.SP + 0x7Fu), c.V1);
        pm.WriteWordRight(unchecked(c.SP + 0x7Cu), c.V1);
        // lbu $v0, 0x2b($s0)
        c.V0 = pm.ReadU8(unchecked(c.S0 + 0x2bu));
        // andi $v0, $v0, 8
        c.V0 = unchecked(c.V0 & 8u);
        if (c.V0 == 0u)
        {
            c.A1 = unchecked(c.SP + 0x78u);
        }
        else
        {
            c.A1 = unchecked(c.SP + 0x78u);

            // With bit 0x08 of the flags at +0x2b set, two words in the object at *$s0 are
            // advanced. The halfwords at +0x14 (high) and +0x16 (low) are packed into one stack
            // word so that the low half carries into the high half, and +0xc is added to it. The
            // word at +8 gets +0x10 added. Example: +0x14 = 10, +0x16 = 0x8000 and +0xc = 0x18000
            // give +0x14 = 12 and +0x16 = 0.
            c.V0 = pm.ReadU32(c.S0);
            c.V0 = pm.ReadU16(unchecked(c.V0 + 0x14u));
            pm.WriteU16(unchecked(c.SP + 0x12u), (ushort)(c.V0));
            c.V0 = pm.ReadU32(c.S0);
            c.V0 = pm.ReadU16(unchecked(c.V0 + 0x16u));
            pm.WriteU16(unchecked(c.SP + 0x10u), (ushort)(c.V0));
            c.V1 = pm.ReadU32(c.S0);
            c.V0 = pm.ReadU32(unchecked(c.SP + 0x10u));
            c.V1 = pm.ReadU32(unchecked(c.V1 + 0xcu));
            c.V0 = unchecked(c.V0 + c.V1);
            pm.WriteU32(unchecked(c.SP + 0x10u), c.V0);
            c.V1 = pm.ReadU32(c.S0);
            c.V0 = pm.ReadU16(unchecked(c.SP + 0x12u));
            pm.WriteU16(unchecked(c.V1 + 0x14u), (ushort)(c.V0));
            c.V1 = pm.ReadU32(c.S0);
            c.V0 = pm.ReadU16(unchecked(c.SP + 0x10u));
            pm.WriteU16(unchecked(c.V1 + 0x16u), (ushort)(c.V0));
            c.V1 = pm.ReadU32(c.S0);
            c.V0 = pm.ReadU32(unchecked(c.V1 + 0x8u));
            c.A0 = pm.ReadU32(unchecked(c.V1 + 0x10u));
            c.V0 = unchecked(c.V0 + c.A0);
            pm.WriteU32(unchecked(c.V1 + 0x8u), c.V0);
        }
        c.V0 = pm.ReadU32(c.S0);
        // $a1 was set to SP+0x78 on both paths above, so RotMatrix always reads the copied 8
        // bytes. It fills the matrix at SP+0x58, which every later matrix call shares.
        c.A0 = c.A1;
        c.V1 = pm.ReadU8(unchecked(c.V0 + 0x2au));
        c.S1 = unchecked(c.SP + 0x58u);             // $s1 = matrix at SP + 0x58
        // The byte at +0x2a of the object is copied into all three bytes at +4, +0x10, +0x1c and
        // +0x28 of the primitive: one halfword of two copies plus one byte each. All four corners
        // get the same value.
        c.V0 = unchecked(c.V1 << (int)(0x8u & 31));
        c.V0 = unchecked(c.V1 | c.V0);
        pm.WriteU16(unchecked(c.S0 + 0x28u), (ushort)(c.V0));
        pm.WriteU16(unchecked(c.S0 + 0x1cu), (ushort)(c.V0));
        pm.WriteU16(unchecked(c.S0 + 0x10u), (ushort)(c.V0));
        pm.WriteU16(unchecked(c.S0 + 0x04u), (ushort)(c.V0));
        pm.WriteU8(unchecked(c.S0 + 0x2au), (byte)(c.V1));
        pm.WriteU8(unchecked(c.S0 + 0x1eu), (byte)(c.V1));
        pm.WriteU8(unchecked(c.S0 + 0x12u), (byte)(c.V1));
        pm.WriteU8(unchecked(c.S0 + 0x06u), (byte)(c.V1));

        pm.WriteU32(unchecked(c.SP + 0x28u), 0u);
        pm.WriteU32(unchecked(c.SP + 0x2cu), 0u);
        c.V0 = pm.ReadU32(c.S0);
        c.A1 = c.S1;                                 // $a1 = SP + 0x58
        c.V1 = (uint)(short)pm.ReadU16(unchecked(c.V0 + 0x18u));
        // The translation z is 0x400 minus the signed halfword at +0x18. The screen distance is
        // also 0x400, so an unrotated quad with zero there projects at its own size. Positive
        // values enlarge it: 0x200 gives z = 0x200 and doubles the size.
        c.V0 = 0x400u;
        c.V0 = unchecked(c.V0 - c.V1);
        pm.WriteU32(unchecked(c.SP + 0x30u), c.V0);
        c.RA = 0x801a2144u;
        SoTN_main.RotMatrix(c, m);
        c.V0 = pm.ReadU8(unchecked(c.S0 + 0x2bu));
        c.V0 = unchecked(c.V0 & 0x20u);
        if (c.V0 != 0u)
        {
            c.V0 = pm.ReadU32(c.S0);
            c.A0 = pm.ReadU16(unchecked(c.V0 + 0x2cu));
            c.A1 = c.S1;
            // The angles are kept at SP+0x20 and SP+0x22 because the called routines may change
            // $a0-$a3, $v0 and $v1. The second angle is reloaded from the stack for RotMatrixY.
            pm.WriteU16(unchecked(c.SP + 0x20u), (ushort)(c.A0));
            c.V0 = pm.ReadU32(c.S0);
            c.A0 = unchecked(c.A0 << (int)(0x10u & 31));
            c.V0 = pm.ReadU16(unchecked(c.V0 + 0x2eu));
            c.A0 = unchecked((uint)((int)c.A0 >> (int)(0x10u & 31)));
            pm.WriteU16(unchecked(c.SP + 0x22u), (ushort)(c.V0));
            c.RA = 0x801a2184u;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = unchecked((uint)(short)pm.ReadU16(unchecked(c.SP + 0x22u)));
            c.A1 = c.S1;
            c.RA = 0x801a2190u;
            SoTN_main.RotMatrixY(c, m);
        }
        c.V0 = pm.ReadU32(c.S0);
        c.V0 = pm.ReadU16(unchecked(c.V0 + 0x1au));
        c.A1 = c.S1;
        c.A0 = unchecked(c.V0 << (int)(0x10u & 31));
        c.A0 = unchecked((uint)((int)c.A0 >> (int)(0x10u & 31)));
        pm.WriteU16(unchecked(c.SP + 0x24u), (ushort)(c.V0));
        c.RA = 0x801a21b0u;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = unchecked(c.SP + 0x28u);
        c.A1 = c.S2;
        c.RA = 0x801a21c0u;
        SoTN_main.TransMatrix(c, m);
        c.V0 = pm.ReadU8(unchecked(c.S0 + 0x2bu));
        c.V0 = unchecked(c.V0 & 0x10u);
        if (c.V0 == 0u)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = pm.ReadU32(c.S0);
            c.V0 = (uint)(short)pm.ReadU16(unchecked(c.V0 + 32u));     // +0x20
            // ScaleMatrix reuses the vector slot at SP+0x28 that TransMatrix has already read, so
            // the scale step must stay after TransMatrix. 0x1000 is 1.0 in the GTE's 4.12 fixed
            // point, so the third axis is left unscaled.
            pm.WriteU32(unchecked(c.SP + 0x28u), c.V0);
            c.V0 = pm.ReadU32(c.S0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)pm.ReadU16(unchecked(c.V0 + 34u));    // +0x22
            c.V0 = 0x1000u;
            pm.WriteU32(unchecked(c.SP + 0x30u), c.V0);
            pm.WriteU32(unchecked(c.SP + 0x2cu), c.V1);
            c.RA = 0x801a2204u;
            SoTN_main.ScaleMatrix(c, m);
        }
        c.A0 = c.S1;
        c.RA = 0x801a220cu;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 0x801a2214u;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 0x400u;
        c.RA = 0x801a221cu;
        SoTN_main.SetGeomScreen(c, m);

        c.V0 = pm.ReadU32(c.S0);
        // The geometry offset takes the high halves of the two words advanced under flag 0x08:
        // +0x14, and +0xa, the upper half of the word at +8. The projected quad therefore follows
        // them.
        c.A0 = (uint)(short)pm.ReadU16(unchecked(c.V0 + 0x14u));
        c.A1 = (uint)(short)pm.ReadU16(unchecked(c.V0 + 0xau));
        c.RA = 0x801a2234u;
        SoTN_main.SetGeomOffset(c, m);

        // Corner vertices (x, y, 0) at SP+0x38/+0x40/+0x48/+0x50: plus or minus half
        // of the values at +0x1c (x) and +0x1e (y).
        c.V0 = pm.ReadU32(c.S0);
        c.V0 = (uint)(short)pm.ReadU16(unchecked(c.V0 + 0x1cu));
        // Half of the signed size is negated and halved toward zero, because the sign bit is added
        // before the arithmetic shift. Odd sizes therefore stay symmetric: a width of 7 gives
        // corners at -3 and +3.
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = unchecked(c.V0 + c.V1);      // ... round toward zero
        c.V0 = (uint)((int)c.V0 >> 1);
        pm.WriteU16(unchecked(c.SP + 0x38u), (ushort)(c.V0));  // SP+0x38
        c.V0 = pm.ReadU32(c.S0);
        c.V0 = (uint)(short)pm.ReadU16(unchecked(c.V0 + 30u));     // +0x1e
        pm.WriteU16(unchecked(c.SP + 0x3Cu), (ushort)(0u));    // SP+0x3C
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        pm.WriteU16(unchecked(c.SP + 0x3Au), (ushort)(c.V0));  // SP+0x3A

        c.V0 = pm.ReadU32(c.S0);
        c.V0 = (uint)(short)pm.ReadU16(unchecked(c.V0 + 0x1cu));
        c.V0 = unchecked(c.V0 << (int)(0x10u & 31));
        c.V1 = (uint)((int)c.V0 >> (int)(0x10u & 31));
        c.V0 = unchecked(c.V0 >> 31);
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = (uint)((int)c.V1 >> 1);
        pm.WriteU16(unchecked(c.SP + 0x40u), (ushort)(c.V1));  // SP+0x40
        c.V0 = pm.ReadU32(c.S0);
        c.V0 = (uint)(short)pm.ReadU16(unchecked(c.V0 + 30u));     // +0x1e
        pm.WriteU16(unchecked(c.SP + 0x44u), (ushort)(0u));    // SP+0x44
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        pm.WriteU16(unchecked(c.SP + 0x42u), (ushort)(c.V0));  // SP+0x42

        c.V0 = pm.ReadU32(c.S0);
        c.V0 = (uint)(short)pm.ReadU16(unchecked(c.V0 + 0x1cu));
        c.V0 = 0u - c.V0;
        c.V1 = c.V0 >> 31;
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        pm.WriteU16(unchecked(c.SP + 0x48u), (ushort)(c.V0));  // SP+0x48
        c.V0 = pm.ReadU32(c.S0);
        c.V1 = pm.ReadU16(unchecked(c.V0 + 0x1eu));
        pm.WriteU16(unchecked(c.SP + 0x4Cu), (ushort)(0u));    // SP+0x4C
        c.V1 = unchecked(c.V1 << (int)(0x10u & 31));
        c.V0 = (uint)((int)c.V1 >> (int)(0x10u & 31));
        c.V1 = unchecked(c.V1 >> 31);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        pm.WriteU16(unchecked(c.SP + 0x4Au), (ushort)(c.V0));  // SP+0x4A

        c.V0 = pm.ReadU32(c.S0);
        c.V0 = pm.ReadU16(unchecked(c.V0 + 0x1cu));
        c.V0 = unchecked(c.V0 << (int)(0x10u & 31));
        c.V1 = (uint)((int)c.V0 >> (int)(0x10u & 31));
        c.V0 = unchecked(c.V0 >> 31);
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 = (uint)((int)c.V1 >> 1);
        pm.WriteU16(unchecked(c.SP + 0x50u), (ushort)(c.V1));  // SP+0x50
        c.V0 = pm.ReadU32(c.S0);
        c.V1 = pm.ReadU16(unchecked(c.V0 + 0x1eu));
        pm.WriteU16(unchecked(c.SP + 0x54u), (ushort)(0u));    // SP+0x54
        c.V1 = unchecked(c.V1 << (int)(0x10u & 31));
        c.V0 = (uint)((int)c.V1 >> (int)(0x10u & 31));
        c.V1 = unchecked(c.V1 >> 31);
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        pm.WriteU16(unchecked(c.SP + 0x52u), (ushort)(c.V0));  // SP+0x52

        // ── project each corner with Rtps ──
        c.V0 = c.SP + 0x38u;
        // Corners go in the order (-x,-y), (+x,-y), (-x,+y), (+x,+y). They land 0xc apart at +8,
        // +0x14, +0x20 and +0x2c, next to the byte groups set at +4, +0x10, +0x1c and +0x28.
        uint gte0lo = pm.ReadU32(c.V0 + 0x0u);
        Gte.Write(0, gte0lo);                  // VXY0
        uint gte0hi = pm.ReadU32(c.V0 + 0x4u);
        // Only the low halfword, the zero written at +4, matters for VZ0. The halfword at +6 is
        // not written here.
        Gte.Write(1, gte0hi);                  // VZ0
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 8u;
        uint result = Gte.Read(14);     // GTE-14 SXY2 read into structure+0x08
        pm.WriteU32(unchecked(c.V0 + 0x0u), result);

        c.V0 = c.SP + 0x40u;
        uint gte0lo_1 = pm.ReadU32(c.V0 + 0u);
        Gte.Write(0, gte0lo_1);                  // VXY0
        uint gte0hi_1 = pm.ReadU32(c.V0 + 0x4u);
        Gte.Write(1, gte0hi_1);                  // VZ0
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 20u;
        uint result_1 = Gte.Read(14);     // GTE-14 SXY2 read at structure+0x14
        pm.WriteU32(unchecked(c.V0 + 0x0u), result_1);

        c.V0 = c.SP + 0x48u;
        uint gte0lo_2 = pm.ReadU32(c.V0 + 0u);
        Gte.Write(0, gte0lo_2);                  // VXY0
        uint gte0hi_2 = pm.ReadU32(c.V0 + 0x4u);
        Gte.Write(1, gte0hi_2);                  // VZ0
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 32u;
        uint result_2 = Gte.Read(14);     // GTE-14 SXY2 read at structure+0x20
        pm.WriteU32(unchecked(c.V0 + 0x0u), result_2);

        c.V0 = c.SP + 0x50u;
        uint gte0lo_3 = pm.ReadU32(c.V0 + 0u);
        Gte.Write(0, gte0lo_3);                  // VXY0
        uint gte0hi_3 = pm.ReadU32(c.V0 + 0x4u);
        Gte.Write(1, gte0hi_3);                  // VZ0
        Gte.Rtps(12, false);
        c.V0 = c.S0 + 44u;
        uint result_3 = Gte.Read(14);     // GTE-14 SXY2 read at structure+0x2c
        pm.WriteU32(unchecked(c.V0 + 0x0u), result_3);

        c.RA = pm.ReadU32(c.SP + 0x8cu);
        c.S2 = pm.ReadU32(c.SP + 0x88u);
        c.S1 = pm.ReadU32(c.SP + 0x84u);
        c.S0 = pm.ReadU32(c.SP + 0x80u);
        c.SP = unchecked(c.SP + 0x90u);
        }

        // UpdateAnimation_dre — replacement for UpdateAnimation. Steps the entity at $a1
        // through the 5-byte frame entries at $a0: while the frame timer at +0x1f runs it
        // is decremented; otherwise the next entry is loaded (a zero duration restarts
        // from the first entry, 0xff ends the animation with $v0 = 0).
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_dre(CpuContext c, IMemory m)
        {
        PSMemory pm = (PSMemory)m;
        // Cleared on restart and at the end marker, which skips the decrement and leaves $v0 = 0.
        bool advance = true;
        // addiu $sp, $sp, -8
        c.SP = unchecked(c.SP - 8u);
        // move $t0, $a0
        c.T0 = c.A0;
        // move $a3, $a1
        c.A3 = c.A1;
        // lbu $v0, 0x13($a3)
        c.V0 = pm.ReadU8(unchecked(c.A3 + 0x13u));
        // addu $a2, $zero, $zero
        c.A2 = unchecked(0u);
        // sll $v1, $v0, 2
        c.V1 = unchecked(((uint)(c.V0 << (int)(2u & 31))));
        // addu $v1, $v1, $v0
        c.V1 = unchecked(c.V1 + c.V0);
        // andi $v1, $v1, 0xff
        c.V1 = unchecked(c.V1 & 0xffu);
        // lbu $v0, 0x1f($a3)
        c.V0 = pm.ReadU8(unchecked(c.A3 + 0x1fu));
        // A running timer only counts down. The entry address computed on this path goes unused.
        if (c.V0 != 0u)
        {
            c.A1 = unchecked(c.T0 + c.V1);
        }
        else
        {
            // Entry offset = (index at +0x13 * 5) & 0xff. Index 3 gives offset 15, while index 52
            // wraps to offset 4, so only indices 0-51 reach distinct entries.
            c.A1 = unchecked(c.T0 + c.V1);
            c.V1 = pm.ReadU8(c.A1);
            if (c.V1 == 0u)
            {
                c.V0 = unchecked(0u + 0xffu);
                // restart from the first frame entry
                pm.WriteU8(unchecked(c.A3 + 0x13u), (byte)(0));
                // The timer gets entry 0's duration without the usual decrement, so after a
                // restart entry 0 lasts one call longer than a normal load: duration 3 is shown
                // for 4 calls. Restart returns $v0 = 0, the same as the end marker.
                pm.WriteU8(unchecked(c.A3 + 0x1fu), (byte)(0));
                c.V0 = pm.ReadU8(c.T0);
                pm.WriteU8(unchecked(c.A3 + 0x1fu), (byte)(c.V0));
                c.V0 = 0u;
                c.A1 = pm.ReadU8(unchecked(c.T0 + 4u));
                c.A0 = pm.ReadU8(unchecked(c.T0 + 1u));
                c.A2 = pm.ReadU8(unchecked(c.T0 + 3u));
                c.V1 = pm.ReadU8(unchecked(c.T0 + 2u));
                c.A1 = unchecked(((uint)(c.A1 << (int)(8u & 31))));
                c.A2 = unchecked(c.A2 + c.A1);
                c.V1 = unchecked(((uint)(c.V1 << (int)(8u & 31))));
                c.A0 = unchecked(c.A0 + c.V1);
                // Same unpacking as the load path below, applied to entry 0. The index becomes 1.
                pm.WriteU16(c.SP, (ushort)(c.A2));
                c.A2 = unchecked(c.A0 + c.A2);
                pm.WriteU16(unchecked(c.A3 + 0xcu), (ushort)(c.A0));
                c.V1 = pm.ReadU8(c.SP);
                c.A1 = pm.ReadU8(unchecked(c.A3 + 0x13u));
                c.V1 = unchecked(c.A0 + c.V1);
                pm.WriteU16(unchecked(c.A3 + 0x18u), (ushort)(c.V1));
                c.V1 = pm.ReadU8(unchecked(c.SP + 1u));
                c.A1 = unchecked(((uint)(c.A1 + 0x1u)));
                pm.WriteU16(unchecked(c.A3 + 0x30u), (ushort)(c.A2));
                pm.WriteU8(unchecked(c.A3 + 0x13u), (byte)(c.A1));
                c.V1 = unchecked(((uint)(c.V1 << (int)(8u & 31))));
                c.A0 = unchecked(c.A0 + c.V1);
                pm.WriteU16(unchecked(c.A3 + 0x24u), (ushort)(c.A0));
                advance = false;
            }
            else
            {
                c.V0 = unchecked(0u + 0xffu);
                if (c.V1 == c.V0)
                {
                    // end marker
                    c.A2 = unchecked(0u + 0x80u);
                    // Nothing is written for the end marker. The index stays on it and the timer
                    // stays 0, so every later call returns 0 again until +0x13 changes.
                    c.V0 = 0u;
                    advance = false;
                }
                else
                {
                    c.A2 = unchecked(0u + 0x80u);
                    // load the current frame entry
                    c.V0 = pm.ReadU8(c.A1);
                    c.A1 = unchecked(c.A1 + 1u);
                    pm.WriteU8(unchecked(c.A3 + 0x1fu), (byte)(c.V0));
                    c.V1 = pm.ReadU8(c.A1);
                    c.A0 = pm.ReadU8(unchecked(c.A1 + 1u));
                    c.A1 = unchecked(c.A1 + 2u);
                    c.V0 = pm.ReadU8(unchecked(c.A1 + 1u));
                    c.A1 = pm.ReadU8(c.A1);
                    c.V0 = unchecked(((uint)(c.V0 << (int)(8u & 31))));
                    c.A1 = unchecked(c.A1 + c.V0);
                    c.A0 = unchecked(((uint)(c.A0 << (int)(8u & 31))));
                    c.V1 = unchecked(c.V1 + c.A0);
                    // Entry layout: byte 0 is the duration, bytes 1-2 are halfword A and bytes 3-4
                    // are halfword B, both little-endian. B goes through the stack slot so its
                    // bytes can be read back separately. Results: +0xc = A, +0x18 = A + (B &
                    // 0xff), +0x24 = A + (B & 0xff00), +0x30 = A + B. For A = 0x2010 and B =
                    // 0x1008 these are 0x2010, 0x2018, 0x3010 and 0x3018. The sums are 16-bit, so
                    // a low-byte sum above 0xff carries into the high byte.
                    pm.WriteU16(c.SP, (ushort)(c.A1));
                    c.A1 = unchecked(c.V1 + c.A1);
                    pm.WriteU16(unchecked(c.A3 + 0xcu), (ushort)(c.V1));
                    c.V0 = pm.ReadU8(c.SP);
                    c.A0 = pm.ReadU8(unchecked(c.A3 + 0x13u));
                    c.V0 = unchecked(c.V1 + c.V0);
                    pm.WriteU16(unchecked(c.A3 + 0x18u), (ushort)(c.V0));
                    c.V0 = pm.ReadU8(unchecked(c.SP + 1u));
                    c.A0 = unchecked(((uint)(c.A0 + 0x1u)));
                    pm.WriteU16(unchecked(c.A3 + 0x30u), (ushort)(c.A1));
                    pm.WriteU8(unchecked(c.A3 + 0x13u), (byte)(c.A0));
                    c.V0 = unchecked(((uint)(c.V0 << (int)(8u & 31))));
                    c.V1 = unchecked(c.V1 + c.V0);
                    pm.WriteU16(unchecked(c.A3 + 0x24u), (ushort)(c.V1));
                }
            }
        }
        if (advance)
        {
            // $v0 = $a2 | 1; frame timer at 0x1f counts down
            c.V0 = unchecked(c.A2 | 1u);
            c.V1 = pm.ReadU8(unchecked(c.A3 + 0x1fu));
            c.V0 = unchecked(c.V0 & 0xffu);
            // addiu $v1, $v1, -1
            c.V1 = unchecked(c.V1 + 0xffffffffu);
            // sb $v1, 0x1f($a3)
            pm.WriteU8(unchecked(c.A3 + 0x1fu), (byte)(c.V1));
        }
        // addiu $sp, $sp, 8
        c.SP = unchecked(c.SP + 0x8u);
        // jr $ra
        }

        // FindFirstUnkPrim_dre — replacement for FindFirstUnkPrim. Walks the list at $a0
        // (next pointer at +0) and returns in $v0 the first node whose byte at +0x2b is
        // zero, or 0 when there is none.
        //
        // FindFirstUnkPrim2_dre — replacement for FindFirstUnkPrim2. Returns in $v0 the
        // first node that starts a run of ($a1 & 0xff) consecutive nodes whose byte at
        // +0x2b is zero, or 0 when there is none.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_dre(CpuContext c, IMemory m)
        {
        PSMemory pm = (PSMemory)m;
        // beqz $a0
        //             addu $v0, $zero, $zero
        if (c.A0 == 0u) { c.V0 = unchecked(0u); return; }
        c.V0 = unchecked(0u);
        while (true)
        {
            Interrupts.Poll(c, m);
            // lbu $v1, 0x2b($a0)
            c.V0 = pm.ReadU8(unchecked(c.A0 + 0x2bu));
            if (c.V0 == 0u) { c.V0 = unchecked(c.A0); return; }   // found → node ptr
            // addu $v0, $zero, $a0
            c.V0 = unchecked(c.A0);
            // lw $a0, 0($a0)
            c.A0 = pm.ReadU32(c.A0);
            // A null next pointer ends the search with 0.
            if (c.A0 == 0u) break;
            c.V0 = unchecked(0u);
        }
        c.V0 = unchecked(0u);
        // jr $ra ; nop
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_dre(CpuContext c, IMemory m)
        {
        PSMemory pm = (PSMemory)m;
        // beqz $a0
        //             addu $v0, $zero, $zero
        if (c.A0 == 0u) { c.V0 = unchecked(0u); return; }
        c.V0 = unchecked(0u);
        // andi $t0, $a1, 0xff
        c.T0 = unchecked(c.A1 & 0xffu);
        while (true)
        {
            Interrupts.Poll(c, m);
            // lbu $v1, 0x2b($a0)
            c.V0 = pm.ReadU8(unchecked(c.A0 + 0x2bu));
            // bnez $v1
            //             addiu $v1, $zero, 1
            if (c.V0 != 0u) { c.V1 = unchecked(1u); }
            else
            {
                c.V1 = unchecked(1u);
                // slt $v0, $v1, $t0
                c.V0 = unchecked(((int)c.V1 < (int)c.T0) ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    c.A3 = unchecked(c.A0);
                }
                else
                {
                    c.A3 = unchecked(c.A0);
                    c.A2 = unchecked(c.A1 & 0xffu);
                    do
                    {
                        Interrupts.Poll(c, m);
                        // lw $a0, 0($a0)
                        c.A0 = pm.ReadU32(c.A0);
                        // The chain ended inside a run, so no later run can fit and 0 is returned
                        // at once.
                        if (c.A0 == 0u) { c.V0 = unchecked(0u); return; }
                        c.V0 = unchecked(0u);
                        // lbu $v0, 0x2b($a0)
                        c.V0 = pm.ReadU8(unchecked(c.A0 + 0x2bu));
                        // A nonzero byte cuts the run short. $a0 stays on that node, so the outer
                        // search resumes after it without rechecking the run. Example: count 3
                        // over bytes 0,0,1,0,0,0 returns the fourth node.
                        if (c.V0 != 0u) break;
                        // slt $v0, $v1, $a2
                        c.V1 = unchecked(c.V1 + 1u);
                        c.V0 = unchecked(((int)c.V1 < (int)c.A2) ? 1u : 0u);
                    }
                    while (c.V0 != 0u);
                }
                // $v1 counts the run including its first node, so equality means the whole run was
                // found, starting at $a3.
                if (c.V1 == c.T0) { c.V0 = c.A3; return; }
                c.V0 = c.A3;
            }
            c.A0 = pm.ReadU32(c.A0);
            if (c.A0 == 0u) break;
            c.V0 = unchecked(0u);
        }
        c.V0 = unchecked(0u);      // end of chain
        }
    }
}
