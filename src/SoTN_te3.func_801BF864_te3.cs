/*
 * Two routines load a function pointer from a memory table and call it through the dispatcher with
 * A0 set to 1648, then load a second pointer and call it with A0 set to 5 and a flag in A1. Each
 * then passes a pointer read from memory to TE3_DestroyEntity. A third routine only makes that
 * destroy call, and the fourth writes two halfwords through a loaded pointer.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te3
{
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BF864_te3(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
// A 24-byte frame holds RA at SP+16, because every call below overwrites RA.
c.SP = c.SP - 24;
c.V0 = 2147745792u;
c.V0 = mem.ReadU32((uint)(c.V0 - 14632));
mem.WriteU32((uint)(c.SP + 16), c.RA);
c.A0 = 1648;
c.RA = 2149316732u;
Dispatcher.Call(c, m, c.V0);
c.A0 = 5;
c.V0 = 2147745792u;
c.V0 = mem.ReadU32((uint)(c.V0 - 14524));
// This A1 value, 16384, is the only difference from func_801BF8B4, which passes 32768.
c.A1 = 16384;
c.RA = 2149316756u;
Dispatcher.Call(c, m, c.V0);
c.A0 = 2147942400u;
c.A0 = mem.ReadU32((uint)(c.A0 - 15764));
c.RA = 2149316772u;
TE3_DestroyEntity(c, m);
c.RA = mem.ReadU32((uint)(c.SP + 16));
c.SP = c.SP + 24;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BF8B4(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
c.SP = c.SP - 24;
c.V0 = 2147745792u;
c.V0 = mem.ReadU32((uint)(c.V0 - 14632));
mem.WriteU32((uint)(c.SP + 16), c.RA);
c.A0 = 1648;
c.RA = 2149316812u;
Dispatcher.Call(c, m, c.V0);
c.A0 = 5;
c.V0 = 2147745792u;
c.V0 = mem.ReadU32((uint)(c.V0 - 14524));
c.A1 = 32768;
c.RA = 2149316836u;
Dispatcher.Call(c, m, c.V0);
c.A0 = 2147942400u;
c.A0 = mem.ReadU32((uint)(c.A0 - 15764));
c.RA = 2149316852u;
TE3_DestroyEntity(c, m);
c.RA = mem.ReadU32((uint)(c.SP + 16));
c.SP = c.SP + 24;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BF904_te3(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
c.A0 = 2147942400u;
c.A0 = mem.ReadU32((uint)(c.A0 - 15764));
// The frame is opened after A0 is loaded, which is harmless because that load does not use SP.
c.SP = c.SP - 24;
mem.WriteU32((uint)(c.SP + 16), c.RA);
c.RA = 2149316892u;
TE3_DestroyEntity(c, m);
c.RA = mem.ReadU32((uint)(c.SP + 16));
c.SP = c.SP + 24;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801BF92C(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
c.V0 = 2147942400u;
c.V0 = mem.ReadU32((uint)(c.V0 - 15764));
c.V1 = 3;
// Only the low 16 bits of V1 are stored; since nothing is called, no stack frame is needed.
mem.WriteU16((uint)(c.V0 + 44), (ushort)c.V1);
c.V1 = 4;
mem.WriteU16((uint)(c.V0 + 48), (ushort)c.V1);
}
}
