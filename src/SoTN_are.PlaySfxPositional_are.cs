/*
 * Two routines run on a CpuContext and PSMemory. Each lowers SP by 0x18, keeps RA at SP+0x10 and
 * restores both before returning. PlaySfxPositional_are reads two signed halfwords through the
 * pointer stored at 0x8006C3B8. From their distance to 0x80 it derives a signed step in -8..8 and
 * a level below 0x7F, and it calls the function whose address is stored at 0x8003C858 only when
 * that level is positive. StageNamePopupDissolver_are runs a phase machine kept in the struct at
 * A0 and calls PrimDecreaseBrightness_are with A1 = 4 while ramping.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

#nullable enable

namespace Recompiled;

public static partial class SoTN_are
{
  // --------------------------------------------------------------------
  // PlaySfxPositional_are
  // --------------------------------------------------------------------
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void PlaySfxPositional_are(CpuContext c, IMemory m)
  {
    var ps = (PSMemory)m;

    c.V0  = 0x80070000u;
    // 0x80070000 - 0x3C48 is 0x8006C3B8. The word stored there is used as a base pointer, and it
    // is read again before the second halfword.
    c.V0  = ps.ReadU32((ulong)(c.V0 - 0x3C48));
    // Reserve 0x18 bytes of stack and keep RA at SP+0x10, because the dispatched call overwrites
    // RA.
    c.SP  = (uint)(c.SP - 0x18u);
    ps.WriteU32((ulong)(c.SP + 0x10u), c.RA);
    c.V0  = (uint)(short)ps.ReadU16((ulong)(c.V0 + 0x2u));
    // A1 keeps the signed offset of the halfword at base+2 from 0x80, so its sign can be applied
    // to the result later.
    c.A1  = (uint)((int)c.V0 - 0x80);
    c.V0  = c.A1;
    // V0 becomes the absolute value of the offset.
    if ((int)c.A1 < 0)
    {
      c.V0 = c.A1;
      c.V0 = (uint)(0u - c.V0);
    }
    // Subtract 0x20, then divide by 32 with an arithmetic shift. Offset 96 gives (96-32)>>5 = 2,
    // and offset -128 gives (128-32)>>5 = 3.
    c.V0 = (uint)(c.V0 - 0x20u);
    c.V0 = (uint)((int)c.V0 >> 5);
    c.A2 = c.V0;
    c.V0 = (uint)(c.V0 << 16);
    c.V1 = (uint)((int)c.V0 >> 16);
    // Clamp the sign-extended result to 0..8: 9 or more becomes 8, and a negative result (absolute
    // offset below 0x20) becomes 0.
    c.V0 = (uint)(((int)c.V1 < 9) ? 1 : 0);
    if (c.V0 == 0u)
    {
      c.A2 = 8u;
    }
    else
    if ((int)c.V1 < 0)
    {
      c.A2 = 0u;
    }
    c.V0 = c.A2;
    // Put back the sign of the original offset, so A2 ends in -8..8; the -128 example yields -3.
    if ((int)c.A1 < 0)
    {
      c.V0 = 0u - c.A2;
    }
    c.A2 = c.V0;
    c.V0  = c.A1;
    if ((int)c.A1 < 0)
    {
      c.V0 = c.A1;
      c.V0 = (uint)(0u - c.V0);
    }
    c.V1  = 0x80070000u;
    c.V1  = ps.ReadU32((ulong)(c.V1 - 0x3C48));
    // A1 is the absolute offset minus 0x60 and may be negative.
    c.A1  = (uint)(c.V0 - 0x60);
    // Take the absolute distance of the signed halfword at base+6 from 0x80, minus 0x70; it is
    // added to A1 only when positive.
    c.V0  = (uint)(short)ps.ReadU16((ulong)(c.V1 + 0x6u));
    c.V0 = (uint)(c.V0 - 0x80);
    c.V1 = c.V0;
    if ((int)c.V1 < 0)
    {
      c.V0 = 0u - c.V0;
    }
    c.V0 = (uint)(c.V0 - 0x70);
    c.V1 = c.V0;
    if ((int)c.V1 <= 0)
    {
      c.V1 = c.A1;
    }
    else
    {
      c.V1 = (uint)(c.A1 + c.V0);
    }
    // Sign-extend the low 16 bits. A negative sum is forced to 0, otherwise it is halved; offsets
    // 160 and -128 give 64 + 16 = 80, halved to 40.
    c.V0 = (uint)(c.V1 << 16);
    if ((int)c.V0 >= 0)
    {
      c.V0 = (uint)((int)c.V0 >> 17);
    }
    else
    {
      c.V0 = (uint)((int)c.V0 >> 17);
      c.V1 = 0u;
      c.V0 = (uint)(c.V1 << 16);
      c.V0 = (uint)((int)c.V0 >> 17);
    }
    c.V1  = 0x7Fu;
    // The level is 0x7F minus that value, 87 in the example. At zero or below, the call is
    // skipped.
    c.A1 = (uint)(c.V1 - c.V0);
    if ((int)c.A1 <= 0)
    {
      c.A0 = (uint)(c.A0 << 16);
    }
    else
    {
      c.A0 = (uint)(c.A0 << 16);
      c.A2 = (uint)(c.A2 << 16);
      // Call the target stored at 0x8003C858 with A0 (the caller's A0, sign-extended from 16
      // bits), A1 as the level and A2 as the signed step.
      c.V0  = 0x80040000u;
      c.V0  = ps.ReadU32((ulong)(c.V0 - 0x37A8));
      c.A0 = (uint)((int)c.A0 >> 16);
      c.A2 = (uint)((int)c.A2 >> 16);
      c.RA  = 0x801C1C98;
      Dispatcher.Call(c, m, c.V0);
    }
    // Restore RA and the stack pointer saved on entry.
    c.RA  = ps.ReadU32((ulong)(c.SP + 0x10u));
    c.SP  = (uint)(c.SP + 0x18u);
  }

  // --------------------------------------------------------------------
  // StageNamePopupDissolver_are
  // --------------------------------------------------------------------
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void StageNamePopupDissolver_are(CpuContext c, IMemory m)
  {
    var ps = (PSMemory)m;

    c.SP  = (uint)(c.SP - 0x18u);
    ps.WriteU32((ulong)(c.SP + 0x10u), c.RA);
    // Byte 0x2B holds the phase. Phases 1 and 2 ramp and phase 0 counts; any other value only sets
    // up and tears down the frame.
    c.V1  = ps.ReadU8((ulong)(c.A0 + 0x2Bu));
    c.V0  = 0x1u;
    if (c.V1 == c.V0)
    {
      c.V0  = (uint)((int)c.V1 < 2 ? 1 : 0);
      // Byte 0x1F rises by one per call until it reaches 0x14.
      c.V0  = ps.ReadU8((ulong)(c.A0 + 0x1Fu));
      c.V0 = (uint)((c.V0 < 0x14u) ? 1 : 0);
      c.V1  = 0xCCCC0000u;
      if (c.V0 != 0u)
      {
        c.V0  = ps.ReadU8((ulong)(c.A0 + 0x1Fu));
        c.V0 = (uint)(c.V0 + 0x1u);
        ps.WriteU8((ulong)(c.A0 + 0x1Fu), (byte)c.V0);
      }
      c.V0  = ps.ReadU8((ulong)(c.A0 + 0x1Fu));
      // Multiplying by 0xCCCCCCCD and taking HI>>2 divides by 5: a counter of 13 gives 2, and 20
      // gives 4.
      c.V1 = (uint)(c.V1 | 0xCCCDu);
      ulong plo = (ulong)c.V0 * c.V1;
      c.LO  = (uint)(plo & 0xFFFFFFFF);
      c.HI  = (uint)(plo >> 32);
      c.A1  = 0x4u;
      c.V0 = c.HI;
      c.V1 = c.V0 >> 2;
      c.V0  = ps.ReadU16((ulong)(c.A0 + 0x8u));
      c.V1 = (uint)(c.V1 & 0xFF);
      // Add the step to halfword 0x8, mirror the new value into 0x20 and 0x2C, and add the same
      // step to halfword 0x14.
      c.V0 = (uint)(c.V1 + c.V0);
      ps.WriteU16((ulong)(c.A0 + 0x8u), (ushort)c.V0);
      ps.WriteU16((ulong)(c.A0 + 0x20u), (ushort)c.V0);
      c.V0  = ps.ReadU16((ulong)(c.A0 + 0x14u));
      c.A2  = ps.ReadU16((ulong)(c.A0 + 0x8u));
      c.V1 = (uint)(c.V1 + c.V0);
      ps.WriteU16((ulong)(c.A0 + 0x14u), (ushort)c.V1);
      ps.WriteU16((ulong)(c.A0 + 0x2Cu), (ushort)c.A2);
      // PrimDecreaseBrightness_are receives the same A0 and A1 = 4.
      c.RA  = 0x801C1E68;
      PrimDecreaseBrightness_are(c, m);
    }
    else
    {
      c.V0  = (uint)((int)c.V1 < 2 ? 1 : 0);
      if (c.V0 == 0u)
      {
        // Phase 2 repeats phase 1 but subtracts the step from halfwords 0x8 and 0x14.
        c.V0 = 2u;
        if (c.V1 == c.V0)
        {
          c.V0  = ps.ReadU8((ulong)(c.A0 + 0x1Fu));
          c.V0 = (uint)((c.V0 < 0x14u) ? 1 : 0);
          c.V1  = 0xCCCC0000u;
          if (c.V0 != 0u)
          {
            c.V0  = ps.ReadU8((ulong)(c.A0 + 0x1Fu));
            c.V0 = (uint)(c.V0 + 0x1u);
            ps.WriteU8((ulong)(c.A0 + 0x1Fu), (byte)c.V0);
          }
          c.V0  = ps.ReadU8((ulong)(c.A0 + 0x1Fu));
          c.V1 = (uint)(c.V1 | 0xCCCDu);
          ulong plo2 = (ulong)c.V0 * c.V1;
          c.LO  = (uint)(plo2 & 0xFFFFFFFF);
          c.HI  = (uint)(plo2 >> 32);
          c.A1  = 0x4u;
          c.V0 = c.HI;
          c.V1 = c.V0 >> 2;
          c.V0  = ps.ReadU16((ulong)(c.A0 + 0x8u));
          c.A2 = (uint)(c.V1 & 0xFF);
          c.V0 = (uint)(c.V0 - c.A2);
          ps.WriteU16((ulong)(c.A0 + 0x8u), (ushort)c.V0);
          ps.WriteU16((ulong)(c.A0 + 0x20u), (ushort)c.V0);
          c.V0  = ps.ReadU16((ulong)(c.A0 + 0x14u));
          c.V1  = ps.ReadU16((ulong)(c.A0 + 0x8u));
          c.V0 = (uint)(c.V0 - c.A2);
          ps.WriteU16((ulong)(c.A0 + 0x14u), (ushort)c.V0);
          ps.WriteU16((ulong)(c.A0 + 0x2Cu), (ushort)c.V1);
          c.RA  = 0x801C1E68;
          PrimDecreaseBrightness_are(c, m);
        }
      }
      else
      if (c.V1 == 0u)
      {
        // In phase 0, byte 0x13 below 0x80 counts down and switches to phase 1 on reaching zero;
        // at 0x80 or above it counts up and switches to phase 2 when it wraps from 0xFF to 0.
        c.V0  = ps.ReadU8((ulong)(c.A0 + 0x13u));
        c.V0 = (uint)((c.V0 < 0x80u) ? 1 : 0);
        if (c.V0 != 0u)
        {
          c.V0  = ps.ReadU8((ulong)(c.A0 + 0x13u));
          c.V0 = (uint)(c.V0 - 0x1u);
          ps.WriteU8((ulong)(c.A0 + 0x13u), (byte)c.V0);
          c.V0 = (uint)(c.V0 & 0xFF);
          if (c.V0 != 0u)
          {
            c.V0  = 0x1u;
          }
          else
          {
            c.V0  = 0x1u;
            ps.WriteU8((ulong)(c.A0 + 0x2Bu), (byte)c.V0);
          }
        }
        else
        {
          c.V0  = ps.ReadU8((ulong)(c.A0 + 0x13u));
          c.V0 = (uint)(c.V0 + 0x1u);
          ps.WriteU8((ulong)(c.A0 + 0x13u), (byte)c.V0);
          c.V0 = (uint)(c.V0 & 0xFF);
          if (c.V0 != 0u)
          {
            c.V0  = 0x2u;
          }
          else
          {
            c.V0  = 0x2u;
            ps.WriteU8((ulong)(c.A0 + 0x2Bu), (byte)c.V0);
          }
        }
        c.V1  = ps.ReadU8((ulong)(c.A0 + 0x2Bu));
        c.V0  = 0x1u;
        // Continue only if a phase change was just made. Phase 1 starts writing at A0+0x10, and
        // phase 2 at A0+4.
        if (c.V1 != 0u)
        {
          if (c.V1 != c.V0)
          {
            c.A1 = (uint)(c.A0 + 0x4u);
          }
          else
          {
            c.A1 = (uint)(c.A0 + 0x4u);
            c.A1 = (uint)(c.A0 + 0x10u);
          }
          // The outer loop runs twice and the inner loop three times. Each inner pass writes 0x50
          // to bytes A1+2 down to A1, and the next pass does the same 0x18 bytes further on; for
          // phase 1 that is 0x10..0x12 and 0x28..0x2A.
          c.A3  = 0x50u;
          c.A2  = 0x1u;
          while (true)
          {
            // Interrupts.Poll runs on every pass of both loops.
            Interrupts.Poll(c, m);
            c.V1  = 0x2u;
            c.V0 = (uint)(c.A1 + 0x2u);
            while (true)
            {
              Interrupts.Poll(c, m);
              ps.WriteU8((ulong)c.V0, (byte)c.A3);
              c.V1 = (uint)(c.V1 - 0x1u);
              if ((int)c.V1 < 0) break;
              c.V0 = (uint)(c.V0 - 0x1u);
            }
            c.V0 = (uint)(c.V0 - 0x1u);
            c.A2 = (uint)(c.A2 - 0x1u);
            if ((int)c.A2 < 0) break;
            c.A1 = (uint)(c.A1 + 0x18u);
          }
          c.A1 = (uint)(c.A1 + 0x18u);
          // Reset the ramp counter so the new phase starts its step from zero.
          ps.WriteU8((ulong)(c.A0 + 0x1Fu), (byte)0x0);
        }
      }
    }
    c.RA  = ps.ReadU32((ulong)(c.SP + 0x10u));
    c.SP  = (uint)(c.SP + 0x18u);
  }
}
