/*
 * Splits a four-corner primitive record into four smaller ones, recursively, and writes the leaf
 * records into a linked chain of output nodes. From the 52-byte source at A0 it builds three 3x3
 * grids in scratch memory at A3: colour triples, signed 16-bit coordinate pairs and byte pairs.
 * Corners are copied from the source, and the other cells are set to rounded averages of their
 * neighbours. Four index quadruples from a fixed table pick each sub-record's corners from those
 * grids. At depth A1 of 1 the sub-record is copied into the node at A2; deeper levels recurse with
 * A1 - 1 and the next 144 bytes of scratch, and V0 returns the next unused node, or 0 once the
 * chain ends.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using System.Runtime;

namespace Recompiled {
public static partial class SoTN_rno2 {
    /// <summary>
    /// Inputs and the result pass through CpuContext registers, not C# parameters: A0 is the source
    /// record, A1 the depth, A2 the first output node, A3 the scratch area, and V0 the result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_UnkRecursivePrimFunc2(CpuContext c, IMemory m) {
        var pm = (PSMemory)m;
        
        // Reserves a 64-byte frame. SP+16 holds the depth across the recursive call, and SP+24..60
        // hold S0-S7, FP and RA, all restored at the end so the caller sees them unchanged.
        c.SP = c.SP - 64;
        pm.WriteU32(c.SP + 44, c.S5);
        // The arguments move into working registers: S5 keeps the source record, T4 the depth, T3
        // the current output node and S7 the scratch pointer.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        pm.WriteU32(c.SP + 52, c.S7);
        c.S7 = c.A3;
        pm.WriteU32(c.SP + 60, c.RA);
        pm.WriteU32(c.SP + 56, c.FP);
        pm.WriteU32(c.SP + 48, c.S6);
        pm.WriteU32(c.SP + 40, c.S4);
        pm.WriteU32(c.SP + 36, c.S3);
        pm.WriteU32(c.SP + 32, c.S2);
        pm.WriteU32(c.SP + 28, c.S1);
        // With no output node there is nothing to write, so the method returns 0 without touching
        // scratch. S0 is saved on both paths because the epilogue restores it unconditionally.
        if (c.T3 == 0) {
            pm.WriteU32(c.SP + 24, c.S0);
            c.V0 = 0x00000000;
            goto L6;
        }
        pm.WriteU32(c.SP + 24, c.S0);
        // S4 is this level's 52-byte staging record at the start of scratch. The colour grid S2
        // follows at +52, the coordinate grid S3 at +88 and the byte-pair grid S1 at +124, and S7
        // ends at +144 as the scratch base for the next level.
        c.S4 = c.S7;
        c.S7 = c.S7 + 52;
        c.S2 = c.S7;
        // Each ReadWordLeft/ReadWordRight pair followed by WriteWordLeft/WriteWordRight moves one
        // 32-bit word between addresses that need not be 4-aligned. The source colour words at
        // offsets 4, 16, 28 and 40 become cells 0, 2, 6 and 8 (byte offsets 0, 8, 24, 32) of a 3x3
        // grid with 4-byte cells and 12-byte rows.
        c.V0 = pm.ReadWordLeft(c.V0, c.S5 + 7);
        c.V0 = pm.ReadWordRight(c.V0, c.S5 + 4);
        pm.WriteWordLeft(c.S2 + 3, c.V0);
        pm.WriteWordRight(c.S2, c.V0);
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
        // Edge cells 1, 7, 3 and 5, in that order, get the per-byte average of the two corners
        // beside them, for the first three bytes only. The average is (a + b + 1) >> 1, which
        // rounds halves up: 10 and 13 give 24 >> 1 = 12.
        c.V0 = pm.ReadU8(c.S2);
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
        c.V0 = pm.ReadU8(c.S2);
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
        // The centre cell 4 (offset 16) averages the middle cells 3 and 5, so it depends on the
        // values written just above and must run after them.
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
        // Byte pairs at source offsets 12, 24, 36 and 48 become cells 0, 2, 6 and 8 of a 3x3 grid
        // with 2-byte cells (offsets 0, 4, 12, 16). The sign extension is dropped again when each
        // byte is stored.
        c.V0 = (uint)(sbyte)pm.ReadU8(c.S5 + 12);
        c.V1 = (uint)(sbyte)pm.ReadU8(c.S5 + 13);
        pm.WriteU8(c.S1, (byte)c.V0);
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
        // Edge cells 1, 7, 3 and 5 average both bytes of their two corners. The centre cell 4
        // (offsets 8 and 9) then averages cells 3 and 5, again only after those are written.
        c.V0 = pm.ReadU8(c.S1);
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
        c.V1 = pm.ReadU8(c.S1);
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
        // Source words at offsets 8, 20, 32 and 44 become the corners of the coordinate grid, and
        // each of its cells holds two signed 16-bit values.
        c.V0 = pm.ReadWordLeft(c.V0, c.S5 + 11);
        c.V0 = pm.ReadWordRight(c.V0, c.S5 + 8);
        pm.WriteWordLeft(c.S3 + 3, c.V0);
        pm.WriteWordRight(c.S3, c.V0);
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
        // The halves are sign-extended before averaging and the shift is arithmetic, so a half
        // rounds toward positive: -3 and 4 give 2 >> 1 = 1, and -5 and -2 give -6 >> 1 = -3. Only
        // the low 16 bits are stored. The order is again edges 1, 7, 3, 5 and then the centre from
        // cells 3 and 5.
        c.V1 = (uint)(short)pm.ReadU16(c.S3);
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
        c.V0 = (uint)(short)pm.ReadU16(c.S3);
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
        // Copies the whole 52-byte source into the staging record: three 16-byte passes cover
        // offsets 0-47, and the word after the loop covers 48-51. Bytes that the table loop below
        // never rewrites keep their source values in every sub-record.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = pm.ReadU32(c.A2);
            c.V1 = pm.ReadU32(c.A2 + 4);
            c.A0 = pm.ReadU32(c.A2 + 8);
            c.A1 = pm.ReadU32(c.A2 + 12);
            pm.WriteU32(c.A3, c.V0);
            pm.WriteU32(c.A3 + 4, c.V1);
            pm.WriteU32(c.A3 + 8, c.A0);
            pm.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.T0) {
                break;
            }
            c.A3 = c.A3 + 16;
        }
        c.A3 = c.A3 + 16;
        c.V0 = pm.ReadU32(c.A2);
        pm.WriteU32(c.A3, c.V0);
        // S0 walks a fixed table at 0x80181934 of four entries, each holding four signed 16-bit
        // cell indices that name a sub-record's corners. S6 counts the sub-records done, and FP
        // marks the end of the 48 bytes copied in 16-byte passes.
        c.S0 = 0x80180000;
        c.S0 = c.S0 + 6452;
        c.S6 = 0x00000000;
        c.FP = c.S4 + 48;
L3:
        Interrupts.Poll(c, m);
        // Each entry is read as indices a, b, c, d. S0 ends up 8 bytes further on, with the last 2
        // added on whichever branch runs next.
        c.A0 = (uint)(short)pm.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.A1 = (uint)(short)pm.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.A2 = (uint)(short)pm.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.V1 = (uint)(short)pm.ReadU16(c.S0);
        // Index i selects byte-pair cell S1 + 2i, coordinate cell S3 + 4i and colour cell S2 + 4i;
        // for i = 4 those are offsets 8, 16 and 16, the centres. The values land in the staging
        // record at the same offsets the source used for its corners.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)pm.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)pm.ReadU8(c.V0 + 1);
        pm.WriteU8(c.S4 + 12, (byte)c.A3);
        pm.WriteU8(c.S4 + 13, (byte)c.T0);
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)pm.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)pm.ReadU8(c.V0 + 1);
        pm.WriteU8(c.S4 + 24, (byte)c.A3);
        pm.WriteU8(c.S4 + 25, (byte)c.T0);
        c.V0 = c.A2 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)pm.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)pm.ReadU8(c.V0 + 1);
        pm.WriteU8(c.S4 + 36, (byte)c.A3);
        pm.WriteU8(c.S4 + 37, (byte)c.T0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)pm.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)pm.ReadU8(c.V0 + 1);
        pm.WriteU8(c.S4 + 48, (byte)c.A3);
        pm.WriteU8(c.S4 + 49, (byte)c.T0);
        // Each index is shifted to 4i once here and reused for both the coordinate and colour
        // grids, since both use a 4-byte cell stride.
        c.A0 = c.A0 << 2;
        c.V0 = c.A0 + c.S3;
        c.A3 = pm.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = pm.ReadWordRight(c.A3, c.V0);
        pm.WriteWordLeft(c.S4 + 11, c.A3);
        pm.WriteWordRight(c.S4 + 8, c.A3);
        c.A1 = c.A1 << 2;
        c.V0 = c.A1 + c.S3;
        c.A3 = pm.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = pm.ReadWordRight(c.A3, c.V0);
        pm.WriteWordLeft(c.S4 + 23, c.A3);
        pm.WriteWordRight(c.S4 + 20, c.A3);
        c.A2 = c.A2 << 2;
        c.V0 = c.A2 + c.S3;
        c.A3 = pm.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = pm.ReadWordRight(c.A3, c.V0);
        pm.WriteWordLeft(c.S4 + 35, c.A3);
        pm.WriteWordRight(c.S4 + 32, c.A3);
        c.V1 = c.V1 << 2;
        c.V0 = c.V1 + c.S3;
        c.A3 = pm.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = pm.ReadWordRight(c.A3, c.V0);
        pm.WriteWordLeft(c.S4 + 47, c.A3);
        pm.WriteWordRight(c.S4 + 44, c.A3);
        c.A0 = c.A0 + c.S2;
        c.V0 = pm.ReadWordLeft(c.V0, c.A0 + 3);
        c.V0 = pm.ReadWordRight(c.V0, c.A0);
        pm.WriteWordLeft(c.S4 + 7, c.V0);
        pm.WriteWordRight(c.S4 + 4, c.V0);
        c.A1 = c.A1 + c.S2;
        c.V0 = pm.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = pm.ReadWordRight(c.V0, c.A1);
        pm.WriteWordLeft(c.S4 + 19, c.V0);
        pm.WriteWordRight(c.S4 + 16, c.V0);
        c.A2 = c.A2 + c.S2;
        c.V0 = pm.ReadWordLeft(c.V0, c.A2 + 3);
        c.V0 = pm.ReadWordRight(c.V0, c.A2);
        pm.WriteWordLeft(c.S4 + 31, c.V0);
        pm.WriteWordRight(c.S4 + 28, c.V0);
        c.V1 = c.V1 + c.S2;
        c.V0 = pm.ReadWordLeft(c.V0, c.V1 + 3);
        c.V0 = pm.ReadWordRight(c.V0, c.V1);
        pm.WriteWordLeft(c.S4 + 43, c.V0);
        pm.WriteWordRight(c.S4 + 40, c.V0);
        // Colour cells carry only three averaged bytes, so the fourth byte of the first colour
        // word is always taken from source byte 7.
        c.V0 = pm.ReadU8(c.S5 + 7);
        pm.WriteU8(c.S4 + 7, (byte)c.V0);
        c.V0 = 0x00000001;
        // At depth 1 the staging record is written out; any other depth recurses on it.
        if (c.T4 != c.V0) {
            c.S0 = c.S0 + 2;
            goto L1;
        }
        c.S0 = c.S0 + 2;
        // Before the 52-byte copy overwrites the node, its first word is read as the link to the
        // next node and written back afterwards. The chain survives, and the node's other 48 bytes
        // take the sub-record.
        c.T0 = pm.ReadU32(c.T3);
        c.A3 = c.T3;
        c.A2 = c.S4;
L2:
        Interrupts.Poll(c, m);
        c.V0 = pm.ReadU32(c.A2);
        c.V1 = pm.ReadU32(c.A2 + 4);
        c.A0 = pm.ReadU32(c.A2 + 8);
        c.A1 = pm.ReadU32(c.A2 + 12);
        pm.WriteU32(c.A3, c.V0);
        pm.WriteU32(c.A3 + 4, c.V1);
        pm.WriteU32(c.A3 + 8, c.A0);
        pm.WriteU32(c.A3 + 12, c.A1);
        c.A2 = c.A2 + 16;
        if (c.A2 == c.FP) {
            goto L5;
        }
        c.A3 = c.A3 + 16;
        goto L2;
L5:
        c.A3 = c.A3 + 16;
        c.V0 = pm.ReadU32(c.A2);
        pm.WriteU32(c.A3, c.V0);
        pm.WriteU32(c.T3, c.T0);
        // T3 advances to the linked node. A zero link ends the level at once with V0 = 0 and skips
        // its remaining sub-records; callers above then get 0, and each further call returns 0 at
        // its first check.
        c.T3 = c.T0;
        if (c.T3 != 0x00000000) {
            c.S6 = c.S6 + 1;
            goto L0;
        }
        c.S6 = c.S6 + 1;
L4:
        c.V0 = 0x00000000;
        goto L6;
L1:
        c.A0 = c.S4;
        c.A1 = c.T4 - 1;
        c.A2 = c.T3;
        c.A3 = c.S7;
        pm.WriteU32(c.SP + 16, c.T4);
        // RA is loaded with a fixed value that the callee stores at its SP+60 and reloads. Control
        // comes back through the ordinary C# return.
        c.RA = 0x801bff88;
        RNO2_UnkRecursivePrimFunc2(c, m);
        c.T3 = c.V0;
        c.T4 = pm.ReadU32(c.SP + 16);
        c.S6 = c.S6 + 1;
L0:
        c.V0 = ((int)c.S6 < (int)0x00000004) ? 1u : 0u;
        if (c.V0 != 0x00000000) {
            c.V0 = c.T3;
            goto L3;
        }
        c.V0 = c.T3;
L6:
        c.RA = pm.ReadU32(c.SP + 60);
        c.FP = pm.ReadU32(c.SP + 56);
        c.S7 = pm.ReadU32(c.SP + 52);
        c.S6 = pm.ReadU32(c.SP + 48);
        c.S5 = pm.ReadU32(c.SP + 44);
        c.S4 = pm.ReadU32(c.SP + 40);
        c.S3 = pm.ReadU32(c.SP + 36);
        c.S2 = pm.ReadU32(c.SP + 32);
        c.S1 = pm.ReadU32(c.SP + 28);
        c.S0 = pm.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
        return;
}
}
}
