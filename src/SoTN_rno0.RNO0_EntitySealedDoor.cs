/*
 * Updates one entity per call on an emulated register context and memory, with S1 holding the
 * entity pointer taken from A0 throughout. The halfword at entity+44 is a state index that picks a
 * handler through a jump table. The handlers set up the entity and a linked chain of 52-byte
 * records, check player contact and side, and swing an angle at entity+132 between 2048, 3072 and
 * 4096 in steps of 32. They also write shared words at fixed global offsets. After the state code,
 * a common tail rebuilds record positions and color bytes from that angle, pulses entity+22, and
 * writes four halfwords into a global grid. RA, FP and S0–S7 are saved in a 64-byte stack frame
 * and restored at epilogue.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
	public static partial class SoTN_rno0
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO0_EntitySealedDoor(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			// Reserves a 64-byte frame. Offsets 24 to 60 hold the saved registers, and offset 16
			// is used later as a scratch slot for an angle test.
			c.SP -= 64;
			mem.WriteU32(c.SP + 28, c.S1);
			// S1 keeps the entity pointer for the whole call. Its old value is saved on the line
			// above, so the order of these two lines matters.
			c.S1 = (uint)((c.A0));
			mem.WriteU32(c.SP + 60, c.RA);
			mem.WriteU32(c.SP + 56, c.FP);
			mem.WriteU32(c.SP + 52, c.S7);
			mem.WriteU32(c.SP + 48, c.S6);
			mem.WriteU32(c.SP + 44, c.S5);
			mem.WriteU32(c.SP + 40, c.S4);
			mem.WriteU32(c.SP + 36, c.S3);
			mem.WriteU32(c.SP + 32, c.S2);
			mem.WriteU32(c.SP + 24, c.S0);
			// Indexes 6 and above skip the jump table and go straight to the common tail, with V1
			// still holding the index.
			c.V1 = mem.ReadU16((c.S1 + 44));
			c.V0 = (uint)(((c.V1 < 6))?1:0);
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
			}
			else
			{
				c.V0 = c.V1 << 2;
				// Table entries are four bytes each, so index 3 reads the word 12 bytes past the
				// table start. The loaded address is then matched against the six known handler
				// addresses.
				c.At = 2149253120u;
				c.At = (uint)(c.At + c.V0);
				c.V0 = mem.ReadU32((c.At + 25096));
				uint target = c.V0;
				if (target == 2149394800u) goto case_init;
				if (target == 2149395644u) goto case_closed;
				if (target == 2149396256u) goto case_opening;
				if (target == 2149396432u) goto case_wait_open;
				if (target == 2149396516u) goto case_closing_start;
				if (target == 2149396620u) goto case_closing;
				// An entry that matches no known handler is run through Dispatcher.Call, and the
				// method returns at once, skipping both the common tail and the register restore.
				Dispatcher.Call(c, m, c.V0);
				return;

			// First state: fills the entity from a fixed data block through RNO0_InitializeEntity,
			// then places it and builds its record chain.
			case_init:
				c.A0 = 2149056512u;
				c.A0 = (uint)(c.A0 + 2736);
				c.RA = 2149394816u;
				RNO0_InitializeEntity(c, m);
				c.V0 = 1;
				// entity+86 starts at 1. Later it chooses the last record's +50 value and which
				// half of the halfword table row the tail writes.
				mem.WriteU16((c.S1 + 84), 0);
				mem.WriteU16((c.S1 + 86), (ushort)(c.V0));
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU16((c.V1 + 13308));
				c.V0 = 601;
				// 601 is the base value of entity+22. The tail adds 0 to 3 to it on each call.
				mem.WriteU16((c.S1 + 22), (ushort)(c.V0));
				c.V0 = mem.ReadU16((c.S1 + 6));
				mem.WriteU16((c.S1 + 20), 0);
				c.V1 = c.V1 - 32;
				mem.WriteU16((c.S1 + 36), (ushort)(c.V1));
				c.V1 = mem.ReadU16((c.S1 + 48));
				// The y at entity+6 is raised by 31 in both branches. Only the value written to
				// entity+134 depends on the branch.
				c.V0 = c.V0 + 31;
				c.V1 = c.V1 & 0x100;
				if (c.V1 == 0)
				{
					mem.WriteU16((c.S1 + 6), (ushort)(c.V0));
				}
				else
				{
					mem.WriteU16((c.S1 + 6), (ushort)(c.V0));
					// Bit 0x100 of entity+48 picks the sign: set gives -4 and clear gives 4. The
					// value is stored at entity+134 and added to x, so x 200 becomes 196 with the
					// bit set or 204 with it clear, because only the low 16 bits are kept.
					c.V0 = 0xfffffffc;
					goto set_step;
				}
				c.V0 = 4;
			set_step:
				mem.WriteU16((c.S1 + 134), (ushort)(c.V0));
				c.V0 = mem.ReadU16((c.S1 + 2));
				c.V1 = mem.ReadU16((c.S1 + 134));
				c.A0 = 4;
				c.V0 = c.V0 + c.V1;
				mem.WriteU16((c.S1 + 2), (ushort)(c.V0));
				c.V0 = 2147745792u;
				// A function pointer from a global table is called with A0 = 4 and A1 = 4. Its
				// result is sign-extended from 16 bits and kept at entity+100 as the index of the
				// first record.
				c.V0 = mem.ReadU32((c.V0 - 14408));
				c.A1 = 4;
				c.RA = 2149394936u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V1 = uint.MaxValue;
				// A result of -1 destroys the entity and ends the call without running the common
				// tail.
				if (c.V0 != c.V1)
				{
					mem.WriteU32((c.S1 + 100), c.V0);
				}
				else
				{
					mem.WriteU32((c.S1 + 100), c.V0);
					c.A0 = c.S1;
					c.RA = 2149394964u;
					DestroyEntity_rno0(c, m);
					goto epilogue;
				}
				c.V1 = mem.ReadU32((c.S1 + 100));
				c.T1 = 2149056512u;
				c.T1 = (uint)(c.T1 + 13260);
				// Turns the index into a record address: ((v*3)*4 + v)*4 = 52*v, so index 2 lands
				// 104 bytes past the table base. The same sequence repeats wherever the chain is
				// walked.
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = (uint)(c.V1 + 28652);
				c.S0 = (uint)(c.V0 + c.V1);
				c.V0 = mem.ReadU32((c.S1 + 52));
				c.V1 = 0x00800000u;
				c.V0 = c.V0 | c.V1;
				c.V1 = mem.ReadU16((c.S1 + 6));
				c.S2 = 0;
				mem.WriteU32((c.S1 + 52), c.V0);
				c.V0 = mem.ReadU32(c.S0);
				// The first word of each record links to the next one. The loop stops once the
				// newly reached record has a zero link, so the last record is left to the fixed
				// setup after the loop.
				if (c.V0 == 0)
				{
					c.T0 = c.V1 - 31;
				}
				else
				{
					// With y already raised by 31, T0 equals the y read on entry and A3 is 62
					// more. These become the two y values written at +10/+22 and +34/+46.
					c.T0 = c.V1 - 31;
					c.A3 = c.V1 + 31;
					c.T2 = 127;
					// T1 walks a byte table at 8 bytes per record, and A2 = T1 + 7 points at the
					// last of those 8 bytes. The reads at T1 and A2-6 to A2 supply the eight bytes
					// copied to offsets 12, 24, 36, 48, 13, 25, 37 and 49.
					c.A2 = c.T1 + 7;
					while (true)
					{
						Interrupts.Poll(c, m);
						c.V0 = mem.ReadU8((c.T1));
						mem.WriteU8((c.S0 + 12), (byte)(c.V0));
						c.V0 = mem.ReadU8((c.A2 - 6));
						mem.WriteU8((c.S0 + 24), (byte)(c.V0));
						c.V0 = mem.ReadU8((c.A2 - 5));
						mem.WriteU8((c.S0 + 36), (byte)(c.V0));
						c.V0 = mem.ReadU8((c.A2 - 4));
						mem.WriteU8((c.S0 + 48), (byte)(c.V0));
						c.V0 = mem.ReadU8((c.A2 - 3));
						mem.WriteU8((c.S0 + 13), (byte)(c.V0));
						c.V0 = mem.ReadU8((c.A2 - 2));
						mem.WriteU8((c.S0 + 25), (byte)(c.V0));
						c.V0 = mem.ReadU8((c.A2 - 1));
						mem.WriteU8((c.S0 + 37), (byte)(c.V0));
						c.V1 = mem.ReadU8((c.A2));
						c.V0 = 21;
						mem.WriteU16((c.S0 + 26), (ushort)(c.V0));
						c.V0 = 600;
						mem.WriteU16((c.S0 + 14), (ushort)(c.V0));
						mem.WriteU8((c.S0 + 49), (byte)(c.V1));
						c.V0 = 2147942400u;
						c.V0 = mem.ReadU16((c.V0 + 13308));
						mem.WriteU16((c.S0 + 22), (ushort)(c.T0));
						mem.WriteU16((c.S0 + 10), (ushort)(c.T0));
						mem.WriteU16((c.S0 + 46), (ushort)(c.A3));
						mem.WriteU16((c.S0 + 34), (ushort)(c.A3));
						c.V0 = c.V0 - 32;
						if (c.S2 != 0)
						{
							mem.WriteU16((c.S0 + 38), (ushort)(c.V0));
						}
						else
						{
							mem.WriteU16((c.S0 + 38), (ushort)(c.V0));
							mem.WriteU16((c.S0 + 22), (ushort)(c.T0));
							mem.WriteU16((c.S0 + 10), (ushort)(c.T0));
							mem.WriteU16((c.S0 + 46), (ushort)(c.A3));
							mem.WriteU16((c.S0 + 34), (ushort)(c.A3));
						}
						// Bytes 4 to 6 are set to 127. The whole word at +4 is then copied to +16,
						// +28 and +40, so all four words share those three bytes.
						mem.WriteU8((c.S0 + 5), (byte)(c.T2));
						mem.WriteU8((c.S0 + 6), (byte)(c.T2));
						mem.WriteU8((c.S0 + 4), (byte)(c.T2));
						c.V1 = mem.ReadU32((c.S0 + 4));
						c.A0 = mem.ReadU32((c.S0 + 4));
						c.A1 = mem.ReadU32((c.S0 + 4));
						c.V0 = 6;
						// +50 starts at 6 for each record. Bit 8 is added to record 2 when bit
						// 0x100 of entity+48 is clear, or to record 1 when it is set.
						mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
						c.V0 = 2;
						mem.WriteU32((c.S0 + 16), c.V1);
						mem.WriteU32((c.S0 + 28), c.A0);
						if (c.S2 != c.V0)
						{
							mem.WriteU32((c.S0 + 40), c.A1);
						}
						else
						{
							mem.WriteU32((c.S0 + 40), c.A1);
							c.V0 = mem.ReadU16((c.S1 + 48));
							c.V0 = c.V0 & 0x100;
							if (c.V0 != 0)
							{
								c.V0 = 1;
								goto check_second;
							}
							c.V0 = 1;
							c.V0 = mem.ReadU16((c.S0 + 50));
							c.V0 = c.V0 | 8;
							mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
						}
						c.V0 = 1;
					check_second:
						if (c.S2 != c.V0)
						{
							c.A2 = c.A2 + 8;
						}
						else
						{
							c.A2 = c.A2 + 8;
							c.V0 = mem.ReadU16((c.S1 + 48));
							c.V0 = c.V0 & 0x100;
							if (c.V0 != 0)
							{
								c.V0 = mem.ReadU16((c.S0 + 50));
								c.V0 = c.V0 | 8;
								mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
							}
						}
						// S2 counts records. T1 and A2 both move 8 bytes, so the next record reads
						// the next row of the byte table.
						c.S2 = c.S2 + 1;
						c.S0 = mem.ReadU32((c.S0));
						c.V0 = mem.ReadU32((c.S0));
						if (c.V0 == 0)
						{
							break;
						}
						c.T1 = c.T1 + 8;
					}
					c.T1 = c.T1 + 8;
				}
				// The last record gets fixed bytes instead of table values. Its x runs from entity
				// x-8 to x+8, its y from entity y-36 to y+36, +38 is set to 170 and +50 to 51.
				c.V0 = 21;
				mem.WriteU16((c.S0 + 26), (ushort)(c.V0));
				c.V1 = mem.ReadU16((c.S1 + 22));
				c.V0 = 64;
				mem.WriteU8((c.S0 + 36), (byte)(c.V0));
				mem.WriteU8((c.S0 + 12), (byte)(c.V0));
				c.V0 = 80;
				mem.WriteU8((c.S0 + 48), (byte)(c.V0));
				mem.WriteU8((c.S0 + 24), (byte)(c.V0));
				c.V0 = 72;
				mem.WriteU8((c.S0 + 25), (byte)0);
				mem.WriteU8((c.S0 + 13), (byte)0);
				mem.WriteU8((c.S0 + 49), (byte)(c.V0));
				mem.WriteU8((c.S0 + 37), (byte)(c.V0));
				mem.WriteU16((c.S0 + 14), (ushort)(c.V1));
				c.V0 = mem.ReadU16((c.S1 + 2));
				c.V0 = c.V0 - 8;
				mem.WriteU16((c.S0 + 32), (ushort)(c.V0));
				mem.WriteU16((c.S0 + 8), (ushort)(c.V0));
				c.V0 = mem.ReadU16((c.S1 + 2));
				c.V0 = c.V0 + 8;
				mem.WriteU16((c.S0 + 44), (ushort)(c.V0));
				mem.WriteU16((c.S0 + 20), (ushort)(c.V0));
				c.V0 = mem.ReadU16((c.S1 + 6));
				c.A0 = c.S1;
				c.V0 = c.V0 - 36;
				mem.WriteU16((c.S0 + 22), (ushort)(c.V0));
				mem.WriteU16((c.S0 + 10), (ushort)(c.V0));
				c.V1 = mem.ReadU16((c.S1 + 6));
				c.V0 = 170;
				mem.WriteU16((c.S0 + 38), (ushort)(c.V0));
				c.V0 = 51;
				mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
				c.V1 = c.V1 + 36;
				mem.WriteU16((c.S0 + 46), (ushort)(c.V1));
				mem.WriteU16((c.S0 + 34), (ushort)(c.V1));
				c.RA = 2149395548u;
				// The routine at this fixed address is called with the entity in A0. A zero result
				// sends init into the contact check of case_closed within the same call. A nonzero
				// result sets the angle and stores state index 4.
				Dispatcher.Call(c, m, 2149394588u);
				if (c.V0 == 0)
				{
					c.A0 = c.S1;
					goto check_collision;
				}
				c.A0 = c.S1;
				c.V0 = mem.ReadU16((c.S1 + 48));
				c.V0 = c.V0 & 0x100;
				// The angle at entity+132 becomes 2048 when bit 0x100 is set and 4096 when it is
				// clear. The same bit sets the swing direction in every later state.
				if (c.V0 != 0)
				{
					c.V0 = 2048;
				}
				else
				{
					c.V0 = 2048;
					c.V0 = mem.ReadU16((c.S1 + 48));
					c.V1 = 4096;
					c.V0 = c.V0 & 0x100;
					if (c.V0 == 0)
					{
						mem.WriteU16((c.S1 + 132), (ushort)(c.V1));
						goto angle_stored;
					}
					mem.WriteU16((c.S1 + 132), (ushort)(c.V1));
					c.V0 = 2048;
				}
				mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
			angle_stored:
				c.V0 = 24;
				c.At = 2147942400u;
				// Shared words: the one at +12028 gets 24, and those at +13284 and +12020 get 0.
				// Later states rewrite +12020 and +12028.
				mem.WriteU32((c.At + 12028), c.V0);
				c.V0 = 4;
				c.At = 2147942400u;
				mem.WriteU32((c.At + 13284), 0);
				c.At = 2147942400u;
				mem.WriteU32((c.At + 12020), 0);
				mem.WriteU16((c.S1 + 86), 0);
				goto store_step;

			// Reached from the table, or from init with A0 already set. It checks player contact
			// using arguments 8, 32 and 5, then forces the angle to 3072.
			case_closed:
				c.A0 = c.S1;
			check_collision:
				c.A1 = 8;
				c.A2 = 32;
				c.A3 = 5;
				c.RA = 2149395664u;
				RNO0_GetPlayerCollisionWith(c, m);
				c.V1 = mem.ReadU32((c.S1 + 100));
				c.V0 = 3072;
				mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = (uint)(c.V1 + 28652);
				c.S0 = (uint)(c.V0 + c.V1);
				c.V0 = mem.ReadU32((c.S0));
				// Record 0 gets +50 = 6, and each later record before the last gets bit 8 added.
				// This loop uses the same stop rule as init, and the last record gets 51 after it.
				if (c.V0 == 0)
				{
					c.S2 = 0;
				}
				else
				{
					c.S2 = 0;
					c.V1 = 6;
					while (true)
					{
						Interrupts.Poll(c, m);
						if (c.S2 != 0)
						{
							c.V0 = mem.ReadU16((c.S0 + 50));
							c.V0 = c.V0 | 8;
							mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
						}
						else
						{
							mem.WriteU16((c.S0 + 50), (ushort)(c.V1));
						}
						c.S0 = mem.ReadU32((c.S0));
						c.V0 = mem.ReadU32((c.S0));
						if (c.V0 == 0)
						{
							break;
						}
						c.S2 = c.S2 + 1;
					}
					c.S2 = c.S2 + 1;
				}
				c.V0 = 51;
				mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
				c.S0 = 2147942400u;
				// The halfword at +13292 is compared with RNO0_GetSideToPlayer's result, and a
				// match leaves the state unchanged. S0 is reused here, so it no longer points into
				// the chain.
				c.S0 = mem.ReadU16((c.S0 + 13292));
				c.RA = 2149395808u;
				RNO0_GetSideToPlayer(c, m);
				if (c.S0 == c.V0)
				{
					c.V0 = 25;
					goto step_done;
				}
				c.V0 = 25;
				c.V1 = 2147942400u;
				// If there is no match, the halfword at +13316 decides. A value of 1 goes to
				// try_open. A value of 25 also does, but only when the word read below is nonzero.
				// Any other value keeps the state.
				c.V1 = mem.ReadU16((c.V1 + 13316));
				if (c.V1 != c.V0)
				{
					c.V0 = 1;
				}
				else
				{
					c.V0 = 1;
					c.V0 = 2147745792u;
					c.V0 = mem.ReadU32((c.V0 - 13920));
					if (c.V0 != 0)
					{
						c.V0 = 1;
						goto try_open;
					}
					c.V0 = 1;
				}
				if (c.V1 != c.V0)
				{
					goto step_done;
				}
			try_open:
				c.A0 = c.S1;
				c.RA = 2149395872u;
				// The same fixed routine must return nonzero here, or the state stays as it is.
				Dispatcher.Call(c, m, 2149394588u);
				if (c.V0 == 0)
				{
					goto step_done;
				}
				c.V0 = 2148073472u;
				// Bit 2 of a global byte splits the outcome. With the bit clear, at most one extra
				// entity is spawned: entity+137 latches after the first spawn, and a failed
				// RNO0_AllocEntity leaves the latch clear so the next call tries again.
				c.V0 = mem.ReadU8((c.V0 + 31092));
				c.V0 = c.V0 & 2;
				if (c.V0 == 0)
				{
					c.V0 = mem.ReadU8((c.S1 + 137));
					if (c.V0 != 0)
					{
						goto step_done;
					}
					c.A0 = 2148007936u;
					c.A0 = c.A0 - 10152;
					c.A1 = c.A0 + 6016;
					c.RA = 2149395936u;
					RNO0_AllocEntity(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0)
					{
						c.A0 = 14;
						goto step_done;
					}
					c.A0 = 14;
					c.A1 = c.S0;
					c.V0 = 1;
					mem.WriteU8((c.S1 + 137), (byte)(c.V0));
					c.RA = 2149395964u;
					// The new entity is built from this one with 14 in A0. It is then given x 128,
					// y 176 and a fixed pointer at +124.
					RNO0_CreateEntityFromCurrentEntity(c, m);
					c.V0 = 128;
					mem.WriteU16((c.S0 + 2), (ushort)(c.V0));
					c.V0 = 176;
					mem.WriteU16((c.S0 + 6), (ushort)(c.V0));
					c.V0 = 2149056512u;
					c.V0 = (uint)(c.V0 + 13348);
					mem.WriteU32((c.S0 + 124), c.V0);
					goto step_done;
				}
				// With the bit set, bit 8 of +50 is cleared on record 0, on record 1 when bit
				// 0x100 is clear, or on record 2 when it is set. This loop stops when the link
				// itself is zero, so it also visits the last record.
				c.V0 = mem.ReadU32((c.S1 + 100));
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V0 = 2148007936u;
				c.V0 = (uint)(c.V0 + 28652);
				c.S0 = (uint)(c.V1 + c.V0);
				if (c.S0 == 0)
				{
					c.S2 = 0;
				}
				else
				{
					c.S2 = 0;
					c.A0 = 1;
					c.V1 = 2;
					while (true)
					{
						Interrupts.Poll(c, m);
						if (c.S2 == c.A0)
						{
							c.V0 = mem.ReadU16((c.S1 + 48));
							c.V0 = c.V0 & 0x100;
							if (c.V0 == 0)
							{
								c.V0 = mem.ReadU16((c.S0 + 50));
								c.V0 = c.V0 & 0xfff7;
								mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
							}
						}
						if (c.S2 == c.V1)
						{
							c.V0 = mem.ReadU16((c.S1 + 48));
							c.V0 = c.V0 & 0x100;
							if (c.V0 != 0)
							{
								c.V0 = mem.ReadU16((c.S0 + 50));
								c.V0 = c.V0 & 0xfff7;
								mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
							}
						}
						if (c.S2 == 0)
						{
							c.V0 = mem.ReadU16((c.S0 + 50));
							c.V0 = c.V0 & 0xfff7;
							mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
						}
						c.S0 = mem.ReadU32((c.S0));
						if (c.S0 == 0)
						{
							break;
						}
						c.S2 = c.S2 + 1;
					}
					c.S2 = c.S2 + 1;
				}
				c.V0 = 2;
				mem.WriteU16((c.S1 + 86), 0);
				c.At = 2147942400u;
				mem.WriteU32((c.At + 12020), 0);
				c.At = 2147942400u;
				mem.WriteU32((c.At + 12028), c.V0);
				c.RA = 2149396212u;
				RNO0_GetSideToPlayer(c, m);
				// entity+136 stores the low bit of RNO0_GetSideToPlayer's result inverted, so 0
				// becomes 1 and 1 becomes 0. Later states use it to choose 32768 or 8192 for
				// +12020.
				c.V0 = c.V0 & 1;
				c.V0 = c.V0 ^ 1;
				mem.WriteU8((c.S1 + 136), (byte)(c.V0));
				c.V0 = 2147745792u;
				c.V0 = mem.ReadU32((c.V0 - 14372));
				// A function pointer from the global table is called with A0 = 1602, then the
				// state index goes up by one.
				c.A0 = 1602;
				c.RA = 2149396244u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = mem.ReadU16((c.S1 + 44));
				c.V0 = c.V0 + 1;
				goto store_step;

			// On each call, writes 0 and 24 into the shared words, then moves the angle 32 toward
			// 4096 (bit clear) or 2048 (bit set). Starting from 3072, either direction takes 32
			// calls.
			case_opening:
				c.V0 = 24;
				c.At = 2147942400u;
				mem.WriteU32((c.At + 12020), 0);
				c.At = 2147942400u;
				mem.WriteU32((c.At + 12028), c.V0);
				c.V0 = mem.ReadU16((c.S1 + 48));
				c.V0 = c.V0 & 0x100;
				if (c.V0 == 0)
				{
					c.V0 = mem.ReadU16((c.S1 + 132));
					c.V0 = c.V0 + 32;
					mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					// Any overshoot past 4096 is clamped to 4096, so the equality test below is
					// sure to see the end and advance the state.
					c.V0 = (uint)(((int)c.V0 < 4096)?1:0);
					if (c.V0 != 0)
					{
						c.V0 = 4096;
					}
					else
					{
						c.V0 = 4096;
						mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
					}
					c.V1 = (uint)((short)mem.ReadU16((c.S1 + 132)));
					c.V0 = 4096;
					if (c.V1 != c.V0)
					{
						goto step_done;
					}
					c.V0 = mem.ReadU16((c.S1 + 44));
					c.V0 = c.V0 + 1;
					goto store_step;
				}
				c.V0 = mem.ReadU16((c.S1 + 132));
				c.V0 = c.V0 - 32;
				mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				// When swinging down, results at or below 2048 clamp to 2048.
				c.V0 = (uint)(((int)c.V0 < 2049)?1:0);
				if (c.V0 == 0)
				{
					c.V0 = 2048;
				}
				else
				{
					c.V0 = 2048;
					mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
				}
				c.V1 = (uint)((short)mem.ReadU16((c.S1 + 132)));
				c.V0 = 2048;
				if (c.V1 != c.V0)
				{
					goto step_done;
				}
				c.V0 = mem.ReadU16((c.S1 + 44));
				c.V0 = c.V0 + 1;
				goto store_step;

			// While the signed word at +12028 is 4 or more, the method jumps to epilogue without
			// running the common tail. Below 4, +12020 gets 32768 if entity+136 is set or 8192 if
			// not, +12028 becomes 3, and the state advances.
			case_wait_open:
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32((c.V0 + 12028));
				c.V0 = (uint)(((int)c.V0 < 4)?1:0);
				if (c.V0 == 0)
				{
					goto epilogue;
				}
				c.V0 = mem.ReadU8((c.S1 + 136));
				if (c.V0 != 0)
				{
					c.V0 = 32768;
				}
				else
				{
					c.V0 = 8192;
				}
				c.At = 2147942400u;
				mem.WriteU32((c.At + 12020), c.V0);
				c.V0 = 3;
				c.At = 2147942400u;
				mem.WriteU32((c.At + 12028), c.V0);
				c.V0 = mem.ReadU16((c.S1 + 44));
				c.V0 = c.V0 + 1;
				goto store_step;

			// Makes the same 32768 or 8192 choice for +12020 and sets +12028 to 4 on every call.
			// While the fixed routine returns nonzero the state holds. Once it returns zero, the
			// 1602 call repeats, the state advances, and +12028 is cleared through the address
			// kept in S0.
			case_closing_start:
				c.V0 = mem.ReadU8((c.S1 + 136));
				if (c.V0 != 0)
				{
					c.V0 = 32768;
				}
				else
				{
					c.V0 = 32768;
					c.V0 = 8192;
				}
				c.At = 2147942400u;
				mem.WriteU32((c.At + 12020), c.V0);
				c.S0 = 2147942400u;
				c.S0 = c.S0 + 12028;
				c.V0 = 4;
				mem.WriteU32((c.S0), c.V0);
				c.A0 = c.S1;
				c.RA = 2149396568u;
				Dispatcher.Call(c, m, 2149394588u);
				if (c.V0 != 0)
				{
					goto step_done;
				}
				c.V0 = 2147745792u;
				c.V0 = mem.ReadU32((c.V0 - 14372));
				c.A0 = 1602;
				c.RA = 2149396596u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = mem.ReadU16((c.S1 + 44));
				c.V0 = c.V0 + 1;
				mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
				mem.WriteU32((c.S0), 0);
				goto step_done;

			// Sets the shared words to 0 and 4, then moves the angle 32 per call back toward 3072
			// from either side. For example, starting from 4096 it takes 32 calls.
			case_closing:
				c.V0 = 4;
				c.At = 2147942400u;
				mem.WriteU32((c.At + 12020), 0);
				c.At = 2147942400u;
				mem.WriteU32((c.At + 12028), c.V0);
				c.V0 = mem.ReadU16((c.S1 + 48));
				c.V0 = c.V0 & 0x100;
				if (c.V0 == 0)
				{
					c.V0 = mem.ReadU16((c.S1 + 132));
					c.V0 = c.V0 - 32;
					mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					// When swinging down, results of 3073 or more are kept, and anything at or
					// below 3072 clamps to 3072.
					c.V0 = (uint)(((int)c.V0 < 3073)?1:0);
					if (c.V0 == 0)
					{
						c.V0 = 3072;
						goto check_closed;
					}
					c.V0 = 3072;
				}
				else
				{
					c.V0 = mem.ReadU16((c.S1 + 132));
					c.V0 = c.V0 + 32;
					mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					// When swinging up from 2048, results under 3072 are kept, and anything higher
					// clamps to 3072.
					c.V0 = (uint)(((int)c.V0 < 3072)?1:0);
					if (c.V0 != 0)
					{
						c.V0 = 3072;
						goto check_closed;
					}
					c.V0 = 3072;
				}
				mem.WriteU16((c.S1 + 132), (ushort)(c.V0));
			check_closed:
				c.V1 = (uint)((short)mem.ReadU16((c.S1 + 132)));
				c.V0 = 3072;
				if (c.V1 != c.V0)
				{
					goto step_done;
				}
				// At 3072, bit 8 of +50 is set on every record through the last, except record 0
				// when bit 0x1000 of entity+48 is set. entity+86 then returns to 1 and the state
				// index is set to 1.
				c.V0 = mem.ReadU32((c.S1 + 100));
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V0 = 2148007936u;
				c.V0 = (uint)(c.V0 + 28652);
				c.S0 = (uint)(c.V1 + c.V0);
				if (c.S0 == 0)
				{
					c.S2 = 0;
				}
				else
				{
					c.S2 = 0;
					while (true)
					{
						Interrupts.Poll(c, m);
						c.V0 = mem.ReadU16((c.S1 + 48));
						c.V0 = c.V0 & 0x1000;
						if (c.V0 == 0 || c.S2 != 0)
						{
							c.V0 = mem.ReadU16((c.S0 + 50));
							c.V0 = c.V0 | 8;
							mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
						}
						c.S0 = mem.ReadU32((c.S0));
						if (c.S0 == 0)
						{
							break;
						}
						c.S2 = c.S2 + 1;
					}
					c.S2 = c.S2 + 1;
				}
				c.V0 = 1;
				mem.WriteU16((c.S1 + 86), (ushort)(c.V0));
			// Every handler that changes the index passes through here, and step_done reloads the
			// index into V1 for the tail.
			store_step:
				mem.WriteU16((c.S1 + 44), (ushort)(c.V0));
			step_done:
				c.V1 = mem.ReadU16((c.S1 + 44));
			}
			// For any index other than 1, the tail calls two function pointers from the global
			// table, first with (1, 32) and then with (1, 1).
			c.V0 = 1;
			if (c.V1 == c.V0)
			{
				c.A0 = 1;
			}
			else
			{
				c.A0 = 1;
				c.V0 = 2147745792u;
				c.V0 = mem.ReadU32((c.V0 - 14304));
				c.A1 = 32;
				c.RA = 2149396916u;
				Dispatcher.Call(c, m, c.V0);
				c.A0 = 1;
				c.V0 = 2147745792u;
				c.V0 = mem.ReadU32((c.V0 - 14300));
				c.A1 = 1;
				c.RA = 2149396940u;
				Dispatcher.Call(c, m, c.V0);
			}
			c.A0 = mem.ReadU16((c.S1 + 2));
			c.V1 = mem.ReadU16((c.S1 + 134));
			c.V0 = mem.ReadU16((c.S1 + 48));
			c.V0 = c.V0 & 0x100;
			// S4 is entity x minus entity+134, then +1 when bit 0x100 is clear or -1 when it is
			// set. For example, x 204 with +134 = 4 gives 201, and x 196 with +134 = -4 gives 199.
			if (c.V0 == 0)
			{
				c.A0 = c.A0 - c.V1;
			}
			else
			{
				c.A0 = c.A0 - c.V1;
				c.S4 = c.A0 - 1;
				goto base_x_set;
			}
			c.S4 = c.A0 + 1;
		base_x_set:
			c.V1 = mem.ReadU32((c.S1 + 100));
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = (uint)(c.V1 + 28652);
			c.S0 = (uint)(c.V0 + c.V1);
			c.V0 = mem.ReadU32((c.S0));
			// S3 is the signed angle. T3 (angle below 3585) is stored in the stack slot at SP+16
			// and reloaded after the rcos and rsin calls.
			c.V1 = mem.ReadU16((c.S1 + 132));
			if (c.V0 == 0)
			{
				c.S2 = 0;
			}
			else
			{
				c.S2 = 0;
				c.V0 = c.V1 << 16;
				c.S3 = (uint)((int)c.V0 >> 16);
				c.T3 = (uint)(((int)c.S3 < 3585)?1:0);
				mem.WriteU32((c.SP + 16), c.T3);
				c.V0 = c.V1 & 1023;
				// FP is bits 4 to 9 of the angle, a value from 0 to 63; for example, 3584 gives
				// 512 >> 4 = 32. S6 holds FP and S5 holds FP + 63.
				c.FP = c.V0 >> 4;
				c.S6 = c.FP;
				c.S5 = c.FP + 63;
				// Walks the chain with the init stop rule, so the last record is handled after the
				// loop. Any record whose +50 has bit 8 set is skipped untouched.
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16((c.S0 + 50));
					c.V0 = c.V0 & 8;
					if (c.V0 == 0)
					{
						c.V0 = mem.ReadU16((c.S1 + 48));
						c.V0 = c.V0 & 0x100;
						if (c.V0 == 0)
						{
							// Record 0 with the bit clear: +8/+32 = S4 + 2*(rcos(angle) >> 8),
							// which is kept in S7 for later records. +20/+44 is that value minus
							// (3*(rsin(angle) >> 4)) >> 7. If rcos returns 4096, +8 sits 32 past
							// S4.
							if (c.S2 != 0)
							{
								c.V0 = 4096;
							}
							else
							{
								c.V0 = 4096;
								c.A0 = c.S3;
								c.RA = 2149397124u;
								SoTN_main.rcos(c, m);
								c.V0 = (uint)((int)c.V0 >> 8);
								c.V0 = c.V0 << 1;
								c.V0 = c.S4 + c.V0;
								c.S7 = c.V0;
								c.A0 = c.S3;
								mem.WriteU16((c.S0 + 32), (ushort)(c.S7));
								mem.WriteU16((c.S0 + 8), (ushort)(c.S7));
								c.RA = 2149397156u;
								SoTN_main.rsin(c, m);
								c.V0 = (uint)((int)c.V0 >> 4);
								c.V1 = c.V0 << 1;
								c.V1 = c.V1 + c.V0;
								c.V0 = mem.ReadU16((c.S0 + 8));
								c.V1 = (uint)((int)c.V1 >> 7);
								c.V0 = c.V0 - c.V1;
								mem.WriteU16((c.S0 + 44), (ushort)(c.V0));
								mem.WriteU16((c.S0 + 20), (ushort)(c.V0));
								// At angles of 3969 or more, +20/+44 is set to the +8 value plus
								// 1.
								c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
								if (c.V0 == 0)
								{
									c.V0 = mem.ReadU16((c.S0 + 8));
									c.V0 = c.V0 + 1;
									mem.WriteU16((c.S0 + 44), (ushort)(c.V0));
									mem.WriteU16((c.S0 + 20), (ushort)(c.V0));
								}
								// T3 picks the bytes at +12/+36 and +24/+48: 3 and 13 below 3585,
								// 4 and 12 otherwise.
								c.T3 = mem.ReadU32((c.SP + 16));
								if (c.T3 != 0)
								{
									c.V0 = 4;
								}
								else
								{
									c.V0 = 4;
									mem.WriteU8((c.S0 + 36), (byte)(c.V0));
									mem.WriteU8((c.S0 + 12), (byte)(c.V0));
									c.V0 = 12;
									goto store_color;
								}
								c.V0 = 3;
								mem.WriteU8((c.S0 + 36), (byte)(c.V0));
								mem.WriteU8((c.S0 + 12), (byte)(c.V0));
								c.V0 = 13;
							store_color:
								mem.WriteU8((c.S0 + 48), (byte)(c.V0));
								mem.WriteU8((c.S0 + 24), (byte)(c.V0));
								// The bytes at +16 to 18 and +40 to 42 get 127 - FP, or exactly 63
								// at angle 4096. For example, angle 3584 gives 95.
								c.V0 = 4096;
								if (c.S3 != c.V0)
								{
									c.V0 = 127;
									goto shade_from_angle;
								}
								c.V0 = 127;
								c.V0 = 63;
								goto store_shade;
							}
							// Later records with the bit clear span S4 to S7. Their bytes at +4 to
							// 6 and +28 to 30 get FP, or 63 when the angle is exactly 4096.
							mem.WriteU16((c.S0 + 32), (ushort)(c.S4));
							mem.WriteU16((c.S0 + 8), (ushort)(c.S4));
							mem.WriteU16((c.S0 + 44), (ushort)(c.S7));
							if (c.S3 != c.V0)
							{
								mem.WriteU16((c.S0 + 20), (ushort)(c.S7));
							}
							else
							{
								mem.WriteU16((c.S0 + 20), (ushort)(c.S7));
								c.V0 = 63;
								goto fill_full;
							}
							mem.WriteU8((c.S0 + 5), (byte)(c.S6));
							mem.WriteU8((c.S0 + 6), (byte)(c.S6));
							mem.WriteU8((c.S0 + 4), (byte)(c.S6));
							mem.WriteU8((c.S0 + 29), (byte)(c.S6));
							mem.WriteU8((c.S0 + 30), (byte)(c.S6));
							mem.WriteU8((c.S0 + 28), (byte)(c.S6));
							goto next_prim;
						}
						// Later records with the bit set go to left_fold with +8/+32 = S7 - 1 and
						// +20/+44 = S4.
						if (c.S2 != 0)
						{
							c.V0 = c.S7 - 1;
							goto left_fold;
						}
						// Record 0 with the bit set is the reverse of the clear case: S7 = S4 +
						// 2*(rcos >> 8) goes to +20/+44, and +8/+32 is that plus (3*(rsin >> 4))
						// >> 7. For angles under 2176, +8/+32 is S7 - 1 instead.
						c.V0 = c.S7 - 1;
						c.A0 = c.S3;
						c.RA = 2149397368u;
						SoTN_main.rcos(c, m);
						c.V0 = (uint)((int)c.V0 >> 8);
						c.V0 = c.V0 << 1;
						c.V0 = c.S4 + c.V0;
						c.S7 = c.V0;
						c.A0 = c.S3;
						mem.WriteU16((c.S0 + 44), (ushort)(c.S7));
						mem.WriteU16((c.S0 + 20), (ushort)(c.S7));
						c.RA = 2149397400u;
						SoTN_main.rsin(c, m);
						c.V0 = (uint)((int)c.V0 >> 4);
						c.V1 = c.V0 << 1;
						c.V1 = c.V1 + c.V0;
						c.V0 = mem.ReadU16((c.S0 + 20));
						c.V1 = (uint)((int)c.V1 >> 7);
						c.V0 = c.V0 + c.V1;
						mem.WriteU16((c.S0 + 32), (ushort)(c.V0));
						mem.WriteU16((c.S0 + 8), (ushort)(c.V0));
						// Below 2560 the color bytes are 4 and 12, and above 2560 they are 3 and
						// 13. At exactly 2560 neither pair is written, so the earlier bytes
						// remain.
						c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
						if (c.V0 == 0)
						{
							c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
						}
						else
						{
							c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
							c.V0 = mem.ReadU16((c.S0 + 20));
							c.V0 = c.V0 - 1;
							mem.WriteU16((c.S0 + 32), (ushort)(c.V0));
							mem.WriteU16((c.S0 + 8), (ushort)(c.V0));
							c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
						}
						if (c.V0 == 0)
						{
							c.V0 = 4;
						}
						else
						{
							c.V0 = 4;
							mem.WriteU8((c.S0 + 36), (byte)(c.V0));
							mem.WriteU8((c.S0 + 12), (byte)(c.V0));
							c.V0 = 12;
							mem.WriteU8((c.S0 + 48), (byte)(c.V0));
							mem.WriteU8((c.S0 + 24), (byte)(c.V0));
						}
						c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
						if (c.V0 != 0)
						{
							c.V0 = 2048;
						}
						else
						{
							c.V0 = 2048;
							c.V0 = 3;
							mem.WriteU8((c.S0 + 36), (byte)(c.V0));
							mem.WriteU8((c.S0 + 12), (byte)(c.V0));
							c.V0 = 13;
							mem.WriteU8((c.S0 + 48), (byte)(c.V0));
							mem.WriteU8((c.S0 + 24), (byte)(c.V0));
							c.V0 = 2048;
						}
						// Bytes +4 to 6 and +28 to 30 get FP + 63, or 127 at exactly angle 2048.
						if (c.S3 != c.V0)
						{
							c.V0 = 127;
							goto fill_shade;
						}
						c.V0 = 127;
					fill_full:
						mem.WriteU8((c.S0 + 5), (byte)(c.V0));
						mem.WriteU8((c.S0 + 6), (byte)(c.V0));
						mem.WriteU8((c.S0 + 4), (byte)(c.V0));
						mem.WriteU8((c.S0 + 29), (byte)(c.V0));
						mem.WriteU8((c.S0 + 30), (byte)(c.V0));
						mem.WriteU8((c.S0 + 28), (byte)(c.V0));
						goto next_prim;
					fill_shade:
						mem.WriteU8((c.S0 + 5), (byte)(c.S5));
						mem.WriteU8((c.S0 + 6), (byte)(c.S5));
						mem.WriteU8((c.S0 + 4), (byte)(c.S5));
						mem.WriteU8((c.S0 + 29), (byte)(c.S5));
						mem.WriteU8((c.S0 + 30), (byte)(c.S5));
						mem.WriteU8((c.S0 + 28), (byte)(c.S5));
						goto next_prim;
					// For these records the bytes at +16 to 18 and +40 to 42 get 63 - FP, or 63 at
					// exactly angle 2048.
					left_fold:
						mem.WriteU16((c.S0 + 32), (ushort)(c.V0));
						mem.WriteU16((c.S0 + 8), (ushort)(c.V0));
						c.V0 = 2048;
						mem.WriteU16((c.S0 + 44), (ushort)(c.S4));
						if (c.S3 != c.V0)
						{
							mem.WriteU16((c.S0 + 20), (ushort)(c.S4));
						}
						else
						{
							mem.WriteU16((c.S0 + 20), (ushort)(c.S4));
							c.V0 = 63;
							goto store_shade;
						}
						c.V0 = 63;
					shade_from_angle:
						c.V0 = c.V0 - c.FP;
					store_shade:
						mem.WriteU8((c.S0 + 17), (byte)(c.V0));
						mem.WriteU8((c.S0 + 18), (byte)(c.V0));
						mem.WriteU8((c.S0 + 16), (byte)(c.V0));
						mem.WriteU8((c.S0 + 41), (byte)(c.V0));
						mem.WriteU8((c.S0 + 42), (byte)(c.V0));
						mem.WriteU8((c.S0 + 40), (byte)(c.V0));
					}
				next_prim:
					c.S0 = mem.ReadU32((c.S0));
					c.V0 = mem.ReadU32((c.S0));
					if (c.V0 == 0)
					{
						break;
					}
					c.S2 = c.S2 + 1;
				}
				c.S2 = c.S2 + 1;
			}
			// S0 is now the last record. Its +50 becomes 51 while entity+86 is nonzero and 10 when
			// it is zero, and its +14 is copied from entity+22.
			c.V0 = (uint)((short)mem.ReadU16((c.S1 + 86)));
			if (c.V0 != 0)
			{
				c.V0 = 51;
			}
			else
			{
				c.V0 = 51;
				c.V0 = 10;
			}
			mem.WriteU16((c.S0 + 50), (ushort)(c.V0));
			c.V0 = mem.ReadU16((c.S1 + 22));
			mem.WriteU16((c.S0 + 14), (ushort)(c.V0));
			// entity+130 rises by 32 per call and is replaced by its negative once it reaches 897;
			// for example, 896 + 32 = 928 becomes -928, which then climbs back. entity+22 = 601 +
			// (|value| >> 8), so it cycles through 601 to 604.
			c.V0 = mem.ReadU16((c.S1 + 130));
			c.V1 = c.V0 + 32;
			c.V0 = c.V1 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)(((int)c.V0 < 897)?1:0);
			if (c.V0 != 0)
			{
				mem.WriteU16((c.S1 + 130), (ushort)(c.V1));
			}
			else
			{
				mem.WriteU16((c.S1 + 130), (ushort)(c.V1));
				c.V0 = 0 - c.V1;
				mem.WriteU16((c.S1 + 130), (ushort)(c.V0));
			}
			c.V0 = (uint)((short)mem.ReadU16((c.S1 + 130)));
			if ((int)c.V0 < 0)
			{
				c.V0 = 0 - c.V0;
			}
			c.V0 = (uint)((int)c.V0 >> 8);
			c.V0 = c.V0 + 601;
			mem.WriteU16((c.S1 + 22), (ushort)(c.V0));
			// Writes four halfwords into the grid addressed by the word at +12420. The source row
			// is 16 bytes at a fixed table plus 16 times byte +48. A nonzero entity+86 uses the
			// row's first four halfwords, and zero uses the four at +8.
			c.V0 = (uint)((short)mem.ReadU16((c.S1 + 86)));
			c.A0 = mem.ReadU8((c.S1 + 48));
			if (c.V0 == 0)
			{
				c.S2 = 0;
			}
			else
			{
				c.S2 = 0;
				c.A3 = 2147942400u;
				c.A3 = c.A3 + 12430;
				c.V1 = 2149056512u;
				c.V1 = c.V1 + 13284;
				c.V0 = c.A0 << 4;
				c.A2 = c.V0 + c.V1;
				// A1 runs -24, -8, 8, 24, so the four cells sit at entity y offsets 16 apart.
				c.A1 = 4294967272u;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16((c.S1 + 6));
					c.V1 = mem.ReadU16((c.A3 + 4));
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 16;
					c.V1 = mem.ReadU32((c.A3 + 22));
					c.V0 = (uint)((int)c.V0 >> 20);
					// Cell index: row = (y + A1 + halfword at +12434) kept as signed 16 bits, then
					// >> 4. Column = (x + halfword at +12430) treated the same way. Index = column
					// + ((row * word at +12452) << 4), times 2 bytes. For example, row 3, word 20
					// and column 5 give 965, a byte offset of 1930.
					long product = (long)(int)c.V0 * (long)(int)c.V1;
					c.LO = (uint)product;
					c.HI = (uint)(product >> 32);
					c.A0 = mem.ReadU16((c.A2));
					c.A2 = c.A2 + 2;
					c.S2 = c.S2 + 1;
					c.S4 = mem.ReadU16((c.S1 + 2));
					c.V1 = mem.ReadU16((c.A3));
					c.V1 = c.S4 + c.V1;
					c.V1 = c.V1 << 16;
					c.V1 = (uint)((int)c.V1 >> 20);
					c.V0 = c.LO;
					c.V0 = c.V0 << 4;
					c.V0 = c.V1 + c.V0;
					c.V1 = 2147942400u;
					c.V1 = mem.ReadU32((c.V1 + 12420));
					c.V0 = c.V0 << 1;
					c.V0 = c.V0 + c.V1;
					mem.WriteU16((c.V0), (ushort)(c.A0));
					// The loop stops after the fourth cell, when S2 reaches 4.
					c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
					if (c.V0 == 0)
					{
						break;
					}
					c.A1 = c.A1 + 16;
				}
				c.A1 = c.A1 + 16;
				goto epilogue;
			}
			c.A3 = 2147942400u;
			c.A3 = c.A3 + 12430;
			c.V1 = 2149056512u;
			c.V1 = c.V1 + 13284;
			c.V0 = c.A0 << 4;
			c.A2 = c.V0 + c.V1;
			c.A1 = 4294967272u;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU16((c.S1 + 6));
				c.V1 = mem.ReadU16((c.A3 + 4));
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 16;
				c.V1 = mem.ReadU32((c.A3 + 22));
				c.V0 = (uint)((int)c.V0 >> 20);
				long product = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)product;
				c.HI = (uint)(product >> 32);
				// This copy of the loop reads the row's second group of four halfwords, 8 bytes
				// further in.
				c.A0 = mem.ReadU16((c.A2 + 8));
				c.A2 = c.A2 + 2;
				c.S2 = c.S2 + 1;
				c.S4 = mem.ReadU16((c.S1 + 2));
				c.V1 = mem.ReadU16((c.A3));
				c.V1 = c.S4 + c.V1;
				c.V1 = c.V1 << 16;
				c.V1 = (uint)((int)c.V1 >> 20);
				c.V0 = c.LO;
				c.V0 = c.V0 << 4;
				c.V0 = c.V1 + c.V0;
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU32((c.V1 + 12420));
				c.V0 = c.V0 << 1;
				c.V0 = c.V0 + c.V1;
				mem.WriteU16((c.V0), (ushort)(c.A0));
				c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
				if (c.V0 == 0)
				{
					break;
				}
				c.A1 = c.A1 + 16;
			}
			c.A1 = c.A1 + 16;
		epilogue:
			c.RA = mem.ReadU32((c.SP + 60));
			c.FP = mem.ReadU32((c.SP + 56));
			c.S7 = mem.ReadU32((c.SP + 52));
			c.S6 = mem.ReadU32((c.SP + 48));
			c.S5 = mem.ReadU32((c.SP + 44));
			c.S4 = mem.ReadU32((c.SP + 40));
			c.S3 = mem.ReadU32((c.SP + 36));
			c.S2 = mem.ReadU32((c.SP + 32));
			c.S1 = mem.ReadU32((c.SP + 28));
			c.S0 = mem.ReadU32((c.SP + 24));
			c.SP = c.SP + 64;
		}
	}
}
