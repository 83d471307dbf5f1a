/*
 * Renders one character of a byte string into a 16-row, 6-bytes-per-row pixel block at a
 * caller-supplied destination, then advances a 16-bit cursor. RBO2_BlitChar turns the next one- or
 * two-byte character into a 16-bit code and fetches its glyph through a function pointer held in
 * memory. It then shifts the glyph so no empty byte column leads, measures its width from the
 * rightmost used column, and copies it row by row. The return register gets the string position
 * after the consumed bytes. func_801A7B64 lets a script pre-hook veto or run its implementation.
 */
using System.Numerics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled.Translation;

namespace Recompiled {
    public static partial class SoTN_rbo2 {
        /// <summary>
        /// Arguments are A0 string pointer, A1 address of the u16 cursor, A2 destination base and
        /// A3 row stride. S0–S5 and RA are saved in a 0x30-byte frame and restored at the end, so
        /// the stores and loads must stay paired.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_BlitChar(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.SP -= 0x30u;
            ps.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 0x18u, c.S2);
            c.S2 = c.A1;
            ps.WriteU32(c.SP + 0x20u, c.S4);
            c.S4 = c.A2;
            ps.WriteU32(c.SP + 0x28u, c.RA);
            ps.WriteU32(c.SP + 0x24u, c.S5);
            ps.WriteU32(c.SP + 0x1Cu, c.S3);
            ps.WriteU32(c.SP + 0x10u, c.S0);
            // S3 is extra cursor advance, set to 2 only when the code is 0x8140.
            c.A0 = ps.ReadU8(c.S1);
            c.S1 = c.S1 + 0x1u;
            c.S3 = 0u;
            c.V0 = c.A0 - 0x61u;
            c.V0 = c.V0 < 0x1Au ? 1u : 0u;
            // Lowercase test: byte − 0x61 below 26 unsigned catches 'a'..'z' only, because smaller
            // bytes wrap to huge values.
            if (c.V0 != 0) {
                c.S5 = c.A3;
                // Only the low 16 bits are kept later, so 'a' (0x61) becomes 0x8281 and 'z'
                // becomes 0x829A.
                c.A0 = c.A0 - 0x7DE0u;
            } else {
                c.S5 = c.A3;
                c.V0 = c.A0 - 0x41u;
                c.V0 = c.V0 & 65535u;
                c.V0 = c.V0 < 0x1Au ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V1 = c.A0 & 65535u;
                    // Same mapping for uppercase: 'A' (0x41) becomes 0x8260 and 'Z' becomes
                    // 0x8279.
                    c.A0 = c.A0 - 0x7DE1u;
                } else {
                    c.V1 = c.A0 & 65535u;
                    c.V0 = 0x20u;
                    // Any other byte except 0x20 is the high half of a two-byte code, and the next
                    // string byte is its low half.
                    if (c.V1 != c.V0) {
                        c.V0 = c.A0 << 8;
                        c.V1 = ps.ReadU8(c.S1);
                        c.A0 = c.V1 | c.V0;
                        c.V1 = c.A0 & 65535u;
                        c.V0 = 0x8140u;
                        if (c.V1 != c.V0) {
                            c.S1 = c.S1 + 0x1u;
                        } else {
                            c.S1 = c.S1 + 0x1u;
                            c.S3 = 0x2u;
                        }
                    } else {
                        c.V0 = c.A0 << 8;
                        // A space byte maps to 0x8140 and consumes only one byte.
                        c.A0 = 0x8140u;
                        c.S3 = 0x2u;
                    }
                }
            }
            c.S0 = c.A0 & 65535u;
            c.V0 = 0x8168u;
            // Code 0x8168 skips two further string bytes, though its own glyph is still drawn.
            if (c.S0 != c.V0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.S1 = c.S1 + 0x2u;
            }
            // The glyph fetcher address is read from 0x8003C800 and called with the code in A0 and
            // 1 in A1. It returns the glyph buffer pointer in V0, kept in T1.
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3800u);
            c.A1 = 0x1u;
            c.RA = 0x801A797Cu;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 0x8140u;
            c.V1 = 0x10u;
            // Code 0x8140 skips left alignment. Otherwise each pass counts rows whose byte column
            // 0 is zero, and stops unless all 16 are zero.
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A0 == c.T2) {
                    c.T0 = 0u;
                    break;
                }
                c.T0 = 0u;
                c.A1 = c.T1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU8(c.A1);
                    if (c.V0 != 0) {
                        break;
                    }
                    c.T0 = c.T0 + 0x1u;
                    // Rows are 6 bytes apart, so A1 walks column 0 of rows 0..15.
                    c.V0 = (int)c.T0 < 0x10 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.A1 = c.A1 + 0x6u;
                        break;
                    }
                    c.A1 = c.A1 + 0x6u;
                }
                // V1 still holds 0x10 here, so only a fully empty first column leads to the shift.
                if (c.T0 != c.V1) {
                    c.T0 = 0u;
                    break;
                }
                c.T0 = 0u;
                c.A3 = 0u;
                // Shifts each row's bytes 1..5 down one place and clears byte 5. Then the outer
                // loop tests column 0 again.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A2 = c.T1 + c.A3;
                    c.A1 = 0u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU8(c.A2 + 0x1u);
                        c.A1 = c.A1 + 0x1u;
                        ps.WriteU8(c.A2, (byte)c.V0);
                        c.V0 = (int)c.A1 < 0x5 ? 1u : 0u;
                        if (c.V0 == 0) {
                            break;
                        }
                        c.A2 = c.A2 + 0x1u;
                    }
                    c.A2 = c.A2 + 0x1u;
                    ps.WriteU8(c.A2, (byte)0);
                    c.T0 = c.T0 + 0x1u;
                    c.V0 = (int)c.T0 < 0x10 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A3 = c.A3 + 0x6u;
                }
                c.A3 = c.A3 + 0x6u;
            }
            c.T0 = 0u;
            c.A0 = 0u;
            c.A2 = 0u;
            // Finds in A0 the highest column index (0..5) holding a nonzero byte in any of the 16
            // rows. Columns start at 0, so an empty glyph leaves A0 at 0.
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0u;
                c.V1 = c.A2;
                c.V0 = c.V1 + c.A1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = ps.ReadU8(c.V0);
                    if (c.V0 == 0) {
                        c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
                    } else {
                        c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.A0 = c.A1;
                        }
                    }
                    c.A1 = c.A1 + 0x1u;
                    c.V0 = (int)c.A1 < 0x6 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.V1 + c.A1;
                }
                c.V0 = c.V1 + c.A1;
                c.T0 = c.T0 + 0x1u;
                c.V0 = (int)c.T0 < 0x10 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.A2 + 0x6u;
            }
            c.A2 = c.A2 + 0x6u;
            // Checks column A0 for any row with a set high nibble, and ends the scan early when
            // one is found.
            c.T0 = 0u;
            c.V1 = c.A0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = ps.ReadU8(c.V0);
                c.V0 = c.V0 & 240u;
                if (c.V0 != 0) {
                    c.V0 = 16u;
                    break;
                }
                c.V0 = 16u;
                c.T0 = c.T0 + 0x1u;
                c.V0 = (int)c.T0 < 0x10 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V1 = c.V1 + 0x6u;
                    c.V0 = 0x10u;
                    break;
                }
                c.V1 = c.V1 + 0x6u;
            }
            // Width in bytes: if a high nibble was found A0 gains 1, then 1 more while still under
            // 6. For example, last column 2 with a high nibble gives 4, without one gives 3, and
            // column 5 with one gives 6.
            if (c.T0 == c.V0) {
                c.V0 = (int)c.A0 < 0x6 ? 1u : 0u;
            } else {
                c.V0 = (int)c.A0 < 0x6 ? 1u : 0u;
                c.A0 = c.A0 + 0x1u;
                c.V0 = (int)c.A0 < 0x6 ? 1u : 0u;
            }
            if (c.V0 == 0) {
                c.T0 = 0u;
            } else {
                c.T0 = 0u;
                c.A0 = c.A0 + 0x1u;
            }
            // The stride is masked to 16 bits and summed per row in A1, so row r lands at base +
            // cursor + r·stride.
            c.A3 = c.S5 & 65535u;
            c.A1 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 0x1u;
                // The cursor is reread for each row, and all six glyph bytes of the row are copied
                // even past the measured width.
                c.V0 = ps.ReadU16(c.S2);
                c.T0 = c.T0 + 0x1u;
                c.V0 = c.V0 + c.A1;
                c.A2 = c.S4 + c.V0;
                ps.WriteU8(c.A2, (byte)c.V1);
                c.A2 = c.A2 + 0x1u;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 0x1u;
                c.A1 = c.A1 + c.A3;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 0x1u;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 0x1u;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 0x1u;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 0x1u;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 0x1u;
                c.V0 = ps.ReadU8(c.T1);
                c.T1 = c.T1 + 0x1u;
                ps.WriteU8(c.A2, (byte)c.V0);
                c.V0 = ps.ReadU8(c.T1);
                ps.WriteU8(c.A2 + 0x1u, (byte)c.V0);
                c.V0 = (int)c.T0 < 0x10 ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                // Five increments inside the row plus this one advance the source by 6 per row.
                c.T1 = c.T1 + 0x1u;
            }
            c.T1 = c.T1 + 0x1u;
            // The updated string pointer is returned in V0.
            c.V0 = c.S1;
            c.V1 = ps.ReadU16(c.S2);
            // The cursor advances by the measured width plus S3, so a 0x8140 space adds 2 more.
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            ps.WriteU16(c.S2, (ushort)c.V1);
            c.RA = ps.ReadU32(c.SP + 0x28u);
            c.S5 = ps.ReadU32(c.SP + 0x24u);
            c.S4 = ps.ReadU32(c.SP + 0x20u);
            c.S3 = ps.ReadU32(c.SP + 0x1Cu);
            c.S2 = ps.ReadU32(c.SP + 0x18u);
            c.S1 = ps.ReadU32(c.SP + 0x14u);
            c.S0 = ps.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x30u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A7B64(CpuContext c, IMemory m) {
            // If the pre-hook returns false, the implementation is skipped, and whatever the hook
            // left in the context stands as the result.
            if (!PreHook.Run(Recompiled.Translation.ScriptFunctions_rbo2.func_801A7B64, c, m)) {
                return;
            }
            func_801A7B64_Impl(c, m);
        }
    }
}
