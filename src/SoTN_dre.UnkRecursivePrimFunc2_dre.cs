/*
 * Splits one four-vertex primitive into four smaller ones by midpoint subdivision, and writes the
 * results into a linked chain of output records. The 52-byte source at A0 holds four vertices at
 * +4, +16, +28 and +40, each 12 bytes: a colour word, a pair of signed 16-bit positions and a u/v
 * byte pair. From these the method builds three 3x3 grids in the scratch area at A3 (colours,
 * positions, u/v), filling the edge midpoints and the centre with rounded averages. Four passes
 * then pick four grid cells each through an index table at 0x80181368 and patch them into a copy
 * of the source. At depth A1 == 1 each quad is copied into the record at A2, and the method moves
 * on to the link word stored there; at any other depth the quad goes to the routine at 0x8019fb74
 * with A1 minus one. V0 returns the next unused record, or 0 once the chain runs out.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

using ZalriVel.Runtime.Dispatch;


namespace Recompiled
{
    public static partial class SoTN_dre
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc2_dre(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Sets up a 64-byte frame. Callee-saved registers go at SP+24 through SP+60, and SP+16
            // is a spill slot that keeps the depth across the nested call.
            c.SP = c.SP - 64u;
            ps.WriteU32(c.SP + 44u, c.S5);
            // Arguments move into registers the loops leave alone: S5 is the source, T4 the depth,
            // T3 the current output record and S7 the scratch base.
            c.S5 = c.A0;
            c.T4 = c.A1;
            c.T3 = c.A2;
            ps.WriteU32(c.SP + 52u, c.S7);
            c.S7 = c.A3;
            ps.WriteU32(c.SP + 60u, c.RA);
            ps.WriteU32(c.SP + 56u, c.FP);
            ps.WriteU32(c.SP + 48u, c.S6);
            ps.WriteU32(c.SP + 40u, c.S4);
            ps.WriteU32(c.SP + 36u, c.S3);
            ps.WriteU32(c.SP + 32u, c.S2);
            ps.WriteU32(c.SP + 28u, c.S1);
            // With no output record there is nothing to fill, so the method returns 0 without
            // reading the source.
            if(c.T3 == 0u) 
            {
                ps.WriteU32(c.SP + 24u, c.S0);
                c.V0 = 0u;
            }
            else
            {
                ps.WriteU32(c.SP + 24u, c.S0);
                // Scratch layout from base S4: the 52-byte working copy at +0, the colour grid S2
                // at +52 (36 bytes), the position grid S3 at +88 (36 bytes), the u/v grid S1 at
                // +124 (18 of its 20 bytes used), and the scratch handed to the nested call from
                // +144.
                c.S4 = c.S7;
                c.S7 = c.S7 + 52u;
                c.S2 = c.S7;
                // Corner colours: the words at source +4, +16, +28 and +40 become colour cells 0,
                // 2, 6 and 8 (offsets 0, 8, 24 and 32; cells are 4 bytes, three to a row). Each
                // left/right pair moves one 32-bit word whose address need not be 4-byte aligned.
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 7u);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 4u);
                ps.WriteWordLeft(c.S2 + 3u, c.V0);
                ps.WriteWordRight(c.S2 + 0u, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 19u);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 16u);
                ps.WriteWordLeft(c.S2 + 11u, c.V0);
                ps.WriteWordRight(c.S2 + 8u, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 31u);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 28u);
                ps.WriteWordLeft(c.S2 + 27u, c.V0);
                ps.WriteWordRight(c.S2 + 24u, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 43u);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 40u);
                ps.WriteWordLeft(c.S2 + 35u, c.V0);
                ps.WriteWordRight(c.S2 + 32u, c.V0);
                c.S7 = c.S7 + 36u;
                c.S3 = c.S7;
                c.S7 = c.S7 + 36u;
                c.S1 = c.S7;
                c.S7 = c.S7 + 20u;
                // A3, A2 and T0 are set up here for the 52-byte template copy further down; none
                // of the grid work in between writes them.
                c.A3 = c.S4;
                c.A2 = c.S5;
                c.T0 = c.S5 + 48u;
                // Colour edge midpoints, computed for the first three bytes of each word only.
                // Each byte is (a + b + 1) >> 1, so halves round up: 10 and 13 give 24 >> 1 = 12.
                // Cell 1 comes from cells 0 and 2, cell 7 from 6 and 8, cell 3 from 0 and 6, and
                // cell 5 from 2 and 8.
                c.V0 = ps.ReadU8(c.S2 + 0u);
                c.V1 = ps.ReadU8(c.S2 + 8u);
                c.A0 = ps.ReadU8(c.S2 + 9u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V1 = ps.ReadU8(c.S2 + 1u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S2 + 4u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S2 + 2u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU8(c.S2 + 10u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S2 + 5u, (byte)c.V1);
                c.V1 = ps.ReadU8(c.S2 + 24u);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.A0 = ps.ReadU8(c.S2 + 32u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S2 + 6u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S2 + 25u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU8(c.S2 + 33u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S2 + 28u, (byte)c.V1);
                c.V1 = ps.ReadU8(c.S2 + 26u);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.A0 = ps.ReadU8(c.S2 + 34u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S2 + 29u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S2 + 0u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU8(c.S2 + 24u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S2 + 30u, (byte)c.V1);
                c.V1 = ps.ReadU8(c.S2 + 1u);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.A0 = ps.ReadU8(c.S2 + 25u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S2 + 12u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S2 + 2u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU8(c.S2 + 26u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S2 + 13u, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S2 + 14u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S2 + 8u);
                c.V1 = ps.ReadU8(c.S2 + 32u);
                c.A0 = ps.ReadU8(c.S2 + 33u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V1 = ps.ReadU8(c.S2 + 9u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S2 + 20u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S2 + 10u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU8(c.S2 + 34u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S2 + 21u, (byte)c.V1);
                // The centre cell 4 averages the side midpoints 3 and 5, so it must be computed
                // after them. The result is a rounded average of averages, which can differ by one
                // from the plain mean of the four corners.
                c.V1 = ps.ReadU8(c.S2 + 12u);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.A0 = ps.ReadU8(c.S2 + 20u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S2 + 22u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S2 + 21u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU8(c.S2 + 13u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S2 + 16u, (byte)c.V1);
                c.V1 = ps.ReadU8(c.S2 + 22u);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 1u;
                c.V0 = ps.ReadU8(c.S2 + 14u);
                c.A0 = (uint)((int)c.A0 >> 1);
                ps.WriteU8(c.S2 + 17u, (byte)c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S2 + 18u, (byte)c.V0);
                // Corner u/v pairs from source +12, +24, +36 and +48 become u/v cells 0, 2, 6 and
                // 8 (2-byte cells at offsets 0, 4, 12 and 16). The sign extension has no effect,
                // because only the low byte is stored.
                c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 12u);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 13u);
                ps.WriteU8(c.S1 + 0u, (byte)c.V0);
                ps.WriteU8(c.S1 + 1u, (byte)c.V1);
                c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 24u);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 25u);
                ps.WriteU8(c.S1 + 4u, (byte)c.V0);
                ps.WriteU8(c.S1 + 5u, (byte)c.V1);
                c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 36u);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 37u);
                ps.WriteU8(c.S1 + 12u, (byte)c.V0);
                ps.WriteU8(c.S1 + 13u, (byte)c.V1);
                c.V0 = (uint)(sbyte)ps.ReadU8(c.S5 + 48u);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S5 + 49u);
                ps.WriteU8(c.S1 + 16u, (byte)c.V0);
                ps.WriteU8(c.S1 + 17u, (byte)c.V1);
                // Same rounded byte averaging for u and v: cell 1 (offset 2) from cells 0 and 2,
                // cell 7 (14) from 6 and 8, cell 3 (6) from 0 and 6, cell 5 (10) from 2 and 8, and
                // finally the centre cell 4 (8) from cells 3 and 5.
                c.V0 = ps.ReadU8(c.S1 + 0u);
                c.V1 = ps.ReadU8(c.S1 + 4u);
                c.A0 = ps.ReadU8(c.S1 + 5u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V1 = ps.ReadU8(c.S1 + 1u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S1 + 2u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 12u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU8(c.S1 + 16u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S1 + 3u, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S1 + 14u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 13u);
                c.V1 = ps.ReadU8(c.S1 + 17u);
                c.A0 = ps.ReadU8(c.S1 + 12u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V1 = ps.ReadU8(c.S1 + 0u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S1 + 15u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 1u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU8(c.S1 + 13u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S1 + 6u, (byte)c.V1);
                c.V1 = ps.ReadU8(c.S1 + 4u);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.A0 = ps.ReadU8(c.S1 + 16u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S1 + 7u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 5u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU8(c.S1 + 17u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S1 + 10u, (byte)c.V1);
                c.V1 = ps.ReadU8(c.S1 + 6u);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.A0 = ps.ReadU8(c.S1 + 10u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S1 + 11u, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 7u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU8(c.S1 + 11u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU8(c.S1 + 8u, (byte)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU8(c.S1 + 9u, (byte)c.V0);
                // Corner positions from source +8, +20, +32 and +44 become position cells 0, 2, 6
                // and 8. Each cell holds two signed 16-bit halves.
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 11u);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 8u);
                ps.WriteWordLeft(c.S3 + 3u, c.V0);
                ps.WriteWordRight(c.S3 + 0u, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 23u);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 20u);
                ps.WriteWordLeft(c.S3 + 11u, c.V0);
                ps.WriteWordRight(c.S3 + 8u, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 35u);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 32u);
                ps.WriteWordLeft(c.S3 + 27u, c.V0);
                ps.WriteWordRight(c.S3 + 24u, c.V0);
                c.V0 = ps.ReadWordLeft(c.V0, c.S5 + 47u);
                c.V0 = ps.ReadWordRight(c.V0, c.S5 + 44u);
                ps.WriteWordLeft(c.S3 + 35u, c.V0);
                ps.WriteWordRight(c.S3 + 32u, c.V0);
                // Position midpoints use sign-extended halves and an arithmetic shift, so negative
                // values also round toward plus infinity: -3 and 0 give (-3 + 0 + 1) >> 1 = -1.
                // The order is cells 1, 7, 3 and 5, then the centre from cells 3 and 5, as in the
                // other grids.
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0u);
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 8u);
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 10u);
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 + 1u;
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 2u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S3 + 4u, (ushort)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S3 + 6u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 24u);
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 32u);
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 34u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 26u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S3 + 28u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 0u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 24u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S3 + 30u, (ushort)c.V1);
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 2u);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 26u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S3 + 12u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 8u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 32u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S3 + 14u, (ushort)c.V1);
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 10u);
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 + 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 34u);
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S3 + 20u, (ushort)c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 20u);
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 + 1u;
                c.A0 = (uint)(short)ps.ReadU16(c.S3 + 12u);
                c.V1 = (uint)((int)c.V1 >> 1);
                ps.WriteU16(c.S3 + 22u, (ushort)c.V1);
                c.V1 = (uint)(short)ps.ReadU16(c.S3 + 22u);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 + 1u;
                c.V0 = (uint)(short)ps.ReadU16(c.S3 + 14u);
                c.A0 = (uint)((int)c.A0 >> 1);
                ps.WriteU16(c.S3 + 16u, (ushort)c.A0);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 1u;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU16(c.S3 + 18u, (ushort)c.V0);
                // Copies source bytes 0 to 47 into the working copy 16 bytes at a time. The exit
                // test comes before A3 advances, so A3 is advanced once more after the loop to
                // place the last word at +48, making 52 bytes in all. Later passes overwrite only
                // vertex fields, so every other template byte stays.
                while(true)
                {
                    // Every loop in this method polls pending interrupts on each iteration.
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU32(c.A2 + 0u);
                    c.V1 = ps.ReadU32(c.A2 + 4u);
                    c.A0 = ps.ReadU32(c.A2 + 8u);
                    c.A1 = ps.ReadU32(c.A2 + 12u);
                    ps.WriteU32(c.A3 + 0u, c.V0);
                    ps.WriteU32(c.A3 + 4u, c.V1);
                    ps.WriteU32(c.A3 + 8u, c.A0);
                    ps.WriteU32(c.A3 + 12u, c.A1);
                    c.A2 = c.A2 + 16u;
                    if(c.A2 == c.T0) 
                    {
                        break;
                    }
                    c.A3 = c.A3 + 16u;
                }
                c.A3 = c.A3 + 16u;
                c.V0 = ps.ReadU32(c.A2 + 0u);
                ps.WriteU32(c.A3 + 0u, c.V0);
                // S0 walks the table of signed 16-bit grid indices, four per pass and eight bytes
                // per pass. S6 counts passes up to four. FP marks byte 48 of the working copy, the
                // end point of the copy into an output record.
                c.S0 = 0x80180000u;
                c.S0 = c.S0 + 4968u;
                c.S6 = 0u;
                c.FP = c.S4 + 48u;
                while(true)
                {
                    Interrupts.Poll(c, m);
                    // An index n selects grid cell n in all three grids: u/v at S1 + 2n, colour at
                    // S2 + 4n and position at S3 + 4n. S0 still points at the fourth index; each
                    // branch below steps past it.
                    c.A0 = (uint)(short)ps.ReadU16(c.S0 + 0u);
                    c.S0 = c.S0 + 2u;
                    c.A1 = (uint)(short)ps.ReadU16(c.S0 + 0u);
                    c.S0 = c.S0 + 2u;
                    c.A2 = (uint)(short)ps.ReadU16(c.S0 + 0u);
                    c.S0 = c.S0 + 2u;
                    c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0u);
                    // The u/v pairs of the four chosen cells go to working-copy offsets 12/13,
                    // 24/25, 36/37 and 48/49. The two bytes after each pair keep their template
                    // values.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0u);
                    c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1u);
                    ps.WriteU8(c.S4 + 12u, (byte)c.A3);
                    ps.WriteU8(c.S4 + 13u, (byte)c.T0);
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0u);
                    c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1u);
                    ps.WriteU8(c.S4 + 24u, (byte)c.A3);
                    ps.WriteU8(c.S4 + 25u, (byte)c.T0);
                    c.V0 = c.A2 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0u);
                    c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1u);
                    ps.WriteU8(c.S4 + 36u, (byte)c.A3);
                    ps.WriteU8(c.S4 + 37u, (byte)c.T0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.A3 = (uint)(sbyte)ps.ReadU8(c.V0 + 0u);
                    c.T0 = (uint)(sbyte)ps.ReadU8(c.V0 + 1u);
                    ps.WriteU8(c.S4 + 48u, (byte)c.A3);
                    ps.WriteU8(c.S4 + 49u, (byte)c.T0);
                    // Each index is multiplied by 4 once and used for both the position grid and,
                    // below, the colour grid. Positions land at +8, +20, +32 and +44 and colours
                    // at +4, +16, +28 and +40, giving each vertex the source's 12-byte stride.
                    c.A0 = c.A0 << 2;
                    c.V0 = c.A0 + c.S3;
                    c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3u);
                    c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0u);
                    ps.WriteWordLeft(c.S4 + 11u, c.A3);
                    ps.WriteWordRight(c.S4 + 8u, c.A3);
                    c.A1 = c.A1 << 2;
                    c.V0 = c.A1 + c.S3;
                    c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3u);
                    c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0u);
                    ps.WriteWordLeft(c.S4 + 23u, c.A3);
                    ps.WriteWordRight(c.S4 + 20u, c.A3);
                    c.A2 = c.A2 << 2;
                    c.V0 = c.A2 + c.S3;
                    c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3u);
                    c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0u);
                    ps.WriteWordLeft(c.S4 + 35u, c.A3);
                    ps.WriteWordRight(c.S4 + 32u, c.A3);
                    c.V1 = c.V1 << 2;
                    c.V0 = c.V1 + c.S3;
                    c.A3 = ps.ReadWordLeft(c.A3, c.V0 + 3u);
                    c.A3 = ps.ReadWordRight(c.A3, c.V0 + 0u);
                    ps.WriteWordLeft(c.S4 + 47u, c.A3);
                    ps.WriteWordRight(c.S4 + 44u, c.A3);
                    c.A0 = c.A0 + c.S2;
                    c.V0 = ps.ReadWordLeft(c.V0, c.A0 + 3u);
                    c.V0 = ps.ReadWordRight(c.V0, c.A0 + 0u);
                    ps.WriteWordLeft(c.S4 + 7u, c.V0);
                    ps.WriteWordRight(c.S4 + 4u, c.V0);
                    c.A1 = c.A1 + c.S2;
                    c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3u);
                    c.V0 = ps.ReadWordRight(c.V0, c.A1 + 0u);
                    ps.WriteWordLeft(c.S4 + 19u, c.V0);
                    ps.WriteWordRight(c.S4 + 16u, c.V0);
                    c.A2 = c.A2 + c.S2;
                    c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 3u);
                    c.V0 = ps.ReadWordRight(c.V0, c.A2 + 0u);
                    ps.WriteWordLeft(c.S4 + 31u, c.V0);
                    ps.WriteWordRight(c.S4 + 28u, c.V0);
                    c.V1 = c.V1 + c.S2;
                    c.V0 = ps.ReadWordLeft(c.V0, c.V1 + 3u);
                    c.V0 = ps.ReadWordRight(c.V0, c.V1 + 0u);
                    ps.WriteWordLeft(c.S4 + 43u, c.V0);
                    ps.WriteWordRight(c.S4 + 40u, c.V0);
                    // The whole first colour word was just replaced, so its fourth byte is
                    // restored from the source. The averaging never sets that byte in the midpoint
                    // and centre cells.
                    c.V0 = ps.ReadU8(c.S5 + 7u);
                    ps.WriteU8(c.S4 + 7u, (byte)c.V0);
                    c.V0 = 1u;
                    // At any depth other than 1 the new quad is split further; at depth 1 it is
                    // written to the output record.
                    if(c.T4 != c.V0) 
                    {
                        c.S0 = c.S0 + 2u;
                        c.A0 = c.S4;
                        // The nested call gets the working copy as its source, the depth minus
                        // one, the current output record, and the scratch at +144, so its own
                        // grids and copy do not overwrite this level's. T4 is caller-saved, hence
                        // the spill to SP+16 around the call; the returned V0 becomes the next
                        // record.
                        c.A1 = c.T4 - 1u;
                        c.A2 = c.T3;
                        c.A3 = c.S7;
                        ps.WriteU32(c.SP + 16u, c.T4);
                        c.RA = 0x801a0228u;
                        Dispatcher.Call(c, m, 0x8019fb74u);
                        c.T3 = c.V0;
                        c.T4 = ps.ReadU32(c.SP + 16u);
                        c.S6 = c.S6 + 1u;
                    }
                    else
                    {
                        c.S0 = c.S0 + 2u;
                        // The record's first word is the link to the next record. It is read
                        // before the 52-byte copy overwrites it and written back afterwards, so
                        // the chain stays linked.
                        c.T0 = ps.ReadU32(c.T3 + 0u);
                        c.A3 = c.T3;
                        c.A2 = c.S4;
                        // Same 16-bytes-at-a-time copy as the template copy, this time from the
                        // working copy to the record, stopping at FP; the final word at +48 is
                        // moved after the loop.
                        while(true)
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = ps.ReadU32(c.A2 + 0u);
                            c.V1 = ps.ReadU32(c.A2 + 4u);
                            c.A0 = ps.ReadU32(c.A2 + 8u);
                            c.A1 = ps.ReadU32(c.A2 + 12u);
                            ps.WriteU32(c.A3 + 0u, c.V0);
                            ps.WriteU32(c.A3 + 4u, c.V1);
                            ps.WriteU32(c.A3 + 8u, c.A0);
                            ps.WriteU32(c.A3 + 12u, c.A1);
                            c.A2 = c.A2 + 16u;
                            if(c.A2 == c.FP) 
                            {
                                break;
                            }
                            c.A3 = c.A3 + 16u;
                        }
                        c.A3 = c.A3 + 16u;
                        c.V0 = ps.ReadU32(c.A2 + 0u);
                        ps.WriteU32(c.A3 + 0u, c.V0);
                        ps.WriteU32(c.T3 + 0u, c.T0);
                        c.T3 = c.T0;
                        // A zero link means no records remain. The method returns 0 at once, even
                        // if fewer than four quads have been emitted at this level.
                        if(c.T3 == 0u) 
                        {
                            c.S6 = c.S6 + 1u;
                            c.V0 = 0u;
                            break;
                        }
                        c.S6 = c.S6 + 1u;
                    }
                    // After the fourth pass the next unused record is returned in V0. At depth 2,
                    // for example, the four nested depth-1 calls fill 16 records in turn, as long
                    // as the chain is that long.
                    c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
                    if(c.V0 != 0u) 
                    {
                        c.V0 = c.T3;
                        continue;
                    }
                    c.V0 = c.T3;
                    break;
                }
            }
            // Both exits come through here: this restores the saved registers and releases the
            // 64-byte frame.
            c.RA = ps.ReadU32(c.SP + 60u);
            c.FP = ps.ReadU32(c.SP + 56u);
            c.S7 = ps.ReadU32(c.SP + 52u);
            c.S6 = ps.ReadU32(c.SP + 48u);
            c.S5 = ps.ReadU32(c.SP + 44u);
            c.S4 = ps.ReadU32(c.SP + 40u);
            c.S3 = ps.ReadU32(c.SP + 36u);
            c.S2 = ps.ReadU32(c.SP + 32u);
            c.S1 = ps.ReadU32(c.SP + 28u);
            c.S0 = ps.ReadU32(c.SP + 24u);
            c.SP = c.SP + 64u;
        }
    }
}
