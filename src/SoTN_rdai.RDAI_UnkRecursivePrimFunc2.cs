/*
 * Splits one 52-byte source record into four smaller records and repeats the split recursively.
 * Each smaller record is built from one quarter of a 3×3 grid whose edge and centre points are
 * rounded averages of the source's four corner fields. The record at A0 supplies four corners,
 * each with a three-byte field, a pair of signed 16-bit values and a two-byte field; three grids
 * hold those fields in a scratch area at A3. A table of grid indices picks the four corners of
 * each quarter, which are written into a copy of the source record. At depth 1 each quarter is
 * copied into the next record of a list whose first word links onward; otherwise the method calls
 * itself one level lower, and V0 returns the next unused list record or 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_rdai {
/// <summary>
/// Arguments arrive in A0 (source record), A1 (depth), A2 (first free list record) and A3 (scratch
/// area), and the result is left in V0. With depth d and enough list records, 4^d records are
/// filled: depth 2 fills 16.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RDAI_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
{
    // The cast throws InvalidCastException if m is any other IMemory.
    PSMemory mem = (PSMemory)m;
    // Opens a 64-byte frame. S0–S7, FP and RA are saved at SP+24 through SP+60, and SP+16 holds
    // the depth across the recursive call.
    c.SP -= 64;
    mem.WriteU32(c.SP + 44, c.S5);
    // S5 keeps the source, T4 the depth, T3 the current list record and S7 the scratch pointer.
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
    mem.WriteU32(c.SP + 24, c.S0);
    // An empty list (A2 = 0) returns 0 without touching the scratch area. A recursive call handed
    // the 0 from an exhausted list also ends here, so later quarters write nothing.
    if (c.T3 == 0) {
        c.V0 = 0;
    } else {
        // Scratch layout from A3: S4 = A3 is the 52-byte record being assembled, S2 = A3+52 is a
        // 9-entry grid of 4-byte words, S3 = A3+88 is a 9-entry grid of 16-bit pairs and S1 =
        // A3+124 is a 9-entry grid of byte pairs. S7 ends at A3+144 as the scratch area for the
        // next level.
        c.S4 = c.S7;
        c.S7 = c.S7 + 52;
        c.S2 = c.S7;
        // Each ReadWordLeft/ReadWordRight pair loads the four bytes starting at the lower address
        // even when it is not 4-aligned, and the write pair stores them the same way. The four
        // corner words become entries 0, 2, 6 and 8 (offsets 0, 8, 24, 32) of a 3×3 grid with rows
        // of three entries.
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
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = c.S5 + 48;
        // Fills the other five entries: 1 from 0 and 2, 7 from 6 and 8, 3 from 0 and 6, 5 from 2
        // and 8, then the centre 4 from 3 and 5, so the edges must be written first. Only the
        // first three bytes of each entry are averaged, and byte 3 of computed entries keeps
        // whatever the scratch held.
        c.V0 = mem.ReadU8(c.S2);
        c.V1 = mem.ReadU8(c.S2 + 8);
        c.A0 = mem.ReadU8(c.S2 + 9);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = mem.ReadU8(c.S2 + 1);
        // Averages round half up: bytes 10 and 13 give (10+13+1)>>1 = 12, and 255 with 255 gives
        // 255, so the result always fits a byte.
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
        c.V0 = mem.ReadU8(c.S2);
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
        // Byte pairs at source +12, +24, +36 and +48 become corner entries 0, 2, 6 and 8 of the S1
        // grid, two bytes per entry. The sign extension on load has no effect because only the low
        // byte is stored.
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 12);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 13);
        mem.WriteU8(c.S1, (byte)c.V0);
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
        // Uses the same edge-then-centre order as the word grid, byte by byte: entry 4 comes from
        // entries 3 and 5, each byte averaged unsigned with rounding up.
        c.V0 = mem.ReadU8(c.S1);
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
        c.V1 = mem.ReadU8(c.S1);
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
        // The 16-bit pairs at source +8, +20, +32 and +44 become corner entries 0, 2, 6 and 8 of
        // the S3 grid.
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
        // Halves are read sign-extended and added as signed ints, so the shift floors toward minus
        // infinity: -3 and 4 give (1+1)>>1 = 1, while -3 and -4 give -6>>1 = -3. Entries are
        // filled in the same edge-then-centre order.
        c.V1 = (uint)(short)mem.ReadU16(c.S3);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 10);
        c.V1 = unchecked((uint)((int)c.V1 + (int)c.V0));
        c.V1 = c.V1 + 1;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 4, (ushort)c.V1);
        c.V0 = unchecked((uint)((int)c.V0 + (int)c.A0));
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 6, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 24);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 32);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
        c.V0 = unchecked((uint)((int)c.V0 + (int)c.V1));
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 26);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 28, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3);
        c.V1 = unchecked((uint)((int)c.V1 + (int)c.A0));
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 24);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 30, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
        c.V0 = unchecked((uint)((int)c.V0 + (int)c.A0));
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 26);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 12, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8);
        c.V1 = unchecked((uint)((int)c.V1 + (int)c.A0));
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 32);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 14, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 10);
        c.V0 = unchecked((uint)((int)c.V0 + (int)c.A0));
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 20, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 20);
        c.V1 = unchecked((uint)((int)c.V1 + (int)c.A0));
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 12);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 22, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 22);
        c.A0 = unchecked((uint)((int)c.A0 + (int)c.V0));
        c.A0 = c.A0 + 1;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 14);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU16(c.S3 + 16, (ushort)c.A0);
        c.V0 = unchecked((uint)((int)c.V0 + (int)c.V1));
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 18, (ushort)c.V0);
        // Copies the 52-byte source into S4 as the template for every quarter. Three 16-byte
        // chunks are copied until A2 reaches source+48, and the last word is copied after the
        // loop. Interrupts.Poll is called at the top of every loop pass in this method.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4, c.V1);
            mem.WriteU32(c.A3 + 8, c.A0);
            mem.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.T0) break;
            c.A3 = c.A3 + 16;
        }
        // The loop leaves A3 on the third chunk, so it is moved past that chunk before the word at
        // offset 48 is copied.
        c.A3 = c.A3 + 16;
        c.V0 = mem.ReadU32(c.A2);
        mem.WriteU32(c.A3, c.V0);
        // S0 walks a table of signed 16-bit grid indices at this fixed address. Each pass reads
        // four indices and advances S0 by 8; the last step of 2 happens inside whichever branch
        // runs.
        c.S0 = 2149056512;
        c.S0 = c.S0 + 6020;
        // S6 counts finished quarters, and FP = S4+48 is the end test when the assembled record is
        // copied into a list record.
        c.S6 = 0;
        c.FP = c.S4 + 48;
        while (true) {
            Interrupts.Poll(c, m);
            // The four indices name the grid entries (0–8) used as this quarter's corners. The
            // same index selects an entry in all three grids, scaled by 2 for the byte-pair grid
            // and by 4 for the other two.
            c.A0 = (uint)(short)mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.A1 = (uint)(short)mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.A2 = (uint)(short)mem.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.V1 = (uint)(short)mem.ReadU16(c.S0);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
            // Corner fields go into S4 at the offsets they had in the source, so the assembled
            // record keeps the source's layout.
            mem.WriteU8(c.S4 + 12, (byte)c.A3);
            mem.WriteU8(c.S4 + 13, (byte)c.T0);
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
            mem.WriteU8(c.S4 + 24, (byte)c.A3);
            mem.WriteU8(c.S4 + 25, (byte)c.T0);
            c.V0 = c.A2 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
            mem.WriteU8(c.S4 + 36, (byte)c.A3);
            mem.WriteU8(c.S4 + 37, (byte)c.T0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.S1;
            c.A3 = (uint)(sbyte)mem.ReadU8(c.V0);
            c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1);
            mem.WriteU8(c.S4 + 48, (byte)c.A3);
            mem.WriteU8(c.S4 + 49, (byte)c.T0);
            // The indices become 4-byte offsets here and are reused below for the word grid by
            // adding S2 instead of S3.
            c.A0 = c.A0 << 2;
            c.V0 = c.A0 + c.S3;
            c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
            c.A3 = mem.ReadWordRight(c.A3, c.V0);
            mem.WriteWordLeft(c.S4 + 11, c.A3);
            mem.WriteWordRight(c.S4 + 8, c.A3);
            c.A1 = c.A1 << 2;
            c.V0 = c.A1 + c.S3;
            c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
            c.A3 = mem.ReadWordRight(c.A3, c.V0);
            mem.WriteWordLeft(c.S4 + 23, c.A3);
            mem.WriteWordRight(c.S4 + 20, c.A3);
            c.A2 = c.A2 << 2;
            c.V0 = c.A2 + c.S3;
            c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
            c.A3 = mem.ReadWordRight(c.A3, c.V0);
            mem.WriteWordLeft(c.S4 + 35, c.A3);
            mem.WriteWordRight(c.S4 + 32, c.A3);
            c.V1 = c.V1 << 2;
            c.V0 = c.V1 + c.S3;
            c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3);
            c.A3 = mem.ReadWordRight(c.A3, c.V0);
            mem.WriteWordLeft(c.S4 + 47, c.A3);
            mem.WriteWordRight(c.S4 + 44, c.A3);
            c.A0 = c.A0 + c.S2;
            c.V0 = mem.ReadWordLeft(c.V0, c.A0 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A0);
            mem.WriteWordLeft(c.S4 + 7, c.V0);
            mem.WriteWordRight(c.S4 + 4, c.V0);
            c.A1 = c.A1 + c.S2;
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            mem.WriteWordLeft(c.S4 + 19, c.V0);
            mem.WriteWordRight(c.S4 + 16, c.V0);
            c.A2 = c.A2 + c.S2;
            c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.A2);
            mem.WriteWordLeft(c.S4 + 31, c.V0);
            mem.WriteWordRight(c.S4 + 28, c.V0);
            c.V1 = c.V1 + c.S2;
            c.V0 = mem.ReadWordLeft(c.V0, c.V1 + 3);
            c.V0 = mem.ReadWordRight(c.V0, c.V1);
            mem.WriteWordLeft(c.S4 + 43, c.V0);
            mem.WriteWordRight(c.S4 + 40, c.V0);
            // Computed word-grid entries carry only three set bytes, so byte 7 of the record is
            // taken from the source's byte 7 whichever entry became the first corner. Bytes 19, 31
            // and 43 are not reset.
            c.V0 = mem.ReadU8(c.S5 + 7);
            mem.WriteU8(c.S4 + 7, (byte)c.V0);
            c.V0 = 1;
            // A depth above 1 splits this quarter again, and depth 1 emits it into the list.
            if (c.T4 != c.V0) {
                c.S0 = c.S0 + 2;
                c.A0 = c.S4;
                // The callee gets this quarter as its source and S7 (S4+144) as scratch, so its
                // grids lie beyond this level's; each level uses 144 bytes of scratch.
                c.A1 = c.T4 - 1;
                c.A2 = c.T3;
                c.A3 = c.S7;
                // The callee overwrites T4 with its own depth, so T4 is parked at SP+16 and
                // reloaded after the call.
                mem.WriteU32(c.SP + 16, c.T4);
                c.RA = 2149308612;
                RDAI_UnkRecursivePrimFunc2(c, m);
                // The callee returns the next free list record, or 0 once the list ran out; with 0
                // in T3, the remaining quarters' calls return at once.
                c.T3 = c.V0;
                c.T4 = mem.ReadU32(c.SP + 16);
                c.S6 = c.S6 + 1;
            } else {
                c.S0 = c.S0 + 2;
                // The list record's first word links to the next record. It is read before the
                // 52-byte copy overwrites it with the assembled header, then restored and
                // followed.
                c.T0 = mem.ReadU32(c.T3);
                c.A3 = c.T3;
                c.A2 = c.S4;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.A2);
                    c.V1 = mem.ReadU32(c.A2 + 4);
                    c.A0 = mem.ReadU32(c.A2 + 8);
                    c.A1 = mem.ReadU32(c.A2 + 12);
                    mem.WriteU32(c.A3, c.V0);
                    mem.WriteU32(c.A3 + 4, c.V1);
                    mem.WriteU32(c.A3 + 8, c.A0);
                    mem.WriteU32(c.A3 + 12, c.A1);
                    c.A2 = c.A2 + 16;
                    if (c.A2 == c.FP) break;
                    c.A3 = c.A3 + 16;
                }
                c.A3 = c.A3 + 16;
                c.V0 = mem.ReadU32(c.A2);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.T3, c.T0);
                c.T3 = c.T0;
                c.S6 = c.S6 + 1;
                // At depth 1, running out of list records ends the method at once with 0, even if
                // fewer than four quarters were emitted.
                if (c.T3 == 0) {
                    c.V0 = 0;
                    break;
                }
            }
            // After the fourth quarter (S6 = 4) the current list position is returned. For
            // example, depth 1 with a list of five records returns the fifth.
            c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.T3;
                break;
            }
            c.V0 = c.T3;
        }
    }
    // Restores the saved registers and RA and pops the frame on every path, including the
    // empty-list one.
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
}
