/*
 * Routines that work on fixed-size records in emulated memory through a shared register context:
 * each method takes arguments in A0–A3, returns in V0, and saves S registers and RA in a stack
 * frame cut from SP in memory, restoring them before returning. Many methods act on the record
 * reached through a pointer word at one fixed global address, reading position halfwords at +2 and
 * +6 and writing fields such as +8/+12, +44/+46 and +80/+82. The angle helpers turn coordinate
 * differences into angles through ratan2, and the table helpers look up signed 16-bit entries. The
 * two adjust helpers step one value toward another by a bounded amount. Before each call between
 * methods, RA is set to a fixed return address, and all state passes through the shared context
 * and memory.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rwrp
{
    /// <summary>
    /// Scans 188-byte records from A0 up to but not including A1 (unsigned compare) for the first
    /// one whose halfword at +38 is zero. It passes that record to DestroyEntity_rwrp and returns
    /// its address in V0, or returns 0 when nothing matches or A0 ≥ A1. With A0 = X and A1 = X +
    /// 376, only X and X + 188 are checked.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AllocEntity_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 24;
mem.WriteU32(c.SP + 16, c.S0); // sw
c.S0 = c.A0;
c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
if (c.V0 != 0) {
  mem.WriteU32(c.SP + 20, c.RA); // sw
  do {
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU16(c.S0 + 38); // lhu
    if (c.V0 == 0) {
      c.A0 = c.S0;
      c.RA = 2149113376; // 0x8018DE20
      DestroyEntity_rwrp(c, m); // jal
      c.V0 = c.S0;
      // The loop ends straight after the call, so A1 is not read again, and V0 carries the found
      // address out.
      goto _L;
    }
    c.S0 += 188;
    c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
  } while (c.V0 != 0);
  // No record with a zero halfword was found before reaching A1.
  c.V0 = 0;
  _L:
  c.RA = mem.ReadU32(c.SP + 20); // lw
  c.S0 = mem.ReadU32(c.SP + 16); // lw
  c.SP += 24;
} else {
// For an empty range the frame is still written and unwound, so SP and S0 come back unchanged.
mem.WriteU32(c.SP + 20, c.RA); // sw
  c.V0 = 0;
  c.RA = mem.ReadU32(c.SP + 20); // lw
  c.S0 = mem.ReadU32(c.SP + 16); // lw
  c.SP += 24;
}
}
/// <summary>
/// Looks up a signed 16-bit entry in a 256-entry table at a fixed address and multiplies it by the
/// sign-extended low half of A1. V0 gets the low 32 bits of the product, and HI/LO hold the full
/// product. Only the low byte of A0 picks the entry, so index 0x141 reads the same entry as 0x41,
/// at byte offset 130.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void GetSineScaled_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.A0 &= 255;
c.A0 <<= 1;
c.At = 2149056512; // lui $at, 32792
c.At += c.A0;
c.V0 = (uint)(short)mem.ReadU16(c.At + 2708); // lh
c.A1 <<= 16;
c.A1 = (uint)((int)c.A1 >> 16);
{ long p = (long)(int)c.V0 * (long)(int)c.A1; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
c.V0 = c.LO;
}
/// <summary>
/// Same table lookup as GetSineScaled_rwrp but without the multiply: V0 is the sign-extended entry
/// for the low byte of A0.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void GetSine_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.A0 &= 255;
c.A0 <<= 1;
c.At = 2149056512; // lui $at, 32792
c.At += c.A0;
c.V0 = (uint)(short)mem.ReadU16(c.At + 2708); // lh
}
/// <summary>
/// Writes two scaled table values into the globally pointed record: the entry for index A0 goes
/// into the word at +8 and the entry for index A0 − 64 into +12, both scaled by A1. The −64 shift
/// is a quarter of the 256-entry cycle and wraps through the &amp; 255, so A0 = 10 uses indices 10
/// and 202.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void SetEntityVelocityFromAngle_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 32;
mem.WriteU32(c.SP + 16, c.S0); // sw
c.S0 = c.A0;
c.A0 = c.S0 & 255;
mem.WriteU32(c.SP + 20, c.S1); // sw
// A1 is kept sign-extended in S1 because the second lookup needs it again.
c.S1 = c.A1 << 16;
c.S1 = (uint)((int)c.S1 >> 16);
mem.WriteU32(c.SP + 24, c.RA); // sw
c.A1 = c.S1;
c.RA = 2149113536; // 0x8018DEC0
GetSineScaled_rwrp(c, m); // jal
c.S0 -= 64;
c.A0 = c.S0 & 255;
c.V1 = 2147942400; // lui $v1, 32775
c.V1 = mem.ReadU32(c.V1 - 15432); // lw
c.A1 = c.S1;
mem.WriteU32(c.V1 + 8, c.V0); // sw
c.RA = 2149113564; // 0x8018DEDC
GetSineScaled_rwrp(c, m); // jal
// The global pointer is fetched again after the call rather than kept in a register across it.
c.V1 = 2147942400; // lui $v1, 32775
c.V1 = mem.ReadU32(c.V1 - 15432); // lw
mem.WriteU32(c.V1 + 12, c.V0); // sw
c.RA = mem.ReadU32(c.SP + 24); // lw
c.S1 = mem.ReadU32(c.SP + 20); // lw
c.S0 = mem.ReadU32(c.SP + 16); // lw
c.SP += 32;
}
/// <summary>
/// Passes its two 16-bit arguments to ratan2 in swapped order (old A1 becomes A0), then reduces the
/// result to a byte angle: shift right arithmetically by 4, add 64, keep the low 8 bits. A ratan2
/// result of 1024 gives 64 + 64 = 128, and −1024 gives −64 + 64 = 0.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void Ratan2Shifted_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 24;
mem.WriteU32(c.SP + 16, c.RA); // sw
c.A1 <<= 16;
c.V0 = c.A0 << 16;
c.A0 = (uint)((int)c.A1 >> 16);
c.A1 = (uint)((int)c.V0 >> 16);
c.RA = 2149113632; // 0x8018DF20
SoTN_main.ratan2(c, m); // jal
c.V0 = (uint)((int)c.V0 >> 4);
c.V0 += 64;
c.V0 &= 255;
c.RA = mem.ReadU32(c.SP + 16); // lw
c.SP += 24;
}
/// <summary>
/// Byte angle from the record at A0 to the record at A1. dx and dy are differences of the unsigned
/// halfwords at +2 and +6, truncated to 16 bits and sign-extended. They go to Ratan2Shifted_rwrp,
/// whose swap hands ratan2 dy first.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void GetAngleBetweenEntitiesShifted_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 24;
mem.WriteU32(c.SP + 16, c.RA); // sw
c.V0 = mem.ReadU16(c.A1 + 2); // lhu
c.A2 = mem.ReadU16(c.A0 + 2); // lhu
c.A1 = mem.ReadU16(c.A1 + 6); // lhu
c.V1 = mem.ReadU16(c.A0 + 6); // lhu
c.V0 -= c.A2;
c.A1 -= c.V1;
// Differences wrap at 16 bits: 90 − 100 becomes 0xFFF6 after truncation and sign-extends back to
// −10.
c.V0 <<= 16;
c.A1 <<= 16;
c.A0 = (uint)((int)c.V0 >> 16);
c.A1 = (uint)((int)c.A1 >> 16);
c.RA = 2149113712; // 0x8018DF70
Ratan2Shifted_rwrp(c, m); // jal
c.V0 &= 255;
c.RA = mem.ReadU32(c.SP + 16); // lw
c.SP += 24;
}
/// <summary>
/// Same byte-angle calculation as GetAngleBetweenEntitiesShifted_rwrp, but from the globally
/// pointed record to the point (A0, A1), after subtracting that record's +2 and +6 halfwords.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void GetAnglePointToEntityShifted_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.V0 = 2147942400; // lui $v0, 32775
c.V0 = mem.ReadU32(c.V0 - 15432); // lw
c.SP -= 24;
mem.WriteU32(c.SP + 16, c.RA); // sw
c.V1 = mem.ReadU16(c.V0 + 2); // lhu
c.V0 = mem.ReadU16(c.V0 + 6); // lhu
c.A0 -= c.V1;
c.A1 -= c.V0;
c.A0 <<= 16;
c.A1 <<= 16;
c.A0 = (uint)((int)c.A0 >> 16);
c.A1 = (uint)((int)c.A1 >> 16);
c.RA = 2149113784; // 0x8018DFB8
Ratan2Shifted_rwrp(c, m); // jal
c.V0 &= 255;
c.RA = mem.ReadU32(c.SP + 16); // lw
c.SP += 24;
}
/// <summary>
/// Moves byte value A1 toward A2 by at most A0, with values wrapping at 256. A2 − A1 is read as a
/// signed byte. If its size exceeds A0's low byte, the result is A1 ± A0 in that direction;
/// otherwise A2 is returned. With A1 = 250, A2 = 5, A0 = 3, the difference byte is 0x0B (+11), so
/// the result is 253; with A0 = 20 it snaps to 5.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void AdjustValueWithinThreshold_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
c.A3 = c.A1;
c.T0 = c.A2;
c.A2 -= c.A1;
// Shifting left by 24 moves bit 7 of the difference into the sign bit, so the test reads the
// difference as a signed byte.
c.V0 = c.A2 << 24;
if ((int)c.V0 >= 0) {
  c.A1 = c.A2;
} else {
c.A1 = c.A2;
  c.V0 = 0 - c.A2;
  goto _L0;
}
c.V0 = c.A1;
_L0:
c.V1 = c.V0 & 255;
c.V0 = c.A0 & 255;
// This is an unsigned byte compare, so a step equal to the distance counts as reaching the target,
// and A2 is returned.
c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
if (c.V0 == 0) {
  c.V0 = c.A1 << 24;
} else {
c.V0 = c.A1 << 24;
  if ((int)c.V0 >= 0) {
    c.V0 = c.A3 + c.A0;
  } else {
c.V0 = c.A3 + c.A0;
    c.V0 = c.A3 - c.A0;
  }
// The step wraps: 254 + 3 becomes 1.
c.V0 &= 255;
return;
}
c.V0 = c.T0 & 255;
}
/// <summary>
/// Splits a magnitude A1 (sign-extended from 16 bits) along an angle A0 (low 16 bits) using rcos
/// and rsin. It stores magnitude·rcos/16 at +8 and magnitude·rsin/16 at +12 of the globally pointed
/// record. The angle and magnitude live in S1 and S0 so both calls can reuse them.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void UnkEntityFunc0_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 32;
mem.WriteU32(c.SP + 16, c.S0); // sw
c.S0 = c.A1;
mem.WriteU32(c.SP + 20, c.S1); // sw
c.S1 = c.A0 & 65535;
mem.WriteU32(c.SP + 24, c.RA); // sw
c.A0 = c.S1;
c.RA = 2149113924; // 0x8018E044
SoTN_main.rcos(c, m); // jal
c.S0 <<= 16;
c.S0 = (uint)((int)c.S0 >> 16);
{ long p = (long)(int)c.V0 * (long)(int)c.S0; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
c.V1 = 2147942400; // lui $v1, 32775
c.V1 = mem.ReadU32(c.V1 - 15432); // lw
c.V0 = c.LO;
if ((int)c.V0 >= 0) {
  c.A0 = c.S1;
goto _L0;
} else {
c.A0 = c.S1;
  // Adding 15 before the arithmetic shift makes the division by 16 round toward zero for negative
  // products: −17 becomes −2 >> 4 = −1 rather than −2.
  c.V0 += 15;
}
_L0:
c.V0 = (uint)((int)c.V0 >> 4);
mem.WriteU32(c.V1 + 8, c.V0); // sw
c.RA = 2149113972; // 0x8018E074
// A0 was reloaded from S1 above, so rsin gets the same angle as rcos.
SoTN_main.rsin(c, m); // jal
{ long p = (long)(int)c.V0 * (long)(int)c.S0; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
c.V1 = 2147942400; // lui $v1, 32775
c.V1 = mem.ReadU32(c.V1 - 15432); // lw
c.V0 = c.LO;
if ((int)c.V0 < 0) {
  c.V0 += 15;
}
c.V0 = (uint)((int)c.V0 >> 4);
mem.WriteU32(c.V1 + 12, c.V0); // sw
c.RA = mem.ReadU32(c.SP + 24); // lw
c.S1 = mem.ReadU32(c.SP + 20); // lw
c.S0 = mem.ReadU32(c.SP + 16); // lw
c.SP += 32;
}
/// <summary>
/// Calls ratan2 with its two arguments swapped and sign-extended from 16 bits, and returns only the
/// low 16 bits of the result.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void Ratan2_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 24;
mem.WriteU32(c.SP + 16, c.RA); // sw
c.A1 <<= 16;
c.V0 = c.A0 << 16;
c.A0 = (uint)((int)c.A1 >> 16);
c.A1 = (uint)((int)c.V0 >> 16);
c.RA = 2149114060; // 0x8018E0CC
SoTN_main.ratan2(c, m); // jal
c.V0 &= 65535;
c.RA = mem.ReadU32(c.SP + 16); // lw
c.SP += 24;
}
/// <summary>
/// Angle from the record at A0 to the record at A1, computed as ratan2(dy, dx), with dy from the +6
/// halfwords and dx from the +2 halfwords. Here the halfwords are read sign-extended and subtracted
/// at full 32-bit width, whereas the shifted variant truncates the differences to 16 bits. The
/// result keeps its low 16 bits.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void GetAngleBetweenEntities_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 24;
mem.WriteU32(c.SP + 16, c.RA); // sw
c.A2 = (uint)(short)mem.ReadU16(c.A1 + 2); // lh
c.V1 = (uint)(short)mem.ReadU16(c.A1 + 6); // lh
c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6); // lh
c.A1 = (uint)(short)mem.ReadU16(c.A0 + 2); // lh
c.A0 = c.V1 - c.V0;
c.A1 = c.A2 - c.A1;
c.RA = 2149114116; // 0x8018E104
SoTN_main.ratan2(c, m); // jal
c.V0 &= 65535;
c.RA = mem.ReadU32(c.SP + 16); // lw
c.SP += 24;
}
/// <summary>
/// Angle from the globally pointed record to the point (A0, A1), computed as ratan2(dy, dx). Both
/// differences are truncated to 16 bits and sign-extended, and the result keeps its low 16 bits.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void GetAnglePointToEntity_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.V0 = 2147942400; // lui $v0, 32775
c.V0 = mem.ReadU32(c.V0 - 15432); // lw
c.SP -= 24;
mem.WriteU32(c.SP + 16, c.RA); // sw
c.V1 = mem.ReadU16(c.V0 + 2); // lhu
c.A2 = mem.ReadU16(c.V0 + 6); // lhu
c.V0 = c.A0 - c.V1;
c.A0 = c.A1 - c.A2;
c.A0 <<= 16;
c.V0 <<= 16;
c.A0 = (uint)((int)c.A0 >> 16);
c.A1 = (uint)((int)c.V0 >> 16);
c.RA = 2149114188; // 0x8018E14C
SoTN_main.ratan2(c, m); // jal
c.V0 &= 65535;
c.RA = mem.ReadU32(c.SP + 16); // lw
c.SP += 24;
}
/// <summary>
/// Works like AdjustValueWithinThreshold_rwrp, but bit 11 (2048) of A2 − A1 gives the direction and
/// the compare is on 16-bit values. When bit 11 is set, the distance is (2048 − diff) &amp; 2047;
/// otherwise it is the raw difference. With A1 = 300, A2 = 100, A0 = 50, the difference −200 has
/// bit 11 set, the distance is 200, and the result is 250; with A0 = 250 it returns 100.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void GetNormalizedAngle_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
c.A3 = c.A1;
c.T0 = c.A2;
c.A2 -= c.A1;
c.V0 = c.A2 & 2048;
if (c.V0 == 0) {
  c.A1 = c.A2;
} else {
c.A1 = c.A2;
  c.V0 = 2048;
  c.V0 -= c.A2;
  c.V0 &= 2047;
  goto _L0;
}
c.V0 = c.A1;
_L0:
c.V1 = c.V0 & 65535;
c.V0 = c.A0 & 65535;
// Only a step strictly smaller than the distance moves the value; otherwise the target A2 is
// returned in 16 bits.
c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
if (c.V0 == 0) {
  c.V0 = c.A1 & 2048;
} else {
c.V0 = c.A1 & 2048;
  if (c.V0 == 0) {
    c.V0 = c.A3 + c.A0;
  } else {
c.V0 = c.A3 + c.A0;
    c.V0 = c.A3 - c.A0;
  }
c.V0 &= 65535;
return;
}
c.V0 = c.T0 & 65535;
}
/// <summary>
/// Stores the low byte of A0 as the halfword at +44 of the globally pointed record and clears +46,
/// +80 and +82.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void SetStep_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.V0 = 2147942400; // lui $v0, 32775
c.V0 = mem.ReadU32(c.V0 - 15432); // lw
c.A0 &= 255;
mem.WriteU16(c.V0 + 44, (ushort)c.A0); // sh
mem.WriteU16(c.V0 + 46, (ushort)0); // sh
mem.WriteU16(c.V0 + 80, (ushort)0); // sh
mem.WriteU16(c.V0 + 82, (ushort)0); // sh
}
/// <summary>
/// Like SetStep_rwrp but leaves +44 alone: sets +46 from the low byte of A0 and clears +80 and +82.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void SetSubStep_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.V0 = 2147942400; // lui $v0, 32775
c.V0 = mem.ReadU32(c.V0 - 15432); // lw
c.A0 &= 255;
mem.WriteU16(c.V0 + 46, (ushort)c.A0); // sh
mem.WriteU16(c.V0 + 80, (ushort)0); // sh
mem.WriteU16(c.V0 + 82, (ushort)0); // sh
}
/// <summary>
/// If the low half of A1 is nonzero, it is first passed as A0 to PlaySfxPositional_rwrp. Then, if
/// the low half of A0 is 255, the globally pointed record goes to DestroyEntity_rwrp. Otherwise
/// that record is reset in place: +38 becomes 2, +40 a fixed address, +48 the low half of A0, and
/// +25, +86, +44 and +46 are cleared.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityExplosionSpawn_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.SP -= 24;
mem.WriteU32(c.SP + 16, c.S0); // sw
// A0 is saved in S0 because A0 is reused for the sound argument and the destroy call.
c.S0 = c.A0;
c.A0 = c.A1 & 65535;
if (c.A0 != 0) {
  mem.WriteU32(c.SP + 20, c.RA); // sw
  c.RA = 2149114396; // 0x8018E21C
  PlaySfxPositional_rwrp(c, m); // jal
} else {
mem.WriteU32(c.SP + 20, c.RA); // sw
}
c.V1 = c.S0 & 65535;
c.V0 = 255;
if (c.V1 != c.V0) {
  c.V0 = 2;
} else {
c.V0 = 2;
  c.A0 = 2147942400; // lui $a0, 32775
  c.A0 = mem.ReadU32(c.A0 - 15432); // lw
  c.RA = 2149114428; // 0x8018E23C
  DestroyEntity_rwrp(c, m); // jal
  goto _L;
}
c.V1 = 2147942400; // lui $v1, 32775
c.V1 = mem.ReadU32(c.V1 - 15432); // lw
mem.WriteU8(c.V1 + 25, (byte)0); // sb
// The global pointer is read twice, so V1 and A0 hold the same record address here.
c.A0 = 2147942400; // lui $a0, 32775
c.A0 = mem.ReadU32(c.A0 - 15432); // lw
mem.WriteU16(c.V1 + 38, (ushort)c.V0); // sh
c.V0 = 2149122048; // lui $v0, 32793
c.V0 -= 2028;
mem.WriteU32(c.V1 + 40, c.V0); // sw
mem.WriteU16(c.V1 + 48, (ushort)c.S0); // sh
mem.WriteU16(c.V1 + 86, (ushort)0); // sh
mem.WriteU16(c.A0 + 44, (ushort)0); // sh
mem.WriteU16(c.A0 + 46, (ushort)0); // sh
_L:
c.RA = mem.ReadU32(c.SP + 20); // lw
c.S0 = mem.ReadU32(c.SP + 16); // lw
c.SP += 24;
}
/// <summary>
/// Copies a block of halfwords at A0 into the globally pointed record. The fifth halfword indexes a
/// table of 40-byte entries whose base is read from a fixed global. Halfwords 0–3 go to +84, +86,
/// +90 and +22. The index is stored at +58, and fields of the chosen entry fill +60, +62, +64, +66,
/// +70, +71 and +52.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void InitializeEntity_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.A1 = 2147942400; // lui $a1, 32775
c.A1 = mem.ReadU32(c.A1 - 15432); // lw
c.V0 = mem.ReadU16(c.A0); // lhu
c.A0 += 2;
mem.WriteU16(c.A1 + 84, (ushort)c.V0); // sh
c.V0 = mem.ReadU16(c.A0); // lhu
c.A0 += 2;
mem.WriteU16(c.A1 + 86, (ushort)c.V0); // sh
c.V0 = mem.ReadU16(c.A0); // lhu
c.A0 += 2;
mem.WriteU16(c.A1 + 90, (ushort)c.V0); // sh
c.V0 = mem.ReadU16(c.A0); // lhu
mem.WriteU16(c.A1 + 22, (ushort)c.V0); // sh
c.V1 = mem.ReadU16(c.A0 + 2); // lhu
// index·5, then ·8, gives index·40, so index 3 lands at byte offset 120.
c.V0 = c.V1 << 2;
c.V0 += c.V1;
mem.WriteU16(c.A1 + 58, (ushort)c.V1); // sh
c.V1 = 2147745792; // lui $v1, 32772
c.V1 = mem.ReadU32(c.V1 - 14328); // lw
c.V0 <<= 3;
c.V0 += c.V1;
c.V1 = mem.ReadU16(c.V0 + 4); // lhu
mem.WriteU16(c.A1 + 62, (ushort)c.V1); // sh
c.V1 = mem.ReadU16(c.V0 + 6); // lhu
mem.WriteU16(c.A1 + 64, (ushort)c.V1); // sh
c.V1 = mem.ReadU16(c.V0 + 8); // lhu
mem.WriteU16(c.A1 + 66, (ushort)c.V1); // sh
c.V1 = mem.ReadU16(c.V0 + 12); // lhu
mem.WriteU16(c.A1 + 60, (ushort)c.V1); // sh
c.V1 = mem.ReadU8(c.V0 + 34); // lbu
mem.WriteU8(c.A1 + 70, (byte)c.V1); // sb
c.A0 = 2147942400; // lui $a0, 32775
c.A0 = mem.ReadU32(c.A0 - 15432); // lw
c.V1 = mem.ReadU8(c.V0 + 35); // lbu
mem.WriteU8(c.A0 + 71, (byte)c.V1); // sb
c.A0 = 2147942400; // lui $a0, 32775
c.A0 = mem.ReadU32(c.A0 - 15432); // lw
c.V0 = mem.ReadU32(c.V0 + 36); // lw
mem.WriteU32(c.A0 + 52, c.V0); // sw
c.V0 = mem.ReadU16(c.A0 + 44); // lhu
c.V1 = mem.ReadU16(c.A0 + 36); // lhu
// After the copy, +16, +18 and +46 are cleared and +44 goes up by one.
mem.WriteU16(c.A0 + 16, (ushort)0); // sh
mem.WriteU16(c.A0 + 18, (ushort)0); // sh
mem.WriteU16(c.A0 + 46, (ushort)0); // sh
c.V0 += 1;
if (c.V1 != 0) {
  mem.WriteU16(c.A0 + 44, (ushort)c.V0); // sh
} else {
mem.WriteU16(c.A0 + 44, (ushort)c.V0); // sh
  // If the halfword at +36 was zero, it is set to a halfword read from a fixed global address,
  // minus 12.
  c.V0 = 2148073472; // lui $v0, 32777
  c.V0 = mem.ReadU16(c.V0 + 29704); // lhu
  c.V0 -= 12;
  mem.WriteU16(c.A0 + 36, (ushort)c.V0); // sh
}
}
/// <summary>
/// Raises the halfword at +44 of the record at A0 from 0 to 1 and leaves any nonzero value alone,
/// so repeated calls change it only once.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityDummy_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
c.V0 = mem.ReadU16(c.A0 + 44); // lhu
if (c.V0 == 0) {
  c.V0 = mem.ReadU16(c.A0 + 44); // lhu
  c.V0 += 1;
  mem.WriteU16(c.A0 + 44, (ushort)c.V0); // sh
}
}
/// <summary>
/// Walks A1 (sign-extended) pairs of halfword offsets at A0, building a probe position from the
/// globally pointed record's +2 and +6 halfwords. For each position it calls the routine whose
/// address is stored at a fixed global, with (x, y) in A0/A1 and a stack word at SP+16 in A2. It
/// returns 2 as soon as that word has bit 1 set, and 0 once every pair is probed without such a
/// hit. The x offset is subtracted when the word at +8 is positive and added when negative; when
/// that word is zero, nothing is probed.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void UnkCollisionFunc_rwrp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) { var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
// The count moves to V0 first because A1 is reused for the record pointer.
c.V0 = c.A1;
c.A1 = 2147942400; // lui $a1, 32775
c.A1 = mem.ReadU32(c.A1 - 15432); // lw
c.SP -= 88;
mem.WriteU32(c.SP + 80, c.RA); // sw
mem.WriteU32(c.SP + 76, c.S5); // sw
mem.WriteU32(c.SP + 72, c.S4); // sw
mem.WriteU32(c.SP + 68, c.S3); // sw
mem.WriteU32(c.SP + 64, c.S2); // sw
mem.WriteU32(c.SP + 60, c.S1); // sw
mem.WriteU32(c.SP + 56, c.S0); // sw
c.S4 = mem.ReadU32(c.A1 + 8); // lw
if (c.S4 != 0) {
  c.S0 = c.A0;
  c.V0 = c.V0 << 16;
  c.V0 = (uint)((int)c.V0 >> 16);
  c.S1 = mem.ReadU16(c.A1 + 2); // lhu
  c.S3 = mem.ReadU16(c.A1 + 6); // lhu
  if ((int)c.V0 <= 0) {
    c.S2 = 0;
  } else {
c.S2 = 0;
    c.S5 = c.V0;
    do {
      Interrupts.Poll(c, m);
      // With x = 100, a positive +8 word and pairs (4, 0), (4, 8), the probes are (96, y) and then
      // (92, y + 8); y offsets are always added.
      if ((int)c.S4 < 0) {
        c.V0 = mem.ReadU16(c.S0); // lhu
        c.S0 += 2;
        c.V0 = c.S1 + c.V0;
      } else {
c.V0 = mem.ReadU16(c.S0); // lhu
        c.S0 += 2;
        c.V0 = c.S1 - c.V0;
      }
      c.S1 = c.V0;
      c.A0 = c.S1 << 16;
      c.A0 = (uint)((int)c.A0 >> 16);
      // A2 points at a scratch word inside this frame, which is read back after the call; A3 is 0.
      c.A2 = c.SP + 16;
      c.A3 = 0;
      c.A1 = mem.ReadU16(c.S0); // lhu
      c.V0 = 2147745792; // lui $v0, 32772
      c.V0 = mem.ReadU32(c.V0 - 14404); // lw
      c.A1 = c.S3 + c.A1;
      c.S3 = c.A1;
      c.A1 = c.A1 << 16;
      c.A1 = (uint)((int)c.A1 >> 16);
      c.RA = 2149114980; // 0x8018E464
      Dispatcher.Call(c, m, c.V0); // jalr
      c.V1 = mem.ReadU32(c.SP + 16); // lw
      c.V0 = c.V1 & 2;
      if (c.V0 == 0) {
        c.S0 += 2;
      } else {
c.S0 += 2;
        // A hit that also has bit 15 set is ignored on the first pair only (counter still 0); on
        // any later pair it returns 2 like a plain hit.
        c.V0 = c.V1 & 32768;
        if (c.V0 == 0) {
          c.V0 = c.S2 << 16;
        } else {
c.V0 = c.S2 << 16;
          if (c.V0 == 0) {
            c.V0 = c.S2 + 1;
            goto _L0;
          }
          c.V0 = c.S2 + 1;
        }
        c.V0 = 2;
        goto _L1;
      }
      c.V0 = c.S2 + 1;
      _L0:
      c.S2 = c.V0;
      c.V0 <<= 16;
      c.V0 = (uint)((int)c.V0 >> 16);
      c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
    } while (c.V0 != 0);
  }
  // Reached when no pair reported a hit, or when the count was zero or negative.
  c.V0 = 0;
} else {
c.S0 = c.A0;
}
_L1:
c.RA = mem.ReadU32(c.SP + 80); // lw
c.S5 = mem.ReadU32(c.SP + 76); // lw
c.S4 = mem.ReadU32(c.SP + 72); // lw
c.S3 = mem.ReadU32(c.SP + 68); // lw
c.S2 = mem.ReadU32(c.SP + 64); // lw
c.S1 = mem.ReadU32(c.SP + 60); // lw
c.S0 = mem.ReadU32(c.SP + 56); // lw
c.SP += 88;
}
}
