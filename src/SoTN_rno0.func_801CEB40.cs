/*
 * Builds jointed chains of quads. func_801CEEB4, func_801CF08C and func_801CF24C each start from a
 * two-word point, walk a list of 16-bit angles, and use func_801CEB40 to step a copy of the point
 * a signed distance along each angle to find the next joint. For every segment, func_801CEBF0
 * writes four x,y halfword pairs into a record, pushing the two joints sideways by per-corner
 * widths scaled by the cosine and sine of the segment's angle. Both helpers read the halfword at
 * offset 20 of the object whose address is stored at 0x8006C3B8; when it is nonzero, the step
 * angle is negated and the sideways x offsets change sign. The builders set halfword +50 of each
 * filled record to 2, follow the word at offset 0 to the next record, return that next record in
 * V0, and write the chain's final joint to the buffer passed in A1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_rno0 {

/// <summary>
/// Copies the two words at A0 to A3, then subtracts (A1 × rsin(angle)) &lt;&lt; 4 from the first
/// word and adds (A1 × rcos(angle)) &lt;&lt; 4 to the second, where the angle is A2, negated when
/// the flag is set. Example: A1 = 3 and a sine of 4096 lower the first word by 3 × 4096 &lt;&lt; 4
/// = 0x30000, which is 3 in its high halfword.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801CEB40(CpuContext c, IMemory m) {
    PSMemory p = (PSMemory)m;
    // The 32-byte frame saves S0 to S2 and RA, which are restored at the end, because S0 to S2
    // carry the angle, length and destination across the rsin and rcos calls.
    c.SP -= 32;
    // 0x80070000 - 0x3C48 = 0x8006C3B8; the word there is a pointer, and the halfword at +20 of
    // its target decides whether the angle is negated.
    c.V0 = 0x80070000;
    c.V0 = p.ReadU32(c.V0 - 0x3C48);
    c.T0 = c.A0;
    p.WriteU32(c.SP + 24, c.S2);
    c.S2 = c.A1;
    p.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A3;
    p.WriteU32(c.SP + 28, c.RA);
    p.WriteU32(c.SP + 16, c.S0);
    c.V0 = p.ReadU16(c.V0 + 20);
    if (c.V0 == 0) {
        c.S0 = c.A2;
    } else {
        c.S0 = c.A2;
        // With a nonzero flag the angle is negated: 0x400 becomes 0xFFFFFC00, which the sign
        // extension below keeps as -1024.
        c.S0 = 0 - c.A2;
    }
    // Both words are copied before either is updated, so the source and destination may be the
    // same buffer, as the chain builders often pass.
    c.V0 = p.ReadU32(c.T0);
    c.V1 = p.ReadU32(c.T0 + 4);
    p.WriteU32(c.S1, c.V0);
    p.WriteU32(c.S1 + 4, c.V1);
    // Only the low 16 bits of the angle are used, sign-extended: 0xFFF0 becomes 0xFFFFFFF0 (-16).
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x801CEB9C;
    SoTN_main.rsin(c, m);
    // LO keeps the low 32 bits of length × sine. A negative length, such as -14 from the builders,
    // moves the point the opposite way.
    c.LO = (uint)((int)c.S2 * (int)c.V0);
    c.HI = (uint)(((long)(int)c.S2 * (int)c.V0) >> 32);
    c.A0 = c.S0;
    c.V1 = p.ReadU32(c.S1);
    c.V0 = c.LO;
    c.V0 = c.V0 << 4;
    // The first word decreases by the sine term, while the second word, below, increases by the
    // cosine term.
    c.V1 = c.V1 - c.V0;
    p.WriteU32(c.S1, c.V1);
    c.RA = 0x801CEBBC;
    SoTN_main.rcos(c, m);
    c.LO = (uint)((int)c.S2 * (int)c.V0);
    c.HI = (uint)(((long)(int)c.S2 * (int)c.V0) >> 32);
    c.V1 = p.ReadU32(c.S1 + 4);
    c.V0 = c.LO;
    c.V0 = c.V0 << 4;
    c.V0 = c.V0 + c.V1;
    p.WriteU32(c.S1 + 4, c.V0);
    c.RA = p.ReadU32(c.SP + 28);
    c.S2 = p.ReadU32(c.SP + 24);
    c.S1 = p.ReadU32(c.SP + 20);
    c.S0 = p.ReadU32(c.SP + 16);
    c.SP += 32;
    return;
}

/// <summary>
/// Fills one quad in the record given as the seventh argument. Corners 0 and 1 start from point A0
/// and corners 2 and 3 from point A3, with x at +8, +20, +32, +44 and y 2 bytes after each. Corners
/// 0 and 1 use angle A1 and the two widths at A2; corners 2 and 3 use the fifth argument's angle
/// and the widths at the sixth. Each y moves by (width × rsin) &gt;&gt; 12 and each x by (width ×
/// rcos) &gt;&gt; 12; the first corner of a pair subtracts and the second adds.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801CEBF0(CpuContext c, IMemory m) {
    PSMemory p = (PSMemory)m;
    // In the 48-byte frame, the caller's stack arguments at its SP+16, +20 and +24 are read at
    // +64, +68 and +72 (48 + 16 = 64).
    c.SP -= 48;
    p.WriteU32(c.SP + 20, c.S1);
    c.S1 = p.ReadU32(c.SP + 72);
    p.WriteU32(c.SP + 44, c.RA);
    p.WriteU32(c.SP + 40, c.S6);
    p.WriteU32(c.SP + 36, c.S5);
    p.WriteU32(c.SP + 32, c.S4);
    p.WriteU32(c.SP + 28, c.S3);
    p.WriteU32(c.SP + 24, c.S2);
    p.WriteU32(c.SP + 16, c.S0);
    // Offset +2 is the high halfword of the point's first word, so the low 16 bits that
    // func_801CEB40 accumulates are dropped. Each value seeds two corners.
    c.V0 = p.ReadU16(c.A0 + 2);
    p.WriteU16(c.S1 + 20, (ushort)c.V0);
    p.WriteU16(c.S1 + 8, (ushort)c.V0);
    c.V0 = p.ReadU16(c.A0 + 6);
    p.WriteU16(c.S1 + 22, (ushort)c.V0);
    p.WriteU16(c.S1 + 10, (ushort)c.V0);
    c.V0 = p.ReadU16(c.A3 + 2);
    c.S3 = c.A2;
    p.WriteU16(c.S1 + 44, (ushort)c.V0);
    p.WriteU16(c.S1 + 32, (ushort)c.V0);
    c.V0 = p.ReadU16(c.A3 + 6);
    c.S5 = c.A1;
    p.WriteU16(c.S1 + 46, (ushort)c.V0);
    p.WriteU16(c.S1 + 34, (ushort)c.V0);
    // S2 is the angle for corners 2 and 3 (fifth argument), and S4 points to their width pair
    // (sixth).
    c.S2 = p.ReadU32(c.SP + 64);
    c.V0 = 0x80070000;
    c.V0 = p.ReadU32(c.V0 - 0x3C48);
    c.S4 = p.ReadU32(c.SP + 68);
    c.V0 = p.ReadU16(c.V0 + 20);
    // The branches differ only in the signs of the x offsets. With the flag zero, corners 0 and 2
    // subtract and corners 1 and 3 add; a nonzero flag swaps them.
    if (c.V0 == 0) {
        c.S6 = c.S2;
        c.S0 = c.A1 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        // A0 is set again from S0 before each call because the callee may change argument
        // registers.
        c.A0 = c.S0;
        c.RA = 0x801CED38;
        SoTN_main.rcos(c, m);
        // The width is read as signed 16 bits, and the product >> 12 is an arithmetic divide by
        // 4096. For example, width 6 and cosine 4096 give 6 × 4096 >> 12 = 6.
        c.V1 = (uint)(short)p.ReadU16(c.S3);
        c.LO = (uint)((int)c.V1 * (int)c.V0);
        c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
        c.A0 = c.S0;
        c.V1 = p.ReadU16(c.S1 + 8);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        p.WriteU16(c.S1 + 8, (ushort)c.V1);
        c.RA = 0x801CED60;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)p.ReadU16(c.S3 + 2);
        c.LO = (uint)((int)c.V1 * (int)c.V0);
        c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
        c.S0 = c.S2 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V1 = p.ReadU16(c.S1 + 20);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        p.WriteU16(c.S1 + 20, (ushort)c.V1);
        c.RA = 0x801CED90;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)p.ReadU16(c.S4);
        c.LO = (uint)((int)c.V1 * (int)c.V0);
        c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
        c.A0 = c.S0;
        c.V1 = p.ReadU16(c.S1 + 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        p.WriteU16(c.S1 + 32, (ushort)c.V1);
        c.RA = 0x801CEDB8;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)p.ReadU16(c.S4 + 2);
        c.LO = (uint)((int)c.V1 * (int)c.V0);
        c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
        c.V1 = p.ReadU16(c.S1 + 44);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        // Corner 3's x result is stored after the branch, shared by both paths.
        c.V1 = c.V1 + c.V0;
    } else {
        c.S6 = c.S2;
        c.S0 = c.A1 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801CEC88;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)p.ReadU16(c.S3);
        c.LO = (uint)((int)c.V1 * (int)c.V0);
        c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
        c.A0 = c.S0;
        c.V1 = p.ReadU16(c.S1 + 8);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        p.WriteU16(c.S1 + 8, (ushort)c.V1);
        c.RA = 0x801CECB0;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)p.ReadU16(c.S3 + 2);
        c.LO = (uint)((int)c.V1 * (int)c.V0);
        c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
        c.S0 = c.S2 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V1 = p.ReadU16(c.S1 + 20);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        p.WriteU16(c.S1 + 20, (ushort)c.V1);
        c.RA = 0x801CECE0;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)p.ReadU16(c.S4);
        c.LO = (uint)((int)c.V1 * (int)c.V0);
        c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
        c.A0 = c.S0;
        c.V1 = p.ReadU16(c.S1 + 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        p.WriteU16(c.S1 + 32, (ushort)c.V1);
        c.RA = 0x801CED08;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)p.ReadU16(c.S4 + 2);
        c.LO = (uint)((int)c.V1 * (int)c.V0);
        c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
        c.V1 = p.ReadU16(c.S1 + 44);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
    }
    p.WriteU16(c.S1 + 44, (ushort)c.V1);
    // The y pass uses rsin with the same signs whatever the flag: corners 0 and 2 subtract, and
    // corners 1 and 3 add.
    c.S0 = c.S5 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 0x801CEDE8;
    SoTN_main.rsin(c, m);
    c.V1 = (uint)(short)p.ReadU16(c.S3);
    c.LO = (uint)((int)c.V1 * (int)c.V0);
    c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
    c.A0 = c.S0;
    c.V1 = p.ReadU16(c.S1 + 10);
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 12);
    c.V1 = c.V1 - c.V0;
    p.WriteU16(c.S1 + 10, (ushort)c.V1);
    c.RA = 0x801CEE10;
    SoTN_main.rsin(c, m);
    c.V1 = (uint)(short)p.ReadU16(c.S3 + 2);
    c.LO = (uint)((int)c.V1 * (int)c.V0);
    c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
    // Switches to the second angle for corners 2 and 3.
    c.S0 = c.S6 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.V1 = p.ReadU16(c.S1 + 22);
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 12);
    c.V1 = c.V1 + c.V0;
    p.WriteU16(c.S1 + 22, (ushort)c.V1);
    c.RA = 0x801CEE40;
    SoTN_main.rsin(c, m);
    c.V1 = (uint)(short)p.ReadU16(c.S4);
    c.LO = (uint)((int)c.V1 * (int)c.V0);
    c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
    c.A0 = c.S0;
    c.V1 = p.ReadU16(c.S1 + 34);
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 12);
    c.V1 = c.V1 - c.V0;
    p.WriteU16(c.S1 + 34, (ushort)c.V1);
    c.RA = 0x801CEE68;
    SoTN_main.rsin(c, m);
    c.V1 = (uint)(short)p.ReadU16(c.S4 + 2);
    c.LO = (uint)((int)c.V1 * (int)c.V0);
    c.HI = (uint)(((long)(int)c.V1 * (int)c.V0) >> 32);
    c.V1 = p.ReadU16(c.S1 + 46);
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 12);
    c.V1 = c.V1 + c.V0;
    p.WriteU16(c.S1 + 46, (ushort)c.V1);
    c.RA = p.ReadU32(c.SP + 44);
    c.S6 = p.ReadU32(c.SP + 40);
    c.S5 = p.ReadU32(c.SP + 36);
    c.S4 = p.ReadU32(c.SP + 32);
    c.S3 = p.ReadU32(c.SP + 28);
    c.S2 = p.ReadU32(c.SP + 24);
    c.S1 = p.ReadU32(c.SP + 20);
    c.S0 = p.ReadU32(c.SP + 16);
    c.SP += 48;
    return;
}

/// <summary>
/// Builds a three-segment chain from the point at A0 into the records starting at A3, reading
/// angles from A2, then A2 - 2, then A2 - 4. Steps are -14 and +3 on the first angle, -12 and -4 on
/// the second, and +5 and -22 on the third. Each quad runs from the new joint to the previous one,
/// with width pairs (6,6)/(10,8), (6,6)/(6,6) and (8,8)/(10,10). The end joint goes to A1, and V0
/// returns the record after the third.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801CEEB4(CpuContext c, IMemory m) {
    PSMemory p = (PSMemory)m;
    // In the 104-byte frame, func_801CEBF0's stack arguments sit at +16 to +24, the width pairs at
    // +32 and +40, and two joint buffers at +48 and +56; saved registers fill +64 to +100.
    c.SP -= 104;
    p.WriteU32(c.SP + 68, c.S1);
    c.S1 = c.A0;
    p.WriteU32(c.SP + 92, c.S7);
    c.S7 = c.A1;
    p.WriteU32(c.SP + 80, c.S4);
    c.S4 = c.A2;
    p.WriteU32(c.SP + 72, c.S2);
    c.S2 = c.A3;
    p.WriteU32(c.SP + 100, c.RA);
    p.WriteU32(c.SP + 96, c.FP);
    p.WriteU32(c.SP + 88, c.S6);
    p.WriteU32(c.SP + 84, c.S5);
    p.WriteU32(c.SP + 76, c.S3);
    p.WriteU32(c.SP + 64, c.S0);
    // Reads the first angle, then moves S4 back one halfword so the next angle comes from the
    // entry before.
    c.S0 = p.ReadU16(c.S4);
    c.S4 -= 2;
    // This is -14 as a 32-bit value.
    c.A1 = 0xFFFFFFF2;
    c.S5 = c.SP + 48;
    c.A3 = c.S5;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A2 = c.S0;
    c.RA = 0x801CEF14;
    // A0 is still the starting point, so joint 1 lands in the buffer at SP+48.
    func_801CEB40(c, m);
    c.A0 = c.S5;
    c.A1 = c.S0;
    c.A2 = c.SP + 32;
    c.A3 = c.S1;
    c.S3 = 6;
    c.FP = 10;
    c.V1 = 8;
    // Width pairs for segment 1: (6,6) for the new joint's corners and (10,8) for the start
    // point's.
    p.WriteU16(c.SP + 32, (ushort)c.S3);
    p.WriteU16(c.SP + 34, (ushort)c.S3);
    p.WriteU16(c.SP + 40, (ushort)c.FP);
    p.WriteU16(c.SP + 42, (ushort)c.V1);
    c.V1 = 2;
    c.S6 = c.SP + 40;
    p.WriteU16(c.S2 + 50, (ushort)c.V1);
    // Stack arguments: the second angle (equal to the first here), the second width pair's
    // address, and the record.
    p.WriteU32(c.SP + 16, c.S0);
    p.WriteU32(c.SP + 20, c.S6);
    p.WriteU32(c.SP + 24, c.S2);
    c.RA = 0x801CEF5C;
    func_801CEBF0(c, m);
    // Joint 1 moves +3 in place along the same angle, so segment 2 starts at a net step of -14 + 3
    // = -11 from the start.
    c.A0 = c.S5;
    c.A1 = 3;
    c.A2 = c.S0;
    // Follows the link word at offset 0 of the filled record to the next record.
    c.S2 = p.ReadU32(c.S2);
    c.A3 = c.S5;
    c.RA = 0x801CEF74;
    func_801CEB40(c, m);
    c.S0 = p.ReadU16(c.S4);
    c.S4 -= 2;
    c.A0 = c.S5;
    c.A1 = 0xFFFFFFF4;
    c.S1 = c.SP + 56;
    c.A3 = c.S1;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A2 = c.S0;
    c.RA = 0x801CEF9C;
    func_801CEB40(c, m);
    c.A0 = c.S1;
    c.A1 = c.S0;
    c.A2 = c.SP + 32;
    c.A3 = c.S5;
    p.WriteU16(c.SP + 32, (ushort)c.S3);
    p.WriteU16(c.SP + 34, (ushort)c.S3);
    p.WriteU16(c.SP + 40, (ushort)c.S3);
    p.WriteU16(c.SP + 42, (ushort)c.S3);
    p.WriteU32(c.SP + 16, c.S0);
    p.WriteU32(c.SP + 20, c.S6);
    p.WriteU32(c.SP + 24, c.S2);
    c.RA = 0x801CEFCC;
    func_801CEBF0(c, m);
    // Joint 2 is pulled in place by -4 on the second angle, then moved +5 on the third before the
    // final -22 step into A1's buffer.
    c.A0 = c.S1;
    c.A1 = 0xFFFFFFFC;
    c.A2 = c.S0;
    c.V1 = 2;
    p.WriteU16(c.S2 + 50, (ushort)c.V1);
    c.S2 = p.ReadU32(c.S2);
    c.A3 = c.S1;
    c.RA = 0x801CEFEC;
    func_801CEB40(c, m);
    c.A0 = c.S1;
    c.A1 = 5;
    // The third angle is read without stepping S4 again.
    c.S0 = (uint)(short)p.ReadU16(c.S4);
    c.A3 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801CF004;
    func_801CEB40(c, m);
    c.A0 = c.S1;
    c.A1 = 0xFFFFFFEA;
    c.A2 = c.S0;
    c.A3 = c.S7;
    c.RA = 0x801CF018;
    func_801CEB40(c, m);
    c.A0 = c.S7;
    c.A1 = c.S0;
    c.A2 = c.SP + 32;
    c.A3 = c.S1;
    c.V1 = 8;
    p.WriteU16(c.SP + 32, (ushort)c.V1);
    p.WriteU16(c.SP + 34, (ushort)c.V1);
    p.WriteU16(c.SP + 40, (ushort)c.FP);
    p.WriteU16(c.SP + 42, (ushort)c.FP);
    // A1 holds the third angle here, so both corner pairs of segment 3 use it.
    p.WriteU32(c.SP + 16, c.A1);
    p.WriteU32(c.SP + 20, c.S6);
    p.WriteU32(c.SP + 24, c.S2);
    c.RA = 0x801CF04C;
    func_801CEBF0(c, m);
    // V0 returns the link word of the third record, which is the record after the three filled.
    c.V0 = p.ReadU32(c.S2);
    c.V1 = 2;
    p.WriteU16(c.S2 + 50, (ushort)c.V1);
    c.RA = p.ReadU32(c.SP + 100);
    c.FP = p.ReadU32(c.SP + 96);
    c.S7 = p.ReadU32(c.SP + 92);
    c.S6 = p.ReadU32(c.SP + 88);
    c.S5 = p.ReadU32(c.SP + 84);
    c.S4 = p.ReadU32(c.SP + 80);
    c.S3 = p.ReadU32(c.SP + 76);
    c.S2 = p.ReadU32(c.SP + 72);
    c.S1 = p.ReadU32(c.SP + 68);
    c.S0 = p.ReadU32(c.SP + 64);
    c.SP += 104;
    return;
}

/// <summary>
/// Works like func_801CEEB4, but reads angles forward from A2, A2 + 2 and A2 + 4. Steps are 22 and
/// -5 on the first angle, 4 and 12 on the second, and -3 and 14 on the third. Each quad runs from
/// the earlier joint to the new one, with width pairs (8,8)/(10,10), (6,6)/(6,6) and (6,6)/(10,8).
/// The end joint goes to A1, and V0 returns the record after the three filled.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801CF08C(CpuContext c, IMemory m) {
    PSMemory p = (PSMemory)m;
    c.SP -= 104;
    p.WriteU32(c.SP + 76, c.S3);
    c.S3 = c.A0;
    p.WriteU32(c.SP + 92, c.S7);
    c.S7 = c.A1;
    p.WriteU32(c.SP + 80, c.S4);
    c.S4 = c.A2;
    p.WriteU32(c.SP + 72, c.S2);
    c.S2 = c.A3;
    p.WriteU32(c.SP + 100, c.RA);
    p.WriteU32(c.SP + 96, c.FP);
    p.WriteU32(c.SP + 88, c.S6);
    p.WriteU32(c.SP + 84, c.S5);
    p.WriteU32(c.SP + 68, c.S1);
    p.WriteU32(c.SP + 64, c.S0);
    // Reads the first angle, then advances S4 so the next angle is the following entry.
    c.S0 = (uint)(short)p.ReadU16(c.S4);
    c.S4 += 2;
    c.A1 = 0x16;
    c.S1 = c.SP + 48;
    c.A3 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801CF0E4;
    func_801CEB40(c, m);
    c.A0 = c.S3;
    c.A1 = c.S0;
    c.A2 = c.SP + 32;
    c.A3 = c.S1;
    c.FP = 8;
    c.V1 = 10;
    p.WriteU16(c.SP + 40, (ushort)c.V1);
    c.S6 = c.SP + 40;
    p.WriteU16(c.SP + 32, (ushort)c.FP);
    p.WriteU16(c.SP + 34, (ushort)c.FP);
    p.WriteU16(c.SP + 42, (ushort)c.V1);
    p.WriteU32(c.SP + 16, c.S0);
    p.WriteU32(c.SP + 20, c.S6);
    p.WriteU32(c.SP + 24, c.S2);
    c.RA = 0x801CF120;
    func_801CEBF0(c, m);
    c.A0 = c.S1;
    // 0xFFFFFFF2 + 9 wraps to 0xFFFFFFFB, a step of -5 that pulls joint 1 back along the first
    // angle.
    c.A1 = 0xFFFFFFF2 + 9;
    c.A2 = c.S0;
    // S5 holds the 2 written to halfword +50 of each filled record.
    c.S5 = 2;
    p.WriteU16(c.S2 + 50, (ushort)c.S5);
    c.S2 = p.ReadU32(c.S2);
    c.A3 = c.S1;
    c.RA = 0x801CF140;
    func_801CEB40(c, m);
    c.S0 = (uint)(short)p.ReadU16(c.S4);
    c.S4 += 2;
    c.A0 = c.S1;
    c.A1 = 4;
    c.A3 = c.S1;
    c.A2 = c.S0;
    c.RA = 0x801CF15C;
    func_801CEB40(c, m);
    c.A0 = c.S1;
    c.A1 = 0xC;
    c.A2 = c.S0;
    c.S3 = c.SP + 56;
    c.A3 = c.S3;
    c.RA = 0x801CF174;
    func_801CEB40(c, m);
    c.A0 = c.S1;
    c.A1 = c.S0;
    c.A2 = c.SP + 32;
    c.A3 = c.S3;
    // S1 is reused for the width 6, since joint 1's buffer is no longer read after this call.
    c.S1 = 6;
    p.WriteU16(c.SP + 32, (ushort)c.S1);
    p.WriteU16(c.SP + 34, (ushort)c.S1);
    p.WriteU16(c.SP + 40, (ushort)c.S1);
    p.WriteU16(c.SP + 42, (ushort)c.S1);
    p.WriteU32(c.SP + 16, c.A1);
    p.WriteU32(c.SP + 20, c.S6);
    p.WriteU32(c.SP + 24, c.S2);
    c.RA = 0x801CF1A8;
    func_801CEBF0(c, m);
    c.A0 = c.S3;
    c.A1 = 0xFFFFFFFD;
    c.A3 = c.S3;
    p.WriteU16(c.S2 + 50, (ushort)c.S5);
    // The third angle is read with no further advance of S4.
    c.S0 = (uint)(short)p.ReadU16(c.S4);
    c.S2 = p.ReadU32(c.S2);
    c.A2 = c.S0;
    c.RA = 0x801CF1C8;
    func_801CEB40(c, m);
    c.A0 = c.S3;
    c.A1 = 0xE;
    c.A2 = c.S0;
    c.A3 = c.S7;
    c.RA = 0x801CF1DC;
    func_801CEB40(c, m);
    c.A0 = c.S3;
    c.A1 = c.S0;
    c.A2 = c.SP + 32;
    c.A3 = c.S7;
    c.V1 = 10;
    p.WriteU16(c.SP + 32, (ushort)c.S1);
    p.WriteU16(c.SP + 34, (ushort)c.S1);
    p.WriteU16(c.SP + 40, (ushort)c.V1);
    p.WriteU16(c.SP + 42, (ushort)c.FP);
    p.WriteU32(c.SP + 16, c.A1);
    p.WriteU32(c.SP + 20, c.S6);
    p.WriteU32(c.SP + 24, c.S2);
    c.RA = 0x801CF210;
    func_801CEBF0(c, m);
    c.V0 = p.ReadU32(c.S2);
    p.WriteU16(c.S2 + 50, (ushort)c.S5);
    c.RA = p.ReadU32(c.SP + 100);
    c.FP = p.ReadU32(c.SP + 96);
    c.S7 = p.ReadU32(c.SP + 92);
    c.S6 = p.ReadU32(c.SP + 88);
    c.S5 = p.ReadU32(c.SP + 84);
    c.S4 = p.ReadU32(c.SP + 80);
    c.S3 = p.ReadU32(c.SP + 76);
    c.S2 = p.ReadU32(c.SP + 72);
    c.S1 = p.ReadU32(c.SP + 68);
    c.S0 = p.ReadU32(c.SP + 64);
    c.SP += 104;
    return;
}

/// <summary>
/// Two-segment chain with angles read forward from A2 and A2 + 2. Steps of 18 and -4 on the first
/// angle give the joint, and a step of 17 on the second gives the end, written to A1. Segment 1's
/// quad spans the start and the joint with widths (5,5)/(5,5); segment 2's spans the joint and the
/// end with (7,9)/(6,10). V0 returns the record after the second.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801CF24C(CpuContext c, IMemory m) {
    PSMemory p = (PSMemory)m;
    c.SP -= 88;
    p.WriteU32(c.SP + 72, c.S4);
    c.S4 = c.A0;
    p.WriteU32(c.SP + 80, c.S6);
    c.S6 = c.A1;
    p.WriteU32(c.SP + 68, c.S3);
    c.S3 = c.A2;
    p.WriteU32(c.SP + 60, c.S1);
    c.S1 = c.A3;
    p.WriteU32(c.SP + 84, c.RA);
    p.WriteU32(c.SP + 76, c.S5);
    p.WriteU32(c.SP + 64, c.S2);
    p.WriteU32(c.SP + 56, c.S0);
    // Reads the first angle, then advances S3 to the second entry.
    c.S0 = (uint)(short)p.ReadU16(c.S3);
    c.S3 += 2;
    c.A1 = 0x12;
    c.S2 = c.SP + 48;
    c.A3 = c.S2;
    c.A2 = c.S0;
    c.RA = 0x801CF29C;
    func_801CEB40(c, m);
    c.A0 = c.S4;
    c.A1 = c.S0;
    c.A2 = c.SP + 32;
    c.A3 = c.S2;
    c.V0 = 5;
    c.S5 = c.SP + 40;
    p.WriteU16(c.SP + 32, (ushort)c.V0);
    p.WriteU16(c.SP + 34, (ushort)c.V0);
    p.WriteU16(c.SP + 40, (ushort)c.V0);
    p.WriteU16(c.SP + 42, (ushort)c.V0);
    p.WriteU32(c.SP + 16, c.S0);
    p.WriteU32(c.SP + 20, c.S5);
    p.WriteU32(c.SP + 24, c.S1);
    c.RA = 0x801CF2D4;
    func_801CEBF0(c, m);
    c.A0 = c.S2;
    c.A1 = 0xFFFFFFFC;
    c.A2 = c.S0;
    // S4 now holds 2 for both records' halfword +50, since the start pointer it held is no longer
    // needed.
    c.S4 = 2;
    p.WriteU16(c.S1 + 50, (ushort)c.S4);
    c.S1 = p.ReadU32(c.S1);
    c.A3 = c.S2;
    c.RA = 0x801CF2F4;
    func_801CEB40(c, m);
    c.A0 = c.S2;
    c.A1 = 0x11;
    // The second angle is read without advancing S3, and the step of 17 goes straight into A1's
    // buffer.
    c.S0 = (uint)(short)p.ReadU16(c.S3);
    c.A3 = c.S6;
    c.A2 = c.S0;
    c.RA = 0x801CF30C;
    func_801CEB40(c, m);
    c.A0 = c.S2;
    c.A1 = c.S0;
    c.A2 = c.SP + 32;
    c.A3 = c.S6;
    c.V0 = 7;
    p.WriteU16(c.SP + 32, (ushort)c.V0);
    c.V0 = 9;
    p.WriteU16(c.SP + 34, (ushort)c.V0);
    c.V0 = 6;
    p.WriteU16(c.SP + 40, (ushort)c.V0);
    c.V0 = 10;
    p.WriteU16(c.SP + 42, (ushort)c.V0);
    // A1 holds the second angle and is passed as the fifth argument, so both corner pairs share
    // it.
    p.WriteU32(c.SP + 16, c.A1);
    p.WriteU32(c.SP + 20, c.S5);
    p.WriteU32(c.SP + 24, c.S1);
    c.RA = 0x801CF34C;
    func_801CEBF0(c, m);
    c.V0 = p.ReadU32(c.S1);
    p.WriteU16(c.S1 + 50, (ushort)c.S4);
    c.RA = p.ReadU32(c.SP + 84);
    c.S6 = p.ReadU32(c.SP + 80);
    c.S5 = p.ReadU32(c.SP + 76);
    c.S4 = p.ReadU32(c.SP + 72);
    c.S3 = p.ReadU32(c.SP + 68);
    c.S2 = p.ReadU32(c.SP + 64);
    c.S1 = p.ReadU32(c.SP + 60);
    c.S0 = p.ReadU32(c.SP + 56);
    c.SP += 88;
    return;
}
}

} // namespace Recompiled
