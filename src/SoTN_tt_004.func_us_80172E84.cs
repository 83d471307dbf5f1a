/*
 * Projects several fixed sets of 3D points to screen coordinates with the PlayStation GTE, and
 * fills drawing records and output tables with those coordinates and computed depth values. First
 * it sets the geometry offset and projection distance. It builds a matrix from a vector, part of
 * which is divided by 5, composes it with a second matrix and loads the result into the GTE. Then
 * it takes one of two paths. One path writes four projected corners into a single 52-byte record.
 * The other projects a whole vertex table, back-face tests each triangle and fills a chain of
 * records. Both paths then project fixed points, four groups of four vertices and two pairs, using
 * scratchpad words at 0x1F800000 as shared state.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_tt_004
{
    /// <summary>
    /// Takes A0 as a pointer whose word at +0x64 indexes a 52-byte record table, and A1 as a
    /// selector between two vertex and face table sizes. Results go only to memory; S0–S4, RA and
    /// SP are restored before returning.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_80172E84(CpuContext c, IMemory m)
    {
        // The GTE helpers and memory accessors below work through this concrete memory type.
        var mem = (PSMemory)m;
        // vxy/vz carry a vertex into GTE data registers 0 and 1; sxy and ir0 receive the projected
        // screen XY and IR0 after each Rtps.
        uint vxy, vz, sxy, ir0;
        // A 0x28-byte frame holds RA and S0–S4, because S registers are overwritten here and must
        // survive the calls that follow.
        c.SP -= 0x28u;
        mem.WriteU32(c.SP + 0x1Cu, c.S3);
        // The two arguments move into S3 and S2 so they outlive the calls below, which take their
        // own arguments in A0/A1.
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 0x18u, c.S2);
        c.S2 = c.A1;
        // Both geometry offsets are passed as 0x80 (128) to SetGeomOffset.
        c.A0 = 0x80u;
        c.A1 = 0x80u;
        mem.WriteU32(c.SP + 0x24u, c.RA);
        mem.WriteU32(c.SP + 0x20u, c.S4);
        mem.WriteU32(c.SP + 0x14u, c.S1);
        mem.WriteU32(c.SP + 0x10u, c.S0);
        c.RA = 0x80172EB4u;
        SoTN_main.SetGeomOffset(c, m);
        // GTE control register 26 is the projection-plane distance H; 0x3E8 sets it to 1000 before
        // any point is projected.
        c.T8 = 0x3E8u;
        Gte.WriteControl(26, c.T8);
        // 0x66666667 is the reciprocal constant for signed division by 5: the high word of the
        // product is x*2/5, the shift right by 1 gives x/5 rounded down, and subtracting the sign
        // mask (0 or -1) makes it round toward zero. Example: 100 gives 20; -7 gives HI=-3, then
        // -2, then -1.
        c.V1 = 0x66660000u;
        c.A2 = 0x80170000u;
        c.A2 = mem.ReadU32(c.A2 + 0x80u);
        c.V1 |= 0x6667u;
        {
            var __s1 = (long)((int)c.A2) * (long)((int)c.V1);
            c.LO = (uint)__s1;
            c.HI = (uint)(__s1 >> 32);
        };
        // HI is copied out now because the second multiply overwrites it.
        c.V0 = c.HI;
        c.A3 = 0x80170000u;
        c.A3 = mem.ReadU32(c.A3 + 0x84u);
        {
            var __s1 = (long)((int)c.A3) * (long)((int)c.V1);
            c.LO = (uint)__s1;
            c.HI = (uint)(__s1 >> 32);
        };
        c.A0 = 0x80170000u;
        c.A0 += 0x78u;
        // S0 points to the matrix that func_us_80172C8C fills and TransMatrix receives; S1 points
        // to a three-word vector: word 0x80170080/5, word 0x80170084/5, then word 0x80170088
        // unchanged.
        c.S0 = 0x80180000u;
        c.S0 -= 0x7D1Cu;
        c.S1 = 0x80180000u;
        c.S1 -= 0x7D2Cu;
        // An arithmetic shift by 31 turns the dividend into its sign mask, -1 for negative and 0
        // otherwise, for the round-toward-zero step.
        c.A2 = (uint)((int)c.A2 >> 0x1F);
        c.V0 = (uint)((int)c.V0 >> 0x1);
        c.V0 -= c.A2;
        c.V1 = 0x80170000u;
        c.V1 = mem.ReadU32(c.V1 + 0x88u);
        c.A3 = (uint)((int)c.A3 >> 0x1F);
        c.At = 0x80180000u;
        // The third vector word is a plain copy. The same source word at 0x80170088 later decides,
        // by its sign, several depth offsets.
        mem.WriteU32(c.At - 0x7D24u, c.V1);
        mem.WriteU32(c.S1 + 0x0u, c.V0);
        c.V0 = c.HI;
        c.V0 = (uint)((int)c.V0 >> 0x1);
        c.V0 -= c.A3;
        c.At = 0x80180000u;
        mem.WriteU32(c.At - 0x7D28u, c.V0);
        c.A1 = c.S0;
        c.RA = 0x80172F3Cu;
        // The vector has to be written before TransMatrix reads it through S1. S0 and S1 hold
        // their values across these calls.
        func_us_80172C8C(c, m);
        c.A0 = c.S0;
        c.A1 = c.S1;
        c.RA = 0x80172F48u;
        SoTN_main.TransMatrix(c, m);
        c.A0 = 0x80180000u;
        c.A0 -= 0x74ACu;
        c.A2 = 0x80180000u;
        c.A2 -= 0x7CFCu;
        c.A1 = c.S0;
        c.RA = 0x80172F60u;
        // CompMatrix takes the matrix at 0x80180000-0x74AC and the matrix at S0, and leaves its
        // result at 0x80180000-0x7CFC, which is read back next.
        SoTN_main.CompMatrix(c, m);
        c.T8 = 0x80180000u;
        c.T8 -= 0x7CFCu;
        // Eight words of the composed matrix go to GTE control registers 0–7, the rotation matrix
        // (0–4) and translation (5–7). Every Rtps below depends on this load.
        c.T4 = mem.ReadU32(c.T8 + 0x0u);
        c.T5 = mem.ReadU32(c.T8 + 0x4u);
        Gte.WriteControl(0, c.T4, 0x80172F70u);
        Gte.WriteControl(1, c.T5, 0x80172F74u);
        c.T4 = mem.ReadU32(c.T8 + 0x8u);
        c.T5 = mem.ReadU32(c.T8 + 0xCu);
        c.T6 = mem.ReadU32(c.T8 + 0x10u);
        Gte.WriteControl(2, c.T4, 0x80172F84u);
        Gte.WriteControl(3, c.T5, 0x80172F88u);
        Gte.WriteControl(4, c.T6, 0x80172F8Cu);
        c.T4 = mem.ReadU32(c.T8 + 0x14u);
        c.T5 = mem.ReadU32(c.T8 + 0x18u);
        Gte.WriteControl(5, c.T4, 0x80172F98u);
        c.T6 = mem.ReadU32(c.T8 + 0x1Cu);
        Gte.WriteControl(6, c.T5, 0x80172FA0u);
        Gte.WriteControl(7, c.T6, 0x80172FA4u);
        // A nonzero word at 0x80180000-0x747C makes the depth base come from the halfword at
        // 0x800733FC adjusted by the sign of 0x80170088. Otherwise a fixed constant is used.
        c.V0 = 0x80180000u;
        c.V0 = mem.ReadU32(c.V0 - 0x747Cu);
        if (c.V0 != 0)
        {
            c.V0 = 0x80170000u;
            c.V0 = mem.ReadU32(c.V0 + 0x88u);
            // Offsets by sign: negative adds 11, positive subtracts 9, zero subtracts 1. Example:
            // base 200 with a positive word gives 191.
            if ((int)c.V0 < 0)
            {
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                c.V0 += 0xBu;
            }
            else if ((int)c.V0 > 0)
            {
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                c.V0 -= 0x9u;
            }
            else
            {
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                c.V0 -= 0x1u;
            }
        }
        else
        {
            // Fixed bases by the same sign test: negative 0x9F, positive 0x8B, zero 0x93.
            c.V0 = 0x80170000u;
            c.V0 = mem.ReadU32(c.V0 + 0x88u);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0x9Fu;
            }
            else if ((int)c.V0 > 0)
            {
                c.V0 = 0x8Bu;
            }
            else
            {
                c.V0 = 0x8Bu;
                // The 0x8B just above is replaced at once, so zero ends with 0x93.
                c.V0 = 0x93u;
            }
        }
        // Scratchpad 0x1C holds this depth base. The triangle path and the final group loop
        // subtract scaled depths from it.
        c.At = 0x1F800000u;
        mem.WriteU32(c.At + 0x1Cu, c.V0);
        // A zero word at 0x80180000-0x748C selects the four-corner path. A nonzero word selects
        // the triangle path driven by the A1 selector.
        c.V0 = 0x80180000u;
        c.V0 = mem.ReadU32(c.V0 - 0x748Cu);
        if (c.V0 == 0)
        {
            c.V1 = mem.ReadU32(c.S3 + 0x64u);
            c.A0 = 0x80170000u;
            c.A0 = mem.ReadU32(c.A0 + 0x88u);
            // The shifts and adds compute index*52 ((3*4+1)*4). Example: index 2 at +0x64 gives
            // 0x80086FEC+104 = 0x80087054, and that record pointer is kept in scratchpad 0x10.
            c.V0 = c.V1 << 0x1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 0x2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 0x2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.V1 = c.V0 + c.V1;
            c.At = 0x1F800000u;
            mem.WriteU32(c.At + 0x10u, c.V1);
            // Record +0x26 receives the 0x800733FC halfword plus 1 when 0x80170088 is negative,
            // and minus 1 otherwise, zero included.
            if ((int)c.A0 < 0)
            {
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                c.V0 += 0x1u;
            }
            else
            {
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                c.V0 -= 0x1u;
            }
            mem.WriteU16(c.V1 + 0x26u, (ushort)c.V0);
            c.A0 = 0x1F800000u;
            c.A0 |= 0x10u;
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = mem.ReadU16(c.V1 + 0x32u);
            c.T8 = 0x80170000u;
            c.T8 += 0x118u;
            // Bit 0x8 of the record halfword at +0x32 is cleared here. The triangle path sets this
            // same bit when a face fails its NormalClip test.
            c.V0 &= 0xFFF7u;
            mem.WriteU16(c.V1 + 0x32u, (ushort)c.V0);
            // Each of the four corners is an 8-byte vertex (VXY then VZ) at 0x80170118, 0x120,
            // 0x128 and 0x130, projected by a single-vertex Rtps.
            vxy = mem.ReadU32(c.T8 + 0x0u);
            Gte.Write(0, vxy);
            vz = mem.ReadU32(c.T8 + 0x4u);
            Gte.Write(1, vz);
            Gte.Rtps(12, false);
            // Screen XY (GTE data register 14, SXY2) goes to record +8, and the next corners go to
            // +0x14, +0x20 and +0x2C, a 12-byte stride.
            c.V1 += 0x8u;
            sxy = Gte.Read(14);
            mem.WriteU32(c.V1 + 0x0u, sxy);
            // IR0, the GTE FLAG control register 31, and SZ3 (data register 19) divided by 4 go to
            // scratchpad 4, 8 and 0xC. Each projection overwrites them, so only the last one's
            // values remain.
            c.T8 = 0x1F800000u;
            c.T8 |= 0x4u;
            ir0 = Gte.Read(8);
            mem.WriteU32(c.T8 + 0x0u, ir0);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x8u;
            c.T4 = Gte.ReadControl(31);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x1F800000u;
            c.T8 |= 0xCu;
            c.T4 = Gte.Read(19);
            c.T4 = (uint)((int)c.T4 >> 0x2);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x80170000u;
            c.T8 += 0x120u;
            vxy = mem.ReadU32(c.T8 + 0x0u);
            Gte.Write(0, vxy);
            vz = mem.ReadU32(c.T8 + 0x4u);
            Gte.Write(1, vz);
            Gte.Rtps(12, false);
            // The record pointer is reloaded from scratchpad 0x10 through A0, because V1 no longer
            // holds it.
            c.V0 = mem.ReadU32(c.A0 + 0x0u);
            c.V0 += 0x14u;
            sxy = Gte.Read(14);
            mem.WriteU32(c.V0 + 0x0u, sxy);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x4u;
            ir0 = Gte.Read(8);
            mem.WriteU32(c.T8 + 0x0u, ir0);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x8u;
            c.T4 = Gte.ReadControl(31);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x1F800000u;
            c.T8 |= 0xCu;
            c.T4 = Gte.Read(19);
            c.T4 = (uint)((int)c.T4 >> 0x2);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x80170000u;
            c.T8 += 0x128u;
            vxy = mem.ReadU32(c.T8 + 0x0u);
            Gte.Write(0, vxy);
            vz = mem.ReadU32(c.T8 + 0x4u);
            Gte.Write(1, vz);
            Gte.Rtps(12, false);
            c.V0 = mem.ReadU32(c.A0 + 0x0u);
            c.V0 += 0x20u;
            sxy = Gte.Read(14);
            mem.WriteU32(c.V0 + 0x0u, sxy);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x4u;
            ir0 = Gte.Read(8);
            mem.WriteU32(c.T8 + 0x0u, ir0);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x8u;
            c.T4 = Gte.ReadControl(31);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x1F800000u;
            c.T8 |= 0xCu;
            c.T4 = Gte.Read(19);
            c.T4 = (uint)((int)c.T4 >> 0x2);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x80170000u;
            c.T8 += 0x130u;
            vxy = mem.ReadU32(c.T8 + 0x0u);
            Gte.Write(0, vxy);
            vz = mem.ReadU32(c.T8 + 0x4u);
            Gte.Write(1, vz);
            Gte.Rtps(12, false);
            c.V0 = mem.ReadU32(c.A0 + 0x0u);
            c.V0 += 0x2Cu;
            sxy = Gte.Read(14);
            mem.WriteU32(c.V0 + 0x0u, sxy);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x4u;
            ir0 = Gte.Read(8);
            mem.WriteU32(c.T8 + 0x0u, ir0);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x8u;
            c.T4 = Gte.ReadControl(31);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x1F800000u;
            c.T8 |= 0xCu;
            c.T4 = Gte.Read(19);
            c.T4 = (uint)((int)c.T4 >> 0x2);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
        }
        else
        {
            // A nonzero A1 selects 50 vertices, 96 faces and the vertex table at 0x80170C54. Zero
            // selects 38 vertices, 72 faces and the table at 0x80170224. The three values are
            // stored at 0x80180000-0x7D38, -0x7D34 and -0x7D30.
            if (c.S2 != 0)
            {
                c.V0 = 0x32u;
            }
            else
            {
                c.V0 = 0x32u;
                // The 0x32 set just above is replaced at once, so the zero case gets 0x26. The
                // same pattern gives 0x48 below.
                c.V0 = 0x26u;
            }
            c.At = 0x80180000u;
            mem.WriteU32(c.At - 0x7D38u, c.V0);
            if (c.S2 != 0)
            {
                c.V0 = 0x60u;
            }
            else
            {
                c.V0 = 0x60u;
                c.V0 = 0x48u;
            }
            c.At = 0x80180000u;
            mem.WriteU32(c.At - 0x7D34u, c.V0);
            if (c.S2 != 0)
            {
                c.V0 = 0x80170000u;
                c.V0 += 0xC54u;
            }
            else
            {
                c.V0 = 0x80170000u;
                c.V0 += 0x224u;
            }
            c.At = 0x80180000u;
            mem.WriteU32(c.At - 0x7D30u, c.V0);
            // Scratchpad 0x14 starts at the largest positive int, so the first vertex depth always
            // replaces it. Scratchpad 0 becomes the vertex counter.
            c.V0 = 0x7FFF0000u;
            c.V1 = 0x80180000u;
            c.V1 = mem.ReadU32(c.V1 - 0x7D38u);
            c.V0 |= 0xFFFFu;
            c.At = 0x1F800000u;
            mem.WriteU32(c.At + 0x14u, c.V0);
            c.At = 0x1F800000u;
            mem.WriteU32(c.At + 0x0u, 0x0u);
            // The do-while runs only if the count is positive. It reads the count from memory
            // again on every pass.
            if ((int)c.V1 > 0)
            {
                c.A3 = 0x1F800000u;
                c.T0 = 0x1F800000u;
                c.T0 |= 0x20u;
                c.A2 = 0x1F800000u;
                c.A2 |= 0x14u;
                c.A1 = 0x1F800000u;
                c.A1 |= 0xCu;
                do
                {
                    // Each pass polls interrupts, then projects vertex i at table + i*8.
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.A3 + 0x0u);
                    c.V1 = 0x80180000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x7D30u);
                    c.V0 = c.V0 << 0x3;
                    c.V1 = c.V0 + c.V1;
                    vxy = mem.ReadU32(c.V1 + 0x0u);
                    Gte.Write(0, vxy);
                    vz = mem.ReadU32(c.V1 + 0x4u);
                    Gte.Write(1, vz);
                    Gte.Rtps(12, false);
                    // Vertex i's screen XY goes to scratchpad 0x20 + i*8. Its SZ3/4 goes to 0x24 +
                    // i*8 below, so each vertex takes an 8-byte pair.
                    c.V0 += c.T0;
                    sxy = Gte.Read(14);
                    mem.WriteU32(c.V0 + 0x0u, sxy);
                    c.T8 = 0x1F800000u;
                    c.T8 |= 0x4u;
                    ir0 = Gte.Read(8);
                    mem.WriteU32(c.T8 + 0x0u, ir0);
                    c.T8 = 0x1F800000u;
                    c.T8 |= 0x8u;
                    c.T4 = Gte.ReadControl(31);
                    mem.WriteU32(c.T8 + 0x0u, c.T4);
                    c.T8 = 0x1F800000u;
                    c.T8 |= 0xCu;
                    c.T4 = Gte.Read(19);
                    c.T4 = (uint)((int)c.T4 >> 0x2);
                    mem.WriteU32(c.T8 + 0x0u, c.T4);
                    // Keeps the smallest SZ3/4 seen so far in scratchpad 0x14. The comparison is
                    // signed.
                    c.V0 = mem.ReadU32(c.A2 + 0x0u);
                    c.V1 = mem.ReadU32(c.A1 + 0x0u);
                    c.V0 = (int)c.V1 < (int)c.V0 ? 1U : 0U;
                    if (c.V0 != 0)
                    {
                        mem.WriteU32(c.A2 + 0x0u, c.V1);
                    }
                    c.V0 = mem.ReadU32(c.A3 + 0x0u);
                    c.A0 = mem.ReadU32(c.A1 + 0x0u);
                    c.V1 = c.V0 << 0x3;
                    c.At = 0x1F800000u;
                    c.At = c.V1 + c.At;
                    mem.WriteU32(c.At + 0x24u, c.A0);
                    c.V1 = 0x80180000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x7D38u);
                    c.V0 += 0x1u;
                    mem.WriteU32(c.A3 + 0x0u, c.V0);
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                } while (c.V0 != 0);
            }
            // The record index is read through S3 here, before S3 is reused as a table base below.
            c.V1 = mem.ReadU32(c.S3 + 0x64u);
            c.A0 = 0x80180000u;
            c.A0 = mem.ReadU32(c.A0 - 0x7D34u);
            c.At = 0x1F800000u;
            mem.WriteU32(c.At + 0x0u, 0x0u);
            c.V0 = c.V1 << 0x1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 0x2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 0x2;
            c.V1 = 0x80080000u;
            c.V1 += 0x6FECu;
            c.V0 = c.V0 + c.V1;
            c.At = 0x1F800000u;
            mem.WriteU32(c.At + 0x10u, c.V0);
            // Scratchpad 0 is reset to 0 and becomes the face counter. No face is processed when
            // the face count is not positive.
            if ((int)c.A0 > 0)
            {
                // S4, S3 and S2 are bases of three pointer tables indexed by face*4. Each entry
                // points to a pair: the word at +0 is a screen XY and the word at +4 is a depth. S
                // registers are used so these bases survive the calls.
                c.S1 = 0x1F800000u;
                c.S4 = 0x80180000u;
                c.S4 -= 0x792Cu;
                c.S3 = 0x80180000u;
                c.S3 -= 0x77ACu;
                c.S2 = 0x80180000u;
                c.S2 -= 0x762Cu;
                c.S0 = 0x1F800000u;
                c.S0 |= 0x10u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S1 + 0x0u);
                    c.V0 = c.V0 << 0x2;
                    c.V1 = c.V0 + c.S4;
                    c.V1 = mem.ReadU32(c.V1 + 0x0u);
                    c.A0 = mem.ReadU32(c.V1 + 0x0u);
                    c.V1 = c.V0 + c.S3;
                    c.V0 += c.S2;
                    c.V1 = mem.ReadU32(c.V1 + 0x0u);
                    c.V0 = mem.ReadU32(c.V0 + 0x0u);
                    c.A1 = mem.ReadU32(c.V1 + 0x0u);
                    c.A2 = mem.ReadU32(c.V0 + 0x0u);
                    c.RA = 0x80173448u;
                    // NormalClip gets the three corners' XY words in A0–A2. A result >= 0 fills
                    // the record, and a negative result only sets bit 0x8 of record +0x32.
                    SoTN_main.NormalClip(c, m);
                    if ((int)c.V0 >= 0)
                    {
                        c.V1 = mem.ReadU32(c.S1 + 0x0u);
                        c.V1 = c.V1 << 0x2;
                        c.A2 = c.V1 + c.S4;
                        c.V0 = mem.ReadU32(c.A2 + 0x0u);
                        c.A0 = mem.ReadU32(c.S0 + 0x0u);
                        // The halfwords of each corner's XY go to record +8/+0xA, +0x14/+0x16 and
                        // +0x20/+0x22. The third corner is also copied to +0x2C/+0x2E, so the
                        // fourth slot repeats it.
                        c.V0 = mem.ReadU16(c.V0 + 0x0u);
                        mem.WriteU16(c.A0 + 0x8u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.A2 + 0x0u);
                        c.V0 = mem.ReadU16(c.V0 + 0x2u);
                        c.A1 = c.V1 + c.S3;
                        mem.WriteU16(c.A0 + 0xAu, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.A1 + 0x0u);
                        c.V0 = mem.ReadU16(c.V0 + 0x0u);
                        mem.WriteU16(c.A0 + 0x14u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.A1 + 0x0u);
                        c.V0 = mem.ReadU16(c.V0 + 0x2u);
                        c.V1 = c.V1 + c.S2;
                        mem.WriteU16(c.A0 + 0x16u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.V1 + 0x0u);
                        c.V0 = mem.ReadU16(c.V0 + 0x0u);
                        mem.WriteU16(c.A0 + 0x20u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.V1 + 0x0u);
                        c.V0 = mem.ReadU16(c.V0 + 0x2u);
                        mem.WriteU16(c.A0 + 0x22u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.V1 + 0x0u);
                        c.V0 = mem.ReadU16(c.V0 + 0x0u);
                        mem.WriteU16(c.A0 + 0x2Cu, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.V1 + 0x0u);
                        c.V0 = mem.ReadU16(c.V0 + 0x2u);
                        mem.WriteU16(c.A0 + 0x2Eu, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.A2 + 0x0u);
                        c.V1 = mem.ReadU32(c.V1 + 0x0u);
                        // The three corners' +4 depth words are passed to Max3, whose result comes
                        // back in V0.
                        c.A0 = mem.ReadU32(c.V0 + 0x4u);
                        c.V0 = mem.ReadU32(c.A1 + 0x0u);
                        c.A2 = mem.ReadU32(c.V1 + 0x4u);
                        c.A1 = mem.ReadU32(c.V0 + 0x4u);
                        c.RA = 0x80173520u;
                        Max3(c, m);
                        // 0x38E38E39 is the reciprocal constant for signed division by 9. HI is
                        // x*2/9, a shift by 1 gives x/9, and subtracting the sign mask rounds
                        // toward zero. The dividend is Max3's result minus the minimum depth in
                        // scratchpad 0x14.
                        c.V1 = 0x38E30000u;
                        c.A0 = 0x1F800000u;
                        c.A0 = mem.ReadU32(c.A0 + 0x14u);
                        c.V1 |= 0x8E39u;
                        c.A0 = c.V0 - c.A0;
                        {
                            var __s1 = (long)((int)c.A0) * (long)((int)c.V1);
                            c.LO = (uint)__s1;
                            c.HI = (uint)(__s1 >> 32);
                        };
                        c.A1 = mem.ReadU32(c.S0 + 0x0u);
                        c.At = 0x1F800000u;
                        // Max3's result is kept in scratchpad 0x18.
                        mem.WriteU32(c.At + 0x18u, c.V0);
                        c.A0 = (uint)((int)c.A0 >> 0x1F);
                        c.V1 = mem.ReadU16(c.A1 + 0x32u);
                        c.V0 = 0x1F800000u;
                        c.V0 = mem.ReadU16(c.V0 + 0x1Cu);
                        c.V1 &= 0xFFF7u;
                        mem.WriteU16(c.A1 + 0x32u, (ushort)c.V1);
                        c.V1 = c.HI;
                        c.V1 = (uint)((int)c.V1 >> 0x1);
                        c.V1 -= c.A0;
                        // Record +0x26 = depth base (halfword at scratchpad 0x1C) minus (result -
                        // min)/9. Example: result 300, min 120, base 0x93 (147): 180/9 = 20, so
                        // 127 is stored.
                        c.V0 = c.V0 - c.V1;
                        mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V1 = 0x1F800000u;
                        c.V1 = mem.ReadU32(c.V1 + 0x10u);
                        c.V0 = mem.ReadU16(c.V1 + 0x32u);
                        c.V0 |= 0x8u;
                        mem.WriteU16(c.V1 + 0x32u, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU32(c.S0 + 0x0u);
                    c.A0 = mem.ReadU32(c.V0 + 0x0u);
                    c.V0 = mem.ReadU32(c.S1 + 0x0u);
                    c.V1 = 0x80180000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x7D34u);
                    c.V0 += 0x1u;
                    mem.WriteU32(c.S1 + 0x0u, c.V0);
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    // Records after the first are reached through this +0 link, not through the
                    // 52-byte table stride.
                    mem.WriteU32(c.S0 + 0x0u, c.A0);
                }
                mem.WriteU32(c.S0 + 0x0u, c.A0);
            }
        }
        // Both paths meet here. Vertices at 0x80170138 and 0x140 are projected, and their screen
        // XY is stored at 0x80180000-0x79A4 and -0x79A0.
        c.T8 = 0x80170000u;
        c.T8 += 0x138u;
        vxy = mem.ReadU32(c.T8 + 0x0u);
        Gte.Write(0, vxy);
        vz = mem.ReadU32(c.T8 + 0x4u);
        Gte.Write(1, vz);
        Gte.Rtps(12, false);
        c.T8 = 0x80180000u;
        c.T8 -= 0x79A4u;
        sxy = Gte.Read(14);
        mem.WriteU32(c.T8 + 0x0u, sxy);
        c.T8 = 0x1F800000u;
        c.T8 |= 0x4u;
        ir0 = Gte.Read(8);
        mem.WriteU32(c.T8 + 0x0u, ir0);
        c.T8 = 0x1F800000u;
        c.T8 |= 0x8u;
        c.T4 = Gte.ReadControl(31);
        mem.WriteU32(c.T8 + 0x0u, c.T4);
        c.T8 = 0x1F800000u;
        c.T8 |= 0xCu;
        c.T4 = Gte.Read(19);
        c.T4 = (uint)((int)c.T4 >> 0x2);
        mem.WriteU32(c.T8 + 0x0u, c.T4);
        c.T8 = 0x80170000u;
        c.T8 += 0x140u;
        vxy = mem.ReadU32(c.T8 + 0x0u);
        Gte.Write(0, vxy);
        vz = mem.ReadU32(c.T8 + 0x4u);
        Gte.Write(1, vz);
        Gte.Rtps(12, false);
        c.T8 = 0x80180000u;
        c.T8 -= 0x79A0u;
        sxy = Gte.Read(14);
        mem.WriteU32(c.T8 + 0x0u, sxy);
        c.T8 = 0x1F800000u;
        c.T8 |= 0x4u;
        ir0 = Gte.Read(8);
        mem.WriteU32(c.T8 + 0x0u, ir0);
        c.T8 = 0x1F800000u;
        c.T8 |= 0x8u;
        c.T4 = Gte.ReadControl(31);
        mem.WriteU32(c.T8 + 0x0u, c.T4);
        c.T8 = 0x1F800000u;
        c.T8 |= 0xCu;
        c.T4 = Gte.Read(19);
        c.T4 = (uint)((int)c.T4 >> 0x2);
        mem.WriteU32(c.T8 + 0x0u, c.T4);
        // Set up for the group loop. T3 is the 16-vertex table at 0x80170148 and T7 = T3+24 is its
        // fourth-vertex offset. T2 is the output table at 0x80180000-0x7990, with T6 = T2+12. A3
        // points to scratchpad 0x18, which holds the group's largest depth, and T0 points to
        // scratchpad 0xC, the latest SZ3/4.
        c.T1 = 0x1F800000u;
        c.A3 = 0x1F800000u;
        c.A3 |= 0x18u;
        c.T0 = 0x1F800000u;
        c.T0 |= 0xCu;
        c.T3 = 0x80170000u;
        c.T3 += 0x148u;
        c.T7 = c.T3 + 24;
        c.T2 = 0x80180000u;
        c.T2 -= 0x7990u;
        c.T6 = c.T2 + 12;
        c.T5 = 0x1F800000u;
        c.V0 = 0x1F800000u;
        c.V0 = mem.ReadU32(c.V0 + 0x1Cu);
        c.T5 |= 0x1Cu;
        c.At = 0x1F800000u;
        mem.WriteU32(c.At + 0x0u, 0x0u);
        // The depth base minus 10 is stored at 0x80180000-0x7994, the word just before the output
        // table. Scratchpad 0 is reset to 0 as the vertex counter i.
        c.V0 = c.V0 - 0xAu;
        c.At = 0x80180000u;
        mem.WriteU32(c.At - 0x7994u, c.V0);
        // Runs with i = 0, 4, 8 and 12, four groups of four consecutive 8-byte vertices, each
        // projected in turn.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU32(c.T1 + 0x0u);
            c.V0 = c.V1 << 0x3;
            c.V0 = c.V0 + c.T3;
            vxy = mem.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, vxy);
            vz = mem.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, vz);
            Gte.Rtps(12, false);
            // Adding 3 before the arithmetic shift makes a negative i divide toward zero. i starts
            // at 0 here, so plainly i/4 is the group number.
            if ((int)c.V1 < 0)
            {
                c.V1 += 0x3u;
            }
            c.V1 = (uint)((int)c.V1 >> 0x2);
            c.V0 = c.V1 << 0x2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 0x2;
            // Each group has a 20-byte output entry at T2 + group*20: four screen XY words at +0,
            // +4, +8 and +12, then a depth word at +0x10. Example: i=8 gives group 2, so XY at
            // T2+40..T2+52 and depth at T2+56.
            c.V0 += c.T2;
            sxy = Gte.Read(14);
            mem.WriteU32(c.V0 + 0x0u, sxy);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x4u;
            ir0 = Gte.Read(8);
            mem.WriteU32(c.T8 + 0x0u, ir0);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x8u;
            c.T4 = Gte.ReadControl(31);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x1F800000u;
            c.T8 |= 0xCu;
            c.T4 = Gte.Read(19);
            c.T4 = (uint)((int)c.T4 >> 0x2);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.V0 = mem.ReadU32(c.T0 + 0x0u);
            c.A0 = mem.ReadU32(c.T1 + 0x0u);
            c.V1 = c.T3 + 0x8u;
            // The first vertex's SZ3/4 starts the group's largest depth in scratchpad 0x18. Each
            // later vertex replaces it when larger.
            mem.WriteU32(c.A3 + 0x0u, c.V0);
            c.V0 = c.A0 << 0x3;
            c.V0 = c.V0 + c.V1;
            vxy = mem.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, vxy);
            vz = mem.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, vz);
            Gte.Rtps(12, false);
            if ((int)c.A0 >= 0)
            {
                c.V1 = (uint)((int)c.A0 >> 0x2);
            }
            else
            {
                c.V1 = (uint)((int)c.A0 >> 0x2);
                c.A0 += 0x3u;
                c.V1 = (uint)((int)c.A0 >> 0x2);
            }
            c.V0 = c.V1 << 0x2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 0x2;
            c.V1 = c.T2 + 0x4u;
            c.V0 = c.V0 + c.V1;
            sxy = Gte.Read(14);
            mem.WriteU32(c.V0 + 0x0u, sxy);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x4u;
            ir0 = Gte.Read(8);
            mem.WriteU32(c.T8 + 0x0u, ir0);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x8u;
            c.T4 = Gte.ReadControl(31);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x1F800000u;
            c.T8 |= 0xCu;
            c.T4 = Gte.Read(19);
            c.T4 = (uint)((int)c.T4 >> 0x2);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.V0 = mem.ReadU32(c.A3 + 0x0u);
            c.V1 = mem.ReadU32(c.T0 + 0x0u);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.A0 = c.T3 + 0x10u;
            }
            else
            {
                c.A0 = c.T3 + 0x10u;
                mem.WriteU32(c.A3 + 0x0u, c.V1);
            }
            c.V0 = mem.ReadU32(c.T1 + 0x0u);
            c.V1 = c.V0 << 0x3;
            c.V1 = c.V1 + c.A0;
            vxy = mem.ReadU32(c.V1 + 0x0u);
            Gte.Write(0, vxy);
            vz = mem.ReadU32(c.V1 + 0x4u);
            Gte.Write(1, vz);
            Gte.Rtps(12, false);
            if ((int)c.V0 >= 0)
            {
                c.V1 = (uint)((int)c.V0 >> 0x2);
            }
            else
            {
                c.V1 = (uint)((int)c.V0 >> 0x2);
                c.V0 += 0x3u;
                c.V1 = (uint)((int)c.V0 >> 0x2);
            }
            c.V0 = c.V1 << 0x2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 0x2;
            c.V1 = c.T2 + 0x8u;
            c.V0 = c.V0 + c.V1;
            sxy = Gte.Read(14);
            mem.WriteU32(c.V0 + 0x0u, sxy);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x4u;
            ir0 = Gte.Read(8);
            mem.WriteU32(c.T8 + 0x0u, ir0);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x8u;
            c.T4 = Gte.ReadControl(31);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x1F800000u;
            c.T8 |= 0xCu;
            c.T4 = Gte.Read(19);
            c.T4 = (uint)((int)c.T4 >> 0x2);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.V0 = mem.ReadU32(c.A3 + 0x0u);
            c.V1 = mem.ReadU32(c.T0 + 0x0u);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.A3 + 0x0u, c.V1);
            }
            c.V1 = mem.ReadU32(c.T1 + 0x0u);
            c.V0 = c.V1 << 0x3;
            c.V0 = c.V0 + c.T7;
            vxy = mem.ReadU32(c.V0 + 0x0u);
            Gte.Write(0, vxy);
            vz = mem.ReadU32(c.V0 + 0x4u);
            Gte.Write(1, vz);
            Gte.Rtps(12, false);
            if ((int)c.V1 >= 0)
            {
                c.V0 = (uint)((int)c.V1 >> 0x2);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 >> 0x2);
                c.V1 += 0x3u;
                c.V0 = (uint)((int)c.V1 >> 0x2);
            }
            c.V1 = c.V0 << 0x2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 0x2;
            c.V1 = c.V1 + c.T6;
            sxy = Gte.Read(14);
            mem.WriteU32(c.V1 + 0x0u, sxy);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x4u;
            ir0 = Gte.Read(8);
            mem.WriteU32(c.T8 + 0x0u, ir0);
            c.T8 = 0x1F800000u;
            c.T8 |= 0x8u;
            c.T4 = Gte.ReadControl(31);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.T8 = 0x1F800000u;
            c.T8 |= 0xCu;
            c.T4 = Gte.Read(19);
            c.T4 = (uint)((int)c.T4 >> 0x2);
            mem.WriteU32(c.T8 + 0x0u, c.T4);
            c.V0 = mem.ReadU32(c.A3 + 0x0u);
            c.V1 = mem.ReadU32(c.T0 + 0x0u);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1U : 0U;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.A3 + 0x0u, c.V1);
            }
            // The group depth = word at scratchpad 0x1C minus (largest - scratchpad 0x14)/9 plus
            // 1, using the same division by 9 as the triangle path.
            c.A2 = mem.ReadU32(c.T1 + 0x0u);
            if ((int)c.A2 >= 0)
            {
                c.A0 = c.A2;
            }
            else
            {
                c.A0 = c.A2;
                c.A0 = c.A2 + 0x3u;
            }
            c.V1 = 0x38E30000u;
            c.A1 = mem.ReadU32(c.A3 + 0x0u);
            c.V0 = 0x1F800000u;
            c.V0 = mem.ReadU32(c.V0 + 0x14u);
            c.V1 |= 0x8E39u;
            c.A1 = c.A1 - c.V0;
            {
                var __s1 = (long)((int)c.A1) * (long)((int)c.V1);
                c.LO = (uint)__s1;
                c.HI = (uint)(__s1 >> 32);
            };
            c.V0 = (uint)((int)c.A0 >> 0x2);
            c.A0 = c.V0 << 0x2;
            c.A0 += c.V0;
            c.A0 = c.A0 << 0x2;
            c.A1 = (uint)((int)c.A1 >> 0x1F);
            c.V0 = mem.ReadU32(c.T5 + 0x0u);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 0x1);
            c.V1 -= c.A1;
            c.V0 = c.V0 - c.V1;
            c.V0 += 0x1u;
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            // -0x7980 is T2+0x10, so this is the depth slot of entry group*20. Example: base 147,
            // largest 300, min 120: 147-20+1 = 128.
            mem.WriteU32(c.At - 0x7980u, c.V0);
            c.V0 = c.A2 + 0x4u;
            mem.WriteU32(c.T1 + 0x0u, c.V0);
            // i moves up by 4, and the loop stops once it reaches 16, after four groups.
            c.V0 = (int)c.V0 < 0x10 ? 1U : 0U;
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = 0x1u;
        }
        // Both words at 0x80180000-0x7484 and -0x7488 are set to 1.
        c.V0 = 0x1u;
        c.T8 = 0x80170000u;
        c.T8 += 0x1C8u;
        c.At = 0x80180000u;
        mem.WriteU32(c.At - 0x7484u, c.V0);
        c.At = 0x80180000u;
        mem.WriteU32(c.At - 0x7488u, c.V0);
        // Vertices at 0x801701C8 and 0x1D0, just after the 16-vertex table, are projected to
        // 0x80180000-0x7940 and -0x793C. The scratchpad 4/8/0xC words again hold the last
        // projection's values.
        vxy = mem.ReadU32(c.T8 + 0x0u);
        Gte.Write(0, vxy);
        vz = mem.ReadU32(c.T8 + 0x4u);
        Gte.Write(1, vz);
        Gte.Rtps(12, false);
        c.T8 = 0x80180000u;
        c.T8 -= 0x7940u;
        sxy = Gte.Read(14);
        mem.WriteU32(c.T8 + 0x0u, sxy);
        c.T8 = 0x1F800000u;
        c.T8 |= 0x4u;
        ir0 = Gte.Read(8);
        mem.WriteU32(c.T8 + 0x0u, ir0);
        c.T8 = 0x1F800000u;
        c.T8 |= 0x8u;
        c.T4 = Gte.ReadControl(31);
        mem.WriteU32(c.T8 + 0x0u, c.T4);
        c.T8 = 0x1F800000u;
        c.T8 |= 0xCu;
        c.T4 = Gte.Read(19);
        c.T4 = (uint)((int)c.T4 >> 0x2);
        mem.WriteU32(c.T8 + 0x0u, c.T4);
        c.T8 = 0x80170000u;
        c.T8 += 0x1D0u;
        vxy = mem.ReadU32(c.T8 + 0x0u);
        Gte.Write(0, vxy);
        vz = mem.ReadU32(c.T8 + 0x4u);
        Gte.Write(1, vz);
        Gte.Rtps(12, false);
        c.T8 = 0x80180000u;
        c.T8 -= 0x793Cu;
        sxy = Gte.Read(14);
        mem.WriteU32(c.T8 + 0x0u, sxy);
        c.T8 = 0x1F800000u;
        c.T8 |= 0x4u;
        ir0 = Gte.Read(8);
        mem.WriteU32(c.T8 + 0x0u, ir0);
        c.T8 = 0x1F800000u;
        c.T8 |= 0x8u;
        c.T4 = Gte.ReadControl(31);
        mem.WriteU32(c.T8 + 0x0u, c.T4);
        c.T8 = 0x1F800000u;
        c.T8 |= 0xCu;
        c.T4 = Gte.Read(19);
        c.T4 = (uint)((int)c.T4 >> 0x2);
        mem.WriteU32(c.T8 + 0x0u, c.T4);
        // Restores RA and S0–S4 from the frame and releases the 0x28 bytes, so callers see their
        // saved registers unchanged.
        c.RA = mem.ReadU32(c.SP + 0x24u);
        c.S4 = mem.ReadU32(c.SP + 0x20u);
        c.S3 = mem.ReadU32(c.SP + 0x1Cu);
        c.S2 = mem.ReadU32(c.SP + 0x18u);
        c.S1 = mem.ReadU32(c.SP + 0x14u);
        c.S0 = mem.ReadU32(c.SP + 0x10u);
        c.SP += 0x28u;
    }
}
