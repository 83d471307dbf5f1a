using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

using M = ZalriVel.Runtime.Memory.PSMemory;
#nullable disable

namespace Recompiled {
    public static unsafe partial class SoTN_dra {
#if false // Left out of the build (see README): needs func_800F548C, which nothing defines
        /// <summary>
        /// Clears a 16-row strip at the cursor and uploads it at x 384. Only an argument of exactly
        /// 2 widens it; the full word is compared, not just its low byte. That gives width 288 and
        /// 2304 bytes instead of width 256 and 2048 bytes: width * 8, since each row holds width /
        /// 2 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F9808(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 48u;
            c.A2 = c.A0;
            c.A0 = c.A2 & 255u;
            c.V0 = c.A2 ^ 2u;
            c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
            a.WriteU32(c.SP + 40u, c.S0);
            a.WriteU32(c.SP + 44u, c.RA);
            c.S0 = c.V0 << 5;
            c.RA = 2148505644u;
            func_800F548C(c, m);
            c.A2 = c.V0 & 255u;
            c.V0 = c.S0 + 256u;
            c.V0 = c.V0 << 3;
            c.A0 = 2148728832u;
            // A0 keeps the cursor value from before the loop, so the upload source is the start of
            // the zeroed area. The loop advances the cursor word by one per byte, leaving it past
            // the strip.
            c.A0 = a.ReadU32(c.A0 + 31052u);
            if ((int)c.V0 <= 0) {
                c.A1 = 0u;
            } else {
                c.A1 = 0u;
                c.A3 = c.V0;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = 2148728832u;
                    c.V0 = a.ReadU32(c.V0 + 31052u);
                    c.A1 = c.A1 + 1u;
                    c.V1 = c.V0 + 1u;
                    c.At = 2148728832u;
                    a.WriteU32(c.At + 31052u, c.V1);
                    a.WriteU8(c.V0, (byte)0);
                    c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            c.V0 = c.S0 + 256u;
            a.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 16u;
            c.A1 = 0u;
            // y is the low byte returned by func_800F548C, used without the origin words that the
            // other routines add.
            a.WriteU32(c.SP + 16u, c.A2);
            c.A2 = 0u;
            c.A3 = 384u;
            a.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2148505752u;
            Recompiled.SoTN_main.LoadTPage(c, m);
            c.RA = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP = c.SP + 48u;
        }
#endif

#if false // Left out of the build (see README): needs func_800F548C, which nothing defines
        /// <summary>
        /// Draws a string of big-endian two-byte codes, one 96-byte glyph per code (16 rows of 6
        /// bytes, width 12, height 16), uploading each glyph separately. Bit 256 of a1 adds 64 to
        /// the starting x. The low byte of a1 goes to func_800F548C, and the low byte of its result
        /// offsets y.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F98AC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 40u, c.S2);
            c.S2 = c.A1;
            c.V0 = c.S2 >> 2;
            a.WriteU32(c.SP + 36u, c.S1);
            c.S1 = c.V0 & 64u;
            a.WriteU32(c.SP + 44u, c.RA);
            c.A0 = c.S2 & 255u;
            c.RA = 2148505816u;
            func_800F548C(c, m);
            // An empty string uploads nothing and leaves the cursor unchanged.
            c.V1 = a.ReadU8(c.S0);
            if (c.V1 == 0u) {
                c.S2 = c.V0 & 255u;
            } else {
                c.S2 = c.V0 & 255u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = a.ReadU8(c.S0);
                    c.S0 = c.S0 + 1u;
                    c.V0 = a.ReadU8(c.S0);
                    c.S0 = c.S0 + 1u;
                    c.A1 = 0u;
                    c.A0 = c.A0 << 8;
                    c.A0 = c.A0 + c.V0;
                    c.RA = 2148505864u;
                    func_80106A28(c, m);
                    c.A1 = c.V0;
                    c.A0 = 0u;
                    // Copies the glyph to the cursor without moving it. The cursor advances by 96
                    // only after LoadTPage.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = 2148728832u;
                        c.V0 = a.ReadU32(c.V0 + 31052u);
                        c.V1 = a.ReadU8(c.A1);
                        c.V0 = c.V0 + c.A0;
                        c.A0 = c.A0 + 1u;
                        a.WriteU8(c.V0, (byte)c.V1);
                        c.V0 = (uint)((int)c.A0 < 96 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.A1 = c.A1 + 1u;
                    }
                    c.A1 = c.A1 + 1u;
                    c.A1 = 0u;
                    c.V0 = 12u;
                    a.WriteU32(c.SP + 20u, c.V0);
                    c.V0 = 16u;
                    c.A0 = 2148728832u;
                    c.A0 = a.ReadU32(c.A0 + 31052u);
                    c.A2 = 0u;
                    a.WriteU32(c.SP + 24u, c.V0);
                    c.V0 = 2148728832u;
                    c.V0 = a.ReadU32(c.V0 + 31060u);
                    c.A3 = 2148728832u;
                    c.A3 = a.ReadU32(c.A3 + 31056u);
                    c.V0 = c.S2 + c.V0;
                    c.A3 = c.S1 + c.A3;
                    a.WriteU32(c.SP + 16u, c.V0);
                    c.RA = 2148505972u;
                    Recompiled.SoTN_main.LoadTPage(c, m);
                    c.V0 = 2148728832u;
                    c.V0 = a.ReadU32(c.V0 + 31052u);
                    c.V0 = c.V0 + 96u;
                    c.At = 2148728832u;
                    a.WriteU32(c.At + 31052u, c.V0);
                    // The terminator is only checked at the start of a pair, so the zero must fall
                    // in that position.
                    c.V0 = a.ReadU8(c.S0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    // x moves 3 per glyph because 6 bytes per row equal three 16-bit units.
                    c.S1 = c.S1 + 3u;
                }
                c.S1 = c.S1 + 3u;
            }
            c.RA = a.ReadU32(c.SP + 44u);
            c.S2 = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 48u;
        }
#endif

#if false // Left out of the build (see README): needs func_800F548C, which nothing defines
        /// <summary>
        /// Lays out a string with proportional spacing into one 16-row strip at the cursor and
        /// uploads it with a single LoadTPage. a0 is the string, a1 carries position flags, and a2
        /// selects the narrow (nonzero) or wide (zero) strip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F99B8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 44u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 60u, c.S5);
            c.S5 = c.A1;
            a.WriteU32(c.SP + 56u, c.S4);
            // S4 is the strip's bytes per row: 60 when a2 is nonzero, 144 when it is zero. With 16
            // rows, S4 * 16 bytes are cleared (960 or 2304) and the upload width is S4 * 2 (120 or
            // 288).
            c.S4 = 60u;
            a.WriteU32(c.SP + 76u, c.RA);
            a.WriteU32(c.SP + 72u, c.FP);
            a.WriteU32(c.SP + 68u, c.S7);
            a.WriteU32(c.SP + 64u, c.S6);
            a.WriteU32(c.SP + 52u, c.S3);
            a.WriteU32(c.SP + 48u, c.S2);
            if (c.A2 != 0) {
                a.WriteU32(c.SP + 40u, c.S0);
            } else {
                a.WriteU32(c.SP + 40u, c.S0);
                c.S4 = 144u;
            }
            // Clearing writes at cursor + offset and leaves the cursor word unchanged. The cursor
            // only advances, by S4 * 16, after the upload at the end.
            c.V1 = c.S4 << 4;
            if ((int)c.V1 <= 0) {
                c.A1 = 0u;
            } else {
                c.A1 = 0u;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = 2148728832u;
                    c.V0 = a.ReadU32(c.V0 + 31052u);
                    c.V0 = c.V0 + c.A1;
                    c.A1 = c.A1 + 1u;
                    a.WriteU8(c.V0, (byte)0);
                    c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            // Bit 256 of a1 adds 64 to x through the >> 2 & 64 test, and bit 512 adds 32 more.
            // Only the low byte of a1 goes to func_800F548C, and the low byte of its result
            // offsets y.
            c.V0 = c.S5 >> 2;
            c.S6 = c.V0 & 64u;
            c.V0 = c.S5 & 512u;
            if (c.V0 == 0u) {
                c.S3 = 0u;
            } else {
                c.S3 = 0u;
                c.S6 = c.S6 + 32u;
                c.V0 = 4294966783u;
                c.S5 = c.S5 & c.V0;
            }
            c.A0 = c.S5 & 255u;
            c.RA = 2148506192u;
            func_800F548C(c, m);
            c.V1 = a.ReadU8(c.S1);
            // An empty string still produces a cleared, uploaded blank strip and still advances
            // the cursor.
            if (c.V1 == 0u) {
                c.S5 = c.V0 & 255u;
            } else {
                c.S5 = c.V0 & 255u;
                c.FP = 32u;
                c.S7 = 16u;
                c.S2 = 0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Characters are read in three ways. Lowercase 'a'..'z' become byte + 33312
                    // and uppercase 'A'..'Z' become byte + 33311, one byte each; for example 'a'
                    // (97) gives 33409 and 'A' (65) gives 33376. A byte of 32 becomes 33088.
                    // Anything else is a big-endian two-byte code.
                    c.S0 = a.ReadU8(c.S1);
                    c.V0 = c.S0 - 97u;
                    c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.S1 = c.S1 + 1u;
                    } else {
                        c.S1 = c.S1 + 1u;
                        c.V0 = 33312u;
                        c.A0 = c.S0 + c.V0;
                        goto block21;
                    }
                    c.V0 = c.S0 - 65u;
                    c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = 33311u;
                    } else {
                        c.V0 = 33311u;
                        c.A0 = c.S0 + c.V0;
                        goto block21;
                    }
                    c.A0 = c.S0 & 255u;
                    if (c.A0 != c.FP) {
                        c.A0 = c.A0 << 8;
                    } else {
                        c.A0 = c.A0 << 8;
                        c.A0 = 33088u;
                        goto block20;
                    }
                    // A two-byte code consumes both bytes. The code 33128 skips two further bytes,
                    // and the code 33088 is handled exactly like byte 32.
                    c.V0 = a.ReadU8(c.S1);
                    c.A0 = c.A0 + c.V0;
                    c.V0 = 33128u;
                    if (c.A0 != c.V0) {
                        c.S1 = c.S1 + 1u;
                    } else {
                        c.S1 = c.S1 + 1u;
                        c.S1 = c.S1 + 2u;
                    }
                    c.V0 = 33088u;
                    if (c.A0 != c.V0) {
                        goto block21;
                    }
                    c.S0 = 32u;
                    block20:
                    c.S2 = 2u;
                    block21:
                    c.A1 = 0u;
                    c.RA = 2148506356u;
                    func_80106A28(c, m);
                    c.A2 = c.V0;
                    c.T0 = c.S0 & 255u;
                    // Trims empty space on the left, in place in the buffer returned by
                    // func_80106A28. While all 16 rows have a zero first byte, each row's bytes
                    // 1..5 move down by one and byte 5 is zeroed. Characters with T0 == 32 skip
                    // the trim, so a space keeps its full blank width.
                    while (true) {
                        Interrupts.Poll(c, m);
                        if (c.T0 == c.FP) {
                            c.A1 = 0u;
                            break;
                        }
                        c.A1 = 0u;
                        c.V1 = c.A2;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU8(c.V1);
                            if (c.V0 != 0u) {
                                goto block27;
                            }
                            c.A1 = c.A1 + 1u;
                            c.V0 = (uint)((int)c.A1 < 16 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.V1 = c.V1 + 6u;
                        }
                        c.V1 = c.V1 + 6u;
                        block27:
                        if (c.A1 != c.S7) {
                            c.A1 = 0u;
                            break;
                        }
                        c.A1 = 0u;
                        c.A3 = 0u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A0 = c.A2 + c.A3;
                            c.V1 = 0u;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = a.ReadU8(c.A0 + 1u);
                                c.V1 = c.V1 + 1u;
                                a.WriteU8(c.A0, (byte)c.V0);
                                c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
                                if (c.V0 == 0u) {
                                    break;
                                }
                                c.A0 = c.A0 + 1u;
                            }
                            c.A0 = c.A0 + 1u;
                            a.WriteU8(c.A0, (byte)0);
                            c.A1 = c.A1 + 1u;
                            c.V0 = (uint)((int)c.A1 < 16 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.A3 = c.A3 + 6u;
                        }
                        c.A3 = c.A3 + 6u;
                    }
                    // A3 ends as the highest byte column (0..5) holding a nonzero byte in any row.
                    // It stays 0 for a blank glyph.
                    c.A1 = 0u;
                    c.A3 = 0u;
                    c.A0 = 0u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V1 = 0u;
                        c.T0 = c.A0;
                        c.V0 = c.T0 + c.V1;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = c.A2 + c.V0;
                            c.V0 = a.ReadU8(c.V0);
                            if (c.V0 == 0u) {
                                c.V0 = (uint)((int)c.A3 < (int)c.V1 ? 1 : 0);
                            } else {
                                c.V0 = (uint)((int)c.A3 < (int)c.V1 ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.A3 = c.V1;
                                }
                            }
                            c.V1 = c.V1 + 1u;
                            c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.V0 = c.T0 + c.V1;
                        }
                        c.V0 = c.T0 + c.V1;
                        c.A1 = c.A1 + 1u;
                        c.V0 = (uint)((int)c.A1 < 16 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.A0 = c.A0 + 6u;
                    }
                    c.A0 = c.A0 + 6u;
                    // Sets the advance from the rightmost column A3. The advance is A3 + 1 when no
                    // row uses the high nibble of column A3, A3 + 2 when one does, and never more
                    // than 6. Example: last nonzero byte in column 3 with low nibbles only gives 4
                    // bytes; a high nibble there gives 5; column 5 with a high nibble gives 6.
                    c.A1 = 0u;
                    c.V1 = c.A3;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = c.A2 + c.V1;
                        c.V0 = a.ReadU8(c.V0);
                        c.V0 = c.V0 & 240u;
                        if (c.V0 != 0u) {
                            goto block48;
                        }
                        c.A1 = c.A1 + 1u;
                        c.V0 = (uint)((int)c.A1 < 16 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.V1 = c.V1 + 6u;
                    }
                    c.V1 = c.V1 + 6u;
                    block48:
                    if (c.A1 == c.S7) {
                        c.V0 = (uint)((int)c.A3 < 6 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.A3 < 6 ? 1 : 0);
                        c.A3 = c.A3 + 1u;
                        c.V0 = (uint)((int)c.A3 < 6 ? 1 : 0);
                    }
                    if (c.V0 == 0u) {
                        c.A1 = 0u;
                    } else {
                        c.A1 = 0u;
                        c.A3 = c.A3 + 1u;
                    }
                    // Copies the six bytes of each of the 16 rows to cursor + S3, stepping S4
                    // bytes per row. All six bytes are written even when the advance is shorter.
                    // The bytes past the advance are zero because A3 lies beyond the last nonzero
                    // column, and the next glyph overwrites them.
                    c.T0 = c.S3;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V1 = a.ReadU8(c.A2);
                        c.A2 = c.A2 + 1u;
                        c.V0 = 2148728832u;
                        c.V0 = a.ReadU32(c.V0 + 31052u);
                        c.A1 = c.A1 + 1u;
                        c.A0 = c.T0 + c.V0;
                        a.WriteU8(c.A0, (byte)c.V1);
                        c.A0 = c.A0 + 1u;
                        c.V0 = a.ReadU8(c.A2);
                        c.A2 = c.A2 + 1u;
                        c.T0 = c.T0 + c.S4;
                        a.WriteU8(c.A0, (byte)c.V0);
                        c.A0 = c.A0 + 1u;
                        c.V0 = a.ReadU8(c.A2);
                        c.A2 = c.A2 + 1u;
                        a.WriteU8(c.A0, (byte)c.V0);
                        c.A0 = c.A0 + 1u;
                        c.V0 = a.ReadU8(c.A2);
                        c.A2 = c.A2 + 1u;
                        a.WriteU8(c.A0, (byte)c.V0);
                        c.A0 = c.A0 + 1u;
                        c.V0 = a.ReadU8(c.A2);
                        c.A2 = c.A2 + 1u;
                        a.WriteU8(c.A0, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A2);
                        a.WriteU8(c.A0 + 1u, (byte)c.V0);
                        c.V0 = (uint)((int)c.A1 < 16 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                    // S2 is 2 only for a space (byte 32 or code 33088), widening it by two bytes.
                    // It is reset to 0 before the next character.
                    c.V0 = c.A3 + c.S2;
                    c.S3 = c.S3 + c.V0;
                    // Once the pen offset S3 reaches the strip width S4, the rest of the string is
                    // dropped and the strip is uploaded as it stands.
                    c.V0 = (uint)((int)c.S3 < (int)c.S4 ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto block73;
                    }
                    c.V0 = a.ReadU8(c.S1);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S2 = 0u;
                }
                c.S2 = 0u;
            }
            block73:
            c.A1 = 0u;
            // LoadTPage takes its first four arguments in A0..A3 and the rest at SP+16, SP+20 and
            // SP+24. The source is the cursor. x is S6 plus the word at 2148728832 + 31056, and y
            // is S5 plus the word at + 31060. Width is S4 * 2 and height is 16.
            c.V0 = c.S4 << 1;
            a.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 16u;
            c.A0 = 2148728832u;
            c.A0 = a.ReadU32(c.A0 + 31052u);
            c.A2 = 0u;
            a.WriteU32(c.SP + 24u, c.V0);
            c.V0 = 2148728832u;
            c.V0 = a.ReadU32(c.V0 + 31060u);
            c.A3 = 2148728832u;
            c.A3 = a.ReadU32(c.A3 + 31056u);
            c.V0 = c.S5 + c.V0;
            c.A3 = c.S6 + c.A3;
            a.WriteU32(c.SP + 16u, c.V0);
            c.RA = 2148506868u;
            Recompiled.SoTN_main.LoadTPage(c, m);
            c.V1 = 2148728832u;
            c.V1 = a.ReadU32(c.V1 + 31052u);
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.At = 2148728832u;
            a.WriteU32(c.At + 31052u, c.V0);
            c.RA = a.ReadU32(c.SP + 76u);
            c.FP = a.ReadU32(c.SP + 72u);
            c.S7 = a.ReadU32(c.SP + 68u);
            c.S6 = a.ReadU32(c.SP + 64u);
            c.S5 = a.ReadU32(c.SP + 60u);
            c.S4 = a.ReadU32(c.SP + 56u);
            c.S3 = a.ReadU32(c.SP + 52u);
            c.S2 = a.ReadU32(c.SP + 48u);
            c.S1 = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP = c.SP + 80u;
        }
