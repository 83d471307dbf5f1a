/*
 * Splits a 0x34-byte record of four vertices into four smaller records by midpoint subdivision,
 * repeats this to the given depth, and writes the leaf records into a linked chain of output
 * records. Arguments arrive as A0 = source record, A1 = depth, A2 = first output record and A3 =
 * scratch memory. V0 returns the next unused output record, or 0 once a link word of 0 ends the
 * chain. Each call fills three 3x3 grids of per-vertex values in its scratch area: corners are
 * copied and edge and centre entries are averaged. For each of four sub-quads it then places four
 * grid entries into a working copy of the record. At depth 1 that copy is stored into the current
 * output record; above depth 1 it is subdivided again by a recursive call, and the output pointer
 * is passed through every call.
 */
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_nz1 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc2_nz1(CpuContext c, IMemory m)
        {
            // The unaligned Left/Right word operations used below are called on PSMemory, so m
            // must be a PSMemory; a cast of any other IMemory throws InvalidCastException.
            PSMemory ps = (PSMemory)m;
            // The 0x40-byte frame holds the saved registers at 0x18 through 0x3C, and slot 0x10
            // keeps the depth across the recursive call.
            c.SP = c.SP - 0x40;
            ps.WriteU32(c.SP + 0x2C, c.S5);
            // Register roles for the rest of the method: S5 is the source record, T4 the depth, T3
            // the current output record and S7 the scratch base.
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
            // A null output record returns 0 without touching scratch. This is also how an
            // exhausted chain spreads: once a deeper call returns 0, every later sibling call
            // receives 0 here and returns at once. S0 is saved on both paths because the shared
            // epilogue restores it.
            if (c.T3 == 0) { ps.WriteU32(c.SP + 0x18, c.S0); goto L_24C5B34; }
            ps.WriteU32(c.SP + 0x18, c.S0);
            // Scratch layout per call: S4 at +0 is the 0x34-byte working record, S2 at +0x34 and
            // S3 at +0x58 are 3x3 grids of 4-byte entries, and S1 at +0x7C is a 3x3 grid of 2-byte
            // entries. S7 ends at +0x90 and is passed to the child as its scratch, so depth 3
            // needs 3 * 0x90 = 0x1B0 bytes.
            c.S4 = c.S7;
            c.S7 = c.S7 + 0x34;
            c.S2 = c.S7;
            // Grid entry k = row*3 + col, so corners are entries 0, 2, 6 and 8, at byte offsets 0,
            // 8, 0x18 and 0x20 in a 4-byte grid. Source vertex n holds its 3-byte value at 4 +
            // 0xC*n, and each Left/Right pair moves one whole 32-bit word whatever its alignment.
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x7);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x4);
            ps.WriteWordLeft(c.S2 + 0x3, c.V0);
            ps.WriteWordRight(c.S2 + 0x0, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x13);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x10);
            ps.WriteWordLeft(c.S2 + 0xB, c.V0);
            ps.WriteWordRight(c.S2 + 0x8, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x1F);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x1C);
            ps.WriteWordLeft(c.S2 + 0x1B, c.V0);
            ps.WriteWordRight(c.S2 + 0x18, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x2B);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x28);
            ps.WriteWordLeft(c.S2 + 0x23, c.V0);
            ps.WriteWordRight(c.S2 + 0x20, c.V0);
            c.S7 = c.S7 + 0x24;
            c.S3 = c.S7;
            c.S7 = c.S7 + 0x24;
            c.S1 = c.S7;
            c.S7 = c.S7 + 0x14;
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 0x30;
            // Each byte lane 0..2 is averaged on its own as (a+b+1)>>1, which rounds halves up: 10
            // and 13 give 24>>1 = 12, and 255 and 255 give 255, so the result always fits a byte.
            // The fourth byte of a midpoint entry is not written. Order: top edge (entry 1),
            // bottom edge (7), left edge (3), right edge (5).
            c.V0 = ps.ReadU8(c.S2 + 0x0);
            c.V1 = ps.ReadU8(c.S2 + 0x8);
            c.A0 = ps.ReadU8(c.S2 + 0x9);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = ps.ReadU8(c.S2 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x4, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S2 + 0xA);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0x5, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 0x18);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = ps.ReadU8(c.S2 + 0x20);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x6, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x19);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S2 + 0x21);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0x1C, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 0x1A);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = ps.ReadU8(c.S2 + 0x22);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x1D, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S2 + 0x18);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0x1E, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 0x1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = ps.ReadU8(c.S2 + 0x19);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0xC, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S2 + 0x1A);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0xD, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0xE, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x8);
            c.V1 = ps.ReadU8(c.S2 + 0x20);
            c.A0 = ps.ReadU8(c.S2 + 0x21);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = ps.ReadU8(c.S2 + 0x9);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x14, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0xA);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S2 + 0x22);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0x15, (byte)c.V1);
            // The centre entry 4 is the average of the left and right edge midpoints, so it must
            // come after both have been stored.
            c.V1 = ps.ReadU8(c.S2 + 0xC);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = ps.ReadU8(c.S2 + 0x14);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x16, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x15);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S2 + 0xD);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0x10, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 0x16);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 0x1;
            c.V0 = ps.ReadU8(c.S2 + 0xE);
            c.A0 = (uint)((int)c.A0 >> 1);
            ps.WriteU8(c.S2 + 0x11, (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x12, (byte)c.V0);
            // Byte pairs come from source offset 0xC + 0xC*n into the 2-byte grid, whose row
            // stride is 6, so the corners sit at 0, 4, 0xC and 0x10. The sign-extending loads are
            // truncated back to bytes, so each stored byte equals the source byte.
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 0xC);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 0xD);
            ps.WriteU8(c.S1 + 0x0, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x1, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x18);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x19);
            ps.WriteU8(c.S1 + 0x4, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x5, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x24);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x25);
            ps.WriteU8(c.S1 + 0xC, (byte)c.V0);
            ps.WriteU8(c.S1 + 0xD, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x30);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x31);
            ps.WriteU8(c.S1 + 0x10, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x11, (byte)c.V1);
            // The averages read the bytes unsigned, in the same order: top 2/3, bottom 0xE/0xF,
            // left 6/7, right 0xA/0xB, then centre 8/9 from the left and right midpoints.
            c.V0 = ps.ReadU8(c.S1 + 0x0);
            c.V1 = ps.ReadU8(c.S1 + 0x4);
            c.A0 = ps.ReadU8(c.S1 + 0x5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = ps.ReadU8(c.S1 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0x2, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0xC);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S1 + 0x10);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 0x3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0xE, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0xD);
            c.V1 = ps.ReadU8(c.S1 + 0x11);
            c.A0 = ps.ReadU8(c.S1 + 0xC);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = ps.ReadU8(c.S1 + 0x0);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0xF, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0x1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S1 + 0xD);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 0x6, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S1 + 0x4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = ps.ReadU8(c.S1 + 0x10);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0x7, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0x5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S1 + 0x11);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 0xA, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S1 + 0x6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = ps.ReadU8(c.S1 + 0xA);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0xB, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0x7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = ps.ReadU8(c.S1 + 0xB);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 0x8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0x9, (byte)c.V0);
            // Signed 16-bit pairs from source offset 8 + 0xC*n fill the S3 grid corners.
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0xB);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x8);
            ps.WriteWordLeft(c.S3 + 0x3, c.V0);
            ps.WriteWordRight(c.S3 + 0x0, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x17);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x14);
            ps.WriteWordLeft(c.S3 + 0xB, c.V0);
            ps.WriteWordRight(c.S3 + 0x8, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x23);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x20);
            ps.WriteWordLeft(c.S3 + 0x1B, c.V0);
            ps.WriteWordRight(c.S3 + 0x18, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x2F);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x2C);
            ps.WriteWordLeft(c.S3 + 0x23, c.V0);
            ps.WriteWordRight(c.S3 + 0x20, c.V0);
            // The halves are sign-extended and shifted arithmetically, so negatives also round up:
            // -5 and -2 give -6>>1 = -3, and -3 and 4 give 2>>1 = 1. Results are stored truncated
            // to 16 bits.
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x8);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0xA);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 0x1;
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 0x4, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 0x6, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x18);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x20);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x22);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x1A);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 0x1C, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x18);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 0x1E, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x1A);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 0xC, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x8);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x20);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 0xE, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0xA);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x22);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 0x14, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x14);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0xC);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 0x16, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x16);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 0x1;
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0xE);
            c.A0 = (uint)((int)c.A0 >> 1);
            ps.WriteU16(c.S3 + 0x10, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 0x12, (ushort)c.V0);

            // Copies the whole source into the working record: three 16-byte passes until A2
            // reaches S5+0x30, then the last word below. Each sub-record therefore keeps the
            // source's header word and every byte that the per-vertex writes leave alone.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.A2 + 0x0);
                c.V1 = ps.ReadU32(c.A2 + 0x4);
                c.A0 = ps.ReadU32(c.A2 + 0x8);
                c.A1 = ps.ReadU32(c.A2 + 0xC);
                ps.WriteU32(c.A3 + 0x0, c.V0);
                ps.WriteU32(c.A3 + 0x4, c.V1);
                ps.WriteU32(c.A3 + 0x8, c.A0);
                ps.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 = c.A2 + 0x10;
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 0x10;
            }
            c.A3 = c.A3 + 0x10;
            c.V0 = ps.ReadU32(c.A2 + 0x0);
            ps.WriteU32(c.A3 + 0x0, c.V0);
            // S0 walks a fixed table at 0x80181D04, which restarts at every call. Each sub-quad
            // reads four int16 grid indices (8 bytes), and S6 counts the sub-quads from 0 to 3.
            c.S0 = 0x80180000;
            c.S0 = c.S0 + 0x1D04;
            c.S6 = 0;
            c.FP = c.S4 + 0x30;
