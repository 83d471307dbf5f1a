/*
 * Builds and animates a short-lived on-screen number from an entity's parameter word, and creates
 * entities from layout records. EntityDamageDisplay runs once per call on the entity in A0. Step 0
 * splits the low 14 bits of +48 into decimal digits and asks a dispatched function for a chain of
 * 52-byte records. It fills one record per digit, plus an optional label record chosen by bits
 * 14–15. Step 1 counts a 64-frame timer down, resizes and repositions each record around the
 * entity's position at +2/+6, and destroys the entity when the timer ends. CreateEntityFromLayout
 * fills an entity's +2, +6, +38, +40, +48, +50 and +104 from a layout record; the vertical-range
 * check decides by the record's y and top three flag bits whether to call it.
 */
#pragma warning disable CS0164

namespace Recompiled {
    public static partial class SoTN_bo5 {
        /// <summary>
        /// Arguments and results pass through CpuContext registers: A0 is the entity, and S0–S2 and
        /// RA are saved on entry and restored at l13, which every path reaches except the early
        /// jump into the destroy call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityDamageDisplay(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory ram = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 32-byte frame whose slots 16–28 hold S0, S1, S2 and RA until the
            // epilogue.
            c.SP = c.SP - 32;
            ram.WriteU32(c.SP + 16, c.S0);

