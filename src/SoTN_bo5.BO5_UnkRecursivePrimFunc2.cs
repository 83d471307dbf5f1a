/*
 * Splits a four-vertex record of 52 bytes into four quarter records and, recursing on a depth
 * count in A1, writes the finest pieces into a linked chain of output blocks headed by A2. The
 * source record in A0 holds, at a 12-byte stride, a 4-byte field at +4, a pair of signed 16-bit
 * coordinates at +8 and a byte pair at +12 for each vertex. The scratch area in A3 receives a copy
 * of the record plus 3x3 grids of these three fields, whose edge and centre entries are rounded
 * midpoints of the corners. A fixed halfword index table then picks four grid entries for each
 * quarter. Each level uses 144 bytes of scratch and hands the rest to its child, and V0 returns
 * the first chain block not yet filled, or 0.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

public static partial class SoTN_bo5 {
    /// <summary>
    /// Arguments follow the register convention: A0 is the source record, A1 the depth count, A2
    /// the head of the output chain and A3 the scratch area. The first word of an output block
    /// holds the address of the next block. A null head makes the call return 0 at once, without
    /// touching scratch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO5_UnkRecursivePrimFunc2(CpuContext c, IMemory m) {
        // The cast requires m to be a PSMemory; any other IMemory implementation throws
        // InvalidCastException here.
        var v = (PSMemory) m;

        // Reserves a 64-byte frame. The callee-saved registers, FP and RA go to offsets 24 through
        // 60, and offset 16 holds the depth count across the recursive call.
        c.SP = (uint) ((int) c.SP -64);
        v.WriteU32(c.SP +44, c.S5);
        // Inputs move into working registers: S5 keeps the source, T4 the depth, T3 the chain head
        // and S7 the scratch pointer. T4 and T3 are reused by the child call, so T4 is parked on
        // the stack and T3 is replaced by the child's result.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        v.WriteU32(c.SP +52, c.S7);
        c.S7 = c.A3;
        v.WriteU32(c.SP +60, c.RA);
        v.WriteU32(c.SP +56, c.FP);
        v.WriteU32(c.SP +48, c.S6);
        v.WriteU32(c.SP +40, c.S4);
        v.WriteU32(c.SP +36, c.S3);
        v.WriteU32(c.SP +32, c.S2);
        v.WriteU32(c.SP +28, c.S1);
        // On an empty chain S0 is still stored, because the shared epilogue at L4 reloads every
        // saved register.
        if(c.T3 == 0) {
            v.WriteU32(c.SP +24, c.S0);
            goto L1;
        }
        v.WriteU32(c.SP +24, c.S0);
        // Scratch layout from S4: +0 is the working copy of the record, +52 the grid of 4-byte
        // fields (S2), +88 the coordinate grid (S3), +124 the byte-pair grid (S1), and +144 is
        // handed to the child (S7). Grids run row by row, so their corners are entries 0, 2, 6 and
        // 8.
        c.S4 = c.S7;
        c.S7 = (uint) ((int) c.S7 +52);
        c.S2 = c.S7;
        // Each ReadWordLeft/ReadWordRight pair loads one 32-bit word from a possibly unaligned
        // address, and the matching write pair stores it. The four corner fields land in entries
        // 0, 2, 6 and 8, at S2 offsets 0, 8, 24 and 32.
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.S5 +7);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.S5 +4);
        v.WriteWordLeft(c.S2 +3, c.V0);
        v.WriteWordRight(c.S2, c.V0);
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.S5 +19);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.S5 +16);
        v.WriteWordLeft(c.S2 +11, c.V0);
        v.WriteWordRight(c.S2 +8, c.V0);
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.S5 +31);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.S5 +28);
        v.WriteWordLeft(c.S2 +27, c.V0);
        v.WriteWordRight(c.S2 +24, c.V0);
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.S5 +43);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.S5 +40);
        v.WriteWordLeft(c.S2 +35, c.V0);
        v.WriteWordRight(c.S2 +32, c.V0);
        c.S7 = (uint) ((int) c.S7 +36);
        c.S3 = c.S7;
        c.S7 = (uint) ((int) c.S7 +36);
        c.S1 = c.S7;
        c.S7 = (uint) ((int) c.S7 +20);
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = (uint) ((int) c.S5 +48);
        // Only bytes 0 to 2 of each entry are averaged, as (a + b + 1) >> 1, so exact halves round
        // up: bytes 10 and 13 give (10 + 13 + 1) >> 1 = 12. Edge entries 1, 3, 5 and 7 come from
        // corner pairs and must be stored before the centre entry.
        c.V0 = (uint) v.ReadU8(c.S2);
        c.V1 = (uint) v.ReadU8(c.S2 +8);
        c.A0 = (uint) v.ReadU8(c.S2 +9);
        c.V0 = (uint) ((int) c.V0 +((int) c.V1));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V1 = (uint) v.ReadU8(c.S2 +1);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S2 +4, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S2 +2);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) v.ReadU8(c.S2 +10);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU8(c.S2 +5, (byte) c.V1);
        c.V1 = (uint) v.ReadU8(c.S2 +24);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.A0 = (uint) v.ReadU8(c.S2 +32);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S2 +6, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S2 +25);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) v.ReadU8(c.S2 +33);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU8(c.S2 +28, (byte) c.V1);
        c.V1 = (uint) v.ReadU8(c.S2 +26);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.A0 = (uint) v.ReadU8(c.S2 +34);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S2 +29, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S2);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) v.ReadU8(c.S2 +24);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU8(c.S2 +30, (byte) c.V1);
        c.V1 = (uint) v.ReadU8(c.S2 +1);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.A0 = (uint) v.ReadU8(c.S2 +25);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S2 +12, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S2 +2);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) v.ReadU8(c.S2 +26);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU8(c.S2 +13, (byte) c.V1);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S2 +14, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S2 +8);
        c.V1 = (uint) v.ReadU8(c.S2 +32);
        c.A0 = (uint) v.ReadU8(c.S2 +33);
        c.V0 = (uint) ((int) c.V0 +((int) c.V1));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V1 = (uint) v.ReadU8(c.S2 +9);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S2 +20, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S2 +10);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) v.ReadU8(c.S2 +34);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU8(c.S2 +21, (byte) c.V1);
        // Centre entry 4 (offset 16) averages entries 3 and 5 byte by byte, and it reads both from
        // memory after they were stored above.
        c.V1 = (uint) v.ReadU8(c.S2 +12);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.A0 = (uint) v.ReadU8(c.S2 +20);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S2 +22, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S2 +21);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) v.ReadU8(c.S2 +13);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU8(c.S2 +16, (byte) c.V1);
        c.V1 = (uint) v.ReadU8(c.S2 +22);
        c.A0 = (uint) ((int) c.A0 +((int) c.V0));
        c.A0 = (uint) ((int) c.A0 +1);
        c.V0 = (uint) v.ReadU8(c.S2 +14);
        c.A0 = (uint) ((int) c.A0 >> 1);
        v.WriteU8(c.S2 +17, (byte) c.A0);
        c.V0 = (uint) ((int) c.V0 +((int) c.V1));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S2 +18, (byte) c.V0);
        // Corner byte pairs are read as signed bytes and stored back as bytes, so their bits are
        // unchanged. This grid has 2-byte entries, so the corners sit at S1 offsets 0, 4, 12 and
        // 16.
        c.V0 = (uint) (sbyte) v.ReadU8(c.S5 +12);
        c.V1 = (uint) (sbyte) v.ReadU8(c.S5 +13);
        v.WriteU8(c.S1, (byte) c.V0);
        v.WriteU8(c.S1 +1, (byte) c.V1);
        c.V0 = (uint) (sbyte) v.ReadU8(c.S5 +24);
        c.V1 = (uint) (sbyte) v.ReadU8(c.S5 +25);
        v.WriteU8(c.S1 +4, (byte) c.V0);
        v.WriteU8(c.S1 +5, (byte) c.V1);
        c.V0 = (uint) (sbyte) v.ReadU8(c.S5 +36);
        c.V1 = (uint) (sbyte) v.ReadU8(c.S5 +37);
        v.WriteU8(c.S1 +12, (byte) c.V0);
        v.WriteU8(c.S1 +13, (byte) c.V1);
        c.V0 = (uint) (sbyte) v.ReadU8(c.S5 +48);
        c.V1 = (uint) (sbyte) v.ReadU8(c.S5 +49);
        v.WriteU8(c.S1 +16, (byte) c.V0);
        v.WriteU8(c.S1 +17, (byte) c.V1);
        // Byte-pair midpoints use the same rounding on unsigned reads. A sum is at most 255 + 255
        // + 1 = 511, so the shifted result always fits in a byte.
        c.V0 = (uint) v.ReadU8(c.S1);
        c.V1 = (uint) v.ReadU8(c.S1 +4);
        c.A0 = (uint) v.ReadU8(c.S1 +5);
        c.V0 = (uint) ((int) c.V0 +((int) c.V1));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V1 = (uint) v.ReadU8(c.S1 +1);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S1 +2, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S1 +12);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) v.ReadU8(c.S1 +16);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU8(c.S1 +3, (byte) c.V1);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S1 +14, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S1 +13);
        c.V1 = (uint) v.ReadU8(c.S1 +17);
        c.A0 = (uint) v.ReadU8(c.S1 +12);
        c.V0 = (uint) ((int) c.V0 +((int) c.V1));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V1 = (uint) v.ReadU8(c.S1);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S1 +15, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S1 +1);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) v.ReadU8(c.S1 +13);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU8(c.S1 +6, (byte) c.V1);
        c.V1 = (uint) v.ReadU8(c.S1 +4);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.A0 = (uint) v.ReadU8(c.S1 +16);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S1 +7, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S1 +5);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) v.ReadU8(c.S1 +17);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU8(c.S1 +10, (byte) c.V1);
        // Centre entry 4 (offsets 8 and 9) averages entries 3 and 5 (offsets 6 and 10), which are
        // already stored.
        c.V1 = (uint) v.ReadU8(c.S1 +6);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.A0 = (uint) v.ReadU8(c.S1 +10);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S1 +11, (byte) c.V0);
        c.V0 = (uint) v.ReadU8(c.S1 +7);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) v.ReadU8(c.S1 +11);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU8(c.S1 +8, (byte) c.V1);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU8(c.S1 +9, (byte) c.V0);
        // Corner coordinates from source offsets 8, 20, 32 and 44 fill coordinate entries 0, 2, 6
        // and 8.
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.S5 +11);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.S5 +8);
        v.WriteWordLeft(c.S3 +3, c.V0);
        v.WriteWordRight(c.S3, c.V0);
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.S5 +23);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.S5 +20);
        v.WriteWordLeft(c.S3 +11, c.V0);
        v.WriteWordRight(c.S3 +8, c.V0);
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.S5 +35);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.S5 +32);
        v.WriteWordLeft(c.S3 +27, c.V0);
        v.WriteWordRight(c.S3 +24, c.V0);
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.S5 +47);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.S5 +44);
        v.WriteWordLeft(c.S3 +35, c.V0);
        v.WriteWordRight(c.S3 +32, c.V0);
        // Each signed 16-bit half is averaged with an arithmetic shift, so exact halves round
        // toward positive: 3 and 6 give (3 + 6 + 1) >> 1 = 5, and -3 and 0 give (-3 + 0 + 1) >> 1
        // = -1.
        c.V1 = (uint) (short) v.ReadU16(c.S3);
        c.V0 = (uint) (short) v.ReadU16(c.S3 +8);
        c.A0 = (uint) (short) v.ReadU16(c.S3 +10);
        c.V1 = (uint) ((int) c.V1 +((int) c.V0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.V0 = (uint) (short) v.ReadU16(c.S3 +2);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU16(c.S3 +4, (ushort) c.V1);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU16(c.S3 +6, (ushort) c.V0);
        c.V0 = (uint) (short) v.ReadU16(c.S3 +24);
        c.V1 = (uint) (short) v.ReadU16(c.S3 +32);
        c.A0 = (uint) (short) v.ReadU16(c.S3 +34);
        c.V0 = (uint) ((int) c.V0 +((int) c.V1));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V1 = (uint) (short) v.ReadU16(c.S3 +26);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU16(c.S3 +28, (ushort) c.V0);
        c.V0 = (uint) (short) v.ReadU16(c.S3);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) (short) v.ReadU16(c.S3 +24);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU16(c.S3 +30, (ushort) c.V1);
        c.V1 = (uint) (short) v.ReadU16(c.S3 +2);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.A0 = (uint) (short) v.ReadU16(c.S3 +26);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU16(c.S3 +12, (ushort) c.V0);
        c.V0 = (uint) (short) v.ReadU16(c.S3 +8);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) (short) v.ReadU16(c.S3 +32);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU16(c.S3 +14, (ushort) c.V1);
        c.V1 = (uint) (short) v.ReadU16(c.S3 +10);
        c.V0 = (uint) ((int) c.V0 +((int) c.A0));
        c.V0 = (uint) ((int) c.V0 +1);
        c.A0 = (uint) (short) v.ReadU16(c.S3 +34);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU16(c.S3 +20, (ushort) c.V0);
        c.V0 = (uint) (short) v.ReadU16(c.S3 +20);
        c.V1 = (uint) ((int) c.V1 +((int) c.A0));
        c.V1 = (uint) ((int) c.V1 +1);
        c.A0 = (uint) (short) v.ReadU16(c.S3 +12);
        c.V1 = (uint) ((int) c.V1 >> 1);
        v.WriteU16(c.S3 +22, (ushort) c.V1);
        c.V1 = (uint) (short) v.ReadU16(c.S3 +22);
        c.A0 = (uint) ((int) c.A0 +((int) c.V0));
        c.A0 = (uint) ((int) c.A0 +1);
        c.V0 = (uint) (short) v.ReadU16(c.S3 +14);
        c.A0 = (uint) ((int) c.A0 >> 1);
        v.WriteU16(c.S3 +16, (ushort) c.A0);
        c.V0 = (uint) ((int) c.V0 +((int) c.V1));
        c.V0 = (uint) ((int) c.V0 +1);
        c.V0 = (uint) ((int) c.V0 >> 1);
        v.WriteU16(c.S3 +18, (ushort) c.V0);
        // Copies the 52-byte source into scratch at S4 in 16-byte steps. The loop stops when A2
        // reaches source+48 after three passes, leaving A3 one step behind, so A3 is advanced and
        // the last word is copied on its own. Every quarter starts from this copy, so any bytes
        // the grids don't replace carry over from the source.
        while(true) {
          Interrupts.Poll(c, m);
          c.V0 = (uint) v.ReadU32(c.A2);
          c.V1 = (uint) v.ReadU32(c.A2 +4);
          c.A0 = (uint) v.ReadU32(c.A2 +8);
          c.A1 = (uint) v.ReadU32(c.A2 +12);
          v.WriteU32(c.A3, c.V0);
          v.WriteU32(c.A3 +4, c.V1);
          v.WriteU32(c.A3 +8, c.A0);
          v.WriteU32(c.A3 +12, c.A1);
          c.A2 = (uint) ((int) c.A2 +16);
          if((c.A2) == (c.T0)) break;
          c.A3 = (uint) ((int) c.A3 +16);
        }
        c.A3 = (uint) ((int) c.A3 +16);
        c.V0 = (uint) v.ReadU32(c.A2);
        v.WriteU32(c.A3, c.V0);
        // S0 walks a fixed table of 16-bit grid indices: four per quarter plus one skipped
        // halfword, 8 bytes per quarter. The indices must lie in 0 to 8 to stay inside the grids.
        // S6 counts quarters from 0 to 3, and FP marks scratch+48 as the end of the leaf copy
        // loop.
        c.S0 = (uint) 2149056512;
        c.S0 = (uint) ((int) c.S0 +5964);
        c.S6 = (uint) 0;
        c.FP = (uint) ((int) c.S4 +48);
        // For each quarter, four indices pick grid entries that overwrite the matching vertex
        // fields of the scratch copy, turning it into that quarter's record. Index 4, for example,
        // selects the centres: S1+8, S3+16 and S2+16.
        L0:
        Interrupts.Poll(c, m);
        c.A0 = (uint) (short) v.ReadU16(c.S0);
        c.S0 = (uint) ((int) c.S0 +2);
        c.A1 = (uint) (short) v.ReadU16(c.S0);
        c.S0 = (uint) ((int) c.S0 +2);
        c.A2 = (uint) (short) v.ReadU16(c.S0);
        c.S0 = (uint) ((int) c.S0 +2);
        c.V1 = (uint) (short) v.ReadU16(c.S0);
        // The index times 2 addresses the byte-pair grid, and the pair goes to the vertex's slot
        // at offset 12, 24, 36 or 48.
        c.V0 = (uint) ((int) c.A0 <<1);
        c.V0 = (uint) ((int) c.V0 +((int) c.S1));
        c.A3 = (uint) (sbyte) v.ReadU8(c.V0);
        c.T0 = (uint) (sbyte) v.ReadU8(c.V0 +1);
        v.WriteU8(c.S4 +12, (byte) c.A3);
        v.WriteU8(c.S4 +13, (byte) c.T0);
        c.V0 = (uint) ((int) c.A1 <<1);
        c.V0 = (uint) ((int) c.V0 +((int) c.S1));
        c.A3 = (uint) (sbyte) v.ReadU8(c.V0);
        c.T0 = (uint) (sbyte) v.ReadU8(c.V0 +1);
        v.WriteU8(c.S4 +24, (byte) c.A3);
        v.WriteU8(c.S4 +25, (byte) c.T0);
        c.V0 = (uint) ((int) c.A2 <<1);
        c.V0 = (uint) ((int) c.V0 +((int) c.S1));
        c.A3 = (uint) (sbyte) v.ReadU8(c.V0);
        c.T0 = (uint) (sbyte) v.ReadU8(c.V0 +1);
        v.WriteU8(c.S4 +36, (byte) c.A3);
        v.WriteU8(c.S4 +37, (byte) c.T0);
        c.V0 = (uint) ((int) c.V1 <<1);
        c.V0 = (uint) ((int) c.V0 +((int) c.S1));
        c.A3 = (uint) (sbyte) v.ReadU8(c.V0);
        c.T0 = (uint) (sbyte) v.ReadU8(c.V0 +1);
        v.WriteU8(c.S4 +48, (byte) c.A3);
        v.WriteU8(c.S4 +49, (byte) c.T0);
        // The index shifted by 2 addresses both 4-byte grids. A0, A1, A2 and V1 keep this scaled
        // offset, so adding S2 below reuses it for the 4-byte fields.
        c.A0 = (uint) ((int) c.A0 <<2);
        c.V0 = (uint) ((int) c.A0 +((int) c.S3));
        c.A3 = (uint) v.ReadWordLeft(c.A3, c.V0 +3);
        c.A3 = (uint) v.ReadWordRight(c.A3, c.V0);
        v.WriteWordLeft(c.S4 +11, c.A3);
        v.WriteWordRight(c.S4 +8, c.A3);
        c.A1 = (uint) ((int) c.A1 <<2);
        c.V0 = (uint) ((int) c.A1 +((int) c.S3));
        c.A3 = (uint) v.ReadWordLeft(c.A3, c.V0 +3);
        c.A3 = (uint) v.ReadWordRight(c.A3, c.V0);
        v.WriteWordLeft(c.S4 +23, c.A3);
        v.WriteWordRight(c.S4 +20, c.A3);
        c.A2 = (uint) ((int) c.A2 <<2);
        c.V0 = (uint) ((int) c.A2 +((int) c.S3));
        c.A3 = (uint) v.ReadWordLeft(c.A3, c.V0 +3);
        c.A3 = (uint) v.ReadWordRight(c.A3, c.V0);
        v.WriteWordLeft(c.S4 +35, c.A3);
        v.WriteWordRight(c.S4 +32, c.A3);
        c.V1 = (uint) ((int) c.V1 <<2);
        c.V0 = (uint) ((int) c.V1 +((int) c.S3));
        c.A3 = (uint) v.ReadWordLeft(c.A3, c.V0 +3);
        c.A3 = (uint) v.ReadWordRight(c.A3, c.V0);
        v.WriteWordLeft(c.S4 +47, c.A3);
        v.WriteWordRight(c.S4 +44, c.A3);
        c.A0 = (uint) ((int) c.A0 +((int) c.S2));
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.A0 +3);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.A0);
        v.WriteWordLeft(c.S4 +7, c.V0);
        v.WriteWordRight(c.S4 +4, c.V0);
        c.A1 = (uint) ((int) c.A1 +((int) c.S2));
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.A1 +3);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.A1);
        v.WriteWordLeft(c.S4 +19, c.V0);
        v.WriteWordRight(c.S4 +16, c.V0);
        c.A2 = (uint) ((int) c.A2 +((int) c.S2));
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.A2 +3);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.A2);
        v.WriteWordLeft(c.S4 +31, c.V0);
        v.WriteWordRight(c.S4 +28, c.V0);
        c.V1 = (uint) ((int) c.V1 +((int) c.S2));
        c.V0 = (uint) v.ReadWordLeft(c.V0, c.V1 +3);
        c.V0 = (uint) v.ReadWordRight(c.V0, c.V1);
        v.WriteWordLeft(c.S4 +43, c.V0);
        v.WriteWordRight(c.S4 +40, c.V0);
        // Grid entries carry averaged values only in bytes 0 to 2, so byte 3 of the first vertex
        // field (+7) is restored from the source. For the other vertices, byte 3 keeps whatever
        // the chosen entry holds.
        c.V0 = (uint) v.ReadU8(c.S5 +7);
        v.WriteU8(c.S4 +7, (byte) c.V0);
        // Only a depth of exactly 1 writes this quarter to the chain; any other value recurses
        // with one less. On both paths the index pointer steps past the fourth halfword.
        c.V0 = (uint) 1;
        if((c.T4) != c.V0) {
          c.S0 = (uint) ((int) c.S0 +2);
          goto L2;
        }
        c.S0 = (uint) ((int) c.S0 +2);
        // Leaf output: the block's link word is saved first, the 52-byte quarter then overwrites
        // the block, and the link is written back. This keeps the chain intact, and T3 advances to
        // the next block.
        c.T0 = (uint) v.ReadU32(c.T3);
        c.A3 = c.T3;
        c.A2 = c.S4;
        while(true) {
          Interrupts.Poll(c, m);
          c.V0 = (uint) v.ReadU32(c.A2);
          c.V1 = (uint) v.ReadU32(c.A2 +4);
          c.A0 = (uint) v.ReadU32(c.A2 +8);
          c.A1 = (uint) v.ReadU32(c.A2 +12);
          v.WriteU32(c.A3, c.V0);
          v.WriteU32(c.A3 +4, c.V1);
          v.WriteU32(c.A3 +8, c.A0);
          v.WriteU32(c.A3 +12, c.A1);
          c.A2 = (uint) ((int) c.A2 +16);
          if((c.A2) == (c.FP)) break;
          c.A3 = (uint) ((int) c.A3 +16);
        }
        c.A3 = (uint) ((int) c.A3 +16);
        c.V0 = (uint) v.ReadU32(c.A2);
        v.WriteU32(c.A3, c.V0);
        v.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        // If the chain runs out at this block, the function returns 0 at once and skips the
        // remaining quarters.
        if(c.T3 != 0) {
          c.S6 = (uint) ((int) c.S6 +1);
          goto L3;
        }
        c.S6 = (uint) ((int) c.S6 +1);
        L1:
        c.V0 = (uint) 0;
        goto L4;
        L2:
        c.A0 = c.S4;
        c.A1 = (uint) ((int) c.T4 -1);
        c.A2 = c.T3;
        c.A3 = c.S7;
        // T4 is parked at SP+16 because the child reuses T4 as its own depth, and it is reloaded
        // right after the call.
        v.WriteU32(c.SP +16, c.T4);
        c.RA = (uint) 2149252672;
        BO5_UnkRecursivePrimFunc2(c, m);
        c.T3 = c.V0;
        c.T4 = (uint) v.ReadU32(c.SP +16);
        c.S6 = (uint) ((int) c.S6 +1);
        L3:
        c.V0 = (uint) (((int) c.S6) < 4 ? 1 : 0);
        if(c.V0 != 0) {
          c.V0 = c.T3;
          goto L0;
        }
        c.V0 = c.T3;
        L4:
        c.RA = (uint) v.ReadU32(c.SP +60);
        c.FP = (uint) v.ReadU32(c.SP +56);
        c.S7 = (uint) v.ReadU32(c.SP +52);
        c.S6 = (uint) v.ReadU32(c.SP +48);
        c.S5 = (uint) v.ReadU32(c.SP +44);
        c.S4 = (uint) v.ReadU32(c.SP +40);
        c.S3 = (uint) v.ReadU32(c.SP +36);
        c.S2 = (uint) v.ReadU32(c.SP +32);
        c.S1 = (uint) v.ReadU32(c.SP +28);
        c.S0 = (uint) v.ReadU32(c.SP +24);
        c.SP = (uint) ((int) c.SP +64);
        return;
    }
}
