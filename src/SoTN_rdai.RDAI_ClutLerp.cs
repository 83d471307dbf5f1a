/*
 * Three routines work on a CpuContext register file and PSMemory under a register calling
 * convention. Arguments arrive in A0–A3, with a fifth on the caller's stack, and results come back
 * in V0. Each routine saves RA and any S registers it uses in a frame carved from SP and restores
 * them before returning. RDAI_ClutLerp blends two 16-entry colour rows in fixed point, uploads
 * each blend through SoTN_main.LoadImage and stores the SoTN_main.GetClut result in a halfword
 * table. RDAI_PlaySfxPositional turns two coordinates from a record into a pan and a level, and
 * calls a function pointer only when the level is positive; RDAI_StageNamePopupDissolver steps a
 * state machine on the record in A0 and calls RDAI_PrimDecreaseBrightness in states 1 and 2.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;


using ZalriVel.Runtime.Dispatch;

namespace Recompiled{
    public static partial class SoTN_rdai {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void RDAI_ClutLerp(CpuContext c, IMemory memory) {
            PSMemory m = (PSMemory)memory;
            ulong xll;
            // Frame layout: SP+0x10..0x2F holds the 16 blended entries and SP+0x30..0x37 holds the
            // rectangle (x, y, width, height). S0–S6 and RA are saved at 0x40..0x5C.
            c.SP -= 96;
            m.WriteU32(c.SP+0x54, c.S5);
            // After the 96-byte frame, SP+0x70 is the caller's SP+0x10, where the fifth argument
            // sits.
            c.S5 = m.ReadU16(c.SP+0x70);
            m.WriteU32(c.SP+0x48, c.S2);
            c.S2 = c.A0;
            m.WriteU32(c.SP+0x40, c.S0);
            c.S0 = 0x00000000;
            m.WriteU32(c.SP+0x5C, c.RA);
            m.WriteU32(c.SP+0x58, c.S6);
            m.WriteU32(c.SP+0x50, c.S4);
            m.WriteU32(c.SP+0x4C, c.S3);
            m.WriteU32(c.SP+0x44, c.S1);
            c.V1 = m.ReadU16(c.S2);
            // The rectangle is always 16 wide and 1 high; its y is filled in on each step below.
            c.V0 = 0x00000010;
            m.WriteU16(c.SP+0x34, (ushort)c.V0);
            c.V0 = 0x00000001;
            c.S1 = c.A3;
            // Each index selects a 32-byte row of 16 halfwords, so index 3 starts 0x60 bytes past
            // the fixed base.
            c.A1 &= 0xFFFF;
            c.A1 <<= 5;
            m.WriteU16(c.SP+0x36, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 -= 0x3434;
            c.S4 = c.A1 + c.V0;
            c.A2 &= 0xFFFF;
            c.A2 <<= 5;
            c.S3 = c.A2 + c.V0;
            m.WriteU16(c.SP+0x30, (ushort)c.V1);
            // A zero or negative step count skips all work, so nothing is uploaded or stored.
            if ((int)c.S1 > 0) {
                c.S6 = 0x00001000;
                c.V0 = c.S0 << 12;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S1 != 0) {
                        // This follows signed-divide rules: LO gets the quotient, HI the
                        // remainder, and 0x80000000 / -1 leaves LO at 0x80000000.
                        if (c.V0 == 0x80000000 && c.S1 == 0xFFFFFFFF) {
                            c.LO = 0x80000000;
                            c.HI = 0x00000000;
                        } else {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    // These breaks trap a zero divisor or the overflow case, but S1 is positive
                    // inside this loop, so neither fires.
                    if (c.S1 == 0x00000000) {
                        Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.S1 != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.V0 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    // T5 = step*4096/count is the target weight and T6 = 4096 - T5 is the source
                    // weight. With count 4 and step 1, T5 = 1024 and T6 = 3072, and step 0
                    // reproduces the source row exactly.
                    c.T5 = c.LO;
                    c.T4 = 0x00000000;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    c.T6 = c.S6 - c.T5;
                    // Loops over the 16 entries, with T2 walking the source row and T3 the target
                    // row. Each entry has three 5-bit fields (bits 0–4, 5–9, 10–14) plus bit 15.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.A1 = m.ReadU16(c.T2);
                        c.V0 = c.A1 & 0x001F;
                        xll = (ulong)(int)c.V0 * (ulong)(int)c.T6;
                        c.LO = (uint)xll;
                        c.HI = (uint)(xll >> 32);
                        c.T0 = m.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 0x001F;
                        xll = (ulong)(int)c.V0 * (ulong)(int)c.T5;
                        c.LO = (uint)xll;
                        c.HI = (uint)(xll >> 32);
                        c.A0 = m.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = c.A0 >> 5;
                        c.V0 &= 0x001F;
                        xll = (ulong)(int)c.V0 * (ulong)(int)c.T6;
                        c.LO = (uint)xll;
                        c.HI = (uint)(xll >> 32);
                        c.V1 = m.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = c.V1 >> 5;
                        c.V0 &= 0x001F;
                        xll = (ulong)(int)c.V0 * (ulong)(int)c.T5;
                        c.LO = (uint)xll;
                        c.HI = (uint)(xll >> 32);
                        c.V0 = c.LO;
                        c.A0 = c.A0 >> 10;
                        c.A0 &= 0x001F;
                        xll = (ulong)(int)c.A0 * (ulong)(int)c.T6;
                        c.LO = (uint)xll;
                        c.HI = (uint)(xll >> 32);
                        c.T3 += 0x00000002;
                        c.T2 += 0x00000002;
                        // Bit 15 of the result is the OR of bit 15 in both inputs; it is never
                        // blended.
                        c.A1 &= 0x8000;
                        c.T0 &= 0x8000;
                        c.A1 |= c.T0;
                        c.A0 = c.LO;
                        c.V1 = c.V1 >> 10;
                        c.V1 &= 0x001F;
                        xll = (ulong)(int)c.V1 * (ulong)(int)c.T5;
                        c.LO = (uint)xll;
                        c.HI = (uint)(xll >> 32);
                        c.T0 = c.SP + 16;
                        c.A3 += c.T1;
                        // Each field is (src*T6 + dst*T5) >> 12. Because the weights sum to 4096,
                        // the result is at most 31 and never spills into the next field; for
                        // example, src 31 and dst 0 at T6 = 3072 gives 23.
                        c.A3 = c.A3 >> 12;
                        c.A1 |= c.A3;
                        c.A2 += c.V0;
                        c.A2 = c.A2 >> 12;
                        c.A2 <<= 5;
                        c.A1 |= c.A2;
                        // The slot address comes from the index before it is incremented. The loop
                        // breaks after computing entry 15 without storing it, which is why one
                        // more store follows the loop, so all 16 slots get written.
                        c.V1 = c.T4 << 1;
                        c.T4 += 0x00000001;
                        c.V1 += c.T0;
                        c.V0 = c.LO;
                        c.A0 += c.V0;
                        c.A0 = c.A0 >> 12;
                        c.A0 <<= 10;
                        c.A1 |= c.A0;
                        c.V0 = (int)c.T4 < 16 ? 1u : 0u;
                        if (c.V0 == 0) break;
                        m.WriteU16(c.V1, (ushort)c.A1);
                    }
                    m.WriteU16(c.V1, (ushort)c.A1);
                    // LoadImage receives the rectangle in A0 and the blended buffer at SP+16 in
                    // A1.
                    c.A0 = c.SP + 48;
                    c.V0 = m.ReadU16(c.S2 + 2);
                    c.A1 = c.T0;
                    // y = base y + step, so each blend step is uploaded to its own line.
                    c.V0 += c.S0;
                    m.WriteU16(c.SP+0x32, (ushort)c.V0);
                    c.RA = 0x801BDAA8;
                    SoTN_main.LoadImage(c, m);
                    c.A0 = (uint)(short)m.ReadU16(c.SP+0x30);
                    c.A1 = (uint)(short)m.ReadU16(c.SP+0x32);
                    c.RA = 0x801BDAB8;
                    SoTN_main.GetClut(c, m);
                    // The GetClut result in V0 goes to halfword slot (fifth argument + step) of
                    // the table based at 0x80040000 - 0x3EFC.
                    c.V1 = c.S5 + c.S0;
                    c.S0 += 0x00000001;
                    c.V1 <<= 1;
                    c.At = 0x80040000;
                    c.At += c.V1;
                    m.WriteU16(c.At - 0x3EFC, (ushort)c.V0);
                    // Steps run from 0 to count-1, so T5 never reaches 4096 and the last blend
                    // stops one step short of the target row.
                    c.V0 = (int)c.S0 < (int)c.S1 ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.V0 = c.S0 << 12;
                }
                c.V0 = c.S0 << 12;
            }
            // Restores the saved registers in the same slots they were spilled to, before the
            // frame is released.
            c.RA = m.ReadU32(c.SP+0x5C);
            c.S6 = m.ReadU32(c.SP+0x58);
            c.S5 = m.ReadU32(c.SP+0x54);
            c.S4 = m.ReadU32(c.SP+0x50);
            c.S3 = m.ReadU32(c.SP+0x4C);
            c.S2 = m.ReadU32(c.SP+0x48);
            c.S1 = m.ReadU32(c.SP+0x44);
            c.S0 = m.ReadU32(c.SP+0x40);
            c.SP += 96;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void RDAI_PlaySfxPositional(CpuContext c, IMemory memory) {
            PSMemory m = (PSMemory)memory;
            c.V0 = 0x80070000;
            c.V0 = m.ReadU32(c.V0 - 0x3C48);
            c.SP -= 24;
            m.WriteU32(c.SP + 16, c.RA);
            // Signed halfword at record+2, measured from 128.
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 2);
            c.A1 = c.V0 - 128;
            c.V0 = c.A1;
            if ((int)c.A1 < 0) {
                c.V0 = 0x00000000;
                c.V0 -= c.A1;
            }
            // pan = (|x-128| - 32) >> 5, clamped to 0..8, then given the sign of x-128. For
            // example, x=200 gives 1, x=0 gives -3, and any x within 32 of 128 gives 0.
            c.V0 -= 32;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 <<= 16;
            // The clamp tests the sign-extended low 16 bits: values of 9 or more become 8 and
            // negatives become 0.
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 9 ? 1u : 0u;
            if (c.V0 == 0) {
                c.A2 = 8;
            } else if ((int)c.V1 < 0) {
                c.A2 = 0x00000000;
            }
            if ((int)c.A1 < 0) {
                c.A2 = 0 - c.A2;
            }
            c.V0 = c.A1;
            if ((int)c.A1 < 0) {
                c.V0 = 0x00000000;
                c.V0 -= c.A1;
            }
            c.V1 = 0x80070000;
            c.V1 = m.ReadU32(c.V1 - 0x3C48);
            // The reduction starts at |x-128| - 96. |y-128| - 112, using the signed halfword at
            // record+6, is added only when it is positive.
            c.A1 = c.V0 - 96;
            c.V0 = (uint)(short)m.ReadU16(c.V1 + 6);
            c.V0 -= 128;
            if ((int)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
            c.V0 -= 112;
            c.V1 = c.A1;
            if ((int)c.V0 > 0) {
                c.V1 = c.A1 + c.V0;
            }
            // The reduction is taken from its low 16 bits: a negative value becomes 0, otherwise
            // it is halved by the shift of 17.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)((int)c.V0 >> 17);
            } else {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0x00000000;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 127;
            // level = 127 - reduction. For x=300 and y=128: 172-96 = 76, halved to 38, gives level
            // 89 with pan 4. x=500 gives 276 → 138 → -11, so no call is made, and anything within
            // 96 of centre gets 127.
            c.A1 = c.V1 - c.V0;
            c.A0 <<= 16;
            if ((int)c.A1 > 0) {
                c.A2 <<= 16;
                c.V0 = 0x80040000;
                // The function pointer read from this fixed address is dispatched with A0 = first
                // argument, A1 = level and A2 = pan, each sign-extended where shifted.
                c.V0 = m.ReadU32(c.V0 - 0x37A8);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x801BDBF0;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = m.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void RDAI_StageNamePopupDissolver(CpuContext c, IMemory memory) {
            PSMemory m = (PSMemory)memory;
            c.SP -= 24;
            m.WriteU32(c.SP + 16, c.RA);
            // The state byte at A0+43 selects the behaviour. State 0 counts down to a transition,
            // state 1 adds a step to halfwords +8 and +20, state 2 subtracts it, and any other
            // value does nothing.
            c.V1 = m.ReadU8(c.A0 + 43);
            c.V0 = 0x00000001;
            if (c.V1 == c.V0) {
                c.V0 = m.ReadU8(c.A0 + 31);
                // The counter at +31 saturates at 20.
                c.V0 = c.V0 < 20 ? 1u : 0u;
                c.V1 = 0xCCCC0000;
                if (c.V0 != 0) {
                    c.V0 = m.ReadU8(c.A0 + 31);
                    c.V0 += 1;
                    m.WriteU8(c.A0 + 31, (byte)c.V0);
                }
                c.V0 = m.ReadU8(c.A0 + 31);
                c.V1 |= 0xCCCD;
                // Multiplying by 0xCCCCCCCD and shifting HI right by 2 is unsigned division by 5,
                // so counts 0..20 give steps 0..4; for example, 12 gives 2.
                ulong l1 = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)l1;
                c.HI = (uint)(l1 >> 32);
                c.A1 = 0x00000004;
                c.V0 = c.HI;
                c.V1 = c.V0 >> 2;
                c.V0 = m.ReadU16(c.A0 + 8);
                c.V1 &= 0xFF;
                c.V0 += c.V1;
                m.WriteU16(c.A0 + 8, (ushort)c.V0);
                // The new +8 value is also copied to +32 and, below, to +44.
                m.WriteU16(c.A0 + 32, (ushort)c.V0);
                c.V0 = m.ReadU16(c.A0 + 20);
                c.A2 = m.ReadU16(c.A0 + 8);
                c.V1 += c.V0;
                m.WriteU16(c.A0 + 20, (ushort)c.V1);
                m.WriteU16(c.A0 + 44, (ushort)c.A2);
                c.RA = 0x801BDDC0;
                // Called with A0 = record, A1 = 4 and A2 = the new +8 value.
                SoTN_rdai.RDAI_PrimDecreaseBrightness(c, m);
            } else {
                // The state is an unsigned byte, so V1 < 2 here means 0 or 1, and 1 was already
                // handled.
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        // Byte +19 is a countdown. Values 1..127 decrement and reaching 0 enters
                        // state 1; values 128..255 increment, and wrapping to 0 enters state 2. A
                        // start of 0 becomes 255, then wraps to 0 on the next call and enters
                        // state 2.
                        c.V0 = m.ReadU8(c.A0 + 19);
                        c.V0 = c.V0 < 128 ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = m.ReadU8(c.A0 + 19);
                            c.V0 -= 1;
                            m.WriteU8(c.A0 + 19, (byte)c.V0);
                            c.V0 &= 0xFF;
                            if (c.V0 == 0) {
                                m.WriteU8(c.A0 + 43, (byte)1);
                            }
                            c.V0 = 1;
                        } else {
                            c.V0 = m.ReadU8(c.A0 + 19);
                            c.V0 += 1;
                            m.WriteU8(c.A0 + 19, (byte)c.V0);
                            c.V0 &= 0xFF;
                            if (c.V0 == 0) {
                                m.WriteU8(c.A0 + 43, (byte)2);
                            }
                            c.V0 = 2;
                        }
                        c.V1 = m.ReadU8(c.A0 + 43);
                        c.V0 = 1;
                        // On a transition, 80 is written to three bytes at A0+16 (state 1) or A0+4
                        // (state 2), and again 24 bytes further on. The step counter at +31 is
                        // then reset to 0.
                        if (c.V1 != 0) {
                            c.A1 = c.A0 + 4;
                            if (c.V1 == c.V0) {
                                c.A1 = c.A0 + 16;
                            }
                            c.A3 = 80;
                            c.A2 = 1;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V1 = 2;
                                c.V0 = c.A1 + 2;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    m.WriteU8(c.V0, (byte)c.A3);
                                    c.V1 -= 1;
                                    if ((int)c.V1 < 0) break;
                                    c.V0 -= 1;
                                }
                                c.V0 -= 1;
                                c.A2 -= 1;
                                if ((int)c.A2 < 0) break;
                                c.A1 += 24;
                            }
                            c.A1 += 24;
                            m.WriteU8(c.A0 + 31, (byte)0);
                        }
                    }
                } else {
                    c.V0 = 0x00000002;
                    if (c.V1 == c.V0) {
                        c.V0 = m.ReadU8(c.A0 + 31);
                        c.V0 = c.V0 < 20 ? 1u : 0u;
                        c.V1 = 0xCCCC0000;
                        if (c.V0 != 0) {
                            c.V0 = m.ReadU8(c.A0 + 31);
                            c.V0 += 1;
                            m.WriteU8(c.A0 + 31, (byte)c.V0);
                        }
                        c.V0 = m.ReadU8(c.A0 + 31);
                        c.V1 |= 0xCCCD;
                        ulong l2 = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)l2;
                        c.HI = (uint)(l2 >> 32);
                        c.A1 = 0x00000004;
                        c.V0 = c.HI;
                        c.V1 = c.V0 >> 2;
                        c.V0 = m.ReadU16(c.A0 + 8);
                        // In state 2, A2 keeps the step rather than the new +8 value when the
                        // brightness routine is called.
                        c.A2 = c.V1 & 0xFF;
                        c.V0 -= c.A2;
                        m.WriteU16(c.A0 + 8, (ushort)c.V0);
                        m.WriteU16(c.A0 + 32, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.A0 + 20);
                        c.V1 = m.ReadU16(c.A0 + 8);
                        c.V0 -= c.A2;
                        m.WriteU16(c.A0 + 20, (ushort)c.V0);
                        m.WriteU16(c.A0 + 44, (ushort)c.V1);
                        c.RA = 0x801BDDC0;
                        SoTN_rdai.RDAI_PrimDecreaseBrightness(c, m);
                    }
                }
            }
            c.RA = m.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