            c.S0 = c.A0;
            ram.WriteU32(c.SP + 28, c.RA);
            ram.WriteU32(c.SP + 24, c.S2);
            ram.WriteU32(c.SP + 20, c.S1);
            // When +136 is nonzero, both position words are reset from globals each call. Adding
            // 0xFFF00000 to the +4 word lowers its upper halfword, the y that the loops below read
            // at +6, by 16.
            c.V0 = ram.ReadU16(c.S0 + 136);
            c.V1 = 0xFFF00000;
            if (c.V0 != 0) {
                c.V0 = ram.ReadU32(0x800733D8);
                ram.WriteU32(c.S0 + 0, c.V0);
                c.V0 = ram.ReadU32(0x800733DC);
                c.V0 = c.V0 + c.V1;
                ram.WriteU32(c.S0 + 4, c.V0);
            }
            // Step at +44: 1 runs the countdown at l7, 0 runs setup, and any other value returns
            // at once.
            c.V1 = ram.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = 0xFFFF;
                goto l7;
            } else if (c.V1 != 0) {
                c.V0 = 0xFFFF;
                goto l13;
            }
            // Substep 9 is reached only after the allocation at l2 has failed on substeps 0
            // through 8, so the entity gives up after nine tries.
            c.V1 = ram.ReadU16(c.S0 + 46);
            c.V0 = 9;
            if (c.V1 == c.V0) {
                goto l8;
            }
            // S1 keeps the parameter word: bits 0–13 are the value, and bits 14 and 15 pick the
            // label and animation style. S2 points at +126, the count of significant digits.
            c.S1 = ram.ReadU16(c.S0 + 48);
            c.S2 = c.S0 + 126;
            // Digit extraction and InitializeEntity happen only at substep 0; later substeps go
            // straight to the retry at l2.
            if (c.V1 == 0) {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x4B4;
                c.RA = 0x801A8198;
                BO5_InitializeEntity(c, m);
                c.V1 = c.S1 & 0xFFFF;
                c.V0 = 0xC000;
                // A parameter of exactly 0xC000 skips digit extraction entirely; only +124 is
                // bumped, once, below the else block.
                if (c.V1 == c.V0) {
                    ram.WriteU16(c.S0 + 44, 0x0000);
                } else {
                    ram.WriteU16(c.S0 + 44, 0x0000);
                    c.V0 = 0x10620000;
                    c.V0 = c.V0 | 0x4DD3;
                    c.A2 = c.S1 & 0x3FFF;
                    // Multiplying by 0x10624DD3 and shifting the high word right by 6 divides by
                    // 1000 exactly for values up to 0x3FFF. For 1234 this gives 1; for 16383 it
                    // gives 16, which still fits the digit byte.
                    ulong thousandsProduct = (ulong)c.A2 * c.V0;
                    c.LO = (uint)thousandsProduct;
                    c.HI = (uint)(thousandsProduct >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 0xFFFF;
                    // +124 counts records to request and +126 counts digits shown. Each is bumped
                    // only for a nonzero digit or once an earlier digit counted, so leading zeros
                    // are dropped.
                    if (c.A1 == 0) {
                        c.V0 = c.A1 << 5;
                    } else {
                        c.V0 = c.A1 << 5;
                        c.V0 = ram.ReadU16(c.S0 + 124);
                        c.V1 = ram.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        ram.WriteU16(c.S0 + 124, (ushort)c.V0);
                        ram.WriteU16(c.S0 + 126, (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }
                    // Builds 1000·A1 from shifts ((32−1)·4+1)·8 and subtracts it to leave the
                    // remainder below 1000 in T0.
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    c.V1 = 0x51EB0000;
                    c.V1 = c.V1 | 0x851F;
                    c.V0 = c.T0 & 0xFFFF;
                    // 0x51EB851F with a right shift of 5 divides by 100; the thousands digit is
                    // stored at +128 first.
                    ulong hundredsProduct = (ulong)c.V0 * c.V1;
                    c.LO = (uint)hundredsProduct;
                    c.HI = (uint)(hundredsProduct >> 32);
                    c.V0 = c.HI;
                    ram.WriteU8(c.S0 + 128, (byte)c.A0);
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 0xFFFF;
                    if (c.V0 == 0) {
                        c.V0 = ram.ReadU16(c.S0 + 126);
                        if (c.V0 == 0) {
                            c.V1 = c.A0 & 0xFFFF;
                        } else {
                            c.V1 = c.A0 & 0xFFFF;
                            c.V0 = ram.ReadU16(c.S0 + 124);
                            c.V1 = ram.ReadU16(c.S0 + 126);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            ram.WriteU16(c.S0 + 124, (ushort)c.V0);
                            ram.WriteU16(c.S0 + 126, (ushort)c.V1);
                            c.V1 = c.A0 & 0xFFFF;
                        }
                    } else {
                        c.V1 = c.A0 & 0xFFFF;
                        c.V0 = ram.ReadU16(c.S0 + 124);
                        c.V1 = ram.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        ram.WriteU16(c.S0 + 124, (ushort)c.V0);
                        ram.WriteU16(c.S0 + 126, (ushort)c.V1);
                        c.V1 = c.A0 & 0xFFFF;
                    }
                    // Computes 100·hundreds as ((2+1)·8+1)·4 and removes it from T0.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = 0xCCCC0000;
                    c.V1 = c.V1 | 0xCCCD;
                    c.V0 = c.T0 & 0xFFFF;
                    // 0xCCCCCCCD with a right shift of 3 divides by 10; the hundreds digit goes to
                    // +129.
                    ulong tensProduct = (ulong)c.V0 * c.V1;
                    c.LO = (uint)tensProduct;
                    c.HI = (uint)(tensProduct >> 32);
                    c.V0 = c.HI;
                    ram.WriteU8(c.S0 + 129, (byte)c.A0);
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 0xFFFF;
                    // The tens digit is skipped only when it is zero and no earlier digit counted.
                    // Reading through S2 sees the +126 updates just made.
                    if (c.V0 == 0) {
                        c.V0 = ram.ReadU16(c.S2);
                        if (c.V0 == 0) {
                            goto l1;
                        }
                    }
                    c.V0 = ram.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = ram.ReadU16(c.S2);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S2, (ushort)c.V0);
                // The ones digit always counts, so a value of 0 shows one digit. For 205 the
                // counts end at 3 and the digit bytes at +128..+131 are 0, 2, 0, 5.
                l1:
                    c.V0 = ram.ReadU16(c.S0 + 124);
                    c.V1 = c.A0 & 0xFFFF;
                    ram.WriteU8(c.S0 + 130, (byte)c.A0);
                    c.V0 = c.V0 + 1;
                    ram.WriteU16(c.S0 + 124, (ushort)c.V0);
                    // Computes 10·tens as (4+1)·2; what remains in T0 is the ones digit.
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = ram.ReadU16(c.S2);
                    c.V0 = c.S1 & 0x4000;
                    c.V1 = c.V1 + 1;
                    ram.WriteU16(c.S2, (ushort)c.V1);
                    // With bit 14 set, +124 gets one extra count for the label record, without
                    // touching the digit count at +126.
                    if (c.V0 == 0) {
                        ram.WriteU8(c.S0 + 131, (byte)c.T0);
                        goto l2;
                    }
                    ram.WriteU8(c.S0 + 131, (byte)c.T0);
                }
                c.V0 = ram.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
        // Every step-0 call with a substep from 0 to 8 arrives here and requests +124 records,
        // passing 4 in A0.
        l2:
            c.V0 = ram.ReadU32(0x8003C7B8);
            c.A1 = ram.ReadU16(c.S0 + 124);
            c.A0 = 4;
            c.RA = 0x801A8320;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            // The result is sign-extended from 16 bits. Zero means no records, and only the
            // substep is advanced for the next try.
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0) {
                c.V0 = c.A0 << 1;
            } else {
                // The record address is index·52 + 0x80086FEC, with 52 formed as ((2+1)·4+1)·4.
                // Index 2 gives 0x80087054.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0;
                c.V0 = ram.ReadU32(c.S0 + 52);
                c.V1 = 0x800000;
                // The index is kept at +100 because step 1 recomputes the record address from it
                // each frame.
                ram.WriteU32(c.S0 + 100, c.A0);
                c.A0 = 4;
                c.V0 = c.V0 | c.V1;
                ram.WriteU32(c.S0 + 52, c.V0);
                c.V1 = ram.ReadU16(c.S2);
                c.V0 = ram.ReadU16(c.S2);
                // A0 = 4 − digit count indexes the first significant digit byte from +128. T0 =
                // −2·count starts the x offsets, so the digits sit around the entity. For 205: A0
                // = 1 and offsets −6, −2, 2.
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0) {
                    c.T0 = 0 - c.V0;
                } else {
                    c.T0 = 0 - c.V0;
                    c.T5 = c.S1 & 0xC000;
                    c.T1 = 74;
                    c.A2 = 82;
                    c.T3 = 5;
                    c.T4 = 0xFFFFFFF0;
                    c.V1 = c.S1 & 0x4000;
                    c.V0 = c.T2 & 0xFFFF;
                    // Walks the chain through each record's +0 link until a zero link. T2 is zero
                    // only on the first visit, which handles the optional label.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        if (c.V0 != 0) {
                            c.V0 = 0xC000;
                        } else {
                            c.V0 = 0xC000;
                            // For parameter bits 0xC000 the first record becomes a label with
                            // columns 67–89, rows 74–82, size 11×5 and offset (0, −16).
                            if (c.T5 != c.V0) {
                                c.T2 = c.T2 + 1;
                            } else {
                                c.T2 = c.T2 + 1;
                                c.V0 = 67;
                                ram.WriteU8(c.A3 + 36, (byte)c.V0);
                                ram.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 89;
                                ram.WriteU8(c.A3 + 48, (byte)c.V0);
                                ram.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 11;
                                ram.WriteU8(c.A3 + 25, (byte)c.T1);
                                ram.WriteU8(c.A3 + 13, (byte)c.T1);
                                ram.WriteU8(c.A3 + 49, (byte)c.A2);
                                ram.WriteU8(c.A3 + 37, (byte)c.A2);
                                ram.WriteU16(c.A3 + 28, (ushort)c.V0);
                                ram.WriteU16(c.A3 + 30, (ushort)c.T3);
                                ram.WriteU16(c.A3 + 16, 0);
                                ram.WriteU16(c.A3 + 18, (ushort)c.T4);
                                goto l5;
                            }
                            // Without bit 14 the code jumps to l6 without following the link. The
                            // same record is revisited with T2 = 1 and becomes the first digit.
                            if (c.V1 == 0) {
                                c.V0 = 32;
                                goto l6;
                            } else {
                                // With bit 14 alone the label uses columns 32–66, rows 74–82, size
                                // 17×5 and offset (0, −24).
                                c.V0 = 32;
                                ram.WriteU8(c.A3 + 36, (byte)c.V0);
                                ram.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 66;
                                ram.WriteU8(c.A3 + 48, (byte)c.V0);
                                ram.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 17;
                                ram.WriteU16(c.A3 + 28, (ushort)c.V0);
                                c.V0 = 0xFFFFFFE8;
                                ram.WriteU8(c.A3 + 25, (byte)c.T1);
                                ram.WriteU8(c.A3 + 13, (byte)c.T1);
                                ram.WriteU8(c.A3 + 49, (byte)c.A2);
                                ram.WriteU8(c.A3 + 37, (byte)c.A2);
                                ram.WriteU16(c.A3 + 30, (ushort)c.T3);
                                ram.WriteU16(c.A3 + 16, 0);
                                ram.WriteU16(c.A3 + 18, (ushort)c.V0);
                                goto l5;
                            }
                        }
                        // Digit records start at offset (T0, −16). The size is 3×5 when bit 14 is
                        // set, or 23×0 otherwise, which the step-1 loop shrinks and grows toward
                        // 3×10.
                        ram.WriteU16(c.A3 + 16, (ushort)c.T0);
                        if (c.V1 != 0) {
                            ram.WriteU16(c.A3 + 18, (ushort)c.T4);
                            c.V0 = 3;
                            ram.WriteU16(c.A3 + 28, (ushort)c.V0);
                            ram.WriteU16(c.A3 + 30, (ushort)c.T3);
                            goto l3;
                        } else {
                            ram.WriteU16(c.A3 + 18, (ushort)c.T4);
                            c.V0 = 23;
                            ram.WriteU16(c.A3 + 28, (ushort)c.V0);
                            ram.WriteU16(c.A3 + 30, 0);
                        }
                    // Reads the digit from +128+A0. Digit d from 1 to 9 spans columns 8d+24 to
                    // 8d+30, so 5 maps to 64–70; zero uses 104–110. Rows are 64–73.
                    l3:
                        c.V0 = c.A0 & 0xFFFF;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = ram.ReadU8(c.V0 + 128);
                        if (c.V0 == 0) {
                            c.V0 = c.V0 << 3;
                        } else {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24;
                            c.V0 = c.V0 + 30;
                            ram.WriteU8(c.A3 + 36, (byte)c.A1);
                            ram.WriteU8(c.A3 + 12, (byte)c.A1);
                            goto l4;
                        }
                        c.V0 = 104;
                        ram.WriteU8(c.A3 + 36, (byte)c.V0);
                        ram.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 110;
                    l4:
                        ram.WriteU8(c.A3 + 48, (byte)c.V0);
                        ram.WriteU8(c.A3 + 24, (byte)c.V0);
                        c.T0 = c.T0 + 4;
                        c.A0 = c.A0 + 1;
                        c.V0 = 64;
                        ram.WriteU8(c.A3 + 25, (byte)c.V0);
                        ram.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = 73;
                        ram.WriteU8(c.A3 + 49, (byte)c.V0);
                        ram.WriteU8(c.A3 + 37, (byte)c.V0);
                    // Every filled record, label or digit, gets 26 at +26, 504 at +38 and 8 at +50
                    // before moving on.
                    l5:
                        c.V0 = 26;
                        ram.WriteU16(c.A3 + 26, (ushort)c.V0);
                        c.V0 = 504;
                        ram.WriteU16(c.A3 + 38, (ushort)c.V0);
                        c.V0 = 8;
                        ram.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = ram.ReadU32(c.A3 + 0);
                    l6:
                        if (c.A3 != 0) {
                            c.V0 = c.T2 & 0xFFFF;
                        } else {
                            break;
                        }
                    }
                    c.V0 = c.T2 & 0xFFFF;
                }
                // On success the substep is cleared and then set to 1 below, +132 becomes 64, and
                // the step advances.
                c.V0 = ram.ReadU16(c.S0 + 44);
                c.V1 = 64;
                ram.WriteU16(c.S0 + 46, 0);
                ram.WriteU16(c.S0 + 132, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            c.V0 = ram.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto l13;
        // Adding 0xFFFF and keeping 16 bits decrements the timer, so the first step-1 frame sees
        // 63. Reaching 0 falls into the destroy call.
        l7:
            c.V1 = ram.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            ram.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) {
                goto l9;
            }
        l8:
            c.A0 = c.S0;
            c.RA = 0x801A853C;
            DestroyEntity_bo5(c, m);
            goto l13;
        // Recovers the first record from the index saved at +100, using the same ·52 + 0x80086FEC
        // formula.
        l9:
            c.V1 = ram.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A3 = c.V0 + c.V1;
            c.V1 = ram.ReadU16(c.S0 + 48);
            // Builds an index from parameter bits 14–15 (shifted to 0, 2, 4 or 6) ORed with the
            // timer's low bit. It selects a halfword from the table at 0x8018113C, so the value
            // written to +14 alternates every frame. Bits 0x4000 with timer 63 give index 3.
            c.V0 = c.A0 & 1;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.T0 = ram.ReadU16(c.At + 0x113C);
            // Bit 14 set (values 2 or 6) takes the pulse loop; 0 or 4 takes the settle loop at the
            // next if.
            if (c.V1 != 0) {
                c.V0 = 4;
                if (c.V1 != c.V0) {
                    if (c.A3 != 0) {
                        c.T1 = 0xFFFF;
                        while (true) {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V1 = ram.ReadU16(c.S0 + 132);
                            // Timers 63–60 grow each record's width and height by 1, and timers
                            // 59–56 shrink them by 1. The size returns to its start by timer 56.
                            c.V0 = c.V1 < 60 ? 1u : 0u;
                            if (c.V0 == 0) {
                                c.V0 = ram.ReadU16(c.A3 + 28);
                                c.V1 = ram.ReadU16(c.A3 + 30);
                                c.V0 = c.V0 + 1;
                                c.V1 = c.V1 + 1;
                                ram.WriteU16(c.A3 + 28, (ushort)c.V0);
                                ram.WriteU16(c.A3 + 30, (ushort)c.V1);
                            } else if (c.V1 >= 56) {
                                c.V0 = ram.ReadU16(c.A3 + 28);
                                c.V1 = ram.ReadU16(c.A3 + 30);
                                c.V0 = c.V0 + c.T1;
                                c.V1 = c.V1 + c.T1;
                                ram.WriteU16(c.A3 + 28, (ushort)c.V0);
                                ram.WriteU16(c.A3 + 30, (ushort)c.V1);
                            }
                            // Corners are centred on (entity x + offset at +16, entity y + offset
                            // at +18): x ± width at +28, y ± height at +30.
                            c.V1 = ram.ReadU16(c.S0 + 2);
                            c.A2 = ram.ReadU16(c.S0 + 6);
                            c.V0 = ram.ReadU16(c.A3 + 16);
                            c.A1 = ram.ReadU16(c.A3 + 28);
                            c.A0 = ram.ReadU16(c.A3 + 28);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = ram.ReadU16(c.A3 + 18);
                            c.V1 = ram.ReadU16(c.A3 + 30);
                            ram.WriteU16(c.A3 + 14, (ushort)c.T0);
                            ram.WriteU16(c.A3 + 32, (ushort)c.A1);
                            ram.WriteU16(c.A3 + 8, (ushort)c.A1);
                            ram.WriteU16(c.A3 + 44, (ushort)c.A0);
                            ram.WriteU16(c.A3 + 20, (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = ram.ReadU16(c.A3 + 30);
                            c.V1 = c.V1 + c.A2;
                            ram.WriteU16(c.A3 + 46, (ushort)c.V1);
                            ram.WriteU16(c.A3 + 34, (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            ram.WriteU16(c.A3 + 22, (ushort)c.V0);
                            ram.WriteU16(c.A3 + 10, (ushort)c.V0);
                            c.V0 = ram.ReadU16(c.S0 + 132);
                            // +50 gets 19 once the timer is below 6, and 2 before that.
                            c.V0 = c.V0 < 6 ? 1u : 0u;
                            if (c.V0 != 0) {
                                c.V0 = 19;
                            } else {
                                c.V0 = 19;
                                c.V0 = 2;
                            }
                            ram.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = ram.ReadU32(c.A3 + 0);
                            if (c.A3 == 0) {
                                break;
                            }
                        }
                    }
                    // With +136 set, the position was already reset from the globals, so the
                    // upward drift at l12 is skipped.
                    c.V0 = ram.ReadU16(c.S0 + 136);
                    if (c.V0 != 0) {
                        goto l13;
                    }
                    goto l12;
                }
            }
            // Width shrinks by 1 each frame until it reaches 3. Height grows by 1 until it reaches
            // 10.
            if (c.A3 != 0) {
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU16(c.A3 + 28);
                    c.V0 = c.V0 < 4 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = ram.ReadU16(c.A3 + 28);
                        c.V0 = c.V0 - 1;
                        ram.WriteU16(c.A3 + 28, (ushort)c.V0);
                    }
                    c.V0 = ram.ReadU16(c.A3 + 30);
                    c.V0 = c.V0 < 10 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = ram.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + 1;
                        ram.WriteU16(c.A3 + 30, (ushort)c.V0);
                    }
                    // Here the top edge is y − (height − 5) and the bottom is that plus height.
                    // The top corners span x ± width; the bottom corners span only x ± 3.
                    c.A1 = ram.ReadU16(c.S0 + 2);
                    c.A0 = ram.ReadU16(c.S0 + 6);
                    c.V1 = ram.ReadU16(c.A3 + 18);
                    c.V0 = ram.ReadU16(c.A3 + 30);
                    c.A2 = ram.ReadU16(c.A3 + 30);
                    ram.WriteU16(c.A3 + 14, (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = ram.ReadU16(c.A3 + 16);
                    c.V1 = ram.ReadU16(c.A3 + 28);
                    ram.WriteU16(c.A3 + 22, (ushort)c.A0);
                    ram.WriteU16(c.A3 + 10, (ushort)c.A0);
                    ram.WriteU16(c.A3 + 46, (ushort)c.A2);
                    ram.WriteU16(c.A3 + 34, (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = ram.ReadU16(c.A3 + 28);
                    c.V1 = c.A1 + c.V1;
                    ram.WriteU16(c.A3 + 20, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    ram.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = c.A1 - 3;
                    c.A1 = c.A1 + 3;
                    ram.WriteU16(c.A3 + 32, (ushort)c.V0);
                    ram.WriteU16(c.A3 + 44, (ushort)c.A1);
                    c.V0 = ram.ReadU16(c.S0 + 132);
                    c.V0 = c.V0 < 6 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 19;
                    } else {
                        c.V0 = 19;
                        c.V0 = 2;
                    }
                    ram.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = ram.ReadU32(c.A3 + 0);
                    if (c.A3 == 0) {
                        break;
                    }
                }
            }
        // Subtracting 0x8000 from the +4 word moves the y halfword at +6 up by half a unit per
        // frame.
        l12:
            c.V0 = ram.ReadU32(c.S0 + 4);
            c.V1 = 0xFFFF8000;
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.S0 + 4, c.V0);
        l13:
            c.RA = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Expects the target entity in A0 and a layout record of at least 10 bytes in A1. It
        /// derives each field from the record and two global halfwords.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_CreateEntityFromLayout(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory ram = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 32;
            ram.WriteU32(c.SP + 16, c.S0);

            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20, c.S1);
            ram.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 0x801A87C0;
            // DestroyEntity_bo5 runs on the target before any field is written, so the values
            // below land on whatever state that call leaves.
            DestroyEntity_bo5(c, m);
            // The low 10 bits of layout +4 are stored at +38 and index a word table at 0x80180398.
            // Value 5 reads 0x801803AC into +40.
            c.V0 = ram.ReadU16(c.S1 + 4);
            c.V0 = c.V0 & 0x3FF;
            ram.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 38);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32(c.At + 0x398);
            ram.WriteU32(c.S0 + 40, c.V0);
            // x and y at +2 and +6 are made relative by subtracting the halfwords at 0x8007308E
            // and 0x80073092. The vertical-range check tests against the second of these.
            c.V0 = ram.ReadU16(c.S1 + 0);
            c.V1 = ram.ReadU16(0x8007308E);
            c.V0 = c.V0 - c.V1;
            ram.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 2);
            c.V1 = ram.ReadU16(0x80073092);
            c.V0 = c.V0 - c.V1;
            ram.WriteU16(c.S0 + 6, (ushort)c.V0);
            // The halfword at +8 becomes the parameter word at +48 that EntityDamageDisplay
            // decodes.
            c.V0 = ram.ReadU16(c.S1 + 8);
            ram.WriteU16(c.S0 + 48, (ushort)c.V0);
            // Only the high byte of +6 is kept; the low byte is the slot index used by the
            // vertical-range check.
            c.V0 = ram.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            // Bits 10–12 of +4 go to +104, between the 10-bit value stored at +38 and the flag
            // bits 13–15.
            c.V0 = ram.ReadU16(c.S1 + 4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 0x7;
            ram.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// The _Impl body runs only when PreHook.Run returns true for the widescreen variant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_CreateEntityWhenInVerticalRange(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) BO5_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        /// <summary>
        /// A0 is a layout record. An entity is created only if its signed y at +2 lies in a window
        /// around the global at 0x80073092 and its flag bits allow it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_CreateEntityWhenInVerticalRange_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory ram = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 24;

            // The window is [global − 64, global + 288], with the lower bound clamped to 0 when
            // its 16-bit value is negative. Global 100 gives [36, 388]; global 20 gives [0, 308].
            c.V1 = ram.ReadU16(0x80073092);
            c.A1 = c.A0;
            ram.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 0x40;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.A2 = c.V1 + 288;
            if ((int)c.V0 < 0) {
                c.A0 = 0;
            }
            c.V1 = (uint)(short)ram.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    // Top three bits of layout +4: 0x8000 and values other than 0 and 0xA000
                    // create nothing. 0xA000 always creates, and 0 creates only into an empty
                    // slot.
                    c.V0 = ram.ReadU16(c.A1 + 0x4);
                    c.V1 = c.V0 & 0xE000;
                    c.V0 = 0x8000;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0) {
                            if (c.V1 != 0) {
                                goto done;
                            }
                        } else {
                            c.V0 = 0xA000;
                            if (c.V1 != c.V0) {
                                goto done;
                            }
                            goto doLayout;
                        }
                        // The slot is 188·(low byte of layout +6) + 0x800762D8, with 188 formed as
                        // ((2+1)·16−1)·4. A nonzero +0x26 in it, the field CreateEntityFromLayout
                        // fills with the value, means it is taken.
                        c.V1 = ram.ReadU8(c.A1 + 0x6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x800762D8;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = ram.ReadU16(c.A0 + 0x26);
                        if (c.V0 != 0) {
                            goto done;
                        }
                        goto createEntity;
                        // The 0xA000 case computes the same slot address without checking +0x26,
                        // so it can overwrite an occupied slot.
                        doLayout:
                        c.V0 = ram.ReadU8(c.A1 + 0x6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 0x800762D8;
                        c.A0 = c.A0 + c.V0;
                        // A0 now holds the slot and A1 still holds the layout record, matching
                        // what CreateEntityFromLayout expects.
                        createEntity:
                        c.RA = 0x801A8970;
                        BO5_CreateEntityFromLayout(c, m);
                    }
                }
            }
        done:
            c.RA = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// The _Impl body runs only when PreHook.Run returns true for the widescreen variant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_CreateEntityWhenInHorizontalRange(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) BO5_CreateEntityWhenInHorizontalRange_Impl(c, m);
        }
    }
}
