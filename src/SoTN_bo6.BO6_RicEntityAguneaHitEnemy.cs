/*
 * Two per-frame entity update routines, each taking the entity address in A0 and driven by a step
 * counter at offset 44 of that entity. The first gets an index through a function pointer read
 * from a global, builds a chain of 52-byte records from it, and grows the chain two records per
 * call toward the point of the entity pointed to by offset 140. It then recolours and fades the
 * chain, and finally destroys itself. The second gets an index the same way, copies its start
 * position from the entity at offset 140, and picks a random heading. It then moves along that
 * heading until a counter runs out. Both save the callee-saved registers on a stack frame, so
 * every path ends at the epilogue.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_bo6 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void BO6_RicEntityAguneaHitEnemy(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
// Offsets 2 and 6 are refreshed from globals on every call, whatever the step, so setup and
// tracking below see current values. Offset 6 is the sum of two globals minus 8.
c.V0 = (uint)(2147942400);
c.V0 = a.ReadU16(c.V0 + 25306);
c.SP = c.SP - 48;
a.WriteU32(c.SP + 32, c.S4);
c.S4 = c.A0;
a.WriteU32(c.SP + 44, c.RA);
a.WriteU32(c.SP + 40, c.S6);
a.WriteU32(c.SP + 36, c.S5);
a.WriteU32(c.SP + 28, c.S3);
a.WriteU32(c.SP + 24, c.S2);
a.WriteU32(c.SP + 20, c.S1);
a.WriteU32(c.SP + 16, c.S0);
a.WriteU16(c.S4 + 2, (ushort)(c.V0));
c.V0 = (uint)(2147942400);
c.V0 = a.ReadU16(c.V0 + 25310);
c.V1 = (uint)(2147942400);
c.V1 = a.ReadU16(c.V1 + 25322);
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 - 8;
a.WriteU16(c.S4 + 6, (ushort)(c.V0));
c.V0 = a.ReadU32(c.S4 + 140);
// S6 keeps the entity pointed to by offset 140 for the whole call; its 16-bit field at 38 decides
// whether the sequence is cut short.
c.S6 = a.ReadU32(c.S4 + 140);
c.V0 = a.ReadU16(c.V0 + 38);
c.V1 = 44;
// When that field is not 44, step 0 destroys the entity at once, steps 1, 2 and 4 jump to step 3,
// and any other step is left as it is.
if(c.V0 != c.V1) {
c.V1 = a.ReadU16(c.S4 + 44);
c.V0 = ((int)(c.V1) < 3) ? 1u : 0u;
if(c.V0 != 0) {
if(c.V1 != 0) goto L_800A3DE4;
if(c.V1 == 0)
{
c.V0 = 1;
goto L_800A4AD8;
}
}
c.V0 = 4;
if(c.V1 != c.V0) goto L_800A3E10;
L_800A3DE4:
c.V0 = 3;
a.WriteU16(c.S4 + 44, (ushort)(c.V0));
}
L_800A3E10:
c.V1 = a.ReadU16(c.S4 + 44);
c.V0 = 1;
if(c.V1 == c.V0) {
c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
}
else {
c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
if(c.V0 != 0) {
if(c.V1 == 0)
{
c.A0 = 4;
goto L_800A3E70;
}
c.A0 = 4;
goto L_800A4B08;
}
c.V0 = 2;
if(c.V1 == c.V0) {
c.V0 = 3;
goto L_800A3E64;
}
c.V0 = 3;
if(c.V1 != c.V0) goto L_800A4B08;
goto L_800A3F6C;
// Step 0: the call through the global pointer gets A0 = 4 and A1 = 40. Its result, sign-extended
// from 16 bits, is stored at offset 100, and -1 destroys the entity.
L_800A3E70:
c.V0 = (uint)(2147745792);
c.V0 = a.ReadU32(c.V0 - 14408);
c.A1 = 40;
c.RA = (uint)(2149349948);
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V1 = uint.MaxValue;
if(c.V0 == c.V1) {
a.WriteU32(c.S4 + 100, c.V0);
goto L_800A4AD8;
}
a.WriteU32(c.S4 + 100, c.V0);
c.V0 = (uint)(276824064);
a.WriteU32(c.S4 + 52, c.V0);
c.V0 = (uint)(2147942400);
c.V0 = a.ReadU16(c.V0 + 25324);
c.S5 = 0;
a.WriteU16(c.S4 + 20, (ushort)(c.V0));
c.RA = (uint)(2149349996);
SoTN_main.rand(c, m);
// Random start heading within 512 units either side of 0, kept in 12 bits: rand & 1023 = 100 gives
// 100 - 512 = -412, stored as 3684.
c.V0 = c.V0 & 1023;
c.V0 = c.V0 - 512;
c.V0 = c.V0 & 4095;
c.V1 = a.ReadU32(c.S4 + 100);
c.A0 = (uint)(2148007936);
c.A0 = c.A0 + 28652;
a.WriteU16(c.S4 + 132, (ushort)(c.V0));
// Shift-add computes index * 52 (3, 12, 13, then 52 times), so S0 is the index-th 52-byte record
// of the array at A0. It becomes both the head (124) and the current record (128).
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = a.ReadU16(c.S4 + 48);
c.S0 = c.V0 + c.A0;
a.WriteU32(c.S4 + 124, c.S0);
a.WriteU32(c.S4 + 128, c.S0);
c.V1 = c.V1 >> 8;
if(c.S0 == 0) {
a.WriteU16(c.S4 + 144, (ushort)(c.V1));
}
else {
a.WriteU16(c.S4 + 144, (ushort)(c.V1));
c.T2 = 26;
c.T1 = 404;
c.T0 = 208;
c.A3 = 192;
c.A2 = 240;
// Walks the chain through the next pointer at offset 0. S5 cycles 0 to 5 and resets at 6, giving
// byte pairs S5*16-112 and S5*16-96: S5 = 0 truncates to 144 and 160, S5 = 5 to 224 and 240.
c.V0 = c.S5 << 4;
while(true) {
Interrupts.Poll(c, m);
c.V1 = c.V0 - 112;
c.V0 = c.V0 - 96;
a.WriteU16(c.S0 + 26, (ushort)(c.T2));
a.WriteU16(c.S0 + 14, (ushort)(c.T1));
a.WriteU8(c.S0 + 24, (byte)(c.V1));
a.WriteU8(c.S0 + 12, (byte)(c.V1));
a.WriteU8(c.S0 + 48, (byte)(c.V0));
a.WriteU8(c.S0 + 36, (byte)(c.V0));
a.WriteU8(c.S0 + 37, (byte)(c.T0));
a.WriteU8(c.S0 + 13, (byte)(c.T0));
a.WriteU8(c.S0 + 49, (byte)(c.A3));
a.WriteU8(c.S0 + 25, (byte)(c.A3));
c.V0 = a.ReadU16(c.S4 + 2);
a.WriteU16(c.S0 + 8, (ushort)(c.V0));
c.V0 = a.ReadU16(c.S4 + 6);
a.WriteU16(c.S0 + 10, (ushort)(c.V0));
c.V0 = a.ReadU16(c.S4 + 2);
a.WriteU16(c.S0 + 32, (ushort)(c.V0));
c.A1 = a.ReadU16(c.S4 + 2);
a.WriteU8(c.S0 + 6, (byte)(c.A2));
a.WriteU8(c.S0 + 5, (byte)(c.A2));
a.WriteU8(c.S0 + 4, (byte)(c.A2));
// Bytes 4 to 6 hold one value, and the word at 4 is copied to 16, 28 and 40 so all four slots
// match.
c.V0 = a.ReadU32(c.S0 + 4);
c.V1 = a.ReadU32(c.S0 + 4);
c.A0 = a.ReadU32(c.S0 + 4);
c.S5 = c.S5 + 1;
a.WriteU16(c.S0 + 34, (ushort)(c.A1));
a.WriteU32(c.S0 + 16, c.V0);
a.WriteU32(c.S0 + 28, c.V1);
a.WriteU32(c.S0 + 40, c.A0);
c.V1 = a.ReadU16(c.S4 + 36);
c.V0 = 8;
a.WriteU16(c.S0 + 50, (ushort)(c.V0));
c.V0 = ((int)(c.S5) < 6) ? 1u : 0u;
a.WriteU16(c.S0 + 38, (ushort)(c.V1));
c.S0 = a.ReadU32(c.S0);
if(c.V0 == 0) {
c.S5 = 0;
}
if(c.S0 == 0) break;
c.V0 = c.S5 << 4;
}
c.V0 = c.S5 << 4;
}
// The head gets the entity coordinates at 8,10 and 32,34. Its offset 22 is read before being
// overwritten, so the new 22 is the old value minus 16, while 46 is the new 34 minus 16.
c.S0 = a.ReadU32(c.S4 + 124);
c.V0 = a.ReadU16(c.S4 + 2);
a.WriteU16(c.S0 + 8, (ushort)(c.V0));
c.V1 = a.ReadU16(c.S4 + 6);
c.V0 = a.ReadU16(c.S0 + 22);
c.A0 = a.ReadU16(c.S0 + 8);
c.V0 = c.V0 - 16;
a.WriteU16(c.S0 + 10, (ushort)(c.V1));
a.WriteU16(c.S0 + 20, (ushort)(c.A0));
a.WriteU16(c.S0 + 22, (ushort)(c.V0));
c.V0 = a.ReadU16(c.S4 + 2);
a.WriteU16(c.S0 + 32, (ushort)(c.V0));
c.V0 = a.ReadU16(c.S4 + 6);
c.V1 = a.ReadU16(c.S0 + 32);
a.WriteU16(c.S0 + 34, (ushort)(c.V0));
c.V0 = a.ReadU16(c.S0 + 34);
a.WriteU16(c.S0 + 44, (ushort)(c.V1));
c.V0 = c.V0 - 16;
a.WriteU16(c.S0 + 46, (ushort)(c.V0));
if(c.S0 == 0) {
a.WriteU32(c.S4 + 128, c.S0);
}
else {
// A second pass resets the current record to the head and overwrites the first pass's 240 bytes
// with 128. It also sets 404 at 14 and 8 at 50, and copies entity offset 36 to 38.
a.WriteU32(c.S4 + 128, c.S0);
c.A3 = 404;
c.A1 = 128;
c.A2 = 8;
do {
Interrupts.Poll(c, m);
a.WriteU8(c.S0 + 6, (byte)(c.A1));
a.WriteU8(c.S0 + 5, (byte)(c.A1));
a.WriteU8(c.S0 + 4, (byte)(c.A1));
c.V0 = a.ReadU32(c.S0 + 4);
c.V1 = a.ReadU32(c.S0 + 4);
c.A0 = a.ReadU32(c.S0 + 4);
a.WriteU16(c.S0 + 14, (ushort)(c.A3));
a.WriteU32(c.S0 + 16, c.V0);
a.WriteU32(c.S0 + 28, c.V1);
a.WriteU32(c.S0 + 40, c.A0);
c.V0 = a.ReadU16(c.S4 + 36);
a.WriteU16(c.S0 + 50, (ushort)(c.A2));
a.WriteU16(c.S0 + 38, (ushort)(c.V0));
c.S0 = a.ReadU32(c.S0);
} while(c.S0 != 0);
}
// Advance to step 1 and clear the countdown at 136 that gates heading updates.
c.V0 = a.ReadU16(c.S4 + 44);
a.WriteU16(c.S4 + 136, (ushort)(0));
goto L_800A49F4;
}
// Step 1 adds up to two records per call. dx and dy run from the current record's point at 32,34
// to offsets 2,6 of the entity in S6, both taken as signed 16-bit.
c.S5 = 0;
do {
Interrupts.Poll(c, m);
c.S0 = a.ReadU32(c.S4 + 128);
c.S2 = a.ReadU16(c.S4 + 132);
c.V0 = a.ReadU16(c.S6 + 2);
c.A1 = a.ReadU16(c.S6 + 6);
c.A0 = a.ReadU16(c.S0 + 32);
c.V1 = a.ReadU16(c.S0 + 34);
c.V0 = c.V0 - c.A0;
c.A0 = c.A1 - c.V1;
c.V0 = c.V0 << 16;
c.A1 = (uint)((int)c.V0 >> 16);
if((int)c.A1 >= 0) {
c.V1 = c.A1;
}
else {
c.V1 = c.A1;
c.V1 = 0 - c.V1;
}
// Being within 8 on both axes ends tracking, since L_800A488C advances the step to 2. S3 becomes 1
// only when both distances are under 64.
c.V0 = ((int)(c.V1) < 8) ? 1u : 0u;
if(c.V0 == 0) {
c.S3 = 0;
}
else {
c.S3 = 0;
c.V0 = c.A0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
if((int)c.V0 < 0) {
c.V0 = 0 - c.V0;
}
c.V0 = ((int)(c.V0) < 8) ? 1u : 0u;
if(c.V0 != 0) goto L_800A488C;
}
c.V0 = ((int)(c.V1) < 64) ? 1u : 0u;
if(c.V0 == 0) {
c.V0 = c.A0 << 16;
}
else {
c.V0 = c.A0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
if((int)c.V0 < 0) {
c.V0 = 0 - c.V0;
}
c.V0 = ((int)(c.V0) < 64) ? 1u : 0u;
c.S3 = c.V0;
}
// The turn step at 134 is recomputed only when the countdown at 136 is zero. The countdown is then
// reloaded to 2 when near, else 4, and drops once per record, so re-aiming happens every second or
// fourth record.
c.V0 = (uint)((short)a.ReadU16(c.S4 + 136));
if(c.V0 != 0) {
c.V0 = 4;
}
else {
c.V0 = 4;
c.S1 = c.S3 & 255;
if(c.S1 == 0) {
a.WriteU16(c.S4 + 136, (ushort)(c.V0));
}
else {
a.WriteU16(c.S4 + 136, (ushort)(c.V0));
c.V0 = 2;
a.WriteU16(c.S4 + 136, (ushort)(c.V0));
}
c.A0 = c.A0 << 16;
c.A0 = (uint)((int)c.A0 >> 16);
c.A0 = 0 - c.A0;
c.RA = (uint)(2149350644);
// ratan2 receives -dy and dx, flipping the y sign; the current heading is subtracted and the
// result goes through the two range checks below.
SoTN_main.ratan2(c, m);
c.A0 = c.V0 - c.S2;
c.V0 = c.A0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = ((int)(c.V0) < 2049) ? 1u : 0u;
if(c.V0 != 0) {
c.V1 = c.A0;
}
else {
c.V1 = c.A0;
c.V0 = 4096;
c.V1 = c.V0 - c.A0;
}
c.V0 = c.V1 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = ((int)(c.V0) < -2048) ? 1u : 0u;
if(c.V0 != 0) {
c.V1 = c.V1 + 4096;
}
// Turn step is half the difference when near and a quarter otherwise, rounded toward zero by
// adding the sign bit or 3 before shifting: -5 halves to -2, and -7 quarters to -1.
if(c.S1 != 0) {
c.V0 = c.V1 << 16;
}
else {
c.V0 = c.V1 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
if((int)c.V0 >= 0) {
c.V1 = c.V0 >> 2;
goto L_800A461C;
}
c.V1 = c.V0 >> 2;
c.V0 = c.V0 + 3;
c.V1 = c.V0 >> 2;
goto L_800A461C;
}
c.V1 = (uint)((int)c.V0 >> 16);
c.V0 = c.V0 >> 31;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 >> 1;
L_800A461C:
a.WriteU16(c.S4 + 134, (ushort)(c.V1));
}
c.V0 = a.ReadU16(c.S4 + 134);
c.S1 = c.S2 + c.V0;
c.V0 = c.S3 & 255;
// Away from the target, a jitter of 384 - (rand & 3) * 256 is added, giving +384, +128, -128 or
// -384. The heading is then kept in 12 bits.
if(c.V0 != 0) {
c.S2 = c.S1;
}
else {
c.S2 = c.S1;
c.RA = (uint)(2149350784);
SoTN_main.rand(c, m);
c.V1 = c.S1 + 384;
c.V0 = c.V0 & 3;
c.V0 = c.V0 << 8;
c.S2 = c.V1 - c.V0;
}
c.S1 = c.S2 & 4095;
// The next record becomes the new segment, and an exhausted chain advances to step 2. The segment
// starts at the current record's point (word 32 to 8) and edge point (word 44 to 20).
c.S3 = a.ReadU32(c.S0);
if(c.S3 == 0) {
c.S2 = c.S1;
goto L_800A488C;
}
c.S2 = c.S1;
c.V0 = a.ReadU32(c.S0 + 32);
a.WriteU32(c.S3 + 8, c.V0);
c.V0 = a.ReadU32(c.S0 + 44);
c.A0 = c.S1;
a.WriteU32(c.S3 + 20, c.V0);
a.WriteU16(c.S4 + 132, (ushort)(c.S2));
a.WriteU32(c.S4 + 128, c.S3);
c.RA = (uint)(2149350856);
// The end point lies 12 units along the heading: rcos and rsin are scaled by 4096, so *12 >> 12
// gives 12 at heading 0. The y term is subtracted to match the -dy given to ratan2.
SoTN_main.rcos(c, m);
c.A0 = c.S1;
c.S0 = c.V0 << 1;
c.S0 = c.S0 + c.V0;
c.S0 = c.S0 << 2;
c.S0 = (uint)((int)c.S0 >> 12);
c.RA = (uint)(2149350880);
SoTN_main.rsin(c, m);
// The edge point sits perpendicular to the heading (minus 1024, a quarter of 4096) at width 16 - 4
// * offset 48, masked to a byte, so offset 48 = 2 gives width 8.
c.S1 = c.S1 - 1024;
c.S1 = c.S1 << 16;
c.S1 = (uint)((int)c.S1 >> 16);
c.V1 = a.ReadU16(c.S3 + 8);
c.A0 = c.S1;
c.S0 = c.S0 + c.V1;
c.V1 = c.V0 << 1;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V0 = a.ReadU16(c.S3 + 10);
c.V1 = (uint)((int)c.V1 >> 12);
a.WriteU16(c.S3 + 32, (ushort)(c.S0));
c.V0 = c.V0 - c.V1;
a.WriteU16(c.S3 + 34, (ushort)(c.V0));
c.V1 = a.ReadU16(c.S4 + 48);
c.V0 = 16;
c.V1 = c.V1 << 2;
c.S2 = c.V0 - c.V1;
c.RA = (uint)(2149350956);
SoTN_main.rcos(c, m);
c.S2 = c.S2 & 255;
long productCos = (long)(int)c.S2 * (long)(int)c.V0;
c.LO = (uint)productCos;
c.HI = (uint)(productCos >> 32);
c.A0 = c.S1;
c.S0 = c.LO;
c.S0 = (uint)((int)c.S0 >> 12);
c.RA = (uint)(2149350980);
SoTN_main.rsin(c, m);
long productSin = (long)(int)c.S2 * (long)(int)c.V0;
c.LO = (uint)productSin;
c.HI = (uint)(productSin >> 32);
c.V1 = a.ReadU16(c.S3 + 32);
c.S0 = c.S0 + c.V1;
c.V1 = a.ReadU16(c.S3 + 34);
c.V0 = 6;
a.WriteU16(c.S3 + 50, (ushort)(c.V0));
a.WriteU16(c.S3 + 44, (ushort)(c.S0));
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 12);
c.V1 = c.V1 - c.V0;
a.WriteU16(c.S3 + 46, (ushort)(c.V1));
c.V0 = a.ReadU16(c.S4 + 136);
// The countdown at 136 drops once per record, and S5 limits this loop to two records per call.
c.S5 = c.S5 + 1;
c.V0 = c.V0 - 1;
a.WriteU16(c.S4 + 136, (ushort)(c.V0));
c.V0 = ((int)(c.S5) < 2) ? 1u : 0u;
} while(c.V0 != 0);
goto L_800A4B08;
L_800A3E64:
c.V0 = a.ReadU16(c.S4 + 46);
if(c.V0 == 0) {
c.S0 = a.ReadU32(c.S4 + 124);
if(c.S0 == 0) {
c.V0 = 351;
}
else {
c.V0 = 351;
do {
Interrupts.Poll(c, m);
a.WriteU16(c.S0 + 14, (ushort)(c.V0));
c.S0 = a.ReadU32(c.S0);
} while(c.S0 != 0);
}
c.V0 = a.ReadU16(c.S4 + 46);
c.V0 = c.V0 + 1;
a.WriteU16(c.S4 + 46, (ushort)(c.V0));
goto L_800A4B08;
}
c.S0 = a.ReadU32(c.S4 + 124);
if(c.S0 == 0) {
c.A2 = 404;
}
else {
c.A2 = 404;
c.A1 = 96;
do {
Interrupts.Poll(c, m);
a.WriteU8(c.S0 + 6, (byte)(c.A1));
a.WriteU8(c.S0 + 5, (byte)(c.A1));
a.WriteU8(c.S0 + 4, (byte)(c.A1));
c.V0 = a.ReadU32(c.S0 + 4);
c.V1 = a.ReadU32(c.S0 + 4);
c.A0 = a.ReadU32(c.S0 + 4);
a.WriteU16(c.S0 + 14, (ushort)(c.A2));
a.WriteU32(c.S0 + 16, c.V0);
a.WriteU32(c.S0 + 28, c.V1);
a.WriteU32(c.S0 + 40, c.A0);
c.S0 = a.ReadU32(c.S0);
} while(c.S0 != 0);
}
c.V0 = a.ReadU16(c.S4 + 44);
a.WriteU16(c.S4 + 46, (ushort)(0));
goto L_800A49F4;
L_800A488C:
c.V0 = a.ReadU16(c.S4 + 44);
L_800A49F4:
c.V0 = c.V0 + 1;
a.WriteU16(c.S4 + 44, (ushort)(c.V0));
goto L_800A4B08;
L_800A3F6C:
c.S0 = a.ReadU32(c.S4 + 124);
if(c.S0 == 0) {
c.S2 = 1;
}
else {
c.S2 = 1;
c.A0 = c.S0;
while(true) {
Interrupts.Poll(c, m);
c.A1 = 4;
c.RA = (uint)(2149351272);
BO6_PrimDecreaseBrightness(c, m);
c.V0 = c.V0 & 255;
if(c.V0 == 0) {
c.S2 = c.S2 & 1;
}
else {
c.S2 = c.S2 & 1;
c.S2 = 0;
}
c.S0 = a.ReadU32(c.S0);
if(c.S0 == 0) break;
c.A0 = c.S0;
}
c.A0 = c.S0;
}
c.V0 = c.S2 & 255;
if(c.V0 == 0) goto L_800A4B08;
c.S0 = a.ReadU32(c.S4 + 124);
if(c.S0 == 0) {
c.V0 = 8;
}
else {
c.V0 = 8;
do {
Interrupts.Poll(c, m);
a.WriteU16(c.S0 + 50, (ushort)(c.V0));
c.S0 = a.ReadU32(c.S0);
} while(c.S0 != 0);
}
L_800A4AD8:
c.A0 = c.S4;
c.RA = (uint)(2149351360);
DestroyEntity_bo6(c, m);
L_800A4B08:
c.RA = a.ReadU32(c.SP + 44);
c.S6 = a.ReadU32(c.SP + 40);
c.S5 = a.ReadU32(c.SP + 36);
c.S4 = a.ReadU32(c.SP + 32);
c.S3 = a.ReadU32(c.SP + 28);
c.S2 = a.ReadU32(c.SP + 24);
c.S1 = a.ReadU32(c.SP + 20);
c.S0 = a.ReadU32(c.SP + 16);
c.SP = c.SP + 48;
}
/// <summary>
/// Step 0 sets up the entity and moves to step 1; step 1 moves it each call until its counter at
/// 124 reaches 39; other steps do nothing.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void BO6_RicEntityVibhutiCrashCloud(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
c.SP = c.SP - 32;
a.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 24, c.RA);
a.WriteU32(c.SP + 16, c.S0);
c.V1 = a.ReadU16(c.S1 + 44);
if(c.V1 == 0) {
c.V0 = 1;
}
else {
c.V0 = 1;
if(c.V1 != c.V0) goto L_800648B4;
goto L_800648E8;
}
// Calls through the global pointer with A0 = 4 and A1 = 1. A sign-extended result of -1 is stored
// at 100 and destroys the entity.
c.A0 = 4;
c.V0 = (uint)(2147745792);
c.V0 = a.ReadU32(c.V0 - 14408);
c.A1 = 1;
c.RA = (uint)(2149351480);
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V1 = uint.MaxValue;
if(c.V0 == c.V1) {
a.WriteU32(c.S1 + 100, c.V0);
goto L_800648BC;
}
a.WriteU32(c.S1 + 100, c.V0);
// Position words 0 and 4 come from words 132 and 136 of the entity at offset 140, and offset 20
// comes from that entity's 16-bit field at 140.
c.V1 = a.ReadU32(c.S1 + 140);
c.V0 = (uint)(142606336);
a.WriteU32(c.S1 + 52, c.V0);
c.V0 = a.ReadU32(c.V1 + 132);
c.V1 = a.ReadU32(c.S1 + 140);
a.WriteU32(c.S1, c.V0);
c.V0 = a.ReadU32(c.V1 + 136);
c.V1 = a.ReadU32(c.S1 + 140);
c.A0 = 536870912;
a.WriteU32(c.S1 + 4, c.V0);
c.V0 = a.ReadU32(c.S1 + 52);
c.A1 = a.ReadU16(c.V1 + 140);
c.V1 = 8;
a.WriteU8(c.S1 + 25, (byte)(c.V1));
a.WriteU8(c.S1 + 70, (byte)(c.V1));
a.WriteU8(c.S1 + 71, (byte)(c.V1));
// Sets bit 536870912 in the flags written just above at offset 52.
c.V0 = c.V0 | c.A0;
a.WriteU32(c.S1 + 52, c.V0);
c.V0 = 100;
a.WriteU16(c.S1 + 90, (ushort)(c.V0));
c.V0 = 14;
a.WriteU16(c.S1 + 84, (ushort)(c.V0));
c.V0 = 33182;
a.WriteU16(c.S1 + 22, (ushort)(c.V0));
c.V0 = (uint)(2149056512);
c.V0 = c.V0 + 10708;
a.WriteU32(c.S1 + 76, c.V0);
c.V0 = 48;
a.WriteU8(c.S1 + 24, (byte)(c.V0));
c.V0 = 96;
a.WriteU8(c.S1 + 108, (byte)(c.V0));
a.WriteU16(c.S1 + 20, (ushort)(c.A1));
c.RA = (uint)(2149351632);
SoTN_main.rand(c, m);
// S0 is the rand remainder by 512, rounded toward zero through the +511 bias for negative values,
// plus 768: rand 1000 gives 488, then heading 1256.
if((int)c.V0 >= 0) {
c.S0 = c.V0;
}
else {
c.S0 = c.V0;
c.S0 = c.V0 + 511;
}
c.S0 = (uint)((int)c.S0 >> 9);
c.S0 = c.S0 << 9;
c.S0 = c.V0 - c.S0;
c.S0 = c.S0 + 768;
c.A0 = c.S0;
c.RA = (uint)(2149351668);
// Velocity is rcos << 5 at offset 8 and the negated rsin << 5 at offset 12, so a positive sine
// decreases the coordinate at 4.
SoTN_main.rcos(c, m);
c.A0 = c.S0;
c.V0 = c.V0 << 5;
a.WriteU32(c.S1 + 8, c.V0);
c.RA = (uint)(2149351684);
SoTN_main.rsin(c, m);
c.V0 = c.V0 << 5;
c.V1 = a.ReadU16(c.S1 + 44);
c.V0 = 0 - c.V0;
a.WriteU32(c.S1 + 12, c.V0);
c.V1 = c.V1 + 1;
a.WriteU16(c.S1 + 44, (ushort)(c.V1));
goto L_800648B4;
L_800648E8:
c.V0 = a.ReadU16(c.S1 + 124);
c.V0 = c.V0 + 1;
a.WriteU16(c.S1 + 124, (ushort)(c.V0));
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = ((int)(c.V0) < 39) ? 1u : 0u;
if(c.V0 != 0) goto L_800648A8;
L_800648BC:
c.A0 = c.S1;
c.RA = (uint)(2149351756);
DestroyEntity_bo6(c, m);
goto L_800648B4;
L_800648A8:
c.V0 = a.ReadU32(c.S1);
c.A0 = a.ReadU32(c.S1 + 8);
c.V1 = a.ReadU32(c.S1 + 4);
c.A1 = a.ReadU32(c.S1 + 12);
c.V0 = c.V0 + c.A0;
c.V1 = c.V1 + c.A1;
a.WriteU32(c.S1, c.V0);
a.WriteU32(c.S1 + 4, c.V1);
L_800648B4:
c.RA = a.ReadU32(c.SP + 24);
c.S1 = a.ReadU32(c.SP + 20);
c.S0 = a.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
}
}
