/*
 * Splits a 0x34-byte record with four corners into four sub-records by halving each side,
 * repeating this to a given depth, and writes the results into a chain of destination buffers.
 * Three 3x3 grids are built in scratch memory from the corner values, with rounded midpoints for
 * the edges and centre. For each sub-record the source record is copied and four grid entries,
 * picked by a fixed index table, are patched in. At depth 1 each sub-record goes into the next
 * destination, whose first word links to the one after it. Deeper levels call the method again on
 * the sub-record, and the result is the next unused destination, or 0 once the chain runs out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo3
{
    /// <summary>
    /// Arguments follow the MIPS register convention on the context: A0 is the source record, A1
    /// the depth, A2 the first destination and A3 the scratch area. The result goes in V0, and the
    /// source record is only read, never written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_rbo3(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;

        // The frame is 64 bytes, with callee-saved registers at 24..60. Slot 0x10 keeps the depth
        // across the nested call.
        c.SP = c.SP - 64;

        ps.WriteU32((c.SP + 44), c.S5);
        c.S5 = c.A0;
        ps.WriteU32((c.SP + 52), c.S7);
        c.T4 = c.A1;
        c.S7 = c.A3;
        c.T3 = c.A2;

        ps.WriteU32((c.SP + 60), c.RA);
        ps.WriteU32((c.SP + 56), c.FP);
        ps.WriteU32((c.SP + 48), c.S6);
        ps.WriteU32((c.SP + 40), c.S4);
        ps.WriteU32((c.SP + 36), c.S3);
        ps.WriteU32((c.SP + 32), c.S2);
        ps.WriteU32((c.SP + 28), c.S1);
        ps.WriteU32((c.SP + 24), c.S0);
        // A zero destination returns 0 at once, before any scratch or destination memory is
        // touched. The saved registers are still restored on the way out.
        if (c.T3 == 0) goto L_8027C24C;
        // Scratch layout: S4 is A3 and holds the 0x34-byte sub-record. S2 is A3+0x34 and holds the
        // 4-byte colour-style grid. S3 is A3+0x58 and holds the halfword-pair grid. S1 is A3+0x7C
        // and holds the byte-pair grid. S7 ends at A3+0x90 and is handed to the nested call.
        c.S4 = c.S7;
        c.S7 = c.S7 + 0x34;
        c.S2 = c.S7;
        // Source words at offsets 4, 16, 28 and 40 become grid slots 0, 2, 6 and 8 (byte offsets
        // 0, 8, 24 and 32, four bytes per slot). The LWL/LWR and SWL/SWR pairs move whole words
        // without needing alignment.
        c.V0 = ps.ReadWordLeft(c.V0, (c.S5 + 7)); //LWL
        c.V0 = ps.ReadWordRight(c.V0, (c.S5 + 4)); //LWR
        ps.WriteWordLeft((c.S2 + 3), c.V0); //SWL
        ps.WriteWordRight((c.S2), c.V0); //SWR
        c.V0 = ps.ReadWordLeft(c.V0, (c.S5 + 19)); //LWL
        c.V0 = ps.ReadWordRight(c.V0, (c.S5 + 16)); //LWR
        ps.WriteWordLeft((c.S2 + 11), c.V0); //SWL
        ps.WriteWordRight((c.S2 + 8), c.V0); //SWR
        c.V0 = ps.ReadWordLeft(c.V0, (c.S5 + 31)); //LWL
        c.V0 = ps.ReadWordRight(c.V0, (c.S5 + 28)); //LWR
        ps.WriteWordLeft((c.S2 + 27), c.V0); //SWL
        ps.WriteWordRight((c.S2 + 24), c.V0); //SWR
        c.V0 = ps.ReadWordLeft(c.V0, (c.S5 + 43)); //LWL
        c.V0 = ps.ReadWordRight(c.V0, (c.S5 + 40)); //LWR
        ps.WriteWordLeft((c.S2 + 35), c.V0); //SWL
        ps.WriteWordRight((c.S2 + 32), c.V0); //SWR
        c.S7 = c.S7 + 0x24;
        c.S3 = c.S7;
        c.S7 = c.S7 + 0x24;
        c.S1 = c.S7;
        c.S7 = c.S7 + 0x14;
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = c.S5 + 0x30;
        // Each midpoint byte is (a+b+1)>>1, which rounds halves upward: 10 and 13 give 12, and 255
        // and 255 give 255, so the result always fits a byte. Only bytes 0..2 of each slot are
        // interpolated, so byte 3 of an edge or centre slot keeps whatever was already in scratch.
        c.V0 = ps.ReadU8((c.S2)); //LBU
        c.V1 = ps.ReadU8((c.S2 + 8)); //LBU
        c.A0 = ps.ReadU8((c.S2 + 9)); //LBU
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = ps.ReadU8((c.S2 + 1)); //LBU
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S2 + 4), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S2 + 2)); //LBU
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = ps.ReadU8((c.S2 + 10)); //LBU
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU8((c.S2 + 5), (byte)c.V1); //SB
        c.V1 = ps.ReadU8((c.S2 + 24)); //LBU
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = ps.ReadU8((c.S2 + 32)); //LBU
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S2 + 6), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S2 + 25)); //LBU
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = ps.ReadU8((c.S2 + 33)); //LBU
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU8((c.S2 + 28), (byte)c.V1); //SB
        c.V1 = ps.ReadU8((c.S2 + 26)); //LBU
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = ps.ReadU8((c.S2 + 34)); //LBU
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S2 + 29), (byte)c.V0); //SB
        // Slot 3 (offset 12) averages slots 0 and 6, and slot 5 (offset 20) averages slots 2 and
        // 8. Both must be written before the centre is computed.
        c.V0 = ps.ReadU8((c.S2)); //LBU
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = ps.ReadU8((c.S2 + 24)); //LBU
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU8((c.S2 + 30), (byte)c.V1); //SB
        c.V1 = ps.ReadU8((c.S2 + 1)); //LBU
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = ps.ReadU8((c.S2 + 25)); //LBU
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S2 + 12), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S2 + 2)); //LBU
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = ps.ReadU8((c.S2 + 26)); //LBU
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU8((c.S2 + 13), (byte)c.V1); //SB
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S2 + 14), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S2 + 8)); //LBU
        c.V1 = ps.ReadU8((c.S2 + 32)); //LBU
        c.A0 = ps.ReadU8((c.S2 + 33)); //LBU
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = ps.ReadU8((c.S2 + 9)); //LBU
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S2 + 20), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S2 + 10)); //LBU
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = ps.ReadU8((c.S2 + 34)); //LBU
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU8((c.S2 + 21), (byte)c.V1); //SB
        // The centre, slot 4 at offset 16, averages slots 3 and 5 rather than the corners. That is
        // why it comes last.
        c.V1 = ps.ReadU8((c.S2 + 12)); //LBU
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = ps.ReadU8((c.S2 + 20)); //LBU
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S2 + 22), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S2 + 21)); //LBU
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = ps.ReadU8((c.S2 + 13)); //LBU
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU8((c.S2 + 16), (byte)c.V1); //SB
        c.V1 = ps.ReadU8((c.S2 + 22)); //LBU
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1;
        c.V0 = ps.ReadU8((c.S2 + 14)); //LBU
        c.A0 = (uint)((int)c.A0 >> 1);
        ps.WriteU8((c.S2 + 17), (byte)c.A0); //SB
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S2 + 18), (byte)c.V0); //SB
        // Byte pairs from source offsets 12/13, 24/25, 36/37 and 48/49 fill slots 0, 2, 6 and 8 of
        // a grid with a 2-byte stride. They are read sign-extended but stored as the same raw
        // bytes.
        c.V0 = (uint)(sbyte)ps.ReadU8((c.S5 + 12)); //LB
        c.V1 = (uint)(sbyte)ps.ReadU8((c.S5 + 13)); //LB
        ps.WriteU8((c.S1), (byte)c.V0); //SB
        ps.WriteU8((c.S1 + 1), (byte)c.V1); //SB
        c.V0 = (uint)(sbyte)ps.ReadU8((c.S5 + 24)); //LB
        c.V1 = (uint)(sbyte)ps.ReadU8((c.S5 + 25)); //LB
        ps.WriteU8((c.S1 + 4), (byte)c.V0); //SB
        ps.WriteU8((c.S1 + 5), (byte)c.V1); //SB
        c.V0 = (uint)(sbyte)ps.ReadU8((c.S5 + 36)); //LB
        c.V1 = (uint)(sbyte)ps.ReadU8((c.S5 + 37)); //LB
        ps.WriteU8((c.S1 + 12), (byte)c.V0); //SB
        ps.WriteU8((c.S1 + 13), (byte)c.V1); //SB
        c.V0 = (uint)(sbyte)ps.ReadU8((c.S5 + 48)); //LB
        c.V1 = (uint)(sbyte)ps.ReadU8((c.S5 + 49)); //LB
        ps.WriteU8((c.S1 + 16), (byte)c.V0); //SB
        ps.WriteU8((c.S1 + 17), (byte)c.V1); //SB
        // Same midpoint rule on unsigned bytes. Slot 1 is at offset 2, slot 7 at 14, slot 3 at 6
        // and slot 5 at 10. The centre at offset 8 is taken last, from offsets 6 and 10.
        c.V0 = ps.ReadU8((c.S1)); //LBU
        c.V1 = ps.ReadU8((c.S1 + 4)); //LBU
        c.A0 = ps.ReadU8((c.S1 + 5)); //LBU
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = ps.ReadU8((c.S1 + 1)); //LBU
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S1 + 2), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S1 + 12)); //LBU
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = ps.ReadU8((c.S1 + 16)); //LBU
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU8((c.S1 + 3), (byte)c.V1); //SB
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S1 + 14), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S1 + 13)); //LBU
        c.V1 = ps.ReadU8((c.S1 + 17)); //LBU
        c.A0 = ps.ReadU8((c.S1 + 12)); //LBU
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = ps.ReadU8((c.S1)); //LBU
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S1 + 15), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S1 + 1)); //LBU
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = ps.ReadU8((c.S1 + 13)); //LBU
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU8((c.S1 + 6), (byte)c.V1); //SB
        c.V1 = ps.ReadU8((c.S1 + 4)); //LBU
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = ps.ReadU8((c.S1 + 16)); //LBU
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S1 + 7), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S1 + 5)); //LBU
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = ps.ReadU8((c.S1 + 17)); //LBU
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU8((c.S1 + 10), (byte)c.V1); //SB
        c.V1 = ps.ReadU8((c.S1 + 6)); //LBU
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = ps.ReadU8((c.S1 + 10)); //LBU
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S1 + 11), (byte)c.V0); //SB
        c.V0 = ps.ReadU8((c.S1 + 7)); //LBU
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = ps.ReadU8((c.S1 + 11)); //LBU
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU8((c.S1 + 8), (byte)c.V1); //SB
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU8((c.S1 + 9), (byte)c.V0); //SB
        // Words at source offsets 8, 20, 32 and 44 fill the corners of the third grid, which uses
        // the same 4-byte slot spacing as the first.
        c.V0 = ps.ReadWordLeft(c.V0, (c.S5 + 11)); //LWL
        c.V0 = ps.ReadWordRight(c.V0, (c.S5 + 8)); //LWR
        ps.WriteWordLeft((c.S3 + 3), c.V0); //SWL
        ps.WriteWordRight((c.S3), c.V0); //SWR
        c.V0 = ps.ReadWordLeft(c.V0, (c.S5 + 23)); //LWL
        c.V0 = ps.ReadWordRight(c.V0, (c.S5 + 20)); //LWR
        ps.WriteWordLeft((c.S3 + 11), c.V0); //SWL
        ps.WriteWordRight((c.S3 + 8), c.V0); //SWR
        c.V0 = ps.ReadWordLeft(c.V0, (c.S5 + 35)); //LWL
        c.V0 = ps.ReadWordRight(c.V0, (c.S5 + 32)); //LWR
        ps.WriteWordLeft((c.S3 + 27), c.V0); //SWL
        ps.WriteWordRight((c.S3 + 24), c.V0); //SWR
        c.V0 = ps.ReadWordLeft(c.V0, (c.S5 + 47)); //LWL
        c.V0 = ps.ReadWordRight(c.V0, (c.S5 + 44)); //LWR
        ps.WriteWordLeft((c.S3 + 35), c.V0); //SWL
        ps.WriteWordRight((c.S3 + 32), c.V0); //SWR
        // Here each slot is two signed halfwords, averaged with an arithmetic shift: -3 and 4 give
        // (−3+4+1)>>1 = 1. A sum at the signed 16-bit limits still fits because the arithmetic is
        // done in 32 bits.
        c.V1 = (uint)(short)ps.ReadU16((c.S3)); //LH
        c.V0 = (uint)(short)ps.ReadU16((c.S3 + 8)); //LH
        c.A0 = (uint)(short)ps.ReadU16((c.S3 + 10)); //LH
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 + 1;
        c.V0 = (uint)(short)ps.ReadU16((c.S3 + 2)); //LH
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU16((c.S3 + 4), (ushort)c.V1); //SH
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16((c.S3 + 6), (ushort)c.V0); //SH
        c.V0 = (uint)(short)ps.ReadU16((c.S3 + 24)); //LH
        c.V1 = (uint)(short)ps.ReadU16((c.S3 + 32)); //LH
        c.A0 = (uint)(short)ps.ReadU16((c.S3 + 34)); //LH
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)ps.ReadU16((c.S3 + 26)); //LH
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16((c.S3 + 28), (ushort)c.V0); //SH
        c.V0 = (uint)(short)ps.ReadU16((c.S3)); //LH
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)ps.ReadU16((c.S3 + 24)); //LH
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU16((c.S3 + 30), (ushort)c.V1); //SH
        c.V1 = (uint)(short)ps.ReadU16((c.S3 + 2)); //LH
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)ps.ReadU16((c.S3 + 26)); //LH
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16((c.S3 + 12), (ushort)c.V0); //SH
        c.V0 = (uint)(short)ps.ReadU16((c.S3 + 8)); //LH
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)ps.ReadU16((c.S3 + 32)); //LH
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU16((c.S3 + 14), (ushort)c.V1); //SH
        c.V1 = (uint)(short)ps.ReadU16((c.S3 + 10)); //LH
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)ps.ReadU16((c.S3 + 34)); //LH
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16((c.S3 + 20), (ushort)c.V0); //SH
        // The centre halfwords at offsets 16 and 18 come from slots 3 and 5 (offsets 12 and 20),
        // after both of those have been stored.
        c.V0 = (uint)(short)ps.ReadU16((c.S3 + 20)); //LH
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)ps.ReadU16((c.S3 + 12)); //LH
        c.V1 = (uint)((int)c.V1 >> 1);
        ps.WriteU16((c.S3 + 22), (ushort)c.V1); //SH
        c.V1 = (uint)(short)ps.ReadU16((c.S3 + 22)); //LH
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1;
        c.V0 = (uint)(short)ps.ReadU16((c.S3 + 14)); //LH
        c.A0 = (uint)((int)c.A0 >> 1);
        ps.WriteU16((c.S3 + 16), (ushort)c.A0); //SH
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        ps.WriteU16((c.S3 + 18), (ushort)c.V0); //SH
        // Copies the whole 0x34-byte source into S4. Three 16-byte passes run until A2 reaches
        // S5+0x30, then one final word follows. Fields the loop below does not patch keep their
        // source values in every sub-record.
        L_8027C95C:
        {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.A2);
            c.V1 = ps.ReadU32(c.A2 + 4);
            c.A0 = ps.ReadU32(c.A2 + 8);
            c.A1 = ps.ReadU32(c.A2 + 12);
            ps.WriteU32(c.A3, c.V0);
            ps.WriteU32(c.A3 + 4, c.V1);
            ps.WriteU32(c.A3 + 8, c.A0);
            ps.WriteU32(c.A3 + 12, c.A1);
        }
        c.A2 = c.A2 + 0x10;
        if (c.A2 != c.T0)
        {
            c.A3 = c.A3 + 0x10;
            goto L_8027C95C; // BNE A2, T0, L_8027C95C
        }
        c.A3 = c.A3 + 0x10;
        {
            c.V0 = ps.ReadU32(c.A2);
            ps.WriteU32(c.A3, c.V0);
        }
        // This table holds 8 bytes per sub-record: four signed halfword grid indices, read in
        // turn. S6 counts sub-records from 0 to 3, and FP marks where the 16-byte copy loop stops
        // (S4+0x30).
        c.S0 = 0x80180000; // LUI S0, 0x80180000
        c.S0 = c.S0 + 0x113C;

        c.S6 = 0;
        c.FP = c.S4 + 0x30;
        L_8027C98C:
        Interrupts.Poll(c, m);
        c.A0 = (uint)(short)ps.ReadU16(c.S0);
        c.S0 = c.S0 + 0x2;
        c.A1 = (uint)(short)ps.ReadU16(c.S0);
        c.S0 = c.S0 + 0x2;
        c.A2 = (uint)(short)ps.ReadU16(c.S0);
        c.S0 = c.S0 + 0x2;
        c.V1 = (uint)(short)ps.ReadU16(c.S0);
        // Index i selects the byte pair at S1+2i. The four pairs go to S4 offsets 0xC, 0x18, 0x24
        // and 0x30, so vertex fields are 12 bytes apart.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)ps.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)ps.ReadU8((c.V0 + 1));
        ps.WriteU8((c.S4 + 0xC), (byte)c.A3);
        ps.WriteU8((c.S4 + 0xD), (byte)c.T0);
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)ps.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)ps.ReadU8((c.V0 + 1));
        ps.WriteU8((c.S4 + 0x18), (byte)c.A3);
        ps.WriteU8((c.S4 + 0x19), (byte)c.T0);
        c.V0 = c.A2 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)ps.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)ps.ReadU8((c.V0 + 1));
        ps.WriteU8((c.S4 + 0x24), (byte)c.A3);
        ps.WriteU8((c.S4 + 0x25), (byte)c.T0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)ps.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)ps.ReadU8((c.V0 + 1));
        ps.WriteU8((c.S4 + 0x30), (byte)c.A3);
        ps.WriteU8((c.S4 + 0x31), (byte)c.T0);
        // The index is scaled by 4 for the 4-byte grids. S3+4i is copied to offsets 8, 0x14, 0x20
        // and 0x2C. The same scaled value is then reused with S2 below.
        c.A0 = c.A0 << 2;
        c.V0 = c.A0 + c.S3;
        c.A3 = ps.ReadWordLeft(c.A3, (c.V0 + 3));
        c.A3 = ps.ReadWordRight(c.A3, (c.V0));
        ps.WriteWordLeft((c.S4 + 0xB), c.A3);
        ps.WriteWordRight((c.S4 + 0x8), c.A3);
        c.A1 = c.A1 << 2;
        c.V0 = c.A1 + c.S3;
        c.A3 = ps.ReadWordLeft(c.A3, (c.V0 + 3));
        c.A3 = ps.ReadWordRight(c.A3, (c.V0));
        ps.WriteWordLeft((c.S4 + 0x17), c.A3);
        ps.WriteWordRight((c.S4 + 0x14), c.A3);
        c.A2 = c.A2 << 2;
        c.V0 = c.A2 + c.S3;
        c.A3 = ps.ReadWordLeft(c.A3, (c.V0 + 3));
        c.A3 = ps.ReadWordRight(c.A3, (c.V0));
        ps.WriteWordLeft((c.S4 + 0x23), c.A3);
        ps.WriteWordRight((c.S4 + 0x20), c.A3);
        c.V1 = c.V1 << 2;
        c.V0 = c.V1 + c.S3;
        c.A3 = ps.ReadWordLeft(c.A3, (c.V0 + 3));
        c.A3 = ps.ReadWordRight(c.A3, (c.V0));
        ps.WriteWordLeft((c.S4 + 0x2F), c.A3);
        ps.WriteWordRight((c.S4 + 0x2C), c.A3);
        // S2+4i is copied to offsets 4, 0x10, 0x1C and 0x28 of the sub-record.
        c.A0 = c.A0 + c.S2;
        c.V0 = ps.ReadWordLeft(c.V0, (c.A0 + 3)); //LWL
        c.V0 = ps.ReadWordRight(c.V0, (c.A0)); //LWR
        ps.WriteWordLeft((c.S4 + 0x7), c.V0); //SWL
        ps.WriteWordRight((c.S4 + 0x4), c.V0); //SWR
        c.A1 = c.A1 + c.S2;
        c.V0 = ps.ReadWordLeft(c.V0, (c.A1 + 3));
        c.V0 = ps.ReadWordRight(c.V0, (c.A1));
        ps.WriteWordLeft((c.S4 + 0x13), c.V0);
        ps.WriteWordRight((c.S4 + 0x10), c.V0);
        c.A2 = c.A2 + c.S2;
        c.V0 = ps.ReadWordLeft(c.V0, (c.A2 + 3));
        c.V0 = ps.ReadWordRight(c.V0, (c.A2));
        ps.WriteWordLeft((c.S4 + 0x1F), c.V0);
        ps.WriteWordRight((c.S4 + 0x1C), c.V0);
        c.V1 = c.V1 + c.S2;
        c.V0 = ps.ReadWordLeft(c.V0, (c.V1 + 3));
        c.V0 = ps.ReadWordRight(c.V0, (c.V1));
        ps.WriteWordLeft((c.S4 + 0x2B), c.V0);
        ps.WriteWordRight((c.S4 + 0x28), c.V0);
        // The first copied colour word also replaced byte 7. Restoring that byte from the source
        // keeps it the same in every sub-record, whatever the grid slot held there.
        c.V0 = ps.ReadU8((c.S5 + 7));
        ps.WriteU8((c.S4 + 7), (byte)c.V0);
        c.V0 = 1;
        // Together with the three steps of 2 above, this advances S0 by 8 bytes to the next table
        // entry.
        c.S0 = c.S0 + 0x2;
        // Only a depth of exactly 1 writes output directly; any other depth descends one more
        // level.
        if (c.T4 != c.V0) goto L_8027C298;
        // The destination's first word is the link to the next destination. The copy overwrites
        // it, so it is saved here and written back after the copy.
        c.T0 = ps.ReadU32(c.T3);
        c.A3 = c.T3;
        c.A2 = c.S4;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.A2);
            c.V1 = ps.ReadU32(c.A2 + 4);
            c.A0 = ps.ReadU32(c.A2 + 8);
            c.A1 = ps.ReadU32(c.A2 + 12);
            ps.WriteU32(c.A3, c.V0);
            ps.WriteU32(c.A3 + 4, c.V1);
            ps.WriteU32(c.A3 + 8, c.A0);
            ps.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 0x10;
            if (c.A2 == c.FP) break;
            c.A3 = c.A3 + 0x10;
        } while (true);
        c.A3 = c.A3 + 0x10;
        {
            c.V0 = ps.ReadU32(c.A2);
            ps.WriteU32(c.A3, c.V0);
        }
        ps.WriteU32(c.T3, c.T0); // Store Word T0

        // The linked buffer becomes the target for the next sub-record.
        c.T3 = c.T0;
        c.S6 = c.S6 + 0x1;
        // An empty link ends the whole call with 0, even if fewer than four sub-records were
        // written.
        if (c.T3 != 0) goto L_8027C31C;
        L_8027C24C:
        c.V0 = 0;
        goto L_8027C350;
        L_8027C298:
        c.A0 = c.S4;
        c.A1 = c.T4 - 1;
        c.A2 = c.T3;
        c.A3 = c.S7;
        // The callee sets T4 to its own depth, so this level's depth is kept in frame slot 0x10
        // and reloaded afterwards.
        ps.WriteU32(c.SP + 0x10, c.T4);

        // RA holds the return address that the callee saves in its frame and restores before
        // returning.
        c.RA = 0x8019C424;
        UnkRecursivePrimFunc2_rbo3(c, m); // JAL to instruction's target
        // The callee returns the next free destination. If it returns 0, the remaining iterations
        // still recurse, but each nested call sees a zero destination and returns 0 straight away.
        c.T3 = c.V0;
        c.T4 = ps.ReadU32(c.SP + 16);
        c.S6 = c.S6 + 1;
        L_8027C31C:
        c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.T3;
            goto L_8027C98C; // BNEZ V0, L_8027C98C
        }
        // The result is the next unused destination in the chain.
        c.V0 = c.T3;
        L_8027C350:
        c.RA = ps.ReadU32(c.SP + 60);
        c.FP = ps.ReadU32(c.SP + 56);
        c.S7 = ps.ReadU32(c.SP + 52);
        c.S6 = ps.ReadU32(c.SP + 48);
        c.S5 = ps.ReadU32(c.SP + 44);
        c.S4 = ps.ReadU32(c.SP + 40);
        c.S3 = ps.ReadU32(c.SP + 36);
        c.S2 = ps.ReadU32(c.SP + 32);
        c.S1 = ps.ReadU32(c.SP + 28);
        c.S0 = ps.ReadU32(c.SP + 24);
        c.SP = c.SP + 0x40;

        return; // JR RA
    }
}
