/*
 * Three routines that operate on a CpuContext register file and emulated RAM, taking arguments in
 * A0–A3; each reserves a stack frame, saves RA (ClutLerp_cen also saves the S registers) and
 * restores them on exit. ClutLerp_cen blends two 16-entry 15-bit palettes into a series of single
 * rows. It uploads each row with LoadImage and records the GetClut result in a halfword table.
 * PlaySfxPositional_cen derives a pan and a volume from two coordinates of an object reached
 * through a global pointer, and calls a routine through a function pointer only when the volume is
 * positive. StageNamePopupDissolver_cen steps a small phase machine held in a structure at A0,
 * moving two halfword fields by a growing amount and handing off to the routine at 0x8019C6A0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_cen {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClutLerp_cen(CpuContext c, IMemory m) {
            var ram = (PSMemory)m; // Cast IMemory to PSMemory
            // Frame of 0x60 bytes: 0x40–0x5C hold saved registers, 0x30–0x37 a four-halfword rect
            // (x, y, width, height), and 0x10–0x2F the 16-entry output row.
            c.SP -= 0x60;
            ram.WriteU32(c.SP + 0x54, c.S5);
            // SP+0x70 is the caller's SP+0x10, the fifth argument slot; it is the starting index
            // into the halfword table written after each GetClut.
            c.S5 = ram.ReadU16(c.SP + 0x70);
            ram.WriteU32(c.SP + 0x48, c.S2);
            c.S2 = c.A0;
            ram.WriteU32(c.SP + 0x40, c.S0);
            c.S0 = 0x0;
            ram.WriteU32(c.SP + 0x5C, c.RA);
            ram.WriteU32(c.SP + 0x58, c.S6);
            ram.WriteU32(c.SP + 0x50, c.S4);
            ram.WriteU32(c.SP + 0x4C, c.S3);
            ram.WriteU32(c.SP + 0x44, c.S1);
            // Rect x comes from the first halfword of the structure at A0; its y is filled per
            // step from the second halfword plus the step number.
            c.V1 = ram.ReadU16(c.S2);
            // Width 16 and height 1: each step uploads a single row of 16 colours.
            c.V0 = 0x10;
            ram.WriteU16(c.SP + 0x34, (ushort)c.V0);
            c.V0 = 1;
            c.S1 = c.A3;
            c.A1 &= 0xFFFF;
            // Palette indices are scaled by 32 bytes, the size of one 16-entry palette of
            // halfwords, and offset from base 0x8006CBCC; A1 selects the start palette (S4), A2
            // the end palette (S3).
            c.A1 <<= 5;
            ram.WriteU16(c.SP + 0x36, (ushort)c.V0);
            c.V0 = 0x80070000;
            // addiu        $v0, $v0, -0x3434
            c.V0 = (uint)((int)c.V0 + (-13364));
            c.S4 = c.A1 + c.V0;
            c.A2 &= 0xFFFF;
            c.A2 <<= 5;
            c.S3 = c.A2 + c.V0;
            ram.WriteU16(c.SP + 0x30, (ushort)c.V1);
            // S1 (from A3) is the step count; nothing is generated or uploaded when it is zero or
            // negative, which also keeps the division below off a zero divisor.
            if ((int)c.S1 > 0) {
                // 0x1000 is 1.0 in the 12-bit fixed point used for the blend weights.
                c.S6 = 0x1000;
                c.V0 = (uint)(c.S0 << 12);
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S1 != 0) {
                        // Weight t = (step << 12) / count, truncated; with count 4 the steps give
                        // t = 0, 1024, 2048, 3072, so the last row still falls a quarter short of
                        // the end palette.
                        if (c.V0 == 0x80000000 && c.S1 == 0xFFFFFFFF) {
                            c.LO = 0x80000000;
                            c.HI = 0;
                        } else {
                            c.LO = (uint)((int)c.V0 / (int)c.S1);
                            c.HI = (uint)((int)c.V0 % (int)c.S1);
                        }
                    }
                    if (c.S1 == 0)
                        Bios.Break(c, m);
                    c.At = 0xFFFFFFFF;
                    if (c.S1 != c.At) {
                        c.At = 0x80000000;
                    } else {
                        c.At = 0x80000000;
                        if (c.V0 == c.At)
                            Bios.Break(c, m);
                    }
                    c.T5 = c.LO;
                    c.T4 = 0;
                    c.T3 = c.S3;
                    c.T2 = c.S4;
                    // T6 = 4096 − t weights the start palette and T5 = t the end palette, so the
                    // two weights always sum to 1.0.
                    c.T6 = (uint)((int)c.S6 - (int)c.T5);
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Each channel is out = (start·T6 + end·t) >> 12; with start red 31, end
                        // red 0 and t = 1024 this is 95232 >> 12 = 23. Results stay within 0–31,
                        // so the shifted channels never spill into their neighbours.
                        c.A1 = ram.ReadU16(c.T2);
                        c.V0 = c.A1 & 0x1F;
                        long redA = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)redA;
                        c.HI = (uint)(redA >> 32);
                        c.T0 = ram.ReadU16(c.T3);
                        c.A3 = c.LO;
                        c.V0 = c.T0 & 0x1F;
                        long redB = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)redB;
                        c.HI = (uint)(redB >> 32);
                        c.A0 = ram.ReadU16(c.T2);
                        c.T1 = c.LO;
                        c.V0 = (uint)c.A0 >> 5;
                        c.V0 &= 0x1F;
                        long greenA = (long)(int)c.V0 * (long)(int)c.T6;
                        c.LO = (uint)greenA;
                        c.HI = (uint)(greenA >> 32);
                        c.V1 = ram.ReadU16(c.T3);
                        c.A2 = c.LO;
                        c.V0 = (uint)c.V1 >> 5;
                        c.V0 &= 0x1F;
                        long greenB = (long)(int)c.V0 * (long)(int)c.T5;
                        c.LO = (uint)greenB;
                        c.HI = (uint)(greenB >> 32);
                        c.V0 = c.LO;
                        c.A0 = (uint)c.A0 >> 10;
                        c.A0 &= 0x1F;
                        long blueA = (long)(int)c.A0 * (long)(int)c.T6;
                        c.LO = (uint)blueA;
                        c.HI = (uint)(blueA >> 32);
                        c.T3 = (uint)((int)c.T3 + 2);
                        c.T2 = (uint)((int)c.T2 + 2);
                        // Bit 15 of the output is set if either source entry has it set.
                        c.A1 &= 0x8000;
                        c.T0 &= 0x8000;
                        c.A1 |= c.T0;
                        c.A0 = c.LO;
                        c.V1 = (uint)c.V1 >> 10;
                        c.V1 &= 0x1F;
                        long blueB = (long)(int)c.V1 * (long)(int)c.T5;
                        c.LO = (uint)blueB;
                        c.HI = (uint)(blueB >> 32);
                        c.T0 = (uint)(c.SP + 0x10);
                        c.A3 += c.T1;
                        c.A3 >>= 12;
                        c.A1 |= c.A3;
                        c.A2 += c.V0;
                        c.A2 >>= 12;
                        c.A2 <<= 5;
                        c.A1 |= c.A2;
                        // V1 is the buffer slot for the entry just computed, taken before T4 is
                        // incremented; the loop exits before storing the sixteenth entry, which
                        // the store after the loop writes.
                        c.V1 = (uint)(c.T4 << 1);
                        c.T4 = (uint)((int)c.T4 + 1);
                        c.V1 = (uint)((int)c.V1 + (int)c.T0);
                        c.V0 = c.LO;
                        c.A0 += c.V0;
                        c.A0 >>= 12;
                        c.A0 <<= 10;
                        c.A1 |= c.A0;
                        c.V0 = ((int)c.T4 < 0x10) ? 1u : 0u;
                        if (c.V0 == 0)
                            break;
                        ram.WriteU16(c.V1, (ushort)c.A1);
                    }
                    ram.WriteU16(c.V1, (ushort)c.A1);
                    // LoadImage receives the rect at SP+0x30 and the 16-entry buffer at SP+0x10,
                    // so step n fills row y+n.
                    c.A0 = (uint)(c.SP + 0x30);
                    c.V0 = ram.ReadU16(c.S2 + 0x2);
                    c.A1 = c.T0;
                    c.V0 = (uint)((int)c.V0 + (int)c.S0);
                    ram.WriteU16(c.SP + 0x32, (ushort)c.V0);
                    c.RA = 0x8019A2C8;
                    SoTN_main.LoadImage(c, m);
                    c.A0 = (uint)(short)ram.ReadU16(c.SP + 0x30);
                    c.A1 = (uint)(short)ram.ReadU16(c.SP + 0x32);
                    c.RA = 0x8019A2D8;
                    // GetClut is called with the same x and y read back sign-extended from the
                    // rect, and its result in V0 is stored at halfword (S5 + step) of the table at
                    // 0x8003C104.
                    SoTN_main.GetClut(c, m);
                    c.V1 = (uint)((int)c.S5 + (int)c.S0);
                    c.S0 = (uint)((int)c.S0 + 1);
                    c.V1 = (uint)((int)c.V1 << 1);
                    c.At = 0x80040000;
                    c.At = (uint)((int)c.At + (int)c.V1);
                    ram.WriteU16(c.At - 0x3EFC, (ushort)c.V0); // -0x3EFC is equal to int16(0xC104)
                    // S0 was already advanced, so the loop runs exactly S1 times.
                    c.V0 = (((int)c.S0 < (int)c.S1)) ? 1u : 0u;
                    if (c.V0 == 0)
                        break;
                    c.V0 = (uint)(c.S0 << 12);
                }
                c.V0 = (uint)(c.S0 << 12);
            }
            c.RA = ram.ReadU32(c.SP + 0x5C);
            c.S6 = ram.ReadU32(c.SP + 0x58);
            c.S5 = ram.ReadU32(c.SP + 0x54);
            c.S4 = ram.ReadU32(c.SP + 0x50);
            c.S3 = ram.ReadU32(c.SP + 0x4C);
            c.S2 = ram.ReadU32(c.SP + 0x48);
            c.S1 = ram.ReadU32(c.SP + 0x44);
            c.S0 = ram.ReadU32(c.SP + 0x40);
            c.SP += 0x60;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlaySfxPositional_cen(CpuContext c, IMemory m) {
            var ram = (PSMemory)m; // Cast IMemory to PSMemory
            c.V0 = 0x80070000;
            // Loads a pointer from 0x8006C3B8; the halfwords at +2 and +6 of the object it points
            // to are read as signed coordinates and measured from 0x80.
            c.V0 = ram.ReadU32(c.V0 - 0x3C48);
            c.SP -= 0x18;
            ram.WriteU32(c.SP + 0x10, c.RA);
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 0x2);
            // A1 keeps the signed horizontal offset; its sign later decides the pan direction.
            c.A1 = c.V0 - 0x80;
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            // Pan magnitude is (|dx| − 0x20) >> 5, clamped to 0..8 on its low 16 bits: an offset
            // of −0x60 gives (0x60 − 0x20) >> 5 = 2, negated to −2 below.
            c.V0 -= 0x20;
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 <<= 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V1 < 0x9) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A2 = 0x8;
            } else if ((int)c.V1 < 0) {
                c.A2 = 0;
            }
            if ((int)c.A1 < 0)
                c.A2 = 0 - c.A2;
            if ((int)c.A1 >= 0) {
                c.V0 = c.A1;
            } else {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 - 0x3C48);
            // Distance term: |dx| − 0x60, plus (|dy| − 0x70) only when that second part is
            // positive.
            c.A1 = c.V0 - 0x60;
            c.V0 = (uint)(short)ram.ReadU16(c.V1 + 0x6);
            c.V0 -= 0x80;
            if ((int)c.V0 < 0)
                c.V0 = 0 - c.V0;
            c.V0 -= 0x70;
            if ((int)c.V0 <= 0) {
                c.V1 = c.A1;
            } else {
                c.V1 = c.A1;
                c.V1 = (uint)(c.A1 + c.V0);
            }
            // The term is halved on its low 16 bits; a negative low half counts as 0, giving full
            // volume.
            c.V0 = (uint)(c.V1 << 16);
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)((int)c.V0 >> 17);
            } else {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0;
                c.V0 = (uint)(c.V1 << 16);
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            // Volume = 0x7F − term/2; dx = 0x100 and dy = 0 give term 0xA0, half 0x50, volume
            // 0x2F. At 0 or below no sound call is made.
            c.V1 = 0x7F;
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 <= 0) {
                c.A0 <<= 16;
            } else {
                c.A0 <<= 16;
                // Call arguments: A0 is the low 16 bits of the caller's A0 sign-extended, A1 the
                // volume, A2 the pan sign-extended; the target address is read from 0x8003C858 at
                // run time.
                c.A2 <<= 16;
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 0x37A8);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x8019A410;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = ram.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_cen(CpuContext c, IMemory m) {
            var ram = (PSMemory)m; // Cast IMemory to PSMemory
            c.SP -= 0x18;
            ram.WriteU32(c.SP + 0x10, c.RA);
            // Byte +0x2B selects the phase: 1 and 2 move the fields, 0 counts down a delay at
            // +0x13, and any other value does nothing.
            c.V1 = ram.ReadU8(c.A0 + 0x2B);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                c.V0 = ram.ReadU8(c.A0 + 0x1F);
                // Counter +0x1F climbs by one per call and stops at 20.
                c.V0 = ((uint)c.V0 < 0x14) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V1 = 0xCCCC0000;
                } else {
                    c.V1 = 0xCCCC0000;
                    c.V0 = ram.ReadU8(c.A0 + 0x1F);
                    c.V0 += 0x1;
                    ram.WriteU8(c.A0 + 0x1F, (byte)c.V0);
                }
                c.V0 = ram.ReadU8(c.A0 + 0x1F);
                // Multiplying by 0xCCCCCCCD, keeping the high word and shifting right by 2 divides
                // the counter by 5: 12 gives 2 and 20 gives 4, so the step grows as the phase goes
                // on.
                c.V1 |= 0xCCCD;
                ulong product = (ulong)c.V0 * (ulong)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A1 = 0x4;
                c.V0 = c.HI;
                c.V1 = (uint)c.V0 >> 2;
                c.V0 = ram.ReadU16(c.A0 + 0x8);
                c.V1 &= 0xFF;
                c.V0 += c.V1;
                // Field +0x8 moves by the step and is copied to +0x20 and +0x2C, while +0x14 moves
                // by the same step, so the two fields shift together.
                ram.WriteU16(c.A0 + 0x8, (ushort)c.V0);
                ram.WriteU16(c.A0 + 0x20, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.A0 + 0x14);
                c.A2 = ram.ReadU16(c.A0 + 0x8);
                c.V1 += c.V0;
                ram.WriteU16(c.A0 + 0x14, (ushort)c.V1);
                ram.WriteU16(c.A0 + 0x2C, (ushort)c.A2);
                c.RA = 0x8019A5E0;
                // Calls the routine at 0x8019C6A0 with A0 unchanged, A1 = 4 and A2 = the updated
                // +0x8 value.
                Dispatcher.Call(c, m, 0x8019C6A0);
            } else {
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = ram.ReadU8(c.A0 + 0x13);
                        // Byte +0x13 acts as signed: values below 0x80 count down and switch to
                        // phase 1 on reaching 0; values of 0x80 and up count up and switch to
                        // phase 2 on wrapping to 0, so 0xFE reaches phase 2 on the second call.
                        c.V0 = ((uint)c.V0 < 0x80) ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = ram.ReadU8(c.A0 + 0x13);
                            c.V0 -= 0x1;
                            ram.WriteU8(c.A0 + 0x13, (byte)c.V0);
                            c.V0 &= 0xFF;
                            if (c.V0 != 0) {
                                c.V0 = 0x1;
                            } else {
                                c.V0 = 0x1;
                                ram.WriteU8(c.A0 + 0x2B, (byte)c.V0);
                            }
                        } else {
                            c.V0 = ram.ReadU8(c.A0 + 0x13);
                            c.V0 += 0x1;
                            ram.WriteU8(c.A0 + 0x13, (byte)c.V0);
                            c.V0 &= 0xFF;
                            if (c.V0 != 0) {
                                c.V0 = 0x2;
                            } else {
                                c.V0 = 0x2;
                                ram.WriteU8(c.A0 + 0x2B, (byte)c.V0);
                            }
                        }
                        // Only on the call that sets a new phase: three bytes in each of two
                        // records 0x18 apart are set to 0x50, starting at +0x10 for phase 1 and
                        // +0x4 for phase 2, and the step counter +0x1F is cleared.
                        c.V1 = ram.ReadU8(c.A0 + 0x2B);
                        c.V0 = 0x1;
                        if (c.V1 != 0) {
                            if (c.V1 != c.V0) {
                                c.A1 = c.A0 + 0x4;
                            } else {
                                c.A1 = c.A0 + 0x4;
                                c.A1 = c.A0 + 0x10;
                            }
                            c.A3 = 0x50;
                            c.A2 = 0x1;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V1 = 0x2;
                                c.V0 = c.A1 + 0x2;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    // Writes at offsets 2, 1 and 0 of the current record.
                                    ram.WriteU8(c.V0, (byte)c.A3);
                                    c.V1 -= 0x1;
                                    if ((int)c.V1 < 0)
                                        break;
                                    c.V0 -= 0x1;
                                }
                                c.V0 -= 0x1;
                                c.A2 -= 0x1;
                                if ((int)c.A2 < 0)
                                    break;
                                c.A1 += 0x18;
                            }
                            c.A1 += 0x18;
                            ram.WriteU8(c.A0 + 0x1F, (byte)0);
                        }
                    }
                } else {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0) {
                        c.V0 = ram.ReadU8(c.A0 + 0x1F);
                        c.V0 = ((uint)c.V0 < 0x14) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V1 = 0xCCCC0000;
                        } else {
                            c.V1 = 0xCCCC0000;
                            c.V0 = ram.ReadU8(c.A0 + 0x1F);
                            c.V0 += 0x1;
                            ram.WriteU8(c.A0 + 0x1F, (byte)c.V0);
                        }
                        c.V0 = ram.ReadU8(c.A0 + 0x1F);
                        c.V1 |= 0xCCCD;
                        ulong product = (ulong)c.V0 * (ulong)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.A1 = 0x4;
                        c.V0 = c.HI;
                        c.V1 = (uint)c.V0 >> 2;
                        c.V0 = ram.ReadU16(c.A0 + 0x8);
                        c.A2 = c.V1 & 0xFF;
                        // Phase 2 mirrors phase 1 but subtracts the step from +0x8 and +0x14.
                        c.V0 -= c.A2;
                        ram.WriteU16(c.A0 + 0x8, (ushort)c.V0);
                        ram.WriteU16(c.A0 + 0x20, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.A0 + 0x14);
                        c.V1 = ram.ReadU16(c.A0 + 0x8);
                        c.V0 -= c.A2;
                        ram.WriteU16(c.A0 + 0x14, (ushort)c.V0);
                        ram.WriteU16(c.A0 + 0x2C, (ushort)c.V1);
                        c.RA = 0x8019A5E0;
                        // Here A2 holds the step itself, not the updated +0x8 value as in phase 1.
                        Dispatcher.Call(c, m, 0x8019C6A0);
                    }
                }
            }
            c.RA = ram.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }
    }
}
