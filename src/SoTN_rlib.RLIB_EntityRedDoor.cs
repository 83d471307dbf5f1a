/*
 * Advances an entity's state machine by one step and then updates a chain of records and a grid of
 * halfwords to match the new state. The entity's address arrives in A0 and stays in S1, and all
 * work goes through the emulated registers in CpuContext and the memory in PSMemory. The u16 at
 * entity offset 44 picks a code address from a table; six known addresses jump to local blocks,
 * and any other address goes through Dispatcher.Call. Each block reads or writes the entity's
 * 52-byte records, whose chain starts at the index stored at offset 100 and is linked through each
 * record's first word. The blocks set bit 8 at record offset 50 and step the halfword at offset
 * 132, and a shared tail turns that halfword through rcos and rsin into record coordinates and
 * bytes before writing four grid halfwords.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {

	public static partial class SoTN_rlib {

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RLIB_EntityRedDoor(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// Reserves a 64-byte frame. S0–S7, FP and RA are saved at SP+24..60 and restored at
			// L23, and SP+16 holds a flag that must outlive the rcos and rsin calls in the tail.
			c.SP = c.SP - 64;
			mem.WriteU32(c.SP + 28, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 60, c.RA);
			mem.WriteU32(c.SP + 56, c.FP);
			mem.WriteU32(c.SP + 52, c.S7);
			mem.WriteU32(c.SP + 48, c.S6);
			mem.WriteU32(c.SP + 44, c.S5);
			mem.WriteU32(c.SP + 40, c.S4);
			mem.WriteU32(c.SP + 36, c.S3);
			mem.WriteU32(c.SP + 32, c.S2);
			mem.WriteU32(c.SP + 24, c.S0);
			// States 0–5 go through the table. A state of 6 or more skips straight to the shared
			// tail, with V1 still holding the state.
			c.V1 = mem.ReadU16(c.S1 + 44);
			c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = c.V1 << 2;
			} else {
				c.V0 = c.V1 << 2;
				// Table entries are 4 bytes apart, so state 3 reads the word at the table base
				// plus 12 plus 1812.
				c.At = 2149187584;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU32(c.At + 1812);
				uint dispatchTemp9 = c.V0;
				// The loaded entry is tested against six known addresses, split at the middle one,
				// and each match jumps to its local block.
				if (dispatchTemp9 <= 2149210228u) {
					if (dispatchTemp9 == 2149208988u) {
						goto L0;
					}
					if (dispatchTemp9 == 2149209832u) {
						goto L4;
					}
					if (dispatchTemp9 == 2149210228u) {
						goto L7;
					}
				} else {
					if (dispatchTemp9 == 2149210404u) {
						goto L8;
					}
					if (dispatchTemp9 == 2149210480u) {
						goto L9;
					}
					if (dispatchTemp9 == 2149210552u) {
						goto L10;
					}
				}
				// Any other table entry runs through the dispatcher, and this method returns right
				// after it.
				Dispatcher.Call(c, m, c.V0);
				return;
			L0:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 1576;
				c.RA = 2149209004;
				RLIB_InitializeEntity(c, m);
				// Offset 86 is set to 1 here. The tail later uses it to choose which four grid
				// halfwords to write.
				c.V0 = 7;
				mem.WriteU16(c.S1 + 84, (ushort)c.V0);
				c.V0 = 1;
				mem.WriteU16(c.S1 + 86, (ushort)c.V0);
				c.V0 = 2147942400;
				c.V0 = mem.ReadU16(c.V0 + 13308);
				c.V1 = mem.ReadU16(c.S1 + 48);
				mem.WriteU16(c.S1 + 20, (ushort)0);
				// This global halfword minus 32 is stored at entity offset 36 and is recomputed
				// for record offset 38 in the setup loop.
				c.V0 = c.V0 - 32;
				mem.WriteU16(c.S1 + 36, (ushort)c.V0);
				c.V0 = mem.ReadU16(c.S1 + 6);
				c.V1 = c.V1 & 256;
				// Offset 6 grows by 31 before the records read it, so A3 ends up as the old value
				// and A2 as the old value plus 62.
				c.V0 = c.V0 + 31;
				if (c.V1 == 0) {
					mem.WriteU16(c.S1 + 6, (ushort)c.V0);
				} else {
					mem.WriteU16(c.S1 + 6, (ushort)c.V0);
					// Offset 134 becomes -4 when bit 256 of offset 48 is set and 4 otherwise. It
					// is added to offset 2 at once, and the tail subtracts it again when it
					// computes S4.
					c.V0 = 4294967292;
					goto L1;
				}
				c.V0 = 4;
			L1:
				mem.WriteU16(c.S1 + 134, (ushort)c.V0);
				c.V0 = mem.ReadU16(c.S1 + 2);
				c.V1 = mem.ReadU16(c.S1 + 134);
				c.A0 = 5 - 1;
				c.V0 = c.V0 + c.V1;
				mem.WriteU16(c.S1 + 2, (ushort)c.V0);
				c.V0 = 2147745792;
				// Calls the function pointer stored in global memory with A0 = 4 and A1 = 3. The
				// result is sign-extended from 16 bits, and -1 destroys the entity and leaves
				// through L23 without running the tail.
				c.V0 = mem.ReadU32(c.V0 - 14408);
				c.A1 = 4 - 1;
				c.RA = 2149209120;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V1 = 4294967295;
				if (c.V0 != c.V1) {
					mem.WriteU32(c.S1 + 100, c.V0);
				} else {
					mem.WriteU32(c.S1 + 100, c.V0);
					c.A0 = c.S1;
					c.RA = 2149209148;
					DestroyEntity_rlib(c, m);
					goto L23;
				}
				c.T0 = 2149056512;
				c.T0 = c.T0 + 4128;
				c.S2 = 0;
				c.V1 = mem.ReadU32(c.S1 + 100);
				c.A0 = mem.ReadU16(c.S1 + 6);
				// The record address is index*52 plus a base: the shifts and adds give 3, 12, 13
				// and then 52 times the index, so index 2 lands 104 bytes past the base. The same
				// formula appears in each later walk of the chain.
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936;
				c.V1 = c.V1 + 28652;
				c.S0 = c.V0 + c.V1;
				c.A3 = c.A0 - 31;
				c.V0 = mem.ReadU32(c.S1 + 52);
				c.V1 = 8388608;
				c.V0 = c.V0 | c.V1;
				// Bit 8388608 is set at offset 52 on both branches. A zero first record only skips
				// the setup loop.
				if (c.S0 == 0) {
					mem.WriteU32(c.S1 + 52, c.V0);
				} else {
					mem.WriteU32(c.S1 + 52, c.V0);
					c.A2 = c.A0 + 31;
					c.A1 = 127;
					c.A0 = c.T0 + 7;
					// For each record, T0 and A0 walk one 8-byte source row. Its bytes go to
					// offsets 12, 24, 36, 48, 13, 25, 37 and 49; offsets 10 and 22 get A3, 34 and
					// 46 get A2, 50 gets 6, and twelve colour-like bytes get 127.
					while (true) {
						Interrupts.Poll(c, m);
						c.V0 = mem.ReadU8(c.T0);
						mem.WriteU8(c.S0 + 12, (byte)c.V0);
						c.V0 = mem.ReadU8(c.A0 - 6);
						mem.WriteU8(c.S0 + 24, (byte)c.V0);
						c.V0 = mem.ReadU8(c.A0 - 5);
						mem.WriteU8(c.S0 + 36, (byte)c.V0);
						c.V0 = mem.ReadU8(c.A0 - 4);
						mem.WriteU8(c.S0 + 48, (byte)c.V0);
						c.V0 = mem.ReadU8(c.A0 - 3);
						mem.WriteU8(c.S0 + 13, (byte)c.V0);
						c.V0 = mem.ReadU8(c.A0 - 2);
						mem.WriteU8(c.S0 + 25, (byte)c.V0);
						c.V0 = mem.ReadU8(c.A0 - 1);
						mem.WriteU8(c.S0 + 37, (byte)c.V0);
						c.V1 = mem.ReadU8(c.A0);
						c.V0 = 31;
						mem.WriteU16(c.S0 + 26, (ushort)c.V0);
						c.V0 = 408;
						mem.WriteU16(c.S0 + 14, (ushort)c.V0);
						mem.WriteU8(c.S0 + 49, (byte)c.V1);
						c.V0 = 2147942400;
						c.V0 = mem.ReadU16(c.V0 + 13308);
						mem.WriteU16(c.S0 + 22, (ushort)c.A3);
						mem.WriteU16(c.S0 + 10, (ushort)c.A3);
						mem.WriteU16(c.S0 + 46, (ushort)c.A2);
						mem.WriteU16(c.S0 + 34, (ushort)c.A2);
						c.V0 = c.V0 - 32;
						// Both branches write the same fields, so the S2 test changes nothing but
						// the order of the writes.
						if (c.S2 != 0) {
							mem.WriteU16(c.S0 + 38, (ushort)c.V0);
						} else {
							mem.WriteU16(c.S0 + 38, (ushort)c.V0);
							mem.WriteU16(c.S0 + 22, (ushort)c.A3);
							mem.WriteU16(c.S0 + 10, (ushort)c.A3);
							mem.WriteU16(c.S0 + 46, (ushort)c.A2);
							mem.WriteU16(c.S0 + 34, (ushort)c.A2);
						}
						c.V0 = 6;
						mem.WriteU16(c.S0 + 50, (ushort)c.V0);
						c.V0 = 2;
						mem.WriteU8(c.S0 + 5, (byte)c.A1);
						mem.WriteU8(c.S0 + 6, (byte)c.A1);
						mem.WriteU8(c.S0 + 4, (byte)c.A1);
						mem.WriteU8(c.S0 + 17, (byte)c.A1);
						mem.WriteU8(c.S0 + 18, (byte)c.A1);
						mem.WriteU8(c.S0 + 16, (byte)c.A1);
						mem.WriteU8(c.S0 + 29, (byte)c.A1);
						mem.WriteU8(c.S0 + 30, (byte)c.A1);
						mem.WriteU8(c.S0 + 28, (byte)c.A1);
						mem.WriteU8(c.S0 + 41, (byte)c.A1);
						mem.WriteU8(c.S0 + 42, (byte)c.A1);
						// Record 2 gets bit 8 at offset 50 when bit 256 is clear, and record 1
						// gets it when bit 256 is set. The jump to L2 carries V0 = 1 so that
						// record 2 skips the record-1 case.
						if (c.S2 != c.V0) {
							mem.WriteU8(c.S0 + 40, (byte)c.A1);
						} else {
							mem.WriteU8(c.S0 + 40, (byte)c.A1);
							c.V0 = mem.ReadU16(c.S1 + 48);
							c.V0 = c.V0 & 256;
							if (c.V0 != 0) {
								c.V0 = 1;
								goto L2;
							}
							c.V0 = 1;
							c.V0 = mem.ReadU16(c.S0 + 50);
							c.V0 = c.V0 | 8;
							mem.WriteU16(c.S0 + 50, (ushort)c.V0);
						}
						c.V0 = 1;
					L2:
						if (c.S2 != c.V0) {
							c.A0 = c.A0 + 8;
						} else {
							c.A0 = c.A0 + 8;
							c.V0 = mem.ReadU16(c.S1 + 48);
							c.V0 = c.V0 & 256;
							if (c.V0 != 0) {
								c.V0 = mem.ReadU16(c.S0 + 50);
								c.V0 = c.V0 | 8;
								mem.WriteU16(c.S0 + 50, (ushort)c.V0);
							}
						}
						c.S2 = c.S2 + 1;
						// Follows the next pointer in the record's first word. T0 moves 8 bytes
						// per record so that each record reads its own source row.
						c.S0 = mem.ReadU32(c.S0);
						if (c.S0 == 0) {
							break;
						}
						c.T0 = c.T0 + 8;
					}
					c.T0 = c.T0 + 8;
				}
				// A zero from func_801A52C8 leaves 3072 at offset 132 and sets bit 8 on the first
				// three records. A nonzero result makes the call below and moves the entity to
				// state 4.
				c.A0 = c.S1;
				c.RA = 2149209580;
				func_801A52C8(c, m);
				if (c.V0 == 0) {
					c.V0 = 3072;
				} else {
					c.V0 = 3072;
					c.V0 = mem.ReadU16(c.S1 + 48);
					c.V0 = c.V0 & 256;
					if (c.V0 != 0) {
						c.A0 = 1602;
					} else {
						c.A0 = 1602;
						// With bit 256 clear, the pointer is called with 1602, 96 and -6, and
						// offset 132 becomes 4096. With the bit set, the call uses 6 instead, and
						// offset 132 becomes 2048.
						c.A1 = 96;
						c.V0 = 2147745792;
						c.V0 = mem.ReadU32(c.V0 - 14248);
						c.A2 = 4294967290;
						c.RA = 2149209632;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = mem.ReadU16(c.S1 + 48);
						c.V1 = 4096;
						c.V0 = c.V0 & 256;
						if (c.V0 == 0) {
							mem.WriteU16(c.S1 + 132, (ushort)c.V1);
							goto L3;
						}
						mem.WriteU16(c.S1 + 132, (ushort)c.V1);
						c.A0 = 1602;
					}
					c.A1 = 96;
					c.V0 = 2147745792;
					c.V0 = mem.ReadU32(c.V0 - 14248);
					c.A2 = 6;
					c.RA = 2149209680;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = 2048;
					mem.WriteU16(c.S1 + 132, (ushort)c.V0);
				// Sets state 4, clears offset 86, zeroes the globals at +13284 and +12020, and
				// stores 24 at +12028.
				L3:
					c.V0 = 4;
					mem.WriteU16(c.S1 + 44, (ushort)c.V0);
					c.V0 = 24;
					mem.WriteU16(c.S1 + 86, (ushort)0);
					c.At = 2147942400;
					mem.WriteU32(c.At + 13284, 0);
					c.At = 2147942400;
					mem.WriteU32(c.At + 12020, 0);
					c.At = 2147942400;
					mem.WriteU32(c.At + 12028, c.V0);
					goto L14;
				}
				c.V1 = mem.ReadU32(c.S1 + 100);
				mem.WriteU16(c.S1 + 132, (ushort)c.V0);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936;
				c.V1 = c.V1 + 28652;
				c.S0 = c.V0 + c.V1;
				if (c.S0 == 0) {
					c.S2 = 0;
					goto L14;
				}
				c.S2 = 0;
				c.V1 = 3;
				// The write happens before the count check, so exactly the first three records get
				// bit 8, or fewer if the chain ends sooner.
				do {
					Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16(c.S0 + 50);
					c.S2 = c.S2 + 1;
					c.V0 = c.V0 | 8;
					if (c.S2 == c.V1) {
						mem.WriteU16(c.S0 + 50, (ushort)c.V0);
						goto L14;
					}
					mem.WriteU16(c.S0 + 50, (ushort)c.V0);
					c.S0 = mem.ReadU32(c.S0);
				} while (c.S0 != 0);
				goto L14;
			// Nothing happens in this call when the global halfword at +13292 equals the result of
			// RLIB_GetSideToPlayer. Otherwise control reaches L5 only when the halfword at +13316
			// is 1, or is 25 while the word at -13920 is nonzero.
			L4:
				c.S0 = 2147942400;
				c.S0 = mem.ReadU16(c.S0 + 13292);
				c.RA = 2149209848;
				RLIB_GetSideToPlayer(c, m);
				if (c.S0 == c.V0) {
					c.V0 = 25;
					goto L14;
				}
				c.V0 = 25;
				c.V1 = 2147942400;
				c.V1 = mem.ReadU16(c.V1 + 13316);
				if (c.V1 != c.V0) {
					c.V0 = 1;
				} else {
					c.V0 = 1;
					c.V0 = 2147745792;
					c.V0 = mem.ReadU32(c.V0 - 13920);
					if (c.V0 != 0) {
						c.V0 = 1;
						goto L5;
					}
					c.V0 = 1;
				}
				if (c.V1 != c.V0) {
					goto L14;
				}
			L5:
				c.A0 = c.S1;
				c.RA = 2149209912;
				// func_801A52C8 must also return nonzero before the call with 1602 and the record
				// changes happen.
				func_801A52C8(c, m);
				if (c.V0 == 0) {
					goto L14;
				}
				c.V0 = mem.ReadU16(c.S1 + 48);
				c.V0 = c.V0 & 256;
				if (c.V0 != 0) {
					c.A0 = 1602;
				} else {
					c.A0 = 1602;
					c.A1 = 96;
					c.V0 = 2147745792;
					c.V0 = mem.ReadU32(c.V0 - 14248);
					c.A2 = 4294967290;
					c.RA = 2149209964;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = mem.ReadU16(c.S1 + 48);
					c.V0 = c.V0 & 256;
					if (c.V0 == 0) {
						c.A0 = 1602;
						goto L6;
					}
					c.A0 = 1602;
				}
				c.A1 = 96;
				c.V0 = 2147745792;
				c.V0 = mem.ReadU32(c.V0 - 14248);
				c.A2 = 6;
				c.RA = 2149210008;
				Dispatcher.Call(c, m, c.V0);
			L6:
				c.V0 = mem.ReadU32(c.S1 + 100);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V0 = 2148007936;
				c.V0 = c.V0 + 28652;
				c.S0 = c.V1 + c.V0;
				if (c.S0 == 0) {
					c.S2 = 0;
				} else {
					c.S2 = 0;
					c.A0 = 1;
					c.V1 = 2;
					while (true) {
						Interrupts.Poll(c, m);
						if (c.S2 == c.A0) {
							c.V0 = mem.ReadU16(c.S1 + 48);
							c.V0 = c.V0 & 256;
							if (c.V0 == 0) {
								c.V0 = mem.ReadU16(c.S0 + 50);
								c.V0 = c.V0 & 65527;
								mem.WriteU16(c.S0 + 50, (ushort)c.V0);
							}
						}
						if (c.S2 == c.V1) {
							c.V0 = mem.ReadU16(c.S1 + 48);
							c.V0 = c.V0 & 256;
							if (c.V0 != 0) {
								c.V0 = mem.ReadU16(c.S0 + 50);
								c.V0 = c.V0 & 65527;
								mem.WriteU16(c.S0 + 50, (ushort)c.V0);
							}
						}
						if (c.S2 == 0) {
							c.V0 = mem.ReadU16(c.S0 + 50);
							c.V0 = c.V0 & 65527;
							mem.WriteU16(c.S0 + 50, (ushort)c.V0);
						}
						c.S0 = mem.ReadU32(c.S0);
						if (c.S0 == 0) {
							break;
						}
						c.S2 = c.S2 + 1;
					}
					c.S2 = c.S2 + 1;
				}
				// Clears offset 86, stores 0 and 2 in the two globals, and advances the state by
				// one through L13.
				c.V0 = 2;
				mem.WriteU16(c.S1 + 86, (ushort)0);
				c.At = 2147942400;
				mem.WriteU32(c.At + 12020, 0);
				c.At = 2147942400;
				mem.WriteU32(c.At + 12028, c.V0);
				c.V0 = mem.ReadU16(c.S1 + 44);
				c.V0 = c.V0 + 1;
				goto L13;
			// Steps offset 132 by 32 per call toward 4096 when bit 256 is clear, or toward 2048
			// when it is set. The value is clamped there, and the state advances only when it
			// lands exactly; for example, going up from 3072 takes 32 calls.
			L7:
				c.V0 = 24;
				c.At = 2147942400;
				mem.WriteU32(c.At + 12020, 0);
				c.At = 2147942400;
				mem.WriteU32(c.At + 12028, c.V0);
				c.V0 = mem.ReadU16(c.S1 + 48);
				c.V0 = c.V0 & 256;
				if (c.V0 == 0) {
					c.V0 = mem.ReadU16(c.S1 + 132);
					c.V0 = c.V0 + 32;
					mem.WriteU16(c.S1 + 132, (ushort)c.V0);
					// The shift pair sign-extends the 16-bit value so that the limit test is
					// signed.
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
					if (c.V0 != 0) {
						c.V0 = 4096;
					} else {
						c.V0 = 4096;
						mem.WriteU16(c.S1 + 132, (ushort)c.V0);
					}
					c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
					c.V0 = 4096;
					if (c.V1 != c.V0) {
						goto L14;
					}
					c.V0 = mem.ReadU16(c.S1 + 44);
					c.V0 = c.V0 + 1;
					goto L13;
				}
				c.V0 = mem.ReadU16(c.S1 + 132);
				c.V0 = c.V0 - 32;
				mem.WriteU16(c.S1 + 132, (ushort)c.V0);
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = 2048;
				} else {
					c.V0 = 2048;
					mem.WriteU16(c.S1 + 132, (ushort)c.V0);
				}
				c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
				c.V0 = 2048;
				if (c.V1 != c.V0) {
					goto L14;
				}
				c.V0 = mem.ReadU16(c.S1 + 44);
				c.V0 = c.V0 + 1;
				goto L13;
			// Returns through L23, skipping the tail, while the global word at +12028 is 4 or
			// more. Otherwise it stores 8192 (bit 256 set) or 32768 (bit clear) at +12020 and 3 at
			// +12028.
			L8:
				c.V0 = 2147942400;
				c.V0 = mem.ReadU32(c.V0 + 12028);
				c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
				if (c.V0 == 0) {
					goto L23;
				}
				c.V0 = mem.ReadU16(c.S1 + 48);
				c.V0 = c.V0 & 256;
				if (c.V0 != 0) {
					c.V0 = 8192;
				} else {
					c.V0 = 8192;
					c.V0 = 32768;
				}
				c.At = 2147942400;
				mem.WriteU32(c.At + 12020, c.V0);
				c.V0 = 3;
				c.At = 2147942400;
				mem.WriteU32(c.At + 12028, c.V0);
				goto L14;
			// Uses the opposite pair of values from the block above and stores 4 at +12028. The
			// state advances only when func_801A52C8 returns zero.
			L9:
				c.V0 = mem.ReadU16(c.S1 + 48);
				c.V0 = c.V0 & 256;
				if (c.V0 != 0) {
					c.V0 = 32768;
				} else {
					c.V0 = 32768;
					c.V0 = 8192;
				}
				c.At = 2147942400;
				mem.WriteU32(c.At + 12020, c.V0);
				c.V0 = 4;
				c.At = 2147942400;
				mem.WriteU32(c.At + 12028, c.V0);
				c.A0 = c.S1;
				c.RA = 2149210532;
				func_801A52C8(c, m);
				if (c.V0 != 0) {
					goto L14;
				}
				c.V0 = mem.ReadU16(c.S1 + 44);
				c.V0 = c.V0 + 1;
				goto L13;
			// Steps offset 132 by 32 toward 3072 from either side. With bit 256 clear, any value
			// at or below 3072 is clamped; with it set, any value at or above 3072 is clamped. For
			// example, 4096 takes 32 calls.
			L10:
				c.V0 = 4;
				c.At = 2147942400;
				mem.WriteU32(c.At + 12020, 0);
				c.At = 2147942400;
				mem.WriteU32(c.At + 12028, c.V0);
				c.V0 = mem.ReadU16(c.S1 + 48);
				c.V0 = c.V0 & 256;
				if (c.V0 == 0) {
					c.V0 = mem.ReadU16(c.S1 + 132);
					c.V0 = c.V0 - 32;
					mem.WriteU16(c.S1 + 132, (ushort)c.V0);
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
					if (c.V0 == 0) {
						c.V0 = 3072;
						goto L11;
					}
					c.V0 = 3072;
				} else {
					c.V0 = mem.ReadU16(c.S1 + 132);
					c.V0 = c.V0 + 32;
					mem.WriteU16(c.S1 + 132, (ushort)c.V0);
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
					if (c.V0 != 0) {
						c.V0 = 3072;
						goto L11;
					}
					c.V0 = 3072;
				}
				mem.WriteU16(c.S1 + 132, (ushort)c.V0);
			L11:
				c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
				c.V0 = 3072;
				if (c.V1 != c.V0) {
					goto L14;
				}
				c.V0 = mem.ReadU32(c.S1 + 100);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V0 = 2148007936;
				c.V0 = c.V0 + 28652;
				c.S0 = c.V1 + c.V0;
				if (c.S0 != 0) {
					do {
						Interrupts.Poll(c, m);
						c.V0 = mem.ReadU16(c.S0 + 50);
						c.V0 = c.V0 | 8;
						mem.WriteU16(c.S0 + 50, (ushort)c.V0);
						c.S0 = mem.ReadU32(c.S0);
					} while (c.S0 != 0);
				}
				c.V0 = mem.ReadU16(c.S1 + 48);
				c.V0 = c.V0 & 256;
				if (c.V0 != 0) {
					c.A0 = 1615;
				} else {
					c.A0 = 1615;
					c.A1 = 96;
					c.V0 = 2147745792;
					c.V0 = mem.ReadU32(c.V0 - 14248);
					c.A2 = 4294967290;
					c.RA = 2149210816;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = mem.ReadU16(c.S1 + 48);
					c.V0 = c.V0 & 256;
					if (c.V0 == 0) {
						c.A0 = 1615;
						goto L12;
					}
					c.A0 = 1615;
				}
				c.A1 = 96;
				c.V0 = 2147745792;
				c.V0 = mem.ReadU32(c.V0 - 14248);
				c.A2 = 6;
				c.RA = 2149210860;
				Dispatcher.Call(c, m, c.V0);
			L12:
				c.V0 = 1;
				mem.WriteU16(c.S1 + 86, (ushort)c.V0);
			// Each block sets V0 to the new state before jumping here.
			L13:
				mem.WriteU16(c.S1 + 44, (ushort)c.V0);
			L14:
				c.V1 = mem.ReadU16(c.S1 + 44);
			}
			// Any state other than 1 makes two more pointer calls, with the arguments (1, 32) and
			// (1, 1).
			c.V0 = 1;
			if (c.V1 == c.V0) {
				c.A0 = 1;
			} else {
				c.A0 = 1;
				c.V0 = 2147745792;
				c.V0 = mem.ReadU32(c.V0 - 14304);
				c.A1 = 32;
				c.RA = 2149210908;
				Dispatcher.Call(c, m, c.V0);
				c.A0 = 1;
				c.V0 = 2147745792;
				c.V0 = mem.ReadU32(c.V0 - 14300);
				c.A1 = 1;
				c.RA = 2149210932;
				Dispatcher.Call(c, m, c.V0);
			}
			// S4 is offset 2 minus offset 134, plus 1 when bit 256 is clear and minus 1 when it is
			// set. For example, offset 2 = 200 and offset 134 = 4 give 197 with the bit clear.
			c.A0 = mem.ReadU16(c.S1 + 2);
			c.V1 = mem.ReadU16(c.S1 + 134);
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			if (c.V0 == 0) {
				c.A0 = c.A0 - c.V1;
			} else {
				c.A0 = c.A0 - c.V1;
				c.S4 = c.A0 - 1;
				goto L15;
			}
			c.S4 = c.A0 + 1;
		L15:
			c.V0 = mem.ReadU32(c.S1 + 100);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 2148007936;
			c.V0 = c.V0 + 28652;
			c.S0 = c.V1 + c.V0;
			c.V1 = mem.ReadU16(c.S1 + 132);
			if (c.S0 == 0) {
				c.S2 = 0;
			} else {
				c.S2 = 0;
				// S3 is offset 132 taken as signed. FP = (S3 & 1023) >> 4 stays within 0–63, so
				// 3584 gives 512 and then 32, while 3072 gives 0; S6 copies FP and S5 is FP + 63.
				c.V0 = c.V1 << 16;
				c.S3 = (uint)((int)c.V0 >> 16);
				c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
				mem.WriteU32(c.SP + 16, c.T1);
				c.V0 = c.V1 & 1023;
				c.FP = c.V0 >> 4;
				c.S6 = c.FP;
				c.S5 = c.FP + 63;
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16(c.S0 + 50);
					c.V0 = c.V0 & 8;
					// Records with bit 8 set at offset 50 are skipped entirely.
					if (c.V0 == 0) {
						c.V0 = mem.ReadU16(c.S1 + 48);
						c.V0 = c.V0 & 256;
						if (c.V0 == 0) {
							// With bit 256 clear, record 0 sets S7 = S4 + 2*(rcos(S3) >> 8) at
							// offsets 8 and 32. Offsets 20 and 44 get S7 minus (3*(rsin(S3) >> 4))
							// >> 7, or S7 + 1 once S3 reaches 3969. Later records reuse this S7.
							if (c.S2 != 0) {
								c.V0 = 4096;
							} else {
								c.V0 = 4096;
								c.A0 = c.S3;
								c.RA = 2149211112;
								SoTN_main.rcos(c, m);
								c.V0 = (uint)((int)c.V0 >> 8);
								c.V0 = c.V0 << 1;
								c.V0 = c.S4 + c.V0;
								c.S7 = c.V0;
								c.A0 = c.S3;
								mem.WriteU16(c.S0 + 32, (ushort)c.S7);
								mem.WriteU16(c.S0 + 8, (ushort)c.S7);
								c.RA = 2149211144;
								SoTN_main.rsin(c, m);
								c.V0 = (uint)((int)c.V0 >> 4);
								c.V1 = c.V0 << 1;
								c.V1 = c.V1 + c.V0;
								c.V0 = mem.ReadU16(c.S0 + 8);
								c.V1 = (uint)((int)c.V1 >> 7);
								c.V0 = c.V0 - c.V1;
								mem.WriteU16(c.S0 + 44, (ushort)c.V0);
								mem.WriteU16(c.S0 + 20, (ushort)c.V0);
								c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
								if (c.V0 == 0) {
									c.V0 = mem.ReadU16(c.S0 + 8);
									c.V0 = c.V0 + 1;
									mem.WriteU16(c.S0 + 44, (ushort)c.V0);
									mem.WriteU16(c.S0 + 20, (ushort)c.V0);
								}
								c.T1 = mem.ReadU32(c.SP + 16);
								// Bytes 12 and 36 get 177 and bytes 24 and 48 get 183 while S3 <
								// 3585; otherwise they get 178 and 182.
								if (c.T1 != 0) {
									c.V0 = 178;
								} else {
									c.V0 = 178;
									mem.WriteU8(c.S0 + 36, (byte)c.V0);
									mem.WriteU8(c.S0 + 12, (byte)c.V0);
									c.V0 = 182;
									goto L16;
								}
								c.V0 = 177;
								mem.WriteU8(c.S0 + 36, (byte)c.V0);
								mem.WriteU8(c.S0 + 12, (byte)c.V0);
								c.V0 = 183;
							L16:
								mem.WriteU8(c.S0 + 48, (byte)c.V0);
								mem.WriteU8(c.S0 + 24, (byte)c.V0);
								c.V0 = 4096;
								// At S3 = 4096, bytes 16–18 and 40–42 get 63; otherwise they get
								// 127 - FP.
								if (c.S3 != c.V0) {
									c.V0 = 127;
									goto L20;
								}
								c.V0 = 127;
								c.V0 = 63;
								goto L21;
							}
							mem.WriteU16(c.S0 + 32, (ushort)c.S4);
							mem.WriteU16(c.S0 + 8, (ushort)c.S4);
							mem.WriteU16(c.S0 + 44, (ushort)c.S7);
							// For the other records, bytes 4–6 and 28–30 get 63 at S3 = 4096 and
							// FP otherwise.
							if (c.S3 != c.V0) {
								mem.WriteU16(c.S0 + 20, (ushort)c.S7);
							} else {
								mem.WriteU16(c.S0 + 20, (ushort)c.S7);
								c.V0 = 63;
								goto L17;
							}
							mem.WriteU8(c.S0 + 5, (byte)c.S6);
							mem.WriteU8(c.S0 + 6, (byte)c.S6);
							mem.WriteU8(c.S0 + 4, (byte)c.S6);
							mem.WriteU8(c.S0 + 29, (byte)c.S6);
							mem.WriteU8(c.S0 + 30, (byte)c.S6);
							mem.WriteU8(c.S0 + 28, (byte)c.S6);
							goto L22;
						}
						// With bit 256 set, the roles swap. Record 0 puts S7 at offsets 20 and 44,
						// and offsets 8 and 32 get the rsin term added, or S7 - 1 below 2176.
						if (c.S2 != 0) {
							c.V0 = c.S7 - 1;
							goto L19;
						}
						c.V0 = c.S7 - 1;
						c.A0 = c.S3;
						c.RA = 2149211356;
						SoTN_main.rcos(c, m);
						c.V0 = (uint)((int)c.V0 >> 8);
						c.V0 = c.V0 << 1;
						c.V0 = c.S4 + c.V0;
						c.S7 = c.V0;
						c.A0 = c.S3;
						mem.WriteU16(c.S0 + 44, (ushort)c.S7);
						mem.WriteU16(c.S0 + 20, (ushort)c.S7);
						c.RA = 2149211388;
						SoTN_main.rsin(c, m);
						c.V0 = (uint)((int)c.V0 >> 4);
						c.V1 = c.V0 << 1;
						c.V1 = c.V1 + c.V0;
						c.V0 = mem.ReadU16(c.S0 + 20);
						c.V1 = (uint)((int)c.V1 >> 7);
						c.V0 = c.V0 + c.V1;
						mem.WriteU16(c.S0 + 32, (ushort)c.V0);
						mem.WriteU16(c.S0 + 8, (ushort)c.V0);
						// Below 2560 the bytes are 178 and 182, above 2560 they are 177 and 183,
						// and at exactly 2560 neither pair is written.
						c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
						if (c.V0 == 0) {
							c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
						} else {
							c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
							c.V0 = mem.ReadU16(c.S0 + 20);
							c.V0 = c.V0 - 1;
							mem.WriteU16(c.S0 + 32, (ushort)c.V0);
							mem.WriteU16(c.S0 + 8, (ushort)c.V0);
							c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
						}
						if (c.V0 == 0) {
							c.V0 = 178;
						} else {
							c.V0 = 178;
							mem.WriteU8(c.S0 + 36, (byte)c.V0);
							mem.WriteU8(c.S0 + 12, (byte)c.V0);
							c.V0 = 182;
							mem.WriteU8(c.S0 + 48, (byte)c.V0);
							mem.WriteU8(c.S0 + 24, (byte)c.V0);
						}
						c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
						if (c.V0 != 0) {
							c.V0 = 2048;
						} else {
							c.V0 = 2048;
							c.V0 = 177;
							mem.WriteU8(c.S0 + 36, (byte)c.V0);
							mem.WriteU8(c.S0 + 12, (byte)c.V0);
							c.V0 = 183;
							mem.WriteU8(c.S0 + 48, (byte)c.V0);
							mem.WriteU8(c.S0 + 24, (byte)c.V0);
							c.V0 = 2048;
						}
						// At S3 = 2048, bytes 4–6 and 28–30 get 127; otherwise they get S5, which
						// is FP + 63.
						if (c.S3 != c.V0) {
							c.V0 = 127;
							goto L18;
						}
						c.V0 = 127;
					L17:
						mem.WriteU8(c.S0 + 5, (byte)c.V0);
						mem.WriteU8(c.S0 + 6, (byte)c.V0);
						mem.WriteU8(c.S0 + 4, (byte)c.V0);
						mem.WriteU8(c.S0 + 29, (byte)c.V0);
						mem.WriteU8(c.S0 + 30, (byte)c.V0);
						mem.WriteU8(c.S0 + 28, (byte)c.V0);
						goto L22;
					L18:
						mem.WriteU8(c.S0 + 5, (byte)c.S5);
						mem.WriteU8(c.S0 + 6, (byte)c.S5);
						mem.WriteU8(c.S0 + 4, (byte)c.S5);
						mem.WriteU8(c.S0 + 29, (byte)c.S5);
						mem.WriteU8(c.S0 + 30, (byte)c.S5);
						mem.WriteU8(c.S0 + 28, (byte)c.S5);
						goto L22;
					// For the other records with bit 256 set, offsets 8 and 32 get S7 - 1 and
					// offsets 20 and 44 get S4. Bytes 16–18 and 40–42 get 63 at 2048 and 63 - FP
					// otherwise.
					L19:
						mem.WriteU16(c.S0 + 32, (ushort)c.V0);
						mem.WriteU16(c.S0 + 8, (ushort)c.V0);
						c.V0 = 2048;
						mem.WriteU16(c.S0 + 44, (ushort)c.S4);
						if (c.S3 != c.V0) {
							mem.WriteU16(c.S0 + 20, (ushort)c.S4);
						} else {
							mem.WriteU16(c.S0 + 20, (ushort)c.S4);
							c.V0 = 63;
							goto L21;
						}
						c.V0 = 63;
					L20:
						c.V0 = c.V0 - c.FP;
					L21:
						mem.WriteU8(c.S0 + 17, (byte)c.V0);
						mem.WriteU8(c.S0 + 18, (byte)c.V0);
						mem.WriteU8(c.S0 + 16, (byte)c.V0);
						mem.WriteU8(c.S0 + 41, (byte)c.V0);
						mem.WriteU8(c.S0 + 42, (byte)c.V0);
						mem.WriteU8(c.S0 + 40, (byte)c.V0);
					}
				L22:
					c.S0 = mem.ReadU32(c.S0);
					if (c.S0 == 0) {
						break;
					}
					c.S2 = c.S2 + 1;
				}
				c.S2 = c.S2 + 1;
			}
			// The low byte of offset 48 times 16 picks a row of eight halfwords. A nonzero offset
			// 86 writes the row's first four, and zero writes the four at +8.
			c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
			c.A0 = mem.ReadU8(c.S1 + 48);
			if (c.V0 == 0) {
				c.S2 = 0;
			} else {
				c.S2 = 0;
				c.A3 = 2147942400;
				c.A3 = c.A3 + 12430;
				c.V1 = 2149056512;
				c.V1 = c.V1 + 1940;
				c.V0 = c.A0 << 4;
				c.A2 = c.V0 + c.V1;
				c.A1 = 4294967272;
				// The grid row is (offset 6 + A1 + the halfword at A3+4), taken as a signed 16-bit
				// value and shifted right by 4. A1 runs -24, -8, 8, 24, so a sum of 100 gives rows
				// 4, 5, 6 and 7.
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16(c.S1 + 6);
					c.V1 = mem.ReadU16(c.A3 + 4);
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 16;
					c.V1 = mem.ReadU32(c.A3 + 22);
					c.V0 = (uint)((int)c.V0 >> 20);
					// The signed 64-bit product is split into LO and HI; only LO feeds the
					// address, which is the base word at +12420 plus 2*(column + row*width).
					ulong dispatchTemp2 = (ulong)(((long)(int)c.V0) * ((long)(int)c.V1));
					c.LO = (uint)dispatchTemp2;
					c.HI = (uint)(dispatchTemp2 >> 32);
					c.A0 = mem.ReadU16(c.A2);
					c.A2 = c.A2 + 2;
					c.S2 = c.S2 + 1;
					c.S4 = mem.ReadU16(c.S1 + 2);
					c.V1 = mem.ReadU16(c.A3);
					c.V1 = c.S4 + c.V1;
					c.V1 = c.V1 << 16;
					c.V1 = (uint)((int)c.V1 >> 20);
					c.V0 = c.LO;
					c.V0 = c.V0 << 4;
					c.V0 = c.V1 + c.V0;
					c.V1 = 2147942400;
					c.V1 = mem.ReadU32(c.V1 + 12420);
					c.V0 = c.V0 << 1;
					c.V0 = c.V0 + c.V1;
					mem.WriteU16(c.V0, (ushort)c.A0);
					c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
					c.A1 = c.A1 + 16;
				}
				c.A1 = c.A1 + 16;
				goto L23;
			}
			// Same four-write loop as above, but it reads the second half of the table row.
			c.A3 = 2147942400;
			c.A3 = c.A3 + 12430;
			c.V1 = 2149056512;
			c.V1 = c.V1 + 1940;
			c.V0 = c.A0 << 4;
			c.A2 = c.V0 + c.V1;
			c.A1 = 4294967272;
			while (true) {
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU16(c.S1 + 6);
				c.V1 = mem.ReadU16(c.A3 + 4);
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 16;
				c.V1 = mem.ReadU32(c.A3 + 22);
				c.V0 = (uint)((int)c.V0 >> 20);
				ulong dispatchTemp3 = (ulong)(((long)(int)c.V0) * ((long)(int)c.V1));
				c.LO = (uint)dispatchTemp3;
				c.HI = (uint)(dispatchTemp3 >> 32);
				c.A0 = mem.ReadU16(c.A2 + 8);
				c.A2 = c.A2 + 2;
				c.S2 = c.S2 + 1;
				c.S4 = mem.ReadU16(c.S1 + 2);
				c.V1 = mem.ReadU16(c.A3);
				c.V1 = c.S4 + c.V1;
				c.V1 = c.V1 << 16;
				c.V1 = (uint)((int)c.V1 >> 20);
				c.V0 = c.LO;
				c.V0 = c.V0 << 4;
				c.V0 = c.V1 + c.V0;
				c.V1 = 2147942400;
				c.V1 = mem.ReadU32(c.V1 + 12420);
				c.V0 = c.V0 << 1;
				c.V0 = c.V0 + c.V1;
				mem.WriteU16(c.V0, (ushort)c.A0);
				c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
				if (c.V0 == 0) {
					break;
				}
				c.A1 = c.A1 + 16;
			}
			c.A1 = c.A1 + 16;
		// Restores the saved registers and SP. This is also the exit for the destroy path and for
		// the early return in the state that checks +12028.
		L23:
			c.RA = mem.ReadU32(c.SP + 60);
			c.FP = mem.ReadU32(c.SP + 56);
			c.S7 = mem.ReadU32(c.SP + 52);
			c.S6 = mem.ReadU32(c.SP + 48);
			c.S5 = mem.ReadU32(c.SP + 44);
			c.S4 = mem.ReadU32(c.SP + 40);
			c.S3 = mem.ReadU32(c.SP + 36);
			c.S2 = mem.ReadU32(c.SP + 32);
			c.S1 = mem.ReadU32(c.SP + 28);
			c.S0 = mem.ReadU32(c.SP + 24);
			c.SP = c.SP + 64;
		}
	}
}
