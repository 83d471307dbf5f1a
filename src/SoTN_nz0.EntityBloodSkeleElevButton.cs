/*
 * Three per-frame handlers for stage objects, each taking its object record in A0 and branching on
 * the halfword state at +44. State 0 runs InitializeEntity_nz0 and gets an element index from the
 * routine whose address is held in the word at 2147745792 - 14408; the element address is linked
 * at +124, and later states move the object's Y halfword at +6 between limits measured after
 * adding the offset halfword at 2147942400 + 12434. The press-button handler writes 1 or 0 to the
 * word at 2149056512 + 3820 on each update, and EntityElevator2 reads that word to choose whether
 * its Y counts down or up. Every handler ends by copying its X and Y, less fixed amounts, into its
 * elements so they follow the object.
 */
#pragma warning disable CS0649

using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using static ZalriVel.Runtime.Interrupts;
using static Recompiled.SoTN_nz0;

namespace Recompiled {
	public static partial class SoTN_nz0 {
		/// <summary>
		/// Handles one frame of the button in A0, which stays in S0 for the whole call; S0, S1 and
		/// RA are saved in a 48-byte frame and restored at the common exit.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityBloodSkeleElevButton(CpuContext c, IMemory m) {
			PSMemory mm = (PSMemory) m;
			c.SP = c.SP - 48u;
			mm.WriteU32(c.SP + 32u, c.S0);
			c.S0 = c.A0;
			mm.WriteU32(c.SP + 40u, c.RA);
			mm.WriteU32(c.SP + 36u, c.S1);
			// The state at +44 picks the path: 0 initializes and then falls into the update, 1
			// goes straight to the update, and any other value only copies the position.
			c.V1 = mm.ReadU16(c.S0 + 44u);
			if (c.V1 == 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				if (c.V1 != c.V0) {
					goto L_8016A54E;
				}
				goto L_8016A548;
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 3064u;
			c.S1 = 6u;
			c.RA = 2149264156u;
			InitializeEntity_nz0(c, m);
			c.A0 = 38u;
			c.A1 = c.S0;
			c.V0 = 8u;
			// The halfword 4294967274 is truncated to 0xFFEA, which is -22 as a signed halfword,
			// when stored at +18.
			mm.WriteU8(c.S0 + 71u, (byte) c.V0);
			c.V0 = 4294967274u;
			mm.WriteU16(c.S0 + 18u, (ushort) c.V0);
			c.V0 = 1u;
			// A2 points 188 bytes below this object, so the later fields at S0 - 186 and S0 - 182
			// sit at +2 and +6 from that address, the same offsets this object uses for X and Y.
			c.A2 = c.S0 - 188u;
			mm.WriteU8(c.S0 + 70u, (byte) c.S1);
			mm.WriteU16(c.S0 + 60u, (ushort) c.V0);
			c.RA = 2149264200u;
			Dispatcher.Call(c, m, 2149301184u);
			c.A0 = 4u;
			c.V1 = 2147942400u;
			c.V1 = mm.ReadU16(c.V1 + 12434u);
			c.V0 = 344u;
			// The record below gets 344 minus the offset halfword, read here without sign
			// extension; with an offset of 100 it stores 244.
			c.V0 = c.V0 - c.V1;
			mm.WriteU16(c.S0 - 182u, (ushort) c.V0);
			c.V0 = 2147745792u;
			c.V0 = mm.ReadU32(c.V0 - 14408u);
			c.A1 = 1u;
			c.RA = 2149264244u;
			// A0 = 4 and A1 = 1 go to the routine named by that word; its 16-bit result,
			// sign-extended, is the element index, and -1 makes the object destroy itself and skip
			// the position copy.
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A1 = (uint) (((int) c.V0) >> 16);
			c.V0 = 4294967295u;
			if (c.A1 != c.V0) {
				c.V0 = c.A1 << 1;
			} else {
				c.V0 = c.A1 << 1;
				c.A0 = c.S0;
				c.RA = 2149264272u;
				DestroyEntity_nz0(c, m);
				goto L_8016A550;
			}
			// Shift-and-add forms index * 52: for A1 = 3, 6 + 3 = 9, times 4 is 36, plus 3 is 39,
			// times 4 is 156, added to the table base 2148007936 + 28652.
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			c.A0 = c.V0 + c.V1;
			c.V0 = mm.ReadU32(c.S0 + 52u);
			c.V1 = 8388608u;
			// The index is kept at +100 and the element address at +124, which the final copy
			// reads every frame; bit 23 (8388608) is also set in the flags word at +52.
			mm.WriteU32(c.S0 + 100u, c.A1);
			mm.WriteU32(c.S0 + 124u, c.A0);
			c.V0 = c.V0 | c.V1;
			mm.WriteU32(c.S0 + 52u, c.V0);
			c.V0 = 15u;
			mm.WriteU16(c.A0 + 26u, (ushort) c.V0);
			c.V0 = 9u;
			mm.WriteU16(c.A0 + 14u, (ushort) c.V0);
			c.V0 = 72u;
			mm.WriteU8(c.A0 + 12u, (byte) c.V0);
			c.V0 = 200u;
			mm.WriteU8(c.A0 + 13u, (byte) c.V0);
			c.V0 = 16u;
			mm.WriteU8(c.A0 + 24u, (byte) c.V0);
			mm.WriteU8(c.A0 + 25u, (byte) c.V0);
			c.V0 = 95u;
			mm.WriteU16(c.A0 + 38u, (ushort) c.V0);
			c.V0 = 2u;
			mm.WriteU8(c.A0 + 7u, (byte) c.S1);
			mm.WriteU16(c.A0 + 50u, (ushort) c.V0);
			// The pressed test compares X at +2 with the halfword at S0 - 186; a difference under
			// 8 either way, such as 100 against 94, sets bit 15 in A0, which otherwise holds the
			// byte at +72, so either one counts as pressed.
			L_8016A548:
			c.V0 = (uint) ((short) mm.ReadU16(c.S0 + 2u));
			c.V1 = (uint) ((short) mm.ReadU16(c.S0 - 186u));
			c.A0 = mm.ReadU8(c.S0 + 72u);
			c.V0 = c.V0 - c.V1;
			if (((int) c.V0) < 0) {
				c.V0 = 0u - c.V0;
			}
			c.V0 = (((int) c.V0) < 8) ? 1u : 0u;
			if (c.V0 != 0u) {
				c.A0 = c.A0 | 32768u;
			}
			if (c.A0 == 0u) {
				c.V1 = 65536u;
			} else {
				c.V1 = 65536u;
				// Pressed: adding 65536 to the word at +4 raises the halfword at +6 by one, which
				// the next read uses as Y; Y plus the offset is capped at 376, so with an offset
				// of 100 Y stops at 276, and the shared word becomes 1.
				c.V0 = mm.ReadU32(c.S0 + 4u);
				c.V0 = c.V0 + c.V1;
				mm.WriteU32(c.S0 + 4u, c.V0);
				c.V1 = 2147942400u;
				c.V1 = (uint) ((short) mm.ReadU16(c.V1 + 12434u));
				c.V0 = (uint) ((short) mm.ReadU16(c.S0 + 6u));
				c.V0 = c.V1 + c.V0;
				c.V0 = (((int) c.V0) < 377) ? 1u : 0u;
				if (c.V0 != 0u) {
					c.V0 = 1u;
				} else {
					c.V0 = 1u;
					c.V0 = 376u;
					c.V0 = c.V0 - c.V1;
					mm.WriteU16(c.S0 + 6u, (ushort) c.V0);
					c.V0 = 1u;
				}
				c.At = 2149056512u;
				mm.WriteU32(c.At + 3820u, c.V0);
				goto L_8016A54E;
			}
			// Not pressed: Y drops by one and is held at no less than 372 minus the offset, then
			// the shared word is cleared; together the two branches keep Y plus the offset within
			// 372 to 376 once settled.
			c.V0 = mm.ReadU32(c.S0 + 4u);
			c.V1 = 4294901760u;
			c.V0 = c.V0 + c.V1;
			mm.WriteU32(c.S0 + 4u, c.V0);
			c.V1 = 2147942400u;
			c.V1 = (uint) ((short) mm.ReadU16(c.V1 + 12434u));
			c.V0 = (uint) ((short) mm.ReadU16(c.S0 + 6u));
			c.V0 = c.V1 + c.V0;
			c.V0 = (((int) c.V0) < 372) ? 1u : 0u;
			if (c.V0 == 0u) {
				c.V0 = 372u;
			} else {
				c.V0 = 372u;
				c.V0 = c.V0 - c.V1;
				mm.WriteU16(c.S0 + 6u, (ushort) c.V0);
			}
			c.At = 2149056512u;
			mm.WriteU32(c.At + 3820u, 0u);
			// Each update path ends here: the element at +124 gets X - 8 and Y - 8 in its
			// halfwords at +8 and +10.
			L_8016A54E:
			c.V0 = mm.ReadU16(c.S0 + 2u);
			c.A0 = mm.ReadU32(c.S0 + 124u);
			c.V0 = c.V0 - 8u;
			mm.WriteU16(c.A0 + 8u, (ushort) c.V0);
			c.V0 = mm.ReadU16(c.S0 + 6u);
			c.V0 = c.V0 - 8u;
			mm.WriteU16(c.A0 + 10u, (ushort) c.V0);
			L_8016A550:
			c.RA = mm.ReadU32(c.SP + 40u);
			c.S1 = mm.ReadU32(c.SP + 36u);
			c.S0 = mm.ReadU32(c.SP + 32u);
			c.SP = c.SP + 48u;
			return;
		}
		
