/*
 * Three routines that share emulated CPU registers in CpuContext and keep their saved registers in
 * stack frames in memory. BO0_ClutLerp blends two 16-entry 15-bit colour tables in 12-bit fixed
 * point over a given number of steps. It uploads each blended row to successive VRAM lines with
 * LoadImage and stores the GetClut result for each row in a halfword table. func_801C55AC turns an
 * object's coordinates into a clamped signed value and a level, then calls a function pointer.
 * BO0_StageNamePopupDissolver runs a state machine on a byte at +0x2B that counts timers, shifts
 * halfword fields and calls BO0_PrimDecreaseBrightness.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_bo0 {
    /// <summary>
    /// Arguments: A0 points to the target x at +0 and base y at +2, A1 and A2 are source and
    /// destination table indices, A3 is the step count, and the fifth argument is the first slot in
    /// the output table.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO0_ClutLerp(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 0x60-byte frame moves the caller's fifth-argument stack slot to SP+0x70.
        c.SP -= 0x60u; mem.WriteU32(c.SP+0x54u, c.S5);
        c.S5 = (ushort)mem.ReadU16(c.SP+0x70u); mem.WriteU32(c.SP+0x48u, c.S2);
        c.S2 = c.A0; mem.WriteU32(c.SP+0x40u, c.S0);
        c.S0 = 0x0u; mem.WriteU32(c.SP+0x5Cu, c.RA);
        mem.WriteU32(c.SP+0x58u, c.S6); mem.WriteU32(c.SP+0x50u, c.S4);
        mem.WriteU32(c.SP+0x4Cu, c.S3); mem.WriteU32(c.SP+0x44u, c.S1);
        c.V1 = (ushort)mem.ReadU16(c.S2+0x0u);
        // The rect at SP+0x30 is x, y, width 16 and height 1, which is one table row.
        c.V0 = 0x10u; mem.WriteU16(c.SP+0x34u, (ushort)c.V0);
        c.V0 = 0x1u; c.S1 = c.A3;
        c.A1 &= 0xFFFFu; c.A1 <<= 5; mem.WriteU16(c.SP+0x36u, (ushort)c.V0);
        // The base is 0x8006CBCC and each table is 32 bytes (16 halfwords), so index 3 starts at
        // 0x8006CC2C.
        c.V0 = 0x80070000u; c.V0 -= 0x3434u;
        c.S4 = c.A1 + c.V0;
        c.A2 &= 0xFFFFu; c.A2 <<= 5; c.S3 = c.A2 + c.V0;
        // A count of zero or less writes only rect x and uploads nothing.
        if ((int)c.S1 <= 0) {
            mem.WriteU16(c.SP+0x30u, (ushort)c.V1);
        } else {
            mem.WriteU16(c.SP+0x30u, (ushort)c.V1);
            // 0x1000 is 1.0 in 12-bit fixed point.
            c.S6 = 0x1000u; c.V0 = c.S0 << 12;
            while (true) {
                Interrupts.Poll(c, m);
                // LO becomes t = (step << 12) / count. With count 4, t runs 0, 1024, 2048, 3072,
                // so the first row equals the source and the last row stops short of the
                // destination. The count is positive here, so neither break check fires.
                if (c.S1 != 0) {
                    c.LO = (c.V0 == 0x80000000u && c.S1 == 0xFFFFFFFFu) ? 0x80000000u : (uint)((int)c.V0 / (int)c.S1);
                    c.HI = (c.V0 == 0x80000000u && c.S1 == 0xFFFFFFFFu) ? 0x0u : (uint)((int)c.V0 % (int)c.S1);
                }
                if (c.S1 == 0) {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFFu;
                if (c.S1 != c.At) {
                    c.At = 0x80000000u;
                } else {
                    c.At = 0x80000000u;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.T5 = c.LO; c.T4 = 0x0u;
                c.T3 = c.S3; c.T2 = c.S4;
                // The source weight T6 and destination weight T5 always sum to 4096.
                c.T6 = c.S6 - c.T5;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Each entry splits into 5-bit fields at bits 0-4, 5-9 and 10-14, and each
                    // field is weighted separately.
                    c.A1 = (ushort)mem.ReadU16(c.T2+0x0u); c.V0 = c.A1 & 0x1Fu;
                    c.LO = (uint)((long)(int)c.V0 * (int)c.T6);
                    c.HI = (uint)(((long)(int)c.V0 * (int)c.T6) >> 32);
                    c.T0 = (ushort)mem.ReadU16(c.T3+0x0u); c.A3 = c.LO;
                    c.V0 = c.T0 & 0x1Fu;
                    c.LO = (uint)((long)(int)c.V0 * (int)c.T5);
                    c.HI = (uint)(((long)(int)c.V0 * (int)c.T5) >> 32);
                    c.A0 = (ushort)mem.ReadU16(c.T2+0x0u);
                    c.T1 = c.LO; c.V0 = c.A0 >> 5; c.V0 &= 0x1Fu;
                    c.LO = (uint)((long)(int)c.V0 * (int)c.T6);
                    c.HI = (uint)(((long)(int)c.V0 * (int)c.T6) >> 32);
                    c.V1 = (ushort)mem.ReadU16(c.T3+0x0u); c.A2 = c.LO;
                    c.V0 = c.V1 >> 5; c.V0 &= 0x1Fu;
                    c.LO = (uint)((long)(int)c.V0 * (int)c.T5);
                    c.HI = (uint)(((long)(int)c.V0 * (int)c.T5) >> 32);
                    c.V0 = c.LO; c.A0 >>= 10; c.A0 &= 0x1Fu;
                    c.LO = (uint)((long)(int)c.A0 * (int)c.T6);
                    c.HI = (uint)(((long)(int)c.A0 * (int)c.T6) >> 32);
                    c.T3 += 0x2u; c.T2 += 0x2u;
                    // Bit 15 of the result is the OR of bit 15 of both inputs, not a blend.
                    c.A1 &= 0x8000u; c.T0 &= 0x8000u;
                    c.A1 |= c.T0;
                    c.A0 = c.LO; c.V1 >>= 10; c.V1 &= 0x1Fu;
                    c.LO = (uint)((long)(int)c.V1 * (int)c.T5);
                    c.HI = (uint)(((long)(int)c.V1 * (int)c.T5) >> 32);
                    c.T0 = c.SP + 0x10u;
                    // For a field of 31 in the source and 0 in the destination at t=1024: (31*3072
                    // + 0) >> 12 = 23.
                    c.A3 += c.T1; c.A3 >>= 12;
                    c.A1 |= c.A3;
                    c.A2 += c.V0; c.A2 >>= 12; c.A2 <<= 5;
                    c.A1 |= c.A2;
                    c.V1 = c.T4 << 1; c.T4 += 0x1u;
                    c.V1 += c.T0; c.V0 = c.LO;
                    c.A0 += c.V0; c.A0 >>= 12;
                    c.A0 <<= 10;
                    c.A1 |= c.A0;
                    c.V0 = (int)c.T4 < 0x10 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    mem.WriteU16(c.V1+0x0u, (ushort)c.A1);
                }
                mem.WriteU16(c.V1+0x0u, (ushort)c.A1);
                c.A0 = c.SP + 0x30u;
                // The row's y is base y plus the step, so step k lands k lines below the first.
                c.V0 = (ushort)mem.ReadU16(c.S2+0x2u);
                c.A1 = c.T0;
                c.V0 += c.S0; mem.WriteU16(c.SP+0x32u, (ushort)c.V0);
                // A0 is the rect and A1 is the 16-entry buffer at SP+0x10.
                c.RA = 0x801C554Cu; SoTN_main.LoadImage(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP+0x30u);
                c.A1 = (uint)(short)mem.ReadU16(c.SP+0x32u);
                // GetClut takes x and y as signed halfwords read back from the rect, and its V0
                // result is stored below.
                c.RA = 0x801C555Cu; SoTN_main.GetClut(c, m);
                c.V1 = c.S5 + c.S0; c.S0 += 0x1u;
                c.V1 <<= 1;
                // The table starts at 0x8003C104, and entries are written at index fifth-argument
                // + step.
                c.At = 0x80040000u; c.At += c.V1;
                mem.WriteU16(c.At-0x3EFCu, (ushort)c.V0);
                c.V0 = (int)c.S0 < (int)c.S1 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.S0 << 12;
            }
            c.V0 = c.S0 << 12;
        }
        // Restores the callee-saved registers and RA from the frame.
        c.RA = mem.ReadU32(c.SP+0x5Cu); c.S6 = mem.ReadU32(c.SP+0x58u);
        c.S5 = mem.ReadU32(c.SP+0x54u);
        c.S4 = mem.ReadU32(c.SP+0x50u); c.S3 = mem.ReadU32(c.SP+0x4Cu);
        c.S2 = mem.ReadU32(c.SP+0x48u);
        c.S1 = mem.ReadU32(c.SP+0x44u); c.S0 = mem.ReadU32(c.SP+0x40u);
        c.SP += 0x60u;
    }
    /// <summary>
    /// Reads x (+2) and y (+6) as signed halfwords from the object whose pointer is stored at
    /// 0x8006C3B8, and makes a value A2 in -8..8 and a level A1 from them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C55AC(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = mem.ReadU32(0x8006C3B8u);
        c.SP -= 0x18u; mem.WriteU32(c.SP+0x10u, c.RA);
        c.V0 = (uint)(short)mem.ReadU16(c.V0+0x2u);
        // A1 is x's signed distance from 0x80.
        c.A1 = c.V0 - 0x80u;
        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1; c.V0 = 0u - c.V0;
        }
        // A2 = (|dx| - 32) >> 5. For x=0x100 that is (128-32)>>5 = 3.
        c.V0 -= 0x20u;
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A2 = c.V0; c.V0 <<= 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // The sign-extended result is clamped to 0..8, so 9 or more gives 8 and a negative result
        // gives 0.
        c.V0 = (int)c.V1 < 0x9 ? 1u : 0u;
        if (c.V0 == 0) {
            c.A2 = 0x8u;
        } else if ((int)c.V1 < 0) {
            c.A2 = 0x0u;
        }
        // A2 takes the sign of dx, so x=0 gives -3.
        if ((int)c.A1 < 0) {
            c.A2 = 0u - c.A2;
        }
        if ((int)c.A1 >= 0) {
            c.V0 = c.A1;
        } else {
            c.V0 = c.A1; c.V0 = 0u - c.V0;
        }
        c.V1 = mem.ReadU32(0x8006C3B8u);
        // The distance is |dx| - 0x60, plus |y - 0x80| - 0x70 only when that part is positive.
        c.A1 = c.V0 - 0x60u;
        c.V0 = (uint)(short)mem.ReadU16(c.V1+0x6u);
        c.V0 -= 0x80u;
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 -= 0x70u;
        if ((int)c.V0 <= 0) {
            c.V1 = c.A1;
        } else {
            c.V1 = c.A1; c.V1 = c.A1 + c.V0;
        }
        // The low 16 bits are read as signed. A negative distance becomes 0, and any other
        // distance is halved.
        c.V0 = c.V1 << 16;
        if ((int)c.V0 >= 0) {
            c.V0 = (uint)((int)c.V0 >> 17);
        } else {
            c.V0 = (uint)((int)c.V0 >> 17); c.V1 = 0u;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 17);
        }
        c.V1 = 0x7Fu;
        // For x=0x100, y=0x80 the distance is 32, so A1 = 127-16 = 111. With |dx| at 400 or more
        // A1 is not positive and no call is made.
        c.A1 = c.V1 - c.V0;
        if ((int)c.A1 <= 0) {
            c.A0 <<= 16;
        } else {
            c.A0 <<= 16;
            c.A2 <<= 16;
            // The callee is read from memory at 0x8003C858 at call time, with A0 being the
            // caller's A0 sign-extended from 16 bits.
            c.V0 = mem.ReadU32(0x8003C858u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801C5694u;
            Dispatcher.Call(c, m, c.V0);
        }
        c.RA = mem.ReadU32(c.SP+0x10u); c.SP += 0x18u;
    }
    /// <summary>
    /// A0 points to the object. The state at +0x2B selects between counting the timer at +0x13 (0),
    /// moving fields up (1) or down (2), and any other state does nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO0_StageNamePopupDissolver(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18u; mem.WriteU32(c.SP+0x10u, c.RA);
        c.V1 = (byte)mem.ReadU8(c.A0+0x2Bu);
        c.V0 = 0x1u;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            c.V0 = (byte)mem.ReadU8(c.A0+0x1Fu);
            // The counter at +0x1F rises by one per call until it reaches 20.
            c.V0 = (uint)((c.V0 < 0x14u) ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = 0xCCCD0000u;
            } else {
                c.V1 = 0xCCCD0000u; c.V0 = (byte)mem.ReadU8(c.A0+0x1Fu); c.V0 += 0x1u;
                mem.WriteU8(c.A0+0x1Fu, (byte)c.V0);
            }
            c.V0 = (byte)mem.ReadU8(c.A0+0x1Fu);
            // Multiplying by 0xCCCCCCCD and shifting HI right by 2 divides by 5, so the per-call
            // step grows from 0 to 4.
            c.V1 |= 0xCCCDu;
            c.LO = (uint)((ulong)c.V0 * c.V1);
            c.HI = (uint)(((ulong)c.V0 * c.V1) >> 32);
            c.A1 = 0x4u;
            c.V0 = c.HI; c.V1 = c.V0 >> 2;
            c.V0 = (ushort)mem.ReadU16(c.A0+0x8u); c.V1 &= 0xFFu;
            // The new +0x8 is also copied to +0x20 and +0x2C, and +0x14 moves by the same step,
            // with halfword wraparound.
            c.V0 = c.V1 + c.V0; mem.WriteU16(c.A0+0x8u, (ushort)c.V0);
            mem.WriteU16(c.A0+0x20u, (ushort)c.V0);
            c.V0 = (ushort)mem.ReadU16(c.A0+0x14u); c.A2 = (ushort)mem.ReadU16(c.A0+0x8u);
            c.V1 = c.V1 + c.V0; mem.WriteU16(c.A0+0x14u, (ushort)c.V1);
            mem.WriteU16(c.A0+0x2Cu, (ushort)c.A2);
            c.RA = 0x801C5864u;
            // A0 is still the object, and A1 = 4 is set just above.
            BO0_PrimDecreaseBrightness(c, m);
        } else {
            // State 0 counts the timer at +0x13 toward an edge.
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0u) {
                    c.V0 = (byte)mem.ReadU8(c.A0+0x13u);
                    // Below 0x80 the timer counts down, and reaching 0 sets state 1. At 0x80 or
                    // more it counts up, and wrapping past 0xFF to 0 sets state 2. So 0x7F takes
                    // 127 calls and 0x80 takes 128.
                    c.V0 = (uint)((c.V0 < 0x80u) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = (byte)mem.ReadU8(c.A0+0x13u); c.V0 -= 0x1u;
                        mem.WriteU8(c.A0+0x13u, (byte)c.V0); c.V0 &= 0xFFu;
                        if (c.V0 != 0) {
                            c.V0 = 0x1u;
                        } else {
                            c.V0 = 0x1u; mem.WriteU8(c.A0+0x2Bu, (byte)c.V0);
                        }
                    } else {
                        c.V0 = (byte)mem.ReadU8(c.A0+0x13u); c.V0 += 0x1u;
                        mem.WriteU8(c.A0+0x13u, (byte)c.V0); c.V0 &= 0xFFu;
                        if (c.V0 != 0) {
                            c.V0 = 0x2u;
                        } else {
                            c.V0 = 0x2u; mem.WriteU8(c.A0+0x2Bu, (byte)c.V0);
                        }
                    }
                    // The state is read again so the setup below runs only on the call that
                    // changed it.
                    c.V1 = (byte)mem.ReadU8(c.A0+0x2Bu);
                    if (c.V1 == 0u) {
                        c.V0 = 0x1u;
                    } else {
                        c.V0 = 0x1u;
                        // State 1 starts at +0x10 and state 2 starts at +4.
                        if (c.V1 != c.V0) {
                            c.A1 = c.A0 + 0x4u;
                        } else {
                            c.A1 = c.A0 + 0x4u; c.A1 = c.A0 + 0x10u;
                        }
                        // The two nested loops write 0x50 to three consecutive bytes at the start
                        // address and at 0x18 bytes further on.
                        c.A3 = 0x50u; c.A2 = 0x1u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V1 = 0x2u; c.V0 = c.A1 + 0x2u;
                            while (true) {
                                Interrupts.Poll(c, m);
                                mem.WriteU8(c.V0+0x0u, (byte)c.A3);
                                c.V1 -= 0x1u;
                                if ((int)c.V1 < 0) {
                                    break;
                                }
                                c.V0 -= 0x1u;
                            }
                            c.V0 -= 0x1u; c.A2 -= 0x1u;
                            if ((int)c.A2 < 0) {
                                break;
                            }
                            c.A1 = c.A1 + 0x18u;
                        }
                        c.A1 = c.A1 + 0x18u;
                        // Resets the counter so the next state's step starts at 0.
                        mem.WriteU8(c.A0+0x1Fu, (byte)0x0u);
                    }
                }
            } else {
                c.V0 = 0x2u;
                if (c.V1 == c.V0) {
                    c.V0 = (byte)mem.ReadU8(c.A0+0x1Fu);
                    c.V0 = (uint)((c.V0 < 0x14u) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V1 = 0xCCCD0000u;
                    } else {
                        c.V1 = 0xCCCD0000u; c.V0 = (byte)mem.ReadU8(c.A0+0x1Fu); c.V0 += 0x1u;
                        mem.WriteU8(c.A0+0x1Fu, (byte)c.V0);
                    }
                    c.V0 = (byte)mem.ReadU8(c.A0+0x1Fu);
                    c.V1 |= 0xCCCDu;
                    c.LO = (uint)((ulong)c.V0 * c.V1);
                    c.HI = (uint)(((ulong)c.V0 * c.V1) >> 32);
                    c.A1 = 0x4u;
                    c.V0 = c.HI; c.V1 = c.V0 >> 2;
                    c.V0 = (ushort)mem.ReadU16(c.A0+0x8u); c.A2 = c.V1 & 0xFFu;
                    // This mirrors state 1 but subtracts the step from +0x8 and +0x14.
                    c.V0 = c.V0 - c.A2; mem.WriteU16(c.A0+0x8u, (ushort)c.V0);
                    mem.WriteU16(c.A0+0x20u, (ushort)c.V0);
                    c.V0 = (ushort)mem.ReadU16(c.A0+0x14u); c.V1 = (ushort)mem.ReadU16(c.A0+0x8u);
                    c.V0 = c.V0 - c.A2; mem.WriteU16(c.A0+0x14u, (ushort)c.V0);
                    mem.WriteU16(c.A0+0x2Cu, (ushort)c.V1);
                    c.RA = 0x801C5864u;
                    BO0_PrimDecreaseBrightness(c, m);
                }
            }
        }
        c.RA = mem.ReadU32(c.SP+0x10u); c.SP += 0x18u;
    }
}
