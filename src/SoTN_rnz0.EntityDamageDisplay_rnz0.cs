/*
 * Runs as a per-frame entity handler that shows a number as a chain of digit sprites, plus helpers
 * that spawn entities from layout records. EntityDamageDisplay_rnz0 is a small state machine kept
 * in the entity itself. It splits a value into decimal digits and requests a linked list of
 * 52-byte nodes through a function pointer read from memory. It fills those nodes once, then
 * animates them each frame until a countdown ends and the entity is released.
 * CreateEntityWhenInVerticalRange_rnz0 filters layout records by a window around a global vertical
 * value, then hands a passing record to CreateEntityFromLayout_rnz0, which copies its fields into
 * an entity slot.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz0
{
/// <summary>
/// Entity pointer arrives in A0 and stays in S0. The u16 at +44 selects the state: 0 sets up the
/// digits and nodes, 1 animates, and any other value returns at once. S1 and S2 are saved because
/// the setup path keeps the flag word and the digit-count address in them.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityDamageDisplay_rnz0(CpuContext c, IMemory m) {
    var ps = (PSMemory)m;
    // All exits meet at L13, which restores RA and S0–S2 from this 32-byte frame.
    c.SP = c.SP - 32u;
    ps.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    ps.WriteU32(c.SP + 28u, c.RA);
    ps.WriteU32(c.SP + 24u, c.S2);
    ps.WriteU32(c.SP + 20u, c.S1);
    // While +136 is nonzero, the entity copies two words at 0x80070000+13272 each frame into
    // +0/+4, lowering the second by 0x100000.
    c.V0 = ps.ReadU16(c.S0 + 136);
    if (c.V0 == 0u) {
        c.V1 = 4293918720u;
    } else {
        c.V1 = 4293918720u;
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 + 13272);
        ps.WriteU32(c.S0, c.V0);
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 + 13276);
        c.V0 = c.V0 + c.V1;
        ps.WriteU32(c.S0 + 4, c.V0);
    }
    c.V1 = ps.ReadU16(c.S0 + 44);
    if (c.V1 == 0u) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        // State 1 enters L7 with V0 = 65535, which is the 16-bit decrement applied to the timer
        // there.
        if (c.V1 == c.V0) {
            c.V0 = 65535u;
            goto L7;
        }
        c.V0 = 65535u;
        goto L13;
    }
    // +46 counts frames spent waiting for nodes. It reaches 9 only after nine failed requests, and
    // then the entity is released through L8.
    c.V1 = ps.ReadU16(c.S0 + 46);
    c.V0 = 9u;
    if (c.V1 == c.V0) {
        goto L8;
    }
    // S1 keeps the flag/value word from +48: bits 0–13 are the value, and bits 14 and 15 choose
    // the layout.
    c.S1 = ps.ReadU16(c.S0 + 48);
    // Digit setup runs only on the first frame (+46 == 0). Later frames go straight to the node
    // request at label2.
    if (c.V1 != 0u) {
        c.S2 = c.S0 + 126;
    } else {
        c.S2 = c.S0 + 126;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2532u;
        c.RA = 2149245416u;
        Recompiled.SoTN_rnz0.InitializeEntity_rnz0(c, m);
        c.V1 = c.S1 & 65535u;
        c.V0 = 49152u;
        if (c.V1 == c.V0) {
            ps.WriteU16(c.S0 + 44, (ushort)0);
        } else {
            ps.WriteU16(c.S0 + 44, (ushort)0);
            // Multiply-high by 0x10624DD3, then shift right by 6, gives value / 1000. For 1234
            // this is 1, and the thousands digit is stored at +128.
            c.V0 = 274857984u;
            c.V0 = c.V0 | 19923u;
            c.A2 = c.S1 & 16383u;
            {
                var result = (ulong)(c.A2) * (ulong)c.V0;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }
            c.V0 = c.HI;
            c.A0 = c.V0 >> 6;
            c.A1 = c.A0 & 65535u;
            // +124 counts node slots and +126 counts displayed digits. A digit adds to both only
            // if it is nonzero or an earlier digit was shown, so leading zeros are dropped.
            if (c.A1 == 0u) {
                c.V0 = c.A1 << 5;
            } else {
                c.V0 = c.A1 << 5;
                c.V0 = ps.ReadU16(c.S0 + 124);
                c.V1 = ps.ReadU16(c.S0 + 126);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 + 1u;
                ps.WriteU16(c.S0 + 124, (ushort)c.V0);
                ps.WriteU16(c.S0 + 126, (ushort)c.V1);
                c.V0 = c.A1 << 5;
            }
            // ((q*32 - q)*4 + q)*8 equals 1000*q, so T0 becomes the remainder below 1000. For 1234
            // that is 234.
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.T0 = c.A2 - c.V0;
            c.V1 = 1374355456u;
            c.V1 = c.V1 | 34079u;
            c.V0 = c.T0 & 65535u;
            {
                var result = (ulong)(c.V0) * (ulong)c.V1;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }
            ps.WriteU8(c.S0 + 128, (byte)c.A0);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 5;
            c.V0 = c.A0 & 65535u;
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU16(c.S0 + 126);
                if (c.V0 == 0u) {
                    c.V1 = c.A0 & 65535u;
                    goto label0;
                }
                c.V1 = c.A0 & 65535u;
            }
            c.V0 = ps.ReadU16(c.S0 + 124);
            c.V1 = ps.ReadU16(c.S0 + 126);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 1u;
            ps.WriteU16(c.S0 + 124, (ushort)c.V0);
            ps.WriteU16(c.S0 + 126, (ushort)c.V1);
            c.V1 = c.A0 & 65535u;
        label0:
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.T0 = c.T0 - c.V0;
            // Multiply-high by 0xCCCCCCCD, then shift right by 3, divides by 10. 34 gives 3,
            // stored at +130. The ones digit is then 34 - 10*3 = 4, stored at +131.
            c.V1 = 3435921408u;
            c.V1 = c.V1 | 52429u;
            c.V0 = c.T0 & 65535u;
            {
                var result = (ulong)(c.V0) * (ulong)c.V1;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }
            ps.WriteU8(c.S0 + 129, (byte)c.A0);
            c.V0 = c.HI;
            c.A0 = c.V0 >> 3;
            c.V0 = c.A0 & 65535u;
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU16(c.S2);
                if (c.V0 == 0u) {
                    goto label1;
                }
            }
            c.V0 = ps.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S2, (ushort)c.V0);
        // The ones digit always counts, so any value, even 0, shows at least one digit.
        label1:
            c.V0 = ps.ReadU16(c.S0 + 124);
            c.V1 = c.A0 & 65535u;
            ps.WriteU8(c.S0 + 130, (byte)c.A0);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.T0 = c.T0 - c.V0;
            c.V1 = ps.ReadU16(c.S2);
            c.V0 = c.S1 & 16384u;
            c.V1 = c.V1 + 1u;
            ps.WriteU16(c.S2, (ushort)c.V1);
            if (c.V0 == 0u) {
                ps.WriteU8(c.S0 + 131, (byte)c.T0);
                goto label2;
            }
            ps.WriteU8(c.S0 + 131, (byte)c.T0);
        }
        c.V0 = ps.ReadU16(c.S0 + 124);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S0 + 124, (ushort)c.V0);
    }
label2:
    c.V0 = 2147745792u;
    c.V0 = ps.ReadU32(c.V0 - 14408);
    c.A1 = ps.ReadU16(c.S0 + 124);
    c.A0 = 4u;
    c.RA = 2149245808u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    if (c.A0 == 0u) {
        c.V0 = c.A0 << 1;
    } else {
        // The shifts compute index*52 (((i*3)*4 + i)*4), making A3 the first node in the 52-byte
        // table at 0x80070000+28652. Nodes are linked through their first word.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        c.T2 = 0u;
        // The index is kept at +100 so state 1 can find the same list again, and bit 0x800000 is
        // set in +52.
        c.V0 = ps.ReadU32(c.S0 + 52);
        c.V1 = 8388608u;
        ps.WriteU32(c.S0 + 100, c.A0);
        c.A0 = 4u;
        c.V0 = c.V0 | c.V1;
        ps.WriteU32(c.S0 + 52, c.V0);
        // A0 = 4 - digits is the first used digit offset from +128. T0 = -2*digits starts the x
        // offsets so the row sits around the entity's position. For 3 digits, A0 = 1 (hundreds)
        // and T0 = -6.
        c.V1 = ps.ReadU16(c.S2);
        c.V0 = ps.ReadU16(c.S2);
        c.A0 = c.A0 - c.V1;
        c.V0 = c.V0 << 1;
        if (c.A3 == 0u) {
            c.T0 = 0u - c.V0;
        } else {
            c.T0 = 0u - c.V0;
            c.T5 = c.S1 & 49152u;
            c.T1 = 74u;
            c.A2 = 82u;
            c.T3 = 5u;
            c.T4 = 4294967280u;
            c.V1 = c.S1 & 16384u;
            // T2 counts visits, so V0 == 0 marks only the first node. That node takes the leading
            // style when bit 14 or both top bits are set.
            c.V0 = c.T2 & 65535u;
            while (true) {
                Interrupts.Poll(c, m);
                if (c.V0 != 0u) {
                    c.V0 = 49152u;
                } else {
                    c.V0 = 49152u;
                    if (c.T5 != c.V0) {
                        c.T2 = c.T2 + 1u;
                    } else {
                        c.T2 = c.T2 + 1u;
                        c.V0 = 67u;
                        ps.WriteU8(c.A3 + 36, (byte)c.V0);
                        ps.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 89u;
                        ps.WriteU8(c.A3 + 48, (byte)c.V0);
                        ps.WriteU8(c.A3 + 24, (byte)c.V0);
                        c.V0 = 11u;
                        ps.WriteU8(c.A3 + 25, (byte)c.T1);
                        ps.WriteU8(c.A3 + 13, (byte)c.T1);
                        ps.WriteU8(c.A3 + 49, (byte)c.A2);
                        ps.WriteU8(c.A3 + 37, (byte)c.A2);
                        ps.WriteU16(c.A3 + 28, (ushort)c.V0);
                        ps.WriteU16(c.A3 + 30, (ushort)c.T3);
                        ps.WriteU16(c.A3 + 16, (ushort)0);
                        ps.WriteU16(c.A3 + 18, (ushort)c.T4);
                        goto label5;
                    }
                    // With neither top bit set, the first node gets no styling. T2 has advanced
                    // but A3 has not, so the next pass reuses the same node as the first digit.
                    if (c.V1 == 0u) {
                        c.V0 = 32u;
                        goto L6;
                    }
                    c.V0 = 32u;
                    ps.WriteU8(c.A3 + 36, (byte)c.V0);
                    ps.WriteU8(c.A3 + 12, (byte)c.V0);
                    c.V0 = 66u;
                    ps.WriteU8(c.A3 + 48, (byte)c.V0);
                    ps.WriteU8(c.A3 + 24, (byte)c.V0);
                    c.V0 = 17u;
                    ps.WriteU16(c.A3 + 28, (ushort)c.V0);
                    c.V0 = 4294967272u;
                    ps.WriteU8(c.A3 + 25, (byte)c.T1);
                    ps.WriteU8(c.A3 + 13, (byte)c.T1);
                    ps.WriteU8(c.A3 + 49, (byte)c.A2);
                    ps.WriteU8(c.A3 + 37, (byte)c.A2);
                    ps.WriteU16(c.A3 + 30, (ushort)c.T3);
                    ps.WriteU16(c.A3 + 16, (ushort)0);
                    ps.WriteU16(c.A3 + 18, (ushort)c.V0);
                    goto label5;
                }
                // Digit nodes get x offset T0 and y offset -16. Their half sizes are 3×5 with bit
                // 14 set, or 23×0 otherwise.
                ps.WriteU16(c.A3 + 16, (ushort)c.T0);
                if (c.V1 == 0u) {
                    ps.WriteU16(c.A3 + 18, (ushort)c.T4);
                } else {
                    ps.WriteU16(c.A3 + 18, (ushort)c.T4);
                    c.V0 = 3u;
                    ps.WriteU16(c.A3 + 28, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 30, (ushort)c.T3);
                    goto label3;
                }
                c.V0 = 23u;
                ps.WriteU16(c.A3 + 28, (ushort)c.V0);
                ps.WriteU16(c.A3 + 30, (ushort)0);
            label3:
                c.V0 = c.A0 & 65535u;
                c.V0 = c.S0 + c.V0;
                c.V0 = ps.ReadU8(c.V0 + 128);
                // A nonzero digit d writes byte pair d*8+24 and d*8+30. A zero digit writes 104
                // and 110.
                if (c.V0 == 0u) {
                    c.V0 = c.V0 << 3;
                } else {
                    c.V0 = c.V0 << 3;
                    c.A1 = c.V0 + 24u;
                    c.V0 = c.V0 + 30u;
                    ps.WriteU8(c.A3 + 36, (byte)c.A1);
                    ps.WriteU8(c.A3 + 12, (byte)c.A1);
                    goto label4;
                }
                c.V0 = 104u;
                ps.WriteU8(c.A3 + 36, (byte)c.V0);
                ps.WriteU8(c.A3 + 12, (byte)c.V0);
                c.V0 = 110u;
            label4:
                ps.WriteU8(c.A3 + 48, (byte)c.V0);
                ps.WriteU8(c.A3 + 24, (byte)c.V0);
                // Each digit moves the next one 4 along and steps to the next stored digit.
                c.T0 = c.T0 + 4u;
                c.A0 = c.A0 + 1u;
                c.V0 = 64u;
                ps.WriteU8(c.A3 + 25, (byte)c.V0);
                ps.WriteU8(c.A3 + 13, (byte)c.V0);
                c.V0 = 73u;
                ps.WriteU8(c.A3 + 49, (byte)c.V0);
                ps.WriteU8(c.A3 + 37, (byte)c.V0);
            label5:
                c.V0 = 26u;
                ps.WriteU16(c.A3 + 26, (ushort)c.V0);
                c.V0 = 504u;
                ps.WriteU16(c.A3 + 38, (ushort)c.V0);
                c.V0 = 8u;
                ps.WriteU16(c.A3 + 50, (ushort)c.V0);
                c.A3 = ps.ReadU32(c.A3);
            L6:
                if (c.A3 == 0u) {
                    break;
                }
                c.V0 = c.T2 & 65535u;
            }
            c.V0 = c.T2 & 65535u;
        }
        // Setup finishes by clearing the wait counter, loading the countdown at +132 with 64, and
        // moving the state to 1.
        c.V0 = ps.ReadU16(c.S0 + 44);
        c.V1 = 64u;
        ps.WriteU16(c.S0 + 46, (ushort)0);
        ps.WriteU16(c.S0 + 132, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S0 + 44, (ushort)c.V0);
    }
    c.V0 = ps.ReadU16(c.S0 + 46);
    c.V0 = c.V0 + 1u;
    ps.WriteU16(c.S0 + 46, (ushort)c.V0);
    goto L13;
L7:
    c.V1 = ps.ReadU16(c.S0 + 132);
    c.A0 = c.V1 + c.V0;
    c.V0 = c.A0;
    ps.WriteU16(c.S0 + 132, (ushort)c.V0);
    c.V0 = c.V0 & 65535u;
    if (c.V0 != 0u) {
        goto label8;
    }
// This is the same routine CreateEntityFromLayout_rnz0 calls on its entity first.
L8:
    c.A0 = c.S0;
    c.RA = 2149246348u;
    Dispatcher.Call(c, m, 2149253148u);
    goto L13;
label8:
    c.V1 = ps.ReadU32(c.S0 + 100);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.A3 = c.V0 + c.V1;
    // Table index = ((flags >> 13) & 6) | (countdown & 1). It selects a u16 from 0x80220000+4508
    // that is written to +14 of every node, so the value alternates between even and odd frames.
    c.V1 = ps.ReadU16(c.S0 + 48);
    c.V0 = c.A0 & 1u;
    c.V1 = c.V1 >> 13;
    c.V1 = c.V1 & 6u;
    c.V0 = c.V1 | c.V0;
    c.V0 = c.V0 << 1;
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.T0 = ps.ReadU16(c.At + 4508);
    if (c.V1 == 0u) {
        c.V0 = 4u;
    } else {
        c.V0 = 4u;
        if (c.V1 != c.V0) {
            if (c.A3 != 0u) {
                c.T1 = 65535u;
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = ps.ReadU16(c.S0 + 132);
                    // Half sizes at +28/+30 grow by one while the countdown is 60 or more, stay
                    // fixed from 56 to 59, and shrink by one below 56.
                    c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                    } else {
                        c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                        c.V0 = ps.ReadU16(c.A3 + 28);
                        c.V1 = ps.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + 1u;
                        goto label9;
                    }
                    if (c.V0 != 0u) goto label10;
                    c.V0 = ps.ReadU16(c.A3 + 28);
                    c.V1 = ps.ReadU16(c.A3 + 30);
                    c.V0 = c.V0 + c.T1;
                    c.V1 = c.V1 + c.T1;
                label9:
                    ps.WriteU16(c.A3 + 28, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 30, (ushort)c.V1);
                label10:
                    c.V1 = ps.ReadU16(c.S0 + 2);
                    c.A2 = ps.ReadU16(c.S0 + 6);
                    c.V0 = ps.ReadU16(c.A3 + 16);
                    c.A1 = ps.ReadU16(c.A3 + 28);
                    c.A0 = ps.ReadU16(c.A3 + 28);
                    c.V1 = c.V1 + c.V0;
                    c.A1 = c.V1 - c.A1;
                    c.A0 = c.A0 + c.V1;
                    c.V0 = ps.ReadU16(c.A3 + 18);
                    c.V1 = ps.ReadU16(c.A3 + 30);
                    ps.WriteU16(c.A3 + 14, (ushort)c.T0);
                    ps.WriteU16(c.A3 + 32, (ushort)c.A1);
                    ps.WriteU16(c.A3 + 8, (ushort)c.A1);
                    ps.WriteU16(c.A3 + 44, (ushort)c.A0);
                    ps.WriteU16(c.A3 + 20, (ushort)c.A0);
                    c.A2 = c.A2 + c.V0;
                    c.V0 = ps.ReadU16(c.A3 + 30);
                    c.V1 = c.V1 + c.A2;
                    ps.WriteU16(c.A3 + 46, (ushort)c.V1);
                    ps.WriteU16(c.A3 + 34, (ushort)c.V1);
                    c.V0 = c.A2 - c.V0;
                    ps.WriteU16(c.A3 + 22, (ushort)c.V0);
                    ps.WriteU16(c.A3 + 10, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 132);
                    // In the last five frames (countdown < 6), the u16 at +50 becomes 19 instead
                    // of 2.
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 19u;
                    } else {
                        c.V0 = 19u;
                        c.V0 = 2u;
                    }
                    ps.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = ps.ReadU32(c.A3);
                } while (c.A3 != 0u);
            }
            // In the grow-and-shrink mode, the second word at +4 is lowered by 0x8000 only while
            // +136 is zero.
            c.V0 = ps.ReadU16(c.S0 + 136);
            if (c.V0 != 0u) {
                goto L13;
            }
            goto L12;
        }
    }
    if (c.A3 != 0u) {
        do {
            Interrupts.Poll(c, m);
            // The width at +28 shrinks until it reaches 3, and the height at +30 grows until it
            // reaches 10.
            c.V0 = ps.ReadU16(c.A3 + 28);
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU16(c.A3 + 28);
                c.V0 = c.V0 - 1u;
                ps.WriteU16(c.A3 + 28, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.A3 + 30);
            c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = ps.ReadU16(c.A3 + 30);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.A3 + 30, (ushort)c.V0);
            }
            // The bottom edge is held at y+5 and the top is y+5-height, so the sprite grows
            // upward. The upper corners span ±width, while the lower corners stay at x±3.
            c.A1 = ps.ReadU16(c.S0 + 2);
            c.A0 = ps.ReadU16(c.S0 + 6);
            c.V1 = ps.ReadU16(c.A3 + 18);
            c.V0 = ps.ReadU16(c.A3 + 30);
            c.A2 = ps.ReadU16(c.A3 + 30);
            ps.WriteU16(c.A3 + 14, (ushort)c.T0);
            c.A0 = c.A0 + c.V1;
            c.V0 = c.V0 - 5u;
            c.A0 = c.A0 - c.V0;
            c.A2 = c.A2 + c.A0;
            c.V0 = ps.ReadU16(c.A3 + 16);
            c.V1 = ps.ReadU16(c.A3 + 28);
            ps.WriteU16(c.A3 + 22, (ushort)c.A0);
            ps.WriteU16(c.A3 + 10, (ushort)c.A0);
            ps.WriteU16(c.A3 + 46, (ushort)c.A2);
            ps.WriteU16(c.A3 + 34, (ushort)c.A2);
            c.A1 = c.A1 + c.V0;
            c.V0 = ps.ReadU16(c.A3 + 28);
            c.V1 = c.A1 + c.V1;
            ps.WriteU16(c.A3 + 20, (ushort)c.V1);
            c.V0 = c.A1 - c.V0;
            ps.WriteU16(c.A3 + 8, (ushort)c.V0);
            c.V0 = c.A1 - 3u;
            c.A1 = c.A1 + 3u;
            ps.WriteU16(c.A3 + 32, (ushort)c.V0);
            ps.WriteU16(c.A3 + 44, (ushort)c.A1);
            c.V0 = ps.ReadU16(c.S0 + 132);
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 19u;
            } else {
                c.V0 = 19u;
                c.V0 = 2u;
            }
            ps.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.A3 = ps.ReadU32(c.A3);
        } while (c.A3 != 0u);
    }
L12:
    c.V0 = ps.ReadU32(c.S0 + 4);
    c.V1 = 4294934528u;
    c.V0 = c.V0 + c.V1;
    ps.WriteU32(c.S0 + 4, c.V0);
L13:
    c.RA = ps.ReadU32(c.SP + 28);
    c.S2 = ps.ReadU32(c.SP + 24);
    c.S1 = ps.ReadU32(c.SP + 20);
    c.S0 = ps.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
}

/// <summary>
/// Fills entity A0 from the 10-byte layout record at A1. Position is made relative by subtracting
/// two u16 globals at 0x80070000+12430 and +12434.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateEntityFromLayout_rnz0(CpuContext c, IMemory m) {
    var ps = (PSMemory)m;
    c.SP = c.SP - 32u;
    ps.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    ps.WriteU32(c.SP + 20u, c.S1);
    ps.WriteU32(c.SP + 24u, c.RA);
    c.S1 = c.A1;
    c.RA = 2149246992u;
    Dispatcher.Call(c, m, 2149253148u);
    // Bits 0–9 of record word +4 give an id 0–1023 at +38. That id picks a word from the table at
    // 0x80220000+2196 for +40, and bits 10–12 go to +104.
    c.V0 = ps.ReadU16(c.S1 + 4);
    c.V0 = c.V0 & 1023u;
    ps.WriteU16(c.S0 + 38, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.S0 + 38);
    c.V0 = c.V0 << 2;
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.V0 = ps.ReadU32(c.At + 2196);
    ps.WriteU32(c.S0 + 40, c.V0);
    c.V0 = ps.ReadU16(c.S1);
    c.V1 = 2147942400u;
    c.V1 = ps.ReadU16(c.V1 + 12430);
    c.V0 = c.V0 - c.V1;
    ps.WriteU16(c.S0 + 2, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.S1 + 2);
    c.V1 = 2147942400u;
    c.V1 = ps.ReadU16(c.V1 + 12434);
    c.V0 = c.V0 - c.V1;
    ps.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.S1 + 8);
    ps.WriteU16(c.S0 + 48, (ushort)c.V0);
    // Only the high byte of record word +6 is kept at +50.
    c.V0 = ps.ReadU16(c.S1 + 6);
    c.V0 = c.V0 >> 8;
    ps.WriteU16(c.S0 + 50, (ushort)c.V0);
    c.V0 = ps.ReadU16(c.S1 + 4);
    c.V0 = c.V0 >> 10;
    c.V0 = c.V0 & 7u;
    ps.WriteU16(c.S0 + 104, (ushort)c.V0);
    c.RA = ps.ReadU32(c.SP + 24);
    c.S1 = ps.ReadU32(c.SP + 20);
    c.S0 = ps.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
}

/// <summary>
/// The WidescreenPatch hook runs first, and the routine continues only when it returns true.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateEntityWhenInVerticalRange_rnz0(CpuContext c, IMemory m) {
    if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
        return;
    }
    CreateEntityWhenInVerticalRange_rnz0_Impl(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateEntityWhenInVerticalRange_rnz0_Impl(CpuContext c, IMemory m) {
    var ps = (PSMemory)m;
    c.SP = c.SP - 24u;
    // The window is [V-64, V+288] for the global u16 at 0x80070000+12434, with the lower bound
    // clamped to 0 when it is negative as a 16-bit value. For V = 30 the window is 0..318.
    c.V1 = 2147942400u;
    c.V1 = ps.ReadU16(c.V1 + 12434);
    c.A1 = c.A0;
    ps.WriteU32(c.SP + 16u, c.RA);
    c.V0 = c.V1 - 64u;
    c.A0 = c.V0;
    c.V0 = c.V0 << 16;
    if ((int)c.V0 >= 0) {
        c.A2 = c.V1 + 288u;
    } else {
        c.A2 = c.V1 + 288u;
        c.A0 = 0u;
    }
    // The record's signed y at +2 must fall inside the window, bounds included, or nothing is
    // created.
    c.V1 = (uint)(short)ps.ReadU16(c.A1 + 2);
    c.V0 = c.A0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
    if (c.V0 != 0u) {
        c.V0 = c.A2 << 16;
    } else {
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u) {
            // Bits 13–15 of record word +4 choose the rule. 0 creates only if the chosen slot's id
            // at +38 is zero, 0xA000 creates always, and 0x8000 or any other value creates
            // nothing.
            c.V0 = ps.ReadU16(c.A1 + 4);
            c.V1 = c.V0 & 57344u;
            c.V0 = 32768u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u) {
                    if (c.V1 != 0u) {
                        goto label0;
                    }
                } else {
                    c.V0 = 40960u;
                    if (c.V1 != c.V0) {
                        goto label0;
                    }
                    goto label1;
                }
                // The slot is 188 bytes times the record's byte at +6 ((b*3*16 - b)*4) from
                // 0x80070000+25304. For b = 2 that is +376.
                c.V1 = ps.ReadU8(c.A1 + 6);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 25304u;
                c.A0 = c.V0 + c.V1;
                c.V0 = ps.ReadU16(c.A0 + 38);
                if (c.V0 != 0u) {
                    goto label0;
                }
                goto label2;
            label1:
                c.V0 = ps.ReadU8(c.A1 + 6);
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 4;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 25304u;
                c.A0 = c.A0 + c.V0;
            label2:
                c.RA = 2149247424u;
                Recompiled.SoTN_rnz0.CreateEntityFromLayout_rnz0(c, m);
            }
        }
    }
label0:
    c.RA = ps.ReadU32(c.SP + 16u);
    c.SP = c.SP + 24u;
}

/// <summary>
/// The WidescreenPatch hook decides whether CreateEntityWhenInHorizontalRange_rnz0_Impl runs. A
/// false return skips it.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateEntityWhenInHorizontalRange_rnz0(CpuContext c, IMemory m) {
    if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
        return;
    }
    CreateEntityWhenInHorizontalRange_rnz0_Impl(c, m);
}
}
