/*
 * Two per-update entity routines that work on an emulated register file (CpuContext) and PSMemory,
 * each taking the entity pointer in A0, keeping it in S1 and branching on a 16-bit step at
 * entity+44. The first copies 16-bit words between two arrays through byte index tables, spawns
 * two child entities, writes two 3-byte triples to globals, and drives a counter at +132 that
 * calls function pointers held in globals. The second fetches a linked list of nodes at setup and
 * moves an angle at +128 through rise, fall and wait steps. On every update that does not destroy
 * the entity, it builds two mirrored rotation-translation matrices and projects four vertices per
 * node. Both save callee-saved registers in a stack frame and restore them at one exit label that
 * every path reaches.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;
public static partial class SoTN_no3 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityBackgroundLightning_no3(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
// The 40-byte frame holds S0–S4 and RA, which are reloaded at L8.
c.SP = c.SP - 40u;
a.WriteU32(c.SP + 20u, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 36u, c.RA);
a.WriteU32(c.SP + 32u, c.S4);
a.WriteU32(c.SP + 28u, c.S3);
a.WriteU32(c.SP + 24u, c.S2);
a.WriteU32(c.SP + 16u, c.S0);
// Step 0 runs the setup below and then falls into the step 1 code, and step 1 jumps straight to
// it. Step 2 goes to L2, step 4 goes to L3 with A0 preset to 16, and any other value only runs the
// L4 tail.
c.V1 = a.ReadU16(c.S1 + 44u);
c.V0 = 1u;
if (c.V1 == c.V0) {
c.V0 = (uint)((int)c.V1 < 2u ? 1 : 0);
}
else {
c.V0 = (uint)((int)c.V1 < 2u ? 1 : 0);
if (c.V0 != 0u) {
if (c.V1 != 0u) {
goto L4;
}
}
else {
c.V0 = 2u;
if (c.V1 == c.V0) {
c.V0 = 4u;
goto L2;
}
c.V0 = 4u;
if (c.V1 == c.V0) {
c.A0 = 16u;
goto L3;
}
c.A0 = 16u;
goto L4;
}
c.A0 = 2149056512u;
c.A0 = c.A0 + 2780u;
c.RA = 2149285056u;
InitializeEntity_no3(c, m);
c.A1 = 2149056512u;
c.A1 = c.A1 + 3744u;
c.A2 = 0u;
c.A3 = 2147745792u;
c.A3 = c.A3 - 16124u;
c.T0 = c.A3 + 1024u;
// The timer at +128 starts at 128. The field at +86 starts at 15 and is later used as a column
// offset into the index tables; compared with 1, it also picks which triple is written.
c.V0 = 128u;
a.WriteU16(c.S1 + 128u, (ushort)c.V0);
c.V0 = 15u;
a.WriteU16(c.S1 + 86u, (ushort)c.V0);
// Twelve 16-byte index records are read, and each copies src[rec[15]] to dst[rec[0]], where src
// starts 1024 bytes past dst and both hold 16-bit words. For example, a record with bytes 3 and 7
// copies the word at src+14 to dst+6.
do {
Interrupts.Poll(c, m);
c.V1 = a.ReadU8(c.A1);
c.A0 = a.ReadU8(c.A1 + 15u);
c.A2 = c.A2 + 1u;
c.V1 = c.V1 << 1;
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.T0;
c.V0 = a.ReadU16(c.V0);
c.V1 = c.V1 + c.A3;
a.WriteU16(c.V1, (ushort)c.V0);
c.V0 = (uint)((int)c.A2 < 12 ? 1 : 0);
c.A1 = c.A1 + 16u;
} while (c.V0 != 0u);
// If bit 0x100 of the flag at +48 is set, setup goes straight to step 4. Otherwise the flag is
// cleared when the global byte that L1 sets to 1 is nonzero.
c.V0 = a.ReadU16(c.S1 + 48u);
c.V0 = c.V0 & 256u;
if (c.V0 == 0u) {
c.V0 = 4u;
}
else {
c.V0 = 4u;
a.WriteU16(c.S1 + 44u, (ushort)c.V0);
goto L4;
}
c.V0 = 2147745792u;
c.V0 = a.ReadU8(c.V0 - 16861u);
if (c.V0 != 0u) {
a.WriteU16(c.S1 + 48u, (ushort)0);
}
}
// Sub-state at +46: 0 spawns children and then runs the call below, 1 jumps to that call, 2 goes
// to L0, and larger values go to L1.
c.V1 = a.ReadU16(c.S1 + 46u);
c.V0 = 1u;
if (c.V1 == c.V0) {
c.V0 = (uint)((int)c.V1 < 2u ? 1 : 0);
}
else {
c.V0 = (uint)((int)c.V1 < 2u ? 1 : 0);
if (c.V0 != 0u) {
if (c.V1 != 0u) {
goto L1;
}
}
else {
c.V0 = 2u;
if (c.V1 == c.V0) {
c.A0 = 16u;
goto L0;
}
c.A0 = 16u;
goto L1;
}
// Each spawn gets an entity pointer from the dispatched routine, using the range S2..S2+6016. A
// zero result skips that child, but the other spawn is still tried.
c.S2 = 2148007936u;
c.S2 = c.S2 - 10152u;
c.A0 = c.S2;
c.S4 = c.S2 + 6016u;
c.A1 = c.S4;
c.RA = 2149285280u;
Dispatcher.Call(c, m, 2149340372u);
c.S0 = c.V0;
if (c.S0 == 0u) {
c.A0 = 41u;
}
else {
c.A0 = 41u;
c.A1 = c.S0;
c.RA = 2149285300u;
CreateEntityFromCurrentEntity_no3(c, m);
c.RA = 2149285308u;
Random_no3(c, m);
// A random value masked to 0..3 picks a 2-byte pair; for example, 2 reads bytes 4 and 5 past the
// table start into the child's +2 and +6.
c.S3 = c.V0 & 3u;
c.V0 = c.S3 << 1;
c.At = 2149056512u;
c.At = c.At + c.V0;
c.V1 = a.ReadU8(c.At + 4060u);
a.WriteU16(c.S0 + 2u, (ushort)c.V1);
c.At = 2149056512u;
c.At = c.At + c.V0;
c.V0 = a.ReadU8(c.At + 4061u);
a.WriteU16(c.S0 + 6u, (ushort)c.V0);
}
c.A0 = c.S2;
c.A1 = c.S4;
c.RA = 2149285368u;
Dispatcher.Call(c, m, 2149340372u);
c.S0 = c.V0;
if (c.S0 == 0u) {
c.A0 = 42u;
}
else {
c.A0 = 42u;
c.A1 = c.S0;
c.RA = 2149285388u;
CreateEntityFromCurrentEntity_no3(c, m);
// The first pick carries into the second child's +48: values 0..2 are kept and 3 becomes 0.
c.V0 = (uint)((int)c.S3 < 3 ? 1 : 0);
if (c.V0 == 0u) {
c.S3 = 0u;
}
a.WriteU16(c.S0 + 48u, (ushort)c.S3);
}
c.V0 = a.ReadU16(c.S1 + 46u);
c.V0 = c.V0 + 1u;
a.WriteU16(c.S1 + 46u, (ushort)c.V0);
}
// When this routine returns zero, the timer at +128 is reloaded with 64 + (random & 127), giving a
// value from 64 to 191, and the sub-state advances.
c.A0 = 2149056512u;
c.A0 = c.A0 + 4012u;
c.A1 = c.S1;
c.RA = 2149285440u;
Dispatcher.Call(c, m, 2149338516u);
if (c.V0 == 0u) {
c.RA = 2149285456u;
Random_no3(c, m);
c.V0 = c.V0 & 127u;
c.V1 = a.ReadU16(c.S1 + 46u);
c.V0 = c.V0 + 64u;
a.WriteU16(c.S1 + 128u, (ushort)c.V0);
c.V1 = c.V1 + 1u;
a.WriteU16(c.S1 + 46u, (ushort)c.V1);
}
// A nonzero flag at +48 uses this table; a zero flag uses the table 48 bytes further on.
c.V0 = a.ReadU16(c.S1 + 48u);
c.A1 = 2149056512u;
c.A1 = c.A1 + 3936u;
if (c.V0 != 0u) {
c.V0 = 255u;
}
else {
c.V0 = 255u;
c.A1 = c.A1 + 48u;
}
// A leading 255 means an empty list. Otherwise 4-byte records are copied: byte 0 gives the
// destination slot and the byte at offset (+86 value + 1) gives the source slot. The copy stops
// when the next record begins with 255.
c.V1 = a.ReadU8(c.A1);
c.A0 = (uint)(short)a.ReadU16(c.S1 + 86u);
if (c.V1 == c.V0) {
c.V0 = 1u;
}
else {
c.V0 = 1u;
c.A3 = 2147745792u;
c.A3 = c.A3 - 16124u;
c.T1 = c.A3 + 1024u;
c.T0 = 255u;
c.V0 = c.A1 + c.A0;
while (true) {
Interrupts.Poll(c, m);
c.A2 = a.ReadU8(c.A1);
c.A1 = c.A1 + 4u;
c.V0 = a.ReadU8(c.V0 + 1u);
c.V1 = c.A2 << 1;
c.V0 = c.V0 << 1;
c.V0 = c.V0 + c.T1;
c.V0 = a.ReadU16(c.V0);
c.V1 = c.V1 + c.A3;
a.WriteU16(c.V1, (ushort)c.V0);
c.V0 = a.ReadU8(c.A1);
if (c.V0 == c.T0) {
break;
}
c.V0 = c.A1 + c.A0;
}
c.V0 = c.A1 + c.A0;
c.V0 = 1u;
}
// When +86 equals 1, both triples become (48, 48, 72); any other value writes (16, 8, 56).
if (c.A0 != c.V0) {
c.V1 = 8u;
}
else {
c.V1 = 8u;
c.V0 = 48u;
c.V1 = 72u;
c.At = 2147745792u;
a.WriteU8(c.At - 13531, (byte)c.V0);
c.At = 2147745792u;
a.WriteU8(c.At - 13530, (byte)c.V0);
c.At = 2147745792u;
a.WriteU8(c.At - 13529, (byte)c.V1);
c.At = 2147811328u;
a.WriteU8(c.At + 17177, (byte)c.V0);
c.At = 2147811328u;
a.WriteU8(c.At + 17178, (byte)c.V0);
c.At = 2147811328u;
a.WriteU8(c.At + 17179, (byte)c.V1);
goto L1;
}
c.A0 = 16u;
c.V0 = 56u;
c.At = 2147745792u;
a.WriteU8(c.At - 13531, (byte)c.A0);
c.At = 2147745792u;
a.WriteU8(c.At - 13530, (byte)c.V1);
c.At = 2147745792u;
a.WriteU8(c.At - 13529, (byte)c.V0);
c.At = 2147811328u;
a.WriteU8(c.At + 17177, (byte)c.A0);
c.At = 2147811328u;
a.WriteU8(c.At + 17178, (byte)c.V1);
c.At = 2147811328u;
a.WriteU8(c.At + 17179, (byte)c.V0);
goto L1;
// Sub-state 2 counts the timer down and calls the dispatched routine with A0 = 0 when its low 16
// bits reach zero. For example, a timer of 64 fires on the 64th pass.
L0:
c.V1 = 8u;
c.V0 = 56u;
c.At = 2147745792u;
a.WriteU8(c.At - 13531, (byte)c.A0);
c.At = 2147745792u;
a.WriteU8(c.At - 13530, (byte)c.V1);
c.At = 2147745792u;
a.WriteU8(c.At - 13529, (byte)c.V0);
c.At = 2147811328u;
a.WriteU8(c.At + 17177, (byte)c.A0);
c.At = 2147811328u;
a.WriteU8(c.At + 17178, (byte)c.V1);
c.At = 2147811328u;
a.WriteU8(c.At + 17179, (byte)c.V0);
c.V0 = a.ReadU16(c.S1 + 128u);
c.V0 = c.V0 - 1u;
a.WriteU16(c.S1 + 128u, (ushort)c.V0);
c.V0 = c.V0 << 16;
if (c.V0 == 0u) {
c.A0 = 0u;
c.RA = 2149285824u;
Dispatcher.Call(c, m, 2149341380u);
}
L1:
c.V1 = a.ReadU16(c.S1 + 48u);
c.V0 = 1u;
if (c.V1 != c.V0) {
goto L8;
}
c.V0 = 2147942400u;
c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430u);
c.V1 = 2147942400u;
c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274u);
c.V0 = c.V0 + c.V1;
c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
if (c.V0 != 0u) {
c.V0 = 1u;
goto L4;
}
c.V0 = 1u;
c.At = 2147745792u;
a.WriteU8(c.At - 16861, (byte)c.V0);
c.A0 = 2u;
c.RA = 2149285892u;
SetStep_no3(c, m);
goto L4;
L2:
c.A0 = 2149056512u;
c.A0 = c.A0 + 4028u;
c.A1 = c.S1;
c.RA = 2149285916u;
Dispatcher.Call(c, m, 2149338516u);
if (c.V0 == 0u) {
a.WriteU16(c.S1 + 48u, (ushort)0);
c.A0 = 1u;
c.RA = 2149285936u;
SetStep_no3(c, m);
}
c.A1 = 2149056512u;
c.A1 = c.A1 + 3744u;
c.A2 = 0u;
c.A3 = 2147745792u;
c.A3 = c.A3 - 16124u;
c.T0 = c.A3 + 1024u;
c.A0 = 16u;
c.V1 = 8u;
c.V0 = 56u;
c.At = 2147745792u;
a.WriteU8(c.At - 13531, (byte)c.A0);
c.At = 2147745792u;
a.WriteU8(c.At - 13530, (byte)c.V1);
c.At = 2147745792u;
a.WriteU8(c.At - 13529, (byte)c.V0);
c.At = 2147811328u;
a.WriteU8(c.At + 17177, (byte)c.A0);
c.At = 2147811328u;
a.WriteU8(c.At + 17178, (byte)c.V1);
c.At = 2147811328u;
a.WriteU8(c.At + 17179, (byte)c.V0);
do {
Interrupts.Poll(c, m);
c.A2 = c.A2 + 1u;
c.A0 = (uint)(short)a.ReadU16(c.S1 + 86u);
c.V1 = a.ReadU8(c.A1);
c.V0 = c.A1 + c.A0;
c.A0 = a.ReadU8(c.V0);
c.V1 = c.V1 << 1;
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.T0;
c.V0 = a.ReadU16(c.V0);
c.V1 = c.V1 + c.A3;
a.WriteU16(c.V1, (ushort)c.V0);
c.V0 = (uint)((int)c.A2 < 12 ? 1 : 0);
c.A1 = c.A1 + 16u;
} while (c.V0 != 0u);
goto L4;
L3:
c.V1 = 8u;
c.V0 = 56u;
c.At = 2147745792u;
a.WriteU8(c.At - 13531, (byte)c.A0);
c.At = 2147745792u;
a.WriteU8(c.At - 13530, (byte)c.V1);
c.At = 2147745792u;
a.WriteU8(c.At - 13529, (byte)c.V0);
c.At = 2147811328u;
a.WriteU8(c.At + 17177, (byte)c.A0);
c.At = 2147811328u;
a.WriteU8(c.At + 17178, (byte)c.V1);
c.At = 2147811328u;
a.WriteU8(c.At + 17179, (byte)c.V0);
L4:
c.S0 = a.ReadU16(c.S1 + 48u);
c.V0 = 1u;
if (c.S0 == c.V0) {
c.V1 = a.ReadU8(c.S1 + 132u);
if (c.V1 == c.S0) {
c.V0 = (uint)((int)c.V1 < 2u ? 1 : 0);
}
else {
c.V0 = (uint)((int)c.V1 < 2u ? 1 : 0);
if (c.V0 != 0u) {
if (c.V1 != 0u) {
goto L8;
}
}
else {
c.V0 = 2u;
if (c.V1 == c.V0) {
c.V0 = 3u;
goto L5;
}
c.V0 = 3u;
if (c.V1 != c.V0) {
goto L8;
}
goto L6;
}
// The first global pointer is called with A0 = 144, the counter is incremented, and 1 and 812 are
// stored in two global words. Because counters 0 and 1 both land here, this block runs twice
// before the counter reaches 2.
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372);
c.A0 = 144u;
c.RA = 2149286244u;
Dispatcher.Call(c, m, c.V0);
c.V0 = a.ReadU8(c.S1 + 132u);
c.V0 = c.V0 + 1u;
a.WriteU8(c.S1 + 132u, (byte)c.V0);
c.V0 = 812u;
c.At = 2148073472u;
a.WriteU32(c.At + 31016, c.S0);
c.At = 2148073472u;
a.WriteU32(c.At + 30992, c.V0);
goto L8;
L5:
c.V0 = 2147942400u;
c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430);
c.V1 = 2147942400u;
c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274);
c.V0 = c.V0 + c.V1;
c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
if (c.V0 != 0u) {
goto L8;
}
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372);
c.A0 = 144u;
c.RA = 2149286344u;
Dispatcher.Call(c, m, c.V0);
c.V0 = 783u;
c.At = 2148073472u;
a.WriteU32(c.At + 31016, c.S0);
c.At = 2148073472u;
a.WriteU32(c.At + 30992, c.V0);
goto L7;
}
L6:
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14344);
c.RA = 2149286392u;
Dispatcher.Call(c, m, c.V0);
if (c.V0 != 0u) {
goto L8;
}
c.A0 = 2148073472u;
c.A0 = a.ReadU32(c.A0 + 30992);
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372);
c.At = 2148073472u;
a.WriteU32(c.At + 31016, 0u);
c.RA = 2149286432u;
Dispatcher.Call(c, m, c.V0);
L7:
c.V0 = a.ReadU8(c.S1 + 132u);
c.V0 = c.V0 + 1u;
a.WriteU8(c.S1 + 132u, (byte)c.V0);
}
L8:
c.RA = a.ReadU32(c.SP + 36u);
c.S4 = a.ReadU32(c.SP + 32u);
c.S3 = a.ReadU32(c.SP + 28u);
c.S2 = a.ReadU32(c.SP + 24u);
c.S1 = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = c.SP + 40u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityShuttingWindow_no3(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
// The 136-byte frame stores the saved registers at +104..+128, the vectors at +40..+59, the matrix
// at +64, and the projection call's extra arguments at +16..+36.
c.SP = c.SP - 136u;
a.WriteU32(c.SP + 108u, c.S1);
c.S1 = c.A0;
a.WriteU32(c.SP + 128u, c.RA);
a.WriteU32(c.SP + 124u, c.S5);
a.WriteU32(c.SP + 120u, c.S4);
a.WriteU32(c.SP + 116u, c.S3);
a.WriteU32(c.SP + 112u, c.S2);
a.WriteU32(c.SP + 104u, c.S0);
// Step 0 runs setup and then falls into step 1, step 1 jumps to the angle rise, 2 goes to L0, 3
// goes to L1, and any other value goes straight to drawing.
c.V1 = a.ReadU16(c.S1 + 44u);
c.V0 = 1u;
if (c.V1 == c.V0) {
c.V0 = (uint)((int)c.V1 < 2u ? 1 : 0);
}
else {
c.V0 = (uint)((int)c.V1 < 2u ? 1 : 0);
if (c.V0 != 0u) {
if (c.V1 != 0u) {
goto L3;
}
}
else {
c.V0 = 2u;
if (c.V1 == c.V0) {
c.V0 = 3u;
goto L0;
}
c.V0 = 3u;
if (c.V1 != c.V0) {
goto L3;
}
goto L1;
}
c.A0 = 2149056512u;
c.A0 = c.A0 + 2756u;
c.RA = 2149286604u;
InitializeEntity_no3(c, m);
// The 16-bit result is sign-extended; a result of -1 destroys the entity and skips drawing.
c.A0 = 4u;
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14408);
c.A1 = 2u;
c.RA = 2149286628u;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
c.V0 = 4294967295u;
if (c.A0 != c.V0) {
c.V0 = c.A0 << 1;
}
else {
c.V0 = c.A0 << 1;
c.A0 = c.S1;
c.RA = 2149286656u;
DestroyEntity_no3(c, m);
goto L5;
}
// The index is multiplied by 52 through ((2i + i) * 4 + i) * 4, so index 2 gives offset 104 into
// the table.
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 28652u;
c.S0 = c.V0 + c.V1;
c.V0 = a.ReadU32(c.S1 + 52u);
c.V1 = 8388608u;
a.WriteU32(c.S1 + 100u, c.A0);
a.WriteU32(c.S1 + 124u, c.S0);
c.V0 = c.V0 | c.V1;
if (c.S0 == 0u) {
a.WriteU32(c.S1 + 52u, c.V0);
}
else {
a.WriteU32(c.S1 + 52u, c.V0);
// The loop writes the same fixed fields into each node of the list, following the next pointer in
// each node's first word until it reaches null.
c.T1 = 15u;
c.T0 = 13u;
c.A1 = 156u;
c.A0 = 132u;
c.V1 = 4u;
c.V0 = 124u;
c.A3 = 95u;
c.A2 = 2u;
do {
Interrupts.Poll(c, m);
a.WriteU16(c.S0 + 26u, (ushort)c.T1);
a.WriteU16(c.S0 + 14u, (ushort)c.T0);
a.WriteU8(c.S0 + 36u, (byte)c.A1);
a.WriteU8(c.S0 + 12u, (byte)c.A1);
a.WriteU8(c.S0 + 48u, (byte)c.A0);
a.WriteU8(c.S0 + 24u, (byte)c.A0);
a.WriteU8(c.S0 + 25u, (byte)c.V1);
a.WriteU8(c.S0 + 13u, (byte)c.V1);
a.WriteU8(c.S0 + 49u, (byte)c.V0);
a.WriteU8(c.S0 + 37u, (byte)c.V0);
a.WriteU16(c.S0 + 38u, (ushort)c.A3);
a.WriteU16(c.S0 + 50u, (ushort)c.A2);
c.S0 = a.ReadU32(c.S0);
} while (c.S0 != 0u);
}
}
// Step 1 adds 8 to the angle and keeps going while the result is 768 or less. The first value past
// 768 is clamped to 768, the rate at +130 is zeroed, and the step becomes 2. Starting from 0, this
// takes 97 updates.
c.V0 = a.ReadU16(c.S1 + 128u);
c.V0 = c.V0 + 8u;
a.WriteU16(c.S1 + 128u, (ushort)c.V0);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
if (c.V0 != 0u) {
c.V0 = 768u;
goto L3;
}
c.V0 = 768u;
c.V1 = a.ReadU16(c.S1 + 44u);
a.WriteU16(c.S1 + 128u, (ushort)c.V0);
a.WriteU16(c.S1 + 130u, (ushort)0);
c.V1 = c.V1 + 1u;
a.WriteU16(c.S1 + 44u, (ushort)c.V1);
goto L3;
L0:
c.V0 = a.ReadU16(c.S1 + 128u);
c.V1 = a.ReadU16(c.S1 + 130u);
c.V0 = c.V0 + c.V1;
a.WriteU16(c.S1 + 128u, (ushort)c.V0);
c.V0 = a.ReadU16(c.S1 + 130u);
c.V1 = (uint)(short)a.ReadU16(c.S1 + 128u);
c.V0 = c.V0 - 4u;
if ((int)c.V1 >= 0) {
a.WriteU16(c.S1 + 130u, (ushort)c.V0);
goto L3;
}
a.WriteU16(c.S1 + 130u, (ushort)c.V0);
c.A0 = 1949u;
c.RA = 2149286924u;
PlaySfxPositional_no3(c, m);
c.V0 = a.ReadU16(c.S1 + 44u);
c.V1 = 32u;
a.WriteU16(c.S1 + 128u, (ushort)0);
a.WriteU16(c.S1 + 132u, (ushort)c.V1);
c.V0 = c.V0 + 1u;
goto L2;
L1:
c.V0 = a.ReadU16(c.S1 + 132u);
c.V0 = c.V0 - 1u;
a.WriteU16(c.S1 + 132u, (ushort)c.V0);
c.V0 = c.V0 << 16;
if (c.V0 != 0u) {
c.V0 = 1u;
goto L3;
}
c.V0 = 1u;
L2:
a.WriteU16(c.S1 + 44u, (ushort)c.V0);
L3:
c.A0 = 1024u;
c.RA = 2149286988u;
SoTN_main.SetGeomScreen(c, m);
c.S4 = 2149056512u;
c.S4 = c.S4 + 4132u;
c.S3 = 0u;
c.S5 = c.SP + 64u;
c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
c.S2 = c.S4 + 12u;
c.RA = 2149287020u;
SoTN_main.SetGeomOffset(c, m);
c.S0 = a.ReadU32(c.S1 + 124u);
do {
Interrupts.Poll(c, m);
if (c.S3 == 0u) {
a.WriteU16(c.SP + 40u, (ushort)0);
}
else {
a.WriteU16(c.SP + 40u, (ushort)0);
c.V0 = a.ReadU16(c.S1 + 128u);
a.WriteU16(c.SP + 42u, (ushort)c.V0);
goto L4;
}
c.V0 = a.ReadU16(c.S1 + 128u);
c.V0 = 0u - c.V0;
a.WriteU16(c.SP + 42u, (ushort)c.V0);
L4:
a.WriteU16(c.SP + 44u, (ushort)0);
c.A0 = c.SP + 40u;
c.A1 = c.SP + 64u;
c.RA = 2149287076u;
SoTN_main.RotMatrix(c, m);
if (c.S3 != 0u) {
c.V0 = 25u;
}
else {
c.V0 = 25u;
c.V0 = 4294967272u;
}
a.WriteU32(c.SP + 48u, c.V0);
c.A0 = c.S5;
c.A1 = c.SP + 48u;
c.V0 = 1024u;
a.WriteU32(c.SP + 52u, 0u);
a.WriteU32(c.SP + 56u, c.V0);
c.RA = 2149287116u;
SoTN_main.TransMatrix(c, m);
c.A0 = c.S5;
c.RA = 2149287124u;
SoTN_main.SetRotMatrix(c, m);
c.A0 = c.S5;
c.RA = 2149287132u;
SoTN_main.SetTransMatrix(c, m);
// The four projected points are written to the node at +8, +20, +32 and +44, and S4/S2 then step
// to the next 16-byte vertex record.
c.V0 = c.S0 + 8u;
a.WriteU32(c.SP + 16u, c.V0);
c.V0 = c.S0 + 20u;
a.WriteU32(c.SP + 20u, c.V0);
c.V0 = c.S0 + 32u;
a.WriteU32(c.SP + 24u, c.V0);
c.V0 = c.S0 + 44u;
a.WriteU32(c.SP + 28u, c.V0);
c.V0 = c.SP + 96u;
a.WriteU32(c.SP + 32u, c.V0);
c.V0 = c.SP + 100u;
a.WriteU32(c.SP + 36u, c.V0);
c.A1 = a.ReadU32(c.S2 - 8u);
c.A2 = a.ReadU32(c.S2 - 4u);
c.A3 = a.ReadU32(c.S2);
c.S2 = c.S2 + 16u;
c.A0 = a.ReadU32(c.S4);
c.S4 = c.S4 + 16u;
c.S3 = c.S3 + 1u;
c.RA = 2149287212u;
SoTN_main.RotTransPers4(c, m);
c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
c.S0 = a.ReadU32(c.S0);
} while (c.V0 != 0u);
L5:
c.RA = a.ReadU32(c.SP + 128u);
c.S5 = a.ReadU32(c.SP + 124u);
c.S4 = a.ReadU32(c.SP + 120u);
c.S3 = a.ReadU32(c.SP + 116u);
c.S2 = a.ReadU32(c.SP + 112u);
c.S1 = a.ReadU32(c.SP + 108u);
c.S0 = a.ReadU32(c.SP + 104u);
c.SP = c.SP + 136u;
}
}
