/*
 * Per-frame handlers for four projectile entities. Each takes the entity's address in A0 and reads
 * and writes it through PSMemory at fixed offsets. Each handler saves callee-saved registers in a
 * stack frame and dispatches on the step halfword at +0x2C. It calls InitializeEntity_rbo0 on step
 * 0, then MoveEntity_rbo0 and other helpers, and restores the frame before returning. When bit 4
 * of the word at 0x801806B0 is set, three handlers set bit 0x100 at +0x34 and the after-image
 * handler destroys itself.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo0
{
/// <summary>
/// Steps one cross entity. If +0x34 bit 0x100 is set, it spawns a kind-2 entity with +0x30 = 1 and
/// destroys itself. Otherwise step 0 initializes and falls into flight, step 1 flies, and any other
/// step only gets the off-screen check.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBoneCross(CpuContext c, IMemory m){
var a=(PSMemory)m;
bool destroy = true;
c.V0 = 0x80180000u;
c.V0 = a.ReadU32(c.V0 + 0x6B0u);
// The frame is 32 bytes, with S0 at +16, S1 at +20 and RA at +24. The entity moves to S1 because
// the calls below overwrite the argument registers.
c.SP = (uint)((int)c.SP - 32);
a.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 24, c.RA);
c.V0 = c.V0 & 0x4u;
// Both branches save S0. The set branch also marks +0x34 bit 0x100, so the test below takes the
// spawn-and-destroy path in this same frame.
if (c.V0 == 0)
{
a.WriteU32(c.SP + 16, c.S0);
}
else
{
a.WriteU32(c.SP + 16, c.S0);
c.V0 = a.ReadU32(c.S1 + 0x34u);
c.V0 = c.V0 | 0x100u;
a.WriteU32(c.S1 + 0x34, c.V0);
}
c.V0 = a.ReadU32(c.S1 + 0x34u);
c.V0 = c.V0 & 0x100u;
if (c.V0 != 0)
{
c.A0 = 0x80080000u;
// AllocEntity_rbo0 gets the range 0x8007D858 to 0x8007EFD8 (start plus 0x1780) and returns 0 in V0
// when it finds nothing, in which case no child is made.
c.A0 = (uint)((int)c.A0 - 0x27A8);
c.A1 = (uint)((int)c.A0 + 0x1780);
c.RA = 0x80195C54;
AllocEntity_rbo0(c, m);
c.S0 = c.V0;
if (c.S0 == 0)
{
c.A0 = 2u;
}
else
{
c.A0 = 2u;
c.A1 = c.S1;
c.A2 = c.S0;
c.RA = 0x80195C6C;
CreateEntityFromEntity_rbo0(c, m);
c.V0 = 1u;
a.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
}
}
else
{
bool active = true;
c.V1 = a.ReadU16(c.S1 + 0x2Cu);
if (c.V1 != 0)
{
c.V0 = 1u;
if (c.V1 != c.V0)
{
active = false;
}
}
else
{
c.A0 = 0x80180000u;
c.A0 = (uint)((int)c.A0 + 0x4DC);
c.RA = 0x80195CAC;
// Step 0 sets up from the table at 0x801804DC and chooses the starting speed at +0x8 by +0x14.
// Execution then falls through to the flight code in the same frame.
InitializeEntity_rbo0(c, m);
c.V1 = a.ReadU16(c.S1 + 0x14u);
c.V0 = 0x5Du;
a.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFFu));
c.V0 = 0x4u;
a.WriteU8(c.S1 + 0x19, (byte)(c.V0 & 0xFFu));
if (c.V1 == 0)
{
c.V0 = 0x20000u;
}
else
{
c.V0 = 0x20000u;
c.V0 = 0xFFFD0000u;
}
// The OR with 0x8000 completes either value: 0x20000|0x8000 = 0x28000 when +0x14 is zero, and
// 0xFFFD0000|0x8000 = 0xFFFD8000 (-0x28000) otherwise.
c.V0 = c.V0 | 0x8000u;
a.WriteU32(c.S1 + 0x8, c.V0);
c.A0 = 0x815u;
c.RA = 0x80195CDC;
PlaySfxPositional_rbo0(c, m);
}
if (active)
{
c.RA = 0x80195CE4;
MoveEntity_rbo0(c, m);
c.V0 = a.ReadU16(c.S1 + 0x14u);
// Speed ramps by 0x800 per frame toward -0x28000 when +0x14 is zero, or toward +0x28000 otherwise,
// and holds at that limit. Going from +0x28000 to -0x28000 takes 0x50000/0x800 = 160 frames.
if (c.V0 == 0)
{
c.V0 = 0x20000u;
c.V0 = 0xFFFD0000u;
c.V1 = a.ReadU32(c.S1 + 0x8u);
c.V0 = c.V0 | 0x8000u;
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 == 0)
{
c.V0 = (uint)((int)c.V1 - 0x800);
}
else
{
c.V0 = (uint)((int)c.V1 - 0x800);
a.WriteU32(c.S1 + 0x8, c.V0);
}
}
else
{
c.V0 = 0x20000u;
c.V1 = a.ReadU32(c.S1 + 0x8u);
c.V0 = c.V0 | 0x7FFFu;
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 != 0)
{
c.V0 = c.V1 + 0x800u;
}
else
{
c.V0 = c.V1 + 0x800u;
a.WriteU32(c.S1 + 0x8, c.V0);
}
}
// Spin: +0x1E changes each frame by -0x100 plus the absolute value of speed >> 13 (arithmetic
// shift). At speed 0x28000 the shift gives 20, so the step is -236; near zero speed the step is
// -256.
c.V0 = a.ReadU32(c.S1 + 0x8u);
c.V1 = a.ReadU16(c.S1 + 0x1Eu);
c.V0 = (uint)((int)c.V0 >> 13);
if ((int)c.V0 >= 0)
{
c.A1 = c.V0;
}
else
{
c.A1 = c.V0;
c.A1 = (uint)(0 - (int)c.A1);
}
c.V1 = (uint)((int)c.V1 - 0x100);
c.V0 = 0x80040000u;
c.V0 = a.ReadU32(c.V0 - 0x3668);
c.V1 = (uint)((int)c.V1 + (int)c.A1);
// When the low three bits of the word at 0x8003C998 are zero, a kind-0x1F child is made. It copies
// this entity's +0x56 into its +0x30, copies +0x1E and +0x14, and takes +0x24 lowered by one.
c.V0 = c.V0 & 0x7u;
if (c.V0 != 0)
{
a.WriteU16(c.S1 + 0x1Eu, (ushort)c.V1);
}
else
{
a.WriteU16(c.S1 + 0x1Eu, (ushort)c.V1);
c.A0 = 0x80080000u;
c.A0 = (uint)((int)c.A0 - 0x27A8);
c.A1 = (uint)((int)c.A0 + 0x1780);
c.RA = 0x80195D70;
AllocEntity_rbo0(c, m);
c.S0 = c.V0;
if (c.S0 == 0)
{
c.A0 = 0x1Fu;
}
else
{
c.A0 = 0x1Fu;
c.A1 = c.S1;
c.A2 = c.S0;
c.RA = 0x80195D88;
CreateEntityFromEntity_rbo0(c, m);
c.V0 = a.ReadU16(c.S1 + 0x56u);
a.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
c.V0 = a.ReadU16(c.S1 + 0x1Eu);
a.WriteU16(c.S0 + 0x1Eu, (ushort)(c.V0 & 0xFFFFu));
c.V0 = a.ReadU16(c.S1 + 0x24u);
c.V0 = (uint)((int)c.V0 - 0x1);
a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFFu));
c.V0 = a.ReadU16(c.S1 + 0x14u);
a.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFFu));
}
}
c.V0 = 0x80040000u;
c.V0 = a.ReadU32(c.V0 - 0x3668);
// When the low two bits are zero, a second kind-0x1F child gets +0x30 = 0 and +0x24 one above the
// parent. Its own +0x6 is raised by 8 after creation, and +0x2 shifts by (Random & 0xF) - 8, which
// is -8 to +7.
c.V0 = c.V0 & 0x3u;
if (c.V0 == 0)
{
c.A0 = 0x80080000u;
c.A0 = (uint)((int)c.A0 - 0x27A8);
c.A1 = (uint)((int)c.A0 + 0x1780);
c.RA = 0x80195DE4;
AllocEntity_rbo0(c, m);
c.S0 = c.V0;
if (c.S0 == 0)
{
c.A0 = 0x1Fu;
}
else
{
c.A0 = 0x1Fu;
c.A1 = c.S1;
c.A2 = c.S0;
c.RA = 0x80195DFC;
CreateEntityFromEntity_rbo0(c, m);
a.WriteU16(c.S0 + 0x30u, (ushort)(0x0 & 0xFFFFu));
c.V0 = a.ReadU16(c.S1 + 0x24u);
c.V0 = (uint)((int)c.V0 + 0x1);
a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFFu));
c.V0 = a.ReadU16(c.S0 + 0x6u);
c.V1 = a.ReadU16(c.S1 + 0x14u);
c.V0 = (uint)((int)c.V0 + 0x8);
a.WriteU16(c.S0 + 0x6, (ushort)(c.V0 & 0xFFFFu));
a.WriteU16(c.S0 + 0x14, (ushort)(c.V1 & 0xFFFFu));
c.RA = 0x80195E28;
Random_rbo0(c, m);
c.V1 = a.ReadU16(c.S0 + 0x2u);
c.V0 = c.V0 & 0xFu;
c.V1 = (uint)((int)c.V1 - 0x8);
c.V1 = (uint)((int)c.V1 + (int)c.V0);
a.WriteU16(c.S0 + 0x2, (ushort)(c.V1 & 0xFFFFu));
}
}
}
// This runs whenever bit 0x100 was clear. With +0x8 non-negative, the entity is destroyed once
// signed +0x2 plus the signed halfword at 0x8007308E reaches 545. With +0x8 negative, it is
// destroyed once that sum is below -32. For example, 540 plus 10 gives 550, which destroys it only
// while +0x8 is non-negative.
c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x2u);
c.V1 = 0x80070000u;
c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x308E);
c.A0 = a.ReadU32(c.S1 + 0x8u);
if ((int)c.A0 >= 0)
{
c.A1 = (uint)((int)c.V0 + (int)c.V1);
c.V0 = (uint)((int)c.A1 < 545 ? 1 : 0);
destroy = c.V0 == 0;
}
else
{
c.A1 = (uint)((int)c.V0 + (int)c.V1);
c.V0 = (uint)((int)c.A1 < -32 ? 1 : 0);
destroy = c.V0 != 0;
}
}
if (destroy)
{
c.A0 = c.S1;
c.RA = 0x80195E80;
DestroyEntity_rbo0(c, m);
}
c.RA = a.ReadU32(c.SP + 24u);
c.S1 = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = (uint)((int)c.SP + 32);
}
/// <summary>
/// Same flow as EntityBoneCross with different numbers. The spawn branch writes 3 to the child's
/// +0x30. Init uses table 0x801804F4, +0x56 = 0x5F and a speed of 0x30000 or 0xFFFD0000, with no
/// 0x8000 ORed in and no sound at init.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityGiantBoneCross(CpuContext c, IMemory m){
var a=(PSMemory)m;
bool destroy = true;
c.V0 = 0x80180000u;
c.V0 = a.ReadU32(c.V0 + 0x6B0u);
c.SP = (uint)((int)c.SP - 32);
a.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 24, c.RA);
c.V0 = c.V0 & 0x4u;
if (c.V0 == 0)
{
a.WriteU32(c.SP + 16, c.S0);
}
else
{
a.WriteU32(c.SP + 16, c.S0);
c.V0 = a.ReadU32(c.S1 + 0x34u);
c.V0 = c.V0 | 0x100u;
a.WriteU32(c.S1 + 0x34, c.V0);
}
c.V0 = a.ReadU32(c.S1 + 0x34u);
c.V0 = c.V0 & 0x100u;
if (c.V0 != 0)
{
c.A0 = 0x80080000u;
c.A0 = (uint)((int)c.A0 - 0x27A8);
c.A1 = (uint)((int)c.A0 + 0x1780);
c.RA = 0x80195EF0;
AllocEntity_rbo0(c, m);
c.S0 = c.V0;
if (c.S0 == 0)
{
c.A0 = 2u;
}
else
{
c.A0 = 2u;
c.A1 = c.S1;
c.A2 = c.S0;
c.RA = 0x80195F08;
CreateEntityFromEntity_rbo0(c, m);
c.V0 = 3u;
a.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
}
}
else
{
bool active = true;
c.V1 = a.ReadU16(c.S1 + 0x2Cu);
if (c.V1 == 0)
{
c.V0 = 1u;
c.A0 = 0x80180000u;
c.A0 = (uint)((int)c.A0 + 0x4F4);
c.RA = 0x80195F44;
InitializeEntity_rbo0(c, m);
c.V1 = a.ReadU16(c.S1 + 0x14u);
c.V0 = 0x5Fu;
a.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFFu));
c.V0 = 0x4u;
if (c.V1 == 0)
{
a.WriteU8(c.S1 + 0x19, (byte)(c.V0 & 0xFFu));
c.V0 = 0x30000u;
}
else
{
a.WriteU8(c.S1 + 0x19, (byte)(c.V0 & 0xFFu));
c.V0 = 0xFFFD0000u;
}
a.WriteU32(c.S1 + 0x8, c.V0);
}
else
{
c.V0 = 1u;
if (c.V1 != c.V0)
{
active = false;
}
}
if (active)
{
c.RA = 0x80195F74;
MoveEntity_rbo0(c, m);
c.V0 = a.ReadU16(c.S1 + 0x14u);
// The ramp steps by 0xA00 toward -0x30000 or +0x30000. Since 0x60000/0xA00 is 153.6, the last of
// 154 steps overshoots: the speed settles at -0x30400 or +0x30400.
if (c.V0 == 0)
{
c.V0 = 0x20000u;
c.V1 = a.ReadU32(c.S1 + 0x8u);
c.V0 = 0xFFFD0000u;
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 == 0)
{
c.V0 = (uint)((int)c.V1 - 0xA00);
}
else
{
c.V0 = (uint)((int)c.V1 - 0xA00);
a.WriteU32(c.S1 + 0x8, c.V0);
}
}
else
{
c.V0 = 0x20000u;
c.V1 = a.ReadU32(c.S1 + 0x8u);
c.V0 = c.V0 | 0xFFFFu;
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 != 0)
{
c.V0 = c.V1 + 0xA00u;
}
else
{
c.V0 = c.V1 + 0xA00u;
a.WriteU32(c.S1 + 0x8, c.V0);
}
}
c.V0 = a.ReadU32(c.S1 + 0x8u);
c.V1 = a.ReadU16(c.S1 + 0x1Eu);
c.V0 = (uint)((int)c.V0 >> 13);
if ((int)c.V0 >= 0)
{
c.A1 = c.V0;
}
else
{
c.A1 = c.V0;
c.A1 = (uint)(0 - (int)c.A1);
}
c.V1 = (uint)((int)c.V1 - 0x100);
c.V0 = 0x80040000u;
c.V0 = a.ReadU32(c.V0 - 0x3668);
c.V1 = (uint)((int)c.V1 + (int)c.A1);
// Sound 0x6BA plays when the low four bits of the word at 0x8003C998 are zero. Only the
// eight-value trail child follows; there is no second child here.
c.V0 = c.V0 & 0xFu;
if (c.V0 != 0)
{
a.WriteU16(c.S1 + 0x1Eu, (ushort)c.V1);
}
else
{
a.WriteU16(c.S1 + 0x1Eu, (ushort)c.V1);
c.A0 = 0x6BAu;
c.RA = 0x80195FF4;
PlaySfxPositional_rbo0(c, m);
}
c.V0 = 0x80040000u;
c.V0 = a.ReadU32(c.V0 - 0x3668);
c.V0 = c.V0 & 0x7u;
if (c.V0 == 0)
{
c.A0 = 0x80080000u;
c.A0 = (uint)((int)c.A0 - 0x27A8);
c.A1 = (uint)((int)c.A0 + 0x1780);
c.RA = 0x8019601C;
AllocEntity_rbo0(c, m);
c.S0 = c.V0;
if (c.S0 == 0)
{
c.A0 = 0x1Fu;
}
else
{
c.A0 = 0x1Fu;
c.A1 = c.S1;
c.A2 = c.S0;
c.RA = 0x80196034;
CreateEntityFromEntity_rbo0(c, m);
c.V0 = a.ReadU16(c.S1 + 0x56u);
a.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
c.V0 = a.ReadU16(c.S1 + 0x1Eu);
a.WriteU16(c.S0 + 0x1Eu, (ushort)(c.V0 & 0xFFFFu));
c.V0 = a.ReadU16(c.S1 + 0x24u);
c.V0 = (uint)((int)c.V0 - 0x1);
a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFFu));
c.V0 = a.ReadU16(c.S1 + 0x14u);
a.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFFu));
}
}
}
// This is the same horizontal off-screen test as in EntityBoneCross.
c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x2u);
c.V1 = 0x80070000u;
c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x308E);
c.A0 = a.ReadU32(c.S1 + 0x8u);
if ((int)c.A0 >= 0)
{
c.A1 = (uint)((int)c.V0 + (int)c.V1);
c.V0 = (uint)((int)c.A1 < 545 ? 1 : 0);
destroy = c.V0 == 0;
}
else
{
c.A1 = (uint)((int)c.V0 + (int)c.V1);
c.V0 = (uint)((int)c.A1 < -32 ? 1 : 0);
destroy = c.V0 != 0;
}
}
if (destroy)
{
c.A0 = c.S1;
c.RA = 0x801960AC;
DestroyEntity_rbo0(c, m);
}
c.RA = a.ReadU32(c.SP + 24u);
c.S1 = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = (uint)((int)c.SP + 32);
}
/// <summary>
/// Steps a trail entity by +0x2C. On step 0, a nonzero +0x30 gives a fading form. A zero +0x30
/// makes it pick step 2 or 3 at random and stay. Step 1 fades, steps 2 and 3 move and animate, and
/// other steps are kept untouched. The entity is destroyed when the fade hits zero or
/// AnimateEntity_rbo0 returns 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBoneCrossAfterImage(CpuContext c, IMemory m){
var a=(PSMemory)m;
bool keep = false;
c.V0 = 0x80180000u;
c.V0 = a.ReadU32(c.V0 + 0x6B0u);
c.SP = (uint)((int)c.SP - 24);
a.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
c.V0 = c.V0 & 0x4u;
// With bit 4 set, keep stays false, so DestroyEntity_rbo0 runs with A0 still holding the entity
// argument; only S0 was loaded from it.
if (c.V0 != 0)
{
a.WriteU32(c.SP + 20, c.RA);
}
else
{
a.WriteU32(c.SP + 20, c.RA);
bool fade = false;
bool rise = false;
c.V1 = a.ReadU16(c.S0 + 0x2Cu);
c.V0 = 1u;
if (c.V1 == c.V0)
{
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
fade = true;
}
else
{
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
if (c.V0 != 0)
{
if (c.V1 != 0)
{
keep = true;
}
else
{
c.A0 = 0x80180000u;
c.A0 = (uint)((int)c.A0 + 0x4E8);
c.RA = 0x80196138;
InitializeEntity_rbo0(c, m);
c.V0 = a.ReadU16(c.S0 + 0x30u);
// A nonzero +0x30 is copied to +0x56 and +0x6C starts at 0x60. When the copied value equals 0x5F,
// +0x16 is set to 0x815D. Fading begins in this same frame.
if (c.V0 != 0)
{
c.V0 = 0xCu;
c.V1 = a.ReadU16(c.S0 + 0x30u);
a.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFFu));
c.V0 = 0x60u;
a.WriteU8(c.S0 + 0x6C, (byte)(c.V0 & 0xFFu));
c.V0 = 0x30u;
a.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFFu));
a.WriteU16(c.S0 + 0x56, (ushort)(c.V1 & 0xFFFFu));
c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x56u);
c.V0 = 0x5Fu;
if (c.V1 != c.V0)
{
c.V0 = 0x815Du;
}
else
{
c.V0 = 0x815Du;
a.WriteU16(c.S0 + 0x16, (ushort)(c.V0 & 0xFFFFu));
}
fade = true;
}
else
{
c.V0 = 0xCu;
c.RA = 0x80196150;
Random_rbo0(c, m);
// Random bit 0 selects step 3 when clear and step 2 when set. The entity is kept and starts moving
// next frame.
c.V0 = c.V0 & 0x1u;
if (c.V0 == 0)
{
c.V0 = 3u;
}
else
{
c.V0 = 2u;
}
a.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFFu));
keep = true;
}
}
}
else
{
c.V0 = 2u;
if (c.V1 == c.V0)
{
// Steps 2 and 3 add 0x400 or 0x480 to +0xC before moving, then animate from the table at
// 0x80180B08 or 0x80180B14.
c.V0 = 3u;
c.V0 = a.ReadU32(c.S0 + 0xC);
c.V0 = (uint)((int)c.V0 + 0x400);
a.WriteU32(c.S0 + 0xC, c.V0);
c.RA = 0x801961D0;
MoveEntity_rbo0(c, m);
c.A0 = 0x80180000u;
c.A0 = (uint)((int)c.A0 + 0xB08);
rise = true;
}
else
{
c.V0 = 3u;
if (c.V1 != c.V0)
{
keep = true;
}
else
{
c.V0 = a.ReadU32(c.S0 + 0xC);
c.V0 = (uint)((int)c.V0 + 0x480);
a.WriteU32(c.S0 + 0xC, c.V0);
c.RA = 0x801961F4;
MoveEntity_rbo0(c, m);
c.A0 = 0x80180000u;
c.A0 = (uint)((int)c.A0 + 0xB14);
rise = true;
}
}
}
}
if (fade)
{
// Adding 0xF8 to the byte subtracts 8 modulo 256, so from 0x60 it reaches 0 after 12 frames. The
// new value stays in V0 for the test below.
c.V0 = a.ReadU8(c.S0 + 0x6C);
c.V0 = (uint)((int)c.V0 + 0xF8);
a.WriteU8(c.S0 + 0x6C, (byte)(c.V0 & 0xFFu));
c.V0 = a.ReadU8(c.S0 + 0x6C);
}
if (rise)
{
c.A1 = c.S0;
c.RA = 0x80196204;
AnimateEntity_rbo0(c, m);
}
// V0 holds either the new fade value or AnimateEntity_rbo0's result. Zero leaves keep false, and
// A0 is set to the entity for DestroyEntity_rbo0 in both cases.
if (fade || rise)
{
if (c.V0 != 0)
{
c.A0 = c.S0;
keep = true;
}
else
{
c.A0 = c.S0;
}
}
}
if (!keep)
{
c.RA = 0x80196214;
DestroyEntity_rbo0(c, m);
}
c.RA = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = (uint)((int)c.SP + 24);
}
/// <summary>
/// Steps a thrown dagger. Step 0 sets it up and falls into step 1, which moves it until +0x34 bit
/// 0x100 is set. That reverses and quarters its speed and advances to step 2, which spins, blinks
/// and accelerates along +0xC.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityDagger(CpuContext c, IMemory m){
var a=(PSMemory)m;
bool destroy = true;
bool moving = true;
bool falling = false;
c.V0 = 0x80180000u;
c.V0 = a.ReadU32(c.V0 + 0x6B0u);
c.SP = (uint)((int)c.SP - 24);
a.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
c.V0 = c.V0 & 0x4u;
// Bit 4 of the word at 0x801806B0 forces +0x34 bit 0x100, which sends a step-0 or step-1 dagger
// into the reversal branch this frame.
if (c.V0 == 0)
{
a.WriteU32(c.SP + 20, c.RA);
}
else
{
a.WriteU32(c.SP + 20, c.RA);
c.V0 = a.ReadU32(c.S0 + 0x34u);
c.V0 = c.V0 | 0x100u;
a.WriteU32(c.S0 + 0x34, c.V0);
}
c.V1 = a.ReadU16(c.S0 + 0x2Cu);
c.V0 = 1u;
if (c.V1 == c.V0)
{
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
}
else
{
c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
if (c.V0 != 0)
{
if (c.V1 != 0)
{
moving = false;
}
}
else
{
c.V0 = 2u;
moving = false;
if (c.V1 == c.V0)
{
falling = true;
}
}
if (moving)
{
c.A0 = 0x80180000u;
c.A0 = (uint)((int)c.A0 + 0x500);
c.RA = 0x801962A4;
InitializeEntity_rbo0(c, m);
// Step 0 sets table 0x80180500, +0x56 = 0xA8 and +0x1E = 0xFC00. Speed is 0x50000 when +0x14 is
// zero, otherwise 0xFFFB0000. It also sets +0x1A = 0xD0 and +0x1C = 0xC0, makes byte +0x19 = 4 | 3
// = 7, and plays sound 0x627.
c.V1 = a.ReadU16(c.S0 + 0x14u);
c.V0 = 0xA8u;
a.WriteU16(c.S0 + 0x56, (ushort)(c.V0 & 0xFFFFu));
c.V0 = 0x4u;
a.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFFu));
c.V0 = 0xFFFFFC00u;
if (c.V1 == 0)
{
a.WriteU16(c.S0 + 0x1E, (ushort)(c.V0 & 0xFFFFu));
c.V0 = 0x50000u;
}
else
{
a.WriteU16(c.S0 + 0x1E, (ushort)(c.V0 & 0xFFFFu));
c.V0 = 0xFFFB0000u;
}
a.WriteU32(c.S0 + 0x8, c.V0);
c.A0 = 0x627u;
c.V0 = 0xD0u;
a.WriteU16(c.S0 + 0x1A, (ushort)(c.V0 & 0xFFFFu));
c.V0 = a.ReadU8(c.S0 + 0x19);
c.V1 = 0xC0u;
a.WriteU16(c.S0 + 0x1C, (ushort)(c.V1 & 0xFFFFu));
c.V0 = c.V0 | 0x3u;
a.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFFu));
c.RA = 0x801962F8;
PlaySfxPositional_rbo0(c, m);
}
}
if (moving)
{
c.RA = 0x80196300;
MoveEntity_rbo0(c, m);
c.V0 = a.ReadU32(c.S0 + 0x34);
c.V0 = c.V0 & 0x100u;
if (c.V0 != 0)
{
// +0x8 becomes -(+0x8)/4 rounded toward zero, because 3 is added before the arithmetic shift when
// the value is negative; 0x50000 becomes -0x14000. Then +0x3C is cleared, +0xC is set to
// 0xFFFC0000, bit 31 of +0x34 is set and the step is advanced.
c.V0 = a.ReadU32(c.S0 + 0x8);
c.V0 = (uint)(0 - (int)c.V0);
if ((int)c.V0 >= 0)
{
a.WriteU16(c.S0 + 0x3C, (ushort)(0x0 & 0xFFFFu));
}
else
{
a.WriteU16(c.S0 + 0x3C, (ushort)(0x0 & 0xFFFFu));
c.V0 = c.V0 + 0x3;
}
c.V0 = (uint)((int)c.V0 >> 2);
a.WriteU32(c.S0 + 0x8, c.V0);
c.V0 = 0xFFFC0000u;
c.A0 = a.ReadU16(c.S0 + 0x2C);
c.V1 = 0x80000000u;
a.WriteU32(c.S0 + 0xC, c.V0);
c.V0 = a.ReadU32(c.S0 + 0x34);
c.A0 = (uint)((int)c.A0 + 0x1);
c.V0 = c.V0 | c.V1;
a.WriteU32(c.S0 + 0x34, c.V0);
a.WriteU16(c.S0 + 0x2C, (ushort)(c.A0 & 0xFFFFu));
}
}
if (falling)
{
// Step 2 lowers +0x1E by 0x40 each frame and alternates +0x56 between 0xA8 and 0 on bit 0 of the
// word at 0x8003C998. It adds 0x4000 to +0xC after each move, so from 0xFFFC0000 it reaches 0
// after 16 frames.
c.V0 = a.ReadU16(c.S0 + 0x1E);
c.V1 = 0x80040000u;
c.V1 = a.ReadU32(c.V1 - 0x3668);
c.V0 = (uint)((int)c.V0 - 0x40);
c.V1 = c.V1 & 0x1u;
if (c.V1 == 0)
{
a.WriteU16(c.S0 + 0x1E, (ushort)(c.V0 & 0xFFFFu));
c.V0 = 0xA8u;
a.WriteU16(c.S0 + 0x56, (ushort)(c.V0 & 0xFFFFu));
}
else
{
a.WriteU16(c.S0 + 0x1E, (ushort)(c.V0 & 0xFFFFu));
a.WriteU16(c.S0 + 0x56, (ushort)(0x0 & 0xFFFFu));
}
c.RA = 0x80196390;
MoveEntity_rbo0(c, m);
c.V0 = a.ReadU32(c.S0 + 0xC);
c.V0 = (uint)((int)c.V0 + 0x4000);
a.WriteU32(c.S0 + 0xC, c.V0);
}
// The dagger is destroyed when signed +0x6 is 257 or more. Otherwise the horizontal test used by
// the crosses decides.
c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x6u);
c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
if (c.V0 != 0)
{
c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x2u);
c.V1 = 0x80070000u;
c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x308E);
c.A0 = a.ReadU32(c.S0 + 0x8u);
if ((int)c.A0 >= 0)
{
c.V0 = (uint)((int)c.V0 + (int)c.V1);
c.V0 = (uint)((int)c.V0 < 545 ? 1 : 0);
destroy = c.V0 == 0;
}
else
{
c.V0 = (uint)((int)c.V0 + (int)c.V1);
c.V0 = (uint)((int)c.V0 < -32 ? 1 : 0);
destroy = c.V0 != 0;
}
}
if (destroy)
{
c.A0 = c.S0;
c.RA = 0x801963F8;
DestroyEntity_rbo0(c, m);
}
c.RA = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = (uint)((int)c.SP + 24);
}
}
