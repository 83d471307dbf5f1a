/*
 * Collision and pickup routines that work through the emulated CPU context. Arguments arrive in
 * A0–A3, results leave in V0, and each routine saves the callee-saved registers it uses in a stack
 * frame cut from SP, restoring them before it returns. Most routines act on the entity whose
 * address is stored in the word at 0x80040000-0x3C48. RBO6_GetPlayerCollisionWith tests entities
 * against a second record based at 0x800433D8. Position queries go through a function pointer read
 * from 0x80030000-0x3844, which fills a buffer at SP+0x10: its first word carries flag bits and
 * later halfwords carry values the callers add to positions. The two collect routines add a table
 * value to a counter, clamp it, and destroy the current entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled
{
  public static partial class SoTN_rbo6
  {
    /// <summary>
    /// Walks A1 pairs of halfwords at A0 and queries one point per pair for the current entity. The
    /// walk stops at the first hit whose buffer correction gets applied. Each pair is a delta from
    /// the previous probe point, not from the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_CheckFieldCollision(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.V0 = c.A1;
      c.A1 = 0x80040000;
      c.A1 = mem.ReadU32(c.A1 - 0x3C48);
      // The 0x58-byte frame holds the query buffer at SP+0x10 and the saved registers at SP+0x38
      // to SP+0x50.
      c.SP = c.SP - 0x58;
      mem.WriteU32(c.SP + 0x50, c.RA);
      mem.WriteU32(c.SP + 0x4C, c.S5);
      mem.WriteU32(c.SP + 0x48, c.S4);
      mem.WriteU32(c.SP + 0x44, c.S3);
      mem.WriteU32(c.SP + 0x40, c.S2);
      mem.WriteU32(c.SP + 0x3C, c.S1);
      mem.WriteU32(c.SP + 0x38, c.S0);
      // S3 is the entity's +8 word: zero skips everything, and its sign picks the stepping
      // direction and which buffer halfword is applied.
      c.S3 = mem.ReadU32(c.A1 + 0x8);
      c.S0 = c.A0;
      if (c.S3 != 0)
      {
        // Sign-extends the low 16 bits of the count, so 0xFFFF becomes -1 and any count at or
        // below zero skips the loop.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // The running probe coordinates start at the entity's +2 and +6 halfwords and accumulate
        // across iterations.
        c.S1 = mem.ReadU16(c.A1 + 0x2);
        c.S4 = mem.ReadU16(c.A1 + 0x6);
        c.S2 = 0;
        if ((int)c.V0 > 0)
        {
          c.S5 = c.V0;
          do
          {
            // Poll from the interrupts runtime runs once per probe, inside the loop.
            Poll(c, m);
            // A negative S3 adds the pair's first halfword, otherwise it is subtracted. For
            // example, an entity at (100,50) with positive S3 and pairs (4,2),(4,2) is probed at
            // (96,52) and then (92,54).
            if ((int)c.S3 < 0)
            {
              c.V0 = mem.ReadU16(c.S0);
              c.S0 = c.S0 + 0x2;
              c.V0 = c.S1 + c.V0;
            }
            else
            {
              c.V0 = mem.ReadU16(c.S0);
              c.S0 = c.S0 + 0x2;
              c.V0 = c.S1 - c.V0;
            }
            c.S1 = c.V0;
            c.A0 = c.S1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // The buffer goes in A2 and A3 is zero; both coordinates are passed sign-extended from
            // 16 bits.
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A1 = mem.ReadU16(c.S0);
            c.V0 = 0x80030000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = c.S4 + c.A1;
            c.S4 = c.A1;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            // RA gets the address after the call so the callee sees a return point, as at every
            // Dispatcher.Call below.
            c.RA = 0x801A98E0;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0x2 of the result word marks a hit; without it the counter simply advances. S0
            // moves past the second halfword of the pair here.
            c.V1 = mem.ReadU32(c.SP + 0x10);
            c.V0 = c.V1 & 0x2;
            c.S0 = c.S0 + 0x2;
            if (c.V0 != 0)
            {
              // When bit 0x8000 is also set, a hit on the first pair (S2 = 0) is ignored and the
              // walk continues; a hit on any later pair is applied.
              c.V0 = c.V1 & 0x8000;
              if (c.V0 == 0)
              {
                c.V0 = c.S2 << 16;
              }
              else
              {
                c.V0 = c.S2 << 16;
                if (c.V0 == 0)
                {
                  c.V0 = c.S2 + 0x1;
                  goto nextStep;
                }
                c.V0 = c.S2 + 0x1;
              }
              // The correction comes from buffer offset 0x1C when S3 is negative and 0x14
              // otherwise. It is added to the entity's +2 halfword, then the loop breaks.
              if ((int)c.S3 < 0)
              {
                // The entity pointer is reloaded because A1 was reused for the probe coordinate.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                c.A0 = mem.ReadU16(c.SP + 0x2C);
              }
              else
              {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3C48);
                c.A0 = mem.ReadU16(c.SP + 0x24);
              }
              c.V1 = mem.ReadU16(c.V0 + 0x2);
              c.V1 = c.V1 + c.A0;
              mem.WriteU16(c.V0 + 0x2, (ushort)(c.V1 & 0xFFFF));
              break;
            }
            c.V0 = c.S2 + 0x1;
          nextStep:
            c.S2 = c.V0;
            // The counter is compared as signed 16-bit against the saved count.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
          } while (c.V0 != 0);
        }
      }
      c.RA = mem.ReadU32(c.SP + 0x50);
      c.S5 = mem.ReadU32(c.SP + 0x4C);
      c.S4 = mem.ReadU32(c.SP + 0x48);
      c.S3 = mem.ReadU32(c.SP + 0x44);
      c.S2 = mem.ReadU32(c.SP + 0x40);
      c.S1 = mem.ReadU32(c.SP + 0x3C);
      c.S0 = mem.ReadU32(c.SP + 0x38);
      c.SP = c.SP + 0x58;
      return;
    }

    /// <summary>
    /// Tests the entity at A0 for overlap with the record at 0x800433D8 and, depending on flag bits
    /// in A3, pushes that record out along one axis. A1 and A2 are added to the extents the query
    /// reports. V0 returns 0 for no overlap or no push and 1 for a push along +2. A push along +6
    /// returns 2 or 4, or 0 when the low two bits of the word at 0x80042F2C are nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_GetPlayerCollisionWith(CpuContext c, IMemory m)
    {
    var mem = (PSMemory)m;
    c.SP = c.SP - 0x58;
    mem.WriteU32(c.SP + 0x4C, c.S5);
    c.S5 = c.A1;
    mem.WriteU32(c.SP + 0x44, c.S3);
    c.S3 = c.A2;
    mem.WriteU32(c.SP + 0x40, c.S2);
    mem.WriteU32(c.SP + 0x48, c.S4);
    c.S4 = 0x80040000;
    c.S4 = c.S4 + 0x33D8;
    mem.WriteU32(c.SP + 0x54, c.RA);
    mem.WriteU32(c.SP + 0x50, c.S6);
    mem.WriteU32(c.SP + 0x3C, c.S1);
    mem.WriteU32(c.SP + 0x38, c.S0);
    c.S0 = mem.ReadU16(c.A0 + 0x2);
    c.T0 = mem.ReadU16(c.A0 + 0x6);
    c.S6 = 0x80040000;
    c.S6 = mem.ReadU32(c.S6 + 0x2F2C);
    // Unsigned range check: (x+0x20)&0xFFFF < 0x141 accepts signed x from -32 through 288. For
    // example, 0xFFE0 maps to 0 and passes, while 0xFFDF wraps to 0xFFFF and fails, so the routine
    // returns 0 through noCollision.
    c.V0 = c.S0 + 0x20;
    c.V0 = c.V0 & 0xFFFF;
    c.V0 = (uint)((c.V0 < 0x141) ? 1 : 0);
    c.S2 = c.A3;
    if (c.V0 != 0)
    {
      // The same trick accepts -384 through 384 for the +6 halfword; on failure the routine
      // returns 0.
      c.V0 = c.T0 + 0x180;
      c.V0 = c.V0 & 0xFFFF;
      c.V0 = (uint)((c.V0 < 0x301) ? 1 : 0);
      if (c.V0 == 0)
      {
        c.V0 = 0;
        goto epilogue;
      }
      c.V0 = 0;
      // The deltas are record minus entity: T0 uses the record's +6 halfword (0x33DE is base+6)
      // and A1 its +2 halfword (0x33DA is base+2).
      c.V0 = 0x80040000;
      c.V0 = c.V0 + 0x33DE;
      c.V0 = mem.ReadU16(c.V0);
      c.V0 = c.V0 - c.T0;
      c.T0 = c.V0;
      c.V0 = 0x80040000;
      c.V0 = c.V0 + 0x33DA;
      c.V0 = mem.ReadU16(c.V0);
      c.V1 = mem.ReadU16(c.A0 + 20);
      c.A1 = c.V0 - c.S0;
      // The entity's +0x10 halfword is subtracted when its +0x14 halfword is zero and added
      // otherwise. +0x12 is always subtracted from the other delta.
      if (c.V1 == 0)
      {
        c.V0 = mem.ReadU16(c.A0 + 0x10);
        c.S0 = c.A1 - c.V0;
      }
      else
      {
        c.V0 = mem.ReadU16(c.A0 + 0x10);
        c.S0 = c.V0 + c.A1;
      }
      c.V0 = mem.ReadU16(c.A0 + 0x12);
      c.S1 = c.T0 - c.V0;
      c.V0 = 0x80030000;
      c.V0 = c.V0 - 0x3798;
      c.V0 = mem.ReadU32(c.V0);
      c.A0 = c.SP + 0x10;
      c.RA = 0x801A9A58;
      Dispatcher.Call(c, m, c.V0);
      // T2 bit 0 means the first delta is positive and bit 1 means the second is, each as signed
      // 16-bit.
      c.V0 = c.S0 << 16;
      c.A0 = (uint)((0 < (int)c.V0) ? 1 : 0);
      c.T2 = c.A0;
      c.V0 = mem.ReadU16(c.SP + 0x24);
      c.V1 = mem.ReadU16(c.SP + 0x28);
      // Half-extents are the buffer halfwords at 0x14 and 0x18 plus the caller's A1 and A2, which
      // were kept in S5 and S3.
      c.A1 = c.S5 + c.V0;
      c.V0 = c.S1 << 16;
      c.A2 = c.S3 + c.V1;
      if ((int)c.V0 > 0)
        c.T2 = c.A0 | 0x2;
      // Adding the half-extent to each delta turns |d| <= w into one unsigned compare of d+w
      // against 2w. With w = 8, d = -3 gives 5 (inside) and d = -10 gives 0xFFFE (outside).
      c.T1 = c.S0 + c.A1;
      c.S0 = c.T1;
      c.A3 = c.S1 + c.A2;
      c.T0 = c.A3;
      c.S5 = c.A1 << 1;
      c.V0 = c.S0 & 0xFFFF;
      c.A0 = c.S5 & 0xFFFF;
      // Failing either axis skips the whole block and returns 0.
      c.V0 = (uint)((c.A0 < c.V0) ? 1 : 0);
      c.S3 = c.A2 << 1;
      if (c.V0 == 0)
      {
        c.V1 = c.T0 & 0xFFFF;
        c.V0 = c.S3 & 0xFFFF;
        c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
        if (c.V0 != 0)
        {
          c.V0 = 0;
          goto epilogue;
        }
        c.V0 = 0;
        // If d+w is 0, both +6 pushes are skipped. If d+w equals 2w, only the flag-4 push is
        // skipped.
        c.V0 = c.T1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != 0)
        {
          if (c.V0 == c.A0)
          {
            c.V0 = c.S2 & 0x4;
          }
          else
          {
            // The flag-4 push needs T2 not exactly 2, a non-negative record +0xC word, and a +6
            // depth A3 (d+h) below 8.
            c.V0 = c.S2 & 0x4;
            if (c.V0 == 0)
            {
              c.V1 = c.T2 & 0xFFFF;
            }
            else
            {
              c.V1 = c.T2 & 0xFFFF;
              c.V0 = 0x2;
              if (c.V1 == c.V0)
              {
                c.V0 = c.S2 & 0x2;
                goto checkVertical;
              }
              c.V0 = c.S2 & 0x2;
              c.V0 = mem.ReadU32(c.S4 + 0xC);
              if ((int)c.V0 < 0)
              {
                c.V0 = c.A3 << 16;
              }
              else
              {
                c.V0 = c.A3 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 0x8) ? 1 : 0);
                if (c.V0 == 0)
                {
                  c.V0 = c.S6 & 0x3;
                }
                else
                {
                  // The return code is 4 when the low two bits of the word at 0x80042F2C are zero,
                  // and 0 otherwise.
                  c.V0 = c.S6 & 0x3;
                  c.V0 = (uint)((c.V0 < 0x1) ? 1 : 0);
                  c.V0 = c.V0 << 0x2;
                  c.A1 = 0x80090000;
                  c.A1 = c.A1 + 0x748E;
                  // The depth is subtracted from the record's +6 halfword and from the halfword at
                  // 0x8009748E, and the status word at 0x80042F20 gains bits 0x41.
                  c.V1 = mem.ReadU16(c.S4 + 0x6);
                  c.A2 = 0x80040000;
                  c.A2 = c.A2 + 0x2F20;
                  c.V1 = c.V1 - c.A3;
                  mem.WriteU16(c.S4 + 0x6, (ushort)(c.V1 & 0xFFFF));
                  c.V1 = mem.ReadU16(c.A1);
                  c.A0 = mem.ReadU32(c.A2);
                  c.V1 = c.V1 - c.A3;
                  c.A0 = c.A0 | 0x41;
                  goto writeBack;
                }
              }
            }
            c.V0 = c.S2 & 0x2;
          // The flag-2 push needs T2 bit 1. When the record's +0xC word is positive, A3 flag 0x10
          // is also required.
          checkVertical:
            if (c.V0 == 0)
            {
              c.V0 = c.T2 & 0x2;
            }
            else
            {
              c.V0 = c.T2 & 0x2;
              if (c.V0 == 0)
              {
                c.V0 = c.T0 << 16;
                goto checkHorizontal;
              }
              c.V0 = c.T0 << 16;
              c.V0 = mem.ReadU32(c.S4 + 0xC);
              // This depth is measured from the far side: 2h minus (d+h).
              c.A3 = c.S3 - c.T0;
              if ((int)c.V0 > 0)
              {
                c.V0 = c.S2 & 0x10;
                if (c.V0 == 0)
                {
                  c.V0 = c.T0 << 16;
                  goto checkHorizontal;
                }
                c.V0 = c.T0 << 16;
              }
              c.V0 = c.A3 << 16;
              c.V0 = (uint)((int)c.V0 >> 16);
              c.V0 = (uint)(((int)c.V0 < 0x10) ? 1 : 0);
              // T0 takes the new depth even when it is 16 or more, so the horizontal test then
              // sees this value.
              c.T0 = c.A3;
              if (c.V0 != 0)
              {
                // The return code is 2 or 0 by the same bit rule; the depth is added to +6 and to
                // 0x8009748E, and the status word gains bits 0x42.
                c.V0 = c.S6 & 0x3;
                c.V0 = (uint)((c.V0 < 0x1) ? 1 : 0);
                c.V0 = c.V0 << 0x1;
                c.A1 = 0x80090000;
                c.A1 = c.A1 + 0x748E;
                c.V1 = mem.ReadU16(c.S4 + 0x6);
                c.A2 = 0x80040000;
                c.A2 = c.A2 + 0x2F20;
                c.V1 = c.A3 + c.V1;
                mem.WriteU16(c.S4 + 0x6, (ushort)(c.V1 & 0xFFFF));
                c.V1 = mem.ReadU16(c.A1);
                c.A0 = mem.ReadU32(c.A2);
                c.V1 = c.A3 + c.V1;
                c.A0 = c.A0 | 0x42;
                goto writeBack;
              }
            }
          }
        }
        c.V0 = c.T0 << 16;
      // The horizontal push is skipped, returning 0, when the +6 value is 0 or equals 2h, or when
      // flag 1 is clear.
      checkHorizontal:
        c.V1 = (uint)((int)c.V0 >> 16);
        if (c.V1 == 0)
        {
          c.V0 = c.S3 & 0xFFFF;
          goto noCollision;
        }
        c.V0 = c.S3 & 0xFFFF;
        if (c.V1 == c.V0)
        {
          c.V0 = c.S2 & 0x1;
          goto noCollision;
        }
        c.V0 = c.S2 & 0x1;
        if (c.V0 == 0)
        {
          c.V0 = c.T2 & 0x1;
          goto noCollision;
        }
        c.V0 = c.T2 & 0x1;
        // A1 = 2w - (d+w) is the far-side depth used when T2 bit 0 is set; otherwise the depth
        // stays d+w.
        c.A1 = c.S5 - c.S0;
        if (c.V0 != 0)
        {
          c.V0 = c.S2 & 0x8;
          c.S0 = c.A1;
          // Flag 8 caps the push: a depth below 3 is used as is and anything larger moves only 2,
          // so depth 5 moves 2.
          if (c.V0 != 0)
          {
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 0x3) ? 1 : 0);
            if (c.V0 != 0)
            {
              c.V0 = 0x1;
              goto moveRight;
            }
            c.V0 = 0x1;
            c.S0 = 0x2;
          }
          c.V0 = 0x1;
        // Adds the depth to the record's +2 halfword and to the halfword at 0x8009748A, sets
        // status bits 0x48, and returns 1.
        moveRight:
          c.A1 = 0x80090000;
          c.A1 = c.A1 + 0x748A;
          c.V1 = mem.ReadU16(c.S4 + 0x2);
          c.A2 = 0x80040000;
          c.A2 = c.A2 + 0x2F20;
          c.V1 = c.S0 + c.V1;
          mem.WriteU16(c.S4 + 0x2, (ushort)(c.V1 & 0xFFFF));
          c.V1 = mem.ReadU16(c.A1);
          c.A0 = mem.ReadU32(c.A2);
          c.V1 = c.S0 + c.V1;
          c.A0 = c.A0 | 0x48;
          goto writeBack;
        }
        c.V0 = c.S2 & 0x8;
        if (c.V0 == 0)
        {
          c.V0 = c.S0 << 16;
        }
        else
        {
          c.V0 = c.S0 << 16;
          c.V0 = (uint)((int)c.V0 >> 16);
          c.V0 = (uint)(((int)c.V0 < 0x3) ? 1 : 0);
          if (c.V0 != 0)
          {
            c.V0 = 0x1;
            goto moveLeft;
          }
          c.V0 = 0x1;
          c.S0 = 0x2;
        }
        c.V0 = 0x1;
      // Mirrors moveRight with subtraction and status bits 0x44, and also returns 1.
      moveLeft:
        c.A1 = 0x80090000;
        c.A1 = c.A1 + 0x748A;
        c.V1 = mem.ReadU16(c.S4 + 0x2);
        c.A2 = 0x80040000;
        c.A2 = c.A2 + 0x2F20;
        c.V1 = c.V1 - c.S0;
        mem.WriteU16(c.S4 + 0x2, (ushort)(c.V1 & 0xFFFF));
        c.V1 = mem.ReadU16(c.A1);
        c.A0 = mem.ReadU32(c.A2);
        c.V1 = c.V1 - c.S0;
        c.A0 = c.A0 | 0x44;
      // The shared store writes the mirrored halfword and the status word; V0 already holds the
      // return code.
      writeBack:
        mem.WriteU16(c.A1, (ushort)(c.V1 & 0xFFFF));
        mem.WriteU32(c.A2, c.A0);
        goto epilogue;
      }
    }
  noCollision:
    c.V0 = 0;
  epilogue:
    c.RA = mem.ReadU32(c.SP + 0x54);
    c.S6 = mem.ReadU32(c.SP + 0x50);
    c.S5 = mem.ReadU32(c.SP + 0x4C);
    c.S4 = mem.ReadU32(c.SP + 0x48);
    c.S3 = mem.ReadU32(c.SP + 0x44);
    c.S2 = mem.ReadU32(c.SP + 0x40);
    c.S1 = mem.ReadU32(c.SP + 0x3C);
    c.S0 = mem.ReadU32(c.SP + 0x38);
    c.SP = c.SP + 0x58;
    return;
    }

    /// <summary>
    /// Runs RBO6_PreventEntityFromRespawning on the entity in A0. It then destroys the entity if
    /// bit 0x2 of the byte at 0x8009796E is clear; otherwise it resets the entity's fields from the
    /// low 12 bits of +0x30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9CCC(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.SP = c.SP - 0x18;
      mem.WriteU32(c.SP + 0x10, c.S0);
      mem.WriteU32(c.SP + 0x14, c.RA);
      c.S0 = c.A0;
      c.RA = 0x801A9CE0;
      RBO6_PreventEntityFromRespawning(c, m);
      c.V0 = 0x80090000;
      c.V0 = mem.ReadU8(c.V0 + 0x796E);
      c.V0 = c.V0 & 0x2;
      if (c.V0 == 0)
      {
        c.A0 = c.S0;
        c.RA = 0x801A9D00;
        DestroyEntity_rbo6(c, m);
      }
      else
      {
        // Masks +0x30 to 12 bits, so 0x1085 becomes 0x085.
        c.V0 = mem.ReadU16(c.S0 + 0x30);
        c.A0 = c.V0 & 4095;
        c.V0 = c.A0;
        c.V1 = c.V0;
        c.V0 = (uint)(((uint)c.V1 < 0x80) ? 1 : 0);
        mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1 & 0xFFFF));
        // Below 0x80: +0x26 becomes 3, a code address goes to +0x28, +0x50 and +0x52 are cleared,
        // and the masked value is kept.
        if (c.V0 != 0)
        {
          c.V0 = 0x3;
          mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
          c.V0 = 0x801B0000;
          c.V0 = c.V0 - 0x5D0C;
          mem.WriteU32(c.S0 + 0x28, c.V0);
          mem.WriteU16(c.S0 + 0x52, (ushort)0);
          mem.WriteU16(c.S0 + 0x50, (ushort)0);
        }
        else
        {
          // Otherwise 0x80 is removed (0x085 becomes 5), and +0x26 becomes 0xA with a different
          // +0x28 address.
          c.V1 = c.A0 - 0x80;
          c.V0 = 0xA;
          mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
          c.V0 = 0x801B0000;
          c.V0 = c.V0 - 0x52F8;
          mem.WriteU32(c.S0 + 0x28, c.V0);
        }
        // Both paths store the final +0x30 value, write byte 0x10 to +0x6D and clear +0x2C.
        c.V0 = 0x10;
        mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1 & 0xFFFF));
        mem.WriteU8(c.S0 + 0x6D, (byte)(c.V0 & 0xFF));
        mem.WriteU16(c.S0 + 0x2C, (ushort)0);
      }
      c.RA = mem.ReadU32(c.SP + 0x14);
      c.S0 = mem.ReadU32(c.SP + 0x10);
      c.SP = c.SP + 0x18;
      return;
    }

    /// <summary>
    /// Steps the current entity's +0x84 accumulator and grows its +0xC word toward a limit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9D84_rbo6(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.A0 = 0x80040000;
      c.A0 = mem.ReadU32(c.A0 - 0x3C48);
      c.V0 = mem.ReadU32(c.A0 + 0xC);
      // The accumulator only moves while +0xC is non-negative.
      if ((int)c.V0 >= 0)
      {
        // Adds the signed step at +0x88 to +0x84 and copies the sum into +8.
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x88);
        c.V1 = mem.ReadU32(c.A0 + 0x84);
        c.V1 = c.V0 + c.V1;
        c.V0 = 0x10000;
        mem.WriteU32(c.A0 + 0x84, c.V1);
        mem.WriteU32(c.A0 + 0x8, c.V1);
        // The step reverses only on an exact hit of 0x10000 or 0xFFFF0000. For example, 0xFFF0
        // plus step 0x10 reaches 0x10000, and the step becomes -0x10.
        if (c.V1 != c.V0)
          c.V0 = 0xFFFF0000;
        if (c.V1 == c.V0)
        {
          c.V0 = mem.ReadU16(c.A0 + 0x88);
          c.V0 = 0 - c.V0;
          mem.WriteU16(c.A0 + 0x88, (ushort)(c.V0 & 0xFFFF));
        }
        c.A0 = 0x80040000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
      }
      // +0xC gains 0x2000 per call while it is below 0x4000 (signed): 0x3000 becomes 0x5000 and
      // then stays there. V0 holds the old value plus 0x2000 either way.
      c.V1 = mem.ReadU32(c.A0 + 0xC);
      c.V0 = (uint)(((int)c.V1 < 0x4000) ? 1 : 0);
      if (c.V0 == 0)
      {
        c.V0 = c.V1 + 0x2000;
        return;
      }
      c.V0 = c.V1 + 0x2000;
      mem.WriteU32(c.A0 + 0xC, c.V0);
      return;
    }

    /// <summary>
    /// Probes 7 units on each side of the current entity's +6 coordinate through the query pointer.
    /// The result and the low 16 bits of A0 choose the follow-up.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_PrizeDropFall2(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.V1 = 0x80040000;
      c.V1 = mem.ReadU32(c.V1 - 0x3C48);
      c.SP = c.SP - 0x40;
      mem.WriteU32(c.SP + 0x3C, c.RA);
      mem.WriteU32(c.SP + 0x38, c.S0);
      c.V0 = mem.ReadU32(c.V1 + 0x8);
      c.S0 = c.A0;
      // The first probe runs only when +8 is negative; a result with bit 0x1 or 0x4 clears +0xC.
      if ((int)c.V0 < 0)
      {
        c.A2 = c.SP + 0x10;
        c.A3 = 0;
        c.A0 = (uint)(short)mem.ReadU16(c.V1 + 0x2);
        c.A1 = (uint)(short)mem.ReadU16(c.V1 + 0x6);
        c.V0 = 0x80030000;
        c.V0 = mem.ReadU32(c.V0 - 0x3844);
        c.A1 = c.A1 - 0x7;
        c.RA = 0x801A9E50;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x5;
        if (c.V0 != 0)
        {
          c.V0 = 0x80040000;
          c.V0 = mem.ReadU32(c.V0 - 0x3C48);
          mem.WriteU32(c.V0 + 0xC, 0);
        }
      }
      // The second probe always runs, and its buffer drives every decision below.
      c.A2 = c.SP + 0x10;
      c.V0 = 0x80040000;
      c.V0 = mem.ReadU32(c.V0 - 0x3C48);
      c.A3 = 0;
      c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
      c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6);
      c.V0 = 0x80030000;
      c.V0 = mem.ReadU32(c.V0 - 0x3844);
      c.A1 = c.A1 + 0x7;
      c.RA = 0x801A9EA0;
      Dispatcher.Call(c, m, c.V0);
      // With nonzero A0, no hit calls func_801A8C88 and then the code at 0x801A8CB8. A hit clears
      // +8 and +0xC, then either adds 0x2000 to the +4 word (bit 0x4) or adds buffer halfword 0x18
      // to +6.
      c.V0 = c.S0 & 0xFFFF;
      if (c.V0 != 0)
      {
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x5;
        if (c.V0 == 0)
        {
          c.RA = 0x801A9EC8;
          func_801A8C88(c, m);
          c.RA = 0x801A9ED0;
          Dispatcher.Call(c, m, 0x801A8CB8);
        }
        else
        {
          c.A0 = 0x80040000;
          c.A0 = mem.ReadU32(c.A0 - 0x3C48);
          mem.WriteU32(c.A0 + 0x8, 0);
          mem.WriteU32(c.A0 + 0xC, 0);
          c.V0 = mem.ReadU32(c.SP + 0x10);
          c.V0 = c.V0 & 0x4;
          if (c.V0 != 0)
          {
            c.V0 = mem.ReadU32(c.A0 + 0x4);
            c.V0 = c.V0 + 0x2000;
            mem.WriteU32(c.A0 + 0x4, c.V0);
          }
          else
          {
            c.V0 = mem.ReadU16(c.A0 + 0x6);
            c.V1 = mem.ReadU16(c.SP + 0x28);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A0 + 0x6, (ushort)(c.V0 & 0xFFFF));
          }
        }
      }
      else
      {
        // With A0 zero, only the no-hit path runs, ending at 0x801A9D84.
        c.V0 = mem.ReadU32(c.SP + 0x10);
        c.V0 = c.V0 & 0x5;
        if (c.V0 == 0)
        {
          c.RA = 0x801A9F48;
          func_801A8C88(c, m);
          c.RA = 0x801A9F50;
          Dispatcher.Call(c, m, 0x801A9D84);
        }
      }
      c.RA = mem.ReadU32(c.SP + 0x3C);
      c.S0 = mem.ReadU32(c.SP + 0x38);
      c.SP = c.SP + 0x40;
      return;
    }

    /// <summary>
    /// Calls the pointer at 0x80030000-0x3824 with 0x67A. It then adds a signed byte from the table
    /// at 0x80181174, indexed by A0's low 16 bits, to the word at 0x80097BA8, clamps it to the word
    /// at 0x80097BAC, and destroys the current entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_CollectHeart(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.SP = c.SP - 0x18;
      mem.WriteU32(c.SP + 0x10, c.S0);
      c.S0 = c.A0;
      c.V0 = 0x80030000;
      c.V0 = mem.ReadU32(c.V0 - 0x3824);
      mem.WriteU32(c.SP + 0x14, c.RA);
      c.A0 = 0x67A;
      c.RA = 0x801A9F84;
      Dispatcher.Call(c, m, c.V0);
      c.A1 = 0x80090000;
      c.A1 = c.A1 + 0x7BA8;
      c.S0 = c.S0 & 0xFFFF;
      c.At = 0x80180000;
      c.At = c.At + c.S0;
      c.V0 = (uint)(sbyte)mem.ReadU8(c.At + 0x1174);
      c.V1 = mem.ReadU32(c.A1);
      c.A0 = 0x80090000;
      c.A0 = mem.ReadU32(c.A0 + 0x7BAC);
      c.V0 = c.V0 + c.V1;
      mem.WriteU32(c.A1, c.V0);
      // The clamp uses a signed compare: a count of 78 plus 5 with a cap of 80 stores 80.
      c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
      if (c.V0 != 0)
        mem.WriteU32(c.A1, c.A0);
      // The entity destroyed is the current one from 0x80040000-0x3C48, not A0.
      c.A0 = 0x80040000;
      c.A0 = mem.ReadU32(c.A0 - 0x3C48);
      c.RA = 0x801A9FD0;
      DestroyEntity_rbo6(c, m);
      c.RA = mem.ReadU32(c.SP + 0x14);
      c.S0 = mem.ReadU32(c.SP + 0x10);
      c.SP = c.SP + 0x18;
      return;
    }

    /// <summary>
    /// Calls the pointer at 0x80030000-0x3824 with 0x6A9, adds a table value to the word at
    /// 0x80097BF0 with a cap, then shows text and destroys the current entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO6_CollectGold(CpuContext c, IMemory m)
    {
      var mem = (PSMemory)m;
      c.SP = c.SP - 0x20;
      mem.WriteU32(c.SP + 0x10, c.S0);
      c.S0 = c.A0;
      c.V0 = 0x80030000;
      c.V0 = mem.ReadU32(c.V0 - 0x3824);
      c.A0 = 0x6A9;
      mem.WriteU32(c.SP + 0x18, c.RA);
      mem.WriteU32(c.SP + 0x14, c.S1);
      c.RA = 0x801AA008;
      Dispatcher.Call(c, m, c.V0);
      // The index is A0 minus 2, so A0 = 2 selects entry 0. Entries are 4 bytes wide in the two
      // tables at 0x801810E4 and 0x801810BC.
      c.S0 = c.S0 - 2;
      c.A1 = 0x000F0000;
      c.A0 = 0x80090000;
      c.A0 = c.A0 + 0x7BF0;
      c.S0 = c.S0 & 0xFFFF;
      c.S1 = c.S0 << 2;
      c.V0 = mem.ReadU32(c.A0);
      c.At = 0x80180000;
      c.At = c.At + c.S1;
      c.V1 = mem.ReadU32(c.At + 0x10E4);
      // The cap 0x000F423F is 999999; a signed sum above it is replaced by it.
      c.A1 = c.A1 | 0x423F;
      c.V0 = c.V0 + c.V1;
      mem.WriteU32(c.A0, c.V0);
      c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
      if (c.V0 != 0)
        mem.WriteU32(c.A0, c.A1);
      c.S0 = 0x80090000;
      c.S0 = c.S0 + 0x7410;
      // If the word at 0x80097410 is nonzero, the pointer at 0x80030000-0x384C is called with the
      // word at 0x80097414, and 0x80097410 is then cleared.
      c.V0 = mem.ReadU32(c.S0);
      if (c.V0 != 0)
      {
        c.A0 = 0x80090000;
        c.A0 = mem.ReadU32(c.A0 + 0x7414);
        c.V0 = 0x80030000;
        c.V0 = mem.ReadU32(c.V0 - 0x384C);
        c.RA = 0x801AA080;
        Dispatcher.Call(c, m, c.V0);
        mem.WriteU32(c.S0, 0);
      }
      c.At = 0x80180000;
      c.At = c.At + c.S1;
      c.A0 = mem.ReadU32(c.At + 0x10BC);
      // RBO6_BottomCornerText gets the matching entry from the 0x801810BC table in A0 and 1 in A1.
      c.A1 = 0x1;
      c.RA = 0x801AA098;
      RBO6_BottomCornerText(c, m);
      c.A0 = 0x80040000;
      c.A0 = mem.ReadU32(c.A0 - 0x3C48);
      c.RA = 0x801AA0A8;
      DestroyEntity_rbo6(c, m);
      c.RA = mem.ReadU32(c.SP + 0x18);
      c.S1 = mem.ReadU32(c.SP + 0x14);
      c.S0 = mem.ReadU32(c.SP + 0x10);
      c.SP = c.SP + 0x20;
      return;
    }
  }
}
