/*
 * Draws one character of a byte string into a byte buffer as a glyph of 16 rows, each 6 bytes
 * wide, and then advances a shared 16-bit cursor. The first source byte chooses a two-byte code.
 * ASCII letters are mapped by subtraction, a space becomes 33088, and any other byte is joined
 * with the byte after it. A function pointer loaded from 0x8003C800 is called with that code and
 * 1, and its result is used as the glyph buffer. That buffer is shifted left while its first
 * column is empty, measured for width, and copied at the cursor with A3 as the row stride.
 */
using System;
namespace Recompiled {
    public static partial class SoTN_rbo1 {
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public static void RBO1_BlitChar(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserve a 48-byte frame for the callee-saved registers and RA, because the
            // dispatched call below overwrites RA.
            c.SP = (uint)(c.SP - 48);
            mem.WriteU32(c.SP+20, c.S1); // sw
            // From here on, S1 walks the source string, S2 points at the u16 cursor, S4 is the
            // destination base and S5 holds the row stride from A3.
            c.S1 = c.A0;
            mem.WriteU32(c.SP+24, c.S2); // sw
            c.S2 = c.A1;
            mem.WriteU32(c.SP+32, c.S4); // sw
            c.S4 = c.A2;
            mem.WriteU32(c.SP+40, c.RA); // sw
            mem.WriteU32(c.SP+36, c.S5); // sw
            mem.WriteU32(c.SP+28, c.S3); // sw
            mem.WriteU32(c.SP+16, c.S0); // sw
            c.A0 = mem.ReadU8(c.S1);
            c.S1 = (uint)(c.S1 + 1);
            // S3 is an extra cursor advance, and it becomes 2 only for the space code 33088.
            c.S3 = 0;
            c.V0 = (c.A0 - 97);
            c.V0 = c.V0 < 26 ? 1u : 0u;
            c.S5 = c.A3;
            if (c.V0 != 0) {
                // Lowercase letters: 'a' (97) minus 32224 gives 0x8281 once the result is masked
                // to 16 bits below.
                c.A0 = (c.A0 - 32224);
            } else {
                c.V0 = (c.A0 - 65);
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = c.V0 < 26 ? 1u : 0u;
                c.V1 = c.A0 & 0xFFFF;
                if (c.V0 != 0) {
                    // Uppercase letters: 'A' (65) minus 32225 gives 0x8260 once masked.
                    c.A0 = (c.A0 - 32225);
                } else {
                    c.V0 = 32;
                    if (c.V1 == c.V0) {
                        c.V0 = (c.A0 << 8);
                        c.A0 = 33088;
                        c.S3 = 2;
                    } else {
                        // Any other byte is the high byte of a two-byte code, and the following
                        // source byte is consumed as its low byte.
                        c.V0 = (c.A0 << 8);
                        c.V1 = mem.ReadU8(c.S1);
                        c.A0 = c.V1 | c.V0;
                        c.V1 = c.A0 & 0xFFFF;
                        c.V0 = 33088;
                        c.S1 = (uint)(c.S1 + 1);
                        if (c.V1 == c.V0) {
                            c.S3 = 2;
                        }
                    }
                }
            }
            c.S0 = c.A0 & 0xFFFF;
            c.V0 = 33128;
            c.A0 = c.S0;
            // Code 33128 consumes two further source bytes, so the returned pointer skips past
            // them.
            if (c.S0 == c.V0) {
                c.S1 = (uint)(c.S1 + 2);
            }
            c.V0 = 0x80040000;
            // Load the function pointer stored at 0x8003C800 and call it with A0 set to the code
            // and A1 set to 1. The V0 it returns is kept in T1 as the glyph buffer address.
            c.V0 = mem.ReadU32((c.V0-0x3800));
            c.A1 = 1;
            c.RA = 0x8019B040;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088;
            c.V1 = 16;
        // For any code but a space, repeat this test: if the first byte of all 16 six-byte rows is
        // zero, shift every row left by one byte, zero its last byte, and test again.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.A0 == c.T2) {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A1 = c.T1;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A1);
            if (c.V0 != 0) break;
            c.T0 = (uint)(c.T0 + 1);
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0) {
                c.A1 = (uint)(c.A1 + 6);
                break;
            }
            c.A1 = (uint)(c.A1 + 6);
        }
            // T0 below 16 means some row has a nonzero first byte, so the shifting stops.
            if (c.T0 != c.V1) {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A3 = 0;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = (uint)(c.T1 + c.A3);
            c.A1 = 0;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A2+1);
            c.A1 = (uint)(c.A1 + 1);
            mem.WriteU8(c.A2, (byte)(c.V0));
            c.V0 = (int)c.A1 < 5 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A2 = (uint)(c.A2 + 1);
        }
            c.A2 = (uint)(c.A2 + 1);
            mem.WriteU8(c.A2, (byte)(0));
            c.T0 = (uint)(c.T0 + 1);
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A3 = (uint)(c.A3 + 6);
        }
            c.A3 = (uint)(c.A3 + 6);
        }
            c.T0 = 0;
            c.A0 = 0;
            c.A2 = 0;
        // Find A0, the highest column index from 0 to 5 that holds a nonzero byte in any row. It
        // stays 0 if every byte is zero.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0;
            c.V1 = c.A2;
            c.V0 = (uint)(c.V1 + c.A1);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)(c.T1 + c.V0);
            c.V0 = mem.ReadU8(c.V0);
            if (c.V0 == 0) {
                c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
            } else {
                c.V0 = (int)c.A0 < (int)c.A1 ? 1u : 0u;
                if (c.V0 != 0) c.A0 = c.A1;
            }
            c.A1 = (uint)(c.A1 + 1);
            c.V0 = (int)c.A1 < 6 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.V0 = (uint)(c.V1 + c.A1);
        }
            c.V0 = (uint)(c.V1 + c.A1);
            c.T0 = (uint)(c.T0 + 1);
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A2 = (uint)(c.A2 + 6);
        }
            c.A2 = (uint)(c.A2 + 6);
            c.T0 = 0;
            c.V1 = c.A0;
        // Check whether any row has a nonzero high nibble in that last used column. T0 reaches 16
        // only if no row does.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)(c.T1 + c.V1);
            c.V0 = mem.ReadU8(c.V0);
            c.V0 = c.V0 & 0xF0;
            if (c.V0 != 0) {
                c.V0 = 16;
                break;
            }
            c.V0 = 16;
            c.T0 = (uint)(c.T0 + 1);
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V1 = (uint)(c.V1 + 6);
                c.V0 = 16;
                break;
            }
            c.V1 = (uint)(c.V1 + 6);
        }
            // The width becomes A0+1, or A0+2 when the high nibble is used, capped at 6. For
            // example, column 3 gives 4 or 5, and column 5 gives 6 either way.
            if (c.T0 == c.V0) {
                c.V0 = (int)c.A0 < 6 ? 1u : 0u;
            } else {
                c.V0 = (int)c.A0 < 6 ? 1u : 0u;
                c.A0 = (uint)(c.A0 + 1);
                c.V0 = (int)c.A0 < 6 ? 1u : 0u;
            }
            c.T0 = 0;
            if (c.V0 != 0) {
                c.A0 = (uint)(c.A0 + 1);
            }
            // Copy all 16 rows, six bytes each, to S4 + cursor + row × stride. Only the low 16
            // bits of S5 serve as the stride.
            c.A3 = (uint)(c.S5 & 0xFFFF);
            c.A1 = 0;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.T1);
            c.T1 = (uint)(c.T1 + 1);
            // The cursor is re-read on every row but is not changed until after the copy.
            c.V0 = mem.ReadU16(c.S2);
            c.T0 = (uint)(c.T0 + 1);
            c.V0 = (uint)(c.V0 + c.A1);
            c.A2 = (uint)(c.S4 + c.V0);
            mem.WriteU8(c.A2, (byte)(c.V1));
            c.A2 = (uint)(c.A2 + 1);
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = (uint)(c.T1 + 1);
            c.A1 = (uint)(c.A1 + c.A3);
            mem.WriteU8(c.A2, (byte)(c.V0));
            c.A2 = (uint)(c.A2 + 1);
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = (uint)(c.T1 + 1);
            mem.WriteU8(c.A2, (byte)(c.V0));
            c.A2 = (uint)(c.A2 + 1);
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = (uint)(c.T1 + 1);
            mem.WriteU8(c.A2, (byte)(c.V0));
            c.A2 = (uint)(c.A2 + 1);
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = (uint)(c.T1 + 1);
            mem.WriteU8(c.A2, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.T1);
            mem.WriteU8(c.A2+1, (byte)(c.V0));
            c.V0 = (int)c.T0 < 16 ? 1u : 0u;
            if (c.V0 == 0) break;
            c.T1 = (uint)(c.T1 + 1);
        }
            c.T1 = (uint)(c.T1 + 1);
            // Return the advanced string pointer in V0 and move the cursor by the width plus S3.
            // For example, a space measured at width 4 advances the cursor by 6.
            c.V0 = c.S1;
            c.V1 = mem.ReadU16(c.S2);
            c.A0 = (uint)(c.A0 + c.S3);
            c.V1 = (uint)(c.V1 + c.A0);
            mem.WriteU16(c.S2, (ushort)(c.V1));
            // Restore the saved registers and release the frame.
            c.RA = mem.ReadU32(c.SP+40);
            c.S5 = mem.ReadU32(c.SP+36);
            c.S4 = mem.ReadU32(c.SP+32);
            c.S3 = mem.ReadU32(c.SP+28);
            c.S2 = mem.ReadU32(c.SP+24);
            c.S1 = mem.ReadU32(c.SP+20);
            c.S0 = mem.ReadU32(c.SP+16);
            c.SP = (uint)(c.SP + 48);
        }
    }
}
