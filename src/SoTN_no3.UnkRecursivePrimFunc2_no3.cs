using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
        /// <summary>
        /// Splits the 52-byte shape at a0 into four quarter shapes and writes them into a chain of
        /// nodes starting at a2, recursing a1 levels deep. a3 is scratch that must hold 144 bytes
        /// per level, so depth 3 uses 432 bytes. Depth 1 writes the four quarters straight into the
        /// chain. A larger depth recurses once per quarter with one less, so depth 2 fills up to 16
        /// nodes and depth 3 up to 64. On return v0 is the first node not written, or 0 when the
        /// chain was empty on entry or ran out. s0 to s7, fp and ra are saved in the 64-byte frame
        /// and restored on every exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void UnkRecursivePrimFunc2_no3(CpuContext c, IMemory m)
        {
            var p = (PSMemory)m;
            // addiu sp, sp, -0x40
            c.SP = c.SP - 64u;
            // sw s5, 0x2C(sp)
            p.WriteU32(c.SP + 44u, c.S5);
            // or s5, a0, r0
            c.S5 = c.A0;
            // or t4, a1, r0
            c.T4 = c.A1;
            // or t3, a2, r0
            c.T3 = c.A2;
            // sw s7, 0x34(sp)
            p.WriteU32(c.SP + 52u, c.S7);
            // or s7, a3, r0
            c.S7 = c.A3;
            // sw ra, 0x3C(sp)
            p.WriteU32(c.SP + 60u, c.RA);
            // sw fp, 0x38(sp)
            p.WriteU32(c.SP + 56u, c.FP);
            // sw s6, 0x30(sp)
            p.WriteU32(c.SP + 48u, c.S6);
            // sw s4, 0x28(sp)
            p.WriteU32(c.SP + 40u, c.S4);
            // sw s3, 0x24(sp)
            p.WriteU32(c.SP + 36u, c.S3);
            // sw s2, 0x20(sp)
            p.WriteU32(c.SP + 32u, c.S2);
            // sw s1, 0x1C(sp)
            p.WriteU32(c.SP + 28u, c.S1);
            // beq t3, r0, L_80018204
            if (c.T3 == 0u) {
                // sw s0, 0x18(sp)
                p.WriteU32(c.SP + 24u, c.S0);
                // s0 is stored on this path too, since the shared epilogue reloads it along with
                // the other saved registers.
                goto L_80018204;
            }
            // sw s0, 0x18(sp)
            p.WriteU32(c.SP + 24u, c.S0);
            // or s4, s7, r0
            c.S4 = c.S7;
            // addiu s7, s7, 0x34
            c.S7 = c.S7 + 52u;
            // or s2, s7, r0
            c.S2 = c.S7;
            // lwl v0, 0x7(s5)
            c.V0 = p.ReadWordLeft(c.V0, c.S5 + 7u);
            // lwr v0, 0x4(s5)
            c.V0 = p.ReadWordRight(c.V0, c.S5 + 4u);
            // swl v0, 0x3(s2)
            p.WriteWordLeft(c.S2 + 3u, c.V0);
            // swr v0, 0x0(s2)
            p.WriteWordRight(c.S2, c.V0);
            // lwl v0, 0x13(s5)
            c.V0 = p.ReadWordLeft(c.V0, c.S5 + 19u);
            // lwr v0, 0x10(s5)
            c.V0 = p.ReadWordRight(c.V0, c.S5 + 16u);
            // swl v0, 0xB(s2)
            p.WriteWordLeft(c.S2 + 11u, c.V0);
            // swr v0, 0x8(s2)
            p.WriteWordRight(c.S2 + 8u, c.V0);
            // lwl v0, 0x1F(s5)
            c.V0 = p.ReadWordLeft(c.V0, c.S5 + 31u);
            // lwr v0, 0x1C(s5)
            c.V0 = p.ReadWordRight(c.V0, c.S5 + 28u);
            // swl v0, 0x1B(s2)
            p.WriteWordLeft(c.S2 + 27u, c.V0);
            // swr v0, 0x18(s2)
            p.WriteWordRight(c.S2 + 24u, c.V0);
            // lwl v0, 0x2B(s5)
            c.V0 = p.ReadWordLeft(c.V0, c.S5 + 43u);
            // lwr v0, 0x28(s5)
            c.V0 = p.ReadWordRight(c.V0, c.S5 + 40u);
            // swl v0, 0x23(s2)
            p.WriteWordLeft(c.S2 + 35u, c.V0);
            // swr v0, 0x20(s2)
            p.WriteWordRight(c.S2 + 32u, c.V0);
            // addiu s7, s7, 0x24
            c.S7 = c.S7 + 36u;
            // or s3, s7, r0
            c.S3 = c.S7;
            // addiu s7, s7, 0x24
            c.S7 = c.S7 + 36u;
            // or s1, s7, r0
            c.S1 = c.S7;
            // addiu s7, s7, 0x14
            c.S7 = c.S7 + 20u;
            // or a3, s4, r0
            c.A3 = c.S4;
            // or a2, s5, r0
            c.A2 = c.S5;
            // addiu t0, s5, 0x30
            c.T0 = c.S5 + 48u;
            // lbu v0, 0x0(s2)
            c.V0 = p.ReadU8(c.S2);
            // lbu v1, 0x8(s2)
            c.V1 = p.ReadU8(c.S2 + 8u);
            // lbu a0, 0x9(s2)
            c.A0 = p.ReadU8(c.S2 + 9u);
            // addu v0, v0, v1
            c.V0 = c.V0 + c.V1;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lbu v1, 0x1(s2)
            c.V1 = p.ReadU8(c.S2 + 1u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0x4(s2)
            p.WriteU8(c.S2 + 4u, (byte)c.V0);
            // lbu v0, 0x2(s2)
            c.V0 = p.ReadU8(c.S2 + 2u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lbu a0, 0xA(s2)
            c.A0 = p.ReadU8(c.S2 + 10u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sb v1, 0x5(s2)
            p.WriteU8(c.S2 + 5u, (byte)c.V1);
            // lbu v1, 0x18(s2)
            c.V1 = p.ReadU8(c.S2 + 24u);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lbu a0, 0x20(s2)
            c.A0 = p.ReadU8(c.S2 + 32u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0x6(s2)
            p.WriteU8(c.S2 + 6u, (byte)c.V0);
            // lbu v0, 0x19(s2)
            c.V0 = p.ReadU8(c.S2 + 25u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lbu a0, 0x21(s2)
            c.A0 = p.ReadU8(c.S2 + 33u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sb v1, 0x1C(s2)
            p.WriteU8(c.S2 + 28u, (byte)c.V1);
            // lbu v1, 0x1A(s2)
            c.V1 = p.ReadU8(c.S2 + 26u);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lbu a0, 0x22(s2)
            c.A0 = p.ReadU8(c.S2 + 34u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0x1D(s2)
            p.WriteU8(c.S2 + 29u, (byte)c.V0);
            // lbu v0, 0x0(s2)
            c.V0 = p.ReadU8(c.S2);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lbu a0, 0x18(s2)
            c.A0 = p.ReadU8(c.S2 + 24u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sb v1, 0x1E(s2)
            p.WriteU8(c.S2 + 30u, (byte)c.V1);
            // lbu v1, 0x1(s2)
            c.V1 = p.ReadU8(c.S2 + 1u);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lbu a0, 0x19(s2)
            c.A0 = p.ReadU8(c.S2 + 25u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0xC(s2)
            p.WriteU8(c.S2 + 12u, (byte)c.V0);
            // lbu v0, 0x2(s2)
            c.V0 = p.ReadU8(c.S2 + 2u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lbu a0, 0x1A(s2)
            c.A0 = p.ReadU8(c.S2 + 26u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sb v1, 0xD(s2)
            p.WriteU8(c.S2 + 13u, (byte)c.V1);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0xE(s2)
            p.WriteU8(c.S2 + 14u, (byte)c.V0);
            // lbu v0, 0x8(s2)
            c.V0 = p.ReadU8(c.S2 + 8u);
            // lbu v1, 0x20(s2)
            c.V1 = p.ReadU8(c.S2 + 32u);
            // lbu a0, 0x21(s2)
            c.A0 = p.ReadU8(c.S2 + 33u);
            // addu v0, v0, v1
            c.V0 = c.V0 + c.V1;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lbu v1, 0x9(s2)
            c.V1 = p.ReadU8(c.S2 + 9u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0x14(s2)
            p.WriteU8(c.S2 + 20u, (byte)c.V0);
            // lbu v0, 0xA(s2)
            c.V0 = p.ReadU8(c.S2 + 10u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lbu a0, 0x22(s2)
            c.A0 = p.ReadU8(c.S2 + 34u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sb v1, 0x15(s2)
            p.WriteU8(c.S2 + 21u, (byte)c.V1);
            // lbu v1, 0xC(s2)
            c.V1 = p.ReadU8(c.S2 + 12u);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lbu a0, 0x14(s2)
            c.A0 = p.ReadU8(c.S2 + 20u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0x16(s2)
            p.WriteU8(c.S2 + 22u, (byte)c.V0);
            // lbu v0, 0x15(s2)
            c.V0 = p.ReadU8(c.S2 + 21u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lbu a0, 0xD(s2)
            c.A0 = p.ReadU8(c.S2 + 13u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sb v1, 0x10(s2)
            p.WriteU8(c.S2 + 16u, (byte)c.V1);
            // lbu v1, 0x16(s2)
            c.V1 = p.ReadU8(c.S2 + 22u);
            // addu a0, a0, v0
            c.A0 = c.A0 + c.V0;
            // addiu a0, a0, 0x1
            c.A0 = c.A0 + 1u;
            // lbu v0, 0xE(s2)
            c.V0 = p.ReadU8(c.S2 + 14u);
            // sra a0, a0, 1
            c.A0 = (uint)((int)c.A0 >> 1);
            // sb a0, 0x11(s2)
            p.WriteU8(c.S2 + 17u, (byte)c.A0);
            // addu v0, v0, v1
            c.V0 = c.V0 + c.V1;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0x12(s2)
            p.WriteU8(c.S2 + 18u, (byte)c.V0);
            // lb v0, 0xC(s5)
            c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 12u);
            // lb v1, 0xD(s5)
            c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 13u);
            // sb v0, 0x0(s1)
            p.WriteU8(c.S1, (byte)c.V0);
            // sb v1, 0x1(s1)
            p.WriteU8(c.S1 + 1u, (byte)c.V1);
            // lb v0, 0x18(s5)
            c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 24u);
            // lb v1, 0x19(s5)
            c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 25u);
            // sb v0, 0x4(s1)
            p.WriteU8(c.S1 + 4u, (byte)c.V0);
            // sb v1, 0x5(s1)
            p.WriteU8(c.S1 + 5u, (byte)c.V1);
            // lb v0, 0x24(s5)
            c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 36u);
            // lb v1, 0x25(s5)
            c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 37u);
            // sb v0, 0xC(s1)
            p.WriteU8(c.S1 + 12u, (byte)c.V0);
            // sb v1, 0xD(s1)
            p.WriteU8(c.S1 + 13u, (byte)c.V1);
            // lb v0, 0x30(s5)
            c.V0 = (uint)(sbyte)p.ReadU8(c.S5 + 48u);
            // lb v1, 0x31(s5)
            c.V1 = (uint)(sbyte)p.ReadU8(c.S5 + 49u);
            // sb v0, 0x10(s1)
            p.WriteU8(c.S1 + 16u, (byte)c.V0);
            // sb v1, 0x11(s1)
            p.WriteU8(c.S1 + 17u, (byte)c.V1);
            // lbu v0, 0x0(s1)
            c.V0 = p.ReadU8(c.S1);
            // lbu v1, 0x4(s1)
            c.V1 = p.ReadU8(c.S1 + 4u);
            // lbu a0, 0x5(s1)
            c.A0 = p.ReadU8(c.S1 + 5u);
            // addu v0, v0, v1
            c.V0 = c.V0 + c.V1;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lbu v1, 0x1(s1)
            c.V1 = p.ReadU8(c.S1 + 1u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0x2(s1)
            p.WriteU8(c.S1 + 2u, (byte)c.V0);
            // lbu v0, 0xC(s1)
            c.V0 = p.ReadU8(c.S1 + 12u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lbu a0, 0x10(s1)
            c.A0 = p.ReadU8(c.S1 + 16u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sb v1, 0x3(s1)
            p.WriteU8(c.S1 + 3u, (byte)c.V1);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0xE(s1)
            p.WriteU8(c.S1 + 14u, (byte)c.V0);
            // lbu v0, 0xD(s1)
            c.V0 = p.ReadU8(c.S1 + 13u);
            // lbu v1, 0x11(s1)
            c.V1 = p.ReadU8(c.S1 + 17u);
            // lbu a0, 0xC(s1)
            c.A0 = p.ReadU8(c.S1 + 12u);
            // addu v0, v0, v1
            c.V0 = c.V0 + c.V1;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lbu v1, 0x0(s1)
            c.V1 = p.ReadU8(c.S1);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0xF(s1)
            p.WriteU8(c.S1 + 15u, (byte)c.V0);
            // lbu v0, 0x1(s1)
            c.V0 = p.ReadU8(c.S1 + 1u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lbu a0, 0xD(s1)
            c.A0 = p.ReadU8(c.S1 + 13u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sb v1, 0x6(s1)
            p.WriteU8(c.S1 + 6u, (byte)c.V1);
            // lbu v1, 0x4(s1)
            c.V1 = p.ReadU8(c.S1 + 4u);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lbu a0, 0x10(s1)
            c.A0 = p.ReadU8(c.S1 + 16u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0x7(s1)
            p.WriteU8(c.S1 + 7u, (byte)c.V0);
            // lbu v0, 0x5(s1)
            c.V0 = p.ReadU8(c.S1 + 5u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lbu a0, 0x11(s1)
            c.A0 = p.ReadU8(c.S1 + 17u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sb v1, 0xA(s1)
            p.WriteU8(c.S1 + 10u, (byte)c.V1);
            // lbu v1, 0x6(s1)
            c.V1 = p.ReadU8(c.S1 + 6u);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lbu a0, 0xA(s1)
            c.A0 = p.ReadU8(c.S1 + 10u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0xB(s1)
            p.WriteU8(c.S1 + 11u, (byte)c.V0);
            // lbu v0, 0x7(s1)
            c.V0 = p.ReadU8(c.S1 + 7u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lbu a0, 0xB(s1)
            c.A0 = p.ReadU8(c.S1 + 11u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sb v1, 0x8(s1)
            p.WriteU8(c.S1 + 8u, (byte)c.V1);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sb v0, 0x9(s1)
            p.WriteU8(c.S1 + 9u, (byte)c.V0);
            // lwl v0, 0xB(s5)
            c.V0 = p.ReadWordLeft(c.V0, c.S5 + 11u);
            // lwr v0, 0x8(s5)
            c.V0 = p.ReadWordRight(c.V0, c.S5 + 8u);
            // swl v0, 0x3(s3)
            p.WriteWordLeft(c.S3 + 3u, c.V0);
            // swr v0, 0x0(s3)
            p.WriteWordRight(c.S3, c.V0);
            // lwl v0, 0x17(s5)
            c.V0 = p.ReadWordLeft(c.V0, c.S5 + 23u);
            // lwr v0, 0x14(s5)
            c.V0 = p.ReadWordRight(c.V0, c.S5 + 20u);
            // swl v0, 0xB(s3)
            p.WriteWordLeft(c.S3 + 11u, c.V0);
            // swr v0, 0x8(s3)
            p.WriteWordRight(c.S3 + 8u, c.V0);
            // lwl v0, 0x23(s5)
            c.V0 = p.ReadWordLeft(c.V0, c.S5 + 35u);
            // lwr v0, 0x20(s5)
            c.V0 = p.ReadWordRight(c.V0, c.S5 + 32u);
            // swl v0, 0x1B(s3)
            p.WriteWordLeft(c.S3 + 27u, c.V0);
            // swr v0, 0x18(s3)
            p.WriteWordRight(c.S3 + 24u, c.V0);
            // lwl v0, 0x2F(s5)
            c.V0 = p.ReadWordLeft(c.V0, c.S5 + 47u);
            // lwr v0, 0x2C(s5)
            c.V0 = p.ReadWordRight(c.V0, c.S5 + 44u);
            // swl v0, 0x23(s3)
            p.WriteWordLeft(c.S3 + 35u, c.V0);
            // swr v0, 0x20(s3)
            p.WriteWordRight(c.S3 + 32u, c.V0);
            // lh v1, 0x0(s3)
            c.V1 = (uint)(short)p.ReadU16(c.S3);
            // lh v0, 0x8(s3)
            c.V0 = (uint)(short)p.ReadU16(c.S3 + 8u);
            // lh a0, 0xA(s3)
            c.A0 = (uint)(short)p.ReadU16(c.S3 + 10u);
            // addu v1, v1, v0
            c.V1 = c.V1 + c.V0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lh v0, 0x2(s3)
            c.V0 = (uint)(short)p.ReadU16(c.S3 + 2u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sh v1, 0x4(s3)
            p.WriteU16(c.S3 + 4u, (ushort)c.V1);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sh v0, 0x6(s3)
            p.WriteU16(c.S3 + 6u, (ushort)c.V0);
            // lh v0, 0x18(s3)
            c.V0 = (uint)(short)p.ReadU16(c.S3 + 24u);
            // lh v1, 0x20(s3)
            c.V1 = (uint)(short)p.ReadU16(c.S3 + 32u);
            // lh a0, 0x22(s3)
            c.A0 = (uint)(short)p.ReadU16(c.S3 + 34u);
            // addu v0, v0, v1
            c.V0 = c.V0 + c.V1;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lh v1, 0x1A(s3)
            c.V1 = (uint)(short)p.ReadU16(c.S3 + 26u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sh v0, 0x1C(s3)
            p.WriteU16(c.S3 + 28u, (ushort)c.V0);
            // lh v0, 0x0(s3)
            c.V0 = (uint)(short)p.ReadU16(c.S3);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lh a0, 0x18(s3)
            c.A0 = (uint)(short)p.ReadU16(c.S3 + 24u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sh v1, 0x1E(s3)
            p.WriteU16(c.S3 + 30u, (ushort)c.V1);
            // lh v1, 0x2(s3)
            c.V1 = (uint)(short)p.ReadU16(c.S3 + 2u);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lh a0, 0x1A(s3)
            c.A0 = (uint)(short)p.ReadU16(c.S3 + 26u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sh v0, 0xC(s3)
            p.WriteU16(c.S3 + 12u, (ushort)c.V0);
            // lh v0, 0x8(s3)
            c.V0 = (uint)(short)p.ReadU16(c.S3 + 8u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lh a0, 0x20(s3)
            c.A0 = (uint)(short)p.ReadU16(c.S3 + 32u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sh v1, 0xE(s3)
            p.WriteU16(c.S3 + 14u, (ushort)c.V1);
            // lh v1, 0xA(s3)
            c.V1 = (uint)(short)p.ReadU16(c.S3 + 10u);
            // addu v0, v0, a0
            c.V0 = c.V0 + c.A0;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // lh a0, 0x22(s3)
            c.A0 = (uint)(short)p.ReadU16(c.S3 + 34u);
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sh v0, 0x14(s3)
            p.WriteU16(c.S3 + 20u, (ushort)c.V0);
            // lh v0, 0x14(s3)
            c.V0 = (uint)(short)p.ReadU16(c.S3 + 20u);
            // addu v1, v1, a0
            c.V1 = c.V1 + c.A0;
            // addiu v1, v1, 0x1
            c.V1 = c.V1 + 1u;
            // lh a0, 0xC(s3)
            c.A0 = (uint)(short)p.ReadU16(c.S3 + 12u);
            // sra v1, v1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sh v1, 0x16(s3)
            p.WriteU16(c.S3 + 22u, (ushort)c.V1);
            // lh v1, 0x16(s3)
            c.V1 = (uint)(short)p.ReadU16(c.S3 + 22u);
            // addu a0, a0, v0
            c.A0 = c.A0 + c.V0;
            // addiu a0, a0, 0x1
            c.A0 = c.A0 + 1u;
            // lh v0, 0xE(s3)
            c.V0 = (uint)(short)p.ReadU16(c.S3 + 14u);
            // sra a0, a0, 1
            c.A0 = (uint)((int)c.A0 >> 1);
            // sh a0, 0x10(s3)
            p.WriteU16(c.S3 + 16u, (ushort)c.A0);
            // addu v0, v0, v1
            c.V0 = c.V0 + c.V1;
            // addiu v0, v0, 0x1
            c.V0 = c.V0 + 1u;
            // sra v0, v0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // sh v0, 0x12(s3)
            p.WriteU16(c.S3 + 18u, (ushort)c.V0);
            // Copies all 52 source bytes into the working shape, as three 16-byte passes and one
            // last word. This carries over the bytes the loop below never rewrites: the first word
            // and bytes 14–15, 26–27, 38–39 and 50–51.
            L_800181A0:
            Interrupts.Poll(c, m);
            // lw v0, 0x0(a2)
            c.V0 = p.ReadU32(c.A2);
            // lw v1, 0x4(a2)
            c.V1 = p.ReadU32(c.A2 + 4u);
            // lw a0, 0x8(a2)
            c.A0 = p.ReadU32(c.A2 + 8u);
            // lw a1, 0xC(a2)
            c.A1 = p.ReadU32(c.A2 + 12u);
            // sw v0, 0x0(a3)
            p.WriteU32(c.A3, c.V0);
            // sw v1, 0x4(a3)
            p.WriteU32(c.A3 + 4u, c.V1);
            // sw a0, 0x8(a3)
            p.WriteU32(c.A3 + 8u, c.A0);
            // sw a1, 0xC(a3)
            p.WriteU32(c.A3 + 12u, c.A1);
            // addiu a2, a2, 0x10
            c.A2 = c.A2 + 16u;
            // bne a2, t0, L_800181A0
            if (c.A2 != c.T0) {
                // addiu a3, a3, 0x10
                c.A3 = c.A3 + 16u;
                goto L_800181A0;
            }
            // addiu a3, a3, 0x10
            c.A3 = c.A3 + 16u;
            // lw v0, 0x0(a2)
            c.V0 = p.ReadU32(c.A2);
            // sw v0, 0x0(a3)
            p.WriteU32(c.A3, c.V0);
            // lui s0, 0x8018
            c.S0 = 2149056512u;
            // addiu s0, s0, 0x26AC
            c.S0 = c.S0 + 9900u;
            // or s6, r0, r0
            c.S6 = 0u;
            // addiu fp, s4, 0x30
            c.FP = c.S4 + 48u;
            // Builds one quarter per pass. s6 counts passes 0 to 3, and s0 moves 8 bytes per pass
            // through a fixed table of four 16-bit grid indices per quarter; every level reads
            // that table from its start. Each index must be 0 to 8, and it is scaled by 2 for the
            // texture grid and by 4 for the colour and position grids. The working shape is
            // overwritten on every pass, after the previous quarter has already been copied into
            // the chain or consumed by the recursive call. The colour word stored at offset 4 also
            // replaces byte 7, so byte 7 is put back from the source afterwards.
            L_80018214:
            Interrupts.Poll(c, m);
            // lh a0, 0x0(s0)
            c.A0 = (uint)(short)p.ReadU16(c.S0);
            // addiu s0, s0, 0x2
            c.S0 = c.S0 + 2u;
            // lh a1, 0x0(s0)
            c.A1 = (uint)(short)p.ReadU16(c.S0);
            // addiu s0, s0, 0x2
            c.S0 = c.S0 + 2u;
            // lh a2, 0x0(s0)
            c.A2 = (uint)(short)p.ReadU16(c.S0);
            // addiu s0, s0, 0x2
            c.S0 = c.S0 + 2u;
            // lh v1, 0x0(s0)
            c.V1 = (uint)(short)p.ReadU16(c.S0);
            // sll v0, a0, 1
            c.V0 = c.A0 << 1;
            // addu v0, v0, s1
            c.V0 = c.V0 + c.S1;
            // lb a3, 0x0(v0)
            c.A3 = (uint)(sbyte)p.ReadU8(c.V0);
            // lb t0, 0x1(v0)
            c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 1u);
            // sb a3, 0xC(s4)
            p.WriteU8(c.S4 + 12u, (byte)c.A3);
            // sb t0, 0xD(s4)
            p.WriteU8(c.S4 + 13u, (byte)c.T0);
            // sll v0, a1, 1
            c.V0 = c.A1 << 1;
            // addu v0, v0, s1
            c.V0 = c.V0 + c.S1;
            // lb a3, 0x0(v0)
            c.A3 = (uint)(sbyte)p.ReadU8(c.V0);
            // lb t0, 0x1(v0)
            c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 1u);
            // sb a3, 0x18(s4)
            p.WriteU8(c.S4 + 24u, (byte)c.A3);
            // sb t0, 0x19(s4)
            p.WriteU8(c.S4 + 25u, (byte)c.T0);
            // sll v0, a2, 1
            c.V0 = c.A2 << 1;
            // addu v0, v0, s1
            c.V0 = c.V0 + c.S1;
            // lb a3, 0x0(v0)
            c.A3 = (uint)(sbyte)p.ReadU8(c.V0);
            // lb t0, 0x1(v0)
            c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 1u);
            // sb a3, 0x24(s4)
            p.WriteU8(c.S4 + 36u, (byte)c.A3);
            // sb t0, 0x25(s4)
            p.WriteU8(c.S4 + 37u, (byte)c.T0);
            // sll v0, v1, 1
            c.V0 = c.V1 << 1;
            // addu v0, v0, s1
            c.V0 = c.V0 + c.S1;
            // lb a3, 0x0(v0)
            c.A3 = (uint)(sbyte)p.ReadU8(c.V0);
            // lb t0, 0x1(v0)
            c.T0 = (uint)(sbyte)p.ReadU8(c.V0 + 1u);
            // sb a3, 0x30(s4)
            p.WriteU8(c.S4 + 48u, (byte)c.A3);
            // sb t0, 0x31(s4)
            p.WriteU8(c.S4 + 49u, (byte)c.T0);
            // sll a0, a0, 2
            c.A0 = c.A0 << 2;
            // addu v0, a0, s3
            c.V0 = c.A0 + c.S3;
            // lwl a3, 0x3(v0)
            c.A3 = p.ReadWordLeft(c.A3, c.V0 + 3u);
            // lwr a3, 0x0(v0)
            c.A3 = p.ReadWordRight(c.A3, c.V0);
            // swl a3, 0xB(s4)
            p.WriteWordLeft(c.S4 + 11u, c.A3);
            // swr a3, 0x8(s4)
            p.WriteWordRight(c.S4 + 8u, c.A3);
            // sll a1, a1, 2
            c.A1 = c.A1 << 2;
            // addu v0, a1, s3
            c.V0 = c.A1 + c.S3;
            // lwl a3, 0x3(v0)
            c.A3 = p.ReadWordLeft(c.A3, c.V0 + 3u);
            // lwr a3, 0x0(v0)
            c.A3 = p.ReadWordRight(c.A3, c.V0);
            // swl a3, 0x17(s4)
            p.WriteWordLeft(c.S4 + 23u, c.A3);
            // swr a3, 0x14(s4)
            p.WriteWordRight(c.S4 + 20u, c.A3);
            // sll a2, a2, 2
            c.A2 = c.A2 << 2;
            // addu v0, a2, s3
            c.V0 = c.A2 + c.S3;
            // lwl a3, 0x3(v0)
            c.A3 = p.ReadWordLeft(c.A3, c.V0 + 3u);
            // lwr a3, 0x0(v0)
            c.A3 = p.ReadWordRight(c.A3, c.V0);
            // swl a3, 0x23(s4)
            p.WriteWordLeft(c.S4 + 35u, c.A3);
            // swr a3, 0x20(s4)
            p.WriteWordRight(c.S4 + 32u, c.A3);
            // sll v1, v1, 2
            c.V1 = c.V1 << 2;
            // addu v0, v1, s3
            c.V0 = c.V1 + c.S3;
            // lwl a3, 0x3(v0)
            c.A3 = p.ReadWordLeft(c.A3, c.V0 + 3u);
            // lwr a3, 0x0(v0)
            c.A3 = p.ReadWordRight(c.A3, c.V0);
            // swl a3, 0x2F(s4)
            p.WriteWordLeft(c.S4 + 47u, c.A3);
            // swr a3, 0x2C(s4)
            p.WriteWordRight(c.S4 + 44u, c.A3);
            // addu a0, a0, s2
            c.A0 = c.A0 + c.S2;
            // lwl v0, 0x3(a0)
            c.V0 = p.ReadWordLeft(c.V0, c.A0 + 3u);
            // lwr v0, 0x0(a0)
            c.V0 = p.ReadWordRight(c.V0, c.A0);
            // swl v0, 0x7(s4)
            p.WriteWordLeft(c.S4 + 7u, c.V0);
            // swr v0, 0x4(s4)
            p.WriteWordRight(c.S4 + 4u, c.V0);
            // addu a1, a1, s2
            c.A1 = c.A1 + c.S2;
            // lwl v0, 0x3(a1)
            c.V0 = p.ReadWordLeft(c.V0, c.A1 + 3u);
            // lwr v0, 0x0(a1)
            c.V0 = p.ReadWordRight(c.V0, c.A1);
            // swl v0, 0x13(s4)
            p.WriteWordLeft(c.S4 + 19u, c.V0);
            // swr v0, 0x10(s4)
            p.WriteWordRight(c.S4 + 16u, c.V0);
            // addu a2, a2, s2
            c.A2 = c.A2 + c.S2;
            // lwl v0, 0x3(a2)
            c.V0 = p.ReadWordLeft(c.V0, c.A2 + 3u);
            // lwr v0, 0x0(a2)
            c.V0 = p.ReadWordRight(c.V0, c.A2);
            // swl v0, 0x1F(s4)
            p.WriteWordLeft(c.S4 + 31u, c.V0);
            // swr v0, 0x1C(s4)
            p.WriteWordRight(c.S4 + 28u, c.V0);
            // addu v1, v1, s2
            c.V1 = c.V1 + c.S2;
            // lwl v0, 0x3(v1)
            c.V0 = p.ReadWordLeft(c.V0, c.V1 + 3u);
            // lwr v0, 0x0(v1)
            c.V0 = p.ReadWordRight(c.V0, c.V1);
            // swl v0, 0x2B(s4)
            p.WriteWordLeft(c.S4 + 43u, c.V0);
            // swr v0, 0x28(s4)
            p.WriteWordRight(c.S4 + 40u, c.V0);
            // lbu v0, 0x7(s5)
            c.V0 = p.ReadU8(c.S5 + 7u);
            // sb v0, 0x7(s4)
            p.WriteU8(c.S4 + 7u, (byte)c.V0);
            // addiu v0, r0, 0x1
            c.V0 = 1u;
            // bne t4, v0, L_80018434
            if (c.T4 != c.V0) {
                // addiu s0, s0, 0x2
                c.S0 = c.S0 + 2u;
                // Any depth other than 1 passes the quarter just built down as the next level's
                // source instead of writing it into the chain.
                goto L_80018434;
            }
            // addiu s0, s0, 0x2
            c.S0 = c.S0 + 2u;
            // lw t0, 0x0(t3)
            c.T0 = p.ReadU32(c.T3);
            // or a3, t3, r0
            c.A3 = c.T3;
            // or a2, s4, r0
            c.A2 = c.S4;
            // Copies the 52-byte quarter over the chain node, first word included. t0 holds that
            // node's original first word so the link can be restored after the copy.
            L_800183C8:
            Interrupts.Poll(c, m);
            // lw v0, 0x0(a2)
            c.V0 = p.ReadU32(c.A2);
            // lw v1, 0x4(a2)
            c.V1 = p.ReadU32(c.A2 + 4u);
            // lw a0, 0x8(a2)
            c.A0 = p.ReadU32(c.A2 + 8u);
            // lw a1, 0xC(a2)
            c.A1 = p.ReadU32(c.A2 + 12u);
            // sw v0, 0x0(a3)
            p.WriteU32(c.A3, c.V0);
            // sw v1, 0x4(a3)
            p.WriteU32(c.A3 + 4u, c.V1);
            // sw a0, 0x8(a3)
            p.WriteU32(c.A3 + 8u, c.A0);
            // sw a1, 0xC(a3)
            p.WriteU32(c.A3 + 12u, c.A1);
            // addiu a2, a2, 0x10
            c.A2 = c.A2 + 16u;
            // bne a2, fp, L_800183C8
            if (c.A2 != c.FP) {
                // addiu a3, a3, 0x10
                c.A3 = c.A3 + 16u;
                goto L_800183C8;
            }
            // addiu a3, a3, 0x10
            c.A3 = c.A3 + 16u;
            // lw v0, 0x0(a2)
            c.V0 = p.ReadU32(c.A2);
            // sw v0, 0x0(a3)
            p.WriteU32(c.A3, c.V0);
            // sw t0, 0x0(t3)
            p.WriteU32(c.T3, c.T0);
            // or t3, t0, r0
            c.T3 = c.T0;
            // bne t3, r0, L_80018420
            if (c.T3 != 0u) {
                // addiu s6, s6, 0x1
                c.S6 = c.S6 + 1u;
                goto L_80018420;
            }
            // addiu s6, s6, 0x1
            c.S6 = c.S6 + 1u;
            // Each node's first word is taken whole as the address of the next node, and zero ends
            // the chain. This is reached with a zero chain pointer, either on entry or when the
            // node just written had a zero first word. It returns 0 at once, so a level may stop
            // after fewer than four quarters.
            L_80018204:
            // or v0, r0, r0
            c.V0 = 0u;
            // j L_80018788
            goto L_80018788;
            // t4 is parked at sp+16 because the callee reuses t4 for its own depth. t3 needs no
            // save since the call's return value replaces it.
            L_80018434:
            // or a0, s4, r0
            c.A0 = c.S4;
            // addiu a1, t4, -1
            c.A1 = c.T4 - 1u;
            // or a2, t3, r0
            c.A2 = c.T3;
            // or a3, s7, r0
            c.A3 = c.S7;
            // sw t4, 0x10(sp)
            p.WriteU32(c.SP + 16u, c.T4);
            // jal UnkRecursivePrimFunc2
            c.RA = 2149362404u;
            // The callee returns the next node it did not write, or 0. If it returns 0, the
            // remaining passes here still recurse, and each deeper call returns 0 at its entry
            // check without writing anything.
            UnkRecursivePrimFunc2_no3(c, m);
            // or t3, v0, r0
            c.T3 = c.V0;
            // lw t4, 0x10(sp)
            c.T4 = p.ReadU32(c.SP + 16u);
            // addiu s6, s6, 0x1
            c.S6 = c.S6 + 1u;
            // Four quarters per level; s6 reaches 4 after the last one.
            L_80018420:
            // slti v0, s6, 0x4
            c.V0 = (uint)((int)c.S6 < 4 ? 1 : 0);
            // bne v0, r0, L_80018214
            if (c.V0 != 0u) {
                // or v0, t3, r0
                c.V0 = c.T3;
                goto L_80018214;
            }
            // or v0, t3, r0
            c.V0 = c.T3;
            // v0 is the next unwritten chain node, or 0 when the chain was empty or ran out.
            L_80018788:
            // lw ra, 0x3C(sp)
            c.RA = p.ReadU32(c.SP + 60u);
            // lw fp, 0x38(sp)
            c.FP = p.ReadU32(c.SP + 56u);
            // lw s7, 0x34(sp)
            c.S7 = p.ReadU32(c.SP + 52u);
            // lw s6, 0x30(sp)
            c.S6 = p.ReadU32(c.SP + 48u);
            // lw s5, 0x2C(sp)
            c.S5 = p.ReadU32(c.SP + 44u);
            // lw s4, 0x28(sp)
            c.S4 = p.ReadU32(c.SP + 40u);
            // lw s3, 0x24(sp)
            c.S3 = p.ReadU32(c.SP + 36u);
            // lw s2, 0x20(sp)
            c.S2 = p.ReadU32(c.SP + 32u);
            // lw s1, 0x1C(sp)
            c.S1 = p.ReadU32(c.SP + 28u);
            // lw s0, 0x18(sp)
            c.S0 = p.ReadU32(c.SP + 24u);
            // jr ra
            // addiu sp, sp, 0x40
            c.SP = c.SP + 64u;
            return;
        }
    }
}
