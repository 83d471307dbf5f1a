/*
 * Splits one four-corner primitive of 52 bytes into four sub-quads and writes them out through a
 * linked chain of destination primitives. Scratch memory holds a copy of the source and three 3×3
 * grids of colours, positions and texture coordinates; the corners come from the source and the
 * other points are rounded midpoints. A table of grid indices picks the four corners of each
 * sub-quad and fills the copy with them. While depth remains, that copy is subdivided again by a
 * recursive call; at depth 1 it is copied into the current destination. V0 returns the next unused
 * destination in the chain, or 0 once the chain has run out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rchi
{
    /// <summary>
    /// Arguments arrive in MIPS registers: A0 points at the source primitive, A1 is the remaining
    /// depth, A2 is the first destination and A3 is scratch memory. This level uses 0x90 bytes of
    /// scratch and hands the rest to the level below. Because the method calls itself through the
    /// same CpuContext, every register its caller relies on is saved in a 64-byte frame before any
    /// work is done.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
    {
        // The explicit cast throws if m is any IMemory other than a PSMemory.
        var mem = (PSMemory)m;
        // Frame layout: SP+16 is a spill slot for T4 across the recursive call, and SP+0x18
        // through SP+0x3C hold S0–S7, FP and RA. The epilogue reloads them from these same slots.
        c.SP = c.SP - 64;
        mem.WriteU32(c.SP + 0x2C, c.S5);
        // S5 keeps the source, T4 the depth and T3 the current destination for the whole call. S5
        // survives recursion because the callee saves and restores it; T4 does not, which is why
        // it is spilled.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        mem.WriteU32(c.SP + 0x34, c.S7);
        c.S7 = c.A3;
        mem.WriteU32(c.SP + 0x3C, c.RA);
        mem.WriteU32(c.SP + 0x38, c.FP);
        mem.WriteU32(c.SP + 0x30, c.S6);
        mem.WriteU32(c.SP + 0x28, c.S4);
        mem.WriteU32(c.SP + 0x24, c.S3);
        mem.WriteU32(c.SP + 0x20, c.S2);
        mem.WriteU32(c.SP + 0x1C, c.S1);

        // A recursive call made after the chain has run out arrives here with a zero destination
        // and returns 0 without touching scratch, so the exhaustion passes up to every caller.
        if (c.T3 == 0)
        {
            // No destination primitive: store S0 and return 0
            mem.WriteU32(c.SP + 0x18, c.S0);
            c.V0 = 0;
        }
        else
        {
            // Not zero: proceed
            mem.WriteU32(c.SP + 0x18, c.S0);
            // S4 is this level's scratch base: bytes 0 to 0x33 receive a copy of the source, and
            // S2 = S4+0x34 is the colour grid of nine 4-byte entries.
            c.S4 = c.S7;
            c.S7 = (uint)unchecked(c.S7 + 0x34);
            c.S2 = c.S7;
            // Moves the corner words at source offsets 4, 0x10, 0x1C and 0x28 into grid entries 0,
            // 2, 6 and 8 (byte offsets 0, 8, 24, 32). Each left/right pair moves one 32-bit word
            // without needing alignment.
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 7);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 4);
            mem.WriteWordLeft(c.S2 + 3, c.V0);
            mem.WriteWordRight(c.S2 + 0, c.V0);
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 0x13);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 0x10);
            mem.WriteWordLeft(c.S2 + 0xB, c.V0);
            mem.WriteWordRight(c.S2 + 0x8, c.V0);
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 0x1F);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 0x1C);
            mem.WriteWordLeft(c.S2 + 0x1B, c.V0);
            mem.WriteWordRight(c.S2 + 0x18, c.V0);
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 0x2B);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 0x28);
            mem.WriteWordLeft(c.S2 + 0x23, c.V0);
            mem.WriteWordRight(c.S2 + 0x20, c.V0);
            // The steps of 0x24, 0x24 and 0x14 set S3 to S4+0x58 (position grid), S1 to S4+0x7C
            // (texture coordinate grid, nine 2-byte entries) and S7 to S4+0x90 (the next level's
            // scratch).
            c.S7 = (uint)unchecked(c.S7 + 0x24);
            c.S3 = c.S7;
            c.S7 = (uint)unchecked(c.S7 + 0x24);
            c.S1 = c.S7;
            c.S7 = (uint)unchecked(c.S7 + 0x14);
            // A3, A2 and T0 are set up here for the block copy further down; the grid code in
            // between uses only V0, V1 and A0, so these values survive until then.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = (uint)unchecked(c.S5 + 0x30);
            // Fills the edge midpoints of the colour grid channel by channel as (a+b+1)>>1, which
            // rounds halves up: 200 and 51 give 126. Entry 1 comes from entries 0 and 2, entry 7
            // from 6 and 8, entry 3 from 0 and 6, and entry 5 from 2 and 8. Only bytes 0–2 of each
            // entry are averaged; byte 3 of a midpoint keeps whatever the scratch held.
            c.V0 = mem.ReadU8(c.S2 + 0);
            c.V1 = mem.ReadU8(c.S2 + 8);
            c.A0 = mem.ReadU8(c.S2 + 9);
            c.V0 = (uint)unchecked(c.V0 + c.V1);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V1 = mem.ReadU8(c.S2 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 4, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 2);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = mem.ReadU8(c.S2 + 10);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 5, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 24);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.A0 = mem.ReadU8(c.S2 + 32);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 6, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 25);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = mem.ReadU8(c.S2 + 33);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 28, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 26);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.A0 = mem.ReadU8(c.S2 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 29, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 0);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = mem.ReadU8(c.S2 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 30, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 1);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.A0 = mem.ReadU8(c.S2 + 25);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 12, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 2);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = mem.ReadU8(c.S2 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 13, (byte)c.V1);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 14, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 8);
            c.V1 = mem.ReadU8(c.S2 + 32);
            c.A0 = mem.ReadU8(c.S2 + 33);
            c.V0 = (uint)unchecked(c.V0 + c.V1);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V1 = mem.ReadU8(c.S2 + 9);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 20, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 10);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = mem.ReadU8(c.S2 + 34);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 21, (byte)c.V1);
            // The centre entry (offset 16) is averaged from entries 3 and 5, so those two must be
            // written before it.
            c.V1 = mem.ReadU8(c.S2 + 12);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.A0 = mem.ReadU8(c.S2 + 20);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 22, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 21);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = mem.ReadU8(c.S2 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S2 + 16, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S2 + 22);
            c.A0 = (uint)unchecked(c.A0 + c.V0);
            c.A0 = (uint)unchecked(c.A0 + 1);
            c.V0 = mem.ReadU8(c.S2 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            mem.WriteU8(c.S2 + 17, (byte)c.A0);
            c.V0 = (uint)unchecked(c.V0 + c.V1);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S2 + 18, (byte)c.V0);
            // Corner texture coordinates come from source offsets 12, 24, 36 and 48 and go to
            // entries 0, 2, 6 and 8. The byte store drops the sign extension applied on the read.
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
            // These midpoints are averaged as unsigned bytes with the same rounding, so 250 and 10
            // give 130. The centre at bytes 8–9 is built from entries 3 and 5 (bytes 6–7 and
            // 10–11), which are written first.
            c.V0 = mem.ReadU8(c.S1 + 0);
            c.V1 = mem.ReadU8(c.S1 + 4);
            c.A0 = mem.ReadU8(c.S1 + 5);
            c.V0 = (uint)unchecked(c.V0 + c.V1);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V1 = mem.ReadU8(c.S1 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 2, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 12);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = mem.ReadU8(c.S1 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 3, (byte)c.V1);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 14, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 13);
            c.V1 = mem.ReadU8(c.S1 + 17);
            c.A0 = mem.ReadU8(c.S1 + 12);
            c.V0 = (uint)unchecked(c.V0 + c.V1);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V1 = mem.ReadU8(c.S1 + 0);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 15, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 1);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = mem.ReadU8(c.S1 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 6, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S1 + 4);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.A0 = mem.ReadU8(c.S1 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 5);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = mem.ReadU8(c.S1 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 10, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S1 + 6);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.A0 = mem.ReadU8(c.S1 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 11, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 7);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = mem.ReadU8(c.S1 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU8(c.S1 + 8, (byte)c.V1);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU8(c.S1 + 9, (byte)c.V0);
            // Each position grid entry is two 16-bit values. The corners come from source offsets
            // 8, 0x14, 0x20 and 0x2C.
            c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 11);
            c.V0 = mem.ReadWordRight(c.V0, c.S5 + 8);
            mem.WriteWordLeft(c.S3 + 3, c.V0);
            mem.WriteWordRight(c.S3 + 0, c.V0);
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
            // Midpoints use signed 16-bit reads and an arithmetic shift, so negative coordinates
            // average correctly: -5 and 2 give (-5+2+1)>>1 = -1. Each result is stored back as 16
            // bits.
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 10);
            c.V1 = (uint)unchecked(c.V1 + c.V0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 4, (ushort)c.V1);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 24);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
            c.V0 = (uint)unchecked(c.V0 + c.V1);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 28, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 30, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 32);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 14, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 10);
            c.V0 = (uint)unchecked(c.V0 + c.A0);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 20, (ushort)c.V0);
            // Entry 5 is read back just after being stored, and the centre at offsets 16–18 is
            // averaged from entries 3 and 5.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 20);
            c.V1 = (uint)unchecked(c.V1 + c.A0);
            c.V1 = (uint)unchecked(c.V1 + 1);
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 12);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.S3 + 22, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 22);
            c.A0 = (uint)unchecked(c.A0 + c.V0);
            c.A0 = (uint)unchecked(c.A0 + 1);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            mem.WriteU16(c.S3 + 16, (ushort)c.A0);
            c.V0 = (uint)unchecked(c.V0 + c.V1);
            c.V0 = (uint)unchecked(c.V0 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S3 + 18, (ushort)c.V0);

            // Copies the source into the scratch base four words per pass, stopping when A2
            // reaches source+0x30 after three passes; the trailing word at 0x30 is moved after the
            // loop. The loop below overwrites only the corner fields of this copy, so every other
            // field in each sub-quad keeps the source's value.
            while (true)
            {
                // Gives the interrupt emulation a chance to run on each pass of the copy.
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4);
                c.A0 = mem.ReadU32(c.A2 + 8);
                c.A1 = mem.ReadU32(c.A2 + 12);
                mem.WriteU32(c.A3 + 0, c.V0);
                mem.WriteU32(c.A3 + 4, c.V1);
                mem.WriteU32(c.A3 + 8, c.A0);
                mem.WriteU32(c.A3 + 12, c.A1);
                c.A2 = (uint)unchecked(c.A2 + 0x10);
                if (c.A2 == c.T0) break;
                c.A3 = (uint)unchecked(c.A3 + 0x10);
            }
            c.A3 = (uint)unchecked(c.A3 + 0x10);
            c.V0 = mem.ReadU32(c.A2);
            mem.WriteU32(c.A3 + 0, c.V0);

            // Table of corner indices for the four sub-primitives
            c.S0 = 0x80180000;
            // Rows of four signed 16-bit grid indices are read here, 8 bytes per row and one row
            // per sub-quad. S0 is saved and restored by the callee, so its position in the table
            // survives the recursive calls.
            c.S0 = (uint)unchecked(c.S0 + 0x1308);

            // S6 counts finished sub-quads. FP is set to scratch+0x30, the point where the leaf
            // copy loop stops.
            c.S6 = 0;
            c.FP = (uint)unchecked(c.S4 + 0x30);

            while (true)
            {
                Interrupts.Poll(c, m);
                // The first three reads advance S0. The fourth index is read in place, and each
                // branch below steps S0 past it.
                c.A0 = (uint)(short)mem.ReadU16(c.S0);
                c.S0 = (uint)unchecked(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0);
                c.S0 = (uint)unchecked(c.S0 + 2);
                c.A2 = (uint)(short)mem.ReadU16(c.S0);
                c.S0 = (uint)unchecked(c.S0 + 2);
                c.V1 = (uint)(short)mem.ReadU16(c.S0);

                // Texture coordinates
                c.V0 = c.A0 << 1;
                // Index k selects the texture coordinate entry at S1+2k. Its two bytes go to copy
                // offsets 12/13, 24/25, 36/37 and 48/49, the same slots the source corners came
                // from.
                c.V0 = (uint)unchecked(c.V0 + c.S1);
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 12, (byte)c.A3);
                mem.WriteU8(c.S4 + 13, (byte)c.T0);
                c.V0 = c.A1 << 1;
                c.V0 = (uint)unchecked(c.V0 + c.S1);
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 24, (byte)c.A3);
                mem.WriteU8(c.S4 + 25, (byte)c.T0);
                c.V0 = c.A2 << 1;
                c.V0 = (uint)unchecked(c.V0 + c.S1);
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 36, (byte)c.A3);
                mem.WriteU8(c.S4 + 37, (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 = (uint)unchecked(c.V0 + c.S1);
                c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
                mem.WriteU8(c.S4 + 48, (byte)c.A3);
                mem.WriteU8(c.S4 + 49, (byte)c.T0);

                // Positions
                c.A0 = c.A0 << 2;
                // Each index is shifted by 2 once and then reused. Here it selects position entry
                // k at S3+4k, which is written to offsets 8, 20, 32 and 44.
                c.V0 = (uint)unchecked(c.A0 + c.S3);
                c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = mem.ReadWordRight(c.A3, c.V0);
                mem.WriteWordLeft(c.S4 + 11, c.A3);
                mem.WriteWordRight(c.S4 + 8, c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = (uint)unchecked(c.A1 + c.S3);
                c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = mem.ReadWordRight(c.A3, c.V0);
                mem.WriteWordLeft(c.S4 + 23, c.A3);
                mem.WriteWordRight(c.S4 + 20, c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = (uint)unchecked(c.A2 + c.S3);
                c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = mem.ReadWordRight(c.A3, c.V0);
                mem.WriteWordLeft(c.S4 + 35, c.A3);
                mem.WriteWordRight(c.S4 + 32, c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = (uint)unchecked(c.V1 + c.S3);
                c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = mem.ReadWordRight(c.A3, c.V0);
                mem.WriteWordLeft(c.S4 + 47, c.A3);
                mem.WriteWordRight(c.S4 + 44, c.A3);

                // Colours
                c.A0 = (uint)unchecked(c.A0 + c.S2);
                // The same 4k offsets, now based on S2, select colour entries, which are written
                // to offsets 4, 16, 28 and 40.
                c.V0 = mem.ReadWordLeft(c.V0, c.A0 + 3);
                c.V0 = mem.ReadWordRight(c.V0, c.A0);
                mem.WriteWordLeft(c.S4 + 7, c.V0);
                mem.WriteWordRight(c.S4 + 4, c.V0);
                c.A1 = (uint)unchecked(c.A1 + c.S2);
                c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
                c.V0 = mem.ReadWordRight(c.V0, c.A1);
                mem.WriteWordLeft(c.S4 + 19, c.V0);
                mem.WriteWordRight(c.S4 + 16, c.V0);
                c.A2 = (uint)unchecked(c.A2 + c.S2);
                c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
                c.V0 = mem.ReadWordRight(c.V0, c.A2);
                mem.WriteWordLeft(c.S4 + 31, c.V0);
                mem.WriteWordRight(c.S4 + 28, c.V0);
                c.V1 = (uint)unchecked(c.V1 + c.S2);
                c.V0 = mem.ReadWordLeft(c.V0, c.V1 + 3);
                c.V0 = mem.ReadWordRight(c.V0, c.V1);
                mem.WriteWordLeft(c.S4 + 43, c.V0);
                mem.WriteWordRight(c.S4 + 40, c.V0);
                // Writing the first colour word also replaced byte 7, and midpoint entries leave
                // that byte unset, so byte 7 is restored from the source.
                c.V0 = mem.ReadU8(c.S5 + 7);
                mem.WriteU8(c.S4 + 7, (byte)c.V0);

                // A depth of 1 makes this sub-quad a leaf. Any larger depth recurses with depth-1,
                // so a depth of 2 yields up to 16 leaf copies.
                c.V0 = 1;
                if (c.T4 != c.V0)
                {
                    // Subdivide further
                    c.S0 = (uint)unchecked(c.S0 + 2);
                    // The filled copy becomes the new source and the current destination is passed
                    // on. S7 (scratch+0x90) serves as the deeper level's scratch, so this level's
                    // grids and copy are not overwritten.
                    c.A0 = c.S4;
                    c.A1 = (uint)unchecked(c.T4 - 1);
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    // The callee does not preserve T4, so it is spilled to SP+16 and reloaded
                    // after the call. RA is loaded before the call, and this frame's own RA is
                    // reloaded from its slot on exit. The returned V0 becomes the next
                    // destination, or 0.
                    mem.WriteU32(c.SP + 16, c.T4);
                    c.RA = 0x801A3E8C;
                    RCHI_UnkRecursivePrimFunc2(c, m);
                    c.T3 = c.V0;
                    c.T4 = mem.ReadU32(c.SP + 16);
                    c.S6 = (uint)unchecked(c.S6 + 1);
                }
                else
                {
                    // Copy the sub-primitive into the destination, keeping its link
                    c.S0 = (uint)unchecked(c.S0 + 2);
                    // The destination's first word is its link to the next destination, so it is
                    // saved before the copy overwrites it.
                    c.T0 = mem.ReadU32(c.T3);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    // Copies the filled copy into the destination the same way as the earlier
                    // copy: three four-word passes up to FP, then one trailing word.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU32(c.A2);
                        c.V1 = mem.ReadU32(c.A2 + 4);
                        c.A0 = mem.ReadU32(c.A2 + 8);
                        c.A1 = mem.ReadU32(c.A2 + 12);
                        mem.WriteU32(c.A3 + 0, c.V0);
                        mem.WriteU32(c.A3 + 4, c.V1);
                        mem.WriteU32(c.A3 + 8, c.A0);
                        mem.WriteU32(c.A3 + 12, c.A1);
                        c.A2 = (uint)unchecked(c.A2 + 0x10);
                        if (c.A2 == c.FP) break;
                        c.A3 = (uint)unchecked(c.A3 + 0x10);
                    }
                    c.A3 = (uint)unchecked(c.A3 + 0x10);
                    c.V0 = mem.ReadU32(c.A2);
                    mem.WriteU32(c.A3 + 0, c.V0);
                    // Puts the saved link back and follows it, so the next leaf goes to the next
                    // destination in the chain.
                    mem.WriteU32(c.T3, c.T0);
                    c.T3 = c.T0;
                    c.S6 = (uint)unchecked(c.S6 + 1);
                    // A zero link returns 0 at once, even if sub-quads remain at this level.
                    // Callers above then get 0, and their remaining recursive calls return
                    // immediately.
                    if (c.T3 == 0)
                    {
                        c.V0 = 0;
                        break;
                    }
                }

                // The loop continues while fewer than four sub-quads are done. V0 is set to T3
                // before the exit test, so after the fourth sub-quad the caller receives the next
                // unused destination.
                c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
                bool more = c.V0 != 0;
                c.V0 = c.T3;
                if (!more) break;
            }
        }

        // Reloads every saved register from the slots used at entry and pops the 64-byte frame,
        // leaving V0 as the result.
        c.RA = mem.ReadU32(c.SP + 0x3C);
        c.FP = mem.ReadU32(c.SP + 0x38);
        c.S7 = mem.ReadU32(c.SP + 0x34);
        c.S6 = mem.ReadU32(c.SP + 0x30);
        c.S5 = mem.ReadU32(c.SP + 0x2C);
        c.S4 = mem.ReadU32(c.SP + 0x28);
        c.S3 = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 64;
        return;
    }
}
