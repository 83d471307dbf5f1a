/*
 * Derives two values from the signed halfwords at +2 and +6 of a structure whose pointer is read
 * from a fixed global. When the resulting level is positive, it calls a function pointer taken
 * from another global, passing A0, that level and a side value. The +2 offset from 128 sets the
 * side value in −8..8. Distance beyond 96 on that axis and beyond 112 on the +6 axis lowers the
 * level from 127.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_rbo6 {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801AE98C_rbo6(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 2u);
        // Offset from 128; its magnitude beyond 32, in steps of 32, gives a side value clamped to
        // 0..8 and negated when the offset is negative. Example: 224 gives offset 96, and (96 −
        // 32) >> 5 = 2.
        c.A1 = c.V0 - 128u;
        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 - 32u;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        if (c.V0 == 0u) {
            c.A2 = 8u;
        } else if ((int)c.V1 < 0) {
            c.A2 = 0u;
        }
        if ((int)c.A1 < 0) {
            c.A2 = 0u - c.A2;
        }
        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
        }
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        // Horizontal distance past 96, plus any distance past 112 in the +6 offset; the vertical
        // part only ever adds.
        c.A1 = c.V0 - 96u;
        c.V0 = (uint)(short)a.ReadU16(c.V1 + 6u);
        c.V0 = c.V0 - 128u;
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 - 112u;
        if ((int)c.V0 <= 0) {
            c.V1 = c.A1;
        } else {
            c.V1 = c.A1;
            c.V1 = c.A1 + c.V0;
        }
        // The low 16 bits are taken as signed and halved, with negatives clamped to 0; the level
        // is 127 minus this. Example: |offset| 200 with +6 at 128 gives 104, halved to 52, level
        // 75.
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0) {
            c.V0 = (uint)((int)c.V0 >> 17);
        } else {
            c.V0 = (uint)((int)c.V0 >> 17);
            c.V1 = 0u;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        c.V1 = 127u;
        c.A1 = c.V1 - c.V0;
        // At level 0 or below no call is made; otherwise A0 and the side value are sign-extended
        // from 16 bits before the indirect call.
        if ((int)c.A1 <= 0) {
            c.A0 = c.A0 << 16;
        } else {
            c.A0 = c.A0 << 16;
            c.A2 = c.A2 << 16;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14248u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 2149247604u;
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
