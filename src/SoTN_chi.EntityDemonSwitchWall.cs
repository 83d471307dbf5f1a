/*
 * Runs one update of a state-machine entity. The state halfword at entity+0x2C selects one of many
 * handler blocks in EntityDemonSwitchWall through a jump table held in emulated memory. The
 * handlers share the CpuContext registers and the PSMemory view. They initialize entities, take
 * primitive slots from a pool at 0x80086FEC (0x34 bytes each) that are chained through their first
 * word, rewrite 16-bit entries in an array whose base pointer is stored at 0x80073084, spawn child
 * entities, and advance or reset the state. Flag bytes near 0x8003BE3C gate several handlers, and
 * one handler sets a flag that another checks, so the order in which states run across updates
 * matters.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_chi {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityDemonSwitchWall(CpuContext c, IMemory m) {
		// The cast throws InvalidCastException if m is any IMemory other than PSMemory.
		PSMemory ps = (PSMemory)m;
		c.SP = c.SP - 0x30;
		ps.WriteU32(c.SP + 0x1C, c.S1);
		c.S1 = c.A0;
		ps.WriteU32(c.SP + 0x28, c.RA);
		ps.WriteU32(c.SP + 0x24, c.S3);
		ps.WriteU32(c.SP + 0x20, c.S2);
		ps.WriteU32(c.SP + 0x18, c.S0);
		// Loads the state halfword. The unsigned compare below sends every state above 0x10
		// straight to the exit without running a handler.
		c.V1 = ps.ReadU16(c.S1 + 0x2C);
		c.V0 = (uint)(c.V1 < 0x11 ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = c.V1 << 2;
			goto block_7;
		}
		c.V0 = c.V1 << 2;
		// The handler address is the word at 0x801A0000 - 0x4F00 + state*4; for example, state 3
		// reads 0x8019B10C.
		c.At = 0x801A0000u;
		c.At = c.At + c.V0;
		c.V0 = ps.ReadU32(c.At - 0x4F00);
		// Known handler addresses map to local labels. Any other address is run through the
		// dispatcher, and this method returns right after.
		switch (c.V0) {
			case 0x8019BF24u: goto block_0;
			case 0x8019BFC0u: goto block_1;
			case 0x8019BFDCu: goto block_2;
			case 0x8019C06Cu: goto block_4;
			case 0x8019C26Cu: goto block_6;
			case 0x8019C2FCu: goto block_7;
			case 0x8019C61Cu: goto block_8;
			case 0x8019C8A8u: goto block_9;
			case 0x8019CA7Cu: goto block_10;
			case 0x8019CA9Cu: goto block_11;
			case 0x8019CB24u: goto block_12;
			case 0x8019CB60u: goto block_14;
			case 0x8019CB80u: goto block_16;
			case 0x8019CBE8u: goto block_17;
			case 0x8019CDC0u: goto block_20;
			case 0x8019CDE0u: goto block_21;
			case 0x8019CEF8u: goto block_22;
			case 0x8019CF48u: goto block_24;
			case 0x8019D03Cu: goto block_25;
			case 0x8019D1FCu: goto block_27;
			case 0x8019D314u: goto block_28;
			default: Dispatcher.Call(c, m, c.V0); return;
		}
		// Initializes the entity from the descriptor at 0x8018067C and sets +0x56 to 1, then
		// copies a block of halfwords three columns wide and four rows high into the array.
		block_0:
		c.A0 = 0x80180000u;
		c.A0 = c.A0 + 0x67C;
		c.RA = 0x8019BF34;
		InitializeEntity_chi(c, m);
		c.V0 = 1;
		ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
		// The byte at 0x8003BE3C picks the source: the table at 0x8018089C, or the one 0x18 bytes
		// on, which is exactly the 12 halfwords one copy consumes.
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU8(c.V0 - 0x41C4);
		c.A2 = 0x80180000u;
		c.A2 = c.A2 + 0x89C;
		if (c.V0 == 0) {
			c.T0 = 0x6D;
		} else {
			c.T0 = 0x6D;
			c.A2 = c.A2 + 0x18;
		}
		c.A3 = 0;
		// Column T0 starts at 0x6D and row A1 runs 0..3; each write lands at base + T0*2 + A1*32,
		// so the first column goes to byte offsets 0xDA, 0xFA, 0x11A and 0x13A. The last write of
		// each column comes after the inner loop's break.
		do {
			Interrupts.Poll(c, m);
			c.A1 = 0;
			c.T1 = c.T0 << 1;
			do {
				Interrupts.Poll(c, m);
				c.V1 = c.A1 << 5;
				c.A1 = c.A1 + 1;
				c.V0 = 0x80070000u;
				c.V0 = ps.ReadU32(c.V0 + 0x3084);
				c.A0 = ps.ReadU16(c.A2 + 0x0);
				c.A2 = c.A2 + 0x2;
				c.V0 = c.T1 + c.V0;
				c.V1 = c.V1 + c.V0;
				c.V0 = (uint)((int)c.A1 < 0x4 ? 1 : 0);
				if (c.V0 == 0) {
					break;
				}
				ps.WriteU16(c.V1 + 0x0, (ushort)c.A0);
			} while (true);
			ps.WriteU16(c.V1 + 0x0, (ushort)c.A0);
			c.A3 = c.A3 + 1;
			c.V0 = (uint)((int)c.A3 < 0x3 ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			c.T0 = c.T0 + 0x1;
		} while (true);
		c.T0 = c.T0 + 0x1;
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU8(c.V0 - 0x41C4);
		// With the flag clear the state is left unchanged, so this block runs again next update;
		// with it set, +0x56 is cleared and the state jumps to 0x10.
		if (c.V0 == 0) {
			c.V0 = 0x10;
			goto block_7;
		}
		c.V0 = 0x10;
		ps.WriteU16(c.S1 + 0x56, (ushort)0);
		ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
		goto block_7;
		// Advances the state through block_3 only once the flag byte at 0x8003BE3C is nonzero;
		// otherwise it waits.
		block_1:
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU8(c.V0 - 0x41C4);
		if (c.V0 != 0) {
			goto block_3;
		}
		goto block_7;
		// Calls the routine whose address is stored at 0x8003C7B8 with A0 = 1 and A1 = 0x10. The
		// result is taken as a signed 16-bit slot index, and -1 sends the entity to
		// DestroyEntity_chi via block_5.
		block_2:
		c.A0 = 1;
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU32(c.V0 - 0x3848);
		c.A1 = 0x10;
		c.RA = 0x8019BFF4;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		c.V0 = 0xFFFFFFFFu;
		if (c.A0 == c.V0) {
			c.V0 = c.A0 << 1;
			goto block_5;
		}
		// Builds the slot address 0x80086FEC + index*0x34 from shifts and adds (index*3, *12, *13,
		// *52); index 2 gives 0x80087054.
		c.V0 = c.A0 << 1;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000u;
		c.V1 = c.V1 + 0x6FEC;
		c.S0 = c.V0 + c.V1;
		// Stores the index at +0x64 and the slot address at +0x7C, and sets bit 0x800000 of the
		// word at +0x34 in both branches.
		c.V0 = ps.ReadU32(c.S1 + 0x34);
		c.V1 = 0x800000u;
		ps.WriteU32(c.S1 + 0x64, c.A0);
		ps.WriteU32(c.S1 + 0x7C, c.S0);
		c.V0 = c.V0 | c.V1;
		if (c.S0 == 0) {
			ps.WriteU32(c.S1 + 0x34, c.V0);
		} else {
			ps.WriteU32(c.S1 + 0x34, c.V0);
			c.V0 = 8;
			// Walks the slot chain through each slot's first word, setting +0x32 to 8, until a
			// zero link.
			do {
				Interrupts.Poll(c, m);
				ps.WriteU16(c.S0 + 0x32, (ushort)c.V0);
				c.S0 = ps.ReadU32(c.S0 + 0x0);
			} while (c.S0 != 0);
		}
		// Shared step that raises the state by one.
		block_3:
		c.V0 = ps.ReadU16(c.S1 + 0x2C);
		c.V0 = c.V0 + 0x1;
		ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
		goto block_7;
		// The counter at +0x80 makes the halfword at +0x6 alternate up and down by one on odd and
		// even counts. Every eighth count also calls the routine at 0x8003C7DC with 0x644.
		block_4:
		c.V0 = ps.ReadU32(c.S1 + 0x80);
		c.V0 = c.V0 + 0x1;
		ps.WriteU32(c.S1 + 0x80, c.V0);
		c.V0 = c.V0 & 0x1;
		if (c.V0 != 0) {
			c.V0 = ps.ReadU16(c.S1 + 0x6);
			c.V0 = c.V0 + 0x1;
		} else {
			c.V0 = ps.ReadU16(c.S1 + 0x6);
			c.V0 = c.V0 - 0x1;
		}
		ps.WriteU16(c.S1 + 0x6, (ushort)c.V0);
		c.V0 = ps.ReadU32(c.S1 + 0x80);
		c.V0 = c.V0 & 0x7;
		if (c.V0 == 0) {
			c.V0 = 0x80040000u;
			c.V0 = ps.ReadU32(c.V0 - 0x3824);
			c.A0 = 0x644;
			c.RA = 0x8019C0CC;
			Dispatcher.Call(c, m, c.V0);
		}
		// After MoveEntity_chi, the value at +0x8 grows by 0x200 only while below 0x4000, so from
		// zero it stops at exactly 0x4000.
		c.RA = 0x8019C0D4;
		MoveEntity_chi(c, m);
		c.V1 = ps.ReadU32(c.S1 + 0x8);
		c.V0 = (uint)((int)c.V1 < 0x4000 ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = c.V1 + 0x200;
		} else {
			c.V0 = c.V1 + 0x200;
			ps.WriteU32(c.S1 + 0x8, c.V0);
		}
		// If FindFirstUnkPrim_chi returns a slot from the chain at +0x7C, its +0x2B byte is set to
		// 1 and it is placed from +0x2 and +0x6 with a random offset.
		c.A0 = ps.ReadU32(c.S1 + 0x7C);
		c.RA = 0x8019C0F8;
		FindFirstUnkPrim_chi(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0) {
			c.V0 = 1;
		} else {
			c.V0 = 1;
			ps.WriteU8(c.S0 + 0x2B, (byte)c.V0);
			c.RA = 0x8019C10C;
			Random_chi(c, m);
			c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x2);
			c.V0 = c.V0 & 0x3F;
			c.V1 = c.V1 + c.V0;
			// The value is +0x2 + (random & 0x3F) - 0x18, recomputed with -0x28 if it exceeds
			// 0x100. For example, +0x2 = 0xF0 and random 0x30 give 0x108, which becomes 0xF8.
			c.S2 = c.V1 - 0x18;
			c.V0 = (uint)((int)c.S2 < 0x101 ? 1 : 0);
			if (c.V0 == 0) {
				c.S2 = c.V1 - 0x28;
			}
			c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x6);
			ps.WriteU16(c.S0 + 0x8, (ushort)c.S2);
			c.S3 = c.V0 - 0x20;
			ps.WriteU16(c.S0 + 0xA, (ushort)c.S3);
		}
		// Each slot in the chain whose +0x2B byte is nonzero goes to UpdateFallingPebble on every
		// update.
		c.S0 = ps.ReadU32(c.S1 + 0x7C);
		if (c.S0 != 0) {
			do {
				Interrupts.Poll(c, m);
				c.V0 = ps.ReadU8(c.S0 + 0x2B);
				if (c.V0 != 0) {
					c.A0 = c.S0;
					c.RA = 0x8019C164;
					UpdateFallingPebble(c, m);
				}
				c.S0 = ps.ReadU32(c.S0 + 0x0);
			} while (c.S0 != 0);
		}
		// Spawns a type 0x15 entity from the range at 0x8007D858 (0x1780 bytes long). It is placed
		// at +0x2 - 0x18 plus random 0..0x1F and at +0x6 + 0x20, with random 0..3 at +0x30 and
		// 0xA0 at +0x24.
		c.A0 = 0x80080000u;
		c.A0 = c.A0 - 0x27A8;
		c.A1 = c.A0 + 0x1780;
		c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x2);
		c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x6);
		c.S2 = c.V0 - 0x18;
		c.S3 = c.V1 + 0x20;
		c.RA = 0x8019C194;
		AllocEntity_chi(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0) {
			c.A0 = 0x15;
		} else {
			c.A0 = 0x15;
			c.A1 = c.S0;
			c.RA = 0x8019C1A8;
			CreateEntityFromCurrentEntity_chi(c, m);
			c.RA = 0x8019C1B0;
			Random_chi(c, m);
			c.V0 = c.V0 & 0x1F;
			c.V0 = c.S2 + c.V0;
			ps.WriteU16(c.S0 + 0x2, (ushort)c.V0);
			ps.WriteU16(c.S0 + 0x6, (ushort)c.S3);
			c.RA = 0x8019C1C4;
			Random_chi(c, m);
			c.V0 = c.V0 & 0x3;
			ps.WriteU16(c.S0 + 0x30, (ushort)c.V0);
			c.V0 = 0xA0;
			ps.WriteU16(c.S0 + 0x24, (ushort)c.V0);
		}
		// The column count is (+0x2 - 0xE8) >> 4, capped at 3. A value of 0x108 gives 2, and
		// anything below 0xF8 gives zero or less, so nothing is copied.
		c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x2);
		c.T1 = c.V0 - 0xE8;
		c.T1 = (uint)((int)c.T1 >> 4);
		c.V0 = (uint)((int)c.T1 < 0x4 ? 1 : 0);
		if (c.V0 != 0) {
			c.T0 = 0x6D;
		} else {
			c.T0 = 0x6D;
			c.T1 = 0x3;
		}
		// Copies from the table at 0x801808B4 into columns from 0x6D, with the same four-row
		// layout as block_0.
		c.A2 = 0x80180000u;
		c.A2 = c.A2 + 0x8B4;
		if ((int)c.T1 <= 0) {
			c.A3 = 0;
		} else {
			c.A3 = 0;
			do {
				Interrupts.Poll(c, m);
				c.A1 = 0;
				c.T2 = c.T0 << 1;
				do {
					Interrupts.Poll(c, m);
					c.V1 = c.A1 << 5;
					c.A1 = c.A1 + 1;
					c.V0 = 0x80070000u;
					c.V0 = ps.ReadU32(c.V0 + 0x3084);
					c.A0 = ps.ReadU16(c.A2 + 0x0);
					c.A2 = c.A2 + 0x2;
					c.V0 = c.T2 + c.V0;
					c.V1 = c.V1 + c.V0;
					c.V0 = (uint)((int)c.A1 < 0x4 ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
					ps.WriteU16(c.V1 + 0x0, (ushort)c.A0);
				} while (true);
				ps.WriteU16(c.V1 + 0x0, (ushort)c.A0);
				c.A3 = c.A3 + 1;
				c.V0 = (uint)((int)c.A3 < (int)c.T1 ? 1 : 0);
				if (c.V0 == 0) {
					break;
				}
				c.T0 = c.T0 + 0x1;
			} while (true);
			c.T0 = c.T0 + 0x1;
		}
		// Once +0x2 reaches 0x129 the entity falls into block_5 and is destroyed.
		c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x2);
		c.V0 = (uint)((int)c.V0 < 0x129 ? 1 : 0);
		if (c.V0 != 0) {
			goto block_7;
		}
		block_5:
		c.A0 = c.S1;
		c.RA = 0x8019C264;
		DestroyEntity_chi(c, m);
		goto block_7;
		// Edge-detects bits of the halfword at 0x80097498. Bit 0x80 raises +0x56 and bit 0x20
		// lowers it, each only while its latch (+0x30 or +0x2E) is clear; a clear bit resets its
		// latch, so a held bit counts once.
		block_6:
		c.V0 = 0x80090000u;
		c.V0 = ps.ReadU16(c.V0 + 0x7498);
		c.V0 = c.V0 & 0x80;
		// While the 0x80 latch is still set the method exits here, so the 0x20 check is skipped
		// for that update.
		if (c.V0 != 0) {
			c.V0 = ps.ReadU16(c.S1 + 0x30);
			if (c.V0 != 0) {
				goto block_7;
			}
			c.V0 = ps.ReadU16(c.S1 + 0x56);
			c.V1 = ps.ReadU16(c.S1 + 0x30);
			c.V0 = c.V0 + 0x1;
			c.V1 = c.V1 | 0x1;
			ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
			ps.WriteU16(c.S1 + 0x30, (ushort)c.V1);
		} else {
			ps.WriteU16(c.S1 + 0x30, (ushort)0);
		}
		c.V0 = 0x80090000u;
		c.V0 = ps.ReadU16(c.V0 + 0x7498);
		c.V0 = c.V0 & 0x20;
		if (c.V0 != 0) {
			c.V0 = ps.ReadU16(c.S1 + 0x2E);
			if (c.V0 == 0) {
				c.V0 = ps.ReadU16(c.S1 + 0x56);
				c.V1 = ps.ReadU16(c.S1 + 0x2E);
				c.V0 = c.V0 - 0x1;
				c.V1 = c.V1 | 0x1;
				ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
				ps.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
			}
		} else {
			ps.WriteU16(c.S1 + 0x2E, (ushort)0);
		}
		// Common exit for the S1-based handlers; it restores the saved registers and releases the
		// 0x30-byte frame.
		block_7:
		c.RA = ps.ReadU32(c.SP + 0x28);
		c.S3 = ps.ReadU32(c.SP + 0x24);
		c.S2 = ps.ReadU32(c.SP + 0x20);
		c.S1 = ps.ReadU32(c.SP + 0x1C);
		c.S0 = ps.ReadU32(c.SP + 0x18);
		c.SP = c.SP + 0x30;
		return;
		// Initializes from 0x8018067C and, on the entity addressed by S2, sets +0x3E, +0x46, +0x47
		// and +0x3C, clears +0x56 and sets bit 0x400000 in +0x34.
		block_8:
		c.A0 = 0x80180000u;
		c.A0 = c.A0 + 0x67C;
		c.RA = 0x8019C62C;
		InitializeEntity_chi(c, m);
		c.V0 = 0x20;
		ps.WriteU16(c.S2 + 0x3E, (ushort)c.V0);
		c.V0 = 0x18;
		ps.WriteU8(c.S2 + 0x46, (byte)c.V0);
		c.V0 = 0x20;
		ps.WriteU8(c.S2 + 0x47, (byte)c.V0);
		c.V0 = 0x2;
		ps.WriteU16(c.S2 + 0x3C, (ushort)c.V0);
		c.V0 = ps.ReadU32(c.S2 + 0x34);
		c.V1 = 0x400000;
		ps.WriteU16(c.S2 + 0x56, (ushort)0x0);
		c.V0 = c.V0 | c.V1;
		ps.WriteU32(c.S2 + 0x34, c.V0);
		// The flag byte 0x8003BE3D selects the table at 0x801808CC or the one 0x18 bytes later;
		// the copy fills columns 0x160..0x162, four rows each.
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU8(c.V0 - 0x41C3);
		c.S0 = 0x80180000u;
		c.S0 = c.S0 + 0x8CC;
		if (c.V0 == 0) {
			c.A2 = 0x160;
		} else {
			c.A2 = 0x160;
			c.S0 = c.S0 + 0x18;
		}
		c.S4 = 0;
		do {
			Interrupts.Poll(c, m);
			c.A1 = 0;
			c.A3 = c.A2 << 1;
			do {
				Interrupts.Poll(c, m);
				c.V1 = c.A1 << 5;
				c.A1 = c.A1 + 1;
				c.V0 = 0x80070000u;
				c.V0 = ps.ReadU32(c.V0 + 0x3084);
				c.A0 = ps.ReadU16(c.S0 + 0x0);
				c.S0 = c.S0 + 0x2;
				c.V0 = c.A3 + c.V0;
				c.V1 = c.V1 + c.V0;
				c.V0 = (uint)((int)c.A1 < 0x4 ? 1 : 0);
				if (c.V0 == 0) {
					break;
				}
				ps.WriteU16(c.V1 + 0x0, (ushort)c.A0);
			} while (true);
			ps.WriteU16(c.V1 + 0x0, (ushort)c.A0);
			c.S4 = c.S4 + 1;
			c.V0 = (uint)((int)c.S4 < 0x3 ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			c.A2 = c.A2 + 0x1;
		} while (true);
		c.A2 = c.A2 + 0x1;
		// If that flag is set (block_12 sets it), the entity is destroyed right after the copy.
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU8(c.V0 - 0x41C3);
		if (c.V0 != 0) {
			c.A0 = 4;
			goto block_13;
		}
		c.A0 = 4;
		// Calls the routine at 0x8003C7B8 with A0 = 4 and A1 = 2. A result of -1 destroys the
		// entity; otherwise the slot address is index*0x34 past 0x80086FEC.
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU32(c.V0 - 0x3848);
		c.A1 = 2;
		c.RA = 0x8019C6EC;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		c.V0 = 0xFFFFFFFFu;
		if (c.A0 == c.V0) {
			c.V0 = c.A0 << 1;
			goto block_13;
		}
		c.V0 = c.A0 << 1;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000u;
		c.V1 = c.V1 + 0x6FEC;
		c.T4 = c.V0 + c.V1;
		c.S0 = 0x80180000u;
		c.S0 = c.S0 + 0x8FC;
		c.S1 = c.S2 + 0xBC;
		c.S4 = 0;
		c.S3 = c.S2 + 0xDA;
		c.V1 = 0x800000u;
		c.T3 = 0xF;
		c.A2 = (uint)(short)ps.ReadU16(c.S2 + 0x2);
		c.A1 = 0x84;
		ps.WriteU32(c.S2 + 0x64, c.A0);
		c.A0 = (uint)(short)ps.ReadU16(c.S2 + 0x6);
		c.V0 = ps.ReadU32(c.S2 + 0x34);
		c.T2 = 0x6A;
		ps.WriteU32(c.S2 + 0x7C, c.T4);
		c.T1 = c.A2 - 0x17;
		c.A3 = c.A2 + 0x9;
		c.T0 = c.A0 - 0x1F;
		c.A0 = c.A0 + 0x21;
		c.V0 = c.V0 | c.V1;
		ps.WriteU32(c.S2 + 0x34, c.V0);
		// Fills the first slot, and through its link word the second, with fixed bytes and with
		// values from +0x2 (-0x17, +9, +0x19) and +0x6 (-0x1F, +0x21).
		c.V0 = 0x7;
		ps.WriteU16(c.T4 + 0xE, (ushort)c.V0);
		c.V0 = 0x94;
		ps.WriteU8(c.T4 + 0x24, (byte)c.V0);
		ps.WriteU8(c.T4 + 0xC, (byte)c.V0);
		c.V0 = 0xB4;
		c.V1 = 0xC4;
		ps.WriteU16(c.T4 + 0x20, (ushort)c.T1);
		ps.WriteU16(c.T4 + 0x8, (ushort)c.T1);
		c.T1 = 0x2;
		c.A2 = c.A2 + 0x19;
		ps.WriteU16(c.T4 + 0x1A, (ushort)c.T3);
		ps.WriteU8(c.T4 + 0x30, (byte)c.V0);
		ps.WriteU8(c.T4 + 0x18, (byte)c.V0);
		ps.WriteU8(c.T4 + 0x19, (byte)c.A1);
		ps.WriteU8(c.T4 + 0xD, (byte)c.A1);
		ps.WriteU8(c.T4 + 0x31, (byte)c.V1);
		ps.WriteU8(c.T4 + 0x25, (byte)c.V1);
		ps.WriteU16(c.T4 + 0x2C, (ushort)c.A3);
		ps.WriteU16(c.T4 + 0x14, (ushort)c.A3);
		ps.WriteU16(c.T4 + 0x16, (ushort)c.T0);
		ps.WriteU16(c.T4 + 0xA, (ushort)c.T0);
		ps.WriteU16(c.T4 + 0x2E, (ushort)c.A0);
		ps.WriteU16(c.T4 + 0x22, (ushort)c.A0);
		ps.WriteU16(c.T4 + 0x26, (ushort)c.T2);
		ps.WriteU16(c.T4 + 0x32, (ushort)c.T1);
		c.T4 = ps.ReadU32(c.T4 + 0x0);
		c.V0 = 0x8;
		ps.WriteU16(c.T4 + 0xE, (ushort)c.V0);
		c.V0 = 0xBC;
		ps.WriteU8(c.T4 + 0x24, (byte)c.V0);
		ps.WriteU8(c.T4 + 0xC, (byte)c.V0);
		c.V0 = 0xCC;
		ps.WriteU16(c.T4 + 0x1A, (ushort)c.T3);
		ps.WriteU8(c.T4 + 0x30, (byte)c.V0);
		ps.WriteU8(c.T4 + 0x18, (byte)c.V0);
		ps.WriteU8(c.T4 + 0x19, (byte)c.A1);
		ps.WriteU8(c.T4 + 0xD, (byte)c.A1);
		ps.WriteU8(c.T4 + 0x31, (byte)c.V1);
		ps.WriteU8(c.T4 + 0x25, (byte)c.V1);
		ps.WriteU16(c.T4 + 0x20, (ushort)c.A3);
		ps.WriteU16(c.T4 + 0x8, (ushort)c.A3);
		ps.WriteU16(c.T4 + 0x2C, (ushort)c.A2);
		ps.WriteU16(c.T4 + 0x14, (ushort)c.A2);
		ps.WriteU16(c.T4 + 0x16, (ushort)c.T0);
		ps.WriteU16(c.T4 + 0xA, (ushort)c.T0);
		ps.WriteU16(c.T4 + 0x2E, (ushort)c.A0);
		ps.WriteU16(c.T4 + 0x22, (ushort)c.A0);
		ps.WriteU16(c.T4 + 0x26, (ushort)c.T2);
		ps.WriteU16(c.T4 + 0x32, (ushort)c.T1);
		// Rebuilds 15 children spaced 0xBC bytes apart after the entity: each is destroyed,
		// recreated as type 0x19, then given four halfwords from 0x801808FC. With S3 = child +
		// 0x1E, these set +0x30, add to +0x2, add to +0x6 and set +0x1E.
		do {
			Interrupts.Poll(c, m);
			c.A0 = c.S1;
			c.RA = 0x8019C83C;
			DestroyEntity_chi(c, m);
			c.A0 = 0x19;
			c.A1 = c.S2;
			c.A2 = c.S1;
			c.RA = 0x8019C84C;
			CreateEntityFromEntity_chi(c, m);
			c.V0 = ps.ReadU16(c.S0 + 0x0);
			c.S0 = c.S0 + 0x2;
			c.S4 = c.S4 + 0x1;
			c.S1 = c.S1 + 0xBC;
			ps.WriteU16(c.S3 + 0x12, (ushort)c.V0);
			c.V0 = ps.ReadU16(c.S3 - 0x1C);
			c.V1 = ps.ReadU16(c.S0 + 0x0);
			c.S0 = c.S0 + 0x2;
			c.V0 = c.V0 + c.V1;
			ps.WriteU16(c.S3 - 0x1C, (ushort)c.V0);
			c.V0 = ps.ReadU16(c.S3 - 0x18);
			c.V1 = ps.ReadU16(c.S0 + 0x0);
			c.S0 = c.S0 + 0x2;
			c.V0 = c.V0 + c.V1;
			ps.WriteU16(c.S3 - 0x18, (ushort)c.V0);
			c.V0 = ps.ReadU16(c.S0 + 0x0);
			c.S0 = c.S0 + 0x2;
			ps.WriteU16(c.S3 + 0x0, (ushort)c.V0);
			c.V0 = (uint)((int)c.S4 < 0xF ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			c.S3 = c.S3 + 0xBC;
		} while (true);
		c.S3 = c.S3 + 0xBC;
		goto block_16;
		// Acts only when bit 0x100 of +0x34 is set, and clears that bit. Each such hit raises the
		// counter n at +0x84, subtracts 8 from the byte at +0x46 and from +0x10, and calls the
		// routine at 0x8003C7DC with 0x644.
		block_9:
		c.V0 = ps.ReadU32(c.S2 + 0x34);
		c.V0 = c.V0 & 0x100;
		if (c.V0 == 0) {
			goto block_16;
		}
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU32(c.V0 - 0x3824);
		c.S0 = 0x80180000u;
		c.S0 = c.S0 + 0x8CC;
		c.A0 = 0x644;
		c.RA = 0x8019C8D4;
		Dispatcher.Call(c, m, c.V0);
		c.A1 = 0;
		c.V1 = 0x20;
		c.V0 = ps.ReadU16(c.S2 + 0x84);
		c.A0 = 0xFFFFFEFF;
		ps.WriteU16(c.S2 + 0x3E, (ushort)c.V1);
		c.V1 = ps.ReadU8(c.S2 + 0x46);
		c.V0 = c.V0 + 0x1;
		ps.WriteU16(c.S2 + 0x84, (ushort)c.V0);
		c.V0 = ps.ReadU32(c.S2 + 0x34);
		c.V1 = c.V1 + 0xF8;
		ps.WriteU8(c.S2 + 0x46, (byte)c.V1);
		c.V0 = c.V0 & c.A0;
		ps.WriteU32(c.S2 + 0x34, c.V0);
		c.V0 = ps.ReadU16(c.S2 + 0x10);
		c.A0 = (uint)(short)ps.ReadU16(c.S2 + 0x84);
		c.V0 = c.V0 - 0x8;
		c.V1 = c.A0 << 2;
		ps.WriteU16(c.S2 + 0x10, (ushort)c.V0);
		// The source is 0x801808CC + 2*(0x18 - 4n) and the column is 0x163 - n; n = 1 gives offset
		// 0x28 and column 0x162, copied as one four-row column.
		c.V0 = 0x18;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 1;
		c.S0 = c.V0 + c.S0;
		c.V0 = 0x163;
		c.A2 = c.V0 - c.A0;
		c.A2 = c.A2 << 1;
		do {
			Interrupts.Poll(c, m);
			c.V1 = c.A1 << 5;
			c.A1 = c.A1 + 1;
			c.V0 = 0x80070000u;
			c.V0 = ps.ReadU32(c.V0 + 0x3084);
			c.A0 = ps.ReadU16(c.S0 + 0x0);
			c.S0 = c.S0 + 0x2;
			c.V0 = c.A2 + c.V0;
			c.V1 = c.V1 + c.V0;
			c.V0 = (uint)((int)c.A1 < 0x4 ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			ps.WriteU16(c.V1 + 0x0, (ushort)c.A0);
		} while (true);
		ps.WriteU16(c.V1 + 0x0, (ushort)c.A0);
		// 940*(n-1) is built by shifts and subtractions. Since 940 = 5*0xBC, the loop raises the
		// +0x2C state of children 5n-4 through 5n, so n = 1 touches children 1 to 5.
		c.V1 = (uint)(short)ps.ReadU16(c.S2 + 0x84);
		c.S4 = 0;
		c.V1 = c.V1 - 0x1;
		c.V0 = c.V1 << 4;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 2;
		c.S1 = c.S2 + c.V0;
		c.A0 = c.S1 + 0xE8;
		do {
			Interrupts.Poll(c, m);
			c.V0 = ps.ReadU16(c.A0 + 0x0);
			c.S4 = c.S4 + 0x1;
			c.V0 = c.V0 + 0x1;
			ps.WriteU16(c.A0 + 0x0, (ushort)c.V0);
			c.V0 = (uint)((int)c.S4 < 0x5 ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			c.A0 = c.A0 + 0xBC;
		} while (true);
		c.A0 = c.A0 + 0xBC;
		// Spawns a type 2 entity at +0x2 + 0x20 - 12n and +0x6 + 0x10 with +0x30 = 0xC013. Three
		// allocation attempts follow for type 6 entities at +0x6 + 0x20 - 8*(random & 3); failed
		// attempts still count toward the three.
		c.S5 = 0x80080000u;
		c.S5 = c.S5 - 0x27A8;
		c.A0 = c.S5;
		c.A1 = c.S5 + 0x1780;
		c.V0 = (uint)(short)ps.ReadU16(c.S2 + 0x2);
		c.V1 = (uint)(short)ps.ReadU16(c.S2 + 0x84);
		c.S3 = (uint)(short)ps.ReadU16(c.S2 + 0x6);
		c.S0 = c.V0 + 0x20;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.S0 = c.S0 - c.V0;
		c.RA = 0x8019C9E4;
		AllocEntity_chi(c, m);
		c.S1 = c.V0;
		if (c.S1 == 0) {
			c.S4 = 0;
		} else {
			c.S4 = 0;
			c.A0 = 0x2;
			c.A1 = c.S2;
			c.A2 = c.S1;
			c.RA = 0x8019CA00;
			CreateEntityFromEntity_chi(c, m);
			c.V0 = c.S3 + 0x10;
			ps.WriteU16(c.S1 + 0x6, (ushort)c.V0);
			c.V0 = 0xC013;
			ps.WriteU16(c.S1 + 0x2, (ushort)c.S0);
			ps.WriteU16(c.S1 + 0x30, (ushort)c.V0);
		}
		c.A0 = c.S5;
		do {
			Interrupts.Poll(c, m);
			c.A1 = c.S5 + 0x1780;
			c.RA = 0x8019CA20;
			AllocEntity_chi(c, m);
			c.S1 = c.V0;
			if (c.S1 == 0) {
				c.S4 = c.S4 + 0x1;
			} else {
				c.S4 = c.S4 + 0x1;
				c.A0 = 0x6;
				c.A1 = c.S2;
				c.A2 = c.S1;
				c.RA = 0x8019CA3C;
				CreateEntityFromEntity_chi(c, m);
				ps.WriteU16(c.S1 + 0x2, (ushort)c.S0);
				c.RA = 0x8019CA44;
				Random_chi(c, m);
				c.V0 = c.V0 & 0x3;
				c.V0 = c.V0 << 3;
				c.V0 = c.V0 - 0x20;
				c.V0 = c.S3 - c.V0;
				ps.WriteU16(c.S1 + 0x6, (ushort)c.V0);
				c.V0 = 0xC010;
				ps.WriteU16(c.S1 + 0x30, (ushort)c.V0);
			}
			c.V0 = (uint)((int)c.S4 < 0x3 ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			c.A0 = c.S5;
		} while (true);
		c.A0 = c.S5;
		// The new state is the current state plus n, written through block_15.
		c.V0 = ps.ReadU16(c.S2 + 0x2C);
		c.V1 = ps.ReadU16(c.S2 + 0x84);
		c.V0 = c.V0 + c.V1;
		goto block_15;
		// Sets +0x32 of the second slot to 8, starts the +0x94 timer at 0x14 and sets the state to
		// 8.
		block_10:
		c.T4 = ps.ReadU32(c.S2 + 0x7C);
		c.V1 = 0x8;
		c.T4 = ps.ReadU32(c.T4 + 0x0);
		c.V0 = 0x14;
		ps.WriteU16(c.T4 + 0x32, (ushort)c.V1);
		ps.WriteU16(c.S2 + 0x94, (ushort)c.V0);
		ps.WriteU16(c.S2 + 0x2C, (ushort)c.V1);
		goto block_16;
		// Lowers the first slot's byte at +0x30 (mirrored at +0x18) and halfword at +0x2C
		// (mirrored at +0x14) by 0x10. It then spawns a type 0xC entity from the range at
		// 0x8007A958 at 0x20 and 0x188 minus the halfwords at 0x8007308E and 0x80073092, and
		// restarts the timer with state 8.
		block_11:
		c.A0 = 0x80080000u;
		c.A0 = c.A0 - 0x56A8;
		c.T4 = ps.ReadU32(c.S2 + 0x7C);
		c.A1 = c.A0 + 0x1780;
		c.V0 = ps.ReadU8(c.T4 + 0x30);
		c.V1 = ps.ReadU16(c.T4 + 0x2C);
		c.V0 = c.V0 - 0x10;
		c.V1 = c.V1 - 0x10;
		ps.WriteU8(c.T4 + 0x30, (byte)c.V0);
		ps.WriteU8(c.T4 + 0x18, (byte)c.V0);
		ps.WriteU16(c.T4 + 0x2C, (ushort)c.V1);
		ps.WriteU16(c.T4 + 0x14, (ushort)c.V1);
		c.RA = 0x8019CAD0;
		AllocEntity_chi(c, m);
		c.S1 = c.V0;
		if (c.S1 == 0) {
			c.A0 = 0xC;
		} else {
			c.A0 = 0xC;
			c.A1 = c.S1;
			c.RA = 0x8019CAE4;
			CreateEntityFromCurrentEntity_chi(c, m);
			c.V1 = 0x80070000u;
			c.V1 = ps.ReadU16(c.V1 + 0x308E);
			c.V0 = 0x20;
			c.V0 = c.V0 - c.V1;
			ps.WriteU16(c.S1 + 0x2, (ushort)c.V0);
			c.V1 = 0x80070000u;
			c.V1 = ps.ReadU16(c.V1 + 0x3092);
			c.V0 = 0x3;
			ps.WriteU16(c.S1 + 0x30, (ushort)c.V0);
			c.V0 = 0x188;
			c.V0 = c.V0 - c.V1;
			ps.WriteU16(c.S1 + 0x6, (ushort)c.V0);
		}
		c.V0 = 0x14;
		ps.WriteU16(c.S2 + 0x94, (ushort)c.V0);
		c.V0 = 0x8;
		goto block_15;
		// Sets the flag byte 0x8003BE3D to 1, calls the routine at 0x8003C86C with 0x51, then
		// falls into block_13, which destroys the entity.
		block_12:
		c.T4 = ps.ReadU32(c.S2 + 0x7C);
		c.V0 = 0x8;
		ps.WriteU16(c.T4 + 0x32, (ushort)c.V0);
		ps.WriteU16(c.S2 + 0x3C, (ushort)0);
		c.V1 = 0x80040000u;
		c.V1 = ps.ReadU32(c.V1 - 0x3794);
		c.V0 = 0x1;
		c.At = 0x80040000u;
		ps.WriteU8(c.At - 0x41C3, (byte)c.V0);
		c.A0 = 0x51;
		c.RA = 0x8019CB50;
		Dispatcher.Call(c, m, c.V1);
		block_13:
		c.A0 = c.S2;
		c.RA = 0x8019CB58;
		DestroyEntity_chi(c, m);
		goto block_16;
		// Counts +0x94 down; only the update where it reaches zero sets the state to 1 through
		// block_15.
		block_14:
		c.V0 = ps.ReadU16(c.S2 + 0x94);
		c.V0 = c.V0 - 0x1;
		ps.WriteU16(c.S2 + 0x94, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0) {
			c.V0 = 0x1;
			goto block_16;
		}
		c.V0 = 0x1;
		block_15:
		ps.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
		block_16:
		c.RA = ps.ReadU32(c.SP + 0x28);
		c.S5 = ps.ReadU32(c.SP + 0x24);
		c.S4 = ps.ReadU32(c.SP + 0x20);
		c.S3 = ps.ReadU32(c.SP + 0x1C);
		c.S2 = ps.ReadU32(c.SP + 0x18);
		c.S1 = ps.ReadU32(c.SP + 0x14);
		c.S0 = ps.ReadU32(c.SP + 0x10);
		c.SP = c.SP + 0x30;
		return;
		// Initializes from 0x8018067C and sets +0x24 to 0x6A and +0x56 to 5, or to 6 when +0x30 is
		// nonzero. The same test picks start index 0xC0 or 0xDF for the writes of 0x32E below.
		block_17:
		c.A0 = 0x80180000u;
		c.A0 = c.A0 + 0x67C;
		c.RA = 0x8019CBF8;
		InitializeEntity_chi(c, m);
		c.V1 = ps.ReadU16(c.S1 + 0x30);
		c.V0 = 0x6A;
		if (c.V1 == 0) {
			ps.WriteU16(c.S1 + 0x24, (ushort)c.V0);
		} else {
			ps.WriteU16(c.S1 + 0x24, (ushort)c.V0);
			c.V0 = 0x6;
			ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
			c.A1 = 0xDF;
			goto block_18;
		}
		c.V0 = 0x5;
		ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
		c.A1 = 0xC0;
		block_18:
		c.A2 = 0x32E;
		c.A0 = 0x3;
		// A0 counts down from 3, and the write after the break makes four stores in all, spaced
		// 0x20 entries apart: for example, 0xC0, 0xE0, 0x100 and 0x120.
		do {
			Interrupts.Poll(c, m);
			c.V0 = c.A1 << 1;
			c.A1 = c.A1 + 0x20;
			c.V1 = 0x80070000u;
			c.V1 = ps.ReadU32(c.V1 + 0x3084);
			c.A0 = c.A0 - 0x1;
			c.V0 = c.V0 + c.V1;
			if ((int)c.A0 < 0) {
				break;
			}
			ps.WriteU16(c.V0 + 0x0, (ushort)c.A2);
		} while (true);
		ps.WriteU16(c.V0 + 0x0, (ushort)c.A2);
		// Calls the routine at 0x8003C7B8 with A0 = 4 and A1 = 0x10; a result of -1 skips the rest
		// and exits.
		c.A0 = 4;
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU32(c.V0 - 0x3848);
		c.A1 = 0x10;
		c.RA = 0x8019CC64;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		c.V0 = 0xFFFFFFFFu;
		if (c.A0 == c.V0) {
			c.V0 = c.A0 << 1;
			goto block_26;
		}
		c.V0 = c.A0 << 1;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000u;
		c.V1 = c.V1 + 0x6FEC;
		c.S0 = c.V0 + c.V1;
		c.V0 = ps.ReadU32(c.S1 + 0x34);
		c.V1 = 0x800000u;
		ps.WriteU32(c.S1 + 0x64, c.A0);
		ps.WriteU32(c.S1 + 0x7C, c.S0);
		c.V0 = c.V0 | c.V1;
		ps.WriteU32(c.S1 + 0x34, c.V0);
		c.V0 = 0xF;
		ps.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
		c.V0 = 0x1B;
		ps.WriteU16(c.S0 + 0xE, (ushort)c.V0);
		c.V0 = ps.ReadU16(c.S1 + 0x30);
		if (c.V0 == 0) {
			c.V0 = 0xE3;
		} else {
			c.V0 = 0xE3;
			ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
			ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
			c.V0 = 0xD3;
			goto block_19;
		}
		c.V0 = 0xD4;
		ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
		ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
		c.V0 = 0xE4;
		block_19:
		ps.WriteU8(c.S0 + 0x30, (byte)c.V0);
		ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
		c.V0 = 0x9C;
		ps.WriteU8(c.S0 + 0x19, (byte)c.V0);
		ps.WriteU8(c.S0 + 0xD, (byte)c.V0);
		c.V0 = 0xDC;
		ps.WriteU8(c.S0 + 0x31, (byte)c.V0);
		ps.WriteU8(c.S0 + 0x25, (byte)c.V0);
		c.V0 = ps.ReadU16(c.S1 + 0x30);
		c.A0 = 0x80070000u;
		c.A0 = ps.ReadU16(c.A0 + 0x308E);
		c.V1 = 0x1C;
		ps.WriteU16(c.S0 + 0x16, (ushort)c.V1);
		ps.WriteU16(c.S0 + 0xA, (ushort)c.V1);
		c.V1 = 0x5C;
		ps.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
		ps.WriteU16(c.S0 + 0x22, (ushort)c.V1);
		c.V1 = 0x6B;
		ps.WriteU16(c.S0 + 0x26, (ushort)c.V1);
		c.V1 = 0x2;
		ps.WriteU16(c.S0 + 0x32, (ushort)c.V1);
		// Branchless choice: (+0x30 != 0) negated is all ones or zero, then masked to 0x1F0 or 0.
		// The halfword at 0x8007308E is subtracted to give the value at +0x8/+0x20, and
		// +0x14/+0x2C get that value plus 0x10.
		c.V0 = (uint)(0u < c.V0 ? 1 : 0);
		c.V0 = 0u - c.V0;
		c.V0 = c.V0 & 0x1F0;
		c.V0 = c.V0 - c.A0;
		c.A2 = c.V0;
		c.V0 = c.V0 + 0x10;
		ps.WriteU16(c.S0 + 0x20, (ushort)c.A2);
		ps.WriteU16(c.S0 + 0x8, (ushort)c.A2);
		ps.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
		ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
		// Every remaining slot in the chain gets the same fixed bytes and halfwords; the loop ends
		// at a zero link.
		c.S0 = ps.ReadU32(c.S0 + 0x0);
		if (c.S0 == 0) {
			c.V0 = 0x1;
			goto block_26;
		}
		c.V0 = 0x1;
		c.V1 = 0x20;
		c.A2 = 0x40;
		c.A1 = 0x6C;
		c.A0 = 0x8;
		ps.WriteU8(c.S0 + 0x7, (byte)c.V0);
		do {
			Interrupts.Poll(c, m);
			ps.WriteU8(c.S0 + 0xD, (byte)c.V0);
			ps.WriteU8(c.S0 + 0xC, (byte)c.V0);
			ps.WriteU8(c.S0 + 0x4, (byte)c.V1);
			ps.WriteU8(c.S0 + 0x5, (byte)c.A2);
			ps.WriteU8(c.S0 + 0x6, (byte)c.V1);
			ps.WriteU16(c.S0 + 0x26, (ushort)c.A1);
			ps.WriteU16(c.S0 + 0x32, (ushort)c.A0);
			c.S0 = ps.ReadU32(c.S0 + 0x0);
			if (c.S0 == 0) {
				goto block_26;
			}
			ps.WriteU8(c.S0 + 0x7, (byte)c.V0);
		} while (true);
		// Advances the state only while bit 0x1000 of the halfword at 0x80097490 is set.
		block_20:
		c.V0 = 0x80090000u;
		c.V0 = ps.ReadU16(c.V0 + 0x7490);
		c.V0 = c.V0 & 0x1000;
		if (c.V0 != 0) {
			goto block_23;
		}
		goto block_26;
		// Adds the velocity at +0xC to the 32-bit value at +0x4 (whose upper half is +0x6), then
		// adds 0x8000 to the velocity. Nothing more happens while +0x6 is below 0x61.
		block_21:
		c.V0 = ps.ReadU32(c.S1 + 0x4);
		c.V1 = ps.ReadU32(c.S1 + 0xC);
		c.A2 = ps.ReadU16(c.S1 + 0x2);
		c.V0 = c.V0 + c.V1;
		c.V1 = ps.ReadU32(c.S1 + 0xC);
		c.A0 = 0x8000;
		ps.WriteU32(c.S1 + 0x4, c.V0);
		c.V0 = ps.ReadU16(c.S1 + 0x6);
		c.V1 = c.V1 + c.A0;
		c.A1 = c.V0 + 0x22;
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 0x61 ? 1 : 0);
		if (c.V0 != 0) {
			ps.WriteU32(c.S1 + 0xC, c.V1);
			goto block_26;
		}
		ps.WriteU32(c.S1 + 0xC, c.V1);
		// Calls the routine at 0x8003C7BC with +0x2, +0x6 + 0x22, a result buffer at SP+0x10, and
		// 0; a zero first word in the buffer ends the update.
		c.A0 = c.A2 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.A1 = c.A1 << 16;
		c.A1 = (uint)((int)c.A1 >> 16);
		c.A2 = c.SP + 0x10;
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU32(c.V0 - 0x3844);
		c.A3 = 0;
		c.RA = 0x8019CE44;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = ps.ReadU32(c.SP + 0x10);
		if (c.V0 == 0) {
			goto block_26;
		}
		// On a hit, +0x6 is moved by the halfword at SP+0x28, and the velocity is negated and
		// divided by 4. For negative values 3 is added before the shift so it rounds toward zero,
		// so 0x20000 becomes -0x8000.
		c.V0 = ps.ReadU32(c.S1 + 0xC);
		c.V1 = ps.ReadU16(c.S1 + 0x6);
		c.A0 = ps.ReadU16(c.SP + 0x28);
		c.V0 = 0u - c.V0;
		c.V1 = c.V1 + c.A0;
		ps.WriteU16(c.S1 + 0x6, (ushort)c.V1);
		if ((int)c.V0 >= 0) {
			ps.WriteU32(c.S1 + 0xC, c.V0);
		} else {
			ps.WriteU32(c.S1 + 0xC, c.V0);
			c.V0 = c.V0 + 0x3;
		}
		c.V0 = (uint)((int)c.V0 >> 2);
		ps.WriteU32(c.S1 + 0xC, c.V0);
		// Spawns a type 6 entity with +0x30 = 0x10 at +0x2 - 8 + 2*(random & 7) and +0x6 + 0x20.
		c.A0 = 0x80080000u;
		c.A0 = c.A0 - 0x27A8;
		c.A1 = c.A0 + 0x1780;
		c.RA = 0x8019CE90;
		AllocEntity_chi(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0) {
			c.A0 = 0x6;
		} else {
			c.A0 = 0x6;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 0x8019CEA8;
			CreateEntityFromEntity_chi(c, m);
			c.RA = 0x8019CEB0;
			Random_chi(c, m);
			c.V1 = 0x10;
			c.V0 = c.V0 & 0x7;
			c.A0 = ps.ReadU16(c.S0 + 0x2);
			c.V0 = c.V0 << 1;
			ps.WriteU16(c.S0 + 0x30, (ushort)c.V1);
			c.V1 = ps.ReadU16(c.S0 + 0x6);
			c.A0 = c.A0 - 0x8;
			c.A0 = c.A0 + c.V0;
			c.V1 = c.V1 + 0x20;
			ps.WriteU16(c.S0 + 0x2, (ushort)c.A0);
			ps.WriteU16(c.S0 + 0x6, (ushort)c.V1);
		}
		// A rebound below -0x1FFF, such as -0x8000, keeps the state; a weaker one, such as
		// -0x1000, advances it.
		c.V0 = ps.ReadU32(c.S1 + 0xC);
		c.V0 = (uint)((int)c.V0 < -0x1FFF ? 1 : 0);
		if (c.V0 != 0) {
			goto block_26;
		}
		goto block_23;
		// Writes 0x3A1 to four entries starting at index 0xC0, or 0xDF when +0x30 is nonzero, then
		// advances the state.
		block_22:
		c.V0 = ps.ReadU16(c.S1 + 0x30);
		if (c.V0 == 0) {
			c.A1 = 0xC0;
		} else {
			c.A1 = 0xC0;
			c.A1 = 0xDF;
		}
		c.A2 = 0x3A1;
		c.A0 = 0x3;
		do {
			Interrupts.Poll(c, m);
			c.V0 = c.A1 << 1;
			c.A1 = c.A1 + 0x20;
			c.V1 = 0x80070000u;
			c.V1 = ps.ReadU32(c.V1 + 0x3084);
			c.A0 = c.A0 - 0x1;
			c.V0 = c.V0 + c.V1;
			if ((int)c.A0 < 0) {
				break;
			}
			ps.WriteU16(c.V0 + 0x0, (ushort)c.A2);
		} while (true);
		ps.WriteU16(c.V0 + 0x0, (ushort)c.A2);
		block_23:
		c.V0 = ps.ReadU16(c.S1 + 0x2C);
		c.V0 = c.V0 + 0x1;
		ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
		goto block_26;
		// Subtracts 0x4000 from the 32-bit value at +0x4 on every update.
		block_24:
		c.V0 = ps.ReadU32(c.S1 + 0x4);
		c.V1 = 0x80040000u;
		c.V1 = ps.ReadU32(c.V1 - 0x3668);
		c.V0 = c.V0 - 0x4000;
		ps.WriteU32(c.S1 + 0x4, c.V0);
		c.V0 = c.V1 & 0x7;
		if (c.V0 != 0) {
			c.A1 = 0x120;
		} else {
			c.A1 = 0x120;
			c.V0 = c.V1 & 0x1;
			if (c.V0 != 0) {
				c.S0 = ps.ReadU32(c.S1 + 0x7C);
				c.A0 = ps.ReadU32(c.S0 + 0x0);
				c.RA = 0x8019CF88;
				FindFirstUnkPrim_chi(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.V0 = 0x1;
				} else {
					c.V0 = 0x1;
					ps.WriteU8(c.S0 + 0x2B, (byte)c.V0);
					c.RA = 0x8019CF9C;
					Random_chi(c, m);
					c.A0 = ps.ReadU16(c.S1 + 0x2);
					c.V1 = 0x5C;
					ps.WriteU16(c.S0 + 0xA, (ushort)c.V1);
					c.V1 = 0x2;
					c.V0 = c.V0 & 0xF;
					ps.WriteU16(c.S0 + 0x32, (ushort)c.V1);
					c.A0 = c.A0 + c.V0;
					c.A2 = c.A0 - 0x8;
					ps.WriteU16(c.S0 + 0x8, (ushort)c.A2);
				}
				c.A1 = 0x120;
			}
		}
		// Writes 0x32E to (0x7A - +0x6) >> 4 entries, starting at index 0x120 (0x13F when +0x30 is
		// nonzero) and stepping back 0x20 each time. A value of 0x5A gives two writes.
		c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x6);
		c.V1 = 0x7A;
		c.V1 = c.V1 - c.V0;
		c.V0 = ps.ReadU16(c.S1 + 0x30);
		if (c.V0 == 0) {
			c.V1 = (uint)((int)c.V1 >> 4);
		} else {
			c.V1 = (uint)((int)c.V1 >> 4);
			c.A1 = 0x13F;
		}
		if ((int)c.V1 <= 0) {
			c.A0 = 0;
		} else {
			c.A0 = 0;
			c.A3 = 0x32E;
			c.A2 = c.V1;
			do {
				Interrupts.Poll(c, m);
				c.V0 = c.A1 << 1;
				c.V1 = 0x80070000u;
				c.V1 = ps.ReadU32(c.V1 + 0x3084);
				c.A0 = c.A0 + 0x1;
				c.V0 = c.V0 + c.V1;
				ps.WriteU16(c.V0 + 0x0, (ushort)c.A3);
				c.V0 = (uint)((int)c.A0 < (int)c.A2 ? 1 : 0);
				if (c.V0 == 0) {
					break;
				}
				c.A1 = c.A1 - 0x20;
			} while (true);
			c.A1 = c.A1 - 0x20;
		}
		// This block resets the +0x80 timer to 0x20 on every update and advances the state once
		// +0x6 is below 0x3A. The countdown in block_25 can only run out after this block stops
		// being entered.
		c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x6);
		c.V1 = 0x20;
		c.V0 = (uint)((int)c.V0 < 0x3A ? 1 : 0);
		if (c.V0 == 0) {
			ps.WriteU16(c.S1 + 0x80, (ushort)c.V1);
		} else {
			ps.WriteU16(c.S1 + 0x80, (ushort)c.V1);
			c.V0 = ps.ReadU16(c.S1 + 0x2C);
			c.V0 = c.V0 + 0x1;
			ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
		}
		// Raises each flagged slot's +0xA by 2 per update; once it reaches 0xA1, the slot's +0x32
		// becomes 8 and its +0x2B flag is cleared, so it stops moving.
		block_25:
		c.S0 = ps.ReadU32(c.S1 + 0x7C);
		if (c.S0 != 0) {
			c.V1 = 0x8;
			do {
				Interrupts.Poll(c, m);
				c.V0 = ps.ReadU8(c.S0 + 0x2B);
				if (c.V0 != 0) {
					c.V0 = ps.ReadU16(c.S0 + 0xA);
					c.V0 = c.V0 + 0x2;
					ps.WriteU16(c.S0 + 0xA, (ushort)c.V0);
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < 0xA1 ? 1 : 0);
					if (c.V0 == 0) {
						ps.WriteU16(c.S0 + 0x32, (ushort)c.V1);
						ps.WriteU8(c.S0 + 0x2B, (byte)0);
					}
				}
				c.S0 = ps.ReadU32(c.S0 + 0x0);
			} while (c.S0 != 0);
		}
		// Destroys the entity when the 16-bit timer at +0x80 reaches zero.
		c.V0 = ps.ReadU16(c.S1 + 0x80);
		c.V0 = c.V0 - 0x1;
		ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 == 0) {
			c.A0 = c.S1;
			c.RA = 0x8019D0C0;
			DestroyEntity_chi(c, m);
		}
		block_26:
		c.RA = ps.ReadU32(c.SP + 0x48);
		c.S1 = ps.ReadU32(c.SP + 0x44);
		c.S0 = ps.ReadU32(c.SP + 0x40);
		c.SP = c.SP + 0x50;
		return;
		// When the flag byte 0x8003BE3E is set, the entity is destroyed and control passes to
		// func_8019D99C.
		block_27:
		c.V0 = 0x80040000u;
		c.V0 = ps.ReadU8(c.V0 - 0x41C2);
		if (c.V0 == 0) {
			c.S1 = 0;
		} else {
			c.S1 = 0;
			c.A0 = c.S2;
			c.RA = 0x8019D218;
			DestroyEntity_chi(c, m);
			func_8019D99C(c, m);
			return;
		}
		// Otherwise places the entity at 0xCF and 0x23F minus the halfwords at 0x8007308E and
		// 0x80073092, initializes it, clears +0x56 and sets bit 4 of the byte at +0x19.
		c.A0 = 0x80180000u;
		c.A0 = c.A0 + 0x67C;
		c.V1 = 0x80070000u;
		c.V1 = ps.ReadU16(c.V1 + 0x308E);
		c.V0 = 0xCF;
		c.V0 = c.V0 - c.V1;
		ps.WriteU16(c.S2 + 0x2, (ushort)c.V0);
		c.V1 = 0x80070000u;
		c.V1 = ps.ReadU16(c.V1 + 0x3092);
		c.V0 = 0x23F;
		c.V0 = c.V0 - c.V1;
		ps.WriteU16(c.S2 + 0x6, (ushort)c.V0);
		c.RA = 0x8019D254;
		InitializeEntity_chi(c, m);
		c.A1 = 0x80180000u;
		c.A1 = c.A1 + 0x974;
		c.V0 = ps.ReadU8(c.S2 + 0x19);
		c.A2 = 0x80180000u;
		c.A2 = c.A2 + 0x9BC;
		ps.WriteU16(c.S2 + 0x56, (ushort)0);
		c.V0 = c.V0 | 0x4;
		ps.WriteU8(c.S2 + 0x19, (byte)c.V0);
		// Makes three table-driven passes over the array. The first makes 17 writes of values from
		// 0x801809BC at signed indexes from 0x80180974. The second makes 15 zero writes at indexes
		// from 0x80180998, and the third makes 2 writes of values from 0x801809E0 at the indexes
		// that follow.
		do {
			Interrupts.Poll(c, m);
			c.S1 = c.S1 + 0x1;
			c.V0 = (uint)(short)ps.ReadU16(c.A1 + 0x0);
			c.A1 = c.A1 + 0x2;
			c.A0 = ps.ReadU16(c.A2 + 0x0);
			c.V1 = 0x80070000u;
			c.V1 = ps.ReadU32(c.V1 + 0x3084);
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 + c.V1;
			ps.WriteU16(c.V0 + 0x0, (ushort)c.A0);
			c.V0 = (uint)((int)c.S1 < 0x11 ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			c.A2 = c.A2 + 0x2;
		} while (true);
		c.A2 = c.A2 + 0x2;
		c.A1 = 0x80180000u;
		c.A1 = c.A1 + 0x998;
		c.A2 = 0x80180000u;
		c.A2 = c.A2 + 0x9E0;
		c.S1 = 0;
		do {
			Interrupts.Poll(c, m);
			c.S1 = c.S1 + 0x1;
			c.V0 = (uint)(short)ps.ReadU16(c.A1 + 0x0);
			c.V1 = 0x80070000u;
			c.V1 = ps.ReadU32(c.V1 + 0x3084);
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 + c.V1;
			ps.WriteU16(c.V0 + 0x0, (ushort)0);
			c.V0 = (uint)((int)c.S1 < 0xF ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			c.A1 = c.A1 + 0x2;
		} while (true);
		c.A1 = c.A1 + 0x2;
		c.S1 = 0;
		do {
			Interrupts.Poll(c, m);
			c.S1 = c.S1 + 0x1;
			c.V0 = (uint)(short)ps.ReadU16(c.A1 + 0x0);
			c.A1 = c.A1 + 0x2;
			c.A0 = ps.ReadU16(c.A2 + 0x0);
			c.V1 = 0x80070000u;
			c.V1 = ps.ReadU32(c.V1 + 0x3084);
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 + c.V1;
			ps.WriteU16(c.V0 + 0x0, (ushort)c.A0);
			c.V0 = (uint)((int)c.S1 < 0x2 ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			c.A2 = c.A2 + 0x2;
		} while (true);
		c.A2 = c.A2 + 0x2;
		// Loads the signed halfword at 0x800733DA into S4 and continues at 0x8019D31C through the
		// dispatcher; no epilogue follows here.
		block_28:
		c.S4 = 0x80070000u;
		c.S4 = (uint)(short)ps.ReadU16(c.S4 + 0x33DA);
		Dispatcher.Call(c, m, 0x8019D31C);
	}
}
