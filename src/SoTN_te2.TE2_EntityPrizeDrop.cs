/*
 * Runs one frame of an entity state machine on the register context. S0 holds the entity record
 * passed in A0. S1 holds the low 15 bits of the record's halfword at +48, and the halfword at +44
 * picks a handler through a table of code addresses. Before dispatch, an entity in a nonzero state
 * is animated from a per-index table, and +22 is cleared or set from a global flag. Handlers
 * initialise the record, probe the ground through a function pointer that fills a buffer at SP+16,
 * count down the byte at +128, call a collect routine chosen by S1, or size and fade a 52-byte
 * record whose index is kept at +100. Each handler advances +44 or +46 itself, so the next call
 * resumes in the next handler.
 */
namespace Recompiled {
public static partial class SoTN_te2 {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void TE2_EntityPrizeDrop(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
// Opens an 80-byte frame and saves S0, S1 and RA at SP+64, SP+68 and SP+72. The epilogue at L_exit
// reads them back from the same slots.
c.SP = c.SP - 80u;
mem.WriteU32(c.SP + 64u, c.S0);
c.S0 = c.A0;
mem.WriteU32(c.SP + 72u, c.RA);
mem.WriteU32(c.SP + 68u, c.S1);
// V0 gets the halfword at +48 and V1 the state at +44. A state of 0 skips animation and only
// derives S1.
c.V0 = mem.ReadU16(c.S0 + 48u);
c.V1 = mem.ReadU16(c.S0 + 44u);
{
switch (c.V1) {
case 0u:
{
c.S1 = c.V0 & 32767u;
break;
}
default:
{
// S1 keeps only the low 15 bits of +48, because bit 15 is tested on its own by the countdown
// handlers. The animation table holds one word per index, so index 5 reads the word 20 bytes past
// its start.
c.S1 = c.V0 & 32767u;
c.V0 = c.S1 << 2;
c.At = 2149056512u;
c.At = c.At + c.V0;
c.A0 = mem.ReadU32(c.At + 5428u);
c.A1 = c.S0;
c.RA = 2149349948u;
TE2_AnimateEntity(c, m);
c.V0 = mem.ReadU16(c.S0 + 44u);
{
switch (c.V0) {
case 0u:
{
// After animating, a state of 1 to 4 is forced to 5 when the byte at +72 is nonzero. State 0 and
// states of 5 or more are left as they are.
c.V0 = c.V0 < 5u ? 1u : 0u;
break;
}
default:
{
c.V0 = c.V0 < 5u ? 1u : 0u;
if (c.V0 != 0u) {
c.V0 = mem.ReadU8(c.S0 + 72u);
{
switch (c.V0) {
case 0u:
{
c.V0 = 5u;
break;
}
default:
{
c.V0 = 5u;
mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
break;
}
}
}
}
break;
}
}
}
break;
}
}
}
// +22 is always cleared first. It is then set to 33119 only when the byte at +109 is 24 or more,
// bit 1 of the global word is clear, and +48 is not exactly 1.
c.V0 = mem.ReadU8(c.S0 + 109u);
c.V0 = c.V0 < 24u ? 1u : 0u;
{
switch (c.V0) {
case 0u:
{
mem.WriteU16(c.S0 + 22u, (ushort)0);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14464u);
c.V0 = c.V0 & 2u;
{
switch (c.V0) {
case 0u:
{
c.V0 = 1u;
c.V1 = mem.ReadU16(c.S0 + 48u);
{
switch (c.V1) {
case 1u:
{
c.V0 = 33119u;
break;
}
default:
{
c.V0 = 33119u;
mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
break;
}
}
}
break;
}
default:
{
c.V0 = 1u;
break;
}
}
}
break;
}
default:
{
mem.WriteU16(c.S0 + 22u, (ushort)0);
break;
}
}
}
// States 8 and above skip every handler and go straight to L_exit. States 0 to 7 read a code
// address from a word table; state 3, for example, reads the word 12 bytes in.
c.V1 = mem.ReadU16(c.S0 + 44u);
c.V0 = c.V1 < 8u ? 1u : 0u;
{
switch (c.V0) {
case 0u:
{
c.V0 = c.V1 << 2;
break;
}
default:
{
c.V0 = c.V1 << 2;
c.At = 2149318656u;
c.At = c.At + c.V0;
c.V0 = mem.ReadU32(c.At + 3672u);
uint target = c.V0;
// The address read is matched against the entry points of the handlers below. One of those
// addresses leads straight to L_exit, so its state does nothing this frame.
if (target <= 2149350984u) {
if (target <= 2149350356u) {
if (target == 2149350100u) {
goto L_3021_addresstoswitch_case_1041_after_new;
} else if (target == 2149350248u) {
goto L_3023_addresstoswitch_case_1042_after_new;
} else if (target == 2149350356u) {
goto L_3037_addresstoswitch_case_1045_after_new;
}
} else {
if (target == 2149350664u) {
goto L_3139_addresstoswitch_case_1057_after_new;
} else if (target == 2149350760u) {
goto L_3143_addresstoswitch_case_1058_after_new;
} else if (target == 2149350816u) {
goto L_3145_addresstoswitch_case_1059_after_new;
} else if (target == 2149350984u) {
goto L_3180_addresstoswitch_case_1064_after_new;
}
}
} else {
if (target <= 2149352612u) {
if (target == 2149351964u) {
goto L_exit;
} else if (target == 2149352588u) {
goto L_3287_addresstoswitch_case_1089_after_new;
} else if (target == 2149352612u) {
goto L_3297_addresstoswitch_case_1090_after_new;
}
} else {
if (target == 2149353088u) {
goto L_3729_addresstoswitch_case_1129_after_new;
} else if (target == 2149353316u) {
goto L_3731_addresstoswitch_case_1130_after_new;
} else if (target == 2149353392u) {
goto L_3747_addresstoswitch_case_1133_after_new;
} else if (target == 2149353504u) {
goto L_3763_addresstoswitch_case_1136_after_new;
}
}
}
// An address that matches no handler is passed to the runtime dispatcher, which runs the code at
// that address with this context.
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
return;
// Initialisation: TE2_InitializeEntity fills the record from a fixed template. Then +24 is cleared
// and +36 is set 20 below a global halfword.
L_3021_addresstoswitch_case_1041_after_new:
c.A0 = 2149056512u;
c.A0 = c.A0 + 2272u;
c.RA = 2149350116u;
TE2_InitializeEntity(c, m);
c.V0 = 2148073472u;
c.V0 = mem.ReadU16(c.V0 + 28344u);
mem.WriteU8(c.S0 + 24u, (byte)0);
c.V0 = c.V0 - 20u;
mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
// An index of 24 or more is reset to 0, both in S1 and at +48, before the range test below.
c.V0 = c.S1 < 24u ? 1u : 0u;
{
switch (c.V0) {
case 0u:
{
c.V0 = c.S1 - 14u;
mem.WriteU16(c.S0 + 48u, (ushort)0);
c.S1 = 0u;
c.V0 = c.S1 - 14u;
break;
}
default:
{
c.V0 = c.S1 - 14u;
break;
}
}
}
// The unsigned test S1 - 14 < 9 passes only for indices 14 to 22; index 13 wraps to a huge value
// and fails. On a pass, if S1 equals the global table entry selected by a global word, +48 is
// rewritten as 1.
c.V0 = c.V0 < 9u ? 1u : 0u;
{
switch (c.V0) {
case 0u:
{
c.A0 = c.S1 & 65535u;
break;
}
default:
{
c.A0 = c.S1 & 65535u;
c.V0 = 2148073472u;
c.V0 = mem.ReadU32(c.V0 + 30376u);
c.V0 = c.V0 << 1;
c.At = 2149056512u;
c.At = c.At + c.V0;
c.V0 = mem.ReadU16(c.At + 5328u);
if (c.S1 != c.V0) {
c.S1 = 1u;
} else {
c.S1 = 1u;
mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
c.A0 = c.S1 & 65535u;
}
break;
}
}
}
{
// The byte at +70 is set to 4 only when the final index in A0 is 0 or 2. Any other index exits
// without touching it.
switch (c.A0) {
case 0u:
{
c.V0 = 2u;
break;
}
default:
{
c.V0 = 2u;
if (c.A0 != c.V0) {
goto L_exit;
}
break;
}
}
}
c.V0 = 4u;
mem.WriteU8(c.S0 + 70u, (byte)c.V0);
goto L_exit;
// Ground check: the global function pointer gets the signed X at +2 and signed Y at +6, the SP+16
// buffer in A2 and 0 in A3. Its first result word is tested against mask 7.
L_3023_addresstoswitch_case_1042_after_new:
c.A2 = c.SP + 16u;
c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14664u);
c.A3 = 0u;
c.RA = 2149350280u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = mem.ReadU32(c.SP + 16u);
// With no flagged bits the state advances, and any flagged bit destroys the entity. Either way,
// index 0 then also gets fixed values at +132 and +136.
c.V0 = c.V0 & 7u;
{
switch (c.V0) {
case 0u:
{
c.V0 = mem.ReadU16(c.S0 + 44u);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
break;
}
default:
{
c.A0 = c.S0;
c.RA = 2149350308u;
TE2_DestroyEntity(c, m);
break;
}
}
}
{
switch (c.S1) {
case 0u:
{
c.V0 = 4294901760u;
mem.WriteU32(c.S0 + 132u, c.V0);
c.V0 = 2048u;
mem.WriteU16(c.S0 + 136u, (ushort)c.V0);
break;
}
default:
{
c.V0 = 4294901760u;
break;
}
}
}
goto L_exit;
// Falling: while the word at +12 is negative, a probe 7 above Y clears +12 on a mask-5 hit. Then
// func_801C610C runs and a second probe is made 7 below Y.
L_3037_addresstoswitch_case_1045_after_new:
c.V0 = mem.ReadU32(c.S0 + 12u);
if ((int)c.V0 >= 0) {
c.A2 = c.SP + 16u;
} else {
c.A2 = c.SP + 16u;
c.A3 = 0u;
c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14664u);
c.A1 = c.A1 - 7u;
c.RA = 2149350404u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = mem.ReadU32(c.SP + 16u);
c.V0 = c.V0 & 5u;
if (c.V0 != 0u) {
mem.WriteU32(c.S0 + 12u, 0u);
}
}
c.RA = 2149350436u;
func_801C610C(c, m);
c.A2 = c.SP + 16u;
c.A3 = 0u;
c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14664u);
c.A1 = c.A1 + 7u;
c.RA = 2149350472u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
// Nonzero indices land only while +12 is positive. Landing zeroes +8 and +12, sets +128 to 240,
// adds the halfword at SP+40 (24 bytes into the buffer) to Y and advances the state. Otherwise
// TE2_FallEntity runs, and both ways end in TE2_CheckFieldCollision.
if (c.S1 != 0u) {
c.V0 = mem.ReadU32(c.SP + 16u);
c.V0 = c.V0 & 5u;
if (c.V0 != 0u) {
c.V0 = mem.ReadU32(c.S0 + 12u);
if ((int)c.V0 <= 0) {
c.V0 = 240u;
} else {
c.V0 = 240u;
mem.WriteU32(c.S0 + 8u, 0u);
mem.WriteU32(c.S0 + 12u, 0u);
c.A0 = mem.ReadU16(c.SP + 40u);
c.V1 = mem.ReadU16(c.S0 + 44u);
mem.WriteU8(c.S0 + 128u, (byte)c.V0);
c.V0 = mem.ReadU16(c.S0 + 6u);
c.V1 = c.V1 + 1u;
c.V0 = c.V0 + c.A0;
mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
goto L_3037_collision;
}
}
c.RA = 2149350568u;
TE2_FallEntity(c, m);
L_3037_collision:
c.A0 = 2149056512u;
c.A0 = c.A0 + 5524u;
c.A1 = 2u;
c.RA = 2149350584u;
TE2_CheckFieldCollision(c, m);
goto L_exit;
}
// Index 0 uses the second probe without the +12 test. A hit sets +128 to 96, adjusts Y by the
// buffer offset and advances the state, while a miss calls TE2_PrizeDropFall.
c.V0 = mem.ReadU32(c.SP + 16u);
c.V0 = c.V0 & 5u;
{
switch (c.V0) {
case 0u:
{
c.V0 = 96u;
break;
}
default:
{
c.V0 = 96u;
c.A0 = mem.ReadU16(c.SP + 40u);
c.V1 = mem.ReadU16(c.S0 + 44u);
mem.WriteU8(c.S0 + 128u, (byte)c.V0);
c.V0 = mem.ReadU16(c.S0 + 6u);
c.V1 = c.V1 + 1u;
c.V0 = c.V0 + c.A0;
mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
goto L_exit;
}
}
}
c.RA = 2149350656u;
TE2_PrizeDropFall(c, m);
goto L_exit;
// The fixed-address routine is called with the index. Nothing counts down while bit 15 of +48 is
// set; otherwise +128 is decremented and, on reaching 0, reloaded with 80 (64 for index 0) as the
// state advances.
L_3139_addresstoswitch_case_1057_after_new:
c.S1 = c.S1 & 65535u;
c.A0 = c.S1;
c.RA = 2149350676u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149348588u);
c.V0 = mem.ReadU16(c.S0 + 48u);
c.V0 = c.V0 & 32768u;
if (c.V0 != 0u) {
goto L_exit;
}
c.V0 = mem.ReadU8(c.S0 + 128u);
c.V0 = c.V0 - 1u;
mem.WriteU8(c.S0 + 128u, (byte)c.V0);
c.V0 = c.V0 & 255u;
if (c.V0 != 0u) {
goto L_exit;
}
{
switch (c.S1) {
case 0u:
{
c.V0 = 80u;
c.V0 = 64u;
break;
}
default:
{
c.V0 = 80u;
break;
}
}
}
mem.WriteU8(c.S0 + 128u, (byte)c.V0);
c.V0 = mem.ReadU16(c.S0 + 44u);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
goto L_exit;
// +128 counts down by adding 255, which wraps like subtracting 1 in a byte, and at 0 the entity is
// destroyed. Otherwise +86 is cleared when bit 1 of the new count is set: counts 3 and 2 clear it,
// 1 does not.
L_3143_addresstoswitch_case_1058_after_new:
c.A0 = c.S1;
c.RA = 2149350768u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149348588u);
c.V0 = mem.ReadU8(c.S0 + 128u);
c.V1 = c.V0 + 255u;
c.V0 = c.V1;
mem.WriteU8(c.S0 + 128u, (byte)c.V0);
c.V0 = c.V0 & 255u;
if (c.V0 == 0u) {
c.V0 = c.V1 & 2u;
goto L_figure663;
}
c.V0 = c.V1 & 2u;
if (c.V0 == 0u) {
goto L_exit;
}
mem.WriteU16(c.S0 + 86u, (ushort)0);
goto L_exit;
// Chosen by index: 0–1 go to TE2_CollectHeart, 2–11 to TE2_CollectGold, 12 to func_801C7918, 13 to
// func_801C79B8, 14–22 to TE2_CollectSubweapon and 23 to func_801C7968. These return without
// destroying the entity, while indices above 23 fall through to TE2_DestroyEntity.
L_3145_addresstoswitch_case_1059_after_new:
c.A0 = c.S1 & 65535u;
c.V0 = c.A0 < 2u ? 1u : 0u;
{
switch (c.V0) {
case 0u:
{
c.V0 = c.A0 < 12u ? 1u : 0u;
break;
}
default:
{
c.V0 = c.A0 < 12u ? 1u : 0u;
c.RA = 2149350840u;
TE2_CollectHeart(c, m);
goto L_exit;
}
}
}
{
switch (c.V0) {
case 0u:
{
c.V0 = 12u;
break;
}
default:
{
c.V0 = 12u;
c.RA = 2149350864u;
TE2_CollectGold(c, m);
goto L_exit;
}
}
}
if (c.A0 != c.V0) {
c.V0 = c.A0 < 14u ? 1u : 0u;
} else {
c.V0 = c.A0 < 14u ? 1u : 0u;
c.RA = 2149350888u;
func_801C7918(c, m);
goto L_exit;
}
{
switch (c.V0) {
case 0u:
{
c.V0 = c.A0 < 23u ? 1u : 0u;
break;
}
default:
{
c.V0 = c.A0 < 23u ? 1u : 0u;
c.RA = 2149350912u;
func_801C79B8(c, m);
goto L_exit;
}
}
}
{
switch (c.V0) {
case 0u:
{
c.V0 = 23u;
break;
}
default:
{
c.V0 = 23u;
c.RA = 2149350936u;
TE2_CollectSubweapon(c, m);
goto L_exit;
}
}
}
if (c.A0 == c.V0) {
c.RA = 2149350960u;
func_801C7968(c, m);
goto L_exit;
}
// Shared destroy exit for the finished blink countdown and for indices above 23.
L_figure663:
c.A0 = c.S0;
c.RA = 2149350976u;
TE2_DestroyEntity(c, m);
goto L_exit;
// Sub-state at +46: 0 builds the record, 1 lets the entity fall and waits out +138, and 2 sizes
// and fades the record. Any larger value just exits.
L_3180_addresstoswitch_case_1064_after_new:
c.V1 = mem.ReadU16(c.S0 + 46u);
c.V0 = 1u;
if (c.V1 == c.V0) {
c.V0 = (int)c.V1 < 2 ? 1u : 0u;
} else {
c.V0 = (int)c.V1 < 2 ? 1u : 0u;
if (c.V0 != 0u) {
if (c.V1 == 0u) {
c.V0 = c.S1 - 14u;
goto L_3215;
}
c.V0 = c.S1 - 14u;
goto L_exit;
}
c.V0 = 2u;
if (c.V1 != c.V0) {
goto L_exit;
}
goto L_3265;
L_3215:
c.V0 = c.V0 < 9u ? 1u : 0u;
{
switch (c.V0) {
case 0u:
{
mem.WriteU16(c.S0 + 86u, (ushort)0);
break;
}
default:
{
mem.WriteU16(c.S0 + 86u, (ushort)0);
c.V0 = 2148073472u;
c.V0 = mem.ReadU32(c.V0 + 30376u);
c.V0 = c.V0 << 1;
c.At = 2149056512u;
c.At = c.At + c.V0;
c.V0 = mem.ReadU16(c.At + 5328u);
if (c.S1 != c.V0) {
c.A0 = 4u;
goto L_3215_spawn;
}
c.A0 = 4u;
c.S1 = 1u;
mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
break;
}
}
}
c.A0 = 4u;
// The allocator pointer is called with A0 = 4 and A1 = 1. A result that is -1 after sign extension
// from 16 bits means nothing was allocated, and the frame ends.
L_3215_spawn:
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14668u);
c.A1 = 1u;
c.RA = 2149351128u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> 16);
c.V0 = uint.MaxValue;
if (c.A0 == c.V0) {
c.V0 = c.A0 << 1;
goto L_exit;
}
// The record address is base + index * 52, built as ((index*3)*4 + index)*4, so index 3 gives 156.
// The index is kept at +100, and bit 0x800000 of +52 stays set until sub-state 2 finishes.
c.V0 = c.A0 << 1;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 27292u;
c.A1 = c.V0 + c.V1;
c.V0 = mem.ReadU32(c.S0 + 52u);
c.V1 = 8388608u;
mem.WriteU32(c.S0 + 100u, c.A0);
c.V0 = c.V0 | c.V1;
mem.WriteU32(c.S0 + 52u, c.V0);
// Fixed setup: the colour triples at +4, +16, +28 and +40 all start at 128, and the byte pairs at
// +12/+13, +24/+25, +36/+37 and +48/+49 get 0 or 32. +50 gets 8, and +38 gets one more than the
// entity's +36.
c.V0 = 26u;
mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
c.V0 = 368u;
mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
c.V0 = 32u;
mem.WriteU8(c.A1 + 48u, (byte)c.V0);
mem.WriteU8(c.A1 + 24u, (byte)c.V0);
mem.WriteU8(c.A1 + 49u, (byte)c.V0);
mem.WriteU8(c.A1 + 37u, (byte)c.V0);
c.V0 = 128u;
mem.WriteU8(c.A1 + 40u, (byte)c.V0);
mem.WriteU8(c.A1 + 28u, (byte)c.V0);
mem.WriteU8(c.A1 + 16u, (byte)c.V0);
mem.WriteU8(c.A1 + 4u, (byte)c.V0);
mem.WriteU8(c.A1 + 41u, (byte)c.V0);
mem.WriteU8(c.A1 + 29u, (byte)c.V0);
mem.WriteU8(c.A1 + 17u, (byte)c.V0);
mem.WriteU8(c.A1 + 5u, (byte)c.V0);
mem.WriteU8(c.A1 + 42u, (byte)c.V0);
mem.WriteU8(c.A1 + 30u, (byte)c.V0);
mem.WriteU8(c.A1 + 18u, (byte)c.V0);
mem.WriteU8(c.A1 + 6u, (byte)c.V0);
c.V0 = 8u;
mem.WriteU8(c.A1 + 36u, (byte)0);
mem.WriteU8(c.A1 + 12u, (byte)0);
mem.WriteU8(c.A1 + 25u, (byte)0);
mem.WriteU8(c.A1 + 13u, (byte)0);
mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S0 + 36u);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S0 + 46u);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
goto L_exit;
}
// Sub-state 1 repeats the landing probe at Y + 7. A hit while +12 is positive zeroes +8 and +12,
// adjusts Y by the buffer offset and moves to sub-state 2.
c.RA = 2149351352u;
func_801C610C(c, m);
c.A2 = c.SP + 16u;
c.A3 = 0u;
c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14664u);
c.A1 = c.A1 + 7u;
c.RA = 2149351388u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = mem.ReadU32(c.SP + 16u);
c.V0 = c.V0 & 5u;
if (c.V0 != 0u) {
c.V0 = mem.ReadU32(c.S0 + 12u);
if ((int)c.V0 > 0) {
c.V0 = mem.ReadU16(c.S0 + 6u);
c.V1 = mem.ReadU16(c.S0 + 46u);
mem.WriteU32(c.S0 + 8u, 0u);
mem.WriteU32(c.S0 + 12u, 0u);
c.A0 = mem.ReadU16(c.SP + 40u);
c.V1 = c.V1 + 1u;
c.V0 = c.V0 + c.A0;
mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
goto L_3535_collision;
}
}
c.RA = 2149351472u;
TE2_FallEntity(c, m);
L_3535_collision:
c.A0 = 2149056512u;
c.A0 = c.A0 + 5524u;
c.A1 = 2u;
c.RA = 2149351488u;
TE2_CheckFieldCollision(c, m);
// +138 is a signed delay: while it is nonzero it is decremented and the frame ends. Once it is 0,
// the record becomes a square with corners X±1, Y±1, and +50 becomes 55.
c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138u);
mem.WriteU16(c.S0 + 86u, (ushort)0);
{
switch (c.V0) {
case 0u:
{
c.V1 = c.V0;
break;
}
default:
{
c.V1 = c.V0;
c.V0 = c.V1 - 1u;
mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
goto L_exit;
}
}
}
c.V1 = mem.ReadU32(c.S0 + 100u);
c.A0 = 2148007936u;
c.A0 = c.A0 + 27292u;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = mem.ReadU16(c.S0 + 2u);
c.A1 = c.V0 + c.A0;
c.V1 = c.V1 - 1u;
mem.WriteU16(c.A1 + 32u, (ushort)c.V1);
mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
c.V0 = mem.ReadU16(c.S0 + 2u);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S0 + 6u);
c.V0 = c.V0 - 1u;
mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S0 + 6u);
c.V1 = 55u;
mem.WriteU16(c.A1 + 50u, (ushort)c.V1);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
goto L_exit;
// Sub-state 2: +138 counts up each frame. Read as a signed value, a count of up to 16 is the
// square's half-size, so 5 gives corners X±5, Y±5.
L_3265:
c.A0 = c.S1;
c.RA = 2149351644u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149348588u);
c.V1 = mem.ReadU32(c.S0 + 100u);
c.A0 = mem.ReadU16(c.S0 + 138u);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 27292u;
c.A1 = c.V0 + c.V1;
c.A0 = c.A0 + 1u;
c.V1 = c.A0;
c.V0 = c.A0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (int)c.V0 < 17 ? 1u : 0u;
{
switch (c.V0) {
case 0u:
{
mem.WriteU16(c.S0 + 138u, (ushort)c.V1);
break;
}
default:
{
mem.WriteU16(c.S0 + 138u, (ushort)c.V1);
c.A2 = c.V1;
mem.WriteU16(c.S0 + 86u, (ushort)0);
goto L_3491;
}
}
}
// From 17 on, the half-size is 32 minus the count, so 17 gives 15. The three colour bytes drop by
// 8 per frame, going from 128 to 0 over 16 frames, and are copied to all four triples.
c.V1 = 32u;
c.A2 = c.V1 - c.A0;
c.V0 = mem.ReadU8(c.A1 + 40u);
c.V1 = mem.ReadU8(c.A1 + 41u);
c.A0 = mem.ReadU8(c.A1 + 42u);
c.V0 = c.V0 - 8u;
c.V1 = c.V1 - 8u;
c.A0 = c.A0 - 8u;
mem.WriteU8(c.A1 + 40u, (byte)c.V0);
mem.WriteU8(c.A1 + 28u, (byte)c.V0);
mem.WriteU8(c.A1 + 16u, (byte)c.V0);
mem.WriteU8(c.A1 + 4u, (byte)c.V0);
mem.WriteU8(c.A1 + 41u, (byte)c.V1);
mem.WriteU8(c.A1 + 29u, (byte)c.V1);
mem.WriteU8(c.A1 + 17u, (byte)c.V1);
mem.WriteU8(c.A1 + 5u, (byte)c.V1);
mem.WriteU8(c.A1 + 42u, (byte)c.A0);
mem.WriteU8(c.A1 + 30u, (byte)c.A0);
mem.WriteU8(c.A1 + 18u, (byte)c.A0);
mem.WriteU8(c.A1 + 6u, (byte)c.A0);
L_3491:
c.V0 = mem.ReadU16(c.S0 + 2u);
c.V0 = c.V0 - c.A2;
mem.WriteU16(c.A1 + 32u, (ushort)c.V0);
mem.WriteU16(c.A1 + 8u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S0 + 2u);
c.V0 = c.A2 + c.V0;
mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S0 + 6u);
c.V0 = c.V0 - c.A2;
mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S0 + 6u);
c.V0 = c.A2 + c.V0;
mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
// At a count of 32 the half-size is 0. The record index goes to a global pointer, +128 gets 208,
// the state becomes 3 with sub-state 0, and mask 0xFF7FFFFF clears the bit set at allocation.
c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138u);
c.V0 = 32u;
if (c.V1 == c.V0) {
c.A0 = mem.ReadU32(c.S0 + 100u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14672u);
c.RA = 2149351924u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.A0 = 4286513152u;
c.A0 = c.A0 | 65535u;
c.V1 = mem.ReadU32(c.S0 + 52u);
c.V0 = 208u;
mem.WriteU8(c.S0 + 128u, (byte)c.V0);
c.V0 = 3u;
mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
mem.WriteU16(c.S0 + 46u, (ushort)0);
c.V1 = c.V1 & c.A0;
mem.WriteU32(c.S0 + 52u, c.V1);
}
break;
}
}
}
// Restores RA, S1 and S0 from the 80-byte frame and pops it.
L_exit:
c.RA = mem.ReadU32(c.SP + 72u);
c.S1 = mem.ReadU32(c.SP + 68u);
c.S0 = mem.ReadU32(c.SP + 64u);
c.SP = c.SP + 80u;
return;
// Initialisation for the second handler group uses the same template, starts the colour counter at
// +124 at 0, then goes to the shared square update.
L_3287_addresstoswitch_case_1089_after_new:
c.A0 = 2149056512u;
c.A0 = c.A0 + 2272u;
c.RA = 2149352604u;
TE2_InitializeEntity(c, m);
mem.WriteU16(c.S0 + 124u, (ushort)0);
goto L_figure568;
// A probe hit on mask 7 destroys the entity at once. Otherwise the 32-entry halfword array at S5
// is scanned for its first zero, with interrupts polled on each pass.
L_3297_addresstoswitch_case_1090_after_new:
c.A2 = c.SP + 16u;
c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14664u);
c.A3 = 0u;
c.RA = 2149352644u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = mem.ReadU32(c.SP + 16u);
c.V0 = c.V0 & 7u;
if (c.V0 != 0u) {
c.S1 = 0u;
goto L_destroy;
}
c.S1 = 0u;
c.S5 = 2149449728u;
c.S5 = c.S5 - 4156u;
c.V0 = c.S1 << 16;
while (true) {
ZalriVel.Runtime.Interrupts.Poll(c, m);
// Shifting left 16, then arithmetic right 15, sign-extends the 16-bit index and doubles it, giving
// the byte offset of a halfword entry.
c.V0 = (uint)((int)c.V0 >> 15);
c.V0 = c.V0 + c.S5;
c.V0 = mem.ReadU16(c.V0);
if (c.V0 == 0u) {
c.V0 = c.S1 + 1u;
goto LoopBreak0_free;
}
c.V0 = c.S1 + 1u;
c.S1 = c.V0;
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (int)c.V0 < 32 ? 1u : 0u;
if (c.V0 == 0u) {
break;
}
c.V0 = c.S1 << 16;
}
c.V0 = c.S1 << 16;
LoopBreak0_free:
c.V0 = c.S1 << 16;
// S4 is the free entry, or 32 if none was found. With no free entry or a failed allocation, the
// entity is destroyed and the method leaves through the 88-byte epilogue.
c.S4 = (uint)((int)c.V0 >> 16);
c.V0 = (int)c.S4 < 32 ? 1u : 0u;
{
switch (c.V0) {
case 0u:
{
c.A0 = 4u;
break;
}
default:
{
c.A0 = 4u;
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14668u);
c.A1 = 1u;
c.RA = 2149352764u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.S3 = (uint)((int)c.V0 >> 16);
c.V0 = uint.MaxValue;
if (c.S3 != c.V0) {
c.V1 = 8388608u;
goto L_slot_ok;
}
c.V1 = 8388608u;
break;
}
}
}
c.A0 = c.S0;
c.RA = 2149352792u;
TE2_DestroyEntity(c, m);
goto L_figure577;
// The entry is marked with 480 so later scans skip it, the record index goes to +100, and bit
// 0x800000 of +52 is set.
L_slot_ok:
c.V0 = mem.ReadU32(c.S0 + 52u);
mem.WriteU32(c.S0 + 100u, c.S3);
c.V0 = c.V0 | c.V1;
mem.WriteU32(c.S0 + 52u, c.V0);
c.V0 = c.S4 << 1;
c.V0 = c.V0 + c.S5;
c.V1 = 480u;
mem.WriteU16(c.V0, (ushort)c.V1);
// S2 below 173 selects a 52-byte entry in one table, taking A0 and A1 from its +44 and +46.
// Otherwise S2 - 173 selects a 32-byte entry in another, taking +24 and +26. Either pair goes with
// S4 to a global pointer.
c.V1 = c.S2 & 65535u;
c.V0 = c.V1 < 173u ? 1u : 0u;
{
switch (c.V0) {
case 0u:
{
c.V0 = c.V1 << 1;
break;
}
default:
{
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V1 = 2147745792u;
c.V1 = mem.ReadU32(c.V1 - 14548u);
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.A0 = mem.ReadU16(c.V0 + 44u);
c.A1 = mem.ReadU16(c.V0 + 46u);
goto L_4047;
}
}
}
c.S2 = c.S2 - 173u;
c.V0 = c.S2 & 65535u;
c.V1 = 2147745792u;
c.V1 = mem.ReadU32(c.V1 - 14544u);
c.V0 = c.V0 << 5;
c.V0 = c.V0 + c.V1;
c.A0 = mem.ReadU16(c.V0 + 24u);
c.A1 = mem.ReadU16(c.V0 + 26u);
L_4047:
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14552u);
c.A2 = c.S4;
c.RA = 2149352944u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = c.S3 << 1;
c.V0 = c.V0 + c.S3;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.S3;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 27292u;
c.A3 = c.V0 + c.V1;
// Byte coordinates come from the slot number: bits 0–2 pick a 16-wide column, and bits 3–4 pick a
// 16-high row offset by 128. Slot 10, for example, gives 33 to 47 across and 145 to 159 down.
c.V1 = c.S1;
c.A0 = c.V1 & 7u;
c.A0 = c.A0 << 4;
c.A1 = c.A0 | 1u;
c.A0 = c.A0 | 15u;
c.V1 = c.V1 & 24u;
c.V1 = c.V1 << 1;
c.A2 = c.V1 | 129u;
c.V1 = c.V1 | 143u;
// +26 gets 26, +14 gets the slot plus 464, +38 gets 128 and +50 gets 6. The entity's +124 is
// loaded with 128 to start the colour alternation at L_figure568.
c.V0 = 26u;
mem.WriteU16(c.A3 + 26u, (ushort)c.V0);
c.V0 = c.S1 + 464u;
mem.WriteU8(c.A3 + 49u, (byte)c.V1);
mem.WriteU8(c.A3 + 37u, (byte)c.V1);
c.V1 = 128u;
mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
c.V0 = 6u;
mem.WriteU8(c.A3 + 36u, (byte)c.A1);
mem.WriteU8(c.A3 + 12u, (byte)c.A1);
mem.WriteU8(c.A3 + 48u, (byte)c.A0);
mem.WriteU8(c.A3 + 24u, (byte)c.A0);
mem.WriteU8(c.A3 + 25u, (byte)c.A2);
mem.WriteU8(c.A3 + 13u, (byte)c.A2);
mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
c.V0 = mem.ReadU16(c.S0 + 44u);
mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
goto L_3719;
// Like the first group's falling handler, but the upward probe runs while +8 is negative, and the
// frame ends through the square update rather than L_exit.
L_3729_addresstoswitch_case_1129_after_new:
c.V0 = mem.ReadU32(c.S0 + 8u);
if ((int)c.V0 >= 0) {
c.A2 = c.SP + 16u;
} else {
c.A2 = c.SP + 16u;
c.A3 = 0u;
c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14664u);
c.A1 = c.A1 - 7u;
c.RA = 2149353136u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = mem.ReadU32(c.SP + 16u);
c.V0 = c.V0 & 5u;
if (c.V0 != 0u) {
mem.WriteU32(c.S0 + 12u, 0u);
}
}
c.RA = 2149353168u;
func_801C610C(c, m);
c.A2 = c.SP + 16u;
c.A3 = 0u;
c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14664u);
c.A1 = c.A1 + 7u;
c.RA = 2149353204u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
c.V0 = mem.ReadU32(c.SP + 16u);
c.V0 = c.V0 & 5u;
if (c.V0 != 0u) {
c.V0 = mem.ReadU32(c.S0 + 12u);
if ((int)c.V0 <= 0) {
c.V0 = 240u;
} else {
c.V0 = 240u;
mem.WriteU32(c.S0 + 8u, 0u);
mem.WriteU32(c.S0 + 12u, 0u);
c.A0 = mem.ReadU16(c.SP + 40u);
c.V1 = mem.ReadU16(c.S0 + 44u);
mem.WriteU8(c.S0 + 128u, (byte)c.V0);
c.V0 = mem.ReadU16(c.S0 + 6u);
c.V1 = c.V1 + 1u;
c.V0 = c.V0 + c.A0;
mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
goto L_3729_collision;
}
}
c.RA = 2149353292u;
TE2_FallEntity(c, m);
L_3729_collision:
c.A0 = 2149056512u;
c.A0 = c.A0 + 5524u;
c.A1 = 2u;
c.RA = 2149353308u;
TE2_CheckFieldCollision(c, m);
goto L_figure568;
// The fixed routine is called with 1. While bit 15 of +48 is set nothing counts; otherwise +128 is
// decremented and at 0 reloaded with 80 as L_3719 advances the state.
L_3731_addresstoswitch_case_1130_after_new:
c.A0 = 1u;
c.RA = 2149353324u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149348588u);
c.V0 = mem.ReadU16(c.S0 + 48u);
c.V0 = c.V0 & 32768u;
if (c.V0 != 0u) {
goto L_figure568;
}
c.V0 = mem.ReadU8(c.S0 + 128u);
c.V0 = c.V0 - 1u;
mem.WriteU8(c.S0 + 128u, (byte)c.V0);
c.V0 = c.V0 & 255u;
if (c.V0 != 0u) {
c.V1 = 80u;
goto L_figure568;
}
c.V1 = 80u;
c.V0 = mem.ReadU16(c.S0 + 44u);
mem.WriteU8(c.S0 + 128u, (byte)c.V1);
L_3719:
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
goto L_figure568;
// At a count of 0 the entity is destroyed. Otherwise the record's +50 is 8 when bit 1 of the new
// count is set and 2 when it is clear.
L_3747_addresstoswitch_case_1133_after_new:
c.A0 = 1u;
c.RA = 2149353400u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149348588u);
c.V0 = mem.ReadU8(c.S0 + 128u);
c.A0 = c.V0 + 255u;
c.V0 = c.A0;
mem.WriteU8(c.S0 + 128u, (byte)c.V0);
c.V0 = c.V0 & 255u;
if (c.V0 == 0u) {
goto L_destroy;
}
c.V1 = mem.ReadU32(c.S0 + 100u);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 27292u;
c.A3 = c.V0 + c.V1;
c.V0 = c.A0 & 2u;
{
switch (c.V0) {
case 0u:
{
c.V0 = 8u;
break;
}
default:
{
c.V0 = 8u;
mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
goto L_figure568;
}
}
}
c.V0 = 2u;
mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
goto L_figure568;
// A nonzero global word at +28352 is passed with its neighbour at +28356 to a global pointer and
// then zeroed. Another pointer is then called with 1650.
L_3763_addresstoswitch_case_1136_after_new:
c.S1 = 2148073472u;
c.S1 = c.S1 + 28352u;
c.V0 = mem.ReadU32(c.S1);
if (c.V0 != 0u) {
c.A0 = 2148073472u;
c.A0 = mem.ReadU32(c.A0 + 28356u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14672u);
c.RA = 2149353556u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
mem.WriteU32(c.S1, 0u);
}
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14632u);
c.A0 = 1650u;
c.RA = 2149353580u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
// The same S2 split picks a table entry: A1 is 0 for the first table and 2 for the second, and a
// global pointer gets them with the entry index. The entry's first word goes to
// TE2_BottomCornerText with 1, then the entity is destroyed.
c.A0 = c.S2 & 65535u;
c.V0 = c.A0 < 173u ? 1u : 0u;
{
switch (c.V0) {
case 0u:
{
c.V0 = c.A0 << 1;
break;
}
default:
{
c.V0 = c.A0 << 1;
c.A1 = 0u;
c.V0 = c.V0 + c.A0;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.A0;
c.V1 = 2147745792u;
c.V1 = mem.ReadU32(c.V1 - 14548u);
c.V0 = c.V0 << 2;
goto L_4540;
}
}
}
c.S2 = c.S2 - 173u;
c.A0 = c.S2 & 65535u;
c.A1 = 2u;
c.V1 = 2147745792u;
c.V1 = mem.ReadU32(c.V1 - 14544u);
c.V0 = c.A0 << 5;
L_4540:
c.V0 = c.V0 + c.V1;
c.V1 = 2147745792u;
c.V1 = mem.ReadU32(c.V1 - 14520u);
c.S1 = mem.ReadU32(c.V0);
c.RA = 2149353676u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
c.A0 = c.S1;
c.A1 = 1u;
c.RA = 2149353688u;
TE2_BottomCornerText(c, m);
L_destroy:
c.A0 = c.S0;
c.RA = 2149353696u;
TE2_DestroyEntity(c, m);
// From state 2 on, the record is kept as a square centred on X and Y with corners X±7, Y±7.
L_figure568:
c.V0 = mem.ReadU16(c.S0 + 44u);
c.V0 = c.V0 < 2u ? 1u : 0u;
if (c.V0 == 0u) {
c.V1 = mem.ReadU32(c.S0 + 100u);
c.A0 = 2148007936u;
c.A0 = c.A0 + 27292u;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = mem.ReadU16(c.S0 + 2u);
c.A3 = c.V0 + c.A0;
c.V0 = c.V1 - 7u;
c.V1 = c.V1 + 7u;
mem.WriteU16(c.A3 + 32u, (ushort)c.V0);
mem.WriteU16(c.A3 + 8u, (ushort)c.V0);
mem.WriteU16(c.A3 + 44u, (ushort)c.V1);
mem.WriteU16(c.A3 + 20u, (ushort)c.V1);
c.V0 = mem.ReadU16(c.S0 + 6u);
c.V1 = c.V0 - 7u;
c.V0 = c.V0 + 7u;
mem.WriteU16(c.A3 + 22u, (ushort)c.V1);
mem.WriteU16(c.A3 + 10u, (ushort)c.V1);
mem.WriteU16(c.A3 + 46u, (ushort)c.V0);
mem.WriteU16(c.A3 + 34u, (ushort)c.V0);
// While +124 is nonzero it counts down, and all twelve colour bytes are set to 255 when bit 1 of
// the new count is set and to 128 otherwise. A count of 127 gives 255; 125 gives 128.
c.V0 = mem.ReadU16(c.S0 + 124u);
{
switch (c.V0) {
case 0u:
{
c.V1 = 65535u;
break;
}
default:
{
c.V1 = 65535u;
c.V0 = mem.ReadU16(c.S0 + 124u);
c.V0 = c.V0 + c.V1;
mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
c.V0 = c.V0 & 2u;
{
switch (c.V0) {
case 0u:
{
c.V0 = 255u;
c.V0 = 128u;
break;
}
default:
{
c.V0 = 255u;
break;
}
}
}
mem.WriteU8(c.A3 + 42u, (byte)c.V0);
mem.WriteU8(c.A3 + 30u, (byte)c.V0);
mem.WriteU8(c.A3 + 18u, (byte)c.V0);
mem.WriteU8(c.A3 + 6u, (byte)c.V0);
mem.WriteU8(c.A3 + 41u, (byte)c.V0);
mem.WriteU8(c.A3 + 29u, (byte)c.V0);
mem.WriteU8(c.A3 + 17u, (byte)c.V0);
mem.WriteU8(c.A3 + 5u, (byte)c.V0);
mem.WriteU8(c.A3 + 40u, (byte)c.V0);
mem.WriteU8(c.A3 + 28u, (byte)c.V0);
mem.WriteU8(c.A3 + 16u, (byte)c.V0);
mem.WriteU8(c.A3 + 4u, (byte)c.V0);
break;
}
}
}
}
// Restores RA and S0 to S5 from offsets 56 to 80, then pops 88 bytes.
L_figure577:
c.RA = mem.ReadU32(c.SP + 80u);
c.S5 = mem.ReadU32(c.SP + 76u);
c.S4 = mem.ReadU32(c.SP + 72u);
c.S3 = mem.ReadU32(c.SP + 68u);
c.S2 = mem.ReadU32(c.SP + 64u);
c.S1 = mem.ReadU32(c.SP + 60u);
c.S0 = mem.ReadU32(c.SP + 56u);
c.SP = c.SP + 88u;
}
}
}
