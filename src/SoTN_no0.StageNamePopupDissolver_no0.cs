/*
 * Runs a small state machine for the record at A0, whose state byte is at +43. State 0 counts the
 * timer byte at +19. When the timer runs out, the state becomes 1 or 2, 80 is written into six
 * bytes, and the counter at +31 is cleared. States 1 and 2 share that counter and move the
 * halfwords at +8 and +20 up or down by counter/5, then call PrimDecreaseBrightness_no0. States of
 * 3 or more do nothing.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
using Recompiled;

namespace Recompiled {
    public static partial class SoTN_no0 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_no0(CpuContext c, IMemory m){
            PSMemory pm = (PSMemory)m;
            // Reserves a 24-byte frame. RA is saved at SP+16 because the call to
            // PrimDecreaseBrightness_no0 overwrites c.RA, and L_Return restores it.
            c.SP = c.SP - 24u;
            pm.WriteU32(c.SP + 16u, c.RA);
            c.V1 = pm.ReadU8(c.A0 + 43u);
            c.V0 = 1u;
            // State 1 skips the whole else block and reaches the rising code after it. State 0
            // falls through to the timer, state 2 jumps to L_FadeOut, and larger states return.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L_Return;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L_Return;
                    }
                    goto L_FadeOut;
                }
                // The timer byte is treated as signed. Values 0..127 count down and give state 1
                // on reaching 0, while 128..255 count up and give state 2 when they wrap to 0.
                // Example: 3 takes three calls to reach state 1, and 254 takes two to reach state
                // 2.
                c.V0 = pm.ReadU8(c.A0 + 19u);
                c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = pm.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 - 1u;
                    pm.WriteU8(c.A0 + 19u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 != 0u) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        pm.WriteU8(c.A0 + 43u, (byte)c.V0);
                    }
                } else {
                    c.V0 = pm.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 + 1u;
                    pm.WriteU8(c.A0 + 19u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 != 0u) {
                        c.V0 = 2u;
                    } else {
                        c.V0 = 2u;
                        pm.WriteU8(c.A0 + 43u, (byte)c.V0);
                    }
                }
                // Re-reading the state shows whether the timer just ran out; a state still at 0
                // ends the call here.
                c.V1 = pm.ReadU8(c.A0 + 43u);
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                    goto L_Return;
                }
                // State 1 starts the writes at +16 and state 2 starts them at +4.
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    c.A1 = c.A0 + 4u;
                } else {
                    c.A1 = c.A0 + 4u;
                    c.A1 = c.A0 + 16u;
                }
                // The outer loop runs twice (A2 is 1, then 0) on blocks 24 bytes apart. The inner
                // loop stores 80 at offsets +2, +1 and +0 (V1 is 2, 1, 0), so six bytes change.
                c.A3 = 80u;
                c.A2 = 1u;
                while (true) {
                    // Interrupts.Poll is called on every pass of both loops.
                    Interrupts.Poll(c, m);
                    c.V1 = 2u;
                    c.V0 = c.A1 + 2u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        pm.WriteU8(c.V0, (byte)c.A3);
                        c.V1 = c.V1 - 1u;
                        if ((int)c.V1 < 0) {
                            break;
                        }
                        c.V0 = c.V0 - 1u;
                    }
                    c.V0 = c.V0 - 1u;
                    c.A2 = c.A2 - 1u;
                    if ((int)c.A2 < 0) {
                        break;
                    }
                    c.A1 = c.A1 + 24u;
                }
                c.A1 = c.A1 + 24u;
                // Clearing +31 makes the first call in state 1 or 2 start from counter 0.
                pm.WriteU8(c.A0 + 31u, (byte)0);
                goto L_Return;
            }
            // This is the rising path for state 1. The counter at +31 grows by one per call until
            // it reaches 20, then stays there.
            c.V0 = pm.ReadU8(c.A0 + 31u);
            c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V1 = 3435921408u;
            } else {
                c.V1 = 3435921408u;
                c.V0 = pm.ReadU8(c.A0 + 31u);
                c.V0 = c.V0 + 1u;
                pm.WriteU8(c.A0 + 31u, (byte)c.V0);
            }
            c.V0 = pm.ReadU8(c.A0 + 31u);
            // V1 becomes 0xCCCCCCCD, so the high word of counter × V1, shifted right by 2, is the
            // counter divided by 5. Example: counter 12 gives high word 9, and 9 >> 2 = 2. The
            // step therefore ranges from 0 to 4.
            c.V1 = c.V1 | 52429u;
            ulong riseProduct = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)riseProduct;
            c.HI = (uint)(riseProduct >> 32);
            c.A1 = 4u;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = pm.ReadU16(c.A0 + 8u);
            // The step is added to the halfwords at +8 and +20, and the new +8 is copied to +32
            // and +44.
            c.V1 = c.V1 & 255u;
            c.V0 = c.V1 + c.V0;
            pm.WriteU16(c.A0 + 8u, (ushort)c.V0);
            pm.WriteU16(c.A0 + 32u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.A0 + 20u);
            // A2 carries the updated +8 into the call, whereas the falling path passes the step in
            // A2.
            c.A2 = pm.ReadU16(c.A0 + 8u);
            c.V1 = c.V1 + c.V0;
            pm.WriteU16(c.A0 + 20u, (ushort)c.V1);
            pm.WriteU16(c.A0 + 44u, (ushort)c.A2);
            goto L_Dim;

            // State 2 mirrors the rising path but subtracts the step from +8 and +20. Here A2
            // holds the step and V1 holds the new +8.
            L_FadeOut:
            c.V0 = pm.ReadU8(c.A0 + 31u);
            c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V1 = 3435921408u;
            } else {
                c.V1 = 3435921408u;
                c.V0 = pm.ReadU8(c.A0 + 31u);
                c.V0 = c.V0 + 1u;
                pm.WriteU8(c.A0 + 31u, (byte)c.V0);
            }
            c.V0 = pm.ReadU8(c.A0 + 31u);
            c.V1 = c.V1 | 52429u;
            ulong fallProduct = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)fallProduct;
            c.HI = (uint)(fallProduct >> 32);
            c.A1 = 4u;
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2;
            c.V0 = pm.ReadU16(c.A0 + 8u);
            c.A2 = c.V1 & 255u;
            c.V0 = c.V0 - c.A2;
            pm.WriteU16(c.A0 + 8u, (ushort)c.V0);
            pm.WriteU16(c.A0 + 32u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.A0 + 20u);
            c.V1 = pm.ReadU16(c.A0 + 8u);
            c.V0 = c.V0 - c.A2;
            pm.WriteU16(c.A0 + 20u, (ushort)c.V0);
            pm.WriteU16(c.A0 + 44u, (ushort)c.V1);

            L_Dim:
            c.RA = 0x801CE814u;
            PrimDecreaseBrightness_no0(c, m);

            L_Return:
            c.RA = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