#endif

#if false // Left out of the build (see README): needs func_800F98AC, itself left out
        /// <summary>
        /// Sets the upload origin to x 0, y 256 and draws with func_800F98AC, passing a0 and a1
        /// through. A nonzero a2 first resets the cursor word to 2148007936 + 12260. With a2 zero,
        /// the cursor continues from the previous call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F9D40(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            if (c.A2 == 0u) {
                a.WriteU32(c.SP + 16u, c.RA);
            } else {
                a.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 12260u;
                c.At = 2148728832u;
                a.WriteU32(c.At + 31052u, c.V0);
            }
            c.V0 = 256u;
            c.At = 2148728832u;
            a.WriteU32(c.At + 31056u, 0u);
            c.At = 2148728832u;
            a.WriteU32(c.At + 31060u, c.V0);
            c.RA = 2148507000u;
            func_800F98AC(c, m);
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
#endif

#if false // Left out of the build (see README): needs func_800F99B8, itself left out
        /// <summary>
        /// Does the same setup as func_800F9D40, then draws through func_800F99B8 with a2 forced to
        /// 0, so the strip is the wide form of 144 bytes per row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F9D88(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            if (c.A2 == 0u) {
                a.WriteU32(c.SP + 16u, c.RA);
            } else {
                a.WriteU32(c.SP + 16u, c.RA);
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 12260u;
                c.At = 2148728832u;
                a.WriteU32(c.At + 31052u, c.V0);
            }
            c.V0 = 256u;
            c.At = 2148728832u;
            a.WriteU32(c.At + 31056u, 0u);
            c.At = 2148728832u;
            a.WriteU32(c.At + 31060u, c.V0);
            c.A2 = 0u;
            c.RA = 2148507072u;
            func_800F99B8(c, m);
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
#endif

        /// <summary>
        /// Copies up to 16 two-byte pairs from a0 to a1, stopping before a pair whose first byte is
        /// zero. No terminator is written, so the destination must already hold whatever should
        /// follow. An empty source copies nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F9DD0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A0);
                if (c.V0 == 0u) {
                    goto block5;
                }
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                c.V1 = c.V1 + 1u;
                a.WriteU8(c.A1, (byte)c.V0);
                c.A1 = c.A1 + 1u;
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.A1, (byte)c.V0);
                c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A1 = c.A1 + 1u;
            }
            c.A1 = c.A1 + 1u;
            block5: ;
        }

