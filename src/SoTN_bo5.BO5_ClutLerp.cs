/*
 * Three routines that work on a CpuContext register file and PSMemory: arguments arrive in A0–A3,
 * results come back in V0, and saved registers go into a stack frame that is released on exit.
 * BO5_ClutLerp blends two 16-halfword entries over several steps and uploads each blend with
 * LoadImage, recording the GetClut result for each step. BO5_PlaySfxPositional derives a pan and a
 * volume from two halfwords of a global object and calls a function pointer.
 * BO5_StageNamePopupDissolver advances a byte-driven state machine on an object and then calls
 * BO5_PrimDecreaseBrightness.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_bo5 {
        /// <summary>
        /// Blends the 16-halfword entry picked by A1 toward the entry picked by A2 in A3 steps. A0
        /// points to two halfwords giving the upload x and base y, and the stack argument gives the
        /// first slot written in the result table. Nothing happens when A3 is zero or negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_ClutLerp(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            // 96-byte frame: S0–S6 and RA are saved at SP+64..92 and restored from the same slots
            // at the end, so the offsets must stay paired.
            c.SP = c.SP - 96u;
            ps.WriteU32(c.SP + 84u, c.S5);
            // Fifth argument, read from the caller's frame: the caller's SP+16 plus this frame's
            // 96.
            c.S5 = ps.ReadU16(c.SP + 112u);
            ps.WriteU32(c.SP + 72u, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 64u, c.S0);
            c.S0 = 0u;
            ps.WriteU32(c.SP + 92u, c.RA);
            ps.WriteU32(c.SP + 88u, c.S6);
            ps.WriteU32(c.SP + 80u, c.S4);
            ps.WriteU32(c.SP + 76u, c.S3);
            ps.WriteU32(c.SP + 68u, c.S1);
            c.V1 = ps.ReadU16(c.S2);
            // Rectangle at SP+48 holds x, then y at SP+50 (set on each step), width 16 at SP+52
            // and height 1 at SP+54.
            c.V0 = 16u;
            ps.WriteU16(c.SP + 52u, (ushort)c.V0);
            c.V0 = 1u;
            c.S1 = c.A3;
            c.A1 = c.A1 & 65535u;
            // Each entry is 16 halfwords (32 bytes), so the index is masked to 16 bits and shifted
            // by 5; index 3 gives an offset of 96 from the base.
            c.A1 = c.A1 << 5;
            ps.WriteU16(c.SP + 54u, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = c.V0 - 13364u;
            c.S4 = c.A1 + c.V0;
            c.A2 = c.A2 & 65535u;
            c.A2 = c.A2 << 5;
            c.S3 = c.A2 + c.V0;
            ps.WriteU16(c.SP + 48u, (ushort)c.V1);
            if ((Int32)c.S1 > 0) {
                // 4096 is a weight of 1.0 in 12-bit fixed point.
                c.S6 = 4096u;
                // Step fraction t = (S0 << 12) / S1. With S1 = 4, S0 = 1 gives t = 1024, and S0 =
                // 0 gives t = 0, so the first upload equals the start entry.
                c.V0 = c.S0 << 12;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.S1 != 0) {
                        // Handles the one overflowing signed division and a zero divisor apart, so
                        // the C# division cannot throw; the outer test already requires S1 > 0.
                        if (c.V0 == 0x80000000 && c.S1 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; }
                        else { c.LO = (uint)((Int32)c.V0 / (Int32)c.S1); c.HI = (uint)((Int32)c.V0 % (Int32)c.S1); }
                    }
                    if (c.S1 == 0) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    bool divisorIsMinusOne = c.S1 == c.At;
                    c.At = 0x80000000;
                    if (divisorIsMinusOne && c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                    // T5 weights the end entry and T6 = 4096 − t weights the start entry, while T2
                    // and T3 walk the start and end entries halfword by halfword.
                    c.T5 = c.LO;
                    c.T4 = 0u;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    c.T6 = c.S6 - c.T5;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Each halfword is split into three 5-bit fields (bits 0–4, 5–9 and
                        // 10–14), and each field is blended as (start*T6 + end*T5) >> 12, keeping
                        // only the low word of each signed product.
                        c.A1 = ps.ReadU16(c.T2);
                        c.V0 = c.A1 & 31u;
                        long mult0 = (Int64)(Int32)c.V0 * (Int64)(Int32)c.T6;
                        c.LO = (uint)mult0; c.HI = (uint)(mult0 >> 32);
                        c.T0 = ps.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 31u;
                        long mult1 = (Int64)(Int32)c.V0 * (Int64)(Int32)c.T5;
                        c.LO = (uint)mult1; c.HI = (uint)(mult1 >> 32);
                        c.A0 = ps.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 = c.V0 & 31u;
                        long mult2 = (Int64)(Int32)c.V0 * (Int64)(Int32)c.T6;
                        c.LO = (uint)mult2; c.HI = (uint)(mult2 >> 32);
                        c.V1 = ps.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 = c.V0 & 31u;
                        long mult3 = (Int64)(Int32)c.V0 * (Int64)(Int32)c.T5;
                        c.LO = (uint)mult3; c.HI = (uint)(mult3 >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 = c.A0 & 31u;
                        long mult4 = (Int64)(Int32)c.A0 * (Int64)(Int32)c.T6;
                        c.LO = (uint)mult4; c.HI = (uint)(mult4 >> 32);
                        c.T3 = c.T3 + 2u;
                        c.T2 = c.T2 + 2u;
                        // Bit 15 of the result is set if either source halfword has it set.
                        c.A1 = c.A1 & 32768u;
                        c.T0 = c.T0 & 32768u;
                        c.A1 = c.A1 | c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 = c.V1 & 31u;
                        long mult5 = (Int64)(Int32)c.V1 * (Int64)(Int32)c.T5;
                        c.LO = (uint)mult5; c.HI = (uint)(mult5 >> 32);
                        c.T0 = c.SP + 16u;
                        c.A3 = c.A3 + c.T1;
                        // For a start field of 31, an end field of 0 and t = 1024: (31*3072 + 0)
                        // >> 12 = 95232 >> 12 = 23.
                        c.A3 = c.A3 >> 12;
                        c.A1 = c.A1 | c.A3;
                        c.A2 = c.A2 + c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 = c.A2 << 5;
                        c.A1 = c.A1 | c.A2;
                        // Output slot is SP+16 + 2*T4, taken before T4 is incremented, so slots
                        // 0..15 are filled.
                        c.V1 = c.T4 << 1;
                        c.T4 = c.T4 + 1u;
                        c.V1 = c.V1 + c.T0;
                        c.V0 = c.LO;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 = c.A0 << 10;
                        c.A1 = c.A1 | c.A0;
                        // The store comes after this test: inside the loop for slots 0–14, and in
                        // the statement after the loop for slot 15.
                        c.V0 = ((Int32)c.T4 < 16) ? 1u : 0u;
                        if (c.V0 == 0u) break;
                        ps.WriteU16(c.V1, (ushort)c.A1);
                    }
                    ps.WriteU16(c.V1, (ushort)c.A1);
                    c.A0 = c.SP + 48u;
                    // The row for this step is base y + S0, so each step uploads one row below the
                    // previous one.
                    c.V0 = ps.ReadU16(c.S2 + 2u);
                    c.A1 = c.T0;
                    c.V0 = c.V0 + c.S0;
                    ps.WriteU16(c.SP + 50u, (ushort)c.V0);
                    c.RA = 0x801B0024;
                    // A0 is the rectangle and A1 is the 16-halfword buffer at SP+16, which T0
                    // still holds.
                    SoTN_main.LoadImage(c, m);
                    // Rectangle x and y are read back sign-extended as 16-bit values and passed to
                    // GetClut, whose result comes back in V0.
                    c.A0 = (uint)(Int16)ps.ReadU16(c.SP + 48u);
                    c.A1 = (uint)(Int16)ps.ReadU16(c.SP + 50u);
                    c.RA = 0x801B0034;
                    SoTN_main.GetClut(c, m);
                    // The result is stored as a halfword at slot S5 + S0 (S0 taken before its
                    // increment) of the table at 0x80040000 − 16124.
                    c.V1 = c.S5 + c.S0;
                    c.S0 = c.S0 + 1u;
                    c.V1 = c.V1 << 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.V1;
                    ps.WriteU16(c.At - 16124u, (ushort)c.V0);
                    c.V0 = ((Int32)c.S0 < (Int32)c.S1) ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    // Numerator for the next step's division.
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            c.RA = ps.ReadU32(c.SP + 92u);
            c.S6 = ps.ReadU32(c.SP + 88u);
            c.S5 = ps.ReadU32(c.SP + 84u);
            c.S4 = ps.ReadU32(c.SP + 80u);
            c.S3 = ps.ReadU32(c.SP + 76u);
            c.S2 = ps.ReadU32(c.SP + 72u);
            c.S1 = ps.ReadU32(c.SP + 68u);
            c.S0 = ps.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }

        /// <summary>
        /// Reads an object pointer from a global and turns its halfwords at offsets 2 and 6 into a
        /// pan from −8 to 8 and a volume of at most 127. Only when the volume is positive does it
        /// call the pointer at 0x80040000 − 14248, passing A0 as the sign-extended low 16 bits of
        /// the incoming A0, A1 as volume and A2 as pan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_PlaySfxPositional(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.RA);
            // Signed distance of the halfword at +2 from 128; its sign picks the pan side.
            c.V0 = (UInt32)(Int32)(Int16)ps.ReadU16(c.V0 + 2u);
            c.A1 = c.V0 - 128u;
            c.V0 = c.A1;
            if ((Int32)c.A1 < 0) {
                c.V0 = 0u - c.V0;
            }
            // Pan magnitude is (|d| − 32) >> 5, shifted arithmetically. A value of 300 gives d =
            // 172 and (172 − 32) >> 5 = 4; a value of 0 gives d = −128 and a magnitude of 3,
            // negated below to −3.
            c.V0 = c.V0 - 32u;
            c.V0 = (UInt32)((Int32)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (UInt32)((Int32)c.V0 >> 16);
            // Clamps on the sign-extended low 16 bits: 9 or more becomes 8, a negative value
            // becomes 0, and 0..8 leaves A2 as it is.
            c.V0 = ((Int32)c.V1 < 9) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A2 = 8u;
            } else if ((Int32)c.V1 < 0) {
                c.A2 = 0u;
            }
            if ((Int32)c.A1 < 0) {
                c.A2 = 0u - c.A2;
            }
            c.V0 = c.A1;
            if ((Int32)c.A1 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            // Attenuation starts from |d| − 96, and the halfword at +6 adds only the part of its
            // distance from 128 that exceeds 112.
            c.A1 = c.V0 - 96u;
            c.V0 = (UInt32)(Int32)(Int16)ps.ReadU16(c.V1 + 6u);
            c.V0 = c.V0 - 128u;
            if ((Int32)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 - 112u;
            c.V1 = c.A1;
            if ((Int32)c.V0 > 0) {
                c.V1 = c.A1 + c.V0;
            }
            // An attenuation that is negative as a 16-bit signed value is clamped to 0; shifting
            // left 16 and then right 17 halves it.
            c.V0 = c.V1 << 16;
            if ((Int32)c.V0 < 0) {
                c.V1 = 0u;
                c.V0 = c.V1 << 16;
            }
            c.V0 = (UInt32)((Int32)c.V0 >> 17);
            c.V1 = 127u;
            // Volume is 127 − attenuation/2. With 300 at +2 and 128 at +6, the attenuation is 172
            // − 96 = 76 (the +6 term, −112, is dropped), giving volume 127 − 38 = 89 and pan 4.
            c.A1 = c.V1 - c.V0;
            c.A0 = c.A0 << 16;
            if ((Int32)c.A1 > 0) {
                c.A2 = c.A2 << 16;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 14248u);
                c.A0 = (UInt32)((Int32)c.A0 >> 16);
                c.A2 = (UInt32)((Int32)c.A2 >> 16);
                c.RA = 0x801B016C;
                // Indirect call through the dispatcher to the address read from memory.
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// State machine on the byte at +43 of the object in A0. State 0 counts the byte at +19
        /// toward a change of state, states 1 and 2 move the halfwords at +8 and +20 by a growing
        /// step and then call BO5_PrimDecreaseBrightness, and any other state does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_StageNamePopupDissolver(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.RA);
            c.V1 = ps.ReadU8(c.A0 + 43u);
            c.V0 = 1u;
            if (c.V1 == 0u) {
                c.V0 = ps.ReadU8(c.A0 + 19u);
                // A counter below 128 counts down and entering 0 switches to state 1; a counter of
                // 128 or more counts up and wrapping past 255 to 0 switches to state 2. A counter
                // of 200 needs 56 calls.
                c.V0 = (c.V0 < 128u) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = ps.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 - 1u;
                    ps.WriteU8(c.A0 + 19u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 == 0u) {
                        c.V0 = 1u;
                        ps.WriteU8(c.A0 + 43u, (byte)c.V0);
                    }
                    c.V0 = 1u;
                } else {
                    c.V0 = ps.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU8(c.A0 + 19u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 == 0u) {
                        c.V0 = 2u;
                        ps.WriteU8(c.A0 + 43u, (byte)c.V0);
                    }
                    c.V0 = 2u;
                }
                c.V1 = ps.ReadU8(c.A0 + 43u);
                c.V0 = 1u;
                // Only on the call that changes state: sets bytes A1..A1+2 and A1+24..A1+26 to 80,
                // where A1 is A0+16 for state 1 and A0+4 for state 2, then clears the step counter
                // at +31.
                if (c.V1 != 0u) {
                    c.A1 = c.A0 + 4u;
                    if (c.V1 == c.V0) {
                        c.A1 = c.A0 + 16u;
                    }
                    c.A3 = 80u;
                    c.A2 = 1u;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = 2u;
                        c.V0 = c.A1 + 2u;
                        // The inner loop writes offsets +2, +1 and +0 as V1 runs 2, 1, 0 and then
                        // goes negative; the outer loop runs twice with A2 = 1 and then 0, moving
                        // 24 bytes in between.
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            ps.WriteU8(c.V0, (byte)c.A3);
                            c.V1 = c.V1 - 1u;
                            if ((Int32)c.V1 < 0) break;
                            c.V0 = c.V0 - 1u;
                        }
                        c.V0 = c.V0 - 1u;
                        c.A2 = c.A2 - 1u;
                        if ((Int32)c.A2 < 0) break;
                        c.A1 = c.A1 + 24u;
                    }
                    c.A1 = c.A1 + 24u;
                    ps.WriteU8(c.A0 + 31u, (byte)0);
                }
            } else if (c.V1 == 1u || c.V1 == 2u) {
                c.V0 = ps.ReadU8(c.A0 + 31u);
                // The counter at +31 grows by one per call and stops at 20.
                c.V0 = (c.V0 < 20u) ? 1u : 0u;
                c.V1 = 3435921408u;
                if (c.V0 != 0u) {
                    c.V0 = ps.ReadU8(c.A0 + 31u);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU8(c.A0 + 31u, (byte)c.V0);
                }
                bool growing = ps.ReadU8(c.A0 + 43u) == 1u;
                c.V0 = ps.ReadU8(c.A0 + 31u);
                // V1 becomes 3435973837, and the high word of the unsigned product shifted right
                // by 2 equals counter / 5: 13 gives 2, and 20 gives the maximum step of 4.
                c.V1 = c.V1 | 52429u;
                ulong mult6 = (UInt64)c.V0 * (UInt64)c.V1;
                c.LO = (uint)mult6; c.HI = (uint)(mult6 >> 32);
                c.A1 = 4u;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                c.V0 = ps.ReadU16(c.A0 + 8u);
                // State 1 adds the step to the halfwords at +8 and +20 and state 2 subtracts it;
                // the new +8 value is also copied to +32 and +44.
                if (growing) {
                    c.V1 = c.V1 & 255u;
                    c.V0 = c.V1 + c.V0;
                    ps.WriteU16(c.A0 + 8u, (ushort)c.V0);
                    ps.WriteU16(c.A0 + 32u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A0 + 20u);
                    c.A2 = ps.ReadU16(c.A0 + 8u);
                    c.V1 = c.V1 + c.V0;
                    ps.WriteU16(c.A0 + 20u, (ushort)c.V1);
                    ps.WriteU16(c.A0 + 44u, (ushort)c.A2);
                } else {
                    c.A2 = c.V1 & 255u;
                    c.V0 = c.V0 - c.A2;
                    ps.WriteU16(c.A0 + 8u, (ushort)c.V0);
                    ps.WriteU16(c.A0 + 32u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A0 + 20u);
                    c.V1 = ps.ReadU16(c.A0 + 8u);
                    c.V0 = c.V0 - c.A2;
                    ps.WriteU16(c.A0 + 20u, (ushort)c.V0);
                    ps.WriteU16(c.A0 + 44u, (ushort)c.V1);
                }
                // A0 still holds the object and A1 = 4 when BO5_PrimDecreaseBrightness is called.
                c.RA = 0x801B033C;
                BO5_PrimDecreaseBrightness(c, m);
            } else {
                // Any other state leaves the object unchanged and returns with V0 = 2.
                c.V0 = 2u;
            }
            c.RA = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
