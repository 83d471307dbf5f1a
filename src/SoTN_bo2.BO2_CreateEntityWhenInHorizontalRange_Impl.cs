/*
 * Creates room entities from two layout lists of 10-byte entries as the room position changes.
 * Each list is walked by a cursor word kept in memory: the horizontal cursor at offset 23596 walks
 * a list keyed by each entry's offset-0 halfword, and the vertical cursor at offset 23600 walks a
 * list keyed by its offset-2 halfword. BO2_InitRoomEntities_Impl picks the lists for a room,
 * optionally choosing a weighted random variant, and seeks both cursors to the current edges.
 * BO2_UpdateRoomPosition_Impl then tests the signed per-axis words each call and runs the matching
 * directional pass. Each pass walks its cursor past the new edge and hands every entry not
 * suppressed by a shared bit table to a range check that can call BO2_CreateEntityFromLayout. A
 * per-axis flag byte records which direction last moved each cursor, so a reversal re-seeks the
 * cursor before creating anything.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_bo2 {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        // Allocates a 24-byte frame; only RA is spilled, at SP+16, and it is restored at L2 on
        // every exit path.
        c.SP = (uint)(c.SP - 24U);
        // Reads the halfword at offset 12430 of the 2147942400 block; the window tested below runs
        // from this value minus 64 to this value plus 320.
        c.V1 = 2147942400U;
        c.V1 = a.ReadU16(c.V1 + 12430U);
        // The entry pointer moves to A1 because A0 is reused, first for the lower bound and later
        // for the slot passed to BO2_CreateEntityFromLayout.
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16U, c.RA);
        c.V0 = (uint)(c.V1 - 64U);
        c.A0 = c.V0;
        // Shifting left by 16 exposes bit 15 as a sign. A negative lower bound is clamped to 0: a
        // position of 30 gives 30-64=-34, so the bound becomes 0, while 100 gives the window
        // 36..420. A2 is set on both branches, so the upper bound exists either way.
        c.V0 = (uint)(c.V0 << 16);
        if ((int)c.V0 >= 0) {
          c.A2 = (uint)(c.V1 + 320U);
        } else {
          c.A2 = (uint)(c.V1 + 320U);
          c.A0 = 0U;
        }
        // The entry's offset-0 halfword is sign-extended and compared signed against both bounds,
        // which are inclusive; an entry outside the window falls through to L2 without creating
        // anything.
        c.V1 = (uint)(short)a.ReadU16(c.A1);
        c.V0 = (uint)(c.A0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0U) {
          c.V0 = (uint)(c.A2 << 16);
        } else {
          c.V0 = (uint)(c.A2 << 16);
          c.V0 = (uint)((int)c.V0 >> 16);
          c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
          if (c.V0 == 0U) {
            // Only the top three bits (mask 57344) of the offset-4 halfword choose the handling. A
            // value of 0 creates only when the target slot is free, 40960 creates unconditionally,
            // and 32768 and every other value create nothing.
            c.V0 = a.ReadU16(c.A1 + 4U);
            c.V1 = (uint)(c.V0 & 57344U);
            c.V0 = 32768U;
            if (c.V1 == c.V0) {
              c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            } else {
              c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
              if (c.V0 == 0) {
                if (c.V1 != 0U) {
                  goto L2;
                }
              } else {
                c.V0 = 40960U;
                if (c.V1 != c.V0) {
                  goto L2;
                }
                goto L0;
              }
              // The offset-6 byte indexes a table of 188-byte slots based at 2147942400+25304. The
              // shifts compute index*188 without a multiply; for index 2: 2*3=6, 6<<4=96, 96-2=94,
              // 94<<2=376=2*188.
              c.V1 = a.ReadU8(c.A1 + 6U);
              c.V0 = (uint)(c.V1 << 1);
              c.V0 = (uint)(c.V0 + c.V1);
              c.V0 = (uint)(c.V0 << 4);
              c.V0 = (uint)(c.V0 - c.V1);
              c.V0 = (uint)(c.V0 << 2);
              c.V1 = 2147942400U;
              c.V1 = (uint)(c.V1 + 25304U);
              c.A0 = (uint)(c.V0 + c.V1);
              // In the mask-0 case, a nonzero halfword at slot offset 38 means the slot is in use,
              // so creation is skipped.
              c.V0 = a.ReadU16(c.A0 + 38U);
              if (c.V0 != 0U) {
                goto L2;
              }
              goto L1;
              // L0 recomputes the same slot address for the 40960 case and bypasses the occupancy
              // test.
              L0:
              c.V0 = a.ReadU8(c.A1 + 6U);
              c.A0 = (uint)(c.V0 << 1);
              c.A0 = (uint)(c.A0 + c.V0);
              c.A0 = (uint)(c.A0 << 4);
              c.A0 = (uint)(c.A0 - c.V0);
              c.A0 = (uint)(c.A0 << 2);
              c.V0 = 2147942400U;
              c.V0 = (uint)(c.V0 + 25304U);
              c.A0 = (uint)(c.A0 + c.V0);
              L1:
              c.RA = 2149225796U;
              BO2_CreateEntityFromLayout(c, m);
            }
          }
        }
        L2:
        c.RA = a.ReadU32(c.SP + 16U);
        c.SP = (uint)(c.SP + 24U);
      }
      
      /// <summary>
      /// Advances the horizontal cursor in 10-byte steps until it points at the first entry whose
      /// offset-0 halfword is at least the sign-extended A0. Entries holding 65534 are stepped over
      /// regardless of the threshold. Because the halfword is read zero-extended, a 65535 entry is
      /// never below a 16-bit threshold, so it halts the walk. Only the cursor changes; nothing is
      /// created.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_FindFirstEntityToTheRight(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.A1 = 65534U;
        // A0 is sign-extended from 16 bits, so a negative threshold stops the walk at the first
        // entry that is not 65534.
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true) {
          Interrupts.Poll(c, m);
          c.V1 = 2149253120U;
          c.V1 = a.ReadU32(c.V1 + 23596U);
          c.V0 = a.ReadU16(c.V1 + 0U);
          if (c.V0 == c.A1) {
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
          } else {
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0U) break;
          }
          c.V0 = (uint)(c.V1 + 10U);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23596U, c.V0);
        }
      }
      
      /// <summary>
      /// Walks the horizontal cursor backwards in 10-byte steps while the entry's offset-0 halfword
      /// exceeds the sign-extended A0, stopping at the first entry at or below it. The marker roles
      /// are swapped relative to the forward walk: here 65535 entries are stepped over, and a 65534
      /// entry halts the walk.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_FindFirstEntityToTheLeft(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.A3 = 65535U;
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534U;
        while (true) {
          Interrupts.Poll(c, m);
          c.A1 = 2149253120U;
          c.A1 = a.ReadU32(c.A1 + 23596U);
          c.V1 = a.ReadU16(c.A1 + 0U);
          if (c.V1 == c.A3) {
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
          } else {
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0U) break;
            // 65534 always exceeds any 16-bit threshold and so passes the previous test; this
            // check is what stops the walk on it.
            if (c.V1 == c.A2) break;
          }
          c.V0 = (uint)(c.A1 - 10U);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23596U, c.V0);
        }
      }
      
      /// <summary>
      /// Creates entities from the horizontal list while moving its cursor forward, up to and
      /// including entries whose offset-0 halfword equals the sign-extended edge passed in A0.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void CreateEntitiesToTheRight_bo2(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.V0 = 2149253120U;
        // The flag byte at offset 23604 is nonzero when BO2_CreateEntitiesToTheLeft last
        // positioned the cursor. In that case the cursor is first re-seeked forward to the edge
        // minus the halfword at 2148073472+30984, and the flag is then cleared to record the
        // forward direction.
        c.V0 = a.ReadU8(c.V0 + 23604U);
        // S0 and S1 are spilled into the 32-byte frame together with RA and restored before
        // return, so the caller's values survive the calls made here.
        c.SP = (uint)(c.SP - 32U);
        a.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24U, c.RA);
        if (c.V0 == 0U) {
          a.WriteU32(c.SP + 20U, c.S1);
        } else {
          a.WriteU32(c.SP + 20U, c.S1);
          c.A0 = 2148073472U;
          c.A0 = a.ReadU16(c.A0 + 30984U);
          c.A0 = (uint)(c.S0 - c.A0);
          c.A0 = (uint)(c.A0 << 16);
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 2149226036U;
          BO2_FindFirstEntityToTheRight(c, m);
          c.At = 2149253120U;
          a.WriteU8(c.At + 23604U, (byte)(0));
        }
        c.V0 = (uint)(c.S0 << 16);
        c.S0 = (uint)((int)c.V0 >> 16);
        // S1 is the base of a table of 32-bit words whose set bits suppress creation of the
        // entries that map to them.
        c.S1 = 2148073472U;
        c.S1 = (uint)(c.S1 + 29736U);
        while (true) {
          Interrupts.Poll(c, m);
          c.A1 = 2149253120U;
          c.A1 = a.ReadU32(c.A1 + 23596U);
          c.V1 = a.ReadU16(c.A1 + 0U);
          c.V0 = 65535U;
          // The walk stops on a 65535 entry or on the first entry beyond the edge, and the cursor
          // is left pointing at it, so a later call resumes there.
          if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            break;
          }
          c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
          if (c.V0 != 0U) break;
          // The high byte of the offset-6 halfword, minus 1 modulo 256, selects a bit: bits 7..5
          // pick the table word and bits 4..0 the bit within it. For example, high byte 37 gives
          // 36, which is word 1 (byte offset 4), bit 4. A high byte of 0 wraps to 255 and bypasses
          // the test, so such entries are always offered.
          c.V0 = a.ReadU16(c.A1 + 6U);
          c.V0 = (uint)(c.V0 >> 8);
          c.A0 = (uint)(c.V0 + 255U);
          c.V1 = (uint)(c.A0 & 255U);
          c.V0 = 255U;
          if (c.V1 == c.V0) {
            c.V1 = (uint)(c.V1 >> 5);
          } else {
            c.V1 = (uint)(c.V1 >> 5);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.S1);
            c.A0 = (uint)(c.A0 & 31U);
            c.V0 = 1U;
            c.V1 = a.ReadU32(c.V1 + 0U);
            c.V0 = (uint)(c.V0 << (int)((int)c.A0 & 31));
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0U) goto L_80184054;
          }
          c.A0 = c.A1;
          c.RA = 2149226172U;
          BO2_CreateEntityWhenInVerticalRange(c, m);
          // Both offered and suppressed entries advance the cursor by one 10-byte entry, and the
          // cursor word is reread from memory after the call.
          L_80184054:
          c.V0 = 2149253120U;
          c.V0 = a.ReadU32(c.V0 + 23596U);
          c.V0 = (uint)(c.V0 + 10U);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23596U, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = (uint)(c.SP + 32U);
      }
      
      /// <summary>
      /// Leftward counterpart of CreateEntitiesToTheRight_bo2. The edge is clamped to 0 when bit 15
      /// of A0 is set. When the flag at 23604 is 0, the cursor is re-seeked with
      /// BO2_FindFirstEntityToTheLeft and the flag is set to 1. The walk then moves the cursor
      /// backwards, offering entries whose offset-0 halfword is at least the edge.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_CreateEntitiesToTheLeft(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.SP = (uint)(c.SP - 32U);
        a.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        c.A0 = (uint)(c.A0 << 16);
        a.WriteU32(c.SP + 24U, c.RA);
        // A negative 16-bit edge, such as -20, becomes 0 before any use, including as the base of
        // the re-seek threshold.
        if ((int)c.A0 >= 0) {
          a.WriteU32(c.SP + 20U, c.S1);
        } else {
          a.WriteU32(c.SP + 20U, c.S1);
          c.S0 = 0U;
        }
        c.V0 = 2149253120U;
        c.V0 = a.ReadU8(c.V0 + 23604U);
        // Flag 0 means the cursor was last placed by a forward walk or by
        // BO2_InitRoomEntities_Impl, so it must be walked back first.
        if (c.V0 != 0U) {
          c.V0 = (uint)(c.S0 << 16);
        } else {
          c.V0 = (uint)(c.S0 << 16);
          c.A0 = 2148073472U;
          c.A0 = a.ReadU16(c.A0 + 30984U);
          c.A0 = (uint)(c.S0 - c.A0);
          c.A0 = (uint)(c.A0 << 16);
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 2149226308U;
          BO2_FindFirstEntityToTheLeft(c, m);
          c.V0 = 1U;
          c.At = 2149253120U;
          a.WriteU8(c.At + 23604U, (byte)(c.V0));
          c.V0 = (uint)(c.S0 << 16);
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472U;
        c.S1 = (uint)(c.S1 + 29736U);
        while (true) {
          Interrupts.Poll(c, m);
          c.A1 = 2149253120U;
          c.A1 = a.ReadU32(c.A1 + 23596U);
          c.V1 = a.ReadU16(c.A1 + 0U);
          c.V0 = 65534U;
          // A 65534 entry or the first entry below the edge stops the walk, and the cursor stays
          // on it.
          if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            break;
          }
          c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
          if (c.V0 != 0U) break;
          // Same bit-table test as the rightward walk, including the bypass for a high byte of 0.
          c.V0 = a.ReadU16(c.A1 + 6U);
          c.V0 = (uint)(c.V0 >> 8);
          c.A0 = (uint)(c.V0 + 255U);
          c.V1 = (uint)(c.A0 & 255U);
          c.V0 = 255U;
          if (c.V1 == c.V0) {
            c.V1 = (uint)(c.V1 >> 5);
          } else {
            c.V1 = (uint)(c.V1 >> 5);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.S1);
            c.A0 = (uint)(c.A0 & 31U);
            c.V0 = 1U;
            c.V1 = a.ReadU32(c.V1 + 0U);
            c.V0 = (uint)(c.V0 << (int)((int)c.A0 & 31));
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0U) goto L_8018417C;
          }
          c.A0 = c.A1;
          c.RA = 2149226448U;
          BO2_CreateEntityWhenInVerticalRange(c, m);
          L_8018417C:
          c.V0 = 2149253120U;
          c.V0 = a.ReadU32(c.V0 + 23596U);
          // Steps back one 10-byte entry, whether the entry was offered or skipped.
          c.V0 = (uint)(c.V0 - 10U);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23596U, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = (uint)(c.SP + 32U);
      }
      
      /// <summary>
      /// Forward seek matching BO2_FindFirstEntityToTheRight, but applied to the vertical cursor at
      /// offset 23600 and each entry's offset-2 halfword.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_FindFirstEntityAbove(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.A1 = 65534U;
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true) {
          Interrupts.Poll(c, m);
          c.V1 = 2149253120U;
          c.V1 = a.ReadU32(c.V1 + 23600U);
          c.V0 = a.ReadU16(c.V1 + 2U);
          if (c.V0 == c.A1) {
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
          } else {
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0U) break;
          }
          c.V0 = (uint)(c.V1 + 10U);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23600U, c.V0);
        }
      }
      
      /// <summary>
      /// Backward seek matching BO2_FindFirstEntityToTheLeft, applied to the vertical cursor and
      /// the offset-2 halfword, with the same marker roles.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_FindFirstEntityBelow(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.A3 = 65535U;
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534U;
        while (true) {
          Interrupts.Poll(c, m);
          c.A1 = 2149253120U;
          c.A1 = a.ReadU32(c.A1 + 23600U);
          c.V1 = a.ReadU16(c.A1 + 2U);
          if (c.V1 == c.A3) {
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
          } else {
            c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0U) break;
            if (c.V1 == c.A2) break;
          }
          c.V0 = (uint)(c.A1 - 10U);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23600U, c.V0);
        }
      }
      
      /// <summary>
      /// Forward pass over the vertical list, structured like CreateEntitiesToTheRight_bo2. It uses
      /// the flag byte at 23608, the halfword at 2148073472+30988 for the re-seek threshold, and
      /// the same bit table, and it offers each remaining entry to
      /// BO2_CreateEntityWhenInHorizontalRange.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_CreateEntitiesAbove(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.V0 = 2149253120U;
        c.V0 = a.ReadU8(c.V0 + 23608U);
        c.SP = (uint)(c.SP - 32U);
        a.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24U, c.RA);
        if (c.V0 == 0U) {
          a.WriteU32(c.SP + 20U, c.S1);
        } else {
          a.WriteU32(c.SP + 20U, c.S1);
          c.A0 = 2148073472U;
          c.A0 = a.ReadU16(c.A0 + 30988U);
          c.A0 = (uint)(c.S0 - c.A0);
          c.A0 = (uint)(c.A0 << 16);
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 2149226728U;
          BO2_FindFirstEntityAbove(c, m);
          c.At = 2149253120U;
          a.WriteU8(c.At + 23608U, (byte)(0));
        }
        c.V0 = (uint)(c.S0 << 16);
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472U;
        c.S1 = (uint)(c.S1 + 29736U);
        while (true) {
          Interrupts.Poll(c, m);
          c.A1 = 2149253120U;
          c.A1 = a.ReadU32(c.A1 + 23600U);
          c.V1 = a.ReadU16(c.A1 + 2U);
          c.V0 = 65535U;
          // Stops on a 65535 entry or the first entry whose offset-2 halfword exceeds the edge,
          // leaving the cursor there.
          if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            break;
          }
          c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
          if (c.V0 != 0U) break;
          c.V0 = a.ReadU16(c.A1 + 6U);
          c.V0 = (uint)(c.V0 >> 8);
          c.A0 = (uint)(c.V0 + 255U);
          c.V1 = (uint)(c.A0 & 255U);
          c.V0 = 255U;
          if (c.V1 == c.V0) {
            c.V1 = (uint)(c.V1 >> 5);
          } else {
            c.V1 = (uint)(c.V1 >> 5);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.S1);
            c.A0 = (uint)(c.A0 & 31U);
            c.V0 = 1U;
            c.V1 = a.ReadU32(c.V1 + 0U);
            c.V0 = (uint)(c.V0 << (int)((int)c.A0 & 31));
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0U) goto L_801842D4;
          }
          c.A0 = c.A1;
          c.RA = 2149226864U;
          BO2_CreateEntityWhenInHorizontalRange(c, m);
          L_801842D4:
          c.V0 = 2149253120U;
          c.V0 = a.ReadU32(c.V0 + 23600U);
          c.V0 = (uint)(c.V0 + 10U);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23600U, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = (uint)(c.SP + 32U);
      }
      
      /// <summary>
      /// Backward pass over the vertical list, mirroring BO2_CreateEntitiesToTheLeft. The edge is
      /// clamped to 0 when negative. When the flag at 23608 is 0, the cursor is re-seeked with
      /// BO2_FindFirstEntityBelow and the flag is set to 1. Entries are offered while their
      /// offset-2 halfword is at least the edge.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_CreateEntitiesBelow(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.SP = (uint)(c.SP - 32U);
        a.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        c.A0 = (uint)(c.A0 << 16);
        a.WriteU32(c.SP + 24U, c.RA);
        if ((int)c.A0 >= 0) {
          a.WriteU32(c.SP + 20U, c.S1);
        } else {
          a.WriteU32(c.SP + 20U, c.S1);
          c.S0 = 0U;
        }
        c.V0 = 2149253120U;
        c.V0 = a.ReadU8(c.V0 + 23608U);
        if (c.V0 != 0U) {
          c.V0 = (uint)(c.S0 << 16);
        } else {
          c.V0 = (uint)(c.S0 << 16);
          c.A0 = 2148073472U;
          c.A0 = a.ReadU16(c.A0 + 30988U);
          c.A0 = (uint)(c.S0 - c.A0);
          c.A0 = (uint)(c.A0 << 16);
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 2149227000U;
          BO2_FindFirstEntityBelow(c, m);
          c.V0 = 1U;
          c.At = 2149253120U;
          a.WriteU8(c.At + 23608U, (byte)(c.V0));
          c.V0 = (uint)(c.S0 << 16);
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472U;
        c.S1 = (uint)(c.S1 + 29736U);
        while (true) {
          Interrupts.Poll(c, m);
          c.A1 = 2149253120U;
          c.A1 = a.ReadU32(c.A1 + 23600U);
          c.V1 = a.ReadU16(c.A1 + 2U);
          c.V0 = 65534U;
          // Stops on a 65534 entry or the first entry below the edge.
          if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            break;
          }
          c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
          if (c.V0 != 0U) break;
          c.V0 = a.ReadU16(c.A1 + 6U);
          c.V0 = (uint)(c.V0 >> 8);
          c.A0 = (uint)(c.V0 + 255U);
          c.V1 = (uint)(c.A0 & 255U);
          c.V0 = 255U;
          if (c.V1 == c.V0) {
            c.V1 = (uint)(c.V1 >> 5);
          } else {
            c.V1 = (uint)(c.V1 >> 5);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 + c.S1);
            c.A0 = (uint)(c.A0 & 31U);
            c.V0 = 1U;
            c.V1 = a.ReadU32(c.V1 + 0U);
            c.V0 = (uint)(c.V0 << (int)((int)c.A0 & 31));
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0U) goto L_80184368;
          }
          c.A0 = c.A1;
          c.RA = 2149227140U;
          BO2_CreateEntityWhenInHorizontalRange(c, m);
          L_80184368:
          c.V0 = 2149253120U;
          c.V0 = a.ReadU32(c.V0 + 23600U);
          c.V0 = (uint)(c.V0 - 10U);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23600U, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = (uint)(c.SP + 32U);
      }
      
      /// <summary>
      /// Runs the room setup and then WidescreenPatch.PostInitRoomEntities on the same context, so
      /// the patch sees the cursors and flags as the setup left them.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_InitRoomEntities(CpuContext c, IMemory m) {
        BO2_InitRoomEntities_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
      }
      
      /// <summary>
      /// Selects the two layout lists for the room index in A0 and positions both cursors for the
      /// current position.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_InitRoomEntities_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.SP = (uint)(c.SP - 32U);
        // A0 becomes a byte offset into two parallel tables of 32-bit pointers: the table at
        // 2149056512+620 gives the horizontal list, and the one at +832 gives the vertical list.
        c.A0 = (uint)(c.A0 << 2);
        a.WriteU32(c.SP + 24U, c.RA);
        a.WriteU32(c.SP + 20U, c.S1);
        a.WriteU32(c.SP + 16U, c.S0);
        c.At = 2149056512U;
        c.At = (uint)(c.At + c.A0);
        c.A1 = a.ReadU32(c.At + 620U);
        c.At = 2149056512U;
        c.At = (uint)(c.At + c.A0);
        c.V0 = a.ReadU32(c.At + 832U);
        c.S1 = 2147942400U;
        c.S1 = (uint)(c.S1 + 12420U);
        c.At = 2149253120U;
        a.WriteU32(c.At + 23596U, c.A1);
        c.At = 2149253120U;
        a.WriteU32(c.At + 23600U, c.V0);
        c.V1 = a.ReadU16(c.A1 + 0U);
        c.V0 = 65534U;
        // A horizontal list starting with 65534 is used as is. Anything else is a header of
        // weighted variants, from which one pair of lists is picked at random.
        if (c.V1 == c.V0) {
          c.V0 = (uint)(c.A1 + 2U);
        } else {
          c.V0 = (uint)(c.A1 + 2U);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23596U, c.V0);
          c.RA = 2149227296U;
          // The low byte of Random_bo2's result (0..255) is reduced by each 6-byte record's
          // leading weight until it goes negative as a 16-bit value, while A1 counts the records
          // passed. For example, 150 with weights 100 then 80: 150-100=50 continues with count 1,
          // then 50-80=-30 stops on the second record.
          Random_bo2(c, m);
          c.A0 = (uint)(c.V0 & 255U);
          c.A1 = 0U;
          while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 2149253120U;
            c.V1 = a.ReadU32(c.V1 + 23596U);
            // The horizontal cursor word serves only as scratch during this scan and is
            // overwritten once a record is chosen.
            c.V0 = (uint)(c.V1 + 2U);
            c.At = 2149253120U;
            a.WriteU32(c.At + 23596U, c.V0);
            c.V0 = a.ReadU16(c.V1 + 0U);
            c.V0 = (uint)(c.A0 - c.V0);
            c.A0 = c.V0;
            c.V0 = (uint)(c.V0 << 16);
            if ((int)c.V0 < 0) {
              c.V0 = (uint)(c.V1 + 6U);
              break;
            }
            c.V0 = (uint)(c.V1 + 6U);
            c.At = 2149253120U;
            a.WriteU32(c.At + 23596U, c.V0);
            c.A1 = (uint)(c.A1 + 1U);
          }
          // The chosen record's next two halfwords form the horizontal list pointer, with the
          // offset-4 halfword as the high half and the offset-2 halfword as the low half.
          c.V0 = a.ReadU16(c.V1 + 4U);
          c.V1 = a.ReadU16(c.V1 + 2U);
          c.V0 = (uint)(c.V0 << 16);
          c.V0 = (uint)(c.V0 + c.V1);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23596U, c.V0);
          // The vertical pointer is taken from the count-th 4-byte entry after a 4-byte header in
          // the vertical table, assembled the same way from two halfwords; a count of 1 reads from
          // base+8.
          c.V0 = (uint)(c.A1 << 16);
          c.V0 = (uint)((int)c.V0 >> 14);
          c.V1 = 2149253120U;
          c.V1 = a.ReadU32(c.V1 + 23600U);
          c.V0 = (uint)(c.V0 + 4U);
          c.V0 = (uint)(c.V0 + c.V1);
          c.V1 = a.ReadU16(c.V0 + 2U);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23600U, c.V0);
          c.V0 = a.ReadU16(c.V0 + 0U);
          c.V1 = (uint)(c.V1 << 16);
          c.V1 = (uint)(c.V1 + c.V0);
          c.At = 2149253120U;
          a.WriteU32(c.At + 23600U, c.V1);
        }
        // S1+10 is the same halfword that BO2_CreateEntityWhenInHorizontalRange_Impl reads, and
        // the edges used here (minus 64, clamped to 0, and plus 320) match its window.
        c.A0 = a.ReadU16(c.S1 + 10U);
        c.V0 = (uint)(c.A0 - 64U);
        c.A1 = c.V0;
        c.V0 = (uint)(c.V0 << 16);
        if ((int)c.V0 >= 0) {
          c.S0 = (uint)(c.A0 + 320U);
        } else {
          c.S0 = (uint)(c.A0 + 320U);
          c.A1 = 0U;
        }
        c.A0 = (uint)(c.A1 << 16);
        c.At = 2149253120U;
        // Both direction flags are cleared, so CreateEntitiesToTheRight_bo2 and
        // BO2_CreateEntitiesAbove keep the cursors as placed here, while
        // BO2_CreateEntitiesToTheLeft and BO2_CreateEntitiesBelow re-seek first.
        a.WriteU8(c.At + 23604U, (byte)(0));
        c.At = 2149253120U;
        a.WriteU8(c.At + 23608U, (byte)(0));
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149227512U;
        // Places the horizontal cursor on the first entry at or beyond the left edge; the
        // dispatched routine at 2149225976 then receives the right edge in A0.
        BO2_FindFirstEntityToTheRight(c, m);
        c.A0 = (uint)(c.S0 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149227524U;
        Dispatcher.Call(c, m, 2149225976U);
        // The vertical cursor is only seeked, to the first entry at or beyond the halfword at
        // S1+14 plus 288; no vertical creation pass runs during setup.
        c.A0 = a.ReadU16(c.S1 + 14U);
        c.A0 = (uint)(c.A0 + 288U);
        c.A0 = (uint)(c.A0 << 16);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149227548U;
        BO2_FindFirstEntityAbove(c, m);
        c.RA = a.ReadU32(c.SP + 24U);
        c.S1 = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = (uint)(c.SP + 32U);
      }
      
      /// <summary>
      /// Gives WidescreenPatch.UpdateRoomPositionWide the first chance to run; when PreHook.Run
      /// returns false, the routine below is skipped for this call.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_UpdateRoomPosition(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) {
          return;
        }
        
        BO2_UpdateRoomPosition_Impl(c, m);
      }
      
      /// <summary>
      /// Tests the signed words at 2148073472+30984 (horizontal) and +30988 (vertical) and runs one
      /// pass for each axis whose word is nonzero. A positive word uses the far edge (+320
      /// horizontally, +288 vertically), and a negative word uses the near edge (-64). A zero word
      /// skips that axis entirely.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void BO2_UpdateRoomPosition_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
        c.V0 = 2148073472U;
        c.V0 = a.ReadU32(c.V0 + 30984U);
        c.SP = (uint)(c.SP - 24U);
        a.WriteU32(c.SP + 16U, c.S0);
        c.S0 = 2147942400U;
        c.S0 = (uint)(c.S0 + 12420U);
        if (c.V0 == 0U) {
          a.WriteU32(c.SP + 20U, c.RA);
        } else {
          a.WriteU32(c.SP + 20U, c.RA);
          c.A0 = 2147942400U;
          c.A0 = a.ReadU16(c.A0 + 12430U);
          // Horizontal passes go through Dispatcher.Call to 2149225976 for a positive word and
          // 2149226228 for a negative one, each with the edge sign-extended in A0.
          if ((int)c.V0 > 0) {
            c.A0 = (uint)(c.A0 + 320U);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149227636U;
            Dispatcher.Call(c, m, 2149225976U);
          } else {
            c.A0 = (uint)(c.A0 - 64U);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149227660U;
            Dispatcher.Call(c, m, 2149226228U);
          }
        }
        c.V0 = 2148073472U;
        c.V0 = a.ReadU32(c.V0 + 30988U);
        if (c.V0 != 0U) {
          c.A0 = a.ReadU16(c.S0 + 14U);
          // A positive vertical word calls BO2_CreateEntitiesAbove with the position plus 288. A
          // negative one calls BO2_CreateEntitiesBelow with the position minus 64, which that
          // routine clamps to 0 when negative.
          if ((int)c.V0 > 0) {
            c.A0 = (uint)(c.A0 + 288U);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149227708U;
            BO2_CreateEntitiesAbove(c, m);
          } else {
            c.A0 = (uint)(c.A0 - 64U);
            c.A0 = (uint)(c.A0 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149227732U;
            BO2_CreateEntitiesBelow(c, m);
          }
        }
        c.RA = a.ReadU32(c.SP + 20U);
        c.S0 = a.ReadU32(c.SP + 16U);
        c.SP = (uint)(c.SP + 24U);
      }
    }
}
