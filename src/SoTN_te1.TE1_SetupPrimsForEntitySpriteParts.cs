/*
 * For a count-prefixed list of 22-byte part records, picked by a signed index read from the entity
 * in A0, this fills one linked primitive per part. Each primitive gets four corner positions
 * relative to the entity position and four corner byte pairs taken from the record. Per-part flag
 * bits trim the size, shift the offsets, adjust the byte bounds and swap byte pairs between
 * corners. The quad is laid out mirrored when the entity halfword at +20 is nonzero. The primitive
 * pointer in A1 advances through the word at each primitive's offset 0, and the first unfilled
 * primitive is returned in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_te1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_SetupPrimsForEntitySpriteParts(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;
        c.T4 = c.A0;
        // The signed index is scaled by 4 so that it selects one word in a table of pointers.
        c.V0 = (uint)(short)memory.ReadU16(c.T4 + 86);
        c.SP -= 8;
        c.V0 <<= 2;
        c.At = 2149318656;
        c.At += c.V0;
        // T5 now points at the part list; its first signed halfword is the part count.
        c.T5 = memory.ReadU32(c.At + unchecked((uint)-21436));
        c.T6 = 0;
        c.T7 = (uint)(short)memory.ReadU16(c.T5);
        // A count of zero or less writes nothing, so A1 comes back in V0 unchanged.
        if ((int)c.T7 <= 0) {
            c.T5 += 2;
        }
        else {
            c.T5 += 2;
            // T3 sits 20 bytes into the current record, so T3-18 through T3-10 are the halfwords
            // at record offsets 2 through 10. T3-6 through T3 are the bytes at offsets 14, 16, 18
            // and 20.
            c.T3 = c.T5 + 20;

            while (true) {
                Interrupts.Poll(c, m);

                c.V1 = memory.ReadU16(c.T3 - 18);
                c.T0 = memory.ReadU16(c.T3 - 16);
                c.T1 = memory.ReadU16(c.T3 - 14);
                // A3 holds the flag halfword at record offset 0; bits 1, 2, 4, 8, 16 and 32 drive
                // all of the adjustments below.
                c.A3 = memory.ReadU16(c.T5);
                c.T2 = memory.ReadU16(c.T3 - 12);

                // Bit 4 shrinks the width in T1 by one and, when bit 2 is also set, moves the x
                // offset in V1 right by one. Bit 16 below does the same shrink but shifts only
                // when bit 2 is clear.
                c.V0 = c.A3 & 4;
                if (c.V0 == 0) {
                    c.V0 = c.A3 & 2;
                }
                else {
                    c.V0 = c.A3 & 2;
                    if (c.V0 == 0) {
                        c.T1 -= 1;
                    }
                    else {
                        c.T1 -= 1;
                        c.V1 += 1;
                    }
                }

                // Bits 8 and 32 work the same way on the height in T2 and the y offset in T0,
                // paired with bit 1.
                c.V0 = c.A3 & 8;
                if (c.V0 == 0) {
                    c.V0 = c.A3 & 1;
                }
                else {
                    c.V0 = c.A3 & 1;
                    if (c.V0 == 0) {
                        c.T2 -= 1;
                    }
                    else {
                        c.T2 -= 1;
                        c.T0 += 1;
                    }
                }

                c.V0 = c.A3 & 16;
                if (c.V0 == 0) {
                    c.V0 = c.A3 & 2;
                }
                else {
                    c.V0 = c.A3 & 2;
                    if (c.V0 != 0) {
                        c.T1 -= 1;
                    }
                    else {
                        c.T1 -= 1;
                        c.V1 += 1;
                    }
                }

                c.V0 = c.A3 & 32;
                if (c.V0 == 0) {
                    c.V0 = c.A3 & 1;
                }
                else {
                    c.V0 = c.A3 & 1;
                    if (c.V0 != 0) {
                        c.T2 -= 1;
                    }
                    else {
                        c.T2 -= 1;
                        c.T0 += 1;
                    }
                }

                c.A0 = memory.ReadU16(c.T4 + 2);
                c.V0 = memory.ReadU16(c.T4 + 20);
                c.A2 = memory.ReadU16(c.T4 + 6);
                // A nonzero entity halfword at +20 subtracts the x offset instead of adding it.
                // For example, an entity x of 100 and an offset of 8 give 92 rather than 108.
                if (c.V0 != 0) {
                    c.V0 = c.A0 - c.V1;
                }
                else {
                    c.V0 = c.A0 - c.V1;
                    c.V0 = c.A0 + c.V1;
                }
                c.A0 = c.V0;
                c.T0 = c.A2 + c.T0;
                c.V0 = memory.ReadU16(c.T4 + 20);
                // Unmirrored, corners 0 to 3 are (x,y), (x+w,y), (x,y+h) and (x+w,y+h), at
                // primitive offsets 8/10, 20/22, 32/34 and 44/46.
                if (c.V0 == 0) {
                    c.A2 = c.T0;
                    c.V1 = c.A0 + c.T1;
                    c.V0 = c.T0 + c.T2;
                    memory.WriteU16(c.A1 + 8, (ushort)c.A0);
                    memory.WriteU16(c.A1 + 10, (ushort)c.A2);
                    memory.WriteU16(c.A1 + 20, (ushort)c.V1);
                    memory.WriteU16(c.A1 + 22, (ushort)c.A2);
                    memory.WriteU16(c.A1 + 32, (ushort)c.A0);
                }
                else {
                    // Mirrored, the left corners use x-w+1 and the right corners use x+1. With
                    // x=92 and w=16 that gives 77 and 93, so the quad extends left of the anchor.
                    c.A2 = c.T0;
                    c.V0 = c.A0 - c.T1;
                    c.V0 += 1;
                    c.V1 = c.A0 + 1;
                    memory.WriteU16(c.A1 + 8, (ushort)c.V0);
                    memory.WriteU16(c.A1 + 32, (ushort)c.V0);
                    c.V0 = c.T0 + c.T2;
                    memory.WriteU16(c.A1 + 10, (ushort)c.A2);
                    memory.WriteU16(c.A1 + 20, (ushort)c.V1);
                    memory.WriteU16(c.A1 + 22, (ushort)c.A2);
                }
                // The lower corners take y+h in both branches, so these three writes are shared.
                memory.WriteU16(c.A1 + 34, (ushort)c.V0);
                memory.WriteU16(c.A1 + 44, (ushort)c.V1);
                memory.WriteU16(c.A1 + 46, (ushort)c.V0);

                // Primitive offset 14 receives the entity halfword at +22 plus the record halfword
                // at offset 10.
                c.V0 = memory.ReadU16(c.T4 + 22);
                c.V1 = memory.ReadU16(c.T3 - 10);
                c.V0 += c.V1;
                memory.WriteU16(c.A1 + 14, (ushort)c.V0);
                c.V0 = c.A3 & 4;
                c.A2 = memory.ReadU8(c.T3 - 6);
                c.T1 = memory.ReadU8(c.T3 - 4);
                c.A0 = memory.ReadU8(c.T3 - 2);
                c.T0 = memory.ReadU8(c.T3);
                // The four flag bits pull the byte bounds inward: bit 4 lowers A0, bit 8 lowers
                // T0, bit 16 raises A2 and bit 32 raises T1.
                if (c.V0 == 0) {
                    c.V0 = c.A3 & 8;
                }
                else {
                    c.V0 = c.A3 & 8;
                    c.A0 -= 1;
                }
                if (c.V0 == 0) {
                    c.V0 = c.A3 & 16;
                }
                else {
                    c.V0 = c.A3 & 16;
                    c.T0 -= 1;
                }
                if (c.V0 == 0) {
                    c.V0 = c.A3 & 32;
                }
                else {
                    c.V0 = c.A3 & 32;
                    c.A2 += 1;
                }
                if (c.V0 != 0) {
                    c.T1 += 1;
                }

                c.V1 = memory.ReadU16(c.T4 + 20);
                c.V0 = c.A3 & 2;
                // The XOR is zero only when bit 2 of the flags equals the whole facing halfword.
                // In that case the first bytes are not swapped between the left and right corners.
                c.V0 = c.V0 ^ c.V1;
                if (c.V0 == 0) {
                    c.V0 = c.A3 & 1;
                    if (c.V0 == 0) {
                        c.V0 = c.T0 + 255;
                        memory.WriteU8(c.A1 + 12, (byte)c.A2);
                        memory.WriteU8(c.A1 + 13, (byte)c.T1);
                        memory.WriteU8(c.A1 + 24, (byte)c.A0);
                        memory.WriteU8(c.A1 + 25, (byte)c.T1);
                        memory.WriteU8(c.A1 + 36, (byte)c.A2);
                        memory.WriteU8(c.A1 + 37, (byte)c.T0);
                        memory.WriteU8(c.A1 + 48, (byte)c.A0);
                        memory.WriteU8(c.A1 + 49, (byte)c.T0);
                    }
                    else {
                        // Bit 1 swaps the second bytes between the upper and lower corners. Adding
                        // 255 and truncating to a byte subtracts one; for example, T0=32 gives
                        // 287, which stores as 31.
                        c.V0 = c.T0 + 255;
                        memory.WriteU8(c.A1 + 13, (byte)c.V0);
                        memory.WriteU8(c.A1 + 25, (byte)c.V0);
                        c.V0 = c.T1 + 255;
                        memory.WriteU8(c.A1 + 12, (byte)c.A2);
                        memory.WriteU8(c.A1 + 24, (byte)c.A0);
                        memory.WriteU8(c.A1 + 36, (byte)c.A2);
                        memory.WriteU8(c.A1 + 37, (byte)c.V0);
                        memory.WriteU8(c.A1 + 48, (byte)c.A0);
                        memory.WriteU8(c.A1 + 49, (byte)c.V0);
                    }
                }
                else {
                    // Here the first bytes are swapped: the left corners get A0-1 and the right
                    // corners get A2-1.
                    c.V0 = c.A3 & 1;
                    if (c.V0 == 0) {
                        c.V0 = c.T0 + 255;
                        c.V1 = c.A0 + 255;
                        c.V0 = c.A2 + 255;
                        memory.WriteU8(c.A1 + 12, (byte)c.V1);
                        memory.WriteU8(c.A1 + 13, (byte)c.T1);
                        memory.WriteU8(c.A1 + 24, (byte)c.V0);
                        memory.WriteU8(c.A1 + 25, (byte)c.T1);
                        memory.WriteU8(c.A1 + 36, (byte)c.V1);
                        memory.WriteU8(c.A1 + 37, (byte)c.T0);
                        memory.WriteU8(c.A1 + 48, (byte)c.V0);
                        memory.WriteU8(c.A1 + 49, (byte)c.T0);
                    }
                    else {
                        // Both the first and the second bytes are swapped, each reduced by one
                        // through the same add-255 truncation.
                        c.V0 = c.T0 + 255;
                        c.A0 += 255;
                        c.V1 = c.A2 + 255;
                        memory.WriteU8(c.A1 + 13, (byte)c.V0);
                        memory.WriteU8(c.A1 + 25, (byte)c.V0);
                        c.V0 = c.T1 + 255;
                        memory.WriteU8(c.A1 + 12, (byte)c.A0);
                        memory.WriteU8(c.A1 + 24, (byte)c.V1);
                        memory.WriteU8(c.A1 + 36, (byte)c.A0);
                        memory.WriteU8(c.A1 + 37, (byte)c.V0);
                        memory.WriteU8(c.A1 + 48, (byte)c.V1);
                        memory.WriteU8(c.A1 + 49, (byte)c.V0);
                    }
                }

                c.T6 += 1;
                c.T3 += 22;
                c.V0 = 20;
                // Every primitive gets the constant 20 at offset 26 and the entity halfword at +36
                // plus one at offset 38.
                memory.WriteU16(c.A1 + 26, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.T4 + 36);
                c.V0 += 1;
                memory.WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = (uint)((int)c.T6 < (int)c.T7 ? 1 : 0);
                // The next primitive is loaded before the exit test, so after the last part A1
                // already points past every filled primitive.
                c.A1 = memory.ReadU32(c.A1);
                if (c.V0 == 0) {
                    break;
                }
                // T5 moves by 22 per record: here on each continuing pass, and after the loop for
                // the final record.
                c.T5 += 22;
            }

            c.T5 += 22;
        }
        // The caller receives the first primitive that this call did not fill.
        c.V0 = c.A1;
        c.SP += 8;
    }
}
