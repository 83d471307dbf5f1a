/*
 * Recursively splits a quad into four smaller quads and writes the resulting 52-byte prims into a
 * linked chain. The four corner vectors come in A0 to A3, and stack arguments give a template
 * prim, a depth, the chain element to fill and a scratch buffer. Each level builds a 3x3 grid of
 * vertices and of byte pairs in the buffer. For each sub-quad it runs four grid points through
 * RotTransPers4 into a working copy of the template, then either recurses with depth minus 1 or,
 * at depth 1, copies that prim into the chain element when the transform result is positive. It
 * returns the next element to fill, or 0 when the chain is empty or used up.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;


namespace Recompiled;

public static partial class SoTN_rno0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO0_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // The 128-byte frame holds saved registers at 88-124, spill slots at 64-80, a pass counter
        // at 48, a copy end address at 56, two result words at 40 and 44, and outgoing arguments
        // from 16; offsets 144 to 156 reach the caller's fifth to eighth arguments.
        c.SP = c.SP - 128u;
        c.T0 = c.A0;
        // T3 is the chain element to fill (seventh argument), T4 the scratch buffer (eighth) and
        // T5 the template prim (fifth); the depth (sixth, at SP+148) is read later.
        c.T3 = ps.ReadU32(c.SP + 152u);
        c.T4 = ps.ReadU32(c.SP + 156u);
        c.T5 = ps.ReadU32(c.SP + 144u);
        c.T1 = c.A1;
        ps.WriteU32(c.SP + 124u, c.RA);
        ps.WriteU32(c.SP + 120u, c.FP);
        ps.WriteU32(c.SP + 116u, c.S7);
        ps.WriteU32(c.SP + 112u, c.S6);
        ps.WriteU32(c.SP + 108u, c.S5);
        ps.WriteU32(c.SP + 104u, c.S4);
        ps.WriteU32(c.SP + 100u, c.S3);
        ps.WriteU32(c.SP + 96u, c.S2);
        ps.WriteU32(c.SP + 92u, c.S1);
        ps.WriteU32(c.SP + 88u, c.S0);
        // An empty chain returns 0 at once without touching the buffer; this is also why every
        // later sibling sub-quad does nothing once a deeper call has returned 0.
        if (c.T3 == 0)
        {
            c.V0 = 0;
        }
        else
        {
            // Buffer layout for one level: bytes 0-51 hold the working prim at T2, 52-123 hold
            // nine 8-byte vertices at S5, and 124-141 hold nine byte pairs at S6; the next level's
            // buffer starts at 144, so depth d needs 144*d bytes, 288 for depth 2.
            c.T2 = c.T4;
            c.T4 = c.T4 + 52u;
            c.S5 = c.T4;
            c.T4 = c.T4 + 72u;
            // Copies the four input vectors, 8 bytes each, into grid slots 0, 2, 6 and 8 (offsets
            // 0, 16, 48 and 64), the corners of the 3x3 grid.
            c.V0 = ps.ReadWordLeft(c.V0, c.T0 + 3u);
            c.V0 = ps.ReadWordRight(c.V0, c.T0 + 0u);
            c.V1 = ps.ReadWordLeft(c.V1, c.T0 + 7u);
            c.V1 = ps.ReadWordRight(c.V1, c.T0 + 4u);
            ps.WriteWordLeft(c.S5 + 3u, c.V0);
            ps.WriteWordRight(c.S5 + 0u, c.V0);
            ps.WriteWordLeft(c.S5 + 7u, c.V1);
            ps.WriteWordRight(c.S5 + 4u, c.V1);
            c.V0 = ps.ReadWordLeft(c.V0, c.T1 + 3u);
            c.V0 = ps.ReadWordRight(c.V0, c.T1 + 0u);
            c.V1 = ps.ReadWordLeft(c.V1, c.T1 + 7u);
            c.V1 = ps.ReadWordRight(c.V1, c.T1 + 4u);
            ps.WriteWordLeft(c.S5 + 19u, c.V0);
            ps.WriteWordRight(c.S5 + 16u, c.V0);
            ps.WriteWordLeft(c.S5 + 23u, c.V1);
            ps.WriteWordRight(c.S5 + 20u, c.V1);
            c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 3u);
            c.V0 = ps.ReadWordRight(c.V0, c.A2 + 0u);
            c.V1 = ps.ReadWordLeft(c.V1, c.A2 + 7u);
            c.V1 = ps.ReadWordRight(c.V1, c.A2 + 4u);
            ps.WriteWordLeft(c.S5 + 51u, c.V0);
            ps.WriteWordRight(c.S5 + 48u, c.V0);
            ps.WriteWordLeft(c.S5 + 55u, c.V1);
            ps.WriteWordRight(c.S5 + 52u, c.V1);
            c.V0 = ps.ReadWordLeft(c.V0, c.A3 + 3u);
            c.V0 = ps.ReadWordRight(c.V0, c.A3 + 0u);
            c.V1 = ps.ReadWordLeft(c.V1, c.A3 + 7u);
            c.V1 = ps.ReadWordRight(c.V1, c.A3 + 4u);
            ps.WriteWordLeft(c.S5 + 67u, c.V0);
            ps.WriteWordRight(c.S5 + 64u, c.V0);
            ps.WriteWordLeft(c.S5 + 71u, c.V1);
            ps.WriteWordRight(c.S5 + 68u, c.V1);
            // T0 marks 48 bytes past the template, where the 16-byte copy loop below stops.
            c.S6 = c.T4;
            c.T4 = c.T4 + 20u;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 48u;
            // Each edge slot gets the per-component average (a+b+1)>>1 of two corners with an
            // arithmetic shift, so 3 and 6 give 5, and -3 and -6 give -4: slot 1 comes from 0 and
            // 2, slot 7 from 6 and 8, slot 3 from 0 and 6, and slot 5 from 2 and 8.
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0u);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 16u);
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 18u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 2u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 8u, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 4u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 20u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 10u, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 48u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 64u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 12u, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 50u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 66u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 56u, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 52u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 68u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 58u, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 48u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 60u, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 2u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 50u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 24u, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 4u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 52u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 26u, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 28u, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 16u);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 64u);
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 66u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 18u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 40u, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 20u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 68u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 42u, (ushort)c.V1);
            // The centre slot 4 (offsets 32-36) averages slots 3 and 5, so it has to be computed
            // after both of them are written.
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 24u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 40u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 44u, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 42u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 26u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 32u, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 44u);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1u;
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 28u);
            c.A0 = (uint)((int)c.A0 >> 1);
            ps.WriteU16(c.S5 + 34u, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 36u, (ushort)c.V0);
            // The byte pairs at template offsets 12, 24, 36 and 48 go into pair slots 0, 2, 6 and
            // 8 (offsets 0, 4, 12 and 16), matching the vertex corners.
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 12u);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 13u);
            ps.WriteU8(c.S6 + 0u, (byte)c.V0);
            ps.WriteU8(c.S6 + 1u, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 24u);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 25u);
            ps.WriteU8(c.S6 + 4u, (byte)c.V0);
            ps.WriteU8(c.S6 + 5u, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 36u);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 37u);
            ps.WriteU8(c.S6 + 12u, (byte)c.V0);
            ps.WriteU8(c.S6 + 13u, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 48u);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 49u);
            ps.WriteU8(c.S6 + 16u, (byte)c.V0);
            ps.WriteU8(c.S6 + 17u, (byte)c.V1);
            // Pair midpoints follow the same slots and rounding as the vertices, but read the
            // bytes unsigned; slot 4 (offsets 8 and 9) again comes last, from slots 3 and 5.
            c.V0 = ps.ReadU8(c.S6 + 0u);
            c.V1 = ps.ReadU8(c.S6 + 4u);
            c.A0 = ps.ReadU8(c.S6 + 5u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = ps.ReadU8(c.S6 + 1u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 2u, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 12u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = ps.ReadU8(c.S6 + 16u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 3u, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 14u, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 13u);
            c.V1 = ps.ReadU8(c.S6 + 17u);
            c.A0 = ps.ReadU8(c.S6 + 12u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.V1 = ps.ReadU8(c.S6 + 0u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 15u, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 1u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = ps.ReadU8(c.S6 + 13u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 6u, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S6 + 4u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = ps.ReadU8(c.S6 + 16u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 7u, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 5u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = ps.ReadU8(c.S6 + 17u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 10u, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S6 + 6u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.A0 = ps.ReadU8(c.S6 + 10u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 11u, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 7u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 1u;
            c.A0 = ps.ReadU8(c.S6 + 11u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 8u, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 9u, (byte)c.V0);
            // Copies the 52-byte template into the working prim as three 16-byte blocks, then the
            // last word after the loop.
            while (true)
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
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = ps.ReadU32(c.A2 + 0u);
            ps.WriteU32(c.A3 + 0u, c.V0);
            // S4 walks a table of signed halfwords, four per pass, and each one is a grid index,
            // scaled by 8 for a vertex and by 2 for a byte pair; the counter at SP+48 limits the
            // loop to four passes, one per sub-quad.
            c.S4 = 2149056512u;
            c.S4 = c.S4 + 6708u;
            ps.WriteU32(c.SP + 48u, 0);
            c.T6 = c.T2 + 48u;
            ps.WriteU32(c.SP + 56u, c.T6);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S0 = (uint)(short)ps.ReadU16(c.S4 + 0u);
                c.S4 = c.S4 + 2u;
                c.S1 = (uint)(short)ps.ReadU16(c.S4 + 0u);
                c.S4 = c.S4 + 2u;
                c.S2 = (uint)(short)ps.ReadU16(c.S4 + 0u);
                c.S4 = c.S4 + 2u;
                c.S3 = (uint)(short)ps.ReadU16(c.S4 + 0u);
                c.S4 = c.S4 + 2u;
                // RotTransPers4 writes into offsets 8, 20, 32 and 44 of the working prim and into
                // the locals at SP+40 and SP+44; T0 to T4 are stored at SP+64 to 80 and read back
                // after the call.
                c.V0 = c.T2 + 8u;
                ps.WriteU32(c.SP + 16u, c.V0);
                c.V0 = c.T2 + 20u;
                ps.WriteU32(c.SP + 20u, c.V0);
                c.V0 = c.T2 + 32u;
                ps.WriteU32(c.SP + 24u, c.V0);
                c.V0 = c.T2 + 44u;
                ps.WriteU32(c.SP + 28u, c.V0);
                c.V0 = c.SP + 40u;
                ps.WriteU32(c.SP + 32u, c.V0);
                c.V0 = c.SP + 44u;
                ps.WriteU32(c.SP + 36u, c.V0);
                ps.WriteU32(c.SP + 72u, c.T2);
                ps.WriteU32(c.SP + 76u, c.T3);
                ps.WriteU32(c.SP + 80u, c.T4);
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
                ps.WriteU32(c.SP + 64u, c.T0);
                ps.WriteU32(c.SP + 68u, c.T1);
                c.RA = 2149318028u;
                SoTN_main.RotTransPers4(c, m);
                // Turns the same four indices into pair addresses and copies each pair into the
                // working prim at 12, 24, 36 and 48, the offsets the template's pairs were read
                // from.
                c.S0 = c.S0 << 1;
                c.S0 = c.S0 + c.S6;
                c.S1 = c.S1 << 1;
                c.S1 = c.S1 + c.S6;
                c.S2 = c.S2 << 1;
                c.S2 = c.S2 + c.S6;
                c.S3 = c.S3 << 1;
                c.T2 = ps.ReadU32(c.SP + 72u);
                c.S3 = c.S3 + c.S6;
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S0 + 0u);
                c.A0 = (uint)(sbyte)ps.ReadU8(c.S0 + 1u);
                ps.WriteU8(c.T2 + 12u, (byte)c.V1);
                ps.WriteU8(c.T2 + 13u, (byte)c.A0);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S1 + 0u);
                c.A0 = (uint)(sbyte)ps.ReadU8(c.S1 + 1u);
                ps.WriteU8(c.T2 + 24u, (byte)c.V1);
                ps.WriteU8(c.T2 + 25u, (byte)c.A0);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S2 + 0u);
                c.A0 = (uint)(sbyte)ps.ReadU8(c.S2 + 1u);
                ps.WriteU8(c.T2 + 36u, (byte)c.V1);
                ps.WriteU8(c.T2 + 37u, (byte)c.A0);
                c.V1 = (uint)(sbyte)ps.ReadU8(c.S3 + 0u);
                c.A0 = (uint)(sbyte)ps.ReadU8(c.S3 + 1u);
                ps.WriteU8(c.T2 + 48u, (byte)c.V1);
                ps.WriteU8(c.T2 + 49u, (byte)c.A0);
                // V1 keeps the value RotTransPers4 left in V0 for the depth-1 test below.
                c.V1 = c.V0;
                c.V0 = 1;
                c.T0 = ps.ReadU32(c.SP + 64u);
                c.T1 = ps.ReadU32(c.SP + 68u);
                c.T3 = ps.ReadU32(c.SP + 76u);
                c.T6 = ps.ReadU32(c.SP + 148u);
                c.T4 = ps.ReadU32(c.SP + 80u);
                c.A0 = c.T1;
                // Any depth other than 1 recurses on the same four grid vertices, with the working
                // prim as the child's template, depth minus 1, the current element and the buffer
                // from offset 144; the child's return value becomes the element to fill next.
                if (c.T6 != c.V0)
                {
                    c.A1 = c.T0;
                    c.A2 = c.FP;
                    c.T6 = ps.ReadU32(c.SP + 148u);
                    c.A3 = c.S7;
                    ps.WriteU32(c.SP + 16u, c.T2);
                    ps.WriteU32(c.SP + 24u, c.T3);
                    ps.WriteU32(c.SP + 28u, c.T4);
                    ps.WriteU32(c.SP + 72u, c.T2);
                    ps.WriteU32(c.SP + 80u, c.T4);
                    c.V0 = c.T6 - 1u;
                    ps.WriteU32(c.SP + 20u, c.V0);
                    c.RA = 2149318316u;
                    RNO0_UnkRecursivePrimFunc1(c, m);
                    c.T3 = c.V0;
                    c.T4 = ps.ReadU32(c.SP + 80u);
                    c.T2 = ps.ReadU32(c.SP + 72u);
                }
                else
                {
                    c.A3 = c.T3;
                    // At depth 1 a sub-quad is written only when the RotTransPers4 result is
                    // positive; otherwise the same element stays in line for the next pass.
                    if ((int)c.V1 > 0)
                    {
                        // The element's first word is saved before the 52-byte copy and written
                        // back afterwards, so its link to the next element survives; that link
                        // then becomes the element to fill.
                        c.T0 = ps.ReadU32(c.T3 + 0u);
                        c.A2 = c.T2;
                        while (true)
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
                            c.T6 = ps.ReadU32(c.SP + 56u);
                            if (c.A2 == c.T6) break;
                            c.A3 = c.A3 + 16u;
                        }
                        c.A3 = c.A3 + 16u;
                        c.V0 = ps.ReadU32(c.A2 + 0u);
                        ps.WriteU32(c.A3 + 0u, c.V0);
                        ps.WriteU32(c.T3 + 0u, c.T0);
                        c.T3 = c.T0;
                        // A zero link means the chain is used up, so the function returns 0 at
                        // once and skips any remaining sub-quads.
                        if (c.T3 == 0)
                        {
                            c.V0 = 0;
                            break;
                        }
                    }
                }
                // After the fourth pass the element to fill next is returned, so the caller can
                // continue the chain from there; at most 4^depth prims are written, 16 for depth
                // 2.
                c.T6 = ps.ReadU32(c.SP + 48u);
                c.T6 = c.T6 + 1u;
                c.V0 = (int)c.T6 < 4 ? 1u : 0u;
                ps.WriteU32(c.SP + 48u, c.T6);
                if (c.V0 == 0)
                {
                    c.V0 = c.T3;
                    break;
                }
            }
        }
        c.RA = ps.ReadU32(c.SP + 124u);
        c.FP = ps.ReadU32(c.SP + 120u);
        c.S7 = ps.ReadU32(c.SP + 116u);
        c.S6 = ps.ReadU32(c.SP + 112u);
        c.S5 = ps.ReadU32(c.SP + 108u);
        c.S4 = ps.ReadU32(c.SP + 104u);
        c.S3 = ps.ReadU32(c.SP + 100u);
        c.S2 = ps.ReadU32(c.SP + 96u);
        c.S1 = ps.ReadU32(c.SP + 92u);
        c.S0 = ps.ReadU32(c.SP + 88u);
        c.SP = c.SP + 128u;
    }

}
