/*
 * Builds a transform from the node linked at offset 0 of the record in S0 and projects four
 * rectangle corners into that record. Optionally it first advances two fixed-point positions, then
 * copies one shade byte into the record's four color groups. Next it composes rotation,
 * translation and scale in a stack matrix and loads that matrix with a screen distance and an
 * offset. Bits of the record's byte at 43 choose the optional steps: 8 for movement, 0x20 for X
 * and Y rotation, 0x10 for scale.
 */
#nullable disable

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_chi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPrimHelper_chi(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Frame layout: 16–19 is scratch for the movement add, 32–37 holds angles, and 40–51
            // holds a vector used for translation and then scale. After that, 56–87 holds the four
            // corners, 88–119 the 32-byte matrix, 120–127 the starting angles, and 128–143 the
            // saved S0–S2 and RA.
            c.SP = c.SP - 144;
            mem.WriteU32(c.SP + 128, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 140, c.RA);
            mem.WriteU32(c.SP + 136, c.S2);
            mem.WriteU32(c.SP + 132, c.S1);
            c.A1 = 0x801A0000;
            c.A1 = c.A1 - 0x4C0C;
            // Each Left/Right pair builds one 4-byte word from a fixed table whose address need
            // not be 4-aligned. The two words give the 8 bytes passed to RotMatrix.
            c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 0x3);
            c.V0 = mem.ReadWordRight(c.V0, c.A1);
            c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 0x7);
            c.V1 = mem.ReadWordRight(c.V1, c.A1 + 0x4);
            mem.WriteWordLeft(c.SP + 123, c.V0);
            mem.WriteWordRight(c.SP + 120, c.V0);
            mem.WriteWordLeft(c.SP + 127, c.V1);
            mem.WriteWordRight(c.SP + 124, c.V1);
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 8;
            if (c.V0 == 0)
            {
                c.A1 = c.SP + 120;
            }
            else
            {
                c.A1 = c.SP + 120;
                // The halfwords at 20 (high) and 22 (low) form one 16.16 value stored high half
                // first. They are swapped through the stack into word order before the 32-bit step
                // at 12 is added. For example, 100 and 0x8000 plus a step of 0x00018000 give 102
                // and 0.
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 20);
                mem.WriteU16(c.SP + 18, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.V0 + 22);
                mem.WriteU16(c.SP + 16, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V1 = mem.ReadU32(c.V1 + 12);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 18);
                mem.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.SP + 16);
                mem.WriteU16(c.V1 + 22, (ushort)c.V0);
                c.V1 = mem.ReadU32(c.S0);
                // This second value is already in word order, with 10 as the high half and 8 as
                // the low half, so the step at 16 is added in place.
                c.V0 = mem.ReadU32(c.V1 + 8);
                c.A0 = mem.ReadU32(c.V1 + 16);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.V1 + 8, c.V0);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A1;
            // The shade byte fills three bytes per group: 0x80 becomes halfword 0x8080 plus byte
            // 0x80, giving 80 80 80 at offsets 4, 16, 28 and 40.
            c.V1 = mem.ReadU8(c.V0 + 42);
            c.S1 = c.SP + 88;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            mem.WriteU16(c.S0 + 40, (ushort)c.V0);
            mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            mem.WriteU16(c.S0 + 16, (ushort)c.V0);
            mem.WriteU16(c.S0 + 4, (ushort)c.V0);
            mem.WriteU8(c.S0 + 42, (byte)c.V1);
            mem.WriteU8(c.S0 + 30, (byte)c.V1);
            mem.WriteU8(c.S0 + 18, (byte)c.V1);
            mem.WriteU8(c.S0 + 6, (byte)c.V1);
            mem.WriteU32(c.SP + 40, 0x0);
            mem.WriteU32(c.SP + 44, 0x0);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S1;
            c.V1 = (uint)((int)(short)mem.ReadU16(c.V0 + 24));
            // The vector at 40 becomes (0, 0, 0x400 minus the signed halfword at 24). A value of
            // 0x100 there gives 0x300. TransMatrix takes this vector below.
            c.V0 = 0x400;
            c.V0 = c.V0 - c.V1;
            mem.WriteU32(c.SP + 48, c.V0);
            c.RA = 0x801AE06C;
            // RotMatrix gets the copied bytes in A0 and the matrix at SP+88 in A1. Every later
            // matrix call works on that same block, so the call order shapes the result.
            RotMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 0x20;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU16(c.V0 + 44);
                c.A1 = c.S1;
                mem.WriteU16(c.SP + 32, (ushort)c.A0);
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU16(c.V0 + 46);
                // The shift pair sign-extends the angle at 44. The angle at 46 goes through the
                // stack and is read back sign-extended.
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.SP + 34, (ushort)c.V0);
                c.RA = 0x801AE0AC;
                RotMatrixX(c, m);
                c.A0 = (uint)(short)mem.ReadU16(c.SP + 34);
                c.A1 = c.S1;
                c.RA = 0x801AE0B8;
                RotMatrixY(c, m);
            }
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 26);
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 36, (ushort)c.V0);
            c.RA = 0x801AE0D8;
            RotMatrixZ(c, m);
            c.A0 = c.S1;
            c.S2 = c.SP + 40;
            c.A1 = c.S2;
            c.RA = 0x801AE0E8;
            TransMatrix(c, m);
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V0 = c.V0 & 0x10;
            if (c.V0 == 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                // The vector block is reused once TransMatrix has taken it. It now holds the
                // signed halfwords at 32 and 34, with 0x1000 as the third component.
                c.A0 = c.S1;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = (uint)((int)(short)mem.ReadU16(c.V0 + 32));
                mem.WriteU32(c.SP + 40, c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.A1 = c.S2;
                c.V1 = (uint)((int)(short)mem.ReadU16(c.V0 + 34));
                c.V0 = 0x1000;
                mem.WriteU32(c.SP + 48, c.V0);
                mem.WriteU32(c.SP + 44, c.V1);
                c.RA = 0x801AE12C;
                ScaleMatrix(c, m);
            }
            c.A0 = c.S1;
            c.RA = 0x801AE134;
            SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 0x801AE13C;
            SetTransMatrix(c, m);
            c.A0 = 0x400;
            c.RA = 0x801AE144;
            SetGeomScreen(c, m);
            c.V0 = mem.ReadU32(c.S0);
            // The offset is the signed integer halves of the two positions, at 20 and 10.
            c.A0 = (uint)((int)(short)mem.ReadU16(c.V0 + 20));
            c.A1 = (uint)((int)(short)mem.ReadU16(c.V0 + 10));
            c.RA = 0x801AE15C;
            SetGeomOffset(c, m);
            c.V0 = mem.ReadU32(c.S0);
            // Corners use half the signed width at 28 and height at 30, rounded toward zero by
            // adding the sign bit before the shift, so a width of 7 gives -3 and 3. The vectors at
            // 56, 64, 72 and 80 are (-w/2,-h/2), (w/2,-h/2), (-w/2,h/2) and (w/2,h/2), each with a
            // zero third component.
            c.V0 = (uint)((int)(short)mem.ReadU16(c.V0 + 28));
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 56, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)((int)(short)mem.ReadU16(c.V0 + 30));
            mem.WriteU16(c.SP + 60, 0);
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 58, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 64, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)((int)(short)mem.ReadU16(c.V0 + 30));
            mem.WriteU16(c.SP + 68, 0);
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 66, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)((int)(short)mem.ReadU16(c.V0 + 28));
            c.V0 = 0x0 - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 72, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 76, 0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 74, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 28);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU16(c.SP + 80, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU16(c.V0 + 30);
            mem.WriteU16(c.SP + 84, 0);
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.SP + 82, (ushort)c.V0);
            c.V0 = c.SP + 56;
            // Each corner goes into Gte data registers 0 and 1 and is transformed by Rtps. The
            // projected screen XY from register 14 is stored at 8, 20, 32 and 44, twelve bytes
            // apart like the color groups.
            var gte_data = mem.ReadU32(c.V0);
            Gte.Write(0, gte_data);
            var gte_data1 = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_data1);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 8;
            var gte_data2 = Gte.Read(14);
            mem.WriteU32(c.V0, gte_data2);
            c.V0 = c.SP + 64;
            var gte_data3 = mem.ReadU32(c.V0);
            Gte.Write(0, gte_data3);
            var gte_data4 = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_data4);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 20;
            var gte_data5 = Gte.Read(14);
            mem.WriteU32(c.V0, gte_data5);
            c.V0 = c.SP + 72;
            var gte_data6 = mem.ReadU32(c.V0);
            Gte.Write(0, gte_data6);
            var gte_data7 = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_data7);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 32;
            var gte_data8 = Gte.Read(14);
            mem.WriteU32(c.V0, gte_data8);
            c.V0 = c.SP + 80;
            var gte_data9 = mem.ReadU32(c.V0);
            Gte.Write(0, gte_data9);
            var gte_data10 = mem.ReadU32(c.V0 + 4);
            Gte.Write(1, gte_data10);
            Gte.Rtps(12, false);
            c.V0 = c.S0 + 44;
            var gte_data11 = Gte.Read(14);
            mem.WriteU32(c.V0, gte_data11);
            c.RA = mem.ReadU32(c.SP + 140);
            c.S2 = mem.ReadU32(c.SP + 136);
            c.S1 = mem.ReadU32(c.SP + 132);
            c.S0 = mem.ReadU32(c.SP + 128);
            c.SP = c.SP + 144;
            return;
        }
    }
}
