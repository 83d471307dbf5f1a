/*
 * Decides which movement or action handler to run, from the flag mask passed in A0 and the state
 * words and halfwords read from fixed memory addresses. func_us_801C6040 first adjusts the signed
 * word at 2147942400+25316 according to bits 32768, 65536, 128 and 512. It then tests the
 * remaining bits in a fixed priority order, and the first test that matches calls its handler and
 * returns V0 = 1. If no test matches, it returns V0 = 0. DopplegangerStepStand_bo4 and
 * DopplegangerStepWalk_bo4 call the same dispatcher check first and leave their step early when it
 * returns nonzero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled {
public static partial class SoTN_bo4 {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_us_801C6040(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
// S0 and RA are saved in the frame because S0 holds the flag mask across every nested call and
// each call overwrites RA; both are restored at L18.
c.SP = c.SP - 64u;
a.WriteU32(c.SP + 56u, c.S0);
c.S0 = c.A0;
c.V0 = c.S0 & 8u;
if (c.V0 == 0u) {
a.WriteU32(c.SP + 60u, c.RA);
goto L0;
}
a.WriteU32(c.SP + 60u, c.RA);
c.V0 = 2149384192u;
// Bit 8 calls BO4_CheckMoveDirection only while the halfword at 2149384192+19894 is zero.
c.V0 = a.ReadU16(c.V0 + 19894u);
if (c.V0 != 0u) {
c.V0 = c.S0 & 32768u;
goto L0;
}
c.V0 = c.S0 & 32768u;
c.RA = 2149343348u;
BO4_CheckMoveDirection(c, m);
L0:
c.V0 = c.S0 & 32768u;
if (c.V0 == 0u) {
c.A0 = 458752u;
goto L1;
}
c.A0 = 458752u;
// With bit 32768 set, W (the word at 2147942400+25316) gains 11264 and is capped at 458752, a
// signed compare. For example, 450000 becomes 461264, which is then rewritten as 458752.
c.V1 = 2147942400u;
c.V1 = c.V1 + 25316u;
c.V0 = a.ReadU32(c.V1);
c.V0 = c.V0 + 11264u;
a.WriteU32(c.V1, c.V0);
c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
if (c.V0 == 0u) {
goto L1;
}
a.WriteU32(c.V1, c.A0);
L1:
c.V0 = 65536u;
c.V0 = c.S0 & c.V0;
if (c.V0 == 0u) {
c.V0 = c.S0 & 128u;
goto L3;
}
c.V0 = c.S0 & 128u;
c.A0 = 2147942400u;
c.A0 = c.A0 + 25316u;
c.V1 = a.ReadU32(c.A0);
// The unsigned test W+8191 < 32767 holds only for W in -8191..24575; W = -8192 wraps to 0xFFFFFFFF
// and fails. Inside that window, W gains just 2252, and only if halfword 19892 bit 32 is clear and
// word 19768 bit 64 is set.
c.V0 = c.V1 + 8191u;
c.V0 = (uint)(c.V0 < 32767u ? 1 : 0);
if (c.V0 == 0u) {
goto L4;
}
c.V0 = 2149384192u;
c.V0 = a.ReadU16(c.V0 + 19892u);
c.V0 = c.V0 & 32u;
if (c.V0 != 0u) {
goto L4;
}
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19768u);
c.V0 = c.V0 & 64u;
if (c.V0 == 0u) {
c.V0 = c.V1 + 2252u;
goto L4;
}
c.V0 = c.V1 + 2252u;
a.WriteU32(c.A0, c.V0);
goto L5;
L4:
c.V1 = 2147942400u;
c.V1 = c.V1 + 25316u;
c.V0 = a.ReadU32(c.V1);
c.A0 = 458752u;
c.V0 = c.V0 + 11264u;
a.WriteU32(c.V1, c.V0);
c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
if (c.V0 == 0u) {
c.V0 = c.S0 & 128u;
goto L3;
}
c.V0 = c.S0 & 128u;
a.WriteU32(c.V1, c.A0);
L5:
c.V0 = c.S0 & 128u;
L3:
if (c.V0 == 0u) {
goto L9;
}
c.V0 = c.S0 & 512u;
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19824u);
c.V0 = c.V0 & 2u;
if (c.V0 != 0u) {
goto L8;
}
c.V1 = 4294901760u;
goto L9;
L8:
c.V1 = 4294901760u;
c.A0 = 2147942400u;
c.A0 = c.A0 + 25316u;
c.V0 = a.ReadU32(c.A0);
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 == 0u) {
goto L9;
}
c.V0 = c.S0 & 512u;
a.WriteU32(c.A0, c.V1);
L9:
c.V0 = c.S0 & 512u;
if (c.V0 == 0u) {
goto L11;
}
c.A0 = 2147942400u;
c.A0 = c.A0 + 25316u;
c.V1 = a.ReadU32(c.A0);
// Bit 512 adds 5632 inside the same -8191..24575 window, and otherwise adds 11264 capped at
// 458752.
c.V0 = c.V1 + 8191u;
c.V0 = (uint)(c.V0 < 32767u ? 1 : 0);
if (c.V0 == 0u) {
goto L12;
}
c.V0 = c.V1 + 5632u;
a.WriteU32(c.A0, c.V0);
goto L11;
L12:
c.V0 = c.V1 + 11264u;
a.WriteU32(c.A0, c.V0);
c.V1 = 458752u;
c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
if (c.V0 == 0u) {
goto L11;
}
a.WriteU32(c.A0, c.V1);
L11:
c.A0 = 2147942400u;
c.A0 = a.ReadU32(c.A0 + 25316u);
// A negative W skips the bit-1 and bit-131072 handlers and resumes at the bit-4 test.
if ((int)c.A0 < 0) {
goto L30;
}
c.V0 = c.S0 & 1u;
if (c.V0 == 0u) {
goto L13;
}
c.V0 = 131072u;
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19824u);
c.V0 = c.V0 & 1u;
if (c.V0 == 0u) {
goto L13;
}
c.V1 = 2149384192u;
// Bit 1 also needs word 19824 bit 1. Halfword 19894 then picks the path: zero goes to L15, and
// nonzero is masked to its low 15 bits.
c.V1 = a.ReadU16(c.V1 + 19894u);
if (c.V1 != 0u) {
goto L14;
}
c.V1 = c.V1 & 32767u;
goto L15;
L14:
c.V1 = c.V1 & 32767u;
c.V0 = 255u;
// A masked value of 255 calls BO4_func_8010E570(0) and BO4_func_8010FAF4 before the shared L17
// exit.
if (c.V1 != c.V0) {
goto L16;
}
c.A0 = 0u;
c.RA = 2149343784u;
BO4_func_8010E570(c, m);
c.RA = 2149343792u;
BO4_func_8010FAF4(c, m);
L17:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372u);
c.A0 = 1612u;
c.RA = 2149343812u;
Dispatcher.Call(c, m, c.V0);
c.V0 = 1u;
goto L18;
L16:
c.V0 = 393216u;
c.V0 = c.V0 | 57344u;
// 393216|57344 = 450560. A W above this threshold calls BO4_func_8010E470(1,0), dispatches 1607
// and creates an entity factory.
c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
if (c.V0 == 0u) {
goto L19;
}
c.A0 = 1u;
c.A1 = 0u;
c.RA = 2149343848u;
BO4_func_8010E470(c, m);
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372u);
c.A0 = 1607u;
c.RA = 2149343868u;
Dispatcher.Call(c, m, c.V0);
c.A1 = 0u;
c.A0 = 2147942400u;
c.A0 = a.ReadU32(c.A0 - 15432u);
c.A2 = 0u;
c.RA = 2149343888u;
BO4_CreateEntFactoryFromEntity(c, m);
goto L20;
L19:
c.V0 = 2149384192u;
c.V0 = a.ReadU16(c.V0 + 19892u);
c.V0 = c.V0 & 16u;
if (c.V0 != 0u) {
c.A0 = 1u;
c.RA = 2149343928u;
BO4_func_8010E6AC(c, m);
goto L21;
}
c.A0 = 0u;
c.RA = 2149343944u;
BO4_func_8010E570(c, m);
L21:
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372u);
c.A0 = 1612u;
c.RA = 2149343964u;
Dispatcher.Call(c, m, c.V0);
L20:
c.RA = 2149343972u;
BO4_func_8010FAF4(c, m);
c.V0 = 1u;
goto L18;
L15:
c.V0 = 393216u;
c.V0 = c.V0 | 57344u;
c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
if (c.V0 == 0u) {
goto L22;
}
c.V0 = 112u;
c.V1 = 2147942400u;
c.V1 = a.ReadU16(c.V1 + 25350u);
// Above the threshold, halfword 25350 = 112 or halfword 25348 = 5 selects argument 3 with half of
// word 25312. Otherwise the arguments are 1 and 0.
if (c.V1 == c.V0) {
goto L23;
}
c.V0 = 5u;
c.V1 = 2147942400u;
c.V1 = a.ReadU16(c.V1 + 25348u);
if (c.V1 != c.V0) {
goto L24;
}
goto L25;
L23:
c.V0 = 5u;
L25:
c.A1 = 2147942400u;
c.A1 = a.ReadU32(c.A1 + 25312u);
c.A0 = 3u;
// Adding the sign bit before the arithmetic shift rounds the halving toward zero: -5 gives -4 >> 1
// = -2.
c.V0 = c.A1 >> 31;
c.A1 = c.A1 + c.V0;
c.A1 = (uint)((int)c.A1 >> 1);
goto L26;
L24:
c.A0 = 1u;
c.A1 = 0u;
goto L26;
L22:
c.V0 = 2149384192u;
c.V0 = a.ReadU16(c.V0 + 19892u);
c.V0 = c.V0 & 16u;
if (c.V0 != 0u) {
c.A0 = 1u;
c.RA = 2149344112u;
BO4_func_8010E6AC(c, m);
goto L17;
}
c.V1 = 2147942400u;
// The absolute value of word 25312 is compared with 131072. Larger values dispatch 1607, create a
// factory and pass the word to BO4_func_8010E570; smaller values dispatch 1612 and pass 0.
c.V1 = a.ReadU32(c.V1 + 25312u);
c.V0 = 131072u;
if ((int)c.V1 >= 0) {
goto L27;
}
c.V1 = 0u - c.V1;
L27:
c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V0 == 0u) {
goto L28;
}
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372u);
c.A0 = 1607u;
c.RA = 2149344176u;
Dispatcher.Call(c, m, c.V0);
c.A1 = 0u;
c.A0 = 2147942400u;
c.A0 = a.ReadU32(c.A0 - 15432u);
c.A2 = 0u;
c.RA = 2149344196u;
BO4_CreateEntFactoryFromEntity(c, m);
c.A0 = 2147942400u;
c.A0 = a.ReadU32(c.A0 + 25312u);
goto L29;
L28:
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372u);
c.A0 = 1612u;
c.RA = 2149344232u;
Dispatcher.Call(c, m, c.V0);
c.A0 = 0u;
L29:
c.RA = 2149344244u;
BO4_func_8010E570(c, m);
c.V0 = 1u;
goto L18;
L13:
c.V0 = 131072u;
c.V0 = c.S0 & c.V0;
if (c.V0 == 0u) {
goto L30;
}
c.V0 = c.S0 & 4u;
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19824u);
c.V0 = c.V0 & 1u;
if (c.V0 == 0u) {
goto L31;
}
c.A0 = 3u;
c.A1 = 2147942400u;
c.A1 = a.ReadU32(c.A1 + 25312u);
L26:
c.RA = 2149344308u;
BO4_func_8010E470(c, m);
c.V0 = 2147745792u;
c.V0 = a.ReadU32(c.V0 - 14372u);
c.A0 = 1607u;
c.RA = 2149344328u;
Dispatcher.Call(c, m, c.V0);
c.A1 = 0u;
c.A0 = 2147942400u;
c.A0 = a.ReadU32(c.A0 - 15432u);
c.A2 = 0u;
c.RA = 2149344348u;
BO4_CreateEntFactoryFromEntity(c, m);
c.V0 = 1u;
goto L18;
L31:
c.A0 = 3u;
L30:
c.V0 = c.S0 & 4u;
if (c.V0 == 0u) {
goto L33;
}
c.V0 = c.S0 & 4096u;
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19824u);
c.V0 = c.V0 & 1u;
if (c.V0 != 0u) {
goto L33;
}
c.V0 = c.S0 & 4096u;
c.RA = 2149344400u;
func_us_801C59DC(c, m);
c.V0 = 1u;
goto L18;
L33:
c.V0 = c.S0 & 4096u;
// Bit 4096 needs word 19772 & 160 to be nonzero, and returns 1 only if func_us_801C5CF8 reports
// nonzero. Otherwise the tests go on.
if (c.V0 == 0u) {
goto L35;
}
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19772u);
c.V0 = c.V0 & 160u;
if (c.V0 == 0u) {
goto L35;
}
c.RA = 2149344448u;
func_us_801C5CF8(c, m);
if (c.V0 == 0u) {
goto L36;
}
c.V0 = 1u;
goto L18;
L36:
L35:
c.V0 = 2149384192u;
// When halfword 19894 bit 32768 is set, all remaining tests are skipped and the result is 0.
c.V0 = a.ReadU16(c.V0 + 19894u);
c.V0 = c.V0 & 32768u;
if (c.V0 != 0u) {
goto L44;
}
c.V0 = 0u;
// Bits 16 and 32 both need word 19772 bit 64. Bit 32 also needs halfword 19892 bit 1 clear.
c.V0 = c.S0 & 16u;
if (c.V0 == 0u) {
goto L39;
}
c.V0 = c.S0 & 32u;
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19772u);
c.V0 = c.V0 & 64u;
if (c.V0 == 0u) {
goto L39;
}
c.V0 = c.S0 & 32u;
c.RA = 2149344524u;
func_us_801C58E4(c, m);
c.V0 = 1u;
goto L18;
L39:
c.V0 = c.S0 & 32u;
if (c.V0 == 0u) {
goto L42;
}
c.V0 = c.S0 & 8192u;
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19772u);
c.V0 = c.V0 & 64u;
if (c.V0 == 0u) {
goto L42;
}
c.V0 = c.S0 & 8192u;
c.V0 = 2149384192u;
c.V0 = a.ReadU16(c.V0 + 19892u);
c.V0 = c.V0 & 1u;
if (c.V0 != 0u) {
goto L42;
}
c.V0 = c.S0 & 8192u;
c.RA = 2149344596u;
func_us_801C5990(c, m);
c.V0 = 1u;
goto L18;
L42:
c.V0 = c.S0 & 8192u;
// Bit 8192 with word 19768 bit 16384 calls BO4_func_8010E470(2,0).
if (c.V0 == 0u) {
goto L43;
}
c.V0 = 262144u;
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19768u);
c.V0 = c.V0 & 16384u;
if (c.V0 == 0u) {
c.A0 = 2u;
goto L43;
}
c.A0 = 2u;
c.A1 = 0u;
c.RA = 2149344644u;
BO4_func_8010E470(c, m);
c.V0 = 1u;
goto L18;
L43:
c.V0 = 262144u;
c.V0 = c.S0 & c.V0;
if (c.V0 == 0u) {
goto L44;
}
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19772u);
c.V0 = c.V0 & 16u;
if (c.V0 == 0u) {
goto L45;
}
c.V0 = 219u;
c.V1 = 2147942400u;
c.V1 = a.ReadU8(c.V1 + 25476u);
if (c.V1 == c.V0) {
goto L44;
}
c.V0 = 0u;
c.RA = 2149344720u;
func_us_801C5FDC(c, m);
c.V0 = 1u;
goto L18;
L45:
c.V0 = 0u;
L44:
c.V0 = 0u;
L18:
c.RA = a.ReadU32(c.SP + 60u);
c.S0 = a.ReadU32(c.SP + 56u);
c.SP = c.SP + 64u;
}
/// <summary>
/// Creates up to two entity factories from the entity word at 2147942400-15432. It uses argument
/// 1507372 when the signed halfword at 19794 is nonzero, and 1441836 when the halfword at 19792 is
/// nonzero.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void BO4_func_80111CC0(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
c.V0 = 2149384192u;
c.V0 = (uint)(short)a.ReadU16(c.V0 + 19794u);
c.SP = c.SP - 24u;
if (c.V0 == 0u) {
a.WriteU32(c.SP + 16u, c.RA);
goto L46;
}
a.WriteU32(c.SP + 16u, c.RA);
c.A0 = 2147942400u;
c.A0 = a.ReadU32(c.A0 - 15432u);
c.A1 = 1507328u;
c.A1 = c.A1 | 44u;
c.A2 = 0u;
c.RA = 2149344796u;
BO4_CreateEntFactoryFromEntity(c, m);
L46:
c.V0 = 2149384192u;
c.V0 = (uint)(short)a.ReadU16(c.V0 + 19792u);
if (c.V0 == 0u) {
goto L47;
}
c.A1 = 1441792u;
c.A0 = 2147942400u;
c.A0 = a.ReadU32(c.A0 - 15432u);
c.A1 = c.A1 | 44u;
c.A2 = 0u;
c.RA = 2149344836u;
BO4_CreateEntFactoryFromEntity(c, m);
L47:
c.RA = a.ReadU32(c.SP + 16u);
c.SP = c.SP + 24u;
}
/// <summary>
/// Runs one stand step. It slows X movement, derives an action mask in S0 from the sub-state
/// halfword at 25350, and then applies that mask's actions in a fixed order.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DopplegangerStepStand_bo4(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
c.SP = c.SP - 32u;
a.WriteU32(c.SP + 16u, c.S0);
// S0 defaults to 3, which requests the anim switch and the move check. S1 is 1 when word 19824 bit
// 32 is set and is passed to SetDopplegangerAnim_bo4.
c.S0 = 3u;
c.A0 = 262144u;
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19824u);
c.A0 = c.A0 | 12316u;
a.WriteU32(c.SP + 24u, c.RA);
a.WriteU32(c.SP + 20u, c.S1);
c.V0 = c.V0 & 32u;
c.S1 = (uint)(0u < c.V0 ? 1 : 0);
c.RA = 2149344900u;
// The dispatcher is called with mask 274460, which has bits 4, 8, 16, 4096, 8192 and 262144. Any
// nonzero result ends the step.
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343296u);
if (c.V0 != 0u) {
goto L62;
}
c.A0 = 8192u;
c.RA = 2149344916u;
DecelerateX_bo4(c, m);
c.V1 = 2147942400u;
c.V1 = a.ReadU16(c.V1 + 25350u);
c.V0 = 3u;
if (c.V1 == c.V0) {
goto L49;
}
c.V0 = c.V1 < 4 ? 1u : 0u;
if (c.V0 == 0u) {
goto L50;
}
c.V0 = 1u;
if (c.V1 == c.V0) {
goto L51;
}
c.V0 = c.S0 & 4u;
goto L52;
L51:
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19768u);
c.V0 = c.V0 & 4096u;
if (c.V0 != 0u) {
c.S0 = 1u;
goto L53;
}
c.S0 = 1u;
// Sub-state 1 uses mask 1 if word 19768 bit 4096 is set, and 5 otherwise.
c.S0 = 5u;
goto L53;
L50:
c.V0 = (uint)(c.V1 < 64 ? 1 : 0);
if (c.V0 != 0u) {
c.V0 = c.S0 & 4u;
goto L52;
}
c.V0 = c.S0 & 4u;
c.V0 = (uint)(c.V1 < 67 ? 1 : 0);
if (c.V0 != 0u) {
c.A0 = 1u;
goto L55;
}
c.A0 = 1u;
c.V0 = 81u;
if (c.V1 == c.V0) {
goto L56;
}
c.V0 = c.S0 & 4u;
goto L52;
L56:
c.A1 = 1u;
c.RA = 2149345192u;
func_us_801C5354(c, m);
c.V0 = 2147942400u;
c.V0 = (uint)(short)a.ReadU16(c.V0 + 25386u);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 31);
c.S0 = c.V0 & 15u;
L53:
c.V0 = c.S0 & 4u;
goto L52;
L49:
c.V0 = 2147942400u;
c.V0 = a.ReadU16(c.V0 + 25384u);
c.V1 = (uint)(c.V0 < 4u ? 1 : 0);
c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
if (c.V0 == 0u) {
goto L57;
}
c.S0 = c.V1 ^ 1u;
c.V0 = 2147942400u;
c.V0 = (uint)(short)a.ReadU16(c.V0 + 25386u);
if ((int)c.V0 >= 0) {
goto L53;
}
c.V0 = c.S0 & 4u;
c.S0 = 7u;
goto L53;
L57:
c.S0 = c.V1 ^ 1u;
c.S0 = 7u;
goto L53;
L55:
c.A1 = 1u;
c.RA = 2149345100u;
// For sub-states 64 to 66, a halfword 25384 below halfword 19908 gives mask 0. Otherwise bit 15 of
// halfword 19894 is cleared and the mask becomes 15 or 27 by the sign of 25386.
func_us_801C5354(c, m);
c.V0 = 2147942400u;
c.V0 = a.ReadU16(c.V0 + 25384u);
c.V1 = 2149384192u;
c.V1 = a.ReadU16(c.V1 + 19908u);
c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
if (c.V0 != 0u) {
c.S0 = 0u;
goto L53;
}
c.V0 = 2149384192u;
c.V0 = a.ReadU16(c.V0 + 19894u);
c.V1 = 2147942400u;
c.V1 = (uint)(short)a.ReadU16(c.V1 + 25386u);
c.V0 = c.V0 & 32767u;
c.At = 2149384192u;
a.WriteU16(c.At + 19894u, (ushort)c.V0);
if ((int)c.V1 >= 0) {
goto L59;
}
c.S0 = 27u;
c.S0 = 15u;
goto L53;
L59:
c.S0 = 27u;
goto L53;
L52:
if (c.V0 == 0u) {
c.V0 = c.S0 & 2u;
goto L61;
}
c.V0 = c.S0 & 2u;
c.A0 = 0u;
c.RA = 2149345236u;
BO4_func_8010E570(c, m);
c.S0 = c.S0 | 32768u;
c.V0 = c.S0 & 2u;
L61:
if (c.V0 == 0u) {
c.V0 = c.S0 & 1u;
goto L63;
}
c.V0 = c.S0 & 1u;
c.V0 = 2149384192u;
c.V0 = a.ReadU32(c.V0 + 19768u);
c.V0 = c.V0 & 4096u;
if (c.V0 == 0u) {
c.V0 = c.S0 & 1u;
goto L63;
}
c.V0 = 2149384192u;
c.V0 = a.ReadU16(c.V0 + 19896u);
if (c.V0 != 0u) {
c.V0 = c.S0 & 1u;
goto L63;
}
c.A0 = c.S1;
c.RA = 2149345304u;
SetDopplegangerAnim_bo4(c, m);
c.V0 = 1u;
c.At = 2147942400u;
a.WriteU16(c.At + 25350u, (ushort)c.V0);
c.S0 = c.S0 | 32768u;
c.V0 = c.S0 & 1u;
L63:
if (c.V0 == 0u) {
c.V0 = c.S0 & 32768u;
goto L64;
}
c.V0 = c.S0 & 32768u;
c.RA = 2149345340u;
BO4_CheckMoveDirection(c, m);
if (c.V0 == 0u) {
c.V0 = c.S0 & 32768u;
goto L64;
}
c.V0 = c.S0 & 32768u;
c.A0 = 0u;
c.RA = 2149345356u;
BO4_func_8010E6AC(c, m);
c.S0 = c.S0 | 32768u;
c.V0 = c.S0 & 32768u;
L64:
if (c.V0 == 0u) {
c.V0 = c.S0 & 8u;
goto L62;
}
c.V0 = c.S0 & 8u;
if (c.V0 == 0u) {
goto L62;
}
c.RA = 2149345388u;
BO4_func_8010FAF4(c, m);
L62:
c.RA = a.ReadU32(c.SP + 24u);
c.S1 = a.ReadU32(c.SP + 20u);
c.S0 = a.ReadU32(c.SP + 16u);
c.SP = c.SP + 32u;
}
/// <summary>
/// Runs one walk step, unless the mask-274460 dispatch returns nonzero. It sets X speed to 98304
/// and calls BO4_func_8010E570(0) when BO4_CheckMoveDirection returns zero.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void DopplegangerStepWalk_bo4(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
c.SP = c.SP - 24u;
a.WriteU32(c.SP + 16u, c.RA);
c.A0 = 262144u;
c.A0 = c.A0 | 12316u;
c.RA = 2149345432u;
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343296u);
if (c.V0 != 0u) {
goto L65;
}
c.A0 = 65536u;
c.A0 = c.A0 | 32768u;
c.RA = 2149345448u;
SetSpeedX_bo4(c, m);
c.RA = 2149345456u;
BO4_CheckMoveDirection(c, m);
if (c.V0 != 0u) {
goto L66;
}
c.A0 = 0u;
c.RA = 2149345472u;
BO4_func_8010E570(c, m);
L66:
L65:
c.RA = a.ReadU32(c.SP + 16u);
c.SP = c.SP + 24u;
}
}
}
