/*
 * Fixed-point math and geometry helpers that run on an emulated MIPS register set (CpuContext) and
 * memory. They cover table-driven sine and cosine, square roots and vector or matrix normalisation
 * through the GTE leading-count and multiply operations, GTE start-up values, a fog setting and a
 * counter-table reset. Arguments arrive in A0–A2 and results leave in V0 or in memory at caller
 * pointers. Callers that make nested calls save RA at SP+16 inside a 24-byte frame. Several func_
 * entry points begin partway through another routine and rely on the registers or stack frame that
 * routine had already prepared.
 */
using System.Runtime.CompilerServices;
using ZalriVel;
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
public static partial class SoTN_main
{
/// <summary>
/// Accepts only indices 0 to 2 from the low 16 bits of A0. It reads a base pointer from the word at
/// 0x80030000-11336, clears the halfword at base + index*16 and returns 1. For example, 0xF2000001
/// gives index 1 and clears base+16. Any other index writes nothing and returns 0; the 1 set on
/// that path is overwritten before return.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  ResetRCnt(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.V1 = c.A0 & 0xFFFF;
    c.V0 = (c.V1 < 3) ? 1u : 0;
    if (c.V0 == 0)
    {
        c.V0 = 1;
        
    }
    else
    {
        c.V0 = 1;
        c.A0 = 0x80030000;
        c.A0 = mem.ReadU32(c.A0 - 11336);
        c.V1 = c.V1 << 4;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.V1, (ushort)0);
        return;
    }
    c.V0 = 0;
    
}
/// <summary>
/// Passes 0xF2000001 to GetRCnt. V0 from that call is left untouched, so it becomes this method's
/// result.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  GsGetVcount(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.SP = c.SP - 24;
    mem.WriteU32(c.SP + 16, c.RA);
    c.A0 = 0xF2000000;
    c.A0 = c.A0 | 1;
    c.RA = 0x80016C68;
    GetRCnt(c, m);
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    return;
    
}
/// <summary>
/// Passes the same 0xF2000001 to ResetRCnt, so its low half selects index 1 and the call returns 1.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  GsClearVcount(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.SP = c.SP - 24;
    mem.WriteU32(c.SP + 16, c.RA);
    c.A0 = 0xF2000000;
    c.A0 = c.A0 | 1;
    c.RA = 0x80016C8C;
    ResetRCnt(c, m);
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    return;
    
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  func_80016C98(CpuContext c, IMemory m)
{
    rsin(c, m);
    return;
    
}
/// <summary>
/// Reduces the angle to 12 bits, which makes it periodic in 4096 steps, and calls sin_1. A negative
/// input is negated first and the result negated after. For example, -1024 looks up 1024 and
/// returns the negated value.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  rsin(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.SP = c.SP - 24;
    if ((int)c.A0 < 0)
    {
        mem.WriteU32(c.SP + 16, c.RA);
        c.A0 = 0 - c.A0;
        c.A0 = c.A0 & 0xFFF;
        c.RA = 0x80016CC4;
        sin_1(c, m);
        c.V0 = 0 - c.V0;
        
    }
    else
    {
        mem.WriteU32(c.SP + 16, c.RA);
        c.A0 = c.A0 & 0xFFF;
        c.RA = 0x80016CB0;
        sin_1(c, m);
        
    }
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    return;
    
}
/// <summary>
/// Enters rsin's non-negative path partway through. It needs SP already lowered by 24 with RA
/// stored at SP+16, because it reloads RA there and pops the frame.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  func_80016CA8(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.A0 = c.A0 & 0xFFF;
    c.RA = 0x80016CB0;
    sin_1(c, m);
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    return;
    
}
/// <summary>
/// Maps A0 in 0..4095 onto one table of signed 16-bit entries 0..1024 at 0x80030000-11316 by
/// quadrant symmetry. Inputs up to 1024 return table[a] directly.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  sin_1(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.V0 = ((int)c.A0 < 2049) ? 1u : 0;
    if (c.V0 == 0)
    {
        c.V0 = ((int)c.A0 < 1025) ? 1u : 0;
        
    }
    else
    {
        c.V0 = ((int)c.A0 < 1025) ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.A0 << 1;
            
        }
        else
        {
            c.V0 = c.A0 << 1;
            c.At = 0x80030000;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At - 11316);
            return;
            
        }
        // For 1025..2048 it mirrors the index: a=1500 reads table[548].
        c.V0 = 2048;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 1;
        c.At = 0x80030000;
        c.At = c.At + c.V0;
        c.V0 = (uint)(short)mem.ReadU16(c.At - 11316);
        return;
        
    }
    c.V0 = ((int)c.A0 < 3073) ? 1u : 0;
    if (c.V0 != 0)
    {
        c.V0 = c.A0 << 1;
        
    }
    else
    {
        // For 3073..4095 it returns -table[4096-a]; the shifted value computed first is discarded.
        c.V0 = c.A0 << 1;
        c.V0 = 4096;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 1;
        c.At = 0x80030000;
        c.At = c.At + c.V0;
        c.V0 = (uint)(short)mem.ReadU16(c.At - 11316);
        c.V0 = 0 - c.V0;
        return;
        
    }
    // For 2049..3072 the offset 15412 is 11316+4096, so the address 2a lands on table[a-2048],
    // negated. For example, a=2500 returns -table[452].
    c.At = 0x80030000;
    c.At = c.At + c.V0;
    c.V0 = (uint)(short)mem.ReadU16(c.At - 15412);
    c.V0 = 0 - c.V0;
    
}
/// <summary>
/// Uses the same table as sin_1, with the quadrant boundaries shifted by 1024. The absolute value
/// of A0 is taken before masking, so rcos(-x) equals rcos(x).
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  rcos(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    if ((int)c.A0 < 0)
    {
        c.A0 = 0 - c.A0;
        
    }
    c.A0 = c.A0 & 0xFFF;
    c.V0 = ((int)c.A0 < 2049) ? 1u : 0;
    if (c.V0 == 0)
    {
        c.V0 = ((int)c.A0 < 1025) ? 1u : 0;
        
    }
    else
    {
        c.V0 = ((int)c.A0 < 1025) ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = 1024;
            
        }
        else
        {
            // For 0..1024 it returns table[1024-a]; a=0 reads table[1024].
            c.V0 = 1024;
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 1;
            c.At = 0x80030000;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At - 11316);
            return;
            
        }
        // For 1025..2048, 13364 is 11316+2048, so this returns -table[a-1024].
        c.V0 = c.A0 << 1;
        c.At = 0x80030000;
        c.At = c.At + c.V0;
        c.V0 = (uint)(short)mem.ReadU16(c.At - 13364);
        c.V0 = 0 - c.V0;
        return;
        
    }
    c.V0 = ((int)c.A0 < 3073) ? 1u : 0;
    if (c.V0 != 0)
    {
        c.V0 = 3072;
        
    }
    else
    {
        // For 3073..4095, 17460 is 11316+6144, so this reads table[a-3072]. The 3072 loaded just
        // before is overwritten.
        c.V0 = 3072;
        c.V0 = c.A0 << 1;
        c.At = 0x80030000;
        c.At = c.At + c.V0;
        c.V0 = (uint)(short)mem.ReadU16(c.At - 17460);
        return;
        
    }
    // For 2049..3072 it returns -table[3072-a].
    c.V0 = c.V0 - c.A0;
    c.V0 = c.V0 << 1;
    c.At = 0x80030000;
    c.At = c.At + c.V0;
    c.V0 = (uint)(short)mem.ReadU16(c.At - 11316);
    c.V0 = 0 - c.V0;
    return;
    
}
/// <summary>
/// Computes -(A0*320) with shifts (A0*5, then *64), divides it by A1 and passes the quotient to
/// SetDQA. It then passes 0x1400000 to SetDQB. For example, A0=100 and A1=200 give -32000/200 =
/// -160.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  SetFogNear(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.V0 = c.A0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 6;
    c.V0 = 0 - c.V0;
    // Mirrors MIPS signed division into LO and HI. Dividing 0x80000000 by -1 is special-cased to
    // LO=0x80000000, HI=0 so the .NET division cannot throw.
    if (c.A1 != 0)
    {
        if (c.V0 == 0x80000000)
        {
            if (c.A1 == 0xFFFFFFFF)
            {
                c.LO = 0x80000000;
                c.HI = 0;
                
            }
            else
            {
                c.LO = (uint)((int)c.V0 / (int)c.A1);
                c.HI = (uint)((int)c.V0 % (int)c.A1);
            }
            
        }
        else
        {
            c.LO = (uint)((int)c.V0 / (int)c.A1);
            c.HI = (uint)((int)c.V0 % (int)c.A1);
        }
        
    }
    // A zero divisor skips the division, so LO keeps its earlier value when Bios.Break runs.
    if (c.A1 == 0)
    {
        Bios.Break(c, m);
        
    }
    // Calls Bios.Break again only for the 0x80000000 / -1 overflow case.
    c.At = 0xFFFFFFFF;
    if (c.A1 != c.At)
    {
        c.At = 0x80000000;
        
    }
    else
    {
        c.At = 0x80000000;
        if (c.V0 == c.At)
        {
            Bios.Break(c, m);
            
        }
        
    }
    c.A0 = c.LO;
    c.SP = c.SP - 24;
    mem.WriteU32(c.SP + 16, c.RA);
    c.RA = 0x80016E54;
    SetDQA(c, m);
    c.A0 = 0x1400000;
    c.RA = 0x80016E5C;
    SetDQB(c, m);
    c.RA = mem.ReadU32(c.SP + 16);
    c.SP = c.SP + 24;
    return;
    
}
/// <summary>
/// Saves RA in a fixed memory word rather than on the stack while patch_gte runs. It then sets SR
/// bit 30 (coprocessor 2 usable) before loading constant GTE control values. 4294963102 is -4194 as
/// a signed word, and 20971520 equals the 0x1400000 that SetFogNear passes to SetDQB.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  InitGeom(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.At = 0x80030000;
    mem.WriteU32(c.At - 9264, c.RA);
    c.RA = 0x80016E7C;
    patch_gte(c, m);
    c.RA = 0x80030000;
    c.RA = mem.ReadU32(c.RA - 9264);
    c.V0 = c.SR;
    c.V1 = 0x40000000;
    c.V0 = c.V0 | c.V1;
    c.SR = c.V0;
    c.T0 = 341;
    Gte.WriteControl(29, c.T0);
    c.T0 = 256;
    Gte.WriteControl(30, c.T0);
    c.T0 = 1000;
    Gte.WriteControl(26, c.T0);
    c.T0 = 4294963102;
    Gte.WriteControl(27, c.T0);
    c.T0 = 20971520;
    Gte.WriteControl(28, c.T0);
    Gte.WriteControl(24, 0u);
    Gte.WriteControl(25, 0u);
    
}
/// <summary>
/// Returns a square root through a table of 192 entries at 0x80030000-9248. An input of 0 gives a
/// leading count of 32 and returns 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  SquareRoot0(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    // Writing GTE register 30 and reading 31 yields the count of leading bits that equal the sign
    // bit.
    Gte.Write(30, c.A0);
    c.V0 = Gte.Read(31);
    c.At = 32;
    if (c.V0 != c.At)
    {
        // T2 rounds the count down to even so that (31-T2)>>1 halves the exponent exactly. T0 is
        // not used later.
        c.T0 = c.V0 & 1;
        c.T2 = 4294967294;
        c.T2 = c.V0 & c.T2;
        c.T1 = 31;
        c.T1 = c.T1 - c.T2;
        c.T1 = (uint)((int)c.T1 >> (int)(1 & 31));
        // Shifts A0 so T4 falls in 64..255, then indexes entry T4-64. For example, 65536 has count
        // 15, so T2=14, T4=65536>>10=64 and T1=8, giving (table[0]<<8)>>12.
        c.T3 = c.T2 - 24;
        if ((int)c.T3 >= 0)
        {
            c.T4 = c.A0 << (int)(c.T3 & 31);
            c.T3 = 24;
            
        }
        else
        {
            c.T3 = 24;
            c.T3 = c.T3 - c.T2;
            c.T4 = (uint)((int)c.A0 >> (int)(c.T3 & 31));
        }
        c.T4 = c.T4 - 64;
        c.T4 = c.T4 << 1;
        c.T5 = 0x80030000;
        c.T5 = c.T5 + c.T4;
        c.T5 = (uint)(short)mem.ReadU16(c.T5 - 9248);
        c.T5 = c.T5 << (int)(c.T1 & 31);
        c.V0 = c.T5 >> 12;
        
    }
    else
    {
        c.V0 = 0;
        
    }
    
}
/// <summary>
/// Uses the same normalisation but reads the table at 0x80030000-8844. It stores the shift T1 at
/// *A2 and the entry at *A1, then returns 1. A count of 32 or 0 returns -1 and stores nothing.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  InvSquareRoot(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    Gte.Write(30, c.A0);
    c.V0 = Gte.Read(31);
    c.At = 32;
    if (c.V0 != c.At && c.V0 != 0)
    {
        c.T0 = c.V0 & 1;
        c.T2 = 4294967294;
        c.T2 = c.V0 & c.T2;
        c.T1 = 31;
        c.T1 = c.T1 - c.T2;
        c.T1 = (uint)((int)c.T1 >> (int)(1 & 31));
        c.T3 = c.T2 - 24;
        if ((int)c.T3 >= 0)
        {
            c.T4 = c.A0 << (int)(c.T3 & 31);
            c.T3 = 24;
            
        }
        else
        {
            c.T3 = 24;
            c.T3 = c.T3 - c.T2;
            c.T4 = (uint)((int)c.A0 >> (int)(c.T3 & 31));
        }
        c.T4 = c.T4 - 64;
        c.T4 = c.T4 << 1;
        c.T5 = 0x80030000;
        c.T5 = c.T5 + c.T4;
        c.T5 = (uint)(short)mem.ReadU16(c.T5 - 8844);
        mem.WriteU32(c.A2, c.T1);
        mem.WriteU32(c.A1, c.T5);
        c.V0 = 1;
        return;
        
    }
    c.V0 = 0xFFFFFFFF;
    
}
/// <summary>
/// Keeps RA in A3 instead of on the stack; func_80017078 never writes A3. Each 32-bit input
/// component is written back as its low 16 bits.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  VectorNormalS(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.T0 = mem.ReadU32(c.A0);
    c.T1 = mem.ReadU32(c.A0 + 4);
    c.T2 = mem.ReadU32(c.A0 + 8);
    c.A3 = c.RA;
    c.RA = 0x80017064;
    func_80017078(c, m);
    c.RA = c.A3;
    mem.WriteU16(c.A1, (ushort)c.T0);
    mem.WriteU16(c.A1 + 2, (ushort)c.T1);
    mem.WriteU16(c.A1 + 4, (ushort)c.T2);
    return;
    
}
/// <summary>
/// Takes a vector in T0–T2 and returns it scaled in T0–T2, overwriting T3–T6, V0, V1 and At. The
/// caller's A3 and A1 are left intact.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  func_80017078(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    Gte.Write(9, c.T0);
    Gte.Write(10, c.T1);
    Gte.Write(11, c.T2);
    // Squares each component with the 12-bit shift enabled and sums MAC1–3 into V0.
    Gte.Sqr(0, true);
    c.T3 = Gte.Read(25);
    c.T4 = Gte.Read(26);
    c.T5 = Gte.Read(27);
    c.T3 = c.T3 + c.T4;
    c.V0 = c.T3 + c.T5;
    Gte.Write(30, c.V0);
    c.V1 = Gte.Read(31);
    // Normalises the sum the same way InvSquareRoot does and reads the same table. T6 is the
    // halved exponent used as the final shift.
    c.At = 4294967294;
    c.V1 = c.V1 & c.At;
    c.T6 = 31;
    c.T6 = c.T6 - c.V1;
    c.T3 = c.V1 - 24;
    if ((int)c.T3 < 0)
    {
        c.T6 = (uint)((int)c.T6 >> (int)(1 & 31));
        c.T3 = 24;
        c.T3 = c.T3 - c.V1;
        c.T4 = (uint)((int)c.V0 >> (int)(c.T3 & 31));
        
    }
    else
    {
        c.T6 = (uint)((int)c.T6 >> (int)(1 & 31));
        c.T4 = c.V0 << (int)(c.T3 & 31);
    }
    c.T4 = c.T4 - 64;
    c.T4 = c.T4 << 1;
    c.T5 = 0x80030000;
    c.T5 = c.T5 + c.T4;
    c.T5 = (uint)(short)mem.ReadU16(c.T5 - 8844);
    // Gpf multiplies each component by the entry placed in register 8. Each product is then
    // shifted right arithmetically by T6.
    Gte.Write(8, c.T5);
    Gte.Write(9, c.T0);
    Gte.Write(10, c.T1);
    Gte.Write(11, c.T2);
    Gte.Gpf(0, false);
    c.T0 = Gte.Read(25);
    c.T1 = Gte.Read(26);
    c.T2 = Gte.Read(27);
    c.T0 = (uint)((int)c.T0 >> (int)(c.T6 & 31));
    c.T1 = (uint)((int)c.T1 >> (int)(c.T6 & 31));
    c.T2 = (uint)((int)c.T2 >> (int)(c.T6 & 31));
    return;
    
}
/// <summary>
/// Enters func_80017078 at its last input write. It requires registers 8, 9 and 10 and T6 to be
/// already loaded.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  func_80017104(CpuContext c, IMemory m)
{
    Gte.Write(11, c.T2);
    Gte.Gpf(0, false);
    c.T0 = Gte.Read(25);
    c.T1 = Gte.Read(26);
    c.T2 = Gte.Read(27);
    c.T0 = (uint)((int)c.T0 >> (int)(c.T6 & 31));
    c.T1 = (uint)((int)c.T1 >> (int)(c.T6 & 31));
    c.T2 = (uint)((int)c.T2 >> (int)(c.T6 & 31));
    return;
    
}
/// <summary>
/// Reads two 3-element vectors of shorts from A0 and writes nine shorts to A1. Output rows 0 and 1
/// hold the normalised second vector crossed with its cross product, and then the normalised second
/// vector itself. Output row 2 holds their normalised cross product. RA lives in A3 across the
/// three func_80017078 calls.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  MatrixNormal(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.T0 = (uint)(short)mem.ReadU16(c.A0);
    c.T1 = (uint)(short)mem.ReadU16(c.A0 + 2);
    c.T2 = (uint)(short)mem.ReadU16(c.A0 + 4);
    c.T3 = (uint)(short)mem.ReadU16(c.A0 + 6);
    c.T4 = (uint)(short)mem.ReadU16(c.A0 + 8);
    c.T5 = (uint)(short)mem.ReadU16(c.A0 + 10);
    // Control registers 0, 2 and 4 carry the cross-product operand, so their prior contents are
    // saved here and restored before returning.
    c.V0 = Gte.ReadControl(0);
    c.V1 = Gte.ReadControl(2);
    c.A2 = Gte.ReadControl(4);
    Gte.WriteControl(0, c.T0, 0x80017158);
    Gte.WriteControl(2, c.T1, 0x8001715C);
    Gte.WriteControl(4, c.T2, 0x80017160);
    Gte.Write(11, c.T5);
    Gte.Write(9, c.T3);
    Gte.Write(10, c.T4);
    // First cross product of the first vector with the second; the result is kept in T7–T9.
    Gte.Cross(12, false);
    c.T7 = Gte.Read(25);
    c.T8 = Gte.Read(26);
    c.T9 = Gte.Read(27);
    Gte.WriteControl(0, c.T3, 0x80017184);
    Gte.WriteControl(2, c.T4, 0x80017188);
    Gte.WriteControl(4, c.T5, 0x8001718C);
    // The IR registers now hold the first result, so this crosses the second vector with it.
    Gte.Cross(12, false);
    // Parks the second vector in data registers 0–2 because func_80017078 overwrites T0–T5.
    Gte.Write(0, c.T3);
    Gte.Write(1, c.T4);
    Gte.Write(2, c.T5);
    c.T0 = Gte.Read(25);
    c.T1 = Gte.Read(26);
    c.T2 = Gte.Read(27);
    Gte.WriteControl(0, c.V0, 0x800171B0);
    Gte.WriteControl(2, c.V1, 0x800171B4);
    Gte.WriteControl(4, c.A2, 0x800171B8);
    c.A3 = c.RA;
    c.RA = 0x800171C8;
    func_80017078(c, m);
    mem.WriteU16(c.A1, (ushort)c.T0);
    mem.WriteU16(c.A1 + 2, (ushort)c.T1);
    mem.WriteU16(c.A1 + 4, (ushort)c.T2);
    c.T0 = Gte.Read(0);
    c.T1 = Gte.Read(1);
    c.T2 = Gte.Read(2);
    c.RA = 0x800171E8;
    func_80017078(c, m);
    mem.WriteU16(c.A1 + 6, (ushort)c.T0);
    mem.WriteU16(c.A1 + 8, (ushort)c.T1);
    mem.WriteU16(c.A1 + 10, (ushort)c.T2);
    c.T0 = c.T7;
    c.T1 = c.T8;
    c.T2 = c.T9;
    c.RA = 0x80017204;
    func_80017078(c, m);
    c.RA = c.A3;
    mem.WriteU16(c.A1 + 12, (ushort)c.T0);
    mem.WriteU16(c.A1 + 14, (ushort)c.T1);
    mem.WriteU16(c.A1 + 16, (ushort)c.T2);
    return;
    
}
/// <summary>
/// Uses the SquareRoot0 steps with exponent base 19 and no final &gt;&gt;12. 4096 gives count 19,
/// T1=0 and T4=4096&gt;&gt;6=64, so it returns table[0].
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  SquareRoot12(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    Gte.Write(30, c.A0);
    c.V0 = Gte.Read(31);
    c.At = 32;
    if (c.V0 != c.At)
    {
        c.T0 = c.V0 & 1;
        c.T2 = 4294967294;
        c.T2 = c.V0 & c.T2;
        c.T1 = 19;
        c.T1 = c.T1 - c.T2;
        c.T1 = (uint)((int)c.T1 >> (int)(1 & 31));
        c.T3 = c.T2 - 24;
        if ((int)c.T3 >= 0)
        {
            c.T4 = c.A0 << (int)(c.T3 & 31);
            c.T3 = 24;
            
        }
        else
        {
            c.T3 = 24;
            c.T3 = c.T3 - c.T2;
            c.T4 = (uint)((int)c.A0 >> (int)(c.T3 & 31));
        }
        c.T4 = c.T4 - 64;
        c.T4 = c.T4 << 1;
        c.T5 = 0x80030000;
        c.T5 = c.T5 + c.T4;
        c.T5 = (uint)(short)mem.ReadU16(c.T5 - 9248);
        // Small inputs make T1 negative and shift right instead. For example, 64 gives count 25,
        // T1=(19-24)>>1=-3 and returns table[0]>>3.
        if ((int)c.T1 < 0)
        {
            c.T1 = 0 - c.T1;
            c.V0 = c.T5 >> (int)(c.T1 & 31);
            return;
            
        }
        c.V0 = c.T5 << (int)(c.T1 & 31);
        return;
        
    }
    c.V0 = 0;
    
}
/// <summary>
/// Begins SquareRoot12 after the leading-count read. V0 must already hold the count and A0 the
/// value, and a count of 32 is not screened out here.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  func_80017234(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.T0 = c.V0 & 1;
    c.T2 = 4294967294;
    c.T2 = c.V0 & c.T2;
    c.T1 = 19;
    c.T1 = c.T1 - c.T2;
    c.T1 = (uint)((int)c.T1 >> (int)(1 & 31));
    c.T3 = c.T2 - 24;
    if ((int)c.T3 >= 0)
    {
        c.T4 = c.A0 << (int)(c.T3 & 31);
        c.T3 = 24;
        
    }
    else
    {
        c.T3 = 24;
        c.T3 = c.T3 - c.T2;
        c.T4 = (uint)((int)c.A0 >> (int)(c.T3 & 31));
    }
    c.T4 = c.T4 - 64;
    c.T4 = c.T4 << 1;
    c.T5 = 0x80030000;
    c.T5 = c.T5 + c.T4;
    c.T5 = (uint)(short)mem.ReadU16(c.T5 - 9248);
    if ((int)c.T1 < 0)
    {
        c.T1 = 0 - c.T1;
        c.V0 = c.T5 >> (int)(c.T1 & 31);
        return;
        
    }
    c.V0 = c.T5 << (int)(c.T1 & 31);
    return;
    
}
/// <summary>
/// Multiplies the 3x3 short matrix at A0 by the matrix at A1 into A2, row-major with 16-bit
/// elements. It also transforms A1's translation by A0's matrix and adds A0's translation. It
/// returns A2.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void  CompMatrix(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.T0 = mem.ReadU32(c.A0);
    c.T1 = mem.ReadU32(c.A0 + 4);
    c.T2 = mem.ReadU32(c.A0 + 8);
    c.T3 = mem.ReadU32(c.A0 + 12);
    c.T4 = mem.ReadU32(c.A0 + 16);
    // Five words cover the nine shorts plus the two-byte pad after them.
    Gte.WriteControl(0, c.T0, 0x800172D0);
    Gte.WriteControl(1, c.T1, 0x800172D4);
    Gte.WriteControl(2, c.T2, 0x800172D8);
    Gte.WriteControl(3, c.T3, 0x800172DC);
    Gte.WriteControl(4, c.T4, 0x800172E0);
    // Builds column 0 of A1 from elements at offsets 0, 6 and 12. The later passes take columns 1
    // (2, 8, 14) and 2 (4, 10, 16).
    c.T0 = (uint)mem.ReadU16(c.A1);
    c.T1 = mem.ReadU32(c.A1 + 4);
    c.T2 = mem.ReadU32(c.A1 + 12);
    c.At = 4294901760;
    c.T1 = c.T1 & c.At;
    c.T0 = c.T0 | c.T1;
    Gte.Write(0, c.T0);
    Gte.Write(1, c.T2);
    Gte.MvmvaOp(12, false, 0, 0, 3);
    c.T0 = (uint)mem.ReadU16(c.A1 + 2);
    c.T1 = mem.ReadU32(c.A1 + 8);
    c.T2 = (uint)(short)mem.ReadU16(c.A1 + 14);
    c.T1 = c.T1 << 16;
    c.T0 = c.T0 | c.T1;
    // Each result is read before the next column is written and transformed, since the next
    // MvmvaOp overwrites registers 9–11.
    c.T3 = Gte.Read(9);
    c.T4 = Gte.Read(10);
    c.T5 = Gte.Read(11);
    Gte.Write(0, c.T0);
    Gte.Write(1, c.T2);
    Gte.MvmvaOp(12, false, 0, 0, 3);
    c.T0 = (uint)mem.ReadU16(c.A1 + 4);
    c.T1 = mem.ReadU32(c.A1 + 8);
    c.T2 = mem.ReadU32(c.A1 + 16);
    c.At = 4294901760;
    c.T1 = c.T1 & c.At;
    c.T0 = c.T0 | c.T1;
    c.T6 = Gte.Read(9);
    c.T7 = Gte.Read(10);
    c.T8 = Gte.Read(11);
    Gte.Write(0, c.T0);
    Gte.Write(1, c.T2);
    Gte.MvmvaOp(12, false, 0, 0, 3);
    // Packs results into row-major pairs: element 0 is column 0's x and element 1 is column 1's x.
    c.T3 = c.T3 & 65535;
    c.T6 = c.T6 << 16;
    c.T6 = c.T6 | c.T3;
    mem.WriteU32(c.A2, c.T6);
    c.T5 = c.T5 & 65535;
    c.T8 = c.T8 << 16;
    c.T8 = c.T8 | c.T5;
    mem.WriteU32(c.A2 + 12, c.T8);
    c.T0 = Gte.Read(9);
    c.T1 = Gte.Read(10);
    c.T2 = Gte.Read(11);
    // The full-word store puts element 8 in the low half and also writes the two bytes after it.
    mem.WriteU32(c.A2 + 16, c.T2);
    // Only the low 16 bits of each translation word at A1+20..28 enter the transform.
    c.T5 = (uint)mem.ReadU16(c.A1 + 20);
    c.T6 = mem.ReadU32(c.A1 + 24);
    c.T2 = mem.ReadU32(c.A1 + 28);
    c.T6 = c.T6 << 16;
    c.T5 = c.T5 | c.T6;
    Gte.Write(0, c.T5);
    Gte.Write(1, c.T2);
    Gte.MvmvaOp(12, false, 0, 0, 3);
    c.T4 = c.T4 << 16;
    c.T0 = c.T0 & 65535;
    c.T0 = c.T0 | c.T4;
    mem.WriteU32(c.A2 + 4, c.T0);
    c.T7 = c.T7 & 65535;
    c.T1 = c.T1 << 16;
    c.T1 = c.T1 | c.T7;
    mem.WriteU32(c.A2 + 8, c.T1);
    // Takes the 32-bit MAC results, not the 16-bit IR values, so sums above 16 bits are kept
    // before A0's translation is added.
    c.T0 = Gte.Read(25);
    c.T1 = Gte.Read(26);
    c.T2 = Gte.Read(27);
    c.T3 = mem.ReadU32(c.A0 + 20);
    c.T4 = mem.ReadU32(c.A0 + 24);
    c.T5 = mem.ReadU32(c.A0 + 28);
    c.T0 = c.T0 + c.T3;
    c.T1 = c.T1 + c.T4;
    c.T2 = c.T2 + c.T5;
    mem.WriteU32(c.A2 + 20, c.T0);
    mem.WriteU32(c.A2 + 24, c.T1);
    mem.WriteU32(c.A2 + 28, c.T2);
    c.V0 = c.A2;
    return;
    
}
}
}
