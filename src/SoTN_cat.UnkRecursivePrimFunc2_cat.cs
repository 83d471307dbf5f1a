using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    /// <summary>
    /// Recompiled routines that work only through guest registers in CpuContext and guest memory in
    /// IMemory.
    /// </summary>
    public static partial class SoTN_cat
    {
        /// <summary>
        /// Splits a 0x34-byte quad at A0 into four pieces by halving its edges, using a 3x3 grid of
        /// corner, edge-midpoint and centre values. A1 is the depth. At exactly 1, the four pieces
        /// are copied into the chain of output prims starting at A2. At any other depth, each piece
        /// is split again. A3 is scratch: each level uses 0x90 bytes and hands A3+0x90 to the next
        /// level. V0 returns the next unused output prim, or 0 once the chain runs out or when A2
        /// is 0. Depth 2 fills 4*4 = 16 prims.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkRecursivePrimFunc2_cat(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is not a PSMemory.
            PSMemory mm = (PSMemory)m;

// Each recursion level gets its own 0x40-byte guest frame. It holds the callee-saved registers
// and, at sp+0x10, the depth across the recursive call.
c.SP = c.SP - 0x40; // addiu sp, sp, -0x40
            mm.WriteU32(c.SP + 0x002C, c.S5); // sw s5, 0x002C(sp)
c.S5 = c.A0; // addu s5, a0, zero
c.T4 = c.A1; // addu t4, a1, zero
c.T3 = c.A2; // addu t3, a2, zero
            mm.WriteU32(c.SP + 0x0034, c.S7); // sw s7, 0x0034(sp)
c.S7 = c.A3; // addu s7, a3, zero
            mm.WriteU32(c.SP + 0x003C, c.RA); // sw ra, 0x003C(sp)
            mm.WriteU32(c.SP + 0x0038, c.FP); // sw fp, 0x0038(sp)
            mm.WriteU32(c.SP + 0x0030, c.S6); // sw s6, 0x0030(sp)
            mm.WriteU32(c.SP + 0x0028, c.S4); // sw s4, 0x0028(sp)
            mm.WriteU32(c.SP + 0x0024, c.S3); // sw s3, 0x0024(sp)
            mm.WriteU32(c.SP + 0x0020, c.S2); // sw s2, 0x0020(sp)
            mm.WriteU32(c.SP + 0x001C, c.S1); // sw s1, 0x001C(sp)
// A zero output pointer leaves no prim to fill, so return 0 at once. S0 is stored on this path too
// because the shared epilogue restores it.
if ((int)c.T3 == 0) { mm.WriteU32(c.SP + 0x0018, c.S0); goto L101C; }

            mm.WriteU32(c.SP + 0x0018, c.S0); // sw s0, 0x0018(sp)
// Scratch layout from A3: +0x00 working quad (0x34 bytes), +0x34 colour grid (9 x 4 bytes), +0x58
// position grid (9 x 4), +0x7C u,v grid (9 x 2, padded to 0x14), +0x90 scratch for the next level.
c.S4 = c.S7; // addu s4, s7, zero
c.S7 = (uint)((int)c.S7 + 0x34); // addiu s7, s7, 0x0034
c.S2 = c.S7; // addu s2, s7, zero
// The corner colour words at +4, +0x10, +0x1C and +0x28 fill grid entries 0, 2, 6 and 8 (offsets
// 0, 8, 0x18, 0x20). Averaging only ever touches the first three bytes of each entry.
c.V0 = mm.ReadWordLeft(c.V0,   c.S5 + 0x0007); // lwl v0, 0x0007(s5)
c.V0 = mm.ReadWordRight(c.V0, c.S5 + 0x0004); // lwr v0, 0x0004(s5)
mm.WriteWordLeft(c.S2 + 0x0003, c.V0); // swl v0, 0x0003(s2)
mm.WriteWordRight(c.S2 + 0x0000, c.V0); // swr v0, 0x0000(s2)
c.V0 = mm.ReadWordLeft(c.V0,   c.S5 + 0x0013); // lwl v0, 0x0013(s5)
c.V0 = mm.ReadWordRight(c.V0, c.S5 + 0x0010); // lwr v0, 0x0010(s5)
mm.WriteWordLeft(c.S2 + 0x000B, c.V0); // swl v0, 0x000B(s2)
mm.WriteWordRight(c.S2 + 0x0008, c.V0); // swr v0, 0x0008(s2)
c.V0 = mm.ReadWordLeft(c.V0, c.S5 + 0x001F); // lwl v0, 0x001F(s5)
c.V0 = mm.ReadWordRight(c.V0, c.S5 + 0x001C); // lwr v0, 0x001C(s5)
mm.WriteWordLeft(c.S2 + 0x001B, c.V0); // swl v0, 0x001B(s2)
mm.WriteWordRight(c.S2 + 0x0018, c.V0); // swr v0, 0x0018(s2)
c.V0 = mm.ReadWordLeft(c.V0, c.S5 + 0x002B); // lwl v0, 0x002B(s5)
c.V0 = mm.ReadWordRight(c.V0, c.S5 + 0x0028); // lwr v0, 0x0028(s5)
mm.WriteWordLeft(c.S2 + 0x0023, c.V0); // swl v0, 0x0023(s2)
mm.WriteWordRight(c.S2 + 0x0020, c.V0); // swr v0, 0x0020(s2)
c.S7 = (uint)((int)c.S7 + 0x24); // addiu s7, s7, 0x0024
c.S3 = c.S7; // addu s3, s7, zero
c.S7 = (uint)((int)c.S7 + 0x24); // addiu s7, s7, 0x0024
c.S1 = c.S7; // addu s1, s7, zero
c.S7 = (uint)((int)c.S7 + 0x14); // addiu s7, s7, 0x0014
c.A3 = c.S4; // addu a3, s4, zero
c.A2 = c.S5; // addu a2, s5, zero
c.T0 = (uint)((int)c.S5 + 0x30); // addiu t0, s5, 0x0030
// Each channel midpoint is (a+b+1)>>1, so halves round up: 10 and 13 give 12. The sum is at most
// 511, so the result always fits a byte.
c.V0 = mm.ReadU8(c.S2); // lbu v0, 0x0000(s2)
c.V1 = mm.ReadU8(c.S2 + 0x0008); // lbu v1, 0x0008(s2)
c.A0 = mm.ReadU8(c.S2 + 0x0009); // lbu a0, 0x0009(s2)
c.V0 = (uint)((int)c.V0 + (int)c.V1); // addu v0, v0, v1
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V1 = mm.ReadU8(c.S2 + 0x0001); // lbu v1, 0x0001(s2)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S2 + 0x0004, (byte)c.V0); // sb v0, 0x0004(s2)
c.V0 = mm.ReadU8(c.S2 + 0x0002); // lbu v0, 0x0002(s2)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = mm.ReadU8(c.S2 + 0x000A); // lbu a0, 0x000A(s2)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU8(c.S2 + 0x0005, (byte)c.V1); // sb v1, 0x0005(s2)
c.V1 = mm.ReadU8(c.S2 + 0x0018); // lbu v1, 0x0018(s2)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.A0 = mm.ReadU8(c.S2 + 0x0020); // lbu a0, 0x0020(s2)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S2 + 0x0006, (byte)c.V0); // sb v0, 0x0006(s2)
c.V0 = mm.ReadU8(c.S2 + 0x0019); // lbu v0, 0x0019(s2)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = mm.ReadU8(c.S2 + 0x0021); // lbu a0, 0x0021(s2)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU8(c.S2 + 0x001C, (byte)c.V1); // sb v1, 0x001C(s2)
c.V1 = mm.ReadU8(c.S2 + 0x001A); // lbu v1, 0x001A(s2)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.A0 = mm.ReadU8(c.S2 + 0x0022); // lbu a0, 0x0022(s2)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S2 + 0x001D, (byte)c.V0); // sb v0, 0x001D(s2)
c.V0 = mm.ReadU8(c.S2 + 0x0000); // lbu v0, 0x0000(s2)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = mm.ReadU8(c.S2 + 0x0018); // lbu a0, 0x0018(s2)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU8(c.S2 + 0x001E, (byte)c.V1); // sb v1, 0x001E(s2)
c.V1 = mm.ReadU8(c.S2 + 0x0001); // lbu v1, 0x0001(s2)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.A0 = mm.ReadU8(c.S2 + 0x0019); // lbu a0, 0x0019(s2)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S2 + 0x000C, (byte)c.V0); // sb v0, 0x000C(s2)
c.V0 = mm.ReadU8(c.S2 + 0x0002); // lbu v0, 0x0002(s2)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = mm.ReadU8(c.S2 + 0x001A); // lbu a0, 0x001A(s2)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU8(c.S2 + 0x000D, (byte)c.V1); // sb v1, 0x000D(s2)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S2 + 0x000E, (byte)c.V0); // sb v0, 0x000E(s2)
c.V0 = mm.ReadU8(c.S2 + 0x0008); // lbu v0, 0x0008(s2)
c.V1 = mm.ReadU8(c.S2 + 0x0020); // lbu v1, 0x0020(s2)
c.A0 = mm.ReadU8(c.S2 + 0x0021); // lbu a0, 0x0021(s2)
c.V0 = (uint)((int)c.V0 + (int)c.V1); // addu v0, v0, v1
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V1 = mm.ReadU8(c.S2 + 0x0009); // lbu v1, 0x0009(s2)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S2 + 0x0014, (byte)c.V0); // sb v0, 0x0014(s2)
c.V0 = mm.ReadU8(c.S2 + 0x000A); // lbu v0, 0x000A(s2)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = mm.ReadU8(c.S2 + 0x0022); // lbu a0, 0x0022(s2)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU8(c.S2 + 0x0015, (byte)c.V1); // sb v1, 0x0015(s2)
// The centre entry (+0x10) averages the left and right midpoints at +0x0C and +0x14, so it must
// come after both are written.
c.V1 = mm.ReadU8(c.S2 + 0x000C); // lbu v1, 0x000C(s2)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.A0 = mm.ReadU8(c.S2 + 0x0014); // lbu a0, 0x0014(s2)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S2 + 0x0016, (byte)c.V0); // sb v0, 0x0016(s2)
c.V0 = mm.ReadU8(c.S2 + 0x0015); // lbu v0, 0x0015(s2)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = mm.ReadU8(c.S2 + 0x000D); // lbu a0, 0x000D(s2)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU8(c.S2 + 0x0010, (byte)c.V1); // sb v1, 0x0010(s2)
c.V1 = mm.ReadU8(c.S2 + 0x0016); // lbu v1, 0x0016(s2)
c.A0 = (uint)((int)c.A0 + (int)c.V0); // addu a0, a0, v0
c.A0 = (uint)((int)c.A0 + 1); // addiu a0, a0, 0x0001
c.V0 = mm.ReadU8(c.S2 + 0x000E); // lbu v0, 0x000E(s2)
c.A0 = (uint)((int)c.A0 >> 1); // sra a0, a0, 1
mm.WriteU8(c.S2 + 0x0011, (byte)c.A0); // sb a0, 0x0011(s2)
c.V0 = (uint)((int)c.V0 + (int)c.V1); // addu v0, v0, v1
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S2 + 0x0012, (byte)c.V0); // sb v0, 0x0012(s2)
// The corner u,v pairs at +0x0C, +0x18, +0x24 and +0x30 fill entries 0, 2, 6 and 8. The byte store
// drops the sign extension from lb, and the averaging below reads them back unsigned.
c.V0 = (uint)(sbyte)mm.ReadU8(c.S5 + 0x000C); // lb v0, 0x000C(s5)
c.V1 = (uint)(sbyte)mm.ReadU8(c.S5 + 0x000D); // lb v1, 0x000D(s5)
mm.WriteU8(c.S1, (byte)c.V0); // sb v0, 0x0000(s1)
mm.WriteU8(c.S1 + 0x0001, (byte)c.V1); // sb v1, 0x0001(s1)
c.V0 = (uint)(sbyte)mm.ReadU8(c.S5 + 0x0018); // lb v0, 0x0018(s5)
c.V1 = (uint)(sbyte)mm.ReadU8(c.S5 + 0x0019); // lb v1, 0x0019(s5)
mm.WriteU8(c.S1 + 0x0004, (byte)c.V0); // sb v0, 0x0004(s1)
mm.WriteU8(c.S1 + 0x0005, (byte)c.V1); // sb v1, 0x0005(s1)
c.V0 = (uint)(sbyte)mm.ReadU8(c.S5 + 0x0024); // lb v0, 0x0024(s5)
c.V1 = (uint)(sbyte)mm.ReadU8(c.S5 + 0x0025); // lb v1, 0x0025(s5)
mm.WriteU8(c.S1 + 0x000C, (byte)c.V0); // sb v0, 0x000C(s1)
mm.WriteU8(c.S1 + 0x000D, (byte)c.V1); // sb v1, 0x000D(s1)
c.V0 = (uint)(sbyte)mm.ReadU8(c.S5 + 0x0030); // lb v0, 0x0030(s5)
c.V1 = (uint)(sbyte)mm.ReadU8(c.S5 + 0x0031); // lb v1, 0x0031(s5)
mm.WriteU8(c.S1 + 0x0010, (byte)c.V0); // sb v0, 0x0010(s1)
mm.WriteU8(c.S1 + 0x0011, (byte)c.V1); // sb v1, 0x0011(s1)
c.V0 = mm.ReadU8(c.S1); // lbu v0, 0x0000(s1)
c.V1 = mm.ReadU8(c.S1 + 0x0004); // lbu v1, 0x0004(s1)
c.A0 = mm.ReadU8(c.S1 + 0x0005); // lbu a0, 0x0005(s1)
c.V0 = (uint)((int)c.V0 + (int)c.V1); // addu v0, v0, v1
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V1 = mm.ReadU8(c.S1 + 0x0001); // lbu v1, 0x0001(s1)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S1 + 0x0002, (byte)c.V0); // sb v0, 0x0002(s1)
c.V0 = mm.ReadU8(c.S1 + 0x000C); // lbu v0, 0x000C(s1)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = mm.ReadU8(c.S1 + 0x0010); // lbu a0, 0x0010(s1)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU8(c.S1 + 0x0003, (byte)c.V1); // sb v1, 0x0003(s1)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S1 + 0x000E, (byte)c.V0); // sb v0, 0x000E(s1)
c.V0 = mm.ReadU8(c.S1 + 0x000D); // lbu v0, 0x000D(s1)
c.V1 = mm.ReadU8(c.S1 + 0x0011); // lbu v1, 0x0011(s1)
c.A0 = mm.ReadU8(c.S1 + 0x000C); // lbu a0, 0x000C(s1)
c.V0 = (uint)((int)c.V0 + (int)c.V1); // addu v0, v0, v1
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V1 = mm.ReadU8(c.S1 + 0x0000); // lbu v1, 0x0000(s1)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S1 + 0x000F, (byte)c.V0); // sb v0, 0x000F(s1)
c.V0 = mm.ReadU8(c.S1 + 0x0001); // lbu v0, 0x0001(s1)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = mm.ReadU8(c.S1 + 0x000D); // lbu a0, 0x000D(s1)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU8(c.S1 + 0x0006, (byte)c.V1); // sb v1, 0x0006(s1)
c.V1 = mm.ReadU8(c.S1 + 0x0004); // lbu v1, 0x0004(s1)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.A0 = mm.ReadU8(c.S1 + 0x0010); // lbu a0, 0x0010(s1)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S1 + 0x0007, (byte)c.V0); // sb v0, 0x0007(s1)
c.V0 = mm.ReadU8(c.S1 + 0x0005); // lbu v0, 0x0005(s1)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = mm.ReadU8(c.S1 + 0x0011); // lbu a0, 0x0011(s1)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU8(c.S1 + 0x000A, (byte)c.V1); // sb v1, 0x000A(s1)
// The centre pair (+8, +9) is built from entries 3 and 5, so it has to follow their stores.
c.V1 = mm.ReadU8(c.S1 + 0x0006); // lbu v1, 0x0006(s1)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.A0 = mm.ReadU8(c.S1 + 0x000A); // lbu a0, 0x000A(s1)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S1 + 0x000B, (byte)c.V0); // sb v0, 0x000B(s1)
c.V0 = mm.ReadU8(c.S1 + 0x0007); // lbu v0, 0x0007(s1)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = mm.ReadU8(c.S1 + 0x000B); // lbu a0, 0x000B(s1)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU8(c.S1 + 0x0008, (byte)c.V1); // sb v1, 0x0008(s1)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU8(c.S1 + 0x0009, (byte)c.V0); // sb v0, 0x0009(s1)
// The corner x,y words at +8, +0x14, +0x20 and +0x2C fill the position grid.
c.V0 = mm.ReadWordLeft(c.V0,   c.S5 + 0x000B); // lwl v0, 0x000B(s5)
c.V0 = mm.ReadWordRight(c.V0, c.S5 + 0x0008); // lwr v0, 0x0008(s5)
mm.WriteWordLeft(c.S3 + 0x0003, c.V0); // swl v0, 0x0003(s3)
mm.WriteWordRight(c.S3 + 0x0000, c.V0); // swr v0, 0x0000(s3)
c.V0 = mm.ReadWordLeft(c.V0,   c.S5 + 0x0017); // lwl v0, 0x0017(s5)
c.V0 = mm.ReadWordRight(c.V0, c.S5 + 0x0014); // lwr v0, 0x0014(s5)
mm.WriteWordLeft(c.S3 + 0x000B, c.V0); // swl v0, 0x000B(s3)
mm.WriteWordRight(c.S3 + 0x0008, c.V0); // swr v0, 0x0008(s3)
c.V0 = mm.ReadWordLeft(c.V0,   c.S5 + 0x0023); // lwl v0, 0x0023(s5)
c.V0 = mm.ReadWordRight(c.V0, c.S5 + 0x0020); // lwr v0, 0x0020(s5)
mm.WriteWordLeft(c.S3 + 0x001B, c.V0); // swl v0, 0x001B(s3)
mm.WriteWordRight(c.S3 + 0x0018, c.V0); // swr v0, 0x0018(s3)
c.V0 = mm.ReadWordLeft(c.V0,   c.S5 + 0x002F); // lwl v0, 0x002F(s5)
c.V0 = mm.ReadWordRight(c.V0, c.S5 + 0x002C); // lwr v0, 0x002C(s5)
mm.WriteWordLeft(c.S3 + 0x0023, c.V0); // swl v0, 0x0023(s3)
mm.WriteWordRight(c.S3 + 0x0020, c.V0); // swr v0, 0x0020(s3)
// Positions are signed 16-bit values averaged as (a+b+1)>>1 with an arithmetic shift, so halves
// round toward positive: -3 and 0 give -1, and 3 and 0 give 2. The midpoint lies between its
// inputs, so it always fits a short.
c.V1 = (uint)(short)mm.ReadU16(c.S3); // lh v1, 0x0000(s3)
c.V0 = (uint)(short)mm.ReadU16(c.S3 + 0x0008); // lh v0, 0x0008(s3)
c.A0 = (uint)(short)mm.ReadU16(c.S3 + 0x000A); // lh a0, 0x000A(s3)
c.V1 = (uint)((int)c.V1 + (int)c.V0); // addu v1, v1, v0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.V0 = (uint)(short)mm.ReadU16(c.S3 + 0x0002); // lh v0, 0x0002(s3)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU16(c.S3 + 0x0004, (ushort)c.V1); // sh v1, 0x0004(s3)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU16(c.S3 + 0x0006, (ushort)c.V0); // sh v0, 0x0006(s3)
c.V0 = (uint)(short)mm.ReadU16(c.S3 + 0x0018); // lh v0, 0x0018(s3)
c.V1 = (uint)(short)mm.ReadU16(c.S3 + 0x0020); // lh v1, 0x0020(s3)
c.A0 = (uint)(short)mm.ReadU16(c.S3 + 0x0022); // lh a0, 0x0022(s3)
c.V0 = (uint)((int)c.V0 + (int)c.V1); // addu v0, v0, v1
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V1 = (uint)(short)mm.ReadU16(c.S3 + 0x001A); // lh v1, 0x001A(s3)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU16(c.S3 + 0x001C, (ushort)c.V0); // sh v0, 0x001C(s3)
c.V0 = (uint)(short)mm.ReadU16(c.S3); // lh v0, 0x0000(s3)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = (uint)(short)mm.ReadU16(c.S3 + 0x0018); // lh a0, 0x0018(s3)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU16(c.S3 + 0x001E, (ushort)c.V1); // sh v1, 0x001E(s3)
c.V1 = (uint)(short)mm.ReadU16(c.S3 + 0x0002); // lh v1, 0x0002(s3)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.A0 = (uint)(short)mm.ReadU16(c.S3 + 0x001A); // lh a0, 0x001A(s3)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU16(c.S3 + 0x000C, (ushort)c.V0); // sh v0, 0x000C(s3)
c.V0 = (uint)(short)mm.ReadU16(c.S3 + 0x0008); // lh v0, 0x0008(s3)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = (uint)(short)mm.ReadU16(c.S3 + 0x0020); // lh a0, 0x0020(s3)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU16(c.S3 + 0x000E, (ushort)c.V1); // sh v1, 0x000E(s3)
c.V1 = (uint)(short)mm.ReadU16(c.S3 + 0x000A); // lh v1, 0x000A(s3)
c.V0 = (uint)((int)c.V0 + (int)c.A0); // addu v0, v0, a0
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.A0 = (uint)(short)mm.ReadU16(c.S3 + 0x0022); // lh a0, 0x0022(s3)
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU16(c.S3 + 0x0014, (ushort)c.V0); // sh v0, 0x0014(s3)
// The centre uses the midpoints just stored at +0x0C/+0x0E and +0x14/+0x16, so these reads must
// follow those stores.
c.V0 = (uint)(short)mm.ReadU16(c.S3 + 0x0014); // lh v0, 0x0014(s3)
c.V1 = (uint)((int)c.V1 + (int)c.A0); // addu v1, v1, a0
c.V1 = (uint)((int)c.V1 + 1); // addiu v1, v1, 0x0001
c.A0 = (uint)(short)mm.ReadU16(c.S3 + 0x000C); // lh a0, 0x000C(s3)
c.V1 = (uint)((int)c.V1 >> 1); // sra v1, v1, 1
mm.WriteU16(c.S3 + 0x0016, (ushort)c.V1); // sh v1, 0x0016(s3)
c.V1 = (uint)(short)mm.ReadU16(c.S3 + 0x0016); // lh v1, 0x0016(s3)
c.A0 = (uint)((int)c.A0 + (int)c.V0); // addu a0, a0, v0
c.A0 = (uint)((int)c.A0 + 1); // addiu a0, a0, 0x0001
c.V0 = (uint)(short)mm.ReadU16(c.S3 + 0x000E); // lh v0, 0x000E(s3)
c.A0 = (uint)((int)c.A0 >> 1); // sra a0, a0, 1
mm.WriteU16(c.S3 + 0x0010, (ushort)c.A0); // sh a0, 0x0010(s3)
c.V0 = (uint)((int)c.V0 + (int)c.V1); // addu v0, v0, v1
c.V0 = (uint)((int)c.V0 + 1); // addiu v0, v0, 0x0001
c.V0 = (uint)((int)c.V0 >> 1); // sra v0, v0, 1
mm.WriteU16(c.S3 + 0x0012, (ushort)c.V0); // sh v0, 0x0012(s3)

