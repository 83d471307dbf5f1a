/*
 * Splits one 52-byte four-vertex record into four smaller ones, recursively, and writes the
 * results into a linked chain of destination records. Each call reads the record at A0 and builds
 * three 3x3 grids in the scratch memory at A3: four-byte words, signed 16-bit coordinate pairs,
 * and byte pairs. The source's four vertices fill the grid corners, and every other cell is the
 * rounded mean of two neighbours. A fixed table of cell indices then picks four cells for each
 * child, and each child is assembled in a copy of the source. When A1 is 1 the child is copied
 * into the next node of the chain at A2; otherwise it is split again with A1 minus 1 and scratch
 * moved on by 0x90 bytes. V0 returns the next unfilled node, or 0 once the chain ends, so an A1 of
 * n writes up to 4^n records and uses n*0x90 bytes of scratch.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dai {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc2_dai(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            // Reserves 0x40 bytes. RA, FP and S0 to S7 go at SP+0x18 to SP+0x3C and are restored
            // at the end, so every caller sees them unchanged, including an outer level of this
            // same function. SP+0x10 is the slot that keeps T4 across the recursive call.
            c.SP -= 0x40;
            ps.WriteU32(c.SP + 0x2C, c.S5);
            // For the whole call S5 keeps the source address, T4 the level count and T3 the
            // current destination node, while A0 to A3 are reused as temporaries.
            c.S5 = c.A0;
            c.T4 = c.A1;
            c.T3 = c.A2;
            ps.WriteU32(c.SP + 0x34, c.S7);
            c.S7 = c.A3;
            ps.WriteU32(c.SP + 0x3C, c.RA);
            ps.WriteU32(c.SP + 0x38, c.FP);
            ps.WriteU32(c.SP + 0x30, c.S6);
            ps.WriteU32(c.SP + 0x28, c.S4);
            ps.WriteU32(c.SP + 0x24, c.S3);
            ps.WriteU32(c.SP + 0x20, c.S2);
            ps.WriteU32(c.SP + 0x1C, c.S1);
            // An empty chain (A2 of 0) returns 0 at once. This also makes deeper levels stop doing
            // work after a leaf has used up the chain.
            if (c.T3 == 0) {
                ps.WriteU32(c.SP + 0x18, c.S0);
                c.V0 = 0x00000000;
            } else {
                ps.WriteU32(c.SP + 0x18, c.S0);
                // Scratch layout for each call: S4 = A3 is a 0x34-byte working record and S2 =
                // A3+0x34 is the grid of four-byte words. S3 = A3+0x58 is the coordinate grid, S1
                // = A3+0x7C is the byte-pair grid (18 bytes, padded to 0x14), and S7 = A3+0x90 is
                // what the next level receives.
                c.S4 = c.S7;
                c.S7 = c.S7 + 0x00000034;
                c.S2 = c.S7;
                // Each ReadWordLeft/ReadWordRight pair and WriteWordLeft/WriteWordRight pair moves
                // one 32-bit word that need not be four-byte aligned. The source words at +4, +16,
                // +28 and +40 become grid cells 0, 2, 6 and 8, at byte offsets 0, 8, 24 and 32
                // with a row stride of 12.
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 7);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 4);
                ps.WriteWordLeft(c.S2 + 3, c.V0);
                ps.WriteWordRight(c.S2, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 19);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 16);
                ps.WriteWordLeft(c.S2 + 11, c.V0);
                ps.WriteWordRight(c.S2 + 8, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 31);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 28);
                ps.WriteWordLeft(c.S2 + 27, c.V0);
                ps.WriteWordRight(c.S2 + 24, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 43);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 40);
                ps.WriteWordLeft(c.S2 + 35, c.V0);
                ps.WriteWordRight(c.S2 + 32, c.V0);
                c.S7 = c.S7 + 0x00000024;
                c.S3 = c.S7;
                c.S7 = c.S7 + 0x00000024;
                c.S1 = c.S7;
                c.S7 = c.S7 + 0x00000014;
                c.A3 = c.S4;
                c.A2 = c.S5;
                c.T0 = c.S5 + 0x00000030;
                // Bytes 0 to 2 of each edge midpoint are the rounded mean (a+b+1)>>1 of the
                // matching bytes of two corners, for example 200 and 255 give 228. Byte 3 of a
                // non-corner cell is never written. The order is top (4..6), bottom (28..30), left
                // (12..14), then right (20..22).
                c.V0 = ps.ReadU8(c.S2 + 0);
                c.V1 = ps.ReadU8(c.S2 + 8);
                c.A0 = ps.ReadU8(c.S2 + 9);
                c.V0 = (c.V0 + c.V1);
                // A sum of two bytes fits in 9 bits, so the signed shift acts exactly like an
                // unsigned one here.
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V1 = ps.ReadU8(c.S2 + 1);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S2 + 4, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S2 + 2);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = ps.ReadU8(c.S2 + 10);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU8(c.S2 + 5, (byte)(c.V1));
                c.V1 = ps.ReadU8(c.S2 + 24);
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.A0 = ps.ReadU8(c.S2 + 32);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S2 + 6, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S2 + 25);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = ps.ReadU8(c.S2 + 33);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU8(c.S2 + 28, (byte)(c.V1));
                c.V1 = ps.ReadU8(c.S2 + 26);
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.A0 = ps.ReadU8(c.S2 + 34);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S2 + 29, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S2 + 0);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = ps.ReadU8(c.S2 + 24);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU8(c.S2 + 30, (byte)(c.V1));
                c.V1 = ps.ReadU8(c.S2 + 1);
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.A0 = ps.ReadU8(c.S2 + 25);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S2 + 12, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S2 + 2);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = ps.ReadU8(c.S2 + 26);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU8(c.S2 + 13, (byte)(c.V1));
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S2 + 14, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S2 + 8);
                c.V1 = ps.ReadU8(c.S2 + 32);
                c.A0 = ps.ReadU8(c.S2 + 33);
                c.V0 = (c.V0 + c.V1);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V1 = ps.ReadU8(c.S2 + 9);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S2 + 20, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S2 + 10);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = ps.ReadU8(c.S2 + 34);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU8(c.S2 + 21, (byte)(c.V1));
                // The centre cell at 16..18 averages the left (12..14) and right (20..22)
                // midpoints, so it has to come after both of them are stored.
                c.V1 = ps.ReadU8(c.S2 + 12);
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.A0 = ps.ReadU8(c.S2 + 20);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S2 + 22, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S2 + 21);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = ps.ReadU8(c.S2 + 13);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU8(c.S2 + 16, (byte)(c.V1));
                c.V1 = ps.ReadU8(c.S2 + 22);
                c.A0 = (c.A0 + c.V0);
                c.A0 = (uint)((int)(c.A0) + 1);
                c.V0 = ps.ReadU8(c.S2 + 14);
                c.A0 = (uint)((int)(c.A0) >> 1);
                ps.WriteU8(c.S2 + 17, (byte)(c.A0));
                c.V0 = (c.V0 + c.V1);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S2 + 18, (byte)(c.V0));
                // Byte pairs at source +12, +24, +36 and +48 become corners 0, 4, 12 and 16 of the
                // byte-pair grid (stride 2, row stride 6). The byte store drops the sign extension
                // again, so the values pass through unchanged.
                c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 12);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 13);
                ps.WriteU8(c.S1 + 0, (byte)(c.V0));
                ps.WriteU8(c.S1 + 1, (byte)(c.V1));
                c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 24);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 25);
                ps.WriteU8(c.S1 + 4, (byte)(c.V0));
                ps.WriteU8(c.S1 + 5, (byte)(c.V1));
                c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 36);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 37);
                ps.WriteU8(c.S1 + 12, (byte)(c.V0));
                ps.WriteU8(c.S1 + 13, (byte)(c.V1));
                c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 48);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 49);
                ps.WriteU8(c.S1 + 16, (byte)(c.V0));
                ps.WriteU8(c.S1 + 17, (byte)(c.V1));
                // Byte-pair midpoints use the same (a+b+1)>>1 rule for each byte: top 2..3, bottom
                // 14..15, left 6..7 and right 10..11. The centre at 8..9 is computed last, from
                // the left and right midpoints.
                c.V0 = ps.ReadU8(c.S1 + 0);
                c.V1 = ps.ReadU8(c.S1 + 4);
                c.A0 = ps.ReadU8(c.S1 + 5);
                c.V0 = (c.V0 + c.V1);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V1 = ps.ReadU8(c.S1 + 1);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S1 + 2, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S1 + 12);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = ps.ReadU8(c.S1 + 16);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU8(c.S1 + 3, (byte)(c.V1));
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S1 + 14, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S1 + 13);
                c.V1 = ps.ReadU8(c.S1 + 17);
                c.A0 = ps.ReadU8(c.S1 + 12);
                c.V0 = (c.V0 + c.V1);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V1 = ps.ReadU8(c.S1 + 0);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S1 + 15, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S1 + 1);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = ps.ReadU8(c.S1 + 13);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU8(c.S1 + 6, (byte)(c.V1));
                c.V1 = ps.ReadU8(c.S1 + 4);
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.A0 = ps.ReadU8(c.S1 + 16);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S1 + 7, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S1 + 5);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = ps.ReadU8(c.S1 + 17);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU8(c.S1 + 10, (byte)(c.V1));
                c.V1 = ps.ReadU8(c.S1 + 6);
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.A0 = ps.ReadU8(c.S1 + 10);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S1 + 11, (byte)(c.V0));
                c.V0 = ps.ReadU8(c.S1 + 7);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = ps.ReadU8(c.S1 + 11);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU8(c.S1 + 8, (byte)(c.V1));
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU8(c.S1 + 9, (byte)(c.V0));
                // Coordinate words at source +8, +20, +32 and +44 become corners 0, 8, 24 and 32
                // of the coordinate grid, which uses the same cell layout as the four-byte grid.
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 11);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 8);
                ps.WriteWordLeft(c.S3 + 3, c.V0);
                ps.WriteWordRight(c.S3, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 23);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 20);
                ps.WriteWordLeft(c.S3 + 11, c.V0);
                ps.WriteWordRight(c.S3 + 8, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 35);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 32);
                ps.WriteWordLeft(c.S3 + 27, c.V0);
                ps.WriteWordRight(c.S3 + 24, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 47);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 44);
                ps.WriteWordLeft(c.S3 + 35, c.V0);
                ps.WriteWordRight(c.S3 + 32, c.V0);
                // Halfwords are sign-extended before averaging, so negative coordinates work. For
                // example -5 and -2 give (-5-2+1)>>1 = -3, and 10 and 13 give 12; the arithmetic
                // shift rounds halves upward.
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0);
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 8);
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 10);
                c.V1 = (c.V1 + c.V0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 2);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU16(c.S3 + 4, (ushort)(c.V1));
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU16(c.S3 + 6, (ushort)(c.V0));
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 24);
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 32);
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 34);
                c.V0 = (c.V0 + c.V1);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 26);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU16(c.S3 + 28, (ushort)(c.V0));
                // This computes the left (12, 14) and right (20, 22) midpoints, and then the
                // centre (16, 18) from them. Cells 20 and 22 are read back after being stored, so
                // the centre uses the stored 16-bit values.
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 24);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU16(c.S3 + 30, (ushort)(c.V1));
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 2);
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 26);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU16(c.S3 + 12, (ushort)(c.V0));
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 8);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 32);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU16(c.S3 + 14, (ushort)(c.V1));
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 10);
                c.V0 = (c.V0 + c.A0);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 34);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU16(c.S3 + 20, (ushort)(c.V0));
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 20);
                c.V1 = (c.V1 + c.A0);
                c.V1 = (uint)((int)(c.V1) + 1);
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 12);
                c.V1 = (uint)((int)(c.V1) >> 1);
                ps.WriteU16(c.S3 + 22, (ushort)(c.V1));
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 22);
                c.A0 = (c.A0 + c.V0);
                c.A0 = (uint)((int)(c.A0) + 1);
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 14);
                c.A0 = (uint)((int)(c.A0) >> 1);
                ps.WriteU16(c.S3 + 16, (ushort)(c.A0));
                c.V0 = (c.V0 + c.V1);
                c.V0 = (uint)((int)(c.V0) + 1);
                c.V0 = (uint)((int)(c.V0) >> 1);
                ps.WriteU16(c.S3 + 18, (ushort)(c.V0));
                // Copies the whole 0x34-byte source into S4, so each child keeps the bytes that
                // the child loop never overwrites, such as the first word and the two bytes after
                // each byte pair. Three 16-byte blocks are copied until A2 reaches the source plus
                // 0x30.
                while (true) {
                    // Each loop iteration polls the runtime's interrupt handling before doing its
                    // work.
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU32(c.A2 + 0);
                    c.V1 = ps.ReadU32(c.A2 + 4);
                    c.A0 = ps.ReadU32(c.A2 + 8);
                    c.A1 = ps.ReadU32(c.A2 + 12);
                    ps.WriteU32(c.A3 + 0x00000000, c.V0);
                    ps.WriteU32(c.A3 + 0x00000004, c.V1);
                    ps.WriteU32(c.A3 + 0x00000008, c.A0);
                    ps.WriteU32(c.A3 + 0x0000000C, c.A1);
                    c.A2 = c.A2 + 0x00000010;
                    if (c.A2 == c.T0) {
                        break;
                    }
                    c.A3 = c.A3 + 0x00000010;
                }
                // The loop exits before advancing A3, so A3 is advanced here to put the final word
                // at S4+0x30.
                c.A3 = c.A3 + 0x00000010;
                c.V0 = ps.ReadU32(c.A2 + 0);
                ps.WriteU32(c.A3 + 0x00000000, c.V0);
                // S0 walks a fixed table of signed halfword cell indices, four per child and eight
                // bytes per entry. S6 counts the children done, and FP marks the end of the
                // working record for the copy-out loop.
                c.S0 = 0x80180000;
                c.S0 = c.S0 + 0x00001A5C;
                c.S6 = 0x00000000;
                c.FP = c.S4 + 0x00000030;
                while (true) {
                    Interrupts.Poll(c, m);
                    // A cell index i (row*3+column in every grid) is scaled by 2 for the byte-pair
                    // grid and by 4 for the other two. S0 moves past the fourth index inside each
                    // branch below.
                    c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0);
                    c.S0 = c.S0 + 0x00000002;
                    c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0);
                    c.S0 = c.S0 + 0x00000002;
                    c.A2 = (uint)(short)ps.ReadU16(c.S0 + 0);
                    c.S0 = c.S0 + 0x00000002;
                    c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0);
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0);
                    c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1);
                    // The four chosen byte pairs go to the working record's vertex slots at +12,
                    // +24, +36 and +48.
                    ps.WriteU8(c.S4 + 12, (byte)(c.A3));
                    ps.WriteU8(c.S4 + 13, (byte)(c.T0));
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0);
                    c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1);
                    ps.WriteU8(c.S4 + 24, (byte)(c.A3));
                    ps.WriteU8(c.S4 + 25, (byte)(c.T0));
                    c.V0 = c.A2 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0);
                    c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1);
                    ps.WriteU8(c.S4 + 36, (byte)(c.A3));
                    ps.WriteU8(c.S4 + 37, (byte)(c.T0));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0);
                    c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1);
                    ps.WriteU8(c.S4 + 48, (byte)(c.A3));
                    ps.WriteU8(c.S4 + 49, (byte)(c.T0));
                    // The shifted indices in A0, A1, A2 and V1 are reused below for the four-byte
                    // grid, which has the same 4-byte stride as the coordinate grid.
                    c.A0 = c.A0 << 2;
                    c.V0 = c.A0 + c.S3;
                    c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = ps.ReadWordRight(c.A3, c.V0);
                    ps.WriteWordLeft(c.S4 + 11, c.A3);
                    ps.WriteWordRight(c.S4 + 8, c.A3);
                    c.A1 = c.A1 << 2;
                    c.V0 = c.A1 + c.S3;
                    c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = ps.ReadWordRight(c.A3, c.V0);
                    ps.WriteWordLeft(c.S4 + 23, c.A3);
                    ps.WriteWordRight(c.S4 + 20, c.A3);
                    c.A2 = c.A2 << 2;
                    c.V0 = c.A2 + c.S3;
                    c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = ps.ReadWordRight(c.A3, c.V0);
                    ps.WriteWordLeft(c.S4 + 35, c.A3);
                    ps.WriteWordRight(c.S4 + 32, c.A3);
                    c.V1 = c.V1 << 2;
                    c.V0 = c.V1 + c.S3;
                    c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = ps.ReadWordRight(c.A3, c.V0);
                    ps.WriteWordLeft(c.S4 + 47, c.A3);
                    ps.WriteWordRight(c.S4 + 44, c.A3);
                    // The four-byte words of the chosen cells go to the vertex slots at +4, +16,
                    // +28 and +40.
                    c.A0 = c.A0 + c.S2;
                    c.V0 = ps.ReadWordLeft(c.V0, c.A0 + 3);
                    c.V0 = ps.ReadWordRight(c.V0, c.A0);
                    ps.WriteWordLeft(c.S4 + 7, c.V0);
                    ps.WriteWordRight(c.S4 + 4, c.V0);
                    c.A1 = c.A1 + c.S2;
                    c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3);
                    c.V0 = ps.ReadWordRight(c.V0, c.A1);
                    ps.WriteWordLeft(c.S4 + 19, c.V0);
                    ps.WriteWordRight(c.S4 + 16, c.V0);
                    c.A2 = c.A2 + c.S2;
                    c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 3);
                    c.V0 = ps.ReadWordRight(c.V0, c.A2);
                    ps.WriteWordLeft(c.S4 + 31, c.V0);
                    ps.WriteWordRight(c.S4 + 28, c.V0);
                    c.V1 = c.V1 + c.S2;
                    c.V0 = ps.ReadWordLeft(c.V0, c.V1 + 3);
                    c.V0 = ps.ReadWordRight(c.V0, c.V1);
                    ps.WriteWordLeft(c.S4 + 43, c.V0);
                    ps.WriteWordRight(c.S4 + 40, c.V0);
                    // A non-corner cell's byte 3 is never written, so byte 7, the fourth byte of
                    // the first vertex word, is taken back from the source.
                    c.V0 = ps.ReadU8(c.S5 + 7);
                    ps.WriteU8(c.S4 + 7, (byte)(c.V0));
                    c.V0 = 0x00000001;
                    // With one level left the child is written out to the chain; otherwise it is
                    // split again.
                    if (c.T4 == c.V0) {
                        c.S0 = c.S0 + 0x00000002;
                        // The destination node's first word is the link to the next node. It is
                        // read before the copy overwrites it, put back afterward and then
                        // followed, so only bytes 4 to 0x33 of each node receive the child's data.
                        c.T0 = ps.ReadU32(c.T3 + 0);
                        c.A3 = c.T3;
                        c.A2 = c.S4;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = ps.ReadU32(c.A2 + 0);
                            c.V1 = ps.ReadU32(c.A2 + 4);
                            c.A0 = ps.ReadU32(c.A2 + 8);
                            c.A1 = ps.ReadU32(c.A2 + 12);
                            ps.WriteU32(c.A3 + 0x00000000, c.V0);
                            ps.WriteU32(c.A3 + 0x00000004, c.V1);
                            ps.WriteU32(c.A3 + 0x00000008, c.A0);
                            ps.WriteU32(c.A3 + 0x0000000C, c.A1);
                            c.A2 = c.A2 + 0x00000010;
                            if (c.A2 == c.FP) {
                                break;
                            }
                            c.A3 = c.A3 + 0x00000010;
                        }
                        // As in the first copy loop, A3 is advanced here so the last word lands at
                        // the node's offset 0x30.
                        c.A3 = c.A3 + 0x00000010;
                        c.V0 = ps.ReadU32(c.A2 + 0);
                        ps.WriteU32(c.A3 + 0x00000000, c.V0);
                        ps.WriteU32(c.T3 + 0x00000000, c.T0);
                        c.T3 = c.T0;
                        c.S6 = c.S6 + 0x00000001;
                        // A zero link ends the whole call with V0 = 0, even if fewer than four
                        // children were written at this level.
                        if (c.T3 == 0) {
                            c.V0 = 0x00000000;
                            break;
                        }
                    } else {
                        c.S0 = c.S0 + 0x00000002;
                        c.A0 = c.S4;
                        // Splits this child with one level fewer, starting at the current node. It
                        // uses the scratch after this level's 0x90 bytes, so the grids here stay
                        // intact for the remaining children.
                        c.A1 = c.T4 - 0x00000001;
                        c.A2 = c.T3;
                        c.A3 = c.S7;
                        // T4 is kept at SP+0x10 because the callee overwrites T4 with its own A1;
                        // T3 comes back as V0 instead.
                        ps.WriteU32(c.SP + 0x00000010, c.T4);
                        // RA gets the fixed return address, which the callee stores in its frame
                        // and restores before returning.
                        c.RA = 0x801CF220;
                        UnkRecursivePrimFunc2_dai(c, m);
                        // The callee returns the next unfilled node, or 0. After a 0, the
                        // remaining children here call in with an empty chain and get 0 back at
                        // once.
                        c.T3 = c.V0;
                        c.T4 = ps.ReadU32(c.SP + 0x00000010);
                        c.S6 = c.S6 + 0x00000001;
                    }
                    // Each level makes four children, and after the fourth V0 holds the next
                    // unfilled node for the caller. For example, an A1 of 2 fills 16 nodes, four
                    // for each inner call.
                    c.V0 = (int)c.S6 < 4 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.V0 = c.T3;
                        break;
                    }
                    c.V0 = c.T3;
                }
            }
            // Both the empty-chain path and the split path end here, restoring the saved registers
            // and releasing the frame.
            c.RA = ps.ReadU32(c.SP + 0x3C);
            c.FP = ps.ReadU32(c.SP + 0x38);
            c.S7 = ps.ReadU32(c.SP + 0x34);
            c.S6 = ps.ReadU32(c.SP + 0x30);
            c.S5 = ps.ReadU32(c.SP + 0x2C);
            c.S4 = ps.ReadU32(c.SP + 0x28);
            c.S3 = ps.ReadU32(c.SP + 0x24);
            c.S2 = ps.ReadU32(c.SP + 0x20);
            c.S1 = ps.ReadU32(c.SP + 0x1C);
            c.S0 = ps.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x00000040;
        }
    }
}
