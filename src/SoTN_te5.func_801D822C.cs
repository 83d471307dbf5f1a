/*
 * Entity routines that work through a CPU register context and a memory image, reading and writing
 * records at fixed offsets and calling each other and shared graphics routines after loading
 * argument registers. func_801D822C, func_801D8240 and func_801D925C end in the same code: a range
 * test on the halfword at offset 0x56 of the record in S2 picks one of two sets of values for its
 * fields at 0x10, 0x12, 0x46 and 0x47, then a 0xB0-byte stack frame pushed by the caller is
 * popped. TE5_EntityFrozenShadeCrystal does one-time setup for the entity passed in A0.
 * func_801D9334 sets projection, lighting and color state, then walks a linked chain of nodes and
 * fills each with projected vertex positions, a lit color and a value derived from RotAverage4's
 * result. Working data passes between steps through fixed addresses starting at 0x1F800000 and
 * through pointers kept in the stack frame.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_te5 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D822C(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if the memory passed in is not a PSMemory; each
        // method here reads and writes through it.
        var a = (PSMemory)m;
        c.A0 = a.ReadU16(c.S3 + 0x02);
        c.V0 = a.ReadU16(c.S2 + 0x02);
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 16;
        // Shifting left and then arithmetic right by 16 keeps only the low 16 bits of the
        // difference, sign-extended: 0x0005 minus 0x0010 gives 0xFFFFFFF5, which becomes
        // 0xFFF50000 and then 0xFFFFFFF5, that is -11.
        c.A0 = (uint)((int)c.A0 >> 16);
        // RA is loaded before each call with the address just after it, so callees see the same RA
        // a native call would leave.
        c.RA = 0x801D8248;
        func_801D774C(c, m);
        // S2 is the record passed to both following calls and is still used after them, so those
        // callees must leave S2 as they found it.
        c.A0 = c.S2;
        c.RA = 0x801D8250;
        func_801D760C(c, m);
        c.A0 = c.S2;
        c.RA = 0x801D8258;
        func_801C1AA4(c, m);
        c.V0 = a.ReadU16(c.S2 + 0x56);
        c.V0 = c.V0 - 0xA;
        // Subtracting 10 and comparing unsigned against 8 is one range test: only 10 through 17
        // give 1. A value of 20 gives 10, not below 8; 5 wraps to 0xFFFFFFFB, also not below 8.
        c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
        // Outside 10..17, byte 0x46 ends up 4, byte 0x47 gets 20, halfword 0x10 gets 0 and
        // halfword 0x12 gets 12.
        if (c.V0 == 0) {
            c.V0 = 0x6;
            c.V0 = 0x4;
            a.WriteU8(c.S2 + 0x46, (byte)c.V0);
            c.V0 = 0x14;
            a.WriteU8(c.S2 + 0x47, (byte)c.V0);
            c.V0 = 0xC;
            a.WriteU16(c.S2 + 0x10, 0x0);
            a.WriteU16(c.S2 + 0x12, (ushort)c.V0);
        }
        else {
            // Inside 10..17, bytes 0x46 and 0x47 get 6 and 12, halfword 0x10 gets 4 and halfword
            // 0x12 gets 0.
            c.V0 = 0x6;
            a.WriteU8(c.S2 + 0x46, (byte)c.V0);
            c.V0 = 0xC;
            a.WriteU8(c.S2 + 0x47, (byte)c.V0);
            c.V0 = 0x4;
            a.WriteU16(c.S2 + 0x10, (ushort)c.V0);
            a.WriteU16(c.S2 + 0x12, 0x0);
        }
        // Pops a 0xB0-byte frame this method never pushed: the caller's frame must already be on
        // the stack with RA, FP and S7..S0 saved from SP+0xAC down to SP+0x88.
        c.RA = a.ReadU32(c.SP + 0xAC);
        c.FP = a.ReadU32(c.SP + 0xA8);
        c.S7 = a.ReadU32(c.SP + 0xA4);
        c.S6 = a.ReadU32(c.SP + 0xA0);
        c.S5 = a.ReadU32(c.SP + 0x9C);
        c.S4 = a.ReadU32(c.SP + 0x98);
        c.S3 = a.ReadU32(c.SP + 0x94);
        c.S2 = a.ReadU32(c.SP + 0x90);
        c.S1 = a.ReadU32(c.SP + 0x8C);
        c.S0 = a.ReadU32(c.SP + 0x88);
        c.SP = c.SP + 0xB0;
        return;
    }

    /// <summary>
    /// Same work as func_801D822C without the subtraction: A0 must already hold the 16-bit value in
    /// its upper half, which the arithmetic shift on entry moves down sign-extended, so 0xFFF50000
    /// becomes 0xFFFFFFF5.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D8240(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801D8248;
        func_801D774C(c, m);
        c.A0 = c.S2;
        c.RA = 0x801D8250;
        func_801D760C(c, m);
        c.A0 = c.S2;
        c.RA = 0x801D8258;
        func_801C1AA4(c, m);
        c.V0 = a.ReadU16(c.S2 + 0x56);
        c.V0 = c.V0 - 0xA;
        c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 0x6;
            c.V0 = 0x4;
            a.WriteU8(c.S2 + 0x46, (byte)c.V0);
            c.V0 = 0x14;
            a.WriteU8(c.S2 + 0x47, (byte)c.V0);
            c.V0 = 0xC;
            a.WriteU16(c.S2 + 0x10, 0x0);
            a.WriteU16(c.S2 + 0x12, (ushort)c.V0);
        }
        else {
            c.V0 = 0x6;
            a.WriteU8(c.S2 + 0x46, (byte)c.V0);
            c.V0 = 0xC;
            a.WriteU8(c.S2 + 0x47, (byte)c.V0);
            c.V0 = 0x4;
            a.WriteU16(c.S2 + 0x10, (ushort)c.V0);
            a.WriteU16(c.S2 + 0x12, 0x0);
        }
        // Same precondition as above: the caller's 0xB0-byte frame with saved registers must be on
        // the stack.
        c.RA = a.ReadU32(c.SP + 0xAC);
        c.FP = a.ReadU32(c.SP + 0xA8);
        c.S7 = a.ReadU32(c.SP + 0xA4);
        c.S6 = a.ReadU32(c.SP + 0xA0);
        c.S5 = a.ReadU32(c.SP + 0x9C);
        c.S4 = a.ReadU32(c.SP + 0x98);
        c.S3 = a.ReadU32(c.SP + 0x94);
        c.S2 = a.ReadU32(c.SP + 0x90);
        c.S1 = a.ReadU32(c.SP + 0x8C);
        c.S0 = a.ReadU32(c.SP + 0x88);
        c.SP = c.SP + 0xB0;
        return;
    }

    /// <summary>
    /// Runs only the shared tail: the 10..17 range test on the halfword at S2+0x56, the matching
    /// field writes, and the pop of the caller's 0xB0-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D925C(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = a.ReadU16(c.S2 + 0x56);
        c.V0 = c.V0 - 0xA;
        c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 0x6;
            c.V0 = 0x4;
            a.WriteU8(c.S2 + 0x46, (byte)c.V0);
            c.V0 = 0x14;
            a.WriteU8(c.S2 + 0x47, (byte)c.V0);
            c.V0 = 0xC;
            a.WriteU16(c.S2 + 0x10, 0x0);
            a.WriteU16(c.S2 + 0x12, (ushort)c.V0);
        }
        else {
            c.V0 = 0x6;
            a.WriteU8(c.S2 + 0x46, (byte)c.V0);
            c.V0 = 0xC;
            a.WriteU8(c.S2 + 0x47, (byte)c.V0);
            c.V0 = 0x4;
            a.WriteU16(c.S2 + 0x10, (ushort)c.V0);
            a.WriteU16(c.S2 + 0x12, 0x0);
        }
        c.RA = a.ReadU32(c.SP + 0xAC);
        c.FP = a.ReadU32(c.SP + 0xA8);
        c.S7 = a.ReadU32(c.SP + 0xA4);
        c.S6 = a.ReadU32(c.SP + 0xA0);
        c.S5 = a.ReadU32(c.SP + 0x9C);
        c.S4 = a.ReadU32(c.SP + 0x98);
        c.S3 = a.ReadU32(c.SP + 0x94);
        c.S2 = a.ReadU32(c.SP + 0x90);
        c.S1 = a.ReadU32(c.SP + 0x8C);
        c.S0 = a.ReadU32(c.SP + 0x88);
        c.SP = c.SP + 0xB0;
        return;
    }

    /// <summary>
    /// Does work only while the halfword at A0+0x2C is zero; with a nonzero value it goes straight
    /// to the epilogue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_EntityFrozenShadeCrystal(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // A 0x18-byte frame saves S0 and RA at SP+0x10 and SP+0x14, because S0 carries the entity
        // pointer across the call and the call replaces RA.
        c.SP = c.SP - 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = a.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0) {
            // A0 becomes 0x80180914, the only argument TE5_InitializeEntity gets; the entity
            // pointer stays in S0.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x914;
            c.RA = 0x801D9310;
            TE5_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x3C);
            // ORing 0x6 sets bits 1 and 2 of the halfword at +0x3C and keeps its other bits.
            c.V0 = c.V0 | 0x6;
            a.WriteU16(c.S0 + 0x3C, (ushort)c.V0);
        }
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }

    /// <summary>
    /// Draws a linked chain of four-vertex nodes for the object at A0: sets projection and lighting
    /// state, then per node transforms four table vertices, lights one normal and writes screen
    /// positions, colors and a depth-derived halfword into the node.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D9334(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // A 0x90-byte frame: SP+0x10..0x24 carry RotAverage4's extra arguments, SP+0x28..0x60 hold
        // local pointers and a vector, SP+0x68..0x8C the saved registers.
        c.SP = c.SP - 0x90;
        a.WriteU32(c.SP + 0x74, c.S3);
        c.S3 = c.A0;
        c.A0 = 0x100;
        a.WriteU32(c.SP + 0x8C, c.RA);
        a.WriteU32(c.SP + 0x88, c.FP);
        a.WriteU32(c.SP + 0x84, c.S7);
        a.WriteU32(c.SP + 0x80, c.S6);
        a.WriteU32(c.SP + 0x7C, c.S5);
        a.WriteU32(c.SP + 0x78, c.S4);
        a.WriteU32(c.SP + 0x70, c.S2);
        a.WriteU32(c.SP + 0x6C, c.S1);
        a.WriteU32(c.SP + 0x68, c.S0);
        c.RA = 0x801D936C;
        SoTN_main.SetGeomScreen(c, m);
        // Working data sits at fixed addresses: vertex slots at 0x1F800000..+0x18, screen-position
        // outputs at +0x20..+0x2C, two more outputs at +0x30 and +0x34, an input color at +0x38, a
        // lit-color output at +0x3C and the matrix at +0x40.
        c.T2 = 0x1F800000;
        c.T2 = c.T2 | 0x30;
        a.WriteU32(c.SP + 0x58, c.T2);
        c.T2 = 0x1F800000;
        c.T2 = c.T2 | 0x34;
        c.S6 = 0x1F800000;
        c.S6 = c.S6 | 0x38;
        c.S5 = 0x1F800000;
        a.WriteU32(c.SP + 0x60, c.T2);
        // The halfwords at +0x02 and +0x06 are sign-extended before being passed as the screen
        // offset.
        c.A0 = (uint)(short)a.ReadU16(c.S3 + 0x02);
        c.A1 = (uint)(short)a.ReadU16(c.S3 + 0x06);
        c.S5 = c.S5 | 0x3C;
        c.RA = 0x801D93A0;
        SoTN_main.SetGeomOffset(c, m);
        c.T1 = 0x1F800000;
        c.T1 = c.T1 | 0x08;
        c.T0 = 0x1F800000;
        c.T0 = c.T0 | 0x10;
        c.A3 = 0x1F800000;
        c.A3 = c.A3 | 0x18;
        c.A2 = 0x1F800000;
        c.A2 = c.A2 | 0x20;
        c.A1 = 0x1F800000;
        c.A1 = c.A1 | 0x24;
        c.A0 = 0x1F800000;
        c.A0 = c.A0 | 0x28;
        c.V1 = 0x1F800000;
        c.V1 = c.V1 | 0x2C;
        c.V0 = 0x1F800000;
        // SP+0x28..0x34 point at the four vertex slots and SP+0x38..0x44 at the four
        // screen-position outputs; the loop reads these pointers back rather than rebuilding them.
        a.WriteU32(c.SP + 0x28, c.V0);
        a.WriteU32(c.SP + 0x2C, c.T1);
        a.WriteU32(c.SP + 0x30, c.T0);
        a.WriteU32(c.SP + 0x34, c.A3);
        a.WriteU32(c.SP + 0x38, c.A2);
        a.WriteU32(c.SP + 0x3C, c.A1);
        a.WriteU32(c.SP + 0x40, c.A0);
        a.WriteU32(c.SP + 0x44, c.V1);
        c.V0 = a.ReadU8(c.S3 + 0x88);
        c.S4 = 0x80180000;
        c.S4 = c.S4 + 0x28A8;
        // The three bytes at +0x88..+0x8A become the color at 0x1F800038 that NormalColorCol
        // lights.
        a.WriteU8(c.S6, (byte)c.V0);
        c.V0 = a.ReadU8(c.S3 + 0x89);
        c.A1 = 0x1F800000;
        c.At = 0x1F800000;
        a.WriteU8(c.At + 0x39, (byte)c.V0);
        c.V0 = a.ReadU8(c.S3 + 0x8A);
        c.S2 = 0x1000;
        c.At = 0x1F800000;
        // Starts the matrix at 0x1F800040 as identity, 0x1000 on the diagonal halfwords +0x40,
        // +0x48, +0x50 and zero elsewhere, so the two rotations apply only the angles at +0x7C and
        // +0x7E.
        a.WriteU16(c.At + 0x50, (ushort)c.S2);
        c.At = 0x1F800000;
        a.WriteU16(c.At + 0x48, (ushort)c.S2);
        c.At = 0x1F800000;
        a.WriteU16(c.At + 0x40, (ushort)c.S2);
        c.At = 0x1F800000;
        a.WriteU16(c.At + 0x4E, 0x0);
        c.At = 0x1F800000;
        a.WriteU16(c.At + 0x4C, 0x0);
        c.At = 0x1F800000;
        a.WriteU16(c.At + 0x4A, 0x0);
        c.At = 0x1F800000;
        a.WriteU16(c.At + 0x46, 0x0);
        c.At = 0x1F800000;
        a.WriteU16(c.At + 0x44, 0x0);
        c.At = 0x1F800000;
        a.WriteU16(c.At + 0x42, 0x0);
        c.At = 0x1F800000;
        a.WriteU8(c.At + 0x3A, (byte)c.V0);
        c.A0 = a.ReadU16(c.S3 + 0x7C);
        c.A1 = c.A1 | 0x40;
        c.RA = 0x801D9480;
        SoTN_main.RotMatrixY(c, m);
        c.A0 = a.ReadU16(c.S3 + 0x7E);
        c.A1 = c.V0;
        c.RA = 0x801D948C;
        SoTN_main.RotMatrixZ(c, m);
        // The matrix pointer returned in V0 stays in S0 for every matrix call below, so light,
        // rotation and color matrices are built one after another in the same block.
        c.S0 = c.V0;
        c.A0 = c.S0;
        c.RA = 0x801D9498;
        SoTN_main.SetLightMatrix(c, m);
        c.A0 = c.S0;
        c.V0 = a.ReadU16(c.S3 + 0x82);
        c.S1 = c.SP + 0x48;
        a.WriteU32(c.SP + 0x4C, c.V0);
        c.V0 = a.ReadU16(c.S3 + 0x80);
        c.A1 = c.S1;
        a.WriteU32(c.SP + 0x50, c.V0);
        // Scale vector: X and Z both take the halfword at +0x80, Y takes +0x82.
        a.WriteU32(c.SP + 0x48, c.V0);
        c.RA = 0x801D94BC;
        SoTN_main.ScaleMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801D94C4;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S0;
        c.A1 = c.S1;
        c.V0 = 0x100;
        // The same vector is reused as translation (0, 0, 0x100).
        a.WriteU32(c.SP + 0x4C, 0x0);
        a.WriteU32(c.SP + 0x48, 0x0);
        a.WriteU32(c.SP + 0x50, c.V0);
        c.RA = 0x801D94E0;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 0x801D94E8;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = c.S0;
        // The matrix is overwritten again as the color matrix: in all three rows the first column
        // is 0xFA00 (-0x600 as a signed halfword), the second 0x600 and the third 0x1000.
        c.V0 = 0xFFFFFA00;
        a.WriteU16(c.A0 + 0x0C, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x06, (ushort)c.V0);
        a.WriteU16(c.A0, (ushort)c.V0);
        c.V0 = 0x600;
        a.WriteU16(c.A0 + 0x0E, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x08, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x02, (ushort)c.V0);
        a.WriteU16(c.A0 + 0x10, (ushort)c.S2);
        a.WriteU16(c.A0 + 0x0A, (ushort)c.S2);
        a.WriteU16(c.A0 + 0x04, (ushort)c.S2);
        c.RA = 0x801D951C;
        SoTN_main.SetColorMatrix(c, m);
        c.A0 = 0x60;
        c.A1 = 0x60;
        c.A2 = 0x80;
        c.RA = 0x801D952C;
        // Background color 0x60, 0x60, 0x80 for the lighting NormalColorCol applies.
        SoTN_main.SetBackColor(c, m);
        c.V1 = a.ReadU32(c.S3 + 0x64);
        c.S1 = 0x80180000;
        c.S1 = c.S1 + 0x28C8;
        // The shifts and adds multiply the index at +0x64 by 52 (0x34): 2x+x, times 4, plus x,
        // times 4. Index 2 gives 0x68, so the first node is 0x80086B04.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6A9C;
        c.S0 = c.V0 + c.V1;
        if (c.S0 == 0) {
            c.FP = c.SP + 0x28;
        }
        else {
            c.FP = c.SP + 0x28;
            c.S7 = 0x80180000;
            c.S7 = c.S7 + 0x286C;
            // One pass per node. S4 and S1 walk their tables across passes without reset, so node
            // n uses the nth group of four index bytes and the nth three-halfword normal.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The inner loop runs exactly four times, S2 counting 0..3, filling one vertex
                // slot per pass.
                c.S2 = 0x0;
                c.A1 = c.FP;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = a.ReadU8(c.S4);
                    c.S4 = c.S4 + 0x1;
                    c.A0 = a.ReadU32(c.A1);
                    // Each index byte times 6 selects a three-halfword vertex in the table at
                    // 0x8018286C; byte 3 gives offset 18, address 0x8018287E. Its halfwords go to
                    // the slot whose address is stored at A1.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.S7;
                    c.V1 = a.ReadU16(c.V0);
                    c.V0 = c.V0 + 0x2;
                    a.WriteU16(c.A0, (ushort)c.V1);
                    c.A0 = a.ReadU32(c.A1);
                    c.V1 = a.ReadU16(c.V0);
                    c.S2 = c.S2 + 0x1;
                    a.WriteU16(c.A0 + 0x2, (ushort)c.V1);
                    c.V1 = a.ReadU32(c.A1);
                    c.V0 = a.ReadU16(c.V0 + 0x2);
                    a.WriteU16(c.V1 + 0x4, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A1 = c.A1 + 0x4;
                }
                c.A1 = c.A1 + 0x4;
                // Copies the four output pointers and the pointers to 0x1F800030 and 0x1F800034
                // into the outgoing argument area SP+0x10..0x24, after the four vertex pointers
                // passed in A0..A3.
                c.V0 = a.ReadU32(c.SP + 0x38);
                c.T2 = a.ReadU32(c.SP + 0x58);
                a.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x3C);
                a.WriteU32(c.SP + 0x14, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x40);
                a.WriteU32(c.SP + 0x18, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x44);
                a.WriteU32(c.SP + 0x20, c.T2);
                c.T2 = a.ReadU32(c.SP + 0x60);
                a.WriteU32(c.SP + 0x24, c.T2);
                a.WriteU32(c.SP + 0x1C, c.V0);
                c.A0 = a.ReadU32(c.SP + 0x28);
                c.A1 = a.ReadU32(c.SP + 0x2C);
                c.A2 = a.ReadU32(c.SP + 0x30);
                c.A3 = a.ReadU32(c.SP + 0x34);
                c.RA = 0x801D9618;
                SoTN_main.RotAverage4(c, m);
                // RotAverage4's result is kept in S2 for the halfword written at the end of the
                // pass.
                c.S2 = c.V0;
                // Loads the node's normal from S1 into the first vertex slot; this must follow
                // RotAverage4, since that slot held vertex 0 until then.
                c.V1 = a.ReadU32(c.SP + 0x28);
                c.V0 = a.ReadU16(c.S1);
                c.S1 = c.S1 + 0x2;
                a.WriteU16(c.V1, (ushort)c.V0);
                c.V1 = a.ReadU32(c.SP + 0x28);
                c.V0 = a.ReadU16(c.S1);
                c.S1 = c.S1 + 0x2;
                a.WriteU16(c.V1 + 0x2, (ushort)c.V0);
                c.V1 = a.ReadU32(c.SP + 0x28);
                c.V0 = a.ReadU16(c.S1);
                c.A1 = c.S6;
                a.WriteU16(c.V1 + 0x4, (ushort)c.V0);
                c.A0 = a.ReadU32(c.SP + 0x28);
                c.A2 = c.S5;
                c.RA = 0x801D9658;
                // Lights the normal at 0x1F800000 with the color at 0x1F800038, writing the result
                // to 0x1F80003C.
                SoTN_main.NormalColorCol(c, m);
                // Screen X and Y of the four vertices go to node offsets +0x08/+0x0A, +0x14/+0x16,
                // +0x20/+0x22 and +0x2C/+0x2E, a 12-byte stride per vertex.
                c.V0 = a.ReadU32(c.SP + 0x38);
                c.V0 = a.ReadU16(c.V0);
                a.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                c.V0 = a.ReadU32(c.SP + 0x3C);
                c.V0 = a.ReadU16(c.V0);
                a.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                c.V0 = a.ReadU32(c.SP + 0x40);
                c.V0 = a.ReadU16(c.V0);
                a.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                c.V0 = a.ReadU32(c.SP + 0x44);
                c.V0 = a.ReadU16(c.V0);
                a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                c.V0 = a.ReadU32(c.SP + 0x38);
                c.V0 = a.ReadU16(c.V0 + 0x2);
                a.WriteU16(c.S0 + 0x0A, (ushort)c.V0);
                c.V0 = a.ReadU32(c.SP + 0x3C);
                c.V0 = a.ReadU16(c.V0 + 0x2);
                a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                c.V0 = a.ReadU32(c.SP + 0x40);
                c.V0 = a.ReadU16(c.V0 + 0x2);
                a.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                c.V0 = a.ReadU32(c.SP + 0x44);
                c.V0 = a.ReadU16(c.V0 + 0x2);
                a.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
                // The one lit color is copied to all four vertex color bytes at +0x04, +0x10,
                // +0x1C and +0x28.
                c.V0 = a.ReadU8(c.S5);
                a.WriteU8(c.S0 + 0x28, (byte)c.V0);
                a.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                a.WriteU8(c.S0 + 0x10, (byte)c.V0);
                a.WriteU8(c.S0 + 0x4, (byte)c.V0);
                c.V0 = a.ReadU8(c.S5 + 0x1);
                a.WriteU8(c.S0 + 0x29, (byte)c.V0);
                a.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                a.WriteU8(c.S0 + 0x11, (byte)c.V0);
                a.WriteU8(c.S0 + 0x5, (byte)c.V0);
                c.V0 = a.ReadU8(c.S5 + 0x2);
                a.WriteU8(c.S0 + 0x2A, (byte)c.V0);
                a.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                a.WriteU8(c.S0 + 0x12, (byte)c.V0);
                a.WriteU8(c.S0 + 0x6, (byte)c.V0);
                c.V1 = a.ReadU16(c.S3 + 0x24);
                c.V0 = 0x37;
                a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = 0x1;
                a.WriteU8(c.S0 + 0x2B, (byte)c.V0);
                // Adding 0xFFBE acts as subtracting 0x42 in the 16 bits stored, so +0x26 gets the
                // halfword at +0x24 minus the result plus 0x42: with 0x80 and 0x30, 0x80 minus
                // 0xFFEE truncates to 0x92.
                c.V0 = 0xFFBE;
                c.V0 = c.S2 + c.V0;
                c.V1 = c.V1 - c.V0;
                a.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                // Follows the link in the node's first word; a zero link ends the chain.
                c.S0 = a.ReadU32(c.S0);
                if (c.S0 == 0) {
                    break;
                }
                // The third 2-byte step, so S1 moves six bytes per node.
                c.S1 = c.S1 + 0x2;
            }
            c.S1 = c.S1 + 0x2;
        }
        // Restores the registers saved on entry and releases the 0x90-byte frame.
        c.RA = a.ReadU32(c.SP + 0x8C);
        c.FP = a.ReadU32(c.SP + 0x88);
        c.S7 = a.ReadU32(c.SP + 0x84);
        c.S6 = a.ReadU32(c.SP + 0x80);
        c.S5 = a.ReadU32(c.SP + 0x7C);
        c.S4 = a.ReadU32(c.SP + 0x78);
        c.S3 = a.ReadU32(c.SP + 0x74);
        c.S2 = a.ReadU32(c.SP + 0x70);
        c.S1 = a.ReadU32(c.SP + 0x6C);
        c.S0 = a.ReadU32(c.SP + 0x68);
        c.SP = c.SP + 0x90;
        return;
    }
}
