using System.IO.Compression;
using System.Net.Http;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Numerics;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_nz0 {

	// function EntityPrizeDrop
	// stack frame: size=88, ra_offset=80, s0_offset=72, s1_offset=76
	// WARNING: Irreducible CFG: solver did not converge
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityPrizeDrop_nz0(CpuContext c, IMemory m) {
		// This is the per-frame update for the dropped item whose entity address arrives in A0 and
		// is kept in S0. Offset 44 holds the step and the low 15 bits of offset 48 hold the kind.
		// S0, S1 and RA are saved in an 88-byte frame and restored at L14.
		var memory = (PSMemory)m;
		c.SP = c.SP - 88u;
		memory.WriteU32(c.SP + 72u, c.S0);
		c.S0 = c.A0;
		memory.WriteU32(c.SP + 80u, c.RA);
		memory.WriteU32(c.SP + 76u, c.S1);
		// S1 keeps only the low 15 bits because bit 15 of offset 48 is a separate flag, tested
		// later.
		c.V0 = memory.ReadU16(c.S0 + 48u); // [named: entity_step_s_nz0, alt: step]
		c.V1 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
		if (c.V1 == 0u) {
			c.S1 = c.V0 & 32767u;
		} else {
			c.S1 = c.V0 & 32767u;
			// The animation script is looked up by kind in the word table at 0x80181D3C, 4 bytes
			// per kind. Step 0 skips this.
			c.V0 = c.S1 << 2;
			c.At = 2149056512u; // lui 0x8018
			c.At = c.At + c.V0;
			c.A0 = memory.ReadU32(c.At + 7484u); // lw 0x1d3c (7484) [named: entity_anim_instruction, alt: anim_instruction]
			c.A1 = c.S0;
			c.RA = 2149311308u;
			AnimateEntity_nz0(c, m);
		}
		// Unsigned wrap makes this a single range test: only steps 2, 3 and 4 pass, while steps 0
		// and 1 become huge values.
		c.V0 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
		c.V0 = c.V0 - 2u;
		c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
		if (c.V0 != 0u) {
			// A nonzero byte at 72 during those steps forces step 5. The step is reread below, so
			// step 5 runs on this same frame.
			c.V0 = memory.ReadU8(c.S0 + 72u); // [named: ent_unk_48_0_u8, alt: ent_unk40_Type]
			if (c.V0 == 0u) {
				c.V0 = 5u;
			} else {
				c.V0 = 5u;
				memory.WriteU16(c.S0 + 44u, (ushort)c.V0); // [named: entity_step_nz0, alt: step]
			}
		}
		// Halfword 22 is cleared every frame. It becomes 33119 only when byte 109 is at least 24,
		// bit 1 of the word at 0x8003C8C4 is clear, and the sub-state is not 1.
		c.V0 = memory.ReadU8(c.S0 + 109u); // [named: ent_unk_6D_nz0, alt: ent_flags_6D]
		c.V0 = (uint)(c.V0 < 24u ? 1 : 0);
		if (c.V0 != 0u) {
			memory.WriteU16(c.S0 + 22u, (ushort)0); // [named: ent_palette, alt: palette]
		} else {
			memory.WriteU16(c.S0 + 22u, (ushort)0); // [named: ent_palette, alt: palette]
			c.V0 = 2147745792u; // lui 0x8004
			c.V0 = memory.ReadU32(c.V0 - 14140u); // [named: CurrentStageState, alt: g_RoomSelectState]
			c.V0 = c.V0 & 2u;
			if (c.V0 != 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				c.V1 = memory.ReadU16(c.S0 + 48u); // [named: entity_step_s_nz0, alt: step_s]
				if (c.V1 == c.V0) {
					c.V0 = 33119u;
				} else {
					c.V0 = 33119u;
					memory.WriteU16(c.S0 + 22u, (ushort)c.V0); // [named: ent_palette, alt: palette]
				}
			}
		}
		// Steps 0-7 jump through the word table at 0x801B0790, and step 8 and above do nothing
		// this frame.
		c.V1 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
		c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = c.V1 << 2;
		} else {
			c.V0 = c.V1 << 2;
			c.At = 2149253120u; // lui 0x801b
			c.At = c.At + c.V0;
			c.V0 = memory.ReadU32(c.At + 1936u); // lw 0x790 (1936)
			switch (c.V0) {
				case 2149311460u: goto L0;
				case 2149311608u: goto L1;
				case 2149311776u: goto L2;
				case 2149312084u: goto L4;
				case 2149312180u: goto L5;
				case 2149312236u: goto L6;
				case 2149312404u: goto L8;
				case 2149313952u: goto L15;
				case 2149314040u: goto L16;
				case 2149314592u: goto L20;
				case 2149314820u: goto L22;
				case 2149314928u: goto L25;
				case 2149315040u: goto L26;
				// A table entry not listed here is handed to Dispatcher.Call.
				default:
					Dispatcher.Call(c, m, c.V0);
					return;
			}
			L0:
			c.A0 = 2149056512u; // lui 0x8018
			c.A0 = c.A0 + 3028u;
			c.RA = 2149311476u;
			InitializeEntity_nz0(c, m);
			// Offset 36 receives the halfword at 0x80097408 minus 20.
			c.V0 = 2148073472u; // lui 0x8009
			c.V0 = memory.ReadU16(c.V0 + 29704u);
			memory.WriteU8(c.S0 + 24u, (byte)0); // [named: ent_animset, alt: animset]
			c.V0 = c.V0 - 20u;
			memory.WriteU16(c.S0 + 36u, (ushort)c.V0); // [named: entity_x_pos, alt: x_pos]
			// Kinds 24 and above are reset to kind 0, both in S1 and in offset 48.
			c.V0 = (uint)(c.S1 < 24u ? 1 : 0);
			if (c.V0 != 0u) {
				c.V0 = c.S1 - 14u;
			} else {
				c.V0 = c.S1 - 14u;
				memory.WriteU16(c.S0 + 48u, (ushort)0); // [named: entity_step_s_nz0, alt: step_s]
				c.S1 = 0u;
				c.V0 = c.S1 - 14u;
			}
			// Kinds 14..22 pass the unsigned test S1-14 < 9; for example, 14 gives 0. Such a kind
			// becomes kind 1 when it equals the halfword at 0x80181CD8 indexed by the word at
			// 0x80097BFC.
			c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
			if (c.V0 == 0u) {
				c.A0 = c.S1 & 65535u;
			} else {
				c.A0 = c.S1 & 65535u;
				c.V0 = 2148073472u; // lui 0x8009
				c.V0 = memory.ReadU32(c.V0 + 31740u);
				c.V0 = c.V0 << 1;
				c.At = 2149056512u; // lui 0x8018
				c.At = c.At + c.V0;
				c.V0 = memory.ReadU16(c.At + 7384u);
				if (c.S1 != c.V0) {
					c.S1 = 1u;
				} else {
					c.S1 = 1u;
					memory.WriteU16(c.S0 + 48u, (ushort)c.S1); // [named: entity_step_s_nz0, alt: step_s]
					c.A0 = c.S1 & 65535u;
				}
			}
			// Kinds 0 and 2 set byte 70 to 4, and other kinds leave it unchanged.
			if (c.A0 == 0u) {
				c.V0 = 2u;
			} else {
				c.V0 = 2u;
				if (c.A0 != c.V0) {
					goto L14;
				}
			}
			c.V0 = 4u;
			memory.WriteU8(c.S0 + 70u, (byte)c.V0); // [named: ent_draw_flags, alt: flags]
			goto L14;
			L1:
			c.A2 = (uint)(c.SP + 16u);
			c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
			c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
			c.V0 = 2147745792u; // lui 0x8004
			c.V0 = memory.ReadU32(c.V0 - 14404u); // [named: GetCollisionAtPosition, alt: fpMarkEntityCollision]
			c.A3 = 0u;
			c.RA = 2149311640u;
			Dispatcher.Call(c, m, c.V0);
			// A nonzero value in the low three bits of the first result word removes the entity
			// instead of advancing the step.
			c.V0 = memory.ReadU32(c.SP + 16u);
			c.V0 = c.V0 & 7u;
			if (c.V0 != 0u) {
				c.A0 = c.S0;
				c.RA = 2149311668u;
				DestroyEntity_nz0(c, m);
			} else {
				c.V0 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
				c.V1 = (uint)(short)memory.ReadU16(c.S0 + 148u);
				c.V0 = c.V0 + 1u;
				c.A2 = c.V1;
				if (c.V1 == 0u) {
					memory.WriteU16(c.S0 + 44u, (ushort)c.V0); // [named: entity_step_nz0, alt: step]
				} else {
					memory.WriteU16(c.S0 + 44u, (ushort)c.V0); // [named: entity_step_nz0, alt: step]
					c.A0 = c.A2 - 1u;
					// The bit number n is the value at offset 148 minus one. It selects byte n >>
					// 3 of the array at 0x8003BF9C and bit n & 7 within it. Example: 10 gives n =
					// 9, byte 1, mask 2. A value of 0 sets no bit.
					c.A1 = c.A0 << 16;
					c.A1 = (uint)((int)c.A1 >> 19);
					c.A0 = c.A0 & 7u;
					c.V0 = 1u;
					c.At = 2147745792u; // lui 0x8004
					c.At = c.At + c.A1;
					c.V1 = memory.ReadU8(c.At - 16484u); // [named: g_CutsceneFlags, alt: g_roomTransitionSamplePhase]
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V1 = c.V1 | c.V0;
					c.At = 2147745792u; // lui 0x8004
					c.At = c.At + c.A1;
					memory.WriteU8(c.At - 16484u, (byte)c.V1); // [named: g_CutsceneFlags, alt: g_roomTransitionSamplePhase]
				}
			}
			// Only kind 0 sets the word at 132 to 0xFFFF0000 and the halfword at 136 to 2048.
			if (c.S1 != 0u) {
				c.V0 = 4294901760u;
			} else {
				c.V0 = 4294901760u;
				memory.WriteU32(c.S0 + 132u, c.V0); // [named: entity_rgba, alt: rgba]
				c.V0 = 2048u;
				memory.WriteU16(c.S0 + 136u, (ushort)c.V0); // [named: entity_abr, alt: abr]
			}
			goto L14;
			L2:
			c.V0 = memory.ReadU32(c.S0 + 12u);
			if ((int)c.V0 >= 0) {
				c.A2 = (uint)(c.SP + 16u);
			} else {
				c.A2 = (uint)(c.SP + 16u);
				c.A3 = 0u;
				c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
				c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
				c.V0 = 2147745792u; // lui 0x8004
				c.V0 = memory.ReadU32(c.V0 - 14404u); // [named: GetCollisionAtPosition, alt: fpMarkEntityCollision]
				c.A1 = c.A1 - 7u;
				c.RA = 2149311824u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = memory.ReadU32(c.SP + 16u);
				c.V0 = c.V0 & 5u;
				if (c.V0 != 0u) {
					memory.WriteU32(c.S0 + 12u, 0u); // [named: entity_velocity_fall, alt: velocity_fall]
				}
			}
			c.RA = 2149311856u;
			MoveEntity_nz0(c, m);
			c.A2 = (uint)(c.SP + 16u);
			c.A3 = 0u;
			c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
			c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
			c.V0 = 2147745792u; // lui 0x8004
			c.V0 = memory.ReadU32(c.V0 - 14404u); // [named: GetCollisionAtPosition, alt: fpMarkEntityCollision]
			// After moving, the point 7 below the centre is probed. SP+40 is the halfword 24 bytes
			// into the result, and it is added to y on landing.
			c.A1 = c.A1 + 7u;
			c.RA = 2149311892u;
			Dispatcher.Call(c, m, c.V0);
			// Nonzero kinds land only while falling, then wait 240 frames, and otherwise run
			// FallEntity. Kind 0 lands on any mask-5 hit, waits 96 frames, and otherwise uses
			// PrizeDropFall.
			if (c.S1 != 0u) {
				c.V0 = memory.ReadU32(c.SP + 16u);
				c.V0 = c.V0 & 5u;
				if (c.V0 != 0u) {
					c.V0 = memory.ReadU32(c.S0 + 12u); // [named: entity_velocity_fall, alt: velocity_fall]
					if ((int)c.V0 <= 0) {
						c.V0 = 240u;
					} else {
						c.V0 = 240u;
						memory.WriteU32(c.S0 + 8u, 0u); // [named: entity_velocity_x, alt: velocity_x]
						memory.WriteU32(c.S0 + 12u, 0u); // [named: entity_velocity_fall, alt: velocity_fall]
						c.A0 = memory.ReadU16(c.SP + 40u);
						c.V1 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
						memory.WriteU8(c.S0 + 128u, (byte)c.V0); // [named: entity_anim_length, alt: anim_length]
						c.V0 = memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
						c.V1 = c.V1 + 1u;
						c.V0 = c.V0 + c.A0;
						memory.WriteU16(c.S0 + 6u, (ushort)c.V0); // [named: entity_y_center, alt: y_center]
						memory.WriteU16(c.S0 + 44u, (ushort)c.V1); // [named: entity_step_nz0, alt: step]
						goto L3;
					}
				}
				c.RA = 2149311988u;
				FallEntity_nz0(c, m);
				// Landing skips FallEntity but still runs the collision check against 0x80181D9C.
				L3:
				c.A0 = 2149056512u; // lui 0x8018
				c.A0 = c.A0 + 7580u;
				c.A1 = 2u;
				c.RA = 2149312004u;
				CheckFieldCollision_nz0(c, m);
				goto L14;
			}
			c.V0 = memory.ReadU32(c.SP + 16u);
			c.V0 = c.V0 & 5u;
			if (c.V0 == 0u) {
				c.V0 = 96u;
			} else {
				c.V0 = 96u;
				c.A0 = memory.ReadU16(c.SP + 40u);
				c.V1 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
				memory.WriteU8(c.S0 + 128u, (byte)c.V0); // [named: entity_anim_length, alt: anim_length]
				c.V0 = memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
				c.V1 = c.V1 + 1u;
				c.V0 = c.V0 + c.A0;
				memory.WriteU16(c.S0 + 6u, (ushort)c.V0); // [named: entity_y_center, alt: y_center]
				memory.WriteU16(c.S0 + 44u, (ushort)c.V1); // [named: entity_step_nz0, alt: step]
				goto L14;
			}
			c.RA = 2149312076u;
			PrizeDropFall_nz0(c, m);
			goto L14;
			L4:
			c.S1 = c.S1 & 65535u;
			c.A0 = c.S1;
			c.RA = 2149312096u;
			PrizeDropFall2_nz0(c, m);
			c.V0 = memory.ReadU16(c.S0 + 48u); // [named: entity_step_s_nz0, alt: step_s]
			c.V0 = c.V0 & 32768u;
			if (c.V0 != 0u) {
				goto L14;
			}
			// The byte timer is decremented modulo 256, so a 0 wraps to 255. When it reaches zero
			// it reloads with 80 for nonzero kinds or 64 for kind 0, and the step advances.
			c.V0 = memory.ReadU8(c.S0 + 128u); // [named: entity_anim_length, alt: anim_length]
			c.V0 = c.V0 - 1u;
			memory.WriteU8(c.S0 + 128u, (byte)c.V0); // [named: entity_anim_length, alt: anim_length]
			c.V0 = c.V0 & 255u;
			if (c.V0 != 0u) {
				goto L14;
			}
			if (c.S1 != 0u) {
				c.V0 = 80u;
			} else {
				c.V0 = 80u;
				c.V0 = 64u;
			}
			memory.WriteU8(c.S0 + 128u, (byte)c.V0); // [named: entity_anim_length, alt: anim_length]
			c.V0 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.S0 + 44u, (ushort)c.V0); // [named: entity_step_nz0, alt: step]
			goto L14;
			L5:
			c.A0 = c.S1;
			c.RA = 2149312188u;
			PrizeDropFall2_nz0(c, m);
			c.V0 = memory.ReadU8(c.S0 + 128u); // [named: entity_anim_length, alt: anim_length]
			// Adding 255 decrements the byte. At 0 the entity is destroyed; otherwise offset 86 is
			// cleared on counts with bit 1 set, two frames of every four.
			c.V1 = c.V0 + 255u;
			c.V0 = c.V1;
			memory.WriteU8(c.S0 + 128u, (byte)c.V0); // [named: entity_anim_length, alt: anim_length]
			c.V0 = c.V0 & 255u;
			if (c.V0 == 0u) {
				c.V0 = c.V1 & 2u;
				goto L7;
			}
			c.V0 = c.V1 & 2u;
			if (c.V0 == 0u) {
				goto L14;
			}
			memory.WriteU16(c.S0 + 86u, (ushort)0); // [named: entity_subid, alt: subid]
			goto L14;
			L6:
			c.A0 = c.S1 & 65535u;
			// Kinds 0-1 go to CollectHeart, 2-11 to CollectGold, 12 to CollectHeartVessel, 13 to
			// CollectDummy, 14-22 to CollectSubweapon and 23 to CollectLifeVessel. The kind stays
			// in A0. Any other kind is destroyed without a handler.
			c.V0 = (uint)(c.A0 < 2u ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
			} else {
				c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
				c.RA = 2149312260u;
				CollectHeart_nz0(c, m);
				goto L14;
			}
			if (c.V0 == 0u) {
				c.V0 = 12u;
			} else {
				c.V0 = 12u;
				c.RA = 2149312284u;
				CollectGold_nz0(c, m);
				goto L14;
			}
			if (c.A0 != c.V0) {
				c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
			} else {
				c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
				c.RA = 2149312308u;
				CollectHeartVessel_nz0(c, m);
				goto L14;
			}
			if (c.V0 == 0u) {
				c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
			} else {
				c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
				c.RA = 2149312332u;
				CollectDummy_nz0(c, m);
				goto L14;
			}
			if (c.V0 == 0u) {
				c.V0 = 23u;
			} else {
				c.V0 = 23u;
				c.RA = 2149312356u;
				CollectSubweapon_nz0(c, m);
				goto L14;
			}
			if (c.A0 == c.V0) {
				c.RA = 2149312380u;
				CollectLifeVessel_nz0(c, m);
				goto L14;
			}
			L7:
			c.A0 = c.S0;
			c.RA = 2149312396u;
			DestroyEntity_nz0(c, m);
			goto L14;
			L8:
			c.V1 = memory.ReadU16(c.S0 + 46u); // [named: entity_step_s2_nz0, alt: step_s2]
			c.V0 = 1u;
			// Sub-step 0 requests a record, 1 falls, and 2 grows and fades the square. Values of 3
			// and above do nothing.
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			} else {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u) {
					if (c.V1 == 0u) {
						c.V0 = c.S1 - 14u;
						goto L9;
					}
					c.V0 = c.S1 - 14u;
					goto L14;
				}
				c.V0 = 2u;
				if (c.V1 != c.V0) {
					goto L14;
				}
				goto L12;
				L9:
				c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
				if (c.V0 == 0u) {
					// The same kind 14..22 rule used at initialisation runs again before the
					// record is requested.
					memory.WriteU16(c.S0 + 86u, (ushort)0); // [named: entity_subid, alt: subid]
				} else {
					memory.WriteU16(c.S0 + 86u, (ushort)0); // [named: entity_subid, alt: subid]
					c.V0 = 2148073472u; // lui 0x8009
					c.V0 = memory.ReadU32(c.V0 + 31740u);
					c.V0 = c.V0 << 1;
					c.At = 2149056512u; // lui 0x8018
					c.At = c.At + c.V0;
					c.V0 = memory.ReadU16(c.At + 7384u);
					if (c.S1 != c.V0) {
						c.A0 = 4u;
						goto L10;
					}
					c.A0 = 4u;
					c.S1 = 1u;
					memory.WriteU16(c.S0 + 48u, (ushort)c.S1); // [named: entity_step_s_nz0, alt: step_s]
				}
				c.A0 = 4u;
				L10:
				c.V0 = 2147745792u; // lui 0x8004
				c.V0 = memory.ReadU32(c.V0 - 14408u); // [named: CreateEntityFromEntity, alt: fpDropPrize]
				c.A1 = 1u;
				c.RA = 2149312548u;
				Dispatcher.Call(c, m, c.V0);
				// The result is sign-extended from 16 bits, so 0xFFFF compares equal to
				// uint.MaxValue.
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = uint.MaxValue;
				// A -1 means no record was given. The sub-step at offset 46 stays 0, so the
				// request repeats next frame.
				if (c.A0 == c.V0) {
					c.V0 = c.A0 << 1;
					goto L14;
				}
				// The record address is 0x80086FEC plus 52 times the slot index: ((i*3)*4 + i)*4 =
				// 52i, so slot 3 lands 156 bytes in. The same sum appears wherever the slot index
				// at offset 100 is turned into an address.
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u; // lui 0x8008
				c.V1 = c.V1 + 28652u;
				c.A1 = c.V0 + c.V1;
				c.V0 = memory.ReadU32(c.S0 + 52u); // [named: entity_status_flags, alt: status_flags]
				c.V1 = 8388608u;
				memory.WriteU32(c.S0 + 100u, c.A0); // [named: entity_slot_index, alt: slot_index]
				c.V0 = c.V0 | c.V1;
				memory.WriteU32(c.S0 + 52u, c.V0); // [named: entity_status_flags, alt: status_flags]
				c.V0 = 26u;
				// The record is filled in place: 26 at offset 26, 368 at offset 14, and 32 in
				// bytes 24, 37, 48 and 49.
				memory.WriteU16(c.A1 + 26u, (ushort)c.V0); // [named: ent_type, alt: type]
				c.V0 = 368u;
				memory.WriteU16(c.A1 + 14u, (ushort)c.V0); // [named: ent_slot, alt: slot]
				c.V0 = 32u;
				memory.WriteU8(c.A1 + 49u, (byte)c.V0);
				memory.WriteU8(c.A1 + 37u, (byte)c.V0);
				memory.WriteU8(c.A1 + 48u, (byte)c.V0);
				memory.WriteU8(c.A1 + 24u, (byte)c.V0);
				// Bytes 4-6, 16-18, 28-30 and 40-42 form four three-byte groups 12 bytes apart.
				// All start at 128 and are later faded together.
				c.V0 = 128u;
				memory.WriteU8(c.A1 + 42u, (byte)c.V0);
				memory.WriteU8(c.A1 + 30u, (byte)c.V0);
				memory.WriteU8(c.A1 + 18u, (byte)c.V0);
				memory.WriteU8(c.A1 + 6u, (byte)c.V0);
				memory.WriteU8(c.A1 + 41u, (byte)c.V0);
				memory.WriteU8(c.A1 + 29u, (byte)c.V0);
				memory.WriteU8(c.A1 + 17u, (byte)c.V0);
				memory.WriteU8(c.A1 + 5u, (byte)c.V0);
				memory.WriteU8(c.A1 + 40u, (byte)c.V0);
				memory.WriteU8(c.A1 + 28u, (byte)c.V0);
				memory.WriteU8(c.A1 + 16u, (byte)c.V0);
				memory.WriteU8(c.A1 + 4u, (byte)c.V0);
				c.V0 = 8u;
				memory.WriteU8(c.A1 + 25u, (byte)0);
				memory.WriteU8(c.A1 + 13u, (byte)0);
				memory.WriteU8(c.A1 + 36u, (byte)0);
				memory.WriteU8(c.A1 + 12u, (byte)0);
				memory.WriteU16(c.A1 + 50u, (ushort)c.V0); // [named: ent_palette, alt: palette]
				c.V0 = memory.ReadU16(c.S0 + 36u); // [named: entity_x_pos, alt: x_pos]
				c.V0 = c.V0 + 1u;
				memory.WriteU16(c.A1 + 38u, (ushort)c.V0); // [named: entity_y_pos, alt: y_pos]
				c.V0 = memory.ReadU16(c.S0 + 46u); // [named: entity_step_s2_nz0, alt: step_s2]
				c.V0 = c.V0 + 1u;
				memory.WriteU16(c.S0 + 46u, (ushort)c.V0); // [named: entity_step_s2_nz0, alt: step_s2]
				goto L14;
			}
			// Landing while falling stops motion, adds the probe offset to y, and moves to
			// sub-step 2 without calling FallEntity.
			c.RA = 2149312772u;
			MoveEntity_nz0(c, m);
			c.A2 = (uint)(c.SP + 16u);
			c.A3 = 0u;
			c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
			c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
			c.V0 = 2147745792u; // lui 0x8004
			c.V0 = memory.ReadU32(c.V0 - 14404u); // [named: GetCollisionAtPosition, alt: fpMarkEntityCollision]
			c.A1 = c.A1 + 7u;
			c.RA = 2149312808u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = memory.ReadU32(c.SP + 16u);
			c.V0 = c.V0 & 5u;
			if (c.V0 != 0u) {
				c.V0 = memory.ReadU32(c.S0 + 12u); // [named: entity_velocity_fall, alt: velocity_fall]
				if ((int)c.V0 > 0) {
					c.V0 = memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
					c.V1 = memory.ReadU16(c.S0 + 46u); // [named: entity_step_s2_nz0, alt: step_s2]
					memory.WriteU32(c.S0 + 8u, 0u); // [named: entity_velocity_x, alt: velocity_x]
					memory.WriteU32(c.S0 + 12u, 0u); // [named: entity_velocity_fall, alt: velocity_fall]
					c.A0 = memory.ReadU16(c.SP + 40u);
					c.V1 = c.V1 + 1u;
					c.V0 = c.V0 + c.A0;
					memory.WriteU16(c.S0 + 6u, (ushort)c.V0); // [named: entity_y_center, alt: y_center]
					memory.WriteU16(c.S0 + 46u, (ushort)c.V1); // [named: entity_step_s2_nz0, alt: step_s2]
					goto L11;
				}
			}
			c.RA = 2149312892u;
			FallEntity_nz0(c, m);
			L11:
			c.A0 = 2149056512u; // lui 0x8018
			c.A0 = c.A0 + 7580u;
			c.A1 = 2u;
			c.RA = 2149312908u;
			CheckFieldCollision_nz0(c, m);
			c.V0 = (uint)(short)memory.ReadU16(c.S0 + 138u); // [named: entity_frozen, alt: frozen]
			memory.WriteU16(c.S0 + 86u, (ushort)0); // [named: entity_subid, alt: subid]
			// While the counter at offset 138 is nonzero, it only counts down and the square is
			// not moved this frame.
			if (c.V0 == 0u) {
				c.V1 = c.V0;
			} else {
				c.V1 = c.V0;
				c.V0 = c.V1 - 1u;
				memory.WriteU16(c.S0 + 138u, (ushort)c.V0); // [named: entity_frozen, alt: frozen]
				goto L14;
			}
			c.V1 = memory.ReadU32(c.S0 + 100u); // [named: entity_slot_index, alt: slot_index]
			c.A0 = 2148007936u; // lui 0x8008
			c.A0 = c.A0 + 28652u;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			// Halfwords at 8/10, 20/22, 32/34 and 44/46 are four corner points: (x-1,y-1),
			// (x+1,y-1), (x-1,y+1) and (x+1,y+1). Together they form a 2-by-2 square around the
			// entity centre.
			c.V1 = memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
			c.A1 = c.V0 + c.A0;
			c.V1 = c.V1 - 1u;
			memory.WriteU16(c.A1 + 32u, (ushort)c.V1); // [named: ent_hitbox_x, alt: hitbox_x]
			memory.WriteU16(c.A1 + 8u, (ushort)c.V1); // [named: ent_hitbox_x, alt: hitbox_x]
			c.V0 = memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.A1 + 44u, (ushort)c.V0); // [named: ent_hitbox_width, alt: hitbox_width]
			memory.WriteU16(c.A1 + 20u, (ushort)c.V0); // [named: ent_hitbox_width, alt: hitbox_width]
			c.V0 = memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
			c.V0 = c.V0 - 1u;
			memory.WriteU16(c.A1 + 22u, (ushort)c.V0); // [named: ent_hitbox_y, alt: hitbox_y]
			memory.WriteU16(c.A1 + 10u, (ushort)c.V0); // [named: ent_hitbox_y, alt: hitbox_y]
			c.V0 = memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
			c.V1 = 55u;
			memory.WriteU16(c.A1 + 50u, (ushort)c.V1); // [named: ent_palette, alt: palette]
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.A1 + 46u, (ushort)c.V0); // [named: ent_hitbox_height, alt: hitbox_height]
			memory.WriteU16(c.A1 + 34u, (ushort)c.V0); // [named: ent_hitbox_height, alt: hitbox_height]
			goto L14;
			L12:
			c.A0 = c.S1;
			c.RA = 2149313064u;
			PrizeDropFall2_nz0(c, m);
			c.V1 = memory.ReadU32(c.S0 + 100u); // [named: entity_slot_index, alt: slot_index]
			c.A0 = memory.ReadU16(c.S0 + 138u); // [named: entity_frozen, alt: frozen]
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u; // lui 0x8008
			c.V1 = c.V1 + 28652u;
			c.A1 = c.V0 + c.V1;
			// The counter at offset 138 rises by one per frame. Up to 16 it is the square's
			// half-size. From 17 on, the half-size is 32 minus the count and each colour group
			// drops by 8. Example: count 20 gives half-size 12, and count 32 gives half-size 0 and
			// colour 128 - 16*8 = 0.
			c.A0 = c.A0 + 1u;
			c.V1 = c.A0;
			c.V0 = c.A0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
			if (c.V0 == 0u) {
				memory.WriteU16(c.S0 + 138u, (ushort)c.V1); // [named: entity_frozen, alt: frozen]
			} else {
				memory.WriteU16(c.S0 + 138u, (ushort)c.V1); // [named: entity_frozen, alt: frozen]
				c.A2 = c.V1;
				memory.WriteU16(c.S0 + 86u, (ushort)0); // [named: entity_subid, alt: subid]
				goto L13;
			}
			c.V1 = 32u;
			c.A2 = c.V1 - c.A0;
			// Only the group at bytes 40-42 is read, and the faded values are copied to all four
			// groups, so the groups always stay equal.
			c.V0 = memory.ReadU8(c.A1 + 40u); // [named: ent_palette, alt: palette]
			c.V1 = memory.ReadU8(c.A1 + 41u); // [named: ent_completion_time, alt: completion_time]
			c.A0 = memory.ReadU8(c.A1 + 42u); // [named: ent_completion_clock, alt: completion_clock]
			c.V0 = c.V0 - 8u;
			c.V1 = c.V1 - 8u;
			c.A0 = c.A0 - 8u;
			memory.WriteU8(c.A1 + 40u, (byte)c.V0); // [named: ent_palette, alt: palette]
			memory.WriteU8(c.A1 + 28u, (byte)c.V0); // [named: ent_palette, alt: palette]
			memory.WriteU8(c.A1 + 16u, (byte)c.V0); // [named: ent_palette, alt: palette]
			memory.WriteU8(c.A1 + 4u, (byte)c.V0); // [named: ent_palette, alt: palette]
			memory.WriteU8(c.A1 + 41u, (byte)c.V1); // [named: ent_completion_time, alt: completion_time]
			memory.WriteU8(c.A1 + 29u, (byte)c.V1); // [named: ent_completion_time, alt: completion_time]
			memory.WriteU8(c.A1 + 17u, (byte)c.V1); // [named: ent_completion_time, alt: completion_time]
			memory.WriteU8(c.A1 + 5u, (byte)c.V1); // [named: ent_completion_time, alt: completion_time]
			memory.WriteU8(c.A1 + 42u, (byte)c.A0); // [named: ent_completion_clock, alt: completion_clock]
			memory.WriteU8(c.A1 + 30u, (byte)c.A0); // [named: ent_completion_clock, alt: completion_clock]
			memory.WriteU8(c.A1 + 18u, (byte)c.A0); // [named: ent_completion_clock, alt: completion_clock]
			memory.WriteU8(c.A1 + 6u, (byte)c.A0); // [named: ent_completion_clock, alt: completion_clock]
			L13:
			c.V0 = memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
			c.V0 = c.V0 - c.A2;
			memory.WriteU16(c.A1 + 32u, (ushort)c.V0); // [named: ent_hitbox_x, alt: hitbox_x]
			memory.WriteU16(c.A1 + 8u, (ushort)c.V0); // [named: ent_hitbox_x, alt: hitbox_x]
			c.V0 = memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
			c.V0 = c.A2 + c.V0;
			memory.WriteU16(c.A1 + 44u, (ushort)c.V0); // [named: ent_hitbox_width, alt: hitbox_width]
			memory.WriteU16(c.A1 + 20u, (ushort)c.V0); // [named: ent_hitbox_width, alt: hitbox_width]
			c.V0 = memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
			c.V0 = c.V0 - c.A2;
			memory.WriteU16(c.A1 + 22u, (ushort)c.V0); // [named: ent_hitbox_y, alt: hitbox_y]
			memory.WriteU16(c.A1 + 10u, (ushort)c.V0); // [named: ent_hitbox_y, alt: hitbox_y]
			c.V0 = memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
			c.V0 = c.A2 + c.V0;
			memory.WriteU16(c.A1 + 46u, (ushort)c.V0); // [named: ent_hitbox_height, alt: hitbox_height]
			memory.WriteU16(c.A1 + 34u, (ushort)c.V0); // [named: ent_hitbox_height, alt: hitbox_height]
			c.V1 = (uint)(short)memory.ReadU16(c.S0 + 138u); // [named: entity_frozen, alt: frozen]
			c.V0 = 32u;
			// At count 32 the square and colours have reached zero. The slot index is passed to
			// the function pointer at 0x8003C7B4, the byte timer at 128 becomes 208, the step
			// becomes 3, the sub-step resets, and bit 0x800000 of the status word is cleared
			// again.
			if (c.V1 == c.V0) {
				c.A0 = memory.ReadU32(c.S0 + 100u); // [named: entity_slot_index, alt: slot_index]
				c.V0 = 2147745792u; // lui 0x8004
				c.V0 = memory.ReadU32(c.V0 - 14412u); // [named: MarkCollisionAsPassedThrough_2, alt: fpMarkCollisionAsPassedThrough_1]
				c.RA = 2149313344u;
				Dispatcher.Call(c, m, c.V0);
				// 0xFF7F0000 | 0xFFFF gives 0xFF7FFFFF, a mask that clears only bit 23, the bit
				// set when the slot was taken.
				c.A0 = 4286513152u;
				c.A0 = c.A0 | 65535u;
				c.V1 = memory.ReadU32(c.S0 + 52u); // [named: entity_status_flags, alt: status_flags]
				c.V0 = 208u;
				memory.WriteU8(c.S0 + 128u, (byte)c.V0); // [named: entity_anim_length, alt: anim_length]
				c.V0 = 3u;
				memory.WriteU16(c.S0 + 44u, (ushort)c.V0); // [named: entity_step_nz0, alt: step]
				memory.WriteU16(c.S0 + 46u, (ushort)0); // [named: entity_step_s2_nz0, alt: step_s2]
				c.V1 = c.V1 & c.A0;
				memory.WriteU32(c.S0 + 52u, c.V1); // [named: entity_status_flags, alt: status_flags]
			}
		}
		L14:
		c.RA = memory.ReadU32(c.SP + 80u);
		c.S1 = memory.ReadU32(c.SP + 76u);
		c.S0 = memory.ReadU32(c.SP + 72u);
		c.SP = c.SP + 88u;
		return;
		L15:
		c.V0 = 2147745792u; // lui 0x8004
		c.V0 = memory.ReadU32(c.V0 - 13920u); // [named: _DebugFlags2, alt: PlayerDraw_BossKilledFlags]
		if (c.V0 == 0u) {
			// When the word at 0x8003C9A0 is nonzero, the pointer at offset 40 becomes 0x801BE30C
			// and offset 38 gets 3. SetStep then runs with A0 = 0, and this function runs again on
			// the same entity in this frame.
			c.A0 = 0u;
		} else {
			c.A0 = 0u;
			c.V0 = 2149318656u; // lui 0x801c
			c.V0 = c.V0 - 7412u;
			memory.WriteU32(c.S0 + 40u, c.V0); // [named: p_update_func_60, alt: update_func]
			c.V0 = 3u;
			memory.WriteU16(c.S0 + 48u, (ushort)0); // [named: entity_step_s_nz0, alt: step_s]
			memory.WriteU16(c.S0 + 38u, (ushort)c.V0); // [named: entity_palette, alt: palette]
			c.RA = 2149314000u;
			SetStep_nz0(c, m);
			c.A0 = c.S0;
			c.RA = 2149314008u;
			EntityPrizeDrop_nz0(c, m);
			goto L30;
		}
		c.A0 = 2149056512u; // lui 0x8018
		c.A0 = c.A0 + 3028u;
		c.RA = 2149314032u;
		InitializeEntity_nz0(c, m);
		// Otherwise the entity is initialised from the data at 0x80180BD4, and the timer at offset
		// 124 starts at 0.
		memory.WriteU16(c.S0 + 124u, (ushort)0); // [named: entity_blink_timer, alt: blink_timer]
		goto L29;
		L16:
		c.A2 = (uint)(c.SP + 16u);
		c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
		c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
		c.V0 = 2147745792u; // lui 0x8004
		c.V0 = memory.ReadU32(c.V0 - 14404u); // [named: GetCollisionAtPosition, alt: fpMarkEntityCollision]
		c.A3 = 0u;
		c.RA = 2149314072u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = memory.ReadU32(c.SP + 16u);
		c.V0 = c.V0 & 7u;
		if (c.V0 != 0u) {
			c.S1 = 0u;
			goto L28;
		}
		c.S1 = 0u;
		c.S5 = 2149384192u; // lui 0x801d
		c.S5 = c.S5 - 18624u;
		// This scans up to 32 halfwords at 0x801CB740 for the first zero entry. S1 ends as that
		// entry's index, or 32 when every entry is nonzero.
		c.V0 = c.S1 << 16;
		while (true) {
			Interrupts.Poll(c, m);
			c.V0 = (uint)((int)c.V0 >> 15);
			c.V0 = c.V0 + c.S5;
			c.V0 = memory.ReadU16(c.V0);
			if (c.V0 == 0u) {
				c.V0 = c.S1 + 1u;
				break;
			}
			c.V0 = c.S1 + 1u;
			c.S1 = c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
			if (c.V0 == 0u) {
				break;
			}
			c.V0 = c.S1 << 16;
		}
		c.V0 = c.S1 << 16;
		c.S4 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
		// A record is requested only when a free entry was found. A full table and a -1 from the
		// spawn call both fall through to DestroyEntity.
		if (c.V0 != 0u) {
			c.V0 = (uint)(short)memory.ReadU16(c.S0 + 148u);
			if (c.V0 == 0u) {
				c.A0 = c.V0;
			} else {
				c.A0 = c.V0;
				c.A0 = c.A0 - 1u;
				c.A1 = c.A0 << 16;
				c.A1 = (uint)((int)c.A1 >> 19);
				c.A0 = c.A0 & 7u;
				c.V0 = 1u;
				c.At = 2147745792u; // lui 0x8004
				c.At = c.At + c.A1;
				c.V1 = memory.ReadU8(c.At - 16484u); // [named: g_CutsceneFlags, alt: g_roomTransitionSamplePhase]
				c.V0 = c.V0 << ((int)c.A0 & 31);
				c.V1 = c.V1 | c.V0;
				c.At = 2147745792u; // lui 0x8004
				c.At = c.At + c.A1;
				memory.WriteU8(c.At - 16484u, (byte)c.V1); // [named: g_CutsceneFlags, alt: g_roomTransitionSamplePhase]
			}
			c.A0 = 4u;
			c.V0 = 2147745792u; // lui 0x8004
			c.V0 = memory.ReadU32(c.V0 - 14408u); // [named: CreateEntityFromEntity, alt: fpDropPrize]
			c.A1 = 1u;
			c.RA = 2149314264u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.S3 = (uint)((int)c.V0 >> 16);
			c.V0 = uint.MaxValue;
			if (c.S3 != c.V0) {
				c.V1 = 8388608u;
				goto L18;
			}
			c.V1 = 8388608u;
		}
		c.A0 = c.S0;
		c.RA = 2149314292u;
		DestroyEntity_nz0(c, m);
		goto L30;
		L18:
		c.V0 = memory.ReadU32(c.S0 + 52u); // [named: entity_status_flags, alt: status_flags]
		memory.WriteU32(c.S0 + 100u, c.S3); // [named: entity_slot_index, alt: slot_index]
		c.V0 = c.V0 | c.V1;
		memory.WriteU32(c.S0 + 52u, c.V0); // [named: entity_status_flags, alt: status_flags]
		c.V0 = c.S4 << 1;
		c.V0 = c.V0 + c.S5;
		c.V1 = 480u;
		// Writing 480 into the chosen entry marks it as taken, so later scans skip it.
		memory.WriteU16(c.V0, (ushort)c.V1);
		// An S2 below 169 indexes 52-byte entries in the table pointed to at 0x8003C830. From 169
		// up, S2 minus 169 indexes 32-byte entries at 0x8003C834. Example: 170 reads entry 1, 32
		// bytes in.
		c.V1 = c.S2 & 65535u;
		c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
		if (c.V0 == 0u) {
			memory.WriteU16(c.S0 + 140u, (ushort)c.S1); // [named: entity_solidity, alt: solidity]
		} else {
			memory.WriteU16(c.S0 + 140u, (ushort)c.S1); // [named: entity_solidity, alt: solidity]
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V1 = 2147745792u; // lui 0x8004
			c.V1 = memory.ReadU32(c.V1 - 14288u); // [named: g_room_index_min, alt: g_arr_RoomList]
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.A0 = memory.ReadU16(c.V0 + 44u);
			c.A1 = memory.ReadU16(c.V0 + 46u);
			goto L19;
		}
		c.S2 = c.S2 - 169u;
		c.V0 = c.S2 & 65535u;
		c.V1 = 2147745792u; // lui 0x8004
		c.V1 = memory.ReadU32(c.V1 - 14284u); // [named: g_arr_AreaData, alt: g_RoomLeft]
		c.V0 = c.V0 << 5;
		c.V0 = c.V0 + c.V1;
		c.A0 = memory.ReadU16(c.V0 + 24u);
		c.A1 = memory.ReadU16(c.V0 + 26u);
		L19:
		c.V0 = 2147745792u; // lui 0x8004
		c.V0 = memory.ReadU32(c.V0 - 14292u); // [named: ErrorMessageArray, alt: g_ArrErrorMessageArgs]
		c.A2 = c.S4;
		c.RA = 2149314448u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.S3 << 1;
		c.V0 = c.V0 + c.S3;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S3;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u; // lui 0x8008
		c.V1 = c.V1 + 28652u;
		c.A3 = c.V0 + c.V1;
		c.V1 = c.S1;
		// The entry index picks one 16-unit cell of an 8-by-4 grid. The column comes from bits 0-2
		// and the row from bits 3-4, with rows starting at 128; the inner bounds sit at +1 and
		// +15. Example: index 10 gives 33..47 and 145..159.
		c.A0 = c.V1 & 7u;
		c.A0 = c.A0 << 4;
		c.A1 = c.A0 | 1u;
		c.A0 = c.A0 | 15u;
		c.V1 = c.V1 & 24u;
		c.V1 = c.V1 << 1;
		c.A2 = c.V1 | 129u;
		c.V1 = c.V1 | 143u;
		c.V0 = 26u;
		memory.WriteU16(c.A3 + 26u, (ushort)c.V0); // [named: ent_type, alt: type]
		c.V0 = c.S1 + 464u;
		memory.WriteU8(c.A3 + 49u, (byte)c.V1);
		memory.WriteU8(c.A3 + 37u, (byte)c.V1);
		c.V1 = 128u;
		memory.WriteU16(c.A3 + 14u, (ushort)c.V0); // [named: ent_slot, alt: slot]
		c.V0 = 6u;
		memory.WriteU8(c.A3 + 36u, (byte)c.A1);
		memory.WriteU8(c.A3 + 12u, (byte)c.A1);
		memory.WriteU8(c.A3 + 48u, (byte)c.A0);
		memory.WriteU8(c.A3 + 24u, (byte)c.A0);
		memory.WriteU8(c.A3 + 25u, (byte)c.A2);
		memory.WriteU8(c.A3 + 13u, (byte)c.A2);
		memory.WriteU16(c.A3 + 38u, (ushort)c.V1); // [named: entity_y_pos, alt: y_pos]
		memory.WriteU16(c.A3 + 50u, (ushort)c.V0); // [named: ent_palette, alt: palette]
		c.V0 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
		// The timer at offset 124 starts at 128, and the step advances by one.
		memory.WriteU16(c.S0 + 124u, (ushort)c.V1); // [named: entity_blink_timer, alt: blink_timer]
		goto L23;
		L20:
		c.V0 = memory.ReadU32(c.S0 + 12u);
		if ((int)c.V0 >= 0) {
			c.A2 = (uint)(c.SP + 16u);
		} else {
			c.A2 = (uint)(c.SP + 16u);
			c.A3 = 0u;
			c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
			c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
			c.V0 = 2147745792u; // lui 0x8004
			c.V0 = memory.ReadU32(c.V0 - 14404u); // [named: GetCollisionAtPosition, alt: fpMarkEntityCollision]
			c.A1 = c.A1 - 7u;
			c.RA = 2149314640u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = memory.ReadU32(c.SP + 16u);
			c.V0 = c.V0 & 5u;
			if (c.V0 != 0u) {
				memory.WriteU32(c.S0 + 12u, 0u); // [named: entity_velocity_fall, alt: velocity_fall]
			}
		}
		c.RA = 2149314672u;
		MoveEntity_nz0(c, m);
		c.A2 = (uint)(c.SP + 16u);
		c.A3 = 0u;
		c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u); // [named: entity_x_center, alt: x_center]
		c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
		c.V0 = 2147745792u; // lui 0x8004
		c.V0 = memory.ReadU32(c.V0 - 14404u); // [named: GetCollisionAtPosition, alt: fpMarkEntityCollision]
		c.A1 = c.A1 + 7u;
		c.RA = 2149314708u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = memory.ReadU32(c.SP + 16u);
		c.V0 = c.V0 & 5u;
		if (c.V0 != 0u) {
			c.V0 = memory.ReadU32(c.S0 + 12u); // [named: entity_velocity_fall, alt: velocity_fall]
			if ((int)c.V0 <= 0) {
				c.V0 = 240u;
			} else {
				c.V0 = 240u;
				memory.WriteU32(c.S0 + 8u, 0u); // [named: entity_velocity_x, alt: velocity_x]
				memory.WriteU32(c.S0 + 12u, 0u); // [named: entity_velocity_fall, alt: velocity_fall]
				c.A0 = memory.ReadU16(c.SP + 40u);
				c.V1 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
				memory.WriteU8(c.S0 + 128u, (byte)c.V0); // [named: entity_anim_length, alt: anim_length]
				c.V0 = memory.ReadU16(c.S0 + 6u); // [named: entity_y_center, alt: y_center]
				c.V1 = c.V1 + 1u;
				c.V0 = c.V0 + c.A0;
				memory.WriteU16(c.S0 + 6u, (ushort)c.V0); // [named: entity_y_center, alt: y_center]
				memory.WriteU16(c.S0 + 44u, (ushort)c.V1); // [named: entity_step_nz0, alt: step]
				goto L21;
			}
		}
		c.RA = 2149314796u;
		FallEntity_nz0(c, m);
		L21:
		c.A0 = 2149056512u; // lui 0x8018
		c.A0 = c.A0 + 7580u;
		c.A1 = 2u;
		c.RA = 2149314812u;
		CheckFieldCollision_nz0(c, m);
		goto L29;
		L22:
		c.A0 = 1u;
		c.RA = 2149314828u;
		PrizeDropFall2_nz0(c, m);
		c.V0 = memory.ReadU16(c.S0 + 48u); // [named: entity_step_s_nz0, alt: step_s]
		c.V0 = c.V0 & 32768u;
		// While bit 15 of offset 48 is set, the timer is held and 16 is written into this entity's
		// table entry every frame.
		if (c.V0 != 0u) {
			c.V1 = 16u;
			goto L24;
		}
		c.V1 = 16u;
		c.V0 = memory.ReadU8(c.S0 + 128u); // [named: entity_anim_length, alt: anim_length]
		c.V0 = c.V0 - 1u;
		memory.WriteU8(c.S0 + 128u, (byte)c.V0); // [named: entity_anim_length, alt: anim_length]
		c.V0 = c.V0 & 255u;
		if (c.V0 != 0u) {
			c.V1 = 80u;
			goto L29;
		}
		c.V1 = 80u;
		c.V0 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
		memory.WriteU8(c.S0 + 128u, (byte)c.V1); // [named: entity_anim_length, alt: anim_length]
		L23:
		c.V0 = c.V0 + 1u;
		memory.WriteU16(c.S0 + 44u, (ushort)c.V0); // [named: entity_step_nz0, alt: step]
		goto L29;
		L24:
		c.V0 = (uint)(short)memory.ReadU16(c.S0 + 140u); // [named: entity_solidity, alt: solidity]
		c.V0 = c.V0 << 1;
		c.At = 2149384192u; // lui 0x801d
		c.At = c.At + c.V0;
		memory.WriteU16(c.At - 18624u, (ushort)c.V1);
		goto L29;
		L25:
		c.A0 = 1u;
		c.RA = 2149314936u;
		PrizeDropFall2_nz0(c, m);
		c.V0 = memory.ReadU8(c.S0 + 128u); // [named: entity_anim_length, alt: anim_length]
		c.A0 = c.V0 + 255u;
		c.V0 = c.A0;
		memory.WriteU8(c.S0 + 128u, (byte)c.V0); // [named: entity_anim_length, alt: anim_length]
		c.V0 = c.V0 & 255u;
		// A count of zero destroys the entity.
		if (c.V0 == 0u) {
			goto L28;
		}
		c.V1 = memory.ReadU32(c.S0 + 100u); // [named: entity_slot_index, alt: slot_index]
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u; // lui 0x8008
		c.V1 = c.V1 + 28652u;
		c.A3 = c.V0 + c.V1;
		// Bit 1 of the remaining count alternates the record's halfword at 50 between 8 and 2
		// every two frames.
		c.V0 = c.A0 & 2u;
		if (c.V0 == 0u) {
			c.V0 = 8u;
		} else {
			c.V0 = 8u;
			memory.WriteU16(c.A3 + 50u, (ushort)c.V0); // [named: ent_palette, alt: palette]
			goto L29;
		}
		c.V0 = 2u;
		memory.WriteU16(c.A3 + 50u, (ushort)c.V0); // [named: ent_palette, alt: palette]
		goto L29;
		L26:
		c.S1 = 2148073472u; // lui 0x8009
		c.S1 = c.S1 + 29712u;
		c.V0 = memory.ReadU32(c.S1);
		// When the word at 0x80097410 is nonzero, the word at 0x80097414 is passed to the pointer
		// at 0x8003C7B4. The first word is then zeroed so later frames skip this.
		if (c.V0 != 0u) {
			c.A0 = 2148073472u; // lui 0x8009
			c.A0 = memory.ReadU32(c.A0 + 29716u);
			c.V0 = 2147745792u; // lui 0x8004
			c.V0 = memory.ReadU32(c.V0 - 14412u); // [named: MarkCollisionAsPassedThrough_2, alt: fpMarkCollisionAsPassedThrough_1]
			c.RA = 2149315092u;
			Dispatcher.Call(c, m, c.V0);
			memory.WriteU32(c.S1, 0u);
		}
		c.V0 = 2147745792u; // lui 0x8004
		c.V0 = memory.ReadU32(c.V0 - 14372u); // [named: NoopAndReturnZero, alt: fpNoopAndReturnZero_1]
		c.A0 = 1660u;
		c.RA = 2149315116u;
		Dispatcher.Call(c, m, c.V0);
		// This uses the same split at 169. A1 is 0 for the first table and 2 for the second, and
		// the word at offset 0 of the entry is later passed to BottomCornerText.
		c.A0 = c.S2 & 65535u;
		c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = c.A0 << 1;
		} else {
			c.V0 = c.A0 << 1;
			c.A1 = 0u;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V1 = 2147745792u; // lui 0x8004
			c.V1 = memory.ReadU32(c.V1 - 14288u); // [named: g_room_index_min, alt: g_arr_RoomList]
			c.V0 = c.V0 << 2;
			goto L27;
		}
		c.S2 = c.S2 - 169u;
		c.A0 = c.S2 & 65535u;
		c.A1 = 2u;
		c.V1 = 2147745792u; // lui 0x8004
		c.V1 = memory.ReadU32(c.V1 - 14284u); // [named: g_arr_AreaData, alt: g_RoomLeft]
		c.V0 = c.A0 << 5;
		L27:
		c.V0 = c.V0 + c.V1;
		c.V1 = 2147745792u; // lui 0x8004
		c.V1 = memory.ReadU32(c.V1 - 14260u); // [named: QueueErrorMessage_5_nz0, alt: function_80016A14]
		c.S1 = memory.ReadU32(c.V0);
		c.RA = 2149315212u;
		Dispatcher.Call(c, m, c.V1);
		c.A0 = c.S1;
		c.A1 = 1u;
		c.RA = 2149315224u;
		BottomCornerText_nz0(c, m);
		L28:
		c.A0 = c.S0;
		c.RA = 2149315232u;
		DestroyEntity_nz0(c, m);
		L29:
		c.V0 = memory.ReadU16(c.S0 + 44u); // [named: entity_step_nz0, alt: step]
		// Steps 0 and 1 skip blinking. From step 2 on, the timer at offset 124 counts down to 0
		// and holds there, and its value is passed to BlinkItem.
		c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = memory.ReadU16(c.S0 + 124u); // [named: entity_blink_timer, alt: blink_timer]
			if (c.V0 != 0u) {
				c.V0 = memory.ReadU16(c.S0 + 124u); // [named: entity_blink_timer, alt: blink_timer]
				c.V0 = c.V0 - 1u;
				memory.WriteU16(c.S0 + 124u, (ushort)c.V0); // [named: entity_blink_timer, alt: blink_timer]
			}
			c.A1 = memory.ReadU16(c.S0 + 124u); // [named: entity_blink_timer, alt: blink_timer]
			c.A0 = c.S0;
			c.RA = 2149315296u;
			BlinkItem_nz0(c, m);
		}
		L30:
		c.RA = memory.ReadU32(c.SP + 88u);
		c.S5 = memory.ReadU32(c.SP + 84u);
		c.S4 = memory.ReadU32(c.SP + 80u);
		c.S3 = memory.ReadU32(c.SP + 76u);
		c.S2 = memory.ReadU32(c.SP + 72u);
		c.S1 = memory.ReadU32(c.SP + 68u);
		c.S0 = memory.ReadU32(c.SP + 64u);
		c.SP = c.SP + 96u;
	}
}
