/*
 * Routines over records in the memory passed as m, where the word at offset 0 holds the address of
 * the next record; arguments arrive in c.A0 and c.A1 and any result is left in c.V0.
 * BO5_PrimToggleVisibility walks that chain, flipping the byte at 0x2B and bit 3 of the halfword
 * at 0x32. BO5_PrimResetNext zeroes the successor's fields, and BO5_UnkPolyFunc2 calls it before
 * writing start values into a record and its successor, as func_801B23D0 does without the reset.
 * BO5_PrimDecreaseBrightness lowers four three-byte groups.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;

namespace Recompiled {
  public static partial class SoTN_bo5 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_PrimToggleVisibility(CpuContext c, IMemory m) {
      PSMemory memory = (PSMemory)m;
      // The first record's flag at 0x2B is inverted: zero becomes 1 and anything else becomes 0.
      c.V0 = memory.ReadU8(c.A0 + 0x2B);
      if (c.V0 == 0) {
        c.SP = c.SP - 8;
        c.V0 = 1;
        memory.WriteU8(c.A0 + 0x2B, (byte)c.V0);
      } else {
        c.SP = c.SP - 8;
        memory.WriteU8(c.A0 + 0x2B, (byte)0);
      }
      // A count of zero or less, read as signed, changes nothing more and returns the first
      // record's address in V0.
      if ((int)c.A1 <= 0) {
        c.V1 = 0;
      } else {
        c.V1 = 0;
        while (true) {
          Interrupts.Poll(c, m);
          c.V0 = memory.ReadU8(c.A0 + 0x002B);
          // A zero flag sets bit 3 of the halfword at 0x32 and passes 1 to the next record, while
          // a nonzero flag clears bit 3 and passes 0, so flags alternate along the chain. Example
          // with A1 = 2 and a first flag toggled to 1: that record loses bit 3, the second
          // receives flag 0 and then gains bit 3, and the third receives flag 1.
          if (c.V0 == 0) {
            c.A2 = 0;
            c.V0 = memory.ReadU16(c.A0 + 0x0032);
            c.A2 = 1;
            c.V0 = c.V0 | 8;
          } else {
            c.A2 = 0;
            c.V0 = memory.ReadU16(c.A0 + 0x0032);
            c.V0 = c.V0 & 0xFFF7;
          }
          memory.WriteU16(c.A0 + 0x0032, (ushort)c.V0);
          c.A0 = memory.ReadU32(c.A0 + 0);
          // A null link ends the walk early with V0 = 0 and V1 holding the number of records
          // handled.
          if (c.A0 == 0) {
            c.V1 = c.V1 + 1;
            Interrupts.Poll(c, m);
            c.V0 = 0;
            c.SP = c.SP + 8;
            return;
          }
          c.V1 = c.V1 + 1;
          c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
          if (c.V0 == 0) break;
          memory.WriteU8(c.A0 + 0x002B, (byte)c.A2);
        }
        // The record after the last one handled also receives the passed-on flag, and its address
        // becomes the result.
        memory.WriteU8(c.A0 + 0x002B, (byte)c.A2);
      }
      c.V0 = c.A0;
      c.SP = c.SP + 8;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_PrimResetNext(CpuContext c, IMemory m) {
      PSMemory memory = (PSMemory)m;
      // The record's own bytes at 19, 31 and 43 are cleared, then the successor's fields are
      // zeroed. The link is reread before each write, so V0 ends holding the successor's address.
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU8(c.A0 + 19, (byte)0);
      memory.WriteU8(c.A0 + 31, (byte)0);
      memory.WriteU8(c.A0 + 43, (byte)0);
      memory.WriteU16(c.V0 + 0x0014, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x0016, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x000a, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x0008, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x000e, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x000c, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x0012, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x0010, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x0018, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x001a, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x001c, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x001e, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU8(c.V0 + 0x0024, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU8(c.V0 + 0x0025, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU8(c.V0 + 0x0028, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU8(c.V0 + 0x002a, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x0020, (byte)0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x0022, (byte)0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_UnkPolyFunc2(CpuContext c, IMemory m) {
      PSMemory memory = (PSMemory)m;
      c.SP = c.SP - 24;
      memory.WriteU32(c.SP + 16, c.S0);
      memory.WriteU32(c.SP + 20, c.RA);
      // S0 is saved and restored so the caller's value survives, and meanwhile it holds the record
      // address for the writes after the call.
      c.S0 = c.A0;
      c.RA = 0x801b2390;
      BO5_PrimResetNext(c, m);
      c.V1 = memory.ReadU32(c.S0 + 0);
      c.V0 = 8;
      // After the reset, the record's flag becomes 8 and the successor gets flag 1, byte 7 = 2 and
      // halfword 0x32 = 10.
      memory.WriteU8(c.S0 + 43, (byte)c.V0);
      c.V0 = 1;
      memory.WriteU8(c.V1 + 43, (byte)c.V0);
      c.V1 = memory.ReadU32(c.S0 + 0);
      c.V0 = 2;
      memory.WriteU8(c.V1 + 7, (byte)c.V0);
      c.V1 = memory.ReadU32(c.S0 + 0);
      c.V0 = 10;
      memory.WriteU16(c.V1 + 0x0032, (ushort)c.V0);
      c.RA = memory.ReadU32(c.SP + 20);
      c.S0 = memory.ReadU32(c.SP + 16);
      c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B23D0(CpuContext c, IMemory m) {
      PSMemory memory = (PSMemory)m;
      // Both records get flag 0 and halfword 0x32 = 8, and the successor's byte 7 becomes 4.
      c.V0 = memory.ReadU32(c.A0 + 0);
      c.A1 = 8;
      memory.WriteU8(c.A0 + 0x002B, (byte)0);
      memory.WriteU16(c.A0 + 0x0032, (ushort)c.A1);
      memory.WriteU8(c.V0 + 0x002B, (byte)0);
      c.V1 = memory.ReadU32(c.A0 + 0);
      c.V0 = 4;
      memory.WriteU8(c.V1 + 7, (byte)c.V0);
      c.V0 = memory.ReadU32(c.A0 + 0);
      memory.WriteU16(c.V0 + 0x0032, (ushort)c.A1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_PrimDecreaseBrightness(CpuContext c, IMemory m) {
      PSMemory memory = (PSMemory)m;
      c.A2 = 0;
      // The groups start at offsets 4, 16, 28 and 40, three bytes each, and A1 is cut to its low
      // byte to give the amount subtracted.
      c.A0 = c.A0 + 4;
      c.T0 = 0;
      c.A1 = c.A1 & 0xFF;
      while (true) {
        Interrupts.Poll(c, m);
        c.V1 = c.A0;
        c.A3 = c.A0 + 3;
        do {
          Interrupts.Poll(c, m);
          c.V0 = memory.ReadU8(c.V1 + 0);
          c.V0 = c.V0 - c.A1;
          // A value below the amount clamps to 0 without setting A2, but a value equal to it lands
          // on 0 and still sets A2. With amount 8, a 5 becomes 0 and leaves A2 alone, while an 8
          // becomes 0 and sets A2 to 1.
          if ((int)c.V0 < 0) {
            c.V0 = 0;
          } else {
            c.A2 = c.A2 | 1;
          }
          memory.WriteU8(c.V1 + 0, (byte)c.V0);
          c.V1 = c.V1 + 1;
          c.V0 = ((int)c.V1 < (int)c.A3) ? 1u : 0u;
        } while (c.V0 != 0);
        c.T0 = c.T0 + 1;
        c.V0 = ((int)c.T0 < 4) ? 1u : 0u;
        if (c.V0 == 0) break;
        c.A0 = c.A0 + 12;
      }
      c.A0 = c.A0 + 12;
      // V0 is 1 if any of the twelve bytes was at least the amount, otherwise 0.
      c.V0 = c.A2;
    }
  }
}
