/*
 * Runs one frame of an entity state machine over emulated CPU registers and memory. It reserves a
 * 0x28-byte stack frame and saves S0, S1 and RA. It keeps the entity pointer from A0 in S0, reads
 * the 16-bit step at entity+0x2C, fetches a handler address from a table indexed by that step, and
 * jumps to the matching label. The blocks before L_Exit spawn, steer and hand off the entity in S0
 * and then restore the frame. The later blocks act on the entity in S1, share a substep counter at
 * +0x2E, and end by passing control to func_801D61C4, func_801D608C or other routines.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
	public static partial class SoTN_dai {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntitySkelerangBoomerang_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// Prologue. S0, S1 and RA are stored at SP+0x18, +0x1C and +0x20, and L_Exit reloads
			// them from the same slots before releasing the 0x28 bytes.
			c.SP = (UInt32)(c.SP - 0x28);
			mem.WriteU32(c.SP + 0x18, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 0x20, c.RA);
			mem.WriteU32(c.SP + 0x1C, c.S1);
			// The unsigned compare lets only steps 0–4 read the table. A step of 5 or more runs no
			// handler and drops straight to L_Exit.
			c.V1 = mem.ReadU16(c.S0 + 0x2C);
			c.V0 = (UInt32)(c.V1 < 0x5 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = (UInt32)(c.V1 << 2);
			} else {
				c.V0 = (UInt32)(c.V1 << 2);
				// The entry address is 0x801C0228 + step*4. For example, step 3 reads the word at
				// 0x801C0234.
				c.At = 0x801C0000;
				c.At = (UInt32)(c.At + c.V0);
				c.V0 = mem.ReadU32(c.At + 0x228);
				UInt32 handler = c.V0;
				// A known target continues at its label in this method. Any other address goes
				// through Dispatcher.Call, and the method returns right after that call instead of
				// passing through L_Exit.
				if (handler == 0x801D4E54) goto L_801D4E54;
				if (handler == 0x801D4E7C) goto L_801D4E7C;
				if (handler == 0x801D4EE0) goto L_801D4EE0;
				if (handler == 0x801D5028) goto L_801D5028;
				if (handler == 0x801D5038) goto L_801D5038;
				if (handler == 0x801D57A4) goto L_801D57A4;
				if (handler == 0x801D58F4) goto L_801D58F4;
				if (handler == 0x801D5948) goto L_801D5948;
				if (handler == 0x801D59F0) goto L_801D59F0;
				if (handler == 0x801D5AA0) goto L_801D5AA0;
				if (handler == 0x801D5B6C) goto L_801D5B6C;
				if (handler == 0x801D5C5C) goto L_801D5C5C;
				if (handler == 0x801D5D7C) goto L_801D5D7C;
				if (handler == 0x801D5E54) goto L_801D5E54;
				if (handler == 0x801D5F94) goto L_801D5F94;
				Dispatcher.Call(c, m, c.V0);
				return;
			L_801D4E54:
				c.A0 = 0x80180000;
				c.A0 = (UInt32)(c.A0 + 0xA88);
				c.RA = 0x801D4E64;
				InitializeEntity_dai(c, m);
				c.V0 = mem.ReadU8(c.S0 + 0x19);
				mem.WriteU16(c.S0 + 0x56, (UInt16)0);
				mem.WriteU16(c.S0 + 0x3C, (UInt16)0);
				c.V0 = (UInt32)(c.V0 | 0x4);
				mem.WriteU8(c.S0 + 0x19, (Byte)c.V0);
				goto L_Exit;
			L_801D4E7C:
				c.V1 = mem.ReadU16(c.S0 + 0x30);
				c.V0 = (UInt32)(c.V1 << 1);
				c.V0 = (UInt32)(c.V0 + c.V1);
				c.V0 = (UInt32)(c.V0 << 4);
				c.V0 = (UInt32)(c.V0 - c.V1);
				c.V0 = (UInt32)(c.V0 << 2);
				c.V0 = (UInt32)(c.V0 + 0x178);
				c.S1 = (UInt32)(c.S0 - c.V0);
				c.V0 = mem.ReadU16(c.S1 + 0x2);
				c.V1 = mem.ReadU16(c.S0 + 0x30);
				// The halfwords at 0x2 and 0x6 are copied from the source entity, so the entity
				// starts at that entity's position.
				mem.WriteU16(c.S0 + 0x2, (UInt16)c.V0);
				c.A0 = mem.ReadU16(c.S1 + 0x6);
				c.V0 = 0x30;
				mem.WriteU16(c.S0 + 0x3C, (UInt16)0);
				mem.WriteU16(c.S0 + 0x56, (UInt16)0);
				mem.WriteU16(c.S0 + 0x2E, (UInt16)0);
				// The countdown at 0x84 starts at 0x30 (48 frames). The next block decrements it
				// each frame.
				mem.WriteU16(c.S0 + 0x84, (UInt16)c.V0);
				// The starting angle byte at 0x80 is 0x80 when the index at 0x30 is 0, and 0 for
				// any other index.
				if (c.V1 == 0) {
					mem.WriteU16(c.S0 + 0x6, (UInt16)c.A0);
				} else {
					mem.WriteU16(c.S0 + 0x6, (UInt16)c.A0);
					mem.WriteU8(c.S0 + 0x80, (Byte)0);
					goto L_Exit;
				}
				c.V0 = 0x80;
				mem.WriteU8(c.S0 + 0x80, (Byte)c.V0);
				goto L_Exit;
			L_801D4EE0:
				c.S1 = 0x1;
				mem.WriteU16(c.S0 + 0x3C, (UInt16)c.S1);
				c.RA = 0x801D4EEC;
				MoveEntity_dai(c, m);
				c.V0 = mem.ReadU16(c.S0 + 0x1E);
				c.V1 = (UInt32)(Int16)mem.ReadU16(c.S0 + 0x84);
				// The halfword at 0x1E grows by 0x100 each frame and wraps within 16 bits.
				c.V0 = (UInt32)(c.V0 + 0x100);
				mem.WriteU16(c.S0 + 0x1E, (UInt16)c.V0);
				// While the countdown is nonzero it drops by one. At zero it stays at zero, and
				// 0x2E is set to 1 rather than incremented, which switches the tracked target.
				if (c.V1 != 0) {
					c.V0 = c.V1;
				} else {
					c.V0 = c.V1;
					mem.WriteU16(c.S0 + 0x2E, (UInt16)c.S1);
					goto L_TrackParent;
				}
				c.V0 = (UInt32)(c.V0 - 0x1);
				mem.WriteU16(c.S0 + 0x84, (UInt16)c.V0);
			L_TrackParent:
				c.A0 = c.S0;
				c.V0 = mem.ReadU16(c.S0 + 0x30);
				c.A1 = mem.ReadU16(c.S0 + 0x2E);
				c.V1 = (UInt32)(c.V0 << 1);
				c.V1 = (UInt32)(c.V1 + c.V0);
				c.V1 = (UInt32)(c.V1 << 4);
				c.V1 = (UInt32)(c.V1 - c.V0);
				c.V1 = (UInt32)(c.V1 << 2);
				c.V1 = (UInt32)(c.V1 + 0xBC);
				c.V1 = (UInt32)(c.S0 - c.V1);
				c.V0 = (UInt32)(c.A1 << 1);
				c.V0 = (UInt32)(c.V0 + c.A1);
				c.V0 = (UInt32)(c.V0 << 4);
				c.V0 = (UInt32)(c.V0 - c.A1);
				c.V0 = (UInt32)(c.V0 << 2);
				c.S1 = (UInt32)(c.V1 - c.V0);
				c.A1 = c.S1;
				c.RA = 0x801D4F5C;
				GetAngleBetweenEntitiesShifted_dai(c, m);
				// Only the low 16 bits of the returned angle are kept, sign-extended into A2 for
				// the adjust call.
				c.V0 = (UInt32)(c.V0 << 16);
				c.A2 = (UInt32)((Int32)c.V0 >> 16);
				// The step limit passed to AdjustValueWithinThreshold_dai is 0x2E+3: 3 toward the
				// first target and 4 toward the second. The current angle comes from byte 0x80.
				c.A0 = mem.ReadU8(c.S0 + 0x2E);
				c.A1 = mem.ReadU8(c.S0 + 0x80);
				c.A0 = (UInt32)(c.A0 + 0x3);
				c.A0 = (UInt32)(c.A0 & 0xFF);
				c.RA = 0x801D4F78;
				AdjustValueWithinThreshold_dai(c, m);
				mem.WriteU8(c.S0 + 0x80, (Byte)c.V0);
				c.A0 = mem.ReadU8(c.S0 + 0x80);
				c.A1 = 0x30;
				c.RA = 0x801D4F88;
				// Receives the freshly adjusted angle in A0 and 0x30 in A1.
				Dispatcher.Call(c, m, 0x801C9CB8);
				c.V0 = mem.ReadU16(c.S1 + 0x2);
				c.A1 = mem.ReadU16(c.S0 + 0x2);
				c.V1 = mem.ReadU16(c.S1 + 0x6);
				c.A0 = mem.ReadU16(c.S0 + 0x6);
				// The position differences are truncated to 16 bits, sign-extended and made
				// absolute. For example, dx = -4 becomes 4. Both must be under 6 for the arrival
				// test.
				c.V0 = (UInt32)(c.V0 - c.A1);
				c.V1 = (UInt32)(c.V1 - c.A0);
				c.V0 = (UInt32)(c.V0 << 16);
				c.V0 = (UInt32)((Int32)c.V0 >> 16);
				if ((Int32)c.V0 < 0) {
					c.V0 = (UInt32)(0 - c.V0);
				}
				c.V1 = (UInt32)(c.V1 << 16);
				c.V1 = (UInt32)((Int32)c.V1 >> 16);
				if ((Int32)c.V1 < 0) {
					c.V1 = (UInt32)(0 - c.V1);
				}
				c.V0 = (UInt32)(c.V0 << 16);
				c.V0 = (UInt32)((Int32)c.V0 >> 16);
				c.V0 = (UInt32)((Int32)c.V0 < 0x6 ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = (UInt32)(c.V1 << 16);
				} else {
					c.V0 = (UInt32)(c.V1 << 16);
					c.V0 = (UInt32)((Int32)c.V0 >> 16);
					c.V0 = (UInt32)((Int32)c.V0 < 0x6 ? 1 : 0);
					if (c.V0 != 0) {
						// On arrival, the routine passes 0x6BC to PlaySfxPositional_dai and
						// advances 0x2E. The increment can take 0x2E from 0 to 1, or from 1 to 2.
						c.A0 = 0x6BC;
						c.RA = 0x801D4FF4;
						PlaySfxPositional_dai(c, m);
						c.V0 = mem.ReadU16(c.S0 + 0x2E);
						c.V0 = (UInt32)(c.V0 + 0x1);
						mem.WriteU16(c.S0 + 0x2E, (UInt16)c.V0);
					}
				}
				// When 0x2E equals 2, the step at 0x2C advances. 0x2E itself is not reset here.
				c.V1 = mem.ReadU16(c.S0 + 0x2E);
				c.V0 = 0x2;
				if (c.V1 != c.V0) goto L_Exit;
				c.V0 = mem.ReadU16(c.S0 + 0x2C);
				c.V0 = (UInt32)(c.V0 + 0x1);
				mem.WriteU16(c.S0 + 0x2C, (UInt16)c.V0);
				goto L_Exit;
			L_801D5028:
				c.V0 = 0x200;
				mem.WriteU16(c.S0 + 0x3C, (UInt16)0);
				mem.WriteU16(c.S0 + 0x1E, (UInt16)c.V0);
				goto L_Exit;
			L_801D5038:
				c.A0 = 0x80080000;
				c.A0 = (UInt32)(c.A0 - 0x27A8);
				c.A1 = (UInt32)(c.A0 + 0x1780);
				c.RA = 0x801D5048;
				AllocEntity_dai(c, m);
				c.S1 = c.V0;
				// A zero result skips CreateEntityFromEntity_dai and the index write. The call
				// through 0x801C93A0 with this entity in A0 happens in both cases.
				if (c.S1 == 0) {
					c.A0 = 0x2;
				} else {
					c.A0 = 0x2;
					c.A1 = c.S0;
					c.A2 = c.S1;
					c.RA = 0x801D5060;
					CreateEntityFromEntity_dai(c, m);
					c.V0 = 0x1;
					// The new entity gets index 1 at 0x30, the value the earlier block uses to
					// locate its source and targets.
					mem.WriteU16(c.S1 + 0x30, (UInt16)c.V0);
				}
				c.A0 = c.S0;
				c.RA = 0x801D5070;
				Dispatcher.Call(c, m, 0x801C93A0);
			}
		L_Exit:
			c.RA = mem.ReadU32(c.SP + 0x20);
			c.S1 = mem.ReadU32(c.SP + 0x1C);
			c.S0 = mem.ReadU32(c.SP + 0x18);
			c.SP = (UInt32)(c.SP + 0x28);
			return;
		L_801D57A4:
			c.A0 = 0x80180000;
			c.A0 = (UInt32)(c.A0 + 0xA94);
			c.RA = 0x801D57B4;
			InitializeEntity_dai(c, m);
			c.A0 = 0x4;
			// Both bytes 0x46 and 0x47 get 0xA. 0x24 gets 0xB0, 0x3C gets 2, byte 0x19 gets 4 and
			// 0x1E gets 0.
			c.V0 = 0xA;
			mem.WriteU8(c.S1 + 0x47, (Byte)c.V0);
			mem.WriteU8(c.S1 + 0x46, (Byte)c.V0);
			c.V0 = 0x2;
			mem.WriteU16(c.S1 + 0x3C, (UInt16)c.V0);
			c.V0 = 0xB0;
			mem.WriteU16(c.S1 + 0x24, (UInt16)c.V0);
			c.V0 = 0x4;
			mem.WriteU8(c.S1 + 0x19, (Byte)c.V0);
			mem.WriteU16(c.S1 + 0x1E, (UInt16)0);
			c.V0 = 0x80040000;
			// A function pointer read from 0x8003C7B8 is called with A0=4 and A1=0x20. Its 16-bit
			// result is sign-extended. A result of -1 routes through 0x801C93A0 with this entity,
			// then to func_801D6344.
			c.V0 = mem.ReadU32(c.V0 - 0x3848);
			c.A1 = 0x20;
			c.RA = 0x801D57F4;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = (UInt32)(c.V0 << 16);
			c.A0 = (UInt32)((Int32)c.V0 >> 16);
			c.V0 = 0xFFFFFFFF;
			if (c.A0 != c.V0) {
				c.V0 = (UInt32)(c.A0 << 1);
			} else {
				c.V0 = (UInt32)(c.A0 << 1);
				c.A0 = c.S1;
				c.RA = 0x801D5810;
				Dispatcher.Call(c, m, 0x801C93A0);
				func_801D6344(c, m);
				return;
			}
			// The slot index is scaled by 0x34: ((i*3)*4 + i)*4 = 52*i. For i=2, the record sits
			// at 0x80086FEC+0x68 = 0x80087054.
			c.V0 = (UInt32)(c.V0 + c.A0);
			c.V0 = (UInt32)(c.V0 << 2);
			c.V0 = (UInt32)(c.V0 + c.A0);
			c.V0 = (UInt32)(c.V0 << 2);
			c.V1 = 0x80080000;
			c.V1 = (UInt32)(c.V1 + 0x6FEC);
			c.A1 = (UInt32)(c.V0 + c.V1);
			c.V0 = mem.ReadU32(c.S1 + 0x34);
			c.V1 = 0x800000;
			// The index goes to 0x64 and the record address to 0x7C. Bit 0x800000 is ORed into the
			// 32-bit word at 0x34, keeping the other bits.
			mem.WriteU32(c.S1 + 0x64, c.A0);
			mem.WriteU32(c.S1 + 0x7C, c.A1);
			c.V0 = (UInt32)(c.V0 | c.V1);
			mem.WriteU32(c.S1 + 0x34, c.V0);
			c.V0 = 0x15;
			mem.WriteU16(c.A1 + 0x1A, (UInt16)c.V0);
			c.V0 = 0x231;
			mem.WriteU16(c.A1 + 0xE, (UInt16)c.V0);
			c.V0 = mem.ReadU16(c.S1 + 0x24);
			mem.WriteU16(c.A1 + 0x26, (UInt16)c.V0);
			c.V1 = mem.ReadU16(c.S1 + 0x24);
			c.V0 = 0x8;
			mem.WriteU16(c.A1 + 0x32, (UInt16)c.V0);
			mem.WriteU16(c.A1 + 0x26, (UInt16)c.V1);
			// The word at record+0x0 is the head of a list. It is stored at both 0x94 (head) and
			// 0x98 (cursor). A zero head skips the walk.
			c.A1 = mem.ReadU32(c.A1 + 0x0);
			mem.WriteU32(c.S1 + 0x94, c.A1);
			if (c.A1 == 0) {
				mem.WriteU32(c.S1 + 0x98, c.A1);
			} else {
				mem.WriteU32(c.S1 + 0x98, c.A1);
				c.A0 = 0x2;
				c.V1 = 0x8;
				// Each node gets byte 7 = 2, byte 0x2B = 0, 0x32 = 8, and 0x26 one above the
				// entity's 0x24. The walk follows +0x0 until it reads 0.
				do {
					Interrupts.Poll(c, m);
					mem.WriteU8(c.A1 + 0x7, (Byte)c.A0);
					mem.WriteU8(c.A1 + 0x2B, (Byte)0);
					c.V0 = mem.ReadU16(c.S1 + 0x24);
					mem.WriteU16(c.A1 + 0x32, (UInt16)c.V1);
					c.V0 = (UInt32)(c.V0 + 0x1);
					mem.WriteU16(c.A1 + 0x26, (UInt16)c.V0);
					c.A1 = mem.ReadU32(c.A1 + 0x0);
				} while (c.A1 != 0);
			}
			// Spawns kind 0x3E into the three slots at S1+0xBC, +0x178 and +0x234, writing 1, 2
			// and 3 to their 0x30 in that order. The loop stops once S0 reaches 3.
			c.S2 = (UInt32)(c.S1 + 0xBC);
			c.S0 = 0;
			while (true) {
				Interrupts.Poll(c, m);
				c.A0 = 0x3E;
				c.A1 = c.S2;
				c.RA = 0x801D58D0;
				CreateEntityFromCurrentEntity_dai(c, m);
				c.V0 = (UInt32)(c.S0 + 0x1);
				mem.WriteU16(c.S2 + 0x30, (UInt16)c.V0);
				c.S0 = c.V0;
				c.V0 = (UInt32)((Int32)c.S0 < 0x3 ? 1 : 0);
				if (c.V0 == 0) break;
				c.S2 = (UInt32)(c.S2 + 0xBC);
			}
			c.S2 = (UInt32)(c.S2 + 0xBC);
			c.V0 = 0x200;
			// The halfword at 0x8E starts at 0x200. Later blocks count it down and reload it.
			mem.WriteU16(c.S1 + 0x8E, (UInt16)c.V0);
			func_801D61C4(c, m);
			return;
		L_801D58F4:
			c.A0 = 0x80180000;
			c.A0 = (UInt32)(c.A0 + 0x212C);
			c.RA = 0x801D5904;
			UnkCollisionFunc3_dai(c, m);
			// Only bit 0 of the collision result matters. When it is clear, the routine does
			// nothing else this frame.
			c.V0 = (UInt32)(c.V0 & 0x1);
			if (c.V0 == 0) {
				func_801D61C4(c, m);
				return;
			}
			c.RA = 0x801D5918;
			GetSideToPlayer_dai(c, m);
			c.V0 = (UInt32)(c.V0 & 0x1);
			// Bit 0 of the side result, inverted, is stored as the facing flag at 0x14.
			c.V0 = (UInt32)(c.V0 ^ 0x1);
			mem.WriteU16(c.S1 + 0x14, (UInt16)c.V0);
			c.V0 = mem.ReadU16(c.S1 + 0x6);
			c.V1 = 0x80070000;
			// 0x90 = Y at 0x6 plus the halfword at 0x80073092. The later approach block measures
			// against this saved value.
			c.V1 = mem.ReadU16(c.V1 + 0x3092);
			c.A0 = 0x2;
			c.V0 = (UInt32)(c.V0 + c.V1);
			mem.WriteU16(c.S1 + 0x90, (UInt16)c.V0);
			c.RA = 0x801D5940;
			Dispatcher.Call(c, m, 0x801D56C0);
			func_801D61C4(c, m);
			return;
		L_801D5948:
			c.V1 = mem.ReadU16(c.S1 + 0x2E);
			c.V0 = 0x1;
			if (c.V1 == c.V0) {
				c.V0 = (UInt32)((Int32)c.V1 < 0x2 ? 1 : 0);
			} else {
				c.V0 = (UInt32)((Int32)c.V1 < 0x2 ? 1 : 0);
				if (c.V0 != 0) {
					if (c.V1 == 0) {
						c.A0 = 0;
					} else {
						c.A0 = 0;
						func_801D61C4(c, m);
						return;
					}
				} else {
					c.V0 = 0x2;
					if (c.V1 == c.V0) {
						c.A0 = 0;
						goto L_SpiritFinishDraw;
					}
					c.A0 = 0;
					func_801D61C4(c, m);
					return;
				}
				c.A1 = 0;
				c.RA = 0x801D598C;
				HuntingGirlDrawSpirit_dai(c, m);
				c.V0 = mem.ReadU16(c.S1 + 0x2E);
				c.V0 = (UInt32)(c.V0 + 0x1);
				mem.WriteU16(c.S1 + 0x2E, (UInt16)c.V0);
			}
			c.A0 = 0;
			c.A1 = 0x1;
			c.RA = 0x801D59A8;
			HuntingGirlDrawSpirit_dai(c, m);
			c.RA = 0x801D59B0;
			// Both the value from 0x801C96A0 (under 0x50) and the Y distance (under 0x30) must
			// pass before control goes to func_801D608C.
			Dispatcher.Call(c, m, 0x801C96A0);
			c.V0 = (UInt32)((Int32)c.V0 < 0x50 ? 1 : 0);
			if (c.V0 == 0) {
				func_801D61C4(c, m);
				return;
			}
			c.RA = 0x801D59C4;
			GetDistanceToPlayerY_dai(c, m);
			c.V0 = (UInt32)((Int32)c.V0 < 0x30 ? 1 : 0);
			if (c.V0 == 0) {
				func_801D61C4(c, m);
				return;
			}
			func_801D608C(c, m);
			return;
		L_SpiritFinishDraw:
			Interrupts.Poll(c, m);
			c.A1 = 0x2;
			c.RA = 0x801D59E0;
			HuntingGirlDrawSpirit_dai(c, m);
			if (c.V0 != 0) goto L_StepDone;
			func_801D61C4(c, m);
			return;
		L_801D59F0:
			c.V1 = mem.ReadU16(c.S1 + 0x2E);
			c.V0 = 0x1;
			if (c.V1 == c.V0) {
				c.V0 = (UInt32)((Int32)c.V1 < 0x2 ? 1 : 0);
			} else {
				c.V0 = (UInt32)((Int32)c.V1 < 0x2 ? 1 : 0);
				if (c.V0 != 0) {
					if (c.V1 == 0) {
						c.A0 = 0x1;
					} else {
						c.A0 = 0x1;
						func_801D61C4(c, m);
						return;
					}
				} else {
					c.V0 = 0x2;
					if (c.V1 == c.V0) {
						c.A0 = 0x1;
						goto L_SpiritFinishDraw;
					}
					c.A0 = 0x1;
					func_801D61C4(c, m);
					return;
				}
				c.A1 = 0;
				c.RA = 0x801D5A34;
				HuntingGirlDrawSpirit_dai(c, m);
				c.V0 = mem.ReadU16(c.S1 + 0x2E);
				c.V1 = 0x30;
				// Setup for this block also loads 0x30 into the countdown at 0x80.
				mem.WriteU16(c.S1 + 0x80, (UInt16)c.V1);
				c.V0 = (UInt32)(c.V0 + 0x1);
				mem.WriteU16(c.S1 + 0x2E, (UInt16)c.V0);
			}
			c.A0 = 0x80180000;
			c.A0 = (UInt32)(c.A0 + 0x21C8);
			c.RA = 0x801D5A58;
			HuntingGirlDrawAttack_dai(c, m);
			c.A0 = 0x1;
			c.A1 = 0x1;
			c.RA = 0x801D5A64;
			HuntingGirlDrawSpirit_dai(c, m);
			c.V0 = mem.ReadU16(c.S1 + 0x80);
			c.V0 = (UInt32)(c.V0 - 0x1);
			mem.WriteU16(c.S1 + 0x80, (UInt16)c.V0);
			// Only the low 16 bits of the decremented counter are tested. When they hit 0, after
			// 48 frames from setup, the substep moves to 2.
			c.V0 = (UInt32)(c.V0 << 16);
			if (c.V0 == 0) {
				c.V0 = mem.ReadU16(c.S1 + 0x2E);
				c.V0 = (UInt32)(c.V0 + 0x1);
				mem.WriteU16(c.S1 + 0x2E, (UInt16)c.V0);
			}
			c.RA = 0x801D5A98;
			Dispatcher.Call(c, m, 0x801C96A0);
			// The comparison result in V0 is consumed at L_CheckDistance: under 0x40 leads to the
			// call through 0x801D56C0 with 5.
			c.V0 = (UInt32)((Int32)c.V0 < 0x40 ? 1 : 0);
			goto L_CheckDistance;
		L_801D5AA0:
			c.V0 = mem.ReadU16(c.S1 + 0x2E);
			if (c.V0 != 0) {
				c.V1 = 0x40;
			} else {
				c.V1 = 0x40;
				c.V0 = mem.ReadU16(c.S1 + 0x2E);
				mem.WriteU16(c.S1 + 0x80, (UInt16)c.V1);
				c.V0 = (UInt32)(c.V0 + 0x1);
				mem.WriteU16(c.S1 + 0x2E, (UInt16)c.V0);
			}
			c.A0 = 0x80180000;
			c.A0 = (UInt32)(c.A0 + 0x2180);
			c.RA = 0x801D5AD0;
			HuntingGirlDrawAttack_dai(c, m);
			c.RA = 0x801D5AD8;
			Dispatcher.Call(c, m, 0x801C96A0);
			// The 0x8E counter drops only on frames where the value from 0x801C96A0 is 0x51 or
			// more.
			c.V0 = (UInt32)((Int32)c.V0 < 0x51 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = mem.ReadU16(c.S1 + 0x8E);
				c.V0 = (UInt32)(c.V0 - 0x1);
				mem.WriteU16(c.S1 + 0x8E, (UInt16)c.V0);
			}
			c.V0 = (UInt32)(Int16)mem.ReadU16(c.S1 + 0x8E);
			// When 0x8E reaches 0, it is reloaded with 0x200 and 0x801D56C0 is called with 4.
			if (c.V0 != 0) {
				c.V0 = 0x200;
			} else {
				c.V0 = 0x200;
				mem.WriteU16(c.S1 + 0x8E, (UInt16)c.V0);
				c.A0 = 0x4;
				c.RA = 0x801D5B10;
				Dispatcher.Call(c, m, 0x801D56C0);
			}
			c.RA = 0x801D5B18;
			GetSideToPlayer_dai(c, m);
			c.V0 = (UInt32)(c.V0 & 0x1);
			// If the player's side no longer matches the facing flag at 0x14, 0x801D56C0 is called
			// with 5.
			c.V1 = mem.ReadU16(c.S1 + 0x14);
			c.V0 = (UInt32)(c.V0 ^ 0x1);
			if (c.V0 != c.V1) {
				c.A0 = 0x5;
				c.RA = 0x801D5B34;
				Dispatcher.Call(c, m, 0x801D56C0);
			}
			// The countdown at 0x80 is read sign-extended. Zero goes to the shared check at
			// L_ChaseTimerDone. Otherwise it is decremented, and a value under 0x38 triggers
			// 0x801D56C0 with 7.
			c.V0 = (UInt32)(Int16)mem.ReadU16(c.S1 + 0x80);
			if (c.V0 == 0) {
				c.V1 = c.V0;
				goto L_ChaseTimerDone;
			}
			c.V1 = c.V0;
			c.V0 = (UInt32)(c.V1 - 0x1);
			mem.WriteU16(c.S1 + 0x80, (UInt16)c.V0);
			c.RA = 0x801D5B50;
			Dispatcher.Call(c, m, 0x801C96A0);
			c.V0 = (UInt32)((Int32)c.V0 < 0x38 ? 1 : 0);
			if (c.V0 == 0) {
				func_801D61C4(c, m);
				return;
			}
			c.A0 = 0x7;
			c.RA = 0x801D5B64;
			Dispatcher.Call(c, m, 0x801D56C0);
			func_801D61C4(c, m);
			return;
		L_801D5B6C:
			c.V0 = mem.ReadU16(c.S1 + 0x2E);
			if (c.V0 != 0) {
				c.V1 = 0x10;
			} else {
				c.V1 = 0x10;
				c.V0 = mem.ReadU16(c.S1 + 0x2E);
				mem.WriteU16(c.S1 + 0x80, (UInt16)c.V1);
				c.V0 = (UInt32)(c.V0 + 0x1);
				mem.WriteU16(c.S1 + 0x2E, (UInt16)c.V0);
			}
			c.A0 = 0x80180000;
			c.A0 = (UInt32)(c.A0 + 0x2198);
			c.RA = 0x801D5B9C;
			HuntingGirlDrawAttack_dai(c, m);
			c.RA = 0x801D5BA4;
			Dispatcher.Call(c, m, 0x801C96A0);
			c.V0 = (UInt32)((Int32)c.V0 < 0x51 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = mem.ReadU16(c.S1 + 0x8E);
				c.V0 = (UInt32)(c.V0 - 0x1);
				mem.WriteU16(c.S1 + 0x8E, (UInt16)c.V0);
			}
			c.V0 = (UInt32)(Int16)mem.ReadU16(c.S1 + 0x8E);
			if (c.V0 != 0) {
				c.V0 = 0x200;
			} else {
				c.V0 = 0x200;
				mem.WriteU16(c.S1 + 0x8E, (UInt16)c.V0);
				c.A0 = 0x4;
				c.RA = 0x801D5BDC;
				Dispatcher.Call(c, m, 0x801D56C0);
			}
			c.RA = 0x801D5BE4;
			Dispatcher.Call(c, m, 0x801C96A0);
			// Here the value from 0x801C96A0 at 0x61 or more triggers 0x801D56C0 with 3. The
			// countdown at 0x80 began at 0x10.
			c.V0 = (UInt32)((Int32)c.V0 < 0x61 ? 1 : 0);
			if (c.V0 == 0) {
				c.A0 = 0x3;
				c.RA = 0x801D5BF8;
				Dispatcher.Call(c, m, 0x801D56C0);
			}
			c.RA = 0x801D5C00;
			GetSideToPlayer_dai(c, m);
			c.V0 = (UInt32)(c.V0 & 0x1);
			c.V1 = mem.ReadU16(c.S1 + 0x14);
			c.V0 = (UInt32)(c.V0 ^ 0x1);
			if (c.V0 != c.V1) {
				c.A0 = 0x5;
				c.RA = 0x801D5C1C;
				Dispatcher.Call(c, m, 0x801D56C0);
			}
			c.V0 = (UInt32)(Int16)mem.ReadU16(c.S1 + 0x80);
			if (c.V0 != 0) {
				c.V1 = c.V0;
				goto L_CountDown;
			}
			c.V1 = c.V0;
		// Shared tail for both chase blocks once 0x80 is zero: a value under 0x50 calls 0x801D56C0
		// with 5.
		L_ChaseTimerDone:
			c.RA = 0x801D5C34;
			Dispatcher.Call(c, m, 0x801C96A0);
			c.V0 = (UInt32)((Int32)c.V0 < 0x50 ? 1 : 0);
		// V0 must already hold a 0-or-1 comparison result when this label is reached.
		L_CheckDistance:
			if (c.V0 == 0) {
				func_801D61C4(c, m);
				return;
			}
			c.A0 = 0x5;
			c.RA = 0x801D5C48;
			Dispatcher.Call(c, m, 0x801D56C0);
			func_801D61C4(c, m);
			return;
		L_CountDown:
			c.V0 = (UInt32)(c.V1 - 0x1);
			mem.WriteU16(c.S1 + 0x80, (UInt16)c.V0);
			func_801D61C4(c, m);
			return;
		L_801D5C5C:
			c.V1 = mem.ReadU16(c.S1 + 0x2E);
			c.V0 = 0x1;
			if (c.V1 == c.V0) {
				c.V0 = (UInt32)((Int32)c.V1 < 0x2 ? 1 : 0);
			} else {
				c.V0 = (UInt32)((Int32)c.V1 < 0x2 ? 1 : 0);
				if (c.V0 != 0) {
					if (c.V1 == 0) {
						c.A0 = 0x2;
					} else {
						c.A0 = 0x2;
						func_801D61C4(c, m);
						return;
					}
				} else {
					c.V0 = 0x2;
					if (c.V1 == c.V0) {
						// Substep 2 summons the spirit and substep 3 picks the next attack. Any
						// other value above 1 only calls func_801D61C4.
						c.V0 = 0x3;
						goto L_SummonSpirit;
					}
					c.V0 = 0x3;
					if (c.V1 == c.V0) goto L_NextAttack;
					func_801D61C4(c, m);
					return;
				}
				c.A1 = 0;
				c.RA = 0x801D5CA8;
				HuntingGirlDrawSpirit_dai(c, m);
				c.V0 = mem.ReadU16(c.S1 + 0x2E);
				c.V0 = (UInt32)(c.V0 + 0x1);
				mem.WriteU16(c.S1 + 0x2E, (UInt16)c.V0);
			}
			c.A0 = 0x2;
			c.A1 = 0x1;
			c.RA = 0x801D5CC4;
			HuntingGirlDrawSpirit_dai(c, m);
			c.A0 = 0x80180000;
			c.A0 = (UInt32)(c.A0 + 0x21B0);
			c.RA = 0x801D5CD4;
			HuntingGirlDrawAttack_dai(c, m);
			if (c.V0 == 0) {
				func_801D61C4(c, m);
				return;
			}
			func_801D608C(c, m);
			return;
		L_SummonSpirit:
			c.A0 = 0x2;
			c.A1 = 0x2;
			c.RA = 0x801D5CF0;
			HuntingGirlDrawSpirit_dai(c, m);
			if (c.V0 == 0) {
				c.A0 = 0x72A;
				func_801D61C4(c, m);
				return;
			}
			// After a finished draw, byte 0x86 is set to 1 and 0x9C/0x9E are cleared. The list
			// cursor at 0x98 is reset to the head at 0x94, then 0x72A goes to the sound call.
			c.A0 = 0x72A;
			c.V1 = mem.ReadU32(c.S1 + 0x94);
			c.V0 = 0x1;
			mem.WriteU8(c.S1 + 0x86, (Byte)c.V0);
			mem.WriteU16(c.S1 + 0x9C, (UInt16)0);
			mem.WriteU16(c.S1 + 0x9E, (UInt16)0);
			mem.WriteU32(c.S1 + 0x98, c.V1);
			c.RA = 0x801D5D14;
			PlaySfxPositional_dai(c, m);
			func_801D608C(c, m);
			return;
		L_NextAttack:
			c.V0 = mem.ReadU8(c.S1 + 0x85);
			c.V0 = (UInt32)(c.V0 << 2);
			c.At = 0x80180000;
			c.At = (UInt32)(c.At + c.V0);
			c.A0 = mem.ReadU32(c.At + 0x2288);
			c.RA = 0x801D5D3C;
			HuntingGirlDrawAttack_dai(c, m);
			if (c.V0 == 0) {
				func_801D61C4(c, m);
				return;
			}
			c.V0 = mem.ReadU8(c.S1 + 0x85);
			c.V0 = (UInt32)(c.V0 + 0x1);
			mem.WriteU8(c.S1 + 0x85, (Byte)c.V0);
			c.V0 = mem.ReadU8(c.S1 + 0x85);
			// The index cycles 0, 1, 2, 0. When it reaches 3 it is cleared together with byte
			// 0x86.
			c.V0 = (UInt32)(c.V0 < 0x3 ? 1 : 0);
			if (c.V0 != 0) {
				mem.WriteU8(c.S1 + 0x86, (Byte)0);
			} else {
				mem.WriteU8(c.S1 + 0x86, (Byte)0);
				mem.WriteU8(c.S1 + 0x85, (Byte)0);
			}
		L_StepDone:
			c.A0 = 0x3;
			c.RA = 0x801D5D74;
			Dispatcher.Call(c, m, 0x801D56C0);
			func_801D61C4(c, m);
			return;
		L_801D5D7C:
			c.V1 = mem.ReadU16(c.S1 + 0x2E);
			if (c.V1 == 0) {
				c.V0 = 0x1;
			} else {
				c.V0 = 0x1;
				if (c.V1 == c.V0) goto L_FacePlayer;
				func_801D61C4(c, m);
				return;
			}
			// Both halfwords are sign-extended. If bit 0 of the word at 0x80072F2C is set, the
			// offset is the halfword at 0x800733DE plus A0. Otherwise it is the saved 0x90.
			c.V1 = (UInt32)(Int16)mem.ReadU16(c.S1 + 0x6);
			c.A0 = 0x80070000;
			c.A0 = (UInt32)(Int16)mem.ReadU16(c.A0 + 0x3092);
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU32(c.V0 + 0x2F2C);
			c.V0 = (UInt32)(c.V0 & 0x1);
			if (c.V0 == 0) {
				c.S3 = (UInt32)(c.V1 + c.A0);
			} else {
				c.S3 = (UInt32)(c.V1 + c.A0);
				c.V0 = 0x80070000;
				c.V0 = (UInt32)(Int16)mem.ReadU16(c.V0 + 0x33DE);
				c.V0 = (UInt32)(c.V0 + c.A0);
				goto L_ApplyOffset;
			}
			c.V0 = (UInt32)(Int16)mem.ReadU16(c.S1 + 0x90);
		L_ApplyOffset:
			c.S3 = (UInt32)(c.S3 - c.V0);
			if (c.S3 == 0) {
				func_801D608C(c, m);
				return;
			}
			if ((Int32)c.S3 > 0) {
				c.V0 = mem.ReadU16(c.S1 + 0x6);
				c.V0 = (UInt32)(c.V0 - 0x1);
				mem.WriteU16(c.S1 + 0x6, (UInt16)c.V0);
				func_801D61C4(c, m);
				return;
			}
			c.V0 = mem.ReadU16(c.S1 + 0x6);
			c.V0 = (UInt32)(c.V0 + 0x1);
			mem.WriteU16(c.S1 + 0x6, (UInt16)c.V0);
			func_801D61C4(c, m);
			return;
		L_FacePlayer:
			c.RA = 0x801D5E1C;
			GetSideToPlayer_dai(c, m);
			c.V0 = (UInt32)(c.V0 & 0x1);
			c.V1 = mem.ReadU16(c.S1 + 0x14);
			c.A3 = (UInt32)(c.V0 ^ 0x1);
			// When the facing flips, the halfword at 0x1E is negated before the new facing is
			// stored.
			if (c.A3 != c.V1) {
				c.V0 = mem.ReadU16(c.S1 + 0x1E);
				c.V0 = (UInt32)(0 - c.V0);
				mem.WriteU16(c.S1 + 0x1E, (UInt16)c.V0);
			}
			// The signed halfword at 0x8C is the step handed to SetStep_dai.
			c.A0 = (UInt32)(Int16)mem.ReadU16(c.S1 + 0x8C);
			mem.WriteU16(c.S1 + 0x14, (UInt16)c.A3);
			c.RA = 0x801D5E4C;
			SetStep_dai(c, m);
			func_801D61C4(c, m);
			return;
		L_801D5E54:
			c.V1 = mem.ReadU16(c.S1 + 0x2E);
			c.V0 = 0x1;
			if (c.V1 != c.V0) {
				c.V0 = (UInt32)((Int32)c.V1 < 0x2 ? 1 : 0);
				if (c.V0 != 0) {
					if (c.V1 != 0) {
						func_801D61C4(c, m);
						return;
					}
				} else {
					c.V0 = 0x2;
					if (c.V1 == c.V0) {
						c.A1 = 0x2;
						goto L_JumpSpiritFinish;
					}
					c.A1 = 0x2;
					func_801D61C4(c, m);
					return;
				}
				c.RA = 0x801D5E9C;
				Random_dai(c, m);
				// Bit 0 of the random value picks spirit 3 or 4. It is stored at 0x87 so later
				// frames reuse it.
				c.A3 = (UInt32)(c.V0 & 0x1);
				mem.WriteU8(c.S1 + 0x87, (Byte)c.A3);
				c.A0 = mem.ReadU8(c.S1 + 0x87);
				c.A1 = 0;
				c.A0 = (UInt32)(c.A0 + 0x3);
				c.RA = 0x801D5EB4;
				HuntingGirlDrawSpirit_dai(c, m);
				c.RA = 0x801D5EBC;
				GetSideToPlayer_dai(c, m);
				c.V0 = (UInt32)(c.V0 & 0x1);
				// Horizontal speed in 16.16 format: 0x18000 (+1.5) or 0xFFFE8000 (-1.5), depending
				// on the side bit.
				if (c.V0 != 0) {
					c.V0 = 0x10000;
				} else {
					c.V0 = 0x10000;
					c.V0 = 0xFFFE0000;
				}
				c.V0 = (UInt32)(c.V0 | 0x8000);
				mem.WriteU32(c.S1 + 0x8, c.V0);
				c.A1 = mem.ReadU32(c.S1 + 0x94);
				// The vertical speed at 0xC starts at 0xFFFD0000 (-3.0). Every list node's 0x32 is
				// reset to 8.
				c.V0 = 0xFFFD0000;
				mem.WriteU32(c.S1 + 0xC, c.V0);
				if (c.A1 == 0) {
					mem.WriteU8(c.S1 + 0x86, (Byte)0);
				} else {
					mem.WriteU8(c.S1 + 0x86, (Byte)0);
					c.V0 = 0x8;
					do {
						Interrupts.Poll(c, m);
						mem.WriteU16(c.A1 + 0x32, (UInt16)c.V0);
						c.A1 = mem.ReadU32(c.A1 + 0x0);
					} while (c.A1 != 0);
				}
				c.A0 = 0x72B;
				c.RA = 0x801D5F08;
				PlaySfxPositional_dai(c, m);
				c.V0 = mem.ReadU16(c.S1 + 0x2E);
				c.V0 = (UInt32)(c.V0 + 0x1);
				mem.WriteU16(c.S1 + 0x2E, (UInt16)c.V0);
			}
			c.A0 = mem.ReadU8(c.S1 + 0x87);
			c.A1 = 0x1;
			c.A0 = (UInt32)(c.A0 + 0x3);
			c.RA = 0x801D5F28;
			HuntingGirlDrawSpirit_dai(c, m);
			c.RA = 0x801D5F30;
			MoveEntity_dai(c, m);
			c.A0 = mem.ReadU32(c.S1 + 0x8);
			// The horizontal speed loses 1/32 of itself per frame. The +0x1F on negative values
			// makes the shift round toward zero. For example, 0x18000 becomes 0x17400.
			if ((Int32)c.A0 >= 0) {
				c.V0 = c.A0;
			} else {
				c.V0 = c.A0;
				c.V0 = (UInt32)(c.A0 + 0x1F);
			}
			c.V0 = (UInt32)((Int32)c.V0 >> 5);
			c.V1 = mem.ReadU32(c.S1 + 0xC);
			c.V0 = (UInt32)(c.A0 - c.V0);
			mem.WriteU32(c.S1 + 0x8, c.V0);
			c.V0 = 0x20000;
			// Gravity of 0x2000 per frame. Starting from -0x30000, the speed first exceeds 0x20000
			// on frame 41, which passes control to func_801D608C.
			c.V1 = (UInt32)(c.V1 + 0x2000);
			c.V0 = (UInt32)((Int32)c.V0 < (Int32)c.V1 ? 1 : 0);
			if (c.V0 == 0) {
				mem.WriteU32(c.S1 + 0xC, c.V1);
				func_801D61C4(c, m);
				return;
			}
			mem.WriteU32(c.S1 + 0xC, c.V1);
			func_801D608C(c, m);
			return;
		L_JumpSpiritFinish:
			c.A0 = mem.ReadU8(c.S1 + 0x87);
			// A1 is 2 from the branch above, so this finishes the chosen spirit. A nonzero result
			// calls 0x801D56C0 with 4.
			c.A0 = (UInt32)(c.A0 + 0x3);
			c.RA = 0x801D5F7C;
			HuntingGirlDrawSpirit_dai(c, m);
			if (c.V0 == 0) {
				func_801D61C4(c, m);
				return;
			}
			c.A0 = 0x4;
			c.RA = 0x801D5F8C;
			Dispatcher.Call(c, m, 0x801D56C0);
			func_801D61C4(c, m);
			return;
		L_801D5F94:
			c.V1 = mem.ReadU16(c.S1 + 0x2E);
			c.V0 = 0x1;
			if (c.V1 == c.V0) {
				c.V0 = (UInt32)((Int32)c.V1 < 0x2 ? 1 : 0);
			} else {
				c.V0 = (UInt32)((Int32)c.V1 < 0x2 ? 1 : 0);
				if (c.V0 != 0) {
					if (c.V1 == 0) {
						// S2 starts at the first of the three slots spawned earlier.
						c.S2 = (UInt32)(c.S1 + 0xBC);
					} else {
						c.S2 = (UInt32)(c.S1 + 0xBC);
						func_801D61C4(c, m);
						return;
					}
				} else {
					c.V0 = 0x2;
					if (c.V1 == c.V0) {
						c.V0 = 0x3;
						func_801D60A0(c, m);
						return;
					}
					c.V0 = 0x3;
					if (c.V1 == c.V0) {
						func_801D60D4(c, m);
						return;
					}
					func_801D61C4(c, m);
					return;
				}
				c.S0 = 0;
				// Each of those three slots is passed to 0x801C93A0 in turn.
				while (true) {
					Interrupts.Poll(c, m);
					c.A0 = c.S2;
					c.RA = 0x801D5FE4;
					Dispatcher.Call(c, m, 0x801C93A0);
					c.S0 = (UInt32)(c.S0 + 0x1);
					c.V0 = (UInt32)((Int32)c.S0 < 0x3 ? 1 : 0);
					if (c.V0 == 0) break;
					c.S2 = (UInt32)(c.S2 + 0xBC);
				}
				c.S2 = (UInt32)(c.S2 + 0xBC);
				c.A1 = mem.ReadU32(c.S1 + 0x94);
				mem.WriteU16(c.S1 + 0x3C, (UInt16)0);
				if (c.A1 == 0) {
					mem.WriteU8(c.S1 + 0x86, (Byte)0);
				} else {
					mem.WriteU8(c.S1 + 0x86, (Byte)0);
					c.V0 = 0x8;
					do {
						Interrupts.Poll(c, m);
						mem.WriteU16(c.A1 + 0x32, (UInt16)c.V0);
						c.A1 = mem.ReadU32(c.A1 + 0x0);
					} while (c.A1 != 0);
				}
				c.RA = 0x801D6024;
				Random_dai(c, m);
				c.A3 = (UInt32)(c.V0 & 0x1);
				mem.WriteU8(c.S1 + 0x87, (Byte)c.A3);
				c.A0 = mem.ReadU8(c.S1 + 0x87);
				c.A1 = 0;
				c.A0 = (UInt32)(c.A0 + 0x3);
				c.RA = 0x801D603C;
				HuntingGirlDrawSpirit_dai(c, m);
				c.A0 = 0x72C;
				// A straight vertical launch: horizontal speed 0, vertical speed -3.0, with 0x72C
				// passed to the sound call.
				c.V0 = 0xFFFD0000;
				mem.WriteU32(c.S1 + 0x8, 0);
				mem.WriteU32(c.S1 + 0xC, c.V0);
				c.RA = 0x801D6050;
				PlaySfxPositional_dai(c, m);
				c.V0 = mem.ReadU16(c.S1 + 0x2E);
				c.V0 = (UInt32)(c.V0 + 0x1);
				mem.WriteU16(c.S1 + 0x2E, (UInt16)c.V0);
			}
			c.A0 = mem.ReadU8(c.S1 + 0x87);
			c.A1 = 0x1;
			c.A0 = (UInt32)(c.A0 + 0x3);
			c.RA = 0x801D6070;
			HuntingGirlDrawSpirit_dai(c, m);
			c.RA = 0x801D6078;
			MoveEntity_dai(c, m);
			c.V0 = mem.ReadU32(c.S1 + 0xC);
			// Vertical speed rises by 0x2000 per frame. From -0x30000 it first becomes positive on
			// frame 25, when 0x801D6088 is called.
			c.V0 = (UInt32)(c.V0 + 0x2000);
			mem.WriteU32(c.S1 + 0xC, c.V0);
			if ((Int32)c.V0 <= 0) {
				func_801D61C4(c, m);
				return;
			}
			Dispatcher.Call(c, m, 0x801D6088);
		}
	}
}
