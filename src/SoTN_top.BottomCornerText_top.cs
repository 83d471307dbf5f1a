using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Draws a notice box from an encoded message whose address is in A0. A nonzero low byte of A1
    /// starts the text at the left; zero right-aligns it to x 212.
    /// </summary>
    public static partial class SoTN_top
    {
        // Function: BottomCornerText_top
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BottomCornerText_top(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if the memory passed in is any other IMemory
            // implementation.
            PSMemory psm = (PSMemory)m;
            // addiu $sp, $sp, -0x60
            c.SP = c.SP - 96u;
            // sw $s1, 0x54($sp)
            psm.WriteU32(c.SP + 84u, c.S1);
            // or $s1, $a1, $zero
            c.S1 = c.A1;
            // addiu $a1, $sp, 0x10
            c.A1 = c.SP + 16u;
            // sw $s0, 0x50($sp)
            psm.WriteU32(c.SP + 80u, c.S0);
            // or $s0, $zero, $zero
            c.S0 = 0u;
            // or $t5, $zero, $zero
            c.T5 = 0u;
            // addiu $v0, $zero, 0x3f
            c.V0 = 63u;
            // sw $ra, 0x58($sp)
            psm.WriteU32(c.SP + 88u, c.RA);
        // Zeroes the 64-byte buffer at SP+16..SP+79, which ends right below the saved S0. The
        // counter runs from 63 down to -1, so there are 64 stores.
        L_80084534:
            Interrupts.Poll(c, m);
            // sb $zero, 0x0($a1)
            psm.WriteU8(c.A1, (byte)(0u));
            // addiu $v0, $v0, -0x1
            c.V0 = c.V0 - 1u;
            // bgez $v0, L_80084534
            if ((int)(c.V0) >= 0)
            {
                // addiu $a1, $a1, 0x1
                c.A1 = c.A1 + 1u;
                // This increment sits in the branch delay slot, so it runs on both paths. The
                // extra one after exit is discarded when A1 is reset to SP+16.
                goto L_80084534;
            }
            // addiu $a1, $a1, 0x1
            c.A1 = c.A1 + 1u;
            // addiu $a1, $sp, 0x10
            c.A1 = c.SP + 16u;
            // addiu $v0, $zero, 0xff
            c.V0 = 255u;
        // Decodes into the buffer, with 0xFF escaping the next byte: 0xFF 0x00 ends the message,
        // and 0xFF followed by any other byte stores that byte. T5 counts stored nonzero bytes and
        // S0 sums their pixel width.
        L_80084560:
            Interrupts.Poll(c, m);
            // lbu $v1, 0x0($a0)
            c.V1 = psm.ReadU8(c.A0);
            // bne $v1, $v0, L_800845D8
            if (c.V1 != c.V0)
            {
                // addiu $a0, $a0, 0x1
                c.A0 = c.A0 + 1u;
                // Any byte other than 0xFF, zero included, is stored as is.
                goto L_800845D8;
            }
            // addiu $a0, $a0, 0x1
            c.A0 = c.A0 + 1u;
            // lbu $v1, 0x0($a0)
            c.V1 = psm.ReadU8(c.A0);
            // beq $v1, $zero, L_800845D4
            if (c.V1 == 0u)
            {
                // addiu $a0, $a0, 0x1
                c.A0 = c.A0 + 1u;
                // 0xFF 0x00 is the only terminator; a plain zero does not stop decoding.
                goto L_800845D4;
            }
            // addiu $a0, $a0, 0x1
            c.A0 = c.A0 + 1u;
        // A zero byte is still written so the glyph loop later treats it as a gap.
        L_800845D8:
            // sb $v1, 0x0($a1)
            psm.WriteU8(c.A1, (byte)(c.V1));
            // beq $v1, $zero, L_80084620
            if (c.V1 == 0u)
            {
                // addiu $a1, $a1, 0x1
                c.A1 = c.A1 + 1u;
                // A zero byte adds 4 to the width and draws no glyph, so it is not counted in T5.
                goto L_80084620;
            }
            // addiu $a1, $a1, 0x1
            c.A1 = c.A1 + 1u;
            // addiu $t5, $t5, 0x1
            c.T5 = c.T5 + 1u;
            // addiu $s0, $s0, 0x8
            c.S0 = c.S0 + 8u;
            // j L_80084560
            goto L_80084560;
        // Example: bytes 41 00 42 give T5 = 2 and S0 = 8 + 4 + 8 = 20.
        L_80084620:
            // addiu $s0, $s0, 0x4
            c.S0 = c.S0 + 4u;
            // j L_80084560
            goto L_80084560;
        // Asks the routine whose pointer is stored at 0x8003C7B8 for T5 + 4 records, four for the
        // frame and one per glyph. The count is masked to 16 bits.
        L_800845D4:
            // andi $a1, $t5, 0xffff
            c.A1 = c.T5 & 65535u;
            // addiu $a0, $zero, 0x6
            c.A0 = 6u;
            // lui $v0, 0x8004
            c.V0 = 2147745792u;
            // lw $v0, -0x3848($v0)
            c.V0 = psm.ReadU32(c.V0 - 14408u);
            // addiu $a1, $a1, 0x4
            c.A1 = c.A1 + 4u;
            // jalr $v0
            c.RA = 2149286944u;
            // RA is loaded with the address after the call before dispatching, as jalr would. The
            // result is taken as a signed 16-bit index, and -1 means nothing was granted. Records
            // are 52 bytes from 0x80086FEC: the shifts and adds below compute index*52, so index 3
            // gives 0x80086FEC + 156.
            Dispatcher.Call(c, m, c.V0);
            // sll $v0, $v0, 16
            c.V0 = c.V0 << 16;
            // sra $v1, $v0, 16
            c.V1 = (uint)((int)c.V0 >> 16);
            // lui $v0, 0xffff
            c.V0 = 4294901760u;
            // ori $v0, $v0, 0xffff
            c.V0 = 4294967295u;
            // lui $at, 0x8009
            c.At = 2148073472u;
            // sw $v1, 0x7414($at)
            psm.WriteU32(c.At + 29716u, c.V1);
            // beq $v1, $v0, L_800846B8
            if (c.V1 == c.V0)
            {
                // sll $v0, $v1, 1
                c.V0 = c.V1 << 1;
                // The index is stored at 0x80097414 before this check, so -1 is recorded too. This
                // path also skips the store of 304 at the end.
                goto L_800846B8;
            }
            // sll $v0, $v1, 1
            c.V0 = c.V1 << 1;
            // addu $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // sll $v0, $v0, 2
            c.V0 = c.V0 << 2;
            // addu $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // sll $v0, $v0, 2
            c.V0 = c.V0 << 2;
            // lui $v1, 0x8008
            c.V1 = 2148007936u;
            // addiu $v1, $v1, 0x6fec
            c.V1 = c.V1 + 28652u;
            // addu $t4, $v0, $v1
            c.T4 = c.V0 + c.V1;
            // addiu $v0, $zero, 0x3
            c.V0 = 3u;
            // sb $v0, 0x7($t4)
            psm.WriteU8(c.T4 + 7u, (byte)(c.V0));
            // andi $v0, $s1, 0xff
            c.V0 = c.S1 & 255u;
            // sb $zero, 0x28($t4)
            psm.WriteU8(c.T4 + 40u, (byte)(0u));
            // sb $zero, 0x1c($t4)
            psm.WriteU8(c.T4 + 28u, (byte)(0u));
            // sb $zero, 0x10($t4)
            psm.WriteU8(c.T4 + 16u, (byte)(0u));
            // sb $zero, 0x4($t4)
            psm.WriteU8(c.T4 + 4u, (byte)(0u));
            // sb $zero, 0x29($t4)
            psm.WriteU8(c.T4 + 41u, (byte)(0u));
            // sb $zero, 0x1d($t4)
            psm.WriteU8(c.T4 + 29u, (byte)(0u));
            // sb $zero, 0x11($t4)
            psm.WriteU8(c.T4 + 17u, (byte)(0u));
            // sb $zero, 0x5($t4)
            psm.WriteU8(c.T4 + 5u, (byte)(0u));
            // sb $zero, 0x2a($t4)
            psm.WriteU8(c.T4 + 42u, (byte)(0u));
            // sb $zero, 0x1e($t4)
            psm.WriteU8(c.T4 + 30u, (byte)(0u));
            // sb $zero, 0x12($t4)
            psm.WriteU8(c.T4 + 18u, (byte)(0u));
            // beq $v0, $zero, L_80084684
            if (c.V0 == 0u)
            {
                // sb $zero, 0x6($t4)
                psm.WriteU8(c.T4 + 6u, (byte)(0u));
                // The byte at +6 is cleared in the delay slot on both paths, and the set path then
                // overwrites it with 175, as it does +18.
                goto L_80084684;
            }
            // sb $zero, 0x6($t4)
            psm.WriteU8(c.T4 + 6u, (byte)(0u));
            // addiu $v0, $zero, 0xaf
            c.V0 = 175u;
            // sb $v0, 0x12($t4)
            psm.WriteU8(c.T4 + 18u, (byte)(c.V0));
            // j L_800846A8
            // sb $v0, 0x6($t4)
            psm.WriteU8(c.T4 + 6u, (byte)(c.V0));
            // j L_800846A8
            goto L_800846A8;
        // Flag clear: 95 goes to +5 and +17, and every other byte at +4..+6, +16..+18, +28..+30
        // and +40..+42 stays zero.
        L_80084684:
            // addiu $v0, $zero, 0x5f
            c.V0 = 95u;
            // sb $v0, 0x11($t4)
            psm.WriteU8(c.T4 + 17u, (byte)(c.V0));
            // sb $v0, 0x5($t4)
            psm.WriteU8(c.T4 + 5u, (byte)(c.V0));
        // The same flag is tested again to choose the start x in T5.
        L_800846A8:
            // andi $v0, $s1, 0xff
            c.V0 = c.S1 & 255u;
            // beq $v0, $zero, L_800846CC
            if (c.V0 == 0u)
            {
                // addiu $t5, $zero, 0x7
                c.T5 = 7u;
                // Flag set: the text starts at x 7 and the width gets 4 extra.
                goto L_800846CC;
            }
            // addiu $t5, $zero, 0x7
            c.T5 = 7u;
            // j L_800846C8
            // addiu $s0, $s0, 0x4
            c.S0 = c.S0 + 4u;
            // j L_800846C8
            goto L_800846C8;
        // Flag clear: start = 212 - width, so the text span ends at x 212. Example: 5 glyphs give
        // S0 = 40 and a start of 172.
        L_800846CC:
            // addiu $v0, $zero, 0xd4
            c.V0 = 212u;
            // subu $t5, $v0, $s0
            c.T5 = c.V0 - c.S0;
        // V1 = start + width. The first record spans x start..V1+32 and y 208..223. The second
        // sits at start-6, the third at V1+22, and the fourth is a quad from start+10 to V1+24.
        // With start 172 and width 40, the right edge is 244. Each record's first word links to
        // the next.
        L_800846C8:
            // addu $v1, $t5, $s0
            c.V1 = c.T5 + c.S0;
            // addiu $v0, $v1, 0x20
            c.V0 = c.V1 + 32u;
            // addiu $t2, $t5, 0xa
            c.T2 = c.T5 + 10u;
            // addiu $t3, $v1, 0x18
            c.T3 = c.V1 + 24u;
            // sh $v0, 0x2c($t4)
            psm.WriteU16(c.T4 + 44u, (ushort)(c.V0));
            // sh $v0, 0x14($t4)
            psm.WriteU16(c.T4 + 20u, (ushort)(c.V0));
            // addiu $v0, $zero, 0xd0
            c.V0 = 208u;
            // sh $v0, 0x16($t4)
            psm.WriteU16(c.T4 + 22u, (ushort)(c.V0));
            // sh $v0, 0xa($t4)
            psm.WriteU16(c.T4 + 10u, (ushort)(c.V0));
            // addiu $v0, $zero, 0xdf
            c.V0 = 223u;
            // sh $v0, 0x2e($t4)
            psm.WriteU16(c.T4 + 46u, (ushort)(c.V0));
            // sh $v0, 0x22($t4)
            psm.WriteU16(c.T4 + 34u, (ushort)(c.V0));
            // addiu $v0, $zero, 0x1ee
            c.V0 = 494u;
            // sh $v0, 0x26($t4)
            psm.WriteU16(c.T4 + 38u, (ushort)(c.V0));
            // addiu $v0, $zero, 0x11
            c.V0 = 17u;
            // addiu $a1, $zero, 0x1f
            c.A1 = 31u;
            // addiu $a0, $zero, 0x197
            c.A0 = 407u;
            // sh $v0, 0x32($t4)
            psm.WriteU16(c.T4 + 50u, (ushort)(c.V0));
            // addiu $v0, $t5, -0x6
            c.V0 = c.T5 - 6u;
            // addiu $t1, $zero, 0xcb
            c.T1 = 203u;
            // addiu $t0, $zero, 0x10
            c.T0 = 16u;
            // addiu $a2, $zero, 0x18
            c.A2 = 24u;
            // addiu $a3, $zero, 0x1ef
            c.A3 = 495u;
            // sh $t5, 0x20($t4)
            psm.WriteU16(c.T4 + 32u, (ushort)(c.T5));
            // sh $t5, 0x8($t4)
            psm.WriteU16(c.T4 + 8u, (ushort)(c.T5));
            // addiu $t5, $t5, 0x10
            c.T5 = c.T5 + 16u;
            // lw $t4, 0x0($t4)
            c.T4 = psm.ReadU32(c.T4);
            // addiu $v1, $v1, 0x16
            c.V1 = c.V1 + 22u;
            // sh $v0, 0x8($t4)
            psm.WriteU16(c.T4 + 8u, (ushort)(c.V0));
            // addiu $v0, $zero, 0x80
            c.V0 = 128u;
            // sh $a1, 0x1a($t4)
            psm.WriteU16(c.T4 + 26u, (ushort)(c.A1));
            // sh $a0, 0xe($t4)
            psm.WriteU16(c.T4 + 14u, (ushort)(c.A0));
            // sh $t1, 0xa($t4)
            psm.WriteU16(c.T4 + 10u, (ushort)(c.T1));
            // sb $v0, 0xc($t4)
            psm.WriteU8(c.T4 + 12u, (byte)(c.V0));
            // sb $zero, 0xd($t4)
            psm.WriteU8(c.T4 + 13u, (byte)(0u));
            // sb $t0, 0x18($t4)
            psm.WriteU8(c.T4 + 24u, (byte)(c.T0));
            // sb $a2, 0x19($t4)
            psm.WriteU8(c.T4 + 25u, (byte)(c.A2));
            // sh $a3, 0x26($t4)
            psm.WriteU16(c.T4 + 38u, (ushort)(c.A3));
            // sh $zero, 0x32($t4)
            psm.WriteU16(c.T4 + 50u, (ushort)(0u));
            // lw $t4, 0x0($t4)
            c.T4 = psm.ReadU32(c.T4);
            // addiu $v0, $zero, 0xa8
            c.V0 = 168u;
            // sh $a1, 0x1a($t4)
            psm.WriteU16(c.T4 + 26u, (ushort)(c.A1));
            // sh $a0, 0xe($t4)
            psm.WriteU16(c.T4 + 14u, (ushort)(c.A0));
            // sh $v1, 0x8($t4)
            psm.WriteU16(c.T4 + 8u, (ushort)(c.V1));
            // sh $t1, 0xa($t4)
            psm.WriteU16(c.T4 + 10u, (ushort)(c.T1));
            // sb $v0, 0xc($t4)
            psm.WriteU8(c.T4 + 12u, (byte)(c.V0));
            // sb $zero, 0xd($t4)
            psm.WriteU8(c.T4 + 13u, (byte)(0u));
            // sb $t0, 0x18($t4)
            psm.WriteU8(c.T4 + 24u, (byte)(c.T0));
            // sb $a2, 0x19($t4)
            psm.WriteU8(c.T4 + 25u, (byte)(c.A2));
            // sh $a3, 0x26($t4)
            psm.WriteU16(c.T4 + 38u, (ushort)(c.A3));
            // sh $zero, 0x32($t4)
            psm.WriteU16(c.T4 + 50u, (ushort)(0u));
            // lw $t4, 0x0($t4)
            c.T4 = psm.ReadU32(c.T4);
            // addiu $v0, $zero, 0x4
            c.V0 = 4u;
            // sb $v0, 0x7($t4)
            psm.WriteU8(c.T4 + 7u, (byte)(c.V0));
            // addiu $v0, $zero, 0xcd
            c.V0 = 205u;
            // sh $v0, 0x16($t4)
            psm.WriteU16(c.T4 + 22u, (ushort)(c.V0));
            // sh $v0, 0xa($t4)
            psm.WriteU16(c.T4 + 10u, (ushort)(c.V0));
            // addiu $v0, $zero, 0xe1
            c.V0 = 225u;
            // sh $v0, 0x2e($t4)
            psm.WriteU16(c.T4 + 46u, (ushort)(c.V0));
            // sh $v0, 0x22($t4)
            psm.WriteU16(c.T4 + 34u, (ushort)(c.V0));
            // addiu $v0, $zero, 0x98
            c.V0 = 152u;
            // sb $v0, 0x24($t4)
            psm.WriteU8(c.T4 + 36u, (byte)(c.V0));
            // sb $v0, 0xc($t4)
            psm.WriteU8(c.T4 + 12u, (byte)(c.V0));
            // addiu $v0, $zero, 0x9c
            c.V0 = 156u;
            // sb $v0, 0x30($t4)
            psm.WriteU8(c.T4 + 48u, (byte)(c.V0));
            // sb $v0, 0x18($t4)
            psm.WriteU8(c.T4 + 24u, (byte)(c.V0));
            // addiu $v0, $zero, 0x2
            c.V0 = 2u;
            // sb $v0, 0x19($t4)
            psm.WriteU8(c.T4 + 25u, (byte)(c.V0));
            // sb $v0, 0xd($t4)
            psm.WriteU8(c.T4 + 13u, (byte)(c.V0));
            // addiu $v0, $zero, 0x16
            c.V0 = 22u;
            // sh $a1, 0x1a($t4)
            psm.WriteU16(c.T4 + 26u, (ushort)(c.A1));
            // sh $a0, 0xe($t4)
            psm.WriteU16(c.T4 + 14u, (ushort)(c.A0));
            // sh $t2, 0x20($t4)
            psm.WriteU16(c.T4 + 32u, (ushort)(c.T2));
            // sh $t2, 0x8($t4)
            psm.WriteU16(c.T4 + 8u, (ushort)(c.T2));
            // sh $t3, 0x2c($t4)
            psm.WriteU16(c.T4 + 44u, (ushort)(c.T3));
            // sh $t3, 0x14($t4)
            psm.WriteU16(c.T4 + 20u, (ushort)(c.T3));
            // sb $v0, 0x31($t4)
            psm.WriteU8(c.T4 + 49u, (byte)(c.V0));
            // sb $v0, 0x25($t4)
            psm.WriteU8(c.T4 + 37u, (byte)(c.V0));
            // sh $a3, 0x26($t4)
            psm.WriteU16(c.T4 + 38u, (ushort)(c.A3));
            // sh $zero, 0x32($t4)
            psm.WriteU16(c.T4 + 50u, (ushort)(0u));
            // lw $t4, 0x0($t4)
            c.T4 = psm.ReadU32(c.T4);
            // bne $t4, $zero, L_800847EC
            if (c.T4 == 0u)
            {
                // addiu $a1, $sp, 0x10
                c.A1 = c.SP + 16u;
                // If the chain ends after the fourth record, no glyphs are drawn but 304 is still
                // stored.
                goto L_800847E8;
            }
            // addiu $a1, $sp, 0x10
            c.A1 = c.SP + 16u;
            // addiu $t1, $zero, 0x1e
            c.T1 = 30u;
            // addiu $t0, $zero, 0x196
            c.T0 = 406u;
            // addiu $a0, $zero, 0x8
            c.A0 = 8u;
            // addiu $a3, $zero, 0x1f0
            c.A3 = 496u;
            // addiu $a2, $zero, 0xd4
            c.A2 = 212u;
        // Glyphs start at start+16. Each nonzero byte takes the next record: the low nibble*8 goes
        // to +12 and the high nibble*8 to +13, so 0x4A gives 80 and 32. Each glyph is 8x8 at y
        // 212.
        L_800847C4:
            Interrupts.Poll(c, m);
            // lbu $v1, 0x0($a1)
            c.V1 = psm.ReadU8(c.A1);
            // beq $v1, $zero, L_800847F4
            if (c.V1 == 0u)
            {
                // addiu $a1, $a1, 0x1
                c.A1 = c.A1 + 1u;
                // A zero byte takes no record and moves x by 4.
                goto L_800847F4;
            }
            // addiu $a1, $a1, 0x1
            c.A1 = c.A1 + 1u;
            // sh $t5, 0x8($t4)
            psm.WriteU16(c.T4 + 8u, (ushort)(c.T5));
            // andi $v0, $v1, 0xf
            c.V0 = c.V1 & 15u;
            // sll $v0, $v0, 3
            c.V0 = c.V0 << 3;
            // sb $v0, 0xc($t4)
            psm.WriteU8(c.T4 + 12u, (byte)(c.V0));
            // andi $v0, $v1, 0xf0
            c.V0 = c.V1 & 240u;
            // srl $v0, $v0, 1
            c.V0 = c.V0 >> 1;
            // sh $t1, 0x1a($t4)
            psm.WriteU16(c.T4 + 26u, (ushort)(c.T1));
            // sh $t0, 0xe($t4)
            psm.WriteU16(c.T4 + 14u, (ushort)(c.T0));
            // sb $v0, 0xd($t4)
            psm.WriteU8(c.T4 + 13u, (byte)(c.V0));
            // sb $a0, 0x19($t4)
            psm.WriteU8(c.T4 + 25u, (byte)(c.A0));
            // sb $a0, 0x18($t4)
            psm.WriteU8(c.T4 + 24u, (byte)(c.A0));
            // sh $a3, 0x26($t4)
            psm.WriteU16(c.T4 + 38u, (ushort)(c.A3));
            // sh $zero, 0x32($t4)
            psm.WriteU16(c.T4 + 50u, (ushort)(0u));
            // sh $a2, 0xa($t4)
            psm.WriteU16(c.T4 + 10u, (ushort)(c.A2));
            // lw $t4, 0x0($t4)
            c.T4 = psm.ReadU32(c.T4);
            // addiu $t5, $t5, 0x8
            c.T5 = c.T5 + 8u;
            // j L_800847EC
            goto L_800847EC;
        L_800847F4:
            // addiu $t5, $t5, 0x4
            c.T5 = c.T5 + 4u;
        // The loop ends only when the record chain runs out, not at the end of the buffer, so
        // trailing zeros in the buffer just add 4 each to x.
        L_800847EC:
            // bne $t4, $zero, L_800847C4
            if (c.T4 != 0u)
            {
                goto L_800847C4;
            }
        // Reached only when records were granted.
        L_800847E8:
            // addiu $v0, $zero, 0x130
            c.V0 = 304u;
            // lui $at, 0x8009
            c.At = 2148073472u;
            // sw $v0, 0x7410($at)
            psm.WriteU32(c.At + 29712u, c.V0);
        // Restores S0, S1 and RA saved in the prologue; the buffer is released with the frame.
        L_800846B8:
            // lw $ra, 0x58($sp)
            c.RA = psm.ReadU32(c.SP + 88u);
            // lw $s1, 0x54($sp)
            c.S1 = psm.ReadU32(c.SP + 84u);
            // lw $s0, 0x50($sp)
            c.S0 = psm.ReadU32(c.SP + 80u);
            // jr $ra
            // addiu $sp, $sp, 0x60
            c.SP = c.SP + 96u;
            // jr $ra
            return;
        }
    }
}
