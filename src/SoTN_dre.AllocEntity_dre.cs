/*
 * Routines that each take arguments in the A registers of a CpuContext, return a result in V0, and
 * act on emulated memory through PSMemory, spilling any S registers and RA they use into a frame
 * below SP and restoring them before returning. Several of them read a record pointer from the
 * same fixed global word and then write fields of that record: velocity words at offsets 8 and 12,
 * halfword counters at 44 and 46, and setup data. The rest are helpers: a scan for a free 188-byte
 * slot, 256-entry sine table lookups, angle helpers built on SoTN_main.ratan2, stepping a value
 * toward a target, and a probe loop that calls a function pointer.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled {
public static partial class SoTN_dre {

    /// <summary>
    /// Scans records from A0 up to, but not including, A1, 188 bytes apart. The first record whose
    /// halfword at offset 38 is zero is passed to DestroyEntity_dre and its address is returned in
    /// V0. If no record matches, or A0 is not below A1, it returns 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AllocEntity_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    // The 24-byte frame keeps S0 at SP+16 and RA at SP+20, and both are restored at the shared
    // exit label.
    c.SP -= 24;
    mem.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    // The comparison is unsigned, so if A0 is equal to or above A1 the loop is skipped and the
    // method returns 0.
    c.V0 = (c.S0 < c.A1) ? 1u : 0u;
    if (c.V0 == 0u) {
    mem.WriteU32(c.SP + 20, c.RA);
    } else {
    mem.WriteU32(c.SP + 20, c.RA);
    do {
    // Interrupts are polled once for every record examined.
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU16(c.S0 + 38); // lhu       $v0, 38($s0)
    if (c.V0 == 0u) {
    c.A0 = c.S0;
    c.RA = 2149166152;
    // A0 is set to the chosen record so that DestroyEntity_dre acts on it before the method
    // returns.
    DestroyEntity_dre(c, m);
    c.V0 = c.S0;
    goto L_800F2EA8;
    }
    // For example, with A0 = 0x1000 and A1 = 0x1000 + 3*188, the records checked are at 0x1000,
    // 0x10BC and 0x1178.
    c.S0 += 188; // addiu     $s0, $s0, 188
    c.V0 = (c.S0 < c.A1) ? 1u : 0u; // sltu      $v0, $s0, $a1
    } while (c.V0 != 0u);
    }
    // This is reached only when no record in the range matched.
    c.V0 = 0u; // move      $v0, $zero
    L_800F2EA8:
    c.RA = mem.ReadU32(c.SP + 20); // lw        $ra, 20($sp)
    c.S0 = mem.ReadU32(c.SP + 16); // lw        $s0, 16($sp)
    c.SP += 24;
    }

    /// <summary>
    /// Looks up a signed 16-bit entry in the same 256-entry table as GetSine_dre and multiplies it
    /// by the low 16 bits of A1, taken as signed. Only the low 32 bits of the 64-bit product are
    /// returned in V0, and HI keeps the upper half.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSineScaled_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    // The index wraps into 0..255 and is then doubled into a byte offset. For example, A0 = 0x141
    // gives index 0x41 and offset 130.
    c.A0 = c.A0 & 0xFFu;
    c.A0 = c.A0 << 1;
    c.At = 2149056512;
    c.At += c.A0;
    c.V0 = (uint)(short)mem.ReadU16(c.At + 3456);
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    // A1 has already been sign-extended, so A1 = 0x0001FFFE acts as -2 here.
    long m1 = (long)(int)c.V0 * (long)(int)c.A1;
    c.LO = (uint)m1; c.HI = (uint)(m1 >> 32);
    c.V0 = c.LO;
    }

    /// <summary>
    /// Returns the sign-extended halfword at index (A0 &amp; 0xFF) of the table, so indexes 256 and
    /// 0 read the same entry.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetSine_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.A0 = c.A0 & 0xFFu;
    c.A0 = c.A0 << 1;
    c.At = 2149056512;
    c.At += c.A0;
    c.V0 = (uint)(short)mem.ReadU16(c.At + 3456);
    }

    /// <summary>
    /// Writes GetSineScaled_dre(A0, A1) to offset 8 of the record named by the global pointer. It
    /// then writes the result for an index 64 lower, a quarter of the 256-entry range, to offset
    /// 12. S0 keeps the original A0 and S1 keeps the sign-extended scale across both calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP -= 32;
    mem.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    c.A0 = c.S0 & 0xFFu;
    mem.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A1 << 16;
    c.S1 = (uint)((int)c.S1 >> 16);
    mem.WriteU32(c.SP + 24, c.RA);
    c.A1 = c.S1;
    c.RA = 2149166312;
    GetSineScaled_dre(c, m);
    // The subtraction wraps before masking. For example, A0 = 16 gives a second index of (16 - 64)
    // & 0xFF = 208.
    c.S0 = unchecked(c.S0 - 64u);
    c.A0 = c.S0 & 0xFFu;
    c.V1 = 2147942400;
    c.V1 = mem.ReadU32(c.V1 - 15432); // lw        $v1, -15432($v1)
    // A1 is reloaded from S1 instead of relying on the value left in it by the first call.
    c.A1 = c.S1;
    mem.WriteU32(c.V1 + 8, c.V0); // sw        $v0, 8($v1)
    c.RA = 2149166340;
    GetSineScaled_dre(c, m);
    c.V1 = 2147942400;
    // The global pointer is read again after each call, so each store uses whatever pointer the
    // global holds at that moment.
    c.V1 = mem.ReadU32(c.V1 - 15432); // lw        $v1, -15432($v1)
    mem.WriteU32(c.V1 + 12, c.V0); // sw        $v0, 12($v1)
    c.RA = mem.ReadU32(c.SP + 24); // lw        $ra, 24($sp)
    c.S1 = mem.ReadU32(c.SP + 20); // lw        $s1, 20($sp)
    c.S0 = mem.ReadU32(c.SP + 16); // lw        $s0, 16($sp)
    c.SP += 32; // addiu     $sp, $sp, 32
    }

    /// <summary>
    /// Calls ratan2 with the arguments swapped and sign-extended from 16 bits: ratan2 receives the
    /// old A1 as A0 and the old A0 as A1. The result is scaled to 0..255 by (result &gt;&gt; 4) +
    /// 64, then masked. For example, 1024 becomes 64 + 64 = 128, and -1024 becomes -64 + 64 = 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP -= 24;
    mem.WriteU32(c.SP + 16, c.RA);
    c.A1 = c.A1 << 16; // sll       $a1, $a1, 16
    c.V0 = c.A0 << 16; // sll       $v0, $a0, 16
    c.A0 = (uint)((int)c.A1 >> 16); // sra       $a0, $a1, 16
    c.A1 = (uint)((int)c.V0 >> 16); // sra       $a1, $v0, 16
    c.RA = 2149166408;
    SoTN_main.ratan2(c, m);
    // The shift is arithmetic, so negative results keep their sign before the offset of 64 is
    // added.
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V0 += 64;
    c.V0 = c.V0 & 0xFFu;
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP += 24;
    }

    /// <summary>
    /// A0 and A1 point to two records. The method passes dx (A1 halfword at offset 2 minus A0
    /// halfword at offset 2) and dy (the same for offset 6) to Ratan2Shifted_dre, which hands them
    /// to ratan2 as (dy, dx).
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP -= 24;
    mem.WriteU32(c.SP + 16, c.RA);
    c.V0 = mem.ReadU16(c.A1 + 2);
    c.A2 = mem.ReadU16(c.A0 + 2);
    c.A1 = mem.ReadU16(c.A1 + 6);
    c.V1 = mem.ReadU16(c.A0 + 6);
    // The halfwords are read unsigned and only their 16-bit difference is kept. For example, 30000
    // - (-30000) wraps to -5536.
    c.V0 -= c.A2;
    c.A1 -= c.V1;
    c.V0 = c.V0 << 16;
    c.A1 = c.A1 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 2149166488;
    Ratan2Shifted_dre(c, m);
    c.V0 = c.V0 & 0xFFu;
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP += 24;
    }

    /// <summary>
    /// Like GetAngleBetweenEntitiesShifted_dre, but the differences are the point (A0, A1) minus
    /// the global record's halfwords at offsets 2 and 6. For example, x = 100 against a record x of
    /// 120 gives -20.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.V0 = 2147942400;
    c.V0 = mem.ReadU32(c.V0 - 15432); // lw        $v0, -15432($v0)
    c.SP -= 24;
    mem.WriteU32(c.SP + 16, c.RA);
    c.V1 = mem.ReadU16(c.V0 + 2);
    c.V0 = mem.ReadU16(c.V0 + 6);
    c.A0 = c.A0 - c.V1;
    c.A1 = c.A1 - c.V0;
    c.A0 = c.A0 << 16;
    c.A1 = c.A1 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 2149166560;
    Ratan2Shifted_dre(c, m);
    c.V0 = c.V0 & 0xFFu;
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP += 24;
    }

    /// <summary>
    /// Moves an 8-bit value A1 toward a target A2 by a step A0, going around the shorter way in a
    /// 256-value cycle. If the step is smaller than the distance, it returns (A1 ± A0) &amp; 0xFF.
    /// Otherwise it returns A2 &amp; 0xFF.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_dre(CpuContext c, IMemory m) {
    c.A3 = c.A1;
    c.T0 = c.A2;
    // The direction comes from bit 7 of target minus current, tested by shifting it into the sign
    // bit.
    c.A2 -= c.A1;
    c.V0 = c.A2 << 24;
    if ((int)c.V0 >= 0) {
    c.A1 = c.A2;
    } else {
    c.A1 = c.A2;
    // When bit 7 is set, the distance is the negated difference. For example, a low byte of 0xF0
    // gives 0x10.
    c.V0 = 0u - c.A2; // subu      $v0, $zero, $a2
    goto L_800F3094;
    }
    c.V0 = c.A1;
    L_800F3094:
    c.V1 = c.V0 & 0xFFu;
    c.V0 = c.A0 & 0xFFu;
    // As a worked case, with step 4, current 250 and target 10: the difference -240 has low byte
    // 16 with bit 7 clear. Since 4 < 16, the result is 250 + 4 = 254, moving up through 255 toward
    // 10.
    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
    if (c.V0 == 0u) {
    c.V0 = c.A1 << 24;
    } else {
    c.V0 = c.A1 << 24;
    if ((int)c.V0 >= 0) {
    c.V0 = c.A3 + c.A0;
    } else {
    c.V0 = c.A3 + c.A0;
    c.V0 = unchecked(c.A3 - c.A0);
    }
    c.V0 = c.V0 & 0xFFu;
    return;
    }
    // If the step reaches or exceeds the distance, the value lands exactly on the target.
    c.V0 = c.T0 & 0xFFu;
    }

    /// <summary>
    /// Stores (rcos(angle) * scale) / 16 at offset 8 and (rsin(angle) * scale) / 16 at offset 12 of
    /// the global record. The angle is the low 16 bits of A0 and the scale is the low 16 bits of
    /// A1, taken as signed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP -= 32;
    mem.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A1;
    mem.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A0 & 0xFFFFu;
    mem.WriteU32(c.SP + 24, c.RA);
    c.A0 = c.S1;
    c.RA = 2149166700;
    rcos(c, m);
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    long m2 = (long)(int)c.V0 * (long)(int)c.S0;
    c.LO = (uint)m2; c.HI = (uint)(m2 >> 32);
    c.V1 = 2147942400;
    c.V1 = mem.ReadU32(c.V1 - 15432); // lw        $v1, -15432($v1)
    c.V0 = c.LO;
    // Adding 15 before the arithmetic shift makes the division by 16 round toward zero. For
    // example, -17 becomes -2 >> 4 = -1 instead of -2.
    if ((int)c.V0 >= 0) {
    c.A0 = c.S1;
    } else {
    c.A0 = c.S1;
    c.V0 += 15;
    }
    // A0 is reloaded from S1 on both branches so that rsin gets the same masked angle that rcos
    // got.
    c.V0 = (uint)((int)c.V0 >> 4);
    mem.WriteU32(c.V1 + 8, c.V0);
    c.RA = 2149166748;
    rsin(c, m);
    long m3 = (long)(int)c.V0 * (long)(int)c.S0;
    c.LO = (uint)m3; c.HI = (uint)(m3 >> 32);
    c.V1 = 2147942400;
    c.V1 = mem.ReadU32(c.V1 - 15432); // lw        $v1, -15432($v1)
    c.V0 = c.LO;
    if ((int)c.V0 < 0) {
    c.V0 += 15;
    }
    c.V0 = (uint)((int)c.V0 >> 4);
    mem.WriteU32(c.V1 + 12, c.V0);
    c.RA = mem.ReadU32(c.SP + 24); // lw        $ra, 24($sp)
    c.S1 = mem.ReadU32(c.SP + 20); // lw        $s1, 20($sp)
    c.S0 = mem.ReadU32(c.SP + 16); // lw        $s0, 16($sp)
    c.SP += 32;
    }

    /// <summary>
    /// Uses the same argument swap as Ratan2Shifted_dre but returns the low 16 bits of ratan2
    /// without scaling.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Ratan2_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP -= 24;
    mem.WriteU32(c.SP + 16, c.RA);
    c.A1 = c.A1 << 16; // sll       $a1, $a1, 16
    c.V0 = c.A0 << 16; // sll       $v0, $a0, 16
    c.A0 = (uint)((int)c.A1 >> 16); // sra       $a0, $a1, 16
    c.A1 = (uint)((int)c.V0 >> 16); // sra       $a1, $v0, 16
    c.RA = 2149166836;
    SoTN_main.ratan2(c, m);
    c.V0 = c.V0 & 0xFFFFu;
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP += 24;
    }

    /// <summary>
    /// Calls ratan2 directly with (dy, dx), the same order the swapping wrappers produce. The
    /// coordinates are sign-extended before subtracting, so 30000 - (-30000) stays 60000 instead of
    /// wrapping to 16 bits.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP -= 24;
    mem.WriteU32(c.SP + 16, c.RA);
    c.A2 = (uint)(short)mem.ReadU16(c.A1 + 2);
    c.V1 = (uint)(short)mem.ReadU16(c.A1 + 6);
    c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
    c.A1 = (uint)(short)mem.ReadU16(c.A0 + 2);
    c.A0 = unchecked(c.V1 - c.V0);
    c.A1 = unchecked(c.A2 - c.A1);
    c.RA = 2149166892;
    SoTN_main.ratan2(c, m);
    c.V0 = c.V0 & 0xFFFFu;
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP += 24;
    }

    /// <summary>
    /// The point (A0, A1) minus the global record's halfwords at offsets 2 and 6, each wrapped to
    /// 16 bits, is passed to ratan2 as (dy, dx). The low 16 bits of the result are returned.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.V0 = 2147942400;
    c.V0 = mem.ReadU32(c.V0 - 15432); // lw        $v0, -15432($v0)
    c.SP -= 24;
    mem.WriteU32(c.SP + 16, c.RA);
    c.V1 = mem.ReadU16(c.V0 + 2);
    c.A2 = mem.ReadU16(c.V0 + 6);
    c.V0 = c.A0 - c.V1;
    c.A0 = c.A1 - c.A2;
    c.A0 = c.A0 << 16;
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = (uint)((int)c.V0 >> 16);
    c.RA = 2149166964;
    SoTN_main.ratan2(c, m);
    c.V0 = c.V0 & 0xFFFFu;
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP += 24;
    }

    /// <summary>
    /// The 12-bit version of AdjustValueWithinThreshold_dre. Bit 11 of target minus current picks
    /// the direction and the distance is measured in a 4096 cycle. If the 16-bit step A0 is smaller
    /// than the distance, it returns (current ± step) &amp; 0xFFFF. Otherwise it returns the
    /// target.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetNormalizedAngle_dre(CpuContext c, IMemory m) {
    c.A3 = c.A1;
    c.T0 = c.A2;
    c.A2 -= c.A1;
    c.V0 = c.A2 & 0x800u; // andi      $v0, $a2, 2048
    if (c.V0 == 0u) {
    c.A1 = c.A2;
    } else {
    c.A1 = c.A2;
    // For example, with current 50 and target 4050, the difference 4000 has bit 11 set. The
    // distance is (2048 - 4000) & 0x7FF = 96, so a step of 10 returns 40, moving down toward the
    // target.
    c.V0 = 2048u;
    c.V0 -= c.A2;
    c.V0 = c.V0 & 0x7FFu;
    goto L_800F3330;
    }
    c.V0 = c.A1;
    L_800F3330:
    c.V1 = c.V0 & 0xFFFFu;
    c.V0 = c.A0 & 0xFFFFu;
    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
    if (c.V0 == 0u) {
    c.V0 = c.A1 & 0x800u;
    } else {
    c.V0 = c.A1 & 0x800u;
    if (c.V0 == 0u) {
    c.V0 = c.A3 + c.A0;
    } else {
    c.V0 = c.A3 + c.A0;
    c.V0 = unchecked(c.A3 - c.A0);
    }
    c.V0 = c.V0 & 0xFFFFu;
    return;
    }
    c.V0 = c.T0 & 0xFFFFu;
    }

    /// <summary>
    /// Writes the low byte of A0 to the halfword at offset 44 of the global record and clears the
    /// halfwords at 46, 80 and 82.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetStep_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.V0 = 2147942400;
    c.V0 = mem.ReadU32(c.V0 - 15432); // lw        $v0, -15432($v0)
    c.A0 = c.A0 & 0xFFu;
    mem.WriteU16(c.V0 + 44, (ushort)c.A0);
    mem.WriteU16(c.V0 + 46, (ushort)(0u));
    mem.WriteU16(c.V0 + 80, (ushort)(0u));
    mem.WriteU16(c.V0 + 82, (ushort)(0u));
    }

    /// <summary>
    /// Unlike SetStep_dre, this writes only offset 46 and clears 80 and 82, leaving offset 44
    /// unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSubStep_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.V0 = 2147942400;
    c.V0 = mem.ReadU32(c.V0 - 15432); // lw        $v0, -15432($v0)
    c.A0 = c.A0 & 0xFFu;
    mem.WriteU16(c.V0 + 46, (ushort)c.A0);
    mem.WriteU16(c.V0 + 80, (ushort)(0u));
    mem.WriteU16(c.V0 + 82, (ushort)(0u));
    }

    /// <summary>
    /// If the low 16 bits of A1 are nonzero, they are first passed in A0 to a fixed dispatch
    /// target. If the low 16 bits of A0 equal 255, the global record is passed to
    /// DestroyEntity_dre. Otherwise that record is reset with A0 stored at offset 48.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosionSpawn_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.SP -= 24;
    mem.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    c.A0 = c.A1 & 0xFFFFu;
    if (c.A0 == 0u) {
    mem.WriteU32(c.SP + 20, c.RA);
    } else {
    mem.WriteU32(c.SP + 20, c.RA);
    c.RA = 2149167172;
    Dispatcher.Call(c, m, 2149188716);
    }
    // Only the low 16 bits are compared, so 0x00FF matches while 0x01FF does not.
    c.V1 = c.S0 & 0xFFFFu;
    c.V0 = 255;
    if (c.V1 != c.V0) {
    c.V0 = 2u;
    } else {
    c.V0 = 2u;
    c.A0 = 2147942400;
    c.A0 = mem.ReadU32(c.A0 - 15432); // lw        $a0, -15432($a0)
    c.RA = 2149167204;
    DestroyEntity_dre(c, m);
    goto L_800F34BC;
    }
    c.V1 = 2147942400;
    c.V1 = mem.ReadU32(c.V1 - 15432); // lw        $v1, -15432($v1)
    // V0 was set to 2 on both branches above, so offset 38 receives 2.
    mem.WriteU8(c.V1 + 25, (byte)(0u));
    c.A0 = 2147942400;
    c.A0 = mem.ReadU32(c.A0 - 15432); // lw        $a0, -15432($a0)
    mem.WriteU16(c.V1 + 38, (ushort)c.V0);
    // A fixed address is stored as a word at offset 40.
    c.V0 = 2149187584;
    c.V0 = unchecked(c.V0 - 14788u);
    mem.WriteU32(c.V1 + 40, c.V0);
    mem.WriteU16(c.V1 + 48, (ushort)c.S0);
    mem.WriteU16(c.V1 + 86, (ushort)(0u));
    mem.WriteU16(c.A0 + 44, (ushort)(0u));
    mem.WriteU16(c.A0 + 46, (ushort)(0u));
    L_800F34BC:
    c.RA = mem.ReadU32(c.SP + 20);
    c.S0 = mem.ReadU32(c.SP + 16);
    c.SP += 24;
    }

    /// <summary>
    /// Fills the global record from a block of halfwords at A0 and from a 40-byte table entry
    /// selected by the fifth halfword. It then clears offsets 16, 18 and 46, and increments offset
    /// 44.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeEntity_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.A1 = 2147942400;
    c.A1 = mem.ReadU32(c.A1 - 15432); // lw        $a1, -15432($a1)
    c.V0 = mem.ReadU16(c.A0);
    c.A0 += 2;
    mem.WriteU16(c.A1 + 84, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.A0);
    c.A0 += 2;
    mem.WriteU16(c.A1 + 86, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.A0);
    c.A0 += 2;
    mem.WriteU16(c.A1 + 90, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.A0);
    mem.WriteU16(c.A1 + 22, (ushort)c.V0);
    c.V1 = mem.ReadU16(c.A0 + 2);
    // The index is multiplied by 5 and then by 8, giving a 40-byte stride. For example, index 3
    // selects byte 120 of the table whose base is read from a global.
    c.V0 = c.V1 << 2;
    c.V0 += c.V1;
    mem.WriteU16(c.A1 + 58, (ushort)c.V1);
    c.V1 = 2147745792;
    c.V1 = mem.ReadU32(c.V1 - 14328); // lw        $v1, -14328($v1)
    c.V0 = c.V0 << 3;
    c.V0 += c.V1;
    c.V1 = mem.ReadU16(c.V0 + 4);
    mem.WriteU16(c.A1 + 62, (ushort)c.V1);
    c.V1 = mem.ReadU16(c.V0 + 6);
    mem.WriteU16(c.A1 + 64, (ushort)c.V1);
    c.V1 = mem.ReadU16(c.V0 + 8);
    mem.WriteU16(c.A1 + 66, (ushort)c.V1);
    c.V1 = mem.ReadU16(c.V0 + 12);
    mem.WriteU16(c.A1 + 60, (ushort)c.V1);
    c.V1 = mem.ReadU8(c.V0 + 34);
    mem.WriteU8(c.A1 + 70, (byte)c.V1);
    c.A0 = 2147942400;
    c.A0 = mem.ReadU32(c.A0 - 15432); // lw        $a0, -15432($a0)
    c.V1 = mem.ReadU8(c.V0 + 35);
    mem.WriteU8(c.A0 + 71, (byte)c.V1);
    c.A0 = 2147942400;
    c.A0 = mem.ReadU32(c.A0 - 15432); // lw        $a0, -15432($a0)
    c.V0 = mem.ReadU32(c.V0 + 36);
    mem.WriteU32(c.A0 + 52, c.V0);
    c.V0 = mem.ReadU16(c.A0 + 44);
    c.V1 = mem.ReadU16(c.A0 + 36);
    mem.WriteU16(c.A0 + 16, (ushort)(0u));
    mem.WriteU16(c.A0 + 18, (ushort)(0u));
    mem.WriteU16(c.A0 + 46, (ushort)(0u));
    c.V0 += 1;
    // If the halfword at offset 36 was zero, it is set to a global halfword minus 12. Otherwise it
    // is left as is.
    if (c.V1 != 0u) {
    mem.WriteU16(c.A0 + 44, (ushort)c.V0);
    } else {
    mem.WriteU16(c.A0 + 44, (ushort)c.V0);
    c.V0 = 2148073472;
    c.V0 = mem.ReadU16(c.V0 + 29704);
    c.V0 -= 12;
    mem.WriteU16(c.A0 + 36, (ushort)c.V0);
    }
    }

    /// <summary>
    /// Acts on the record at A0 itself, not the global one. Offset 44 goes from 0 to 1, and any
    /// other value is left unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDummy_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.V0 = mem.ReadU16(c.A0 + 44);
    if (c.V0 == 0u) {
    c.V0 = mem.ReadU16(c.A0 + 44);
    c.V0 += 1;
    mem.WriteU16(c.A0 + 44, (ushort)c.V0);
    }
    }

    /// <summary>
    /// Walks A1 (as a signed 16-bit count) pairs of halfword offsets at A0. It accumulates them
    /// onto the global record's x and y halfwords at offsets 2 and 6, and passes each running point
    /// to a function pointer read from a global, with a result buffer at SP+16. It returns 2 on the
    /// first qualifying result and 0 if the loop runs out.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc_dre(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.V0 = c.A1;
    c.A1 = 2147942400;
    c.A1 = mem.ReadU32(c.A1 - 15432); // lw        $a1, -15432($a1)
    c.SP -= 88;
    mem.WriteU32(c.SP + 80, c.RA);
    mem.WriteU32(c.SP + 76, c.S5);
    mem.WriteU32(c.SP + 72, c.S4);
    mem.WriteU32(c.SP + 68, c.S3);
    mem.WriteU32(c.SP + 64, c.S2);
    mem.WriteU32(c.SP + 60, c.S1);
    mem.WriteU32(c.SP + 56, c.S0);
    // When the word at offset 8 is zero, no points are probed.
    c.S4 = mem.ReadU32(c.A1 + 8);
    if (c.S4 == 0u) {
    c.S0 = c.A0;
    } else {
    c.S0 = c.A0;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.S1 = mem.ReadU16(c.A1 + 2);
    c.S3 = mem.ReadU16(c.A1 + 6);
    if ((int)c.V0 <= 0) {
    c.S2 = 0u;
    } else {
    c.S2 = 0u;
    c.S5 = c.V0;
    do {
    Interrupts.Poll(c, m);
    // When the word at offset 8 is negative, each x offset is added; otherwise it is subtracted.
    // The y offsets are always added.
    if ((int)c.S4 < 0) {
    c.V0 = mem.ReadU16(c.S0);
    c.S0 += 2;
    c.V0 = c.S1 + c.V0;
    } else {
    c.V0 = mem.ReadU16(c.S0);
    c.S0 += 2;
    c.V0 = unchecked(c.S1 - c.V0);
    }
    c.S1 = c.V0;
    c.A0 = c.S1 << 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A2 = c.SP + 16;
    c.A3 = 0u;
    c.A1 = mem.ReadU16(c.S0);
    c.V0 = 2147745792;
    c.V0 = mem.ReadU32(c.V0 - 14404); // lw        $v0, -14404($v0)
    c.A1 = c.S3 + c.A1;
    c.S3 = c.A1;
    c.A1 = c.A1 << 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 2149167756;
    // The call receives A0 = x, A1 = y, A2 = SP+16 and A3 = 0.
    Dispatcher.Call(c, m, c.V0);
    c.V1 = mem.ReadU32(c.SP + 16);
    c.V0 = c.V1 & 0x2u;
    if (c.V0 == 0u) {
    c.S0 += 2;
    } else {
    c.S0 += 2;
    // The returned word has bit 1 set in this path. Bit 15 is ignored only on the first pair (S2 =
    // 0). For example, the results 0, then 0x8002 on the second pair, return 2.
    c.V0 = c.V1 & 0x8000u;
    if (c.V0 == 0u) {
    c.V0 = c.S2 << 16;
    } else {
    c.V0 = c.S2 << 16;
    if (c.V0 == 0u) {
    c.V0 = c.S2 + 1u;
    goto L_800F36A0;
    }
    c.V0 = c.S2 + 1u;
    }
    c.V0 = 2u;
    goto L_800F36C4;
    }
    c.V0 = c.S2 + 1u;
    L_800F36A0:
    c.S2 = c.V0;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    // The counter is compared as a signed 16-bit value, so a count of zero or less skips the loop
    // and returns 0.
    c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
    } while (c.V0 != 0u);
    }
    c.V0 = 0u; // move      $v0, $zero
    }
    L_800F36C4:
    c.RA = mem.ReadU32(c.SP + 80);
    c.S5 = mem.ReadU32(c.SP + 76);
    c.S4 = mem.ReadU32(c.SP + 72);
    c.S3 = mem.ReadU32(c.SP + 68);
    c.S2 = mem.ReadU32(c.SP + 64);
    c.S1 = mem.ReadU32(c.SP + 60);
    c.S0 = mem.ReadU32(c.SP + 56);
    c.SP += 88;
    }
}
}
