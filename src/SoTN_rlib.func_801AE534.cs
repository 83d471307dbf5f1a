/*
 * Runs one update of an entity whose record address arrives in A0, as a state machine keyed on the
 * halfword at offset 44, with a sub-state in the halfword at offset 46. Before dispatching, it can
 * call func_801A6BB8 with 5 or 7 and can play a positional sound. Each state moves, animates or
 * spawns child entities through the RLIB helpers, and moves on either by calling func_801A6BB8
 * with a state number or by incrementing the sub-state. RA and S0 to S3 are saved in a 48-byte
 * stack frame and restored at L16, which every path reaches.
 */
namespace Recompiled
{
	using System.Runtime.CompilerServices;
	using ZalriVel.Runtime.Dispatch;
	using ZalriVel.Runtime.Memory;
	using ZalriVel.Runtime.Context;
	using ZalriVel.Runtime;

	public static partial class SoTN_rlib
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801AE534(CpuContext c, IMemory m)
		{
			var memory = (PSMemory)m;
			c.SP = c.SP - 48;
			memory.WriteU32(c.SP + 28, c.S1);
			// S1 keeps the entity address for the whole method, so every offset below is relative
			// to it, while A0 is reused for call arguments.
			c.S1 = c.A0;
			memory.WriteU32(c.SP + 40, c.RA);
			memory.WriteU32(c.SP + 36, c.S3);
			memory.WriteU32(c.SP + 32, c.S2);
			memory.WriteU32(c.SP + 24, c.S0);
			c.A0 = memory.ReadU16(c.S1 + 44);
			// State 0 skips this threshold check entirely.
			if (c.A0 != 0) {
				c.V0 = 2147745792;
				c.V0 = memory.ReadU32(c.V0 - 14328);
				// The signed halfword is divided by four, rounding toward zero: for -7, adding 3
				// gives -4 and shifting gives -1, where a plain shift of -7 would give -2.
				c.V1 = (uint)(short)memory.ReadU16(c.V0 + 0x2944);
				if (unchecked((int)c.V1) < 0) {
					c.V1 = c.V1 + 3;
				}
				c.V0 = (uint)(short)memory.ReadU16(c.S1 + 62);
				c.V1 = (uint)((int)c.V1 >> 2);
				// If the signed halfword at offset 62 is below that quarter and the state is 1 to
				// 4, func_801A6BB8 is called with 5.
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = (uint)(c.A0 < 5 ? 1 : 0);
				} else {
					c.V0 = (uint)(c.A0 < 5 ? 1 : 0);
					if (c.V0 != 0) {
						c.A0 = 5;
						c.RA = 2149246372;
						func_801A6BB8(c, m);
					}
				}
			}
			c.V0 = memory.ReadU8(c.S1 + 72);
			c.V0 = c.V0 & 3;
			// Either of the low two bits of the byte at offset 72 plays sound 1853.
			if (c.V0 != 0) {
				c.A0 = 1853;
				c.RA = 2149246400;
				RLIB_PlaySfxPositional(c, m);
			}
			c.V0 = memory.ReadU32(c.S1 + 52);
			c.V0 = c.V0 & 0x100;
			// When bit 0x100 of the word at offset 52 is set and the state is not already 7,
			// func_801A6BB8 is called with 7. The state is then read again at offset 44 rather
			// than reusing the earlier value.
			if (c.V0 == 0) {
				c.V0 = 7;
			} else {
				c.V0 = 7;
				c.V1 = memory.ReadU16(c.S1 + 44);
				if (c.V1 == c.V0) {
					c.V0 = 4;
					goto L0;
				}
				c.V0 = 4;
				c.A0 = 7;
				c.RA = 2149246444;
				func_801A6BB8(c, m);
			}
			c.V1 = memory.ReadU16(c.S1 + 44);
			c.V0 = 4;
		L0:
			if (c.V1 != c.V0) {
				c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = 1;
				} else {
					c.V0 = 1;
					if (c.V1 == c.V0) {
						c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
						goto L2;
					}
					c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
					if (c.V0 != 0) {
						if (c.V1 != 0) goto L16;
						goto L1;
					}
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.V0 = 3;
						goto L3;
					}
					c.V0 = 3;
					if (c.V1 != c.V0) goto L16;
					goto L4;
				}
				c.V0 = 6;
				if (c.V1 == c.V0) {
					c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
					goto L11;
				}
				c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
				if (c.V0 != 0) {
					c.V0 = 1;
					goto L8;
				}
				c.V0 = 1;
				c.V0 = 7;
				if (c.V1 == c.V0) {
					c.V0 = 255;
					goto L12;
				}
				c.V0 = 255;
				if (c.V1 != c.V0) goto L16;
				goto L15;
			// State 0 initialises the entity, writes 9 at offset 18 and spawns a child with
			// argument 32. It then falls into state 1's code in the same call.
			L1:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 1636;
				c.RA = 2149246596;
				RLIB_InitializeEntity(c, m);
				c.A0 = 32;
				c.A1 = c.S1 + 188;
				c.V0 = 9;
				memory.WriteU16(c.S1 + 18, (ushort)c.V0);
				c.RA = 2149246616;
				RLIB_CreateEntityFromCurrentEntity(c, m);
				c.V0 = memory.ReadU16(c.S1 + 36);
				c.V0 = c.V0 + 1;
				memory.WriteU16(c.S1 + 224, (ushort)c.V0);
			// State 1 calls func_801A6BB8 with 2 once bit 0 of the collision result is set.
			L2:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 6176;
				c.RA = 2149246648;
				RLIB_UnkCollisionFunc3(c, m);
				c.V0 = c.V0 & 1;
				if (c.V0 == 0) goto L16;
				c.A0 = 2;
				c.RA = 2149246668;
				func_801A6BB8(c, m);
				goto L16;
			// State 2 waits until the horizontal distance to the player is below 96.
			L3:
				c.RA = 2149246684;
				RLIB_GetDistanceToPlayerX(c, m);
				c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
				if (c.V0 == 0) goto L16;
				c.A0 = 3;
				c.RA = 2149246704;
				func_801A6BB8(c, m);
				goto L16;
			L4:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 6200;
				c.A1 = c.S1;
				c.RA = 2149246728;
				RLIB_AnimateEntity(c, m);
				c.V0 = memory.ReadU16(c.S1 + 20);
				c.A0 = 0;
				// The facing flag at offset 20 picks the direction. The velocity at offset 8
				// changes by 2048 per call and is clamped to plus or minus 98304 (65536 | 0x8000).
				// When the clamp applies, A0 is set to 1.
				if (c.V0 == 0) {
					memory.WriteU8(c.S1 + 132, (byte)0);
				} else {
					memory.WriteU8(c.S1 + 132, (byte)0);
					c.V1 = 65536;
					c.V0 = memory.ReadU32(c.S1 + 8);
					c.V1 = c.V1 | 0x8000;
					c.V0 = c.V0 + 2048;
					memory.WriteU32(c.S1 + 8, c.V0);
					c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
					goto L5;
				}
				c.V1 = 4294836224;
				c.V0 = memory.ReadU32(c.S1 + 8);
				c.V1 = c.V1 | 0x8000;
				c.V0 = c.V0 - 2048;
				memory.WriteU32(c.S1 + 8, c.V0);
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			L5:
				if (c.V0 != 0) {
					memory.WriteU32(c.S1 + 8, c.V1);
					c.A0 = 1;
				}
				// A clamped call spawns with a 1 in 32 chance and counts down the halfword at
				// offset 82 if it is non-zero. An unclamped call spawns only when the low four
				// bits of the word at a fixed address are zero.
				if (c.A0 != 0) {
					c.RA = 2149246828;
					Random_rlib(c, m);
					c.V0 = c.V0 & 31;
					c.V1 = (uint)(short)memory.ReadU16(c.S1 + 82);
					c.A0 = (uint)(c.V0 < 1 ? 1 : 0);
					if (c.V1 == 0) {
						c.V0 = c.V1;
					} else {
						c.V0 = c.V1;
						c.V0 = c.V0 - 1;
						memory.WriteU16(c.S1 + 82, (ushort)c.V0);
					}
				} else {
					c.V0 = 2147745792;
					c.V0 = memory.ReadU32(c.V0 - 13928);
					c.V0 = c.V0 & 15;
					c.A0 = (uint)(c.V0 < 1 ? 1 : 0);
				}
				if (c.A0 != 0) {
					c.A0 = 2148007936;
					c.A0 = c.A0 - 10152;
					c.A1 = c.A0 + 6016;
					c.RA = 2149246904;
					RLIB_AllocEntity(c, m);
					c.S0 = c.V0;
					// When allocation returns zero, nothing is spawned. Otherwise the child gets
					// this entity's address at offset 156, the same facing, and the value at
					// offset 36 plus one.
					if (c.S0 == 0) {
						c.A0 = 34;
					} else {
						c.A0 = 34;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 2149246928;
						Dispatcher.Call(c, m, 0x801a524c);
						memory.WriteU32(c.S0 + 156, c.S1);
						c.V0 = memory.ReadU16(c.S1 + 20);
						memory.WriteU16(c.S0 + 20, (ushort)c.V0);
						c.V0 = memory.ReadU16(c.S1 + 36);
						c.V0 = c.V0 + 1;
						memory.WriteU16(c.S0 + 36, (ushort)c.V0);
					}
				}
				c.A0 = 2149056512;
				c.A0 = c.A0 + 6192;
				c.RA = 2149246976;
				RLIB_UnkCollisionFunc2(c, m);
				c.V0 = c.V0 & 96;
				// On collision bits 0x20 or 0x40, the last move is undone by subtracting the
				// velocity from X, and the velocity is negated: X 1000 with velocity 40 becomes
				// 960 with velocity -40.
				if (c.V0 != 0) {
					c.V0 = memory.ReadU32(c.S1 + 0);
					c.A0 = memory.ReadU32(c.S1 + 8);
					c.V1 = memory.ReadU32(c.S1 + 8);
					c.V0 = c.V0 - c.A0;
					c.V1 = 0 - c.V1;
					memory.WriteU32(c.S1 + 0, c.V0);
					memory.WriteU32(c.S1 + 8, c.V1);
				}
				c.RA = 2149247024;
				RLIB_GetDistanceToPlayerX(c, m);
				c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
				// Within 80 of the player, the halfword at offset 130 drops by 256 wrapped to
				// 0..4095, so 100 becomes 3940. Otherwise it is moved toward 0 at step 128.
				if (c.V0 == 0) {
					c.A0 = c.S1 + 130;
				} else {
					c.A0 = c.S1 + 130;
					c.V0 = memory.ReadU16(c.S1 + 130);
					c.V0 = c.V0 - 256;
					c.V0 = c.V0 & 4095;
					memory.WriteU16(c.S1 + 130, (ushort)c.V0);
					goto L6;
				}
				c.A1 = 0;
				c.A2 = 128;
				c.RA = 2149247072;
				RLIB_ApproachTarget(c, m);
			L6:
				c.RA = 2149247080;
				RLIB_GetSideToPlayer(c, m);
				c.V1 = memory.ReadU16(c.S1 + 20);
				c.A0 = c.V0 & 1;
				// State 3 ends when the side bit equals the facing flag and the distance is at
				// least 49.
				if (c.A0 != c.V1) goto L16;
				c.RA = 2149247104;
				RLIB_GetDistanceToPlayerX(c, m);
				c.V0 = (uint)((int)c.V0 < 49 ? 1 : 0);
				if (c.V0 != 0) goto L16;
				c.A0 = 4;
				c.RA = 2149247124;
				func_801A6BB8(c, m);
				goto L16;
			}
			// State 4 decays the velocity by a thirty-second each call, rounding toward zero: -100
			// plus 31 is -69, shifted gives -3, and -100 - (-3) is -97.
			c.V1 = memory.ReadU32(c.S1 + 8);
			if (unchecked((int)c.V1) >= 0) {
				c.V0 = c.V1;
			} else {
				c.V0 = c.V1;
				c.V0 = c.V1 + 31;
			};
			c.V0 = (uint)((int)c.V0 >> 5);
			c.V0 = c.V1 - c.V0;
			c.A0 = 2149056512;
			c.A0 = c.A0 + 6192;
			memory.WriteU32(c.S1 + 8, c.V0);
			c.RA = 2149247176;
			RLIB_UnkCollisionFunc2(c, m);
			c.V0 = c.V0 & 96;
			if (c.V0 != 0) {
				c.V0 = memory.ReadU32(c.S1 + 0);
				c.A0 = memory.ReadU32(c.S1 + 8);
				c.V1 = memory.ReadU32(c.S1 + 8);
				c.V0 = c.V0 - c.A0;
				c.V1 = 0 - c.V1;
				memory.WriteU32(c.S1 + 0, c.V0);
				memory.WriteU32(c.S1 + 8, c.V1);
			}
			// Sub-state 0 eases offset 130 to 0 and advances once the helper returns non-zero.
			// Sub-state 1 plays an animation. Any other sub-state returns.
			c.V1 = memory.ReadU16(c.S1 + 46);
			if (c.V1 == 0) {
				c.V0 = 1;
			} else {
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = 1;
					goto L7;
				}
				c.V0 = 1;
				goto L16;
			}
			memory.WriteU8(c.S1 + 132, (byte)0);
			c.A0 = c.S1 + 130;
			c.A1 = 0;
			c.A2 = 128;
			c.RA = 2149247268;
			RLIB_ApproachTarget(c, m);
			if (c.V0 != 0) goto L13;
			goto L16;
		// When the animation returns zero, offset 86 is set to 1, the facing at offset 20 is
		// flipped by XOR 1, and func_801A6BB8 is called with 3.
		L7:
			memory.WriteU8(c.S1 + 132, (byte)c.V0);
			c.A0 = 2149056512;
			c.A0 = c.A0 + 6328;
			c.A1 = c.S1;
			c.RA = 2149247304;
			RLIB_AnimateEntity(c, m);
			if (c.V0 != 0) {
				c.A0 = 3;
				goto L16;
			}
			c.A0 = 3;
			c.V0 = memory.ReadU16(c.S1 + 20);
			c.V1 = 1;
			memory.WriteU8(c.S1 + 132, (byte)0);
			memory.WriteU16(c.S1 + 86, (ushort)c.V1);
			c.V0 = c.V0 ^ c.V1;
			memory.WriteU16(c.S1 + 20, (ushort)c.V0);
			c.RA = 2149247340;
			func_801A6BB8(c, m);
			goto L16;
		// State 5, sub-state 0: the velocity at offset 8 is set to +65536 or -65536 from the side
		// bit, offset 12 is set to -131072, and the byte at offset 25 is set to 4. It then falls
		// into sub-state 1's work in the same call.
		L8:
			c.V1 = memory.ReadU16(c.S1 + 46);
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			} else {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0) {
					if (c.V1 != 0) goto L16;
				} else {
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.V0 = 3;
						goto L9;
					}
					c.V0 = 3;
					if (c.V1 != c.V0) goto L16;
					goto L10;
				}
				c.RA = 2149247424;
				RLIB_GetSideToPlayer(c, m);
				c.V0 = c.V0 & 1;
				if (c.V0 != 0) {
					c.V0 = 65536;
				} else {
					c.V0 = 65536;
					c.V0 = 4294901760;
				}
				memory.WriteU32(c.S1 + 8, c.V0);
				c.V0 = 4294836224;
				memory.WriteU32(c.S1 + 12, c.V0);
				c.V0 = memory.ReadU16(c.S1 + 46);
				c.V1 = 4;
				memory.WriteU8(c.S1 + 25, (byte)c.V1);
				c.V0 = c.V0 + 1;
				memory.WriteU16(c.S1 + 46, (ushort)c.V0);
			}
			// The halfword at offset 30 is moved toward 128 at step 16. Bit 0 of the collision
			// result advances the sub-state.
			c.A0 = c.S1 + 30;
			c.A1 = 128;
			c.A2 = 16;
			c.RA = 2149247488;
			RLIB_ApproachTarget(c, m);
			c.A0 = 2149056512;
			c.A0 = c.A0 + 6176;
			c.RA = 2149247504;
			RLIB_UnkCollisionFunc3(c, m);
			c.V0 = c.V0 & 1;
			if (c.V0 != 0) goto L13;
			goto L16;
		// Sub-state 2 eases offset 30 back to 0. When done, it sets the flag byte at offset 133,
		// clears offsets 25 and 30, and advances.
		L9:
			c.A0 = c.S1 + 30;
			c.A1 = 0;
			c.A2 = 16;
			c.RA = 2149247540;
			RLIB_ApproachTarget(c, m);
			if (c.V0 == 0) {
				c.V0 = 1;
				goto L16;
			}
			c.V0 = 1;
			c.V1 = memory.ReadU16(c.S1 + 46);
			memory.WriteU8(c.S1 + 133, (byte)c.V0);
			memory.WriteU8(c.S1 + 25, (byte)0);
			memory.WriteU16(c.S1 + 30, (ushort)0);
			c.V1 = c.V1 + 1;
			memory.WriteU16(c.S1 + 46, (ushort)c.V1);
			goto L16;
		// Sub-state 3 waits for the animation to finish, then sets fields 70, 71, 16 and 18 and a
		// random 0..15 counter at offset 128, and calls func_801A6BB8 with 6.
		L10:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 6212;
			c.A1 = c.S1;
			c.RA = 2149247592;
			RLIB_AnimateEntity(c, m);
			if (c.V0 != 0) {
				c.V0 = 15;
				goto L16;
			}
			c.V0 = 15;
			memory.WriteU8(c.S1 + 70, (byte)c.V0);
			c.V0 = 17;
			memory.WriteU8(c.S1 + 71, (byte)c.V0);
			c.V0 = 2;
			memory.WriteU16(c.S1 + 16, (ushort)c.V0);
			c.V0 = 15;
			memory.WriteU16(c.S1 + 18, (ushort)c.V0);
			c.RA = 2149247632;
			Random_rlib(c, m);
			c.A0 = 6;
			c.V0 = c.V0 & 15;
			memory.WriteU16(c.S1 + 128, (ushort)c.V0);
			c.RA = 2149247648;
			func_801A6BB8(c, m);
			goto L16;
		// State 6 plays sound 1624 whenever the counter's low three bits are zero before the
		// increment, which is once per 8 calls. It spawns a child every fourth call.
		L11:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 6272;
			c.A1 = c.S1;
			c.RA = 2149247672;
			RLIB_AnimateEntity(c, m);
			c.V0 = memory.ReadU16(c.S1 + 128);
			c.V0 = c.V0 & 7;
			if (c.V0 == 0) {
				c.A0 = 1624;
				c.RA = 2149247700;
				RLIB_PlaySfxPositional(c, m);
			}
			c.V0 = memory.ReadU16(c.S1 + 128);
			c.V0 = c.V0 + 1;
			memory.WriteU16(c.S1 + 128, (ushort)c.V0);
			c.V0 = c.V0 & 3;
			if (c.V0 != 0) goto L16;
			c.A0 = 2148007936;
			c.A0 = c.A0 - 22184;
			c.A1 = c.A0 + 6016;
			c.RA = 2149247744;
			RLIB_AllocEntity(c, m);
			c.S0 = c.V0;
			if (c.S0 == 0) {
				c.A0 = 33;
				goto L16;
			}
			c.A0 = 33;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 2149247768;
			Dispatcher.Call(c, m, 0x801a524c);
			c.V0 = memory.ReadU16(c.S1 + 20);
			c.V1 = memory.ReadU16(c.S0 + 6);
			memory.WriteU16(c.S0 + 20, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S1 + 128);
			// The child's offset 6 is lowered by 7 plus (counter & 7) >> 1. For a counter of 4
			// that is 7 + 2 = 9, and for 8 it is 7. Offset 2 shifts by 2 against the facing.
			c.V1 = c.V1 - 7;
			c.V0 = c.V0 & 7;
			c.V0 = c.V0 >> 1;
			c.V1 = c.V1 - c.V0;
			memory.WriteU16(c.S0 + 6, (ushort)c.V1);
			c.V0 = memory.ReadU16(c.S1 + 20);
			if (c.V0 != 0) {
				c.V0 = memory.ReadU16(c.S0 + 2);
				c.V0 = c.V0 - 2;
				memory.WriteU16(c.S0 + 2, (ushort)c.V0);
				goto L16;
			}
			c.V0 = memory.ReadU16(c.S0 + 2);
			c.V0 = c.V0 + 2;
			memory.WriteU16(c.S0 + 2, (ushort)c.V0);
			goto L16;
		// State 7 runs collision and eases offset 30 to 0 at step 32 on every call, before the
		// sub-state check.
		L12:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 6176;
			c.RA = 2149247876;
			RLIB_UnkCollisionFunc3(c, m);
			c.A0 = c.S1 + 30;
			c.A1 = 0;
			c.A2 = 32;
			c.RA = 2149247892;
			RLIB_ApproachTarget(c, m);
			c.V1 = memory.ReadU16(c.S1 + 46);
			c.V0 = 1;
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			} else {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0) {
					if (c.V1 != 0) goto L16;
				} else {
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.S2 = 0;
						goto L14;
					}
					c.S2 = 0;
					goto L16;
				}
				// Sub-state 0 clears offset 60. It goes to sub-state 2 if the flag at offset 133
				// is set, and to sub-state 1 otherwise.
				c.V0 = memory.ReadU8(c.S1 + 133);
				if (c.V0 == 0) {
					memory.WriteU16(c.S1 + 60, (ushort)0);
				} else {
					memory.WriteU16(c.S1 + 60, (ushort)0);
					c.V0 = 2;
					memory.WriteU16(c.S1 + 46, (ushort)c.V0);
					goto L16;
				}
				c.V0 = 1;
				memory.WriteU16(c.S1 + 46, (ushort)c.V0);
				goto L16;
			}
			c.A0 = 2149056512;
			c.A0 = c.A0 + 6212;
			c.A1 = c.S1;
			c.RA = 2149248008;
			RLIB_AnimateEntity(c, m);
			if (c.V0 != 0) goto L16;
		// This shared step advances the sub-state by one.
		L13:
			c.V0 = memory.ReadU16(c.S1 + 46);
			c.V0 = c.V0 + 1;
			memory.WriteU16(c.S1 + 46, (ushort)c.V0);
			goto L16;
		// Eleven children are spawned, with S2 running from 0 to 10 and giving offset 48 the
		// values 59 to 69. A failed allocation still consumes one count. Then sound 1738 plays and
		// this entity is destroyed.
		L14:
			c.S3 = 2148007936;
			c.S3 = c.S3 - 10152;
			c.A0 = c.S3;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = c.S3 + 6016;
				c.RA = 2149248056;
				RLIB_AllocEntity(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 35;
				} else {
					c.A0 = 35;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 2149248080;
					Dispatcher.Call(c, m, 0x801a524c);
					c.V1 = memory.ReadU16(c.S1 + 20);
					c.V0 = c.S2 + 59;
					memory.WriteU16(c.S0 + 48, (ushort)c.V0);
					memory.WriteU16(c.S0 + 20, (ushort)c.V1);
				}
				c.S2 = c.S2 + 1;
				c.V0 = (uint)((int)c.S2 < 11 ? 1 : 0);
				if (c.V0 == 0) break;
				c.A0 = c.S3;
			}
			c.A0 = c.S3;
			c.A0 = 1738;
			c.RA = 2149248120;
			RLIB_PlaySfxPositional(c, m);
			c.A0 = c.S1;
			c.RA = 2149248128;
			DestroyEntity_rlib(c, m);
			goto L16;
		// State 255 prints offset 86 with FntPrint.
		L15:
			c.A1 = (uint)(short)memory.ReadU16(c.S1 + 86);
			c.A0 = 2149187584;
			c.A0 = c.A0 + 2112;
			c.RA = 2149248156;
			SoTN_main.FntPrint(c, m);
			c.V0 = 2148073472;
			c.V0 = memory.ReadU16(c.V0 + 29848);
			c.V0 = c.V0 & 128;
			// Bits 128 and 32 of the halfword at a fixed address raise or lower offset 86 once per
			// set period. Offsets 48 and 46 latch this, so the bit must clear before it counts
			// again.
			if (c.V0 != 0) {
				c.V0 = memory.ReadU16(c.S1 + 48);
				if (c.V0 != 0) goto L16;
				c.V0 = memory.ReadU16(c.S1 + 86);
				c.V1 = memory.ReadU16(c.S1 + 48);
				c.V0 = c.V0 + 1;
				c.V1 = c.V1 | 1;
				memory.WriteU16(c.S1 + 86, (ushort)c.V0);
				memory.WriteU16(c.S1 + 48, (ushort)c.V1);
			} else {
				memory.WriteU16(c.S1 + 48, (ushort)0);
			}
			c.V0 = 2148073472;
			c.V0 = memory.ReadU16(c.V0 + 29848);
			c.V0 = c.V0 & 32;
			if (c.V0 != 0) {
				c.V0 = memory.ReadU16(c.S1 + 46);
				if (c.V0 == 0) {
					c.V0 = memory.ReadU16(c.S1 + 86);
					c.V1 = memory.ReadU16(c.S1 + 46);
					c.V0 = c.V0 - 1;
					c.V1 = c.V1 | 1;
					memory.WriteU16(c.S1 + 86, (ushort)c.V0);
					memory.WriteU16(c.S1 + 46, (ushort)c.V1);
				}
			} else {
				memory.WriteU16(c.S1 + 46, (ushort)0);
			}
		// This is the single exit: the saved registers are restored and the frame is released.
		L16:
			c.RA = memory.ReadU32(c.SP + 40);
			c.S3 = memory.ReadU32(c.SP + 36);
			c.S2 = memory.ReadU32(c.SP + 32);
			c.S1 = memory.ReadU32(c.SP + 28);
			c.S0 = memory.ReadU32(c.SP + 24);
			c.SP = c.SP + 48;
		}
	}
}
