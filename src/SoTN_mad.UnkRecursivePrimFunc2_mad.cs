/*
 * Splits one 0x34-byte record at A0 into four new records, again and again down to the depth in
 * A1, and writes the results into a chain of output slots that starts at A2, using the buffer at
 * A3 as scratch. At each level it builds three 3x3 grids in scratch. The four corner entries of
 * each grid come from the record, and the five other entries are rounded midpoints of their
 * neighbours. A table of grid indices at 0x80181040 picks four grid points for each of four
 * passes. Each pass writes its four points over a scratch copy of the record, then either recurses
 * one level deeper or copies the result into the current slot, keeping that slot's first word,
 * which links to the next slot. Registers follow the MIPS convention: S0–S7, FP and RA are saved
 * in a 64-byte stack frame, and V0 returns the first unused slot, or 0 once the chain runs out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mad
{
    /// <summary>
    /// Inputs are A0 (source record), A1 (depth), A2 (current output slot) and A3 (scratch base). A
    /// depth of n writes up to 4^n records: depth 2 makes four calls at depth 1, and each of those
    /// writes four records, 16 in all.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_mad(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // The 64-byte frame holds the callee-saved registers at SP+24..SP+60, and SP+16 keeps the
        // depth across the recursive call.
        c.SP = c.SP - 64;
        memory.WriteU32((uint)(c.SP + 44), c.S5);
        // The arguments move into S5, T4, T3 and S7 because A0–A3 are reused below, both as
        // temporaries and as the recursive call's arguments.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        memory.WriteU32((uint)(c.SP + 52), c.S7);
        c.S7 = c.A3;
        memory.WriteU32((uint)(c.SP + 60), c.RA);
        memory.WriteU32((uint)(c.SP + 56), c.FP);
        memory.WriteU32((uint)(c.SP + 48), c.S6);
        memory.WriteU32((uint)(c.SP + 40), c.S4);
        memory.WriteU32((uint)(c.SP + 36), c.S3);
        memory.WriteU32((uint)(c.SP + 32), c.S2);
        memory.WriteU32((uint)(c.SP + 28), c.S1);
        // With no output slot there is nothing to fill, so the method returns 0 without reading
        // the record. S0 is saved on both paths because the shared epilogue always restores it.
        if (c.T3 == 0)
        {
            memory.WriteU32((uint)(c.SP + 24), c.S0);
            c.V0 = 0;
        }
        else
        {
            memory.WriteU32((uint)(c.SP + 24), c.S0);
            // Scratch layout per level, from the base in S4: the 0x34-byte working record at +0,
            // grid S2 at +0x34, grid S3 at +0x58, grid S1 at +0x7C, and the child level's scratch
            // at +0x90 (final S7). Depth n therefore needs n*0x90 bytes.
            c.S4 = c.S7;
            c.S7 = c.S7 + 0x34;
            c.S2 = c.S7;
            // Each ReadWordLeft/ReadWordRight pair at offsets +3 and +0 moves one possibly
            // unaligned 32-bit word. The words at record offsets 4, 0x10, 0x1C and 0x28 become
            // corners 0, 2, 6 and 8 of S2. S2's nine 4-byte entries sit at index*4, in rows of
            // three at 0x0–0x8, 0xC–0x14 and 0x18–0x20.
            c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.S5 + 7));
            c.V0 = memory.ReadWordRight(c.V0, (uint)(c.S5 + 4));
            memory.WriteWordLeft((uint)(c.S2 + 3), c.V0);
            memory.WriteWordRight((uint)(c.S2), c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.S5 + 19));
            c.V0 = memory.ReadWordRight(c.V0, (uint)(c.S5 + 16));
            memory.WriteWordLeft((uint)(c.S2 + 11), c.V0);
            memory.WriteWordRight((uint)(c.S2 + 8), c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.S5 + 0x1F));
            c.V0 = memory.ReadWordRight(c.V0, (uint)(c.S5 + 0x1C));
            memory.WriteWordLeft((uint)(c.S2 + 0x1B), c.V0);
            memory.WriteWordRight((uint)(c.S2 + 0x18), c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.S5 + 0x2B));
            c.V0 = memory.ReadWordRight(c.V0, (uint)(c.S5 + 0x28));
            memory.WriteWordLeft((uint)(c.S2 + 0x23), c.V0);
            memory.WriteWordRight((uint)(c.S2 + 0x20), c.V0);
            c.S7 = c.S7 + 0x24;
            c.S3 = c.S7;
            c.S7 = c.S7 + 0x24;
            c.S1 = c.S7;
            c.S7 = c.S7 + 0x14;
            c.A3 = c.S4;
            c.A2 = c.S5;
            c.T0 = c.S5 + 0x30;
            // Fills S2's five missing entries, bytes 0 to 2 of each: first the top and bottom
            // edges from their corners, then the left and right edges, and last the centre. Each
            // byte is (a+b+1)>>1 of two unsigned bytes, so 10 and 13 give 12, and 255 and 255 give
            // 255, which still fits. Byte 3 of these midpoints is not written.
            c.V0 = memory.ReadU8((uint)(c.S2));
            c.V1 = memory.ReadU8((uint)(c.S2 + 0x8));
            c.A0 = memory.ReadU8((uint)(c.S2 + 0x9));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = memory.ReadU8((uint)(c.S2 + 1));
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x4), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S2 + 2));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8((uint)(c.S2 + 0xA));
            c.V1 = c.V1 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x5), (byte)(c.V1));
            c.V1 = memory.ReadU8((uint)(c.S2 + 0x18));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8((uint)(c.S2 + 0x20));
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x6), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S2 + 0x19));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8((uint)(c.S2 + 0x21));
            c.V1 = c.V1 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x1C), (byte)(c.V1));
            c.V1 = memory.ReadU8((uint)(c.S2 + 0x1A));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8((uint)(c.S2 + 0x22));
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x1D), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S2));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8((uint)(c.S2 + 0x18));
            c.V1 = c.V1 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x1E), (byte)(c.V1));
            c.V1 = memory.ReadU8((uint)(c.S2 + 1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8((uint)(c.S2 + 0x19));
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S2 + 0xC), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S2 + 2));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8((uint)(c.S2 + 0x1A));
            c.V1 = c.V1 >> 1;
            memory.WriteU8((uint)(c.S2 + 0xD), (byte)(c.V1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S2 + 0xE), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S2 + 0x8));
            c.V1 = memory.ReadU8((uint)(c.S2 + 0x20));
            c.A0 = memory.ReadU8((uint)(c.S2 + 0x21));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = memory.ReadU8((uint)(c.S2 + 0x9));
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x14), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S2 + 0xA));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8((uint)(c.S2 + 0x22));
            c.V1 = c.V1 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x15), (byte)(c.V1));
            c.V1 = memory.ReadU8((uint)(c.S2 + 0xC));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8((uint)(c.S2 + 0x14));
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x16), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S2 + 0x15));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8((uint)(c.S2 + 0xD));
            c.V1 = c.V1 >> 1;
            // The centre (entry 4, at +0x10) averages the left and right midpoints at +0xC and
            // +0x14. Both must already be stored, which is why the centre comes last.
            memory.WriteU8((uint)(c.S2 + 0x10), (byte)(c.V1));
            c.V1 = memory.ReadU8((uint)(c.S2 + 0x16));
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = memory.ReadU8((uint)(c.S2 + 0xE));
            c.A0 = c.A0 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x11), (byte)(c.A0));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S2 + 0x12), (byte)(c.V0));
            // S1 has nine 2-byte entries at index*2, in rows 0x0–0x4, 0x6–0xA and 0xC–0x10. Its
            // corners are the byte pairs at record offsets 0xC, 0x18, 0x24 and 0x30. The sign
            // extension is dropped again by the byte store, so the bytes are copied unchanged.
            c.V0 = (uint)(sbyte)memory.ReadU8((uint)(c.S5 + 0xC));
            c.V1 = (uint)(sbyte)memory.ReadU8((uint)(c.S5 + 0xD));
            memory.WriteU8((uint)(c.S1), (byte)(c.V0));
            memory.WriteU8((uint)(c.S1 + 1), (byte)(c.V1));
            c.V0 = (uint)(sbyte)memory.ReadU8((uint)(c.S5 + 0x18));
            c.V1 = (uint)(sbyte)memory.ReadU8((uint)(c.S5 + 0x19));
            memory.WriteU8((uint)(c.S1 + 4), (byte)(c.V0));
            memory.WriteU8((uint)(c.S1 + 5), (byte)(c.V1));
            c.V0 = (uint)(sbyte)memory.ReadU8((uint)(c.S5 + 0x24));
            c.V1 = (uint)(sbyte)memory.ReadU8((uint)(c.S5 + 0x25));
            memory.WriteU8((uint)(c.S1 + 0xC), (byte)(c.V0));
            memory.WriteU8((uint)(c.S1 + 0xD), (byte)(c.V1));
            c.V0 = (uint)(sbyte)memory.ReadU8((uint)(c.S5 + 0x30));
            c.V1 = (uint)(sbyte)memory.ReadU8((uint)(c.S5 + 0x31));
            memory.WriteU8((uint)(c.S1 + 0x10), (byte)(c.V0));
            memory.WriteU8((uint)(c.S1 + 0x11), (byte)(c.V1));
            // S1's midpoints use the same rounded unsigned byte average, in the order top, bottom,
            // left, right. The centre at +8/+9 comes last, from the left pair at +6 and the right
            // pair at +0xA.
            c.V0 = memory.ReadU8((uint)(c.S1));
            c.V1 = memory.ReadU8((uint)(c.S1 + 4));
            c.A0 = memory.ReadU8((uint)(c.S1 + 5));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = memory.ReadU8((uint)(c.S1 + 1));
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S1 + 0x2), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S1 + 0xC));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8((uint)(c.S1 + 0x10));
            c.V1 = c.V1 >> 1;
            memory.WriteU8((uint)(c.S1 + 0x3), (byte)(c.V1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S1 + 0xE), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S1 + 0xD));
            c.V1 = memory.ReadU8((uint)(c.S1 + 0x11));
            c.A0 = memory.ReadU8((uint)(c.S1 + 0xC));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = memory.ReadU8((uint)(c.S1));
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S1 + 0xF), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S1 + 1));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8((uint)(c.S1 + 0xD));
            c.V1 = c.V1 >> 1;
            memory.WriteU8((uint)(c.S1 + 0x6), (byte)(c.V1));
            c.V1 = memory.ReadU8((uint)(c.S1 + 0x4));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8((uint)(c.S1 + 0x10));
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S1 + 0x7), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S1 + 5));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8((uint)(c.S1 + 0x11));
            c.V1 = c.V1 >> 1;
            memory.WriteU8((uint)(c.S1 + 0xA), (byte)(c.V1));
            c.V1 = memory.ReadU8((uint)(c.S1 + 0x6));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = memory.ReadU8((uint)(c.S1 + 0xA));
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S1 + 0xB), (byte)(c.V0));
            c.V0 = memory.ReadU8((uint)(c.S1 + 0x7));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = memory.ReadU8((uint)(c.S1 + 0xB));
            c.V1 = c.V1 >> 1;
            memory.WriteU8((uint)(c.S1 + 0x8), (byte)(c.V1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 >> 1;
            memory.WriteU8((uint)(c.S1 + 0x9), (byte)(c.V0));
            // S3 uses S2's 4-byte layout. Its corners are the words at record offsets 8, 0x14,
            // 0x20 and 0x2C.
            c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.S5 + 0xB));
            c.V0 = memory.ReadWordRight(c.V0, (uint)(c.S5 + 0x8));
            memory.WriteWordLeft((uint)(c.S3 + 3), c.V0);
            memory.WriteWordRight((uint)(c.S3), c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.S5 + 0x17));
            c.V0 = memory.ReadWordRight(c.V0, (uint)(c.S5 + 0x14));
            memory.WriteWordLeft((uint)(c.S3 + 0xB), c.V0);
            memory.WriteWordRight((uint)(c.S3 + 0x8), c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.S5 + 0x23));
            c.V0 = memory.ReadWordRight(c.V0, (uint)(c.S5 + 0x20));
            memory.WriteWordLeft((uint)(c.S3 + 0x1B), c.V0);
            memory.WriteWordRight((uint)(c.S3 + 0x18), c.V0);
            c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.S5 + 0x2F));
            c.V0 = memory.ReadWordRight(c.V0, (uint)(c.S5 + 0x2C));
            memory.WriteWordLeft((uint)(c.S3 + 0x23), c.V0);
            memory.WriteWordRight((uint)(c.S3 + 0x20), c.V0);
            // S3 entries are two signed 16-bit halves. Each sum is taken after sign extension and
            // shifted arithmetically, so (a+b+1)>>1 rounds halves upward: -5 and 2 give -2>>1 =
            // -1, and 3 and 4 give 4. The result always fits back into 16 bits.
            c.V1 = (uint)(short)memory.ReadU16((uint)(c.S3));
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x8));
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0xA));
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + 1;
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 2));
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16((uint)(c.S3 + 0x4), (ushort)(c.V1));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16((uint)(c.S3 + 0x6), (ushort)(c.V0));
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x18));
            c.V1 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x20));
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x22));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V1 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x1A));
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16((uint)(c.S3 + 0x1C), (ushort)(c.V0));
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.S3));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x18));
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16((uint)(c.S3 + 0x1E), (ushort)(c.V1));
            c.V1 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x2));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x1A));
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16((uint)(c.S3 + 0xC), (ushort)(c.V0));
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x8));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x20));
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16((uint)(c.S3 + 0xE), (ushort)(c.V1));
            c.V1 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0xA));
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1;
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x22));
            c.V0 = (uint)((int)c.V0 >> 1);
            // The right-edge halves are written here and read straight back, because the centre at
            // +0x10/+0x12 is built from them and the left edge.
            memory.WriteU16((uint)(c.S3 + 0x14), (ushort)(c.V0));
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x14));
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1;
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0xC));
            c.V1 = (uint)((int)c.V1 >> 1);
            memory.WriteU16((uint)(c.S3 + 0x16), (ushort)(c.V1));
            c.V1 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0x16));
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.S3 + 0xE));
            c.A0 = (uint)((int)c.A0 >> 1);
            memory.WriteU16((uint)(c.S3 + 0x10), (ushort)(c.A0));
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.V0 = (uint)((int)c.V0 >> 1);
            memory.WriteU16((uint)(c.S3 + 0x12), (ushort)(c.V0));
            // Copies the record into scratch at S4 in 16-byte blocks. Three passes cover offsets 0
            // to 0x2F, and the loop exits before advancing A3 on the last pass. The lines after it
            // add 0x10 and copy the word at 0x30, making 0x34 bytes. This copy supplies every
            // field the passes below leave untouched.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU32((uint)(c.A2));
                c.V1 = memory.ReadU32((uint)(c.A2 + 4));
                c.A0 = memory.ReadU32((uint)(c.A2 + 8));
                c.A1 = memory.ReadU32((uint)(c.A2 + 0xC));
                memory.WriteU32((uint)(c.A3), c.V0);
                memory.WriteU32((uint)(c.A3 + 4), c.V1);
                memory.WriteU32((uint)(c.A3 + 8), c.A0);
                memory.WriteU32((uint)(c.A3 + 0xC), c.A1);
                c.A2 = c.A2 + 0x10;
                if (c.A2 == c.T0)
                {
                    break;
                }
                c.A3 = c.A3 + 0x10;
            }
            c.A3 = c.A3 + 0x10;
            c.V0 = memory.ReadU32((uint)(c.A2));
            memory.WriteU32((uint)(c.A3), c.V0);
            // S0 walks the table of signed 16-bit indices, four per pass. S6 counts the passes,
            // and FP marks where the block part of the slot copy below ends.
            c.S0 = 0x80180000;
            c.S0 = c.S0 + 0x1040;
            c.S6 = 0;
            c.FP = c.S4 + 0x30;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Three reads advance S0 by 2 each. The fourth leaves S0 on its own entry, and
                // both branches below add the last 2, so each pass uses 8 table bytes. Indices are
                // expected to lie within 0..8, the nine grid entries.
                c.A0 = (uint)(short)memory.ReadU16((uint)(c.S0));
                c.S0 = c.S0 + 2;
                c.A1 = (uint)(short)memory.ReadU16((uint)(c.S0));
                c.S0 = c.S0 + 2;
                c.A2 = (uint)(short)memory.ReadU16((uint)(c.S0));
                c.S0 = c.S0 + 2;
                c.V1 = (uint)(short)memory.ReadU16((uint)(c.S0));
                // Index i selects S1 entry i at S1+2i. The four indices feed the record's byte
                // pairs at 0xC, 0x18, 0x24 and 0x30 in turn; index 4, for example, reads the
                // centre at S1+8.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)memory.ReadU8((uint)(c.V0));
                c.T0 = (uint)(sbyte)memory.ReadU8((uint)(c.V0 + 1));
                memory.WriteU8((uint)(c.S4 + 0xC), (byte)(c.A3));
                memory.WriteU8((uint)(c.S4 + 0xD), (byte)(c.T0));
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)memory.ReadU8((uint)(c.V0));
                c.T0 = (uint)(sbyte)memory.ReadU8((uint)(c.V0 + 1));
                memory.WriteU8((uint)(c.S4 + 0x18), (byte)(c.A3));
                memory.WriteU8((uint)(c.S4 + 0x19), (byte)(c.T0));
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)memory.ReadU8((uint)(c.V0));
                c.T0 = (uint)(sbyte)memory.ReadU8((uint)(c.V0 + 1));
                memory.WriteU8((uint)(c.S4 + 0x24), (byte)(c.A3));
                memory.WriteU8((uint)(c.S4 + 0x25), (byte)(c.T0));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.S1;
                c.A3 = (uint)(sbyte)memory.ReadU8((uint)(c.V0));
                c.T0 = (uint)(sbyte)memory.ReadU8((uint)(c.V0 + 1));
                memory.WriteU8((uint)(c.S4 + 0x30), (byte)(c.A3));
                memory.WriteU8((uint)(c.S4 + 0x31), (byte)(c.T0));
                // The indices are scaled by 4 in place, so the same values address S3 here and S2
                // below. S3 words go to record offsets 8, 0x14, 0x20 and 0x2C.
                c.A0 = c.A0 << 2;
                c.V0 = c.A0 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, (uint)(c.V0 + 3));
                c.A3 = memory.ReadWordRight(c.A3, (uint)(c.V0));
                memory.WriteWordLeft((uint)(c.S4 + 0xB), c.A3);
                memory.WriteWordRight((uint)(c.S4 + 0x8), c.A3);
                c.A1 = c.A1 << 2;
                c.V0 = c.A1 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, (uint)(c.V0 + 3));
                c.A3 = memory.ReadWordRight(c.A3, (uint)(c.V0));
                memory.WriteWordLeft((uint)(c.S4 + 0x17), c.A3);
                memory.WriteWordRight((uint)(c.S4 + 0x14), c.A3);
                c.A2 = c.A2 << 2;
                c.V0 = c.A2 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, (uint)(c.V0 + 3));
                c.A3 = memory.ReadWordRight(c.A3, (uint)(c.V0));
                memory.WriteWordLeft((uint)(c.S4 + 0x23), c.A3);
                memory.WriteWordRight((uint)(c.S4 + 0x20), c.A3);
                c.V1 = c.V1 << 2;
                c.V0 = c.V1 + c.S3;
                c.A3 = memory.ReadWordLeft(c.A3, (uint)(c.V0 + 3));
                c.A3 = memory.ReadWordRight(c.A3, (uint)(c.V0));
                memory.WriteWordLeft((uint)(c.S4 + 0x2F), c.A3);
                memory.WriteWordRight((uint)(c.S4 + 0x2C), c.A3);
                // S2 words go to offsets 4, 0x10, 0x1C and 0x28. The word at offset 4 also
                // overwrites byte 7 with the grid entry's byte 3.
                c.A0 = c.A0 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.A0 + 3));
                c.V0 = memory.ReadWordRight(c.V0, (uint)(c.A0));
                memory.WriteWordLeft((uint)(c.S4 + 7), c.V0);
                memory.WriteWordRight((uint)(c.S4 + 4), c.V0);
                c.A1 = c.A1 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.A1 + 3));
                c.V0 = memory.ReadWordRight(c.V0, (uint)(c.A1));
                memory.WriteWordLeft((uint)(c.S4 + 0x13), c.V0);
                memory.WriteWordRight((uint)(c.S4 + 0x10), c.V0);
                c.A2 = c.A2 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.A2 + 3));
                c.V0 = memory.ReadWordRight(c.V0, (uint)(c.A2));
                memory.WriteWordLeft((uint)(c.S4 + 0x1F), c.V0);
                memory.WriteWordRight((uint)(c.S4 + 0x1C), c.V0);
                c.V1 = c.V1 + c.S2;
                c.V0 = memory.ReadWordLeft(c.V0, (uint)(c.V1 + 3));
                c.V0 = memory.ReadWordRight(c.V0, (uint)(c.V1));
                memory.WriteWordLeft((uint)(c.S4 + 0x2B), c.V0);
                memory.WriteWordRight((uint)(c.S4 + 0x28), c.V0);
                // Restores byte 7 from the source record, because midpoint entries carry a byte 3
                // that the averaging never set.
                c.V0 = memory.ReadU8((uint)(c.S5 + 0x7));
                memory.WriteU8((uint)(c.S4 + 0x7), (byte)(c.V0));
                c.V0 = 1;
                // Depths above 1 subdivide the new record further; depth 1 writes it into the
                // slot.
                if (c.T4 != c.V0)
                {
                    c.S0 = c.S0 + 2;
                    c.A0 = c.S4;
                    c.A1 = c.T4 - 1;
                    c.A2 = c.T3;
                    c.A3 = c.S7;
                    // T4 is not among the registers the callee saves, so it is kept on the stack
                    // and reloaded after the call.
                    memory.WriteU32((uint)(c.SP + 16), c.T4);
                    c.RA = 0x80197858;
                    // The child receives this level's record as its source, the depth minus one,
                    // the current slot, and scratch at S7, past this level's 0x90 bytes. It
                    // therefore never overwrites the grids that later passes here still read.
                    UnkRecursivePrimFunc2_mad(c, m);
                    // The child returns the next unused slot, which the next pass fills. If it
                    // returns 0, later passes recurse with no slot and get 0 back at once.
                    c.T3 = c.V0;
                    c.T4 = memory.ReadU32((uint)(c.SP + 16));
                    c.S6 = c.S6 + 1;
                }
                else
                {
                    c.S0 = c.S0 + 2;
                    // The slot's first word links to the next slot, so it is read before the copy
                    // overwrites it.
                    c.T0 = memory.ReadU32((uint)(c.T3));
                    c.A3 = c.T3;
                    c.A2 = c.S4;
                    // Same 0x34-byte block copy as above, from scratch at S4 into the slot; it
                    // stops when A2 reaches S4+0x30.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = memory.ReadU32((uint)(c.A2));
                        c.V1 = memory.ReadU32((uint)(c.A2 + 4));
                        c.A0 = memory.ReadU32((uint)(c.A2 + 8));
                        c.A1 = memory.ReadU32((uint)(c.A2 + 0xC));
                        memory.WriteU32((uint)(c.A3), c.V0);
                        memory.WriteU32((uint)(c.A3 + 4), c.V1);
                        memory.WriteU32((uint)(c.A3 + 8), c.A0);
                        memory.WriteU32((uint)(c.A3 + 0xC), c.A1);
                        c.A2 = c.A2 + 0x10;
                        if (c.A2 == c.FP)
                        {
                            break;
                        }
                        c.A3 = c.A3 + 0x10;
                    }
                    c.A3 = c.A3 + 0x10;
                    c.V0 = memory.ReadU32((uint)(c.A2));
                    memory.WriteU32((uint)(c.A3), c.V0);
                    // Puts the link word back, so the slot keeps its chain pointer and takes every
                    // other field from the new record.
                    memory.WriteU32((uint)(c.T3), c.T0);
                    c.T3 = c.T0;
                    c.S6 = c.S6 + 1;
                    // A null link means no slot is left. This break leaves the pass loop, skipping
                    // any remaining passes, and the method returns 0.
                    if (c.T3 == 0)
                    {
                        c.V0 = 0;
                        break;
                    }
                }

                // Four passes run per level. After the fourth, V0 is the slot that follows the
                // last one filled, so the parent level or the caller keeps filling the chain from
                // there.
                c.V0 = c.S6 < 4 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.V0 = c.T3;
                    continue;
                }
                c.V0 = c.T3;
                break;
            }
        }
        // Both paths end in this shared epilogue, which restores the saved registers and releases
        // the 64-byte frame, leaving the result in V0.
        c.RA = memory.ReadU32((uint)(c.SP + 60));
        c.FP = memory.ReadU32((uint)(c.SP + 56));
        c.S7 = memory.ReadU32((uint)(c.SP + 52));
        c.S6 = memory.ReadU32((uint)(c.SP + 48));
        c.S5 = memory.ReadU32((uint)(c.SP + 44));
        c.S4 = memory.ReadU32((uint)(c.SP + 40));
        c.S3 = memory.ReadU32((uint)(c.SP + 36));
        c.S2 = memory.ReadU32((uint)(c.SP + 32));
        c.S1 = memory.ReadU32((uint)(c.SP + 28));
        c.S0 = memory.ReadU32((uint)(c.SP + 24));
        c.SP = c.SP + 0x40;
    }
}
