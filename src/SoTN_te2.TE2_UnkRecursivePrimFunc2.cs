/*
 * Splits one four-corner record, read at A0, into four smaller records by midpoint subdivision. It
 * recurses A1 levels deep and writes the resulting 4^depth records into a linked chain of output
 * buffers starting at A2. At each level it builds three 3x3 grids in the scratch area at A3
 * (colors, 16-bit pairs and byte pairs) from the record's four corners. It then uses a table of
 * grid indices in memory to assemble each sub-record from grid points. At depth 1 each sub-record
 * is copied into the current buffer and the chain advances through that buffer's first word;
 * otherwise the sub-record goes to a recursive call, which returns where the chain stopped. V0
 * ends as the next unused buffer, or 0 if A2 was 0 or the chain ran out.
 */
namespace Recompiled;

using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_te2
{
    /// <summary>
    /// After entry, S5 holds the source record, T4 the remaining depth, T3 the current output
    /// buffer and S7 the scratch pointer. The 64-byte frame saves S0–S7, FP and RA at offsets
    /// 24–60. Offset 16 keeps T4 across the recursive call, because the callee sets T4 from its own
    /// A1 and does not restore it. Each nesting level takes 64 bytes of stack and 144 bytes of
    /// scratch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE2_UnkRecursivePrimFunc2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var pm = (PSMemory)m;
        c.SP -= 64;
        pm.WriteU32(c.SP + 44u, c.S5);
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        pm.WriteU32(c.SP + 52u, c.S7);
        c.S7 = c.A3;
        pm.WriteU32(c.SP + 60u, c.RA);
        pm.WriteU32(c.SP + 56u, c.FP);
        pm.WriteU32(c.SP + 48u, c.S6);
        pm.WriteU32(c.SP + 40u, c.S4);
        pm.WriteU32(c.SP + 36u, c.S3);
        pm.WriteU32(c.SP + 32u, c.S2);
        pm.WriteU32(c.SP + 28u, c.S1);
        pm.WriteU32(c.SP + 24u, c.S0);
        // A zero output buffer ends the work at once and returns 0. Deeper calls also stop this
        // way after the chain has run out, since the caller passes on the 0 it got back.
        if (c.T3 == 0)
        {
            c.V0 = 0;
        }
        else
        {
            // Scratch layout from the incoming A3: +0 (S4) is the 52-byte sub-record being built,
            // +52 (S2) the color grid with 4 bytes per point and rows 12 apart, +88 (S3) the
            // 16-bit pair grid with the same stride, +124 (S1) the byte-pair grid with 2 bytes per
            // point and rows 6 apart, and +144 the scratch handed to the recursive call.
            c.S4 = c.S7;
            c.S7 = c.S7 + 52;
            c.S2 = c.S7;
            // Each ReadWordLeft/ReadWordRight pair followed by WriteWordLeft/WriteWordRight moves
            // one 32-bit word without needing word alignment. The corner color words sit 12 bytes
            // apart in the source, at +4, +16, +28 and +40, and land on grid points 0, 2, 6 and 8
            // (offsets 0, 8, 24, 32).
            c.V0 = pm.ReadWordLeft(c.V0, c.S5 + 7);
            c.V0 = pm.ReadWordRight(c.V0, c.S5 + 4);
            pm.WriteWordLeft(c.S2 + 3, c.V0);
            pm.WriteWordRight(c.S2 + 0, c.V0);
            c.V0 = pm.ReadWordLeft(c.V0, c.S5 + 19);
            c.V0 = pm.ReadWordRight(c.V0, c.S5 + 16);
            pm.WriteWordLeft(c.S2 + 11, c.V0);
            pm.WriteWordRight(c.S2 + 8, c.V0);
            c.V0 = pm.ReadWordLeft(c.V0, c.S5 + 31);
            c.V0 = pm.ReadWordRight(c.V0, c.S5 + 28);
            pm.WriteWordLeft(c.S2 + 27, c.V0);
            pm.WriteWordRight(c.S2 + 24, c.V0);
            c.V0 = pm.ReadWordLeft(c.V0, c.S5 + 43);
            c.V0 = pm.ReadWordRight(c.V0, c.S5 + 40);
            pm.WriteWordLeft(c.S2 + 35, c.V0);
            pm.WriteWordRight(c.S2 + 32, c.V0);
            c.S7 = c.S7 + 36;
            c.S3 = c.S7;
            c.S7 = c.S7 + 36;
            c.S1 = c.S7;
            c.S7 = c.S7 + 20;
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 48;
            // Midpoints are filled per channel as (a + b + 1) >> 1, which rounds halves up: bytes
            // 200 and 101 give 151. Only the first three bytes of each point are averaged, so the
            // fourth byte is set only at the corners. The top (4), bottom (28), left (12) and
            // right (20) edge points come from corners.
            c.V0 = pm.ReadU8(c.S2 + 0);
            c.V1 = pm.ReadU8(c.S2 + 8);
            c.A0 = pm.ReadU8(c.S2 + 9);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = pm.ReadU8(c.S2 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S2 + 4, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S2 + 10);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S2 + 5, (byte)c.V1);
            c.V1 = pm.ReadU8(c.S2 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = pm.ReadU8(c.S2 + 32);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S2 + 6, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S2 + 25);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S2 + 33);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S2 + 28, (byte)c.V1);
            c.V1 = pm.ReadU8(c.S2 + 26);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = pm.ReadU8(c.S2 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S2 + 29, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S2 + 0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S2 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S2 + 30, (byte)c.V1);
            c.V1 = pm.ReadU8(c.S2 + 1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = pm.ReadU8(c.S2 + 25);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S2 + 12, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S2 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S2 + 13, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S2 + 14, (byte)c.V0);
            // The right edge point (20) must be complete before the center (16) is averaged from
            // the left and right edge points, which happens last.
            c.V0 = pm.ReadU8(c.S2 + 8);
            c.V1 = pm.ReadU8(c.S2 + 32);
            c.A0 = pm.ReadU8(c.S2 + 33);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = pm.ReadU8(c.S2 + 9);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S2 + 20, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S2 + 10);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S2 + 34);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S2 + 21, (byte)c.V1);
            c.V1 = pm.ReadU8(c.S2 + 12);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = pm.ReadU8(c.S2 + 20);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S2 + 22, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S2 + 21);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S2 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S2 + 16, (byte)c.V1);
            c.V1 = pm.ReadU8(c.S2 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = pm.ReadU8(c.S2 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            pm.WriteU8(c.S2 + 17, (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S2 + 18, (byte)c.V0);
            // The corner byte pairs at source +12/+13, +24/+25, +36/+37 and +48/+49 go to grid
            // points 0, 2, 6 and 8 (offsets 0, 4, 12, 16). They are read sign-extended but stored
            // back as bytes, so the bits are unchanged. The averaging below reads them unsigned,
            // so 250 and 10 give 130.
            c.V0 = (uint)(sbyte)pm.ReadU8(c.S5 + 12);
            c.V1 = (uint)(sbyte)pm.ReadU8(c.S5 + 13);
            pm.WriteU8(c.S1 + 0, (byte)c.V0);
            pm.WriteU8(c.S1 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)pm.ReadU8(c.S5 + 24);
            c.V1 = (uint)(sbyte)pm.ReadU8(c.S5 + 25);
            pm.WriteU8(c.S1 + 4, (byte)c.V0);
            pm.WriteU8(c.S1 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)pm.ReadU8(c.S5 + 36);
            c.V1 = (uint)(sbyte)pm.ReadU8(c.S5 + 37);
            pm.WriteU8(c.S1 + 12, (byte)c.V0);
            pm.WriteU8(c.S1 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)pm.ReadU8(c.S5 + 48);
            c.V1 = (uint)(sbyte)pm.ReadU8(c.S5 + 49);
            pm.WriteU8(c.S1 + 16, (byte)c.V0);
            pm.WriteU8(c.S1 + 17, (byte)c.V1);
            // The same midpoint rule is applied to the byte pairs: top edge 2/3, bottom 14/15,
            // left 6/7 and right 10/11. The center 8/9 is computed last, from the left and right
            // edge points.
            c.V0 = pm.ReadU8(c.S1 + 0);
            c.V1 = pm.ReadU8(c.S1 + 4);
            c.A0 = pm.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = pm.ReadU8(c.S1 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S1 + 2, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S1 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S1 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S1 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S1 + 14, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S1 + 13);
            c.V1 = pm.ReadU8(c.S1 + 17);
            c.A0 = pm.ReadU8(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = pm.ReadU8(c.S1 + 0);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S1 + 15, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S1 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S1 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S1 + 6, (byte)c.V1);
            c.V1 = pm.ReadU8(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = pm.ReadU8(c.S1 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S1 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S1 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S1 + 10, (byte)c.V1);
            c.V1 = pm.ReadU8(c.S1 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = pm.ReadU8(c.S1 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S1 + 11, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S1 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S1 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S1 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S1 + 9, (byte)c.V0);
            // The corner words at source +8, +20, +32 and +44 fill the corners of the S3 grid,
            // each holding two 16-bit halves.
            c.V0 = pm.ReadWordLeft(c.V0, c.S5 + 11);
            c.V0 = pm.ReadWordRight(c.V0, c.S5 + 8);
            pm.WriteWordLeft(c.S3 + 3, c.V0);
            pm.WriteWordRight(c.S3 + 0, c.V0);
            c.V0 = pm.ReadWordLeft(c.V0, c.S5 + 23);
            c.V0 = pm.ReadWordRight(c.V0, c.S5 + 20);
            pm.WriteWordLeft(c.S3 + 11, c.V0);
            pm.WriteWordRight(c.S3 + 8, c.V0);
            c.V0 = pm.ReadWordLeft(c.V0, c.S5 + 35);
            c.V0 = pm.ReadWordRight(c.V0, c.S5 + 32);
            pm.WriteWordLeft(c.S3 + 27, c.V0);
            pm.WriteWordRight(c.S3 + 24, c.V0);
            c.V0 = pm.ReadWordLeft(c.V0, c.S5 + 47);
            c.V0 = pm.ReadWordRight(c.V0, c.S5 + 44);
            pm.WriteWordLeft(c.S3 + 35, c.V0);
            pm.WriteWordRight(c.S3 + 32, c.V0);
            // The halves are read as signed shorts, so averages work on negative values, and the
            // arithmetic shift rounds halves toward positive infinity. For example, -5 and 2 give
            // (-5 + 2 + 1) >> 1 = -1, and 10 and 15 give 13. Results are truncated back to 16
            // bits. The center (16/18) is taken from the left (12/14) and right (20/22) edge
            // points after those are written.
            c.V1 = (uint)(short)pm.ReadU16(c.S3 + 0);
            c.V0 = (uint)(short)pm.ReadU16(c.S3 + 8);
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 10);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(short)pm.ReadU16(c.S3 + 2);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU16(c.S3 + 4, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.V0 = (uint)(short)pm.ReadU16(c.S3 + 24);
            c.V1 = (uint)(short)pm.ReadU16(c.S3 + 32);
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 34);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)pm.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S3 + 28, (ushort)c.V0);
            c.V0 = (uint)(short)pm.ReadU16(c.S3 + 0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU16(c.S3 + 30, (ushort)c.V1);
            c.V1 = (uint)(short)pm.ReadU16(c.S3 + 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S3 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)pm.ReadU16(c.S3 + 8);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 32);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU16(c.S3 + 14, (ushort)c.V1);
            c.V1 = (uint)(short)pm.ReadU16(c.S3 + 10);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S3 + 20, (ushort)c.V0);
            c.V0 = (uint)(short)pm.ReadU16(c.S3 + 20);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)pm.ReadU16(c.S3 + 12);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU16(c.S3 + 22, (ushort)c.V1);
            c.V1 = (uint)(short)pm.ReadU16(c.S3 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)pm.ReadU16(c.S3 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            pm.WriteU16(c.S3 + 16, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S3 + 18, (ushort)c.V0);
            // Copies the whole 52-byte source record into the sub-record buffer at S4, so fields
            // not replaced per sub-record keep the source's values. Three 16-byte passes stop when
            // A2 reaches source +48, and the word at +48 is copied after the loop. Every loop pass
            // in this method first calls Interrupts.Poll with the context and memory.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = pm.ReadU32(c.A2 + 0);
                c.V1 = pm.ReadU32(c.A2 + 4);
                c.A0 = pm.ReadU32(c.A2 + 8);
                c.A1 = pm.ReadU32(c.A2 + 12);
                pm.WriteU32(c.A3 + 0, c.V0);
                pm.WriteU32(c.A3 + 4, c.V1);
                pm.WriteU32(c.A3 + 8, c.A0);
                pm.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = pm.ReadU32(c.A2 + 0);
            pm.WriteU32(c.A3 + 0, c.V0);
            // S0 walks a table of 16-bit grid indices, four per sub-record and 8 bytes per entry;
            // the last 2-byte step comes at the end of the pass. S6 counts finished sub-records up
            // to 4. The prologue saves S0 and S6 and the epilogue restores them, so recursive
            // calls do not disturb the walk. FP marks S4 + 48, where the leaf branch's 16-byte
            // copy loop stops.
            c.S0 = 0x80180000 + 0x17C4;
            c.S6 = 0;
            c.FP = c.S4 + 48;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = (uint)(short)pm.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 2;
                c.A1 = (uint)(short)pm.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 2;
                c.A2 = (uint)(short)pm.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 2;
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 0);
                // Each index picks a grid point, scaled by 2 for the byte-pair grid and by 4 for
                // the other two grids. Index 4, for example, selects the centers S1 + 8 and S3 +
                // 16. The four points fill the sub-record's corners at the offsets the source
                // used: byte pairs at +12, +24, +36 and +48, and 16-bit pairs at +8, +20, +32 and
                // +44.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)pm.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)pm.ReadU8(c.V0 + 1);
                pm.WriteU8(c.S4 + 12, (byte)c.A3);
                pm.WriteU8(c.S4 + 13, (byte)c.T0);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)pm.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)pm.ReadU8(c.V0 + 1);
                pm.WriteU8(c.S4 + 24, (byte)c.A3);
                pm.WriteU8(c.S4 + 25, (byte)c.T0);
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)pm.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)pm.ReadU8(c.V0 + 1);
                pm.WriteU8(c.S4 + 36, (byte)c.A3);
                pm.WriteU8(c.S4 + 37, (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)pm.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)pm.ReadU8(c.V0 + 1);
                pm.WriteU8(c.S4 + 48, (byte)c.A3);
                pm.WriteU8(c.S4 + 49, (byte)c.T0);
                c.A0 = c.A0 << 2;
                c.V0 = c.A0 + c.S3;
                c.A3 = pm.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = pm.ReadWordRight(c.A3, c.V0 + 0);
                pm.WriteWordLeft(c.S4 + 11, c.A3);
                pm.WriteWordRight(c.S4 + 8, c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = c.A1 + c.S3;
                c.A3 = pm.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = pm.ReadWordRight(c.A3, c.V0 + 0);
                pm.WriteWordLeft(c.S4 + 23, c.A3);
                pm.WriteWordRight(c.S4 + 20, c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = pm.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = pm.ReadWordRight(c.A3, c.V0 + 0);
                pm.WriteWordLeft(c.S4 + 35, c.A3);
                pm.WriteWordRight(c.S4 + 32, c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.S3;
                c.A3 = pm.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = pm.ReadWordRight(c.A3, c.V0 + 0);
                pm.WriteWordLeft(c.S4 + 47, c.A3);
                pm.WriteWordRight(c.S4 + 44, c.A3);
                // The indices already scaled by 4 in the step above are reused with the color grid
                // base S2, filling colors at +4, +16, +28 and +40.
                c.A0 = c.A0 + c.S2;
                c.V0 = pm.ReadWordLeft(c.V0, c.A0 + 3);
                c.V0 = pm.ReadWordRight(c.V0, c.A0 + 0);
                pm.WriteWordLeft(c.S4 + 7, c.V0);
                pm.WriteWordRight(c.S4 + 4, c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = pm.ReadWordLeft(c.V0, c.A1 + 3);
                c.V0 = pm.ReadWordRight(c.V0, c.A1 + 0);
                pm.WriteWordLeft(c.S4 + 19, c.V0);
                pm.WriteWordRight(c.S4 + 16, c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = pm.ReadWordLeft(c.V0, c.A2 + 3);
                c.V0 = pm.ReadWordRight(c.V0, c.A2 + 0);
                pm.WriteWordLeft(c.S4 + 31, c.V0);
                pm.WriteWordRight(c.S4 + 28, c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = pm.ReadWordLeft(c.V0, c.V1 + 3);
                c.V0 = pm.ReadWordRight(c.V0, c.V1 + 0);
                pm.WriteWordLeft(c.S4 + 43, c.V0);
                pm.WriteWordRight(c.S4 + 40, c.V0);
                // The color word written at +4 also overwrote byte +7 with the grid point's fourth
                // byte, which the averaging never sets for edge or center points. This restores
                // that byte from the source, so every sub-record carries the source's value there.
                c.V0 = pm.ReadU8(c.S5 + 7);
                pm.WriteU8(c.S4 + 7, (byte)c.V0);
                c.V0 = 1;
                c.S0 = c.S0 + 2;
                // Above depth 1, the call recurses on the sub-record with depth − 1, the current
                // buffer and the scratch beyond this level's grids. The callee returns the next
                // free buffer, which becomes T3. If it returns 0, each later call in this loop
                // receives 0 and returns 0 at its entry check, so this call returns 0 too. At
                // depth 2, four calls at depth 1 write 4 records each, 16 in all.
                if (c.T4 != c.V0)
                {
                    c.A0 = c.S4;
                    c.A1 = c.T4 - 1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    pm.WriteU32(c.SP + 16u, c.T4);
                    // RA is set to a fixed return address before the call and is restored from
                    // this frame on exit.
                    c.RA = 0x801CB874;
                    TE2_UnkRecursivePrimFunc2(c, pm);
                    c.T3 = c.V0;
                    c.T4 = pm.ReadU32(c.SP + 16u);
                    c.S6 = c.S6 + 1;
                }
                else
                {
                    // At depth 1 the sub-record is written straight into the buffer at T3. The
                    // buffer's first word is saved before the 52-byte copy overwrites it and
                    // written back afterwards, so it still links to the next buffer. T3 then
                    // follows that link.
                    c.T0 = pm.ReadU32(c.T3 + 0);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = pm.ReadU32(c.A2 + 0);
                        c.V1 = pm.ReadU32(c.A2 + 4);
                        c.A0 = pm.ReadU32(c.A2 + 8);
                        c.A1 = pm.ReadU32(c.A2 + 12);
                        pm.WriteU32(c.A3 + 0, c.V0);
                        pm.WriteU32(c.A3 + 4, c.V1);
                        pm.WriteU32(c.A3 + 8, c.A0);
                        pm.WriteU32(c.A3 + 12, c.A1);
                        c.A2 = c.A2 + 16;
                        if (c.A2 == c.FP) break;
                        c.A3 = c.A3 + 16;
                    }
                    c.A3 = c.A3 + 16;
                    c.V0 = pm.ReadU32(c.A2 + 0);
                    pm.WriteU32(c.A3 + 0, c.V0);
                    pm.WriteU32(c.T3 + 0, c.T0);
                    c.T3 = c.T0;
                    c.S6 = c.S6 + 1;
                    // A zero link means no buffer is left, so the method returns 0 at once, even
                    // if fewer than four sub-records were written at this level.
                    if (c.T3 == 0)
                    {
                        c.V0 = 0;
                        break;
                    }
                }
                // S6 is compared as signed. After the fourth sub-record the loop ends with V0
                // holding T3, the first buffer not yet used.
                c.V0 = (uint)((int)c.S6 < 4 ? 1u : 0u);
                bool again = c.V0 != 0;
                c.V0 = c.T3;
                if (!again) break;
            }
        }
        // Restores every saved register and releases the frame. V0 keeps the value set above: 0 or
        // the next free buffer.
        c.RA = pm.ReadU32(c.SP + 60u);
        c.FP = pm.ReadU32(c.SP + 56u);
        c.S7 = pm.ReadU32(c.SP + 52u);
        c.S6 = pm.ReadU32(c.SP + 48u);
        c.S5 = pm.ReadU32(c.SP + 44u);
        c.S4 = pm.ReadU32(c.SP + 40u);
        c.S3 = pm.ReadU32(c.SP + 36u);
        c.S2 = pm.ReadU32(c.SP + 32u);
        c.S1 = pm.ReadU32(c.SP + 28u);
        c.S0 = pm.ReadU32(c.SP + 24u);
        c.SP += 64;
    }
}
