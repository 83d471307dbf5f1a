/*
 * Splits a four-corner record into four smaller ones and recurses, copying each finished record
 * into the next node of a caller-supplied chain. The emulated registers carry the arguments: A0
 * points at a 52-byte source record, A1 is a level count, A2 is the current output node and A3 is
 * a scratch allocation pointer. Each call builds three 3x3 grids of per-corner values (a 4-byte
 * word, two signed 16-bit halves and two bytes), filling edge midpoints and the centre by rounded
 * averaging. It then assembles four sub-records from grid entries picked by a fixed index table.
 * It returns the next unused node, or 0 once the chain runs out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_are
{
    /*
    UnkRecursivePrimFunc2_are
    Stack=64, Leaf=no
    s5=a0, t4=a1, t3=a2; s7 is the allocation pointer here
    */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_are(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        // Reserves a 64-byte frame; S0 to S7, FP and RA are saved here and restored at L4, and
        // slot SP+16 holds T4 across the recursive call.
        c.SP = c.SP - 64;
        mm.WriteU32(c.SP + 44, c.S5);
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        mm.WriteU32(c.SP + 52, c.S7);
        c.S7 = c.A3;
        mm.WriteU32(c.SP + 60, c.RA);
        mm.WriteU32(c.SP + 56, c.FP);
        mm.WriteU32(c.SP + 48, c.S6);
        mm.WriteU32(c.SP + 40, c.S4);
        mm.WriteU32(c.SP + 36, c.S3);
        mm.WriteU32(c.SP + 32, c.S2);
        mm.WriteU32(c.SP + 28, c.S1);
        // A null output node means nothing can be written, so the call returns 0 at once.
        // Recursive calls rely on this when an earlier sibling exhausted the chain.
        if (c.T3 == 0)
        {
            mm.WriteU32(c.SP + 24, c.S0);
            goto L1;
        }
        mm.WriteU32(c.SP + 24, c.S0);
        // Carves 144 bytes from the allocation pointer: S4 gets 52 for the sub-record being built,
        // S2 and S3 get 36 each, and S1 gets 20. S7 ends past all of them and is handed to the
        // child, so each level of nesting uses its own 144 bytes (three levels use 432).
        c.S4 = c.S7;
        c.S7 = c.S7 + 52;
        c.S2 = c.S7;
        // The Left/Right pairs move one possibly unaligned 32-bit word. The corner words at source
        // offsets 4, 16, 28 and 40 land at grid slots 0, 8, 24 and 32 of a row-major 3x3 grid with
        // 4-byte entries.
        c.V0 = mm.ReadWordLeft(c.V0, c.S5 + 7);
        c.V0 = mm.ReadWordRight(c.V0, c.S5 + 4);
        mm.WriteWordLeft(c.S2 + 3, c.V0);
        mm.WriteWordRight(c.S2, c.V0);
        c.V0 = mm.ReadWordLeft(c.V0, c.S5 + 19);
        c.V0 = mm.ReadWordRight(c.V0, c.S5 + 16);
        mm.WriteWordLeft(c.S2 + 11, c.V0);
        mm.WriteWordRight(c.S2 + 8, c.V0);
        c.V0 = mm.ReadWordLeft(c.V0, c.S5 + 31);
        c.V0 = mm.ReadWordRight(c.V0, c.S5 + 28);
        mm.WriteWordLeft(c.S2 + 27, c.V0);
        mm.WriteWordRight(c.S2 + 24, c.V0);
        c.V0 = mm.ReadWordLeft(c.V0, c.S5 + 43);
        c.V0 = mm.ReadWordRight(c.V0, c.S5 + 40);
        mm.WriteWordLeft(c.S2 + 35, c.V0);
        mm.WriteWordRight(c.S2 + 32, c.V0);
        c.S7 = c.S7 + 36;
        c.S3 = c.S7;
        c.S7 = c.S7 + 36;
        c.S1 = c.S7;
        c.S7 = c.S7 + 20;
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = c.S5 + 48;
        // Fills the four edge midpoints of the S2 grid one byte at a time as (a+b+1)>>1, for the
        // first three bytes of each entry only. For example, bytes 10 and 15 give (10+15+1)>>1 =
        // 13.
        c.V0 = mm.ReadU8(c.S2);
        c.V1 = mm.ReadU8(c.S2 + 8);
        c.A0 = mm.ReadU8(c.S2 + 9);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = mm.ReadU8(c.S2 + 1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S2 + 4, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S2 + 2);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = mm.ReadU8(c.S2 + 10);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU8(c.S2 + 5, (byte)c.V1);
        c.V1 = mm.ReadU8(c.S2 + 24);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = mm.ReadU8(c.S2 + 32);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S2 + 6, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S2 + 25);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = mm.ReadU8(c.S2 + 33);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU8(c.S2 + 28, (byte)c.V1);
        c.V1 = mm.ReadU8(c.S2 + 26);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = mm.ReadU8(c.S2 + 34);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S2 + 29, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S2);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = mm.ReadU8(c.S2 + 24);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU8(c.S2 + 30, (byte)c.V1);
        c.V1 = mm.ReadU8(c.S2 + 1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = mm.ReadU8(c.S2 + 25);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S2 + 12, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S2 + 2);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = mm.ReadU8(c.S2 + 26);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU8(c.S2 + 13, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S2 + 14, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S2 + 8);
        c.V1 = mm.ReadU8(c.S2 + 32);
        c.A0 = mm.ReadU8(c.S2 + 33);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = mm.ReadU8(c.S2 + 9);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S2 + 20, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S2 + 10);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = mm.ReadU8(c.S2 + 34);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU8(c.S2 + 21, (byte)c.V1);
        // The centre entry (slot 16) is averaged from the left and right edge midpoints (slots 12
        // and 20), so it must come after them.
        c.V1 = mm.ReadU8(c.S2 + 12);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = mm.ReadU8(c.S2 + 20);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S2 + 22, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S2 + 21);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = mm.ReadU8(c.S2 + 13);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU8(c.S2 + 16, (byte)c.V1);
        c.V1 = mm.ReadU8(c.S2 + 22);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1;
        c.V0 = mm.ReadU8(c.S2 + 14);
        c.A0 = (uint)((int)c.A0 >> 1);
        mm.WriteU8(c.S2 + 17, (byte)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S2 + 18, (byte)c.V0);
        // The S1 grid has 2-byte entries in rows of 6 bytes, so its corners are 0, 4, 12 and 16.
        // The byte pairs at source offsets 12, 24, 36 and 48 are copied in as corners.
        c.V0 = (uint)(sbyte)mm.ReadU8(c.S5 + 12);
        c.V1 = (uint)(sbyte)mm.ReadU8(c.S5 + 13);
        mm.WriteU8(c.S1, (byte)c.V0);
        mm.WriteU8(c.S1 + 1, (byte)c.V1);
        c.V0 = (uint)(sbyte)mm.ReadU8(c.S5 + 24);
        c.V1 = (uint)(sbyte)mm.ReadU8(c.S5 + 25);
        mm.WriteU8(c.S1 + 4, (byte)c.V0);
        mm.WriteU8(c.S1 + 5, (byte)c.V1);
        c.V0 = (uint)(sbyte)mm.ReadU8(c.S5 + 36);
        c.V1 = (uint)(sbyte)mm.ReadU8(c.S5 + 37);
        mm.WriteU8(c.S1 + 12, (byte)c.V0);
        mm.WriteU8(c.S1 + 13, (byte)c.V1);
        c.V0 = (uint)(sbyte)mm.ReadU8(c.S5 + 48);
        c.V1 = (uint)(sbyte)mm.ReadU8(c.S5 + 49);
        mm.WriteU8(c.S1 + 16, (byte)c.V0);
        mm.WriteU8(c.S1 + 17, (byte)c.V1);
        // The byte pairs are read back unsigned and averaged the same way: the top and bottom
        // edges first, then the left and right edges, then the centre pair at 8 and 9 from slots 6
        // and 10.
        c.V0 = mm.ReadU8(c.S1);
        c.V1 = mm.ReadU8(c.S1 + 4);
        c.A0 = mm.ReadU8(c.S1 + 5);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = mm.ReadU8(c.S1 + 1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S1 + 2, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S1 + 12);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = mm.ReadU8(c.S1 + 16);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU8(c.S1 + 3, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S1 + 14, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S1 + 13);
        c.V1 = mm.ReadU8(c.S1 + 17);
        c.A0 = mm.ReadU8(c.S1 + 12);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = mm.ReadU8(c.S1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S1 + 15, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S1 + 1);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = mm.ReadU8(c.S1 + 13);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU8(c.S1 + 6, (byte)c.V1);
        c.V1 = mm.ReadU8(c.S1 + 4);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = mm.ReadU8(c.S1 + 16);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S1 + 7, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S1 + 5);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = mm.ReadU8(c.S1 + 17);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU8(c.S1 + 10, (byte)c.V1);
        c.V1 = mm.ReadU8(c.S1 + 6);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = mm.ReadU8(c.S1 + 10);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S1 + 11, (byte)c.V0);
        c.V0 = mm.ReadU8(c.S1 + 7);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = mm.ReadU8(c.S1 + 11);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU8(c.S1 + 8, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU8(c.S1 + 9, (byte)c.V0);
        // The S3 grid uses the S2 layout, but each 4-byte entry holds two 16-bit values. The
        // corner words come from source offsets 8, 20, 32 and 44.
        c.V0 = mm.ReadWordLeft(c.V0, c.S5 + 11);
        c.V0 = mm.ReadWordRight(c.V0, c.S5 + 8);
        mm.WriteWordLeft(c.S3 + 3, c.V0);
        mm.WriteWordRight(c.S3, c.V0);
        c.V0 = mm.ReadWordLeft(c.V0, c.S5 + 23);
        c.V0 = mm.ReadWordRight(c.V0, c.S5 + 20);
        mm.WriteWordLeft(c.S3 + 11, c.V0);
        mm.WriteWordRight(c.S3 + 8, c.V0);
        c.V0 = mm.ReadWordLeft(c.V0, c.S5 + 35);
        c.V0 = mm.ReadWordRight(c.V0, c.S5 + 32);
        mm.WriteWordLeft(c.S3 + 27, c.V0);
        mm.WriteWordRight(c.S3 + 24, c.V0);
        c.V0 = mm.ReadWordLeft(c.V0, c.S5 + 47);
        c.V0 = mm.ReadWordRight(c.V0, c.S5 + 44);
        mm.WriteWordLeft(c.S3 + 35, c.V0);
        mm.WriteWordRight(c.S3 + 32, c.V0);
        // These halves are read sign-extended, and the arithmetic shift rounds toward positive
        // infinity. For example, -5 and 2 give (-5+2+1)>>1 = -1. The centre is built from the edge
        // midpoints at 12 and 20, as in the S2 grid.
        c.V1 = (uint)(short)mm.ReadU16(c.S3);
        c.V0 = (uint)(short)mm.ReadU16(c.S3 + 8);
        c.A0 = (uint)(short)mm.ReadU16(c.S3 + 10);
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 + 1;
        c.V0 = (uint)(short)mm.ReadU16(c.S3 + 2);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU16(c.S3 + 4, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU16(c.S3 + 6, (ushort)c.V0);
        c.V0 = (uint)(short)mm.ReadU16(c.S3 + 24);
        c.V1 = (uint)(short)mm.ReadU16(c.S3 + 32);
        c.A0 = (uint)(short)mm.ReadU16(c.S3 + 34);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V1 = (uint)(short)mm.ReadU16(c.S3 + 26);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU16(c.S3 + 28, (ushort)c.V0);
        c.V0 = (uint)(short)mm.ReadU16(c.S3);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)mm.ReadU16(c.S3 + 24);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU16(c.S3 + 30, (ushort)c.V1);
        c.V1 = (uint)(short)mm.ReadU16(c.S3 + 2);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)mm.ReadU16(c.S3 + 26);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU16(c.S3 + 12, (ushort)c.V0);
        c.V0 = (uint)(short)mm.ReadU16(c.S3 + 8);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)mm.ReadU16(c.S3 + 32);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU16(c.S3 + 14, (ushort)c.V1);
        c.V1 = (uint)(short)mm.ReadU16(c.S3 + 10);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1;
        c.A0 = (uint)(short)mm.ReadU16(c.S3 + 34);
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU16(c.S3 + 20, (ushort)c.V0);
        c.V0 = (uint)(short)mm.ReadU16(c.S3 + 20);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1;
        c.A0 = (uint)(short)mm.ReadU16(c.S3 + 12);
        c.V1 = (uint)((int)c.V1 >> 1);
        mm.WriteU16(c.S3 + 22, (ushort)c.V1);
        c.V1 = (uint)(short)mm.ReadU16(c.S3 + 22);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1;
        c.V0 = (uint)(short)mm.ReadU16(c.S3 + 14);
        c.A0 = (uint)((int)c.A0 >> 1);
        mm.WriteU16(c.S3 + 16, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mm.WriteU16(c.S3 + 18, (ushort)c.V0);
        // Copies the whole source record into S4 as a template. It moves three 16-byte blocks
        // until A2 reaches source+48, and the word after the loop completes the 52 bytes.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mm.ReadU32(c.A2);
            c.V1 = mm.ReadU32(c.A2 + 4);
            c.A0 = mm.ReadU32(c.A2 + 8);
            c.A1 = mm.ReadU32(c.A2 + 12);
            mm.WriteU32(c.A3, c.V0);
            mm.WriteU32(c.A3 + 4, c.V1);
            mm.WriteU32(c.A3 + 8, c.A0);
            mm.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.T0) break;
            c.A3 = c.A3 + 16;
        }
        c.A3 = c.A3 + 16;
        c.V0 = mm.ReadU32(c.A2);
        mm.WriteU32(c.A3, c.V0);
        // S0 walks a fixed table of signed 16-bit grid indices, four per sub-record. S6 counts the
        // sub-records, and the loop at L3 stops after 4.
        c.S0 = 2149056512;
        c.S0 = c.S0 + 6660;
        c.S6 = 0;
        // FP marks where the 16-byte copy into the output node stops, so that the final word
        // completes 52 bytes.
        c.FP = c.S4 + 48;
    L0:
        Interrupts.Poll(c, m);
        // The fourth index is read without advancing S0; both branches below add the last 2 bytes,
        // so S0 moves 8 bytes per sub-record.
        c.A0 = (uint)(short)mm.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.A1 = (uint)(short)mm.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.A2 = (uint)(short)mm.ReadU16(c.S0);
        c.S0 = c.S0 + 2;
        c.V1 = (uint)(short)mm.ReadU16(c.S0);
        // An index i selects the same grid position in all three grids: byte offset 2i in S1 and
        // 4i in S2 and S3. The selected byte pairs are written to offsets 12, 24, 36 and 48 of the
        // sub-record.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mm.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)mm.ReadU8(c.V0 + 1);
        mm.WriteU8(c.S4 + 12, (byte)c.A3);
        mm.WriteU8(c.S4 + 13, (byte)c.T0);
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mm.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)mm.ReadU8(c.V0 + 1);
        mm.WriteU8(c.S4 + 24, (byte)c.A3);
        mm.WriteU8(c.S4 + 25, (byte)c.T0);
        c.V0 = c.A2 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mm.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)mm.ReadU8(c.V0 + 1);
        mm.WriteU8(c.S4 + 36, (byte)c.A3);
        mm.WriteU8(c.S4 + 37, (byte)c.T0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mm.ReadU8(c.V0);
        c.T0 = (uint)(sbyte)mm.ReadU8(c.V0 + 1);
        mm.WriteU8(c.S4 + 48, (byte)c.A3);
        mm.WriteU8(c.S4 + 49, (byte)c.T0);
        // The indices are shifted to 4-byte strides here and reused below for S2. The 16-bit pairs
        // go to offsets 8, 20, 32 and 44.
        c.A0 = c.A0 << 2;
        c.V0 = c.A0 + c.S3;
        c.A3 = mm.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = mm.ReadWordRight(c.A3, c.V0);
        mm.WriteWordLeft(c.S4 + 11, c.A3);
        mm.WriteWordRight(c.S4 + 8, c.A3);
        c.A1 = c.A1 << 2;
        c.V0 = c.A1 + c.S3;
        c.A3 = mm.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = mm.ReadWordRight(c.A3, c.V0);
        mm.WriteWordLeft(c.S4 + 23, c.A3);
        mm.WriteWordRight(c.S4 + 20, c.A3);
        c.A2 = c.A2 << 2;
        c.V0 = c.A2 + c.S3;
        c.A3 = mm.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = mm.ReadWordRight(c.A3, c.V0);
        mm.WriteWordLeft(c.S4 + 35, c.A3);
        mm.WriteWordRight(c.S4 + 32, c.A3);
        c.V1 = c.V1 << 2;
        c.V0 = c.V1 + c.S3;
        c.A3 = mm.ReadWordLeft(c.A3, c.V0 + 3);
        c.A3 = mm.ReadWordRight(c.A3, c.V0);
        mm.WriteWordLeft(c.S4 + 47, c.A3);
        mm.WriteWordRight(c.S4 + 44, c.A3);
        // Grid words go to offsets 4, 16, 28 and 40. Non-corner entries in S2 had only their first
        // three bytes computed.
        c.A0 = c.A0 + c.S2;
        c.V0 = mm.ReadWordLeft(c.V0, c.A0 + 3);
        c.V0 = mm.ReadWordRight(c.V0, c.A0);
        mm.WriteWordLeft(c.S4 + 7, c.V0);
        mm.WriteWordRight(c.S4 + 4, c.V0);
        c.A1 = c.A1 + c.S2;
        c.V0 = mm.ReadWordLeft(c.V0, c.A1 + 3);
        c.V0 = mm.ReadWordRight(c.V0, c.A1);
        mm.WriteWordLeft(c.S4 + 19, c.V0);
        mm.WriteWordRight(c.S4 + 16, c.V0);
        c.A2 = c.A2 + c.S2;
        c.V0 = mm.ReadWordLeft(c.V0, c.A2 + 3);
        c.V0 = mm.ReadWordRight(c.V0, c.A2);
        mm.WriteWordLeft(c.S4 + 31, c.V0);
        mm.WriteWordRight(c.S4 + 28, c.V0);
        c.V1 = c.V1 + c.S2;
        c.V0 = mm.ReadWordLeft(c.V0, c.V1 + 3);
        c.V0 = mm.ReadWordRight(c.V0, c.V1);
        mm.WriteWordLeft(c.S4 + 43, c.V0);
        mm.WriteWordRight(c.S4 + 40, c.V0);
        // Byte 7 of the sub-record is reset from the source, so the fourth byte of its first word
        // always matches the source instead of the grid.
        c.V0 = mm.ReadU8(c.S5 + 7);
        mm.WriteU8(c.S4 + 7, (byte)c.V0);
        c.V0 = 1;
        // A level count of 1 writes the sub-record out directly, and any other count subdivides it
        // again. From a count d, up to 4^d records reach the chain.
        if (c.T4 != c.V0)
        {
            c.S0 = c.S0 + 2;
            goto L2;
        }
        c.S0 = c.S0 + 2;
        // Each node's first word holds the address of the next node. That link is read before the
        // 52-byte copy overwrites the node.
        c.T0 = mm.ReadU32(c.T3);
        c.A3 = c.T3;
        c.A2 = c.S4;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mm.ReadU32(c.A2);
            c.V1 = mm.ReadU32(c.A2 + 4);
            c.A0 = mm.ReadU32(c.A2 + 8);
            c.A1 = mm.ReadU32(c.A2 + 12);
            mm.WriteU32(c.A3, c.V0);
            mm.WriteU32(c.A3 + 4, c.V1);
            mm.WriteU32(c.A3 + 8, c.A0);
            mm.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.FP) break;
            c.A3 = c.A3 + 16;
        }
        c.A3 = c.A3 + 16;
        c.V0 = mm.ReadU32(c.A2);
        mm.WriteU32(c.A3, c.V0);
        // Puts the saved link back over the copied first word, so the chain stays intact. T3 then
        // advances to the next node.
        mm.WriteU32(c.T3, c.T0);
        c.T3 = c.T0;
        // A zero link means the chain is used up, so the call exits through L1 and returns 0 even
        // if sub-records remain.
        if (c.T3 != 0)
        {
            c.S6 = c.S6 + 1;
            goto L3;
        }
        c.S6 = c.S6 + 1;
    L1:
        c.V0 = 0;
        goto L4;
    L2:
        c.A0 = c.S4;
        // The child receives the sub-record in S4, one level fewer, the current node and the
        // allocation pointer past this call's scratch area.
        c.A1 = c.T4 - 1;
        c.A2 = c.T3;
        c.A3 = c.S7;
        // T4 is not preserved by the callee, so it is stored in the frame slot and reloaded after
        // the call.
        mm.WriteU32(c.SP + 16, c.T4);
        c.RA = 2149325164;
        UnkRecursivePrimFunc2_are(c, m);
        // The child's result becomes the current node. If it is 0, the remaining sub-records still
        // run, but each child call returns 0 immediately.
        c.T3 = c.V0;
        c.T4 = mm.ReadU32(c.SP + 16);
        c.S6 = c.S6 + 1;
    L3:
        c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = c.T3;
            goto L0;
        }
        c.V0 = c.T3;
    L4:
        c.RA = mm.ReadU32(c.SP + 60);
        c.FP = mm.ReadU32(c.SP + 56);
        c.S7 = mm.ReadU32(c.SP + 52);
        c.S6 = mm.ReadU32(c.SP + 48);
        c.S5 = mm.ReadU32(c.SP + 44);
        c.S4 = mm.ReadU32(c.SP + 40);
        c.S3 = mm.ReadU32(c.SP + 36);
        c.S2 = mm.ReadU32(c.SP + 32);
        c.S1 = mm.ReadU32(c.SP + 28);
        c.S0 = mm.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
        return;
    }
}
