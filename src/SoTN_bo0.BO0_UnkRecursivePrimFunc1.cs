/*
 * Splits a four-corner 52-byte record into four smaller ones, one level of splitting per call, and
 * either copies the results into a chain of destination records or recurses into each piece. A0–A3
 * point to four 8-byte corners. The caller's stack holds the source record, a depth, a destination
 * pointer and a work buffer. The work buffer holds a copy of the record, a 3×3 grid of corner
 * values and a 3×3 grid of byte pairs, 144 bytes in all, and each deeper level uses the 144 bytes
 * after it. Each of the four pieces is built from grid entries named in a fixed table and passed
 * through SoTN_main.RotTransPers4. The method returns the next destination pointer, or 0 once the
 * chain has ended.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

namespace Recompiled;

public static partial class SoTN_bo0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_UnkRecursivePrimFunc1(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // The 128-byte frame puts the caller's stack arguments at SP+144 and up. At SP+144 is the
        // source record (T5), at SP+148 the depth, at SP+152 the destination pointer (T3) and at
        // SP+156 the work buffer (T4). These are loaded before any register is saved.
        c.SP -= 128;
        c.T0 = c.A0;
        c.T3 = a.ReadU32(c.SP + 152);
        c.T4 = a.ReadU32(c.SP + 156);
        c.T5 = a.ReadU32(c.SP + 144);
        c.T1 = c.A1;
        // RA, FP and S0–S7 are stored at SP+88..124 so that L4 can restore them on every exit
        // path.
        a.WriteU32(c.SP + 124, c.RA);
        a.WriteU32(c.SP + 120, c.FP);
        a.WriteU32(c.SP + 116, c.S7);
        a.WriteU32(c.SP + 112, c.S6);
        a.WriteU32(c.SP + 108, c.S5);
        a.WriteU32(c.SP + 104, c.S4);
        a.WriteU32(c.SP + 100, c.S3);
        a.WriteU32(c.SP + 96, c.S2);
        a.WriteU32(c.SP + 92, c.S1);
        // With a zero destination pointer the method does no work and returns 0. S0 is saved on
        // both branches because L4 restores it either way.
        if (c.T3 == 0) {
            a.WriteU32(c.SP + 88, c.S0);

            goto L1;
        }
        a.WriteU32(c.SP + 88, c.S0);
        c.T2 = c.T4;
        // Work buffer layout from T2: bytes 0–51 hold the record copy, S5 (T2+52) holds nine
        // 8-byte grid entries, and S6 (T2+124) holds nine 2-byte pairs. T4 then moves to T2+144
        // for the next level.
        c.T4 += 52;
        c.S5 = c.T4;
        c.T4 += 72;
        // Each pair of left/right word reads and writes copies 8 bytes with no alignment needed.
        // The four corners go to grid entries 0, 2, 6 and 8, at offsets 0, 16, 48 and 64.
        c.V0 = a.ReadWordLeft(c.V0, c.T0 + 3);
        c.V0 = a.ReadWordRight(c.V0, c.T0);
        c.V1 = a.ReadWordLeft(c.V1, c.T0 + 7);
        c.V1 = a.ReadWordRight(c.V1, c.T0 + 4);
        a.WriteWordLeft(c.S5 + 3, c.V0);
        a.WriteWordRight(c.S5, c.V0);
        a.WriteWordLeft(c.S5 + 7, c.V1);
        a.WriteWordRight(c.S5 + 4, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.T1 + 3);
        c.V0 = a.ReadWordRight(c.V0, c.T1);
        c.V1 = a.ReadWordLeft(c.V1, c.T1 + 7);
        c.V1 = a.ReadWordRight(c.V1, c.T1 + 4);
        a.WriteWordLeft(c.S5 + 19, c.V0);
        a.WriteWordRight(c.S5 + 16, c.V0);
        a.WriteWordLeft(c.S5 + 23, c.V1);
        a.WriteWordRight(c.S5 + 20, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3);
        c.V0 = a.ReadWordRight(c.V0, c.A2);
        c.V1 = a.ReadWordLeft(c.V1, c.A2 + 7);
        c.V1 = a.ReadWordRight(c.V1, c.A2 + 4);
        a.WriteWordLeft(c.S5 + 51, c.V0);
        a.WriteWordRight(c.S5 + 48, c.V0);
        a.WriteWordLeft(c.S5 + 55, c.V1);
        a.WriteWordRight(c.S5 + 52, c.V1);
        c.V0 = a.ReadWordLeft(c.V0, c.A3 + 3);
        c.V0 = a.ReadWordRight(c.V0, c.A3);
        c.V1 = a.ReadWordLeft(c.V1, c.A3 + 7);
        c.V1 = a.ReadWordRight(c.V1, c.A3 + 4);
        a.WriteWordLeft(c.S5 + 67, c.V0);
        a.WriteWordRight(c.S5 + 64, c.V0);
        a.WriteWordLeft(c.S5 + 71, c.V1);
        a.WriteWordRight(c.S5 + 68, c.V1);
        c.S6 = c.T4;
        c.T4 += 20;
        c.A3 = c.T2;
        c.A2 = c.T5;
        // A2 and T0 are the start and end (T5+48) of the block copy that follows the averaging. A3
        // is its target, T2.
        c.T0 = c.A2 + 48;
        // Midpoints are filled as signed 16-bit (a+b+1)>>1 over three halfwords per entry, with
        // the fourth halfword left unset. Entry 1 comes from 0 and 2, entry 7 from 6 and 8, entry
        // 3 from 0 and 6, and entry 5 from 2 and 8. For example, 10 and 15 give 13, and −3 and 0
        // give −1 because the shift is arithmetic.
        c.V0 = (uint)(short)a.ReadU16(c.S5);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 16);
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 18);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 8, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 20);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 10, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 48);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 64);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 12, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 50);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 56, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 52);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 58, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 48);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 60, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 50);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 24, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 52);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 26, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 28, (ushort)c.V0);
        // Entry 4, the centre, is averaged last from entries 3 and 5. It must follow them, since
        // it reads their freshly written values.
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 16);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 64);
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 18);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 40, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 20);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 42, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 24);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 40);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 44, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 42);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)a.ReadU16(c.S5 + 26);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S5 + 32, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S5 + 44);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1;
        c.V0 = (uint)(short)a.ReadU16(c.S5 + 28);
        c.A0 = (uint)((int)c.A0 >> 1);
        a.WriteU16(c.S5 + 34, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S5 + 36, (ushort)c.V0);
        // The source record's byte pairs at offsets 12, 24, 36 and 48 go to pair slots 0, 2, 6 and
        // 8 of the S6 grid.
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 12);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 13);
        a.WriteU8(c.S6, (byte)c.V0);
        a.WriteU8(c.S6 + 1, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 24);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 25);
        a.WriteU8(c.S6 + 4, (byte)c.V0);
        a.WriteU8(c.S6 + 5, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 36);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 37);
        a.WriteU8(c.S6 + 12, (byte)c.V0);
        a.WriteU8(c.S6 + 13, (byte)c.V1);
        c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 48);
        c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 49);
        a.WriteU8(c.S6 + 16, (byte)c.V0);
        a.WriteU8(c.S6 + 17, (byte)c.V1);
        // The pair midpoints follow the same corner pattern as the halfword grid, but the bytes
        // are read unsigned. The sum is then at most 511, so the rounded result always fits in a
        // byte. Slot 4 again comes last, from slots 3 and 5.
        c.V0 = a.ReadU8(c.S6);
        c.V1 = a.ReadU8(c.S6 + 4);
        c.A0 = a.ReadU8(c.S6 + 5);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = a.ReadU8(c.S6 + 1);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 2, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 12);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = a.ReadU8(c.S6 + 16);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 3, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 14, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 13);
        c.V1 = a.ReadU8(c.S6 + 17);
        c.A0 = a.ReadU8(c.S6 + 12);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = a.ReadU8(c.S6);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 15, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 1);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = a.ReadU8(c.S6 + 13);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 6, (byte)c.V1);
        c.V1 = a.ReadU8(c.S6 + 4);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = a.ReadU8(c.S6 + 16);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 7, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = a.ReadU8(c.S6 + 17);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 10, (byte)c.V1);
        c.V1 = a.ReadU8(c.S6 + 6);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = a.ReadU8(c.S6 + 10);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 11, (byte)c.V0);
        c.V0 = a.ReadU8(c.S6 + 7);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = a.ReadU8(c.S6 + 11);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S6 + 8, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S6 + 9, (byte)c.V0);
        // Copies the source record into T2 in 16-byte blocks until A2 reaches T5+48. The final
        // word is copied after the loop, so 52 bytes move in all.
        while (true) {
            Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4);
            c.A0 = a.ReadU32(c.A2 + 8);
            c.A1 = a.ReadU32(c.A2 + 12);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4, c.V1);
            a.WriteU32(c.A3 + 8, c.A0);
            a.WriteU32(c.A3 + 12, c.A1);
            c.A2 += 16;
            if (c.A2 == c.T0) {
                break;
            }

            c.A3 += 16;
        }
        c.A3 += 16;
        c.V0 = a.ReadU32(c.A2);
        a.WriteU32(c.A3, c.V0);
        // S4 points to a fixed table of signed 16-bit grid indices, 0 to 8. Each pass reads four
        // of them, so the four passes use sixteen.
        c.S4 = 2149056512;
        c.S4 += 7748;
        // SP+48 counts the pieces done, from 0 to 4. SP+56 keeps T2+48 as the end marker for the
        // later destination copy, because T6 gets reused.
        a.WriteU32(c.SP + 48, 0);
        c.T6 = c.T2 + 48;
        a.WriteU32(c.SP + 56, c.T6);
L0:
        Poll(c, m);
        c.S0 = (uint)(short)a.ReadU16(c.S4);
        c.S4 += 2;
        c.S1 = (uint)(short)a.ReadU16(c.S4);
        c.S4 += 2;
        c.S2 = (uint)(short)a.ReadU16(c.S4);
        c.S4 += 2;
        c.S3 = (uint)(short)a.ReadU16(c.S4);
        c.S4 += 2;
        // These are the stack arguments of RotTransPers4. Its four output positions go to offsets
        // 8, 20, 32 and 44 of the record copy, and two further outputs go to SP+40 and SP+44.
        c.V0 = c.T2 + 8;
        a.WriteU32(c.SP + 16, c.V0);
        c.V0 = c.T2 + 20;
        a.WriteU32(c.SP + 20, c.V0);
        c.V0 = c.T2 + 32;
        a.WriteU32(c.SP + 24, c.V0);
        c.V0 = c.T2 + 44;
        a.WriteU32(c.SP + 28, c.V0);
        c.V0 = c.SP + 40;
        a.WriteU32(c.SP + 32, c.V0);
        c.V0 = c.SP + 44;
        a.WriteU32(c.SP + 36, c.V0);
        // T2, T3 and T4 are caller-saved temporaries, so they are parked in the frame across the
        // call.
        a.WriteU32(c.SP + 72, c.T2);
        a.WriteU32(c.SP + 76, c.T3);
        a.WriteU32(c.SP + 80, c.T4);
        // Each index times 8 addresses its grid entry. For example, index 4 gives S5+32, the
        // centre. T1, T0, FP and S7 keep these addresses for the recursive call.
        c.V0 = c.S0 << 3;
        c.T1 = c.S5 + c.V0;
        c.A0 = c.T1;
        c.V0 = c.S1 << 3;
        c.T0 = c.S5 + c.V0;
        c.A1 = c.T0;
        c.V0 = c.S2 << 3;
        c.FP = c.S5 + c.V0;
        c.A2 = c.FP;
        c.V0 = c.S3 << 3;
        c.S7 = c.S5 + c.V0;
        c.A3 = c.S7;
        a.WriteU32(c.SP + 64, c.T0);
        a.WriteU32(c.SP + 68, c.T1);
        c.RA = 2149337912;
        SoTN_main.RotTransPers4(c, m);
        // Each index times 2 picks its byte pair from S6, and those pairs overwrite the record
        // copy's pairs at offsets 12, 24, 36 and 48.
        c.S0 = c.S0 << 1;
        c.S0 = c.S0 + c.S6;
        c.S1 = c.S1 << 1;
        c.S1 = c.S1 + c.S6;
        c.S2 = c.S2 << 1;
        c.S2 = c.S2 + c.S6;
        c.S3 = c.S3 << 1;
        c.T2 = a.ReadU32(c.SP + 72);
        c.S3 = c.S3 + c.S6;
        c.V1 = (uint)(sbyte)a.ReadU8(c.S0);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 1);
        a.WriteU8(c.T2 + 12, (byte)c.V1);
        a.WriteU8(c.T2 + 13, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S1);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 1);
        a.WriteU8(c.T2 + 24, (byte)c.V1);
        a.WriteU8(c.T2 + 25, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S2);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 1);
        a.WriteU8(c.T2 + 36, (byte)c.V1);
        a.WriteU8(c.T2 + 37, (byte)c.A0);
        c.V1 = (uint)(sbyte)a.ReadU8(c.S3);
        c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 1);
        a.WriteU8(c.T2 + 48, (byte)c.V1);
        a.WriteU8(c.T2 + 49, (byte)c.A0);
        // V1 keeps RotTransPers4's return value for the test at depth 1.
        c.V1 = c.V0;
        c.V0 = 1;
        c.T0 = a.ReadU32(c.SP + 64);
        c.T1 = a.ReadU32(c.SP + 68);
        c.T3 = a.ReadU32(c.SP + 76);
        c.T6 = a.ReadU32(c.SP + 148);
        c.T4 = a.ReadU32(c.SP + 80);
        // Depth 1 is the level that writes output. Any other depth recurses with depth minus one.
        if (c.T6 != c.V0) {
            c.A0 = c.T1;
            goto L2;
        }
        c.A0 = c.T1;
        // At depth 1, a result of zero or below skips this piece without touching the destination.
        if ((int)c.V1 <= 0) {
            c.A3 = c.T3;

            goto L3;
        }
        c.A3 = c.T3;
        // The destination's first word is read before the 52-byte copy. It is written back
        // afterwards, so the copy never changes it, and it then becomes the next destination.
        c.T0 = a.ReadU32(c.T3);
        c.A2 = c.T2;
        while (true) {
            Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4);
            c.A0 = a.ReadU32(c.A2 + 8);
            c.A1 = a.ReadU32(c.A2 + 12);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4, c.V1);
            a.WriteU32(c.A3 + 8, c.A0);
            a.WriteU32(c.A3 + 12, c.A1);
            c.A2 += 16;
            c.T6 = a.ReadU32(c.SP + 56);
            if (c.A2 == c.T6) {
                break;
            }

            c.A3 += 16;
        }
        c.A3 += 16;
        c.V0 = a.ReadU32(c.A2);
        a.WriteU32(c.A3, c.V0);
        // A next pointer of zero ends the chain. The method then returns 0 even if pieces remain.
        a.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        if (c.T3 != 0) {
            goto L3;
        }
        L1:
        c.V0 = 0;

        goto L4;
L2:
        c.A1 = c.T0;
        c.A2 = c.FP;
        c.T6 = a.ReadU32(c.SP + 148);
        c.A3 = c.S7;
        a.WriteU32(c.SP + 16, c.T2);
        a.WriteU32(c.SP + 24, c.T3);
        a.WriteU32(c.SP + 28, c.T4);
        a.WriteU32(c.SP + 72, c.T2);
        a.WriteU32(c.SP + 80, c.T4);
        c.V0 = c.T6 - 1;
        a.WriteU32(c.SP + 20, c.V0);
        c.RA = 2149338200;
        BO0_UnkRecursivePrimFunc1(c, m);
        // The child returns the destination it stopped at, or 0. A later piece given 0 returns at
        // once through the zero check at entry.
        c.T3 = c.V0;
        c.T4 = a.ReadU32(c.SP + 80);
        c.T2 = a.ReadU32(c.SP + 72);
L3:
        c.T6 = a.ReadU32(c.SP + 48);
        c.T6 += 1;
        c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
        if (c.V0 != 0) {
            a.WriteU32(c.SP + 48, c.T6);

            goto L0;
        }
        a.WriteU32(c.SP + 48, c.T6);
        c.V0 = c.T3;
L4:
        c.RA = a.ReadU32(c.SP + 124);
        c.FP = a.ReadU32(c.SP + 120);
        c.S7 = a.ReadU32(c.SP + 116);
        c.S6 = a.ReadU32(c.SP + 112);
        c.S5 = a.ReadU32(c.SP + 108);
        c.S4 = a.ReadU32(c.SP + 104);
        c.S3 = a.ReadU32(c.SP + 100);
        c.S2 = a.ReadU32(c.SP + 96);
        c.S1 = a.ReadU32(c.SP + 92);
        c.S0 = a.ReadU32(c.SP + 88);
        c.SP += 128;
    }
}
