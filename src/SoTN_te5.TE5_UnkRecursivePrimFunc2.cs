/*
 * Splits one 0x34-byte record that holds four corner entries into four smaller records. It builds
 * a 3x3 grid of corners, edge midpoints and a centre, then either recurses on each piece or, at
 * the last level, writes the piece into a linked chain of output nodes. The caller passes the
 * source record in A0, a level count in A1, the first output node in A2 and a scratch area in A3.
 * Each level uses 0x90 bytes of scratch and hands the rest to the next level. Three grids are
 * filled by rounded averaging, then a fixed table of indices picks four grid slots per piece. V0
 * returns the next unused output node, or 0 once the chain runs out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_te5 
{
    [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // Frame layout: SP+0x10 holds T4 across the recursive call, and SP+0x18 to SP+0x3C hold
        // the saved registers.
        c.SP -= 0x40;
        memory.WriteU32(c.SP + 0x2C, c.S5);
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        memory.WriteU32(c.SP + 0x34, c.S7);
        c.S7 = c.A3;
        memory.WriteU32(c.SP + 0x3C, c.RA);
        memory.WriteU32(c.SP + 0x38, c.FP);
        memory.WriteU32(c.SP + 0x30, c.S6);
        memory.WriteU32(c.SP + 0x28, c.S4);
        memory.WriteU32(c.SP + 0x24, c.S3);
        memory.WriteU32(c.SP + 0x20, c.S2);
        memory.WriteU32(c.SP + 0x1C, c.S1);
        // A null output node leaves nowhere to write, so the routine returns 0 at once. A child
        // called with the 0 returned by an earlier sibling also lands here, which lets an
        // exhausted chain unwind through every level without writing anything.
        if (c.T3 == 0)
        {
            memory.WriteU32(c.SP + 0x18, c.S0);
            c.V0 = 0;
        }
        else
        {
            memory.WriteU32(c.SP + 0x18, c.S0);
            // Scratch layout from A3: +0x00 is the working record (0x34 bytes) in S4, +0x34 is the
            // byte-triple grid S2, +0x58 is the halfword-pair grid S3, +0x7C is the byte-pair grid
            // S1, and +0x90 is passed on as the child's scratch.
            c.S4 = c.S7;
            c.S7 = c.S7 + 0x34;
            c.S2 = c.S7;
            // Each ReadWordLeft/ReadWordRight pair followed by WriteWordLeft/WriteWordRight moves
            // four bytes without needing word alignment. These four copies place the words at
            // source +4, +0x10, +0x1C and +0x28, one per corner and 0xC apart, into slots 0, 2, 6
            // and 8 of S2. S2 is a 3x3 grid with 4-byte cells and 0xC-byte rows.
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 0x7);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 0x4);
            memory.WriteWordLeft(c.S2 + 0x3, c.V0);
            memory.WriteWordRight(c.S2 + 0x0, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 0x13);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 0x10);
            memory.WriteWordLeft(c.S2 + 0xB, c.V0);
            memory.WriteWordRight(c.S2 + 0x8, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 0x1F);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 0x1C);
            memory.WriteWordLeft(c.S2 + 0x1B, c.V0);
            memory.WriteWordRight(c.S2 + 0x18, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 0x2B);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 0x28);
            memory.WriteWordLeft(c.S2 + 0x23, c.V0);
            memory.WriteWordRight(c.S2 + 0x20, c.V0);
            // S7 steps past S2's nine 4-byte cells (0x24) to S3, past S3 (0x24) to S1, then past
            // S1's 0x14 bytes to the child's scratch.
            c.S7 = c.S7 + 0x24;
            c.S3 = c.S7;
            c.S7 = c.S7 + 0x24;
            c.S1 = c.S7;
            c.S7 = c.S7 + 0x14;
            // A3, A2 and T0 are the destination, source and end bound for the record copy further
            // down; they are set here and left untouched by the grid code.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 0x30;
            // Each midpoint is (a + b + 1) >> 1 per byte, so halves round up: 10 and 15 give 13,
            // and 200 and 201 give 201. Only the first three bytes of each cell are averaged; the
            // fourth byte of a computed cell is not written. This block fills the top edge (slot
            // 1, offset 4) from slots 0 and 2, then the bottom edge (slot 7, offset 0x1C) from
            // slots 6 and 8.
            c.V0 = memory.ReadU8(c.S2 + 0x0);
            c.V1 = memory.ReadU8(c.S2 + 0x8);
            c.A0 = memory.ReadU8(c.S2 + 0x9);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = memory.ReadU8(c.S2 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 0x4, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S2 + 0x2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S2 + 0xA);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 0x5, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S2 + 0x18);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = memory.ReadU8(c.S2 + 0x20);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 0x6, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S2 + 0x19);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S2 + 0x21);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 0x1C, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S2 + 0x1A);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = memory.ReadU8(c.S2 + 0x22);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 0x1D, (byte)c.V0);
            // Left edge: slot 3 at offset 0xC averages slots 0 and 6.
            c.V0 = memory.ReadU8(c.S2 + 0x0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S2 + 0x18);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 0x1E, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S2 + 0x1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = memory.ReadU8(c.S2 + 0x19);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 0xC, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S2 + 0x2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S2 + 0x1A);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 0xD, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 0xE, (byte)c.V0);
            // Right edge: slot 5 at offset 0x14 averages slots 2 and 8.
            c.V0 = memory.ReadU8(c.S2 + 0x8);
            c.V1 = memory.ReadU8(c.S2 + 0x20);
            c.A0 = memory.ReadU8(c.S2 + 0x21);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = memory.ReadU8(c.S2 + 0x9);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 0x14, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S2 + 0xA);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S2 + 0x22);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 0x15, (byte)c.V1);
            // The centre (slot 4, offset 0x10) is averaged from the two edge midpoints in slots 3
            // and 5, so it must come after them. Moving it earlier would average scratch bytes
            // that had not yet been written.
            c.V1 = memory.ReadU8(c.S2 + 0xC);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = memory.ReadU8(c.S2 + 0x14);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 0x16, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S2 + 0x15);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S2 + 0xD);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 0x10, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S2 + 0x16);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 0x1;
            c.V0 = memory.ReadU8(c.S2 + 0xE);
            c.A0 = (uint)((int)c.A0 >> 1);
            memory.WriteU8(c.S2 + 0x11, (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 0x12, (byte)c.V0);
            // The byte-pair grid S1 has 2-byte cells and 6-byte rows. Its corners come from source
            // +0xC, +0x18, +0x24 and +0x30. Sign-extending and then truncating leaves each byte
            // unchanged.
            c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 0xC);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 0xD);
            memory.WriteU8(c.S1 + 0x0, (byte)c.V0);
            memory.WriteU8(c.S1 + 0x1, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 0x18);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 0x19);
            memory.WriteU8(c.S1 + 0x4, (byte)c.V0);
            memory.WriteU8(c.S1 + 0x5, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 0x24);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 0x25);
            memory.WriteU8(c.S1 + 0xC, (byte)c.V0);
            memory.WriteU8(c.S1 + 0xD, (byte)c.V1);
            c.V0 = (uint)(sbyte)memory.ReadU8(c.S5 + 0x30);
            c.V1 = (uint)(sbyte)memory.ReadU8(c.S5 + 0x31);
            memory.WriteU8(c.S1 + 0x10, (byte)c.V0);
            memory.WriteU8(c.S1 + 0x11, (byte)c.V1);
            // The same round-up averaging per byte fills slot 1 (+2) from 0 and 2, slot 7 (+0xE)
            // from 6 and 8, slot 3 (+6) from 0 and 6, and slot 5 (+0xA) from 2 and 8. The centre
            // (+8) comes last, from slots 3 and 5. Bytes are read unsigned here, so 0xFF and 0x01
            // average to 0x80.
            c.V0 = memory.ReadU8(c.S1 + 0x0);
            c.V1 = memory.ReadU8(c.S1 + 0x4);
            c.A0 = memory.ReadU8(c.S1 + 0x5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = memory.ReadU8(c.S1 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 0x2, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 0xC);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S1 + 0x10);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S1 + 0x3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 0xE, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 0xD);
            c.V1 = memory.ReadU8(c.S1 + 0x11);
            c.A0 = memory.ReadU8(c.S1 + 0xC);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = memory.ReadU8(c.S1 + 0x0);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 0xF, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 0x1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S1 + 0xD);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S1 + 0x6, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S1 + 0x4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = memory.ReadU8(c.S1 + 0x10);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 0x7, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 0x5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S1 + 0x11);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S1 + 0xA, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S1 + 0x6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = memory.ReadU8(c.S1 + 0xA);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 0xB, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 0x7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = memory.ReadU8(c.S1 + 0xB);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S1 + 0x8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 0x9, (byte)c.V0);
            // The halfword-pair grid S3 uses the same 4-byte cells and 0xC-byte rows as S2. Its
            // corners are the words at source +8, +0x14, +0x20 and +0x2C.
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 0xB);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 0x8);
            memory.WriteWordLeft(c.S3 + 0x3, c.V0);
            memory.WriteWordRight(c.S3 + 0x0, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 0x17);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 0x14);
            memory.WriteWordLeft(c.S3 + 0xB, c.V0);
            memory.WriteWordRight(c.S3 + 0x8, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 0x23);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 0x20);
            memory.WriteWordLeft(c.S3 + 0x1B, c.V0);
            memory.WriteWordRight(c.S3 + 0x18, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 0x2F);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 0x2C);
            memory.WriteWordLeft(c.S3 + 0x23, c.V0);
            memory.WriteWordRight(c.S3 + 0x20, c.V0);
            // These halves are sign-extended before the sum and shifted arithmetically, so
            // negative values average with the same round-up: -3 and 0 give (-3 + 0 + 1) >> 1 =
            // -1, while 3 and 0 give 2. The two halves of each cell are averaged separately, in
            // the same slot order as the byte grids, with the centre last.
            c.V1 = (uint)(short)memory.ReadU16(c.S3 + 0x0);
            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x8);
            c.A0 = (uint)(short)memory.ReadU16(c.S3 + 0xA);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 0x1;
            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x2);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S3 + 0x4, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S3 + 0x6, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x18);
            c.V1 = (uint)(short)memory.ReadU16(c.S3 + 0x20);
            c.A0 = (uint)(short)memory.ReadU16(c.S3 + 0x22);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V1 = (uint)(short)memory.ReadU16(c.S3 + 0x1A);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S3 + 0x1C, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(short)memory.ReadU16(c.S3 + 0x18);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S3 + 0x1E, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S3 + 0x2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = (uint)(short)memory.ReadU16(c.S3 + 0x1A);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S3 + 0xC, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x8);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(short)memory.ReadU16(c.S3 + 0x20);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S3 + 0xE, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S3 + 0xA);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1;
            c.A0 = (uint)(short)memory.ReadU16(c.S3 + 0x22);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S3 + 0x14, (ushort)c.V0);
            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x14);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1;
            c.A0 = (uint)(short)memory.ReadU16(c.S3 + 0xC);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S3 + 0x16, (ushort)c.V1);
            c.V1 = (uint)(short)memory.ReadU16(c.S3 + 0x16);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 0x1;
            c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0xE);
            c.A0 = (uint)((int)c.A0 >> 1);
            memory.WriteU16(c.S3 + 0x10, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S3 + 0x12, (ushort)c.V0);
            // Copies the source record into S4 sixteen bytes at a time until the read pointer
            // reaches source +0x30. A3 only advances when the loop continues, so the tail word at
            // +0x30 is copied afterwards, 0x34 bytes in all. Fields the piece assembly never
            // touches, such as the first word, keep their source values.
            while (true)
            {
                // Emulated interrupts are polled once per pass of this loop and of each loop
                // below.
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU32(c.A2 + 0x0);
                c.V1 = memory.ReadU32(c.A2 + 0x4);
                c.A0 = memory.ReadU32(c.A2 + 0x8);
                c.A1 = memory.ReadU32(c.A2 + 0xC);
                memory.WriteU32(c.A3 + 0x0, c.V0);
                memory.WriteU32(c.A3 + 0x4, c.V1);
                memory.WriteU32(c.A3 + 0x8, c.A0);
                memory.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 = c.A2 + 0x10;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 = c.A3 + 0x10;
            }
            c.A3 = c.A3 + 0x10;
            c.V0 = memory.ReadU32(c.A2 + 0x0);
            memory.WriteU32(c.A3 + 0x0, c.V0);
            // S0 walks a fixed table of signed halfword slot indices, four per piece. It advances
            // 8 bytes per piece: 6 while reading and 2 more in either branch. S6 counts finished
            // pieces, and FP marks the bound of the output copy.
            c.S0 = 0x80180000;
            c.S0 = c.S0 + 0x15B8;
            c.S6 = 0;
            c.FP = c.S4 + 0x30;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Each of the four indices picks the grid slot that becomes one corner of the
                // piece. The corners are written to the same offsets the source record used for
                // its corners.
                c.A0 = (uint)(short)memory.ReadU16(c.S0 + 0x0);
                c.S0 = c.S0 + 0x2;
                c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x0);
                c.S0 = c.S0 + 0x2;
                c.A2 = (uint)(short)memory.ReadU16(c.S0 + 0x0);
                c.S0 = c.S0 + 0x2;
                c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0x0);
                // An index is scaled by 2 for S1 and by 4 for S3 and S2, so index 4, the centre,
                // reads S1+8, S3+0x10 and S2+0x10.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0x0);
                c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 0x1);
                memory.WriteU8(c.S4 + 0xC, (byte)c.A3);
                memory.WriteU8(c.S4 + 0xD, (byte)c.T0);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0x0);
                c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 0x1);
                memory.WriteU8(c.S4 + 0x18, (byte)c.A3);
                memory.WriteU8(c.S4 + 0x19, (byte)c.T0);
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0x0);
                c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 0x1);
                memory.WriteU8(c.S4 + 0x24, (byte)c.A3);
                memory.WriteU8(c.S4 + 0x25, (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)memory.ReadU8(c.V0 + 0x0);
                c.T0 = (uint)(sbyte)memory.ReadU8(c.V0 + 0x1);
                memory.WriteU8(c.S4 + 0x30, (byte)c.A3);
                memory.WriteU8(c.S4 + 0x31, (byte)c.T0);
                // Shifting by 2 turns A0–A2 and V1 into byte offsets in place. The S2 block below
                // reuses them by adding S2 instead of S3.
                c.A0 = c.A0 << 2;
                c.V0 = c.A0 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0x0);
                memory.WriteWordLeft(c.S4 + 0xB, c.A3);
                memory.WriteWordRight(c.S4 + 0x8, c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = c.A1 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0x0);
                memory.WriteWordLeft(c.S4 + 0x17, c.A3);
                memory.WriteWordRight(c.S4 + 0x14, c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0x0);
                memory.WriteWordLeft(c.S4 + 0x23, c.A3);
                memory.WriteWordRight(c.S4 + 0x20, c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 0x3);
                c.A3 = memory.ReadWordRight(c.A3, c.V0 + 0x0);
                memory.WriteWordLeft(c.S4 + 0x2F, c.A3);
                memory.WriteWordRight(c.S4 + 0x2C, c.A3);
                c.A0 = c.A0 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, c.A0 + 0x3);
                c.V0 = memory.ReadWordRight(c.V0, c.A0 + 0x0);
                memory.WriteWordLeft(c.S4 + 0x7, c.V0);
                memory.WriteWordRight(c.S4 + 0x4, c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, c.A1 + 0x3);
                c.V0 = memory.ReadWordRight(c.V0, c.A1 + 0x0);
                memory.WriteWordLeft(c.S4 + 0x13, c.V0);
                memory.WriteWordRight(c.S4 + 0x10, c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, c.A2 + 0x3);
                c.V0 = memory.ReadWordRight(c.V0, c.A2 + 0x0);
                memory.WriteWordLeft(c.S4 + 0x1F, c.V0);
                memory.WriteWordRight(c.S4 + 0x1C, c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, c.V1 + 0x3);
                c.V0 = memory.ReadWordRight(c.V0, c.V1 + 0x0);
                memory.WriteWordLeft(c.S4 + 0x2B, c.V0);
                memory.WriteWordRight(c.S4 + 0x28, c.V0);
                // The grid copy replaced byte +7 of the working record with the fourth byte of a
                // grid cell. Byte +7 is now reloaded from source +7, and only this byte; +0x13,
                // +0x1F and +0x2B keep what the grid supplied.
                c.V0 = memory.ReadU8(c.S5 + 0x7);
                memory.WriteU8(c.S4 + 0x7, (byte)c.V0);
                c.V0 = 0x1;
                // A level count other than 1 sends the piece to another level of subdivision
                // instead of writing it out.
                if (c.T4 != c.V0)
                {
                    // The child gets this piece as its source, one level less, the current output
                    // node and the scratch past this level's grids, so its writes cannot reach
                    // S1–S4. T4 goes to SP+0x10 because the child reassigns T4. The S registers
                    // used here come back unchanged through the child's own prologue and epilogue.
                    c.S0 = c.S0 + 2;
                    c.A0 = c.S4;
                    c.A1 = c.T4 - 1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    memory.WriteU32(c.SP + 0x10, c.T4);
                    c.RA = 0x801C720C;
                    TE5_UnkRecursivePrimFunc2(c, m);
                    // The child's result becomes this level's next free node. If that result is 0,
                    // the later children return 0 at once at the null check, and this level
                    // returns 0 after its fourth piece.
                    c.T3 = c.V0;
                    c.T4 = memory.ReadU32(c.SP + 0x10);
                    c.S6 = c.S6 + 1;
                }
                else
                {
                    c.S0 = c.S0 + 2;
                    // Last level: the node's first word holds the link to the next node. It is
                    // read before the copy below overwrites that word with the working record's
                    // first word.
                    c.T0 = memory.ReadU32(c.T3 + 0x0);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    // Same 16-byte copy as before, bounded by FP (S4+0x30) with one trailing word,
                    // moving the finished piece into the output node.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU32(c.A2 + 0x0);
                        c.V1 = memory.ReadU32(c.A2 + 0x4);
                        c.A0 = memory.ReadU32(c.A2 + 0x8);
                        c.A1 = memory.ReadU32(c.A2 + 0xC);
                        memory.WriteU32(c.A3 + 0x0, c.V0);
                        memory.WriteU32(c.A3 + 0x4, c.V1);
                        memory.WriteU32(c.A3 + 0x8, c.A0);
                        memory.WriteU32(c.A3 + 0xC, c.A1);
                        c.A2 = c.A2 + 0x10;
                        if (c.A2 == c.FP)
                        {
                            break;
                        }
                        c.A3 = c.A3 + 0x10;
                    }
                    c.A3 = c.A3 + 0x10;
                    c.V0 = memory.ReadU32(c.A2 + 0x0);
                    memory.WriteU32(c.A3 + 0x0, c.V0);
                    // Writing the saved link back keeps the chain intact, and T3 then follows the
                    // link to the next node.
                    memory.WriteU32(c.T3 + 0x0, c.T0);
                    c.T3 = c.T0;
                    // A 0 link means the chain is used up. The piece still counts, and the break
                    // leaves the outer loop, so the routine returns 0 even if fewer than four
                    // pieces were written at this level.
                    if (c.T3 == 0)
                    {
                        c.S6 = c.S6 + 1;
                        c.V0 = 0;
                        break;
                    }
                    c.S6 = c.S6 + 1;
                }
                // Signed compare on the piece counter: after the fourth piece, V0 returns the next
                // unused node.
                c.V0 = (uint)((int)c.S6 < 0x4 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.T3;
                    continue;
                }
                c.V0 = c.T3;
                break;
            }
        }
        // Shared exit for the null-node path, the exhausted-chain path and the normal path. It
        // reloads every register the prologue saved and releases the 0x40-byte frame.
        c.RA = memory.ReadU32(c.SP + 0x3C);
        c.FP = memory.ReadU32(c.SP + 0x38);
        c.S7 = memory.ReadU32(c.SP + 0x34);
        c.S6 = memory.ReadU32(c.SP + 0x30);
        c.S5 = memory.ReadU32(c.SP + 0x2C);
        c.S4 = memory.ReadU32(c.SP + 0x28);
        c.S3 = memory.ReadU32(c.SP + 0x24);
        c.S2 = memory.ReadU32(c.SP + 0x20);
        c.S1 = memory.ReadU32(c.SP + 0x1C);
        c.S0 = memory.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x40;
    }

}
