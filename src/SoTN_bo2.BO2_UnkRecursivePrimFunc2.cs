/*
 * Recursively splits a record that has four corners into four quarter records, going as many
 * levels deep as A1 says, and writes each final record into a chain of output slots. A0 points at
 * a 0x34-byte source record, A1 is the depth, A2 is the first free slot and A3 is a scratch area.
 * Each level builds three 3x3 grids of per-corner data, filling the missing cells with rounded
 * midpoints. It then makes four passes; each pass picks four grid cells through a fixed index
 * table and builds one sub-record. At depth 1 that sub-record is copied into the current slot; at
 * greater depths the function calls itself with depth minus one. V0 returns the next free slot, or
 * 0 once the chain has run out, so the slot pointer threads through every recursive call.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_bo2 {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO2_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;

        // The 0x40-byte frame saves S0–S7, FP and RA at 0x18..0x3C, and keeps SP+0x10 as a spill
        // slot for the depth during recursion.
        c.SP = c.SP - 0x40;
        a.WriteU32(c.SP + 0x2C, c.S5);
        // S5 is the source record, T4 the depth, T3 the current output slot and S7 the scratch
        // base. The depth and slot move into T registers because A1 and A2 are reused below.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        a.WriteU32(c.SP + 0x34, c.S7);
        c.S7 = c.A3;
        a.WriteU32(c.SP + 0x3C, c.RA);
        a.WriteU32(c.SP + 0x38, c.FP);
        a.WriteU32(c.SP + 0x30, c.S6);
        a.WriteU32(c.SP + 0x28, c.S4);
        a.WriteU32(c.SP + 0x24, c.S3);
        a.WriteU32(c.SP + 0x20, c.S2);
        a.WriteU32(c.SP + 0x1C, c.S1);
        // A null slot pointer means the chain is already exhausted, so nothing is built and V0 is
        // returned as 0.
        if (c.T3 == 0x0)
        {
            a.WriteU32(c.SP + 0x18, c.S0);
            goto L1;
        }
        a.WriteU32(c.SP + 0x18, c.S0);
        // The scratch layout per level is: S4 = sub-record (0x34 bytes), S2 = A3+0x34 (4-byte
        // grid, 0x24 bytes), S3 = A3+0x58 (4-byte grid of 16-bit pairs), S1 = A3+0x7C (2-byte
        // grid). S7 ends at A3+0x90, which is the scratch area handed to the next level. Depth d
        // therefore needs d*0x90 bytes.
        c.S4 = c.S7;
        c.S7 = c.S7 + 0x34;
        c.S2 = c.S7;
        // Each left/right pair moves one 32-bit word without needing alignment. The words at
        // source offsets 4, 0x10, 0x1C and 0x28 become the corner cells 0, 2, 6 and 8 of the S2
        // grid. Those cells sit at byte offsets 0, 8, 0x18 and 0x20 because each cell is 4 bytes
        // wide in a 3-wide grid.
        c.V0 = a.ReadWordLeft(c.V0, c.S5 + 0x7);
        c.V0 = a.ReadWordRight(c.V0, c.S5 + 0x4);
        a.WriteWordLeft(c.S2 + 0x3, c.V0);
        a.WriteWordRight(c.S2, c.V0);
        c.V0 = a.ReadWordLeft(c.V0, c.S5 + 0x13);
        c.V0 = a.ReadWordRight(c.V0, c.S5 + 0x10);
        a.WriteWordLeft(c.S2 + 0xB, c.V0);
        a.WriteWordRight(c.S2 + 0x8, c.V0);
        c.V0 = a.ReadWordLeft(c.V0, c.S5 + 0x1F);
        c.V0 = a.ReadWordRight(c.V0, c.S5 + 0x1C);
        a.WriteWordLeft(c.S2 + 0x1B, c.V0);
        a.WriteWordRight(c.S2 + 0x18, c.V0);
        c.V0 = a.ReadWordLeft(c.V0, c.S5 + 0x2B);
        c.V0 = a.ReadWordRight(c.V0, c.S5 + 0x28);
        a.WriteWordLeft(c.S2 + 0x23, c.V0);
        a.WriteWordRight(c.S2 + 0x20, c.V0);
        c.S7 = c.S7 + 0x24;
        c.S3 = c.S7;
        c.S7 = c.S7 + 0x24;
        c.S1 = c.S7;
        c.S7 = c.S7 + 0x14;
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = c.S5 + 0x30;
        // Only bytes 0..2 of each S2 cell are blended, as unsigned values with (a+b+1)>>1, which
        // rounds half up: 10 and 15 give 26>>1 = 13. The edge midpoints are filled first, in the
        // order cell 1, cell 7, cell 3, cell 5. The centre, cell 4, is built last from cells 3 and
        // 5, so it must come after them.
        c.V0 = a.ReadU8(c.S2);
        c.V1 = a.ReadU8(c.S2 + 0x8);
        c.A0 = a.ReadU8(c.S2 + 0x9);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V1 = a.ReadU8(c.S2 + 0x1);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S2 + 0x4, (byte)c.V0);
        c.V0 = a.ReadU8(c.S2 + 0x2);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = a.ReadU8(c.S2 + 0xA);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S2 + 0x5, (byte)c.V1);
        c.V1 = a.ReadU8(c.S2 + 0x18);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = a.ReadU8(c.S2 + 0x20);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S2 + 0x6, (byte)c.V0);
        c.V0 = a.ReadU8(c.S2 + 0x19);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = a.ReadU8(c.S2 + 0x21);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S2 + 0x1C, (byte)c.V1);
        c.V1 = a.ReadU8(c.S2 + 0x1A);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = a.ReadU8(c.S2 + 0x22);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S2 + 0x1D, (byte)c.V0);
        c.V0 = a.ReadU8(c.S2);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = a.ReadU8(c.S2 + 0x18);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S2 + 0x1E, (byte)c.V1);
        c.V1 = a.ReadU8(c.S2 + 0x1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = a.ReadU8(c.S2 + 0x19);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S2 + 0xC, (byte)c.V0);
        c.V0 = a.ReadU8(c.S2 + 0x2);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = a.ReadU8(c.S2 + 0x1A);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S2 + 0xD, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S2 + 0xE, (byte)c.V0);
        c.V0 = a.ReadU8(c.S2 + 0x8);
        c.V1 = a.ReadU8(c.S2 + 0x20);
        c.A0 = a.ReadU8(c.S2 + 0x21);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V1 = a.ReadU8(c.S2 + 0x9);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S2 + 0x14, (byte)c.V0);
        c.V0 = a.ReadU8(c.S2 + 0xA);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = a.ReadU8(c.S2 + 0x22);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S2 + 0x15, (byte)c.V1);
        c.V1 = a.ReadU8(c.S2 + 0xC);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = a.ReadU8(c.S2 + 0x14);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S2 + 0x16, (byte)c.V0);
        c.V0 = a.ReadU8(c.S2 + 0x15);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = a.ReadU8(c.S2 + 0xD);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S2 + 0x10, (byte)c.V1);
        c.V1 = a.ReadU8(c.S2 + 0x16);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 0x1;
        c.V0 = a.ReadU8(c.S2 + 0xE);
        c.A0 = (uint)((int)c.A0 >> 1);
        a.WriteU8(c.S2 + 0x11, (byte)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S2 + 0x12, (byte)c.V0);
        // The byte pairs at source offsets 12, 24, 36 and 48 become the corners of the
        // 2-byte-per-cell S1 grid, at offsets 0, 4, 12 and 16.
        c.V0 = (uint)((sbyte)a.ReadU8(c.S5 + 12));
        c.V1 = (uint)((sbyte)a.ReadU8(c.S5 + 13));
        a.WriteU8(c.S1, (byte)c.V0);
        a.WriteU8(c.S1 + 1, (byte)c.V1);
        c.V0 = (uint)((sbyte)a.ReadU8(c.S5 + 24));
        c.V1 = (uint)((sbyte)a.ReadU8(c.S5 + 25));
        a.WriteU8(c.S1 + 4, (byte)c.V0);
        a.WriteU8(c.S1 + 5, (byte)c.V1);
        c.V0 = (uint)((sbyte)a.ReadU8(c.S5 + 36));
        c.V1 = (uint)((sbyte)a.ReadU8(c.S5 + 37));
        a.WriteU8(c.S1 + 12, (byte)c.V0);
        a.WriteU8(c.S1 + 13, (byte)c.V1);
        c.V0 = (uint)((sbyte)a.ReadU8(c.S5 + 48));
        c.V1 = (uint)((sbyte)a.ReadU8(c.S5 + 49));
        a.WriteU8(c.S1 + 16, (byte)c.V0);
        a.WriteU8(c.S1 + 17, (byte)c.V1);
        // The same rounded average is applied to each byte of the S1 pairs, in the same cell
        // order: 1, 7, 3, 5, then centre 4 at offset 8, built from cells 3 (offset 6) and 5
        // (offset 10).
        c.V0 = a.ReadU8(c.S1);
        c.V1 = a.ReadU8(c.S1 + 4);
        c.A0 = a.ReadU8(c.S1 + 5);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V1 = a.ReadU8(c.S1 + 1);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S1 + 2, (byte)c.V0);
        c.V0 = a.ReadU8(c.S1 + 12);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = a.ReadU8(c.S1 + 16);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S1 + 3, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S1 + 14, (byte)c.V0);
        c.V0 = a.ReadU8(c.S1 + 13);
        c.V1 = a.ReadU8(c.S1 + 17);
        c.A0 = a.ReadU8(c.S1 + 12);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V1 = a.ReadU8(c.S1);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S1 + 15, (byte)c.V0);
        c.V0 = a.ReadU8(c.S1 + 1);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = a.ReadU8(c.S1 + 13);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S1 + 6, (byte)c.V1);
        c.V1 = a.ReadU8(c.S1 + 4);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = a.ReadU8(c.S1 + 16);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S1 + 7, (byte)c.V0);
        c.V0 = a.ReadU8(c.S1 + 5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = a.ReadU8(c.S1 + 17);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S1 + 10, (byte)c.V1);
        c.V1 = a.ReadU8(c.S1 + 6);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = a.ReadU8(c.S1 + 10);
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S1 + 11, (byte)c.V0);
        c.V0 = a.ReadU8(c.S1 + 7);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = a.ReadU8(c.S1 + 11);
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU8(c.S1 + 8, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU8(c.S1 + 9, (byte)c.V0);
        // The words at source offsets 8, 20, 32 and 44 become the corners of the S3 grid. Each S3
        // cell holds two 16-bit halves.
        c.V0 = a.ReadWordLeft(c.V0, c.S5 + 11);
        c.V0 = a.ReadWordRight(c.V0, c.S5 + 8);
        a.WriteWordLeft(c.S3 + 3, c.V0);
        a.WriteWordRight(c.S3, c.V0);
        c.V0 = a.ReadWordLeft(c.V0, c.S5 + 23);
        c.V0 = a.ReadWordRight(c.V0, c.S5 + 20);
        a.WriteWordLeft(c.S3 + 0xB, c.V0);
        a.WriteWordRight(c.S3 + 0x8, c.V0);
        c.V0 = a.ReadWordLeft(c.V0, c.S5 + 35);
        c.V0 = a.ReadWordRight(c.V0, c.S5 + 32);
        a.WriteWordLeft(c.S3 + 0x1B, c.V0);
        a.WriteWordRight(c.S3 + 0x18, c.V0);
        c.V0 = a.ReadWordLeft(c.V0, c.S5 + 47);
        c.V0 = a.ReadWordRight(c.V0, c.S5 + 44);
        a.WriteWordLeft(c.S3 + 0x23, c.V0);
        a.WriteWordRight(c.S3 + 0x20, c.V0);
        // S3 halves are sign-extended before averaging, and the shift is arithmetic, so negative
        // values round toward +infinity. For example, -3 and 4 give (-3+4+1)>>1 = 1, and -5 and -2
        // give -6>>1 = -3.
        c.V1 = (uint)((short)a.ReadU16(c.S3));
        c.V0 = (uint)((short)a.ReadU16(c.S3 + 0x8));
        c.A0 = (uint)((short)a.ReadU16(c.S3 + 0xA));
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 + 0x1;
        c.V0 = (uint)((short)a.ReadU16(c.S3 + 0x2));
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S3 + 0x4, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S3 + 0x6, (ushort)c.V0);
        c.V0 = (uint)((short)a.ReadU16(c.S3 + 0x18));
        c.V1 = (uint)((short)a.ReadU16(c.S3 + 0x20));
        c.A0 = (uint)((short)a.ReadU16(c.S3 + 0x22));
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V1 = (uint)((short)a.ReadU16(c.S3 + 0x1A));
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S3 + 0x1C, (ushort)c.V0);
        c.V0 = (uint)((short)a.ReadU16(c.S3));
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)((short)a.ReadU16(c.S3 + 0x18));
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S3 + 0x1E, (ushort)c.V1);
        c.V1 = (uint)((short)a.ReadU16(c.S3 + 0x2));
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = (uint)((short)a.ReadU16(c.S3 + 0x1A));
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S3 + 0xC, (ushort)c.V0);
        c.V0 = (uint)((short)a.ReadU16(c.S3 + 0x8));
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)((short)a.ReadU16(c.S3 + 0x20));
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S3 + 0xE, (ushort)c.V1);
        c.V1 = (uint)((short)a.ReadU16(c.S3 + 0xA));
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1;
        c.A0 = (uint)((short)a.ReadU16(c.S3 + 0x22));
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S3 + 0x14, (ushort)c.V0);
        c.V0 = (uint)((short)a.ReadU16(c.S3 + 0x14));
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1;
        c.A0 = (uint)((short)a.ReadU16(c.S3 + 0xC));
        c.V1 = (uint)((int)c.V1 >> 1);
        a.WriteU16(c.S3 + 0x16, (ushort)c.V1);
        c.V1 = (uint)((short)a.ReadU16(c.S3 + 0x16));
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 0x1;
        c.V0 = (uint)((short)a.ReadU16(c.S3 + 0xE));
        c.A0 = (uint)((int)c.A0 >> 1);
        a.WriteU16(c.S3 + 0x10, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1;
        c.V0 = (uint)((int)c.V0 >> 1);
        a.WriteU16(c.S3 + 0x12, (ushort)c.V0);
        // Copies the whole source record into S4, 16 bytes per pass until A2 reaches S5+0x30
        // (three passes). The trailing single-word copy then brings the total to 0x34. The passes
        // below overwrite only the per-corner fields, so the other fields keep the source values.
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 0x4);
            c.A0 = a.ReadU32(c.A2 + 0x8);
            c.A1 = a.ReadU32(c.A2 + 0xC);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 0x4, c.V1);
            a.WriteU32(c.A3 + 0x8, c.A0);
            a.WriteU32(c.A3 + 0xC, c.A1);
            c.A2 = c.A2 + 0x10;
            if (c.A2 == c.T0)
            {
                break;
            }
            c.A3 = c.A3 + 0x10;
        } while(true);
        // A3 is not advanced on the breaking pass, so it is advanced here to address the last
        // word.
        c.A3 = c.A3 + 0x10;
        c.V0 = a.ReadU32(c.A2);
        a.WriteU32(c.A3, c.V0);
        // S0 walks a fixed table of signed 16-bit grid-cell indices. It reads four indices per
        // pass and moves 8 bytes per pass, counting the final +2 added in either branch below.
        c.S0 = 2149056512u;
        c.S0 = c.S0 + 5808u;
        // S6 counts the four passes. FP marks the end of the sub-record body for the leaf copy
        // loop.
        c.S6 = 0x0;
        c.FP = c.S4 + 0x30;
L0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = (uint)((short)a.ReadU16(c.S0));
        c.S0 = c.S0 + 0x2;
        c.A1 = (uint)((short)a.ReadU16(c.S0));
        c.S0 = c.S0 + 0x2;
        c.A2 = (uint)((short)a.ReadU16(c.S0));
        c.S0 = c.S0 + 0x2;
        c.V1 = (uint)((short)a.ReadU16(c.S0));
        // Each index is doubled to address a 2-byte S1 cell. The cell's two bytes go to offsets
        // 12, 24, 36 and 48 of the sub-record, in the same places the source used.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)((sbyte)a.ReadU8(c.V0));
        c.T0 = (uint)((sbyte)a.ReadU8(c.V0 + 1));
        a.WriteU8(c.S4 + 12, (byte)c.A3);
        a.WriteU8(c.S4 + 13, (byte)c.T0);
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)((sbyte)a.ReadU8(c.V0));
        c.T0 = (uint)((sbyte)a.ReadU8(c.V0 + 1));
        a.WriteU8(c.S4 + 24, (byte)c.A3);
        a.WriteU8(c.S4 + 25, (byte)c.T0);
        c.V0 = c.A2 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)((sbyte)a.ReadU8(c.V0));
        c.T0 = (uint)((sbyte)a.ReadU8(c.V0 + 1));
        a.WriteU8(c.S4 + 36, (byte)c.A3);
        a.WriteU8(c.S4 + 37, (byte)c.T0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)((sbyte)a.ReadU8(c.V0));
        c.T0 = (uint)((sbyte)a.ReadU8(c.V0 + 1));
        a.WriteU8(c.S4 + 48, (byte)c.A3);
        a.WriteU8(c.S4 + 49, (byte)c.T0);
        // The indices are now scaled by 4 and kept scaled. They select S3 cells for offsets 8,
        // 0x14, 0x20 and 0x2C, and then, re-based on S2, the S2 cells for offsets 4, 0x10, 0x1C
        // and 0x28.
        c.A0 = c.A0 << 2;
        c.V0 = c.A0 + c.S3;
        c.A3 = a.ReadWordLeft(c.A3, c.V0 + 0x3);
        c.A3 = a.ReadWordRight(c.A3, c.V0);
        a.WriteWordLeft(c.S4 + 0xB, c.A3);
        a.WriteWordRight(c.S4 + 0x8, c.A3);
        c.A1 = c.A1 << 2;
        c.V0 = c.A1 + c.S3;
        c.A3 = a.ReadWordLeft(c.A3, c.V0 + 0x3);
        c.A3 = a.ReadWordRight(c.A3, c.V0);
        a.WriteWordLeft(c.S4 + 0x17, c.A3);
        a.WriteWordRight(c.S4 + 0x14, c.A3);
        c.A2 = c.A2 << 2;
        c.V0 = c.A2 + c.S3;
        c.A3 = a.ReadWordLeft(c.A3, c.V0 + 0x3);
        c.A3 = a.ReadWordRight(c.A3, c.V0);
        a.WriteWordLeft(c.S4 + 0x23, c.A3);
        a.WriteWordRight(c.S4 + 0x20, c.A3);
        c.V1 = c.V1 << 2;
        c.V0 = c.V1 + c.S3;
        c.A3 = a.ReadWordLeft(c.A3, c.V0 + 0x3);
        c.A3 = a.ReadWordRight(c.A3, c.V0);
        a.WriteWordLeft(c.S4 + 0x2F, c.A3);
        a.WriteWordRight(c.S4 + 0x2C, c.A3);
        c.A0 = c.A0 + c.S2;
        c.V0 = a.ReadWordLeft(c.V0, c.A0 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.A0);
        a.WriteWordLeft(c.S4 + 0x7, c.V0);
        a.WriteWordRight(c.S4 + 0x4, c.V0);
        c.A1 = c.A1 + c.S2;
        c.V0 = a.ReadWordLeft(c.V0, c.A1 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.A1);
        a.WriteWordLeft(c.S4 + 0x13, c.V0);
        a.WriteWordRight(c.S4 + 0x10, c.V0);
        c.A2 = c.A2 + c.S2;
        c.V0 = a.ReadWordLeft(c.V0, c.A2 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.A2);
        a.WriteWordLeft(c.S4 + 0x1F, c.V0);
        a.WriteWordRight(c.S4 + 0x1C, c.V0);
        c.V1 = c.V1 + c.S2;
        c.V0 = a.ReadWordLeft(c.V0, c.V1 + 0x3);
        c.V0 = a.ReadWordRight(c.V0, c.V1);
        a.WriteWordLeft(c.S4 + 0x2B, c.V0);
        a.WriteWordRight(c.S4 + 0x28, c.V0);
        // The midpoint cells of S2 had only bytes 0..2 written, so byte 7 of the sub-record is
        // taken from the source record rather than from the grid cell.
        c.V0 = a.ReadU8(c.S5 + 7);
        a.WriteU8(c.S4 + 7, (byte)c.V0);
        // Only a depth of exactly 1 stops the recursion and writes output. Any other value
        // recurses with the depth minus one, so callers must pass a depth of at least 1.
        c.V0 = 0x1;
        if (c.T4 != c.V0)
        {
            c.S0 = c.S0 + 0x2;
            goto L2;
        }
        c.S0 = c.S0 + 0x2;
        // The first word of a slot links to the next slot. It is read before the copy overwrites
        // it.
        c.T0 = a.ReadU32(c.T3);
        c.A3 = c.T3;
        c.A2 = c.S4;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 0x4);
            c.A0 = a.ReadU32(c.A2 + 0x8);
            c.A1 = a.ReadU32(c.A2 + 0xC);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 0x4, c.V1);
            a.WriteU32(c.A3 + 0x8, c.A0);
            a.WriteU32(c.A3 + 0xC, c.A1);
            c.A2 = c.A2 + 0x10;
            if (c.A2 == c.FP)
            {
                break;
            }
            c.A3 = c.A3 + 0x10;
        } while(true);
        // After the 0x34-byte copy, the saved link is put back into the slot's first word. The
        // link then becomes the current slot.
        c.A3 = c.A3 + 0x10;
        c.V0 = a.ReadU32(c.A2);
        a.WriteU32(c.A3, c.V0);
        a.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        // When the link is 0 the chain has ended. Output stops even if passes remain, and V0
        // returns 0.
        if (c.T3 != 0x0)
        {
            c.S6 = c.S6 + 0x1;
            goto L3;
        }
        c.S6 = c.S6 + 0x1;
L1:
        c.V0 = 0x0;
        goto L4;
L2:
        c.A0 = c.S4;
        c.A1 = c.T4 - 0x1;
        c.A2 = c.T3;
        c.A3 = c.S7;
        a.WriteU32(c.SP + 0x10, c.T4);
        c.RA = 0x801B08FC;
        BO2_UnkRecursivePrimFunc2(c, m);
        // The callee's return value is the next free slot. If the chain ran out, this is 0, and
        // any further calls at this level return 0 at once.
        c.T3 = c.V0;
        c.T4 = a.ReadU32(c.SP + 0x10);
        c.S6 = c.S6 + 0x1;
L3:
        c.V0 = (uint)((int)c.S6 < 0x4 ? 1 : 0);
        if (c.V0 != 0x0)
        {
            c.V0 = c.T3;
            goto L0;
        }
        c.V0 = c.T3;
L4:
        c.RA = a.ReadU32(c.SP + 0x3C);
        c.FP = a.ReadU32(c.SP + 0x38);
        c.S7 = a.ReadU32(c.SP + 0x34);
        c.S6 = a.ReadU32(c.SP + 0x30);
        c.S5 = a.ReadU32(c.SP + 0x2C);
        c.S4 = a.ReadU32(c.SP + 0x28);
        c.S3 = a.ReadU32(c.SP + 0x24);
        c.S2 = a.ReadU32(c.SP + 0x20);
        c.S1 = a.ReadU32(c.SP + 0x1C);
        c.S0 = a.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x40;
    }


}
