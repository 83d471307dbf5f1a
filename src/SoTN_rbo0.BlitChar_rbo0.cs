/*
 * Draws one character from a byte string into a pixel buffer and advances a 16-bit horizontal
 * position. The caller passes the string pointer in A0, the address of the 16-bit position in A1,
 * the destination base in A2 and the row stride in A3. The code first maps the input byte or bytes
 * to a 16-bit code. It then calls a function through a pointer in memory to get a glyph of 16 rows
 * of 6 bytes, left-aligns that glyph and measures its width. Finally it copies the glyph into the
 * buffer, adds the width to the position and returns the advanced string pointer in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
#pragma warning disable CS0219, CS0168

namespace Recompiled {
    public static partial class SoTN_rbo0 {
        [MethodImpl(MethodImplOptions.NoInlining)]public static void BlitChar_rbo0(CpuContext c, IMemory m) {
            PSMemory pmem = (PSMemory)m;
            // The 48-byte frame holds RA and S0–S5, which are restored from the same slots before
            // returning.
            c.SP -= 48;
            pmem.WriteU32((c.SP + 20), c.S1);
            c.S1 = c.A0;
            pmem.WriteU32((c.SP + 24), c.S2);
            c.S2 = c.A1;
            pmem.WriteU32((c.SP + 32), c.S4);
            c.S4 = c.A2;
            pmem.WriteU32((c.SP + 40), c.RA);
            pmem.WriteU32((c.SP + 36), c.S5);
            pmem.WriteU32((c.SP + 28), c.S3);
            pmem.WriteU32((c.SP + 16), c.S0);
            c.A0 = pmem.ReadU8(c.S1);
            c.S1 = c.S1 + 1;
            c.S3 = 0;
            // This is an unsigned range check, so bytes below 97 wrap to large values and fail.
            // For example, 97 minus 32224 keeps 33409 in its low 16 bits.
            c.V0 = c.A0 - 97;
            c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
            c.S5 = c.A3;
            if (c.V0 == 0) { goto L0; }
            c.A0 = c.A0 - 32224;
            goto L3;
            L0:;
            // For an uppercase byte, 65 minus 32225 keeps 33376 in its low 16 bits.
            c.V0 = c.A0 - 65;
            c.V0 = (uint)(ushort)c.V0;
            c.V0 = (uint)(c.V0 < 26 ? 1 : 0);
            c.V1 = (uint)(ushort)c.A0;
            if (c.V0 == 0) { goto L1; }
            c.A0 = c.A0 - 32225;
            goto L3;
            L1:;
            c.V0 = 32;
            // A byte of 32 becomes code 33088 and sets S3 to 2, which adds extra advance. The
            // shifted value in V0 is not used on this path.
            if (c.V1 == c.V0) {
                c.V0 = c.A0 << 8;
                c.A0 = 33088;
                goto L2;
            }
            // Any other byte starts a two-byte code: the first byte is shifted left by 8 and ORed
            // with the second. A pair that forms 33088 also sets S3 to 2.
            c.V0 = c.A0 << 8;
            c.V1 = pmem.ReadU8(c.S1);
            c.A0 = c.V1 | c.V0;
            c.V1 = (ushort)c.A0;
            c.V0 = 33088;
            c.S1 = c.S1 + 1;
            if (c.V1 != c.V0) { goto L3; }
            L2:;
            c.S3 = 2;
            L3:;
            c.S0 = (ushort)c.A0;
            c.V0 = 33128;
            c.A0 = c.S0;
            // Code 33128 skips two more source bytes, on top of the two bytes already consumed.
            if (c.S0 != c.V0) { goto L4; }
            c.S1 = c.S1 + 2;
            L4:;
            // The call target is the word at 2147731456 (2147745792 minus 14336). It receives the
            // code in A0 and 1 in A1, and the returned V0 is kept in T1 as the glyph base.
            c.V0 = 2147745792;
            c.V0 = pmem.ReadU32((c.V0 - 14336));
            c.A1 = 1;
            c.RA = 2149187424;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088;
            c.V1 = 16;
            L5:;
            Interrupts.Poll(c, m);
            // This loop shifts the glyph left while every row starts with a zero byte. Code 33088
            // skips it.
            if (c.A0 == c.T2) { goto L13; }
            c.T0 = 0;
            c.A1 = c.T1;
            L6:;
            Interrupts.Poll(c, m);
            c.V0 = pmem.ReadU8(c.A1);
            if (c.V0 != 0) { goto L8; }
            c.T0 = c.T0 + 1;
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0) { goto L7; }
            c.A1 = c.A1 + 6;
            goto L6;
            L7:;
            c.A1 = c.A1 + 6;
            L8:;
            // T0 reaches 16 only if all 16 rows had a zero first byte; only then is each row
            // shifted left by one byte with its last byte cleared.
            if (c.T0 != c.V1) { goto L13; }
            c.T0 = 0;
            c.A3 = 0;
            L9:;
            Interrupts.Poll(c, m);
            c.A2 = c.T1 + c.A3;
            c.A1 = 0;
            L10:;
            Interrupts.Poll(c, m);
            c.V0 = pmem.ReadU8((c.A2 + 1));
            c.A1 = c.A1 + 1;
            pmem.WriteU8(c.A2, (byte)c.V0);
            c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
            if (c.V0 == 0) { goto L11; }
            c.A2 = c.A2 + 1;
            goto L10;
            L11:;
            c.A2 = c.A2 + 1;
            pmem.WriteU8(c.A2, (byte)0);
            c.T0 = c.T0 + 1;
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0) { goto L12; }
            c.A3 = c.A3 + 6;
            goto L9;
            L12:;
            c.A3 = c.A3 + 6;
            goto L5;
            L13:;
            // This pass finds the highest column index that holds a nonzero byte in any row. A0
            // starts at 0, so an empty glyph leaves 0.
            c.T0 = 0;
            c.A0 = 0;
            c.A2 = 0;
            L14:;
            Interrupts.Poll(c, m);
            c.A1 = 0;
            c.V1 = c.A2;
            c.V0 = c.V1 + c.A1;
            L15:;
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V0;
            c.V0 = pmem.ReadU8(c.V0);
            if (c.V0 == 0) { goto L16; }
            c.V0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) { goto L16; }
            c.A0 = c.A1;
            L16:;
            c.A1 = c.A1 + 1;
            c.V0 = (uint)((int)c.A1 < 6 ? 1 : 0);
            if (c.V0 == 0) { goto L17; }
            c.V0 = c.V1 + c.A1;
            goto L15;
            L17:;
            c.V0 = c.V1 + c.A1;
            c.T0 = c.T0 + 1;
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0) { goto L18; }
            c.A2 = c.A2 + 6;
            goto L14;
            L18:;
            c.A2 = c.A2 + 6;
            c.T0 = 0;
            c.V1 = c.A0;
            // This scans the rows at that column and stops at the first byte whose high nibble is
            // nonzero, leaving T0 below 16.
            L19:;
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V1;
            c.V0 = pmem.ReadU8(c.V0);
            c.V0 = c.V0 & 240;
            if (c.V0 != 0) {
                c.V0 = 16;
                goto L21;
            }
            c.V0 = 16;
            c.T0 = c.T0 + 1;
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0) { goto L20; }
            c.V1 = c.V1 + 6;
            goto L19;
            L20:;
            c.V1 = c.V1 + 6;
            c.V0 = 16;
            L21:;
            // Width is the column plus 1 if a high nibble was found, then plus 1 again while below
            // 6. For example, column 3 with a high nibble gives 5, column 3 without one gives 4,
            // and column 5 with one stays at 6.
            if (c.T0 == c.V0) { goto L22; }
            c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
            c.A0 = c.A0 + 1;
            L22:;
            c.V0 = (uint)((int)c.A0 < 6 ? 1 : 0);
            c.T0 = 0;
            if (c.V0 == 0) { goto L23; }
            c.A0 = c.A0 + 1;
            L23:;
            // Each of the 16 rows writes 6 bytes at S4 plus the current position plus row times
            // stride, using the stride's low 16 bits.
            c.A3 = c.S5 & 65535;
            c.A1 = 0;
            L24:;
            Interrupts.Poll(c, m);
            c.V1 = pmem.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            c.V0 = pmem.ReadU16(c.S2);
            c.T0 = c.T0 + 1;
            c.V0 = c.V0 + c.A1;
            c.A2 = c.S4 + c.V0;
            pmem.WriteU8(c.A2, (byte)c.V1);
            c.A2 = c.A2 + 1;
            c.V0 = pmem.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            c.A1 = c.A1 + c.A3;
            pmem.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1;
            c.V0 = pmem.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            pmem.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1;
            c.V0 = pmem.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            pmem.WriteU8(c.A2, (byte)c.V0);
            c.A2 = c.A2 + 1;
            c.V0 = pmem.ReadU8(c.T1);
            c.T1 = c.T1 + 1;
            pmem.WriteU8(c.A2, (byte)c.V0);
            c.V0 = pmem.ReadU8(c.T1);
            pmem.WriteU8((c.A2 + 1), (byte)c.V0);
            c.V0 = (uint)((int)c.T0 < 16 ? 1 : 0);
            if (c.V0 == 0) { goto L25; }
            c.T1 = c.T1 + 1;
            goto L24;
            L25:;
            c.T1 = c.T1 + 1;
            // The returned pointer points past every consumed source byte. The position grows by
            // the width plus S3; for example, width 5 gives 5, or 7 for code 33088.
            c.V0 = c.S1;
            c.V1 = pmem.ReadU16(c.S2);
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            pmem.WriteU16(c.S2, (ushort)c.V1);
            c.RA = pmem.ReadU32((c.SP + 40));
            c.S5 = pmem.ReadU32((c.SP + 36));
            c.S4 = pmem.ReadU32((c.SP + 32));
            c.S3 = pmem.ReadU32((c.SP + 28));
            c.S2 = pmem.ReadU32((c.SP + 24));
            c.S1 = pmem.ReadU32((c.SP + 20));
            c.S0 = pmem.ReadU32((c.SP + 16));
            c.SP = c.SP + 48;
            return;
        }
    }
}
