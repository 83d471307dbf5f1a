/*
 * Builds and animates a floating number display for an entity, and creates entities from layout
 * records. EntityDamageDisplay_no3 is a per-frame state machine on the entity at S0. In state 0 it
 * splits a 14-bit value into decimal digits and obtains a linked chain of 52-byte records through
 * a dispatched call. It fills one record per digit, plus an optional leading glyph, and stores the
 * chain index at +100 and a 64-frame timer at +132. State 1 needs both, so state 0 must complete
 * first; state 1 resizes and repositions every record each frame until the timer runs out, then
 * destroys the entity. CreateEntityWhenInVerticalRange_no3 checks a layout record's y against a
 * window around a global halfword and then calls CreateEntityFromLayout_no3, which fills an entity
 * slot from that record.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static unsafe partial class SoTN_no3
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_no3(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Opens a 32-byte frame holding S0, S1, S2 and RA, which L13 restores; S0 keeps the
            // entity pointer for the whole method.
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 20, c.S1);
            // When the halfword at +136 is nonzero, each frame copies two global words into the
            // entity's words at +0 and +4, adding 0xFFF00000 to the second (a wrapping subtraction
            // of 0x100000).
            c.V0 = a.ReadU16(c.S0 + 136);
            if (c.V0 == 0u)
            {
                c.V1 = 4293918720u;
            }
            else
            {
                c.V1 = 4293918720u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 13272);
                a.WriteU32(c.S0, c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 13276);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 4, c.V0);
            }
            // The halfword at +44 selects the state: 0 runs setup below, 1 goes to the animation
            // at L7 with V0 = 0xFFFF as the decrement, and any other value returns at once.
            c.V1 = a.ReadU16(c.S0 + 44);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 65535u;
                    goto L7;
                }
                c.V0 = 65535u;
                goto L13;
            }
            // Substep +46 is incremented at the end of every state-0 frame. If the dispatched call
            // keeps returning zero, substeps 0 to 8 each try once, and the tenth frame sees 9 and
            // destroys the entity.
            c.V1 = a.ReadU16(c.S0 + 46);
            c.V0 = 9u;
            if (c.V1 == c.V0)
            {
                goto L8;
            }
            // S1 keeps the parameter halfword for the rest of setup: the low 14 bits are the
            // value, bit 0x4000 adds a leading glyph, and 0xC000 in the top two bits means a
            // single glyph with no digits.
            c.S1 = a.ReadU16(c.S0 + 48);
            // Digits and counts are computed only on substep 0; retries on later substeps reuse
            // the bytes and counts already stored. S2 always points at the digit count at +126.
            if (c.V1 != 0u)
            {
                c.S2 = c.S0 + 126;
            }
            else
            {
                c.S2 = c.S0 + 126;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2828;
                c.RA = 2149330480u;
                // InitializeEntity_no3 receives a fixed table address in A0. Both branches then
                // clear +44, so the entity stays in state 0 whatever that call leaves there.
                InitializeEntity_no3(c, m);
                c.V1 = c.S1 & 65535u;
                c.V0 = 49152u;
                // For 0xC000 no digits are split, and +124 gets one increment at the shared tail.
                if (c.V1 == c.V0)
                {
                    a.WriteU16(c.S0 + 44, (ushort)0);
                }
                else
                {
                    a.WriteU16(c.S0 + 44, (ushort)0);
                    c.V0 = 274857984u;
                    c.V0 = c.V0 | 19923u;
                    // Multiplying by this constant, keeping the high word and shifting right 6
                    // gives A2 / 1000. The remainder step below relies on this being exact for
                    // 0..16383: ((A1 * 31) * 4 + A1) * 8 equals 1000 * A1.
                    c.A2 = c.S1 & 16383u;
                    ulong b = (ulong)c.A2 * (ulong)c.V0;
                    c.LO = (uint)b;
                    c.HI = (uint)(b >> 32);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 6;
                    c.A1 = c.A0 & 65535u;
                    // A nonzero thousands digit counts as a glyph, so it increments both the glyph
                    // total at +124 and the digit count at +126.
                    if (c.A1 == 0u)
                    {
                        c.V0 = c.A1 << 5;
                    }
                    else
                    {
                        c.V0 = c.A1 << 5;
                        c.V0 = a.ReadU16(c.S0 + 124);
                        c.V1 = a.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + 1u;
                        a.WriteU16(c.S0 + 124, (ushort)c.V0);
                        a.WriteU16(c.S0 + 126, (ushort)c.V1);
                        c.V0 = c.A1 << 5;
                    }
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 3;
                    c.T0 = c.A2 - c.V0;
                    // Same multiply-high method for / 100 (shift 5); the remainder later subtracts
                    // ((q * 3) * 8 + q) * 4 = 100 * q.
                    c.V1 = 1374355456u;
                    c.V1 = c.V1 | 34079u;
                    c.V0 = c.T0 & 65535u;
                    ulong e = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)e;
                    c.HI = (uint)(e >> 32);
                    a.WriteU8(c.S0 + 128, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 5;
                    c.V0 = c.A0 & 65535u;
                    // Suppresses leading zeros: the hundreds digit counts only if it is nonzero or
                    // a digit was already counted. For the value 305, thousands 0 is skipped,
                    // hundreds 3 counts, and tens 0 counts because a digit came before it, so
                    // three digits are counted.
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU16(c.S0 + 126);
                        if (c.V0 == 0u)
                        {
                            c.V1 = c.A0 & 65535u;
                            goto L0;
                        }
                        c.V1 = c.A0 & 65535u;
                    }
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V1 = a.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    a.WriteU16(c.S0 + 126, (ushort)c.V1);
                    c.V1 = c.A0 & 65535u;
                L0:
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.T0 = c.T0 - c.V0;
                    // Divides by 10 using a shift of 3; the remainder subtracts ((q * 4) + q) * 2
                    // = 10 * q.
                    c.V1 = 3435921408u;
                    c.V1 = c.V1 | 52429u;
                    c.V0 = c.T0 & 65535u;
                    ulong f = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)f;
                    c.HI = (uint)(f >> 32);
                    a.WriteU8(c.S0 + 129, (byte)c.A0);
                    c.V0 = c.HI;
                    c.A0 = c.V0 >> 3;
                    c.V0 = c.A0 & 65535u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU16(c.S2);
                        if (c.V0 == 0u)
                        {
                            goto L1;
                        }
                    }
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2, (ushort)c.V0);
                // The ones digit is always counted, even for the value 0, so each substep-0 pass
                // adds at least one to +126.
                L1:
                    c.V0 = a.ReadU16(c.S0 + 124);
                    c.V1 = c.A0 & 65535u;
                    a.WriteU8(c.S0 + 130, (byte)c.A0);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.T0 = c.T0 - c.V0;
                    c.V1 = a.ReadU16(c.S2);
                    // Bit 0x4000 adds one more glyph to +124 but not to +126. This extra count
                    // pays for the leading record filled in the loop.
                    c.V0 = c.S1 & 16384u;
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.S2, (ushort)c.V1);
                    if (c.V0 == 0u)
                    {
                        a.WriteU8(c.S0 + 131, (byte)c.T0);
                        goto L2;
                    }
                    else
                    {
                        a.WriteU8(c.S0 + 131, (byte)c.T0);
                    }
                }
                c.V0 = a.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
        L2:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = a.ReadU16(c.S0 + 124);
            c.A0 = 4u;
            c.RA = 2149330872u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0u)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // A3 = index * 52 + table base (shifts and adds: 2x, +x, 4x, +x, 4x), giving the
                // first record of the chain.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.T2 = 0u;
                // Sets bit 0x800000 in the word at +52 and stores the index at +100 so that state
                // 1 can find the same chain.
                c.V0 = a.ReadU32(c.S0 + 52);
                c.V1 = 8388608u;
                a.WriteU32(c.S0 + 100, c.A0);
                c.A0 = 4u;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52, c.V0);
                // A0 = 4 - digit count is the first digit byte to draw, which skips suppressed
                // zeros. T0 = -2 * count is the starting x offset. For 3 digits, drawing starts at
                // byte +129 with x offset -6.
                c.V1 = a.ReadU16(c.S2);
                c.V0 = a.ReadU16(c.S2);
                c.A0 = c.A0 - c.V1;
                c.V0 = c.V0 << 1;
                if (c.A3 == 0u)
                {
                    c.T0 = 0u - c.V0;
                }
                else
                {
                    c.T0 = 0u - c.V0;
                    c.T5 = c.S1 & 49152u;
                    c.T1 = 74u;
                    c.A2 = 82u;
                    c.T3 = 5u;
                    c.T4 = 4294967280u;
                    c.V1 = c.S1 & 16384u;
                    c.V0 = c.T2 & 65535u;
                    // Walks the chain through the link word at offset 0 of each record until it is
                    // zero. T2 counts iterations, and only the first iteration (T2 == 0) handles
                    // the leading glyph.
                    for (; ; )
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 49152u;
                        }
                        else
                        {
                            c.V0 = 49152u;
                            // For 0xC000 the first record gets fixed byte values, x offset 0 and y
                            // offset -16, then takes the shared tail at L5.
                            if (c.T5 != c.V0)
                            {
                                c.T2 = c.T2 + 1u;
                            }
                            else
                            {
                                c.T2 = c.T2 + 1u;
                                c.V0 = 67u;
                                a.WriteU8(c.A3 + 36, (byte)c.V0);
                                a.WriteU8(c.A3 + 12, (byte)c.V0);
                                c.V0 = 89u;
                                a.WriteU8(c.A3 + 48, (byte)c.V0);
                                a.WriteU8(c.A3 + 24, (byte)c.V0);
                                c.V0 = 11u;
                                a.WriteU8(c.A3 + 25, (byte)c.T1);
                                a.WriteU8(c.A3 + 13, (byte)c.T1);
                                a.WriteU8(c.A3 + 49, (byte)c.A2);
                                a.WriteU8(c.A3 + 37, (byte)c.A2);
                                a.WriteU16(c.A3 + 28, (ushort)c.V0);
                                a.WriteU16(c.A3 + 30, (ushort)c.T3);
                                a.WriteU16(c.A3 + 16, (ushort)0);
                                a.WriteU16(c.A3 + 18, (ushort)c.T4);
                                goto L5;
                            }
                            // Without bit 0x4000, the jump to L6 does not follow the link. T2 is
                            // now 1, so the same record is filled as the first digit on the next
                            // pass.
                            if (c.V1 == 0u)
                            {
                                c.V0 = 32u;
                                goto L6;
                            }
                            // With 0x4000 set, the leading record gets its own fixed values, x
                            // offset 0 and y offset -24.
                            c.V0 = 32u;
                            a.WriteU8(c.A3 + 36, (byte)c.V0);
                            a.WriteU8(c.A3 + 12, (byte)c.V0);
                            c.V0 = 66u;
                            a.WriteU8(c.A3 + 48, (byte)c.V0);
                            a.WriteU8(c.A3 + 24, (byte)c.V0);
                            c.V0 = 17u;
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            c.V0 = 4294967272u;
                            a.WriteU8(c.A3 + 25, (byte)c.T1);
                            a.WriteU8(c.A3 + 13, (byte)c.T1);
                            a.WriteU8(c.A3 + 49, (byte)c.A2);
                            a.WriteU8(c.A3 + 37, (byte)c.A2);
                            a.WriteU16(c.A3 + 30, (ushort)c.T3);
                            a.WriteU16(c.A3 + 16, (ushort)0);
                            a.WriteU16(c.A3 + 18, (ushort)c.V0);
                            goto L5;
                        }
                        // A digit record gets x offset T0 and y offset -16. The half-sizes at
                        // +28/+30 are 3/5 with bit 0x4000 and 23/0 without; state 1 animates from
                        // these values.
                        a.WriteU16(c.A3 + 16, (ushort)c.T0);
                        if (c.V1 == 0u)
                        {
                            a.WriteU16(c.A3 + 18, (ushort)c.T4);
                        }
                        else
                        {
                            a.WriteU16(c.A3 + 18, (ushort)c.T4);
                            c.V0 = 3u;
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            a.WriteU16(c.A3 + 30, (ushort)c.T3);
                            goto L3;
                        }
                        c.V0 = 23u;
                        a.WriteU16(c.A3 + 28, (ushort)c.V0);
                        a.WriteU16(c.A3 + 30, (ushort)0);
                    L3:
                        c.V0 = c.A0 & 65535u;
                        c.V0 = c.S0 + c.V0;
                        c.V0 = a.ReadU8(c.V0 + 128);
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.V0 << 3;
                        }
                        else
                        {
                            c.V0 = c.V0 << 3;
                            c.A1 = c.V0 + 24u;
                            c.V0 = c.V0 + 30u;
                            a.WriteU8(c.A3 + 36, (byte)c.A1);
                            a.WriteU8(c.A3 + 12, (byte)c.A1);
                            goto L4;
                        }
                        c.V0 = 104u;
                        a.WriteU8(c.A3 + 36, (byte)c.V0);
                        a.WriteU8(c.A3 + 12, (byte)c.V0);
                        c.V0 = 110u;
                    L4:
                        a.WriteU8(c.A3 + 48, (byte)c.V0);
                        a.WriteU8(c.A3 + 24, (byte)c.V0);
                        // Each following digit moves 4 units right and reads the next digit byte.
                        c.T0 = c.T0 + 4u;
                        c.A0 = c.A0 + 1u;
                        c.V0 = 64u;
                        a.WriteU8(c.A3 + 25, (byte)c.V0);
                        a.WriteU8(c.A3 + 13, (byte)c.V0);
                        c.V0 = 73u;
                        a.WriteU8(c.A3 + 49, (byte)c.V0);
                        a.WriteU8(c.A3 + 37, (byte)c.V0);
                    L5:
                        c.V0 = 26u;
                        a.WriteU16(c.A3 + 26, (ushort)c.V0);
                        c.V0 = 504u;
                        a.WriteU16(c.A3 + 38, (ushort)c.V0);
                        c.V0 = 8u;
                        a.WriteU16(c.A3 + 50, (ushort)c.V0);
                        c.A3 = a.ReadU32(c.A3);
                    L6:
                        if (c.A3 == 0u)
                        {
                            break;
                        }
                        c.V0 = c.T2 & 65535u;
                    }
                    c.V0 = c.T2 & 65535u;
                }
                // After setup, the substep is cleared and then raised to 1 just below, the timer
                // at +132 is set to 64, and the state at +44 advances to 1.
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V1 = 64u;
                a.WriteU16(c.S0 + 46, (ushort)0);
                a.WriteU16(c.S0 + 132, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            goto L13;
        L7:
            c.V1 = a.ReadU16(c.S0 + 132);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            a.WriteU16(c.S0 + 132, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u)
            {
                goto L9;
            }
        L8:
            c.A0 = c.S0;
            c.RA = 2149331412u;
            DestroyEntity_no3(c, m);
            goto L13;
        L9:
            c.V1 = a.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            // (+48 >> 13) & 6 turns the top two parameter bits into 0, 2, 4 or 6; OR-ing in the
            // timer parity gives a halfword index 0..7 into a global table. For +48 = 0x4000 on an
            // odd timer, entry 3 is used. The value goes to +14 of every record and alternates
            // each frame.
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = c.A0 & 1u;
            c.V1 = c.V1 >> 13;
            c.V1 = c.V1 & 6u;
            c.V0 = c.V1 | c.V0;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.T0 = a.ReadU16(c.At + 8348);
            // When bit 14 is clear (V1 is 0 or 4), the loop after this block runs. When it is set
            // (2 or 6), the pulse loop runs.
            if (c.V1 == 0u)
            {
                c.V0 = 4u;
            }
            else
            {
                c.V0 = 4u;
                if (c.V1 != c.V0)
                {
                    if (c.A3 != 0u)
                    {
                        c.T1 = 65535u;
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // While the timer is 63..60 both half-sizes grow by one per frame,
                            // while it is 59..56 they shrink by one (adding 0xFFFF, truncated to
                            // 16 bits), and below 56 they stay the same, so they end at their
                            // starting values.
                            c.V1 = a.ReadU16(c.S0 + 132);
                            c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                            }
                            else
                            {
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                                c.V0 = a.ReadU16(c.A3 + 28);
                                c.V1 = a.ReadU16(c.A3 + 30);
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 + 1u;
                                goto L10;
                            }
                            if (c.V0 != 0u)
                            {
                                goto L11;
                            }
                            c.V0 = a.ReadU16(c.A3 + 28);
                            c.V1 = a.ReadU16(c.A3 + 30);
                            c.V0 = c.V0 + c.T1;
                            c.V1 = c.V1 + c.T1;
                        L10:
                            a.WriteU16(c.A3 + 28, (ushort)c.V0);
                            a.WriteU16(c.A3 + 30, (ushort)c.V1);
                        L11:
                            c.V1 = a.ReadU16(c.S0 + 2);
                            c.A2 = a.ReadU16(c.S0 + 6);
                            c.V0 = a.ReadU16(c.A3 + 16);
                            c.A1 = a.ReadU16(c.A3 + 28);
                            c.A0 = a.ReadU16(c.A3 + 28);
                            c.V1 = c.V1 + c.V0;
                            c.A1 = c.V1 - c.A1;
                            c.A0 = c.A0 + c.V1;
                            c.V0 = a.ReadU16(c.A3 + 18);
                            c.V1 = a.ReadU16(c.A3 + 30);
                            a.WriteU16(c.A3 + 14, (ushort)c.T0);
                            a.WriteU16(c.A3 + 32, (ushort)c.A1);
                            a.WriteU16(c.A3 + 8, (ushort)c.A1);
                            a.WriteU16(c.A3 + 44, (ushort)c.A0);
                            a.WriteU16(c.A3 + 20, (ushort)c.A0);
                            c.A2 = c.A2 + c.V0;
                            c.V0 = a.ReadU16(c.A3 + 30);
                            c.V1 = c.V1 + c.A2;
                            a.WriteU16(c.A3 + 46, (ushort)c.V1);
                            a.WriteU16(c.A3 + 34, (ushort)c.V1);
                            c.V0 = c.A2 - c.V0;
                            a.WriteU16(c.A3 + 22, (ushort)c.V0);
                            a.WriteU16(c.A3 + 10, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 132);
                            // +50 is 19 once the timer drops below 6, and 2 before that.
                            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 19u;
                            }
                            else
                            {
                                c.V0 = 19u;
                                c.V0 = 2u;
                            }
                            a.WriteU16(c.A3 + 50, (ushort)c.V0);
                            c.A3 = a.ReadU32(c.A3);
                        }
                        while (c.A3 != 0u);
                    }
                    // In the pulse case, a nonzero +136 skips the upward drift at L12.
                    c.V0 = a.ReadU16(c.S0 + 136);
                    if (c.V0 != 0u)
                    {
                        goto L13;
                    }
                    goto L12;
                }
            }
            if (c.A3 != 0u)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // In this case the half-width shrinks by one per frame down to 3, and the
                    // height grows by one per frame up to 10.
                    c.V0 = a.ReadU16(c.A3 + 28);
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU16(c.A3 + 28);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.A3 + 28, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.A3 + 30);
                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = a.ReadU16(c.A3 + 30);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.A3 + 30, (ushort)c.V0);
                    }
                    // The bottom edge is fixed at y + 5 and spans x-3..x+3. The top edge is at y +
                    // 5 - h and spans x-w..x+w. Starting from h = 0, the first frame sets h = 1,
                    // so the top is at y + 4.
                    c.A1 = a.ReadU16(c.S0 + 2);
                    c.A0 = a.ReadU16(c.S0 + 6);
                    c.V1 = a.ReadU16(c.A3 + 18);
                    c.V0 = a.ReadU16(c.A3 + 30);
                    c.A2 = a.ReadU16(c.A3 + 30);
                    a.WriteU16(c.A3 + 14, (ushort)c.T0);
                    c.A0 = c.A0 + c.V1;
                    c.V0 = c.V0 - 5u;
                    c.A0 = c.A0 - c.V0;
                    c.A2 = c.A2 + c.A0;
                    c.V0 = a.ReadU16(c.A3 + 16);
                    c.V1 = a.ReadU16(c.A3 + 28);
                    a.WriteU16(c.A3 + 22, (ushort)c.A0);
                    a.WriteU16(c.A3 + 10, (ushort)c.A0);
                    a.WriteU16(c.A3 + 46, (ushort)c.A2);
                    a.WriteU16(c.A3 + 34, (ushort)c.A2);
                    c.A1 = c.A1 + c.V0;
                    c.V0 = a.ReadU16(c.A3 + 28);
                    c.V1 = c.A1 + c.V1;
                    a.WriteU16(c.A3 + 20, (ushort)c.V1);
                    c.V0 = c.A1 - c.V0;
                    a.WriteU16(c.A3 + 8, (ushort)c.V0);
                    c.V0 = c.A1 - 3u;
                    c.A1 = c.A1 + 3u;
                    a.WriteU16(c.A3 + 32, (ushort)c.V0);
                    a.WriteU16(c.A3 + 44, (ushort)c.A1);
                    c.V0 = a.ReadU16(c.S0 + 132);
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 19u;
                    }
                    else
                    {
                        c.V0 = 19u;
                        c.V0 = 2u;
                    }
                    a.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.A3 = a.ReadU32(c.A3);
                }
                while (c.A3 != 0u);
            }
        L12:
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = 4294934528u;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4, c.V0);
        L13:
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Fills the entity at A0 from the layout record at A1: the entity is cleared first, then
        /// its id, a word looked up by that id, a position relative to two global halfwords, and
        /// three parameter fields are stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_no3(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 24, c.RA);
            c.S1 = c.A1;
            c.RA = 2149332056u;
            // A0 still holds the entity, so DestroyEntity_no3 runs on the target before any field
            // is written; fields not set below keep whatever that call leaves.
            DestroyEntity_no3(c, m);
            // The low 10 bits of layout +4 become the id at +38, which indexes a word table (id *
            // 4 from its base) whose entry is stored at +40.
            c.V0 = a.ReadU16(c.S1 + 4);
            c.V0 = c.V0 & 1023u;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 38);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 2336);
            a.WriteU32(c.S0 + 40, c.V0);
            // The layout x and y have the global halfwords at +12430 and +12434 subtracted from
            // them; the range check below uses the second halfword as its reference.
            c.V0 = a.ReadU16(c.S1);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 6, (ushort)c.V0);
            // +48 takes layout +8, +50 takes the high byte of layout +6, and +104 takes bits
            // 10..12 of layout +4.
            c.V0 = a.ReadU16(c.S1 + 8);
            a.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6);
            c.V0 = c.V0 >> 8;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 4);
            c.V0 = c.V0 >> 10;
            c.V0 = c.V0 & 7u;
            a.WriteU16(c.S0 + 104, (ushort)c.V0);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// The _Impl runs only when PreHook.Run, given the vertical WidescreenPatch delegate,
        /// returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_no3(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide,c,m)) return;
            CreateEntityWhenInVerticalRange_no3_Impl(c, m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_no3_Impl(CpuContext c, IMemory m)
        {
            // Creates an entity from the layout record at A0 when its signed y lies inside
            // [reference - 64, reference + 288], with the lower bound clamped to 0. For reference
            // 100 the window is [36, 388]; for reference 40 it is [0, 328].
            PSMemory a = (PSMemory)m;
            c.SP -= 24;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434);
            c.A1 = c.A0;
            a.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            // The sign of ref - 64 is tested as a 16-bit value, and a negative result makes the
            // lower bound 0.
            if (((int)c.V0) >= 0)
            {
                c.A2 = c.V1 + 288u;
            }
            else
            {
                c.A2 = c.V1 + 288u;
                c.A0 = 0u;
            }
            // Both bounds are inclusive and are compared as signed 16-bit values; y outside the
            // window returns without creating anything.
            c.V1 = (uint)(short)a.ReadU16(c.A1 + 2);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    // Only the top three bits of layout +4 matter here. 0 creates into a slot only
                    // if that slot is free, 0xA000 creates unconditionally, and every other value
                    // (including 0x8000) creates nothing.
                    c.V0 = a.ReadU16(c.A1 + 4);
                    c.V1 = c.V0 & 57344u;
                    c.V0 = 32768u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    }
                    else
                    {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            if (c.V1 != 0u)
                            {
                                goto L2;
                            }
                        }
                        else
                        {
                            c.V0 = 40960u;
                            if (c.V1 != c.V0)
                            {
                                goto L2;
                            }
                            goto L0;
                        }
                        // The slot address is byte6 * 188 plus a global base ((b * 3) * 16 - b) *
                        // 4 = 188b). A slot whose id halfword at +38 is nonzero counts as occupied
                        // and is left alone.
                        c.V1 = a.ReadU8(c.A1 + 6);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400u;
                        c.V1 = c.V1 + 25304;
                        c.A0 = c.V0 + c.V1;
                        c.V0 = a.ReadU16(c.A0 + 38);
                        if (c.V0 != 0u)
                        {
                            goto L2;
                        }
                        goto L1;
                    // The 0xA000 case computes the same slot address but does not check the id, so
                    // it overwrites whatever the slot holds.
                    L0:
                        c.V0 = a.ReadU8(c.A1 + 6);
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.A0 = c.A0 << 2;
                        c.V0 = 2147942400u;
                        c.V0 = c.V0 + 25304;
                        c.A0 = c.A0 + c.V0;
                    L1:
                        c.RA = 2149332488u;
                        CreateEntityFromLayout_no3(c, m);
                    }
                }
            }
        L2:
            c.RA = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Runs PreHook with the horizontal WidescreenPatch delegate and calls
        /// CreateEntityWhenInHorizontalRange_no3_Impl only when it returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_no3(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide,c,m)) return;
            CreateEntityWhenInHorizontalRange_no3_Impl(c, m);
        }

    }
}
