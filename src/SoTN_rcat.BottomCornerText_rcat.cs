/*
 * Builds an on-screen text label from an encoded byte string (A0) and a mode value (A1). It
 * decodes the string into a 64-byte stack buffer while counting glyphs and measuring width, then
 * calls a routine, whose address is read from a fixed memory word, for a linked chain of 52-byte
 * entries sized for the glyph count plus four. It fills the first four entries with fixed
 * positions and bytes and each later entry with one glyph. The low byte of the mode picks
 * right-aligned or left-started text and which bytes get 95 or 175. The call's result is always
 * stored in a global word, and a second global is set to 304 only when that result is not -1.
 */
#pragma warning disable CS0649,CS1591
namespace Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
public static partial class SoTN_rcat {
  /// <summary>
  /// S0 carries the measured width and S1 the mode across the call, so both are saved here and
  /// restored before returning.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)] public static void BottomCornerText_rcat(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    // The 96-byte frame holds the buffer at SP+16 to SP+79 and saved S0, S1 and RA at offsets 80,
    // 84 and 88.
    c.SP = c.SP - 96u;
    mem.WriteU32(c.SP + 84u, c.S1);
    c.S1 = c.A1;
    c.A1 = c.SP + 16u;
    mem.WriteU32(c.SP + 80u, c.S0);
    c.S0 = (uint)(0u);
    c.T5 = (uint)(0u);
    c.V0 = (uint)(63u);
    mem.WriteU32(c.SP + 88u, c.RA);
    // Zeroes 64 buffer bytes: V0 counts from 63 down to 0 and breaks only after going negative, so
    // 64 writes happen. The glyph loop later treats this zero fill like spaces.
    do {
      Interrupts.Poll(c, m);
      mem.WriteU8(c.A1, (byte)((unchecked((byte)0)) & 255u));
      c.V0 = (uint)((uint)((int)c.V0) - 1u);
      if ((int)c.V0 < 0) break;
      c.A1 = c.A1 + 1u;
    } while (true);
    c.A1 = c.A1 + 1u;
    c.A1 = c.SP + 16u;
    c.V0 = (uint)(255u);
    // 0xFF then 0x00 ends the string, 0xFF then any other byte stores that byte, and any other
    // byte is stored as is. A stored nonzero byte adds one glyph to T5 and 8 to S0, while a stored
    // zero adds 4. Example: 0x41 0x00 0x42 0xFF 0x00 gives T5 = 2 and S0 = 20.
    do {
      Interrupts.Poll(c, m);
      c.V1 = mem.ReadU8(c.A0);
      if (c.V1 != c.V0) {
        c.A0 = c.A0 + 1u;
      } else {
        c.A0 = c.A0 + 1u;
        c.V1 = mem.ReadU8(c.A0);
        if (c.V1 == 0u) {
          c.A0 = c.A0 + 1u;
          break;
        }
        c.A0 = c.A0 + 1u;
      }
      mem.WriteU8(c.A1, (byte)((unchecked((byte)c.V1)) & 255u));
      if (c.V1 == 0u) {
        c.A1 = c.A1 + 1u;
      } else {
        c.A1 = c.A1 + 1u;
        c.T5 = c.T5 + 1u;
        c.S0 = c.S0 + 8u;
        continue;
      }
      c.S0 = c.S0 + 4u;
    } while (true);
    // Asks for glyph count + 4 entries, with A0 = 6 as the first argument. RA is set so the callee
    // returns to this point.
    c.A1 = c.T5 & 65535u;
    c.A0 = (uint)(6u);
    c.V0 = (uint)(2147745792u);
    c.V0 = mem.ReadU32(c.V0 - 14408u);
    c.A1 = c.A1 + 4u;
    c.RA = (uint)(2149313856u);
    Dispatcher.Call(c, m, c.V0);
    // Keeps the low 16 bits as a signed index, so 0xFFFF becomes -1, the value checked below. The
    // index is stored globally in either case.
    c.V0 = c.V0 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)(uint.MaxValue);
    c.At = (uint)(2148073472u);
    mem.WriteU32(c.At + 29716u, c.V1);
    if (c.V1 == c.V0) {
      c.V0 = c.V1 << 1;
    } else {
      // Computes index*52 through 2v, 3v, 12v, 13v and 52v. Example: index 2 puts T4 104 bytes
      // past the table base.
      c.V0 = c.V1 << 1;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V0 = c.V0 + c.V1;
      c.V0 = c.V0 << 2;
      c.V1 = (uint)(2148007936u);
      c.V1 = c.V1 + 28652u;
      c.T4 = c.V0 + c.V1;
      c.V0 = (uint)(3u);
      mem.WriteU8(c.T4 + 7u, (byte)((unchecked((byte)c.V0)) & 255u));
      c.V0 = c.S1 & 255u;
      // Clears four three-byte groups spaced 12 apart (offsets 4, 16, 28 and 40). Offset 6 is
      // cleared in the branch below.
      mem.WriteU8(c.T4 + 40u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 28u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 16u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 4u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 41u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 29u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 17u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 5u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 42u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 30u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 18u, (byte)((unchecked((byte)0)) & 255u));
      // A mode low byte of zero sets the middle byte of the first two groups to 95. Otherwise
      // their last byte becomes 175.
      if (c.V0 == 0u) {
        mem.WriteU8(c.T4 + 6u, (byte)((unchecked((byte)0)) & 255u));
        c.V0 = (uint)(95u);
        mem.WriteU8(c.T4 + 17u, (byte)((unchecked((byte)c.V0)) & 255u));
        mem.WriteU8(c.T4 + 5u, (byte)((unchecked((byte)c.V0)) & 255u));
      } else {
        mem.WriteU8(c.T4 + 6u, (byte)((unchecked((byte)0)) & 255u));
        c.V0 = (uint)(175u);
        mem.WriteU8(c.T4 + 18u, (byte)((unchecked((byte)c.V0)) & 255u));
        mem.WriteU8(c.T4 + 6u, (byte)((unchecked((byte)c.V0)) & 255u));
      }
      c.V0 = c.S1 & 255u;
      // Mode zero right-aligns the text so it ends at x 212, since T5 = 212 - width (width 20
      // gives 192). Otherwise the text starts at x 7, and the width gets 4 extra.
      if (c.V0 == 0u) {
        c.T5 = (uint)(7u);
        c.V0 = (uint)(212u);
        c.T5 = c.V0 - c.S0;
      } else {
        c.T5 = (uint)(7u);
        c.S0 = c.S0 + 4u;
      }
      // V1 is the text's right edge. The first entry takes x from T5 to V1+32 (halfwords 8/32 and
      // 20/44) and y from 208 to 223. T2 and T3 hold the edges for the fourth entry.
      c.V1 = c.T5 + c.S0;
      c.V0 = c.V1 + 32u;
      c.T2 = c.T5 + 10u;
      c.T3 = c.V1 + 24u;
      mem.WriteU16(c.T4 + 44u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      mem.WriteU16(c.T4 + 20u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      c.V0 = (uint)(208u);
      mem.WriteU16(c.T4 + 22u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      mem.WriteU16(c.T4 + 10u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      c.V0 = (uint)(223u);
      mem.WriteU16(c.T4 + 46u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      mem.WriteU16(c.T4 + 34u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      c.V0 = (uint)(494u);
      mem.WriteU16(c.T4 + 38u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      c.V0 = (uint)(17u);
      c.A1 = (uint)(31u);
      c.A0 = (uint)(407u);
      mem.WriteU16(c.T4 + 50u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      c.V0 = c.T5 - 6u;
      c.T1 = (uint)(203u);
      c.T0 = (uint)(16u);
      c.A2 = (uint)(24u);
      c.A3 = (uint)(495u);
      mem.WriteU16(c.T4 + 32u, (ushort)((unchecked((ushort)c.T5)) & 65535u));
      mem.WriteU16(c.T4 + 8u, (ushort)((unchecked((ushort)c.T5)) & 65535u));
      // Each entry's first word links to the next entry. T5 moves 16 past the left edge so the
      // glyphs start there. Entries two and three differ only in x (left-6 and right+22) and in
      // byte 12 (128 and 168).
      c.T5 = c.T5 + 16u;
      c.T4 = mem.ReadU32(c.T4);
      c.V1 = c.V1 + 22u;
      mem.WriteU16(c.T4 + 8u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      c.V0 = (uint)(128u);
      mem.WriteU16(c.T4 + 26u, (ushort)((unchecked((ushort)c.A1)) & 65535u));
      mem.WriteU16(c.T4 + 14u, (ushort)((unchecked((ushort)c.A0)) & 65535u));
      mem.WriteU16(c.T4 + 10u, (ushort)((unchecked((ushort)c.T1)) & 65535u));
      mem.WriteU8(c.T4 + 12u, (byte)((unchecked((byte)c.V0)) & 255u));
      mem.WriteU8(c.T4 + 13u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 24u, (byte)((unchecked((byte)c.T0)) & 255u));
      mem.WriteU8(c.T4 + 25u, (byte)((unchecked((byte)c.A2)) & 255u));
      mem.WriteU16(c.T4 + 38u, (ushort)((unchecked((ushort)c.A3)) & 65535u));
      mem.WriteU16(c.T4 + 50u, (ushort)((unchecked((ushort)0)) & 65535u));
      c.T4 = mem.ReadU32(c.T4);
      c.V0 = (uint)(168u);
      mem.WriteU16(c.T4 + 26u, (ushort)((unchecked((ushort)c.A1)) & 65535u));
      mem.WriteU16(c.T4 + 14u, (ushort)((unchecked((ushort)c.A0)) & 65535u));
      mem.WriteU16(c.T4 + 8u, (ushort)((unchecked((ushort)c.V1)) & 65535u));
      mem.WriteU16(c.T4 + 10u, (ushort)((unchecked((ushort)c.T1)) & 65535u));
      mem.WriteU8(c.T4 + 12u, (byte)((unchecked((byte)c.V0)) & 255u));
      mem.WriteU8(c.T4 + 13u, (byte)((unchecked((byte)0)) & 255u));
      mem.WriteU8(c.T4 + 24u, (byte)((unchecked((byte)c.T0)) & 255u));
      mem.WriteU8(c.T4 + 25u, (byte)((unchecked((byte)c.A2)) & 255u));
      mem.WriteU16(c.T4 + 38u, (ushort)((unchecked((ushort)c.A3)) & 65535u));
      mem.WriteU16(c.T4 + 50u, (ushort)((unchecked((ushort)0)) & 65535u));
      // The fourth entry spans x from T5+10 to right edge + 24 and y from 205 to 225.
      c.T4 = mem.ReadU32(c.T4);
      c.V0 = (uint)(4u);
      mem.WriteU8(c.T4 + 7u, (byte)((unchecked((byte)c.V0)) & 255u));
      c.V0 = (uint)(205u);
      mem.WriteU16(c.T4 + 22u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      mem.WriteU16(c.T4 + 10u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      c.V0 = (uint)(225u);
      mem.WriteU16(c.T4 + 46u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      mem.WriteU16(c.T4 + 34u, (ushort)((unchecked((ushort)c.V0)) & 65535u));
      c.V0 = (uint)(152u);
      mem.WriteU8(c.T4 + 36u, (byte)((unchecked((byte)c.V0)) & 255u));
      mem.WriteU8(c.T4 + 12u, (byte)((unchecked((byte)c.V0)) & 255u));
      c.V0 = (uint)(156u);
      mem.WriteU8(c.T4 + 48u, (byte)((unchecked((byte)c.V0)) & 255u));
      mem.WriteU8(c.T4 + 24u, (byte)((unchecked((byte)c.V0)) & 255u));
      c.V0 = (uint)(2u);
      mem.WriteU8(c.T4 + 25u, (byte)((unchecked((byte)c.V0)) & 255u));
      mem.WriteU8(c.T4 + 13u, (byte)((unchecked((byte)c.V0)) & 255u));
      c.V0 = (uint)(22u);
      mem.WriteU16(c.T4 + 26u, (ushort)((unchecked((ushort)c.A1)) & 65535u));
      mem.WriteU16(c.T4 + 14u, (ushort)((unchecked((ushort)c.A0)) & 65535u));
      mem.WriteU16(c.T4 + 32u, (ushort)((unchecked((ushort)c.T2)) & 65535u));
      mem.WriteU16(c.T4 + 8u, (ushort)((unchecked((ushort)c.T2)) & 65535u));
      mem.WriteU16(c.T4 + 44u, (ushort)((unchecked((ushort)c.T3)) & 65535u));
      mem.WriteU16(c.T4 + 20u, (ushort)((unchecked((ushort)c.T3)) & 65535u));
      mem.WriteU8(c.T4 + 49u, (byte)((unchecked((byte)c.V0)) & 255u));
      mem.WriteU8(c.T4 + 37u, (byte)((unchecked((byte)c.V0)) & 255u));
      mem.WriteU16(c.T4 + 38u, (ushort)((unchecked((ushort)c.A3)) & 65535u));
      mem.WriteU16(c.T4 + 50u, (ushort)((unchecked((ushort)0)) & 65535u));
      c.T4 = mem.ReadU32(c.T4);
      // The glyph loop stops only at a zero link, not at the end of the text. A zero buffer byte
      // advances x by 4 and uses no entry, so extra entries keep reading into the zero fill.
      if (c.T4 == 0u) {
        c.A1 = c.SP + 16u;
      } else {
        c.A1 = c.SP + 16u;
        c.T1 = (uint)(30u);
        c.T0 = (uint)(406u);
        c.A0 = (uint)(8u);
        c.A3 = (uint)(496u);
        c.A2 = (uint)(212u);
        do {
          Interrupts.Poll(c, m);
          c.V1 = mem.ReadU8(c.A1);
          if (c.V1 == 0u) {
            c.A1 = c.A1 + 1u;
            c.T5 = c.T5 + 4u;
            continue;
          }
          c.A1 = c.A1 + 1u;
          mem.WriteU16(c.T4 + 8u, (ushort)((unchecked((ushort)c.T5)) & 65535u));
          // The glyph byte selects an 8x8 cell: the low nibble times 8 goes to byte 12 and the
          // high nibble times 8 to byte 13. Example: 0x23 gives 24 and 16.
          c.V0 = c.V1 & 15u;
          c.V0 = c.V0 << 3;
          mem.WriteU8(c.T4 + 12u, (byte)((unchecked((byte)c.V0)) & 255u));
          c.V0 = c.V1 & 240u;
          c.V0 = c.V0 >> 1;
          mem.WriteU16(c.T4 + 26u, (ushort)((unchecked((ushort)c.T1)) & 65535u));
          mem.WriteU16(c.T4 + 14u, (ushort)((unchecked((ushort)c.T0)) & 65535u));
          mem.WriteU8(c.T4 + 13u, (byte)((unchecked((byte)c.V0)) & 255u));
          mem.WriteU8(c.T4 + 25u, (byte)((unchecked((byte)c.A0)) & 255u));
          mem.WriteU8(c.T4 + 24u, (byte)((unchecked((byte)c.A0)) & 255u));
          mem.WriteU16(c.T4 + 38u, (ushort)((unchecked((ushort)c.A3)) & 65535u));
          mem.WriteU16(c.T4 + 50u, (ushort)((unchecked((ushort)0)) & 65535u));
          mem.WriteU16(c.T4 + 10u, (ushort)((unchecked((ushort)c.A2)) & 65535u));
          c.T4 = mem.ReadU32(c.T4);
          // Each glyph moves x by 8, matching the 8 per glyph counted in the width.
          c.T5 = c.T5 + 8u;
        } while (c.T4 != 0u);
      }
      // This write happens only when the result was not -1. A result of -1 skips straight to the
      // register restore.
      c.V0 = (uint)(304u);
      c.At = (uint)(2148073472u);
      mem.WriteU32(c.At + 29712u, c.V0);
    }
    // Restores the saved registers and releases the 96-byte frame in reverse of the prologue.
    c.RA = mem.ReadU32(c.SP + 88u);
    c.S1 = mem.ReadU32(c.SP + 84u);
    c.S0 = mem.ReadU32(c.SP + 80u);
    c.SP = c.SP + 96u;
  }
}
