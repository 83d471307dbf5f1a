/*
 * Runs the per-frame logic for one puff entity and the stage-wide entity update loops over a
 * shared CpuContext of MIPS-style registers and a PSMemory view of RAM.
 * EntityExplosionPuffOpaque_are drives a state machine stored in the entity record passed in A0,
 * calling InitializeEntity_are, MoveEntity_are, AnimateEntity_are and DestroyEntity_are.
 * Random_are advances a global seed. Update_are_Impl and UpdateStageEntities_are walk one fixed
 * array of 188-byte records, decide per record whether to call the update pointer at offset 40,
 * and clear two fields after each call. Update_are and HitDetection_are run a widescreen pre-hook
 * first and continue to their body only when it returns true.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
	public static partial class SoTN_are
	{
		/// <summary>
		/// Keeps the entity pointer in S1 throughout. The state halfword at +44 indexes a table of
		/// addresses, and the sub-step counter at +46 gates one-time setup inside a state. Five
		/// known targets run inline, and any other target is handed to Dispatcher.Call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityExplosionPuffOpaque_are(CpuContext c, IMemory m)
		{
			PSMemory rdram = (PSMemory)m;
			// Uses a 32-byte frame with S0 at +16, S1 at +20 and RA at +24, which the epilogue
			// reloads.
			c.SP = c.SP - 32;
			rdram.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A0;
			rdram.WriteU32(c.SP + 24, c.RA);
			rdram.WriteU32(c.SP + 16, c.S0);
			c.V1 = rdram.ReadU16(c.S1 + 44);
			// Only states 0 to 4 do any work. A larger state falls straight to the epilogue.
			c.V0 = c.V1 < 5 ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = c.V1 << 2;
			} else {
				c.V0 = c.V1 << 2;
				c.At = 0x801B0000;
				c.At = c.At + c.V0;
				// Each table entry is 4 bytes, so state 2 reads the word at 0x801B0000 + 21252 +
				// 8.
				c.V0 = rdram.ReadU32(c.At + 21252);
				// These flags select the shared tail. moveAndAnimate moves, then animates, then
				// destroys when the animation returns 0. destroy on its own destroys without
				// moving.
				bool moveAndAnimate = false;
				bool destroy = false;
				switch (c.V0) {
					case 0x801B8378:
						c.A0 = 0x80180000;
						c.A0 = c.A0 + 2724;
						c.RA = 0x801B8388;
						InitializeEntity_are(c, m);
						// The low 4 bits of the parameter at +48 pick a 12-byte row at 0x80180FB8,
						// since index*3 is shifted left by 2. For example, index 2 gives row
						// address 0x80180FB8 + 24.
						c.A0 = rdram.ReadU16(c.S1 + 48);
						c.V0 = 0x80180000;
						c.V0 = c.V0 + 0xFB8;
						c.A0 = c.A0 & 0xf;
						c.V1 = c.A0 << 1;
						c.V1 = c.V1 + c.A0;
						c.V1 = c.V1 << 2;
						c.V1 = c.V1 + c.V0;
						c.V0 = rdram.ReadU16(c.V1 + 4);
						// The row's halfword at +4 plus 0x2E0 goes to +22. The byte at +6 goes to
						// +24, the halfwords at +0 and +2 go to +84 and +90, and the word at +8
						// goes to +128, which becomes the animation pointer for later
						// AnimateEntity_are calls.
						c.V0 = c.V0 + 0x2e0;
						rdram.WriteU16(c.S1 + 22, (ushort)c.V0);
						c.V0 = rdram.ReadU8(c.V1 + 6);
						rdram.WriteU8(c.S1 + 24, (byte)c.V0);
						c.V0 = rdram.ReadU16(c.V1);
						rdram.WriteU16(c.S1 + 84, (ushort)c.V0);
						c.V0 = rdram.ReadU16(c.V1 + 2);
						rdram.WriteU16(c.S1 + 90, (ushort)c.V0);
						c.V0 = rdram.ReadU32(c.V1 + 8);
						c.V1 = rdram.ReadU16(c.S1 + 48);
						// The next state is the row index plus 1. Index 0 leads to state 1, and an
						// index of 4 or more yields a state of 5 or more, where nothing runs.
						c.A0 = c.A0 + 1;
						rdram.WriteU16(c.S1 + 44, (ushort)c.A0);
						rdram.WriteU32(c.S1 + 128, c.V0);
						// A nonzero high byte of +48 is copied to +36. When it is zero, +36 keeps
						// whatever InitializeEntity_are left there.
						c.V0 = c.V1 & 0xff00;
						if (c.V0 == 0) {
							c.V0 = c.V0 >> 8;
						} else {
							c.V0 = c.V0 >> 8;
							rdram.WriteU16(c.S1 + 36, (ushort)c.V0);
						}
						// Any nonzero bit among bits 4 to 7 of +48 overrides +22 with 0x819F, byte
						// +24 with 0x10 and +20 with 1.
						c.V0 = rdram.ReadU16(c.S1 + 48);
						c.V0 = c.V0 & 0xf0;
						if (c.V0 == 0) {
							c.V0 = 0x819f;
						} else {
							c.V0 = 0x819f;
							rdram.WriteU16(c.S1 + 22, (ushort)c.V0);
							c.V0 = 0x10;
							rdram.WriteU8(c.S1 + 24, (byte)c.V0);
							c.V0 = 1;
							rdram.WriteU16(c.S1 + 20, (ushort)c.V0);
						}
						break;
					// On sub-step 0 only, this stores 0xFFFF2000 (signed -57344) in the word at
					// +12 and advances the sub-step. Every frame then moves and animates.
					case 0x801B842C:
						c.V0 = rdram.ReadU16(c.S1 + 46);
						c.V1 = 0xffff0000;
						if (c.V0 == 0) {
							c.V0 = rdram.ReadU16(c.S1 + 46);
							c.V1 = c.V1 | 0x2000;
							rdram.WriteU32(c.S1 + 12, c.V1);
							c.V0 = c.V0 + 1;
							rdram.WriteU16(c.S1 + 46, (ushort)c.V0);
						}
						moveAndAnimate = true;
						break;
					// Animates using the pointer at +128 before anything else. Later work depends
					// on sub-step +46.
					case 0x801B8454:
						c.A0 = rdram.ReadU32(c.S1 + 128);
						c.A1 = c.S1;
						c.RA = 0x801B8460;
						AnimateEntity_are(c, m);
						// A zero return from AnimateEntity_are ends the puff.
						if (c.V0 == 0) {
							c.V0 = 1;
							destroy = true;
						} else {
							c.V0 = 1;
							c.V1 = rdram.ReadU16(c.S1 + 46);
							// In sub-step 1, the counter advances only once the halfword at +80
							// equals 5.
							if (c.V1 == c.V0) {
								c.V0 = unchecked((int)c.V1) < 2 ? 1u : 0u;
								c.V1 = rdram.ReadU16(c.S1 + 80);
								c.V0 = 5;
								if (c.V1 == c.V0) {
									c.V0 = rdram.ReadU16(c.S1 + 46);
									c.V0 = c.V0 + 1;
									rdram.WriteU16(c.S1 + 46, (ushort)c.V0);
								}
							} else {
								// Sub-step is unsigned 16-bit, so "below 2 and not 1" means 0.
								// That case sets byte +25 to 8 and byte +108 to 128, then
								// advances.
								c.V0 = unchecked((int)c.V1) < 2 ? 1u : 0u;
								if (c.V0 != 0) {
									c.V0 = 8;
									if (c.V1 == 0) {
										rdram.WriteU8(c.S1 + 25, (byte)c.V0);
										c.V0 = rdram.ReadU16(c.S1 + 46);
										c.V1 = 128;
										rdram.WriteU8(c.S1 + 108, (byte)c.V1);
										c.V0 = c.V0 + 1;
										rdram.WriteU16(c.S1 + 46, (ushort)c.V0);
									}
								} else {
									c.V0 = 2;
									if (c.V1 == c.V0) {
										c.V0 = rdram.ReadU8(c.S1 + 108);
										// Adding 252 to a byte subtracts 4 modulo 256, so +108
										// runs 128, 124 and so on each frame while in sub-step 2.
										// Sub-steps of 3 or more do nothing here.
										c.V0 = c.V0 + 252;
										rdram.WriteU8(c.S1 + 108, (byte)c.V0);
									}
								}
							}
						}
						break;
					// On sub-step 0 this sets bit 0x4 of byte +25 and adjusts the angle at +132
					// according to the mode byte at +136. It then derives velocity words at +8 and
					// +12 from the speed byte at +137.
					case 0x801B84F0:
						c.V0 = rdram.ReadU16(c.S1 + 46);
						if (c.V0 == 0) {
							c.V0 = rdram.ReadU8(c.S1 + 25);
							c.V1 = rdram.ReadU8(c.S1 + 136);
							c.V0 = c.V0 | 0x4;
							rdram.WriteU8(c.S1 + 25, (byte)c.V0);
							c.V0 = 1;
							// In mode 1, a speed of 4 or more loses 3 (added as 253 in 8 bits) and
							// the angle loses 2048.
							if (c.V1 == c.V0) {
								c.V0 = 2;
								c.V0 = rdram.ReadU8(c.S1 + 137);
								c.V0 = c.V0 < 4 ? 1u : 0u;
								c.A0 = 0x92490000;
								if (c.V0 == 0) {
									c.V0 = rdram.ReadU8(c.S1 + 137);
									c.V1 = rdram.ReadU16(c.S1 + 132);
									c.V0 = c.V0 + 253;
									c.V1 = c.V1 - 2048;
									rdram.WriteU8(c.S1 + 137, (byte)c.V0);
									rdram.WriteU16(c.S1 + 132, (ushort)c.V1);
								}
							} else {
								c.V0 = 2;
								c.A0 = 0x92490000;
								// In mode 2, the angle gains speed*192, computed as (v*2+v)<<6. A
								// speed of 5 adds 960.
								if (c.V1 == c.V0) {
									c.V0 = rdram.ReadU8(c.S1 + 137);
									c.V1 = c.V0 << 1;
									c.V1 = c.V1 + c.V0;
									c.V0 = rdram.ReadU16(c.S1 + 132);
									c.V1 = c.V1 << 6;
									c.V0 = c.V0 + c.V1;
									rdram.WriteU16(c.S1 + 132, (ushort)c.V0);
								}
							}
							c.V0 = rdram.ReadU8(c.S1 + 137);
							c.A0 = c.A0 | 0x2493;
							// V1 = speed*320, built as (v*4+v)<<6. S0 then becomes ((HI of V1
							// times 0x92492493, signed) + V1) >> 4, minus V1's sign bit. Traced
							// for a speed of 4: V1 = 1280, HI = -549, (731 >> 4) = 45, so S0 = 45.
							c.V1 = c.V0 << 2;
							c.V1 = c.V1 + c.V0;
							c.V1 = c.V1 << 6;
							long timsMulTemp0 = unchecked((long)((int)c.V1) * (long)((int)c.A0));
							c.LO = unchecked((uint)(timsMulTemp0));
							c.HI = unchecked((uint)(timsMulTemp0 >> 32));
							c.V0 = rdram.ReadU16(c.S1 + 132);
							// The angle is kept to 12 bits (0 to 4095) before it is stored at +132
							// and +30. The sign-extended copy in A0 therefore stays non-negative
							// for rsin.
							c.V0 = c.V0 & 0xfff;
							rdram.WriteU16(c.S1 + 132, (ushort)c.V0);
							c.A0 = unchecked((uint)((int)(short)rdram.ReadU16(c.S1 + 132)));
							rdram.WriteU16(c.S1 + 30, (ushort)c.V0);
							// S0 is callee-saved, so the scaled speed survives both the rsin and
							// the rcos call.
							c.S0 = c.HI;
							c.S0 = c.S0 + c.V1;
							c.S0 = unchecked((uint)(((int)c.S0) >> 4));
							c.V1 = unchecked((uint)(((int)c.V1) >> 31));
							c.S0 = c.S0 - c.V1;
							c.RA = 0x801B85C4;
							SoTN_main.rsin(c, m);
							// Word +8 becomes S0 times rsin(angle). Word +12 becomes the negated
							// S0 times rcos(angle). Only the low 32 bits of each product are kept.
							long timsMulTemp1 = unchecked((long)((int)c.S0) * (long)((int)c.V0));
							c.LO = unchecked((uint)(timsMulTemp1));
							c.HI = unchecked((uint)(timsMulTemp1 >> 32));
							c.A0 = unchecked((uint)((int)(short)rdram.ReadU16(c.S1 + 132)));
							c.V0 = c.LO;
							rdram.WriteU32(c.S1 + 8, c.V0);
							c.RA = 0x801B85D8;
							SoTN_main.rcos(c, m);
							long timsMulTemp2 = unchecked((long)((int)c.S0) * (long)((int)c.V0));
							c.LO = unchecked((uint)(timsMulTemp2));
							c.HI = unchecked((uint)(timsMulTemp2 >> 32));
							c.V0 = rdram.ReadU16(c.S1 + 46);
							c.V0 = c.V0 + 1;
							rdram.WriteU16(c.S1 + 46, (ushort)c.V0);
							c.V0 = c.LO;
							c.V0 = 0 - c.V0;
							rdram.WriteU32(c.S1 + 12, c.V0);
						}
						// Once halfword +80 reaches 13, both +8 and +12 lose a quarter of
						// themselves each frame. Negatives get +3 before the shift so the quarter
						// rounds toward zero: 10 becomes 8, and -10 gives (-7>>2) = -2, so it also
						// becomes -8.
						c.V0 = rdram.ReadU16(c.S1 + 80);
						c.V0 = c.V0 < 13 ? 1u : 0u;
						if (c.V0 == 0) {
							c.V1 = rdram.ReadU32(c.S1 + 8);
							if (unchecked((int)c.V1) >= 0) {
								c.V0 = c.V1;
							} else {
								c.V0 = c.V1;
								c.V0 = c.V1 + 3;
							}
							c.V0 = unchecked((uint)(((int)c.V0) >> 2));
							c.A0 = rdram.ReadU32(c.S1 + 12);
							c.V0 = c.V1 - c.V0;
							rdram.WriteU32(c.S1 + 8, c.V0);
							if (unchecked((int)c.A0) >= 0) {
								c.V0 = c.A0;
							} else {
								c.V0 = c.A0;
								c.V0 = c.A0 + 3;
							}
							c.V0 = unchecked((uint)(((int)c.V0) >> 2));
							c.V0 = c.A0 - c.V0;
							rdram.WriteU32(c.S1 + 12, c.V0);
						}
						moveAndAnimate = true;
						break;
					// On sub-step 0 only, this applies random setup and then advances. Every frame
					// moves and animates.
					case 0x801B864C:
						c.V0 = rdram.ReadU16(c.S1 + 46);
						if (c.V0 == 0) {
							c.RA = 0x801B8664;
							Random_are(c, m);
							c.V1 = 0xffff0000;
							c.V1 = c.V1 | 0x4000;
							rdram.WriteU32(c.S1 + 12, c.V1);
							// V1 is reread after Random_are because that call overwrites V1. The
							// random low bit is what goes to +20.
							c.V1 = rdram.ReadU16(c.S1 + 46);
							c.V0 = c.V0 & 0x1;
							rdram.WriteU16(c.S1 + 20, (ushort)c.V0);
							// Also stores 0xC0 at +26 and sets bit 0x1 of byte +25. The word at
							// +12 was just set to 0xFFFF4000, which is signed -49152.
							c.V0 = 0xc0;
							rdram.WriteU16(c.S1 + 26, (ushort)c.V0);
							c.V0 = rdram.ReadU8(c.S1 + 25);
							c.V1 = c.V1 + 1;
							c.V0 = c.V0 | 0x1;
							rdram.WriteU8(c.S1 + 25, (byte)c.V0);
							rdram.WriteU16(c.S1 + 46, (ushort)c.V1);
						}
						moveAndAnimate = true;
						break;
					default:
						// Addresses not handled inline are called through the dispatcher, and the
						// method returns right after.
						Dispatcher.Call(c, m, c.V0);
						return;
				}
				// The shared tail reloads the animation pointer from +128, since MoveEntity_are
				// may change A0 and A1.
				if (moveAndAnimate) {
					c.RA = 0x801B86A0;
					MoveEntity_are(c, m);
					c.A0 = rdram.ReadU32(c.S1 + 128);
					c.A1 = c.S1;
					c.RA = 0x801B86AC;
					AnimateEntity_are(c, m);
					destroy = c.V0 == 0;
				}
				if (destroy) {
					c.A0 = c.S1;
					c.RA = 0x801B86BC;
					DestroyEntity_are(c, m);
				}
			}
			c.RA = rdram.ReadU32(c.SP + 24);
			c.S1 = rdram.ReadU32(c.SP + 20);
			c.S0 = rdram.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
			return;
		}

		/// <summary>
		/// Advances the 32-bit seed at 0x800978B8 as seed*0x01010101+1, built from the shift-add
		/// steps (seed*257, then *65537). The top byte is returned in V0. A seed of 1 becomes
		/// 0x01010102 and returns 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Random_are(CpuContext c, IMemory m)
		{
			PSMemory rdram = (PSMemory)m;
			c.V1 = 0x80090000;
			c.V1 = rdram.ReadU32(c.V1 + 0x78B8);
			c.V0 = c.V1 << 8;
			c.V0 = c.V0 + c.V1;
			c.V1 = c.V0 << 16;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.At = 0x80090000;
			rdram.WriteU32(c.At + 0x78B8, c.V0);
			c.V0 = c.V0 >> 24;
			return;
		}

		/// <summary>
		/// When the pre-hook returns false, the normal update is skipped entirely.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Update_are(CpuContext c, IMemory m)
		{
			if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m))
				return;
			Update_are_Impl(c, m);
		}

		/// <summary>
		/// Ticks down global timers, then walks every entity record and calls its update routine
		/// when its flags allow it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Update_are_Impl(CpuContext c, IMemory m)
		{
			PSMemory rdram = (PSMemory)m;
			c.SP = c.SP - 40;
			c.A0 = 0;
			c.A2 = 0x801D0000;
			c.A2 = c.A2 + 24892;
			c.A1 = 65535;
			rdram.WriteU32(c.SP + 32, c.RA);
			rdram.WriteU32(c.SP + 28, c.S1);
			rdram.WriteU32(c.SP + 24, c.S0);
			// (index<<16) >> 15 turns the 16-bit index into a byte offset, so index 3 reads offset
			// 6 of the timer array at 0x801D0000+24892.
			c.V0 = c.A0 << 16;
			while (true) {
				Interrupts.Poll(c, m);
				c.V0 = unchecked((uint)(((int)c.V0) >> 15));
				c.V1 = c.V0 + c.A2;
				c.V0 = rdram.ReadU16(c.V1);
				if (c.V0 == 0) {
					c.V0 = c.A0 + 1;
				} else {
					c.V0 = c.A0 + 1;
					c.V0 = rdram.ReadU16(c.V1);
					// Adding 65535 and keeping 16 bits subtracts 1. Timers already at 0 are
					// skipped, so they stay at 0.
					c.V0 = c.V0 + c.A1;
					rdram.WriteU16(c.V1, (ushort)c.V0);
					c.V0 = c.A0 + 1;
				}
				c.A0 = c.V0;
				c.V0 = c.V0 << 16;
				c.V0 = unchecked((uint)(((int)c.V0) >> 16));
				// The index is rechecked as a signed 16-bit value, so exactly indices 0 to 31 are
				// visited.
				c.V0 = unchecked((int)c.V0) < 32 ? 1u : 0u;
				if (c.V0 == 0) {
					break;
				}
				c.V0 = c.A0 << 16;
			}
			c.V0 = c.A0 << 16;
			c.V1 = 0x80090000;
			c.V1 = c.V1 + 29712;
			c.V0 = rdram.ReadU32(c.V1);
			// The countdown at 0x80097410 is left alone at 0. Otherwise it is decremented, and
			// reaching exactly 0 calls the pointer at 0x80040000-14412 with A0 from 0x80097414.
			if (c.V0 == 0) {
				c.V0 = c.V0 - 1;
			} else {
				c.V0 = c.V0 - 1;
				if (c.V0 != 0) {
					rdram.WriteU32(c.V1, c.V0);
				} else {
					rdram.WriteU32(c.V1, c.V0);
					c.A0 = 0x80090000;
					c.A0 = rdram.ReadU32(c.A0 + 29716);
					c.V0 = 0x80040000;
					c.V0 = rdram.ReadU32(c.V0 - 14412);
					c.RA = 0x801B87A8;
					Dispatcher.Call(c, m, c.V0);
				}
			}
			// Records run from 0x800762D8 up to, but not including, 0x8007EFD8 in 188-byte steps,
			// which is 192 records. S0 sits 72 bytes past S1, so S0-32 is +40, S0-28 is +44 and
			// S0-20 is the flags word at +52.
			c.S1 = 0x80070000;
			c.S1 = c.S1 + 25304;
			c.V0 = 0x80080000;
			c.V0 = c.V0 - 4136;
			c.V0 = c.S1 < c.V0 ? 1u : 0u;
			if (c.V0 == 0) {
				c.S0 = c.S1 + 72;
			} else {
				c.S0 = c.S1 + 72;
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = rdram.ReadU32(c.S0 - 32);
					// Records whose update pointer at +40 is zero are skipped.
					if (c.V0 != 0) {
						bool runUpdate = true;
						c.V0 = rdram.ReadU16(c.S0 - 28);
						// A record in state 0 runs without any of the checks below.
						if (c.V0 != 0) {
							bool destroy = false;
							c.A1 = rdram.ReadU32(c.S0 - 20);
							// With flag bit 31 set, positions +2 and +6 are biased and compared as
							// unsigned 16-bit values. Without bit 0x40000000 the limits are
							// x+128<513 and y+128<481; with it they are x+64<385 and y+64<353. For
							// example, x=-100 gives 28 and is kept, while x=400 gives 528 and is
							// destroyed.
							if (unchecked((int)c.A1) >= 0) {
								c.V0 = 0x2000000;
							} else {
								c.V0 = 0x2000000;
								c.V0 = 0x40000000;
								c.V0 = c.A1 & c.V0;
								c.A0 = rdram.ReadU16(c.S0 - 70);
								c.V1 = rdram.ReadU16(c.S0 - 66);
								if (c.V0 == 0) {
									c.V0 = c.A0 + 64;
									c.V0 = c.A0 + 128;
									c.V0 = c.V0 & 0xFFFF;
									c.V0 = (c.V0 < 513) ? 1u : 0u;
									if (c.V0 == 0) {
										c.V0 = c.V1 + 128;
										destroy = true;
									} else {
										c.V0 = c.V1 + 128;
										c.V0 = c.V0 & 0xFFFF;
										c.V0 = (c.V0 < 481) ? 1u : 0u;
										destroy = c.V0 == 0;
										c.V0 = 0x2000000;
									}
								} else {
									c.V0 = c.A0 + 64;
									c.V0 = c.V0 & 0xFFFF;
									c.V0 = (c.V0 < 385) ? 1u : 0u;
									if (c.V0 == 0) {
										c.V0 = c.V1 + 64;
										destroy = true;
									} else {
										c.V0 = c.V1 + 64;
										c.V0 = c.V0 & 0xFFFF;
										c.V0 = (c.V0 < 353) ? 1u : 0u;
										destroy = c.V0 == 0;
										c.V0 = 0x2000000;
									}
								}
							}
							if (!destroy) {
								// With flag 0x2000000, the record is destroyed when (+6 plus the
								// halfword at 0x80070000+12434) exceeds (the halfword at
								// 0x80070000+12456)*256+128, compared as signed 16-bit values.
								c.V0 = c.A1 & c.V0;
								if (c.V0 != 0) {
									c.V0 = c.A1 & 0xf;
									c.V0 = rdram.ReadU16(c.S0 - 66);
									c.A0 = 0x80070000;
									c.A0 = rdram.ReadU16(c.A0 + 12434);
									c.V1 = 0x80070000;
									c.V1 = rdram.ReadU16(c.V1 + 12456);
									c.V0 = c.V0 + c.A0;
									c.V1 = c.V1 << 8;
									c.V1 = c.V1 + 128;
									c.V0 = c.V0 << 16;
									c.V0 = unchecked((uint)(((int)c.V0) >> 16));
									c.V1 = c.V1 << 16;
									c.V1 = unchecked((uint)(((int)c.V1) >> 16));
									c.V1 = (unchecked((int)(c.V1)) < unchecked((int)(c.V0))) ? 1u : 0u;
									destroy = c.V1 != 0;
								}
								c.V0 = c.A1 & 0xf;
							}
							if (destroy) {
								c.A0 = c.S1;
								c.RA = 0x801B88A8;
								DestroyEntity_are(c, m);
								runUpdate = false;
							} else {
								// A nonzero low nibble in the flags picks a halfword for +22 from
								// the table at 0x80184018, indexed by (byte +73)*2 plus flag bit
								// 0. The step only runs while the nibble is nonzero, so
								// decrementing the flag word never borrows into higher bits.
								if (c.V0 == 0) {
									c.V1 = c.A1 & 1;
								} else {
									c.V1 = c.A1 & 1;
									c.V0 = rdram.ReadU8(c.S0 + 1);
									c.V0 = c.V0 << 1;
									c.V0 = c.V0 | c.V1;
									c.V0 = c.V0 << 1;
									c.V1 = rdram.ReadU32(c.S0 - 20);
									c.At = 0x80180000;
									c.At = c.At + c.V0;
									c.V0 = rdram.ReadU16(c.At + 4120);
									c.V1 = c.V1 - 1;
									rdram.WriteU32(c.S0 - 20, c.V1);
									c.V1 = c.V1 & 15;
									if (c.V1 != 0) {
										rdram.WriteU16(c.S0 - 50, (ushort)c.V0);
									} else {
										// When the nibble reaches 0, +22 takes the halfword saved
										// at +106 instead, and +106 is cleared.
										rdram.WriteU16(c.S0 - 50, (ushort)c.V0);
										c.V0 = rdram.ReadU16(c.S0 + 34);
										rdram.WriteU16(c.S0 + 34, (ushort)0);
										rdram.WriteU16(c.S0 - 50, (ushort)c.V0);
									}
								}
								// Flag 0x20000000 without 0x10000000 skips the update, without
								// destroying the record, outside the narrower window x+64<385,
								// y+64<353.
								c.V0 = 0x20000000;
								c.V0 = c.A1 & c.V0;
								if (c.V0 == 0) {
									c.V0 = 0x10000000;
								} else {
									c.V0 = 0x10000000;
									c.V0 = c.A1 & c.V0;
									if (c.V0 == 0) {
										c.V0 = rdram.ReadU16(c.S0 - 70);
										c.V0 = c.V0 + 64;
										c.V0 = c.V0 & 0xFFFF;
										c.V0 = (c.V0 < 385) ? 1u : 0u;
										if (c.V0 == 0) {
											runUpdate = false;
										} else {
											c.V0 = rdram.ReadU16(c.S0 - 66);
											c.V0 = c.V0 + 64;
											c.V0 = c.V0 & 0xFFFF;
											c.V0 = (c.V0 < 353) ? 1u : 0u;
											runUpdate = c.V0 != 0;
										}
									}
								}
								if (runUpdate) {
									// A nonzero signed halfword at +88 is decremented each frame.
									// While it is nonzero, the update runs only if flag 0x100000
									// is set.
									c.V0 = unchecked((uint)((short)rdram.ReadU16(c.S0 + 16)));
									if (c.V0 == 0) {
										c.V1 = c.V0;
									} else {
										c.V1 = c.V0;
										c.V0 = c.V1 - 1;
										rdram.WriteU16(c.S0 + 16, (ushort)c.V0);
										c.V0 = 0x100000;
										c.V0 = c.A1 & c.V0;
										runUpdate = c.V0 != 0;
									}
								}
								if (runUpdate) {
									c.V0 = 0x80090000;
									// While the word at 0x80097404 is nonzero, records run if they
									// have flag 0x2000 or 0x100. Otherwise they need flag 0x200
									// and a word at 0x8003C8C4 that is a multiple of 4.
									c.V0 = rdram.ReadU32(c.V0 + 29692);
									if (c.V0 == 0) {
										c.V0 = c.A1 & 8448;
									} else {
										c.V0 = c.A1 & 8448;
										if (c.V0 != 0) {
											c.V0 = c.A1 & 512;
										} else {
											c.V0 = c.A1 & 512;
											if (c.V0 == 0) {
												runUpdate = false;
											} else {
												c.V0 = 0x80040000;
												c.V0 = rdram.ReadU32(c.V0 - 14140);
												c.V0 = c.V0 & 3;
												runUpdate = c.V0 == 0;
											}
										}
									}
								}
							}
						}
						if (runUpdate) {
							// Stores the record address at 0x80070000-15432 and passes it in A0 to
							// the update pointer. Afterwards, halfword +68 and byte +72 are
							// cleared.
							c.V0 = rdram.ReadU32(c.S0 - 32);
							c.At = 0x80070000;
							rdram.WriteU32(c.At - 15432, c.S1);
							c.A0 = c.S1;
							c.RA = 0x801B89C8;
							Dispatcher.Call(c, m, c.V0);
							rdram.WriteU16(c.S0 - 4, (ushort)0);
							rdram.WriteU8(c.S0, (byte)0);
						}
					}
					c.S1 = c.S1 + 188;
					c.V0 = 0x80080000;
					c.V0 = c.V0 - 4136;
					c.V0 = c.S1 < c.V0 ? 1u : 0u;
					if (c.V0 == 0) {
						break;
					}
					c.S0 = c.S0 + 188;
				}
				c.S0 = c.S0 + 188;
			}
			c.RA = rdram.ReadU32(c.SP + 32);
			c.S1 = rdram.ReadU32(c.SP + 28);
			c.S0 = rdram.ReadU32(c.SP + 24);
			c.SP = c.SP + 40;
			return;
		}

		/// <summary>
		/// Uses the same record range and call sequence as Update_are_Impl, with S2 holding the
		/// table base 0x80184018. A record in state 0 always runs, while records in any other state
		/// run only with flag 0x10000 and step the +22 value from their low nibble first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateStageEntities_are(CpuContext c, IMemory m)
		{
			PSMemory rdram = (PSMemory)m;
			c.SP = c.SP - 32;
			rdram.WriteU32(c.SP + 20, c.S1);
			c.S1 = 0x80070000;
			c.S1 = c.S1 + 25304;
			c.V0 = 0x80080000;
			c.V0 = c.V0 - 4136;
			c.V0 = c.S1 < c.V0 ? 1u : 0u;
			rdram.WriteU32(c.SP + 28, c.RA);
			rdram.WriteU32(c.SP + 24, c.S2);
			if (c.V0 == 0) {
				rdram.WriteU32(c.SP + 16, c.S0);
			} else {
				rdram.WriteU32(c.SP + 16, c.S0);
				c.S2 = 0x80180000;
				c.S2 = c.S2 + 4120;
				c.S0 = c.S1 + 72;
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = rdram.ReadU32(c.S0 - 32);
					if (c.V0 != 0) {
						bool runUpdate = true;
						c.V0 = rdram.ReadU16(c.S0 - 28);
						if (c.V0 == 0) {
							c.V0 = 65536;
						} else {
							c.V0 = 65536;
							c.V1 = rdram.ReadU32(c.S0 - 20);
							c.V0 = c.V1 & c.V0;
							// Without flag 0x10000, a record in a nonzero state is skipped this
							// pass.
							if (c.V0 == 0) {
								c.V0 = c.V1 & 0xf;
								runUpdate = false;
							} else {
								c.V0 = c.V1 & 0xf;
								if (c.V0 != 0) {
									c.V0 = rdram.ReadU8(c.S0 + 1);
									c.V1 = rdram.ReadU16(c.S0 - 20);
									c.V0 = c.V0 << 1;
									c.V1 = c.V1 & 1;
									c.V0 = c.V0 | c.V1;
									c.V0 = c.V0 << 1;
									c.V0 = c.V0 + c.S2;
									c.V1 = rdram.ReadU32(c.S0 - 20);
									c.V0 = rdram.ReadU16(c.V0);
									c.V1 = c.V1 - 1;
									rdram.WriteU32(c.S0 - 20, c.V1);
									c.V1 = c.V1 & 15;
									if (c.V1 != 0) {
										rdram.WriteU16(c.S0 - 50, (ushort)c.V0);
									} else {
										rdram.WriteU16(c.S0 - 50, (ushort)c.V0);
										c.V0 = rdram.ReadU16(c.S0 + 34);
										rdram.WriteU16(c.S0 + 34, (ushort)0);
										rdram.WriteU16(c.S0 - 50, (ushort)c.V0);
									}
								}
							}
						}
						if (runUpdate) {
							c.V0 = rdram.ReadU32(c.S0 - 32);
							c.At = 0x80070000;
							rdram.WriteU32(c.At - 15432, c.S1);
							c.A0 = c.S1;
							c.RA = 0x801B8ACC;
							Dispatcher.Call(c, m, c.V0);
							rdram.WriteU16(c.S0 - 4, (ushort)0);
							rdram.WriteU8(c.S0, (byte)0);
						}
					}
					c.S1 = c.S1 + 188;
					c.V0 = 0x80080000;
					c.V0 = c.V0 - 4136;
					c.V0 = c.S1 < c.V0 ? 1u : 0u;
					if (c.V0 == 0) {
						break;
					}
					c.S0 = c.S0 + 188;
				}
				c.S0 = c.S0 + 188;
			}
			c.RA = rdram.ReadU32(c.SP + 28);
			c.S2 = rdram.ReadU32(c.SP + 24);
			c.S1 = rdram.ReadU32(c.SP + 20);
			c.S0 = rdram.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
			return;
		}

		/// <summary>
		/// HitDetection_are_Impl runs only when the widescreen pre-hook returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void HitDetection_are(CpuContext c, IMemory m)
		{
			if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m))
				return;
			HitDetection_are_Impl(c, m);
		}
	}
}
