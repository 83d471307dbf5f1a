/*
 * Copies a marker-terminated byte string from A0 into a 64-byte stack buffer and measures its
 * width. It then asks a dispatched routine for a chain of 52-byte records sized to the character
 * count, and fills them with positions and byte fields for three fixed records plus one record per
 * glyph. The low byte of A1 picks right-aligned (0) or left-aligned placement. The returned index
 * goes to a global word either way; the word 304 is written only when the index is not -1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
  public static partial class SoTN_no2
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BottomCornerText_no2(CpuContext c, IMemory m)
    {
      PSMemory a = (PSMemory)m;
      // Saves S1, S0 and RA in a 96-byte frame; they are restored in the same slots at the end, so
      // these offsets must match the epilogue.
      c.SP -= 96;
      a.WriteU32(c.SP + 84, c.S1);
      // S1 keeps the caller's A1 because A1 is reused as a buffer pointer; only its low byte is
      // tested later.
      c.S1 = c.A1;
      c.A1 = c.SP + 16;
      a.WriteU32(c.SP + 80, c.S0);
      c.S0 = 0;
      c.T5 = 0;
      c.V0 = 63;
      a.WriteU32(c.SP + 88, c.RA);
      // Clears SP+16 onward: V0 runs 63 down to 0 before going negative, so 64 bytes are zeroed.
      do
      {
        Interrupts.Poll(c , m);
        a.WriteU8(c.A1 , 0);
        c.V0 = c.V0 - 1;
        if ((int) c.V0 < 0)
        {
          break;
        }
        c.A1 = c.A1 + 1;
      }
      while(true);
      c.A1 = c.A1 + 1;
      c.A1 = c.SP + 16;
      c.V0 = 255;
      // A 0xFF byte is an escape: 0xFF 0x00 ends the copy, and 0xFF followed by anything else
      // copies that byte. A plain 0 byte does not end the string.
      do
      {
        Interrupts.Poll(c , m);
        c.V1 = a.ReadU8(c.A0);
        if (c.V1 != c.V0)
        {
          c.A0 = c.A0 + 1;
        }
        else
        {
          c.A0 = c.A0 + 1;
          c.V1 = a.ReadU8(c.A0);
          if (c.V1 == 0)
          {
            c.A0 = c.A0 + 1;
            break;
          }
          c.A0 = c.A0 + 1;
        }
        a.WriteU8(c.A1 , (byte) c.V1);
        // Copied zero bytes count as 4 pixels and others as 8 pixels; T5 counts only the nonzero
        // bytes. For example, "AB", 0, "C" gives S0 = 28 and T5 = 3.
        if (c.V1 == 0)
        {
          c.A1 = c.A1 + 1;
          c.S0 = c.S0 + 4;
        }
        else
        {
          c.A1 = c.A1 + 1;
          c.T5 = c.T5 + 1;
          c.S0 = c.S0 + 8;
        }
      }
      while(true);
      // The routine is called through a pointer read from memory, with A0 = 6 and A1 = character
      // count + 4.
      c.A1 = c.T5 & 65535;
      c.A0 = 6;
      c.V0 = 2147745792;
      c.V0 = a.ReadU32(c.V0 - 14408);
      c.A1 = c.A1 + 4;
      c.RA = 2149351120;
      Dispatcher.Call(c , m , c.V0);
      // The low 16 bits of the result are sign-extended and stored globally; -1 skips all record
      // writes.
      c.V0 = c.V0 << 16;
      c.V1 = (uint) ((int) c.V0 >> 16);
      c.V0 = 4294967295;
      c.At = 2148073472;
      a.WriteU32(c.At + 29716, c.V1);
      if (c.V1 == c.V0)
      {
        c.V0 = c.V1 << 1;
      }
      else
      {
        // Index × 52 is built from shifts: 2i + i = 3i, then 12i, 13i, 52i. Index 2 gives an
        // offset of 104 from the table base.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.T4 = c.V0 + c.V1;
        c.V0 = 3;
        a.WriteU8(c.T4 + 7, (byte) c.V0);
        c.V0 = c.S1 & 255;
        a.WriteU8(c.T4 + 40, 0);
        a.WriteU8(c.T4 + 28, 0);
        a.WriteU8(c.T4 + 16, 0);
        a.WriteU8(c.T4 + 4, 0);
        a.WriteU8(c.T4 + 41, 0);
        a.WriteU8(c.T4 + 29, 0);
        a.WriteU8(c.T4 + 17, 0);
        a.WriteU8(c.T4 + 5, 0);
        a.WriteU8(c.T4 + 42, 0);
        a.WriteU8(c.T4 + 30, 0);
        a.WriteU8(c.T4 + 18, 0);
        // The flag byte selects which pair of byte fields gets 95 (flag 0) or 175 (flag nonzero).
        if (c.V0 == 0)
        {
          a.WriteU8(c.T4 + 6, 0);
          c.V0 = 95;
          a.WriteU8(c.T4 + 17, (byte) c.V0);
          a.WriteU8(c.T4 + 5, (byte) c.V0);
        }
        else
        {
          a.WriteU8(c.T4 + 6, 0);
          c.V0 = 175;
          a.WriteU8(c.T4 + 18, (byte) c.V0);
          a.WriteU8(c.T4 + 6, (byte) c.V0);
        }
        c.V0 = c.S1 & 255;
        // With flag 0 the text ends at x = 212, so the start is 212 − width; with 24 pixels T5 =
        // 188 and V1 = 212. Otherwise it starts at 7 with 4 extra pixels of width.
        if (c.V0 == 0)
        {
          c.T5 = 7;
          c.V0 = 212;
          c.T5 = c.V0 - c.S0;
        }
        else
        {
          c.T5 = 7;
          c.S0 = c.S0 + 4;
        }
        c.V1 = c.T5 + c.S0;
        c.V0 = c.V1 + 32;
        c.T2 = c.T5 + 10;
        c.T3 = c.V1 + 24;
        a.WriteU16(c.T4 + 44, (ushort) c.V0);
        a.WriteU16(c.T4 + 20, (ushort) c.V0);
        c.V0 = 208;
        a.WriteU16(c.T4 + 22, (ushort) c.V0);
        a.WriteU16(c.T4 + 10, (ushort) c.V0);
        c.V0 = 223;
        a.WriteU16(c.T4 + 46, (ushort) c.V0);
        a.WriteU16(c.T4 + 34, (ushort) c.V0);
        c.V0 = 494;
        a.WriteU16(c.T4 + 38, (ushort) c.V0);
        c.V0 = 17;
        c.A1 = 31;
        c.A0 = 407;
        a.WriteU16(c.T4 + 50, (ushort) c.V0);
        c.V0 = c.T5 - 6;
        c.T1 = 203;
        c.T0 = 16;
        c.A2 = 24;
        c.A3 = 495;
        a.WriteU16(c.T4 + 32, (ushort) c.T5);
        a.WriteU16(c.T4 + 8, (ushort) c.T5);
        c.T5 = c.T5 + 16;
        // Each record's first word links to the next one, so these writes go to the second and
        // third records in the chain.
        c.T4 = a.ReadU32(c.T4);
        c.V1 = c.V1 + 22;
        a.WriteU16(c.T4 + 8, (ushort) c.V0);
        c.V0 = 128;
        a.WriteU16(c.T4 + 26, (ushort) c.A1);
        a.WriteU16(c.T4 + 14, (ushort) c.A0);
        a.WriteU16(c.T4 + 10, (ushort) c.T1);
        a.WriteU8(c.T4 + 12, (byte) c.V0);
        a.WriteU8(c.T4 + 13, 0);
        a.WriteU8(c.T4 + 24, (byte) c.T0);
        a.WriteU8(c.T4 + 25, (byte) c.A2);
        a.WriteU16(c.T4 + 38, (ushort) c.A3);
        a.WriteU16(c.T4 + 50, 0);
        c.T4 = a.ReadU32(c.T4);
        c.V0 = 168;
        a.WriteU16(c.T4 + 26, (ushort) c.A1);
        a.WriteU16(c.T4 + 14, (ushort) c.A0);
        a.WriteU16(c.T4 + 8, (ushort) c.V1);
        a.WriteU16(c.T4 + 10, (ushort) c.T1);
        a.WriteU8(c.T4 + 12, (byte) c.V0);
        a.WriteU8(c.T4 + 13, 0);
        a.WriteU8(c.T4 + 24, (byte) c.T0);
        a.WriteU8(c.T4 + 25, (byte) c.A2);
        a.WriteU16(c.T4 + 38, (ushort) c.A3);
        a.WriteU16(c.T4 + 50, 0);
        c.T4 = a.ReadU32(c.T4);
        c.V0 = 4;
        a.WriteU8(c.T4 + 7, (byte) c.V0);
        c.V0 = 205;
        a.WriteU16(c.T4 + 22, (ushort) c.V0);
        a.WriteU16(c.T4 + 10, (ushort) c.V0);
        c.V0 = 225;
        a.WriteU16(c.T4 + 46, (ushort) c.V0);
        a.WriteU16(c.T4 + 34, (ushort) c.V0);
        c.V0 = 152;
        a.WriteU8(c.T4 + 36, (byte) c.V0);
        a.WriteU8(c.T4 + 12, (byte) c.V0);
        c.V0 = 156;
        a.WriteU8(c.T4 + 48, (byte) c.V0);
        a.WriteU8(c.T4 + 24, (byte) c.V0);
        c.V0 = 2;
        a.WriteU8(c.T4 + 25, (byte) c.V0);
        a.WriteU8(c.T4 + 13, (byte) c.V0);
        c.V0 = 22;
        a.WriteU16(c.T4 + 26, (ushort) c.A1);
        a.WriteU16(c.T4 + 14, (ushort) c.A0);
        a.WriteU16(c.T4 + 32, (ushort) c.T2);
        a.WriteU16(c.T4 + 8, (ushort) c.T2);
        a.WriteU16(c.T4 + 44, (ushort) c.T3);
        a.WriteU16(c.T4 + 20, (ushort) c.T3);
        a.WriteU8(c.T4 + 49, (byte) c.V0);
        a.WriteU8(c.T4 + 37, (byte) c.V0);
        a.WriteU16(c.T4 + 38, (ushort) c.A3);
        a.WriteU16(c.T4 + 50, 0);
        c.T4 = a.ReadU32(c.T4);
        if (c.T4 == 0)
        {
          c.A1 = c.SP + 16;
        }
        else
        {
          c.A1 = c.SP + 16;
          c.T1 = 30;
          c.T0 = 406;
          c.A0 = 8;
          c.A3 = 496;
          c.A2 = 212;
          // Each nonzero byte sets its record's x position and maps the low nibble to column × 8
          // and the high nibble to row × 8. For example, 0x41 gives 8 and 32. The loop stops only
          // when the chain link is 0, not at the end of the text; zero bytes just move x by 4.
          do
          {
            Interrupts.Poll(c , m);
            c.V1 = a.ReadU8(c.A1);
            if (c.V1 == 0)
            {
              c.A1 = c.A1 + 1;
              c.T5 = c.T5 + 4;
            }
            else
            {
              c.A1 = c.A1 + 1;
              a.WriteU16(c.T4 + 8, (ushort) c.T5);
              c.V0 = c.V1 & 15;
              c.V0 = c.V0 << 3;
              a.WriteU8(c.T4 + 12, (byte) c.V0);
              c.V0 = c.V1 & 240;
              c.V0 = c.V0 >> 1;
              a.WriteU16(c.T4 + 26, (ushort) c.T1);
              a.WriteU16(c.T4 + 14, (ushort) c.T0);
              a.WriteU8(c.T4 + 13, (byte) c.V0);
              a.WriteU8(c.T4 + 25, (byte) c.A0);
              a.WriteU8(c.T4 + 24, (byte) c.A0);
              a.WriteU16(c.T4 + 38, (ushort) c.A3);
              a.WriteU16(c.T4 + 50, 0);
              a.WriteU16(c.T4 + 10, (ushort) c.A2);
              c.T4 = a.ReadU32(c.T4);
              c.T5 = c.T5 + 8;
            }
          }
          while( c.T4 != 0);
        }
        // This store happens only when a valid index was returned.
        c.V0 = 304;
        c.At = 2148073472;
        a.WriteU32(c.At + 29712, c.V0);
      }
      // Restores the saved registers and pops the 96-byte frame.
      c.RA = a.ReadU32(c.SP + 88);
      c.S1 = a.ReadU32(c.SP + 84);
      c.S0 = a.ReadU32(c.SP + 80);
      c.SP = c.SP + 96;
    }
  }
}
