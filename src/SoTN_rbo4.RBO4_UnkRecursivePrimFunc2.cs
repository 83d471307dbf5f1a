/*
 * Splits a 52-byte source record into four sub-records by midpoint interpolation, then either
 * recurses on each one or copies it into a chain of output nodes. The method takes four entries of
 * the source and treats them as the corners of three 3x3 grids held in a scratch area after its
 * own 52-byte working record. Those grids hold 3-byte groups, signed halfword pairs and byte
 * pairs, and each edge and centre cell is filled with rounded averages. A fixed table of grid
 * indices then picks four cells per sub-record, and each picked cell is gathered into the working
 * record. The CPU context carries arguments, return value and saved registers across the recursive
 * calls, and the emulated stack holds each call's frame.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;


public static partial class SoTN_rbo4
{
    /// <summary>
    /// Arguments: A0 is the source record, A1 a level count, A2 the first output node and A3 the
    /// scratch base. At level 1 each sub-record goes into the next node; above that, each
    /// sub-record is split again with the level reduced by one, so level n yields up to 4^(n-1)
    /// nodes. V0 returns the first node not yet filled, or 0 if the chain ran out or A2 was 0. Each
    /// call uses 144 scratch bytes and passes the space after them to its children.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
    {
        PSMemory v = (PSMemory)m;
        // A 64-byte frame is used: offsets 24..60 hold RA, FP and S0-S7 for the exit code, and
        // offset 16 holds the level count across the recursive call.
        c.SP = c.SP - 64;
        v.WriteU32((c.SP + 44), c.S5);
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        v.WriteU32((c.SP + 52), c.S7);
        c.S7 = c.A3;
        v.WriteU32((c.SP + 60), c.RA);
        v.WriteU32((c.SP + 56), c.FP);
        v.WriteU32((c.SP + 48), c.S6);
        v.WriteU32((c.SP + 40), c.S4);
        v.WriteU32((c.SP + 36), c.S3);
        v.WriteU32((c.SP + 32), c.S2);
        v.WriteU32((c.SP + 28), c.S1);
        // With no output node there is nothing to write, so 0 is returned at once and no scratch
        // memory is touched.
        if (c.T3 == 0)
        {
            v.WriteU32((c.SP + 24), c.S0);
            c.V0 = 0;
        }
        else
        {
            v.WriteU32((c.SP + 24), c.S0);
            // Scratch layout: S4 is the 52-byte working record, S2 = base+52 the grid of 4-byte
            // groups, S3 = base+88 the grid of halfword pairs, S1 = base+124 the grid of byte
            // pairs, and S7 ends at base+144 as the children's scratch base.
            c.S4 = c.S7;
            c.S7 = c.S7 + 52;
            c.S2 = c.S7;
            // Each ReadWordLeft/ReadWordRight pair, with its WriteWordLeft/WriteWordRight pair,
            // moves one 32-bit word whose address need not be 4-byte aligned. These four copy the
            // source words at 4, 16, 28 and 40 into the grid cells at offsets 0, 8, 24 and 32,
            // which are cells 0, 2, 6 and 8 of the 3x3 grid.
            c.V0 = v.ReadWordLeft(c.V0, (c.S5 + 7));
            c.V0 = v.ReadWordRight(c.V0, (c.S5 + 4));
            v.WriteWordLeft((c.S2 + 3), c.V0);
            v.WriteWordRight(c.S2, c.V0);
            c.V0 = v.ReadWordLeft(c.V0, (c.S5 + 19));
            c.V0 = v.ReadWordRight(c.V0, (c.S5 + 16));
            v.WriteWordLeft((c.S2 + 11), c.V0);
            v.WriteWordRight((c.S2 + 8), c.V0);
            c.V0 = v.ReadWordLeft(c.V0, (c.S5 + 31));
            c.V0 = v.ReadWordRight(c.V0, (c.S5 + 28));
            v.WriteWordLeft((c.S2 + 27), c.V0);
            v.WriteWordRight((c.S2 + 24), c.V0);
            c.V0 = v.ReadWordLeft(c.V0, (c.S5 + 43));
            c.V0 = v.ReadWordRight(c.V0, (c.S5 + 40));
            v.WriteWordLeft((c.S2 + 35), c.V0);
            v.WriteWordRight((c.S2 + 32), c.V0);
            c.S7 = c.S7 + 36;
            c.S3 = c.S7;
            c.S7 = c.S7 + 36;
            c.S1 = c.S7;
            c.S7 = c.S7 + 20;
            // A2 and A3 walk the source and the working record in the copy loop; T0 = source+48 is
            // where it stops.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 48;
            // Each new cell byte is (a + b + 1) >> 1, an average rounded up; for example 200 and
            // 101 give 302 >> 1 = 151. Only the first three bytes of each cell are computed here.
            // Cells 1, 7, 3 and 5 come from the corner pairs, in that order.
            c.V0 = v.ReadU8(c.S2 + 0);
            c.V1 = v.ReadU8(c.S2 + 8);
            c.A0 = v.ReadU8(c.S2 + 9);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = v.ReadU8(c.S2 + 1);
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S2 + 4), (byte)c.V0);
            c.V0 = v.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU8(c.S2 + 10);
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU8((c.S2 + 5), (byte)c.V1);
            c.V1 = v.ReadU8(c.S2 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = v.ReadU8(c.S2 + 32);
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S2 + 6), (byte)c.V0);
            c.V0 = v.ReadU8(c.S2 + 25);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU8(c.S2 + 33);
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU8((c.S2 + 28), (byte)c.V1);
            c.V1 = v.ReadU8(c.S2 + 26);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = v.ReadU8(c.S2 + 34);
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S2 + 29), (byte)c.V0);
            c.V0 = v.ReadU8(c.S2 + 0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU8(c.S2 + 24);
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU8((c.S2 + 30), (byte)c.V1);
            c.V1 = v.ReadU8(c.S2 + 1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = v.ReadU8(c.S2 + 25);
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S2 + 12), (byte)c.V0);
            c.V0 = v.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU8(c.S2 + 26);
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU8((c.S2 + 13), (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S2 + 14), (byte)c.V0);
            c.V0 = v.ReadU8(c.S2 + 8);
            c.V1 = v.ReadU8(c.S2 + 32);
            c.A0 = v.ReadU8(c.S2 + 33);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = v.ReadU8(c.S2 + 9);
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S2 + 20), (byte)c.V0);
            c.V0 = v.ReadU8(c.S2 + 10);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU8(c.S2 + 34);
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU8((c.S2 + 21), (byte)c.V1);
            // The centre cell (offset 16) averages cells 3 and 5, so it depends on the edge cells
            // written just above and must be computed after them.
            c.V1 = v.ReadU8(c.S2 + 12);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = v.ReadU8(c.S2 + 20);
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S2 + 22), (byte)c.V0);
            c.V0 = v.ReadU8(c.S2 + 21);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU8(c.S2 + 13);
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU8((c.S2 + 16), (byte)c.V1);
            c.V1 = v.ReadU8(c.S2 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = v.ReadU8(c.S2 + 14);
            c.A0 = ((uint)((int)c.A0 >> 1));
            v.WriteU8((c.S2 + 17), (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S2 + 18), (byte)c.V0);
            // The byte pairs at source offsets 12, 24, 36 and 48 become grid cells 0, 2, 6 and 8.
            // The sign extension does not change the stored byte.
            c.V0 = v.ReadU8(c.S5 + 12);
            c.V0 = (uint)(sbyte)c.V0;
            c.V1 = v.ReadU8(c.S5 + 13);
            c.V1 = (uint)(sbyte)c.V1;
            v.WriteU8((c.S1 + 0), (byte)c.V0);
            v.WriteU8((c.S1 + 1), (byte)c.V1);
            c.V0 = v.ReadU8(c.S5 + 24);
            c.V0 = (uint)(sbyte)c.V0;
            c.V1 = v.ReadU8(c.S5 + 25);
            c.V1 = (uint)(sbyte)c.V1;
            v.WriteU8((c.S1 + 4), (byte)c.V0);
            v.WriteU8((c.S1 + 5), (byte)c.V1);
            c.V0 = v.ReadU8(c.S5 + 36);
            c.V0 = (uint)(sbyte)c.V0;
            c.V1 = v.ReadU8(c.S5 + 37);
            c.V1 = (uint)(sbyte)c.V1;
            v.WriteU8((c.S1 + 12), (byte)c.V0);
            v.WriteU8((c.S1 + 13), (byte)c.V1);
            c.V0 = v.ReadU8(c.S5 + 48);
            c.V0 = (uint)(sbyte)c.V0;
            c.V1 = v.ReadU8(c.S5 + 49);
            c.V1 = (uint)(sbyte)c.V1;
            v.WriteU8((c.S1 + 16), (byte)c.V0);
            v.WriteU8((c.S1 + 17), (byte)c.V1);
            // The same rounded average fills the byte-pair grid, but these reads are
            // zero-extended, so the values are averaged as 0..255. Cells 1 and 7 come first, then
            // 3 and 5, and last the centre cell 4 from cells 3 and 5.
            c.V0 = v.ReadU8(c.S1 + 0);
            c.V1 = v.ReadU8(c.S1 + 4);
            c.A0 = v.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = v.ReadU8(c.S1 + 1);
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S1 + 2), (byte)c.V0);
            c.V0 = v.ReadU8(c.S1 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU8(c.S1 + 16);
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU8((c.S1 + 3), (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S1 + 14), (byte)c.V0);
            c.V0 = v.ReadU8(c.S1 + 13);
            c.V1 = v.ReadU8(c.S1 + 17);
            c.A0 = v.ReadU8(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = v.ReadU8(c.S1 + 0);
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S1 + 15), (byte)c.V0);
            c.V0 = v.ReadU8(c.S1 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU8(c.S1 + 13);
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU8((c.S1 + 6), (byte)c.V1);
            c.V1 = v.ReadU8(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = v.ReadU8(c.S1 + 16);
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S1 + 7), (byte)c.V0);
            c.V0 = v.ReadU8(c.S1 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU8(c.S1 + 17);
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU8((c.S1 + 10), (byte)c.V1);
            c.V1 = v.ReadU8(c.S1 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = v.ReadU8(c.S1 + 10);
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S1 + 11), (byte)c.V0);
            c.V0 = v.ReadU8(c.S1 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU8(c.S1 + 11);
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU8((c.S1 + 8), (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU8((c.S1 + 9), (byte)c.V0);
            // The source words at 8, 20, 32 and 44 become corner cells 0, 2, 6 and 8 of the
            // halfword-pair grid.
            c.V0 = v.ReadWordLeft(c.V0, (c.S5 + 11));
            c.V0 = v.ReadWordRight(c.V0, (c.S5 + 8));
            v.WriteWordLeft((c.S3 + 3), c.V0);
            v.WriteWordRight(c.S3, c.V0);
            c.V0 = v.ReadWordLeft(c.V0, (c.S5 + 23));
            c.V0 = v.ReadWordRight(c.V0, (c.S5 + 20));
            v.WriteWordLeft((c.S3 + 11), c.V0);
            v.WriteWordRight((c.S3 + 8), c.V0);
            c.V0 = v.ReadWordLeft(c.V0, (c.S5 + 35));
            c.V0 = v.ReadWordRight(c.V0, (c.S5 + 32));
            v.WriteWordLeft((c.S3 + 27), c.V0);
            v.WriteWordRight((c.S3 + 24), c.V0);
            c.V0 = v.ReadWordLeft(c.V0, (c.S5 + 47));
            c.V0 = v.ReadWordRight(c.V0, (c.S5 + 44));
            v.WriteWordLeft((c.S3 + 35), c.V0);
            v.WriteWordRight((c.S3 + 32), c.V0);
            // Here each halfword is sign-extended before averaging, and the arithmetic shift
            // rounds halves upward: -3 and 0 give (-3 + 0 + 1) >> 1 = -1. The cells follow the
            // same order as the other grids, with the centre last.
            c.V1 = v.ReadU16(c.S3 + 0);
            c.V1 = (uint)(short)c.V1;
            c.V0 = v.ReadU16(c.S3 + 8);
            c.V0 = (uint)(short)c.V0;
            c.A0 = v.ReadU16(c.S3 + 10);
            c.A0 = (uint)(short)c.A0;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1;
            c.V0 = v.ReadU16(c.S3 + 2);
            c.V0 = (uint)(short)c.V0;
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU16((c.S3 + 4), (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU16((c.S3 + 6), (ushort)c.V0);
            c.V0 = v.ReadU16(c.S3 + 24);
            c.V0 = (uint)(short)c.V0;
            c.V1 = v.ReadU16(c.S3 + 32);
            c.V1 = (uint)(short)c.V1;
            c.A0 = v.ReadU16(c.S3 + 34);
            c.A0 = (uint)(short)c.A0;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = v.ReadU16(c.S3 + 26);
            c.V1 = (uint)(short)c.V1;
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU16((c.S3 + 28), (ushort)c.V0);
            c.V0 = v.ReadU16(c.S3 + 0);
            c.V0 = (uint)(short)c.V0;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU16(c.S3 + 24);
            c.A0 = (uint)(short)c.A0;
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU16((c.S3 + 30), (ushort)c.V1);
            c.V1 = v.ReadU16(c.S3 + 2);
            c.V1 = (uint)(short)c.V1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = v.ReadU16(c.S3 + 26);
            c.A0 = (uint)(short)c.A0;
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU16((c.S3 + 12), (ushort)c.V0);
            c.V0 = v.ReadU16(c.S3 + 8);
            c.V0 = (uint)(short)c.V0;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU16(c.S3 + 32);
            c.A0 = (uint)(short)c.A0;
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU16((c.S3 + 14), (ushort)c.V1);
            c.V1 = v.ReadU16(c.S3 + 10);
            c.V1 = (uint)(short)c.V1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = v.ReadU16(c.S3 + 34);
            c.A0 = (uint)(short)c.A0;
            c.V0 = ((uint)((int)c.V0 >> 1));
            // Cell 5's first halfword is read back right after it is written, to feed the centre
            // average.
            v.WriteU16((c.S3 + 20), (ushort)c.V0);
            c.V0 = v.ReadU16(c.S3 + 20);
            c.V0 = (uint)(short)c.V0;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = v.ReadU16(c.S3 + 12);
            c.A0 = (uint)(short)c.A0;
            c.V1 = ((uint)((int)c.V1 >> 1));
            v.WriteU16((c.S3 + 22), (ushort)c.V1);
            c.V1 = v.ReadU16(c.S3 + 22);
            c.V1 = (uint)(short)c.V1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = v.ReadU16(c.S3 + 14);
            c.V0 = (uint)(short)c.V0;
            c.A0 = ((uint)((int)c.A0 >> 1));
            v.WriteU16((c.S3 + 16), (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = ((uint)((int)c.V0 >> 1));
            v.WriteU16((c.S3 + 18), (ushort)c.V0);
            // Copies the whole source record into the working record, so every byte the loop below
            // does not overwrite keeps the source's value. Each pass moves 16 bytes, and the loop
            // stops once 48 bytes are done.
            for (; ;)
            {
                Interrupts.Poll(c, m);
                c.V0 = v.ReadU32(c.A2 + 0);
                c.V1 = v.ReadU32(c.A2 + 4);
                c.A0 = v.ReadU32(c.A2 + 8);
                c.A1 = v.ReadU32(c.A2 + 12);
                v.WriteU32((c.A3 + 0), c.V0);
                v.WriteU32((c.A3 + 4), c.V1);
                v.WriteU32((c.A3 + 8), c.A0);
                v.WriteU32((c.A3 + 12), c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 16;
            }
            // The 49th to 52nd bytes are copied after the loop, which gives 52 bytes in all.
            c.A3 = c.A3 + 16;
            c.V0 = v.ReadU32(c.A2 + 0);
            v.WriteU32((c.A3 + 0), c.V0);
            // S0 points to a fixed table of signed halfword grid indices, 0x80180000 + 4680. Each
            // iteration reads four of them and the branch adds 2 more, so S0 moves 8 bytes per
            // sub-record. S0 is saved and restored by the callee, so the recursive call leaves it
            // unchanged.
            c.S0 = 0x80180000;
            c.S0 = c.S0 + 4680;
            c.S6 = 0;
            // S6 counts the sub-records made in this call, and FP = working record + 48 is the end
            // point for the copy into an output node.
            c.FP = c.S4 + 48;
            for (; ;)
            {
                Interrupts.Poll(c, m);
                c.A0 = v.ReadU16(c.S0 + 0);
                c.A0 = (uint)(short)c.A0;
                c.S0 = c.S0 + 2;
                c.A1 = v.ReadU16(c.S0 + 0);
                c.A1 = (uint)(short)c.A1;
                c.S0 = c.S0 + 2;
                c.A2 = v.ReadU16(c.S0 + 0);
                c.A2 = (uint)(short)c.A2;
                c.S0 = c.S0 + 2;
                c.V1 = v.ReadU16(c.S0 + 0);
                c.V1 = (uint)(short)c.V1;
                // An index i selects the byte pair at S1 + 2*i, so index 4 gives the centre pair
                // at S1+8. The four pairs go to working-record offsets 12, 24, 36 and 48, the same
                // offsets they came from in the source.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = v.ReadU8(c.V0 + 0);
                c.A3 = (uint)(sbyte)c.A3;
                c.T0 = v.ReadU8(c.V0 + 1);
                c.T0 = (uint)(sbyte)c.T0;
                v.WriteU8((c.S4 + 12), (byte)c.A3);
                v.WriteU8((c.S4 + 13), (byte)c.T0);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = v.ReadU8(c.V0 + 0);
                c.A3 = (uint)(sbyte)c.A3;
                c.T0 = v.ReadU8(c.V0 + 1);
                c.T0 = (uint)(sbyte)c.T0;
                v.WriteU8((c.S4 + 24), (byte)c.A3);
                v.WriteU8((c.S4 + 25), (byte)c.T0);
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = v.ReadU8(c.V0 + 0);
                c.A3 = (uint)(sbyte)c.A3;
                c.T0 = v.ReadU8(c.V0 + 1);
                c.T0 = (uint)(sbyte)c.T0;
                v.WriteU8((c.S4 + 36), (byte)c.A3);
                v.WriteU8((c.S4 + 37), (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = v.ReadU8(c.V0 + 0);
                c.A3 = (uint)(sbyte)c.A3;
                c.T0 = v.ReadU8(c.V0 + 1);
                c.T0 = (uint)(sbyte)c.T0;
                v.WriteU8((c.S4 + 48), (byte)c.A3);
                v.WriteU8((c.S4 + 49), (byte)c.T0);
                // For the 4-byte grids the index is scaled by 4. The halfword pairs go to offsets
                // 8, 20, 32 and 44.
                c.A0 = c.A0 << 2;
                c.V0 = c.A0 + c.S3;
                c.A3 = v.ReadWordLeft(c.A3, (c.V0 + 3));
                c.A3 = v.ReadWordRight(c.A3, c.V0);
                v.WriteWordLeft((c.S4 + 11), c.A3);
                v.WriteWordRight((c.S4 + 8), c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = c.A1 + c.S3;
                c.A3 = v.ReadWordLeft(c.A3, (c.V0 + 3));
                c.A3 = v.ReadWordRight(c.A3, c.V0);
                v.WriteWordLeft((c.S4 + 23), c.A3);
                v.WriteWordRight((c.S4 + 20), c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = v.ReadWordLeft(c.A3, (c.V0 + 3));
                c.A3 = v.ReadWordRight(c.A3, c.V0);
                v.WriteWordLeft((c.S4 + 35), c.A3);
                v.WriteWordRight((c.S4 + 32), c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.S3;
                c.A3 = v.ReadWordLeft(c.A3, (c.V0 + 3));
                c.A3 = v.ReadWordRight(c.A3, c.V0);
                v.WriteWordLeft((c.S4 + 47), c.A3);
                v.WriteWordRight((c.S4 + 44), c.A3);
                // A0..V1 already hold index*4, so adding S2 selects the matching 4-byte group,
                // which is stored at offsets 4, 16, 28 and 40.
                c.A0 = c.A0 + c.S2;
                c.V0 = v.ReadWordLeft(c.V0, (c.A0 + 3));
                c.V0 = v.ReadWordRight(c.V0, c.A0);
                v.WriteWordLeft((c.S4 + 7), c.V0);
                v.WriteWordRight((c.S4 + 4), c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = v.ReadWordLeft(c.V0, (c.A1 + 3));
                c.V0 = v.ReadWordRight(c.V0, c.A1);
                v.WriteWordLeft((c.S4 + 19), c.V0);
                v.WriteWordRight((c.S4 + 16), c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = v.ReadWordLeft(c.V0, (c.A2 + 3));
                c.V0 = v.ReadWordRight(c.V0, c.A2);
                v.WriteWordLeft((c.S4 + 31), c.V0);
                v.WriteWordRight((c.S4 + 28), c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = v.ReadWordLeft(c.V0, (c.V1 + 3));
                c.V0 = v.ReadWordRight(c.V0, c.V1);
                v.WriteWordLeft((c.S4 + 43), c.V0);
                v.WriteWordRight((c.S4 + 40), c.V0);
                // The grid did not compute the fourth byte of most cells, so byte 7 of the working
                // record is taken straight from the source.
                c.V0 = v.ReadU8(c.S5 + 7);
                v.WriteU8((c.S4 + 7), (byte)c.V0);
                c.V0 = 1;
                // The split recurses until the level count equals exactly 1, and only that level
                // writes output nodes.
                if (c.T4 != c.V0)
                {
                    c.S0 = c.S0 + 2;
                    c.A0 = c.S4;
                    // The child gets the working record as its source, one level less, the current
                    // output node and the scratch space past this call's grids, so the child's
                    // grids do not overwrite this call's grids.
                    c.A1 = c.T4 - 1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    // T4 is not among the registers the callee restores, so it is kept in this
                    // frame for the next iteration. T3 is replaced by the child's return value,
                    // which is the next free node.
                    v.WriteU32((c.SP + 16), c.T4);
                    c.RA = 0x801A2098;
                    RBO4_UnkRecursivePrimFunc2(c, m);
                    c.T3 = c.V0;
                    c.T4 = v.ReadU32(c.SP + 16);
                    c.S6 = c.S6 + 1;
                }
                else
                {
                    c.S0 = c.S0 + 2;
                    // The first word of an output node links to the next node. It is read before
                    // the 52-byte copy overwrites it and is then written back, so the chain stays
                    // intact.
                    c.T0 = v.ReadU32(c.T3 + 0);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    for (; ;)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = v.ReadU32(c.A2 + 0);
                        c.V1 = v.ReadU32(c.A2 + 4);
                        c.A0 = v.ReadU32(c.A2 + 8);
                        c.A1 = v.ReadU32(c.A2 + 12);
                        v.WriteU32((c.A3 + 0), c.V0);
                        v.WriteU32((c.A3 + 4), c.V1);
                        v.WriteU32((c.A3 + 8), c.A0);
                        v.WriteU32((c.A3 + 12), c.A1);
                        c.A2 = c.A2 + 16;
                        if (c.A2 == c.FP) break;
                        c.A3 = c.A3 + 16;
                    }
                    c.A3 = c.A3 + 16;
                    c.V0 = v.ReadU32(c.A2 + 0);
                    v.WriteU32((c.A3 + 0), c.V0);
                    v.WriteU32((c.T3 + 0), c.T0);
                    c.T3 = c.T0;
                    c.S6 = c.S6 + 1;
                    // A link of 0 ends the chain, and the method returns 0 at once, even if fewer
                    // than four sub-records were written.
                    if (c.T3 == 0)
                    {
                        c.V0 = 0;
                        break;
                    }
                }
                // Four sub-records are made per call. V0 is loaded with the next free node before
                // the test, so it is the return value when the loop ends.
                c.V0 = ((int)c.S6 < 4) ? 1u : 0u;
                bool again = c.V0 != 0;
                c.V0 = c.T3;
                if (!again) break;
            }
        }
        // The saved registers and SP are restored in reverse, leaving only V0 and scratch or
        // output memory changed for the caller.
        c.RA = v.ReadU32(c.SP + 60);
        c.FP = v.ReadU32(c.SP + 56);
        c.S7 = v.ReadU32(c.SP + 52);
        c.S6 = v.ReadU32(c.SP + 48);
        c.S5 = v.ReadU32(c.SP + 44);
        c.S4 = v.ReadU32(c.SP + 40);
        c.S3 = v.ReadU32(c.SP + 36);
        c.S2 = v.ReadU32(c.SP + 32);
        c.S1 = v.ReadU32(c.SP + 28);
        c.S0 = v.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
