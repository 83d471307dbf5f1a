/*
 * Three routines run on an emulated MIPS register file (CpuContext) and a PSMemory view. Each
 * takes its arguments in A0–A3 and in stack slots, saves the callee-saved registers it uses in a
 * stack frame, and restores them before returning. ClutLerp_rbo0 blends two 16-colour 15-bit
 * palettes into a series of intermediate palettes, uploads each one as a 16×1 image through
 * LoadImage, and records the value GetClut returns in a halfword table. PlaySfxPositional_rbo0
 * turns two halfwords of a structure reached through a global pointer into a clamped side value
 * and a level, and makes an indirect call only when the level is positive.
 * StageNamePopupDissolver_rbo0 advances a per-object state byte: state 0 counts a byte toward
 * zero, while states 1 and 2 move halfword fields up or down by a growing step and call
 * PrimDecreaseBrightness_rbo0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo0
    {
        /// <summary>
        /// A0 points at two halfwords, an x and a base y. A1 and A2 are the start and end palette
        /// indices, A3 is the row count, and the fifth argument (SP+112 once the 96-byte frame is
        /// made) is the first index into the output table. Row i uses the weight t = (i·4096)/A3,
        /// so row 0 equals the start palette and the last row approaches the end palette without
        /// reaching it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClutLerp_rbo0(CpuContext c, IMemory m)
        {
    var memory = (PSMemory)m;
    long product;
    // In the 96-byte frame, SP+16..47 is the 16-entry colour buffer, SP+48..55 is the rectangle
    // passed to LoadImage, and SP+64..95 holds the saved registers.
    c.SP = c.SP - 96u;
    memory.WriteU32(c.SP + 84u,c.S5);
    c.S5 = memory.ReadU16(c.SP + 112u);
    memory.WriteU32(c.SP + 72u,c.S2);
    c.S2 = c.A0;
    memory.WriteU32(c.SP + 64u,c.S0);
    c.S0 = 0u;
    memory.WriteU32(c.SP + 92u,c.RA);
    memory.WriteU32(c.SP + 88u,c.S6);
    memory.WriteU32(c.SP + 80u,c.S4);
    memory.WriteU32(c.SP + 76u,c.S3);
    memory.WriteU32(c.SP + 68u,c.S1);
    c.V1 = memory.ReadU16(c.S2);
    c.V0 = 16u;
    // The rectangle holds x at SP+48, y at SP+50, width 16 at SP+52 and height 1 at SP+54.
    memory.WriteU16(c.SP + 52u,(ushort)c.V0);
    c.V0 = 1u;
    c.S1 = c.A3;
    c.A1 = c.A1 & 0xFFFFu;
    // A palette is 16 halfwords, or 32 bytes, so each index is shifted left by 5 and added to the
    // same base address.
    c.A1 = c.A1 << 5;
    memory.WriteU16(c.SP + 54u,(ushort)c.V0);
    c.V0 = 2147942400u;
    c.V0 = c.V0 - 13364u;
    c.S4 = c.A1 + c.V0;
    c.A2 = c.A2 & 0xFFFFu;
    c.A2 = c.A2 << 5;
    c.S3 = c.A2 + c.V0;
    // With a zero or negative row count nothing is blended: only x is stored, and the registers
    // are restored.
    if ((int)(c.S1) <= 0) {
        memory.WriteU16(c.SP + 48u,(ushort)c.V1);
    } else {
        memory.WriteU16(c.SP + 48u,(ushort)c.V1);
        // 4096 is 1.0 in the 12-bit fixed point used for the weights.
        c.S6 = 4096u;
        c.V0 = c.S0 << 12;
        while (true) {
            Interrupts.Poll(c, m);
            if (c.S1 != 0) {
                // These branches follow MIPS signed division, where a zero divisor or 0x80000000
                // divided by −1 goes to Bios.Break. The loop is only entered with a positive S1.
                if (c.V0 == 0x80000000 && c.S1 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                } else {
                    c.LO = (uint)((int)c.V0 / (int)c.S1);
                    c.HI = (uint)((int)c.V0 % (int)c.S1);
                }
            }
            if (c.S1 == 0) Bios.Break(c, m);
            c.At = 0xFFFFFFFF;
            if (c.S1 != c.At) {
                c.At = 0x80000000;
            } else {
                c.At = 0x80000000;
                if (c.V0 == c.At) Bios.Break(c, m);
            }
            c.T5 = c.LO;
            c.T4 = 0u;
            c.T3 = c.S3;
            c.T2 = c.S4;
            // T5 weights the end palette and T6 = 4096 − T5 weights the start palette.
            c.T6 = c.S6 - c.T5;
            while (true) {
                Interrupts.Poll(c, m);
                // Each colour holds 5-bit channels at bits 0, 5 and 10 and a flag at bit 15, and
                // each channel is blended on its own.
                c.A1 = memory.ReadU16(c.T2);
                c.V0 = c.A1 & 31;
                product = (long)(int)c.V0 * (long)(int)c.T6;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.T0 = memory.ReadU16(c.T3);
                c.A3 = c.LO;
                c.V0 = c.T0 & 31;
                product = (long)(int)c.V0 * (long)(int)c.T5;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = memory.ReadU16(c.T2);
                c.T1 = c.LO;
                c.V0 = c.A0 >> 5;
                c.V0 = c.V0 & 31;
                product = (long)(int)c.V0 * (long)(int)c.T6;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = memory.ReadU16(c.T3);
                c.A2 = c.LO;
                c.V0 = c.V1 >> 5;
                c.V0 = c.V0 & 31;
                product = (long)(int)c.V0 * (long)(int)c.T5;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                c.A0 = c.A0 >> 10;
                c.A0 = c.A0 & 31;
                product = (long)(int)c.A0 * (long)(int)c.T6;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.T3 = c.T3 + 2;
                c.T2 = c.T2 + 2;
                // Bit 15 of the result is set if either source entry has it set.
                c.A1 = c.A1 & 0x8000;
                c.T0 = c.T0 & 0x8000;
                c.A1 = c.A1 | c.T0;
                c.A0 = c.LO;
                c.V1 = c.V1 >> 10;
                c.V1 = c.V1 & 31;
                product = (long)(int)c.V1 * (long)(int)c.T5;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.T0 = c.SP + 16;
                c.A3 = c.A3 + c.T1;
                // With A3 = 4 and row 1, T5 = 1024 and T6 = 3072. A channel of 31 in the start
                // palette and 0 in the end palette gives (31·3072)>>12 = 95232>>12 = 23.
                c.A3 = c.A3 >> 12;
                c.A1 = c.A1 | c.A3;
                c.A2 = c.A2 + c.V0;
                c.A2 = c.A2 >> 12;
                c.A2 = c.A2 << 5;
                c.A1 = c.A1 | c.A2;
                // The buffer address for entry T4 is taken before T4 is incremented.
                c.V1 = c.T4 << 1;
                c.T4 = c.T4 + 1;
                c.V1 = c.V1 + c.T0;
                c.V0 = c.LO;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 >> 12;
                c.A0 = c.A0 << 10;
                c.A1 = c.A1 | c.A0;
                c.V0 = (uint)((int)c.T4 < (int)16 ? 1 : 0);
                // Entries 0–14 are written inside the loop and entry 15 after the break, so every
                // entry is written exactly once.
                if (c.V0 == 0) break;
                memory.WriteU16(c.V1 + 0,(ushort)c.A1);
            }
            memory.WriteU16(c.V1 + 0,(ushort)c.A1);
            // A0 is the rectangle and A1 the buffer. The y is the base y plus the row number, so
            // consecutive rows land on consecutive lines.
            c.A0 = c.SP + 48u;
            c.V0 = memory.ReadU16(c.S2 + 2u);
            c.A1 = c.T0;
            c.V0 = c.V0 + c.S0;
            memory.WriteU16(c.SP + 50u,(ushort)c.V0);
            c.RA = 0x801A34D4;
            SoTN_main.LoadImage(c, m);
            // GetClut gets the sign-extended x and y of the uploaded row, and its result comes
            // back in V0.
            c.A0 = (uint)(short)(memory.ReadU16(c.SP + 48u));
            c.A1 = (uint)(short)(memory.ReadU16(c.SP + 50u));
            c.RA = 0x801A34E4;
            SoTN_main.GetClut(c, m);
            // The result is stored at table index S5+S0, two bytes per entry.
            c.V1 = c.S5 + c.S0;
            c.S0 = c.S0 + 1;
            c.V1 = c.V1 << 1;
            c.At = 0x80040000;
            c.At = c.At + c.V1;
            memory.WriteU16(c.At - 16124u,(ushort)c.V0);
            // The loop ends once S1 rows are done.
            c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
            if (c.V0 == 0) break;
            c.V0 = c.S0 << 12;
        }
        c.V0 = c.S0 << 12;
    }
    c.RA = memory.ReadU32(c.SP + 92u);
    c.S6 = memory.ReadU32(c.SP + 88u);
    c.S5 = memory.ReadU32(c.SP + 84u);
    c.S4 = memory.ReadU32(c.SP + 80u);
    c.S3 = memory.ReadU32(c.SP + 76u);
    c.S2 = memory.ReadU32(c.SP + 72u);
    c.S1 = memory.ReadU32(c.SP + 68u);
    c.S0 = memory.ReadU32(c.SP + 64u);
    c.SP = c.SP + 96u;
}

        /// <summary>
        /// The values come from the halfwords at offsets 2 and 6 of the structure whose address is
        /// held in a global word, and each is measured from 128. The low 16 bits of A0 are passed
        /// on, sign-extended, to the indirect call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_rbo0(CpuContext c, IMemory m)
        {
    var memory = (PSMemory)m;
    c.V0 = 2147942400u;
    c.V0 = memory.ReadU32(c.V0 - 15432u);
    c.SP = c.SP - 24u;
    memory.WriteU32(c.SP + 16u,c.RA);
    c.V0 = (uint)(short)(memory.ReadU16(c.V0 + 2u));
    c.A1 = c.V0 - 128u;
    if ((int)(c.A1) >= 0) {
        c.V0 = c.A1;
    } else {
        c.V0 = c.A1;
        c.V0 = 0u - c.V0;
    }
    // The side value is (|dx| − 32) >> 5, clamped to 0..8 and then given dx's sign. For example,
    // 200 at offset 2 gives dx = 72 and 40>>5 = 1.
    c.V0 = c.V0 - 32u;
    c.V0 = (uint)((int)c.V0 >> 5);
    c.A2 = c.V0;
    c.V0 = c.V0 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V1 < (int)9 ? 1 : 0);
    // The clamp tests the sign-extended low 16 bits, so results of 9 or more become 8 and negative
    // ones become 0.
    if (c.V0 == 0) {
        c.A2 = 8u;
    } else if ((int)(c.V1) < 0) {
        c.A2 = 0u;
    }
    if ((int)(c.A1) < 0) {
        c.A2 = 0u - c.A2;
    }
    if ((int)(c.A1) >= 0) {
        c.V0 = c.A1;
    } else {
        c.V0 = c.A1;
        c.V0 = 0u - c.V0;
    }
    c.V1 = 2147942400u;
    c.V1 = memory.ReadU32(c.V1 - 15432u);
    // The distance is |dx| − 96, plus |dy| − 112 only when that second term is positive.
    c.A1 = c.V0 - 96u;
    c.V0 = (uint)(short)(memory.ReadU16(c.V1 + 6u));
    c.V0 = c.V0 - 128u;
    if ((int)(c.V0) < 0) {
        c.V0 = 0u - c.V0;
    }
    c.V0 = c.V0 - 112u;
    if ((int)(c.V0) <= 0) {
        c.V1 = c.A1;
    } else {
        c.V1 = c.A1;
        c.V1 = c.A1 + c.V0;
    }
    // If the low 16 bits of the distance are negative it becomes 0; otherwise it is halved with an
    // arithmetic shift.
    c.V0 = c.V1 << 16;
    if ((int)(c.V0) >= 0) {
        c.V0 = (uint)((int)c.V0 >> 17);
    } else {
        c.V0 = (uint)((int)c.V0 >> 17);
        c.V1 = 0u;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 17);
    }
    c.V1 = 127u;
    // With 300 at both offsets, dx = 172 gives side value 4 and distance 76 + 60 = 136, which
    // halves to 68 for a level of 127 − 68 = 59. With 200 and 128, the distance −24 becomes 0 and
    // the level is 127.
    c.A1 = c.V1 - c.V0;
    // A level of zero or below skips the call.
    if ((int)(c.A1) <= 0) {
        c.A0 = c.A0 << 16;
    } else {
        c.A0 = c.A0 << 16;
        c.A2 = c.A2 << 16;
        // A0 and A2 are sign-extended from their low 16 bits, A1 is the level, and the call target
        // is read from a global word.
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 14248u);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = (uint)((int)c.A2 >> 16);
        c.RA = 0x801A361C;
        Dispatcher.Call(c, m, c.V0);
    }
    c.RA = memory.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}

        /// <summary>
        /// A0 points at the object. Byte +43 is the state, byte +19 the state-0 counter and byte
        /// +31 a step counter, while halfwords +8, +20, +32 and +44 are moved in states 1 and 2.
        /// Any other state leaves the object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_rbo0(CpuContext c, IMemory m)
        {
    var memory = (PSMemory)m;
    ulong product;
    c.SP = c.SP - 24u;
    memory.WriteU32(c.SP + 16u,c.RA);
    c.V1 = memory.ReadU8(c.A0 + 43u);
    c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
        c.V0 = memory.ReadU8(c.A0 + 31u);
        // The step counter grows by one per call up to 20 and then holds.
        c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
        if (c.V0 == 0) {
            c.V1 = 3435921408u;
        } else {
            c.V1 = 3435921408u;
            c.V0 = memory.ReadU8(c.A0 + 31u);
            c.V0 = c.V0 + 1u;
            memory.WriteU8(c.A0 + 31u,(byte)c.V0);
        }
        c.V0 = memory.ReadU8(c.A0 + 31u);
        // Multiplying by 0xCCCCCCCD and shifting HI right by 2 gives the counter divided by 5,
        // rounded down. A counter of 13 gives 2, and 20 gives the largest step, 4.
        c.V1 = c.V1 | 52429u;
        product = (ulong)c.V0 * (ulong)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A1 = 4u;
        c.V0 = c.HI;
        c.V1 = c.V0 >> 2;
        c.V0 = memory.ReadU16(c.A0 + 8u);
        c.V1 = c.V1 & 0xFFu;
        c.V0 = c.V1 + c.V0;
        // +8 grows by the step, its new value is copied to +32 and +44, and +20 grows by the same
        // step.
        memory.WriteU16(c.A0 + 8u,(ushort)c.V0);
        memory.WriteU16(c.A0 + 32u,(ushort)c.V0);
        c.V0 = memory.ReadU16(c.A0 + 20u);
        c.A2 = memory.ReadU16(c.A0 + 8u);
        c.V1 = c.V1 + c.V0;
        memory.WriteU16(c.A0 + 20u,(ushort)c.V1);
        memory.WriteU16(c.A0 + 44u,(ushort)c.A2);
        c.RA = 0x801A37EC;
        // A0 is still the object and A1 is 4.
        PrimDecreaseBrightness_rbo0(c, m);
    } else {
        c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
        if (c.V0 != 0) {
            if (c.V1 == 0) {
                // The counter moves toward zero. Values below 128 count down and set state 1 on
                // reaching 0, while values of 128 and up count up and set state 2 when they wrap
                // from 255 to 0.
                c.V0 = memory.ReadU8(c.A0 + 19u);
                c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = memory.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 - 1u;
                    memory.WriteU8(c.A0 + 19u,(byte)c.V0);
                    c.V0 = c.V0 & 0xFFu;
                    c.V0 = 1u;
                    if ((byte)memory.ReadU8(c.A0 + 19u) == 0) {
                        memory.WriteU8(c.A0 + 43u,(byte)c.V0);
                    }
                } else {
                    c.V0 = memory.ReadU8(c.A0 + 19u);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU8(c.A0 + 19u,(byte)c.V0);
                    c.V0 = c.V0 & 0xFFu;
                    c.V0 = 2u;
                    if ((byte)memory.ReadU8(c.A0 + 19u) == 0) {
                        memory.WriteU8(c.A0 + 43u,(byte)c.V0);
                    }
                }
                // The state is read again, and if it is still 0 this call does nothing more.
                c.V1 = memory.ReadU8(c.A0 + 43u);
                if (c.V1 == 0) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    // State 1 starts at A0+16 and state 2 at A0+4.
                    if (c.V1 != c.V0) {
                        c.A1 = c.A0 + 4;
                    } else {
                        c.A1 = c.A0 + 4;
                        c.A1 = c.A0 + 16;
                    }
                    // 80 is written into three consecutive bytes in each of two records 24 bytes
                    // apart. The step counter is then cleared, so the new state's step starts
                    // again from 0.
                    c.A3 = 80u;
                    c.A2 = 1u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V1 = 2u;
                        c.V0 = c.A1 + 2;
                        while (true) {
                            Interrupts.Poll(c, m);
                            memory.WriteU8(c.V0 + 0,(byte)c.A3);
                            c.V1 = c.V1 - 1u;
                            if ((int)(c.V1) < 0) break;
                            c.V0 = c.V0 - 1;
                        }
                        c.V0 = c.V0 - 1;
                        c.A2 = c.A2 - 1u;
                        if ((int)(c.A2) < 0) break;
                        c.A1 = c.A1 + 24;
                    }
                    c.A1 = c.A1 + 24;
                    memory.WriteU8(c.A0 + 31u,(byte)0);
                }
            }
        } else {
            // State 2 mirrors state 1 but subtracts the step from +8 and +20.
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = memory.ReadU8(c.A0 + 31u);
                c.V0 = (uint)(c.V0 < 20u ? 1 : 0);
                if (c.V0 == 0) {
                    c.V1 = 3435921408u;
                } else {
                    c.V1 = 3435921408u;
                    c.V0 = memory.ReadU8(c.A0 + 31u);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU8(c.A0 + 31u,(byte)c.V0);
                }
                c.V0 = memory.ReadU8(c.A0 + 31u);
                c.V1 = c.V1 | 52429u;
                product = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A1 = 4u;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                c.V0 = memory.ReadU16(c.A0 + 8u);
                c.A2 = c.V1 & 0xFFu;
                c.V0 = c.V0 - c.A2;
                memory.WriteU16(c.A0 + 8u,(ushort)c.V0);
                memory.WriteU16(c.A0 + 32u,(ushort)c.V0);
                c.V0 = memory.ReadU16(c.A0 + 20u);
                c.V1 = memory.ReadU16(c.A0 + 8u);
                c.V0 = c.V0 - c.A2;
                memory.WriteU16(c.A0 + 20u,(ushort)c.V0);
                memory.WriteU16(c.A0 + 44u,(ushort)c.V1);
                c.RA = 0x801A37EC;
                PrimDecreaseBrightness_rbo0(c, m);
            }
        }
    }
    c.RA = memory.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}
    }
}
