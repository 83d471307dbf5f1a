/*
 * Two per-call entity update routines that read and write an entity record through the register
 * fields of a CpuContext and byte-addressed PSMemory, with the record's address passed in A0 and
 * kept in S0. Each one selects its work by the halfword at record offset 44, where 0 is a one-time
 * setup step, and either may remove the entity through DestroyEntity_top. EntityBreakableWall_top
 * counts passes through state 2, spawns a child entity on each pass, and rewrites three halfwords
 * in an external buffer when the count reaches three. EntityTriangleElevator_top reverses a speed
 * between two bounds, applies table-driven offsets after collisions, and repositions a linked
 * record on every call.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
	public static partial class SoTN_top
	{
		[MethodImpl(MethodImplOptions.NoInlining)]

		public static void EntityBreakableWall_top(CpuContext c, IMemory m)
		{
			var a = (PSMemory)m;
			// Reserves 32 bytes and saves S0, S1 and RA. Every exit ends at L5, which restores
			// them, so any new early exit must jump there rather than return.
			c.SP = c.SP - 32;
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 24, c.RA);
			a.WriteU32(c.SP + 20, c.S1);
			// State 1 falls through to the byte-72 check below, 0 runs setup, 2 goes to L1, 3 goes
			// to L3, and any other value exits unchanged.
			c.V1 = a.ReadU16(c.S0 + 44);
			c.V0 = 1;
			if (c.V1 == c.V0) {
				c.V0 = (int)c.V1 < 2 ? 1u : 0;
			} else {
				c.V0 = (int)c.V1 < 2 ? 1u : 0;
				if (c.V0 != 0) {
					if (c.V1 != 0) goto L5;
				} else {
					c.V0 = 2;
					if (c.V1 == c.V0) {
						c.V0 = 3;
						goto L1;
					}
					c.V0 = 3;
					if (c.V1 != c.V0) goto L5;
					goto L3;
				}
				c.A0 = 2149056512;
				c.A0 = c.A0 + 2560;
				c.RA = 2149229500;
				InitializeEntity_top(c, m);
				c.V1 = a.ReadU16(c.S0 + 48);
				c.V0 = 106;
				a.WriteU16(c.S0 + 36, (UInt16)c.V0);
				c.V0 = 15;
				a.WriteU16(c.S0 + 86, (UInt16)c.V0);
				c.V0 = 8;
				a.WriteU8(c.S0 + 70, (Byte)c.V0);
				c.V0 = 24;
				a.WriteU8(c.S0 + 71, (Byte)c.V0);
				c.V0 = 8;
				a.WriteU16(c.S0 + 16, (UInt16)c.V0);
				c.V0 = 2;
				a.WriteU16(c.S0 + 18, (UInt16)0);
				// Offset 48 picks which of two adjacent flag bytes to test: zero reads the one at
				// -16771 and nonzero the one at -16770 from the same base.
				if (c.V1 != 0) {
					a.WriteU16(c.S0 + 60, (UInt16)c.V0);
				} else {
					a.WriteU16(c.S0 + 60, (UInt16)c.V0);
					c.V0 = 2147745792;
					c.V0 = a.ReadU8(c.V0 - 16771);
					c.V0 = unchecked((0 < (Int64)0u + c.V0) ? 1u : 0);
					goto L0;
				}
				c.V0 = 2147745792;
				c.V0 = a.ReadU8(c.V0 - 16770);
				c.V0 = unchecked((0 < (Int64)0u + c.V0) ? 1u : 0);
				L0:
				c.V0 = 0 - c.V0;
				c.T0 = c.V0 & 3;
				c.V0 = c.T0 << 1;
				c.V1 = 2149056512;
				c.V1 = c.V1 + 3260;
				c.A3 = c.V0 + c.V1;
				c.V0 = a.ReadU16(c.S0 + 48);
				if (c.V0 != 0) {
					c.A1 = 13592;
				} else {
					c.A1 = 13592;
					c.A1 = 9496;
				}
				c.A2 = 0;
				// Copies three consecutive table halfwords into a buffer whose address is read
				// from a fixed pointer, at halfword indexes A1, A1+128 and A1+256. For example, A1
				// = 9496 gives byte offsets 18992, 19248 and 19504.
				do {
					Interrupts.Poll(c, m);
					c.V0 = c.A1 << 1;
					c.A1 = c.A1 + 128;
					c.A2 = c.A2 + 1;
					c.V1 = 2147942400;
					c.V1 = a.ReadU32(c.V1 + 12420);
					c.A0 = a.ReadU16(c.A3);
					c.V0 = c.V0 + c.V1;
					a.WriteU16(c.V0, (UInt16)c.A0);
					c.V0 = (int)c.A2 < 3 ? 1u : 0;
					if (c.V0 == 0) break;
					c.A3 = c.A3 + 2;
				} while (true);
				c.A3 = c.A3 + 2;
				// When the flag was already set, the +3266 table was written and the entity
				// removes itself instead of entering state 1.
				if (c.T0 != 0) {
					c.A0 = c.S0;
					c.RA = 2149229700;
					DestroyEntity_top(c, m);
					goto L5;
				}
			}
			// State 1 waits for byte 72 to become nonzero. It then calls the function stored at a
			// fixed address with A0 = 1604 and moves to state 2 through L4.
			c.V0 = a.ReadU8(c.S0 + 72);
			if (c.V0 == 0) {
				goto L5;
			}
			c.V0 = 2147745792;
			c.V0 = a.ReadU32(c.V0 - 14372);
			c.A0 = 1604;
			c.RA = 2149229744;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = a.ReadU16(c.S0 + 44);
			c.V0 = c.V0 + 1;
			goto L4;
			L1:
			c.A0 = 2148007936;
			c.A0 = c.A0 - 10152;
			c.A1 = c.A0 + 6016;
			c.V1 = a.ReadU16(c.S0 + 86);
			c.V0 = a.ReadU32(c.S0 + 132);
			c.V1 = c.V1 + 1;
			c.V0 = c.V0 + 1;
			a.WriteU32(c.S0 + 132, c.V0);
			a.WriteU16(c.S0 + 86, (UInt16)c.V1);
			c.RA = 2149229796;
			AllocEntity_top(c, m);
			c.S1 = c.V0;
			// A zero result from AllocEntity_top skips the child, but the counters and state still
			// advance. Otherwise the child is built from this entity with A0 = 2, gets 19 at
			// offset 48, and gets this entity's offset-36 value plus one.
			if (c.S1 == 0) {
				c.A0 = 2;
			} else {
				c.A0 = 2;
				c.A1 = c.S0;
				c.A2 = c.S1;
				c.RA = 2149229820;
				CreateEntityFromEntity_top(c, m);
				c.V0 = 19;
				a.WriteU16(c.S1 + 48, (UInt16)c.V0);
				c.V0 = a.ReadU16(c.S0 + 36);
				c.V0 = c.V0 + 1;
				a.WriteU16(c.S1 + 36, (UInt16)c.V0);
			}
			// Arms a countdown of 32 at offset 128 and sets state 3. The finishing steps run only
			// when the counter at 132 equals exactly 3.
			c.V0 = a.ReadU16(c.S0 + 44);
			c.V1 = 32;
			a.WriteU32(c.S0 + 128, c.V1);
			c.V1 = a.ReadU32(c.S0 + 132);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S0 + 44, (UInt16)c.V0);
			c.V0 = 3;
			if (c.V1 != c.V0) goto L5;
			c.V0 = a.ReadU16(c.S0 + 48);
			if (c.V0 != 0) {
				c.V0 = 1;
			} else {
				c.V0 = 1;
				c.At = 2147745792;
				a.WriteU8(c.At - 16771, (Byte)c.V0);
				goto L2;
			}
			c.At = 2147745792;
			a.WriteU8(c.At - 16770, (Byte)c.V0);
			L2:
			c.A3 = 2149056512;
			c.A3 = c.A3 + 3266;
			c.V0 = a.ReadU16(c.S0 + 48);
			if (c.V0 != 0) {
				c.A1 = 13592;
			} else {
				c.A1 = 13592;
				c.A1 = 9496;
			}
			c.A2 = 0;
			do {
				Interrupts.Poll(c, m);
				c.V0 = c.A1 << 1;
				c.A1 = c.A1 + 128;
				c.A2 = c.A2 + 1;
				c.V1 = 2147942400;
				c.V1 = a.ReadU32(c.V1 + 12420);
				c.A0 = a.ReadU16(c.A3);
				c.V0 = c.V0 + c.V1;
				a.WriteU16(c.V0, (UInt16)c.A0);
				c.V0 = (int)c.A2 < 3 ? 1u : 0;
				if (c.V0 == 0) break;
				c.A3 = c.A3 + 2;
			} while (true);
			c.A3 = c.A3 + 2;
			// Zeroes the state and the halfwords at 46, 80 and 82, which overwrites the state-3
			// write above. Offset 48 becomes 1 if it was nonzero, or 2 if it was zero.
			c.V1 = a.ReadU16(c.S0 + 48);
			c.V0 = 12;
			a.WriteU16(c.S0 + 38, (UInt16)c.V0);
			c.V0 = 2149253120;
			c.V0 = c.V0 + 16868;
			a.WriteU32(c.S0 + 40, c.V0);
			a.WriteU16(c.S0 + 44, (UInt16)0);
			a.WriteU16(c.S0 + 46, (UInt16)0);
			a.WriteU16(c.S0 + 80, (UInt16)0);
			if (c.V1 != 0) {
				a.WriteU16(c.S0 + 82, (UInt16)0);
				c.V0 = 1;
			} else {
				a.WriteU16(c.S0 + 82, (UInt16)0);
				c.V0 = 2;
			}
			a.WriteU16(c.S0 + 48, (UInt16)c.V0);
			goto L5;
			L3:
			c.V0 = a.ReadU32(c.S0 + 128);
			c.V0 = c.V0 - 1;
			if (c.V0 != 0) {
				a.WriteU32(c.S0 + 128, c.V0);
				goto L5;
			}
			a.WriteU32(c.S0 + 128, c.V0);
			c.V0 = 1;
			L4:
			a.WriteU16(c.S0 + 44, (UInt16)c.V0);
			L5:
			c.RA = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
			return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		public static void EntityTriangleElevator_top(CpuContext c, IMemory m)
		{
			var a = (PSMemory)m;
			// Reserves 40 bytes and saves S0, S1, S2 and RA. Both L6 and the destroy path end at
			// L7, which restores them.
			c.SP = c.SP - 40;
			a.WriteU32(c.SP + 24, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 36, c.RA);
			a.WriteU32(c.SP + 32, c.S2);
			a.WriteU32(c.SP + 28, c.S1);
			// State 0 runs setup, state 1 runs the update at L0, and any other state only
			// refreshes the linked record at L6.
			c.V1 = a.ReadU16(c.S0 + 44);
			if (c.V1 == 0) {
				c.V0 = 1;
			} else {
				c.V0 = 1;
				if (c.V1 != c.V0) goto L6;
				goto L0;
			}
			c.A0 = 2149056512;
			c.A0 = c.A0 + 2560;
			c.RA = 2149230188;
			InitializeEntity_top(c, m);
			// Setup copies the low bit of byte 48 into the direction flag at 126 and clears the
			// counter at 136. It also clears byte 124, which later holds the previous collision
			// result.
			c.A0 = 4;
			c.V1 = a.ReadU8(c.S0 + 48);
			c.V0 = 13;
			a.WriteU16(c.S0 + 86, (UInt16)c.V0);
			c.V0 = 1;
			a.WriteU16(c.S0 + 60, (UInt16)c.V0);
			a.WriteU16(c.S0 + 136, (UInt16)0);
			a.WriteU8(c.S0 + 124, (Byte)0);
			c.V1 = c.V1 & 1;
			a.WriteU8(c.S0 + 126, (Byte)c.V1);
			c.V0 = 2147745792;
			c.V0 = a.ReadU32(c.V0 - 14408);
			c.A1 = 4;
			c.RA = 2149230248;
			Dispatcher.Call(c, m, c.V0);
			// The dispatched call's result is sign-extended from 16 bits. A result of -1 removes
			// the entity before any record is touched.
			c.V0 = c.V0 << 16;
			c.A1 = (UInt32)((int)c.V0 >> 16);
			c.V0 = 4294967295;
			if (c.A1 != c.V0) {
				c.V0 = c.A1 << 1;
			} else {
				c.V0 = c.A1 << 1;
				c.A0 = c.S0;
				c.RA = 2149230276;
				DestroyEntity_top(c, m);
				goto L7;
			}
			// Scales the index by 52 through shifts and adds: 3x, then 12x, then 13x, then 52x.
			// For example, index 2 addresses table offset 104.
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936;
			c.V1 = c.V1 + 28652;
			c.T8 = c.V0 + c.V1;
			c.V1 = 8388608;
			c.T7 = 2147942400;
			c.T7 = c.T7 + 12434;
			c.T6 = 14;
			c.T5 = 209;
			c.T2 = 56;
			c.T1 = 63;
			c.T0 = 48;
			a.WriteU32(c.S0 + 100, c.A1);
			c.A1 = 54;
			c.T4 = 108;
			c.T3 = 2;
			c.A2 = 64;
			// One bound pair is the signed offset-2 value minus 4 and plus 4. The other pair is
			// 199 minus a signed value read from a fixed address, minus 4 and plus 4.
			c.A0 = (UInt32)(Int16)a.ReadU16(c.S0 + 2);
			c.V0 = a.ReadU32(c.S0 + 52);
			c.A3 = c.A0 - 4;
			c.A0 = c.A0 + 4;
			c.V0 = c.V0 | c.V1;
			a.WriteU32(c.S0 + 52, c.V0);
			c.V1 = (UInt32)(Int16)a.ReadU16(c.T7);
			c.V0 = 199;
			a.WriteU16(c.T8 + 26, (UInt16)c.T6);
			a.WriteU16(c.T8 + 14, (UInt16)c.T5);
			a.WriteU8(c.T8 + 36, (Byte)c.T2);
			a.WriteU8(c.T8 + 12, (Byte)c.T2);
			a.WriteU8(c.T8 + 48, (Byte)c.T1);
			a.WriteU8(c.T8 + 24, (Byte)c.T1);
			a.WriteU8(c.T8 + 25, (Byte)c.T0);
			a.WriteU8(c.T8 + 13, (Byte)c.T0);
			a.WriteU8(c.T8 + 49, (Byte)c.A1);
			a.WriteU8(c.T8 + 37, (Byte)c.A1);
			a.WriteU16(c.T8 + 32, (UInt16)c.A3);
			a.WriteU16(c.T8 + 8, (UInt16)c.A3);
			a.WriteU16(c.T8 + 44, (UInt16)c.A0);
			a.WriteU16(c.T8 + 20, (UInt16)c.A0);
			a.WriteU16(c.T8 + 38, (UInt16)c.T4);
			a.WriteU16(c.T8 + 50, (UInt16)c.T3);
			c.V1 = c.V0 - c.V1;
			c.V0 = c.V1 - 4;
			c.V1 = c.V1 + 4;
			a.WriteU16(c.T8 + 22, (UInt16)c.V0);
			a.WriteU16(c.T8 + 10, (UInt16)c.V0);
			a.WriteU16(c.T8 + 46, (UInt16)c.V1);
			a.WriteU16(c.T8 + 34, (UInt16)c.V1);
			// Each record's first word points to the next. Setup follows this chain to fill three
			// records and stores the fourth record's address at offset 156.
			c.T8 = a.ReadU32(c.T8);
			c.V0 = 71;
			a.WriteU8(c.T8 + 48, (Byte)c.V0);
			a.WriteU8(c.T8 + 24, (Byte)c.V0);
			c.V0 = 49;
			a.WriteU16(c.T8 + 26, (UInt16)c.T6);
			a.WriteU16(c.T8 + 14, (UInt16)c.T5);
			a.WriteU8(c.T8 + 36, (Byte)c.A2);
			a.WriteU8(c.T8 + 12, (Byte)c.A2);
			a.WriteU8(c.T8 + 25, (Byte)c.V0);
			a.WriteU8(c.T8 + 13, (Byte)c.V0);
			a.WriteU8(c.T8 + 49, (Byte)c.A1);
			a.WriteU8(c.T8 + 37, (Byte)c.A1);
			a.WriteU16(c.T8 + 32, (UInt16)c.A3);
			a.WriteU16(c.T8 + 8, (UInt16)c.A3);
			a.WriteU16(c.T8 + 44, (UInt16)c.A0);
			a.WriteU16(c.T8 + 20, (UInt16)c.A0);
			a.WriteU16(c.T8 + 22, (UInt16)c.V1);
			a.WriteU16(c.T8 + 10, (UInt16)c.V1);
			c.V1 = (UInt32)(Int16)a.ReadU16(c.T7);
			c.V0 = 407;
			a.WriteU16(c.T8 + 38, (UInt16)c.T4);
			a.WriteU16(c.T8 + 50, (UInt16)c.T3);
			c.V1 = c.V0 - c.V1;
			c.V0 = c.V1 - 4;
			a.WriteU16(c.T8 + 46, (UInt16)c.V0);
			a.WriteU16(c.T8 + 34, (UInt16)c.V0);
			c.T8 = a.ReadU32(c.T8);
			c.V1 = c.V1 + 4;
			a.WriteU16(c.T8 + 26, (UInt16)c.T6);
			a.WriteU16(c.T8 + 14, (UInt16)c.T5);
			a.WriteU8(c.T8 + 36, (Byte)c.T2);
			a.WriteU8(c.T8 + 12, (Byte)c.T2);
			a.WriteU8(c.T8 + 48, (Byte)c.T1);
			a.WriteU8(c.T8 + 24, (Byte)c.T1);
			a.WriteU8(c.T8 + 25, (Byte)c.T0);
			a.WriteU8(c.T8 + 13, (Byte)c.T0);
			a.WriteU8(c.T8 + 49, (Byte)c.A1);
			a.WriteU8(c.T8 + 37, (Byte)c.A1);
			a.WriteU16(c.T8 + 32, (UInt16)c.A3);
			a.WriteU16(c.T8 + 8, (UInt16)c.A3);
			a.WriteU16(c.T8 + 44, (UInt16)c.A0);
			a.WriteU16(c.T8 + 20, (UInt16)c.A0);
			a.WriteU16(c.T8 + 22, (UInt16)c.V1);
			a.WriteU16(c.T8 + 10, (UInt16)c.V1);
			a.WriteU16(c.T8 + 46, (UInt16)c.V0);
			a.WriteU16(c.T8 + 34, (UInt16)c.V0);
			a.WriteU16(c.T8 + 38, (UInt16)c.T4);
			a.WriteU16(c.T8 + 50, (UInt16)c.T3);
			c.T8 = a.ReadU32(c.T8);
			c.V0 = 210;
			a.WriteU32(c.S0 + 156, c.T8);
			a.WriteU16(c.T8 + 14, (UInt16)c.V0);
			c.V0 = 95;
			a.WriteU8(c.T8 + 48, (Byte)c.V0);
			a.WriteU8(c.T8 + 24, (Byte)c.V0);
			c.V0 = 112;
			a.WriteU8(c.T8 + 25, (Byte)c.V0);
			a.WriteU8(c.T8 + 13, (Byte)c.V0);
			c.V0 = 127;
			a.WriteU8(c.T8 + 49, (Byte)c.V0);
			a.WriteU8(c.T8 + 37, (Byte)c.V0);
			c.V0 = 109;
			a.WriteU16(c.T8 + 38, (UInt16)c.V0);
			c.V0 = 19;
			a.WriteU16(c.T8 + 26, (UInt16)c.T6);
			a.WriteU8(c.T8 + 36, (Byte)c.A2);
			a.WriteU8(c.T8 + 12, (Byte)c.A2);
			a.WriteU16(c.T8 + 50, (UInt16)c.V0);
			goto L6;
			L0:
			c.V0 = (UInt32)(Int16)a.ReadU16(c.S0 + 134);
			c.S2 = 2147942400;
			c.S2 = c.S2 + 13272;
			c.V0 = (int)c.V0 < 408 ? 1u : 0;
			if (c.V0 != 0) {
				c.V0 = 1;
			} else {
				c.V0 = 1;
				a.WriteU8(c.S0 + 126, (Byte)c.V0);
			}
			c.V0 = (UInt32)(Int16)a.ReadU16(c.S0 + 134);
			c.V0 = (int)c.V0 < 199 ? 1u : 0;
			if (c.V0 != 0) {
				a.WriteU8(c.S0 + 126, (Byte)0);
			}
			c.V0 = a.ReadU8(c.S0 + 126);
			if (c.V0 != 0) {
				c.V0 = 4294934528;
			} else {
				c.V0 = 4294934528;
				c.V0 = 32768;
			}
			a.WriteU32(c.S0 + 12, c.V0);
			a.WriteU32(c.S0 + 8, 0);
			c.RA = 2149230852;
			MoveEntity_top(c, m);
			// If the previous result had bit 4, the change of offset 6 plus a fixed value since
			// the last stored 134 is sign-extended. A positive change, or a negative one while the
			// bit with value 2 of a fixed word is clear, is added to S2+6 and to another fixed
			// halfword. A zero change does nothing.
			c.V0 = a.ReadU16(c.S0 + 136);
			c.V1 = a.ReadU8(c.S0 + 124);
			c.V0 = c.V0 + 1;
			c.V1 = c.V1 & 4;
			if (c.V1 == 0) {
				a.WriteU16(c.S0 + 136, (UInt16)c.V0);
			} else {
				a.WriteU16(c.S0 + 136, (UInt16)c.V0);
				c.V0 = a.ReadU16(c.S0 + 6);
				c.V1 = 2147942400;
				c.V1 = a.ReadU16(c.V1 + 12434);
				c.A0 = a.ReadU16(c.S0 + 134);
				c.V0 = c.V0 + c.V1;
				c.A1 = c.V0 - c.A0;
				c.V0 = c.A1 << 16;
				c.V0 = (UInt32)((int)c.V0 >> 16);
				if ((int)c.V0 <= (Int64)0u) {
					if ((int)c.V0 >= (Int64)0u) goto L1;
					c.V0 = 2147942400;
					c.V0 = a.ReadU32(c.V0 + 12064);
					c.V0 = c.V0 ^ 2;
					c.V0 = c.V0 & 2;
					if (c.V0 == 0) goto L1;
				}
				c.V0 = 2148073472;
				c.V0 = c.V0 + 29838;
				c.V1 = a.ReadU16(c.S2 + 6);
				c.A0 = a.ReadU16(c.V0);
				c.V1 = c.A1 + c.V1;
				c.A0 = c.A1 + c.A0;
				a.WriteU16(c.S2 + 6, (UInt16)c.V1);
				a.WriteU16(c.V0, (UInt16)c.A0);
			}
			L1:
			c.V0 = (UInt32)(Int16)a.ReadU16(c.S0 + 138);
			c.A3 = 4;
			if (c.V0 == 0) {
				c.V1 = c.V0;
			} else {
				c.V1 = c.V0;
				c.V0 = c.V1 - 1;
				a.WriteU16(c.S0 + 138, (UInt16)c.V0);
				c.A3 = 0;
			}
			c.V1 = a.ReadU16(c.S0 + 128);
			c.V0 = c.V1 & 15;
			if (c.V0 == 0) {
				c.A0 = c.S0;
			} else {
				c.A0 = c.S0;
				c.V0 = c.V1 & 240;
				if (c.V0 == 0) {
					c.A1 = 16;
					goto L2;
				}
				c.A1 = 16;
				c.A3 = c.A3 | 16;
			}
			c.A1 = 16;
			L2:
			c.A2 = 7;
			c.A3 = c.A3 & 65535;
			c.RA = 2149231064;
			GetPlayerCollisionWith_top(c, m);
			// While 128's low nibble is nonzero, adds a halfword from the base+3270 table to
			// offset 6. With bits 4-7 clear it indexes by the sign-extended halfword; otherwise it
			// indexes by the nibble and negates the entry. For example, 24 applies negated entries
			// 8 down to 1 and stops at 16, while 8 applies entries 8 down to 1.
			c.V1 = a.ReadU16(c.S0 + 128);
			c.A0 = c.V1 & 15;
			if (c.A0 == 0) {
				c.S1 = c.V0;
			} else {
				c.S1 = c.V0;
				c.V0 = c.V1 & 240;
				if (c.V0 == 0) {
					c.V0 = c.A0 << 1;
				} else {
					c.V0 = c.A0 << 1;
					c.At = 2149056512;
					c.At = c.At + c.V0;
					c.V0 = a.ReadU16(c.At + 3270);
					c.A1 = 0 - c.V0;
					goto L3;
				}
				c.V0 = c.V1 << 16;
				c.V0 = (UInt32)((int)c.V0 >> 15);
				c.At = 2149056512;
				c.At = c.At + c.V0;
				c.A1 = a.ReadU16(c.At + 3270);
				L3:
				c.V0 = a.ReadU16(c.S0 + 6);
				c.V0 = c.A1 + c.V0;
				a.WriteU16(c.S0 + 6, (UInt16)c.V0);
				c.V0 = c.S1 & 4;
				if (c.V0 != 0) {
					c.V0 = 2148073472;
					c.V0 = c.V0 + 29838;
					c.V1 = a.ReadU16(c.S2 + 6);
					c.A0 = a.ReadU16(c.V0);
					c.V1 = c.A1 + c.V1;
					c.A0 = c.A1 + c.A0;
					a.WriteU16(c.S2 + 6, (UInt16)c.V1);
					a.WriteU16(c.V0, (UInt16)c.A0);
				}
				c.V0 = a.ReadU16(c.S0 + 128);
				c.V0 = c.V0 - 1;
				a.WriteU16(c.S0 + 128, (UInt16)c.V0);
			}
			// Bit 4 triggers a dispatched call with A0 = 0 and A1 = 1. Then, unless the previous
			// result was exactly 4 or the nibble is busy, a positive signed halfword at S2+14 arms
			// 128 with 8.
			c.V0 = c.S1 & 4;
			if (c.V0 == 0) {
				c.A0 = 0;
			} else {
				c.A0 = 0;
				c.V0 = 2147745792;
				c.V0 = a.ReadU32(c.V0 - 14300);
				c.A1 = 1;
				c.RA = 2149231244;
				Dispatcher.Call(c, m, c.V0);
				c.V1 = a.ReadU8(c.S0 + 124);
				c.V0 = 4;
				if (c.V1 == c.V0) {
					c.V0 = c.S1 & 2;
					goto L5;
				}
				c.V0 = c.S1 & 2;
				c.V0 = a.ReadU16(c.S0 + 128);
				c.V0 = c.V0 & 15;
				if (c.V0 != 0) {
					c.V0 = c.S1 & 2;
					goto L5;
				}
				c.V0 = c.S1 & 2;
				c.V0 = (UInt32)(Int16)a.ReadU16(c.S2 + 14);
				if ((int)c.V0 <= (Int64)0u) {
					c.V0 = 8;
					goto L4;
				}
				c.V0 = 8;
				a.WriteU16(c.S0 + 128, (UInt16)c.V0);
				goto L4;
			}
			// Losing bit 4 after having it arms the 8-call countdown at 138, which withholds flag
			// 4 from the query.
			c.V0 = a.ReadU8(c.S0 + 124);
			c.V0 = c.V0 & 4;
			if (c.V0 == 0) {
				c.V0 = 8;
			} else {
				c.V0 = 8;
				a.WriteU16(c.S0 + 138, (UInt16)c.V0);
			}
			L4:
			c.V0 = c.S1 & 2;
			L5:
			if (c.V0 != 0) {
				c.V0 = a.ReadU16(c.S0 + 128);
				c.V0 = c.V0 & 15;
				if (c.V0 != 0) {
					c.V0 = 24;
				} else {
					c.V0 = 24;
					a.WriteU16(c.S0 + 128, (UInt16)c.V0);
				}
			}
			a.WriteU8(c.S0 + 124, (Byte)c.S1);
			L6:
			c.V0 = a.ReadU16(c.S0 + 2);
			c.T8 = a.ReadU32(c.S0 + 156);
			c.V0 = c.V0 - 16;
			a.WriteU16(c.T8 + 32, (UInt16)c.V0);
			a.WriteU16(c.T8 + 8, (UInt16)c.V0);
			c.V0 = a.ReadU16(c.S0 + 2);
			c.V0 = c.V0 + 16;
			a.WriteU16(c.T8 + 44, (UInt16)c.V0);
			a.WriteU16(c.T8 + 20, (UInt16)c.V0);
			c.V0 = a.ReadU16(c.S0 + 6);
			c.V0 = c.V0 - 4;
			a.WriteU16(c.T8 + 22, (UInt16)c.V0);
			a.WriteU16(c.T8 + 10, (UInt16)c.V0);
			c.V0 = a.ReadU16(c.S0 + 6);
			c.V0 = c.V0 + 28;
			a.WriteU16(c.T8 + 46, (UInt16)c.V0);
			a.WriteU16(c.T8 + 34, (UInt16)c.V0);
			c.V0 = a.ReadU16(c.S0 + 2);
			c.V1 = 2147942400;
			c.V1 = a.ReadU16(c.V1 + 12430);
			c.V0 = c.V0 + c.V1;
			a.WriteU16(c.S0 + 132, (UInt16)c.V0);
			c.V0 = a.ReadU16(c.S0 + 6);
			c.V1 = 2147942400;
			c.V1 = a.ReadU16(c.V1 + 12434);
			c.V0 = c.V0 + c.V1;
			a.WriteU16(c.S0 + 134, (UInt16)c.V0);
			L7:
			c.RA = a.ReadU32(c.SP + 36);
			c.S2 = a.ReadU32(c.SP + 32);
			c.S1 = a.ReadU32(c.SP + 28);
			c.S0 = a.ReadU32(c.SP + 24);
			c.SP = c.SP + 40;
			return;
		}
	}
}
