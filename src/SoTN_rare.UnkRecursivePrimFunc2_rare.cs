/*
 * Recursively splits a 0x34-byte record of four vertices into four smaller records per level and
 * writes the leaf records into a linked chain of output slots. Each call reads the record's four
 * corners and builds three 3x3 grids in scratch memory by rounded midpoints: one of byte triples,
 * one of byte pairs and one of signed 16-bit pairs. It then assembles four sub-records by indexing
 * those grids through a fixed table of 16-bit cell indices. At depth 1 each sub-record is copied
 * into the next free output slot; at greater depths it goes to a recursive call whose scratch
 * starts past this level's 0xA8 bytes. The output pointer threads through every call and comes
 * back as the return value, or 0 once the chain runs out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS0219 // Variable is assigned but its value is never used

namespace Recompiled;

public static partial class SoTN_rare
{
    /// <summary>
    /// A0 points at the source record, A1 is the remaining depth, A2 is the next free output slot
    /// (its first word links to the following slot) and A3 is the scratch area. V0 returns the next
    /// free slot after all leaves are written, or 0. Only a depth of exactly 1 stops the recursion.
    /// Example: depth 2 writes 16 leaf records and uses 2 * 0xA8 = 0x150 bytes of scratch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_rare(CpuContext c, IMemory m)
    {
        var _m = (PSMemory)m;
        // Reserves a 0x40-byte frame: offsets 0x18-0x3C hold the callee-saved registers restored
        // at the end, and 0x10 keeps the depth across the recursive call.
        c.SP = (c.SP - 0x00000040);
        _m.WriteU32((c.SP + 0x0000002C), c.S5);
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        _m.WriteU32((c.SP + 0x00000034), c.S7);
        c.S7 = c.A3;
        _m.WriteU32((c.SP + 0x0000003C), c.RA);
        _m.WriteU32((c.SP + 0x00000038), c.FP);
        _m.WriteU32((c.SP + 0x00000030), c.S6);
        _m.WriteU32((c.SP + 0x00000028), c.S4);
        _m.WriteU32((c.SP + 0x00000024), c.S3);
        _m.WriteU32((c.SP + 0x00000020), c.S2);
        _m.WriteU32((c.SP + 0x0000001C), c.S1);
        // A null output slot means the chain is exhausted, so the call returns 0 without touching
        // the scratch area; this also stops a child that is called after a sibling ran out.
        if (c.T3 == 0)
        {
            // S0 is saved on both paths because both paths return through the same restore code.
            _m.WriteU32((c.SP + 0x00000018), c.S0);
            goto L_80024E5C;
        }
        _m.WriteU32((c.SP + 0x00000018), c.S0);
        // Scratch layout for this level: S4 holds the 0x34-byte sub-record being built, S2 =
        // S4+0x34 is a 3x3 grid of 4-byte words, S3 = S2+0x24 is another such grid, S1 = S3+0x24
        // is a 3x3 grid of byte pairs, and S7 = S1+0x14 is the scratch passed to the child.
        c.S4 = c.S7;
        c.S7 = (c.S7 + 0x00000034);
        c.S2 = c.S7;
        // Grid cells are numbered 0-8 row by row (offsets 0,4,8 / 0xC,0x10,0x14 / 0x18,0x1C,0x20).
        // The source words at 4, 0x10, 0x1C and 0x28 become corner cells 0, 2, 6 and 8. Each
        // ReadWordLeft/Right pair loads a 4-byte word without needing alignment.
        c.V0 = _m.ReadWordLeft(c.V0, (c.S5 + 0x00000007));
        c.V0 = _m.ReadWordRight(c.V0, (c.S5 + 0x00000004));
        _m.WriteWordLeft((c.S2 + 0x00000003), c.V0);
        _m.WriteWordRight(c.S2, c.V0);
        c.V0 = _m.ReadWordLeft(c.V0, (c.S5 + 0x00000013));
        c.V0 = _m.ReadWordRight(c.V0, (c.S5 + 0x00000010));
        _m.WriteWordLeft((c.S2 + 0x0000000B), c.V0);
        _m.WriteWordRight((c.S2 + 0x00000008), c.V0);
        c.V0 = _m.ReadWordLeft(c.V0, (c.S5 + 0x0000001F));
        c.V0 = _m.ReadWordRight(c.V0, (c.S5 + 0x0000001C));
        _m.WriteWordLeft((c.S2 + 0x0000001B), c.V0);
        _m.WriteWordRight((c.S2 + 0x00000018), c.V0);
        c.V0 = _m.ReadWordLeft(c.V0, (c.S5 + 0x0000002B));
        c.V0 = _m.ReadWordRight(c.V0, (c.S5 + 0x00000028));
        _m.WriteWordLeft((c.S2 + 0x00000023), c.V0);
        _m.WriteWordRight((c.S2 + 0x00000020), c.V0);
        c.S7 = (c.S7 + 0x00000024);
        c.S3 = c.S7;
        c.S7 = (c.S7 + 0x00000024);
        c.S1 = c.S7;
        c.S7 = (c.S7 + 0x00000014);
        // A3, A2 and T0 are set up here for the copy loop further down, which writes only S4 and
        // leaves S2, S3 and S1 intact.
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = (c.S5 + 0x00000030);
        // Fills the edge and centre cells with the rounded average (a+b+1)>>1 of the first three
        // bytes of two neighbours; byte 3 of these cells is not written. Example: 10 and 13 give
        // (10+13+1)>>1 = 12. The order is top edge, bottom edge, left edge, right edge, then the
        // centre, because the centre is averaged from the left and right edge cells.
        c.V0 = _m.ReadU8(c.S2);
        c.V1 = _m.ReadU8((c.S2 + 0x00000008));
        c.A0 = _m.ReadU8((c.S2 + 0x00000009));
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 + 0x00000001);
        c.V1 = _m.ReadU8((c.S2 + 0x00000001));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S2 + 0x00000004), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S2 + 0x00000002));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = _m.ReadU8((c.S2 + 0x0000000A));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU8((c.S2 + 0x00000005), (byte)c.V1);
        c.V1 = _m.ReadU8((c.S2 + 0x00000018));
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.A0 = _m.ReadU8((c.S2 + 0x00000020));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S2 + 0x00000006), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S2 + 0x00000019));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = _m.ReadU8((c.S2 + 0x00000021));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU8((c.S2 + 0x0000001C), (byte)c.V1);
        c.V1 = _m.ReadU8((c.S2 + 0x0000001A));
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.A0 = _m.ReadU8((c.S2 + 0x00000022));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S2 + 0x0000001D), (byte)c.V0);
        c.V0 = _m.ReadU8(c.S2);
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = _m.ReadU8((c.S2 + 0x00000018));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU8((c.S2 + 0x0000001E), (byte)c.V1);
        c.V1 = _m.ReadU8((c.S2 + 0x00000001));
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.A0 = _m.ReadU8((c.S2 + 0x00000019));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S2 + 0x0000000C), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S2 + 0x00000002));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = _m.ReadU8((c.S2 + 0x0000001A));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU8((c.S2 + 0x0000000D), (byte)c.V1);
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S2 + 0x0000000E), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S2 + 0x00000008));
        c.V1 = _m.ReadU8((c.S2 + 0x00000020));
        c.A0 = _m.ReadU8((c.S2 + 0x00000021));
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 + 0x00000001);
        c.V1 = _m.ReadU8((c.S2 + 0x00000009));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S2 + 0x00000014), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S2 + 0x0000000A));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = _m.ReadU8((c.S2 + 0x00000022));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU8((c.S2 + 0x00000015), (byte)c.V1);
        // Centre cell 4 (offset 0x10) averages the left (0xC) and right (0x14) edge cells, which
        // are stored just above.
        c.V1 = _m.ReadU8((c.S2 + 0x0000000C));
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.A0 = _m.ReadU8((c.S2 + 0x00000014));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S2 + 0x00000016), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S2 + 0x00000015));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = _m.ReadU8((c.S2 + 0x0000000D));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU8((c.S2 + 0x00000010), (byte)c.V1);
        c.V1 = _m.ReadU8((c.S2 + 0x00000016));
        c.A0 = (c.A0 + c.V0);
        c.A0 = (c.A0 + 0x00000001);
        c.V0 = _m.ReadU8((c.S2 + 0x0000000E));
        c.A0 = (uint)((int)c.A0 >> 1);
        _m.WriteU8((c.S2 + 0x00000011), (byte)c.A0);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 + 0x00000001);
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S2 + 0x00000012), (byte)c.V0);
        // Byte pairs at source offsets 0xC, 0x18, 0x24 and 0x30 become corner cells 0, 2, 6 and 8
        // of the 2-byte grid at S1 (offsets 0, 4, 0xC, 0x10). The sign extension is dropped again
        // when each byte is stored.
        c.V0 = (uint)(sbyte)_m.ReadU8((c.S5 + 0x0000000C));
        c.V1 = (uint)(sbyte)_m.ReadU8((c.S5 + 0x0000000D));
        _m.WriteU8(c.S1, (byte)c.V0);
        _m.WriteU8((c.S1 + 0x00000001), (byte)c.V1);
        c.V0 = (uint)(sbyte)_m.ReadU8((c.S5 + 0x00000018));
        c.V1 = (uint)(sbyte)_m.ReadU8((c.S5 + 0x00000019));
        _m.WriteU8((c.S1 + 0x00000004), (byte)c.V0);
        _m.WriteU8((c.S1 + 0x00000005), (byte)c.V1);
        c.V0 = (uint)(sbyte)_m.ReadU8((c.S5 + 0x00000024));
        c.V1 = (uint)(sbyte)_m.ReadU8((c.S5 + 0x00000025));
        _m.WriteU8((c.S1 + 0x0000000C), (byte)c.V0);
        _m.WriteU8((c.S1 + 0x0000000D), (byte)c.V1);
        c.V0 = (uint)(sbyte)_m.ReadU8((c.S5 + 0x00000030));
        c.V1 = (uint)(sbyte)_m.ReadU8((c.S5 + 0x00000031));
        _m.WriteU8((c.S1 + 0x00000010), (byte)c.V0);
        _m.WriteU8((c.S1 + 0x00000011), (byte)c.V1);
        // Applies the same midpoint scheme to the byte pairs: top edge 2/3, bottom edge 0xE/0xF,
        // left edge 6/7, right edge 0xA/0xB, then centre 8/9 from the left and right edge cells.
        // Each byte is read unsigned and the average rounds up.
        c.V0 = _m.ReadU8(c.S1);
        c.V1 = _m.ReadU8((c.S1 + 0x00000004));
        c.A0 = _m.ReadU8((c.S1 + 0x00000005));
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 + 0x00000001);
        c.V1 = _m.ReadU8((c.S1 + 0x00000001));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S1 + 0x00000002), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S1 + 0x0000000C));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = _m.ReadU8((c.S1 + 0x00000010));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU8((c.S1 + 0x00000003), (byte)c.V1);
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S1 + 0x0000000E), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S1 + 0x0000000D));
        c.V1 = _m.ReadU8((c.S1 + 0x00000011));
        c.A0 = _m.ReadU8((c.S1 + 0x0000000C));
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 + 0x00000001);
        c.V1 = _m.ReadU8(c.S1);
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S1 + 0x0000000F), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S1 + 0x00000001));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = _m.ReadU8((c.S1 + 0x0000000D));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU8((c.S1 + 0x00000006), (byte)c.V1);
        c.V1 = _m.ReadU8((c.S1 + 0x00000004));
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.A0 = _m.ReadU8((c.S1 + 0x00000010));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S1 + 0x00000007), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S1 + 0x00000005));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = _m.ReadU8((c.S1 + 0x00000011));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU8((c.S1 + 0x0000000A), (byte)c.V1);
        c.V1 = _m.ReadU8((c.S1 + 0x00000006));
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.A0 = _m.ReadU8((c.S1 + 0x0000000A));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S1 + 0x0000000B), (byte)c.V0);
        c.V0 = _m.ReadU8((c.S1 + 0x00000007));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = _m.ReadU8((c.S1 + 0x0000000B));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU8((c.S1 + 0x00000008), (byte)c.V1);
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU8((c.S1 + 0x00000009), (byte)c.V0);
        // The words at source offsets 8, 0x14, 0x20 and 0x2C become the corners of the grid at S3.
        c.V0 = _m.ReadWordLeft(c.V0, (c.S5 + 0x0000000B));
        c.V0 = _m.ReadWordRight(c.V0, (c.S5 + 0x00000008));
        _m.WriteWordLeft((c.S3 + 0x00000003), c.V0);
        _m.WriteWordRight(c.S3, c.V0);
        c.V0 = _m.ReadWordLeft(c.V0, (c.S5 + 0x00000017));
        c.V0 = _m.ReadWordRight(c.V0, (c.S5 + 0x00000014));
        _m.WriteWordLeft((c.S3 + 0x0000000B), c.V0);
        _m.WriteWordRight((c.S3 + 0x00000008), c.V0);
        c.V0 = _m.ReadWordLeft(c.V0, (c.S5 + 0x00000023));
        c.V0 = _m.ReadWordRight(c.V0, (c.S5 + 0x00000020));
        _m.WriteWordLeft((c.S3 + 0x0000001B), c.V0);
        _m.WriteWordRight((c.S3 + 0x00000018), c.V0);
        c.V0 = _m.ReadWordLeft(c.V0, (c.S5 + 0x0000002F));
        c.V0 = _m.ReadWordRight(c.V0, (c.S5 + 0x0000002C));
        _m.WriteWordLeft((c.S3 + 0x00000023), c.V0);
        _m.WriteWordRight((c.S3 + 0x00000020), c.V0);
        // Each cell here is two signed 16-bit halves, sign-extended before the rounded average so
        // negative values stay correct. For -5 and -4 the sum with 1 is -8, and the arithmetic
        // shift gives -4; -3 and 4 give 1. Edge cells come first, and the centre at 0x10 is
        // averaged from 0xC and 0x14 after they are stored.
        c.V1 = (uint)(short)_m.ReadU16(c.S3);
        c.V0 = (uint)(short)_m.ReadU16((c.S3 + 0x00000008));
        c.A0 = (uint)(short)_m.ReadU16((c.S3 + 0x0000000A));
        c.V1 = (c.V1 + c.V0);
        c.V1 = (c.V1 + 0x00000001);
        c.V0 = (uint)(short)_m.ReadU16((c.S3 + 0x00000002));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU16((c.S3 + 0x00000004), (ushort)c.V1);
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16((c.S3 + 0x00000006), (ushort)c.V0);
        c.V0 = (uint)(short)_m.ReadU16((c.S3 + 0x00000018));
        c.V1 = (uint)(short)_m.ReadU16((c.S3 + 0x00000020));
        c.A0 = (uint)(short)_m.ReadU16((c.S3 + 0x00000022));
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 + 0x00000001);
        c.V1 = (uint)(short)_m.ReadU16((c.S3 + 0x0000001A));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16((c.S3 + 0x0000001C), (ushort)c.V0);
        c.V0 = (uint)(short)_m.ReadU16(c.S3);
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = (uint)(short)_m.ReadU16((c.S3 + 0x00000018));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU16((c.S3 + 0x0000001E), (ushort)c.V1);
        c.V1 = (uint)(short)_m.ReadU16((c.S3 + 0x00000002));
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.A0 = (uint)(short)_m.ReadU16((c.S3 + 0x0000001A));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16((c.S3 + 0x0000000C), (ushort)c.V0);
        c.V0 = (uint)(short)_m.ReadU16((c.S3 + 0x00000008));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = (uint)(short)_m.ReadU16((c.S3 + 0x00000020));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU16((c.S3 + 0x0000000E), (ushort)c.V1);
        c.V1 = (uint)(short)_m.ReadU16((c.S3 + 0x0000000A));
        c.V0 = (c.V0 + c.A0);
        c.V0 = (c.V0 + 0x00000001);
        c.A0 = (uint)(short)_m.ReadU16((c.S3 + 0x00000022));
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16((c.S3 + 0x00000014), (ushort)c.V0);
        c.V0 = (uint)(short)_m.ReadU16((c.S3 + 0x00000014));
        c.V1 = (c.V1 + c.A0);
        c.V1 = (c.V1 + 0x00000001);
        c.A0 = (uint)(short)_m.ReadU16((c.S3 + 0x0000000C));
        c.V1 = (uint)((int)c.V1 >> 1);
        _m.WriteU16((c.S3 + 0x00000016), (ushort)c.V1);
        c.V1 = (uint)(short)_m.ReadU16((c.S3 + 0x00000016));
        c.A0 = (c.A0 + c.V0);
        c.A0 = (c.A0 + 0x00000001);
        c.V0 = (uint)(short)_m.ReadU16((c.S3 + 0x0000000E));
        c.A0 = (uint)((int)c.A0 >> 1);
        _m.WriteU16((c.S3 + 0x00000010), (ushort)c.A0);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 + 0x00000001);
        c.V0 = (uint)((int)c.V0 >> 1);
        _m.WriteU16((c.S3 + 0x00000012), (ushort)c.V0);
// Copies the whole 0x34-byte source into S4 in 16-byte blocks, stopping when A2 reaches
// source+0x30, then copies the last word. This gives every sub-record the source's header and
// untouched bytes before the per-vertex fields are replaced.
L_800242A0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = _m.ReadU32(c.A2);
        c.V1 = _m.ReadU32((c.A2 + 0x00000004));
        c.A0 = _m.ReadU32((c.A2 + 0x00000008));
        c.A1 = _m.ReadU32((c.A2 + 0x0000000C));
        _m.WriteU32(c.A3, c.V0);
        _m.WriteU32((c.A3 + 0x00000004), c.V1);
        _m.WriteU32((c.A3 + 0x00000008), c.A0);
        _m.WriteU32((c.A3 + 0x0000000C), c.A1);
        c.A2 = (c.A2 + 0x00000010);
        if (c.A2 == c.T0)
        {
            goto L_80024358;
        }
        c.A3 = (c.A3 + 0x00000010);
        goto L_800242A0;
L_80024358:
        c.A3 = (c.A3 + 0x00000010);
        c.V0 = _m.ReadU32(c.A2);
        _m.WriteU32(c.A3, c.V0);
        // S0 walks a table of 16-bit grid cell indices, four per sub-record, and restarts from the
        // table's start on every call. S6 counts sub-records 0-3, and FP marks where the 16-byte
        // copy to the output stops.
        c.S0 = 0x80180000;
        c.S0 = (c.S0 + 0x000014CC);
        c.S6 = 0;
        c.FP = (c.S4 + 0x00000030);
L_80024368:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // Reads the four cell indices for this sub-record; after the extra increment on either
        // branch below, S0 ends up 8 bytes further on.
        c.A0 = (uint)(short)_m.ReadU16(c.S0);
        c.S0 = (c.S0 + 0x00000002);
        c.A1 = (uint)(short)_m.ReadU16(c.S0);
        c.S0 = (c.S0 + 0x00000002);
        c.A2 = (uint)(short)_m.ReadU16(c.S0);
        c.S0 = (c.S0 + 0x00000002);
        c.V1 = (uint)(short)_m.ReadU16(c.S0);
        // For each index i, the byte pair at S1 + 2*i goes to the vertex's 2-byte field at 0xC,
        // 0x18, 0x24 or 0x30.
        c.V0 = (c.A0 << 1);
        c.V0 = (c.V0 + c.S1);
        c.A3 = (uint)(sbyte)_m.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)_m.ReadU8((c.V0 + 0x00000001));
        _m.WriteU8((c.S4 + 0x0000000C), (byte)c.A3);
        _m.WriteU8((c.S4 + 0x0000000D), (byte)c.T0);
        c.V0 = (c.A1 << 1);
        c.V0 = (c.V0 + c.S1);
        c.A3 = (uint)(sbyte)_m.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)_m.ReadU8((c.V0 + 0x00000001));
        _m.WriteU8((c.S4 + 0x00000018), (byte)c.A3);
        _m.WriteU8((c.S4 + 0x00000019), (byte)c.T0);
        c.V0 = (c.A2 << 1);
        c.V0 = (c.V0 + c.S1);
        c.A3 = (uint)(sbyte)_m.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)_m.ReadU8((c.V0 + 0x00000001));
        _m.WriteU8((c.S4 + 0x00000024), (byte)c.A3);
        _m.WriteU8((c.S4 + 0x00000025), (byte)c.T0);
        c.V0 = (c.V1 << 1);
        c.V0 = (c.V0 + c.S1);
        c.A3 = (uint)(sbyte)_m.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)_m.ReadU8((c.V0 + 0x00000001));
        _m.WriteU8((c.S4 + 0x00000030), (byte)c.A3);
        _m.WriteU8((c.S4 + 0x00000031), (byte)c.T0);
        // Each index is scaled by 4 once and reused twice. First it indexes the S3 grid for the
        // words at 8, 0x14, 0x20 and 0x2C. Then, after S2 is added, it indexes the S2 grid for the
        // words at 4, 0x10, 0x1C and 0x28.
        c.A0 = (c.A0 << 2);
        c.V0 = (c.A0 + c.S3);
        c.A3 = _m.ReadWordLeft(c.A3, (c.V0 + 0x00000003));
        c.A3 = _m.ReadWordRight(c.A3, c.V0);
        _m.WriteWordLeft((c.S4 + 0x0000000B), c.A3);
        _m.WriteWordRight((c.S4 + 0x00000008), c.A3);
        c.A1 = (c.A1 << 2);
        c.V0 = (c.A1 + c.S3);
        c.A3 = _m.ReadWordLeft(c.A3, (c.V0 + 0x00000003));
        c.A3 = _m.ReadWordRight(c.A3, c.V0);
        _m.WriteWordLeft((c.S4 + 0x00000017), c.A3);
        _m.WriteWordRight((c.S4 + 0x00000014), c.A3);
        c.A2 = (c.A2 << 2);
        c.V0 = (c.A2 + c.S3);
        c.A3 = _m.ReadWordLeft(c.A3, (c.V0 + 0x00000003));
        c.A3 = _m.ReadWordRight(c.A3, c.V0);
        _m.WriteWordLeft((c.S4 + 0x00000023), c.A3);
        _m.WriteWordRight((c.S4 + 0x00000020), c.A3);
        c.V1 = (c.V1 << 2);
        c.V0 = (c.V1 + c.S3);
        c.A3 = _m.ReadWordLeft(c.A3, (c.V0 + 0x00000003));
        c.A3 = _m.ReadWordRight(c.A3, c.V0);
        _m.WriteWordLeft((c.S4 + 0x0000002F), c.A3);
        _m.WriteWordRight((c.S4 + 0x0000002C), c.A3);
        c.A0 = (c.A0 + c.S2);
        c.V0 = _m.ReadWordLeft(c.V0, (c.A0 + 0x00000003));
        c.V0 = _m.ReadWordRight(c.V0, c.A0);
        _m.WriteWordLeft((c.S4 + 0x00000007), c.V0);
        _m.WriteWordRight((c.S4 + 0x00000004), c.V0);
        c.A1 = (c.A1 + c.S2);
        c.V0 = _m.ReadWordLeft(c.V0, (c.A1 + 0x00000003));
        c.V0 = _m.ReadWordRight(c.V0, c.A1);
        _m.WriteWordLeft((c.S4 + 0x00000013), c.V0);
        _m.WriteWordRight((c.S4 + 0x00000010), c.V0);
        c.A2 = (c.A2 + c.S2);
        c.V0 = _m.ReadWordLeft(c.V0, (c.A2 + 0x00000003));
        c.V0 = _m.ReadWordRight(c.V0, c.A2);
        _m.WriteWordLeft((c.S4 + 0x0000001F), c.V0);
        _m.WriteWordRight((c.S4 + 0x0000001C), c.V0);
        c.V1 = (c.V1 + c.S2);
        c.V0 = _m.ReadWordLeft(c.V0, (c.V1 + 0x00000003));
        c.V0 = _m.ReadWordRight(c.V0, c.V1);
        _m.WriteWordLeft((c.S4 + 0x0000002B), c.V0);
        _m.WriteWordRight((c.S4 + 0x00000028), c.V0);
        // The word stored at offset 4 came from a grid cell, so its byte 3 (offset 7) is replaced
        // with the source record's byte 7.
        c.V0 = _m.ReadU8((c.S5 + 0x00000007));
        _m.WriteU8((c.S4 + 0x00000007), (byte)c.V0);
        c.V0 = 0x00000001;
        // At depth 1 the sub-record is written out; at any other depth the function recurses on
        // it.
        if (c.T4 != c.V0)
        {
            c.S0 = (c.S0 + 0x00000002);
            goto L_800244D8;
        }
        c.S0 = (c.S0 + 0x00000002);
        // T0 saves the link held in the output slot's first word before the copy overwrites it.
        c.T0 = _m.ReadU32(c.T3);
        c.A3 = c.T3;
        c.A2 = c.S4;
// Copies 0x30 bytes in 16-byte blocks up to FP = S4+0x30, then the last word, so all 0x34 bytes
// reach the slot.
L_80024470:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = _m.ReadU32(c.A2);
        c.V1 = _m.ReadU32((c.A2 + 0x00000004));
        c.A0 = _m.ReadU32((c.A2 + 0x00000008));
        c.A1 = _m.ReadU32((c.A2 + 0x0000000C));
        _m.WriteU32(c.A3, c.V0);
        _m.WriteU32((c.A3 + 0x00000004), c.V1);
        _m.WriteU32((c.A3 + 0x00000008), c.A0);
        _m.WriteU32((c.A3 + 0x0000000C), c.A1);
        c.A2 = (c.A2 + 0x00000010);
        if (c.A2 == c.FP)
        {
            goto L_80024528;
        }
        c.A3 = (c.A3 + 0x00000010);
        goto L_80024470;
L_80024528:
        c.A3 = (c.A3 + 0x00000010);
        c.V0 = _m.ReadU32(c.A2);
        _m.WriteU32(c.A3, c.V0);
        // Puts the saved link back into the written slot and advances T3 to the slot that link
        // names. A zero link ends the whole subdivision: this call returns 0 at once and leaves
        // the remaining sub-records unwritten.
        _m.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        if (c.T3 != 0)
        {
            c.S6 = (c.S6 + 0x00000001);
            goto L_800245A0;
        }
        c.S6 = (c.S6 + 0x00000001);
L_80024E5C:
        c.V0 = 0x00000000;
        goto L_80024EDC;
// The sub-record at S4 becomes the child's source, with depth one less, the same output pointer
// and the scratch past this level, so the child never overwrites S4, S2, S3 or S1. T4 is kept at
// SP+0x10 because the child changes it. RA is set only as register state.
L_800244D8:
        c.A0 = c.S4;
        c.A1 = (c.T4 - 0x00000001);
        c.A2 = c.T3;
        c.A3 = c.S7;
        _m.WriteU32((c.SP + 0x00000010), c.T4);
        c.RA = 0x801AFDD8;
        SoTN_rare.UnkRecursivePrimFunc2_rare(c, m);
        // The child returns the new next free slot, or 0. A 0 makes every later child in this loop
        // return 0 at once, and 0 is then what this call returns.
        c.T3 = c.V0;
        c.T4 = _m.ReadU32((c.SP + 0x00000010));
        c.S6 = (c.S6 + 0x00000001);
L_800245A0:
        c.V0 = ((int)c.S6 < (int)0x00000004) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.T3;
            goto L_80024368;
        }
        c.V0 = c.T3;
L_80024EDC:
        c.RA = _m.ReadU32((c.SP + 0x0000003C));
        c.FP = _m.ReadU32((c.SP + 0x00000038));
        c.S7 = _m.ReadU32((c.SP + 0x00000034));
        c.S6 = _m.ReadU32((c.SP + 0x00000030));
        c.S5 = _m.ReadU32((c.SP + 0x0000002C));
        c.S4 = _m.ReadU32((c.SP + 0x00000028));
        c.S3 = _m.ReadU32((c.SP + 0x00000024));
        c.S2 = _m.ReadU32((c.SP + 0x00000020));
        c.S1 = _m.ReadU32((c.SP + 0x0000001C));
        c.S0 = _m.ReadU32((c.SP + 0x00000018));
        c.SP = (c.SP + 0x00000040);
        return;
    }
}
