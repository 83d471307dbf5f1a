/*
 * Reads and edits records in emulated PlayStation memory that are chained through a 32-bit link at
 * offset 0. Arguments arrive in A0 and A1 and results go back in V0 on the shared CpuContext. The
 * methods share record fields: byte 19 holds a frame index, byte 31 a countdown, byte 43 a
 * per-record flag, and bit 3 of the 16-bit value at 50 is set or cleared to match that flag. Loops
 * call Interrupts.Poll on every pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_rno4 {
    /// <summary>
    /// A0 points to a table of 5-byte entries and A1 to the record. While the countdown is nonzero
    /// it is decremented and 1 is returned. At zero the current entry's first byte decides the
    /// result: 255 returns 0 and changes nothing, 0 rewinds to entry 0 and returns 0, and any other
    /// value loads that entry and returns 129.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_UpdateAnimation(CpuContext c, IMemory m) {
      PSMemory a = (PSMemory)(object)m;
      c.SP = c.SP - 8u;
      c.T0 = c.A0;
      c.A3 = c.A1;
      c.V0 = a.ReadU8(c.A3 + 19u);
      c.A2 = 0u;
      // The index is multiplied by five with a shift and an add. Masking to 255 makes an index
      // above 51 wrap, so 52 gives 260 & 255 = 4.
      c.V1 = c.V0 << 2;
      c.V1 = c.V1 + c.V0;
      c.V1 = c.V1 & 255u;
      c.V0 = a.ReadU8(c.A3 + 31u);
      if (c.V0 != 0u) {
        c.A1 = c.T0 + c.V1;
      } else {
        c.A1 = c.T0 + c.V1;
        c.V1 = a.ReadU8(c.A1);
        if (c.V1 == 0u) {
          c.V0 = 255u;
        } else {
          c.V0 = 255u;
          if (c.V1 != c.V0) {
            // 128 marks a newly loaded entry, and L0 ORs in 1 so the caller gets 129.
            c.A2 = 128u;
          } else {
            c.A2 = 128u;
            c.V0 = 0u;
            goto L1;
          }
          // An entry holds byte 0 as the duration, bytes 1-2 as a little-endian base, and bytes
          // 3-4 as a little-endian second value.
          c.V0 = a.ReadU8(c.A1);
          c.A1 = c.A1 + 1u;
          a.WriteU8(c.A3 + 31u, (byte)c.V0);
          c.V1 = a.ReadU8(c.A1);
          c.A0 = a.ReadU8(c.A1 + 1u);
          c.A1 = c.A1 + 2u;
          c.V0 = a.ReadU8(c.A1 + 1u);
          c.A1 = a.ReadU8(c.A1);
          c.V0 = c.V0 << 8;
          c.A1 = c.A1 + c.V0;
          c.A0 = c.A0 << 8;
          c.V1 = c.V1 + c.A0;
          // The second value is spilled to the 8-byte stack slot so that its low and high bytes
          // can be read back separately at SP and SP+1.
          a.WriteU16(c.SP, (ushort)c.A1);
          c.A1 = c.V1 + c.A1;
          // Offset +12 gets the base, +24 the base plus the low byte, +36 the base plus the high
          // byte times 256, and +48 the base plus the whole value, each cut to 16 bits. For
          // example, base 0x0010 and second value 0x0820 give 0x0010, 0x0030, 0x0810 and 0x0830.
          a.WriteU16(c.A3 + 12u, (ushort)c.V1);
          c.V0 = a.ReadU8(c.SP);
          c.A0 = a.ReadU8(c.A3 + 19u);
          c.V0 = c.V1 + c.V0;
          a.WriteU16(c.A3 + 24u, (ushort)c.V0);
          c.V0 = a.ReadU8(c.SP + 1u);
          c.A0 = c.A0 + 1u;
          a.WriteU16(c.A3 + 48u, (ushort)c.A1);
          a.WriteU8(c.A3 + 19u, (byte)c.A0);
          c.V0 = c.V0 << 8;
          c.V1 = c.V1 + c.V0;
          a.WriteU16(c.A3 + 36u, (ushort)c.V1);
          goto L0;
        }
        // A duration of 0 clears the index and the countdown, then loads entry 0. Byte 19 is read
        // back after being zeroed, so the new index becomes 1.
        a.WriteU8(c.A3 + 19u, (byte)0);
        a.WriteU8(c.A3 + 31u, (byte)0);
        c.V0 = a.ReadU8(c.T0);
        // On this path the loaded countdown is not decremented, and V0 stays 0.
        a.WriteU8(c.A3 + 31u, (byte)c.V0);
        c.V0 = 0u;
        c.A1 = a.ReadU8(c.T0 + 4u);
        c.A0 = a.ReadU8(c.T0 + 1u);
        c.A2 = a.ReadU8(c.T0 + 3u);
        c.V1 = a.ReadU8(c.T0 + 2u);
        c.A1 = c.A1 << 8;
        c.A2 = c.A2 + c.A1;
        c.V1 = c.V1 << 8;
        c.A0 = c.A0 + c.V1;
        a.WriteU16(c.SP, (ushort)c.A2);
        c.A2 = c.A0 + c.A2;
        a.WriteU16(c.A3 + 12u, (ushort)c.A0);
        c.V1 = a.ReadU8(c.SP);
        c.A1 = a.ReadU8(c.A3 + 19u);
        c.V1 = c.A0 + c.V1;
        a.WriteU16(c.A3 + 24u, (ushort)c.V1);
        c.V1 = a.ReadU8(c.SP + 1u);
        c.A1 = c.A1 + 1u;
        a.WriteU16(c.A3 + 48u, (ushort)c.A2);
        a.WriteU8(c.A3 + 19u, (byte)c.A1);
        c.V1 = c.V1 << 8;
        c.A0 = c.A0 + c.V1;
        a.WriteU16(c.A3 + 36u, (ushort)c.A0);
        goto L1;
      }
      // Both a running countdown and one loaded just above are decremented here, so a loaded
      // duration d is stored as d-1.
      L0:
      c.V0 = c.A2 | 1u;
      c.V1 = a.ReadU8(c.A3 + 31u);
      c.V0 = c.V0 & 255u;
      c.V1 = c.V1 - 1u;
      a.WriteU8(c.A3 + 31u, (byte)c.V1);
      L1:
      c.SP = c.SP + 8u;
    }
    /// <summary>
    /// Follows the links from A0 and returns the first record whose byte 43 is zero. It returns 0
    /// if A0 is 0 or if no such record is found.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_FindFirstUnkPrim(CpuContext c, IMemory m) {
      PSMemory a = (PSMemory)(object)m;
      if (c.A0 == 0u) {
        c.V0 = 0u;
        return;
      }
      c.V0 = 0u;
      while (true) {
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU8(c.A0 + 43u);
        if (c.V0 == 0u) {
          c.V0 = c.A0;
          return;
        }
        c.V0 = c.A0;
        c.A0 = a.ReadU32(c.A0);
        if (c.A0 == 0u) {
          break;
        }
        c.V0 = 0u;
      }
      c.V0 = 0u;
    }
    /// <summary>
    /// Returns the first record that starts a run of consecutive records with byte 43 equal to
    /// zero, where the run length is the low byte of A1. With a count of 3 and flags 0,0,1,0,0,0 it
    /// returns the fourth record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_FindFirstUnkPrim2(CpuContext c, IMemory m) {
      PSMemory a = (PSMemory)(object)m;
      if (c.A0 == 0u) {
        c.V0 = 0u;
        return;
      }
      c.V0 = 0u;
      c.T0 = c.A1 & 255u;
      while (true) {
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU8(c.A0 + 43u);
        if (c.V0 != 0u) {
          c.V1 = 1u;
        } else {
          c.V1 = 1u;
          // A count of 1 matches a single free record, which is returned at once.
          c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
          if (c.V0 == 0u) {
            c.A3 = c.A0;
          } else {
            c.A3 = c.A0;
            c.A2 = c.A1 & 255u;
            do {
              Interrupts.Poll(c, m);
              c.A0 = a.ReadU32(c.A0);
              // If the chain ends in the middle of a run, the search fails and returns 0.
              if (c.A0 == 0u) {
                c.V0 = 0u;
                return;
              }
              c.V0 = 0u;
              c.V0 = a.ReadU8(c.A0 + 43u);
              if (c.V0 != 0u) {
                break;
              }
              c.V1 = c.V1 + 1u;
              c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
            } while (c.V0 != 0u);
          }
          if (c.V1 == c.T0) {
            c.V0 = c.A3;
            return;
          }
          // A record with a nonzero flag broke the run. A0 still points at that record, so the
          // step below resumes the scan after it.
          c.V0 = c.A3;
        }
        c.A0 = a.ReadU32(c.A0);
        if (c.A0 == 0u) {
          break;
        }
        c.V0 = 0u;
      }
      c.V0 = 0u;
    }
    /// <summary>
    /// Inverts byte 43 of the record at A0. Then, for A1 records, it sets bit 3 at offset 50 when
    /// byte 43 is zero and clears it otherwise, and writes the opposite flag into the next record.
    /// It returns the record after the last one handled, 0 if the chain ended first, or A0 itself
    /// when the count is zero or less.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_PrimToggleVisibility(CpuContext c, IMemory m) {
      PSMemory a = (PSMemory)(object)m;
      c.V0 = a.ReadU8(c.A0 + 43u);
      if (c.V0 == 0u) {
        c.SP = c.SP - 8u;
        goto L1;
      }
      c.SP = c.SP - 8u;
      a.WriteU8(c.A0 + 43u, (byte)0);
      goto L2;
      L0:
      Interrupts.Poll(c, m);
      c.V0 = 0u;
      goto L4;
      L1:
      c.V0 = 1u;
      a.WriteU8(c.A0 + 43u, (byte)c.V0);
      L2:
      if ((int)c.A1 <= 0) {
        c.V1 = 0u;
      } else {
        c.V1 = 0u;
        while (true) {
          Interrupts.Poll(c, m);
          c.V0 = a.ReadU8(c.A0 + 43u);
          if (c.V0 == 0u) {
            c.A2 = 0u;
          } else {
            c.A2 = 0u;
            c.V0 = a.ReadU16(c.A0 + 50u);
            // 65527 clears only bit 3, the same bit that the OR with 8 below sets.
            c.V0 = c.V0 & 65527u;
            goto L3;
          }
          c.V0 = a.ReadU16(c.A0 + 50u);
          c.A2 = 1u;
          c.V0 = c.V0 | 8u;
          L3:
          a.WriteU16(c.A0 + 50u, (ushort)c.V0);
          c.A0 = a.ReadU32(c.A0);
          if (c.A0 == 0u) {
            c.V1 = c.V1 + 1u;
            goto L0;
          }
          c.V1 = c.V1 + 1u;
          c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
          if (c.V0 == 0u) {
            break;
          }
          // The inverted flag seeds the next record, and the next pass reads it back. With A1 = 2
          // and a first flag of 1, the second record gets flag 0 with bit 3 set, and the third
          // gets flag 1.
          a.WriteU8(c.A0 + 43u, (byte)c.A2);
        }
        a.WriteU8(c.A0 + 43u, (byte)c.A2);
      }
      c.V0 = c.A0;
      L4:
      c.SP = c.SP + 8u;
    }
    /// <summary>
    /// Clears bytes 19, 31 and 43 of the record at A0. It then follows that record's link to zero
    /// fields of the linked record: 16-bit values covering offsets 8 to 35, plus bytes 36, 37, 40
    /// and 42.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_PrimResetNext(CpuContext c, IMemory m) {
      PSMemory a = (PSMemory)(object)m;
      c.V0 = a.ReadU32(c.A0);
      a.WriteU8(c.A0 + 19u, (byte)0);
      a.WriteU8(c.A0 + 31u, (byte)0);
      a.WriteU8(c.A0 + 43u, (byte)0);
      a.WriteU16(c.V0 + 20u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 22u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 10u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 8u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 14u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 12u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 18u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 16u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 24u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 26u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 28u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 30u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU8(c.V0 + 36u, (byte)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU8(c.V0 + 37u, (byte)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU8(c.V0 + 40u, (byte)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU8(c.V0 + 42u, (byte)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 32u, (ushort)0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 34u, (ushort)0);
    }
    /// <summary>
    /// Resets the record through RNO4_PrimResetNext, then sets its byte 43 to 8. On the linked
    /// record it sets byte 43 to 1, byte 7 to 2, and the 16-bit value at 50 to 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_UnkPolyFunc2(CpuContext c, IMemory m) {
      PSMemory a = (PSMemory)(object)m;
      c.SP = c.SP - 24u;
      // S0 keeps the record across the call, and the call setup overwrites RA, so both are saved
      // in the 24-byte frame and restored before returning.
      a.WriteU32(c.SP + 16u, c.S0);
      a.WriteU32(c.SP + 20u, c.RA);
      c.S0 = c.A0;
      c.RA = 2149437060u;
      SoTN_rno4.RNO4_PrimResetNext(c, m);
      c.V1 = a.ReadU32(c.S0);
      c.V0 = 8u;
      a.WriteU8(c.S0 + 43u, (byte)c.V0);
      c.V0 = 1u;
      a.WriteU8(c.V1 + 43u, (byte)c.V0);
      c.V1 = a.ReadU32(c.S0);
      c.V0 = 2u;
      a.WriteU8(c.V1 + 7u, (byte)c.V0);
      c.V1 = a.ReadU32(c.S0);
      c.V0 = 10u;
      a.WriteU16(c.V1 + 50u, (ushort)c.V0);
      c.RA = a.ReadU32(c.SP + 20u);
      c.S0 = a.ReadU32(c.SP + 16u);
      c.SP = c.SP + 24u;
    }
    /// <summary>
    /// Clears byte 43 and sets the value at 50 to 8 on the record at A0. On the linked record it
    /// clears byte 43, sets byte 7 to 4, and sets the value at 50 to 8, without resetting the other
    /// fields.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DCEC4(CpuContext c, IMemory m) {
      PSMemory a = (PSMemory)(object)m;
      c.V0 = a.ReadU32(c.A0);
      c.A1 = 8u;
      a.WriteU8(c.A0 + 43u, (byte)0);
      a.WriteU16(c.A0 + 50u, (ushort)c.A1);
      a.WriteU8(c.V0 + 43u, (byte)0);
      c.V1 = a.ReadU32(c.A0);
      c.V0 = 4u;
      a.WriteU8(c.V1 + 7u, (byte)c.V0);
      c.V0 = a.ReadU32(c.A0);
      a.WriteU16(c.V0 + 50u, (ushort)c.A1);
    }
    /// <summary>
    /// Subtracts the low byte of A1 from three consecutive bytes in each of four groups, at offsets
    /// 4, 16, 28 and 40, clamping at 0. It returns 1 if any byte was at least the amount, and 0 if
    /// every byte was below it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_PrimDecreaseBrightness(CpuContext c, IMemory m) {
      PSMemory a = (PSMemory)(object)m;
      c.A2 = 0u;
      c.A0 = c.A0 + 4u;
      c.T0 = 0u;
      c.A1 = c.A1 & 255u;
      while (true) {
        Interrupts.Poll(c, m);
        c.V1 = c.A0;
        c.A3 = c.A0 + 3u;
        do {
          Interrupts.Poll(c, m);
          c.V0 = a.ReadU8(c.V1);
          c.V0 = c.V0 - c.A1;
          // A byte of 10 minus 16 gives -6, which is clamped to 0 and not counted. A byte of 16
          // gives 0 and still counts.
          if ((int)c.V0 < 0) {
            c.V0 = 0u;
          } else {
            c.A2 = c.A2 | 1u;
          }
          a.WriteU8(c.V1, (byte)c.V0);
          c.V1 = c.V1 + 1u;
          c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
        } while (c.V0 != 0u);
        c.T0 = c.T0 + 1u;
        c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
        if (c.V0 == 0u) {
          break;
        }
        c.A0 = c.A0 + 12u;
      }
      c.A0 = c.A0 + 12u;
      c.V0 = c.A2;
    }
}
