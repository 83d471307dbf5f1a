/*
 * Four routines that work on the record reached through the pointer stored at 0x80070000 - 0x3D94,
 * which each one reloads rather than keeping. func_801C8C50 compares offsets between halfwords at
 * +2 and drives a small state machine kept in that record's byte at +0xAA, passing targets to
 * TE5_StepTowards. func_801C8F9C clears that byte in each of ten 188-byte records, putting the
 * machine back at state 0. func_801C8DC8 makes two probes through a function pointer and packs
 * their results into bits, and func_801C8EA0 writes pairs of fixed values into nodes of a linked
 * list hung off the same record. All of them emulate MIPS calls on CpuContext, so results come
 * back in V0 and saved registers are spilled to and restored from the stack at SP.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te5 {

        /// <summary>
        /// Returns 1 in V0 only when the halfword at A2+0x80 is nonzero and the two offsets pass
        /// the test below; every other path returns 0. A3 is kept in S0 as an address passed to
        /// TE5_StepTowards, and each call passes an address in A0, a target in A1 and an amount in
        /// A2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8C50(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
            c.SP -= 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.V1 = (uint)mem.ReadU16(c.V0 + 0x14);
            // The base value is the record's signed halfword at +2, shifted by 2 in a direction
            // chosen by the record's halfword at +0x14.
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x2);
            if (c.V1 == 0u) {
                c.S0 = c.A3;
                c.A1 = c.A1 - 2;
            }
            else {
                c.S0 = c.A3;
                c.A1 = c.A1 + 2;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x2);
            // A0 becomes the base minus A0's +2 halfword, and A1 the base minus A2's +2 halfword;
            // when +0x14 is nonzero both are negated. Example: +0x14 zero and base 100 give 98, so
            // an A0 halfword of 80 and an A2 halfword of 110 give A0 = 18 and A1 = -12.
            c.A0 = c.A1 - c.V0;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
            c.V1 = (uint)(short)mem.ReadU16(c.A2 + 0x2);
            c.V0 = (uint)mem.ReadU16(c.V0 + 0x14);
            if (c.V0 == 0u) {
                c.A1 = c.A1 - c.V1;
            }
            else {
                c.A1 = c.A1 - c.V1;
                c.A1 = 0x00000000u - c.A1;
                c.A0 = 0x00000000u - c.A0;
            }
            // The do-while(false) runs once; each break is an early return with V0 already set.
            do {
                c.V0 = (uint)(short)mem.ReadU16(c.A2 + 0x80);
                if (c.V0 == 0u) {
                    c.V0 = (uint)((int)c.A1 < -8 ? 1 : 0);
                }
                else {
                    // With the halfword at A2+0x80 nonzero, A1 < -8 and A0 >= 9 together return 1,
                    // as the example's -12 and 18 do; any other combination falls into the state
                    // dispatch.
                    c.V0 = (uint)((int)c.A1 < -8 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = (uint)((int)c.A0 < 9 ? 1 : 0);
                    }
                    else {
                        c.V0 = (uint)((int)c.A0 < 9 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = 1;
                            break;
                        }
                        c.V0 = 1;
                    }
                }
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                // The state byte selects the work: state 1 makes one step call and state 0 makes
                // two, and in both the last call's result decides whether the state advances.
                // State 2 adjusts the S0 halfword and never advances, and any larger value returns
                // at once.
                c.V1 = (uint)mem.ReadU8(c.V0 + 0xAA);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    // State 1: the halfword at S0 is passed as the target, with amount 32, to the
                    // shared call below.
                    c.A0 = c.S0 + 2;
                    c.A1 = (uint)(short)mem.ReadU16(c.S0);
                    c.A2 = 32;
                }
                else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.A0 = c.S0 + 2;
                        }
                        else {
                            c.A0 = c.S0 + 2;
                            c.V0 = 0;
                            break;
                        }
                        // State 0: the first call gets S0+2 with target -640 and amount 32, then
                        // the shared call gets S0 with target -192 and amount 24; only the second
                        // result decides the advance.
                        c.A1 = 0xFFFFFD80u;
                        c.A2 = 32;
                        c.RA = 0x801C8D24u;
                        TE5_StepTowards(c, m);
                        c.A0 = c.S0;
                        c.A1 = 0xFFFFFF40u;
                        c.A2 = 24;
                    }
                    else {
                        c.V0 = 2;
                        if (c.V1 != c.V0) {
                            c.V0 = (uint)((int)c.A1 < -8 ? 1 : 0);
                            c.V0 = 0;
                            break;
                        }
                        // State 2 shifts the halfword at S0 by the value of A1: below -8 adds 20,
                        // exactly -8 leaves it, and -7 or more subtracts 20. S0+2 is then passed
                        // with that new value as target. Example: A1 = -12 adds 20, A1 = 0
                        // subtracts 20.
                        c.V0 = (uint)((int)c.A1 < -8 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = (uint)((int)c.A1 < -7 ? 1 : 0);
                        }
                        else {
                            c.V0 = (uint)((int)c.A1 < -7 ? 1 : 0);
                            c.V0 = (uint)mem.ReadU16(c.S0);
                            c.V0 = c.V0 + 20;
                            mem.WriteU16(c.S0, (ushort)c.V0);
                            c.V0 = (uint)((int)c.A1 < -7 ? 1 : 0);
                        }
                        if (c.V0 != 0u) {
                            c.A0 = c.S0 + 2;
                        }
                        else {
                            c.A0 = c.S0 + 2;
                            c.V0 = (uint)mem.ReadU16(c.S0);
                            c.V0 = c.V0 - 20;
                            mem.WriteU16(c.S0, (ushort)c.V0);
                        }
                        c.A1 = (uint)(short)mem.ReadU16(c.S0);
                        c.A2 = 32;
                        c.RA = 0x801C8DB0u;
                        TE5_StepTowards(c, m);
                        c.V0 = 0;
                        break;
                    }
                }
                c.RA = 0x801C8D48u;
                TE5_StepTowards(c, m);
                // A zero result leaves the state byte unchanged; otherwise it is incremented,
                // moving state 0 to 1 and 1 to 2.
                if (c.V0 == 0u) {
                    c.V0 = 0;
                    break;
                }
                c.V0 = 0;
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                c.V0 = (uint)mem.ReadU8(c.V1 + 0xAA);
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.V1 + 0xAA, (byte)c.V0);
                c.V0 = 0;
            } while (false);
            // Restore the saved S0 and RA and pop the 0x18-byte frame.
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP += 0x18;
        }

        /// <summary>
        /// Returns in V0 a two-bit mask from two calls through the function pointer at 0x80040000 -
        /// 0x3948. Each call gets two coordinates in A0 and A1, the stack buffer SP+16 in A2 and 0
        /// in A3, and bit 0 of the word left at SP+0x10 is read afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8DC8(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
            c.SP -= 0x50;
            mem.WriteU32(c.SP + 0x48, c.RA);
            mem.WriteU32(c.SP + 0x44, c.S3);
            mem.WriteU32(c.SP + 0x40, c.S2);
            mem.WriteU32(c.SP + 0x3C, c.S1);
            mem.WriteU32(c.SP + 0x38, c.S0);
            c.V0 = (uint)mem.ReadU16(c.V0 + 0x14);
            c.S3 = (uint)(short)mem.ReadU16(c.A0 + 0x2);
            // The first coordinate is A0's +2 halfword moved by 56, with the sign set by whether
            // A1 matches the record's +0x14 halfword. Example: a +2 value of 200 gives 144 when
            // they match and 256 when they differ.
            if (c.A1 != c.V0) {
                c.S3 = c.S3 + 56;
            }
            else {
                c.S3 = c.S3 - 56;
            }
            c.S1 = 0;
            c.V0 = (uint)(short)mem.ReadU16(c.A0 + 0x6);
            c.S0 = 0;
            // The second coordinate starts at A0's +6 halfword plus 4 and grows by 4 before the
            // second probe.
            c.S2 = c.V0 + 4;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3948u);
                c.A0 = c.S3;
                c.A1 = c.S2;
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.RA = 0x801C8E30u;
                Dispatcher.Call(c, m, c.V0);
                // The first probe sets result value 1 when its bit 0 is set; the second sets value
                // 2 when its bit 0 is clear. Example: both bits set give 1, both clear give 2.
                if (c.S0 != 0u) {
                    c.V0 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u) {
                        c.S1 = c.S1 | 2u;
                    }
                }
                else {
                    c.V0 = mem.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        c.S1 = c.S1 | 1u;
                    }
                }
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S2 = c.S2 + 4;
            }
            c.S2 = c.S2 + 4;
            c.V0 = c.S1;
            c.RA = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP += 0x50;
        }

        /// <summary>
        /// Walks a singly linked list whose head is the record's word at +0x7C, following the next
        /// pointer at offset 0, and writes halfwords at +0xE and +0x26 in 2×A0 nodes; A0 &lt;= 0
        /// writes nothing. The first A0 nodes get 514/162 when the record byte at +0xA8 is zero and
        /// 515/158 otherwise, and the next A0 nodes get the other pair. Example: A0 = 3 with +0xA8
        /// zero gives 514/162 in nodes 1–3 and 515/158 in nodes 4–6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8EA0(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x10;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
            c.A1 = mem.ReadU32(c.V0 + 0x7C);
            if ((int)c.A0 <= 0) {
                c.A2 = 0;
            }
            else {
                c.A2 = 0;
                c.A3 = c.V0;
                c.T3 = 514;
                c.T2 = 162;
                c.T1 = 515;
                c.T0 = 158;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)mem.ReadU8(c.A3 + 0xA8);
                    if (c.V0 == 0u) {
                        mem.WriteU16(c.A1 + 0xE, (ushort)c.T3);
                        mem.WriteU16(c.A1 + 0x26, (ushort)c.T2);
                    }
                    else {
                        mem.WriteU16(c.A1 + 0xE, (ushort)c.T1);
                        mem.WriteU16(c.A1 + 0x26, (ushort)c.T0);
                    }
                    // When bit 15 of the record's +0x16 halfword is set, its low 12 bits replace
                    // the +0xE value just written, in both passes.
                    c.V1 = (uint)mem.ReadU16(c.A3 + 0x16);
                    c.V0 = c.V1 & 32768u;
                    if (c.V0 == 0u) {
                        c.A2 = c.A2 + 1u;
                    }
                    else {
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.V1 & 4095u;
                        mem.WriteU16(c.A1 + 0xE, (ushort)c.V0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    c.V0 = (uint)((int)c.A2 < (int)c.A0 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            // A1 is not reset, so this pass continues from the node after the last one the first
            // pass touched.
            if ((int)c.A0 <= 0) {
                c.A2 = 0;
            }
            else {
                c.A2 = 0;
                c.A3 = 0x80070000u;
                c.A3 = mem.ReadU32(c.A3 - 0x3D94u);
                c.T3 = 515;
                c.T2 = 158;
                c.T1 = 514;
                c.T0 = 162;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)mem.ReadU8(c.A3 + 0xA8);
                    if (c.V0 == 0u) {
                        mem.WriteU16(c.A1 + 0xE, (ushort)c.T3);
                        mem.WriteU16(c.A1 + 0x26, (ushort)c.T2);
                    }
                    else {
                        mem.WriteU16(c.A1 + 0xE, (ushort)c.T1);
                        mem.WriteU16(c.A1 + 0x26, (ushort)c.T0);
                    }
                    c.V1 = (uint)mem.ReadU16(c.A3 + 0x16);
                    c.V0 = c.V1 & 32768u;
                    if (c.V0 == 0u) {
                        c.A2 = c.A2 + 1u;
                    }
                    else {
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.V1 & 4095u;
                        mem.WriteU16(c.A1 + 0xE, (ushort)c.V0);
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    c.V0 = (uint)((int)c.A2 < (int)c.A0 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            c.SP += 0x10;
        }

        /// <summary>
        /// Resets ten consecutive 188-byte records starting at the shared pointer: each gets A0 at
        /// +0x2C, 0 at +0x2E and 0 in the byte at +0xAA, the byte func_801C8C50 dispatches on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8F9C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
            c.A1 = 0;
            // V1 points at the +0xAA byte, so -126 and -124 reach +0x2C and +0x2E, and adding 188
            // moves to the same field of the next record.
            c.V1 = c.V0 + 170;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.A1 + 1u;
                mem.WriteU16(c.V1 - 126, (ushort)c.A0);
                mem.WriteU16(c.V1 - 124, (ushort)0);
                mem.WriteU8(c.V1, (byte)0);
                c.V0 = (uint)((int)c.A1 < 10 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.V1 + 188;
            }
            c.V1 = c.V1 + 188;
        }
    }
}