// Copy the whole source quad into the working quad, 16 bytes per pass. This carries the fields the
// split never rewrites into every piece: the first word and the halfwords after each u,v pair.
L0AAC:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = mm.ReadU32(c.A2); // lw v0, 0x0000(a2)
c.V1 = mm.ReadU32(c.A2 + 0x0004); // lw v1, 0x0004(a2)
c.A0 = mm.ReadU32(c.A2 + 0x0008); // lw a0, 0x0008(a2)
c.A1 = mm.ReadU32(c.A2 + 0x000C); // lw a1, 0x000C(a2)
mm.WriteU32(c.A3, c.V0); // sw v0, 0x0000(a3)
mm.WriteU32(c.A3 + 0x0004, c.V1); // sw v1, 0x0004(a3)
mm.WriteU32(c.A3 + 0x0008, c.A0); // sw a0, 0x0008(a3)
mm.WriteU32(c.A3 + 0x000C, c.A1); // sw a1, 0x000C(a3)
c.A2 = (uint)((int)c.A2 + 0x10); // addiu a2, a2, 0x0010
// T0 is source+0x30. Three 16-byte passes plus the trailing word make 0x34 bytes.
if (c.A2 == c.T0) { goto L0B2C; }
c.A3 = (uint)((int)c.A3 + 0x10); // addiu a3, a3, 0x0010
goto L0AAC;