		/// <summary>
		/// Per-frame handler for a platform built from three linked elements; Y counts down while
		/// the word at 2149056512 + 3820 is nonzero and up while it is zero, kept between 96 and
		/// 216 after adding the offset halfword.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityElevator2(CpuContext c, IMemory m) {
			PSMemory mm = (PSMemory) m;
			c.SP = c.SP - 48u;
			mm.WriteU32(c.SP + 32u, c.S0);
			c.S0 = c.A0;
			// The collision test gets 16, 5 and 4 in A1 to A3, and its result is kept in S1; a
			// nonzero result makes each unclamped step also move the halfwords at 2147942400 +
			// 13278 and 2148073472 + 29838.
			c.A1 = 16u;
			c.A2 = 5u;
			c.A3 = 4u;
			mm.WriteU32(c.SP + 40u, c.RA);
			mm.WriteU32(c.SP + 36u, c.S1);
			c.RA = 2149264684u;
			GetPlayerCollisionWith_nz0(c, m);
			// State 0 initializes and then runs the movement, state 1 runs only the movement, and
			// other states go straight to the position copy.
			c.V1 = mm.ReadU16(c.S0 + 44u);
			if (c.V1 == 0u) {
				c.S1 = c.V0;
			} else {
				c.S1 = c.V0;
				c.V0 = 1u;
				if (c.V1 != c.V0) {
					goto L_8016A75C;
				}
				goto L_8016A554;
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 3064u;
			c.RA = 2149264736u;
			InitializeEntity_nz0(c, m);
			c.A0 = 4u;
			c.V0 = 68u;
			mm.WriteU16(c.S0 + 16u, (ushort) 0u);
			mm.WriteU16(c.S0 + 18u, (ushort) c.V0);
			c.V0 = 2147745792u;
			c.V0 = mm.ReadU32(c.V0 - 14408u);
			c.At = 2149056512u;
			// The direction word is cleared during setup, so Y counts upward until something
			// writes it nonzero.
			mm.WriteU32(c.At + 3820u, 0u);
			// A1 = 3 requests three elements; the index then goes through the same index * 52
			// arithmetic as in the button handler.
			c.A1 = 3u;
			c.RA = 2149264776u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A1 = (uint) (((int) c.V0) >> 16);
			c.V0 = 4294967295u;
			if (c.A1 != c.V0) {
				c.V0 = c.A1 << 1;
			} else {
				c.V0 = c.A1 << 1;
				c.A0 = c.S0;
				c.RA = 2149264804u;
				DestroyEntity_nz0(c, m);
				goto L_8016A75A;
			}
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			c.A0 = c.V0 + c.V1;
			c.A2 = 0u;
			c.T6 = 6u;
			c.T5 = 15u;
			c.T4 = 9u;
			c.T3 = 128u;
			c.T2 = 8u;
			c.T1 = 64u;
			c.T0 = 95u;
			c.A3 = 2u;
			c.V0 = mm.ReadU32(c.S0 + 52u);
			c.V1 = 8388608u;
			mm.WriteU32(c.S0 + 100u, c.A1);
			mm.WriteU32(c.S0 + 124u, c.A0);
			c.V0 = c.V0 | c.V1;
			mm.WriteU32(c.S0 + 52u, c.V0);
			c.V0 = 6u;
			mm.WriteU8(c.A0 + 7u, (byte) c.V0);
			c.V0 = 15u;
			mm.WriteU16(c.A0 + 26u, (ushort) c.V0);
			c.V0 = 9u;
			mm.WriteU16(c.A0 + 14u, (ushort) c.V0);
			c.V0 = 8u;
			mm.WriteU8(c.A0 + 12u, (byte) c.V0);
			c.V0 = 128u;
			mm.WriteU8(c.A0 + 13u, (byte) c.V0);
			c.V0 = 32u;
			mm.WriteU8(c.A0 + 24u, (byte) c.V0);
			c.V0 = 72u;
			mm.WriteU8(c.A0 + 25u, (byte) c.V0);
			c.V0 = 114u;
			mm.WriteU16(c.A0 + 38u, (ushort) c.V0);
			c.V0 = 2u;
			mm.WriteU16(c.A0 + 50u, (ushort) c.V0);
			// The first word of each element is followed as a link, and the loop writes the same
			// fields to the second and third elements, with byte +12 set to 0 instead of 8; A2
			// goes 1, then 2, so the loop stops after the third.
			c.A0 = mm.ReadU32(c.A0);
			c.A2 = c.A2 + 1u;
			while (true) {
				Poll(c, m);
				c.V0 = (((int) c.A2) < 2) ? 1u : 0u;
				mm.WriteU8(c.A0 + 7u, (byte) c.T6);
				mm.WriteU16(c.A0 + 26u, (ushort) c.T5);
				mm.WriteU16(c.A0 + 14u, (ushort) c.T4);
				mm.WriteU8(c.A0 + 12u, (byte) 0u);
				mm.WriteU8(c.A0 + 13u, (byte) c.T3);
				mm.WriteU8(c.A0 + 24u, (byte) c.T2);
				mm.WriteU8(c.A0 + 25u, (byte) c.T1);
				mm.WriteU16(c.A0 + 38u, (ushort) c.T0);
				mm.WriteU16(c.A0 + 50u, (ushort) c.A3);
				c.A0 = mm.ReadU32(c.A0);
				if (c.V0 == 0u) {
					break;
				}
				c.A2 = c.A2 + 1u;
			}
			c.A2 = c.A2 + 1u;
			c.A2 = c.A2 - 1u;
			L_8016A554:
			c.V0 = 2149056512u;
			c.V0 = mm.ReadU32(c.V0 + 3820u);
			if (c.V0 != 0u) {
				c.V0 = mm.ReadU16(c.S0 + 6u);
				c.V0 = c.V0 - 1u;
				mm.WriteU16(c.S0 + 6u, (ushort) c.V0);
				c.V0 = c.V0 << 16;
				c.V1 = 2147942400u;
				c.V1 = (uint) ((short) mm.ReadU16(c.V1 + 12434u));
				c.V0 = (uint) (((int) c.V0) >> 16);
				c.V0 = c.V0 + c.V1;
				c.V0 = (((int) c.V0) < 96) ? 1u : 0u;
				if (c.V0 != 0u) {
					c.V0 = 96u;
					goto L_8016A590;
				}
				c.V0 = 96u;
				if (c.S1 == 0u) {
					goto L_8016A75C;
				}
				c.V0 = 2148073472u;
				c.V0 = c.V0 + 29838u;
				c.V1 = 2147942400u;
				c.V1 = mm.ReadU16(c.V1 + 13278u);
				c.A0 = mm.ReadU16(c.V0);
				c.V1 = c.V1 - 1u;
				c.A0 = c.A0 - 1u;
				goto L_8016A5A8;
			}
			// Zero word: Y increases by one, and 217 or more after the offset clamps Y to 216
			// minus the offset; with an offset of 0, Y 216 becomes 217 and returns to 216.
			c.V0 = mm.ReadU16(c.S0 + 6u);
			c.V0 = c.V0 + 1u;
			mm.WriteU16(c.S0 + 6u, (ushort) c.V0);
			c.V0 = c.V0 << 16;
			c.V1 = 2147942400u;
			c.V1 = (uint) ((short) mm.ReadU16(c.V1 + 12434u));
			c.V0 = (uint) (((int) c.V0) >> 16);
			c.V0 = c.V0 + c.V1;
			c.V0 = (((int) c.V0) < 217) ? 1u : 0u;
			if (c.V0 != 0u) {
				c.V0 = 216u;
				goto L_8016A58C;
			}
			c.V0 = 216u;
			// Shared clamp: V0 holds the limit, 96 or 216, and Y becomes that limit minus the
			// offset.
			L_8016A590:
			c.V0 = c.V0 - c.V1;
			mm.WriteU16(c.S0 + 6u, (ushort) c.V0);
			goto L_8016A75C;
			L_8016A58C:
			if (c.S1 == 0u) {
				goto L_8016A75C;
			}
			c.V0 = 2148073472u;
			c.V0 = c.V0 + 29838u;
			c.V1 = 2147942400u;
			c.V1 = mm.ReadU16(c.V1 + 13278u);
			c.A0 = mm.ReadU16(c.V0);
			c.V1 = c.V1 + 1u;
			c.A0 = c.A0 + 1u;
			// Both carried values are stored together so they always move by the same step.
			L_8016A5A8:
			c.At = 2147942400u;
			mm.WriteU16(c.At + 13278u, (ushort) c.V1);
			mm.WriteU16(c.V0, (ushort) c.A0);
			// The first element goes at X - 16, Y; the second, reached through the first's link
			// word, at X - 3, Y - 56; the third at X - 3, Y - 120.
			L_8016A75C:
			c.V0 = mm.ReadU16(c.S0 + 2u);
			c.A0 = mm.ReadU32(c.S0 + 124u);
			c.V0 = c.V0 - 16u;
			mm.WriteU16(c.A0 + 8u, (ushort) c.V0);
			c.V0 = mm.ReadU16(c.S0 + 6u);
			mm.WriteU16(c.A0 + 10u, (ushort) c.V0);
			c.V0 = mm.ReadU16(c.S0 + 2u);
			c.A0 = mm.ReadU32(c.A0);
			c.V0 = c.V0 - 3u;
			mm.WriteU16(c.A0 + 8u, (ushort) c.V0);
			c.V0 = mm.ReadU16(c.S0 + 6u);
			c.V0 = c.V0 - 56u;
			mm.WriteU16(c.A0 + 10u, (ushort) c.V0);
			c.V0 = mm.ReadU16(c.S0 + 2u);
			c.A0 = mm.ReadU32(c.A0);
			c.V0 = c.V0 - 3u;
			mm.WriteU16(c.A0 + 8u, (ushort) c.V0);
			c.V0 = mm.ReadU16(c.S0 + 6u);
			c.V0 = c.V0 - 120u;
			mm.WriteU16(c.A0 + 10u, (ushort) c.V0);
			L_8016A75A:
			c.RA = mm.ReadU32(c.SP + 40u);
			c.S1 = mm.ReadU32(c.SP + 36u);
			c.S0 = mm.ReadU32(c.SP + 32u);
			c.SP = c.SP + 48u;
			return;
		}
		
