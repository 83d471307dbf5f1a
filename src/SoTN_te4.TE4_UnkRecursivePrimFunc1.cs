/*
 * Subdivides one textured quad into four smaller quads and recurses until a depth count reaches 1;
 * only then does each leaf quad get transformed and copied out. Stack arguments give a template
 * record (SP+144), a depth (SP+148), an output slot (SP+152) and a scratch buffer (SP+156). The
 * four corner vertices (A0–A3) and the template's four UV pairs go into 3x3 grids of midpoints. A
 * fixed index table then picks four sub-quads from those grids, and RotTransPers4 is called on
 * each. The return value is the next free output slot, or 0 once the slots run out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

using PSMemory = global::ZalriVel.Runtime.Memory.PSMemory;
public static partial class SoTN_te4 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_UnkRecursivePrimFunc1(CpuContext c, IMemory m) {
    PSMemory psm = (PSMemory)m;
// After this 128-byte drop, the caller's stack arguments sit at SP+144 through SP+156.
c.SP = c.SP - 128;
c.T0 = c.A0;
c.T3 = psm.ReadU32(c.SP + 152);
c.T4 = psm.ReadU32(c.SP + 156);
c.T5 = psm.ReadU32(c.SP + 144);
c.T1 = c.A1;
psm.WriteU32(c.SP + 124, c.RA);
psm.WriteU32(c.SP + 120, c.FP);
psm.WriteU32(c.SP + 116, c.S7);
psm.WriteU32(c.SP + 112, c.S6);
psm.WriteU32(c.SP + 108, c.S5);
psm.WriteU32(c.SP + 104, c.S4);
psm.WriteU32(c.SP + 100, c.S3);
psm.WriteU32(c.SP + 96, c.S2);
psm.WriteU32(c.SP + 92, c.S1);
// With no output slot (T3 zero), the function returns 0 at once without touching any buffer.
if (c.T3 == 0) { psm.WriteU32(c.SP + 88, c.S0); goto aL1; }
psm.WriteU32(c.SP + 88, c.S0);
// The scratch buffer is split: T2 gets a 52-byte working copy of the record, S5 (+52) a 3x3 vertex
// grid with 8-byte stride, and S6 (+124) a 3x3 UV grid with 2-byte stride. T4 ends at +144, so
// each recursion level uses the next 144 bytes.
c.T2 = c.T4;
c.T4 = c.T4 + 52;
c.S5 = c.T4;
c.T4 = c.T4 + 72;
// Left/right word pairs copy 8 bytes from each corner pointer, which need not be aligned, into
// grid slots 0, 2, 6 and 8 (offsets 0, 16, 48 and 64).
c.V0 = psm.ReadWordLeft(c.V0, c.T0 + 3);
c.V0 = psm.ReadWordRight(c.V0, c.T0);
c.V1 = psm.ReadWordLeft(c.V1, c.T0 + 7);
c.V1 = psm.ReadWordRight(c.V1, c.T0 + 4);
psm.WriteWordLeft(c.S5 + 3, c.V0);
psm.WriteWordRight(c.S5, c.V0);
psm.WriteWordLeft(c.S5 + 7, c.V1);
psm.WriteWordRight(c.S5 + 4, c.V1);
c.V0 = psm.ReadWordLeft(c.V0, c.T1 + 3);
c.V0 = psm.ReadWordRight(c.V0, c.T1);
c.V1 = psm.ReadWordLeft(c.V1, c.T1 + 7);
c.V1 = psm.ReadWordRight(c.V1, c.T1 + 4);
psm.WriteWordLeft(c.S5 + 19, c.V0);
psm.WriteWordRight(c.S5 + 16, c.V0);
psm.WriteWordLeft(c.S5 + 23, c.V1);
psm.WriteWordRight(c.S5 + 20, c.V1);
c.V0 = psm.ReadWordLeft(c.V0, c.A2 + 3);
c.V0 = psm.ReadWordRight(c.V0, c.A2);
c.V1 = psm.ReadWordLeft(c.V1, c.A2 + 7);
c.V1 = psm.ReadWordRight(c.V1, c.A2 + 4);
psm.WriteWordLeft(c.S5 + 51, c.V0);
psm.WriteWordRight(c.S5 + 48, c.V0);
psm.WriteWordLeft(c.S5 + 55, c.V1);
psm.WriteWordRight(c.S5 + 52, c.V1);
c.V0 = psm.ReadWordLeft(c.V0, c.A3 + 3);
c.V0 = psm.ReadWordRight(c.V0, c.A3);
c.V1 = psm.ReadWordLeft(c.V1, c.A3 + 7);
c.V1 = psm.ReadWordRight(c.V1, c.A3 + 4);
psm.WriteWordLeft(c.S5 + 67, c.V0);
psm.WriteWordRight(c.S5 + 64, c.V0);
psm.WriteWordLeft(c.S5 + 71, c.V1);
psm.WriteWordRight(c.S5 + 68, c.V1);
c.S6 = c.T4;
c.T4 = c.T4 + 20;
c.A3 = c.T2;
c.A2 = c.T5;
c.T0 = c.A2 + 48;
// Each midpoint component is a signed (a+b+1)>>1, computed for halfwords 0, 2 and 4 only. Slot 1
// averages slots 0 and 2, slot 7 averages 6 and 8, and slot 3 averages 0 and 6. For example, 3 and
// 4 give 4, while -3 and -4 give -3.
c.V0 = (uint)(short)psm.ReadU16(c.S5);
c.V1 = (uint)(short)psm.ReadU16(c.S5 + 16);
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 18);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = (uint)(short)psm.ReadU16(c.S5 + 2);
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU16(c.S5 + 8, (ushort)c.V0);
c.V0 = (uint)(short)psm.ReadU16(c.S5 + 4);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 20);
c.V1 = (uint)((int)c.V1 >> 1);
psm.WriteU16(c.S5 + 10, (ushort)c.V1);
c.V1 = (uint)(short)psm.ReadU16(c.S5 + 48);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 64);
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU16(c.S5 + 12, (ushort)c.V0);
c.V0 = (uint)(short)psm.ReadU16(c.S5 + 50);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 66);
c.V1 = (uint)((int)c.V1 >> 1);
psm.WriteU16(c.S5 + 56, (ushort)c.V1);
c.V1 = (uint)(short)psm.ReadU16(c.S5 + 52);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 68);
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU16(c.S5 + 58, (ushort)c.V0);
c.V0 = (uint)(short)psm.ReadU16(c.S5);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 48);
c.V1 = (uint)((int)c.V1 >> 1);
psm.WriteU16(c.S5 + 60, (ushort)c.V1);
c.V1 = (uint)(short)psm.ReadU16(c.S5 + 2);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 50);
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU16(c.S5 + 24, (ushort)c.V0);
c.V0 = (uint)(short)psm.ReadU16(c.S5 + 4);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 52);
c.V1 = (uint)((int)c.V1 >> 1);
psm.WriteU16(c.S5 + 26, (ushort)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU16(c.S5 + 28, (ushort)c.V0);
// Slot 5 (+40) averages corners 2 and 8. The centre, slot 4 (+32), averages slots 3 and 5, so
// those two must already be written.
c.V0 = (uint)(short)psm.ReadU16(c.S5 + 16);
c.V1 = (uint)(short)psm.ReadU16(c.S5 + 64);
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 66);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = (uint)(short)psm.ReadU16(c.S5 + 18);
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU16(c.S5 + 40, (ushort)c.V0);
c.V0 = (uint)(short)psm.ReadU16(c.S5 + 20);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 68);
c.V1 = (uint)((int)c.V1 >> 1);
psm.WriteU16(c.S5 + 42, (ushort)c.V1);
c.V1 = (uint)(short)psm.ReadU16(c.S5 + 24);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 40);
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU16(c.S5 + 44, (ushort)c.V0);
c.V0 = (uint)(short)psm.ReadU16(c.S5 + 42);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)psm.ReadU16(c.S5 + 26);
c.V1 = (uint)((int)c.V1 >> 1);
psm.WriteU16(c.S5 + 32, (ushort)c.V1);
c.V1 = (uint)(short)psm.ReadU16(c.S5 + 44);
c.A0 = c.A0 + c.V0;
c.A0 = c.A0 + 1;
c.V0 = (uint)(short)psm.ReadU16(c.S5 + 28);
c.A0 = (uint)((int)c.A0 >> 1);
psm.WriteU16(c.S5 + 34, (ushort)c.A0);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU16(c.S5 + 36, (ushort)c.V0);
// Corner UV pairs are taken from template offsets 12, 24, 36 and 48 and stored in UV slots 0, 2, 6
// and 8.
c.V0 = (uint)(sbyte)psm.ReadU8(c.T5 + 12);
c.V1 = (uint)(sbyte)psm.ReadU8(c.T5 + 13);
psm.WriteU8(c.S6, (byte)c.V0);
psm.WriteU8(c.S6 + 1, (byte)c.V1);
c.V0 = (uint)(sbyte)psm.ReadU8(c.T5 + 24);
c.V1 = (uint)(sbyte)psm.ReadU8(c.T5 + 25);
psm.WriteU8(c.S6 + 4, (byte)c.V0);
psm.WriteU8(c.S6 + 5, (byte)c.V1);
c.V0 = (uint)(sbyte)psm.ReadU8(c.T5 + 36);
c.V1 = (uint)(sbyte)psm.ReadU8(c.T5 + 37);
psm.WriteU8(c.S6 + 12, (byte)c.V0);
psm.WriteU8(c.S6 + 13, (byte)c.V1);
c.V0 = (uint)(sbyte)psm.ReadU8(c.T5 + 48);
c.V1 = (uint)(sbyte)psm.ReadU8(c.T5 + 49);
psm.WriteU8(c.S6 + 16, (byte)c.V0);
psm.WriteU8(c.S6 + 17, (byte)c.V1);
// UV midpoints use unsigned bytes with the same rounding and the same slot order, centre last. For
// example, 200 and 255 give 228.
c.V0 = psm.ReadU8(c.S6);
c.V1 = psm.ReadU8(c.S6 + 4);
c.A0 = psm.ReadU8(c.S6 + 5);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = psm.ReadU8(c.S6 + 1);
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU8(c.S6 + 2, (byte)c.V0);
c.V0 = psm.ReadU8(c.S6 + 12);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = psm.ReadU8(c.S6 + 16);
c.V1 = (uint)((int)c.V1 >> 1);
psm.WriteU8(c.S6 + 3, (byte)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU8(c.S6 + 14, (byte)c.V0);
c.V0 = psm.ReadU8(c.S6 + 13);
c.V1 = psm.ReadU8(c.S6 + 17);
c.A0 = psm.ReadU8(c.S6 + 12);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = psm.ReadU8(c.S6);
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU8(c.S6 + 15, (byte)c.V0);
c.V0 = psm.ReadU8(c.S6 + 1);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = psm.ReadU8(c.S6 + 13);
c.V1 = (uint)((int)c.V1 >> 1);
psm.WriteU8(c.S6 + 6, (byte)c.V1);
c.V1 = psm.ReadU8(c.S6 + 4);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = psm.ReadU8(c.S6 + 16);
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU8(c.S6 + 7, (byte)c.V0);
c.V0 = psm.ReadU8(c.S6 + 5);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = psm.ReadU8(c.S6 + 17);
c.V1 = (uint)((int)c.V1 >> 1);
psm.WriteU8(c.S6 + 10, (byte)c.V1);
c.V1 = psm.ReadU8(c.S6 + 6);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = psm.ReadU8(c.S6 + 10);
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU8(c.S6 + 11, (byte)c.V0);
c.V0 = psm.ReadU8(c.S6 + 7);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = psm.ReadU8(c.S6 + 11);
c.V1 = (uint)((int)c.V1 >> 1);
psm.WriteU8(c.S6 + 8, (byte)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.V0 = (uint)((int)c.V0 >> 1);
psm.WriteU8(c.S6 + 9, (byte)c.V0);
aL0:
Interrupts.Poll(c, psm);
// Copies the template to T2 16 bytes at a time until A2 reaches template+48. The step at aL2
// copies the last word, 52 bytes in all.
c.V0 = psm.ReadU32(c.A2);
c.V1 = psm.ReadU32(c.A2 + 4);
c.A0 = psm.ReadU32(c.A2 + 8);
c.A1 = psm.ReadU32(c.A2 + 12);
psm.WriteU32(c.A3, c.V0);
psm.WriteU32(c.A3 + 4, c.V1);
psm.WriteU32(c.A3 + 8, c.A0);
psm.WriteU32(c.A3 + 12, c.A1);
c.A2 = c.A2 + 16;
if (c.A2 == c.T0) goto aL2;
c.A3 = c.A3 + 16;
goto aL0;
aL2:
c.A3 = c.A3 + 16;
c.V0 = psm.ReadU32(c.A2);
psm.WriteU32(c.A3, c.V0);
// S4 walks a fixed table of four entries, each holding four halfword grid indices. SP+48 counts
// the sub-quads and SP+56 holds the end address for the leaf copy loop.
c.S4 = 2149056512U;
c.S4 = c.S4 + 6008;
psm.WriteU32(c.SP + 48, 0);
c.T6 = c.T2 + 48;
psm.WriteU32(c.SP + 56, c.T6);
aL3:
Interrupts.Poll(c, psm);
// These four indices choose which grid slots form this sub-quad's corners.
c.S0 = (uint)(short)psm.ReadU16(c.S4);
c.S4 = c.S4 + 2;
c.S1 = (uint)(short)psm.ReadU16(c.S4);
c.S4 = c.S4 + 2;
c.S2 = (uint)(short)psm.ReadU16(c.S4);
c.S4 = c.S4 + 2;
c.S3 = (uint)(short)psm.ReadU16(c.S4);
c.S4 = c.S4 + 2;
// These are RotTransPers4's stack arguments: four output addresses inside the working copy at +8,
// +20, +32 and +44, plus two scratch words at SP+40 and SP+44.
c.V0 = c.T2 + 8;
psm.WriteU32(c.SP + 16, c.V0);
c.V0 = c.T2 + 20;
psm.WriteU32(c.SP + 20, c.V0);
c.V0 = c.T2 + 32;
psm.WriteU32(c.SP + 24, c.V0);
c.V0 = c.T2 + 44;
psm.WriteU32(c.SP + 28, c.V0);
c.V0 = c.SP + 40;
psm.WriteU32(c.SP + 32, c.V0);
c.V0 = c.SP + 44;
psm.WriteU32(c.SP + 36, c.V0);
// T2, T3 and T4 are saved to the frame because the call may change them.
psm.WriteU32(c.SP + 72, c.T2);
psm.WriteU32(c.SP + 76, c.T3);
psm.WriteU32(c.SP + 80, c.T4);
// Index×8 gives a vertex address; index 4, for example, gives S5+32, the centre.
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
// The first two vertex pointers are kept for the recursive call.
psm.WriteU32(c.SP + 64, c.T0);
psm.WriteU32(c.SP + 68, c.T1);
c.RA = 2149350056U;
SoTN_main.RotTransPers4(c, psm);
// Index×2 gives the matching UV address. Those bytes are copied into the working copy at +12, +24,
// +36 and +48, the same offsets that are read as a template.
c.S0 = c.S0 << 1;
c.S0 = c.S0 + c.S6;
c.S1 = c.S1 << 1;
c.S1 = c.S1 + c.S6;
c.S2 = c.S2 << 1;
c.S2 = c.S2 + c.S6;
c.S3 = c.S3 << 1;
c.T2 = psm.ReadU32(c.SP + 72);
c.S3 = c.S3 + c.S6;
c.V1 = (uint)(sbyte)psm.ReadU8(c.S0);
c.A0 = (uint)(sbyte)psm.ReadU8(c.S0 + 1);
psm.WriteU8(c.T2 + 12, (byte)c.V1);
psm.WriteU8(c.T2 + 13, (byte)c.A0);
c.V1 = (uint)(sbyte)psm.ReadU8(c.S1);
c.A0 = (uint)(sbyte)psm.ReadU8(c.S1 + 1);
psm.WriteU8(c.T2 + 24, (byte)c.V1);
psm.WriteU8(c.T2 + 25, (byte)c.A0);
c.V1 = (uint)(sbyte)psm.ReadU8(c.S2);
c.A0 = (uint)(sbyte)psm.ReadU8(c.S2 + 1);
psm.WriteU8(c.T2 + 36, (byte)c.V1);
psm.WriteU8(c.T2 + 37, (byte)c.A0);
c.V1 = (uint)(sbyte)psm.ReadU8(c.S3);
c.A0 = (uint)(sbyte)psm.ReadU8(c.S3 + 1);
psm.WriteU8(c.T2 + 48, (byte)c.V1);
psm.WriteU8(c.T2 + 49, (byte)c.A0);
// V1 keeps RotTransPers4's result for the depth-1 test below.
c.V1 = c.V0;
c.V0 = 1;
c.T0 = psm.ReadU32(c.SP + 64);
c.T1 = psm.ReadU32(c.SP + 68);
c.T3 = psm.ReadU32(c.SP + 76);
c.T6 = psm.ReadU32(c.SP + 148);
c.T4 = psm.ReadU32(c.SP + 80);
// A depth other than 1 leads to a further split of this sub-quad.
if (c.T6 != c.V0) { c.A0 = c.T1; goto aL4; }
c.A0 = c.T1;
// At depth 1, a result of zero or below writes nothing and leaves the slot unchanged.
if ((int)c.V1 <= 0) { c.A3 = c.T3; goto aL5; }
c.A3 = c.T3;
// The slot's first word is saved before the 52-byte copy overwrites it. It is then put back and
// used as the next slot address.
c.T0 = psm.ReadU32(c.T3);
c.A2 = c.T2;
aL6:
Interrupts.Poll(c, psm);
c.V0 = psm.ReadU32(c.A2);
c.V1 = psm.ReadU32(c.A2 + 4);
c.A0 = psm.ReadU32(c.A2 + 8);
c.A1 = psm.ReadU32(c.A2 + 12);
psm.WriteU32(c.A3, c.V0);
psm.WriteU32(c.A3 + 4, c.V1);
psm.WriteU32(c.A3 + 8, c.A0);
psm.WriteU32(c.A3 + 12, c.A1);
c.A2 = c.A2 + 16;
c.T6 = psm.ReadU32(c.SP + 56);
if (c.A2 == c.T6) goto aL7;
c.A3 = c.A3 + 16;
goto aL6;
aL7:
c.A3 = c.A3 + 16;
c.V0 = psm.ReadU32(c.A2);
psm.WriteU32(c.A3, c.V0);
psm.WriteU32(c.T3, c.T0);
c.T3 = c.T0;
// A next slot of 0 ends the work early and returns 0, leaving later sub-quads unvisited.
if (c.T3 != 0) goto aL5;
aL1:
c.V0 = 0;
goto aL8;
aL4:
c.A1 = c.T0;
c.A2 = c.FP;
c.T6 = psm.ReadU32(c.SP + 148);
c.A3 = c.S7;
psm.WriteU32(c.SP + 16, c.T2);
psm.WriteU32(c.SP + 24, c.T3);
psm.WriteU32(c.SP + 28, c.T4);
psm.WriteU32(c.SP + 72, c.T2);
psm.WriteU32(c.SP + 80, c.T4);
c.V0 = c.T6 - 1;
psm.WriteU32(c.SP + 20, c.V0);
c.RA = 2149350344U;
// The child returns the next free slot (or 0), and the remaining sub-quads continue from there.
// With a slot of 0 they return 0 at entry.
TE4_UnkRecursivePrimFunc1(c, psm);
c.T3 = c.V0;
c.T4 = psm.ReadU32(c.SP + 80);
c.T2 = psm.ReadU32(c.SP + 72);
aL5:
c.T6 = psm.ReadU32(c.SP + 48);
c.T6 = c.T6 + 1;
c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
if (c.V0 != 0) { psm.WriteU32(c.SP + 48, c.T6); goto aL3; }
psm.WriteU32(c.SP + 48, c.T6);
// The value returned is the slot after the last one written, or the incoming slot if none was
// written.
c.V0 = c.T3;
aL8:
c.RA = psm.ReadU32(c.SP + 124);
c.FP = psm.ReadU32(c.SP + 120);
c.S7 = psm.ReadU32(c.SP + 116);
c.S6 = psm.ReadU32(c.SP + 112);
c.S5 = psm.ReadU32(c.SP + 108);
c.S4 = psm.ReadU32(c.SP + 104);
c.S3 = psm.ReadU32(c.SP + 100);
c.S2 = psm.ReadU32(c.SP + 96);
c.S1 = psm.ReadU32(c.SP + 92);
c.S0 = psm.ReadU32(c.SP + 88);
c.SP = c.SP + 128;
}
}