L0B2C:
c.A3 = (uint)((int)c.A3 + 0x10); // addiu a3, a3, 0x0010
c.V0 = mm.ReadU32(c.A2); // lw v0, 0x0000(a2)
mm.WriteU32(c.A3, c.V0); // sw v0, 0x0000(a3)
// This table holds 16 signed halfword grid indices, four per piece, in the order of the quad's
// vertices. Each must be 0..8 to stay inside the grids.
c.S0 = 0x80180000; // lui s0, 0x8018
c.S0 = (uint)((int)c.S0 + 0x1E30); // addiu s0, s0, 0x1E30
// S6 counts the four pieces.
c.S6 = 0; // addiu s6, zero, 0x0000
// FP marks +0x30 of the working quad. It is the end marker for the output copy, which uses the
// same 3 x 16 + 4 split.
c.FP = (uint)((int)c.S4 + 0x30); // addiu fp, s4, 0x0030

L0B4C:
ZalriVel.Runtime.Interrupts.Poll(c, m);
// S0 steps 2 after each read and 2 more at the depth branch, so it moves 8 bytes per piece. The
// offsets in the listing comments are relative to the start of each entry.
c.A0 = (uint)(short)mm.ReadU16(c.S0); // lh a0, 0x0000(s0)
c.S0 = (uint)((int)c.S0 + 0x0002); // addiu s0, s0, 0x0002
c.A1 = (uint)(short)mm.ReadU16(c.S0); // lh a1, 0x0002(s0)
c.S0 = (uint)((int)c.S0 + 0x0002); // addiu s0, s0, 0x0002
c.A2 = (uint)(short)mm.ReadU16(c.S0); // lh a2, 0x0004(s0)
c.S0 = (uint)((int)c.S0 + 0x0002); // addiu s0, s0, 0x0002
c.V1 = (uint)(short)mm.ReadU16(c.S0); // lh v1, 0x0006(s0)
// Indices scale by 2 into the u,v grid and by 4 into the position and colour grids.
c.V0 = c.A0 << 1; // sll v0, a0, 1
c.V0 = (uint)((int)c.V0 + (int)c.S1); // addu v0, v0, s1
c.A3 = (uint)(sbyte)mm.ReadU8(c.V0); // lb a3, 0x0000(v0)
c.T0 = (uint)(sbyte)mm.ReadU8(c.V0 + 0x0001); // lb t0, 0x0001(v0)
mm.WriteU8(c.S4 + 0x000C, (byte)c.A3); // sb a3, 0x000C(s4)
mm.WriteU8(c.S4 + 0x000D, (byte)c.T0); // sb t0, 0x000D(s4)
c.V0 = c.A1 << 1; // sll v0, a1, 1
c.V0 = (uint)((int)c.V0 + (int)c.S1); // addu v0, v0, s1
c.A3 = (uint)(sbyte)mm.ReadU8(c.V0); // lb a3, 0x0000(v0)
c.T0 = (uint)(sbyte)mm.ReadU8(c.V0 + 0x0001); // lb t0, 0x0001(v0)
mm.WriteU8(c.S4 + 0x0018, (byte)c.A3); // sb a3, 0x0018(s4)
mm.WriteU8(c.S4 + 0x0019, (byte)c.T0); // sb t0, 0x0019(s4)
c.V0 = c.A2 << 1; // sll v0, a2, 1
c.V0 = (uint)((int)c.V0 + (int)c.S1); // addu v0, v0, s1
c.A3 = (uint)(sbyte)mm.ReadU8(c.V0); // lb a3, 0x0000(v0)
c.T0 = (uint)(sbyte)mm.ReadU8(c.V0 + 0x0001); // lb t0, 0x0001(v0)
mm.WriteU8(c.S4 + 0x0024, (byte)c.A3); // sb a3, 0x0024(s4)
mm.WriteU8(c.S4 + 0x0025, (byte)c.T0); // sb t0, 0x0025(s4)
c.V0 = c.V1 << 1; // sll v0, v1, 1
c.V0 = (uint)((int)c.V0 + (int)c.S1); // addu v0, v0, s1
c.A3 = (uint)(sbyte)mm.ReadU8(c.V0); // lb a3, 0x0000(v0)
c.T0 = (uint)(sbyte)mm.ReadU8(c.V0 + 0x0001); // lb t0, 0x0001(v0)
mm.WriteU8(c.S4 + 0x0030, (byte)c.A3); // sb a3, 0x0030(s4)
mm.WriteU8(c.S4 + 0x0031, (byte)c.T0); // sb t0, 0x0031(s4)
// A0, A1, A2 and V1 keep the x4 index, which the colour lookups from S2 reuse below.
c.A0 = c.A0 << 2; // sll a0, a0, 2
c.V0 = (uint)((int)c.A0 + (int)c.S3); // addu v0, a0, s3
c.A3 = mm.ReadWordLeft(c.A3,   c.V0 + 0x0003); // lwl a3, 0x0003(v0)
c.A3 = mm.ReadWordRight(c.A3, c.V0); // lwr a3, 0x0000(v0)
mm.WriteWordLeft(c.S4 + 0x000B, c.A3); // swl a3, 0x000B(s4)
mm.WriteWordRight(c.S4 + 0x0008, c.A3); // swr a3, 0x0008(s4)
c.A1 = c.A1 << 2; // sll a1, a1, 2
c.V0 = (uint)((int)c.A1 + (int)c.S3); // addu v0, a1, s3
c.A3 = mm.ReadWordLeft(c.A3,   c.V0 + 0x0003); // lwl a3, 0x0003(v0)
c.A3 = mm.ReadWordRight(c.A3, c.V0); // lwr a3, 0x0000(v0)
mm.WriteWordLeft(c.S4 + 0x0017, c.A3); // swl a3, 0x0017(s4)
mm.WriteWordRight(c.S4 + 0x0014, c.A3); // swr a3, 0x0014(s4)
c.A2 = c.A2 << 2; // sll a2, a2, 2
c.V0 = (uint)((int)c.A2 + (int)c.S3); // addu v0, a2, s3
c.A3 = mm.ReadWordLeft(c.A3,   c.V0 + 0x0003); // lwl a3, 0x0003(v0)
c.A3 = mm.ReadWordRight(c.A3, c.V0); // lwr a3, 0x0000(v0)
mm.WriteWordLeft(c.S4 + 0x0023, c.A3); // swl a3, 0x0023(s4)
mm.WriteWordRight(c.S4 + 0x0020, c.A3); // swr a3, 0x0020(s4)
c.V1 = c.V1 << 2; // sll v1, v1, 2
c.V0 = (uint)((int)c.V1 + (int)c.S3); // addu v0, v1, s3
c.A3 = mm.ReadWordLeft(c.A3,   c.V0 + 0x0003); // lwl a3, 0x0003(v0)
c.A3 = mm.ReadWordRight(c.A3, c.V0); // lwr a3, 0x0000(v0)
mm.WriteWordLeft(c.S4 + 0x002F, c.A3); // swl a3, 0x002F(s4)
mm.WriteWordRight(c.S4 + 0x002C, c.A3); // swr a3, 0x002C(s4)
c.A0 = (uint)((int)c.A0 + (int)c.S2); // addu a0, a0, s2
c.V0 = mm.ReadWordLeft(c.V0,   c.A0 + 0x0003); // lwl v0, 0x0003(a0)
c.V0 = mm.ReadWordRight(c.V0, c.A0); // lwr v0, 0x0000(a0)
mm.WriteWordLeft(c.S4 + 0x0007, c.V0); // swl v0, 0x0007(s4)
mm.WriteWordRight(c.S4 + 0x0004, c.V0); // swr v0, 0x0004(s4)
c.A1 = (uint)((int)c.A1 + (int)c.S2); // addu a1, a1, s2
c.V0 = mm.ReadWordLeft(c.V0,   c.A1 + 0x0003); // lwl v0, 0x0003(a1)
c.V0 = mm.ReadWordRight(c.V0, c.A1); // lwr v0, 0x0000(a1)
mm.WriteWordLeft(c.S4 + 0x0013, c.V0); // swl v0, 0x0013(s4)
mm.WriteWordRight(c.S4 + 0x0010, c.V0); // swr v0, 0x0010(s4)
c.A2 = (uint)((int)c.A2 + (int)c.S2); // addu a2, a2, s2
c.V0 = mm.ReadWordLeft(c.V0,   c.A2 + 0x0003); // lwl v0, 0x0003(a2)
c.V0 = mm.ReadWordRight(c.V0, c.A2); // lwr v0, 0x0000(a2)
mm.WriteWordLeft(c.S4 + 0x001F, c.V0); // swl v0, 0x001F(s4)
mm.WriteWordRight(c.S4 + 0x001C, c.V0); // swr v0, 0x001C(s4)
c.V1 = (uint)((int)c.V1 + (int)c.S2); // addu v1, v1, s2
c.V0 = mm.ReadWordLeft(c.V0,   c.V1 + 0x0003); // lwl v0, 0x0003(v1)
c.V0 = mm.ReadWordRight(c.V0, c.V1); // lwr v0, 0x0000(v1)
mm.WriteWordLeft(c.S4 + 0x002B, c.V0); // swl v0, 0x002B(s4)
mm.WriteWordRight(c.S4 + 0x0028, c.V0); // swr v0, 0x0028(s4)
// The colour copy overwrote +7 with grid data, so restore that byte from the source quad.
c.V0 = mm.ReadU8(c.S5 + 0x0007); // lbu v0, 0x0007(s5)
mm.WriteU8(c.S4 + 0x0007, (byte)c.V0); // sb v0, 0x0007(s4)
c.V0 = 1; // addiu v0, zero, 0x0001
// Only a depth of exactly 1 writes pieces out; every other depth recurses. The S0 step runs on
// both paths.
if (c.T4 != c.V0) { c.S0 = (uint)((int)c.S0 + 0x0002); goto L1040; }
c.S0 = (uint)((int)c.S0 + 0x0002); // addiu s0, s0, 0x0002
// Read the destination's first word before the copy clobbers it, because it links to the next
// output prim.
c.T0 = mm.ReadU32(c.T3); // lw t0, 0x0000(t3)
c.A3 = c.T3; // addu a3, t3, zero
c.A2 = c.S4; // addu a2, s4, zero