#if false // Left out of the build (see README): needs func_800F99B8, itself left out
        /// <summary>
        /// Draws five entries, indices 5n to 5n+4, for a0 = n. Each entry's 32-byte record holds
        /// two string pointers 16 bytes apart. Each string is copied to the stack buffer and drawn
        /// as a narrow strip of 60 bytes per row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F9E18(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 80u;
            c.V0 = c.A0 << 2;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.V0 + c.A0;
            a.WriteU32(c.SP + 68u, c.S3);
            c.S3 = c.S0 + 5u;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 64u, c.S2);
            // Only when n == 0 is the rectangle at 2148139008 + 11664 cleared to 0,0,0.
            // DrawSync(0) then waits for that clear to complete before any strip is uploaded.
            if (c.A0 != 0u) {
                a.WriteU32(c.SP + 60u, c.S1);
            } else {
                a.WriteU32(c.SP + 60u, c.S1);
                c.A0 = 2148139008u;
                c.A0 = c.A0 + 11664u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.A3 = 0u;
                c.RA = 2148507224u;
                Recompiled.SoTN_main.ClearImage(c, m);
                c.A0 = 0u;
                c.RA = 2148507232u;
                Recompiled.SoTN_main.DrawSync(c, m);
            }
            c.S1 = c.S0;
            c.V0 = (uint)((int)c.S1 < (int)c.S3 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 << 5;
            } else {
                c.V0 = c.S1 << 5;
                c.S2 = c.V0 + 16u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.At = 2148204544u;
                    c.At = c.At + c.S2;
                    c.A1 = a.ReadU32(c.At - 30960u);
                    c.A0 = c.SP + 16u;
                    c.RA = 2148507272u;
                    Recompiled.SoTN_main.strcpy(c, m);
                    // a1 for the first string is S0/2 + 128 for even S0 and S0/2 + 259 for odd S0.
                    // The value 259 carries bit 256, so odd entries start 64 further right.
                    // Example with n = 1: S0 = 5 gives 261 and S0 = 6 gives 131.
                    c.V0 = c.S0 & 1u;
                    if (c.V0 != 0u) {
                        c.A1 = c.S0 >> 31;
                    } else {
                        c.A1 = c.S0 >> 31;
                        c.A0 = c.SP + 16u;
                        c.A1 = c.S0 + c.A1;
                        c.A1 = (uint)((int)c.A1 >> 1);
                        c.A1 = c.A1 + 128u;
                        goto block4;
                    }
                    c.A0 = c.SP + 16u;
                    c.A1 = c.S0 + c.A1;
                    c.A1 = (uint)((int)c.A1 >> 1);
                    c.A1 = c.A1 + 259u;
                    block4:
                    c.A2 = 1u;
                    c.RA = 2148507328u;
                    func_800F99B8(c, m);
                    c.At = 2148204544u;
                    c.At = c.At + c.S2;
                    c.A1 = a.ReadU32(c.At - 30944u);
                    c.A0 = c.SP + 16u;
                    c.RA = 2148507348u;
                    Recompiled.SoTN_main.strcpy(c, m);
                    // The second string adds 512, which moves x by 32: the base is 640 for even S0
                    // and 771 for odd. While S0/2 stays small, the four strings of an even/odd
                    // pair take x offsets 0, 32, 64 and 96. Each strip row is 60 bytes, which is
                    // 30 16-bit units.
                    c.V0 = c.S0 & 1u;
                    if (c.V0 != 0u) {
                        c.A0 = c.SP + 16u;
                    } else {
                        c.A0 = c.SP + 16u;
                        c.A1 = c.S0 >> 31;
                        c.A1 = c.S0 + c.A1;
                        c.A1 = (uint)((int)c.A1 >> 1);
                        c.A1 = c.A1 + 640u;
                        goto block7;
                    }
                    c.A1 = c.S0 >> 31;
                    c.A1 = c.S0 + c.A1;
                    c.A1 = (uint)((int)c.A1 >> 1);
                    c.A1 = c.A1 + 771u;
                    block7:
                    c.A2 = 1u;
                    c.RA = 2148507404u;
                    func_800F99B8(c, m);
                    c.S2 = c.S2 + 32u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = (uint)((int)c.S1 < (int)c.S3 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 1u;
                }
                c.S0 = c.S0 + 1u;
            }
            c.RA = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
