/*
 * Splits a four-vertex primitive record into four smaller ones and repeats the split for a given
 * number of levels. At each level it fills three 3x3 grids in scratch memory with per-vertex
 * color, position and UV values. The corner cells come straight from the source record and the
 * other cells are rounded averages of their neighbours. It then reads four grid indices per
 * sub-quad from a fixed table and builds each sub-quad in a 52-byte working copy. At the last
 * level each working copy goes into the next entry of a linked pool. At other levels the method
 * calls itself on the working copy with a deeper scratch area, and the pool pointer is threaded
 * through every call and returned.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo3 {
    /// <summary>
    /// Register arguments are A0, the source record; A1, the levels left; A2, the current pool
    /// entry; and A3, the scratch base. V0 returns the next unused pool entry, or 0 when the pool
    /// ran out or A2 was 0. Depth 1 writes 4 entries and depth 2 writes 16 (4 recursive calls of 4
    /// each). Each level uses 144 bytes of scratch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO3_UnkRecursivePrimFunc2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        // Prologue
        c.SP -= 64;
        // The 64-byte frame keeps S0 through S7, FP and RA at offsets 24 to 60, and slot 16 holds
        // T4 across the recursive call.
        mem.WriteU32(c.SP + 44, c.S5);
        // The arguments move into S5, T4, T3 and S7 because A0 through A3 are reused for the table
        // walk, the copy loops and the outgoing call.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        mem.WriteU32(c.SP + 52, c.S7);
        c.S7 = c.A3;
        mem.WriteU32(c.SP + 60, c.RA);
        mem.WriteU32(c.SP + 56, c.FP);
        mem.WriteU32(c.SP + 48, c.S6);
        mem.WriteU32(c.SP + 40, c.S4);
        mem.WriteU32(c.SP + 36, c.S3);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 28, c.S1);

        // BO3_UnkRecursivePrimFunc2_BODY_FLOW:
        if (c.T3 == 0) {
            // With no pool entry nothing is read or written and 0 is returned. S0 is stored on
            // both paths because the shared epilogue reloads it.
            mem.WriteU32(c.SP + 24, c.S0);
            c.V0 = 0;
        } else {
            // BO3_UnkRecursivePrimFunc2_MAIN_PROCESSING:
            mem.WriteU32(c.SP + 24, c.S0);
            // S4 keeps the scratch base, where the 52-byte working record lives. S2, at base+52,
            // is the color grid: nine 4-byte cells in row-major order, so cells 0, 2, 6 and 8 are
            // the corners.
            c.S4 = c.S7;
            c.S7 += 52;
            c.S2 = c.S7;
            // Each left/right pair moves the whole unaligned word at S5+4..7. The four corner
            // color words at source offsets 4, 16, 28 and 40 land in grid offsets 0, 8, 24 and 32.
            c.V0 = mem.ReadWordLeft(c.V0, (c.S5 + 7));
            c.V0 = mem.ReadWordRight(c.V0, (c.S5 + 4));
            mem.WriteWordLeft(c.S2 + 3, c.V0);
            mem.WriteWordRight(c.S2 + 0, c.V0);

            c.V0 = mem.ReadWordLeft(c.V0, (c.S5 + 19));
            c.V0 = mem.ReadWordRight(c.V0, (c.S5 + 16));
            mem.WriteWordLeft(c.S2 + 11, c.V0);
            mem.WriteWordRight(c.S2 + 8, c.V0);

            c.V0 = mem.ReadWordLeft(c.V0, (c.S5 + 31));
            c.V0 = mem.ReadWordRight(c.V0, (c.S5 + 28));
            mem.WriteWordLeft(c.S2 + 27, c.V0);
            mem.WriteWordRight(c.S2 + 24, c.V0);

            c.V0 = mem.ReadWordLeft(c.V0, (c.S5 + 43));
            c.V0 = mem.ReadWordRight(c.V0, (c.S5 + 40));
            mem.WriteWordLeft(c.S2 + 35, c.V0);
            mem.WriteWordRight(c.S2 + 32, c.V0);

            // S3 at base+88 is the position grid (nine 4-byte cells), and S1 at base+124 is the UV
            // grid (nine 2-byte cells). S7 ends at base+144, the scratch handed to the next level.
            c.S7 += 36;
            c.S3 = c.S7;
            c.S7 += 36;
            c.S1 = c.S7;
            c.S7 += 20;
            // These three registers are set up for the template copy further down. The averaging
            // in between touches only V0, V1 and A0, so they survive it.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 48;

            // Each midpoint byte is (a+b+1)>>1, so 100 and 203 give 152. Only the first three
            // bytes of a cell are averaged. Edge cells 1, 7, 3 and 5 are built from the corners
            // first. Cell 4 comes last because it averages cells 3 and 5, which must already be
            // stored.
            c.V0 = mem.ReadU8(c.S2);
            c.V1 = mem.ReadU8(c.S2 + 8);
            c.A0 = mem.ReadU8(c.S2 + 9);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = mem.ReadU8(c.S2 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 4, (byte)c.V0);

            c.V0 = mem.ReadU8(c.S2 + 2);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S2 + 10);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 5, (byte)c.V1);

            c.V1 = mem.ReadU8(c.S2 + 24);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = mem.ReadU8(c.S2 + 32);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 6, (byte)c.V0);

            c.V0 = mem.ReadU8(c.S2 + 25);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S2 + 33);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 28, (byte)c.V1);

            c.V1 = mem.ReadU8(c.S2 + 26);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = mem.ReadU8(c.S2 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 29, (byte)c.V0);

            // Cell 3 at offset 12 averages the left-column corners, cells 0 and 6, byte by byte.
            c.V0 = mem.ReadU8(c.S2);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S2 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 30, (byte)c.V1);

            c.V1 = mem.ReadU8(c.S2 + 1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = mem.ReadU8(c.S2 + 25);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 12, (byte)c.V0);

            c.V0 = mem.ReadU8(c.S2 + 2);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S2 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 13, (byte)c.V1);

            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 14, (byte)c.V0);

            // Cell 5 at offset 20 comes from corners 2 and 8. The centre cell at offset 16 then
            // reads offsets 12 and 20, which were written just before.
            c.V0 = mem.ReadU8(c.S2 + 8);
            c.V1 = mem.ReadU8(c.S2 + 32);
            c.A0 = mem.ReadU8(c.S2 + 33);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = mem.ReadU8(c.S2 + 9);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 20, (byte)c.V0);

            c.V0 = mem.ReadU8(c.S2 + 10);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S2 + 34);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 21, (byte)c.V1);

            c.V1 = mem.ReadU8(c.S2 + 12);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = mem.ReadU8(c.S2 + 20);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 22, (byte)c.V0);

            c.V0 = mem.ReadU8(c.S2 + 21);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S2 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 16, (byte)c.V1);

            c.V1 = mem.ReadU8(c.S2 + 22);
            c.A0 += c.V0;
            c.A0 += 1;
            c.V0 = mem.ReadU8(c.S2 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            mem.WriteU8(c.S2 + 17, (byte)c.A0);

            c.V0 += c.V1;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 18, (byte)c.V0);

            // The UV byte pairs at source offsets 12/13, 24/25, 36/37 and 48/49 become UV cells 0,
            // 2, 6 and 8 (offsets 0, 4, 12, 16). Sign extension has no effect here because only
            // the low byte is stored.
            c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 12);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 13);
            mem.WriteU8(c.S1 + 0, (byte)c.V0);
            mem.WriteU8(c.S1 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 24);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 25);
            mem.WriteU8(c.S1 + 4, (byte)c.V0);
            mem.WriteU8(c.S1 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 36);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 37);
            mem.WriteU8(c.S1 + 12, (byte)c.V0);
            mem.WriteU8(c.S1 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 48);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 49);

            mem.WriteU8(c.S1 + 16, (byte)c.V0);
            mem.WriteU8(c.S1 + 17, (byte)c.V1);
            // UV midpoints are averaged as unsigned bytes, so 250 and 10 give 130. Cells 1, 7, 3
            // and 5 are built first, and centre cell 4 (offsets 8 and 9) is built last from cells
            // 3 and 5.
            c.V0 = mem.ReadU8(c.S1);
            c.V1 = mem.ReadU8(c.S1 + 4);
            c.A0 = mem.ReadU8(c.S1 + 5);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = mem.ReadU8(c.S1 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 2, (byte)c.V0);

            c.V0 = mem.ReadU8(c.S1 + 12);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S1 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 3, (byte)c.V1);

            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 14, (byte)c.V0);

            c.V0 = mem.ReadU8(c.S1 + 13);
            c.V1 = mem.ReadU8(c.S1 + 17);
            c.A0 = mem.ReadU8(c.S1 + 12);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = mem.ReadU8(c.S1 + 0);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 15, (byte)c.V0);

            c.V0 = mem.ReadU8(c.S1 + 1);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S1 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 6, (byte)c.V1);

            c.V1 = mem.ReadU8(c.S1 + 4);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = mem.ReadU8(c.S1 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 7, (byte)c.V0);

            c.V0 = mem.ReadU8(c.S1 + 5);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S1 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 10, (byte)c.V1);

            c.V1 = mem.ReadU8(c.S1 + 6);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = mem.ReadU8(c.S1 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 11, (byte)c.V0);

            c.V0 = mem.ReadU8(c.S1 + 7);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = mem.ReadU8(c.S1 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 8, (byte)c.V1);

            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 9, (byte)c.V0);

            // The corner position words at source offsets 8, 20, 32 and 44 fill position cells 0,
            // 2, 6 and 8.
            c.V0 = mem.ReadWordLeft(c.V0, (c.S5 + 11));
            c.V0 = mem.ReadWordRight(c.V0, (c.S5 + 8));
            mem.WriteWordLeft(c.S3 + 3, c.V0);
            mem.WriteWordRight(c.S3 + 0, c.V0);

            c.V0 = mem.ReadWordLeft(c.V0, (c.S5 + 23));
            c.V0 = mem.ReadWordRight(c.V0, (c.S5 + 20));
            mem.WriteWordLeft(c.S3 + 11, c.V0);
            mem.WriteWordRight(c.S3 + 8, c.V0);

            c.V0 = mem.ReadWordLeft(c.V0, (c.S5 + 35));
            c.V0 = mem.ReadWordRight(c.V0, (c.S5 + 32));
            mem.WriteWordLeft(c.S3 + 27, c.V0);
            mem.WriteWordRight(c.S3 + 24, c.V0);

            c.V0 = mem.ReadWordLeft(c.V0, (c.S5 + 47));
            c.V0 = mem.ReadWordRight(c.V0, (c.S5 + 44));

            mem.WriteWordLeft(c.S3 + 35, c.V0);
            mem.WriteWordRight(c.S3 + 32, c.V0);
            // Positions are averaged as signed 16-bit halves at +0 and +2 of each cell. The
            // arithmetic shift floors the result, so 10 and 15 give 13, and -3 and 0 give -1.
            c.V1 = (uint)(short)mem.ReadU16(c.S3);

            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 10);
            c.V1 += c.V0;
            c.V1 += 1;
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 4, (ushort)c.V1);

            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 6, (ushort)c.V0);

            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 24);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 28, (ushort)c.V0);

            c.V0 = (uint)(short)mem.ReadU16(c.S3);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 30, (ushort)c.V1);

            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 12, (ushort)c.V0);

            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 32);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 14, (ushort)c.V1);

            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 10);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 20, (ushort)c.V0);

            // Offset 20 is read back right after it is written, so the centre cell sees the new
            // right-edge value.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 20);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 12);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 22, (ushort)c.V1);

            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 22);
            c.A0 += c.V0;
            c.A0 += 1;
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            mem.WriteU16(c.S3 + 16, (ushort)c.A0);

            c.V0 += c.V1;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 18, (ushort)c.V0);

            // BO3_UnkRecursivePrimFunc2_COPY_REMAINING_LOOP:
            do {
                Interrupts.Poll(c, mem);

                // This copies the source record into the working copy in 16-byte blocks. The loop
                // ends after three blocks, when A2 reaches S5+48. The break skips the A3 step, so
                // A3 still points at the last block written.
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4);
                c.A0 = mem.ReadU32(c.A2 + 8);
                c.A1 = mem.ReadU32(c.A2 + 12);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 += 16;
                if (c.A2 == c.T0) break;
                c.A3 += 16;
            } while (true);

            // The word at offset 48 completes the 52 bytes. Fields that no sub-quad overwrites
            // therefore carry over from the source into every sub-quad.
            c.A3 += 16;
            c.V0 = mem.ReadU32(c.A2);
            mem.WriteU32(c.A3, c.V0);
            // S0 walks a fixed table with 8 bytes per sub-quad: four signed 16-bit grid indices
            // from 0 to 8. S6 counts the sub-quads finished, and FP marks the end of the full
            // 16-byte blocks for the copy into a pool entry.
            c.S0 = 0x80180000;
            c.S0 += 6884;
            c.S6 = 0;
            c.FP = c.S4 + 48;

            // BO3_UnkRecursivePrimFunc2_MAIN_LOOP:
            while (true) {
                Interrupts.Poll(c, mem);

                // S0 moves 6 bytes here, and each branch below adds the last 2, so the next pass
                // reads the next table entry.
                c.A0 = (uint)(short)mem.ReadU16(c.S0);
                c.S0 += 2;
                c.A1 = (uint)(short)mem.ReadU16(c.S0);
                c.S0 += 2;
                c.A2 = (uint)(short)mem.ReadU16(c.S0);
                c.S0 += 2;
                c.V1 = (uint)(short)mem.ReadU16(c.S0);

                // Index times 2 selects a UV cell; index 4 gives S1+8, the centre. The four UV
                // pairs go to vertex offsets 12/13, 24/25, 36/37 and 48/49.
                c.V0 = c.A0 << 1;
                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 12, (byte)c.A3);
                mem.WriteU8(c.S4 + 13, (byte)c.T0);
                c.V0 = c.A1 << 1;

                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 24, (byte)c.A3);
                mem.WriteU8(c.S4 + 25, (byte)c.T0);
                c.V0 = c.A2 << 1;

                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 36, (byte)c.A3);
                mem.WriteU8(c.S4 + 37, (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 48, (byte)c.A3);
                mem.WriteU8(c.S4 + 49, (byte)c.T0);
                // Index times 4 selects a 4-byte cell, for example index 5 gives offset 20. The
                // scaled value is reused below for the position grid (S3) and the color grid (S2).
                c.A0 = c.A0 << 2;

                c.V0 = c.A0 + c.S3;
                c.A3 = mem.ReadWordLeft(c.A3, (c.V0 + 3));
                c.A3 = mem.ReadWordRight(c.A3, (c.V0 + 0));
                mem.WriteWordLeft(c.S4 + 11, c.A3);
                mem.WriteWordRight(c.S4 + 8, c.A3);
                c.A1 = c.A1 << 2;

                c.V0 = c.A1 + c.S3;
                c.A3 = mem.ReadWordLeft(c.A3, (c.V0 + 3));
                c.A3 = mem.ReadWordRight(c.A3, (c.V0 + 0));
                mem.WriteWordLeft(c.S4 + 23, c.A3);
                mem.WriteWordRight(c.S4 + 20, c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = mem.ReadWordLeft(c.A3, (c.V0 + 3));
                c.A3 = mem.ReadWordRight(c.A3, (c.V0 + 0));
                mem.WriteWordLeft(c.S4 + 35, c.A3);
                mem.WriteWordRight(c.S4 + 32, c.A3);
                c.V1 = c.V1 << 2;

                c.V0 = c.V1 + c.S3;
                c.A3 = mem.ReadWordLeft(c.A3, (c.V0 + 3));
                c.A3 = mem.ReadWordRight(c.A3, (c.V0 + 0));
                mem.WriteWordLeft(c.S4 + 47, c.A3);
                mem.WriteWordRight(c.S4 + 44, c.A3);

                // The selected color cells become the vertex color words at offsets 4, 16, 28 and
                // 40.
                c.A0 = c.A0 + c.S2;
                c.V0 = mem.ReadWordLeft(c.V0, (c.A0 + 3));
                c.V0 = mem.ReadWordRight(c.V0, (c.A0 + 0));
                mem.WriteWordLeft(c.S4 + 7, c.V0);
                mem.WriteWordRight(c.S4 + 4, c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = mem.ReadWordLeft(c.V0, (c.A1 + 3));
                c.V0 = mem.ReadWordRight(c.V0, (c.A1 + 0));

                mem.WriteWordLeft(c.S4 + 19, c.V0);
                mem.WriteWordRight(c.S4 + 16, c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = mem.ReadWordLeft(c.V0, (c.A2 + 3));
                c.V0 = mem.ReadWordRight(c.V0, (c.A2 + 0));

                mem.WriteWordLeft(c.S4 + 31, c.V0);
                mem.WriteWordRight(c.S4 + 28, c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = mem.ReadWordLeft(c.V0, (c.V1 + 3));
                c.V0 = mem.ReadWordRight(c.V0, (c.V1 + 0));
                mem.WriteWordLeft(c.S4 + 43, c.V0);
                mem.WriteWordRight(c.S4 + 40, c.V0);
                // Byte 7, the fourth byte of the first color word, is taken back from the source.
                // Averaged cells never set their fourth byte, and corner cells other than 0 carry
                // a different vertex's byte.
                c.V0 = mem.ReadU8(c.S5 + 7);
                mem.WriteU8(c.S4 + 7, (byte)c.V0);
                c.V0 = 1;
                // Above depth 1 each sub-quad is split again. At depth 1 it is written straight
                // into the pool.
                if (c.T4 != c.V0) {
                    c.S0 += 2;

                    // BO3_UnkRecursivePrimFunc2_RECURSIVE_ADD:
                    c.A0 = c.S4; // move $a0, $s4
                    // The callee gets this working copy as its source, one level less and the
                    // current pool entry. Its scratch (S7) lies past this level's 144 bytes, so
                    // its grids do not overwrite the grids still needed for the remaining
                    // sub-quads.
                    c.A1 = c.T4 - 1; // addiu $a1, $t4, -1
                    c.A2 = c.T3; // move $a2, $t3
                    c.A3 = c.S7; // move $a3, $s7
                    // T4 is saved because the callee overwrites it with its own depth. S0 through
                    // S7 and FP are saved and restored by the callee's own prologue and epilogue.
                    mem.WriteU32(c.SP + 16, c.T4); // sw $t4, 16($sp)
                    c.RA = 0x801AF99C;
                    BO3_UnkRecursivePrimFunc2(c, mem);
                    // The callee's returned pool position becomes the current entry for the next
                    // sub-quad.
                    c.T3 = c.V0; // move $t3, $v0
                    c.T4 = mem.ReadU32(c.SP + 16); // lw $t4, 16($sp)
                    c.S6 += 1; // addiu $s6, $s6, 1
                } else {
                    // BO3_UnkRecursivePrimFunc2_LEVEL1_COPY:
                    c.S0 += 2;

                    // The first word of a pool entry links to the next entry. It is read before
                    // the 52-byte copy overwrites it.
                    c.T0 = mem.ReadU32(c.T3); // lw $t0, 0($t3)
                    c.A3 = c.T3; // move $a3, $t3
                    c.A2 = c.S4; // move $a2, $s4

                    // BO3_UnkRecursivePrimFunc2_LEVEL1_LOOP:
                    do {
                        Interrupts.Poll(c, mem);

                        // This is the same block copy as the template loop, from the working copy
                        // into the pool entry, ending when A2 reaches S4+48.
                        c.V0 = mem.ReadU32(c.A2);
                        c.V1 = mem.ReadU32(c.A2 + 4);
                        c.A0 = mem.ReadU32(c.A2 + 8);
                        c.A1 = mem.ReadU32(c.A2 + 12);
                        mem.WriteU32(c.A3, c.V0);
                        mem.WriteU32(c.A3 + 4, c.V1);
                        mem.WriteU32(c.A3 + 8, c.A0);
                        mem.WriteU32(c.A3 + 12, c.A1);
                        c.A2 += 16;
                        if (c.A2 == c.FP) break;
                        c.A3 += 16;
                    } while (true);

                    c.A3 += 16;
                    c.V0 = mem.ReadU32(c.A2);

                    mem.WriteU32(c.A3, c.V0);
                    // Putting the link word back keeps the pool chain intact. T3 then moves on to
                    // the linked entry.
                    mem.WriteU32(c.T3, c.T0); // sw $t0, 0($t3)
                    c.T3 = c.T0; // move $t3, $t0
                    c.S6 += 1; // addiu $s6, $s6, 1
                    // A zero link means no entry is left, so the method returns 0 at once,
                    // possibly after fewer than four sub-quads.
                    if (c.T3 == 0) {
                        c.V0 = 0;
                        break;
                    }
                }
                // V0 always follows the pool position. The loop ends once S6 reaches 4.
                c.V0 = c.T3; // move $v0, $t3
                if ((int)c.S6 >= 4) break;
            }
        }

        // The saved registers are reloaded from the same slots the prologue used. V0 is not
        // touched, so it keeps the return value.
        c.RA = mem.ReadU32(c.SP + 60);
        c.FP = mem.ReadU32(c.SP + 56);
        c.S7 = mem.ReadU32(c.SP + 52);
        c.S6 = mem.ReadU32(c.SP + 48);
        c.S5 = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP += 64;
        return;
    }
}
