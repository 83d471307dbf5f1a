/*
 * Reads two signed halfwords (at +2 and +6) from an object reached through a fixed pointer and
 * derives a signed side value and a level from them. It then calls a routine through a function
 * pointer with A0 sign-extended from 16 bits, the level, and the side value. No call is made when
 * the level is not positive.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_np3
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlaySfxPositional_np3(CpuContext c, IMemory m) {
        var p = (PSMemory)m;
        c.V0 = (uint)(2147942400);
        c.V0 = (uint)(p.ReadU32((c.V0 - 15432)));
        c.SP = (c.SP - 24);
        p.WriteU32((c.SP + 16), c.RA);
        c.V0 = (uint)((short)p.ReadU16((c.V0 + 2)));
        // A1 is the halfword at +2 minus 128. The side value is (|A1| - 32) >> 5, clamped to 0..8,
        // then given A1's sign. A1 = 100 gives 68 >> 5 = 2, A1 = -200 gives -5, and |A1| below 32
        // gives 0.
        c.A1 = (c.V0 - 128);
        if (((int)c.A1 >= 0)) {
            c.V0 = c.A1;
        }
        else {
            c.V0 = c.A1;
            c.V0 = (0 - c.V0);
        }
        c.V0 = (c.V0 - 32);
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = (c.V0 << 16);
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V1 < 9) ? 1u : 0;
        if (c.V0 == 0) {
            c.A2 = 8;
        }
        else if (((int)c.V1 < 0)) {
            c.A2 = 0;
        }
        if (((int)c.A1 < 0)) {
            c.A2 = (0 - c.A2);
        }
        if (((int)c.A1 >= 0)) {
            c.V0 = c.A1;
        }
        else {
            c.V0 = c.A1;
            c.V0 = (0 - c.V0);
        }
        c.V1 = (uint)(2147942400);
        c.V1 = (uint)(p.ReadU32((c.V1 - 15432)));
        c.A1 = c.V0;
        // The distance starts as |A1| - 96. It grows by the amount that |halfword at +6 - 128|
        // exceeds 112, when that is positive.
        c.A1 = (c.A1 - 96);
        c.V0 = (uint)((short)p.ReadU16((c.V1 + 6)));
        c.V0 = (c.V0 - 128);
        if (((int)c.V0 < 0)) {
            c.V0 = (0 - c.V0);
        }
        c.V0 = (c.V0 - 112);
        if (((int)c.V0 <= 0)) {
            c.V1 = c.A1;
        }
        else {
            c.V1 = c.A1;
            c.V1 = (c.A1 + c.V0);
        }
        // The distance is taken as a signed 16-bit value, set to 0 if negative, and halved. For
        // |A1| = 172 with +6 at 128: 76 >> 1 = 38, so the level is 127 - 38 = 89.
        c.V0 = (c.V1 << 16);
        if (((int)c.V0 >= 0)) {
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        else {
            c.V0 = (uint)((int)c.V0 >> 17);
            c.V1 = 0;
            c.V0 = (c.V1 << 16);
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        c.V1 = 127;
        c.A1 = (c.V1 - c.V0);
        if (((int)c.A1 <= 0)) {
            c.A0 = (c.A0 << 16);
        }
        else {
            c.A0 = (c.A0 << 16);
            c.A2 = (c.A2 << 16);
            c.V0 = (uint)(2147745792);
            c.V0 = (uint)(p.ReadU32((c.V0 - 14248)));
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149328512;
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = (uint)(p.ReadU32((c.SP + 16)));
        c.SP = (c.SP + 24);
        return;
    }

}
