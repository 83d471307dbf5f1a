/*
 * Runs two collision checks on fixed addresses, then either makes the dispatched call with
 * argument 5 or 4, or decrements a byte counter in a structure reached through a stored pointer.
 * RA and S0 are held in a 24-byte stack frame while it runs.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
namespace Recompiled {
    public static partial class SoTN_te1 {
        [MethodImpl(MethodImplOptions.NoInlining)]

        static public void func_801CD52C(CpuContext c, IMemory m) {
            PSMemory _m = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8112;
            _m.WriteU32((c.SP + 20), c.RA);
            _m.WriteU32((c.SP + 16), c.S0);
            c.RA = 2149373252u;
            TE1_UnkCollisionFunc2(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8120;
            // S0 keeps the first check's result, because V0 is overwritten by the second call.
            c.S0 = c.V0;
            c.A1 = 3u;
            c.RA = 2149373272u;
            TE1_UnkCollisionFunc(c, m);
            c.V1 = c.V0;
            c.V0 = 128u;
            bool callWithFive;
            // Argument 5 is chosen when the first result is exactly 128 or the second result has
            // bit 2 set, e.g. 6 & 2 = 2.
            if (c.S0 == c.V0) {
                c.V0 = c.V1 & 2;
                callWithFive = true;
            }
            else {
                c.V0 = c.V1 & 2;
                callWithFive = c.V0 != 0;
            }
            if (callWithFive) {
                c.A0 = 5u;
                c.RA = 2149373304u;
                Dispatcher.Call(c, m, 2149336440u);
            }
            else {
                c.V1 = 2147942400u;
                c.V1 = _m.ReadU32((c.V1 - 15764));
                c.V0 = _m.ReadU8((c.V1 + 124));
                // A zero counter at offset 124 leads to the call with argument 4; otherwise the
                // counter drops by one with no call, so a counter of 3 defers the call three
                // times.
                if (c.V0 == 0) {
                    c.A0 = 4u;
                    c.RA = 2149373348u;
                    Dispatcher.Call(c, m, 2149336440u);
                }
                else {
                    c.V0 = (uint)_m.ReadU8((c.V1 + 124));
                    c.V0 = c.V0 - 1;
                    _m.WriteU8((c.V1 + 124), (byte)(c.V0));
                }
            }
            c.RA = _m.ReadU32((c.SP + 20));
            c.S0 = _m.ReadU32((c.SP + 16));
            c.SP = c.SP + 24;
        }
    }
}
