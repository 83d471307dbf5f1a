/*
 * Renders one character from a byte string into a byte buffer and advances a 16-bit cursor,
 * working on emulated CPU registers and memory. The first string byte is handled as a letter
 * converted to a two-byte code, as a space, or as the high byte of a two-byte code. The code is
 * passed to a routine whose address is read from RAM, and the result is used as a 16-row by 6-byte
 * glyph. The glyph is left-justified, measured, and copied to the buffer at the cursor, and then
 * the cursor advances by its width. The advanced string pointer is returned in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;

namespace Recompiled;

public static partial class SoTN_rare {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_rare(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        // Reserves a 48-byte frame and saves RA and S0–S5, all reloaded before returning; the
        // arguments (string pointer, cursor address, buffer base, row pitch) move into S1, S2, S4
        // and S5 to outlive the dispatched call.
        c.SP -= 48u;
        ram.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        ram.WriteU32(c.SP + 32u, c.S4);
        c.S4 = c.A2;
        ram.WriteU32(c.SP + 40u, c.RA);
        ram.WriteU32(c.SP + 36u, c.S5);
        ram.WriteU32(c.SP + 28u, c.S3);
        ram.WriteU32(c.SP + 16u, c.S0);
        c.A0 = ram.ReadU8(c.S1);
        c.S1 = c.S1 + 1u;
        c.S3 = 0u;
        // Unsigned subtract-then-compare tests 'a'..'z' in one step, since bytes below 97 wrap to
        // huge values and fail the < 26 test.
        c.V0 = c.A0 - 97u;
        c.V0 = (c.V0 < 26) ? 1u : 0u;
        if (c.V0 == 0) {
            c.S5 = c.A3;
        } else {
            c.S5 = c.A3;
            // Only the low 16 bits are kept at L1: for 'a' (97), 97 - 32224 masked to 16 bits
            // gives 33409.
            c.A0 = c.A0 - 32224u;
            goto L1;
        }
        c.V0 = c.A0 - 65u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (c.V0 < 26) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V1 = c.A0 & 65535u;
        } else {
            c.V1 = c.A0 & 65535u;
            // For 'A' (65), 65 - 32225 masked to 16 bits gives 33376.
            c.A0 = c.A0 - 32225u;
            goto L1;
        }
        c.V0 = 32u;
        if (c.V1 != c.V0) {
            c.V0 = c.A0 << 8;
        } else {
            c.V0 = c.A0 << 8;
            // A space becomes code 33088, and S3 = 2 adds two extra units to the final cursor
            // advance.
            c.A0 = 33088u;
            goto L0;
        }
        // Any other byte is the high byte of a two-byte code whose low byte is the next string
        // byte; a resulting 33088 gets the same extra advance as a space.
        c.V1 = ram.ReadU8(c.S1);
        c.A0 = c.V1 | c.V0;
        c.V1 = c.A0 & 65535u;
        c.V0 = 33088u;
        if (c.V1 != c.V0) {
            c.S1 = c.S1 + 1u;
            goto L1;
        }
        c.S1 = c.S1 + 1u;
    L0:
        c.S3 = 2u;
    L1:
        c.S0 = c.A0 & 65535u;
        c.V0 = 33128u;
        if (c.S0 != c.V0) {
            c.A0 = c.S0;
        } else {
            c.A0 = c.S0;
            // Code 33128 also skips two further string bytes, so the returned pointer moves past
            // them.
            c.S1 = c.S1 + 2u;
        }
        // Calls the routine stored at a fixed RAM word with the code in A0 and 1 in A1; the
        // returned T1 is used below as 16 rows of 6 bytes.
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14336u);
        c.A1 = 1u;
        c.RA = 2149239356u;
        Dispatcher.Call(c, m, c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 33088u;
        c.V1 = 16u;
        // Unless the code is 33088, while byte 0 of all 16 rows is zero, every row shifts left one
        // byte and byte 5 is cleared, so column 0 ends up holding data.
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
        c.V0 = ram.ReadU8(c.A1);
        if (c.V0 != 0u) {
            goto L2;
        }
        c.T0 = c.T0 + 1u;
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        c.A1 = c.A1 + 6u;
    }
        c.A1 = c.A1 + 6u;
    L2:
        if (c.T0 != c.V1) {
            c.T0 = 0u;
            break;
        }
        c.T0 = 0u;
        c.A3 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
        c.A2 = c.T1 + c.A3;
        c.A1 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
        c.V0 = ram.ReadU8(c.A2 + 1u);
        c.A1 = c.A1 + 1u;
        ram.WriteU8(c.A2, (byte)(c.V0));
        c.V0 = ((int)c.A1 < 5) ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        c.A2 = c.A2 + 1u;
    }
        c.A2 = c.A2 + 1u;
        ram.WriteU8(c.A2, (byte)(0u));
        c.T0 = c.T0 + 1u;
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        c.A3 = c.A3 + 6u;
    }
        c.A3 = c.A3 + 6u;
    }
        // A0 becomes the highest column index, from 0 to 5, with a nonzero byte in any row; it
        // stays 0 for an empty glyph.
        c.T0 = 0u;
        c.A0 = 0u;
        c.A2 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
        c.A1 = 0u;
        c.V1 = c.A2;
        c.V0 = c.V1 + c.A1;
        while (true) {
            Interrupts.Poll(c, m);
        c.V0 = c.T1 + c.V0;
        c.V0 = ram.ReadU8(c.V0);
        if (c.V0 == 0u) {
            c.V0 = ((int)c.A0 < (int)(c.A1)) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.A0 < (int)(c.A1)) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = c.A1;
            }
        }
        c.A1 = c.A1 + 1u;
        c.V0 = ((int)c.A1 < 6) ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        c.V0 = c.V1 + c.A1;
    }
        c.V0 = c.V1 + c.A1;
        c.T0 = c.T0 + 1u;
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        c.A2 = c.A2 + 6u;
    }
        c.A2 = c.A2 + 6u;
        // Scans column A0 down the rows for a byte with any of its upper four bits set; T0 stays
        // below 16 only if one is found.
        c.T0 = 0u;
        c.V1 = c.A0;
        while (true) {
            Interrupts.Poll(c, m);
        c.V0 = c.T1 + c.V1;
        c.V0 = ram.ReadU8(c.V0);
        c.V0 = c.V0 & 240u;
        if (c.V0 != 0u) {
            c.V0 = 16u;
            goto L3;
        }
        c.V0 = 16u;
        c.T0 = c.T0 + 1u;
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        c.V1 = c.V1 + 6u;
    }
        c.V1 = c.V1 + 6u;
        c.V0 = 16u;
    L3:
        if (c.T0 == c.V0) {
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
            c.A0 = c.A0 + 1u;
            c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        }
        if (c.V0 == 0u) {
            c.T0 = 0u;
        } else {
            c.T0 = 0u;
            c.A0 = c.A0 + 1u;
        }
        // Copies 16 rows of 6 bytes to buffer + cursor + row × pitch; the cursor changes only
        // after this loop.
        c.A3 = c.S5 & 65535u;
        c.A1 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
        c.V1 = ram.ReadU8(c.T1);
        c.T1 = c.T1 + 1u;
        c.V0 = ram.ReadU16(c.S2);
        c.T0 = c.T0 + 1u;
        c.V0 = c.V0 + c.A1;
        c.A2 = c.S4 + c.V0;
        ram.WriteU8(c.A2, (byte)(c.V1));
        c.A2 = c.A2 + 1u;
        c.V0 = ram.ReadU8(c.T1);
        c.T1 = c.T1 + 1u;
        c.A1 = c.A1 + c.A3;
        ram.WriteU8(c.A2, (byte)(c.V0));
        c.A2 = c.A2 + 1u;
        c.V0 = ram.ReadU8(c.T1);
        c.T1 = c.T1 + 1u;
        ram.WriteU8(c.A2, (byte)(c.V0));
        c.A2 = c.A2 + 1u;
        c.V0 = ram.ReadU8(c.T1);
        c.T1 = c.T1 + 1u;
        ram.WriteU8(c.A2, (byte)(c.V0));
        c.A2 = c.A2 + 1u;
        c.V0 = ram.ReadU8(c.T1);
        c.T1 = c.T1 + 1u;
        ram.WriteU8(c.A2, (byte)(c.V0));
        c.V0 = ram.ReadU8(c.T1);
        ram.WriteU8(c.A2 + 1u, (byte)(c.V0));
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        c.T1 = c.T1 + 1u;
    }
        c.T1 = c.T1 + 1u;
        // Adds the width plus S3 to the 16-bit cursor, which wraps at 65536.
        c.V0 = c.S1;
        c.V1 = ram.ReadU16(c.S2);
        c.A0 = c.A0 + c.S3;
        c.V1 = c.V1 + c.A0;
        ram.WriteU16(c.S2, (ushort)(c.V1));
        c.RA = ram.ReadU32(c.SP + 40u);
        c.S5 = ram.ReadU32(c.SP + 36u);
        c.S4 = ram.ReadU32(c.SP + 32u);
        c.S3 = ram.ReadU32(c.SP + 28u);
        c.S2 = ram.ReadU32(c.SP + 24u);
        c.S1 = ram.ReadU32(c.SP + 20u);
        c.S0 = ram.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
    }
}
