/*
 * Runs entities kept in emulated memory through a shared CpuContext: each routine takes its
 * arguments in A0/A1, saves the callee-saved registers it uses on a stack frame in that memory,
 * reads and writes entity fields at fixed offsets and restores the registers before returning.
 * EntityDamageDisplay_rtop is a per-call state machine keyed by the halfword at +0x2C. In state 0
 * it splits a value into decimal digits, obtains a linked list of nodes through an indirect call
 * and fills them. In state 1 it counts down a timer, reshapes and moves those nodes and finally
 * destroys the entity. The layout helpers check a layout record's vertical position against a
 * window around a global halfword, then reset an entity slot with DestroyEntity_rtop and copy the
 * record's fields into it.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static unsafe partial class SoTN_rtop {
        /// <summary>
        /// S0 holds the entity pointer for the whole routine. The halfword at +0x2C picks the
        /// state: 0 builds the node list, 1 animates it, and any other value only sets V0 before
        /// returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_rtop(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Uses a 32-byte frame with S0, S1, S2 and RA at +0x10..+0x1C. Every path falls
            // through to the restores at the end, so any new early exit must restore these slots
            // too.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x1Cu, c.RA);
            mem.WriteU32(c.SP + 0x18u, c.S2);
            mem.WriteU32(c.SP + 0x14u, c.S1);
            // While +0x88 is nonzero, the words at +0 and +4 are reloaded on every call from the
            // globals at 0x800733D8/0x800733DC. Adding 0xFFF00000 wraps, so it subtracts 0x100000
            // from the second word.
            c.V0 = mem.ReadU16(c.S0 + 0x88u);
            c.V1 = 0xFFF00000u;
            if (c.V0 != 0u) {
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 + 0x33D8u);
                mem.WriteU32(c.S0, c.V0);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 + 0x33DCu);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S0 + 4u, c.V0);
            }
            c.V1 = mem.ReadU16(c.S0 + 0x2Cu);
            c.V0 = 1u;
            if (c.V1 == 0u) {
                // In state 0, +0x2E counts attempts. The digits are built only while it is 0, and
                // each pass through the end of this branch adds 1. If the indirect call keeps
                // returning 0, the counter reaches 9 after nine calls and the tenth call destroys
                // the entity.
                c.V1 = mem.ReadU16(c.S0 + 0x2Eu);
                c.V0 = 9u;
                if (c.V1 == c.V0) {
                    c.A0 = c.S0;
                    c.RA = 0x801A3E7Cu;
                    DestroyEntity_rtop(c, m);
                } else {
                    // S1 is the value to show: bits 0..13 hold the magnitude and bits 14/15 are
                    // flags. S2 points at the digit counter at +0x7E, which is read and bumped
                    // many times below.
                    c.S1 = mem.ReadU16(c.S0 + 0x30u);
                    c.S2 = c.S0 + 0x7Eu;
                    if (c.V1 == 0u) {
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x5A8u;
                        c.RA = 0x801A3AD8u;
                        InitializeEntity_rtop(c, m);
                        // The exact value 0xC000 (both flags set, magnitude 0) skips the digit
                        // split. Only the glyph count at +0x7C is bumped, once, through countSign.
                        c.V1 = c.S1 & 0xFFFFu;
                        c.V0 = 0xC000u;
                        mem.WriteU16(c.S0 + 0x2Cu, 0);
                        bool countSign = true;
                        if (c.V1 != c.V0) {
                            ulong product;
                            // A multiply-high by 0x10624DD3 followed by a shift right of 6 gives
                            // floor(x/1000) for the 14-bit magnitude. For 1234 the result is 1,
                            // and that digit is stored at +0x80.
                            c.V0 = 0x10620000u;
                            c.V0 = c.V0 | 0x4DD3u;
                            c.A2 = c.S1 & 0x3FFFu;
                            product = (ulong)c.A2 * c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = c.HI;
                            c.A0 = c.V0 >> 6;
                            c.A1 = c.A0 & 0xFFFFu;
                            c.V0 = c.A1 << 5;
                            // Counters: +0x7C counts glyph nodes and +0x7E counts digits shown.
                            // Both start counting at the first nonzero digit, so leading zeros are
                            // dropped.
                            if (c.A1 != 0u) {
                                c.V0 = mem.ReadU16(c.S0 + 0x7Cu);
                                c.V1 = mem.ReadU16(c.S0 + 0x7Eu);
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 + 1u;
                                mem.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x7Eu, (ushort)c.V1);
                                c.V0 = c.A1 << 5;
                            }
                            // ((q*32 - q)*4 + q)*8 equals 1000q, so T0 becomes the remainder. For
                            // 1234 that is 1234 - 1000 = 234.
                            c.V0 = c.V0 - c.A1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 3;
                            c.T0 = c.A2 - c.V0;
                            // 0x51EB851F with a shift of 5 divides by 100. For 234 the hundreds
                            // digit is 2, stored at +0x81.
                            c.V1 = 0x51EB0000u;
                            c.V1 = c.V1 | 0x851Fu;
                            c.V0 = c.T0 & 0xFFFFu;
                            product = (ulong)c.V0 * c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            mem.WriteU8(c.S0 + 0x80u, (byte)c.A0);
                            c.V0 = c.HI;
                            c.A0 = c.V0 >> 5;
                            c.V0 = c.A0 & 0xFFFFu;
                            // A zero digit falls back to reading +0x7E. That is nonzero only when
                            // a higher digit was already counted, so inner zeros still count: for
                            // 1034 the hundreds 0 is shown, but for 34 it is not.
                            if (c.V0 == 0u) {
                                c.V0 = mem.ReadU16(c.S0 + 0x7Eu);
                                c.V1 = c.A0 & 0xFFFFu;
                            }
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU16(c.S0 + 0x7Cu);
                                c.V1 = mem.ReadU16(c.S0 + 0x7Eu);
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 + 1u;
                                mem.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x7Eu, (ushort)c.V1);
                                c.V1 = c.A0 & 0xFFFFu;
                            }
                            // ((h*2 + h)*8 + h)*4 equals 100h, so 234 - 200 leaves 34 in T0.
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 3;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.T0 = c.T0 - c.V0;
                            // 0xCCCCCCCD with a shift of 3 divides by 10. For 34 the tens digit is
                            // 3, stored at +0x82.
                            c.V1 = 0xCCCC0000u;
                            c.V1 = c.V1 | 0xCCCDu;
                            c.V0 = c.T0 & 0xFFFFu;
                            product = (ulong)c.V0 * c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            mem.WriteU8(c.S0 + 0x81u, (byte)c.A0);
                            c.V0 = c.HI;
                            c.A0 = c.V0 >> 3;
                            c.V0 = c.A0 & 0xFFFFu;
                            // Same leading-zero rule as the hundreds digit, checked against the
                            // counter at S2.
                            if (c.V0 == 0u) {
                                c.V0 = mem.ReadU16(c.S2);
                            }
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU16(c.S0 + 0x7Cu);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S2);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S2, (ushort)c.V0);
                            }
                            // The ones digit is always counted, so a magnitude of 0 still shows
                            // one digit. For 34, 34 - 30 stores 4 at +0x83. For 1234 the result is
                            // +0x7E = 4 and +0x7C = 4.
                            c.V0 = mem.ReadU16(c.S0 + 0x7Cu);
                            c.V1 = c.A0 & 0xFFFFu;
                            mem.WriteU8(c.S0 + 0x82u, (byte)c.A0);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                            c.V0 = c.V1 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 1;
                            c.T0 = c.T0 - c.V0;
                            c.V1 = mem.ReadU16(c.S2);
                            // Bit 14 adds one glyph to +0x7C but not to +0x7E. This reserves the
                            // extra first node that the fill loop dresses separately.
                            c.V0 = c.S1 & 0x4000u;
                            c.V1 = c.V1 + 1u;
                            mem.WriteU16(c.S2, (ushort)c.V1);
                            mem.WriteU8(c.S0 + 0x83u, (byte)c.T0);
                            countSign = c.V0 != 0u;
                        }
                        if (countSign) {
                            c.V0 = mem.ReadU16(c.S0 + 0x7Cu);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                        }
                    }
                    // Indirect call through the word at 0x8003C7B8 with A0 = 4 and A1 = glyph
                    // count. The return value is sign-extended from 16 bits, and 0 means no list,
                    // which skips the fill and leaves +0x2C at 0.
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                    c.A1 = mem.ReadU16(c.S0 + 0x7Cu);
                    c.A0 = 4u;
                    c.RA = 0x801A3C60u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    // The list head is 0x80086FEC + index*52, since ((i*2 + i)*4 + i)*4 = 52i;
                    // index 3 gives 0x80087088. The index goes to +0x64 so state 1 finds the same
                    // nodes, and bit 0x800000 is set in +0x34.
                    c.V0 = c.A0 << 1;
                    if (c.A0 != 0u) {
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 0x6FECu;
                        c.A3 = c.V0 + c.V1;
                        c.T2 = 0u;
                        c.V0 = mem.ReadU32(c.S0 + 0x34u);
                        c.V1 = 0x800000u;
                        mem.WriteU32(c.S0 + 0x64u, c.A0);
                        c.A0 = 4u;
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S0 + 0x34u, c.V0);
                        // A0 = 4 - digits is the first index into +0x80..+0x83, so only the last
                        // 'digits' bytes are read. T0 = -2*digits is the starting x offset, which
                        // advances by 4 per digit. With 3 digits, A0 runs 1..3 and the offsets are
                        // -6, -2, 2.
                        c.V1 = mem.ReadU16(c.S2);
                        c.V0 = mem.ReadU16(c.S2);
                        c.A0 = c.A0 - c.V1;
                        c.V0 = c.V0 << 1;
                        c.T0 = 0u - c.V0;
                        if (c.A3 != 0u) {
                            c.T5 = c.S1 & 0xC000u;
                            c.T1 = 74u;
                            c.A2 = 82u;
                            c.T3 = 5u;
                            c.T4 = 0xFFFFFFF0u;
                            c.V1 = c.S1 & 0x4000u;
                            c.V0 = c.T2 & 0xFFFFu;
                            // Walks the list through the next pointer at node +0, polling
                            // interrupts for each node. V0 mirrors T2's low 16 bits and is 0 only
                            // on the first pass.
                            while (true) {
                                Interrupts.Poll(c, m);
                                bool keepNode = false;
                                // The first node gets fixed byte and halfword values when the
                                // flags equal 0xC000, or when only bit 14 is set. Otherwise
                                // keepNode leaves A3 in place. Because T2 was already bumped, the
                                // next pass fills that same node as the first digit.
                                if (c.V0 == 0u) {
                                    c.V0 = 0xC000u;
                                    c.T2 = c.T2 + 1u;
                                    if (c.T5 == c.V0) {
                                        c.V0 = 67u;
                                        mem.WriteU8(c.A3 + 0x24u, (byte)c.V0);
                                        mem.WriteU8(c.A3 + 0xCu, (byte)c.V0);
                                        c.V0 = 89u;
                                        mem.WriteU8(c.A3 + 0x30u, (byte)c.V0);
                                        mem.WriteU8(c.A3 + 0x18u, (byte)c.V0);
                                        c.V0 = 11u;
                                        mem.WriteU8(c.A3 + 0x19u, (byte)c.T1);
                                        mem.WriteU8(c.A3 + 0xDu, (byte)c.T1);
                                        mem.WriteU8(c.A3 + 0x31u, (byte)c.A2);
                                        mem.WriteU8(c.A3 + 0x25u, (byte)c.A2);
                                        mem.WriteU16(c.A3 + 0x1Cu, (ushort)c.V0);
                                        mem.WriteU16(c.A3 + 0x1Eu, (ushort)c.T3);
                                        mem.WriteU16(c.A3 + 0x10u, 0);
                                        mem.WriteU16(c.A3 + 0x12u, (ushort)c.T4);
                                    } else if (c.V1 != 0u) {
                                        c.V0 = 32u;
                                        mem.WriteU8(c.A3 + 0x24u, (byte)c.V0);
                                        mem.WriteU8(c.A3 + 0xCu, (byte)c.V0);
                                        c.V0 = 66u;
                                        mem.WriteU8(c.A3 + 0x30u, (byte)c.V0);
                                        mem.WriteU8(c.A3 + 0x18u, (byte)c.V0);
                                        c.V0 = 17u;
                                        mem.WriteU16(c.A3 + 0x1Cu, (ushort)c.V0);
                                        c.V0 = 0xFFFFFFE8u;
                                        mem.WriteU8(c.A3 + 0x19u, (byte)c.T1);
                                        mem.WriteU8(c.A3 + 0xDu, (byte)c.T1);
                                        mem.WriteU8(c.A3 + 0x31u, (byte)c.A2);
                                        mem.WriteU8(c.A3 + 0x25u, (byte)c.A2);
                                        mem.WriteU16(c.A3 + 0x1Eu, (ushort)c.T3);
                                        mem.WriteU16(c.A3 + 0x10u, 0);
                                        mem.WriteU16(c.A3 + 0x12u, (ushort)c.V0);
                                    } else {
                                        c.V0 = 32u;
                                        keepNode = true;
                                    }
                                } else {
                                    // A digit node gets x offset T0 and y offset -16 (T4 truncated
                                    // to 16 bits).
                                    c.V0 = 0xC000u;
                                    mem.WriteU16(c.A3 + 0x10u, (ushort)c.T0);
                                    mem.WriteU16(c.A3 + 0x12u, (ushort)c.T4);
                                    // The size halfwords at +0x1C/+0x1E start at 3/5 with bit 14
                                    // set and at 23/0 without it. These are the values state 1
                                    // grows, shrinks or clamps.
                                    if (c.V1 != 0u) {
                                        c.V0 = 3u;
                                        mem.WriteU16(c.A3 + 0x1Cu, (ushort)c.V0);
                                        mem.WriteU16(c.A3 + 0x1Eu, (ushort)c.T3);
                                    } else {
                                        c.V0 = 23u;
                                        mem.WriteU16(c.A3 + 0x1Cu, (ushort)c.V0);
                                        mem.WriteU16(c.A3 + 0x1Eu, 0);
                                    }
                                    // A nonzero digit d writes the byte pairs 8d+24 and 8d+30; d =
                                    // 3 gives 48 and 54. Zero writes 104 and 110, which equals the
                                    // formula for d = 10.
                                    c.V0 = c.A0 & 0xFFFFu;
                                    c.V0 = c.S0 + c.V0;
                                    c.V0 = mem.ReadU8(c.V0 + 0x80u);
                                    if (c.V0 != 0u) {
                                        c.V0 = c.V0 << 3;
                                        c.A1 = c.V0 + 24u;
                                        c.V0 = c.V0 + 30u;
                                        mem.WriteU8(c.A3 + 0x24u, (byte)c.A1);
                                        mem.WriteU8(c.A3 + 0xCu, (byte)c.A1);
                                    } else {
                                        c.V0 = 104u;
                                        mem.WriteU8(c.A3 + 0x24u, (byte)c.V0);
                                        mem.WriteU8(c.A3 + 0xCu, (byte)c.V0);
                                        c.V0 = 110u;
                                    }
                                    mem.WriteU8(c.A3 + 0x30u, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 0x18u, (byte)c.V0);
                                    c.T0 = c.T0 + 4u;
                                    c.A0 = c.A0 + 1u;
                                    c.V0 = 64u;
                                    mem.WriteU8(c.A3 + 0x19u, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 0xDu, (byte)c.V0);
                                    c.V0 = 73u;
                                    mem.WriteU8(c.A3 + 0x31u, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 0x25u, (byte)c.V0);
                                }
                                // Every node except one kept for reuse gets the fixed halfwords
                                // 26, 504 and 8 and then advances to the next pointer. A null next
                                // pointer ends the loop.
                                if (!keepNode) {
                                    c.V0 = 26u;
                                    mem.WriteU16(c.A3 + 0x1Au, (ushort)c.V0);
                                    c.V0 = 504u;
                                    mem.WriteU16(c.A3 + 0x26u, (ushort)c.V0);
                                    c.V0 = 8u;
                                    mem.WriteU16(c.A3 + 0x32u, (ushort)c.V0);
                                    c.A3 = mem.ReadU32(c.A3);
                                }
                                if (c.A3 == 0u) {
                                    break;
                                }
                                c.V0 = c.T2 & 0xFFFFu;
                            }
                            c.V0 = c.T2 & 0xFFFFu;
                        }
                        // Success: +0x2E is cleared and then bumped to 1 below, the timer at +0x84
                        // is set to 64 and +0x2C moves to 1, so the next call takes the countdown
                        // branch.
                        c.V0 = mem.ReadU16(c.S0 + 0x2Cu);
                        c.V1 = 64u;
                        mem.WriteU16(c.S0 + 0x2Eu, 0);
                        mem.WriteU16(c.S0 + 0x84u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                    }
                    // Runs after both a failed and a successful attempt. This is how a failed
                    // attempt advances toward the destroy at 9.
                    c.V0 = mem.ReadU16(c.S0 + 0x2Eu);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
                }
            } else if (c.V1 == c.V0) {
                // Adding 0xFFFF and truncating to 16 bits subtracts 1. From 64 the timer reaches 0
                // on the 64th countdown call, which destroys the entity instead of updating the
                // nodes.
                c.V0 = 0xFFFFu;
                c.V1 = mem.ReadU16(c.S0 + 0x84u);
                c.A0 = c.V1 + c.V0;
                c.V0 = c.A0;
                mem.WriteU16(c.S0 + 0x84u, (ushort)c.V0);
                c.V0 = c.V0 & 0xFFFFu;
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                    c.RA = 0x801A3E7Cu;
                    DestroyEntity_rtop(c, m);
                } else {
                    // Recomputes the list head from the index saved at +0x64, using the same
                    // 52-byte stride as state 0.
                    c.V1 = mem.ReadU32(c.S0 + 0x64u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    c.A3 = c.V0 + c.V1;
                    // V1 takes bits 14 and 15 of +0x30 as 2 and 4, and the low bit of the timer is
                    // OR-ed in. The halfword from the table at 0x80180D0C therefore alternates
                    // between two entries on successive calls, and it is written to each node's
                    // +0x0E.
                    c.V1 = mem.ReadU16(c.S0 + 0x30u);
                    c.V0 = c.A0 & 1u;
                    c.V1 = c.V1 >> 13;
                    c.V1 = c.V1 & 6u;
                    c.V0 = c.V1 | c.V0;
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.T0 = mem.ReadU16(c.At + 0xD0Cu);
                    c.V0 = 4u;
                    bool moveUp = true;
                    // V1 of 2 or 6 means bit 14 is set, which selects the grow/shrink loop. Values
                    // 0 and 4 take the clamping loop below.
                    if (c.V1 != 0u && c.V1 != c.V0) {
                        if (c.A3 != 0u) {
                            c.T1 = 0xFFFFu;
                            do {
                                Interrupts.Poll(c, m);
                                // Timer 63..60 grows both sizes by 1 per call. Timer 59..56
                                // shrinks them by 1 (adding 0xFFFF). Below 56 they stay fixed, so
                                // after these eight calls the sizes are back at their start
                                // values.
                                c.V1 = mem.ReadU16(c.S0 + 0x84u);
                                c.V0 = c.V1 < 60u ? 1u : 0u;
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 < 56u ? 1u : 0u;
                                    c.V0 = mem.ReadU16(c.A3 + 0x1Cu);
                                    c.V1 = mem.ReadU16(c.A3 + 0x1Eu);
                                    c.V0 = c.V0 + 1u;
                                    c.V1 = c.V1 + 1u;
                                    mem.WriteU16(c.A3 + 0x1Cu, (ushort)c.V0);
                                    mem.WriteU16(c.A3 + 0x1Eu, (ushort)c.V1);
                                } else {
                                    c.V0 = c.V1 < 56u ? 1u : 0u;
                                    if (c.V0 == 0u) {
                                        c.V0 = mem.ReadU16(c.A3 + 0x1Cu);
                                        c.V1 = mem.ReadU16(c.A3 + 0x1Eu);
                                        c.V0 = c.V0 + c.T1;
                                        c.V1 = c.V1 + c.T1;
                                        mem.WriteU16(c.A3 + 0x1Cu, (ushort)c.V0);
                                        mem.WriteU16(c.A3 + 0x1Eu, (ushort)c.V1);
                                    }
                                }
                                // Corners come from the entity position (+2, +6) plus the node
                                // offset (+0x10, +0x12), widened by the half-sizes. The left edge
                                // goes to +0x08/+0x20, the right to +0x14/+0x2C, the top to
                                // +0x0A/+0x16 and the bottom to +0x22/+0x2E. With x 100, offset -6
                                // and size 4 the span is 90..98.
                                c.V1 = mem.ReadU16(c.S0 + 2u);
                                c.A2 = mem.ReadU16(c.S0 + 6u);
                                c.V0 = mem.ReadU16(c.A3 + 0x10u);
                                c.A1 = mem.ReadU16(c.A3 + 0x1Cu);
                                c.A0 = mem.ReadU16(c.A3 + 0x1Cu);
                                c.V1 = c.V1 + c.V0;
                                c.A1 = c.V1 - c.A1;
                                c.A0 = c.A0 + c.V1;
                                c.V0 = mem.ReadU16(c.A3 + 0x12u);
                                c.V1 = mem.ReadU16(c.A3 + 0x1Eu);
                                mem.WriteU16(c.A3 + 0xEu, (ushort)c.T0);
                                mem.WriteU16(c.A3 + 0x20u, (ushort)c.A1);
                                mem.WriteU16(c.A3 + 8u, (ushort)c.A1);
                                mem.WriteU16(c.A3 + 0x2Cu, (ushort)c.A0);
                                mem.WriteU16(c.A3 + 0x14u, (ushort)c.A0);
                                c.A2 = c.A2 + c.V0;
                                c.V0 = mem.ReadU16(c.A3 + 0x1Eu);
                                c.V1 = c.V1 + c.A2;
                                mem.WriteU16(c.A3 + 0x2Eu, (ushort)c.V1);
                                mem.WriteU16(c.A3 + 0x22u, (ushort)c.V1);
                                c.V0 = c.A2 - c.V0;
                                mem.WriteU16(c.A3 + 0x16u, (ushort)c.V0);
                                mem.WriteU16(c.A3 + 0xAu, (ushort)c.V0);
                                // +0x32 becomes 19 for the last five timer values (below 6) and 2
                                // otherwise.
                                c.V0 = mem.ReadU16(c.S0 + 0x84u);
                                c.V0 = c.V0 < 6u ? 1u : 0u;
                                c.V0 = c.V0 != 0u ? 19u : 2u;
                                mem.WriteU16(c.A3 + 0x32u, (ushort)c.V0);
                                c.A3 = mem.ReadU32(c.A3);
                            } while (c.A3 != 0u);
                        }
                        // The upward drift applies only when +0x88 is zero, that is, when the
                        // position is not re-anchored from the globals at the top.
                        c.V0 = mem.ReadU16(c.S0 + 0x88u);
                        moveUp = c.V0 == 0u;
                    } else if (c.A3 != 0u) {
                        // Without bit 14, the width shrinks by 1 per call until it is below 4 and
                        // the height grows by 1 until it reaches 10. From 23/0 that takes 20 and
                        // 10 calls respectively.
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.A3 + 0x1Cu);
                            c.V0 = c.V0 < 4u ? 1u : 0u;
                            if (c.V0 == 0u) {
                                c.V0 = mem.ReadU16(c.A3 + 0x1Cu);
                                c.V0 = c.V0 - 1u;
                                mem.WriteU16(c.A3 + 0x1Cu, (ushort)c.V0);
                            }
                            c.V0 = mem.ReadU16(c.A3 + 0x1Eu);
                            c.V0 = c.V0 < 10u ? 1u : 0u;
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU16(c.A3 + 0x1Eu);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.A3 + 0x1Eu, (ushort)c.V0);
                            }
                            // The top edge is y - (h - 5) and the bottom is the top plus h; with h
                            // = 10 they are y-5 and y+5. The +0x08/+0x14 pair uses the width,
                            // while +0x20/+0x2C stay fixed at x-3 and x+3.
                            c.A1 = mem.ReadU16(c.S0 + 2u);
                            c.A0 = mem.ReadU16(c.S0 + 6u);
                            c.V1 = mem.ReadU16(c.A3 + 0x12u);
                            c.V0 = mem.ReadU16(c.A3 + 0x1Eu);
                            c.A2 = mem.ReadU16(c.A3 + 0x1Eu);
                            mem.WriteU16(c.A3 + 0xEu, (ushort)c.T0);
                            c.A0 = c.A0 + c.V1;
                            c.V0 = c.V0 - 5u;
                            c.A0 = c.A0 - c.V0;
                            c.A2 = c.A2 + c.A0;
                            c.V0 = mem.ReadU16(c.A3 + 0x10u);
                            c.V1 = mem.ReadU16(c.A3 + 0x1Cu);
                            mem.WriteU16(c.A3 + 0x16u, (ushort)c.A0);
                            mem.WriteU16(c.A3 + 0xAu, (ushort)c.A0);
                            mem.WriteU16(c.A3 + 0x2Eu, (ushort)c.A2);
                            mem.WriteU16(c.A3 + 0x22u, (ushort)c.A2);
                            c.A1 = c.A1 + c.V0;
                            c.V0 = mem.ReadU16(c.A3 + 0x1Cu);
                            c.V1 = c.A1 + c.V1;
                            mem.WriteU16(c.A3 + 0x14u, (ushort)c.V1);
                            c.V0 = c.A1 - c.V0;
                            mem.WriteU16(c.A3 + 8u, (ushort)c.V0);
                            c.V0 = c.A1 - 3u;
                            c.A1 = c.A1 + 3u;
                            mem.WriteU16(c.A3 + 0x20u, (ushort)c.V0);
                            mem.WriteU16(c.A3 + 0x2Cu, (ushort)c.A1);
                            c.V0 = mem.ReadU16(c.S0 + 0x84u);
                            c.V0 = c.V0 < 6u ? 1u : 0u;
                            c.V0 = c.V0 != 0u ? 19u : 2u;
                            mem.WriteU16(c.A3 + 0x32u, (ushort)c.V0);
                            c.A3 = mem.ReadU32(c.A3);
                        } while (c.A3 != 0u);
                    }
                    // Subtracts 0x8000 from the word at +4 on each countdown call that reaches
                    // here.
                    if (moveUp) {
                        c.V0 = mem.ReadU32(c.S0 + 4u);
                        c.V1 = 0xFFFF8000u;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S0 + 4u, c.V0);
                    }
                }
            } else {
                c.V0 = 0xFFFFu;
            }
            // Restores the same slots saved at entry, with RA last read before the frame is
            // released.
            c.RA = mem.ReadU32(c.SP + 0x1Cu);
            c.S2 = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// A0 is the entity slot and A1 the layout record. S1 keeps the record across
        /// DestroyEntity_rtop, which runs first so that the fields written afterward are not reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_rtop(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14u, c.S1);
            mem.WriteU32(c.SP + 0x18u, c.RA);
            c.S1 = c.A1;
            c.RA = 0x801A4100u;
            DestroyEntity_rtop(c, m);
            // The low 10 bits of record +4 become the id at +0x26. That id indexes a word table at
            // 0x801804A0 whose entry goes to +0x28; id 5 reads 0x801804B4.
            c.V0 = mem.ReadU16(c.S1 + 4u);
            c.V0 = c.V0 & 0x3FFu;
            mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x26u);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x4A0u);
            mem.WriteU32(c.S0 + 0x28u, c.V0);
            // The positions at +2 and +6 are stored relative to the global halfwords at 0x8007308E
            // and 0x80073092. Both subtractions wrap within 16 bits.
            c.V0 = mem.ReadU16(c.S1);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x308Eu);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x3092u);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
            // +0x30 gets record +8, which is the value EntityDamageDisplay_rtop splits into
            // digits. +0x32 gets the high byte of record +6, and +0x68 gets bits 10..12 of record
            // +4.
            c.V0 = mem.ReadU16(c.S1 + 8u);
            mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 >> 8;
            mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 4u);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7u;
            mem.WriteU16(c.S0 + 0x68u, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs the WidescreenPatch routine through PreHook.Run first. If that returns false the
        /// body is skipped entirely; otherwise the _Impl routine runs with the same registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_rtop(CpuContext c, IMemory m) {
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
                return;
            }
            CreateEntityWhenInVerticalRange_rtop_Impl(c, m);
        }

        /// <summary>
        /// A0 is a layout record, moved to A1 so it is still in A1 when passed to
        /// CreateEntityFromLayout_rtop. The 24-byte frame saves only RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_rtop_Impl(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            // The window is built from the halfword at 0x80073092. The lower bound is v-64,
            // clamped to 0 when negative as a signed 16-bit value, and the upper bound is v+288.
            // For v = 32 the window is 0..320; for v = 200 it is 136..488.
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x3092u);
            c.A1 = c.A0;
            mem.WriteU32(c.SP + 0x10u, c.RA);
            c.V0 = c.V1 - 0x40u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.A2 = c.V1 + 0x120u;
            if ((int)c.V0 < 0) {
                c.A0 = 0u;
            }
            // The record's y at +2 is compared as signed 16-bit; a record outside the window does
            // nothing.
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 2u);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = c.A2 << 16;
            } else {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0u) {
                    // The top three bits of record +4 choose the action. 0x8000 does nothing.
                    // 0x0000 spawns only into a slot whose +0x26 is zero. 0xA000 spawns
                    // regardless. All other values do nothing.
                    c.V0 = mem.ReadU16(c.A1 + 4u);
                    c.V1 = c.V0 & 0xE000u;
                    c.V0 = 0x8000u;
                    if (c.V1 == c.V0) {
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    } else {
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                        if (c.V0 == 0u) {
                            if (c.V1 == 0u) {
                                // The slot address is 0x800762D8 + byte6*188, since ((i*2 + i)*16
                                // - i)*4 = 188i; index 2 gives 0x80076450.
                                c.V1 = mem.ReadU8(c.A1 + 6u);
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 4;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 0x80070000u;
                                c.V1 = c.V1 + 0x62D8u;
                                c.A0 = c.V0 + c.V1;
                                c.V0 = mem.ReadU16(c.A0 + 0x26u);
                                if (c.V0 == 0u) {
                                    c.RA = 0x801A42B0u;
                                    CreateEntityFromLayout_rtop(c, m);
                                }
                            }
                        } else {
                            c.V0 = 0xA000u;
                            if (c.V1 == c.V0) {
                                c.V0 = mem.ReadU8(c.A1 + 6u);
                                c.A0 = c.V0 << 1;
                                c.A0 = c.A0 + c.V0;
                                c.A0 = c.A0 << 4;
                                c.A0 = c.A0 - c.V0;
                                c.A0 = c.A0 << 2;
                                c.V0 = 0x80070000u;
                                c.V0 = c.V0 + 0x62D8u;
                                c.A0 = c.A0 + c.V0;
                                c.RA = 0x801A42B0u;
                                CreateEntityFromLayout_rtop(c, m);
                            }
                        }
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Same gate as the vertical version: a false result from PreHook.Run skips
        /// CreateEntityWhenInHorizontalRange_rtop_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_rtop(CpuContext c, IMemory m) {
            if (!PreHook.Run((Func<CpuContext, IMemory, bool>)WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
                return;
            }
            CreateEntityWhenInHorizontalRange_rtop_Impl(c, m);
        }
    }
}
