/*
 * Splits the 52-byte record at A0 into four quarter records. Each quarter goes either to the
 * routine at 0x801B272C or into the nodes of a chain that starts at A2. From the record's four
 * corner entries it builds three 3x3 grids in the workspace at A3: four-byte entries with three
 * averaged bytes, byte pairs, and signed halfword pairs. Each edge midpoint and the centre is the
 * rounded mean of its neighbours. A fixed index table then picks the four corners of each quarter,
 * which are laid over a copy of the original record at the workspace base. While A1 is not 1, each
 * quarter is passed on with A1 minus 1. At 1 it is copied into the current node, and the chain
 * advances through each node's first word. The return value is the next unused node, or 0 when the
 * chain is empty or runs out.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

public static partial class SoTN_bo6
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_bo6(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;

        // Prologue
        c.SP = c.SP - 64;
        // The 64-byte frame keeps S0-S7, FP and RA at SP+24 to SP+60. SP+16 stays free and later
        // holds T4 across the nested call.
        mem.WriteU32(c.SP + 44, c.S5);
        // S5 is the source record, T4 the depth, T3 the current chain node and S7 the workspace
        // base. A3 is kept in S7 so that S4 can take it later.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        mem.WriteU32(c.SP + 52, c.S7);
        c.S7 = c.A3;
        mem.WriteU32(c.SP + 60, c.RA);
        mem.WriteU32(c.SP + 56, c.FP);
        mem.WriteU32(c.SP + 48, c.S6);
        mem.WriteU32(c.SP + 40, c.S4);
        mem.WriteU32(c.SP + 36, c.S3);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 28, c.S1);
        // An empty chain returns 0 at once and touches no memory beyond the frame. S0 is stored on
        // both paths so the shared epilogue restores a valid value.
        if (c.T3 == 0)
        {
            mem.WriteU32(c.SP + 24, c.S0);
            c.V0 = 0;
        }
        else
        {
            mem.WriteU32(c.SP + 24, c.S0);
            // Workspace layout: S4+0 holds a 52-byte record, S2 = S4+52 a 36-byte grid, S3 = S4+88
            // a 36-byte grid, S1 = S4+124 an 18-byte grid. S7 = S4+144 is free space handed to the
            // nested call.
            c.S4 = c.S7;
            c.S7 = c.S7 + 52;
            c.S2 = c.S7;
            // Each left/right pair copies an unaligned word. The words at record offsets 4, 16, 28
            // and 40 (stride 12) become corner entries 0, 2, 6 and 8 at S2+0, +8, +24 and +32.
            // Entry k of this grid lives at S2 + 4k.
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 7);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 4);
            mem.WriteWordLeft(c.S2 + 3, c.V0);
            mem.WriteWordRight(c.S2, c.V0);
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 19);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 16);
            mem.WriteWordLeft(c.S2 + 11, c.V0);
            mem.WriteWordRight(c.S2 + 8, c.V0);
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 31);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 28);
            mem.WriteWordLeft(c.S2 + 27, c.V0);
            mem.WriteWordRight(c.S2 + 24, c.V0);
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 43);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 40);
            mem.WriteWordLeft(c.S2 + 35, c.V0);
            mem.WriteWordRight(c.S2 + 32, c.V0);
            c.S7 = c.S7 + 36;
            c.S3 = c.S7;
            c.S7 = c.S7 + 36;
            c.S1 = c.S7;
            c.S7 = c.S7 + 20;
            // These are the source, destination and stop address of the copy loop further down.
            // The grid code in between uses only V0, V1 and A0, so they are still intact there.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 48;
            // Each midpoint byte is (a + b + 1) >> 1 over unsigned bytes, for example 10 and 13
            // give 12. Entry 1 comes from 0 and 2, entry 7 from 6 and 8, entry 3 from 0 and 6,
            // entry 5 from 2 and 8. Only bytes 0 to 2 of an entry are computed.
            c.V0 = mem.ReadU8(c.S2 + 0);
            c.V1 = mem.ReadU8(c.S2 + 8);
            c.A0 = mem.ReadU8(c.S2 + 9);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU8(c.S2 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 4, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 10);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 5, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S2 + 32);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 6, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 25);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 33);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 28, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 26);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S2 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 29, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 30, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S2 + 25);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 12, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 13, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 14, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 8);
            c.V1 = mem.ReadU8(c.S2 + 32);
            c.A0 = mem.ReadU8(c.S2 + 33);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU8(c.S2 + 9);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 20, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 10);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 34);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 21, (byte)c.V1);
            // The centre, entry 4 at S2+16, averages entries 3 and 5. It has to come after both
            // are written at S2+12 and S2+20, or it would read old workspace bytes.
            c.V1 = mem.ReadU8(c.S2 + 12);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S2 + 20);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 22, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 21);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S2 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 16, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = mem.ReadU8(c.S2 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            mem.WriteU8(c.S2 + 17, (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 18, (byte)c.V0);
            // The byte pairs at record offsets 12, 24, 36 and 48 become entries 0, 2, 6 and 8 of
            // the S1 grid, which has a stride of 2. A sign-extending load followed by a byte store
            // leaves each byte unchanged.
            c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 12);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 13);
            mem.WriteU8(c.S1 + 0, (byte)c.V0);
            mem.WriteU8(c.S1 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 24);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 25);
            mem.WriteU8(c.S1 + 4, (byte)c.V0);
            mem.WriteU8(c.S1 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 36);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 37);
            mem.WriteU8(c.S1 + 12, (byte)c.V0);
            mem.WriteU8(c.S1 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 48);
            c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 49);
            mem.WriteU8(c.S1 + 16, (byte)c.V0);
            mem.WriteU8(c.S1 + 17, (byte)c.V1);
            // The bytes are read back unsigned for averaging, so 200 and 255 give (200 + 255 + 1)
            // >> 1 = 228. The order is the same as the first grid: entries 1, 7, 3 and 5, then the
            // centre from 3 and 5.
            c.V0 = mem.ReadU8(c.S1 + 0);
            c.V1 = mem.ReadU8(c.S1 + 4);
            c.A0 = mem.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU8(c.S1 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 2, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S1 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 14, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 13);
            c.V1 = mem.ReadU8(c.S1 + 17);
            c.A0 = mem.ReadU8(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = mem.ReadU8(c.S1 + 0);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 15, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S1 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 6, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S1 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S1 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 10, (byte)c.V1);
            // The centre pair at S1+8 and S1+9 is built from entry 3 (S1+6, S1+7) and entry 5
            // (S1+10, S1+11). Both are written just above, which is why it comes last.
            c.V1 = mem.ReadU8(c.S1 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = mem.ReadU8(c.S1 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 11, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = mem.ReadU8(c.S1 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 9, (byte)c.V0);
            // The words at record offsets 8, 20, 32 and 44 become corner entries 0, 2, 6 and 8 of
            // the S3 grid, which uses the same 4-byte stride as the S2 grid.
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 11);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 8);
            mem.WriteWordLeft(c.S3 + 3, c.V0);
            mem.WriteWordRight(c.S3, c.V0);
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 23);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 20);
            mem.WriteWordLeft(c.S3 + 11, c.V0);
            mem.WriteWordRight(c.S3 + 8, c.V0);
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 35);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 32);
            mem.WriteWordLeft(c.S3 + 27, c.V0);
            mem.WriteWordRight(c.S3 + 24, c.V0);
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 47);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 44);
            mem.WriteWordLeft(c.S3 + 35, c.V0);
            mem.WriteWordRight(c.S3 + 32, c.V0);
            // Here each entry is two signed halfwords, averaged separately with an arithmetic
            // shift. -3 and 4 give (-3 + 4 + 1) >> 1 = 1, and -5 and -2 give -6 >> 1 = -3, so
            // halves round toward positive infinity.
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 10);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 4, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 24);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 28, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 30, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 32);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 14, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 10);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 20, (ushort)c.V0);
            // Entry 5's first half is read straight back after the store above. The centre halves
            // at S3+16 and S3+18 depend on entries 3 and 5 being final.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 20);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 12);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 22, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            mem.WriteU16(c.S3 + 16, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 18, (ushort)c.V0);
            // The loop copies 16 bytes per pass. Three passes cover record bytes 0 to 47 into S4,
            // then the word at offset 48 follows, for 52 bytes in all. A3 is not advanced on the
            // pass that breaks, hence the extra 16.
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2 + 0);
                c.V1 = mem.ReadU32(c.A2 + 4);
                c.A0 = mem.ReadU32(c.A2 + 8);
                c.A1 = mem.ReadU32(c.A2 + 12);
                mem.WriteU32(c.A3 + 0, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 = c.A3 + 16;
            } while (true);
            c.A3 = c.A3 + 16;
            c.V0 = mem.ReadU32(c.A2 + 0);
            mem.WriteU32(c.A3 + 0, c.V0);
            // S0 walks a table of signed halfword grid indices at this fixed address, four per
            // pass. S6 counts the passes. FP = S4+48 is the stop address for the leaf copy.
            c.S0 = 0x80180000;
            c.S0 = c.S0 + 0x10D4;
            c.S6 = 0;
            c.FP = c.S4 + 48;
            while (true)
            {
                Interrupts.Poll(c, m);
                // The fourth read leaves S0 on that index. Each branch below adds the last 2, so
                // S0 moves 8 bytes per pass.
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 2;
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 2;
                c.A2 = (uint)(short)mem.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 2;
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0);
                // Grid index i selects S1 + 2i, S3 + 4i and S2 + 4i. For example, index 4 is the
                // centre of all three grids. The values are stored at the record's own offsets, so
                // S4 again holds a record with the source's layout.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 12, (byte)c.A3);
                mem.WriteU8(c.S4 + 13, (byte)c.T0);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 24, (byte)c.A3);
                mem.WriteU8(c.S4 + 25, (byte)c.T0);
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 36, (byte)c.A3);
                mem.WriteU8(c.S4 + 37, (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 48, (byte)c.A3);
                mem.WriteU8(c.S4 + 49, (byte)c.T0);
                // The indices are scaled by 4 once. They are added to S3 here and to S2 below,
                // which is why each sum goes into V0 and the scaled index is reused.
                c.A0 = c.A0 << 2;
                c.V0 = c.A0 + c.S3;
                c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0);
                mem.WriteWordLeft(c.S4 + 11, c.A3);
                mem.WriteWordRight(c.S4 + 8, c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = c.A1 + c.S3;
                c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0);
                mem.WriteWordLeft(c.S4 + 23, c.A3);
                mem.WriteWordRight(c.S4 + 20, c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0);
                mem.WriteWordLeft(c.S4 + 35, c.A3);
                mem.WriteWordRight(c.S4 + 32, c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.S3;
                c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0);
                mem.WriteWordLeft(c.S4 + 47, c.A3);
                mem.WriteWordRight(c.S4 + 44, c.A3);
                c.A0 = c.A0 + c.S2;
                c.V0 = mem.ReadWordLeft(c.V0, c.A0 + 3);
                c.V0 = mem.ReadWordRight(c.V0, c.A0 + 0);
                mem.WriteWordLeft(c.S4 + 7, c.V0);
                mem.WriteWordRight(c.S4 + 4, c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
                c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0);
                mem.WriteWordLeft(c.S4 + 19, c.V0);
                mem.WriteWordRight(c.S4 + 16, c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
                c.V0 = mem.ReadWordRight(c.V0, c.A2 + 0);
                mem.WriteWordLeft(c.S4 + 31, c.V0);
                mem.WriteWordRight(c.S4 + 28, c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = mem.ReadWordLeft(c.V0, c.V1 + 3);
                c.V0 = mem.ReadWordRight(c.V0, c.V1 + 0);
                mem.WriteWordLeft(c.S4 + 43, c.V0);
                mem.WriteWordRight(c.S4 + 40, c.V0);
                // Byte 3 of the averaged S2 entries is never computed. Restoring the source's byte
                // at offset 7 gives every quarter that byte from the original record. Bytes 0 to 3
                // and the unused bytes of each 12-byte group keep the values copied from the
                // source.
                c.V0 = mem.ReadU8(c.S5 + 7);
                mem.WriteU8(c.S4 + 7, (byte)c.V0);
                // Only a depth of exactly 1 takes the leaf branch. Any other value passes the
                // quarter on.
                c.V0 = 1;
                if (c.T4 != c.V0)
                {
                    c.S0 = c.S0 + 2;
                    c.A0 = c.S4;
                    // The quarter in S4 is passed with depth T4 - 1, the current node and the free
                    // space past the grids. The result becomes the new current node.
                    c.A1 = c.T4 - 1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    // T4 is spilled to the frame and reloaded after the call. The S registers and
                    // FP, which hold the grids, table pointer and pass count, are expected to
                    // survive the call unchanged.
                    mem.WriteU32(c.SP + 16, c.T4);
                    c.RA = 0x801B2DE0;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B272C);
                    c.T3 = c.V0;
                    c.T4 = mem.ReadU32(c.SP + 16);
                    c.S6 = c.S6 + 1;
                }
                else
                {
                    c.S0 = c.S0 + 2;
                    // The node's first word is the link to the next node. It is read before the
                    // copy because the copy overwrites it with record bytes 0 to 3.
                    c.T0 = mem.ReadU32(c.T3 + 0);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    // This is the same 52-byte copy as above, from S4 into the node, stopping when
                    // the source reaches FP.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU32(c.A2 + 0);
                        c.V1 = mem.ReadU32(c.A2 + 4);
                        c.A0 = mem.ReadU32(c.A2 + 8);
                        c.A1 = mem.ReadU32(c.A2 + 12);
                        mem.WriteU32(c.A3 + 0, c.V0);
                        mem.WriteU32(c.A3 + 4, c.V1);
                        mem.WriteU32(c.A3 + 8, c.A0);
                        mem.WriteU32(c.A3 + 12, c.A1);
                        c.A2 = c.A2 + 16;
                        if (c.A2 == c.FP)
                        {
                            break;
                        }
                        c.A3 = c.A3 + 16;
                    } while (true);
                    c.A3 = c.A3 + 16;
                    c.V0 = mem.ReadU32(c.A2 + 0);
                    mem.WriteU32(c.A3 + 0, c.V0);
                    // Putting the saved link back keeps the chain intact. T3 then advances to the
                    // next node.
                    mem.WriteU32(c.T3 + 0, c.T0);
                    c.T3 = c.T0;
                    c.S6 = c.S6 + 1;
                    // A zero link ends the chain. The function returns 0 at once, and any
                    // remaining quarters are not written.
                    if (c.T3 == 0)
                    {
                        c.V0 = 0;
                        break;
                    }
                }
                // After four passes the next unused node is returned. At depth 1 with at least
                // five nodes, four are filled and the fifth node's address comes back.
                c.V0 = (uint)(((int)c.S6 < 4) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.T3;
                    break;
                }
                c.V0 = c.T3;
            }
        }

        // Every path ends here, restoring the saved registers and releasing the 64-byte frame,
        // with the result left in V0.
        c.RA = mem.ReadU32(c.SP + 60);
        c.FP = mem.ReadU32(c.SP + 56);
        c.S7 = mem.ReadU32(c.SP + 52);
        c.S6 = mem.ReadU32(c.SP + 48);
        c.S5 = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
