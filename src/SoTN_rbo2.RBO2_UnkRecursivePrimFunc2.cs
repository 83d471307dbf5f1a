/*
 * Recursively splits a 52-byte record with four corners into four sub-records per level, and
 * writes the sub-records at the last level into a chain of output slots. It builds three 3x3 grids
 * from the source's four corners using rounded averages: one of three-byte entries, one of byte
 * pairs and one of paired signed 16-bit values. It then assembles each sub-record from grid cells
 * chosen by a fixed halfword table. At depth 1 each sub-record is copied into the current slot,
 * and that slot's first word becomes the next slot. Deeper levels pass each sub-record to a
 * recursive call with the depth lowered by one. V0 returns the next unused slot, or 0 once a slot
 * link of 0 is reached, after which later calls return at once.
 */
namespace Recompiled;

using global::System;
using global::System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rbo2
{
    /// <summary>
    /// Arguments arrive in registers: A0 points at the 52-byte source record, A1 is the remaining
    /// depth, A2 is the current output slot and A3 is the scratch area. The result comes back in
    /// V0. Callee-saved registers, FP and RA are spilled into a 64-byte frame and restored at L4 on
    /// every exit path, so callers, including the recursive call below, keep their S registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_UnkRecursivePrimFunc2(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Frame offsets 24 to 60 hold the saved registers, and offset 16 keeps the depth across
        // the recursive call.
        c.SP -= 64;
        mem.WriteU32(c.SP + 44, c.S5);
        // The arguments move into the registers the body works with: S5 holds the source, T4 the
        // depth, T3 the output slot and S7 the scratch cursor.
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
        // A null output slot leaves nowhere to write, so the function returns 0 without touching
        // scratch. S0 is saved on both paths because L4 restores it unconditionally.
        if (c.T3 == 0)
        {
            mem.WriteU32(c.SP + 24, c.S0);
            goto L1;
        }
        mem.WriteU32(c.SP + 24, c.S0);
        // Scratch layout from S4: 52 bytes for the sub-record being built, the three-byte-entry
        // grid at +52, the 16-bit pair grid at +88 and the byte-pair grid at +124. Everything from
        // +144 onward is handed to the recursive call, so each level uses 144 bytes.
        c.S4 = c.S7;
        c.S7 = c.S7 + 52;
        c.S2 = c.S7;
        // Each left/right load and store pair moves one 32-bit word without needing alignment. The
        // four corner words at source offsets 4, 16, 28 and 40 land in cells 0, 2, 6 and 8 of a
        // 3x3 grid of 4-byte cells, at offsets 0, 8, 24 and 32.
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 7);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 4);
        mem.WriteWordLeft(c.S2 + 3, c.V0);
        mem.WriteWordRight(c.S2 + 0, c.V0);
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
        // Source, destination and end pointer for the 52-byte template copy are set here. The
        // averaging below only uses V0, V1 and A0, so these values survive until the copy loop.
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = c.S5 + 48;
        // Each edge midpoint takes the rounded average (a+b+1)>>1 of the first three bytes of its
        // two corner cells; for example, 10 and 15 give 26>>1 = 13. Cell 1 comes from cells 0 and
        // 2, cell 7 from 6 and 8, cell 3 from 0 and 6, and cell 5 from 2 and 8. The fourth byte of
        // these cells is never written.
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
        // The center cell at offset 16 averages the midpoints at offsets 12 and 20, so it must
        // come after both of them are written.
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
        // The byte pairs at source offsets 12, 24, 36 and 48 become corners 0, 2, 6 and 8 of a 3x3
        // grid of 2-byte cells, at offsets 0, 4, 12 and 16 from S1. The sign-extended loads are
        // stored back as bytes, so the stored values are unchanged.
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
        // This grid's midpoints follow the same pattern but read unsigned bytes: cell 1 from cells
        // 0 and 2, cell 7 from 6 and 8, cell 3 from 0 and 6, cell 5 from 2 and 8, and then the
        // center cell 4 from 3 and 5. For 200 and 255 the sum 456 shifts to 228, so no result
        // exceeds a byte.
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
        // Words at source offsets 8, 20, 32 and 44 fill corners 0, 2, 6 and 8 of the third grid,
        // whose 4-byte cells hold two 16-bit halves.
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
        // Each half is sign-extended and shifted arithmetically, so the average rounds ties
        // upward; for example, -3 and -4 give -6>>1 = -3. The halves are averaged separately, so
        // no carry crosses between them.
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
        // The center cell's halves at offsets 16 and 18 are averaged from cells 3 and 5, which are
        // written just before.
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
        // Copies the whole 52-byte source into the sub-record area. Three 16-byte passes end when
        // A2 reaches source+48, and the word at offset 48 is copied after the loop. Bytes the
        // per-sub-record code never rewrites, namely offsets 0 to 3 and the two bytes after each
        // byte pair (14, 26, 38 and 50), keep the source values.
        while (true)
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
        }
        c.A3 = c.A3 + 16;
        c.V0 = mem.ReadU32(c.A2 + 0);
        mem.WriteU32(c.A3 + 0, c.V0);
        // S0 walks a fixed table of signed halfwords, four per sub-record, each selecting a grid
        // cell. S6 counts the sub-records up to 4, and FP marks where the copy at depth 1 stops,
        // at sub-record+48.
        c.S0 = 0x80180000;
        c.S0 = c.S0 + 0x161C;
        c.S6 = 0;
        c.FP = c.S4 + 48;
