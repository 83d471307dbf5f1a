/*
 * Runs one call's worth of logic for the entity record passed in A0, which stays in S2 throughout,
 * using a step counter at offset 44 and a sub-step at offset 46. Step 0 sets the entity up and
 * fills a linked list of primitives, where each primitive's first word points to the next. The
 * sub-steps then move, recolour and fade those primitives, and step 2 animates the entity and runs
 * MoveEntity_rbo0. If bit 256 of the flags word at offset 52 is set, directly or through a global
 * flag, the code instead spawns a new entity, plays a sound and destroys this one. The L_Child
 * sections are reached through the same sub-step jump table and work on the record in S1.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
	public static partial class SoTN_rbo0 {
		/// <summary>
		/// Arguments and results pass through CpuContext registers: A0 carries the first argument
		/// and callees return in V0. Each c.RA write before a call sets the return address that the
		/// callee sees.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntitySummonAttack(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			// Reads a global flag word. If bit 4 is set, bit 256 is forced into the entity flags
			// at offset 52, which sends this call down the spawn-and-destroy path.
			c.V0 = 2149056512;
			c.V0 = p.ReadU32(c.V0 + 1712);
			// Reserves a 48-byte frame and saves RA and S0 to S4, because the body reuses those
			// registers. L_Return restores them from the same slots.
			c.SP = c.SP - 48;
			p.WriteU32(c.SP + 32, c.S2);
			// Keeps the entity record in S2, since A0 is overwritten by the arguments of every
			// later call.
			c.S2 = c.A0;
			p.WriteU32(c.SP + 44, c.RA);
			p.WriteU32(c.SP + 40, c.S4);
			p.WriteU32(c.SP + 36, c.S3);
			p.WriteU32(c.SP + 28, c.S1);
			c.V0 = c.V0 & 4;
			if (c.V0 == 0) {
				// S0 is saved on both branches so the frame is complete whichever way the flag
				// test goes.
				p.WriteU32(c.SP + 24, c.S0);
			} else {
				p.WriteU32(c.SP + 24, c.S0);
				c.V0 = p.ReadU32(c.S2 + 52);
				c.V0 = c.V0 | 256;
				p.WriteU32(c.S2 + 52, c.V0);
			}
			// Bit 256 of the flags word selects the spawn-and-destroy path; without it the entity
			// steps normally.
			c.V0 = p.ReadU32(c.S2 + 52);
			c.V0 = c.V0 & 256;
			if (c.V0 == 0) {
				c.V0 = 1;
			} else {
				c.V0 = 1;
				c.At = 2149056512;
				// Clears a global word on this path; the normal path writes 1 to the same address.
				p.WriteU32(c.At + 3168, 0);
				c.A0 = 2148007936;
				c.A0 = c.A0 - 10152;
				c.A1 = c.A0 + 6016;
				c.RA = 2149160040;
				// AllocEntity_rbo0 receives a start address and an end address 6016 bytes past it.
				// When it returns zero, no entity is created, but the sound and self-destruction
				// still happen.
				AllocEntity_rbo0(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 2;
				} else {
					c.A0 = 2;
					c.A1 = c.S2;
					c.A2 = c.S0;
					c.RA = 2149160064;
					// Passes 2, this record and the new record. Afterwards, 3 is written to the
					// new record's halfword at offset 48.
					CreateEntityFromEntity_rbo0(c, m);
					c.V0 = 3;
					p.WriteU16(c.S0 + 48, (ushort)c.V0);
				}
				c.A0 = 1664;
				c.RA = 2149160080;
				PlaySfxPositional_rbo0(c, m);
				goto L_DestroySelf;
			}
			// The step counter at offset 44 decides the path: 0 runs setup, 1 runs the sub-step
			// table, 2 animates and moves, and any other value only clamps X.
			c.V1 = p.ReadU16(c.S2 + 44);
			c.At = 2149056512;
			// V0 is still 1 here, so this sets the global word that the destroy path clears.
			p.WriteU32(c.At + 3168, c.V0);
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				goto L_StepDispatch;
			}
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0) {
				if (c.V1 != 0) {
					goto L_ClampPosition;
				}
			} else {
				c.V0 = 2;
				if (c.V1 != c.V0) {
					goto L_ClampPosition;
				}
				goto L_StepAnimate;
			}
			// Step 0 initializes the entity from a fixed data table, clears offsets 86 and 60, and
			// sets offset 18 to 3.
			c.A0 = 2149056512;
			c.A0 = c.A0 + 1364;
			c.RA = 2149160168;
			InitializeEntity_rbo0(c, m);
			c.A0 = 3;
			c.V0 = 3;
			p.WriteU16(c.S2 + 86, (ushort)0);
			p.WriteU16(c.S2 + 60, (ushort)0);
			p.WriteU16(c.S2 + 18, (ushort)c.V0);
			c.V0 = 2147745792;
			// Calls a function pointer read from a fixed table with A0 = 3 and A1 = 16. Its 16-bit
			// result becomes the primitive index, or -1.
			c.V0 = p.ReadU32(c.V0 - 14408);
			c.A1 = 16;
			c.RA = 2149160208;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			// Sign-extends the low 16 bits of the result, so 0xFFFF equals uint.MaxValue and sends
			// the entity to L_DestroySelf.
			c.V0 = c.V0 << 16;
			c.A1 = (uint)((int)c.V0 >> 16);
			c.V0 = uint.MaxValue;
			if (c.A1 != c.V0) {
				c.V0 = c.A1 << 1;
				goto L_SetupPrims;
			}
			c.V0 = c.A1 << 1;
		// Reached after a failed primitive request and from the spawn path. The record is
		// destroyed and the frame restored without clamping.
		L_DestroySelf:
			c.A0 = c.S2;
			c.RA = 2149160236;
			DestroyEntity_rbo0(c, m);
			goto L_Return;
		L_SetupPrims:
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936;
			c.V1 = c.V1 + 28652;
			c.S1 = c.V0 + c.V1;
			c.A0 = (uint)(short)p.ReadU16(c.S2 + 2);
			c.V0 = p.ReadU32(c.S2 + 52);
			c.V1 = 8388608;
			// Saves the index at offset 100, which L_StepFade passes back as A0. Saves the list
			// head at offset 124, which every sub-step uses to walk the primitives.
			p.WriteU32(c.S2 + 100, c.A1);
			p.WriteU32(c.S2 + 124, c.S1);
			// A2 starts 16 units left of the entity's X at offset 2 and advances by 2 per
			// primitive.
			c.A2 = c.A0 - 16;
			// Sets bit 0x800000 in the flags; L_StepFade clears it again with the mask 0xFF7FFFFF.
			c.V0 = c.V0 | c.V1;
			p.WriteU32(c.S2 + 52, c.V0);
			c.V1 = 2147942400;
			// A1 becomes 224 minus a signed 16-bit global. A null list head skips the fill loop.
			c.V1 = (uint)(short)p.ReadU16(c.V1 + 12434);
			c.V0 = 224;
			if (c.S1 == 0) {
				c.V0 = c.V0 - c.V1;
			} else {
				c.V0 = c.V0 - c.V1;
				c.A1 = c.V0;
				c.T0 = 16;
				c.A3 = 224;
				c.T1 = 55;
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					// Sets bytes 4..6 to 16 and bytes 28..30 to 224. Each triple is then read back
					// as a word and copied to offsets 16 and 40.
					p.WriteU8(c.S1 + 6, (byte)c.T0);
					p.WriteU8(c.S1 + 5, (byte)c.T0);
					p.WriteU8(c.S1 + 4, (byte)c.T0);
					c.V1 = p.ReadU32(c.S1 + 4);
					c.V0 = c.A2;
					p.WriteU8(c.S1 + 30, (byte)c.A3);
					p.WriteU8(c.S1 + 29, (byte)c.A3);
					p.WriteU8(c.S1 + 28, (byte)c.A3);
					c.A0 = p.ReadU32(c.S1 + 28);
					c.A2 = c.A2 + 2;
					// Offsets 8 and 32 get the current A2, and offsets 20 and 44 get A2+2. The
					// halfwords at 10, 22, 34 and 46 all get A1.
					p.WriteU16(c.S1 + 32, (ushort)c.V0);
					p.WriteU16(c.S1 + 8, (ushort)c.V0);
					c.V0 = c.A2;
					p.WriteU16(c.S1 + 44, (ushort)c.V0);
					p.WriteU16(c.S1 + 20, (ushort)c.V0);
					p.WriteU16(c.S1 + 46, (ushort)c.A1);
					p.WriteU16(c.S1 + 34, (ushort)c.A1);
					p.WriteU16(c.S1 + 22, (ushort)c.A1);
					p.WriteU16(c.S1 + 10, (ushort)c.A1);
					p.WriteU32(c.S1 + 16, c.V1);
					p.WriteU32(c.S1 + 40, c.A0);
					// Offset 38 gets the entity's offset-36 value plus one, and offset 50 gets 55.
					// The loop then follows the first-word link until it is null.
					c.V0 = p.ReadU16(c.S2 + 36);
					p.WriteU16(c.S1 + 50, (ushort)c.T1);
					c.V0 = c.V0 + 1;
					p.WriteU16(c.S1 + 38, (ushort)c.V0);
					c.S1 = p.ReadU32(c.S1);
				} while (c.S1 != 0);
			}
		L_StepDispatch:
			c.V1 = p.ReadU16(c.S2 + 46);
			c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = c.V1 << 2;
				goto L_ClampPosition;
			}
			c.V0 = c.V1 << 2;
			c.At = 2149122048;
			c.At = c.At + c.V0;
			c.V0 = p.ReadU32(c.At + 13944);
			// Each known table address maps to a label below. Any other value goes to
			// Dispatcher.Call, and this method returns right after it.
			uint target = c.V0;
			if (target <= 2149162120) {
				if (target <= 2149160968) {
					if (target == 2149160500) {
						goto L_StepStart;
					}
					if (target == 2149160532) {
						goto L_StepRise;
					}
					if (target == 2149160968) {
						goto L_StepFaceStart;
					}
				} else if (target <= 2149161392) {
					if (target == 2149161008) {
						goto L_StepFace;
					}
					if (target == 2149161392) {
						goto L_StepFade;
					}
				} else {
					if (target == 2149161940) {
						goto L_ChildInit;
					}
					if (target == 2149162120) {
						goto L_ChildFall;
					}
				}
			} else if (target <= 2149162524) {
				if (target == 2149162148) {
					goto L_ChildAnimOnly;
				}
				if (target == 2149162160) {
					goto L_ChildOrbit;
				}
				if (target == 2149162524) {
					goto L_ChildRise;
				}
			} else if (target <= 2149162716) {
				if (target == 2149162620) {
					goto L_ChildDrop;
				}
				if (target == 2149162716) {
					goto L_ChildStill;
				}
			} else {
				if (target == 2149162796) {
					goto L_ChildSpark;
				}
				if (target == 2149162920) {
					goto L_ChildFloat;
				}
			}
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			return;
		L_StepStart:
			c.A0 = 1590;
			c.V0 = 48;
			p.WriteU16(c.S2 + 128, (ushort)c.V0);
			c.RA = 2149160516;
			PlaySfxPositional_rbo0(c, m);
			c.V0 = p.ReadU16(c.S2 + 46);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.S2 + 46, (ushort)c.V0);
		L_StepRise:
			c.S1 = p.ReadU32(c.S2 + 124);
			if (c.S1 != 0) {
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = p.ReadU16(c.S1 + 22);
					c.V0 = c.V0 - 4;
					p.WriteU16(c.S1 + 22, (ushort)c.V0);
					p.WriteU16(c.S1 + 10, (ushort)c.V0);
					c.S1 = p.ReadU32(c.S1);
				} while (c.S1 != 0);
			}
			// Counts the timer down, testing only the low 16 bits; the sub-step advances when it
			// reaches zero. From L_StepStart that is the 48th call.
			c.V0 = p.ReadU16(c.S2 + 128);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S2 + 128, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 == 0) {
				c.V0 = p.ReadU16(c.S2 + 46);
				c.V0 = c.V0 + 1;
				p.WriteU16(c.S2 + 46, (ushort)c.V0);
			}
			// A random bit then adds or subtracts 4, so the net change per call is -8 or 0.
			c.S1 = p.ReadU32(c.S2 + 124);
			if (c.S1 != 0) {
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.RA = 2149160652;
					Random_rbo0(c, m);
					c.V0 = c.V0 & 1;
					if (c.V0 != 0) {
						c.V0 = p.ReadU16(c.S1 + 22);
						c.V0 = c.V0 + 4;
					} else {
						c.V0 = p.ReadU16(c.S1 + 22);
						c.V0 = c.V0 - 4;
					}
					p.WriteU16(c.S1 + 22, (ushort)c.V0);
					p.WriteU16(c.S1 + 10, (ushort)c.V0);
					c.S1 = p.ReadU32(c.S1);
				} while (c.S1 != 0);
			}
			// Three halfword phase counters at offsets 132, 134 and 136 advance by 112, 64 and 16
			// per call. S3 and S0 carry the first two into the loop, and S4 carries the third,
			// sign-extended.
			c.V0 = p.ReadU16(c.S2 + 132);
			c.S1 = p.ReadU32(c.S2 + 124);
			c.V1 = p.ReadU16(c.S2 + 134);
			c.V0 = c.V0 + 112;
			c.S3 = c.V0;
			c.V1 = c.V1 + 64;
			c.V0 = p.ReadU16(c.S2 + 136);
			c.S0 = c.V1;
			p.WriteU16(c.S2 + 132, (ushort)c.S3);
			p.WriteU16(c.S2 + 134, (ushort)c.S0);
			c.V0 = c.V0 + 16;
			if (c.S1 == 0) {
				p.WriteU16(c.S2 + 136, (ushort)c.V0);
				goto L_ClampPosition;
			}
			p.WriteU16(c.S2 + 136, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.S4 = (uint)((int)c.V0 >> 16);
			// For each primitive, rcos(S3), rsin(S0) and rcos(S4) fill bytes 28..30. After S3 +=
			// 272 and S0 += 36, the same three calls fill bytes 40..42, so each primitive gets
			// shifted phases.
			c.A0 = c.S3 << 16;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149160784;
				SoTN_main.rcos(c, m);
				c.A0 = c.S0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				// Each result is shifted left 6, arithmetic-shifted right 12, and reduced by 96.
				// For example, 4096 gives 64, then -32, stored as byte 224.
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 28, (byte)c.V0);
				c.RA = 2149160812;
				SoTN_main.rsin(c, m);
				c.A0 = c.S4;
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 29, (byte)c.V0);
				c.RA = 2149160836;
				SoTN_main.rcos(c, m);
				c.A0 = c.S3 + 272;
				c.S3 = c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 30, (byte)c.V0);
				c.RA = 2149160872;
				SoTN_main.rcos(c, m);
				c.S0 = c.S0 + 36;
				c.A0 = c.S0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 40, (byte)c.V0);
				c.RA = 2149160904;
				SoTN_main.rsin(c, m);
				c.A0 = c.S4;
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 41, (byte)c.V0);
				c.RA = 2149160928;
				SoTN_main.rcos(c, m);
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 42, (byte)c.V0);
				c.S1 = p.ReadU32(c.S1);
				if (c.S1 == 0) {
					break;
				}
				c.A0 = c.S3 << 16;
			}
			c.A0 = c.S3 << 16;
			goto L_ClampPosition;
		L_StepFaceStart:
			c.V0 = 92;
			p.WriteU16(c.S2 + 86, (ushort)c.V0);
			c.RA = 2149160980;
			GetSideToPlayer_rbo0(c, m);
			c.V0 = c.V0 & 1;
			p.WriteU16(c.S2 + 20, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S2 + 46);
			c.V1 = 32;
			p.WriteU16(c.S2 + 128, (ushort)c.V1);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.S2 + 46, (ushort)c.V0);
		L_StepFace:
			c.S1 = p.ReadU32(c.S2 + 124);
			if (c.S1 != 0) {
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.RA = 2149161032;
					Random_rbo0(c, m);
					c.V0 = c.V0 & 1;
					if (c.V0 != 0) {
						c.V0 = p.ReadU16(c.S1 + 22);
						c.V0 = c.V0 + 4;
					} else {
						c.V0 = p.ReadU16(c.S1 + 22);
						c.V0 = c.V0 - 4;
					}
					p.WriteU16(c.S1 + 22, (ushort)c.V0);
					p.WriteU16(c.S1 + 10, (ushort)c.V0);
					c.S1 = p.ReadU32(c.S1);
				} while (c.S1 != 0);
			}
			c.V0 = p.ReadU16(c.S2 + 128);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S2 + 128, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 == 0) {
				c.V0 = p.ReadU16(c.S2 + 46);
				c.V0 = c.V0 + 1;
				p.WriteU16(c.S2 + 46, (ushort)c.V0);
			}
			c.V0 = p.ReadU16(c.S2 + 132);
			c.S1 = p.ReadU32(c.S2 + 124);
			c.V1 = p.ReadU16(c.S2 + 134);
			c.V0 = c.V0 + 112;
			c.S3 = c.V0;
			c.V1 = c.V1 + 64;
			c.V0 = p.ReadU16(c.S2 + 136);
			c.S0 = c.V1;
			p.WriteU16(c.S2 + 132, (ushort)c.S3);
			p.WriteU16(c.S2 + 134, (ushort)c.S0);
			c.V0 = c.V0 + 16;
			if (c.S1 == 0) {
				p.WriteU16(c.S2 + 136, (ushort)c.V0);
				goto L_ClampPosition;
			}
			p.WriteU16(c.S2 + 136, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.S4 = (uint)((int)c.V0 >> 16);
			c.A0 = c.S3 << 16;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 2149161208;
				SoTN_main.rcos(c, m);
				c.A0 = c.S0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 28, (byte)c.V0);
				c.RA = 2149161236;
				SoTN_main.rsin(c, m);
				c.A0 = c.S4;
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 29, (byte)c.V0);
				c.RA = 2149161260;
				SoTN_main.rcos(c, m);
				c.A0 = c.S3 + 272;
				c.S3 = c.A0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 30, (byte)c.V0);
				c.RA = 2149161296;
				SoTN_main.rcos(c, m);
				c.S0 = c.S0 + 36;
				c.A0 = c.S0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 40, (byte)c.V0);
				c.RA = 2149161328;
				SoTN_main.rsin(c, m);
				c.A0 = c.S4;
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 41, (byte)c.V0);
				c.RA = 2149161352;
				SoTN_main.rcos(c, m);
				c.V0 = c.V0 << 6;
				c.V0 = (uint)((int)c.V0 >> 12);
				c.V0 = c.V0 - 96;
				p.WriteU8(c.S1 + 42, (byte)c.V0);
				c.S1 = p.ReadU32(c.S1);
				if (c.S1 == 0) {
					break;
				}
				c.A0 = c.S3 << 16;
			}
			c.A0 = c.S3 << 16;
			goto L_ClampPosition;
		L_StepFade:
			c.S1 = p.ReadU32(c.S2 + 124);
			if (c.S1 == 0) {
				c.V0 = 0;
			} else {
				c.V0 = 0;
				c.A0 = c.S1;
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.A1 = 10;
					c.RA = 2149161420;
					PrimDecreaseBrightness_rbo0(c, m);
					c.S1 = p.ReadU32(c.S1);
					if (c.S1 == 0) {
						break;
					}
					c.A0 = c.S1;
				}
				c.A0 = c.S1;
			}
			// A nonzero result leaves the sub-step unchanged, so the next call fades again.
			if (c.V0 != 0) {
				c.V0 = 3;
				goto L_ClampPosition;
			}
			c.V0 = 3;
			// Writes 3 to offset 60, then calls a function pointer from a fixed table with the
			// index saved at offset 100.
			c.A0 = p.ReadU32(c.S2 + 100);
			p.WriteU16(c.S2 + 60, (ushort)c.V0);
			c.V0 = 2147745792;
			c.V0 = p.ReadU32(c.V0 - 14412);
			c.RA = 2149161472;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			// Builds 0xFF7FFFFF to clear the setup bit, then calls SetStep_rbo0 with 2.
			c.V1 = 4286513152;
			c.V1 = c.V1 | 65535;
			c.V0 = p.ReadU32(c.S2 + 52);
			c.A0 = 2;
			c.V0 = c.V0 & c.V1;
			p.WriteU32(c.S2 + 52, c.V0);
			c.RA = 2149161500;
			SetStep_rbo0(c, m);
			goto L_ClampPosition;
		L_StepAnimate:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 3368;
			c.A1 = c.S2;
			c.RA = 2149161524;
			AnimateEntity_rbo0(c, m);
			if (c.V0 == 0) {
				c.RA = 2149161540;
				GetSideToPlayer_rbo0(c, m);
				c.V0 = c.V0 & 1;
				p.WriteU16(c.S2 + 20, (ushort)c.V0);
			}
			// A nonzero offset 20 gives offset 8 the value 0xFFFF8000 (-32768); otherwise it gets
			// +32768. MoveEntity_rbo0 runs next.
			c.V0 = p.ReadU16(c.S2 + 20);
			if (c.V0 != 0) {
				c.V0 = 4294934528;
			} else {
				c.V0 = 4294934528;
				c.V0 = 32768;
			}
			p.WriteU32(c.S2 + 8, c.V0);
			c.RA = 2149161576;
			MoveEntity_rbo0(c, m);
		L_ClampPosition:
			c.V0 = (uint)(short)p.ReadU16(c.S2 + 2);
			c.V1 = 2147942400;
			c.V1 = (uint)(short)p.ReadU16(c.V1 + 12430);
			c.A2 = c.V0 + c.V1;
			c.V0 = p.ReadU32(c.S2 + 8);
			if ((int)c.V0 >= 0) {
				c.V0 = (uint)((int)c.A2 < 433 ? 1 : 0);
			} else {
				c.V0 = (uint)((int)c.A2 < 433 ? 1 : 0);
				c.V0 = (uint)((int)c.A2 < 80 ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = 80;
					goto L_Return;
				}
				c.V0 = 80;
				c.V0 = c.V0 - c.V1;
				goto L_StoreX;
			}
			if (c.V0 != 0) {
				c.V0 = 432;
				goto L_Return;
			}
			c.V0 = 432;
			c.V0 = c.V0 - c.V1;
		L_StoreX:
			p.WriteU16(c.S2 + 2, (ushort)c.V0);
		L_Return:
			c.RA = p.ReadU32(c.SP + 44);
			c.S4 = p.ReadU32(c.SP + 40);
			c.S3 = p.ReadU32(c.SP + 36);
			c.S2 = p.ReadU32(c.SP + 32);
			c.S1 = p.ReadU32(c.SP + 28);
			c.S0 = p.ReadU32(c.SP + 24);
			c.SP = c.SP + 48;
			return;
		L_ChildInit:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 1088;
			c.RA = 2149161956;
			InitializeEntity_rbo0(c, m);
			c.A0 = p.ReadU16(c.S1 + 48);
			c.V0 = 2149056512;
			c.V0 = c.V0 + 3480;
			c.A0 = c.A0 & 15;
			c.V1 = c.A0 << 1;
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V0 = p.ReadU16(c.V1 + 4);
			// Copies the entry's fields: halfword +4 plus 736 to offset 22, byte +6 to 24,
			// halfwords +0 and +2 to 84 and 90, and word +8 to 128. The word at 128 is later
			// passed to AnimateEntity_rbo0.
			c.V0 = c.V0 + 736;
			p.WriteU16(c.S1 + 22, (ushort)c.V0);
			c.V0 = p.ReadU8(c.V1 + 6);
			p.WriteU8(c.S1 + 24, (byte)c.V0);
			c.V0 = p.ReadU16(c.V1);
			p.WriteU16(c.S1 + 84, (ushort)c.V0);
			c.V0 = p.ReadU16(c.V1 + 2);
			p.WriteU16(c.S1 + 90, (ushort)c.V0);
			c.V0 = p.ReadU32(c.V1 + 8);
			c.V1 = p.ReadU16(c.S1 + 48);
			// Offset 44 becomes index+1, and a nonzero high byte goes to offset 36. For example,
			// parameter 0x0203 picks entry 3 at byte 36, step 4, and offset 36 = 2.
			c.A0 = c.A0 + 1;
			p.WriteU16(c.S1 + 44, (ushort)c.A0);
			p.WriteU32(c.S1 + 128, c.V0);
			c.V0 = c.V1 & 65280;
			if (c.V0 == 0) {
				c.V0 = c.V0 >> 8;
			} else {
				c.V0 = c.V0 >> 8;
				p.WriteU16(c.S1 + 36, (ushort)c.V0);
			}
			c.V0 = p.ReadU16(c.S1 + 48);
			// If any of bits 4..7 of the parameter are set, offsets 22, 24 and 20 are overwritten
			// with 33183, 16 and 1.
			c.V0 = c.V0 & 240;
			if (c.V0 == 0) {
				c.V0 = 33183;
				goto L_ChildReturn;
			}
			c.V0 = 33183;
			p.WriteU16(c.S1 + 22, (ushort)c.V0);
			c.V0 = 16;
			p.WriteU8(c.S1 + 24, (byte)c.V0);
			c.V0 = 1;
			p.WriteU16(c.S1 + 20, (ushort)c.V0);
			goto L_ChildReturn;
		L_ChildFall:
			c.RA = 2149162128;
			MoveEntity_rbo0(c, m);
			c.A1 = c.S1;
			c.A0 = p.ReadU32(c.S1 + 128);
			c.V0 = 4294901760;
			p.WriteU32(c.S1 + 12, c.V0);
			goto L_ChildAnimate;
		L_ChildAnimOnly:
			c.A0 = p.ReadU32(c.S1 + 128);
			c.A1 = c.S1;
			goto L_ChildAnimate;
		L_ChildOrbit:
			c.V0 = p.ReadU16(c.S1 + 46);
			if (c.V0 == 0) {
				c.V0 = p.ReadU8(c.S1 + 25);
				c.V1 = p.ReadU8(c.S1 + 136);
				c.V0 = c.V0 | 4;
				p.WriteU8(c.S1 + 25, (byte)c.V0);
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = 2;
				} else {
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.A0 = 2454257664;
						goto L_OrbitWiden;
					}
					c.A0 = 2454257664;
					goto L_OrbitApply;
				}
				c.V0 = p.ReadU8(c.S1 + 137);
				c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
				if (c.V0 != 0) {
					c.A0 = 2454257664;
					goto L_OrbitApply;
				}
				c.A0 = 2454257664;
				c.V0 = p.ReadU8(c.S1 + 137);
				c.V1 = p.ReadU16(c.S1 + 132);
				c.V0 = c.V0 + 253;
				c.V1 = c.V1 - 2048;
				p.WriteU8(c.S1 + 137, (byte)c.V0);
				p.WriteU16(c.S1 + 132, (ushort)c.V1);
				goto L_OrbitApply;
			L_OrbitWiden:
				c.V0 = p.ReadU8(c.S1 + 137);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V0 = p.ReadU16(c.S1 + 132);
				c.V1 = c.V1 << 6;
				c.V0 = c.V0 + c.V1;
				p.WriteU16(c.S1 + 132, (ushort)c.V0);
			L_OrbitApply:
				c.V0 = p.ReadU8(c.S1 + 137);
				// V1 is 320 times byte 137, and the multiply-high, add, shift by 4 and sign
				// correction reduce it. For example, byte 7 gives 2240 and then S0 = 80.
				c.A0 = c.A0 | 9363;
				c.V1 = c.V0 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 6;
				long divProduct = (long)(int)c.V1 * (long)(int)c.A0;
				c.LO = (uint)divProduct;
				c.HI = (uint)(divProduct >> 32);
				c.V0 = p.ReadU16(c.S1 + 132);
				// Wraps the angle to 0..4095 and copies it to offset 30. rsin times S0 goes to
				// offset 8, and the negated rcos product goes to offset 12, using only the LO
				// word.
				c.V0 = c.V0 & 4095;
				p.WriteU16(c.S1 + 132, (ushort)c.V0);
				c.A0 = (uint)(short)p.ReadU16(c.S1 + 132);
				p.WriteU16(c.S1 + 30, (ushort)c.V0);
				c.S0 = c.HI;
				c.S0 = c.S0 + c.V1;
				c.S0 = (uint)((int)c.S0 >> 4);
				c.V1 = (uint)((int)c.V1 >> 31);
				c.S0 = c.S0 - c.V1;
				c.RA = 2149162372;
				SoTN_main.rsin(c, m);
				long sinProduct = (long)(int)c.S0 * (long)(int)c.V0;
				c.LO = (uint)sinProduct;
				c.HI = (uint)(sinProduct >> 32);
				c.A0 = (uint)(short)p.ReadU16(c.S1 + 132);
				c.V0 = c.LO;
				p.WriteU32(c.S1 + 8, c.V0);
				c.RA = 2149162392;
				SoTN_main.rcos(c, m);
				long cosProduct = (long)(int)c.S0 * (long)(int)c.V0;
				c.LO = (uint)cosProduct;
				c.HI = (uint)(cosProduct >> 32);
				c.V0 = p.ReadU16(c.S1 + 46);
				c.V0 = c.V0 + 1;
				p.WriteU16(c.S1 + 46, (ushort)c.V0);
				c.V0 = c.LO;
				c.V0 = 0u - c.V0;
				p.WriteU32(c.S1 + 12, c.V0);
			}
			// Once the halfword at offset 80 reaches 13, both words shrink by a quarter per call.
			// Adding 3 first makes negatives round toward zero: -101 becomes -101 - (-98>>2) =
			// -76.
			c.V0 = p.ReadU16(c.S1 + 80);
			c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
			if (c.V0 == 0) {
				c.V1 = p.ReadU32(c.S1 + 8);
				if ((int)c.V1 >= 0) {
					c.V0 = c.V1;
				} else {
					c.V0 = c.V1;
					c.V0 = c.V1 + 3;
				}
				c.V0 = (uint)((int)c.V0 >> 2);
				c.A0 = p.ReadU32(c.S1 + 12);
				c.V0 = c.V1 - c.V0;
				p.WriteU32(c.S1 + 8, c.V0);
				if ((int)c.A0 >= 0) {
					c.V0 = c.A0;
				} else {
					c.V0 = c.A0;
					c.V0 = c.A0 + 3;
				}
				c.V0 = (uint)((int)c.V0 >> 2);
				c.V0 = c.A0 - c.V0;
				p.WriteU32(c.S1 + 12, c.V0);
			}
			c.RA = 2149162512;
			MoveEntity_rbo0(c, m);
			c.A0 = p.ReadU32(c.S1 + 128);
			c.A1 = c.S1;
			goto L_ChildAnimate;
		L_ChildRise:
			c.V0 = p.ReadU16(c.S1 + 46);
			if (c.V0 == 0) {
				c.RA = 2149162548;
				Random_rbo0(c, m);
				c.V1 = p.ReadU16(c.S1 + 46);
				c.V0 = c.V0 & 1;
				p.WriteU16(c.S1 + 20, (ushort)c.V0);
				c.V0 = 128;
				p.WriteU16(c.S1 + 28, (ushort)c.V0);
				p.WriteU16(c.S1 + 26, (ushort)c.V0);
				c.V0 = 4294959104;
				p.WriteU32(c.S1 + 12, c.V0);
				c.V0 = p.ReadU8(c.S1 + 25);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 | 3;
				p.WriteU8(c.S1 + 25, (byte)c.V0);
				p.WriteU16(c.S1 + 46, (ushort)c.V1);
			}
			c.RA = 2149162608;
			MoveEntity_rbo0(c, m);
			c.A0 = p.ReadU32(c.S1 + 128);
			c.A1 = c.S1;
			goto L_ChildAnimate;
		L_ChildDrop:
			c.V0 = p.ReadU16(c.S1 + 46);
			if (c.V0 == 0) {
				c.RA = 2149162644;
				Random_rbo0(c, m);
				c.V1 = p.ReadU16(c.S1 + 46);
				c.V0 = c.V0 & 1;
				p.WriteU16(c.S1 + 20, (ushort)c.V0);
				c.V0 = 128;
				p.WriteU16(c.S1 + 28, (ushort)c.V0);
				p.WriteU16(c.S1 + 26, (ushort)c.V0);
				c.V0 = 8192;
				p.WriteU32(c.S1 + 12, c.V0);
				c.V0 = p.ReadU8(c.S1 + 25);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 | 3;
				p.WriteU8(c.S1 + 25, (byte)c.V0);
				p.WriteU16(c.S1 + 46, (ushort)c.V1);
			}
			c.RA = 2149162704;
			MoveEntity_rbo0(c, m);
			c.A0 = p.ReadU32(c.S1 + 128);
			c.A1 = c.S1;
			goto L_ChildAnimate;
		L_ChildStill:
			c.V0 = p.ReadU16(c.S1 + 46);
			if (c.V0 == 0) {
				c.RA = 2149162740;
				Random_rbo0(c, m);
				c.V1 = p.ReadU16(c.S1 + 46);
				c.V0 = c.V0 & 1;
				p.WriteU16(c.S1 + 20, (ushort)c.V0);
				c.V0 = 128;
				p.WriteU16(c.S1 + 28, (ushort)c.V0);
				p.WriteU16(c.S1 + 26, (ushort)c.V0);
				c.V0 = p.ReadU8(c.S1 + 25);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 | 3;
				p.WriteU8(c.S1 + 25, (byte)c.V0);
				p.WriteU16(c.S1 + 46, (ushort)c.V1);
			}
			c.A0 = p.ReadU32(c.S1 + 128);
			c.A1 = c.S1;
			goto L_ChildAnimate;
		L_ChildSpark:
			c.V0 = p.ReadU16(c.S1 + 46);
			if (c.V0 == 0) {
				c.RA = 2149162820;
				Random_rbo0(c, m);
				c.V0 = c.V0 & 1;
				p.WriteU16(c.S1 + 20, (ushort)c.V0);
				c.RA = 2149162832;
				Random_rbo0(c, m);
				c.V0 = c.V0 << 7;
				c.V0 = c.V0 - 16384;
				p.WriteU32(c.S1 + 8, c.V0);
				c.V0 = 4294901760;
				p.WriteU32(c.S1 + 12, c.V0);
				c.V0 = 3;
				p.WriteU8(c.S1 + 25, (byte)c.V0);
				c.V0 = p.ReadU16(c.S1 + 46);
				c.V1 = 256;
				p.WriteU16(c.S1 + 28, (ushort)c.V1);
				p.WriteU16(c.S1 + 26, (ushort)c.V1);
				c.V0 = c.V0 + 1;
				p.WriteU16(c.S1 + 46, (ushort)c.V0);
			}
			c.RA = 2149162892;
			MoveEntity_rbo0(c, m);
			c.A1 = c.S1;
			c.V0 = p.ReadU16(c.S1 + 28);
			c.A0 = p.ReadU32(c.S1 + 128);
			c.V0 = c.V0 + 2;
			p.WriteU16(c.S1 + 28, (ushort)c.V0);
			p.WriteU16(c.S1 + 26, (ushort)c.V0);
			goto L_ChildAnimate;
		L_ChildFloat:
			c.V0 = p.ReadU16(c.S1 + 46);
			if (c.V0 != 0) {
				c.V0 = 8;
			} else {
				c.V0 = 8;
				p.WriteU8(c.S1 + 25, (byte)c.V0);
				c.V0 = 128;
				p.WriteU8(c.S1 + 108, (byte)c.V0);
				c.RA = 2149162952;
				Random_rbo0(c, m);
				c.V0 = c.V0 & 1;
				p.WriteU16(c.S1 + 20, (ushort)c.V0);
				c.RA = 2149162964;
				Random_rbo0(c, m);
				c.V0 = c.V0 << 9;
				c.V1 = 4294934528;
				c.V0 = c.V0 + c.V1;
				p.WriteU32(c.S1 + 8, c.V0);
				p.WriteU32(c.S1 + 12, c.V1);
				c.RA = 2149162988;
				Random_rbo0(c, m);
				c.V0 = c.V0 << 4;
				c.V0 = 0u - c.V0;
				c.V1 = p.ReadU16(c.S1 + 46);
				c.V0 = c.V0 - 4096;
				p.WriteU32(c.S1 + 140, c.V0);
				c.V1 = c.V1 + 1;
				p.WriteU16(c.S1 + 46, (ushort)c.V1);
			}
			c.RA = 2149163024;
			MoveEntity_rbo0(c, m);
			c.A1 = c.S1;
			c.A0 = p.ReadU32(c.S1 + 128);
			// Every call adds the offset-140 value to offset 12 and lowers byte 108 by one, since
			// adding 255 wraps the byte.
			c.V0 = p.ReadU32(c.S1 + 12);
			c.A2 = p.ReadU32(c.S1 + 140);
			c.V1 = p.ReadU8(c.S1 + 108);
			c.V0 = c.V0 + c.A2;
			c.V1 = c.V1 + 255;
			p.WriteU32(c.S1 + 12, c.V0);
			p.WriteU8(c.S1 + 108, (byte)c.V1);
		L_ChildAnimate:
			c.RA = 2149163068;
			AnimateEntity_rbo0(c, m);
			if (c.V0 == 0) {
				c.A0 = c.S1;
				c.RA = 2149163084;
				DestroyEntity_rbo0(c, m);
			}
		L_ChildReturn:
			c.RA = p.ReadU32(c.SP + 24);
			c.S1 = p.ReadU32(c.SP + 20);
			c.S0 = p.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}
	}
}
