/*
 * Both methods work on emulated CPU registers and memory: arguments arrive in A0–A3 and in the
 * caller's stack words, results leave in V0, and each method saves the registers it uses in its
 * own stack frame and restores them before returning. func_801C88C4 takes four corner vertices and
 * a 52-byte template and splits the quad into two halves. It passes each half to RotTransPers4,
 * then either writes the finished copy into the next buffer of a chain (each buffer's first word
 * points to the next) or recurses with one depth level less. RNO2_UpdateBodyDisplay updates one
 * four-corner record reached through a global pointer, choosing setup, a pulsing animation or a
 * fade step by the value in A1.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rno2 {

    /// <summary>
    /// A0–A3 point to four 8-byte vertices, of which the first three halfwords are used. The
    /// caller's stack words at +16, +20, +24 and +28 hold the template pointer, the depth, the
    /// first destination buffer and a 144-byte work area. Returns in V0 the next unused destination
    /// buffer, or 0 once the chain has run out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C88C4(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 128;
        c.T0 = c.A0;
        // With the 128-byte frame in place, the caller's stack arguments sit at 0x90–0x9C; the
        // depth at 0x94 is read later as offset 148.
        c.T3 = a.ReadU32(0x98 + c.SP);
        c.T4 = a.ReadU32(0x9C + c.SP);
        c.T2 = a.ReadU32(0x90 + c.SP);
        c.T1 = c.A1;
        a.WriteU32(0x7C + c.SP, c.RA);
        a.WriteU32(0x78 + c.SP, c.FP);
        a.WriteU32(0x74 + c.SP, c.S7);
        a.WriteU32(0x70 + c.SP, c.S6);
        a.WriteU32(0x6C + c.SP, c.S5);
        a.WriteU32(0x68 + c.SP, c.S4);
        a.WriteU32(0x64 + c.SP, c.S3);
        a.WriteU32(0x60 + c.SP, c.S2);
        a.WriteU32(0x5C + c.SP, c.S1);
        // A null destination returns 0 at once; recursive calls rely on this to stop when an
        // earlier half has already used up the chain.
        if (c.T3 == 0) {
            a.WriteU32(0x58 + c.SP, c.S0);
            c.V0 = 0;
        }
        else {
            a.WriteU32(0x58 + c.SP, c.S0);
            // The work area is split into three parts: 52 bytes at S7 for the copied template, a
            // 72-byte grid of nine 8-byte vertex slots at S5, and a 20-byte table of byte pairs at
            // S6. T4 moves past all 144 bytes so a recursive call gets its own area and does not
            // overwrite this one.
            c.S7 = c.T4;
            c.T4 += 0x34;
            c.S5 = c.T4;
            c.T4 += 0x48;
            c.S6 = c.T4;
            c.T4 += 0x14;
            // The four input vertices are copied with unaligned word reads and writes into grid
            // slots 0, 2, 6 and 8, so the source pointers need no 4-byte alignment.
            c.V0 = a.ReadWordLeft(c.V0, 3 + c.T0);
            c.V0 = a.ReadWordRight(c.V0, c.T0 + 0);
            c.V1 = a.ReadWordLeft(c.V1, 7 + c.T0);
            c.V1 = a.ReadWordRight(c.V1, c.T0 + 4);
            a.WriteWordLeft(3 + c.S5, c.V0);
            a.WriteWordRight(c.S5 + 0, c.V0);
            a.WriteWordLeft(7 + c.S5, c.V1);
            a.WriteWordRight(c.S5 + 4, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, 3 + c.T1);
            c.V0 = a.ReadWordRight(c.V0, c.T1 + 0);
            c.V1 = a.ReadWordLeft(c.V1, 7 + c.T1);
            c.V1 = a.ReadWordRight(c.V1, c.T1 + 4);
            a.WriteWordLeft(19 + c.S5, c.V0);
            a.WriteWordRight(c.S5 + 16, c.V0);
            a.WriteWordLeft(23 + c.S5, c.V1);
            a.WriteWordRight(c.S5 + 20, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, 3 + c.A2);
            c.V0 = a.ReadWordRight(c.V0, c.A2 + 0);
            c.V1 = a.ReadWordLeft(c.V1, 7 + c.A2);
            c.V1 = a.ReadWordRight(c.V1, c.A2 + 4);
            a.WriteWordLeft(51 + c.S5, c.V0);
            a.WriteWordRight(c.S5 + 48, c.V0);
            a.WriteWordLeft(55 + c.S5, c.V1);
            a.WriteWordRight(c.S5 + 52, c.V1);
            c.V0 = a.ReadWordLeft(c.V0, 3 + c.A3);
            c.V0 = a.ReadWordRight(c.V0, c.A3 + 0);
            c.V1 = a.ReadWordLeft(c.V1, 7 + c.A3);
            c.V1 = a.ReadWordRight(c.V1, c.A3 + 4);
            a.WriteWordLeft(67 + c.S5, c.V0);
            a.WriteWordRight(c.S5 + 64, c.V0);
            a.WriteWordLeft(71 + c.S5, c.V1);
            a.WriteWordRight(c.S5 + 68, c.V1);
            c.A3 = c.S7;
            c.A2 = c.T2;
            // Slot 3 becomes the midpoint of slots 0 and 6, and slot 5 the midpoint of slots 2 and
            // 8, for each of the three halfwords, rounded as (a + b + 1) >> 1 on sign-extended
            // values. For 100 and 103 this gives 102; for -3 and 0 it gives -1. Slots 1, 4 and 7
            // are never filled or read.
            c.V0 = (uint)(short)a.ReadU16(c.S5);
            c.V1 = (uint)(short)a.ReadU16(48 + c.S5);
            c.A0 = (uint)(short)a.ReadU16(50 + c.S5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)a.ReadU16(2 + c.S5);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(24 + c.S5, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(4 + c.S5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(52 + c.S5);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(26 + c.S5, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(16 + c.S5);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)a.ReadU16(64 + c.S5);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(28 + c.S5, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(66 + c.S5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(18 + c.S5);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(40 + c.S5, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(68 + c.S5);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)a.ReadU16(20 + c.S5);
            c.A0 = (uint)((int)c.A0 >> 1);
            a.WriteU16(42 + c.S5, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(44 + c.S5, (ushort)c.V0);
            // The byte pairs at template offsets 12, 24, 36 and 48 go to pair slots 0, 2, 6 and 8
            // of the S6 table, matching the vertex slot numbering.
            c.V0 = (uint)(sbyte)a.ReadU8(12 + c.T2);
            c.V1 = (uint)(sbyte)a.ReadU8(13 + c.T2);
            a.WriteU8(0 + c.S6, (byte)c.V0);
            a.WriteU8(1 + c.S6, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(24 + c.T2);
            c.V1 = (uint)(sbyte)a.ReadU8(25 + c.T2);
            a.WriteU8(4 + c.S6, (byte)c.V0);
            a.WriteU8(5 + c.S6, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(36 + c.T2);
            c.V1 = (uint)(sbyte)a.ReadU8(37 + c.T2);
            a.WriteU8(12 + c.S6, (byte)c.V0);
            a.WriteU8(13 + c.S6, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(48 + c.T2);
            c.V1 = (uint)(sbyte)a.ReadU8(49 + c.T2);
            a.WriteU8(16 + c.S6, (byte)c.V0);
            a.WriteU8(17 + c.S6, (byte)c.V1);
            // Pairs for slots 3 and 5 are averaged the same way but on unsigned bytes, so the
            // largest result, (255 + 255 + 1) >> 1 = 255, still fits a byte.
            c.V0 = a.ReadU8(c.S6);
            c.V1 = a.ReadU8(12 + c.S6);
            c.T0 = c.A2 + 48;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(6 + c.S6, (byte)c.V0);
            c.V0 = a.ReadU8(1 + c.S6);
            c.V1 = a.ReadU8(13 + c.S6);
            c.A0 = a.ReadU8(16 + c.S6);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = a.ReadU8(4 + c.S6);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(7 + c.S6, (byte)c.V0);
            c.V0 = a.ReadU8(5 + c.S6);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = a.ReadU8(17 + c.S6);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU8(10 + c.S6, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU8(11 + c.S6, (byte)c.V0);
            // Copies the 52-byte template into S7: three 16-byte blocks until the source reaches
            // template + 48, then the final word after the loop.
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(4 + c.A2);
                c.A0 = a.ReadU32(8 + c.A2);
                c.A1 = a.ReadU32(12 + c.A2);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(4 + c.A3, c.V1);
                a.WriteU32(8 + c.A3, c.A0);
                a.WriteU32(12 + c.A3, c.A1);
                c.A2 += 16;
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 += 16;
            } while (true);
            c.A3 += 16;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            // Each of the two passes reads four signed halfword slot numbers from a fixed table,
            // moving S4 forward 8 bytes per pass, so the second pass uses the next four entries.
            c.S4 = 0x80180000 + 8856;
            // SP+48 counts passes; SP+56 holds the end address that the destination copy loop
            // stops at.
            a.WriteU32(48 + c.SP, 0);
            c.T5 = 48 + c.S7;
            a.WriteU32(56 + c.SP, c.T5);
            do {
                Interrupts.Poll(c, m);
                c.S0 = (uint)(short)a.ReadU16(c.S4);
                c.S4 += 2;
                c.S1 = (uint)(short)a.ReadU16(c.S4);
                c.S4 += 2;
                c.S2 = (uint)(short)a.ReadU16(c.S4);
                c.S4 += 2;
                c.S3 = (uint)(short)a.ReadU16(c.S4);
                c.S4 += 2;
                // Stack arguments for RotTransPers4: output slots at offsets 8, 20, 32 and 44 of
                // the copy, and two scratch words at SP+40 and SP+44.
                c.V0 = 8 + c.S7;
                a.WriteU32(16 + c.SP, c.V0);
                c.V0 = 20 + c.S7;
                a.WriteU32(20 + c.SP, c.V0);
                c.V0 = 32 + c.S7;
                a.WriteU32(24 + c.SP, c.V0);
                c.V0 = 44 + c.S7;
                a.WriteU32(28 + c.SP, c.V0);
                c.V0 = 40 + c.SP;
                a.WriteU32(32 + c.SP, c.V0);
                c.V0 = 44 + c.SP;
                a.WriteU32(36 + c.SP, c.V0);
                // T0–T4 are stored in the frame because the call may change them; they are
                // reloaded right after it returns.
                a.WriteU32(76 + c.SP, c.T3);
                a.WriteU32(80 + c.SP, c.T4);
                // Slot numbers are scaled by 8 to address 8-byte vertices in the grid, so slot 3
                // maps to S5 + 24.
                c.V0 = c.S0 << 3;
                c.T2 = c.S5 + c.V0;
                c.A0 = c.T2;
                c.V0 = c.S1 << 3;
                c.T1 = c.S5 + c.V0;
                c.A1 = c.T1;
                c.V0 = c.S2 << 3;
                c.T0 = c.S5 + c.V0;
                c.A2 = c.T0;
                c.V0 = c.S3 << 3;
                c.FP = c.S5 + c.V0;
                c.A3 = c.FP;
                a.WriteU32(64 + c.SP, c.T0);
                a.WriteU32(68 + c.SP, c.T1);
                a.WriteU32(72 + c.SP, c.T2);
                c.RA = 0x801C0000 + 35776;
                SoTN_main.RotTransPers4(c, m);
                // Slot numbers scaled by 2 pick the matching byte pair from S6, written into the
                // copy at offsets 12, 24, 36 and 48, where the template had its pairs.
                c.S0 = c.S0 << 1;
                c.S0 = c.S0 + c.S6;
                c.V0 = (uint)(sbyte)a.ReadU8(c.S0);
                c.V1 = (uint)(sbyte)a.ReadU8(1 + c.S0);
                a.WriteU8(12 + c.S7, (byte)c.V0);
                a.WriteU8(13 + c.S7, (byte)c.V1);
                c.S1 = c.S1 << 1;
                c.S1 = c.S1 + c.S6;
                c.V0 = (uint)(sbyte)a.ReadU8(c.S1);
                c.V1 = (uint)(sbyte)a.ReadU8(1 + c.S1);
                a.WriteU8(24 + c.S7, (byte)c.V0);
                a.WriteU8(25 + c.S7, (byte)c.V1);
                c.S2 = c.S2 << 1;
                c.S2 = c.S2 + c.S6;
                c.V0 = (uint)(sbyte)a.ReadU8(c.S2);
                c.V1 = (uint)(sbyte)a.ReadU8(1 + c.S2);
                a.WriteU8(36 + c.S7, (byte)c.V0);
                a.WriteU8(37 + c.S7, (byte)c.V1);
                c.S3 = c.S3 << 1;
                c.S3 = c.S3 + c.S6;
                c.V0 = (uint)(sbyte)a.ReadU8(c.S3);
                c.V1 = (uint)(sbyte)a.ReadU8(1 + c.S3);
                a.WriteU8(48 + c.S7, (byte)c.V0);
                a.WriteU8(49 + c.S7, (byte)c.V1);
                c.V0 = 1;
                c.T0 = a.ReadU32(64 + c.SP);
                c.T1 = a.ReadU32(68 + c.SP);
                c.T2 = a.ReadU32(72 + c.SP);
                c.T3 = a.ReadU32(76 + c.SP);
                c.T5 = a.ReadU32(148 + c.SP);
                c.T4 = a.ReadU32(80 + c.SP);
                // At depth 1 the finished copy is written to the destination buffer; any other
                // depth recurses on the chosen half.
                if (c.T5 == c.V0) {
                    c.A0 = c.T2;
                    // The destination's first word is saved before the 52-byte copy overwrites it
                    // and is then put back. That way it still points to the next buffer, which
                    // becomes the new destination.
                    c.T0 = a.ReadU32(c.T3);
                    c.A3 = c.T3;
                    c.A2 = c.S7;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU32(c.A2);
                        c.V1 = a.ReadU32(4 + c.A2);
                        c.A0 = a.ReadU32(8 + c.A2);
                        c.A1 = a.ReadU32(12 + c.A2);
                        a.WriteU32(c.A3, c.V0);
                        a.WriteU32(4 + c.A3, c.V1);
                        a.WriteU32(8 + c.A3, c.A0);
                        a.WriteU32(12 + c.A3, c.A1);
                        c.A2 += 16;
                        c.T5 = a.ReadU32(56 + c.SP);
                        if (c.A2 == c.T5) {
                            break;
                        }
                        c.A3 += 16;
                    } while (true);
                    c.A3 += 16;
                    c.V0 = a.ReadU32(c.A2);
                    a.WriteU32(c.A3, c.V0);
                    a.WriteU32(c.T3, c.T0);
                    c.T3 = c.T0;
                    // A zero link ends the whole call with 0 and skips any remaining pass.
                    if (c.T3 == 0) {
                        c.V0 = 0;
                        break;
                    }
                }
                else {
                    // The recursive call gets the four chosen vertices, the partly filled copy as
                    // its template, depth minus one, the current destination and the work area
                    // past this one. Its result becomes the destination for the next pass.
                    c.A0 = c.T2;
                    c.A1 = c.T1;
                    c.A2 = c.T0;
                    c.T5 = a.ReadU32(148 + c.SP);
                    c.A3 = c.FP;
                    a.WriteU32(16 + c.SP, c.S7);
                    a.WriteU32(24 + c.SP, c.T3);
                    a.WriteU32(28 + c.SP, c.T4);
                    a.WriteU32(80 + c.SP, c.T4);
                    c.V0 = c.T5 - 1;
                    a.WriteU32(20 + c.SP, c.V0);
                    c.RA = 0x801C0000 + 36052;
                    func_801C88C4(c, m);
                    c.T3 = c.V0;
                    c.T4 = a.ReadU32(80 + c.SP);
                }
                // Two passes per call, so depth d fills up to 2^d buffers; depth 2 fills four.
                c.T5 = a.ReadU32(48 + c.SP);
                c.T5 += 1;
                c.V0 = (uint)((int)(c.T5) < (int)(2) ? 1 : 0);
                if (c.V0 != 0) {
                    a.WriteU32(48 + c.SP, c.T5);
                    continue;
                }
                a.WriteU32(48 + c.SP, c.T5);
                c.V0 = c.T3;
                break;
            } while (true);
        }
        // Saved registers are restored from the frame on every path, including the early zero
        // return and the break on a zero link.
        c.RA = a.ReadU32(124 + c.SP);
        c.FP = a.ReadU32(120 + c.SP);
        c.S7 = a.ReadU32(116 + c.SP);
        c.S6 = a.ReadU32(112 + c.SP);
        c.S5 = a.ReadU32(108 + c.SP);
        c.S4 = a.ReadU32(104 + c.SP);
        c.S3 = a.ReadU32(100 + c.SP);
        c.S2 = a.ReadU32(96 + c.SP);
        c.S1 = a.ReadU32(92 + c.SP);
        c.S0 = a.ReadU32(88 + c.SP);
        c.SP += 128;
        return;
    }
    /// <summary>
    /// A0 selects a 12-byte entry of a fixed table, computed as ((A0 &lt;&lt; 1) + A0) &lt;&lt; 2,
    /// so A0 = 2 gives offset 24. A1 picks the step: 0 sets up the record, 1 animates it, 2 fades
    /// it, and any other value leaves it unchanged. The record is the pointer at offset 144 of the
    /// structure behind a global pointer. V0 is 1 only when step 2's brightness call returns 0;
    /// otherwise it is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_UpdateBodyDisplay(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 32;
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000 + 8196;
        a.WriteU32(20 + c.SP, c.S1);
        c.S1 = c.V0 + c.V1;
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.V0 = 1;
        a.WriteU32(24 + c.SP, c.RA);
        a.WriteU32(16 + c.SP, c.S0);
        c.S0 = a.ReadU32(144 + c.V1);
        // Step 1 passes the structure's halfword at offset 130 to rsin and scales the absolute
        // result by the byte at offset 140, then shifts right by 12. For example, 128 * 2048 >> 12
        // = 64.
        if (c.A1 == c.V0) {
            c.V0 = (uint)((int)(c.A1) < (int)(2) ? 1 : 0);
            c.A0 = (uint)(short)a.ReadU16(130 + c.V1);
            c.RA = 0x801C0000 + 36584;
            SoTN_main.rsin(c, m);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V1 = a.ReadU8(140 + c.V1);
            if ((int)(c.V0) < 0) {
                c.V0 = 0 - c.V0;
            }
            {
                long tmp = (long)(int)(c.V1) * (long)(int)(c.V0);
                c.LO = (uint)tmp;
                c.HI = (uint)(tmp >> 32);
            };
            c.V0 = c.LO;
            c.V0 = c.V0 >> 12;
            // The same byte goes to offsets 4, 5 and 6. The word holding them is then copied to
            // offsets 16, 28 and 40, giving all four 12-byte corner groups one value.
            a.WriteU8(6 + c.S0, (byte)c.V0);
            a.WriteU8(5 + c.S0, (byte)c.V0);
            a.WriteU8(4 + c.S0, (byte)c.V0);
            c.V0 = a.ReadU32(4 + c.S0);
            c.V1 = a.ReadU32(4 + c.S0);
            c.A0 = a.ReadU32(4 + c.S0);
            a.WriteU32(16 + c.S0, c.V0);
            a.WriteU32(28 + c.S0, c.V1);
            a.WriteU32(40 + c.S0, c.A0);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 15432);
            // A nonzero halfword at offset 20 mirrors the rectangle, so the entry's halfwords at
            // +8 and +4 are subtracted from the structure's halfword at offset 2 instead of added.
            // The first edge goes to offsets 8 and 32, the opposite edge to 20 and 44.
            c.V0 = a.ReadU16(20 + c.V1);
            if (c.V0 == 0) {
                c.V1 = a.ReadU16(2 + c.V1);
                c.V0 = a.ReadU16(8 + c.S1);
                c.V1 = c.V1 + c.V0;
                c.V0 = c.V1;
                a.WriteU16(32 + c.S0, (ushort)c.V0);
                a.WriteU16(8 + c.S0, (ushort)c.V0);
                c.V0 = a.ReadU16(4 + c.S1);
                c.V0 = c.V0 + c.V1;
            }
            else {
                c.V0 = a.ReadU16(2 + c.V1);
                c.V1 = a.ReadU16(8 + c.S1);
                c.V0 = c.V0 - c.V1;
                c.V1 = c.V0;
                a.WriteU16(32 + c.S0, (ushort)c.V1);
                a.WriteU16(8 + c.S0, (ushort)c.V1);
                c.V1 = a.ReadU16(4 + c.S1);
                c.V0 = c.V0 - c.V1;
            }
            a.WriteU16(44 + c.S0, (ushort)c.V0);
            a.WriteU16(20 + c.S0, (ushort)c.V0);
            // The other axis is never mirrored: the structure's halfword at 6 plus the entry's +10
            // goes to offsets 10 and 22, and adding the entry's +6 gives offsets 34 and 46.
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.V0 = a.ReadU16(10 + c.S1);
            c.V1 = a.ReadU16(6 + c.A0);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.V1;
            a.WriteU16(22 + c.S0, (ushort)c.V0);
            a.WriteU16(10 + c.S0, (ushort)c.V0);
            c.V0 = a.ReadU16(6 + c.S1);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(46 + c.S0, (ushort)c.V0);
            a.WriteU16(34 + c.S0, (ushort)c.V0);
            // The scale byte grows by 8 per call while it is below 128. Starting from 0, it
            // reaches 128 after 16 calls and then stays there.
            c.V0 = a.ReadU8(140 + c.A0);
            c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = a.ReadU8(140 + c.A0);
                c.V0 = c.V0 + 8;
                a.WriteU8(140 + c.A0, (byte)c.V0);
            }
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.A0 = 0x80040000;
            c.A0 = a.ReadU32(c.A0 - 13928);
            // The rsin argument advances by 32 each call and is stored back as a halfword, so it
            // wraps at 16 bits.
            c.V1 = a.ReadU16(130 + c.V0);
            // Bit 1 of a global word chooses 544 or 545 for offset 14.
            c.A0 = c.A0 & 2;
            c.V1 = c.V1 + 32;
            if (c.A0 != 0) {
                a.WriteU16(130 + c.V0, (ushort)c.V1);
                c.V0 = 544;
                a.WriteU16(14 + c.S0, (ushort)c.V0);
            }
            else {
                a.WriteU16(130 + c.V0, (ushort)c.V1);
                c.V0 = 545;
                a.WriteU16(14 + c.S0, (ushort)c.V0);
            }
            c.V0 = 0;
        }
        else {
            // The comparison is signed, so A1 = 0 runs setup and a negative A1 returns 0 without
            // touching the record.
            c.V0 = (uint)((int)(c.A1) < (int)(2) ? 1 : 0);
            if (c.V0 != 0) {
                if (c.A1 == 0) {
                    c.V0 = 0;
                    // Setup turns the entry's bytes at +0 and +2, and those plus +4 and +6, into
                    // the byte pairs at 12/13, 24/25, 36/37 and 48/49. The sums are stored as
                    // bytes and wrap at 256.
                    c.V0 = a.ReadU8(0 + c.S1);
                    a.WriteU8(36 + c.S0, (byte)c.V0);
                    a.WriteU8(12 + c.S0, (byte)c.V0);
                    c.V0 = a.ReadU8(0 + c.S1);
                    c.V1 = a.ReadU8(4 + c.S1);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(48 + c.S0, (byte)c.V0);
                    a.WriteU8(24 + c.S0, (byte)c.V0);
                    c.V0 = a.ReadU8(2 + c.S1);
                    a.WriteU8(25 + c.S0, (byte)c.V0);
                    a.WriteU8(13 + c.S0, (byte)c.V0);
                    c.V0 = a.ReadU8(2 + c.S1);
                    c.V1 = a.ReadU8(6 + c.S1);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU8(49 + c.S0, (byte)c.V0);
                    a.WriteU8(37 + c.S0, (byte)c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = a.ReadU32(c.V1 - 15432);
                    c.V0 = a.ReadU16(20 + c.V1);
                    // Placement matches step 1, with the same mirroring rule driven by the
                    // halfword at offset 20.
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(2 + c.V1);
                        c.V1 = a.ReadU16(8 + c.S1);
                        c.V0 = c.V0 - c.V1;
                        c.V1 = c.V0;
                        a.WriteU16(32 + c.S0, (ushort)c.V1);
                        a.WriteU16(8 + c.S0, (ushort)c.V1);
                        c.V1 = a.ReadU16(4 + c.S1);
                        c.V0 = c.V0 - c.V1;
                    }
                    else {
                        c.V1 = a.ReadU16(2 + c.V1);
                        c.V0 = a.ReadU16(8 + c.S1);
                        c.V1 = c.V1 + c.V0;
                        c.V0 = c.V1;
                        a.WriteU16(32 + c.S0, (ushort)c.V0);
                        a.WriteU16(8 + c.S0, (ushort)c.V0);
                        c.V0 = a.ReadU16(4 + c.S1);
                        c.V0 = c.V0 + c.V1;
                    }
                    a.WriteU16(44 + c.S0, (ushort)c.V0);
                    a.WriteU16(20 + c.S0, (ushort)c.V0);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 - 15432);
                    c.A2 = a.ReadU16(6 + c.V0);
                    c.V0 = a.ReadU16(10 + c.S1);
                    c.A2 = c.A2 + c.V0;
                    c.V0 = c.A2;
                    a.WriteU16(22 + c.S0, (ushort)c.V0);
                    a.WriteU16(10 + c.S0, (ushort)c.V0);
                    c.V0 = a.ReadU16(6 + c.S1);
                    // Offsets 4–6 start at 0 in all four corner groups, and the scale byte is
                    // cleared below, so the first step 1 call also produces 0 there.
                    a.WriteU8(6 + c.S0, 0);
                    a.WriteU8(5 + c.S0, 0);
                    a.WriteU8(4 + c.S0, 0);
                    c.V1 = a.ReadU32(4 + c.S0);
                    c.A0 = a.ReadU32(4 + c.S0);
                    c.A1 = a.ReadU32(4 + c.S0);
                    a.WriteU32(16 + c.S0, c.V1);
                    a.WriteU32(28 + c.S0, c.A0);
                    a.WriteU32(40 + c.S0, c.A1);
                    c.A0 = 0x80070000;
                    c.A0 = a.ReadU32(c.A0 - 15432);
                    c.V0 = c.V0 + c.A2;
                    a.WriteU16(46 + c.S0, (ushort)c.V0);
                    a.WriteU16(34 + c.S0, (ushort)c.V0);
                    // Offset 50 gets 55, and offset 38 gets the structure's halfword at 36 plus
                    // one.
                    c.V0 = a.ReadU16(36 + c.A0);
                    c.V1 = 55;
                    a.WriteU16(50 + c.S0, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(38 + c.S0, (ushort)c.V0);
                    a.WriteU8(140 + c.A0, 0);
                }
                c.V0 = 0;
            }
            else {
                c.V0 = 2;
                c.A0 = c.S0;
                // Step 2 passes the record and 7 to RNO2_PrimDecreaseBrightness. A zero result
                // sets offset 50 to 8 and returns 1; a nonzero result returns 0.
                if (c.A1 == c.V0) {
                    c.A1 = 7;
                    c.RA = 0x801C0000 + 36936;
                    RNO2_PrimDecreaseBrightness(c, m);
                    if (c.V0 == 0) {
                        c.V0 = 8;
                        a.WriteU16(50 + c.S0, (ushort)c.V0);
                        c.V0 = 1;
                    }
                    else {
                        c.V0 = 8;
                        c.V0 = 0;
                    }
                }
                else {
                    c.V0 = 0;
                }
            }
        }
        // Each path restores RA, S1 and S0 and releases the 32-byte frame.
        c.RA = a.ReadU32(24 + c.SP);
        c.S1 = a.ReadU32(20 + c.SP);
        c.S0 = a.ReadU32(16 + c.SP);
        c.SP += 32;
    }
}
