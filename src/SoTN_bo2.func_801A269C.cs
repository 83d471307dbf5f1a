/*
 * Runs one frame of an entity's state machine. The entity record's address arrives in A0 and stays
 * in S2 for the whole call. The halfword at +44 picks a step handler and the halfword at +46
 * orders work within a step. Handlers pass step numbers to func_801AB6C8 and smaller numbers to
 * func_801AB6E8, call the dispatcher at 0x801AABB8 with a table address and the entity, spawn
 * child entities and play positional sounds. Nearly every path ends at update_hitbox, which copies
 * four table bytes into the record and calls func_801A2610 before the saved registers are
 * restored.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_bo2 {
	/// <summary>
	/// Precondition: A0 must hold the entity record's address, because every field below is read
	/// and written relative to it.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_801A269C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		// The cast assumes the IMemory passed in is a PSMemory; any other implementation throws
		// InvalidCastException here.
		var memory = (PSMemory)m;
		// Opens a 48-byte frame and saves RA and S0 to S3 in slots 24 to 43; the epilogue reloads
		// them from the same slots.
		c.SP = c.SP - 48u;
		memory.WriteU32(c.SP + 32u, c.S2);
		// The entity pointer moves to S2 because A0 is reused as the first argument of every
		// callee below.
		c.S2 = c.A0;
		memory.WriteU32(c.SP + 40u, c.RA);
		memory.WriteU32(c.SP + 36u, c.S3);
		memory.WriteU32(c.SP + 28u, c.S1);
		memory.WriteU32(c.SP + 24u, c.S0);
		// Bit 0x100 of the word at +52 overrides the current step: while it is set and the step is
		// below 64, 64 is passed to func_801AB6C8 on each frame. The compare tree below reads +44
		// again after this call.
		c.V0 = memory.ReadU32(c.S2 + 52u);
		c.V0 = c.V0 & 256u;
		if (c.V0 != 0u) {
			c.V0 = memory.ReadU16(c.S2 + 44u);
			c.V0 = (uint)(c.V0 < 64u ? 1 : 0);
			if (c.V0 != 0u) {
				c.A0 = 64u;
				c.RA = 0x801A26E8u;
				func_801AB6C8(c, m);
			}
		}
		// Debug prints of the step (+44, unsigned) and the signed halfword at +136, with format
		// strings at 0x80191E68 and 0x80191E78. Step 2 later passes the same +136 value to
		// func_801AB6C8.
		c.A1 = memory.ReadU16(c.S2 + 44u);
		c.A0 = 2149187584u;
		c.A0 = c.A0 + 7784u;
		c.RA = 0x801A26FCu;
		SoTN_main.FntPrint(c, m);
		c.A1 = (uint)((short)memory.ReadU16(c.S2 + 136u));
		c.A0 = 2149187584u;
		c.A0 = c.A0 + 7800u;
		c.RA = 0x801A2710u;
		SoTN_main.FntPrint(c, m);
		// The compare tree matches steps 0, 1, 2, 7, 8, 11, 12, 14, 16, 18, 20, 22, 24, 33, 34, 64
		// and 255; any other value goes straight to update_hitbox. A match on 16 skips the whole
		// else block. The V0 value set before each goto reaches the target; step_33 depends on it
		// being 1.
		c.V1 = memory.ReadU16(c.S2 + 44u);
		c.V0 = 16u;
		uint jumpTarget;
		if (c.V1 == c.V0) {
			c.V0 = (uint)((int)c.V1 < 17 ? 1 : 0);
		} else {
			c.V0 = (uint)((int)c.V1 < 17 ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = 7u;
			} else {
				c.V0 = 7u;
				if (c.V1 == c.V0) {
					c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
					goto step_7;
				}
				c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
				if (c.V0 == 0u) {
					c.V0 = 1u;
				} else {
					c.V0 = 1u;
					if (c.V1 == c.V0) {
						c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
						goto step_1;
					}
					c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
					if (c.V0 != 0u) {
						if (c.V1 != 0u) {
							goto update_hitbox;
						}
						goto step_init;
					}
					c.V0 = 2u;
					if (c.V1 != c.V0) {
						goto update_hitbox;
					}
					goto step_2;
				}
				c.V0 = 11u;
				if (c.V1 == c.V0) {
					c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
					goto step_11;
				}
				c.V0 = (uint)((int)c.V1 < 12 ? 1 : 0);
				if (c.V0 == 0u) {
					c.V0 = 8u;
				} else {
					c.V0 = 8u;
					if (c.V1 != c.V0) {
						goto update_hitbox;
					}
					goto step_8;
				}
				c.V0 = 12u;
				if (c.V1 == c.V0) {
					c.V0 = 14u;
					goto step_12;
				}
				c.V0 = 14u;
				if (c.V1 != c.V0) {
					goto update_hitbox;
				}
				goto step_14;
			}
			c.V0 = 24u;
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 25 ? 1 : 0);
				goto step_24;
			}
			c.V0 = (uint)((int)c.V1 < 25 ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = 20u;
			} else {
				c.V0 = 20u;
				if (c.V1 == c.V0) {
					c.V0 = (uint)((int)c.V1 < 21 ? 1 : 0);
					goto step_20;
				}
				c.V0 = (uint)((int)c.V1 < 21 ? 1 : 0);
				if (c.V0 == 0u) {
					c.V0 = 18u;
				} else {
					c.V0 = 18u;
					if (c.V1 != c.V0) {
						goto update_hitbox;
					}
					goto step_18;
				}
				c.V0 = 22u;
				if (c.V1 != c.V0) {
					goto update_hitbox;
				}
				goto step_22;
			}
			c.V0 = 34u;
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 35 ? 1 : 0);
				goto step_34;
			}
			c.V0 = (uint)((int)c.V1 < 35 ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = 33u;
			} else {
				c.V0 = 33u;
				if (c.V1 == c.V0) {
					c.V0 = 1u;
					goto step_33;
				}
				c.V0 = 1u;
				goto update_hitbox;
			}
			c.V0 = 64u;
			if (c.V1 == c.V0) {
				c.V0 = 255u;
				goto step_64;
			}
			c.V0 = 255u;
			if (c.V1 != c.V0) {
				goto update_hitbox;
			}
			goto step_255;
			// Step 0 initializes the record from the block at 0x80180530, clears +60, and calls
			// BO2_CreateEntityFromCurrentEntity with 24 and S2+188. It then falls into step 1 in
			// the same frame.
			step_init: ;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1328u;
			c.RA = 0x801A2844u;
			BO2_InitializeEntity(c, m);
			memory.WriteU16(c.S2 + 60u, (ushort)0);
			c.A0 = 24u;
			c.A1 = c.S2 + 188u;
			c.RA = 0x801A2854u;
			BO2_CreateEntityFromCurrentEntity(c, m);
			// Every step-1 frame calls the dispatcher with table 0x801806F4, then sets +20 to the
			// inverse of bit 0 of BO2_GetSideToPlayer's result. Steps 2, 7 and 18 reuse this rule.
			// Then BO2_UnkCollisionFunc3 runs with 0x801806D0.
			step_1: ;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1780u;
			c.A1 = c.S2;
			c.RA = 0x801A2864u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
			c.RA = 0x801A286Cu;
			BO2_GetSideToPlayer(c, m);
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1744u;
			c.V0 = c.V0 & 1u;
			c.V0 = c.V0 ^ 1u;
			memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
			c.RA = 0x801A2884u;
			BO2_UnkCollisionFunc3(c, m);
			// Substeps 0 and 1 share the counter block after this inner if, 2 and 3 jump to their
			// labels, and others do nothing. A0 is set to 1 here and still holds 1 when substep 2
			// stores it.
			c.V1 = memory.ReadU16(c.S2 + 46u);
			c.A0 = 1u;
			if (c.V1 == c.A0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			} else {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u) {
					if (c.V1 == 0u) {
						c.V0 = 33119u;
						goto step_1_sub0;
					}
					c.V0 = 33119u;
					goto update_hitbox;
				}
				c.V0 = 2u;
				if (c.V1 == c.V0) {
					c.V0 = 3u;
					goto step_1_sub2;
				}
				c.V0 = 3u;
				if (c.V1 != c.V0) {
					goto update_hitbox;
				}
				goto step_1_sub3;
				// Substep 0 sets +22 to 33119 and byte +24 to 80. It clears the counter +108, sets
				// bit 8 in byte +25 and moves to substep 1. Control then continues into the
				// counter block in the same frame.
				step_1_sub0: ;
				c.V1 = memory.ReadU16(c.S2 + 46u);
				memory.WriteU16(c.S2 + 22u, (ushort)c.V0);
				c.V0 = 80u;
				memory.WriteU8(c.S2 + 24u, (byte)c.V0);
				c.V0 = memory.ReadU8(c.S2 + 25u);
				memory.WriteU8(c.S2 + 108u, (byte)0);
				c.V1 = c.V1 + 1u;
				c.V0 = c.V0 | 8u;
				memory.WriteU8(c.S2 + 25u, (byte)c.V0);
				memory.WriteU16(c.S2 + 46u, (ushort)c.V1);
			}
			// Counter +108 grows by 4 per frame, and only an exact match with 128 ends the
			// substep. From 0 this takes 32 frames. The counter must stay a multiple of 4; any
			// other value steps past 128 and wraps within the byte.
			c.V0 = memory.ReadU8(c.S2 + 108u);
			c.V0 = c.V0 + 4u;
			memory.WriteU8(c.S2 + 108u, (byte)c.V0);
			c.V1 = memory.ReadU8(c.S2 + 108u);
			c.V0 = 128u;
			if (c.V1 != c.V0) {
				goto update_hitbox;
			}
			// At 128 the code clears +24 and +108 and copies the halfword at 0x80180536 (six bytes
			// into step 0's block) into +22, replacing 33119. It then moves to substep 2.
			c.V1 = 2149056512u;
			c.V1 = memory.ReadU16(c.V1 + 1334u);
			c.V0 = memory.ReadU16(c.S2 + 46u);
			memory.WriteU8(c.S2 + 24u, (byte)0);
			memory.WriteU8(c.S2 + 108u, (byte)0);
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.S2 + 22u, (ushort)c.V1);
			memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			goto update_hitbox;
			// Substep 2 repeats the 32-frame count from the cleared +108. It then clears byte +25,
			// stores A0 (1) in the word at 0x80180AB0 and reaches substep 3 through store_substep.
			step_1_sub2: ;
			c.V0 = memory.ReadU8(c.S2 + 108u);
			c.V0 = c.V0 + 4u;
			memory.WriteU8(c.S2 + 108u, (byte)c.V0);
			c.V1 = memory.ReadU8(c.S2 + 108u);
			c.V0 = 128u;
			if (c.V1 != c.V0) {
				goto update_hitbox;
			}
			c.V0 = memory.ReadU16(c.S2 + 46u);
			memory.WriteU8(c.S2 + 25u, (byte)0);
			c.At = 2149056512u;
			memory.WriteU32(c.At + 2736u, c.A0);
			c.V0 = c.V0 + 1u;
			goto store_substep;
			// Substep 3 waits until the word at 0x80180AAC is nonzero. It then writes 3 to +60 and
			// passes 2 to func_801AB6C8 through set_step_2.
			step_1_sub3: ;
			c.V0 = 2149056512u;
			c.V0 = memory.ReadU32(c.V0 + 2732u);
			if (c.V0 == 0u) {
				c.V0 = 3u;
				goto update_hitbox;
			}
			c.V0 = 3u;
			memory.WriteU16(c.S2 + 60u, (ushort)c.V0);
			goto set_step_2;
			// On entry (substep 0) the signed halfword at +130 is reloaded with 32 only when it is
			// zero, so a nonzero leftover value carries over. Byte +141 is cleared and the substep
			// becomes 1.
			step_2: ;
			c.V0 = memory.ReadU16(c.S2 + 46u);
			if (c.V0 == 0u) {
				c.V0 = (uint)((short)memory.ReadU16(c.S2 + 130u));
				if (c.V0 == 0u) {
					c.V0 = 32u;
					memory.WriteU16(c.S2 + 130u, (ushort)c.V0);
				}
				c.V0 = memory.ReadU16(c.S2 + 46u);
				memory.WriteU8(c.S2 + 141u, (byte)0);
				c.V0 = c.V0 + 1u;
				memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			// Each step-2 frame runs the dispatcher with 0x801806F4 and refreshes the +20 value
			// from BO2_GetSideToPlayer.
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1780u;
			c.A1 = c.S2;
			c.RA = 0x801A29D0u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
			c.RA = 0x801A29D8u;
			BO2_GetSideToPlayer(c, m);
			c.V0 = c.V0 & 1u;
			c.V1 = (uint)((short)memory.ReadU16(c.S2 + 130u));
			c.V0 = c.V0 ^ 1u;
			memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
			// +130 counts down once per frame, and byte +141 is set to 1 only once it has reached
			// 0. From 32 there are 32 decrementing frames, and +141 becomes 1 on the 33rd.
			if (c.V1 == 0u) {
				c.V0 = c.V1;
			} else {
				c.V0 = c.V1;
				c.V0 = c.V0 - 1u;
				memory.WriteU16(c.S2 + 130u, (ushort)c.V0);
				goto step_2_check;
			}
			c.V0 = 1u;
			memory.WriteU8(c.S2 + 141u, (byte)c.V0);
			step_2_check: ;
			// The exits are tested in order. A nonzero word at +132 clears +141 and leads to step
			// 7. A nonzero byte at +142 clears +142 and +141 and passes the signed +136 to
			// func_801AB6C8. Otherwise the comparisons below run.
			c.V0 = memory.ReadU32(c.S2 + 132u);
			if (c.V0 != 0u) {
				memory.WriteU8(c.S2 + 141u, (byte)0);
				goto set_step_7;
			}
			c.V0 = memory.ReadU8(c.S2 + 142u);
			if (c.V0 != 0u) {
				c.A0 = (uint)((short)memory.ReadU16(c.S2 + 136u));
				memory.WriteU8(c.S2 + 142u, (byte)0);
				memory.WriteU8(c.S2 + 141u, (byte)0);
				c.RA = 0x801A2A3Cu;
				func_801AB6C8(c, m);
				goto update_hitbox;
			}
			// S1 points at another record at 0x800733D8; its +2, +8 and +20 are read here as
			// 0x800733DA, 0x800733E0 and 0x800733EC. S0 holds its +8 word, negated when this
			// entity's +20 is nonzero.
			c.S1 = 2147942400u;
			c.S1 = c.S1 + 13272u;
			c.V1 = memory.ReadU16(c.S2 + 20u);
			c.S0 = 2147942400u;
			c.S0 = memory.ReadU32(c.S0 + 13280u);
			if (c.V1 != 0u) {
				c.S0 = 0u - c.S0;
			}
			// Nothing further happens unless this entity's +20 equals that record's +20.
			c.V0 = 2147942400u;
			c.V0 = memory.ReadU16(c.V0 + 13292u);
			if (c.V1 != c.V0) {
				goto update_hitbox;
			}
			c.RA = 0x801A2A80u;
			// The call with 18 needs three things: a BO2_GetDistanceToPlayerX result of 73 to 95
			// inclusive, bit 0x400 set in the word at 0x80072F2C, and S0 greater than 0. Distances
			// of 72 or 96 fail.
			BO2_GetDistanceToPlayerX(c, m);
			c.V0 = (uint)((int)c.V0 < 73 ? 1 : 0);
			if (c.V0 == 0u) {
				c.RA = 0x801A2A94u;
				BO2_GetDistanceToPlayerX(c, m);
				c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
				if (c.V0 != 0u) {
					c.V0 = 2147942400u;
					c.V0 = memory.ReadU32(c.V0 + 12076u);
					c.V0 = c.V0 & 1024u;
					if (c.V0 != 0u && (int)c.S0 > 0) {
						memory.WriteU8(c.S2 + 141u, (byte)0);
						c.A0 = 18u;
						c.RA = 0x801A2ACCu;
						func_801AB6C8(c, m);
					}
				}
			}
			// Both +20 values are read again after the possible call with 18. Bit 0x800 of the
			// same word then leads to a call with 16. If both tests pass in one frame, both calls
			// happen, 18 first.
			c.V1 = memory.ReadU16(c.S2 + 20u);
			c.V0 = memory.ReadU16(c.S1 + 20u);
			if (c.V1 != c.V0) {
				goto update_hitbox;
			}
			c.V0 = 2147942400u;
			c.V0 = memory.ReadU32(c.V0 + 12076u);
			c.V0 = c.V0 & 2048u;
			if (c.V0 == 0u) {
				goto update_hitbox;
			}
			memory.WriteU8(c.S2 + 141u, (byte)0);
			c.A0 = 16u;
			c.RA = 0x801A2B04u;
			func_801AB6C8(c, m);
			goto update_hitbox;
			// Step 7 entry stores a target in +132, using the halfword at 0x8007308E as an offset.
			// Example: own +2 = 150, other +2 = 100, offset 0, +132 = 64. Because 100 < 150 the
			// target is 64+100+0 = 164, capped at 400. Otherwise the target is other minus +132
			// plus offset, with a floor of 112.
			step_7: ;
			c.V0 = memory.ReadU16(c.S2 + 46u);
			if (c.V0 == 0u) {
				c.V0 = (uint)((short)memory.ReadU16(c.S2 + 2u));
				c.V1 = 2147942400u;
				c.V1 = (uint)((short)memory.ReadU16(c.V1 + 13274u));
				c.S0 = memory.ReadU32(c.S2 + 132u);
				c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
				if (c.V0 != 0u) {
					c.V0 = 2147942400u;
					c.V0 = (uint)((short)memory.ReadU16(c.V0 + 12430u));
					c.S0 = c.S0 + c.V1;
					c.S0 = c.S0 + c.V0;
					c.V0 = (uint)((int)c.S0 < 401 ? 1 : 0);
					if (c.V0 == 0u) {
						c.S0 = 400u;
					}
				} else {
					c.V0 = 2147942400u;
					c.V0 = (uint)((short)memory.ReadU16(c.V0 + 12430u));
					c.S0 = c.V1 - c.S0;
					c.S0 = c.S0 + c.V0;
					c.V0 = (uint)((int)c.S0 < 112 ? 1 : 0);
					if (c.V0 != 0u) {
						c.S0 = 112u;
					}
				}
				// The sign of the target minus (own +2 plus offset) picks +8: 0x10000 when
				// positive, otherwise 0xFFFF0000. In the example, 164-150 = 14 gives 0x10000. A
				// difference of exactly 0 picks the negative value.
				c.V0 = (uint)((short)memory.ReadU16(c.S2 + 2u));
				memory.WriteU32(c.S2 + 132u, c.S0);
				c.V1 = 2147942400u;
				c.V1 = (uint)((short)memory.ReadU16(c.V1 + 12430u));
				c.A0 = memory.ReadU32(c.S2 + 132u);
				c.S0 = c.V0 + c.V1;
				c.S0 = c.A0 - c.S0;
				if ((int)c.S0 > 0) {
					c.V0 = 65536u;
				} else {
					c.V0 = 65536u;
					c.V0 = 4294901760u;
				}
				memory.WriteU32(c.S2 + 8u, c.V0);
				c.V0 = memory.ReadU16(c.S2 + 46u);
				c.V0 = c.V0 + 1u;
				memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			// Each step-7 frame refreshes +20, runs the dispatcher with 0x801806E0 and calls
			// BO2_UnkCollisionFunc2 with 0x801806C8.
			c.RA = 0x801A2BC0u;
			BO2_GetSideToPlayer(c, m);
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1760u;
			c.A1 = c.S2;
			c.V0 = c.V0 & 1u;
			c.V0 = c.V0 ^ 1u;
			memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
			c.RA = 0x801A2BDCu;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1736u;
			c.RA = 0x801A2BECu;
			BO2_UnkCollisionFunc2(c, m);
			// Arrival test, with S0 = own +2 + offset - target and A1 as the done flag. With
			// positive +8 it ends when S0 > 0 (own +2 = 165 in the example); otherwise it ends
			// when S0 < 0. +132 is then zeroed and 2 is passed to func_801AB6C8.
			c.V0 = (uint)((short)memory.ReadU16(c.S2 + 2u));
			c.V1 = 2147942400u;
			c.V1 = (uint)((short)memory.ReadU16(c.V1 + 12430u));
			c.A1 = 0u;
			c.V0 = c.V0 + c.V1;
			c.V1 = memory.ReadU32(c.S2 + 132u);
			c.A0 = memory.ReadU32(c.S2 + 8u);
			if ((int)c.A0 <= 0) {
				c.S0 = c.V0 - c.V1;
			} else {
				c.S0 = c.V0 - c.V1;
				c.A1 = (uint)(0 < (int)c.S0 ? 1 : 0);
				goto step_7_check;
			}
			if ((int)c.S0 < 0) {
				c.A1 = 1u;
			}
			step_7_check: ;
			if (c.A1 == 0u) {
				goto update_hitbox;
			}
			memory.WriteU32(c.S2 + 132u, 0u);
			goto set_step_2;
			// Substep 0 runs the dispatcher with 0x80180724 until it returns 0, then moves to 1.
			// Substep 1 loads 64 into +128, plays sound 1928 and falls into substep 2's code in
			// the same frame.
			step_11: ;
			c.V1 = memory.ReadU16(c.S2 + 46u);
			c.V0 = 1u;
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			} else {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u) {
					if (c.V1 != 0u) {
						goto update_hitbox;
					}
				} else {
					c.V0 = 2u;
					if (c.V1 != c.V0) {
						goto update_hitbox;
					}
					goto step_11_sub1;
				}
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 1828u;
				c.A1 = c.S2;
				c.RA = 0x801A2C84u;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
				if (c.V0 != 0u) {
					goto update_hitbox;
				}
				goto next_substep;
			}
			c.A0 = 1928u;
			c.V0 = 1u;
			// S2-421 is byte +143 of the record at S2-564, which steps 8 and 34 read; this path
			// sets it to 1.
			memory.WriteU8(c.S2 - 421u, (byte)c.V0);
			c.V0 = 64u;
			memory.WriteU16(c.S2 + 128u, (ushort)c.V0);
			c.RA = 0x801A2CACu;
			BO2_PlaySfxPositional(c, m);
			c.V0 = memory.ReadU16(c.S2 + 46u);
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			step_11_sub1: ;
			// A child is spawned only on frames where the low two bits of the word at 0x8003C998
			// are zero, and only if BO2_AllocEntity returns nonzero.
			c.V0 = 2147745792u;
			c.V0 = memory.ReadU32(c.V0 - 13928u);
			c.V0 = c.V0 & 3u;
			if (c.V0 == 0u) {
				c.A0 = 2148007936u;
				c.A0 = c.A0 - 22184u;
				c.A1 = c.A0 + 6016u;
				c.RA = 0x801A2CE4u;
				BO2_AllocEntity(c, m);
				c.S1 = c.V0;
				if (c.S1 == 0u) {
					c.A0 = 26u;
				} else {
					c.A0 = 26u;
					c.A1 = c.S2;
					c.A2 = c.S1;
					c.RA = 0x801A2CFCu;
					BO2_CreateEntityFromEntity(c, m);
					// The child's +2 is shifted by +38 when +20 is nonzero, otherwise by -38. Its
					// +6 drops by 4, +30 becomes 0xFB00 (-1280), and it takes the parent's +20 and
					// the parent's +36 plus one.
					c.V0 = memory.ReadU16(c.S2 + 20u);
					if (c.V0 != 0u) {
						c.V0 = memory.ReadU16(c.S1 + 2u);
						c.V0 = c.V0 + 38u;
					} else {
						c.V0 = memory.ReadU16(c.S1 + 2u);
						c.V0 = c.V0 - 38u;
					}
					memory.WriteU16(c.S1 + 2u, (ushort)c.V0);
					c.V0 = memory.ReadU16(c.S1 + 6u);
					c.V0 = c.V0 - 4u;
					memory.WriteU16(c.S1 + 6u, (ushort)c.V0);
					c.V1 = memory.ReadU16(c.S2 + 20u);
					c.V0 = 4294966016u;
					memory.WriteU16(c.S1 + 30u, (ushort)c.V0);
					memory.WriteU16(c.S1 + 20u, (ushort)c.V1);
					c.V0 = memory.ReadU16(c.S2 + 36u);
					c.V0 = c.V0 + 1u;
					memory.WriteU16(c.S1 + 36u, (ushort)c.V0);
				}
			}
			// +128 counts down 64 frames. Shifting by 16 tests only the stored halfword, so the
			// step ends at 0 and passes 7 to func_801AB6C8.
			c.V0 = memory.ReadU16(c.S2 + 128u);
			c.V0 = c.V0 - 1u;
			memory.WriteU16(c.S2 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) {
				goto update_hitbox;
			}
			goto set_step_7;
			// Steps 12, 8, 22 and 64 use the substep times 4 to index a table of code addresses
			// (here at 0x80191E98, five entries); higher substeps skip to update_hitbox. Each
			// address read is matched against known labels. An unmatched address goes through
			// Dispatcher.Call and the method returns at once.
			step_12: ;
			c.V1 = memory.ReadU16(c.S2 + 46u);
			c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = c.V1 << 2;
				goto update_hitbox;
			}
			c.V0 = c.V1 << 2;
			c.At = 2149187584u;
			c.At = c.At + c.V0;
			c.V0 = memory.ReadU32(c.At + 7832u);
			jumpTarget = c.V0;
			if (jumpTarget <= 0x801A2DD4u) {
				if (jumpTarget == 0x801A2DA8u) {
					goto step_12_sub0;
				}
				if (jumpTarget == 0x801A2DD4u) {
					goto step_12_sub1;
				}
			} else {
				if (jumpTarget == 0x801A2E14u) {
					goto step_12_sub2;
				}
				if (jumpTarget == 0x801A2E3Cu) {
					goto step_12_sub3;
				}
				if (jumpTarget == 0x801A352Cu) {
					goto set_step_7;
				}
			}
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			return;
			// Runs the dispatcher with 0x80180734. A zero result sets the other record's +143 and
			// passes 1 to func_801AB6E8.
			step_12_sub0: ;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1844u;
			c.A1 = c.S2;
			c.RA = 0x801A2DB8u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
			if (c.V0 != 0u) {
				c.V0 = 1u;
				goto update_hitbox;
			}
			c.V0 = 1u;
			memory.WriteU8(c.S2 - 421u, (byte)c.V0);
			c.A0 = 1u;
			c.RA = 0x801A2DCCu;
			func_801AB6E8(c, m);
			goto update_hitbox;
			// +8 becomes 0x48000 when +20 is nonzero, otherwise 0xFFFB8000; OR-ing 0x8000 adds
			// half of 0x10000 to 0x40000 and to 0xFFFB0000. +12 is cleared, +86 set to 25 and
			// sound 1557 played, then the substep advances and falls through.
			step_12_sub1: ;
			c.V0 = memory.ReadU16(c.S2 + 20u);
			if (c.V0 != 0u) {
				c.V0 = 262144u;
			} else {
				c.V0 = 262144u;
				c.V0 = 4294639616u;
			}
			c.V0 = c.V0 | 32768u;
			memory.WriteU32(c.S2 + 8u, c.V0);
			c.A0 = 1557u;
			c.V0 = 25u;
			memory.WriteU32(c.S2 + 12u, 0u);
			memory.WriteU16(c.S2 + 86u, (ushort)c.V0);
			c.RA = 0x801A2E04u;
			BO2_PlaySfxPositional(c, m);
			c.V0 = memory.ReadU16(c.S2 + 46u);
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			// Waits for any of bits 0xF0 in BO2_UnkCollisionFunc2's result, then sets +128 to 1
			// and advances. increment_substep expects V0 to hold the current substep, which is
			// read just before.
			step_12_sub2: ;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1736u;
			c.RA = 0x801A2E24u;
			BO2_UnkCollisionFunc2(c, m);
			c.V0 = c.V0 & 240u;
			if (c.V0 == 0u) {
				c.V1 = 1u;
				goto update_hitbox;
			}
			c.V1 = 1u;
			c.V0 = memory.ReadU16(c.S2 + 46u);
			memory.WriteU16(c.S2 + 128u, (ushort)c.V1);
			goto increment_substep;
			// With +128 at 1, the first countdown reaches 0. check_then_substep_4 then passes 4 to
			// func_801AB6E8 on that frame.
			step_12_sub3: ;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1852u;
			c.A1 = c.S2;
			c.RA = 0x801A2E4Cu;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
			c.V0 = memory.ReadU16(c.S2 + 128u);
			c.V0 = c.V0 - 1u;
			memory.WriteU16(c.S2 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			goto check_then_substep_4;
			// Step 14 passes 7 to func_801AB6C8 once the dispatcher with 0x80180750 returns 0.
			step_14: ;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1872u;
			c.A1 = c.S2;
			c.RA = 0x801A2E74u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
			if (c.V0 == 0u) {
				c.A0 = 7u;
				c.RA = 0x801A2E84u;
				func_801AB6C8(c, m);
			}
			// While the word at +80 equals 8, eight children (type argument 25) are spawned in one
			// frame. Each has +6 increased by 40, its index 0 to 7 in +48, and the parent's +20.
			// This repeats on every frame that +80 is 8.
			c.V1 = memory.ReadU32(c.S2 + 80u);
			c.V0 = 8u;
			if (c.V1 != c.V0) {
				c.S0 = 0u;
				goto update_hitbox;
			}
			c.S0 = 0u;
			c.S3 = 2148007936u;
			c.S3 = c.S3 - 10152u;
			c.A0 = c.S3;
			while (true) {
				// Poll runs once per iteration, so interrupts are serviced between allocations.
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.A1 = c.S3 + 6016u;
				c.RA = 0x801A2EA8u;
				BO2_AllocEntity(c, m);
				c.S1 = c.V0;
				if (c.S1 == 0u) {
					c.A0 = 25u;
				} else {
					c.A0 = 25u;
					c.A1 = c.S2;
					c.A2 = c.S1;
					c.RA = 0x801A2EC0u;
					BO2_CreateEntityFromEntity(c, m);
					c.V0 = memory.ReadU16(c.S1 + 6u);
					c.V0 = c.V0 + 40u;
					memory.WriteU16(c.S1 + 6u, (ushort)c.V0);
					c.V0 = memory.ReadU16(c.S2 + 20u);
					memory.WriteU16(c.S1 + 48u, (ushort)c.S0);
					memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
				}
				c.S0 = c.S0 + 1u;
				c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
				if (c.V0 == 0u) {
					break;
				}
				c.A0 = c.S3;
			}
			c.A0 = c.S3;
			goto update_hitbox;
			// Step 34 picks its substep on +46: 0 and 1 reach the dispatcher call below, 2 and 3
			// jump to labels, and others skip.
			step_34: ;
			c.V1 = memory.ReadU16(c.S2 + 46u);
			c.V0 = 1u;
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			} else {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u) {
					if (c.V1 == 0u) {
						// S1 = S2-564 is used as a record with the same layout: S2-562, S2-512 and
						// S2-421 are its +2, +52 and +143.
						c.S1 = c.S2 - 564u;
						goto step_34_sub0;
					}
					c.S1 = c.S2 - 564u;
					goto update_hitbox;
				}
				c.V0 = 2u;
				if (c.V1 == c.V0) {
					c.V0 = 3u;
					goto step_34_sub2;
				}
				c.V0 = 3u;
				if (c.V1 != c.V0) {
					goto update_hitbox;
				}
				goto step_34_sub3;
				step_34_sub0: ;
				// Substep 0 clears byte +143 and sets +20 to 0 when the other record's +2 is below
				// this one's, otherwise to 1. Step 8's substep 2 uses the same rule.
				c.V1 = (uint)((short)memory.ReadU16(c.S2 + 2u));
				c.V0 = (uint)((short)memory.ReadU16(c.S2 - 562u));
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 == 0u) {
					memory.WriteU8(c.S2 + 143u, (byte)0);
				} else {
					memory.WriteU8(c.S2 + 143u, (byte)0);
					memory.WriteU16(c.S2 + 20u, (ushort)0);
					goto step_34_facing_set;
				}
				c.V0 = 1u;
				memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
				step_34_facing_set: ;
				// If the other record's +52 has bit 0x100, 18 is passed to func_801AB6C8 and
				// control jumps to the epilogue, skipping update_hitbox and func_801A2610 for this
				// frame.
				c.V0 = memory.ReadU32(c.S1 + 52u);
				c.V0 = c.V0 & 256u;
				if (c.V0 != 0u) {
					c.A0 = 18u;
					c.RA = 0x801A2F7Cu;
					func_801AB6C8(c, m);
					goto epilogue;
				}
				c.V0 = memory.ReadU16(c.S2 + 46u);
				c.V0 = c.V0 + 1u;
				memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			// Substeps 0 and 1 then run the dispatcher with 0x80180770; a zero result passes 2 to
			// func_801AB6E8.
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1904u;
			c.A1 = c.S2;
			c.RA = 0x801A2FA4u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
			if (c.V0 != 0u) {
				goto update_hitbox;
			}
			goto set_substep_2;
			// Substep 2 plays sound 1926 and advances once this entity's +143 byte is nonzero.
			// Independently, bit 0x100 in the other record's +52 passes 3 to func_801AB6E8 and
			// skips to the epilogue.
			step_34_sub2: ;
			c.V0 = memory.ReadU8(c.S2 + 143u);
			if (c.V0 != 0u) {
				c.A0 = 1926u;
				c.RA = 0x801A2FCCu;
				BO2_PlaySfxPositional(c, m);
				c.V0 = memory.ReadU16(c.S2 + 46u);
				c.V0 = c.V0 + 1u;
				memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			c.V0 = memory.ReadU32(c.S2 - 512u);
			c.V0 = c.V0 & 256u;
			if (c.V0 == 0u) {
				goto update_hitbox;
			}
			c.A0 = 3u;
			c.RA = 0x801A2FF8u;
			func_801AB6E8(c, m);
			goto epilogue;
			// Substep 3 passes 7 to func_801AB6C8 once the dispatcher with 0x8018077C returns 0.
			step_34_sub3: ;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1916u;
			c.A1 = c.S2;
			c.RA = 0x801A3010u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
			if (c.V0 != 0u) {
				goto update_hitbox;
			}
			goto set_step_7;
		}
		// Step 16 runs the dispatcher with 0x80180790 and falls into set_step_2 when it returns 0.
		// Step 1's substep 3 and step 7's arrival also jump into set_step_2.
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1936u;
		c.A1 = c.S2;
		c.RA = 0x801A3030u;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		if (c.V0 != 0u) {
			goto update_hitbox;
		}
		set_step_2: ;
		c.A0 = 2u;
		c.RA = 0x801A3040u;
		func_801AB6C8(c, m);
		goto update_hitbox;
		// On entry, step 18 zeroes +8 and +12, sets +20 and advances the substep. Each frame then
		// calls BO2_UnkCollisionFunc2 and the dispatcher with 0x80180798, passing 2 to
		// func_801AB6C8 on a zero result.
		step_18: ;
		c.V0 = memory.ReadU16(c.S2 + 46u);
		if (c.V0 == 0u) {
			memory.WriteU32(c.S2 + 8u, 0u);
			memory.WriteU32(c.S2 + 12u, 0u);
			c.RA = 0x801A3064u;
			BO2_GetSideToPlayer(c, m);
			c.V0 = c.V0 & 1u;
			c.V1 = memory.ReadU16(c.S2 + 46u);
			c.V0 = c.V0 ^ 1u;
			memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
			c.V1 = c.V1 + 1u;
			memory.WriteU16(c.S2 + 46u, (ushort)c.V1);
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1736u;
		c.RA = 0x801A308Cu;
		BO2_UnkCollisionFunc2(c, m);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1944u;
		c.A1 = c.S2;
		c.RA = 0x801A309Cu;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		if (c.V0 == 0u) {
			c.A0 = 2u;
			c.RA = 0x801A30ACu;
			func_801AB6C8(c, m);
		}
		// Only while the other record's +52 has bit 0x100 does +8 lose an eighth each frame,
		// rounded toward zero by the +7 bias for negatives. Example: 262144 becomes 229376; -9
		// becomes -8.
		c.V0 = memory.ReadU32(c.S2 - 512u);
		c.V0 = c.V0 & 256u;
		if (c.V0 == 0u) {
			goto update_hitbox;
		}
		c.V1 = memory.ReadU32(c.S2 + 8u);
		if ((int)c.V1 >= 0) {
			c.V0 = c.V1;
		} else {
			c.V0 = c.V1;
			c.V0 = c.V1 + 7u;
		}
		c.V0 = (uint)((int)c.V0 >> 3);
		c.V0 = c.V1 - c.V0;
		// If +80 is 7 in that frame, sound 1926 plays and +8 is replaced by 0x40000 when +20 is
		// nonzero, otherwise 0xFFFC0000.
		c.V1 = memory.ReadU32(c.S2 + 80u);
		memory.WriteU32(c.S2 + 8u, c.V0);
		c.V0 = 7u;
		if (c.V1 != c.V0) {
			goto update_hitbox;
		}
		c.A0 = 1926u;
		c.RA = 0x801A30F8u;
		BO2_PlaySfxPositional(c, m);
		c.V0 = memory.ReadU16(c.S2 + 20u);
		if (c.V0 == 0u) {
			c.V0 = 262144u;
		} else {
			c.V0 = 262144u;
			memory.WriteU32(c.S2 + 8u, c.V0);
			goto update_hitbox;
		}
		c.V0 = 4294705152u;
		memory.WriteU32(c.S2 + 8u, c.V0);
		goto update_hitbox;
		// Step 8 uses a five-entry table at 0x80191EB0.
		step_8: ;
		c.V1 = memory.ReadU16(c.S2 + 46u);
		c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = c.V1 << 2;
			goto update_hitbox;
		}
		c.V0 = c.V1 << 2;
		c.At = 2149187584u;
		c.At = c.At + c.V0;
		c.V0 = memory.ReadU32(c.At + 7856u);
		jumpTarget = c.V0;
		if (jumpTarget <= 0x801A317Cu) {
			if (jumpTarget == 0x801A3148u) {
				goto step_8_sub0;
			}
			if (jumpTarget == 0x801A317Cu) {
				goto step_8_sub1;
			}
		} else {
			if (jumpTarget == 0x801A31C4u) {
				goto step_8_sub2;
			}
			if (jumpTarget == 0x801A323Cu) {
				goto step_8_sub3;
			}
			if (jumpTarget == 0x801A3264u) {
				goto step_8_sub4;
			}
		}
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		return;
		// +12 becomes 0xFFF98000 (-0x68000). +8 becomes 0x30000 when +20 is nonzero, otherwise
		// 0xFFFD0000. Byte +143 is cleared and substep 1 runs in the same frame.
		step_8_sub0: ;
		c.V0 = 4294508544u;
		c.V1 = memory.ReadU16(c.S2 + 20u);
		c.V0 = c.V0 | 32768u;
		if (c.V1 == 0u) {
			memory.WriteU32(c.S2 + 12u, c.V0);
		} else {
			memory.WriteU32(c.S2 + 12u, c.V0);
			c.V0 = 196608u;
			goto step_8_store_velocity;
		}
		c.V0 = 4294770688u;
		step_8_store_velocity: ;
		memory.WriteU32(c.S2 + 8u, c.V0);
		c.V0 = memory.ReadU16(c.S2 + 46u);
		memory.WriteU8(c.S2 + 143u, (byte)0);
		c.V0 = c.V0 + 1u;
		memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
		// Runs the dispatcher with 0x80180704 and then BO2_UnkCollisionFunc3. Once +12 is
		// positive, sound 1734 plays and set_substep_2 passes 2 to func_801AB6E8.
		step_8_sub1: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1796u;
		c.A1 = c.S2;
		c.RA = 0x801A318Cu;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1744u;
		c.RA = 0x801A319Cu;
		BO2_UnkCollisionFunc3(c, m);
		c.V0 = memory.ReadU32(c.S2 + 12u);
		if ((int)c.V0 <= 0) {
			goto update_hitbox;
		}
		c.A0 = 1734u;
		c.RA = 0x801A31B4u;
		BO2_PlaySfxPositional(c, m);
		set_substep_2: ;
		c.A0 = 2u;
		c.RA = 0x801A31BCu;
		func_801AB6E8(c, m);
		goto update_hitbox;
		// After bit 0 of BO2_UnkCollisionFunc3's result, control goes to step 7 if the other
		// record's +52 has bit 0x100 or its +143 is 0. Otherwise +20 is set toward the other
		// record and 3 goes to func_801AB6E8.
		step_8_sub2: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1812u;
		c.A1 = c.S2;
		c.RA = 0x801A31D4u;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1744u;
		c.RA = 0x801A31E4u;
		BO2_UnkCollisionFunc3(c, m);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			goto update_hitbox;
		}
		c.V0 = memory.ReadU32(c.S2 - 512u);
		c.V0 = c.V0 & 256u;
		if (c.V0 != 0u) {
			goto set_step_7;
		}
		c.V0 = memory.ReadU8(c.S2 - 421u);
		if (c.V0 == 0u) {
			goto set_step_7;
		}
		c.V1 = (uint)((short)memory.ReadU16(c.S2 + 2u));
		c.V0 = (uint)((short)memory.ReadU16(c.S2 - 562u));
		c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			memory.WriteU16(c.S2 + 20u, (ushort)0);
			goto set_substep_3;
		}
		memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
		goto set_substep_3;
		// check_then_substep_4 is shared with step 12. It tests whatever V0 holds, here the result
		// of the dispatcher with 0x80180850, and passes 4 on 0.
		step_8_sub3: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2128u;
		c.A1 = c.S2;
		c.RA = 0x801A324Cu;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		check_then_substep_4: ;
		if (c.V0 != 0u) {
			goto update_hitbox;
		}
		c.A0 = 4u;
		c.RA = 0x801A325Cu;
		func_801AB6E8(c, m);
		goto update_hitbox;
		// Substep 4 waits for a nonzero byte at +143, then for a zero result from the dispatcher
		// with 0x80180858, before step 7.
		step_8_sub4: ;
		c.V0 = memory.ReadU8(c.S2 + 143u);
		if (c.V0 == 0u) {
			goto update_hitbox;
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2136u;
		c.A1 = c.S2;
		c.RA = 0x801A3284u;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		if (c.V0 != 0u) {
			goto update_hitbox;
		}
		goto set_step_7;
		// Steps 20 and 24 each wait for a zero result from the dispatcher (0x801807AC,
		// 0x801807B4). They then pass 24 and 22 respectively, chaining 20 to 24 and 24 to 22.
		step_20: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1964u;
		c.A1 = c.S2;
		c.RA = 0x801A32A4u;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		if (c.V0 != 0u) {
			goto update_hitbox;
		}
		c.A0 = 24u;
		c.RA = 0x801A32B4u;
		func_801AB6C8(c, m);
		goto update_hitbox;
		step_24: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1972u;
		c.A1 = c.S2;
		c.RA = 0x801A32CCu;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		if (c.V0 != 0u) {
			goto update_hitbox;
		}
		c.A0 = 22u;
		c.RA = 0x801A32DCu;
		func_801AB6C8(c, m);
		goto update_hitbox;
		// Step 22 uses a six-entry table at 0x80191EC8. The matcher also maps five addresses to
		// step_64 labels.
		step_22: ;
		c.V1 = memory.ReadU16(c.S2 + 46u);
		c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = c.V1 << 2;
			goto update_hitbox;
		}
		c.V0 = c.V1 << 2;
		c.At = 2149187584u;
		c.At = c.At + c.V0;
		c.V0 = memory.ReadU32(c.At + 7880u);
		jumpTarget = c.V0;
		if (jumpTarget <= 0x801A3438u) {
			if (jumpTarget <= 0x801A3378u) {
				if (jumpTarget == 0x801A3310u) {
					goto step_22_sub0;
				}
				if (jumpTarget == 0x801A3378u) {
					goto step_22_sub1;
				}
			} else {
				if (jumpTarget == 0x801A33A4u) {
					goto step_22_sub2;
				}
				if (jumpTarget == 0x801A3408u) {
					goto step_22_sub3;
				}
				if (jumpTarget == 0x801A3438u) {
					goto step_22_sub4;
				}
			}
		} else if (jumpTarget <= 0x801A3588u) {
			if (jumpTarget == 0x801A349Cu) {
				goto step_22_sub5;
			}
			if (jumpTarget == 0x801A3570u) {
				goto step_64_sub0;
			}
			if (jumpTarget == 0x801A3588u) {
				goto step_64_sub1;
			}
		} else {
			if (jumpTarget == 0x801A35BCu) {
				goto step_64_sub2;
			}
			if (jumpTarget == 0x801A35E8u) {
				goto step_64_sub3;
			}
			if (jumpTarget == 0x801A36E8u) {
				goto step_64_sub4;
			}
		}
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		return;
		// Passes 1 to func_801AB6E8 once the dispatcher with 0x801807D0 returns 0, but the +80
		// checks below run on every frame.
		step_22_sub0: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2000u;
		c.A1 = c.S2;
		c.RA = 0x801A3320u;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		if (c.V0 == 0u) {
			c.A0 = 1u;
			c.RA = 0x801A3330u;
			func_801AB6E8(c, m);
		}
		// When +80 is 5, sound 1929 plays. When +80 is 3, byte +332 is set to 1, +144 is cleared,
		// the signed +64 is saved in the word at +156 and +64 is doubled. Example: 12 is saved and
		// 24 stored, again on each frame that sees 3.
		c.V1 = memory.ReadU32(c.S2 + 80u);
		c.V0 = 5u;
		if (c.V1 != c.V0) {
			c.V0 = 3u;
		} else {
			c.V0 = 3u;
			c.A0 = 1929u;
			c.RA = 0x801A3348u;
			BO2_PlaySfxPositional(c, m);
			c.V1 = memory.ReadU32(c.S2 + 80u);
			c.V0 = 3u;
		}
		if (c.V1 != c.V0) {
			c.V0 = 1u;
			goto update_hitbox;
		}
		c.V0 = 1u;
		c.A0 = (uint)((short)memory.ReadU16(c.S2 + 64u));
		c.V1 = (uint)((short)memory.ReadU16(c.S2 + 64u));
		memory.WriteU8(c.S2 + 332u, (byte)c.V0);
		memory.WriteU8(c.S2 + 144u, (byte)0);
		c.V1 = c.V1 << 1;
		memory.WriteU32(c.S2 + 156u, c.A0);
		memory.WriteU16(c.S2 + 64u, (ushort)c.V1);
		goto update_hitbox;
		// +8 becomes 0x28000 when +20 is nonzero, otherwise 0xFFFD8000. +12 is cleared and substep
		// 2 follows in the same frame.
		step_22_sub1: ;
		c.V0 = memory.ReadU16(c.S2 + 20u);
		if (c.V0 != 0u) {
			c.V0 = 131072u;
		} else {
			c.V0 = 131072u;
			c.V0 = 4294770688u;
		}
		c.V0 = c.V0 | 32768u;
		memory.WriteU32(c.S2 + 8u, c.V0);
		c.V0 = memory.ReadU16(c.S2 + 46u);
		memory.WriteU32(c.S2 + 12u, 0u);
		c.V0 = c.V0 + 1u;
		memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
		// Substep 2 ends on bits 0xF0 from BO2_UnkCollisionFunc2 or on a BO2_GetDistanceToPlayerX
		// result below 8. Both exits set the other record's +143, only the distance exit plays
		// sound 1927, and both pass 3.
		step_22_sub2: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2036u;
		c.A1 = c.S2;
		c.RA = 0x801A33B4u;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1736u;
		c.RA = 0x801A33C4u;
		BO2_UnkCollisionFunc2(c, m);
		c.V0 = c.V0 & 240u;
		if (c.V0 == 0u) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			memory.WriteU8(c.S2 - 421u, (byte)c.V0);
			goto set_substep_3;
		}
		c.RA = 0x801A33E0u;
		BO2_GetDistanceToPlayerX(c, m);
		c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = 1u;
			goto update_hitbox;
		}
		c.V0 = 1u;
		memory.WriteU8(c.S2 - 421u, (byte)c.V0);
		c.A0 = 1927u;
		c.RA = 0x801A33F8u;
		BO2_PlaySfxPositional(c, m);
		set_substep_3: ;
		c.A0 = 3u;
		c.RA = 0x801A3400u;
		func_801AB6E8(c, m);
		goto update_hitbox;
		// After a zero result from the dispatcher with 0x801807FC, +8 is zeroed, +12 becomes
		// 0xFFF90000 (-0x70000) and 4 is passed.
		step_22_sub3: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2044u;
		c.A1 = c.S2;
		c.RA = 0x801A3418u;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		if (c.V0 != 0u) {
			c.A0 = 4u;
			goto update_hitbox;
		}
		c.A0 = 4u;
		c.V0 = 4294508544u;
		memory.WriteU32(c.S2 + 8u, 0u);
		memory.WriteU32(c.S2 + 12u, c.V0);
		c.RA = 0x801A3430u;
		func_801AB6E8(c, m);
		goto update_hitbox;
		// Uses table 0x80180808 while +12 is negative, otherwise 0x80180810. On bit 0 from
		// BO2_UnkCollisionFunc3 it plays sound 1606, clears +332, restores +64 from the low
		// halfword of +156 and passes 5.
		step_22_sub4: ;
		c.V0 = memory.ReadU32(c.S2 + 12u);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2064u;
		if ((int)c.V0 < 0) {
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 2056u;
		}
		c.A1 = c.S2;
		c.RA = 0x801A345Cu;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1744u;
		c.RA = 0x801A346Cu;
		BO2_UnkCollisionFunc3(c, m);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			goto update_hitbox;
		}
		c.A0 = 1606u;
		c.RA = 0x801A3480u;
		BO2_PlaySfxPositional(c, m);
		c.V0 = memory.ReadU16(c.S2 + 156u);
		c.A0 = 5u;
		memory.WriteU8(c.S2 + 332u, (byte)0);
		memory.WriteU16(c.S2 + 64u, (ushort)c.V0);
		c.RA = 0x801A3494u;
		func_801AB6E8(c, m);
		goto update_hitbox;
		// The result of the dispatcher with 0x80180818 is not used; only a nonzero byte at +144
		// moves on to step 7.
		step_22_sub5: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2072u;
		c.A1 = c.S2;
		c.RA = 0x801A34ACu;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		c.V0 = memory.ReadU8(c.S2 + 144u);
		if (c.V0 != 0u) {
			goto set_step_7;
		}
		goto update_hitbox;
		// V0 arrives as 1 from the compare tree. Substep 0 sets +86 to 43 and advances, and
		// substep 2 sets +86 to 1 and falls into set_step_7. Higher substeps do nothing.
		step_33: ;
		c.V1 = memory.ReadU16(c.S2 + 46u);
		if (c.V1 == c.V0) {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		} else {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0u) {
				if (c.V1 == 0u) {
					c.V1 = 43u;
					goto step_33_sub0;
				}
				c.V1 = 43u;
				goto update_hitbox;
			}
			c.V0 = 2u;
			if (c.V1 == c.V0) {
				c.V0 = 1u;
				goto step_33_sub2;
			}
			c.V0 = 1u;
			goto update_hitbox;
			step_33_sub0: ;
			c.V0 = memory.ReadU16(c.S2 + 46u);
			memory.WriteU16(c.S2 + 86u, (ushort)c.V1);
			goto increment_substep;
		}
		// Substep 1 flips +20 between 0 and 1 and advances.
		c.V1 = memory.ReadU16(c.S2 + 46u);
		c.V0 = memory.ReadU16(c.S2 + 20u);
		c.V1 = c.V1 + 1u;
		c.V0 = c.V0 ^ 1u;
		memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
		memory.WriteU16(c.S2 + 46u, (ushort)c.V1);
		goto update_hitbox;
		step_33_sub2: ;
		memory.WriteU16(c.S2 + 86u, (ushort)c.V0);
		// Shared exit that passes 7 to func_801AB6C8, reached from steps 2, 8, 11, 12, 22, 33 and
		// 34.
		set_step_7: ;
		c.A0 = 7u;
		c.RA = 0x801A3534u;
		func_801AB6C8(c, m);
		goto update_hitbox;
		// Step 64 sets byte +141 and the other record's +143 to 1 on every frame, before using the
		// five-entry table at 0x80191EE0.
		step_64: ;
		c.V1 = memory.ReadU16(c.S2 + 46u);
		c.V0 = 1u;
		memory.WriteU8(c.S2 + 141u, (byte)c.V0);
		memory.WriteU8(c.S2 - 421u, (byte)c.V0);
		c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = c.V1 << 2;
			goto update_hitbox;
		}
		c.V0 = c.V1 << 2;
		c.At = 2149187584u;
		c.At = c.At + c.V0;
		c.V0 = memory.ReadU32(c.At + 7904u);
		jumpTarget = c.V0;
		if (jumpTarget <= 0x801A3588u) {
			if (jumpTarget == 0x801A3570u) {
				goto step_64_sub0;
			}
			if (jumpTarget == 0x801A3588u) {
				goto step_64_sub1;
			}
		} else {
			if (jumpTarget == 0x801A35BCu) {
				goto step_64_sub2;
			}
			if (jumpTarget == 0x801A35E8u) {
				goto step_64_sub3;
			}
			if (jumpTarget == 0x801A36E8u) {
				goto step_64_sub4;
			}
		}
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		return;
		// Substep 0 clears +60, +8 and +12, then falls into substep 1.
		step_64_sub0: ;
		c.V0 = memory.ReadU16(c.S2 + 46u);
		memory.WriteU16(c.S2 + 60u, (ushort)0);
		memory.WriteU32(c.S2 + 8u, 0u);
		memory.WriteU32(c.S2 + 12u, 0u);
		c.V0 = c.V0 + 1u;
		memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
		// After bit 0 from BO2_UnkCollisionFunc3, +132 becomes -16 (0xFFFFFFF0), +128 becomes 0,
		// sound 1620 plays and the substep advances.
		step_64_sub1: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1744u;
		c.RA = 0x801A3598u;
		BO2_UnkCollisionFunc3(c, m);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			c.A0 = 1620u;
			goto update_hitbox;
		}
		c.A0 = 1620u;
		c.V0 = 4294967280u;
		memory.WriteU32(c.S2 + 132u, c.V0);
		memory.WriteU16(c.S2 + 128u, (ushort)0);
		c.RA = 0x801A35B4u;
		BO2_PlaySfxPositional(c, m);
		goto next_substep;
		// A zero result from the dispatcher with 0x80180824 writes 3 straight into +46. Either way
		// +128 is cut to its low bit before the shared block, so in substep 2 it alternates 1 and
		// 2 and spawns on every other frame.
		step_64_sub2: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2084u;
		c.A1 = c.S2;
		c.RA = 0x801A35CCu;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AABB8u);
		if (c.V0 != 0u) {
			c.V0 = 3u;
		} else {
			c.V0 = 3u;
			memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
		}
		c.V0 = memory.ReadU16(c.S2 + 128u);
		c.V0 = c.V0 & 1u;
		memory.WriteU16(c.S2 + 128u, (ushort)c.V0);
		// Spawning happens only when +128 is odd. The child (33) gets +2 shifted by the low
		// halfword of +132, +6 increased by 32, the parent's +36 plus one, and +48 = |+132| +
		// (+128 >> 1). Example: +132 = -8 and +128 = 5 give 8+2 = 10.
		step_64_sub3: ;
		c.V0 = memory.ReadU16(c.S2 + 128u);
		c.V0 = c.V0 & 1u;
		if (c.V0 != 0u) {
			c.A0 = 2148007936u;
			c.A0 = c.A0 - 10152u;
			c.A1 = c.A0 + 6016u;
			c.RA = 0x801A360Cu;
			BO2_AllocEntity(c, m);
			c.S1 = c.V0;
			if (c.S1 == 0u) {
				c.A0 = 33u;
			} else {
				c.A0 = 33u;
				c.A1 = c.S2;
				c.A2 = c.S1;
				c.RA = 0x801A3624u;
				BO2_CreateEntityFromEntity(c, m);
				c.V0 = memory.ReadU16(c.S1 + 2u);
				c.A0 = memory.ReadU16(c.S2 + 132u);
				c.V1 = memory.ReadU16(c.S1 + 6u);
				c.V0 = c.V0 + c.A0;
				c.V1 = c.V1 + 32u;
				memory.WriteU16(c.S1 + 2u, (ushort)c.V0);
				memory.WriteU16(c.S1 + 6u, (ushort)c.V1);
				c.V0 = memory.ReadU16(c.S2 + 36u);
				c.V0 = c.V0 + 1u;
				memory.WriteU16(c.S1 + 36u, (ushort)c.V0);
				c.V1 = memory.ReadU32(c.S2 + 132u);
				c.V0 = memory.ReadU16(c.S2 + 128u);
				if ((int)c.V1 < 0) {
					c.V1 = 0u - c.V1;
				}
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 17);
				c.V1 = c.V1 + c.V0;
				memory.WriteU16(c.S1 + 48u, (ushort)c.V1);
			}
			// +132 steps by 8 through -16, -8, 0, 8, 16 and wraps to -16 when it would reach 24.
			c.V0 = memory.ReadU32(c.S2 + 132u);
			c.V0 = c.V0 + 8u;
			memory.WriteU32(c.S2 + 132u, c.V0);
			c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
			if (c.V0 != 0u) {
				c.V0 = 4294967280u;
			} else {
				c.V0 = 4294967280u;
				memory.WriteU32(c.S2 + 132u, c.V0);
			}
		}
		// Sound 1633 plays on frames where the low five bits of the word at 0x8003C998 are zero.
		c.V0 = 2147745792u;
		c.V0 = memory.ReadU32(c.V0 - 13928u);
		c.V0 = c.V0 & 31u;
		if (c.V0 == 0u) {
			c.A0 = 1633u;
			c.RA = 0x801A36B4u;
			BO2_PlaySfxPositional(c, m);
		}
		// The signed compare uses +128 before the increment, so substep 3 ends on the frame the
		// stored value goes from 65 to 66.
		c.V0 = memory.ReadU16(c.S2 + 128u);
		c.V1 = c.V0 + 1u;
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
		if (c.V0 != 0u) {
			memory.WriteU16(c.S2 + 128u, (ushort)c.V1);
			goto update_hitbox;
		}
		memory.WriteU16(c.S2 + 128u, (ushort)c.V1);
		// Three entry points into one tail that reloads, increments and stores +46. Callers
		// entering at increment_substep or store_substep must already hold the current or the new
		// substep in V0.
		next_substep: ;
		c.V0 = memory.ReadU16(c.S2 + 46u);
		increment_substep: ;
		c.V0 = c.V0 + 1u;
		store_substep: ;
		memory.WriteU16(c.S2 + 46u, (ushort)c.V0);
		goto update_hitbox;
		// Final substep: +86 and +132 are zeroed on every frame, and nothing here leaves it.
		step_64_sub4: ;
		memory.WriteU16(c.S2 + 86u, (ushort)0);
		memory.WriteU32(c.S2 + 132u, 0u);
		goto update_hitbox;
		// Debug print of the signed +86 with the format string at 0x80191E8C.
		step_255: ;
		c.A1 = (uint)((short)memory.ReadU16(c.S2 + 86u));
		c.A0 = 2149187584u;
		c.A0 = c.A0 + 7820u;
		c.RA = 0x801A3708u;
		SoTN_main.FntPrint(c, m);
		// Bit 0x80 of the halfword at 0x80087498 raises +86 by one per rising edge; +48 latches
		// while the bit stays set and resets when it clears. While that latch holds, the bit 0x20
		// check is skipped.
		c.V0 = 2148073472u;
		c.V0 = memory.ReadU16(c.V0 + 29848u);
		c.V0 = c.V0 & 128u;
		if (c.V0 != 0u) {
			c.V0 = memory.ReadU16(c.S2 + 48u);
			if (c.V0 != 0u) {
				goto update_hitbox;
			}
			c.V0 = memory.ReadU16(c.S2 + 86u);
			c.V1 = memory.ReadU16(c.S2 + 48u);
			c.V0 = c.V0 + 1u;
			c.V1 = c.V1 | 1u;
			memory.WriteU16(c.S2 + 86u, (ushort)c.V0);
			memory.WriteU16(c.S2 + 48u, (ushort)c.V1);
		} else {
			memory.WriteU16(c.S2 + 48u, (ushort)0);
		}
		// Bit 0x20 lowers +86 by one per rising edge in the same way, latching in +46.
		c.V0 = 2148073472u;
		c.V0 = memory.ReadU16(c.V0 + 29848u);
		c.V0 = c.V0 & 32u;
		if (c.V0 != 0u) {
			c.V0 = memory.ReadU16(c.S2 + 46u);
			if (c.V0 == 0u) {
				c.V0 = memory.ReadU16(c.S2 + 86u);
				c.V1 = memory.ReadU16(c.S2 + 46u);
				c.V0 = c.V0 - 1u;
				c.V1 = c.V1 | 1u;
				memory.WriteU16(c.S2 + 86u, (ushort)c.V0);
				memory.WriteU16(c.S2 + 46u, (ushort)c.V1);
			}
		} else {
			memory.WriteU16(c.S2 + 46u, (ushort)0);
		}
		// The signed +86 indexes a byte table at 0x80180908, and that byte times 4 selects a
		// 4-byte entry at 0x80180880. Example: +86 = 3 and a table byte of 5 select 0x80180894. A
		// negative +86 reads before 0x80180908 because the index is sign-extended.
		update_hitbox: ;
		c.V0 = (uint)((short)memory.ReadU16(c.S2 + 86u));
		c.At = 2149056512u;
		c.At = c.At + c.V0;
		c.V0 = memory.ReadU8(c.At + 2312u);
		c.V1 = 2149056512u;
		c.V1 = c.V1 + 2176u;
		c.V0 = c.V0 << 2;
		c.V1 = c.V0 + c.V1;
		c.V0 = memory.ReadU8(c.V1);
		c.V1 = c.V1 + 1u;
		// Entry bytes 0 and 1 are sign-extended into the halfwords +16 and +18, so a byte of 0xF0
		// stores -16. Bytes 2 and 3 are copied unchanged into +70 and +71.
		c.V0 = c.V0 << 24;
		c.V0 = (uint)((int)c.V0 >> 24);
		memory.WriteU16(c.S2 + 16u, (ushort)c.V0);
		c.V0 = memory.ReadU8(c.V1);
		c.V1 = c.V1 + 1u;
		c.V0 = c.V0 << 24;
		c.V0 = (uint)((int)c.V0 >> 24);
		memory.WriteU16(c.S2 + 18u, (ushort)c.V0);
		c.V0 = memory.ReadU8(c.V1);
		memory.WriteU8(c.S2 + 70u, (byte)c.V0);
		c.V0 = memory.ReadU8(c.V1 + 1u);
		memory.WriteU8(c.S2 + 71u, (byte)c.V0);
		// func_801A2610 runs after those fields are written, on every path that reaches
		// update_hitbox.
		c.RA = 0x801A37F8u;
		func_801A2610(c, m);
		// Restores RA and S0 to S3 from the frame and releases the 48 bytes, so the caller gets
		// its S registers back.
		epilogue: ;
		c.RA = memory.ReadU32(c.SP + 40u);
		c.S3 = memory.ReadU32(c.SP + 36u);
		c.S2 = memory.ReadU32(c.SP + 32u);
		c.S1 = memory.ReadU32(c.SP + 28u);
		c.S0 = memory.ReadU32(c.SP + 24u);
		c.SP = c.SP + 48u;
	}
}
}
