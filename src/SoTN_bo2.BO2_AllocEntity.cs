/*
 * Helpers that operate on guest-memory records through a CpuContext register file and a PSMemory
 * view. Each method takes its arguments in A0–A3 and returns in V0, and those that call others
 * spill RA and the S registers they use into a frame below SP, restoring them before return. Many
 * methods work on one record whose pointer is the word at 0x80070000 - 0x3C48, re-read before each
 * use instead of being kept across calls. The angle helpers form deltas from the 16-bit fields at
 * +2 and +6 and pass them to ratan2 in shifted-byte or plain 16-bit forms, and two step helpers
 * move a value toward a target with 8-bit or 12-bit wrap-around deciding the direction. Calls to
 * other code go through Dispatcher.Call or direct calls after RA is loaded with the guest return
 * address.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo2 {
    /// <summary>
    /// Scans records of 0xBC bytes from A0 up to, but not including, A1 (unsigned compare) and
    /// claims the first one whose u16 at +38 is zero. It calls the routine at 0x801AAA88 with A0
    /// set to that record, then returns the record address in V0, overwriting whatever the call
    /// returned. Returns 0 when no record qualifies or when A0 &gt;= A1 from the start. Example: A0
    /// = 0x1000 and A1 = 0x1178 probe only 0x1000 and 0x10BC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_AllocEntity(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = (c.S0 < c.A1) ? 1u : 0u;
        // Both branches save RA, because the shared exit at L0 restores RA and S0 from the same
        // frame slots.
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 20, c.RA);
        } else {
            mem.WriteU32(c.SP + 20, c.RA);
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 38);
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801AB328;
                    Dispatcher.Call(c, m, 0x801AAA88);
                    c.V0 = c.S0;
                    goto L0;
                }
                c.S0 = c.S0 + 0xBC;
                c.V0 = (c.S0 < c.A1) ? 1u : 0u;
            } while (c.V0 != 0);
        }
        c.V0 = 0;
        L0:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Looks up the signed 16-bit entry at 0x801810C8 + 2 * (A0 &amp; 0xFF) and multiplies it by
    /// the sign-extended low half of A1. The 64-bit product lands in HI:LO and V0 keeps only its
    /// low 32 bits. A0 and A1 are left modified, so callers keep their inputs in S registers.
    /// Example: A0 = 0x140 uses index 0x40 (byte offset 0x80); an entry of 100 with A1 = 0xFFFF
    /// (-1) gives V0 = 0xFFFFFF9C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB358(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.A0 = c.A0 & 0xFF;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)mem.ReadU16(c.At + 0x10C8);
        // The shift pair sign-extends the low 16 bits, so 0x0001FFFF becomes -1.
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        {
            long p = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
        }
        c.V0 = c.LO;
    }

    /// <summary>
    /// Returns only the sign-extended table entry that func_801AB358 would multiply, with the same
    /// byte-index masking; A0 is left masked and doubled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB384(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.A0 = c.A0 & 0xFF;
        c.A0 = c.A0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)mem.ReadU16(c.At + 0x10C8);
    }

    /// <summary>
    /// Writes two products into the global record: func_801AB358(angle, A1) goes to +8 and
    /// func_801AB358(angle - 0x40, A1) to +12, where angle is A0 &amp; 0xFF and the subtraction
    /// wraps within the byte. Example: A0 = 0x10 uses indices 0x10 and 0xD0. S0 and S1 hold the
    /// angle and the sign-extended A1 because the helper clobbers A0 and A1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_SetEntityVelocityFromAngle(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 0xFF;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        mem.WriteU32(c.SP + 24, c.RA);
        c.A1 = c.S1;
        c.RA = 0x801AB3C8;
        func_801AB358(c, m);
        c.S0 = c.S0 - 0x40;
        c.A0 = c.S0 & 0xFF;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.A1 = c.S1;
        mem.WriteU32(c.V1 + 8, c.V0);
        c.RA = 0x801AB3E4;
        func_801AB358(c, m);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        mem.WriteU32(c.V1 + 12, c.V0);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Swaps its two arguments while sign-extending each low half, so ratan2 receives (A1, A0). The
    /// result then becomes a byte: an arithmetic shift right by 4, plus 0x40, masked to 0xFF.
    /// Example: a ratan2 result of 0x400 gives 0x40 + 0x40 = 0x80, and -0x400 gives -0x40 + 0x40 =
    /// 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_Ratan2Shifted(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801AB428;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 0x40;
        c.V0 = c.V0 & 0xFF;
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Angle byte from record A0 to record A1. It computes dx = B[+2] - A[+2] and dy = B[+6] -
    /// A[+6] from unsigned reads, then cuts each to a signed 16-bit value, so B at x 5 and A at x
    /// 10 give 0xFFFFFFFB and then -5. It passes (dx, dy) to BO2_Ratan2Shifted, which hands ratan2
    /// (dy, dx).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = mem.ReadU16(c.A1 + 2);
        c.A2 = mem.ReadU16(c.A0 + 2);
        c.A1 = mem.ReadU16(c.A1 + 6);
        c.V1 = mem.ReadU16(c.A0 + 6);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801AB478;
        BO2_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 0xFF;
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Same as BO2_GetAngleBetweenEntitiesShifted, but measures from the global record to the point
    /// (A0, A1): dx = A0 - rec[+2] and dy = A1 - rec[+6].
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_GetAnglePointToEntityShifted(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V1 = mem.ReadU16(c.V0 + 2);
        c.V0 = mem.ReadU16(c.V0 + 6);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801AB4C0;
        BO2_Ratan2Shifted(c, m);
        c.V0 = c.V0 & 0xFF;
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Steps byte value A1 toward byte target A2 by A0. Bit 7 of A2 - A1 picks the direction and
    /// the negated difference gives its size. If A0 &amp; 0xFF is below that size, the result is A1
    /// + A0 or A1 - A0 masked to a byte; otherwise it is the target itself. Example: A1 = 0xF0, A2
    /// = 0x10 and A0 = 8 give a forward difference of 0x20 and the result 0xF8. With A2 = 0xF4, the
    /// size is 4, which is not above 8, so 0xF4 is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_AdjustValueWithinThreshold(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 << 24;
        if ((int)c.V0 >= 0) {
            c.A1 = c.A2;
        } else {
            c.A1 = c.A2;
            // Negating a negative difference leaves its size in the low byte, so 0xFFFFFFE0
            // becomes 0x20.
            c.V0 = 0 - c.A2;
            goto L0;
        }
        c.V0 = c.A1;
        L0:
        c.V1 = c.V0 & 0xFF;
        c.V0 = c.A0 & 0xFF;
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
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
            c.V0 = c.V0 & 0xFF;
            return;
        }
        c.V0 = c.T0 & 0xFF;
    }

    /// <summary>
    /// Stores rcos(A0 &amp; 0xFFFF) * A1 / 16 at +8 of the global record and rsin of the same angle
    /// times A1 / 16 at +12. Each uses the low 32 bits of its product and the sign-extended low
    /// half of A1. The division adds 15 to negative products before the arithmetic shift, so it
    /// rounds toward zero: -33 becomes -18 &gt;&gt; 4 = -2 rather than -3. S1 keeps the angle
    /// because A0 is reloaded from it for rsin.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_UnkEntityFunc0(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0 & 0xFFFF;
        mem.WriteU32(c.SP + 24, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801AB54C;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        {
            long p = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
        }
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.V0 = c.V0 + 0xF;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        mem.WriteU32(c.V1 + 8, c.V0);
        c.RA = 0x801AB57C;
        SoTN_main.rsin(c, m);
        {
            long p = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)p;
            c.HI = (uint)(p >> 32);
        }
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 0xF;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        mem.WriteU32(c.V1 + 12, c.V0);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Same argument swap and sign extension as BO2_Ratan2Shifted, but returns the low 16 bits of
    /// ratan2 unscaled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_Ratan2(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801AB5D4;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFF;
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Unshifted angle between records A0 and A1. The fields are read as signed 16-bit values, so
    /// dy = B[+6] - A[+6] and dx = B[+2] - A[+2] are exact 32-bit differences and go to ratan2 as
    /// (dy, dx) with no further truncation. For example, 0x7FFF - (-0x8000) stays 65535 here, while
    /// the shifted variant reads it as -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_GetAngleBetweenEntities(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.A2 = (uint)(short)mem.ReadU16(c.A1 + 2);
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 6);
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
        c.A1 = (uint)(short)mem.ReadU16(c.A0 + 2);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x801AB60C;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFF;
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Angle from the global record to the point (A0, A1), with the differences sign-extended from
    /// 16 bits and dy placed in A0, dx in A1. Only a 16-bit mask is applied to the ratan2 result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_GetAnglePointToEntity(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V1 = mem.ReadU16(c.V0 + 2);
        c.A2 = mem.ReadU16(c.V0 + 6);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 0x801AB654;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 0xFFFF;
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// 12-bit counterpart of BO2_AdjustValueWithinThreshold. Bit 0x800 of A2 - A1 picks the
    /// direction, and (0x800 - diff) &amp; 0x7FF gives the backward size. When A0 &amp; 0xFFFF is
    /// below the size, A1 moves by A0 and is masked to 16 bits, not 12; otherwise A2 &amp; 0xFFFF
    /// is returned. Example: A1 = 0x100, A2 = 0xF00 and A0 = 0x40 give diff 0xE00, size 0x200 and
    /// result 0xC0. Stepping 0x20 back by 0x40 yields 0xFFE0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_GetNormalizedAngle(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 & 0x800;
        if (c.V0 == 0) {
            c.A1 = c.A2;
        } else {
            c.A1 = c.A2;
            c.V0 = 0x800;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 0x7FF;
            goto L0;
        }
        c.V0 = c.A1;
        L0:
        c.V1 = c.V0 & 0xFFFF;
        c.V0 = c.A0 & 0xFFFF;
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.A1 & 0x800;
        } else {
            c.V0 = c.A1 & 0x800;
            if (c.V0 == 0) {
                c.V0 = c.A3 + c.A0;
            } else {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 0xFFFF;
            return;
        }
        c.V0 = c.T0 & 0xFFFF;
    }

    /// <summary>
    /// Sets the u16 at +0x2C of the global record to A0 &amp; 0xFF and clears +0x2E, +0x50 and
    /// +0x52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB6C8(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.A0 = c.A0 & 0xFF;
        mem.WriteU16(c.V0 + 0x2C, (ushort)c.A0);
        mem.WriteU16(c.V0 + 0x2E, (ushort)0);
        mem.WriteU16(c.V0 + 0x50, (ushort)0);
        mem.WriteU16(c.V0 + 0x52, (ushort)0);
    }

    /// <summary>
    /// Like func_801AB6C8 but writes the byte to +0x2E and leaves +0x2C untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB6E8(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C48);
        c.A0 = c.A0 & 0xFF;
        mem.WriteU16(c.V0 + 0x2E, (ushort)c.A0);
        mem.WriteU16(c.V0 + 0x50, (ushort)0);
        mem.WriteU16(c.V0 + 0x52, (ushort)0);
    }

    /// <summary>
    /// First, a nonzero A1 &amp; 0xFFFF is passed in A0 to BO2_PlaySfxPositional, which is why the
    /// first argument is parked in S0. If A0 &amp; 0xFFFF is 0xFF, the global record goes to
    /// 0x801AAA88, the routine BO2_AllocEntity calls on a claimed record. Any other value is stored
    /// at +48, while +38 becomes 2, +40 gets the address 0x801ACD1C, and +25, +86, +44 and +46 are
    /// cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_EntityExplosionSpawn(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A1 & 0xFFFF;
        if (c.A0 == 0) {
            mem.WriteU32(c.SP + 20, c.RA);
        } else {
            mem.WriteU32(c.SP + 20, c.RA);
            c.RA = 0x801AB724;
            BO2_PlaySfxPositional(c, m);
        }
        c.V1 = c.S0 & 0xFFFF;
        c.V0 = 0xFF;
        if (c.V1 != c.V0) {
            c.V0 = 0x2;
        } else {
            c.V0 = 0x2;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x801AB744;
            Dispatcher.Call(c, m, 0x801AAA88);
            goto L0;
        }
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32(c.V1 - 0x3C48);
        mem.WriteU8(c.V1 + 25, (byte)0);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        mem.WriteU16(c.V1 + 38, (ushort)c.V0);
        c.V0 = 0x801B0000;
        c.V0 = c.V0 - 13028;
        mem.WriteU32(c.V1 + 40, c.V0);
        mem.WriteU16(c.V1 + 48, (ushort)c.S0);
        mem.WriteU16(c.V1 + 86, (ushort)0);
        mem.WriteU16(c.A0 + 44, (ushort)0);
        mem.WriteU16(c.A0 + 46, (ushort)0);
        L0:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Copies a five-halfword descriptor at A0 into the global record. The first three halfwords go
    /// to +0x54, +0x56 and +0x5A, the fourth to +0x16, and the fifth, an index, to +0x3A. That
    /// index selects a 40-byte row of the table whose base is the word at 0x8003C808. The row's
    /// fields go to +0x3E, +0x40, +0x42 and +0x3C, its bytes +34 and +35 to +70 and +71, and its
    /// word +36 to +52.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_InitializeEntity(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32(c.A1 - 0x3C48);
        c.V0 = mem.ReadU16(c.A0);
        c.A0 = c.A0 + 2;
        mem.WriteU16(c.A1 + 0x54, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0);
        c.A0 = c.A0 + 2;
        mem.WriteU16(c.A1 + 0x56, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0);
        c.A0 = c.A0 + 2;
        mem.WriteU16(c.A1 + 0x5A, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0);
        mem.WriteU16(c.A1 + 0x16, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.A0 + 2);
        // V1 * 4 + V1, shifted left by 3 below, is the index times 40; index 3 gives row offset
        // 120.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.A1 + 0x3A, (ushort)c.V1);
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 0x37F8);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.V0 + 4);
        mem.WriteU16(c.A1 + 0x3E, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.V0 + 6);
        mem.WriteU16(c.A1 + 0x40, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.V0 + 8);
        mem.WriteU16(c.A1 + 0x42, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.V0 + 12);
        mem.WriteU16(c.A1 + 0x3C, (ushort)c.V1);
        c.V1 = mem.ReadU8(c.V0 + 34);
        mem.WriteU8(c.A1 + 70, (byte)c.V1);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.V1 = mem.ReadU8(c.V0 + 35);
        mem.WriteU8(c.A0 + 71, (byte)c.V1);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 0x3C48);
        c.V0 = mem.ReadU32(c.V0 + 36);
        mem.WriteU32(c.A0 + 52, c.V0);
        // +44 is read before the clears and written back incremented. +36 is set only when it is
        // zero, to the u16 at 0x80097408 minus 12, truncated to 16 bits.
        c.V0 = mem.ReadU16(c.A0 + 44);
        c.V1 = mem.ReadU16(c.A0 + 36);
        mem.WriteU16(c.A0 + 16, (ushort)0);
        mem.WriteU16(c.A0 + 18, (ushort)0);
        mem.WriteU16(c.A0 + 46, (ushort)0);
        c.V0 = c.V0 + 1;
        if (c.V1 != 0) {
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
        } else {
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7408);
            c.V0 = c.V0 - 12;
            mem.WriteU16(c.A0 + 36, (ushort)c.V0);
        }
    }

    /// <summary>
    /// Sets the u16 at A0 + 44 to 1 only when it is zero; a nonzero value is left as it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB894(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.V0 = mem.ReadU16(c.A0 + 44);
        if (c.V0 == 0) {
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
        }
    }

    /// <summary>
    /// Probes a chain of points that starts at the global record's (+2, +6) position. A0 points to
    /// A1 pairs of u16 offsets, each relative to the previous probe. The x offset is added when the
    /// word at +8 is negative and subtracted otherwise. Each point goes, sign-extended, to the
    /// function whose address is the word at 0x8003C7BC, with A2 pointing to a result word in this
    /// frame and A3 = 0. Returns 2 when a result word stops the scan, else 0 after all pairs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_UnkCollisionFunc(CpuContext c, IMemory m) {
        var mem = (PSMemory) m;
        c.V0 = c.A1;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32(c.A1 - 0x3C48);
        // The 88-byte frame holds S0–S5 and RA at +56 to +80, and SP+16 is the result slot filled
        // by the probe function.
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 80, c.RA);
        mem.WriteU32(c.SP + 76, c.S5);
        mem.WriteU32(c.SP + 72, c.S4);
        mem.WriteU32(c.SP + 68, c.S3);
        mem.WriteU32(c.SP + 64, c.S2);
        mem.WriteU32(c.SP + 60, c.S1);
        mem.WriteU32(c.SP + 56, c.S0);
        c.S4 = mem.ReadU32(c.A1 + 8);
        // A zero word at +8 skips all probing.
        if (c.S4 == 0) {
            c.S0 = c.A0;
        } else {
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S1 = mem.ReadU16(c.A1 + 2);
            c.S3 = mem.ReadU16(c.A1 + 6);
            // A count of zero or less, after sign extension, ends with 0 before any probe.
            if ((int)c.V0 <= 0) {
                c.S2 = 0;
            } else {
                c.S2 = 0;
                c.S5 = c.V0;
                do {
                    Interrupts.Poll(c, m);
                    if ((int)c.S4 < 0) {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 + c.V0;
                    } else {
                        c.V0 = mem.ReadU16(c.S0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 - c.V0;
                    }
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    // The y offset is always added. x and y accumulate in 32 bits, but only their
                    // sign-extended low 16 bits reach the callee.
                    c.A1 = mem.ReadU16(c.S0);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844);
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801AB96C;
                    Dispatcher.Call(c, m, c.V0);
                    // Bit 0x2 of the result word ends the scan with 2, except that when bit 0x8000
                    // is also set on pair 0 the scan continues. Example: flags 0x8002 on pair 0
                    // continue, 0x8002 on pair 1 returns 2, and 0x0002 on pair 0 returns 2.
                    c.V1 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 0x2;
                    if (c.V0 == 0) {
                        c.S0 = c.S0 + 2;
                    } else {
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V1 & 0x8000;
                        if (c.V0 == 0) {
                            c.V0 = c.S2 << 16;
                        } else {
                            c.V0 = c.S2 << 16;
                            if (c.V0 == 0) {
                                c.V0 = c.S2 + 1;
                                goto L0;
                            }
                            c.V0 = c.S2 + 1;
                        }
                        c.V0 = 0x2;
                        goto L1;
                    }
                    c.V0 = c.S2 + 1;
                    L0:
                    c.S2 = c.V0;
                    // The counter is sign-extended from 16 bits and compared as a signed value
                    // against the count.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < (int)c.S5) ? 1u : 0u;
                } while (c.V0 != 0);
            }
            c.V0 = 0;
        }
        L1:
        c.RA = mem.ReadU32(c.SP + 80);
        c.S5 = mem.ReadU32(c.SP + 76);
        c.S4 = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }
}
