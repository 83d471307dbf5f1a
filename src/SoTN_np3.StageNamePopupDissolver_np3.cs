/*
 * Steps a three-phase state machine kept in the byte at A0+43. Phase 0 moves the counter byte at
 * A0+19 toward zero. When the counter lands on 0, phase 0 switches to phase 1 or 2 and writes 80
 * into three bytes of two records 24 bytes apart. Phases 1 and 2 move the halfwords at +8 and +20
 * by a growing step, then call PrimDecreaseBrightness_np3. Any other phase value returns without
 * changes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_np3
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StageNamePopupDissolver_np3(CpuContext c, IMemory m) {
        var p = (PSMemory)m;
        c.SP = (c.SP - 24);
        p.WriteU32((c.SP + 16), c.RA);
        c.V1 = (uint)(p.ReadU8((c.A0 + 43)));
        c.V0 = 1;
        if (c.V1 == c.V0) {
            goto L_null55B14;
        }
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto L_null55E4C;
            }
        }
        else {
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto L_null55E4C;
            }
            goto L_null55BB4;
        }
        // The counter is read unsigned. Values 128..255 count up and wrap to 0, which selects
        // phase 2; values 1..127 count down to 0, which selects phase 1. A counter already at 0 is
        // decremented to 255.
        c.V0 = (uint)(p.ReadU8((c.A0 + 19)));
        c.V0 = ((int)c.V0 < 128) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = (uint)(p.ReadU8((c.A0 + 19)));
            c.V0 = (c.V0 + 1);
            p.WriteU8((c.A0 + 19), (byte)(c.V0));
            c.V0 = (c.V0 & 255);
            if (c.V0 != 0) {
                c.V0 = 2;
            }
            else {
                c.V0 = 2;
                p.WriteU8((c.A0 + 43), (byte)(c.V0));
            }
        }
        else {
            c.V0 = (uint)(p.ReadU8((c.A0 + 19)));
            c.V0 = (c.V0 - 1);
            p.WriteU8((c.A0 + 19), (byte)(c.V0));
            c.V0 = (c.V0 & 255);
            if (c.V0 != 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                p.WriteU8((c.A0 + 43), (byte)(c.V0));
            }
        }
        // Only the call that just switched phase writes the records; otherwise phase 0 returns
        // here.
        c.V1 = (uint)(p.ReadU8((c.A0 + 43)));
        if (c.V1 == 0) {
            c.V0 = 1;
            goto L_null55E4C;
        }
        c.V0 = 1;
        // Phase 1 starts the records at A0+16, phase 2 at A0+4.
        if (c.V1 != c.V0) {
            c.A1 = (c.A0 + 4);
        }
        else {
            c.A1 = (c.A0 + 4);
            c.A1 = (c.A0 + 16);
        }
        c.A3 = 80;
        c.A2 = 1;
        // Two records 24 bytes apart each get 80 in bytes +0..+2 (the inner loop writes +2, +1,
        // +0). The byte at +31 is then cleared, so the next phase's step starts from 0.
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = 2;
            c.V0 = (c.A1 + 2);
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                p.WriteU8((c.V0), (byte)(c.A3));
                c.V1 = (c.V1 - 1);
                if (((int)c.V1 < 0)) {
                    break;
                }
                c.V0 = (c.V0 - 1);
            } while (true);
            c.V0 = (c.V0 - 1);
            c.A2 = (c.A2 - 1);
            if (((int)c.A2 < 0)) {
                break;
            }
            c.A1 = (c.A1 + 24);
        } while (true);
        c.A1 = (c.A1 + 24);
        p.WriteU8((c.A0 + 31), (byte)(0));
        goto L_null55E4C;
    // Phase 1: the byte at +31 rises by one per call and stops at 20.
    L_null55B14:
        c.V0 = (uint)(p.ReadU8((c.A0 + 31)));
        c.V0 = ((int)c.V0 < 20) ? 1u : 0;
        if (c.V0 == 0) {
            c.V1 = 3435921408;
            goto L_null55B64;
        }
        c.V1 = 3435921408;
        c.V0 = (uint)(p.ReadU8((c.A0 + 31)));
        c.V0 = (c.V0 + 1);
        p.WriteU8((c.A0 + 31), (byte)(c.V0));
    L_null55B64:
        c.V0 = (uint)(p.ReadU8((c.A0 + 31)));
        // The high word of the product, shifted right by 2, equals the counter divided by 5. The
        // step is 0 for 1..4, 1 for 5..9, and reaches 4 at 20 (for example, 20 gives 16 >> 2 = 4).
        c.V1 = (c.V1 | 52429);
        {
            long _m = (long)(c.V0) * (long)(c.V1);
            c.LO = (uint)_m;
            c.HI = (uint)(_m >> 32);
        }
        c.A1 = 4;
        c.V0 = c.HI;
        c.V1 = (c.V0 >> 2);
        c.V0 = (uint)(p.ReadU16((c.A0 + 8)));
        c.V1 = (c.V1 & 255);
        c.V0 = (c.V1 + c.V0);
        // The new +8 value is copied to +32. After +20 moves by the same step, +8 is also copied
        // to +44.
        p.WriteU16((c.A0 + 8), (ushort)(c.V0));
        p.WriteU16((c.A0 + 32), (ushort)(c.V0));
        c.V0 = (uint)(p.ReadU16((c.A0 + 20)));
        c.A2 = (uint)(p.ReadU16((c.A0 + 8)));
        c.V1 = (c.V1 + c.V0);
        p.WriteU16((c.A0 + 20), (ushort)(c.V1));
        p.WriteU16((c.A0 + 44), (ushort)(c.A2));
        goto L_null55E44;
    // Phase 2 mirrors phase 1 but subtracts the step from +8 and +20.
    L_null55BB4:
        c.V0 = (uint)(p.ReadU8((c.A0 + 31)));
        c.V0 = ((int)c.V0 < 20) ? 1u : 0;
        if (c.V0 == 0) {
            c.V1 = 3435921408;
            goto L_null55C04;
        }
        c.V1 = 3435921408;
        c.V0 = (uint)(p.ReadU8((c.A0 + 31)));
        c.V0 = (c.V0 + 1);
        p.WriteU8((c.A0 + 31), (byte)(c.V0));
    L_null55C04:
        c.V0 = (uint)(p.ReadU8((c.A0 + 31)));
        c.V1 = (c.V1 | 52429);
        {
            long _m = (long)(c.V0) * (long)(c.V1);
            c.LO = (uint)_m;
            c.HI = (uint)(_m >> 32);
        }
        c.A1 = 4;
        c.V0 = c.HI;
        c.V1 = (c.V0 >> 2);
        c.V0 = (uint)(p.ReadU16((c.A0 + 8)));
        c.A2 = (c.V1 & 255);
        c.V0 = (c.V0 - c.A2);
        p.WriteU16((c.A0 + 8), (ushort)(c.V0));
        p.WriteU16((c.A0 + 32), (ushort)(c.V0));
        c.V0 = (uint)(p.ReadU16((c.A0 + 20)));
        c.V1 = (uint)(p.ReadU16((c.A0 + 8)));
        c.V0 = (c.V0 - c.A2);
        p.WriteU16((c.A0 + 20), (ushort)(c.V0));
        p.WriteU16((c.A0 + 44), (ushort)(c.V1));
    L_null55E44:
        c.RA = 2149328976;
        // Both moving phases end here, with A0 unchanged and A1 = 4.
        PrimDecreaseBrightness_np3(c, m);
    L_null55E4C:
        c.RA = (uint)(p.ReadU32((c.SP + 16)));
        c.SP = (c.SP + 24);
        return;
    }

}
