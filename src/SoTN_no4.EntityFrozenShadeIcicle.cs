/*
 * Runs one update of a game entity whose record address comes in A0. The caller's saved registers
 * are spilled to a 40-byte stack frame, and S1 holds the entity pointer. First the entity's flags
 * and a linked entity's flags may force a new step. Then the step halfword at +44 indexes a table
 * of code addresses, and the matching address is routed to a labeled block. Most blocks end by
 * writing an angle into the entity held in S3. The blocks from L14 onward work on S0 as the entity
 * and S2 as a partner record, and they leave through their own epilogue at L34.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no4 {
	/// <summary>
	/// Works on the CPU register context and emulated memory; it has no return value of its own. On
	/// the paths that reach L13 it restores S0–S4 and RA before returning, so callers see those
	/// registers unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityFrozenShadeIcicle(CpuContext c, IMemory m) {
				var memory = (PSMemory)m;

		// Builds the stack frame. The saved registers sit at SP+16..SP+36, and both epilogues read
		// them back from these slots.
		c.SP = c.SP - 40u;
		memory.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A0;
		memory.WriteU32(c.SP + 36u, c.RA);
		memory.WriteU32(c.SP + 32u, c.S4);
		memory.WriteU32(c.SP + 28u, c.S3);
		memory.WriteU32(c.SP + 24u, c.S2);
		memory.WriteU32(c.SP + 16u, c.S0);
		// When bit 0x80 of byte +72 is set, the coordinates at +2 and +6 are saved as offsets from
		// the halfwords at 13274 and 13278 of a global record. These go to +144 and +146. The step
		// is then set to 6 and the counter at +132 is cleared. The L8 block adds the offsets back
		// every frame, which keeps the entity at a fixed distance from that record.
		c.V0 = memory.ReadU8(c.S1 + 72u);
		c.V0 = c.V0 & 128u;
		if (c.V0 != 0u) {
			c.V0 = memory.ReadU16(c.S1 + 2u);
			c.V1 = 2147942400u;
			c.V1 = memory.ReadU16(c.V1 + 13274u);
			c.V0 = c.V0 - c.V1;
			memory.WriteU16(c.S1 + 144u, (ushort)c.V0);
			c.A0 = 2147942400u;
			c.A0 = memory.ReadU16(c.A0 + 13278u);
			c.V0 = memory.ReadU16(c.S1 + 6u);
			c.V1 = 6u;
			memory.WriteU16(c.S1 + 132u, (ushort)0);
			memory.WriteU16(c.S1 + 44u, (ushort)c.V1);
			c.V0 = c.V0 - c.A0;
			memory.WriteU16(c.S1 + 146u, (ushort)c.V0);
		}
		// S3 gets the linked entity at +140. If flag 0x100 is clear on both entities, control goes
		// straight to dispatch. If only the linked entity has the flag and the step is already 4,
		// dispatch also proceeds unchanged.
		c.V0 = memory.ReadU32(c.S1 + 52u);
		c.S3 = memory.ReadU32(c.S1 + 140u);
		c.V0 = c.V0 & 256u;
		if (c.V0 == 0u) {
			c.V0 = memory.ReadU32(c.S3 + 52u);
			c.V0 = c.V0 & 256u;
			if (c.V0 == 0u) {
				c.V0 = 4u;
				goto L0;
			}
			c.V0 = 4u;
			c.V1 = memory.ReadU16(c.S1 + 44u);
			if (c.V1 == c.V0) {
				goto L1;
			}
		}
		// Otherwise the step is sorted into ranges. A step of 5 or more goes on to dispatch. A
		// step of 0 or 1 goes to L9, which destroys the entity. A step of 2–4 falls through to be
		// changed to step 5.
		c.V1 = memory.ReadU16(c.S1 + 44u);
		c.V0 = c.V1 < 5 ? 1u : 0u;
		if (c.V0 == 0u) {
			c.V0 = c.V1 < 2 ? 1u : 0u;
			goto L1;
		}
		c.V0 = c.V1 < 2 ? 1u : 0u;
		if (c.V0 != 0u) {
			c.V1 = 5u;
			goto L9;
		}
		// Switches to step 5 and sets the target angle to +126 plus 1024, wrapped to 12 bits. For
		// example, 3500 + 1024 = 4524, and 4524 & 4095 = 428. It then calls the function pointer
		// stored at the global word with A0 = 1675.
		c.V1 = 5u;
		c.V0 = memory.ReadU16(c.S1 + 126u);
		memory.WriteU16(c.S1 + 44u, (ushort)c.V1);
		memory.WriteU16(c.S1 + 132u, (ushort)0);
		c.V0 = c.V0 + 1024u;
		c.V0 = c.V0 & 4095u;
		memory.WriteU16(c.S1 + 134u, (ushort)c.V0);
		c.V0 = 2147745792u;
		c.V0 = memory.ReadU32(c.V0 - 14372u);
		c.A0 = 1675u;
		c.RA = 2149431112u;
		Dispatcher.Call(c, m, c.V0);
		L0:
		c.V1 = memory.ReadU16(c.S1 + 44u);
		L1:
		c.S3 = memory.ReadU32(c.S1 + 96u);
		// A step of 7 or more skips the table and only updates the angle. Otherwise the table
		// entry at step × 4 gives a code address, and the comparisons below route it to a label.
		c.V0 = c.V1 < 7 ? 1u : 0u;
		if (c.V0 == 0u) {
			c.V0 = c.V1 << 2;
			goto L12;
		}
		c.V0 = c.V1 << 2;
		c.At = 2149318656u;
		c.At = c.At + c.V0;
		c.V0 = memory.ReadU32(c.At + 3228u);
		var dispatch = c.V0;
		if (dispatch <= 2149433544u) {
			if (dispatch <= 2149431620u) {
				if (dispatch <= 2149431388u) {
					if (dispatch == 2149431156u) { goto L2; }
					if (dispatch == 2149431388u) { goto L3; }
				} else {
					if (dispatch == 2149431536u) { goto L4; }
					if (dispatch == 2149431620u) { goto L5; }
				}
			} else if (dispatch <= 2149431788u) {
				if (dispatch == 2149431716u) { goto L6; }
				if (dispatch == 2149431788u) { goto L7; }
			} else {
				if (dispatch == 2149432108u) { goto L8; }
				if (dispatch == 2149433464u) { goto L14; }
				if (dispatch == 2149433544u) { goto L15; }
			}
		} else if (dispatch <= 2149434128u) {
			if (dispatch <= 2149433740u) {
				if (dispatch == 2149433588u) { goto L16; }
				if (dispatch == 2149433740u) { goto L17; }
			} else {
				if (dispatch == 2149433920u) { goto L18; }
				if (dispatch == 2149434128u) { goto L20; }
			}
		} else if (dispatch <= 2149434440u) {
			if (dispatch == 2149434248u) { goto L22; }
			if (dispatch == 2149434440u) { goto L23; }
		} else {
			if (dispatch == 2149434564u) { goto L24; }
			if (dispatch == 2149434824u) { goto L26; }
			if (dispatch == 2149435080u) { goto L31; }
		}
		// An address that matches no label is handed to Dispatcher.Call, and the method returns
		// straight away.
		Dispatcher.Call(c, m, c.V0);
		return;
		L2:
		c.A0 = 3u;
		c.V0 = 2147745792u;
		c.V0 = memory.ReadU32(c.V0 - 14408u);
		c.A1 = 8u;
		c.RA = 2149431180u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.S2 = (uint)((int)c.V0 >> 16);
		c.V0 = uint.MaxValue;
		if (c.S2 == c.V0) {
			goto L13;
		}
		// Calls the routine at the fixed address with the entity and a base address. A result of
		// zero aborts the setup. A nonzero result becomes the child, which is created as type 72.
		c.A1 = 2148007936u;
		c.A1 = c.A1 - 16168u;
		c.A0 = c.S1;
		c.RA = 2149431216u;
		Dispatcher.Call(c, m, 2149376632u);
		c.S3 = c.V0;
		if (c.S3 == 0u) {
			c.A0 = 72u;
			goto L13;
		}
		c.A0 = 72u;
		c.A1 = c.S3;
		c.RA = 2149431236u;
		CreateEntityFromCurrentEntity_no4(c, m);
		// Links the pair both ways: the child is stored at the entity's +96, and the entity is
		// stored at the child's +96 and +92. The child is then initialized from the data at A0.
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 3196u;
		memory.WriteU32(c.S1 + 96u, c.S3);
		memory.WriteU32(c.S3 + 96u, c.S1);
		memory.WriteU32(c.S3 + 92u, c.S1);
		c.RA = 2149431260u;
		InitializeEntity_no4(c, m);
		// Works out S2 × 52 with shifts and adds: (S2·3) << 2 gives 12·S2, adding S2 gives 13·S2,
		// and << 2 gives 52·S2. For example, index 2 gives offset 104 from the list base. The
		// index itself is kept at +100 so the L7 block can find the same list again.
		c.V0 = c.S2 << 1;
		c.V0 = c.V0 + c.S2;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S2;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u;
		c.V1 = c.V1 + 28652u;
		c.S0 = c.V0 + c.V1;
		c.V0 = memory.ReadU32(c.S1 + 52u);
		c.V1 = 8388608u;
		memory.WriteU32(c.S1 + 100u, c.S2);
		memory.WriteU16(c.S1 + 60u, (ushort)0);
		c.V0 = c.V0 | c.V1;
		// Walks the linked list from S0, following the word at each node's offset 0 until it
		// reaches zero. It writes 8 into halfword +50 of every node. Interrupts are polled on each
		// pass.
		if (c.S0 == 0u) {
			memory.WriteU32(c.S1 + 52u, c.V0);
		} else {
			memory.WriteU32(c.S1 + 52u, c.V0);
			c.V0 = 8u;
			do {
				Interrupts.Poll(c, m);
				memory.WriteU16(c.S0 + 50u, (ushort)c.V0);
				c.S0 = memory.ReadU32(c.S0);
			} while (c.S0 != 0u);
		}
		// Sets the starting state: +130 = 4608, the counters +124, +126, +128 and +132 are
		// cleared, and the three bytes +136..+138 are set to 16.
		c.V0 = 4608u;
		memory.WriteU16(c.S1 + 130u, (ushort)c.V0);
		c.V0 = 16u;
		memory.WriteU16(c.S1 + 124u, (ushort)0);
		memory.WriteU16(c.S1 + 126u, (ushort)0);
		memory.WriteU16(c.S1 + 128u, (ushort)0);
		memory.WriteU16(c.S1 + 132u, (ushort)0);
		memory.WriteU8(c.S1 + 136u, (byte)c.V0);
		memory.WriteU8(c.S1 + 137u, (byte)c.V0);
		memory.WriteU8(c.S1 + 138u, (byte)c.V0);
		goto L12;
		L3:
		c.A0 = memory.ReadU16(c.S1 + 132u);
		c.V0 = memory.ReadU16(c.S1 + 124u);
		c.V1 = memory.ReadU16(c.S1 + 130u);
		c.A0 = c.A0 + 1u;
		c.V0 = c.V0 + 32u;
		c.V1 = c.V1 - 128u;
		memory.WriteU16(c.S1 + 132u, (ushort)c.A0);
		c.A0 = c.A0 & 65535u;
		memory.WriteU16(c.S1 + 124u, (ushort)c.V0);
		c.V0 = memory.ReadU16(c.S1 + 128u);
		c.A0 = c.A0 < 17u ? 1u : 0u;
		memory.WriteU16(c.S1 + 130u, (ushort)c.V1);
		c.V1 = memory.ReadU8(c.S1 + 136u);
		c.V0 = c.V0 + 120u;
		memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
		c.V0 = memory.ReadU8(c.S1 + 137u);
		c.V1 = c.V1 + 1u;
		memory.WriteU8(c.S1 + 136u, (byte)c.V1);
		c.V1 = memory.ReadU8(c.S1 + 138u);
		c.V0 = c.V0 + 3u;
		c.V1 = c.V1 + 7u;
		memory.WriteU8(c.S1 + 137u, (byte)c.V0);
		if (c.A0 != 0u) {
			memory.WriteU8(c.S1 + 138u, (byte)c.V1);
		} else {
			memory.WriteU8(c.S1 + 138u, (byte)c.V1);
			// Once the counter reaches 17, +60 is set to 14 and the step advances. The counter is
			// then reloaded with +48 × 24 + 32; for example, +48 = 1 gives 56.
			c.V0 = 14u;
			memory.WriteU16(c.S1 + 60u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S1 + 44u);
			c.V1 = memory.ReadU16(c.S1 + 48u);
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 3;
			c.V0 = c.V0 + 32u;
			memory.WriteU16(c.S1 + 132u, (ushort)c.V0);
		}
		c.A0 = c.S1;
		goto L11;
		L4:
		c.V1 = memory.ReadU16(c.S1 + 132u);
		c.V0 = memory.ReadU16(c.S1 + 124u);
		c.V1 = c.V1 - 1u;
		c.V0 = c.V0 + 32u;
		memory.WriteU16(c.S1 + 132u, (ushort)c.V1);
		c.V1 = c.V1 & 65535u;
		if (c.V1 != 0u) {
			memory.WriteU16(c.S1 + 124u, (ushort)c.V0);
		} else {
			memory.WriteU16(c.S1 + 124u, (ushort)c.V0);
			c.A0 = c.S1;
			c.V0 = memory.ReadU16(c.S1 + 44u);
			// The halfwords read at 13274 and 13278 lie at +2 and +6 of this record at 13272, the
			// same offsets this entity uses. The angle returned by the call, minus 1024 and
			// wrapped to 0..4095, is stored as the target at +134.
			c.A1 = 2147942400u;
			c.A1 = c.A1 + 13272u;
			memory.WriteU16(c.S1 + 132u, (ushort)0);
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
			c.RA = 2149431600u;
			GetAngleBetweenEntities_no4(c, m);
			c.V0 = c.V0 - 1024u;
			c.V0 = c.V0 & 4095u;
			memory.WriteU16(c.S1 + 134u, (ushort)c.V0);
		}
		c.A0 = c.S1;
		goto L11;
		L5:
		c.A0 = 64u;
		c.A1 = memory.ReadU16(c.S1 + 126u);
		c.V0 = memory.ReadU16(c.S1 + 124u);
		c.A2 = memory.ReadU16(c.S1 + 134u);
		c.V0 = c.V0 + 32u;
		memory.WriteU16(c.S1 + 124u, (ushort)c.V0);
		c.RA = 2149431648u;
		GetNormalizedAngle_no4(c, m);
		c.S2 = c.V0;
		c.V1 = memory.ReadU16(c.S1 + 134u);
		c.V0 = c.S2 & 65535u;
		if (c.V1 != c.V0) {
			memory.WriteU16(c.S1 + 126u, (ushort)c.S2);
		} else {
			memory.WriteU16(c.S1 + 126u, (ushort)c.S2);
			c.V0 = memory.ReadU16(c.S1 + 44u);
			c.A0 = 1700u;
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
			c.RA = 2149431688u;
			PlaySfxPositional_no4(c, m);
			c.V0 = memory.ReadU16(c.S1 + 134u);
			c.V1 = 8u;
			memory.WriteU16(c.S1 + 132u, (ushort)c.V1);
			c.V0 = c.V0 + 1024u;
			memory.WriteU16(c.S1 + 134u, (ushort)c.V0);
		}
		c.A0 = c.S1;
		goto L11;
		L6:
		c.V0 = memory.ReadU16(c.S1 + 124u);
		c.V1 = memory.ReadU16(c.S1 + 132u);
		c.V0 = c.V0 + 32u;
		if (c.V1 != 0u) {
			memory.WriteU16(c.S1 + 124u, (ushort)c.V0);
		} else {
			memory.WriteU16(c.S1 + 124u, (ushort)c.V0);
			c.A0 = memory.ReadU16(c.S1 + 134u);
			c.A1 = 1536u;
			c.RA = 2149431748u;
			UnkEntityFunc0_no4(c, m);
			c.A0 = c.S1;
			c.RA = 2149431756u;
			MoveEntity_no4(c, m);
			c.A0 = c.S1;
			goto L11;
		}
		c.V0 = memory.ReadU16(c.S1 + 132u);
		c.V0 = c.V0 - 1u;
		memory.WriteU16(c.S1 + 132u, (ushort)c.V0);
		c.A0 = c.S1;
		goto L11;
		L7:
		c.V0 = memory.ReadU16(c.S1 + 132u);
		c.V0 = c.V0 + 1u;
		memory.WriteU16(c.S1 + 132u, (ushort)c.V0);
		c.V0 = c.V0 & 65535u;
		c.V0 = c.V0 < 32u ? 1u : 0u;
		if (c.V0 == 0u) {
			c.S2 = 0u;
			goto L9;
		}
		c.S2 = 0u;
		c.A0 = c.S1;
		// Rebuilds the list head from the index at +100 using the same ×52 arithmetic as the setup
		// step.
		c.V1 = memory.ReadU32(c.S1 + 100u);
		c.A1 = memory.ReadU8(c.S1 + 136u);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u;
		c.V1 = c.V1 + 28652u;
		c.S0 = c.V0 + c.V1;
		c.V0 = memory.ReadU8(c.S1 + 137u);
		c.V1 = memory.ReadU8(c.S1 + 138u);
		c.A1 = c.A1 - 1u;
		memory.WriteU8(c.S1 + 136u, (byte)c.A1);
		c.V0 = c.V0 + 254u;
		c.V1 = c.V1 + 252u;
		memory.WriteU8(c.S1 + 137u, (byte)c.V0);
		memory.WriteU8(c.S1 + 138u, (byte)c.V1);
		c.RA = 2149431900u;
		func_us_801DB1E8(c, m);
		if (c.S0 == 0u) {
			goto L12;
		}
		// For node i, two signed tables at S4 give an angle offset and a speed factor. The speed
		// is multiplied by the counter +132, and only the low word of the 64-bit product is passed
		// on. The angle is +134 plus the offset, wrapped to 12 bits.
		c.S4 = 2149056512u;
		c.S4 = c.S4 + 10992u;
		while (true) {
			Interrupts.Poll(c, m);
			c.V1 = c.S2 & 65535u;
			c.V1 = c.V1 << 1;
			c.At = 2149056512u;
			c.At = c.At + c.V1;
			c.A0 = (uint)(short)memory.ReadU16(c.At + 11008u);
			c.V0 = memory.ReadU16(c.S1 + 132u);
			long product = (long)(int)c.A0 * (long)(int)c.V0;
			c.LO = (uint)product;
			c.HI = (uint)(product >> 32);
			c.V1 = c.V1 + c.S4;
			c.A0 = memory.ReadU16(c.S1 + 134u);
			c.V0 = (uint)(short)memory.ReadU16(c.V1);
			c.A0 = c.A0 + c.V0;
			c.A1 = c.LO;
			c.A0 = c.A0 & 4095u;
			c.RA = 2149431980u;
			UnkEntityFunc0_no4(c, m);
			// After each UnkEntityFunc0 call, the entity's halfwords at +10 and +14 are added to
			// the node's four coordinate pairs. These pairs sit 12 bytes apart: 8/10, 20/22, 32/34
			// and 44/46.
			c.A0 = memory.ReadU16(c.S1 + 10u);
			c.V0 = memory.ReadU16(c.S0 + 8u);
			c.V1 = memory.ReadU16(c.S0 + 20u);
			c.V0 = c.A0 + c.V0;
			memory.WriteU16(c.S0 + 8u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S0 + 32u);
			c.V1 = c.A0 + c.V1;
			memory.WriteU16(c.S0 + 20u, (ushort)c.V1);
			c.V1 = memory.ReadU16(c.S0 + 44u);
			c.V0 = c.A0 + c.V0;
			c.V1 = c.A0 + c.V1;
			memory.WriteU16(c.S0 + 32u, (ushort)c.V0);
			memory.WriteU16(c.S0 + 44u, (ushort)c.V1);
			c.A0 = memory.ReadU16(c.S1 + 14u);
			c.V0 = memory.ReadU16(c.S0 + 10u);
			c.V1 = memory.ReadU16(c.S0 + 22u);
			c.V0 = c.A0 + c.V0;
			memory.WriteU16(c.S0 + 10u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S0 + 34u);
			c.V1 = c.A0 + c.V1;
			memory.WriteU16(c.S0 + 22u, (ushort)c.V1);
			c.V1 = memory.ReadU16(c.S0 + 46u);
			c.V0 = c.A0 + c.V0;
			c.V1 = c.A0 + c.V1;
			memory.WriteU16(c.S0 + 34u, (ushort)c.V0);
			memory.WriteU16(c.S0 + 46u, (ushort)c.V1);
			c.S0 = memory.ReadU32(c.S0);
			if (c.S0 == 0u) {
				break;
			}
			c.S2 = c.S2 + 1u;
		}
		c.S2 = c.S2 + 1u;
		goto L12;
		L8:
		c.S3 = 2147942400u;
		c.S3 = c.S3 + 13272u;
		c.V0 = 2147942400u;
		c.V0 = memory.ReadU16(c.V0 + 13274u);
		c.V1 = memory.ReadU16(c.S1 + 144u);
		c.A0 = memory.ReadU16(c.S1 + 146u);
		c.V0 = c.V0 + c.V1;
		memory.WriteU16(c.S1 + 2u, (ushort)c.V0);
		c.V0 = memory.ReadU16(c.S1 + 132u);
		c.V1 = 2147942400u;
		c.V1 = memory.ReadU16(c.V1 + 13278u);
		c.V0 = c.V0 + 1u;
		c.V1 = c.V1 + c.A0;
		memory.WriteU16(c.S1 + 132u, (ushort)c.V0);
		c.V0 = c.V0 & 65535u;
		c.V0 = c.V0 < 32u ? 1u : 0u;
		if (c.V0 != 0u) {
			memory.WriteU16(c.S1 + 6u, (ushort)c.V1);
			goto L10;
		}
		memory.WriteU16(c.S1 + 6u, (ushort)c.V1);
		// This is the shared destroy exit. It skips the angle write, because the entity is gone.
		L9:
		c.A0 = c.S1;
		c.RA = 2149432188u;
		DestroyEntity_no4(c, m);
		goto L13;
		L10:
		c.A0 = c.S1;
		// Fades the bytes +136, +137 and +138 by 1, 2 and 4, as the L7 block does.
		c.V0 = memory.ReadU8(c.S1 + 136u);
		c.V1 = memory.ReadU8(c.S1 + 138u);
		c.V0 = c.V0 - 1u;
		memory.WriteU8(c.S1 + 136u, (byte)c.V0);
		c.V0 = memory.ReadU8(c.S1 + 137u);
		c.V1 = c.V1 + 252u;
		memory.WriteU8(c.S1 + 138u, (byte)c.V1);
		c.V0 = c.V0 + 254u;
		memory.WriteU8(c.S1 + 137u, (byte)c.V0);
		L11:
		c.RA = 2149432244u;
		func_us_801DB1E8(c, m);
		L12:
		c.V0 = memory.ReadU16(c.S1 + 126u);
		c.V0 = c.V0 + 1024u;
		c.V0 = c.V0 & 4095u;
		memory.WriteU16(c.S3 + 48u, (ushort)c.V0);
		L13:
		c.RA = memory.ReadU32(c.SP + 36u);
		c.S4 = memory.ReadU32(c.SP + 32u);
		c.S3 = memory.ReadU32(c.SP + 28u);
		c.S2 = memory.ReadU32(c.SP + 24u);
		c.S1 = memory.ReadU32(c.SP + 20u);
		c.S0 = memory.ReadU32(c.SP + 16u);
		c.SP = c.SP + 40u;
		return;
		L14:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 3208u;
		c.RA = 2149433480u;
		InitializeEntity_no4(c, m);
		c.A0 = 59u;
		c.A1 = c.S2;
		c.V0 = 176u;
		memory.WriteU8(c.S0 + 128u, (byte)c.V0);
		c.V0 = 64u;
		memory.WriteU8(c.S0 + 124u, (byte)c.V0);
		c.V0 = 4u;
		memory.WriteU16(c.S0 + 18u, (ushort)c.V0);
		c.V0 = memory.ReadU16(c.S0 + 48u);
		c.V1 = memory.ReadU16(c.S0 + 22u);
		c.V0 = c.V0 & 3u;
		c.V1 = c.V1 + c.V0;
		memory.WriteU16(c.S0 + 22u, (ushort)c.V1);
		c.RA = 2149433536u;
		CreateEntityFromCurrentEntity_no4(c, m);
		goto L34;
		L15:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11384u;
		c.RA = 2149433560u;
		UnkCollisionFunc3_no4(c, m);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			goto L34;
		}
		c.A0 = 2u;
		c.RA = 2149433580u;
		SetStep_no4(c, m);
		goto L34;
		L16:
		c.A0 = c.S0;
		c.A1 = memory.ReadU16(c.S0 + 44u);
		c.V0 = memory.ReadU8(c.S0 + 136u);
		c.A1 = c.A1 ^ 2u;
		c.A1 = 0u < c.A1 ? 1u : 0u;
		memory.WriteU16(c.S0 + 20u, (ushort)c.V0);
		c.RA = 2149433616u;
		func_us_801D3918_no4(c, m);
		c.RA = 2149433624u;
		GetDistanceToPlayerY_no4(c, m);
		c.V0 = (int)c.V0 < 32 ? 1u : 0u;
		if (c.V0 != 0u) {
			c.A0 = 4u;
			c.RA = 2149433644u;
			SetStep_no4(c, m);
			c.A0 = 1907u;
			c.RA = 2149433652u;
			PlaySfxPositional_no4(c, m);
			memory.WriteU32(c.S0 + 8u, 0u);
			goto L34;
		}
		// When the player is within 32 vertically, this goes to step 4 with sound 1907 and stops
		// the entity. When the player is within 24 horizontally, it goes to step 7 instead.
		c.RA = 2149433668u;
		GetDistanceToPlayerX_no4(c, m);
		c.V0 = (int)c.V0 < 24 ? 1u : 0u;
		if (c.V0 != 0u) {
			c.A0 = 7u;
			goto L21;
		}
		c.A0 = 7u;
		// Otherwise the byte timer +128 counts down from 176. When it reaches zero, the timer is
		// reloaded, bit 0 of +136 is flipped and the velocity at +8 is negated, so the entity
		// turns around.
		c.V0 = memory.ReadU8(c.S0 + 128u);
		c.V0 = c.V0 - 1u;
		memory.WriteU8(c.S0 + 128u, (byte)c.V0);
		c.V0 = c.V0 & 255u;
		if (c.V0 != 0u) {
			c.V0 = 176u;
			goto L34;
		}
		c.V0 = 176u;
		memory.WriteU8(c.S0 + 128u, (byte)c.V0);
		c.V0 = memory.ReadU8(c.S0 + 136u);
		c.V1 = memory.ReadU32(c.S0 + 8u);
		c.V0 = c.V0 ^ 1u;
		c.V1 = 0u - c.V1;
		memory.WriteU8(c.S0 + 136u, (byte)c.V0);
		memory.WriteU32(c.S0 + 8u, c.V1);
		goto L34;
		L17:
		c.RA = 2149433748u;
		GetDistanceToPlayerX_no4(c, m);
		c.A0 = c.V0;
		c.V1 = memory.ReadU16(c.S0 + 44u);
		c.V0 = 4u;
		if (c.V1 != c.V0) {
			c.V0 = 5u;
		} else {
			c.V0 = 5u;
			c.V0 = (int)c.A0 < 100 ? 1u : 0u;
			if (c.V0 == 0u) {
				c.V0 = 5u;
			} else {
				c.V0 = 5u;
				memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
				memory.WriteU32(c.S0 + 8u, 0u);
				c.V1 = memory.ReadU16(c.S0 + 44u);
			}
			c.V0 = 5u;
		}
		if (c.V1 != c.V0) {
			c.V0 = (int)c.A0 < 121 ? 1u : 0u;
		} else {
			c.V0 = (int)c.A0 < 121 ? 1u : 0u;
			if (c.V0 != 0u) {
				c.V0 = 4u;
			} else {
				c.V0 = 4u;
				memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
				memory.WriteU32(c.S0 + 8u, 0u);
			}
		}
		// +20 is set to the inverted low bit of the side-to-player result. +136 copies it in step
		// 4 and takes its inverse in any other step.
		c.RA = 2149433828u;
		GetSideToPlayer_no4(c, m);
		c.V0 = c.V0 & 1u;
		c.V1 = memory.ReadU16(c.S0 + 44u);
		c.V0 = c.V0 ^ 1u;
		memory.WriteU16(c.S0 + 20u, (ushort)c.V0);
		c.V0 = 4u;
		if (c.V1 == c.V0) {
			c.V0 = memory.ReadU8(c.S0 + 20u);
			memory.WriteU8(c.S0 + 136u, (byte)c.V0);
		} else {
			c.V0 = memory.ReadU8(c.S0 + 20u);
			c.V0 = c.V0 ^ 1u;
			memory.WriteU8(c.S0 + 136u, (byte)c.V0);
		}
		c.A0 = c.S0;
		c.A1 = 2u;
		c.RA = 2149433896u;
		func_us_801D3918_no4(c, m);
		c.RA = 2149433904u;
		func_us_801D37A4_no4(c, m);
		c.RA = 2149433912u;
		func_us_801D38E4_no4(c, m);
		goto L34;
		L18:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11196u;
		c.A1 = c.S0;
		c.RA = 2149433936u;
		AnimateEntity_no4(c, m);
		c.V1 = c.V0;
		c.V0 = c.V1 & 255u;
		if (c.V0 != 0u) {
			c.V0 = c.V1 & 128u;
		} else {
			c.V0 = c.V1 & 128u;
			c.A0 = 4u;
			c.RA = 2149433960u;
			SetStep_no4(c, m);
			c.A0 = 1907u;
			c.RA = 2149433968u;
			PlaySfxPositional_no4(c, m);
			goto L19;
		}
		if (c.V0 == 0u) {
			c.V0 = 7u;
		} else {
			c.V0 = 7u;
			c.V1 = (uint)(short)memory.ReadU16(c.S0 + 86u);
			if (c.V1 == c.V0) {
				c.A0 = 1547u;
				c.RA = 2149434008u;
				PlaySfxPositional_no4(c, m);
				c.V0 = memory.ReadU16(c.S0 + 20u);
				if (c.V0 != 0u) {
					c.V0 = 262144u;
				} else {
					c.V0 = 262144u;
					c.V0 = 4294705152u;
				}
				memory.WriteU32(c.S0 + 8u, c.V0);
			}
		}
		L19:
		c.V0 = memory.ReadU32(c.S0 + 8u);
		if (c.V0 == 0u) {
			goto L30;
		}
		c.V0 = 2147745792u;
		c.V0 = memory.ReadU32(c.V0 - 14328u);
		c.V0 = memory.ReadU16(c.V0 + 3766u);
		memory.WriteU16(c.S2 + 64u, (ushort)c.V0);
		c.V0 = 2147745792u;
		c.V0 = memory.ReadU32(c.V0 - 14328u);
		c.V0 = memory.ReadU16(c.V0 + 3768u);
		memory.WriteU16(c.S2 + 66u, (ushort)c.V0);
		c.V0 = memory.ReadU32(c.S0 + 8u);
		if ((int)c.V0 > 0) {
			c.V0 = c.V0 - 16384u;
			goto L29;
		}
		c.V0 = c.V0 + 16384u;
		goto L29;
		L20:
		c.RA = 2149434136u;
		GetSideToPlayer_no4(c, m);
		c.A0 = c.S0;
		c.A1 = 3u;
		c.V0 = c.V0 & 1u;
		c.V0 = c.V0 ^ 1u;
		memory.WriteU16(c.S0 + 20u, (ushort)c.V0);
		c.RA = 2149434160u;
		func_us_801D3918_no4(c, m);
		c.V0 = memory.ReadU8(c.S0 + 124u);
		c.V0 = c.V0 - 1u;
		memory.WriteU8(c.S0 + 124u, (byte)c.V0);
		c.V0 = c.V0 & 255u;
		if (c.V0 == 0u) {
			c.A0 = 8u;
			c.RA = 2149434196u;
			SetStep_no4(c, m);
			c.RA = 2149434204u;
			GetSideToPlayer_no4(c, m);
			memory.WriteU8(c.S0 + 140u, (byte)c.V0);
			memory.WriteU32(c.S0 + 8u, 0u);
		}
		// Within 73 horizontally, the current step is kept. Any farther, the code goes to step 3
		// and zeroes the velocity, which replaces a step 8 set just before.
		c.RA = 2149434220u;
		GetDistanceToPlayerX_no4(c, m);
		c.V0 = (int)c.V0 < 73 ? 1u : 0u;
		if (c.V0 != 0u) {
			c.A0 = 3u;
			goto L34;
		}
		c.A0 = 3u;
		L21:
		c.RA = 2149434240u;
		SetStep_no4(c, m);
		memory.WriteU32(c.S0 + 8u, 0u);
		goto L34;
		L22:
		c.V0 = memory.ReadU8(c.S0 + 140u);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11300u;
		c.V0 = c.V0 & 2u;
		if (c.V0 != 0u) {
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 11328u;
		}
		c.A1 = c.S0;
		c.RA = 2149434288u;
		AnimateEntity_no4(c, m);
		c.V1 = 2147745792u;
		c.V1 = memory.ReadU32(c.V1 - 14328u);
		c.V1 = memory.ReadU16(c.V1 + 3766u);
		memory.WriteU16(c.S2 + 64u, (ushort)c.V1);
		c.V1 = 2147745792u;
		c.V1 = memory.ReadU32(c.V1 - 14328u);
		c.V1 = memory.ReadU16(c.V1 + 3768u);
		memory.WriteU16(c.S2 + 66u, (ushort)c.V1);
		c.V1 = c.V0;
		c.V0 = c.V1 & 255u;
		if (c.V0 != 0u) {
			c.V0 = c.V1 & 128u;
		} else {
			c.V0 = c.V1 & 128u;
			c.A0 = 7u;
			c.RA = 2149434360u;
			SetStep_no4(c, m);
			c.RA = 2149434368u;
			// At the end of the animation, the entity goes to step 7. A random index 0–3 picks a
			// byte from the table at 11036 to reload the timer at +124.
			Random_no4(c, m);
			c.V0 = c.V0 & 3u;
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.V0 = memory.ReadU8(c.At + 11036u);
			memory.WriteU8(c.S0 + 124u, (byte)c.V0);
			goto L34;
		}
		if (c.V0 == 0u) {
			c.V0 = 45u;
			goto L34;
		}
		c.V0 = 45u;
		// Sound 1547 plays only on frames where bit 0x80 of the animation result is set and +86 is
		// 45 or 38.
		c.A0 = (uint)(short)memory.ReadU16(c.S0 + 86u);
		if (c.A0 == c.V0) {
			c.V0 = 38u;
		} else {
			c.V0 = 38u;
			if (c.A0 != c.V0) {
				goto L34;
			}
		}
		c.A0 = 1547u;
		c.RA = 2149434432u;
		PlaySfxPositional_no4(c, m);
		goto L34;
		L23:
		c.V0 = 2147745792u;
		c.V0 = memory.ReadU32(c.V0 - 13928u);
		c.V0 = c.V0 & 31u;
		if (c.V0 == 0u) {
			c.A0 = 1546u;
			c.RA = 2149434472u;
			PlaySfxPositional_no4(c, m);
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11208u;
		c.A1 = c.S0;
		c.V0 = memory.ReadU16(c.S2 + 60u);
		c.V1 = memory.ReadU32(c.S2 + 52u);
		c.V0 = c.V0 | 2u;
		c.V1 = c.V1 | 49152u;
		memory.WriteU16(c.S2 + 60u, (ushort)c.V0);
		memory.WriteU32(c.S2 + 52u, c.V1);
		c.RA = 2149434512u;
		AnimateEntity_no4(c, m);
		if (c.V0 != 0u) {
			c.V0 = 4294901760u;
			goto L34;
		}
		// When the animation returns zero, the two partner flags are cleared with the masks
		// 0xFFFF3FFF and 0xFFFD, and the entity goes to step 5.
		c.V0 = 4294901760u;
		c.V0 = c.V0 | 16383u;
		c.A0 = 5u;
		c.V1 = memory.ReadU16(c.S2 + 60u);
		c.A1 = memory.ReadU32(c.S2 + 52u);
		c.V1 = c.V1 & 65533u;
		c.A1 = c.A1 & c.V0;
		memory.WriteU16(c.S2 + 60u, (ushort)c.V1);
		memory.WriteU32(c.S2 + 52u, c.A1);
		c.RA = 2149434556u;
		SetStep_no4(c, m);
		goto L34;
		L24:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11240u;
		c.A1 = c.S0;
		c.RA = 2149434580u;
		AnimateEntity_no4(c, m);
		c.V1 = c.V0;
		c.V0 = c.V1 & 255u;
		if (c.V0 != 0u) {
			c.V0 = c.V1 & 128u;
		} else {
			c.V0 = c.V1 & 128u;
			c.A0 = 4u;
			c.RA = 2149434604u;
			SetStep_no4(c, m);
			c.A0 = 1907u;
			c.RA = 2149434612u;
			PlaySfxPositional_no4(c, m);
			goto L25;
		}
		if (c.V0 != 0u) {
			c.V0 = memory.ReadU8(c.S0 + 80u);
			// The frame number is byte +80 minus 6. Frame 9 plays sound 1904.
			c.S1 = c.V0 - 6u;
			c.S3 = c.S1 & 255u;
			c.V0 = 3u;
			if (c.S3 == c.V0) {
				c.A0 = 1904u;
				c.RA = 2149434664u;
				PlaySfxPositional_no4(c, m);
			}
			if (c.S3 != 0u) {
				c.V1 = c.S1 & 255u;
			} else {
				// Frame 6 sets the velocity to ±0x80000 and copies the global halfwords to the
				// partner's +64 and +66. It also sets the partner's +60 bit 2 and stores 1 at
				// +144.
				c.V1 = c.S1 & 255u;
				c.V0 = memory.ReadU16(c.S0 + 20u);
				if (c.V0 != 0u) {
					c.V0 = 524288u;
				} else {
					c.V0 = 524288u;
					c.V0 = 4294443008u;
				}
				memory.WriteU32(c.S0 + 8u, c.V0);
				c.V0 = 2147745792u;
				c.V0 = memory.ReadU32(c.V0 - 14328u);
				c.V0 = memory.ReadU16(c.V0 + 3806u);
				memory.WriteU16(c.S2 + 64u, (ushort)c.V0);
				c.V1 = 2147745792u;
				c.V1 = memory.ReadU32(c.V1 - 14328u);
				c.V0 = memory.ReadU16(c.S2 + 60u);
				c.V1 = memory.ReadU16(c.V1 + 3808u);
				c.V0 = c.V0 | 2u;
				memory.WriteU16(c.S2 + 60u, (ushort)c.V0);
				c.V0 = 1u;
				memory.WriteU16(c.S2 + 66u, (ushort)c.V1);
				memory.WriteU32(c.S0 + 144u, c.V0);
				c.V1 = c.S1 & 255u;
			}
			c.V0 = 4u;
			if (c.V1 != c.V0) {
				c.V1 = 3u;
			} else {
				// Frame 10 clears +144, sets the partner's +64 to 3 and clears bit 2 of its +60.
				c.V1 = 3u;
				memory.WriteU32(c.S0 + 144u, 0u);
				c.V0 = memory.ReadU16(c.S2 + 60u);
				memory.WriteU16(c.S2 + 64u, (ushort)c.V1);
				c.V0 = c.V0 & 65533u;
				memory.WriteU16(c.S2 + 60u, (ushort)c.V0);
			}
		}
		L25:
		c.V1 = memory.ReadU32(c.S0 + 8u);
		if (c.V1 == 0u) {
			goto L30;
		}
		if ((int)c.V1 <= 0) {
			c.V0 = 32768u;
			goto L28;
		}
		c.V0 = 32768u;
		c.V0 = 4294934528u;
		goto L28;
		L26:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11264u;
		c.A1 = c.S0;
		c.RA = 2149434840u;
		AnimateEntity_no4(c, m);
		c.V1 = c.V0;
		c.V0 = c.V1 & 255u;
		if (c.V0 != 0u) {
			c.V0 = c.V1 & 128u;
		} else {
			c.V0 = c.V1 & 128u;
			c.A0 = 4u;
			c.RA = 2149434864u;
			SetStep_no4(c, m);
			c.A0 = 1907u;
			c.RA = 2149434872u;
			PlaySfxPositional_no4(c, m);
			goto L27;
		}
		if (c.V0 != 0u) {
			c.V0 = memory.ReadU8(c.S0 + 80u);
			c.S1 = c.V0 - 7u;
			c.V0 = c.S1 & 255u;
			if (c.V0 == 0u) {
				c.V0 = memory.ReadU16(c.S0 + 20u);
				if (c.V0 != 0u) {
					c.V0 = 524288u;
				} else {
					c.V0 = 524288u;
					c.V0 = 4294443008u;
				}
				memory.WriteU32(c.S0 + 8u, c.V0);
				c.A0 = 1673u;
				c.RA = 2149434944u;
				PlaySfxPositional_no4(c, m);
				c.A0 = 2148007936u;
				c.A0 = c.A0 - 22184u;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149434960u;
				Dispatcher.Call(c, m, 2149376632u);
				c.S2 = c.V0;
				c.A0 = 75u;
				c.A1 = c.S2;
				c.RA = 2149434976u;
				CreateEntityFromCurrentEntity_no4(c, m);
				c.V0 = memory.ReadU16(c.S0 + 20u);
				memory.WriteU32(c.S2 + 124u, c.S0);
				memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
			}
		}
		L27:
		c.V1 = memory.ReadU32(c.S0 + 8u);
		if (c.V1 == 0u) {
			goto L30;
		}
		if ((int)c.V1 <= 0) {
			c.V0 = 65536u;
		} else {
			c.V0 = 65536u;
			c.V0 = 4294901760u;
		}
		L28:
		c.V0 = c.V1 + c.V0;
		L29:
		memory.WriteU32(c.S0 + 8u, c.V0);
		L30:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11376u;
		c.RA = 2149435040u;
		UnkCollisionFunc2_no4(c, m);
		c.V0 = c.V0 & 96u;
		c.V1 = 96u;
		if (c.V0 != c.V1) {
			goto L34;
		}
		c.V0 = memory.ReadU32(c.S0);
		c.V1 = memory.ReadU32(c.S0 + 8u);
		c.V0 = c.V0 - c.V1;
		memory.WriteU32(c.S0, c.V0);
		goto L34;
		L31:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11284u;
		c.A1 = c.S0;
		c.RA = 2149435096u;
		AnimateEntity_no4(c, m);
		c.V0 = memory.ReadU8(c.S0 + 108u);
		if (c.V0 != 0u) {
			c.V1 = memory.ReadU8(c.S0 + 108u);
			c.V0 = c.V1 - 1u;
			memory.WriteU8(c.S0 + 108u, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S0 + 108u);
			if (c.V0 == 0u) {
				c.V0 = c.V1 - 2u;
			} else {
				c.V0 = c.V1 - 2u;
				memory.WriteU8(c.S0 + 108u, (byte)c.V0);
			}
		}
		// Counts the timer at +124 down, and at zero the entity is destroyed. The loop below still
		// runs for that frame.
		c.V0 = memory.ReadU8(c.S0 + 124u);
		c.V0 = c.V0 - 1u;
		memory.WriteU8(c.S0 + 124u, (byte)c.V0);
		c.V0 = c.V0 & 255u;
		if (c.V0 != 0u) {
			c.S1 = 0u;
		} else {
			c.S1 = 0u;
			c.A0 = c.S0;
			c.RA = 2149435184u;
			DestroyEntity_no4(c, m);
		}
		c.S3 = 2148007936u;
		c.S3 = c.S3 - 10152u;
		c.A0 = c.S1 & 255u;
		// Checks 16 spawn slots. Slot i fires when the timer equals byte i of the table at 11040.
		// Slot 14 plays sound 1905, other even slots play sound 1619 and odd slots play no sound.
		while (true) {
			Interrupts.Poll(c, m);
			c.V1 = memory.ReadU8(c.S0 + 124u);
			c.At = 2149056512u;
			c.At = c.At + c.A0;
			c.V0 = memory.ReadU8(c.At + 11040u);
			if (c.V1 != c.V0) {
				c.V0 = 14u;
			} else {
				c.V0 = 14u;
				if (c.A0 != c.V0) {
					c.V0 = c.S1 & 1u;
				} else {
					c.V0 = c.S1 & 1u;
					c.A0 = 1905u;
					goto L32;
				}
				if (c.V0 != 0u) {
					c.A0 = c.S3;
					goto L33;
				}
				c.A0 = c.S3;
				c.A0 = 1619u;
				L32:
				c.RA = 2149435260u;
				PlaySfxPositional_no4(c, m);
				c.A0 = c.S3;
				L33:
				c.A1 = c.S3 + 6016u;
				c.RA = 2149435272u;
				Dispatcher.Call(c, m, 2149376632u);
				c.S2 = c.V0;
				if (c.S2 == 0u) {
					c.A0 = 2u;
				} else {
					c.A0 = 2u;
					c.A1 = c.S2;
					c.RA = 2149435292u;
					CreateEntityFromCurrentEntity_no4(c, m);
					// The spawned type-2 entity gets +48 = 2 and +36 one below the parent's. It is
					// placed at the parent's coordinates plus the halfword pair at 11056 + i×4 and
					// 11058 + i×4.
					c.V0 = 2u;
					c.A0 = c.S1 & 255u;
					memory.WriteU16(c.S2 + 48u, (ushort)c.V0);
					c.V0 = memory.ReadU16(c.S0 + 36u);
					c.A0 = c.A0 << 2;
					c.V0 = c.V0 - 1u;
					memory.WriteU16(c.S2 + 36u, (ushort)c.V0);
					c.V0 = memory.ReadU16(c.S2 + 2u);
					c.At = 2149056512u;
					c.At = c.At + c.A0;
					c.V1 = memory.ReadU16(c.At + 11056u);
					c.V0 = c.V0 + c.V1;
					memory.WriteU16(c.S2 + 2u, (ushort)c.V0);
					c.V0 = memory.ReadU16(c.S2 + 6u);
					c.At = 2149056512u;
					c.At = c.At + c.A0;
					c.V1 = memory.ReadU16(c.At + 11058u);
					c.V0 = c.V0 + c.V1;
					memory.WriteU16(c.S2 + 6u, (ushort)c.V0);
				}
			}
			c.S1 = c.S1 + 1u;
			c.V0 = c.S1 & 255u;
			c.V0 = c.V0 < 16u ? 1u : 0u;
			if (c.V0 == 0u) {
				break;
			}
			c.A0 = c.S1 & 255u;
		}
		c.A0 = c.S1 & 255u;
		L34:
		c.RA = memory.ReadU32(c.SP + 32u);
		c.S3 = memory.ReadU32(c.SP + 28u);
		c.S2 = memory.ReadU32(c.SP + 24u);
		c.S1 = memory.ReadU32(c.SP + 20u);
		c.S0 = memory.ReadU32(c.SP + 16u);
		c.SP = c.SP + 40u;
	}
}
