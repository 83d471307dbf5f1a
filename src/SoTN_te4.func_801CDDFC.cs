using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
	public static partial class SoTN_te4 {
#if false // Left out of the build (see README): needs TE4_CreateEntityFromCurrentEntity, which nothing defines
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CDDFC(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP -= 48;
			a.WriteU32(c.SP + 28, c.S1);
			c.S1 = c.A0 << 0;
			a.WriteU32(c.SP + 40, c.RA);
			a.WriteU32(c.SP + 36, c.S3);
			a.WriteU32(c.SP + 32, c.S2);
			a.WriteU32(c.SP + 24, c.S0);
			// Only states 1 to 4 react to a signed +62 below 50, by calling func_801C3650 with 5.
			c.V1 = a.ReadU16(c.S1 + 44);
			if (c.V1 != 0) {
				c.V0 = (uint)(short)a.ReadU16(c.S1 + 62);
				c.V0 = ((int)c.V0<50)?1u:0u;
				if (c.V0 == 0) {
					c.V0 = (c.V1<5)?1u:0u;
				} else {
					c.V0 = (c.V1<5)?1u:0u;
					if (c.V0 != 0) {
						c.A0 = 5;
						c.RA = 0x801CDE4C;
						func_801C3650(c, m);
					}
				}
			}
			c.V0 = a.ReadU8(c.S1 + 72);
			c.V0 = c.V0 & 3;
			if (c.V0 != 0) {
				c.A0 = 1972;
				c.RA = 0x801CDE68;
				TE4_PlaySfxPositional(c, m);
			}
			// Unless already in state 7, bit 8 of +52 calls func_801C3650 with 7. +44 is read
			// again afterwards so the dispatch sees its value after the call.
			c.V0 = a.ReadU32(c.S1 + 52);
			c.V0 = c.V0 & 256;
			if (c.V0 == 0) {
				c.V0 = 7;
			} else {
				c.V0 = 7;
				c.V1 = a.ReadU16(c.S1 + 44);
				if (c.V1 == c.V0) {
					c.V0 = 4;
					goto L0;
				}
				c.V0 = 4;
				c.A0 = 7;
				c.RA = 0x801CDE94;
				func_801C3650(c, m);
			}
			c.V1 = a.ReadU16(c.S1 + 44);
			c.V0 = 4;
			L0:
			if (c.V1 != c.V0) {
				c.V0 = ((int)c.V1<5)?1u:0u;
				if (c.V0 == 0) {
					c.V0 = 1;
				} else {
					c.V0 = 1;
					if (c.V1 == c.V0) {
						c.V0 = ((int)c.V1<2)?1u:0u;
						goto L2;
					}
					c.V0 = ((int)c.V1<2)?1u:0u;
					if (c.V0 != 0) {
						if (c.V1 != 0) {
							goto L16;
						}
						goto L1;
					}
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.V0 = 3;
						goto L3;
					}
					c.V0 = 3;
					if (c.V1 != c.V0) {
						goto L16;
					}
					goto L4;
				}
				c.V0 = 6;
				if (c.V1 == c.V0) {
					c.V0 = ((int)c.V1<6)?1u:0u;
					goto L11;
				}
				c.V0 = ((int)c.V1<6)?1u:0u;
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
				if (c.V1 != c.V0) {
					goto L16;
				}
				goto L15;
				L1:
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 2528;
				c.RA = 0x801CDF2C;
				TE4_InitializeEntity(c, m);
				c.A0 = 45;
				c.A1 = c.S1 + 188;
				c.V0 = 9;
				a.WriteU16(c.S1 + 18, (ushort)c.V0);
				c.RA = 0x801CDF40;
				TE4_CreateEntityFromCurrentEntity(c, m);
				c.V0 = a.ReadU16(c.S1 + 36);
				c.V0 = c.V0 + 1;
				a.WriteU16(c.S1 + 224, (ushort)c.V0);
				L2:
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 7448;
				c.RA = 0x801CDF60;
				func_801C2C10(c, m);
				c.V0 = c.V0 & 1;
				if (c.V0 == 0) {
					goto L16;
				}
				c.A0 = 2;
				c.RA = 0x801CDF74;
				func_801C3650(c, m);
				goto L16;
				L3:
				c.RA = 0x801CDF84;
				TE4_GetDistanceToPlayerX(c, m);
				c.V0 = ((int)c.V0<96)?1u:0u;
				if (c.V0 == 0) {
					goto L16;
				}
				c.A0 = 3;
				c.RA = 0x801CDF98;
				func_801C3650(c, m);
				goto L16;
				L4:
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 7472;
				c.A1 = c.S1;
				c.RA = 0x801CDFB0;
				TE4_AnimateEntity(c, m);
				c.V0 = a.ReadU16(c.S1 + 20);
				c.A0 = 0;
				if (c.V0 == 0) {
					a.WriteU8(c.S1 + 132, (byte)c.A0);
				} else {
					a.WriteU8(c.S1 + 132, (byte)c.A0);
					// +8 rises by 2048 per frame when +20 is nonzero and falls by 2048 otherwise.
					// It is clamped at 98304 or -98304, which takes 48 frames from 0. A0 is 1
					// whenever the clamp applies.
					c.V1 = 65536;
					c.V0 = a.ReadU32(c.S1 + 8);
					c.V1 = c.V1 | 32768;
					c.V0 = c.V0 + 2048;
					a.WriteU32(c.S1 + 8, c.V0);
					c.V0 = ((int)c.V1<(int)c.V0)?1u:0u;
					goto L5;
				}
				c.V1 = 4294836224;
				c.V0 = a.ReadU32(c.S1 + 8);
				c.V1 = c.V1 | 32768;
				c.V0 = c.V0 - 2048;
				a.WriteU32(c.S1 + 8, c.V0);
				c.V0 = ((int)c.V0<(int)c.V1)?1u:0u;
				L5:
				if (c.V0 != 0) {
					a.WriteU32(c.S1 + 8, c.V1);
					c.A0 = 1;
				}
				if (c.A0 != 0) {
					c.RA = 0x801CE014;
					// At the clamp, a spawn happens when Random_te4's low five bits are zero (1 in
					// 32). Otherwise it happens when the low four bits of the word at
					// 0x80040000-14252 are zero. The countdown of +82 does not gate either case.
					Random_te4(c, m);
					c.V0 = c.V0 & 31;
					c.V1 = (uint)(short)a.ReadU16(c.S1 + 82);
					c.A0 = (c.V0<1)?1u:0u;
					if (c.V1 == 0) {
						c.V0 = c.V1;
					} else {
						c.V0 = c.V1;
						c.V0 = c.V0 - 1;
						a.WriteU16(c.S1 + 82, (ushort)c.V0);
					}
				} else {
					c.V0 = 0x80040000;
					c.V0 = a.ReadU32(c.V0 - 14252);
					c.V0 = c.V0 & 15;
					c.A0 = (c.V0<1)?1u:0u;
				}
				if (c.A0 != 0) {
					c.A0 = 0x80080000;
					c.A0 = c.A0 - 11512;
					c.A1 = c.A0 + 6016;
					c.RA = 0x801CE060;
					TE4_AllocEntity(c, m);
					c.S0 = c.V0 << 0;
					if (c.S0 == 0) {
						c.A0 = 47;
					} else {
						c.A0 = 47;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 0x801CE078;
						TE4_CreateEntityFromEntity(c, m);
						// The kind-47 object keeps this entity's address at +156 and copies +20;
						// its +36 is this +36 plus one.
						a.WriteU32(c.S0 + 156, c.S1);
						c.V0 = a.ReadU16(c.S1 + 20);
						a.WriteU16(c.S0 + 20, (ushort)c.V0);
						c.V0 = a.ReadU16(c.S1 + 36);
						c.V0 = c.V0 + 1;
						a.WriteU16(c.S0 + 36, (ushort)c.V0);
					}
				}
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 7464;
				c.RA = 0x801CE0A8;
				TE4_UnkCollisionFunc2(c, m);
				c.RA = 0x801CE0B0;
				TE4_GetDistanceToPlayerX(c, m);
				c.V0 = ((int)c.V0<80)?1u:0u;
				if (c.V0 == 0) {
					// Within 80 of the player on X, +130 turns by -256 per frame, wrapped to
					// 0..4095. Otherwise it goes to TE4_ApproachTarget with 0 and 128.
					c.A0 = c.S1 + 130;
				} else {
					c.A0 = c.S1 + 130;
					c.V0 = a.ReadU16(c.S1 + 130);
					c.V0 = c.V0 - 256;
					c.V0 = c.V0 & 4095;
					a.WriteU16(c.S1 + 130, (ushort)c.V0);
					goto L6;
				}
				c.A1 = 0;
				c.A2 = 128;
				c.RA = 0x801CE0E0;
				TE4_ApproachTarget(c, m);
				L6:
				c.RA = 0x801CE0E8;
				// Enters state 4 only when bit 0 of the 0x801C2B2C result equals +20 and the
				// player is at least 49 away on X.
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
				c.V1 = a.ReadU16(c.S1 + 20);
				c.A0 = c.V0 & 1;
				if (c.A0 != c.V1) {
					goto L16;
				}
				c.RA = 0x801CE100;
				TE4_GetDistanceToPlayerX(c, m);
				c.V0 = ((int)c.V0<49)?1u:0u;
				if (c.V0 != 0) {
					goto L16;
				}
				c.A0 = 4;
				c.RA = 0x801CE114;
				func_801C3650(c, m);
				goto L16;
			}
			// State 4: +8 loses 1/32 of itself each frame, rounded toward zero. Adding 31 first
			// makes negative values match: -100 loses -3 and becomes -97, where a bare shift would
			// take off -4.
			c.V1 = a.ReadU32(c.S1 + 8);
			if ((int)c.V1 >= 0) {
				c.V0 = c.V1;
			} else {
				c.V0 = c.V1;
				c.V0 = c.V1 + 31;
			}
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 7464;
			c.V0 = (uint)(((int)c.V0) >> 5);
			c.V0 = c.V1 - c.V0;
			a.WriteU32(c.S1 + 8, c.V0);
			c.RA = 0x801CE148;
			TE4_UnkCollisionFunc2(c, m);
			// Sub-state +46 at 0 eases +130 until TE4_ApproachTarget returns nonzero. At 1 it
			// animates, then flips bit 0 of +20, sets +86 to 1 and calls func_801C3650 with 3.
			c.V1 = a.ReadU16(c.S1 + 46);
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
			a.WriteU8(c.S1 + 132, (byte)0);
			c.A0 = c.S1 + 130;
			c.A1 = 0;
			c.A2 = 128;
			c.RA = 0x801CE17C;
			TE4_ApproachTarget(c, m);
			if (c.V0 != 0) {
				goto L13;
			}
			goto L16;
			L7:
			a.WriteU8(c.S1 + 132, (byte)c.V0);
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 7600;
			c.A1 = c.S1;
			c.RA = 0x801CE1A0;
			TE4_AnimateEntity(c, m);
			if (c.V0 != 0) {
				c.A0 = 3;
				goto L16;
			}
			c.A0 = 3;
			c.V0 = a.ReadU16(c.S1 + 20);
			c.V1 = 1;
			a.WriteU8(c.S1 + 132, (byte)0);
			a.WriteU16(c.S1 + 86, (ushort)c.V1);
			c.V0 = c.V0 ^ c.V1;
			a.WriteU16(c.S1 + 20, (ushort)c.V0);
			c.RA = 0x801CE1C4;
			func_801C3650(c, m);
			goto L16;
			L8:
			c.V1 = a.ReadU16(c.S1 + 46);
			if (c.V1 == c.V0) {
				c.V0 = ((int)c.V1<2)?1u:0u;
			} else {
				c.V0 = ((int)c.V1<2)?1u:0u;
				if (c.V0 != 0) {
					if (c.V1 != 0) {
						goto L16;
					}
				} else {
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.V0 = 3;
						goto L9;
					}
					c.V0 = 3;
					if (c.V1 != c.V0) {
						goto L16;
					}
					goto L10;
				}
				c.RA = 0x801CE218;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C2B2C);
				c.V0 = c.V0 & 1;
				if (c.V0 != 0) {
					c.V0 = 65536;
				} else {
					c.V0 = 65536;
					c.V0 = 4294901760;
				}
				a.WriteU32(c.S1 + 8, c.V0);
				c.V0 = 4294836224;
				a.WriteU32(c.S1 + 12, c.V0);
				c.V0 = a.ReadU16(c.S1 + 46);
				c.V1 = 4;
				a.WriteU8(c.S1 + 25, (byte)c.V1);
				c.V0 = c.V0 + 1;
				a.WriteU16(c.S1 + 46, (ushort)c.V0);
			}
			c.A0 = c.S1 + 30;
			c.A1 = 128;
			c.A2 = 16;
			c.RA = 0x801CE258;
			TE4_ApproachTarget(c, m);
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 7448;
			c.RA = 0x801CE268;
			func_801C2C10(c, m);
			c.V0 = c.V0 & 1;
			if (c.V0 != 0) {
				goto L13;
			}
			goto L16;
			L9:
			c.A0 = c.S1 + 30;
			c.A1 = 0;
			c.A2 = 16;
			c.RA = 0x801CE28C;
			TE4_ApproachTarget(c, m);
			if (c.V0 == 0) {
				c.V0 = 1;
				goto L16;
			}
			c.V0 = 1;
			c.V1 = a.ReadU16(c.S1 + 46);
			// State 7 checks this +133 flag to skip its animation step.
			a.WriteU8(c.S1 + 133, (byte)c.V0);
			a.WriteU8(c.S1 + 25, (byte)0);
			a.WriteU16(c.S1 + 30, (ushort)0);
			c.V1 = c.V1 + 1;
			a.WriteU16(c.S1 + 46, (ushort)c.V1);
			goto L16;
			L10:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 7484;
			c.A1 = c.S1;
			c.RA = 0x801CE2C0;
			TE4_AnimateEntity(c, m);
			if (c.V0 != 0) {
				c.A0 = 6;
				goto L16;
			}
			c.A0 = 6;
			c.V0 = 15;
			a.WriteU8(c.S1 + 70, (byte)c.V0);
			c.V0 = 17;
			a.WriteU8(c.S1 + 71, (byte)c.V0);
			c.V0 = 2;
			a.WriteU16(c.S1 + 16, (ushort)c.V0);
			c.V0 = 15;
			a.WriteU16(c.S1 + 18, (ushort)c.V0);
			c.RA = 0x801CE2EC;
			func_801C3650(c, m);
			goto L16;
			L11:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 7544;
			c.A1 = c.S1;
			c.RA = 0x801CE304;
			TE4_AnimateEntity(c, m);
			// Kind 46 spawns on every fourth count of +128. Because the count is then a multiple
			// of 4, (count & 7) >> 1 is 0 or 2, so the child's +6 drops by 7 and 9 alternately.
			c.V0 = a.ReadU16(c.S1 + 128);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 128, (ushort)c.V0);
			c.V0 = c.V0 & 3;
			if (c.V0 != 0) {
				goto L16;
			}
			c.A0 = 0x80080000;
			c.A0 = c.A0 - 11512;
			c.A1 = c.A0 + 6016;
			c.RA = 0x801CE330;
			TE4_AllocEntity(c, m);
			c.S0 = c.V0 << 0;
			if (c.S0 == 0) {
				c.A0 = 46;
				goto L16;
			}
			c.A0 = 46;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 0x801CE348;
			TE4_CreateEntityFromEntity(c, m);
			c.V0 = a.ReadU16(c.S1 + 20);
			c.V1 = a.ReadU16(c.S0 + 6);
			a.WriteU16(c.S0 + 20, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 128);
			c.V1 = c.V1 - 7;
			c.V0 = c.V0 & 7;
			c.V0 = c.V0 >> 1;
			c.V1 = c.V1 - c.V0;
			a.WriteU16(c.S0 + 6, (ushort)c.V1);
			c.V0 = a.ReadU16(c.S1 + 20);
			if (c.V0 != 0) {
				c.V0 = a.ReadU16(c.S0 + 2);
				c.V0 = c.V0 - 2;
				a.WriteU16(c.S0 + 2, (ushort)c.V0);
				goto L16;
			}
			c.V0 = a.ReadU16(c.S0 + 2);
			c.V0 = c.V0 + 2;
			a.WriteU16(c.S0 + 2, (ushort)c.V0);
			goto L16;
			L12:
			c.V1 = a.ReadU16(c.S1 + 46);
			c.V0 = 1;
			if (c.V1 == c.V0) {
				c.V0 = ((int)c.V1<2)?1u:0u;
			} else {
				c.V0 = ((int)c.V1<2)?1u:0u;
				if (c.V0 != 0) {
					if (c.V1 != 0) {
						goto L16;
					}
				} else {
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.S2 = 0;
						goto L14;
					}
					c.S2 = 0;
					goto L16;
				}
				c.V0 = a.ReadU8(c.S1 + 133);
				if (c.V0 == 0) {
					a.WriteU16(c.S1 + 60, (ushort)0);
				} else {
					a.WriteU16(c.S1 + 60, (ushort)0);
					c.V0 = 2;
					a.WriteU16(c.S1 + 46, (ushort)c.V0);
					goto L16;
				}
				c.V0 = 1;
				a.WriteU16(c.S1 + 46, (ushort)c.V0);
				goto L16;
			}
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 7484;
			c.A1 = c.S1;
			c.RA = 0x801CE418;
			TE4_AnimateEntity(c, m);
			if (c.V0 != 0) {
				goto L16;
			}
			L13:
			c.V0 = a.ReadU16(c.S1 + 46);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 46, (ushort)c.V0);
			goto L16;
			L14:
			c.S3 = 0x80080000;
			c.S3 = c.S3 - 11512;
			c.A0 = c.S3;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A1 = c.S3 + 6016;
			c.RA = 0x801CE448;
			TE4_AllocEntity(c, m);
			c.S0 = c.V0 << 0;
			if (c.S0 == 0) {
				c.A0 = 48;
			} else {
				c.A0 = 48;
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 0x801CE460;
				TE4_CreateEntityFromEntity(c, m);
				c.V1 = a.ReadU16(c.S1 + 20);
				c.V0 = c.S2 + 59;
				a.WriteU16(c.S0 + 48, (ushort)c.V0);
				a.WriteU16(c.S0 + 20, (ushort)c.V1);
			}
			c.S2 = c.S2 + 1;
			c.V0 = ((int)c.S2<11)?1u:0u;
			if (c.V0 == 0) {
				break;
			}
			c.A0 = c.S3;
			}
			c.A0 = c.S3;
			c.A0 = c.S1;
			c.RA = 0x801CE488;
			TE4_DestroyEntity(c, m);
			goto L16;
			L15:
			c.A1 = (uint)(short)a.ReadU16(c.S1 + 86);
			c.A0 = 0x801C0000;
			c.A0 = c.A0 - 8856;
			c.RA = 0x801CE4A4;
			SoTN_main.FntPrint(c, m);
			c.V0 = 0x80090000;
			c.V0 = a.ReadU16(c.V0 + 28488);
			c.V0 = c.V0 & 128;
			if (c.V0 != 0) {
				c.V0 = a.ReadU16(c.S1 + 48);
				if (c.V0 != 0) {
					goto L16;
				}
				c.V0 = a.ReadU16(c.S1 + 86);
				c.V1 = a.ReadU16(c.S1 + 48);
				c.V0 = c.V0 + 1;
				c.V1 = c.V1 | 1;
				a.WriteU16(c.S1 + 86, (ushort)c.V0);
				a.WriteU16(c.S1 + 48, (ushort)c.V1);
			} else {
				a.WriteU16(c.S1 + 48, (ushort)0);
			}
			c.V0 = 0x80090000;
			c.V0 = a.ReadU16(c.V0 + 28488);
			c.V0 = c.V0 & 32;
			if (c.V0 != 0) {
				c.V0 = a.ReadU16(c.S1 + 46);
				if (c.V0 == 0) {
					c.V0 = a.ReadU16(c.S1 + 86);
					c.V1 = a.ReadU16(c.S1 + 46);
					c.V0 = c.V0 - 1;
					c.V1 = c.V1 | 1;
					a.WriteU16(c.S1 + 86, (ushort)c.V0);
					a.WriteU16(c.S1 + 46, (ushort)c.V1);
				}
			} else {
				a.WriteU16(c.S1 + 46, (ushort)0);
			}
			L16:
			c.RA = a.ReadU32(c.SP + 40);
			c.S3 = a.ReadU32(c.SP + 36);
			c.S2 = a.ReadU32(c.SP + 32);
			c.S1 = a.ReadU32(c.SP + 28);
			c.S0 = a.ReadU32(c.SP + 24);
			c.SP = c.SP + 48;
		}
