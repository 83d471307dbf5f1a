/*
 * Splits a four-cornered primitive record into four smaller ones, recursively, and writes the
 * results into a chain of output slots. Each call builds three 3x3 grids in the caller's scratch
 * area from the source's four corners: one of 4-byte entries whose first three bytes are averaged,
 * one of 32-bit entries averaged as two signed 16-bit halves, and one of byte pairs. It then makes
 * four passes, and each pass assembles a 52-byte sub-record in scratch by picking four grid
 * entries through a fixed index table. At depth 1 each sub-record is copied into the current
 * output slot, and the chain advances through that slot's first word; at other depths the
 * sub-record is fed back into this method with the depth reduced by one and the next 144 bytes of
 * scratch. The return value is the next free output slot, or 0 once the chain has run out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_np3 {
    
    /// <summary>
    /// Arguments arrive in A0 (source record), A1 (depth), A2 (first output slot, or 0) and A3
    /// (scratch base), and the result is returned in V0. The emulated stack frame is 64 bytes and
    /// holds RA, FP and S0 to S7, so the caller gets them back unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_np3(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Callee-saved registers are spilled into the frame at SP+24 and up; SP+16 stays free to
        // hold the depth across the recursive call.
        c.SP = c.SP - 64u;
        mem.WriteU32(c.SP + 44u, c.S5);
        // For the whole call, S5 keeps the source, T4 the depth, T3 the current output slot and S7
        // the scratch cursor.
        c.S5 = c.A0;
        c.T4 = c.A1;
        c.T3 = c.A2;
        mem.WriteU32(c.SP + 52u, c.S7);
        c.S7 = c.A3;
        mem.WriteU32(c.SP + 60u, c.RA);
        mem.WriteU32(c.SP + 56u, c.FP);
        mem.WriteU32(c.SP + 48u, c.S6);
        mem.WriteU32(c.SP + 40u, c.S4);
        mem.WriteU32(c.SP + 36u, c.S3);
        mem.WriteU32(c.SP + 32u, c.S2);
        mem.WriteU32(c.SP + 28u, c.S1);
        // With no output slot there is nothing to write, so the call returns 0 at once. S0 is
        // saved in both arms so that the shared epilogue can restore it.
        if (c.T3 == 0u) {
            mem.WriteU32(c.SP + 24u, c.S0);
            goto L1;
        }
        mem.WriteU32(c.SP + 24u, c.S0);
        // Scratch layout from the base S4: the 52-byte sub-record at +0, the 4-byte grid at +52
        // (S2), the 32-bit grid at +88 (S3), the byte-pair grid at +124 (S1), and the next level's
        // scratch from +144 (S7). Grid entries are numbered 0 to 8 row by row, with the corners at
        // 0, 2, 6 and 8.
        c.S4 = c.S7;
        c.S7 = c.S7 + 52u;
        c.S2 = c.S7;
        // The left/right pair moves a 32-bit word that need not be aligned. Source words at
        // offsets 4, 16, 28 and 40 become grid corners 0, 2, 6 and 8, which sit at S2+0, +8, +24
        // and +32.
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 7u);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 4u);
        mem.WriteWordLeft(c.S2 + 3u, c.V0);
        mem.WriteWordRight(c.S2 + 0u, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 19u);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 16u);
        mem.WriteWordLeft(c.S2 + 11u, c.V0);
        mem.WriteWordRight(c.S2 + 8u, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 31u);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 28u);
        mem.WriteWordLeft(c.S2 + 27u, c.V0);
        mem.WriteWordRight(c.S2 + 24u, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 43u);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 40u);
        mem.WriteWordLeft(c.S2 + 35u, c.V0);
        mem.WriteWordRight(c.S2 + 32u, c.V0);
        c.S7 = c.S7 + 36u;
        c.S3 = c.S7;
        c.S7 = c.S7 + 36u;
        c.S1 = c.S7;
        c.S7 = c.S7 + 20u;
        c.A3 = c.S4;
        c.A2 = c.S5;
        c.T0 = c.S5 + 48u;
        // Each edge midpoint is the rounded-up mean of two corners, taken byte by byte for the
        // first three bytes only: entry 1 from corners 0 and 2, entry 7 from 6 and 8, entry 3 from
        // 0 and 6, and entry 5 from 2 and 8. For example, bytes 200 and 51 give (200+51+1)>>1 =
        // 126. The fourth byte of these entries is not written here.
        c.V0 = mem.ReadU8(c.S2 + 0u);
        c.V1 = mem.ReadU8(c.S2 + 8u);
        c.A0 = mem.ReadU8(c.S2 + 9u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = mem.ReadU8(c.S2 + 1u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 2u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S2 + 10u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 5u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 24u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = mem.ReadU8(c.S2 + 32u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 6u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 25u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S2 + 33u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 28u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 26u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = mem.ReadU8(c.S2 + 34u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 29u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 0u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S2 + 24u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 30u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 1u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = mem.ReadU8(c.S2 + 25u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 12u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 2u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S2 + 26u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 13u, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 14u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 8u);
        c.V1 = mem.ReadU8(c.S2 + 32u);
        c.A0 = mem.ReadU8(c.S2 + 33u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = mem.ReadU8(c.S2 + 9u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 20u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 10u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S2 + 34u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 21u, (byte)c.V1);
        // The centre entry 4 is the mean of entries 3 and 5, so it depends on the midpoints above
        // and must be computed after them.
        c.V1 = mem.ReadU8(c.S2 + 12u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = mem.ReadU8(c.S2 + 20u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 22u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 21u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S2 + 13u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S2 + 16u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 22u);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1u;
        c.V0 = mem.ReadU8(c.S2 + 14u);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU8(c.S2 + 17u, (byte)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S2 + 18u, (byte)c.V0);
        // Byte pairs at source offsets 12/13, 24/25, 36/37 and 48/49 become the corners of the
        // 2-byte grid at S1, where entry i sits at S1+2i.
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 12u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 13u);
        mem.WriteU8(c.S1 + 0u, (byte)c.V0);
        mem.WriteU8(c.S1 + 1u, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 24u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 25u);
        mem.WriteU8(c.S1 + 4u, (byte)c.V0);
        mem.WriteU8(c.S1 + 5u, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 36u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 37u);
        mem.WriteU8(c.S1 + 12u, (byte)c.V0);
        mem.WriteU8(c.S1 + 13u, (byte)c.V1);
        c.V0 = (uint)(sbyte)mem.ReadU8(c.S5 + 48u);
        c.V1 = (uint)(sbyte)mem.ReadU8(c.S5 + 49u);
        mem.WriteU8(c.S1 + 16u, (byte)c.V0);
        mem.WriteU8(c.S1 + 17u, (byte)c.V1);
        // The midpoints and centre of the byte-pair grid follow the same rule. Each byte is
        // averaged as an unsigned value and rounded up, and the centre (S1+8, S1+9) is taken from
        // entries 3 and 5 once those are filled.
        c.V0 = mem.ReadU8(c.S1 + 0u);
        c.V1 = mem.ReadU8(c.S1 + 4u);
        c.A0 = mem.ReadU8(c.S1 + 5u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = mem.ReadU8(c.S1 + 1u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 2u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 12u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S1 + 16u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + 3u, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 14u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 13u);
        c.V1 = mem.ReadU8(c.S1 + 17u);
        c.A0 = mem.ReadU8(c.S1 + 12u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = mem.ReadU8(c.S1 + 0u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 15u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 1u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S1 + 13u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + 6u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S1 + 4u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = mem.ReadU8(c.S1 + 16u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 7u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 5u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S1 + 17u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + 10u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S1 + 6u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = mem.ReadU8(c.S1 + 10u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 11u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 7u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = mem.ReadU8(c.S1 + 11u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU8(c.S1 + 8u, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU8(c.S1 + 9u, (byte)c.V0);
        // Source words at offsets 8, 20, 32 and 44 become the corners of the 32-bit grid at S3.
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 11u);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 8u);
        mem.WriteWordLeft(c.S3 + 3u, c.V0);
        mem.WriteWordRight(c.S3 + 0u, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 23u);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 20u);
        mem.WriteWordLeft(c.S3 + 11u, c.V0);
        mem.WriteWordRight(c.S3 + 8u, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 35u);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 32u);
        mem.WriteWordLeft(c.S3 + 27u, c.V0);
        mem.WriteWordRight(c.S3 + 24u, c.V0);
        c.V0 = mem.ReadWordLeft(c.V0, c.S5 + 47u);
        c.V0 = mem.ReadWordRight(c.V0, c.S5 + 44u);
        mem.WriteWordLeft(c.S3 + 35u, c.V0);
        mem.WriteWordRight(c.S3 + 32u, c.V0);
        // Each word of this grid is averaged as two separate signed 16-bit halves, and the
        // arithmetic shift rounds half values upward: -3 and 4 give (1+1)>>1 = 1, and -5 and -2
        // give (-7+1)>>1 = -3. The sums are done in 32 bits, so two 16-bit values cannot overflow.
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 0u);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8u);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 10u);
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 + 1u;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 4u, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 6u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 24u);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 32u);
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 26u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 28u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 0u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 24u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 30u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 26u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 12u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 8u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 32u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 14u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 10u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 34u);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 20u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 20u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)mem.ReadU16(c.S3 + 12u);
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.S3 + 22u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 22u);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1u;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 14u);
        c.A0 = (uint)((int)c.A0 >> 1);
        mem.WriteU16(c.S3 + 16u, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.S3 + 18u, (ushort)c.V0);
        // Copies the whole 52-byte source into the sub-record. Three 16-byte blocks end when the
        // read pointer reaches source+48, and the last word is copied after the loop. Fields the
        // grids never overwrite, such as offsets 0-3, 14-15, 26-27, 38-39 and 50-51, therefore
        // keep the source's values.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2 + 0u);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.A0 = mem.ReadU32(c.A2 + 8u);
            c.A1 = mem.ReadU32(c.A2 + 12u);
            mem.WriteU32(c.A3 + 0u, c.V0);
            mem.WriteU32(c.A3 + 4u, c.V1);
            mem.WriteU32(c.A3 + 8u, c.A0);
            mem.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T0) {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = mem.ReadU32(c.A2 + 0u);
        mem.WriteU32(c.A3 + 0u, c.V0);
        // S0 walks a fixed table of signed 16-bit grid indices, four per pass and eight bytes per
        // pass, while S6 counts the passes from 0 to 3.
        c.S0 = 0x80180000u;
        c.S0 = c.S0 + 8248u;
        c.S6 = 0u;
        // FP marks where the 16-byte block copy from the sub-record into an output slot stops.
        c.FP = c.S4 + 48u;
        L0:
        Interrupts.Poll(c, m);
        // The four indices choose which grid entries become this sub-record's corners. Index i
        // reads S1+2i for the byte pair, S3+4i for the 32-bit word and S2+4i for the 4-byte entry.
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0u);
        c.S0 = c.S0 + 2u;
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0u);
        c.S0 = c.S0 + 2u;
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 0u);
        c.S0 = c.S0 + 2u;
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0u);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0u);
        c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1u);
        mem.WriteU8(c.S4 + 12u, (byte)c.A3);
        mem.WriteU8(c.S4 + 13u, (byte)c.T0);
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0u);
        c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1u);
        mem.WriteU8(c.S4 + 24u, (byte)c.A3);
        mem.WriteU8(c.S4 + 25u, (byte)c.T0);
        c.V0 = c.A2 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0u);
        c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1u);
        mem.WriteU8(c.S4 + 36u, (byte)c.A3);
        mem.WriteU8(c.S4 + 37u, (byte)c.T0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.S1;
        c.A3 = (uint)(sbyte)mem.ReadU8(c.V0 + 0u);
        c.T0 = (uint)(sbyte)mem.ReadU8(c.V0 + 1u);
        mem.WriteU8(c.S4 + 48u, (byte)c.A3);
        mem.WriteU8(c.S4 + 49u, (byte)c.T0);
        // Shifting the index left by 2 gives the 4-byte entry offset, which is used for both S3
        // and S2.
        c.A0 = c.A0 << 2;
        c.V0 = c.A0 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3u);
        c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0u);
        mem.WriteWordLeft(c.S4 + 11u, c.A3);
        mem.WriteWordRight(c.S4 + 8u, c.A3);
        c.A1 = c.A1 << 2;
        c.V0 = c.A1 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3u);
        c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0u);
        mem.WriteWordLeft(c.S4 + 23u, c.A3);
        mem.WriteWordRight(c.S4 + 20u, c.A3);
        c.A2 = c.A2 << 2;
        c.V0 = c.A2 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3u);
        c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0u);
        mem.WriteWordLeft(c.S4 + 35u, c.A3);
        mem.WriteWordRight(c.S4 + 32u, c.A3);
        c.V1 = c.V1 << 2;
        c.V0 = c.V1 + c.S3;
        c.A3 = mem.ReadWordLeft(c.A3, c.V0 + 3u);
        c.A3 = mem.ReadWordRight(c.A3, c.V0 + 0u);
        mem.WriteWordLeft(c.S4 + 47u, c.A3);
        mem.WriteWordRight(c.S4 + 44u, c.A3);
        // A0, A1, A2 and V1 already hold index*4 from the S3 step, so only the S2 base is added.
        c.A0 = c.A0 + c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.A0 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A0 + 0u);
        mem.WriteWordLeft(c.S4 + 7u, c.V0);
        mem.WriteWordRight(c.S4 + 4u, c.V0);
        c.A1 = c.A1 + c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0u);
        mem.WriteWordLeft(c.S4 + 19u, c.V0);
        mem.WriteWordRight(c.S4 + 16u, c.V0);
        c.A2 = c.A2 + c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A2 + 0u);
        mem.WriteWordLeft(c.S4 + 31u, c.V0);
        mem.WriteWordRight(c.S4 + 28u, c.V0);
        c.V1 = c.V1 + c.S2;
        c.V0 = mem.ReadWordLeft(c.V0, c.V1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.V1 + 0u);
        mem.WriteWordLeft(c.S4 + 43u, c.V0);
        mem.WriteWordRight(c.S4 + 40u, c.V0);
        // The byte at offset 7 is taken from the source whichever entry was chosen for the first
        // corner, while the fourth bytes at 19, 31 and 43 keep what the grid held.
        c.V0 = mem.ReadU8(c.S5 + 7u);
        mem.WriteU8(c.S4 + 7u, (byte)c.V0);
        c.V0 = 1u;
        // Only a depth of exactly 1 writes to the output, and any other depth recurses. Both arms
        // step S0 past the fourth index, so the next pass starts at the next group of four.
        if (c.T4 != c.V0) {
            c.S0 = c.S0 + 2u;
            goto L2;
        }
        c.S0 = c.S0 + 2u;
        // The slot's first word holds the link to the next free slot. It is read before the
        // 52-byte copy overwrites it and written back afterwards.
        c.T0 = mem.ReadU32(c.T3 + 0u);
        c.A3 = c.T3;
        c.A2 = c.S4;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2 + 0u);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.A0 = mem.ReadU32(c.A2 + 8u);
            c.A1 = mem.ReadU32(c.A2 + 12u);
            mem.WriteU32(c.A3 + 0u, c.V0);
            mem.WriteU32(c.A3 + 4u, c.V1);
            mem.WriteU32(c.A3 + 8u, c.A0);
            mem.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.FP) {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = mem.ReadU32(c.A2 + 0u);
        mem.WriteU32(c.A3 + 0u, c.V0);
        // Writing the link back and then following it moves T3 on to the next slot.
        mem.WriteU32(c.T3 + 0u, c.T0);
        c.T3 = c.T0;
        // A zero link means the chain is used up, so the call returns 0 at once and skips any
        // remaining passes.
        if (c.T3 != 0u) {
            c.S6 = c.S6 + 1u;
            goto L3;
        }
        c.S6 = c.S6 + 1u;
        // Reached directly when the call starts with no slot or when the chain runs out, and the
        // result is then 0.
        L1:
        c.V0 = 0u;
        goto L4;
        L2:
        c.A0 = c.S4;
        // The sub-record becomes the child's source, with the depth one lower, the same output
        // slot and scratch starting at +144. Each level of depth therefore uses 144 more bytes of
        // scratch.
        c.A1 = c.T4 - 1u;
        c.A2 = c.T3;
        c.A3 = c.S7;
        // The child overwrites T4 with its own argument, so the depth is stored at SP+16 and
        // reloaded after the call.
        mem.WriteU32(c.SP + 16u, c.T4);
        // RA is set as the emulated link register for the child; this frame's own RA comes back
        // from SP+60 in the epilogue.
        c.RA = 0x801C2354u;
        UnkRecursivePrimFunc2_np3(c, m);
        // The child's result is the next free slot, or 0. After a 0, each later child returns 0 at
        // its first check, so this call also returns 0, although the remaining passes still build
        // their sub-records.
        c.T3 = c.V0;
        c.T4 = mem.ReadU32(c.SP + 16u);
        c.S6 = c.S6 + 1u;
        // There are four passes, one per grid quarter. At depth d a full run writes 4^d
        // sub-records (for example 16 at depth 2), provided the chain has that many slots.
        L3:
        c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = c.T3;
            goto L0;
        }
        c.V0 = c.T3;
        // The epilogue restores every saved register and pops the 64-byte frame, with V0 already
        // holding the result.
        L4:
        c.RA = mem.ReadU32(c.SP + 60u);
        c.FP = mem.ReadU32(c.SP + 56u);
        c.S7 = mem.ReadU32(c.SP + 52u);
        c.S6 = mem.ReadU32(c.SP + 48u);
        c.S5 = mem.ReadU32(c.SP + 44u);
        c.S4 = mem.ReadU32(c.SP + 40u);
        c.S3 = mem.ReadU32(c.SP + 36u);
        c.S2 = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 64u;
    }
}