#endif

#if false // Left out of the build (see README): needs func_800F99B8, itself left out
        /// <summary>
        /// Handles slots i = 0..7, passing a1 = 128 + i, and reads a flag byte at 2148073472 +
        /// 30978 + 128 + i for each. Slots with bit 128 clear are skipped and leave the cursor
        /// unchanged. Otherwise the low 7 bits index a table with a 28-byte stride whose word gives
        /// a string pointer. That string is overlaid on the template and drawn as a wide strip at
        /// the cursor and origin left by earlier calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F9F40(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 68u, c.S1);
            c.S1 = 0u;
            a.WriteU32(c.SP + 72u, c.S2);
            c.S2 = 2148401152u;
            c.S2 = c.S2 - 14580u;
            a.WriteU32(c.SP + 64u, c.S0);
            c.S0 = 128u;
            a.WriteU32(c.SP + 76u, c.RA);
            while (true) {
                Interrupts.Poll(c, m);
                c.At = 2148073472u;
                c.At = c.At + c.S0;
                c.T0 = a.ReadU8(c.At + 30978u);
                c.V0 = c.T0 & 128u;
                if (c.V0 == 0u) {
                    c.T0 = c.T0 ^ 128u;
                } else {
                    // Worked index: flag byte 131 gives index 3, which is table offset 84.
                    c.T0 = c.T0 ^ 128u;
                    // The template is recopied for every slot because func_800F9DD0 writes no
                    // terminator. Without the fresh copy, bytes from a longer earlier string would
                    // remain after a shorter one.
                    c.A3 = c.SP + 16u;
                    c.A2 = 2148401152u;
                    c.A2 = c.A2 - 14612u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU32(c.A2);
                        c.V1 = a.ReadU32(c.A2 + 4u);
                        c.A0 = a.ReadU32(c.A2 + 8u);
                        c.A1 = a.ReadU32(c.A2 + 12u);
                        a.WriteU32(c.A3, c.V0);
                        a.WriteU32(c.A3 + 4u, c.V1);
                        a.WriteU32(c.A3 + 8u, c.A0);
                        a.WriteU32(c.A3 + 12u, c.A1);
                        c.A2 = c.A2 + 16u;
                        if (c.A2 == c.S2) {
                            break;
                        }
                        c.A3 = c.A3 + 16u;
                    }
                    c.A3 = c.A3 + 16u;
                    c.V0 = a.ReadU32(c.A2);
                    c.V1 = a.ReadU32(c.A2 + 4u);
                    c.A0 = (uint)(short)a.ReadU16(c.A2 + 8u);
                    c.A1 = (uint)(sbyte)a.ReadU8(c.A2 + 10u);
                    a.WriteU32(c.A3, c.V0);
                    a.WriteU32(c.A3 + 4u, c.V1);
                    a.WriteU16(c.A3 + 8u, (ushort)c.A0);
                    a.WriteU8(c.A3 + 10u, (byte)c.A1);
                    c.V0 = c.T0 << 3;
                    c.V0 = c.V0 - c.T0;
                    c.V0 = c.V0 << 2;
                    c.At = 2148204544u;
                    c.At = c.At + c.V0;
                    c.A0 = a.ReadU32(c.At - 31728u);
                    c.A1 = c.SP + 16u;
                    c.RA = 2148507640u;
                    func_800F9DD0(c, m);
                    c.A0 = c.SP + 16u;
                    c.A1 = c.S0;
                    c.A2 = 0u;
                    c.RA = 2148507656u;
                    func_800F99B8(c, m);
                }
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 1u;
            }
            c.S0 = c.S0 + 1u;
            c.RA = a.ReadU32(c.SP + 76u);
            c.S2 = a.ReadU32(c.SP + 72u);
            c.S1 = a.ReadU32(c.SP + 68u);
            c.S0 = a.ReadU32(c.SP + 64u);
            c.SP = c.SP + 80u;
        }
#endif
    }
}
#nullable restore