#endif

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CE554(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP -= 40;
			a.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A0 << 0;
			a.WriteU32(c.SP + 32, c.RA);
			a.WriteU32(c.SP + 28, c.S3);
			a.WriteU32(c.SP + 24, c.S2);
			a.WriteU32(c.SP + 16, c.S0);
			// Reads the entity 188 bytes before this one, kept in S2 from here on. func_801CDDFC
			// creates its kind-45 object at its own +188, so a negative offset here maps to a
			// field there: -56 is its +132 and -136 its +52.
			c.V1 = a.ReadU32(c.S1 - 188);
			c.V0 = a.ReadU16(c.S1 - 168);
			c.A0 = a.ReadU32(c.S1 - 184);
			a.WriteU32(c.S1 + 0, c.V1);
			c.V1 = a.ReadU16(c.S1 + 44);
			a.WriteU16(c.S1 + 20, (ushort)c.V0);
			c.V0 = 1;
			if (c.V1 == c.V0) {
				a.WriteU32(c.S1 + 4, c.A0);
			} else {
				a.WriteU32(c.S1 + 4, c.A0);
				c.V0 = ((int)c.V1<2)?1u:0u;
				if (c.V0 != 0) {
					if (c.V1 != 0) {
						goto L3;
					}
				} else {
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.V0 = 3;
						goto L1;
					}
					c.V0 = 3;
					if (c.V1 == c.V0) {
						c.V0 = 44;
						goto L2;
					}
					c.V0 = 44;
					goto L3;
				}
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 2540;
				c.RA = 0x801CE5DC;
				TE4_InitializeEntity(c, m);
				c.V0 = 4;
				a.WriteU8(c.S1 + 25, (byte)c.V0);
			}
			c.V1 = a.ReadU8(c.S1 - 56);
			c.V0 = 1;
			if (c.V1 != c.V0) {
				c.S2 = c.S1 - 188;
			} else {
				c.S2 = c.S1 - 188;
				a.WriteU16(c.S1 + 60, (ushort)0);
				a.WriteU16(c.S1 + 86, (ushort)0);
				goto L0;
			}
			c.V1 = a.ReadU16(c.S1 - 58);
			c.V0 = 5;
			a.WriteU16(c.S1 + 86, (ushort)c.V0);
			a.WriteU16(c.S1 + 30, (ushort)c.V1);
			c.S0 = a.ReadU16(c.S1 + 30);
			c.V0 = 1;
			a.WriteU16(c.S1 + 60, (ushort)c.V0);
			// The angle is the other entity's +130 plus 512, truncated to signed 16 bits before
			// rcos and rsin.
			c.S0 = c.S0 + 512;
			c.S0 = c.S0 << 16;
			c.S0 = (uint)(((int)c.S0) >> 16);
			c.A0 = c.S0;
			c.RA = 0x801CE630;
			SoTN_main.rcos(c, m);
			c.A0 = c.S0;
			// Scales by 7/1024 as (x*8-x)>>10, so a result of 4096 gives 28.
			c.V1 = c.V0 << 3;
			c.V1 = c.V1 - c.V0;
			// The shift is logical, but only the low 16 bits are stored, so negative values still
			// come out right. For example, -4096*7 = -28672 shifts to 0x003FFFE4, which is stored
			// as 0xFFE4, or -28.
			c.V1 = c.V1 >> 10;
			a.WriteU16(c.S1 + 16, (ushort)c.V1);
			c.RA = 0x801CE648;
			SoTN_main.rsin(c, m);
			c.V1 = c.V0 << 3;
			c.V1 = c.V1 - c.V0;
			c.V1 = c.V1 >> 10;
			a.WriteU16(c.S1 + 18, (ushort)c.V1);
			L0:
			c.V0 = a.ReadU8(c.S2 + 133);
			if (c.V0 == 0) {
				c.V0 = a.ReadU32(c.S2 + 52);
				c.V0 = c.V0 & 256;
				if (c.V0 == 0) {
					goto L3;
				}
			}
			c.V0 = a.ReadU16(c.S1 + 44);
			a.WriteU16(c.S1 + 60, (ushort)0);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 44, (ushort)c.V0);
			goto L3;
			L1:
			c.S3 = 0x80080000;
			c.S3 = c.S3 - 11512;
			c.A0 = c.S3;
			c.A1 = c.S3 + 6016;
			c.RA = 0x801CE6A4;
			TE4_AllocEntity(c, m);
			c.S2 = c.V0 << 0;
			if (c.S2 == 0) {
				c.S0 = 0;
			} else {
				c.S0 = 0;
				c.A0 = 48;
				c.A1 = c.S1;
				c.A2 = c.S2;
				c.RA = 0x801CE6C0;
				TE4_CreateEntityFromEntity(c, m);
				c.V0 = a.ReadU16(c.S1 + 20);
				a.WriteU16(c.S2 + 20, (ushort)c.V0);
				c.V0 = a.ReadU16(c.S1 + 30);
				a.WriteU16(c.S2 + 30, (ushort)c.V0);
				c.V1 = a.ReadU16(c.S1 + 36);
				c.V0 = 5;
				a.WriteU16(c.S2 + 48, (ushort)c.V0);
				a.WriteU16(c.S2 + 36, (ushort)c.V1);
			}
			c.A0 = c.S3;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A1 = c.S3 + 6016;
			c.RA = 0x801CE6F4;
			TE4_AllocEntity(c, m);
			c.S2 = c.V0 << 0;
			if (c.S2 == 0) {
				c.S0 = c.S0 + 1;
			} else {
				c.S0 = c.S0 + 1;
				c.A0 = 48;
				c.A1 = c.S1;
				c.A2 = c.S2;
				c.RA = 0x801CE710;
				TE4_CreateEntityFromEntity(c, m);
				a.WriteU16(c.S2 + 48, (ushort)0);
				c.V0 = a.ReadU16(c.S1 + 36);
				a.WriteU16(c.S2 + 36, (ushort)c.V0);
			}
			c.V0 = ((int)c.S0<8)?1u:0u;
			if (c.V0 == 0) {
				break;
			}
			c.A0 = c.S3;
			}
			c.A0 = c.S3;
			c.A0 = a.ReadU16(c.S1 - 128);
			c.A1 = a.ReadU16(c.S1 - 122);
			c.V0 = 15;
			a.WriteU8(c.S1 + 70, (byte)c.V0);
			c.V0 = 11;
			a.WriteU8(c.S1 + 71, (byte)c.V0);
			c.V0 = 23;
			a.WriteU16(c.S1 + 16, (ushort)c.V0);
			c.V0 = 4294967291;
			a.WriteU16(c.S1 + 18, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 44);
			c.V1 = a.ReadU16(c.S1 - 124);
			c.S2 = c.S1 - 188;
			// +92 keeps the other entity's address; +60, +64 and +66 copy its same fields.
			a.WriteU32(c.S1 + 92, c.S2);
			a.WriteU16(c.S1 + 86, (ushort)0);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 60, (ushort)c.A0);
			a.WriteU16(c.S1 + 66, (ushort)c.A1);
			a.WriteU16(c.S1 + 64, (ushort)c.V1);
			a.WriteU16(c.S1 + 44, (ushort)c.V0);
			goto L3;
			L2:
			c.V1 = a.ReadU16(c.S1 - 150);
			if (c.V1 == c.V0) {
				c.V0 = a.ReadU32(c.S1 - 136);
				c.V0 = c.V0 & 256;
				if (c.V0 == 0) {
					goto L3;
				}
			}
			c.A0 = c.S1;
			c.RA = 0x801CE7AC;
			TE4_DestroyEntity(c, m);
			L3:
			c.RA = a.ReadU32(c.SP + 32);
			c.S3 = a.ReadU32(c.SP + 28);
			c.S2 = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 40;
		}
	}
}
