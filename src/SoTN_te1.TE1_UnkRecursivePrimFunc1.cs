/*
 * Subdivides a four-vertex primitive into four smaller ones and repeats the split recursively down
 * to a depth given by the caller. Each level copies the 52-byte source primitive into a scratch
 * buffer, builds a 3x3 grid of 16-bit vertex triples and a matching grid of byte pairs by rounded
 * averaging, then walks a four-entry index table, passing each sub-quad's vertices to
 * SoTN_main.RotTransPers4 and patching its byte pairs into the scratch copy. At depth 1 the copy
 * goes into the current slot of a chain of output slots; deeper levels hand it to a recursive
 * call. The chain position is threaded through and returned, or 0 once the chain ends.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te1
{
    /// <summary>
    /// Arguments follow the MIPS convention: A0–A3 point to the corner vertices (8 bytes each, read
    /// unaligned), and the caller's stack slots 5–8 hold the source primitive, the remaining depth,
    /// the current output slot and the scratch buffer. Each level uses 144 bytes of scratch: 52 for
    /// the primitive copy, 72 for the vertex grid and 20 for the byte-pair grid.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory)m;
        // With a 128-byte frame, the caller's fifth to eighth arguments, 16 bytes above the
        // caller's stack pointer, are now at SP+144 to SP+156.
        c.SP -= 128;

        c.T0 = c.A0;
        c.T3 = pm.ReadU32(c.SP + 152);
        c.T4 = pm.ReadU32(c.SP + 156);
        c.T5 = pm.ReadU32(c.SP + 144);
        c.T1 = c.A1;
        // RA, FP and S0–S7 are callee-saved and all used below, so they are spilled here and
        // restored in the epilogue; the recursive call relies on this to keep S4, S5 and S6 intact
        // across it.
        pm.WriteU32(c.SP + 124, c.RA);
        pm.WriteU32(c.SP + 120, c.FP);
        pm.WriteU32(c.SP + 116, c.S7);
        pm.WriteU32(c.SP + 112, c.S6);
        pm.WriteU32(c.SP + 108, c.S5);
        pm.WriteU32(c.SP + 104, c.S4);
        pm.WriteU32(c.SP + 100, c.S3);
        pm.WriteU32(c.SP + 96, c.S2);
        pm.WriteU32(c.SP + 92, c.S1);
        pm.WriteU32(c.SP + 88, c.S0);
        // A null output slot leaves nowhere to write, so the function returns 0 without touching
        // the scratch buffer.
        if (c.T3 == 0)
        {
            c.V0 = 0;
        }
        else
        {
            // T2 keeps the scratch start for the primitive copy, S5 is the vertex grid at
            // scratch+52, and T4 moves on to scratch+124. For scratch at 1000: grid at 1052,
            // byte-pair grid at 1124, child scratch at 1144.
            c.T2 = c.T4;
            c.T4 = c.T4 + 52;
            c.S5 = c.T4;
            c.T4 = c.T4 + 72;
            // Each corner is copied as 8 bytes with left/right partial-word loads and stores, so
            // the inputs need not be word aligned. Corners land in cells 0, 2, 6 and 8 (offsets 0,
            // 16, 48, 64) of a 3x3 grid with 8-byte cells.
            c.V0 = pm.ReadWordLeft(c.V0, c.T0 + 3);
            c.V0 = pm.ReadWordRight(c.V0, c.T0);
            c.V1 = pm.ReadWordLeft(c.V1, c.T0 + 7);
            c.V1 = pm.ReadWordRight(c.V1, c.T0 + 4);
            pm.WriteWordLeft(c.S5 + 3, c.V0);
            pm.WriteWordRight(c.S5, c.V0);
            pm.WriteWordLeft(c.S5 + 7, c.V1);
            pm.WriteWordRight(c.S5 + 4, c.V1);
            c.V0 = pm.ReadWordLeft(c.V0, c.T1 + 3);
            c.V0 = pm.ReadWordRight(c.V0, c.T1);
            c.V1 = pm.ReadWordLeft(c.V1, c.T1 + 7);
            c.V1 = pm.ReadWordRight(c.V1, c.T1 + 4);
            pm.WriteWordLeft(c.S5 + 19, c.V0);
            pm.WriteWordRight(c.S5 + 16, c.V0);
            pm.WriteWordLeft(c.S5 + 23, c.V1);
            pm.WriteWordRight(c.S5 + 20, c.V1);
            c.V0 = pm.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = pm.ReadWordRight(c.V0, c.A2);
            c.V1 = pm.ReadWordLeft(c.V1, c.A2 + 7);
            c.V1 = pm.ReadWordRight(c.V1, c.A2 + 4);
            pm.WriteWordLeft(c.S5 + 51, c.V0);
            pm.WriteWordRight(c.S5 + 48, c.V0);
            pm.WriteWordLeft(c.S5 + 55, c.V1);
            pm.WriteWordRight(c.S5 + 52, c.V1);
            c.V0 = pm.ReadWordLeft(c.V0, c.A3 + 3);
            c.V0 = pm.ReadWordRight(c.V0, c.A3);
            c.V1 = pm.ReadWordLeft(c.V1, c.A3 + 7);
            c.V1 = pm.ReadWordRight(c.V1, c.A3 + 4);
            pm.WriteWordLeft(c.S5 + 67, c.V0);
            pm.WriteWordRight(c.S5 + 64, c.V0);
            pm.WriteWordLeft(c.S5 + 71, c.V1);
            pm.WriteWordRight(c.S5 + 68, c.V1);
            // S6 is the byte-pair grid with 2-byte cells at scratch+124; T4 now points past this
            // level's 144 bytes, to the scratch a child level will use.
            c.S6 = c.T4;
            c.T4 = c.T4 + 20;
            // Sets up the copy loop below: source is the primitive argument, destination is this
            // level's scratch, and the loop stops when the source reaches primitive+48.
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 48;
            // Edge midpoints are each coordinate's signed rounded average (a+b+1)>>1: x values -3
            // and 4 give 2>>1 = 1, and 3 and 6 give 10>>1 = 5. Cell 1 averages cells 0 and 2.
            c.V0 = (uint)(int)(short)pm.ReadU16(c.S5);
            c.V1 = (uint)(int)(short)pm.ReadU16(c.S5 + 16);
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 18);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(int)(short)pm.ReadU16(c.S5 + 2);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S5 + 8, (ushort)c.V0);
            c.V0 = (uint)(int)(short)pm.ReadU16(c.S5 + 4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 20);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU16(c.S5 + 10, (ushort)c.V1);
            // Cell 7 (offset 56) averages the bottom corners, cells 6 and 8.
            c.V1 = (uint)(int)(short)pm.ReadU16(c.S5 + 48);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 64);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S5 + 12, (ushort)c.V0);
            c.V0 = (uint)(int)(short)pm.ReadU16(c.S5 + 50);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 66);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU16(c.S5 + 56, (ushort)c.V1);
            c.V1 = (uint)(int)(short)pm.ReadU16(c.S5 + 52);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 68);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S5 + 58, (ushort)c.V0);
            // Cell 3 (offset 24) averages the left edge, cells 0 and 6.
            c.V0 = (uint)(int)(short)pm.ReadU16(c.S5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 48);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU16(c.S5 + 60, (ushort)c.V1);
            c.V1 = (uint)(int)(short)pm.ReadU16(c.S5 + 2);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 50);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S5 + 24, (ushort)c.V0);
            c.V0 = (uint)(int)(short)pm.ReadU16(c.S5 + 4);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 52);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU16(c.S5 + 26, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S5 + 28, (ushort)c.V0);
            // Cell 5 (offset 40) averages the right edge, cells 2 and 8.
            c.V0 = (uint)(int)(short)pm.ReadU16(c.S5 + 16);
            c.V1 = (uint)(int)(short)pm.ReadU16(c.S5 + 64);
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 66);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(int)(short)pm.ReadU16(c.S5 + 18);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S5 + 40, (ushort)c.V0);
            c.V0 = (uint)(int)(short)pm.ReadU16(c.S5 + 20);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 68);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU16(c.S5 + 42, (ushort)c.V1);
            // The centre, cell 4 (offset 32), averages cells 3 and 5, so this block must run after
            // they are written.
            c.V1 = (uint)(int)(short)pm.ReadU16(c.S5 + 24);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 40);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S5 + 44, (ushort)c.V0);
            c.V0 = (uint)(int)(short)pm.ReadU16(c.S5 + 42);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(int)(short)pm.ReadU16(c.S5 + 26);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU16(c.S5 + 32, (ushort)c.V1);
            c.V1 = (uint)(int)(short)pm.ReadU16(c.S5 + 44);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(int)(short)pm.ReadU16(c.S5 + 28);
            c.A0 = (uint)((int)c.A0 >> 1);
            pm.WriteU16(c.S5 + 34, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU16(c.S5 + 36, (ushort)c.V0);
            // The byte pairs at offsets 12, 24, 36 and 48 of the source primitive become corner
            // cells 0, 2, 6 and 8 of the byte-pair grid (offsets 0, 4, 12, 16).
            c.V0 = (uint)(int)(sbyte)pm.ReadU8(c.T5 + 12);
            c.V1 = (uint)(int)(sbyte)pm.ReadU8(c.T5 + 13);
            pm.WriteU8(c.S6, (byte)c.V0);
            pm.WriteU8(c.S6 + 1, (byte)c.V1);
            c.V0 = (uint)(int)(sbyte)pm.ReadU8(c.T5 + 24);
            c.V1 = (uint)(int)(sbyte)pm.ReadU8(c.T5 + 25);
            pm.WriteU8(c.S6 + 4, (byte)c.V0);
            pm.WriteU8(c.S6 + 5, (byte)c.V1);
            c.V0 = (uint)(int)(sbyte)pm.ReadU8(c.T5 + 36);
            c.V1 = (uint)(int)(sbyte)pm.ReadU8(c.T5 + 37);
            pm.WriteU8(c.S6 + 12, (byte)c.V0);
            pm.WriteU8(c.S6 + 13, (byte)c.V1);
            c.V0 = (uint)(int)(sbyte)pm.ReadU8(c.T5 + 48);
            c.V1 = (uint)(int)(sbyte)pm.ReadU8(c.T5 + 49);
            pm.WriteU8(c.S6 + 16, (byte)c.V0);
            pm.WriteU8(c.S6 + 17, (byte)c.V1);
            // Same midpoint scheme for the byte pairs, read as unsigned bytes, so 200 and 255 give
            // 456>>1 = 228 and the result always fits a byte. The centre cell (offsets 8 and 9) is
            // computed last, from cells 3 and 5.
            c.V0 = pm.ReadU8(c.S6);
            c.V1 = pm.ReadU8(c.S6 + 4);
            c.A0 = pm.ReadU8(c.S6 + 5);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = pm.ReadU8(c.S6 + 1);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S6 + 2, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S6 + 12);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S6 + 16);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S6 + 3, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S6 + 14, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S6 + 13);
            c.V1 = pm.ReadU8(c.S6 + 17);
            c.A0 = pm.ReadU8(c.S6 + 12);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = pm.ReadU8(c.S6);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S6 + 15, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S6 + 1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S6 + 13);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S6 + 6, (byte)c.V1);
            c.V1 = pm.ReadU8(c.S6 + 4);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = pm.ReadU8(c.S6 + 16);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S6 + 7, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S6 + 5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S6 + 17);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S6 + 10, (byte)c.V1);
            c.V1 = pm.ReadU8(c.S6 + 6);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = pm.ReadU8(c.S6 + 10);
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S6 + 11, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S6 + 7);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = pm.ReadU8(c.S6 + 11);
            c.V1 = (uint)((int)c.V1 >> 1);
            pm.WriteU8(c.S6 + 8, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            pm.WriteU8(c.S6 + 9, (byte)c.V0);
            // Copies 16 bytes per pass; with the stop at primitive+48 it runs three passes, and
            // the last word is copied after the loop, 52 bytes in all.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = pm.ReadU32(c.A2);
                c.V1 = pm.ReadU32(c.A2 + 4);
                c.A0 = pm.ReadU32(c.A2 + 8);
                c.A1 = pm.ReadU32(c.A2 + 12);
                pm.WriteU32(c.A3, c.V0);
                pm.WriteU32(c.A3 + 4, c.V1);
                pm.WriteU32(c.A3 + 8, c.A0);
                pm.WriteU32(c.A3 + 12, c.A1);
                c.A2 = c.A2 + 16;
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 16;
            }
            // A3 is not advanced on the final pass, so it is moved here to scratch+48 for the last
            // word.
            c.A3 = c.A3 + 16;
            c.V0 = pm.ReadU32(c.A2);
            pm.WriteU32(c.A3, c.V0);
            // S4 walks a table of signed 16-bit grid indices, four per sub-quad; being
            // callee-saved it survives the calls and keeps its place across the four passes.
            c.S4 = 2149056512;
            c.S4 = c.S4 + 6428;
            // SP+48 counts sub-quads from 0 up to 4, and SP+56 holds the end address of the
            // 48-byte bulk copy used when a sub-quad is emitted.
            pm.WriteU32(c.SP + 48, 0);
            c.T6 = c.T2 + 48;
            pm.WriteU32(c.SP + 56, c.T6);

            while (true)
            {
                Interrupts.Poll(c, m);
                // Each index selects both a vertex cell (index*8 from S5) and a byte-pair cell
                // (index*2 from S6).
                c.S0 = (uint)(int)(short)pm.ReadU16(c.S4);
                c.S4 = c.S4 + 2;
                c.S1 = (uint)(int)(short)pm.ReadU16(c.S4);
                c.S4 = c.S4 + 2;
                c.S2 = (uint)(int)(short)pm.ReadU16(c.S4);
                c.S4 = c.S4 + 2;
                c.S3 = (uint)(int)(short)pm.ReadU16(c.S4);
                c.S4 = c.S4 + 2;
                // Outgoing stack arguments 5–10 for SoTN_main.RotTransPers4: four addresses inside
                // the scratch primitive at offsets 8, 20, 32 and 44, then SP+40 and SP+44 in this
                // frame.
                c.V0 = c.T2 + 8;
                pm.WriteU32(c.SP + 16, c.V0);
                c.V0 = c.T2 + 20;
                pm.WriteU32(c.SP + 20, c.V0);
                c.V0 = c.T2 + 32;
                pm.WriteU32(c.SP + 24, c.V0);
                c.V0 = c.T2 + 44;
                pm.WriteU32(c.SP + 28, c.V0);
                c.V0 = c.SP + 40;
                pm.WriteU32(c.SP + 32, c.V0);
                c.V0 = c.SP + 44;
                pm.WriteU32(c.SP + 36, c.V0);
                // T2, T3 and T4 are temporaries the call may overwrite, so they are saved in the
                // frame and reloaded after it; T0 and T1 are saved the same way below.
                pm.WriteU32(c.SP + 72, c.T2);
                pm.WriteU32(c.SP + 76, c.T3);
                pm.WriteU32(c.SP + 80, c.T4);
                // Vertex pointers go to A0–A3 and are also kept in T1, T0, FP and S7 for a
                // possible recursive call; FP and S7 are callee-saved, so they need no spill.
                c.V0 = c.S0 << 3;
                c.T1 = c.S5 + c.V0;
                c.A0 = c.T1;
                c.V0 = c.S1 << 3;
                c.T0 = c.S5 + c.V0;
                c.A1 = c.T0;
                c.V0 = c.S2 << 3;
                c.FP = c.S5 + c.V0;
                c.A2 = c.FP;
                c.V0 = c.S3 << 3;
                c.S7 = c.S5 + c.V0;
                c.A3 = c.S7;
                pm.WriteU32(c.SP + 64, c.T0);
                pm.WriteU32(c.SP + 68, c.T1);
                // RA is set to the emulated return address before each call, as a jump-and-link
                // would.
                c.RA = 2149353936;
                SoTN_main.RotTransPers4(c, m);
                // Turns the four indices into byte-pair cell addresses and patches the selected
                // pairs into the scratch primitive at offsets 12, 24, 36 and 48, where the corners
                // were read from.
                c.S0 = c.S0 << 1;
                c.S0 = c.S0 + c.S6;
                c.S1 = c.S1 << 1;
                c.S1 = c.S1 + c.S6;
                c.S2 = c.S2 << 1;
                c.S2 = c.S2 + c.S6;
                c.S3 = c.S3 << 1;
                c.T2 = pm.ReadU32(c.SP + 72);
                c.S3 = c.S3 + c.S6;
                c.V1 = (uint)(int)(sbyte)pm.ReadU8(c.S0);
                c.A0 = (uint)(int)(sbyte)pm.ReadU8(c.S0 + 1);
                pm.WriteU8(c.T2 + 12, (byte)c.V1);
                pm.WriteU8(c.T2 + 13, (byte)c.A0);
                c.V1 = (uint)(int)(sbyte)pm.ReadU8(c.S1);
                c.A0 = (uint)(int)(sbyte)pm.ReadU8(c.S1 + 1);
                pm.WriteU8(c.T2 + 24, (byte)c.V1);
                pm.WriteU8(c.T2 + 25, (byte)c.A0);
                c.V1 = (uint)(int)(sbyte)pm.ReadU8(c.S2);
                c.A0 = (uint)(int)(sbyte)pm.ReadU8(c.S2 + 1);
                pm.WriteU8(c.T2 + 36, (byte)c.V1);
                pm.WriteU8(c.T2 + 37, (byte)c.A0);
                c.V1 = (uint)(int)(sbyte)pm.ReadU8(c.S3);
                c.A0 = (uint)(int)(sbyte)pm.ReadU8(c.S3 + 1);
                pm.WriteU8(c.T2 + 48, (byte)c.V1);
                pm.WriteU8(c.T2 + 49, (byte)c.A0);
                // V1 keeps the value RotTransPers4 returned in V0; it decides below whether a
                // depth-1 sub-quad is emitted.
                c.V1 = c.V0;
                c.V0 = 1;
                c.T0 = pm.ReadU32(c.SP + 64);
                c.T1 = pm.ReadU32(c.SP + 68);
                c.T3 = pm.ReadU32(c.SP + 76);
                c.T6 = pm.ReadU32(c.SP + 148);
                c.T4 = pm.ReadU32(c.SP + 80);
                // Only a remaining depth of exactly 1 emits; any other value recurses with one
                // less. With depth 2, each of the four sub-quads recurses once at depth 1, giving
                // up to 16 emitted primitives.
                if (c.T6 != c.V0)
                {
                    c.A0 = c.T1;
                    c.A1 = c.T0;
                    c.A2 = c.FP;
                    c.T6 = pm.ReadU32(c.SP + 148);
                    c.A3 = c.S7;
                    // The child's stack slots 5–8 overwrite the RotTransPers4 output addresses,
                    // which are rebuilt each pass: this level's scratch primitive as source,
                    // depth-1, the current output slot and the scratch just past this level.
                    pm.WriteU32(c.SP + 16, c.T2);
                    pm.WriteU32(c.SP + 24, c.T3);
                    pm.WriteU32(c.SP + 28, c.T4);
                    pm.WriteU32(c.SP + 72, c.T2);
                    pm.WriteU32(c.SP + 80, c.T4);
                    c.V0 = c.T6 - 1;
                    pm.WriteU32(c.SP + 20, c.V0);
                    c.RA = 2149354224;
                    TE1_UnkRecursivePrimFunc1(c, m);
                    // The child returns the updated output slot, or 0 once the chain ends; later
                    // children given a 0 slot return 0 at once.
                    c.T3 = c.V0;
                    c.T4 = pm.ReadU32(c.SP + 80);
                    c.T2 = pm.ReadU32(c.SP + 72);
                }
                else
                {
                    c.A0 = c.T1;
                    c.A3 = c.T3;
                    // A sub-quad is emitted only when the RotTransPers4 result is positive;
                    // otherwise the slot stays free for the next sub-quad.
                    if ((int)c.V1 > 0)
                    {
                        // The destination's first word is read before the 52-byte copy overwrites
                        // it and written back afterwards, so the slot keeps that word, which then
                        // gives the next slot in the chain.
                        c.T0 = pm.ReadU32(c.T3);
                        c.A2 = c.T2;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = pm.ReadU32(c.A2);
                            c.V1 = pm.ReadU32(c.A2 + 4);
                            c.A0 = pm.ReadU32(c.A2 + 8);
                            c.A1 = pm.ReadU32(c.A2 + 12);
                            pm.WriteU32(c.A3, c.V0);
                            pm.WriteU32(c.A3 + 4, c.V1);
                            pm.WriteU32(c.A3 + 8, c.A0);
                            pm.WriteU32(c.A3 + 12, c.A1);
                            c.A2 = c.A2 + 16;
                            // The loop end is reloaded from SP+56 each pass because T6 also serves
                            // as a temporary.
                            c.T6 = pm.ReadU32(c.SP + 56);
                            if (c.A2 == c.T6) break;
                            c.A3 = c.A3 + 16;
                        }
                        c.A3 = c.A3 + 16;
                        c.V0 = pm.ReadU32(c.A2);
                        pm.WriteU32(c.A3, c.V0);
                        pm.WriteU32(c.T3, c.T0);
                        c.T3 = c.T0;
                        // When the chain has no next slot, the whole function returns 0 at once,
                        // skipping any remaining sub-quads.
                        if (c.T3 == 0)
                        {
                            c.V0 = 0;
                            break;
                        }
                    }
                }
                // After the fourth sub-quad the counter reaches 4 and the current output slot is
                // returned in V0.
                c.T6 = pm.ReadU32(c.SP + 48);
                c.T6 = c.T6 + 1;
                c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
                pm.WriteU32(c.SP + 48, c.T6);
                if (c.V0 == 0)
                {
                    c.V0 = c.T3;
                    break;
                }
            }
        }
        // Every exit path, including both early returns of 0, passes through here to restore the
        // callee-saved registers and release the 128-byte frame.
        c.RA = pm.ReadU32(c.SP + 124);
        c.FP = pm.ReadU32(c.SP + 120);
        c.S7 = pm.ReadU32(c.SP + 116);
        c.S6 = pm.ReadU32(c.SP + 112);
        c.S5 = pm.ReadU32(c.SP + 108);
        c.S4 = pm.ReadU32(c.SP + 104);
        c.S3 = pm.ReadU32(c.SP + 100);
        c.S2 = pm.ReadU32(c.SP + 96);
        c.S1 = pm.ReadU32(c.SP + 92);
        c.S0 = pm.ReadU32(c.SP + 88);
        c.SP = c.SP + 128;
    }
}
