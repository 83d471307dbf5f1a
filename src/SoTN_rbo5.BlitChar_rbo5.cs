/*
 * Draws one character from a byte string into a destination buffer and advances a 16-bit
 * horizontal cursor by that character's width. On entry A0 is the string pointer, A1 points at the
 * cursor, A2 is the destination base and A3 the row pitch. Letters and space become 16-bit codes,
 * and other bytes are read as two-byte codes. A routine whose address is read from memory turns
 * the code into a 16-row by 6-byte block, which this function trims, measures and copies row by
 * row at the cursor. V0 returns the string pointer past the consumed bytes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo5 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlitChar_rbo5(CpuContext c, IMemory m) {
        PSMemory r = (PSMemory)m;
        // The arguments are moved into S1, S2, S4 and S5 so they survive the dispatched call
        // below, and the caller's saved registers are kept in this 0x30-byte frame.
        c.SP -= 0x30;
        r.WriteU32(c.SP+0x14,c.S1);
        c.S1 = c.A0;
        r.WriteU32(c.SP+0x18,c.S2);
        c.S2 = c.A1;
        r.WriteU32(c.SP+0x20,c.S4);
        c.S4 = c.A2;
        r.WriteU32(c.SP+0x28,c.RA);
        r.WriteU32(c.SP+0x24,c.S5);
        r.WriteU32(c.SP+0x1C,c.S3);
        r.WriteU32(c.SP+0x10,c.S0);
        c.A0 = r.ReadU8(c.S1);
        c.S1++;
        c.S3 = 0;
        // Unsigned compare, so bytes below 'a' wrap to large values and fail; 'a' (0x61) minus
        // 0x7DE0 gives 0x8281 once masked to 16 bits at S0.
        c.V0 = c.A0-0x61;
        c.V0 = c.V0 < 0x1A ? 1u : 0;
        c.S5 = c.A3;
        if (c.V0 != 0) {
            c.A0 -= 0x7DE0;
        } else {
            // Same range test for 'A'..'Z', where 'A' (0x41) minus 0x7DE1 masks to 0x8260.
            c.V0 = c.A0-0x41;
            c.V0 &= 0xFFFF;
            c.V0 = c.V0 < 0x1A ? 1u : 0;
            c.V1 = c.A0 & 0xFFFF;
            if (c.V0 != 0) {
                c.A0 -= 0x7DE1;
            } else {
                // A space becomes code 0x8140 without reading a second byte, and S3 = 2 adds two
                // extra units to the cursor advance at the end.
                c.V0 = 0x20;
                if (c.V1 == c.V0) {
                    c.V0 = c.A0 << 8;
                    c.A0 = 0x8140;
                    c.S3 = 2;
                } else {
                    // Any other byte is the high half of a two-byte code whose low half is the
                    // next byte; a code equal to 0x8140 gets the same extra advance as a space.
                    c.V0 = c.A0 << 8;
                    c.V1 = r.ReadU8(c.S1);
                    c.A0 = c.V1 | c.V0;
                    c.V1 = c.A0 & 0xFFFF;
                    c.V0 = 0x8140;
                    c.S1++;
                    if (c.V1 == c.V0) {
                        c.S3 = 2;
                    }
                }
            }
        }
        c.S0 = c.A0 & 0xFFFF;
        c.V0 = 0x8168;
        // Code 0x8168 makes the returned string pointer skip two further bytes.
        if (c.S0 != c.V0) {
            c.A0 = c.S0;
        } else {
            c.A0 = c.S0;
            c.S1 += 2;
        }
        // Calls the routine whose address is stored at 0x8003C800 with the code in A0 and 1 in A1;
        // the returned pointer in T1 addresses 16 rows of 6 bytes each.
        c.V0 = 0x80040000;
        c.V0 = r.ReadU32(c.V0 - 0x3800);
        c.A1 = 1;
        c.RA = 0x801BB7EC;
        Dispatcher.Call(c,m,c.V0);
        c.T1 = c.V0;
        c.A0 = c.S0;
        c.T2 = 0x8140;
        c.V1 = 0x10;
        // For codes other than 0x8140, while byte 0 is zero in all 16 rows, every row is shifted
        // left by one byte and its last byte cleared, removing empty leading columns in place.
        while (true) {
            Interrupts.Poll(c,m);
            if (c.A0 == c.T2) {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A1 = c.T1;
            while (true) {
                Interrupts.Poll(c,m);
                c.V0 = r.ReadU8(c.A1);
                if (c.V0 != 0) {
                    break;
                }
                c.T0++;
                // T0 reaches 16 only when no row has a nonzero first byte; any nonzero one ends
                // the trimming.
                c.V0 = c.T0 < 0x10 ? 1u : 0;
                if (c.V0 == 0) {
                    c.A1 += 6;
                    break;
                }
                c.A1 += 6;
            }
            if (c.T0 != c.V1) {
                c.T0 = 0;
                break;
            }
            c.T0 = 0;
            c.A3 = 0;
            while (true) {
                Interrupts.Poll(c,m);
                c.A2 = c.T1 + c.A3;
                c.A1 = 0;
                while (true) {
                    Interrupts.Poll(c,m);
                    c.V0 = r.ReadU8(c.A2+1);
                    c.A1++;
                    r.WriteU8(c.A2,(byte)c.V0);
                    c.V0 = c.A1 < 5 ? 1u : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A2++;
                }
                c.A2++;
                r.WriteU8(c.A2,0);
                c.T0++;
                c.V0 = c.T0 < 0x10 ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.A3 += 6;
            }
            c.A3 += 6;
        }
        // Scans all 16×6 bytes and leaves in A0 the highest column index holding a nonzero byte,
        // or 0 when there is none.
        c.T0 = 0;
        c.A0 = 0;
        c.A2 = 0;
        while (true) {
            Interrupts.Poll(c,m);
            c.A1 = 0;
            c.V1 = c.A2;
            c.V0 = c.V1 + c.A1;
            while (true) {
                Interrupts.Poll(c,m);
                c.V0 = c.T1 + c.V0;
                c.V0 = r.ReadU8(c.V0);
                if (c.V0 == 0) {
                    c.V0 = c.A0 < c.A1 ? 1u : 0;
                } else {
                    c.V0 = c.A0 < c.A1 ? 1u : 0;
                    if (c.V0 != 0) {
                        c.A0 = c.A1;
                    }
                }
                c.A1++;
                c.V0 = c.A1 < 6 ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.V1 + c.A1;
            }
            c.V0 = c.V1 + c.A1;
            c.T0++;
            c.V0 = c.T0 < 0x10 ? 1u : 0;
            if (c.V0 == 0) {
                break;
            }
            c.A2 += 6;
        }
        c.A2 += 6;
        c.T0 = 0;
        c.V1 = c.A0;
        // Checks whether any row has the high nibble set in that rightmost column; T0 stays 16
        // when none does.
        while (true) {
            Interrupts.Poll(c,m);
            c.V0 = c.T1 + c.V1;
            c.V0 = r.ReadU8(c.V0);
            c.V0 = c.V0 & 0xF0;
            if (c.V0 != 0) {
                c.V0 = 0x10;
                break;
            }
            c.V0 = 0x10;
            c.T0++;
            c.V0 = c.T0 < 0x10 ? 1u : 0;
            if (c.V0 == 0) {
                c.V1 += 6u;
                c.V0 = 0x10;
                break;
            }
            c.V1 += 6u;
        }
        // Width from the column index: rightmost column 3 with a high nibble set gives 4, then 5
        // because 4 < 6; without it, 3 becomes 4.
        if (c.T0 == c.V0) {
            c.V0 = c.A0 < 6 ? 1u : 0;
        } else {
            c.V0 = c.A0 < 6 ? 1u : 0;
            c.A0++;
            c.V0 = c.A0 < 6 ? 1u : 0;
        }
        if (c.V0 == 0) {
            c.T0 = 0;
        } else {
            c.T0 = 0;
            c.A0++;
        }
        // Each of the 16 rows is written at destination + cursor + row × pitch, so the cursor is
        // read afresh for every row and the pitch is taken as 16 bits.
        c.A3 = c.S5 & 0xFFFF;
        c.A1 = 0;
        while (true) {
            Interrupts.Poll(c,m);
            c.V1 = r.ReadU8(c.T1);
            c.T1++;
            c.V0 = r.ReadU16(c.S2);
            c.T0++;
            c.V0 += c.A1;
            c.A2 = c.S4 + c.V0;
            r.WriteU8(c.A2,(byte)c.V1);
            c.A2++;
            c.V0 = r.ReadU8(c.T1);
            c.T1++;
            c.A1 += c.A3;
            r.WriteU8(c.A2,(byte)c.V0);
            c.A2++;
            c.V0 = r.ReadU8(c.T1);
            c.T1++;
            r.WriteU8(c.A2,(byte)c.V0);
            c.A2++;
            c.V0 = r.ReadU8(c.T1);
            c.T1++;
            r.WriteU8(c.A2,(byte)c.V0);
            c.A2++;
            c.V0 = r.ReadU8(c.T1);
            c.T1++;
            r.WriteU8(c.A2,(byte)c.V0);
            c.V0 = r.ReadU8(c.T1);
            r.WriteU8(c.A2+1,(byte)c.V0);
            c.V0 = c.T0 < 0x10 ? 1u : 0;
            if (c.V0 == 0) {
                break;
            }
            c.T1++;
        }
        c.T1++;
        c.V0 = c.S1;
        // The cursor advances by the computed width plus S3, which is 2 for code 0x8140 and 0
        // otherwise, and is stored back as 16 bits.
        c.V1 = r.ReadU16(c.S2);
        c.A0 += c.S3;
        c.V1 += c.A0;
        r.WriteU16(c.S2,(ushort)c.V1);
        c.RA = r.ReadU32(c.SP+0x28);
        c.S5 = r.ReadU32(c.SP+0x24);
        c.S4 = r.ReadU32(c.SP+0x20);
        c.S3 = r.ReadU32(c.SP+0x1C);
        c.S2 = r.ReadU32(c.SP+0x18);
        c.S1 = r.ReadU32(c.SP+0x14);
        c.S0 = r.ReadU32(c.SP+0x10);
        c.SP += 0x30;
    }
}
