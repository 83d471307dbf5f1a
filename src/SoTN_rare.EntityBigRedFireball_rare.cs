/*
 * Two routines work on a CPU context whose registers are fields and on emulated memory.
 * EntityBigRedFireball_rare takes an entity pointer in A0 and runs a setup branch when the
 * entity's halfword at +44 is zero. That branch stores velocities at +8 and +12 from the sine and
 * cosine of an angle, and later frames cut them to three quarters before the entity is moved and
 * animated. UnkRecursivePrimFunc1_rare splits a four-point quad into a 3x3 grid of averaged points
 * and texture bytes, then projects four sub-quads with RotTransPers4. It either recurses on each
 * sub-quad or copies it into a chain of output records, returning the next unused record or 0.
 */
using System;
namespace Recompiled {
public static partial class SoTN_rare {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void EntityBigRedFireball_rare(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
ZalriVel.Runtime.Memory.PSMemory a=(ZalriVel.Runtime.Memory.PSMemory)m;
// The 32-byte frame saves S0, S1 and RA, and S1 holds the entity pointer so it survives the calls
// below.
c.SP = c.SP - 32;
a.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 24, c.RA);
a.WriteU32(c.SP + 16, c.S0);
// A zero halfword at +44 selects the setup branch; otherwise only the velocity scaling, movement
// and animation below run.
c.V0 = a.ReadU16(c.S1 + 44);
if (c.V0 == 0) {
{
// InitializeEntity_rare receives a fixed address in A0, while the entity stays in S1 for the field
// writes that follow.
c.A0 = 0x8018_0000;
c.A0 = c.A0 + 0x724;
c.RA = 0x801aefa0;
InitializeEntity_rare(c,m);
c.V1 = a.ReadU8(c.S1 + 24);
c.V0 = 2;
a.WriteU16(c.S1 + 84, (ushort)c.V0);
c.V0 = 33206;
a.WriteU16(c.S1 + 22, (ushort)c.V0);
c.V0 = 112;
a.WriteU8(c.S1 + 108, (byte)c.V0);
c.V0 = 192;
a.WriteU16(c.S1 + 36, (ushort)c.V0);
c.V0 = a.ReadU8(c.S1 + 25);
c.V1 = c.V1 | 48;
a.WriteU8(c.S1 + 24, (byte)c.V1);
// The byte at +132 picks how the angle at +128 is adjusted: 1 goes to L0, 2 to L2, and any other
// value goes straight to L1 with the angle unchanged.
c.V1 = a.ReadU8(c.S1 + 132);
c.V0 = c.V0 | 12;
a.WriteU8(c.S1 + 25, (byte)c.V0);
c.V0 = 1;
if (c.V1 == c.V0) {
goto L0;
}
c.V0 = 2;
if(c.V1 == c.V0) {
{
c.A0 = 715784192;
}
goto L2;
}
// A0 gets the upper half of the multiplier on every path, and it is completed at L1.
c.A0 = 715784192;
goto L1;
L0:
c.V0 = a.ReadU8(c.S1 + 133);
c.V0 = ((uint)c.V0 < 4) ? 1u : 0u;
if (c.V0 != 0) {
c.A0 = 715784192;
goto L1;
}
c.A0 = 715784192;
c.V0 = a.ReadU8(c.S1 + 133);
c.V1 = a.ReadU16(c.S1 + 128);
c.V0 = c.V0 + 253;
c.V1 = c.V1 - 2048;
a.WriteU8(c.S1 + 133, (byte)c.V0);
a.WriteU16(c.S1 + 128, (ushort)c.V1);
goto L1;
L2:
c.V0 = a.ReadU8(c.S1 + 133);
c.V1 = c.V0 << 1;
c.V1 = c.V1 + c.V0;
c.V0 = a.ReadU16(c.S1 + 128);
c.V1 = c.V1 << 6;
c.V0 = c.V0 + c.V1;
a.WriteU16(c.S1 + 128, (ushort)c.V0);
L1:
c.V0 = a.ReadU8(c.S1 + 133);
// The speed is b*320 divided by 24, rounding toward zero. The high word of the product with the
// completed multiplier divides by 6, the shift by 2 divides by 4, and subtracting the sign word
// corrects negatives. For b=3, 960 gives 40.
c.A0 = c.A0 | 43691;
c.V1 = c.V0 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 6;
{
 long temp = (long)(int)c.V1 * (long)(int)c.A0;
 c.LO = (uint)temp; c.HI = (uint)(temp >> 32);
}
c.V0 = a.ReadU16(c.S1 + 128);
// The angle is wrapped to 0..4095 and copied to +30, and A0 gets it sign-extended as the rsin
// argument.
c.V0 = c.V0 & 4095;
a.WriteU16(c.S1 + 128, (ushort)c.V0);
c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);
c.V1 = (uint)((int)c.V1 >> 31);
a.WriteU16(c.S1 + 30, (ushort)c.V0);
c.S0 = c.HI;
c.S0 = (uint)((int)c.S0 >> 2);
c.S0 = c.S0 - c.V1;
c.RA = 0x801af08c;
SoTN_main.rsin(c,m);
{
 // The velocity at +8 is the speed times the sine result read from V0, keeping the low word only;
 // the velocity at +12 is the negated cosine product.
 long temp = (long)(int)c.S0 * (long)(int)c.V0;
 c.LO = (uint)temp; c.HI = (uint)(temp >> 32);
}
c.A0 = (uint)(short)a.ReadU16(c.S1 + 128);
c.V0 = c.LO;
a.WriteU32(c.S1 + 8, c.V0);
c.RA = 0x801af0a0;
SoTN_main.rcos(c,m);
{
 long temp = (long)(int)c.S0 * (long)(int)c.V0;
 c.LO = (uint)temp; c.HI = (uint)(temp >> 32);
}
c.V0 = c.LO;
c.V0 = 0 - c.V0;
a.WriteU32(c.S1 + 12, c.V0);
}
}
// Once the halfword at +80 reaches 13, both velocities are cut to three quarters on every frame
// that runs this branch; below 13 they are left alone.
c.V0 = a.ReadU16(c.S1 + 80);
c.V0 = ((uint)c.V0 < 13) ? 1u : 0u;
if (c.V0 != 0) {
goto L3;
}
c.V1 = a.ReadU32(c.S1 + 8);
if((int)c.V1 >= 0) {
goto L4;
}
// Adding 3 before the arithmetic shift makes the division by 4 round toward zero: -10 becomes
// -7>>2 = -2, and times 3 gives -6, while 10 gives 6.
c.V1 = c.V1 + 3;
L4:
c.V1 = (uint)((int)c.V1 >> 2);
c.V0 = c.V1 << 1;
c.A0 = a.ReadU32(c.S1 + 12);
c.V0 = c.V0 + c.V1;
if((int)c.A0 >= 0) {
{
a.WriteU32(c.S1 + 8, c.V0);
goto L5;
}
}
// The new +8 value is stored on both paths before +12 gets the same rounding.
a.WriteU32(c.S1 + 8, c.V0);
c.A0 = c.A0 + 3;
L5:
c.V1 = (uint)((int)c.A0 >> 2);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
a.WriteU32(c.S1 + 12, c.V0);
L3:
c.RA = 0x801af10c;
MoveEntity_rare(c,m);
// AnimateEntity_rare gets a fixed address in A0 and the entity in A1; a zero result leads to the
// dispatched call with the entity in A0.
c.A0 = 0x8018_0000;
c.A0 = c.A0 + 4924;
c.A1 = c.S1;
c.RA = 0x801af11c;
AnimateEntity_rare(c,m);
if (c.V0 != 0) {
goto L6;
}
c.A0 = c.S1;
c.RA = 0x801af12c;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,0x801a9f58);
L6:
c.RA = a.ReadU32(c.SP + 24);
c.S1 = a.ReadU32(c.SP + 20);
c.S0 = a.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
return;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void UnkRecursivePrimFunc1_rare(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
ZalriVel.Runtime.Memory.PSMemory a=(ZalriVel.Runtime.Memory.PSMemory)m;
// Stack arguments sit above the 128-byte frame: +144 is the template record, +148 the depth, +152
// the current output record and +156 the scratch buffer.
c.SP = c.SP - 128;
c.T0 = c.A0;
c.T3 = a.ReadU32(c.SP + 152);
c.T4 = a.ReadU32(c.SP + 156);
c.T5 = a.ReadU32(c.SP + 144);
c.T1 = c.A1;
a.WriteU32(c.SP + 124, c.RA);
a.WriteU32(c.SP + 120, c.FP);
a.WriteU32(c.SP + 116, c.S7);
a.WriteU32(c.SP + 112, c.S6);
a.WriteU32(c.SP + 108, c.S5);
a.WriteU32(c.SP + 104, c.S4);
a.WriteU32(c.SP + 100, c.S3);
a.WriteU32(c.SP + 96, c.S2);
a.WriteU32(c.SP + 92, c.S1);
// A zero output record returns 0 at once, before any work.
if (c.T3 == 0) {
{
a.WriteU32(c.SP + 88, c.S0);
goto L1;
}
}
a.WriteU32(c.SP + 88, c.S0);
// The scratch layout is: record copy at +0..51, nine 8-byte grid points at +52, nine byte pairs at
// +124, and the next recursion level's scratch at +144.
c.T2 = c.T4;
c.T4 = c.T4 + 52;
c.S5 = c.T4;
c.T4 = c.T4 + 72;
// Each corner point is moved as two unaligned words, so sources and targets need no alignment; the
// corners fill grid slots 0, 2, 6 and 8.
c.V0 = a.ReadWordLeft(c.V0 ,c.T0 + 3);
c.V0 = a.ReadWordRight(c.V0 ,c.T0 );
c.V1 = a.ReadWordLeft(c.V1 ,c.T0 + 7);
c.V1 = a.ReadWordRight(c.V1 ,c.T0 + 4);
a.WriteWordLeft(c.S5 + 3, c.V0);
a.WriteWordRight(c.S5 , c.V0);
a.WriteWordLeft(c.S5 + 7, c.V1);
a.WriteWordRight(c.S5 + 4, c.V1);
c.V0 = a.ReadWordLeft(c.V0 ,c.T1 + 3);
c.V0 = a.ReadWordRight(c.V0 ,c.T1 );
c.V1 = a.ReadWordLeft(c.V1 ,c.T1 + 7);
c.V1 = a.ReadWordRight(c.V1 ,c.T1 + 4);
a.WriteWordLeft(c.S5 + 19, c.V0);
a.WriteWordRight(c.S5 + 16, c.V0);
a.WriteWordLeft(c.S5 + 23, c.V1);
a.WriteWordRight(c.S5 + 20, c.V1);
c.V0 = a.ReadWordLeft(c.V0 ,c.A2 + 3);
c.V0 = a.ReadWordRight(c.V0 ,c.A2 );
c.V1 = a.ReadWordLeft(c.V1 ,c.A2 + 7);
c.V1 = a.ReadWordRight(c.V1 ,c.A2 + 4);
a.WriteWordLeft(c.S5 + 51, c.V0);
a.WriteWordRight(c.S5 + 48, c.V0);
a.WriteWordLeft(c.S5 + 55, c.V1);
a.WriteWordRight(c.S5 + 52, c.V1);
c.V0 = a.ReadWordLeft(c.V0 ,c.A3 + 3);
c.V0 = a.ReadWordRight(c.V0 ,c.A3 );
c.V1 = a.ReadWordLeft(c.V1 ,c.A3 + 7);
c.V1 = a.ReadWordRight(c.V1 ,c.A3 + 4);
a.WriteWordLeft(c.S5 + 67, c.V0);
a.WriteWordRight(c.S5 + 64, c.V0);
a.WriteWordLeft(c.S5 + 71, c.V1);
a.WriteWordRight(c.S5 + 68, c.V1);
c.S6 = c.T4;
c.T4 = c.T4 + 20;
c.A3 = c.T2;
c.A2 = c.T5;
c.T0 = c.A2 + 48;
// Each other slot is (a+b+1)>>1 per signed halfword of x, y and z. Slot 1 comes from 0 and 2, slot
// 7 from 6 and 8, slot 3 from 0 and 6, slot 5 from 2 and 8, and slot 4 from 3 and 5. For example,
// 10 and 13 give 12, and -3 and 0 give -1.
c.V0 = (uint)(short)a.ReadU16(c.S5);
c.V1 = (uint)(short)a.ReadU16(c.S5 + 16);
c.A0 = (uint)(short)a.ReadU16(c.S5 + 18);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.S5 + 8, (ushort)c.V0);
c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)a.ReadU16(c.S5 + 20);
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU16(c.S5 + 10, (ushort)c.V1);
c.V1 = (uint)(short)a.ReadU16(c.S5 + 48);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = (uint)(short)a.ReadU16(c.S5 + 64);
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.S5 + 12, (ushort)c.V0);
c.V0 = (uint)(short)a.ReadU16(c.S5 + 50);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU16(c.S5 + 56, (ushort)c.V1);
c.V1 = (uint)(short)a.ReadU16(c.S5 + 52);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.S5 + 58, (ushort)c.V0);
c.V0 = (uint)(short)a.ReadU16(c.S5);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)a.ReadU16(c.S5 + 48);
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU16(c.S5 + 60, (ushort)c.V1);
c.V1 = (uint)(short)a.ReadU16(c.S5 + 2);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = (uint)(short)a.ReadU16(c.S5 + 50);
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.S5 + 24, (ushort)c.V0);
c.V0 = (uint)(short)a.ReadU16(c.S5 + 4);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)a.ReadU16(c.S5 + 52);
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU16(c.S5 + 26, (ushort)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.S5 + 28, (ushort)c.V0);
c.V0 = (uint)(short)a.ReadU16(c.S5 + 16);
c.V1 = (uint)(short)a.ReadU16(c.S5 + 64);
c.A0 = (uint)(short)a.ReadU16(c.S5 + 66);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = (uint)(short)a.ReadU16(c.S5 + 18);
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.S5 + 40, (ushort)c.V0);
c.V0 = (uint)(short)a.ReadU16(c.S5 + 20);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)a.ReadU16(c.S5 + 68);
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU16(c.S5 + 42, (ushort)c.V1);
c.V1 = (uint)(short)a.ReadU16(c.S5 + 24);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = (uint)(short)a.ReadU16(c.S5 + 40);
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.S5 + 44, (ushort)c.V0);
c.V0 = (uint)(short)a.ReadU16(c.S5 + 42);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = (uint)(short)a.ReadU16(c.S5 + 26);
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU16(c.S5 + 32, (ushort)c.V1);
c.V1 = (uint)(short)a.ReadU16(c.S5 + 44);
c.A0 = c.A0 + c.V0;
c.A0 = c.A0 + 1;
c.V0 = (uint)(short)a.ReadU16(c.S5 + 28);
c.A0 = (uint)((int)c.A0 >> 1);
a.WriteU16(c.S5 + 34, (ushort)c.A0);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU16(c.S5 + 36, (ushort)c.V0);
// Byte pairs at template offsets +12, +24, +36 and +48 fill pair slots 0, 2, 6 and 8.
c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 12);
c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 13);
a.WriteU8(c.S6 , (byte)c.V0);
a.WriteU8(c.S6 + 1, (byte)c.V1);
c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 24);
c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 25);
a.WriteU8(c.S6 + 4, (byte)c.V0);
a.WriteU8(c.S6 + 5, (byte)c.V1);
c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 36);
c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 37);
a.WriteU8(c.S6 + 12, (byte)c.V0);
a.WriteU8(c.S6 + 13, (byte)c.V1);
c.V0 = (uint)(sbyte)a.ReadU8(c.T5 + 48);
c.V1 = (uint)(sbyte)a.ReadU8(c.T5 + 49);
a.WriteU8(c.S6 + 16, (byte)c.V0);
a.WriteU8(c.S6 + 17, (byte)c.V1);
// The other pairs are averaged the same way and in the same slot order, but read as unsigned
// bytes; 200 and 255 give 228.
c.V0 = a.ReadU8(c.S6);
c.V1 = a.ReadU8(c.S6 + 4);
c.A0 = a.ReadU8(c.S6 + 5);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = a.ReadU8(c.S6 + 1);
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU8(c.S6 + 2, (byte)c.V0);
c.V0 = a.ReadU8(c.S6 + 12);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = a.ReadU8(c.S6 + 16);
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU8(c.S6 + 3, (byte)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU8(c.S6 + 14, (byte)c.V0);
c.V0 = a.ReadU8(c.S6 + 13);
c.V1 = a.ReadU8(c.S6 + 17);
c.A0 = a.ReadU8(c.S6 + 12);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 + 1;
c.V1 = a.ReadU8(c.S6);
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU8(c.S6 + 15, (byte)c.V0);
c.V0 = a.ReadU8(c.S6 + 1);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = a.ReadU8(c.S6 + 13);
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU8(c.S6 + 6, (byte)c.V1);
c.V1 = a.ReadU8(c.S6 + 4);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = a.ReadU8(c.S6 + 16);
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU8(c.S6 + 7, (byte)c.V0);
c.V0 = a.ReadU8(c.S6 + 5);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = a.ReadU8(c.S6 + 17);
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU8(c.S6 + 10, (byte)c.V1);
c.V1 = a.ReadU8(c.S6 + 6);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.A0 = a.ReadU8(c.S6 + 10);
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU8(c.S6 + 11, (byte)c.V0);
c.V0 = a.ReadU8(c.S6 + 7);
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 + 1;
c.A0 = a.ReadU8(c.S6 + 11);
c.V1 = (uint)((int)c.V1 >> 1);
a.WriteU8(c.S6 + 8, (byte)c.V1);
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 + 1;
c.V0 = (uint)((int)c.V0 >> 1);
a.WriteU8(c.S6 + 9, (byte)c.V0);
L5:
ZalriVel.Runtime.Interrupts.Poll(c, m);
// This loop copies the 52-byte template into the scratch record as 16-byte blocks until A2 reaches
// template+48, then copies one last word.
c.V0 = a.ReadU32(c.A2);
c.V1 = a.ReadU32(c.A2 + 4);
c.A0 = a.ReadU32(c.A2 + 8);
c.A1 = a.ReadU32(c.A2 + 12);
a.WriteU32(c.A3, c.V0);
a.WriteU32(c.A3 + 4, c.V1);
a.WriteU32(c.A3 + 8, c.A0);
a.WriteU32(c.A3 + 12, c.A1);
c.A2 = c.A2 + 16;
if (c.A2 != c.T0) {
c.A3 = c.A3 + 16;
goto L5;
}
c.A3 = c.A3 + 16;
c.V0 = a.ReadU32(c.A2);
a.WriteU32(c.A3, c.V0);
// S4 walks a fixed table of four signed halfword grid indices per sub-quad, and SP+48 counts
// sub-quads from 0 to 3.
c.S4 = 0x8018_0000;
c.S4 = c.S4 + 5292;
a.WriteU32(c.SP + 48, 0);
c.T6 = c.T2 + 48;
a.WriteU32(c.SP + 56, c.T6);
L2:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.S0 = (uint)(short)a.ReadU16(c.S4);
c.S4 = c.S4 + 2;
c.S1 = (uint)(short)a.ReadU16(c.S4);
c.S4 = c.S4 + 2;
c.S2 = (uint)(short)a.ReadU16(c.S4);
c.S4 = c.S4 + 2;
c.S3 = (uint)(short)a.ReadU16(c.S4);
c.S4 = c.S4 + 2;
// Stack arguments five to ten for RotTransPers4 point at offsets 8, 20, 32 and 44 of the scratch
// record and at two frame words. T2, T3 and T4 are saved because the call may change them.
c.V0 = c.T2 + 8;
a.WriteU32(c.SP + 16, c.V0);
c.V0 = c.T2 + 20;
a.WriteU32(c.SP + 20, c.V0);
c.V0 = c.T2 + 32;
a.WriteU32(c.SP + 24, c.V0);
c.V0 = c.T2 + 44;
a.WriteU32(c.SP + 28, c.V0);
c.V0 = c.SP + 40;
a.WriteU32(c.SP + 32, c.V0);
c.V0 = c.SP + 44;
a.WriteU32(c.SP + 36, c.V0);
a.WriteU32(c.SP + 72, c.T2);
a.WriteU32(c.SP + 76, c.T3);
a.WriteU32(c.SP + 80, c.T4);
// An index times 8 selects a grid point, and T0, T1, FP and S7 keep the four pointers for a
// possible recursive call.
c.V0 = c.S0 << 3;
c.T1 = c.S5 + c.V0;
c.A0 = c.T1;
c.V0 = c.S1 << 3;
c.T0 = c.S5 + c.V0;
c.A1 = c.T0;
c.V0 = c.S2 << 3;
c.FP = c.S5 + c.V0;
c.A2 = c.FP;
c.V0 = c.S3 << 3;
c.S7 = c.S5 + c.V0;
c.A3 = c.S7;
a.WriteU32(c.SP + 64, c.T0);
a.WriteU32(c.SP + 68, c.T1);
c.RA = 0x801af5a8;
SoTN_main.RotTransPers4(c,m);
// An index times 2 selects the byte pairs copied into the record at +12, +24, +36 and +48.
c.S0 = c.S0 << 1;
c.S0 = c.S0 + c.S6;
c.S1 = c.S1 << 1;
c.S1 = c.S1 + c.S6;
c.S2 = c.S2 << 1;
c.S2 = c.S2 + c.S6;
c.S3 = c.S3 << 1;
c.T2 = a.ReadU32(c.SP + 72);
c.S3 = c.S3 + c.S6;
c.V1 = (uint)(sbyte)a.ReadU8(c.S0);
c.A0 = (uint)(sbyte)a.ReadU8(c.S0 + 1);
a.WriteU8(c.T2 + 12, (byte)c.V1);
a.WriteU8(c.T2 + 13, (byte)c.A0);
c.V1 = (uint)(sbyte)a.ReadU8(c.S1);
c.A0 = (uint)(sbyte)a.ReadU8(c.S1 + 1);
a.WriteU8(c.T2 + 24, (byte)c.V1);
a.WriteU8(c.T2 + 25, (byte)c.A0);
c.V1 = (uint)(sbyte)a.ReadU8(c.S2);
c.A0 = (uint)(sbyte)a.ReadU8(c.S2 + 1);
a.WriteU8(c.T2 + 36, (byte)c.V1);
a.WriteU8(c.T2 + 37, (byte)c.A0);
c.V1 = (uint)(sbyte)a.ReadU8(c.S3);
c.A0 = (uint)(sbyte)a.ReadU8(c.S3 + 1);
a.WriteU8(c.T2 + 48, (byte)c.V1);
a.WriteU8(c.T2 + 49, (byte)c.A0);
// V1 keeps the RotTransPers4 result, and the depth at SP+148 decides between recursion and output.
c.V1 = c.V0;
c.V0 = 1;
c.T0 = a.ReadU32(c.SP + 64);
c.T1 = a.ReadU32(c.SP + 68);
c.T3 = a.ReadU32(c.SP + 76);
c.T6 = a.ReadU32(c.SP + 148);
c.T4 = a.ReadU32(c.SP + 80);
if (c.T6 != c.V0) {
c.A0 = c.T1;
goto L3;
}
c.A0 = c.T1;
// At depth 1, a result of 0 or less drops the sub-quad without using an output record.
if ((int)c.V1 <= 0) {
c.A3 = c.T3;
goto L4;
}
c.A3 = c.T3;
// The output record's first word is kept and rewritten after the 52-byte copy, then followed as
// the next output record; a zero there ends the whole call with 0.
c.T0 = a.ReadU32(c.T3);
c.A2 = c.T2;
L6:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = a.ReadU32(c.A2);
c.V1 = a.ReadU32(c.A2 + 4);
c.A0 = a.ReadU32(c.A2 + 8);
c.A1 = a.ReadU32(c.A2 + 12);
a.WriteU32(c.A3, c.V0);
a.WriteU32(c.A3 + 4, c.V1);
a.WriteU32(c.A3 + 8, c.A0);
a.WriteU32(c.A3 + 12, c.A1);
c.A2 = c.A2 + 16;
c.T6 = a.ReadU32(c.SP + 56);
if (c.A2 != c.T6) {
c.A3 = c.A3 + 16;
goto L6;
}
c.A3 = c.A3 + 16;
c.V0 = a.ReadU32(c.A2);
a.WriteU32(c.A3, c.V0);
a.WriteU32(c.T3, c.T0);
c.T3 = c.T0;
if (c.T3 != 0) {
goto L4;
}
L1:
c.V0 = 0;
goto L0;
L3:
c.A1 = c.T0;
c.A2 = c.FP;
c.T6 = a.ReadU32(c.SP + 148);
c.A3 = c.S7;
a.WriteU32(c.SP + 16, c.T2);
a.WriteU32(c.SP + 24, c.T3);
a.WriteU32(c.SP + 28, c.T4);
a.WriteU32(c.SP + 72, c.T2);
a.WriteU32(c.SP + 80, c.T4);
c.V0 = c.T6 - 1;
a.WriteU32(c.SP + 20, c.V0);
c.RA = 0x801af6c8;
UnkRecursivePrimFunc1_rare(c,m);
c.T3 = c.V0;
c.T4 = a.ReadU32(c.SP + 80);
c.T2 = a.ReadU32(c.SP + 72);
L4:
c.T6 = a.ReadU32(c.SP + 48);
c.T6 = c.T6 + 1;
c.V0 = ((int)c.T6 < 4) ? 1u : 0u;
if (c.V0 != 0) {
a.WriteU32(c.SP + 48, c.T6);
goto L2;
}
a.WriteU32(c.SP + 48, c.T6);
c.V0 = c.T3;
L0:
c.RA = a.ReadU32(c.SP + 124);
c.FP = a.ReadU32(c.SP + 120);
c.S7 = a.ReadU32(c.SP + 116);
c.S6 = a.ReadU32(c.SP + 112);
c.S5 = a.ReadU32(c.SP + 108);
c.S4 = a.ReadU32(c.SP + 104);
c.S3 = a.ReadU32(c.SP + 100);
c.S2 = a.ReadU32(c.SP + 96);
c.S1 = a.ReadU32(c.SP + 92);
c.S0 = a.ReadU32(c.SP + 88);
c.SP += 128;
return;
}

}
}
