/*
 * Refreshes the entry at A0 from the record its first word points to, then projects the entry's
 * four corners through the GTE. Flag bits in the entry's byte +0x2B enable an accumulate step
 * (0x08), extra X/Y rotation (0x20) and a scale (0x10). A matrix is built at SP+0x58 with the
 * SoTN_main helpers and loaded as the GTE rotation and translation. Four corners sized by the
 * record are then transformed and written back into the entry.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo3
{
    // SoTN overlay rbo3.
    // Reconstructs the unk prim entity transform state and applies it.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkPrimHelper_rbo3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // Frame of 0x90 bytes with S0 to S2 and RA saved at +0x80 to +0x8C. S0 holds the entry for
        // the whole call.
        c.SP -= 0x90;
        mem.WriteU32(c.SP + 0x80, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x8c, c.RA);
        mem.WriteU32(c.SP + 0x88, c.S2);
        mem.WriteU32(c.SP + 0x84, c.S1);

        c.A1 = 0x80190000;
        c.A1 = c.A1 + 4188;
        // Copies 8 bytes from 0x80190000 + 4188 to SP+0x78 using left/right word pairs, which
        // allow an unaligned source. This copy is the vector passed to RotMatrix in A0.
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 0x3);
        c.V0 = mem.ReadWordRight(c.V0, c.A1 + 0x0);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 0x7);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 0x4);
        mem.WriteWordLeft(c.SP + 0x7b, c.V0);
        mem.WriteWordRight(c.SP + 0x78, c.V0);
        mem.WriteWordLeft(c.SP + 0x7f, c.V1);
        mem.WriteWordRight(c.SP + 0x7c, c.V1);

        c.V0 = mem.ReadU8(c.S0 + 0x2b);
        c.V0 = c.V0 & 0x8;
        if (c.V0 == 0)
        {
            c.A1 = c.SP + 0x78;
        }
        else
        {
            // The record halfwords +0x16 (low) and +0x14 (high) are joined in a stack word, the
            // record word +0xC is added, and the halves are written back. For example, +0x14 = 2
            // and +0x16 = 0x8000, plus 0x8000, gives 3 and 0. The record word +0x10 is then added
            // to +0x8.
            c.A1 = c.SP + 0x78;
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 0x14);
            mem.WriteU16(c.SP + 0x12, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 0x16);
            mem.WriteU16(c.SP + 0x10, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU32(c.SP + 0x10);
            c.V1 = mem.ReadU32(c.V1 + 0xc);
            c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
            mem.WriteU32(c.SP + 0x10, c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.SP + 0x12);
            mem.WriteU16(c.V1 + 0x14, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.SP + 0x10);
            mem.WriteU16(c.V1 + 0x16, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU32(c.V1 + 0x8);
            c.A0 = mem.ReadU32(c.V1 + 0x10);
            c.V0 = (c.V0 + c.A0) & 0xFFFFFFFF;
            mem.WriteU32(c.V1 + 0x8, c.V0);
        }

        c.V0 = mem.ReadU32(c.S0);
        c.A0 = c.A1;
        // The record byte +0x2A is copied into bytes +4 to +6 of each of the entry's four 12-byte
        // groups, using halfword V | V << 8 plus one byte. A value of 0x80 fills all three bytes
        // with 0x80.
        c.V1 = mem.ReadU8(c.V0 + 0x2a);
        c.S1 = (c.SP + 0x58);
        c.V0 = (c.V1 << 8) & 0xFFFFFFFF;
        c.V0 = c.V1 | c.V0;
        mem.WriteU16(c.S0 + 0x28, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x1c, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x04, (ushort)c.V0);
        mem.WriteU8(c.S0 + 0x2a, (byte)c.V1);
        mem.WriteU8(c.S0 + 0x1e, (byte)c.V1);
        mem.WriteU8(c.S0 + 0x12, (byte)c.V1);
        mem.WriteU8(c.S0 + 0x06, (byte)c.V1);
        // SP+0x28 becomes the three-word vector (0, 0, 0x400 - record +0x18) that TransMatrix
        // consumes.
        mem.WriteU32(c.SP + 0x28, 0);
        mem.WriteU32(c.SP + 0x2c, 0);
        c.V0 = mem.ReadU32(c.S0);
        c.A1 = c.S1;
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x18);
        c.V0 = 0x400;
        c.V0 = (c.V0 - c.V1) & 0xFFFFFFFF;
        mem.WriteU32(c.SP + 0x30, c.V0);
        c.RA = 0x8019e340;
        SoTN_main.RotMatrix(c, m);
        // Bit 0x20 adds rotations about X and Y by the record's signed +0x2C and +0x2E.
        c.V0 = mem.ReadU8(c.S0 + 0x2b);
        c.V0 = c.V0 & 0x20;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = mem.ReadU16(c.V0 + 0x2c);
            c.A1 = c.S1;
            mem.WriteU16(c.SP + 0x20, (ushort)c.A0);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU16(c.V0 + 0x2e);
            c.A0 = (uint)((int)c.A0 >> 16);
            mem.WriteU16(c.SP + 0x22, (ushort)c.V0);
            c.RA = 0x8019e380;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 0x22);
            c.A1 = c.S1;
            c.RA = 0x8019e38c;
            SoTN_main.RotMatrixY(c, m);
        }

        // Rotation about Z by the record's signed +0x1A follows on every path, then the
        // translation from SP+0x28 is applied.
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 0x1a);
        c.A1 = c.S1;
        c.A0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        mem.WriteU16(c.SP + 0x24, (ushort)c.V0);
        c.RA = 0x8019e3ac;
        SoTN_main.RotMatrixZ(c, m);
        c.A0 = c.S1;
        c.S2 = (c.SP + 0x28);
        c.A1 = c.S2;
        c.RA = 0x8019e3bc;
        SoTN_main.TransMatrix(c, m);
        c.V0 = mem.ReadU8(c.S0 + 0x2b);
        c.V0 = c.V0 & 0x10;
        // Bit 0x10 reuses SP+0x28 as a scale vector (record +0x20, record +0x22, 0x1000). This
        // works because TransMatrix has already read the translation.
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x20);
            mem.WriteU32(c.SP + 0x28, c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = c.S2;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 0x22);
            c.V0 = 0x1000;
            mem.WriteU32(c.SP + 0x30, c.V0);
            mem.WriteU32(c.SP + 0x2c, c.V1);
            c.RA = 0x8019e400;
            SoTN_main.ScaleMatrix(c, m);
        }

        // The finished matrix is loaded as the GTE rotation and translation. Screen distance 0x400
        // and the offset (record +0x14, record +0x0A) are set before any projection.
        c.A0 = c.S1;
        c.RA = 0x8019e408;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S1;
        c.RA = 0x8019e410;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 0x400;
        c.RA = 0x8019e418;
        SoTN_main.SetGeomScreen(c, m);
        c.V0 = mem.ReadU32(c.S0);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x14);
        c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0xA);
        c.RA = 0x8019e430;
        SoTN_main.SetGeomOffset(c, m);

        // Four corner vectors at SP+0x38, +0x40, +0x48 and +0x50 use w = record +0x1C and h =
        // record +0x1E, with z = 0: (-w/2, -h/2), (w/2, -h/2), (-w/2, h/2), (w/2, h/2). Halving
        // adds the sign bit before the arithmetic shift, so it truncates toward zero: w = 5 gives
        // -2 and 2, not -3.
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1C);
        c.V0 = (0 - c.V0) & 0xFFFFFFFF;
        c.V1 = (c.V0 >> 31) & 0xFFFFFFFF;
        c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x38, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1E);
        mem.WriteU16(c.SP + 0x3c, 0);
        c.V0 = (0 - c.V0) & 0xFFFFFFFF;
        c.V1 = (c.V0 >> 31) & 0xFFFFFFFF;
        c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x3a, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 0x1C);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = (c.V1 + c.V0) & 0xFFFFFFFF;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.SP + 0x40, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1E);
        mem.WriteU16(c.SP + 0x44, 0);
        c.V0 = (0 - c.V0) & 0xFFFFFFFF;
        c.V1 = (c.V0 >> 31) & 0xFFFFFFFF;
        c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x42, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x1C);
        c.V0 = (0 - c.V0) & 0xFFFFFFFF;
        c.V1 = (c.V0 >> 31) & 0xFFFFFFFF;
        c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x48, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU16(c.V0 + 0x1E);
        mem.WriteU16(c.SP + 0x4c, 0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = (c.V1 >> 31) & 0xFFFFFFFF;
        c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x4a, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 0x1C);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = (c.V1 + c.V0) & 0xFFFFFFFF;
        c.V1 = (uint)((int)c.V1 >> 1);
        mem.WriteU16(c.SP + 0x50, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU16(c.V0 + 0x1E);
        mem.WriteU16(c.SP + 0x54, 0);
        c.V1 = c.V1 << 16;
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = (c.V1 >> 31) & 0xFFFFFFFF;
        c.V0 = (c.V0 + c.V1) & 0xFFFFFFFF;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU16(c.SP + 0x52, (ushort)c.V0);
        // Each corner is loaded into GTE registers 0 and 1 (VXY0, VZ0) and projected with RTPS.
        // The screen coordinate in register 14 (SXY2) is stored as a word at the entry's +0x8,
        // +0x14, +0x20 and +0x2C, in that order.
        c.V0 = (c.SP + 0x38);
        uint r0 = mem.ReadU32(c.V0);
        Gte.Write(0, r0);
        uint r1 = mem.ReadU32((c.V0 + 4));
        Gte.Write(1, r1);
        Gte.Rtps(12, false);
        c.V0 = (c.S0 + 0x8);
        uint r14 = Gte.Read(14);
        mem.WriteU32(c.V0, r14);
        c.V0 = (c.SP + 0x40);
        uint r00 = mem.ReadU32(c.V0);
        Gte.Write(0, r00);
        uint r11 = mem.ReadU32((c.V0 + 4));
        Gte.Write(1, r11);
        Gte.Rtps(12, false);
        c.V0 = (c.S0 + 0x14);
        uint r141 = Gte.Read(14);
        mem.WriteU32(c.V0, r141);
        c.V0 = (c.SP + 0x48);
        uint r02 = mem.ReadU32(c.V0);
        Gte.Write(0, r02);
        uint r12 = mem.ReadU32((c.V0 + 4));
        Gte.Write(1, r12);
        Gte.Rtps(12, false);
        c.V0 = (c.S0 + 0x20);
        uint r142 = Gte.Read(14);
        mem.WriteU32(c.V0, r142);
        c.V0 = (c.SP + 0x50);
        uint r03 = mem.ReadU32(c.V0);
        Gte.Write(0, r03);
        uint r13 = mem.ReadU32((c.V0 + 4));
        Gte.Write(1, r13);
        Gte.Rtps(12, false);
        c.V0 = (c.S0 + 0x2c);
        uint r143 = Gte.Read(14);
        mem.WriteU32(c.V0, r143);
        c.RA = mem.ReadU32(c.SP + 0x8c);
        c.S2 = mem.ReadU32(c.SP + 0x88);
        c.S1 = mem.ReadU32(c.SP + 0x84);
        c.S0 = mem.ReadU32(c.SP + 0x80);
        c.SP += 0x90;
    }
}
