/*
 * Renders a textured quad as a grid of subdivided primitives for an entity. EntityDeathSkySwirl
 * may first set the entity up, turning an index from the function pointer at 0x8003C7B8 into a
 * 0x34-byte primitive and filling its texture fields. On every call it advances a Y-axis rotation,
 * loads GTE screen, fog and matrix state, and calls 0x801BB548 with four corner vectors, level 3,
 * the primitive's link word and the buffer at 0x1F800000. SkySwirlHelper takes that same argument
 * layout: it splits the corners and UVs into a 3x3 grid of midpoints, projects and depth-cues each
 * of four subquads into a working primitive, and at level 1 copies each visible one into the next
 * primitive of a chain linked through word 0, otherwise passing it to 0x801BB548 with the level
 * lowered by one. It returns the next unused primitive of the chain, or 0 once the chain runs out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
    public static partial class SoTN_no3
    {
/// <summary>
/// A0–A3 point at four 8-byte corner vectors, read unaligned; the caller's stack slots, seen here
/// at SP+0x90..0x9C, hold the source primitive, the level, the output chain head and a buffer
/// cursor that this method moves 0x90 bytes forward.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SkySwirlHelper(CpuContext c, IMemory m)
{
var a = (PSMemory)m;
c.SP -= 0x80;
c.T0 = c.A0;
c.T2 = a.ReadU32(c.SP + 0x90);
c.T3 = a.ReadU32(c.SP + 0x98);
c.T1 = c.A1;
a.WriteU32(c.SP + 0x7C, c.RA);
a.WriteU32(c.SP + 0x78, c.FP);
a.WriteU32(c.SP + 0x74, c.S7);
a.WriteU32(c.SP + 0x70, c.S6);
a.WriteU32(c.SP + 0x6C, c.S5);
a.WriteU32(c.SP + 0x68, c.S4);
a.WriteU32(c.SP + 0x64, c.S3);
a.WriteU32(c.SP + 0x60, c.S2);
a.WriteU32(c.SP + 0x5C, c.S1);
// An empty chain head returns 0 at once; S0 is saved on both paths because the shared epilogue
// restores it.
if (c.T3 == 0)
{
    a.WriteU32(c.SP + 0x58, c.S0);
    goto L_8018ACF0;
}
a.WriteU32(c.SP + 0x58, c.S0);
c.S7 = a.ReadU32(c.SP + 0x9C);
c.T3 = c.S7;
c.T3 = c.T3 + 0x34;
a.WriteU32(c.SP + 0x9C, c.T3);
c.S4 = a.ReadU32(c.SP + 0x9C);
c.T3 = c.T3 + 0x48;
a.WriteU32(c.SP + 0x9C, c.T3);
// The corners go into grid slots 0, 2, 6 and 8 (offsets 0, 0x10, 0x30, 0x40 at stride 8); each
// left/right pair assembles one possibly unaligned 32-bit word.
c.V0 = a.ReadWordLeft(c.V0, c.T0 + 3);
c.V0 = a.ReadWordRight(c.V0, c.T0);
c.V1 = a.ReadWordLeft(c.V1, c.T0 + 7);
c.V1 = a.ReadWordRight(c.V1, c.T0 + 4);
a.WriteWordLeft(c.S4 + 3, c.V0);
a.WriteWordRight(c.S4 + 0, c.V0);
a.WriteWordLeft(c.S4 + 7, c.V1);
a.WriteWordRight(c.S4 + 4, c.V1);
c.V0 = a.ReadWordLeft(c.V0, c.T1 + 3);
c.V0 = a.ReadWordRight(c.V0, c.T1);
c.V1 = a.ReadWordLeft(c.V1, c.T1 + 7);
c.V1 = a.ReadWordRight(c.V1, c.T1 + 4);
a.WriteWordLeft(c.S4 + 0x13, c.V0);
a.WriteWordRight(c.S4 + 0x10, c.V0);
a.WriteWordLeft(c.S4 + 0x17, c.V1);
a.WriteWordRight(c.S4 + 0x14, c.V1);
c.V0 = a.ReadWordLeft(c.V0, c.A2 + 3);
c.V0 = a.ReadWordRight(c.V0, c.A2);
c.V1 = a.ReadWordLeft(c.V1, c.A2 + 7);
c.V1 = a.ReadWordRight(c.V1, c.A2 + 4);
a.WriteWordLeft(c.S4 + 0x33, c.V0);
a.WriteWordRight(c.S4 + 0x30, c.V0);
a.WriteWordLeft(c.S4 + 0x37, c.V1);
a.WriteWordRight(c.S4 + 0x34, c.V1);
c.V0 = a.ReadWordLeft(c.V0, c.A3 + 3);
c.V0 = a.ReadWordRight(c.V0, c.A3);
c.V1 = a.ReadWordLeft(c.V1, c.A3 + 7);
c.V1 = a.ReadWordRight(c.V1, c.A3 + 4);
a.WriteWordLeft(c.S4 + 0x43, c.V0);
a.WriteWordRight(c.S4 + 0x40, c.V0);
a.WriteWordLeft(c.S4 + 0x47, c.V1);
a.WriteWordRight(c.S4 + 0x44, c.V1);
c.S6 = a.ReadU32(c.SP + 0x9C);
c.T3 = c.T3 + 0x14;
c.A3 = c.S7;
c.A2 = c.T2;
// Each midpoint is (a+b+1)>>1 on sign-extended halfwords, rounding halves up: 10 and 21 give 32>>1
// = 16, -3 and 4 give 1. Edge slots 1, 7, 3 and 5 are filled first because the centre slot 4
// (offset 0x20) is averaged from slots 3 and 5.
c.V0 = unchecked((uint)(short)a.ReadU16(c.S4));
c.V1 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x10));
c.T0 = c.T2 + 0x30;
a.WriteU32(c.SP + 0x9C, c.T3);
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x12));
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = unchecked((uint)(short)a.ReadU16(c.S4 + 2));
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU16(c.S4 + 8, (ushort)c.V0);
c.V0 = unchecked((uint)(short)a.ReadU16(c.S4 + 4));
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x14));
c.V1 = unchecked((uint)((int)c.V1 >> 1));
a.WriteU16(c.S4 + 0xA, (ushort)c.V1);
c.V1 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x30));
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x40));
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU16(c.S4 + 0xC, (ushort)c.V0);
c.V0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x32));
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x42));
c.V1 = unchecked((uint)((int)c.V1 >> 1));
a.WriteU16(c.S4 + 0x38, (ushort)c.V1);
c.V1 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x34));
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x44));
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU16(c.S4 + 0x3A, (ushort)c.V0);
c.V0 = unchecked((uint)(short)a.ReadU16(c.S4));
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x30));
c.V1 = unchecked((uint)((int)c.V1 >> 1));
a.WriteU16(c.S4 + 0x3C, (ushort)c.V1);
c.V1 = unchecked((uint)(short)a.ReadU16(c.S4 + 2));
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x32));
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU16(c.S4 + 0x18, (ushort)c.V0);
c.V0 = unchecked((uint)(short)a.ReadU16(c.S4 + 4));
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x34));
c.V1 = unchecked((uint)((int)c.V1 >> 1));
a.WriteU16(c.S4 + 0x1A, (ushort)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU16(c.S4 + 0x1C, (ushort)c.V0);
c.V0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x10));
c.V1 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x40));
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x42));
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x12));
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU16(c.S4 + 0x28, (ushort)c.V0);
c.V0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x14));
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x44));
c.V1 = unchecked((uint)((int)c.V1 >> 1));
a.WriteU16(c.S4 + 0x2A, (ushort)c.V1);
c.V1 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x18));
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x28));
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU16(c.S4 + 0x2C, (ushort)c.V0);
c.V0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x2A));
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x1A));
c.V1 = unchecked((uint)((int)c.V1 >> 1));
a.WriteU16(c.S4 + 0x20, (ushort)c.V1);
c.V1 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x2C));
c.A0 = c.A0 + c.V0;
c.A0 = c.A0 + 1;
c.V0 = unchecked((uint)(short)a.ReadU16(c.S4 + 0x1C));
c.A0 = unchecked((uint)((int)c.A0 >> 1));
a.WriteU16(c.S4 + 0x22, (ushort)c.A0);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU16(c.S4 + 0x24, (ushort)c.V0);
// The source primitive's UV bytes at 0xC/0xD, 0x18/0x19, 0x24/0x25 and 0x30/0x31 go to UV slots 0,
// 2, 6 and 8; the sbyte cast changes nothing since only the low byte is stored.
c.V0 = unchecked((uint)(sbyte)a.ReadU8(c.T2 + 0xC));
c.V1 = unchecked((uint)(sbyte)a.ReadU8(c.T2 + 0xD));
a.WriteU8(c.S6 + 0, (byte)c.V0);
a.WriteU8(c.S6 + 1, (byte)c.V1);
c.V0 = unchecked((uint)(sbyte)a.ReadU8(c.T2 + 0x18));
c.V1 = unchecked((uint)(sbyte)a.ReadU8(c.T2 + 0x19));
a.WriteU8(c.S6 + 4, (byte)c.V0);
a.WriteU8(c.S6 + 5, (byte)c.V1);
c.V0 = unchecked((uint)(sbyte)a.ReadU8(c.T2 + 0x24));
c.V1 = unchecked((uint)(sbyte)a.ReadU8(c.T2 + 0x25));
a.WriteU8(c.S6 + 12, (byte)c.V0);
a.WriteU8(c.S6 + 13, (byte)c.V1);
c.V0 = unchecked((uint)(sbyte)a.ReadU8(c.T2 + 0x30));
c.V1 = unchecked((uint)(sbyte)a.ReadU8(c.T2 + 0x31));
a.WriteU8(c.S6 + 16, (byte)c.V0);
a.WriteU8(c.S6 + 17, (byte)c.V1);
// UV midpoints use the same rounding on unsigned bytes; a sum is at most 511, so nothing overflows
// before the shift, e.g. 200 and 255 give 456>>1 = 228. The centre (offsets 8 and 9) comes last,
// from slots 3 and 5.
c.V0 = a.ReadU8(c.S6 + 0);
c.V1 = a.ReadU8(c.S6 + 4);
c.A0 = a.ReadU8(c.S6 + 5);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = a.ReadU8(c.S6 + 1);
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU8(c.S6 + 2, (byte)c.V0);
c.V0 = a.ReadU8(c.S6 + 12);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = a.ReadU8(c.S6 + 16);
c.V1 = unchecked((uint)((int)c.V1 >> 1));
a.WriteU8(c.S6 + 3, (byte)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU8(c.S6 + 14, (byte)c.V0);
c.V0 = a.ReadU8(c.S6 + 13);
c.V1 = a.ReadU8(c.S6 + 17);
c.A0 = a.ReadU8(c.S6 + 12);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = a.ReadU8(c.S6 + 0);
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU8(c.S6 + 15, (byte)c.V0);
c.V0 = a.ReadU8(c.S6 + 1);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = a.ReadU8(c.S6 + 13);
c.V1 = unchecked((uint)((int)c.V1 >> 1));
a.WriteU8(c.S6 + 6, (byte)c.V1);
c.V1 = a.ReadU8(c.S6 + 4);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = a.ReadU8(c.S6 + 16);
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU8(c.S6 + 7, (byte)c.V0);
c.V0 = a.ReadU8(c.S6 + 5);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = a.ReadU8(c.S6 + 17);
c.V1 = unchecked((uint)((int)c.V1 >> 1));
a.WriteU8(c.S6 + 10, (byte)c.V1);
c.V1 = a.ReadU8(c.S6 + 6);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = a.ReadU8(c.S6 + 10);
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU8(c.S6 + 11, (byte)c.V0);
c.V0 = a.ReadU8(c.S6 + 7);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = a.ReadU8(c.S6 + 11);
c.V1 = unchecked((uint)((int)c.V1 >> 1));
a.WriteU8(c.S6 + 8, (byte)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.V0 = unchecked((uint)((int)c.V0 >> 1));
a.WriteU8(c.S6 + 9, (byte)c.V0);
// Copies the 0x34-byte source primitive into S7 as three 16-byte blocks until A2 reaches
// source+0x30, then one final word; A3 only advances when the loop continues, hence the extra 0x10
// afterwards.
while (true)
{
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = a.ReadU32(c.A2);
c.V1 = a.ReadU32(c.A2 + 4);
c.A0 = a.ReadU32(c.A2 + 8);
c.A1 = a.ReadU32(c.A2 + 12);
a.WriteU32(c.A3, c.V0);
a.WriteU32(c.A3 + 4, c.V1);
a.WriteU32(c.A3 + 8, c.A0);
a.WriteU32(c.A3 + 12, c.A1);
c.A2 = c.A2 + 0x10;
if (c.A2 == c.T0) break;
c.A3 = c.A3 + 0x10;
}
c.A3 = c.A3 + 0x10;
c.V0 = a.ReadU32(c.A2);
a.WriteU32(c.A3, c.V0);
// S5 walks a table of four halfword grid indices per subquad; SP+0x28 counts subquads from 0 and
// SP+0x24 receives the RotTransPers flag.
c.S5 = 0x80180000u;
c.S5 = c.S5 + 0x1370;
c.T3 = c.SP + 0x24;
a.WriteU32(c.SP + 0x28, 0);
a.WriteU32(c.SP + 0x38, c.T3);
// DpqColor writes four bytes at S7+4 and the like, which cover byte 7, so byte 7 of the source is
// put in the fourth byte of the input colour at 0x8018136C first.
c.V1 = a.ReadU8(c.T2 + 0x7);
c.V0 = 0x80180000u;
c.V0 = c.V0 + 0x136F;
a.WriteU8(c.V0 + 0, (byte)c.V1);
L_8018ADD8:
ZalriVel.Runtime.Interrupts.Poll(c, m);
// For each corner, index*8 picks the vertex in S4; RotTransPers writes screen XY to
// +8/+0x14/+0x20/+0x2C and a depth-cue value to SP+0x20, which DpqColor uses to write the colour
// to +4/+0x10/+0x1C/+0x28. Vertex addresses are kept at SP+0x30/0x40/0x48/0x50 for the deeper
// call.
c.S0 = unchecked((uint)(short)a.ReadU16(c.S5));
c.S5 = c.S5 + 2;
c.S1 = unchecked((uint)(short)a.ReadU16(c.S5));
c.S5 = c.S5 + 2;
c.S2 = unchecked((uint)(short)a.ReadU16(c.S5));
c.S5 = c.S5 + 2;
c.S3 = unchecked((uint)(short)a.ReadU16(c.S5));
c.S5 = c.S5 + 2;
c.A1 = c.S7 + 8;
c.A3 = a.ReadU32(c.SP + 0x38);
c.V0 = c.S0 << 3;
c.V0 = c.S4 + c.V0;
a.WriteU32(c.SP + 0x30, c.V0);
c.A0 = a.ReadU32(c.SP + 0x30);
c.A2 = c.SP + 0x20;
c.RA = 0x801BB974;
SoTN_main.RotTransPers(c, m);
c.A0 = 0x80180000u;
c.A0 = c.A0 + 0x136C;
c.A1 = a.ReadU32(c.SP + 0x20);
c.A2 = c.S7 + 4;
c.RA = 0x801BB988;
SoTN_main.DpqColor(c, m);
c.V0 = c.S1 << 3;
c.V0 = c.S4 + c.V0;
c.A1 = c.S7 + 0x14;
a.WriteU32(c.SP + 0x40, c.V0);
c.A0 = a.ReadU32(c.SP + 0x40);
c.A3 = a.ReadU32(c.SP + 0x38);
c.A2 = c.SP + 0x20;
c.RA = 0x801BB9A8;
SoTN_main.RotTransPers(c, m);
c.A0 = 0x80180000u;
c.A0 = c.A0 + 0x136C;
c.A1 = a.ReadU32(c.SP + 0x20);
c.A2 = c.S7 + 0x10;
c.RA = 0x801BB9BC;
SoTN_main.DpqColor(c, m);
c.V0 = c.S2 << 3;
c.V0 = c.S4 + c.V0;
c.A1 = c.S7 + 0x20;
a.WriteU32(c.SP + 0x48, c.V0);
c.A0 = a.ReadU32(c.SP + 0x48);
c.A3 = a.ReadU32(c.SP + 0x38);
c.A2 = c.SP + 0x20;
c.RA = 0x801BB9DC;
SoTN_main.RotTransPers(c, m);
c.A0 = 0x80180000u;
c.A0 = c.A0 + 0x136C;
c.A1 = a.ReadU32(c.SP + 0x20);
c.A2 = c.S7 + 0x1C;
c.RA = 0x801BB9F0;
SoTN_main.DpqColor(c, m);
c.V0 = c.S3 << 3;
c.V0 = c.S4 + c.V0;
c.A1 = c.S7 + 0x2C;
a.WriteU32(c.SP + 0x50, c.V0);
c.A0 = a.ReadU32(c.SP + 0x50);
c.A3 = a.ReadU32(c.SP + 0x38);
c.A2 = c.SP + 0x20;
c.RA = 0x801BBA10;
SoTN_main.RotTransPers(c, m);
c.A0 = 0x80180000u;
c.A0 = c.A0 + 0x136C;
c.A2 = c.S7 + 0x28;
c.A1 = a.ReadU32(c.SP + 0x20);
// FP keeps the fourth corner's RotTransPers result, which decides below whether the subquad is
// output.
c.FP = c.V0;
c.RA = 0x801BBA28;
SoTN_main.DpqColor(c, m);
// UV slot index*2 in S6 supplies each corner's u/v bytes in the working primitive.
c.S0 = c.S0 << 1;
c.S0 = c.S0 + c.S6;
c.V0 = unchecked((uint)(sbyte)a.ReadU8(c.S0));
c.V1 = unchecked((uint)(sbyte)a.ReadU8(c.S0 + 1));
a.WriteU8(c.S7 + 12, (byte)c.V0);
a.WriteU8(c.S7 + 13, (byte)c.V1);
c.S1 = c.S1 << 1;
c.S1 = c.S1 + c.S6;
c.V0 = unchecked((uint)(sbyte)a.ReadU8(c.S1));
c.V1 = unchecked((uint)(sbyte)a.ReadU8(c.S1 + 1));
a.WriteU8(c.S7 + 0x18, (byte)c.V0);
a.WriteU8(c.S7 + 0x19, (byte)c.V1);
c.S2 = c.S2 << 1;
c.S2 = c.S2 + c.S6;
c.V0 = unchecked((uint)(sbyte)a.ReadU8(c.S2));
c.V1 = unchecked((uint)(sbyte)a.ReadU8(c.S2 + 1));
a.WriteU8(c.S7 + 0x24, (byte)c.V0);
a.WriteU8(c.S7 + 0x25, (byte)c.V1);
c.S3 = c.S3 << 1;
c.S3 = c.S3 + c.S6;
c.V0 = unchecked((uint)(sbyte)a.ReadU8(c.S3));
c.V1 = unchecked((uint)(sbyte)a.ReadU8(c.S3 + 1));
a.WriteU8(c.S7 + 0x30, (byte)c.V0);
a.WriteU8(c.S7 + 0x31, (byte)c.V1);
// The level at SP+0x94 decides the path: 1 outputs the subquad, any other value goes to
// L_8018B240.
c.T3 = a.ReadU32(c.SP + 0x94);
c.V0 = 0x1;
if (c.T3 != c.V0)
    goto L_8018B240;
// A result of zero or less skips the subquad without using a primitive.
if ((int)c.FP <= 0) { c.A2 = c.S7; goto L_8018AFDC; }
c.A2 = c.S7;
// The working primitive is copied over the chain head, but its link word T1 is saved first and
// written back so the chain stays intact; the head then moves to that link.
c.T3 = a.ReadU32(c.SP + 0x98);
c.T0 = c.S7 + 0x30;
c.T1 = a.ReadU32(c.T3);
c.A3 = a.ReadU32(c.SP + 0x98);
while (true)
{
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = a.ReadU32(c.A2);
c.V1 = a.ReadU32(c.A2 + 4);
c.A0 = a.ReadU32(c.A2 + 8);
c.A1 = a.ReadU32(c.A2 + 12);
a.WriteU32(c.A3, c.V0);
a.WriteU32(c.A3 + 4, c.V1);
a.WriteU32(c.A3 + 8, c.A0);
a.WriteU32(c.A3 + 12, c.A1);
c.A2 = c.A2 + 0x10;
if (c.A2 == c.T0) break;
c.A3 = c.A3 + 0x10;
}
c.A3 = c.A3 + 0x10;
c.V0 = a.ReadU32(c.A2);
a.WriteU32(c.A3, c.V0);
c.T3 = a.ReadU32(c.SP + 0x98);
a.WriteU32(c.T3, c.T1);
// A zero link ends the whole method with 0, even partway through the four subquads.
if (c.T1 != 0) { a.WriteU32(c.SP + 0x98, c.T1); goto L_8018AFDC; }
a.WriteU32(c.SP + 0x98, c.T1);
L_8018ACF0:
c.V0 = 0;
goto L_8018B268;
L_8018B240:
c.A0 = a.ReadU32(c.SP + 0x30);
c.A1 = a.ReadU32(c.SP + 0x40);
c.A2 = a.ReadU32(c.SP + 0x48);
c.A3 = a.ReadU32(c.SP + 0x50);
c.V0 = c.T3 - 1;
c.T3 = a.ReadU32(c.SP + 0x98);
a.WriteU32(c.SP + 0x18, c.T3);
c.T3 = a.ReadU32(c.SP + 0x9C);
a.WriteU32(c.SP + 0x10, c.S7);
a.WriteU32(c.SP + 0x14, c.V0);
a.WriteU32(c.SP + 0x1C, c.T3);
c.RA = 0x801BBB38;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BB548);
a.WriteU32(c.SP + 0x98, c.V0);
L_8018AFDC:
c.T3 = a.ReadU32(c.SP + 0x28);
c.T3 = c.T3 + 1;
c.V0 = (uint)((int)c.T3 < 0x4 ? 1 : 0);
if (c.V0 != 0) { a.WriteU32(c.SP + 0x28, c.T3); goto L_8018ADD8; }
a.WriteU32(c.SP + 0x28, c.T3);
c.V0 = a.ReadU32(c.SP + 0x98);
L_8018B268:
c.RA = a.ReadU32(c.SP + 0x7C);
c.FP = a.ReadU32(c.SP + 0x78);
c.S7 = a.ReadU32(c.SP + 0x74);
c.S6 = a.ReadU32(c.SP + 0x70);
c.S5 = a.ReadU32(c.SP + 0x6C);
c.S4 = a.ReadU32(c.SP + 0x68);
c.S3 = a.ReadU32(c.SP + 0x64);
c.S2 = a.ReadU32(c.SP + 0x60);
c.S1 = a.ReadU32(c.SP + 0x5C);
c.S0 = a.ReadU32(c.SP + 0x58);
c.SP += 0x80;
return;
}
/// <summary>
/// An extra setup path runs when the entity's halfword at +0x2C is 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityDeathSkySwirl(CpuContext c, IMemory m)
{
var a = (PSMemory)m;
c.SP -= 0x68;
a.WriteU32(c.SP + 0x5C, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 0x60, c.RA);
a.WriteU32(c.SP + 0x58, c.S0);
c.V0 = a.ReadU16(c.S1 + 0x2C);
if (c.V0 == 0)
{
// A non-zero byte at 0x8003BE21 destroys the entity instead of setting it up.
c.V0 = 0x80040000;
c.V0 = a.ReadU8(c.V0 - 16863);
if (c.V0 != 0)
{
c.RA = 0x801BBBCC;
DestroyEntity_no3(c, m);
goto L_8018B5CC;
}
c.A0 = 0x80180000;
c.A0 = c.A0 + 0xADC;
c.RA = 0x801BBBE4;
InitializeEntity_no3(c, m);
// The function pointer at 0x8003C7B8 is called with 4 and 0x41; its low 16 bits, sign-extended,
// are an index, and -1 destroys the entity.
c.A0 = 0x4;
c.V0 = 0x80040000;
c.V0 = a.ReadU32(c.V0 - 14408);
c.A1 = 0x41;
c.RA = 0x801BBBFC;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A0 = unchecked((uint)((int)c.V0 >> 16));
c.V0 = 0xFFFFFFFF;
if (c.A0 != c.V0)
{
c.V0 = c.A0 << 1;
}
else
{
c.V0 = c.A0 << 1;
c.A0 = c.S1;
c.RA = 0x801BBC18;
DestroyEntity_no3(c, m);
goto L_8018B5CC;
}
// Index*0x34 is built as 3i, 12i, 13i, 52i; index 2 gives 104 = 0x68, added to 0x80086FEC; the
// index and address are kept at +0x64 and +0x7C.
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V1 = 0x80080000;
c.V1 = c.V1 + 0x6FEC;
c.S0 = c.V0 + c.V1;
c.V0 = a.ReadU32(c.S1 + 0x34);
c.V1 = 0x800000;
a.WriteU32(c.S1 + 0x64, c.A0);
c.A0 = 0x1F;
a.WriteU32(c.S1 + 0x7C, c.S0);
c.V0 = c.V0 | c.V1;
a.WriteU32(c.S1 + 0x34, c.V0);
// Fills the primitive fields SkySwirlHelper later copies: 0x12 at +0x1A, 0x1F at +0xE and +0x26,
// and corner UVs (0,0x80), (0xFF,0x80), (0,0xFF), (0xFF,0xFF).
c.V0 = 0x12;
c.V1 = 0xFF;
a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
c.V0 = 0x80;
a.WriteU16(c.S0 + 0xE, (ushort)c.A0);
a.WriteU8(c.S0 + 0x24, (byte)0);
a.WriteU8(c.S0 + 0xC, (byte)0);
a.WriteU8(c.S0 + 0x30, (byte)c.V1);
a.WriteU8(c.S0 + 0x18, (byte)c.V1);
a.WriteU8(c.S0 + 0x19, (byte)c.V0);
a.WriteU8(c.S0 + 0xD, (byte)c.V0);
a.WriteU8(c.S0 + 0x31, (byte)c.V1);
a.WriteU8(c.S0 + 0x25, (byte)c.V1);
a.WriteU16(c.S0 + 0x26, (ushort)c.A0);
a.WriteU16(c.S0 + 0x32, (ushort)0);
}
// The 0xFFFE mask clears bit 0 of the word at 0x800730F4 and also its upper 16 bits.
c.V1 = 0x80070000;
c.V1 = c.V1 + 0x30F4;
c.V0 = a.ReadU32(c.V1);
c.V0 = c.V0 & 0xFFFE;
a.WriteU32(c.V1, c.V0);
// The angle at +0x84 drops by 0x20 on each call and wraps in 16 bits.
c.V0 = a.ReadU16(c.S1 + 0x84);
c.A0 = 0x100;
c.V0 = c.V0 - 0x20;
a.WriteU16(c.S1 + 0x84, (ushort)c.V0);
c.RA = 0x801BBCC0;
SoTN_main.SetGeomScreen(c, m);
c.A0 = 0x80;
c.A1 = 0xC0;
c.RA = 0x801BBCCC;
SoTN_main.SetGeomOffset(c, m);
c.A0 = 0x100;
c.A1 = 0x100;
c.RA = 0x801BBCD8;
SoTN_main.SetFogNear(c, m);
c.A0 = 0x60;
c.A1 = 0x60;
c.A2 = 0x60;
c.RA = 0x801BBCE8;
SoTN_main.SetFarColor(c, m);
// Rotation (0, angle, 0) at SP+0x20 becomes a Y-axis turn in the matrix at SP+0x38, then
// translation (0, -0xC0, 0x200) from SP+0x28 is added before both are loaded into the GTE.
c.A0 = c.SP + 0x20;
c.S0 = c.SP + 0x38;
a.WriteU16(c.SP + 0x20, (ushort)0);
c.V0 = a.ReadU16(c.S1 + 0x84);
c.A1 = c.S0;
a.WriteU16(c.SP + 0x24, (ushort)0);
a.WriteU16(c.SP + 0x22, (ushort)c.V0);
c.RA = 0x801BBD08;
SoTN_main.RotMatrix(c, m);
c.A0 = c.S0;
c.A1 = c.SP + 0x28;
c.V0 = 0xFFFFFF40;
a.WriteU32(c.SP + 0x2C, c.V0);
c.V0 = 0x200;
a.WriteU32(c.SP + 0x28, 0);
a.WriteU32(c.SP + 0x30, c.V0);
c.RA = 0x801BBD28;
SoTN_main.TransMatrix(c, m);
c.A0 = c.S0;
c.RA = 0x801BBD30;
SoTN_main.SetRotMatrix(c, m);
c.A0 = c.S0;
c.RA = 0x801BBD38;
SoTN_main.SetTransMatrix(c, m);
// The corners at 0x8018134C..0x80181364 lie 8 bytes apart; the entity's primitive is the source,
// level 3, its own link word the output chain and 0x1F800000 the buffer, with its +0x32 set to 4
// during the call.
c.A0 = 0x80180000;
c.A0 = c.A0 + 0x134C;
c.A1 = 0x80180000;
c.A1 = c.A1 + 0x1354;
c.A2 = 0x80180000;
c.A2 = c.A2 + 0x135C;
c.S0 = a.ReadU32(c.S1 + 0x7C);
c.V0 = 0x4;
c.V1 = a.ReadU32(c.S0 + 0x0);
c.A3 = 0x80180000;
c.A3 = c.A3 + 0x1364;
a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
c.V0 = 0x3;
a.WriteU32(c.SP + 0x14, c.V0);
c.V0 = 0x1F800000;
a.WriteU32(c.SP + 0x10, c.S0);
a.WriteU32(c.SP + 0x1C, c.V0);
a.WriteU32(c.SP + 0x18, c.V1);
c.RA = 0x801BBD84;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BB548);
// Afterwards +0x32 is set to 8 on the entity's primitive and on each primitive from the returned
// head to the chain's end; a returned 0 marks only the entity's own.
c.V1 = c.V0;
c.V0 = 0x8;
if (c.V1 == 0)
{
a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
}
else
{
a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
do
{
ZalriVel.Runtime.Interrupts.Poll(c, m);
a.WriteU16(c.V1 + 0x32, (ushort)c.V0);
c.V1 = a.ReadU32(c.V1);
} while (c.V1 != 0);
}
L_8018B5CC:
c.RA = a.ReadU32(c.SP + 0x60);
c.S1 = a.ReadU32(c.SP + 0x5C);
c.S0 = a.ReadU32(c.SP + 0x58);
c.SP += 0x68;
return;
}
}
}
