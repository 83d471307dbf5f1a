/*
 * Three routines that run on the emulated CPU context and memory. Each one takes its arguments in
 * A0–A3, keeps RA in a frame carved from c.SP, and restores RA and SP before returning.
 * ClutLerp_rwrp builds rows of 16 colors blended between two tables, uploads each row through
 * LoadImage, and records the GetClut result for each row. PlaySfxPositional_rwrp derives two
 * values from a record found through a global pointer and passes them to a function pointer
 * through Dispatcher.Call. StageNamePopupDissolver_rwrp advances a state byte in the object at A0
 * and calls PrimDecreaseBrightness_rwrp while in states 1 and 2.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rwrp {
 [MethodImpl(MethodImplOptions.NoInlining)]
 public static void ClutLerp_rwrp(CpuContext c, IMemory m) {
  var mem = (PSMemory)m;
  c.SP -= 96;
  mem.WriteU32(c.SP + 84, c.S5);
  // The 96-byte frame plus 16 reaches the caller's fifth stack argument, which is the first output
  // slot index.
  c.S5 = mem.ReadU16(c.SP + 112);
  mem.WriteU32(c.SP + 72, c.S2);
  c.S2 = c.A0;
  mem.WriteU32(c.SP + 64, c.S0);
  c.S0 = 0;
  mem.WriteU32(c.SP + 92, c.RA);
  mem.WriteU32(c.SP + 88, c.S6);
  mem.WriteU32(c.SP + 80, c.S4);
  mem.WriteU32(c.SP + 76, c.S3);
  mem.WriteU32(c.SP + 68, c.S1);
  // SP+48..54 is laid out as x, y, width 16, height 1, so each upload is one row of 16 entries.
  c.V1 = mem.ReadU16(c.S2); c.V0 = 16;
  mem.WriteU16(c.SP + 52, (ushort)c.V0);
  // The table index shifted left by 5 gives its byte offset: 16 halfwords of 2 bytes each.
  c.V0 = 1; c.S1 = c.A3; c.A1 &= 65535; c.A1 <<= 5;
  mem.WriteU16(c.SP + 54, (ushort)c.V0);
  c.V0 = 2147942400u; c.V0 -= 13364; c.S4 = c.A1 + c.V0;
  c.A2 &= 65535; c.A2 <<= 5; c.S3 = c.A2 + c.V0;
  // With zero or negative steps, nothing is blended or uploaded.
  if ((int)c.S1 <= 0) {
   mem.WriteU16(c.SP + 48, (ushort)c.V1);
  } else {
   mem.WriteU16(c.SP + 48, (ushort)c.V1); c.S6 = 4096;
   c.V0 = c.S0 << 12;
   while (true) {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    if (c.S1 != 0) {
     if (c.V0 == 0x80000000 && c.S1 == 4294967295) {
      c.LO = 0x80000000; c.HI = 0;
     } else {
      // For count 4 and step 1, LO = 4096/4 = 1024.
      c.LO = (uint)((int)c.V0 / (int)c.S1); c.HI = (uint)((int)c.V0 % (int)c.S1);
     }
    }
    if (c.S1 == 0) Bios.Break(c, m);
    c.At = unchecked((uint)-1);
    if (c.S1 != c.At) {
     c.At = unchecked((uint)-2147483648);
    } else {
     c.At = unchecked((uint)-2147483648);
     if (c.V0 == c.At) Bios.Break(c, m);
    }
    c.T5 = c.LO;
    // T5 weights the end table, and T6 = 4096 − T5 weights the start table, so step 0 copies the
    // start table unchanged.
    c.T4 = 0; c.T3 = c.S3; c.T2 = c.S4; c.T6 = c.S6 - c.T5;
    while (true) {
     ZalriVel.Runtime.Interrupts.Poll(c, m);
     c.A1 = mem.ReadU16(c.T2);
     c.V0 = c.A1 & 31;
     { long p = (long)(int)c.V0 * (long)(int)c.T6; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
     c.T0 = mem.ReadU16(c.T3);
     c.A3 = c.LO;
     c.V0 = c.T0 & 31;
     { long p0 = (long)(int)c.V0 * (long)(int)c.T5; c.LO = (uint)p0; c.HI = (uint)(p0 >> 32); }
     c.A0 = mem.ReadU16(c.T2);
     c.T1 = c.LO;
     c.V0 = c.A0 >> 5;
     c.V0 &= 31;
     { long p1 = (long)(int)c.V0 * (long)(int)c.T6; c.LO = (uint)p1; c.HI = (uint)(p1 >> 32); }
     c.V1 = mem.ReadU16(c.T3);
     c.A2 = c.LO;
     c.V0 = c.V1 >> 5;
     c.V0 &= 31;
     { long p2 = (long)(int)c.V0 * (long)(int)c.T5; c.LO = (uint)p2; c.HI = (uint)(p2 >> 32); }
     c.V0 = c.LO;
     c.A0 >>= 10;
     c.A0 &= 31;
     { long p3 = (long)(int)c.A0 * (long)(int)c.T6; c.LO = (uint)p3; c.HI = (uint)(p3 >> 32); }
     c.T3 += 2;
     c.T2 += 2;
     // Bit 15 of the result is set if either source entry has it set.
     c.A1 &= 32768;
     c.T0 &= 32768;
     c.A1 |= c.T0;
     c.A0 = c.LO;
     c.V1 >>= 10;
     c.V1 &= 31;
     { long p4 = (long)(int)c.V1 * (long)(int)c.T5; c.LO = (uint)p4; c.HI = (uint)(p4 >> 32); }
     c.T0 = c.SP + 16;
     c.A3 += c.T1;
     // Example with T5=1024: red 31 from the start table and 0 from the end table gives (31*3072 +
     // 0)>>12 = 23.
     c.A3 >>= 12;
     c.A1 |= c.A3;
     c.A2 += c.V0;
     c.A2 >>= 12;
     c.A2 <<= 5;
     c.A1 |= c.A2;
     c.V1 = c.T4 << 1;
     c.T4 += 1;
     c.V1 += c.T0;
     c.V0 = c.LO;
     c.A0 += c.V0;
     c.A0 >>= 12;
     c.A0 <<= 10;
     c.A1 |= c.A0;
     c.V0 = (int)c.T4 < 16 ? 1u : 0u;
     if (c.V0 == 0) break;
     mem.WriteU16(c.V1, (ushort)c.A1);
    }
    mem.WriteU16(c.V1, (ushort)c.A1);
    c.A0 = c.SP + 48;
    c.V0 = mem.ReadU16(c.S2 + 2);
    c.A1 = c.T0;
    // Each step uploads to the row below the previous one: y plus the step number.
    c.V0 = c.V0 + c.S0;
    mem.WriteU16(c.SP + 50, (ushort)c.V0);
    // Uploads the 16 blended halfwords at SP+16 to the area described at SP+48.
    c.RA = 2149135844U; SoTN_main.LoadImage(c, m);
    c.A0 = (uint)(short)mem.ReadU16(c.SP + 48);
    c.A1 = (uint)(short)mem.ReadU16(c.SP + 50);
    c.RA = 2149135860U; SoTN_main.GetClut(c, m);
    // Stores the GetClut result as a halfword in output slot (stack argument + step).
    c.V1 = c.S5 + c.S0;
    c.S0 += 1;
    c.V1 <<= 1;
    c.At = 2147745792u;
    c.At += c.V1;
    mem.WriteU16(c.At - 16124, (ushort)c.V0);
    c.V0 = (int)c.S0 < (int)c.S1 ? 1u : 0u;
    if (c.V0 == 0) break;
    c.V0 = c.S0 << 12;
   }
   c.V0 = c.S0 << 12;
  }
  c.RA = mem.ReadU32(c.SP + 92);
  c.S6 = mem.ReadU32(c.SP + 88);
  c.S5 = mem.ReadU32(c.SP + 84);
  c.S4 = mem.ReadU32(c.SP + 80);
  c.S3 = mem.ReadU32(c.SP + 76);
  c.S2 = mem.ReadU32(c.SP + 72);
  c.S1 = mem.ReadU32(c.SP + 68);
  c.S0 = mem.ReadU32(c.SP + 64);
  c.SP += 96;
 }
 
 [MethodImpl(MethodImplOptions.NoInlining)]
 public static void PlaySfxPositional_rwrp(CpuContext c, IMemory m) {
  var mem = (PSMemory)m;
  c.V0 = 2147942400u;
  c.V0 = mem.ReadU32(c.V0 - 15432);
  c.SP -= 24;
  mem.WriteU32(c.SP + 16, c.RA);
  c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2);
  c.A1 = c.V0 - 128;
  if ((int)c.A1 >= 0) {
   c.V0 = c.A1;
  } else {
   c.V0 = c.A1;
   c.V0 = 0 - c.V0;
  }
  c.V0 -= 32;
  // Example: a +2 value of 250 gives offset 122, and (122−32)>>5 = 2.
  c.V0 = (uint)((int)c.V0 >> 5);
  c.A2 = c.V0;
  c.V0 <<= 16;
  c.V1 = (uint)((int)c.V0 >> 16);
  c.V0 = (int)c.V1 < 9 ? 1u : 0u;
  // Results of 9 or more are clamped to 8, and negative results to 0.
  if (c.V0 == 0) {
   c.A2 = 8;
  } else if ((int)c.V1 < 0) {
   c.A2 = 0;
  }
  if ((int)c.A1 < 0) {
   c.A2 = 0 - c.A2;
  }
  if ((int)c.A1 >= 0) {
   c.V0 = c.A1;
  } else {
   c.V0 = c.A1;
   c.V0 = 0 - c.V0;
  }
  c.V1 = 2147942400u;
  c.V1 = mem.ReadU32(c.V1 - 15432);
  // The distance starts as |offset|−96; the +6 halfword adds only the part of |value−128| above
  // 112.
  c.A1 = c.V0 - 96;
  c.V0 = (uint)(short)mem.ReadU16(c.V1 + 6);
  c.V0 -= 128;
  if ((int)c.V0 < 0) {
   c.V0 = 0 - c.V0;
  }
  c.V0 -= 112;
  if ((int)c.V0 <= 0) {
   c.V1 = c.A1;
  } else {
   c.V1 = c.A1;
   c.V1 = (c.A1 + c.V0);
  }
  c.V0 = c.V1 << 16;
  // The distance is halved, and a negative distance counts as 0.
  if ((int)c.V0 >= 0) {
   c.V0 = (uint)((int)c.V0 >> 17);
  } else {
   c.V0 = (uint)((int)c.V0 >> 17);
   c.V1 = 0;
   c.V0 = c.V1 << 16;
   c.V0 = (uint)((int)c.V0 >> 17);
  }
  c.V1 = 127;
  // Example: 250 and 128 give distance 26, halved to 13, so A1 = 114. At zero or below, the call
  // is skipped.
  c.A1 = c.V1 - c.V0;
  if ((int)c.A1 <= 0) {
   c.A0 <<= 16;
  } else {
   c.A0 <<= 16;
   c.A2 <<= 16;
   c.V0 = 2147745792u;
   c.V0 = mem.ReadU32(c.V0 - 14248);
   c.A0 = (uint)((int)c.A0 >> 16);
   c.A2 = (uint)((int)c.A2 >> 16);
   c.RA = 2149136172U; Dispatcher.Call(c, m, c.V0);
  }
  c.RA = mem.ReadU32(c.SP + 16);
  c.SP += 24;
 }
 
 [MethodImpl(MethodImplOptions.NoInlining)]
 public static void StageNamePopupDissolver_rwrp(CpuContext c, IMemory m) {
  var mem = (PSMemory)m;
  c.SP -= 24;
  mem.WriteU32(c.SP + 16, c.RA);
  c.V1 = mem.ReadU8(c.A0 + 43);
  c.V0 = 1;
  if (c.V1 == c.V0) {
   c.V0 = (int)c.V1 < 2 ? 1u : 0u;
   c.V0 = mem.ReadU8(c.A0 + 31);
   // Counter +31 stops rising at 20, so the step size settles at 4.
   c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
   if (c.V0 == 0) {
    c.V1 = unchecked((uint)-858993408);
   } else {
    c.V1 = unchecked((uint)-858993408);
    c.V0 = mem.ReadU8(c.A0 + 31);
    c.V0 += 1;
    mem.WriteU8(c.A0 + 31, (byte)c.V0);
   }
   c.V0 = mem.ReadU8(c.A0 + 31);
   c.V1 = c.V1 | 52429;
   { ulong p = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
   c.A1 = 4;
   c.V0 = c.HI;
   c.V1 = c.V0 >> 2;
   c.V0 = mem.ReadU16(c.A0 + 8);
   c.V1 &= 255;
   c.V0 = c.V1 + c.V0;
   mem.WriteU16(c.A0 + 8, (ushort)c.V0);
   mem.WriteU16(c.A0 + 32, (ushort)c.V0);
   c.V0 = mem.ReadU16(c.A0 + 20);
   c.A2 = mem.ReadU16(c.A0 + 8);
   c.V1 = c.V1 + c.V0;
   mem.WriteU16(c.A0 + 20, (ushort)c.V1);
   mem.WriteU16(c.A0 + 44, (ushort)c.A2);
   // A0 still holds the object and A1 = 4.
   c.RA = 2149136636U; PrimDecreaseBrightness_rwrp(c, m);
  } else {
   c.V0 = (int)c.V1 < 2 ? 1u : 0u;
   if (c.V0 != 0) {
    if (c.V1 == 0) {
     c.V0 = mem.ReadU8(c.A0 + 19);
     c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
     // Values below 128 count down, and reaching 0 enters state 1; values of 128 or more count up,
     // and wrapping past 255 enters state 2.
     if (c.V0 != 0) {
      c.V0 = mem.ReadU8(c.A0 + 19);
      c.V0 -= 1;
      mem.WriteU8(c.A0 + 19, (byte)c.V0);
      c.V0 &= 255;
      if (c.V0 != 0) {
       c.V0 = 1;
      } else {
       c.V0 = 1;
       mem.WriteU8(c.A0 + 43, (byte)c.V0);
      }
     } else {
      c.V0 = mem.ReadU8(c.A0 + 19);
      c.V0 += 1;
      mem.WriteU8(c.A0 + 19, (byte)c.V0);
      c.V0 &= 255;
      if (c.V0 != 0) {
       c.V0 = 2;
      } else {
       c.V0 = 2;
       mem.WriteU8(c.A0 + 43, (byte)c.V0);
      }
     }
     c.V1 = mem.ReadU8(c.A0 + 43);
     if (c.V1 == 0) {
      c.V0 = 1;
     } else {
      c.V0 = 1;
      // State 1 fills from object+16, and state 2 from object+4.
      if (c.V1 != c.V0) {
       c.A1 = c.A0 + 4;
      } else {
       c.A1 = c.A0 + 4;
       c.A1 = c.A0 + 16;
      }
      c.A3 = 80;
      c.A2 = 1;
      // Writes 80 into three bytes of two blocks 24 bytes apart.
      while (true) {
       ZalriVel.Runtime.Interrupts.Poll(c, m);
       c.V1 = 2;
       c.V0 = c.A1 + 2;
       while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        mem.WriteU8(c.V0, (byte)c.A3);
        c.V1 -= 1;
        if ((int)c.V1 < 0) break;
        c.V0 -= 1;
       }
       c.V0 -= 1;
       c.A2 -= 1;
       if ((int)c.A2 < 0) break;
       c.A1 = c.A1 + 24;
      }
      c.A1 = c.A1 + 24;
      // Resets the step counter so the new state starts with step 0.
      mem.WriteU8(c.A0 + 31, 0);
     }
    }
   } else {
    c.V0 = 2;
    if (c.V1 == c.V0) {
     c.V0 = mem.ReadU8(c.A0 + 31);
     c.V0 = (uint)(c.V0 < 20 ? 1 : 0);
     if (c.V0 == 0) {
      c.V1 = unchecked((uint)-858993408);
     } else {
      c.V1 = unchecked((uint)-858993408);
      c.V0 = mem.ReadU8(c.A0 + 31);
      c.V0 += 1;
      mem.WriteU8(c.A0 + 31, (byte)c.V0);
     }
     c.V0 = mem.ReadU8(c.A0 + 31);
     c.V1 = c.V1 | 52429;
     { ulong p = (ulong)c.V0 * (ulong)c.V1; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
     c.A1 = 4;
     c.V0 = c.HI;
     c.V1 = c.V0 >> 2;
     c.V0 = mem.ReadU16(c.A0 + 8);
     c.A2 = c.V1 & 255u;
     // State 2 mirrors state 1 but subtracts the step.
     c.V0 -= c.A2;
     mem.WriteU16(c.A0 + 8, (ushort)c.V0);
     mem.WriteU16(c.A0 + 32, (ushort)c.V0);
     c.V0 = mem.ReadU16(c.A0 + 20);
     c.V1 = mem.ReadU16(c.A0 + 8);
     c.V0 -= c.A2;
     mem.WriteU16(c.A0 + 20, (ushort)c.V0);
     mem.WriteU16(c.A0 + 44, (ushort)c.V1);
     c.RA = 2149136636U; PrimDecreaseBrightness_rwrp(c, m);
    }
   }
  }
  c.RA = mem.ReadU32(c.SP + 16);
  c.SP += 24;
 }

}
