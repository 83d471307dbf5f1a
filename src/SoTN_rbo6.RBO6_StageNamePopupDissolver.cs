/*
 * Runs one frame of a small state machine kept in a record at A0, switching on the byte at +43. In
 * state 0 it moves the byte at +19 one step toward zero: values below 128 count down, and 128 and
 * above count up until they wrap to zero. The step that reaches zero switches to state 1 or 2 and
 * writes 80 into two three-byte groups. States 1 and 2 ramp a counter at +31 and move the
 * halfwords at +8 and +20 up or down by a fifth of it, then call a fixed routine. Any other state
 * returns at once.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_rbo6 {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO6_StageNamePopupDissolver(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves a 24-byte frame; only RA is saved, at SP+16, and every path ends at L2 where it
        // is restored.
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.RA);
        // State byte dispatch: 1 goes to L1, 2 goes to L0, 0 falls through to the +19 countdown,
        // and any value of 3 or more returns without touching the record.
        c.V1 = a.ReadU8(c.A0 + 43u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L1;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
            if (c.V1 != 0u) {
                goto L2;
            }
        } else {
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                goto L2;
            }
            goto L0;
        }
        // Below 128 the byte counts down; from 128 it counts up, so 255 reaches 0 in one step and
        // 128 takes 128 steps.
        c.V0 = a.ReadU8(c.A0 + 19u);
        c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = a.ReadU8(c.A0 + 19u);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.A0 + 19u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            // Only the step that lands exactly on zero changes state: counting down ends in state
            // 1, counting up in state 2.
            if (c.V0 != 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                a.WriteU8(c.A0 + 43u, (byte)c.V0);
            }
        } else {
            c.V0 = a.ReadU8(c.A0 + 19u);
            c.V0 = c.V0 + 1u;
            a.WriteU8(c.A0 + 19u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                a.WriteU8(c.A0 + 43u, (byte)c.V0);
            }
        }
        // Re-read after the possible transition; if still 0 the frame ends, otherwise state 1
        // targets A0+16 and state 2 targets A0+4.
        c.V1 = a.ReadU8(c.A0 + 43u);
        if (c.V1 == 0u) {
            c.V0 = 1u;
            goto L2;
        }
        c.V0 = 1u;
        if (c.V1 != c.V0) {
            c.A1 = c.A0 + 4u;
            goto L3;
        }
        c.A1 = c.A0 + 4u;
        c.A1 = c.A0 + 16u;
    L3:
        c.A3 = 80u;
        c.A2 = 1u;
    L5:
        Interrupts.Poll(c, m);
        c.V1 = 2u;
        c.V0 = c.A1 + 2u;
    L6:
        Interrupts.Poll(c, m);
        a.WriteU8(c.V0, (byte)c.A3);
        c.V1 = c.V1 - 1u;
        if ((int)c.V1 < 0) {
            goto L4;
        }
        c.V0 = c.V0 - 1u;
        goto L6;
    L4:
        c.V0 = c.V0 - 1u;
        c.A2 = c.A2 - 1u;
        if ((int)c.A2 < 0) {
            goto L7;
        }
        c.A1 = c.A1 + 24u;
        goto L5;
    L7:
        c.A1 = c.A1 + 24u;
        // Clears the +31 counter so the new state starts its ramp from zero.
        a.WriteU8(c.A0 + 31u, (byte)0);
        goto L2;
    L1:
        c.V0 = a.ReadU8(c.A0 + 31u);
        c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V1 = 3435921408u;
            goto L8;
        }
        c.V1 = 3435921408u;
        c.V0 = a.ReadU8(c.A0 + 31u);
        c.V0 = c.V0 + 1u;
        a.WriteU8(c.A0 + 31u, (byte)c.V0);
    L8:
        c.V0 = a.ReadU8(c.A0 + 31u);
        // The high word of counter × 3435973837, shifted right by 2, equals the counter divided by
        // 5: 20 gives 4 and 7 gives 1, so the per-frame step climbs from 0 to 4.
        c.V1 = c.V1 | 52429u;
        ulong mult = (ulong)c.V0 * (ulong)c.V1;
        c.LO = (uint)mult;
        c.HI = (uint)(mult >> 32);
        c.A1 = 4u;
        c.V0 = c.HI;
        c.V1 = c.V0 >> 2;
        c.V0 = a.ReadU16(c.A0 + 8u);
        c.V1 = c.V1 & 255u;
        c.V0 = c.V1 + c.V0;
        // The new +8 value is mirrored to +32 and +44, and +20 moves by the same step.
        a.WriteU16(c.A0 + 8u, (ushort)c.V0);
        a.WriteU16(c.A0 + 32u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 20u);
        c.A2 = a.ReadU16(c.A0 + 8u);
        c.V1 = c.V1 + c.V0;
        a.WriteU16(c.A0 + 20u, (ushort)c.V1);
        a.WriteU16(c.A0 + 44u, (ushort)c.A2);
        goto L9;
    L0:
        c.V0 = a.ReadU8(c.A0 + 31u);
        c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V1 = 3435921408u;
            goto L10;
        }
        c.V1 = 3435921408u;
        c.V0 = a.ReadU8(c.A0 + 31u);
        c.V0 = c.V0 + 1u;
        a.WriteU8(c.A0 + 31u, (byte)c.V0);
    L10:
        c.V0 = a.ReadU8(c.A0 + 31u);
        c.V1 = c.V1 | 52429u;
        ulong mult2 = (ulong)c.V0 * (ulong)c.V1;
        c.LO = (uint)mult2;
        c.HI = (uint)(mult2 >> 32);
        c.A1 = 4u;
        c.V0 = c.HI;
        c.V1 = c.V0 >> 2;
        c.V0 = a.ReadU16(c.A0 + 8u);
        c.A2 = c.V1 & 255u;
        c.V0 = c.V0 - c.A2;
        a.WriteU16(c.A0 + 8u, (ushort)c.V0);
        a.WriteU16(c.A0 + 32u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.A0 + 20u);
        c.V1 = a.ReadU16(c.A0 + 8u);
        c.V0 = c.V0 - c.A2;
        a.WriteU16(c.A0 + 20u, (ushort)c.V0);
        a.WriteU16(c.A0 + 44u, (ushort)c.V1);
    L9:
        c.RA = 2149248068u;
        Dispatcher.Call(c, m, 2149256452u);
    L2:
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
