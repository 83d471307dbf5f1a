/*
 * Blends palettes and builds a position-dependent call. TE5_ClutLerp blends two 16-colour palettes
 * from a table of 32-byte entries in count steps. Each step's 16 colours go into a stack buffer,
 * are uploaded through LoadImage to a 16×1 rectangle one row further down, and the GetClut result
 * is stored in a halfword table. TE5_PlaySfxPositional reads two coordinates through a global
 * pointer and turns their distance from 128 into a signed pan in −8..8 and a volume. It calls a
 * function pointer with them only when the volume is positive.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
public static partial class SoTN_te5 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE5_ClutLerp(CpuContext c, IMemory m) {
PSMemory mem = (PSMemory)m;
c.SP = c.SP - 96u;
mem.WriteU32(c.SP + 84u, c.S5);
// Fifth argument from the caller's stack area, used as the first index into the GetClut result
// table.
c.S5 = mem.ReadU16(c.SP + 112u);
mem.WriteU32(c.SP + 72u, c.S2);
c.S2 = c.A0;
mem.WriteU32(c.SP + 64u, c.S0);
c.S0 = 0u;
mem.WriteU32(c.SP + 92u, c.RA);
mem.WriteU32(c.SP + 88u, c.S6);
mem.WriteU32(c.SP + 80u, c.S4);
mem.WriteU32(c.SP + 76u, c.S3);
mem.WriteU32(c.SP + 68u, c.S1);
c.V1 = mem.ReadU16(c.S2);
c.V0 = 0x10u;
// The rectangle at SP+48 holds x from the first halfword at A0, y at SP+50 (set per step), width
// 16 and height 1.
mem.WriteU16(c.SP + 52u, (ushort)c.V0);
c.V0 = 0x1u;
c.S1 = c.A3;
c.A1 = c.A1 & 0xffffu;
// Palette indices are scaled by 32 bytes, the size of one 16-colour entry in the table.
c.A1 = c.A1 << 5;
mem.WriteU16(c.SP + 54u, (ushort)c.V0);
c.V0 = 0x80070000u;
c.V0 = c.V0 - 0x3980u;
c.S4 = c.A1 + c.V0;
c.A2 = c.A2 & 0xffffu;
c.A2 = c.A2 << 5;
c.S3 = c.A2 + c.V0;
// A step count of zero or less skips all work but still stores x.
if ((int)c.S1 <= 0) {
mem.WriteU16(c.SP + 48u, (ushort)c.V1);
} else {
mem.WriteU16(c.SP + 48u, (ushort)c.V1);
c.S6 = 0x1000u;
// Blend weight t = (step << 12) / count in 4.12 fixed point. For example, count 4 and step 1 give
// t = 1024 and source weight 3072.
c.V0 = c.S0 << 12;
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
if (c.S1 != 0u) {
// This guard and the Break checks keep MIPS divide semantics, though count is positive here.
if (c.V0 == 0x80000000u && c.S1 == 0xffffffffu) {
c.LO = 0x80000000u;
c.HI = 0u;
} else {
c.LO = (uint)((int)c.V0 / (int)c.S1);
c.HI = (uint)((int)c.V0 % (int)c.S1);
}
}
if (c.S1 == 0u) {
Bios.Break(c, m);
}
c.At = 0xffffffffu;
if (c.S1 != c.At) {
c.At = 0x80000000u;
} else {
c.At = 0x80000000u;
if (c.V0 == c.At) {
Bios.Break(c, m);
}
}
c.T5 = c.LO;
c.T4 = 0u;
c.T3 = c.S3;
c.T2 = c.S4;
c.T6 = c.S6 - c.T5;
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
long product;
// Each colour splits into three 5-bit fields (bits 0–4, 5–9 and 10–14), and each field becomes
// (src·(4096−t) + dst·t) >> 12. With red 31→0 at t = 1024 this gives 95232 >> 12 = 23.
c.A1 = mem.ReadU16(c.T2);
c.V0 = c.A1 & 0x1fu;
product = (long)(int)c.V0 * (long)(int)c.T6;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
c.T0 = mem.ReadU16(c.T3);
c.A3 = c.LO;
c.V0 = c.T0 & 0x1fu;
product = (long)(int)c.V0 * (long)(int)c.T5;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
c.A0 = mem.ReadU16(c.T2);
c.T1 = c.LO;
c.V0 = c.A0 >> 5;
c.V0 = c.V0 & 0x1fu;
product = (long)(int)c.V0 * (long)(int)c.T6;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
c.V1 = mem.ReadU16(c.T3);
c.A2 = c.LO;
c.V0 = c.V1 >> 5;
c.V0 = c.V0 & 0x1fu;
product = (long)(int)c.V0 * (long)(int)c.T5;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
c.V0 = c.LO;
c.A0 = c.A0 >> 10;
c.A0 = c.A0 & 0x1fu;
product = (long)(int)c.A0 * (long)(int)c.T6;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
c.T3 = c.T3 + 0x2u;
c.T2 = c.T2 + 0x2u;
// Bit 15 of the result is set if it is set in either input colour.
c.A1 = c.A1 & 0x8000u;
c.T0 = c.T0 & 0x8000u;
c.A1 = c.A1 | c.T0;
c.A0 = c.LO;
c.V1 = c.V1 >> 10;
c.V1 = c.V1 & 0x1fu;
product = (long)(int)c.V1 * (long)(int)c.T5;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
c.T0 = c.SP + 0x10u;
c.A3 = c.A3 + c.T1;
c.A3 = c.A3 >> 12;
c.A1 = c.A1 | c.A3;
c.A2 = c.A2 + c.V0;
c.A2 = c.A2 >> 12;
c.A2 = c.A2 << 5;
c.A1 = c.A1 | c.A2;
c.V1 = c.T4 << 1;
c.T4 = c.T4 + 0x1u;
c.V1 = c.V1 + c.T0;
c.V0 = c.LO;
c.A0 = c.A0 + c.V0;
c.A0 = c.A0 >> 12;
c.A0 = c.A0 << 10;
c.A1 = c.A1 | c.A0;
c.V0 = (uint)((int)c.T4 < 0x10 ? 1 : 0);
// The 16th colour is written after the loop exits, so all 16 entries of the buffer at SP+16 get
// filled.
if (c.V0 == 0u) {
break;
}
mem.WriteU16(c.V1, (ushort)c.A1);
}
mem.WriteU16(c.V1, (ushort)c.A1);
c.A0 = c.SP + 0x30u;
c.V0 = mem.ReadU16(c.S2 + 0x2u);
c.A1 = c.T0;
// Each step writes to the row at the base y plus the step number.
c.V0 = c.V0 + c.S0;
mem.WriteU16(c.SP + 50u, (ushort)c.V0);
c.RA = 0x801c73f0u;
SoTN_main.LoadImage(c, m);
c.A0 = (uint)(short)mem.ReadU16(c.SP + 48u);
c.A1 = (uint)(short)mem.ReadU16(c.SP + 50u);
c.RA = 0x801c7400u;
SoTN_main.GetClut(c, m);
c.V1 = c.S5 + c.S0;
c.S0 = c.S0 + 0x1u;
c.V1 = c.V1 << 1;
c.At = 0x80040000u;
c.At = c.At + c.V1;
// The GetClut result goes to the halfword at 0x8003C000 + 2·(S5 + step).
mem.WriteU16(c.At - 0x4000u, (ushort)c.V0);
c.V0 = (uint)((int)c.S0 < (int)c.S1 ? 1 : 0);
if (c.V0 == 0u) {
break;
}
c.V0 = c.S0 << 12;
}
c.V0 = c.S0 << 12;
}
c.RA = mem.ReadU32(c.SP + 92u);
c.S6 = mem.ReadU32(c.SP + 88u);
c.S5 = mem.ReadU32(c.SP + 84u);
c.S4 = mem.ReadU32(c.SP + 80u);
c.S3 = mem.ReadU32(c.SP + 76u);
c.S2 = mem.ReadU32(c.SP + 72u);
c.S1 = mem.ReadU32(c.SP + 68u);
c.S0 = mem.ReadU32(c.SP + 64u);
c.SP = c.SP + 96u;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE5_PlaySfxPositional(CpuContext c, IMemory m) {
PSMemory mem = (PSMemory)m;
c.V0 = 0x80070000u;
c.V0 = mem.ReadU32(c.V0 - 0x3d94u);
c.SP = c.SP - 24u;
mem.WriteU32(c.SP + 16u, c.RA);
c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x2u);
// Horizontal offset from 128. Pan is (|dx| − 32) >> 5, clamped to 0..8 on its 16-bit value, then
// negated left of 128. For example, x = 250 gives pan 2.
c.A1 = c.V0 - 128u;
if ((int)c.A1 >= 0) {
c.V0 = c.A1;
} else {
c.V0 = c.A1;
c.V0 = 0u - c.V0;
}
c.V0 = c.V0 - 32u;
c.V0 = (uint)((int)c.V0 >> 5);
c.A2 = c.V0;
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
if (c.V0 == 0u) {
c.A2 = 0x8u;
} else if ((int)c.V1 < 0) {
c.A2 = 0x0u;
}
if ((int)c.A1 < 0) {
c.A2 = 0u - c.A2;
}
if ((int)c.A1 >= 0) {
c.V0 = c.A1;
} else {
c.V0 = c.A1;
c.V0 = 0u - c.V0;
}
c.V1 = 0x80070000u;
c.V1 = mem.ReadU32(c.V1 - 0x3d94u);
// Distance is |dx| − 96, plus |dy| − 112 when that is positive. Half of it is taken as a 16-bit
// value, with negative results treated as 0.
c.A1 = c.V0 - 96u;
c.V0 = (uint)(short)mem.ReadU16(c.V1 + 0x6u);
c.V0 = c.V0 - 128u;
if ((int)c.V0 < 0) {
c.V0 = 0u - c.V0;
}
c.V0 = c.V0 - 112u;
if ((int)c.V0 <= 0) {
c.V1 = c.A1;
} else {
c.V1 = c.A1;
c.V1 = c.A1 + c.V0;
}
c.V0 = c.V1 << 16;
if ((int)c.V0 >= 0) {
c.V0 = (uint)((int)c.V0 >> 17);
} else {
c.V0 = (uint)((int)c.V0 >> 17);
c.V1 = 0x0u;
c.V0 = c.V1 << 16;
c.V0 = (uint)((int)c.V0 >> 17);
}
c.V1 = 0x7fu;
// Volume is 127 minus that half. For x = 250 and y = 128 this gives 127 − 13 = 114.
c.A1 = c.V1 - c.V0;
// At zero or below, the function is not called.
if ((int)c.A1 <= 0) {
c.A0 = c.A0 << 16;
} else {
c.A0 = c.A0 << 16;
c.A2 = c.A2 << 16;
c.V0 = 0x80040000u;
c.V0 = mem.ReadU32(c.V0 - 0x38acu);
c.A0 = (uint)((int)c.A0 >> 16);
c.A2 = (uint)((int)c.A2 >> 16);
c.RA = 0x801c7538u;
// A0 and A2 are sign-extended from 16 bits before the call, and A1 carries the volume.
Dispatcher.Call(c, m, c.V0);
}
c.RA = mem.ReadU32(c.SP + 16u);
c.SP = c.SP + 24u;
}
}
}
