/*
 * Splits one four-corner record into four smaller records, recursively, and writes the finished
 * records into a linked chain of output slots. The corner fields of the source record at A0 repeat
 * every 0xC bytes. They are spread onto three 3x3 grids in the work buffer at A3, and the edge
 * midpoints and centre are filled in by rounded averages. For each of four quadrants, four grid
 * points are chosen through a table of 16-bit indices, and a 0x34-byte record is built from them.
 * A1 counts the levels left: above 1 the record is split again, and at 1 it is copied into the
 * slot at A2. Each slot's first word links to the next slot, and V0 returns the next unused slot,
 * or 0 once the chain runs out.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using M = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled;

public static partial class SoTN_rcen
{
    /// <summary>
    /// Arguments arrive in registers: A0 is the source record, A1 the levels left, A2 the first
    /// output slot and A3 the work buffer. S0-S7, FP and RA are saved in a 0x40-byte frame and
    /// restored at the single exit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCEN_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException unless m really is a PSMemory.
        M mem = (M)m;

        // Frame layout: SP+0x10 keeps A1 across the recursive call, and SP+0x18 to SP+0x3C hold
        // the saved registers.
        c.SP = c.SP - 0x40u;
        mem.WriteU32(c.SP + 0x2Cu, c.S5);
        // The arguments move into S5, T4, T3 and S7 so the argument registers are free as scratch
        // and for setting up the recursive call.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        mem.WriteU32(c.SP + 0x34u, c.S7);
        c.S7 = c.A3;
        mem.WriteU32(c.SP + 0x3Cu, c.RA);
        mem.WriteU32(c.SP + 0x38u, c.FP);
        mem.WriteU32(c.SP + 0x30u, c.S6);
        mem.WriteU32(c.SP + 0x28u, c.S4);
        mem.WriteU32(c.SP + 0x24u, c.S3);
        mem.WriteU32(c.SP + 0x20u, c.S2);
        mem.WriteU32(c.SP + 0x1Cu, c.S1);
        // Without an output slot there is nothing to write, so 0 is returned at once. Deeper
        // levels also stop this way after a leaf has used the last slot.
        if (c.T3 == 0u)
        { mem.WriteU32(c.SP + 0x18u, c.S0); goto L_8001C878; }
        mem.WriteU32(c.SP + 0x18u, c.S0);
        // Work buffer at S4: +0x00 holds the 0x34-byte record being built, +0x34 is grid S2 (nine
        // 4-byte entries), +0x58 is grid S3 (nine 4-byte entries), +0x7C is grid S1 (nine 2-byte
        // entries in 0x14 bytes), and +0x90 is handed to the next level.
        c.S4 = c.S7;
        c.S7 = c.S7 + 0x34u;
        c.S2 = c.S7;
        // Corner words at source offsets 0x4, 0x10, 0x1C and 0x28 become S2 entries 0, 2, 6 and 8
        // (offsets 0, 8, 0x18, 0x20). Each Left/Right pair moves one whole 32-bit word, even at an
        // unaligned address.
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + (uint)0x7);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + (uint)0x4);
        mem.WriteWordLeft(c.S2 + (uint)0x3, c.V0);
        mem.WriteWordRight(c.S2 + (uint)0x0, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + (uint)0x13);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + (uint)0x10);
        mem.WriteWordLeft(c.S2 + (uint)0xB, c.V0);
        mem.WriteWordRight(c.S2 + (uint)0x8, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + (uint)0x1F);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + (uint)0x1C);
        mem.WriteWordLeft(c.S2 + (uint)0x1B, c.V0);
        mem.WriteWordRight(c.S2 + (uint)0x18, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + (uint)0x2B);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + (uint)0x28);
        mem.WriteWordLeft(c.S2 + (uint)0x23, c.V0);
        mem.WriteWordRight(c.S2 + (uint)0x20, c.V0);
        c.S7 = c.S7 + 0x24u;
        c.S3 = c.S7;
        c.S7 = c.S7 + 0x24u;
        c.S1 = c.S7;
        c.S7 = c.S7 + 0x14u;
        // Sets the source start, destination and end (source+0x30) for the record copy loop below.
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = c.S5 + 0x30u;
        // Fills entry 1 from entries 0 and 2, entry 7 from 6 and 8, entry 3 from 0 and 6, and
        // entry 5 from 2 and 8. The centre, entry 4, comes from entries 3 and 5. Only the low
        // three bytes are averaged, byte by byte, as (a + b + 1) >> 1, so halves round up: 10 and
        // 15 give 13. Byte 3 of these computed entries is never written.
        c.V0 = mem.ReadU8(c.S2 + (uint)0x0);
        c.V1 = mem.ReadU8(c.S2 + (uint)0x8);
        c.A0 = mem.ReadU8(c.S2 + (uint)0x9);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1u;
        c.V1 = mem.ReadU8(c.S2 + (uint)0x1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + (uint)0x4, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + (uint)0x2);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = mem.ReadU8(c.S2 + (uint)0xA);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + (uint)0x5, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + (uint)0x18);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.A0 = mem.ReadU8(c.S2 + (uint)0x20);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + (uint)0x6, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + (uint)0x19);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = mem.ReadU8(c.S2 + (uint)0x21);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + (uint)0x1C, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + (uint)0x1A);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.A0 = mem.ReadU8(c.S2 + (uint)0x22);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + (uint)0x1D, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + (uint)0x0);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = mem.ReadU8(c.S2 + (uint)0x18);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + (uint)0x1E, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + (uint)0x1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.A0 = mem.ReadU8(c.S2 + (uint)0x19);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + (uint)0x0C, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + (uint)0x2);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = mem.ReadU8(c.S2 + (uint)0x1A);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + (uint)0x0D, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + (uint)0x0E, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + (uint)0x8);
        c.V1 = mem.ReadU8(c.S2 + (uint)0x20);
        c.A0 = mem.ReadU8(c.S2 + (uint)0x21);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1u;
        c.V1 = mem.ReadU8(c.S2 + (uint)0x9);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + (uint)0x14, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + (uint)0xA);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = mem.ReadU8(c.S2 + (uint)0x22);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + (uint)0x15, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + (uint)0x0C);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.A0 = mem.ReadU8(c.S2 + (uint)0x14);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + (uint)0x16, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + (uint)0x15);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = mem.ReadU8(c.S2 + (uint)0x0D);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + (uint)0x10, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + (uint)0x16);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 0x1u;
        c.V0 = mem.ReadU8(c.S2 + (uint)0x0E);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU8(c.S2 + (uint)0x11, (byte)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + (uint)0x12, (byte)c.V0);
        // The byte pairs at source 0xC, 0x18, 0x24 and 0x30 become entries 0, 2, 6 and 8 of grid
        // S1, at 2 bytes per entry.
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + (uint)0xC);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + (uint)0xD);
        mem.WriteU8(c.S1 + (uint)0x0, (byte)c.V0);
        mem.WriteU8(c.S1 + (uint)0x1, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + (uint)0x18);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + (uint)0x19);
        mem.WriteU8(c.S1 + (uint)0x4, (byte)c.V0);
        mem.WriteU8(c.S1 + (uint)0x5, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + (uint)0x24);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + (uint)0x25);
        mem.WriteU8(c.S1 + (uint)0xC, (byte)c.V0);
        mem.WriteU8(c.S1 + (uint)0xD, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + (uint)0x30);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + (uint)0x31);
        mem.WriteU8(c.S1 + (uint)0x10, (byte)c.V0);
        mem.WriteU8(c.S1 + (uint)0x11, (byte)c.V1);
        // Applies the same midpoint and centre rule to both bytes of each S1 entry. The bytes are
        // read unsigned here, so 250 and 4 average to 127.
        c.V0 = mem.ReadU8(c.S1 + (uint)0x0);
        c.V1 = mem.ReadU8(c.S1 + (uint)0x4);
        c.A0 = mem.ReadU8(c.S1 + (uint)0x5);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1u;
        c.V1 = mem.ReadU8(c.S1 + (uint)0x1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + (uint)0x2, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + (uint)0xC);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = mem.ReadU8(c.S1 + (uint)0x10);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + (uint)0x3, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + (uint)0x0E, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + (uint)0xD);
        c.V1 = mem.ReadU8(c.S1 + (uint)0x11);
        c.A0 = mem.ReadU8(c.S1 + (uint)0xC);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1u;
        c.V1 = mem.ReadU8(c.S1 + (uint)0x0);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + (uint)0x0F, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + (uint)0x1);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = mem.ReadU8(c.S1 + (uint)0xD);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + (uint)0x6, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S1 + (uint)0x4);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.A0 = mem.ReadU8(c.S1 + (uint)0x10);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + (uint)0x7, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + (uint)0x5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = mem.ReadU8(c.S1 + (uint)0x11);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + (uint)0xA, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S1 + (uint)0x6);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.A0 = mem.ReadU8(c.S1 + (uint)0xA);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + (uint)0xB, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + (uint)0x7);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = mem.ReadU8(c.S1 + (uint)0xB);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + (uint)0x8, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + (uint)0x9, (byte)c.V0);
        // Words at source 0x8, 0x14, 0x20 and 0x2C become the corner entries of grid S3.
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + (uint)0xB);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + (uint)0x8);
        mem.WriteWordLeft(c.S3 + (uint)0x3, c.V0);
        mem.WriteWordRight(c.S3 + (uint)0x0, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + (uint)0x17);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + (uint)0x14);
        mem.WriteWordLeft(c.S3 + (uint)0xB, c.V0);
        mem.WriteWordRight(c.S3 + (uint)0x8, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + (uint)0x23);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + (uint)0x20);
        mem.WriteWordLeft(c.S3 + (uint)0x1B, c.V0);
        mem.WriteWordRight(c.S3 + (uint)0x18, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + (uint)0x2f);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + (uint)0x2C);
        mem.WriteWordLeft(c.S3 + (uint)0x23, c.V0);
        mem.WriteWordRight(c.S3 + (uint)0x20, c.V0);
        // S3 entries hold two signed 16-bit halves, averaged separately with the same rule. Sign
        // extension plus the arithmetic shift keep negatives right: -3 and -4 give (-3 - 4 + 1) >>
        // 1 = -3, and -3 and 4 give 1.
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x8);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0xA);
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 + 0x1u;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x2);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + (uint)0x4, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + (uint)0x6, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x18);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x20);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x22);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1u;
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x1A);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + (uint)0x1C, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x0);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x18);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + (uint)0x1E, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x2);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x1A);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + (uint)0x0C, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x8);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x20);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + (uint)0x0E, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + (uint)0xA);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x22);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + (uint)0x14, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x14);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0xc);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + (uint)0x16, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + (uint)0x16);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 0x1u;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + (uint)0xe);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU16(c.S3 + (uint)0x10, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + (uint)0x12, (ushort)c.V0);
    // Copies the source record into S4 in 16-byte steps. The loop stops when A2 reaches
    // source+0x30, and the word at 0x30 is copied after it, for 0x34 bytes in all. The quadrant
    // passes overwrite only the corner fields, so bytes 0-3 and byte 7 carry over from the source.
    L_8001BF50:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2 + (uint)0x0);
        c.V1 = mem.ReadU32(c.A2 + (uint)0x4);
        c.A0 = mem.ReadU32(c.A2 + (uint)0x8);
        c.A1 = mem.ReadU32(c.A2 + (uint)0xC);
        mem.WriteU32(c.A3 + (uint)0x0, c.V0);
        mem.WriteU32(c.A3 + (uint)0x4, c.V1);
        mem.WriteU32(c.A3 + (uint)0x8, c.A0);
        mem.WriteU32(c.A3 + (uint)0xC, c.A1);
        c.A2 = c.A2 + 0x10u;
        if (c.A2 == c.T0)
        { goto L_8001BF88; }
        c.A3 = c.A3 + 0x10u;
        goto L_8001BF50;
    L_8001BF88:
        c.A3 = c.A3 + 0x10u;
        c.V0 = mem.ReadU32(c.A2 + (uint)0x0);
        mem.WriteU32(c.A3 + (uint)0x0, c.V0);
        // S0 walks a table of signed 16-bit grid indices at a fixed address, four indices per
        // quadrant. S6 counts quadrants from 0 to 3, and FP marks where the leaf copy ends.
        c.S0 = (uint)0x80180000;
        c.S0 = c.S0 + 0x1478u;
        c.S6 = 0u;
        c.FP = c.S4 + 0x30u;
    // One quadrant per pass. Each of the four indices k picks entry k from all three grids, at
    // byte offset 2k in S1 and 4k in S2 and S3, to fill one corner of the record. S0 steps past
    // the fourth index only at the branch below, so each pass uses 8 bytes of the table.
    L_8001BFB0:
        Interrupts.Poll(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + (uint)0x0);
        c.S0 = c.S0 + 0x2u;
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + (uint)0x0);
        c.S0 = c.S0 + 0x2u;
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + (uint)0x0);
        c.S0 = c.S0 + 0x2u;
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + (uint)0x0);
        // Corner n takes its S1 byte pair at record offset 0xC + 0xC*n.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + (uint)0x0);
        c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + (uint)0x1);
        mem.WriteU8(c.S4 + (uint)0xC, (byte)c.A3);
        mem.WriteU8(c.S4 + (uint)0xD, (byte)c.T0);
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + (uint)0x0);
        c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + (uint)0x1);
        mem.WriteU8(c.S4 + (uint)0x18, (byte)c.A3);
        mem.WriteU8(c.S4 + (uint)0x19, (byte)c.T0);
        c.V0 = c.A2 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + (uint)0x0);
        c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + (uint)0x1);
        mem.WriteU8(c.S4 + (uint)0x24, (byte)c.A3);
        mem.WriteU8(c.S4 + (uint)0x25, (byte)c.T0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + (uint)0x0);
        c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + (uint)0x1);
        mem.WriteU8(c.S4 + (uint)0x30, (byte)c.A3);
        mem.WriteU8(c.S4 + (uint)0x31, (byte)c.T0);
        // Shifting each index left by 2 gives its offset into the 4-byte grids, and the shifted
        // values are reused for S2 further down.
        c.A0 = c.A0 << 2;
        c.V0 = c.A0 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + (uint)0x3);
        c.A3 = mem.ReadWordRight(c.A3, c.V0 + (uint)0x0);
        mem.WriteWordLeft(c.S4 + (uint)0xB, c.A3);
        mem.WriteWordRight(c.S4 + (uint)0x8, c.A3);
        c.A1 = c.A1 << 2;
        c.V0 = c.A1 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + (uint)0x3);
        c.A3 = mem.ReadWordRight(c.A3, c.V0 + (uint)0x0);
        mem.WriteWordLeft(c.S4 + (uint)0x17, c.A3);
        mem.WriteWordRight(c.S4 + (uint)0x14, c.A3);
        c.A2 = c.A2 << 2;
        c.V0 = c.A2 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + (uint)0x3);
        c.A3 = mem.ReadWordRight(c.A3, c.V0 + (uint)0x0);
        mem.WriteWordLeft(c.S4 + (uint)0x23, c.A3);
        mem.WriteWordRight(c.S4 + (uint)0x20, c.A3);
        c.V1 = c.V1 << 2;
        c.V0 = c.V1 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + (uint)0x3);
        c.A3 = mem.ReadWordRight(c.A3, c.V0 + (uint)0x0);
        mem.WriteWordLeft(c.S4 + (uint)0x2F, c.A3);
        mem.WriteWordRight(c.S4 + (uint)0x2C, c.A3);
        c.A0 = c.A0 + c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.A0 + (uint)0x3);
        c.V0 = mem.ReadWordRight(c.V0, c.A0 + (uint)0x0);
        mem.WriteWordLeft(c.S4 + (uint)0x7, c.V0);
        mem.WriteWordRight(c.S4 + (uint)0x4, c.V0);
        c.A1 = c.A1 + c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + (uint)0x3);
        c.V0 = mem.ReadWordRight(c.V0, c.A1 + (uint)0x0);
        mem.WriteWordLeft(c.S4 + (uint)0x13, c.V0);
        mem.WriteWordRight(c.S4 + (uint)0x10, c.V0);
        c.A2 = c.A2 + c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.A2 + (uint)0x3);
        c.V0 = mem.ReadWordRight(c.V0, c.A2 + (uint)0x0);
        mem.WriteWordLeft(c.S4 + (uint)0x1F, c.V0);
        mem.WriteWordRight(c.S4 + (uint)0x1C, c.V0);
        c.V1 = c.V1 + c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.V1 + (uint)0x3);
        c.V0 = mem.ReadWordRight(c.V0, c.V1 + (uint)0x0);
        mem.WriteWordLeft(c.S4 + (uint)0x2B, c.V0);
        mem.WriteWordRight(c.S4 + (uint)0x28, c.V0);
        // Copying an S2 word also writes record byte 7 from the entry's byte 3, which midpoint and
        // centre entries never set. Byte 7 is therefore copied again from the source record.
        c.V0 = mem.ReadU8(c.S5 + (uint)0x7);
        mem.WriteU8(c.S4 + (uint)0x7, (byte)c.V0);
        // With one level left the quadrant is final and goes to the output slot; otherwise it is
        // split again.
        c.V0 = 0x1u;
        if (c.T4 != c.V0)
        { c.S0 = c.S0 + 0x2u; goto L_Recurse; }
        c.S0 = c.S0 + 0x2u;
        // The slot's first word links to the next slot, so it is read before the copy overwrites
        // it and written back afterwards.
        c.T0 = mem.ReadU32(c.T3 + (uint)0x0);
        c.A3 = c.T3;
        c.A2 = c.S4;
    // Copies the 0x34-byte record from S4 into the slot, in the same pattern as the earlier copy,
    // ending at S4+0x30.
    L_8001C354:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.A2 + (uint)0x0);
        c.V1 = mem.ReadU32(c.A2 + (uint)0x4);
        c.A0 = mem.ReadU32(c.A2 + (uint)0x8);
        c.A1 = mem.ReadU32(c.A2 + (uint)0xC);
        mem.WriteU32(c.A3 + (uint)0x0, c.V0);
        mem.WriteU32(c.A3 + (uint)0x4, c.V1);
        mem.WriteU32(c.A3 + (uint)0x8, c.A0);
        mem.WriteU32(c.A3 + (uint)0xC, c.A1);
        c.A2 = c.A2 + 0x10u;
        if (c.A2 == c.FP)
        { goto L_8001C38C; }
        c.A3 = c.A3 + 0x10u;
        goto L_8001C354;
    L_8001C38C:
        c.A3 = c.A3 + 0x10u;
        c.V0 = mem.ReadU32(c.A2 + (uint)0x0);
        mem.WriteU32(c.A3 + (uint)0x0, c.V0);
        // Puts the link back and moves T3 to the next slot; a zero link means the chain is used
        // up.
        mem.WriteU32(c.T3 + (uint)0x0, c.T0);
        c.T3 = c.T0;
        // When slots run out, the remaining quadrants are skipped and 0 is returned. The caller
        // then carries on with T3 = 0, so each later recursive call returns 0 at the entry check.
        if (c.T3 != 0u)
        { goto L_8001C3A8; }
        c.S6 = c.S6 + 0x1u;
    L_8001C878:
        c.V0 = 0u;
        goto L_8001C8CC;
    // Recurses on the quadrant record with one level fewer, the current slot, and the work buffer
    // just past this level's 0x90 bytes, so levels never share grids. Depth L needs L*0x90 bytes
    // of work buffer and produces 4^L records, for example 16 records for L = 2.
    L_Recurse:
        c.A0 = c.S4;
        c.A1 = c.T4 - 0x1u;
        c.A2 = c.T3;
        c.A3 = c.S7;
        // T4 is a scratch register that the callee overwrites, so it is kept in the frame over the
        // call and reloaded afterwards.
        mem.WriteU32(c.SP + 0x10u, c.T4);
        // The callee saves RA in its own frame and restores it on exit, so this level's return
        // address also stays in this frame.
        c.RA = (uint)0x801A9704;
        RCEN_UnkRecursivePrimFunc2(c, m);
        c.T3 = c.V0;
        c.T4 = mem.ReadU32(c.SP + (uint)0x10);
    // Moves to the next quadrant until four are done. T3, the next free slot, is also the result
    // kept in V0.
    L_8001C3A8:
        c.S6 = c.S6 + 0x1u;
        c.V0 = (int)c.S6 < 0x4 ? 1u : 0u;
        if (c.V0 != 0u)
        { c.V0 = c.T3; goto L_8001BFB0; }
        c.V0 = c.T3;
    // Common exit: restores RA, FP and S0-S7 from the frame and releases the 0x40 bytes; V0
    // already holds the result.
    L_8001C8CC:
        c.RA = mem.ReadU32(c.SP + (uint)0x3C);
        c.FP = mem.ReadU32(c.SP + (uint)0x38);
        c.S7 = mem.ReadU32(c.SP + (uint)0x34);
        c.S6 = mem.ReadU32(c.SP + (uint)0x30);
        c.S5 = mem.ReadU32(c.SP + (uint)0x2C);
        c.S4 = mem.ReadU32(c.SP + (uint)0x28);
        c.S3 = mem.ReadU32(c.SP + (uint)0x24);
        c.S2 = mem.ReadU32(c.SP + (uint)0x20);
        c.S1 = mem.ReadU32(c.SP + (uint)0x1C);
        c.S0 = mem.ReadU32(c.SP + (uint)0x18);
        c.SP = c.SP + 0x40u;
    }
}
