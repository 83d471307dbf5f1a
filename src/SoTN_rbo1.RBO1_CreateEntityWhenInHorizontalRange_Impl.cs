/*
 * Streams layout entries into live entities as a window moves, using two lists with a 10-byte
 * stride. One cursor word at offset 4772 walks a list ordered by the halfword at entry offset 0,
 * and another at 4776 walks one ordered by the halfword at offset 2. InitRoomEntities_Impl picks
 * both lists for a room, seeks the first cursor to the left edge and spawns up to the right edge.
 * UpdateRoomPosition_Impl then runs one of the four CreateEntities* scans past the leading edge,
 * chosen by the signs of two step words. Each scan skips entries whose bit is set in a 32-bit-word
 * bitmap and passes the rest to a range-check helper, while flags at 4780 and 4784 record which
 * way each cursor last scanned so that a reversal re-seeks first.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
  public static partial class SoTN_rbo1
  {
      /// <summary>
      /// Spawns the layout entry whose address is in A0 only if its signed offset-0 field lies
      /// inside a window. The window's lower bound is the halfword at 12430 from the first base
      /// minus 64, floored at 0, and its upper bound is that halfword plus 320. The entry pointer
      /// moves to A1 so it is still there when RBO1_CreateEntityFromLayout receives the slot in A0.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_CreateEntityWhenInHorizontalRange_Impl(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 24u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 12430u);
        c.A1 = c.A0;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.V0 = c.V1 - 64u;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        // The test is on the sign of the 16-bit difference: a value of 40 gives 40-64 = -24, so
        // the lower bound becomes 0. The upper bound of 360 is computed on both paths.
        if((int)(c.V0) >= 0)
        {
          c.A2 = c.V1 + 320u;
        }
        else
        {
          c.A2 = c.V1 + 320u;
          c.A0 = 0u;
        }
        // An entry below the lower bound or above the upper one falls straight through to the
        // epilogue without spawning.
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 0u);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
        if(c.V0 != 0u)
        {
          c.V0 = c.A2 << 16;
        }
        else
        {
          c.V0 = c.A2 << 16;
          c.V0 = (uint)((int)c.V0 >> 16);
          c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
          if(c.V0 == 0u)
          {
            c.V0 = mem.ReadU16(c.A1 + 4u);
            // Only the top three bits of the flags halfword at offset 4 choose the case. 32768
            // spawns nothing, 0 spawns only when the slot's halfword at 38 is zero, 40960 spawns
            // unconditionally, and every other pattern is ignored.
            c.V1 = c.V0 & 57344u;
            c.V0 = 32768u;
            if(c.V1 == c.V0)
            {
              c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            }
            else
            {
              c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
              if(c.V0 == 0u)
              {
                if(c.V1 == 0u)
                {
                  // The byte at offset 6 selects a 188-byte slot: the sequence computes 3v, then
                  // 48v, then 47v, then 188v. So byte 2 lands 376 bytes past base plus 25304.
                  c.V1 = mem.ReadU8(c.A1 + 6u);
                  c.V0 = c.V1 << 1;
                  c.V0 = c.V0 + c.V1;
                  c.V0 = c.V0 << 4;
                  c.V0 = c.V0 - c.V1;
                  c.V0 = c.V0 << 2;
                  c.V1 = 2147942400u;
                  c.V1 = c.V1 + 25304u;
                  c.A0 = c.V0 + c.V1;
                  c.V0 = mem.ReadU16(c.A0 + 38u);
                  // A nonzero halfword at slot offset 38 blocks the spawn only in this case; the
                  // 40960 case below does not check it.
                  if(c.V0 == 0u)
                  {
                    c.RA = 2149150744u;
                    RBO1_CreateEntityFromLayout(c, m);
                  }
                }
              }
              else
              {
                c.V0 = 40960u;
                if(c.V1 == c.V0)
                {
                  c.V0 = mem.ReadU8(c.A1 + 6u);
                  c.A0 = c.V0 << 1;
                  c.A0 = c.A0 + c.V0;
                  c.A0 = c.A0 << 4;
                  c.A0 = c.A0 - c.V0;
                  c.A0 = c.A0 << 2;
                  c.V0 = 2147942400u;
                  c.V0 = c.V0 + 25304u;
                  c.A0 = c.A0 + c.V0;
                  c.RA = 2149150744u;
                  RBO1_CreateEntityFromLayout(c, m);
                }
              }
            }
          }
        }
        // RA was overwritten by the nested call, so the value saved in the prologue is restored.
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
      }

      /// <summary>
      /// Advances the 4772 cursor in 10-byte steps until the entry's offset-0 field, read unsigned,
      /// is at least the signed threshold in A0. Entries holding 65534 are stepped over. An entry
      /// holding 65535 exceeds any sign-extended threshold, so it always halts the walk with the
      /// cursor left on it.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_FindFirstEntityToTheRight(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true)
        {
          Interrupts.Poll(c, m);
          c.V1 = 2149187584u;
          c.V1 = mem.ReadU32(c.V1 + 4772u);
          c.V0 = mem.ReadU16(c.V1 + 0u);
          // 65534 is skipped even when it would pass the threshold test, because the compare
          // result here is discarded.
          if(c.V0 == c.A1)
          {
            c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
          }
          else
          {
            c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
            if(c.V0 == 0u)
            {
              break;
            }
          }
          // The cursor lives in memory, so later scans resume from wherever this walk stops.
          c.V0 = c.V1 + 10u;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4772u, c.V0);
        }
      }

      /// <summary>
      /// Walks the 4772 cursor backwards until an entry's field is at most the signed threshold or
      /// equals 65534, stepping over 65535. This is the mirror of the forward search, with the two
      /// stop values swapped.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_FindFirstEntityToTheLeft(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        while (true)
        {
          Interrupts.Poll(c, m);
          c.A1 = 2149187584u;
          c.A1 = mem.ReadU32(c.A1 + 4772u);
          c.V1 = mem.ReadU16(c.A1 + 0u);
          if(c.V1 == c.A3)
          {
            c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
          }
          else
          {
            c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
            // Example: with threshold 100 and fields 300, 150, 90 met going back, the walk stops
            // on 90.
            if(c.V0 == 0u || c.V1 == c.A2)
            {
              break;
            }
          }
          c.V0 = c.A1 - 10u;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4772u, c.V0);
        }
      }

      /// <summary>
      /// Spawns entries forward from the 4772 cursor while their offset-0 field is at most the
      /// signed edge in A0. If flag 4780 is set, the cursor is first re-seeked with
      /// RBO1_FindFirstEntityToTheRight to the edge minus the halfword step at 30984, and the flag
      /// is then cleared.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_CreateEntitiesToTheRight(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.V0 = 2149187584u;
        c.V0 = mem.ReadU8(c.V0 + 4780u);
        c.SP = c.SP - 32u;
        // S0 and S1 are stored because they are callee-saved and used across calls, and RA is
        // stored because the nested calls replace it.
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        if(c.V0 != 0u)
        {
          c.A0 = 2148073472u;
          c.A0 = mem.ReadU16(c.A0 + 30984u);
          // Example: an edge of 500 and a step halfword of 16 seek the first entry at or past 484.
          c.A0 = c.S0 - c.A0;
          c.A0 = c.A0 << 16;
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 2149150984u;
          RBO1_FindFirstEntityToTheRight(c, m);
          c.At = 2149187584u;
          mem.WriteU8(c.At + 4780u, (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        // S1 points at a bitmap of 32-bit words, in which each entry's id selects one bit.
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
          Interrupts.Poll(c, m);
          c.A1 = 2149187584u;
          c.A1 = mem.ReadU32(c.A1 + 4772u);
          c.V1 = mem.ReadU16(c.A1 + 0u);
          c.V0 = 65535u;
          // 65535 ends the forward scan; the compare result is unused on this path.
          if(c.V1 == c.V0)
          {
            c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
            break;
          }
          c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
          if(c.V0 != 0u)
          {
            break;
          }
          // The id is the high 8 bits of the halfword at offset 6, minus one modulo 256. Id 33
          // gives 288, masked to 32, so word 1 (32>>5) and bit 0 (288&31) are tested. Id 0 wraps
          // to 255 and always spawns without consulting the bitmap; for other ids a set bit
          // suppresses the spawn.
          c.V0 = mem.ReadU16(c.A1 + 6u);
          c.V0 = c.V0 >> 8;
          c.A0 = c.V0 + 255u;
          c.V1 = c.A0 & 255u;
          c.V0 = 255u;
          bool spawn = true;
          if(c.V1 == c.V0)
          {
            c.V1 = c.V1 >> 5;
          }
          else
          {
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31u;
            c.V0 = 1u;
            c.V1 = mem.ReadU32(c.V1 + 0u);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            spawn = c.V0 == 0u;
          }
          if(spawn)
          {
            c.A0 = c.A1;
            c.RA = 2149151120u;
            RBO1_CreateEntityWhenInVerticalRange(c, m);
          }
          // The cursor is re-read from memory because the spawn call may change A1, which is not
          // preserved across calls.
          c.V0 = 2149187584u;
          c.V0 = mem.ReadU32(c.V0 + 4772u);
          c.V0 = c.V0 + 10u;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4772u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
      }

      /// <summary>
      /// Scans backwards from the 4772 cursor, spawning entries whose field is at least the edge in
      /// A0, until one falls below it or 65534 is reached. A negative 16-bit edge is floored at 0.
      /// If flag 4780 is clear, the cursor is first re-seeked with RBO1_FindFirstEntityToTheLeft at
      /// edge minus step, and the flag is then set to 1.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_CreateEntitiesToTheLeft(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        if((int)(c.A0) < 0)
        {
          c.S0 = 0u;
        }
        c.V0 = 2149187584u;
        c.V0 = mem.ReadU8(c.V0 + 4780u);
        if(c.V0 != 0u)
        {
          c.V0 = c.S0 << 16;
        }
        else
        {
          c.V0 = c.S0 << 16;
          c.A0 = 2148073472u;
          c.A0 = mem.ReadU16(c.A0 + 30984u);
          c.A0 = c.S0 - c.A0;
          c.A0 = c.A0 << 16;
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 2149151256u;
          RBO1_FindFirstEntityToTheLeft(c, m);
          c.V0 = 1u;
          c.At = 2149187584u;
          mem.WriteU8(c.At + 4780u, (byte)c.V0);
          c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
          Interrupts.Poll(c, m);
          c.A1 = 2149187584u;
          c.A1 = mem.ReadU32(c.A1 + 4772u);
          c.V1 = mem.ReadU16(c.A1 + 0u);
          c.V0 = 65534u;
          // 65534 ends the walk in this direction, the opposite of the forward scan.
          if(c.V1 == c.V0)
          {
            c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
            break;
          }
          c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
          if(c.V0 != 0u)
          {
            break;
          }
          c.V0 = mem.ReadU16(c.A1 + 6u);
          c.V0 = c.V0 >> 8;
          c.A0 = c.V0 + 255u;
          c.V1 = c.A0 & 255u;
          c.V0 = 255u;
          bool spawn = true;
          if(c.V1 == c.V0)
          {
            c.V1 = c.V1 >> 5;
          }
          else
          {
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31u;
            c.V0 = 1u;
            c.V1 = mem.ReadU32(c.V1 + 0u);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            spawn = c.V0 == 0u;
          }
          if(spawn)
          {
            c.A0 = c.A1;
            c.RA = 2149151396u;
            RBO1_CreateEntityWhenInVerticalRange(c, m);
          }
          // A1 may change inside the spawn call, so the cursor is re-read before moving back 10
          // bytes.
          c.V0 = 2149187584u;
          c.V0 = mem.ReadU32(c.V0 + 4772u);
          c.V0 = c.V0 - 10u;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4772u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
      }

      /// <summary>
      /// Same forward search as RBO1_FindFirstEntityToTheRight, but applied to the 4776 cursor and
      /// the field at entry offset 2.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_FindFirstEntityAbove(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.A1 = 65534u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true)
        {
          Interrupts.Poll(c, m);
          c.V1 = 2149187584u;
          c.V1 = mem.ReadU32(c.V1 + 4776u);
          c.V0 = mem.ReadU16(c.V1 + 2u);
          if(c.V0 == c.A1)
          {
            c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
          }
          else
          {
            c.V0 = (uint)(((int)c.V0 < (int)c.A0) ? 1 : 0);
            if(c.V0 == 0u)
            {
              break;
            }
          }
          c.V0 = c.V1 + 10u;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4776u, c.V0);
        }
      }

      /// <summary>
      /// Backward counterpart on the 4776 cursor and the offset-2 field: it stops at or below the
      /// threshold or on 65534, and steps over 65535.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_FindFirstEntityBelow(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.A3 = 65535u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 65534u;
        while (true)
        {
          Interrupts.Poll(c, m);
          c.A1 = 2149187584u;
          c.A1 = mem.ReadU32(c.A1 + 4776u);
          c.V1 = mem.ReadU16(c.A1 + 2u);
          if(c.V1 == c.A3)
          {
            c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
          }
          else
          {
            c.V0 = (uint)(((int)c.A0 < (int)c.V1) ? 1 : 0);
            if(c.V0 == 0u || c.V1 == c.A2)
            {
              break;
            }
          }
          c.V0 = c.A1 - 10u;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4776u, c.V0);
        }
      }

      /// <summary>
      /// Forward spawning scan on the second list, using flag 4784, the step at 30988 and the
      /// offset-2 field. Each unmasked entry goes through RBO1_CreateEntityWhenInHorizontalRange,
      /// so its offset-0 field is also checked against the window.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_CreateEntitiesAbove(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.V0 = 2149187584u;
        c.V0 = mem.ReadU8(c.V0 + 4784u);
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        if(c.V0 != 0u)
        {
          c.A0 = 2148073472u;
          c.A0 = mem.ReadU16(c.A0 + 30988u);
          c.A0 = c.S0 - c.A0;
          c.A0 = c.A0 << 16;
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 2149151676u;
          RBO1_FindFirstEntityAbove(c, m);
          c.At = 2149187584u;
          mem.WriteU8(c.At + 4784u, (byte)0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
          Interrupts.Poll(c, m);
          c.A1 = 2149187584u;
          c.A1 = mem.ReadU32(c.A1 + 4776u);
          c.V1 = mem.ReadU16(c.A1 + 2u);
          c.V0 = 65535u;
          if(c.V1 == c.V0)
          {
            c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
            break;
          }
          c.V0 = (uint)(((int)c.S0 < (int)c.V1) ? 1 : 0);
          if(c.V0 != 0u)
          {
            break;
          }
          c.V0 = mem.ReadU16(c.A1 + 6u);
          c.V0 = c.V0 >> 8;
          c.A0 = c.V0 + 255u;
          c.V1 = c.A0 & 255u;
          c.V0 = 255u;
          bool spawn = true;
          if(c.V1 == c.V0)
          {
            c.V1 = c.V1 >> 5;
          }
          else
          {
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31u;
            c.V0 = 1u;
            c.V1 = mem.ReadU32(c.V1 + 0u);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            spawn = c.V0 == 0u;
          }
          if(spawn)
          {
            c.A0 = c.A1;
            c.RA = 2149151812u;
            RBO1_CreateEntityWhenInHorizontalRange(c, m);
          }
          c.V0 = 2149187584u;
          c.V0 = mem.ReadU32(c.V0 + 4776u);
          c.V0 = c.V0 + 10u;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4776u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
      }

      /// <summary>
      /// Backward spawning scan on the second list. It floors a negative edge at 0, and when flag
      /// 4784 is clear it re-seeks with RBO1_FindFirstEntityBelow before setting the flag.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_CreateEntitiesBelow(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        if((int)(c.A0) < 0)
        {
          c.S0 = 0u;
        }
        c.V0 = 2149187584u;
        c.V0 = mem.ReadU8(c.V0 + 4784u);
        if(c.V0 != 0u)
        {
          c.V0 = c.S0 << 16;
        }
        else
        {
          c.V0 = c.S0 << 16;
          c.A0 = 2148073472u;
          c.A0 = mem.ReadU16(c.A0 + 30988u);
          c.A0 = c.S0 - c.A0;
          c.A0 = c.A0 << 16;
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 2149151948u;
          RBO1_FindFirstEntityBelow(c, m);
          c.V0 = 1u;
          c.At = 2149187584u;
          mem.WriteU8(c.At + 4784u, (byte)c.V0);
          c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29736u;
        while (true)
        {
          Interrupts.Poll(c, m);
          c.A1 = 2149187584u;
          c.A1 = mem.ReadU32(c.A1 + 4776u);
          c.V1 = mem.ReadU16(c.A1 + 2u);
          c.V0 = 65534u;
          // 65534 ends this backward walk.
          if(c.V1 == c.V0)
          {
            c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
            break;
          }
          c.V0 = (uint)(((int)c.V1 < (int)c.S0) ? 1 : 0);
          if(c.V0 != 0u)
          {
            break;
          }
          c.V0 = mem.ReadU16(c.A1 + 6u);
          c.V0 = c.V0 >> 8;
          c.A0 = c.V0 + 255u;
          c.V1 = c.A0 & 255u;
          c.V0 = 255u;
          bool spawn = true;
          if(c.V1 == c.V0)
          {
            c.V1 = c.V1 >> 5;
          }
          else
          {
            c.V1 = c.V1 >> 5;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.S1;
            c.A0 = c.A0 & 31u;
            c.V0 = 1u;
            c.V1 = mem.ReadU32(c.V1 + 0u);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V0 = c.V0 & c.V1;
            spawn = c.V0 == 0u;
          }
          if(spawn)
          {
            c.A0 = c.A1;
            c.RA = 2149152088u;
            RBO1_CreateEntityWhenInHorizontalRange(c, m);
          }
          // The cursor is re-read because A1 is not preserved by the spawn call.
          c.V0 = 2149187584u;
          c.V0 = mem.ReadU32(c.V0 + 4776u);
          c.V0 = c.V0 - 10u;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4776u, c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
      }

      /// <summary>
      /// Runs the room setup and then always calls WidescreenPatch.PostInitRoomEntities with the
      /// same context.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_InitRoomEntities(CpuContext c, IMemory m)
      {
        RBO1_InitRoomEntities_Impl(c, m);
        WidescreenPatch.PostInitRoomEntities(c, m);
      }

      /// <summary>
      /// Loads both list pointers for the room index in A0 from two tables of 32-bit words. Unless
      /// the first list begins with 65534, both pointers are then replaced by ones from a group
      /// chosen by weight. It then clears both flags, seeks the first cursor to the left edge and
      /// spawns forward to the right edge; the second cursor is only seeked, with no spawning along
      /// it.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_InitRoomEntities_Impl(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 32u;
        // Multiplying the index by 4 addresses a 32-bit entry, so index 3 reads offsets 524 and
        // 736 from the table base.
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At + 512u);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU32(c.At + 724u);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 12420u;
        c.At = 2149187584u;
        mem.WriteU32(c.At + 4772u, c.A1);
        c.At = 2149187584u;
        mem.WriteU32(c.At + 4776u, c.V0);
        c.V1 = mem.ReadU16(c.A1 + 0u);
        c.V0 = 65534u;
        // A first halfword of 65534 keeps the loaded pointers unchanged; the V0 computed here is
        // unused.
        if(c.V1 == c.V0)
        {
          c.V0 = c.A1 + 2u;
        }
        else
        {
          c.V0 = c.A1 + 2u;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4772u, c.V0);
          c.RA = 2149152244u;
          // Only the low byte of V0 from the dispatched routine serves as the selector.
          Dispatcher.Call(c, m, 2149142852u);
          c.A0 = c.V0 & 255u;
          c.A1 = 0u;
          // Each group record is 6 bytes: a weight followed by the two halfwords of a pointer.
          // Weights are subtracted until the selector goes negative, and A1 counts the groups
          // passed. Example: selector 5 with weights 3 and 4 gives 2, then -2, so group 1 is
          // chosen.
          while (true)
          {
            Interrupts.Poll(c, m);
            c.V1 = 2149187584u;
            c.V1 = mem.ReadU32(c.V1 + 4772u);
            c.V0 = c.V1 + 2u;
            c.At = 2149187584u;
            mem.WriteU32(c.At + 4772u, c.V0);
            c.V0 = mem.ReadU16(c.V1 + 0u);
            c.V0 = c.A0 - c.V0;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            if((int)(c.V0) < 0)
            {
              c.V0 = c.V1 + 6u;
              break;
            }
            c.V0 = c.V1 + 6u;
            c.At = 2149187584u;
            mem.WriteU32(c.At + 4772u, c.V0);
            c.A1 = c.A1 + 1u;
          }
          // The chosen record's halfwords at 2 and 4 are joined, low then high, into the new first
          // cursor.
          c.V0 = mem.ReadU16(c.V1 + 4u);
          c.V1 = mem.ReadU16(c.V1 + 2u);
          c.V0 = c.V0 << 16;
          c.V0 = c.V0 + c.V1;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4772u, c.V0);
          // Shifting left 16 and arithmetically right 14 yields the sign-extended group index
          // times 4. This indexes 4-byte pointers after the second list's 4-byte header, so group
          // 1 reads at offset 8.
          c.V0 = c.A1 << 16;
          c.V0 = (uint)((int)c.V0 >> 14);
          c.V1 = 2149187584u;
          c.V1 = mem.ReadU32(c.V1 + 4776u);
          c.V0 = c.V0 + 4u;
          c.V0 = c.V0 + c.V1;
          c.V1 = mem.ReadU16(c.V0 + 2u);
          // The cursor briefly holds the pointer's address before being overwritten with the
          // pointer built from its two halfwords.
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4776u, c.V0);
          c.V0 = mem.ReadU16(c.V0 + 0u);
          c.V1 = c.V1 << 16;
          c.V1 = c.V1 + c.V0;
          c.At = 2149187584u;
          mem.WriteU32(c.At + 4776u, c.V1);
        }
        // This is the same window as the range check: the value minus 64 floored at 0, with the
        // value plus 320 kept in S0 across the calls.
        c.A0 = mem.ReadU16(c.S1 + 10u);
        c.V0 = c.A0 - 64u;
        c.A1 = c.V0;
        c.V0 = c.V0 << 16;
        if((int)(c.V0) >= 0)
        {
          c.S0 = c.A0 + 320u;
        }
        else
        {
          c.S0 = c.A0 + 320u;
          c.A1 = 0u;
        }
        c.A0 = c.A1 << 16;
        // Clearing both flags marks the cursors as set for forward scans, so
        // RBO1_CreateEntitiesToTheRight below does not re-seek.
        c.At = 2149187584u;
        mem.WriteU8(c.At + 4780u, (byte)0);
        c.At = 2149187584u;
        mem.WriteU8(c.At + 4784u, (byte)0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149152460u;
        RBO1_FindFirstEntityToTheRight(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149152472u;
        RBO1_CreateEntitiesToTheRight(c, m);
        // The second cursor is seeked to the halfword at 14 plus 288, the same edge that
        // RBO1_UpdateRoomPosition_Impl passes to RBO1_CreateEntitiesAbove.
        c.A0 = mem.ReadU16(c.S1 + 14u);
        c.A0 = c.A0 + 288u;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149152496u;
        RBO1_FindFirstEntityAbove(c, m);
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
      }

      /// <summary>
      /// Runs WidescreenPatch.UpdateRoomPositionWide through PreHook.Run; the logic below runs only
      /// when that call returns true.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_UpdateRoomPosition(CpuContext c, IMemory m)
      {
        if (!PreHook.Run((Func<CpuContext, IMemory, bool>)WidescreenPatch.UpdateRoomPositionWide, c, m))
        {
            return;
        }
        RBO1_UpdateRoomPosition_Impl(c, m);
      }

      /// <summary>
      /// Reads the signed 32-bit steps at 30984 and 30988 and, for each nonzero one, scans the
      /// matching list past its leading edge. Positive steps scan forward to the value plus 320 (or
      /// plus 288), and the others scan back to the value minus 64. A zero step leaves that cursor
      /// and its flag untouched.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RBO1_UpdateRoomPosition_Impl(CpuContext c, IMemory m)
      {
        PSMemory mem = (PSMemory)m;

        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 30984u);
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 12420u;
        mem.WriteU32(c.SP + 20u, c.RA);
        if(c.V0 != 0u)
        {
          c.A0 = 2147942400u;
          c.A0 = mem.ReadU16(c.A0 + 12430u);
          // Example: a value of 1000 with a step of -2 gives a backward scan to edge 936.
          if((int)(c.V0) > 0)
          {
            c.A0 = c.A0 + 320u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149152584u;
            RBO1_CreateEntitiesToTheRight(c, m);
          }
          else
          {
            c.A0 = c.A0 - 64u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149152608u;
            RBO1_CreateEntitiesToTheLeft(c, m);
          }
        }
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 30988u);
        if(c.V0 != 0u)
        {
          // S0 plus 14 reads the halfword at 12434, four bytes past the one used for the first
          // list.
          c.A0 = mem.ReadU16(c.S0 + 14u);
          if((int)(c.V0) > 0)
          {
            c.A0 = c.A0 + 288u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149152656u;
            RBO1_CreateEntitiesAbove(c, m);
          }
          else
          {
            c.A0 = c.A0 - 64u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149152680u;
            RBO1_CreateEntitiesBelow(c, m);
          }
        }
        // RA and S0 are restored from the frame, since the nested scans replace RA.
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
      }
  }

}
