/*
 * Draws one character from a byte string into a byte buffer and moves a 16-bit cursor past it. The
 * routine first turns the next character into a two-byte code. It then calls a routine, whose
 * address is read from memory, to get a glyph buffer for that code. It shifts the glyph left until
 * its first column holds ink and measures its width. Finally it copies its 16 rows of 6 bytes to
 * the destination at the cursor and adds the width to the cursor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rno3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_BlitChar(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // S0 through S5 and RA are saved in a 48-byte frame and restored in reverse at the
            // end.
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            mem.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A2;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.A0 = mem.ReadU8(c.S1);
            c.S1 = c.S1 + 1u;
            c.S3 = 0u;
            // The unsigned subtraction makes every byte below 97 wrap to a huge value, so one
            // compare tests 97..122.
            c.V0 = c.A0 - 97u; // 0x61
            c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
            if (c.V0 == 0u) {
                c.S5 = c.A3;
            } else {
                c.S5 = c.A3;
                // For 'a' (97), 97 - 32224 wraps and its low 16 bits are 0x8281; only those bits
                // are kept at L1.
                c.A0 = c.A0 - 32224u; // 0x7de0
                goto L1;
            }
            c.V0 = c.A0 - 65u; // 0x41
            c.V0 = c.V0 & 65535u; // 0xffff
            c.V0 = (uint)(c.V0 < 26u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V1 = c.A0 & 65535u; // 0xffff
            } else {
                c.V1 = c.A0 & 65535u; // 0xffff
                // For 'A' (65), 65 - 32225 leaves 0x8260 in the low 16 bits.
                c.A0 = c.A0 - 32225u; // 0x7de1
                goto L1;
            }
            // Byte 32 maps straight to 0x8140 and also takes the extra advance set at L0.
            c.V0 = 32u; // 0x20
            if (c.V1 != c.V0) {
                c.V0 = c.A0 << 8;
            } else {
                c.V0 = c.A0 << 8;
                c.A0 = 33088u; // 0x8140
                goto L0;
            }
            // Any other byte is the high byte of a two-byte code whose low byte comes next; a
            // two-byte 0x8140 gets the same extra advance.
            c.V1 = mem.ReadU8(c.S1);
            c.A0 = c.V1 | c.V0;
            c.V1 = c.A0 & 65535u; // 0xffff
            c.V0 = 33088u; // 0x8140
            if (c.V1 != c.V0) {
                c.S1 = c.S1 + 1u;
                goto L1;
            }
            c.S1 = c.S1 + 1u;
        L0:
            c.S3 = 2u;
        L1:
            c.S0 = c.A0 & 65535u; // 0xffff
            c.V0 = 33128u; // 0x8168
            // Code 0x8168 consumes two further source bytes.
            if (c.S0 != c.V0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.S1 = c.S1 + 2u;
            }
            // The glyph routine's address is loaded from word 0x8003c800 and called with A0 set to
            // the code and A1 set to 1. Its result in V0 is used below as 16 rows of 6 bytes.
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14336u); // 0x8003c800
            c.A1 = 1u;
            c.RA = 2149293484u; // 0x801b9dac
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088u; // 0x8140
            c.V1 = 16u; // 0x10
        // Code 0x8140 skips trimming; otherwise this loops while byte 0 of all 16 rows is zero.
        L35:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.A0 != c.T2) goto L23;
            c.T0 = 0u;
            goto L24;
        L23:
            c.T0 = 0u;
            c.A1 = c.T1;
        L25:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A1);
            if (c.V0 != 0u) goto L27;
            c.T0 = c.T0 + 1u;
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0u) goto L28;
            c.A1 = c.A1 + 6u;
            goto L25;
        L28:
            c.A1 = c.A1 + 6u;
        L27:
            if (c.T0 != c.V1) goto L24;
            c.T0 = 0u;
            c.A3 = 0u;
        L29:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each row's bytes 1..5 move to 0..4 and byte 5 is cleared, editing the returned glyph
            // in place.
            c.A2 = c.T1 + c.A3;
            c.A1 = 0u;
        L30_1:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A2 + 1u);
            c.A1 = c.A1 + 1u;
            mem.WriteU8(c.A2, (byte)c.V0);
            c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
            if (c.V0 == 0u) goto L30;
            c.A2 = c.A2 + 1u;
            goto L30_1;
        L30:
            c.A2 = c.A2 + 1u;
            mem.WriteU8(c.A2, (byte)0);
            c.T0 = c.T0 + 1u;
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0u) goto L32;
            c.A3 = c.A3 + 6u;
            goto L29;
        L32:
            c.A3 = c.A3 + 6u;
            goto L35;
        L24:
            c.T0 = 0u;
            c.A0 = 0u;
            c.A2 = 0u;
        L33:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = 0u;
            c.V1 = c.A2;
            c.V0 = c.V1 + c.A1;
        L35_1:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V0;
            c.V0 = mem.ReadU8(c.V0);
            if (c.V0 != 0u) goto L34;
            c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
            goto L35_2;
        L34:
            c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0u) goto L35_2;
            c.A0 = c.A1;
        L35_2:
            c.A1 = c.A1 + 1u;
            c.V0 = (uint)((int)c.A1 < 6 ? 1 : 0);
            if (c.V0 == 0u) goto L37;
            c.V0 = c.V1 + c.A1;
            goto L35_1;
        L37:
            c.V0 = c.V1 + c.A1;
            c.T0 = c.T0 + 1u;
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0u) goto L39;
            c.A2 = c.A2 + 6u;
            goto L33;
        L39:
            c.A2 = c.A2 + 6u;
            // Checks the upper nibble of column A0 in each row, stopping at the first row where it
            // is set.
            c.T0 = 0u;
            c.V1 = c.A0;
        L41_1:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = mem.ReadU8(c.V0);
            c.V0 = c.V0 & 240u; // 0xf0
            if (c.V0 == 0u) goto L40;
            c.V0 = 16u; // 0x10
            goto L41;
        L40:
            c.V0 = 16u; // 0x10
            c.T0 = c.T0 + 1u;
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0u) goto L42;
            c.V1 = c.V1 + 6u;
            goto L41_1;
        L42:
            c.V1 = c.V1 + 6u;
            c.V0 = 16u; // 0x10
        L41:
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
            // Row r lands at S4 + cursor + r * stride; the cursor is reread each row, and T1 moves
            // 6 bytes per row.
            c.A3 = c.S5 & 65535u; // 0xffff
            c.A1 = 0u;
        L43:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            c.V0 = mem.ReadU16(c.S2);
            c.T0 = c.T0 + 1u;
            c.V0 = c.V0 + c.A1;
            c.A2 = c.S4 + c.V0;
            mem.WriteU8(c.A2, (byte)c.V1);
            c.A2 = c.A2 + 1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            c.A1 = c.A1 + c.A3;
            mem.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            mem.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            mem.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1u;
            c.V0 = mem.ReadU8(c.T1);
            c.T1 = c.T1 + 1u;
            mem.WriteU8(c.A2, (byte)c.V0);
            c.V0 = mem.ReadU8(c.T1);
            mem.WriteU8(c.A2 + 1u, (byte)c.V0);
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0u) goto L50;
            c.T1 = c.T1 + 1u;
            goto L43;
        L50:
            c.T1 = c.T1 + 1u;
            // The cursor grows by width plus S3 and is stored back as 16 bits, so it wraps past
            // 65535.
            c.V0 = c.S1;
            c.V1 = mem.ReadU16(c.S2);
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S2, (ushort)c.V1);
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
