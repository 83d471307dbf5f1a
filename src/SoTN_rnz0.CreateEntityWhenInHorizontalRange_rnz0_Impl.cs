/*
 * Spawns room entities from two layout lists of 10-byte entries: one walked by x (cursor at
 * 0x801C3EF0, x at +0) and one walked by y (cursor at 0x801C3EF4, y at +2). Each walk moves its
 * cursor 10 bytes at a time until an entry passes a signed 16-bit edge or hits a 0xFFFE/0xFFFF
 * marker. Flag bytes 0x801C3EF8 and 0x801C3EFC record whether each axis last walked backward, so a
 * change of direction re-seeks the cursor first. InitRoomEntities must run first to pick the lists
 * and seed the cursors. UpdateRoomPosition then creates entries that cross the moving edge, after
 * a bit-table filter and a range check on the other axis.
 */
namespace Recompiled
{
  using System;
  using ZalriVel.Runtime;
  using ZalriVel.Runtime.Context;
  using ZalriVel.Runtime.Memory;
  using global::System.Runtime.CompilerServices;
  using ZalriVel.Runtime.Dispatch;
  public static partial class SoTN_rnz0
  {
    /// <summary>
    /// Creates one layout entry, passed in A0 and moved to A1, if its x lies in a window around the
    /// 16-bit position at 0x8007308E and its type bits allow it. It then calls
    /// CreateEntityFromLayout with a slot record in A0 and the entry in A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntityWhenInHorizontalRange_rnz0_Impl(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      // Reserves a 24-byte frame and keeps RA at SP+16, because the CreateEntityFromLayout call
      // overwrites RA; RA is restored at L2 on every path.
      c.SP -= 0x18U;
      c.V1 = 0x80070000;
      c.V1 = a.ReadU16(c.V1+0x308E);
      c.A1 = c.A0;
      a.WriteU32(c.SP+16U, c.RA);
      c.V0 = c.V1-64;
      c.A0 = c.V0;
      c.V0 = c.V0 << 16;
      // The lower bound is p-64, clamped to 0 when that 16-bit result is negative; the upper bound
      // is p+320. Example p=40: 40-64 is negative, so the window is [0, 360].
      if ((int)c.V0 >= 0) {
        c.A2 = c.V1+320;
      }
      else
      {
        c.A2 = c.V1+320;
        c.A0 = 0;
      }
      c.V1 = (uint)(short)a.ReadU16(c.A1+0);
      c.V0 = c.A0 << 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      // The entry x and both bounds are compared as signed 16-bit values; an x below the lower
      // bound or above the upper bound returns without creating anything.
      c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
      if (c.V0 != 0)
      {
        c.V0 = c.A2 << 16;
      }
      else
      {
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
          c.V0 = a.ReadU16(c.A1+4);
          // Only the top three bits of the word at +4 count: 0x8000 creates nothing, 0xA000
          // creates unconditionally, 0x0000 creates only if the slot is free, and every other
          // value returns.
          c.V1 = c.V0 & 0xE000;
          c.V0 = 0x8000;
          if (c.V1 == c.V0)
          {
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
          }
          else
          {
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
              if (c.V1 != 0)
              {
                goto L2;
              }
            }
            else
            {
              c.V0 = 0xA000;
              if (c.V1 != c.V0)
              {
                goto L2;
              }
              goto L0;
            }
            c.V1 = a.ReadU8(c.A1+6);
            // The slot record address is 0x800762D8 + 188*i, built as ((3i<<4)-i)<<2 = 47i*4, with
            // i taken from the byte at +6. Index 2 gives 0x800762D8+376.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x62D8;
            c.A0 = c.V0 + c.V1;
            // A nonzero u16 at offset 38 of the slot record counts as occupied, so the 0x0000 case
            // skips creation.
            c.V0 = a.ReadU16(c.A0+38);
            if (c.V0 != 0)
            {
              goto L2;
            }
            goto L1;
            // The 0xA000 case computes the same slot address without reading the occupancy field.
            L0: ;
            c.V0 = a.ReadU8(c.A1+6);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80070000;
            c.V0 = c.V0 + 0x62D8;
            c.A0 = c.A0 + c.V0;
            L1: ;
            c.RA = 0x801AEAD8;
            CreateEntityFromLayout_rnz0(c, m);
          }
        }
      }
      L2: ;
      c.RA = a.ReadU32(c.SP+16U);
      c.SP = c.SP + 0x18U;
    }
    
    /// <summary>
    /// Moves the x-list cursor forward to the first entry whose x is at least the signed 16-bit
    /// threshold in A0. A 0xFFFE marker is stepped over. Because x is read zero-extended, a 0xFFFF
    /// marker (65535) always passes the test and ends the walk.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheRight_rnz0(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.A1 = 0xFFFE;
      c.A0 = c.A0 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      while (true)
      {
        // Pending runtime interrupts are serviced on every pass of the walk.
        global::ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = 0x801C0000;
        c.V1 = a.ReadU32(c.V1+0x3EF0);
        c.V0 = a.ReadU16(c.V1+0);
        if (c.V0 == c.A1)
        {
          c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
        }
        else
        {
          c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
          if (c.V0 == 0)
          {
            break;
          }
        }
        // The cursor is written back to 0x801C3EF0 on each step, so callers find its final
        // position there.
        c.V0 = c.V1 + 0xA;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF0, c.V0);
      }
    }
    
    /// <summary>
    /// Moves the x-list cursor backward, stepping over 0xFFFF markers. It stops at the first entry
    /// whose x is at most the threshold, or at the 0xFFFE marker. Example: threshold 100, walking
    /// back over entries at 300, 150 and 90 stops on 90.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityToTheLeft_rnz0(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.A3 = 0xFFFF;
      c.A0 = c.A0 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.A2 = 0xFFFE;
      while (true)
      {
        global::ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801C0000;
        c.A1 = a.ReadU32(c.A1+0x3EF0);
        c.V1 = a.ReadU16(c.A1+0);
        if (c.V1 == c.A3)
        {
          c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
        }
        else
        {
          c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
          if (c.V0 == 0 || c.V1 == c.A2)
          {
            break;
          }
        }
        c.V0 = c.A1 - 0xA;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF0, c.V0);
      }
    }
    
    /// <summary>
    /// Creates every x-list entry from the cursor forward whose x does not exceed the signed 16-bit
    /// edge in A0. It leaves the cursor on the first entry beyond that edge.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheRight_rnz0(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.V0 = 0x801C0000;
      c.V0 = a.ReadU8(c.V0+0x3EF8);
      c.SP -= 0x20U;
      a.WriteU32(c.SP+16U, c.S0);
      c.S0 = c.A0;
      a.WriteU32(c.SP+24U, c.RA);
      // A set flag means the last walk on this axis went backward. The cursor is first re-seeked
      // forward from the edge minus the u16 at 0x80097908, and then the flag is cleared.
      if (c.V0 == 0)
      {
        a.WriteU32(c.SP+20U, c.S1);
      }
      else
      {
        a.WriteU32(c.SP+20U, c.S1);
        c.A0 = 0x80090000;
        c.A0 = a.ReadU16(c.A0+0x7908);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AEBC8;
        FindFirstEntityToTheRight_rnz0(c, m);
        c.At = 0x801C0000;
        a.WriteU8(c.At + 0x3EF8, (byte)0);
      }
      c.V0 = c.S0 << 16;
      c.S0 = (uint)((int)c.V0 >> 16);
      c.S1 = 0x80090000;
      c.S1 = c.S1 + 0x7428;
      // The loop stops on the 0xFFFF marker or on an entry with x above the edge. S0 and S1 hold
      // the edge and table base across the creation calls because they were saved in this frame.
      while (true)
      {
        global::ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801C0000;
        c.A1 = a.ReadU32(c.A1+0x3EF0);
        c.V1 = a.ReadU16(c.A1+0);
        c.V0 = 0xFFFF;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
          break;
        }
        c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
          break;
        }
        // The entry byte at +7, minus one modulo 256, names a bit in the word table at 0x80097428;
        // a byte of 0 becomes 0xFF and skips the test. Example byte 0x23: 0x22 selects word 1
        // (0x22>>5) and bit 2 (0x22&31).
        c.V0 = a.ReadU16(c.A1+6);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 0xFF;
        c.V1 = c.A0 & 0xFF;
        c.V0 = 0xFF;
        if (c.V1 == c.V0)
        {
          c.V1 = c.V1 >> 5;
        }
        else
        {
          c.V1 = c.V1 >> 5;
          c.V1 = c.V1 << 2;
          c.V1 = c.V1 + c.S1;
          c.A0 = c.A0 & 0x1F;
          c.V0 = 1;
          c.V1 = a.ReadU32(c.V1+0);
          c.V0 = c.V0 << ((int)c.A0 & 0x1F);
          c.V0 = c.V0 & c.V1;
          // A set bit suppresses creation, but the cursor still moves past the entry.
          if (c.V0 != 0)
          {
            goto L0;
          }
        }
        c.A0 = c.A1;
        c.RA = 0x801AEC50;
        // Entries that survive the filter go through CreateEntityWhenInVerticalRange, which
        // applies the check on the other axis.
        CreateEntityWhenInVerticalRange_rnz0(c, m);
        L0: ;
        c.V0 = 0x801C0000;
        // The cursor is reread from memory here rather than taken from A1, since the creation call
        // may change A1.
        c.V0 = a.ReadU32(c.V0+0x3EF0);
        c.V0 = c.V0 + 0xA;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF0, c.V0);
      }
      c.RA = a.ReadU32(c.SP+24U);
      c.S1 = a.ReadU32(c.SP+20U);
      c.S0 = a.ReadU32(c.SP+16U);
      c.SP = c.SP + 0x20U;
    }
    
    /// <summary>
    /// Walks the x list backward, mirroring CreateEntitiesToTheRight. A negative edge is clamped to
    /// 0. A clear flag triggers a re-seek through FindFirstEntityToTheLeft and sets the flag to 1.
    /// Entries are created until x drops below the edge or the 0xFFFE marker is reached.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesToTheLeft_rnz0(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.SP -= 0x20U;
      a.WriteU32(c.SP+16U, c.S0);
      c.S0 = c.A0;
      c.A0 = c.A0 << 16;
      a.WriteU32(c.SP+24U, c.RA);
      if ((int)c.A0 >= 0)
      {
        a.WriteU32(c.SP+20U, c.S1);
      }
      else
      {
        a.WriteU32(c.SP+20U, c.S1);
        c.S0 = 0;
      }
      c.V0 = 0x801C0000;
      c.V0 = a.ReadU8(c.V0+0x3EF8);
      if (c.V0 != 0)
      {
        c.V0 = c.S0 << 16;
      }
      else
      {
        c.V0 = c.S0 << 16;
        c.A0 = 0x80090000;
        c.A0 = a.ReadU16(c.A0+0x7908);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AECD8;
        FindFirstEntityToTheLeft_rnz0(c, m);
        c.V0 = 1;
        c.At = 0x801C0000;
        a.WriteU8(c.At + 0x3EF8, (byte)c.V0);
        c.V0 = c.S0 << 16;
      }
      c.S0 = (uint)((int)c.V0 >> 16);
      c.S1 = 0x80090000;
      c.S1 = c.S1 + 0x7428;
      while (true)
      {
        global::ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801C0000;
        c.A1 = a.ReadU32(c.A1+0x3EF0);
        c.V1 = a.ReadU16(c.A1+0);
        c.V0 = 0xFFFE;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
          break;
        }
        c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
        if (c.V0 != 0)
        {
          break;
        }
        // Uses the same bit-table filter as the forward walk; a set bit skips the entry but still
        // steps the cursor back.
        c.V0 = a.ReadU16(c.A1+6);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 0xFF;
        c.V1 = c.A0 & 0xFF;
        c.V0 = 0xFF;
        if (c.V1 == c.V0)
        {
          c.V1 = c.V1 >> 5;
        }
        else
        {
          c.V1 = c.V1 >> 5;
          c.V1 = c.V1 << 2;
          c.V1 = c.V1 + c.S1;
          c.A0 = c.A0 & 0x1F;
          c.V0 = 1;
          c.V1 = a.ReadU32(c.V1+0);
          c.V0 = c.V0 << ((int)c.A0 & 0x1F);
          c.V0 = c.V0 & c.V1;
          if (c.V0 != 0)
          {
            goto L0;
          }
        }
        c.A0 = c.A1;
        c.RA = 0x801AED64;
        CreateEntityWhenInVerticalRange_rnz0(c, m);
        L0: ;
        c.V0 = 0x801C0000;
        c.V0 = a.ReadU32(c.V0+0x3EF0);
        c.V0 = c.V0 - 0xA;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF0, c.V0);
      }
      c.RA = a.ReadU32(c.SP+24U);
      c.S1 = a.ReadU32(c.SP+20U);
      c.S0 = a.ReadU32(c.SP+16U);
      c.SP = c.SP + 0x20U;
    }
    
    /// <summary>
    /// Does the same as FindFirstEntityToTheRight, but on the y list: the cursor is at 0x801C3EF4
    /// and the compared value is the u16 at +2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityAbove_rnz0(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.A1 = 0xFFFE;
      c.A0 = c.A0 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      while (true)
      {
        global::ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V1 = 0x801C0000;
        c.V1 = a.ReadU32(c.V1+0x3EF4);
        c.V0 = a.ReadU16(c.V1+2U);
        if (c.V0 == c.A1)
        {
          c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
        }
        else
        {
          c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
          if (c.V0 == 0)
          {
            break;
          }
        }
        c.V0 = c.V1 + 0xA;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF4, c.V0);
      }
    }
    
    /// <summary>
    /// Does the same as FindFirstEntityToTheLeft on the y list, comparing the y value at +2 and
    /// stepping the cursor at 0x801C3EF4 backward.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FindFirstEntityBelow_rnz0(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.A3 = 0xFFFF;
      c.A0 = c.A0 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.A2 = 0xFFFE;
      while (true)
      {
        global::ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801C0000;
        c.A1 = a.ReadU32(c.A1+0x3EF4);
        c.V1 = a.ReadU16(c.A1+2U);
        if (c.V1 == c.A3)
        {
          c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
        }
        else
        {
          c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
          if (c.V0 == 0 || c.V1 == c.A2)
          {
            break;
          }
        }
        c.V0 = c.A1 - 0xA;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF4, c.V0);
      }
    }
    
    /// <summary>
    /// Y-axis counterpart of CreateEntitiesToTheRight. It uses flag byte 0x801C3EFC and re-seeks
    /// from the edge minus the u16 at 0x8009790C. Each passing entry goes to
    /// CreateEntityWhenInHorizontalRange.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesAbove_rnz0(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.V0 = 0x801C0000;
      c.V0 = a.ReadU8(c.V0+0x3EFC);
      c.SP -= 0x20U;
      a.WriteU32(c.SP+16U, c.S0);
      c.S0 = c.A0;
      a.WriteU32(c.SP+24U, c.RA);
      if (c.V0 == 0)
      {
        a.WriteU32(c.SP+20U, c.S1);
      }
      else
      {
        a.WriteU32(c.SP+20U, c.S1);
        c.A0 = 0x80090000;
        c.A0 = a.ReadU16(c.A0+0x790CU);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AEE7C;
        FindFirstEntityAbove_rnz0(c, m);
        c.At = 0x801C0000;
        a.WriteU8(c.At + 0x3EFC, (byte)0);
      }
      c.V0 = c.S0 << 16;
      c.S0 = (uint)((int)c.V0 >> 16);
      c.S1 = 0x80090000;
      c.S1 = c.S1 + 0x7428;
      while (true)
      {
        global::ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801C0000;
        c.A1 = a.ReadU32(c.A1+0x3EF4);
        c.V1 = a.ReadU16(c.A1+2U);
        c.V0 = 0xFFFF;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
          break;
        }
        c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
          break;
        }
        c.V0 = a.ReadU16(c.A1+6);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 0xFF;
        c.V1 = c.A0 & 0xFF;
        c.V0 = 0xFF;
        if (c.V1 == c.V0)
        {
          c.V1 = c.V1 >> 5;
        }
        else
        {
          c.V1 = c.V1 >> 5;
          c.V1 = c.V1 << 2;
          c.V1 = c.V1 + c.S1;
          c.A0 = c.A0 & 0x1F;
          c.V0 = 1;
          c.V1 = a.ReadU32(c.V1+0);
          c.V0 = c.V0 << ((int)c.A0 & 0x1F);
          c.V0 = c.V0 & c.V1;
          if (c.V0 != 0)
          {
            goto L0;
          }
        }
        c.A0 = c.A1;
        c.RA = 0x801AEF04;
        CreateEntityWhenInHorizontalRange_rnz0(c, m);
        L0: ;
        c.V0 = 0x801C0000;
        c.V0 = a.ReadU32(c.V0+0x3EF4);
        c.V0 = c.V0 + 0xA;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF4, c.V0);
      }
      c.RA = a.ReadU32(c.SP+24U);
      c.S1 = a.ReadU32(c.SP+20U);
      c.S0 = a.ReadU32(c.SP+16U);
      c.SP = c.SP + 0x20U;
    }
    
    /// <summary>
    /// Y-axis counterpart of CreateEntitiesToTheLeft. It clamps a negative edge to 0, re-seeks
    /// through FindFirstEntityBelow when the flag is clear, and steps the y cursor backward.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateEntitiesBelow_rnz0(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.SP -= 0x20U;
      a.WriteU32(c.SP+16U, c.S0);
      c.S0 = c.A0;
      c.A0 = c.A0 << 16;
      a.WriteU32(c.SP+24U, c.RA);
      if ((int)c.A0 >= 0)
      {
        a.WriteU32(c.SP+20U, c.S1);
      }
      else
      {
        a.WriteU32(c.SP+20U, c.S1);
        c.S0 = 0;
      }
      c.V0 = 0x801C0000;
      c.V0 = a.ReadU8(c.V0+0x3EFC);
      if (c.V0 != 0)
      {
        c.V0 = c.S0 << 16;
      }
      else
      {
        c.V0 = c.S0 << 16;
        c.A0 = 0x80090000;
        c.A0 = a.ReadU16(c.A0+0x790CU);
        c.A0 = c.S0 - c.A0;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801AEF8C;
        FindFirstEntityBelow_rnz0(c, m);
        c.V0 = 1;
        c.At = 0x801C0000;
        a.WriteU8(c.At + 0x3EFC, (byte)c.V0);
        c.V0 = c.S0 << 16;
      }
      c.S0 = (uint)((int)c.V0 >> 16);
      c.S1 = 0x80090000;
      c.S1 = c.S1 + 0x7428;
      while (true)
      {
        global::ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = 0x801C0000;
        c.A1 = a.ReadU32(c.A1+0x3EF4);
        c.V1 = a.ReadU16(c.A1+2U);
        c.V0 = 0xFFFE;
        if (c.V1 == c.V0)
        {
          c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
          break;
        }
        c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
        if (c.V0 != 0)
        {
          break;
        }
        c.V0 = a.ReadU16(c.A1+6);
        c.V0 = c.V0 >> 8;
        c.A0 = c.V0 + 0xFF;
        c.V1 = c.A0 & 0xFF;
        c.V0 = 0xFF;
        if (c.V1 == c.V0)
        {
          c.V1 = c.V1 >> 5;
        }
        else
        {
          c.V1 = c.V1 >> 5;
          c.V1 = c.V1 << 2;
          c.V1 = c.V1 + c.S1;
          c.A0 = c.A0 & 0x1F;
          c.V0 = 1;
          c.V1 = a.ReadU32(c.V1+0);
          c.V0 = c.V0 << ((int)c.A0 & 0x1F);
          c.V0 = c.V0 & c.V1;
          if (c.V0 != 0)
          {
            goto L0;
          }
        }
        c.A0 = c.A1;
        c.RA = 0x801AF018;
        CreateEntityWhenInHorizontalRange_rnz0(c, m);
        L0: ;
        c.V0 = 0x801C0000;
        c.V0 = a.ReadU32(c.V0+0x3EF4);
        c.V0 = c.V0 - 0xA;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF4, c.V0);
      }
      c.RA = a.ReadU32(c.SP+24U);
      c.S1 = a.ReadU32(c.SP+20U);
      c.S0 = a.ReadU32(c.SP+16U);
      c.SP = c.SP + 0x20U;
    }
    
    /// <summary>
    /// Runs the layout setup before the widescreen post-init hook, so the hook sees the cursors and
    /// flags already seeded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_rnz0(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      InitRoomEntities_rnz0_Impl(c, m);
      global::Recompiled.WidescreenPatch.PostInitRoomEntities(c, m);
    }
    
    /// <summary>
    /// Selects the room's x and y layout lists, seeds both cursors, and creates the entries inside
    /// the initial horizontal window.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitRoomEntities_rnz0_Impl(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.SP -= 0x20U;
      // A0 is a room index scaled to a 4-byte offset. The x-list pointer comes from the table at
      // 0x801806F0 and the y-list pointer from the table at 0x801807C4.
      c.A0 = c.A0 << 2;
      a.WriteU32(c.SP+24U, c.RA);
      a.WriteU32(c.SP+20U, c.S1);
      a.WriteU32(c.SP+16U, c.S0);
      c.At = 0x80180000;
      c.At = c.At + c.A0;
      c.A1 = a.ReadU32(c.At + 0x6F0);
      c.At = 0x80180000;
      c.At = c.At + c.A0;
      c.V0 = a.ReadU32(c.At + 0x7C4);
      c.S1 = 0x80070000;
      c.S1 = c.S1 + 0x3084;
      c.At = 0x801C0000;
      a.WriteU32(c.At + 0x3EF0, c.A1);
      c.At = 0x801C0000;
      a.WriteU32(c.At + 0x3EF4, c.V0);
      c.V1 = a.ReadU16(c.A1+0);
      c.V0 = 0xFFFE;
      // A list that starts with 0xFFFE is used as it stands; any other start is read as a table of
      // weighted variants.
      if (c.V1 == c.V0)
      {
        c.V0 = c.A1 + 0x2;
      }
      else
      {
        c.V0 = c.A1 + 0x2;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF0, c.V0);
        c.RA = 0x801AF0B4;
        // Makes a weighted choice. Starting from a random byte, each 6-byte variant subtracts its
        // u16 weight until the 16-bit result goes negative; A1 counts the variants passed.
        // Example: random 80 with weights 60 and 40 gives 80-60=20, then 20-40 goes negative, so
        // variant 1 is chosen.
        Random_rnz0(c, m);
        c.A0 = c.V0 & 0xFF;
        c.A1 = 0;
        while (true)
        {
          global::ZalriVel.Runtime.Interrupts.Poll(c, m);
          c.V1 = 0x801C0000;
          c.V1 = a.ReadU32(c.V1+0x3EF0);
          c.V0 = c.V1 + 0x2;
          c.At = 0x801C0000;
          a.WriteU32(c.At + 0x3EF0, c.V0);
          c.V0 = a.ReadU16(c.V1+0);
          c.V0 = c.A0 - c.V0;
          c.A0 = c.V0;
          c.V0 = c.V0 << 16;
          if ((int)c.V0 < 0)
          {
            c.V0 = c.V1 + 0x6;
            break;
          }
          c.V0 = c.V1 + 0x6;
          c.At = 0x801C0000;
          a.WriteU32(c.At + 0x3EF0, c.V0);
          c.A1 = c.A1 + 0x1;
        }
        // The chosen variant's u16 at +2 (low half) and +4 (high half) are joined into the actual
        // x-list pointer.
        c.V0 = a.ReadU16(c.V1+4);
        c.V1 = a.ReadU16(c.V1+0x2);
        c.V0 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF0, c.V0);
        // The same index picks the y-list pointer from halves at y base + 4 + 4*index. Example:
        // index 1 reads from base+8.
        c.V0 = c.A1 << 16;
        c.V0 = (uint)((int)c.V0 >> 14);
        c.V1 = 0x801C0000;
        c.V1 = a.ReadU32(c.V1+0x3EF4);
        c.V0 = c.V0 + 0x4;
        c.V0 = c.V0 + c.V1;
        c.V1 = a.ReadU16(c.V0+2U);
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF4, c.V0);
        c.V0 = a.ReadU16(c.V0+0);
        c.V1 = c.V1 << 16;
        c.V1 = c.V1 + c.V0;
        c.At = 0x801C0000;
        a.WriteU32(c.At + 0x3EF4, c.V1);
      }
      // Window bounds come from the position at 0x8007308E: left is p-64 clamped to 0 and right is
      // p+320, the same window that CreateEntityWhenInHorizontalRange uses.
      c.A0 = a.ReadU16(c.S1+10U);
      c.V0 = c.A0 - 0x40;
      c.A1 = c.V0;
      c.V0 = c.V0 << 16;
      if ((int)c.V0 >= 0)
      {
        c.S0 = c.A0 + 0x140;
      }
      else
      {
        c.S0 = c.A0 + 0x140;
        c.A1 = 0;
      }
      c.A0 = c.A1 << 16;
      c.At = 0x801C0000;
      // Both flags are cleared before the forward calls below, so CreateEntitiesToTheRight does
      // not re-seek over the cursor just placed.
      a.WriteU8(c.At + 0x3EF8, (byte)0);
      c.At = 0x801C0000;
      a.WriteU8(c.At + 0x3EFC, (byte)0);
      c.A0 = (uint)((int)c.A0 >> 16);
      c.RA = 0x801AF18C;
      // Seeks to the left edge first, then creates every entry up to the right edge.
      FindFirstEntityToTheRight_rnz0(c, m);
      c.A0 = c.S0 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.RA = 0x801AF198;
      CreateEntitiesToTheRight_rnz0(c, m);
      // The y cursor is only positioned here, at the u16 at 0x80073092 plus 288; no y-list entries
      // are created.
      c.A0 = a.ReadU16(c.S1+14U);
      c.A0 = c.A0 + 0x120;
      c.A0 = c.A0 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      c.RA = 0x801AF1B0;
      FindFirstEntityAbove_rnz0(c, m);
      c.RA = a.ReadU32(c.SP+24U);
      c.S1 = a.ReadU32(c.SP+20U);
      c.S0 = a.ReadU32(c.SP+16U);
      c.SP = c.SP + 0x20U;
    }
    
    /// <summary>
    /// When the widescreen pre-hook returns false, the default update body is skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_rnz0(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      if (!PreHook.Run(global::Recompiled.WidescreenPatch.UpdateRoomPositionWide, c, m))
      {
        return;
      }
      UpdateRoomPosition_rnz0_Impl(c, m);
    }
    
    /// <summary>
    /// Reads a signed movement word for each axis; zero skips that axis. The list is then walked
    /// across the edge on the side of movement.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateRoomPosition_rnz0_Impl(CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
    {
      PSMemory a = (PSMemory)m;
      c.V0 = 0x80090000;
      c.V0 = a.ReadU32(c.V0+0x7908);
      c.SP -= 0x18U;
      a.WriteU32(c.SP+16U, c.S0);
      c.S0 = 0x80070000;
      c.S0 = c.S0 + 0x3084;
      if (c.V0 == 0)
      {
        a.WriteU32(c.SP+20U, c.RA);
      }
      else
      {
        a.WriteU32(c.SP+20U, c.RA);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU16(c.A0+0x308E);
        // Positive horizontal movement creates entries up to p+320. Otherwise the routine at
        // 0x801AEC88 is called through the dispatcher with p-64.
        if ((int)c.V0 > 0)
        {
          c.A0 = c.A0 + 0x140;
          c.A0 = c.A0 << 16;
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 0x801AF208;
          CreateEntitiesToTheRight_rnz0(c, m);
        }
        else
        {
          c.A0 = c.A0 - 0x40;
          c.A0 = c.A0 << 16;
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 0x801AF220;
          ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AEC88);
        }
      }
      c.V0 = 0x80090000;
      // The vertical axis works the same way, with y being the u16 at 0x80073092. Positive
      // movement uses y+288 with CreateEntitiesAbove, and negative movement uses y-64 with
      // CreateEntitiesBelow.
      c.V0 = a.ReadU32(c.V0+0x790CU);
      if (c.V0 != 0)
      {
        c.A0 = a.ReadU16(c.S0+14U);
        if ((int)c.V0 > 0)
        {
          c.A0 = c.A0 + 0x120;
          c.A0 = c.A0 << 16;
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 0x801AF250;
          CreateEntitiesAbove_rnz0(c, m);
        }
        else
        {
          c.A0 = c.A0 - 0x40;
          c.A0 = c.A0 << 16;
          c.A0 = (uint)((int)c.A0 >> 16);
          c.RA = 0x801AF268;
          CreateEntitiesBelow_rnz0(c, m);
        }
      }
      c.RA = a.ReadU32(c.SP+20U);
      c.S0 = a.ReadU32(c.SP+16U);
      c.SP = c.SP + 0x18U;
    }

  }
}
