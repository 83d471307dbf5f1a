/*
 * Splits a four-vertex record into four smaller records and writes them into a chain of output
 * slots. Deeper levels go through a nested call. The source's per-vertex colors, signed 16-bit
 * positions and byte texture pairs go into three 3×3 grids in the caller's scratch area. Edge
 * midpoints and the center are then filled by rounded averaging. For each of four index quadruples
 * read from a fixed table, a sub-record is built in scratch. At depth 1 that sub-record is copied
 * straight into the current slot; at greater depths it is passed to the routine at 0x801AB0D8 with
 * the depth minus one and the scratch beyond this level. The return value is the next slot, or 0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rtop
    {
        /// <summary>
        /// Takes A0 as the source record, A1 as the depth, A2 as the first output slot and A3 as a
        /// scratch area. This level uses the first 144 bytes of the scratch area and hands the rest
        /// to the nested call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc2_rtop(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 64-byte frame holds the callee-saved registers at offsets 24 to 60. SP+16 keeps
            // the depth across the nested call.
            c.SP = c.SP - 64;
        
            a.WriteU32(c.SP + 44, c.S5);
            // From here on S5 is the source record, T4 the depth, T3 the current output slot and
            // S7 a cursor into scratch.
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
            // Branch likely
            if (c.T3 == 0)
            {
                // The S0 save runs whichever way the branch goes, so it appears in both arms. With
                // no output slot the function returns 0 without touching scratch.
                a.WriteU32(c.SP + 24, c.S0);
                goto L_a8003470;
            }
            a.WriteU32(c.SP + 24, c.S0);
            // S4 (scratch+0) receives each 52-byte sub-record. S2 (scratch+52) is the color grid:
            // nine entries of 4 bytes, with entry i at S2+4i.
            c.S4 = c.S7;
            c.S7 = c.S7 + 52;
            c.S2 = c.S7;
            // Each left/right pair moves one 32-bit word with no alignment requirement. The colors
            // at source offsets 4, 16, 28 and 40 become grid entries 0, 2, 6 and 8.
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
            // S3 (scratch+88) is the position grid, nine entries of two 16-bit values. S1
            // (scratch+124) is the texture grid, nine entries of two bytes. S7 ends at
            // scratch+144, where the deeper level's scratch begins.
            c.S7 = c.S7 + 36;
            c.S3 = c.S7;
            c.S7 = c.S7 + 36;
            c.S1 = c.S7;
            c.S7 = c.S7 + 20;
            // These set up the record copy further down: it reads from the source, writes to S4,
            // and its 16-byte passes end at source+48.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 48;
            // Each of the three color bytes of a midpoint is (a+b+1)>>1, so halves round up; for
            // example 10 and 21 give (10+21+1)>>1 = 16. Entry 1 (offset 4) comes from entries 0
            // and 2, entry 7 (offset 28) from 6 and 8, and entry 3 (offset 12) from 0 and 6.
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
            // Entry 5 (offset 20) comes from entries 2 and 8. The center, entry 4 (offset 16), is
            // then averaged from entries 3 and 5, so it has to follow both. Byte 3 of a grid entry
            // is set only for the four corners.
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
            // The texture bytes at source offsets 12, 24, 36 and 48, plus the byte after each,
            // become texture-grid entries 0, 2, 6 and 8 (offsets 0, 4, 12 and 16).
            c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 12);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 13);
            a.WriteU8(c.S1, (byte)c.V0);
            a.WriteU8(c.S1 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 24);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 25);
            a.WriteU8(c.S1 + 4, (byte)c.V0);
            a.WriteU8(c.S1 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 36);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 37);
            a.WriteU8(c.S1 + 12, (byte)c.V0);
            a.WriteU8(c.S1 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)a.ReadU8(c.S5 + 48);
            c.V1 = (uint)(sbyte)a.ReadU8(c.S5 + 49);
            a.WriteU8(c.S1 + 16, (byte)c.V0);
            a.WriteU8(c.S1 + 17, (byte)c.V1);
            // The same rounded averaging runs with a 2-byte stride. It fills entries 1 (+2), 7
            // (+14), 3 (+6) and 5 (+10), and then the center, entry 4 (+8), from entries 3 and 5.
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
            // The position words at source offsets 8, 20, 32 and 44 become position-grid entries
            // 0, 2, 6 and 8.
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
            // Positions are averaged as signed halfwords, and the arithmetic shift floors the
            // result, so exact halves round upward. For example, -5 and 2 give (-5+2+1)>>1 = -1.
            c.V1 = (uint)(short)a.ReadU16(c.S3);
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 8);
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 10);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 2);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S3 + 4, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 24);
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 32);
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 34);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S3 + 28, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S3);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S3 + 30, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S3 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 8);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 32);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S3 + 14, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 10);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S3 + 20, (ushort)c.V0);
            // The center x and y are read back from the stored halfwords of entries 3 and 5. They
            // therefore use the truncated 16-bit values and not the wider sums.
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 20);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)a.ReadU16(c.S3 + 12);
            c.V1 = (uint)((int)c.V1 >> 1);
            a.WriteU16(c.S3 + 22, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)a.ReadU16(c.S3 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            a.WriteU16(c.S3 + 16, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            a.WriteU16(c.S3 + 18, (ushort)c.V0);
            // Copies the whole 52-byte source into S4. Three 16-byte passes run until A2 reaches
            // source+48, then one tail word covers offset 48. Fields that are not rewritten per
            // vertex below keep the source's bytes.
            L_a8003128:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4);
            c.A0 = a.ReadU32(c.A2 + 8);
            c.A1 = a.ReadU32(c.A2 + 12);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4, c.V1);
            a.WriteU32(c.A3 + 8, c.A0);
            a.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            // Branch likely
            if (c.A2 == c.T0)
            {
                goto L_a80031B0;
            }
            c.A3 = c.A3 + 16;
            goto L_a8003128;
            L_a80031B0:
            c.A3 = c.A3 + 16;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            // S0 walks a fixed table of signed 16-bit grid indices, using eight bytes per
            // sub-record. S6 counts sub-records up to four. FP marks S4+48 as the end of the
            // 16-byte passes when copying out.
            c.S0 = 0x80180000;
            c.S0 = c.S0 + 0x131C;
            c.S6 = 0;
            c.FP = c.S4 + 48;
            L_a8003210:
            Interrupts.Poll(c, m);
            // Each index i picks grid entry i for one vertex of the sub-record. The vertex slots
            // have a 12-byte stride: color at +4, position at +8 and texture at +12.
            c.A0 = (uint)(short)a.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.A1 = (uint)(short)a.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.A2 = (uint)(short)a.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.V1 = (uint)(short)a.ReadU16(c.S0);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)a.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1);
            a.WriteU8(c.S4 + 12, (byte)c.A3);
            a.WriteU8(c.S4 + 13, (byte)c.T0);
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)a.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1);
            a.WriteU8(c.S4 + 24, (byte)c.A3);
            a.WriteU8(c.S4 + 25, (byte)c.T0);
            c.V0 = c.A2 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)a.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1);
            a.WriteU8(c.S4 + 36, (byte)c.A3);
            a.WriteU8(c.S4 + 37, (byte)c.T0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)a.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)a.ReadU8(c.V0 + 1);
            a.WriteU8(c.S4 + 48, (byte)c.A3);
            a.WriteU8(c.S4 + 49, (byte)c.T0);
            // Each index is shifted left by two only once. The same byte offset then serves the
            // position grid here and the color grid below.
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
            // Only byte 7, the last byte of the first vertex's color word, is taken back from the
            // source. The other color words keep whatever byte 3 their grid entry holds.
            c.V0 = a.ReadU8(c.S5 + 7);
            a.WriteU8(c.S4 + 7, (byte)c.V0);
            // At depth 1 the sub-record is written out directly; any other depth goes through the
            // nested call. Both arms step S0 past the fourth index.
            c.V0 = 1;
            // Branch likely
            if (c.T4 != c.V0)
            {
                c.S0 = c.S0 + 2;
                goto L_a800341C;
            }
            c.S0 = c.S0 + 2;
            // The slot's first word is saved before the copy overwrites it. Afterwards it is
            // written back and becomes the next slot, so the slots form a chain through their
            // first words.
            c.T0 = a.ReadU32(c.T3);
            c.A3 = c.T3;
            c.A2 = c.S4;
            L_a80033130:
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4);
            c.A0 = a.ReadU32(c.A2 + 8);
            c.A1 = a.ReadU32(c.A2 + 12);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4, c.V1);
            a.WriteU32(c.A3 + 8, c.A0);
            a.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            // Branch likely
            if (c.A2 == c.FP)
            {
                goto L_a80033200;
            }
            c.A3 = c.A3 + 16;
            goto L_a80033130;
            // The tail word completes the 52 bytes. The restore that follows keeps the chain link
            // intact in the slot just filled.
            L_a80033200:
            c.A3 = c.A3 + 16;
            c.V0 = a.ReadU32(c.A2);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.T3, c.T0);
            // When the link is 0, the function returns 0 at once, even if fewer than four
            // sub-records were written.
            c.T3 = c.T0;
            // Branch likely
            if (c.T3 != 0)
            {
                c.S6 = c.S6 + 1;
                goto L_a80034A8;
            }
            c.S6 = c.S6 + 1;
            L_a8003470:
            c.V0 = 0;
            goto L_a80034C8;
            L_a800341C:
            c.A0 = c.S4;
            c.A1 = c.T4 - 1;
            c.A2 = c.T3;
            c.A3 = c.S7;
            a.WriteU32(c.SP + 16, c.T4);
            c.RA = 0x801AB78C;
            Dispatcher.Call(c, m, 0x801AB0D8);
            c.T3 = c.V0;
            // The depth is reloaded so the remaining sub-records recurse with the same depth.
            c.T4 = a.ReadU32(c.SP + 16);
            c.S6 = c.S6 + 1;
            L_a80034A8:
            c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
            // Branch likely
            if (c.V0 != 0)
            {
                c.V0 = c.T3;
                goto L_a8003210;
            }
            c.V0 = c.T3;
            L_a80034C8:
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
