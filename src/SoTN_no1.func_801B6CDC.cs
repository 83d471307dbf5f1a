/*
 * Adds 0x10 to each of fourteen halfword counters at 0x801D6340, passes each to rsin, and scales
 * the result by a per-index halfword table at 0x80180F28. The scaled values become fourteen
 * halfwords at 0x801D635C. It then walks a linked list of up to 39 nodes, starting from the word
 * S0 points at, and splits the nodes into three groups of 13. Each node gets start/end halfword
 * pairs at 0x8/0x14 and 0x20/0x2C, built from two neighbouring table entries plus a group offset.
 * Those pairs are clamped to the signed low halfwords of S4 and S3, and the byte fields at 0xC,
 * 0x18, 0x24 and 0x30 are adjusted by how much was cut. The whole computation is skipped when the
 * word at 0x80180EEC equals the caller's V0. Every path ends by copying three bytes from S5+0xC
 * and restoring the caller's saved registers.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_no1 {
        /// <summary>
        /// Works only through registers: it reads V0, S0, S3, S4, S5 and SP as set by the caller.
        /// It writes to memory and leaves S0–S6, RA and SP restored from the stack frame at SP.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B6CDC(CpuContext c, IMemory m) {
            var r = (PSMemory)m;
            c.V1 = 0x80180000;
            // When this word equals V0, control goes straight to L4, so no counter, table entry or
            // node is touched.
            c.V1 = r.ReadU32(c.V1 + 0xEEC);
            // S0 holds the address of a link word, and dereferencing it gives the first node.
            // Every node's own first word links to the next node (see L3).
            c.S0 = r.ReadU32(c.S0);
            if (c.V1 != c.V0) {
                c.S2 = 0;
                // S1 walks the fourteen halfword counters, one per pass of the first loop.
                c.S1 = 0x801D0000;
                c.S1 = c.S1 + 0x6340;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = r.ReadU16(c.S1);
                    c.V0 = c.V0 + 0x10;
                    // The 16-bit counter value is sign-extended into A0 as rsin's argument.
                    c.A0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    // Only the low 16 bits are stored back, so each counter wraps around rather
                    // than growing without bound.
                    r.WriteU16(c.S1, (ushort)c.V0);
                    c.RA = 0x801B6D18;
                    SoTN_main.rsin(c, m);
                    // A0 now holds the byte offset 2*S2, used both for the scale table at
                    // 0x80180F28 and for the output slot at 0x801D635C.
                    c.A0 = c.S2 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    c.V1 = r.ReadU16(c.At + 0xF28);
                    // The rsin result in V0 is shifted arithmetically, so negative results stay
                    // negative before the signed multiply.
                    c.V0 = (uint)((int)c.V0 >> 10);
                    var tmp = (long)((int)c.V0) * (long)((int)c.V1);
                    c.LO = (uint)tmp;
                    c.HI = (uint)(tmp >> 32);
                    c.S2 = c.S2 + 1;
                    c.V1 = 0x801D0000;
                    c.V1 = c.V1 + 0x635C;
                    c.V0 = c.LO;
                    // Only the low 16 bits of the product are kept, sign-extended and shifted
                    // right by 3. For example, a shifted result of 2 times a table entry of 0x100
                    // gives 0x200, which is stored as 0x40. Products beyond 16 bits wrap before
                    // the shift.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 19);
                    c.At = 0x801D0000;
                    c.At = c.At + c.A0;
                    r.WriteU16(c.At + 0x635C, (ushort)c.V0);
                    // The loop runs for S2 = 0 through 13, filling fourteen output entries.
                    c.V0 = (uint)(((int)c.S2 < 0xE) ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 2;
                }
                c.S1 = c.S1 + 2;
                c.S2 = 0;
                c.A2 = 0x80;
                // T1 is the output table written above, and T4 is one entry further on. Node k
                // therefore reads entries k and k+1, and k ≤ 12 keeps both reads inside the
                // fourteen entries.
                c.T1 = c.V1;
                c.T4 = c.T1 + 2;
                c.V0 = c.S4 << 16;
                // A1 is the signed low halfword of S4 and serves as the lower bound. A3 is the
                // signed low halfword of S3 and serves as the upper bound.
                c.A1 = (uint)((int)c.V0 >> 16);
                c.T0 = c.S3;
                c.V0 = c.S3 << 16;
                c.A3 = (uint)((int)c.V0 >> 16);
                // These flags are computed once, before the loop, because the group 1 and group 2
                // exits below test them.
                c.T3 = (uint)(((int)c.A3 < 0x70) ? 1 : 0);
                c.T2 = (uint)(((int)c.A3 < 0xF0) ? 1 : 0);
                c.V0 = (uint)(((int)c.S2 < 0xD) ? 1 : 0);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The offset added to the table values depends on the group: −16 for S2 < 13,
                    // 0x6F for 13 ≤ S2 < 26, and 0xEE for S2 ≥ 26.
                    if (c.V0 == 0) {
                        c.V0 = (uint)(((int)c.S2 < 0x1A) ? 1 : 0);
                    } else {
                        c.V0 = (uint)(((int)c.S2 < 0x1A) ? 1 : 0);
                        c.A0 = 0xFFFFFFF0;
                        goto L0;
                    }
                    if (c.V0 == 0) {
                        c.A0 = 0xEE;
                    } else {
                        c.A0 = 0xEE;
                        c.A0 = 0x6F;
                    }
                    L0: ;
                    c.V0 = 0x4EC40000;
                    c.V0 = c.V0 | 0xEC4F;
                    // The high word of this product feeds the quotient step below. With it, node
                    // index S2 is reduced to a position within its group of 13.
                    var tmp0 = (long)((int)c.S2) * (long)((int)c.V0);
                    c.LO = (uint)tmp0;
                    c.HI = (uint)(tmp0 >> 32);
                    c.V0 = 0xFF;
                    c.V1 = (uint)((int)c.S2 >> 31);
                    // The four byte fields start at 0x80 or 0xFF before any clamping runs.
                    r.WriteU8(c.S0 + 0x24, (byte)c.A2);
                    r.WriteU8(c.S0 + 0xC, (byte)c.A2);
                    r.WriteU8(c.S0 + 0x30, (byte)c.V0);
                    r.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    // V0 becomes S2/13, and the shifted adds rebuild V0*13, so V1 ends as S2 mod
                    // 13. Example: S2 = 15 gives a high word of 4, a quotient of 1, and a
                    // remainder of 15 − 13 = 2.
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.V0 - c.V1;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.S2 - c.V1;
                    // The remainder is doubled into a halfword offset into the table at T1.
                    c.V1 = c.V1 << 1;
                    c.V0 = c.V1 + c.T1;
                    c.V0 = r.ReadU16(c.V0);
                    c.V1 = c.V1 + c.T4;
                    c.V0 = c.A0 + c.V0;
                    r.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                    c.V0 = r.ReadU16(c.V1);
                    c.V0 = c.A0 + c.V0;
                    r.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                    c.V0 = r.ReadU16(c.S0 + 0x8);
                    c.V1 = r.ReadU16(c.S0 + 0x20);
                    // Each end field is its start field plus 0x80, so both pairs span 0x80 before
                    // clamping.
                    c.V0 = c.V0 + 0x80;
                    c.V1 = c.V1 + 0x80;
                    r.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.V0 = (uint)(((int)c.S2 < 0xD) ? 1 : 0);
                    if (c.V0 == 0) {
                        r.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                    } else {
                        r.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                        // Group 0 leaves the node's coordinates unclamped and goes to L3 when the
                        // lower bound is at or above 0x70.
                        c.V0 = (uint)(((int)c.A1 < 0x70) ? 1 : 0);
                        if (c.V0 == 0) {
                            goto L3;
                        }
                        c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x14);
                        c.V0 = c.V0 - 0x80;
                        // Halfword 0x32 is cleared in both branches. Clamping happens only when A1
                        // is not below the unclamped start (end − 0x80).
                        c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
                        if (c.V0 != 0) {
                            r.WriteU16(c.S0 + 0x32, 0);
                        } else {
                            r.WriteU16(c.S0 + 0x32, 0);
                            c.V0 = r.ReadU8(c.S0 + 0x14);
                            // The start is moved to S4, and byte 0xC becomes 0xFF minus (end − S4)
                            // in its low byte, raised to 0x80 if it falls below 0x80. Example:
                            // start 0x20, end 0xA0, S4 = 0x40 gives 0xFF − 0x60 = 0x9F.
                            r.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                            c.V1 = r.ReadU8(c.S0 + 0x8);
                            c.V0 = c.V0 - c.V1;
                            c.V0 = ~(0 | c.V0);
                            r.WriteU8(c.S0 + 0xC, (byte)c.V0);
                            c.V0 = r.ReadU8(c.S0 + 0xC);
                            c.V0 = (uint)((c.V0 < 0x80) ? 1 : 0);
                            if (c.V0 != 0) {
                                r.WriteU8(c.S0 + 0xC, (byte)c.A2);
                            }
                        }
                        c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x14);
                        // When the end passes the upper bound, byte 0x18 becomes 0xFF minus (end −
                        // S3) in its low byte, with the same 0x80 floor, and the end is set to S3.
                        c.V0 = (uint)(((int)c.A3 < (int)c.V0) ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = r.ReadU8(c.S0 + 0x14);
                            c.V0 = c.V0 - c.T0;
                            c.V0 = ~(0 | c.V0);
                            r.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            c.V0 = r.ReadU8(c.S0 + 0x18);
                            c.V0 = (uint)((c.V0 < 0x80) ? 1 : 0);
                            if (c.V0 != 0) {
                                r.WriteU8(c.S0 + 0x18, (byte)c.A2);
                            }
                            r.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                        }
                        // The second pair at 0x20/0x2C gets the same lower-bound test. When A1 is
                        // below its start, control goes straight to the upper-bound step at L1.
                        c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x2C);
                        c.V0 = c.V0 - 0x80;
                        c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
                        if (c.V0 != 0) {
                            goto L1;
                        }
                        c.V0 = r.ReadU8(c.S0 + 0x2C);
                        r.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                        c.V1 = r.ReadU8(c.S0 + 0x20);
                        c.V0 = c.V0 - c.V1;
                        c.V1 = r.ReadU8(c.S0 + 0xC);
                        c.V0 = ~(0 | c.V0);
                        c.V1 = (uint)((c.V1 < 0x80) ? 1 : 0);
                        if (c.V1 == 0) {
                            r.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            goto L1;
                        }
                        r.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        r.WriteU8(c.S0 + 0xC, (byte)c.A2);
                        goto L1;
                    }
                    c.V0 = (uint)(((int)c.S2 < 0x1A) ? 1 : 0);
                    if (c.V0 == 0) {
                        goto L2;
                    }
                    // In group 1, an upper bound below 0x70 jumps to L4, which leaves this and all
                    // later nodes untouched.
                    if (c.T3 != 0) {
                        c.V0 = (uint)(((int)c.A1 < 0xF0) ? 1 : 0);
                        goto L4;
                    }
                    // In group 1, a lower bound at or above 0xF0 skips only this node.
                    c.V0 = (uint)(((int)c.A1 < 0xF0) ? 1 : 0);
                    if (c.V0 == 0) {
                        goto L3;
                    }
                    c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x14);
                    c.V0 = c.V0 - 0x80;
                    c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
                    if (c.V0 != 0) {
                        r.WriteU16(c.S0 + 0x32, 0);
                    } else {
                        r.WriteU16(c.S0 + 0x32, 0);
                        c.V0 = r.ReadU8(c.S0 + 0x14);
                        r.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                        c.V1 = r.ReadU8(c.S0 + 0x8);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = ~(0 | c.V0);
                        r.WriteU8(c.S0 + 0xC, (byte)c.V0);
                        c.V0 = r.ReadU8(c.S0 + 0xC);
                        c.V0 = (uint)((c.V0 < 0x80) ? 1 : 0);
                        if (c.V0 != 0) {
                            r.WriteU8(c.S0 + 0xC, (byte)c.A2);
                        }
                    }
                    c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x14);
                    c.V0 = (uint)(((int)c.A3 < (int)c.V0) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = r.ReadU8(c.S0 + 0x14);
                        c.V0 = c.V0 - c.T0;
                        c.V0 = ~(0 | c.V0);
                        r.WriteU8(c.S0 + 0x18, (byte)c.V0);
                        c.V0 = r.ReadU8(c.S0 + 0x18);
                        c.V0 = (uint)((c.V0 < 0x80) ? 1 : 0);
                        if (c.V0 != 0) {
                            r.WriteU8(c.S0 + 0x18, (byte)c.A2);
                        }
                        r.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                    }
                    c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x2C);
                    c.V0 = c.V0 - 0x80;
                    c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
                    if (c.V0 == 0) {
                        // The second start is moved to S4, and byte 0x24 gets the inverted
                        // difference, floored at 0x80.
                        c.V0 = r.ReadU8(c.S0 + 0x2C);
                        r.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                        c.V1 = r.ReadU8(c.S0 + 0x20);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = ~(0 | c.V0);
                        r.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        c.V0 = r.ReadU8(c.S0 + 0x24);
                        c.V0 = (uint)((c.V0 < 0x80) ? 1 : 0);
                        if (c.V0 != 0) {
                            r.WriteU8(c.S0 + 0x24, (byte)c.A2);
                        }
                    }
                    L1: ;
                    c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x2C);
                    // The second end is clamped to S3 only when it exceeds the upper bound. Byte
                    // 0x30 is computed the same way as byte 0x18.
                    c.V0 = (uint)(((int)c.A3 < (int)c.V0) ? 1 : 0);
                    if (c.V0 == 0) {
                        goto L3;
                    }
                    c.V0 = r.ReadU8(c.S0 + 0x2C);
                    c.V0 = c.V0 - c.T0;
                    c.V0 = ~(0 | c.V0);
                    r.WriteU8(c.S0 + 0x30, (byte)c.V0);
                    c.V0 = r.ReadU8(c.S0 + 0x30);
                    c.V0 = (uint)((c.V0 < 0x80) ? 1 : 0);
                    if (c.V0 != 0) {
                        r.WriteU8(c.S0 + 0x30, (byte)c.A2);
                    }
                    r.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
                    goto L3;
                    L2: ;
                    // Group 2 skips the node when A1 ≥ 0x100 and exits the loop when the upper
                    // bound is below 0xF0. Otherwise it applies only the lower-bound clamps to
                    // both pairs and never clamps the ends.
                    c.V0 = (uint)(((int)c.A1 < 0x100) ? 1 : 0);
                    if (c.V0 != 0) {
                        if (c.T2 != 0) {
                            goto L4;
                        }
                        c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x14);
                        c.V0 = c.V0 - 0x80;
                        c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
                        if (c.V0 != 0) {
                            r.WriteU16(c.S0 + 0x32, 0);
                        } else {
                            r.WriteU16(c.S0 + 0x32, 0);
                            c.V0 = r.ReadU8(c.S0 + 0x14);
                            r.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                            c.V1 = r.ReadU8(c.S0 + 0x8);
                            c.V0 = c.V0 - c.V1;
                            c.V0 = ~(0 | c.V0);
                            r.WriteU8(c.S0 + 0xC, (byte)c.V0);
                            c.V0 = r.ReadU8(c.S0 + 0xC);
                            c.V0 = (uint)((c.V0 < 0x80) ? 1 : 0);
                            if (c.V0 != 0) {
                                r.WriteU8(c.S0 + 0xC, (byte)c.A2);
                            }
                        }
                        c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x2C);
                        c.V0 = c.V0 - 0x80;
                        c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = r.ReadU8(c.S0 + 0x2C);
                            r.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                            c.V1 = r.ReadU8(c.S0 + 0x20);
                            c.V0 = c.V0 - c.V1;
                            c.V1 = r.ReadU8(c.S0 + 0xC);
                            c.V0 = ~(0 | c.V0);
                            c.V1 = (uint)((c.V1 < 0x80) ? 1 : 0);
                            if (c.V1 == 0) {
                                r.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            } else {
                                r.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                r.WriteU8(c.S0 + 0xC, (byte)c.A2);
                            }
                        }
                    }
                    L3: ;
                    // The node's first word links to the next node, and S2 counts nodes. The loop
                    // stops after the 39th node, S2 = 0x27.
                    c.S0 = r.ReadU32(c.S0);
                    c.S2 = c.S2 + 1;
                    c.V0 = (uint)(((int)c.S2 < 0x27) ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = (uint)(((int)c.S2 < 0xD) ? 1 : 0);
                }
                c.V0 = (uint)(((int)c.S2 < 0xD) ? 1 : 0);
            }
            L4: ;
            // On every path, the bytes at S5+0xC, 0xD and 0xE are copied to 0x8003CB25–27 and
            // again to 0x80054319–1B.
            c.V0 = r.ReadU8(c.S5 + 0xC);
            c.At = 0x80040000;
            r.WriteU8(c.At - 0x34DB, (byte)c.V0);
            c.V0 = r.ReadU8(c.S5 + 0xD);
            c.At = 0x80040000;
            r.WriteU8(c.At - 0x34DA, (byte)c.V0);
            c.V0 = r.ReadU8(c.S5 + 0xE);
            c.At = 0x80040000;
            r.WriteU8(c.At - 0x34D9, (byte)c.V0);
            c.V0 = r.ReadU8(c.S5 + 0xC);
            c.At = 0x80050000;
            r.WriteU8(c.At + 0x4319, (byte)c.V0);
            c.V0 = r.ReadU8(c.S5 + 0xD);
            c.At = 0x80050000;
            r.WriteU8(c.At + 0x431A, (byte)c.V0);
            c.V0 = r.ReadU8(c.S5 + 0xE);
            c.At = 0x80050000;
            r.WriteU8(c.At + 0x431B, (byte)c.V0);
            // RA and S0–S6 are reloaded from SP+0x38 through SP+0x54, and SP is raised by 0x58.
            // The caller therefore sees its callee-saved registers unchanged.
            c.RA = r.ReadU32(c.SP + 0x54);
            c.S6 = r.ReadU32(c.SP + 0x50);
            c.S5 = r.ReadU32(c.SP + 0x4C);
            c.S4 = r.ReadU32(c.SP + 0x48);
            c.S3 = r.ReadU32(c.SP + 0x44);
            c.S2 = r.ReadU32(c.SP + 0x40);
            c.S1 = r.ReadU32(c.SP + 0x3C);
            c.S0 = r.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
        }
    }
}