L0F88:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = mm.ReadU32(c.A2); // lw v0, 0x0000(a2)
c.V1 = mm.ReadU32(c.A2 + 0x0004); // lw v1, 0x0004(a2)
c.A0 = mm.ReadU32(c.A2 + 0x0008); // lw a0, 0x0008(a2)
c.A1 = mm.ReadU32(c.A2 + 0x000C); // lw a1, 0x000C(a2)
mm.WriteU32(c.A3, c.V0); // sw v0, 0x0000(a3)
mm.WriteU32(c.A3 + 0x0004, c.V1); // sw v1, 0x0004(a3)
mm.WriteU32(c.A3 + 0x0008, c.A0); // sw a0, 0x0008(a3)
mm.WriteU32(c.A3 + 0x000C, c.A1); // sw a1, 0x000C(a3)
c.A2 = (uint)((int)c.A2 + 0x10); // addiu a2, a2, 0x0010
if (c.A2 == c.FP) { goto L0FBC; }
c.A3 = (uint)((int)c.A3 + 0x10); // addiu a3, a3, 0x0010
goto L0F88;

L0FBC:
c.A3 = (uint)((int)c.A3 + 0x10); // addiu a3, a3, 0x0010
c.V0 = mm.ReadU32(c.A2); // lw v0, 0x0000(a2)
mm.WriteU32(c.A3, c.V0); // sw v0, 0x0000(a3)
// Put the link back, then follow it, so the next piece goes into the prim it names.
mm.WriteU32(c.T3, c.T0); // sw t0, 0x0000(t3)
c.T3 = c.T0; // addu t3, t0, zero
// A zero link ends the chain: return 0 and leave the remaining pieces unwritten.
if (c.T3 != 0) { goto L1088; }
c.S6 = (uint)((int)c.S6 + 1); // addiu s6, s6, 0x0001

