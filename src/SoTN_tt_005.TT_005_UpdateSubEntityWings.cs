/*
 * Updates two entities whose address arrives in A0. One copies values from a parent record each
 * call, the other runs a state machine kept in the halfword at offset 44. Both use CpuContext
 * registers and emulated memory through PSMemory, and they save S0 or S1 and RA on an emulated
 * stack frame. They share globals. The servant method copies its offset 36 into a word that the
 * wings method reads and shifts by one. Both end by calling func_80178668 with the same table
 * address as A2.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled {
    public static partial class SoTN_tt_005 {
        /// <summary>
        /// Each call copies the words at offsets 0 and 4 and the halfword at 20 from the record
        /// that offset 124 points to. It then looks up the record's key in a table and sets offset
        /// 36 from the servant's shared value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TT_005_UpdateSubEntityWings(CpuContext c, IMemory m) {
// Every memory access goes through r, so m must be a PSMemory.
var r = m as PSMemory;
// Opens a 32-byte frame, with S1 at 20, RA at 24 and S0 at 16.
c.SP = c.SP - 32;
r.WriteU32(c.SP + 20, c.S1);
c.S1 = c.A0;
r.WriteU32(c.SP + 24, c.RA);
r.WriteU32(c.SP + 16, c.S0);
// A zero state means first run. The initializer runs, offset 124 is pointed at a fixed record, and
// the state is bumped so this block runs only until something resets the state.
c.V0 = r.ReadU16(c.S1 + 44);
if (c.V0 != 0) goto lab_0;
c.RA = 0x80176BA4;
// Starting TT_005_ExecuteAbilityInitialize_tt_002.
TT_005_ExecuteAbilityInitialize_tt_002(c, m);
// Finished TT_005_ExecuteAbilityInitialize_tt_002.
c.V0 = r.ReadU16(c.S1 + 44);
c.V1 = 2147942400;
c.V1 = c.V1 + 14024;
r.WriteU32(c.S1 + 124, c.V1);
c.V0 += 1;
r.WriteU16(c.S1 + 44, (ushort)c.V0);
  // Runs on every call, including the first, after the block above has set offset 124.
  lab_0:
c.V0 = r.ReadU32(c.S1 + 124);
c.V1 = r.ReadU32(c.S1 + 124);
c.V0 = r.ReadU32(c.V0);
r.WriteU32(c.S1, c.V0);
c.V0 = r.ReadU32(c.V1 + 4);
c.V1 = r.ReadU32(c.S1 + 124);
c.A0 = 6;
r.WriteU32(c.S1 + 4, c.V0);
c.V0 = r.ReadU16(c.V1 + 20);
c.V1 = r.ReadU32(c.S1 + 124);
c.A1 = 2148990976;
c.A1 = c.A1 + 11084;
r.WriteU16(c.S1 + 20, (ushort)c.V0);
// The record's word at offset 76 is the key searched for in the word table starting at A1.
c.V1 = r.ReadU32(c.V1 + 76);
  // A0 runs from 6 to 45 while A1 steps 4 bytes. On a match, V0 = A0 - 6 is the index. If nothing
  // matches, the loop leaves with A0 = 46, so index 40 is used.
  lab_1:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = r.ReadU32(c.A1);
bool condres0 = c.V1 == c.V0;
c.V0 = c.A0 - 6;
if (condres0) goto lab_2;
c.V0 = c.A0 - 6;
c.A0 = c.A0 + 1;
c.V0 = (int)c.A0 < 46 ? 1u : 0u;
if (c.V0 == 0) goto lab_3;
c.A1 = c.A1 + 4;
goto lab_1;
  lab_3:
c.A1 = c.A1 + 4;
c.V0 = c.A0 - 6;
  // The index selects a pair of signed halfwords 4 bytes apart. For example, index 3 reads offsets
  // 9064+12 and 9066+12. The first halfword, made non-negative, goes to func_801739A0 as A1. The
  // second only chooses the sign of the step at offset 36.
  lab_2:
c.V0 = c.V0 << 2;
c.At = 2148990976;
c.At = c.At + c.V0;
c.A1 = (uint)(short)r.ReadU16(c.At + 9064);
c.At = 2148990976;
c.At = c.At + c.V0;
c.S0 = (uint)(short)r.ReadU16(c.At + 9066);
if((int)(c.A1) >= 0) goto lab_4;
c.A1 = (uint)(0 - c.A1);
  lab_4:
c.A0 = c.S1;
c.RA = 0x80176C4C;
// Starting func_801739A0.
func_801739A0(c, m);
// Finished func_801739A0.
if (c.S0 == 0) goto lab_5;
// A zero second halfword gives the shared value plus one, and any other value gives minus one.
c.V0 = 2149056512;
c.V0 = r.ReadU16(c.V0 - 27924);
c.V0 -= 1;
goto lab_6;
  lab_5:
c.V0 = 2149056512;
c.V0 = r.ReadU16(c.V0 - 27924);
c.V0 += 1;
  lab_6:
r.WriteU16(c.S1 + 36, (ushort)c.V0);
// This is the same call, with A1 = 0 and the same table address, that ends the servant's common
// tail.
c.A0 = c.S1;
c.A2 = 2148990976;
c.A2 = c.A2 + 11060;
c.A1 = 0;

c.RA = 0x80176C8C;
// Starting func_80178668.
func_80178668(c, m);
// Finished func_80178668.
c.RA = r.ReadU32(c.SP + 24);
c.S1 = r.ReadU32(c.SP + 20);
c.S0 = r.ReadU32(c.SP + 16);
c.SP = c.SP + 32;
}

        /// <summary>
        /// Runs one step of the servant's state machine. It first computes a target point, then
        /// runs the case for the state at offset 44, then runs a common tail of helper calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TT_005_UpdateServantSitOnShoulder(CpuContext c, IMemory m) {
var r = m as PSMemory;
// Opens a 24-byte frame, with S0 at 16 and RA at 20.
c.SP = c.SP - 24;
r.WriteU32(c.SP + 16, c.S0);
c.S0 = c.A0;
c.A1 = 0;
// Calls the function whose address is in this global, with A0 = entity, A1 = A2 = 0 and A3 = base
// - 27920. The words at -27920 and -27928 from that base are tested later.
c.V0 = 2147745792;
c.V0 = r.ReadU32(c.V0 - 14220);
c.A3 = 2149056512;
c.A3 = c.A3 - 27920;
r.WriteU32(c.SP + 20, c.RA);
c.A2 = 0;
c.RA = 0x80176CD0;
// Starting DISPATCH.
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
// Finished DISPATCH.
c.V0 = 2149056512;
c.V0 = r.ReadU32(c.V0 - 27860);
// When this flag word is nonzero, offset 36 becomes a global halfword minus 2 and is mirrored into
// the word that TT_005_UpdateSubEntityWings reads.
if (c.V0 == 0) goto lab_0;
c.V0 = 2147942400;
c.V0 = r.ReadU16(c.V0 + 13308);
c.V0 = c.V0 - 2;
r.WriteU16(c.S0 + 36, (ushort)c.V0);
c.V0 = r.ReadU16(c.S0 + 36);
c.At = 2149056512;
r.WriteU32(c.At - 27924, c.V0);
  lab_0:
c.A0 = 1;
c.RA = 0x80176D0C;
// Starting func_801790A4.
func_801790A4(c, m);
// Finished func_801790A4.
if (c.V0 == 0) goto lab_1;
// This is reached only when func_801790A4(1) returns nonzero. States 0 and 1 set offset 38 to 209,
// reset the state to 0 and return. States 2 to 8 jump to 9, and states 9 and above stay as they
// are.
c.V1 = r.ReadU16(c.S0 + 44);
c.V0 = c.V1 < 2 ? 1u : 0u;
if (c.V0 == 0) goto lab_9;
c.V0 = 209;
goto lab_49;
  lab_9:
c.V0 = 209;
c.V0 = c.V1 < 9 ? 1u : 0u;
if (c.V0 != 0) goto lab_2;
c.V0 = 9;
goto lab_1;
  lab_2:
c.V0 = 9;
r.WriteU16(c.S0 + 44, (ushort)c.V0);
  // Builds the target. If the halfword at 13318 is zero, Y gets -12 and X gets +6, or -6 when the
  // halfword at 13292 is zero. Otherwise Y gets -8 and X gets -16, or +16 when 13292 is zero. For
  // example, 13274 = 100 with 13318 = 0 and 13292 = 1 gives X = 106.
  lab_1:
c.V0 = 2147942400;
c.V0 = r.ReadU16(c.V0 + 13318);
if (c.V0 == 0) goto lab_10;
c.V0 = 16;
goto lab_4;
  lab_10:
c.V0 = 16;
c.V1 = 2147942400;
c.V1 = r.ReadU16(c.V1 + 13292);
c.V0 = unchecked((uint)-6);
c.At = 2149056512;
r.WriteU16(c.At - 27828, (ushort)c.V0);
if (c.V1 != 0) goto lab_5;
c.V0 = 6;
goto lab_6;
  lab_5:
c.V0 = 6;
c.At = 2149056512;
r.WriteU16(c.At - 27828, (ushort)c.V0);
  lab_6:
c.V0 = 2147942400;
c.V0 = (uint)(short)r.ReadU16(c.V0 + 13274);
c.A0 = 2149056512;
c.A0 = (uint)(short)r.ReadU16(c.A0 - 27828);
c.V1 = 2147942400;
c.V1 = (uint)(short)r.ReadU16(c.V1 + 13278);
c.V0 = c.V0 + c.A0;
c.V1 = c.V1 - 12;
    goto lab_12;
lab_4:
c.V1 = 2147942400;
c.V1 = r.ReadU16(c.V1 + 13292);
c.At = 2149056512;
r.WriteU16(c.At - 27828, (ushort)c.V0);
if (c.V1 != 0) goto lab_7;
c.V0 = unchecked((uint)-16);
goto lab_8;
  lab_7:
c.V0 = unchecked((uint)-16);
c.At = 2149056512;
r.WriteU16(c.At - 27828, (ushort)c.V0);
  lab_8:
c.V0 = 2147942400;
c.V0 = (uint)(short)r.ReadU16(c.V0 + 13274);
c.A0 = 2149056512;
c.A0 = (uint)(short)r.ReadU16(c.A0 - 27828);
c.V1 = 2147942400;
c.V1 = (uint)(short)r.ReadU16(c.V1 + 13278);
c.V0 = c.V0 + c.A0;
c.V1 = c.V1 - 8;

  // Target X and Y are stored as words at -27856 and -27852 for the moving case.
  lab_12:
c.At = 2149056512;
r.WriteU32(c.At - 27856, c.V0);
c.At = 2149056512;
r.WriteU32(c.At - 27852, c.V1);
// States 0 to 10 pick a case from a table of code addresses at offset 14556 plus state times 4.
// State 11 or above goes straight to the tail. An address matching no case is handed to the
// dispatcher, and the method returns there.
c.V1 = r.ReadU16(c.S0 + 44);
c.V0 = c.V1 < 11 ? 1u : 0u;
if (c.V0 != 0) goto lab_11;
c.V0 = c.V1 << 2;
goto lab_16;
  lab_11:
c.V0 = c.V1 << 2;
c.At = 2148990976;
c.At = c.At + c.V0;
c.V0 = r.ReadU32(c.At + 14556);
uint switchval0 = c.V0;
if (switchval0 == 0x80176E10) goto lab_17;
if (switchval0 == 0x80176E2C) goto lab_18;
if (switchval0 == 0x80177034) goto lab_20;
if (switchval0 == 0x8017708C) goto lab_21;
if (switchval0 == 0x801770C8) goto lab_22;
if (switchval0 == 0x80177104) goto lab_23;
if (switchval0 == 0x80177144) goto lab_24;
if (switchval0 == 0x8017717C) goto lab_25;
if (switchval0 == 0x801771D4) goto lab_26;
if (switchval0 == 0x80177208) goto lab_27;
if (switchval0 == 0x801772F0) goto lab_30;

// Starting DISPATCH.
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
// Finished DISPATCH.
return;
  // Runs the initializer and then func_801739A0 with 14, and goes to the tail without changing the
  // state.
  lab_17:
c.A0 = c.S0;
c.RA = 0x80176E18;
// Starting TT_005_ExecuteAbilityInitialize_tt_002.
TT_005_ExecuteAbilityInitialize_tt_002(c, m);
// Finished TT_005_ExecuteAbilityInitialize_tt_002.
c.A0 = c.S0;
c.A1 = 14;
c.RA = 0x80176E24;
// Starting func_801739A0.
func_801739A0(c, m);
// Finished func_801739A0.
c.A0 = c.S0;
  goto lab_31;
  // Moving case. func_80178934 gives a value from the entity and the target, and func_80178978
  // combines it with offset 134 and 384; the result replaces offset 134. Then -rsin and rcos of
  // the result, each times 8, become the steps at 12 and 8 added to offsets 4 and 0.
  lab_18:
c.A1 = 2149056512;
c.A1 = (uint)(short)r.ReadU16(c.A1 - 27856);
c.A2 = 2149056512;
c.A2 = (uint)(short)r.ReadU16(c.A2 - 27852);
c.A0 = c.S0;

c.RA = 0x80176E44;
// Starting func_80178934.
func_80178934(c, m);
// Finished func_80178934.
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.At = 2149056512;
r.WriteU32(c.At - 27840, c.V0);
c.A0 = 2149056512;
c.A0 = (uint)(short)r.ReadU16(c.A0 - 27840);
c.A1 = (uint)(short)r.ReadU16(c.S0 + 134);
c.A2 = 384;

c.RA = 0x80176E68;
// Starting func_80178978.
func_80178978(c, m);
// Finished func_80178978.
c.A0 = c.V0 << 16;
c.A0 = (uint)((int)c.A0 >> 16);
c.At = 2149056512;
r.WriteU32(c.At - 27836, c.A0);
c.V0 = 2149056512;
c.V0 = r.ReadU16(c.V0 - 27836);
r.WriteU16(c.S0 + 134, (ushort)c.V0);

c.RA = 0x80176E88;
// Starting SoTN_main.rsin.
SoTN_main.rsin(c, m);
// Finished SoTN_main.rsin.
c.V0 = c.V0 << 3;
c.A0 = 2149056512;
c.A0 = r.ReadU32(c.A0 - 27836);
c.V0 = unchecked((uint)(0 - c.V0));
r.WriteU32(c.S0 + 12, c.V0);

c.RA = 0x80176EA0;
// Starting SoTN_main.rcos.
SoTN_main.rcos(c, m);
// Finished SoTN_main.rcos.
c.A0 = c.S0;
c.V0 = c.V0 << 3;
r.WriteU32(c.S0 + 8, c.V0);

c.RA = 0x80176EB0;
// Starting TT_005_SelectAnimationFrame.
TT_005_SelectAnimationFrame(c, m);
// Finished TT_005_SelectAnimationFrame.
c.A0 = c.S0;
c.A1 = 2149056512;
c.A1 = r.ReadU32(c.A1 - 27856);
c.A2 = 2149056512;
c.A2 = r.ReadU32(c.A2 - 27852);
c.V0 = r.ReadU32(c.S0);
c.A3 = r.ReadU32(c.S0 + 8);
c.V1 = r.ReadU32(c.S0 + 4);
c.T0 = r.ReadU32(c.S0 + 12);
c.V0 = c.V0 + c.A3;
c.V1 = c.V1 + c.T0;
r.WriteU32(c.S0, c.V0);
r.WriteU32(c.S0 + 4, c.V1);

c.RA = 0x80176EE8;
// Starting func_801789EC.
func_801789EC(c, m);
// Finished func_801789EC.
c.At = 2149056512;
r.WriteU32(c.At - 27832, c.V0);
c.V0 = (int)c.V0 < 2 ? 1u : 0u;
if (c.V0 != 0) goto lab_19;
c.A0 = c.S0;
  goto lab_31;
  lab_19:
c.A0 = c.S0;
// Below 2, offset 20 copies the halfword at 13292. If 13318 is nonzero, it gets that halfword's
// logical negation instead (1 for zero, 0 otherwise).
c.V0 = 2147942400;
c.V0 = r.ReadU16(c.V0 + 13318);
if (c.V0 != 0) goto lab_29;
c.V0 = 2147942400;
c.V0 = r.ReadU16(c.V0 + 13292);
r.WriteU16(c.S0 + 20, (ushort)c.V0);
  goto lab_32;
  lab_29:
c.V0 = 2147942400;
c.V0 = r.ReadU16(c.V0 + 13292);
c.V0 = c.V0 < 1 ? 1u : 0u;
r.WriteU16(c.S0 + 20, (ushort)c.V0);
  lab_32:
c.A1 = 24;
c.RA = 0x80176F3C;
// Starting func_801739A0.
func_801739A0(c, m);
// Finished func_801739A0.
c.A0 = 4160684032;
c.A0 = c.A0 | 65535;
c.V0 = r.ReadU32(c.S0 + 52);
c.V1 = 262144;
r.WriteU16(c.S0 + 140, (ushort)0);
c.V0 = c.V0 | c.V1;
c.V0 = c.V0 & c.A0;
r.WriteU32(c.S0 + 52, c.V0);
// Any failed check sends the state to 5. The checks fail when bits 96 are set in one global, the
// word at -27864 equals 1, the count at -27920 is below 5 or below 50, the word at -27928 is not
// 6, or 13318 is not 4. If all checks pass, a count of 90 or more always continues, and a smaller
// count continues only when rand() & 7 is zero, one time in eight.
c.V0 = 2147745792;
c.V0 = r.ReadU32(c.V0 - 14584);
c.V0 = c.V0 & 96;
if (c.V0 != 0) goto lab_14;
c.V0 = 5;
c.V1 = 2149056512;
c.V1 = r.ReadU32(c.V1 - 27864);
c.V0 = 1;
if (c.V1 == c.V0) goto lab_14;
c.V0 = 5;
c.A0 = 2149056512;
c.A0 = r.ReadU32(c.A0 - 27920);
c.V0 = (int)c.A0 < 5 ? 1u : 0u;
if(c.V0 != 0) goto lab_14;
c.V0 = 5;
c.V1 = 2149056512;
c.V1 = r.ReadU32(c.V1 - 27928);
c.V0 = 6;
if(c.V1 != c.V0) goto lab_14;
c.V0 = 5;
c.V0 = (int)c.A0 < 50 ? 1u : 0u;
if(c.V0 != 0) goto lab_14;
c.V0 = 5;
c.V1 = 2147942400;
c.V1 = r.ReadU16(c.V1 + 13318);
c.V0 = 4;
if(c.V1 != c.V0) goto lab_14;
c.V0 = 5;

c.V0 = (int)c.A0 < 90 ? 1u : 0u;
if (c.V0 == 0) goto lab_15;

c.RA = 0x80176FE8;
// Starting SoTN_main.rand.
SoTN_main.rand(c, m);
// Finished SoTN_main.rand.
c.V0 = c.V0 & 7;
if (c.V0 != 0) goto lab_14;
c.V0 = 5;
  goto lab_15;
  lab_14:
c.V0 = 5;
r.WriteU16(c.S0 + 44, (ushort)c.V0);
  goto lab_16;
  // Clears offset 180, loads the timer at 140 from a global halfword and advances the state.
  lab_15:
r.WriteU16(c.S0 + 180, (ushort)0);
c.V1 = 2147942400;
c.V1 = r.ReadU16(c.V1 + 13318);
c.V0 = 4;
if (c.V1 != c.V0) goto lab_33;
c.V0 = 2148990976;
c.V0 = r.ReadU16(c.V0 + 11574);
r.WriteU16(c.S0 + 140, (ushort)c.V0);
  goto lab_28;
  lab_33:
c.V0 = 2148990976;
c.V0 = r.ReadU16(c.V0 + 11572);
r.WriteU16(c.S0 + 140, (ushort)c.V0);
  goto lab_28;
  // Count-down case. The timer is tested as a signed halfword, so the case fires only once the
  // timer passes from 0 to -1 (0xFFFF). Then the timer is zeroed and the global function at -14200
  // is called with 0. Only a nonzero result calls func_801739A0 with 25, sets offset 180 to 1 and
  // advances the state.
  lab_20:
c.V0 = r.ReadU16(c.S0 + 140);
c.V0 -= 1;
r.WriteU16(c.S0 + 140, (ushort)c.V0);
c.V0 = c.V0 << 16;
if((int)c.V0 >= 0) goto lab_36;
c.A0 = c.S0;
r.WriteU16(c.S0 + 140, (ushort)0);
c.V0 = 2147745792;
c.V0 = r.ReadU32(c.V0 - 14200);
c.A0 = 0;

c.RA = 0x80177068;
// Starting DISPATCH.
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
// Finished DISPATCH.
if (c.V0 == 0) goto lab_16;
c.A0 = c.S0;
c.A1 = 25;
c.RA = 0x8017707C;
// Starting func_801739A0.
func_801739A0(c, m);
// Finished func_801739A0.
c.V0 = r.ReadU16(c.S0 + 44);
c.V1 = 1;
r.WriteU16(c.S0 + 180, (ushort)c.V1);
  goto lab_37;
  // Count-up cases. The timer rises by one per call, and the state advances once the timer reaches
  // 1057 here, 5601 or 1281 in the next two cases. Each then calls func_801739A0 with 26, 25 or 24
  // and zeroes the timer, and the 1281 case also clears offset 180.
  lab_21:
c.V0 = r.ReadU16(c.S0 + 140);
c.V0 += 1;
r.WriteU16(c.S0 + 140, (ushort)c.V0);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (int)c.V0 < 1057 ? 1u : 0u;
if(c.V0 != 0) goto lab_16;
c.A0 = c.S0;
c.A1 = 26;
c.RA = 0x801770BC;
// Starting func_801739A0.
func_801739A0(c, m);
// Finished func_801739A0.
c.V0 = r.ReadU16(c.S0 + 44);
r.WriteU16(c.S0 + 140, (ushort)0);
  goto lab_37;
  lab_22:
c.V0 = r.ReadU16(c.S0 + 140);
c.V0 += 1;
r.WriteU16(c.S0 + 140, (ushort)c.V0);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (int)c.V0 < 5601 ? 1u : 0u;
if (c.V0 != 0) goto lab_16;
c.A0 = c.S0;
c.A1 = 25;
c.RA = 0x801770F8;
// Starting func_801739A0.
func_801739A0(c, m);
// Finished func_801739A0.
c.V0 = r.ReadU16(c.S0 + 44);
r.WriteU16(c.S0 + 140, (ushort)0);
  goto lab_37;
  lab_23:
c.V0 = r.ReadU16(c.S0 + 140);
c.V0 += 1;
r.WriteU16(c.S0 + 140, (ushort)c.V0);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (int)c.V0 < 1281 ? 1u : 0u;
if(c.V0 != 0) goto lab_16;
c.A0 = c.S0;
c.A1 = 24;
c.RA = 0x80177134;
// Starting func_801739A0.
func_801739A0(c, m);
// Finished func_801739A0.
c.V0 = r.ReadU16(c.S0 + 44);
r.WriteU16(c.S0 + 140, (ushort)0);
r.WriteU16(c.S0 + 180, (ushort)0);
  goto lab_37;
  // Sets the timer to rand() mod 2048 plus 1024. Adding 2047 before the shift makes negative
  // values round like C's remainder. For example, rand() = 5000 gives 5000 - 4096 = 904 and a
  // timer of 1928. The state then advances and falls into the next case, which decrements the
  // timer at once.
  lab_24:

c.RA = 0x8017714C;
// Starting SoTN_main.rand.
SoTN_main.rand(c, m);
// Finished SoTN_main.rand.
c.V1 = c.V0;
if((int)c.V1 >= 0) goto lab_38;
c.V0 = (uint)((int)c.V0 >> 11);
c.V0 = c.V1 + 2047;
c.V0 = (uint)((int)c.V0 >> 11);
  goto lab_39;
  lab_38:
c.V0 = (uint)((int)c.V0 >> 11);
  lab_39:
c.V0 = c.V0 << 11;
c.V0 = c.V1 - c.V0;
c.V1 = r.ReadU16(c.S0 + 44);
c.V0 += 1024;
r.WriteU16(c.S0 + 140, (ushort)c.V0);
c.V1 += 1;
r.WriteU16(c.S0 + 44, (ushort)c.V1);

  // When the timer goes negative, it is reloaded with rand() mod 128 plus 128, func_801739A0 gets
  // 25 and the state advances.
  lab_25:
c.V0 = r.ReadU16(c.S0 + 140);
c.V0 -= 1;
r.WriteU16(c.S0 + 140, (ushort)c.V0);
c.V0 = c.V0 << 16;
if((int)c.V0 >= 0) goto lab_36;
c.A0 = c.S0;

c.RA = 0x801771A0;
// Starting SoTN_main.rand.
SoTN_main.rand(c, m);
// Finished SoTN_main.rand.
c.V1 = c.V0;
if ((int)c.V1 >= 0) goto lab_40;
c.A0 = c.S0;
c.V0 = c.V1 + 127;
goto lab_41;
  lab_40:
c.A0 = c.S0;
  lab_41:
c.A1 = 25;
c.V0 = (uint)((int)c.V0 >> 7);
c.V0 = c.V0 << 7;
c.V0 = c.V1 - c.V0;
c.V0 += 128;
r.WriteU16(c.S0 + 140, (ushort)c.V0);

c.RA = 0x801771CC;
// Starting func_801739A0.
func_801739A0(c, m);
// Finished func_801739A0.
  goto lab_28;
  lab_26:
c.V0 = r.ReadU16(c.S0 + 140);
c.V0 = c.V0 - 1;
r.WriteU16(c.S0 + 140, (ushort)c.V0);
c.V0 = c.V0 << 16;
if((int)c.V0 >= 0) goto lab_16;
c.A0 = c.S0;
c.A1 = 24;
c.RA = 0x801771FC;
// Starting func_801739A0.
func_801739A0(c, m);
// Finished func_801739A0.
c.V0 = 6;
r.WriteU16(c.S0 + 44, (ushort)c.V0);
  goto lab_16;
  // If offset 180 is set, the global function at -14200 is called with 1. Then bit 18 of the flags
  // is cleared and bit 27 is set, func_801739A0 gets 27, offset 8 becomes 16384 (or -16384 when
  // offset 20 is nonzero), and offset 12 becomes 65536.
  lab_27:
c.V0 = (uint)(short)r.ReadU16(c.S0 + 180);
if (c.V0 == 0) goto lab_42;
c.V0 = 2147745792;
c.V0 = r.ReadU32(c.V0 - 14200);
c.A0 = 1;

c.RA = 0x8017722C;
// Starting DISPATCH.
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
// Finished DISPATCH.
  lab_42:
c.V1 = 4294639616;
c.V1 = c.V1 | 65535;
c.A0 = c.S0;
c.V0 = r.ReadU32(c.S0 + 52);
c.A1 = 27;
c.V0 = c.V0 & c.V1;
c.V1 = 134217728;
c.V0 = c.V0 | c.V1;
r.WriteU32(c.S0 + 52, c.V0);

c.RA = 0x80177254;
// Starting func_801739A0.
func_801739A0(c, m);
// Finished func_801739A0.
c.V0 = r.ReadU16(c.S0 + 20);
if (c.V0 != 0) goto lab_43;
c.V1 = 16384;
  goto lab_44;
  lab_43:
c.V1 = 16384;
c.V1 = 4294950912;
  lab_44:
c.V0 = 65536;
r.WriteU32(c.S0 + 8, c.V1);
r.WriteU32(c.S0 + 12, c.V0);
c.RA = 0x80177278;
// Starting SoTN_main.rand.
SoTN_main.rand(c, m);
// Finished SoTN_main.rand.
c.V1 = c.V0;
if ((int)c.V1 >= 0) goto lab_45;
c.A0 = 0;
c.V0 = c.V1 + 255;
goto lab_46;
  lab_45:
c.A0 = 0;
  lab_46:
c.A1 = (uint)((int)c.V0 >> 8);
c.V0 = c.A1 << 8;
c.A1 = c.V1 - c.V0;
c.V1 = 2148990976;
c.V1 = c.V1 + 11280;
  lab_47:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = r.ReadU32(c.V1);
c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
if (c.V0 != 0) goto lab_50;
c.A2 = c.A0 << 3;
  goto lab_48;
  lab_50:
c.A2 = c.A0 << 3;
c.V1 = c.V1 + 8;
c.A0 = c.A0 + 1;
  goto lab_47;
  lab_48:
c.At = 2148990976;
c.At = c.At + c.A2;
c.A0 = r.ReadU32(c.At + 11284);
c.V0 = 2147745792;
c.V0 = r.ReadU32(c.V0 - 14372);

c.RA = 0x801772DC;
// Starting DISPATCH.
ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
// Finished DISPATCH.
  lab_28:
c.V0 = r.ReadU16(c.S0 + 44);
  // Advances the state by one. The timer cases jump here with the state already loaded into V0.
  lab_37:
c.V0 += 1;
r.WriteU16(c.S0 + 44, (ushort)c.V0);
  goto lab_16;
  // Adds offsets 8 and 12 to offsets 0 and 4, and lowers offset 12 by 2048 each call. The case
  // ends only when the previous call's func_80178668 result, kept at -27940, is -1. Then offset 38
  // becomes 209, the state becomes 0 and the tail is skipped.
  lab_30:
c.V0 = r.ReadU32(c.S0);
c.V1 = r.ReadU32(c.S0 + 8);
c.A0 = r.ReadU32(c.S0 + 12);
c.V0 = c.V0 + c.V1;
c.V1 = r.ReadU32(c.S0 + 12);
r.WriteU32(c.S0, c.V0);
c.V0 = r.ReadU32(c.S0 + 4);
c.V1 = c.V1 - 2048;
r.WriteU32(c.S0 + 12, c.V1);
c.V1 = 2149056512;
c.V1 = r.ReadU32(c.V1 - 27940);
c.V0 = c.V0 + c.A0;
r.WriteU32(c.S0 + 4, c.V0);
c.V0 = unchecked((uint)-1);
if(c.V1 == c.V0) goto lab_51;
c.A0 = c.S0;
  goto lab_31;
  lab_51:
c.A0 = c.S0;
c.V0 = 209;
  lab_49:
r.WriteU16(c.S0 + 38, (ushort)c.V0);
r.WriteU16(c.S0 + 44, (ushort)0);
  goto lab_3;
  lab_36:
c.A0 = c.S0;
  goto lab_31;
  lab_16:
c.A0 = c.S0;
  // Common tail: func_80178C14(entity, 0), then TT_005_CheckForValidAbility, then func_801739D4,
  // then func_80178668. The last result is saved at -27940 for the falling case to test on the
  // next call.
  lab_31:
c.A1 = 0;

c.RA = 0x8017734C;
// Starting func_80178C14.
func_80178C14(c, m);
// Finished func_80178C14.
c.A0 = c.S0;
c.RA = 0x80177354;
// Starting TT_005_CheckForValidAbility.
TT_005_CheckForValidAbility(c, m);
// Finished TT_005_CheckForValidAbility.
c.A0 = c.S0;

c.RA = 0x8017735C;
// Starting func_801739D4.
func_801739D4(c, m);
// Finished func_801739D4.
c.A0 = c.S0;
c.A2 = 2148990976;
c.A2 = c.A2 + 11060;
c.A1 = 0;

c.RA = 0x80177370;
// Starting func_80178668.
func_80178668(c, m);
// Finished func_80178668.
c.At = 2149056512;
r.WriteU32(c.At - 27940, c.V0);

  // Restores S0 and RA and closes the 24-byte frame. The 209 reset paths come here directly.
  lab_3:
c.RA = r.ReadU32(c.SP + 20);
c.S0 = r.ReadU32(c.SP + 16);
c.SP = c.SP + 24;
}
    }
}
