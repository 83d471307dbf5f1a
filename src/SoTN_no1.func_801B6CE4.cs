/*
 * Updates up to 39 linked memory records, walked through the 32-bit next pointer at offset 0 of
 * each, from a 14-entry offset table that is rebuilt on every call out of advancing phases and a
 * per-slot multiplier table. Each record gets two halfword positions from neighbouring table
 * entries plus a per-group base. Each position has a partner 0x80 further along, and the record
 * also gets fixed bytes. The record is then clipped against a left bound in S4 and a right bound
 * in S3. Afterwards three bytes at S5+0xC..0xE are copied to two fixed global spots and the
 * 0x58-byte stack frame is popped. func_801B715C performs only that pop, so both need a frame
 * saving RA and S0–S6 at SP+0x38..0x54 to already exist.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static unsafe partial class SoTN_no1 {
        /// <summary>
        /// All inputs arrive in registers. S0 holds a pointer whose pointed-to word is the first
        /// record, and V0/V1 decide whether records are touched at all. S3 is the right bound, S4
        /// the left bound, and S5 the source of the trailing byte copy. The method ends by
        /// restoring registers from the caller's frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B6CE4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Follows one link, so the first record processed is the one the word at S0 points to.
            c.S0 = mem.ReadU32(c.S0);
            // When V0 equals V1, the table and record work is skipped and only the byte copy and
            // frame pop run.
            if (c.V1 != c.V0) {
                c.S2 = 0x0;
                // S1 walks 14 halfword phases at 0x801D6340, which sit directly before the output
                // table at 0x801D635C.
                c.S1 = 0x801D0000;
                c.S1 = c.S1 + 0x6340;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Each phase advances by 0x10 per call and wraps in 16 bits. The stored value
                    // and the sign-extended copy in A0 passed to rsin come from the same sum.
                    c.V0 = mem.ReadU16(c.S1);
                    c.V0 = c.V0 + 0x10;
                    c.A0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    mem.WriteU16(c.S1, (ushort)c.V0);
                    c.RA = 0x801B6D18;
                    // rsin's result is read back from V0.
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S2 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.A0;
                    // Per-slot multiplier from the halfword table at 0x80180F28, indexed by the
                    // slot number.
                    c.V1 = mem.ReadU16(c.At + 0xF28);
                    // Arithmetic shift divides the rsin result by 1024 while keeping negatives
                    // negative, before the signed multiply.
                    c.V0 = (uint)((int)c.V0 >> 10);
                    {
                        // Sign extended multiply
                        long _prod = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)_prod;
                        c.HI = (uint)(_prod >> 32);
                    }
                    // S2 is incremented here, but A0 still holds the old slot's byte offset, so
                    // the store below goes to the slot just computed.
                    c.S2 = c.S2 + 0x1;
                    c.V1 = 0x801D0000;
                    c.V1 = c.V1 + 0x635C;
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 16;
                    // Keeps the low 16 bits of the product, sign-extends them and divides by 8.
                    // For example, a product of 0x00012340 gives 0x2340 >> 3 = 0x468.
                    c.V0 = (uint)((int)c.V0 >> 19);
                    c.At = 0x801D0000;
                    c.At = c.At + c.A0;
                    // Result lands at 0x801D635C + 2*slot; slots 0..13 fill all 14 entries.
                    mem.WriteU16(c.At + 0x635C, (ushort)c.V0);
                    c.V0 = ((int)c.S2 < 14) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.S1 = c.S1 + 0x2;
                }
                c.S1 = c.S1 + 0x2;
                c.S2 = 0x0;
                c.A2 = 0x80;
                // V1 still holds 0x801D635C from the loop. T1 and T4 address entries r and r+1, so
                // each record spans two neighbouring offsets, and entry 13 gives r = 12 a right
                // neighbour.
                c.T1 = c.V1;
                c.T4 = c.T1 + 0x2;
                c.V0 = c.S4 << 16;
                // A1 is the left bound and A3 the right bound, both as signed 16-bit values. T0
                // keeps S3 whole for byte arithmetic.
                c.A1 = (uint)((int)c.V0 >> 16);
                c.T0 = c.S3;
                c.V0 = c.S3 << 16;
                c.A3 = (uint)((int)c.V0 >> 16);
                // T3 and T2 precompute right-bound tests for the middle and last groups, where a
                // small right bound stops the loop.
                c.T3 = ((int)c.A3 < 0x70) ? 1u : 0u;
                c.T2 = ((int)c.A3 < 0xF0) ? 1u : 0u;
                c.V0 = ((int)c.S2 < 13) ? 1u : 0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Records fall into three groups of 13: indices 0..12 get base -16, 13..25 get
                    // base 0x6F, and 26..38 get base 0xEE.
                    if (c.V0 != 0) {
                        c.V0 = ((int)c.S2 < 26) ? 1u : 0u;
                        c.A0 = 0xFFFFFFF0;
                    } else {
                        c.V0 = ((int)c.S2 < 26) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.A0 = 0xEE;
                        } else {
                            c.A0 = 0x6F;
                        }
                    }
                    // Multiplying by this constant, taking HI>>2 and subtracting the sign word
                    // yields S2/13. The shifts below rebuild 13*quotient, so V1 becomes S2 mod 13.
                    // Example: S2 = 30 gives quotient 2, remainder 4 and byte offset 8.
                    c.V0 = 0x4EC40000;
                    c.V0 = c.V0 | 0xEC4F;
                    {
                        // Sign extended multiply
                        long _prod = (long)(int)c.S2 * (int)c.V0;
                        c.LO = (uint)_prod;
                        c.HI = (uint)(_prod >> 32);
                    }
                    c.V0 = 0xFF;
                    c.V1 = (uint)((int)c.S2 >> 31);
                    // Bytes +0xC and +0x24 are reset to 0x80, and +0x18 and +0x30 to 0xFF, before
                    // any clipping rewrites them.
                    mem.WriteU8(c.S0 + 0x24, (byte)c.A2);
                    mem.WriteU8(c.S0 + 0xC, (byte)c.A2);
                    mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.V0 - c.V1;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.S2 - c.V1;
                    c.V1 = c.V1 << 1;
                    // Position pair: +0x8 = base + table[r] and +0x20 = base + table[r+1]. For
                    // example, S2 = 15 uses entries 2 and 3 with base 0x6F.
                    c.V0 = c.V1 + c.T1;
                    c.V0 = mem.ReadU16(c.V0);
                    c.V1 = c.V1 + c.T4;
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 0x8);
                    c.V1 = mem.ReadU16(c.S0 + 0x20);
                    // The partners at +0x14 and +0x2C are 0x80 further along. They are computed
                    // from values re-read from memory, so both are 16-bit wrapped.
                    c.V0 = c.V0 + 0x80;
                    c.V1 = c.V1 + 0x80;
                    mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.V0 = ((int)c.S2 < 13) ? 1u : 0u;
                    mem.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                    if (c.V0 != 0) {
                        // The first group is clipped only while the left bound is below 112;
                        // otherwise its records keep the unclipped values.
                        c.V0 = ((int)c.A1 < 112) ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x14);
                            c.V0 = c.V0 - 0x80;
                            // Left-edge test: unless the left bound lies below (+0x14) - 0x80,
                            // +0x8 is pulled to the left bound.
                            c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
                            // The halfword at +0x32 is zeroed only for records that reach
                            // clipping.
                            mem.WriteU16(c.S0 + 0x32, (ushort)0);
                            if (c.V0 == 0) {
                                // Byte +0xC becomes the complement of the low-byte distance from
                                // the new left edge to +0x14, raised to 0x80 if below 128. For
                                // example, +0x14 = 0x90 and a bound of 0x30 give ~0x60 = 0x9F,
                                // which stays.
                                c.V0 = mem.ReadU8(c.S0 + 0x14);
                                mem.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                                c.V1 = mem.ReadU8(c.S0 + 0x8);
                                c.V0 = c.V0 - c.V1;
                                c.V0 = ~(0x0 | c.V0);
                                mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                c.V0 = mem.ReadU8(c.S0 + 0xC);
                                c.V0 = (c.V0 < 128) ? 1u : 0u;
                                if (c.V0 != 0) mem.WriteU8(c.S0 + 0xC, (byte)c.A2);
                            }
                            // Right-edge test: when +0x14 passes the right bound, +0x18 gets the
                            // complement of (low byte of +0x14) - S3, floored at 0x80, and +0x14
                            // is clamped to S3.
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x14);
                            c.V0 = ((int)c.A3 < (int)c.V0) ? 1u : 0u;
                            if (c.V0 != 0) {
                                c.V0 = mem.ReadU8(c.S0 + 0x14);
                                c.V0 = c.V0 - c.T0;
                                c.V0 = ~(0x0 | c.V0);
                                mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                                c.V0 = mem.ReadU8(c.S0 + 0x18);
                                c.V0 = (c.V0 < 128) ? 1u : 0u;
                                if (c.V0 != 0) mem.WriteU8(c.S0 + 0x18, (byte)c.A2);
                                mem.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                            }
                            // Same left test for the second pair, moving +0x20 to the left bound
                            // and writing the complemented distance to +0x24.
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x2C);
                            c.V0 = c.V0 - 0x80;
                            c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU8(c.S0 + 0x2C);
                                mem.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                                c.V1 = mem.ReadU8(c.S0 + 0x20);
                                c.V0 = c.V0 - c.V1;
                                c.V1 = mem.ReadU8(c.S0 + 0xC);
                                c.V0 = ~(0x0 | c.V0);
                                c.V1 = (c.V1 < 128) ? 1u : 0u;
                                mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                if (c.V1 != 0) mem.WriteU8(c.S0 + 0xC, (byte)c.A2);
                            }
                            // Same right test for +0x2C, adjusting +0x30 and clamping +0x2C to S3.
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x2C);
                            c.V0 = ((int)c.A3 < (int)c.V0) ? 1u : 0u;
                            if (c.V0 != 0) {
                                c.V0 = mem.ReadU8(c.S0 + 0x2C);
                                c.V0 = c.V0 - c.T0;
                                c.V0 = ~(0x0 | c.V0);
                                mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                c.V0 = mem.ReadU8(c.S0 + 0x30);
                                c.V0 = (c.V0 < 128) ? 1u : 0u;
                                if (c.V0 != 0) mem.WriteU8(c.S0 + 0x30, (byte)c.A2);
                                mem.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
                            }
                        }
                    } else {
                        c.V0 = ((int)c.S2 < 26) ? 1u : 0u;
                        if (c.V0 != 0) {
                            // In the middle group, a right bound below 0x70 ends the loop at once:
                            // this record keeps its unclipped positions and no later record is
                            // visited.
                            if (c.T3 != 0) {
                                c.V0 = ((int)c.A1 < 240) ? 1u : 0u;
                                break;
                            }
                            c.V0 = ((int)c.A1 < 240) ? 1u : 0u;
                            // Middle-group clipping runs only while the left bound is below 240,
                            // repeating the four edge tests.
                            if (c.V0 != 0) {
                                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x14);
                                c.V0 = c.V0 - 0x80;
                                c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
                                mem.WriteU16(c.S0 + 0x32, (ushort)0);
                                if (c.V0 == 0) {
                                    c.V0 = mem.ReadU8(c.S0 + 0x14);
                                    mem.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                                    c.V1 = mem.ReadU8(c.S0 + 0x8);
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = ~(0x0 | c.V0);
                                    mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                    c.V0 = mem.ReadU8(c.S0 + 0xC);
                                    c.V0 = (c.V0 < 128) ? 1u : 0u;
                                    if (c.V0 != 0) mem.WriteU8(c.S0 + 0xC, (byte)c.A2);
                                }
                                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x14);
                                c.V0 = ((int)c.A3 < (int)c.V0) ? 1u : 0u;
                                if (c.V0 != 0) {
                                    c.V0 = mem.ReadU8(c.S0 + 0x14);
                                    c.V0 = c.V0 - c.T0;
                                    c.V0 = ~(0x0 | c.V0);
                                    mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                                    c.V0 = mem.ReadU8(c.S0 + 0x18);
                                    c.V0 = (c.V0 < 128) ? 1u : 0u;
                                    if (c.V0 != 0) mem.WriteU8(c.S0 + 0x18, (byte)c.A2);
                                    mem.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                                }
                                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x2C);
                                c.V0 = c.V0 - 0x80;
                                c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
                                if (c.V0 == 0) {
                                    c.V0 = mem.ReadU8(c.S0 + 0x2C);
                                    mem.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                                    c.V1 = mem.ReadU8(c.S0 + 0x20);
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = ~(0x0 | c.V0);
                                    mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                    c.V0 = mem.ReadU8(c.S0 + 0x24);
                                    c.V0 = (c.V0 < 128) ? 1u : 0u;
                                    if (c.V0 != 0) mem.WriteU8(c.S0 + 0x24, (byte)c.A2);
                                }
                                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x2C);
                                c.V0 = ((int)c.A3 < (int)c.V0) ? 1u : 0u;
                                if (c.V0 != 0) {
                                    c.V0 = mem.ReadU8(c.S0 + 0x2C);
                                    c.V0 = c.V0 - c.T0;
                                    c.V0 = ~(0x0 | c.V0);
                                    mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                    c.V0 = mem.ReadU8(c.S0 + 0x30);
                                    c.V0 = (c.V0 < 128) ? 1u : 0u;
                                    if (c.V0 != 0) mem.WriteU8(c.S0 + 0x30, (byte)c.A2);
                                    mem.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
                                }
                            }
                        } else {
                            // In the last group, clipping runs only while the left bound is below
                            // 256. A right bound below 0xF0 ends the loop as in the middle group,
                            // and only the two left-edge tests follow.
                            c.V0 = ((int)c.A1 < 256) ? 1u : 0u;
                            if (c.V0 != 0) {
                                if (c.T2 != 0) break;
                                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x14);
                                c.V0 = c.V0 - 0x80;
                                c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
                                mem.WriteU16(c.S0 + 0x32, (ushort)0);
                                if (c.V0 == 0) {
                                    c.V0 = mem.ReadU8(c.S0 + 0x14);
                                    mem.WriteU16(c.S0 + 0x8, (ushort)c.S4);
                                    c.V1 = mem.ReadU8(c.S0 + 0x8);
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = ~(0x0 | c.V0);
                                    mem.WriteU8(c.S0 + 0xC, (byte)c.V0);
                                    c.V0 = mem.ReadU8(c.S0 + 0xC);
                                    c.V0 = (c.V0 < 128) ? 1u : 0u;
                                    if (c.V0 != 0) mem.WriteU8(c.S0 + 0xC, (byte)c.A2);
                                }
                                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x2C);
                                c.V0 = c.V0 - 0x80;
                                c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
                                if (c.V0 == 0) {
                                    c.V0 = mem.ReadU8(c.S0 + 0x2C);
                                    mem.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                                    c.V1 = mem.ReadU8(c.S0 + 0x20);
                                    c.V0 = c.V0 - c.V1;
                                    c.V1 = mem.ReadU8(c.S0 + 0xC);
                                    c.V0 = ~(0x0 | c.V0);
                                    c.V1 = (c.V1 < 128) ? 1u : 0u;
                                    mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                    if (c.V1 != 0) mem.WriteU8(c.S0 + 0xC, (byte)c.A2);
                                }
                            }
                        }
                    }
                    // Advances along the list; the loop stops after index 38, so at most 39
                    // records are visited.
                    c.S0 = mem.ReadU32(c.S0);
                    c.S2 = c.S2 + 0x1;
                    c.V0 = ((int)c.S2 < 39) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.V0 = ((int)c.S2 < 13) ? 1u : 0u;
                }
                c.V0 = ((int)c.S2 < 13) ? 1u : 0u;
            }
            // Copies the bytes at S5+0xC..0xE to 0x8003CB25..27 and again to 0x80054319..1B. This
            // runs on both the skip path and the processed path.
            c.V0 = mem.ReadU8(c.S5 + 0xC);
            c.At = 0x80040000;
            mem.WriteU8(c.At - 0x34DB, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S5 + 0xD);
            c.At = 0x80040000;
            mem.WriteU8(c.At - 0x34DA, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S5 + 0xE);
            c.At = 0x80040000;
            mem.WriteU8(c.At - 0x34D9, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S5 + 0xC);
            c.At = 0x80050000;
            mem.WriteU8(c.At + 0x4319, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S5 + 0xD);
            c.At = 0x80050000;
            mem.WriteU8(c.At + 0x431A, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S5 + 0xE);
            c.At = 0x80050000;
            mem.WriteU8(c.At + 0x431B, (byte)c.V0);
            // Restores RA and S0–S6 from the 0x58-byte frame and releases it. The caller's
            // registers come back correctly only if the frame was saved with this layout.
            c.RA = mem.ReadU32(c.SP + 0x54);
            c.S6 = mem.ReadU32(c.SP + 0x50);
            c.S5 = mem.ReadU32(c.SP + 0x4C);
            c.S4 = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
        }

        /// <summary>
        /// Performs the same frame teardown as the end of func_801B6CE4 and nothing else; SP must
        /// point at that same 0x58-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B715C(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.RA = mem.ReadU32(c.SP + 0x54);
            c.S6 = mem.ReadU32(c.SP + 0x50);
            c.S5 = mem.ReadU32(c.SP + 0x4C);
            c.S4 = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x58;
        }
    }
}
