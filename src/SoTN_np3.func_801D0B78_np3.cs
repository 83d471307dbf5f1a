/*
 * Chooses a result code in V0 for the entity whose pointer sits at a fixed global address. The
 * entity's u16 at offset 44 selects a block of horizontal-distance checks using
 * GetDistanceToPlayerX_np3. Within a block, a later matching check overwrites the code an earlier
 * one left in S1. On some paths a nonzero u16 at offset 136 forces 7. If the u16 at offset 20
 * differs from the inverted low bit of GetSideToPlayer_np3, the result becomes 12.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_np3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D0B78_np3(CpuContext c, IMemory m) {
        var r = (PSMemory)m;
        // S0 and S1 are used as working registers and each call overwrites RA, so all three are
        // saved here and restored before return.
        c.SP -= 32;
        r.WriteU32(c.SP + 24, c.RA);
        r.WriteU32(c.SP + 20, c.S1);
        r.WriteU32(c.SP + 16, c.S0);
        c.A0 = 2147942400;
        c.A0 = r.ReadU32(c.A0 + 4294951864);
        c.V1 = r.ReadU16(c.A0 + 44);
        c.V0 = 8;
        // A value of 8 falls through to the checks directly below with S1 starting at 0.
        if (c.V1 == c.V0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            // The signed compare splits the values: below 9 only 6 gets its own block, while 9 and
            // above only 10 and 12 do; every other value goes to the generic block.
            c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 6;
            } else {
                c.V0 = 6;
                if (c.V1 != c.V0) {
                    goto L4;
                }
                goto L3;
            }
            c.V0 = 10;
            if (c.V1 == c.V0) {
                c.V0 = 12;
                goto L1;
            }
            c.V0 = 12;
            if (c.V1 != c.V0) {
                goto L4;
            }
            goto L2;
        }
        // RA is set to the return address before each call, as a real call would set it.
        c.RA = 2149387236;
        GetDistanceToPlayerX_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
        if (c.V0 != 0) {
            c.S1 = 10;
        }
        L0:
        Interrupts.Poll(c, m);
        c.RA = 2149387260;
        GetDistanceToPlayerX_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
        if (c.V0 != 0) {
            goto L5;
        }
        c.S1 = 6;
        goto L5;
        L1:
        c.RA = 2149387288;
        GetDistanceToPlayerX_np3(c, m);
        // Example with value 10 and distance 50: 50 < 88 sets 8, then 50 < 56 sets 7, and the
        // later test 50 < 81 leaves 7 in place.
        c.V0 = (uint)((int)c.V0 < 88 ? 1 : 0);
        if (c.V0 != 0) {
            c.S1 = 8;
        }
        c.RA = 2149387312;
        GetDistanceToPlayerX_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 56 ? 1 : 0);
        if (c.V0 == 0) {
            goto L0;
        }
        c.S1 = 7;
        goto L0;
        L2:
        c.RA = 2149387340;
        GetDistanceToPlayerX_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
        if (c.V0 == 0) {
            goto L6;
        }
        c.S1 = 10;
        goto L6;
        L3:
        c.V0 = r.ReadU16(c.A0 + 136);
        if (c.V0 != 0) {
            c.S1 = 7;
        }
        c.RA = 2149387388;
        GetDistanceToPlayerX_np3(c, m);
        // At distance 30, S1 becomes 10 here, then the next check replaces it with 8.
        c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
        if (c.V0 != 0) {
            c.S1 = 10;
        }
        c.RA = 2149387412;
        GetDistanceToPlayerX_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
        if (c.V0 == 0) {
            goto L6;
        }
        c.S1 = 8;
        goto L6;
        L4:
        c.RA = 2149387440;
        GetDistanceToPlayerX_np3(c, m);
        // A distance of 81 or more gives 6, and below 64 gives 10; between those S1 keeps its
        // earlier value.
        c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
        if (c.V0 == 0) {
            c.S1 = 6;
        }
        c.RA = 2149387464;
        GetDistanceToPlayerX_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
        if (c.V0 != 0) {
            c.S1 = 10;
        }
        L5:
        c.V0 = 2147942400;
        // The pointer is reloaded because the calls above may have changed A0.
        c.V0 = r.ReadU32(c.V0 + 4294951864);
        c.V0 = r.ReadU16(c.V0 + 136);
        if (c.V0 != 0) {
            c.S1 = 7;
        }
        L6:
        c.V0 = 2147942400;
        c.V0 = r.ReadU32(c.V0 + 4294951864);
        c.S0 = r.ReadU16(c.V0 + 20);
        c.RA = 2149387536;
        GetSideToPlayer_np3(c, m);
        // This gives 1 when the low bit of the side value is 0, and 0 when it is 1; offset 20 is
        // compared against it.
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        if (c.S0 == c.V0) {
            c.V0 = c.S1;
        } else {
            c.V0 = c.S1;
            // On a mismatch, 12 replaces whatever distance code was chosen.
            c.S1 = 12;
            c.V0 = c.S1;
        }
        c.RA = r.ReadU32(c.SP + 24);
        c.S1 = r.ReadU32(c.SP + 20);
        c.S0 = r.ReadU32(c.SP + 16);
        c.SP += 32;
    }
}