L0:
        Interrupts.Poll(c, m);

        // S0 advances 2 after each of the first three indices, and the last advance of 2 happens
        // in both branches below, so each sub-record consumes 8 table bytes.
        c.A0 = (uint)(short)mem.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.A1 = (uint)(short)mem.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.A2 = (uint)(short)mem.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.V1 = (uint)(short)mem.ReadU16(c.S0);
        // The index times 2 selects a byte pair in the S1 grid. The pairs go to sub-record offsets
        // 12, 24, 36 and 48, in the table's order.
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
        // The index times 4 selects an S3 cell for offsets 8, 20, 32 and 44. The same scaled index
        // is reused below with S2 for offsets 4, 16, 28 and 40; for example, index 4 picks S1+8
        // and S3+16 and S2+16, the center cells.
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
        // Midpoint cells of the three-byte grid have an unwritten fourth byte, so byte 7 of the
        // sub-record is reset to the source's byte 7.
        c.V0 = mem.ReadU8(c.S5 + 7);
        mem.WriteU8(c.S4 + 7, (byte)c.V0);
        // Depth 1 writes the sub-record to the slot; any other depth recurses at L2.
        c.V0 = 1;
        if (c.T4 != c.V0)
        {
            c.S0 = c.S0 + 2;
            goto L2;
        }
        c.S0 = c.S0 + 2;
        // The slot's first word is read before the 52-byte copy overwrites it and is written back
        // afterward. The slot therefore keeps its link, and that link becomes the next slot in T3.
        c.T0 = mem.ReadU32(c.T3 + 0);
        c.A3 = c.T3;
        c.A2 = c.S4;
        while (true)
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
        }
        // As in the template copy, three 16-byte passes stop at sub-record+48 and the word at
        // offset 48 is copied separately.
        c.A3 = c.A3 + 16;
        c.V0 = mem.ReadU32(c.A2 + 0);
        mem.WriteU32(c.A3 + 0, c.V0);
        mem.WriteU32(c.T3 + 0, c.T0);
        c.T3 = c.T0;
        // A link of 0 means no slots remain, so the function returns 0 through L1 and skips any
        // remaining sub-records.
        if (c.T3 != 0)
        {
            c.S6 = c.S6 + 1;
            goto L3;
        }
        c.S6 = c.S6 + 1;
// Reached from a null slot at entry or after the last linked slot was filled; V0 = 0 tells the
// caller that the chain is used up.
L1:
        c.V0 = 0;
        goto L4;
// The recursive call receives this sub-record as its source, the depth minus one, the current
// slot, and the scratch past this level's 144 bytes. Starting at depth 2 gives four calls at depth
// 1 and up to 16 filled slots.
L2:
        c.A0 = c.S4;
        c.A1 = c.T4 - 1;
        c.A2 = c.T3;
        c.A3 = c.S7;
        // The depth is kept in stack slot 16 because the callee changes T4.
        mem.WriteU32(c.SP + 16, c.T4);
        // RA is loaded with a fixed return address before the call, and the callee saves and
        // restores it in its own frame.
        c.RA = 0x801AAD0C;
        RBO2_UnkRecursivePrimFunc2(c, m);
        // The callee returns the next free slot, or 0 when the chain ran out. In that case later
        // iterations pass 0 down, and each such call returns 0 immediately.
        c.T3 = c.V0;
        c.T4 = mem.ReadU32(c.SP + 16);
        c.S6 = c.S6 + 1;
// The loop repeats while S6 is below 4, giving four sub-records per call. V0 carries the current
// slot as the return value whichever way the branch goes.
L3:
        c.V0 = (uint)((int)c.S6 < (int)4 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.T3;
            goto L0;
        }
        c.V0 = c.T3;
// Restores the spilled registers and pops the 64-byte frame, leaving V0 as set above.
L4:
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
        return;
    }
}
