/*
 * Draws one character from a byte string into a byte buffer and moves a 16-bit cursor on by the
 * glyph's width. A letter, a space or a two-byte sequence becomes a 16-bit code, which goes to a
 * routine whose address is read from memory; the returned pointer is used as 16 rows of 6 bytes.
 * The glyph is shifted left until some row's first byte is nonzero, its width is measured, and
 * then it is copied row by row to the cursor position. V0 ends as the string pointer just past the
 * character.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rwrp
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void BlitChar_rwrp(CpuContext c, IMemory m) {
    // The arguments are A0 = string pointer, A1 = cursor address, A2 = destination base and A3 =
    // row pitch. They move into S1, S2, S4 and S5 after those registers are saved, so they survive
    // the dispatched call.
    var mem = (PSMemory)m;
    c.SP = (uint)(c.SP - 0x30);
    mem.WriteU32(c.SP + 0x14, c.S1);
    c.S1 = (c.A0);
    mem.WriteU32(c.SP + 0x18, c.S2);
    c.S2 = (c.A1);
    mem.WriteU32(c.SP + 0x20, c.S4);
    c.S4 = (c.A2);
    mem.WriteU32(c.SP + 0x28, c.RA);
    mem.WriteU32(c.SP + 0x24, c.S5);
    mem.WriteU32(c.SP + 0x1c, c.S3);
    mem.WriteU32(c.SP + 0x10, c.S0);
    c.A0 = mem.ReadU8(c.S1 + 0x0);
    c.S1 = (uint)(c.S1 + 0x1);
    // S3 is an extra advance added to the width at the end; it becomes 2 only for code 0x8140.
    c.S3 = 0;
    // Lowercase letters map by subtracting 0x7de0 and uppercase by 0x7de1, masked to 16 bits
    // later: 'a' (0x61) becomes 0x8281 and 'A' (0x41) becomes 0x8260.
    c.V0 = (uint)(c.A0 - 0x61);
    c.V0 = (c.V0 < 0x1a) ? 1u : 0u;
    c.S5 = (c.A3);
    if (c.V0 != 0) {
      c.A0 = (uint)(c.A0 - 0x7de0);
    } else {
      c.V0 = (uint)(c.A0 - 0x41);
      c.V0 = (uint)(c.V0 & 0xffff);
      c.V0 = (c.V0 < 0x1a) ? 1u : 0u;
      c.V1 = (uint)(c.A0 & 0xffff);
      if (c.V0 != 0) {
        c.A0 = (uint)(c.A0 - 0x7de1);
      } else {
        c.V0 = 0x20;
        c.V0 = (uint)(c.A0 << 8);
        if (c.V1 == 0x20) {
          c.A0 = 0x8140;
          c.S3 = 0x2;
        } else {
          // Any other byte is the high half of a two-byte code: the next byte is ORed in and S1
          // moves past it. A literal 0x8140 pair also gets the extra advance of 2.
          c.V1 = mem.ReadU8(c.S1 + 0x0);
          c.A0 = (uint)(c.V1 | c.V0);
          c.V1 = (uint)(c.A0 & 0xffff);
          c.V0 = 0x8140;
          c.S1 = (uint)(c.S1 + 0x1);
          if (c.V1 == c.V0) {
            c.S3 = 0x2;
          }
        }
      }
    }
    c.S0 = (uint)(c.A0 & 0xffff);
    c.V0 = 0x8168;
    c.A0 = (c.S0);
    // Code 0x8168 makes the string pointer skip two more bytes.
    if (c.S0 == c.V0) {
      c.S1 = (uint)(c.S1 + 0x2);
    }
    // The routine address is read from 0x8003C800 and gets the code in A0 and 1 in A1. Its V0
    // becomes the glyph pointer T1.
    c.V0 = 0x80040000;
    c.V0 = (uint)(mem.ReadU32(c.V0 - 0x3800));
    c.A1 = 0x1;
    c.RA = 0x80190064;
    Dispatcher.Call(c, m, c.V0);
    c.T1 = (c.V0);
    c.A0 = (c.S0);
    c.T2 = 0x8140;
    c.V1 = 0x10;
    // Except for code 0x8140, while byte 0 of all 16 rows is zero, each row shifts one byte left.
    // The loop stops once any row's first byte is nonzero.
    while (true) {
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      if (c.A0 == c.T2) {
        c.T0 = 0;
        break;
      }
      c.T0 = 0;
      c.A1 = (c.T1);
      while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)(mem.ReadU8(c.A1 + 0x0));
        if (c.V0 != 0) {
          break;
        }
        c.T0 = (uint)(c.T0 + 0x1);
        c.V0 = ((int)c.T0 < 0x10) ? 1u : 0u;
        c.A1 = (uint)(c.A1 + 0x6);
        if (c.V0 == 0) {
          break;
        }
      }
      if (c.T0 != c.V1) {
        c.T0 = 0;
        break;
      }
      c.T0 = 0;
      c.A3 = 0;
      // In each 6-byte row, bytes 1 to 5 move to 0 to 4 and byte 5 becomes 0.
      while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A2 = (uint)(c.T1 + c.A3);
        c.A1 = 0;
        while (true) {
          ZalriVel.Runtime.Interrupts.Poll(c, m);
          c.V0 = (uint)(mem.ReadU8(c.A2 + 0x1));
          c.A1 = (uint)(c.A1 + 0x1);
          mem.WriteU8(c.A2 + 0x0, (byte)(c.V0));
          c.V0 = ((int)c.A1 < 0x5) ? 1u : 0u;
          if (c.V0 == 0) {
            break;
          }
          c.A2 = (uint)(c.A2 + 0x1);
        }
        c.A2 = (uint)(c.A2 + 0x1);
        mem.WriteU8(c.A2 + 0x0, (byte)0);
        c.T0 = (uint)(c.T0 + 0x1);
        c.V0 = ((int)c.T0 < 0x10) ? 1u : 0u;
        if (c.V0 == 0) {
          break;
        }
        c.A3 = (uint)(c.A3 + 0x6);
      }
      c.A3 = (uint)(c.A3 + 0x6);
    }
    c.T0 = 0;
    c.A0 = 0;
    c.A2 = 0;
    // A0 ends as the highest byte index (0 to 5) that is nonzero in any row, or 0 if there is
    // none.
    while (true) {
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.A1 = 0;
      c.V1 = (c.A2);
      c.V0 = (uint)(c.V1 + c.A1);
      while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)(c.T1 + c.V0);
        c.V0 = (uint)(mem.ReadU8(c.V0 + 0x0));
        if (c.V0 == 0) {
          c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
        } else {
          c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
          if (c.V0 != 0) {
            c.A0 = (c.A1);
          }
        }
        c.A1 = (uint)(c.A1 + 0x1);
        c.V0 = ((int)c.A1 < 0x6) ? 1u : 0u;
        if (c.V0 == 0) {
          break;
        }
        c.V0 = (uint)(c.V1 + c.A1);
      }
      c.V0 = (uint)(c.V1 + c.A1);
      c.T0 = (uint)(c.T0 + 0x1);
      c.V0 = ((int)c.T0 < 0x10) ? 1u : 0u;
      if (c.V0 == 0) {
        break;
      }
      c.A2 = (uint)(c.A2 + 0x6);
    }
    c.A2 = (uint)(c.A2 + 0x6);
    c.T0 = 0;
    c.V1 = (c.A0);
    // T0 stops below 16 if any row's byte at that index has one of its upper four bits set.
    while (true) {
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V0 = (uint)(c.T1 + c.V1);
      c.V0 = (uint)(mem.ReadU8(c.V0 + 0x0));
      c.V0 = (uint)(c.V0 & 0xf0);
      if (c.V0 != 0) {
        c.V0 = 0x10;
        break;
      }
      c.V0 = 0x10;
      c.T0 = (uint)(c.T0 + 0x1);
      c.V0 = ((int)c.T0 < 0x10) ? 1u : 0u;
      c.V1 = (uint)(c.V1 + 0x6);
      if (c.V0 == 0) {
        c.V0 = 0x10;
        break;
      }
    }
    // The width is the index plus 1, plus one more when those bits are set, up to 6. Index 2 gives
    // 3, or 4 with the bits set; index 5 with the bits set gives 6.
    if (c.T0 == c.V0) {
      c.V0 = ((int)c.A0 < 0x6) ? 1u : 0u;
    } else {
      c.V0 = ((int)c.A0 < 0x6) ? 1u : 0u;
      c.A0 = (uint)(c.A0 + 0x1);
      c.V0 = ((int)c.A0 < 0x6) ? 1u : 0u;
    }
    c.T0 = 0;
    if (c.V0 != 0) {
      c.A0 = (uint)(c.A0 + 0x1);
    }
    c.A3 = (uint)(c.S5 & 0xffff);
    c.A1 = 0;
    // Each row's 6 bytes go to the base plus the current cursor value plus row times the low 16
    // bits of the pitch.
    while (true) {
      ZalriVel.Runtime.Interrupts.Poll(c, m);
      c.V1 = (uint)(mem.ReadU8(c.T1 + 0x0));
      c.T1 = (uint)(c.T1 + 0x1);
      c.V0 = (uint)(mem.ReadU16(c.S2 + 0x0));
      c.T0 = (uint)(c.T0 + 0x1);
      c.V0 = (uint)(c.V0 + c.A1);
      c.A2 = (uint)(c.S4 + c.V0);
      mem.WriteU8(c.A2 + 0x0, (byte)(c.V1));
      c.A2 = (uint)(c.A2 + 0x1);
      c.V0 = (uint)(mem.ReadU8(c.T1 + 0x0));
      c.T1 = (uint)(c.T1 + 0x1);
      c.A1 = (uint)(c.A1 + c.A3);
      mem.WriteU8(c.A2 + 0x0, (byte)(c.V0));
      c.A2 = (uint)(c.A2 + 0x1);
      c.V0 = (uint)(mem.ReadU8(c.T1 + 0x0));
      c.T1 = (uint)(c.T1 + 0x1);
      mem.WriteU8(c.A2 + 0x0, (byte)(c.V0));
      c.A2 = (uint)(c.A2 + 0x1);
      c.V0 = (uint)(mem.ReadU8(c.T1 + 0x0));
      c.T1 = (uint)(c.T1 + 0x1);
      mem.WriteU8(c.A2 + 0x0, (byte)(c.V0));
      c.A2 = (uint)(c.A2 + 0x1);
      c.V0 = (uint)(mem.ReadU8(c.T1 + 0x0));
      c.T1 = (uint)(c.T1 + 0x1);
      mem.WriteU8(c.A2 + 0x0, (byte)(c.V0));
      c.V0 = (uint)(mem.ReadU8(c.T1 + 0x0));
      mem.WriteU8(c.A2 + 0x1, (byte)(c.V0));
      c.V0 = ((int)c.T0 < 0x10) ? 1u : 0u;
      if (c.V0 == 0) {
        break;
      }
      c.T1 = (uint)(c.T1 + 0x1);
    }
    c.T1 = (uint)(c.T1 + 0x1);
    // The cursor moves on by the width plus S3; an all-zero glyph for 0x8140 gives 1 + 2 = 3.
    c.V0 = (c.S1);
    c.V1 = (uint)(mem.ReadU16(c.S2 + 0x0));
    c.A0 = (uint)(c.A0 + c.S3);
    c.V1 = (uint)(c.V1 + c.A0);
    mem.WriteU16(c.S2 + 0x0, (ushort)(c.V1));
    c.RA = (uint)(mem.ReadU32(c.SP + 0x28));
    c.S5 = (uint)(mem.ReadU32(c.SP + 0x24));
    c.S4 = (uint)(mem.ReadU32(c.SP + 0x20));
    c.S3 = (uint)(mem.ReadU32(c.SP + 0x1c));
    c.S2 = (uint)(mem.ReadU32(c.SP + 0x18));
    c.S1 = (uint)(mem.ReadU32(c.SP + 0x14));
    c.S0 = (uint)(mem.ReadU32(c.SP + 0x10));
    c.SP = (uint)(c.SP + 0x30);
}
    }
}
