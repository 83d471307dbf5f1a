using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rtop {
  /// <summary>
  /// Builds the text box from a string at A0 that ends in 0xFF 0x00. The low byte of A1 picks the
  /// placement. The 16-bit result of the call below is always stored at 0x80097414; 304 is stored
  /// at 0x80097410 only when that result is not -1.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void BottomCornerText_rtop(CpuContext c, IMemory m) {
    // Throws InvalidCastException unless m is a PSMemory.
    PSMemory mem = (PSMemory)m;
    // The frame is 96 bytes: a 64-byte text buffer at SP+16 to SP+79, then saved S0, S1 and RA at
    // SP+80, 84 and 88.
    c.SP = (uint)(unchecked((int)c.SP) - 96);
    
    // sw              $s1, 0x0054($sp)
    mem.WriteU32(c.SP + 84, c.S1);
    
    // or              $s1, $zero, $a1
    c.S1 = c.A1;
    
    // addiu           $a1, $sp, 16
    c.A1 = c.SP + 16;
    
    // sw              $s0, 0x0050($sp)
    mem.WriteU32(c.SP + 80, c.S0);
    
    // or              $s0, $zero, $zero
    c.S0 = 0;
    
    // or              $t5, $zero, $zero
    c.T5 = 0;
    
    // addiu           $v0, $zero, 0x3f
    c.V0 = 63;
    
    // sw              $ra, 0x0058($sp)
    mem.WriteU32(c.SP + 88, c.RA);
    
    // Zeroes the buffer. V0 counts 63 down to -1, so 64 bytes are written, ending just below the
    // saved S0. Bytes after the copied text therefore read as zero.
    do {
      Interrupts.Poll(c, m);
      
      // sb              $zero, ($a1)
      mem.WriteU8(c.A1, (byte)0);
      
      // addiu           $v0, $v0, -1
      c.V0 = (uint)(unchecked((int)c.V0) + -1);
      if ((int)c.V0 < 0) {
        break;
      }
      
      // addiu           $a1, $a1, 1
      c.A1 = (uint)(unchecked((int)c.A1) + 1);
      
      // j               L8001AC00
      continue;
    } while (true);
    
    // addiu           $a1, $a1, 1
    c.A1 = (uint)(unchecked((int)c.A1) + 1);
    
    // addiu           $a1, $sp, 16
    c.A1 = c.SP + 16;
    
    // addiu           $v0, $zero, 0xff
    c.V0 = 255;
    
    // Copies the string into the buffer. 0xFF escapes the next byte: 0xFF 0x00 ends the copy, and
    // 0xFF followed by any other byte copies that byte, so a literal 0xFF needs 0xFF 0xFF. The
    // loop stops only on 0xFF 0x00, so the copied text must fit in the 64 bytes.
    while (true) {
      Interrupts.Poll(c, m);
      
      // lbu             $v1, ($a0)
      c.V1 = mem.ReadU8(c.A0);
      if (c.V1 != c.V0) {
        // addiu           $a0, $a0, 1
        c.A0 = (uint)(unchecked((int)c.A0) + 1);
      } else {
        // addiu           $a0, $a0, 1
        c.A0 = (uint)(unchecked((int)c.A0) + 1);
        
        // lbu             $v1, ($a0)
        c.V1 = mem.ReadU8(c.A0);
        
        // The terminator is not copied. The text in the buffer ends at the zero left by the fill.
        if (c.V1 == 0) {
          // addiu           $a0, $a0, 1
          c.A0 = (uint)(unchecked((int)c.A0) + 1);
          break;
        }
        
        // addiu           $a0, $a0, 1
        c.A0 = (uint)(unchecked((int)c.A0) + 1);
      }
      
      // sb              $v1, ($a1)
      mem.WriteU8(c.A1, (byte)c.V1);
      
      // The width in S0 grows by 8 for each non-zero byte and by 4 for each zero byte; T5 counts
      // only the non-zero bytes. Example: three non-zero bytes and one zero give S0 = 28 and T5 =
      // 3.
      if (c.V1 == 0) {
        // addiu           $a1, $a1, 1
        c.A1 = (uint)(unchecked((int)c.A1) + 1);
      } else {
        // addiu           $a1, $a1, 1
        c.A1 = (uint)(unchecked((int)c.A1) + 1);
        
        // addiu           $t5, $t5, 1
        c.T5 = (uint)(unchecked((int)c.T5) + 1);
        
        // addiu           $s0, $s0, 8
        c.S0 = (uint)(unchecked((int)c.S0) + 8);
        continue;
      }
      
      // addiu           $s0, $s0, 4
      c.S0 = (uint)(unchecked((int)c.S0) + 4);
    }
    
    // andi            $a1, $t5, 0xffff
    c.A1 = c.T5 & 65535;
    
    // addiu           $a0, $zero, 6
    c.A0 = 6;
    
    // lui             $v0, 0x8004
    c.V0 = 2147745792;
    
    // lw              $v0, -0x3848($v0)
    c.V0 = mem.ReadU32((uint)((int)c.V0 + -14408));
    
    // addiu           $a1, $a1, 4
    c.A1 = (uint)((int)c.A1 + 4);
    
    // jalr            $v0
    c.RA = 2149241572;
    // Called through the pointer word at 0x8003C7B8 with A0 = 6 and A1 = glyph count + 4. The
    // extra 4 matches the four fixed records filled below, ahead of one record per glyph.
    Dispatcher.Call(c, m, c.V0);
    
    // sll             $v0, $v0, 0x10
    c.V0 = c.V0 << 16;
    
    // sra             $v1, $v0, 0x10
    c.V1 = (uint)((int)c.V0 >> 16);
    
    // addiu           $v0, $zero, -1
    c.V0 = 4294967295u;
    
    // lui             $at, 0x8009
    c.At = 2148073472;
    
    // sw              $v1, 0x7414($at)
    mem.WriteU32((uint)((int)c.At + 29716), c.V1);
    
    // The result is sign-extended from 16 bits and stored before this test, so -1 is stored too,
    // and on -1 nothing else is written. Any other value n indexes 52-byte records from
    // 0x80086FEC: ((n*3)*4 + n)*4 = 52n, so n = 2 starts at 0x80087054.
    if (c.V1 == c.V0) {
      // sll             $v0, $v1, 1
      c.V0 = c.V1 << 1;
    } else {
      // sll             $v0, $v1, 1
      c.V0 = c.V1 << 1;
      
      // addu            $v0, $v0, $v1
      c.V0 = c.V0 + c.V1;
      
      // sll             $v0, $v0, 2
      c.V0 = c.V0 << 2;
      
      // addu            $v0, $v0, $v1
      c.V0 = c.V0 + c.V1;
      
      // sll             $v0, $v0, 2
      c.V0 = c.V0 << 2;
      
      // lui             $v1, 0x8008
      c.V1 = 2148007936;
      
      // addiu           $v1, $v1, 0x6fec
      c.V1 = (uint)((int)c.V1 + 28652);
      
      // addu            $t4, $v0, $v1
      c.T4 = c.V0 + c.V1;
      
      // addiu           $v0, $zero, 3
      c.V0 = 3;
      
      // sb              $v0, 7($t4)
      mem.WriteU8((uint)((int)c.T4 + 7), (byte)c.V0);
      
      // andi            $v0, $s1, 0xff
      c.V0 = c.S1 & 255;
      
      // sb              $zero, 0x28($t4)
      // sb              $zero, 0x1c($t4)
      // sb              $zero, 0x10($t4)
      // sb              $zero, 4($t4)
      // sb              $zero, 0x29($t4)
      // sb              $zero, 0x1d($t4)
      // sb              $zero, 0x11($t4)
      // sb              $zero, 5($t4)
      // sb              $zero, 0x2a($t4)
      // sb              $zero, 0x1e($t4)
      // sb              $zero, 0x12($t4)
      mem.WriteU8((uint)((int)c.T4 + 40), (byte)0);
      // Zeroes bytes 4-6, 16-18, 28-30 and 40-42 of the first record; byte 6 is zeroed in the
      // branch below. The branch then sets bytes 5 and 17 to 95, or bytes 6 and 18 to 175.
      mem.WriteU8((uint)((int)c.T4 + 28), (byte)0);
      mem.WriteU8((uint)((int)c.T4 + 16), (byte)0);
      mem.WriteU8((uint)((int)c.T4 + 4), (byte)0);
      mem.WriteU8((uint)((int)c.T4 + 41), (byte)0);
      mem.WriteU8((uint)((int)c.T4 + 29), (byte)0);
      mem.WriteU8((uint)((int)c.T4 + 17), (byte)0);
      mem.WriteU8((uint)((int)c.T4 + 5), (byte)0);
      mem.WriteU8((uint)((int)c.T4 + 42), (byte)0);
      mem.WriteU8((uint)((int)c.T4 + 30), (byte)0);
      mem.WriteU8((uint)((int)c.T4 + 18), (byte)0);
      
      // Tests the low byte of the caller's A1, kept in S1.
      if (c.V0 == 0) {
        // sb              $zero, 6($t4)
        mem.WriteU8((uint)((int)c.T4 + 6), (byte)0);
        
        // addiu           $v0, $zero, 0x5f
        c.V0 = 95;
        
        // sb              $v0, 0x11($t4)
        mem.WriteU8((uint)((int)c.T4 + 17), (byte)c.V0);
        
        // sb              $v0, 5($t4)
        mem.WriteU8((uint)((int)c.T4 + 5), (byte)c.V0);
      } else {
        // sb              $zero, 6($t4)
        mem.WriteU8((uint)((int)c.T4 + 6), (byte)0);
        
        // addiu           $v0, $zero, 0xaf
        c.V0 = 175;
        
        // sb              $v0, 0x12($t4)
        mem.WriteU8((uint)((int)c.T4 + 18), (byte)c.V0);
        
        // sb              $v0, 6($t4)
        mem.WriteU8((uint)((int)c.T4 + 6), (byte)c.V0);
      }
      
      // andi            $v0, $s1, 0xff
      c.V0 = c.S1 & 255;
      
      // Zero: T5 = 212 - width, so T5 + width is always 212. Non-zero: T5 = 7 and the width grows
      // by 4. Glyphs start at T5 + 16 and the record edge at +44/+20 is T5 + width + 32. Example
      // with width 28: T5 184, glyphs from 200, edge 244; or T5 7, glyphs from 23, edge 71.
      if (c.V0 == 0) {
        // addiu           $t5, $zero, 7
        c.T5 = 7;
        
        // addiu           $v0, $zero, 0xd4
        c.V0 = 212;
        
        // subu            $t5, $v0, $s0
        c.T5 = c.V0 - c.S0;
      } else {
        // addiu           $t5, $zero, 7
        c.T5 = 7;
        
        // addiu           $s0, $s0, 4
        c.S0 = (uint)((int)c.S0 + 4);
      }
      
      // addu            $v1, $t5, $s0
      c.V1 = c.T5 + c.S0;
      
      // addiu           $v0, $v1, 0x20
      c.V0 = (uint)((int)c.V1 + 32);
      
      // addiu           $t2, $t5, 0xa
      c.T2 = (uint)((int)c.T5 + 10);
      
      // addiu           $t3, $v1, 0x18
      c.T3 = (uint)((int)c.V1 + 24);
      
      // sh              $v0, 0x2c($t4)
      mem.WriteU16((uint)((int)c.T4 + 44), (ushort)c.V0);
      
      // sh              $v0, 0x14($t4)
      mem.WriteU16((uint)((int)c.T4 + 20), (ushort)c.V0);
      
      // addiu           $v0, $zero, 0xd0
      c.V0 = 208;
      
      // sh              $v0, 0x16($t4)
      mem.WriteU16((uint)((int)c.T4 + 22), (ushort)c.V0);
      
      // sh              $v0, 0xa($t4)
      mem.WriteU16((uint)((int)c.T4 + 10), (ushort)c.V0);
      
      // addiu           $v0, $zero, 0xdf
      c.V0 = 223;
      
      // sh              $v0, 0x2e($t4)
      mem.WriteU16((uint)((int)c.T4 + 46), (ushort)c.V0);
      
      // sh              $v0, 0x22($t4)
      mem.WriteU16((uint)((int)c.T4 + 34), (ushort)c.V0);
      
      // addiu           $v0, $zero, 0x1ee
      c.V0 = 494;
      
      // sh              $v0, 0x26($t4)
      mem.WriteU16((uint)((int)c.T4 + 38), (ushort)c.V0);
      
      // addiu           $v0, $zero, 0x11
      c.V0 = 17;
      
      // addiu           $a1, $zero, 0x1f
      c.A1 = 31;
      
      // addiu           $a0, $zero, 0x197
      c.A0 = 407;
      
      // sh              $v0, 0x32($t4)
      mem.WriteU16((uint)((int)c.T4 + 50), (ushort)c.V0);
      
      // addiu           $v0, $t5, -6
      c.V0 = (uint)((int)c.T5 + -6);
      
      // addiu           $t1, $zero, 0xcb
      c.T1 = 203;
      
      // addiu           $t0, $zero, 0x10
      c.T0 = 16;
      
      // addiu           $a2, $zero, 0x18
      c.A2 = 24;
      
      // addiu           $a3, $zero, 0x1ef
      c.A3 = 495;
      
      // sh              $t5, 0x20($t4)
      mem.WriteU16((uint)((int)c.T4 + 32), (ushort)c.T5);
      
      // sh              $t5, 8($t4)
      mem.WriteU16((uint)((int)c.T4 + 8), (ushort)c.T5);
      
      // addiu           $t5, $t5, 0x10
      c.T5 = (uint)((int)c.T5 + 16);
      
      // lw              $t4, ($t4)
      c.T4 = mem.ReadU32(c.T4);
      
      // addiu           $v1, $v1, 0x16
      c.V1 = (uint)((int)c.V1 + 22);
      
      // sh              $v0, 8($t4)
      mem.WriteU16((uint)((int)c.T4 + 8), (ushort)c.V0);
      
      // addiu           $v0, $zero, 0x80
      c.V0 = 128;
      
      // sh              $a1, 0x1a($t4)
      mem.WriteU16((uint)((int)c.T4 + 26), (ushort)c.A1);
      
      // sh              $a0, 0xe($t4)
      mem.WriteU16((uint)((int)c.T4 + 14), (ushort)c.A0);
      
      // sh              $t1, 0xa($t4)
      mem.WriteU16((uint)((int)c.T4 + 10), (ushort)c.T1);
      
      // sb              $v0, 0xc($t4)
      mem.WriteU8((uint)((int)c.T4 + 12), (byte)c.V0);
      
      // sb              $zero, 0xd($t4)
      mem.WriteU8((uint)((int)c.T4 + 13), 0);
      
      // sb              $t0, 0x18($t4)
      mem.WriteU8((uint)((int)c.T4 + 24), (byte)c.T0);
      
      // sb              $a2, 0x19($t4)
      mem.WriteU8((uint)((int)c.T4 + 25), (byte)c.A2);
      
      // sh              $a3, 0x26($t4)
      mem.WriteU16((uint)((int)c.T4 + 38), (ushort)c.A3);
      
      // sh              $zero, 0x32($t4)
      mem.WriteU16((uint)((int)c.T4 + 50), 0);
      
      // lw              $t4, ($t4)
      c.T4 = mem.ReadU32(c.T4);
      
      // addiu           $v0, $zero, 0xa8
      c.V0 = 168;
      
      // sh              $a1, 0x1a($t4)
      mem.WriteU16((uint)((int)c.T4 + 26), (ushort)c.A1);
      
      // sh              $a0, 0xe($t4)
      mem.WriteU16((uint)((int)c.T4 + 14), (ushort)c.A0);
      
      // sh              $v1, 8($t4)
      mem.WriteU16((uint)((int)c.T4 + 8), (ushort)c.V1);
      
      // sh              $t1, 0xa($t4)
      mem.WriteU16((uint)((int)c.T4 + 10), (ushort)c.T1);
      
      // sb              $v0, 0xc($t4)
      mem.WriteU8((uint)((int)c.T4 + 12), (byte)c.V0);
      
      // sb              $zero, 0xd($t4)
      mem.WriteU8((uint)((int)c.T4 + 13), 0);
      
      // sb              $t0, 0x18($t4)
      mem.WriteU8((uint)((int)c.T4 + 24), (byte)c.T0);
      
      // sb              $a2, 0x19($t4)
      mem.WriteU8((uint)((int)c.T4 + 25), (byte)c.A2);
      
      // sh              $a3, 0x26($t4)
      mem.WriteU16((uint)((int)c.T4 + 38), (ushort)c.A3);
      
      // sh              $zero, 0x32($t4)
      mem.WriteU16((uint)((int)c.T4 + 50), 0);
      
      // lw              $t4, ($t4)
      c.T4 = mem.ReadU32(c.T4);
      
      // addiu           $v0, $zero, 4
      c.V0 = 4;
      
      // sb              $v0, 7($t4)
      mem.WriteU8((uint)((int)c.T4 + 7), (byte)c.V0);
      
      // addiu           $v0, $zero, 0xcd
      c.V0 = 205;
      
      // sh              $v0, 0x16($t4)
      mem.WriteU16((uint)((int)c.T4 + 22), (ushort)c.V0);
      
      // sh              $v0, 0xa($t4)
      mem.WriteU16((uint)((int)c.T4 + 10), (ushort)c.V0);
      
      // addiu           $v0, $zero, 0xe1
      c.V0 = 225;
      
      // sh              $v0, 0x2e($t4)
      mem.WriteU16((uint)((int)c.T4 + 46), (ushort)c.V0);
      
      // sh              $v0, 0x22($t4)
      mem.WriteU16((uint)((int)c.T4 + 34), (ushort)c.V0);
      
      // addiu           $v0, $zero, 0x98
      c.V0 = 152;
      
      // sb              $v0, 0x24($t4)
      mem.WriteU8((uint)((int)c.T4 + 36), (byte)c.V0);
      
      // sb              $v0, 0xc($t4)
      mem.WriteU8((uint)((int)c.T4 + 12), (byte)c.V0);
      
      // addiu           $v0, $zero, 0x9c
      c.V0 = 156;
      
      // sb              $v0, 0x30($t4)
      mem.WriteU8((uint)((int)c.T4 + 48), (byte)c.V0);
      
      // sb              $v0, 0x18($t4)
      mem.WriteU8((uint)((int)c.T4 + 24), (byte)c.V0);
      
      // addiu           $v0, $zero, 2
      c.V0 = 2;
      
      // sb              $v0, 0x19($t4)
      mem.WriteU8((uint)((int)c.T4 + 25), (byte)c.V0);
      
      // sb              $v0, 0xd($t4)
      mem.WriteU8((uint)((int)c.T4 + 13), (byte)c.V0);
      
      // addiu           $v0, $zero, 0x16
      c.V0 = 22;
      
      // sh              $a1, 0x1a($t4)
      mem.WriteU16((uint)((int)c.T4 + 26), (ushort)c.A1);
      
      // sh              $a0, 0xe($t4)
      mem.WriteU16((uint)((int)c.T4 + 14), (ushort)c.A0);
      
      // sh              $t2, 0x20($t4)
      mem.WriteU16((uint)((int)c.T4 + 32), (ushort)c.T2);
      
      // sh              $t2, 8($t4)
      mem.WriteU16((uint)((int)c.T4 + 8), (ushort)c.T2);
      
      // sh              $t3, 0x2c($t4)
      mem.WriteU16((uint)((int)c.T4 + 44), (ushort)c.T3);
      
      // sh              $t3, 0x14($t4)
      mem.WriteU16((uint)((int)c.T4 + 20), (ushort)c.T3);
      
      // sb              $v0, 0x31($t4)
      mem.WriteU8((uint)((int)c.T4 + 49), (byte)c.V0);
      
      // sb              $v0, 0x25($t4)
      mem.WriteU8((uint)((int)c.T4 + 37), (byte)c.V0);
      
      // sh              $a3, 0x26($t4)
      mem.WriteU16((uint)((int)c.T4 + 38), (ushort)c.A3);
      
      // sh              $zero, 0x32($t4)
      mem.WriteU16((uint)((int)c.T4 + 50), 0);
      
      // lw              $t4, ($t4)
      c.T4 = mem.ReadU32(c.T4);
      
      // A zero link after the four fixed records means there are no glyph records. A1 is reset to
      // the buffer start either way.
      if (c.T4 == 0) {
        // addiu           $a1, $sp, 16
        c.A1 = c.SP + 16;
      } else {
        // addiu           $a1, $sp, 16
        c.A1 = c.SP + 16;
        
        // addiu           $t1, $zero, 0x1e
        c.T1 = 30;
        
        // addiu           $t0, $zero, 0x196
        c.T0 = 406;
        
        // addiu           $a0, $zero, 8
        c.A0 = 8;
        
        // addiu           $a3, $zero, 0x1f0
        c.A3 = 496;
        
        // addiu           $a2, $zero, 0xd4
        c.A2 = 212;
        
        // Fills one 8x8 record per non-zero byte: x = T5, u = low nibble * 8, v = high nibble * 8
        // (mask 0xF0, then shift right by 1). Example: byte 0x25 gives u 40, v 16. Zero bytes take
        // no record and only move x by 4. The loop ends on a zero link, not at the end of the
        // text.
        do {
          Interrupts.Poll(c, m);
          
          // lbu             $v1, ($a1)
          c.V1 = mem.ReadU8(c.A1);
          
          if (c.V1 == 0) {
            // addiu           $a1, $a1, 1
            c.A1 = (uint)((int)c.A1 + 1);
          } else {
            // addiu           $a1, $a1, 1
            c.A1 = (uint)((int)c.A1 + 1);
            
            // sh              $t5, 8($t4)
            mem.WriteU16((uint)((int)c.T4 + 8), (ushort)c.T5);
            
            // andi            $v0, $v1, 0xf
            c.V0 = c.V1 & 15;
            
            // sll             $v0, $v0, 3
            c.V0 = c.V0 << 3;
            
            // sb              $v0, 0xc($t4)
            mem.WriteU8((uint)((int)c.T4 + 12), (byte)c.V0);
            
            // andi            $v0, $v1, 0xf0
            c.V0 = c.V1 & 240;
            
            // srl             $v0, $v0, 1
            c.V0 = c.V0 >> 1;
            
            // sh              $t1, 0x1a($t4)
            mem.WriteU16((uint)((int)c.T4 + 26), (ushort)c.T1);
            
            // sh              $t0, 0xe($t4)
            mem.WriteU16((uint)((int)c.T4 + 14), (ushort)c.T0);
            
            // sb              $v0, 0xd($t4)
            mem.WriteU8((uint)((int)c.T4 + 13), (byte)c.V0);
            
            // sb              $a0, 0x19($t4)
            mem.WriteU8((uint)((int)c.T4 + 25), (byte)c.A0);
            
            // sb              $a0, 0x18($t4)
            mem.WriteU8((uint)((int)c.T4 + 24), (byte)c.A0);
            
            // sh              $a3, 0x26($t4)
            mem.WriteU16((uint)((int)c.T4 + 38), (ushort)c.A3);
            
            // sh              $zero, 0x32($t4)
            mem.WriteU16((uint)((int)c.T4 + 50), 0);
            
            // sh              $a2, 0xa($t4)
            mem.WriteU16((uint)((int)c.T4 + 10), (ushort)c.A2);
            
            // lw              $t4, ($t4)
            c.T4 = mem.ReadU32(c.T4);
            
            // addiu           $t5, $t5, 8
            c.T5 = (uint)((int)c.T5 + 8);
            continue;
          }
          
          // addiu           $t5, $t5, 4
          c.T5 = (uint)((int)c.T5 + 4);
        } while (c.T4 != 0);
      }
      
      // addiu           $v0, $zero, 0x130
      c.V0 = 304;
      
      // lui             $at, 0x8009
      c.At = 2148073472;
      
      // sw              $v0, 0x7410($at)
      mem.WriteU32((uint)((int)c.At + 29712), c.V0);
    }
    
    // lw              $ra, 0x0058($sp)
    c.RA = mem.ReadU32(c.SP + 88);
    
    // lw              $s1, 0x0054($sp)
    c.S1 = mem.ReadU32(c.SP + 84);
    
    // lw              $s0, 0x0050($sp)
    c.S0 = mem.ReadU32(c.SP + 80);
    
    // jr              $ra
    // addiu           $sp, $sp, 0x60
    c.SP = (uint)(unchecked((int)c.SP) + 96);
    
    return;
  }
}
