/*
 * Helper routines for game objects, run against an emulated CPU context and memory. Each method
 * takes its arguments in A0–A3 and returns its result in V0. Methods that call others first save
 * RA and the S registers they use below SP, then restore them before returning. Many of them read
 * or write the object whose address is held in the global word at 0x80070000 - 0x3C48. Angle
 * helpers build 16-bit coordinate differences and pass them to SoTN_main.ratan2, rcos and rsin, or
 * they index a signed halfword table at 0x80180B40. Both loops call Interrupts.Poll on every pass.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
public static partial class SoTN_rbo5 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void AllocEntity_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    // Tells the shared exit path whether V0 already holds a slot address or must be cleared to 0.
    bool found = false;
    c.SP -= 0x18;
    ps.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    c.V0 = c.S0 < c.A1 ? 1u : 0;
    ps.WriteU32(c.SP + 0x14, c.RA);
    if (c.V0 != 0) {
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ps.ReadU16(c.S0 + 0x26);
            if (c.V0 == 0) {
                c.A0 = c.S0;
                // RA gets the address the original call would have returned to, so a callee that
                // saves and restores RA sees the same value; every later call does the same.
                c.RA = 0x801B95A8;
                DestroyEntity_rbo5(c, m);
                // DestroyEntity_rbo5 may overwrite V0, so the slot address is reloaded from S0
                // after the call.
                c.V0 = c.S0;
                found = true;
                break;
            }
            c.S0 += 0xBC;
            c.V0 = c.S0 < c.A1 ? 1u : 0;
        } while (c.V0 != 0);
    }
    if (!found) c.V0 = 0;
    c.RA = ps.ReadU32(c.SP + 0x14);
    c.S0 = ps.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void GetSineScaled_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.A0 &= 0xFF;
    c.A0 <<= 1;
    c.At = 0x80180000;
    c.At += c.A0;
    c.V0 = (uint)(short)ps.ReadU16(c.At + 0xB40);
    // The shift pair sign-extends the low 16 bits of A1, so 0xFFFF becomes -1.
    c.A1 <<= 16;
    c.A1 = (uint)((int)c.A1 >> 16);
    long __mult64_sotn_1 = (long)(int)c.V0 * (long)(int)c.A1;
    c.LO = (uint)__mult64_sotn_1;
    c.HI = (uint)(__mult64_sotn_1 >> 32);
    c.V0 = c.LO;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void GetSine_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.A0 &= 0xFF;
    c.A0 <<= 1;
    c.At = 0x80180000;
    c.At += c.A0;
    c.V0 = (uint)(short)ps.ReadU16(c.At + 0xB40);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetEntityVelocityFromAngle_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.SP -= 0x20;
    ps.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    c.A0 = c.S0 & 0xFF;
    ps.WriteU32(c.SP + 0x14, c.S1);
    c.S1 = c.A1 << 16;
    c.S1 = (uint)((int)c.S1 >> 16);
    ps.WriteU32(c.SP + 0x18, c.RA);
    c.A1 = c.S1;
    c.RA = 0x801B9648;
    GetSineScaled_rbo5(c, m);
    // S0 still holds the full angle argument; subtracting before masking makes 0x20 - 0x40 wrap to
    // 0xE0.
    c.S0 -= 0x40;
    c.A0 = c.S0 & 0xFF;
    c.V1 = 0x80070000;
    c.V1 = ps.ReadU32(c.V1 - 0x3C48);
    c.A1 = c.S1;
    ps.WriteU32(c.V1 + 0x8, c.V0);
    c.RA = 0x801B9664;
    GetSineScaled_rbo5(c, m);
    c.V1 = 0x80070000;
    // The global pointer is read again after the second call rather than reused.
    c.V1 = ps.ReadU32(c.V1 - 0x3C48);
    ps.WriteU32(c.V1 + 0xC, c.V0);
    c.RA = ps.ReadU32(c.SP + 0x18);
    c.S1 = ps.ReadU32(c.SP + 0x14);
    c.S0 = ps.ReadU32(c.SP + 0x10);
    c.SP += 0x20;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void Ratan2Shifted_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.SP -= 0x18;
    ps.WriteU32(c.SP + 0x10, c.RA);
    c.A1 <<= 16;
    c.V0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A1 >> 16);
    c.A1 = (uint)((int)c.V0 >> 16);
    c.RA = 0x801B96A8;
    SoTN_main.ratan2(c, m);
    c.V0 = (uint)((int)c.V0 >> 4);
    c.V0 += 0x40;
    c.V0 &= 0xFF;
    c.RA = ps.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void GetAngleBetweenEntitiesShifted_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.SP -= 0x18;
    ps.WriteU32(c.SP + 0x10, c.RA);
    c.V0 = ps.ReadU16(c.A1 + 0x2);
    c.A2 = ps.ReadU16(c.A0 + 0x2);
    c.A1 = ps.ReadU16(c.A1 + 0x6);
    c.V1 = ps.ReadU16(c.A0 + 0x6);
    c.V0 -= c.A2;
    c.A1 -= c.V1;
    // Sign-extends from bit 15 after the subtraction, so a difference of 0x10 - 0x20 reaches
    // ratan2 as -0x10.
    c.V0 <<= 16;
    c.A1 <<= 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801B96F8;
    Ratan2Shifted_rbo5(c, m);
    // Ratan2Shifted_rbo5 already masks to a byte; masking again keeps the byte range in V0.
    c.V0 &= 0xFF;
    c.RA = ps.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void GetAnglePointToEntityShifted_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.V0 = 0x80070000;
    c.V0 = ps.ReadU32(c.V0 - 0x3C48);
    c.SP -= 0x18;
    ps.WriteU32(c.SP + 0x10, c.RA);
    c.V1 = ps.ReadU16(c.V0 + 0x2);
    c.V0 = ps.ReadU16(c.V0 + 0x6);
    c.A0 -= c.V1;
    c.A1 -= c.V0;
    c.A0 <<= 16;
    c.A1 <<= 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801B9740;
    Ratan2Shifted_rbo5(c, m);
    c.V0 &= 0xFF;
    c.RA = ps.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void AdjustValueWithinThreshold_rbo5(CpuContext c, IMemory m) {
    c.A3 = c.A1;
    c.T0 = c.A2;
    c.A2 -= c.A1;
    // Shifting the difference left by 24 puts its bit 7 into the sign bit, so the test treats the
    // difference as a signed byte.
    c.V0 = c.A2 << 24;
    if ((int)c.V0 >= 0) {
        c.A1 = c.A2;
        c.V0 = c.A1;
    } else {
        c.A1 = c.A2;
        c.V0 = 0u - c.A2;
    }
    c.V1 = c.V0 & 0xFF;
    c.V0 = c.A0 & 0xFF;
    c.V0 = c.V0 < c.V1 ? 1u : 0;
    if (c.V0 != 0) {
        c.V0 = c.A1 << 24;
        if ((int)c.V0 >= 0) {
            c.V0 = c.A3 + c.A0;
        } else {
            c.V0 = c.A3 - c.A0;
        }
        c.V0 &= 0xFF;
        return;
    }
    // The step reaches or passes the target, so the target is returned exactly instead of
    // overshooting.
    c.V0 = c.T0 & 0xFF;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void UnkEntityFunc0_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.SP -= 0x20;
    ps.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A1;
    ps.WriteU32(c.SP + 0x14, c.S1);
    c.S1 = c.A0 & 0xFFFF;
    ps.WriteU32(c.SP + 0x18, c.RA);
    c.A0 = c.S1;
    c.RA = 0x801B97CC;
    SoTN_main.rcos(c, m);
    c.S0 <<= 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    long __mult64_sotn_2 = (long)(int)c.V0 * (long)(int)c.S0;
    c.LO = (uint)__mult64_sotn_2;
    c.HI = (uint)(__mult64_sotn_2 >> 32);
    c.V1 = 0x80070000;
    c.V1 = ps.ReadU32(c.V1 - 0x3C48);
    c.V0 = c.LO;
    // Adding 15 before the arithmetic shift makes negative products round toward zero, like a
    // division. Example: -17 becomes -2 >> 4 = -1, not -2.
    if ((int)c.V0 < 0) {
        c.V0 += 0xF;
    }
    c.V0 = (uint)((int)c.V0 >> 4);
    ps.WriteU32(c.V1 + 0x8, c.V0);
    c.A0 = c.S1;
    c.RA = 0x801B97FC;
    // S1 keeps the masked angle and S0 keeps the scale across the rcos call, because both are
    // callee-saved registers.
    SoTN_main.rsin(c, m);
    long __mult64_sotn_3 = (long)(int)c.V0 * (long)(int)c.S0;
    c.LO = (uint)__mult64_sotn_3;
    c.HI = (uint)(__mult64_sotn_3 >> 32);
    c.V1 = 0x80070000;
    c.V1 = ps.ReadU32(c.V1 - 0x3C48);
    c.V0 = c.LO;
    if ((int)c.V0 < 0) {
        c.V0 += 0xF;
    }
    c.V0 = (uint)((int)c.V0 >> 4);
    ps.WriteU32(c.V1 + 0xC, c.V0);
    c.RA = ps.ReadU32(c.SP + 0x18);
    c.S1 = ps.ReadU32(c.SP + 0x14);
    c.S0 = ps.ReadU32(c.SP + 0x10);
    c.SP += 0x20;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void Ratan2_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.SP -= 0x18;
    ps.WriteU32(c.SP + 0x10, c.RA);
    c.A1 <<= 16;
    c.V0 = c.A0 << 16;
    c.A0 = (uint)((int)c.A1 >> 16);
    c.A1 = (uint)((int)c.V0 >> 16);
    c.RA = 0x801B9854;
    SoTN_main.ratan2(c, m);
    c.V0 &= 0xFFFF;
    c.RA = ps.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void GetAngleBetweenEntities_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.SP -= 0x18;
    ps.WriteU32(c.SP + 0x10, c.RA);
    c.A2 = (uint)(short)ps.ReadU16(c.A1 + 0x2);
    c.V1 = (uint)(short)ps.ReadU16(c.A1 + 0x6);
    c.V0 = (uint)(short)ps.ReadU16(c.A0 + 0x6);
    c.A1 = (uint)(short)ps.ReadU16(c.A0 + 0x2);
    c.A0 = c.V1 - c.V0;
    c.A1 = c.A2 - c.A1;
    c.RA = 0x801B988C;
    SoTN_main.ratan2(c, m);
    c.V0 &= 0xFFFF;
    c.RA = ps.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void GetAnglePointToEntity_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.V0 = 0x80070000;
    c.V0 = ps.ReadU32(c.V0 - 0x3C48);
    c.SP -= 0x18;
    ps.WriteU32(c.SP + 0x10, c.RA);
    c.V1 = ps.ReadU16(c.V0 + 0x2);
    c.A2 = ps.ReadU16(c.V0 + 0x6);
    c.V0 = c.A0 - c.V1;
    c.A0 = c.A1 - c.A2;
    c.A0 <<= 16;
    c.V0 <<= 16;
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = (uint)((int)c.V0 >> 16);
    c.RA = 0x801B98D4;
    SoTN_main.ratan2(c, m);
    c.V0 &= 0xFFFF;
    c.RA = ps.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void GetNormalizedAngle_rbo5(CpuContext c, IMemory m) {
    c.A3 = c.A1;
    c.T0 = c.A2;
    c.A2 -= c.A1;
    c.V0 = c.A2 & 0x800;
    if (c.V0 == 0) {
        c.A1 = c.A2;
        c.V0 = c.A1;
    } else {
        c.A1 = c.A2;
        c.V0 = 0x800;
        c.V0 -= c.A2;
        // A difference of exactly 0x800 gives a distance of 0 here, so the target is returned.
        c.V0 &= 0x7FF;
    }
    c.V1 = c.V0 & 0xFFFF;
    c.V0 = c.A0 & 0xFFFF;
    c.V0 = c.V0 < c.V1 ? 1u : 0;
    if (c.V0 != 0) {
        c.V0 = c.A1 & 0x800;
        if (c.V0 == 0) {
            c.V0 = c.A3 + c.A0;
        } else {
            c.V0 = c.A3 - c.A0;
        }
        c.V0 &= 0xFFFF;
        return;
    }
    // The step covers the distance, so the result snaps to the target's low 16 bits.
    c.V0 = c.T0 & 0xFFFF;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetStep_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.V0 = 0x80070000;
    c.V0 = ps.ReadU32(c.V0 - 0x3C48);
    c.A0 &= 0xFF;
    ps.WriteU16(c.V0 + 0x2C, (ushort)c.A0);
    ps.WriteU16(c.V0 + 0x2E, (ushort)0);
    ps.WriteU16(c.V0 + 0x50, (ushort)0);
    ps.WriteU16(c.V0 + 0x52, (ushort)0);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetSubStep_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.V0 = 0x80070000;
    c.V0 = ps.ReadU32(c.V0 - 0x3C48);
    c.A0 &= 0xFF;
    ps.WriteU16(c.V0 + 0x2E, (ushort)c.A0);
    ps.WriteU16(c.V0 + 0x50, (ushort)0);
    ps.WriteU16(c.V0 + 0x52, (ushort)0);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityExplosionSpawn_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.SP -= 0x18;
    ps.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    c.A0 = c.A1 & 0xFFFF;
    ps.WriteU32(c.SP + 0x14, c.RA);
    if (c.A0 != 0) {
        c.RA = 0x801B99A4;
        PlaySfxPositional_rbo5(c, m);
    }
    c.V1 = c.S0 & 0xFFFF;
    c.V0 = 0xFF;
    if (c.V1 != c.V0) {
        c.V0 = 0x2;
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU32(c.V1 - 0x3C48);
        ps.WriteU8(c.V1 + 0x19, (byte)0);
        c.A0 = 0x80070000;
        c.A0 = ps.ReadU32(c.A0 - 0x3C48);
        // Storing 2 at +0x26 makes this slot nonzero in the field AllocEntity_rbo5 tests, so later
        // scans skip it.
        ps.WriteU16(c.V1 + 0x26, (ushort)c.V0);
        c.V0 = 0x801C0000;
        c.V0 -= 0x5064;
        // Stores the fixed address 0x801C0000 - 0x5064 as a word at +0x28.
        ps.WriteU32(c.V1 + 0x28, c.V0);
        ps.WriteU16(c.V1 + 0x30, (ushort)c.S0);
        ps.WriteU16(c.V1 + 0x56, (ushort)0);
        ps.WriteU16(c.A0 + 0x2C, (ushort)0);
        ps.WriteU16(c.A0 + 0x2E, (ushort)0);
    } else {
        c.V0 = 0x2;
        c.A0 = 0x80070000;
        c.A0 = ps.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801B99C4;
        DestroyEntity_rbo5(c, m);
    }
    c.RA = ps.ReadU32(c.SP + 0x14);
    c.S0 = ps.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void InitializeEntity_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.A1 = 0x80070000;
    c.A1 = ps.ReadU32(c.A1 - 0x3C48);
    c.V0 = ps.ReadU16(c.A0);
    c.A0 += 0x2;
    ps.WriteU16(c.A1 + 0x54, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.A0);
    c.A0 += 0x2;
    ps.WriteU16(c.A1 + 0x56, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.A0);
    c.A0 += 0x2;
    ps.WriteU16(c.A1 + 0x5A, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.A0);
    ps.WriteU16(c.A1 + 0x16, (ushort)c.V0);
    c.V1 = ps.ReadU16(c.A0 + 0x2);
    // Computes index*5*8 with shifts and an add. Example: index 3 gives 12+3=15, then 120 bytes
    // into the table whose base pointer is at 0x80040000 - 0x37F8.
    c.V0 = c.V1 << 2;
    c.V0 += c.V1;
    ps.WriteU16(c.A1 + 0x3A, (ushort)c.V1);
    c.V1 = 0x80040000;
    c.V1 = ps.ReadU32(c.V1 - 0x37F8);
    c.V0 <<= 3;
    c.V0 += c.V1;
    c.V1 = ps.ReadU16(c.V0 + 0x4);
    ps.WriteU16(c.A1 + 0x3E, (ushort)c.V1);
    c.V1 = ps.ReadU16(c.V0 + 0x6);
    ps.WriteU16(c.A1 + 0x40, (ushort)c.V1);
    c.V1 = ps.ReadU16(c.V0 + 0x8);
    ps.WriteU16(c.A1 + 0x42, (ushort)c.V1);
    c.V1 = ps.ReadU16(c.V0 + 0xC);
    ps.WriteU16(c.A1 + 0x3C, (ushort)c.V1);
    c.V1 = ps.ReadU8(c.V0 + 0x22);
    ps.WriteU8(c.A1 + 0x46, (byte)c.V1);
    c.A0 = 0x80070000;
    c.A0 = ps.ReadU32(c.A0 - 0x3C48);
    c.V1 = ps.ReadU8(c.V0 + 0x23);
    ps.WriteU8(c.A0 + 0x47, (byte)c.V1);
    c.A0 = 0x80070000;
    c.A0 = ps.ReadU32(c.A0 - 0x3C48);
    c.V0 = ps.ReadU32(c.V0 + 0x24);
    ps.WriteU32(c.A0 + 0x34, c.V0);
    c.V0 = ps.ReadU16(c.A0 + 0x2C);
    // +0x24 is read before the writes; only a zero value gets the default below.
    c.V1 = ps.ReadU16(c.A0 + 0x24);
    ps.WriteU16(c.A0 + 0x10, (ushort)0);
    ps.WriteU16(c.A0 + 0x12, (ushort)0);
    ps.WriteU16(c.A0 + 0x2E, (ushort)0);
    c.V0 += 0x1;
    ps.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
    if (c.V1 != 0) return;
    c.V0 = 0x80090000;
    // The default is the halfword at 0x80097408 minus 0xC, truncated to 16 bits.
    c.V0 = ps.ReadU16(c.V0 + 0x7408);
    c.V0 -= 0xC;
    ps.WriteU16(c.A0 + 0x24, (ushort)c.V0);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityDummy_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    c.V0 = ps.ReadU16(c.A0 + 0x2C);
    if (c.V0 == 0) {
        c.V0 = ps.ReadU16(c.A0 + 0x2C);
        c.V0 += 0x1;
        ps.WriteU16(c.A0 + 0x2C, (ushort)c.V0);
    }
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void UnkCollisionFunc_rbo5(CpuContext c, IMemory m) {
    PSMemory ps = (PSMemory)m;
    bool blocked = false;
    c.V0 = c.A1;
    c.A1 = 0x80070000;
    c.A1 = ps.ReadU32(c.A1 - 0x3C48);
    c.SP -= 0x58;
    ps.WriteU32(c.SP + 0x50, c.RA);
    ps.WriteU32(c.SP + 0x4C, c.S5);
    ps.WriteU32(c.SP + 0x48, c.S4);
    ps.WriteU32(c.SP + 0x44, c.S3);
    ps.WriteU32(c.SP + 0x40, c.S2);
    ps.WriteU32(c.SP + 0x3C, c.S1);
    ps.WriteU32(c.SP + 0x38, c.S0);
    c.S4 = ps.ReadU32(c.A1 + 0x8);
    c.S0 = c.A0;
    if (c.S4 != 0) {
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S1 = ps.ReadU16(c.A1 + 0x2);
        c.S3 = ps.ReadU16(c.A1 + 0x6);
        c.S2 = 0;
        if ((int)c.V0 > 0) {
            c.S5 = c.V0;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The sign of the word at +0x8 picks the direction of the first offset: negative
                // adds it, otherwise subtracts it. The second offset is always added.
                if ((int)c.S4 < 0) {
                    c.V0 = ps.ReadU16(c.S0);
                    c.S0 += 0x2;
                    c.V0 = c.S1 + c.V0;
                } else {
                    c.V0 = ps.ReadU16(c.S0);
                    c.S0 += 0x2;
                    c.V0 = c.S1 - c.V0;
                }
                c.S1 = c.V0;
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A1 = ps.ReadU16(c.S0);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3844);
                c.A1 = c.S3 + c.A1;
                c.S3 = c.A1;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801B9BCC;
                // A0 and A1 are the running coordinates sign-extended from 16 bits; A2 points at
                // the stack word read back right after the call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = ps.ReadU32(c.SP + 0x10);
                c.V0 = c.V1 & 0x2;
                c.S0 += 0x2;
                if (c.V0 != 0) {
                    c.V0 = c.V1 & 0x8000;
                    // A result with both 0x2 and 0x8000 set stops the walk only after the first
                    // pair; on the first pair it is ignored and scanning continues.
                    if (c.V0 == 0 || (c.S2 << 16) != 0) {
                        c.V0 = 0x2;
                        blocked = true;
                        break;
                    }
                }
                // The counter is compared as a signed 16-bit value, so a count of zero or below
                // skips the loop and the result is 0.
                c.V0 = c.S2 + 0x1;
                c.S2 = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1u : 0);
            } while (c.V0 != 0);
        }
        if (!blocked) c.V0 = 0;
    }
    c.RA = ps.ReadU32(c.SP + 0x50);
    c.S5 = ps.ReadU32(c.SP + 0x4C);
    c.S4 = ps.ReadU32(c.SP + 0x48);
    c.S3 = ps.ReadU32(c.SP + 0x44);
    c.S2 = ps.ReadU32(c.SP + 0x40);
    c.S1 = ps.ReadU32(c.SP + 0x3C);
    c.S0 = ps.ReadU32(c.SP + 0x38);
    c.SP += 0x58;
}
}
}
