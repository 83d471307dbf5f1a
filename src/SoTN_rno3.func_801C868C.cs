/*
 * Two per-frame handlers for an object passed in A0, each selected by the halfword state at object
 * offset 44. State 0 initializes the object and claims a chain of 52-byte records through a
 * function pointer. State 1 advances the object, and any other state makes the first handler run
 * its fading step while the second returns at once. Both store the claimed index at offset 100,
 * rebuild the chain head as a fixed base plus 52 times that index, and follow each record's next
 * pointer at offset 0. A -1 claim, a finished fade or an expired countdown ends in a call to one
 * fixed dispatch target with the object in A0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
public static partial class SoTN_rno3
{
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C868C(CpuContext c, IMemory m)
{
PSMemory memory = (PSMemory)m;
// The 56-byte frame holds RA and S0 to S6, which are reloaded at L3 before the frame is released.
c.SP = c.SP - 56;
memory.WriteU32(c.SP + 28, c.S1);
c.S1 = c.A0;
memory.WriteU32(c.SP + 52, c.RA);
memory.WriteU32(c.SP + 48, c.S6);
memory.WriteU32(c.SP + 44, c.S5);
memory.WriteU32(c.SP + 40, c.S4);
memory.WriteU32(c.SP + 36, c.S3);
memory.WriteU32(c.SP + 32, c.S2);
memory.WriteU32(c.SP + 24, c.S0);
// Offset 48 packs two fields: the low byte (S4) indexes an 8-byte table, and the high byte, left
// in place (S5, copied to S6), supplies a sign and an offset. For example, 0x0203 gives S4 = 3 and
// S5 = 0x0200.
c.S4 = memory.ReadU16(c.S1 + 48);
c.V1 = memory.ReadU16(c.S1 + 44);
c.S5 = c.S4 & 65280;
c.S4 = c.S4 & 255;
// State 0 falls through to initialization, state 1 jumps to L0, and any other state jumps to L1.
if (c.V1 != 0)
{
c.S6 = c.S5;
c.V0 = 1;
if (c.V1 != c.V0)
{
goto L1;
}
goto L0;
}
else
{
c.S6 = c.S5;
}
c.A0 = 2149056512;
c.A0 = c.A0 + 2336;
c.RA = 2149353200;
RNO3_InitializeEntity(c, m);
c.A0 = 1;
c.V0 = 2147745792;
// The function pointer loaded here is called with A0 = 1 and A1 = 1, and its result is
// sign-extended from 16 bits; -1 means nothing was claimed and leads to L2.
c.V0 = memory.ReadU32(c.V0 - 14408);
c.A1 = 1;
c.RA = 2149353224;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
c.V0 = 4294967295;
if (c.A0 == c.V0)
{
c.V0 = c.A0 << 1;
goto L2;
}
// Shift-and-add computes index times 52: 2i + i = 3i, times 4 = 12i, plus i = 13i, times 4 = 52i.
// Index 2 gives byte 104 from the base.
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V1 = 2148007936;
c.V1 = c.V1 + 28652;
c.S0 = c.V0 + c.V1;
c.S2 = memory.ReadU16(c.S1 + 2);
c.S3 = memory.ReadU16(c.S1 + 6);
c.V0 = memory.ReadU32(c.S1 + 52);
c.V1 = 8388608;
// The index is kept at offset 100 so that later calls can find the chain again at L1.
memory.WriteU32(c.S1 + 100, c.A0);
c.V0 = c.V0 | c.V1;
memory.WriteU32(c.S1 + 52, c.V0);
c.RA = 2149353304;
Random_rno3(c, m);
c.V0 = c.V0 & 3;
c.S3 = c.S3 - c.V0;
// Moving the masked high byte into bits 24 to 31 makes this test positive only when bit 15 of
// offset 48 is clear and the byte is nonzero. In that case offset 2 moves up by 0 to 3; otherwise
// it moves down.
c.V0 = c.S5 << 16;
if ((int)c.V0 > 0)
{
c.RA = 2149353332;
Random_rno3(c, m);
c.V0 = c.V0 & 3;
c.S2 = c.S2 + c.V0;
}
else
{
c.RA = 2149353352;
Random_rno3(c, m);
c.V0 = c.V0 & 3;
c.S2 = c.S2 - c.V0;
}
memory.WriteU16(c.S1 + 2, (ushort)c.S2);
if (c.S0 == 0)
{
memory.WriteU16(c.S1 + 6, (ushort)c.S3);
}
else
{
memory.WriteU16(c.S1 + 6, (ushort)c.S3);
c.A0 = 2;
c.V1 = 96;
c.A2 = 128;
c.A1 = 51;
// Every record in the chain gets the same setup, with halfwords 8 and 10 copied from the jittered
// S2 and S3 and halfword 38 set to object halfword 36 plus 2.
do
{
ZalriVel.Runtime.Interrupts.Poll(c, m);
memory.WriteU8(c.S0 + 12, (byte)c.A0);
memory.WriteU8(c.S0 + 13, (byte)c.A0);
memory.WriteU16(c.S0 + 8, (ushort)c.S2);
memory.WriteU16(c.S0 + 10, (ushort)c.S3);
memory.WriteU8(c.S0 + 4, (byte)c.V1);
memory.WriteU8(c.S0 + 5, (byte)c.V1);
memory.WriteU8(c.S0 + 6, (byte)c.A2);
c.V0 = memory.ReadU16(c.S1 + 36);
memory.WriteU16(c.S0 + 50, (ushort)c.A1);
c.V0 = c.V0 + 2;
memory.WriteU16(c.S0 + 38, (ushort)c.V0);
c.S0 = memory.ReadU32(c.S0);
}
while (c.S0 != 0);
}
// For the 0x0203 example, entry 3 at byte 24 is read, its first word is negated because 0x0200 is
// positive, and 0x200 << 4 = 8192 is added before the result is stored at offset 8.
c.A1 = c.S4 << 3;
c.At = 2149056512;
c.At = c.At + c.A1;
c.V1 = memory.ReadU32(c.At + 10960);
c.A0 = 2149056512;
c.A0 = c.A0 + 10960;
c.V0 = c.S6 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
if ((int)c.V0 > 0)
{
c.V1 = 0 - c.V1;
}
c.V0 = c.V0 << 4;
c.V0 = c.V1 + c.V0;
memory.WriteU32(c.S1 + 8, c.V0);
c.V0 = c.A0 + c.A1;
c.V1 = memory.ReadU32(c.V0 + 4);
c.V0 = 16384;
// Offset 124 holds the amount that each state-1 call subtracts from offset 12.
memory.WriteU32(c.S1 + 124, c.V0);
memory.WriteU32(c.S1 + 12, c.V1);
goto L1;
// After func_801B767C runs on the object, the word at offset 12 drops by the word at offset 124.
L0:
c.A0 = c.S1;
c.RA = 2149353536;
func_801B767C(c, m);
c.V0 = memory.ReadU32(c.S1 + 12);
c.V1 = memory.ReadU32(c.S1 + 124);
c.V0 = c.V0 - c.V1;
memory.WriteU32(c.S1 + 12, c.V0);
// Only the chain head is updated here; its halfwords 8 and 10 follow object offsets 2 and 6.
L1:
c.S2 = memory.ReadU16(c.S1 + 2);
c.V1 = memory.ReadU32(c.S1 + 100);
c.S3 = memory.ReadU16(c.S1 + 6);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 2148007936;
c.V1 = c.V1 + 28652;
c.S0 = c.V0 + c.V1;
c.V0 = memory.ReadU8(c.S0 + 6);
memory.WriteU16(c.S0 + 8, (ushort)c.S2);
// While head byte 6 is 8 or more, it drops by 8 (adding 248 wraps), bytes 4 and 5 drop by 6, and
// the call returns. Starting from 128, the byte reaches 0 after 16 passes, and the next pass falls
// into L2.
c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
if (c.V0 != 0)
{
memory.WriteU16(c.S0 + 10, (ushort)c.S3);
}
else
{
memory.WriteU16(c.S0 + 10, (ushort)c.S3);
c.V1 = memory.ReadU8(c.S0 + 5);
c.V0 = memory.ReadU8(c.S0 + 6);
c.V1 = c.V1 - 6;
c.V0 = c.V0 + 248;
memory.WriteU8(c.S0 + 6, (byte)c.V0);
memory.WriteU8(c.S0 + 5, (byte)c.V1);
memory.WriteU8(c.S0 + 4, (byte)c.V1);
goto L3;
}
// Reached on a -1 claim or once byte 6 is below 8.
L2:
c.A0 = c.S1;
c.RA = 2149353660;
Dispatcher.Call(c, m, 2149282504u);
L3:
c.RA = memory.ReadU32(c.SP + 52);
c.S6 = memory.ReadU32(c.SP + 48);
c.S5 = memory.ReadU32(c.SP + 44);
c.S4 = memory.ReadU32(c.SP + 40);
c.S3 = memory.ReadU32(c.SP + 36);
c.S2 = memory.ReadU32(c.SP + 32);
c.S1 = memory.ReadU32(c.SP + 28);
c.S0 = memory.ReadU32(c.SP + 24);
c.SP = c.SP + 56;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C88E8(CpuContext c, IMemory m)
{
PSMemory memory = (PSMemory)m;
c.SP = c.SP - 48;
memory.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A0;
memory.WriteU32(c.SP + 40, c.RA);
memory.WriteU32(c.SP + 36, c.S5);
memory.WriteU32(c.SP + 32, c.S4);
memory.WriteU32(c.SP + 28, c.S3);
memory.WriteU32(c.SP + 24, c.S2);
memory.WriteU32(c.SP + 16, c.S0);
c.S5 = memory.ReadU16(c.S1 + 2);
c.V1 = memory.ReadU16(c.S1 + 44);
c.S4 = memory.ReadU16(c.S1 + 6);
if (c.V1 != 0)
{
c.V0 = 1;
if (c.V1 != c.V0)
{
goto L5;
}
goto L0;
}
else
{
c.V0 = 1;
}
c.A0 = 2149056512;
c.A0 = c.A0 + 2336;
c.RA = 2149353792;
RNO3_InitializeEntity(c, m);
// This claim uses a different function pointer with A0 = 17 and A1 = 33.
c.A0 = 17;
c.V0 = 2147745792;
c.V0 = memory.ReadU32(c.V0 - 14368);
c.A1 = 33;
c.RA = 2149353816;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
c.V0 = 4294967295;
if (c.A0 == c.V0)
{
c.V0 = c.A0 << 1;
goto L1;
}
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V1 = 2148007936;
c.V1 = c.V1 + 28652;
c.S0 = c.V0 + c.V1;
c.S2 = 255;
c.S3 = 2;
c.V0 = 47;
// Halfword 124 is a countdown: the 47th state-1 call brings it to zero and dispatches at L1.
memory.WriteU16(c.S1 + 124, (ushort)c.V0);
c.V0 = memory.ReadU32(c.S1 + 52);
c.V1 = 8388608;
memory.WriteU32(c.S1 + 100, c.A0);
c.V0 = c.V0 | c.V1;
memory.WriteU32(c.S1 + 52, c.V0);
c.V0 = 115;
// Every record except the last gets a random start: word 28 = object word 12 minus rand()*8,
// halfword 22 = offset 6 plus 0..15, halfword 18 = offset 2 plus -16..15, and countdown 36 =
// 32..47. The last record (next pointer zero) only gets halfwords 50 and 38 before L2 blanks it.
while (true)
{
ZalriVel.Runtime.Interrupts.Poll(c, m);
memory.WriteU16(c.S0 + 50, (ushort)c.V0);
c.V0 = memory.ReadU16(c.S1 + 36);
c.V1 = memory.ReadU32(c.S0);
c.V0 = c.V0 + 2;
if (c.V1 == 0)
{
memory.WriteU16(c.S0 + 38, (ushort)c.V0);
goto L2;
}
memory.WriteU16(c.S0 + 38, (ushort)c.V0);
memory.WriteU16(c.S0 + 20, 0);
memory.WriteU16(c.S0 + 16, 0);
c.RA = 2149353940;
SoTN_main.rand(c, m);
c.V1 = memory.ReadU32(c.S1 + 12);
c.V0 = c.V0 << 3;
c.V1 = c.V1 - c.V0;
memory.WriteU32(c.S0 + 28, c.V1);
c.RA = 2149353960;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 15;
c.V0 = c.S4 + c.V0;
memory.WriteU16(c.S0 + 22, (ushort)c.V0);
c.RA = 2149353976;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 31;
c.V0 = c.S5 + c.V0;
c.V0 = c.V0 - 16;
memory.WriteU16(c.S0 + 18, (ushort)c.V0);
c.RA = 2149353996;
SoTN_main.rand(c, m);
c.V0 = c.V0 & 15;
c.V1 = memory.ReadU16(c.S0 + 18);
c.A0 = memory.ReadU16(c.S0 + 22);
c.V0 = c.V0 + 32;
memory.WriteU16(c.S0 + 36, (ushort)c.V0);
memory.WriteU8(c.S0 + 4, (byte)c.S2);
memory.WriteU8(c.S0 + 5, (byte)c.S2);
memory.WriteU8(c.S0 + 6, (byte)c.S2);
memory.WriteU8(c.S0 + 12, (byte)c.S3);
memory.WriteU8(c.S0 + 13, (byte)c.S3);
memory.WriteU16(c.S0 + 8, (ushort)c.V1);
memory.WriteU16(c.S0 + 10, (ushort)c.A0);
c.S0 = memory.ReadU32(c.S0);
c.V0 = 115;
}
L0:
c.V0 = memory.ReadU16(c.S1 + 124);
// Only the low 16 bits are tested; a nonzero value continues to L3.
c.V0 = c.V0 - 1;
memory.WriteU16(c.S1 + 124, (ushort)c.V0);
c.V0 = c.V0 << 16;
if (c.V0 != 0)
{
goto L3;
}
L1:
c.A0 = c.S1;
c.RA = 2149354092;
Dispatcher.Call(c, m, 2149282504u);
goto L5;
// The last record of the chain is blanked: byte 12 and halfwords 8 and 10 are zeroed, and 65527
// clears bit 8 of halfword 50.
L2:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = memory.ReadU16(c.S0 + 50);
memory.WriteU8(c.S0 + 12, 0);
memory.WriteU16(c.S0 + 8, 0);
memory.WriteU16(c.S0 + 10, 0);
c.V0 = c.V0 & 65527;
memory.WriteU16(c.S0 + 50, (ushort)c.V0);
goto L5;
L3:
c.V0 = memory.ReadU32(c.S1 + 100);
c.V1 = c.V0 << 1;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V0 = 2148007936;
c.V0 = c.V0 + 28652;
c.S0 = c.V1 + c.V0;
while (true)
{
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = memory.ReadU32(c.S0);
if (c.V0 == 0)
{
goto L2;
}
c.V0 = memory.ReadU16(c.S0 + 8);
c.V1 = memory.ReadU16(c.S0 + 36);
c.A0 = memory.ReadU16(c.S0 + 10);
// When countdown 36 reaches zero, bit 8 is set in halfword 50, the same bit that L2 clears.
c.V1 = c.V1 - 1;
memory.WriteU16(c.S0 + 36, (ushort)c.V1);
c.V1 = c.V1 << 16;
memory.WriteU16(c.S0 + 18, (ushort)c.V0);
if (c.V1 != 0)
{
memory.WriteU16(c.S0 + 22, (ushort)c.A0);
}
else
{
memory.WriteU16(c.S0 + 22, (ushort)c.A0);
c.V0 = memory.ReadU16(c.S0 + 50);
c.V0 = c.V0 | 8;
memory.WriteU16(c.S0 + 50, (ushort)c.V0);
}
// The word at offset 20 overlaps halfword 22, so adding word 28 each frame also changes the value
// copied to offset 10 below.
c.V0 = memory.ReadU32(c.S0 + 20);
c.V1 = memory.ReadU32(c.S0 + 28);
c.A0 = memory.ReadU32(c.S0 + 28);
c.V0 = c.V0 + c.V1;
memory.WriteU32(c.S0 + 20, c.V0);
// Word 28 shrinks by 14336 per frame until it is below -32768: from 0 it goes to -14336, -28672
// and -43008, then stays there while bytes 4 to 6 each drop by 4 (adding 252 wraps).
c.V0 = (uint)((int)c.A0 < -32768 ? 1 : 0);
if (c.V0 == 0)
{
c.V0 = c.A0 - 14336;
}
else
{
c.V0 = c.A0 - 14336;
c.V0 = memory.ReadU8(c.S0 + 4);
c.V1 = memory.ReadU8(c.S0 + 6);
c.V0 = c.V0 + 252;
memory.WriteU8(c.S0 + 4, (byte)c.V0);
c.V0 = memory.ReadU8(c.S0 + 5);
c.V1 = c.V1 + 252;
memory.WriteU8(c.S0 + 6, (byte)c.V1);
c.V0 = c.V0 + 252;
memory.WriteU8(c.S0 + 5, (byte)c.V0);
goto L4;
}
memory.WriteU32(c.S0 + 28, c.V0);
L4:
c.V0 = memory.ReadU16(c.S0 + 18);
c.V1 = memory.ReadU16(c.S0 + 22);
memory.WriteU16(c.S0 + 8, (ushort)c.V0);
memory.WriteU16(c.S0 + 10, (ushort)c.V1);
c.S0 = memory.ReadU32(c.S0);
}
// Shared exit that reloads the spilled registers and releases the 48-byte frame.
L5:
c.RA = memory.ReadU32(c.SP + 40);
c.S5 = memory.ReadU32(c.SP + 36);
c.S4 = memory.ReadU32(c.SP + 32);
c.S3 = memory.ReadU32(c.SP + 28);
c.S2 = memory.ReadU32(c.SP + 24);
c.S1 = memory.ReadU32(c.SP + 20);
c.S0 = memory.ReadU32(c.SP + 16);
c.SP = c.SP + 48;
}
}
}
