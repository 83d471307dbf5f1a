/*
 * Splits a 52-byte record with four vertices into four smaller records, recursively, and writes
 * the results into a linked chain of output nodes. Each level builds three 3x3 grids of per-vertex
 * fields: a 4-byte value, a pair of signed 16-bit values and a byte pair. The source's four
 * vertices become the grid corners, and the edge midpoints and centre are filled with rounded
 * averages. A table of 16-bit grid indices at 0x8018107C then picks four cells per pass to
 * assemble each sub-record over a copy of the source in caller-supplied scratch. At depth 1 each
 * sub-record is copied into the current node and the chain advances; at greater depths the method
 * calls itself with the sub-record, depth minus one and the next scratch block.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rwrp
    {
        /// <summary>
        /// Arguments arrive in A0 (source record), A1 (depth), A2 (current output node) and A3
        /// (scratch base), and the result comes back in V0. S0..S7, FP and RA are saved in a
        /// 64-byte frame and restored before the single return, so callers keep their S registers;
        /// this includes the method's own recursive call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc2_rwrp(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Frame layout: SP+24..SP+63 hold the saved registers, and SP+16 holds the depth
            // across the recursive call.
            c.SP = c.SP - 64;
            a.WriteU32(c.SP + 44, c.S5);
            // S5 keeps the source, T4 the depth and T3 the node pointer, because the A registers
            // are reused as temporaries below.
            c.S5 = c.A0;
            c.T4 = c.A1;
            c.T3 = c.A2;
            a.WriteU32(c.SP + 52, c.S7);
            c.S7 = c.A3;
            a.WriteU32(c.SP + 60, c.RA);
            a.WriteU32(c.SP + 56, c.FP);
            a.WriteU32(c.SP + 48, c.S6);
            a.WriteU32(c.SP + 40, c.S4);
            a.WriteU32(c.SP + 36, c.S3);
            a.WriteU32(c.SP + 32, c.S2);
            a.WriteU32(c.SP + 28, c.S1);
            a.WriteU32(c.SP + 24, c.S0);
            // With no node to write to, nothing is built and 0 is returned. A recursive call made
            // after the chain ran out therefore returns at once.
            if (c.T3 == 0)
            {
                c.V0 = 0;
            }
            else
            {
                // Scratch layout from S4: bytes 0..51 hold the sub-record being built, 52..87 the
                // 4-byte-value grid (S2), 88..123 the 16-bit-pair grid (S3) and 124..141 the
                // byte-pair grid (S1). S7 ends at S4+144, the scratch handed to the next level.
                c.S4 = c.S7;
                c.S7 = c.S7 + 52;
                c.S2 = c.S7;
                // Each left/right read pair followed by a left/right write pair moves one 32-bit
                // word that need not be 4-byte aligned. The words at source offsets 4, 16, 28 and
                // 40 (one per vertex, 12-byte stride) become cells 0, 2, 6 and 8 of the S2 grid,
                // which are its corners.
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 7);
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 4);
                a.WriteWordLeft(c.S2 + 3, c.V0);
                a.WriteWordRight(c.S2, c.V0);
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 19);
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 16);
                a.WriteWordLeft(c.S2 + 11, c.V0);
                a.WriteWordRight(c.S2 + 8, c.V0);
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 31);
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 28);
                a.WriteWordLeft(c.S2 + 27, c.V0);
                a.WriteWordRight(c.S2 + 24, c.V0);
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 43);
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 40);
                a.WriteWordLeft(c.S2 + 35, c.V0);
                a.WriteWordRight(c.S2 + 32, c.V0);
                c.S7 = c.S7 + 36;
                c.S3 = c.S7;
                c.S7 = c.S7 + 36;
                c.S1 = c.S7;
                c.S7 = c.S7 + 20;
                c.A3 = c.S4;
                c.A2 = c.S5;
                // T0 marks source offset 48, where the 16-byte copy loop below stops. A2 and A3
                // are that copy's source and destination.
                c.T0 = c.S5 + 48;
                // Only the first three bytes of each cell are averaged, and byte 3 of a midpoint
                // cell is left unset. Each new byte is (x + y + 1) >> 1, so halves round up: 10
                // and 15 give 26 >> 1 = 13. Cells 1 and 7 come from the top and bottom corner
                // pairs, and cells 3 and 5 from the left and right pairs.
                c.V0 = a.ReadU8(c.S2);
                c.V1 = a.ReadU8(c.S2 + 8);
                c.A0 = a.ReadU8(c.S2 + 9);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = a.ReadU8(c.S2 + 1);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S2 + 4, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 2);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU8(c.S2 + 10);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU8(c.S2 + 5, (byte)c.V1);
                c.V1 = a.ReadU8(c.S2 + 24);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = a.ReadU8(c.S2 + 32);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S2 + 6, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 25);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU8(c.S2 + 33);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU8(c.S2 + 28, (byte)c.V1);
                c.V1 = a.ReadU8(c.S2 + 26);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = a.ReadU8(c.S2 + 34);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S2 + 29, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU8(c.S2 + 24);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU8(c.S2 + 30, (byte)c.V1);
                c.V1 = a.ReadU8(c.S2 + 1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = a.ReadU8(c.S2 + 25);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S2 + 12, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 2);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU8(c.S2 + 26);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU8(c.S2 + 13, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S2 + 14, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 8);
                c.V1 = a.ReadU8(c.S2 + 32);
                c.A0 = a.ReadU8(c.S2 + 33);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = a.ReadU8(c.S2 + 9);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S2 + 20, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 10);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU8(c.S2 + 34);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU8(c.S2 + 21, (byte)c.V1);
                // Centre cell 4 is the average of cells 3 and 5, so it must be computed after
                // those midpoints are written.
                c.V1 = a.ReadU8(c.S2 + 12);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = a.ReadU8(c.S2 + 20);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S2 + 22, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 21);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU8(c.S2 + 13);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU8(c.S2 + 16, (byte)c.V1);
                c.V1 = a.ReadU8(c.S2 + 22);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 1;
                c.V0 = a.ReadU8(c.S2 + 14);
                c.A0 = (uint)((int)c.A0 >> 1);
                a.WriteU8(c.S2 + 17, (byte)c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S2 + 18, (byte)c.V0);
                // The byte pairs at source offsets 12, 24, 36 and 48 become cells 0, 2, 6 and 8 of
                // the S1 grid, whose cells are 2 bytes wide. The sign extension does not change
                // the stored byte.
                c.V0 = a.ReadU8(c.S5 + 12);
                c.V0 = (uint)(sbyte)(c.V0);
                c.V1 = a.ReadU8(c.S5 + 13);
                c.V1 = (uint)(sbyte)(c.V1);
                a.WriteU8(c.S1, (byte)c.V0);
                a.WriteU8(c.S1 + 1, (byte)c.V1);
                c.V0 = a.ReadU8(c.S5 + 24);
                c.V0 = (uint)(sbyte)(c.V0);
                c.V1 = a.ReadU8(c.S5 + 25);
                c.V1 = (uint)(sbyte)(c.V1);
                a.WriteU8(c.S1 + 4, (byte)c.V0);
                a.WriteU8(c.S1 + 5, (byte)c.V1);
                c.V0 = a.ReadU8(c.S5 + 36);
                c.V0 = (uint)(sbyte)(c.V0);
                c.V1 = a.ReadU8(c.S5 + 37);
                c.V1 = (uint)(sbyte)(c.V1);
                a.WriteU8(c.S1 + 12, (byte)c.V0);
                a.WriteU8(c.S1 + 13, (byte)c.V1);
                c.V0 = a.ReadU8(c.S5 + 48);
                c.V0 = (uint)(sbyte)(c.V0);
                c.V1 = a.ReadU8(c.S5 + 49);
                c.V1 = (uint)(sbyte)(c.V1);
                a.WriteU8(c.S1 + 16, (byte)c.V0);
                a.WriteU8(c.S1 + 17, (byte)c.V1);
                // Midpoints are filled the same way from unsigned bytes 0..255: cell 1 from cells
                // 0 and 2, cell 7 from 6 and 8, cell 3 from 0 and 6, and cell 5 from 2 and 8.
                // Centre cell 4 comes last, from cells 3 and 5.
                c.V0 = a.ReadU8(c.S1);
                c.V1 = a.ReadU8(c.S1 + 4);
                c.A0 = a.ReadU8(c.S1 + 5);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = a.ReadU8(c.S1 + 1);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S1 + 2, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 12);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU8(c.S1 + 16);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU8(c.S1 + 3, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S1 + 14, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 13);
                c.V1 = a.ReadU8(c.S1 + 17);
                c.A0 = a.ReadU8(c.S1 + 12);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = a.ReadU8(c.S1);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S1 + 15, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 1);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU8(c.S1 + 13);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU8(c.S1 + 6, (byte)c.V1);
                c.V1 = a.ReadU8(c.S1 + 4);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = a.ReadU8(c.S1 + 16);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S1 + 7, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 5);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU8(c.S1 + 17);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU8(c.S1 + 10, (byte)c.V1);
                c.V1 = a.ReadU8(c.S1 + 6);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = a.ReadU8(c.S1 + 10);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S1 + 11, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 7);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU8(c.S1 + 11);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU8(c.S1 + 8, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU8(c.S1 + 9, (byte)c.V0);
                // The words at source offsets 8, 20, 32 and 44 become the corners of the S3 grid,
                // whose 4-byte cells each hold two signed 16-bit halves.
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 11);
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 8);
                a.WriteWordLeft(c.S3 + 3, c.V0);
                a.WriteWordRight(c.S3, c.V0);
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 23);
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 20);
                a.WriteWordLeft(c.S3 + 11, c.V0);
                a.WriteWordRight(c.S3 + 8, c.V0);
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 35);
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 32);
                a.WriteWordLeft(c.S3 + 27, c.V0);
                a.WriteWordRight(c.S3 + 24, c.V0);
                c.V0 = a.ReadWordLeft(c.V0, c.S5 + 47);
                c.V0 = a.ReadWordRight(c.V0, c.S5 + 44);
                a.WriteWordLeft(c.S3 + 35, c.V0);
                a.WriteWordRight(c.S3 + 32, c.V0);
                // Each half is sign-extended before the sum, and the arithmetic shift keeps
                // negative values right: -3 and -4 give (-7 + 1) >> 1 = -3, while 100 and 201 give
                // 151. The cell order matches the other grids, with centre cell 4 last.
                c.V1 = a.ReadU16(c.S3);
                c.V1 = (uint)(short)(c.V1);
                c.V0 = a.ReadU16(c.S3 + 8);
                c.V0 = (uint)(short)(c.V0);
                c.A0 = a.ReadU16(c.S3 + 10);
                c.A0 = (uint)(short)(c.A0);
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 + 1;
                c.V0 = a.ReadU16(c.S3 + 2);
                c.V0 = (uint)(short)(c.V0);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU16(c.S3 + 4, (ushort)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU16(c.S3 + 6, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S3 + 24);
                c.V0 = (uint)(short)(c.V0);
                c.V1 = a.ReadU16(c.S3 + 32);
                c.V1 = (uint)(short)(c.V1);
                c.A0 = a.ReadU16(c.S3 + 34);
                c.A0 = (uint)(short)(c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = a.ReadU16(c.S3 + 26);
                c.V1 = (uint)(short)(c.V1);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU16(c.S3 + 28, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S3);
                c.V0 = (uint)(short)(c.V0);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU16(c.S3 + 24);
                c.A0 = (uint)(short)(c.A0);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU16(c.S3 + 30, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S3 + 2);
                c.V1 = (uint)(short)(c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = a.ReadU16(c.S3 + 26);
                c.A0 = (uint)(short)(c.A0);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU16(c.S3 + 12, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S3 + 8);
                c.V0 = (uint)(short)(c.V0);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU16(c.S3 + 32);
                c.A0 = (uint)(short)(c.A0);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU16(c.S3 + 14, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S3 + 10);
                c.V1 = (uint)(short)(c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = a.ReadU16(c.S3 + 34);
                c.A0 = (uint)(short)(c.A0);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU16(c.S3 + 20, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S3 + 20);
                c.V0 = (uint)(short)(c.V0);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = a.ReadU16(c.S3 + 12);
                c.A0 = (uint)(short)(c.A0);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU16(c.S3 + 22, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S3 + 22);
                c.V1 = (uint)(short)(c.V1);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 1;
                c.V0 = a.ReadU16(c.S3 + 14);
                c.V0 = (uint)(short)(c.V0);
                c.A0 = (uint)((int)c.A0 >> 1);
                a.WriteU16(c.S3 + 16, (ushort)c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU16(c.S3 + 18, (ushort)c.V0);
                // Copies the whole 52-byte source into the scratch record. Three 16-byte passes
                // stop when A2 reaches S5+48, and the lines after the loop move the final word.
                // Fields not replaced below, namely word 0 and bytes 14-15, 26-27, 38-39 and
                // 50-51, keep the values from this copy.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.A2);
                    c.V1 = a.ReadU32(c.A2 + 4);
                    c.A0 = a.ReadU32(c.A2 + 8);
                    c.A1 = a.ReadU32(c.A2 + 12);
                    a.WriteU32(c.A3, c.V0);
                    a.WriteU32(c.A3 + 4, c.V1);
                    a.WriteU32(c.A3 + 8, c.A0);
                    a.WriteU32(c.A3 + 12, c.A1);
                    c.A2 += 16;
                    if (c.A2 == c.T0) break;
                    c.A3 += 16;
                }
                // A3 still points at the last block's start because the break skipped its step, so
                // adding 16 aims it at offset 48.
                c.A3 = c.A3 + 16;
                c.V0 = a.ReadU32(c.A2);
                a.WriteU32(c.A3, c.V0);
                // S0 walks the table of signed 16-bit grid indices, four per pass. S6 counts the
                // passes, and FP marks offset 48 of the scratch record for the copy at depth 1.
                c.S0 = 0x80180000;
                c.S0 = c.S0 + 0x107C;
                c.S6 = 0;
                c.FP = c.S4 + 48;
                do
                {
                    Interrupts.Poll(c, m);
                    // The four indices pick grid cells for vertices 0..3. S0 ends this block 6
                    // bytes further on and each branch adds the last 2, so the next pass starts 8
                    // bytes later.
                    c.A0 = (uint)(short)a.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.A1 = (uint)(short)a.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.A2 = (uint)(short)a.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V1 = (uint)(short)a.ReadU16(c.S0);
                    // Byte-pair cells are 2 bytes wide, so the index is doubled: index 4 reads
                    // S1+8, the centre cell. Each pair lands at offset 12, 24, 36 or 48 of the
                    // record, one per vertex.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = a.ReadU8(c.V0);
                    c.T0 = a.ReadU8(c.V0 + 1);
                    c.A3 = (uint)(sbyte)(c.A3);
                    a.WriteU8(c.S4 + 12, (byte)c.A3);
                    c.T0 = (uint)(sbyte)(c.T0);
                    a.WriteU8(c.S4 + 13, (byte)c.T0);
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = a.ReadU8(c.V0);
                    c.T0 = a.ReadU8(c.V0 + 1);
                    c.A3 = (uint)(sbyte)(c.A3);
                    a.WriteU8(c.S4 + 24, (byte)c.A3);
                    c.T0 = (uint)(sbyte)(c.T0);
                    a.WriteU8(c.S4 + 25, (byte)c.T0);
                    c.V0 = c.A2 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = a.ReadU8(c.V0);
                    c.T0 = a.ReadU8(c.V0 + 1);
                    c.A3 = (uint)(sbyte)(c.A3);
                    a.WriteU8(c.S4 + 36, (byte)c.A3);
                    c.T0 = (uint)(sbyte)(c.T0);
                    a.WriteU8(c.S4 + 37, (byte)c.T0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = a.ReadU8(c.V0);
                    c.T0 = a.ReadU8(c.V0 + 1);
                    c.A3 = (uint)(sbyte)(c.A3);
                    a.WriteU8(c.S4 + 48, (byte)c.A3);
                    c.T0 = (uint)(sbyte)(c.T0);
                    a.WriteU8(c.S4 + 49, (byte)c.T0);
                    // Cells of the 16-bit-pair grid are 4 bytes wide, so the indices are scaled by
                    // 4 and the values land at offsets 8, 20, 32 and 44. The scaled indices stay
                    // in A0, A1, A2 and V1 for the 4-byte-value grid next.
                    c.A0 = c.A0 << 2;
                    c.V0 = c.A0 + c.S3;
                    c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = a.ReadWordRight(c.A3, c.V0);
                    a.WriteWordLeft(c.S4 + 11, c.A3);
                    a.WriteWordRight(c.S4 + 8, c.A3);
                    c.A1 = c.A1 << 2;
                    c.V0 = c.A1 + c.S3;
                    c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = a.ReadWordRight(c.A3, c.V0);
                    a.WriteWordLeft(c.S4 + 23, c.A3);
                    a.WriteWordRight(c.S4 + 20, c.A3);
                    c.A2 = c.A2 << 2;
                    c.V0 = c.A2 + c.S3;
                    c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = a.ReadWordRight(c.A3, c.V0);
                    a.WriteWordLeft(c.S4 + 35, c.A3);
                    a.WriteWordRight(c.S4 + 32, c.A3);
                    c.V1 = c.V1 << 2;
                    c.V0 = c.V1 + c.S3;
                    c.A3 = a.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = a.ReadWordRight(c.A3, c.V0);
                    a.WriteWordLeft(c.S4 + 47, c.A3);
                    a.WriteWordRight(c.S4 + 44, c.A3);
                    // The same scaled index into the S2 grid gives the 4-byte value for offsets 4,
                    // 16, 28 and 40.
                    c.A0 = c.A0 + c.S2;
                    c.V0 = a.ReadWordLeft(c.V0, c.A0 + 3);
                    c.V0 = a.ReadWordRight(c.V0, c.A0);
                    a.WriteWordLeft(c.S4 + 7, c.V0);
                    a.WriteWordRight(c.S4 + 4, c.V0);
                    c.A1 = c.A1 + c.S2;
                    c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
                    c.V0 = a.ReadWordRight(c.V0, c.A1);
                    a.WriteWordLeft(c.S4 + 19, c.V0);
                    a.WriteWordRight(c.S4 + 16, c.V0);
                    c.A2 = c.A2 + c.S2;
                    c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3);
                    c.V0 = a.ReadWordRight(c.V0, c.A2);
                    a.WriteWordLeft(c.S4 + 31, c.V0);
                    a.WriteWordRight(c.S4 + 28, c.V0);
                    c.V1 = c.V1 + c.S2;
                    c.V0 = a.ReadWordLeft(c.V0, c.V1 + 3);
                    c.V0 = a.ReadWordRight(c.V0, c.V1);
                    a.WriteWordLeft(c.S4 + 43, c.V0);
                    a.WriteWordRight(c.S4 + 40, c.V0);
                    // Byte 7 is taken back from the source, because the word written at offset 4
                    // carried the chosen cell's byte 3, which midpoint and centre cells were never
                    // given.
                    c.V0 = a.ReadU8(c.S5 + 7);
                    a.WriteU8(c.S4 + 7, (byte)c.V0);
                    c.V0 = 1;
                    // At depth 1 the sub-record is emitted; at any other depth it is split again.
                    if (c.T4 == c.V0)
                    {
                        c.S0 = c.S0 + 2;
                        // Word 0 of a node links it to the next node. It is read before the
                        // 52-byte copy overwrites it and written back afterwards, so the chain
                        // stays intact.
                        c.T0 = a.ReadU32(c.T3);
                        c.A3 = c.T3;
                        // Copies the scratch record into the node in 16-byte steps up to FP
                        // (offset 48), then moves the last word after the loop.
                        c.A2 = c.S4;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU32(c.A2);
                            c.V1 = a.ReadU32(c.A2 + 4);
                            c.A0 = a.ReadU32(c.A2 + 8);
                            c.A1 = a.ReadU32(c.A2 + 12);
                            a.WriteU32(c.A3, c.V0);
                            a.WriteU32(c.A3 + 4, c.V1);
                            a.WriteU32(c.A3 + 8, c.A0);
                            a.WriteU32(c.A3 + 12, c.A1);
                            c.A2 += 16;
                            if (c.A2 == c.FP) break;
                            c.A3 += 16;
                        }
                        c.A3 = c.A3 + 16;
                        c.V0 = a.ReadU32(c.A2);
                        a.WriteU32(c.A3, c.V0);
                        a.WriteU32(c.T3, c.T0);
                        // The link becomes the current node, so the next pass writes the next
                        // record in the chain.
                        c.T3 = c.T0;
                        c.S6 = c.S6 + 1;
                        // A zero link ends the chain: the remaining passes are skipped and 0 is
                        // returned.
                        if (c.T3 == 0) break;
                    }
                    else
                    {
                        c.S0 = c.S0 + 2;
                        c.A0 = c.S4;
                        // The recursive call gets the sub-record as its source, depth minus one,
                        // the current node and the scratch at S4+144. Each level therefore owns
                        // 144 bytes of scratch, and this level's grids survive the call.
                        c.A1 = c.T4 - 1;
                        c.A2 = c.T3;
                        c.A3 = c.S7;
                        // The callee overwrites T4, so the depth is parked in this frame's slot at
                        // SP+16 and reloaded afterwards. The S registers need no such care because
                        // the callee restores them.
                        a.WriteU32(c.SP + 16, c.T4);
                        c.RA = 0x80193400;
                        UnkRecursivePrimFunc2_rwrp(c, m);
                        // The callee returns the next free node, or 0. A 0 here makes each later
                        // recursive call in this loop return at once through the null check at
                        // entry.
                        c.T3 = c.V0;
                        c.T4 = a.ReadU32(c.SP + 16);
                        c.S6 = c.S6 + 1;
                    }
                } while ((int)c.S6 < 4);
                // Returns the next unused node, or 0 if the chain ran out. A depth of d splits the
                // source into up to 4^d records; depth 2, for example, writes at most 16 nodes.
                c.V0 = c.T3;
            }
            // Restores the saved registers and releases the 64-byte frame; both the empty-node
            // case and the full path leave through here.
            c.RA = a.ReadU32(c.SP + 60);
            c.FP = a.ReadU32(c.SP + 56);
            c.S7 = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
        }
    }
}
