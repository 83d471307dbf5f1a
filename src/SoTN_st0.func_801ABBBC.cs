// ZalriVel CpuContext: c.RA is return address.
// -- Imports --
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_st0
    {
        /// <summary>
        /// Advances a per-entity state machine by one call. A0 gives the step number and A1 the
        /// entity base, and V0 returns the step to use on the next call. Steps 0 to 9 index a table
        /// of handler addresses. Most handlers build or update a linked list of nodes whose first
        /// word is the next pointer, changing their positions, color bytes and the value at +0x32,
        /// and they advance the step once a counter or fade reaches its limit. Any other step does
        /// nothing and is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801ABBBC(CpuContext c, IMemory m)
        {
            // The cast to PSMemory throws InvalidCastException if m is some other IMemory
            // implementation.
            var mem = (PSMemory)m;
            // Records how the switch ended. 0 means the shared tail copies S3 into V0. 1 means the
            // case already set V0, so only the 0x40-byte epilogue runs. 2 selects the separate
            // epilogue at the end. The default case returns before reaching either.
            int exitPath = 0;
            // Opens a 0x40-byte frame. RA and the callee-saved registers go to 0x28 through 0x3C,
            // the same offsets the final epilogue reads back.
            c.SP = c.SP - 0x40;
            mem.WriteU32(c.SP + 0x34, c.S3);
            // S3 carries the step number for the whole call. Handlers increment it or overwrite
            // it, and its final value becomes V0.
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 0x30, c.S2);
            // S2 holds the entity base passed in A1. The +0x80, +0x84, +0x8C, +0x90, +0x92, +0xA1
            // and +0xAC fields used by most handlers are read from it.
            c.S2 = c.A1;
            // The comparison is unsigned, so a step that would be negative as a signed value, such
            // as 0xFFFFFFFF, is out of range along with 10 and above.
            c.V0 = c.S3 < (uint)10 ? 1U : 0U;
            mem.WriteU32(c.SP + 0x3C, c.RA);
            mem.WriteU32(c.SP + 0x38, c.S4);
            mem.WriteU32(c.SP + 0x2C, c.S1);
            // Out-of-range steps only save S0 and fall through to the tail, which returns S3
            // unchanged.
            if (c.V0 == 0U) {
                mem.WriteU32(c.SP + 0x28, c.S0);
            } else {
                mem.WriteU32(c.SP + 0x28, c.S0);
                // Each table entry is a 4-byte address, so step 3 reads the word at 0x801A7B18 +
                // 12 = 0x801A7B24.
                c.V0 = c.S3 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x7B18);
                // The loaded entry is a handler address, so cases match by address rather than by
                // step number. Any address not listed here goes to the dispatcher in the default
                // case.
                switch (c.V0) {
                    case 0x801ABC04:
                        // First build: walks 16 nodes from the head stored at +0xAC and lays them
                        // out around the entity's halfword at +0x2.
                        c.S1 = 0;
                        c.S0 = mem.ReadU32(c.S2 + 0xAC);
                        c.S4 = 0x70;
                        // Later handlers start their walks from +0x80, so this copy of the head
                        // must be written before any of them run.
                        mem.WriteU32(c.S2 + 0x80, c.S0);
                        c.V0 = 0x12;
                        while (true) {
                            Interrupts.Poll(c, m);
                            // Byte +0x7 of every node gets 0x12, and the node at index 15 then has
                            // it replaced by 2.
                            mem.WriteU8(c.S0 + 0x7, (byte)c.V0);
                            c.V0 = 0xF;
                            if (c.S1 != c.V0) {
                                c.V0 = c.S1 & 0x1;
                            } else {
                                c.V0 = c.S1 & 0x1;
                                c.V0 = 0x2;
                                mem.WriteU8(c.S0 + 0x7, (byte)c.V0);
                                c.V0 = c.S1 & 0x1;
                            }
                            // Even indices subtract half the index from the halfword at +0x2 and
                            // odd indices add it. Index 4 gives base - 2 and index 5 gives base +
                            // 2.
                            if (c.V0 == 0U) {
                                // Adding the sign bit before the arithmetic shift makes the
                                // halving round toward zero. S1 is never negative here, so the
                                // result equals S1 >> 1.
                                c.V0 = c.S1 >> 31;
                                c.V0 = c.S1 + c.V0;
                                c.V1 = mem.ReadU16(c.S2 + 0x2);
                                c.V0 = (uint)((int)c.V0 >> 1);
                                c.V1 = c.V1 - c.V0;
                            } else {
                                c.V0 = c.S1 >> 31;
                                c.V0 = c.S1 + c.V0;
                                c.V1 = mem.ReadU16(c.S2 + 0x2);
                                c.V0 = (uint)((int)c.V0 >> 1);
                                c.V1 = c.V1 + c.V0;
                            }
                            // The same coordinate goes to +0x14 and +0x8, while +0x16 and +0xA
                            // start at 0.
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x16, 0);
                            mem.WriteU16(c.S0 + 0xA, 0);
                            // Bytes +0x4 to +0x6 are set to 0x70 and bytes +0x10 to +0x12 are
                            // cleared. The step at 0x801ABD08 later raises the cleared bytes.
                            mem.WriteU8(c.S0 + 0x6, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x5, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x4, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x12, 0);
                            mem.WriteU8(c.S0 + 0x11, 0);
                            mem.WriteU8(c.S0 + 0x10, 0);
                            // Before each direct call, RA is set to the address the call returns
                            // to.
                            c.RA = 0x801ABC8C;
                            Random_st0(c, m);
                            // Three bits of the random value pick per-channel steps of 0x10 or
                            // 0x20: bit 0 for +0x1C, bit 1 for +0x1D and bit 2 for +0x1E. A random
                            // value of 5 gives 0x20, 0x10 and 0x20.
                            c.V1 = c.V0 & 0x1;
                            c.V1 = c.V1 << 4;
                            c.V1 = c.V1 + 0x10;
                            mem.WriteU8(c.S0 + 0x1C, (byte)c.V1);
                            c.V1 = c.V0 << 3;
                            c.V1 = c.V1 & 0x10;
                            c.V1 = c.V1 + 0x10;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 & 0x10;
                            c.V0 = c.V0 + 0x10;
                            mem.WriteU8(c.S0 + 0x1D, (byte)c.V1);
                            mem.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                            // +0x26 gets the entity's +0x24 plus 2. +0x32 gets 0x33 on every node
                            // except the first, which gets 8.
                            c.V1 = mem.ReadU16(c.S2 + 0x24);
                            c.V0 = 0x33;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            c.V1 = c.V1 + 0x2;
                            if (c.S1 != 0U) {
                                mem.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                            } else {
                                mem.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                                c.V0 = 0x8;
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                            // Offset 0 of a node holds the address of the next node.
                            c.S0 = mem.ReadU32(c.S0);
                            c.S1 = c.S1 + 1;
                            // The signed compare ends the loop after index 15, so 16 nodes are
                            // written.
                            c.V0 = (int)c.S1 < 16 ? 1U : 0U;
                            if (c.V0 == 0U) break;
                            c.V0 = 0x12;
                        }
                        c.V0 = 0x12;
                        // Advances to the following step and resets the state that step uses.
                        // +0x90, the number of nodes updated per call, starts at 1, and the
                        // counters at +0x92 and +0x8C start at 0.
                        c.S3 = c.S3 + 1;
                        c.V0 = 0x1;
                        mem.WriteU8(c.S2 + 0x90, (byte)c.V0);
                        mem.WriteU8(c.S2 + 0x92, 0);
                        mem.WriteU16(c.S2 + 0x8C, 0);
                        break;
                    case 0x801ABD08:
                        // Every fourth call (old value 3), the counter at +0x8C resets and the
                        // active count at +0x90 grows by 2, capped at 16. The count goes 1, 3, 5
                        // and so on up to 15, then 17 is clamped to 16. The counter is compared as
                        // a signed 16-bit value.
                        c.V0 = mem.ReadU16(c.S2 + 0x8C);
                        c.V1 = c.V0 + 0x1;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < 3 ? 1U : 0U;
                        if (c.V0 != 0U) {
                            mem.WriteU16(c.S2 + 0x8C, (ushort)c.V1);
                        } else {
                            mem.WriteU16(c.S2 + 0x8C, (ushort)c.V1);
                            c.V0 = mem.ReadU8(c.S2 + 0x90);
                            c.V0 = c.V0 + 0x2;
                            mem.WriteU8(c.S2 + 0x90, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.S2 + 0x90);
                            c.V0 = c.V0 < (uint)16 ? 1U : 0U;
                            if (c.V0 != 0U) {
                                c.V0 = 0x10;
                            } else {
                                c.V0 = 0x10;
                                mem.WriteU8(c.S2 + 0x90, (byte)c.V0);
                            }
                            mem.WriteU16(c.S2 + 0x8C, 0);
                        }
                        // Only the first +0x90 nodes of the list at +0x80 are updated. A count of
                        // 0 skips the loop.
                        c.V0 = mem.ReadU8(c.S2 + 0x90);
                        c.S0 = mem.ReadU32(c.S2 + 0x80);
                        if ((int)c.V0 <= 0) {
                            c.S1 = 0;
                        } else {
                            c.S1 = 0;
                            // A3 and A2 hold the two limits for +0x16, chosen per node by the flag
                            // byte at +0xA1.
                            c.A3 = 0xAB;
                            c.A2 = 0xCB;
                            do {
                                Interrupts.Poll(c, m);
                                // +0x16 grows by 0x30 per call and is clamped to 0xCB when +0xA1
                                // is 0, or to 0xAB otherwise, comparing the sign-extended 16-bit
                                // value. With the flag at 0 and a start of 0, it reads 0x30, 0x60,
                                // 0x90, 0xC0, then clamps to 0xCB.
                                c.V0 = mem.ReadU16(c.S0 + 0x16);
                                c.V1 = c.V0 + 0x30;
                                mem.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                                c.V0 = mem.ReadU8(c.S2 + 0xA1);
                                if (c.V0 == 0U) {
                                    c.V0 = c.V1 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (int)c.V0 < 0xCB ? 1U : 0U;
                                    if (c.V0 != 0U) {
                                        c.A0 = c.S0 + 0x10;
                                    } else {
                                        c.A0 = c.S0 + 0x10;
                                        mem.WriteU16(c.S0 + 0x16, (ushort)c.A2);
                                    }
                                } else {
                                    c.V0 = c.V1 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (int)c.V0 < 0xAB ? 1U : 0U;
                                    if (c.V0 != 0U) {
                                        c.A0 = c.S0 + 0x10;
                                    } else {
                                        c.A0 = c.S0 + 0x10;
                                        mem.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                                    }
                                }
                                // Raises the three bytes at +0x10 to +0x12, each by its own step
                                // 12 bytes later at +0x1C to +0x1E. A byte already at 0xFF is left
                                // as it is, and a sum of 0x100 or more becomes 0xFF, so 0xF0 plus
                                // 0x20 gives 0xFF.
                                c.A1 = 0;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    c.V1 = mem.ReadU8(c.A0);
                                    c.V0 = (int)c.V1 < 0xFF ? 1U : 0U;
                                    if (c.V0 == 0U) {
                                        c.A1 = c.A1 + 1;
                                    } else {
                                        c.A1 = c.A1 + 1;
                                        c.V0 = mem.ReadU8(c.A0 + 0xC);
                                        c.V1 = c.V1 + c.V0;
                                        c.V0 = (int)c.V1 < 0x100 ? 1U : 0U;
                                        if (c.V0 == 0U) {
                                            c.V1 = 0xFF;
                                        }
                                    }
                                    mem.WriteU8(c.A0, (byte)c.V1);
                                    c.V0 = (int)c.A1 < 3 ? 1U : 0U;
                                    if (c.V0 == 0U) break;
                                    c.A0 = c.A0 + 1;
                                }
                                c.A0 = c.A0 + 1;
                                c.S1 = c.S1 + 1;
                                c.V0 = mem.ReadU8(c.S2 + 0x90);
                                c.S0 = mem.ReadU32(c.S0);
                                c.V0 = (int)c.S1 < (int)c.V0 ? 1U : 0U;
                            } while (c.V0 != 0U);
                        }
                        // +0x92 counts calls to this step. While its old value is below 25 it is
                        // incremented and the step is kept, so the 26th call resets it to 0 and
                        // advances.
                        c.V0 = mem.ReadU8(c.S2 + 0x92);
                        c.V1 = c.V0 + 0x1;
                        c.V0 = c.V0 < (uint)0x19 ? 1U : 0U;
                        if (c.V0 != 0U) {
                            mem.WriteU8(c.S2 + 0x92, (byte)c.V1);
                            break;
                        }
                        mem.WriteU8(c.S2 + 0x92, (byte)c.V1);
                        mem.WriteU8(c.S2 + 0x92, 0);
                        c.S3 = c.S3 + 1;
                        break;
                    case 0x801ABE38:
                        // Skips the 16 nodes built earlier. The loop follows 16 next pointers
                        // while S1 runs from 15 down to -1, and the 17th node is stored at +0x84
                        // as the head of a second group.
                        c.S0 = mem.ReadU32(c.S2 + 0x80);
                        c.S1 = 0xF;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.S0 = mem.ReadU32(c.S0);
                            c.S1 = c.S1 - 1;
                            if ((int)c.S1 < 0) break;
                            c.V0 = 0x12;
                        }
                        c.V0 = 0x12;
                        mem.WriteU32(c.S2 + 0x84, c.S0);
                        c.S1 = 0;
                        // Builds 48 nodes from that head with the same byte +0x7 rule, where index
                        // 47 gets 2. Bytes +0x4 to +0x6 are set to 0x70 and bytes +0x10 to +0x12
                        // to 0x20.
                        while (true) {
                            Interrupts.Poll(c, m);
                            mem.WriteU8(c.S0 + 0x7, (byte)c.V0);
                            c.V0 = 0x2F;
                            if (c.S1 != c.V0) {
                                c.V0 = 0x70;
                            } else {
                                c.V0 = 0x70;
                                c.V0 = 0x2;
                                mem.WriteU8(c.S0 + 0x7, (byte)c.V0);
                                c.V0 = 0x70;
                            }
                            mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                            c.V0 = 0x20;
                            mem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x11, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                            c.RA = 0x801ABE94;
                            Random_st0(c, m);
                            // Random bits pick smaller steps of 4 or 8: bit 0 for +0x1C, bit 1 for
                            // +0x1D and bit 2 for +0x1E.
                            c.V1 = c.V0 & 0x1;
                            c.V1 = c.V1 << 2;
                            c.V1 = c.V1 + 0x4;
                            mem.WriteU8(c.S0 + 0x1C, (byte)c.V1);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 & 0x4;
                            c.V1 = c.V1 + 0x4;
                            c.V0 = c.V0 & 0x4;
                            c.V0 = c.V0 + 0x4;
                            mem.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                            // Uses the same alternating placement as the first group: an even
                            // index subtracts half the index from +0x2 and an odd index adds it.
                            c.V0 = c.S1 & 0x1;
                            if (c.V0 == 0U) {
                                mem.WriteU8(c.S0 + 0x1D, (byte)c.V1);
                                c.V0 = c.S1 >> 31;
                                c.V0 = c.S1 + c.V0;
                                c.V1 = mem.ReadU16(c.S2 + 0x2);
                                c.V0 = (uint)((int)c.V0 >> 1);
                                c.V1 = c.V1 - c.V0;
                            } else {
                                mem.WriteU8(c.S0 + 0x1D, (byte)c.V1);
                                c.V0 = c.S1 >> 31;
                                c.V0 = c.S1 + c.V0;
                                c.V1 = mem.ReadU16(c.S2 + 0x2);
                                c.V0 = (uint)((int)c.V0 >> 1);
                                c.V1 = c.V1 + c.V0;
                            }
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x8, (ushort)c.V1);
                            // The starting value for +0x16 and +0xA is 0xCB when +0xA1 is 0 and
                            // 0xAB otherwise. With +0xA1 set, nodes from index 34 up instead get
                            // 0xFFE0, which is -32 as a 16-bit value.
                            c.V0 = mem.ReadU8(c.S2 + 0xA1);
                            if (c.V0 == 0U) {
                                c.V0 = 0xCB;
                                mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                                c.V1 = (uint)((int)c.S1 >> 1);
                            } else {
                                c.V0 = 0xAB;
                                mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                                c.V0 = (int)c.S1 < 34 ? 1U : 0U;
                                if (c.V0 != 0U) {
                                    c.V1 = (uint)((int)c.S1 >> 1);
                                } else {
                                    c.V1 = (uint)((int)c.S1 >> 1);
                                    c.V0 = 0xFFFFFFE0;
                                    mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                                    mem.WriteU16(c.S0 + 0xA, (ushort)c.V0);
                                    c.V1 = (uint)((int)c.S1 >> 1);
                                }
                            }
                            // Computes h*h*h with h = index / 2 through two signed multiplies.
                            // Each 64-bit product is split into LO and HI, and only the low 32
                            // bits in LO are used.
                            var hi_tmp = (long)((int)c.V1) * (long)((int)c.V1);
                            c.LO = (uint)hi_tmp;
                            c.HI = (uint)(hi_tmp >> 32);
                            c.V0 = c.LO;
                            var hi_tmp_g = (long)((int)c.V0) * (long)((int)c.V1);
                            c.LO = (uint)hi_tmp_g;
                            c.HI = (uint)(hi_tmp_g >> 32);
                            // +0x20 and +0x22 are used as one 32-bit value. Its high halfword at
                            // +0x22 starts as the node's +0x16, and its low halfword, cleared
                            // here, holds a fraction. The step at 0x801ABFC4 subtracts +0x2C from
                            // this value on each call.
                            mem.WriteU16(c.S0 + 0x20, 0);
                            c.V0 = mem.ReadU16(c.S0 + 0x16);
                            c.V1 = 0x80000;
                            mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                            // +0x2C is set to (h cubed << 8) + 0x80000. For index 10, h = 5 gives
                            // 125 << 8 = 0x7D00, so +0x2C is 0x87D00, which lowers the high
                            // halfword by a little over 8 per call.
                            c.V0 = c.LO;
                            c.V0 = c.V0 << 8;
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S0 + 0x2C, c.V0);
                            c.V1 = mem.ReadU16(c.S2 + 0x24);
                            c.V0 = 0x33;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            c.V1 = c.V1 + 0x2;
                            if (c.S1 != 0U) {
                                mem.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                            } else {
                                mem.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                                c.V0 = 0x8;
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                            c.S0 = mem.ReadU32(c.S0);
                            c.S1 = c.S1 + 1;
                            c.V0 = (int)c.S1 < 48 ? 1U : 0U;
                            if (c.V0 == 0U) break;
                            c.V0 = 0x12;
                        }
                        c.V0 = 0x12;
                        // Advances the step, clears +0x8C, then calls the function whose address
                        // is stored at 0x8003C7DC with A0 = 0x636. V0 is then set to the advanced
                        // step, and exitPath 1 skips the shared tail.
                        c.S3 = c.S3 + 1;
                        mem.WriteU16(c.S2 + 0x8C, 0);
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 0x3824);
                        c.A0 = 0x636;
                        c.RA = 0x801ABFBC;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.S3;
                        exitPath = 1;
                        break;
                    case 0x801ABFC4:
                        // Moves the second group: all 48 nodes when +0xA1 is 0, otherwise only the
                        // first 34, which are the ones started at 0xAB.
                        c.V0 = mem.ReadU8(c.S2 + 0xA1);
                        c.S0 = mem.ReadU32(c.S2 + 0x84);
                        if (c.V0 == 0U) {
                            c.A1 = 0x30;
                        } else {
                            c.A1 = 0x30;
                            c.A1 = 0x22;
                        }
                        if ((int)c.A1 <= 0) {
                            c.S1 = 0;
                        } else {
                            c.S1 = 0;
                            do {
                                Interrupts.Poll(c, m);
                                // Copies +0x16 into +0x22 first, so any change to +0x16 is kept
                                // along with the stored fraction. It then subtracts +0x2C from the
                                // 32-bit value at +0x20 and takes the new high halfword as +0x16.
                                // For example, 0x00CB0000 - 0x87D00 = 0x00C28300, so +0x16 becomes
                                // 0xC2. A result with bit 15 set is clamped to 0.
                                c.V0 = mem.ReadU16(c.S0 + 0x16);
                                c.V1 = mem.ReadU32(c.S0 + 0x2C);
                                mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                                c.V0 = mem.ReadU32(c.S0 + 0x20);
                                c.V0 = c.V0 - c.V1;
                                mem.WriteU32(c.S0 + 0x20, c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 0x22);
                                mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                                c.V0 = c.V0 << 16;
                                if ((int)c.V0 >= 0) {
                                    c.S1 = c.S1 + 1;
                                } else {
                                    c.S1 = c.S1 + 1;
                                    mem.WriteU16(c.S0 + 0x16, 0);
                                }
                                c.S0 = mem.ReadU32(c.S0);
                                c.V0 = (int)c.S1 < (int)c.A1 ? 1U : 0U;
                            } while (c.V0 != 0U);
                        }
                        // +0x8C counts calls. While its new value is below 9, the last 2*count
                        // nodes among the first 16 of the list at +0x80 get 8 at +0x32. For a
                        // count of 3 the code skips 10 nodes and sets nodes 10 to 15; at 8 it
                        // covers all 16.
                        c.V0 = mem.ReadU16(c.S2 + 0x8C);
                        c.V0 = c.V0 + 0x1;
                        mem.WriteU16(c.S2 + 0x8C, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V1 < 9 ? 1U : 0U;
                        if (c.V0 == 0U) {
                            c.V1 = c.V1 << 1;
                        } else {
                            c.V1 = c.V1 << 1;
                            c.S0 = mem.ReadU32(c.S2 + 0x80);
                            c.V0 = 0x10;
                            c.V0 = c.V0 - c.V1;
                            if ((int)c.V0 <= 0) {
                                c.S1 = 0;
                            } else {
                                c.S1 = 0;
                                c.V1 = c.V0;
                                do {
                                    Interrupts.Poll(c, m);
                                    c.S0 = mem.ReadU32(c.S0);
                                    c.S1 = c.S1 + 1;
                                    c.V0 = (int)c.S1 < (int)c.V1 ? 1U : 0U;
                                } while (c.V0 != 0U);
                            }
                            c.V0 = (int)c.S1 < 16 ? 1U : 0U;
                            if (c.V0 == 0U) {
                                c.V1 = 0x8;
                            } else {
                                c.V1 = 0x8;
                                c.S1 = c.S1 + 1;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    c.V0 = (int)c.S1 < 16 ? 1U : 0U;
                                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                                    c.S0 = mem.ReadU32(c.S0);
                                    if (c.V0 == 0U) break;
                                    c.S1 = c.S1 + 1;
                                }
                                c.S1 = c.S1 + 1;
                            }
                        }
                        // Raises byte +0x4 of each of the 48 second-group nodes by 4, capped at
                        // 0xFF - 2*index (0xFF for node 0, 0xFD for node 1), and copies the result
                        // to +0x5 and +0x6.
                        c.S0 = mem.ReadU32(c.S2 + 0x84);
                        c.S1 = 0;
                        c.A1 = 0xFF;
                        c.A0 = 0xFF;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V1 = mem.ReadU8(c.S0 + 0x4);
                            c.V1 = c.V1 + 0x4;
                            c.V0 = (int)c.A0 < (int)c.V1 ? 1U : 0U;
                            if (c.V0 != 0U) {
                                c.V1 = c.A0;
                            }
                            mem.WriteU8(c.S0 + 0x4, (byte)c.V1);
                            c.V0 = mem.ReadU8(c.S0 + 0x4);
                            // Only node 0 has a cap of 0xFF, so only node 0 can reach it. When it
                            // does, S3 becomes 4, so the next call runs step 4.
                            c.V0 = c.V0 < (uint)255 ? 1U : 0U;
                            if (c.V0 != 0U) {
                                c.A0 = c.A0 - 2;
                            } else {
                                c.A0 = c.A0 - 2;
                                mem.WriteU8(c.S0 + 0x4, (byte)c.A1);
                                c.S3 = 4;
                            }
                            c.V0 = mem.ReadU8(c.S0 + 0x4);
                            c.S1 = c.S1 + 1;
                            mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                            c.V0 = (int)c.S1 < 48 ? 1U : 0U;
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0U) break;
                            c.A2 = 0xFF;
                        }
                        c.A2 = 0xFF;
                        // Raises +0x10 to +0x12 of the 48 nodes by their steps at +0x1C to +0x1E,
                        // using the same per-node cap of 0xFF minus twice the index.
                        c.S0 = mem.ReadU32(c.S2 + 0x84);
                        c.S1 = 0;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S0 + 0x10;
                            c.A1 = 0;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V1 = mem.ReadU8(c.A0);
                                c.V0 = mem.ReadU8(c.A0 + 0xC);
                                c.V1 = c.V1 + c.V0;
                                c.V0 = (int)c.A2 < (int)c.V1 ? 1U : 0U;
                                if (c.V0 == 0U) {
                                    c.A1 = c.A1 + 1;
                                } else {
                                    c.A1 = c.A1 + 1;
                                    c.V1 = c.A2;
                                }
                                mem.WriteU8(c.A0, (byte)c.V1);
                                c.V0 = (int)c.A1 < 3 ? 1U : 0U;
                                if (c.V0 == 0U) break;
                                c.A0 = c.A0 + 1;
                            }
                            c.A0 = c.A0 + 1;
                            c.S0 = mem.ReadU32(c.S0);
                            c.S1 = c.S1 + 1;
                            c.V0 = (int)c.S1 < 48 ? 1U : 0U;
                            if (c.V0 == 0U) break;
                            c.A2 = c.A2 - 2;
                        }
                        c.A2 = c.A2 - 2;
                        // Returns S3, which is 4 once node 0 has saturated and otherwise the
                        // unchanged step.
                        c.V0 = c.S3;
                        exitPath = 1;
                        break;
                    case 0x801AC164:
                        // T0 starts at 1 and is cleared whenever a channel sum stays at or below
                        // its cap. It survives only when every channel of every node was clamped.
                        c.T0 = 1;
                        c.S0 = mem.ReadU32(c.S2 + 0x84);
                        c.S1 = 0;
                        c.A3 = 0xFF;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S0 + 0x10;
                            c.A1 = 0;
                            c.A2 = c.A3;
                            while (true) {
                                Interrupts.Poll(c, m);
                                // Each of the bytes +0x10 to +0x12 rises by 0x18 per call, capped
                                // at 0xFF - 2*index.
                                c.V1 = mem.ReadU8(c.A0);
                                c.V1 = c.V1 + 0x18;
                                c.V0 = (int)c.A2 < (int)c.V1 ? 1U : 0U;
                                if (c.V0 != 0U) {
                                    c.V1 = c.A2;
                                } else {
                                    c.T0 = 0;
                                }
                                mem.WriteU8(c.A0, (byte)c.V1);
                                c.A1 = c.A1 + 1;
                                c.V0 = (int)c.A1 < 3 ? 1U : 0U;
                                if (c.V0 == 0U) break;
                                c.A0 = c.A0 + 1;
                            }
                            c.A0 = c.A0 + 1;
                            c.S0 = mem.ReadU32(c.S0);
                            c.S1 = c.S1 + 1;
                            c.V0 = (int)c.S1 < 48 ? 1U : 0U;
                            if (c.V0 == 0U) break;
                            c.A3 = c.A3 - 2;
                        }
                        c.A3 = c.A3 - 2;
                        // While any channel is still below its cap, the step is returned
                        // unchanged. Once all channels are capped, S3 becomes 5 and the shared
                        // tail returns 5.
                        if (c.T0 == 0U) {
                            c.V0 = c.S3;
                            exitPath = 1;
                            break;
                        }
                        c.V0 = c.S3;
                        c.S3 = 0x5;
                        break;
                    case 0x801AC1DC:
                        c.S0 = mem.ReadU32(c.S2 + 0x80);
                        c.S1 = 0;
                        c.V1 = 0x8;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.S1 = c.S1 + 1;
                            c.V0 = (int)c.S1 < 16 ? 1U : 0U;
                            if (c.V0 == 0U) break;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                        }
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                        // Sets up the head node of the list at +0x80 on its own. Byte +0x7 becomes
                        // 1, bytes +0x4 to +0x6 become 0 and +0xA becomes 0. The rest depends on
                        // +0xA1: when it is 0, +0xC/+0xD get 0x30/0xCC and +0x8 gets +0x2 minus
                        // 0x18. Otherwise they get 0x22/0xAC and +0x8 gets +0x2 minus 0x11.
                        c.S0 = mem.ReadU32(c.S2 + 0x80);
                        c.V0 = 0x1;
                        mem.WriteU8(c.S0 + 0x7, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x6, 0);
                        mem.WriteU8(c.S0 + 0x5, 0);
                        mem.WriteU8(c.S0 + 0x4, 0);
                        mem.WriteU16(c.S0 + 0xA, 0);
                        c.V0 = mem.ReadU8(c.S2 + 0xA1);
                        if (c.V0 == 0U) {
                            c.V0 = mem.ReadU16(c.S2 + 0x2);
                            c.V1 = 0x30;
                            mem.WriteU8(c.S0 + 0xC, (byte)c.V1);
                            c.V1 = 0xCC;
                            mem.WriteU8(c.S0 + 0xD, (byte)c.V1);
                            c.V0 = c.V0 - 0x18;
                        } else {
                            c.V1 = 0x22;
                            c.V0 = mem.ReadU16(c.S2 + 0x2);
                            mem.WriteU8(c.S0 + 0xC, (byte)c.V1);
                            c.V1 = 0xAC;
                            mem.WriteU8(c.S0 + 0xD, (byte)c.V1);
                            c.V0 = c.V0 - 0x11;
                        }
                        mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                        // Advances the step, sets the head's +0x32 to 0x53 and its +0x26 to the
                        // entity's +0x24 plus 1, and clears +0x8C.
                        c.S3 = c.S3 + 1;
                        c.V0 = mem.ReadU16(c.S2 + 0x24);
                        c.V1 = 0x53;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                        c.V0 = c.V0 + 0x1;
                        mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                        mem.WriteU16(c.S2 + 0x8C, 0);
                        break;
                    case 0x801AC278:
                        // Fades the second group. For each of the 48 nodes, the bytes at +0x4 and
                        // +0x10 drop by 0xA, floored at 0, and each result is also written to the
                        // two bytes after it.
                        c.T0 = 1;
                        c.S0 = mem.ReadU32(c.S2 + 0x84);
                        c.S1 = 0;
                        do {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S0 + 0x4;
                            c.A1 = 0;
                            c.A2 = c.S0 + 0x5;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V1 = mem.ReadU8(c.A0);
                                c.V1 = c.V1 - 0xA;
                                // T0 is cleared when a subtraction result is 0 or more. It
                                // therefore stays 1 only if every +0x4 and +0x10 byte was already
                                // below 0xA.
                                if ((int)c.V1 < 0) {
                                    c.V1 = 0;
                                } else {
                                    c.T0 = 0;
                                }
                                c.A1 = c.A1 + 1;
                                c.V0 = c.V1;
                                mem.WriteU8(c.A2 + 0x1, (byte)c.V0);
                                mem.WriteU8(c.A2, (byte)c.V0);
                                // A2 tracks A0 + 1 with the same 0xC stride, so the first pass
                                // writes +0x4 to +0x6 and the second writes +0x10 to +0x12.
                                c.A2 = c.A2 + 0xC;
                                mem.WriteU8(c.A0, (byte)c.V0);
                                c.V0 = (int)c.A1 < 2 ? 1U : 0U;
                                if (c.V0 == 0U) break;
                                c.A0 = c.A0 + 0xC;
                            }
                            c.A0 = c.A0 + 0xC;
                            c.S0 = mem.ReadU32(c.S0);
                            c.S1 = c.S1 + 1;
                            c.V0 = (int)c.S1 < 48 ? 1U : 0U;
                        } while (c.V0 != 0U);
                        // Brightens the head node. +0x4 rises by 7 and is clamped to 0xE0 once it
                        // reads 225 or more, while a value still below 225 clears T0. +0x5 and
                        // +0x6 follow +0x4.
                        c.S0 = mem.ReadU32(c.S2 + 0x80);
                        c.V0 = mem.ReadU8(c.S0 + 0x4);
                        c.V0 = c.V0 + 0x7;
                        mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S0 + 0x4);
                        c.V0 = c.V0 < (uint)225 ? 1U : 0U;
                        if (c.V0 != 0U) {
                            c.V0 = 0xE0;
                            c.T0 = 0;
                        } else {
                            c.V0 = 0xE0;
                            mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                        }
                        c.V0 = mem.ReadU8(c.S0 + 0x4);
                        mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                        // The step ends only when the second group is fully faded and the head has
                        // reached 0xE0.
                        if (c.T0 == 0U) {
                            mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                            break;
                        }
                        mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                        // Sets +0x32 to 8 on all 48 second-group nodes as S1 runs from 1 to 48. It
                        // then advances the step and sets the entity bytes +0x19 to 8, +0x6C to 0
                        // and +0xA0 to 1.
                        c.S0 = mem.ReadU32(c.S2 + 0x84);
                        c.S1 = 0;
                        c.V1 = 0x8;
                        c.S1 = c.S1 + 1;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = (int)c.S1 < 48 ? 1U : 0U;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V0 == 0U) break;
                            c.S1 = c.S1 + 1;
                        }
                        c.S1 = c.S1 + 1;
                        c.S3 = c.S3 + 1;
                        c.V0 = 0x8;
                        mem.WriteU8(c.S2 + 0x19, (byte)c.V0);
                        c.V0 = 0x1;
                        mem.WriteU8(c.S2 + 0x6C, 0);
                        mem.WriteU8(c.S2 + 0xA0, (byte)c.V0);
                        break;
                    case 0x801AC374:
                        // Dims the head node. +0x4 drops by 0x10 per call, floored at 0, and is
                        // copied to +0x5 and +0x6. Once the stored value is below 16, +0x32
                        // becomes 8 and the step advances. Starting from 0x20, the value goes to
                        // 0x10 and then 0x00, so the step advances on the second call.
                        c.S0 = mem.ReadU32(c.S2 + 0x80);
                        c.V1 = mem.ReadU8(c.S0 + 0x4);
                        c.V1 = c.V1 - 0x10;
                        if ((int)c.V1 >= 0) {
                            c.V0 = c.V1;
                        } else {
                            c.V0 = c.V1;
                            c.V1 = 0;
                            c.V0 = c.V1;
                        }
                        mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.S0 + 0x4);
                        mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                        c.V1 = c.V1 < (uint)16 ? 1U : 0U;
                        if (c.V1 == 0U) {
                            mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                            break;
                        }
                        mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                        c.V0 = 0x8;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.S3 = c.S3 + 1;
                        break;
                    case 0x801AC3C0:
                        // +0x6C rises by 0xA per call. Starting from 0, as the step at 0x801AC278
                        // leaves it, it reaches 120 on the 12th call and 130 on the 13th. At 128
                        // or more it is clamped to 0x80, +0x19 is cleared and the step advances;
                        // until then V0 is the unchanged step.
                        c.V0 = mem.ReadU8(c.S2 + 0x6C);
                        c.V0 = c.V0 + 0xA;
                        mem.WriteU8(c.S2 + 0x6C, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 0x6C);
                        c.V0 = c.V0 < (uint)128 ? 1U : 0U;
                        if (c.V0 != 0U) {
                            c.V0 = c.S3;
                            exitPath = 1;
                            break;
                        }
                        c.V0 = c.S3;
                        c.S3 = c.S3 + 1;
                        c.V0 = 0x80;
                        mem.WriteU8(c.S2 + 0x6C, (byte)c.V0);
                        mem.WriteU8(c.S2 + 0x19, 0);
                        break;
                    case 0x801AC3F8:
                        // Walks the whole list from +0xAC until a zero next pointer and sets +0x32
                        // to 8 on each node. If +0xAC is 0, the walk is skipped.
                        c.S0 = mem.ReadU32(c.S2 + 0xAC);
                        if (c.S0 == 0U) {
                            c.V0 = 0x8;
                        } else {
                            c.V0 = 0x8;
                            do {
                                Interrupts.Poll(c, m);
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                c.S0 = mem.ReadU32(c.S0);
                            } while (c.S0 != 0U);
                        }
                        // Returns 0xFF as the next step, and clears +0xA1 when it was set.
                        c.V0 = mem.ReadU8(c.S2 + 0xA1);
                        if (c.V0 == 0U) {
                            c.S3 = 0xFF;
                        } else {
                            c.S3 = 0xFF;
                            mem.WriteU8(c.S2 + 0xA1, 0);
                        }
                        break;
                    case 0x801ACCAC:
                        exitPath = 2;
                        // This handler and the three after it read and write fields through S1
                        // instead of S2, and they end through the exitPath 2 epilogue.
                        // AnimateEntity_st0 gets A0 = 0x80180934 and A1 = S1. Only when it returns
                        // 0 does the code go on to SetSubStep_st0(1), set +0x8C to 2, and make two
                        // calls through the pointer at 0x8003C7DC with A0 = 0x660 and then 0x855.
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x934;
                        c.A1 = c.S1;
                        c.RA = 0x801ACCBC;
                        AnimateEntity_st0(c, m);
                        if (c.V0 != 0U) break;
                        c.A0 = 0x1;
                        c.RA = 0x801ACCCC;
                        SetSubStep_st0(c, m);
                        c.V0 = 0x2;
                        c.S0 = 0x80040000;
                        c.S0 = c.S0 - 0x3824;
                        mem.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                        // The pointer is read from memory again before each call because V0 is
                        // overwritten by the call before it.
                        c.V0 = mem.ReadU32(c.S0);
                        c.A0 = 0x660;
                        c.RA = 0x801ACCEC;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.S0);
                        c.A0 = 0x855;
                        c.RA = 0x801ACCFC;
                        Dispatcher.Call(c, m, c.V0);
                        break;
                    case 0x801ACD04:
                        exitPath = 2;
                        // Counts +0x8C down by one per call and tests only its low 16 bits. When
                        // it reaches zero, the code asks AllocEntity_st0 for an entity in the
                        // range 0x8007A958 to 0x8007C0D8, passed as A0 and A0 + 0x1780.
                        c.V0 = mem.ReadU16(c.S1 + 0x8C);
                        c.V0 = c.V0 - 0x1;
                        mem.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0U) break;
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x56A8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x801ACD30;
                        AllocEntity_st0(c, m);
                        c.S0 = c.V0;
                        // When AllocEntity_st0 returns 0, no entity is set up, but the countdown
                        // and +0x2E are still updated below.
                        if (c.S0 == 0U) {
                            c.A0 = 0x1C;
                        } else {
                            // Initializes the new entity from S1 with A0 = 0x1C, then copies S1's
                            // +0x14 to it.
                            c.A0 = 0x1C;
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801ACD48;
                            CreateEntityFromEntity_st0(c, m);
                            c.V0 = mem.ReadU16(c.S1 + 0x14);
                            c.V1 = mem.ReadU16(c.S1 + 0x2E);
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 0x14);
                            // S2 is S1's +0x2E minus 1, used as an index into a table at
                            // 0x80180A58 of 4-byte entries. The first halfword is subtracted from
                            // the new entity's +0x2 when S1's +0x14 is 0 and added otherwise. The
                            // second halfword, at 0xA5A, is added to +0x6. For +0x2E = 3 the entry
                            // is at 0x80180A60.
                            if (c.V0 == 0U) {
                                c.S2 = c.V1 - 0x1;
                                c.V0 = c.S2 << 2;
                                c.V1 = mem.ReadU16(c.S0 + 0x2);
                                c.At = 0x80180000;
                                c.At = c.At + c.V0;
                                c.V0 = mem.ReadU16(c.At + 0xA58);
                                c.V1 = c.V1 - c.V0;
                            } else {
                                c.S2 = c.V1 - 0x1;
                                c.V0 = c.S2 << 2;
                                c.V1 = mem.ReadU16(c.S0 + 0x2);
                                c.At = 0x80180000;
                                c.At = c.At + c.V0;
                                c.V0 = mem.ReadU16(c.At + 0xA58);
                                c.V1 = c.V1 + c.V0;
                            }
                            mem.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                            c.V1 = c.S2 << 2;
                            c.V0 = mem.ReadU16(c.S0 + 0x6);
                            c.At = 0x80180000;
                            c.At = c.At + c.V1;
                            c.V1 = mem.ReadU16(c.At + 0xA5A);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 0x24);
                            // The new entity stores the index at +0x30 and gets S1's +0x24 plus 1
                            // at +0x24.
                            mem.WriteU16(c.S0 + 0x30, (ushort)c.S2);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                        }
                        // Rearms the countdown at 0x20 and advances +0x2E, whether or not an
                        // entity was created.
                        c.V0 = mem.ReadU16(c.S1 + 0x2E);
                        c.V1 = 0x20;
                        mem.WriteU16(c.S1 + 0x8C, (ushort)c.V1);
                        c.V0 = c.V0 + 0x1;
                        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                        break;
                    case 0x801ACDE0:
                        exitPath = 2;
                        // Counts +0x8C down by one per call. When the low 16 bits reach zero,
                        // +0x2E advances.
                        c.V0 = mem.ReadU16(c.S1 + 0x8C);
                        c.V0 = c.V0 - 0x1;
                        mem.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0U) break;
                        c.V0 = mem.ReadU16(c.S1 + 0x2E);
                        c.V0 = c.V0 + 0x1;
                        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                        break;
                    case 0x801ACDF8:
                        exitPath = 2;
                        // Calls AnimateEntity_st0 with A0 = 0x80180944 and A1 = S1. If it returns
                        // 0, SetStep_st0 is called with 4.
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x944;
                        c.A1 = c.S1;
                        c.RA = 0x801ACE08;
                        AnimateEntity_st0(c, m);
                        if (c.V0 != 0U) break;
                        c.A0 = 0x4;
                        c.RA = 0x801ACE18;
                        SetStep_st0(c, m);
                        break;
                    default:
                        // Any other handler address is called through the dispatcher. The method
                        // then returns at once, skipping both epilogues and leaving SP lowered by
                        // 0x40.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // This epilogue reads RA and S0 to S4 from offsets 0x10 to 0x24 and releases 0x28
            // bytes.
            if (exitPath == 2) {
                c.RA = mem.ReadU32(c.SP + 0x24);
                c.S4 = mem.ReadU32(c.SP + 0x20);
                c.S3 = mem.ReadU32(c.SP + 0x1C);
                c.S2 = mem.ReadU32(c.SP + 0x18);
                c.S1 = mem.ReadU32(c.SP + 0x14);
                c.S0 = mem.ReadU32(c.SP + 0x10);
                c.SP = c.SP + 0x28;
                return;
            }
            // Handlers that end with break and exitPath 0, as well as out-of-range steps, return
            // the current S3 as the next step.
            if (exitPath == 0) {
                c.V0 = c.S3;
            }
            // Restores RA and S0 to S4 from the offsets the prologue used and releases the
            // 0x40-byte frame.
            c.RA = mem.ReadU32(c.SP + 0x3C);
            c.S4 = mem.ReadU32(c.SP + 0x38);
            c.S3 = mem.ReadU32(c.SP + 0x34);
            c.S2 = mem.ReadU32(c.SP + 0x30);
            c.S1 = mem.ReadU32(c.SP + 0x2C);
            c.S0 = mem.ReadU32(c.SP + 0x28);
            c.SP = c.SP + 0x40;
        }
    }
}
