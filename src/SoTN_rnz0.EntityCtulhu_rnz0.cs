/*
 * Runs one call of a state machine for the entity whose address arrives in A0, working on
 * MIPS-style registers held in the CpuContext and on emulated memory through PSMemory. The
 * halfword at entity+44 picks the state and the halfword at entity+46 picks a sub-state. Each
 * branch calls shared helpers (AnimateEntity_rnz0, MoveEntity_rnz0, the collision, sound and spawn
 * helpers, and SetStep_rnz0/SetSubStep_rnz0) and then usually jumps to the common tail at
 * L_801B8638, which sets four fields from entity+86 before the epilogue restores the saved
 * registers. Before dispatch, two checks can force step 9 from a global flag bit or step 10 from
 * bit 256 of entity+52. Spawned children are allocated through the dispatcher target 0x801B088C
 * and placed from this entity's halfwords at +2 and +6 and its direction flag at +20.
 */
namespace Recompiled {
	using System.Runtime.CompilerServices;
	using ZalriVel.Runtime;
	using ZalriVel.Runtime.Context;
	using ZalriVel.Runtime.Dispatch;
	using ZalriVel.Runtime.Memory;
	using static Recompiled.SoTN_main;
	public static partial class SoTN_rnz0 {
		// ================================================================
		// EntityCtulhu_rnz0
		// ================================================================
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityCtulhu_rnz0(CpuContext c, IMemory m) {
			// The 168-byte frame holds the saved RA and S0–S5 at SP+136..SP+160, plus scratch
			// space at SP+16..SP+115 used by the drawing-environment branches of step 10;
			// L_801B8B90 restores the saved registers and releases the frame.
			var pm = (PSMemory)m;
			c.SP -= 168;
			pm.WriteU32(c.SP + 144, c.S2);
			// S2 keeps the entity pointer for the whole method, because A0 is reused as an
			// argument register for every call made below.
			c.S2 = c.A0;
			c.V0 = 2147942400;
			c.V0 = pm.ReadU32(c.V0 + 12076);
			c.V1 = 262144;
			pm.WriteU32(c.SP + 160, c.RA);
			pm.WriteU32(c.SP + 156, c.S5);
			pm.WriteU32(c.SP + 152, c.S4);
			pm.WriteU32(c.SP + 148, c.S3);
			pm.WriteU32(c.SP + 140, c.S1);
			// Bit 0x40000 of the global word read above. While it is set, any step below 9 is
			// forced to 9, and step 9's last sub-state hands control back to step 2 only after
			// this same bit clears.
			c.V0 &= c.V1;
			if (c.V0 == 0) {
				pm.WriteU32(c.SP + 136, c.S0);
			} else {
				pm.WriteU32(c.SP + 136, c.S0);
				// Only steps 0..8 are overridden. Any value of 9 or above, including 10 and 255,
				// is left alone, so the forced step is not requested again on every call.
				c.V0 = pm.ReadU16(c.S2 + 44);
				c.V0 = (c.V0 < (uint)9) ? 1u : 0;
				if (c.V0 != 0) {
					c.A0 = 9;
					c.RA = 0x801B828C;
					SetStep_rnz0(c, m);
				}
			}
			// Bit 256 of the word at entity+52 requests step 10 for any step below 10. Before
			// SetStep_rnz0(10) runs, +60 is cleared and sound 0x757 plays.
			c.V0 = pm.ReadU32(c.S2 + 52);
			c.V0 &= 256;
			if (c.V0 != 0) {
				c.V0 = pm.ReadU16(c.S2 + 44);
				c.V0 = (c.V0 < (uint)10) ? 1u : 0;
				if (c.V0 != 0) {
					pm.WriteU16(c.S2 + 60, 0);
					c.A0 = 0x757;
					c.RA = 0x801B82C0;
					PlaySfxPositional_rnz0(c, m);
					c.A0 = 10;
					c.RA = 0x801B82C8;
					SetStep_rnz0(c, m);
				}
			}
			// The comparison tree maps the step at +44 to a branch: 0 is init followed by 1, 1
			// waits on collision, 2 is L_801B8238, 3 is the sub-state table at L_801B8268, 5 is
			// L_801B8880, 6 is the code after this tree, 7 is L_801B8358, 8 is L_801B8B0C, 9 is
			// L_801B8360, 10 is L_801B83F0 and 255 is L_801B83F8. Any other value, such as 4, goes
			// straight to the common tail.
			c.V1 = pm.ReadU16(c.S2 + 44);
			c.V0 = 6;
			if (c.V1 == c.V0) {
				c.V0 = (c.V1 < (uint)7) ? 1u : 0;
			} else {
				c.V0 = (c.V1 < (uint)7) ? 1u : 0;
				if (c.V0 == 0) {
					c.A1 = 2;
				} else {
					// The registers set while testing are reused later. Step 5 compares its
					// sub-state against S0=1, A1=2 and A0=3 from this path, so changing these
					// assignments changes step 5's dispatch.
					c.A1 = 2;
					if (c.V1 == c.A1) {
						c.V0 = (c.V1 < (uint)3) ? 1u : 0;
						goto L_801B8238;
					}
					c.V0 = (c.V1 < (uint)3) ? 1u : 0;
					if (c.V0 != 0) {
						if (c.V1 == 0) {
							c.V0 = 1;
							goto L_801B81B8;
						}
						c.V0 = 1;
						if (c.V1 != c.V0) {
							goto L_801B8638;
						}
						goto L_801B81C8;
					}
					c.A0 = 3;
					if (c.V1 == c.A0) {
						c.V0 = 5;
						goto L_801B8268;
					}
					c.V0 = 5;
					if (c.V1 == c.V0) {
						c.S0 = 1;
						goto L_801B8880;
					}
					c.S0 = 1;
					goto L_801B8638;
				}
				// S0=9 set here is what step 8 later compares the animation word at +80 against.
				c.S0 = 9;
				if (c.V1 == c.S0) {
					c.V0 = (c.V1 < (uint)10) ? 1u : 0;
					goto L_801B8360;
				}
				c.V0 = (c.V1 < (uint)10) ? 1u : 0;
				if (c.V0 == 0) {
					c.V0 = 7;
				} else {
					c.V0 = 7;
					if (c.V1 == c.V0) {
						c.V0 = 8;
						goto L_801B8358;
					}
					c.V0 = 8;
					if (c.V1 != c.V0) {
						goto L_801B8638;
					}
					goto L_801B8B0C;
				}
				c.V0 = 10;
				if (c.V1 == c.V0) {
					c.V0 = 0xFF;
					goto L_801B83F0;
				}
				c.V0 = 0xFF;
				if (c.V1 != c.V0) {
					goto L_801B8638;
				}
				goto L_801B83F8;
				// Step 0 calls InitializeEntity_rnz0 with a pointer into a fixed data block built
				// from two constants. It then sets +86 to 1 and falls into step 1 in the same
				// call.
				L_801B81B8:
				c.A0 = 2149056512;
				c.A0 += 2556;
				c.RA = 0x801B837C;
				InitializeEntity_rnz0(c, m);
				c.V0 = 1;
				pm.WriteU16(c.S2 + 86, (ushort)c.V0);
				// Step 1 waits until bit 0 of UnkCollisionFunc3_rnz0's result is set. The routine
				// at 0x801B038C then picks the direction flag at +20 as the inverse of its bit 0,
				// and SetStep_rnz0(2) runs through L_801B8730_2.
				L_801B81C8:
				c.A0 = 2149056512;
				c.A0 += 6396;
				c.RA = 0x801B8394;
				UnkCollisionFunc3_rnz0(c, m);
				c.V0 &= 1;
				if (c.V0 == 0) {
					goto L_801B8638;
				}
				c.RA = 2149286824;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
				c.V0 &= 1;
				c.V0 ^= 1;
				pm.WriteU16(c.S2 + 20, (ushort)c.V0);
				goto L_801B8730_2;
				// On its first call, step 2 arms a count of 64 in +128 and raises the sub-state
				// from 0 to 1, so the count is armed only once.
				L_801B8238:
				c.V0 = pm.ReadU16(c.S2 + 46);
				if (c.V0 != 0) {
					c.V1 = 64;
				} else {
					c.V1 = 64;
					c.V0 = pm.ReadU16(c.S2 + 46);
					pm.WriteU16(c.S2 + 128, (ushort)c.V1);
					c.V0 += 1;
					pm.WriteU16(c.S2 + 46, (ushort)c.V0);
				}
				c.A0 = 2149056512;
				c.A0 += 6456;
				c.A1 = c.S2;
				c.RA = 2149286888;
				AnimateEntity_rnz0(c, m);
				// +128 is read as a signed halfword. When it equals exactly 32, halfway through
				// the 64-count, the direction flag at +20 flips.
				c.V1 = (uint)(short)pm.ReadU16(c.S2 + 128);
				c.V0 = 32;
				if (c.V1 == c.V0) {
					c.V0 = pm.ReadU16(c.S2 + 20);
					c.V0 ^= 1;
					pm.WriteU16(c.S2 + 20, (ushort)c.V0);
				}
				// S0 holds the flag across the dispatcher call because that call overwrites V0.
				// Step 5 is requested only when the flag equals the inverted bit 0 of the
				// 0x801B038C result and GetDistanceToPlayerX_rnz0 returns a signed value under 72.
				c.S0 = pm.ReadU16(c.S2 + 20);
				c.RA = 2149286932;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
				c.V0 &= 1;
				c.V0 ^= 1;
				if (c.S0 == c.V0) {
					c.RA = 2149286956;
					GetDistanceToPlayerX_rnz0(c, m);
					c.V0 = ((int)c.V0 < 72) ? 1u : 0;
					if (c.V0 != 0) {
						c.A0 = 5;
						c.RA = 2149286976;
						SetStep_rnz0(c, m);
					}
				}
				// The decrement is tested on its low 16 bits only (the shift by 16), matching the
				// halfword store. Step 3 is requested when the count reaches 0; starting from 64,
				// that happens on the 64th decrement.
				c.V0 = pm.ReadU16(c.S2 + 128);
				c.V0 -= 1;
				pm.WriteU16(c.S2 + 128, (ushort)c.V0);
				c.V0 <<= 16;
				if (c.V0 != 0) {
					goto L_801B8638;
				}
				c.A0 = 3;
				c.RA = 2149287012;
				SetStep_rnz0(c, m);
				goto L_801B8638;
				// Step 3 indexes a table of seven words at a fixed address by sub-state times 4
				// (sub-state 2 reads offset 8) and jumps to whichever label matches the word read.
				// A sub-state of 7 or more goes to the tail.
				L_801B8268:
				c.V1 = pm.ReadU16(c.S2 + 46);
				c.V0 = (c.V1 < (uint)7) ? 1u : 0;
				if (c.V0 == 0) {
					c.V0 = c.V1 << 2;
					goto L_801B8638;
				}
				c.V0 = c.V1 << 2;
				c.At = 2149253120;
				c.At += c.V0;
				c.V0 = pm.ReadU32(c.At - 21184);
				switch (c.V0) {
					case 2149287064: goto L_801B8298;
					case 2149287128: goto L_801B82D8;
					case 2149287160: goto L_801B8320;
					case 2149287232: goto L_801B8350;
					case 2149287364: goto L_801B8368;
					case 2149287536: goto L_801B8530;
					case 2149287592: goto L_801B85C8;
					case 2149294720: goto L_801BAB90;
					// A table word that matches no label here is called through the dispatcher,
					// and this method returns right after that call.
					default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)c.V0); return;
				}
				// When AnimateEntity_rnz0 returns 0, +156 stores a target and sub-state 1 is set.
				// The target is the signed halfword at +6 plus a signed global halfword minus 32;
				// for example, 100 and 20 give 88.
				L_801B8298:
				c.A0 = 2149056512;
				c.A0 += 6540;
				c.A1 = c.S2;
				c.RA = 2149287080;
				AnimateEntity_rnz0(c, m);
				if (c.V0 != 0) {
					c.A0 = 1;
					goto L_801B8638;
				}
				c.A0 = 1;
				c.V0 = (uint)(short)pm.ReadU16(c.S2 + 6);
				c.V1 = 2147942400;
				c.V1 = (uint)(short)pm.ReadU16(c.V1 + 12434);
				c.V0 += c.V1;
				c.V0 -= 32;
				pm.WriteU32(c.S2 + 156, c.V0);
				c.RA = 0x801B84D0;
				SetSubStep_rnz0(c, m);
				goto L_801B8638;
				// Sets +12 to 0xFFFC0000 (−262144), +8 to 0 and +86 to 21, advances the sub-state,
				// and falls into the per-call movement below.
				L_801B82D8:
				c.V0 = 0xFFFC0000;
				pm.WriteU32(c.S2 + 12, c.V0);
				c.V0 = pm.ReadU16(c.S2 + 46);
				c.V1 = 21;
				pm.WriteU32(c.S2 + 8, 0);
				pm.WriteU16(c.S2 + 86, (ushort)c.V1);
				c.V0 += 1;
				pm.WriteU16(c.S2 + 46, (ushort)c.V0);
				// Each call runs MoveEntity_rnz0 and then adds 12288 to +12. Starting from
				// −262144, the value turns positive on the 22nd addition, since 21 × 12288 =
				// 258048 is still short. The sub-state advances once +12 is positive, or once +6
				// plus the global halfword is at or below the target in +156.
				L_801B8320:
				c.RA = 0x801B8500;
				MoveEntity_rnz0(c, m);
				c.V0 = pm.ReadU32(c.S2 + 12);
				c.A0 = (uint)(short)pm.ReadU16(c.S2 + 6);
				c.A1 = c.V0 + 12288;
				pm.WriteU32(c.S2 + 12, c.A1);
				c.V0 = 2147942400;
				c.V0 = (uint)(short)pm.ReadU16(c.V0 + 12434);
				c.V1 = pm.ReadU32(c.S2 + 156);
				c.S3 = c.A0 + c.V0;
				c.S3 -= c.V1;
				if ((int)c.S3 > 0 && (int)c.A1 <= 0) {
					goto L_801B8638;
				}
				c.V0 = pm.ReadU16(c.S2 + 46);
				c.V0 += 1;
				goto L_801B8628;
				// Moves +6 one unit per call toward the target. S3 is +6 plus the global halfword
				// minus +156, so a sum of 90 against a target of 88 decrements +6. At exactly 0,
				// +128 is set to 128, +12 is cleared and the sub-state advances. Sound 0x68C plays
				// whenever the word at +80 equals 3.
				L_801B8350:
				c.A0 = 2149056512;
				c.A0 += 6496;
				c.A1 = c.S2;
				c.RA = 2149287248;
				AnimateEntity_rnz0(c, m);
				c.V1 = pm.ReadU32(c.S2 + 80);
				c.V0 = 3;
				if (c.V1 == c.V0) {
					c.A0 = 0x68C;
					c.RA = 2149287272;
					PlaySfxPositional_rnz0(c, m);
				}
				c.V0 = (uint)(short)pm.ReadU16(c.S2 + 6);
				c.V1 = 2147942400;
				c.V1 = (uint)(short)pm.ReadU16(c.V1 + 12434);
				c.A0 = pm.ReadU32(c.S2 + 156);
				c.S3 = c.V0 + c.V1;
				c.S3 -= c.A0;
				if (c.S3 == 0) {
					c.V1 = pm.ReadU16(c.S2 + 46);
					c.V0 = 128;
					pm.WriteU16(c.S2 + 128, (ushort)c.V0);
					pm.WriteU32(c.S2 + 12, 0);
					c.V1 += 1;
					pm.WriteU16(c.S2 + 46, (ushort)c.V1);
					goto L_801B8638;
				}
				if ((int)c.S3 < 0) {
					c.V0 += 1;
					pm.WriteU16(c.S2 + 6, (ushort)c.V0);
					goto L_801B8638;
				}
				c.V0 -= 1;
				pm.WriteU16(c.S2 + 6, (ushort)c.V0);
				goto L_801B8638;
				// Runs the same animation and sound as the previous sub-state, then keeps
				// UnkCollisionFunc2_rnz0's result in S5. Bit 128 of that result flips the
				// direction flag, and +8 becomes 0xC000 when the flag is set or 0xFFFF4000
				// (−0xC000) when it is clear.
				L_801B8368:
				c.A0 = 2149056512;
				c.A0 += 6496;
				c.A1 = c.S2;
				c.RA = 2149287380;
				AnimateEntity_rnz0(c, m);
				c.V1 = pm.ReadU32(c.S2 + 80);
				c.V0 = 3;
				if (c.V1 == c.V0) {
					c.A0 = 0x68C;
					c.RA = 2149287404;
					PlaySfxPositional_rnz0(c, m);
				}
				c.A0 = 2149056512;
				c.A0 += 6388;
				c.RA = 2149287420;
				UnkCollisionFunc2_rnz0(c, m);
				c.S5 = c.V0;
				c.V0 = c.S5 & 128;
				if (c.V0 != 0) {
					c.V0 = pm.ReadU16(c.S2 + 20);
					c.V0 ^= 1;
					pm.WriteU16(c.S2 + 20, (ushort)c.V0);
				}
				c.V0 = pm.ReadU16(c.S2 + 20);
				if (c.V0 != 0) {
					c.V0 = 0xC000;
				} else {
					c.V0 = 0xC000;
					c.V0 = 0xFFFF0000;
					c.V0 |= 0x4000;
				}
				pm.WriteU32(c.S2 + 8, c.V0);
				// While the signed count at +128 is non-zero, it only counts down. Once it is 0,
				// sub-state 5 starts on the first call where S5 equals exactly 1.
				c.V0 = (uint)(short)pm.ReadU16(c.S2 + 128);
				if (c.V0 != 0) {
					c.V1 = c.V0;
				} else {
					c.V1 = c.V0;
					c.V0 = 1;
					if (c.S5 != c.V0) {
						goto L_801B8638;
					}
					c.A0 = 5;
					c.RA = 0x801B865C;
					SetSubStep_rnz0(c, m);
					goto L_801B8638;
				}
				c.V0 = c.V1 - 1;
				pm.WriteU16(c.S2 + 128, (ushort)c.V0);
				goto L_801B8638;
				// Sets +86 to 6 and waits for bit 0 of UnkCollisionFunc3_rnz0. It then plays 0x655
				// and moves to sub-state 6.
				L_801B8530:
				c.V0 = 6;
				c.A0 = 2149056512;
				c.A0 += 6396;
				pm.WriteU16(c.S2 + 86, (ushort)c.V0);
				c.RA = 0x801B8684;
				UnkCollisionFunc3_rnz0(c, m);
				c.V0 &= 1;
				if (c.V0 == 0) {
					goto L_801B8638;
				}
				c.A0 = 0x655;
				c.RA = 2149287576;
				PlaySfxPositional_rnz0(c, m);
				c.A0 = 6;
				c.RA = 0x801B86A0;
				SetSubStep_rnz0(c, m);
				goto L_801B8638;
				// Sub-state 6 animates and jumps into L_801B8730 with the AnimateEntity_rnz0
				// result still in V0, so step 2 starts only when that result is 0.
				L_801B85C8:
				c.A0 = 2149056512;
				c.A0 += 6628;
				c.A1 = c.S2;
				c.RA = 2149287608;
				AnimateEntity_rnz0(c, m);
				goto L_801B8730;
				// Step 5 tests its sub-state against S0=1, A1=2 and A0=3 left by the dispatch
				// tree. Sub-state 0 initializes a jump, 1 moves, 2 waits for collision and 3 waits
				// for the animation; any other value goes to the tail.
				L_801B8880:
				c.V1 = pm.ReadU16(c.S2 + 46);
				if (c.V1 == c.S0) {
					c.V0 = (c.V1 < (uint)2) ? 1u : 0;
				} else {
					c.V0 = (c.V1 < (uint)2) ? 1u : 0;
					if (c.V0 != 0) {
						if (c.V1 != 0) {
							goto L_801B8638;
						}
					} else {
						if (c.V1 == c.A1) {
							c.V0 = 6;
							goto L_801B8948;
						}
						c.V0 = 6;
						if (c.V1 != c.A0) {
							goto L_801B8638;
						}
						goto L_801B8998;
					}
					// +8 becomes 0x18000 when the direction flag is set, or 0xFFFE8000 (−0x18000)
					// when it is clear, by OR-ing 0x8000 into 0x10000 or 0xFFFE0000. +12 starts at
					// −262144, as in step 3.
					c.V0 = pm.ReadU16(c.S2 + 20);
					if (c.V0 != 0) {
						c.V0 = 0x10000;
					} else {
						c.V0 = 0x10000;
						c.V0 = 0xFFFE0000;
					}
					c.V0 |= 0x8000;
					pm.WriteU32(c.S2 + 8, c.V0);
					c.V0 = 0xFFFC0000;
					pm.WriteU32(c.S2 + 12, c.V0);
					c.V0 = pm.ReadU16(c.S2 + 46);
					c.V1 = 21;
					pm.WriteU16(c.S2 + 86, (ushort)c.V1);
					c.V0 += 1;
					pm.WriteU16(c.S2 + 46, (ushort)c.V0);
				}
				// Uses the same rise as step 3: 12288 is added to +12 on each call, and nothing
				// else happens until the value turns positive.
				c.RA = 0x801B8740;
				MoveEntity_rnz0(c, m);
				c.V0 = pm.ReadU32(c.S2 + 12);
				c.V0 += 12288;
				if ((int)c.V0 <= 0) {
					pm.WriteU32(c.S2 + 12, c.V0);
					goto L_801B8638;
				}
				pm.WriteU32(c.S2 + 12, c.V0);
				// When +12 turns positive, the sub-state advances and the byte at +132 is checked.
				// If it is non-zero, it is decremented; if it is 0, it is reloaded with 2 and step
				// 7 is requested.
				c.V0 = pm.ReadU16(c.S2 + 46);
				c.V1 = pm.ReadU8(c.S2 + 132);
				c.V0 += 1;
				if (c.V1 != 0) {
					pm.WriteU16(c.S2 + 46, (ushort)c.V0);
				} else {
					pm.WriteU16(c.S2 + 46, (ushort)c.V0);
					c.V0 = 2;
					pm.WriteU8(c.S2 + 132, (byte)c.V0);
					c.A0 = 7;
					c.RA = 0x801B8778;
					SetStep_rnz0(c, m);
					goto L_801B8638;
				}
				c.V0 = pm.ReadU8(c.S2 + 132);
				c.V0 -= 1;
				pm.WriteU8(c.S2 + 132, (byte)c.V0);
				goto L_801B8638;
				// Sub-state 2 is reached with V0=6 and stores that 6 in +86. On bit 0 of
				// UnkCollisionFunc3_rnz0, it plays 0x655 and moves to sub-state 3.
				L_801B8948:
				c.A0 = 2149056512;
				c.A0 += 6396;
				pm.WriteU16(c.S2 + 86, (ushort)c.V0);
				c.RA = 0x801B87A4;
				UnkCollisionFunc3_rnz0(c, m);
				c.V0 &= 1;
				if (c.V0 == 0) {
					goto L_801B8638;
				}
				c.A0 = 0x655;
				c.RA = 2149287864;
				PlaySfxPositional_rnz0(c, m);
				c.A0 = 3;
				c.RA = 0x801B87C0;
				SetSubStep_rnz0(c, m);
				goto L_801B8638;
				// After the animation ends (result 0), the direction flag is picked again from
				// 0x801B038C, but only when GetDistanceToPlayerX_rnz0 returns 65 or more. The
				// sub-state then resets to 0 for the next jump.
				L_801B8998:
				c.A0 = 2149056512;
				c.A0 += 6628;
				c.A1 = c.S2;
				c.RA = 2149287896;
				AnimateEntity_rnz0(c, m);
				if (c.V0 != 0) {
					goto L_801B8638;
				}
				c.RA = 2149287912;
				GetDistanceToPlayerX_rnz0(c, m);
				c.V0 = ((int)c.V0 < 65) ? 1u : 0;
				if (c.V0 == 0) {
					c.RA = 2149287932;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B038C);
					c.V0 &= 1;
					c.V0 ^= 1;
					pm.WriteU16(c.S2 + 20, (ushort)c.V0);
				}
				c.A0 = 0;
				c.RA = 0x801B8810;
				SetSubStep_rnz0(c, m);
				// When the byte at +132 equals S0 (1, from the dispatch tree), step 6 is requested
				// and the byte at +133 counts these occurrences. On the third, for example 2
				// becoming 3, +133 returns to 0 and step 8 is requested after step 6.
				c.V0 = pm.ReadU8(c.S2 + 132);
				if (c.V0 == c.S0) {
					c.A0 = 6;
					c.RA = 0x801B8828;
					SetStep_rnz0(c, m);
					c.V0 = pm.ReadU8(c.S2 + 133);
					c.V0 += 1;
					pm.WriteU8(c.S2 + 133, (byte)c.V0);
					c.V0 &= 255;
					c.V0 = (c.V0 < (uint)3) ? 1u : 0;
					if (c.V0 != 0) {
						goto L_801B8638;
					}
					pm.WriteU8(c.S2 + 133, 0);
					c.A0 = 8;
					c.RA = 0x801B8854;
					SetStep_rnz0(c, m);
					goto L_801B8638;
				}
				// Otherwise, S4 is signed +2 plus a signed global halfword, and the direction flag
				// is turned between two global limits. With the flag set, it clears once S4
				// exceeds the second limit minus 128; with the flag clear, it sets once S4 is
				// below the first limit plus 128.
				c.V0 = (uint)(short)pm.ReadU16(c.S2 + 2);
				c.V1 = 2147942400;
				c.V1 = (uint)(short)pm.ReadU16(c.V1 + 12430);
				c.A0 = pm.ReadU16(c.S2 + 20);
				if (c.A0 == 0) {
					c.S4 = c.V0 + c.V1;
				} else {
					c.S4 = c.V0 + c.V1;
					c.V0 = 2147942400;
					c.V0 = pm.ReadU32(c.V0 + 12488);
					c.V0 -= 128;
					c.V0 = ((int)c.V0 < (int)c.S4) ? 1u : 0;
					if (c.V0 == 0) {
						goto L_801B8638;
					}
					pm.WriteU16(c.S2 + 20, 0);
					goto L_801B8638;
				}
				c.V0 = 2147942400;
				c.V0 = pm.ReadU32(c.V0 + 12480);
				c.V0 += 128;
				c.V0 = ((int)c.S4 < (int)c.V0) ? 1u : 0;
				if (c.V0 == 0) {
					c.V0 = 1;
					goto L_801B8638;
				}
				c.V0 = 1;
				pm.WriteU16(c.S2 + 20, (ushort)c.V0);
				goto L_801B8638;
				// Step 7: when the animation ends, step 5 is requested with sub-state 2, which
				// skips the jump setup. A child is spawned only on a call where the word at +80 is
				// 8.
				L_801B8358:
				c.A0 = 2149056512;
				c.A0 += 6508;
				c.A1 = c.S2;
				c.RA = 2149288144;
				AnimateEntity_rnz0(c, m);
				if (c.V0 == 0) {
					c.A0 = 5;
					c.RA = 0x801B88E0;
					SetStep_rnz0(c, m);
					c.V0 = 2;
					pm.WriteU16(c.S2 + 46, (ushort)c.V0);
				}
				c.V1 = pm.ReadU32(c.S2 + 80);
				c.V0 = 8;
				if (c.V1 != c.V0) {
					goto L_801B8638;
				}
				// S4 and S3 are the differences from this entity's +2 and +6 to two global
				// halfwords. With the direction flag clear, S4 is negated, so ratan2 receives
				// (−S3, S4) with the horizontal sign taken relative to the flag.
				c.S0 = 2147942400;
				c.S0 += 13272;
				c.V1 = 2147942400;
				c.V1 = (uint)(short)pm.ReadU16(c.V1 + 13274);
				c.V0 = (uint)(short)pm.ReadU16(c.S2 + 2);
				c.A0 = 2147942400;
				c.A0 = (uint)(short)pm.ReadU16(c.A0 + 13278);
				c.S4 = c.V1 - c.V0;
				c.V0 = (uint)(short)pm.ReadU16(c.S2 + 6);
				c.V1 = pm.ReadU16(c.S2 + 20);
				if (c.V1 != 0) {
					c.S3 = c.A0 - c.V0;
				} else {
					c.S3 = c.A0 - c.V0;
					c.S4 = 0 - c.S4;
				}
				c.A0 = 0 - c.S3;
				c.A1 = c.S4;
				c.RA = 0x801B893C;
				SoTN_main.ratan2(c, m);
				// The angle from ratan2 is taken as a signed halfword and clamped to −640..640,
				// and S1 later goes to the child's +30. For example, 900 becomes 640 and −700
				// becomes −640 (0xFFFFFD80).
				c.S1 = c.V0;
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < (int)641) ? 1u : 0;
				if (c.V0 != 0) {
					c.V0 = c.S1 << 16;
				} else {
					c.V0 = c.S1 << 16;
					c.S1 = 640;
					c.V0 = c.S1 << 16;
				}
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < (int)-640) ? 1u : 0;
				if (c.V0 != 0) {
					c.S1 = 0xFFFFFD80;
				}
				// The spawn also needs GetDistanceToPlayerY_rnz0 to return less than 96.
				c.RA = 0x801B8978;
				GetDistanceToPlayerY_rnz0(c, m);
				c.V0 = ((int)c.V0 < 96) ? 1u : 0;
				if (c.V0 == 0) {
					goto L_801B8638;
				}
				c.A0 = 1680;
				c.RA = 2149288332;
				PlaySfxPositional_rnz0(c, m);
				// The allocator at 0x801B088C receives a start address and an end address (start +
				// 6016). A result of 0 skips the spawn.
				c.A0 = c.S0 + 30080;
				c.A1 = c.A0 + 6016;
				c.RA = 0x801B8998;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B088C);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 28;
					goto L_801B8638;
				}
				c.A0 = 28;
				c.A1 = c.S2;
				c.A2 = c.S0;
				c.RA = 0x801B89B0;
				// The type-28 child copies the direction flag and has +2 shifted by +16 when the
				// flag is set or −16 when it is clear. Its +6 is lowered by 22, and its +36 is
				// this entity's +36 plus one.
				CreateEntityFromEntity_rnz0(c, m);
				c.V0 = pm.ReadU16(c.S2 + 20);
				pm.WriteU16(c.S0 + 20, (ushort)c.V0);
				c.V0 = pm.ReadU16(c.S2 + 20);
				if (c.V0 != 0) {
					c.V0 = pm.ReadU16(c.S0 + 2);
					c.V0 += 16;
				} else {
					c.V0 = pm.ReadU16(c.S0 + 2);
					c.V0 -= 16;
				}
				pm.WriteU16(c.S0 + 2, (ushort)c.V0);
				c.V0 = pm.ReadU16(c.S0 + 6);
				pm.WriteU16(c.S0 + 30, (ushort)c.S1);
				c.V0 -= 22;
				pm.WriteU16(c.S0 + 6, (ushort)c.V0);
				c.V0 = pm.ReadU16(c.S2 + 36);
				c.V0 += 1;
				pm.WriteU16(c.S0 + 36, (ushort)c.V0);
				goto L_801B8638;
			}
			// Step 6 animates and requests step 5 when the animation ends. The spread spawn below
			// also needs GetDistanceToPlayerY_rnz0 under 96, +86 equal to 36 and signed +82 equal
			// to 0.
			c.A0 = 2149056512;
			c.A0 += 6556;
			c.A1 = c.S2;
			c.RA = 0x801B8A1C;
			AnimateEntity_rnz0(c, m);
			if (c.V0 == 0) {
				c.A0 = 5;
				c.RA = 0x801B8A2C;
				SetStep_rnz0(c, m);
			}
			c.RA = 0x801B8A34;
			GetDistanceToPlayerY_rnz0(c, m);
			c.V0 = ((int)c.V0 < 96) ? 1u : 0;
			if (c.V0 == 0) {
				c.V0 = 36;
				goto L_801B8638;
			}
			c.V0 = 36;
			c.V1 = (uint)(short)pm.ReadU16(c.S2 + 86);
			if (c.V1 != c.V0) {
				goto L_801B8638;
			}
			c.V0 = (uint)(short)pm.ReadU16(c.S2 + 82);
			if (c.V0 != 0) {
				goto L_801B8638;
			}
			c.A0 = 1680;
			c.RA = 0x801B8A68;
			PlaySfxPositional_rnz0(c, m);
			// Three type-28 children are attempted. S1 walks a table of three halfwords, 2 bytes
			// apart, whose entries become each child's +30. A failed allocation skips that child
			// but still uses up its table entry. Each child also gets +2 shifted by ±16 and +6
			// lowered by 20.
			c.S3 = 0;
			c.S4 = 2148007936;
			c.S4 -= 22184;
			c.S1 = 2149056512;
			c.S1 += 6652;
			do {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.A0 = c.S4;
				c.A1 = c.S4 + 6016;
				c.RA = 0x801B8A88;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B088C);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 28;
				} else {
					c.A0 = 28;
					c.A1 = c.S2;
					c.A2 = c.S0;
					c.RA = 0x801B8AA0;
					CreateEntityFromEntity_rnz0(c, m);
					c.V0 = pm.ReadU16(c.S2 + 20);
					pm.WriteU16(c.S0 + 20, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S2 + 20);
					if (c.V0 != 0) {
						c.V0 = pm.ReadU16(c.S0 + 2);
						c.V0 += 16;
					} else {
						c.V0 = pm.ReadU16(c.S0 + 2);
						c.V0 -= 16;
					}
					pm.WriteU16(c.S0 + 2, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S0 + 6);
					c.V0 -= 20;
					pm.WriteU16(c.S0 + 6, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S1);
					pm.WriteU16(c.S0 + 30, (ushort)c.V0);
				}
				c.S3 += 1;
				c.V0 = ((int)c.S3 < 3) ? 1u : 0;
				if (c.V0 == 0) {
					break;
				}
				c.S1 += 2;
			} while (true);
			c.S1 += 2;
			goto L_801B8638;
			// Step 8 requests step 2 when its animation ends. When the animation word at +80
			// equals S0 (9, set by the dispatch tree) and the vertical distance is under 96, it
			// plays two sounds and spawns one type-29 child with +2 offset by ±32 according to the
			// direction flag.
			L_801B8B0C:
			c.A0 = 2149056512;
			c.A0 += 6412;
			c.A1 = c.S2;
			c.RA = 0x801B8B1C;
			AnimateEntity_rnz0(c, m);
			if (c.V0 == 0) {
				c.A0 = 2;
				c.RA = 0x801B8B2C;
				SetStep_rnz0(c, m);
			}
			c.RA = 0x801B8B34;
			GetDistanceToPlayerY_rnz0(c, m);
			c.V0 = ((int)c.V0 < 96) ? 1u : 0;
			if (c.V0 == 0) {
				goto L_801B8638;
			}
			c.V0 = pm.ReadU32(c.S2 + 80);
			if (c.V0 != c.S0) {
				goto L_801B8638;
			}
			c.A0 = 0x758;
			c.RA = 0x801B8B58;
			PlaySfxPositional_rnz0(c, m);
			c.A0 = 0x684;
			c.RA = 0x801B8B60;
			PlaySfxPositional_rnz0(c, m);
			c.A0 = 2148007936;
			c.A0 -= 22184;
			c.A1 = c.A0 + 6016;
			c.RA = 0x801B8B70;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B088C);
			c.S0 = c.V0;
			if (c.S0 == 0) {
				c.A0 = 29;
				goto L_801B8638;
			}
			c.A0 = 29;
			c.A1 = c.S2;
			c.A2 = c.S0;
			c.RA = 0x801B8B88;
			CreateEntityFromEntity_rnz0(c, m);
			c.V0 = pm.ReadU16(c.S2 + 20);
			pm.WriteU16(c.S0 + 20, (ushort)c.V0);
			c.V0 = pm.ReadU16(c.S2 + 36);
			c.V0 += 1;
			pm.WriteU16(c.S0 + 36, (ushort)c.V0);
			c.V0 = pm.ReadU16(c.S2 + 20);
			if (c.V0 != 0) {
				c.V0 = pm.ReadU16(c.S0 + 2);
				c.V0 += 32;
			} else {
				c.V0 = pm.ReadU16(c.S0 + 2);
				c.V0 -= 32;
			}
			pm.WriteU16(c.S0 + 2, (ushort)c.V0);
			c.V0 = pm.ReadU16(c.S0 + 6);
			pm.WriteU16(c.S0 + 6, (ushort)c.V0);
			goto L_801B8638;
			// In step 9, sub-state 0 waits for bit 0 of UnkCollisionFunc3_rnz0, plays 0x758 and
			// advances through L_801B8628. Sub-state 1 advances to 2 when the animation ends, and
			// sub-state 2 continues at L_801B8570.
			L_801B8360:
			c.V1 = pm.ReadU16(c.S2 + 46);
			c.V0 = 1;
			if (c.V1 == c.V0) {
				c.V0 = (c.V1 < (uint)2) ? 1u : 0;
			} else {
				c.V0 = (c.V1 < (uint)2) ? 1u : 0;
				if (c.V0 != 0) {
					if (c.V1 != 0) {
						goto L_801B8638;
					}
				} else {
					c.V0 = 2;
					if (c.V1 != c.V0) {
						goto L_801B8638;
					}
					goto L_801B8570;
				}
				c.A0 = 2149056512;
				c.A0 += 6396;
				c.RA = 0x801B8C28;
				UnkCollisionFunc3_rnz0(c, m);
				c.V0 &= 1;
				if (c.V0 == 0) {
					goto L_801B8638;
				}
				c.A0 = 0x758;
				c.RA = 0x801B8C3C;
				PlaySfxPositional_rnz0(c, m);
				c.V0 = pm.ReadU16(c.S2 + 46);
				c.V0 += 1;
				goto L_801B8628;
			}
			c.A0 = 2149056512;
			c.A0 += 6472;
			c.A1 = c.S2;
			c.RA = 2149289048;
			AnimateEntity_rnz0(c, m);
			if (c.V0 != 0) {
				goto L_801B8638;
			}
			c.A0 = 2;
			c.RA = 0x801B8C68;
			SetSubStep_rnz0(c, m);
			goto L_801B8638;
			// Sound 1881 plays whenever the low four bits of a global word are 0, which is once in
			// every 16 consecutive values of that word.
			L_801B8570:
			c.V0 = 2147745792;
			c.V0 = pm.ReadU32(c.V0 - 13928);
			c.V0 &= 15;
			if (c.V0 == 0) {
				c.A0 = 1881;
				c.RA = 0x801B8C90;
				PlaySfxPositional_rnz0(c, m);
			}
			c.A0 = 2149056512;
			c.A0 += 6488;
			c.A1 = c.S2;
			c.RA = 2149289120;
			AnimateEntity_rnz0(c, m);
			// Re-reads the bit-0x40000 flag tested at entry. Falling into L_801B8730 with the bit
			// still set keeps step 9; once it clears, step 2 starts.
			c.V0 = 2147942400;
			c.V0 = pm.ReadU32(c.V0 + 12076);
			c.V1 = 262144;
			c.V0 &= c.V1;
			// Shared exit: a non-zero V0 keeps the current step, and a zero V0 requests step 2.
			// Step 1 enters at L_801B8730_2 directly, skipping the test.
			L_801B8730:
			if (c.V0 != 0) {
				goto L_801B8638;
			}
			L_801B8730_2:
			c.A0 = 2;
			c.RA = 0x801B8CC0;
			SetStep_rnz0(c, m);
			goto L_801B8638;
			// In step 10, sub-state 0 builds a chain of drawing nodes, 1 re-applies the drawing
			// environment and arms counters, 2 runs the spawning loop, and 3 waits and then
			// finishes through 0x801B001C.
			L_801B83F0:
			c.V1 = pm.ReadU16(c.S2 + 46);
			c.V0 = 1;
			if (c.V1 == c.V0) {
				c.V0 = (c.V1 < (uint)2) ? 1u : 0;
			} else {
				c.V0 = (c.V1 < (uint)2) ? 1u : 0;
				if (c.V0 != 0) {
					if (c.V1 != 0) {
						goto L_801B8638;
					}
				} else {
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.V0 = 3;
						goto L_801B8A48;
					}
					c.V0 = 3;
					if (c.V1 != c.V0) {
						goto L_801B8638;
					}
					goto L_801B8498;
				}
				// Values of +86 from 9 to 18 are replaced by 20. The unsigned subtraction makes
				// values below 9 wrap and fail the test; for example, 5 − 9 gives 0xFFFFFFFC.
				c.V0 = pm.ReadU16(c.S2 + 86);
				c.V0 -= 9;
				c.V0 = (c.V0 < (uint)10) ? 1u : 0;
				if (c.V0 == 0) {
					c.A0 = 4;
				} else {
					c.A0 = 4;
					c.V0 = 20;
					pm.WriteU16(c.S2 + 86, (ushort)c.V0);
				}
				// A function pointer read from a fixed global word is called with A0=4 and A1=8.
				// Its sign-extended result is an index, where −1 means none: the sub-state is
				// cleared and the method leaves through the epilogue without running the tail.
				c.V0 = 2147745792;
				c.V0 = pm.ReadU32(c.V0 - 14408);
				c.A1 = 8;
				c.RA = 0x801B8D40;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = 0xFFFFFFFF;
				if (c.A0 != c.V0) {
					c.V0 = c.A0 << 1;
				} else {
					c.V0 = c.A0 << 1;
					pm.WriteU16(c.S2 + 46, 0);
					goto L_801B8B90;
				}
				// The shifts compute index × 52, as (2i + i) × 4 + i = 13i and then × 4; for
				// example, index 3 gives 156 bytes past the base. The node address goes to +124,
				// the index goes to +100, and bit 0x800000 is set in +52.
				c.V0 += c.A0;
				c.V0 = c.V0 << 2;
				c.V0 += c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936;
				c.V1 += 28652;
				c.S1 = c.V0 + c.V1;
				c.V0 = pm.ReadU32(c.S2 + 52);
				c.V1 = 8388608;
				pm.WriteU32(c.S2 + 100, c.A0);
				pm.WriteU32(c.S2 + 124, c.S1);
				c.V0 |= c.V1;
				pm.WriteU32(c.S2 + 52, c.V0);
				c.V0 = 2147745792;
				c.V0 = pm.ReadU32(c.V0 - 14340);
				c.A0 = c.S1;
				// The node is passed to another function pointer read from a global word. Its
				// result, kept in T1, is later the destination for SetDrawEnv; a 0 result ends the
				// effect through L_801B84F8.
				c.RA = 0x801B8DA4;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				c.T1 = c.V0;
				if (c.T1 == 0) {
					c.V0 = 7;
					goto L_801B84F8;
				}
				c.V0 = 7;
				pm.WriteU8(c.S1 + 7, (byte)c.V0);
				c.V0 = 15;
				pm.WriteU16(c.S1 + 38, (ushort)c.V0);
				c.V0 = pm.ReadU16(c.S2 + 48);
				if (c.V0 == 0) {
					c.A3 = c.SP + 24;
				} else {
					c.A3 = c.SP + 24;
					c.V0 = 19;
					pm.WriteU16(c.S1 + 38, (ushort)c.V0);
				}
				// The loop copies 92 bytes (five 16-byte blocks, then 12 more) from 4 bytes past
				// the pointer in a global word into SP+24. 92 bytes is the size of a libgpu
				// DRAWENV, and that stack copy is what SetDrawEnv receives.
				c.V0 = 2147942400;
				c.V0 = pm.ReadU32(c.V0 - 15492);
				pm.WriteU16(c.S1 + 50, (ushort)0);
				c.A2 = c.V0 + 4;
				c.T0 = c.V0 + 84;
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = pm.ReadU32(c.A2);
					c.V1 = pm.ReadU32(c.A2 + 4);
					c.A0 = pm.ReadU32(c.A2 + 8);
					c.A1 = pm.ReadU32(c.A2 + 12);
					pm.WriteU32(c.A3, c.V0);
					pm.WriteU32(c.A3 + 4, c.V1);
					pm.WriteU32(c.A3 + 8, c.A0);
					pm.WriteU32(c.A3 + 12, c.A1);
					c.A2 += 16;
					if (c.A2 == c.T0) {
						break;
					}
					c.A3 += 16;
				} while (true);
				c.A3 += 16;
				c.V0 = pm.ReadU32(c.A2);
				c.V1 = pm.ReadU32(c.A2 + 4);
				c.A0 = pm.ReadU32(c.A2 + 8);
				pm.WriteU32(c.A3, c.V0);
				pm.WriteU32(c.A3 + 4, c.V1);
				pm.WriteU32(c.A3 + 8, c.A0);
				c.S0 = 1;
				// Sets byte SP+48 to 1 and clears the three bytes after it. In the DRAWENV layout,
				// these are the background-clear flag and its R, G and B values.
				pm.WriteU8(c.SP + 48, (byte)c.S0);
				pm.WriteU8(c.SP + 51, 0);
				pm.WriteU8(c.SP + 50, 0);
				pm.WriteU8(c.SP + 49, 0);
				c.V0 = pm.ReadU16(c.S2 + 48);
				if (c.V0 == 0) {
					c.S3 = 256;
				} else {
					c.S3 = 256;
					c.S3 = 384;
				}
				// The halfwords at SP+16 (0, then 256 or 384, then 128 and 128) are moved into
				// SP+24..SP+31, the clip rectangle, with unaligned word reads and writes. SP+32
				// and SP+34 then set the drawing offset to (0, 256).
				c.V0 = 128;
				pm.WriteU16(c.SP + 16, 0);
				pm.WriteU16(c.SP + 18, (ushort)c.S3);
				pm.WriteU16(c.SP + 20, (ushort)c.V0);
				pm.WriteU16(c.SP + 22, (ushort)c.V0);
				c.V0 = pm.ReadWordLeft(c.V0, c.SP + 19);
				c.V0 = pm.ReadWordRight(c.V0, c.SP + 16);
				c.V1 = pm.ReadWordLeft(c.V1, c.SP + 23);
				c.V1 = pm.ReadWordRight(c.V1, c.SP + 20);
				pm.WriteWordLeft(c.SP + 27, c.V0);
				pm.WriteWordRight(c.SP + 24, c.V0);
				pm.WriteWordLeft(c.SP + 31, c.V1);
				pm.WriteWordRight(c.SP + 28, c.V1);
				c.A0 = c.T1;
				c.A1 = c.SP + 24;
				c.V0 = 256;
				pm.WriteU16(c.SP + 32, 0);
				pm.WriteU16(c.SP + 34, (ushort)c.V0);
				c.RA = 0x801B8EA0;
				SoTN_main.SetDrawEnv(c, m);
				c.S1 = pm.ReadU32(c.S1);
				c.V0 = 2147745792;
				c.V0 = pm.ReadU32(c.V0 - 14340);
				c.A0 = c.S1;
				c.RA = 0x801B8EB8;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				if (c.V0 == 0) {
					c.V0 = 7;
					goto L_801B84F8;
				}
				c.V0 = 7;
				pm.WriteU8(c.S1 + 7, (byte)c.V0);
				c.V0 = 18;
				pm.WriteU16(c.S1 + 38, (ushort)c.V0);
				c.V0 = pm.ReadU16(c.S2 + 48);
				if (c.V0 == 0) {
					c.S3 = 127;
				} else {
					c.S3 = 127;
					c.V0 = 22;
					pm.WriteU16(c.S1 + 38, (ushort)c.V0);
				}
				// Each node's first word points to the next node. The third node is remembered at
				// +164 for sub-state 2, and S3 is 127, or 255 when +48 is non-zero.
				c.V0 = 2048;
				pm.WriteU16(c.S1 + 50, (ushort)c.V0);
				c.S1 = pm.ReadU32(c.S1);
				c.V0 = pm.ReadU16(c.S2 + 48);
				if (c.V0 == 0) {
					pm.WriteU32(c.S2 + 164, c.S1);
				} else {
					pm.WriteU32(c.S2 + 164, c.S1);
					c.S3 = 255;
				}
				// The byte fields get S3 − 112 (15 or 143) and S3 (127 or 255). The halfword pairs
				// get +2 minus or plus 32 and +6 plus 40 or minus 72, spanning 64 by 112 units
				// around the entity.
				c.V1 = c.S3 - 112;
				c.V0 = 4;
				pm.WriteU8(c.S1 + 7, (byte)c.V0);
				c.V0 = 272;
				pm.WriteU16(c.S1 + 26, (ushort)c.V0);
				c.V0 = 63;
				pm.WriteU8(c.S1 + 48, (byte)c.V0);
				pm.WriteU8(c.S1 + 24, (byte)c.V0);
				c.V0 = c.S3;
				pm.WriteU8(c.S1 + 36, 0);
				pm.WriteU8(c.S1 + 12, 0);
				pm.WriteU8(c.S1 + 25, (byte)c.V1);
				pm.WriteU8(c.S1 + 13, (byte)c.V1);
				pm.WriteU8(c.S1 + 49, (byte)c.V0);
				pm.WriteU8(c.S1 + 37, (byte)c.V0);
				c.V0 = pm.ReadU16(c.S2 + 2);
				c.V1 = c.V0 - 32;
				c.V0 += 32;
				pm.WriteU16(c.S1 + 32, (ushort)c.V1);
				pm.WriteU16(c.S1 + 8, (ushort)c.V1);
				pm.WriteU16(c.S1 + 44, (ushort)c.V0);
				pm.WriteU16(c.S1 + 20, (ushort)c.V0);
				c.V0 = pm.ReadU16(c.S2 + 6);
				c.V1 = c.V0 + 40;
				c.V0 -= 72;
				pm.WriteU16(c.S1 + 46, (ushort)c.V1);
				pm.WriteU16(c.S1 + 34, (ushort)c.V1);
				pm.WriteU16(c.S1 + 22, (ushort)c.V0);
				pm.WriteU16(c.S1 + 10, (ushort)c.V0);
				c.V1 = pm.ReadU16(c.S2 + 36);
				c.V0 = 2;
				pm.WriteU16(c.S1 + 50, (ushort)c.V0);
				pm.WriteU16(c.S1 + 38, (ushort)c.V1);
				c.S1 = pm.ReadU32(c.S1);
				pm.WriteU8(c.S1 + 7, (byte)c.S0);
				c.V1 = pm.ReadU16(c.S2 + 48);
				c.V0 = 128;
				pm.WriteU8(c.S1 + 12, (byte)c.V0);
				pm.WriteU8(c.S1 + 13, (byte)c.V0);
				c.V0 = 17;
				pm.WriteU16(c.S1 + 8, 0);
				pm.WriteU8(c.S1 + 6, 0);
				pm.WriteU8(c.S1 + 5, 0);
				pm.WriteU8(c.S1 + 4, 0);
				// +10 of the next node becomes 0 or 128, depending on whether +48 is non-zero.
				c.V1 = (0u < c.V1) ? 1u : 0;
				c.S3 = c.V1 << 7;
				pm.WriteU16(c.S1 + 10, (ushort)c.S3);
				pm.WriteU16(c.S1 + 38, (ushort)c.V0);
				c.V0 = pm.ReadU16(c.S2 + 48);
				if (c.V0 == 0) {
					c.V0 = 21;
				} else {
					c.V0 = 21;
					pm.WriteU16(c.S1 + 38, (ushort)c.V0);
				}
				c.V0 = 81;
				pm.WriteU16(c.S1 + 50, (ushort)c.V0);
				// Every remaining node in the chain gets +50 = 8. The walk stops at a null next
				// pointer.
				c.S1 = pm.ReadU32(c.S1);
				if (c.S1 == 0) {
					c.V0 = 8;
				} else {
					c.V0 = 8;
					do {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						pm.WriteU16(c.S1 + 50, (ushort)c.V0);
						c.S1 = pm.ReadU32(c.S1);
					} while (c.S1 != 0);
				}
				// Afterwards, the entity's +36 becomes 16 or 20, +2 becomes 32, and +6 becomes 88
				// (or 216 when +48 is set). +22 takes a halfword from a fixed address, and bit
				// 0x08000000 of +52 is cleared through the mask 0xF7FFFFFF.
				c.V1 = pm.ReadU16(c.S2 + 48);
				c.V0 = 16;
				if (c.V1 == 0) {
					pm.WriteU16(c.S2 + 36, (ushort)c.V0);
				} else {
					pm.WriteU16(c.S2 + 36, (ushort)c.V0);
					c.V0 = 20;
					pm.WriteU16(c.S2 + 36, (ushort)c.V0);
				}
				c.V0 = pm.ReadU16(c.S2 + 48);
				if (c.V0 == 0) {
					c.S3 = 128;
				} else {
					c.S3 = 128;
					c.S3 += 128;
				}
				c.A1 = 0xF7FF0000;
				c.A1 |= 0xFFFF;
				c.V0 = 32;
				pm.WriteU16(c.S2 + 2, (ushort)c.V0);
				c.V0 = c.S3 - 40;
				pm.WriteU16(c.S2 + 6, (ushort)c.V0);
				c.A0 = 2149056512;
				c.A0 = pm.ReadU16(c.A0 + 2562);
				c.V1 = pm.ReadU16(c.S2 + 46);
				c.V0 = pm.ReadU32(c.S2 + 52);
				c.V1 += 1;
				c.V0 &= c.A1;
				pm.WriteU16(c.S2 + 22, (ushort)c.A0);
				pm.WriteU32(c.S2 + 52, c.V0);
				pm.WriteU16(c.S2 + 46, (ushort)c.V1);
				goto L_801B8638;
			}
			// Sub-state 1 reloads the node from +124, clears +86 and re-applies a drawing
			// environment built the same way but with SP+48 and SP+46 cleared. It then arms +156 =
			// 40 and +128 = 16 and falls into sub-state 2.
			c.A3 = c.SP + 24;
			c.S1 = pm.ReadU32(c.S2 + 124);
			c.V0 = 7;
			pm.WriteU16(c.S2 + 86, 0);
			pm.WriteU8(c.S1 + 7, (byte)c.V0);
			c.V0 = 2147942400;
			c.V0 = pm.ReadU32(c.V0 - 15492);
			c.T1 = pm.ReadU32(c.S1 + 16);
			c.A2 = c.V0 + 4;
			c.T0 = c.V0 + 84;
			do {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V0 = pm.ReadU32(c.A2);
				c.V1 = pm.ReadU32(c.A2 + 4);
				c.A0 = pm.ReadU32(c.A2 + 8);
				c.A1 = pm.ReadU32(c.A2 + 12);
				pm.WriteU32(c.A3, c.V0);
				pm.WriteU32(c.A3 + 4, c.V1);
				pm.WriteU32(c.A3 + 8, c.A0);
				pm.WriteU32(c.A3 + 12, c.A1);
				c.A2 += 16;
				if (c.A2 == c.T0) {
					break;
				}
				c.A3 += 16;
			} while (true);
			c.A3 += 16;
			c.V0 = pm.ReadU32(c.A2);
			c.V1 = pm.ReadU32(c.A2 + 4);
			c.A0 = pm.ReadU32(c.A2 + 8);
			pm.WriteU32(c.A3, c.V0);
			pm.WriteU32(c.A3 + 4, c.V1);
			pm.WriteU32(c.A3 + 8, c.A0);
			pm.WriteU8(c.SP + 48, 0);
			pm.WriteU8(c.SP + 46, 0);
			c.V0 = pm.ReadU16(c.S2 + 48);
			if (c.V0 == 0) {
				c.S3 = 256;
			} else {
				c.S3 = 256;
				c.S3 = 384;
			}
			c.V0 = 128;
			pm.WriteU16(c.SP + 16, 0);
			pm.WriteU16(c.SP + 18, (ushort)c.S3);
			pm.WriteU16(c.SP + 20, (ushort)c.V0);
			pm.WriteU16(c.SP + 22, (ushort)c.V0);
			c.V0 = pm.ReadWordLeft(c.V0, c.SP + 19);
			c.V0 = pm.ReadWordRight(c.V0, c.SP + 16);
			c.V1 = pm.ReadWordLeft(c.V1, c.SP + 23);
			c.V1 = pm.ReadWordRight(c.V1, c.SP + 20);
			pm.WriteWordLeft(c.SP + 27, c.V0);
			pm.WriteWordRight(c.SP + 24, c.V0);
			pm.WriteWordLeft(c.SP + 31, c.V1);
			pm.WriteWordRight(c.SP + 28, c.V1);
			c.A0 = c.T1;
			c.A1 = c.SP + 24;
			c.V0 = 256;
			pm.WriteU16(c.SP + 32, 0);
			pm.WriteU16(c.SP + 34, (ushort)c.V0);
			c.RA = 0x801B9150;
			SoTN_main.SetDrawEnv(c, m);
			c.V0 = 15;
			pm.WriteU16(c.S1 + 38, (ushort)c.V0);
			c.V0 = pm.ReadU16(c.S2 + 48);
			if (c.V0 == 0) {
				c.V1 = 16;
			} else {
				c.V1 = 16;
				c.V0 = 19;
				pm.WriteU16(c.S1 + 38, (ushort)c.V0);
			}
			c.V0 = 40;
			pm.WriteU16(c.S1 + 50, 0);
			pm.WriteU32(c.S2 + 156, c.V0);
			c.V0 = pm.ReadU16(c.S2 + 46);
			pm.WriteU16(c.S2 + 128, (ushort)c.V1);
			c.V0 += 1;
			pm.WriteU16(c.S2 + 46, (ushort)c.V0);
			// On each call, sound 0x65B plays when the global word's low three bits are 0. S4 is
			// Random_rnz0 & 63 (0..63), and S3 holds the offset from +156.
			L_801B8A48:
			c.V0 = 2147745792;
			c.V0 = pm.ReadU32(c.V0 - 13928);
			c.V0 &= 7;
			if (c.V0 == 0) {
				c.A0 = 0x65B;
				c.RA = 0x801B91AC;
				PlaySfxPositional_rnz0(c, m);
			}
			c.S1 = pm.ReadU32(c.S2 + 164);
			c.RA = 0x801B91B8;
			Random_rnz0(c, m);
			c.S4 = c.V0 & 63;
			c.V0 = 2147745792;
			c.V0 = pm.ReadU32(c.V0 - 13928);
			c.S3 = pm.ReadU32(c.S2 + 156);
			c.V0 &= 15;
			// Every 16th global value, a type-2 child is created with
			// CreateEntityFromCurrentEntity_rnz0 and placed from the stored node's halfwords +8
			// and +34, shifted by S4 and by S3 − 48, with +48 set to 3.
			if (c.V0 == 0) {
				c.A0 = 2147942400;
				c.A0 += 25304;
				c.A1 = 2148007936;
				c.A1 -= 4136;
				c.RA = 0x801B91EC;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B088C);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 2;
				} else {
					c.A0 = 2;
					c.A1 = c.S0;
					c.RA = 0x801B9200;
					CreateEntityFromCurrentEntity_rnz0(c, m);
					c.V0 = pm.ReadU16(c.S1 + 8);
					c.V0 += c.S4;
					pm.WriteU16(c.S0 + 2, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S1 + 34);
					c.V1 = 3;
					pm.WriteU16(c.S0 + 48, (ushort)c.V1);
					c.V0 += c.S3;
					c.V0 -= 48;
					pm.WriteU16(c.S0 + 6, (ushort)c.V0);
				}
			}
			// Each call also tries a type-30 child at +2 + S4 − 32 (−32..+31 around the entity)
			// and at +6 + S3 + 4. The child gets +48 = 1, +36 = 16 or 20, and +20 taken from S5.
			c.A0 = 2147942400;
			c.A0 += 25304;
			c.A1 = 2148007936;
			c.A1 -= 4136;
			c.RA = 0x801B9240;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B088C);
			c.S0 = c.V0;
			if (c.S0 == 0) {
				c.A0 = 30;
			} else {
				c.A0 = 30;
				c.A1 = c.S0;
				c.RA = 0x801B9254;
				CreateEntityFromCurrentEntity_rnz0(c, m);
				c.V0 = pm.ReadU16(c.S2 + 2);
				c.V1 = c.S4 - 32;
				c.V0 += c.V1;
				pm.WriteU16(c.S0 + 2, (ushort)c.V0);
				c.V1 = pm.ReadU16(c.S2 + 6);
				c.V0 = 1;
				pm.WriteU16(c.S0 + 48, (ushort)c.V0);
				c.V0 = 16;
				pm.WriteU16(c.S0 + 20, (ushort)c.S5);
				pm.WriteU16(c.S0 + 36, (ushort)c.V0);
				c.V1 += c.S3;
				c.V1 += 4;
				pm.WriteU16(c.S0 + 6, (ushort)c.V1);
				c.V0 = pm.ReadU16(c.S2 + 48);
				if (c.V0 == 0) {
					c.V0 = 20;
				} else {
					c.V0 = 20;
					pm.WriteU16(c.S0 + 36, (ushort)c.V0);
				}
			}
			// +128 counts 2 calls between steps, and each step lowers +156 by 2 until it drops
			// below −40; then +128 becomes 64 and the sub-state advances. Starting from 40 that
			// takes 41 steps, the first after 16 calls and the last after 16 + 40 × 2 = 96 calls.
			c.V0 = pm.ReadU16(c.S2 + 128);
			c.V0 -= 1;
			pm.WriteU16(c.S2 + 128, (ushort)c.V0);
			c.V0 <<= 16;
			if (c.V0 != 0) {
				c.V1 = 2;
				goto L_801B8638;
			}
			c.V1 = 2;
			c.V0 = pm.ReadU32(c.S2 + 156);
			pm.WriteU16(c.S2 + 128, (ushort)c.V1);
			c.V0 -= 2;
			pm.WriteU32(c.S2 + 156, c.V0);
			c.V0 = ((int)c.V0 < -40) ? 1u : 0;
			if (c.V0 == 0) {
				c.V1 = 64;
				goto L_801B8638;
			}
			c.V1 = 64;
			c.V0 = pm.ReadU16(c.S2 + 46);
			pm.WriteU16(c.S2 + 128, (ushort)c.V1);
			c.V0 += 1;
			// Common store for a new sub-state value that the branches jumping here have already
			// computed in V0.
			L_801B8628:
			pm.WriteU16(c.S2 + 46, (ushort)c.V0);
			goto L_801B8638;
			// Sub-state 3 counts +128 down from the 64 set by the previous sub-state. When it
			// reaches 0, control falls into L_801B84F8.
			L_801B8498:
			c.V0 = pm.ReadU16(c.S2 + 128);
			c.V0 -= 1;
			pm.WriteU16(c.S2 + 128, (ushort)c.V0);
			c.V0 <<= 16;
			if (c.V0 != 0) {
				goto L_801B8638;
			}
			// Ends the effect by calling 0x801B001C with the entity, then leaves through the
			// epilogue, skipping the tail fields.
			L_801B84F8:
			c.A0 = c.S2;
			c.RA = 2149290764;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B001C);
			goto L_801B8B90;
			// Step 255 prints signed +86 with FntPrint and edits it from a global halfword of
			// bits: bit 128 raises it and bit 32 lowers it. Each change happens once per press,
			// because +48 and +46 latch until their bit clears.
			L_801B83F8:
			c.A1 = (uint)(short)pm.ReadU16(c.S2 + 86);
			c.A0 = 2149253120;
			c.A0 -= 21200;
			c.RA = 2149290792;
			SoTN_main.FntPrint(c, m);
			c.V0 = 2148073472;
			c.V0 = pm.ReadU16(c.V0 + 29848);
			c.V0 &= 128;
			// While bit 128 stays set after the latch, the method goes straight to the tail, so
			// bit 32 is not checked on those calls.
			if (c.V0 != 0) {
				c.V0 = pm.ReadU16(c.S2 + 48);
				if (c.V0 != 0) {
					goto L_801B8638;
				}
				c.V0 = pm.ReadU16(c.S2 + 86);
				c.V1 = pm.ReadU16(c.S2 + 48);
				c.V0 += 1;
				c.V1 |= 1;
				pm.WriteU16(c.S2 + 86, (ushort)c.V0);
				pm.WriteU16(c.S2 + 48, (ushort)c.V1);
			} else {
				pm.WriteU16(c.S2 + 48, 0);
			}
			c.V0 = 2148073472;
			c.V0 = pm.ReadU16(c.V0 + 29848);
			c.V0 &= 32;
			if (c.V0 != 0) {
				c.V0 = pm.ReadU16(c.S2 + 46);
				if (c.V0 == 0) {
					c.V0 = pm.ReadU16(c.S2 + 86);
					c.V1 = pm.ReadU16(c.S2 + 46);
					c.V0 -= 1;
					c.V1 |= 1;
					pm.WriteU16(c.S2 + 86, (ushort)c.V0);
					pm.WriteU16(c.S2 + 46, (ushort)c.V1);
				}
			} else {
				pm.WriteU16(c.S2 + 46, 0);
			}
			// Common tail: when +86 is in 11..14 (unsigned +86 − 11 < 4; 13 gives 2, while 9
			// wraps), +16 = −18, +18 = 17, and bytes +70 and +71 are both 22. Any other value
			// gives +16 = −1, +18 = 1, +70 = 19 and +71 = 38.
			L_801B8638:
			c.V0 = pm.ReadU16(c.S2 + 86);
			c.V0 -= 11;
			c.V0 = (c.V0 < (uint)4) ? 1u : 0;
			if (c.V0 == 0) {
				c.V0 = 0xFFFFFFEE;
			} else {
				c.V0 = 0xFFFFFFEE;
				pm.WriteU16(c.S2 + 16, (ushort)c.V0);
				c.V0 = 17;
				pm.WriteU16(c.S2 + 18, (ushort)c.V0);
				c.V0 = 22;
				pm.WriteU8(c.S2 + 70, (byte)c.V0);
				goto L_801B8B90_Nop;
			}
			c.V0 = 0xFFFFFFFF;
			pm.WriteU16(c.S2 + 16, (ushort)c.V0);
			c.V0 = 1;
			pm.WriteU16(c.S2 + 18, (ushort)c.V0);
			c.V0 = 19;
			pm.WriteU8(c.S2 + 70, (byte)c.V0);
			c.V0 = 38;
			L_801B8B90_Nop:
			pm.WriteU8(c.S2 + 71, (byte)c.V0);
			// Restores RA and S0–S5 from the frame slots and releases the 168 bytes.
			L_801B8B90:
			c.RA = pm.ReadU32(c.SP + 160);
			c.S5 = pm.ReadU32(c.SP + 156);
			c.S4 = pm.ReadU32(c.SP + 152);
			c.S3 = pm.ReadU32(c.SP + 148);
			c.S2 = pm.ReadU32(c.SP + 144);
			c.S1 = pm.ReadU32(c.SP + 140);
			c.S0 = pm.ReadU32(c.SP + 136);
			c.SP += 168;
			return;
			// This branch works on S5 as its entity. It initializes from another data pointer,
			// sets +86 to 0, and picks S6 = 1536 or −1536 from the flag at +20.
			L_801BAB90:
			c.A0 = 2149056512;
			c.A0 += 2604;
			c.S6 = 1536;
			c.RA = 2149294736;
			InitializeEntity_rnz0(c, m);
			c.V0 = pm.ReadU16(c.S5 + 20);
			if (c.V0 == 0) {
				pm.WriteU16(c.S5 + 86, 0);
			} else {
				pm.WriteU16(c.S5 + 86, 0);
				c.S6 = 0xFFFFFA00;
			}
			c.V0 = c.S6 << 16;
			c.S7 = (uint)((int)c.V0 >> 16);
			c.A0 = c.S7;
			c.RA = 0x801BA2B4;
			// rsin and rcos treat 4096 as one full turn. The value at +8 is −rsin(angle) × 64 and
			// the value at +12 is −rcos(angle) × 64, and the angle itself is stored at +148.
			SoTN_main.rsin(c, m);
			c.A0 = c.S7;
			c.V0 = 0 - c.V0;
			c.V0 = c.V0 << 6;
			pm.WriteU32(c.S5 + 8, c.V0);
			c.RA = 0x801BA2C8;
			SoTN_main.rcos(c, m);
			c.A0 = 4;
			c.V0 = 0 - c.V0;
			c.V0 = c.V0 << 6;
			pm.WriteU32(c.S5 + 12, c.V0);
			pm.WriteU16(c.S5 + 148, (ushort)c.S6);
			c.V0 = 2147745792;
			c.V0 = pm.ReadU32(c.V0 - 14408);
			c.A1 = 6;
			c.RA = 0x801BA2F0;
			// Uses the same node allocation as step 10, but with A1 = 6. A result of −1 continues
			// in func_801BAB98 and returns.
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A1 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xFFFFFFFF;
			if (c.A1 == c.V0) {
				c.V0 = c.A1 << 1;
				func_801BAB98(c, m);
				return;
			}
			c.V0 = c.A1 << 1;
			c.V0 += c.A1;
			c.V0 = c.V0 << 2;
			c.V0 += c.A1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936;
			c.V1 += 28652;
			c.S4 = c.V0 + c.V1;
			c.A0 = c.S4;
			c.V0 = pm.ReadU32(c.S5 + 52);
			c.V1 = 8388608;
			pm.WriteU32(c.S5 + 100, c.A1);
			pm.WriteU32(c.S5 + 124, c.S4);
			c.V0 |= c.V1;
			pm.WriteU32(c.S5 + 52, c.V0);
			c.RA = 0x801BA340;
			UnkPolyFunc2_rnz0(c, m);
			c.S2 = 26;
			c.S1 = 368;
			c.V1 = pm.ReadU32(c.S4);
			c.V0 = 0 - c.S6;
			pm.WriteU16(c.S4 + 26, (ushort)c.S2);
			pm.WriteU16(c.S4 + 14, (ushort)c.S1);
			pm.WriteU16(c.V1 + 26, (ushort)c.V0);
			c.V0 = pm.ReadU32(c.S4);
			c.S3 = 24;
			pm.WriteU16(c.V0 + 28, (ushort)c.S3);
			c.V1 = pm.ReadU32(c.S4);
			c.V0 = 64;
			pm.WriteU16(c.V1 + 30, (ushort)c.V0);
			c.V1 = pm.ReadU32(c.S4);
			c.V0 = pm.ReadU16(c.S5 + 2);
			pm.WriteU16(c.V1 + 20, (ushort)c.V0);
			c.V1 = pm.ReadU32(c.S4);
			c.V0 = pm.ReadU16(c.S5 + 6);
			c.A0 = c.S7;
			pm.WriteU16(c.V1 + 10, (ushort)c.V0);
			c.RA = 0x801BA398;
			SoTN_main.rsin(c, m);
			// The node's +12 and +16 get −56 × rsin and −56 × rcos, computed as (v − 8v) × 8.
			c.A0 = c.S7;
			c.V1 = c.V0 << 3;
			c.V0 -= c.V1;
			c.V1 = pm.ReadU32(c.S4);
			c.V0 = c.V0 << 3;
			pm.WriteU32(c.V1 + 12, c.V0);
			c.RA = 0x801BA3B4;
			SoTN_main.rcos(c, m);
			c.V1 = c.V0 << 3;
			c.V0 -= c.V1;
			c.V1 = pm.ReadU32(c.S4);
			c.V0 = c.V0 << 3;
			pm.WriteU32(c.V1 + 16, c.V0);
			c.V0 = pm.ReadU16(c.S5 + 36);
			c.S0 = 51;
			pm.WriteU16(c.S4 + 50, (ushort)c.S0);
			pm.WriteU16(c.S4 + 38, (ushort)c.V0);
			// Two next-pointer hops reach a further node, which is prepared with
			// UnkPolyFunc2_rnz0. Its linked node's +26 ends as 2048 − S6, and the remaining work
			// continues at 0x801BA434.
			c.S4 = pm.ReadU32(c.S4);
			c.S4 = pm.ReadU32(c.S4);
			c.A0 = c.S4;
			c.RA = 0x801BA3EC;
			UnkPolyFunc2_rnz0(c, m);
			c.V0 = pm.ReadU32(c.S4);
			pm.WriteU16(c.V0 + 26, (ushort)c.S6);
			c.V0 = 2048;
			c.V1 = pm.ReadU32(c.S4);
			c.V0 -= c.S6;
			pm.WriteU16(c.S4 + 26, (ushort)c.S2);
			pm.WriteU16(c.S4 + 14, (ushort)c.S1);
			pm.WriteU16(c.V1 + 26, (ushort)c.V0);
			c.V1 = pm.ReadU32(c.S4);
			c.V0 = 16;
			pm.WriteU16(c.V1 + 28, (ushort)c.V0);
			c.V0 = pm.ReadU32(c.S4);
			pm.WriteU16(c.V0 + 30, (ushort)c.S3);
			c.V1 = pm.ReadU32(c.S4);
			c.V0 = pm.ReadU16(c.S5 + 2);
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BA434);
			return;
		}
	}
}
