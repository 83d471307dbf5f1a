/*
 * Three routines work on the emulated CPU registers and memory. Two of them call the routine at
 * 0x801B72C8 with A0 set to a target record. They then store A0's low halfword at target+38 and a
 * table word at target+40, and copy the halfwords at +2 and +6 from a source record. The first
 * routine reads its source pointer from 0x8006C3B8, while the second takes it in A1. The third
 * routine leaves 1 in V0 only when a record lies near a fixed pair of halfwords, and 0 otherwise.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using System.Runtime.CompilerServices;
namespace Recompiled;

public static partial class SoTN_rno3
{

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO3_CreateEntityFromCurrentEntity(CpuContext c, IMemory _m)
{
    PSMemory m = (PSMemory)_m;
    c.SP = c.SP - 0x20;
    m.WriteU32(c.SP + 20, c.S1);
    // Target and first argument move into S1 and S0, whose caller values are saved in the frame
    // and restored before returning.
    c.S1 = c.A1;
    m.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    m.WriteU32(c.SP + 24, c.RA);
    c.A0 = c.S1;
    // Internal calls must return to the original site.
    c.RA = 0x801B6548;
    Call(c, m, 0x801B72C8);
    m.WriteU16(c.S1 + 38, (ushort)(c.S0));
    // Masking before the shift limits the table index to the low 16 bits; for example, S0 = 5
    // gives offset 20, reading the word at 0x801807A4.
    c.S0 = c.S0 & 0xffff;
    c.S0 = c.S0 << 2;
    c.At = 0x80180000;
    c.At = c.At + c.S0;
    c.V0 = m.ReadU32(c.At + 0x790);
    c.V1 = 0x80070000;
    c.V1 = m.ReadU32(c.V1 - 0x3C48);
    m.WriteU32(c.S1 + 40, c.V0);
    c.V0 = m.ReadU16(c.V1 + 2);
    m.WriteU16(c.S1 + 2, (ushort)(c.V0));
    c.V0 = m.ReadU16(c.V1 + 6);
    m.WriteU16(c.S1 + 6, (ushort)(c.V0));
    c.RA = m.ReadU32(c.SP + 24);
    c.S1 = m.ReadU32(c.SP + 20);
    c.S0 = m.ReadU32(c.SP + 16);
    c.SP = c.SP + 0x20;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void CreateEntityFromEntity_rno3(CpuContext c, IMemory _m)
{
    PSMemory m = (PSMemory)_m;
    c.SP = c.SP - 0x20;
    // print 801b5e1c   afb20018   sw     $s2, 0x18($sp)
    m.WriteU32(c.SP + 24, c.S2);
    c.S2 = c.A1;
    // print 801b5e24   afb10014   sw     $s1, 0x14($sp)
    m.WriteU32(c.SP + 20, c.S1);
    c.S1 = c.A2;
    // print 801b5e2c   afb00010   sw     $s0, 0x10($sp)
    m.WriteU32(c.SP + 16, c.S0);
    c.S0 = c.A0;
    // print 801b5e3c   afbf001c   sw     $ra, 0x1c($sp)
    m.WriteU32(c.SP + 28, c.RA);
    // print 801b5e44   00202025   or     $a0, $zero, $s1 
    c.A0 = c.S1;
    // Source uses jal here; internal calls must return to the original site.
    c.RA = 0x801B65C4;
    Call(c, m, 0x801B72C8);
    // print 801b5e4c   a6300026   sh     $s0, 0x26($s1)
    m.WriteU16(c.S1 + 38, (ushort)(c.S0));
    c.S0 = c.S0 & 0xffff;
    c.S0 = c.S0 << 2;
    c.At = 0x80180000;
    c.At = c.At + c.S0;
    c.V0 = m.ReadU32(c.At + 0x790);
    m.WriteU32(c.S1 + 40, c.V0);
    c.V0 = m.ReadU16(c.S2 + 2);
    m.WriteU16(c.S1 + 2, (ushort)(c.V0));
    c.V0 = m.ReadU16(c.S2 + 6);
    m.WriteU16(c.S1 + 6, (ushort)(c.V0));
    c.RA = m.ReadU32(c.SP + 28);
    c.S2 = m.ReadU32(c.SP + 24);
    c.S1 = m.ReadU32(c.SP + 20);
    c.S0 = m.ReadU32(c.SP + 16);
    c.SP = c.SP + 0x20;
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B6618(CpuContext c, IMemory _m)
{
    PSMemory m = (PSMemory)_m;

    c.V0 = 0x80070000;
    c.V0 = m.ReadU16(c.V0 + 13274);
    c.V1 = m.ReadU16(c.A0 + 2u);
    c.V0 = c.V0 - c.V1;
    // Shifting left then arithmetically right by 16 sign-extends the 16-bit difference, so
    // wraparound cancels out: 10 minus 0xFFF0 gives 26.
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    if((int)c.V0 < 0)
    {
        c.V0 = 0 - c.V0; // Conseguir p/ positivo
    }
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
    // Returns early with V0 = 0 when the distance at offset 2 is 17 or more.
    if(c.V0 == 0)
    {
        c.V0 = 0;
        return;
    }
    c.V0 = 0;
    
    c.V0 = 0x80070000;
    c.V0 = m.ReadU16(c.V0 + 13278);
    c.V1 = m.ReadU16(c.A0 + 6u);
    c.V0 = c.V0 - c.V1;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    if((int)c.V0 < 0)
    {
        c.V0 = 0 - c.V0; // Conseguir p/ positivo
    }
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    // The distance at offset 6 may be up to 32, and this comparison is the final value left in V0.
    c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
}
}
