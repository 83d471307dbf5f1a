/*
 * Drives a text-printing state machine for the object passed in A0, whose step halfword sits at
 * offset 44, and also sets up and polls events. func_801B79D4_Impl picks a branch from that step.
 * Step 0 runs the Open helper, which lays out a whole string in one call. Step 1 runs PrintNext,
 * which handles one code per call. Step 7 only counts down. Both helpers and the main routine
 * share halfword globals near 2149318656 (text cursor, position, base, row, print flag and
 * countdowns), and both helpers run inside the main routine's 88-byte stack frame. SetupEvents_sel
 * opens and enables eight events, and _peek_event_with_retry_sel tests four of their handles in
 * turn.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_sel {
    /// <summary>
    /// Selects work from the step at A0+44. Unless step 7 or PrintNext clears advance, it then runs
    /// two shared countdowns: one that re-arms printing and one that updates a linked list every
    /// fourth call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B79D4_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 88-byte frame saves RA and S0 to S4. The helpers overwrite S1 to S4 and write
        // outgoing stack arguments at SP+16 to SP+24, so they may only run after this prologue.
        c.SP -= 88;
        mem.WriteU32((c.SP + 64), c.S0);
        // S0 keeps the object pointer, because the helpers read and write the step at S0+44 and
        // the flags at S0+52 through it.
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 84), c.RA);
        mem.WriteU32((c.SP + 80), c.S4);
        mem.WriteU32((c.SP + 76), c.S3);
        mem.WriteU32((c.SP + 72), c.S2);
        mem.WriteU32((c.SP + 68), c.S1);
        c.V1 = mem.ReadU16((uint)(c.S0 + 44));
        c.V0 = 1;
        // advance stays true for step 0, step 2, unlisted steps, and PrintNext calls that return
        // true. Those cases fall through to the shared countdowns below.
        bool advance = true;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            advance = func_801B79D4_PrintNext(c, m);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != (uint)0) {
                // Step 0 opens the text. In the else chain, step 2 does nothing extra and step 7
                // only counts down.
                if (c.V1 == (uint)0) {
                    func_801B79D4_Open(c, m);
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 7;
                } else {
                    c.V0 = 7;
                    if (c.V1 == c.V0) {
                        // Step 7 decrements the halfword at 2149318656 - 15514 and skips the
                        // shared work. PrintNext set this to 1024 when it reached code 0.
                        c.V1 = 2149318656;
                        c.V1 = c.V1 - 15514;
                        c.A0 = mem.ReadU16((uint)(c.V1));
                        c.A0 = c.A0 - 1;
                        c.V0 = c.A0 & 65535;
                        c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
                        mem.WriteU16((uint)(c.V1), (ushort)c.A0);
                        advance = false;
                    }
                }
            }
        }
        if (advance) {
            // The same countdown at -15514 is used here. When it reads 0, three things happen:
            // func_801B786C is called with the sign-extended row from -15520, the print flag at
            // -15518 is set to 1 so PrintNext handles codes again, and the countdown reloads with
            // 76.
            c.S0 = 2149318656;
            c.S0 = c.S0 - 15514;
            c.V0 = mem.ReadU16((uint)(c.S0));
            if (c.V0 == (uint)0) {
                c.A0 = 2149318656;
                c.A0 = (uint)(short)mem.ReadU16((uint)(c.A0 - 15520));
                c.RA = 2149285912;
                func_801B786C(c, m);
                c.V0 = 1;
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15518), (ushort)c.V0);
                c.V0 = 76;
                mem.WriteU16((uint)(c.S0), (ushort)c.V0);
            }
            // The countdown is decremented on every advancing call, so a reload of 76 leaves 75
            // after this call.
            c.V0 = mem.ReadU16((uint)(c.S0));
            c.V1 = 2149318656;
            // The halfword at -15512 divides the list work. The work runs only when it is 0; it is
            // then set to 4, and the decrement below leaves 3. The sequence 3, 2, 1, 0 repeats, so
            // the list is touched on every fourth advancing call.
            c.V1 = mem.ReadU16((uint)(c.V1 - 15512));
            c.V0 = c.V0 - 1;
            if (c.V1 != (uint)0) {
                mem.WriteU16((uint)(c.S0), (ushort)c.V0);
            } else {
                mem.WriteU16((uint)(c.S0), (ushort)c.V0);
                c.A0 = 2149318656;
                // Takes exactly 32 steps from the head pointer at -15508, following the word at
                // offset 0 of each node. A2 is -15516, the rewind source.
                c.A0 = mem.ReadU32((uint)(c.A0 - 15508));
                c.A1 = 0;
                // A3 holds -19 as an unsigned value. It is compared with the halfword at node+10
                // after sign extension.
                c.A3 = 4294967277;
                c.A2 = c.S0 - 2;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((uint)(c.A0 + 10));
                    c.V0 = c.V0 - 1;
                    mem.WriteU16((uint)(c.A0 + 10), (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // A node whose halfword at +10 reaches -19 after the decrement is rewound.
                    // Node+10 becomes (halfword at -15516) - (node+20) + 285, and node+20 takes
                    // the -15516 value. For example, 100 and 40 give 345.
                    if (c.V0 != (uint)c.A3) {
                        c.A1 += 1;
                    } else {
                        c.A1 = c.A1 + 1;
                        c.V0 = mem.ReadU16((uint)(c.A2));
                        c.V1 = mem.ReadU16((uint)(c.A0 + 20));
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 + 285;
                        mem.WriteU16((uint)(c.A0 + 10), (ushort)c.V0);
                        c.V0 = mem.ReadU16((uint)(c.A2));
                        mem.WriteU16((uint)(c.A0 + 20), (ushort)c.V0);
                    }
                    c.A0 = mem.ReadU32((uint)(c.A0));
                    c.V0 = (uint)((int)c.A1 < 32 ? 1 : 0);
                    if (c.V0 == (uint)0) {
                        break;
                    }
                    c.V0 = 4;
                } while(true);
                c.V0 = 4;
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15512), (ushort)c.V0);
            }
            // This decrement runs on every advancing call and never starts from 0, because a 0 was
            // just replaced by 4.
            c.A0 = 2149318656;
            c.A0 = c.A0 - 15512;
            c.V1 = mem.ReadU16((uint)(c.A0));
            c.V0 = 0;
            c.V1 = c.V1 - 1;
            mem.WriteU16((uint)(c.A0), (ushort)c.V1);
        }
        // Restores RA and S0 to S4, including S1 to S4 that Open changed, then releases the frame.
        c.RA = mem.ReadU32((uint)(c.SP + 84));
        c.S4 = mem.ReadU32((uint)(c.SP + 80));
        c.S3 = mem.ReadU32((uint)(c.SP + 76));
        c.S2 = mem.ReadU32((uint)(c.SP + 72));
        c.S1 = mem.ReadU32((uint)(c.SP + 68));
        c.S0 = mem.ReadU32((uint)(c.SP + 64));
        c.SP = c.SP + 88;
        return;
    }

    /// <summary>
    /// Lays out the whole text in one call. If the low byte from func_801B76F0 (given 2149122048 -
    /// 17324) is 0, it returns with the step still 0, so the next call tries again. Otherwise it
    /// lays out codes until code 1.
    /// </summary>
    private static void func_801B79D4_Open(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A0 = 2149122048;
        c.A0 = c.A0 - 17324;
        c.RA = 2149284424;
        func_801B76F0(c, m);
        {
            c.V0 = c.V0 & 255;
        }
        if (c.V0 == (uint)0) {
            c.A0 = 0;
            return;
        }
        c.A0 = 0;
        // S2 counts the glyphs drawn and picks each glyph's 96-byte slot in the buffer at S4
        // (-20232). S1 points to the cursor word at -15532, with the position at S1+8, the base at
        // S1+10 and the row at S1+12. S3 is the row, -15520.
        c.S2 = 0;
        c.A1 = 2149318656;
        c.A1 = c.A1 - 15504;
        c.S1 = c.A1 - 28;
        c.S4 = 2149318656;
        c.S4 = c.S4 - 20232;
        c.S3 = c.A1 - 16;
        // ORs 8388608 into the word at S0+52 and moves the step from 0 to 1, so later calls go to
        // PrintNext.
        c.V0 = mem.ReadU32((uint)(c.S0 + 52));
        c.V1 = 8388608;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32((uint)(c.S0 + 52), c.V0);
        c.V0 = mem.ReadU16((uint)(c.S0 + 44));
        c.V1 = mem.ReadU32((uint)(c.A1));
        c.V0 = c.V0 + 1;
        mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        // Copies the word at -15504 into the object at offset 100, then calls func_801B786C with
        // A0 = 0.
        mem.WriteU32((uint)(c.S0 + 100), c.V1);
        c.RA = 2149284504;
        func_801B786C(c, m);
        do {
            Interrupts.Poll(c, m);
            // Each code is one byte read through the cursor, which moves forward one byte before
            // the code is handled.
            c.A0 = mem.ReadU32((uint)(c.S1));
            c.V0 = c.A0 + 1;
            mem.WriteU32((uint)(c.S1), c.V0);
            c.A2 = mem.ReadU8((uint)(c.A0));
            c.V0 = 1;
            c.V1 = c.A2 & 65535;
            // Code 1 ends the loop. The cursor is then stored past its operand byte, at ptr + 2.
            if (c.V1 == c.V0) {
                c.V0 = c.A0 + 2;
                break;
            }
            c.V0 = c.A0 + 2;
            c.A0 = c.A2;
            c.RA = 2149284548;
            // Any other code is passed in A0 to the routine at 2149284028. A nonzero result is the
            // address of glyph data, and zero means nothing is drawn.
            Dispatcher.Call(c, m, 2149284028);
            c.A0 = c.V0;
            if (c.A0 == (uint)0) {
                c.V1 = c.S2 & 65535;
            } else {
                c.V1 = c.S2 & 65535;
                // V1 = slot * 96, computed as (slot * 3) << 5. For example, slot 2 gives byte
                // offset 192 in the buffer.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 5;
                c.V1 = c.V0 + c.S4;
                c.A1 = 0;
                // Copies 48 halfwords (96 bytes) into the slot, so the upload below reads from the
                // shared buffer.
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((uint)(c.A0));
                    c.A0 = c.A0 + 2;
                    c.A1 += 1;
                    mem.WriteU16((uint)(c.V1), (ushort)c.V0);
                    c.V0 = (uint)((int)c.A1 < 48 ? 1 : 0);
                    if (c.V0 == (uint)0) {
                        break;
                    }
                    c.V1 = c.V1 + 2;
                } while(true);
                c.V1 = c.V1 + 2;
                c.V0 = c.S2 & 65535;
                c.A0 = c.V0 << 1;
                c.A0 += c.V0;
                c.A0 = c.A0 << 5;
                c.A0 = c.A0 + c.S4;
                c.A1 = 0;
                c.A2 = 0;
                c.V0 = 12;
                // LoadTPage takes its fifth to seventh arguments from SP+16, +20 and +24. These
                // are y = row << 4 masked to 16 bits (row 3 gives 48), width 12 and height 16. x
                // comes in A3 from the position at -15524, and A1 and A2 are 0.
                mem.WriteU32((uint)(c.SP + 20), c.V0);
                c.V0 = 16;
                mem.WriteU32((uint)(c.SP + 24), c.V0);
                c.V0 = (uint)(short)mem.ReadU16((uint)(c.S3));
                c.A3 = (uint)(short)mem.ReadU16((uint)(c.S3 - 4));
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 & 65535;
                mem.WriteU32((uint)(c.SP + 16), c.V0);
                c.RA = 2149284676;
                SoTN_main.LoadTPage(c, m);
                c.A0 = mem.ReadU16((uint)(c.S3 - 4));
                c.V0 = mem.ReadU16((uint)(c.S3 - 2));
                // Advances the position by 3, or by 11 when the new position minus the base at
                // -15522 falls in 56..63. The 16-bit mask turns negative differences into large
                // values that fail the < 8 test. For example, base 0 and position 53 give 56, so
                // the position becomes 64.
                c.V1 = c.A0 + 3;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 - 56;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
                if (c.V0 == (uint)0) {
                    mem.WriteU16((uint)(c.S3 - 4), (ushort)c.V1);
                } else {
                    mem.WriteU16((uint)(c.S3 - 4), (ushort)c.V1);
                    c.V0 = c.A0 + 11;
                    mem.WriteU16((uint)(c.S3 - 4), (ushort)c.V0);
                }
                c.S2 = c.S2 + 1;
                continue;
            }
            // A code with no glyph advances the position by 2, or by 10 under the same 56..63
            // rule.
            c.A0 = mem.ReadU16((uint)(c.S1 + 8));
            c.V0 = mem.ReadU16((uint)(c.S1 + 10));
            c.V1 = c.A0 + 2;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 - 56;
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
            if (c.V0 == (uint)0) {
                mem.WriteU16((uint)(c.S1 + 8), (ushort)c.V1);
            } else {
                mem.WriteU16((uint)(c.S1 + 8), (ushort)c.V1);
                c.V0 = c.A0 + 10;
                mem.WriteU16((uint)(c.S1 + 8), (ushort)c.V0);
            }
        } while(true);
        // Code 1 stores the cursor past its operand. It then sets the position to the operand byte
        // plus the base and adds 1 to the row. For example, operand 4 with base 16 gives position
        // 20.
        mem.WriteU32((uint)(c.S1), c.V0);
        c.V0 = mem.ReadU8((uint)(c.A0 + 1));
        c.V1 = mem.ReadU16((uint)(c.S1 + 12));
        c.A0 = mem.ReadU16((uint)(c.S1 + 10));
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 + c.A0;
        mem.WriteU16((uint)(c.S1 + 8), (ushort)c.V0);
        mem.WriteU16((uint)(c.S1 + 12), (ushort)c.V1);
    }

    /// <summary>
    /// Handles one code per call while the flag at -15518 is set. It returns true when the flag is
    /// clear or a glyph code was handled, and false for codes 0 to 3, which stops the caller's
    /// shared countdowns.
    /// </summary>
    private static bool func_801B79D4_PrintNext(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A3 = 2149318656;
        c.A3 = c.A3 - 15518;
        c.V0 = mem.ReadU16((uint)(c.A3));
        if (c.V0 == (uint)0) {
            return true;
        }
        // The cursor word is at A3 - 14, which is -15532, the same cursor Open uses.
        c.A0 = mem.ReadU32((uint)(c.A3 - 14));
        c.V0 = c.A0 + 1;
        mem.WriteU32((uint)(c.A3 - 14), c.V0);
        c.A2 = mem.ReadU8((uint)(c.A0));
        c.V0 = 1;
        c.V1 = c.A2 & 65535;
        // Code 1 starts a new row. The position becomes operand + base, and the row adds 1,
        // wrapping to 0 at 16, so row 15 becomes 0. The flag is cleared, so nothing more prints
        // until main's countdown at -15514 reaches 0 and sets it again.
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            c.V0 = c.A0 + 2;
            mem.WriteU32((uint)(c.A3 - 14), c.V0);
            c.V1 = mem.ReadU8((uint)(c.A0 + 1));
            c.A0 = 2149318656;
            c.A0 = mem.ReadU16((uint)(c.A0 - 15522));
            c.V0 = 2149318656;
            c.V0 = mem.ReadU16((uint)(c.V0 - 15520));
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 + 1;
            c.At = 2149318656;
            mem.WriteU16((uint)(c.At - 15520), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
            c.At = 2149318656;
            mem.WriteU16((uint)(c.At - 15524), (ushort)c.V1);
            if (c.V0 == (uint)0) {
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15520), (ushort)0);
            }
            mem.WriteU16((uint)(c.A3), (ushort)0);
            c.V0 = 0;
            return false;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != (uint)0) {
            // Code 0 ends the text. The object's step becomes 7, and the countdown at A3 + 4
            // (-15514) is set to 1024 for step 7 to run down.
            if (c.V1 == (uint)0) {
                c.V0 = 0;
                c.V1 = 7;
                mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V1);
                c.V1 = 1024;
                mem.WriteU16((uint)(c.A3 + 4), (ushort)c.V1);
                return false;
            }
            c.V0 = 0;
            c.V0 = c.A2 & 128;
        } else {
            c.V0 = 2;
            // Code 2 does the same row change as code 1. It then moves list entries at or past the
            // new row down by 6 and lengthens the timing values.
            if (c.V1 == c.V0) {
                c.V0 = 3;
                c.V0 = c.A0 + 2;
                mem.WriteU32((uint)(c.A3 - 14), c.V0);
                c.V1 = mem.ReadU8((uint)(c.A0 + 1));
                c.A0 = 2149318656;
                c.A0 = mem.ReadU16((uint)(c.A0 - 15522));
                c.V0 = 2149318656;
                c.V0 = mem.ReadU16((uint)(c.V0 - 15520));
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V0 + 1;
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15520), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15524), (ushort)c.V1);
                if (c.V0 != (uint)0) {
                    c.A1 = 0;
                } else {
                    c.A1 = 0;
                    c.At = 2149318656;
                    mem.WriteU16((uint)(c.At - 15520), (ushort)0);
                }
                c.V0 = 2149318656;
                c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 - 15520));
                // Starts from the head at A3 + 10 (-15508) and takes two next-pointer hops per
                // row. Row 3 ends 6 nodes along, and row 0 stays on the head. That node's halfword
                // at +10 becomes the threshold.
                c.A0 = mem.ReadU32((uint)(c.A3 + 10));
                if ((int)c.V0 > 0) {
                    c.V1 = c.V0;
                    c.A1 = c.A1 + 1;
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = mem.ReadU32((uint)(c.A0));
                        c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
                        c.A0 = mem.ReadU32((uint)(c.A0));
                        if (c.V0 == (uint)0) {
                            break;
                        }
                        c.A1 += 1;
                    } while(true);
                    c.A1 = c.A1 + 1;
                    c.A1 -= 1;
                }
                c.V0 = mem.ReadU16((uint)(c.A0 + 10));
                c.A0 = 2149318656;
                c.A0 = mem.ReadU32((uint)(c.A0 - 15508));
                // Each node whose signed halfword at +10 is at least the threshold gets 6 added to
                // +10 and to +20. The walk stops at a null next pointer.
                if (c.A0 != (uint)0) {
                    c.V0 = c.V0 << 16;
                    c.A2 = (uint)((int)c.V0 >> 16);
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)(short)mem.ReadU16((uint)(c.A0 + 10));
                        c.A1 = c.V0;
                        c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
                        if (c.V0 != (uint)0) {
                            c.V0 = c.A1 + 6;
                        } else {
                            c.V0 = c.A1 + 6;
                            c.V1 = mem.ReadU16((uint)(c.A0 + 20));
                            mem.WriteU16((uint)(c.A0 + 10), (ushort)c.V0);
                            c.V1 = c.V1 + 6;
                            mem.WriteU16((uint)(c.A0 + 20), (ushort)c.V1);
                        }
                        c.A0 = mem.ReadU32((uint)(c.A0));
                    } while (c.A0 != (uint)0);
                } else {
                    c.V0 = c.V0 << 16;
                }
                // Clears the flag and adds 24 to the countdown at -15514. It also adds 6 to the
                // halfword at -15516, which main's list update uses as its rewind value.
                c.V0 = 0;
                c.V1 = 2149318656;
                c.V1 = c.V1 - 15514;
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15518), (ushort)0);
                c.A0 = mem.ReadU16((uint)(c.V1));
                c.A1 = 2149318656;
                c.A1 = mem.ReadU16((uint)(c.A1 - 15516));
                c.A0 = c.A0 + 24;
                c.A1 = c.A1 + 6;
                mem.WriteU16((uint)(c.V1), (ushort)c.A0);
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15516), (ushort)c.A1);
                return false;
            }
            c.V0 = 3;
            // Code 3 works like code 2, but shifts nodes by 12, adds 48 to the countdown and adds
            // 12 to -15516.
            if (c.V1 == c.V0) {
                c.V0 = c.A0 + 2;
                mem.WriteU32((uint)(c.A3 - 14), c.V0);
                c.V1 = mem.ReadU8((uint)(c.A0 + 1));
                c.A0 = 2149318656;
                c.A0 = mem.ReadU16((uint)(c.A0 - 15522));
                c.V0 = 2149318656;
                c.V0 = mem.ReadU16((uint)(c.V0 - 15520));
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V0 + 1;
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15520), (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15524), (ushort)c.V1);
                if (c.V0 != (uint)0) {
                    c.A1 = 0;
                } else {
                    c.A1 = 0;
                    c.At = 2149318656;
                    mem.WriteU16((uint)(c.At - 15520), (ushort)0);
                }
                c.V0 = 2149318656;
                c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 - 15520));
                c.A0 = mem.ReadU32((uint)(c.A3 + 10));
                if ((int)c.V0 > 0) {
                    c.V1 = c.V0;
                    c.A1 = c.A1 + 1;
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = mem.ReadU32((uint)(c.A0));
                        c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
                        c.A0 = mem.ReadU32((uint)(c.A0));
                        if (c.V0 == (uint)0) {
                            break;
                        }
                        c.A1 += 1;
                    } while(true);
                    c.A1 = c.A1 + 1;
                    c.A1 -= 1;
                }
                c.V0 = mem.ReadU16((uint)(c.A0 + 10));
                c.A0 = 2149318656;
                c.A0 = mem.ReadU32((uint)(c.A0 - 15508));
                if (c.A0 != (uint)0) {
                    c.V0 = c.V0 << 16;
                    c.A2 = (uint)((int)c.V0 >> 16);
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)(short)mem.ReadU16((uint)(c.A0 + 10));
                        c.A1 = c.V0;
                        c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
                        if (c.V0 != (uint)0) {
                            c.V0 = c.A1 + 12;
                        } else {
                            c.V0 = c.A1 + 12;
                            c.V1 = mem.ReadU16((uint)(c.A0 + 20));
                            mem.WriteU16((uint)(c.A0 + 10), (ushort)c.V0);
                            c.V1 = c.V1 + 12;
                            mem.WriteU16((uint)(c.A0 + 20), (ushort)c.V1);
                        }
                        c.A0 = mem.ReadU32((uint)(c.A0));
                    } while (c.A0 != (uint)0);
                } else {
                    c.V0 = c.V0 << 16;
                }
                c.V0 = 0;
                c.V1 = 2149318656;
                c.V1 = c.V1 - 15514;
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15518), (ushort)0);
                c.A0 = mem.ReadU16((uint)(c.V1));
                c.A1 = 2149318656;
                c.A1 = mem.ReadU16((uint)(c.A1 - 15516));
                c.A0 = c.A0 + 48;
                c.A1 = c.A1 + 12;
                mem.WriteU16((uint)(c.V1), (ushort)c.A0);
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15516), (ushort)c.A1);
                return false;
            }
            c.V0 = c.A0 + 2;
            c.V0 = c.A2 & 128;
        }
        // Any other code is a glyph. A byte with 128 clear goes to the same routine as in Open. A
        // byte with 128 set is combined with the next byte into (first << 8) | second, so 130 then
        // 5 gives 33285. That value is passed to the function whose address is stored at
        // 2147745792 - 14336.
        if (c.V0 == (uint)0) {
            c.A1 = 0;
            c.A0 = c.A2 & 255;
            c.RA = 2149285612;
            Dispatcher.Call(c, m, 2149284028);
            c.A0 = c.V0;
        } else {
            c.A1 = 0;
            c.V1 = 2149318656;
            c.V1 = c.V1 - 15532;
            // The second byte comes through the cursor at -15532, which moves forward one more
            // byte.
            c.A0 = mem.ReadU32((uint)(c.V1));
            c.V0 = c.A0 + 1;
            mem.WriteU32((uint)(c.V1), c.V0);
            c.V1 = mem.ReadU8((uint)(c.A0));
            c.V0 = c.A2 << 8;
            c.A2 = c.V1 | c.V0;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14336));
            c.A0 = c.A2 & 65535;
            c.RA = 2149285596;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.V0;
        }
        // With no glyph, the position advances by 3, or by 11 in the 56..63 window, and nothing is
        // drawn.
        if (c.A0 == (uint)0) {
            c.A1 = 0;
            c.A1 = 2149318656;
            c.A1 = c.A1 - 15524;
            c.A0 = mem.ReadU16((uint)(c.A1));
            c.V0 = 2149318656;
            c.V0 = mem.ReadU16((uint)(c.V0 - 15522));
            c.V1 = c.A0 + 3;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 - 56;
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
            if (c.V0 == (uint)0) {
                mem.WriteU16((uint)(c.A1), (ushort)c.V1);
            } else {
                mem.WriteU16((uint)(c.A1), (ushort)c.V1);
                c.V0 = c.A0 + 11;
                mem.WriteU16((uint)(c.A1), (ushort)c.V0);
            }
        } else {
            // The returned address is uploaded as is, with no copy into the slot buffer. It uses
            // the same 12 by 16 size and row-based y as Open.
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 12;
            mem.WriteU32((uint)(c.SP + 20), c.V0);
            c.V0 = 16;
            mem.WriteU32((uint)(c.SP + 24), c.V0);
            c.V0 = 2149318656;
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 - 15520));
            c.A3 = 2149318656;
            c.A3 = (uint)(short)mem.ReadU16((uint)(c.A3 - 15524));
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 & 65535;
            mem.WriteU32((uint)(c.SP + 16), c.V0);
            c.RA = 2149285676;
            SoTN_main.LoadTPage(c, m);
            c.A0 = 2149318656;
            c.A0 = mem.ReadU16((uint)(c.A0 - 15524));
            c.V0 = 2149318656;
            c.V0 = mem.ReadU16((uint)(c.V0 - 15522));
            c.V1 = c.A0 + 3;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 - 56;
            c.V0 = c.V0 & 65535;
            c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
            c.At = 2149318656;
            // The position is written as +3 before the window test and overwritten with +11 when
            // the test passes.
            mem.WriteU16((uint)(c.At - 15524), (ushort)c.V1);
            if (c.V0 == (uint)0) {
                c.V0 = c.A0 + 11;
            } else {
                c.V0 = c.A0 + 11;
                c.At = 2149318656;
                mem.WriteU16((uint)(c.At - 15524), (ushort)c.V0);
            }
        }
        // A glyph code returns true, so the caller's countdowns still run on this call.
        return true;
    }

    /// <summary>
    /// Opens eight events with OpenEvent inside a critical section and stores each handle. It then
    /// leaves the section and enables the handles in the same order. The first four use descriptor
    /// 4093640704 | 1 with specs 4, 32768, 256 and 8192. The last four use 4026531840 | 17 with the
    /// same specs. All use mode 8192 and a handler of 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetupEvents_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32((c.SP + 16), c.RA);
        c.RA = 2149286144;
        SoTN_main.EnterCriticalSection(c, m);
        c.A0 = 4093640704;
        c.A0 = c.A0 | 1;
        c.A1 = 4;
        c.A2 = 8192;
        c.A3 = 0;
        c.RA = 2149286168;
        SoTN_main.OpenEvent(c, m);
        c.A0 = 4093640704;
        c.A0 = c.A0 | 1;
        c.A1 = 32768;
        c.A2 = 8192;
        c.At = 2147942400;
        // Each handle is stored after the next call's arguments are loaded, while V0 still holds
        // the previous OpenEvent result. The first four go to 2147942400 + 12392, 12396, 12400 and
        // 12408.
        mem.WriteU32((uint)(c.At + 12392), c.V0);
        c.A3 = 0;
        c.RA = 2149286200;
        SoTN_main.OpenEvent(c, m);
        c.A0 = 4093640704;
        c.A0 = c.A0 | 1;
        c.A1 = 256;
        c.A2 = 8192;
        c.At = 2147942400;
        mem.WriteU32((uint)(c.At + 12396), c.V0);
        c.A3 = 0;
        c.RA = 2149286232;
        SoTN_main.OpenEvent(c, m);
        c.A0 = 4093640704;
        c.A0 = c.A0 | 1;
        c.A1 = 8192;
        c.A2 = 8192;
        c.At = 2147942400;
        mem.WriteU32((uint)(c.At + 12400), c.V0);
        c.A3 = 0;
        c.RA = 2149286264;
        SoTN_main.OpenEvent(c, m);
        c.A0 = 4026531840;
        c.A0 = c.A0 | 17;
        c.A1 = 4;
        c.A2 = 8192;
        c.At = 2147942400;
        mem.WriteU32((uint)(c.At + 12408), c.V0);
        c.A3 = 0;
        c.RA = 2149286296;
        SoTN_main.OpenEvent(c, m);
        c.A0 = 4026531840;
        c.A0 = c.A0 | 17;
        c.A1 = 32768;
        c.A2 = 8192;
        c.At = 2148007936;
        // The second four handles go to 2148007936 - 4136, - 4132, - 4128 and + 28644.
        mem.WriteU32((uint)(c.At - 4136), c.V0);
        c.A3 = 0;
        c.RA = 2149286328;
        SoTN_main.OpenEvent(c, m);
        c.A0 = 4026531840;
        c.A0 = c.A0 | 17;
        c.A1 = 256;
        c.A2 = 8192;
        c.At = 2148007936;
        mem.WriteU32((uint)(c.At - 4132), c.V0);
        c.A3 = 0;
        c.RA = 2149286360;
        SoTN_main.OpenEvent(c, m);
        c.A0 = 4026531840;
        c.A0 = c.A0 | 17;
        c.A1 = 8192;
        c.A2 = 8192;
        c.At = 2148007936;
        mem.WriteU32((uint)(c.At - 4128), c.V0);
        c.A3 = 0;
        c.RA = 2149286392;
        SoTN_main.OpenEvent(c, m);
        c.At = 2148007936;
        mem.WriteU32((uint)(c.At + 28644), c.V0);
        c.RA = 2149286408;
        // EnableEvent runs only after the critical section ends, reading each handle back from
        // where it was stored.
        SoTN_main.ExitCriticalSection(c, m);
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32((uint)(c.A0 + 12392));
        c.RA = 2149286424;
        SoTN_main.EnableEvent(c, m);
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32((uint)(c.A0 + 12396));
        c.RA = 2149286440;
        SoTN_main.EnableEvent(c, m);
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32((uint)(c.A0 + 12400));
        c.RA = 2149286456;
        SoTN_main.EnableEvent(c, m);
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32((uint)(c.A0 + 12408));
        c.RA = 2149286472;
        SoTN_main.EnableEvent(c, m);
        c.A0 = 2148007936;
        c.A0 = mem.ReadU32((uint)(c.A0 - 4136));
        c.RA = 2149286488;
        SoTN_main.EnableEvent(c, m);
        c.A0 = 2148007936;
        c.A0 = mem.ReadU32((uint)(c.A0 - 4132));
        c.RA = 2149286504;
        SoTN_main.EnableEvent(c, m);
        c.A0 = 2148007936;
        c.A0 = mem.ReadU32((uint)(c.A0 - 4128));
        c.RA = 2149286520;
        SoTN_main.EnableEvent(c, m);
        c.A0 = 2148007936;
        c.A0 = mem.ReadU32((uint)(c.A0 + 28644));
        c.RA = 2149286536;
        SoTN_main.EnableEvent(c, m);
        c.RA = mem.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 24;
        return;
    }

    /// <summary>
    /// Returns in V0 the index, 1 to 4, of the first handle at 2147942400 + 12392, 12396, 12400 and
    /// 12408 for which TestEvent returns 1. They are tested in that order, so an earlier handle
    /// wins when several are set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void _peek_event_with_retry_sel(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.A0 = 2147942400;
        c.A0 = mem.ReadU32((uint)(c.A0 + 12392));
        c.SP -= 24;
        mem.WriteU32((c.SP + 20), c.RA);
        mem.WriteU32((c.SP + 16), c.S0);
        c.RA = 2149286576;
        SoTN_main.TestEvent(c, m);
        // S0 holds 1, the TestEvent result that counts as a hit. S0 is saved so it can be reused
        // across the calls.
        c.S0 = 1;
        if (c.V0 == c.S0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            c.A0 = 2147942400;
            c.A0 = mem.ReadU32((uint)(c.A0 + 12396));
            c.RA = 2149286604;
            SoTN_main.TestEvent(c, m);
            if (c.V0 == c.S0) {
                c.V0 = 2;
            } else {
                c.V0 = 2;
                c.A0 = 2147942400;
                c.A0 = mem.ReadU32((uint)(c.A0 + 12400));
                c.RA = 2149286628;
                SoTN_main.TestEvent(c, m);
                if (c.V0 == c.S0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    c.A0 = 2147942400;
                    c.A0 = mem.ReadU32((uint)(c.A0 + 12408));
                    c.RA = 2149286652;
                    SoTN_main.TestEvent(c, m);
                    if (c.V0 == c.S0) {
                        c.V0 = 4;
                    } else {
                        c.V0 = 4;
                        // When no handle is hit, the word at 2149318656 - 15624 decides the
                        // result. Its sign bit, shifted down and masked, gives 2 if the word was
                        // negative and 0 otherwise. The word is decremented afterwards, so a call
                        // from 0 returns 0 and leaves -1, and the next empty call returns 2.
                        c.V1 = 2149318656;
                        c.V1 = mem.ReadU32((uint)(c.V1 - 15624));
                        c.V0 = (uint)((int)c.V1 >> 31);
                        c.V0 = c.V0 & 2;
                        c.V1 -= 1;
                        c.At = 2149318656;
                        mem.WriteU32((uint)(c.At - 15624), c.V1);
                    }
                }
            }
        }
        c.RA = mem.ReadU32((uint)(c.SP + 20));
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 24;
    }
}
