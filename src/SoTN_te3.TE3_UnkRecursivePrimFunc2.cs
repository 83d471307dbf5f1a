/*
 * Splits a four-corner record of 52 bytes into four smaller records by building a 3x3 grid of
 * corner values and their rounded midpoints. It then either passes each quarter to the routine at
 * 0x801C310C with one level fewer or, at level 1, copies the quarters into a chain of 52-byte
 * buffers. The caller passes the source record in A0, a level count in A1, the first chain buffer
 * in A2 and a scratch area in A3. Each level uses 144 bytes of that scratch and hands the rest to
 * the nested call. The chain is walked through the first word of each buffer, which is kept
 * intact. V0 returns the chain position reached, or 0 once the chain ends or if A2 was 0.
 */
namespace Recompiled;

public static partial class SoTN_te3
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE3_UnkRecursivePrimFunc2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 64-byte frame. S0–S7, FP and RA are saved at SP+24..60 and reloaded from the
        // same slots before SP is restored. SP+16 is a spill slot for the level count across the
        // nested call.
        c.SP = c.SP - 64;
        ram.WriteU32(c.SP + 44, c.S5);
        // S5 keeps the source record, T4 the level count, T3 the current chain buffer and S7 the
        // scratch base.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        ram.WriteU32(c.SP + 52, c.S7);
        c.S7 = c.A3;
        ram.WriteU32(c.SP + 60, c.RA);
        ram.WriteU32(c.SP + 56, c.FP);
        ram.WriteU32(c.SP + 48, c.S6);
        ram.WriteU32(c.SP + 40, c.S4);
        ram.WriteU32(c.SP + 36, c.S3);
        ram.WriteU32(c.SP + 32, c.S2);
        ram.WriteU32(c.SP + 28, c.S1);
        // A null chain buffer leaves nowhere to write, so the function returns 0 at once. S0 is
        // saved in both branches because the shared restore sequence always reloads it.
        if (c.T3 == 0)
        {
            ram.WriteU32(c.SP + 24, c.S0);
            c.V0 = 0;
        }
        else
        {
            ram.WriteU32(c.SP + 24, c.S0);
            // Scratch layout: S4 at base+0 holds a 52-byte working copy of one quarter. S2 at
            // base+52 holds nine 4-byte cells, S3 at base+88 nine 4-byte cells of two halfwords,
            // and S1 at base+124 nine 2-byte cells with 20 bytes reserved. S7 ends at base+144 as
            // the scratch for the next level.
            c.S4 = c.S7;
            c.S7 = c.S7 + 52;
            c.S2 = c.S7;
            // The four source records sit at a 12-byte stride. Their words at offsets 4, 16, 28
            // and 40 go to cells 0, 2, 6 and 8, the corners of a row-major 3x3 grid. The
            // Left/Right word pairs move each word without needing alignment.
            c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 7);
            c.V0 = ram.ReadWordRight(c.V0, c.S5 + 4);
            ram.WriteWordLeft((c.S2 + 3) & 0xFFFFFFFF, c.V0);
            ram.WriteWordRight(c.S2, c.V0);
            c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 19);
            c.V0 = ram.ReadWordRight(c.V0, c.S5 + 16);
            ram.WriteWordLeft((c.S2 + 11) & 0xFFFFFFFF, c.V0);
            ram.WriteWordRight(c.S2 + 8, c.V0);
            c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 31);
            c.V0 = ram.ReadWordRight(c.V0, c.S5 + 28);
            ram.WriteWordLeft((c.S2 + 27) & 0xFFFFFFFF, c.V0);
            ram.WriteWordRight(c.S2 + 24, c.V0);
            c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 43);
            c.V0 = ram.ReadWordRight(c.V0, c.S5 + 40);
            ram.WriteWordLeft((c.S2 + 35) & 0xFFFFFFFF, c.V0);
            ram.WriteWordRight(c.S2 + 32, c.V0);
            c.S7 = c.S7 + 36;
            c.S3 = c.S7;
            c.S7 = c.S7 + 36;
            c.S1 = c.S7;
            c.S7 = c.S7 + 20;
            // A3, A2 and T0 are set here but used only by the copy loop after the grids are
            // filled. That loop stops when A2 reaches source+48, so it copies 48 bytes in 16-byte
            // steps and a trailing word makes 52.
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 48;
            // Edge cells get the per-byte rounded average (a+b+1)>>1 of two corners, for bytes 0
            // to 2 only. Cell 1 comes from cells 0 and 2, cell 7 from 6 and 8, cell 3 from 0 and
            // 6, and cell 5 from 2 and 8. Example: bytes 10 and 21 give (10+21+1)>>1 = 16. Byte 3
            // of each derived cell is never written and keeps whatever the scratch held.
            c.V0 = ram.ReadU8(c.S2);
            c.V1 = ram.ReadU8(c.S2 + 8);
            c.A0 = ram.ReadU8(c.S2 + 9);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ram.ReadU8(c.S2 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S2 + 4, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ram.ReadU8(c.S2 + 10);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU8(c.S2 + 5, (byte)c.V1);
            c.V1 = ram.ReadU8(c.S2 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ram.ReadU8(c.S2 + 32);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S2 + 6, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S2 + 25);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ram.ReadU8(c.S2 + 33);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU8(c.S2 + 28, (byte)c.V1);
            c.V1 = ram.ReadU8(c.S2 + 26);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ram.ReadU8(c.S2 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S2 + 29, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ram.ReadU8(c.S2 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU8(c.S2 + 30, (byte)c.V1);
            c.V1 = ram.ReadU8(c.S2 + 1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ram.ReadU8(c.S2 + 25);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S2 + 12, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S2 + 2);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ram.ReadU8(c.S2 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU8(c.S2 + 13, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S2 + 14, (byte)c.V0);
            // Cell 5 is built before the center cell 4, because cell 4 averages cells 3 and 5.
            // Moving these stores after the center would make it read stale scratch.
            c.V0 = ram.ReadU8(c.S2 + 8);
            c.V1 = ram.ReadU8(c.S2 + 32);
            c.A0 = ram.ReadU8(c.S2 + 33);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ram.ReadU8(c.S2 + 9);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S2 + 20, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S2 + 10);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ram.ReadU8(c.S2 + 34);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU8(c.S2 + 21, (byte)c.V1);
            c.V1 = ram.ReadU8(c.S2 + 12);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ram.ReadU8(c.S2 + 20);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S2 + 22, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S2 + 21);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ram.ReadU8(c.S2 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU8(c.S2 + 16, (byte)c.V1);
            c.V1 = ram.ReadU8(c.S2 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = ram.ReadU8(c.S2 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            ram.WriteU8(c.S2 + 17, (byte)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S2 + 18, (byte)c.V0);
            // The byte pairs at source offsets 12/13, 24/25, 36/37 and 48/49 become corner cells
            // 0, 2, 6 and 8 of the 2-byte grid at S1. The sign extension on load has no effect,
            // since only the low byte is stored.
            c.V0 = (uint)(sbyte)ram.ReadU8(c.S5 + 12);
            c.V1 = (uint)(sbyte)ram.ReadU8(c.S5 + 13);
            ram.WriteU8(c.S1, (byte)c.V0);
            ram.WriteU8(c.S1 + 1, (byte)c.V1);
            c.V0 = (uint)(sbyte)ram.ReadU8(c.S5 + 24);
            c.V1 = (uint)(sbyte)ram.ReadU8(c.S5 + 25);
            ram.WriteU8(c.S1 + 4, (byte)c.V0);
            ram.WriteU8(c.S1 + 5, (byte)c.V1);
            c.V0 = (uint)(sbyte)ram.ReadU8(c.S5 + 36);
            c.V1 = (uint)(sbyte)ram.ReadU8(c.S5 + 37);
            ram.WriteU8(c.S1 + 12, (byte)c.V0);
            ram.WriteU8(c.S1 + 13, (byte)c.V1);
            c.V0 = (uint)(sbyte)ram.ReadU8(c.S5 + 48);
            c.V1 = (uint)(sbyte)ram.ReadU8(c.S5 + 49);
            ram.WriteU8(c.S1 + 16, (byte)c.V0);
            ram.WriteU8(c.S1 + 17, (byte)c.V1);
            // Same midpoint rule on each byte of the pairs. Cells 1 (offset 2), 7 (14), 3 (6) and
            // 5 (10) come from their corners, then the center cell 4 (offset 8) from cells 3 and
            // 5, so it must come last.
            c.V0 = ram.ReadU8(c.S1);
            c.V1 = ram.ReadU8(c.S1 + 4);
            c.A0 = ram.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ram.ReadU8(c.S1 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S1 + 2, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ram.ReadU8(c.S1 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU8(c.S1 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S1 + 14, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 13);
            c.V1 = ram.ReadU8(c.S1 + 17);
            c.A0 = ram.ReadU8(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = ram.ReadU8(c.S1);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S1 + 15, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ram.ReadU8(c.S1 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU8(c.S1 + 6, (byte)c.V1);
            c.V1 = ram.ReadU8(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ram.ReadU8(c.S1 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S1 + 7, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ram.ReadU8(c.S1 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU8(c.S1 + 10, (byte)c.V1);
            c.V1 = ram.ReadU8(c.S1 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = ram.ReadU8(c.S1 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S1 + 11, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = ram.ReadU8(c.S1 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU8(c.S1 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU8(c.S1 + 9, (byte)c.V0);
            // The words at source offsets 8, 20, 32 and 44 fill corners 0, 2, 6 and 8 of the S3
            // grid, and each is treated below as two signed halfwords.
            c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 11);
            c.V0 = ram.ReadWordRight(c.V0, c.S5 + 8);
            ram.WriteWordLeft((c.S3 + 3) & 0xFFFFFFFF, c.V0);
            ram.WriteWordRight(c.S3, c.V0);
            c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 23);
            c.V0 = ram.ReadWordRight(c.V0, c.S5 + 20);
            ram.WriteWordLeft((c.S3 + 11) & 0xFFFFFFFF, c.V0);
            ram.WriteWordRight(c.S3 + 8, c.V0);
            c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 35);
            c.V0 = ram.ReadWordRight(c.V0, c.S5 + 32);
            ram.WriteWordLeft((c.S3 + 27) & 0xFFFFFFFF, c.V0);
            ram.WriteWordRight(c.S3 + 24, c.V0);
            c.V0 = ram.ReadWordLeft(c.V0, c.S5 + 47);
            c.V0 = ram.ReadWordRight(c.V0, c.S5 + 44);
            ram.WriteWordLeft((c.S3 + 35) & 0xFFFFFFFF, c.V0);
            ram.WriteWordRight(c.S3 + 32, c.V0);
            // Here the averaging is signed: halfwords are sign-extended, summed with 1 and shifted
            // arithmetically, so halves round toward positive infinity. Example: -3 and 0 give
            // (-3+0+1)>>1 = -1, while 3 and 0 give 2. Cells are filled edge first (1, 7, 3, 5),
            // then center 4 from cells 3 and 5.
            c.V1 = (uint)(short)ram.ReadU16(c.S3);
            c.V0 = (uint)(short)ram.ReadU16(c.S3 + 8);
            c.A0 = (uint)(short)ram.ReadU16(c.S3 + 10);
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(short)ram.ReadU16(c.S3 + 2);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU16(c.S3 + 4, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU16(c.S3 + 6, (ushort)c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S3 + 24);
            c.V1 = (uint)(short)ram.ReadU16(c.S3 + 32);
            c.A0 = (uint)(short)ram.ReadU16(c.S3 + 34);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)ram.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU16(c.S3 + 28, (ushort)c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S3);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ram.ReadU16(c.S3 + 24);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU16(c.S3 + 30, (ushort)c.V1);
            c.V1 = (uint)(short)ram.ReadU16(c.S3 + 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)ram.ReadU16(c.S3 + 26);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU16(c.S3 + 12, (ushort)c.V0);
            c.V0 = (uint)(short)ram.ReadU16(c.S3 + 8);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ram.ReadU16(c.S3 + 32);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU16(c.S3 + 14, (ushort)c.V1);
            c.V1 = (uint)(short)ram.ReadU16(c.S3 + 10);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)ram.ReadU16(c.S3 + 34);
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU16(c.S3 + 20, (ushort)c.V0);
            // Cell 5's first halfword is reread right after its store, so the center uses the
            // truncated, sign-extended 16-bit value rather than the wider register sum.
            c.V0 = (uint)(short)ram.ReadU16(c.S3 + 20);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)ram.ReadU16(c.S3 + 12);
            c.V1 = (uint)((int)c.V1 >> 1);
            ram.WriteU16(c.S3 + 22, (ushort)c.V1);
            c.V1 = (uint)(short)ram.ReadU16(c.S3 + 22);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)ram.ReadU16(c.S3 + 14);
            c.A0 = (uint)((int)c.A0 >> 1);
            ram.WriteU16(c.S3 + 16, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            ram.WriteU16(c.S3 + 18, (ushort)c.V0);
            // Copies the whole 52-byte source into the working copy at S4. Offsets 0–3, 14–15,
            // 26–27, 38–39 and 50–51, which the grids never cover, thus carry over unchanged into
            // every quarter.
            while (true)
            {
                // Every loop here polls pending interrupts through the runtime before doing its
                // work.
                ZalriVel.Runtime.Interrupts.Poll(c, m);

                c.V0 = ram.ReadU32(c.A2);
                c.V1 = ram.ReadU32(c.A2 + 4);
                c.A0 = ram.ReadU32(c.A2 + 8);
                c.A1 = ram.ReadU32(c.A2 + 12);
                ram.WriteU32(c.A3, c.V0);
                ram.WriteU32(c.A3 + 4, c.V1);
                ram.WriteU32(c.A3 + 8, c.A0);
                ram.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0)
                    break;
                c.A3 = c.A3 + 16;
            }
            // After the break, A3 still points at the last 16-byte block written, so it is
            // advanced once more before the word at offset 48 is copied. The leaf copy below does
            // the same.
            c.A3 = c.A3 + 16;
            c.V0 = ram.ReadU32(c.A2);
            ram.WriteU32(c.A3, c.V0);
            // S0 walks a table of 8-byte entries at 0x8018172C, each holding four signed halfword
            // cell indices and two skipped bytes. S6 counts the quarters handled. FP marks S4+48,
            // where the 16-byte steps stop when a quarter is copied out.
            c.S0 = 0x80180000u;
            c.S0 = c.S0 + 5932;
            c.S6 = 0;
            c.FP = c.S4 + 48;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Each index i selects cell i of all three grids, at byte offset i*2 in S1 and i*4
                // in S3 and S2. The four selected cells become one quarter's corners, written into
                // the working copy at the same offsets the source record used.
                c.A0 = (uint)(short)ram.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                c.A1 = (uint)(short)ram.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                c.A2 = (uint)(short)ram.ReadU16(c.S0);
                c.S0 = c.S0 + 2;
                c.V1 = (uint)(short)ram.ReadU16(c.S0);
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ram.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)ram.ReadU8(c.V0 + 1);
                ram.WriteU8(c.S4 + 12, (byte)c.A3);
                ram.WriteU8(c.S4 + 13, (byte)c.T0);
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ram.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)ram.ReadU8(c.V0 + 1);
                ram.WriteU8(c.S4 + 24, (byte)c.A3);
                ram.WriteU8(c.S4 + 25, (byte)c.T0);
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ram.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)ram.ReadU8(c.V0 + 1);
                ram.WriteU8(c.S4 + 36, (byte)c.A3);
                ram.WriteU8(c.S4 + 37, (byte)c.T0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)ram.ReadU8(c.V0);
                c.T0 = (uint)(sbyte)ram.ReadU8(c.V0 + 1);
                ram.WriteU8(c.S4 + 48, (byte)c.A3);
                ram.WriteU8(c.S4 + 49, (byte)c.T0);
                // A0, A1, A2 and V1 are shifted to i*4 here and reused for the S2 lookups below,
                // so those lookups must follow these.
                c.A0 = c.A0 << 2;
                c.V0 = c.A0 + c.S3;
                c.A3 = ram.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ram.ReadWordRight(c.A3, c.V0);
                ram.WriteWordLeft((c.S4 + 11) & 0xFFFFFFFF, c.A3);
                ram.WriteWordRight(c.S4 + 8, c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = c.A1 + c.S3;
                c.A3 = ram.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ram.ReadWordRight(c.A3, c.V0);
                ram.WriteWordLeft((c.S4 + 23) & 0xFFFFFFFF, c.A3);
                ram.WriteWordRight(c.S4 + 20, c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = ram.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ram.ReadWordRight(c.A3, c.V0);
                ram.WriteWordLeft((c.S4 + 35) & 0xFFFFFFFF, c.A3);
                ram.WriteWordRight(c.S4 + 32, c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.S3;
                c.A3 = ram.ReadWordLeft(c.A3, c.V0 + 3);
                c.A3 = ram.ReadWordRight(c.A3, c.V0);
                ram.WriteWordLeft((c.S4 + 47) & 0xFFFFFFFF, c.A3);
                ram.WriteWordRight(c.S4 + 44, c.A3);
                c.A0 = c.A0 + c.S2;
                c.V0 = ram.ReadWordLeft(c.V0, c.A0 + 3);
                c.V0 = ram.ReadWordRight(c.V0, c.A0);
                ram.WriteWordLeft((c.S4 + 7) & 0xFFFFFFFF, c.V0);
                ram.WriteWordRight(c.S4 + 4, c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = ram.ReadWordLeft(c.V0, c.A1 + 3);
                c.V0 = ram.ReadWordRight(c.V0, c.A1);
                ram.WriteWordLeft((c.S4 + 19) & 0xFFFFFFFF, c.V0);
                ram.WriteWordRight(c.S4 + 16, c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = ram.ReadWordLeft(c.V0, c.A2 + 3);
                c.V0 = ram.ReadWordRight(c.V0, c.A2);
                ram.WriteWordLeft((c.S4 + 31) & 0xFFFFFFFF, c.V0);
                ram.WriteWordRight(c.S4 + 28, c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = ram.ReadWordLeft(c.V0, c.V1 + 3);
                c.V0 = ram.ReadWordRight(c.V0, c.V1);
                ram.WriteWordLeft((c.S4 + 43) & 0xFFFFFFFF, c.V0);
                ram.WriteWordRight(c.S4 + 40, c.V0);
                // Byte 7 of the first 4-byte field is taken from the source, since the cell copied
                // into offset 4 may be a midpoint whose fourth byte was never computed. The fourth
                // bytes at offsets 19, 31 and 43 stay as copied from their cells.
                c.V0 = ram.ReadU8(c.S5 + 7);
                ram.WriteU8(c.S4 + 7, (byte)c.V0);
                // Above level 1, the finished quarter goes to the routine at 0x801C310C. It
                // receives the level minus one, the current chain buffer and the scratch past this
                // level's 144 bytes. T4 is spilled to SP+16 because a callee may change it, and
                // the returned V0 becomes the new chain position.
                c.V0 = 1;
                if (c.T4 != c.V0)
                {
                    // The fourth index is read without advancing S0, so this extra 2 completes the
                    // 8-byte step to the next table entry. The other branch makes the same step.
                    c.S0 = c.S0 + 2;
                    c.A0 = c.S4;
                    c.A1 = c.T4 - 1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    ram.WriteU32(c.SP + 16, c.T4);
                    c.RA = 0x801C37C0u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C310Cu);
                    c.T3 = c.V0;
                    c.T4 = ram.ReadU32(c.SP + 16);
                    c.S6 = c.S6 + 1;
                }
                else
                {
                    // At level 1 the quarter is copied into the chain buffer at T3. Its first word
                    // is saved in T0 and the 52 bytes are copied over it. The saved word is then
                    // written back, so the link to the next buffer survives, and T3 moves on to
                    // that buffer.
                    c.S0 = c.S0 + 2;
                    c.T0 = ram.ReadU32(c.T3);
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);

                        c.V0 = ram.ReadU32(c.A2);
                        c.V1 = ram.ReadU32(c.A2 + 4);
                        c.A0 = ram.ReadU32(c.A2 + 8);
                        c.A1 = ram.ReadU32(c.A2 + 12);
                        ram.WriteU32(c.A3, c.V0);
                        ram.WriteU32(c.A3 + 4, c.V1);
                        ram.WriteU32(c.A3 + 8, c.A0);
                        ram.WriteU32(c.A3 + 12, c.A1);
                        c.A2 = c.A2 + 16;
                        if (c.A2 == c.FP)
                            break;
                        c.A3 = c.A3 + 16;
                    }
                    c.A3 = c.A3 + 16;
                    c.V0 = ram.ReadU32(c.A2);
                    ram.WriteU32(c.A3, c.V0);
                    ram.WriteU32(c.T3, c.T0);
                    c.T3 = c.T0;
                    c.S6 = c.S6 + 1;
                    // A zero link means the chain is used up. The function stops at once and
                    // returns 0, even if fewer than four quarters were written at this level.
                    if (c.T3 == 0)
                    {
                        c.V0 = 0;
                        break;
                    }
                }
                // After the fourth quarter, the current chain position is returned in V0 so the
                // caller can keep filling from there.
                c.V0 = ((int)c.S6 < 4) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.T3;
                    break;
                }
                c.V0 = c.T3;
            }
        }
        // Restores the registers from the slots the prologue used. The null-input path and both
        // loop exits all end here.
        c.RA = ram.ReadU32(c.SP + 60);
        c.FP = ram.ReadU32(c.SP + 56);
        c.S7 = ram.ReadU32(c.SP + 52);
        c.S6 = ram.ReadU32(c.SP + 48);
        c.S5 = ram.ReadU32(c.SP + 44);
        c.S4 = ram.ReadU32(c.SP + 40);
        c.S3 = ram.ReadU32(c.SP + 36);
        c.S2 = ram.ReadU32(c.SP + 32);
        c.S1 = ram.ReadU32(c.SP + 28);
        c.S0 = ram.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }
}
