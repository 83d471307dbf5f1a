/*
 * Runs a per-frame routine for the entity record in A0 that shows a value of up to four decimal
 * digits as a chain of 52-byte list nodes, animates them, and then destroys the entity. Halfword
 * 0x2C holds the phase. In phase 0 the value at 0x30 is split into digits at 0x80..0x83, nodes are
 * requested through a function pointer, and each node gets byte pairs and offsets. In phase 1 the
 * routine counts halfword 0x84 down from 64, rebuilds each node's four corners from the entity
 * position every frame, and destroys the entity when the count reaches zero. Bits 0x4000 and
 * 0x8000 of the value select a prefix node and the animation style. func_8018E758 and
 * func_8018E810_mar repeat the node loop as separate entry points that take their state in
 * registers and finish by unwinding EntityDamageDisplay_mar's 32-byte frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Diagnostics.CodeAnalysis;

namespace Recompiled {
[SuppressMessage("ReSharper", "InconsistentNaming")]
[SuppressMessage("ReSharper", "RedundantAssignment")]
public static partial class SoTN_mar {
    /// <summary>
    /// Expects A0 to hold the entity's address. S0 keeps that address for the whole routine, S1
    /// holds the value being shown, and S2 holds the address of the significant-digit count at
    /// 0x7E.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_mar(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP = unchecked(c.SP - 32u); // Calculated stack-balance - update manually if incorrect!
        // Saves S0, RA, S2 and S1 at SP+16..28. Every exit reloads them from these same offsets,
        // including the exit in func_8018E810_mar.
        a.WriteU32(0x0010u + c.SP, c.S0);
        c.S0 = c.A0;
        a.WriteU32(0x001Cu + c.SP, c.RA);
        a.WriteU32(0x0018u + c.SP, c.S2);
        a.WriteU32(0x0014u + c.SP, c.S1);
        // While the halfword at 0x88 is nonzero, every frame copies the word at 0x800733D8 into
        // word 0 and the word at 0x800733DC minus 0x00100000 into word 4, before any phase logic
        // runs.
        c.V0 = a.ReadU16(0x0088u + c.S0);
        if (c.V0 == 0u) {
            /* delay slot */ c.V1 = 4293918720u; // lui   $v1, 0xfff0
        } else {
            c.V1 = 4293918720u; // lui   $v1, 0xfff0
            c.V0 = 2147942400u; // lui   $v0, 0x8007
            c.V0 = a.ReadU32(0x33D8u + c.V0); // lw    $v0, 0x33D8($v0)
            a.WriteU32(0u + c.S0, c.V0); // sw    $v0, 0x0($s0)
            c.V0 = 2147942400u; // lui   $v0, 0x8007
            c.V0 = a.ReadU32(0x33DCu + c.V0); // lw    $v0, 0x33DC($v0)
            // Adding 0xFFF00000 wraps round to subtracting 0x00100000, so 0x00500000 becomes
            // 0x00400000.
            c.V0 = c.V0 + c.V1;
            a.WriteU32(0x0004u + c.S0, c.V0); // sw    $v0, 0x4($s0)
        }
        // Phase 0 runs setup and phase 1 jumps to the countdown. Any other phase value returns
        // straight away.
        c.V1 = a.ReadU16(0x002Cu + c.S0);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = 65535u;
                goto label_8_7_cc;
            }
            c.V0 = 65535u;
            goto label_8_13_2f4;
        }
        // Halfword 0x2E counts setup attempts. When it reaches 9 the entity is destroyed, so a
        // request that keeps returning zero is eventually given up.
        c.V1 = a.ReadU16(0x002Eu + c.S0);
        c.V0 = 9u;
        if (c.V1 == c.V0) {
            goto label_8_8_10c;
        }
        c.S1 = a.ReadU16(0x0030u + c.S0);
        // Only the first attempt, with 0x2E at zero, initializes the entity and splits the value
        // into digits. Later attempts go straight to the node request.
        if (c.V1 != 0u) {
            /* delay slot */ c.S2 = 126u + c.S0;
        } else {
            c.S2 = 126u + c.S0;
            c.A0 = 2149056512u; // lui   $a0, 0x8018
            /* delay slot */ c.A0 = 1008u + c.A0;
            // RA is loaded with the guest return address before each call, so a callee that saves
            // or inspects RA sees the expected value.
            c.RA = 2149115220u;
            InitializeEntity_mar(c, m);
            /* delay slot */ c.V1 = 65535u & c.S1;
            // When both top bits are set (0xC000), no digits are computed and halfword 0x2C is
            // cleared. Only one node is then added to the count at 0x7C.
            c.V0 = 49152u;
            if (c.V1 == c.V0) {
                a.WriteU16(44u + c.S0, (ushort) 0u);
            } else {
                a.WriteU16(44u + c.S0, (ushort) 0u);
                // Multiplying the 14-bit value by 0x10624DD3 and shifting the high word right by 6
                // divides it by 1000. For example, 1234 gives 1.
                c.V0 = 274857984u; // lui   $v0, 0x1062
                c.V0 = 19923u | c.V0; // ori   $v0, $v0, 0x4dd3
                c.A2 = 16383u & c.S1;
                unchecked {
                    ulong a0_mul_v = (ulong)(uint)c.A2 * (ulong)(uint)c.V0;
                    c.LO = (uint)(a0_mul_v);
                    c.HI = (uint)(a0_mul_v >> 32);
                }
                c.V0 = c.HI;
                c.A0 = c.V0 >> 6;
                c.A1 = 65535u & c.A0;
                // A nonzero thousands digit counts as significant, so it increments both the node
                // count 0x7C and the digit count 0x7E.
                if (c.A1 == 0u) {
                    /* delay slot */ c.V0 = c.A1 << 5;
                } else {
                    c.V0 = c.A1 << 5;
                    c.V0 = a.ReadU16(124u + c.S0);
                    c.V1 = a.ReadU16(126u + c.S0);
                    c.V0 = 1u + c.V0;
                    c.V1 = 1u + c.V1;
                    a.WriteU16(124u + c.S0, (ushort)c.V0);
                    a.WriteU16(126u + c.S0, (ushort)c.V1);
                    c.V0 = c.A1 << 5;
                }
                // These shifts and adds build 1000 times the thousands digit a (31a, 124a, 125a,
                // then 1000a). T0 keeps the remainder, so 1234 leaves 234.
                c.V0 = c.V0 - c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 3;
                c.T0 = c.A2 - c.V0;
                // Multiplying by 0x51EB851F and shifting the high word right by 5 divides by 100,
                // so 234 gives hundreds digit 2.
                c.V1 = 1374355456u; // lui   $v1, 0x51eb
                c.V1 = 34079u | c.V1; // ori   $v1, $v1, 0x851f
                c.V0 = 65535u & c.T0;
                unchecked {
                    ulong v_mul_v1 = (ulong)(uint)c.V0 * (ulong)(uint)c.V1;
                    c.LO = (uint)(v_mul_v1);
                    c.HI = (uint)(v_mul_v1 >> 32);
                }
                // The digits occupy bytes 0x80..0x83, from most to least significant.
                a.WriteU8(128u + c.S0, (byte) c.A0);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 5;
                c.V0 = 65535u & c.A0;
                // A zero digit counts only when an earlier digit has already counted. Leading
                // zeros are therefore dropped while inner zeros are kept; in 1034 the 0 counts.
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(126u + c.S0);
                    if (c.V0 == 0u) {
                        /* delay slot */ c.V1 = 65535u & c.A0;
                        goto label_F0_7bc;
                    }
                }
                c.V0 = a.ReadU16(124u + c.S0);
                c.V1 = a.ReadU16(126u + c.S0);
                c.V0 = 1u + c.V0;
                c.V1 = 1u + c.V1;
                a.WriteU16(124u + c.S0, (ushort)c.V0);
                a.WriteU16(126u + c.S0, (ushort)c.V1);
                /* delay slot */ c.V1 = 65535u & c.A0;
            label_F0_7bc:
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.T0 = c.T0 - c.V0;
                // Multiplying by 0xCCCCCCCD and shifting the high word right by 3 divides by 10,
                // so 34 gives tens digit 3.
                c.V1 = 3435921408u; // lui   $v1, 0xcccc
                c.V1 = 52429u | c.V1; // ori   $v1, $v1, 0xcccd
                c.V0 = 65535u & c.T0;
                unchecked {
                    ulong v_mul_v1 = (ulong)(uint)c.V0 * (ulong)(uint)c.V1;
                    c.LO = (uint)(v_mul_v1);
                    c.HI = (uint)(v_mul_v1 >> 32);
                }
                a.WriteU8(129u + c.S0, (byte) c.A0);
                c.V0 = c.HI;
                c.A0 = c.V0 >> 3;
                c.V0 = 65535u & c.A0;
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(c.S2);
                    if (c.V0 == 0u) {
                        goto label_10c_900;
                    }
                }
                c.V0 = a.ReadU16(124u + c.S0);
                c.V0 = 1u + c.V0;
                a.WriteU16(124u + c.S0, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2);
                c.V0 = 1u + c.V0;
                a.WriteU16(c.S2, (ushort)c.V0);
            label_10c_900:
                c.V0 = a.ReadU16(124u + c.S0);
                c.V1 = 65535u & c.A0;
                a.WriteU8(130u + c.S0, (byte) c.A0);
                c.V0 = 1u + c.V0;
                a.WriteU16(124u + c.S0, (ushort)c.V0);
                // Subtracts 10 times the tens digit (3 becomes 12, 15, then 30), so 34 leaves ones
                // digit 4 for byte 0x83.
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.T0 = c.T0 - c.V0;
                c.V1 = a.ReadU16(c.S2);
                // With bit 0x4000 set, one more node is added to 0x7C beyond the digits; the loop
                // below fills it as a prefix node.
                c.V0 = 16384u & c.S1;
                c.V1 = 1u + c.V1;
                a.WriteU16(c.S2, (ushort)c.V1);
                if (c.V0 == 0u) {
                    a.WriteU8(131u + c.S0, (byte) c.T0);
                    goto label_B9_2cc;
                }
                a.WriteU8(131u + c.S0, (byte) c.T0);
            }
            // This line is reached in three cases: the 0xC000 case, bit 0x4000 being set, and
            // every retry. Each time it adds one to the node count.
            c.V0 = a.ReadU16(124u + c.S0);
            c.V0 = 1u + c.V0;
            a.WriteU16(124u + c.S0, (ushort)c.V0);
        }
    label_B9_2cc:
        c.V0 = 2147745792u; // lui   $v0, 0x8004
        c.V0 = a.ReadU32(unchecked(c.V0 - 14408u)); // lw    $v0, -0x3848($v0)
        c.A1 = a.ReadU16(124u + c.S0);
        c.A0 = 4u;
        c.RA = 2149115612u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)(((int)c.V0) >> 16);
        if (c.A0 == 0u) {
            /* delay slot */ c.V0 = c.A0 << 1;
        } else {
            // The node address is 0x80086FEC plus the index times 52. The shifts give 2i, 3i, 12i,
            // 13i, then 52i, so index 2 lands at 0x80087054.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // lui   $v1, 0x8008
            c.V1 = 28652u + c.V1;
            c.A3 = c.V0 + c.V1;
            c.T2 = 0;
            c.V0 = a.ReadU32(52u + c.S0);
            c.V1 = 8388608u;
            // The index is stored at 0x64 so that phase 1 can find the same chain again. Bit
            // 0x800000 is also set in word 0x34.
            a.WriteU32(100u + c.S0, c.A0);
            /* delay slot */ c.A0 = 4u;
            c.V0 = c.V0 | c.V1;
            a.WriteU32(52u + c.S0, c.V0);
            // A0 starts at 4 minus the significant-digit count, which is the index of the first
            // digit to draw. T0 starts at minus twice that count. A 3-digit value therefore starts
            // at digit byte 0x81 with offset -6.
            c.V1 = a.ReadU16(c.S2);
            c.V0 = a.ReadU16(c.S2);
            c.A0 = c.A0 - c.V1;
            c.V0 = c.V0 << 1;
            if (c.A3 == 0u) {
                /* delay slot */ c.T0 = 0u - c.V0;
            } else {
                c.T0 = 0u - c.V0;
                // In this loop, T5 holds the top two value bits and T4 is -16 as a halfword. V0,
                // the low half of the node counter T2, is zero only for the first node.
                c.T5 = 49152u & c.S1;
                c.T1 = 74u;
                c.A2 = 82u;
                c.T3 = 5u;
                c.T4 = 4294967280u;
                c.V1 = 16384u & c.S1;
                /* delay slot */ c.V0 = 65535u & c.T2;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.V0 != 0u) {
                        c.V0 = 49152u;
                    } else {
                        c.V0 = 49152u;
                        // The first node becomes a prefix only when bit 0x4000 is set or both top
                        // bits are set. The 0xC000 form and the 0x4000 form write different byte
                        // pairs and sizes.
                        if (c.T5 != c.V0) {
                            c.T2 = 1u + c.T2;
                        } else {
                            c.T2 = 1u + c.T2;
                            c.V0 = 67u;
                            a.WriteU8(36u + c.A3, (byte) c.V0);
                            a.WriteU8(12u + c.A3, (byte) c.V0);
                            c.V0 = 89u;
                            a.WriteU8(48u + c.A3, (byte) c.V0);
                            a.WriteU8(24u + c.A3, (byte) c.V0);
                            c.V0 = 11u;
                            a.WriteU8(25u + c.A3, (byte) c.T1);
                            a.WriteU8(13u + c.A3, (byte) c.T1);
                            a.WriteU8(49u + c.A3, (byte) c.A2);
                            a.WriteU8(37u + c.A3, (byte) c.A2);
                            a.WriteU16(28u + c.A3, (ushort)c.V0);
                            a.WriteU16(30u + c.A3, (ushort)c.T3);
                            a.WriteU16(16u + c.A3, (ushort) 0u);
                            a.WriteU16(18u + c.A3, (ushort)c.T4);
                            goto label_FC_440;
                        }
                        if (c.V1 == 0u) {
                            /* delay slot */ c.V0 = 32u;
                            // With neither flag set, T2 has been incremented but A3 is not
                            // advanced. The jump to the loop test then processes the same first
                            // node again, this time as the first digit.
                            goto label_11c_6f0;
                        }
                        c.V0 = 32u;
                        a.WriteU8(36u + c.A3, (byte) c.V0);
                        a.WriteU8(12u + c.A3, (byte) c.V0);
                        c.V0 = 66u;
                        a.WriteU8(48u + c.A3, (byte) c.V0);
                        a.WriteU8(24u + c.A3, (byte) c.V0);
                        c.V0 = 17u;
                        a.WriteU16(28u + c.A3, (ushort)c.V0);
                        c.V0 = 4294967272u;
                        a.WriteU8(25u + c.A3, (byte) c.T1);
                        a.WriteU8(13u + c.A3, (byte) c.T1);
                        a.WriteU8(49u + c.A3, (byte) c.A2);
                        a.WriteU8(37u + c.A3, (byte) c.A2);
                        a.WriteU16(30u + c.A3, (ushort)c.T3);
                        a.WriteU16(16u + c.A3, (ushort) 0u);
                        a.WriteU16(18u + c.A3, (ushort)c.V0);
                        goto label_FC_440;
                    }
                    // Digit nodes get x offset T0 and y offset -16. With bit 0x4000 set, the sizes
                    // at offsets 28 and 30 are 3 and 5; otherwise they are 23 and 0.
                    a.WriteU16(16u + c.A3, (ushort)c.T0);
                    if (c.V1 == 0u) {
                        a.WriteU16(18u + c.A3, (ushort)c.T4);
                    } else {
                        a.WriteU16(18u + c.A3, (ushort)c.T4);
                        c.V0 = 3u;
                        a.WriteU16(28u + c.A3, (ushort)c.V0);
                        a.WriteU16(30u + c.A3, (ushort)c.T3);
                        goto label_F4_328;
                    }
                    c.V0 = 23u;
                    a.WriteU16(28u + c.A3, (ushort)c.V0);
                    a.WriteU16(30u + c.A3, (ushort) 0u);
                label_F4_328:
                    c.V0 = 65535u & c.A0;
                    c.V0 = c.S0 + c.V0;
                    c.V0 = a.ReadU8(128u + c.V0);
                    if (c.V0 == 0u) {
                        c.V0 = c.V0 << 3;
                    } else {
                        c.V0 = c.V0 << 3;
                        c.A1 = 24u + c.V0;
                        c.V0 = 30u + c.V0;
                        a.WriteU8(36u + c.A3, (byte) c.A1);
                        a.WriteU8(12u + c.A3, (byte) c.A1);
                        goto label_108_6d8;
                    }
                    c.V0 = 104u;
                    a.WriteU8(36u + c.A3, (byte) c.V0);
                    a.WriteU8(12u + c.A3, (byte) c.V0);
                    c.V0 = 110u;
                label_108_6d8:
                    a.WriteU8(48u + c.A3, (byte) c.V0);
                    a.WriteU8(24u + c.A3, (byte) c.V0);
                    // T0 and A0 advance so that the next node takes the next digit, 4 units
                    // further along.
                    c.T0 = 4u + c.T0;
                    c.A0 = 1u + c.A0;
                    c.V0 = 64u;
                    a.WriteU8(25u + c.A3, (byte) c.V0);
                    a.WriteU8(13u + c.A3, (byte) c.V0);
                    c.V0 = 73u;
                    a.WriteU8(49u + c.A3, (byte) c.V0);
                    a.WriteU8(37u + c.A3, (byte) c.V0);
                label_FC_440:
                    c.V0 = 26u;
                    a.WriteU16(26u + c.A3, (ushort)c.V0);
                    c.V0 = 504u;
                    a.WriteU16(38u + c.A3, (ushort)c.V0);
                    c.V0 = 8u;
                    a.WriteU16(50u + c.A3, (ushort)c.V0);
                    c.A3 = a.ReadU32(0u + c.A3);
                label_11c_6f0:
                    if (c.A3 == 0u) {
                        break;
                    }
                    c.V0 = 65535u & c.T2;
                }
                /* delay slot */ c.V0 = 65535u & c.T2;
            }
            // Setup has succeeded: the phase moves to 1, the countdown at 0x84 starts at 64, and
            // 0x2E is zeroed, then incremented to 1 just below.
            c.V0 = a.ReadU16(44u + c.S0);
            c.V1 = 64u;
            a.WriteU16(46u + c.S0, (ushort) 0u);
            a.WriteU16(132u + c.S0, (ushort)c.V1);
            c.V0 = 1u + c.V0;
            a.WriteU16(44u + c.S0, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(46u + c.S0);
        c.V0 = 1u + c.V0;
        a.WriteU16(46u + c.S0, (ushort)c.V0);
        goto label_8_13_2f4;
    label_8_7_cc:
        c.V1 = a.ReadU16(132u + c.S0);
        c.A0 = c.V1 + c.V0;
        c.V0 = c.A0;
        a.WriteU16(132u + c.S0, (ushort)c.V0);
        c.V0 = 65535u & c.V0;
        if (c.V0 != 0u) {
            goto label_8_9_124;
        }
    label_8_8_10c:
        c.A0 = 0u + c.S0;
        /* delay slot */ c.RA = 2149116152u;
        // Both the end of the countdown and the ninth setup attempt reach this call, with the
        // entity address in A0.
        DestroyEntity_mar(c, m);
        goto label_8_13_2f4;
    label_8_9_124:
        c.V1 = a.ReadU32(100u + c.S0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u; // lui   $v1, 0x8008
        c.V1 = 28652u + c.V1;
        c.A3 = c.V0 + c.V1;
        // Bits 14 and 15 of the value become 2 and 4. They are combined with the count's low bit
        // to index a halfword table at 0x80180B40. The resulting T0 alternates every frame and
        // goes to offset 14 of each node.
        c.V1 = a.ReadU16(48u + c.S0);
        c.V0 = 1u & c.A0;
        c.V1 = c.V1 >> 13;
        c.V1 = 6u & c.V1;
        c.V0 = c.V1 | c.V0;
        c.V0 = c.V0 << 1;
        c.At = 2149056512u; // lui   $at, 0x8018
        c.At = c.At + c.V0;
        c.T0 = a.ReadU16(c.At + 2880u);
        // Without bit 0x4000 (V1 is 0 or 4), the rising loop further down runs. With it (V1 is 2
        // or 6), the pulsing loop here runs.
        if (c.V1 == 0u) {
            /* delay slot */ c.V0 = 4u;
        } else {
            c.V0 = 4u;
            if (c.V1 != c.V0) {
                if (c.A3 != 0u) {
                    c.T1 = 65535u;
                    do {
                        Interrupts.Poll(c, m);
                        // Sizes 28 and 30 grow by one while the count is 60 or more, hold from 56
                        // to 59, and shrink by one below 56, using 0xFFFF as -1.
                        c.V1 = a.ReadU16(132u + c.S0);
                        c.V0 = c.V1 < 60u ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V0 = c.V1 < 56u ? 1u : 0u;
                        } else {
                            c.V0 = c.V1 < 56u ? 1u : 0u;
                            c.V0 = a.ReadU16(28u + c.A3);
                            c.V1 = a.ReadU16(30u + c.A3);
                            c.V0 = 1u + c.V0;
                            c.V1 = 1u + c.V1;
                            goto label_4_624;
                        }
                        if (c.V0 != 0u) {
                            goto label_4_65c;
                        }
                        c.V0 = a.ReadU16(28u + c.A3);
                        c.V1 = a.ReadU16(30u + c.A3);
                        c.V0 = c.V0 + c.T1;
                        c.V1 = c.V1 + c.T1;
                    label_4_624:
                        a.WriteU16(28u + c.A3, (ushort)c.V0);
                        a.WriteU16(30u + c.A3, (ushort)c.V1);
                    label_4_65c:
                        c.V1 = a.ReadU16(2u + c.S0);
                        c.A2 = a.ReadU16(6u + c.S0);
                        c.V0 = a.ReadU16(16u + c.A3);
                        c.A1 = a.ReadU16(28u + c.A3);
                        c.A0 = a.ReadU16(28u + c.A3);
                        c.V1 = c.V1 + c.V0;
                        c.A1 = c.V1 - c.A1;
                        c.A0 = c.A0 + c.V1;
                        c.V0 = a.ReadU16(18u + c.A3);
                        c.V1 = a.ReadU16(30u + c.A3);
                        a.WriteU16(14u + c.A3, (ushort)c.T0);
                        a.WriteU16(32u + c.A3, (ushort)c.A1);
                        a.WriteU16(8u + c.A3, (ushort)c.A1);
                        a.WriteU16(44u + c.A3, (ushort)c.A0);
                        a.WriteU16(20u + c.A3, (ushort)c.A0);
                        c.A2 = c.A2 + c.V0;
                        c.V0 = a.ReadU16(30u + c.A3);
                        c.V1 = c.V1 + c.A2;
                        a.WriteU16(46u + c.A3, (ushort)c.V1);
                        a.WriteU16(34u + c.A3, (ushort)c.V1);
                        c.V0 = c.A2 - c.V0;
                        a.WriteU16(22u + c.A3, (ushort)c.V0);
                        a.WriteU16(10u + c.A3, (ushort)c.V0);
                        // Offset 50 becomes 2 for countdown values below 6, and 19 before that.
                        c.V0 = a.ReadU16(132u + c.S0);
                        c.V0 = c.V0 < 6u ? 1u : 0u;
                        if (c.V0 != 0u) {
                            /* delay slot */ c.V0 = 19u;
                        } else {
                            c.V0 = 19u;
                            /* delay slot */ c.V0 = 2u;
                        }
                        a.WriteU16(50u + c.A3, (ushort)c.V0);
                        c.A3 = a.ReadU32(0u + c.A3);
                    } while (c.A3 != 0u);
                }
                // After the pulsing loop, word 4 moves down only when 0x88 is zero. When 0x88 is
                // nonzero, word 4 was already reset from the global word at the top.
                c.V0 = a.ReadU16(136u + c.S0);
                if (c.V0 != 0u) {
                    goto label_8_13_2f4;
                }
                goto label_8_14_7d8;
            }
        }
        if (c.A3 != 0u) {
            do {
                Interrupts.Poll(c, m);
                // In this loop, half-width 28 shrinks by one down to a floor of 3, and height 30
                // grows by one up to 10, each frame.
                c.V0 = a.ReadU16(28u + c.A3);
                c.V0 = c.V0 < 4u ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(28u + c.A3);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(28u + c.A3, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(30u + c.A3);
                c.V0 = c.V0 < 10u ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(30u + c.A3);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(30u + c.A3, (ushort)c.V0);
                }
                // With Y as the entity y plus the node's offset 18, the bottom edge stays at Y+5
                // and the top edge is at Y+5-h. For example, Y=100 and h=4 give a top of 101 and a
                // bottom of 105. Top corners sit at x±w and bottom corners at x±3.
                c.A1 = a.ReadU16(2u + c.S0);
                c.A0 = a.ReadU16(6u + c.S0);
                c.V1 = a.ReadU16(18u + c.A3);
                c.V0 = a.ReadU16(30u + c.A3);
                c.A2 = a.ReadU16(30u + c.A3);
                a.WriteU16(14u + c.A3, (ushort)c.T0);
                c.A0 = c.A0 + c.V1;
                c.V0 = c.V0 - 5u;
                c.A0 = c.A0 - c.V0;
                c.A2 = c.A2 + c.A0;
                c.V0 = a.ReadU16(16u + c.A3);
                c.V1 = a.ReadU16(28u + c.A3);
                a.WriteU16(22u + c.A3, (ushort)c.A0);
                a.WriteU16(10u + c.A3, (ushort)c.A0);
                a.WriteU16(46u + c.A3, (ushort)c.A2);
                a.WriteU16(34u + c.A3, (ushort)c.A2);
                c.A1 = c.A1 + c.V0;
                c.V0 = a.ReadU16(28u + c.A3);
                c.V1 = c.A1 + c.V1;
                a.WriteU16(20u + c.A3, (ushort)c.V1);
                c.V0 = c.A1 - c.V0;
                a.WriteU16(8u + c.A3, (ushort)c.V0);
                c.V0 = c.A1 - 3u;
                c.A1 = 3u + c.A1;
                a.WriteU16(32u + c.A3, (ushort)c.V0);
                a.WriteU16(44u + c.A3, (ushort)c.A1);
                c.V0 = a.ReadU16(132u + c.S0);
                c.V0 = c.V0 < 6u ? 1u : 0u;
                if (c.V0 != 0u) {
                    /* delay slot */ c.V0 = 19u;
                } else {
                    c.V0 = 19u;
                    /* delay slot */ c.V0 = 2u;
                }
                a.WriteU16(50u + c.A3, (ushort)c.V0);
                c.A3 = a.ReadU32(0u + c.A3);
            } while (c.A3 != 0u);
        }
    label_8_14_7d8:
        c.V0 = a.ReadU32(4u + c.S0);
        c.V1 = 4294934528u;
        c.V0 = c.V0 + c.V1;
        a.WriteU32(4u + c.S0, c.V0);
    label_8_13_2f4:
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = unchecked(c.SP + 32u);
        return;
    }

    /// <summary>
    /// Runs one pass of the setup node loop for the node at A3. It expects T0..T5, A0, A2 and V1 to
    /// be loaded as in EntityDamageDisplay_mar's loop, and V0 to hold T2 &amp; 0xFFFF. Every
    /// outcome hands off to another routine instead of looping back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8018E758(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        if (c.V0 != 0u) {
            c.V0 = 49152u;
        } else {
            c.V0 = 49152u;
            // Makes the same prefix choice as the in-line loop. With neither flag set,
            // func_8018E898 takes over without A3 being advanced.
            if (c.T5 != c.V0) {
                c.T2 = 1u + c.T2;
            } else {
                c.T2 = 1u + c.T2;
                c.V0 = 67u;
                a.WriteU8(36u + c.A3, (byte) c.V0);
                a.WriteU8(12u + c.A3, (byte) c.V0);
                c.V0 = 89u;
                a.WriteU8(48u + c.A3, (byte) c.V0);
                a.WriteU8(24u + c.A3, (byte) c.V0);
                c.V0 = 11u;
                a.WriteU8(25u + c.A3, (byte) c.T1);
                a.WriteU8(13u + c.A3, (byte) c.T1);
                a.WriteU8(49u + c.A3, (byte) c.A2);
                a.WriteU8(37u + c.A3, (byte) c.A2);
                a.WriteU16(28u + c.A3, (ushort)c.V0);
                a.WriteU16(30u + c.A3, (ushort)c.T3);
                a.WriteU16(16u + c.A3, (ushort) 0u);
                a.WriteU16(18u + c.A3, (ushort)c.T4);
                func_8018E87C(c, m);
                return;
            }
            if (c.V1 == 0u) {
                /* delay slot */ c.V0 = 32u;
                func_8018E898(c, m);
                return;
            }
            c.V0 = 32u;
            a.WriteU8(36u + c.A3, (byte) c.V0);
            a.WriteU8(12u + c.A3, (byte) c.V0);
            c.V0 = 66u;
            a.WriteU8(48u + c.A3, (byte) c.V0);
            a.WriteU8(24u + c.A3, (byte) c.V0);
            c.V0 = 17u;
            a.WriteU16(28u + c.A3, (ushort)c.V0);
            c.V0 = 4294967272u;
            a.WriteU8(25u + c.A3, (byte) c.T1);
            a.WriteU8(13u + c.A3, (byte) c.T1);
            a.WriteU8(49u + c.A3, (byte) c.A2);
            a.WriteU8(37u + c.A3, (byte) c.A2);
            a.WriteU16(30u + c.A3, (ushort)c.T3);
            a.WriteU16(16u + c.A3, (ushort) 0u);
            a.WriteU16(18u + c.A3, (ushort)c.V0);
            func_8018E87C(c, m);
            return;
        }
        a.WriteU16(16u + c.A3, (ushort)c.T0);
        if (c.V1 == 0u) {
            a.WriteU16(18u + c.A3, (ushort)c.T4);
        } else {
            a.WriteU16(18u + c.A3, (ushort)c.T4);
            c.V0 = 3u;
            a.WriteU16(28u + c.A3, (ushort)c.V0);
            a.WriteU16(30u + c.A3, (ushort)c.T3);
            func_8018E818(c, m);
            return;
        }
        // V0 = 23 is the digit-node size. The dispatcher continues at 0x8018E810, the address
        // named in func_8018E810_mar, whose first store writes V0 to offset 28.
        c.V0 = 23u;
        /* delay slot */ Dispatcher.Call(c, m, 2149115920u);
    }

    /// <summary>
    /// Finishes a digit node from the offset-28 store onward and advances A3. It then either calls
    /// func_8018E758 for the next node or completes setup. It must run inside
    /// EntityDamageDisplay_mar's frame, because it restores S0..S2 and RA from SP+16..28 and pops
    /// 32 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8018E810_mar(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        a.WriteU16(28u + c.A3, (ushort)c.V0);
        a.WriteU16(30u + c.A3, (ushort) 0u);
        c.V0 = 65535u & c.A0;
        c.V0 = c.S0 + c.V0;
        c.V0 = a.ReadU8(128u + c.V0);
        if (c.V0 == 0u) {
            /* delay slot */ c.V0 = c.V0 << 3;
            goto label_100_738;
        }
        c.V0 = c.V0 << 3;
        c.A1 = 24u + c.V0;
        c.V0 = 30u + c.V0;
        a.WriteU8(36u + c.A3, (byte) c.A1);
        a.WriteU8(12u + c.A3, (byte) c.A1);
        goto label_108_6d8;
    label_100_738:
        c.V0 = 104u;
        a.WriteU8(36u + c.A3, (byte) c.V0);
        a.WriteU8(12u + c.A3, (byte) c.V0);
        c.V0 = 110u;
    label_108_6d8:
        a.WriteU8(48u + c.A3, (byte) c.V0);
        a.WriteU8(24u + c.A3, (byte) c.V0);
        c.T0 = 4u + c.T0;
        c.A0 = 1u + c.A0;
        c.V0 = 64u;
        a.WriteU8(25u + c.A3, (byte) c.V0);
        a.WriteU8(13u + c.A3, (byte) c.V0);
        c.V0 = 73u;
        a.WriteU8(49u + c.A3, (byte) c.V0);
        a.WriteU8(37u + c.A3, (byte) c.V0);
        c.V0 = 26u;
        a.WriteU16(26u + c.A3, (ushort)c.V0);
        c.V0 = 504u;
        a.WriteU16(38u + c.A3, (ushort)c.V0);
        c.V0 = 8u;
        a.WriteU16(50u + c.A3, (ushort)c.V0);
        c.A3 = a.ReadU32(0u + c.A3);
        // Each remaining node adds one nested host call, so the length of the chain sets the call
        // depth.
        if (c.A3 != 0u) {
            c.V0 = 65535u & c.T2;
            /* delay slot */ func_8018E758(c, m);
            return;
        }
        /* delay slot */ c.V0 = 65535u & c.T2;
        // Completes setup the same way as the in-line path: the phase becomes 1, the countdown
        // starts at 64, and 0x2E ends at 1.
        c.V0 = a.ReadU16(44u + c.S0);
        c.V1 = 64u;
        a.WriteU16(46u + c.S0, (ushort) 0u);
        a.WriteU16(132u + c.S0, (ushort)c.V1);
        c.V0 = 1u + c.V0;
        a.WriteU16(44u + c.S0, (ushort)c.V0);
        c.V0 = a.ReadU16(46u + c.S0);
        c.V0 = 1u + c.V0;
        a.WriteU16(46u + c.S0, (ushort)c.V0);
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = unchecked(c.SP + 32u);
    }

}
}
