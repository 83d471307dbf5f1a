/*
 * Splits one four-vertex record into four smaller ones and, by recursion, into up to 4^depth
 * records written into a linked chain of output slots. A0 points at a 52-byte source record with
 * four vertices, each holding a 4-byte word whose first three bytes are averaged, a pair of signed
 * 16-bit values and a pair of bytes. A1 is the depth, A2 the first output slot and A3 a scratch
 * area that uses 144 bytes per level. Each call builds three 3x3 grids of corner and midpoint
 * values in scratch. It then fills four sub-records by picking grid points through an index table,
 * and either hands each sub-record to a deeper call or copies it into the next slot. V0 returns
 * the next unused slot, or 0 once the chain has run out, and a calling level passes it on as its
 * new slot pointer.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_no1(CpuContext c, IMemory m) {
        var ps = (PSMemory)m;

        // Save callee-saved registers
        c.SP -= 64;
        // The arguments move into registers that survive the loops: S5 is the source record, T4
        // the depth, T3 the current output slot and S7 the scratch cursor. Frame slot SP+16 stays
        // free to hold the depth across the recursive call.
        ps.WriteU32(c.SP + 44, c.S5);
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        ps.WriteU32(c.SP + 52, c.S7);
        c.S7 = c.A3;
        ps.WriteU32(c.SP + 60, c.RA);
        ps.WriteU32(c.SP + 56, c.FP);
        ps.WriteU32(c.SP + 48, c.S6);
        ps.WriteU32(c.SP + 40, c.S4);
        ps.WriteU32(c.SP + 36, c.S3);
        ps.WriteU32(c.SP + 32, c.S2);
        ps.WriteU32(c.SP + 28, c.S1);

        // A null output slot means the chain is already exhausted, so the call returns 0 without
        // reading or writing any record. Deeper calls made after the chain runs out stop here,
        // which keeps the zero pointer from being dereferenced.
        if (c.T3 == 0) {
            ps.WriteU32(c.SP + 24, c.S0);
            c.V0 = 0u;
        } else {
            ps.WriteU32(c.SP + 24, c.S0);
            // Scratch layout for this level, as offsets from S4: the 52-byte working record at +0,
            // the grid of 4-byte byte-triple entries at +52 (S2), the grid of 4-byte coordinate
            // pairs at +88 (S3), the grid of 2-byte pairs at +124 (S1), and the child level's
            // scratch from +144 (S7).
            c.S4 = c.S7;
            c.S7 = c.S7 + 52;
            c.S2 = c.S7;
            // Corners of the byte-triple grid: the vertex words at source offsets 4, 16, 28 and 40
            // become grid entries 0, 2, 6 and 8 (byte offsets 0, 8, 24, 32). Each Left/Right pair
            // moves the four bytes starting at the lower address as one word.
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 7);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 4);
            ps.WriteWordLeft(c.S2 + 3, c.V0);
            ps.WriteWordRight(c.S2 + 0, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 19);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 16);
            ps.WriteWordLeft(c.S2 + 11, c.V0);
            ps.WriteWordRight(c.S2 + 8, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 31);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 28);
            ps.WriteWordLeft(c.S2 + 27, c.V0);
            ps.WriteWordRight(c.S2 + 24, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 43);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 40);
            ps.WriteWordLeft(c.S2 + 35, c.V0);
            ps.WriteWordRight(c.S2 + 32, c.V0);
            c.S7 = c.S7 + 36;
            c.S3 = c.S7;
            c.S7 = c.S7 + 36;
            c.S1 = c.S7;
            c.S7 = c.S7 + 20;
            // A3, A2 and T0 are set up here for the record copy loop further down.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 48;
            // Edge midpoints of the byte grid are built one byte at a time over bytes 0..2: entry
            // 1 from entries 0 and 2, entry 7 from 6 and 8, entry 3 from 0 and 6, and entry 5 from
            // 2 and 8. Each value is (a + b + 1) >> 1, rounding halves up, so 10 and 13 give 24 >>
            // 1 = 12. Two bytes sum to at most 511, so the result always fits back in a byte.
            c.V0 = ps.ReadU8(c.S2 + 0);
            c.V1 = ps.ReadU8(c.S2 + 8);
            c.A0 = ps.ReadU8(c.S2 + 9);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ps.ReadU8(c.S2 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 4, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 10);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 5, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S2 + 32);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 6, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 25);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 33);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 28, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 26);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S2 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 29, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 30, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S2 + 25);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 12, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 13, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 14, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 8);
            c.V1 = ps.ReadU8(c.S2 + 32);
            c.A0 = ps.ReadU8(c.S2 + 33);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ps.ReadU8(c.S2 + 9);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 20, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 10);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 34);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 21, (byte)c.V1);
            // The centre, entry 4 (offsets 16..18), averages entries 3 and 5. It must therefore
            // come after both of those are written above; computing it earlier would read stale
            // scratch bytes.
            c.V1 = ps.ReadU8(c.S2 + 12);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S2 + 20);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 22, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S2 + 21);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S2 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S2 + 16, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S2 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = ps.ReadU8(c.S2 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            ps.WriteU8(c.S2 + 17, (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S2 + 18, (byte)c.V0);
            // Corners of the 2-byte grid: the byte pairs at source offsets 12, 24, 36 and 48
            // become entries 0, 2, 6 and 8 (byte offsets 0, 4, 12, 16). The byte store drops the
            // sign extension, and the averaging below reads these bytes unsigned.
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 12);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 13);
            ps.WriteU8(c.S1 + 0, (byte)c.V0);
            ps.WriteU8(c.S1 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 24);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 25);
            ps.WriteU8(c.S1 + 4, (byte)c.V0);
            ps.WriteU8(c.S1 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 36);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 37);
            ps.WriteU8(c.S1 + 12, (byte)c.V0);
            ps.WriteU8(c.S1 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 48);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 49);
            ps.WriteU8(c.S1 + 16, (byte)c.V0);
            ps.WriteU8(c.S1 + 17, (byte)c.V1);
            // This uses the same midpoint scheme on byte pairs with a 2-byte stride: entry 1 at
            // +2, entry 7 at +14, entry 3 at +6 and entry 5 at +10. The centre at +8 comes last
            // because it is built from entries 3 and 5.
            c.V0 = ps.ReadU8(c.S1 + 0);
            c.V1 = ps.ReadU8(c.S1 + 4);
            c.A0 = ps.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ps.ReadU8(c.S1 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 2, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S1 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 14, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 13);
            c.V1 = ps.ReadU8(c.S1 + 17);
            c.A0 = ps.ReadU8(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ps.ReadU8(c.S1 + 0);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 15, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S1 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 6, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S1 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S1 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 10, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S1 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ps.ReadU8(c.S1 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 11, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S1 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ps.ReadU8(c.S1 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S1 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S1 + 9, (byte)c.V0);
            // Corners of the coordinate grid: the 4-byte pairs at source offsets 8, 20, 32 and 44
            // become entries 0, 2, 6 and 8.
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 11);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 8);
            ps.WriteWordLeft(c.S3 + 3, c.V0);
            ps.WriteWordRight(c.S3 + 0, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 23);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 20);
            ps.WriteWordLeft(c.S3 + 11, c.V0);
            ps.WriteWordRight(c.S3 + 8, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 35);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 32);
            ps.WriteWordLeft(c.S3 + 27, c.V0);
            ps.WriteWordRight(c.S3 + 24, c.V0);
            c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 47);
            c.V0 = ps.ReadWordRight(c.V0, c.S5 + 44);
            ps.WriteWordLeft(c.S3 + 35, c.V0);
            ps.WriteWordRight(c.S3 + 32, c.V0);
            // Coordinate midpoints use sign-extended 16-bit halves and an arithmetic shift, so
            // exact halves round toward plus infinity: -3 and 4 give (1 + 1) >> 1 = 1, and -5 and
            // -2 give -6 >> 1 = -3. The order matches the other grids: edges 1, 7, 3 and 5 first,
            // then the centre at +16/+18 from entries 3 and 5.
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 8);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 10);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 2);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 4, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 24);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 32);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 34);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 28, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 30, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 8);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 32);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 14, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 10);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 20, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 20);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 12);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S3 + 22, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            ps.WriteU16(c.S3 + 16, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S3 + 18, (ushort)c.V0);
            // Copies the 52-byte source record into the working record. Three 16-byte passes cover
            // offsets 0..47, and the loop exits when A2 reaches source+48; the word at +48 follows
            // after the loop. Offsets 0..3, 14..15, 26..27, 38..39 and 50..51 are never written by
            // the per-quad fill below, so they keep the source's values in every sub-record.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.A2 + 0);
                c.V1 = ps.ReadU32(c.A2 + 4);
                c.A0 = ps.ReadU32(c.A2 + 8);
                c.A1 = ps.ReadU32(c.A2 + 12);
                ps.WriteU32(c.A3 + 0, c.V0);
                ps.WriteU32(c.A3 + 4, c.V1);
                ps.WriteU32(c.A3 + 8, c.A0);
                ps.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                // A3 advances only when the loop continues, which is why it needs the extra 16
                // after the exit.
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 16;
            }
            c.A3 = c.A3 + 16;
            c.V0 = ps.ReadU32(c.A2 + 0);
            ps.WriteU32(c.A3 + 0, c.V0);
            // S0 walks a fixed table of signed 16-bit grid indices, four per sub-quad or 8 bytes
            // per entry. S6 counts the sub-quads produced by this call. FP marks the end of the
            // working record's first 48 bytes for the leaf copy loop.
            c.S0 = 0x80180000u;
            c.S0 = c.S0 + 9264;
            c.S6 = 0u;
            c.FP = c.S4 + 48;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 0x00000002;
                c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 0x00000002;
                c.A2 = (uint)(short)ps.ReadU16(c.S0 + 0);
                c.S0 = c.S0 + 0x00000002;
                c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0);
                // An index i selects the byte pair at S1 + 2i. The four picked pairs go to the
                // vertex slots at offsets 12, 24, 36 and 48 of the working record.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1);
                ps.WriteU8(c.S4 + 12, (byte)c.A3);
                ps.WriteU8(c.S4 + 13, (byte)c.T0);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1);
                ps.WriteU8(c.S4 + 24, (byte)c.A3);
                ps.WriteU8(c.S4 + 25, (byte)c.T0);
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1);
                ps.WriteU8(c.S4 + 36, (byte)c.A3);
                ps.WriteU8(c.S4 + 37, (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0);
                c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1);
                ps.WriteU8(c.S4 + 48, (byte)c.A3);
                ps.WriteU8(c.S4 + 49, (byte)c.T0);
                // The indices are scaled by 4 to pick coordinate pairs for offsets 8, 20, 32 and
                // 44. The same scaled values then pick byte-triple entries for offsets 4, 16, 28
                // and 40.
                c.A0 = c.A0 << 2;
                c.V0 = c.A0 + c.S3;
                c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0);
                ps.WriteWordLeft(c.S4 + 11, c.A3);
                ps.WriteWordRight(c.S4 + 8, c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = c.A1 + c.S3;
                c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0);
                ps.WriteWordLeft(c.S4 + 23, c.A3);
                ps.WriteWordRight(c.S4 + 20, c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0);
                ps.WriteWordLeft(c.S4 + 35, c.A3);
                ps.WriteWordRight(c.S4 + 32, c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.S3;
                c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0);
                ps.WriteWordLeft(c.S4 + 47, c.A3);
                ps.WriteWordRight(c.S4 + 44, c.A3);
                c.A0 = c.A0 + c.S2;
                c.V0 = ps.ReadWordLeft(c.V0, c.A0 + 3);
                c.V0 = ps.ReadWordRight(c.V0, c.A0 + 0);
                ps.WriteWordLeft(c.S4 + 7, c.V0);
                ps.WriteWordRight(c.S4 + 4, c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3);
                c.V0 = ps.ReadWordRight(c.V0, c.A1 + 0);
                ps.WriteWordLeft(c.S4 + 19, c.V0);
                ps.WriteWordRight(c.S4 + 16, c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 3);
                c.V0 = ps.ReadWordRight(c.V0, c.A2 + 0);
                ps.WriteWordLeft(c.S4 + 31, c.V0);
                ps.WriteWordRight(c.S4 + 28, c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = ps.ReadWordLeft(c.V0, c.V1 + 3);
                c.V0 = ps.ReadWordRight(c.V0, c.V1 + 0);
                ps.WriteWordLeft(c.S4 + 43, c.V0);
                ps.WriteWordRight(c.S4 + 40, c.V0);
                // The word copy into offset 4 overwrote byte 7 with the grid entry's fourth byte.
                // Reloading it from the source keeps that byte equal to the parent's value.
                c.V0 = ps.ReadU8(c.S5 + 7);
                ps.WriteU8(c.S4 + 7, (byte)c.V0);
                c.V0 = 0x00000001;
                // At depth above 1 the working record is subdivided again. The child gets scratch
                // at S7, past this level's grids, so those grids stay intact for the remaining
                // sub-quads.
                if (c.T4 != c.V0) {
                    // The skip over the fourth index happens in both branches, which keeps S0
                    // moving 8 bytes per sub-quad.
                    c.S0 = c.S0 + 0x00000002;
                    c.A0 = c.S4;
                    c.A1 = c.T4 - 1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    // The child overwrites T4, so the depth is parked at SP+16 and reloaded
                    // afterwards. The child's returned slot pointer replaces T3, so writing
                    // continues where the child stopped. If it is 0, every later child returns at
                    // once through the null check at the top.
                    ps.WriteU32(c.SP + 16, c.T4);
                    c.RA = 2149359576u;
                    UnkRecursivePrimFunc2_no1(c, m);
                    c.T3 = c.V0;
                    c.T4 = ps.ReadU32(c.SP + 16);
                    c.S6 = c.S6 + 0x00000001;
                } else {
                    // At depth 1 the working record is copied into the current output slot. The
                    // slot's first word is read before the copy and written back after it, so the
                    // link to the next slot survives the copy and becomes the new T3.
                    c.S0 = c.S0 + 0x00000002;
                    c.T0 = ps.ReadU32(c.T3 + 0);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    // This is the same 16-byte copy as above: it ends when A2 reaches S4+48, and
                    // the word at +48 is copied after the loop.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU32(c.A2 + 0);
                        c.V1 = ps.ReadU32(c.A2 + 4);
                        c.A0 = ps.ReadU32(c.A2 + 8);
                        c.A1 = ps.ReadU32(c.A2 + 12);
                        ps.WriteU32(c.A3 + 0, c.V0);
                        ps.WriteU32(c.A3 + 4, c.V1);
                        ps.WriteU32(c.A3 + 8, c.A0);
                        ps.WriteU32(c.A3 + 12, c.A1);
                        c.A2 = c.A2 + 16;
                        if (c.A2 == c.FP) break;
                        c.A3 = c.A3 + 16;
                    }
                    c.A3 = c.A3 + 16;
                    c.V0 = ps.ReadU32(c.A2 + 0);
                    ps.WriteU32(c.A3 + 0, c.V0);
                    ps.WriteU32(c.T3 + 0, c.T0);
                    c.T3 = c.T0;
                    // A zero link means no slot is left, so the call returns 0 immediately and
                    // drops the rest of its sub-quads.
                    if (c.T3 == 0) {
                        c.S6 = c.S6 + 0x00000001;
                        c.V0 = 0u;
                        break;
                    }
                    c.S6 = c.S6 + 0x00000001;
                }
                // Each call produces four sub-quads. After the fourth it returns the next free
                // slot, which is 0 if a deeper call exhausted the chain.
                c.V0 = (uint)((int)c.S6 < 4 ? 1L : 0L);
                if (c.V0 != 0) {
                    c.V0 = c.T3;
                    continue;
                }
                c.V0 = c.T3;
                break;
            }
        }

        // Restores the saved registers and the return address from the 64-byte frame, then pops
        // the frame.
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
        c.SP = c.SP + 0x00000040;
    }
}
