/*
 * Runs one update of a step-driven entity whose block address arrives in A0 and stays in S1 for
 * the whole call; every field is reached at a fixed offset from it, some offsets negative and so
 * before the block. It first walks a linked list of nodes rooted before the block and sets each
 * node's halfword at +14 from another halfword stored before the block. Then it reads the step
 * halfword at +44, fetches a code address from a table, and jumps to the matching block; an
 * address it does not know goes to Dispatcher.Call. The blocks call collision, animation,
 * movement, sound and entity-allocation helpers, and change the step through SetStep_cat,
 * func_us_801CDDD8_cat or a direct write to +44, often with Random_cat choosing the outcome. Many
 * blocks end at one of two shared tails, and the others pass control to func_801D5A40.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled {
	public static partial class SoTN_cat {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_us_801D4744(CpuContext c, IMemory m) {
			// The memory interface is cast to PSMemory, so the caller must pass that concrete type
			// or the cast throws.
			PSMemory mem = (PSMemory)m;
			// Opens a 32-byte frame and saves S1, RA and S0 in it, so that S1 can hold the entity
			// address across the helper calls below.
			c.SP = c.SP - 32u;
			mem.WriteU32(c.SP + 20u, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 24u, c.RA);
			mem.WriteU32(c.SP + 16u, c.S0);
			// Loads the halfword stamped into every list node and the head of the list, which is
			// the word at S1-64. A null head skips the walk.
			c.V0 = mem.ReadU16(c.S1 - 166u);
			c.V1 = mem.ReadU32(c.S1 - 64u);
			// When the halfword is nonzero, each node gets it with bit 15 cleared. For example,
			// 0x8123 is written as 0x0123. When it is zero, each node gets 360.
			if (c.V0 != 0u) {
				if (c.V1 != 0u) {
					{
						// The first word of each node is the next pointer, and the walk stops at a
						// null pointer. The halfword is read again on every pass, so the value
						// stamped follows the value in memory at that moment.
						do {
							Interrupts.Poll(c, m);
							c.V0 = mem.ReadU16(c.S1 - 166u);
							c.V0 = c.V0 & 32767u;
							mem.WriteU16(c.V1 + 14u, (ushort)c.V0);
							c.V1 = mem.ReadU32(c.V1);
						} while (c.V1 != 0u);
					}
				}
			} else if (c.V1 == 0u) {
				c.V0 = 360u;
			} else {
				c.V0 = 360u;
				do {
					Interrupts.Poll(c, m);
					mem.WriteU16(c.V1 + 14u, (ushort)c.V0);
					c.V1 = mem.ReadU32(c.V1);
				} while (c.V1 != 0u);
			}
			// A step of 5 or more skips the table and goes straight to the angle tail at L5. The
			// signed compare acts like an unsigned one here, because a zero-extended halfword is
			// never negative.
			c.V1 = mem.ReadU16(c.S1 + 44u);
			c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = c.V1 << 2;
			} else {
				c.V0 = c.V1 << 2;
				// The table holds one word per step, so step 3 reads the word 12 bytes past the
				// table start.
				c.At = 2149253120u;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU32(c.At + 27916u);
				// The word from the table is a code address. A known address jumps to the local
				// block that starts there, and any other address is called through the dispatcher,
				// after which the method returns at once.
				switch (c.V0) {
					case 2149402592u: goto L0;
					case 2149402612u: goto L1;
					case 2149402688u: goto L2;
					case 2149402740u: goto L3;
					case 2149403348u: goto L6;
					case 2149403388u: goto L7;
					case 2149403436u: goto L8;
					case 2149403496u: goto L9;
					case 2149403900u: goto L11;
					case 2149404268u: goto L13;
					case 2149404344u: goto L15;
					case 2149404436u: goto L18;
					case 2149404664u: goto L19;
					case 2149404752u: goto L20;
					case 2149405044u: goto L21;
					case 2149405164u: goto L22;
					case 2149405408u: goto L23;
					case 2149405656u: goto L25;
					case 2149405812u: goto L26;
					case 2149405956u: goto L27;
					case 2149406744u: goto L29;
					case 2149406796u: goto L30;
					case 2149406840u: goto L31;
					case 2149406876u: goto L32;
					case 2149406936u: goto L33;
				}
				Dispatcher.Call(c, m, c.V0);
				return;
				// Initializes the entity from a data address, clears +60, and then falls straight
				// into the L1 block in the same call.
				L0: {
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 4800u;
					c.RA = 2149402608u;
					SoTN_cat.InitializeEntity_cat(c, m);
					mem.WriteU16(c.S1 + 60u, (ushort)0);
				}
				// When bit 0 of the collision result is set, the words at +8 and +12 and the byte
				// at +139 are cleared and the step becomes 3. Otherwise 8192 is taken off the word
				// at +12 on each call.
				L1: {
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 10232u;
					c.RA = 2149402628u;
					SoTN_cat.UnkCollisionFunc3_cat(c, m);
					c.V0 = c.V0 & 1u;
					if (c.V0 != 0u) {
						c.A0 = 3u;
						mem.WriteU32(c.S1 + 8u, 0u);
						mem.WriteU32(c.S1 + 12u, 0u);
						mem.WriteU8(c.S1 + 139u, (byte)0);
						c.RA = 2149402660u;
						SoTN_cat.SetStep_cat(c, m);
					} else {
						c.V0 = mem.ReadU32(c.S1 + 12u);
						c.V0 = c.V0 - 8192u;
						mem.WriteU32(c.S1 + 12u, c.V0);
					}
				}
				goto L5;
				// UnkCollisionFunc4_cat is called, and its result stored back into the byte at
				// +138, only when both the halfword at +46 and the byte at +139 are nonzero.
				L2: {
					c.V0 = mem.ReadU16(c.S1 + 46u);
					if (c.V0 != 0u) {
						c.V0 = mem.ReadU8(c.S1 + 139u);
						if (c.V0 != 0u) {
							c.A0 = mem.ReadU8(c.S1 + 138u);
							c.RA = 2149402732u;
							SoTN_cat.UnkCollisionFunc4_cat(c, m);
							mem.WriteU8(c.S1 + 138u, (byte)c.V0);
						}
					}
				}
				goto L5;
				// The halfword at +46 acts as a substep. A value of 0 runs the one-time setup
				// below, a value of 1 runs the countdown at L4, and any other value goes straight
				// to L5.
				L3: {
					c.V1 = mem.ReadU16(c.S1 + 46u);
					if (c.V1 == 0u) {
						c.V0 = 1u;
					} else {
						c.V0 = 1u;
						if (c.V1 == c.V0) {
							c.V0 = 2863267840u;
							goto L4;
						}
						c.V0 = 2863267840u;
						goto L5;
					}
					// Substep 0 moves on to 1, clears +60, and replaces both words at +8 and +12
					// with their negation divided by 4.
					c.V0 = mem.ReadU16(c.S1 + 46u);
					c.V1 = mem.ReadU32(c.S1 + 8u);
					mem.WriteU16(c.S1 + 60u, (ushort)0);
					c.V0 = c.V0 + 1u;
					// Adding 3 before the arithmetic right shift by 2 is done only when the value
					// is negative. This makes the division round toward zero: -5 becomes -2, which
					// shifts to -1, the same as -5/4 truncated.
					c.A0 = 0u - c.V1;
					if ((int)c.A0 >= 0) {
						mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
					} else {
						mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
						c.A0 = c.A0 + 3u;
					}
					c.V1 = mem.ReadU32(c.S1 + 12u);
					c.V0 = (uint)((int)c.A0 >> 2);
					mem.WriteU32(c.S1 + 8u, c.V0);
					c.V0 = 0u - c.V1;
					if ((int)c.V0 < 0) {
						c.V0 = c.V0 + 3u;
					}
					// When the byte at S1-30 is nonzero, both quotients are negated again. The net
					// effect then keeps the original sign and reduces the size to a quarter.
					c.V1 = mem.ReadU8(c.S1 - 30u);
					c.V0 = (uint)((int)c.V0 >> 2);
					if (c.V1 == 0u) {
						mem.WriteU32(c.S1 + 12u, c.V0);
					} else {
						mem.WriteU32(c.S1 + 12u, c.V0);
						c.V0 = mem.ReadU32(c.S1 + 8u);
						c.V1 = mem.ReadU32(c.S1 + 12u);
						c.V0 = 0u - c.V0;
						c.V1 = 0u - c.V1;
						mem.WriteU32(c.S1 + 8u, c.V0);
						mem.WriteU32(c.S1 + 12u, c.V1);
					}
				}
				goto L5;
				// Reads a global word and tests whether it is a multiple of 6. The multiply by
				// 0xAAAAAAAB with the high half shifted right 2 gives the value divided by 6, and
				// the following shifts and add rebuild six times that quotient. For example, 13
				// gives 2, then 12, so the two are not equal.
				L4: {
					c.A0 = 2147745792u;
					c.A0 = mem.ReadU32(c.A0 - 13928u);
					c.V0 = c.V0 | 43691u;
					{ ulong _r = (ulong)(uint)c.A0 * (ulong)(uint)c.V0; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); };
					c.V1 = c.HI;
					c.V1 = c.V1 >> 2;
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 1;
					// On each multiple of 6, the signed countdown at +148 drops by one.
					if (c.A0 == c.V0) {
						c.V0 = mem.ReadU16(c.S1 + 148u);
						c.V0 = c.V0 - 1u;
						mem.WriteU16(c.S1 + 148u, (ushort)c.V0);
					}
					c.A0 = mem.ReadU8(c.S1 + 138u);
					c.RA = 2149402948u;
					SoTN_cat.UnkCollisionFunc4_cat(c, m);
					c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148u);
					// When the countdown at +148 reaches zero, the substep at +46 moves past 1, so
					// L4 stops running.
					if (c.V1 != 0u) {
						mem.WriteU8(c.S1 + 138u, (byte)c.V0);
					} else {
						mem.WriteU8(c.S1 + 138u, (byte)c.V0);
						c.V0 = mem.ReadU16(c.S1 + 46u);
						c.V0 = c.V0 + 1u;
						mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
					}
				}
			}
			// Builds two differences between halfwords before the block and the entity's halfwords
			// at +6 and +2. Each is sign-extended from 16 bits, and the second is negated. Both
			// are then passed to ratan2.
			L5: {
				c.A0 = mem.ReadU16(c.S1 - 182u);
				c.V0 = mem.ReadU16(c.S1 + 6u);
				c.A1 = mem.ReadU16(c.S1 - 186u);
				c.A0 = c.A0 - c.V0;
				c.A0 = c.A0 << 16;
				c.V0 = mem.ReadU16(c.S1 + 2u);
				c.A0 = (uint)((int)c.A0 >> 16);
				c.A1 = c.A1 - c.V0;
				c.A1 = c.A1 << 16;
				c.A1 = (uint)((int)c.A1 >> 16);
				c.A1 = 0u - c.A1;
				c.RA = 2149403028u;
				SoTN_main.ratan2(c, m);
				// Adds 1024 to the ratan2 result and truncates it to a signed 16-bit value. S0
				// keeps it so that it can be fed to both rcos and rsin.
				c.S0 = c.V0 + 1024u;
				c.S0 = c.S0 << 16;
				c.S0 = (uint)((int)c.S0 >> 16);
				c.A0 = c.S0;
				c.RA = 2149403048u;
				SoTN_main.rcos(c, m);
				// The signed halfword at +148 scales each result, and the product is shifted right
				// 12. For example, 2048 times 6 is 12288, which gives 3. The cosine term goes to
				// +146 and the sine term to +144.
				c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148u);
				{ long _r = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); };
				// A0 is loaded with the value again before rsin, because the rcos call may have
				// changed A0.
				c.A0 = c.S0;
				c.V0 = c.LO;
				c.V0 = (uint)((int)c.V0 >> 12);
				mem.WriteU16(c.S1 + 146u, (ushort)c.V0);
				c.RA = 2149403080u;
				SoTN_main.rsin(c, m);
				c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148u);
				{ long _r = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); };
				c.V0 = c.LO;
				c.V0 = (uint)((int)c.V0 >> 12);
				mem.WriteU16(c.S1 + 144u, (ushort)c.V0);
			}
			c.RA = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
			return;
			// Initializes the entity from another data address, then makes a dispatcher call with
			// 79, the entity, and the address 188 bytes into it.
			L6: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 4812u;
				c.RA = 2149403364u;
				SoTN_cat.InitializeEntity_cat(c, m);
				c.A0 = 79u;
				c.A1 = c.S1;
				c.A2 = c.S1 + 188u;
				c.RA = 2149403380u;
				Dispatcher.Call(c, m, 2149309840u);
			}
			goto L27;
			// Here the step at +44 is advanced directly when bit 0 of the collision result is set,
			// rather than through a helper.
			L7: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10488u;
				c.RA = 2149403404u;
				SoTN_cat.UnkCollisionFunc3_cat(c, m);
				c.V0 = c.V0 & 1u;
				if (c.V0 != 0u) {
					c.V0 = mem.ReadU16(c.S1 + 44u);
					c.V0 = c.V0 + 1u;
					mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
				}
			}
			goto L27;
			// After one animation frame, +20 is set to the inverse of bit 0 of
			// GetSideToPlayer_cat. A horizontal distance below 112 jumps to L16, which picks a
			// random follow-up and switches to step 3.
			L8: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10424u;
				c.A1 = c.S1;
				c.RA = 2149403452u;
				SoTN_cat.AnimateEntity_cat(c, m);
				c.RA = 2149403460u;
				SoTN_cat.GetSideToPlayer_cat(c, m);
				c.V0 = c.V0 & 1u;
				c.V0 = c.V0 ^ 1u;
				mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
				c.RA = 2149403476u;
				SoTN_cat.GetDistanceToPlayerX_cat(c, m);
				c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
				if (c.V0 != 0u) {
					goto L16;
				}
			}
			goto L27;
			// The byte at +125 marks the first pass. On that pass it is only set to 1, and the
			// position nudge is skipped.
			L9: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10480u;
				c.RA = 2149403512u;
				SoTN_cat.UnkCollisionFunc2_cat(c, m);
				c.V0 = mem.ReadU8(c.S1 + 125u);
				if (c.V0 == 0u) {
					c.V0 = 1u;
					mem.WriteU8(c.S1 + 125u, (byte)c.V0);
				} else {
					c.V0 = 1u;
					// While the signed halfword at +82 is zero, the halfword at +2 moves by a
					// table entry chosen by the signed index at +86, two bytes per entry. A
					// nonzero +20 adds the entry and a zero +20 subtracts it.
					c.V0 = (uint)(short)mem.ReadU16(c.S1 + 82u);
					if (c.V0 == 0u) {
						c.V0 = mem.ReadU16(c.S1 + 20u);
						if (c.V0 != 0u) {
							c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
							c.V1 = mem.ReadU16(c.S1 + 2u);
							c.V0 = c.V0 << 1;
							c.At = 2149056512u;
							c.At = c.At + c.V0;
							c.V0 = mem.ReadU16(c.At + 10536u);
							c.V1 = c.V1 + c.V0;
							mem.WriteU16(c.S1 + 2u, (ushort)c.V1);
						} else {
							c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
							c.V1 = mem.ReadU16(c.S1 + 2u);
							c.V0 = c.V0 << 1;
							c.At = 2149056512u;
							c.At = c.At + c.V0;
							c.V0 = mem.ReadU16(c.At + 10536u);
							c.V1 = c.V1 - c.V0;
							mem.WriteU16(c.S1 + 2u, (ushort)c.V1);
						}
					}
				}
				c.A1 = mem.ReadU16(c.S1 + 20u);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10504u;
				c.RA = 2149403664u;
				// When the collider check returns zero, bit 0 of the byte at +126 is set, which
				// ends this state further down.
				SoTN_cat.CheckColliderOffsets_cat(c, m);
				if (c.V0 == 0u) {
					c.V0 = mem.ReadU8(c.S1 + 126u);
					c.V0 = c.V0 | 1u;
					mem.WriteU8(c.S1 + 126u, (byte)c.V0);
				}
				// The byte at +128 chooses one of two animation scripts, four bytes apart.
				c.V0 = mem.ReadU8(c.S1 + 128u);
				c.V0 = c.V0 << 2;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.A0 = mem.ReadU32(c.At + 10324u);
				c.A1 = c.S1;
				c.RA = 2149403720u;
				SoTN_cat.AnimateEntity_cat(c, m);
				// When AnimateEntity_cat returns zero, the nudge made above is undone in the
				// opposite direction. The loop counter in the byte at +127 then drops by one, and
				// when its low byte reaches zero the end bit at +126 is set.
				if (c.V0 == 0u) {
					c.V0 = mem.ReadU16(c.S1 + 20u);
					if (c.V0 != 0u) {
						c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
						c.V1 = mem.ReadU16(c.S1 + 2u);
						c.V0 = c.V0 << 1;
						c.At = 2149056512u;
						c.At = c.At + c.V0;
						c.V0 = mem.ReadU16(c.At + 10536u);
						c.V1 = c.V1 - c.V0;
					} else {
						c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
						c.V1 = mem.ReadU16(c.S1 + 2u);
						c.V0 = c.V0 << 1;
						c.At = 2149056512u;
						c.At = c.At + c.V0;
						c.V0 = mem.ReadU16(c.At + 10536u);
						c.V1 = c.V1 + c.V0;
					}
					mem.WriteU16(c.S1 + 2u, (ushort)c.V1);
					c.V0 = mem.ReadU8(c.S1 + 127u);
					c.V0 = c.V0 - 1u;
					mem.WriteU8(c.S1 + 127u, (byte)c.V0);
					c.V0 = c.V0 & 255u;
					if (c.V0 == 0u) {
						c.V0 = mem.ReadU8(c.S1 + 126u);
						c.V0 = c.V0 | 1u;
						mem.WriteU8(c.S1 + 126u, (byte)c.V0);
					}
				}
				// While the byte at +126 is zero, the state continues on the next call. Once it is
				// set, a new script choice (0 or 1) is stored at +128, and control enters L17 with
				// 4 as the next step.
				c.V0 = mem.ReadU8(c.S1 + 126u);
				if (c.V0 == 0u) {
					goto L27;
				}
				c.RA = 2149403880u;
				SoTN_cat.Random_cat(c, m);
				c.V0 = c.V0 & 1u;
				mem.WriteU8(c.S1 + 128u, (byte)c.V0);
				c.RA = 2149403892u;
				SoTN_cat.Random_cat(c, m);
				c.A0 = 4u;
			}
			// Shared with L16. The latest Random_cat value sets the loop count at +127 to 1 or 2,
			// and func_us_801CDDD8_cat is called with the step already loaded into A0.
			L17: {
				c.V0 = c.V0 & 1u;
				c.V0 = c.V0 + 1u;
				mem.WriteU8(c.S1 + 127u, (byte)c.V0);
				c.RA = 2149404428u;
				func_us_801CDDD8_cat(c, m);
			}
			goto L27;
			// Works like the L9 block, with three differences: it reads the table 16 bytes further
			// on, the nudge direction is reversed, and the collider check gets the inverse of +20.
			L11: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10480u;
				c.RA = 2149403916u;
				SoTN_cat.UnkCollisionFunc2_cat(c, m);
				c.V0 = (uint)(short)mem.ReadU16(c.S1 + 82u);
				if (c.V0 == 0u) {
					c.V0 = mem.ReadU16(c.S1 + 20u);
					if (c.V0 != 0u) {
						c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
						c.V1 = mem.ReadU16(c.S1 + 2u);
						c.V0 = c.V0 << 1;
						c.At = 2149056512u;
						c.At = c.At + c.V0;
						c.V0 = mem.ReadU16(c.At + 10552u);
						c.V1 = c.V1 - c.V0;
					} else {
						c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
						c.V1 = mem.ReadU16(c.S1 + 2u);
						c.V0 = c.V0 << 1;
						c.At = 2149056512u;
						c.At = c.At + c.V0;
						c.V0 = mem.ReadU16(c.At + 10552u);
						c.V1 = c.V1 + c.V0;
					}
					mem.WriteU16(c.S1 + 2u, (ushort)c.V1);
				}
				c.A1 = mem.ReadU16(c.S1 + 20u);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10504u;
				c.A1 = c.A1 ^ 1u;
				c.RA = 2149404036u;
				SoTN_cat.CheckColliderOffsets_cat(c, m);
				if (c.V0 == 0u) {
					c.V0 = mem.ReadU8(c.S1 + 126u);
					c.V0 = c.V0 | 1u;
					mem.WriteU8(c.S1 + 126u, (byte)c.V0);
				}
				c.V0 = mem.ReadU8(c.S1 + 128u);
				c.V0 = c.V0 << 2;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.A0 = mem.ReadU32(c.At + 10332u);
				c.A1 = c.S1;
				c.RA = 2149404092u;
				SoTN_cat.AnimateEntity_cat(c, m);
				if (c.V0 == 0u) {
					c.V0 = mem.ReadU8(c.S1 + 127u);
					c.V0 = c.V0 - 1u;
					mem.WriteU8(c.S1 + 127u, (byte)c.V0);
					c.V0 = c.V0 & 255u;
					if (c.V0 == 0u) {
						c.V0 = mem.ReadU8(c.S1 + 126u);
						c.V0 = c.V0 | 1u;
						mem.WriteU8(c.S1 + 126u, (byte)c.V0);
					}
				}
				// On leaving, +86 is set to 1, and +2 moves by the halfword two bytes into the
				// same table. That is the entry the indexed lookup would read for index 1, and
				// here a nonzero +20 adds it.
				c.V0 = mem.ReadU8(c.S1 + 126u);
				if (c.V0 == 0u) {
					c.V0 = 1u;
					goto L27;
				} else {
					c.V0 = 1u;
					c.V1 = mem.ReadU16(c.S1 + 20u);
					if (c.V1 == 0u) {
						mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
					} else {
						mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
						c.V0 = mem.ReadU16(c.S1 + 2u);
						c.V1 = 2149056512u;
						c.V1 = mem.ReadU16(c.V1 + 10554u);
						c.V0 = c.V0 + c.V1;
						goto L12;
					}
					c.V0 = mem.ReadU16(c.S1 + 2u);
					c.V1 = 2149056512u;
					c.V1 = mem.ReadU16(c.V1 + 10554u);
					c.V0 = c.V0 - c.V1;
					L12: ;
					mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
					// The halfword at +46 alternates the next step between 8 and 9, and it is
					// flipped after every exit. So the two steps take turns across successive
					// exits.
					c.V0 = mem.ReadU16(c.S1 + 46u);
					if (c.V0 == 0u) {
						c.A0 = 8u;
					} else {
						c.A0 = 8u;
						c.A0 = 9u;
					}
					c.RA = 2149404248u;
					func_us_801CDDD8_cat(c, m);
					c.V0 = mem.ReadU16(c.S1 + 46u);
					c.V0 = c.V0 ^ 1u;
					mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
					goto L27;
				}
			}
			// When AnimateEntity_cat returns zero, the word at +8 becomes +81920 (0x14000) if +20
			// is nonzero and -81920 (0xFFFEC000) otherwise, and the step becomes 7.
			L13: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10356u;
				c.A1 = c.S1;
				c.RA = 2149404284u;
				SoTN_cat.AnimateEntity_cat(c, m);
				if (c.V0 != 0u) {
					goto L27;
				}
				c.V0 = mem.ReadU16(c.S1 + 20u);
				if (c.V0 == 0u) {
					c.V0 = 65536u;
				} else {
					c.V0 = 65536u;
					c.V0 = c.V0 | 16384u;
					goto L14;
				}
				c.V0 = 4294836224u;
				c.V0 = c.V0 | 49152u;
				L14: ;
				mem.WriteU32(c.S1 + 8u, c.V0);
				c.A0 = 7u;
				c.RA = 2149404336u;
				func_us_801CDDD8_cat(c, m);
			}
			goto L27;
			// After the animation returns zero, +20 is updated from GetSideToPlayer_cat, and the
			// block falls into L16.
			L15: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10368u;
				c.A1 = c.S1;
				c.RA = 2149404360u;
				SoTN_cat.AnimateEntity_cat(c, m);
				if (c.V0 != 0u) {
					goto L27;
				}
				c.RA = 2149404376u;
				SoTN_cat.GetSideToPlayer_cat(c, m);
				c.V0 = c.V0 & 1u;
				c.V0 = c.V0 ^ 1u;
				mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
			}
			// The first Random_cat stores a choice of 0 or 1 at +128. The second is left in V0 for
			// L17, and the step is set to 3.
			L16: {
				c.RA = 2149404396u;
				SoTN_cat.Random_cat(c, m);
				c.V0 = c.V0 & 1u;
				mem.WriteU8(c.S1 + 128u, (byte)c.V0);
				c.RA = 2149404408u;
				SoTN_cat.Random_cat(c, m);
				c.A0 = 3u;
			}
			goto L17;
			// When the signed index at +86 is 7, the word at +8 moves 10240 toward the direction
			// in +20. When it is 12, it moves 10240 the other way.
			L18: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10480u;
				c.RA = 2149404452u;
				SoTN_cat.UnkCollisionFunc2_cat(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10340u;
				c.A1 = c.S1;
				c.RA = 2149404468u;
				SoTN_cat.AnimateEntity_cat(c, m);
				c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
				c.V0 = 7u;
				if (c.V1 != c.V0) {
					c.V0 = 12u;
				} else {
					c.V0 = 12u;
					c.V0 = mem.ReadU16(c.S1 + 20u);
					if (c.V0 != 0u) {
						c.V0 = mem.ReadU32(c.S1 + 8u);
						c.V0 = c.V0 + 10240u;
					} else {
						c.V0 = mem.ReadU32(c.S1 + 8u);
						c.V0 = c.V0 - 10240u;
					}
					mem.WriteU32(c.S1 + 8u, c.V0);
					c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
					c.V0 = 12u;
				}
				if (c.V1 == c.V0) {
					c.V0 = mem.ReadU16(c.S1 + 20u);
					if (c.V0 != 0u) {
						c.V0 = mem.ReadU32(c.S1 + 8u);
						c.V0 = c.V0 - 10240u;
					} else {
						c.V0 = mem.ReadU32(c.S1 + 8u);
						c.V0 = c.V0 + 10240u;
					}
					mem.WriteU32(c.S1 + 8u, c.V0);
				}
				// The sound is played when the low three bits of the global word are zero, which
				// happens once in every eight values.
				c.V0 = 2147745792u;
				c.V0 = mem.ReadU32(c.V0 - 13928u);
				c.V0 = c.V0 & 7u;
				if (c.V0 == 0u) {
					c.A0 = 1608u;
					c.RA = 2149404620u;
					SoTN_cat.PlaySfxPositional_cat(c, m);
				}
				// The byte at +124 is a counter that is incremented every call. When its old value
				// is 97 or more, for example 97 becoming 98, the word at +8 is cleared and the
				// step becomes 6.
				c.V0 = mem.ReadU8(c.S1 + 124u);
				c.V1 = c.V0 + 1u;
				c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
				if (c.V0 != 0u) {
					mem.WriteU8(c.S1 + 124u, (byte)c.V1);
				} else {
					mem.WriteU8(c.S1 + 124u, (byte)c.V1);
					mem.WriteU32(c.S1 + 8u, 0u);
					c.A0 = 6u;
					c.RA = 2149404656u;
					func_us_801CDDD8_cat(c, m);
				}
			}
			goto L27;
			// When the animation returns zero, the step is set to 10. The word at +80 is then
			// checked, and a value of 7 or 11 plays one of two sounds.
			L19: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10380u;
				c.A1 = c.S1;
				c.RA = 2149404680u;
				SoTN_cat.AnimateEntity_cat(c, m);
				if (c.V0 == 0u) {
					c.A0 = 10u;
					c.RA = 2149404696u;
					func_us_801CDDD8_cat(c, m);
				}
				c.V1 = mem.ReadU32(c.S1 + 80u);
				c.V0 = 7u;
				if (c.V1 != c.V0) {
					c.V0 = 11u;
				} else {
					c.V0 = 11u;
					c.A0 = 1737u;
					c.RA = 2149404720u;
					SoTN_cat.PlaySfxPositional_cat(c, m);
					c.V1 = mem.ReadU32(c.S1 + 80u);
					c.V0 = 11u;
				}
				if (c.V1 != c.V0) {
					goto L27;
				}
				c.A0 = 1735u;
				c.RA = 2149404744u;
				SoTN_cat.PlaySfxPositional_cat(c, m);
			}
			goto L27;
			L20: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10424u;
				c.A1 = c.S1;
				c.RA = 2149404768u;
				SoTN_cat.AnimateEntity_cat(c, m);
				// Computes the counter at +124 modulo 7. The magic-number multiply plus the
				// half-difference correction gives the value divided by 7, and subtracting seven
				// times that quotient leaves the remainder. So 14 gives 0 and 15 gives 1.
				c.V0 = 613548032u;
				c.A0 = mem.ReadU8(c.S1 + 124u);
				c.V0 = c.V0 | 18725u;
				{ ulong _r = (ulong)(uint)c.A0 * (ulong)(uint)c.V0; c.LO = (uint)_r; c.HI = (uint)(_r >> 32); };
				c.V0 = c.HI;
				c.V1 = c.A0 - c.V0;
				c.V1 = c.V1 >> 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 >> 2;
				c.V1 = c.V0 << 3;
				c.V1 = c.V1 - c.V0;
				c.A0 = c.A0 - c.V1;
				c.A0 = c.A0 & 255u;
				if (c.A0 == 0u) {
					c.A0 = 1736u;
					c.RA = 2149404836u;
					SoTN_cat.PlaySfxPositional_cat(c, m);
					// Allocation searches an entity range given as a start address and an end 6016
					// bytes later. A null result means no slot was free, and in that case no child
					// is set up.
					c.A0 = 2148007936u;
					c.A0 = c.A0 - 22184u;
					c.A1 = c.A0 + 6016u;
					c.RA = 2149404852u;
					SoTN_cat.AllocEntity_cat(c, m);
					c.S0 = c.V0;
					// The new slot is cleared with DestroyEntity_cat before it is set up through
					// the dispatcher with 80, this entity, and the child.
					if (c.S0 != 0u) {
						c.A0 = c.S0;
						c.RA = 2149404872u;
						SoTN_cat.DestroyEntity_cat(c, m);
						c.A0 = 80u;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 2149404888u;
						Dispatcher.Call(c, m, 2149309840u);
						// The child's word at +8 becomes 65536 + 10240*r for a Random_cat value r
						// from 0 to 7 when +20 is nonzero, and its negation otherwise. For
						// example, r=3 gives 96256.
						c.V0 = mem.ReadU16(c.S1 + 20u);
						if (c.V0 != 0u) {
							c.RA = 2149404912u;
							SoTN_cat.Random_cat(c, m);
							c.V0 = c.V0 & 7u;
							c.V1 = c.V0 << 2;
							c.V1 = c.V1 + c.V0;
							c.V1 = c.V1 << 11;
							c.V0 = 65536u;
							c.V1 = c.V1 + c.V0;
							mem.WriteU32(c.S0 + 8u, c.V1);
						} else {
							c.RA = 2149404952u;
							SoTN_cat.Random_cat(c, m);
							c.V0 = c.V0 & 7u;
							c.V1 = c.V0 << 2;
							c.V1 = c.V1 + c.V0;
							c.V1 = c.V1 << 11;
							c.V0 = 4294901760u;
							c.V0 = c.V0 - c.V1;
							mem.WriteU32(c.S0 + 8u, c.V0);
						}
						// The child's word at +12 is set to 0xFFFA4000, which is -376832, and its
						// halfword at +6 is moved up by 8.
						c.V1 = 4294574080u;
						c.V0 = mem.ReadU16(c.S0 + 6u);
						c.V1 = c.V1 | 16384u;
						mem.WriteU32(c.S0 + 12u, c.V1);
						c.V0 = c.V0 - 8u;
						mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
					}
				}
				// Same counter rule as L18. Once the old value at +124 is 97 or more, the step
				// becomes 10.
				c.V0 = mem.ReadU8(c.S1 + 124u);
				c.V1 = c.V0 + 1u;
				c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
				if (c.V0 != 0u) {
					mem.WriteU8(c.S1 + 124u, (byte)c.V1);
				} else {
					mem.WriteU8(c.S1 + 124u, (byte)c.V1);
					c.A0 = 10u;
					c.RA = 2149405036u;
					func_us_801CDDD8_cat(c, m);
				}
			}
			goto L27;
			// After facing the player, a horizontal distance of 113 or more gives an even chance
			// of step 5. A distance below 113, or the other half of that chance, sets a loop count
			// of 1 or 2 and a script choice of 0 or 1, and then chooses step 3.
			L21: {
				c.RA = 2149405052u;
				SoTN_cat.GetSideToPlayer_cat(c, m);
				c.V0 = c.V0 & 1u;
				c.V0 = c.V0 ^ 1u;
				mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
				c.RA = 2149405068u;
				SoTN_cat.GetDistanceToPlayerX_cat(c, m);
				c.V0 = (uint)((int)c.V0 < 113 ? 1 : 0);
				if (c.V0 == 0u) {
					c.RA = 2149405088u;
					SoTN_cat.Random_cat(c, m);
					c.V0 = c.V0 & 1u;
					if (c.V0 != 0u) {
						c.A0 = 5u;
						c.RA = 2149405108u;
						func_us_801CDDD8_cat(c, m);
					} else {
						c.RA = 2149405124u;
						SoTN_cat.Random_cat(c, m);
						c.V0 = c.V0 & 1u;
						c.V0 = c.V0 + 1u;
						mem.WriteU8(c.S1 + 127u, (byte)c.V0);
						c.RA = 2149405140u;
						SoTN_cat.Random_cat(c, m);
						c.A0 = 3u;
						c.V0 = c.V0 & 1u;
						mem.WriteU8(c.S1 + 128u, (byte)c.V0);
						c.RA = 2149405156u;
						func_us_801CDDD8_cat(c, m);
					}
				} else {
					c.RA = 2149405124u;
					SoTN_cat.Random_cat(c, m);
					c.V0 = c.V0 & 1u;
					c.V0 = c.V0 + 1u;
					mem.WriteU8(c.S1 + 127u, (byte)c.V0);
					c.RA = 2149405140u;
					SoTN_cat.Random_cat(c, m);
					c.A0 = 3u;
					c.V0 = c.V0 & 1u;
					mem.WriteU8(c.S1 + 128u, (byte)c.V0);
					c.RA = 2149405156u;
					func_us_801CDDD8_cat(c, m);
				}
			}
			goto L27;
			// Spawns five children, with S3 counting 0 to 4 and S2 stepping 8 bytes through a
			// table of word pairs. A failed allocation skips only that child.
			L22: {
				c.S3 = 0u;
				c.S4 = 2148007936u;
				c.S4 = c.S4 - 10152u;
				c.S2 = 0u;
				while (true) {
					Interrupts.Poll(c, m);
					c.A0 = c.S4;
					c.A1 = c.S4 + 6016u;
					c.RA = 2149405192u;
					SoTN_cat.AllocEntity_cat(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0u) {
						c.A0 = 78u;
					} else {
						c.A0 = 78u;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 2149405216u;
						SoTN_cat.MakeEntityFromId_cat(c, m);
						// Each child gets fixed values at +22, +52 and +60, the index +86 = 40+i,
						// this entity's +20, and step 13. The first word of its table pair goes to
						// +8, negated when +20 is nonzero, and the second word goes to +12.
						c.A0 = 3355443200u;
						c.V0 = 33120u;
						c.A0 = c.A0 | 8192u;
						mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
						mem.WriteU16(c.S0 + 60u, (ushort)0);
						c.V1 = mem.ReadU16(c.S1 + 20u);
						c.V0 = c.S3 + 40u;
						mem.WriteU32(c.S0 + 52u, c.A0);
						mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
						mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
						c.V0 = mem.ReadU16(c.S1 + 20u);
						if (c.V0 != 0u) {
							c.At = 2149056512u;
							c.At = c.At + c.S2;
							c.V0 = mem.ReadU32(c.At + 10568u);
							c.V0 = 0u - c.V0;
						} else {
							c.At = 2149056512u;
							c.At = c.At + c.S2;
							c.V0 = mem.ReadU32(c.At + 10568u);
						}
						mem.WriteU32(c.S0 + 8u, c.V0);
						c.At = 2149056512u;
						c.At = c.At + c.S2;
						c.V1 = mem.ReadU32(c.At + 10572u);
						c.V0 = 13u;
						mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
						mem.WriteU32(c.S0 + 12u, c.V1);
						// Only the first child (index 40) has bit 2 of its byte at +25 set and its
						// +12 lowered by 131072.
						c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86u);
						c.V0 = 40u;
						if (c.V1 != c.V0) {
							c.V1 = 4294836224u;
						} else {
							c.V1 = 4294836224u;
							c.V0 = mem.ReadU8(c.S0 + 25u);
							c.V0 = c.V0 | 4u;
							mem.WriteU8(c.S0 + 25u, (byte)c.V0);
							c.V0 = mem.ReadU32(c.S0 + 12u);
							c.V0 = c.V0 + c.V1;
							mem.WriteU32(c.S0 + 12u, c.V0);
						}
					}
					c.S3 = c.S3 + 1u;
					c.V0 = (uint)((int)c.S3 < 5 ? 1 : 0);
					if (c.V0 == 0u) {
						break;
					}
					c.S2 = c.S2 + 8u;
				}
				c.S2 = c.S2 + 8u;
			}
			goto L24;
			// Same as L22 but with four children, indexes 45 to 48, different values at +22 and
			// +52, and no special case for the first child.
			L23: {
				c.S3 = 0u;
				c.S4 = 2148007936u;
				c.S4 = c.S4 - 10152u;
				c.S2 = 0u;
				while (true) {
					Interrupts.Poll(c, m);
					c.A0 = c.S4;
					c.A1 = c.S4 + 6016u;
					c.RA = 2149405436u;
					SoTN_cat.AllocEntity_cat(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0u) {
						c.A0 = 78u;
					} else {
						c.A0 = 78u;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 2149405460u;
						SoTN_cat.MakeEntityFromId_cat(c, m);
						c.V0 = 550u;
						mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
						mem.WriteU16(c.S0 + 60u, (ushort)0);
						c.V1 = mem.ReadU16(c.S1 + 20u);
						c.V0 = 3355443200u;
						mem.WriteU32(c.S0 + 52u, c.V0);
						c.V0 = c.S3 + 45u;
						mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
						mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
						c.V0 = mem.ReadU16(c.S1 + 20u);
						if (c.V0 != 0u) {
							c.At = 2149056512u;
							c.At = c.At + c.S2;
							c.V0 = mem.ReadU32(c.At + 10568u);
							c.V0 = 0u - c.V0;
						} else {
							c.At = 2149056512u;
							c.At = c.At + c.S2;
							c.V0 = mem.ReadU32(c.At + 10568u);
						}
						mem.WriteU32(c.S0 + 8u, c.V0);
						c.At = 2149056512u;
						c.At = c.At + c.S2;
						c.V1 = mem.ReadU32(c.At + 10572u);
						c.V0 = 13u;
						mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
						mem.WriteU32(c.S0 + 12u, c.V1);
					}
					c.S3 = c.S3 + 1u;
					c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
					if (c.V0 == 0u) {
						break;
					}
					c.S2 = c.S2 + 8u;
				}
				c.S2 = c.S2 + 8u;
			}
			// Spawns one more entity through the dispatcher with argument 2 and marks its +48 with
			// 2. This entity is then destroyed with DestroyEntity_cat before the shared tail runs.
			L24: {
				c.A0 = 2148007936u;
				c.A0 = c.A0 - 10152u;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149405608u;
				SoTN_cat.AllocEntity_cat(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0u) {
					c.A0 = 2u;
				} else {
					c.A0 = 2u;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 2149405632u;
					Dispatcher.Call(c, m, 2149309840u);
					c.V0 = 2u;
					mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
				}
				c.A0 = c.S1;
				c.RA = 2149405648u;
				SoTN_cat.DestroyEntity_cat(c, m);
			}
			goto L27;
			// Each call moves the entity, adds 16384 to +12, and adds 128 to the halfword at +30.
			L25: {
				c.RA = 2149405664u;
				SoTN_cat.MoveEntity_cat(c, m);
				c.V0 = mem.ReadU32(c.S1 + 12u);
				c.V0 = c.V0 + 16384u;
				mem.WriteU32(c.S1 + 12u, c.V0);
				c.V0 = mem.ReadU16(c.S1 + 30u);
				c.V1 = mem.ReadU8(c.S1 + 124u);
				c.V0 = c.V0 + 128u;
				mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
				c.V0 = c.V1 + 1u;
				// The counter at +124 runs from 0 to 5. On the call where its old value is 5, it
				// spawns one entity and then resets to 0 whether or not allocation succeeded, so
				// spawning happens on every sixth call.
				c.V1 = (uint)((int)c.V1 < 5 ? 1 : 0);
				if (c.V1 != 0u) {
					mem.WriteU8(c.S1 + 124u, (byte)c.V0);
				} else {
					// The spawned entity's +48 is cleared, and its +2 and +6 are each moved by
					// (Random_cat & 31) - 16, a range of -16 to 15.
					mem.WriteU8(c.S1 + 124u, (byte)c.V0);
					c.A0 = 2148007936u;
					c.A0 = c.A0 - 10152u;
					c.A1 = c.A0 + 6016u;
					c.RA = 2149405728u;
					SoTN_cat.AllocEntity_cat(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0u) {
						c.A0 = 2u;
					} else {
						c.A0 = 2u;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 2149405752u;
						Dispatcher.Call(c, m, 2149309840u);
						mem.WriteU16(c.S0 + 48u, (ushort)0);
						c.RA = 2149405760u;
						SoTN_cat.Random_cat(c, m);
						c.V1 = mem.ReadU16(c.S0 + 2u);
						c.V0 = c.V0 & 31u;
						c.V1 = c.V1 - 16u;
						c.V1 = c.V1 + c.V0;
						mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
						c.RA = 2149405784u;
						SoTN_cat.Random_cat(c, m);
						c.V1 = mem.ReadU16(c.S0 + 6u);
						c.V0 = c.V0 & 31u;
						c.V1 = c.V1 - 16u;
						c.V1 = c.V1 + c.V0;
						mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
					}
					mem.WriteU8(c.S1 + 124u, (byte)0);
				}
			}
			goto L27;
			// Bit 0x80 of a global halfword increments +86 once per rise of the bit. The halfword
			// at +48 latches the rise and is cleared when the bit drops. While the bit is held,
			// this jumps straight to L27, which also skips the 0x20 check.
			L26: {
				c.V0 = 2148073472u;
				c.V0 = mem.ReadU16(c.V0 + 29840u);
				c.V0 = c.V0 & 128u;
				if (c.V0 != 0u) {
					c.V0 = mem.ReadU16(c.S1 + 48u);
					if (c.V0 != 0u) {
						goto L27;
					} else {
						c.V0 = mem.ReadU16(c.S1 + 86u);
						c.V1 = mem.ReadU16(c.S1 + 48u);
						c.V0 = c.V0 + 1u;
						c.V1 = c.V1 | 1u;
						mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
						mem.WriteU16(c.S1 + 48u, (ushort)c.V1);
					}
				} else {
					mem.WriteU16(c.S1 + 48u, (ushort)0);
				}
				// Bit 0x20 decrements +86 once per rise, and the halfword at +46 is its latch.
				c.V0 = 2148073472u;
				c.V0 = mem.ReadU16(c.V0 + 29840u);
				c.V0 = c.V0 & 32u;
				if (c.V0 != 0u) {
					c.V0 = mem.ReadU16(c.S1 + 46u);
					if (c.V0 == 0u) {
						c.V0 = mem.ReadU16(c.S1 + 86u);
						c.V1 = mem.ReadU16(c.S1 + 46u);
						c.V0 = c.V0 - 1u;
						c.V1 = c.V1 | 1u;
						mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
						mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
					}
				} else {
					mem.WriteU16(c.S1 + 46u, (ushort)0);
				}
			}
			// The unsigned compare of (+86 - 7) < 7 is true only for +86 from 7 through 13,
			// because lower values wrap to large numbers. For example, 3 - 7 becomes 0xFFFFFFFC.
			L27: {
				c.V0 = mem.ReadU16(c.S1 + 86u);
				c.V0 = c.V0 - 7u;
				// In the 7 to 13 range, the bytes at +70 and +71 become 22 and 13, and the
				// halfwords at +16 and +18 become -15 and 13. Outside that range they become 12,
				// 22, 0 and 0.
				c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
				if (c.V0 == 0u) {
					c.V0 = 22u;
				} else {
					c.V0 = 22u;
					mem.WriteU8(c.S1 + 70u, (byte)c.V0);
					c.V0 = 13u;
					mem.WriteU8(c.S1 + 71u, (byte)c.V0);
					c.V0 = 4294967281u;
					mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
					c.V0 = 13u;
					mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
					goto L28;
				}
				c.V0 = 12u;
				mem.WriteU8(c.S1 + 70u, (byte)c.V0);
				c.V0 = 22u;
				mem.WriteU8(c.S1 + 71u, (byte)c.V0);
				mem.WriteU16(c.S1 + 16u, (ushort)0);
				mem.WriteU16(c.S1 + 18u, (ushort)0);
				L28: ;
			}
			c.RA = mem.ReadU32(c.SP + 36u);
			c.S4 = mem.ReadU32(c.SP + 32u);
			c.S3 = mem.ReadU32(c.SP + 28u);
			c.S2 = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP = c.SP + 40u;
			return;
			// After initialization, +86 becomes 9 when +48 is nonzero and 1 otherwise.
			L29: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 4836u;
				c.RA = 2149406760u;
				SoTN_cat.InitializeEntity_cat(c, m);
				c.V0 = mem.ReadU16(c.S1 + 48u);
				if (c.V0 == 0u) {
					c.V0 = 9u;
				} else {
					c.V0 = 9u;
					mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
					SoTN_cat.func_801D5A40(c, m);
					return;
				}
				c.V0 = 1u;
				mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
				SoTN_cat.func_801D5A40(c, m);
				return;
			}
			// Advances to step 2 when bit 0 of the collision result is set.
			L30: {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 10640u;
				c.RA = 2149406812u;
				SoTN_cat.UnkCollisionFunc3_cat(c, m);
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0u) {
					SoTN_cat.func_801D5A40(c, m);
					return;
				}
				c.A0 = 2u;
				c.RA = 2149406832u;
				SoTN_cat.SetStep_cat(c, m);
				SoTN_cat.func_801D5A40(c, m);
				return;
			}
			// Advances to step 3 once the horizontal distance to the player falls below 80.
			L31: {
				c.RA = 2149406848u;
				SoTN_cat.GetDistanceToPlayerX_cat(c, m);
				c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
				if (c.V0 == 0u) {
					SoTN_cat.func_801D5A40(c, m);
					return;
				}
				c.A0 = 3u;
				c.RA = 2149406868u;
				SoTN_cat.SetStep_cat(c, m);
				SoTN_cat.func_801D5A40(c, m);
				return;
			}
			// The animation script is chosen by +48. When the animation returns zero, the timer
			// halfword at +128 is loaded with 64 and the step becomes 4.
			L32: {
				c.V0 = mem.ReadU16(c.S1 + 48u);
				c.V0 = c.V0 << 2;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.A0 = mem.ReadU32(c.At + 10732u);
				c.A1 = c.S1;
				c.RA = 2149406908u;
				SoTN_cat.AnimateEntity_cat(c, m);
				if (c.V0 != 0u) {
					c.V0 = 64u;
					SoTN_cat.func_801D5A40(c, m);
					return;
				}
				c.V0 = 64u;
				mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
				c.A0 = 4u;
				c.RA = 2149406928u;
				SoTN_cat.SetStep_cat(c, m);
				SoTN_cat.func_801D5A40(c, m);
				return;
			}
			// With +46 at zero and +48 nonzero, the timer at +128 counts down. When it hits zero,
			// +46 advances so the countdown stops, and a dispatcher call with 82 fires.
			L33: {
				c.V0 = mem.ReadU16(c.S1 + 46u);
				if (c.V0 == 0u) {
					c.V0 = mem.ReadU16(c.S1 + 48u);
					if (c.V0 != 0u) {
						c.V0 = mem.ReadU16(c.S1 + 128u);
						c.V0 = c.V0 - 1u;
						mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
						// Shifting left 16 tests only the low halfword. A timer of 1 reaches 0 and
						// fires, while a timer of 0 wraps to 0xFFFF and does not.
						c.V0 = c.V0 << 16;
						if (c.V0 != 0u) {
							c.A0 = 82u;
						} else {
							c.A0 = 82u;
							c.A1 = c.S1;
							c.V0 = mem.ReadU16(c.S1 + 46u);
							c.A2 = c.S1 + 188u;
							c.V0 = c.V0 + 1u;
							mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
							c.RA = 2149407020u;
							Dispatcher.Call(c, m, 2149309840u);
							c.RA = 2149407028u;
							SoTN_cat.GetSideToPlayer_cat(c, m);
							c.V0 = c.V0 & 1u;
							mem.WriteU16(c.S1 + 208u, (ushort)c.V0);
							// Unlike the other blocks, +208 takes bit 0 of GetSideToPlayer_cat
							// without inverting it. The fixed values 158 and 1 are written to +58
							// and +134.
							c.V0 = 158u;
							mem.WriteU16(c.S1 + 58u, (ushort)c.V0);
							c.V0 = 1u;
							mem.WriteU8(c.S1 + 134u, (byte)c.V0);
						}
					} else {
						c.V0 = mem.ReadU16(c.S1 + 46u);
						c.V0 = c.V0 + 1u;
						mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
					}
				}
				// The animation script is always run, chosen by +48 from a table eight bytes past
				// the one used in L32.
				c.V0 = mem.ReadU16(c.S1 + 48u);
				c.V0 = c.V0 << 2;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.A0 = mem.ReadU32(c.At + 10740u);
				c.A1 = c.S1;
				c.RA = 2149407104u;
				SoTN_cat.AnimateEntity_cat(c, m);
				SoTN_cat.func_801D5A40(c, m);
			}
		}
	}
}
