using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled {
	public static partial class SoTN_lib {
#if false // Left out of the build (see README): needs func_us_801BC57C, which nothing defines
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityLesserDemon_lib(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory)m;
			// Sets up a 112-byte frame. RA and S0 to S5 are saved here and restored at case_47. S1
			// is saved before it takes the entity pointer from A0.
			c.SP = c.SP - 112;
			pm.WriteU32(c.SP + 84, c.S1);
			c.S1 = c.A0;
			pm.WriteU32(c.SP + 104, c.RA);
			pm.WriteU32(c.SP + 100, c.S5);
			pm.WriteU32(c.SP + 96, c.S4);
			pm.WriteU32(c.SP + 92, c.S3);
			pm.WriteU32(c.SP + 88, c.S2);
			pm.WriteU32(c.SP + 80, c.S0);
			// Prints the step at offset 44 and the substep at 46 using format strings at fixed
			// addresses.
			c.A1 = pm.ReadU16(c.S1 + 44);
			c.A0 = 0x801B0000u;
			c.A0 = c.A0 - 0x2760;
			c.RA = 0x801BDB1C;
			SoTN_main.FntPrint(c, m);
			c.A1 = pm.ReadU16(c.S1 + 46);
			c.A0 = 0x801B0000u;
			c.A0 = c.A0 - 0x2750;
			c.RA = 0x801BDB30;
			SoTN_main.FntPrint(c, m);
			// With flag 0x100 set, any step below 0xF is forced to 0xF. Steps at or above 0xF are
			// left alone, so that step is not restarted every frame. If flag 0x800000 is also set,
			// the function pointer at 0x8003C7B4 is called with the word at offset 100, and then
			// that bit is cleared.
			c.V1 = pm.ReadU32(c.S1 + 52);
			c.V0 = c.V1 & 0x100;
			if (c.V0 != 0) {
				c.V0 = pm.ReadU16(c.S1 + 44);
				c.V0 = c.V0 < 0xF ? 1u : 0u;
				if (c.V0 == 0) {
					c.V0 = 0x800000;
				} else {
					c.V0 = 0x800000;
					c.V0 = c.V1 & c.V0;
					if (c.V0 != 0) {
						c.A0 = pm.ReadU32(c.S1 + 100);
						c.V0 = 0x80040000u;
						c.V0 = pm.ReadU32(c.V0 - 0x384C);
						c.RA = 0x801BDB7C;
						Dispatcher.Call(c, m, c.V0);
						c.V1 = 0xFF7F0000;
						c.V0 = pm.ReadU32(c.S1 + 52);
						// 0xFF7F0000 | 0xFFFF = 0xFF7FFFFF, which clears only bit 0x800000.
						c.V1 = c.V1 | 0xFFFF;
						c.V0 = c.V0 & c.V1;
						pm.WriteU32(c.S1 + 52, c.V0);
					}
					pm.WriteU16(c.S1 + 60, 0);
					c.A0 = 0xF;
					c.RA = 0x801BDB9C;
					SetStep_lib(c, m);
				}
			}
			c.V1 = pm.ReadU16(c.S1 + 44);
			// Steps 0 to 0x20 index a table of 33 code addresses at 0x801AD8D8. Any larger step
			// skips the behaviour and goes straight to the bounds clamp.
			c.V0 = c.V1 < 0x21 ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = c.V1 << 2;
			} else {
				c.V0 = c.V1 << 2;
				c.At = 0x801B0000u;
				c.At = c.At + c.V0;
				c.V0 = pm.ReadU32(c.At - 0x2728);
				switch (c.V0)
				{
				case 0x801BDBC8:
					goto case_0;
				case 0x801BDC04:
					goto case_1;
				case 0x801BDC30:
					goto case_2;
				case 0x801BDC60:
					goto case_3;
				case 0x801BDDC8:
					goto case_4;
				case 0x801BDEC8:
					goto case_6;
				case 0x801BDF38:
					goto case_7;
				case 0x801BE090:
					goto case_10;
				case 0x801BE134:
					goto case_11;
				case 0x801BE434:
					goto case_20;
				case 0x801BE4AC:
					goto case_22;
				case 0x801BE5F0:
					goto case_24;
				case 0x801BE6B4:
					goto case_27;
				case 0x801BE8F4:
					goto case_34;
				case 0x801BEBD0:
					goto case_43;
				case 0x801BEC88:
					goto case_46;
				default: Dispatcher.Call(c, m, c.V0); return;
				}
				case_0: ;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x968;
				c.RA = 0x801BDBD8;
				InitializeEntity_lib(c, m);
				c.V0 = 2;
				pm.WriteU16(c.S1 + 18, (ushort)c.V0);
				c.V0 = pm.ReadU32(c.S1 + 52);
				c.V1 = pm.ReadU16(c.S1 + 36);
				// 0xFFFFF3FF clears flag bits 0x400 and 0x800. The halfword at 36 is lowered by 2.
				c.A0 = 0xFFFFF3FF;
				pm.WriteU16(c.S1 + 16, 0);
				c.V0 = c.V0 & c.A0;
				c.V1 = c.V1 - 2;
				pm.WriteU32(c.S1 + 52, c.V0);
				pm.WriteU16(c.S1 + 36, (ushort)c.V1);
				goto case_46;
				case_1: ;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1AD4;
				c.RA = 0x801BDC14;
				UnkCollisionFunc3_lib(c, m);
				c.V0 = c.V0 & 1;
				if (c.V0 == 0) {
					goto case_46;
				}
				c.A0 = 2;
				c.RA = 0x801BDC28;
				SetStep_lib(c, m);
				goto case_46;
				case_2: ;
				pm.WriteU16(c.S1 + 60, 0);
				c.RA = 0x801BDC38;
				Dispatcher.Call(c, m, 0x801C29A4);
				c.V0 = c.V0 & 1;
				c.V1 = 0x80180000u;
				// When bit 0 of 0x80181ACC is set, offset 60 becomes 3 and step 3 starts.
				c.V1 = pm.ReadU32(c.V1 + 0x1ACC);
				c.V0 = c.V0 ^ 1;
				c.V1 = c.V1 & 1;
				if (c.V1 == 0) {
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
					goto case_46;
				}
				pm.WriteU16(c.S1 + 20, (ushort)c.V0);
				c.V0 = 3;
				pm.WriteU16(c.S1 + 60, (ushort)c.V0);
				goto case_25;
				case_3: ;
				// Substep 0 turns the entity, sets the timer at 128 and advances to substep 1
				// within the same frame.
				c.V0 = pm.ReadU16(c.S1 + 46);
				if (c.V0 == 0) {
					c.RA = 0x801BDC78;
					Dispatcher.Call(c, m, 0x801C29A4);
					c.V0 = c.V0 & 1;
					c.V0 = c.V0 ^ 1;
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S1 + 46);
					c.V1 = 0x30;
					pm.WriteU16(c.S1 + 128, (ushort)c.V1);
					c.V0 = c.V0 + 1;
					pm.WriteU16(c.S1 + 46, (ushort)c.V0);
				}
				c.RA = 0x801BDCA0;
				func_us_801BDA34(c, m);
				c.V0 = c.V0 & 0xFF;
				if (c.V0 != 0) {
					c.V0 = pm.ReadU16(c.S1 + 20);
					c.V0 = c.V0 ^ 1;
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
				}
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B04;
				c.A1 = c.S1;
				c.RA = 0x801BDCCC;
				AnimateEntity_lib(c, m);
				if (c.V0 == 0) {
					c.RA = 0x801BDCDC;
					Dispatcher.Call(c, m, 0x801C29A4);
					c.V0 = c.V0 & 1;
					c.V0 = c.V0 ^ 1;
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
				}
				// Below room x 0x160 the entity takes facing 1; at 0x2B1 or beyond it takes facing
				// 0. Both cases switch to step 6, and only one can match a single sum.
				c.V0 = (uint)(short)pm.ReadU16(c.S1 + 0x2);
				c.V1 = 0x80070000u;
				c.V1 = (uint)(short)pm.ReadU16(c.V1 + 0x308E);
				c.S0 = c.V0 + c.V1;
				c.V0 = (int)c.S0 < 0x160 ? 1u : 0u;
				if (c.V0 == 0) {
					c.V0 = 1;
				} else {
					c.V0 = 1;
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
					c.A0 = 6;
					c.RA = 0x801BDD14;
					SetStep_lib(c, m);
				}
				c.V0 = (int)c.S0 < 0x2B1 ? 1u : 0u;
				if (c.V0 == 0) {
					pm.WriteU16(c.S1 + 20, 0);
					c.A0 = 6;
					c.RA = 0x801BDD2C;
					SetStep_lib(c, m);
				}
				// The timer is decremented before the test and compared in 16 bits. A timer
				// already at 0 would wrap to 0xFFFF instead of firing. The 0x30 set in substep 0
				// fires on the 48th frame.
				c.V0 = pm.ReadU16(c.S1 + 128);
				c.V0 = c.V0 - 1;
				pm.WriteU16(c.S1 + 128, (ushort)c.V0);
				c.V0 = c.V0 & 0xFFFF;
				if (c.V0 != 0) {
					goto case_46;
				}
				// A nonzero high byte in the signed x halfword means x is negative or at least
				// 256. In that case the enemy leaves through step 8 instead of choosing a move.
				c.V0 = (uint)(short)pm.ReadU16(c.S1 + 0x2);
				c.V0 = c.V0 & 0xFF00;
				if (c.V0 != 0) {
					goto case_21;
				}
				c.RA = 0x801BDD64;
				Random_lib(c, m);
				c.V0 = c.V0 & 3;
				if (c.V0 == 0) {
					goto case_21;
				}
				c.RA = 0x801BDD78;
				Dispatcher.Call(c, m, 0x801C29A4);
				c.A0 = 0xD;
				c.V0 = c.V0 & 1;
				c.V0 = c.V0 ^ 1;
				pm.WriteU16(c.S1 + 20, (ushort)c.V0);
				pm.WriteU8(c.S1 + 132, 0);
				c.RA = 0x801BDD90;
				SetStep_lib(c, m);
				// Step 0xD is set first. When the distance is below 0x40 and a second roll is
				// nonzero, the later SetStep(4) replaces it, so the order of these calls decides
				// the result.
				c.RA = 0x801BDD98;
				GetDistanceToPlayerX_lib(c, m);
				c.V0 = (int)c.V0 < 0x40 ? 1u : 0u;
				if (c.V0 == 0) {
					goto case_46;
				}
				c.RA = 0x801BDDAC;
				Random_lib(c, m);
				c.V0 = c.V0 & 3;
				if (c.V0 == 0) {
					goto case_46;
				}
				c.A0 = 4;
				c.RA = 0x801BDDC0;
				SetStep_lib(c, m);
				goto case_46;
				case_4: ;
				c.V1 = pm.ReadU16(c.S1 + 46);
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = (int)c.V1 < 2 ? 1u : 0u;
				} else {
					c.V0 = (int)c.V1 < 2 ? 1u : 0u;
					if (c.V0 != 0) {
						if (c.V1 != 0) {
							goto case_46;
						}
					} else {
						c.V0 = 2;
						if (c.V1 != c.V0) {
							goto case_46;
						}
						goto case_5;
					}
					c.A0 = 0x80180000u;
					c.A0 = c.A0 + 0x1B2C;
					c.A1 = c.S1;
					c.RA = 0x801BDE14;
					AnimateEntity_lib(c, m);
					if (c.V0 != 0) {
						c.V0 = 0xFFFA0000;
						goto case_46;
					}
					// As 16.16 fixed point, 0xFFFA0000 is -6.0. The word at 8 becomes 0xFFFE8000
					// (-1.5) for facing 0 and 0x18000 (+1.5) otherwise, because 0x8000 is ORed
					// into either base.
					c.V0 = 0xFFFA0000;
					pm.WriteU32(c.S1 + 12, c.V0);
					c.V0 = pm.ReadU16(c.S1 + 46);
					c.V1 = pm.ReadU16(c.S1 + 20);
					pm.WriteU16(c.S1 + 80, 0);
					pm.WriteU16(c.S1 + 82, 0);
					c.V0 = c.V0 + 1;
					pm.WriteU16(c.S1 + 46, (ushort)c.V0);
					if (c.V1 == 0) {
						c.V0 = 0xFFFE0000;
					} else {
						c.V0 = 0xFFFE0000;
						c.V0 = 0x10000;
					}
					c.V0 = c.V0 | 0x8000;
					pm.WriteU32(c.S1 + 8, c.V0);
					goto case_46;
				}
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B34;
				c.A1 = c.S1;
				c.RA = 0x801BDE60;
				AnimateEntity_lib(c, m);
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1AD4;
				c.RA = 0x801BDE70;
				UnkCollisionFunc3_lib(c, m);
				c.V0 = c.V0 & 1;
				if (c.V0 != 0) {
					c.A0 = 0x647;
					c.RA = 0x801BDE84;
					PlaySfxPositional_lib(c, m);
					c.V0 = pm.ReadU16(c.S1 + 46);
					pm.WriteU16(c.S1 + 80, 0);
					pm.WriteU16(c.S1 + 82, 0);
					goto case_39;
				}
				// Until the collision check reports bit 0, 0x2000 (0.125 in 16.16) is subtracted
				// from the word at 12 every frame.
				c.V0 = pm.ReadU32(c.S1 + 12);
				c.V0 = c.V0 - 0x2000;
				pm.WriteU32(c.S1 + 12, c.V0);
				goto case_46;
				case_5: ;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B44;
				c.A1 = c.S1;
				c.RA = 0x801BDEB8;
				AnimateEntity_lib(c, m);
				if (c.V0 != 0) {
					goto case_46;
				}
				goto case_25;
				case_6: ;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B4C;
				c.A1 = c.S1;
				c.RA = 0x801BDED8;
				AnimateEntity_lib(c, m);
				if (c.V0 == 0) {
					c.RA = 0x801BDEE8;
					Dispatcher.Call(c, m, 0x801C29A4);
					c.V0 = c.V0 & 1;
					c.V0 = c.V0 ^ 1;
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
				}
				// Read as a 32-bit word, offset 80 also takes in the halfword at 82 as its high
				// part. So this test equals 7 only when the halfword at 80 is 7 and the one at 82
				// is 0.
				c.V1 = pm.ReadU32(c.S1 + 80);
				c.V0 = 7;
				if (c.V1 == c.V0) {
					c.A0 = 0x68D;
					c.RA = 0x801BDF0C;
					PlaySfxPositional_lib(c, m);
				}
				c.RA = 0x801BDF14;
				MoveEntity_lib(c, m);
				c.V1 = 0xFFFE0000;
				c.V0 = (uint)(short)pm.ReadU16(c.S1 + 6);
				c.V1 = c.V1 | 0x8000;
				pm.WriteU32(c.S1 + 8, 0);
				// The word at 12 is written as 0xFFFE8000 and then cleared when y is below 0x50;
				// step 9 follows.
				c.V0 = (int)c.V0 < 0x50 ? 1u : 0u;
				if (c.V0 == 0) {
					pm.WriteU32(c.S1 + 12, c.V1);
					goto case_46;
				}
				pm.WriteU32(c.S1 + 12, c.V1);
				pm.WriteU32(c.S1 + 12, 0);
				goto case_32;
				case_7: ;
				c.V0 = pm.ReadU16(c.S1 + 46);
				if (c.V0 == 0) {
					c.RA = 0x801BDF50;
					Dispatcher.Call(c, m, 0x801C29A4);
					c.V0 = c.V0 & 1;
					c.V0 = c.V0 ^ 1;
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
					c.RA = 0x801BDF60;
					Random_lib(c, m);
					c.V0 = c.V0 & 3;
					c.V0 = c.V0 << 1;
					c.V1 = pm.ReadU16(c.S1 + 46);
					c.At = 0x80180000u;
					c.At = c.At + c.V0;
					// A random value 0..3, doubled, indexes four halfwords at 0x80181C34 that hold
					// the walk timer.
					c.V0 = pm.ReadU16(c.At + 0x1C34);
					c.V1 = c.V1 + 1;
					pm.WriteU16(c.S1 + 128, (ushort)c.V0);
					pm.WriteU16(c.S1 + 46, (ushort)c.V1);
				}
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B4C;
				c.A1 = c.S1;
				c.RA = 0x801BDF94;
				AnimateEntity_lib(c, m);
				c.RA = 0x801BDF9C;
				MoveEntity_lib(c, m);
				c.V1 = pm.ReadU32(c.S1 + 80);
				c.V0 = 7;
				if (c.V1 == c.V0) {
					c.A0 = 0x68D;
					c.RA = 0x801BDFB4;
					PlaySfxPositional_lib(c, m);
				}
				c.V0 = pm.ReadU16(c.S1 + 20);
				if (c.V0 != 0) {
					c.V0 = 0x10000;
				} else {
					c.V0 = 0x10000;
					c.V0 = 0xFFFF0000;
				}
				pm.WriteU32(c.S1 + 8, c.V0);
				c.V0 = pm.ReadU16(c.S1 + 128);
				// Adding 0xFFFF in 16 bits subtracts 1. A0 keeps 0xFFFF, so the substep is also
				// decremented and the next walk restarts in the substep-0 setup.
				c.A0 = 0xFFFF;
				c.V0 = c.V0 + c.A0;
				pm.WriteU16(c.S1 + 128, (ushort)c.V0);
				c.V0 = c.V0 & 0xFFFF;
				if (c.V0 != 0) {
					goto case_46;
				}
				c.V0 = pm.ReadU16(c.S1 + 46);
				c.V1 = (uint)(short)pm.ReadU16(c.S1 + 0x2);
				c.V0 = c.V0 + c.A0;
				c.V1 = c.V1 & 0xFF00;
				// With x outside 0..255, three rolls in four choose step 0xE and the rest choose
				// 0xA.
				if (c.V1 == 0) {
					pm.WriteU16(c.S1 + 46, (ushort)c.V0);
				} else {
					pm.WriteU16(c.S1 + 46, (ushort)c.V0);
					c.RA = 0x801BE008;
					Random_lib(c, m);
					c.V0 = c.V0 & 3;
					if (c.V0 != 0) {
						c.A0 = 0xE;
						goto case_8;
					}
					c.A0 = 0xE;
					c.A0 = 0xA;
					goto case_8;
				}
				c.RA = 0x801BE024;
				GetDistanceToPlayerX_lib(c, m);
				c.V0 = c.V0 << 0x10;
				c.V0 = (uint)((int)c.V0 >> 0x10);
				// The distance is sign-extended from 16 bits first. Within 0x40, step 0xE is
				// chosen. Further out, one roll in eight gives step 4. Otherwise step 0xC is set,
				// and a second roll of 0 replaces it with 0xE.
				c.V0 = (int)c.V0 < 0x41 ? 1u : 0u;
				if (c.V0 != 0) {
					c.A0 = 0xE;
				} else {
					c.A0 = 0xE;
					c.RA = 0x801BE040;
					Random_lib(c, m);
					c.V0 = c.V0 & 7;
					if (c.V0 == 0) {
						c.A0 = 4;
					} else {
						c.A0 = 4;
						c.A0 = 0xC;
						c.RA = 0x801BE054;
						SetStep_lib(c, m);
						c.RA = 0x801BE05C;
						Random_lib(c, m);
						c.V0 = c.V0 & 3;
						if (c.V0 != 0) {
							c.A0 = 0xE;
							goto case_9;
						}
						c.A0 = 0xE;
					}
				}
				case_8: ;
				c.RA = 0x801BE070;
				SetStep_lib(c, m);
				case_9: ;
				// Whichever step was chosen, a negative y forces step 0xB afterwards.
				c.V0 = (uint)(short)pm.ReadU16(c.S1 + 6);
				if ((int)c.V0 >= 0) {
					goto case_46;
				}
				c.A0 = 0xB;
				c.RA = 0x801BE088;
				SetStep_lib(c, m);
				goto case_46;
				case_10: ;
				c.V0 = pm.ReadU16(c.S1 + 46);
				if (c.V0 == 0) {
					c.RA = 0x801BE0A8;
					Dispatcher.Call(c, m, 0x801C29A4);
					c.V0 = c.V0 & 1;
					c.V0 = c.V0 ^ 1;
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S1 + 20);
					if (c.V0 != 0) {
						c.V0 = 0x20000;
					} else {
						c.V0 = 0x20000;
						c.V0 = 0xFFFE0000;
					}
					pm.WriteU32(c.S1 + 8, c.V0);
					c.V0 = pm.ReadU16(c.S1 + 46);
					c.V1 = 0x60;
					goto case_38;
				}
				c.RA = 0x801BE0E0;
				MoveEntity_lib(c, m);
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B68;
				c.A1 = c.S1;
				c.RA = 0x801BE0F0;
				AnimateEntity_lib(c, m);
				// The sound plays when the low three bits of the counter at 0x8003C998 are zero,
				// once every 8 counts.
				c.V0 = 0x80040000u;
				c.V0 = pm.ReadU32(c.V0 - 0x3668);
				c.V0 = c.V0 & 7;
				if (c.V0 == 0) {
					c.A0 = 0x68D;
					c.RA = 0x801BE110;
					PlaySfxPositional_lib(c, m);
				}
				c.V0 = pm.ReadU16(c.S1 + 128);
				c.V0 = c.V0 - 1;
				pm.WriteU16(c.S1 + 128, (ushort)c.V0);
				c.V0 = c.V0 & 0xFFFF;
				if (c.V0 != 0) {
					goto case_46;
				}
				goto case_32;
				case_11: ;
				c.V1 = pm.ReadU16(c.S1 + 46);
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = (int)c.V1 < 2 ? 1u : 0u;
				} else {
					c.V0 = (int)c.V1 < 2 ? 1u : 0u;
					if (c.V0 != 0) {
						if (c.V1 != 0) {
							goto case_19;
						}
					} else {
						c.V0 = 2;
						if (c.V1 != c.V0) {
							goto case_19;
						}
						goto case_15;
					}
					c.V1 = 0x80070000u;
					c.V1 = pm.ReadU16(c.V1 + 0x33DE);
					c.V0 = pm.ReadU16(c.S1 + 6);
					c.A0 = 0x80070000u;
					c.A0 = pm.ReadU16(c.A0 + 0x33DA);
					c.V1 = c.V1 - c.V0;
					c.V0 = pm.ReadU16(c.S1 + 2);
					c.A0 = c.A0 - c.V0;
					// The x difference is tested as 16-bit signed. The target is moved 0x20 toward
					// the entity (dx - 0x20 or dx + 0x20). The y difference gets 0x1A added and is
					// negated before ratan2.
					c.V0 = c.A0 << 0x10;
					if ((int)c.V0 >= 0) {
						c.S5 = c.V1;
					} else {
						c.S5 = c.V1;
						c.S4 = c.A0 + 0x20;
						goto case_12;
					}
					c.S4 = c.A0 - 0x20;
					case_12: ;
					c.A0 = c.S5 + 0x1A;
					c.A0 = c.A0 << 0x10;
					c.A0 = (uint)((int)c.A0 >> 0x10);
					c.A0 = 0 - c.A0;
					c.A1 = c.S4 << 0x10;
					c.A1 = (uint)((int)c.A1 >> 0x10);
					c.RA = 0x801BE1C8;
					SoTN_main.ratan2(c, m);
					// rcos and rsin treat 4096 as 1.0, so shifting left by 6 gives 16.16. A full
					// cosine of 4096 becomes 0x40000, which is 4.0.
					c.S0 = c.V0 << 0x10;
					c.S0 = (uint)((int)c.S0 >> 0x10);
					c.A0 = c.S0;
					c.RA = 0x801BE1D8;
					SoTN_main.rcos(c, m);
					c.A0 = c.S0;
					c.V0 = c.V0 << 6;
					pm.WriteU32(c.S1 + 8, c.V0);
					c.RA = 0x801BE1E8;
					SoTN_main.rsin(c, m);
					c.V0 = 0 - c.V0;
					c.V0 = c.V0 << 6;
					c.V1 = 0xFFFF;
					// Any value not above 0xFFFF, negatives included, is replaced by 0x10000. The
					// word at 12 therefore leaves this setup above 0xFFFF.
					c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
					if (c.V1 != 0) {
						pm.WriteU32(c.S1 + 12, c.V0);
					} else {
						pm.WriteU32(c.S1 + 12, c.V0);
						c.V0 = 0x10000;
						pm.WriteU32(c.S1 + 12, c.V0);
					}
					c.V0 = pm.ReadU32(c.S1 + 8);
					// Facing is 1 only for a positive word at 8; zero or negative gives 0.
					if ((int)c.V0 <= 0) {
						c.V0 = 1;
					} else {
						c.V0 = 1;
						pm.WriteU16(c.S1 + 20, (ushort)c.V0);
						goto case_13;
					}
					pm.WriteU16(c.S1 + 20, 0);
					case_13: ;
					c.A0 = 0x80080000u;
					c.A0 = c.A0 - 0x56A8;
					c.A1 = c.A0 + 0x1780;
					c.RA = 0x801BE234;
					// A failed allocation leaves 0 at offset 136.
					AllocEntity_lib(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0) {
						c.A0 = 0x22;
					} else {
						c.A0 = 0x22;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 0x801BE24C;
						CreateEntityFromEntity_lib(c, m);
						pm.WriteU32(c.S1 + 136, c.S0);
						goto case_14;
					}
					pm.WriteU32(c.S1 + 136, 0);
					case_14: ;
					c.V0 = pm.ReadU16(c.S1 + 46);
					pm.WriteU8(c.S1 + 132, 0);
					pm.WriteU8(c.S1 + 135, 0);
					c.V0 = c.V0 + 1;
					pm.WriteU16(c.S1 + 46, (ushort)c.V0);
				}
				c.RA = 0x801BE274;
				MoveEntity_lib(c, m);
				c.A2 = c.SP + 32;
				c.A3 = 0;
				c.A1 = pm.ReadU16(c.S1 + 6);
				c.A0 = (uint)(short)pm.ReadU16(c.S1 + 0x2);
				c.V0 = 0x80040000u;
				c.V0 = pm.ReadU32(c.V0 - 0x3844);
				// The probe point is 0x20 below y, sign-extended to 16 bits. Bit 0 of the first
				// word of the block at SP+32 reports a hit, and the halfword at SP+56 is then
				// added to y.
				c.A1 = c.A1 + 0x20;
				c.A1 = c.A1 << 0x10;
				c.A1 = (uint)((int)c.A1 >> 0x10);
				c.RA = 0x801BE29C;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = pm.ReadU32(c.SP + 32);
				c.V0 = c.V0 & 1;
				if (c.V0 == 0) {
					c.V0 = 0x18;
				} else {
					c.V0 = 0x18;
					c.A0 = 0x647;
					c.RA = 0x801BE2B8;
					PlaySfxPositional_lib(c, m);
					c.V0 = pm.ReadU16(c.S1 + 6);
					c.V1 = pm.ReadU16(c.SP + 56);
					c.V0 = c.V0 + c.V1;
					pm.WriteU16(c.S1 + 6, (ushort)c.V0);
					c.RA = 0x801BE2D0;
					Dispatcher.Call(c, m, 0x801C29A4);
					c.V0 = c.V0 & 1;
					c.V0 = c.V0 ^ 1;
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S1 + 46);
					c.V1 = pm.ReadU32(c.S1 + 136);
					c.V0 = c.V0 + 1;
					// Substep 2 is entered only with a nonzero word at 136. Without one, the
					// entity returns to step 3 at once, so S0 is nonzero when substep 2 uses it.
					if (c.V1 != 0) {
						pm.WriteU16(c.S1 + 46, (ushort)c.V0);
						goto case_19;
					}
					pm.WriteU16(c.S1 + 46, (ushort)c.V0);
					goto case_16;
				}
				pm.WriteU16(c.S1 + 86, (ushort)c.V0);
				goto case_19;
				case_15: ;
				c.S0 = pm.ReadU32(c.S1 + 136);
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B14;
				c.A1 = c.S1;
				c.RA = 0x801BE314;
				AnimateEntity_lib(c, m);
				// The step ends only when the animation returns 0 and flag 0x800000 is clear. At
				// that point the entity at 136 is destroyed.
				if (c.V0 != 0) {
					c.V1 = 0x800000;
					goto case_17;
				}
				c.V1 = 0x800000;
				c.V0 = pm.ReadU32(c.S1 + 52);
				c.V0 = c.V0 & c.V1;
				if (c.V0 != 0) {
					goto case_17;
				}
				pm.WriteU8(c.S1 + 135, 0);
				c.A0 = c.S0;
				c.RA = 0x801BE33C;
				DestroyEntity_lib(c, m);
				case_16: ;
				c.A0 = 3;
				c.RA = 0x801BE344;
				SetStep_lib(c, m);
				goto case_19;
				case_17: ;
				c.V1 = pm.ReadU32(c.S1 + 80);
				c.V0 = 5;
				if (c.V1 == c.V0) {
					c.A0 = 0x78F;
					c.RA = 0x801BE364;
					PlaySfxPositional_lib(c, m);
				}
				c.V0 = pm.ReadU16(c.S1 + 80);
				c.V0 = c.V0 - 5;
				// Subtracting 5 before an unsigned compare turns this into one range test. Only
				// values 5 through 10 pass, because anything below 5 wraps to a large number.
				c.V0 = c.V0 < 0x6 ? 1u : 0u;
				if (c.V0 != 0) {
					c.V0 = pm.ReadU16(c.S1 + 0x2);
					pm.WriteU16(c.S0 + 2, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S1 + 6);
					pm.WriteU16(c.S0 + 6, (ushort)c.V0);
					c.V1 = pm.ReadU16(c.S1 + 20);
					c.V0 = 1;
					pm.WriteU16(c.S0 + 60, (ushort)c.V0);
					pm.WriteU16(c.S0 + 20, (ushort)c.V1);
					c.V1 = pm.ReadU16(c.S1 + 20);
					c.V0 = 1;
					if (c.V1 == 0) {
						pm.WriteU8(c.S1 + 135, (byte)c.V0);
					} else {
						pm.WriteU8(c.S1 + 135, (byte)c.V0);
						// For a nonzero facing the arguments are (5, 3, -4) with 0x20, 2 and 7 on
						// the stack; facing 0 uses 4 and -7.
						c.A0 = c.S1;
						c.A1 = 5;
						c.A2 = 3;
						c.A3 = 0xFFFFFFFC;
						c.V0 = 0x20;
						pm.WriteU32(c.SP + 16, c.V0);
						c.V0 = 2;
						pm.WriteU32(c.SP + 20, c.V0);
						c.V0 = 7;
						goto case_18;
					}
					c.A0 = c.S1;
					c.A1 = 5;
					c.A2 = 3;
					c.A3 = 4;
					c.V0 = 0x20;
					pm.WriteU32(c.SP + 16, c.V0);
					c.V0 = 2;
					pm.WriteU32(c.SP + 20, c.V0);
					c.V0 = 0xFFFFFFF9;
					case_18: ;
					pm.WriteU32(c.SP + 24, c.V0);
					c.RA = 0x801BE408;
					Dispatcher.Call(c, m, 0x801C3E14);
				} else {
					// Outside frames 5 to 10, the spawned entity's offset 60 is cleared every
					// frame.
					pm.WriteU16(c.S0 + 60, 0);
				}
				case_19: ;
				c.V0 = pm.ReadU8(c.S1 + 135);
				if (c.V0 == 0) {
					goto case_46;
				}
				c.RA = 0x801BE42C;
				func_us_801BC28C(c, m);
				goto case_46;
				case_20: ;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B4C;
				c.A1 = c.S1;
				c.RA = 0x801BE444;
				AnimateEntity_lib(c, m);
				c.V1 = pm.ReadU32(c.S1 + 80);
				c.V0 = 7;
				if (c.V1 == c.V0) {
					c.A0 = 0x68D;
					c.RA = 0x801BE45C;
					PlaySfxPositional_lib(c, m);
				}
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1AD4;
				c.RA = 0x801BE46C;
				UnkCollisionFunc3_lib(c, m);
				c.V0 = c.V0 & 1;
				if (c.V0 != 0) {
					c.A0 = 0x647;
					c.RA = 0x801BE480;
					PlaySfxPositional_lib(c, m);
					c.A0 = 3;
					c.RA = 0x801BE488;
					SetStep_lib(c, m);
				}
				// At y 0xD1 or beyond, step 8 overrides any step 3 set by the landing check above.
				c.V0 = (uint)(short)pm.ReadU16(c.S1 + 6);
				c.V0 = (int)c.V0 < 0xD1 ? 1u : 0u;
				if (c.V0 != 0) {
					goto case_46;
				}
				case_21: ;
				c.A0 = 8;
				c.RA = 0x801BE4A4;
				SetStep_lib(c, m);
				goto case_46;
				case_22: ;
				c.V1 = pm.ReadU16(c.S1 + 46);
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = (int)c.V1 < 2 ? 1u : 0u;
				} else {
					c.V0 = (int)c.V1 < 2 ? 1u : 0u;
					if (c.V0 != 0) {
						if (c.V1 != 0) {
							goto case_46;
						}
					} else {
						c.V0 = 2;
						if (c.V1 != c.V0) {
							goto case_46;
						}
						goto case_23;
					}
					c.RA = 0x801BE4F0;
					Dispatcher.Call(c, m, 0x801C29A4);
					c.A0 = 0x80180000u;
					c.A0 = c.A0 + 0x1B84;
					c.A1 = c.S1;
					c.V0 = c.V0 & 1;
					c.V0 = c.V0 ^ 1;
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
					c.RA = 0x801BE50C;
					AnimateEntity_lib(c, m);
					c.V1 = pm.ReadU16(c.S1 + 80);
					c.V0 = 2;
					if (c.V1 != c.V0) {
						goto case_46;
					}
					c.A0 = 0x70E;
					c.RA = 0x801BE524;
					PlaySfxPositional_lib(c, m);
					c.V0 = pm.ReadU16(c.S1 + 46);
					pm.WriteU8(c.S1 + 132, 0);
					pm.WriteU16(c.S1 + 128, 0);
					goto case_39;
				}
				c.RA = 0x801BE53C;
				func_us_801BBAB4(c, m);
				c.V0 = c.V0 & 0xFF;
				if (c.V0 == 0) {
					goto case_46;
				}
				c.A0 = 0x80080000u;
				c.A0 = c.A0 - 0x56A8;
				c.A1 = c.A0 + 0x1780;
				c.RA = 0x801BE558;
				AllocEntity_lib(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 0x20;
				} else {
					c.A0 = 0x20;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801BE570;
					CreateEntityFromEntity_lib(c, m);
					c.V0 = pm.ReadU16(c.S1 + 20);
					pm.WriteU16(c.S0 + 20, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S1 + 20);
					if (c.V0 != 0) {
						c.V0 = pm.ReadU16(c.S0 + 0x2);
						c.V0 = c.V0 + 0xC;
					} else {
						c.V0 = pm.ReadU16(c.S0 + 0x2);
						c.V0 = c.V0 - 0xC;
					}
					pm.WriteU16(c.S0 + 2, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S0 + 6);
					c.V0 = c.V0 - 8;
					pm.WriteU16(c.S0 + 6, (ushort)c.V0);
				}
				// This sound plays and the substep advances even when the allocation failed.
				c.A0 = 0x65D;
				pm.WriteU8(c.S1 + 132, 0);
				c.RA = 0x801BE5C4;
				PlaySfxPositional_lib(c, m);
				c.V0 = pm.ReadU16(c.S1 + 46);
				c.V0 = c.V0 + 1;
				goto case_40;
				case_23: ;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B84;
				c.A1 = c.S1;
				c.RA = 0x801BE5E0;
				AnimateEntity_lib(c, m);
				if (c.V0 != 0) {
					goto case_46;
				}
				goto case_32;
				case_24: ;
				c.V0 = pm.ReadU16(c.S1 + 46);
				if (c.V0 == 0) {
					c.V0 = pm.ReadU16(c.S1 + 46);
					pm.WriteU8(c.S1 + 132, 0);
					c.V0 = c.V0 + 1;
					pm.WriteU16(c.S1 + 46, (ushort)c.V0);
				}
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B90;
				c.A1 = c.S1;
				c.RA = 0x801BE620;
				AnimateEntity_lib(c, m);
				if (c.V0 != 0) {
					c.V0 = 3;
					goto case_26;
				}
				c.V0 = 3;
				pm.WriteU8(c.S1 + 132, 0);
				case_25: ;
				c.A0 = 3;
				c.RA = 0x801BE634;
				SetStep_lib(c, m);
				goto case_46;
				case_26: ;
				c.V1 = pm.ReadU32(c.S1 + 80);
				// V0 holds 3 here, so the sound and spawn fire only when the 32-bit word at 80 is
				// 3.
				if (c.V1 == c.V0) {
					c.A0 = 0x7D1;
					c.RA = 0x801BE654;
					PlaySfxPositional_lib(c, m);
					c.V0 = 2;
					pm.WriteU8(c.S1 + 132, (byte)c.V0);
					c.A0 = 0x80080000u;
					c.A0 = c.A0 - 0x56A8;
					c.A1 = c.A0 + 0x1780;
					c.RA = 0x801BE66C;
					AllocEntity_lib(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0) {
						c.A0 = 0x21;
					} else {
						c.A0 = 0x21;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 0x801BE684;
						CreateEntityFromEntity_lib(c, m);
						c.V0 = pm.ReadU16(c.S1 + 20);
						pm.WriteU16(c.S0 + 20, (ushort)c.V0);
					}
				}
				// Frames 0 and 1 skip this call; it runs from frame 2 onward.
				c.V0 = pm.ReadU16(c.S1 + 80);
				c.V0 = c.V0 < 0x2 ? 1u : 0u;
				if (c.V0 != 0) {
					goto case_46;
				}
				c.RA = 0x801BE6AC;
				func_us_801BC57C(c, m);
				goto case_46;
				case_27: ;
				c.A1 = pm.ReadU16(c.S1 + 128);
				c.A0 = 0x801B0000u;
				c.A0 = c.A0 - 0x2740;
				c.RA = 0x801BE6C8;
				SoTN_main.FntPrint(c, m);
				c.V1 = pm.ReadU16(c.S1 + 46);
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = (int)c.V1 < 2 ? 1u : 0u;
				} else {
					c.V0 = (int)c.V1 < 2 ? 1u : 0u;
					if (c.V0 != 0) {
						if (c.V1 == 0) {
							c.S0 = 0;
							goto case_29;
						}
						c.S0 = 0;
						goto case_46;
					}
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.A1 = c.S1;
						goto case_31;
					}
					c.A1 = c.S1;
					goto case_46;
					case_28: ;
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.S3 = c.S3 | 1;
					goto case_30;
					case_29: ;
					// The first pass probes at y, y+0x10 and y+0x20, and any hit ends the move
					// through step 9. The second pass probes seven points from y+0x30 to y+0x90,
					// and at least one of them must hit to continue.
					c.S4 = pm.ReadU16(c.S1 + 2);
					c.S5 = pm.ReadU16(c.S1 + 6);
					c.S3 = c.S4 << 0x10;
					c.S2 = c.S5;
					while (true) {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.A0 = (uint)((int)c.S3 >> 0x10);
						c.A1 = c.S2 << 0x10;
						c.A1 = (uint)((int)c.A1 >> 0x10);
						c.A2 = c.SP + 32;
						c.V0 = 0x80040000u;
						c.V0 = pm.ReadU32(c.V0 - 0x3844);
						c.A3 = 0;
						c.RA = 0x801BE740;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = pm.ReadU32(c.SP + 32);
						if (c.V0 != 0) {
							c.S0 = c.S0 + 1;
							goto case_44;
						}
						c.S0 = c.S0 + 1;
						c.V0 = (int)c.S0 < 0x3 ? 1u : 0u;
						if (c.V0 == 0) {
							break;
						}
						c.S2 = c.S2 + 0x10;
					}
					c.S2 = c.S2 + 0x10;
					c.S3 = 0;
					c.S0 = 3;
					c.S4 = c.S4 << 0x10;
					c.S2 = c.S5 + 0x30;
					while (true) {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.A0 = (uint)((int)c.S4 >> 0x10);
						c.A1 = c.S2 << 0x10;
						c.A1 = (uint)((int)c.A1 >> 0x10);
						c.A2 = c.SP + 32;
						c.V0 = 0x80040000u;
						c.V0 = pm.ReadU32(c.V0 - 0x3844);
						c.A3 = 0;
						c.RA = 0x801BE790;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = pm.ReadU32(c.SP + 32);
						if (c.V0 != 0) {
							c.S0 = c.S0 + 1;
							goto case_28;
						}
						c.S0 = c.S0 + 1;
						c.V0 = (int)c.S0 < 0xA ? 1u : 0u;
						if (c.V0 == 0) {
							break;
						}
						c.S2 = c.S2 + 0x10;
					}
					c.S2 = c.S2 + 0x10;
					case_30: ;
					c.V0 = c.S3 & 0xFF;
					if (c.V0 == 0) {
						goto case_44;
					}
					c.A0 = 0x80180000u;
					c.A0 = c.A0 + 0x1B9C;
					c.A1 = c.S1;
					c.RA = 0x801BE7C8;
					AnimateEntity_lib(c, m);
					c.RA = 0x801BE7D0;
					Dispatcher.Call(c, m, 0x801C29A4);
					c.V0 = c.V0 & 1;
					// Unlike the other frame tests, this one compares only the halfword at 80.
					c.V1 = pm.ReadU16(c.S1 + 80);
					c.V0 = c.V0 ^ 1;
					pm.WriteU16(c.S1 + 20, (ushort)c.V0);
					c.V0 = 3;
					if (c.V1 != c.V0) {
						c.A0 = 0x6DD;
						goto case_46;
					}
					c.A0 = 0x6DD;
					pm.WriteU8(c.S1 + 132, 0);
					c.RA = 0x801BE7F4;
					PlaySfxPositional_lib(c, m);
					// The halfword at 62 is saved to 140 and held at 0x7FFF for the 0x80-frame
					// timer. It is restored from 140 when the timer runs out.
					c.A0 = pm.ReadU16(c.S1 + 62);
					c.V0 = 0x7FFF;
					pm.WriteU16(c.S1 + 62, (ushort)c.V0);
					c.V0 = pm.ReadU16(c.S1 + 46);
					c.V1 = 0x80;
					pm.WriteU16(c.S1 + 128, (ushort)c.V1);
					c.V0 = c.V0 + 1;
					pm.WriteU16(c.S1 + 46, (ushort)c.V0);
					pm.WriteU16(c.S1 + 140, (ushort)c.A0);
					goto case_46;
				}
				// Odd and even timer values alternate offset 22 between 0x249 and 0x24E each
				// frame.
				c.V0 = pm.ReadU16(c.S1 + 128);
				c.V0 = c.V0 & 1;
				if (c.V0 != 0) {
					c.V0 = 0x249;
				} else {
					c.V0 = 0x249;
					c.V0 = 0x24E;
				}
				pm.WriteU16(c.S1 + 22, (ushort)c.V0);
				c.V0 = pm.ReadU16(c.S1 + 128);
				c.V0 = c.V0 - 1;
				pm.WriteU16(c.S1 + 128, (ushort)c.V0);
				c.V0 = c.V0 & 0xFFFF;
				if (c.V0 != 0) {
					c.A0 = 0x635;
					goto case_33;
				}
				c.A0 = 0x635;
				c.V0 = 0x249;
				pm.WriteU16(c.S1 + 22, (ushort)c.V0);
				pm.WriteU16(c.S1 + 106, (ushort)c.V0);
				c.V0 = pm.ReadU32(c.S1 + 52);
				// 0xFFFFFFF0 clears the low four flag bits at offset 52.
				c.V1 = 0xFFFFFFF0;
				c.V0 = c.V0 & c.V1;
				pm.WriteU32(c.S1 + 52, c.V0);
				c.RA = 0x801BE874;
				PlaySfxPositional_lib(c, m);
				c.V1 = pm.ReadU16(c.S1 + 46);
				c.V0 = pm.ReadU8(c.S1 + 132);
				c.A0 = pm.ReadU16(c.S1 + 140);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 + 1;
				pm.WriteU16(c.S1 + 62, (ushort)c.A0);
				pm.WriteU16(c.S1 + 46, (ushort)c.V1);
				pm.WriteU8(c.S1 + 132, (byte)c.V0);
				goto case_33;
				case_31: ;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B9C;
				// This timer is decremented without any test; the substep ends only on the
				// animation and flag conditions.
				c.V0 = pm.ReadU16(c.S1 + 128);
				c.V0 = c.V0 - 1;
				pm.WriteU16(c.S1 + 128, (ushort)c.V0);
				c.RA = 0x801BE8B4;
				AnimateEntity_lib(c, m);
				if (c.V0 != 0) {
					c.V1 = 0x800000;
					goto case_33;
				}
				c.V1 = 0x800000;
				c.V0 = pm.ReadU32(c.S1 + 52);
				c.V0 = c.V0 & c.V1;
				if (c.V0 != 0) {
					goto case_33;
				}
				pm.WriteU8(c.S1 + 135, 0);
				case_32: ;
				c.A0 = 9;
				c.RA = 0x801BE8DC;
				SetStep_lib(c, m);
				goto case_46;
				case_33: ;
				c.RA = 0x801BE8EC;
				func_us_801BD268(c, m);
				goto case_46;
				case_34: ;
				c.V0 = 0x24920000;
				c.A0 = 0x80040000u;
				c.A0 = pm.ReadU32(c.A0 - 0x3668);
				c.V0 = c.V0 | 0x4925;
				// Division by 7 without a divide. With 0x24924925, q = (hi + ((n - hi) >> 1)) >> 2
				// equals n / 7 for any unsigned n. So n == q * 7 only when n is a multiple of 7.
				// For n = 14: hi = 2, (14 - 2) >> 1 = 6, (2 + 6) >> 2 = 2, and 2 * 7 = 14, so the
				// spawn runs.
				ulong productBy7 = (ulong)c.A0 * (ulong)c.V0;
				c.LO = (uint)productBy7;
				c.HI = (uint)(productBy7 >> 32);
				c.V0 = 0x8160;
				pm.WriteU16(c.S1 + 22, (ushort)c.V0);
				c.V0 = c.HI;
				c.V1 = c.A0 - c.V0;
				c.V1 = c.V1 >> 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 >> 2;
				c.V1 = c.V0 << 3;
				c.V1 = c.V1 - c.V0;
				if (c.A0 == c.V1) {
					// The allocation range here starts at 0x8007D858. X is jittered by
					// -0x10..+0x0F and y by -0x20..+0x1F.
					c.A0 = 0x80080000u;
					c.A0 = c.A0 - 0x27A8;
					c.A1 = c.A0 + 0x1780;
					c.RA = 0x801BE944;
					AllocEntity_lib(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0) {
						c.A0 = 6;
					} else {
						c.A0 = 6;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 0x801BE95C;
						CreateEntityFromEntity_lib(c, m);
						c.RA = 0x801BE964;
						Random_lib(c, m);
						c.V1 = pm.ReadU16(c.S0 + 2);
						c.V0 = c.V0 & 0x1F;
						c.V1 = c.V1 - 0x10;
						c.V1 = c.V1 + c.V0;
						pm.WriteU16(c.S0 + 2, (ushort)c.V1);
						c.RA = 0x801BE97C;
						Random_lib(c, m);
						c.V1 = pm.ReadU16(c.S0 + 6);
						c.V0 = c.V0 & 0x3F;
						c.V1 = c.V1 - 0x20;
						c.V1 = c.V1 + c.V0;
						pm.WriteU16(c.S0 + 6, (ushort)c.V1);
					}
				}
				// The sound plays once every 16 counts of 0x8003C998.
				c.V0 = 0x80040000u;
				c.V0 = pm.ReadU32(c.V0 - 0x3668);
				c.V0 = c.V0 & 0xF;
				if (c.V0 == 0) {
					c.A0 = 0x655;
					c.RA = 0x801BE9B0;
					PlaySfxPositional_lib(c, m);
				}
				// Substeps 0 to 4 go through a five-entry table at 0x801AD960. A larger substep
				// does nothing except the clamp.
				c.V1 = pm.ReadU16(c.S1 + 46);
				c.V0 = c.V1 < 0x5 ? 1u : 0u;
				if (c.V0 == 0) {
					c.V0 = c.V1 << 2;
					goto case_46;
				}
				c.V0 = c.V1 << 2;
				c.At = 0x801B0000u;
				c.At = c.At + c.V0;
				c.V0 = pm.ReadU32(c.At - 0x26A0);
				switch (c.V0)
				{
				case 0x801BE9DC:
					goto case_35;
				case 0x801BEA00:
					goto case_36;
				case 0x801BEA68:
					goto case_37;
				case 0x801BEACC:
					goto case_41;
				case 0x801BEBC0:
					goto case_42;
				default: Dispatcher.Call(c, m, c.V0); return;
				}
				case_35: ;
				c.V1 = pm.ReadU16(c.S1 + 46);
				// Sets bit 2 of the shared word at 0x80181ACC; the idle step tests bit 0 of the
				// same word.
				c.V0 = 0x80180000u;
				c.V0 = pm.ReadU32(c.V0 + 0x1ACC);
				pm.WriteU16(c.S1 + 60, 0);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 | 2;
				c.At = 0x80180000u;
				pm.WriteU32(c.At + 0x1ACC, c.V0);
				pm.WriteU16(c.S1 + 46, (ushort)c.V1);
				case_36: ;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1B4C;
				c.A1 = c.S1;
				c.RA = 0x801BEA10;
				AnimateEntity_lib(c, m);
				c.V1 = pm.ReadU32(c.S1 + 80);
				c.V0 = 7;
				if (c.V1 == c.V0) {
					c.A0 = 0x68D;
					c.RA = 0x801BEA28;
					PlaySfxPositional_lib(c, m);
				}
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1AD4;
				c.RA = 0x801BEA38;
				UnkCollisionFunc3_lib(c, m);
				c.V0 = c.V0 & 1;
				if (c.V0 != 0) {
					c.V0 = pm.ReadU16(c.S1 + 46);
					pm.WriteU16(c.S1 + 80, 0);
					pm.WriteU16(c.S1 + 82, 0);
					goto case_39;
				}
				c.V0 = pm.ReadU32(c.S1 + 12);
				c.V0 = c.V0 - 0x3800;
				pm.WriteU32(c.S1 + 12, c.V0);
				goto case_46;
				case_37: ;
				c.RA = 0x801BEA70;
				func_us_801BDA34(c, m);
				c.S3 = c.V0;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1BAC;
				c.A1 = c.S1;
				c.RA = 0x801BEA84;
				AnimateEntity_lib(c, m);
				if (c.V0 == 0) {
					c.V1 = 0x40;
				} else {
					c.V1 = 0x40;
					c.V0 = c.S3 & 0xFF;
					if (c.V0 == 0) {
						goto case_46;
					}
				}
				// Reached when the animation finishes or the helper's low byte is nonzero.
				c.V0 = 8;
				pm.WriteU8(c.S1 + 25, (byte)c.V0);
				c.V0 = 0x30;
				pm.WriteU8(c.S1 + 24, (byte)c.V0);
				c.V0 = 0x80;
				pm.WriteU8(c.S1 + 108, (byte)c.V0);
				c.V0 = pm.ReadU16(c.S1 + 46);
				pm.WriteU16(c.S1 + 80, 0);
				pm.WriteU16(c.S1 + 82, 0);
				case_38: ;
				pm.WriteU16(c.S1 + 128, (ushort)c.V1);
				case_39: ;
				c.V0 = c.V0 + 1;
				case_40: ;
				pm.WriteU16(c.S1 + 46, (ushort)c.V0);
				goto case_46;
				case_41: ;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x1BBC;
				c.A1 = c.S1;
				c.RA = 0x801BEADC;
				AnimateEntity_lib(c, m);
				c.V0 = pm.ReadU8(c.S1 + 108);
				c.V1 = 0xCCCC0000;
				// Adding 0xFE and keeping the low byte subtracts 2. The byte at 108 therefore
				// falls from 0x80 to 0 over the 0x40 frames of the timer set in the previous
				// substep.
				c.V0 = c.V0 + 0xFE;
				pm.WriteU8(c.S1 + 108, (byte)c.V0);
				c.A0 = 0x80040000u;
				c.A0 = pm.ReadU32(c.A0 - 0x3668);
				c.V1 = c.V1 | 0xCCCD;
				// Same trick for 5: with 0xCCCCCCCD, hi >> 2 equals n / 5. The spawn below
				// therefore runs only when the counter is a multiple of 5. For n = 10: hi = 8, 8
				// >> 2 = 2, and 2 * 5 = 10.
				ulong productBy5 = (ulong)c.A0 * (ulong)c.V1;
				c.LO = (uint)productBy5;
				c.HI = (uint)(productBy5 >> 32);
				c.V1 = c.HI;
				c.V1 = c.V1 >> 2;
				c.V0 = c.V1 << 2;
				c.V0 = c.V0 + c.V1;
				if (c.A0 == c.V0) {
					c.A0 = 0x80080000u;
					c.A0 = c.A0 - 0x27A8;
					c.A1 = c.A0 + 0x1780;
					c.RA = 0x801BEB24;
					AllocEntity_lib(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0) {
						c.A0 = 2;
					} else {
						c.A0 = 2;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 0x801BEB3C;
						CreateEntityFromEntity_lib(c, m);
						c.V0 = 1;
						pm.WriteU16(c.S0 + 48, (ushort)c.V0);
						c.RA = 0x801BEB48;
						Random_lib(c, m);
						c.V1 = pm.ReadU16(c.S0 + 2);
						c.V0 = c.V0 & 0x1F;
						c.V1 = c.V1 - 0x10;
						c.V1 = c.V1 + c.V0;
						pm.WriteU16(c.S0 + 2, (ushort)c.V1);
						c.RA = 0x801BEB60;
						Random_lib(c, m);
						c.V1 = pm.ReadU16(c.S0 + 6);
						c.V0 = c.V0 & 0x1F;
						c.V1 = c.V1 - 0x10;
						c.V1 = c.V1 + c.V0;
						pm.WriteU16(c.S0 + 6, (ushort)c.V1);
					}
				}
				c.V0 = pm.ReadU16(c.S1 + 128);
				c.V0 = c.V0 - 1;
				pm.WriteU16(c.S1 + 128, (ushort)c.V0);
				c.V0 = c.V0 & 0xFFFF;
				if (c.V0 != 0) {
					goto case_46;
				}
				c.A0 = 0x65E;
				c.RA = 0x801BEB98;
				PlaySfxPositional_lib(c, m);
				c.V1 = pm.ReadU16(c.S1 + 46);
				c.V0 = 0x80180000u;
				c.V0 = pm.ReadU32(c.V0 + 0x1ACC);
				// Offset 86 is cleared and bit 4 of 0x80181ACC is set before moving to the destroy
				// substep.
				pm.WriteU16(c.S1 + 86, 0);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 | 4;
				c.At = 0x80180000u;
				pm.WriteU32(c.At + 0x1ACC, c.V0);
				pm.WriteU16(c.S1 + 46, (ushort)c.V1);
				goto case_46;
				case_42: ;
				c.A0 = c.S1;
				c.RA = 0x801BEBC8;
				// The entity is destroyed here, so this path jumps past the bounds clamp and never
				// writes its position afterwards.
				DestroyEntity_lib(c, m);
				goto case_47;
				case_43: ;
				// Bits 0x80 and 0x20 of the halfword at 0x80097498 raise and lower offset 86 by
				// one. Offsets 48 and 46 act as latches, so a bit held across frames counts only
				// once. Clearing a bit releases its latch.
				c.A1 = (uint)(short)pm.ReadU16(c.S1 + 86);
				c.A0 = 0x801B0000u;
				c.A0 = c.A0 - 0x2734;
				c.RA = 0x801BEBE4;
				SoTN_main.FntPrint(c, m);
				c.V0 = 0x80090000u;
				c.V0 = pm.ReadU16(c.V0 + 0x7498);
				c.V0 = c.V0 & 0x80;
				if (c.V0 != 0) {
					c.V0 = pm.ReadU16(c.S1 + 48);
					if (c.V0 != 0) {
						goto case_46;
					}
					c.V0 = pm.ReadU16(c.S1 + 86);
					c.V1 = pm.ReadU16(c.S1 + 48);
					c.V0 = c.V0 + 1;
					c.V1 = c.V1 | 1;
					pm.WriteU16(c.S1 + 86, (ushort)c.V0);
					pm.WriteU16(c.S1 + 48, (ushort)c.V1);
				} else {
					pm.WriteU16(c.S1 + 48, 0);
				}
				c.V0 = 0x80090000u;
				c.V0 = pm.ReadU16(c.V0 + 0x7498);
				c.V0 = c.V0 & 0x20;
				if (c.V0 == 0) {
					goto case_45;
				}
				c.V0 = pm.ReadU16(c.S1 + 46);
				if (c.V0 != 0) {
					goto case_46;
				}
				c.V0 = pm.ReadU16(c.S1 + 86);
				c.V1 = pm.ReadU16(c.S1 + 46);
				c.V0 = c.V0 - 1;
				c.V1 = c.V1 | 1;
				pm.WriteU16(c.S1 + 86, (ushort)c.V0);
				pm.WriteU16(c.S1 + 46, (ushort)c.V1);
				goto case_46;
				case_44: ;
				pm.WriteU8(c.S1 + 135, 0);
				c.A0 = 9;
				c.RA = 0x801BEC7C;
				SetStep_lib(c, m);
				// Like the destroy path, this exit skips the bounds clamp.
				goto case_47;
				case_45: ;
				pm.WriteU16(c.S1 + 46, 0);
			}
			// Room x and y are the position plus the signed halfwords at 0x8007308E and
			// 0x80073092. Both sums are computed once, before any write. Position is rewritten so
			// room x stays within 0x138..0x2C8 and room y within 0x230..0x2A0. Example: an offset
			// of 0x100 and x of 0x30 give 0x130, which is below 0x138, so x becomes 0x38.
			case_46: ;
			c.A2 = 0x80070000u;
			c.A2 = c.A2 + 0x308E;
			c.V0 = (uint)(short)pm.ReadU16(c.S1 + 2);
			c.A0 = (uint)(short)pm.ReadU16(c.A2);
			c.V1 = (uint)(short)pm.ReadU16(c.S1 + 6);
			c.S0 = c.V0 + c.A0;
			c.V0 = 0x80070000u;
			c.V0 = (uint)(short)pm.ReadU16(c.V0 + 0x3092);
			c.A1 = c.V1 + c.V0;
			c.V0 = (int)c.S0 < 0x138 ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = 0x138;
			} else {
				c.V0 = 0x138;
				c.V0 = c.V0 - c.A0;
				pm.WriteU16(c.S1 + 2, (ushort)c.V0);
			}
			c.V0 = (int)c.S0 < 0x2C9 ? 1u : 0u;
			if (c.V0 != 0) {
				c.V0 = (int)c.A1 < 0x230 ? 1u : 0u;
			} else {
				c.V0 = (int)c.A1 < 0x230 ? 1u : 0u;
				c.V1 = pm.ReadU16(c.A2);
				c.V0 = 0x2C8;
				c.V0 = c.V0 - c.V1;
				pm.WriteU16(c.S1 + 2, (ushort)c.V0);
				c.V0 = (int)c.A1 < 0x230 ? 1u : 0u;
			}
			if (c.V0 == 0) {
				c.V0 = 0x230;
			} else {
				c.V0 = 0x230;
				c.V1 = 0x80070000u;
				c.V1 = pm.ReadU16(c.V1 + 0x3092);
				c.V0 = c.V0 - c.V1;
				pm.WriteU16(c.S1 + 6, (ushort)c.V0);
			}
			c.V0 = (int)c.A1 < 0x2A1 ? 1u : 0u;
			if (c.V0 != 0) {
				c.V0 = 0x2A0;
			} else {
				c.V0 = 0x2A0;
				c.V1 = 0x80070000u;
				c.V1 = pm.ReadU16(c.V1 + 0x3092);
				c.V0 = c.V0 - c.V1;
				pm.WriteU16(c.S1 + 6, (ushort)c.V0);
			}
			case_47: ;
			c.RA = pm.ReadU32(c.SP + 104);
			c.S5 = pm.ReadU32(c.SP + 100);
			c.S4 = pm.ReadU32(c.SP + 96);
			c.S3 = pm.ReadU32(c.SP + 92);
			c.S2 = pm.ReadU32(c.SP + 88);
			c.S1 = pm.ReadU32(c.SP + 84);
			c.S0 = pm.ReadU32(c.SP + 80);
			c.SP = c.SP + 112;
		}
#endif
	}
}
