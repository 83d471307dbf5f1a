/*
 * Builds a screen-space quad for the node at A0 from parameters held in the node linked at its
 * offset 0. It may first advance stored offsets, then copies one shade byte into four three-byte
 * groups. Next it composes rotation, translation and optional scale through the SoTN_main matrix
 * routines into one matrix at SP+0x58 (kept in S1) and loads it into the geometry coprocessor.
 * Finally it projects the four corners of a width-by-height rectangle and stores each 32-bit
 * screen result at offsets 0x8, 0x14, 0x20 and 0x2C.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_bo6(CpuContext ctx, IMemory mem)
        {
            PSMemory m = (PSMemory)mem;
            CpuContext c = ctx;

            c.SP -= 0x90u;
            m.WriteU32(c.SP + 0x80u, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 0x8Cu, c.RA);
            m.WriteU32(c.SP + 0x88u, c.S2);
            m.WriteU32(c.SP + 0x84u, c.S1);
            // Eight bytes at 0x801A7044 are copied to SP+0x78 with unaligned left/right word loads
            // and stores. This copy is the vector later passed as RotMatrix's first argument.
            c.A1 = 0x801A0000u;
            c.A1 += 0x7044u;
            c.V0 = m.ReadWordLeft(c.V0, c.A1 + 3);
            c.V0 = m.ReadWordRight(c.V0, c.A1 + 0);
            c.V1 = m.ReadWordLeft(c.V1, c.A1 + 7);
            c.V1 = m.ReadWordRight(c.V1, c.A1 + 4);
            m.WriteWordLeft(c.SP + 0x7Bu, c.V0);
            m.WriteWordRight(c.SP + 0x78u, c.V0);
            m.WriteWordLeft(c.SP + 0x7Fu, c.V1);
            m.WriteWordRight(c.SP + 0x7Cu, c.V1);
            c.V0 = m.ReadU8(c.S0 + 0x2Bu);
            c.V0 &= 0x8;
            // Bit 0x8 of the byte at 0x2B, which UnkPolyFunc2 sets, enables the offset update
            // below.
            if (c.V0 == 0u)
            {
                c.A1 = c.SP + 0x78u;
            }
            else
            {
                c.A1 = c.SP + 0x78u;
                c.V0 = m.ReadU32(c.S0 + 0x0);
                c.V0 = (ushort)m.ReadU16(c.V0 + 0x14u);
                // The halfwords at 0x14 and 0x16 are packed into one word, with 0x16 low and 0x14
                // high, and the word at 0xC is added so a carry from the low half reaches the high
                // half. Example: 0x16 of 0xFFFF, 0x14 of 1 and a word of 1 give 0x16 of 0 and 0x14
                // of 2.
                m.WriteU16(c.SP + 0x12u, (ushort)c.V0);
                c.V0 = m.ReadU32(c.S0 + 0x0);
                c.V0 = (ushort)m.ReadU16(c.V0 + 0x16u);
                m.WriteU16(c.SP + 0x10u, (ushort)c.V0);
                c.V1 = m.ReadU32(c.S0 + 0x0);
                c.V0 = m.ReadU32(c.SP + 0x10u);
                c.V1 = m.ReadU32(c.V1 + 0xCu);
                c.V0 += c.V1;
                m.WriteU32(c.SP + 0x10u, c.V0);
                c.V1 = m.ReadU32(c.S0 + 0x0);
                c.V0 = (ushort)m.ReadU16(c.SP + 0x12u);
                m.WriteU16(c.V1 + 0x14u, (ushort)c.V0);
                c.V1 = m.ReadU32(c.S0 + 0x0);
                c.V0 = (ushort)m.ReadU16(c.SP + 0x10u);
                m.WriteU16(c.V1 + 0x16u, (ushort)c.V0);
                c.V1 = m.ReadU32(c.S0 + 0x0);
                // The word at 0x8 gains the word at 0x10 in the same way, so 0x8 and 0xA advance
                // by 0x10 and 0x12 with a carry between them.
                c.V0 = m.ReadU32(c.V1 + 0x8u);
                c.A0 = m.ReadU32(c.V1 + 0x10u);
                c.V0 += c.A0;
                m.WriteU32(c.V1 + 0x8u, c.V0);
            }
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.A0 = c.A1;
            c.V1 = m.ReadU8(c.V0 + 0x2Au);
            c.S1 = c.SP + 0x58u;
            // The linked node's byte at 0x2A fills all three bytes of each group at 0x4, 0x10,
            // 0x1C and 0x28, the groups PrimDecreaseBrightness darkens. For example, 0x40 is
            // written as the halfword 0x4040 plus the byte 0x40.
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            m.WriteU16(c.S0 + 0x28u, (ushort)c.V0);
            m.WriteU16(c.S0 + 0x1Cu, (ushort)c.V0);
            m.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
            m.WriteU16(c.S0 + 0x4u, (ushort)c.V0);
            m.WriteU8(c.S0 + 0x2Au, (byte)c.V1);
            m.WriteU8(c.S0 + 0x1Eu, (byte)c.V1);
            m.WriteU8(c.S0 + 0x12u, (byte)c.V1);
            m.WriteU8(c.S0 + 0x6u, (byte)c.V1);
            // The translation vector at SP+0x28 gets X and Y of zero and Z of 0x400 minus the
            // signed halfword at 0x18. So 0x18 of 0x100 gives 0x300, and 0x18 of zero gives 0x400,
            // the distance later passed to SetGeomScreen.
            m.WriteU32(c.SP + 0x28u, 0u);
            m.WriteU32(c.SP + 0x2Cu, 0u);
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.A1 = c.S1;
            c.V1 = (uint)(short)m.ReadU16(c.V0 + 0x18u);
            c.V0 = 0x400u;
            c.V0 -= c.V1;
            m.WriteU32(c.SP + 0x30u, c.V0);
            c.RA = 0x801CD7A0u;
            SoTN_main.RotMatrix(c, m);
            c.V0 = m.ReadU8(c.S0 + 0x2Bu);
            c.V0 &= 0x20;
            // Bit 0x20 turns the matrix about X and then Y by the signed halfwords at 0x2C and
            // 0x2E. The Y angle is kept at SP+0x22 and reloaded after the first call.
            if (c.V0 != 0u)
            {
                c.V0 = m.ReadU32(c.S0 + 0x0);
                c.A0 = (ushort)m.ReadU16(c.V0 + 0x2Cu);
                c.A1 = c.S1;
                m.WriteU16(c.SP + 0x20u, (ushort)c.A0);
                c.V0 = m.ReadU32(c.S0 + 0x0);
                c.A0 <<= 16;
                c.V0 = (ushort)m.ReadU16(c.V0 + 0x2Eu);
                c.A0 = (uint)((int)c.A0 >> 16);
                m.WriteU16(c.SP + 0x22u, (ushort)c.V0);
                c.RA = 0x801CD7E0u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)(short)m.ReadU16(c.SP + 0x22u);
                c.A1 = c.S1;
                c.RA = 0x801CD7ECu;
                SoTN_main.RotMatrixY(c, m);
            }
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.V0 = (ushort)m.ReadU16(c.V0 + 0x1Au);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            m.WriteU16(c.SP + 0x24u, (ushort)c.V0);
            c.RA = 0x801CD80Cu;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 0x28u;
            c.A1 = c.S2;
            c.RA = 0x801CD81Cu;
            // The vector at SP+0x28 goes to TransMatrix here and is then overwritten as
            // ScaleMatrix's input in the branch below, so this call must come first.
            SoTN_main.TransMatrix(c, m);
            c.V0 = m.ReadU8(c.S0 + 0x2Bu);
            c.V0 &= 0x10;
            // Bit 0x10 scales X and Y by the signed halfwords at 0x20 and 0x22, with Z fixed at
            // 0x1000.
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = m.ReadU32(c.S0 + 0x0);
                c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x20u);
                m.WriteU32(c.SP + 0x28u, c.V0);
                c.V0 = m.ReadU32(c.S0 + 0x0);
                c.A1 = c.S2;
                c.V1 = (uint)(short)m.ReadU16(c.V0 + 0x22u);
                c.V0 = 0x1000u;
                m.WriteU32(c.SP + 0x30u, c.V0);
                m.WriteU32(c.SP + 0x2Cu, c.V1);
                c.RA = 0x801CD860u;
                SoTN_main.ScaleMatrix(c, m);
            }
            c.A0 = c.S1;
            c.RA = 0x801CD868u;
            // The finished matrix is loaded as both rotation and translation. The screen offset
            // comes from the signed halfwords at 0x14 and 0xA, which the offset update above may
            // have just changed.
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CD870u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 0x400u;
            c.RA = 0x801CD878u;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.A0 = (uint)(short)m.ReadU16(c.V0 + 0x14u);
            c.A1 = (uint)(short)m.ReadU16(c.V0 + 0xAu);
            c.RA = 0x801CD890u;
            SoTN_main.SetGeomOffset(c, m);
            // Each corner coordinate is plus or minus half the width at 0x1C or the height at
            // 0x1E. Halving adds the sign bit before the arithmetic shift, so it rounds toward
            // zero: a width of 5 gives -2 and +2.
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x1Cu);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            // Corners go to SP+0x38, 0x40, 0x48 and 0x50 in the order (-x,-y), (+x,-y), (-x,+y),
            // (+x,+y), each with Z of 0.
            m.WriteU16(c.SP + 0x38u, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x1Eu);
            m.WriteU16(c.SP + 0x3Cu, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 0x3Au, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.V0 = (ushort)m.ReadU16(c.V0 + 0x1Cu);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 += c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU16(c.SP + 0x40u, (ushort)c.V1);
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x1Eu);
            m.WriteU16(c.SP + 0x44u, (ushort)0);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 0x42u, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.V0 = (uint)(short)m.ReadU16(c.V0 + 0x1Cu);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 0x48u, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.V1 = (ushort)m.ReadU16(c.V0 + 0x1Eu);
            m.WriteU16(c.SP + 0x4Cu, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 0x4Au, (ushort)c.V0);
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.V0 = (ushort)m.ReadU16(c.V0 + 0x1Cu);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 += c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            m.WriteU16(c.SP + 0x50u, (ushort)c.V1);
            c.V0 = m.ReadU32(c.S0 + 0x0);
            c.V1 = (ushort)m.ReadU16(c.V0 + 0x1Eu);
            m.WriteU16(c.SP + 0x54u, (ushort)0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 += c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            m.WriteU16(c.SP + 0x52u, (ushort)c.V0);
            c.V0 = c.SP + 0x38u;
            // Each corner is written to coprocessor data registers 0 and 1 and projected by Rtps.
            // Data register 14 then holds its screen X and Y, which are stored right after a
            // three-byte shade group.
            ZalriVel.Runtime.Gte.Write(0, m.ReadU32(c.V0));
            ZalriVel.Runtime.Gte.Write(1, m.ReadU32(c.V0 + 0x4u));
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x8u;
            m.WriteU32(c.V0, ZalriVel.Runtime.Gte.Read(14));
            c.V0 = c.SP + 0x40u;
            ZalriVel.Runtime.Gte.Write(0, m.ReadU32(c.V0));
            ZalriVel.Runtime.Gte.Write(1, m.ReadU32(c.V0 + 0x4u));
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x14u;
            m.WriteU32(c.V0, ZalriVel.Runtime.Gte.Read(14));
            c.V0 = c.SP + 0x48u;
            ZalriVel.Runtime.Gte.Write(0, m.ReadU32(c.V0));
            ZalriVel.Runtime.Gte.Write(1, m.ReadU32(c.V0 + 0x4u));
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x20u;
            m.WriteU32(c.V0, ZalriVel.Runtime.Gte.Read(14));
            c.V0 = c.SP + 0x50u;
            ZalriVel.Runtime.Gte.Write(0, m.ReadU32(c.V0));
            ZalriVel.Runtime.Gte.Write(1, m.ReadU32(c.V0 + 0x4u));
            ZalriVel.Runtime.Gte.Rtps(12, false);
            c.V0 = c.S0 + 0x2Cu;
            m.WriteU32(c.V0, ZalriVel.Runtime.Gte.Read(14));
            c.RA = m.ReadU32(c.SP + 0x8Cu);
            c.S2 = m.ReadU32(c.SP + 0x88u);
            c.S1 = m.ReadU32(c.SP + 0x84u);
            c.S0 = m.ReadU32(c.SP + 0x80u);
            c.SP += 0x90u;
        }
    }
}
