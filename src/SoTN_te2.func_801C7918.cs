/*
 * Translated CPU routines that act on the object whose address is stored at 0x80070000 - 0x3D94.
 * Three pass it to TE2_DestroyEntity, the first two after indirect calls through pointers read
 * from 0x80040000 - 0x3928 and 0x80040000 - 0x38BC; the last writes two halfwords into it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_te2;
#pragma warning disable CS0218
namespace Recompiled;
public static partial class SoTN_te2 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C7918(CpuContext c, IMemory m) {
// Reserves a 0x18-byte frame and saves RA at SP+0x10, because every call below overwrites RA.
c.SP -= 0x18u;
c.V0 = 0x80040000u;
c.V0 = m.ReadU32(c.V0 - 0x3928u);
m.WriteU32(c.SP + 0x10u, c.RA);
c.A0 = 0x670u;
c.RA = 0x801C7930u;
// RA is set beforehand to the address after this call, so the callee receives a return point.
Dispatcher.Call(c, m, c.V0);
c.A0 = 0x5u;
c.V0 = 0x80040000u;
c.V0 = m.ReadU32(c.V0 - 0x38BCu);
c.A1 = 0x4000u;
c.RA = 0x801C7948u;
Dispatcher.Call(c, m, c.V0);
c.A0 = 0x80070000u;
c.A0 = m.ReadU32(c.A0 - 0x3D94u);
c.RA = 0x801C7958u;
TE2_DestroyEntity(c, m);
c.RA = m.ReadU32(c.SP + 0x10u);
c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C7968(CpuContext c, IMemory m) {
c.SP -= 0x18u;
c.V0 = 0x80040000u;
c.V0 = m.ReadU32(c.V0 - 0x3928u);
m.WriteU32(c.SP + 0x10u, c.RA);
c.A0 = 0x670u;
c.RA = 0x801C7980u;
Dispatcher.Call(c, m, c.V0);
c.A0 = 0x5u;
c.V0 = 0x80040000u;
c.V0 = m.ReadU32(c.V0 - 0x38BCu);
// Same sequence as func_801C7918, except this call passes A1 = 0x8000 instead of 0x4000.
c.A1 = 0x8000u;
c.RA = 0x801C7998u;
Dispatcher.Call(c, m, c.V0);
c.A0 = 0x80070000u;
c.A0 = m.ReadU32(c.A0 - 0x3D94u);
c.RA = 0x801C79A8u;
TE2_DestroyEntity(c, m);
c.RA = m.ReadU32(c.SP + 0x10u);
c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C79B8(CpuContext c, IMemory m) {
c.A0 = 0x80070000u;
c.A0 = m.ReadU32(c.A0 - 0x3D94u);
c.SP -= 0x18u;
m.WriteU32(c.SP + 0x10u, c.RA);
c.RA = 0x801C79D0u;
TE2_DestroyEntity(c, m);
c.RA = m.ReadU32(c.SP + 0x10u);
c.SP += 0x18u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C79E0(CpuContext c, IMemory m) {
// Makes no calls, so it needs no stack frame or RA save.
c.V0 = 0x80070000u;
c.V0 = m.ReadU32(c.V0 - 0x3D94u);
c.V1 = 0x3u;
m.WriteU16(c.V0 + 0x2Cu, (ushort)c.V1);
c.V1 = 0x4u;
m.WriteU16(c.V0 + 0x30u, (ushort)c.V1);
}

}