L_24C5B14:
            Interrupts.Poll(c, m);
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0x0);
            c.S0 = c.S0 + 0x2;
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0x0);
            c.S0 = c.S0 + 0x2;
            c.A2 = (uint)(short)ps.ReadU16(c.S0 + 0x0);
            c.S0 = c.S0 + 0x2;
            c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0x0);
            // Each index is scaled by 2 into the byte-pair grid and by 4 into the two 4-byte
            // grids, so indices must be 0..8 to stay inside the grids.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x0);
            c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x1);
            // Output vertex n gets its byte pair at 0xC + 0xC*n, its 16-bit pair at 8 + 0xC*n and
            // its 3-byte entry at 4 + 0xC*n. This is the source layout, so the working record can
            // be passed back in as a source.
            ps.WriteU8(c.S4 + 0xC, (byte)c.A3);
            ps.WriteU8(c.S4 + 0xD, (byte)c.T0);
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x0);
            c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x1);
            ps.WriteU8(c.S4 + 0x18, (byte)c.A3);
            ps.WriteU8(c.S4 + 0x19, (byte)c.T0);
            c.V0 = c.A2 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x0);
            c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x1);
            ps.WriteU8(c.S4 + 0x24, (byte)c.A3);
            ps.WriteU8(c.S4 + 0x25, (byte)c.T0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x0);
            c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x1);
            ps.WriteU8(c.S4 + 0x30, (byte)c.A3);
            ps.WriteU8(c.S4 + 0x31, (byte)c.T0);
            c.A0 = c.A0 << 2;
            c.V0 = c.A0 + c.S3;
            c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 0x3);
            c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0x0);
            ps.WriteWordLeft(c.S4 + 0xB, c.A3);
            ps.WriteWordRight(c.S4 + 0x8, c.A3);
            c.A1 = c.A1 << 2;
            c.V0 = c.A1 + c.S3;
            c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 0x3);
            c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0x0);
            ps.WriteWordLeft(c.S4 + 0x17, c.A3);
            ps.WriteWordRight(c.S4 + 0x14, c.A3);
            c.A2 = c.A2 << 2;
            c.V0 = c.A2 + c.S3;
            c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 0x3);
            c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0x0);
            ps.WriteWordLeft(c.S4 + 0x23, c.A3);
            ps.WriteWordRight(c.S4 + 0x20, c.A3);
            c.V1 = c.V1 << 2;
            c.V0 = c.V1 + c.S3;
            c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 0x3);
            c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0x0);
            ps.WriteWordLeft(c.S4 + 0x2F, c.A3);
            ps.WriteWordRight(c.S4 + 0x2C, c.A3);
            // Reuses the indices already scaled by 4 above, because both 4-byte grids share the
            // same stride.
            c.A0 = c.A0 + c.S2;
            c.V0 = ps.ReadWordLeft(c.V0, c.A0 + 0x3);
            c.V0 = ps.ReadWordRight(c.V0, c.A0 + 0x0);
            ps.WriteWordLeft(c.S4 + 0x7, c.V0);
            ps.WriteWordRight(c.S4 + 0x4, c.V0);
            c.A1 = c.A1 + c.S2;
            c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 0x3);
            c.V0 = ps.ReadWordRight(c.V0, c.A1 + 0x0);
            ps.WriteWordLeft(c.S4 + 0x13, c.V0);
            ps.WriteWordRight(c.S4 + 0x10, c.V0);
            c.A2 = c.A2 + c.S2;
            c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 0x3);
            c.V0 = ps.ReadWordRight(c.V0, c.A2 + 0x0);
            ps.WriteWordLeft(c.S4 + 0x1F, c.V0);
            ps.WriteWordRight(c.S4 + 0x1C, c.V0);
            c.V1 = c.V1 + c.S2;
            c.V0 = ps.ReadWordLeft(c.V0, c.V1 + 0x3);
            c.V0 = ps.ReadWordRight(c.V0, c.V1 + 0x0);
            ps.WriteWordLeft(c.S4 + 0x2B, c.V0);
            ps.WriteWordRight(c.S4 + 0x28, c.V0);
            // The grid copy wrote the grid entry's fourth byte to offset 7, so the source's own
            // byte 7 is put back. Vertices 1 to 3 keep the grid's fourth byte.
            c.V0 = ps.ReadU8(c.S5 + 0x7);
            ps.WriteU8(c.S4 + 0x7, (byte)c.V0);
            c.V0 = 0x1;
            // Depth exactly 1 is the leaf case; any other depth recurses. On both paths S0 also
            // skips past the fourth index, which was read without advancing.
            if (c.T4 != c.V0) { c.S0 = c.S0 + 0x2; goto L_24C5D28; }
            c.S0 = c.S0 + 0x2;
            // The current output record's link word is read before the copy overwrites word 0. It
            // is written back afterwards so the chain stays intact, and T3 then moves on to that
            // next record.
            c.T0 = ps.ReadU32(c.T3 + 0x0);
            c.A3 = c.T3;
            c.A2 = c.S4;
            // This loop stops at FP = S4+0x30, which was set once before the sub-quad loop because
            // S4 does not change.
            while (true) {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.A2 + 0x0);
            c.V1 = ps.ReadU32(c.A2 + 0x4);
            c.A0 = ps.ReadU32(c.A2 + 0x8);
            c.A1 = ps.ReadU32(c.A2 + 0xC);
            ps.WriteU32(c.A3 + 0x0, c.V0);
            ps.WriteU32(c.A3 + 0x4, c.V1);
            ps.WriteU32(c.A3 + 0x8, c.A0);
            ps.WriteU32(c.A3 + 0xC, c.A1);
            c.A2 = c.A2 + 0x10;
            if (c.A2 == c.FP) break;
            c.A3 = c.A3 + 0x10;
            }
            c.A3 = c.A3 + 0x10;
            c.V0 = ps.ReadU32(c.A2 + 0x0);
            ps.WriteU32(c.A3 + 0x0, c.V0);
            ps.WriteU32(c.T3 + 0x0, c.T0);
            c.T3 = c.T0;
            // A link of 0 means the chain is used up: the method returns 0 at once and skips any
            // remaining sub-quads.
            if (c.T3 != 0) { c.S6 = c.S6 + 0x1; goto L_24C5D20; }
            c.S6 = c.S6 + 0x1;
L_24C5B34:
            c.V0 = 0;
            goto L_24C5D44;
L_24C5D28:
            c.A0 = c.S4;
            c.A1 = c.T4 - 0x1;
            c.A2 = c.T3;
            c.A3 = c.S7;
            ps.WriteU32(c.SP + 0x10, c.T4);
            // RA receives the emulated return address, which the callee saves at its SP+0x3C and
            // restores on return.
            c.RA = 0x801B599C;
            UnkRecursivePrimFunc2_nz1(c, m);
            // The child returns the next unused output record, or 0, and that becomes this call's
            // output pointer.
            c.T3 = c.V0;
            c.T4 = ps.ReadU32(c.SP + 0x10);
            c.S6 = c.S6 + 0x1;
L_24C5D20:
            c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
            if (c.V0 != 0) { c.V0 = c.T3; goto L_24C5B14; }
            c.V0 = c.T3;
L_24C5D44:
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
            c.SP = c.SP + 0x40;
            return;

        }
    }
}