		/// <summary>
		/// Per-frame handler for a floor button with state 0 (setup, then the state 1 check), state
		/// 1 (pushed down while touched) and state 2 (rising back once contact ends); any other
		/// state only copies the position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityFloorButton(CpuContext c, IMemory m) {
			PSMemory mm = (PSMemory) m;
			c.SP = c.SP - 48u;
			mm.WriteU32(c.SP + 32u, c.S0);
			c.S0 = c.A0;
			c.A1 = 8u;
			c.A2 = 8u;
			c.A3 = 4u;
			mm.WriteU32(c.SP + 44u, c.RA);
			mm.WriteU32(c.SP + 40u, c.S2);
			mm.WriteU32(c.SP + 36u, c.S1);
			c.RA = 2149265408u;
			GetPlayerCollisionWith_nz0(c, m);
			c.S1 = c.V0;
			c.V1 = mm.ReadU16(c.S0 + 44u);
			c.V0 = 1u;
			if (c.V1 == c.V0) {
				c.V0 = (((int) c.V1) < 2) ? 1u : 0u;
			} else {
				c.V0 = (((int) c.V1) < 2) ? 1u : 0u;
				if (c.V0 != 0u) {
					if (c.V1 != 0u) {
						goto L_8016A9B8;
					}
				} else {
					c.V0 = 2u;
					if (c.V1 != c.V0) {
						goto L_8016A9B8;
					}
					goto L_8016A8F8;
				}
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 3064u;
				c.RA = 2149265488u;
				InitializeEntity_nz0(c, m);
				c.S2 = 2147942400u;
				c.S2 = c.S2 + 12434u;
				c.V0 = (uint) ((short) mm.ReadU16(c.S0 + 6u));
				c.V1 = (uint) ((short) mm.ReadU16(c.S2));
				c.A0 = 4u;
				c.V0 = c.V0 + c.V1;
				// The rest height, Y plus the offset halfword that S2 points to, is kept as a
				// 32-bit word at +128 and anchors both later states.
				mm.WriteU32(c.S0 + 128u, c.V0);
				c.V0 = 2147745792u;
				c.V0 = mm.ReadU32(c.V0 - 14408u);
				c.A1 = 1u;
				c.RA = 2149265536u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A1 = (uint) (((int) c.V0) >> 16);
				c.V0 = 4294967295u;
				if (c.A1 != c.V0) {
					c.V0 = c.A1 << 1;
				} else {
					c.V0 = c.A1 << 1;
					c.A0 = c.S0;
					c.RA = 2149265564u;
					DestroyEntity_nz0(c, m);
					goto L_8016AA2C;
				}
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652u;
				c.A0 = c.V0 + c.V1;
				c.V0 = mm.ReadU32(c.S0 + 52u);
				c.V1 = 8388608u;
				mm.WriteU32(c.S0 + 100u, c.A1);
				mm.WriteU32(c.S0 + 124u, c.A0);
				c.V0 = c.V0 | c.V1;
				mm.WriteU32(c.S0 + 52u, c.V0);
				c.V0 = 6u;
				mm.WriteU8(c.A0 + 7u, (byte) c.V0);
				c.V0 = 15u;
				mm.WriteU16(c.A0 + 26u, (ushort) c.V0);
				c.V0 = 9u;
				mm.WriteU16(c.A0 + 14u, (ushort) c.V0);
				c.V0 = 72u;
				mm.WriteU8(c.A0 + 12u, (byte) c.V0);
				c.V0 = 200u;
				mm.WriteU8(c.A0 + 13u, (byte) c.V0);
				c.V0 = 16u;
				mm.WriteU8(c.A0 + 24u, (byte) c.V0);
				mm.WriteU8(c.A0 + 25u, (byte) c.V0);
				c.V0 = 95u;
				mm.WriteU16(c.A0 + 38u, (ushort) c.V0);
				c.V0 = 2u;
				mm.WriteU16(c.A0 + 50u, (ushort) c.V0);
				// Writes 1455 into the halfword table based at the word at 2147942400 + 12420: A =
				// (Y + 4 + offset) >> 4 and B = (X + halfword at 12430) >> 4, and the slot is B +
				// A * W * 16, with W the word at 12452; with Y-sum 200, W 2 and X-sum 80 this
				// gives 12 * 32 = 384, slot 389, byte offset 778.
				c.V0 = (uint) ((short) mm.ReadU16(c.S0 + 6u));
				c.V1 = (uint) ((short) mm.ReadU16(c.S2));
				c.A0 = c.V0 + 4u;
				c.A0 = c.A0 + c.V1;
				c.V1 = 2147942400u;
				c.V1 = mm.ReadU32(c.V1 + 12452u);
				c.V0 = (uint) (((int) c.A0) >> 4);
				{long product = ((long) ((int) c.V0)) * ((long) ((int) c.V1)); c.LO = ((uint) product); c.HI = ((uint) (product >> 32));}
				c.V1 = (uint) ((short) mm.ReadU16(c.S0 + 2u));
				c.V0 = 2147942400u;
				c.V0 = (uint) ((short) mm.ReadU16(c.V0 + 12430u));
				c.V1 = c.V1 + c.V0;
				c.V1 = (uint) (((int) c.V1) >> 4);
				c.V0 = c.LO;
				c.V0 = c.V0 << 4;
				c.V1 = c.V1 + c.V0;
				c.V0 = 2147942400u;
				c.V0 = mm.ReadU32(c.V0 + 12420u);
				c.V1 = c.V1 << 1;
				c.V1 = c.V1 + c.V0;
				c.V0 = 1455u;
				mm.WriteU16(c.V1, (ushort) c.V0);
			}
			// State 1, also reached right after setup: with contact, the halfword at 2147942400 +
			// 13278 is incremented and Y moves down by one; with no contact nothing changes.
			if (c.S1 == 0u) {
				c.V1 = 65536u;
				goto L_8016A9B8;
			}
			c.V1 = 65536u;
			c.V0 = 2147942400u;
			c.V0 = mm.ReadU16(c.V0 + 13278u);
			c.V0 = c.V0 + 1u;
			c.At = 2147942400u;
			mm.WriteU16(c.At + 13278u, (ushort) c.V0);
			c.V0 = mm.ReadU32(c.S0 + 4u);
			c.V0 = c.V0 + c.V1;
			mm.WriteU32(c.S0 + 4u, c.V0);
			c.V1 = 2147942400u;
			c.V1 = (uint) ((short) mm.ReadU16(c.V1 + 12434u));
			c.V0 = (uint) ((short) mm.ReadU16(c.S0 + 6u));
			c.A0 = c.V1 + c.V0;
			c.V0 = mm.ReadU32(c.S0 + 128u);
			c.V0 = c.V0 + 4u;
			// Once Y plus the offset goes more than 4 past the rest height, Y is pinned to rest +
			// 4 - offset (rest 200, offset 50 gives 154), byte +324 is set, the state advances,
			// and bit 0 of the word at +320 flips, so each full press toggles it.
			c.V0 = (((int) c.V0) < ((int) c.A0)) ? 1u : 0u;
			if (c.V0 == 0u) {
				c.V0 = 1u;
				goto L_8016A9B8;
			}
			c.V0 = 1u;
			c.A0 = mm.ReadU16(c.S0 + 44u);
			c.A1 = c.V1 - 4u;
			mm.WriteU8(c.S0 + 324u, (byte) c.V0);
			c.V0 = mm.ReadU16(c.S0 + 128u);
			c.V1 = mm.ReadU32(c.S0 + 320u);
			c.A0 = c.A0 + 1u;
			c.V0 = c.V0 - c.A1;
			c.V1 = c.V1 ^ 1u;
			mm.WriteU16(c.S0 + 6u, (ushort) c.V0);
			mm.WriteU16(c.S0 + 44u, (ushort) c.A0);
			mm.WriteU32(c.S0 + 320u, c.V1);
			goto L_8016A9B8;
			// State 2: while contact lasts nothing moves; after it ends Y rises by one each frame,
			// and once Y plus the offset is below the rest height, Y is set to rest minus offset
			// and the state returns to 1.
			L_8016A8F8:
			if (c.S1 != 0u) {
				c.V1 = 4294901760u;
			} else {
				c.V1 = 4294901760u;
				c.V0 = mm.ReadU32(c.S0 + 4u);
				c.V0 = c.V0 + c.V1;
				mm.WriteU32(c.S0 + 4u, c.V0);
				c.V1 = 2147942400u;
				c.V1 = (uint) ((short) mm.ReadU16(c.V1 + 12434u));
				c.V0 = (uint) ((short) mm.ReadU16(c.S0 + 6u));
				c.A0 = c.V1 + c.V0;
				c.V0 = mm.ReadU32(c.S0 + 128u);
				c.V0 = (((int) c.A0) < ((int) c.V0)) ? 1u : 0u;
				if (c.V0 == 0u) {
					c.A1 = c.V1;
				} else {
					c.A1 = c.V1;
					c.V0 = mm.ReadU16(c.S0 + 128u);
					c.V1 = 1u;
					mm.WriteU16(c.S0 + 44u, (ushort) c.V1);
					c.V0 = c.V0 - c.A1;
					mm.WriteU16(c.S0 + 6u, (ushort) c.V0);
				}
			}
			// Common end: the element at +124 gets X - 8 and Y - 8; the destroy path jumps past
			// this because it never received an element.
			L_8016A9B8:
			c.V0 = mm.ReadU16(c.S0 + 2u);
			c.A0 = mm.ReadU32(c.S0 + 124u);
			c.V0 = c.V0 - 8u;
			mm.WriteU16(c.A0 + 8u, (ushort) c.V0);
			c.V0 = mm.ReadU16(c.S0 + 6u);
			c.V0 = c.V0 - 8u;
			mm.WriteU16(c.A0 + 10u, (ushort) c.V0);
			L_8016AA2C:
			c.RA = mm.ReadU32(c.SP + 44u);
			c.S2 = mm.ReadU32(c.SP + 40u);
			c.S1 = mm.ReadU32(c.SP + 36u);
			c.S0 = mm.ReadU32(c.SP + 32u);
			c.SP = c.SP + 48u;
			return;
		}
	}
}
