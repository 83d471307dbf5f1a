/*
 * Runs one frame of an object's behaviour, using the CpuContext registers for values and PSMemory
 * for all reads and writes. The object record's address arrives in A0 and is kept in S0
 * throughout. The halfword at record +44 is a step number. Each call first animates the record and
 * applies a few per-frame overrides, then looks the step up in a jump table and runs the matching
 * block. Most blocks finish by raising +44 so that the next call runs the following block. The low
 * 15 bits of +48, held in S1, pick the object kind, which steers landing, timing and which collect
 * routine runs. Some blocks also claim a 52-byte record from a pool at 2148007936+28652, save its
 * index at +100, and then reshape or fade it on later frames.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_rno3 {
		/// <summary>
		/// Entry point for one update of the record at A0. Callees rely on the register and stack
		/// conventions: arguments go in A0–A3, RA holds the return address, and probe results land
		/// in a buffer at SP+16.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO3_EntityPrizeDrop(CpuContext c, IMemory m) {
			PSMemory ps = (PSMemory)m;
			// Opens an 88-byte stack frame and saves S0, S1 and RA so they can be restored at the
			// shared exit. S0 then takes the record pointer, because every later access is
			// relative to it.
			c.SP = c.SP - 88;
			ps.WriteU32(c.SP + 72, c.S0);
			c.S0 = c.A0;
			ps.WriteU32(c.SP + 80, c.RA);
			ps.WriteU32(c.SP + 76, c.S1);
			c.V0 = ps.ReadU16(c.S0 + 48);
			c.V1 = ps.ReadU16(c.S0 + 44);
			// The kind is masked to 15 bits on both arms. When the step is nonzero,
			// RNO3_AnimateEntity runs with A0 taken from a word table indexed by kind×4 and A1
			// pointing at the record.
			if (c.V1 == 0) {
				c.S1 = c.V0 & 32767;
			} else {
				c.S1 = c.V0 & 32767;
				c.V0 = (uint)c.S1 << 2;
				c.At = 2149056512;
				c.At += c.V0;
				c.A0 = ps.ReadU32(c.At + 6420);
				c.A1 = c.S0;
				c.RA = 2149289256;
				RNO3_AnimateEntity(c, m);
			}
			c.V0 = ps.ReadU16(c.S0 + 44);
			// The subtraction wraps below zero, so a single unsigned compare picks out steps 2, 3
			// and 4. For example, step 3 gives 1, which is below 3. In that range, a nonzero byte
			// at +72 forces the step to 5; the assignment on the other arm changes nothing in
			// memory.
			c.V0 -= 2;
			c.V0 = (c.V0 < 3) ? 1u : 0u;
			if (c.V0 != 0) {
				c.V0 = ps.ReadU8(c.S0 + 72);
				if (c.V0 == 0) {
					c.V0 = 5;
				} else {
					c.V0 = 5;
					ps.WriteU16(c.S0 + 44, (ushort)c.V0);
				}
			}
			// Halfword +22 is cleared every frame. The value 33119 is written back only when byte
			// +109 is at least 24, bit 1 of the global word is clear, and +48 is not 1.
			c.V0 = ps.ReadU8(c.S0 + 109);
			c.V0 = (c.V0 < 24) ? 1u : 0u;
			if (c.V0 != 0) {
				ps.WriteU16(c.S0 + 22, 0);
			} else {
				ps.WriteU16(c.S0 + 22, 0);
				c.V0 = 2147745792;
				c.V0 = ps.ReadU32(c.V0 - 14140);
				c.V0 = c.V0 & 2;
				if (c.V0 != 0) {
					c.V0 = 1;
				} else {
					c.V0 = 1;
					c.V1 = ps.ReadU16(c.S0 + 48);
					if (c.V1 == c.V0) {
						c.V0 = 33119;
					} else {
						c.V0 = 33119;
						ps.WriteU16(c.S0 + 22, (ushort)c.V0);
					}
				}
			}
			c.V1 = ps.ReadU16(c.S0 + 44);
			c.V0 = (c.V1 < 8) ? 1u : 0u;
			// Steps 8 and above skip the whole table lookup and go straight to the restore at the
			// common exit.
			if (c.V0 == 0) {
				c.V0 = (uint)c.V1 << 2;
			} else {
				c.V0 = (uint)c.V1 << 2;
				c.At = 2149253120;
				c.At += c.V0;
				// Reads the handler address for this step from a word table and matches it against
				// known block addresses. An address with no match is run through Dispatcher.Call,
				// after which the method returns at once.
				c.V0 = ps.ReadU32(c.At + 4);
				uint global_switch_0;
				global_switch_0 = c.V0;
				if (global_switch_0 <= 2149290184) {
					if (global_switch_0 <= 2149289724) {
						if (global_switch_0 == 2149289408) {
							goto L_RNO3_EntityPrizeDrop_0;
						}
						if (global_switch_0 == 2149289556) {
							goto L_RNO3_EntityPrizeDrop_1;
						}
						if (global_switch_0 == 2149289724) {
							goto L_RNO3_EntityPrizeDrop_2;
						}
					} else {
						if (global_switch_0 == 2149290032) {
							goto L_RNO3_EntityPrizeDrop_4;
						}
						if (global_switch_0 == 2149290128) {
							goto L_RNO3_EntityPrizeDrop_5;
						}
						if (global_switch_0 == 2149290184) {
							goto L_RNO3_EntityPrizeDrop_6;
						}
					}
				} else {
					if (global_switch_0 <= 2149291988) {
						if (global_switch_0 == 2149290352) {
							goto L_RNO3_EntityPrizeDrop_8;
						}
						if (global_switch_0 == 2149291900) {
							goto L_RNO3_EntityPrizeDrop_15;
						}
						if (global_switch_0 == 2149291988) {
							goto L_RNO3_EntityPrizeDrop_16;
						}
					} else {
						if (global_switch_0 <= 2149292768) {
							if (global_switch_0 == 2149292540) {
								goto L_RNO3_EntityPrizeDrop_20;
							}
							if (global_switch_0 == 2149292768) {
								goto L_RNO3_EntityPrizeDrop_22;
							}
						} else {
							if (global_switch_0 == 2149292876) {
								goto L_RNO3_EntityPrizeDrop_25;
							}
							if (global_switch_0 == 2149292988) {
								goto L_RNO3_EntityPrizeDrop_26;
							}
						}
					}
				}
				Dispatcher.Call(c, m, c.V0);
				return;
				L_RNO3_EntityPrizeDrop_0:
				c.A0 = 2149056512;
				c.A0 += 2264;
				c.RA = 2149289424;
				RNO3_InitializeEntity(c, m);
				c.V0 = 2148073472;
				c.V0 = ps.ReadU16(c.V0 + 29704);
				ps.WriteU8(c.S0 + 24, (byte)0);
				c.V0 -= 20;
				ps.WriteU16(c.S0 + 36, (ushort)c.V0);
				// A kind of 24 or more is cleared to 0, both in +48 and in S1. Kinds 14 to 22
				// (kind−14 below 9) are compared with a halfword chosen by a global index; on a
				// match the kind becomes 1.
				c.V0 = (c.S1 < 24) ? 1u : 0u;
				if (c.V0 != 0) {
					c.V0 = c.S1 - 14;
				} else {
					c.V0 = c.S1 - 14;
					ps.WriteU16(c.S0 + 48, (ushort)0);
					c.S1 = 0;
					c.V0 = c.S1 - 14;
				}
				c.V0 = (c.V0 < 9) ? 1u : 0u;
				if (c.V0 == 0) {
					c.A0 = c.S1 & 65535;
				} else {
					c.A0 = c.S1 & 65535;
					c.V0 = 2148073472;
					c.V0 = ps.ReadU32(c.V0 + 31740);
					c.V0 = (uint)c.V0 << 1;
					c.At = 2149056512;
					c.At += c.V0;
					c.V0 = ps.ReadU16(c.At + 6320);
					if (c.S1 != c.V0) {
						c.S1 = 1;
					} else {
						c.S1 = 1;
						ps.WriteU16(c.S0 + 48, (ushort)c.S1);
						c.A0 = c.S1 & 65535;
					}
				}
				// Only kinds 0 and 2 reach the write of 4 into byte +70. For example, kind 30 is
				// first reset to 0 and so gets the 4.
				if (c.A0 == 0) {
					c.V0 = 2;
				} else {
					c.V0 = 2;
					if (c.A0 != c.V0) {
						goto L_RNO3_EntityPrizeDrop_14;
					}
				}
				c.V0 = 4;
				ps.WriteU8(c.S0 + 70, (byte)c.V0);
				goto L_RNO3_EntityPrizeDrop_14;
				L_RNO3_EntityPrizeDrop_1:
				c.A2 = c.SP + 16;
				c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
				c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6);
				c.V0 = 2147745792;
				c.V0 = ps.ReadU32(c.V0 - 14404);
				c.A3 = 0;
				c.RA = 2149289588;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = ps.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 7;
				if (c.V0 != 0) {
					c.A0 = c.S0;
					c.RA = 2149289616;
					Dispatcher.Call(c, m, 2149282504);
				} else {
					c.V0 = ps.ReadU16(c.S0 + 44);
					// If +148 is nonzero, the step advances and bit (n−1) is set in a global byte
					// array. For example, n = 10 gives 9, which sets bit 1 (mask 2) of byte 1.
					c.V1 = (uint)(short)ps.ReadU16(c.S0 + 148);
					c.V0 += 1;
					c.A2 = c.V1;
					if (c.V1 == 0) {
						ps.WriteU16(c.S0 + 44, (ushort)c.V0);
					} else {
						ps.WriteU16(c.S0 + 44, (ushort)c.V0);
						c.A0 = c.A2 - 1;
						c.A1 = c.A0 << 16;
						c.A1 = (uint)((int)c.A1 >> 19);
						c.A0 = c.A0 & 7;
						c.V0 = 1;
						c.At = 2147745792;
						c.At += c.A1;
						c.V1 = ps.ReadU8(c.At - 16484);
						c.V0 = c.V0 << ((int)c.A0 & 31);
						c.V1 = c.V1 | c.V0;
						c.At = 2147745792;
						c.At += c.A1;
						ps.WriteU8(c.At - 16484, (byte)c.V1);
					}
				}
				// Only kind 0 gets its word at +132 set to 4294901760 and its halfword at +136 set
				// to 2048.
				if (c.S1 != 0) {
					c.V0 = 4294901760;
					goto L_RNO3_EntityPrizeDrop_14;
				}
				c.V0 = 4294901760;
				ps.WriteU32(c.S0 + 132, c.V0);
				c.V0 = 2048;
				ps.WriteU16(c.S0 + 136, (ushort)c.V0);
				goto L_RNO3_EntityPrizeDrop_14;
				L_RNO3_EntityPrizeDrop_2:
				c.V0 = ps.ReadU32(c.S0 + 12);
				if ((int)c.V0 >= 0) {
					c.A2 = c.SP + 16;
				} else {
					c.A2 = c.SP + 16;
					c.A3 = 0;
					c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
					c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6);
					c.V0 = 2147745792;
					c.V0 = ps.ReadU32(c.V0 - 14404);
					c.A1 -= 7;
					c.RA = 2149289772;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = ps.ReadU32(c.SP + 16);
					c.V0 = c.V0 & 5;
					if (c.V0 != 0) {
						ps.WriteU32(c.S0 + 12, 0);
					}
				}
				c.RA = 2149289804;
				func_801B767C(c, m);
				c.A2 = c.SP + 16;
				c.A3 = 0;
				c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
				c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6);
				c.V0 = 2147745792;
				c.V0 = ps.ReadU32(c.V0 - 14404);
				c.A1 += 7;
				c.RA = 2149289840;
				Dispatcher.Call(c, m, c.V0);
				if (c.S1 != 0) {
					c.V0 = ps.ReadU32(c.SP + 16);
					c.V0 = c.V0 & 5;
					if (c.V0 != 0) {
						// On landing with a positive +12, both words +8 and +12 are cleared and y
						// is moved by the halfword at SP+40 from the probe buffer. Byte +128 is
						// set to 240 and the step advances; without landing, RNO3_FallEntity runs
						// instead.
						c.V0 = ps.ReadU32(c.S0 + 12);
						if ((int)c.V0 <= 0) {
							c.V0 = 240;
						} else {
							c.V0 = 240;
							ps.WriteU32(c.S0 + 8, 0);
							ps.WriteU32(c.S0 + 12, 0);
							c.A0 = ps.ReadU16(c.SP + 40);
							c.V1 = ps.ReadU16(c.S0 + 44);
							ps.WriteU8(c.S0 + 128, (byte)c.V0);
							c.V0 = ps.ReadU16(c.S0 + 6);
							c.V1 += 1;
							c.V0 += c.A0;
							ps.WriteU16(c.S0 + 6, (ushort)c.V0);
							ps.WriteU16(c.S0 + 44, (ushort)c.V1);
							goto L_RNO3_EntityPrizeDrop_3;
						}
					}
					c.RA = 2149289936;
					RNO3_FallEntity(c, m);
					L_RNO3_EntityPrizeDrop_3:
					c.A0 = 2149056512;
					c.A0 += 6516;
					c.A1 = 2;
					c.RA = 2149289952;
					RNO3_CheckFieldCollision(c, m);
					goto L_RNO3_EntityPrizeDrop_14;
				}
				// For kind 0, landing does not check the sign of +12. It loads 96 into +128, moves
				// y and advances the step; without contact, RNO3_PrizeDropFall runs.
				c.V0 = ps.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 5;
				if (c.V0 == 0) {
					c.V0 = 96;
				} else {
					c.V0 = 96;
					c.A0 = ps.ReadU16(c.SP + 40);
					c.V1 = ps.ReadU16(c.S0 + 44);
					ps.WriteU8(c.S0 + 128, (byte)c.V0);
					c.V0 = ps.ReadU16(c.S0 + 6);
					c.V1 += 1;
					c.V0 += c.A0;
					ps.WriteU16(c.S0 + 6, (ushort)c.V0);
					ps.WriteU16(c.S0 + 44, (ushort)c.V1);
					goto L_RNO3_EntityPrizeDrop_14;
				}
				c.RA = 2149290024;
				RNO3_PrizeDropFall(c, m);
				goto L_RNO3_EntityPrizeDrop_14;
				L_RNO3_EntityPrizeDrop_4:
				c.S1 = c.S1 & 65535;
				c.A0 = c.S1;
				c.RA = 2149290044;
				RNO3_PrizeDropFall2(c, m);
				c.V0 = ps.ReadU16(c.S0 + 48);
				c.V0 = c.V0 & 32768;
				if (c.V0 != 0) {
					goto L_RNO3_EntityPrizeDrop_14;
				}
				// Counts byte +128 down each frame, except while bit 15 of +48 is set. When it
				// reaches zero, the byte is reloaded with 80 for a nonzero kind or 64 for kind 0,
				// and the step advances. A count of 0 wraps to 255 before the test.
				c.V0 = ps.ReadU8(c.S0 + 128);
				c.V0 -= 1;
				ps.WriteU8(c.S0 + 128, (byte)c.V0);
				c.V0 = c.V0 & 255;
				if (c.V0 != 0) {
					goto L_RNO3_EntityPrizeDrop_14;
				}
				if (c.S1 != 0) {
					c.V0 = 80;
				} else {
					c.V0 = 80;
					c.V0 = 64;
				}
				ps.WriteU8(c.S0 + 128, (byte)c.V0);
				c.V0 = ps.ReadU16(c.S0 + 44);
				c.V0 += 1;
				ps.WriteU16(c.S0 + 44, (ushort)c.V0);
				goto L_RNO3_EntityPrizeDrop_14;
				L_RNO3_EntityPrizeDrop_5:
				c.A0 = c.S1;
				c.RA = 2149290136;
				RNO3_PrizeDropFall2(c, m);
				c.V0 = ps.ReadU8(c.S0 + 128);
				// Adding 255 and keeping the low byte is a decrement with wrap. Zero sends the
				// record to the call at 2149282504. Otherwise +86 is cleared whenever bit 1 of the
				// new count is set; for example, 6 clears it and 5 does not.
				c.V1 = c.V0 + 255;
				c.V0 = c.V1;
				ps.WriteU8(c.S0 + 128, (byte)c.V0);
				c.V0 = c.V0 & 255;
				if (c.V0 == 0) {
					c.V0 = c.V1 & 2;
					goto L_RNO3_EntityPrizeDrop_7;
				}
				c.V0 = c.V1 & 2;
				if (c.V0 == 0) {
					goto L_RNO3_EntityPrizeDrop_14;
				}
				ps.WriteU16(c.S0 + 86, (ushort)0);
				goto L_RNO3_EntityPrizeDrop_14;
				L_RNO3_EntityPrizeDrop_6:
				c.A0 = c.S1 & 65535;
				c.V0 = (c.A0 < 2) ? 1u : 0u;
				if (c.V0 == 0) {
					c.V0 = (c.A0 < 12) ? 1u : 0u;
				} else {
					c.V0 = (c.A0 < 12) ? 1u : 0u;
					c.RA = 2149290208;
					Dispatcher.Call(c, m, 2149288280);
					goto L_RNO3_EntityPrizeDrop_14;
				}
				if (c.V0 == 0) {
					c.V0 = 12;
				} else {
					c.V0 = 12;
					c.RA = 2149290232;
					RNO3_CollectGold(c, m);
					goto L_RNO3_EntityPrizeDrop_14;
				}
				if (c.A0 != c.V0) {
					c.V0 = (c.A0 < 14) ? 1u : 0u;
				} else {
					c.V0 = (c.A0 < 14) ? 1u : 0u;
					c.RA = 2149290256;
					RNO3_CollectHeartVessel(c, m);
					goto L_RNO3_EntityPrizeDrop_14;
				}
				if (c.V0 == 0) {
					c.V0 = (c.A0 < 23) ? 1u : 0u;
				} else {
					c.V0 = (c.A0 < 23) ? 1u : 0u;
					c.RA = 2149290280;
					Dispatcher.Call(c, m, 2149289152);
					goto L_RNO3_EntityPrizeDrop_14;
				}
				if (c.V0 == 0) {
					c.V0 = 23;
				} else {
					c.V0 = 23;
					c.RA = 2149290304;
					Dispatcher.Call(c, m, 2149288628);
					goto L_RNO3_EntityPrizeDrop_14;
				}
				if (c.A0 == c.V0) {
					c.RA = 2149290328;
					RNO3_CollectLifeVessel(c, m);
					goto L_RNO3_EntityPrizeDrop_14;
				}
				L_RNO3_EntityPrizeDrop_7:
				c.A0 = c.S0;
				c.RA = 2149290344;
				Dispatcher.Call(c, m, 2149282504);
				goto L_RNO3_EntityPrizeDrop_14;
				L_RNO3_EntityPrizeDrop_8:
				c.V1 = ps.ReadU16(c.S0 + 46);
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = (c.V1 < 2) ? 1u : 0u;
				} else {
					c.V0 = (c.V1 < 2) ? 1u : 0u;
					if (c.V0 != 0) {
						if (c.V1 == 0) {
							c.V0 = c.S1 - 14;
							goto L_RNO3_EntityPrizeDrop_9;
						}
						c.V0 = c.S1 - 14;
						goto L_RNO3_EntityPrizeDrop_14;
					}
					c.V0 = 2;
					if (c.V1 != c.V0) {
						goto L_RNO3_EntityPrizeDrop_14;
					}
					goto L_RNO3_EntityPrizeDrop_12;
					L_RNO3_EntityPrizeDrop_9:
					c.V0 = (c.V0 < 9) ? 1u : 0u;
					if (c.V0 == 0) {
						ps.WriteU16(c.S0 + 86, (ushort)0);
					} else {
						ps.WriteU16(c.S0 + 86, (ushort)0);
						c.V0 = 2148073472;
						c.V0 = ps.ReadU32(c.V0 + 31740);
						c.V0 = (uint)c.V0 << 1;
						c.At = 2149056512;
						c.At += c.V0;
						c.V0 = ps.ReadU16(c.At + 6320);
						if (c.S1 != c.V0) {
							c.A0 = 4;
							goto L_RNO3_EntityPrizeDrop_10;
						}
						c.A0 = 4;
						c.S1 = 1;
						ps.WriteU16(c.S0 + 48, (ushort)c.S1);
					}
					c.A0 = 4;
					L_RNO3_EntityPrizeDrop_10:
					c.V0 = 2147745792;
					// Requests a pool record through a function pointer with arguments 4 and 1; a
					// 16-bit result of −1 means none is available. The record address is the base
					// plus index×52, since (2i+i)×4 + i gives 13i and ×4 gives 52i. For example,
					// index 2 is at base+104.
					c.V0 = ps.ReadU32(c.V0 - 14408);
					c.A1 = 1;
					c.RA = 2149290496;
					Dispatcher.Call(c, m, c.V0);
					c.V0 <<= 16;
					c.A0 = (uint)((int)c.V0 >> 16);
					c.V0 = uint.MaxValue;
					if (c.A0 == c.V0) {
						c.V0 = (uint)c.A0 << 1;
						goto L_RNO3_EntityPrizeDrop_14;
					}
					c.V0 = (uint)c.A0 << 1;
					c.V0 += c.A0;
					c.V0 = (uint)c.V0 << 2;
					c.V0 += c.A0;
					c.V0 = (uint)c.V0 << 2;
					c.V1 = 2148007936;
					c.V1 += 28652;
					c.A1 = c.V0 + c.V1;
					c.V0 = ps.ReadU32(c.S0 + 52);
					c.V1 = 8388608;
					// Saves the index in +100 and sets bit 23 of +52. It then fills the record:
					// three bytes in each of four groups, 12 bytes apart, are set to 128, +50 is
					// set to 8, and +38 is set to +36 plus 1.
					ps.WriteU32(c.S0 + 100, c.A0);
					c.V0 = c.V0 | c.V1;
					ps.WriteU32(c.S0 + 52, c.V0);
					c.V0 = 26;
					ps.WriteU16(c.A1 + 26, (ushort)c.V0);
					c.V0 = 368;
					ps.WriteU16(c.A1 + 14, (ushort)c.V0);
					c.V0 = 32;
					ps.WriteU8(c.A1 + 49, (byte)c.V0);
					ps.WriteU8(c.A1 + 37, (byte)c.V0);
					ps.WriteU8(c.A1 + 48, (byte)c.V0);
					ps.WriteU8(c.A1 + 24, (byte)c.V0);
					c.V0 = 128;
					ps.WriteU8(c.A1 + 42, (byte)c.V0);
					ps.WriteU8(c.A1 + 30, (byte)c.V0);
					ps.WriteU8(c.A1 + 18, (byte)c.V0);
					ps.WriteU8(c.A1 + 6, (byte)c.V0);
					ps.WriteU8(c.A1 + 41, (byte)c.V0);
					ps.WriteU8(c.A1 + 29, (byte)c.V0);
					ps.WriteU8(c.A1 + 17, (byte)c.V0);
					ps.WriteU8(c.A1 + 5, (byte)c.V0);
					ps.WriteU8(c.A1 + 40, (byte)c.V0);
					ps.WriteU8(c.A1 + 28, (byte)c.V0);
					ps.WriteU8(c.A1 + 16, (byte)c.V0);
					ps.WriteU8(c.A1 + 4, (byte)c.V0);
					c.V0 = 8;
					ps.WriteU8(c.A1 + 25, (byte)0);
					ps.WriteU8(c.A1 + 13, (byte)0);
					ps.WriteU8(c.A1 + 36, (byte)0);
					ps.WriteU8(c.A1 + 12, (byte)0);
					ps.WriteU16(c.A1 + 50, (ushort)c.V0);
					c.V0 = ps.ReadU16(c.S0 + 36);
					c.V0 += 1;
					ps.WriteU16(c.A1 + 38, (ushort)c.V0);
					c.V0 = ps.ReadU16(c.S0 + 46);
					c.V0 += 1;
					ps.WriteU16(c.S0 + 46, (ushort)c.V0);
					goto L_RNO3_EntityPrizeDrop_14;
				}
				c.RA = 2149290720;
				func_801B767C(c, m);
				c.A2 = c.SP + 16;
				c.A3 = 0;
				c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
				c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6);
				c.V0 = 2147745792;
				c.V0 = ps.ReadU32(c.V0 - 14404);
				c.A1 += 7;
				c.RA = 2149290756;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = ps.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 5;
				if (c.V0 != 0) {
					c.V0 = ps.ReadU32(c.S0 + 12);
					if ((int)c.V0 > 0) {
						c.V0 = ps.ReadU16(c.S0 + 6);
						c.V1 = ps.ReadU16(c.S0 + 46);
						ps.WriteU32(c.S0 + 8, 0);
						ps.WriteU32(c.S0 + 12, 0);
						c.A0 = ps.ReadU16(c.SP + 40);
						c.V1 += 1;
						c.V0 += c.A0;
						ps.WriteU16(c.S0 + 6, (ushort)c.V0);
						ps.WriteU16(c.S0 + 46, (ushort)c.V1);
						goto L_RNO3_EntityPrizeDrop_11;
					}
				}
				c.RA = 2149290840;
				RNO3_FallEntity(c, m);
				L_RNO3_EntityPrizeDrop_11:
				c.A0 = 2149056512;
				c.A0 += 6516;
				c.A1 = 2;
				c.RA = 2149290856;
				RNO3_CheckFieldCollision(c, m);
				// While the signed countdown at +138 is nonzero, it only decrements. Once it is
				// zero, the record's four corners are placed at x±1 and y±1 and +50 is set to 55.
				c.V0 = (uint)(short)ps.ReadU16(c.S0 + 138);
				ps.WriteU16(c.S0 + 86, (ushort)0);
				if (c.V0 == 0) {
					c.V1 = c.V0;
				} else {
					c.V1 = c.V0;
					c.V0 = c.V1 - 1;
					ps.WriteU16(c.S0 + 138, (ushort)c.V0);
					goto L_RNO3_EntityPrizeDrop_14;
				}
				c.V1 = ps.ReadU32(c.S0 + 100);
				c.A0 = 2148007936;
				c.A0 += 28652;
				c.V0 = (uint)c.V1 << 1;
				c.V0 += c.V1;
				c.V0 = (uint)c.V0 << 2;
				c.V0 += c.V1;
				c.V0 = (uint)c.V0 << 2;
				c.V1 = ps.ReadU16(c.S0 + 2);
				c.A1 = c.V0 + c.A0;
				c.V1 -= 1;
				ps.WriteU16(c.A1 + 32, (ushort)c.V1);
				ps.WriteU16(c.A1 + 8, (ushort)c.V1);
				c.V0 = ps.ReadU16(c.S0 + 2);
				c.V0 += 1;
				ps.WriteU16(c.A1 + 44, (ushort)c.V0);
				ps.WriteU16(c.A1 + 20, (ushort)c.V0);
				c.V0 = ps.ReadU16(c.S0 + 6);
				c.V0 -= 1;
				ps.WriteU16(c.A1 + 22, (ushort)c.V0);
				ps.WriteU16(c.A1 + 10, (ushort)c.V0);
				c.V0 = ps.ReadU16(c.S0 + 6);
				c.V1 = 55;
				ps.WriteU16(c.A1 + 50, (ushort)c.V1);
				c.V0 += 1;
				ps.WriteU16(c.A1 + 46, (ushort)c.V0);
				ps.WriteU16(c.A1 + 34, (ushort)c.V0);
				goto L_RNO3_EntityPrizeDrop_14;
				L_RNO3_EntityPrizeDrop_12:
				c.A0 = c.S1;
				c.RA = 2149291012;
				RNO3_PrizeDropFall2(c, m);
				c.V1 = ps.ReadU32(c.S0 + 100);
				c.A0 = ps.ReadU16(c.S0 + 138);
				c.V0 = (uint)c.V1 << 1;
				c.V0 += c.V1;
				c.V0 = (uint)c.V0 << 2;
				c.V0 += c.V1;
				c.V0 = (uint)c.V0 << 2;
				c.V1 = 2148007936;
				c.V1 += 28652;
				c.A1 = c.V0 + c.V1;
				// Counter +138 rises by 1 each frame. Up to 16 the half-size A2 equals the
				// counter; after that A2 is 32 minus the counter and the colour bytes drop by 8.
				// For example, 20 gives a half-size of 12.
				c.A0 += 1;
				c.V1 = c.A0;
				c.V0 = c.A0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
				if (c.V0 == 0) {
					ps.WriteU16(c.S0 + 138, (ushort)c.V1);
				} else {
					ps.WriteU16(c.S0 + 138, (ushort)c.V1);
					c.A2 = c.V1;
					ps.WriteU16(c.S0 + 86, (ushort)0);
					goto L_RNO3_EntityPrizeDrop_13;
				}
				c.V1 = 32;
				c.A2 = c.V1 - c.A0;
				c.V0 = ps.ReadU8(c.A1 + 40);
				c.V1 = ps.ReadU8(c.A1 + 41);
				c.A0 = ps.ReadU8(c.A1 + 42);
				c.V0 -= 8;
				c.V1 -= 8;
				c.A0 -= 8;
				ps.WriteU8(c.A1 + 40, (byte)c.V0);
				ps.WriteU8(c.A1 + 28, (byte)c.V0);
				ps.WriteU8(c.A1 + 16, (byte)c.V0);
				ps.WriteU8(c.A1 + 4, (byte)c.V0);
				ps.WriteU8(c.A1 + 41, (byte)c.V1);
				ps.WriteU8(c.A1 + 29, (byte)c.V1);
				ps.WriteU8(c.A1 + 17, (byte)c.V1);
				ps.WriteU8(c.A1 + 5, (byte)c.V1);
				ps.WriteU8(c.A1 + 42, (byte)c.A0);
				ps.WriteU8(c.A1 + 30, (byte)c.A0);
				ps.WriteU8(c.A1 + 18, (byte)c.A0);
				ps.WriteU8(c.A1 + 6, (byte)c.A0);
				L_RNO3_EntityPrizeDrop_13:
				c.V0 = ps.ReadU16(c.S0 + 2);
				c.V0 -= c.A2;
				ps.WriteU16(c.A1 + 32, (ushort)c.V0);
				ps.WriteU16(c.A1 + 8, (ushort)c.V0);
				c.V0 = ps.ReadU16(c.S0 + 2);
				c.V0 = c.A2 + c.V0;
				ps.WriteU16(c.A1 + 44, (ushort)c.V0);
				ps.WriteU16(c.A1 + 20, (ushort)c.V0);
				c.V0 = ps.ReadU16(c.S0 + 6);
				c.V0 -= c.A2;
				ps.WriteU16(c.A1 + 22, (ushort)c.V0);
				ps.WriteU16(c.A1 + 10, (ushort)c.V0);
				c.V0 = ps.ReadU16(c.S0 + 6);
				c.V0 = c.A2 + c.V0;
				ps.WriteU16(c.A1 + 46, (ushort)c.V0);
				ps.WriteU16(c.A1 + 34, (ushort)c.V0);
				c.V1 = (uint)(short)ps.ReadU16(c.S0 + 138);
				c.V0 = 32;
				// At 32 the record index from +100 is passed to a release function pointer. Byte
				// +128 is then set to 208, the step becomes 3, +46 is reset, and bit 23 of +52 is
				// cleared with mask 0xFF7FFFFF.
				if (c.V1 == c.V0) {
					c.A0 = ps.ReadU32(c.S0 + 100);
					c.V0 = 2147745792;
					c.V0 = ps.ReadU32(c.V0 - 14412);
					c.RA = 2149291292;
					Dispatcher.Call(c, m, c.V0);
					c.A0 = 4286513152;
					c.A0 = c.A0 | 65535;
					c.V1 = ps.ReadU32(c.S0 + 52);
					c.V0 = 208;
					ps.WriteU8(c.S0 + 128, (byte)c.V0);
					c.V0 = 3;
					ps.WriteU16(c.S0 + 44, (ushort)c.V0);
					ps.WriteU16(c.S0 + 46, (ushort)0);
					c.V1 = c.V1 & c.A0;
					ps.WriteU32(c.S0 + 52, c.V1);
				}
			}
			L_RNO3_EntityPrizeDrop_14:
			c.RA = ps.ReadU32(c.SP + 80);
			c.S1 = ps.ReadU32(c.SP + 76);
			c.S0 = ps.ReadU32(c.SP + 72);
			c.SP = c.SP + 88;
			return;
			L_RNO3_EntityPrizeDrop_15:
			c.V0 = 2147745792;
			// A nonzero global word leads to new values for +40, +48 and +38 and a call to
			// 2149285640. This method then runs again on the same record before leaving.
			c.V0 = ps.ReadU32(c.V0 - 13920);
			if (c.V0 == 0) {
				c.A0 = 0;
			} else {
				c.A0 = 0;
				c.V0 = 2149318656;
				c.V0 -= 29464;
				ps.WriteU32(c.S0 + 40, c.V0);
				c.V0 = 3;
				ps.WriteU16(c.S0 + 48, (ushort)0);
				ps.WriteU16(c.S0 + 38, (ushort)c.V0);
				c.RA = 2149291948;
				Dispatcher.Call(c, m, 2149285640);
				c.A0 = c.S0;
				c.RA = 2149291956;
				RNO3_EntityPrizeDrop(c, m);
				goto L_RNO3_EntityPrizeDrop_30;
			}
			c.A0 = 2149056512;
			c.A0 += 2264;
			c.RA = 2149291980;
			RNO3_InitializeEntity(c, m);
			ps.WriteU16(c.S0 + 124, (ushort)0);
			goto L_RNO3_EntityPrizeDrop_29;
			L_RNO3_EntityPrizeDrop_16:
			c.A2 = c.SP + 16;
			c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
			c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6);
			c.V0 = 2147745792;
			c.V0 = ps.ReadU32(c.V0 - 14404);
			c.A3 = 0;
			c.RA = 2149292020;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = ps.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 7;
			if (c.V0 != 0) {
				c.S1 = 0;
				goto L_RNO3_EntityPrizeDrop_28;
			}
			c.S1 = 0;
			c.S5 = 2149384192;
			c.S5 -= 23316;
			c.V0 = c.S1 << 16;
			while (true) {
				// Scans a 32-entry halfword table for the first zero slot. The sign-extended shift
				// by 15 turns the index into a byte offset. If no slot is zero, S1 ends at 32 and
				// the record goes to the call at 2149282504.
				Interrupts.Poll(c, m);
				c.V0 = (uint)((int)c.V0 >> 15);
				c.V0 += c.S5;
				c.V0 = ps.ReadU16(c.V0);
				if (c.V0 == 0) {
					c.V0 = c.S1 + 1;
					goto L_RNO3_EntityPrizeDrop_17;
				}
				c.V0 = c.S1 + 1;
				c.S1 = c.V0;
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
				if (c.V0 == 0) {
					break;
				}
				c.V0 = c.S1 << 16;
			}
			c.V0 = c.S1 << 16;
			L_RNO3_EntityPrizeDrop_17:
			c.V0 = c.S1 << 16;
			c.S4 = (uint)((int)c.V0 >> 16);
			c.V0 = ((int)c.S4 < 32) ? 1u : 0u;
			if (c.V0 != 0) {
				c.V0 = (uint)(short)ps.ReadU16(c.S0 + 148);
				if (c.V0 == 0) {
					c.A0 = c.V0;
				} else {
					c.A0 = c.V0;
					c.A0 -= 1;
					c.A1 = c.A0 << 16;
					c.A1 = (uint)((int)c.A1 >> 19);
					c.A0 = c.A0 & 7;
					c.V0 = 1;
					c.At = 2147745792;
					c.At += c.A1;
					c.V1 = ps.ReadU8(c.At - 16484);
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V1 = c.V1 | c.V0;
					c.At = 2147745792;
					c.At += c.A1;
					ps.WriteU8(c.At - 16484, (byte)c.V1);
				}
				c.A0 = 4;
				c.V0 = 2147745792;
				c.V0 = ps.ReadU32(c.V0 - 14408);
				c.A1 = 1;
				c.RA = 2149292212;
				Dispatcher.Call(c, m, c.V0);
				c.V0 <<= 16;
				c.S3 = (uint)((int)c.V0 >> 16);
				c.V0 = uint.MaxValue;
				if (c.S3 != c.V0) {
					c.V1 = 8388608;
					goto L_RNO3_EntityPrizeDrop_18;
				}
				c.V1 = 8388608;
			}
			c.A0 = c.S0;
			c.RA = 2149292240;
			Dispatcher.Call(c, m, 2149282504);
			goto L_RNO3_EntityPrizeDrop_30;
			L_RNO3_EntityPrizeDrop_18:
			c.V0 = ps.ReadU32(c.S0 + 52);
			// Marks the slot as used with the value 480 and stores the slot number in +140. S2
			// below 169 selects a 52-byte entry from one table; otherwise S2−169 selects a 32-byte
			// entry from a second table. Each supplies two halfwords for the call at -14292.
			ps.WriteU32(c.S0 + 100, c.S3);
			c.V0 = c.V0 | c.V1;
			ps.WriteU32(c.S0 + 52, c.V0);
			c.V0 = c.S4 << 1;
			c.V0 += c.S5;
			c.V1 = 480;
			ps.WriteU16(c.V0, (ushort)c.V1);
			c.V1 = c.S2 & 65535;
			c.V0 = (c.V1 < 169) ? 1u : 0u;
			if (c.V0 == 0) {
				ps.WriteU16(c.S0 + 140, (ushort)c.S1);
			} else {
				ps.WriteU16(c.S0 + 140, (ushort)c.S1);
				c.V0 = (uint)c.V1 << 1;
				c.V0 += c.V1;
				c.V0 = (uint)c.V0 << 2;
				c.V0 += c.V1;
				c.V1 = 2147745792;
				c.V1 = ps.ReadU32(c.V1 - 14288);
				c.V0 = (uint)c.V0 << 2;
				c.V0 += c.V1;
				c.A0 = ps.ReadU16(c.V0 + 44);
				c.A1 = ps.ReadU16(c.V0 + 46);
				goto L_RNO3_EntityPrizeDrop_19;
			}
			c.S2 -= 169;
			c.V0 = c.S2 & 65535;
			c.V1 = 2147745792;
			c.V1 = ps.ReadU32(c.V1 - 14284);
			c.V0 = (uint)c.V0 << 5;
			c.V0 += c.V1;
			c.A0 = ps.ReadU16(c.V0 + 24);
			c.A1 = ps.ReadU16(c.V0 + 26);
			L_RNO3_EntityPrizeDrop_19:
			c.V0 = 2147745792;
			c.V0 = ps.ReadU32(c.V0 - 14292);
			c.A2 = c.S4;
			c.RA = 2149292396;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.S3 << 1;
			c.V0 += c.S3;
			c.V0 = (uint)c.V0 << 2;
			c.V0 += c.S3;
			c.V0 = (uint)c.V0 << 2;
			c.V1 = 2148007936;
			c.V1 += 28652;
			c.A3 = c.V0 + c.V1;
			c.V1 = c.S1;
			// Texture bytes come from the slot number. For example, slot 10 gives (10&7)×16 = 32,
			// which produces 33 and 47, and (10&24)×2 = 16, which produces 145 and 159.
			c.A0 = c.V1 & 7;
			c.A0 = (uint)c.A0 << 4;
			c.A1 = c.A0 | 1;
			c.A0 = c.A0 | 15;
			c.V1 = c.V1 & 24;
			c.V1 = (uint)c.V1 << 1;
			c.A2 = c.V1 | 129;
			c.V1 = c.V1 | 143;
			c.V0 = 26;
			ps.WriteU16(c.A3 + 26, (ushort)c.V0);
			c.V0 = c.S1 + 464;
			ps.WriteU8(c.A3 + 49, (byte)c.V1);
			ps.WriteU8(c.A3 + 37, (byte)c.V1);
			c.V1 = 128;
			ps.WriteU16(c.A3 + 14, (ushort)c.V0);
			c.V0 = 6;
			ps.WriteU8(c.A3 + 36, (byte)c.A1);
			ps.WriteU8(c.A3 + 12, (byte)c.A1);
			ps.WriteU8(c.A3 + 48, (byte)c.A0);
			ps.WriteU8(c.A3 + 24, (byte)c.A0);
			ps.WriteU8(c.A3 + 25, (byte)c.A2);
			ps.WriteU8(c.A3 + 13, (byte)c.A2);
			ps.WriteU16(c.A3 + 38, (ushort)c.V1);
			ps.WriteU16(c.A3 + 50, (ushort)c.V0);
			c.V0 = ps.ReadU16(c.S0 + 44);
			ps.WriteU16(c.S0 + 124, (ushort)c.V1);
			goto L_RNO3_EntityPrizeDrop_23;
			L_RNO3_EntityPrizeDrop_20:
			c.V0 = ps.ReadU32(c.S0 + 12);
			if ((int)c.V0 >= 0) {
				c.A2 = c.SP + 16;
			} else {
				c.A2 = c.SP + 16;
				c.A3 = 0;
				c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
				c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6);
				c.V0 = 2147745792;
				c.V0 = ps.ReadU32(c.V0 - 14404);
				c.A1 -= 7;
				c.RA = 2149292588;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = ps.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 5;
				if (c.V0 != 0) {
					ps.WriteU32(c.S0 + 12, 0);
				}
			}
			c.RA = 2149292620;
			func_801B767C(c, m);
			c.A2 = c.SP + 16;
			c.A3 = 0;
			c.A0 = (uint)(short)ps.ReadU16(c.S0 + 2);
			c.A1 = (uint)(short)ps.ReadU16(c.S0 + 6);
			c.V0 = 2147745792;
			c.V0 = ps.ReadU32(c.V0 - 14404);
			c.A1 += 7;
			c.RA = 2149292656;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = ps.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 5;
			if (c.V0 != 0) {
				c.V0 = ps.ReadU32(c.S0 + 12);
				if ((int)c.V0 <= 0) {
					c.V0 = 240;
				} else {
					c.V0 = 240;
					ps.WriteU32(c.S0 + 8, 0);
					ps.WriteU32(c.S0 + 12, 0);
					c.A0 = ps.ReadU16(c.SP + 40);
					c.V1 = ps.ReadU16(c.S0 + 44);
					ps.WriteU8(c.S0 + 128, (byte)c.V0);
					c.V0 = ps.ReadU16(c.S0 + 6);
					c.V1 += 1;
					c.V0 += c.A0;
					ps.WriteU16(c.S0 + 6, (ushort)c.V0);
					ps.WriteU16(c.S0 + 44, (ushort)c.V1);
					goto L_RNO3_EntityPrizeDrop_21;
				}
			}
			c.RA = 2149292744;
			RNO3_FallEntity(c, m);
			L_RNO3_EntityPrizeDrop_21:
			c.A0 = 2149056512;
			c.A0 += 6516;
			c.A1 = 2;
			c.RA = 2149292760;
			RNO3_CheckFieldCollision(c, m);
			goto L_RNO3_EntityPrizeDrop_29;
			L_RNO3_EntityPrizeDrop_22:
			c.A0 = 1;
			c.RA = 2149292776;
			RNO3_PrizeDropFall2(c, m);
			// While bit 15 of +48 is set, this block writes 16 into the table slot saved in +140.
			// Otherwise it counts +128 down, reloading 80 and advancing the step when the count
			// reaches zero.
			c.V0 = ps.ReadU16(c.S0 + 48);
			c.V0 = c.V0 & 32768;
			if (c.V0 != 0) {
				c.V1 = 16;
				goto L_RNO3_EntityPrizeDrop_24;
			}
			c.V1 = 16;
			c.V0 = ps.ReadU8(c.S0 + 128);
			c.V0 -= 1;
			ps.WriteU8(c.S0 + 128, (byte)c.V0);
			c.V0 = c.V0 & 255;
			if (c.V0 != 0) {
				c.V1 = 80;
				goto L_RNO3_EntityPrizeDrop_29;
			}
			c.V1 = 80;
			c.V0 = ps.ReadU16(c.S0 + 44);
			ps.WriteU8(c.S0 + 128, (byte)c.V1);
			L_RNO3_EntityPrizeDrop_23:
			c.V0 += 1;
			ps.WriteU16(c.S0 + 44, (ushort)c.V0);
			goto L_RNO3_EntityPrizeDrop_29;
			L_RNO3_EntityPrizeDrop_24:
			c.V0 = (uint)(short)ps.ReadU16(c.S0 + 140);
			c.V0 = (uint)c.V0 << 1;
			c.At = 2149384192;
			c.At += c.V0;
			ps.WriteU16(c.At - 23316, (ushort)c.V1);
			goto L_RNO3_EntityPrizeDrop_29;
			L_RNO3_EntityPrizeDrop_25:
			c.A0 = 1;
			c.RA = 2149292884;
			RNO3_PrizeDropFall2(c, m);
			// Counts +128 down with byte wrap; reaching zero sends the record to the call at
			// 2149282504. Otherwise record field +50 is set to 8 when bit 1 of the count is set,
			// and to 2 when it is clear.
			c.V0 = ps.ReadU8(c.S0 + 128);
			c.A0 = c.V0 + 255;
			c.V0 = c.A0;
			ps.WriteU8(c.S0 + 128, (byte)c.V0);
			c.V0 = c.V0 & 255;
			if (c.V0 == 0) {
				goto L_RNO3_EntityPrizeDrop_28;
			}
			c.V1 = ps.ReadU32(c.S0 + 100);
			c.V0 = (uint)c.V1 << 1;
			c.V0 += c.V1;
			c.V0 = (uint)c.V0 << 2;
			c.V0 += c.V1;
			c.V0 = (uint)c.V0 << 2;
			c.V1 = 2148007936;
			c.V1 += 28652;
			c.A3 = c.V0 + c.V1;
			c.V0 = c.A0 & 2;
			if (c.V0 == 0) {
				c.V0 = 8;
			} else {
				c.V0 = 8;
				ps.WriteU16(c.A3 + 50, (ushort)c.V0);
				goto L_RNO3_EntityPrizeDrop_29;
			}
			c.V0 = 2;
			ps.WriteU16(c.A3 + 50, (ushort)c.V0);
			goto L_RNO3_EntityPrizeDrop_29;
			L_RNO3_EntityPrizeDrop_26:
			c.S1 = 2148073472;
			c.S1 += 29712;
			// A nonzero global flag first triggers a release call with the word that follows the
			// flag, and the flag is then cleared. After that, a call with 1660 runs.
			c.V0 = ps.ReadU32(c.S1);
			if (c.V0 != 0) {
				c.A0 = 2148073472;
				c.A0 = ps.ReadU32(c.A0 + 29716);
				c.V0 = 2147745792;
				c.V0 = ps.ReadU32(c.V0 - 14412);
				c.RA = 2149293040;
				Dispatcher.Call(c, m, c.V0);
				ps.WriteU32(c.S1, 0);
			}
			c.V0 = 2147745792;
			c.V0 = ps.ReadU32(c.V0 - 14372);
			c.A0 = 1660;
			c.RA = 2149293064;
			Dispatcher.Call(c, m, c.V0);
			// Uses the same S2 split at 169 as the slot setup. A1 is set to 0 or 2 by table, and
			// the entry's first word is passed on to RNO3_BottomCornerText.
			c.A0 = c.S2 & 65535;
			c.V0 = (c.A0 < 169) ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = (uint)c.A0 << 1;
			} else {
				c.V0 = (uint)c.A0 << 1;
				c.A1 = 0;
				c.V0 += c.A0;
				c.V0 = (uint)c.V0 << 2;
				c.V0 += c.A0;
				c.V1 = 2147745792;
				c.V1 = ps.ReadU32(c.V1 - 14288);
				c.V0 = (uint)c.V0 << 2;
				goto L_RNO3_EntityPrizeDrop_27;
			}
			c.S2 -= 169;
			c.A0 = c.S2 & 65535;
			c.A1 = 2;
			c.V1 = 2147745792;
			c.V1 = ps.ReadU32(c.V1 - 14284);
			c.V0 = (uint)c.A0 << 5;
			L_RNO3_EntityPrizeDrop_27:
			c.V0 += c.V1;
			c.V1 = 2147745792;
			c.V1 = ps.ReadU32(c.V1 - 14260);
			c.S1 = ps.ReadU32(c.V0);
			c.RA = 2149293160;
			Dispatcher.Call(c, m, c.V1);
			c.A0 = c.S1;
			c.A1 = 1;
			c.RA = 2149293172;
			RNO3_BottomCornerText(c, m);
			L_RNO3_EntityPrizeDrop_28:
			c.A0 = c.S0;
			c.RA = 2149293180;
			Dispatcher.Call(c, m, 2149282504);
			L_RNO3_EntityPrizeDrop_29:
			c.V0 = ps.ReadU16(c.S0 + 44);
			c.V0 = (c.V0 < 2) ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = ps.ReadU16(c.S0 + 124);
				if (c.V0 != 0) {
					c.V0 = ps.ReadU16(c.S0 + 124);
					c.V0 -= 1;
					ps.WriteU16(c.S0 + 124, (ushort)c.V0);
				}
				c.A1 = ps.ReadU16(c.S0 + 124);
				c.A0 = c.S0;
				c.RA = 2149293244;
				RNO3_BlinkItem(c, m);
			}
			L_RNO3_EntityPrizeDrop_30:
			c.RA = ps.ReadU32(c.SP + 88);
			c.S5 = ps.ReadU32(c.SP + 84);
			c.S4 = ps.ReadU32(c.SP + 80);
			c.S3 = ps.ReadU32(c.SP + 76);
			c.S2 = ps.ReadU32(c.SP + 72);
			c.S1 = ps.ReadU32(c.SP + 68);
			c.S0 = ps.ReadU32(c.SP + 64);
			c.SP = c.SP + 96;
		}
	}
}
