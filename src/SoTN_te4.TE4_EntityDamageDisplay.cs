/*
 * Builds and animates an entity that shows the value at its +48 as up to four decimal digits, and
 * creates entities from layout records. TE4_EntityDamageDisplay runs a state machine kept in the
 * entity's halfword at +44. State 0 splits the value into digits, asks a dispatched call for a
 * chain of records at a 52-byte stride, and fills one record per digit. State 1 moves and resizes
 * that chain on each call until the countdown at +132 reaches zero and the entity is destroyed.
 * TE4_CreateEntityWhenInVerticalRange filters a layout record by its Y coordinate and flag bits,
 * picks an entity slot, and hands both to TE4_CreateEntityFromLayout.
 */
namespace Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
public static partial class SoTN_te4 {
/// <summary>
/// Expects A0 to point at the entity. S0 keeps that pointer and S2 keeps its +126 address, so both
/// survive the calls made here. S0, S1, S2 and RA are saved in the 32-byte frame and restored at
/// L_800E4700, which every path reaches.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_EntityDamageDisplay(CpuContext c, IMemory m) {
PSMemory p = (PSMemory) m;
c.SP = c.SP - 32;
p.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
p.WriteU32(c.SP + 28, c.RA);
p.WriteU32(c.SP + 24, c.S2);
p.WriteU32(c.SP + 20, c.S1);
// When the halfword at +136 is nonzero, each call first copies the word at 0x80070000+11912 into
// +0 and the word at +11916, less 0x100000, into +4.
c.V0 = p.ReadU16(c.S0 + 136);
if(c.V0 == 0x0000) {
    c.V1 = 0xFFF00000;
    goto L_800E4040;
}
c.V1 = 0xFFF00000;
c.V0 = 0x80070000;
c.V0 = p.ReadU32(c.V0 + 11912);
p.WriteU32(c.S0, c.V0);
c.V0 = 0x80070000;
c.V0 = p.ReadU32(c.V0 + 11916);
c.V0 = c.V0 + c.V1;
p.WriteU32(c.S0 + 4, c.V0);
L_800E4040:
c.V1 = p.ReadU16(c.S0 + 44);
if(c.V1 == 0x0000) {
    c.V0 = 0x0001;
} else {
c.V0 = 0x0001;
if(c.V1 == c.V0) {
    c.V0 = 0xFFFF;
    goto L_800E4044;
}
c.V0 = 0xFFFF;
goto L_800E4700;
}
// +46 counts calls spent in state 0, and reaching 9 destroys the entity. A nonzero +46 skips the
// digit split and only retries the record request at L_800E4138.
c.V1 = p.ReadU16(c.S0 + 46);
c.V0 = 0x0009;
if(c.V1 == c.V0) {
    goto L_800E4478;
}
c.S1 = p.ReadU16(c.S0 + 48);
if(c.V1 != 0x0000) {
    c.S2 = c.S0 + 126;
    goto L_800E4138;
}
c.S2 = c.S0 + 126;
// TE4_InitializeEntity runs only when +46 is zero. S1 holds the value from +48 across that call.
c.A0 = 0x80180000;
c.A0 = c.A0 + 2348;
c.RA = 0x801BFCD4;
TE4_InitializeEntity(c, m); 
c.V1 = c.S1 & 0xFFFF;
c.V0 = 0xC000;
if(c.V1 == c.V0) {
    p.WriteU16(c.S0 + 44, 0);
} else {
p.WriteU16(c.S0 + 44, 0);
// Multiplying by 0x10624DD3 and shifting the high word right by 6 divides by 1000. The shifts
// below rebuild 1000 times the quotient, so T0 keeps the remainder. For 0x04D2 (1234), +128 gets 1
// and T0 becomes 234.
c.V0 = 0x10620000;
c.V0 = c.V0 | 0x4DD3;
c.A2 = c.S1 & 0x3FFF;
ulong multResultA = (ulong)c.A2 * (ulong)c.V0;
c.LO = (uint)multResultA;
c.HI = (uint)(multResultA>>32);
c.V0 = c.HI;
c.A0 = c.V0 >> 6;
c.A1 = c.A0 & 0xFFFF;
// +124 counts records to draw and +126 counts digits shown. A zero digit is counted only when +126
// is already nonzero.
if(c.A1 == 0x0000) {
    c.V0 = c.A1 << 5;
    goto L_800E40B8;
}
c.V0 = c.A1 << 5;
c.V0 = p.ReadU16(c.S0 + 124);
c.V1 = p.ReadU16(c.S0 + 126);
c.V0 = c.V0 + 1;
c.V1 = c.V1 + 1;
p.WriteU16(c.S0 + 124, (ushort) c.V0);
p.WriteU16(c.S0 + 126, (ushort) c.V1);
c.V0 = c.A1 << 5;
L_800E40B8:
c.V0 = c.V0 - c.A1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A1;
c.V0 = c.V0 << 3;
c.T0 = c.A2 - c.V0;
// 0x51EB851F with a shift of 5 divides by 100, and 100 times the result is subtracted. 234 gives 2
// at +129 and leaves 34.
c.V1 = 0x51EB0000;
c.V1 = c.V1 | 0x851F;
c.V0 = c.T0 & 0xFFFF;
ulong multResultB = (ulong)c.V0 * (ulong)c.V1;
c.LO = (uint)multResultB;
c.HI = (uint)(multResultB>>32);
p.WriteU8(c.S0 + 128, (byte) c.A0);
c.V0 = c.HI;
c.A0 = c.V0 >> 5;
c.V0 = c.A0 & 0xFFFF;
if(c.V0 != 0x0000) {
    goto L_800E40E0;
}
c.V0 = p.ReadU16(c.S0 + 126);
if(c.V0 == 0x0000) {
    c.V1 = c.A0 & 0xFFFF;
    goto L_800E40EC;
}
c.V1 = c.A0 & 0xFFFF;
L_800E40E0:
c.V0 = p.ReadU16(c.S0 + 124);
c.V1 = p.ReadU16(c.S0 + 126);
c.V0 = c.V0 + 1;
c.V1 = c.V1 + 1;
p.WriteU16(c.S0 + 124, (ushort) c.V0);
p.WriteU16(c.S0 + 126, (ushort) c.V1);
c.V1 = c.A0 & 0xFFFF;
L_800E40EC:
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 3;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.T0 = c.T0 - c.V0;
// 0xCCCCCCCD with a shift of 3 divides by 10. 34 puts 3 at +130 and 4 at +131.
c.V1 = 0xCCCD0000;
c.V1 = c.V1 | 0xCCCD;
c.V0 = c.T0 & 0xFFFF;
ulong multResultC = (ulong)c.V0 * (ulong)c.V1;
c.LO = (uint)multResultC;
c.HI = (uint)(multResultC>>32);
p.WriteU8(c.S0 + 129, (byte) c.A0);
c.V0 = c.HI;
c.A0 = c.V0 >> 3;
c.V0 = c.A0 & 0xFFFF;
if(c.V0 == 0x0000) {
    c.V0 = p.ReadU16(c.S2);
    if(c.V0 == 0x0000) {
    goto L_800E41F0;
}
}
c.V0 = p.ReadU16(c.S0 + 124);
c.V0 = c.V0 + 1;
p.WriteU16(c.S0 + 124, (ushort) c.V0);
c.V0 = p.ReadU16(c.S2);
c.V0 = c.V0 + 1;
p.WriteU16(c.S2, (ushort) c.V0);
L_800E41F0:
c.V0 = p.ReadU16(c.S0 + 124);
c.V1 = c.A0 & 0xFFFF;
p.WriteU8(c.S0 + 130, (byte) c.A0);
c.V0 = c.V0 + 1;
p.WriteU16(c.S0 + 124, (ushort) c.V0);
c.V0 = c.V1 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 1;
c.T0 = c.T0 - c.V0;
c.V1 = p.ReadU16(c.S2);
c.V0 = c.S1 & 0x4000;
c.V1 = c.V1 + 1;
p.WriteU16(c.S2, (ushort) c.V1);
// Bit 0x4000 adds one more to +124 but not to +126, which leaves room for the prefix record filled
// in the loop.
if(c.V0 == 0x0000) {
    p.WriteU8(c.S0 + 131, (byte) c.T0);
    goto L_800E4138;
}
p.WriteU8(c.S0 + 131, (byte) c.T0);
}
c.V0 = p.ReadU16(c.S0 + 124);
c.V0 = c.V0 + 1;
p.WriteU16(c.S0 + 124, (ushort) c.V0);
L_800E4138:
c.V0 = 0x80040000;
c.V0 = p.ReadU32(c.V0 - 14668);
c.A1 = p.ReadU16(c.S0 + 124);
c.A0 = 4;
c.RA = 0x801BFE5C;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); 
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
if(c.A0 == 0x0000) {
    c.V0 = c.A0 << 1;
    goto L_800E4070;
}
// The index times 52 (3, 12, 13, 52 through the shifts) plus 0x80080000+27292 gives the first
// record. The index is kept at +100 for state 1, and bit 0x800000 is set in +52.
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V1 = 0x80080000;
c.V1 = c.V1 + 27292;
c.A3 = c.V0 + c.V1;
c.T2 = 0x0000;
c.V0 = p.ReadU32(c.S0 + 52);
c.V1 = 0x800000;
p.WriteU32(c.S0 + 100, c.A0);
c.A0 = 4;
c.V0 = c.V0 | c.V1;
p.WriteU32(c.S0 + 52, c.V0);
// A0 = 4 minus +126 is the first digit byte to draw, and T0 = -2 times +126 is the first X offset,
// which steps by 4. With two digits, drawing starts at +130 with offsets -4 and 0.
c.V1 = p.ReadU16(c.S2);
c.V0 = p.ReadU16(c.S2);
c.A0 = c.A0 - c.V1;
c.V0 = c.V0 << 1;
if(c.A3 == 0x0000) {
    c.T0 = 0x0000 - c.V0;
    goto L_800E445C;
}
c.T0 = 0x0000 - c.V0;
c.T5 = c.S1 & 0xC000;
c.T1 = 0x004A;
c.A2 = 0x0052;
c.T3 = 0x0005;
c.T4 = 0xFFFFFFF0;
c.V1 = c.S1 & 0x4000;
c.V0 = c.T2 & 0xFFFF;
// Walks the chain through the next-record word at offset 0. While T2 is 0, flags 0xC000 or 0x4000
// fill the current record as a prefix and advance. With neither flag, A3 stays on the same record,
// so the first digit uses it.
while(true) {
ZalriVel.Runtime.Interrupts.Poll(c, m); 
if(c.V0 != 0x0000) {
    c.V0 = 0xC000;
} else {
c.V0 = 0xC000;
if(c.T5 != c.V0) {
    c.T2 = c.T2 + 1;
} else {
c.T2 = c.T2 + 1;
c.V0 = 0x0043;
p.WriteU8(c.A3 + 36, (byte) c.V0);
p.WriteU8(c.A3 + 12, (byte) c.V0);
c.V0 = 0x0059;
p.WriteU8(c.A3 + 48, (byte) c.V0);
p.WriteU8(c.A3 + 24, (byte) c.V0);
c.V0 = 0x000B;
p.WriteU8(c.A3 + 25, (byte) c.T1);
p.WriteU8(c.A3 + 13, (byte) c.T1);
p.WriteU8(c.A3 + 49, (byte) c.A2);
p.WriteU8(c.A3 + 37, (byte) c.A2);
p.WriteU16(c.A3 + 28, (ushort) c.V0);
p.WriteU16(c.A3 + 30, (ushort) c.T3);
p.WriteU16(c.A3 + 16, 0x0000);
p.WriteU16(c.A3 + 18, (ushort) c.T4);
goto L_800E43A8;
}
if(c.V1 == 0x0000) {
    c.V0 = 0x0020;
    goto L_800E4448;
}
c.V0 = 0x0020;
p.WriteU8(c.A3 + 36, (byte) c.V0);
p.WriteU8(c.A3 + 12, (byte) c.V0);
c.V0 = 0x0042;
p.WriteU8(c.A3 + 48, (byte) c.V0);
p.WriteU8(c.A3 + 24, (byte) c.V0);
c.V0 = 0x0011;
p.WriteU16(c.A3 + 28, (ushort) c.V0);
c.V0 = 0xFFFFFFE8;
p.WriteU8(c.A3 + 25, (byte) c.T1);
p.WriteU8(c.A3 + 13, (byte) c.T1);
p.WriteU8(c.A3 + 49, (byte) c.A2);
p.WriteU8(c.A3 + 37, (byte) c.A2);
p.WriteU16(c.A3 + 30, (ushort) c.T3);
p.WriteU16(c.A3 + 16, 0x0000);
p.WriteU16(c.A3 + 18, (ushort) c.V0);
goto L_800E43A8;
}
// Digit records get offsets T0 and -16 at +16/+18. Their +28/+30 are 3 and 5 with flag 0x4000, or
// 0x17 and 0 without it.
p.WriteU16(c.A3 + 16, (ushort) c.T0);
if(c.V1 == 0x0000) {
p.WriteU16(c.A3 + 18, (ushort) c.T4);
} else {
p.WriteU16(c.A3 + 18, (ushort) c.T4);
c.V0 = 0x0003;
p.WriteU16(c.A3 + 28, (ushort) c.V0);
p.WriteU16(c.A3 + 30, (ushort) c.T3);
goto L_800E439C;
}
c.V0 = 0x0017;
p.WriteU16(c.A3 + 28, (ushort) c.V0);
p.WriteU16(c.A3 + 30, 0x0000);
L_800E439C:
c.V0 = c.A0 & 0xFFFF;
c.V0 = c.S0 + c.V0;
c.V0 = p.ReadU8(c.V0 + 128);
if(c.V0 == 0x0000) {
    c.V0 = c.V0 << 3;
} else {
c.V0 = c.V0 << 3;
c.A1 = c.V0 + 24;
c.V0 = c.V0 + 30;
p.WriteU8(c.A3 + 36, (byte) c.A1);
p.WriteU8(c.A3 + 12, (byte) c.A1);
goto L_800E4414;
}
c.V0 = 0x68;
p.WriteU8(c.A3 + 36, (byte) c.V0);
p.WriteU8(c.A3 + 12, (byte) c.V0);
c.V0 = 0x6E;
L_800E4414:
p.WriteU8(c.A3 + 48, (byte) c.V0);
p.WriteU8(c.A3 + 24, (byte) c.V0);
c.T0 = c.T0 + 4;
c.A0 = c.A0 + 1;
c.V0 = 0x0040;
p.WriteU8(c.A3 + 25, (byte) c.V0);
p.WriteU8(c.A3 + 13, (byte) c.V0);
c.V0 = 0x0049;
p.WriteU8(c.A3 + 49, (byte) c.V0);
p.WriteU8(c.A3 + 37, (byte) c.V0);
L_800E43A8:
c.V0 = 0x001A;
p.WriteU16(c.A3 + 26, (ushort) c.V0);
c.V0 = 0x01F8;
p.WriteU16(c.A3 + 38, (ushort) c.V0);
c.V0 = 0x0008;
p.WriteU16(c.A3 + 50, (ushort) c.V0);
c.A3 = p.ReadU32(c.A3);
L_800E4448:
if(c.A3 == 0x0000) {
    break;
}
c.V0 = c.T2 & 0xFFFF;
}
c.V0 = c.T2 & 0xFFFF;
L_800E445C:
c.V0 = p.ReadU16(c.S0 + 44);
c.V1 = 0x0040;
p.WriteU16(c.S0 + 46, 0);
p.WriteU16(c.S0 + 132, (ushort) c.V1);
c.V0 = c.V0 + 1;
p.WriteU16(c.S0 + 44, (ushort) c.V0);
L_800E4070:
c.V0 = p.ReadU16(c.S0 + 46);
c.V0 = c.V0 + 1;
p.WriteU16(c.S0 + 46, (ushort) c.V0);
goto L_800E4700;
L_800E4044:
c.V1 = p.ReadU16(c.S0 + 132);
c.A0 = c.V1 + c.V0;
c.V0 = c.A0;
p.WriteU16(c.S0 + 132, (ushort) c.V0);
c.V0 = c.V0 & 0xFFFF;
if(c.V0 != 0x0000) {
goto L_800E4484;
}
L_800E4478:
c.A0 = c.S0;
c.RA = 0x801C0078;
TE4_DestroyEntity(c, m); 
goto L_800E4700;
L_800E4484:
c.V1 = p.ReadU32(c.S0 + 100);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 0x80080000;
c.V1 = c.V1 + 27292;
c.A3 = c.V0 + c.V1;
// Bits 14–15 of +48 give V1 = 0, 2, 4 or 6. That is ORed with the parity of the new countdown to
// pick one of eight halfwords at 0x80180000+4180, which goes into each record's +14. A V1 of 0 or
// 4 takes the loop at L_800E45C0.
c.V1 = p.ReadU16(c.S0 + 48);
c.V0 = c.A0 & 0x1;
c.V1 = c.V1 >> 13;
c.V1 = c.V1 & 0x6;
c.V0 = c.V1 | c.V0;
c.V0 = c.V0 << 1;
c.At = 0x80180000;
c.At = c.At + c.V0;
c.T0 = p.ReadU16(c.At + 4180);
if(c.V1 == 0x0000) {
    c.V0 = 0x0004;
    goto L_800E45C0;
}
c.V0 = 0x0004;
if(c.V1 == c.V0) {
    goto L_800E45C0;
}
if(c.A3 == 0x0000) {
    goto L_800E45A8;
}
c.T1 = 0xFFFF;
// With bit 14 set, +28/+30 grow by one while the countdown is at least 0x3C, hold from 0x38 to
// 0x3B, and shrink by one below 0x38.
do {
ZalriVel.Runtime.Interrupts.Poll(c, m); 
c.V1 = p.ReadU16(c.S0 + 132);
c.V0 = (uint)(c.V1 < 0x003C ? 1 : 0);
if(c.V0 != 0x0000) {
    c.V0 = (uint)(c.V1 < 0x0038 ? 1 : 0);
} else {
c.V0 = (uint)(c.V1 < 0x0038 ? 1 : 0);
c.V0 = p.ReadU16(c.A3 + 28);
c.V1 = p.ReadU16(c.A3 + 30);
c.V0 = c.V0 + 1;
c.V1 = c.V1 + 1;
goto L_800E4568;
}
if(c.V0 != 0x0000) {
    goto L_800E4590;
}
c.V0 = p.ReadU16(c.A3 + 28);
c.V1 = p.ReadU16(c.A3 + 30);
c.V0 = c.V0 + c.T1;
c.V1 = c.V1 + c.T1;
L_800E4568:
p.WriteU16(c.A3 + 28, (ushort) c.V0);
p.WriteU16(c.A3 + 30, (ushort) c.V1);
L_800E4590:
c.V1 = p.ReadU16(c.S0 + 2);
c.A2 = p.ReadU16(c.S0 + 6);
c.V0 = p.ReadU16(c.A3 + 16);
c.A1 = p.ReadU16(c.A3 + 28);
c.A0 = p.ReadU16(c.A3 + 28);
c.V1 = c.V1 + c.V0;
c.A1 = c.V1 - c.A1;
c.A0 = c.A0 + c.V1;
c.V0 = p.ReadU16(c.A3 + 18);
c.V1 = p.ReadU16(c.A3 + 30);
p.WriteU16(c.A3 + 14, (ushort) c.T0);
p.WriteU16(c.A3 + 32, (ushort) c.A1);
p.WriteU16(c.A3 + 8, (ushort) c.A1);
p.WriteU16(c.A3 + 44, (ushort) c.A0);
p.WriteU16(c.A3 + 20, (ushort) c.A0);
c.A2 = c.A2 + c.V0;
c.V0 = p.ReadU16(c.A3 + 30);
c.V1 = c.V1 + c.A2;
p.WriteU16(c.A3 + 46, (ushort) c.V1);
p.WriteU16(c.A3 + 34, (ushort) c.V1);
c.V0 = c.A2 - c.V0;
p.WriteU16(c.A3 + 22, (ushort) c.V0);
p.WriteU16(c.A3 + 10, (ushort) c.V0);
// +50 becomes 0x13 once the countdown is below 6, and 2 before that.
c.V0 = p.ReadU16(c.S0 + 132);
c.V0 = (uint)(c.V0 < 0x0006 ? 1 : 0);
if(c.V0 != 0x0000) {
    c.V0 = 0x0013;
} else {
c.V0 = 0x0013;
c.V0 = 0x0002;
}
p.WriteU16(c.A3 + 50, (ushort) c.V0);
c.A3 = p.ReadU32(c.A3);
} while(c.A3 != 0x0000);
L_800E45A8:
c.V0 = p.ReadU16(c.S0 + 136);
if(c.V0 != 0x0000) {
    goto L_800E4700;
}
goto L_800E4680;
L_800E45C0:
if(c.A3 != 0x0000) {
do {
ZalriVel.Runtime.Interrupts.Poll(c, m);
// Without bit 14, +28 shrinks while it is at least 4 and +30 grows while it is below 10, settling
// at 3 and 10.
c.V0 = p.ReadU16(c.A3 + 28);
c.V0 = (uint)(c.V0 < 0x0004 ? 1 : 0);
if(c.V0 == 0x0000) {
    c.V0 = p.ReadU16(c.A3 + 28);
    c.V0 = c.V0 - 1;
    p.WriteU16(c.A3 + 28, (ushort) c.V0);
}
c.V0 = p.ReadU16(c.A3 + 30);
c.V0 = (uint)(c.V0 < 0x000A ? 1 : 0);
if(c.V0 != 0x0000) {
    c.V0 = p.ReadU16(c.A3 + 30);
    c.V0 = c.V0 + 1;
    p.WriteU16(c.A3 + 30, (ushort) c.V0);
}
// The top edge is +6 plus +18 minus (+30 - 5), and the bottom edge adds +30 to the top. +32/+44
// sit 3 either side of the X centre.
c.A1 = p.ReadU16(c.S0 + 2);
c.A0 = p.ReadU16(c.S0 + 6);
c.V1 = p.ReadU16(c.A3 + 18);
c.V0 = p.ReadU16(c.A3 + 30);
c.A2 = p.ReadU16(c.A3 + 30);
p.WriteU16(c.A3 + 14, (ushort) c.T0);
c.A0 = c.A0 + c.V1;
c.V0 = c.V0 - 5;
c.A0 = c.A0 - c.V0;
c.A2 = c.A2 + c.A0;
c.V0 = p.ReadU16(c.A3 + 16);
c.V1 = p.ReadU16(c.A3 + 28);
p.WriteU16(c.A3 + 22, (ushort) c.A0);
p.WriteU16(c.A3 + 10, (ushort) c.A0);
p.WriteU16(c.A3 + 46, (ushort) c.A2);
p.WriteU16(c.A3 + 34, (ushort) c.A2);
c.A1 = c.A1 + c.V0;
c.V0 = p.ReadU16(c.A3 + 28);
c.V1 = c.A1 + c.V1;
p.WriteU16(c.A3 + 20, (ushort) c.V1);
c.V0 = c.A1 - c.V0;
p.WriteU16(c.A3 + 8, (ushort) c.V0);
c.V0 = c.A1 - 3;
c.A1 = c.A1 + 3;
p.WriteU16(c.A3 + 32, (ushort) c.V0);
p.WriteU16(c.A3 + 44, (ushort) c.A1);
c.V0 = p.ReadU16(c.S0 + 132);
c.V0 = (uint)(c.V0 < 0x0006 ? 1 : 0);
if(c.V0 != 0x0000) {
    c.V0 = 0x0013;
} else {
c.V0 = 0x0013;
c.V0 = 0x0002;
}
p.WriteU16(c.A3 + 50, (ushort) c.V0);
c.A3 = p.ReadU32(c.A3);
} while(c.A3 != 0x0000);
}
L_800E4680:
c.V0 = p.ReadU32(c.S0 + 4);
c.V1 = 0xFFFF8000;
c.V0 = c.V0 + c.V1;
p.WriteU32(c.S0 + 4, c.V0);
L_800E4700:
c.RA = p.ReadU32(c.SP + 28);
c.S2 = p.ReadU32(c.SP + 24);
c.S1 = p.ReadU32(c.SP + 20);
c.S0 = p.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
}
/// <summary>
/// Expects A0 = entity slot and A1 = layout record. TE4_DestroyEntity runs on the slot first, and
/// S1 keeps the record across that call.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_CreateEntityFromLayout(CpuContext c, IMemory m) {
PSMemory p = (PSMemory) m;
c.SP = c.SP - 32;
p.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
p.WriteU32(c.SP + 20, c.S1);
p.WriteU32(c.SP + 24, c.RA);
c.S1 = c.A1;
c.RA = 0x801C02FC;
TE4_DestroyEntity(c, m); 
// The low 10 bits of record +4 pick the word from 0x80180000+1876 that goes into +40, and bits
// 10–12 go to +104. For 0x1C05 these are 5 and 7.
c.V0 = p.ReadU16(c.S1 + 4);
c.V0 = c.V0 & 0x3FF;
p.WriteU16(c.S0 + 38, (ushort) c.V0);
c.V0 = p.ReadU16(c.S0 + 38);
c.V0 = c.V0 << 2;
c.At = 0x80180000;
c.At = c.At + c.V0;
c.V0 = p.ReadU32(c.At + 1876);
p.WriteU32(c.S0 + 40, c.V0);
// +2 and +6 are record +0 and +2 less the halfwords at 0x80070000+11070 and +11074. A Y of 300
// with 256 there gives 44.
c.V0 = p.ReadU16(c.S1);
c.V1 = 0x80070000;
c.V1 = p.ReadU16(c.V1 + 11070);
c.V0 = c.V0 - c.V1;
p.WriteU16(c.S0 + 2, (ushort) c.V0);
c.V0 = p.ReadU16(c.S1 + 2);
c.V1 = 0x80070000;
c.V1 = p.ReadU16(c.V1 + 11074);
c.V0 = c.V0 - c.V1;
p.WriteU16(c.S0 + 6, (ushort) c.V0);
c.V0 = p.ReadU16(c.S1 + 8);
p.WriteU16(c.S0 + 48, (ushort) c.V0);
c.V0 = p.ReadU16(c.S1 + 6);
c.V0 = c.V0 >> 8;
p.WriteU16(c.S0 + 50, (ushort) c.V0);
c.V0 = p.ReadU16(c.S1 + 4);
c.V0 = c.V0 >> 10;
c.V0 = c.V0 & 0x7;
p.WriteU16(c.S0 + 104, (ushort) c.V0);
c.RA = p.ReadU32(c.SP + 24);
c.S1 = p.ReadU32(c.SP + 20);
c.S0 = p.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
}
/// <summary>
/// Runs WidescreenPatch.CreateEntityWhenInVerticalRangeWide through PreHook first and skips the
/// rest when it returns false.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m) {
if(!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
TE4_CreateEntityWhenInVerticalRange_Impl(c, m);
}
/// <summary>
/// Expects A0 = layout record. The window runs from the halfword at 0x80070000+11074 minus 0x40,
/// clamped to 0 when negative as a 16-bit value, to that halfword plus 288. It is compared signed
/// against record +2, so 100 gives 36..388 and 40 gives 0..328.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE4_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m) {
PSMemory p = (PSMemory) m;
c.SP = c.SP - 24;
c.V1 = 0x80070000;
c.V1 = p.ReadU16(c.V1 + 11074);
c.A1 = c.A0;
p.WriteU32(c.SP + 16, c.RA);
c.V0 = c.V1 - 0x0040;
c.A0 = c.V0;
c.V0 = c.V0 << 16;
if((int)c.V0 >= 0) {
    c.A2 = c.V1 + 288;
    goto L_800E4E1C;
}
c.A2 = c.V1 + 288;
c.A0 = 0x0000;
L_800E4E1C:
c.V1 = (uint)(short)p.ReadU16(c.A1 + 2);
c.V0 = c.A0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
if(c.V0 != 0x0000) {
    c.V0 = c.A2 << 16;
    goto L_800E4EB0;
}
c.V0 = c.A2 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if(c.V0 != 0x0000) {
    goto L_800E4EB0;
}
// Bits 13–15 of record +4 decide the case. 0 creates only when the slot's +38 is zero, 0xA000
// creates in every case, and all others, 0x8000 included, skip.
c.V0 = p.ReadU16(c.A1 + 4);
c.V1 = c.V0 & 0xE000;
c.V0 = 0x8000;
if(c.V1 == c.V0) {
    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
    goto L_800E4EB0;
}
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if(c.V0 == 0x0000) {
    if(c.V1 != 0x0000) {
    goto L_800E4EB0;
}
} else {
c.V0 = 0xA000;
if(c.V1 != c.V0) {
    goto L_800E4EB0;
}
goto L_800E4E88;
}
// The slot is 0x80070000+23944 plus 188 times the record's byte at +6 (3, 48, 47, 188 through the
// shifts).
c.V1 = p.ReadU8(c.A1 + 6);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 4;
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 << 2;
c.V1 = 0x80070000;
c.V1 = c.V1 + 23944;
c.A0 = c.V0 + c.V1;
c.V0 = p.ReadU16(c.A0 + 38);
if(c.V0 != 0x0000) {
    goto L_800E4EB0;
}
goto L_800E4EA0;
L_800E4E88:
c.V0 = p.ReadU8(c.A1 + 6);
c.A0 = c.V0 << 1;
c.A0 = c.A0 + c.V0;
c.A0 = c.A0 << 4;
c.A0 = c.A0 - c.V0;
c.A0 = c.A0 << 2;
c.V0 = 0x80070000;
c.V0 = c.V0 + 23944;
c.A0 = c.A0 + c.V0;
L_800E4EA0:
c.RA = 0x801C04AC;
TE4_CreateEntityFromLayout(c, m); 
L_800E4EB0:
c.RA = p.ReadU32(c.SP + 16);
c.SP = c.SP + 24;
}
}
