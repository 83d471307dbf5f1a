/*
 * Pickup and collision helpers that work on emulated memory through the CpuContext registers.
 * Arguments arrive in A0 to A3, and results are left in V0. Routines that call out spill RA and
 * the S registers to a frame carved below SP and reload them before returning. Most routines act
 * on the record whose address is stored at 0x800E0000 − 0x3C48, using its halfwords at +0x2 and
 * +0x6 as a position pair and its words at +0x8 and +0xC as signed rates. Terrain probes go
 * through a function pointer read from 0x800D0000 − 0x3844, which fills a buffer at SP+0x10 whose
 * first word carries hit bits.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
#pragma warning disable CS0675

namespace Recompiled;

public static partial class SoTN_mar
{
	#region Functions
	/// <summary>
	/// Sweeps a list of probe offsets from the record's position and, on the first reported hit,
	/// corrects the record's +0x2 halfword from the probe buffer. A0 points at halfword pairs and
	/// A1 holds the pair count. Each pair is added to the running position left by the previous
	/// pair, so the offsets are cumulative.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CheckFieldCollision_mar(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		c.V0 = c.A1;
		c.A1 = 0x800E0000;
		// The count was copied to V0 first, so A1 can be reused for the record pointer.
		c.A1 = a.ReadU32(c.A1 - 0x3C48);
		c.SP = c.SP - 0x58;
		a.WriteU32(c.SP + 0x50, c.RA);
		a.WriteU32(c.SP + 0x4C, c.S5);
		a.WriteU32(c.SP + 0x48, c.S4);
		a.WriteU32(c.SP + 0x44, c.S3);
		a.WriteU32(c.SP + 0x40, c.S2);
		a.WriteU32(c.SP + 0x3C, c.S1);
		a.WriteU32(c.SP + 0x38, c.S0);
		c.S3 = a.ReadU32(c.A1 + 0x8);
		// When the word at +0x8 is zero, no probe is made and the routine only restores registers.
		if (c.S3 == 0) {
			c.S0 = c.A0;
		}
		else {
			c.S0 = c.A0;
			// Shifting left and then arithmetically right by 16 keeps the low half as a signed
			// short. A count of 0xFFFF therefore reads as −1, and the loop is skipped.
			c.V0 = c.V0 << 0x10;
			c.V0 = (uint)(((int)c.V0) >> 0x10);
			c.S1 = a.ReadU16(c.A1 + 0x2);
			c.S4 = a.ReadU16(c.A1 + 0x6);
			if ((int)(c.V0) <= 0) {
				c.S2 = 0;
			}
			else {
				c.S2 = 0;
				c.S5 = c.V0;

				// Example with +0x8 positive, +0x2 = 100, +0x6 = 50 and pairs (4,3),(2,5): the
				// first probe is at (96,53) and the second at (94,58).
				do {
				Interrupts.Poll(c, m);
					// The sign of +0x8 picks the sweep direction: when negative the first offset
					// is added, otherwise it is subtracted.
					if ((int)(c.S3) < 0) {
						c.V0 = a.ReadU16(c.S0);
						c.S0 = c.S0 + 0x2;
						c.V0 = c.S1 + c.V0;
					}
					else {
						c.V0 = a.ReadU16(c.S0);
						c.S0 = c.S0 + 0x2;
						c.V0 = unchecked(c.S1 - c.V0);
					}
					c.S1 = c.V0;
					c.A0 = c.S1 << 0x10;
					c.A0 = (uint)(((int)c.A0) >> 0x10);
					// The callee fills the buffer at SP+0x10. Its first word is tested below, and
					// its halfword at +0x24 or +0x2C supplies the correction.
					c.A2 = c.SP + 0x10;
					c.A3 = 0;
					c.A1 = a.ReadU16(c.S0);
					c.V0 = 0x800D0000;
					c.V0 = a.ReadU32(c.V0 - 0x3844);
					c.A1 = c.S4 + c.A1;
					c.S4 = c.A1;
					c.A1 = c.A1 << 0x10;
					c.A1 = (uint)(((int)c.A1) >> 0x10);
					c.RA = 0x80191394;
					Dispatcher.Call(c, m, c.V0);
					c.V1 = a.ReadU32(c.SP + 0x10);
					// When bit 0x2 is clear there was no hit, so the pointer only skips the pair's
					// second halfword and the sweep continues.
					c.V0 = c.V1 & 0x2;
					if (c.V0 == 0) {
						c.S0 = c.S0 + 0x2;
					}
					else {
						c.S0 = c.S0 + 0x2;
						c.V0 = c.V1 & 0x8000;
						if (c.V0 == 0) {
							c.V0 = c.S2 << 0x10;
						}
						else {
							// When bit 0x8000 is also set, a hit on the pair at index 0 is ignored
							// and the sweep moves on. On any later pair it is handled like a plain
							// hit.
							c.V0 = c.S2 << 0x10;
							if (c.V0 == 0) {
								c.V0 = c.S2 + 0x1;
								goto block_25;
							}
							c.V0 = c.S2 + 0x1;
						}
						// The correction comes from SP+0x2C when +0x8 is negative and from SP+0x24
						// otherwise. It is added to +0x2 with 16-bit wraparound, and the sweep
						// stops.
						if ((int)(c.S3) < 0) {
							c.V0 = 0x800E0000;
							c.V0 = a.ReadU32(c.V0 - 0x3C48);
							c.A0 = a.ReadU16(c.SP + 0x2C);
						}
						else {
							c.V0 = 0x800E0000;
							c.V0 = a.ReadU32(c.V0 - 0x3C48);
							c.A0 = a.ReadU16(c.SP + 0x24);
						}
						c.V1 = a.ReadU16(c.V0 + 0x2);
						c.V1 = c.V1 + c.A0;
						a.WriteU16(c.V0 + 0x2, (ushort)c.V1);
						break;
					}
					c.V0 = c.S2 + 0x1;
					block_25:
					c.S2 = c.V0;
					// The loop continues while the signed 16-bit index stays below the count.
					c.V0 = c.V0 << 0x10;
					c.V0 = (uint)(((int)c.V0) >> 0x10);
					c.V0 = (uint)(((int)c.V0 < (int)c.S5) ? 1 : 0);
				} while (c.V0 != 0);
			}
		}
		c.RA = a.ReadU32(c.SP + 0x50);
		c.S5 = a.ReadU32(c.SP + 0x4C);
		c.S4 = a.ReadU32(c.SP + 0x48);
		c.S3 = a.ReadU32(c.SP + 0x44);
		c.S2 = a.ReadU32(c.SP + 0x40);
		c.S1 = a.ReadU32(c.SP + 0x3C);
		c.S0 = a.ReadU32(c.SP + 0x38);
		c.SP = c.SP + 0x58;
	}

	/// <summary>
	/// Tests the record at 0x800E33D8 against a box around the entity in A0, using size values in
	/// A1 and A2 and option bits in A3, and on overlap pushes the record out along one axis. V0 is
	/// 1 for a push on +0x2. For a push on +0x6, V0 is 2 or 4 when the low two bits of the word
	/// from 0x800E2F2C are zero, and 0 otherwise. V0 is 0 when there is no push.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void GetPlayerCollisionWith_mar(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		c.SP = c.SP - 0x58;
		a.WriteU32(c.SP + 0x4C, c.S5);
		c.S5 = c.A1;
		a.WriteU32(c.SP + 0x44, c.S3);
		c.S3 = c.A2;
		a.WriteU32(c.SP + 0x40, c.S2);
		a.WriteU32(c.SP + 0x48, c.S4);
		c.S4 = 0x800E0000;
		c.S4 = c.S4 + 0x33D8;
		a.WriteU32(c.SP + 0x54, c.RA);
		a.WriteU32(c.SP + 0x50, c.S6);
		a.WriteU32(c.SP + 0x3C, c.S1);
		a.WriteU32(c.SP + 0x38, c.S0);
		c.S0 = a.ReadU16(c.A0 + 0x2);
		c.T0 = a.ReadU16(c.A0 + 0x6);
		c.S6 = 0x800E0000;
		c.S6 = a.ReadU32(c.S6 + 0x2F2C);
		// Adding 0x20 and masking to 16 bits turns a signed range check into one unsigned compare.
		// The entity's +0x2 must lie in −0x20..0x120, otherwise the result is 0.
		c.V0 = c.S0 + 0x20;
		c.V0 = c.V0 & 0xFFFF;
		c.V0 = (uint)((c.V0 < 0x141) ? 1 : 0);
		if (c.V0 == 0) {
			c.S2 = c.A3;
		}
		else {
			c.S2 = c.A3;
			// The same trick is applied to +0x6, with an accepted range of −0x180..0x180.
			c.V0 = c.T0 + 0x180;
			c.V0 = c.V0 & 0xFFFF;
			c.V0 = (uint)((c.V0 < 0x301) ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = 0;
				goto block_7;
			}
			c.V0 = 0;
			c.V0 = 0x800E0000;
			// T0 becomes the record's +0x6 minus the entity's, and A1 becomes the record's +0x2
			// minus the entity's.
			c.V0 = a.ReadU16(c.V0 + 0x33DE);
			c.V0 = unchecked(c.V0 - c.T0);
			c.T0 = c.V0;
			c.V0 = 0x800E0000;
			c.V0 = a.ReadU16(c.V0 + 0x33DA);
			c.V1 = a.ReadU16(c.A0 + 0x14);
			// A nonzero halfword at entity +0x14 decides how +0x10 applies: added when set,
			// subtracted when clear. The +0x12 halfword is always subtracted from the vertical
			// difference.
			if (c.V1 == 0) {
				c.A1 = unchecked(c.V0 - c.S0);
			}
			else {
				c.A1 = unchecked(c.V0 - c.S0);
				c.V0 = a.ReadU16(c.A0 + 0x10);
				c.S0 = c.V0 + c.A1;
				goto block_11;
			}
			c.V0 = a.ReadU16(c.A0 + 0x10);
			c.S0 = unchecked(c.A1 - c.V0);
			block_11:
			c.V0 = a.ReadU16(c.A0 + 0x12);
			c.S1 = unchecked(c.T0 - c.V0);
			c.V0 = 0x800D0000;
			c.V0 = a.ReadU32(c.V0 - 0x3798);
			c.A0 = c.SP + 0x10;
			c.RA = 0x8019150C;
			Dispatcher.Call(c, m, c.V0);
			// T2 collects side bits: 0x1 when the horizontal difference is positive as a signed
			// short, and 0x2 when the vertical one is.
			c.V0 = c.S0 << 0x10;
			c.A0 = (uint)((0 < (int)c.V0) ? 1 : 0);
			c.T2 = c.A0;
			c.V0 = a.ReadU16(c.SP + 0x24);
			c.V1 = a.ReadU16(c.SP + 0x28);
			c.A1 = c.S5 + c.V0;
			c.V0 = c.S1 << 0x10;
			if ((int)(c.V0) <= 0) {
				c.A2 = c.S3 + c.V1;
			}
			else {
				c.A2 = c.S3 + c.V1;
				c.T2 = c.A0 | 0x2;
			}
			c.T1 = c.S0 + c.A1;
			c.S0 = c.T1;
			c.A3 = c.S1 + c.A2;
			c.T0 = c.A3;
			// With d the difference and s the size sum, the box overlaps when 0 ≤ d + s ≤ 2s.
			// Unsigned 16-bit compares reject negative sums because they wrap to large values.
			// Example: s = 10 and d = −12 give −2, which becomes 0xFFFE and exceeds 20, so there
			// is no contact.
			c.S5 = c.A1 << 1;
			c.V0 = c.S0 & 0xFFFF;
			c.A0 = c.S5 & 0xFFFF;
			c.V0 = (uint)((c.A0 < c.V0) ? 1 : 0);
			if (c.V0 != 0) {
				c.S3 = c.A2 << 1;
			}
			else {
				c.S3 = c.A2 << 1;
				c.V1 = c.T0 & 0xFFFF;
				c.V0 = c.S3 & 0xFFFF;
				c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
				if (c.V0 != 0) {
					c.V0 = 0;
					goto block_7;
				}
				c.V0 = 0;
				// A horizontal depth of exactly 0 skips both vertical pushes. A depth equal to 2s
				// skips only the option-0x4 push.
				c.V0 = c.T1 << 0x10;
				c.V0 = (uint)(((int)c.V0) >> 0x10);
				if (c.V0 != 0) {
					if (c.V0 == c.A0) {
						c.V0 = c.S2 & 0x4;
					}
					else {
						// Option bit 0x4 allows a push that subtracts the vertical depth from
						// +0x6. It is skipped when T2 is exactly 0x2, when the record word +0xC is
						// negative, or when the depth is 8 or more.
						c.V0 = c.S2 & 0x4;
						if (c.V0 == 0) {
							c.V1 = c.T2 & 0xFFFF;
						}
						else {
							c.V1 = c.T2 & 0xFFFF;
							c.V0 = 0x2;
							if (c.V1 == c.V0) {
								c.V0 = c.S2 & 0x2;
								goto block_48;
							}
							c.V0 = c.S2 & 0x2;
							c.V0 = a.ReadU32(c.S4 + 0xC);
							if ((int)(c.V0) < 0) {
								c.V0 = c.A3 << 0x10;
							}
							else {
								c.V0 = c.A3 << 0x10;
								c.V0 = (uint)(((int)c.V0) >> 0x10);
								c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
								if (c.V0 == 0) {
									c.V0 = c.S6 & 0x3;
								}
								else {
									c.V0 = c.S6 & 0x3;
									c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
									c.V0 = c.V0 << 0x2;
									c.A1 = 0x800F0000;
									c.A1 = c.A1 + 0x748E;
									c.V1 = a.ReadU16(c.S4 + 0x6);
									c.A2 = 0x800E0000;
									c.A2 = c.A2 + 0x2F20;
									c.V1 = unchecked(c.V1 - c.A3);
									// The same amount is subtracted from the halfword at
									// 0x800F748E, and 0x41 is ORed into the word at 0x800E2F20.
									// Both stores happen at block_54.
									a.WriteU16(c.S4 + 0x6, (ushort)c.V1);
									c.V1 = a.ReadU16(c.A1);
									c.A0 = a.ReadU32(c.A2);
									c.V1 = unchecked(c.V1 - c.A3);
									c.A0 = c.A0 | 0x41;
									goto block_54;
								}
							}
						}
						c.V0 = c.S2 & 0x2;
						// Option bit 0x2 handles the other vertical side. It needs T2 bit 0x2, and
						// when +0xC is positive it also needs option bit 0x10. The depth used is
						// 2s minus T0.
						block_48:
						if (c.V0 == 0) {
							c.V0 = c.T2 & 0x2;
						}
						else {
							c.V0 = c.T2 & 0x2;
							if (c.V0 == 0) {
								c.V0 = c.T0 << 0x10;
								goto block_53;
							}
							c.V0 = c.T0 << 0x10;
							c.V0 = a.ReadU32(c.S4 + 0xC);
							if ((int)(c.V0) <= 0) {
								c.A3 = unchecked(c.S3 - c.T0);
							}
							else {
								c.A3 = unchecked(c.S3 - c.T0);
								c.V0 = c.S2 & 0x10;
								if (c.V0 == 0) {
									c.V0 = c.T0 << 0x10;
									goto block_53;
								}
								c.V0 = c.T0 << 0x10;
							}
							c.V0 = c.A3 << 0x10;
							c.V0 = (uint)(((int)c.V0) >> 0x10);
							// Only depths below 0x10 are applied. For example, 2s = 24 and T0 = 14
							// give 10, so +0x6 and 0x800F748E both grow by 10 and 0x42 is ORed in.
							c.V0 = (uint)(((int)c.V0 < 0x10) ? 1 : 0);
							if (c.V0 == 0) {
								c.T0 = c.A3;
							}
							else {
								c.T0 = c.A3;
								c.V0 = c.S6 & 0x3;
								c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
								c.V0 = c.V0 << 0x1;
								c.A1 = 0x800F0000;
								c.A1 = c.A1 + 0x748E;
								c.V1 = a.ReadU16(c.S4 + 0x6);
								c.A2 = 0x800E0000;
								c.A2 = c.A2 + 0x2F20;
								c.V1 = c.A3 + c.V1;
								a.WriteU16(c.S4 + 0x6, (ushort)c.V1);
								c.V1 = a.ReadU16(c.A1);
								c.A0 = a.ReadU32(c.A2);
								c.V1 = c.A3 + c.V1;
								c.A0 = c.A0 | 0x42;
								goto block_54;
							}
						}
					}
				}
				c.V0 = c.T0 << 0x10;
				block_53:
				c.V1 = (uint)(((int)c.V0) >> 0x10);
				// The horizontal push is skipped, with V0 = 0, when the vertical depth is 0 or 2s,
				// or when option bit 0x1 is clear.
				if (c.V1 == 0) {
					c.V0 = c.S3 & 0xFFFF;
					goto block_60;
				}
				c.V0 = c.S3 & 0xFFFF;
				if (c.V1 == c.V0) {
					c.V0 = c.S2 & 0x1;
					goto block_60;
				}
				c.V0 = c.S2 & 0x1;
				if (c.V0 == 0) {
					c.V0 = c.T2 & 0x1;
					goto block_60;
				}
				c.V0 = c.T2 & 0x1;
				// T2 bit 0x1 chooses the side. When set, +0x2 grows by 2s minus the depth and 0x48
				// is ORed in. When clear, +0x2 shrinks by the depth and 0x44 is ORed in.
				if (c.V0 == 0) {
					c.A1 = unchecked(c.S5 - c.S0);
				}
				else {
					c.A1 = unchecked(c.S5 - c.S0);
					// With option bit 0x8 the push is capped: any amount of 3 or more becomes 2,
					// so 7 becomes 2.
					c.V0 = c.S2 & 0x8;
					if (c.V0 == 0) {
						c.S0 = c.A1;
					}
					else {
						c.S0 = c.A1;
						c.V0 = c.A1 << 16;
						c.V0 = (uint)(((int)c.V0) >> 0x10);
						c.V0 = (uint)(((int)c.V0 < 0x3) ? 1 : 0);
						if (c.V0 != 0) {
							c.V0 = 0x1;
							goto block_57;
						}
						c.V0 = 0x1;
						c.S0 = 0x2;
					}
					c.V0 = 0x1;
					block_57:
					c.A1 = 0x800F0000;
					c.A1 = c.A1 + 0x748A;
					c.V1 = a.ReadU16(c.S4 + 0x2);
					c.A2 = 0x800E0000;
					c.A2 = c.A2 + 0x2F20;
					c.V1 = c.S0 + c.V1;
					a.WriteU16(c.S4 + 0x2, (ushort)c.V1);
					c.V1 = a.ReadU16(c.A1);
					c.A0 = a.ReadU32(c.A2);
					c.V1 = c.S0 + c.V1;
					c.A0 = c.A0 | 0x48;
					goto block_54;
				}
				c.V0 = c.S2 & 0x8;
				if (c.V0 == 0) {
					c.V0 = c.S0 << 0x10;
				}
				else {
					c.V0 = c.S0 << 0x10;
					c.V0 = (uint)(((int)c.V0) >> 0x10);
					c.V0 = (uint)(((int)c.V0 < 0x3) ? 1 : 0);
					if (c.V0 != 0) {
						c.V0 = 0x1;
						goto block_59;
					}
					c.V0 = 0x1;
					c.S0 = 0x2;
				}
				c.V0 = 0x1;
				block_59:
				c.A1 = 0x800F0000;
				c.A1 = c.A1 + 0x748A;
				c.V1 = a.ReadU16(c.S4 + 0x2);
				c.A2 = 0x800E0000;
				c.A2 = c.A2 + 0x2F20;
				c.V1 = unchecked(c.V1 - c.S0);
				a.WriteU16(c.S4 + 0x2, (ushort)c.V1);
				c.V1 = a.ReadU16(c.A1);
				c.A0 = a.ReadU32(c.A2);
				c.V1 = unchecked(c.V1 - c.S0);
				c.A0 = c.A0 | 0x44;
				// Shared tail: it stores the adjusted mirror halfword at A1 and the flag word at
				// A2, then returns with the V0 chosen by the branch.
				block_54:
				a.WriteU16(c.A1, (ushort)c.V1);
				a.WriteU32(c.A2, c.A0);
				goto block_7;
			}
		}
		block_60:
		c.V0 = 0;
		block_7:
		c.RA = a.ReadU32(c.SP + 0x54);
		c.S6 = a.ReadU32(c.SP + 0x50);
		c.S5 = a.ReadU32(c.SP + 0x4C);
		c.S4 = a.ReadU32(c.SP + 0x48);
		c.S3 = a.ReadU32(c.SP + 0x44);
		c.S2 = a.ReadU32(c.SP + 0x40);
		c.S1 = a.ReadU32(c.SP + 0x3C);
		c.S0 = a.ReadU32(c.SP + 0x38);
		c.SP = c.SP + 0x58;
	}

	/// <summary>
	/// Calls PreventEntityFromRespawning_mar on the entity in A0. It then destroys the entity when
	/// bit 0x2 of the byte at 0x800F796E is clear, and otherwise rewrites it in place from its
	/// +0x30 halfword.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ReplaceBreakableWithItemDrop_mar(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		c.SP = c.SP - 0x18;
		a.WriteU32(c.SP + 0x10, c.S0);
		a.WriteU32(c.SP + 0x14, c.RA);
		c.S0 = c.A0;
		c.RA = 0x80191794;
		PreventEntityFromRespawning_mar(c, m);
		c.V0 = 0x800F0000;
		c.V0 = a.ReadU8(c.V0 + 0x796E);
		c.V0 = c.V0 & 0x2;
		if (c.V0 == 0) {
			c.A0 = c.S0;
			c.RA = 0x801917B4;
			DestroyEntity_mar(c, m);
		}
		else {
			c.V0 = a.ReadU16(c.S0 + 0x30);
			// Only the low 12 bits of +0x30 are used. Below 0x80 the value is kept, +0x26 becomes
			// 3, +0x28 gets 0x80191DA8 and +0x50/+0x52 are zeroed. At 0x80 or above, 0x80 is
			// subtracted, +0x26 becomes 0xA and +0x28 gets 0x801927BC. Example: 0x1085 masks to
			// 0x85 and is stored as 0x5.
			c.A0 = c.V0 & 0xFFF;
			c.V0 = c.A0;
			c.V1 = c.V0;
			c.V0 = (uint)((c.V1 < 0x80) ? 1 : 0);
			if (c.V0 == 0) {
				// This store is overwritten at block_16 with the same value.
				a.WriteU16(c.S0 + 0x30, (ushort)c.V1);
			}
			else {
				a.WriteU16(c.S0 + 0x30, (ushort)c.V1);
				c.V0 = 0x3;
				a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
				c.V0 = 0x80190000;
				c.V0 = c.V0 + 0x1DA8;
				a.WriteU32(c.S0 + 0x28, c.V0);
				a.WriteU16(c.S0 + 0x52, (ushort)0);
				a.WriteU16(c.S0 + 0x50, (ushort)0);
				goto block_16;
			}
			c.V1 = unchecked(c.A0 - 0x80);
			c.V0 = 0xA;
			a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
			c.V0 = 0x80190000;
			c.V0 = c.V0 + 0x27BC;
			a.WriteU32(c.S0 + 0x28, c.V0);
			block_16:
			c.V0 = 0x10;
			a.WriteU16(c.S0 + 0x30, (ushort)c.V1);
			a.WriteU8(c.S0 + 0x6D, (byte)c.V0);
			a.WriteU16(c.S0 + 0x2C, (ushort)0);
		}
		c.RA = a.ReadU32(c.SP + 0x14);
		c.S0 = a.ReadU32(c.SP + 0x10);
		c.SP = c.SP + 0x18;
	}

	/// <summary>
	/// While +0xC is non-negative, the signed step at +0x88 is added to the word at +0x84, and the
	/// sum is copied to +0x8. The step is reversed when the sum hits exactly 0x10000 or −0x10000.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PrizeDropFall_mar(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		c.A0 = 0x800E0000;
		c.A0 = a.ReadU32(c.A0 - 0x3C48);
		c.V0 = a.ReadU32(c.A0 + 0xC);
		if ((int)(c.V0) >= 0) {
			c.V0 = (uint)((short)a.ReadU16(c.A0 + 0x88));
			c.V1 = a.ReadU32(c.A0 + 0x84);
			c.V1 = c.V0 + c.V1;
			c.V0 = 0x10000;
			a.WriteU32(c.A0 + 0x84, c.V1);
			// Example: a step of 0x800 starting from 0 reaches 0x10000 after 32 calls, the step
			// becomes −0x800, and the sum then runs down to −0x10000. Reversal needs an exact
			// match.
			if (c.V1 == c.V0) {
				a.WriteU32(c.A0 + 0x8, c.V1);
			}
			else {
				a.WriteU32(c.A0 + 0x8, c.V1);
				c.V0 = 0xFFFF0000;
				if (c.V1 != c.V0) {
					goto block_2;
				}
			}
			c.V0 = a.ReadU16(c.A0 + 0x88);
			c.V0 = unchecked(0 - c.V0);
			a.WriteU16(c.A0 + 0x88, (ushort)c.V0);
			block_2:
			c.A0 = 0x800E0000;
			c.A0 = a.ReadU32(c.A0 - 0x3C48);
		}
		c.V1 = a.ReadU32(c.A0 + 0xC);
		// +0xC grows by 0x2000 only while it is below 0x4000, so it stays under 0x6000. For
		// example, 0x3000 becomes 0x5000, after which it no longer changes.
		c.V0 = (uint)(((int)c.V1 < 0x4000) ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = c.V1 + 0x2000;
			return;
		}
		c.V0 = c.V1 + 0x2000;
		a.WriteU32(c.A0 + 0xC, c.V0);
	}

	/// <summary>
	/// Probes terrain around the record and moves it. The low half of A0 selects between two paths:
	/// MoveEntity_mar plus FallEntity_mar, or MoveEntity_mar plus PrizeDropFall_mar.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PrizeDropFall2_mar(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		c.V1 = 0x800E0000;
		c.V1 = a.ReadU32(c.V1 - 0x3C48);
		c.SP = c.SP - 0x40;
		a.WriteU32(c.SP + 0x3C, c.RA);
		a.WriteU32(c.SP + 0x38, c.S0);
		c.V0 = a.ReadU32(c.V1 + 0x8);
		// Only while +0x8 is negative is a probe made at +0x6 minus 7. A hit in bit 0x1 or 0x4
		// clears +0xC.
		if ((int)(c.V0) >= 0) {
			c.S0 = c.A0;
		}
		else {
			c.S0 = c.A0;
			c.A2 = c.SP + 0x10;
			c.A3 = 0;
			c.A0 = (uint)((short)a.ReadU16(c.V1 + 0x2));
			c.A1 = (uint)((short)a.ReadU16(c.V1 + 0x6));
			c.V0 = 0x800D0000;
			c.V0 = a.ReadU32(c.V0 - 0x3844);
			c.A1 = c.A1 - 0x7;
			c.RA = 0x80191904;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = a.ReadU32(c.SP + 0x10);
			c.V0 = c.V0 & 0x5;
			if (c.V0 == 0) {
				c.A2 = c.SP + 0x10;
				goto block_3;
			}
			c.A2 = c.SP + 0x10;
			c.V0 = 0x800E0000;
			c.V0 = a.ReadU32(c.V0 - 0x3C48);
			a.WriteU32(c.V0 + 0xC, 0);
		}
		// The second probe, at +0x6 plus 7, is always made, and its result word decides the rest.
		c.A2 = c.SP + 0x10;
		block_3:
		c.V0 = 0x800E0000;
		c.V0 = a.ReadU32(c.V0 - 0x3C48);
		c.A3 = 0;
		c.A0 = (uint)((short)a.ReadU16(c.V0 + 0x2));
		c.A1 = (uint)((short)a.ReadU16(c.V0 + 0x6));
		c.V0 = 0x800D0000;
		c.V0 = a.ReadU32(c.V0 - 0x3844);
		c.A1 = c.A1 + 0x7;
		c.RA = 0x80191954;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.S0 & 0xFFFF;
		// With nonzero A0 and no hit, the record moves and falls. On a hit both +0x8 and +0xC are
		// zeroed. Then bit 0x4 adds 0x2000 to the word at +0x4; otherwise the halfword at SP+0x28
		// is added to +0x6.
		if (c.V0 != 0) {
			c.V0 = a.ReadU32(c.SP + 0x10);
			c.V0 = c.V0 & 0x5;
			if (c.V0 == 0) {
				c.RA = 0x8019197C;
				MoveEntity_mar(c, m);
				c.RA = 0x80191984;
				FallEntity_mar(c, m);
			}
			else {
				c.A0 = 0x800E0000;
				c.A0 = a.ReadU32(c.A0 - 0x3C48);
				a.WriteU32(c.A0 + 0x8, 0);
				a.WriteU32(c.A0 + 0xC, 0);
				c.V0 = a.ReadU32(c.SP + 0x10);
				c.V0 = c.V0 & 0x4;
				if (c.V0 != 0) {
					c.V0 = a.ReadU32(c.A0 + 0x4);
					c.V0 = c.V0 + 0x2000;
					a.WriteU32(c.A0 + 0x4, c.V0);
				}
				else {
					c.V0 = a.ReadU16(c.A0 + 0x6);
					c.V1 = a.ReadU16(c.SP + 0x28);
					c.V0 = c.V0 + c.V1;
					a.WriteU16(c.A0 + 0x6, (ushort)c.V0);
				}
			}
		}
		else {
			// With zero A0, a hit does nothing. Otherwise the record moves and PrizeDropFall_mar
			// applies its step and fall.
			c.V0 = a.ReadU32(c.SP + 0x10);
			c.V0 = c.V0 & 0x5;
			if (c.V0 == 0) {
				c.RA = 0x801919FC;
				MoveEntity_mar(c, m);
				c.RA = 0x80191A04;
				PrizeDropFall_mar(c, m);
			}
		}
		c.RA = a.ReadU32(c.SP + 0x3C);
		c.S0 = a.ReadU32(c.SP + 0x38);
		c.SP = c.SP + 0x40;
	}

	/// <summary>
	/// Calls the pointer from 0x800D0000 − 0x3824 with A0 = 0x67A. It then adds a signed byte from
	/// the table at 0x80180F94, indexed by A0's low half, to the word at 0x800F7BA8 and clamps the
	/// result to the word at 0x800F7BAC.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CollectHeart_mar(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		c.SP = c.SP - 0x18;
		a.WriteU32(c.SP + 0x10, c.S0);
		c.S0 = c.A0;
		c.V0 = 0x800D0000;
		c.V0 = a.ReadU32(c.V0 - 0x3824);
		a.WriteU32(c.SP + 0x14, c.RA);
		c.A0 = 0x67A;
		c.RA = 0x80191A38;
		Dispatcher.Call(c, m, c.V0);
		c.A1 = 0x800F0000;
		c.A1 = c.A1 + 0x7BA8;
		c.S0 = c.S0 & 0xFFFF;
		c.At = 0x80180000;
		c.At = c.At + c.S0;
		c.V0 = (uint)((sbyte)a.ReadU8(c.At + 0xF94));
		c.V1 = a.ReadU32(c.A1);
		c.A0 = 0x800F0000;
		c.A0 = a.ReadU32(c.A0 + 0x7BAC);
		c.V0 = c.V0 + c.V1;
		a.WriteU32(c.A1, c.V0);
		// Only the upper bound is enforced. With a byte of 5, a count of 48 and a limit of 50, the
		// sum 53 is cut to 50. A negative byte simply lowers the count.
		c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
		if (c.V0 != 0) {
			a.WriteU32(c.A1, c.A0);
		}
		c.A0 = 0x800E0000;
		c.A0 = a.ReadU32(c.A0 - 0x3C48);
		c.RA = 0x80191A84;
		// The destroyed record is the one whose pointer sits at 0x800E0000 − 0x3C48, not anything
		// derived from the A0 index.
		DestroyEntity_mar(c, m);
		c.RA = a.ReadU32(c.SP + 0x14);
		c.S0 = a.ReadU32(c.SP + 0x10);
		c.SP = c.SP + 0x18;
	}

	/// <summary>
	/// Index A0 minus 2, scaled by 4, selects entries in two word tables. The entry at 0x80180F04
	/// is the amount, and the entry at 0x80180EDC is passed to BottomCornerText_mar with A1 = 1.
	/// Index 2 uses offset 0, and index 5 uses offset 12.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CollectGold_mar(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		c.SP = c.SP - 0x20;
		a.WriteU32(c.SP + 0x10, c.S0);
		c.S0 = c.A0;
		c.V0 = 0x800D0000;
		c.V0 = a.ReadU32(c.V0 - 0x3824);
		c.A0 = 0x6A9;
		a.WriteU32(c.SP + 0x18, c.RA);
		a.WriteU32(c.SP + 0x14, c.S1);
		c.RA = 0x80191ABC;
		Dispatcher.Call(c, m, c.V0);
		c.S0 = unchecked(c.S0 - 0x2);
		c.A1 = 0xF0000;
		c.A0 = 0x800F0000;
		c.A0 = c.A0 + 0x7BF0;
		c.S0 = c.S0 & 0xFFFF;
		// S1 keeps the scaled offset for the second table lookup made after the calls below.
		c.S1 = c.S0 << 0x2;
		c.V0 = a.ReadU32(c.A0);
		c.At = 0x80180000;
		c.At = c.At + c.S1;
		c.V1 = a.ReadU32(c.At + 0xF04);
		// The limit 0xF423F is 999999, and a total above it is clamped by the signed compare.
		c.A1 = c.A1 | 0x423F;
		c.V0 = c.V0 + c.V1;
		a.WriteU32(c.A0, c.V0);
		c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
		if (c.V0 != 0) {
			a.WriteU32(c.A0, c.A1);
		}
		// When the word at 0x800F7410 is nonzero, the pointer from 0x800D0000 − 0x384C is called
		// with the word at 0x800F7414, and the first word is then cleared.
		c.S0 = 0x800F0000;
		c.S0 = c.S0 + 0x7410;
		c.V0 = a.ReadU32(c.S0);
		if (c.V0 != 0) {
			c.A0 = 0x800F0000;
			c.A0 = a.ReadU32(c.A0 + 0x7414);
			c.V0 = 0x800D0000;
			c.V0 = a.ReadU32(c.V0 - 0x384C);
			c.RA = 0x80191B34;
			Dispatcher.Call(c, m, c.V0);
			a.WriteU32(c.S0, 0);
		}
		c.At = 0x80180000;
		c.At = c.At + c.S1;
		c.A0 = a.ReadU32(c.At + 0xEDC);
		c.A1 = 0x1;
		c.RA = 0x80191B4C;
		BottomCornerText_mar(c, m);
		c.A0 = 0x800E0000;
		c.A0 = a.ReadU32(c.A0 - 0x3C48);
		c.RA = 0x80191B5C;
		DestroyEntity_mar(c, m);
		c.RA = a.ReadU32(c.SP + 0x18);
		c.S1 = a.ReadU32(c.SP + 0x14);
		c.S0 = a.ReadU32(c.SP + 0x10);
		c.SP = c.SP + 0x20;
	}
	#endregion
}
