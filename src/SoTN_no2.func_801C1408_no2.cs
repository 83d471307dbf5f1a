/*
 * Two routines that build graphics data in emulated memory and pass pointers and counts through
 * CPU-context registers. func_801C1408_no2 fills three 3x3 grids (colors at S2, byte pairs at S1,
 * signed 16-bit coordinate pairs at S3) from the four corners of a 52-byte source record at S5. It
 * then emits four sub-records from those grids, either copying each into a linked output chain or
 * handing it to UnkRecursivePrimFunc2_no2 for further splitting. ClutLerp_no2 blends two 16-color
 * palettes over a number of steps. It uploads each blend with LoadImage and records the id that
 * GetClut returns for it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2
{
    /// <summary>
    /// Continues with S2, S1, S3 and S4 already pointing at grids and a 52-byte scratch record, S5
    /// at the source record, T3 at the current output record, T4 holding the depth and S7 passed on
    /// to the recursive call. It returns in V0 the next output address, or 0 once the chain runs
    /// out, and pops a 64-byte frame whose saved registers sit at SP+24..60.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C1408_no2(CpuContext c, IMemory m)
    {
        // The cast requires m to be a PSMemory; any other IMemory implementation throws
        // InvalidCastException here.
        var rdram = (PSMemory)m;
        // The color grid at S2 has nine 4-byte entries, point i at offset 4*i in row-major order,
        // and only the first three bytes of each are blended. Each new byte is (a+b+1)>>1,
        // rounding halves up: 10 and 13 give 24>>1 = 12. Point 7 (offset 28) takes its third byte
        // from points 6 and 8 (offsets 26 and 34). Its first two bytes use the V1, A0 and V0
        // values held on entry, together with offset 33.
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = rdram.ReadU8(c.S2 + 33);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU8(c.S2 + 28, (byte)c.V1);
        c.V1 = rdram.ReadU8(c.S2 + 26);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.A0 = rdram.ReadU8(c.S2 + 34);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S2 + 29, (byte)c.V0);
        // Point 3 (offset 12) is the midpoint of points 0 and 6, taken byte by byte.
        c.V0 = rdram.ReadU8(c.S2);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = rdram.ReadU8(c.S2 + 24);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU8(c.S2 + 30, (byte)c.V1);
        c.V1 = rdram.ReadU8(c.S2 + 1);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.A0 = rdram.ReadU8(c.S2 + 25);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S2 + 12, (byte)c.V0);
        c.V0 = rdram.ReadU8(c.S2 + 2);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = rdram.ReadU8(c.S2 + 26);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU8(c.S2 + 13, (byte)c.V1);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S2 + 14, (byte)c.V0);
        // Point 5 (offset 20) is the midpoint of points 2 and 8. Points 3 and 5 must be stored
        // before the center, which reads them back from memory.
        c.V0 = rdram.ReadU8(c.S2 + 8);
        c.V1 = rdram.ReadU8(c.S2 + 32);
        c.A0 = rdram.ReadU8(c.S2 + 33);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1U);
        c.V1 = rdram.ReadU8(c.S2 + 9);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S2 + 20, (byte)c.V0);
        c.V0 = rdram.ReadU8(c.S2 + 10);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = rdram.ReadU8(c.S2 + 34);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU8(c.S2 + 21, (byte)c.V1);
        // Center point 4 (offset 16) averages points 3 and 5, so it approximates the mean of the
        // four corners, with each rounding step going upward.
        c.V1 = rdram.ReadU8(c.S2 + 12);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.A0 = rdram.ReadU8(c.S2 + 20);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S2 + 22, (byte)c.V0);
        c.V0 = rdram.ReadU8(c.S2 + 21);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = rdram.ReadU8(c.S2 + 13);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU8(c.S2 + 16, (byte)c.V1);
        c.V1 = rdram.ReadU8(c.S2 + 22);
        c.A0 = (uint)(c.A0 + c.V0);
        c.A0 = (uint)(c.A0 + 1U);
        c.V0 = rdram.ReadU8(c.S2 + 14);
        c.A0 = (uint)((int)c.A0 >> 1);
        rdram.WriteU8(c.S2 + 17, (byte)c.A0);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1U);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S2 + 18, (byte)c.V0);
        // The S1 grid holds nine 2-byte pairs, point i at offset 2*i. Corners 0, 2, 6 and 8 come
        // from the source bytes at 12, 24, 36 and 48, which puts vertex k's pair at 12+12k. The
        // sbyte cast sign-extends into the register, but the byte store truncates it again, so the
        // stored pair is unchanged.
        c.V0 = (uint)(sbyte)rdram.ReadU8(c.S5 + 12);
        c.V1 = (uint)(sbyte)rdram.ReadU8(c.S5 + 13);
        rdram.WriteU8(c.S1, (byte)c.V0);
        rdram.WriteU8(c.S1 + 1, (byte)c.V1);
        c.V0 = (uint)(sbyte)rdram.ReadU8(c.S5 + 24);
        c.V1 = (uint)(sbyte)rdram.ReadU8(c.S5 + 25);
        rdram.WriteU8(c.S1 + 4, (byte)c.V0);
        rdram.WriteU8(c.S1 + 5, (byte)c.V1);
        c.V0 = (uint)(sbyte)rdram.ReadU8(c.S5 + 36);
        c.V1 = (uint)(sbyte)rdram.ReadU8(c.S5 + 37);
        rdram.WriteU8(c.S1 + 12, (byte)c.V0);
        rdram.WriteU8(c.S1 + 13, (byte)c.V1);
        c.V0 = (uint)(sbyte)rdram.ReadU8(c.S5 + 48);
        c.V1 = (uint)(sbyte)rdram.ReadU8(c.S5 + 49);
        rdram.WriteU8(c.S1 + 16, (byte)c.V0);
        rdram.WriteU8(c.S1 + 17, (byte)c.V1);
        // The midpoints here use unsigned byte reads, so 0 and 255 blend to 128 even though they
        // were loaded as signed. The order is point 1 from 0 and 2, point 7 from 6 and 8, point 3
        // from 0 and 6, point 5 from 2 and 8, and the center from 3 and 5.
        c.V0 = rdram.ReadU8(c.S1);
        c.V1 = rdram.ReadU8(c.S1 + 4);
        c.A0 = rdram.ReadU8(c.S1 + 5);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1U);
        c.V1 = rdram.ReadU8(c.S1 + 1);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S1 + 2, (byte)c.V0);
        c.V0 = rdram.ReadU8(c.S1 + 12);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = rdram.ReadU8(c.S1 + 16);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU8(c.S1 + 3, (byte)c.V1);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S1 + 14, (byte)c.V0);
        c.V0 = rdram.ReadU8(c.S1 + 13);
        c.V1 = rdram.ReadU8(c.S1 + 17);
        c.A0 = rdram.ReadU8(c.S1 + 12);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1U);
        c.V1 = rdram.ReadU8(c.S1);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S1 + 15, (byte)c.V0);
        c.V0 = rdram.ReadU8(c.S1 + 1);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = rdram.ReadU8(c.S1 + 13);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU8(c.S1 + 6, (byte)c.V1);
        c.V1 = rdram.ReadU8(c.S1 + 4);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.A0 = rdram.ReadU8(c.S1 + 16);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S1 + 7, (byte)c.V0);
        c.V0 = rdram.ReadU8(c.S1 + 5);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = rdram.ReadU8(c.S1 + 17);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU8(c.S1 + 10, (byte)c.V1);
        c.V1 = rdram.ReadU8(c.S1 + 6);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.A0 = rdram.ReadU8(c.S1 + 10);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S1 + 11, (byte)c.V0);
        c.V0 = rdram.ReadU8(c.S1 + 7);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = rdram.ReadU8(c.S1 + 11);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU8(c.S1 + 8, (byte)c.V1);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU8(c.S1 + 9, (byte)c.V0);
        // Each left/right pair moves four bytes that need not be 4-byte aligned. Source vertex k's
        // word at S5+8+12k goes to S3 corner offsets 0, 8, 24 and 32. Every S3 entry is two signed
        // 16-bit halves at offset 4*i.
        c.V0 = rdram.ReadWordLeft(c.V0, c.S5 + 11);
        c.V0 = rdram.ReadWordRight(c.V0, c.S5 + 8);
        rdram.WriteWordLeft(c.S3 + 3, c.V0);
        rdram.WriteWordRight(c.S3, c.V0);
        c.V0 = rdram.ReadWordLeft(c.V0, c.S5 + 23);
        c.V0 = rdram.ReadWordRight(c.V0, c.S5 + 20);
        rdram.WriteWordLeft(c.S3 + 11, c.V0);
        rdram.WriteWordRight(c.S3 + 8, c.V0);
        c.V0 = rdram.ReadWordLeft(c.V0, c.S5 + 35);
        c.V0 = rdram.ReadWordRight(c.V0, c.S5 + 32);
        rdram.WriteWordLeft(c.S3 + 27, c.V0);
        rdram.WriteWordRight(c.S3 + 24, c.V0);
        c.V0 = rdram.ReadWordLeft(c.V0, c.S5 + 47);
        c.V0 = rdram.ReadWordRight(c.V0, c.S5 + 44);
        rdram.WriteWordLeft(c.S3 + 35, c.V0);
        rdram.WriteWordRight(c.S3 + 32, c.V0);
        // Halves are sign-extended before adding and the shift is arithmetic, so negative sums
        // also round upward: -3 and 0 give (-3+1)>>1 = -1. The midpoint order matches the other
        // grids, with the center last.
        c.V1 = (uint)(short)rdram.ReadU16(c.S3);
        c.V0 = (uint)(short)rdram.ReadU16(c.S3 + 8);
        c.A0 = (uint)(short)rdram.ReadU16(c.S3 + 10);
        c.V1 = (uint)(c.V1 + c.V0);
        c.V1 = (uint)(c.V1 + 1U);
        c.V0 = (uint)(short)rdram.ReadU16(c.S3 + 2);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU16(c.S3 + 4, (ushort)c.V1);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU16(c.S3 + 6, (ushort)c.V0);
        c.V0 = (uint)(short)rdram.ReadU16(c.S3 + 24);
        c.V1 = (uint)(short)rdram.ReadU16(c.S3 + 32);
        c.A0 = (uint)(short)rdram.ReadU16(c.S3 + 34);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1U);
        c.V1 = (uint)(short)rdram.ReadU16(c.S3 + 26);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU16(c.S3 + 28, (ushort)c.V0);
        c.V0 = (uint)(short)rdram.ReadU16(c.S3);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = (uint)(short)rdram.ReadU16(c.S3 + 24);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU16(c.S3 + 30, (ushort)c.V1);
        c.V1 = (uint)(short)rdram.ReadU16(c.S3 + 2);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.A0 = (uint)(short)rdram.ReadU16(c.S3 + 26);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU16(c.S3 + 12, (ushort)c.V0);
        c.V0 = (uint)(short)rdram.ReadU16(c.S3 + 8);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = (uint)(short)rdram.ReadU16(c.S3 + 32);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU16(c.S3 + 14, (ushort)c.V1);
        c.V1 = (uint)(short)rdram.ReadU16(c.S3 + 10);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 + 1U);
        c.A0 = (uint)(short)rdram.ReadU16(c.S3 + 34);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU16(c.S3 + 20, (ushort)c.V0);
        c.V0 = (uint)(short)rdram.ReadU16(c.S3 + 20);
        c.V1 = (uint)(c.V1 + c.A0);
        c.V1 = (uint)(c.V1 + 1U);
        c.A0 = (uint)(short)rdram.ReadU16(c.S3 + 12);
        c.V1 = (uint)((int)c.V1 >> 1);
        rdram.WriteU16(c.S3 + 22, (ushort)c.V1);
        c.V1 = (uint)(short)rdram.ReadU16(c.S3 + 22);
        c.A0 = (uint)(c.A0 + c.V0);
        c.A0 = (uint)(c.A0 + 1U);
        c.V0 = (uint)(short)rdram.ReadU16(c.S3 + 14);
        c.A0 = (uint)((int)c.A0 >> 1);
        rdram.WriteU16(c.S3 + 16, (ushort)c.A0);
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)(c.V0 + 1U);
        c.V0 = (uint)((int)c.V0 >> 1);
        rdram.WriteU16(c.S3 + 18, (ushort)c.V0);
        // Copies 16-byte blocks from A2 to A3 until A2 reaches T0, then one trailing word. The
        // do-while copies at least one block, and it stops only when T0 minus the starting A2 is a
        // positive multiple of 16.
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = rdram.ReadU32(c.A2);
            c.V1 = rdram.ReadU32(c.A2 + 4);
            c.A0 = rdram.ReadU32(c.A2 + 8);
            c.A1 = rdram.ReadU32(c.A2 + 12);
            rdram.WriteU32(c.A3, c.V0);
            rdram.WriteU32(c.A3 + 4, c.V1);
            rdram.WriteU32(c.A3 + 8, c.A0);
            rdram.WriteU32(c.A3 + 12, c.A1);
            c.A2 = (uint)(c.A2 + 16);
            if (c.A2 == c.T0)
            {
                break;
            }
            c.A3 = (uint)(c.A3 + 16);
        } while (true);
        // A3 still points at the last block because the loop breaks before advancing it, so it is
        // stepped here before the trailing word is stored.
        c.A3 = (uint)(c.A3 + 16);
        c.V0 = rdram.ReadU32(c.A2);
        rdram.WriteU32(c.A3, c.V0);
        // S0 walks a table of signed 16-bit grid indices, four per sub-record, with the fourth
        // step made in whichever branch runs. S6 counts finished sub-records. FP marks offset 48
        // of the scratch record, where the 52-byte copy below switches from blocks to a final
        // word.
        c.S0 = (uint)(2149056512U + 6676);
        c.S6 = 0U;
        c.FP = (uint)(c.S4 + 48);
        do
        {
            Interrupts.Poll(c, m);
            // Each index i selects grid point i: its pair at S1+2i, its coordinate word at S3+4i
            // and its color word at S2+4i. These go into scratch vertex 0..3 at the offsets the
            // source record uses: pair at 12+12k, coordinates at 8+12k and color at 4+12k.
            c.A0 = (uint)(short)rdram.ReadU16(c.S0);
            c.S0 = (uint)(c.S0 + 2);
            c.A1 = (uint)(short)rdram.ReadU16(c.S0);
            c.S0 = (uint)(c.S0 + 2);
            c.A2 = (uint)(short)rdram.ReadU16(c.S0);
            c.S0 = (uint)(c.S0 + 2);
            c.V1 = (uint)(short)rdram.ReadU16(c.S0);
            c.V0 = c.A0 << 1;
            c.V0 = (uint)(c.V0 + c.S1);
            c.A3 = (uint)(sbyte)rdram.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)rdram.ReadU8(c.V0 + 1);
            rdram.WriteU8(c.S4 + 12, (byte)c.A3);
            rdram.WriteU8(c.S4 + 13, (byte)c.T0);
            c.V0 = c.A1 << 1;
            c.V0 = (uint)(c.V0 + c.S1);
            c.A3 = (uint)(sbyte)rdram.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)rdram.ReadU8(c.V0 + 1);
            rdram.WriteU8(c.S4 + 24, (byte)c.A3);
            rdram.WriteU8(c.S4 + 25, (byte)c.T0);
            c.V0 = c.A2 << 1;
            c.V0 = (uint)(c.V0 + c.S1);
            c.A3 = (uint)(sbyte)rdram.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)rdram.ReadU8(c.V0 + 1);
            rdram.WriteU8(c.S4 + 36, (byte)c.A3);
            rdram.WriteU8(c.S4 + 37, (byte)c.T0);
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.S1);
            c.A3 = (uint)(sbyte)rdram.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)rdram.ReadU8(c.V0 + 1);
            rdram.WriteU8(c.S4 + 48, (byte)c.A3);
            rdram.WriteU8(c.S4 + 49, (byte)c.T0);
            // Shifting by 2 turns an index into a byte offset. The shifted value is reused below
            // with S2 because the color grid also has 4-byte entries.
            c.A0 = c.A0 << 2;
            c.V0 = (uint)(c.A0 + c.S3);
            c.A3 = rdram.ReadWordLeft(c.A3, c.V0 + 3);
            c.A3 = rdram.ReadWordRight(c.A3, c.V0);
            rdram.WriteWordLeft(c.S4 + 11, c.A3);
            rdram.WriteWordRight(c.S4 + 8, c.A3);
            c.A1 = c.A1 << 2;
            c.V0 = (uint)(c.A1 + c.S3);
            c.A3 = rdram.ReadWordLeft(c.A3, c.V0 + 3);
            c.A3 = rdram.ReadWordRight(c.A3, c.V0);
            rdram.WriteWordLeft(c.S4 + 23, c.A3);
            rdram.WriteWordRight(c.S4 + 20, c.A3);
            c.A2 = c.A2 << 2;
            c.V0 = (uint)(c.A2 + c.S3);
            c.A3 = rdram.ReadWordLeft(c.A3, c.V0 + 3);
            c.A3 = rdram.ReadWordRight(c.A3, c.V0);
            rdram.WriteWordLeft(c.S4 + 35, c.A3);
            rdram.WriteWordRight(c.S4 + 32, c.A3);
            c.V1 = c.V1 << 2;
            c.V0 = (uint)(c.V1 + c.S3);
            c.A3 = rdram.ReadWordLeft(c.A3, c.V0 + 3);
            c.A3 = rdram.ReadWordRight(c.A3, c.V0);
            rdram.WriteWordLeft(c.S4 + 47, c.A3);
            rdram.WriteWordRight(c.S4 + 44, c.A3);
            c.A0 = (uint)(c.A0 + c.S2);
            c.V0 = rdram.ReadWordLeft(c.V0, c.A0 + 3);
            c.V0 = rdram.ReadWordRight(c.V0, c.A0);
            rdram.WriteWordLeft(c.S4 + 7, c.V0);
            rdram.WriteWordRight(c.S4 + 4, c.V0);
            c.A1 = (uint)(c.A1 + c.S2);
            c.V0 = rdram.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = rdram.ReadWordRight(c.V0, c.A1);
            rdram.WriteWordLeft(c.S4 + 19, c.V0);
            rdram.WriteWordRight(c.S4 + 16, c.V0);
            c.A2 = (uint)(c.A2 + c.S2);
            c.V0 = rdram.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = rdram.ReadWordRight(c.V0, c.A2);
            rdram.WriteWordLeft(c.S4 + 31, c.V0);
            rdram.WriteWordRight(c.S4 + 28, c.V0);
            c.V1 = (uint)(c.V1 + c.S2);
            c.V0 = rdram.ReadWordLeft(c.V0, c.V1 + 3);
            c.V0 = rdram.ReadWordRight(c.V0, c.V1);
            rdram.WriteWordLeft(c.S4 + 43, c.V0);
            rdram.WriteWordRight(c.S4 + 40, c.V0);
            // Vertex 0's color word also overwrote byte 7, so that byte is restored from the
            // source record after all the color copies.
            c.V0 = rdram.ReadU8(c.S5 + 7);
            rdram.WriteU8(c.S4 + 7, (byte)c.V0);
            // T4 is the remaining depth. Above 1, the scratch record goes to
            // UnkRecursivePrimFunc2_no2 with depth T4-1, output cursor T3 and S7, and the V0 it
            // returns becomes the new cursor. T4 is parked at SP+16, the fifth-argument slot, and
            // reloaded afterwards because T registers are not preserved across calls.
            c.V0 = 1U;
            if (c.T4 != c.V0)
            {
                c.S0 = (uint)(c.S0 + 2);
                c.A0 = c.S4;
                c.A1 = (uint)(c.T4 - 1);
                c.A2 = (uint)c.T3;
                c.A3 = c.S7;
                rdram.WriteU32(c.SP + 16, c.T4);
                c.RA = 2149325228U;
                UnkRecursivePrimFunc2_no2(c, m);
                c.T3 = (uint)c.V0;
                c.T4 = rdram.ReadU32(c.SP + 16);
                c.S6 = (uint)(c.S6 + 1);
            }
            else
            {
                // At depth 1 the scratch record is copied as one finished 52-byte record to T3:
                // 16-byte blocks up to FP, then a final word. The output record's first word is
                // saved first and written back afterwards because the copy overwrites it. That
                // word is then taken as the address of the next output record.
                c.S0 = (uint)(c.S0 + 2);
                c.T0 = rdram.ReadU32(c.T3);
                c.A3 = (uint)c.T3;
                c.A2 = (uint)c.S4;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = rdram.ReadU32(c.A2);
                    c.V1 = rdram.ReadU32(c.A2 + 4);
                    c.A0 = rdram.ReadU32(c.A2 + 8);
                    c.A1 = rdram.ReadU32(c.A2 + 12);
                    rdram.WriteU32(c.A3, c.V0);
                    rdram.WriteU32(c.A3 + 4, c.V1);
                    rdram.WriteU32(c.A3 + 8, c.A0);
                    rdram.WriteU32(c.A3 + 12, c.A1);
                    c.A2 = (uint)(c.A2 + 16);
                    if (c.A2 == c.FP)
                    {
                        break;
                    }
                    c.A3 = (uint)(c.A3 + 16);
                } while (true);
                c.A3 = (uint)(c.A3 + 16);
                c.V0 = rdram.ReadU32(c.A2);
                rdram.WriteU32(c.A3, c.V0);
                rdram.WriteU32(c.T3, c.T0);
                c.T3 = (uint)c.T0;
                c.S6 = (uint)(c.S6 + 1);
                // A zero next-address means the output chain is exhausted. The method returns 0 at
                // once, even if fewer than four sub-records were emitted.
                if (c.T3 == 0U)
                {
                    c.V0 = 0U;
                    break;
                }
            }
            // One pass per sub-record; after four passes the current cursor is returned.
            c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = (uint)c.T3;
        } while (true);
        // Returns the cursor in V0, reloads the callee-saved registers and RA, and pops the
        // 64-byte frame.
        c.V0 = (uint)c.T3;
        c.RA = rdram.ReadU32(c.SP + 60);
        c.FP = rdram.ReadU32(c.SP + 56);
        c.S7 = rdram.ReadU32(c.SP + 52);
        c.S6 = rdram.ReadU32(c.SP + 48);
        c.S5 = rdram.ReadU32(c.SP + 44);
        c.S4 = rdram.ReadU32(c.SP + 40);
        c.S3 = rdram.ReadU32(c.SP + 36);
        c.S2 = rdram.ReadU32(c.SP + 32);
        c.S1 = rdram.ReadU32(c.SP + 28);
        c.S0 = rdram.ReadU32(c.SP + 24);
        c.SP = (uint)(c.SP + 64);
    }

    /// <summary>
    /// Builds A3 palettes of 16 colors that blend from palette number A1 toward palette number A2.
    /// Each one is uploaded as a 16x1 image with LoadImage, and its GetClut id is stored in a
    /// halfword table starting at index S5, taken from the fifth argument. A0 points at an x,y
    /// halfword pair giving the upload position, and each step goes one row lower.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClutLerp_no2(CpuContext c, IMemory m)
    {
        var rdram = (PSMemory)m;
        // Sets up a 96-byte frame. The fifth argument sits at SP+112, which is the caller's SP+16
        // before the frame was pushed.
        c.SP = (uint)(c.SP - 96);
        rdram.WriteU32(c.SP + 84, c.S5);
        c.S5 = rdram.ReadU16(c.SP + 112);
        rdram.WriteU32(c.SP + 72, c.S2);
        c.S2 = (uint)c.A0;
        rdram.WriteU32(c.SP + 64, c.S0);
        c.S0 = 0U;
        rdram.WriteU32(c.SP + 92, c.RA);
        rdram.WriteU32(c.SP + 88, c.S6);
        rdram.WriteU32(c.SP + 80, c.S4);
        rdram.WriteU32(c.SP + 76, c.S3);
        rdram.WriteU32(c.SP + 68, c.S1);
        // SP+48..55 is the upload rectangle: x from the first halfword at A0, y filled in per
        // step, width 16 and height 1. These match the 16 colors in the buffer at SP+16..47.
        c.V1 = rdram.ReadU16(c.S2);
        c.V0 = 16U;
        rdram.WriteU16(c.SP + 52, (ushort)c.V0);
        c.V0 = 1U;
        c.S1 = (uint)c.A3;
        // Palette numbers are masked to 16 bits and scaled by 32 bytes (16 colors of 2 bytes) into
        // one palette table. S4 is the start palette and S3 the end palette.
        c.A1 = c.A1 & (uint)0xFFFF;
        c.A1 = c.A1 << 5;
        rdram.WriteU16(c.SP + 54, (ushort)c.V0);
        c.V0 = 2147942400U;
        c.V0 = (uint)(c.V0 - 13364);
        c.S4 = (uint)(c.A1 + c.V0);
        c.A2 = c.A2 & (uint)0xFFFF;
        c.A2 = c.A2 << 5;
        c.S3 = (uint)(c.A2 + c.V0);
        // With a count of zero or less, only the rectangle's x is stored and nothing is uploaded.
        if ((int)c.S1 <= 0)
        {
            rdram.WriteU16(c.SP + 48, (ushort)c.V1);
        }
        else
        {
            rdram.WriteU16(c.SP + 48, (ushort)c.V1);
            // Weights are 12-bit fixed point, with 4096 meaning 1.0. Step s uses t =
            // (s<<12)/count, so a count of 4 gives t = 0, 1024, 2048 and 3072. Step 0 reproduces
            // the start palette, and the end palette itself is never reached.
            c.S6 = 4096U;
            c.V0 = c.S0 << 12;
            do
            {
                Interrupts.Poll(c, m);
                // Emulates the CPU's signed divide: LO gets the quotient and HI the remainder. A
                // zero divisor calls Bios.Break. The most negative value divided by -1 yields
                // itself with remainder 0 instead of overflowing.
                if (c.S1 != 0)
                {
                    if (c.V0 == 2147483648U && c.S1 == 4294967295U)
                    {
                        c.LO = 2147483648U;
                        c.HI = 0U;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.S1);
                        c.HI = (uint)((int)c.V0 % (int)c.S1);
                    }
                }
                if (c.S1 == 0) { Bios.Break(c, m); }
                c.At = 4294967295U;
                if (c.S1 != c.At)
                {
                    c.At = 2147483648U;
                }
                else
                {
                    c.At = 2147483648U;
                    if (c.V0 == c.At)
                    {
                        Bios.Break(c, m);
                    }
                }
                // T5 weights the end color and T6 = 4096 - t weights the start color. T2 and T3
                // walk the two palettes and T4 counts the 16 entries.
                c.T5 = (uint)c.LO;
                c.T4 = 0U;
                c.T3 = (uint)c.S3;
                c.T2 = (uint)c.S4;
                c.T6 = (uint)(c.S6 - c.T5);
                do
                {
                    Interrupts.Poll(c, m);
                    // Each 16-bit color packs red in bits 0-4, green in 5-9, blue in 10-14 and a
                    // flag in bit 15. Each channel becomes (start*T6 + end*T5) >> 12. Because T5 +
                    // T6 = 4096, the result stays in 0..31 and never spills into the next field.
                    // With t = 1024, start red 31 and end red 0 give 31*3072 = 95232, and 95232 >>
                    // 12 = 23.
                    c.A1 = rdram.ReadU16(c.T2);
                    c.V0 = c.A1 & 31U;
                    long redFrom = (long)(int)c.V0 * (long)(int)c.T6;
                    c.LO = (uint)redFrom;
                    c.HI = (uint)(redFrom >> 32);
                    c.T0 = rdram.ReadU16(c.T3);
                    c.A3 = (uint)c.LO;
                    c.V0 = c.T0 & 31U;
                    long redTo = (long)(int)c.V0 * (long)(int)c.T5;
                    c.LO = (uint)redTo;
                    c.HI = (uint)(redTo >> 32);
                    c.A0 = rdram.ReadU16(c.T2);
                    c.T1 = (uint)c.LO;
                    c.V0 = c.A0 >> 5;
                    c.V0 = c.V0 & 31U;
                    long greenFrom = (long)(int)c.V0 * (long)(int)c.T6;
                    c.LO = (uint)greenFrom;
                    c.HI = (uint)(greenFrom >> 32);
                    c.V1 = rdram.ReadU16(c.T3);
                    c.A2 = (uint)c.LO;
                    c.V0 = c.V1 >> 5;
                    c.V0 = c.V0 & 31U;
                    long greenTo = (long)(int)c.V0 * (long)(int)c.T5;
                    c.LO = (uint)greenTo;
                    c.HI = (uint)(greenTo >> 32);
                    c.V0 = (uint)c.LO;
                    c.A0 = c.A0 >> 10;
                    c.A0 = c.A0 & 31U;
                    long blueFrom = (long)(int)c.A0 * (long)(int)c.T6;
                    c.LO = (uint)blueFrom;
                    c.HI = (uint)(blueFrom >> 32);
                    c.T3 = (uint)(c.T3 + 2);
                    c.T2 = (uint)(c.T2 + 2);
                    // Bit 15 of the blended color is set if either source color has it set.
                    c.A1 = c.A1 & 32768U;
                    c.T0 = c.T0 & 32768U;
                    c.A1 = c.A1 | c.T0;
                    c.A0 = (uint)c.LO;
                    c.V1 = c.V1 >> 10;
                    c.V1 = c.V1 & 31U;
                    long blueTo = (long)(int)c.V1 * (long)(int)c.T5;
                    c.LO = (uint)blueTo;
                    c.HI = (uint)(blueTo >> 32);
                    c.T0 = (uint)(c.SP + 16);
                    c.A3 = (uint)(c.A3 + c.T1);
                    c.A3 = c.A3 >> 12;
                    c.A1 = c.A1 | c.A3;
                    c.A2 = (uint)(c.A2 + c.V0);
                    c.A2 = c.A2 >> 12;
                    c.A2 = c.A2 << 5;
                    c.A1 = c.A1 | c.A2;
                    // V1 is the buffer slot SP+16+2*index, computed from the index before it is
                    // incremented.
                    c.V1 = c.T4 << 1;
                    c.T4 = (uint)(c.T4 + 1);
                    c.V1 = (uint)(c.V1 + c.T0);
                    c.V0 = (uint)c.LO;
                    c.A0 = (uint)(c.A0 + c.V0);
                    c.A0 = c.A0 >> 12;
                    c.A0 = c.A0 << 10;
                    c.A1 = c.A1 | c.A0;
                    // The loop leaves right after computing the 16th color and before storing it,
                    // so the store after the loop writes that last one. Each of the 16 slots is
                    // written exactly once.
                    c.V0 = (uint)((int)c.T4 < 16 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    rdram.WriteU16(c.V1, (ushort)c.A1);
                } while (true);
                rdram.WriteU16(c.V1, (ushort)c.A1);
                // Uploads the blended colors to row y = second halfword at A0 + step. GetClut then
                // turns that x,y into an id, which it returns in V0.
                c.A0 = (uint)(c.SP + 48);
                c.V0 = rdram.ReadU16(c.S2 + 2);
                c.A1 = (uint)c.T0;
                c.V0 = (uint)(c.V0 + c.S0);
                rdram.WriteU16(c.SP + 50, (ushort)c.V0);
                c.RA = 2149325712U;
                SoTN_main.LoadImage(c, m);
                c.A0 = (uint)(short)rdram.ReadU16(c.SP + 48);
                c.A1 = (uint)(short)rdram.ReadU16(c.SP + 50);
                c.RA = 2149325728U;
                SoTN_main.GetClut(c, m);
                // The id is stored as halfword number S5 + step of the id table. The step then
                // advances, and the loop repeats while it is below the count.
                c.V1 = (uint)(c.S5 + c.S0);
                c.S0 = (uint)(c.S0 + 1);
                c.V1 = c.V1 << 1;
                c.At = 2147745792U;
                c.At = (uint)(c.At + c.V1);
                rdram.WriteU16(c.At - 16124, (ushort)c.V0);
                c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S0 << 12;
            } while (true);
            c.V0 = c.S0 << 12;
        }
        // Reloads RA and S0-S6 from the frame and pops its 96 bytes.
        c.RA = rdram.ReadU32(c.SP + 92);
        c.S6 = rdram.ReadU32(c.SP + 88);
        c.S5 = rdram.ReadU32(c.SP + 84);
        c.S4 = rdram.ReadU32(c.SP + 80);
        c.S3 = rdram.ReadU32(c.SP + 76);
        c.S2 = rdram.ReadU32(c.SP + 72);
        c.S1 = rdram.ReadU32(c.SP + 68);
        c.S0 = rdram.ReadU32(c.SP + 64);
        c.SP = (uint)(c.SP + 96);
    }

}
