/*
 * Renders one character from a byte string into a pixel buffer and advances a 16-bit horizontal
 * cursor. It reads a one- or two-byte code at the string pointer in A0, and maps single ASCII
 * letters and space onto two-byte codes. It passes the code to a routine whose address is read
 * from a fixed memory word; that routine returns a glyph buffer of 16 rows, 6 bytes each. It then
 * shifts the glyph left past empty leading columns and measures its width. It copies the 16 rows
 * to A2 plus the cursor read through A1, stepping rows by A3, adds the width to the cursor, and
 * returns in V0 the string pointer past the consumed bytes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BlitChar_bo4(CpuContext c, IMemory m)
        {
            var pm = (PSMemory)m;
            // S0–S5 and RA are saved in the 48-byte frame and reloaded from the same slots before
            // return; RA must be saved because the call below overwrites it.
            c.SP = c.SP - 48u;
            pm.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            pm.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            pm.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A2;
            pm.WriteU32(c.SP + 40u, c.RA);
            pm.WriteU32(c.SP + 36u, c.S5);
            pm.WriteU32(c.SP + 28u, c.S3);
            pm.WriteU32(c.SP + 16u, c.S0);
            // S1 walks the string, and S3 holds extra cursor spacing, which stays 0 unless the
            // character is a space or code 33088.
            c.A0 = pm.ReadU8(c.S1);
            c.S1 = c.S1 + 1u;
            c.S3 = 0u; // delay
            // The unsigned compare catches bytes 97..122 in one test, because smaller bytes wrap
            // to huge values. Subtracting 32224 and masking to 16 bits later turns byte 97 into
            // 33409, and later letters follow in order.
            c.V0 = c.A0 - 97u;
            c.V0 = ((c.V0) < 26u) ? 1u : 0u; // sltiu
            if (c.V0 == 0u) { goto L_80183208; }
            c.S5 = c.A3; // delay
            c.A0 = c.A0 - 32224u; // addiu
            goto L_80183280;
        L_80183208:
            c.S5 = c.A3;
            // Bytes 65..90 map with offset 32225, so byte 65 becomes 33376.
            c.V0 = c.A0 - 65u;
            c.V0 = c.V0 & 65535u;
            c.V0 = ((c.V0) < 26u) ? 1u : 0u; // sltiu
            if (c.V0 == 0u) { goto L_80183220; }
            c.V1 = c.A0 & 65535u;
            c.A0 = c.A0 - 32225u; // addiu
            goto L_80183280;
        L_80183220:
            c.V1 = c.A0 & 65535u;
            // A lone byte 32 becomes code 33088 and gets 2 extra units of spacing through S3.
            c.V0 = 32u;
            if (c.V1 != c.V0) { goto L_80183248; }
            c.V0 = (uint)((int)c.A0 << 8); // sll
            c.A0 = 33088u;
            goto L_80183278;
        L_80183248:
            c.V0 = (uint)((int)c.A0 << 8); // sll
            c.V1 = pm.ReadU8(c.S1);
            c.A0 = c.V1 | c.V0;
            c.V1 = c.A0 & 65535u;
            c.V0 = 33088u;
            if (c.V1 != c.V0) { c.S1 = c.S1 + 1u; goto L_80183280; }
            c.S1 = c.S1 + 1u; // addiu
        L_80183278:
            c.S3 = 2u;
        L_80183280:
            c.S0 = c.A0 & 65535u;
            c.V0 = 33128u;
            // Code 33128 makes the pointer skip two more string bytes beyond the ones already
            // consumed.
            if (c.S0 != c.V0) { goto L_80183298; }
            c.A0 = c.S0;
            c.S1 = c.S1 + 2u; // addiu
            goto L_8018329C;
        L_80183298:
            c.A0 = c.S0;
        L_8018329C:
            c.V0 = 2147745792u;
            c.V0 = pm.ReadU32(c.V0 - 14336u);
            c.A1 = 1u;
            c.RA = 2149304504u;
            Dispatcher.Call(c, m, c.V0);
            c.T1 = c.V0;
            c.A0 = c.S0;
            c.T2 = 33088u;
            c.V1 = 16u;
            // Unless the code is 33088, this repeats while column 0 is zero in all 16 rows. Each
            // pass moves every row's bytes 1..5 down to 0..4 and zeroes byte 5, so a glyph whose
            // first nonzero column is 2 takes two passes.
            while (true) {
                Interrupts.Poll(c, m);
                if (c.A0 == c.T2) { c.T0 = 0u; break; }
                c.T0 = 0u; // delay
                c.A1 = c.T1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = pm.ReadU8(c.A1);
                    // A nonzero byte leaves T0 below 16, and that ends the trimming.
                    if (c.V0 != 0u) { goto L_80183314; }
                    c.T0 = c.T0 + 1u; // addiu
                    c.V0 = (((int)c.T0) < 16) ? 1u : 0u; // slti
                    if (c.V0 == 0u) { break; }
                    c.A1 = c.A1 + 6u; // addiu
                }
                c.A1 = c.A1 + 6u; // addiu
            L_80183314:
                if (c.T0 != c.V1) { c.T0 = 0u; break; }
                c.T0 = 0u; // delay
                c.A3 = 0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A2 = c.T1 + c.A3;
                    c.A1 = 0u; // delay
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = pm.ReadU8(c.A2 + 1u);
                        c.A1 = c.A1 + 1u; // addiu
                        pm.WriteU8(c.A2, (byte)(c.V0));
                        c.V0 = (((int)c.A1) < 5) ? 1u : 0u; // slti
                        if (c.V0 == 0u) { break; }
                        c.A2 = c.A2 + 1u; // addiu
                    }
                    c.A2 = c.A2 + 1u; // addiu
                    pm.WriteU8(c.A2, (byte)(0u)); // sb
                    c.T0 = c.T0 + 1u; // addiu
                    c.V0 = (((int)c.T0) < 16) ? 1u : 0u; // slti
                    if (c.V0 == 0u) { break; }
                    c.A3 = c.A3 + 6u; // addiu
                }
                c.A3 = c.A3 + 6u; // addiu
            }
            c.T0 = 0u; // delay
            // A0 becomes the highest column index holding a nonzero byte in any row, and it stays
            // 0 if no byte is nonzero.
            c.A0 = 0u;
            c.A2 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0u; // delay
                c.V1 = c.A2;
                c.V0 = c.V1 + c.A1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.T1 + c.V0;
                    c.V0 = pm.ReadU8(c.V0);
                    if (c.V0 == 0u) { goto L_801833D8; }
                    c.V0 = (((int)c.A0) < ((int)c.A1)) ? 1u : 0u; // slt
                    if (c.V0 == 0u) { goto L_801833E4; }
                    c.A0 = c.A1; // delay
                    goto L_801833E4;
                L_801833D8:
                    c.V0 = (((int)c.A0) < ((int)c.A1)) ? 1u : 0u; // slt
                L_801833E4:
                    c.A1 = c.A1 + 1u; // addiu
                    c.V0 = (((int)c.A1) < 6) ? 1u : 0u; // slti
                    if (c.V0 == 0u) { break; }
                    c.V0 = c.V1 + c.A1; // addu
                }
                c.V0 = c.V1 + c.A1; // addu
                c.T0 = c.T0 + 1u; // addiu
                c.V0 = (((int)c.T0) < 16) ? 1u : 0u; // slti
                if (c.V0 == 0u) { break; }
                c.A2 = c.A2 + 6u; // addiu
            }
            c.A2 = c.A2 + 6u; // addiu
            c.T0 = 0u; // delay
            // This checks the high nibble of column A0 across the rows. T0 reaches 16 only if that
            // nibble is zero in every row.
            c.V1 = c.A0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.T1 + c.V1;
                c.V0 = pm.ReadU8(c.V0);
                c.V0 = c.V0 & 240u;
                if (c.V0 != 0u) { c.V0 = 16u; goto L_80183468; } // andi
                c.V0 = 16u;
                c.T0 = c.T0 + 1u; // addiu
                c.V0 = (((int)c.T0) < 16) ? 1u : 0u; // slti
                if (c.V0 == 0u) { break; }
                c.V1 = c.V1 + 6u; // addiu
            }
            c.V1 = c.V1 + 6u; // addiu
            c.V0 = 16u;
        // To get the width, a set high nibble adds 1, then 1 more is added if the result is still
        // below 6. Last column 3 gives 4, or 5 when its high nibble is set; last column 5 gives 6
        // either way.
        L_80183468:
            if (!(c.T0 == c.V0)) { goto L_80183478; } // bne
            c.V0 = (((int)c.A0) < 6) ? 1u : 0u; // slti
            goto L_8018348C;
        L_80183478:
            c.V0 = (((int)c.A0) < 6) ? 1u : 0u; // slti
            c.A0 = c.A0 + 1u; // addiu
            c.V0 = (((int)c.A0) < 6) ? 1u : 0u; // slti
        L_8018348C:
            if (c.V0 == 0u) { c.T0 = 0u; goto L_8018349C; } // beq
            c.T0 = 0u;
            c.A0 = c.A0 + 1u; // addiu
        L_8018349C:
            c.A3 = c.S5 & 65535u; // andi
            c.A1 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = pm.ReadU8(c.T1);   c.T1 = c.T1 + 1u;
                c.V0 = pm.ReadU16(c.S2);
                c.T0 = c.T0 + 1u;          // addiu in delay
                c.V0 = c.V0 + c.A1;
                c.A2 = c.S4 + c.V0;
                pm.WriteU8(c.A2, (byte)(c.V1));
                c.A2 = c.A2 + 1u; // addiu
                c.V0 = pm.ReadU8(c.T1);   c.T1 = c.T1 + 1u;
                c.A1 = c.A1 + c.A3;        // in delay
                pm.WriteU8(c.A2, (byte)(c.V0));
                c.A2 = c.A2 + 1u;
                c.V0 = pm.ReadU8(c.T1);   c.T1 = c.T1 + 1u;
                pm.WriteU8(c.A2, (byte)(c.V0));
                c.A2 = c.A2 + 1u;
                c.V0 = pm.ReadU8(c.T1);   c.T1 = c.T1 + 1u;
                pm.WriteU8(c.A2, (byte)(c.V0));
                c.A2 = c.A2 + 1u;
                c.V0 = pm.ReadU8(c.T1);   c.T1 = c.T1 + 1u;
                pm.WriteU8(c.A2, (byte)(c.V0));
                c.V0 = pm.ReadU8(c.T1);
                pm.WriteU8(c.A2 + 1u, (byte)(c.V0));
                c.V0 = ((int)c.T0) < 16 ? 1u : 0u; // slti
                if (c.V0 == 0u) break;
                c.T1 = c.T1 + 1u; // addiu
            }
            c.T1 = c.T1 + 1u; // addiu
            // V0 returns the advanced string pointer. The cursor gains the width plus S3,
            // truncated to 16 bits, so cursor 100 with width 5 for a space becomes 107.
            c.V0 = c.S1;
            c.V1 = pm.ReadU16(c.S2);
            c.A0 = c.A0 + c.S3;
            c.V1 = c.V1 + c.A0;
            pm.WriteU16(c.S2, (ushort)(c.V1));
            c.RA = pm.ReadU32(c.SP + 40u);
            c.S5 = pm.ReadU32(c.SP + 36u);
            c.S4 = pm.ReadU32(c.SP + 32u);
            c.S3 = pm.ReadU32(c.SP + 28u);
            c.S2 = pm.ReadU32(c.SP + 24u);
            c.S1 = pm.ReadU32(c.SP + 20u);
            c.S0 = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
