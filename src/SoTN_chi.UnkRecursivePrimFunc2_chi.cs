using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// The routine here works on the emulated CPU registers in c and on memory through m. Arguments
/// arrive in A0-A3 and the result leaves in V0. S0-S7, FP and RA are saved in a 0x40-byte stack
/// frame on entry and restored on both exits, while T3, T4 and the A and V registers are
/// overwritten.
/// </summary>
public static partial class SoTN_chi
{
    // UnkRecursivePrimFunc2 splits the quad primitive at $a0 into four, $a1 levels deep.
    // $a0 = source quad primitive
    // $a1 = levels remaining
    // $a2 = chain of free primitives to fill
    // $a3 = scratch buffer
    // $v0 = remaining free chain, or 0 once the chain has run out
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkRecursivePrimFunc2_chi(CpuContext c, IMemory m)
    {
        // The cast requires m to be a PSMemory. Any other IMemory throws InvalidCastException
        // here, before SP moves or any register is saved.
        var mem = (PSMemory)m;

        // ADDIU SP, SP, -0x40
        c.SP = c.SP - 0x40;
        // SW S5, 0x2C(SP)
        mem.WriteU32(c.SP + 0x2C, c.S5);
        // OR S5, A0, ZERO
        c.S5 = (uint)(c.A0 | (uint)0);
        // OR T4, A1, ZERO
        c.T4 = (uint)(c.A1 | (uint)0);
        // OR T3, A2, ZERO
        c.T3 = (uint)(c.A2 | (uint)0);
        // SW S7, 0x34(SP)
        mem.WriteU32(c.SP + 0x34, c.S7);
        // OR S7, A3, ZERO
        c.S7 = (uint)(c.A3 | (uint)0);
        // SW RA, 0x3C(SP)
        mem.WriteU32(c.SP + 0x3C, c.RA);
        // SW FP, 0x38(SP)
        mem.WriteU32(c.SP + 0x38, c.FP);
        // SW S6, 0x30(SP)
        mem.WriteU32(c.SP + 0x30, c.S6);
        // SW S4, 0x28(SP)
        mem.WriteU32(c.SP + 0x28, c.S4);
        // SW S3, 0x24(SP)
        mem.WriteU32(c.SP + 0x24, c.S3);
        // SW S2, 0x20(SP)
        mem.WriteU32(c.SP + 0x20, c.S2);
        // SW S1, 0x1C(SP)
        mem.WriteU32(c.SP + 0x1C, c.S1);
        if (c.T3 == 0u)
        {
            // SW S0, 0x18(SP)
            mem.WriteU32(c.SP + 0x18, c.S0);
            // OR V0, ZERO, ZERO
            c.V0 = (uint)(0 | (uint)0);
        }
        else
        {
            // SW S0, 0x18(SP)
            mem.WriteU32(c.SP + 0x18, c.S0);
            // OR S4, S7, ZERO
            c.S4 = (uint)(c.S7 | (uint)0);
            // ADDIU S7, S7, 0x34
            c.S7 = (uint)(c.S7 + (int)(short)0x0034);
            // OR S2, S7, ZERO
            c.S2 = (uint)(c.S7 | (uint)0);
            // LWL V0, 0x7(S5)
            c.V0 = (uint)mem.ReadWordLeft(c.V0, c.S5 + (uint)(short)7);
            // LWR V0, 0x4(S5)
            c.V0 = (uint)mem.ReadWordRight(c.V0, c.S5 + (uint)(short)4);
            // SWL V0, 0x3(S2)
            mem.WriteWordLeft(c.S2 + 3u, c.V0);
            // SWR V0, 0x0(S2)
            mem.WriteWordRight(c.S2 + 0u, c.V0);
            // LWL V0, 0x13(S5)
            c.V0 = (uint)mem.ReadWordLeft(c.V0, c.S5 + (uint)(short)19);
            // LWR V0, 0x10(S5)
            c.V0 = (uint)mem.ReadWordRight(c.V0, c.S5 + (uint)(short)16);
            // SWL V0, 0xB(S2)
            mem.WriteWordLeft(c.S2 + 11u, c.V0);
            // SWR V0, 0x8(S2)
            mem.WriteWordRight(c.S2 + 8u, c.V0);
            // LWL V0, 0x1F(S5)
            c.V0 = (uint)mem.ReadWordLeft(c.V0, c.S5 + (uint)(short)31);
            // LWR V0, 0x1C(S5)
            c.V0 = (uint)mem.ReadWordRight(c.V0, c.S5 + (uint)(short)28);
            // SWL V0, 0x1B(S2)
            mem.WriteWordLeft(c.S2 + 27u, c.V0);
            // SWR V0, 0x18(S2)
            mem.WriteWordRight(c.S2 + 24u, c.V0);
            // LWL V0, 0x2B(S5)
            c.V0 = (uint)mem.ReadWordLeft(c.V0, c.S5 + (uint)(short)43);
            // LWR V0, 0x28(S5)
            c.V0 = (uint)mem.ReadWordRight(c.V0, c.S5 + (uint)(short)40);
            // SWL V0, 0x23(S2)
            mem.WriteWordLeft(c.S2 + 35u, c.V0);
            // SWR V0, 0x20(S2)
            mem.WriteWordRight(c.S2 + 32u, c.V0);
            // ADDIU S7, S7, 0x24
            c.S7 = (uint)(c.S7 + (int)(short)0x0024);
            // OR S3, S7, ZERO
            c.S3 = (uint)(c.S7 | (uint)0);
            // ADDIU S7, S7, 0x24
            c.S7 = (uint)(c.S7 + (int)(short)0x0024);
            // OR S1, S7, ZERO
            c.S1 = (uint)(c.S7 | (uint)0);
            // ADDIU S7, S7, 0x14
            c.S7 = (uint)(c.S7 + (int)(short)0x0014);
            // OR A3, S4, ZERO
            c.A3 = (uint)(c.S4 | (uint)0);
            // OR A2, S5, ZERO
            c.A2 = (uint)(c.S5 | (uint)0);
            // ADDIU T0, S5, 0x30
            c.T0 = (uint)(c.S5 + (int)(short)0x0030);
            // LBU V0, 0x0(S2)
            c.V0 = mem.ReadU8(c.S2 + 0);
            // LBU V1, 0x8(S2)
            c.V1 = mem.ReadU8(c.S2 + (uint)(short)8);
            // LBU A0, 0x9(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)9);
            // ADDU V0, V0, V1
            c.V0 = c.V0 + c.V1;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LBU V1, 0x1(S2)
            c.V1 = mem.ReadU8(c.S2 + (uint)(short)1);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0x4(S2)
            mem.WriteU8(c.S2 + (uint)(short)4, (byte)c.V0);
            // LBU V0, 0x2(S2)
            c.V0 = mem.ReadU8(c.S2 + (uint)(short)2);
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LBU A0, 0xA(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)10);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 0x5(S2)
            mem.WriteU8(c.S2 + (uint)(short)5, (byte)c.V1);
            // LBU V1, 0x18(S2)
            c.V1 = mem.ReadU8(c.S2 + (uint)(short)24);
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LBU A0, 0x20(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)32);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0x6(S2)
            mem.WriteU8(c.S2 + (uint)(short)6, (byte)c.V0);
            // LBU V0, 0x19(S2)
            c.V0 = mem.ReadU8(c.S2 + (uint)(short)25);
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LBU A0, 0x21(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)33);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 0x1C(S2)
            mem.WriteU8(c.S2 + (uint)(short)28, (byte)c.V1);
            // LBU V1, 0x1A(S2)
            c.V1 = mem.ReadU8(c.S2 + (uint)(short)26);
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LBU A0, 0x22(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)34);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0x1D(S2)
            mem.WriteU8(c.S2 + (uint)(short)29, (byte)c.V0);
            // LBU V0, 0x0(S2)
            c.V0 = mem.ReadU8(c.S2 + 0);
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LBU A0, 0x18(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)24);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 0x1E(S2)
            mem.WriteU8(c.S2 + (uint)(short)30, (byte)c.V1);
            // LBU V1, 0x1(S2)
            c.V1 = mem.ReadU8(c.S2 + (uint)(short)1);
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LBU A0, 0x19(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)25);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0xC(S2)
            mem.WriteU8(c.S2 + (uint)(short)12, (byte)c.V0);
            // LBU V0, 0x2(S2)
            c.V0 = mem.ReadU8(c.S2 + (uint)(short)2);
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LBU A0, 0x1A(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)26);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 0xD(S2)
            mem.WriteU8(c.S2 + (uint)(short)13, (byte)c.V1);
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0xE(S2)
            mem.WriteU8(c.S2 + (uint)(short)14, (byte)c.V0);
            // LBU V0, 0x8(S2)
            c.V0 = mem.ReadU8(c.S2 + (uint)(short)8);
            // LBU V1, 0x20(S2)
            c.V1 = mem.ReadU8(c.S2 + (uint)(short)32);
            // LBU A0, 0x21(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)33);
            // ADDU V0, V0, V1
            c.V0 = c.V0 + c.V1;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LBU V1, 0x9(S2)
            c.V1 = mem.ReadU8(c.S2 + (uint)(short)9);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0x14(S2)
            mem.WriteU8(c.S2 + (uint)(short)20, (byte)c.V0);
            // LBU V0, 0xA(S2)
            c.V0 = mem.ReadU8(c.S2 + (uint)(short)10);
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LBU A0, 0x22(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)34);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 0x15(S2)
            mem.WriteU8(c.S2 + (uint)(short)21, (byte)c.V1);
            // LBU V1, 0xC(S2)
            c.V1 = mem.ReadU8(c.S2 + (uint)(short)12);
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LBU A0, 0x14(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)20);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0x16(S2)
            mem.WriteU8(c.S2 + (uint)(short)22, (byte)c.V0);
            // LBU V0, 0x15(S2)
            c.V0 = mem.ReadU8(c.S2 + (uint)(short)21);
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LBU A0, 0xD(S2)
            c.A0 = mem.ReadU8(c.S2 + (uint)(short)13);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 0x10(S2)
            mem.WriteU8(c.S2 + (uint)(short)16, (byte)c.V1);
            // LBU V1, 0x16(S2)
            c.V1 = mem.ReadU8(c.S2 + (uint)(short)22);
            // ADDU A0, A0, V0
            c.A0 = c.A0 + c.V0;
            // ADDIU A0, A0, 0x1
            c.A0 = (uint)(c.A0 + (int)(short)0x0001);
            // LBU V0, 0xE(S2)
            c.V0 = mem.ReadU8(c.S2 + (uint)(short)14);
            // SRA A0, A0, 1
            c.A0 = (uint)((int)c.A0 >> 1);
            // SB A0, 0x11(S2)
            mem.WriteU8(c.S2 + (uint)(short)17, (byte)c.A0);
            // ADDU V0, V0, V1
            c.V0 = c.V0 + c.V1;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0x12(S2)
            mem.WriteU8(c.S2 + (uint)(short)18, (byte)c.V0);
            // LB V0, 0xC(S5)
            c.V0 = (uint)((int)(sbyte)mem.ReadU8(c.S5 + (uint)(short)12));
            // LB V1, 0xD(S5)
            c.V1 = (uint)((int)(sbyte)mem.ReadU8(c.S5 + (uint)(short)13));
            // SB V0, 0x0(S1)
            mem.WriteU8(c.S1 + (uint)(short)0, (byte)c.V0);
            // SB V1, 0x1(S1)
            mem.WriteU8(c.S1 + (uint)(short)1, (byte)c.V1);
            // LB V0, 0x18(S5)
            c.V0 = (uint)((int)(sbyte)mem.ReadU8(c.S5 + (uint)(short)24));
            // LB V1, 0x19(S5)
            c.V1 = (uint)((int)(sbyte)mem.ReadU8(c.S5 + (uint)(short)25));
            // SB V0, 0x4(S1)
            mem.WriteU8(c.S1 + (uint)(short)4, (byte)c.V0);
            // SB V1, 0x5(S1)
            mem.WriteU8(c.S1 + (uint)(short)5, (byte)c.V1);
            // LB V0, 0x24(S5)
            c.V0 = (uint)((int)(sbyte)mem.ReadU8(c.S5 + (uint)(short)36));
            // LB V1, 0x25(S5)
            c.V1 = (uint)((int)(sbyte)mem.ReadU8(c.S5 + (uint)(short)37));
            // SB V0, 0xC(S1)
            mem.WriteU8(c.S1 + (uint)(short)12, (byte)c.V0);
            // SB V1, 0xD(S1)
            mem.WriteU8(c.S1 + (uint)(short)13, (byte)c.V1);
            // LB V0, 0x30(S5)
            c.V0 = (uint)((int)(sbyte)mem.ReadU8(c.S5 + (uint)(short)48));
            // LB V1, 0x31(S5)
            c.V1 = (uint)((int)(sbyte)mem.ReadU8(c.S5 + (uint)(short)49));
            // SB V0, 0x10(S1)
            mem.WriteU8(c.S1 + (uint)(short)16, (byte)c.V0);
            // SB V1, 0x11(S1)
            mem.WriteU8(c.S1 + (uint)(short)17, (byte)c.V1);
            // LBU V0, 0x0(S1)
            c.V0 = mem.ReadU8(c.S1 + 0);
            // LBU V1, 0x4(S1)
            c.V1 = mem.ReadU8(c.S1 + (uint)(short)4);
            // LBU A0, 0x5(S1)
            c.A0 = mem.ReadU8(c.S1 + (uint)(short)5);
            // ADDU V0, V0, V1
            c.V0 = c.V0 + c.V1;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LBU V1, 0x1(S1)
            c.V1 = mem.ReadU8(c.S1 + (uint)(short)1);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0x2(S1)
            mem.WriteU8(c.S1 + (uint)(short)2, (byte)c.V0);
            // LBU V0, 0xC(S1)
            c.V0 = mem.ReadU8(c.S1 + (uint)(short)12);
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LBU A0, 0x10(S1)
            c.A0 = mem.ReadU8(c.S1 + (uint)(short)16);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 0x3(S1)
            mem.WriteU8(c.S1 + (uint)(short)3, (byte)c.V1);
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0xE(S1)
            mem.WriteU8(c.S1 + (uint)(short)14, (byte)c.V0);
            // LBU V0, 0xD(S1)
            c.V0 = mem.ReadU8(c.S1 + (uint)(short)13);
            // LBU V1, 0x11(S1)
            c.V1 = mem.ReadU8(c.S1 + (uint)(short)17);
            // LBU A0, 0xC(S1)
            c.A0 = mem.ReadU8(c.S1 + (uint)(short)12);
            // ADDU V0, V0, V1
            c.V0 = c.V0 + c.V1;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LBU V1, 0x0(S1)
            c.V1 = mem.ReadU8(c.S1 + 0);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0xF(S1)
            mem.WriteU8(c.S1 + (uint)(short)15, (byte)c.V0);
            // LBU V0, 0x1(S1)
            c.V0 = mem.ReadU8(c.S1 + (uint)(short)1);
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LBU A0, 0xD(S1)
            c.A0 = mem.ReadU8(c.S1 + (uint)(short)13);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 0x6(S1)
            mem.WriteU8(c.S1 + (uint)(short)6, (byte)c.V1);
            // LBU V1, 0x4(S1)
            c.V1 = mem.ReadU8(c.S1 + (uint)(short)4);
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LBU A0, 0x10(S1)
            c.A0 = mem.ReadU8(c.S1 + (uint)(short)16);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0x7(S1)
            mem.WriteU8(c.S1 + (uint)(short)7, (byte)c.V0);
            // LBU V0, 0x5(S1)
            c.V0 = mem.ReadU8(c.S1 + (uint)(short)5);
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LBU A0, 0x11(S1)
            c.A0 = mem.ReadU8(c.S1 + (uint)(short)17);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 0xA(S1)
            mem.WriteU8(c.S1 + (uint)(short)10, (byte)c.V1);
            // LBU V1, 0x6(S1)
            c.V1 = mem.ReadU8(c.S1 + (uint)(short)6);
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LBU A0, 0xA(S1)
            c.A0 = mem.ReadU8(c.S1 + (uint)(short)10);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0xB(S1)
            mem.WriteU8(c.S1 + (uint)(short)11, (byte)c.V0);
            // LBU V0, 0x7(S1)
            c.V0 = mem.ReadU8(c.S1 + (uint)(short)7);
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LBU A0, 0xB(S1)
            c.A0 = mem.ReadU8(c.S1 + (uint)(short)11);
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SB V1, 0x8(S1)
            mem.WriteU8(c.S1 + (uint)(short)8, (byte)c.V1);
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SB V0, 0x9(S1)
            mem.WriteU8(c.S1 + (uint)(short)9, (byte)c.V0);
            // LWL V0, 0xB(S5)
            c.V0 = (uint)mem.ReadWordLeft(c.V0, c.S5 + (uint)(short)11);
            // LWR V0, 0x8(S5)
            c.V0 = (uint)mem.ReadWordRight(c.V0, c.S5 + (uint)(short)8);
            // SWL V0, 0x3(S3)
            mem.WriteWordLeft(c.S3 + 3u, c.V0);
            // SWR V0, 0x0(S3)
            mem.WriteWordRight(c.S3 + 0u, c.V0);
            // LWL V0, 0x17(S5)
            c.V0 = (uint)mem.ReadWordLeft(c.V0, c.S5 + (uint)(short)23);
            // LWR V0, 0x14(S5)
            c.V0 = (uint)mem.ReadWordRight(c.V0, c.S5 + (uint)(short)20);
            // SWL V0, 0xB(S3)
            mem.WriteWordLeft(c.S3 + 11u, c.V0);
            // SWR V0, 0x8(S3)
            mem.WriteWordRight(c.S3 + 8u, c.V0);
            // LWL V0, 0x23(S5)
            c.V0 = (uint)mem.ReadWordLeft(c.V0, c.S5 + (uint)(short)35);
            // LWR V0, 0x20(S5)
            c.V0 = (uint)mem.ReadWordRight(c.V0, c.S5 + (uint)(short)32);
            // SWL V0, 0x1B(S3)
            mem.WriteWordLeft(c.S3 + 27u, c.V0);
            // SWR V0, 0x18(S3)
            mem.WriteWordRight(c.S3 + 24u, c.V0);
            // LWL V0, 0x2F(S5)
            c.V0 = (uint)mem.ReadWordLeft(c.V0, c.S5 + (uint)(short)47);
            // LWR V0, 0x2C(S5)
            c.V0 = (uint)mem.ReadWordRight(c.V0, c.S5 + (uint)(short)44);
            // SWL V0, 0x23(S3)
            mem.WriteWordLeft(c.S3 + 35u, c.V0);
            // SWR V0, 0x20(S3)
            mem.WriteWordRight(c.S3 + 32u, c.V0);
            // LH V1, 0x0(S3)
            c.V1 = (uint)((int)(short)mem.ReadU16(c.S3 + 0));
            // LH V0, 0x8(S3)
            c.V0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)8));
            // LH A0, 0xA(S3)
            c.A0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)10));
            // ADDU V1, V1, V0
            c.V1 = c.V1 + c.V0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LH V0, 0x2(S3)
            c.V0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)2));
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SH V1, 0x4(S3)
            mem.WriteU16(c.S3 + (uint)(short)4, (ushort)c.V1);
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 0x6(S3)
            mem.WriteU16(c.S3 + (uint)(short)6, (ushort)c.V0);
            // LH V0, 0x18(S3)
            c.V0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)24));
            // LH V1, 0x20(S3)
            c.V1 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)32));
            // LH A0, 0x22(S3)
            c.A0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)34));
            // ADDU V0, V0, V1
            c.V0 = c.V0 + c.V1;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LH V1, 0x1A(S3)
            c.V1 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)26));
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 0x1C(S3)
            mem.WriteU16(c.S3 + (uint)(short)28, (ushort)c.V0);
            // LH V0, 0x0(S3)
            c.V0 = (uint)((int)(short)mem.ReadU16(c.S3 + 0));
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LH A0, 0x18(S3)
            c.A0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)24));
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SH V1, 0x1E(S3)
            mem.WriteU16(c.S3 + (uint)(short)30, (ushort)c.V1);
            // LH V1, 0x2(S3)
            c.V1 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)2));
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LH A0, 0x1A(S3)
            c.A0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)26));
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 0xC(S3)
            mem.WriteU16(c.S3 + (uint)(short)12, (ushort)c.V0);
            // LH V0, 0x8(S3)
            c.V0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)8));
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LH A0, 0x20(S3)
            c.A0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)32));
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SH V1, 0xE(S3)
            mem.WriteU16(c.S3 + (uint)(short)14, (ushort)c.V1);
            // LH V1, 0xA(S3)
            c.V1 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)10));
            // ADDU V0, V0, A0
            c.V0 = c.V0 + c.A0;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // LH A0, 0x22(S3)
            c.A0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)34));
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 0x14(S3)
            mem.WriteU16(c.S3 + (uint)(short)20, (ushort)c.V0);
            // LH V0, 0x14(S3)
            c.V0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)20));
            // ADDU V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // ADDIU V1, V1, 0x1
            c.V1 = (uint)(c.V1 + (int)(short)0x0001);
            // LH A0, 0xC(S3)
            c.A0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)12));
            // SRA V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // SH V1, 0x16(S3)
            mem.WriteU16(c.S3 + (uint)(short)22, (ushort)c.V1);
            // LH V1, 0x16(S3)
            c.V1 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)22));
            // ADDU A0, A0, V0
            c.A0 = c.A0 + c.V0;
            // ADDIU A0, A0, 0x1
            c.A0 = (uint)(c.A0 + (int)(short)0x0001);
            // LH V0, 0xE(S3)
            c.V0 = (uint)((int)(short)mem.ReadU16(c.S3 + (uint)(short)14));
            // SRA A0, A0, 1
            c.A0 = (uint)((int)c.A0 >> 1);
            // SH A0, 0x10(S3)
            mem.WriteU16(c.S3 + (uint)(short)16, (ushort)c.A0);
            // ADDU V0, V0, V1
            c.V0 = c.V0 + c.V1;
            // ADDIU V0, V0, 0x1
            c.V0 = (uint)(c.V0 + (int)(short)0x0001);
            // SRA V0, V0, 1
            c.V0 = (uint)((int)c.V0 >> 1);
            // SH V0, 0x12(S3)
            mem.WriteU16(c.S3 + (uint)(short)18, (ushort)c.V0);
            // This copies the whole 0x34-byte source into the child at scratch+0. The per-child
            // writes never touch bytes 0-3, 0xE-0xF, 0x1A-0x1B, 0x26-0x27 or 0x32-0x33, so every
            // child inherits those bytes from the source through this copy.
            while (true)
            {
                // Interruption point
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // LW V0, 0x0(A2)
                c.V0 = mem.ReadU32(c.A2 + 0);
                // LW V1, 0x4(A2)
                c.V1 = mem.ReadU32(c.A2 + (uint)(short)4);
                // LW A0, 0x8(A2)
                c.A0 = mem.ReadU32(c.A2 + (uint)(short)8);
                // LW A1, 0xC(A2)
                c.A1 = mem.ReadU32(c.A2 + (uint)(short)12);
                // SW V0, 0x0(A3)
                mem.WriteU32(c.A3 + 0, c.V0);
                // SW V1, 0x4(A3)
                mem.WriteU32(c.A3 + (uint)(short)4, c.V1);
                // SW A0, 0x8(A3)
                mem.WriteU32(c.A3 + (uint)(short)8, c.A0);
                // SW A1, 0xC(A3)
                mem.WriteU32(c.A3 + (uint)(short)12, c.A1);
                // ADDIU A2, A2, 0x10
                c.A2 = (uint)(c.A2 + (int)(short)0x0010);
                // T0 is the source plus 0x30, so the loop runs exactly three times. The exit test
                // comes before A3 advances, which is why A3 is stepped once more after the loop to
                // store the final word at +0x30.
                if (c.A2 == c.T0)
                {
                    // A3 still points at the last block written, and the step after the loop moves
                    // it to the final word.
                    break;
                }
                // ADDIU A3, A3, 0x10
                c.A3 = (uint)(c.A3 + (int)(short)0x0010);
            }
            // ADDIU A3, A3, 0x10
            c.A3 = (uint)(c.A3 + (int)(short)0x0010);
            // LW V0, 0x0(A2)
            c.V0 = mem.ReadU32(c.A2 + 0);
            // SW V0, 0x0(A3)
            mem.WriteU32(c.A3 + 0, c.V0);
            // LUI S0, 0x8018
            c.S0 = (uint)((uint)0x8018 << 16);
            // ADDIU S0, S0, 0x140C
            c.S0 = (uint)(c.S0 + (uint)(int)(short)0x140C);
            // OR S6, ZERO, ZERO
            c.S6 = (uint)(0 | (uint)0);
            // ADDIU FP, S4, 0x30
            c.FP = (uint)(c.S4 + (int)(short)0x0030);
            // Each pass builds one child, and S6 counts them up to four. S0 walks a table of
            // signed 16-bit grid indices, four per child, one for each corner. It moves 8 bytes
            // per child: 2 after each of the first three reads and 2 more in whichever branch
            // follows. An index i selects texture coordinates at S1 + 2i, position at S3 + 4i and
            // colour at S2 + 4i, so table values must lie in 0-8 to stay inside the grids. The
            // colour copy sets byte 7 of the child from byte 3 of a grid point, which is unset for
            // midpoints. Byte 7 is therefore written back from the source's byte 7 before the
            // child is used. The child at scratch+0 is rebuilt on every pass, so it has to be
            // recursed on or copied out before the loop repeats.
            while (true)
            {
                // Interruption point
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // LH A0, 0x0(S0)
                c.A0 = (uint)((int)(short)mem.ReadU16(c.S0 + (uint)(short)0));
                // ADDIU S0, S0, 0x2
                c.S0 = (uint)(c.S0 + (int)(short)0x0002);
                // LH A1, 0x0(S0)
                c.A1 = (uint)((int)(short)mem.ReadU16(c.S0 + (uint)(short)0));
                // ADDIU S0, S0, 0x2
                c.S0 = (uint)(c.S0 + (int)(short)0x0002);
                // LH A2, 0x0(S0)
                c.A2 = (uint)((int)(short)mem.ReadU16(c.S0 + (uint)(short)0));
                // ADDIU S0, S0, 0x2
                c.S0 = (uint)(c.S0 + (int)(short)0x0002);
                // LH V1, 0x0(S0)
                c.V1 = (uint)((int)(short)mem.ReadU16(c.S0 + (uint)(short)0));
                // SLL V0, A0, 1
                c.V0 = c.A0 << 1;
                // ADDU V0, V0, S1
                c.V0 = c.V0 + c.S1;
                // LB A3, 0x0(V0)
                c.A3 = (uint)((int)(sbyte)mem.ReadU8(c.V0 + (uint)(short)0));
                // LB T0, 0x1(V0)
                c.T0 = (uint)((int)(sbyte)mem.ReadU8(c.V0 + (uint)(short)1));
                // SB A3, 0xC(S4)
                mem.WriteU8(c.S4 + (uint)(short)12, (byte)c.A3);
                // SB T0, 0xD(S4)
                mem.WriteU8(c.S4 + (uint)(short)13, (byte)c.T0);
                // SLL V0, A1, 1
                c.V0 = c.A1 << 1;
                // ADDU V0, V0, S1
                c.V0 = c.V0 + c.S1;
                // LB A3, 0x0(V0)
                c.A3 = (uint)((int)(sbyte)mem.ReadU8(c.V0 + (uint)(short)0));
                // LB T0, 0x1(V0)
                c.T0 = (uint)((int)(sbyte)mem.ReadU8(c.V0 + (uint)(short)1));
                // SB A3, 0x18(S4)
                mem.WriteU8(c.S4 + (uint)(short)24, (byte)c.A3);
                // SB T0, 0x19(S4)
                mem.WriteU8(c.S4 + (uint)(short)25, (byte)c.T0);
                // SLL V0, A2, 1
                c.V0 = c.A2 << 1;
                // ADDU V0, V0, S1
                c.V0 = c.V0 + c.S1;
                // LB A3, 0x0(V0)
                c.A3 = (uint)((int)(sbyte)mem.ReadU8(c.V0 + (uint)(short)0));
                // LB T0, 0x1(V0)
                c.T0 = (uint)((int)(sbyte)mem.ReadU8(c.V0 + (uint)(short)1));
                // SB A3, 0x24(S4)
                mem.WriteU8(c.S4 + (uint)(short)36, (byte)c.A3);
                // SB T0, 0x25(S4)
                mem.WriteU8(c.S4 + (uint)(short)37, (byte)c.T0);
                // SLL V0, V1, 1
                c.V0 = c.V1 << 1;
                // ADDU V0, V0, S1
                c.V0 = c.V0 + c.S1;
                // LB A3, 0x0(V0)
                c.A3 = (uint)((int)(sbyte)mem.ReadU8(c.V0 + (uint)(short)0));
                // LB T0, 0x1(V0)
                c.T0 = (uint)((int)(sbyte)mem.ReadU8(c.V0 + (uint)(short)1));
                // SB A3, 0x30(S4)
                mem.WriteU8(c.S4 + (uint)(short)48, (byte)c.A3);
                // SB T0, 0x31(S4)
                mem.WriteU8(c.S4 + (uint)(short)49, (byte)c.T0);
                // SLL A0, A0, 2
                c.A0 = c.A0 << 2;
                // ADDU V0, A0, S3
                c.V0 = c.A0 + c.S3;
                // LWL A3, 0x3(V0)
                c.A3 = (uint)mem.ReadWordLeft(c.A3, c.V0 + (uint)(short)3);
                // LWR A3, 0x0(V0)
                c.A3 = (uint)mem.ReadWordRight(c.A3, c.V0 + (uint)(short)0);
                // SWL A3, 0xB(S4)
                mem.WriteWordLeft(c.S4 + 11u, c.A3);
                // SWR A3, 0x8(S4)
                mem.WriteWordRight(c.S4 + 8u, c.A3);
                // SLL A1, A1, 2
                c.A1 = c.A1 << 2;
                // ADDU V0, A1, S3
                c.V0 = c.A1 + c.S3;
                // LWL A3, 0x3(V0)
                c.A3 = (uint)mem.ReadWordLeft(c.A3, c.V0 + (uint)(short)3);
                // LWR A3, 0x0(V0)
                c.A3 = (uint)mem.ReadWordRight(c.A3, c.V0 + (uint)(short)0);
                // SWL A3, 0x17(S4)
                mem.WriteWordLeft(c.S4 + 23u, c.A3);
                // SWR A3, 0x14(S4)
                mem.WriteWordRight(c.S4 + 20u, c.A3);
                // SLL A2, A2, 2
                c.A2 = c.A2 << 2;
                // ADDU V0, A2, S3
                c.V0 = c.A2 + c.S3;
                // LWL A3, 0x3(V0)
                c.A3 = (uint)mem.ReadWordLeft(c.A3, c.V0 + (uint)(short)3);
                // LWR A3, 0x0(V0)
                c.A3 = (uint)mem.ReadWordRight(c.A3, c.V0 + (uint)(short)0);
                // SWL A3, 0x23(S4)
                mem.WriteWordLeft(c.S4 + 35u, c.A3);
                // SWR A3, 0x20(S4)
                mem.WriteWordRight(c.S4 + 32u, c.A3);
                // SLL V1, V1, 2
                c.V1 = c.V1 << 2;
                // ADDU V0, V1, S3
                c.V0 = c.V1 + c.S3;
                // LWL A3, 0x3(V0)
                c.A3 = (uint)mem.ReadWordLeft(c.A3, c.V0 + (uint)(short)3);
                // LWR A3, 0x0(V0)
                c.A3 = (uint)mem.ReadWordRight(c.A3, c.V0 + (uint)(short)0);
                // SWL A3, 0x2F(S4)
                mem.WriteWordLeft(c.S4 + 47u, c.A3);
                // SWR A3, 0x2C(S4)
                mem.WriteWordRight(c.S4 + 44u, c.A3);
                // ADDU A0, A0, S2
                c.A0 = c.A0 + c.S2;
                // LWL V0, 0x3(A0)
                c.V0 = (uint)mem.ReadWordLeft(c.V0, c.A0 + (uint)(short)3);
                // LWR V0, 0x0(A0)
                c.V0 = (uint)mem.ReadWordRight(c.V0, c.A0 + (uint)(short)0);
                // SWL V0, 0x7(S4)
                mem.WriteWordLeft(c.S4 + 7u, c.V0);
                // SWR V0, 0x4(S4)
                mem.WriteWordRight(c.S4 + 4u, c.V0);
                // ADDU A1, A1, S2
                c.A1 = c.A1 + c.S2;
                // LWL V0, 0x3(A1)
                c.V0 = (uint)mem.ReadWordLeft(c.V0, c.A1 + (uint)(short)3);
                // LWR V0, 0x0(A1)
                c.V0 = (uint)mem.ReadWordRight(c.V0, c.A1 + (uint)(short)0);
                // SWL V0, 0x13(S4)
                mem.WriteWordLeft(c.S4 + 19u, c.V0);
                // SWR V0, 0x10(S4)
                mem.WriteWordRight(c.S4 + 16u, c.V0);
                // ADDU A2, A2, S2
                c.A2 = c.A2 + c.S2;
                // LWL V0, 0x3(A2)
                c.V0 = (uint)mem.ReadWordLeft(c.V0, c.A2 + (uint)(short)3);
                // LWR V0, 0x0(A2)
                c.V0 = (uint)mem.ReadWordRight(c.V0, c.A2 + (uint)(short)0);
                // SWL V0, 0x1F(S4)
                mem.WriteWordLeft(c.S4 + 31u, c.V0);
                // SWR V0, 0x1C(S4)
                mem.WriteWordRight(c.S4 + 28u, c.V0);
                // ADDU V1, V1, S2
                c.V1 = c.V1 + c.S2;
                // LWL V0, 0x3(V1)
                c.V0 = (uint)mem.ReadWordLeft(c.V0, c.V1 + (uint)(short)3);
                // LWR V0, 0x0(V1)
                c.V0 = (uint)mem.ReadWordRight(c.V0, c.V1 + (uint)(short)0);
                // SWL V0, 0x2B(S4)
                mem.WriteWordLeft(c.S4 + 43u, c.V0);
                // SWR V0, 0x28(S4)
                mem.WriteWordRight(c.S4 + 40u, c.V0);
                // LBU V0, 0x7(S5)
                c.V0 = mem.ReadU8(c.S5 + (uint)(short)7);
                // SB V0, 0x7(S4)
                mem.WriteU8(c.S4 + (uint)(short)7, (byte)c.V0);
                // ADDIU V0, ZERO, 0x1
                c.V0 = (uint)(0 | (uint)(short)0x0001);
                // A count of exactly 1 produces leaves, and any other count subdivides again with
                // one less. Since only 1 stops the descent, the count must start at 1 or more. L
                // levels produce 4^L leaves, each using one free entry; for example, 2 levels fill
                // 16 entries and need 0x120 bytes of scratch.
                if (c.T4 != c.V0)
                {
                    // ADDIU S0, S0, 0x2
                    c.S0 = (uint)(c.S0 + (int)(short)0x0002);
                    // JAL UnkRecursivePrimFunc2
                    // OR A0, S4, ZERO
                    c.A0 = (uint)(c.S4 | (uint)0);
                    // ADDIU A1, T4, -0x1
                    c.A1 = c.T4 - 1;
                    // OR A2, T3, ZERO
                    c.A2 = (uint)(c.T3 | (uint)0);
                    // OR A3, S7, ZERO
                    c.A3 = (uint)(c.S7 | (uint)0);
                    // SW T4, 0x10(SP)
                    mem.WriteU32(c.SP + 0x10, c.T4);
                    // RA is set to the address the call returns to, as the call instruction would
                    // set it. The callee saves and restores RA in its own frame.
                    c.RA = 0x801A710C;
                    // The callee's scratch starts at S7, 0x90 past this level's, so the grids here
                    // survive the call and the remaining children can still read them. The child
                    // at scratch+0 becomes the callee's source, and the callee copies it before
                    // building its own children. T4 is not kept across the call, which is why it
                    // is saved at SP+0x10 and reloaded afterwards. T3 becomes the chain the callee
                    // returns, and that is 0 once the entries have run out.
                    UnkRecursivePrimFunc2_chi(c, m);
                    // OR T3, V0, ZERO
                    c.T3 = (uint)(c.V0 | (uint)0);
                    // LW T4, 0x10(SP)
                    c.T4 = mem.ReadU32(c.SP + 0x10);
                    // ADDIU S6, S6, 0x1
                    c.S6 = (uint)(c.S6 + (int)(short)0x0001);
                }
                else
                {
                    // ADDIU S0, S0, 0x2
                    c.S0 = (uint)(c.S0 + (int)(short)0x0002);
                    // LW T0, 0x0(T3)
                    c.T0 = mem.ReadU32(c.T3 + (uint)(short)0);
                    // OR A3, T3, ZERO
                    c.A3 = (uint)(c.T3 | (uint)0);
                    // OR A2, S4, ZERO
                    c.A2 = (uint)(c.S4 | (uint)0);
                    // At a leaf, the child is copied into the head entry of the free chain: three
                    // 16-byte blocks, then a final word after the loop. Word 0 of the entry holds
                    // the link to the next free entry. It is read into T0 before the copy
                    // overwrites it and written back afterwards, so the child's word 0 never
                    // reaches the chain and the link is preserved.
                    while (true)
                    {
                        // Interruption point
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // LW V0, 0x0(A2)
                        c.V0 = mem.ReadU32(c.A2 + 0);
                        // LW V1, 0x4(A2)
                        c.V1 = mem.ReadU32(c.A2 + (uint)(short)4);
                        // LW A0, 0x8(A2)
                        c.A0 = mem.ReadU32(c.A2 + (uint)(short)8);
                        // LW A1, 0xC(A2)
                        c.A1 = mem.ReadU32(c.A2 + (uint)(short)12);
                        // SW V0, 0x0(A3)
                        mem.WriteU32(c.A3 + 0, c.V0);
                        // SW V1, 0x4(A3)
                        mem.WriteU32(c.A3 + (uint)(short)4, c.V1);
                        // SW A0, 0x8(A3)
                        mem.WriteU32(c.A3 + (uint)(short)8, c.A0);
                        // SW A1, 0xC(A3)
                        mem.WriteU32(c.A3 + (uint)(short)12, c.A1);
                        // ADDIU A2, A2, 0x10
                        c.A2 = (uint)(c.A2 + (int)(short)0x0010);
                        // FP was set to the child plus 0x30 before the child loop. Neither this
                        // loop nor the recursive call changes it, so the copy always covers 0x30
                        // bytes plus the final word.
                        if (c.A2 == c.FP)
                        {
                            // As in the first copy, A3 is left on the last block and is stepped
                            // once more after the loop for the word at +0x30.
                            break;
                        }
                        // ADDIU A3, A3, 0x10
                        c.A3 = (uint)(c.A3 + (int)(short)0x0010);
                    }
                    // ADDIU A3, A3, 0x10
                    c.A3 = (uint)(c.A3 + (int)(short)0x0010);
                    // LW V0, 0x0(A2)
                    c.V0 = mem.ReadU32(c.A2 + 0);
                    // SW V0, 0x0(A3)
                    mem.WriteU32(c.A3 + 0, c.V0);
                    // SW T0, 0x0(T3)
                    mem.WriteU32(c.T3 + (uint)(short)0, c.T0);
                    // OR T3, T0, ZERO
                    c.T3 = (uint)(c.T0 | (uint)0);
                    // The link read from the filled entry becomes the new chain head. A nonzero
                    // link means more free entries remain.
                    if (c.T3 != 0u)
                    {
                        // ADDIU S6, S6, 0x1
                        c.S6 = (uint)(c.S6 + (int)(short)0x0001);
                    }
                    else
                    {
                        // ADDIU S6, S6, 0x1
                        c.S6 = (uint)(c.S6 + (int)(short)0x0001);
                        // OR V0, ZERO, ZERO
                        c.V0 = (uint)(0 | (uint)0);
                        // The chain ran out, so 0 is returned straight away, even if this level
                        // placed fewer than four children. The entry just filled keeps its
                        // contents. A caller that receives 0 passes it on as the chain, and every
                        // later call then returns at the empty-chain test without placing
                        // anything.
                        break;
                    }
                }
                // SLTI V0, S6, 0x4
                c.V0 = (uint)((int)c.S6 < (int)((int)(short)0x0004) ? 1 : 0);
                // While fewer than four children are done, the loop continues with T3 as the
                // current chain head.
                if (c.V0 != 0u)
                {
                    // V0 is rewritten before it is read on the next pass. Setting it here keeps V0
                    // equal to the chain head on both paths out of the test.
                    c.V0 = c.T3;
                    continue;
                }
                // OR V0, T3, ZERO
                c.V0 = (uint)(c.T3 | (uint)0);
                // All four children are placed, so the unused rest of the chain is returned. This
                // is 0 when a recursive call used up the last entry.
                break;
            }
        }
        // LW RA, 0x3C(SP)
        c.RA = mem.ReadU32(c.SP + 0x3C);
        // LW FP, 0x38(SP)
        c.FP = mem.ReadU32(c.SP + 0x38);
        // LW S7, 0x34(SP)
        c.S7 = mem.ReadU32(c.SP + 0x34);
        // LW S6, 0x30(SP)
        c.S6 = mem.ReadU32(c.SP + 0x30);
        // LW S5, 0x2C(SP)
        c.S5 = mem.ReadU32(c.SP + 0x2C);
        // LW S4, 0x28(SP)
        c.S4 = mem.ReadU32(c.SP + 0x28);
        // LW S3, 0x24(SP)
        c.S3 = mem.ReadU32(c.SP + 0x24);
        // LW S2, 0x20(SP)
        c.S2 = mem.ReadU32(c.SP + 0x20);
        // LW S1, 0x1C(SP)
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        // LW S0, 0x18(SP)
        c.S0 = mem.ReadU32(c.SP + 0x18);
        // ADDIU SP, SP, 0x40
        c.SP = (uint)(c.SP + (int)(short)0x0040);
    }
}
