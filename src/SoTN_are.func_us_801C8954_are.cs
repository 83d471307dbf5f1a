/*
 * Three per-call update routines for 188-byte-style records, written against an emulated MIPS
 * register file (CpuContext) and memory (PSMemory). Each routine saves S0/S1/RA in a stack frame
 * it carves from SP and restores them on exit, so callers see those registers unchanged. The first
 * two treat the halfword at +44 as a setup flag: when it is zero they run InitializeEntity_are,
 * and after that they do per-call updates keyed by the halfword parameter at +48. The third keeps
 * a byte state at +36 in the record pointed to by A0's first word. Child records come from
 * AllocEntity_are over a fixed address range followed by a CreateEntity call, and some actions are
 * gated on the low three bits of a global word at a fixed address.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Callbacks = ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Memory.PSMemory;
namespace Recompiled
{
public static partial class SoTN_are
{
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801C8954_are(CpuContext c, IMemory m)
{
PSMemory a = (PSMemory)m;
c.SP = c.SP - 24u;
a.WriteU32(c.SP + 16u, c.S0);
c.S0 = c.A0;
a.WriteU32(c.SP + 20u, c.RA);
c.V0 = a.ReadU16(c.S0 + 44u);
// Setup runs only while +44 is zero, presumably because InitializeEntity_are advances it;
// parameter zero also stores S0-188 into +92 and +96.
if (c.V0 == 0u)
{
c.V0 = a.ReadU16(c.S0 + 48u);
if (c.V0 != 0u)
{
c.A0 = 2149056512u;
c.A0 = c.A0 + 2976u;
c.RA = 2149353644u;
InitializeEntity_are(c, m);
}
else
{
c.A0 = 2149056512u;
c.A0 = c.A0 + 2964u;
c.RA = 2149353668u;
InitializeEntity_are(c, m);
c.V0 = c.S0 - 188u;
a.WriteU32(c.S0 + 92u, c.V0);
a.WriteU32(c.S0 + 96u, c.V0);
}
}
// Computes ((3p<<4)-p)<<2 = 188p, so A0-188 is the record p+1 slots back at a 188-byte stride,
// e.g. p=1 gives S0-376.
c.V1 = a.ReadU16(c.S0 + 48u);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 4;
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 << 2;
c.A0 = c.S0 - c.V0;
c.V1 = a.ReadU16(c.A0 - 150u);
c.V0 = 47u;
// If that earlier record's halfword at +38 is not 47, this record removes itself instead of
// copying.
if (c.V1 != c.V0)
{
c.A0 = c.S0;
c.RA = 2149353736u;
DestroyEntity_are(c, m);
}
else
{
c.V0 = a.ReadU16(c.A0 - 168u);
// Signed index from the earlier record's +86, used as a byte offset into a per-parameter index
// table; each index selects a 4-byte record from the matching table.
c.A1 = (uint)(short)a.ReadU16(c.A0 - 102u);
c.V1 = a.ReadU16(c.S0 + 48u);
a.WriteU16(c.S0 + 20u, (ushort)c.V0);
c.V0 = a.ReadU32(c.A0 - 188u);
a.WriteU32(c.S0 + 0u, c.V0);
c.V0 = a.ReadU32(c.A0 - 184u);
a.WriteU32(c.S0 + 4u, c.V0);
c.At = 2149056512u;
c.At = (uint)((long)(int)c.At + (long)(int)c.A1);
if (c.V1 == 0u)
{
c.V0 = a.ReadU8(c.At + 8876u);
c.V1 = 2149056512u;
c.V1 = c.V1 + 8840u;
}
else
{
c.V0 = a.ReadU8(c.At + 8916u);
c.V1 = 2149056512u;
c.V1 = c.V1 + 8896u;
}
c.V0 = c.V0 << 2;
c.V1 = c.V0 + c.V1;
c.V0 = a.ReadU8(c.V1 + 0u);
c.V1 = c.V1 + 1u;
// Shift left 24 then arithmetic right 24 sign-extends the byte, so 0xFE stores as -2 in +16.
c.V0 = c.V0 << 24;
c.V0 = (uint)((int)c.V0 >> 24);
a.WriteU16(c.S0 + 16u, (ushort)c.V0);
c.V0 = a.ReadU8(c.V1 + 0u);
c.V1 = c.V1 + 1u;
c.V0 = c.V0 << 24;
c.V0 = (uint)((int)c.V0 >> 24);
a.WriteU16(c.S0 + 18u, (ushort)c.V0);
c.V0 = a.ReadU8(c.V1 + 0u);
a.WriteU8(c.S0 + 70u, (byte)c.V0);
c.V0 = a.ReadU8(c.V1 + 1u);
a.WriteU8(c.S0 + 71u, (byte)c.V0);
}
c.RA = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = c.SP + 24u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801C8AAC_are(CpuContext c, IMemory m)
{
PSMemory a = (PSMemory)m;
c.SP = c.SP - 32u;
a.WriteU32(c.SP + 16u, c.S0);
c.S0 = c.A0;
a.WriteU32(c.SP + 24u, c.RA);
a.WriteU32(c.SP + 20u, c.S1);
c.V0 = a.ReadU16(c.S0 + 44u);
if (c.V0 == 0u)
{
c.A0 = 2149056512u;
c.A0 = c.A0 + 2952u;
c.RA = 2149353976u;
InitializeEntity_are(c, m);
// Per-parameter 12-byte record (V1*3<<2): word 0 adjusts +8, word 4 adjusts +12, and its halfword
// 8 is read below at 8956.
c.A1 = 2149056512u;
c.A1 = c.A1 + 8948u;
c.V1 = a.ReadU16(c.S0 + 48u);
c.A0 = a.ReadU16(c.S0 + 48u);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.A1 = c.V0 + c.A1;
c.V0 = a.ReadU16(c.S0 + 48u);
c.V1 = a.ReadU16(c.S0 + 36u);
c.V0 = c.V0 + 18u;
a.WriteU16(c.S0 + 86u, (ushort)c.V0);
c.V0 = a.ReadU32(c.S0 + 52u);
c.V1 = c.V1 + c.A0;
a.WriteU16(c.S0 + 36u, (ushort)c.V1);
c.V1 = 1073741824u;
c.V0 = c.V0 | c.V1;
a.WriteU32(c.S0 + 52u, c.V0);
c.V0 = a.ReadU8(c.S0 + 25u);
c.V1 = a.ReadU16(c.S0 + 20u);
c.V0 = c.V0 | 4u;
// The halfword at +20 chooses the sign: the first word is added to +8 when it is zero and
// subtracted otherwise.
if (c.V1 == 0u)
{
a.WriteU8(c.S0 + 25u, (byte)c.V0);
c.V0 = a.ReadU32(c.S0 + 8u);
c.V1 = a.ReadU32(c.A1 + 0u);
c.V0 = c.V0 + c.V1;
}
else
{
a.WriteU8(c.S0 + 25u, (byte)c.V0);
c.V0 = a.ReadU32(c.S0 + 8u);
c.V1 = a.ReadU32(c.A1 + 0u);
c.V0 = c.V0 - c.V1;
}
a.WriteU32(c.S0 + 8u, c.V0);
c.V0 = a.ReadU32(c.S0 + 12u);
c.V1 = a.ReadU32(c.A1 + 4u);
c.V0 = c.V0 + c.V1;
a.WriteU32(c.S0 + 12u, c.V0);
}
c.RA = 2149354132u;
MoveEntity_are(c, m);
c.V0 = a.ReadU32(c.S0 + 12u);
c.V1 = a.ReadU16(c.S0 + 48u);
// 4096 is added to +12 after MoveEntity_are, so this call's move uses the old value.
c.V0 = c.V0 + 4096u;
a.WriteU32(c.S0 + 12u, c.V0);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = a.ReadU16(c.S0 + 30u);
c.At = 2149056512u;
c.At = (uint)((long)(int)c.At + (long)(int)c.V0);
c.A0 = a.ReadU16(c.At + 8956u);
c.V0 = a.ReadU16(c.S0 + 48u);
c.V1 = c.V1 + c.A0;
c.V0 = c.V0 & 3u;
// Spawning is tried only for parameters that are multiples of 4, and only when (counter - p/4) & 7
// is zero, e.g. p=4 spawns when the counter's low bits equal 1.
if (c.V0 != 0u)
{
a.WriteU16(c.S0 + 30u, (ushort)c.V1);
}
else
{
a.WriteU16(c.S0 + 30u, (ushort)c.V1);
c.V1 = a.ReadU16(c.S0 + 48u);
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 13928u);
c.V1 = c.V1 >> 2;
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 & 7u;
if (c.V0 == 0u)
{
c.A0 = 2148007936u;
c.A0 = c.A0 - 10152u;
c.A1 = c.A0 + 6016u;
c.RA = 2149354244u;
AllocEntity_are(c, m);
c.S1 = c.V0;
if (c.S1 == 0u)
{
c.A0 = 2u;
}
else
{
c.A0 = 2u;
c.A1 = c.S0;
c.A2 = c.S1;
c.RA = 2149354268u;
CreateEntityFromEntity_are(c, m);
c.RA = 2149354276u;
Random_are(c, m);
c.V0 = c.V0 & 1u;
// The child gets a random parameter of 0 or 1 and a +36 value one above this record's.
a.WriteU16(c.S1 + 48u, (ushort)c.V0);
c.V0 = a.ReadU16(c.S0 + 36u);
c.V0 = c.V0 + 1u;
a.WriteU16(c.S1 + 36u, (ushort)c.V0);
}
}
}
c.V0 = a.ReadU16(c.S0 + 48u);
// Parameter 0 makes the indirect call with 1619 every eighth counter value.
if (c.V0 == 0u)
{
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 13928u);
c.V0 = c.V0 & 7u;
if (c.V0 == 0u)
{
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372u);
c.A0 = 1619u;
c.RA = 2149354360u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
}
}
c.RA = a.ReadU32(c.SP + 24u);
c.S1 = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = c.SP + 32u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void AxeKnightUnkFunc1_are(CpuContext c, IMemory m)
{
PSMemory a = (PSMemory)m;
c.SP = c.SP - 72u;
a.WriteU32(c.SP + 60u, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 64u, c.RA);
a.WriteU32(c.SP + 56u, c.S0);
c.RA = 2149354408u;
UnkPrimHelper_are(c, m);
c.A1 = a.ReadU32(c.S1 + 0u);
c.V1 = a.ReadU8(c.A1 + 36u);
// State 0 zeroes +12, sets +16 to -65536 and +44 to 256, then moves to state 1.
if (c.V1 == 0u)
{
c.V0 = 1u;
a.WriteU32(c.A1 + 12u, 0u);
c.V1 = a.ReadU32(c.S1 + 0u);
c.V0 = 4294901760u;
a.WriteU32(c.V1 + 16u, c.V0);
c.V1 = a.ReadU32(c.S1 + 0u);
c.V0 = 1u;
a.WriteU8(c.V1 + 36u, (byte)c.V0);
c.V1 = a.ReadU32(c.S1 + 0u);
c.V0 = 256u;
a.WriteU16(c.V1 + 44u, (ushort)c.V0);
}
else
{
c.V0 = 1u;
c.A0 = 1431633920u;
if (c.V1 == c.V0)
{
c.V1 = a.ReadU16(c.A1 + 30u);
// A0 becomes 0x55555556; HI of the product minus the sign bit is the value at +30 divided by 3
// truncated toward zero, e.g. -7 gives -3-(-1) = -2.
c.A0 = c.A0 | 21846u;
c.V1 = c.V1 << 16;
c.V0 = (uint)((int)c.V1 >> 16);
long product = (long)(int)c.V0 * (long)(int)c.A0;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
// The called routine fills the stack buffer at SP+16; bit 0 of its first word is tested below and
// its halfword at offset 24 (SP+40) is added to +10.
c.A2 = c.SP + 16u;
c.A3 = 0u;
c.V1 = (uint)((int)c.V1 >> 31);
c.A0 = (uint)(short)a.ReadU16(c.A1 + 20u);
c.A1 = a.ReadU16(c.A1 + 10u);
c.V0 = c.HI;
c.V0 = c.V0 - c.V1;
c.A1 = c.A1 + c.V0;
c.A1 = c.A1 << 16;
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14404u);
c.A1 = (uint)((int)c.A1 >> 16);
c.RA = 2149354568u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = a.ReadU32(c.SP + 16u);
c.V0 = c.V0 & 1u;
if (c.V0 != 0u)
{
c.A0 = a.ReadU32(c.S1 + 0u);
c.V1 = a.ReadU16(c.SP + 40u);
c.V0 = a.ReadU16(c.A0 + 10u);
c.V0 = c.V0 + c.V1;
a.WriteU16(c.A0 + 10u, (ushort)c.V0);
c.V1 = a.ReadU32(c.S1 + 0u);
c.V0 = a.ReadU32(c.V1 + 16u);
// A value below 16384 forces +44 to 1, so the decrement below reaches zero on this same call.
c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);
if (c.V0 == 0u)
{
c.V0 = 1u;
}
else
{
c.V0 = 1u;
a.WriteU16(c.V1 + 44u, (ushort)c.V0);
c.V1 = a.ReadU32(c.S1 + 0u);
}
c.V0 = a.ReadU32(c.V1 + 16u);
// Negates +16, then subtracts half the negated value rounded toward zero, e.g. 8192 becomes -8192
// - (-4096) = -4096.
c.V0 = 0u - c.V0;
a.WriteU32(c.V1 + 16u, c.V0);
c.A0 = a.ReadU32(c.S1 + 0u);
c.V1 = a.ReadU32(c.A0 + 16u);
c.V0 = c.V1 >> 31;
c.V0 = c.V1 + c.V0;
c.V0 = (uint)((int)c.V0 >> 1);
c.V1 = c.V1 - c.V0;
a.WriteU32(c.A0 + 16u, c.V1);
}
c.V1 = a.ReadU32(c.S1 + 0u);
c.V0 = a.ReadU32(c.V1 + 16u);
// The value at +16 grows by 6144 on each state-1 call.
c.V0 = c.V0 + 6144u;
a.WriteU32(c.V1 + 16u, c.V0);
c.V1 = a.ReadU32(c.S1 + 0u);
c.V0 = a.ReadU16(c.V1 + 44u);
c.V0 = c.V0 - 1u;
a.WriteU16(c.V1 + 44u, (ushort)c.V0);
c.V0 = a.ReadU32(c.S1 + 0u);
c.V0 = (uint)(short)a.ReadU16(c.V0 + 44u);
// When the countdown at +44 reaches zero, a child is created at this record's +20 and +10
// halfwords with parameter 0, then 1621 is passed to the indirect routine and UnkPolyFunc0_are
// runs on A0's record.
if (c.V0 == 0u)
{
c.A0 = 2148007936u;
c.A0 = c.A0 - 10152u;
c.A1 = c.A0 + 6016u;
c.RA = 2149354792u;
AllocEntity_are(c, m);
c.S0 = c.V0;
if (c.S0 == 0u)
{
c.A0 = 2u;
}
else
{
c.A0 = 2u;
c.A1 = c.S0;
c.RA = 2149354812u;
CreateEntityFromCurrentEntity_are(c, m);
c.V0 = a.ReadU32(c.S1 + 0u);
c.V0 = a.ReadU16(c.V0 + 20u);
a.WriteU16(c.S0 + 2u, (ushort)c.V0);
c.V0 = a.ReadU32(c.S1 + 0u);
c.V0 = a.ReadU16(c.V0 + 10u);
a.WriteU16(c.S0 + 48u, (ushort)0);
a.WriteU16(c.S0 + 6u, (ushort)c.V0);
}
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372u);
c.A0 = 1621u;
c.RA = 2149354872u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.A0 = c.S1;
c.RA = 2149354880u;
UnkPolyFunc0_are(c, m);
}
}
}
c.RA = a.ReadU32(c.SP + 64u);
c.S1 = a.ReadU32(c.SP + 60u);
c.S0 = a.ReadU32(c.SP + 56u);
c.SP = c.SP + 72u;
}
}
}
