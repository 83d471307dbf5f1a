/*
 * Builds and animates a row of digit records for an entity, as a state machine held in the entity
 * record. Offset 44 is the step, 46 an attempt counter, 132 a frame timer and 100 a record index.
 * Step 0 splits the 14-bit value at offset 48 into decimal digits and calls a function pointer for
 * records. It fills the linked records with glyph coordinates, retrying each frame until the
 * counter reaches 9. Step 1 counts the timer down from 64, resizes the records according to bits
 * 14-15 of the value and rebuilds their corners each frame. It destroys the entity at zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Host;

namespace Recompiled;

public static partial class SoTN_cat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDamageDisplay_cat(CpuContext c, IMemory m)
{
var mem = (PSMemory)m;
c.SP -= 32u;
mem.WriteU32(c.SP + 16u, c.S0);
c.S0 = c.A0;
mem.WriteU32(c.SP + 28u, c.RA);
mem.WriteU32(c.SP + 24u, c.S2);
mem.WriteU32(c.SP + 20u, c.S1);
// When offset 136 is nonzero, position is copied from two global words on every call. Adding
// 0xFFF00000 to the second word subtracts 16 from its high halfword, the one read later at offset
// 6.
c.V0 = mem.ReadU16(c.S0 + 136u);
if (c.V0 == 0)
{
c.V1 = 4293918720u;
}
else
{
c.V1 = 4293918720u;
c.V0 = 2147942400u;
c.V0 = mem.ReadU32(c.V0 + 13272u);
mem.WriteU32(c.S0, c.V0);
c.V0 = 2147942400u;
c.V0 = mem.ReadU32(c.V0 + 13276u);
c.V0 = c.V0 + c.V1;
mem.WriteU32(c.S0 + 4u, c.V0);
}
// Step 0 builds, step 1 animates, and any other step returns at once. Step 1 enters with 0xFFFF so
// that its addition decrements the timer.
c.V1 = mem.ReadU16(c.S0 + 44u);
if (c.V1 == 0)
{
c.V0 = 1u;
}
else
{
c.V0 = 1u;
if (c.V1 == c.V0)
{
c.V0 = 65535u;
goto label_7;
}
c.V0 = 65535u;
goto label_13;
}
// The counter at 46 grows on every step-0 frame; once it reaches 9 the entity is destroyed.
c.V1 = mem.ReadU16(c.S0 + 46u);
c.V0 = 9u;
if (c.V1 == c.V0)
{
goto label_8;
}
c.S1 = mem.ReadU16(c.S0 + 48u);
if (c.V1 != 0)
{
c.S2 = c.S0 + 126u;
}
else
{
c.S2 = c.S0 + 126u;
c.A0 = 2149056512u;
c.A0 = c.A0 + 4476u;
c.RA = 2149305480u;
InitializeEntity_cat(c, m);
c.V1 = c.S1 & 65535u;
c.V0 = 49152u;
// A value of exactly 0xC000 skips the digit split and only adds one to the count at 124, for the
// single special record the loop draws.
if (c.V1 == c.V0)
{
mem.WriteU16(c.S0 + 44u, (ushort)0);
}
else
{
mem.WriteU16(c.S0 + 44u, (ushort)0);
c.V0 = 274857984u;
c.V0 = c.V0 | 19923u;
c.A2 = c.S1 & 16383u;
ulong mul0 = (ulong)c.A2 * (ulong)c.V0;
c.LO = (uint)mul0;
c.HI = (uint)(mul0 >> 32);
c.V0 = c.HI;
// A multiply-high by 0x10624DD3 then a shift of 6 divides by 1000. The shifts below rebuild 1000*q
// as (31q*4+q)*8 to leave the remainder, and the same pattern later divides by 100 and 10.
c.A0 = c.V0 >> 6;
c.A1 = c.A0 & 65535u;
// Offset 124 counts records to request and 126 counts shown digits. A leading zero adds to
// neither, but the ones digit is always counted.
if (c.A1 == 0)
{
c.V0 = c.A1 << 5;
}
else
{
c.V0 = c.A1 << 5;
c.V0 = mem.ReadU16(c.S0 + 124u);
c.V1 = mem.ReadU16(c.S0 + 126u);
c.V0 = c.V0 + 1u;
c.V1 = c.V1 + 1u;
mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
mem.WriteU16(c.S0 + 126u, (ushort)c.V1);
c.V0 = c.A1 << 5;
}
c.V0 = c.V0 - c.A1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A1;
c.V0 = c.V0 << 3;
c.T0 = c.A2 - c.V0;
c.V1 = 1374355456u;
c.V1 = c.V1 | 34079u;
c.V0 = c.T0 & 65535u;
ulong mul1 = (ulong)c.V0 * (ulong)c.V1;
c.LO = (uint)mul1;
c.HI = (uint)(mul1 >> 32);
mem.WriteU8(c.S0 + 128u, (byte)c.A0);
c.V0 = c.HI;
c.A0 = c.V0 >> 5;
c.V0 = c.A0 & 65535u;
if (c.V0 == 0)
{
c.V0 = mem.ReadU16(c.S0 + 126u);
if (c.V0 == 0)
{
goto label_0;
}
}
c.V0 = mem.ReadU16(c.S0 + 124u);
c.V1 = mem.ReadU16(c.S0 + 126u);
c.V0 = c.V0 + 1u;
c.V1 = c.V1 + 1u;
mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
mem.WriteU16(c.S0 + 126u, (ushort)c.V1);
label_0:
c.V1 = c.A0 & 65535u;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 3;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.T0 = c.T0 - c.V0;
c.V1 = 3435921408u;
c.V1 = c.V1 | 52429u;
c.V0 = c.T0 & 65535u;
ulong mul2 = (ulong)c.V0 * (ulong)c.V1;
c.LO = (uint)mul2;
c.HI = (uint)(mul2 >> 32);
// For 305 the bytes at 128 to 131 become 0, 3, 0 and 5, and 126 grows by 3.
mem.WriteU8(c.S0 + 129u, (byte)c.A0);
c.V0 = c.HI;
c.A0 = c.V0 >> 3;
c.V0 = c.A0 & 65535u;
if (c.V0 == 0)
{
c.V0 = mem.ReadU16(c.S2);
if (c.V0 == 0)
{
goto label_1;
}
}
c.V0 = mem.ReadU16(c.S0 + 124u);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S2);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S2, (ushort)c.V0);
label_1:
c.V0 = mem.ReadU16(c.S0 + 124u);
c.V1 = c.A0 & 65535u;
mem.WriteU8(c.S0 + 130u, (byte)c.A0);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
c.V0 = c.V1 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 1;
c.T0 = c.T0 - c.V0;
c.V1 = mem.ReadU16(c.S2);
// Bit 14 adds one more record at 124 beyond the digits, for the extra glyph drawn first.
c.V0 = c.S1 & 16384u;
c.V1 = c.V1 + 1u;
mem.WriteU16(c.S2, (ushort)c.V1);
if (c.V0 == 0)
{
mem.WriteU8(c.S0 + 131u, (byte)c.T0);
goto label_2;
}
mem.WriteU8(c.S0 + 131u, (byte)c.T0);
}
c.V0 = mem.ReadU16(c.S0 + 124u);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
}
label_2:
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14408u);
c.A1 = mem.ReadU16(c.S0 + 124u);
c.A0 = 4u;
c.RA = 2149305872u;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
if (c.A0 == 0)
{
c.V0 = c.A0 << 1;
}
else
{
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 28652u;
c.A3 = c.V0 + c.V1;
c.T2 = 0u;
c.V0 = mem.ReadU32(c.S0 + 52u);
c.V1 = 8388608u;
mem.WriteU32(c.S0 + 100u, c.A0);
c.A0 = 4u;
c.V0 = c.V0 | c.V1;
mem.WriteU32(c.S0 + 52u, c.V0);
c.V1 = mem.ReadU16(c.S2);
c.V0 = mem.ReadU16(c.S2);
// Digits are read from byte 128 + (4 - digits), so three digits start at 129. T0 starts at
// -2*digits and moves 4 per digit: -6, -2, 2.
c.A0 = c.A0 - c.V1;
c.V0 = c.V0 << 1;
if (c.A3 == 0)
{
c.T0 = 0u - c.V0;
}
else
{
c.T0 = 0u - c.V0;
c.T5 = c.S1 & 49152u;
c.T1 = 74u;
c.A2 = 82u;
c.T3 = 5u;
c.T4 = 4294967280u;
c.V1 = c.S1 & 16384u;
c.V0 = c.T2 & 65535u;
// The loop walks records through the next pointer held in each record's first word, while T2
// counts passes. On pass 0 the 0xC000 or 0x4000 flag draws a special glyph into the current
// record. Otherwise the pass jumps past the advance, so that same record then takes the first
// digit.
do
{
Interrupts.Poll(c, m);
if (c.V0 != 0)
{
c.V0 = 49152u;
}
else
{
c.V0 = 49152u;
if (c.T5 != c.V0)
{
c.T2 = c.T2 + 1u;
}
else
{
c.T2 = c.T2 + 1u;
c.V0 = 67u;
mem.WriteU8(c.A3 + 36u, (byte)c.V0);
mem.WriteU8(c.A3 + 12u, (byte)c.V0);
c.V0 = 89u;
mem.WriteU8(c.A3 + 48u, (byte)c.V0);
mem.WriteU8(c.A3 + 24u, (byte)c.V0);
c.V0 = 11u;
mem.WriteU8(c.A3 + 25u, (byte)c.T1);
mem.WriteU8(c.A3 + 13u, (byte)c.T1);
mem.WriteU8(c.A3 + 49u, (byte)c.A2);
mem.WriteU8(c.A3 + 37u, (byte)c.A2);
mem.WriteU16(c.A3 + 28u, (ushort)c.V0);
mem.WriteU16(c.A3 + 30u, (ushort)c.T3);
mem.WriteU16(c.A3 + 16u, (ushort)0);
mem.WriteU16(c.A3 + 18u, (ushort)c.T4);
goto label_5;
}
if (c.V1 == 0)
{
c.V0 = 32u;
goto label_6;
}
c.V0 = 32u;
mem.WriteU8(c.A3 + 36u, (byte)c.V0);
mem.WriteU8(c.A3 + 12u, (byte)c.V0);
c.V0 = 66u;
mem.WriteU8(c.A3 + 48u, (byte)c.V0);
mem.WriteU8(c.A3 + 24u, (byte)c.V0);
c.V0 = 17u;
mem.WriteU16(c.A3 + 28u, (ushort)c.V0);
c.V0 = 4294967272u;
mem.WriteU8(c.A3 + 25u, (byte)c.T1);
mem.WriteU8(c.A3 + 13u, (byte)c.T1);
mem.WriteU8(c.A3 + 49u, (byte)c.A2);
mem.WriteU8(c.A3 + 37u, (byte)c.A2);
mem.WriteU16(c.A3 + 30u, (ushort)c.T3);
mem.WriteU16(c.A3 + 16u, (ushort)0);
mem.WriteU16(c.A3 + 18u, (ushort)c.V0);
goto label_5;
}
// For a digit record, 16 holds the x offset and 18 holds -16. The sizes at 28 and 30 are 3 and 5
// with bit 14 set, otherwise 23 and 0.
mem.WriteU16(c.A3 + 16u, (ushort)c.T0);
if (c.V1 != 0)
{
c.V0 = 3u;
mem.WriteU16(c.A3 + 28u, (ushort)c.V0);
mem.WriteU16(c.A3 + 30u, (ushort)c.T3);
}
else
{
c.V0 = 23u;
mem.WriteU16(c.A3 + 28u, (ushort)c.V0);
mem.WriteU16(c.A3 + 30u, (ushort)0);
}
mem.WriteU16(c.A3 + 18u, (ushort)c.T4);
c.V0 = c.A0 & 65535u;
c.V0 = c.S0 + c.V0;
c.V0 = mem.ReadU8(c.V0 + 128u);
// A nonzero digit d uses the u range 8d+24 to 8d+30, so 7 gives 80 to 86. Zero uses 104 to 110,
// the position d = 10 would have.
if (c.V0 == 0)
{
c.V0 = c.V0 << 3;
}
else
{
c.V0 = c.V0 << 3;
c.A1 = c.V0 + 24u;
c.V0 = c.V0 + 30u;
mem.WriteU8(c.A3 + 36u, (byte)c.A1);
mem.WriteU8(c.A3 + 12u, (byte)c.A1);
goto label_4;
}
c.V0 = 104u;
mem.WriteU8(c.A3 + 36u, (byte)c.V0);
mem.WriteU8(c.A3 + 12u, (byte)c.V0);
c.V0 = 110u;
label_4:
mem.WriteU8(c.A3 + 48u, (byte)c.V0);
mem.WriteU8(c.A3 + 24u, (byte)c.V0);
c.T0 = c.T0 + 4u;
c.A0 = c.A0 + 1u;
c.V0 = 64u;
mem.WriteU8(c.A3 + 25u, (byte)c.V0);
mem.WriteU8(c.A3 + 13u, (byte)c.V0);
c.V0 = 73u;
mem.WriteU8(c.A3 + 49u, (byte)c.V0);
mem.WriteU8(c.A3 + 37u, (byte)c.V0);
label_5:
c.V0 = 26u;
mem.WriteU16(c.A3 + 26u, (ushort)c.V0);
c.V0 = 504u;
mem.WriteU16(c.A3 + 38u, (ushort)c.V0);
c.V0 = 8u;
mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
c.A3 = mem.ReadU32(c.A3);
label_6:
c.V0 = c.T2 & 65535u;
}
while (c.A3 != 0);
c.V0 = c.T2 & 65535u;
}
// On success the counter is cleared, the timer set to 64 and the step set to 1. The shared
// increment below then leaves 46 at 1.
c.V0 = mem.ReadU16(c.S0 + 44u);
c.V1 = 64u;
mem.WriteU16(c.S0 + 46u, (ushort)0);
mem.WriteU16(c.S0 + 132u, (ushort)c.V1);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
}
c.V0 = mem.ReadU16(c.S0 + 46u);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
goto label_13;
label_7:
c.V1 = mem.ReadU16(c.S0 + 132u);
c.A0 = c.V1 + c.V0;
c.V0 = c.A0;
mem.WriteU16(c.S0 + 132u, (ushort)c.V0);
c.V0 = c.V0 & 65535u;
if (c.V0 != 0)
{
goto label_9;
}
label_8:
c.A0 = c.S0;
c.RA = 2149306412u;
DestroyEntity_cat(c, m);
goto label_13;
label_9:
c.V1 = mem.ReadU32(c.S0 + 100u);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 28652u;
c.A3 = c.V0 + c.V1;
c.V1 = mem.ReadU16(c.S0 + 48u);
c.V0 = c.A0 & 1u;
// Bits 14-15 of the value times 2 (0, 2, 4 or 6), or'd with the timer's low bit, pick one of eight
// halfwords. That halfword is stored at 14 of each record, so it alternates each frame.
c.V1 = c.V1 >> 13;
c.V1 = c.V1 & 6u;
c.V0 = c.V1 | c.V0;
c.V0 = c.V0 << 1;
c.At = 2149056512u;
c.At = c.At + c.V0;
c.T0 = mem.ReadU16(c.At + 7028u);
// Patterns 0 and 0x8000 use the later loop, while 0x4000 and 0xC000 use the resizing loop here.
if (c.V1 == 0)
{
c.V0 = 4u;
}
else
{
c.V0 = 4u;
if (c.V1 != c.V0)
{
if (c.A3 != 0)
{
c.T1 = 65535u;
do
{
Interrupts.Poll(c, m);
c.V1 = mem.ReadU16(c.S0 + 132u);
// At timer 60 and above both sizes grow by one per frame, below 56 they shrink, and from 56 to 59
// they hold. For example, 3 and 5 become 7 and 9 by timer 60.
c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
if (c.V0 != 0)
{
c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
}
else
{
c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
c.V0 = mem.ReadU16(c.A3 + 28u);
c.V1 = mem.ReadU16(c.A3 + 30u);
c.V0 = c.V0 + 1u;
c.V1 = c.V1 + 1u;
goto label_10;
}
if (c.V0 != 0)
{
goto label_11;
}
c.V0 = mem.ReadU16(c.A3 + 28u);
c.V1 = mem.ReadU16(c.A3 + 30u);
c.V0 = c.V0 + c.T1;
c.V1 = c.V1 + c.T1;
label_10:
mem.WriteU16(c.A3 + 28u, (ushort)c.V0);
mem.WriteU16(c.A3 + 30u, (ushort)c.V1);
label_11:
c.V1 = mem.ReadU16(c.S0 + 2u);
c.A2 = mem.ReadU16(c.S0 + 6u);
c.V0 = mem.ReadU16(c.A3 + 16u);
c.A1 = mem.ReadU16(c.A3 + 28u);
c.A0 = mem.ReadU16(c.A3 + 28u);
c.V1 = c.V1 + c.V0;
c.A1 = c.V1 - c.A1;
c.A0 = c.A0 + c.V1;
c.V0 = mem.ReadU16(c.A3 + 18u);
c.V1 = mem.ReadU16(c.A3 + 30u);
mem.WriteU16(c.A3 + 14u, (ushort)c.T0);
mem.WriteU16(c.A3 + 32u, (ushort)c.A1);
mem.WriteU16(c.A3 + 8u, (ushort)c.A1);
mem.WriteU16(c.A3 + 44u, (ushort)c.A0);
mem.WriteU16(c.A3 + 20u, (ushort)c.A0);
c.A2 = c.A2 + c.V0;
c.V0 = mem.ReadU16(c.A3 + 30u);
c.V1 = c.V1 + c.A2;
mem.WriteU16(c.A3 + 46u, (ushort)c.V1);
mem.WriteU16(c.A3 + 34u, (ushort)c.V1);
c.V0 = c.A2 - c.V0;
mem.WriteU16(c.A3 + 22u, (ushort)c.V0);
mem.WriteU16(c.A3 + 10u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S0 + 132u);
// The halfword at 50 is 19 for the last five timer values and 2 before that.
c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
if (c.V0 != 0)
{
c.V0 = 19u;
}
else
{
c.V0 = 19u;
c.V0 = 2u;
}
mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
c.A3 = mem.ReadU32(c.A3);
}
while (c.A3 != 0);
}
// When offset 136 is nonzero, this path skips the change at label_12.
c.V0 = mem.ReadU16(c.S0 + 136u);
if (c.V0 != 0)
{
goto label_13;
}
goto label_12;
}
}
if (c.A3 != 0)
{
do
{
Interrupts.Poll(c, m);
c.V0 = mem.ReadU16(c.A3 + 28u);
// Here the size at 28 narrows to 3 and the one at 30 grows to 10, one step per frame. Offsets 10
// and 22 get y - size + 5 with x minus and plus the size at 28. Offsets 34 and 46 get y + 5 with x
// minus and plus 3.
c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
if (c.V0 == 0)
{
c.V0 = mem.ReadU16(c.A3 + 28u);
c.V0 = c.V0 - 1u;
mem.WriteU16(c.A3 + 28u, (ushort)c.V0);
}
c.V0 = mem.ReadU16(c.A3 + 30u);
c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
if (c.V0 != 0)
{
c.V0 = mem.ReadU16(c.A3 + 30u);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.A3 + 30u, (ushort)c.V0);
}
c.A1 = mem.ReadU16(c.S0 + 2u);
c.A0 = mem.ReadU16(c.S0 + 6u);
c.V1 = mem.ReadU16(c.A3 + 18u);
c.V0 = mem.ReadU16(c.A3 + 30u);
c.A2 = mem.ReadU16(c.A3 + 30u);
mem.WriteU16(c.A3 + 14u, (ushort)c.T0);
c.A0 = c.A0 + c.V1;
c.V0 = c.V0 - 5u;
c.A0 = c.A0 - c.V0;
c.A2 = c.A2 + c.A0;
c.V0 = mem.ReadU16(c.A3 + 16u);
c.V1 = mem.ReadU16(c.A3 + 28u);
mem.WriteU16(c.A3 + 22u, (ushort)c.A0);
mem.WriteU16(c.A3 + 10u, (ushort)c.A0);
mem.WriteU16(c.A3 + 46u, (ushort)c.A2);
mem.WriteU16(c.A3 + 34u, (ushort)c.A2);
c.A1 = c.A1 + c.V0;
c.V0 = mem.ReadU16(c.A3 + 28u);
c.V1 = c.A1 + c.V1;
mem.WriteU16(c.A3 + 20u, (ushort)c.V1);
c.V0 = c.A1 - c.V0;
mem.WriteU16(c.A3 + 8u, (ushort)c.V0);
c.V0 = c.A1 - 3u;
c.A1 = c.A1 + 3u;
mem.WriteU16(c.A3 + 32u, (ushort)c.V0);
mem.WriteU16(c.A3 + 44u, (ushort)c.A1);
c.V0 = mem.ReadU16(c.S0 + 132u);
c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
if (c.V0 != 0)
{
c.V0 = 19u;
}
else
{
c.V0 = 19u;
c.V0 = 2u;
}
mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
c.A3 = mem.ReadU32(c.A3);
}
while (c.A3 != 0);
}
label_12:
c.V0 = mem.ReadU32(c.S0 + 4u);
c.V1 = 4294934528u;
c.V0 = c.V0 + c.V1;
mem.WriteU32(c.S0 + 4u, c.V0);
label_13:
c.RA = mem.ReadU32(c.SP + 28u);
c.S2 = mem.ReadU32(c.SP + 24u);
c.S1 = mem.ReadU32(c.SP + 20u);
c.S0 = mem.ReadU32(c.SP + 16u);
c.SP = c.SP + 32u;
}
}
