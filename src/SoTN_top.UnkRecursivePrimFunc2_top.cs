/*
 * Splits a four-corner record into four smaller ones by midpoint interpolation, recursing for
 * deeper levels and, at the last level, copying each result into a chain of output slots. The
 * caller passes the 52-byte source record in A0, a depth in A1, the first output slot in A2 and a
 * scratch area in A3; V0 returns the next unused slot, or 0 once the chain runs out. Each call
 * builds three 3x3 grids in its scratch area, then walks a fixed table of four corner indices per
 * child to assemble each child record at the start of that area. Output slots are linked through
 * their first word, which is read before a slot is overwritten and written back afterwards, so the
 * chain survives the copy. Each recursion level uses the scratch area 144 bytes past its caller's,
 * and all S registers, FP and RA are saved in a 64-byte frame and restored before returning.
 */
using System.Runtime.CompilerServices;
using System.Numerics;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_top
{
    /// <summary>
    /// Source layout as read here: word 0 is not interpolated, and four 12-byte groups start at
    /// offsets 4, 16, 28 and 40, each holding a four-byte word whose bytes 0 to 2 are averaged, a
    /// signed halfword pair and a byte pair. With a depth of 1 the four children go straight to
    /// output slots; a larger depth passes each child back in with depth minus one, so depth d
    /// fills up to 4^d slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_top(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        // The frame holds the saved registers at offsets 24 to 60 and, at offset 16, the depth
        // kept across the recursive call.
        c.SP = c.SP - 64;
        memory.WriteU32(c.SP + 44, c.S5);
        // For the rest of the call S5 keeps the source record, T4 the depth, T3 the current output
        // slot and S7 the scratch base.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        memory.WriteU32(c.SP + 52, c.S7);
        c.S7 = c.A3;
        memory.WriteU32(c.SP + 60, c.RA);
        memory.WriteU32(c.SP + 56, c.FP);
        memory.WriteU32(c.SP + 48, c.S6);
        memory.WriteU32(c.SP + 40, c.S4);
        memory.WriteU32(c.SP + 36, c.S3);
        memory.WriteU32(c.SP + 32, c.S2);
        memory.WriteU32(c.SP + 28, c.S1);
        // An empty output chain returns 0 at once without reading the source; S0 is stored in both
        // branches so the shared epilogue can reload it either way.
        if (c.T3 == 0) {
            memory.WriteU32(c.SP + 24, c.S0);
            c.V0 = 0;
        } else {
            memory.WriteU32(c.SP + 24, c.S0);
            // Scratch layout from S4: bytes 0 to 51 receive each assembled child, 52 to 87 hold
            // grid S2, 88 to 123 grid S3, 124 to 141 grid S1, and the next recursion level starts
            // at 144.
            c.S4 = c.S7;
            c.S7 = c.S7 + 52;
            c.S2 = c.S7;
            // A ReadWordLeft/ReadWordRight pair followed by a WriteWordLeft/WriteWordRight pair
            // moves the four bytes starting at the lower address without needing word alignment;
            // the corner words at source offsets 4, 16, 28 and 40 land in grid slots 0, 2, 6 and 8
            // (byte offsets 0, 8, 24 and 32).
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 7);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 4);
            memory.WriteWordLeft(c.S2 + 3, c.V0);
            memory.WriteWordRight(c.S2, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 19);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 16);
            memory.WriteWordLeft(c.S2 + 11, c.V0);
            memory.WriteWordRight(c.S2 + 8, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 31);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 28);
            memory.WriteWordLeft(c.S2 + 27, c.V0);
            memory.WriteWordRight(c.S2 + 24, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 43);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 40);
            memory.WriteWordLeft(c.S2 + 35, c.V0);
            memory.WriteWordRight(c.S2 + 32, c.V0);
            c.S7 = c.S7 + 36;
            c.S3 = c.S7;
            c.S7 = c.S7 + 36;
            c.S1 = c.S7;
            c.S7 = c.S7 + 20;
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 48;
            // Midpoints are rounded-up averages (a+b+1)>>1 taken separately for bytes 0, 1 and 2;
            // for example 10 and 13 give (10+13+1)>>1 = 12. This first group fills slot 1 (offset
            // 4) from slots 0 and 2.
            c.V0 = memory.ReadU8(c.S2);
            c.V1 = memory.ReadU8(c.S2 + 8);
            c.A0 = memory.ReadU8(c.S2 + 9);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = memory.ReadU8(c.S2 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 4, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S2 + 10);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 5, (byte)c.V1);
            // Slot 7 (offset 28) is the midpoint of slots 6 and 8.
            c.V1 = memory.ReadU8(c.S2 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8(c.S2 + 32);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 6, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S2 + 25);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S2 + 33);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 28, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S2 + 26);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8(c.S2 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 29, (byte)c.V0);
            // Slot 3 (offset 12) is the midpoint of slots 0 and 6.
            c.V0 = memory.ReadU8(c.S2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S2 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 30, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S2 + 1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8(c.S2 + 25);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 12, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S2 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 13, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 14, (byte)c.V0);
            // Slot 5 (offset 20) is the midpoint of slots 2 and 8.
            c.V0 = memory.ReadU8(c.S2 + 8);
            c.V1 = memory.ReadU8(c.S2 + 32);
            c.A0 = memory.ReadU8(c.S2 + 33);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = memory.ReadU8(c.S2 + 9);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 20, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S2 + 10);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S2 + 34);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 21, (byte)c.V1);
            // The center, slot 4 at offset 16, averages the side midpoints in slots 3 and 5, so it
            // has to come after them; byte 3 of a midpoint slot is never written in this grid.
            c.V1 = memory.ReadU8(c.S2 + 12);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8(c.S2 + 20);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 22, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S2 + 21);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S2 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S2 + 16, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S2 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = memory.ReadU8(c.S2 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            memory.WriteU8(c.S2 + 17, (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S2 + 18, (byte)c.V0);
            // The byte pairs at source offsets 12, 24, 36 and 48 fill grid S1 slots 0, 2, 6 and 8
            // with a 2-byte stride (offsets 0, 4, 12, 16); the sign extension does not change the
            // stored byte, and the averaging below reads these bytes unsigned.
            c.V0 = (uint)unchecked((sbyte)memory.ReadU8(c.S5 + 12));
            c.V1 = (uint)unchecked((sbyte)memory.ReadU8(c.S5 + 13));
            memory.WriteU8(c.S1, (byte)c.V0);
            memory.WriteU8(c.S1 + 1, (byte)c.V1);
            c.V0 = (uint)unchecked((sbyte)memory.ReadU8(c.S5 + 24));
            c.V1 = (uint)unchecked((sbyte)memory.ReadU8(c.S5 + 25));
            memory.WriteU8(c.S1 + 4, (byte)c.V0);
            memory.WriteU8(c.S1 + 5, (byte)c.V1);
            c.V0 = (uint)unchecked((sbyte)memory.ReadU8(c.S5 + 36));
            c.V1 = (uint)unchecked((sbyte)memory.ReadU8(c.S5 + 37));
            memory.WriteU8(c.S1 + 12, (byte)c.V0);
            memory.WriteU8(c.S1 + 13, (byte)c.V1);
            c.V0 = (uint)unchecked((sbyte)memory.ReadU8(c.S5 + 48));
            c.V1 = (uint)unchecked((sbyte)memory.ReadU8(c.S5 + 49));
            memory.WriteU8(c.S1 + 16, (byte)c.V0);
            memory.WriteU8(c.S1 + 17, (byte)c.V1);
            // The same rounded averaging runs per byte: slot 1 at offset 2 comes from slots 0 and
            // 2, then slot 7 at offset 14 from slots 6 and 8.
            c.V0 = memory.ReadU8(c.S1);
            c.V1 = memory.ReadU8(c.S1 + 4);
            c.A0 = memory.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = memory.ReadU8(c.S1 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 2, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S1 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S1 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 14, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 13);
            c.V1 = memory.ReadU8(c.S1 + 17);
            c.A0 = memory.ReadU8(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            // Slot 3 (offset 6) comes from slots 0 and 6, slot 5 (offset 10) from slots 2 and 8,
            // and last the center at offset 8 from slots 3 and 5.
            c.V1 = memory.ReadU8(c.S1);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 15, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S1 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S1 + 6, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8(c.S1 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S1 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S1 + 10, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S1 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8(c.S1 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 11, (byte)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8(c.S1 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU8(c.S1 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU8(c.S1 + 9, (byte)c.V0);
            // Words at source offsets 8, 20, 32 and 44 fill grid S3 slots 0, 2, 6 and 8 in the
            // same way as grid S2.
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 11);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 8);
            memory.WriteWordLeft(c.S3 + 3, c.V0);
            memory.WriteWordRight(c.S3, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 23);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 20);
            memory.WriteWordLeft(c.S3 + 11, c.V0);
            memory.WriteWordRight(c.S3 + 8, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 35);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 32);
            memory.WriteWordLeft(c.S3 + 27, c.V0);
            memory.WriteWordRight(c.S3 + 24, c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, c.S5 + 47);
            c.V0 = memory.ReadWordRight(c.V0, c.S5 + 44);
            memory.WriteWordLeft(c.S3 + 35, c.V0);
            memory.WriteWordRight(c.S3 + 32, c.V0);
            // These halves are read as signed 16-bit values and the arithmetic shift keeps the
            // sign, so -5 and 2 give (-5+2+1)>>1 = -1; slots are filled in the order 1, 7, 3, 5,
            // then the center at offset 16 from slots 3 and 5.
            c.V1 = (uint)unchecked((short)memory.ReadU16(c.S3));
            c.V0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 8));
            c.A0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 10));
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1;
            c.V0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 2));
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S3 + 4, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.V0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 24));
            c.V1 = (uint)unchecked((short)memory.ReadU16(c.S3 + 32));
            c.A0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 34));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)unchecked((short)memory.ReadU16(c.S3 + 26));
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S3 + 28, (ushort)c.V0);
            c.V0 = (uint)unchecked((short)memory.ReadU16(c.S3));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 24));
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S3 + 30, (ushort)c.V1);
            c.V1 = (uint)unchecked((short)memory.ReadU16(c.S3 + 2));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 26));
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S3 + 12, (ushort)c.V0);
            c.V0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 8));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 32));
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S3 + 14, (ushort)c.V1);
            c.V1 = (uint)unchecked((short)memory.ReadU16(c.S3 + 10));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 34));
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S3 + 20, (ushort)c.V0);
            c.V0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 20));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 12));
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16(c.S3 + 22, (ushort)c.V1);
            c.V1 = (uint)unchecked((short)memory.ReadU16(c.S3 + 22));
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)unchecked((short)memory.ReadU16(c.S3 + 14));
            c.A0 = (uint)((int)c.A0 >> 1);
            memory.WriteU16(c.S3 + 16, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16(c.S3 + 18, (ushort)c.V0);
            // Copies the 52-byte source into the first 52 bytes of scratch, 16 bytes per pass
            // until the read pointer reaches source+48, then one last word; this supplies word 0
            // and the two bytes after each byte pair, which the assembly loop never overwrites.
            // The interrupt poll runs at the head of every loop pass.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = memory.ReadU32(c.A2);
                c.V1 = memory.ReadU32(c.A2 + 4);
                c.A0 = memory.ReadU32(c.A2 + 8);
                c.A1 = memory.ReadU32(c.A2 + 12);
                memory.WriteU32(c.A3, c.V0);
                memory.WriteU32(c.A3 + 4, c.V1);
                memory.WriteU32(c.A3 + 8, c.A0);
                memory.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 = c.A3 + 16;
            }
            // On exit the write pointer is still one block behind the read pointer, so it is
            // advanced before the word at offset 48 is copied.
            c.A3 = c.A3 + 16;
            c.V0 = memory.ReadU32(c.A2);
            memory.WriteU32(c.A3, c.V0);
            // S0 walks a fixed table of signed halfword grid indices, four per child; it is reset
            // on every call, so each level reads the same table from its start, and it survives
            // the recursive call because the callee restores it. S6 counts children and FP marks
            // scratch+48, where the slot copy loop stops.
            c.S0 = 2149056512u;
            c.S0 = c.S0 + 6196;
            c.S6 = 0;
            c.FP = c.S4 + 48;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // S0 ends this block on the fourth index and each branch adds the final 2, so a
                // pass consumes 8 bytes and the four passes consume 32.
                c.A0 = (uint)unchecked((short)memory.ReadU16(c.S0));
                c.S0 = c.S0 + 2;
                c.A1 = (uint)unchecked((short)memory.ReadU16(c.S0));
                c.S0 = c.S0 + 2;
                c.A2 = (uint)unchecked((short)memory.ReadU16(c.S0));
                c.S0 = c.S0 + 2;
                c.V1 = (uint)unchecked((short)memory.ReadU16(c.S0));
                // An index i selects byte pair S1+2i, word S3+4i and word S2+4i; index 4, the
                // center, reads S1+8, S3+16 and S2+16. The byte pairs go to child offsets 12, 24,
                // 36 and 48.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)unchecked((sbyte)memory.ReadU8(c.V0));
                c.T0 = (uint)unchecked((sbyte)memory.ReadU8(c.V0 + 1));
                memory.WriteU8(c.S4 + 12, (byte)c.A3);
                memory.WriteU8(c.S4 + 13, (byte)c.T0);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)unchecked((sbyte)memory.ReadU8(c.V0));
                c.T0 = (uint)unchecked((sbyte)memory.ReadU8(c.V0 + 1));
                memory.WriteU8(c.S4 + 24, (byte)c.A3);
                memory.WriteU8(c.S4 + 25, (byte)c.T0);
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)unchecked((sbyte)memory.ReadU8(c.V0));
                c.T0 = (uint)unchecked((sbyte)memory.ReadU8(c.V0 + 1));
                memory.WriteU8(c.S4 + 36, (byte)c.A3);
                memory.WriteU8(c.S4 + 37, (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)unchecked((sbyte)memory.ReadU8(c.V0));
                c.T0 = (uint)unchecked((sbyte)memory.ReadU8(c.V0 + 1));
                memory.WriteU8(c.S4 + 48, (byte)c.A3);
                memory.WriteU8(c.S4 + 49, (byte)c.T0);
                // The shifted indices stay in A0, A1, A2 and V1 so the S2 lookups below reuse
                // them; the S3 words go to child offsets 8, 20, 32 and 44.
                c.A0 = c.A0 << 2;
                c.V0 = c.A0 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = memory.ReadWordRight(c.A3, c.V0);
                memory.WriteWordLeft(c.S4 + 11, c.A3);
                memory.WriteWordRight(c.S4 + 8, c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = c.A1 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = memory.ReadWordRight(c.A3, c.V0);
                memory.WriteWordLeft(c.S4 + 23, c.A3);
                memory.WriteWordRight(c.S4 + 20, c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = memory.ReadWordRight(c.A3, c.V0);
                memory.WriteWordLeft(c.S4 + 35, c.A3);
                memory.WriteWordRight(c.S4 + 32, c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = memory.ReadWordRight(c.A3, c.V0);
                memory.WriteWordLeft(c.S4 + 47, c.A3);
                memory.WriteWordRight(c.S4 + 44, c.A3);
                // The S2 words go to child offsets 4, 16, 28 and 40.
                c.A0 = c.A0 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, c.A0 + 3);
                c.V0 = memory.ReadWordRight(c.V0, c.A0);
                memory.WriteWordLeft(c.S4 + 7, c.V0);
                memory.WriteWordRight(c.S4 + 4, c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, c.A1 + 3);
                c.V0 = memory.ReadWordRight(c.V0, c.A1);
                memory.WriteWordLeft(c.S4 + 19, c.V0);
                memory.WriteWordRight(c.S4 + 16, c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, c.A2 + 3);
                c.V0 = memory.ReadWordRight(c.V0, c.A2);
                memory.WriteWordLeft(c.S4 + 31, c.V0);
                memory.WriteWordRight(c.S4 + 28, c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, c.V1 + 3);
                c.V0 = memory.ReadWordRight(c.V0, c.V1);
                memory.WriteWordLeft(c.S4 + 43, c.V0);
                memory.WriteWordRight(c.S4 + 40, c.V0);
                // Byte 7 is taken back from the source after the word copy at offset 4, since a
                // midpoint slot in grid S2 has an unset fourth byte; bytes 19, 31 and 43 keep
                // whatever the grid holds.
                c.V0 = memory.ReadU8(c.S5 + 7);
                memory.WriteU8(c.S4 + 7, (byte)c.V0);
                c.V0 = 1;
                // Above depth 1 the child is subdivided again into the same output chain, with
                // scratch moved to S7; T4 is not preserved by the callee, which loads its own
                // depth into it, so it is stored at SP+16 and reloaded after the call.
                if (c.T4 != c.V0) {
                    c.S0 = c.S0 + 2;
                    c.A0 = c.S4;
                    c.A1 = c.T4 - 1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    memory.WriteU32(c.SP + 16, c.T4);
                    c.RA = 2149279944u;
                    UnkRecursivePrimFunc2_top(c, m);
                    // The callee returns the next free slot or 0; once it is 0, the remaining
                    // calls in this loop return 0 at their first check, so this level also returns
                    // 0 after its four passes.
                    c.T3 = c.V0;
                    c.T4 = memory.ReadU32(c.SP + 16);
                    c.S6 = c.S6 + 1;
                } else {
                    c.S0 = c.S0 + 2;
                    // At depth 1 the link in the slot's first word is saved before the child
                    // overwrites all 52 bytes, then written back, and the chain moves on to that
                    // link.
                    c.T0 = memory.ReadU32(c.T3);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU32(c.A2);
                        c.V1 = memory.ReadU32(c.A2 + 4);
                        c.A0 = memory.ReadU32(c.A2 + 8);
                        c.A1 = memory.ReadU32(c.A2 + 12);
                        memory.WriteU32(c.A3, c.V0);
                        memory.WriteU32(c.A3 + 4, c.V1);
                        memory.WriteU32(c.A3 + 8, c.A0);
                        memory.WriteU32(c.A3 + 12, c.A1);
                        c.A2 = c.A2 + 16;
                        // Same copy pattern as the source copy above, ending when the read pointer
                        // reaches scratch+48 held in FP.
                        if (c.A2 == c.FP) {
                            break;
                        }
                        c.A3 = c.A3 + 16;
                    }
                    c.A3 = c.A3 + 16;
                    c.V0 = memory.ReadU32(c.A2);
                    memory.WriteU32(c.A3, c.V0);
                    memory.WriteU32(c.T3, c.T0);
                    c.T3 = c.T0;
                    c.S6 = c.S6 + 1;
                    // A link of 0 means the chain is exhausted, so 0 is returned without producing
                    // the remaining children.
                    if (c.T3 == 0) {
                        c.V0 = 0;
                        break;
                    }
                }
                // After four children the current slot, the first one not yet filled, becomes the
                // result.
                c.V0 = (int)c.S6 < 4 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = c.T3;
                    break;
                }
                c.V0 = c.T3;
            }
        }
        // Restores every register saved in the prologue and releases the frame; V0 already holds
        // the result.
        c.RA = memory.ReadU32(c.SP + 60);
        c.FP = memory.ReadU32(c.SP + 56);
        c.S7 = memory.ReadU32(c.SP + 52);
        c.S6 = memory.ReadU32(c.SP + 48);
        c.S5 = memory.ReadU32(c.SP + 44);
        c.S4 = memory.ReadU32(c.SP + 40);
        c.S3 = memory.ReadU32(c.SP + 36);
        c.S2 = memory.ReadU32(c.SP + 32);
        c.S1 = memory.ReadU32(c.SP + 28);
        c.S0 = memory.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
