/*
 * Splits one quad record into four smaller quads, going down a given number of levels, and writes
 * each final quad into a linked list of output nodes. The four corners of each of three per-vertex
 * fields in the source record are spread over 3x3 grids in scratch memory, and the missing edge
 * and centre points are filled in by rounded averaging. A 16-bit index table then picks four grid
 * points for each of the four sub-quads. At depth 1 each sub-quad is copied into the current
 * output node and the list advances, otherwise the method calls itself one level down. It returns
 * the next unused output node, or 0 once the list has run out.
 */
namespace Recompiled;

using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo1 {
    // NOINLINE
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO1_UnkRecursivePrimFunc2(CpuContext c, IMemory m) {
        // The typed view is needed for the Left/Right word helpers and 16-bit reads; plain byte
        // and 32-bit access goes through m.
        PSMemory m0 = (PSMemory)m;
        // The 0x40-byte frame holds RA, FP and S0-S7 at 0x18-0x3C, plus a slot at 0x10 that keeps
        // T4 across the recursive call.
        c.SP -= 0x40;
        m.WriteU32(c.SP + 0x2C, c.S5);
        // Arguments: A0 is the source record (S5), A1 the remaining depth (T4), A2 the current
        // output node (T3), and A3 the scratch area for this level (S7).
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        m.WriteU32(c.SP + 0x34, c.S7);
        c.S7 = c.A3;
        m.WriteU32(c.SP + 0x3C, c.RA);
        m.WriteU32(c.SP + 0x38, c.FP);
        m.WriteU32(c.SP + 0x30, c.S6);
        m.WriteU32(c.SP + 0x28, c.S4);
        m.WriteU32(c.SP + 0x24, c.S3);
        m.WriteU32(c.SP + 0x20, c.S2);
        m.WriteU32(c.SP + 0x1C, c.S1);
        // With no output node there is nothing to write, so the method returns 0 straight away; a
        // recursive call made after the list ran out also ends here.
        if (c.T3 == 0) {
            m.WriteU32(c.SP + 0x18, c.S0);
            c.V0 = 0;
        } else {
            m.WriteU32(c.SP + 0x18, c.S0);
            // Scratch for one level takes 0x90 bytes: a 0x34-byte working record at S4, a
            // 0x24-byte grid at S2, a 0x24-byte grid at S3 and a 0x14-byte grid at S1, so a depth
            // of n needs n*0x90 bytes.
            c.S4 = c.S7;
            c.S7 += 0x34;
            c.S2 = c.S7;
            // Each Left/Right pair moves the four bytes at the lower address as one word. The
            // words at source +4, +0x10, +0x1C and +0x28 (vertex stride 0xC) go to the corner
            // cells 0, 8, 0x18 and 0x20 of a 3x3 grid with 4-byte cells and a 0xC row stride.
            c.V0 = m0.ReadWordLeft(c.V0, c.S5 + 0x7);
            c.V0 = m0.ReadWordRight(c.V0, c.S5 + 0x4);
            m0.WriteWordLeft(c.S2 + 0x3, c.V0);
            m0.WriteWordRight(c.S2, c.V0);
            c.V0 = m0.ReadWordLeft(c.V0, c.S5 + 0x13);
            c.V0 = m0.ReadWordRight(c.V0, c.S5 + 0x10);
            m0.WriteWordLeft(c.S2 + 0xB, c.V0);
            m0.WriteWordRight(c.S2 + 0x8, c.V0);
            c.V0 = m0.ReadWordLeft(c.V0, c.S5 + 0x1F);
            c.V0 = m0.ReadWordRight(c.V0, c.S5 + 0x1C);
            m0.WriteWordLeft(c.S2 + 0x1B, c.V0);
            m0.WriteWordRight(c.S2 + 0x18, c.V0);
            c.V0 = m0.ReadWordLeft(c.V0, c.S5 + 0x2B);
            c.V0 = m0.ReadWordRight(c.V0, c.S5 + 0x28);
            m0.WriteWordLeft(c.S2 + 0x23, c.V0);
            m0.WriteWordRight(c.S2 + 0x20, c.V0);
            // The next level's scratch begins at A3+0x90, past the S3 and S1 grids.
            c.S7 += 0x24;
            c.S3 = c.S7;
            c.S7 += 0x24;
            c.S1 = c.S7;
            c.S7 += 0x14;
            // These set up the later copy of the 0x34-byte source record into S4; T0 = source+0x30
            // is where that loop stops.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 0x30;
            // Only bytes 0-2 of each S2 cell are filled in, each as (a+b+1)>>1 of two neighbours.
            // For example, 10 and 15 give 26>>1 = 13, so halves round up. Top and bottom edge
            // midpoints come first, then left and right.
            c.V0 = m.ReadU8(c.S2);
            c.V1 = m.ReadU8(c.S2 + 0x8);
            c.A0 = m.ReadU8(c.S2 + 0x9);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = m.ReadU8(c.S2 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S2 + 0x4, (byte)c.V0);
            c.V0 = m.ReadU8(c.S2 + 0x2);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = m.ReadU8(c.S2 + 0xA);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8(c.S2 + 0x5, (byte)c.V1);
            c.V1 = m.ReadU8(c.S2 + 0x18);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = m.ReadU8(c.S2 + 0x20);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S2 + 0x6, (byte)c.V0);
            c.V0 = m.ReadU8(c.S2 + 0x19);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = m.ReadU8(c.S2 + 0x21);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8(c.S2 + 0x1C, (byte)c.V1);
            c.V1 = m.ReadU8(c.S2 + 0x1A);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = m.ReadU8(c.S2 + 0x22);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S2 + 0x1D, (byte)c.V0);
            c.V0 = m.ReadU8(c.S2);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = m.ReadU8(c.S2 + 0x18);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8(c.S2 + 0x1E, (byte)c.V1);
            c.V1 = m.ReadU8(c.S2 + 0x1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = m.ReadU8(c.S2 + 0x19);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S2 + 0xC, (byte)c.V0);
            c.V0 = m.ReadU8(c.S2 + 0x2);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = m.ReadU8(c.S2 + 0x1A);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8(c.S2 + 0xD, (byte)c.V1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S2 + 0xE, (byte)c.V0);
            c.V0 = m.ReadU8(c.S2 + 0x8);
            c.V1 = m.ReadU8(c.S2 + 0x20);
            c.A0 = m.ReadU8(c.S2 + 0x21);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = m.ReadU8(c.S2 + 0x9);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S2 + 0x14, (byte)c.V0);
            c.V0 = m.ReadU8(c.S2 + 0xA);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = m.ReadU8(c.S2 + 0x22);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8(c.S2 + 0x15, (byte)c.V1);
            // The centre cell (0x10-0x12) is averaged from the left and right edge midpoints (0xC
            // and 0x14), so the edge cells have to be written before this.
            c.V1 = m.ReadU8(c.S2 + 0xC);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = m.ReadU8(c.S2 + 0x14);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S2 + 0x16, (byte)c.V0);
            c.V0 = m.ReadU8(c.S2 + 0x15);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = m.ReadU8(c.S2 + 0xD);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8(c.S2 + 0x10, (byte)c.V1);
            c.V1 = m.ReadU8(c.S2 + 0x16);
            c.A0 += c.V0;
            c.A0 += 1;
            c.V0 = m.ReadU8(c.S2 + 0xE);
            c.A0 = (uint)((int)c.A0 >> 1);
            m.WriteU8(c.S2 + 0x11, (byte)c.A0);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S2 + 0x12, (byte)c.V0);
            // The sign-extended bytes at source +0xC/+0xD, +0x18/+0x19, +0x24/+0x25 and
            // +0x30/+0x31 are truncated back to bytes and placed at corners 0, 4, 0xC and 0x10 of
            // a 3x3 grid with 2-byte cells and a 6-byte row stride.
            c.V0 = (uint)(sbyte)m.ReadU8(c.S5 + 0xC);
            c.V1 = (uint)(sbyte)m.ReadU8(c.S5 + 0xD);
            m.WriteU8(c.S1, (byte)c.V0);
            m.WriteU8(c.S1 + 0x1, (byte)c.V1);
            c.V0 = (uint)(sbyte)m.ReadU8(c.S5 + 0x18);
            c.V1 = (uint)(sbyte)m.ReadU8(c.S5 + 0x19);
            m.WriteU8(c.S1 + 0x4, (byte)c.V0);
            m.WriteU8(c.S1 + 0x5, (byte)c.V1);
            c.V0 = (uint)(sbyte)m.ReadU8(c.S5 + 0x24);
            c.V1 = (uint)(sbyte)m.ReadU8(c.S5 + 0x25);
            m.WriteU8(c.S1 + 0xC, (byte)c.V0);
            m.WriteU8(c.S1 + 0xD, (byte)c.V1);
            c.V0 = (uint)(sbyte)m.ReadU8(c.S5 + 0x30);
            c.V1 = (uint)(sbyte)m.ReadU8(c.S5 + 0x31);
            m.WriteU8(c.S1 + 0x10, (byte)c.V0);
            m.WriteU8(c.S1 + 0x11, (byte)c.V1);
            // The S1 midpoints are averaged as unsigned bytes with the same round-up rule: the top
            // and bottom edges (2-3, 0xE-0xF), then the left and right edges (6-7, 0xA-0xB), then
            // the centre (8-9) from the left and right edges.
            c.V0 = m.ReadU8(c.S1);
            c.V1 = m.ReadU8(c.S1 + 0x4);
            c.A0 = m.ReadU8(c.S1 + 0x5);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = m.ReadU8(c.S1 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S1 + 0x2, (byte)c.V0);
            c.V0 = m.ReadU8(c.S1 + 0xc);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = m.ReadU8(c.S1 + 0x10);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8(c.S1 + 0x3, (byte)c.V1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S1 + 0xE, (byte)c.V0);
            c.V0 = m.ReadU8(c.S1 + 0xD);
            c.V1 = m.ReadU8(c.S1 + 0x11);
            c.A0 = m.ReadU8(c.S1 + 0xC);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = m.ReadU8(c.S1);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S1 + 0xF, (byte)c.V0);
            c.V0 = m.ReadU8(c.S1 + 0x1);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = m.ReadU8(c.S1 + 0xD);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8(c.S1 + 0x6, (byte)c.V1);
            c.V1 = m.ReadU8(c.S1 + 0x4);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = m.ReadU8(c.S1 + 0x10);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S1 + 0x7, (byte)c.V0);
            c.V0 = m.ReadU8(c.S1 + 0x5);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = m.ReadU8(c.S1 + 0x11);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8(c.S1 + 0xA, (byte)c.V1);
            c.V1 = m.ReadU8(c.S1 + 0x6);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = m.ReadU8(c.S1 + 0xA);
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S1 + 0xB, (byte)c.V0);
            c.V0 = m.ReadU8(c.S1 + 0x7);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = m.ReadU8(c.S1 + 0xB);
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU8(c.S1 + 0x8, (byte)c.V1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU8(c.S1 + 0x9, (byte)c.V0);
            // The words at source +8, +0x14, +0x20 and +0x2C fill the corners of a third 3x3 grid
            // of 4-byte cells at S3.
            c.V0 = m0.ReadWordLeft(c.V0, c.S5 + 0xB);
            c.V0 = m0.ReadWordRight(c.V0, c.S5 + 0x8);
            m0.WriteWordLeft(c.S3 + 0x3, c.V0);
            m0.WriteWordRight(c.S3, c.V0);
            c.V0 = m0.ReadWordLeft(c.V0, c.S5 + 0x17);
            c.V0 = m0.ReadWordRight(c.V0, c.S5 + 0x14);
            m0.WriteWordLeft(c.S3 + 0xB, c.V0);
            m0.WriteWordRight(c.S3 + 0x8, c.V0);
            c.V0 = m0.ReadWordLeft(c.V0, c.S5 + 0x23);
            c.V0 = m0.ReadWordRight(c.V0, c.S5 + 0x20);
            m0.WriteWordLeft(c.S3 + 0x1B, c.V0);
            m0.WriteWordRight(c.S3 + 0x18, c.V0);
            c.V0 = m0.ReadWordLeft(c.V0, c.S5 + 0x2F);
            c.V0 = m0.ReadWordRight(c.V0, c.S5 + 0x2C);
            m0.WriteWordLeft(c.S3 + 0x23, c.V0);
            m0.WriteWordRight(c.S3 + 0x20, c.V0);
            // Here each cell holds two signed 16-bit halves, averaged separately with an
            // arithmetic shift. For example, -3 and -4 give (-7+1)>>1 = -3, so results round
            // toward positive.
            c.V1 = (uint)(short)m0.ReadU16(c.S3);
            c.V0 = (uint)(short)m0.ReadU16(c.S3 + 0x8);
            c.A0 = (uint)(short)m0.ReadU16(c.S3 + 0xA);
            c.V1 += c.V0;
            c.V1 += 1;
            c.V0 = (uint)(short)m0.ReadU16(c.S3 + 0x2);
            c.V1 = (uint)((int)c.V1 >> 1);
            m0.WriteU16(c.S3 + 0x4, (ushort)c.V1);
            c.V0 += c.A0;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m0.WriteU16(c.S3 + 0x6, (ushort)c.V0);
            c.V0 = (uint)(short)m0.ReadU16(c.S3 + 0x18);
            c.V1 = (uint)(short)m0.ReadU16(c.S3 + 0x20);
            c.A0 = (uint)(short)m0.ReadU16(c.S3 + 0x22);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V1 = (uint)(short)m0.ReadU16(c.S3 + 0x1A);
            c.V0 = (uint)((int)c.V0 >> 1);
            m0.WriteU16(c.S3 + 0x1C, (ushort)c.V0);
            c.V0 = (uint)(short)m0.ReadU16(c.S3);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)m0.ReadU16(c.S3 + 0x18);
            c.V1 = (uint)((int)c.V1 >> 1);
            m0.WriteU16(c.S3 + 0x1E, (ushort)c.V1);
            c.V1 = (uint)(short)m0.ReadU16(c.S3 + 0x2);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)m0.ReadU16(c.S3 + 0x1A);
            c.V0 = (uint)((int)c.V0 >> 1);
            m0.WriteU16(c.S3 + 0xC, (ushort)c.V0);
            c.V0 = (uint)(short)m0.ReadU16(c.S3 + 0x8);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)m0.ReadU16(c.S3 + 0x20);
            c.V1 = (uint)((int)c.V1 >> 1);
            m0.WriteU16(c.S3 + 0xE, (ushort)c.V1);
            c.V1 = (uint)(short)m0.ReadU16(c.S3 + 0xA);
            c.V0 += c.A0;
            c.V0 += 1;
            c.A0 = (uint)(short)m0.ReadU16(c.S3 + 0x22);
            c.V0 = (uint)((int)c.V0 >> 1);
            m0.WriteU16(c.S3 + 0x14, (ushort)c.V0);
            // The centre halves (0x10, 0x12) use the left/right edge halves at 0xC/0x14 and
            // 0xE/0x16 that were just stored.
            c.V0 = (uint)(short)m0.ReadU16(c.S3 + 0x14);
            c.V1 += c.A0;
            c.V1 += 1;
            c.A0 = (uint)(short)m0.ReadU16(c.S3 + 0xC);
            c.V1 = (uint)((int)c.V1 >> 1);
            m0.WriteU16(c.S3 + 0x16, (ushort)c.V1);
            c.V1 = (uint)(short)m0.ReadU16(c.S3 + 0x16);
            c.A0 += c.V0;
            c.A0 += 1;
            c.V0 = (uint)(short)m0.ReadU16(c.S3 + 0xE);
            c.A0 = (uint)((int)c.A0 >> 1);
            m0.WriteU16(c.S3 + 0x10, (ushort)c.A0);
            c.V0 += c.V1;
            c.V0 += 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m0.WriteU16(c.S3 + 0x12, (ushort)c.V0);
            // This copies 16 bytes per pass from the source to S4 until the read pointer reaches
            // source+0x30. That is three passes, and the word after the loop makes 0x34 bytes in
            // all, so header fields not replaced later come from the source.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = m.ReadU32(c.A2);
                c.V1 = m.ReadU32(c.A2 + 0x4);
                c.A0 = m.ReadU32(c.A2 + 0x8);
                c.A1 = m.ReadU32(c.A2 + 0xC);
                m.WriteU32(c.A3, c.V0);
                m.WriteU32(c.A3 + 0x4, c.V1);
                m.WriteU32(c.A3 + 0x8, c.A0);
                m.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 += 0x10;
                if (c.A2 == c.T0) { break; }
                c.A3 += 0x10;
            }
            // A3 only moves after the break test, so it is advanced here for the final word.
            c.A3 += 0x10;
            c.V0 = m.ReadU32(c.A2);
            m.WriteU32(c.A3, c.V0);
            // S0 walks a table of signed 16-bit grid indices, four per sub-quad, and advances 8
            // bytes per pass.
            c.S0 = 0x80180000;
            c.S0 += 0x13DC;
            // S6 counts finished sub-quads (the loop stops at four), and FP = S4+0x30 marks where
            // the depth-1 output copy stops.
            c.S6 = 0;
            c.FP = c.S4 + 0x30;
            while (true) {
                Interrupts.Poll(c, m);
                // The four indices give the grid points for this sub-quad's vertices. An index i
                // selects the i-th cell of each 3x3 grid, read row by row.
                c.A0 = (uint)(short)m0.ReadU16(c.S0);
                c.S0 += 0x2;
                c.A1 = (uint)(short)m0.ReadU16(c.S0);
                c.S0 += 0x2;
                c.A2 = (uint)(short)m0.ReadU16(c.S0);
                c.S0 += 0x2;
                c.V1 = (uint)(short)m0.ReadU16(c.S0);
                // In the 2-byte S1 grid, cell i lies i*2 bytes in. Its two bytes go to the working
                // record's vertex fields at +0xC, +0x18, +0x24 and +0x30.
                c.V0 = c.A0 << 1;
                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)m.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)m.ReadU8(c.V0 + 0x1);
                m.WriteU8(c.S4 + 0xC, (byte)c.A3);
                m.WriteU8(c.S4 + 0xD, (byte)c.T0);
                c.V0 = c.A1 << 1;
                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)m.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)m.ReadU8(c.V0 + 0x1);
                m.WriteU8(c.S4 + 0x18, (byte)c.A3);
                m.WriteU8(c.S4 + 0x19, (byte)c.T0);
                c.V0 = c.A2 << 1;
                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)m.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)m.ReadU8(c.V0 + 0x1);
                m.WriteU8(c.S4 + 0x24, (byte)c.A3);
                m.WriteU8(c.S4 + 0x25, (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 += c.S1;
                c.A3 = (uint)(sbyte)m.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)m.ReadU8(c.V0 + 0x1);
                m.WriteU8(c.S4 + 0x30, (byte)c.A3);
                m.WriteU8(c.S4 + 0x31, (byte)c.T0);
                // The indices are shifted to byte offsets (i*4) once and reused for the S2 grid
                // below. S3 cells go to vertex words +8, +0x14, +0x20 and +0x2C.
                c.A0 = c.A0 << 2;
                c.V0 = c.A0 + c.S3;
                c.A3 = m0.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = m0.ReadWordRight(c.A3, c.V0);
                m0.WriteWordLeft(c.S4 + 0xB, c.A3);
                m0.WriteWordRight(c.S4 + 0x8, c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = c.A1 + c.S3;
                c.A3 = m0.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = m0.ReadWordRight(c.A3, c.V0);
                m0.WriteWordLeft(c.S4 + 0x17, c.A3);
                m0.WriteWordRight(c.S4 + 0x14, c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = m0.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = m0.ReadWordRight(c.A3, c.V0);
                m0.WriteWordLeft(c.S4 + 0x23, c.A3);
                m0.WriteWordRight(c.S4 + 0x20, c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.S3;
                c.A3 = m0.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = m0.ReadWordRight(c.A3, c.V0);
                m0.WriteWordLeft(c.S4 + 0x2F, c.A3);
                m0.WriteWordRight(c.S4 + 0x2C, c.A3);
                // S2 cells go to vertex words +4, +0x10, +0x1C and +0x28, which are the same slots
                // the corners were read from in the source.
                c.A0 = c.A0 + c.S2;
                c.V0 = m0.ReadWordLeft(c.V0, c.A0 + 0x3);
                c.V0 = m0.ReadWordRight(c.V0, c.A0);
                m0.WriteWordLeft(c.S4 + 0x7, c.V0);
                m0.WriteWordRight(c.S4 + 0x4, c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = m0.ReadWordLeft(c.V0, c.A1 + 0x3);
                c.V0 = m0.ReadWordRight(c.V0, c.A1);
                m0.WriteWordLeft(c.S4 + 0x13, c.V0);
                m0.WriteWordRight(c.S4 + 0x10, c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = m0.ReadWordLeft(c.V0, c.A2 + 0x3);
                c.V0 = m0.ReadWordRight(c.V0, c.A2);
                m0.WriteWordLeft(c.S4 + 0x1F, c.V0);
                m0.WriteWordRight(c.S4 + 0x1C, c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = m0.ReadWordLeft(c.V0, c.V1 + 0x3);
                c.V0 = m0.ReadWordRight(c.V0, c.V1);
                m0.WriteWordLeft(c.S4 + 0x2B, c.V0);
                m0.WriteWordRight(c.S4 + 0x28, c.V0);
                // Byte 3 of an S2 cell is only set for corner cells. Byte +7 of every sub-quad is
                // therefore taken from the source record, whichever cell was chosen.
                c.V0 = m.ReadU8(c.S5 + 0x7);
                m.WriteU8(c.S4 + 0x7, (byte)c.V0);
                c.V0 = 1;
                // Depth above 1 divides this sub-quad again. Depth 1 writes it out.
                if (c.T4 != c.V0) {
                    c.S0 += 0x2;
                    c.A0 = c.S4;
                    c.A1 = c.T4 - 1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    // The recursive call sets its own T4 from A1, so the depth is saved in this
                    // frame and reloaded afterwards. The child's scratch begins at S7, past this
                    // level's 0x90 bytes.
                    m.WriteU32(c.SP + 0x10, c.T4);
                    c.RA = 0x8019E3D0;
                    RBO1_UnkRecursivePrimFunc2(c, m);
                    // The child returns the next unused output node, or 0 if the list ran out.
                    // Further calls then hit the zero check and return 0 at once.
                    c.T3 = c.V0;
                    c.T4 = m.ReadU32(c.SP + 0x10);
                    c.S6 += 1;
                } else {
                    c.S0 += 0x2;
                    // The output node's first word is its link to the next node. It is saved
                    // before the 0x34-byte copy overwrites it.
                    c.T0 = m.ReadU32(c.T3);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    // This has the same 16-byte-block copy as above, from the working record into
                    // the node. The word after it completes the 0x34 bytes.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = m.ReadU32(c.A2);
                        c.V1 = m.ReadU32(c.A2 + 0x4);
                        c.A0 = m.ReadU32(c.A2 + 0x8);
                        c.A1 = m.ReadU32(c.A2 + 0xC);
                        m.WriteU32(c.A3, c.V0);
                        m.WriteU32(c.A3 + 0x4, c.V1);
                        m.WriteU32(c.A3 + 0x8, c.A0);
                        m.WriteU32(c.A3 + 0xC, c.A1);
                        c.A2 += 0x10;
                        if (c.A2 == c.FP) { break; }
                        c.A3 += 0x10;
                    }
                    c.A3 += 0x10;
                    c.V0 = m.ReadU32(c.A2);
                    m.WriteU32(c.A3, c.V0);
                    // The saved link is put back over the copied first word, and the link becomes
                    // the current node.
                    m.WriteU32(c.T3, c.T0);
                    c.T3 = c.T0;
                    c.S6 += 1;
                    // A zero link means there are no more output nodes, so the method returns 0
                    // even if fewer than four sub-quads were written.
                    if (c.T3 == 0) {
                        c.V0 = 0;
                        break;
                    }
                }
                // Once four sub-quads are done, the current node is returned so the caller can go
                // on filling from it. For example, depth 2 consumes 4*4 = 16 nodes.
                c.V0 = (uint)((int)c.S6 < (int)0x4 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.T3;
                    break;
                }
                c.V0 = c.T3;
            }
        }
        // These restore the saved registers and release the frame. Both the zero-node path and the
        // loop exits end here with the result in V0.
        c.RA = m.ReadU32(c.SP + 0x3C);
        c.FP = m.ReadU32(c.SP + 0x38);
        c.S7 = m.ReadU32(c.SP + 0x34);
        c.S6 = m.ReadU32(c.SP + 0x30);
        c.S5 = m.ReadU32(c.SP + 0x2C);
        c.S4 = m.ReadU32(c.SP + 0x28);
        c.S3 = m.ReadU32(c.SP + 0x24);
        c.S2 = m.ReadU32(c.SP + 0x20);
        c.S1 = m.ReadU32(c.SP + 0x1C);
        c.S0 = m.ReadU32(c.SP + 0x18);
        c.SP += 0x40;
    }
}
