/*
 * Draws one character from a byte string into a pixel buffer and advances a 16-bit cursor by that
 * character's width. First the character's one or two bytes become a 16-bit code. A routine whose
 * address is held in memory then turns that code into a glyph of 16 rows of 6 bytes. The glyph is
 * shifted left until its first column has ink, its width is measured, and it is copied row by row
 * to the destination. The return value in V0 is the string pointer after the bytes used.
 * BO5_EntityRelicOrb calls its implementation only when a script pre-hook lets it.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo5 {
        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO5_BlitChar(CpuContext c, IMemory m) {
            PSMemory _m = (PSMemory)m;
            // The 48-byte frame holds the saved S0–S5 and RA at offsets 16 to 40, which are
            // restored at the end. The arguments move into saved registers: S1 is the string
            // pointer, S2 the address of the 16-bit cursor, S4 the destination base and S5 the row
            // stride.
            c.SP = c.SP - 48u;
            _m.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            _m.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            _m.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A2;
            _m.WriteU32(c.SP + 40u, c.RA);
            _m.WriteU32(c.SP + 36u, c.S5);
            _m.WriteU32(c.SP + 28u, c.S3);
            _m.WriteU32(c.SP + 16u, c.S0);
            c.A0 = _m.ReadU8(c.S1);
            c.S1 = c.S1 + 1u;
            // S3 is extra cursor advance. It is added to the width at the end and becomes 2 only
            // for code 33088.
            c.S3 = 0u;
            // The subtraction is unsigned, so bytes below 97 wrap to large values and only 97..122
            // pass. For example, 97 becomes 97-32224, which after the mask at 56 is 33409.
            c.V0 = c.A0 - 97u;
            c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
            c.S5 = c.A3;
            if (c.V0 != 0u) {
                c.A0 = c.A0 - 32224u;
            } else {
                // Bytes 65..90 map the same way with one less. For example, 65 becomes 33376 after
                // masking.
                c.V0 = c.A0 - 65u;
                c.V0 = c.V0 & 65535u;
                c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
                c.V1 = c.A0 & 65535u;
                if (c.V0 != 0u) {
                    c.A0 = c.A0 - 32225u;
                } else {
                    // Byte 32 maps straight to 33088 with S3 = 2 and uses no second byte.
                    c.V0 = 32u;
                    if (c.V1 == c.V0) {
                        c.V0 = c.A0 << 8;
                        c.A0 = 33088u;
                        c.S3 = 2u;
                    } else {
                        // Any other byte is the high half of a two-byte code, and the next string
                        // byte is the low half. A combined value of 33088 also sets S3 to 2.
                        c.V0 = c.A0 << 8;
                        c.V1 = _m.ReadU8(c.S1);
                        c.A0 = c.V1 | c.V0;
                        c.V1 = c.A0 & 65535u;
                        c.V0 = 33088u;
                        c.S1 = c.S1 + 1u;
                        if (c.V1 == c.V0) {
                            c.S3 = 2u;
                        }
                    }
                }
            }
            c.S0 = c.A0 & 65535u;
            c.V0 = 33128u;
            // Code 33128 also skips the two string bytes that follow.
            if (c.S0 != c.V0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.S1 = c.S1 + 2u;
            }
            // This loads a function pointer stored at 2147731456 and calls it with A0 = code and
            // A1 = 1. The V0 it returns becomes T1, the glyph base used by every loop below.
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14336u);
            c.A1 = 1u;
            c.RA = 2149239472u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088u;
            c.V1 = 16u;
            // Unless the code is 33088, this repeats. Each pass checks whether column 0 is zero in
            // all 16 rows and, if so, shifts every row left by one byte.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A0 == c.T2) {
                    c.T0 = 0u;
                    break;
                }
                c.T0 = 0u;
                c.A1 = c.T1;
                // This counts rows from the top whose column-0 byte is zero and stops at the first
                // nonzero one. T0 reaches 16 only when every row is blank there.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = _m.ReadU8(c.A1);
                    if (c.V0 != 0u) {
                        break;
                    }
                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.A1 = c.A1 + 6u;
                        break;
                    }
                    c.A1 = c.A1 + 6u;
                }
                if (c.T0 != c.V1) {
                    c.T0 = 0u;
                    break;
                }
                c.T0 = 0u;
                c.A3 = 0u;
                // For each row (offset A3, step 6), bytes 1..5 move to 0..4 and byte 5 becomes 0.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A2 = c.T1 + c.A3;
                    c.A1 = 0u;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = _m.ReadU8(c.A2 + 1u);
                        c.A1 = c.A1 + 1u;
                        _m.WriteU8(c.A2, (byte)c.V0);
                        c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                    _m.WriteU8(c.A2, (byte)0);
                    c.T0 = c.T0 + 1u;
                    c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A3 = c.A3 + 6u;
                }
                c.A3 = c.A3 + 6u;
            }
            // A0 ends as the highest column index 1..5 that holds a nonzero byte in any row. It
            // stays 0 when only column 0, or nothing, has ink.
            c.T0 = 0u;
            c.A0 = 0u;
            c.A2 = 0u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 0u;
                c.V1 = c.A2;
                c.V0 = c.V1 + c.A1;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = _m.ReadU8(c.V0);
                    if (c.V0 == 0u) {
                        c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.A0 = c.A1;
                        }
                    }
                    c.A1 = c.A1 + 1u;
                    c.V0 = (uint)((int)c.A1 < 6 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = c.V1 + c.A1;
                }
                c.V0 = c.V1 + c.A1;
                c.T0 = c.T0 + 1u;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A2 = c.A2 + 6u;
            }
            c.A2 = c.A2 + 6u;
            c.T0 = 0u;
            c.V1 = c.A0;
            // This scans column A0 down the rows for a byte whose upper four bits are nonzero. T0
            // stops below 16 if one is found and reaches 16 if not. V0 = 16 is the value it is
            // compared with.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = _m.ReadU8(c.V0);
                c.V0 = c.V0 & 240u;
                if (c.V0 != 0u) {
                    c.V0 = 16u;
                    break;
                }
                c.V0 = 16u;
                c.T0 = c.T0 + 1u;
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = c.V1 + 6u;
                    c.V0 = 16u;
                    break;
                }
                c.V1 = c.V1 + 6u;
            }
            // A0 gains 1 if that column's upper bits are used, then 1 more if it is still below 6.
            // For example, A0 = 3 gives 5 when found and 4 when not, while A0 = 5 gives 6 either
            // way.
            if (c.T0 == c.V0) {
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
                c.A0 = c.A0 + 1u;
                c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
            }
            if (c.V0 == 0u) {
                c.T0 = 0u;
            } else {
                c.T0 = 0u;
                c.A0 = c.A0 + 1u;
            }
            // This copies 16 rows of 6 bytes to S4 + cursor + row × stride, using only the low 16
            // bits of the stride. The cursor is reread for every row, and T1 steps 6 bytes per
            // row.
            c.A3 = c.S5 & 65535u;
            c.A1 = 0u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = _m.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                c.V0 = _m.ReadU16(c.S2);
                c.T0 = c.T0 + 1u;
                c.V0 = c.V0 + c.A1;
                c.A2 = c.S4 + c.V0;
                _m.WriteU8(c.A2, (byte)c.V1);
                c.A2 = c.A2 + 1u;
                c.V0 = _m.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                c.A1 = c.A1 + c.A3;
                _m.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1u;
                c.V0 = _m.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                _m.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1u;
                c.V0 = _m.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                _m.WriteU8(c.A2, (byte)c.V0);
                c.A2 = c.A2 + 1u;
                c.V0 = _m.ReadU8(c.T1);
                c.T1 = c.T1 + 1u;
                _m.WriteU8(c.A2, (byte)c.V0);
                c.V0 = _m.ReadU8(c.T1);
                _m.WriteU8(c.A2 + 1u, (byte)c.V0);
                c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.T1 = c.T1 + 1u;
            }
            c.T1 = c.T1 + 1u;
            // The caller gets back the string position after this character. The stored cursor
            // grows by the measured width plus S3.
            c.V0 = c.S1;
            c.V1 = _m.ReadU16(c.S2);
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            _m.WriteU16(c.S2, (ushort)c.V1);
            // The saved registers are restored from the same offsets they were stored to, and the
            // frame is released.
            c.RA = _m.ReadU32(c.SP + 40u);
            c.S5 = _m.ReadU32(c.SP + 36u);
            c.S4 = _m.ReadU32(c.SP + 32u);
            c.S3 = _m.ReadU32(c.SP + 28u);
            c.S2 = _m.ReadU32(c.SP + 24u);
            c.S1 = _m.ReadU32(c.SP + 20u);
            c.S0 = _m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] public static void BO5_EntityRelicOrb(CpuContext c, IMemory m) {
            // The script function runs first. If it returns false, the implementation is skipped
            // entirely; otherwise BO5_EntityRelicOrb_Impl runs with the same context and memory.
            if (!ZalriVel.Runtime.Context.PreHook.Run((Func<CpuContext, IMemory, bool>) Recompiled.Translation.ScriptFunctions_bo5.BO5_EntityRelicOrb, c, m)) {
                return;
            }
            BO5_EntityRelicOrb_Impl(c, m);
        }
    }
}
