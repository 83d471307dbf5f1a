/*
 * Two routines share fixed memory words: a 16-bit value at 2147942400+13274, another at
 * 2147942400+13278, a status word at 2147942400+12064 that they only OR bits into, and 36-byte
 * records reached from 2147942400+11360 and +11504. Each keeps its registers in the CpuContext,
 * saves the callee-saved ones in a stack frame, and walks a set of records. For each record it
 * builds a signed 16-bit point from those values plus an offset table at 2148204544-12608 or
 * -12576, then calls CheckCollision with a result area at SP+16. The bits read back from SP+16,
 * together with the record flags, decide whether the routine sets status bits and adds a record
 * halfword, or the halfword at SP+48, to one of the 16-bit values; each call writes that value at
 * most once and then stops. Both do nothing beyond building and tearing down the frame when the
 * word at 2148073472+29720 is nonzero, and every path leaves through one epilogue that restores
 * the saved registers and SP.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using System;

namespace Recompiled;

public static partial class SoTN_dra {
    /// <summary>
    /// Runs up to three passes over records at offsets 36, 72 and 108 (S2 = 1..3, S1 = 36·S2, S3
    /// the record's flag word, S4 = 4·S2 into the offset table). If no pass ends the call, one
    /// probe follows at table entry 0, then two more passes for the offset-72 and offset-108
    /// records. Results go only to memory and context registers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CheckCeiling(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // The sized reads and writes need PSMemory; the cast throws if another IMemory is passed.
        var a = (PSMemory) (m);
        c.V0 = 2148073472u;
        // A nonzero word here makes the body below be skipped; only the frame is built and torn
        // down.
        c.V0 = a.ReadU32(c.V0 + 29720u);
        // Reserves 112 bytes: the ten saved registers fill SP+72..SP+108, and SP+16 onward is the
        // result area handed to CheckCollision in A2, with a halfword read back from SP+48.
        c.SP = c.SP - 112u;
        a.WriteU32(c.SP + 80u, c.S2);
        // S2 counts passes, and S5 and S6 hold the addresses of the 16-bit value and the status
        // word for the whole call; each callee-saved register is stored before it is changed.
        c.S2 = 1u;
        a.WriteU32(c.SP + 92u, c.S5);
        c.S5 = 2147942400u;
        c.S5 = c.S5 + 13278u;
        a.WriteU32(c.SP + 96u, c.S6);
        c.S6 = 2147942400u;
        c.S6 = c.S6 + 12064u;
        a.WriteU32(c.SP + 108u, c.RA);
        a.WriteU32(c.SP + 104u, c.FP);
        a.WriteU32(c.SP + 100u, c.S7);
        a.WriteU32(c.SP + 88u, c.S4);
        a.WriteU32(c.SP + 84u, c.S3);
        a.WriteU32(c.SP + 76u, c.S1);
        // Both branches save S0; the nonzero case then falls straight to the epilogue at l223.
        if (c.V0 != 0u) {
            a.WriteU32(c.SP + 72u, c.S0);
        } else {
            a.WriteU32(c.SP + 72u, c.S0);
            // S7 points 12 bytes past the status word; S3 = S6 - 668 = 2147942400+11396, the flag
            // word of the offset-36 record from base 11360, so S3 and 11360+S1 stay equal as both
            // step by 36.
            c.S7 = c.S6 + 12u;
            c.S3 = c.S6 - 668u;
            c.S1 = 36u;
            c.S4 = 4u;
            while (true) {
                // Poll runs at the top of every pass.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.S3);
                // Records whose flag word has 64 set go straight to l180.
                c.V0 = c.V0 & 64u;
                if (c.V0 == 0u) {
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12076u);
                    c.V0 = c.V0 & 2u;
                    if (c.V0 != 0u) {
                        c.V1 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V1 & 16u;
                        if (c.V0 == 0u) {
                            c.V0 = 4294967292u;
                        } else {
                            c.V0 = 4294967292u;
                            c.V0 = c.V1 & c.V0;
                            a.WriteU32(c.SP + 16u, c.V0);
                        }
                    }
                    c.V1 = a.ReadU32(c.S3);
                    c.V0 = 1u;
                    // S0 keeps the flag bits 34817 for the 2049 comparison at ra_0c5fc. The probe
                    // below runs when those bits equal exactly 1 or when 32768 is set; otherwise
                    // control jumps to ra_0c5fc with V0 = 2049.
                    c.S0 = c.V1 & 34817u;
                    if (c.S0 == c.V0) {
                        c.V0 = c.V1 & 32768u;
                    } else {
                        c.V0 = c.V1 & 32768u;
                        if (c.V0 == 0u) {
                            c.V0 = 2049u;
                            goto ra_0c5fc;
                        }
                        c.V0 = 2049u;
                    }
                    // If the word at S7 has either low bit set, the probe also needs the record's
                    // 1 bit, or the pass is skipped.
                    c.V0 = a.ReadU32(c.S7);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 == 0u) {
                        c.A2 = c.SP + 16u;
                    } else {
                        c.A2 = c.SP + 16u;
                        c.V0 = c.V1 & 1u;
                        if (c.V0 == 0u) {
                            goto l180;
                        }
                    }
                    // Probe point: A0 = halfword at +13274 plus the table halfword at
                    // 2148204544-12608+S4; A1 = value at S5 plus the next table halfword, the
                    // record halfword at offset 16, and 1. Shifting left and then arithmetically
                    // right by 16 keeps the low 16 bits as a signed number, so 65535 becomes -1
                    // and 70000 becomes 4464.
                    c.A3 = 0u;
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU16(c.A0 + 13274u);
                    c.At = 2148204544u;
                    c.At = c.At + c.S4;
                    c.V0 = a.ReadU16(c.At - 12608u);
                    c.A1 = a.ReadU16(c.S5);
                    c.At = 2147942400u;
                    c.At = c.At + c.S1;
                    c.V1 = a.ReadU16(c.At + 11376u);
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 16;
                    c.At = 2148204544u;
                    c.At = c.At + c.S4;
                    c.V0 = a.ReadU16(c.At - 12606u);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = c.A1 + c.V0;
                    c.A1 = c.A1 + c.V1;
                    c.A1 = c.A1 + 1u;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // RA gets a fixed value before each CheckCollision call; the caller's RA stays
                    // saved at SP+108 for the epilogue.
                    c.RA = 2148584236u;
                    CheckCollision(c, m);
                    // After the call, if the word at S7 has 2 set and the result word has 16 set,
                    // the result's low two bits are cleared (4294967292 keeps every other bit), so
                    // the 1 test below then fails.
                    c.V0 = a.ReadU32(c.S7);
                    c.V0 = c.V0 & 2u;
                    if (c.V0 != 0u) {
                        c.V1 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V1 & 16u;
                        if (c.V0 == 0u) {
                            c.V0 = 4294967292u;
                        } else {
                            c.V0 = 4294967292u;
                            c.V0 = c.V1 & c.V0;
                            a.WriteU32(c.SP + 16u, c.V0);
                        }
                    }
                    // A0 keeps the result word. With its 1 bit clear, the block just below runs
                    // and always either ends the call or skips the pass; with it set, V1 = A0 &
                    // 2051 picks one of the hit cases further down.
                    c.A0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.A0 & 1u;
                    if (c.V0 != 0u) {
                        c.V1 = c.A0 & 2051u;
                    } else {
                        c.V1 = c.A0 & 2051u;
                        // If the record's flag word is exactly 1 and the signed word at +13284 is
                        // positive, the pass is skipped; otherwise 2 is ORed into the status word.
                        c.V1 = a.ReadU32(c.S3);
                        c.V0 = 1u;
                        if (c.V1 == c.V0) {
                            c.V0 = 2147942400u;
                            c.V0 = a.ReadU32(c.V0 + 13284u);
                            if ((int)c.V0 > 0) goto l180;
                        }
                        c.V0 = a.ReadU32(c.S6);
                        c.V0 = c.V0 | 2u;
                        a.WriteU32(c.S6, c.V0);
                        // If the status now has 1, or the word at +12068 has both bits of 65, the
                        // call ends after the status update alone.
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u) {
                            c.V1 = 65u;
                            goto l223;
                        }
                        c.V1 = 65u;
                        c.V0 = 2147942400u;
                        c.V0 = a.ReadU32(c.V0 + 12068u);
                        c.V0 = c.V0 & 65u;
                        if (c.V0 == c.V1) goto l223;
                        // Otherwise the value at S5 grows by the record halfword at offset 16 when
                        // the flags have 32768, or else by the one at offset 32. l253 stores the
                        // sum as 16 bits, wrapping past 65535, and the call ends.
                        c.At = 2147942400u;
                        c.At = c.At + c.S1;
                        c.V0 = a.ReadU32(c.At + 11360u);
                        c.V0 = c.V0 & 32768u;
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU16(c.S5);
                            c.At = 2147942400u;
                            c.At = c.At + c.S1;
                            c.V1 = a.ReadU16(c.At + 11376u);
                            c.V0 = c.V0 + c.V1;
                            goto l253;
                        }
                        c.V0 = a.ReadU16(c.S5);
                        c.At = 2147942400u;
                        c.At = c.At + c.S1;
                        c.V1 = a.ReadU16(c.At + 11392u);
                        c.V0 = c.V0 + c.V1;
                        goto l253;
                    }
                    // Hit with A0 & 2051 equal to 2049: on pass 1, the status gets 2050 plus A0's
                    // bits 12–14 shifted down into bits 8–10 (1792 masks them); for example, A0 =
                    // 12288 gives 768, so 2818 is ORed in.
                    c.V0 = 2049u;
                    if (c.V1 != c.V0) {
                        c.V0 = c.A0 & 2048u;
                    } else {
                        c.V0 = c.A0 & 2048u;
                        c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = c.A0 >> 4;
                        } else {
                            c.V0 = c.A0 >> 4;
                            c.V1 = a.ReadU32(c.S6);
                            c.V0 = c.V0 & 1792u;
                            c.V1 = c.V1 | 2050u;
                            c.V1 = c.V1 | c.V0;
                            a.WriteU32(c.S6, c.V1);
                            c.V1 = c.V1 & 1u;
                            if (c.V1 != 0u) goto l223;
                            // Unless the status has 1, the value at S5 becomes itself plus 1, plus
                            // the offset-16 record halfword, plus the SP+48 halfword, summed at
                            // l171.
                            c.V0 = a.ReadU16(c.S5);
                            c.At = 2147942400u;
                            c.At = c.At + c.S1;
                            c.V1 = a.ReadU16(c.At + 11376u);
                            c.A0 = a.ReadU16(c.SP + 48u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 + c.A0;
                            goto l171;
                        }
                        // Passes 2 and 3 copy the result instead. On pass 2, when A0 & 18433
                        // equals 2049, A0 goes to +11288 and the word at +11304 to +11296. On pass
                        // 3, when A0 & 18433 equals 18433, A0 goes to +11324 and +11340 to +11332.
                        // Both then fall to the 2048 test.
                        c.V0 = 2u;
                        if (c.S2 != c.V0) {
                            c.V0 = 3u;
                        } else {
                            c.V0 = 3u;
                            c.V0 = c.A0 & 18433u;
                            if (c.V0 != c.V1) {
                                c.V0 = 3u;
                            } else {
                                c.V0 = 3u;
                                c.V0 = 2147942400u;
                                c.V0 = a.ReadU32(c.V0 + 11304u);
                                c.At = 2147942400u;
                                a.WriteU32(c.At + 11288u, c.A0);
                                c.At = 2147942400u;
                                a.WriteU32(c.At + 11296u, c.V0);
                                c.V0 = 3u;
                            }
                        }
                        if (c.S2 != c.V0) {
                            c.V0 = c.A0 & 2048u;
                        } else {
                            c.V0 = c.A0 & 2048u;
                            c.V1 = c.A0 & 18433u;
                            c.V0 = 18433u;
                            if (c.V1 != c.V0) {
                                c.V0 = c.A0 & 2048u;
                            } else {
                                c.V0 = c.A0 & 2048u;
                                c.V0 = 2147942400u;
                                c.V0 = a.ReadU32(c.V0 + 11340u);
                                c.At = 2147942400u;
                                a.WriteU32(c.At + 11324u, c.A0);
                                c.At = 2147942400u;
                                a.WriteU32(c.At + 11332u, c.V0);
                                c.V0 = c.A0 & 2048u;
                            }
                        }
                    }
                    // With 2048 clear in A0, the status and S5 update matches the pass-1 case
                    // above; with it set, control goes on to ra_0c5fc with V0 = 2049.
                    if (c.V0 != 0u) {
                        c.V0 = 2049u;
                    } else {
                        c.V0 = 2049u;
                        c.V0 = c.A0 >> 4;
                        c.V1 = a.ReadU32(c.S6);
                        c.V0 = c.V0 & 1792u;
                        c.V1 = c.V1 | 2050u;
                        c.V1 = c.V1 | c.V0;
                        a.WriteU32(c.S6, c.V1);
                        c.V1 = c.V1 & 1u;
                        if (c.V1 != 0u) goto l223;
                        c.V0 = a.ReadU16(c.S5);
                        c.At = 2147942400u;
                        c.At = c.At + c.S1;
                        c.V1 = a.ReadU16(c.At + 11376u);
                        c.A0 = a.ReadU16(c.SP + 48u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + c.A0;
                        goto l171;
                    }
                    // Only pass 1 acts here, and only when the saved flag bits S0 equal 2049. It
                    // ORs 2050 plus the record flags' bits 12–14 (moved to 8–10) into the status,
                    // then adds the offset-32 halfword to S5 unless the status has 1. Every other
                    // case goes on to the next pass.
                    ra_0c5fc: 
                    if (c.S0 != c.V0) {
                        c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU32(c.S6);
                            c.V1 = a.ReadU32(c.S3);
                            c.V0 = c.V0 | 2050u;
                            c.V1 = c.V1 >> 4;
                            c.V1 = c.V1 & 1792u;
                            c.V0 = c.V0 | c.V1;
                            a.WriteU32(c.S6, c.V0);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u) goto l223;
                            c.V0 = a.ReadU16(c.S5);
                            c.At = 2147942400u;
                            c.At = c.At + c.S1;
                            c.V1 = a.ReadU16(c.At + 11392u);
                            c.V0 = c.V0 + c.V1;
                            goto l253;
                        }
                    }
                }
                // S3 and S1 step one 36-byte record and S2 steps by 1; the loop stops after S2 =
                // 3, and S4 steps by 4 on both the looping path and the exit path.
                l180: 
                c.S3 = c.S3 + 36u;
                c.S1 = c.S1 + 36u;
                c.S2 = c.S2 + 1u;
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S4 = c.S4 + 4u;
            }
            c.S4 = c.S4 + 4u;
            // A positive signed word at +13284 ends the call. Otherwise one more probe uses table
            // entry 0 (S0 = 2148204544-12608) and subtracts 10 from the second coordinate's sum.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 13284u);
            if ((int)c.V0 > 0) {
                c.A2 = c.SP + 16u;
                goto l223;
            }
            c.A2 = c.SP + 16u;
            c.S0 = 2148204544u;
            c.S0 = c.S0 - 12608u;
            c.A3 = 0u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU16(c.A0 + 13274u);
            c.V0 = a.ReadU16(c.S0);
            c.A1 = a.ReadU16(c.S5);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 16;
            c.V0 = 2148204544u;
            c.V0 = a.ReadU16(c.V0 - 12606u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 - 10u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2148584928u;
            CheckCollision(c, m);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // A hit here ends the call with nothing changed. Otherwise S2 = 2 and 3 follow: S7 is
            // fixed at +11468, the offset-108 record's flags, so S7-36 is the offset-72 record; S3
            // and S4 walk the table from entry 2's halfwords (base+8, base+10) in steps of 4.
            if (c.V0 != 0u) {
                c.S2 = 2u;
                goto l223;
            }
            c.S2 = 2u;
            c.S7 = 2147942400u;
            c.S7 = c.S7 + 11468u;
            c.S1 = 72u;
            c.S4 = c.S0 + 10u;
            c.S3 = c.S0 + 8u;
            l187: 
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // If both the offset-108 and the offset-72 records have 2048 set, the call ends.
            c.V0 = a.ReadU32(c.S7);
            c.V0 = c.V0 & 2048u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU32(c.S7 - 36u);
                c.V0 = c.V0 & 2048u;
                if (c.V0 != 0u) goto l223;
            }
            c.At = 2147942400u;
            c.At = c.At + c.S1;
            // S0 holds this pass's record flags (S1 = 72, then 108). FP holds the status bits this
            // pass may set: 2050 plus flag bits 12–14 moved to 8–10, so flags of 4096 give 2306.
            c.S0 = a.ReadU32(c.At + 11360u);
            c.V0 = c.S0 >> 4;
            c.V0 = c.V0 & 1792u;
            c.FP = c.V0 + 2050u;
            c.V0 = c.S0 & 2048u;
            // A record without 2048 goes on to the next pass.
            if (c.V0 == 0u) {
                c.V0 = 2u;
                goto l222;
            }
            c.V0 = 2u;
            // Pass 2 expects 16384 set, takes A1 from the halfword at offset 4 of the offset-72
            // record, and sets V1 to that value signed plus 8. Pass 3 expects 16384 clear, reads
            // offset 12 of the offset-108 record, and sets V1 to 8 minus it.
            if (c.S2 != c.V0) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                c.A0 = 16384u;
                c.V0 = (uint)(short)a.ReadU16(c.S7 - 32u);
                c.A1 = a.ReadU16(c.S7 - 32u);
                c.V1 = c.V0 + 8u;
                goto l215;
            }
            c.V0 = 8u;
            c.V1 = (uint)(short)a.ReadU16(c.S7 + 12u);
            c.A1 = a.ReadU16(c.S7 + 12u);
            c.V1 = c.V0 - c.V1;
            l215: 
            c.V0 = c.S0 & 16384u;
            if (c.V0 != c.A0) {
                c.A2 = c.SP + 16u;
                goto l221;
            }
            c.A2 = c.SP + 16u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU16(c.A0 + 13274u);
            c.V0 = a.ReadU16(c.S3);
            c.A3 = 0u;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A1 + c.A0;
            c.A0 = c.A0 << 16;
            c.A1 = a.ReadU16(c.S5);
            c.V0 = a.ReadU16(c.S4);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2148585160u;
            CheckCollision(c, m);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto l222;
            c.V0 = a.ReadU32(c.S6);
            c.V0 = c.FP | c.V0;
            a.WriteU32(c.S6, c.V0);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) goto l223;
            c.V0 = a.ReadU16(c.S5);
            c.V1 = a.ReadU16(c.SP + 48u);
            // l171 and l253 are the shared tails that store V0 as 16 bits to S5 and end the call;
            // earlier branches jump here with V0 and V1 already set.
            l171: 
            c.V0 = c.V0 + c.V1;
            l253: 
            a.WriteU16(c.S5, (ushort)c.V0);
            goto l223;
            // On a mismatch, a positive V1 and the flags' 1 bit trigger a probe with the offset-8
            // record halfword added to the second coordinate. A hit adds the SP+48 halfword plus
            // that offset-8 halfword to S5 only while the status lacks 1, then ORs FP into the
            // status either way and ends the call.
            l221: 
            if ((int)c.V1 <= 0) {
                c.V0 = c.S0 & 1u;
            } else {
                c.V0 = c.S0 & 1u;
                if (c.V0 == 0u) {
                    c.A2 = c.SP + 16u;
                } else {
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU16(c.A0 + 13274u);
                    c.V0 = a.ReadU16(c.S3);
                    c.At = 2147942400u;
                    c.At = c.At + c.S1;
                    c.V1 = a.ReadU16(c.At + 11368u);
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A1 + c.A0;
                    c.A0 = c.A0 << 16;
                    c.A1 = a.ReadU16(c.S5);
                    c.V0 = a.ReadU16(c.S4);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = c.A1 + c.V0;
                    c.A1 = c.A1 + c.V1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 2148585320u;
                    CheckCollision(c, m);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU32(c.S6);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 == 0u) {
                            c.V0 = a.ReadU16(c.SP + 48u);
                            c.At = 2147942400u;
                            c.At = c.At + c.S1;
                            c.A0 = a.ReadU16(c.At + 11368u);
                            c.V1 = a.ReadU16(c.S5);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 + c.V0;
                            a.WriteU16(c.S5, (ushort)c.V1);
                        }
                        c.V0 = a.ReadU32(c.S6);
                        c.V0 = c.FP | c.V0;
                        a.WriteU32(c.S6, c.V0);
                        goto l223;
                    }
                }
            }
            // Next pass of the second loop; after S2 = 3 control falls into the epilogue.
            l222: 
            c.S1 = c.S1 + 36u;
            c.S4 = c.S4 + 4u;
            c.S2 = c.S2 + 1u;
            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            if (c.V0 != 0u) {
                c.S3 = c.S3 + 4u;
                goto l187;
            }
            c.S3 = c.S3 + 4u;
        }
        // Every path ends here: the registers saved at entry are restored and the 112-byte frame
        // is released.
        l223: 
        c.RA = a.ReadU32(c.SP + 108u);
        c.FP = a.ReadU32(c.SP + 104u);
        c.S7 = a.ReadU32(c.SP + 100u);
        c.S6 = a.ReadU32(c.SP + 96u);
        c.S5 = a.ReadU32(c.SP + 92u);
        c.S4 = a.ReadU32(c.SP + 88u);
        c.S3 = a.ReadU32(c.SP + 84u);
        c.S2 = a.ReadU32(c.SP + 80u);
        c.S1 = a.ReadU32(c.SP + 76u);
        c.S0 = a.ReadU32(c.SP + 72u);
        c.SP = c.SP + 112u;
    }
    /// <summary>
    /// Either clamps the value at +13274 to 248, or probes up to seven records. On the first case
    /// that qualifies it ORs 4 into the status word at +12064 and adds a record halfword to the
    /// value at +13274.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CheckWallRight(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var a = (PSMemory) (m);
        // Uses a 96-byte frame; S7 = +13278, S6 = S7 - 4 = +13274 and S5 = the status word stay
        // fixed for the call.
        c.SP = c.SP - 96u;
        a.WriteU32(c.SP + 84u, c.S7);
        c.S7 = 2147942400u;
        c.S7 = c.S7 + 13278u;
        a.WriteU32(c.SP + 80u, c.S6);
        c.S6 = c.S7 - 4u;
        a.WriteU32(c.SP + 76u, c.S5);
        c.S5 = 2147942400u;
        c.S5 = c.S5 + 12064u;
        c.V1 = 2148073472u;
        c.V1 = a.ReadU32(c.V1 + 29856u);
        c.V0 = 24u;
        a.WriteU32(c.SP + 88u, c.RA);
        a.WriteU32(c.SP + 72u, c.S4);
        a.WriteU32(c.SP + 68u, c.S3);
        a.WriteU32(c.SP + 64u, c.S2);
        a.WriteU32(c.SP + 60u, c.S1);
        // If the word at 2148073472+29856 is 24, 56 or 18, the clamp test below runs; any other
        // value goes to l0.
        if (c.V1 == c.V0) {
            a.WriteU32(c.SP + 56u, c.S0);
        } else {
            a.WriteU32(c.SP + 56u, c.S0);
            c.V0 = 56u;
            if (c.V1 == c.V0) {
                c.V0 = 18u;
            } else {
                c.V0 = 18u;
                if (c.V1 != c.V0) {
                    goto l0;
                }
            }
        }
        // A signed value at S6 of 248 or more is set to 248, and 4 is ORed into the status, ending
        // the call; for example, 260 becomes 248, while 247 or any negative value falls through to
        // l0.
        c.V0 = (uint)(short)a.ReadU16(c.S6);
        c.V0 = (uint)((int)c.V0 < 248 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V1 = 248u;
        } else {
            c.V1 = 248u;
            c.V0 = a.ReadU32(c.S5);
            a.WriteU16(c.S6, (ushort)c.V1);
            goto la;
        }
        l0: 
        c.V0 = 2148073472u;
        c.V0 = a.ReadU32(c.V0 + 29720u);
        if (c.V0 != 0u) goto l91;
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 12068u;
        c.V0 = a.ReadU32(c.V1);
        // If the word at +12068 masked by 52227 is 32771, 2051 or 34819, only 4 is ORed into the
        // status; otherwise the record loop starts with S1 = 0.
        c.S0 = c.V0 & 52227u;
        c.V0 = 32771u;
        if (c.S0 == c.V0) {
            c.V0 = 2051u;
        } else {
            c.V0 = 2051u;
            if (c.S0 == c.V0) {
                c.V0 = 34819u;
            } else {
                c.V0 = 34819u;
                if (c.S0 != c.V0) {
                    c.S1 = 0u;
                    goto l3;
                }
                c.S1 = 0u;
            }
        }
        c.V0 = a.ReadU32(c.S5);
        la: 
        c.V0 = c.V0 | 4u;
        a.WriteU32(c.S5, c.V0);
        goto l91;
        // l2 handles a probe whose result lacks the 1 bit: it ORs 4 into the status, adds the
        // current record's offset-4 halfword (the same one S2 points to) to the value at S6,
        // stores it and ends.
        l2: 
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.S5);
        c.V0 = c.V0 | 4u;
        a.WriteU32(c.S5, c.V0);
        c.V0 = a.ReadU16(c.S6);
        c.At = 2147942400u;
        c.At = c.At + c.S4;
        c.V1 = a.ReadU16(c.At + 11508u);
        c.V0 = c.V0 + c.V1;
        goto l86;
        l3: 
        c.S2 = c.V1 - 560u;
        c.S4 = 0u;
        c.S3 = 0u;
        l4: 
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.At = 2147942400u;
        c.At = c.At + c.S4;
        c.V0 = a.ReadU32(c.At + 11504u);
        // Only records whose flags masked by 51203 equal 49153, 49155, 18433, 18435, 32771, 2051
        // or 3 are probed; the rest go straight to l6.
        c.S0 = c.V0 & 51203u;
        c.V0 = 49153u;
        if (c.S0 == c.V0) {
            c.A2 = c.SP + 16u;
        } else {
            c.A2 = c.SP + 16u;
            c.V0 = 49155u;
            if (c.S0 == c.V0) {
                c.V0 = 18433u;
            } else {
                c.V0 = 18433u;
                if (c.S0 == c.V0) {
                    c.V0 = 18435u;
                } else {
                    c.V0 = 18435u;
                    if (c.S0 == c.V0) {
                        c.V0 = 32771u;
                    } else {
                        c.V0 = 32771u;
                        if (c.S0 == c.V0) {
                            c.V0 = 2051u;
                        } else {
                            c.V0 = 2051u;
                            if (c.S0 == c.V0) {
                                c.V0 = 3u;
                            } else {
                                c.V0 = 3u;
                                if (c.S0 != c.V0) {
                                    goto l6;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Probe point: A0 = value at S6 + table halfword at 2148204544-12576+S3 + the record
        // halfword at S2 - 1; A1 = value at S7 + the next table halfword; each is kept as signed
        // 16 bits.
        c.A3 = 0u;
        c.A0 = a.ReadU16(c.S6);
        c.At = 2148204544u;
        c.At = c.At + c.S3;
        c.V0 = a.ReadU16(c.At - 12576u);
        c.V1 = a.ReadU16(c.S2);
        c.A1 = a.ReadU16(c.S7);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + c.V1;
        c.A0 = c.A0 - 1u;
        c.A0 = c.A0 << 16;
        c.At = 2148204544u;
        c.At = c.At + c.S3;
        c.V0 = a.ReadU16(c.At - 12574u);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2148585916u;
        CheckCollision(c, m);
        c.V0 = a.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        // A result without the 1 bit goes to l2 and ends the call; with it set, the record is
        // judged at l6.
        if (c.V0 == 0u) goto l2;
        l6: 
        c.A0 = a.ReadU32(c.S5);
        c.V0 = c.A0 & 1u;
        if (c.V0 != 0u) {
            c.V1 = c.S0 & 51200u;
            goto l8b;
        }
        c.V1 = c.S0 & 51200u;
        c.V0 = 32768u;
        // Masked flags of exactly 32768 on any record but the first check the first record's flags
        // (the word at +11504). If 2048 is set there, or none of 34818 is, 4 is ORed into the
        // status and this record's offset-4 halfword is added to S6. The first record, or a 34818
        // bit, moves on to the next record.
        if (c.V1 == c.V0) {
            if (c.S1 == 0u) {
                c.V0 = 2048u;
                goto lb4;
            }
            c.V0 = 2048u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 + 11504u);
            c.V0 = c.V1 & 2048u;
            if (c.V0 != 0u) {
                c.V0 = c.A0 | 4u;
                goto l82;
            }
            c.V0 = c.A0 | 4u;
            c.V0 = c.V1 & 34818u;
            if (c.V0 != 0u) {
                c.V1 = c.S0 & 51200u;
            } else {
                c.V1 = c.S0 & 51200u;
                c.V0 = c.A0 | 4u;
                goto l82;
            }
        }
        c.V0 = 2048u;
        // Masked flags of exactly 2048 act the same way, except on the last record (S1 = 6). They
        // act only when the word at +11720 (offset 216, the record S1 = 6 reads) has 32768 set or
        // none of 34818.
        lb4: 
        if (c.V1 != c.V0) {
            c.V0 = 6u;
            goto l8b;
        }
        c.V0 = 6u;
        if (c.S1 == c.V0) goto l8b;
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 + 11720u);
        c.V0 = c.V1 & 32768u;
        if (c.V0 != 0u) {
            c.V0 = c.V1 & 34818u;
        } else {
            c.V0 = c.V1 & 34818u;
            if (c.V0 != 0u) goto l8b;
        }
        c.V0 = a.ReadU32(c.S5);
        c.V0 = c.V0 | 4u;
        // l82 stores the status, then adds the halfword at S2 to the value at S6; l86 writes the
        // result as 16 bits, wrapping past 65535.
        l82: 
        a.WriteU32(c.S5, c.V0);
        c.V0 = a.ReadU16(c.S6);
        c.V1 = a.ReadU16(c.S2);
        c.V0 = c.V0 + c.V1;
        l86: 
        a.WriteU16(c.S6, (ushort)c.V0);
        goto l91;
        // Next record; after seven records (S1 = 0..6) control reaches the epilogue with nothing
        // changed.
        l8b: 
        c.S2 = c.S2 + 36u;
        c.S4 = c.S4 + 36u;
        c.S1 = c.S1 + 1u;
        c.V0 = (uint)((int)c.S1 < 7 ? 1 : 0);
        if (c.V0 != 0u) {
            c.S3 = c.S3 + 4u;
            goto l4;
        }
        c.S3 = c.S3 + 4u;
        l91: 
        c.RA = a.ReadU32(c.SP + 88u);
        c.S7 = a.ReadU32(c.SP + 84u);
        c.S6 = a.ReadU32(c.SP + 80u);
        c.S5 = a.ReadU32(c.SP + 76u);
        c.S4 = a.ReadU32(c.SP + 72u);
        c.S3 = a.ReadU32(c.SP + 68u);
        c.S2 = a.ReadU32(c.SP + 64u);
        c.S1 = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 96u;
    }
}
