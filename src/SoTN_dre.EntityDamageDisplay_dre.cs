/*
 * Routines that run on a shared register context and the memory cast to PSMemory; each one that
 * uses the stack saves its S registers and RA there and restores them before returning. The
 * damage-number routine is a per-frame state machine keyed by the halfword at +44. Step 0 splits a
 * value into decimal digits and fills a chain of 52-byte records obtained through a dispatched
 * call. Step 1 animates that chain until a countdown at +132 ends and the entity is destroyed. The
 * vertical range check picks a 188-byte entity slot for a layout record and passes both to the
 * layout constructor, which clears the entity and copies record fields into it.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_dre {
    [MethodImpl(MethodImplOptions.NoInlining)] // For setting a breakpoint; the lack of inlining ensures the symbol exists and is hittable.
    public static void EntityDamageDisplay_dre(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
// S0, S1, S2 and RA are stored in this 32-byte frame and reloaded at L13, the single exit, so
// every path has to reach L13 to keep SP balanced.
c.SP = c.SP - 32u;
ps.WriteU32(c.SP + 16u, c.S0);
c.S0 = c.A0;
ps.WriteU32(c.SP + 28u, c.RA);
ps.WriteU32(c.SP + 24u, c.S2);
ps.WriteU32(c.SP + 20u, c.S1);
// When the halfword at +136 is nonzero, the words at 0x80070000+13272 and +13276 are copied to +0
// and +4. The second has 0xFFF00000 added first, which subtracts 0x100000 with 32-bit wraparound.
c.V0 = ps.ReadU16(c.S0 + 136u);
if (c.V0 == 0) {
c.V1 = 4293918720u;
}
else {
c.V1 = 4293918720u;
c.V0 = 2147942400u;
c.V0 = ps.ReadU32(c.V0 + 13272u);
ps.WriteU32(c.S0 + 0u, c.V0);
c.V0 = 2147942400u;
c.V0 = ps.ReadU32(c.V0 + 13276u);
c.V0 = c.V0 + c.V1;
ps.WriteU32(c.S0 + 4u, c.V0);
}
// The halfword at +44 is the step: 0 runs setup below, 1 jumps to L7 with V0 = 65535 as a
// decrement, and any other value returns unchanged.
c.V1 = ps.ReadU16(c.S0 + 44u);
if (c.V1 == 0) {
c.V0 = 1u;
}
else {
c.V0 = 1u;
if (c.V1 == c.V0) {
c.V0 = 65535u;
goto L7;
}
c.V0 = 65535u;
goto L13;
}
// The halfword at +46 counts setup attempts, and at 9 the entity is destroyed through L8. A
// nonzero count skips the digit work and only retries the call at L2.
c.V1 = ps.ReadU16(c.S0 + 46u);
c.V0 = 9u;
if (c.V1 == c.V0) {
goto L8;
}
// S1 keeps the parameter at +48 for the rest of the call: bits 0-13 hold the number and bits 14
// and 15 are flags tested below.
c.S1 = ps.ReadU16(c.S0 + 48u);
if (c.V1 != 0) {
c.S2 = c.S0 + 126u;
}
else {
c.S2 = c.S0 + 126u;
// S2 already points at the digit counter +126; it is an S register, so it survives this call.
c.A0 = 2149056512u;
c.A0 = c.A0 + 1208u;
c.RA = 2149156212u;
InitializeEntity_dre(c, m);
c.V1 = c.S1 & 65535u;
c.V0 = 49152u;
// A parameter of exactly 0xC000 (both flags, value 0) produces no digits and only raises +124
// below.
if (c.V1 == c.V0) {
ps.WriteU16(c.S0 + 44u, (ushort)0);
}
else {
ps.WriteU16(c.S0 + 44u, (ushort)0);
// A multiply-high by 0x10624DD3 followed by a shift of 6 yields value / 1000. The remainder step
// below multiplies the quotient back by ((q*32 - q)*4 + q)*8 = 1000, so 1234 gives 1 and leaves
// 234.
c.V0 = 274857984u;
c.V0 = c.V0 | 19923u;
c.A2 = c.S1 & 16383u;
ulong product = (ulong)c.A2 * (ulong)c.V0;
c.LO = (uint)product;
c.HI = (uint)(product >> 32);
c.V0 = c.HI;
c.A0 = c.V0 >> 6;
c.A1 = c.A0 & 65535u;
// A nonzero thousands digit raises both +124 and +126. Later digits count only when nonzero or
// once +126 is nonzero, so leading zeros are skipped while +126 is still zero.
if (c.A1 == 0) {
c.V0 = c.A1 << 5;
}
else {
c.V0 = c.A1 << 5;
c.V0 = ps.ReadU16(c.S0 + 124u);
c.V1 = ps.ReadU16(c.S0 + 126u);
c.V0 = c.V0 + 1u;
c.V1 = c.V1 + 1u;
ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
ps.WriteU16(c.S0 + 126u, (ushort)c.V1);
c.V0 = c.A1 << 5;
}
c.V0 = c.V0 - c.A1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A1;
c.V0 = c.V0 << 3;
c.T0 = c.A2 - c.V0;
// 0x51EB851F with a shift of 5 divides by 100, so 234 gives hundreds 2 in byte +129 and remainder
// 34.
c.V1 = 1374355456u;
c.V1 = c.V1 | 34079u;
c.V0 = c.T0 & 65535u;
ulong product2 = (ulong)c.V0 * (ulong)c.V1;
c.LO = (uint)product2;
c.HI = (uint)(product2 >> 32);
// Digit bytes are +128 (thousands) through +131 (ones). The thousands byte can reach 16, because
// the value can be up to 16383.
ps.WriteU8(c.S0 + 128u, (byte)c.A0);
c.V0 = c.HI;
c.A0 = c.V0 >> 5;
c.V0 = c.A0 & 65535u;
if (c.V0 == 0) {
c.V0 = ps.ReadU16(c.S0 + 126u);
if (c.V0 == 0) {
c.V1 = c.A0 & 65535u;
goto L0;
}
c.V1 = c.A0 & 65535u;
}
c.V0 = ps.ReadU16(c.S0 + 124u);
c.V1 = ps.ReadU16(c.S0 + 126u);
c.V0 = c.V0 + 1u;
c.V1 = c.V1 + 1u;
ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
ps.WriteU16(c.S0 + 126u, (ushort)c.V1);
c.V1 = c.A0 & 65535u;
L0:
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 3;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.T0 = c.T0 - c.V0;
// 0xCCCCCCCD with a shift of 3 divides by 10, so 34 gives tens 3 in +130 and ones 4 in +131.
c.V1 = 3435921408u;
c.V1 = c.V1 | 52429u;
c.V0 = c.T0 & 65535u;
ulong product3 = (ulong)c.V0 * (ulong)c.V1;
c.LO = (uint)product3;
c.HI = (uint)(product3 >> 32);
ps.WriteU8(c.S0 + 129u, (byte)c.A0);
c.V0 = c.HI;
c.A0 = c.V0 >> 3;
c.V0 = c.A0 & 65535u;
if (c.V0 == 0) {
c.V0 = ps.ReadU16(c.S2);
if (c.V0 == 0) {
goto L1;
}
}
c.V0 = ps.ReadU16(c.S0 + 124u);
c.V0 = c.V0 + 1u;
ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
c.V0 = ps.ReadU16(c.S2);
c.V0 = c.V0 + 1u;
ps.WriteU16(c.S2, (ushort)c.V0);
L1:
c.V0 = ps.ReadU16(c.S0 + 124u);
c.V1 = c.A0 & 65535u;
ps.WriteU8(c.S0 + 130u, (byte)c.A0);
c.V0 = c.V0 + 1u;
ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
c.V0 = c.V1 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 1;
c.T0 = c.T0 - c.V0;
c.V1 = ps.ReadU16(c.S2);
c.V0 = c.S1 & 16384u;
c.V1 = c.V1 + 1u;
ps.WriteU16(c.S2, (ushort)c.V1);
// With flag 0x4000 set, +124 gets one count beyond the digits; the loop below fills one extra
// first record in that case.
if (c.V0 == 0) {
ps.WriteU8(c.S0 + 131u, (byte)c.T0);
goto L2;
}
ps.WriteU8(c.S0 + 131u, (byte)c.T0);
}
c.V0 = ps.ReadU16(c.S0 + 124u);
c.V0 = c.V0 + 1u;
ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
}
L2:
c.V0 = 2147745792u;
c.V0 = ps.ReadU32(c.V0 - 14408u);
c.A1 = ps.ReadU16(c.S0 + 124u);
c.A0 = 4u;
c.RA = 2149156604u;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
if (c.A0 == 0) {
c.V0 = c.A0 << 1;
}
else {
// The record address is 0x80097000+28652 + index*52, computed as ((i*3)*4+i)*4, so index 2 gives
// base+104. The index is kept at +100 for step 1, and bit 0x800000 is set in the word at +52.
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 28652u;
c.A3 = c.V0 + c.V1;
c.T2 = 0u;
c.V0 = ps.ReadU32(c.S0 + 52u);
c.V1 = 8388608u;
ps.WriteU32(c.S0 + 100u, c.A0);
c.A0 = 4u;
c.V0 = c.V0 | c.V1;
ps.WriteU32(c.S0 + 52u, c.V0);
// A0 = 4 - digit count picks the first digit byte past the leading zeros. T0 = -2*count starts the
// offsets, which then rise by 4 per digit, so two digits get -4 and 0.
c.V1 = ps.ReadU16(c.S2);
c.V0 = ps.ReadU16(c.S2);
c.A0 = c.A0 - c.V1;
c.V0 = c.V0 << 1;
if (c.A3 == 0) {
c.T0 = 0u - c.V0;
}
else {
c.T0 = 0u - c.V0;
// T2 is zero only on the first pass. The chain is followed through each record's word at +0 until
// it is zero.
c.T5 = c.S1 & 49152u;
c.T1 = 74u;
c.A2 = 82u;
c.T3 = 5u;
c.T4 = 4294967280u;
c.V1 = c.S1 & 16384u;
c.V0 = c.T2 & 65535u;
while (true) {
Interrupts.Poll(c, m);
if (c.V0 != 0) {
c.V0 = 49152u;
}
else {
c.V0 = 49152u;
// First record with both flags set: bytes 67/89 and 74/82, +28 = 11, +30 = 5, offsets (0,-16).
if (c.T5 != c.V0) {
c.T2 = c.T2 + 1u;
}
else {
c.T2 = c.T2 + 1u;
c.V0 = 67u;
ps.WriteU8(c.A3 + 36u, (byte)c.V0);
ps.WriteU8(c.A3 + 12u, (byte)c.V0);
c.V0 = 89u;
ps.WriteU8(c.A3 + 48u, (byte)c.V0);
ps.WriteU8(c.A3 + 24u, (byte)c.V0);
c.V0 = 11u;
ps.WriteU8(c.A3 + 25u, (byte)c.T1);
ps.WriteU8(c.A3 + 13u, (byte)c.T1);
ps.WriteU8(c.A3 + 49u, (byte)c.A2);
ps.WriteU8(c.A3 + 37u, (byte)c.A2);
ps.WriteU16(c.A3 + 28u, (ushort)c.V0);
ps.WriteU16(c.A3 + 30u, (ushort)c.T3);
ps.WriteU16(c.A3 + 16u, (ushort)0);
ps.WriteU16(c.A3 + 18u, (ushort)c.T4);
goto L5;
}
// With neither flag, the first record receives nothing. L6 keeps A3 on the same record, which T2
// now marks as a digit record.
if (c.V1 == 0) {
c.V0 = 32u;
goto L6;
}
// Flag 0x4000 alone: bytes 32/66 and 74/82, +28 = 17, +30 = 5, offsets (0,-24).
c.V0 = 32u;
ps.WriteU8(c.A3 + 36u, (byte)c.V0);
ps.WriteU8(c.A3 + 12u, (byte)c.V0);
c.V0 = 66u;
ps.WriteU8(c.A3 + 48u, (byte)c.V0);
ps.WriteU8(c.A3 + 24u, (byte)c.V0);
c.V0 = 17u;
ps.WriteU16(c.A3 + 28u, (ushort)c.V0);
c.V0 = 4294967272u;
ps.WriteU8(c.A3 + 25u, (byte)c.T1);
ps.WriteU8(c.A3 + 13u, (byte)c.T1);
ps.WriteU8(c.A3 + 49u, (byte)c.A2);
ps.WriteU8(c.A3 + 37u, (byte)c.A2);
ps.WriteU16(c.A3 + 30u, (ushort)c.T3);
ps.WriteU16(c.A3 + 16u, (ushort)0);
ps.WriteU16(c.A3 + 18u, (ushort)c.V0);
goto L5;
}
// Digit record: +16 takes the running offset and +18 takes -16. +28/+30 become 3 and 5 with flag
// 0x4000, else 23 and 0.
ps.WriteU16(c.A3 + 16u, (ushort)c.T0);
if (c.V1 == 0) {
ps.WriteU16(c.A3 + 18u, (ushort)c.T4);
}
else {
ps.WriteU16(c.A3 + 18u, (ushort)c.T4);
c.V0 = 3u;
ps.WriteU16(c.A3 + 28u, (ushort)c.V0);
ps.WriteU16(c.A3 + 30u, (ushort)c.T3);
goto L3;
}
c.V0 = 23u;
ps.WriteU16(c.A3 + 28u, (ushort)c.V0);
ps.WriteU16(c.A3 + 30u, (ushort)0);
L3:
c.V0 = c.A0 & 65535u;
c.V0 = c.S0 + c.V0;
c.V0 = ps.ReadU8(c.V0 + 128u);
if (c.V0 == 0) {
c.V0 = c.V0 << 3;
}
else {
c.V0 = c.V0 << 3;
c.A1 = c.V0 + 24u;
c.V0 = c.V0 + 30u;
ps.WriteU8(c.A3 + 36u, (byte)c.A1);
ps.WriteU8(c.A3 + 12u, (byte)c.A1);
goto L4;
}
c.V0 = 104u;
ps.WriteU8(c.A3 + 36u, (byte)c.V0);
ps.WriteU8(c.A3 + 12u, (byte)c.V0);
c.V0 = 110u;
L4:
ps.WriteU8(c.A3 + 48u, (byte)c.V0);
ps.WriteU8(c.A3 + 24u, (byte)c.V0);
c.T0 = c.T0 + 4u;
c.A0 = c.A0 + 1u;
c.V0 = 64u;
ps.WriteU8(c.A3 + 25u, (byte)c.V0);
ps.WriteU8(c.A3 + 13u, (byte)c.V0);
c.V0 = 73u;
ps.WriteU8(c.A3 + 49u, (byte)c.V0);
ps.WriteU8(c.A3 + 37u, (byte)c.V0);
L5:
c.V0 = 26u;
ps.WriteU16(c.A3 + 26u, (ushort)c.V0);
c.V0 = 504u;
ps.WriteU16(c.A3 + 38u, (ushort)c.V0);
c.V0 = 8u;
ps.WriteU16(c.A3 + 50u, (ushort)c.V0);
c.A3 = ps.ReadU32(c.A3);
L6:
if (c.A3 == 0) {
break;
}
c.V0 = c.T2 & 65535u;
}
c.V0 = c.T2 & 65535u;
}
// Setup ends here: +46 is cleared and then raised to 1 below, the +132 countdown starts at 64, and
// +44 moves to step 1.
c.V0 = ps.ReadU16(c.S0 + 44u);
c.V1 = 64u;
ps.WriteU16(c.S0 + 46u, (ushort)0);
ps.WriteU16(c.S0 + 132u, (ushort)c.V1);
c.V0 = c.V0 + 1u;
ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
}
c.V0 = ps.ReadU16(c.S0 + 46u);
c.V0 = c.V0 + 1u;
ps.WriteU16(c.S0 + 46u, (ushort)c.V0);
goto L13;
L7:
c.V1 = ps.ReadU16(c.S0 + 132u);
c.A0 = c.V1 + c.V0;
c.V0 = c.A0;
ps.WriteU16(c.S0 + 132u, (ushort)c.V0);
c.V0 = c.V0 & 65535u;
if (c.V0 != 0) {
goto L9;
}
L8:
c.A0 = c.S0;
c.RA = 2149157144u;
DestroyEntity_dre(c, m);
goto L13;
L9:
c.V1 = ps.ReadU32(c.S0 + 100u);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 28652u;
c.A3 = c.V0 + c.V1;
// The table index combines the +48 flag bits 14-15, moved to bits 1-2 (0, 2, 4 or 6), with the
// countdown's low bit. T0 therefore alternates between two halfwords of the table at
// 0x80180000+3416 on successive frames.
c.V1 = ps.ReadU16(c.S0 + 48u);
c.V0 = c.A0 & 1u;
c.V1 = c.V1 >> 13;
c.V1 = c.V1 & 6u;
c.V0 = c.V1 | c.V0;
c.V0 = c.V0 << 1;
c.At = 2149056512u;
c.At = c.At + c.V0;
c.T0 = ps.ReadU16(c.At + 3416u);
// Flag 0x4000 (values 2 and 6) uses the first loop; values 0 and 4 fall to the loop at 450.
if (c.V1 == 0) {
c.V0 = 4u;
}
else {
c.V0 = 4u;
if (c.V1 != c.V0) {
if (c.A3 != 0) {
c.T1 = 65535u;
do {
Interrupts.Poll(c, m);
// Countdown 63-60 grows +28/+30 by one per frame, 59-56 shrinks them by one (adding 0xFFFF), and
// below 56 leaves them unchanged.
c.V1 = ps.ReadU16(c.S0 + 132u);
c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
if (c.V0 != 0) {
c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
}
else {
c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
c.V0 = ps.ReadU16(c.A3 + 28u);
c.V1 = ps.ReadU16(c.A3 + 30u);
c.V0 = c.V0 + 1u;
c.V1 = c.V1 + 1u;
goto L10;
}
if (c.V0 != 0) {
goto L11;
}
c.V0 = ps.ReadU16(c.A3 + 28u);
c.V1 = ps.ReadU16(c.A3 + 30u);
c.V0 = c.V0 + c.T1;
c.V1 = c.V1 + c.T1;
L10:
ps.WriteU16(c.A3 + 28u, (ushort)c.V0);
ps.WriteU16(c.A3 + 30u, (ushort)c.V1);
L11:
c.V1 = ps.ReadU16(c.S0 + 2u);
c.A2 = ps.ReadU16(c.S0 + 6u);
c.V0 = ps.ReadU16(c.A3 + 16u);
c.A1 = ps.ReadU16(c.A3 + 28u);
c.A0 = ps.ReadU16(c.A3 + 28u);
c.V1 = c.V1 + c.V0;
c.A1 = c.V1 - c.A1;
c.A0 = c.A0 + c.V1;
c.V0 = ps.ReadU16(c.A3 + 18u);
c.V1 = ps.ReadU16(c.A3 + 30u);
ps.WriteU16(c.A3 + 14u, (ushort)c.T0);
ps.WriteU16(c.A3 + 32u, (ushort)c.A1);
ps.WriteU16(c.A3 + 8u, (ushort)c.A1);
ps.WriteU16(c.A3 + 44u, (ushort)c.A0);
ps.WriteU16(c.A3 + 20u, (ushort)c.A0);
c.A2 = c.A2 + c.V0;
c.V0 = ps.ReadU16(c.A3 + 30u);
c.V1 = c.V1 + c.A2;
ps.WriteU16(c.A3 + 46u, (ushort)c.V1);
ps.WriteU16(c.A3 + 34u, (ushort)c.V1);
c.V0 = c.A2 - c.V0;
ps.WriteU16(c.A3 + 22u, (ushort)c.V0);
ps.WriteU16(c.A3 + 10u, (ushort)c.V0);
// +50 is 2 while the countdown is 6 or more, and 19 for its last five frames.
c.V0 = ps.ReadU16(c.S0 + 132u);
c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
if (c.V0 != 0) {
c.V0 = 19u;
}
else {
c.V0 = 19u;
c.V0 = 2u;
}
ps.WriteU16(c.A3 + 50u, (ushort)c.V0);
c.A3 = ps.ReadU32(c.A3);
} while (c.A3 != 0);
}
// In this path the word at +4 is lowered at L12 only when +136 is zero.
c.V0 = ps.ReadU16(c.S0 + 136u);
if (c.V0 != 0) {
goto L13;
}
goto L12;
}
}
if (c.A3 != 0) {
do {
Interrupts.Poll(c, m);
// +28 shrinks by one per frame down to 3, and +30 grows by one per frame up to 10.
c.V0 = ps.ReadU16(c.A3 + 28u);
c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
if (c.V0 == 0) {
c.V0 = ps.ReadU16(c.A3 + 28u);
c.V0 = c.V0 - 1u;
ps.WriteU16(c.A3 + 28u, (ushort)c.V0);
}
c.V0 = ps.ReadU16(c.A3 + 30u);
c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
if (c.V0 != 0) {
c.V0 = ps.ReadU16(c.A3 + 30u);
c.V0 = c.V0 + 1u;
ps.WriteU16(c.A3 + 30u, (ushort)c.V0);
}
// The bottom pairs +34/+46 stay at entity +6 plus +18 plus 5, and the top pairs +10/+22 sit +30
// above them. The top spans x plus or minus +28, the bottom x plus or minus 3.
c.A1 = ps.ReadU16(c.S0 + 2u);
c.A0 = ps.ReadU16(c.S0 + 6u);
c.V1 = ps.ReadU16(c.A3 + 18u);
c.V0 = ps.ReadU16(c.A3 + 30u);
c.A2 = ps.ReadU16(c.A3 + 30u);
ps.WriteU16(c.A3 + 14u, (ushort)c.T0);
c.A0 = c.A0 + c.V1;
c.V0 = c.V0 - 5u;
c.A0 = c.A0 - c.V0;
c.A2 = c.A2 + c.A0;
c.V0 = ps.ReadU16(c.A3 + 16u);
c.V1 = ps.ReadU16(c.A3 + 28u);
ps.WriteU16(c.A3 + 22u, (ushort)c.A0);
ps.WriteU16(c.A3 + 10u, (ushort)c.A0);
ps.WriteU16(c.A3 + 46u, (ushort)c.A2);
ps.WriteU16(c.A3 + 34u, (ushort)c.A2);
c.A1 = c.A1 + c.V0;
c.V0 = ps.ReadU16(c.A3 + 28u);
c.V1 = c.A1 + c.V1;
ps.WriteU16(c.A3 + 20u, (ushort)c.V1);
c.V0 = c.A1 - c.V0;
ps.WriteU16(c.A3 + 8u, (ushort)c.V0);
c.V0 = c.A1 - 3u;
c.A1 = c.A1 + 3u;
ps.WriteU16(c.A3 + 32u, (ushort)c.V0);
ps.WriteU16(c.A3 + 44u, (ushort)c.A1);
c.V0 = ps.ReadU16(c.S0 + 132u);
c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
if (c.V0 != 0) {
c.V0 = 19u;
}
else {
c.V0 = 19u;
c.V0 = 2u;
}
ps.WriteU16(c.A3 + 50u, (ushort)c.V0);
c.A3 = ps.ReadU32(c.A3);
} while (c.A3 != 0);
}
L12:
c.V0 = ps.ReadU32(c.S0 + 4u);
c.V1 = 4294934528u;
c.V0 = c.V0 + c.V1;
ps.WriteU32(c.S0 + 4u, c.V0);
L13:
c.RA = ps.ReadU32(c.SP + 28u);
c.S2 = ps.ReadU32(c.SP + 24u);
c.S1 = ps.ReadU32(c.SP + 20u);
c.S0 = ps.ReadU32(c.SP + 16u);
c.SP = c.SP + 32u;
}

[MethodImpl(MethodImplOptions.NoInlining)] // For setting a breakpoint; the lack of inlining ensures the symbol exists and is hittable.
public static void CreateEntityFromLayout_dre(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
// S0 holds the entity and S1 the layout record, because A0 and A1 need not survive the call below.
c.SP = c.SP - 32u;
ps.WriteU32(c.SP + 16u, c.S0);
c.S0 = c.A0;
ps.WriteU32(c.SP + 20u, c.S1);
ps.WriteU32(c.SP + 24u, c.RA);
c.S1 = c.A1;
c.RA = 2149157788u;
// Runs before any field is written, with A0 still holding the entity.
DestroyEntity_dre(c, m);
// The low 10 bits of record +4 go to +38 and select a word, at index*4, from the table at
// 0x80180000+964; that word is stored at +40.
c.V0 = ps.ReadU16(c.S1 + 4u);
c.V0 = c.V0 & 1023u;
ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
c.V0 = ps.ReadU16(c.S0 + 38u);
c.V0 = c.V0 << 2;
c.At = 2149056512u;
c.At = c.At + c.V0;
c.V0 = ps.ReadU32(c.At + 964u);
ps.WriteU32(c.S0 + 40u, c.V0);
// +2 and +6 are record +0 and +2 minus the global halfwords at 0x80070000+12430 and +12434, with
// 16-bit wraparound.
c.V0 = ps.ReadU16(c.S1 + 0u);
c.V1 = 2147942400u;
c.V1 = (ushort)ps.ReadU16(c.V1 + 12430u);
c.V0 = c.V0 - c.V1;
ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
c.V0 = ps.ReadU16(c.S1 + 2u);
c.V1 = 2147942400u;
c.V1 = (ushort)ps.ReadU16(c.V1 + 12434u);
c.V0 = c.V0 - c.V1;
ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
// +48 copies record +8 whole, +50 takes the high byte of record +6, and +104 gets bits 10-12 of
// record +4.
c.V0 = ps.ReadU16(c.S1 + 8u);
ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
c.V0 = ps.ReadU16(c.S1 + 6u);
c.V0 = c.V0 >> 8;
ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
c.V0 = ps.ReadU16(c.S1 + 4u);
c.V0 = c.V0 >> 10;
c.V0 = c.V0 & 7u;
ps.WriteU16(c.S0 + 104u, (ushort)c.V0);
c.RA = ps.ReadU32(c.SP + 24u);
c.S1 = ps.ReadU32(c.SP + 20u);
c.S0 = ps.ReadU32(c.SP + 16u);
c.SP = c.SP + 32u;
}

[MethodImpl(MethodImplOptions.NoInlining)] // For setting a breakpoint; the lack of inlining ensures the symbol exists and is hittable.
public static void CreateEntityWhenInVerticalRange_dre(CpuContext c, IMemory m) {
    // When PreHook.Run returns false, the body below is skipped.
    if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
    CreateEntityWhenInVerticalRange_dre_Impl(c, m);
}

[MethodImpl(MethodImplOptions.NoInlining)] // For setting a breakpoint; the lack of inlining ensures the symbol exists and is hittable.
public static void CreateEntityWhenInVerticalRange_dre_Impl(CpuContext c, IMemory m) {
      var ps = (PSMemory)m;
// The window's low bound is the global halfword at 0x80070000+12434 minus 64, clamped to 0 when
// negative as a 16-bit value; the high bound is that halfword plus 288. So 40 gives 0..328 and 200
// gives 136..488.
c.SP = c.SP - 24u;
c.V1 = 2147942400u;
c.V1 = (ushort)ps.ReadU16(c.V1 + 12434u);
c.A1 = c.A0;
ps.WriteU32(c.SP + 16u, c.RA);
c.V0 = c.V1 - 64u;
c.A0 = c.V0;
c.V0 = c.V0 << 16;
if ((int)c.V0 >= 0) {
c.A2 = c.V1 + 288u;
}
else {
c.A2 = c.V1 + 288u;
c.A0 = 0u;
}
// Record +2 is read as signed. Values outside low..high (both bounds inclusive) return without
// creating anything.
c.V1 = (uint)(short)ps.ReadU16(c.A1 + 2u);
c.V0 = c.A0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
if (c.V0 != 0) {
c.V0 = c.A2 << 16;
}
else {
c.V0 = c.A2 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 == 0) {
// The top three bits of record +4 choose the case. 0 and 0x8000 create only if the slot's halfword
// +38 is zero, 0xA000 creates regardless, and every other value returns.
c.V0 = ps.ReadU16(c.A1 + 4u);
c.V1 = c.V0 & 57344u;
c.V0 = 32768u;
if (c.V1 == c.V0) {
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
}
else {
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 == 0) {
if (c.V1 != 0) {
goto L2;
}
}
else {
c.V0 = 40960u;
if (c.V1 != c.V0) {
goto L2;
}
goto L0;
}
// Slot = 0x80070000+25304 + byte(record +6) * 188, computed as ((b*3)*16 - b)*4, so byte 2 gives
// base+376.
c.V1 = ps.ReadU8(c.A1 + 6u);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 4;
c.V0 = c.V0 - c.V1;
c.V0 = c.V0 << 2;
c.V1 = 2147942400u;
c.V1 = c.V1 + 25304u;
c.A0 = c.V0 + c.V1;
c.V0 = ps.ReadU16(c.A0 + 38u);
if (c.V0 != 0) {
goto L2;
}
goto L1;
L0:
c.V0 = ps.ReadU8(c.A1 + 6u);
c.A0 = c.V0 << 1;
c.A0 = c.A0 + c.V0;
c.A0 = c.A0 << 4;
c.A0 = c.A0 - c.V0;
c.A0 = c.A0 << 2;
c.V0 = 2147942400u;
c.V0 = c.V0 + 25304u;
c.A0 = c.A0 + c.V0;
L1:
c.RA = 2149158220u;
CreateEntityFromLayout_dre(c, m);
}
}
}
L2:
c.RA = ps.ReadU32(c.SP + 16u);
c.SP = c.SP + 24u;
}

[MethodImpl(MethodImplOptions.NoInlining)] // For setting a breakpoint; the lack of inlining ensures the symbol exists and is hittable.
public static void CreateEntityWhenInHorizontalRange_dre(CpuContext c, IMemory m) {
    // As with the vertical wrapper, a false result from PreHook.Run skips the body.
    if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
    CreateEntityWhenInHorizontalRange_dre_Impl(c, m);
}
}
