/*
 * Renders one character from a byte string into a bitmap buffer and advances a 16-bit horizontal
 * cursor. Single-byte lowercase, uppercase and space map to 16-bit codes, and any other byte
 * combines with the next into one code. A routine reached through a stored pointer supplies a
 * 16-row, 6-byte glyph. The glyph is shifted left, measured and copied row by row at the cursor.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_rtop {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void BlitChar_rtop(CpuContext c, IMemory m) {
    // Arguments move to callee-saved registers: S1 source pointer, S2 cursor word address, S4
    // destination base, S5 row stride; old values and RA sit in the 48-byte frame.
    var p = (PSMemory)m;
    c.SP = c.SP - 48;
    p.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A0;
    p.WriteU32(c.SP + 24, c.S2);
    c.S2 = c.A1;
    p.WriteU32(c.SP + 32, c.S4);
    c.S4 = c.A2;
    p.WriteU32(c.SP + 40, c.RA);
    p.WriteU32(c.SP + 36, c.S5);
    p.WriteU32(c.SP + 28, c.S3);
    p.WriteU32(c.SP + 16, c.S0);
    c.A0 = p.ReadU8(c.S1);
    c.S1 = c.S1 + 1;
    c.S3 = 0;
    // The unsigned compare covers 'a'..'z' in one test; after the 16-bit mask, 'a' (97) becomes
    // 33409.
    c.V0 = c.A0 - 97;
    c.V0 = (c.V0 < 26) ? 1u : 0u;
    if (c.V0 == 0) {
        c.S5 = c.A3;
    } else {
        c.S5 = c.A3;
        c.A0 = c.A0 - 32224;
        goto L_001BA;
    }
    // With offset 32225, 'A' (65) becomes 33376 after masking.
    c.V0 = c.A0 - 65;
    c.V0 = c.V0 & 65535;
    c.V0 = (c.V0 < 26) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V1 = c.A0 & 65535;
    } else {
        c.V1 = c.A0 & 65535;
        c.A0 = c.A0 - 32225;
        goto L_001BA;
    }
    // A space becomes 33088 without reading a second byte, and S3 = 2 adds two to the cursor
    // advance.
    c.V0 = 32;
    if (c.V1 != c.V0) {
        c.V0 = c.A0 << 8;
    } else {
        c.V0 = c.A0 << 8;
        c.A0 = 33088;
        goto L_001B0;
    }
    // Otherwise the next byte is the code's low half; a two-byte 33088 also gets the extra
    // advance.
    c.V1 = p.ReadU8(c.S1);
    c.A0 = c.V1 | c.V0;
    c.V1 = c.A0 & 65535;
    c.V0 = 33088;
    if (c.V1 != c.V0) {
        c.S1 = c.S1 + 1;
        goto L_001BA;
    }
    c.S1 = c.S1 + 1;
L_001B0:
    c.S3 = 2;
L_001BA:
    c.S0 = c.A0 & 65535;
    c.V0 = 33128;
    if (c.S0 != c.V0) {
        c.A0 = c.S0;
    } else {
        c.A0 = c.S0;
        c.S1 = c.S1 + 2;
    }
    // The routine whose address is stored at 2147731456 gets the code and 1; its result T1 points
    // at the glyph, which is modified in place.
    c.V0 = 2147745792;
    c.V0 = p.ReadU32(c.V0 - 14336);
    c.A1 = 1;
    c.RA = 2149221360;
    Dispatcher.Call(c, m, c.V0);
    c.T1 = c.V0;
    c.A0 = c.S0;
    c.T2 = 33088;
    c.V1 = 16;
    // Except for 33088, the glyph shifts one byte left while every row's first byte is zero.
    while (true) {
        Interrupts.Poll(c, m);
        if (c.A0 == c.T2) {
            c.T0 = 0;
            break;
        }
        c.T0 = 0;
        c.A1 = c.T1;
        // T0 counts rows with a zero first byte, stopping at the first nonzero; 16 means the
        // column is empty.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = p.ReadU8(c.A1);
            if (c.V0 != 0) goto L_00258;
            c.T0 = c.T0 + 1;
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.A1 + 6;
        }
        c.A1 = c.A1 + 6;
    L_00258:
        if (c.T0 != c.V1) {
            c.T0 = 0;
            break;
        }
        c.T0 = 0;
        c.A3 = 0;
        // Each row's bytes 1..5 move to 0..4 and byte 5 is cleared.
        while (true) {
            Interrupts.Poll(c, m);
            c.A2 = c.T1 + c.A3;
            c.A1 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A2 + 1);
                c.A1 = c.A1 + 1;
                p.WriteU8(c.A2, (byte)c.V0);
                c.V0 = ((int)c.A1 < 5) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
            p.WriteU8(c.A2, (byte)0);
            c.T0 = c.T0 + 1;
            c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A3 = c.A3 + 6;
        }
        c.A3 = c.A3 + 6;
    }
    c.T0 = 0;
    c.A0 = 0;
    c.A2 = 0;
    // A0 ends as the highest column, 0..5, holding a nonzero byte in any row.
    while (true) {
        Interrupts.Poll(c, m);
        c.A1 = 0;
        c.V1 = c.A2;
        c.V0 = c.V1 + c.A1;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.T1 + c.V0;
            c.V0 = p.ReadU8(c.V0);
            if (c.V0 == 0) {
                c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = c.A1;
                }
            }
            c.A1 = c.A1 + 1;
            c.V0 = ((int)c.A1 < 6) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.V1 + c.A1;
        }
        c.V0 = c.V1 + c.A1;
        c.T0 = c.T0 + 1;
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0) {
            break;
        }
        c.A2 = c.A2 + 6;
    }
    c.A2 = c.A2 + 6;
    c.T0 = 0;
    c.V1 = c.A0;
    // T0 below 16 at the jump means that column's high nibble is set in some row.
    while (true) {
        Interrupts.Poll(c, m);
        c.V0 = c.T1 + c.V1;
        c.V0 = p.ReadU8(c.V0);
        c.V0 = c.V0 & 240;
        if (c.V0 != 0) {
            c.V0 = 16;
            goto L_00370;
        }
        c.V0 = 16;
        c.T0 = c.T0 + 1;
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0) {
            break;
        }
        c.V1 = c.V1 + 6;
    }
    c.V1 = c.V1 + 6;
    c.V0 = 16;
// Width gains one for a used high nibble, then one more if below 6: column 3 gives 5 with it, 4
// without.
L_00370:
    if (c.T0 == c.V0) {
        c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
    } else {
        c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
        c.A0 = c.A0 + 1;
        c.V0 = ((int)c.A0 < 6) ? 1u : 0u;
    }
    if (c.V0 == 0) {
        c.T0 = 0;
    } else {
        c.T0 = 0;
        c.A0 = c.A0 + 1;
    }
    c.A3 = c.S5 & 65535;
    c.A1 = 0;
    // Each row's 6 bytes go to destination + cursor + row × stride.
    while (true) {
        Interrupts.Poll(c, m);
        c.V1 = p.ReadU8(c.T1);
        c.T1 = c.T1 + 1;
        c.V0 = p.ReadU16(c.S2);
        c.T0 = c.T0 + 1;
        c.V0 = c.V0 + c.A1;
        c.A2 = c.S4 + c.V0;
        p.WriteU8(c.A2, (byte)c.V1);
        c.A2 = c.A2 + 1;
        c.V0 = p.ReadU8(c.T1);
        c.T1 = c.T1 + 1;
        c.A1 = c.A1 + c.A3;
        p.WriteU8(c.A2, (byte)c.V0);
        c.A2 = c.A2 + 1;
        c.V0 = p.ReadU8(c.T1);
        c.T1 = c.T1 + 1;
        p.WriteU8(c.A2, (byte)c.V0);
        c.A2 = c.A2 + 1;
        c.V0 = p.ReadU8(c.T1);
        c.T1 = c.T1 + 1;
        p.WriteU8(c.A2, (byte)c.V0);
        c.A2 = c.A2 + 1;
        c.V0 = p.ReadU8(c.T1);
        c.T1 = c.T1 + 1;
        p.WriteU8(c.A2, (byte)c.V0);
        c.V0 = p.ReadU8(c.T1);
        p.WriteU8(c.A2 + 1, (byte)c.V0);
        c.V0 = ((int)c.T0 < 16) ? 1u : 0u;
        if (c.V0 == 0) {
            break;
        }
        c.T1 = c.T1 + 1;
    }
    c.T1 = c.T1 + 1;
    // V0 returns the advanced source pointer; the cursor grows by width plus S3.
    c.V0 = c.S1;
    c.V1 = p.ReadU16(c.S2);
    c.A0 = c.A0 + c.S3;
    c.V1 = c.V1 + c.A0;
    p.WriteU16(c.S2, (ushort)c.V1);
    c.RA = p.ReadU32(c.SP + 40);
    c.S5 = p.ReadU32(c.SP + 36);
    c.S4 = p.ReadU32(c.SP + 32);
    c.S3 = p.ReadU32(c.SP + 28);
    c.S2 = p.ReadU32(c.SP + 24);
    c.S1 = p.ReadU32(c.SP + 20);
    c.S0 = p.ReadU32(c.SP + 16);
    c.SP = c.SP + 48;
}

}
}
