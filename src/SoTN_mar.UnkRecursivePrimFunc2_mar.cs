/*
 * Splits a four-vertex record of 0x34 bytes into four smaller records, and splits each of those
 * again while the depth argument is above one, so depth d yields up to 4^d leaf records. The
 * caller passes the source record in A0, the depth in A1, the first destination record in A2 and a
 * scratch area in A3. Each level builds 3x3 grids of colors, texture coordinates and positions
 * from the four corners in its scratch area, then uses a fixed index table to assemble each
 * quarter. Leaf records are copied into a chain of destination records linked through their first
 * words, and V0 returns the next unused record, or 0 once the chain runs out.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

public static partial class SoTN_mar {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_mar(CpuContext c, IMemory m) {
        var h = (PSMemory)m;
        // Allocates a 64-byte frame with saved registers at offsets 24 to 60; SP+0x10 later holds
        // the depth across the recursive call. From here on S5 keeps the source record, T4 the
        // depth, T3 the current destination record and S7 the scratch cursor.
        c.SP = c.SP - 64;
        h.WriteU32(c.SP + 44, c.S5);
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        h.WriteU32(c.SP + 52, c.S7);
        c.S7 = c.A3;
        h.WriteU32(c.SP + 60, c.RA);
        h.WriteU32(c.SP + 56, c.FP);
        h.WriteU32(c.SP + 48, c.S6);
        h.WriteU32(c.SP + 40, c.S4);
        h.WriteU32(c.SP + 36, c.S3);
        h.WriteU32(c.SP + 32, c.S2);
        h.WriteU32(c.SP + 28, c.S1);
        // A null destination record means there is nowhere to write, so V0 becomes 0 at once. This
        // also happens to every child call once the chain is exhausted. S0 is stored on both paths
        // so the epilogue can restore it.
        if (c.T3 == 0x00000000) {
            h.WriteU32(c.SP + 24, c.S0);
            goto L_800E36F0;
        }
        h.WriteU32(c.SP + 24, c.S0);
        // Scratch layout for this level: S4 (the A3 passed in) holds the 0x34-byte quarter being
        // built, S2 at +0x34 the color grid, S3 at +0x58 the position grid and S1 at +0x7C the
        // texture-coordinate grid. S7 ends at +0x90, which is the scratch base handed to the child
        // level, so depth d needs d*0x90 bytes (depth 2 needs 0x120).
        c.S4 = c.S7;
        c.S7 = c.S7 + 0x00000034;
        c.S2 = c.S7;
        // Each grid holds nine entries in row-major 3x3 order, index 0 to 8. The source color
        // words at +4, +0x10, +0x1C and +0x28 become corners 0, 2, 6 and 8, at offsets 0, 8, 0x18
        // and 0x20 with four bytes per entry. The left/right word pair copes with addresses that
        // need not be word aligned.
        c.V0 = h.ReadWordLeft(c.V0, c.S5 + 0x00000007);
        c.V0 = h.ReadWordRight(c.V0, c.S5 + 0x00000004);
        h.WriteWordLeft(c.S2 + 0x00000003, c.V0);
        h.WriteWordRight(c.S2, c.V0);
        c.V0 = h.ReadWordLeft(c.V0, c.S5 + 0x00000013);
        c.V0 = h.ReadWordRight(c.V0, c.S5 + 0x00000010);
        h.WriteWordLeft(c.S2 + 0x0000000B, c.V0);
        h.WriteWordRight(c.S2 + 0x00000008, c.V0);
        c.V0 = h.ReadWordLeft(c.V0, c.S5 + 0x0000001F);
        c.V0 = h.ReadWordRight(c.V0, c.S5 + 0x0000001C);
        h.WriteWordLeft(c.S2 + 0x0000001B, c.V0);
        h.WriteWordRight(c.S2 + 0x00000018, c.V0);
        c.V0 = h.ReadWordLeft(c.V0, c.S5 + 0x0000002B);
        c.V0 = h.ReadWordRight(c.V0, c.S5 + 0x00000028);
        h.WriteWordLeft(c.S2 + 0x00000023, c.V0);
        h.WriteWordRight(c.S2 + 0x00000020, c.V0);
        c.S7 = c.S7 + 0x00000024;
        c.S3 = c.S7;
        c.S7 = c.S7 + 0x00000024;
        c.S1 = c.S7;
        c.S7 = c.S7 + 0x00000014;
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = c.S5 + 0x00000030;
        // Fills the edge midpoints of the color grid for the first three bytes of each entry:
        // entry 1 from 0 and 2, entry 7 from 6 and 8, entry 3 from 0 and 6, and entry 5 from 2 and
        // 8. Each channel is (a + b + 1) >> 1, which rounds halves up; for example 0x10 and 0x21
        // give (16+33+1)>>1 = 25 = 0x19. The fourth byte of a midpoint entry is not written.
        c.V0 = h.ReadU8(c.S2);
        c.V1 = h.ReadU8(c.S2 + 0x00000008);
        c.A0 = h.ReadU8(c.S2 + 0x00000009);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x00000001;
        c.V1 = h.ReadU8(c.S2 + 0x00000001);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S2 + 0x00000004, (byte)c.V0);
        c.V0 = h.ReadU8(c.S2 + 0x00000002);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = h.ReadU8(c.S2 + 0x0000000A);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU8(c.S2 + 0x00000005, (byte)c.V1);
        c.V1 = h.ReadU8(c.S2 + 0x00000018);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.A0 = h.ReadU8(c.S2 + 0x00000020);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S2 + 0x00000006, (byte)c.V0);
        c.V0 = h.ReadU8(c.S2 + 0x00000019);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = h.ReadU8(c.S2 + 0x00000021);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU8(c.S2 + 0x0000001C, (byte)c.V1);
        c.V1 = h.ReadU8(c.S2 + 0x0000001A);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.A0 = h.ReadU8(c.S2 + 0x00000022);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S2 + 0x0000001D, (byte)c.V0);
        c.V0 = h.ReadU8(c.S2);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = h.ReadU8(c.S2 + 0x00000018);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU8(c.S2 + 0x0000001E, (byte)c.V1);
        c.V1 = h.ReadU8(c.S2 + 0x00000001);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.A0 = h.ReadU8(c.S2 + 0x00000019);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S2 + 0x0000000C, (byte)c.V0);
        c.V0 = h.ReadU8(c.S2 + 0x00000002);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = h.ReadU8(c.S2 + 0x0000001A);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU8(c.S2 + 0x0000000D, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S2 + 0x0000000E, (byte)c.V0);
        c.V0 = h.ReadU8(c.S2 + 0x00000008);
        c.V1 = h.ReadU8(c.S2 + 0x00000020);
        c.A0 = h.ReadU8(c.S2 + 0x00000021);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x00000001;
        c.V1 = h.ReadU8(c.S2 + 0x00000009);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S2 + 0x00000014, (byte)c.V0);
        c.V0 = h.ReadU8(c.S2 + 0x0000000A);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = h.ReadU8(c.S2 + 0x00000022);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU8(c.S2 + 0x00000015, (byte)c.V1);
        // The center entry 4 averages entries 3 and 5 (offsets 0xC and 0x14), so it has to come
        // after both of those edge midpoints.
        c.V1 = h.ReadU8(c.S2 + 0x0000000C);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.A0 = h.ReadU8(c.S2 + 0x00000014);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S2 + 0x00000016, (byte)c.V0);
        c.V0 = h.ReadU8(c.S2 + 0x00000015);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = h.ReadU8(c.S2 + 0x0000000D);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU8(c.S2 + 0x00000010, (byte)c.V1);
        c.V1 = h.ReadU8(c.S2 + 0x00000016);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 0x00000001;
        c.V0 = h.ReadU8(c.S2 + 0x0000000E);
        c.A0 = (uint)((int)c.A0 >> 1);
        h.WriteU8(c.S2 + 0x00000011, (byte)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x00000001;
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S2 + 0x00000012, (byte)c.V0);
        // Texture-coordinate grid, two bytes per entry: corners 0, 2, 6 and 8 sit at offsets 0, 4,
        // 0xC and 0x10 and come from source bytes 0xC/0xD, 0x18/0x19, 0x24/0x25 and 0x30/0x31.
        // Sign-extending on load has no effect here, because only the low byte is stored.
        c.V0 = (uint)(sbyte)h.ReadU8(c.S5 + 0x0000000C);
        c.V1 = (uint)(sbyte)h.ReadU8(c.S5 + 0x0000000D);
        h.WriteU8(c.S1, (byte)c.V0);
        h.WriteU8(c.S1 + 0x00000001, (byte)c.V1);
        c.V0 = (uint)(sbyte)h.ReadU8(c.S5 + 0x00000018);
        c.V1 = (uint)(sbyte)h.ReadU8(c.S5 + 0x00000019);
        h.WriteU8(c.S1 + 0x00000004, (byte)c.V0);
        h.WriteU8(c.S1 + 0x00000005, (byte)c.V1);
        c.V0 = (uint)(sbyte)h.ReadU8(c.S5 + 0x00000024);
        c.V1 = (uint)(sbyte)h.ReadU8(c.S5 + 0x00000025);
        h.WriteU8(c.S1 + 0x0000000C, (byte)c.V0);
        h.WriteU8(c.S1 + 0x0000000D, (byte)c.V1);
        c.V0 = (uint)(sbyte)h.ReadU8(c.S5 + 0x00000030);
        c.V1 = (uint)(sbyte)h.ReadU8(c.S5 + 0x00000031);
        h.WriteU8(c.S1 + 0x00000010, (byte)c.V0);
        h.WriteU8(c.S1 + 0x00000011, (byte)c.V1);
        // Uses the same midpoint order as the color grid, with the edges from the corners and then
        // the center from entries 3 and 5, for both bytes of each pair. The sums are of unsigned
        // bytes, so 200 and 255 give (200+255+1)>>1 = 228.
        c.V0 = h.ReadU8(c.S1);
        c.V1 = h.ReadU8(c.S1 + 0x00000004);
        c.A0 = h.ReadU8(c.S1 + 0x00000005);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x00000001;
        c.V1 = h.ReadU8(c.S1 + 0x00000001);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S1 + 0x00000002, (byte)c.V0);
        c.V0 = h.ReadU8(c.S1 + 0x0000000C);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = h.ReadU8(c.S1 + 0x00000010);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU8(c.S1 + 0x00000003, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S1 + 0x0000000E, (byte)c.V0);
        c.V0 = h.ReadU8(c.S1 + 0x0000000D);
        c.V1 = h.ReadU8(c.S1 + 0x00000011);
        c.A0 = h.ReadU8(c.S1 + 0x0000000C);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x00000001;
        c.V1 = h.ReadU8(c.S1);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S1 + 0x0000000F, (byte)c.V0);
        c.V0 = h.ReadU8(c.S1 + 0x00000001);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = h.ReadU8(c.S1 + 0x0000000D);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU8(c.S1 + 0x00000006, (byte)c.V1);
        c.V1 = h.ReadU8(c.S1 + 0x00000004);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.A0 = h.ReadU8(c.S1 + 0x00000010);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S1 + 0x00000007, (byte)c.V0);
        c.V0 = h.ReadU8(c.S1 + 0x00000005);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = h.ReadU8(c.S1 + 0x00000011);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU8(c.S1 + 0x0000000A, (byte)c.V1);
        c.V1 = h.ReadU8(c.S1 + 0x00000006);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.A0 = h.ReadU8(c.S1 + 0x0000000A);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S1 + 0x0000000B, (byte)c.V0);
        c.V0 = h.ReadU8(c.S1 + 0x00000007);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = h.ReadU8(c.S1 + 0x0000000B);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU8(c.S1 + 0x00000008, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU8(c.S1 + 0x00000009, (byte)c.V0);
        // Position grid: four bytes per entry holding two 16-bit values. The corners are copied
        // from the source words at +8, +0x14, +0x20 and +0x2C.
        c.V0 = h.ReadWordLeft(c.V0, c.S5 + 0x0000000B);
        c.V0 = h.ReadWordRight(c.V0, c.S5 + 0x00000008);
        h.WriteWordLeft(c.S3 + 0x00000003, c.V0);
        h.WriteWordRight(c.S3, c.V0);
        c.V0 = h.ReadWordLeft(c.V0, c.S5 + 0x00000017);
        c.V0 = h.ReadWordRight(c.V0, c.S5 + 0x00000014);
        h.WriteWordLeft(c.S3 + 0x0000000B, c.V0);
        h.WriteWordRight(c.S3 + 0x00000008, c.V0);
        c.V0 = h.ReadWordLeft(c.V0, c.S5 + 0x00000023);
        c.V0 = h.ReadWordRight(c.V0, c.S5 + 0x00000020);
        h.WriteWordLeft(c.S3 + 0x0000001B, c.V0);
        h.WriteWordRight(c.S3 + 0x00000018, c.V0);
        c.V0 = h.ReadWordLeft(c.V0, c.S5 + 0x0000002F);
        c.V0 = h.ReadWordRight(c.V0, c.S5 + 0x0000002C);
        h.WriteWordLeft(c.S3 + 0x00000023, c.V0);
        h.WriteWordRight(c.S3 + 0x00000020, c.V0);
        // These midpoints read each half as a signed 16-bit value and use an arithmetic shift, so
        // halves round toward positive infinity: -3 and 2 give (-3+2+1)>>1 = 0, and -3 and -2 give
        // -2. Entries 3 and 5 are again written before the center that depends on them.
        c.V1 = (uint)(short)h.ReadU16(c.S3);
        c.V0 = (uint)(short)h.ReadU16(c.S3 + 0x00000008);
        c.A0 = (uint)(short)h.ReadU16(c.S3 + 0x0000000A);
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 + 0x00000001;
        c.V0 = (uint)(short)h.ReadU16(c.S3 + 0x00000002);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU16(c.S3 + 0x00000004, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU16(c.S3 + 0x00000006, (ushort)c.V0);
        c.V0 = (uint)(short)h.ReadU16(c.S3 + 0x00000018);
        c.V1 = (uint)(short)h.ReadU16(c.S3 + 0x00000020);
        c.A0 = (uint)(short)h.ReadU16(c.S3 + 0x00000022);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x00000001;
        c.V1 = (uint)(short)h.ReadU16(c.S3 + 0x0000001A);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU16(c.S3 + 0x0000001C, (ushort)c.V0);
        c.V0 = (uint)(short)h.ReadU16(c.S3);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = (uint)(short)h.ReadU16(c.S3 + 0x00000018);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU16(c.S3 + 0x0000001E, (ushort)c.V1);
        c.V1 = (uint)(short)h.ReadU16(c.S3 + 0x00000002);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.A0 = (uint)(short)h.ReadU16(c.S3 + 0x0000001A);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU16(c.S3 + 0x0000000C, (ushort)c.V0);
        c.V0 = (uint)(short)h.ReadU16(c.S3 + 0x00000008);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = (uint)(short)h.ReadU16(c.S3 + 0x00000020);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU16(c.S3 + 0x0000000E, (ushort)c.V1);
        c.V1 = (uint)(short)h.ReadU16(c.S3 + 0x0000000A);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 0x00000001;
        c.A0 = (uint)(short)h.ReadU16(c.S3 + 0x00000022);
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU16(c.S3 + 0x00000014, (ushort)c.V0);
        c.V0 = (uint)(short)h.ReadU16(c.S3 + 0x00000014);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 0x00000001;
        c.A0 = (uint)(short)h.ReadU16(c.S3 + 0x0000000C);
        c.V1 = (uint)((int)c.V1 >> 1);
        h.WriteU16(c.S3 + 0x00000016, (ushort)c.V1);
        c.V1 = (uint)(short)h.ReadU16(c.S3 + 0x00000016);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 0x00000001;
        c.V0 = (uint)(short)h.ReadU16(c.S3 + 0x0000000E);
        c.A0 = (uint)((int)c.A0 >> 1);
        h.WriteU16(c.S3 + 0x00000010, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x00000001;
        c.V0 = (uint)((int)c.V0 >> 1);
        h.WriteU16(c.S3 + 0x00000012, (ushort)c.V0);
        // Copies the whole source record into the quarter buffer at S4. This way the fields that
        // no quarter rewrites, namely the first word and the two bytes after each
        // texture-coordinate pair, come from the source. Each pass moves 16 bytes until 0x30 bytes
        // are done, and the single word after the loop brings the total to 0x34.
        while (true) {
            Poll(c, m);
            c.V0 = h.ReadU32(c.A2);
            c.V1 = h.ReadU32(c.A2 + 0x00000004);
            c.A0 = h.ReadU32(c.A2 + 0x00000008);
            c.A1 = h.ReadU32(c.A2 + 0x0000000C);
            h.WriteU32(c.A3, c.V0);
            h.WriteU32(c.A3 + 0x00000004, c.V1);
            h.WriteU32(c.A3 + 0x00000008, c.A0);
            h.WriteU32(c.A3 + 0x0000000C, c.A1);
            c.A2 = c.A2 + 0x00000010;
            if (c.A2 == c.T0) {
                break;
            }
            c.A3 = c.A3 + 0x00000010;
        }
        c.A3 = c.A3 + 0x00000010;
        c.V0 = h.ReadU32(c.A2);
        h.WriteU32(c.A3, c.V0);
        // These two lines form the address 0x80181150 of a static table of 16-bit grid indices,
        // four per quarter and eight bytes each, which S0 walks. S6 counts quarters up to 4, and
        // FP marks the end of the first 0x30 bytes of the quarter buffer for the copy loop further
        // down.
        c.S0 = 2149056512u;
        c.S0 = c.S0 + 4432;
        c.S6 = 0;
        c.FP = c.S4 + 0x00000030;
        L_800E3670:
        Poll(c, m);
        // Reads the four grid indices for this quarter; each must lie in 0..8 to stay inside the
        // grids. S0 is left on the fourth index and is stepped past it on whichever branch
        // follows.
        c.A0 = (uint)(short)h.ReadU16(c.S0);
        c.S0 = c.S0 + 0x00000002;
        c.A1 = (uint)(short)h.ReadU16(c.S0);
        c.S0 = c.S0 + 0x00000002;
        c.A2 = (uint)(short)h.ReadU16(c.S0);
        c.S0 = c.S0 + 0x00000002;
        c.V1 = (uint)(short)h.ReadU16(c.S0);
        // An index times two selects a texture-coordinate pair. The pairs are written to the
        // quarter's vertex slots at +0xC, +0x18, +0x24 and +0x30.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)h.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)h.ReadU8(c.V0 + 0x00000001);
        h.WriteU8(c.S4 + 0x0000000C, (byte)c.A3);
        h.WriteU8(c.S4 + 0x0000000D, (byte)c.T0);
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)h.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)h.ReadU8(c.V0 + 0x00000001);
        h.WriteU8(c.S4 + 0x00000018, (byte)c.A3);
        h.WriteU8(c.S4 + 0x00000019, (byte)c.T0);
        c.V0 = c.A2 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)h.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)h.ReadU8(c.V0 + 0x00000001);
        h.WriteU8(c.S4 + 0x00000024, (byte)c.A3);
        h.WriteU8(c.S4 + 0x00000025, (byte)c.T0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)h.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)h.ReadU8(c.V0 + 0x00000001);
        h.WriteU8(c.S4 + 0x00000030, (byte)c.A3);
        h.WriteU8(c.S4 + 0x00000031, (byte)c.T0);
        // An index times four selects a position entry, written to +8, +0x14, +0x20 and +0x2C. The
        // shifted indices are then reused for the color grid, which has the same entry size.
        c.A0 = c.A0 << 2;
        c.V0 = c.A0 + c.S3;
        c.A3 = h.ReadWordLeft(c.A3, c.V0 + 0x00000003);
        c.A3 = h.ReadWordRight(c.A3, c.V0);
        h.WriteWordLeft(c.S4 + 0x0000000B, c.A3);
        h.WriteWordRight(c.S4 + 0x00000008, c.A3);
        c.A1 = c.A1 << 2;
        c.V0 = c.A1 + c.S3;
        c.A3 = h.ReadWordLeft(c.A3, c.V0 + 0x00000003);
        c.A3 = h.ReadWordRight(c.A3, c.V0);
        h.WriteWordLeft(c.S4 + 0x00000017, c.A3);
        h.WriteWordRight(c.S4 + 0x00000014, c.A3);
        c.A2 = c.A2 << 2;
        c.V0 = c.A2 + c.S3;
        c.A3 = h.ReadWordLeft(c.A3, c.V0 + 0x00000003);
        c.A3 = h.ReadWordRight(c.A3, c.V0);
        h.WriteWordLeft(c.S4 + 0x00000023, c.A3);
        h.WriteWordRight(c.S4 + 0x00000020, c.A3);
        c.V1 = c.V1 << 2;
        c.V0 = c.V1 + c.S3;
        c.A3 = h.ReadWordLeft(c.A3, c.V0 + 0x00000003);
        c.A3 = h.ReadWordRight(c.A3, c.V0);
        h.WriteWordLeft(c.S4 + 0x0000002F, c.A3);
        h.WriteWordRight(c.S4 + 0x0000002C, c.A3);
        // Color entries go to +4, +0x10, +0x1C and +0x28.
        c.A0 = c.A0 + c.S2;
        c.V0 = h.ReadWordLeft(c.V0, c.A0 + 0x00000003);
        c.V0 = h.ReadWordRight(c.V0, c.A0);
        h.WriteWordLeft(c.S4 + 0x00000007, c.V0);
        h.WriteWordRight(c.S4 + 0x00000004, c.V0);
        c.A1 = c.A1 + c.S2;
        c.V0 = h.ReadWordLeft(c.V0, c.A1 + 0x00000003);
        c.V0 = h.ReadWordRight(c.V0, c.A1);
        h.WriteWordLeft(c.S4 + 0x00000013, c.V0);
        h.WriteWordRight(c.S4 + 0x00000010, c.V0);
        c.A2 = c.A2 + c.S2;
        c.V0 = h.ReadWordLeft(c.V0, c.A2 + 0x00000003);
        c.V0 = h.ReadWordRight(c.V0, c.A2);
        h.WriteWordLeft(c.S4 + 0x0000001F, c.V0);
        h.WriteWordRight(c.S4 + 0x0000001C, c.V0);
        c.V1 = c.V1 + c.S2;
        c.V0 = h.ReadWordLeft(c.V0, c.V1 + 0x00000003);
        c.V0 = h.ReadWordRight(c.V0, c.V1);
        h.WriteWordLeft(c.S4 + 0x0000002B, c.V0);
        h.WriteWordRight(c.S4 + 0x00000028, c.V0);
        // The color word written at +4 overwrote byte 7, so that byte is put back from the source
        // record.
        c.V0 = h.ReadU8(c.S5 + 0x00000007);
        h.WriteU8(c.S4 + 0x00000007, (byte)c.V0);
        c.V0 = 1;
        // At depth 1 this quarter is written into the destination chain; at any larger depth it is
        // split again.
        if (c.T4 != c.V0) {
            c.S0 = c.S0 + 0x00000002;
            goto L_800E3750;
        }
        c.S0 = c.S0 + 0x00000002;
        // The destination's first word is read before the 0x34-byte copy and written back after
        // it, so the chain link survives, and that link then becomes the next destination. A null
        // link ends this level early: the remaining quarters are skipped and V0 is 0.
        c.T0 = h.ReadU32(c.T3);
        c.A3 = c.T3;
        c.A2 = c.S4;
        while (true) {
            Poll(c, m);
            c.V0 = h.ReadU32(c.A2);
            c.V1 = h.ReadU32(c.A2 + 0x00000004);
            c.A0 = h.ReadU32(c.A2 + 0x00000008);
            c.A1 = h.ReadU32(c.A2 + 0x0000000C);
            h.WriteU32(c.A3, c.V0);
            h.WriteU32(c.A3 + 0x00000004, c.V1);
            h.WriteU32(c.A3 + 0x00000008, c.A0);
            h.WriteU32(c.A3 + 0x0000000C, c.A1);
            c.A2 = c.A2 + 0x00000010;
            if (c.A2 == c.FP) {
                break;
            }
            c.A3 = c.A3 + 0x00000010;
        }
        c.A3 = c.A3 + 0x00000010;
        c.V0 = h.ReadU32(c.A2);
        h.WriteU32(c.A3, c.V0);
        h.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        if (c.T3 != 0x00000000) {
            c.S6 = c.S6 + 0x00000001;
            goto L_800E3788;
        }
        c.S6 = c.S6 + 0x00000001;
        L_800E36F0:
        c.V0 = 0;
        goto L_800E3798;
        L_800E3750:
        c.A0 = c.S4;
        c.A1 = c.T4 - 1;
        c.A2 = c.T3;
        c.A3 = c.S7;
        h.WriteU32(c.SP + 0x00000010, c.T4);
        // RA is given the value a MIPS call would leave in it; the C# call itself returns straight
        // back here.
        c.RA = 0x801961FC;
        UnkRecursivePrimFunc2_mar(c, m);
        c.T3 = c.V0;
        c.T4 = h.ReadU32(c.SP + 0x00000010);
        c.S6 = c.S6 + 0x00000001;
        L_800E3788:
        c.V0 = ((int)c.S6 < 4) ? 1u : 0;
        if (c.V0 != 0x00000000) {
            c.V0 = c.T3;
            goto L_800E3670;
        }
        // V0 returns the next unused destination record, or 0 if the chain was used up.
        c.V0 = c.T3;
        L_800E3798:
        c.RA = h.ReadU32(c.SP + 60);
        c.FP = h.ReadU32(c.SP + 56);
        c.S7 = h.ReadU32(c.SP + 52);
        c.S6 = h.ReadU32(c.SP + 48);
        c.S5 = h.ReadU32(c.SP + 44);
        c.S4 = h.ReadU32(c.SP + 40);
        c.S3 = h.ReadU32(c.SP + 36);
        c.S2 = h.ReadU32(c.SP + 32);
        c.S1 = h.ReadU32(c.SP + 28);
        c.S0 = h.ReadU32(c.SP + 24);
        c.SP = c.SP + 0x00000040;
    }
}
