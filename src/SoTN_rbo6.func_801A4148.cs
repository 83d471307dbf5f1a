/*
 * Runs a per-call state machine for an entity and provides a helper that brightens four byte
 * triples in a 52-byte record. In func_801A4148, S1 holds the entity pointer from A0, and the step
 * counter is the halfword at entity+44. Each call runs one step. Step 0 asks a function pointer
 * for a slot number and saves it at entity+100. Later steps rebuild the record address from that
 * slot as 0x80086FEC + slot*52. The byte triples at record offsets 4, 16, 28 and 40 are the same
 * ones func_801A4530 walks with its 12-byte stride.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_rbo6
{

/// <summary>
/// Saves S0, S1 and RA in a 32-byte stack frame and restores them at L7, so every path that reaches
/// L7 leaves those registers unchanged.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A4148(CpuContext c, IMemory m)
{
PSMemory mem = (PSMemory)m;
c.SP = c.SP - 32;
mem.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A0;
mem.WriteU32(c.SP + 24, c.RA);
mem.WriteU32(c.SP + 16, c.S0);
c.V1 = mem.ReadU16(c.S1 + 44);
c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
// Steps 6 and above skip straight to the epilogue, so once step 5 finishes, later calls do
// nothing.
if (c.V0 == 0) { c.V0 = c.V1 << 2; goto L7; }
c.V0 = c.V1 << 2;
c.At = 0x801A_0000u;
c.At = c.At + c.V0;
// Reads the jump table at 0x8019CF30 indexed by step*4. For example, step 3 reads 0x8019CF3C,
// which selects L3.
c.V0 = mem.ReadU32(c.At - 0x30D0);
switch (c.V0)
{
case 0x801A_4188u: goto L0;
case 0x801A_42ACu: goto L1;
case 0x801A_4330u: goto L2;
case 0x801A_435Cu: goto L3;
case 0x801A_43C8u: goto L4;
case 0x801A_4454u: goto L6;
}
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
return;
// Step 0 calls the pointer at 0x8003C7B8 with A0=3 and A1=1. A result of -1 after 16-bit sign
// extension skips setup and only sets flag 0x10000, so the step stays 0 and the call is retried
// next time.
L0:
c.A0 = 3;
c.V0 = 0x8004_0000u;
c.V0 = mem.ReadU32(c.V0 - 0x3848);
c.A1 = 1;
c.RA = 0x801A_41A0u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.S0 = (uint)((int)c.V0 >> 16);
c.V0 = 0xFFFF_FFFFu;
if (c.S0 == c.V0) { goto L5; }
c.A0 = 0x8018_0000u;
c.A0 = c.A0 + 0x04F8;
c.RA = 0x801A_41C4u;
RBO6_InitializeEntity(c, m);
// Computes S0*52 by shifts and adds (3x, 12x, 13x, 52x). For example, slot 2 gives 104, so the
// record is at 0x80087054.
c.V0 = c.S0 << 1;
c.V0 = c.V0 + c.S0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.S0;
c.V0 = c.V0 << 2;
c.V1 = 0x8008_0000u;
c.V1 = c.V1 + 0x6FEC;
c.A1 = c.V0 + c.V1;
c.V0 = 0x0001;
c.At = 0x8009_0000u;
mem.WriteU32(c.At + 0x7400, c.V0);
c.V0 = mem.ReadU32(c.S1 + 52);
c.V1 = 0x0080_0000u;
c.At = 0x8004_0000u;
mem.WriteU32(c.At - 0x3748, 0);
mem.WriteU32(c.S1 + 100, c.S0);
mem.WriteU16(c.S1 + 84, 0x0000);
c.V0 = c.V0 | c.V1;
mem.WriteU32(c.S1 + 52, c.V0);
c.V0 = 0x0100;
mem.WriteU16(c.A1 + 44, (ushort)c.V0);
mem.WriteU16(c.A1 + 20, (ushort)c.V0);
c.V0 = 0x0004;
mem.WriteU16(c.A1 + 22, (ushort)c.V0);
mem.WriteU16(c.A1 + 10, (ushort)c.V0);
c.V0 = 0x00E8;
mem.WriteU16(c.A1 + 46, (ushort)c.V0);
mem.WriteU16(c.A1 + 34, (ushort)c.V0);
c.V0 = 0x0080;
// Sets all twelve triple bytes to 0x80. Steps 3 to 5 later rewrite this same set of bytes.
mem.WriteU8(c.A1 + 42, (byte)c.V0);
mem.WriteU8(c.A1 + 30, (byte)c.V0);
mem.WriteU8(c.A1 + 18, (byte)c.V0);
mem.WriteU8(c.A1 + 6, (byte)c.V0);
mem.WriteU8(c.A1 + 41, (byte)c.V0);
mem.WriteU8(c.A1 + 29, (byte)c.V0);
mem.WriteU8(c.A1 + 17, (byte)c.V0);
mem.WriteU8(c.A1 + 5, (byte)c.V0);
mem.WriteU8(c.A1 + 40, (byte)c.V0);
mem.WriteU8(c.A1 + 28, (byte)c.V0);
mem.WriteU8(c.A1 + 16, (byte)c.V0);
mem.WriteU8(c.A1 + 4, (byte)c.V0);
c.V0 = 0x01F8;
mem.WriteU16(c.A1 + 38, (ushort)c.V0);
c.V0 = 0x0035;
mem.WriteU16(c.A1 + 32, 0x0000);
mem.WriteU16(c.A1 + 8, 0x0000);
mem.WriteU16(c.A1 + 50, (ushort)c.V0);
mem.WriteU16(c.S1 + 124, 0x0000);
c.V0 = 0x8004_0000u;
c.V0 = mem.ReadU32(c.V0 - 0x3824);
c.A0 = 0x062F;
c.RA = 0x801A_4298u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
// Step 0 never advances the step itself. Both of its outcomes end by setting bit 0x10000 in
// entity+52.
L5:
c.V0 = mem.ReadU32(c.S1 + 52);
c.V1 = 0x0001_0000u;
c.V0 = c.V0 | c.V1;
mem.WriteU32(c.S1 + 52, c.V0);
goto L7;
// Counts calls in entity+124, which step 0 zeroed. On the ninth call the step advances to 2, the
// field at +50 is set to 8, and DestroyEntity_rbo6 runs on the entity.
L1:
c.A0 = 0x8008_0000u;
c.A0 = c.A0 + 0x6FEC;
c.V0 = mem.ReadU16(c.S1 + 124);
c.V1 = mem.ReadU32(c.S1 + 100);
c.A2 = c.V0 + 1;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
mem.WriteU16(c.S1 + 124, (ushort)c.A2);
c.V1 = mem.ReadU16(c.S1 + 124);
c.V1 = (uint)(c.V1 < 9 ? 1 : 0);
if (c.V1 != 0) { c.A1 = c.V0 + c.A0; goto L8; }
c.A1 = c.V0 + c.A0;
c.V0 = mem.ReadU16(c.S1 + 44);
c.A0 = c.S1;
c.V0 = c.V0 + 1;
mem.WriteU16(c.A0 + 44, (ushort)c.V0);
c.V0 = 0x0008;
mem.WriteU16(c.A1 + 50, (ushort)c.V0);
c.RA = 0x801A_4308u;
DestroyEntity_rbo6(c, m);
goto L7;
// Counts 1 to 8 alternate the field at +50: odd counts give 8 and even counts give 0x35.
L8:
c.V0 = c.A2 & 0x0001;
if (c.V0 == 0) { goto L9; }
c.V0 = 0x0008;
mem.WriteU16(c.A1 + 50, (ushort)c.V0);
goto L7;
L9:
c.V0 = 0x0035;
mem.WriteU16(c.A1 + 50, (ushort)c.V0);
goto L7;
// Step 2 waits until bit 0x100 of the word at 0x801B3FFC is set. It then clears 0x80097420 and
// entity+124 and advances the step through L10.
L2:
c.V0 = 0x801B_0000u;
c.V0 = mem.ReadU32(c.V0 + 0x3FFC);
c.V0 = c.V0 & 0x0100;
if (c.V0 == 0) { goto L7; }
c.At = 0x8009_0000u;
mem.WriteU32(c.At + 0x7420, 0);
c.V0 = mem.ReadU16(c.S1 + 44);
mem.WriteU16(c.S1 + 124, 0x0000);
goto L10;
// Step 3 zeroes all twelve triple bytes so that step 4 starts its climb from 0.
L3:
c.V1 = mem.ReadU32(c.S1 + 100);
c.A0 = 0x8008_0000u;
c.A0 = c.A0 + 0x6FEC;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.A1 = c.V0 + c.A0;
c.V1 = mem.ReadU16(c.S1 + 44);
c.V0 = 0x0035;
c.V1 = c.V1 + 1;
mem.WriteU16(c.S1 + 44, (ushort)c.V1);
mem.WriteU8(c.A1 + 42, (byte)0);
mem.WriteU8(c.A1 + 30, (byte)0);
mem.WriteU8(c.A1 + 18, (byte)0);
mem.WriteU8(c.A1 + 6, (byte)0);
mem.WriteU8(c.A1 + 41, (byte)0);
mem.WriteU8(c.A1 + 29, (byte)0);
mem.WriteU8(c.A1 + 17, (byte)0);
mem.WriteU8(c.A1 + 5, (byte)0);
mem.WriteU8(c.A1 + 40, (byte)0);
mem.WriteU8(c.A1 + 28, (byte)0);
mem.WriteU8(c.A1 + 16, (byte)0);
mem.WriteU8(c.A1 + 4, (byte)0);
mem.WriteU16(c.A1 + 50, (ushort)c.V0);
goto L7;
// Adds 1 to the shared byte value per call. Starting from 0, it reaches 255 after 255 calls, which
// sets +50 to 4 and advances the step.
L4:
c.V1 = mem.ReadU32(c.S1 + 100);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 0x8008_0000u;
c.V1 = c.V1 + 0x6FEC;
c.A1 = c.V0 + c.V1;
c.V0 = mem.ReadU8(c.A1 + 42);
c.V0 = c.V0 + 1;
mem.WriteU8(c.A1 + 4, (byte)c.V0);
c.V1 = mem.ReadU8(c.A1 + 4);
mem.WriteU8(c.A1 + 42, (byte)c.V0);
mem.WriteU8(c.A1 + 30, (byte)c.V0);
mem.WriteU8(c.A1 + 18, (byte)c.V0);
mem.WriteU8(c.A1 + 6, (byte)c.V0);
mem.WriteU8(c.A1 + 41, (byte)c.V0);
mem.WriteU8(c.A1 + 29, (byte)c.V0);
mem.WriteU8(c.A1 + 17, (byte)c.V0);
mem.WriteU8(c.A1 + 5, (byte)c.V0);
mem.WriteU8(c.A1 + 40, (byte)c.V0);
mem.WriteU8(c.A1 + 28, (byte)c.V0);
mem.WriteU8(c.A1 + 16, (byte)c.V0);
c.V0 = 0x00FF;
if (c.V1 != c.V0) { c.V0 = 0x0004; goto L7; }
c.V0 = 0x0004;
mem.WriteU16(c.A1 + 50, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S1 + 44);
L10:
c.V0 = c.V0 + 1;
mem.WriteU16(c.S1 + 44, (ushort)c.V0);
goto L7;
// Subtracts 4 per call. From 255 the value runs 251, 247 and so on down to 3, which is below 5
// after 63 calls, and that branches to L12.
L6:
c.V1 = mem.ReadU32(c.S1 + 100);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 0x8008_0000u;
c.V1 = c.V1 + 0x6FEC;
c.A1 = c.V0 + c.V1;
c.V0 = mem.ReadU8(c.A1 + 42);
c.V0 = c.V0 - 4;
mem.WriteU8(c.A1 + 4, (byte)c.V0);
c.V1 = mem.ReadU8(c.A1 + 4);
mem.WriteU8(c.A1 + 42, (byte)c.V0);
mem.WriteU8(c.A1 + 30, (byte)c.V0);
mem.WriteU8(c.A1 + 18, (byte)c.V0);
mem.WriteU8(c.A1 + 6, (byte)c.V0);
mem.WriteU8(c.A1 + 41, (byte)c.V0);
mem.WriteU8(c.A1 + 29, (byte)c.V0);
mem.WriteU8(c.A1 + 17, (byte)c.V0);
mem.WriteU8(c.A1 + 5, (byte)c.V0);
mem.WriteU8(c.A1 + 40, (byte)c.V0);
mem.WriteU8(c.A1 + 28, (byte)c.V0);
c.V1 = (uint)(c.V1 < 5 ? 1 : 0);
if (c.V1 != 0) { goto L12; }
mem.WriteU8(c.A1 + 16, (byte)c.V0);
goto L7;
// Reverses step 0's global writes, setting 0x8003C8B8 to 1 and 0x80097400 to 0, then advances to
// step 6.
L12:
mem.WriteU8(c.A1 + 16, (byte)c.V0);
c.V1 = 0x8004_0000u;
c.V1 = mem.ReadU32(c.V1 - 0x38A0);
c.V0 = 0x0001;
c.At = 0x8004_0000u;
mem.WriteU32(c.At - 0x3748, c.V0);
c.At = 0x8009_0000u;
mem.WriteU32(c.At + 0x7400, 0);
// A word at 0x8003C760 below 0x737 stores 5 at 0x800978B4. Any other value stores 3.
c.V1 = (uint)(c.V1 < 0x0737 ? 1 : 0);
if (c.V1 == 0) { goto L13; }
c.V0 = 0x0005;
goto L14;
L13:
c.V0 = 0x0005;
c.V0 = 0x0003;
L14:
c.At = 0x8009_0000u;
mem.WriteU32(c.At + 0x78B4, c.V0);
c.V1 = mem.ReadU16(c.S1 + 44);
c.V0 = 0x0009;
c.At = 0x8004_0000u;
mem.WriteU32(c.At - 0x38CC, c.V0);
c.At = 0x8007_0000u;
mem.WriteU32(c.At + 0x3060, 0);
c.V1 = c.V1 + 1;
mem.WriteU16(c.S1 + 44, (ushort)c.V1);
L7:
c.RA = mem.ReadU32(c.SP + 24);
c.S1 = mem.ReadU32(c.SP + 20);
c.S0 = mem.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
}
/// <summary>
/// Adds A1 to each byte in four groups of three, at offsets 4, 16, 28 and 40 from A0. A sum that is
/// not below 256 is clamped to 255.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A4530(CpuContext c, IMemory m)
{
PSMemory mem = (PSMemory)m;
c.A3 = 0;
c.A0 = c.A0 + 4;
c.T1 = 0;
while (true)
{
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.A2 = c.A0;
c.T0 = c.A0 + 3;

do {
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V1 = mem.ReadU8(c.A2 + 0);
c.V1 = c.V1 + c.A1;
// Bit 1 of A3 is set only when a sum stays under 256. For example, byte 250 with A1=10 clamps to
// 255 without setting it, while byte 100 becomes 110 and sets it.
c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
if (c.V0 == 0) { c.V1 = 255; }
else { c.A3 = c.A3 | 1; }
mem.WriteU8(c.A2 + 0, (byte)c.V1);
c.A2 = c.A2 + 1;
c.V0 = (uint)((int)c.A2 < (int)c.T0 ? 1 : 0);
} while (c.V0 != 0);

c.T1 = c.T1 + 1;
c.V0 = (uint)((int)c.T1 < 4 ? 1 : 0);
if (c.V0 == 0) { break; }
c.A0 = c.A0 + 12;
}
c.A0 = c.A0 + 12;
// Returns 1 if any byte was stored without clamping, and 0 if all twelve were clamped.
c.V0 = c.A3;
}
}
