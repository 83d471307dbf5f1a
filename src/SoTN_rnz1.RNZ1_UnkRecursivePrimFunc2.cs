/*
 * Subdivides a 0x34-byte primitive at A0 whose four corner records sit 12 bytes apart from offset
 * 4. It builds three 3×3 grids: colour bytes, signed 16-bit coordinate pairs, and byte pairs.
 * Corner cells come from the records, and edge and centre cells are rounded averages. A table then
 * picks four cells per pass to fill a copy of the source, giving four smaller primitives. Each is
 * either passed back into the method with A1 one lower or, when A1 is 1, copied into the next node
 * of a chain at A2 linked through each node's first word. V0 returns the next unused node, or 0
 * once the chain runs out, and A3 supplies scratch memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        /// <summary>
        /// Arguments arrive in A0 to A3: source primitive, depth, first output node and scratch
        /// base. Each level uses 0x90 bytes of scratch and hands the rest to its child, so depth n
        /// needs n × 0x90 bytes and fills up to 4^n nodes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void RNZ1_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
        {
            // Throws InvalidCastException if the memory passed in is not a PSMemory.
            PSMemory p = (PSMemory)m;
            // The 0x40-byte frame keeps the caller's S0 to S7, FP and RA at 0x18 to 0x3C, all
            // restored before returning. Slot 0x10 holds the depth across recursive calls.
            c.SP -= 0x40;
            p.WriteU32(c.SP + 0x2C, c.S5);
            // From here S5 is the source primitive, T4 the depth, T3 the current output node and
            // S7 the scratch cursor.
            c.S5 = c.A0;
            c.T4 = c.A1;
            c.T3 = c.A2;
            p.WriteU32(c.SP + 0x34, c.S7);
            c.S7 = c.A3;
            p.WriteU32(c.SP + 0x3C, c.RA);
            p.WriteU32(c.SP + 0x38, c.FP);
            p.WriteU32(c.SP + 0x30, c.S6);
            p.WriteU32(c.SP + 0x28, c.S4);
            p.WriteU32(c.SP + 0x24, c.S3);
            p.WriteU32(c.SP + 0x20, c.S2);
            p.WriteU32(c.SP + 0x1C, c.S1);
            p.WriteU32(c.SP + 0x18, c.S0);
            // An empty chain returns 0 at once, writing nothing but the saved registers.
            if (c.T3 == 0)
            {
                c.V0 = 0;
            }
            else
            {
                // Scratch layout: the sub-primitive template at +0 (S4), the colour grid at +0x34
                // (S2), the coordinate grid at +0x58 (S3), the byte-pair grid at +0x7C (S1), and
                // the child's scratch from +0x90.
                c.S4 = c.S7;
                c.S7 += 0x34;
                c.S2 = c.S7;
                // Each left/right pair moves the four bytes starting at the lower offset. The
                // corner words at source offsets 4, 0x10, 0x1C and 0x28 fill colour cells 0, 2, 6
                // and 8, where cell i lies at i × 4 and each row is 12 bytes.
                c.V0 = p.ReadWordLeft(c.V0, c.S5 + 0x7);
                c.V0 = p.ReadWordRight(c.V0, c.S5 + 0x4);
                p.WriteWordLeft(c.S2 + 0x3, c.V0);
                p.WriteWordRight(c.S2 + 0x0, c.V0);
                c.V0 = p.ReadWordLeft(c.V0, c.S5 + 0x13);
                c.V0 = p.ReadWordRight(c.V0, c.S5 + 0x10);
                p.WriteWordLeft(c.S2 + 0xB, c.V0);
                p.WriteWordRight(c.S2 + 0x8, c.V0);
                c.V0 = p.ReadWordLeft(c.V0, c.S5 + 0x1F);
                c.V0 = p.ReadWordRight(c.V0, c.S5 + 0x1C);
                p.WriteWordLeft(c.S2 + 0x1B, c.V0);
                p.WriteWordRight(c.S2 + 0x18, c.V0);
                c.V0 = p.ReadWordLeft(c.V0, c.S5 + 0x2B);
                c.V0 = p.ReadWordRight(c.V0, c.S5 + 0x28);
                p.WriteWordLeft(c.S2 + 0x23, c.V0);
                p.WriteWordRight(c.S2 + 0x20, c.V0);
                c.S7 += 0x24;
                c.S3 = c.S7;
                c.S7 += 0x24;
                c.S1 = c.S7;
                c.S7 += 0x14;
                c.A3 = c.S4;
                c.A2 = c.S5;
                c.T0 = c.S5 + 0x30;
                // Only the first three bytes of each cell are averaged, as (a + b + 1) >> 1, which
                // rounds halves up: 10 and 13 give 24 >> 1 = 12. Sums stay under 512, so nothing
                // overflows.
                c.V0 = p.ReadU8(c.S2 + 0x0);
                c.V1 = p.ReadU8(c.S2 + 0x8);
                c.A0 = p.ReadU8(c.S2 + 0x9);
                c.V0 += c.V1;
                c.V0 += 0x1;
                c.V1 = p.ReadU8(c.S2 + 0x1);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 0x4, (byte)c.V0);
                c.V0 = p.ReadU8(c.S2 + 0x2);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = p.ReadU8(c.S2 + 0xA);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S2 + 0x5, (byte)c.V1);
                c.V1 = p.ReadU8(c.S2 + 0x18);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.A0 = p.ReadU8(c.S2 + 0x20);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 0x6, (byte)c.V0);
                c.V0 = p.ReadU8(c.S2 + 0x19);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = p.ReadU8(c.S2 + 0x21);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S2 + 0x1C, (byte)c.V1);
                c.V1 = p.ReadU8(c.S2 + 0x1A);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.A0 = p.ReadU8(c.S2 + 0x22);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 0x1D, (byte)c.V0);
                // The left and right edge cells (offsets 0xC and 0x14) are averaged from the top
                // and bottom corners. They must be written before the centre below, which reads
                // them.
                c.V0 = p.ReadU8(c.S2 + 0x0);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = p.ReadU8(c.S2 + 0x18);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S2 + 0x1E, (byte)c.V1);
                c.V1 = p.ReadU8(c.S2 + 0x1);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.A0 = p.ReadU8(c.S2 + 0x19);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 0xC, (byte)c.V0);
                c.V0 = p.ReadU8(c.S2 + 0x2);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = p.ReadU8(c.S2 + 0x1A);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S2 + 0xD, (byte)c.V1);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 0xE, (byte)c.V0);
                c.V0 = p.ReadU8(c.S2 + 0x8);
                c.V1 = p.ReadU8(c.S2 + 0x20);
                c.A0 = p.ReadU8(c.S2 + 0x21);
                c.V0 += c.V1;
                c.V0 += 0x1;
                c.V1 = p.ReadU8(c.S2 + 0x9);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 0x14, (byte)c.V0);
                c.V0 = p.ReadU8(c.S2 + 0xA);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = p.ReadU8(c.S2 + 0x22);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S2 + 0x15, (byte)c.V1);
                // The centre cell at 0x10 averages the left and right edge cells just written, not
                // the four corners.
                c.V1 = p.ReadU8(c.S2 + 0xC);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.A0 = p.ReadU8(c.S2 + 0x14);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 0x16, (byte)c.V0);
                c.V0 = p.ReadU8(c.S2 + 0x15);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = p.ReadU8(c.S2 + 0xD);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S2 + 0x10, (byte)c.V1);
                c.V1 = p.ReadU8(c.S2 + 0x16);
                c.A0 += c.V0;
                c.A0 += 0x1;
                c.V0 = p.ReadU8(c.S2 + 0xE);
                c.A0 = (uint)((int)c.A0 >> 1);
                p.WriteU8(c.S2 + 0x11, (byte)c.A0);
                c.V0 += c.V1;
                c.V0 += 0x1;
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S2 + 0x12, (byte)c.V0);
                // Byte pairs at offset 0xC of each corner record fill S1 cells 0, 2, 6 and 8
                // (offsets 0, 4, 0xC, 0x10; 2-byte cells, rows of 6). Sign-extending and then
                // storing a byte copies the byte unchanged.
                c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 0xC);
                c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 0xD);
                p.WriteU8(c.S1 + 0x0, (byte)c.V0);
                p.WriteU8(c.S1 + 0x1, (byte)c.V1);
                c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 0x18);
                c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 0x19);
                p.WriteU8(c.S1 + 0x4, (byte)c.V0);
                p.WriteU8(c.S1 + 0x5, (byte)c.V1);
                c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 0x24);
                c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 0x25);
                p.WriteU8(c.S1 + 0xC, (byte)c.V0);
                p.WriteU8(c.S1 + 0xD, (byte)c.V1);
                c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 0x30);
                c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 0x31);
                p.WriteU8(c.S1 + 0x10, (byte)c.V0);
                p.WriteU8(c.S1 + 0x11, (byte)c.V1);
                // These are read as unsigned bytes with the same rounding: 200 and 255 give 456 >>
                // 1 = 228. The edge pairs come first and the centre (offsets 8 and 9) is averaged
                // from the left and right edge pairs.
                c.V0 = p.ReadU8(c.S1 + 0x0);
                c.V1 = p.ReadU8(c.S1 + 0x4);
                c.A0 = p.ReadU8(c.S1 + 0x5);
                c.V0 += c.V1;
                c.V0 += 0x1;
                c.V1 = p.ReadU8(c.S1 + 0x1);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S1 + 0x2, (byte)c.V0);
                c.V0 = p.ReadU8(c.S1 + 0xC);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = p.ReadU8(c.S1 + 0x10);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S1 + 0x3, (byte)c.V1);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S1 + 0xE, (byte)c.V0);
                c.V0 = p.ReadU8(c.S1 + 0xD);
                c.V1 = p.ReadU8(c.S1 + 0x11);
                c.A0 = p.ReadU8(c.S1 + 0xC);
                c.V0 += c.V1;
                c.V0 += 0x1;
                c.V1 = p.ReadU8(c.S1 + 0x0);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S1 + 0xF, (byte)c.V0);
                c.V0 = p.ReadU8(c.S1 + 0x1);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = p.ReadU8(c.S1 + 0xD);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S1 + 0x6, (byte)c.V1);
                c.V1 = p.ReadU8(c.S1 + 0x4);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.A0 = p.ReadU8(c.S1 + 0x10);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S1 + 0x7, (byte)c.V0);
                c.V0 = p.ReadU8(c.S1 + 0x5);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = p.ReadU8(c.S1 + 0x11);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S1 + 0xA, (byte)c.V1);
                c.V1 = p.ReadU8(c.S1 + 0x6);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.A0 = p.ReadU8(c.S1 + 0xA);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S1 + 0xB, (byte)c.V0);
                c.V0 = p.ReadU8(c.S1 + 0x7);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = p.ReadU8(c.S1 + 0xB);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU8(c.S1 + 0x8, (byte)c.V1);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU8(c.S1 + 0x9, (byte)c.V0);
                // The words at offset 8 of each corner record, two 16-bit halves each, fill
                // coordinate cells 0, 2, 6 and 8 in the S3 grid. It uses the same 4-byte cells and
                // 12-byte rows as the colour grid.
                c.V0 = p.ReadWordLeft(c.V0, c.S5 + 0xB);
                c.V0 = p.ReadWordRight(c.V0, c.S5 + 0x8);
                p.WriteWordLeft(c.S3 + 0x3, c.V0);
                p.WriteWordRight(c.S3 + 0x0, c.V0);
                c.V0 = p.ReadWordLeft(c.V0, c.S5 + 0x17);
                c.V0 = p.ReadWordRight(c.V0, c.S5 + 0x14);
                p.WriteWordLeft(c.S3 + 0xB, c.V0);
                p.WriteWordRight(c.S3 + 0x8, c.V0);
                c.V0 = p.ReadWordLeft(c.V0, c.S5 + 0x23);
                c.V0 = p.ReadWordRight(c.V0, c.S5 + 0x20);
                p.WriteWordLeft(c.S3 + 0x1B, c.V0);
                p.WriteWordRight(c.S3 + 0x18, c.V0);
                c.V0 = p.ReadWordLeft(c.V0, c.S5 + 0x2F);
                c.V0 = p.ReadWordRight(c.V0, c.S5 + 0x2C);
                p.WriteWordLeft(c.S3 + 0x23, c.V0);
                p.WriteWordRight(c.S3 + 0x20, c.V0);
                // Halves are sign-extended before averaging, so negative values round correctly:
                // -5 and -2 give (-6) >> 1 = -3. The result is truncated back to 16 bits when
                // stored.
                c.V1 = (uint)(short)p.ReadU16(c.S3 + 0x0);
                c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x8);
                c.A0 = (uint)(short)p.ReadU16(c.S3 + 0xA);
                c.V1 += c.V0;
                c.V1 += 0x1;
                c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x2);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16(c.S3 + 0x4, (ushort)c.V1);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16(c.S3 + 0x6, (ushort)c.V0);
                c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x18);
                c.V1 = (uint)(short)p.ReadU16(c.S3 + 0x20);
                c.A0 = (uint)(short)p.ReadU16(c.S3 + 0x22);
                c.V0 += c.V1;
                c.V0 += 0x1;
                c.V1 = (uint)(short)p.ReadU16(c.S3 + 0x1A);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16(c.S3 + 0x1C, (ushort)c.V0);
                c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x0);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = (uint)(short)p.ReadU16(c.S3 + 0x18);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16(c.S3 + 0x1E, (ushort)c.V1);
                c.V1 = (uint)(short)p.ReadU16(c.S3 + 0x2);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.A0 = (uint)(short)p.ReadU16(c.S3 + 0x1A);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16(c.S3 + 0xC, (ushort)c.V0);
                c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x8);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = (uint)(short)p.ReadU16(c.S3 + 0x20);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16(c.S3 + 0xE, (ushort)c.V1);
                c.V1 = (uint)(short)p.ReadU16(c.S3 + 0xA);
                c.V0 += c.A0;
                c.V0 += 0x1;
                c.A0 = (uint)(short)p.ReadU16(c.S3 + 0x22);
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16(c.S3 + 0x14, (ushort)c.V0);
                // Reads back the value just stored at 0x14 so the centre cell can use it. The edge
                // writes must stay ahead of these reads.
                c.V0 = (uint)(short)p.ReadU16(c.S3 + 0x14);
                c.V1 += c.A0;
                c.V1 += 0x1;
                c.A0 = (uint)(short)p.ReadU16(c.S3 + 0xC);
                c.V1 = (uint)((int)c.V1 >> 1);
                p.WriteU16(c.S3 + 0x16, (ushort)c.V1);
                c.V1 = (uint)(short)p.ReadU16(c.S3 + 0x16);
                c.A0 += c.V0;
                c.A0 += 0x1;
                c.V0 = (uint)(short)p.ReadU16(c.S3 + 0xE);
                c.A0 = (uint)((int)c.A0 >> 1);
                // The centre coordinate is the average of the left and right edge coordinates, as
                // with the other two grids.
                p.WriteU16(c.S3 + 0x10, (ushort)c.A0);
                c.V0 += c.V1;
                c.V0 += 0x1;
                c.V0 = (uint)((int)c.V0 >> 1);
                p.WriteU16(c.S3 + 0x12, (ushort)c.V0);
                // Copies all 0x34 source bytes into the template. Three 16-byte passes stop when
                // A2 reaches source + 0x30, and the lines after the loop move the last word.
                // Template bytes not overwritten per sub-primitive keep the source's values.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU32(c.A2 + 0x0);
                    c.V1 = p.ReadU32(c.A2 + 0x4);
                    c.A0 = p.ReadU32(c.A2 + 0x8);
                    c.A1 = p.ReadU32(c.A2 + 0xC);
                    p.WriteU32(c.A3 + 0x0, c.V0);
                    p.WriteU32(c.A3 + 0x4, c.V1);
                    p.WriteU32(c.A3 + 0x8, c.A0);
                    p.WriteU32(c.A3 + 0xC, c.A1);
                    c.A2 += 0x10;
                    if (c.A2 == c.T0)
                    {
                        break;
                    }
                    c.A3 += 0x10;
                }
                c.A3 += 0x10;
                c.V0 = p.ReadU32(c.A2 + 0x0);
                p.WriteU32(c.A3 + 0x0, c.V0);
                // S0 walks a fixed table of signed halfwords, four per sub-primitive, each used as
                // a cell number in all three grids.
                c.S0 = 0x80180000;
                c.S0 += 7480;
                // S6 counts the sub-primitives built by this call. FP marks template + 0x30, the
                // end of the 16-byte copy passes at depth 1.
                c.S6 = 0x0;
                c.FP = c.S4 + 48;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // The four cell numbers give the corners of the next sub-primitive, in record
                    // order.
                    c.A0 = (uint)(short)p.ReadU16(c.S0 + 0x0);
                    c.S0 += 0x2;
                    c.A1 = (uint)(short)p.ReadU16(c.S0 + 0x0);
                    c.S0 += 0x2;
                    c.A2 = (uint)(short)p.ReadU16(c.S0 + 0x0);
                    c.S0 += 0x2;
                    c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x0);
                    // The byte-pair cell is at S1 + cell × 2 and is stored at template offsets 12,
                    // 24, 36 and 48, i.e. +8 in each record. Cell 4, for example, reads S1 + 8,
                    // the centre pair.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)p.ReadU8(c.V0 + 0x0);
                    c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 0x1);
                    p.WriteU8(c.S4 + 12, (byte)c.A3);
                    p.WriteU8(c.S4 + 13, (byte)c.T0);
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)p.ReadU8(c.V0 + 0x0);
                    c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 0x1);
                    p.WriteU8(c.S4 + 24, (byte)c.A3);
                    p.WriteU8(c.S4 + 25, (byte)c.T0);
                    c.V0 = c.A2 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)p.ReadU8(c.V0 + 0x0);
                    c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 0x1);
                    p.WriteU8(c.S4 + 36, (byte)c.A3);
                    p.WriteU8(c.S4 + 37, (byte)c.T0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)p.ReadU8(c.V0 + 0x0);
                    c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 0x1);
                    p.WriteU8(c.S4 + 48, (byte)c.A3);
                    p.WriteU8(c.S4 + 49, (byte)c.T0);
                    // Shifting the cell number by 2 gives its offset in the coordinate grid,
                    // stored at template offsets 8, 20, 32 and 44. The shifted values are reused
                    // for the colour grid, which has the same cell size.
                    c.A0 <<= 2;
                    c.V0 = c.A0 + c.S3;
                    c.A3 = p.ReadWordLeft(c.A3, c.V0 + 0x3);
                    c.A3 = p.ReadWordRight(c.A3, c.V0 + 0x0);
                    p.WriteWordLeft(c.S4 + 11, c.A3);
                    p.WriteWordRight(c.S4 + 8, c.A3);
                    c.A1 <<= 2;
                    c.V0 = c.A1 + c.S3;
                    c.A3 = p.ReadWordLeft(c.A3, c.V0 + 0x3);
                    c.A3 = p.ReadWordRight(c.A3, c.V0 + 0x0);
                    p.WriteWordLeft(c.S4 + 23, c.A3);
                    p.WriteWordRight(c.S4 + 20, c.A3);
                    c.A2 <<= 2;
                    c.V0 = c.A2 + c.S3;
                    c.A3 = p.ReadWordLeft(c.A3, c.V0 + 0x3);
                    c.A3 = p.ReadWordRight(c.A3, c.V0 + 0x0);
                    p.WriteWordLeft(c.S4 + 35, c.A3);
                    p.WriteWordRight(c.S4 + 32, c.A3);
                    c.V1 <<= 2;
                    c.V0 = c.V1 + c.S3;
                    c.A3 = p.ReadWordLeft(c.A3, c.V0 + 0x3);
                    c.A3 = p.ReadWordRight(c.A3, c.V0 + 0x0);
                    p.WriteWordLeft(c.S4 + 47, c.A3);
                    p.WriteWordRight(c.S4 + 44, c.A3);
                    // Colour words go to template offsets 4, 16, 28 and 40.
                    c.A0 += c.S2;
                    c.V0 = p.ReadWordLeft(c.V0, c.A0 + 0x3);
                    c.V0 = p.ReadWordRight(c.V0, c.A0 + 0x0);
                    p.WriteWordLeft(c.S4 + 7, c.V0);
                    p.WriteWordRight(c.S4 + 4, c.V0);
                    c.A1 += c.S2;
                    c.V0 = p.ReadWordLeft(c.V0, c.A1 + 0x3);
                    c.V0 = p.ReadWordRight(c.V0, c.A1 + 0x0);
                    p.WriteWordLeft(c.S4 + 19, c.V0);
                    p.WriteWordRight(c.S4 + 16, c.V0);
                    c.A2 += c.S2;
                    c.V0 = p.ReadWordLeft(c.V0, c.A2 + 0x3);
                    c.V0 = p.ReadWordRight(c.V0, c.A2 + 0x0);
                    p.WriteWordLeft(c.S4 + 31, c.V0);
                    p.WriteWordRight(c.S4 + 28, c.V0);
                    c.V1 += c.S2;
                    c.V0 = p.ReadWordLeft(c.V0, c.V1 + 0x3);
                    c.V0 = p.ReadWordRight(c.V0, c.V1 + 0x0);
                    p.WriteWordLeft(c.S4 + 43, c.V0);
                    p.WriteWordRight(c.S4 + 40, c.V0);
                    // The averaging leaves the fourth byte of edge and centre colour cells unset.
                    // The first record's byte at offset 7 is therefore taken straight from the
                    // source.
                    c.V0 = p.ReadU8(c.S5 + 0x7);
                    p.WriteU8(c.S4 + 7, (byte)c.V0);
                    c.V0 = 0x1;
                    // This completes the 8-byte step to the next table entry.
                    c.S0 += 0x2;
                    // Above depth 1, the new sub-primitive is subdivided again instead of being
                    // written out.
                    if (c.T4 != c.V0)
                    {
                        // The child reads from this level's template and writes into the same
                        // chain. Its scratch starts at S7, past this level's 0x90 bytes, so this
                        // level's grids survive the call.
                        c.A0 = c.S4;
                        c.A1 = c.T4 - 1;
                        c.A2 = c.T3;
                        c.A3 = c.S7;
                        // T4 is not kept across the call, because the child reassigns it from its
                        // own A1. It is parked in this frame's slot 0x10, which lies above the
                        // child's frame.
                        p.WriteU32(c.SP + 0x10, c.T4);
                        // The child stores RA in its own frame and restores it. This level gets
                        // its own RA back from slot 0x3C on exit.
                        c.RA = 0x801B6138;
                        RNZ1_UnkRecursivePrimFunc2(c, m);
                        // The child's result becomes the next free node. If it is 0, each later
                        // child in this loop returns 0 at once through the empty-chain check.
                        c.T3 = c.V0;
                        c.T4 = p.ReadU32(c.SP + 0x10);
                        c.S6 += 1;
                    }
                    else
                    {
                        // At depth 1 the node's first word is the link to the next node. It is
                        // saved here because the 0x34-byte copy below overwrites it, and it is put
                        // back afterwards.
                        c.T0 = p.ReadU32(c.T3 + 0x0);
                        c.A3 = c.T3;
                        c.A2 = c.S4;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = p.ReadU32(c.A2 + 0x0);
                            c.V1 = p.ReadU32(c.A2 + 0x4);
                            c.A0 = p.ReadU32(c.A2 + 0x8);
                            c.A1 = p.ReadU32(c.A2 + 0xC);
                            p.WriteU32(c.A3 + 0x0, c.V0);
                            p.WriteU32(c.A3 + 0x4, c.V1);
                            p.WriteU32(c.A3 + 0x8, c.A0);
                            p.WriteU32(c.A3 + 0xC, c.A1);
                            c.A2 += 0x10;
                            // Three 16-byte passes run until A2 reaches template + 0x30, then the
                            // last word follows, so the node receives all 0x34 bytes.
                            if (c.A2 == c.FP)
                            {
                                break;
                            }
                            c.A3 += 0x10;
                        }
                        c.A3 += 0x10;
                        c.V0 = p.ReadU32(c.A2 + 0x0);
                        p.WriteU32(c.A3 + 0x0, c.V0);
                        // Restores the link so the chain stays intact, then advances T3 to the
                        // following node.
                        p.WriteU32(c.T3 + 0x0, c.T0);
                        c.T3 = c.T0;
                        c.S6 += 1;
                        // A chain that ends stops this call with 0, even if fewer than four
                        // sub-primitives were written. The caller's own loop then sees 0 as its
                        // next node.
                        if (c.T3 == 0)
                        {
                            c.V0 = 0;
                            break;
                        }
                    }
                    // Each call emits exactly four sub-primitives. Depth 2 means four children of
                    // four nodes each, 16 in total, unless the chain ends first.
                    c.V0 = ((int)c.S6 < 4) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.T3;
                        break;
                    }
                    c.V0 = c.T3;
                }
            }
            // Restores the callee-saved registers and the frame. V0, the next free node or 0, is
            // left for the caller.
            c.RA = p.ReadU32(c.SP + 0x3C);
            c.FP = p.ReadU32(c.SP + 0x38);
            c.S7 = p.ReadU32(c.SP + 0x34);
            c.S6 = p.ReadU32(c.SP + 0x30);
            c.S5 = p.ReadU32(c.SP + 0x2C);
            c.S4 = p.ReadU32(c.SP + 0x28);
            c.S3 = p.ReadU32(c.SP + 0x24);
            c.S2 = p.ReadU32(c.SP + 0x20);
            c.S1 = p.ReadU32(c.SP + 0x1C);
            c.S0 = p.ReadU32(c.SP + 0x18);
            c.SP += 0x40;
        }
    }
}
