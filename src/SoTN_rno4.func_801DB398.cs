/*
 * Runs one frame of a stepped entity update, with the step number kept as a 16-bit value at offset
 * 44 of the entity pointed to by A0. Step 0 sets up fields and a signed speed, steps 0 and 1 grow
 * the value at offset 28, and step 2 deletes the entity once a running total passes a limit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_rno4 {

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801DB398(CpuContext c, IMemory m) {
var a = (PSMemory)m;
// S0 and RA are saved in a 24-byte frame and restored before returning.
c.SP = c.SP - 24u;
a.WriteU32(c.SP + 16u, c.S0);
c.S0 = c.A0;
a.WriteU32(c.SP + 20u, c.RA);
c.V1 = a.ReadU16(c.S0 + 44u);
c.V0 = 1u;
bool advance;
bool finish = false;
// Step 0 initializes and then advances, step 1 advances, and step 2 finishes; higher steps only
// restore registers.
if (c.V1 == c.V0) {
c.V0 = (int)c.V1 < 2 ? 1u : 0;
advance = true;
} else {
c.V0 = (int)c.V1 < 2 ? 1u : 0;
if (c.V0 != 0) {
advance = c.V1 == 0;
if (advance) {
c.A0 = 2149056512u;
c.A0 = c.A0 + 3104u;
c.RA = 2149430260u;
RNO4_InitializeEntity(c, m);
c.V0 = 36u;
a.WriteU16(c.S0 + 86u, (ushort)c.V0);
c.V0 = 16u;
a.WriteU16(c.S0 + 28u, (ushort)c.V0);
a.WriteU16(c.S0 + 26u, (ushort)c.V0);
c.V0 = a.ReadU8(c.S0 + 25u);
c.V1 = a.ReadU16(c.S0 + 20u);
a.WriteU16(c.S0 + 60u, (ushort)0);
c.V0 = c.V0 | 3u;
// A zero at offset 20 picks the negative speed constant; anything else picks the positive one.
if (c.V1 == 0u) {
a.WriteU8(c.S0 + 25u, (byte)c.V0);
c.V0 = 4294443008u;
} else {
a.WriteU8(c.S0 + 25u, (byte)c.V0);
c.V0 = 524288u;
}
a.WriteU32(c.S0 + 8u, c.V0);
}
} else {
c.V0 = 2u;
advance = false;
finish = c.V1 == c.V0;
}
}
if (advance) {
c.RA = 2149430328u;
Dispatcher.Call(c, m, 2149374384u);
c.V1 = a.ReadU32(c.S0 + 8u);
c.A0 = a.ReadU32(c.S0 + 148u);
c.V0 = a.ReadU16(c.S0 + 28u);
// Only the magnitude of the speed is added to the total at 148, so both directions grow it.
if ((int)c.V1 < 0) {
c.V1 = 0u - c.V1;
}
c.V1 = c.V1 + c.A0;
c.V0 = c.V0 + 64u;
a.WriteU32(c.S0 + 148u, c.V1);
c.V1 = c.V0;
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
// Starting from 16 after setup, this gives 80, 144, 208, then 272, which reaches 256 and bumps the
// step.
c.V0 = (short)c.V0 < 256 ? 1u : 0;
a.WriteU16(c.S0 + 28u, (ushort)c.V1);
if (c.V0 != 0) {
a.WriteU16(c.S0 + 26u, (ushort)c.V1);
} else {
a.WriteU16(c.S0 + 26u, (ushort)c.V1);
c.V0 = a.ReadU16(c.S0 + 44u);
c.V0 = c.V0 + 1u;
a.WriteU16(c.S0 + 44u, (ushort)c.V0);
}
} else if (finish) {
c.RA = 2149430420u;
Dispatcher.Call(c, m, 2149374384u);
c.V0 = (uint)(short)a.ReadU16(c.S0 + 144u);
c.V0 = c.V0 + 32u;
c.A0 = c.V0 << 16;
c.V0 = a.ReadU32(c.S0 + 8u);
c.V1 = a.ReadU32(c.S0 + 148u);
if ((int)c.V0 < 0) {
c.V0 = 0u - c.V0;
}
c.V0 = c.V0 + c.V1;
// The entity is destroyed once the total exceeds the signed value at 144 plus 32, shifted into the
// upper 16 bits.
c.A0 = c.A0 - c.V0;
if ((int)c.A0 >= 0) {
a.WriteU32(c.S0 + 148u, c.V0);
c.A0 = (uint)((int)c.A0 >> 16);
} else {
a.WriteU32(c.S0 + 148u, c.V0);
c.A0 = c.S0;
c.RA = 2149430480u;
DestroyEntity_rno4(c, m);
}
}
c.RA = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = c.SP + 24u;
}
}
}
