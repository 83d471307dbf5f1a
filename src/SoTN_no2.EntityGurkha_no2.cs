/*
 * Runs one update pass of an entity whose record pointer arrives in A0 and is kept in S1.
 * CpuContext carries the register values and stack pointer, and every field access goes through
 * PSMemory. The halfword at +44 selects a block through a jump table, and several blocks branch
 * further on the sub-step at +46. Each block calls helpers with table addresses in A0–A2 and
 * advances or resets these counters. Part records sit in 188-byte slots after the record, at S1 +
 * index·188, and zero-terminated index lists drive spawning, placement and per-pass copying.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Text.Json;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;


namespace Recompiled;

public static partial class SoTN_no2 {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityGurkha_no2(CpuContext c, IMemory m) {
		PSMemory ps = (PSMemory)m;
		// The frame is 136 bytes: RA and S0–S4 are saved at SP+112..132, and the restore at
		// L_801CBD74 reads the same offsets back, so S2–S4 can be used freely by every block that
		// exits there.
		c.SP -= 136;
		ps.WriteU32(c.SP + 116, c.S1);
		// S1 keeps the record pointer because A0 is overwritten by almost every helper call below;
		// up to the common tail, every field is read and written through S1.
		c.S1 = c.A0;
		ps.WriteU32(c.SP + 132, c.RA);
		ps.WriteU32(c.SP + 128, c.S4);
		ps.WriteU32(c.SP + 124, c.S3);
		ps.WriteU32(c.SP + 120, c.S2);
		ps.WriteU32(c.SP + 112, c.S0);
		// Only when +44 is odd and one of the two low bits of byte +72 is set does func_801CE1E8
		// get 12, before any block runs.
		c.V0 = ps.ReadU16(c.S1 + 44);
		c.V0 = c.V0 & 1;
		if (c.V0 != 0) {
			c.V0 = ps.ReadU8(c.S1 + 72);
			c.V0 = c.V0 & 3;
			if (c.V0 != 0) {
				c.A0 = 12;
				c.RA = 0x801CAFBC;
				func_801CE1E8_no2(c, m);
			}
		}
		// When bit 8 (0x100) of the flag word at +52 is set and +44 is below 24, sound 0x742 plays
		// and func_801CE1E8 gets 24; a value of 24 or more at +44 skips this.
		c.V0 = ps.ReadU32(c.S1 + 52);
		c.V0 = c.V0 & 256;
		if (c.V0 != 0) {
			c.V0 = ps.ReadU16(c.S1 + 44);
			c.V0 = c.V0 < 24 ? 1u : 0u;
			if (c.V0 != 0) {
				c.A0 = 0x742;
				c.RA = 0x801CAFEC;
				PlaySfxPositional_no2(c, m);
				c.A0 = 24;
				c.RA = 0x801CAFF4;
				func_801CE1E8_no2(c, m);
			}
		}
		// Values 0–24 of +44 index a table of word addresses at 0x801B32F0 (0x801B0000 + 13040),
		// four bytes per entry; for example, 3 reads the word at 0x801B32FC. A value of 25 or more
		// goes straight to the common tail.
		c.V1 = ps.ReadU16(c.S1 + 44);
		c.V0 = c.V1 < 25 ? 1u : 0u;
		if (c.V0 == 0) {
			c.V0 = c.V1 << 2;
			goto L_801CBCC4;
		}
		c.V0 = c.V1 << 2;
		c.At = 0x801B0000;
		c.At = unchecked(c.At + c.V0);
		c.V0 = ps.ReadU32(c.At + 13040);
		// Each table word is matched against the known block addresses; a word not listed is
		// handed to Dispatcher.Call, and the method returns right after.
		switch (c.V0) {
			case 0x801CB020: goto L_801CB020;
			case 0x801CB04C: goto L_801CB04C;
			case 0x801CB08C: goto L_801CB08C;
			case 0x801CB184: goto L_801CB184;
			case 0x801CB1A0: goto L_801CB1A0;
			case 0x801CB284: goto L_801CB284;
			case 0x801CB3A0: goto L_801CB3A0;
			case 0x801CB5CC: goto L_801CB5CC;
			case 0x801CB6F0: goto L_801CB6F0;
			case 0x801CBAA0: goto L_801CBAA0;
			case 0x801CBB20: goto L_801CBB20;
			case 0x801CBBCC: goto L_801CBBCC;
			case 0x801CBCC4: goto L_801CBCC4;
		}
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		return;
		// InitializeEntity gets 0x80180940, then +86 is set to 3, bytes +70 and +71 to 6, and +48
		// is copied into +20; control then falls into the next block in the same pass.
		L_801CB020:
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x940);
		c.RA = 0x801CB030;
		InitializeEntity_no2(c, m);
		c.V1 = ps.ReadU16(c.S1 + 48);
		c.V0 = 3;
		ps.WriteU16(c.S1 + 86, (ushort)c.V0);
		c.V0 = 0x6;
		ps.WriteU8(c.S1 + 70, (byte)c.V0);
		ps.WriteU8(c.S1 + 71, (byte)c.V0);
		ps.WriteU16(c.S1 + 20, (ushort)c.V1);
		// Nothing advances until bit 0 of UnkCollisionFunc3's result (table 0x80182718) is set;
		// until then only the tail runs. Once it is set, +20 becomes the inverted low bit of
		// GetSideToPlayer and +44 goes up by one.
		L_801CB04C:
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x2718);
		c.RA = 0x801CB05C;
		UnkCollisionFunc3_no2(c, m);
		c.V0 = c.V0 & 1;
		if (c.V0 == 0) {
			goto L_801CBCC4;
		}
		c.RA = 0x801CB070;
		GetSideToPlayer_no2(c, m);
		c.V0 = c.V0 & 1;
		c.V1 = ps.ReadU16(c.S1 + 44);
		c.V0 = c.V0 ^ 1;
		ps.WriteU16(c.S1 + 20, (ushort)c.V0);
		c.V1 = c.V1 + 1;
		ps.WriteU16(c.S1 + 44, (ushort)c.V1);
		goto L_801CBCC4;
		// Spawns parts from 10-byte entries at 0x80182728; a zero first halfword ends the list, so
		// an empty list spawns nothing and leaves S3 equal to S1. S2 starts at entry+8, so S2−6,
		// S2−4, S2−2 and S2+0 read entry offsets 2, 4, 6 and 8.
		L_801CB08C:
		c.S4 = 0x80180000;
		c.S4 = unchecked(c.S4 + 0x2728);
		c.V0 = (uint)(short)ps.ReadU16(c.S4);
		c.V1 = ps.ReadU16(c.S4);
		if (c.V0 == 0) {
			c.S3 = c.S1;
		} else {
			c.S3 = c.S1;
			c.S2 = c.S4 + 8;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				// The shift pair sign-extends the slot index, and the shift/add run multiplies it
				// by 188 ((3v·16 − v)·4); for example, index 5 gives 940, the slot at S1+940.
				c.V1 = c.V1 << 16;
				c.V1 = (uint)((int)c.V1 >> 16);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 4;
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 << 2;
				c.S0 = c.S1 + c.V0;
				c.A0 = 0x38;
				c.A1 = c.S0;
				c.RA = 0x801CB0D4;
				// Creates type 0x38 in the slot, then fills it from the entry: +158 from offset 4,
				// +160 as a pointer to the slot named at offset 2, +48 as offset 6 plus 0x100, and
				// +36 as the parent's +36 plus offset 8.
				CreateEntityFromCurrentEntity_no2(c, m);
				c.V0 = ps.ReadU16(c.S2 - 4);
				ps.WriteU16(c.S0 + 158, (ushort)c.V0);
				c.V1 = (uint)(short)ps.ReadU16(c.S2 - 6);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 4;
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.S1 + c.V0;
				ps.WriteU32(c.S0 + 160, c.V0);
				c.V0 = ps.ReadU16(c.S2 - 2);
				c.V0 = c.V0 + 0x100;
				ps.WriteU16(c.S0 + 48, (ushort)c.V0);
				c.V0 = ps.ReadU16(c.S1 + 36);
				c.V1 = ps.ReadU16(c.S2 + 0);
				c.S4 = c.S4 + 10;
				// Chains the parts: each new part's +96 points to the part created before it (the
				// first points to the record itself), and its +92 points to the record. S3 then
				// moves on to the new part.
				ps.WriteU32(c.S0 + 96, c.S3);
				c.S3 = c.S0 + 0;
				ps.WriteU32(c.S3 + 92, c.S1);
				c.V0 = c.V0 + c.V1;
				ps.WriteU16(c.S3 + 36, (ushort)c.V0);
				// S4 has already moved to the next entry, so the loop stops on that entry's zero
				// index; S2 advances only when another entry follows.
				c.V0 = (uint)(short)ps.ReadU16(c.S4);
				c.V1 = ps.ReadU16(c.S4);
				if (c.V0 == 0) {
					break;
				}
				c.S2 = c.S2 + 10;
			}
			c.S2 = c.S2 + 10;
		}
		// After the loop, the record's +96 points to the last part spawned and +92 is cleared.
		// Type 0x3B is then created in slot 15 (S1+2820 = 15·188).
		c.A0 = 0x3B;
		c.A1 = c.S1 + 2820;
		ps.WriteU32(c.S1 + 96, c.S3);
		ps.WriteU32(c.S1 + 92, 0);
		c.RA = 0x801CB158;
		CreateEntityFromCurrentEntity_no2(c, m);
		c.V1 = ps.ReadU16(c.S1 + 44);
		// Slot 15 fields are written from the record: 2980 (slot +160) gets the slot-5 pointer
		// (940 = 5·188), 2868 (+48) gets 0x14, 2978 (+158) gets 0, and 2856 (+36) gets the
		// record's +36 plus 3. Then +44 goes up by one.
		c.V0 = c.S1 + 940;
		ps.WriteU32(c.S1 + 2980, c.V0);
		c.V0 = 0x14;
		ps.WriteU16(c.S1 + 2868, (ushort)c.V0);
		c.V0 = ps.ReadU16(c.S1 + 36);
		ps.WriteU16(c.S1 + 2978, (ushort)0);
		c.V1 = c.V1 + 1;
		c.V0 = c.V0 + 3;
		ps.WriteU16(c.S1 + 2856, (ushort)c.V0);
		ps.WriteU16(c.S1 + 44, (ushort)c.V1);
		// Reached by falling through from the spawn block as well as through the table: byte +142
		// is set to 3, func_801CE228 runs, and func_801CE1E8 gets 11.
		L_801CB184:
		c.V0 = 0x3;
		ps.WriteU8(c.S1 + 142, (byte)c.V0);
		c.RA = 0x801CB190;
		func_801CE228_no2(c, m);
		c.A0 = 0xB;
		c.RA = 0x801CB198;
		func_801CE1E8_no2(c, m);
		goto L_801CBCC4;
		// Byte +132 picks the table: 0x80182850 when it is 1, otherwise 0x80182868. Flipping +132
		// later in the block makes successive hits alternate. The helpers run in this order:
		// 0x801C953C (table, 0x8018291C, 0), func_801CDE10, func_801CE2CC, 0x801CAD98, then
		// polarPlacePartsList over the list at 0x801827C0.
		L_801CB1A0:
		c.S2 = 0x80180000;
		c.S2 = unchecked(c.S2 + 0x2868);
		c.V1 = ps.ReadU8(c.S1 + 132);
		c.V0 = 0x1;
		if (c.V1 == c.V0) {
			c.S2 = 0x80180000;
			c.S2 = unchecked(c.S2 + 0x2850);
		}
		c.A0 = c.S2;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x291C);
		c.A2 = 0;
		c.RA = 0x801CB1D4;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CB1DC;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CB1E4;
		func_801CE2CC_no2(c, m);
		c.RA = 0x801CB1EC;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CAD98);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.RA = 0x801CB1FC;
		polarPlacePartsList_no2(c, m);
		// Goes on only when +176 is 2 or more; 0 or 1 goes to the tail.
		c.V0 = ps.ReadU16(c.S1 + 176);
		c.V0 = c.V0 < 2 ? 1u : 0u;
		if (c.V0 != 0) {
			c.V0 = 0x9;
			goto L_801CBCC4;
		}
		// Builds an argument block at SP+16 whose word at SP+40 (block offset 24) is 9. Picks the
		// slot whose index is the table's halfword at offset 6, and passes the slot in A0 and the
		// block in A1 to func_801CE04C.
		c.V0 = 0x9;
		ps.WriteU32(c.SP + 40, c.V0);
		c.V1 = (uint)(short)ps.ReadU16(c.S2 + 6);
		c.A1 = c.SP + 16;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 4;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 2;
		c.S0 = c.S1 + c.V0;
		c.A0 = c.S0;
		c.RA = 0x801CB23C;
		func_801CE04C_no2(c, m);
		// A nonzero +136 on that slot adds the halfword at SP+40 to the slot's +6, flips +132 so
		// the other table is used next time, runs func_801CE228 and calls 0x801CADC0 with the
		// slot.
		c.V0 = ps.ReadU16(c.S0 + 136);
		if (c.V0 == 0) {
			goto L_801CBCC4;
		}
		c.V0 = ps.ReadU16(c.S0 + 6);
		c.V1 = ps.ReadU16(c.SP + 40);
		c.V0 = c.V0 + c.V1;
		ps.WriteU16(c.S0 + 6, (ushort)c.V0);
		c.V0 = ps.ReadU8(c.S1 + 132);
		c.V0 = c.V0 ^ 1;
		ps.WriteU8(c.S1 + 132, (byte)c.V0);
		c.RA = 0x801CB274;
		func_801CE228_no2(c, m);
		c.A0 = c.S0;
		c.RA = 0x801CB27C;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CADC0);
		goto L_801CBCC4;
		// Only while +46 is 0 are +176 and +46 both set to 1, so this setup runs once until
		// something clears +46.
		L_801CB284:
		c.V0 = ps.ReadU16(c.S1 + 46);
		if (c.V0 != 0) {
			c.V1 = 0x1;
		} else {
			c.V1 = 0x1;
			c.V0 = ps.ReadU16(c.S1 + 46);
			ps.WriteU16(c.S1 + 176, (ushort)c.V1);
			c.V0 = c.V0 + 1;
			ps.WriteU16(c.S1 + 46, (ushort)c.V0);
		}
		c.S2 = 0x80180000;
		c.S2 = unchecked(c.S2 + 0x2868);
		c.V1 = ps.ReadU8(c.S1 + 132);
		c.V0 = 0x1;
		if (c.V1 == c.V0) {
			c.S2 = 0x80180000;
			c.S2 = unchecked(c.S2 + 0x2850);
		}
		// Runs the same helper sequence as the L_801CB1A0 block with 0x80182954 as the second
		// argument, except that polarPlacePartsList runs before 0x801CAD98.
		c.A0 = c.S2;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x2954);
		c.A2 = 0;
		c.RA = 0x801CB2D8;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CB2E0;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CB2E8;
		func_801CE2CC_no2(c, m);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.RA = 0x801CB2F8;
		polarPlacePartsList_no2(c, m);
		c.RA = 0x801CB300;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CAD98);
		c.V0 = ps.ReadU16(c.S1 + 176);
		c.V0 = c.V0 < 2 ? 1u : 0u;
		if (c.V0 != 0) {
			c.V0 = 0x9;
			goto L_801CBCC4;
		}
		c.V0 = 0x9;
		ps.WriteU32(c.SP + 40, c.V0);
		c.V1 = (uint)(short)ps.ReadU16(c.S2 + 6);
		c.A1 = c.SP + 16;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 4;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 2;
		c.S0 = c.S1 + c.V0;
		c.A0 = c.S0;
		c.RA = 0x801CB340;
		func_801CE04C_no2(c, m);
		c.V0 = ps.ReadU16(c.S0 + 136);
		if (c.V0 == 0) {
			goto L_801CBCC4;
		}
		c.V0 = ps.ReadU16(c.S0 + 6);
		c.V1 = ps.ReadU16(c.SP + 40);
		c.V0 = c.V0 + c.V1;
		ps.WriteU16(c.S0 + 6, (ushort)c.V0);
		c.V0 = ps.ReadU8(c.S1 + 132);
		c.V0 = c.V0 ^ 1;
		ps.WriteU8(c.S1 + 132, (byte)c.V0);
		c.RA = 0x801CB378;
		func_801CE228_no2(c, m);
		// After a hit, the slot and the inverted +20 go to func_801CE120. A zero result calls
		// 0x801CADC0 with the record itself through L_801CBBBC; otherwise func_801CE1E8 gets 5.
		c.A1 = ps.ReadU16(c.S1 + 20);
		c.A0 = c.S0;
		c.A1 = c.A1 ^ 1;
		c.RA = 0x801CB388;
		func_801CE120_no2(c, m);
		if (c.V0 == 0) {
			goto L_801CBBBC;
		}
		c.A0 = 0x5;
		c.RA = 0x801CB398;
		func_801CE1E8_no2(c, m);
		goto L_801CBCC4;
		// Branches on +46 by comparisons. 1 runs the 0x80182A1C sequence, 0 runs the 0x801828BC
		// sequence with the 0x801827E0/0x801827FC tables, 2 starts the movement and 3 continues
		// it. Any other value only places the parts.
		L_801CB3A0:
		c.S2 = 0x80180000;
		c.S2 = unchecked(c.S2 + 0x2868);
		c.A1 = ps.ReadU8(c.S1 + 132);
		c.A0 = 0x1;
		if (c.A1 == c.A0) {
			c.S2 = 0x80180000;
			c.S2 = unchecked(c.S2 + 0x2850);
		}
		c.V1 = ps.ReadU16(c.S1 + 46);
		// +46 is a zero-extended halfword and 1 is caught by the equality test, so the value 0 is
		// the one that falls through to the setup below.
		if (c.V1 == c.A0) {
			c.V0 = (int)c.V1 < 2 ? 1u : 0u;
		} else {
			c.V0 = (int)c.V1 < 2 ? 1u : 0u;
			if (c.V0 != 0) {
				if (c.V1 != 0) {
					goto L_801CB5B4;
				}
			} else {
				c.V0 = 0x2;
				if (c.V1 == c.V0) {
					c.V0 = 0x3;
					goto L_801CB4C0;
				}
				c.V0 = 0x3;
				if (c.V1 != c.V0) {
					goto L_801CB5B4;
				}
				goto L_801CB4F4;
			}
			c.S2 = 0x80180000;
			c.S2 = unchecked(c.S2 + 0x27FC);
			if (c.A1 == c.A0) {
				c.S2 = 0x80180000;
				c.S2 = unchecked(c.S2 + 0x27E0);
			}
			c.A0 = c.S2;
			c.A1 = 0x80180000;
			c.A1 = unchecked(c.A1 + 0x28BC);
			c.A2 = 0;
			c.RA = 0x801CB430;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
			c.A0 = c.S2;
			c.RA = 0x801CB438;
			func_801CDE10_no2(c, m);
			c.A0 = c.S2;
			c.RA = 0x801CB440;
			func_801CE2CC_no2(c, m);
			// Sub-step 0 moves to 1 only when +176 and +180 are both zero. The final test at
			// L_801CB494 is shared with sub-step 1, which reads the two fields in the other order.
			c.V0 = ps.ReadU16(c.S1 + 176);
			if (c.V0 != 0) {
				goto L_801CB5B4;
			}
			c.V0 = ps.ReadU16(c.S1 + 180);
			goto L_801CB494;
		}
		c.A0 = c.S2;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x2A1C);
		c.A2 = 0;
		c.RA = 0x801CB470;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CB478;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CB480;
		func_801CE2CC_no2(c, m);
		c.RA = 0x801CB488;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CAD98);
		c.V0 = ps.ReadU16(c.S1 + 180);
		if (c.V0 != 0) {
			goto L_801CB5B4;
		}
		c.V0 = ps.ReadU16(c.S1 + 176);
		L_801CB494:
		if (c.V0 != 0) {
			goto L_801CB5B4;
		}
		c.V0 = ps.ReadU16(c.S1 + 46);
		c.V0 = c.V0 + 1;
		ps.WriteU16(c.S1 + 46, (ushort)c.V0);
		goto L_801CB5B4;
		// Sets +8 to 0x28000 when +20 is nonzero and to 0xFFFD8000 (−0x28000) otherwise, since
		// both get the OR with 0x8000. Sets +12 to −0x10000, then advances +46 and runs sub-step 3
		// in the same pass.
		L_801CB4C0:
		c.V0 = ps.ReadU16(c.S1 + 20);
		if (c.V0 != 0) {
			c.V0 = 0x20000;
		} else {
			c.V0 = 0x20000;
			c.V0 = 0xFFFD0000;
		}
		c.V0 = c.V0 | 0x8000;
		ps.WriteU32(c.S1 + 8, c.V0);
		c.V0 = 0xFFFF0000;
		ps.WriteU32(c.S1 + 12, c.V0);
		c.RA = 0x801CB4E4;
		func_801CE228_no2(c, m);
		c.V0 = ps.ReadU16(c.S1 + 46);
		c.V0 = c.V0 + 1;
		ps.WriteU16(c.S1 + 46, (ushort)c.V0);
		// After MoveEntity, +12 gains 0x1600 per pass. Counting only this addition, −0x10000
		// reaches zero or above on the 12th pass (11·0x1600 = 0xF200, 12·0x1600 = 0x10800).
		L_801CB4F4:
		c.RA = 0x801CB4FC;
		MoveEntity_no2(c, m);
		c.A0 = c.S2;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x2A3C);
		c.V0 = ps.ReadU32(c.S1 + 12);
		c.A2 = 0;
		c.V0 = c.V0 + 0x1600;
		ps.WriteU32(c.S1 + 12, c.V0);
		c.RA = 0x801CB51C;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CB524;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CB52C;
		func_801CE3FC_no2(c, m);
		c.RA = 0x801CB534;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CAD98);
		// Runs the same slot test as the L_801CB1A0 block, with the 0x80182850/0x80182868 table
		// chosen at the start of this block. A hit also plays sound 0x648 and sets +46 back to 1.
		c.A1 = c.SP + 16;
		c.V1 = (uint)(short)ps.ReadU16(c.S2 + 6);
		c.V0 = 0x9;
		ps.WriteU32(c.SP + 40, c.V0);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 4;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 2;
		c.S0 = c.S1 + c.V0;
		c.A0 = c.S0;
		c.RA = 0x801CB564;
		func_801CE04C_no2(c, m);
		c.V0 = ps.ReadU16(c.S0 + 136);
		if (c.V0 != 0) {
			c.A0 = 0x648;
			c.RA = 0x801CB57C;
			PlaySfxPositional_no2(c, m);
			c.V0 = ps.ReadU16(c.S0 + 6);
			c.V1 = ps.ReadU16(c.SP + 40);
			c.V0 = c.V0 + c.V1;
			ps.WriteU16(c.S0 + 6, (ushort)c.V0);
			c.V0 = ps.ReadU8(c.S1 + 132);
			c.V0 = c.V0 ^ 1;
			ps.WriteU8(c.S1 + 132, (byte)c.V0);
			c.RA = 0x801CB5A4;
			func_801CE228_no2(c, m);
			c.A0 = c.S0;
			c.V0 = 0x1;
			ps.WriteU16(c.S1 + 46, (ushort)c.V0);
			c.RA = 0x801CB5B4;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CADC0);
		}
		// Every path through this block ends by placing the parts from the 0x801827C0 list before
		// the tail.
		L_801CB5B4:
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.RA = 0x801CB5C4;
		polarPlacePartsList_no2(c, m);
		goto L_801CBCC4;
		// Sub-step 0 runs the 0x80182AA8 sequence. Once +176 and +180 are both zero, it clears
		// +128 and raises +46 to 1 through the shared increment at L_801CB9D0. Values other than 0
		// and 1 only run the tail.
		L_801CB5CC:
		c.S2 = 0x80180000;
		c.S2 = unchecked(c.S2 + 0x27FC);
		c.V0 = ps.ReadU8(c.S1 + 132);
		c.V1 = 0x1;
		if (c.V0 == c.V1) {
			c.S2 = 0x80180000;
			c.S2 = unchecked(c.S2 + 0x27E0);
		}
		c.V0 = ps.ReadU16(c.S1 + 46);
		if (c.V0 == 0) {
			c.A0 = c.S2;
		} else {
			c.A0 = c.S2;
			if (c.V0 != c.V1) {
				goto L_801CBCC4;
			}
			goto L_801CB66C;
		}
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x2AA8);
		c.A2 = 0;
		c.RA = 0x801CB61C;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CB624;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CB62C;
		func_801CE2CC_no2(c, m);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.RA = 0x801CB63C;
		polarPlacePartsList_no2(c, m);
		c.V0 = ps.ReadU16(c.S1 + 176);
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		c.V0 = ps.ReadU16(c.S1 + 180);
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		c.V0 = ps.ReadU16(c.S1 + 46);
		ps.WriteU16(c.S1 + 128, (ushort)0);
		goto L_801CB9D0;
		// Sub-step 1 raises +128 by 0x80 each pass and adds twice the rcos of its sign-extended
		// value to the word at +4.
		L_801CB66C:
		c.V0 = ps.ReadU16(c.S1 + 128);
		c.V0 = c.V0 + 0x80;
		c.A0 = c.V0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		ps.WriteU16(c.S1 + 128, (ushort)c.V0);
		c.RA = 0x801CB684;
		SoTN_main.rcos(c, m);
		c.A0 = c.S1 + 1692;
		c.A1 = c.S1 + 1880;
		c.V1 = ps.ReadU32(c.S1 + 4);
		c.V0 = c.V0 << 1;
		c.V0 = c.V0 + c.V1;
		ps.WriteU32(c.S1 + 4, c.V0);
		c.RA = 0x801CB6A0;
		// 0x801C90E8 gets slots 9 and 10 (1692 = 9·188, 1880 = 10·188). Then slot 10's byte +168
		// (2048) is set to 1, and each slot's +164 is copied into its +156 (1856→1848, 2044→2036).
		// Slots 12 and 13 (2256, 2444) get the same treatment.
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C90E8);
		c.A0 = c.S1 + 2256;
		c.A1 = c.S1 + 2444;
		c.V0 = ps.ReadU16(c.S1 + 1856);
		c.V1 = ps.ReadU16(c.S1 + 2044);
		c.S0 = 1;
		ps.WriteU8(c.S1 + 2048, (byte)c.S0);
		ps.WriteU16(c.S1 + 1848, (ushort)c.V0);
		ps.WriteU16(c.S1 + 2036, (ushort)c.V1);
		c.RA = 0x801CB6C4;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C90E8);
		c.V0 = ps.ReadU16(c.S1 + 2420);
		c.V1 = ps.ReadU16(c.S1 + 2608);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		ps.WriteU8(c.S1 + 2612, (byte)c.S0);
		ps.WriteU16(c.S1 + 2412, (ushort)c.V0);
		ps.WriteU16(c.S1 + 2600, (ushort)c.V1);
		c.RA = 0x801CB6E4;
		polarPlacePartsList_no2(c, m);
		// Ends when the low 11 bits of +128 are zero: starting from 0, sixteen steps of 0x80 give
		// 0x800, and 0x800 & 0x7FF is 0, so 0x801CADC0 is called with the record.
		c.V0 = ps.ReadU16(c.S1 + 128);
		c.V0 = c.V0 & 0x7FF;
		goto L_801CBBB4;
		// Values 0–7 of +46 index a second 8-word table at 0x801B3358 (0x801B0000 + 13144); 8 and
		// up go to the tail. A word not in the case list goes to Dispatcher.Call, followed by an
		// immediate return.
		L_801CB6F0:
		c.S2 = 0x80180000;
		c.S2 = unchecked(c.S2 + 0x27FC);
		c.V1 = ps.ReadU8(c.S1 + 132);
		c.V0 = 0x1;
		if (c.V1 == c.V0) {
			c.S2 = 0x80180000;
			c.S2 = unchecked(c.S2 + 0x27E0);
		}
		c.V1 = ps.ReadU16(c.S1 + 46);
		c.V0 = c.V1 < 8 ? 1u : 0u;
		if (c.V0 == 0) {
			c.V0 = c.V1 << 2;
			goto L_801CBCC4;
		}
		c.V0 = c.V1 << 2;
		c.At = 0x801B0000;
		c.At = unchecked(c.At + c.V0);
		c.V0 = ps.ReadU32(c.At + 13144);
		switch (c.V0) {
			case 0x801CB73C: goto L_801CB73C;
			case 0x801CB7C8: goto L_801CB7C8;
			case 0x801CB848: goto L_801CB848;
			case 0x801CB860: goto L_801CB860;
			case 0x801CB8D0: goto L_801CB8D0;
			case 0x801CB8E4: goto L_801CB8E4;
			case 0x801CB9C0: goto L_801CB9C0;
			case 0x801CB9E4: goto L_801CB9E4;
			case 0x801CBD94: goto L_801CBD94;
			case 0x801CBDC0: goto L_801CBDC0;
			case 0x801CBE18: goto L_801CBE18;
			case 0x801CBE40: goto L_801CBE40;
			case 0x801CBEFC: goto L_801CBEFC;
			case 0x801CC004: goto L_801CC004;
			case 0x801CC434: goto L_801CC434;
			case 0x801CC45C: goto L_801CC45C;
			case 0x801CC49C: goto L_801CC49C;
			case 0x801CC5C0: goto L_801CC5C0;
		}
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		return;
		// Runs the 0x80182B84 sequence. When +176 and +180 are both zero, it plays sound 0x740,
		// loads +128 with 0x10 as a countdown and clears slot 15's +166 (2986). It then sets +46
		// to 1 if byte +140 is nonzero, otherwise to 2.
		L_801CB73C:
		c.A0 = c.S2;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x2B84);
		c.A2 = 0;
		c.RA = 0x801CB750;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CB758;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CB760;
		func_801CE2CC_no2(c, m);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.RA = 0x801CB770;
		polarPlacePartsList_no2(c, m);
		c.V0 = ps.ReadU16(c.S1 + 176);
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		c.V0 = ps.ReadU16(c.S1 + 180);
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		c.A0 = 0x740;
		c.RA = 0x801CB798;
		PlaySfxPositional_no2(c, m);
		c.V1 = ps.ReadU8(c.S1 + 140);
		c.V0 = 0x10;
		ps.WriteU16(c.S1 + 128, (ushort)c.V0);
		ps.WriteU16(c.S1 + 2986, (ushort)0);
		if (c.V1 == 0) {
			ps.WriteU16(c.S1 + 128, (ushort)c.V0);
		} else {
			ps.WriteU16(c.S1 + 128, (ushort)c.V0);
			c.V0 = 0x1;
			ps.WriteU16(c.S1 + 46, (ushort)c.V0);
			goto L_801CBCC4;
		}
		c.V0 = 0x2;
		ps.WriteU16(c.S1 + 46, (ushort)c.V0);
		goto L_801CBCC4;
		// Steers slot 15: while its +156 (2976) is below −2047, the value at +166 (2986) goes up
		// by 0x10; otherwise it goes down by 0x10.
		L_801CB7C8:
		c.V0 = (uint)(short)ps.ReadU16(c.S1 + 2976);
		c.V0 = (int)c.V0 < -2047 ? 1u : 0u;
		if (c.V0 != 0) {
			c.S0 = c.S1 + 2820;
		} else {
			c.S0 = c.S1 + 2820;
			c.V0 = ps.ReadU16(c.S1 + 2986);
			c.V0 = c.V0 - 0x10;
			goto L_801CB7F0;
		}
		c.V0 = ps.ReadU16(c.S1 + 2986);
		c.V0 = c.V0 + 0x10;
		L_801CB7F0:
		ps.WriteU16(c.S1 + 2986, (ushort)c.V0);
		// That value is then kept at −32 or lower: anything from −31 upward is replaced by −32
		// before it is added to +156. For example, with +156 at −2047 or above, 0 − 16 = −16
		// becomes −32.
		c.V0 = (uint)(short)ps.ReadU16(c.S0 + 166);
		c.V0 = (int)c.V0 < -31 ? 1u : 0u;
		if (c.V0 != 0) {
			c.V0 = 0xFFFFFFE0;
		} else {
			c.V0 = 0xFFFFFFE0;
			ps.WriteU16(c.S0 + 166, (ushort)c.V0);
		}
		c.V0 = ps.ReadU16(c.S0 + 156);
		c.V1 = ps.ReadU16(c.S0 + 166);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.V0 = c.V0 + c.V1;
		ps.WriteU16(c.S0 + 156, (ushort)c.V0);
		c.RA = 0x801CB82C;
		polarPlacePartsList_no2(c, m);
		// Once +156 drops below −4352, it is set to −256 and +46 advances; otherwise this repeats
		// on the next pass.
		c.V0 = (uint)(short)ps.ReadU16(c.S0 + 156);
		c.V0 = (int)c.V0 < -4352 ? 1u : 0u;
		if (c.V0 == 0) {
			c.V0 = 0xFFFFFF00;
			goto L_801CBCC4;
		}
		c.V0 = 0xFFFFFF00;
		ps.WriteU16(c.S0 + 156, (ushort)c.V0);
		goto L_801CB9CC;
		// Counts +128 down by one per pass and advances +46 when the low 16 bits reach zero;
		// starting from 0x10, that takes 16 passes.
		L_801CB848:
		c.V0 = ps.ReadU16(c.S1 + 128);
		c.V0 = c.V0 - 1;
		ps.WriteU16(c.S1 + 128, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		goto L_801CB9C4;
		// Runs the 0x80182B9C sequence. Once +176 and +180 are both zero, it sets +8 to 0x40000
		// when +20 is nonzero and to −0x40000 otherwise, then advances +46.
		L_801CB860:
		c.A0 = c.S2;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x2B9C);
		c.A2 = 0;
		c.RA = 0x801CB874;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CB87C;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CB884;
		func_801CE2CC_no2(c, m);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.RA = 0x801CB894;
		polarPlacePartsList_no2(c, m);
		c.V0 = ps.ReadU16(c.S1 + 176);
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		c.V0 = ps.ReadU16(c.S1 + 180);
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		c.V0 = ps.ReadU16(c.S1 + 20);
		if (c.V0 != 0) {
			c.V0 = 0x40000;
		} else {
			c.V0 = 0x40000;
			c.V0 = 0xFFFC0000;
		}
		ps.WriteU32(c.S1 + 8, c.V0);
		goto L_801CB9CC;
		// Copies byte +140 into slot 15's byte +140 (2960), advances +46, and runs the next block
		// in the same pass.
		L_801CB8D0:
		c.V0 = ps.ReadU16(c.S1 + 46);
		c.V1 = ps.ReadU8(c.S1 + 140);
		c.V0 = c.V0 + 1;
		ps.WriteU8(c.S1 + 2960, (byte)c.V1);
		ps.WriteU16(c.S1 + 46, (ushort)c.V0);
		L_801CB8E4:
		c.V0 = ps.ReadU8(c.S1 + 140);
		if (c.V0 != 0) {
			c.S2 = 0x80180000;
			c.S2 = unchecked(c.S2 + 0x2834);
			c.V1 = ps.ReadU8(c.S1 + 132);
			c.V0 = 0x1;
			if (c.V1 == c.V0) {
				c.S2 = 0x80180000;
				c.S2 = unchecked(c.S2 + 0x2818);
			}
			c.V0 = 0x1;
			ps.WriteU8(c.S1 + 2988, (byte)c.V0);
		}
		// Adds +8 to the word at offset 0 of the slot named by the table's halfword at offset 2.
		// Then +8 shrinks by one eighth, rounded toward zero, because the +7 bias makes the signed
		// shift truncate; for example, 0x40000 becomes 0x38000.
		c.V1 = (uint)(short)ps.ReadU16(c.S2 + 2);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 4;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 2;
		c.S0 = c.S1 + c.V0;
		c.V0 = ps.ReadU32(c.S0 + 0);
		c.V1 = ps.ReadU32(c.S1 + 8);
		c.V0 = c.V0 + c.V1;
		ps.WriteU32(c.S0 + 0, c.V0);
		c.V1 = ps.ReadU32(c.S1 + 8);
		if ((int)c.V1 >= 0) {
			c.V0 = c.V1;
		} else {
			c.V0 = c.V1;
			c.V0 = c.V1 + 0x7;
		}
		c.A0 = c.S2;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x2BC4);
		c.A2 = 0;
		c.V0 = (uint)((int)c.V0 >> 3);
		c.V0 = c.V1 - c.V0;
		ps.WriteU32(c.S1 + 8, c.V0);
		c.RA = 0x801CB984;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CB98C;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CB994;
		func_801CE2CC_no2(c, m);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.RA = 0x801CB9A4;
		polarPlacePartsList_no2(c, m);
		// Advances +46 once +176 and +180 are both zero, through the shared zero test at
		// L_801CB9C4.
		c.V0 = ps.ReadU16(c.S1 + 176);
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		c.V0 = ps.ReadU16(c.S1 + 180);
		goto L_801CB9C4;
		// Holds until slot 15's byte +140 (2960) is zero, then advances +46.
		L_801CB9C0:
		c.V0 = ps.ReadU8(c.S1 + 2960);
		L_801CB9C4:
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		// Shared ending for several blocks: add one to +46 and go to the tail.
		L_801CB9CC:
		c.V0 = ps.ReadU16(c.S1 + 46);
		L_801CB9D0:
		c.V0 = c.V0 + 1;
		ps.WriteU16(c.S1 + 46, (ushort)c.V0);
		goto L_801CBCC4;
		// With +140 set, S2 switches tables as at L_801CB8E4, then the 0x801828BC sequence runs.
		// Slot 15's +166 is added to its +156, and +166 then loses one sixteenth of itself,
		// rounded toward zero; for example, −256 moves +156 by −256 and leaves −240.
		L_801CB9E4:
		c.V0 = ps.ReadU8(c.S1 + 140);
		if (c.V0 == 0) {
			c.V0 = 0x1;
		} else {
			c.V0 = 0x1;
			c.S2 = 0x80180000;
			c.S2 = unchecked(c.S2 + 0x2834);
			c.V1 = ps.ReadU8(c.S1 + 132);
			if (c.V1 == c.V0) {
				c.S2 = 0x80180000;
				c.S2 = unchecked(c.S2 + 0x2818);
			}
		}
		c.A0 = c.S2;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x28BC);
		c.A2 = 0;
		c.RA = 0x801CBA28;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CBA30;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CBA38;
		func_801CE2CC_no2(c, m);
		c.V0 = ps.ReadU16(c.S1 + 2976);
		c.V1 = ps.ReadU16(c.S1 + 2986);
		c.A1 = (uint)(short)ps.ReadU16(c.S1 + 2986);
		c.V0 = c.V0 + c.V1;
		c.V1 = c.A1;
		if ((int)c.A1 >= 0) {
			ps.WriteU16(c.S1 + 2976, (ushort)c.V0);
		} else {
			ps.WriteU16(c.S1 + 2976, (ushort)c.V0);
			c.A1 = c.A1 + 0xF;
		}
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.V0 = (uint)((int)c.A1 >> 4);
		c.V0 = c.V1 - c.V0;
		ps.WriteU16(c.S1 + 2986, (ushort)c.V0);
		c.RA = 0x801CBA70;
		polarPlacePartsList_no2(c, m);
		// SetStep gets 5 once +176 and +180 are both zero.
		c.V0 = ps.ReadU16(c.S1 + 176);
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		c.V0 = ps.ReadU16(c.S1 + 180);
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		c.A0 = 0x5;
		c.RA = 0x801CBA98;
		SetStep_no2(c, m);
		goto L_801CBCC4;
		// Runs the 0x80182A7C sequence with the 0x80182850/0x80182868 table; when +180 is zero,
		// +20 is flipped and 0x801CADC0 is called with the record.
		L_801CBAA0:
		c.S2 = 0x80180000;
		c.S2 = unchecked(c.S2 + 0x2868);
		c.V1 = ps.ReadU8(c.S1 + 132);
		c.V0 = 0x1;
		if (c.V1 == c.V0) {
			c.S2 = 0x80180000;
			c.S2 = unchecked(c.S2 + 0x2850);
		}
		c.A0 = c.S2;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x2A7C);
		c.A2 = 0;
		c.RA = 0x801CBAD4;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CBADC;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CBAE4;
		func_801CE2CC_no2(c, m);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.RA = 0x801CBAF4;
		polarPlacePartsList_no2(c, m);
		c.V0 = ps.ReadU16(c.S1 + 180);
		if (c.V0 != 0) {
			c.A0 = c.S1;
			goto L_801CBCC4;
		}
		c.A0 = c.S1;
		c.V0 = ps.ReadU16(c.S1 + 20);
		c.V0 = c.V0 ^ 1;
		ps.WriteU16(c.S1 + 20, (ushort)c.V0);
		c.RA = 0x801CBB18;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CADC0);
		goto L_801CBCC4;
		// Sound 0x741 plays only while +46 is 0, which also advances it. The 0x80182BF0 sequence
		// follows, and once +176 and +180 are both zero, 0x801CADC0 is called with the record at
		// L_801CBBBC.
		L_801CBB20:
		c.V0 = ps.ReadU16(c.S1 + 46);
		if (c.V0 == 0) {
			c.A0 = 0x741;
			c.RA = 0x801CBB38;
			PlaySfxPositional_no2(c, m);
			c.V0 = ps.ReadU16(c.S1 + 46);
			c.V0 = c.V0 + 1;
			ps.WriteU16(c.S1 + 46, (ushort)c.V0);
		}
		c.S2 = 0x80180000;
		c.S2 = unchecked(c.S2 + 0x27FC);
		c.V1 = ps.ReadU8(c.S1 + 132);
		c.V0 = 0x1;
		if (c.V1 == c.V0) {
			c.S2 = 0x80180000;
			c.S2 = unchecked(c.S2 + 0x27E0);
		}
		c.A0 = c.S2;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x2BF0);
		c.A2 = 0;
		c.RA = 0x801CBB7C;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S2;
		c.RA = 0x801CBB84;
		func_801CDE10_no2(c, m);
		c.A0 = c.S2;
		c.RA = 0x801CBB8C;
		func_801CE2CC_no2(c, m);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x27C0);
		c.RA = 0x801CBB9C;
		polarPlacePartsList_no2(c, m);
		c.V0 = ps.ReadU16(c.S1 + 176);
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		c.V0 = ps.ReadU16(c.S1 + 180);
		L_801CBBB4:
		if (c.V0 != 0) {
			goto L_801CBCC4;
		}
		L_801CBBBC:
		c.A0 = c.S1;
		c.RA = 0x801CBBC4;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CADC0);
		goto L_801CBCC4;
		// For sub-step 0, walks the zero-terminated halfword list at 0x801827C0, setting each
		// listed slot's +44 to 0x18 (24) and clearing its +46 and +60. The first entry is read
		// before the loop, and S2 moves two bytes before each later read.
		L_801CBBCC:
		c.V1 = ps.ReadU16(c.S1 + 46);
		if (c.V1 == 0) {
			c.V0 = 0x1;
		} else {
			c.V0 = 0x1;
			if (c.V1 != c.V0) {
				goto L_801CBCC4;
			}
			goto L_801CBC6C;
		}
		c.S2 = 0x80180000;
		c.S2 = unchecked(c.S2 + 0x27C0);
		c.V0 = (uint)(short)ps.ReadU16(c.S2);
		c.V1 = ps.ReadU16(c.S2);
		if (c.V0 != 0) {
			c.A0 = 0x18;
			c.V0 = c.V1 << 16;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 4;
				c.V1 = c.V1 - c.V0;
				c.V1 = c.V1 << 2;
				c.S0 = c.S1 + c.V1;
				c.S2 = c.S2 + 2;
				ps.WriteU16(c.S0 + 44, (ushort)c.A0);
				ps.WriteU16(c.S0 + 46, (ushort)0);
				ps.WriteU16(c.S0 + 60, (ushort)0);
				c.V0 = (uint)(short)ps.ReadU16(c.S2);
				c.V1 = ps.ReadU16(c.S2);
				if (c.V0 == 0) {
					break;
				}
				c.V0 = c.V1 << 16;
			}
			c.V0 = c.V1 << 16;
		} else {
			c.A0 = 0x18;
		}
		// The record then gets +12 = −0x20000, bit 31 set in +52, +60 cleared and +46 raised by
		// one, and falls into sub-step 1.
		c.A0 = ps.ReadU16(c.S1 + 46);
		c.V0 = 0xFFFE0000;
		ps.WriteU32(c.S1 + 12, c.V0);
		c.V0 = ps.ReadU32(c.S1 + 52);
		c.V1 = 0x80000000;
		ps.WriteU16(c.S1 + 60, (ushort)0);
		c.A0 = c.A0 + 1;
		c.V0 = c.V0 | c.V1;
		ps.WriteU32(c.S1 + 52, c.V0);
		ps.WriteU16(c.S1 + 46, (ushort)c.A0);
		// After MoveEntity, +12 gains 0x3000. A sound plays only when the low 3 bits of the word
		// at 0x8003C998 are zero: 0x65B or 0x657, chosen by bit 0 of 0x801B8714's result. Either
		// way, the pass exits at L_801CBD74 without the tail.
		L_801CBC6C:
		c.RA = 0x801CBC74;
		MoveEntity_no2(c, m);
		c.V0 = ps.ReadU32(c.S1 + 12);
		c.V1 = 0x80040000;
		c.V1 = ps.ReadU32(c.V1 - 13928);
		c.V0 = c.V0 + 0x3000;
		c.V1 = c.V1 & 7;
		if (c.V1 != 0) {
			ps.WriteU32(c.S1 + 12, c.V0);
			goto L_801CBD74;
		}
		ps.WriteU32(c.S1 + 12, c.V0);
		c.RA = 0x801CBC98;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8714);
		c.V0 = c.V0 & 1;
		if (c.V0 != 0) {
			c.A0 = 0x65B;
			c.RA = 0x801CBCAC;
			PlaySfxPositional_no2(c, m);
			goto L_801CBD74;
		}
		c.A0 = 0x657;
		c.RA = 0x801CBCBC;
		PlaySfxPositional_no2(c, m);
		goto L_801CBD74;
		// Common tail: for each slot in the 0x801827C0 list, clears byte +168 and copies the
		// record's +20 into the slot's +20.
		L_801CBCC4:
		c.S2 = 0x80180000;
		c.S2 = unchecked(c.S2 + 0x27C0);
		c.V0 = (uint)(short)ps.ReadU16(c.S2);
		c.V1 = ps.ReadU16(c.S2);
		while (c.V0 != 0) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V1 = c.V1 << 16;
			c.V1 = (uint)((int)c.V1 >> 16);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 4;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			c.S0 = c.S1 + c.V0;
			c.V0 = ps.ReadU16(c.S1 + 20);
			c.S2 = c.S2 + 2;
			ps.WriteU8(c.S0 + 168, (byte)0);
			ps.WriteU16(c.S0 + 20, (ushort)c.V0);
			c.V0 = (uint)(short)ps.ReadU16(c.S2);
			c.V1 = ps.ReadU16(c.S2);
		}
		// Publishes +176 and +180, zero-extended, as words at 0x8006C388 and 0x8006C390.
		c.V0 = ps.ReadU16(c.S1 + 176);
		c.At = 0x80070000;
		ps.WriteU32(c.At - 15480, c.V0);
		c.V0 = ps.ReadU16(c.S1 + 180);
		c.At = 0x80070000;
		ps.WriteU32(c.At - 15472, c.V0);
		// Restores RA and S0–S4 from the offsets saved on entry and releases the 136-byte frame.
		L_801CBD74:
		c.RA = ps.ReadU32(c.SP + 132);
		c.S4 = ps.ReadU32(c.SP + 128);
		c.S3 = ps.ReadU32(c.SP + 124);
		c.S2 = ps.ReadU32(c.SP + 120);
		c.S1 = ps.ReadU32(c.SP + 116);
		c.S0 = ps.ReadU32(c.SP + 112);
		c.SP += 136;
		return;
		// The blocks from here on address their record through S2. This one calls InitializeEntity
		// with 0x8018094C, sets bytes +70 and +71 to 8, sets bit 2 of byte +25, and exits through
		// L_801CC004.
		L_801CBD94:
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x94C);
		c.RA = 0x801CBDA4;
		InitializeEntity_no2(c, m);
		c.V0 = ps.ReadU8(c.S2 + 25);
		c.V1 = 0x8;
		ps.WriteU8(c.S2 + 70, (byte)c.V1);
		ps.WriteU8(c.S2 + 71, (byte)c.V1);
		c.V0 = c.V0 | 0x4;
		ps.WriteU8(c.S2 + 25, (byte)c.V0);
		goto L_801CC004;
		// Copies +156 into +30 and, from its sign-extended value, stores rsin>>8 at +16 and
		// −(rcos<<4)>>12 at +18. The unsigned >>8 stores the same halfword as a signed shift
		// would, since only the top 8 bits differ. With byte +140 set, +44 advances.
		L_801CBDC0:
		c.V0 = ps.ReadU16(c.S2 + 156);
		c.S0 = c.V0 << 16;
		c.S0 = (uint)((int)c.S0 >> 16);
		c.A0 = c.S0;
		ps.WriteU16(c.S2 + 30, (ushort)c.V0);
		c.RA = 0x801CBDDC;
		SoTN_main.rsin(c, m);
		c.A0 = c.S0;
		c.V0 = c.V0 >> 8;
		ps.WriteU16(c.S2 + 16, (ushort)c.V0);
		c.RA = 0x801CBDEC;
		SoTN_main.rcos(c, m);
		c.V0 = c.V0 << 4;
		c.V0 = 0 - c.V0;
		c.V1 = ps.ReadU8(c.S2 + 140);
		c.V0 = (uint)((int)c.V0 >> 12);
		if (c.V1 == 0) {
			ps.WriteU16(c.S2 + 18, (ushort)c.V0);
			goto L_801CC004;
		}
		ps.WriteU16(c.S2 + 18, (ushort)c.V0);
		c.V0 = ps.ReadU16(c.S2 + 44);
		c.V0 = c.V0 + 1;
		ps.WriteU16(c.S2 + 44, (ushort)c.V0);
		goto L_801CC004;
		// Sets +8 to 0x80000 when +20 is nonzero and to −0x80000 otherwise, advances +44, and runs
		// the next block in the same pass.
		L_801CBE18:
		c.V0 = ps.ReadU16(c.S2 + 20);
		if (c.V0 != 0) {
			c.V0 = 0x80000;
		} else {
			c.V0 = 0x80000;
			c.V0 = 0xFFF80000;
		}
		ps.WriteU32(c.S2 + 8, c.V0);
		c.V0 = ps.ReadU16(c.S2 + 44);
		c.V0 = c.V0 + 1;
		ps.WriteU16(c.S2 + 44, (ushort)c.V0);
		// After MoveEntity, +30 drops by 256 and is copied into +156, +166 is set to −192, and
		// +16/+18 are recomputed from +30 as above. Then +8 moves 0x4000 toward the opposite sign.
		L_801CBE40:
		c.RA = 0x801CBE48;
		MoveEntity_no2(c, m);
		c.V1 = ps.ReadU16(c.S2 + 30);
		c.V1 = c.V1 - 256;
		ps.WriteU16(c.S2 + 30, (ushort)c.V1);
		c.S0 = (uint)(short)ps.ReadU16(c.S2 + 30);
		c.V0 = 0xFFFFFF40;
		ps.WriteU16(c.S2 + 166, (ushort)c.V0);
		ps.WriteU16(c.S2 + 156, (ushort)c.V1);
		c.A0 = c.S0;
		c.RA = 0x801CBE70;
		SoTN_main.rsin(c, m);
		c.A0 = c.S0;
		c.V0 = c.V0 >> 8;
		ps.WriteU16(c.S2 + 16, (ushort)c.V0);
		c.RA = 0x801CBE80;
		SoTN_main.rcos(c, m);
		c.V0 = c.V0 << 4;
		c.V0 = 0 - c.V0;
		c.V1 = ps.ReadU16(c.S2 + 20);
		c.V0 = (uint)((int)c.V0 >> 12);
		if (c.V1 == 0) {
			ps.WriteU16(c.S2 + 18, (ushort)c.V0);
		} else {
			ps.WriteU16(c.S2 + 18, (ushort)c.V0);
			c.V0 = ps.ReadU32(c.S2 + 8);
			c.V0 = c.V0 - 0x4000;
			goto L_801CBEA8;
		}
		c.V0 = ps.ReadU32(c.S2 + 8);
		c.V0 = c.V0 + 0x4000;
		L_801CBEA8:
		ps.WriteU32(c.S2 + 8, c.V0);
		// Sound 0x625 plays when the low 4 bits of the word at 0x8003C998 are zero.
		c.V0 = 0x80040000;
		c.V0 = ps.ReadU32(c.V0 - 13928);
		c.V0 = c.V0 & 15;
		if (c.V0 == 0) {
			c.A0 = 0x625;
			c.RA = 0x801CBED4;
			PlaySfxPositional_no2(c, m);
		}
		// When |+8| equals 0x80000, byte +140 is cleared and +44 is set to 1. Counting only this
		// block's change, 0x80000 first becomes 0x7C000 and reaches −0x80000 after 64 passes
		// (0x100000 / 0x4000).
		c.V0 = ps.ReadU32(c.S2 + 8);
		c.V1 = 0x80000;
		if ((int)c.V0 < 0) {
			c.V0 = 0 - c.V0;
		}
		if (c.V0 != c.V1) {
			c.V0 = 0x1;
			goto L_801CC004;
		}
		c.V0 = 0x1;
		ps.WriteU8(c.S2 + 140, (byte)0);
		ps.WriteU16(c.S2 + 44, (ushort)c.V0);
		goto L_801CC004;
		// For sub-step 0, two results of 0x801B8714 give a magnitude (r & 31) + 16, which is
		// 16–47, in S1, and an rcos/rsin input r·6 + 0x900, cut to 16 signed bits, in S0.
		L_801CBEFC:
		c.V1 = ps.ReadU16(c.S2 + 46);
		if (c.V1 == 0) {
			c.V0 = 0x1;
		} else {
			c.V0 = 0x1;
			if (c.V1 != c.V0) {
				goto L_801CC004;
			}
			goto L_801CBFB0;
		}
		c.RA = 0x801CBF24;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8714);
		c.S1 = c.V0 & 31;
		c.S1 = c.S1 + 16;
		c.RA = 0x801CBF30;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8714);
		c.S0 = c.V0 << 1;
		c.S0 = c.S0 + c.V0;
		c.S0 = c.S0 << 1;
		c.S0 = c.S0 + 0x900;
		c.S0 = c.S0 << 16;
		c.S0 = (uint)((int)c.S0 >> 16);
		c.A0 = c.S0;
		c.RA = 0x801CBF50;
		SoTN_main.rcos(c, m);
		// +8 becomes magnitude·rcos / 2, rounded toward zero by adding the sign bit before the
		// shift. +12 becomes magnitude·rsin, keeping only the low 32 bits of the product, as LO
		// does.
		long cosProduct = (long)(int)c.S1 * (long)(int)c.V0;
		c.LO = (uint)cosProduct;
		c.HI = (uint)(cosProduct >> 32);
		c.A0 = c.S0;
		c.V0 = c.LO;
		c.V1 = c.V0 >> 31;
		c.V0 = c.V0 + c.V1;
		c.V0 = (uint)((int)c.V0 >> 1);
		ps.WriteU32(c.S2 + 8, c.V0);
		c.RA = 0x801CBF70;
		SoTN_main.rsin(c, m);
		long sinProduct = (long)(int)c.S1 * (long)(int)c.V0;
		c.LO = (uint)sinProduct;
		c.HI = (uint)(sinProduct >> 32);
		c.V0 = c.LO;
		ps.WriteU32(c.S2 + 12, c.V0);
		c.RA = 0x801CBF80;
		// A third result sets the countdown +128 to 32–63; bit 31 of +52 is set, +60 is cleared
		// and +46 advances.
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B8714);
		c.V0 = c.V0 & 31;
		c.A0 = ps.ReadU16(c.S2 + 46);
		c.V0 = c.V0 + 32;
		ps.WriteU16(c.S2 + 128, (ushort)c.V0);
		c.V0 = ps.ReadU32(c.S2 + 52);
		c.V1 = 0x80000000;
		ps.WriteU16(c.S2 + 60, (ushort)0);
		c.A0 = c.A0 + 1;
		c.V0 = c.V0 | c.V1;
		ps.WriteU32(c.S2 + 52, c.V0);
		ps.WriteU16(c.S2 + 46, (ushort)c.A0);
		goto L_801CC004;
		// Each later pass adds 0x2000 to +12 and +166 to +30, and counts +128 down. At zero, +44,
		// +48 and byte +25 are cleared and +40 gets 0x801BDDC0.
		L_801CBFB0:
		c.RA = 0x801CBFB8;
		MoveEntity_no2(c, m);
		c.V0 = ps.ReadU32(c.S2 + 12);
		c.V1 = ps.ReadU16(c.S2 + 30);
		c.A0 = ps.ReadU16(c.S2 + 166);
		c.V0 = c.V0 + 0x2000;
		ps.WriteU32(c.S2 + 12, c.V0);
		c.V0 = ps.ReadU16(c.S2 + 128);
		c.V1 = c.V1 + c.A0;
		ps.WriteU16(c.S2 + 30, (ushort)c.V1);
		c.V0 = c.V0 - 1;
		ps.WriteU16(c.S2 + 128, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 == 0) {
			c.V0 = 0x801C0000;
			c.V0 = c.V0 - 0x2240;
			ps.WriteU16(c.S2 + 44, (ushort)0);
			ps.WriteU32(c.S2 + 40, c.V0);
			ps.WriteU16(c.S2 + 48, (ushort)0);
			ps.WriteU8(c.S2 + 25, (byte)0);
		}
		// Restores RA and S0–S2 from a 32-byte frame at SP and releases it.
		L_801CC004:
		c.RA = ps.ReadU32(c.SP + 28);
		c.S2 = ps.ReadU32(c.SP + 24);
		c.S1 = ps.ReadU32(c.SP + 20);
		c.S0 = ps.ReadU32(c.SP + 16);
		c.SP += 32;
		return;
		// Calls InitializeEntity with 0x80180958, clears +86, sets bytes +70 and +71 to 6, copies
		// +48 into +20, then falls through.
		L_801CC434:
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x958);
		c.RA = 0x801CC444;
		InitializeEntity_no2(c, m);
		c.V1 = ps.ReadU16(c.S2 + 48);
		c.V0 = 0x6;
		ps.WriteU16(c.S2 + 86, (ushort)0);
		ps.WriteU8(c.S2 + 70, (byte)c.V0);
		ps.WriteU8(c.S2 + 71, (byte)c.V0);
		ps.WriteU16(c.S2 + 20, (ushort)c.V1);
		// Runs the same wait as the L_801CB04C block with table 0x80182C08, but both outcomes
		// finish in func_801CD14C rather than the tail.
		L_801CC45C:
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x2C08);
		c.RA = 0x801CC46C;
		UnkCollisionFunc3_no2(c, m);
		c.V0 = c.V0 & 1;
		if (c.V0 == 0) {
			func_801CD14C(c, m);
			return;
		}
		c.RA = 0x801CC480;
		GetSideToPlayer_no2(c, m);
		c.V0 = c.V0 & 1;
		c.V1 = ps.ReadU16(c.S2 + 44);
		c.V0 = c.V0 ^ 1;
		ps.WriteU16(c.S2 + 20, (ushort)c.V0);
		c.V1 = c.V1 + 1;
		ps.WriteU16(c.S2 + 44, (ushort)c.V1);
		func_801CD14C(c, m);
		return;
		// Runs the same spawn loop as the L_801CB08C block over table 0x80182C18, with S2 as
		// parent and S1 as the entry cursor. Each part's +48 gets its entry value plus 0x200.
		L_801CC49C:
		c.S4 = 0x80180000;
		c.S4 = unchecked(c.S4 + 0x2C18);
		c.V0 = (uint)(short)ps.ReadU16(c.S4);
		c.V1 = ps.ReadU16(c.S4);
		if (c.V0 == 0) {
			c.S3 = c.S2;
		} else {
			c.S3 = c.S2;
			c.S1 = c.S4 + 8;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V1 = c.V1 << 16;
				c.V1 = (uint)((int)c.V1 >> 16);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 4;
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 << 2;
				c.S0 = c.S2 + c.V0;
				c.A0 = 0x38;
				c.A1 = c.S0;
				c.RA = 0x801CC4E4;
				CreateEntityFromCurrentEntity_no2(c, m);
				c.V0 = ps.ReadU16(c.S1 - 4);
				ps.WriteU16(c.S0 + 158, (ushort)c.V0);
				c.V1 = (uint)(short)ps.ReadU16(c.S1 - 6);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 4;
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.S2 + c.V0;
				ps.WriteU32(c.S0 + 160, c.V0);
				c.V0 = ps.ReadU16(c.S1 - 2);
				c.V0 = c.V0 + 0x200;
				ps.WriteU16(c.S0 + 48, (ushort)c.V0);
				c.V0 = ps.ReadU16(c.S2 + 36);
				c.V1 = ps.ReadU16(c.S1 + 0);
				c.S4 = c.S4 + 10;
				ps.WriteU32(c.S0 + 96, c.S3);
				c.S3 = c.S0 + 0;
				ps.WriteU32(c.S3 + 92, c.S2);
				c.V0 = c.V0 + c.V1;
				ps.WriteU16(c.S3 + 36, (ushort)c.V0);
				c.V0 = (uint)(short)ps.ReadU16(c.S4);
				c.V1 = ps.ReadU16(c.S4);
				if (c.V0 == 0) {
					break;
				}
				c.S1 = c.S1 + 10;
			}
			c.S1 = c.S1 + 10;
		}
		// Creates type 0x3D twice. Slot 15 (2820) gets the slot-5 pointer (940), +158 = 12, +48 =
		// 0x13 and +36 = the parent's +36 plus 3. Slot 16 (3008 = 16·188) gets the slot-8 pointer
		// (1504 = 8·188), the same +158 and +48, and +36 = the parent's +36 minus 4.
		c.A0 = 0x3D;
		c.A1 = c.S2 + 2820;
		ps.WriteU32(c.S2 + 96, c.S3);
		ps.WriteU32(c.S2 + 92, 0);
		c.RA = 0x801CC568;
		CreateEntityFromCurrentEntity_no2(c, m);
		c.A0 = 0x3D;
		c.A1 = c.S2 + 3008;
		c.S1 = 0xC;
		c.V0 = c.S2 + 940;
		ps.WriteU32(c.S2 + 2980, c.V0);
		c.V0 = ps.ReadU16(c.S2 + 36);
		c.S0 = 0x13;
		ps.WriteU16(c.S2 + 2978, (ushort)c.S1);
		ps.WriteU16(c.S2 + 2868, (ushort)c.S0);
		c.V0 = c.V0 + 3;
		ps.WriteU16(c.S2 + 2856, (ushort)c.V0);
		c.RA = 0x801CC598;
		CreateEntityFromCurrentEntity_no2(c, m);
		c.V1 = ps.ReadU16(c.S2 + 44);
		c.V0 = c.S2 + 1504;
		ps.WriteU32(c.S2 + 3168, c.V0);
		c.V0 = ps.ReadU16(c.S2 + 36);
		ps.WriteU16(c.S2 + 3166, (ushort)c.S1);
		ps.WriteU16(c.S2 + 3056, (ushort)c.S0);
		c.V1 = c.V1 + 1;
		c.V0 = c.V0 - 4;
		ps.WriteU16(c.S2 + 3044, (ushort)c.V0);
		ps.WriteU16(c.S2 + 44, (ushort)c.V1);
		// Runs func_801CE228 and func_801CE1E8 with 5. Then comes the helper sequence with table
		// 0x80182D54 (when +132 is 1) or 0x80182D6C and second argument 0x80182E24, followed by
		// func_801D0A00 and func_801D0B40. Finally the parts in the list at 0x80182CB8 are placed.
		L_801CC5C0:
		c.RA = 0x801CC5C8;
		func_801CE228_no2(c, m);
		c.A0 = 0x5;
		c.RA = 0x801CC5D0;
		func_801CE1E8_no2(c, m);
		c.S1 = 0x80180000;
		c.S1 = unchecked(c.S1 + 0x2D6C);
		c.V1 = ps.ReadU8(c.S2 + 132);
		c.V0 = 0x1;
		if (c.V1 == c.V0) {
			c.S1 = 0x80180000;
			c.S1 = unchecked(c.S1 + 0x2D54);
		}
		c.A0 = c.S1;
		c.A1 = 0x80180000;
		c.A1 = unchecked(c.A1 + 0x2E24);
		c.A2 = 0;
		c.RA = 0x801CC604;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C953C);
		c.A0 = c.S1;
		c.RA = 0x801CC60C;
		func_801CDE10_no2(c, m);
		c.A0 = c.S1;
		c.RA = 0x801CC614;
		func_801D0A00_no2(c, m);
		c.RA = 0x801CC61C;
		func_801D0B40_no2(c, m);
		c.A0 = 0x80180000;
		c.A0 = unchecked(c.A0 + 0x2CB8);
		c.RA = 0x801CC62C;
		polarPlacePartsList_no2(c, m);
		// Goes on only with +176 of 2 or more and a nonzero +136 on the slot picked by the table's
		// halfword at offset 6; otherwise func_801CD14C takes over.
		c.V0 = ps.ReadU16(c.S2 + 176);
		c.V0 = c.V0 < 2 ? 1u : 0u;
		if (c.V0 != 0) {
			c.V0 = 0x9;
			func_801CD14C(c, m);
			return;
		}
		c.V0 = 0x9;
		ps.WriteU32(c.SP + 40, c.V0);
		c.V1 = (uint)(short)ps.ReadU16(c.S1 + 6);
		c.A1 = c.SP + 16;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 4;
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 2;
		c.S0 = c.S2 + c.V0;
		c.A0 = c.S0;
		c.RA = 0x801CC66C;
		func_801CE04C_no2(c, m);
		c.V0 = ps.ReadU16(c.S0 + 136);
		if (c.V0 == 0) {
			func_801CD14C(c, m);
			return;
		}
		c.V0 = ps.ReadU16(c.S0 + 6);
		c.V1 = ps.ReadU16(c.SP + 40);
		c.V0 = c.V0 + c.V1;
		ps.WriteU16(c.S0 + 6, (ushort)c.V0);
		c.V0 = ps.ReadU8(c.S2 + 132);
		c.V0 = c.V0 ^ 1;
		ps.WriteU8(c.S2 + 132, (byte)c.V0);
		c.RA = 0x801CC6A4;
		func_801CE228_no2(c, m);
		// Here func_801CE120 gets +20 without inversion, and its result is stored in the record's
		// +136. A zero result from func_801D0B78 leads to func_801CD14C, a nonzero one to
		// func_801CCE98.
		c.A1 = ps.ReadU16(c.S2 + 20);
		c.A0 = c.S0;
		c.RA = 0x801CC6B0;
		func_801CE120_no2(c, m);
		c.A0 = c.S0;
		ps.WriteU16(c.S2 + 136, (ushort)c.V0);
		c.RA = 0x801CC6BC;
		func_801D0B78_no2(c, m);
		if (c.V0 == 0) {
			func_801CD14C(c, m);
			return;
		}
		func_801CCE98(c, m);
	}
}
