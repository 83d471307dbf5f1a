/*
 * Moves three 16-bit values in a shared block toward targets read from 8-byte records, spreading
 * each move evenly over several calls. A separate routine steps a single value toward a target by
 * a fixed amount. The block is found through a pointer stored at 0x80080000 - 15764. Its halfwords
 * at +156..+160 hold the current values, +164..+168 the per-call steps, +80 a record index and +82
 * a countdown. func_801D3650 drives the list: when the countdown is zero it loads the next record,
 * has func_801D3458 compute the steps and sets the countdown, then func_801D3610 adds one step per
 * call.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_te3 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D3458(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.A1 = 0x8008_0000u; // lui
        // A1 becomes the shared block pointer; A0 is the record, with target halfwords at +0, +2
        // and +4 and a signed count at +6.
        c.A1 = a.ReadU32(c.A1 - 15764u);
        c.V0 = a.ReadU16(c.A0);
        c.V1 = a.ReadU16(c.A1 + 156u);
        c.V0 = c.V0 - c.V1;
        a.WriteU16(c.A1 + 164u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 2u);
        c.V1 = a.ReadU16(c.A1 + 158u);
        c.T0 = (uint)(int)(short)a.ReadU16(c.A1 + 164u);
        c.V0 = c.V0 - c.V1;
        // Each raw difference is reduced modulo 4096 by adding 8192 and taking the truncated
        // remainder by 4096; the 12287 path adds 4095 so the shift rounds toward zero for a
        // negative sum. The remainder then has 4096 subtracted when it exceeds 2048. For
        // differences of -8192 or more this gives -2047..2048. Example: 3000 becomes 11192,
        // remainder 3000, stored as -1096; -3000 becomes 5192, remainder 1096, kept.
        c.A2 = c.T0 + 8192u;
        a.WriteU16(c.A1 + 166u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 4u);
        c.V1 = a.ReadU16(c.A1 + 160u);
        c.A3 = c.A2;
        c.V0 = c.V0 - c.V1;
        if ((int)c.A2 >= 0) {
            a.WriteU16(c.A1 + 168u, (ushort)c.V0);
            goto L_801D350C;
        }
        a.WriteU16(c.A1 + 168u, (ushort)c.V0);
        c.A3 = c.T0 + 12287u;
        L_801D350C:
        c.V0 = (uint)((int)c.A3 >> 12);
        c.V0 = c.V0 << 12;
        c.V1 = c.A2 - c.V0;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
        if (c.V0 == 0) {
            goto L_801D3570;
        }
        a.WriteU16(c.A1 + 164u, (ushort)c.V1);
        goto L_801D3590;
        L_801D3570:
        a.WriteU16(c.A1 + 164u, (ushort)c.V1);
        c.V0 = c.V1 - 4096u;
        a.WriteU16(c.A1 + 164u, (ushort)c.V0);
        L_801D3590:
        c.A2 = (uint)(int)(short)a.ReadU16(c.A1 + 166u);
        c.V1 = c.A2 + 8192u;
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
            goto L_801D35B8;
        }
        c.V0 = c.V1;
        c.V0 = c.A2 + 12287u;
        L_801D35B8:
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 << 12;
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
        if (c.V0 == 0) {
            goto L_801D35E8;
        }
        a.WriteU16(c.A1 + 166u, (ushort)c.V1);
        goto L_801D3608;
        L_801D35E8:
        a.WriteU16(c.A1 + 166u, (ushort)c.V1);
        c.V0 = c.V1 - 4096u;
        a.WriteU16(c.A1 + 166u, (ushort)c.V0);
        L_801D3608:
        c.A2 = (uint)(int)(short)a.ReadU16(c.A1 + 168u);
        c.V1 = c.A2 + 8192u;
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
            goto L_801D3630;
        }
        c.V0 = c.V1;
        c.V0 = c.A2 + 12287u;
        L_801D3630:
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 << 12;
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
        if (c.V0 == 0) {
            goto L_801D3660;
        }
        a.WriteU16(c.A1 + 168u, (ushort)c.V1);
        goto L_801D3680;
        L_801D3660:
        a.WriteU16(c.A1 + 168u, (ushort)c.V1);
        c.V0 = c.V1 - 4096u;
        a.WriteU16(c.A1 + 168u, (ushort)c.V0);
        L_801D3680:
        c.V0 = (uint)(int)(short)a.ReadU16(c.A1 + 164u);
        c.V1 = (uint)(int)(short)a.ReadU16(c.A0 + 6u);
        if (c.V1 != 0) {
        if (c.V0 == 0x8000_0000 && c.V1 == 0xFFFF_FFFF) {
            c.LO = c.V0;
            c.HI = 0;
        } else {
            c.LO = (uint)((int)c.V0 / (int)c.V1);
            c.HI = (uint)((int)c.V0 % (int)c.V1);
        }
        }
        if (c.V1 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xFFFF_FFFF;
        if (c.V1 != c.At) {
            c.At = 0x8000_0000;
            goto L_801D36F0;
        }
        c.At = 0x8000_0000;
        if (c.V0 != c.At) {
            goto L_801D36F0;
        }
        Bios.Break(c, m);
        L_801D36F0:
        c.V0 = c.LO;
        a.WriteU16(c.A1 + 164u, (ushort)c.V0);
        c.V0 = (uint)(int)(short)a.ReadU16(c.A1 + 166u);
        c.V1 = (uint)(int)(short)a.ReadU16(c.A0 + 6u);
        if (c.V1 != 0) {
        if (c.V0 == 0x8000_0000 && c.V1 == 0xFFFF_FFFF) {
            c.LO = c.V0;
            c.HI = 0;
        } else {
            c.LO = (uint)((int)c.V0 / (int)c.V1);
            c.HI = (uint)((int)c.V0 % (int)c.V1);
        }
        }
        if (c.V1 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xFFFF_FFFF;
        if (c.V1 != c.At) {
            c.At = 0x8000_0000;
            goto L_801D3748;
        }
        c.At = 0x8000_0000;
        if (c.V0 != c.At) {
            goto L_801D3748;
        }
        Bios.Break(c, m);
        L_801D3748:
        c.V0 = c.LO;
        a.WriteU16(c.A1 + 166u, (ushort)c.V0);
        c.V0 = (uint)(int)(short)a.ReadU16(c.A1 + 168u);
        c.V1 = (uint)(int)(short)a.ReadU16(c.A0 + 6u);
        if (c.V1 != 0) {
        if (c.V0 == 0x8000_0000 && c.V1 == 0xFFFF_FFFF) {
            c.LO = c.V0;
            c.HI = 0;
        } else {
            c.LO = (uint)((int)c.V0 / (int)c.V1);
            c.HI = (uint)((int)c.V0 % (int)c.V1);
        }
        }
        if (c.V1 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xFFFF_FFFF;
        if (c.V1 != c.At) {
            c.At = 0x8000_0000;
            goto L_801D37A0;
        }
        c.At = 0x8000_0000;
        if (c.V0 != c.At) {
            goto L_801D37A0;
        }
        Bios.Break(c, m);
        L_801D37A0:
        c.V0 = c.LO;
        a.WriteU16(c.A1 + 168u, (ushort)c.V0);
    }

    /// <summary>
    /// Adds the step halfwords at +164..+168 to the current values at +156..+160, each wrapping in
    /// 16 bits, so the steps must already have been written by func_801D3458.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D3610(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V1 = 0x8008_0000u; // lui
        c.V1 = a.ReadU32(c.V1 - 15764u);
        c.V0 = a.ReadU16(c.V1 + 156u);
        c.A0 = a.ReadU16(c.V1 + 164u);
        c.A1 = a.ReadU16(c.V1 + 166u);
        c.A2 = a.ReadU16(c.V1 + 168u);
        c.V0 = c.V0 + c.A0;
        a.WriteU16(c.V1 + 156u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1 + 158u);
        c.A0 = a.ReadU16(c.V1 + 160u);
        c.V0 = c.V0 + c.A1;
        c.A0 = c.A0 + c.A2;
        a.WriteU16(c.V1 + 158u, (ushort)c.V0);
        a.WriteU16(c.V1 + 160u, (ushort)c.A0);
    }

    /// <summary>
    /// Advances the record list by one call and returns 1 in V0 after applying a step. It returns 0
    /// when a record is due to load but its count at +6 is zero; that record ends the list and
    /// nothing is changed. Records are 8 bytes, so index 2 selects A0 + 16.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D3650(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = 0x8008_0000u; // lui
        c.V0 = a.ReadU32(c.V0 - 15764u);
        c.SP = c.SP - 24u;
        // RA and S0 are saved because S0 holds the record pointer across the call to
        // func_801D3458.
        a.WriteU32(c.SP + 20u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V1 = a.ReadU16(c.V0 + 80u);
        c.V0 = (uint)(int)(short)a.ReadU16(c.V0 + 82u);
        c.V1 = c.V1 << 3;
        // A nonzero countdown at +82 means the current record is still running, so loading is
        // skipped.
        if (c.V0 != 0) {
            c.S0 = c.A0 + c.V1;
            goto L_801D36C8;
        }
        c.S0 = c.A0 + c.V1;
        c.V0 = (uint)(int)(short)a.ReadU16(c.S0 + 6u);
        if (c.V0 == 0) {
            c.V0 = 0;
            goto L_801D36F8;
        }
        c.V0 = 0;
        c.A0 = c.S0;
        c.RA = 0x801D3690;
        func_801D3458(c, m);
        c.V1 = 0x8008_0000u; // lui
        c.V1 = a.ReadU32(c.V1 - 15764u);
        c.V0 = a.ReadU16(c.S0 + 6u);
        // The countdown starts at the record's count, so a count of 4 applies four steps before
        // the index moves on.
        a.WriteU16(c.V1 + 82u, (ushort)c.V0);
        L_801D36C8:
        c.V1 = 0x8008_0000u; // lui
        c.V1 = a.ReadU32(c.V1 - 15764u);
        c.V0 = a.ReadU16(c.V1 + 82u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.V1 + 82u, (ushort)c.V0);
        // Only the low 16 bits are tested, matching the halfword store. When they reach zero the
        // index at +80 advances, so the next call loads the following record.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto L_801D36F4;
        }
        c.V0 = a.ReadU16(c.V1 + 80u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.V1 + 80u, (ushort)c.V0);
        L_801D36F4:
        c.RA = 0x801D36E4;
        // A step is applied on every call that does not end the list, including the call that
        // loads a record.
        func_801D3610(c, m);
        c.V0 = 1;
        L_801D36F8:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Moves the signed halfword at A0 one step of A2 toward the target A1, returning 1 in V0 on
    /// arrival and 0 otherwise. If the distance is below the step, the target is written and 1 is
    /// returned. Otherwise the value drops by the step when above the target, or rises by it when
    /// below. Example: 10 toward 30 by 8 gives 18, then 26, then 30 with a return of 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D36FC(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP = c.SP - 16u;
        c.A3 = (uint)(int)(short)a.ReadU16(c.A0);
        c.T1 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.A3 - c.A1;
        // Absolute distance: a negative difference is negated before comparing with the step.
        if ((int)c.V1 >= 0) {
            goto L_801D3730;
        }
        c.V1 = 0 - c.V1;
        L_801D3730:
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0) {
            goto L_801D373C;
        }
        c.T0 = c.A3;
        a.WriteU16(c.A0, (ushort)c.T1);
        c.V0 = 1;
        goto L_801D37C0;
        L_801D373C:
        c.T0 = c.A3;
        c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
        if (c.V0 == 0) {
            goto L_801D3758;
        }
        c.V0 = c.T0 - c.A2;
        a.WriteU16(c.A0, (ushort)c.V0);
        L_801D3758:
        c.V0 = (uint)(int)(short)a.ReadU16(c.A0);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0) {
            goto L_801D3774;
        }
        c.V0 = c.A2 + c.V1;
        a.WriteU16(c.A0, (ushort)c.V0);
        L_801D3774:
        c.V0 = 0;
        L_801D37C0:
        c.SP = c.SP + 16u;
    }
}
}
