/*
 * Splits one 52-byte, four-corner record at A0 into four smaller records, either writing them into
 * a chain of output blocks or passing each one on for further splitting. It first copies the
 * record into the work area at A3. It then builds three 3x3 grids of per-point fields, with the
 * corners taken from the record and the edge and centre points averaged from them. It then walks a
 * fixed table of halfword grid indices in groups of four, four times, to build each sub-record in
 * the work copy. While A1 is not 1, each sub-record goes to a dispatched routine along with A1 - 1
 * and the current output pointer. At A1 == 1, each sub-record is copied into the output block at
 * A2, and the code follows that block's first word to the next block. V0 returns the output
 * pointer reached, or 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rcat
    {
        /// <summary>
        /// Inputs are A0 = source record, A1 = level count, A2 = first output block, and A3 = a
        /// scratch area that must hold at least 144 bytes for this level. Calls at lower levels use
        /// the space beyond that.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc2_rcat(CpuContext c, IMemory m)
        {
            // Memory is cast to PSMemory so that the unaligned word-pair operations are available;
            // any other IMemory would throw here.
            PSMemory ram = (PSMemory)m;
            // Opens a 64-byte frame. RA, FP and S0..S7 go to SP+24..SP+60, and SP+16 is kept for
            // the level count across the call.
            c.SP = c.SP - 64;
            ram.WriteU32(c.SP + 44, c.S5);
            // The source pointer, level count, output pointer and scratch base are moved out of
            // the argument registers, which the copy loops and the call reuse.
            c.S5 = c.A0;
            c.T4 = c.A1;
            c.T3 = c.A2;
            ram.WriteU32(c.SP + 52, c.S7);
            c.S7 = c.A3;
            ram.WriteU32(c.SP + 60, c.RA);
            ram.WriteU32(c.SP + 56, c.FP);
            ram.WriteU32(c.SP + 48, c.S6);
            ram.WriteU32(c.SP + 40, c.S4);
            ram.WriteU32(c.SP + 36, c.S3);
            ram.WriteU32(c.SP + 32, c.S2);
            ram.WriteU32(c.SP + 28, c.S1);
            // With no output block there is nothing to fill. The method returns 0 without reading
            // the source or touching the scratch area.
            if (c.T3 == 0)
            {
                ram.WriteU32(c.SP + 24, c.S0);
                c.V0 = 0;
            }
            else
            {
                // S0 is saved on both branches so that the shared restore from SP+24 at the end is
                // valid either way.
                ram.WriteU32(c.SP + 24, c.S0);
                // Scratch layout from base S4: the record copy at +0 (52 bytes), grid S2 at +52
                // (nine 4-byte points), grid S3 at +88 (nine 4-byte points), grid S1 at +124 (nine
                // 2-byte points), and S7 at +144 for the level below.
                c.S4 = c.S7;
                c.S7 = c.S7 + 52;
                c.S2 = c.S7;
                // Each ReadWordLeft/ReadWordRight pair loads the four bytes that start at the
                // lower address without needing alignment, and the write pair stores them the same
                // way. The four-byte fields at source offsets 4, 16, 28 and 40 become grid points
                // 0, 2, 6 and 8 at byte offsets 0, 8, 24 and 32.
                c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 7);
                c.V0 = ram.ReadWordRight(c.V0, c.S5 + 4);
                ram.WriteWordLeft(c.S2 + 3, c.V0);
                ram.WriteWordRight(c.S2 + 0, c.V0);
                c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 19);
                c.V0 = ram.ReadWordRight(c.V0, c.S5 + 16);
                ram.WriteWordLeft(c.S2 + 11, c.V0);
                ram.WriteWordRight(c.S2 + 8, c.V0);
                c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 31);
                c.V0 = ram.ReadWordRight(c.V0, c.S5 + 28);
                ram.WriteWordLeft(c.S2 + 27, c.V0);
                ram.WriteWordRight(c.S2 + 24, c.V0);
                c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 43);
                c.V0 = ram.ReadWordRight(c.V0, c.S5 + 40);
                ram.WriteWordLeft(c.S2 + 35, c.V0);
                ram.WriteWordRight(c.S2 + 32, c.V0);
                c.S7 = c.S7 + 36;
                c.S3 = c.S7;
                c.S7 = c.S7 + 36;
                c.S1 = c.S7;
                c.S7 = c.S7 + 20;
                // The pointers for the record-copy loop are set up here. The averaging below uses
                // only V0, V1 and A0, so these values survive until the loop.
                c.A3 = c.S4;
                c.A2 = c.S5;
                c.T0 = c.S5 + 48;
                // Each in-between byte is (a + b + 1) >> 1, which rounds halves up. For example,
                // 10 and 15 give 26 >> 1 = 13. Only bytes 0..2 of each 4-byte point are averaged.
                // Point 1 (offset 4) comes from points 0 and 2, and point 7 (offset 28) comes from
                // points 6 and 8.
                c.V0 = ram.ReadU8(c.S2);
                c.V1 = ram.ReadU8(c.S2 + 8);
                c.A0 = ram.ReadU8(c.S2 + 9);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = ram.ReadU8(c.S2 + 1);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S2 + 4, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S2 + 2);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = ram.ReadU8(c.S2 + 10);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU8(c.S2 + 5, (byte)c.V1);
                c.V1 = ram.ReadU8(c.S2 + 24);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = ram.ReadU8(c.S2 + 32);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S2 + 6, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S2 + 25);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = ram.ReadU8(c.S2 + 33);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU8(c.S2 + 28, (byte)c.V1);
                c.V1 = ram.ReadU8(c.S2 + 26);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = ram.ReadU8(c.S2 + 34);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S2 + 29, (byte)c.V0);
                // Point 3 (offset 12) is the average of points 0 and 6, and point 5 (offset 20) is
                // the average of points 2 and 8. Both must be stored before the centre point is
                // computed.
                c.V0 = ram.ReadU8(c.S2);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = ram.ReadU8(c.S2 + 24);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU8(c.S2 + 30, (byte)c.V1);
                c.V1 = ram.ReadU8(c.S2 + 1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = ram.ReadU8(c.S2 + 25);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S2 + 12, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S2 + 2);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = ram.ReadU8(c.S2 + 26);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU8(c.S2 + 13, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S2 + 14, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S2 + 8);
                c.V1 = ram.ReadU8(c.S2 + 32);
                c.A0 = ram.ReadU8(c.S2 + 33);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = ram.ReadU8(c.S2 + 9);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S2 + 20, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S2 + 10);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = ram.ReadU8(c.S2 + 34);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU8(c.S2 + 21, (byte)c.V1);
                // The centre, point 4 (offset 16), averages the just-written points 3 and 5 byte
                // by byte rather than the corners. Moving it above the point-5 writes would make
                // it read old bytes.
                c.V1 = ram.ReadU8(c.S2 + 12);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = ram.ReadU8(c.S2 + 20);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S2 + 22, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S2 + 21);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = ram.ReadU8(c.S2 + 13);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU8(c.S2 + 16, (byte)c.V1);
                c.V1 = ram.ReadU8(c.S2 + 22);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 1;
                c.V0 = ram.ReadU8(c.S2 + 14);
                c.A0 = (uint)((int)c.A0 >> 1);
                ram.WriteU8(c.S2 + 17, (byte)c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S2 + 18, (byte)c.V0);
                // The byte pairs at source offsets 12, 24, 36 and 48 become the corners of grid
                // S1, which uses 2-byte points (corners at offsets 0, 4, 12 and 16). The sign
                // extension is lost again when each value is stored back as a byte.
                c.V0 = (uint)(sbyte)ram.ReadU8(c.S5 + 12);
                c.V1 = (uint)(sbyte)ram.ReadU8(c.S5 + 13);
                ram.WriteU8(c.S1, (byte)c.V0);
                ram.WriteU8(c.S1 + 1, (byte)c.V1);
                c.V0 = (uint)(sbyte)ram.ReadU8(c.S5 + 24);
                c.V1 = (uint)(sbyte)ram.ReadU8(c.S5 + 25);
                ram.WriteU8(c.S1 + 4, (byte)c.V0);
                ram.WriteU8(c.S1 + 5, (byte)c.V1);
                c.V0 = (uint)(sbyte)ram.ReadU8(c.S5 + 36);
                c.V1 = (uint)(sbyte)ram.ReadU8(c.S5 + 37);
                ram.WriteU8(c.S1 + 12, (byte)c.V0);
                ram.WriteU8(c.S1 + 13, (byte)c.V1);
                c.V0 = (uint)(sbyte)ram.ReadU8(c.S5 + 48);
                c.V1 = (uint)(sbyte)ram.ReadU8(c.S5 + 49);
                ram.WriteU8(c.S1 + 16, (byte)c.V0);
                ram.WriteU8(c.S1 + 17, (byte)c.V1);
                // Grid S1 is filled in the same order as S2: the top and bottom mids at 2 and 14,
                // the left and right mids at 6 and 10, then the centre at 8. Bytes are read
                // unsigned, so 200 and 101 give 302 >> 1 = 151.
                c.V0 = ram.ReadU8(c.S1);
                c.V1 = ram.ReadU8(c.S1 + 4);
                c.A0 = ram.ReadU8(c.S1 + 5);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = ram.ReadU8(c.S1 + 1);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S1 + 2, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S1 + 12);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = ram.ReadU8(c.S1 + 16);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU8(c.S1 + 3, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S1 + 14, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S1 + 13);
                c.V1 = ram.ReadU8(c.S1 + 17);
                c.A0 = ram.ReadU8(c.S1 + 12);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = ram.ReadU8(c.S1);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S1 + 15, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S1 + 1);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = ram.ReadU8(c.S1 + 13);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU8(c.S1 + 6, (byte)c.V1);
                c.V1 = ram.ReadU8(c.S1 + 4);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = ram.ReadU8(c.S1 + 16);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S1 + 7, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S1 + 5);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = ram.ReadU8(c.S1 + 17);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU8(c.S1 + 10, (byte)c.V1);
                // The S1 centre bytes 8 and 9 come from the left and right mids (6 and 10, then 7
                // and 11), which are written just above.
                c.V1 = ram.ReadU8(c.S1 + 6);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = ram.ReadU8(c.S1 + 10);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S1 + 11, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S1 + 7);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = ram.ReadU8(c.S1 + 11);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU8(c.S1 + 8, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU8(c.S1 + 9, (byte)c.V0);
                // The word fields at source offsets 8, 20, 32 and 44 become the corners of grid
                // S3. Each 4-byte point there is treated as two signed halfwords.
                c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 11);
                c.V0 = ram.ReadWordRight(c.V0, c.S5 + 8);
                ram.WriteWordLeft(c.S3 + 3, c.V0);
                ram.WriteWordRight(c.S3 + 0, c.V0);
                c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 23);
                c.V0 = ram.ReadWordRight(c.V0, c.S5 + 20);
                ram.WriteWordLeft(c.S3 + 11, c.V0);
                ram.WriteWordRight(c.S3 + 8, c.V0);
                c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 35);
                c.V0 = ram.ReadWordRight(c.V0, c.S5 + 32);
                ram.WriteWordLeft(c.S3 + 27, c.V0);
                ram.WriteWordRight(c.S3 + 24, c.V0);
                c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 47);
                c.V0 = ram.ReadWordRight(c.V0, c.S5 + 44);
                ram.WriteWordLeft(c.S3 + 35, c.V0);
                ram.WriteWordRight(c.S3 + 32, c.V0);
                // The halfwords are sign-extended before averaging, and the arithmetic shift keeps
                // negatives correct. For example, -5 and -2 give (-7 + 1) >> 1 = -3, and -3 and 4
                // give 2 >> 1 = 1.
                c.V1 = (uint)(short)ram.ReadU16(c.S3);
                c.V0 = (uint)(short)ram.ReadU16(c.S3 + 8);
                c.A0 = (uint)(short)ram.ReadU16(c.S3 + 10);
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 + 1;
                c.V0 = (uint)(short)ram.ReadU16(c.S3 + 2);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU16(c.S3 + 4, (ushort)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU16(c.S3 + 6, (ushort)c.V0);
                c.V0 = (uint)(short)ram.ReadU16(c.S3 + 24);
                c.V1 = (uint)(short)ram.ReadU16(c.S3 + 32);
                c.A0 = (uint)(short)ram.ReadU16(c.S3 + 34);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V1 = (uint)(short)ram.ReadU16(c.S3 + 26);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU16(c.S3 + 28, (ushort)c.V0);
                c.V0 = (uint)(short)ram.ReadU16(c.S3);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)ram.ReadU16(c.S3 + 24);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU16(c.S3 + 30, (ushort)c.V1);
                c.V1 = (uint)(short)ram.ReadU16(c.S3 + 2);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = (uint)(short)ram.ReadU16(c.S3 + 26);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU16(c.S3 + 12, (ushort)c.V0);
                c.V0 = (uint)(short)ram.ReadU16(c.S3 + 8);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)ram.ReadU16(c.S3 + 32);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU16(c.S3 + 14, (ushort)c.V1);
                c.V1 = (uint)(short)ram.ReadU16(c.S3 + 10);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1;
                c.A0 = (uint)(short)ram.ReadU16(c.S3 + 34);
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU16(c.S3 + 20, (ushort)c.V0);
                // The S3 centre halves at 16 and 18 read back the left and right mids at 12, 14,
                // 20 and 22, so those stores have to come first.
                c.V0 = (uint)(short)ram.ReadU16(c.S3 + 20);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1;
                c.A0 = (uint)(short)ram.ReadU16(c.S3 + 12);
                c.V1 = (uint)((int)c.V1 >> 1);
                ram.WriteU16(c.S3 + 22, (ushort)c.V1);
                c.V1 = (uint)(short)ram.ReadU16(c.S3 + 22);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 1;
                c.V0 = (uint)(short)ram.ReadU16(c.S3 + 14);
                c.A0 = (uint)((int)c.A0 >> 1);
                ram.WriteU16(c.S3 + 16, (ushort)c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1;
                c.V0 = (uint)((int)c.V0 >> 1);
                ram.WriteU16(c.S3 + 18, (ushort)c.V0);
                // Copies the 52-byte source record into the scratch base 16 bytes per pass. A2
                // runs from S5 and stops when it equals S5+48, which takes three passes. The extra
                // word after the loop brings the total to 52. The corner fields of this copy are
                // then overwritten for each sub-record, and the other fields keep their source
                // values.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU32(c.A2);
                    c.V1 = ram.ReadU32(c.A2 + 4);
                    c.A0 = ram.ReadU32(c.A2 + 8);
                    c.A1 = ram.ReadU32(c.A2 + 12);
                    ram.WriteU32(c.A3, c.V0);
                    ram.WriteU32(c.A3 + 4, c.V1);
                    ram.WriteU32(c.A3 + 8, c.A0);
                    ram.WriteU32(c.A3 + 12, c.A1);
                    c.A2 = c.A2 + 16;
                    if (c.A2 == c.T0) break;
                    c.A3 = c.A3 + 16;
                }
                c.A3 = c.A3 + 16;
                c.V0 = ram.ReadU32(c.A2);
                ram.WriteU32(c.A3, c.V0);
                // S0 walks a fixed table of signed halfword indices, S6 counts the sub-records
                // done, and FP marks the end of the whole-word part of the record copy for the
                // output loop.
                c.S0 = (uint)(2149056512);
                c.S0 = c.S0 + 8016;
                c.S6 = 0;
                c.FP = c.S4 + 48;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Each pass takes four table entries (8 bytes). Only three 2-byte steps happen
                    // here; the fourth is in whichever branch runs below. Each entry is a grid
                    // point number and picks the point that becomes one corner of this sub-record.
                    c.A0 = (uint)(short)ram.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.A1 = (uint)(short)ram.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.A2 = (uint)(short)ram.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V1 = (uint)(short)ram.ReadU16(c.S0);
                    // Index times 2 addresses a point in S1 and index times 4 a point in S3 or S2.
                    // For example, index 4 selects S1+8 and S3+16. The four picks fill the byte
                    // pairs at offsets 12, 24, 36 and 48 of the work copy.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ram.ReadU8(c.V0);
                    c.T0 = (uint)(sbyte)ram.ReadU8(c.V0 + 1);
                    ram.WriteU8(c.S4 + 12, (byte)c.A3);
                    ram.WriteU8(c.S4 + 13, (byte)c.T0);
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ram.ReadU8(c.V0);
                    c.T0 = (uint)(sbyte)ram.ReadU8(c.V0 + 1);
                    ram.WriteU8(c.S4 + 24, (byte)c.A3);
                    ram.WriteU8(c.S4 + 25, (byte)c.T0);
                    c.V0 = c.A2 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ram.ReadU8(c.V0);
                    c.T0 = (uint)(sbyte)ram.ReadU8(c.V0 + 1);
                    ram.WriteU8(c.S4 + 36, (byte)c.A3);
                    ram.WriteU8(c.S4 + 37, (byte)c.T0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ram.ReadU8(c.V0);
                    c.T0 = (uint)(sbyte)ram.ReadU8(c.V0 + 1);
                    ram.WriteU8(c.S4 + 48, (byte)c.A3);
                    ram.WriteU8(c.S4 + 49, (byte)c.T0);
                    // The scaled index is left in A0, A1, A2 and V1 so that adding S2 further down
                    // reuses it for the third grid.
                    c.A0 = c.A0 << 2;
                    c.V0 = c.A0 + c.S3;
                    c.A3 = ram.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = ram.ReadWordRight(c.A3, c.V0);
                    ram.WriteWordLeft(c.S4 + 11, c.A3);
                    ram.WriteWordRight(c.S4 + 8, c.A3);
                    c.A1 = c.A1 << 2;
                    c.V0 = c.A1 + c.S3;
                    c.A3 = ram.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = ram.ReadWordRight(c.A3, c.V0);
                    ram.WriteWordLeft(c.S4 + 23, c.A3);
                    ram.WriteWordRight(c.S4 + 20, c.A3);
                    c.A2 = c.A2 << 2;
                    c.V0 = c.A2 + c.S3;
                    c.A3 = ram.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = ram.ReadWordRight(c.A3, c.V0);
                    ram.WriteWordLeft(c.S4 + 35, c.A3);
                    ram.WriteWordRight(c.S4 + 32, c.A3);
                    c.V1 = c.V1 << 2;
                    c.V0 = c.V1 + c.S3;
                    c.A3 = ram.ReadWordLeft(c.A3, c.V0 + 3);
                    c.A3 = ram.ReadWordRight(c.A3, c.V0);
                    ram.WriteWordLeft(c.S4 + 47, c.A3);
                    ram.WriteWordRight(c.S4 + 44, c.A3);
                    // The S2 points go into the four-byte fields at offsets 4, 16, 28 and 40,
                    // which is the reverse of the corner extraction at the start.
                    c.A0 = c.A0 + c.S2;
                    c.V0 = ram.ReadWordLeft(c.V0, c.A0 + 3);
                    c.V0 = ram.ReadWordRight(c.V0, c.A0);
                    ram.WriteWordLeft(c.S4 + 7, c.V0);
                    ram.WriteWordRight(c.S4 + 4, c.V0);
                    c.A1 = c.A1 + c.S2;
                    c.V0 = ram.ReadWordLeft(c.V0, c.A1 + 3);
                    c.V0 = ram.ReadWordRight(c.V0, c.A1);
                    ram.WriteWordLeft(c.S4 + 19, c.V0);
                    ram.WriteWordRight(c.S4 + 16, c.V0);
                    c.A2 = c.A2 + c.S2;
                    c.V0 = ram.ReadWordLeft(c.V0, c.A2 + 3);
                    c.V0 = ram.ReadWordRight(c.V0, c.A2);
                    ram.WriteWordLeft(c.S4 + 31, c.V0);
                    ram.WriteWordRight(c.S4 + 28, c.V0);
                    c.V1 = c.V1 + c.S2;
                    c.V0 = ram.ReadWordLeft(c.V0, c.V1 + 3);
                    c.V0 = ram.ReadWordRight(c.V0, c.V1);
                    ram.WriteWordLeft(c.S4 + 43, c.V0);
                    ram.WriteWordRight(c.S4 + 40, c.V0);
                    // Only three bytes of each S2 point are averaged, so byte 3 of a non-corner
                    // point was never set. The source's byte at offset 7 is copied back over byte
                    // 7 of the work copy. The other three fields keep whatever the chosen point
                    // held there.
                    c.V0 = ram.ReadU8(c.S5 + 7);
                    ram.WriteU8(c.S4 + 7, (byte)c.V0);
                    c.V0 = 1;
                    // While the level count is above 1, each sub-record is handed on. At exactly
                    // 1, it is written out directly.
                    if (c.T4 != c.V0)
                    {
                        c.S0 = c.S0 + 2;
                        c.A0 = c.S4;
                        c.A1 = c.T4 - 1;
                        c.A2 = c.T3;
                        c.A3 = c.S7;
                        // The level count is kept in the frame because the called routine may
                        // change T4. It is reloaded just after the call.
                        ram.WriteU32(c.SP + 16, c.T4);
                        c.RA = 2149306856;
                        // The call receives the rebuilt sub-record, the level count minus one, the
                        // current output block and the scratch area past this level's grids. Its
                        // V0 becomes the output pointer for the next sub-record.
                        Dispatcher.Call(c, m, 2149305140);
                        c.T3 = c.V0;
                        c.T4 = ram.ReadU32(c.SP + 16);
                        c.S6 = c.S6 + 1;
                    }
                    else
                    {
                        c.S0 = c.S0 + 2;
                        // The output block's first word is read before the 52-byte copy overwrites
                        // it, then written back. This keeps the block's pointer to the next block,
                        // and T3 then follows that pointer.
                        c.T0 = ram.ReadU32(c.T3);
                        c.A3 = c.T3;
                        c.A2 = c.S4;
                        // Same 16-byte copy as the first loop, now from the work copy to the
                        // output block, ending at S4+48 plus one tail word.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = ram.ReadU32(c.A2);
                            c.V1 = ram.ReadU32(c.A2 + 4);
                            c.A0 = ram.ReadU32(c.A2 + 8);
                            c.A1 = ram.ReadU32(c.A2 + 12);
                            ram.WriteU32(c.A3, c.V0);
                            ram.WriteU32(c.A3 + 4, c.V1);
                            ram.WriteU32(c.A3 + 8, c.A0);
                            ram.WriteU32(c.A3 + 12, c.A1);
                            c.A2 = c.A2 + 16;
                            if (c.A2 == c.FP) break;
                            c.A3 = c.A3 + 16;
                        }
                        c.A3 = c.A3 + 16;
                        c.V0 = ram.ReadU32(c.A2);
                        ram.WriteU32(c.A3, c.V0);
                        ram.WriteU32(c.T3, c.T0);
                        c.T3 = c.T0;
                        // A zero next-block word stops the splitting at once, and V0 = 0 tells the
                        // caller that the output chain ran out.
                        if (c.T3 == 0)
                        {
                            c.S6 = c.S6 + 1;
                            c.V0 = 0;
                            break;
                        }
                        c.S6 = c.S6 + 1;
                    }
                    // The count is compared as a signed integer, so at most four sub-records are
                    // built per call. After the fourth, V0 returns the output block still waiting
                    // to be filled.
                    c.V0 = ((int)c.S6 < 4) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.T3;
                        continue;
                    }
                    c.V0 = c.T3;
                    break;
                }
            }
            // Restores every register saved in the prologue and releases the frame, on both the
            // early-zero path and the normal path.
            c.RA = ram.ReadU32(c.SP + 60);
            c.FP = ram.ReadU32(c.SP + 56);
            c.S7 = ram.ReadU32(c.SP + 52);
            c.S6 = ram.ReadU32(c.SP + 48);
            c.S5 = ram.ReadU32(c.SP + 44);
            c.S4 = ram.ReadU32(c.SP + 40);
            c.S3 = ram.ReadU32(c.SP + 36);
            c.S2 = ram.ReadU32(c.SP + 32);
            c.S1 = ram.ReadU32(c.SP + 28);
            c.S0 = ram.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
            return;
        }
    }
}
