/*
 * Three routines that work on a record addressed by A0 through PSMemory, saving S0, S1 and RA on
 * the emulated stack and restoring them before returning. func_801D3FB0 runs its setup while the
 * u16 at +44 is zero. It then copies words and a field from the record 188*(n+1) bytes below it,
 * where n is the u16 at +48, or destroys itself once that record's u16 at +38 is not 64.
 * func_801D4108 also sets up once, then advances the record on each call and may spawn a child
 * from it on a global counter. func_801D42D4 steps a signed 16-bit value toward a target.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
public static partial class SoTN_te1 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D3FB0(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)(m);
    c.SP -= 24;
    a.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 20, c.RA);
    // A zero at +44 selects the one-time setup, and whether the u16 at +48 is zero chooses which
    // table address is passed in A0 to TE1_InitializeEntity.
    c.V0 = a.ReadU16(c.S0 + 44);
    if (c.V0 == 0) {
        c.V0 = a.ReadU16(c.S0 + 48);
        if (c.V0 != 0) {
            c.A0 = 2149056512U;
            c.A0 += 3032;
            c.RA = 2149400560U;
            TE1_InitializeEntity(c, m);
            goto L_801D4020;
        } else {
        }
        c.A0 = 2149056512U;
        c.A0 += 3020;
        c.RA = 2149400584U;
        TE1_InitializeEntity(c, m);
        // Only records with index zero store the address 188 bytes below themselves at +92 and
        // +96.
        c.V0 = c.S0 - 188;
        a.WriteU32(c.S0 + 92, c.V0);
        a.WriteU32(c.S0 + 96, c.V0);
    }
    L_801D4020:
    c.V1 = a.ReadU16(c.S0 + 48);
    // These shifts compute 188*n as ((3n<<4)-n)<<2. For n=2, A0 is S0-376, so A0-150 reaches
    // offset +38 of the record 188*(n+1) bytes below S0, and A0-188 reaches its offset +0.
    c.V0 = c.V1 << 1;
    c.V0 += c.V1;
    c.V0 <<= 4;
    c.V0 -= c.V1;
    c.V0 <<= 2;
    c.A0 = c.S0 - c.V0;
    c.V1 = a.ReadU16(c.A0 - 150);
    c.V0 = 64;
    // When that record's +38 is not 64, this record is destroyed and none of the copying below
    // runs.
    if (c.V1 != c.V0) {
        c.A0 = c.S0;
        c.RA = 2149400652U;
        TE1_DestroyEntity(c, m);
        goto L_801D4100;
    } else {
    }
    c.V0 = a.ReadU16(c.A0 - 168);
    // The signed halfword at +86 of the record below indexes a byte table, and the table used
    // depends on whether n is zero.
    c.A1 = (uint)(short)a.ReadU16(c.A0 - 102);
    c.V1 = a.ReadU16(c.S0 + 48);
    a.WriteU16(c.S0 + 20, (ushort)(c.V0));
    c.V0 = a.ReadU32(c.A0 - 188);
    a.WriteU32(c.S0 + 0, c.V0);
    c.V0 = a.ReadU32(c.A0 - 184);
    if (c.V1 == 0) {
        a.WriteU32(c.S0 + 4, c.V0);
        goto L_801D40A8;
    } else {
    }
    a.WriteU32(c.S0 + 4, c.V0);
    c.At = 2149056512U;
    c.At += c.A1;
    c.V0 = a.ReadU8(c.At + 10472);
    c.V1 = 2149056512U;
    c.V1 += 10452;
    // The byte read from the first table, times 4, selects a 4-byte entry in a second table.
    c.V0 <<= 2;
    goto L_801D4088;
    L_801D40A8:
    c.At = 2149056512U;
    c.At += c.A1;
    c.V0 = a.ReadU8(c.At + 10432);
    c.V1 = 2149056512U;
    c.V1 += 10396;
    c.V0 <<= 2;
    L_801D4088:
    c.V1 += c.V0;
    c.V0 = a.ReadU8(c.V1 + 0);
    c.V1 += 1;
    // Shifting left and then arithmetic-right by 24 sign-extends the byte, so 0xFF is stored as -1
    // (0xFFFF).
    c.V0 <<= 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    a.WriteU16(c.S0 + 16, (ushort)(c.V0));
    c.V0 = a.ReadU8(c.V1 + 0);
    c.V1 += 1;
    c.V0 <<= 24;
    c.V0 = (uint)((int)c.V0 >> 24);
    a.WriteU16(c.S0 + 18, (ushort)(c.V0));
    c.V0 = a.ReadU8(c.V1 + 0);
    a.WriteU8(c.S0 + 70, (byte)(c.V0));
    c.V0 = a.ReadU8(c.V1 + 1);
    a.WriteU8(c.S0 + 71, (byte)(c.V0));
    L_801D4100:
    c.RA = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP += 24;
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D4108(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)(m);
    c.SP -= 32;
    a.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP + 24, c.RA);
    a.WriteU32(c.SP + 20, c.S1);
    c.V0 = a.ReadU16(c.S0 + 44);
    if (c.V0 == 0) {
        // During setup, A1 points at the 12-byte row n of a table, since (3n)<<2 = 12n. The row's
        // first word is added to +8, or subtracted when the u16 at +20 is nonzero, and its second
        // word is added to +12.
        c.A0 = 2149056512U;
        c.A0 += 3008;
        c.RA = 2149400892U;
        TE1_InitializeEntity(c, m);
        c.A1 = 2149056512U;
        c.A1 += 10504;
        c.V1 = a.ReadU16(c.S0 + 48);
        c.A0 = a.ReadU16(c.S0 + 48);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.A1 = c.V0 + c.A1;
        c.V0 = a.ReadU16(c.S0 + 48);
        c.V1 = a.ReadU16(c.S0 + 36);
        // The u16 at +86 gets n+18 and the u16 at +36 grows by n. 1073741824 is bit 30, which is
        // ORed into the word at +52.
        c.V0 += 18;
        a.WriteU16(c.S0 + 86, (ushort)(c.V0));
        c.V0 = a.ReadU32(c.S0 + 52);
        c.V1 += c.A0;
        a.WriteU16(c.S0 + 36, (ushort)(c.V1));
        c.V1 = 1073741824U;
        c.V0 |= c.V1;
        a.WriteU32(c.S0 + 52, c.V0);
        c.V0 = a.ReadU8(c.S0 + 25);
        c.V1 = a.ReadU16(c.S0 + 20);
        c.V0 |= 4;
        if (c.V1 == 0) {
            a.WriteU8(c.S0 + 25, (byte)(c.V0));
            goto L_801D4190;
        } else {
        }
        a.WriteU8(c.S0 + 25, (byte)(c.V0));
        c.V0 = a.ReadU32(c.S0 + 8);
        c.V1 = a.ReadU32(c.A1 + 0);
        c.V0 -= c.V1;
        goto L_801D4180;
        L_801D4190:
        c.V0 = a.ReadU32(c.S0 + 8);
        c.V1 = a.ReadU32(c.A1 + 0);
        c.V0 += c.V1;
        L_801D4180:
        a.WriteU32(c.S0 + 8, c.V0);
        c.V0 = a.ReadU32(c.S0 + 12);
        c.V1 = a.ReadU32(c.A1 + 4);
        c.V0 += c.V1;
        a.WriteU32(c.S0 + 12, c.V0);
    }
    // Every call adds 4096 to +12 and adds the halfword at offset 8 of row n to +30.
    c.RA = 2149401048U;
    func_801C3A98(c, m);
    c.V0 = a.ReadU32(c.S0 + 12);
    c.V1 = a.ReadU16(c.S0 + 48);
    c.V0 += 4096;
    a.WriteU32(c.S0 + 12, c.V0);
    c.V0 = c.V1 << 1;
    c.V0 += c.V1;
    c.V0 <<= 2;
    c.V1 = a.ReadU16(c.S0 + 30);
    c.At = 2149056512U;
    c.At += c.V0;
    c.A0 = a.ReadU16(c.At + 10512);
    c.V0 = a.ReadU16(c.S0 + 48);
    c.V1 += c.A0;
    // A spawn needs n divisible by 4 and (counter - n/4) & 7 == 0, where the counter is a global
    // word. For n=4, a child is tried when the counter is 1 modulo 8.
    c.V0 &= 3;
    if (c.V0 != 0) {
        a.WriteU16(c.S0 + 30, (ushort)(c.V1));
        goto L_801D42A8;
    } else {
    }
    a.WriteU16(c.S0 + 30, (ushort)(c.V1));
    c.V1 = a.ReadU16(c.S0 + 48);
    c.V0 = 2147745792U;
    c.V0 = a.ReadU32(c.V0 - 14252);
    c.V1 >>= 2;
    c.V0 -= c.V1;
    c.V0 &= 7;
    if (c.V0 != 0) {
        goto L_801D42A8;
    }
    c.A0 = 2148007936U;
    c.A0 -= 11512;
    c.A1 = c.A0 + 6016;
    c.RA = 2149401160U;
    TE1_AllocEntity(c, m);
    c.S1 = c.V0;
    // When TE1_AllocEntity returns zero, spawning is skipped.
    if (c.S1 == 0) {
        c.A0 = 2;
        goto L_801D42A8;
    } else {
    }
    c.A0 = 2;
    c.A1 = c.S0;
    c.A2 = c.S1;
    c.RA = 2149401184U;
    TE1_CreateEntityFromEntity(c, m);
    c.RA = 2149401192U;
    // The child gets index Random&1 and this record's +36 plus one.
    Random_te1(c, m);
    c.V0 &= 1;
    a.WriteU16(c.S1 + 48, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S0 + 36);
    c.V0 += 1;
    a.WriteU16(c.S1 + 36, (ushort)(c.V0));
    L_801D42A8:
    c.V0 = a.ReadU16(c.S0 + 48);
    if (c.V0 != 0) {
        goto L_801D42DC;
    } else {
    }
    c.V0 = 2147745792U;
    c.V0 = a.ReadU32(c.V0 - 14252);
    c.V0 &= 7;
    if (c.V0 != 0) {
        goto L_801D42DC;
    }
    c.V0 = 2147745792U;
    c.V0 = a.ReadU32(c.V0 - 14632);
    c.A0 = 1616;
    c.RA = 2149401276U;
    Dispatcher.Call(c, m, c.V0);
    L_801D42DC:
    c.RA = a.ReadU32(c.SP + 24);
    c.S1 = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP += 32;
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801D42D4(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)(m);
    // A0 points at a signed halfword, A1 is the target and A2 the step. All comparisons are
    // signed.
    c.V1 = (uint)(short)a.ReadU16(c.A0);
    c.SP -= 16;
    // If |value - target| < step, the target is written and 1 is returned.
    c.V0 = c.V1 - c.A1;
    if ((int)c.V0 < 0) {
        c.V0 = 0u - c.V0;
        goto L_801D42F4;
    } else {
    }
    L_801D42F4:
    c.V0 = ((int)c.V0 < (int)c.A2) ? 1u : 0u;
    if (c.V0 == 0) {
        c.A3 = c.V1;
        goto L_801D431C;
    } else {
    }
    c.A3 = c.V1;
    a.WriteU16(c.A0, (ushort)(c.A1));
    c.V0 = 1;
    goto L_801D4370;
    L_801D431C:
    c.V0 = ((int)c.A1 < (int)c.V1) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.A3 - c.A2;
        goto L_801D4334;
    } else {
    }
    c.V0 = c.A3 - c.A2;
    a.WriteU16(c.A0, (ushort)(c.V0));
    L_801D4334:
    c.V0 = (uint)(short)a.ReadU16(c.A0);
    c.V1 = c.V0;
    c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.V1 + c.A2;
        goto L_801D436C;
    } else {
    }
    c.V0 = c.V1 + c.A2;
    a.WriteU16(c.A0, (ushort)(c.V0));
    L_801D436C:
    c.V0 = 0;
    L_801D4370:
    c.SP += 16;
    return;
}

}

}