L101C:
c.V0 = 0; // addiu v0, zero, 0x0000
goto L11F8;

L1040:
c.A0 = c.S4; // addu a0, s4, zero
// Recurse with the piece as the source, depth one less, and scratch past this level's 0x90 bytes.
c.A1 = (uint)((int)c.T4 - 0x0001); // addiu a1, t4, -0x0001
c.A2 = c.T3; // addu a2, t3, zero
c.A3 = c.S7; // addu a3, s7, zero
            // T4 is saved because the callee overwrites it with its own depth.
            mm.WriteU32(c.SP + 0x0010, c.T4); // sw t4, 0x0010(sp)
// RA gets the resume address a jal would leave, and the callee saves and restores it.
c.RA = 0x801C0000; // lui ra, 0x801C
c.RA = (uint)((int)c.RA + 0x1FCC); // addiu ra, ra, 0x1FCC
UnkRecursivePrimFunc2_cat(c, m);
c.T4 = mm.ReadU32(c.SP + 0x0010); // lw t4, 0x0010(sp)
// The callee returns the next free prim. Once that is 0, every later call returns 0 at once
// through the entry check, so 0 reaches the caller.
c.T3 = c.V0; // addu t3, v0, zero

L1088:
c.S6 = (uint)((int)c.S6 + 1); // addiu s6, s6, 0x0001
// There are four pieces per quad.
c.V0 = (uint)((int)c.S6 < 0x0004 ? 1 : 0); // slti v0, s6, 0x0004
if (c.V0 != 0) { c.V0 = c.T3; goto L0B4C; }
c.V0 = c.T3; // addu v0, t3, zero

// The epilogue restores the callee-saved registers, so the caller's S0-S7 and FP survive each
// level of recursion.
L11F8:
c.RA = mm.ReadU32(c.SP + 0x003C); // lw ra, 0x003C(sp)
c.FP = mm.ReadU32(c.SP + 0x0038); // lw fp, 0x0038(sp)
c.S7 = mm.ReadU32(c.SP + 0x0034); // lw s7, 0x0034(sp)
c.S6 = mm.ReadU32(c.SP + 0x0030); // lw s6, 0x0030(sp)
c.S5 = mm.ReadU32(c.SP + 0x002C); // lw s5, 0x002C(sp)
c.S4 = mm.ReadU32(c.SP + 0x0028); // lw s4, 0x0028(sp)
c.S3 = mm.ReadU32(c.SP + 0x0024); // lw s3, 0x0024(sp)
c.S2 = mm.ReadU32(c.SP + 0x0020); // lw s2, 0x0020(sp)
c.S1 = mm.ReadU32(c.SP + 0x001C); // lw s1, 0x001C(sp)
c.S0 = mm.ReadU32(c.SP + 0x0018); // lw s0, 0x0018(sp)
c.SP = c.SP + 0x40; // addiu sp, sp, 0x0040
return;
    }
    }
}
