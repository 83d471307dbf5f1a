/*
 * Calls TE3_FallEntity, then adds the +8 and +C words of a record, reached through a pointer at a
 * fixed address, to its +0 and +4 words. When +C is not negative, it probes at the record's +2 and
 * +6 halfwords shifted by two halfwords that A0 points at. If bit 0 of the result is set, the
 * SP+0x28 buffer halfword is added to +6 and +C becomes half its negation. V0 is 1 only in that
 * case and only when the new +C is above -65536; otherwise it is 0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_UnkCollisionFunc5(CpuContext c, IMemory m) {
        PSMemory __p = (PSMemory)m;
        c.SP -= 0x40;
        __p.WriteU32(c.SP + 0x38, c.S0);
        __p.WriteU32(c.SP + 0x3C, c.RA);
        // S0 keeps A0, the pointer to the two offset halfwords, across TE3_FallEntity.
        c.S0 = c.A0;
        c.RA = 2149326308u;
        TE3_FallEntity(c, m);
        c.A1 = 2147942400u;
        c.A1 = __p.ReadU32(c.A1 - 15764u);
        c.V0 = __p.ReadU32(c.A1 + 0x0);
        c.V1 = __p.ReadU32(c.A1 + 0x8);
        c.V0 = c.V0 + c.V1;
        __p.WriteU32(c.A1 + 0x0, c.V0);
        c.V0 = __p.ReadU32(c.A1 + 0x4);
        c.V1 = __p.ReadU32(c.A1 + 0xC);
        c.A0 = __p.ReadU32(c.A1 + 0xC);
        c.V0 = c.V0 + c.V1;
        // A negative +C skips the probe and returns 0.
        if ((int)c.A0 < 0) {
            __p.WriteU32(c.A1 + 0x4, c.V0);
        } else {
            __p.WriteU32(c.A1 + 0x4, c.V0);
            c.A2 = c.SP + 0x10;
            c.A3 = 0u;
            c.A0 = __p.ReadU16(c.A1 + 0x2);
            c.A1 = __p.ReadU16(c.A1 + 0x6);
            c.V0 = __p.ReadU16(c.S0 + 0x0);
            c.V1 = __p.ReadU16(c.S0 + 0x2);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            // Both sums are truncated to 16 bits and sign-extended before they are passed in A0
            // and A1.
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 2147745792u;
            c.V0 = __p.ReadU32(c.V0 - 14664u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149326428u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = __p.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = 0u;
                goto L_801C1E48;
            }
            c.V0 = 0u;
            c.A0 = 2147942400u;
            c.A0 = __p.ReadU32(c.A0 - 15764u);
            c.A1 = __p.ReadU16(c.SP + 0x28);
            c.V0 = __p.ReadU16(c.A0 + 0x6);
            c.V1 = __p.ReadU32(c.A0 + 0xC);
            c.V0 = c.V0 + c.A1;
            c.V1 = 0u - c.V1;
            __p.WriteU16(c.A0 + 0x6, (ushort)(int)(short)(c.V0));
            // Adding the sign bit before the arithmetic shift halves toward zero, so -98304
            // becomes -49152 and -7 becomes -3.
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = 4294901760u;
            // A +C of 98304 ends at -49152, which is above -65536, so the call returns 1; a +C of
            // 196608 ends at -98304 and returns 0.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u) {
                __p.WriteU32(c.A0 + 0xC, c.V1);
            } else {
                __p.WriteU32(c.A0 + 0xC, c.V1);
                c.V0 = 1u;
                goto L_801C1E48;
            }
        }
        c.V0 = 0u;
        L_801C1E48:
        c.RA = __p.ReadU32(c.SP + 0x3C);
        c.S0 = __p.ReadU32(c.SP + 0x38);
        c.SP += 0x40;
    }

}
