/*
 * Splits one four-vertex record into four smaller ones, recursively, and writes the results into a
 * linked list of output records. The source record at A0 holds four vertices at stride 0xc, each
 * with a 4-byte value at +4, a pair of signed halfwords at +8 and a byte pair at +0xc. For each
 * field the method builds a 3x3 grid in scratch memory at A3, filling edge midpoints and the
 * centre by rounded averages of the corners. A table of grid indices then picks four grid points
 * for each sub-record. When A1 is not 1, each sub-record goes to a recursive call with A1 minus 1
 * and scratch 0x90 bytes further on; when A1 is 1, it is copied into the next list node, starting
 * at A2. V0 returns the next unused node, or 0 once the list runs out or if A2 was 0 on entry.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_bo7
{
    /// <summary>
    /// Arguments arrive the way the native call passes them: A0 is the source record, A1 the depth,
    /// A2 the first output node and A3 the scratch area. The result is left in V0, and S0–S7, FP,
    /// RA and SP are restored before the method returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Opens a 0x40-byte frame. SP+0x18 to SP+0x3c hold the saved S0–S7, FP and RA, and SP+0x10
        // keeps the depth across the recursive call.
        c.SP -= 0x40u;
        ps.WriteU32(c.SP + 0x2c, c.S5);
        // The arguments move into S5, T4, T3 and S7 because A0–A3 are reused as temporaries below
        // and as the recursive call's own arguments.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        ps.WriteU32(c.SP + 0x34, c.S7);
        c.S7 = c.A3;
        ps.WriteU32(c.SP + 0x3c, c.RA);
        ps.WriteU32(c.SP + 0x38, c.FP);
        ps.WriteU32(c.SP + 0x30, c.S6);
        ps.WriteU32(c.SP + 0x28, c.S4);
        ps.WriteU32(c.SP + 0x24, c.S3);
        ps.WriteU32(c.SP + 0x20, c.S2);
        ps.WriteU32(c.SP + 0x1c, c.S1);
        // A zero output node leaves nowhere to write, so the method returns 0 without touching
        // scratch or the list. A recursive call made after the list has run out also ends here.
        if (c.T3 == 0u)
        {
            ps.WriteU32(c.SP + 0x18, c.S0);
            c.V0 = 0u;
        }
        else
        {
            ps.WriteU32(c.SP + 0x18, c.S0);
            // Scratch layout: S4 = A3 holds the current sub-record (0x34 bytes), S2 = A3+0x34 the
            // 4-byte-value grid, S3 = A3+0x58 the halfword-pair grid and S1 = A3+0x7c the
            // byte-pair grid. S7 ends at A3+0x90, the scratch handed to the next level, so scratch
            // needs 0x90 bytes per level of depth.
            c.S4 = c.S7;
            c.S7 = c.S7 + 0x34;
            c.S2 = c.S7;
            // Each left/right pair moves one 4-byte value without needing word alignment. The
            // corner values at source +4, +0x10, +0x1c and +0x28 land in grid slots 0, 2, 6 and 8
            // (offsets 0, 8, 0x18 and 0x20, with 4-byte slots and 0xc-byte rows).
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x7);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x4);
            ps.WriteWordLeft(c.S2 + 0x3, c.V0);
            ps.WriteWordRight(c.S2, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x13);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x10);
            ps.WriteWordLeft(c.S2 + 0xb, c.V0);
            ps.WriteWordRight(c.S2 + 0x8, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x1f);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x1c);
            ps.WriteWordLeft(c.S2 + 0x1b, c.V0);
            ps.WriteWordRight(c.S2 + 0x18, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x2b);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x28);
            ps.WriteWordLeft(c.S2 + 0x23, c.V0);
            ps.WriteWordRight(c.S2 + 0x20, c.V0);
            c.S7 = c.S7 + 0x24;
            c.S3 = c.S7;
            c.S7 = c.S7 + 0x24;
            c.S1 = c.S7;
            c.S7 = c.S7 + 0x14;
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 0x30;
            // Midpoints average only bytes 0–2 of each slot, as (a+b+1)>>1, so byte 3 of a
            // non-corner slot keeps whatever scratch already held. For example, 10 and 13 give
            // (10+13+1)>>1 = 12. The order is top slot 1 from slots 0 and 2, then bottom slot 7,
            // then left slot 3.
            c.V0 = ps.ReadU8(c.S2 + 0x0);
            c.V1 = ps.ReadU8(c.S2 + 0x8);
            c.A0 = ps.ReadU8(c.S2 + 0x9);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ps.ReadU8(c.S2 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x4, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 0xa);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0x5, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 0x18);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S2 + 0x20);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x6, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x19);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 0x21);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0x1c, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 0x1a);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S2 + 0x22);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x1d, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 0x18);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0x1e, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 0x1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S2 + 0x19);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0xc, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 0x1a);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0xd, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0xe, (byte)c.V0);
            // Right edge slot 5 comes from corners 2 and 8; it must be written before the centre
            // reads it.
            c.V0 = ps.ReadU8(c.S2 + 0x8);
            c.V1 = ps.ReadU8(c.S2 + 0x20);
            c.A0 = ps.ReadU8(c.S2 + 0x21);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ps.ReadU8(c.S2 + 0x9);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x14, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0xa);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 0x22);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0x15, (byte)c.V1);
            // The centre slot 4 averages the left and right midpoints (slots 3 and 5), not the
            // corners.
            c.V1 = ps.ReadU8(c.S2 + 0xc);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S2 + 0x14);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x16, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0x15);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 0xd);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 0x10, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 0x16);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = ps.ReadU8(c.S2 + 0xe);
            c.A0 = (uint)((int)c.A0 >> 1);
            ps.WriteU8(c.S2 + 0x11, (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 0x12, (byte)c.V0);
            // Byte pairs at source +0xc, +0x18, +0x24 and +0x30 go to byte-pair grid slots 0, 2, 6
            // and 8 (offsets 0, 4, 0xc and 0x10, with 2-byte slots and 6-byte rows). The byte
            // store drops the sign extension again, so this is a plain copy.
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 0xc);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 0xd);
            ps.WriteU8(c.S1 + 0x0, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x1, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x18);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x19);
            ps.WriteU8(c.S1 + 0x4, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x5, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x24);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x25);
            ps.WriteU8(c.S1 + 0xc, (byte)c.V0);
            ps.WriteU8(c.S1 + 0xd, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x30);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 0x31);
            ps.WriteU8(c.S1 + 0x10, (byte)c.V0);
            ps.WriteU8(c.S1 + 0x11, (byte)c.V1);
            // Each byte of a pair is averaged on its own with the same rounding. The order is top,
            // bottom, left and right edges, then the centre from the left and right midpoints.
            c.V0 = ps.ReadU8(c.S1 + 0x0);
            c.V1 = ps.ReadU8(c.S1 + 0x4);
            c.A0 = ps.ReadU8(c.S1 + 0x5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ps.ReadU8(c.S1 + 0x1);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0x2, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0xc);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S1 + 0x10);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 0x3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0xe, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0xd);
            c.V1 = ps.ReadU8(c.S1 + 0x11);
            c.A0 = ps.ReadU8(c.S1 + 0xc);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ps.ReadU8(c.S1 + 0x0);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0xf, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0x1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S1 + 0xd);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 0x6, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S1 + 0x4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S1 + 0x10);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0x7, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0x5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S1 + 0x11);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 0xa, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S1 + 0x6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S1 + 0xa);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0xb, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 0x7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S1 + 0xb);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 0x8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 0x9, (byte)c.V0);
            // The halfword pairs at source +8, +0x14, +0x20 and +0x2c fill the corner slots of the
            // halfword grid, again as unaligned 4-byte moves.
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0xb);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x8);
            ps.WriteWordLeft(c.S3 + 0x3, c.V0);
            ps.WriteWordRight(c.S3, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x17);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x14);
            ps.WriteWordLeft(c.S3 + 0xb, c.V0);
            ps.WriteWordRight(c.S3 + 0x8, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x23);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x20);
            ps.WriteWordLeft(c.S3 + 0x1b, c.V0);
            ps.WriteWordRight(c.S3 + 0x18, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 0x2f);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 0x2c);
            ps.WriteWordLeft(c.S3 + 0x23, c.V0);
            ps.WriteWordRight(c.S3 + 0x20, c.V0);
            // Halfwords are read sign-extended and halved with an arithmetic shift, so negative
            // sums also round upward. For example, -3 and 0 give (-3+0+1)>>1 = -1. Results are
            // stored back as 16 bits.
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x8);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0xa);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 0x4, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 0x6, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x18);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x20);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x22);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x1a);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 0x1c, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x18);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 0x1e, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x1a);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 0xc, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x8);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x20);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 0xe, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0xa);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0x22);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 0x14, (ushort)c.V0);
            // The centre halfwords read slots 3 and 5, which were just written, in the same way as
            // the other two grids.
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0x14);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 0xc);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 0x16, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0x16);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0xe);
            c.A0 = (uint)((int)c.A0 >> 1);
            ps.WriteU16(c.S3 + 0x10, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 0x12, (ushort)c.V0);
            // Copies the whole 0x34-byte source record into the sub-record buffer at S4. Three
            // 16-byte passes end when A2 reaches source+0x30, and the last word is copied after
            // the loop. This fills the fields the per-sub-record writes below leave alone, such as
            // the word at +0.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.A2 + 0x0);
                c.V1 = ps.ReadU32(c.A2 + 0x4);
                c.A0 = ps.ReadU32(c.A2 + 0x8);
                c.A1 = ps.ReadU32(c.A2 + 0xc);
                ps.WriteU32(c.A3 + 0x0, c.V0);
                ps.WriteU32(c.A3 + 0x4, c.V1);
                ps.WriteU32(c.A3 + 0x8, c.A0);
                ps.WriteU32(c.A3 + 0xc, c.A1);
                c.A2 = c.A2 + 0x10;
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 0x10;
            }
            c.A3 = c.A3 + 0x10;
            c.V0 = ps.ReadU32(c.A2 + 0x0);
            ps.WriteU32(c.A3 + 0x0, c.V0);
            // S0 walks a table at 0x801812d4 of signed halfword grid indices, four per sub-record,
            // so each pass consumes 8 bytes. S6 counts the sub-records, and FP marks where the
            // 16-byte copy out of the sub-record buffer stops.
            c.S0 = 0x80180000u;
            c.S0 = c.S0 + 0x12d4;
            c.S6 = 0u;
            c.FP = c.S4 + 0x30;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0x0);
                c.S0 = c.S0 + 0x2;
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0x0);
                c.S0 = c.S0 + 0x2;
                c.A2 = (uint)(short)ps.ReadU16(c.S0 + 0x0);
                c.S0 = c.S0 + 0x2;
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0x0);
                // An index i selects the byte pair at S1+2i, the halfword pair at S3+4i and the
                // 4-byte value at S2+4i. For example, index 4 picks the centre at S1+8, S3+0x10
                // and S2+0x10. The four picks fill the sub-record's vertex fields at the same
                // offsets they had in the source record.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x0);
                c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x1);
                ps.WriteU8(c.S4 + 0xc, (byte)c.A3);
                ps.WriteU8(c.S4 + 0xd, (byte)c.T0);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x0);
                c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x1);
                ps.WriteU8(c.S4 + 0x18, (byte)c.A3);
                ps.WriteU8(c.S4 + 0x19, (byte)c.T0);
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x0);
                c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x1);
                ps.WriteU8(c.S4 + 0x24, (byte)c.A3);
                ps.WriteU8(c.S4 + 0x25, (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x0);
                c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 0x1);
                ps.WriteU8(c.S4 + 0x30, (byte)c.A3);
                ps.WriteU8(c.S4 + 0x31, (byte)c.T0);
                // The indices are shifted in place and reused: the byte offset 4i addresses the
                // halfword grid with S3 added, and the 4-byte-value grid with S2 added.
                c.A0 = c.A0 << 2;
                c.V0 = c.A0 + c.S3;
                c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ps.ReadWordRight(c.A3, c.V0);
                ps.WriteWordLeft(c.S4 + 0xb, c.A3);
                ps.WriteWordRight(c.S4 + 0x8, c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = c.A1 + c.S3;
                c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ps.ReadWordRight(c.A3, c.V0);
                ps.WriteWordLeft(c.S4 + 0x17, c.A3);
                ps.WriteWordRight(c.S4 + 0x14, c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ps.ReadWordRight(c.A3, c.V0);
                ps.WriteWordLeft(c.S4 + 0x23, c.A3);
                ps.WriteWordRight(c.S4 + 0x20, c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.S3;
                c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ps.ReadWordRight(c.A3, c.V0);
                ps.WriteWordLeft(c.S4 + 0x2f, c.A3);
                ps.WriteWordRight(c.S4 + 0x2c, c.A3);
                c.A0 = c.A0 + c.S2;
                c.V0 = ps.ReadWordLeft(c.V0, c.A0 + 3);
                c.V0 = ps.ReadWordRight(c.V0, c.A0);
                ps.WriteWordLeft(c.S4 + 0x7, c.V0);
                ps.WriteWordRight(c.S4 + 0x4, c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3);
                c.V0 = ps.ReadWordRight(c.V0, c.A1);
                ps.WriteWordLeft(c.S4 + 0x13, c.V0);
                ps.WriteWordRight(c.S4 + 0x10, c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 3);
                c.V0 = ps.ReadWordRight(c.V0, c.A2);
                ps.WriteWordLeft(c.S4 + 0x1f, c.V0);
                ps.WriteWordRight(c.S4 + 0x1c, c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = ps.ReadWordLeft(c.V0, c.V1 + 3);
                c.V0 = ps.ReadWordRight(c.V0, c.V1);
                ps.WriteWordLeft(c.S4 + 0x2b, c.V0);
                ps.WriteWordRight(c.S4 + 0x28, c.V0);
                // Byte +7 of the sub-record, byte 3 of the first vertex's 4-byte value, is taken
                // from the source again. Midpoint slots never had that byte set.
                c.V0 = ps.ReadU8(c.S5 + 0x7);
                ps.WriteU8(c.S4 + 0x7, (byte)c.V0);
                c.V0 = 1;
                // Depth 1 writes the sub-record into the list; any other depth subdivides it
                // further.
                if (c.T4 != c.V0)
                {
                    // This last step moves S0 past the fourth index before the call. The callee
                    // saves and restores S0 in its frame, so the table position survives the
                    // recursion.
                    c.S0 = c.S0 + 0x2;
                    c.A0 = c.S4;
                    c.A1 = c.T4 - 0x1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    // The callee overwrites T4 with its own depth, so T4 is spilled to SP+0x10 and
                    // reloaded afterwards. S1–S7 and FP come back from the callee's frame.
                    ps.WriteU32(c.SP + 0x10, c.T4);
                    // RA is set as the native call would set it; the callee saves and restores it.
                    c.RA = 0x8019F8D4u;
                    BO7_UnkRecursivePrimFunc2(c, m);
                    // The callee's result is the next free node. If it is 0, every later call in
                    // this loop returns 0 at once, but the loop still runs its four passes.
                    c.T3 = c.V0;
                    c.T4 = ps.ReadU32(c.SP + 0x10);
                    c.S6 = c.S6 + 0x1;
                }
                else
                {
                    c.S0 = c.S0 + 0x2;
                    // A node's first word is its link to the next node. It is read before the
                    // 0x34-byte copy overwrites it and written back afterwards, so the list stays
                    // chained.
                    c.T0 = ps.ReadU32(c.T3 + 0x0);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU32(c.A2 + 0x0);
                        c.V1 = ps.ReadU32(c.A2 + 0x4);
                        c.A0 = ps.ReadU32(c.A2 + 0x8);
                        c.A1 = ps.ReadU32(c.A2 + 0xc);
                        ps.WriteU32(c.A3 + 0x0, c.V0);
                        ps.WriteU32(c.A3 + 0x4, c.V1);
                        ps.WriteU32(c.A3 + 0x8, c.A0);
                        ps.WriteU32(c.A3 + 0xc, c.A1);
                        c.A2 = c.A2 + 0x10;
                        if (c.A2 == c.FP) break;
                        c.A3 = c.A3 + 0x10;
                    }
                    c.A3 = c.A3 + 0x10;
                    c.V0 = ps.ReadU32(c.A2 + 0x0);
                    ps.WriteU32(c.A3 + 0x0, c.V0);
                    ps.WriteU32(c.T3 + 0x0, c.T0);
                    // Moves on to the linked node. A zero link means the list has run out, and the
                    // method returns 0 at once, even if fewer than four sub-records were written.
                    c.T3 = c.T0;
                    if (c.T3 == 0u)
                    {
                        c.S6 = c.S6 + 0x1;
                        c.V0 = 0u;
                        break;
                    }
                    c.S6 = c.S6 + 0x1;
                }
                // Each call makes four sub-records, so at depth d up to 4^d nodes are filled;
                // depth 2 fills 16 nodes through four depth-1 calls. After the fourth, V0 returns
                // the next unused node.
                c.V0 = (int)c.S6 < 4 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.T3;
                    break;
                }
                c.V0 = c.T3;
            }
        }
        // Restores the registers saved by the prologue and drops the frame, leaving the result in
        // V0.
        c.RA = ps.ReadU32(c.SP + 0x3c);
        c.FP = ps.ReadU32(c.SP + 0x38);
        c.S7 = ps.ReadU32(c.SP + 0x34);
        c.S6 = ps.ReadU32(c.SP + 0x30);
        c.S5 = ps.ReadU32(c.SP + 0x2c);
        c.S4 = ps.ReadU32(c.SP + 0x28);
        c.S3 = ps.ReadU32(c.SP + 0x24);
        c.S2 = ps.ReadU32(c.SP + 0x20);
        c.S1 = ps.ReadU32(c.SP + 0x1c);
        c.S0 = ps.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x40;
    }
}
