/*
 * Runs one frame of a thrown-discus entity using an emulated CPU register set and memory. The
 * entity address arrives in A0 and stays in S2. S3 holds the entity 188 bytes before it, and S1
 * holds a fixed aim address. EntityDiscus saves the callee-saved registers in a 0x70-byte stack
 * frame and checks the S3 entity, then either destroys the discus or calls EntityDiscusUpdate.
 * That method handles death, the hit counter and periodic spawning, then picks init, held or
 * thrown logic from the step field at offset 44. The thrown logic goes through a sub-step table at
 * 46. The helpers share state only through these registers and the entity's fields, so each must
 * run with S1, S2 and S3 as EntityDiscus sets them.
 */
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable CS8632 // Missing nullable annotation in annotation context
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using static System.Runtime.CompilerServices.MethodImplOptions;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_cat
{
	[MethodImpl(NoInlining)]
	public static void EntityDiscus(CpuContext c, IMemory m)
	{
		var mem = (PSMemory)m;
		// Reserves a 0x70-byte frame. The saved registers sit at its top, and the collision probes
		// in the helpers use SP+16 onward as a result buffer, so the frame has to stay allocated
		// until they return.
		c.SP = (uint)(c.SP + 0xFFFFFF90);
		mem.WriteU32(c.SP + 0x60, c.S2);
		c.S2 = c.A0;
		mem.WriteU32(c.SP + 0x64, c.S3);
		mem.WriteU32(c.SP + 0x6C, c.RA);
		mem.WriteU32(c.SP + 0x68, c.S4);
		mem.WriteU32(c.SP + 0x5C, c.S1);
		mem.WriteU32(c.SP + 0x58, c.S0);
		// Offsets -168 and -150 are fields 20 and 38 of the entity 188 bytes before this one, the
		// same entity later kept in S3. Field 20 is copied into this entity's field 20, which the
		// helpers test to choose a direction.
		c.V0 = mem.ReadU16((uint)(c.S2 + 0xFFFFFF58));
		c.V1 = mem.ReadU16((uint)(c.S2 + 0xFFFFFF6A));
		// S1 keeps this fixed address for the whole update; EntityDiscusAim reads a target
		// position word at it and at it plus 4.
		c.S1 = 2147942400u;
		c.S1 = (uint)(c.S1 + 13272u);
		mem.WriteU16((uint)(c.S2 + 20u), (ushort)c.V0);
		c.V0 = 46u;
		// When the S3 entity's field 38 no longer holds 46, the discus destroys itself instead of
		// updating.
		if (c.V1 == c.V0) {
			c.S3 = (uint)(c.S2 + 0xFFFFFF44u);
			// EntityDiscusUpdate returns false only when the thrown-state table yields an address
			// with no case below; this method then returns at once, without the register restore
			// that follows.
			if (!EntityDiscusUpdate(c, m, mem)) {
				return;
			}
		} else {
			c.S3 = (uint)(c.S2 + 0xFFFFFF44u);
			c.RA = 2149363632u;
			DestroyEntity_cat(c, m);
		}
		c.RA = mem.ReadU32(c.SP + 0x6C);
		c.S4 = mem.ReadU32(c.SP + 0x68);
		c.S3 = mem.ReadU32(c.SP + 0x64);
		c.S2 = mem.ReadU32(c.SP + 0x60);
		c.S1 = mem.ReadU32(c.SP + 0x5C);
		c.S0 = mem.ReadU32(c.SP + 0x58);
		c.SP = c.SP + 0x70;
	}

	/// <summary>
	/// Returns true after a completed frame, including one where the entity was destroyed; false
	/// passes on the table escape from EntityDiscusThrown.
	/// </summary>
	private static bool EntityDiscusUpdate(CpuContext c, IMemory m, PSMemory mem)
	{
		// Flag bit 0x100 at offset 52 ends the discus: explosions are made, the entity is freed,
		// and true is returned so the caller still restores registers.
		c.V0 = mem.ReadU32(c.S2 + 52u);
		c.V0 = c.V0 & 256u;
		if (c.V0 != 0u) {
			c.RA = 2149363668u;
			MakeExplosions_cat(c, m);
			c.A0 = c.S2;
			c.RA = 2149363676u;
			DestroyEntity_cat(c, m);
			return true;
		}

		c.V0 = mem.ReadU8(c.S2 + 72u);
		c.V0 = c.V0 & 128u;
		bool wasHit = c.V0 != 0u;
		c.V0 = 32u;
		if (wasHit) {
			mem.WriteU16(c.S2 + 148u, (ushort)c.V0);
		}
		// The counter at 148 is sign-extended. Zero writes 548 to field 22. Below 22, negatives
		// included, it writes 548 minus the counter divided by 3: the multiply by 0x55555556 keeps
		// the high word, and subtracting the sign truncates toward zero. So 21 gives 541 and 10
		// gives 545, while 22 and up give 541. A nonzero counter is then decremented, so after a
		// reload to 32 the value climbs back to 548.
		c.V0 = mem.ReadU16(c.S2 + 148u);
		c.A0 = c.V0 << 16;
		c.V1 = (uint)((int)c.A0 >> 16);
		c.V0 = (uint)((int)c.V1 < 22 ? 1 : 0);
		if (c.V1 == 0u) {
			c.V0 = 548u;
			mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
		} else {
			if (c.V0 != 0u) {
				c.V0 = 0x55550000u;
				c.V0 = c.V0 | 21846u;
				long product = (long)(int)c.V1 * (long)(int)c.V0;
				c.LO = (uint)product;
				c.HI = (uint)(product >> 32);
				c.V0 = (uint)((int)c.A0 >> 31);
				c.V1 = c.HI;
				c.V1 = c.V1 - c.V0;
				c.V0 = 548u;
				c.V0 = c.V0 - c.V1;
			} else {
				c.V0 = 541u;
			}
			mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S2 + 148u);
			c.V0 = c.V0 - 1u;
			mem.WriteU16(c.S2 + 148u, (ushort)c.V0);
		}

		// Byte 129 is a countdown that EntityDiscusInit starts at 4. Each time it wraps to zero it
		// is set back to 4 and a new entity is requested, so a spawn is tried every fourth frame.
		c.V0 = mem.ReadU8(c.S2 + 129u);
		c.V0 = c.V0 - 1u;
		mem.WriteU8(c.S2 + 129u, (byte)c.V0);
		c.V0 = c.V0 & 255u;
		bool counting = c.V0 != 0u;
		c.V0 = 4u;
		if (!counting) {
			mem.WriteU8(c.S2 + 129u, (byte)c.V0);
			c.A0 = 0x80080000u;
			c.A0 = c.A0 - 10152u;
			c.A1 = c.A0 + 6016u;
			c.RA = 2149363856u;
			AllocEntity_cat(c, m);
			c.S0 = c.V0;
			c.A0 = 48u;
			// The dispatched call gets A0 = 48, this entity in A1 and the new one in A2. The new
			// entity then copies fields 20, 30, 140 and 148, and gets field 48 set to 1 only when
			// the radius word at 152 is zero.
			if (c.S0 != 0u) {
				c.A1 = c.S2;
				c.A2 = c.S0;
				c.RA = 2149363880u;
				Dispatcher.Call(c, m, 2149309840u);
				c.V0 = mem.ReadU16(c.S2 + 20u);
				mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
				c.V0 = mem.ReadU16(c.S2 + 30u);
				mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
				c.V0 = mem.ReadU16(c.S2 + 140u);
				mem.WriteU16(c.S0 + 140u, (ushort)c.V0);
				c.V0 = mem.ReadU16(c.S2 + 148u);
				mem.WriteU16(c.S0 + 148u, (ushort)c.V0);
				c.V0 = mem.ReadU32(c.S2 + 152u);
				bool moving = c.V0 != 0u;
				c.V0 = 1u;
				if (!moving) {
					mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
				}
			}
		}

		// Field 156 becomes -256 when field 20 is zero and 256 otherwise. EntityDiscusHeld adds it
		// to the angle at 150 each frame, so field 20 sets which way the discus circles.
		c.V1 = mem.ReadU16(c.S2 + 20u);
		c.V0 = 0xFFFFFF00u;
		mem.WriteU16(c.S2 + 156u, (ushort)c.V0);
		if (c.V1 != 0u) {
			c.V0 = 256u;
			mem.WriteU16(c.S2 + 156u, (ushort)c.V0);
		}

		// Field 44 is the step. 0 runs EntityDiscusInit and then the held logic in the same frame,
		// 1 is held, and 2 is thrown followed by the trail. Any other value goes straight to the
		// shared tail below.
		c.V1 = mem.ReadU16(c.S2 + 44u);
		c.V0 = 1u;
		bool held = c.V1 == c.V0;
		c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		if (held) {
			EntityDiscusHeld(c, m, mem);
		} else if (c.V0 != 0u) {
			if (c.V1 == 0u) {
				// A failed primitive request destroys both entities. True is still returned so the
				// caller's epilogue runs, but the tail below is skipped.
				if (!EntityDiscusInit(c, m, mem)) {
					return true;
				}
				EntityDiscusHeld(c, m, mem);
			}
		} else {
			c.V0 = 2u;
			if (c.V1 == c.V0) {
				if (!EntityDiscusThrown(c, m, mem)) {
					return false;
				}
				EntityDiscusTrail(c, m, mem);
			}
		}

		// Field 158 counts frames set by a bounce (4) or a roll (1). While it is nonzero, the
		// record at 160 is moved to the point stored in its fields 32 and 34, with y at 34 minus
		// 16 or 24 chosen by bit 0 of a global word, and field 50 gets 51. Otherwise field 50 gets
		// 8.
		c.V0 = (uint)(short)mem.ReadU16(c.S2 + 158u);
		c.S0 = mem.ReadU32(c.S2 + 160u);
		c.V1 = c.V0;
		if (c.V0 != 0u) {
			c.V0 = c.V1 - 1u;
			mem.WriteU16(c.S2 + 158u, (ushort)c.V0);
			c.V1 = mem.ReadU16(c.S0 + 32u);
			c.V0 = 0x80040000u;
			c.V0 = mem.ReadU32(c.V0 - 13928u);
			c.A0 = mem.ReadU16(c.S0 + 44u);
			c.V0 = c.V0 & 1u;
			mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
			mem.WriteU16(c.S0 + 20u, (ushort)c.A0);
			if (c.V0 != 0u) {
				c.V0 = mem.ReadU16(c.S0 + 34u);
				c.V0 = c.V0 - 16u;
			} else {
				c.V0 = mem.ReadU16(c.S0 + 34u);
				c.V0 = c.V0 - 24u;
			}
			mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
			mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
			c.V0 = 51u;
		} else {
			c.V0 = 8u;
		}
		mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
		// Field 124 is the list head stored by EntityDiscusInit. Each node's first word links to
		// the next, and zero ends the walk. Nodes with a nonzero byte 43, as EntityDiscusTrail
		// marks them, go to func_us_801CADC4. Poll runs on each pass so interrupts are serviced
		// inside the loop.
		c.S0 = mem.ReadU32(c.S2 + 124u);
		while (c.S0 != 0u) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = mem.ReadU8(c.S0 + 43u);
			if (c.V0 != 0u) {
				c.A0 = c.S0;
				c.RA = 2149366492u;
				func_us_801CADC4(c, m);
			}
			c.S0 = mem.ReadU32(c.S0);
		}
		// Field 144 is the last node EntityDiscusInit found; every frame it is put at 0,0 with
		// field 50 set to 2.
		c.S0 = mem.ReadU32(c.S2 + 144u);
		c.V0 = 2u;
		mem.WriteU16(c.S0 + 8u, 0);
		mem.WriteU16(c.S0 + 10u, 0);
		mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
		return true;
	}

	/// <summary>
	/// Returns false when no primitives could be obtained, which makes the caller skip the rest of
	/// the frame.
	/// </summary>
	private static bool EntityDiscusInit(CpuContext c, IMemory m, PSMemory mem)
	{
		c.A0 = 0x80180000u;
		c.A0 = c.A0 + 4620u;
		c.S1 = 4u;
		c.RA = 2149364048u;
		InitializeEntity_cat(c, m);
		// The primitive request goes through a function pointer in a global table, called with A0
		// = 17 and A1 = 60. A result of -1 after sign extension means failure.
		c.A0 = 17u;
		c.V0 = 1u;
		mem.WriteU16(c.S2 + 16u, (ushort)c.V0);
		mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
		c.V1 = mem.ReadU16(c.S3 + 36u);
		c.V0 = mem.ReadU8(c.S2 + 25u);
		mem.WriteU8(c.S2 + 129u, (byte)c.S1);
		c.V1 = c.V1 + 1u;
		c.V0 = c.V0 | 4u;
		mem.WriteU16(c.S2 + 36u, (ushort)c.V1);
		mem.WriteU8(c.S2 + 25u, (byte)c.V0);
		c.V0 = 0x80040000u;
		c.V0 = mem.ReadU32(c.V0 - 14368u);
		c.A1 = 60u;
		c.RA = 2149364112u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		c.V0 = uint.MaxValue;
		bool noPrims = c.A0 == c.V0;
		c.V0 = c.A0 << 1;
		// On failure, both this entity and the one 188 bytes before it are destroyed.
		if (noPrims) {
			c.A0 = c.S2;
			c.RA = 2149364352u;
			DestroyEntity_cat(c, m);
			c.A0 = c.S2 - 188u;
			c.RA = 2149364360u;
			DestroyEntity_cat(c, m);
			return false;
		}
		// Scales the index by 52 with shifts and adds: a*2+a is 3a, times 4 is 12a, plus a is 13a,
		// and times 4 is 52a. So index 3 lands 156 bytes into the record table.
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000u;
		c.V1 = c.V1 + 28652u;
		c.S0 = c.V0 + c.V1;
		c.V0 = mem.ReadU32(c.S2 + 52u);
		c.V1 = 0x800000u;
		mem.WriteU32(c.S2 + 100u, c.A0);
		mem.WriteU32(c.S2 + 160u, c.S0);
		c.V0 = c.V0 | c.V1;
		mem.WriteU32(c.S2 + 52u, c.V0);
		// The first record gets fixed field values. Its field 38 is set one above this entity's
		// field 36, which was itself set one above the S3 entity's field 36.
		c.V0 = 18u;
		mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
		c.V0 = 557u;
		mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
		c.V0 = 106u;
		mem.WriteU8(c.S0 + 36u, (byte)c.V0);
		mem.WriteU8(c.S0 + 12u, (byte)c.V0);
		c.V0 = 127u;
		mem.WriteU8(c.S0 + 48u, (byte)c.V0);
		mem.WriteU8(c.S0 + 24u, (byte)c.V0);
		c.V0 = 208u;
		mem.WriteU8(c.S0 + 25u, (byte)c.V0);
		mem.WriteU8(c.S0 + 13u, (byte)c.V0);
		c.V0 = 223u;
		mem.WriteU8(c.S0 + 7u, (byte)c.S1);
		mem.WriteU8(c.S0 + 49u, (byte)c.V0);
		mem.WriteU8(c.S0 + 37u, (byte)c.V0);
		c.V0 = mem.ReadU16(c.S2 + 36u);
		c.V1 = 8u;
		mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
		c.V0 = c.V0 + 1u;
		mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
		// The chain after the first record is stored at 124, and each node gets 12 and 13 set to
		// 1, 38 set to 168 and 50 set to 10. S4 ends on the last node, which goes to 144. The
		// first record is reached only through 160.
		c.S0 = mem.ReadU32(c.S0);
		mem.WriteU32(c.S2 + 124u, c.S0);
		if (c.S0 != 0u) {
			c.V0 = 1u;
			c.A0 = 168u;
			c.V1 = 10u;
			do {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.S4 = c.S0;
				mem.WriteU8(c.S0 + 12u, (byte)c.V0);
				mem.WriteU8(c.S0 + 13u, (byte)c.V0);
				mem.WriteU16(c.S0 + 38u, (ushort)c.A0);
				mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
				c.S0 = mem.ReadU32(c.S0);
			} while (c.S0 != 0u);
		}
		mem.WriteU32(c.S2 + 144u, c.S4);
		// The last dispatched call passes A0 = 49 with this entity and the entity 188 bytes after
		// it.
		c.A0 = 49u;
		c.A1 = c.S2;
		c.A2 = c.S2 + 188u;
		c.RA = 2149364384u;
		Dispatcher.Call(c, m, 2149309840u);
		return true;
	}

	/// <summary>
	/// Keeps the discus circling an anchor near the S3 entity. The anchor comes from a table with
	/// 4-byte entries indexed by S3's byte 86, with x at 9080 and y at 9082 past the base. The x
	/// offset is subtracted when field 20 is set and added otherwise.
	/// </summary>
	private static void EntityDiscusHeld(CpuContext c, IMemory m, PSMemory mem)
	{
		c.V1 = mem.ReadU16(c.S2 + 30u);
		c.A0 = mem.ReadU16(c.S2 + 140u);
		// Field 30 advances by the old 140 before 140 is reset to 384.
		c.V0 = 384u;
		mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
		c.V0 = mem.ReadU16(c.S2 + 20u);
		c.V1 = c.V1 + c.A0;
		mem.WriteU16(c.S2 + 30u, (ushort)c.V1);
		c.V1 = mem.ReadU16(c.S3 + 2u);
		c.A2 = mem.ReadU8(c.S3 + 86u);
		mem.WriteU16(c.S2 + 2u, (ushort)c.V1);
		bool facing = c.V0 != 0u;
		c.V0 = c.A2 << 2;
		c.At = 0x80180000u;
		c.At = c.At + c.V0;
		c.V0 = mem.ReadU16(c.At + 9080u);
		if (facing) {
			c.V0 = c.V1 - c.V0;
		} else {
			c.V0 = c.V1 + c.V0;
		}
		mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
		c.V1 = c.A2 << 2;
		c.V0 = mem.ReadU16(c.S3 + 6u);
		c.At = 0x80180000u;
		c.At = c.At + c.V1;
		c.V1 = mem.ReadU16(c.At + 9082u);
		c.A0 = (uint)(short)mem.ReadU16(c.S2 + 150u);
		c.V0 = c.V0 + c.V1;
		mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
		c.RA = 2149364516u;
		// rcos and rsin take the angle at 150 in A0. Each result times the radius at 152 is added
		// to the word at 0 or subtracted from the word at 4. The halfwords just written at 2 and 6
		// lie inside those words, so the trig offset adds onto the anchor.
		SoTN_main.rcos(c, m);
		c.V1 = mem.ReadU32(c.S2 + 152u);
		long cosProduct = (long)(int)c.V0 * (long)(int)c.V1;
		c.LO = (uint)cosProduct;
		c.HI = (uint)(cosProduct >> 32);
		c.A0 = (uint)(short)mem.ReadU16(c.S2 + 150u);
		c.V1 = mem.ReadU32(c.S2);
		c.V0 = c.LO;
		c.V0 = c.V0 + c.V1;
		mem.WriteU32(c.S2, c.V0);
		c.RA = 2149364552u;
		SoTN_main.rsin(c, m);
		c.V1 = mem.ReadU32(c.S2 + 152u);
		long sinProduct = (long)(int)c.V0 * (long)(int)c.V1;
		c.LO = (uint)sinProduct;
		c.HI = (uint)(sinProduct >> 32);
		c.A0 = mem.ReadU32(c.S2 + 152u);
		c.V0 = mem.ReadU32(c.S2 + 4u);
		c.V1 = c.LO;
		c.V0 = c.V0 - c.V1;
		mem.WriteU32(c.S2 + 4u, c.V0);
		// A radius of 33 or more drops by 8, and then one below 32 rises by 8. Starting from 0 it
		// goes 8, 16, 24, 32 and stays there. 800 settles at 32 after 96 frames. 36 drops to 28
		// and is raised back to 36 in the same frame, so it stays at 36.
		c.V0 = (uint)(c.A0 < 33u ? 1 : 0);
		bool withinMax = c.V0 != 0u;
		c.V0 = c.A0 - 8u;
		if (!withinMax) {
			mem.WriteU32(c.S2 + 152u, c.V0);
		}
		c.V1 = mem.ReadU32(c.S2 + 152u);
		c.V0 = (uint)(c.V1 < 32u ? 1 : 0);
		bool belowMin = c.V0 != 0u;
		c.V0 = c.V1 + 8u;
		if (belowMin) {
			mem.WriteU32(c.S2 + 152u, c.V0);
		}
		c.V0 = mem.ReadU16(c.S2 + 150u);
		c.V1 = mem.ReadU16(c.S2 + 156u);
		c.A0 = mem.ReadU8(c.S2 + 128u);
		c.V0 = c.V0 + c.V1;
		mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
		// Byte 128, which EntityDiscusRoll clears, moves the entity to step 2 and restarts
		// sub-step 46.
		if (c.A0 != 0u) {
			c.V0 = mem.ReadU16(c.S2 + 44u);
			mem.WriteU16(c.S2 + 46u, 0);
			c.V0 = c.V0 + 1u;
			mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
		}
	}

	private static bool EntityDiscusThrown(CpuContext c, IMemory m, PSMemory mem)
	{
		c.V0 = mem.ReadU16(c.S2 + 30u);
		c.A0 = mem.ReadU16(c.S2 + 140u);
		c.V1 = (uint)(short)mem.ReadU16(c.S2 + 140u);
		c.V0 = c.V0 + c.A0;
		mem.WriteU16(c.S2 + 30u, (ushort)c.V0);
		c.V0 = c.V1;
		// Field 140 above 384 decays by 8 per frame, so the 768 set on a bounce takes 48 frames to
		// get back to 384.
		c.V1 = (uint)((int)c.V1 < 385 ? 1 : 0);
		bool slow = c.V1 != 0u;
		c.V0 = c.V0 - 8u;
		if (!slow) {
			mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
		}
		// Sub-steps 0 to 4 read a table of five code addresses that are matched to the helpers
		// here, and sub-step 0 aims and rises in the same frame. A sub-step of 5 or more does
		// nothing. An unlisted address is called through the dispatcher, and false is returned.
		c.V1 = mem.ReadU16(c.S2 + 46u);
		c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
		bool inTable = c.V0 != 0u;
		c.V0 = c.V1 << 2;
		if (inTable) {
			c.At = 0x801B0000u;
			c.At = c.At + c.V0;
			c.V0 = mem.ReadU32(c.At + 27392u);
			switch (c.V0) {
				case 2149364752u:
					EntityDiscusAim(c, m, mem);
					EntityDiscusRise(c, m, mem);
					break;
				case 2149365132u:
					EntityDiscusRise(c, m, mem);
					break;
				case 2149365252u:
					EntityDiscusBounce(c, m, mem);
					break;
				case 2149365636u:
					EntityDiscusRoll(c, m, mem);
					break;
				case 2149366004u:
					EntityDiscusReturn(c, m, mem);
					break;
				default:
					Dispatcher.Call(c, m, c.V0);
					return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Performs a signed divide into LO (quotient) and HI (remainder). A zero divisor leaves LO and
	/// HI untouched and calls Bios.Break. int.MinValue divided by -1 would throw in C#, so it is
	/// set directly to LO int.MinValue and HI 0, and Bios.Break is also called.
	/// </summary>
	private static void EntityDiscusDivide(CpuContext c, IMemory m, uint dividend, uint divisor)
	{
		if (divisor != 0u) {
			if (dividend == 0x80000000u && divisor == uint.MaxValue) {
				c.LO = 0x80000000u;
				c.HI = 0u;
			} else {
				c.LO = (uint)((int)dividend / (int)divisor);
				c.HI = (uint)((int)dividend % (int)divisor);
			}
		}
		if (divisor == 0u) {
			Bios.Break(c, m);
		}
		c.At = 0x80000000u;
		if (divisor == uint.MaxValue && dividend == c.At) {
			Bios.Break(c, m);
		}
	}

	/// <summary>
	/// dx is the target x at S1 minus own x, made absolute; dy is own y minus target y. Both are
	/// raised to at least 0x200000, dy is capped at 0x600000, and the flight time at 172 is fixed
	/// at 64 frames.
	/// </summary>
	private static void EntityDiscusAim(CpuContext c, IMemory m, PSMemory mem)
	{
		c.V0 = mem.ReadU32(c.S1);
		c.V1 = mem.ReadU32(c.S2);
		c.V0 = c.V0 - c.V1;
		mem.WriteU32(c.S2 + 164u, c.V0);
		c.V0 = mem.ReadU32(c.S2 + 4u);
		c.V1 = mem.ReadU32(c.S1 + 4u);
		c.A0 = mem.ReadU32(c.S2 + 164u);
		c.V0 = c.V0 - c.V1;
		mem.WriteU32(c.S2 + 168u, c.V0);
		if ((int)c.A0 < 0) {
			c.V0 = 0u - c.A0;
			mem.WriteU32(c.S2 + 164u, c.V0);
		}
		c.V1 = 0x1F0000u;
		c.V0 = mem.ReadU32(c.S2 + 164u);
		c.V1 = c.V1 | 65535u;
		c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
		bool farX = c.V0 != 0u;
		c.V0 = 0x200000u;
		if (!farX) {
			mem.WriteU32(c.S2 + 164u, c.V0);
		}
		c.V0 = mem.ReadU32(c.S2 + 168u);
		c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
		bool farY = c.V0 != 0u;
		c.V1 = 0x600000u;
		if (!farY) {
			c.V0 = 0x200000u;
			mem.WriteU32(c.S2 + 168u, c.V0);
		}
		c.V0 = mem.ReadU32(c.S2 + 168u);
		c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
		bool tooFarY = c.V0 != 0u;
		c.V0 = 64u;
		if (tooFarY) {
			mem.WriteU32(c.S2 + 168u, c.V1);
		}
		mem.WriteU16(c.S2 + 172u, (ushort)c.V0);
		c.V0 = (uint)(short)mem.ReadU16(c.S2 + 172u);
		// With t = 64, the x acceleration is (dx - (3t << 17)) * 2 / t², stored negated at 132.
		// For dx = 0x200000 that is (2097152 - 25165824) * 2 / 4096 = -11264, so 11264 is stored.
		// The y term -(2*dy) / t² goes to 136, which is -1024 for dy = 0x200000.
		long framesSquared = (long)(int)c.V0 * (long)(int)c.V0;
		c.LO = (uint)framesSquared;
		c.HI = (uint)(framesSquared >> 32);
		c.A0 = mem.ReadU32(c.S2 + 164u);
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 17;
		c.V0 = c.LO;
		c.A0 = c.A0 - c.V1;
		c.A0 = c.A0 << 1;
		EntityDiscusDivide(c, m, c.A0, c.V0);
		c.A0 = c.LO;
		c.V0 = (uint)(short)mem.ReadU16(c.S2 + 172u);
		long framesSquaredY = (long)(int)c.V0 * (long)(int)c.V0;
		c.LO = (uint)framesSquaredY;
		c.HI = (uint)(framesSquaredY >> 32);
		c.V0 = mem.ReadU32(c.S2 + 168u);
		c.V1 = c.LO;
		c.V0 = c.V0 << 1;
		c.V0 = 0u - c.V0;
		EntityDiscusDivide(c, m, c.V0, c.V1);
		c.V0 = c.LO;
		// Starting velocities are -0x60000 in x and 0 in y. A set field 20 negates the x velocity
		// and x acceleration. The timer at 130 takes the 64 frames, a sound plays and the sub-step
		// advances.
		mem.WriteU32(c.S2 + 12u, 0u);
		c.V1 = 0xFFFA0000u;
		mem.WriteU32(c.S2 + 8u, c.V1);
		c.V1 = mem.ReadU16(c.S2 + 20u);
		c.A0 = 0u - c.A0;
		mem.WriteU32(c.S2 + 132u, c.A0);
		mem.WriteU32(c.S2 + 136u, c.V0);
		if (c.V1 != 0u) {
			c.V0 = mem.ReadU32(c.S2 + 8u);
			c.V1 = mem.ReadU32(c.S2 + 132u);
			c.V0 = 0u - c.V0;
			c.V1 = 0u - c.V1;
			mem.WriteU32(c.S2 + 8u, c.V0);
			mem.WriteU32(c.S2 + 132u, c.V1);
		}
		c.V0 = mem.ReadU16(c.S2 + 172u);
		c.A0 = 1645u;
		mem.WriteU16(c.S2 + 130u, (ushort)c.V0);
		c.RA = 2149365116u;
		PlaySfxPositional_cat(c, m);
		c.V0 = mem.ReadU16(c.S2 + 46u);
		c.V0 = c.V0 + 1u;
		mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
	}

	/// <summary>
	/// MoveEntity runs first, then the accelerations at 132 and 136 are added into the velocities
	/// at 8 and 12. When the low 16 bits of the timer at 130 reach zero, the velocities and x
	/// acceleration are cleared, the y acceleration becomes 0x4000 and the sub-step advances.
	/// </summary>
	private static void EntityDiscusRise(CpuContext c, IMemory m, PSMemory mem)
	{
		c.RA = 2149365140u;
		MoveEntity_cat(c, m);
		c.V0 = mem.ReadU32(c.S2 + 8u);
		c.V1 = mem.ReadU32(c.S2 + 132u);
		c.A0 = mem.ReadU32(c.S2 + 136u);
		c.V0 = c.V0 + c.V1;
		c.V1 = mem.ReadU32(c.S2 + 12u);
		mem.WriteU32(c.S2 + 8u, c.V0);
		c.V0 = mem.ReadU16(c.S2 + 130u);
		c.V1 = c.V1 + c.A0;
		c.V0 = c.V0 - 1u;
		mem.WriteU16(c.S2 + 130u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		mem.WriteU32(c.S2 + 12u, c.V1);
		if (c.V0 != 0u) {
			return;
		}
		c.V0 = 16384u;
		mem.WriteU32(c.S2 + 136u, c.V0);
		c.V0 = mem.ReadU16(c.S2 + 46u);
		c.V1 = mem.ReadU16(c.S2 + 20u);
		mem.WriteU32(c.S2 + 8u, 0u);
		mem.WriteU32(c.S2 + 12u, 0u);
		mem.WriteU32(c.S2 + 132u, 0u);
		c.V0 = c.V0 + 1u;
		mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
		if (c.V1 != 0u) {
			c.V0 = mem.ReadU32(c.S2 + 132u);
			c.V0 = 0u - c.V0;
			mem.WriteU32(c.S2 + 132u, c.V0);
		}
	}

	/// <summary>
	/// The discus keeps falling until its y at 6 reaches the S3 entity's y. It then probes through
	/// a global function pointer with x, y+12 and the SP+16 buffer. Bit 0 of the first result word
	/// marks a hit, and the halfword at SP+40 is a y correction.
	/// </summary>
	private static void EntityDiscusBounce(CpuContext c, IMemory m, PSMemory mem)
	{
		c.RA = 2149365260u;
		MoveEntity_cat(c, m);
		c.S1 = mem.ReadU16(c.S2 + 2u);
		c.V0 = mem.ReadU32(c.S2 + 8u);
		c.A0 = mem.ReadU32(c.S2 + 132u);
		c.V1 = mem.ReadU32(c.S2 + 12u);
		c.A1 = mem.ReadU32(c.S2 + 136u);
		c.V0 = c.V0 + c.A0;
		mem.WriteU32(c.S2 + 8u, c.V0);
		c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
		c.V1 = c.V1 + c.A1;
		mem.WriteU32(c.S2 + 12u, c.V1);
		c.V1 = (uint)(short)mem.ReadU16(c.S3 + 6u);
		c.A1 = c.V0;
		c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
		c.A0 = c.S1 << 16;
		if (c.V0 != 0u) {
			return;
		}
		c.A0 = (uint)((int)c.A0 >> 16);
		c.A1 = c.A1 + 12u;
		c.A1 = c.A1 << 16;
		c.A1 = (uint)((int)c.A1 >> 16);
		c.A2 = c.SP + 16u;
		c.V0 = 0x80040000u;
		c.V0 = mem.ReadU32(c.V0 - 14404u);
		c.A3 = 0u;
		c.RA = 2149365360u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16u);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			return;
		}
		// On a hit it plays a sound, sets 8 trail frames at 142, 768 at 140 and 4 frames at 158,
		// corrects y, and reverses and halves the y velocity. Adding the sign bit before the
		// arithmetic shift rounds toward zero, so -196609 becomes -98304.
		c.A0 = 1600u;
		c.RA = 2149365388u;
		PlaySfxPositional_cat(c, m);
		c.S0 = mem.ReadU32(c.S2 + 160u);
		c.V0 = 8u;
		mem.WriteU16(c.S2 + 142u, (ushort)c.V0);
		c.V0 = 768u;
		mem.WriteU16(c.S2 + 140u, (ushort)c.V0);
		c.A0 = mem.ReadU16(c.SP + 40u);
		c.V1 = mem.ReadU16(c.S2 + 6u);
		c.V0 = 4u;
		mem.WriteU16(c.S2 + 158u, (ushort)c.V0);
		c.V0 = mem.ReadU32(c.S2 + 12u);
		c.V1 = c.V1 + c.A0;
		c.V0 = 0u - c.V0;
		mem.WriteU16(c.S2 + 6u, (ushort)c.V1);
		c.V1 = c.V0 >> 31;
		c.V0 = c.V0 + c.V1;
		c.V1 = mem.ReadU16(c.S2 + 2u);
		c.V0 = (uint)((int)c.V0 >> 1);
		mem.WriteU32(c.S2 + 12u, c.V0);
		// The record at 160 goes beside the discus: 44 = x, 32 = x+24 when field 20 is set and
		// x-24 otherwise, 46 = y+12 and 34 = y+24. A second probe at (32, 34) adds the correction
		// to 34 when its result word is nonzero.
		mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
		c.V0 = mem.ReadU16(c.S2 + 20u);
		bool facing = c.V0 != 0u;
		c.V0 = c.V1 + 24u;
		if (!facing) {
			c.V0 = c.V1 - 24u;
		}
		mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
		c.A2 = c.SP + 16u;
		c.A3 = 0u;
		c.A1 = mem.ReadU16(c.S2 + 6u);
		c.A0 = (uint)(short)mem.ReadU16(c.S0 + 32u);
		c.V0 = c.A1 + 12u;
		c.A1 = c.A1 + 24u;
		mem.WriteU16(c.S0 + 34u, (ushort)c.A1);
		c.A1 = c.A1 << 16;
		mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
		c.V0 = 0x80040000u;
		c.V0 = mem.ReadU32(c.V0 - 14404u);
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 2149365544u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16u);
		if (c.V0 != 0u) {
			c.V0 = mem.ReadU16(c.S0 + 34u);
			c.V1 = mem.ReadU16(c.SP + 40u);
			c.V0 = c.V0 + c.V1;
			mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
		}
		// While the y velocity is below -32767 the bounce sub-step repeats. Otherwise the x
		// acceleration becomes 8192, negated when field 20 is set, the y acceleration becomes 0,
		// and the sub-step advances.
		c.V0 = mem.ReadU32(c.S2 + 12u);
		c.V0 = (uint)((int)c.V0 < -32767 ? 1 : 0);
		bool stillRising = c.V0 != 0u;
		c.V0 = 8192u;
		if (stillRising) {
			return;
		}
		c.V1 = mem.ReadU16(c.S2 + 20u);
		mem.WriteU32(c.S2 + 132u, c.V0);
		mem.WriteU32(c.S2 + 136u, 0u);
		if (c.V1 != 0u) {
			c.V0 = mem.ReadU32(c.S2 + 132u);
			c.V0 = 0u - c.V0;
			mem.WriteU32(c.S2 + 132u, c.V0);
		}
		c.V0 = mem.ReadU16(c.S2 + 46u);
		c.V0 = c.V0 + 1u;
		mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
	}

	private static void EntityDiscusRoll(CpuContext c, IMemory m, PSMemory mem)
	{
		c.A0 = 0x80180000u;
		c.A0 = c.A0 + 9072u;
		c.RA = 2149365652u;
		// UnkCollisionFunc2_cat runs with a fixed address in A0. The global word also read in
		// EntityDiscusUpdate is then tested for divisibility by 6. The high word of a multiply by
		// 0xAAAAAAAB, shifted right 2, is the quotient, so 12 gives 2; 2 times 6 equals 12, and
		// the sound plays.
		UnkCollisionFunc2_cat(c, m);
		c.V0 = 0xAAAA0000u;
		c.A0 = 0x80040000u;
		c.A0 = mem.ReadU32(c.A0 - 13928u);
		c.V0 = c.V0 | 43691u;
		ulong quotient = (ulong)c.A0 * (ulong)c.V0;
		c.LO = (uint)quotient;
		c.HI = (uint)(quotient >> 32);
		c.V1 = c.HI;
		c.V1 = c.V1 >> 2;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 1;
		if (c.A0 == c.V0) {
			c.A0 = 1600u;
			c.RA = 2149365708u;
			PlaySfxPositional_cat(c, m);
		}
		// Each frame sets 142 to 16 and 158 to 1 and adds the accelerations into the velocities.
		// The record at 160 is placed and probed as in EntityDiscusBounce, but here only bit 0 of
		// the result counts.
		c.S0 = mem.ReadU32(c.S2 + 160u);
		c.V1 = mem.ReadU32(c.S2 + 8u);
		c.A0 = mem.ReadU32(c.S2 + 132u);
		c.V0 = 16u;
		mem.WriteU16(c.S2 + 142u, (ushort)c.V0);
		c.V0 = 1u;
		mem.WriteU16(c.S2 + 158u, (ushort)c.V0);
		c.V0 = mem.ReadU32(c.S2 + 12u);
		c.V1 = c.V1 + c.A0;
		mem.WriteU32(c.S2 + 8u, c.V1);
		c.V1 = mem.ReadU32(c.S2 + 136u);
		c.A0 = mem.ReadU16(c.S2 + 2u);
		c.V0 = c.V0 + c.V1;
		mem.WriteU32(c.S2 + 12u, c.V0);
		mem.WriteU16(c.S0 + 44u, (ushort)c.A0);
		c.V0 = mem.ReadU16(c.S2 + 20u);
		bool facing = c.V0 != 0u;
		c.V0 = c.A0 + 24u;
		if (!facing) {
			c.V0 = c.A0 - 24u;
		}
		mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
		c.A2 = c.SP + 16u;
		c.A3 = 0u;
		c.A1 = mem.ReadU16(c.S2 + 6u);
		c.A0 = (uint)(short)mem.ReadU16(c.S0 + 32u);
		c.V0 = c.A1 + 12u;
		c.A1 = c.A1 + 24u;
		mem.WriteU16(c.S0 + 34u, (ushort)c.A1);
		c.A1 = c.A1 << 16;
		mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
		c.V0 = 0x80040000u;
		c.V0 = mem.ReadU32(c.V0 - 14404u);
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 2149365848u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16u);
		c.V0 = c.V0 & 1u;
		if (c.V0 != 0u) {
			c.V0 = mem.ReadU16(c.S0 + 34u);
			c.V1 = mem.ReadU16(c.SP + 40u);
			c.V0 = c.V0 + c.V1;
			mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
		}
		// When the signed 16-bit x distance to the S3 entity, made absolute, is below 72, the
		// discus is sent back. x velocity becomes 0x18000, or -0x18000 when field 20 is set, and y
		// velocity becomes -0x60000. Byte 128 is cleared, a sound plays and the sub-step advances.
		c.V0 = mem.ReadU16(c.S3 + 2u);
		c.V1 = mem.ReadU16(c.S2 + 2u);
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		if ((int)c.V0 < 0) {
			c.V0 = 0u - c.V0;
		}
		c.V0 = (uint)((int)c.V0 < 72 ? 1 : 0);
		bool nearParent = c.V0 != 0u;
		c.V0 = 0x10000u;
		if (!nearParent) {
			return;
		}
		c.V1 = mem.ReadU16(c.S2 + 20u);
		c.V0 = c.V0 | 32768u;
		mem.WriteU32(c.S2 + 8u, c.V0);
		if (c.V1 != 0u) {
			c.V0 = 0xFFFE0000u;
			c.V0 = c.V0 | 32768u;
			mem.WriteU32(c.S2 + 8u, c.V0);
		}
		c.A0 = 1582u;
		c.V0 = 0xFFFA0000u;
		mem.WriteU32(c.S2 + 12u, c.V0);
		mem.WriteU8(c.S2 + 128u, 0);
		c.RA = 2149365984u;
		PlaySfxPositional_cat(c, m);
		c.V0 = mem.ReadU16(c.S2 + 46u);
		c.V0 = c.V0 + 1u;
		mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
	}

	/// <summary>
	/// Adds 0x6000 to the y velocity each frame and does nothing more while that velocity is zero
	/// or negative. After that, the offset from the anchor of EntityDiscusHeld, with the x sign
	/// chosen by field 20, becomes a radius and an angle.
	/// </summary>
	private static void EntityDiscusReturn(CpuContext c, IMemory m, PSMemory mem)
	{
		c.RA = 2149366012u;
		MoveEntity_cat(c, m);
		c.V0 = mem.ReadU32(c.S2 + 12u);
		c.V0 = c.V0 + 24576u;
		mem.WriteU32(c.S2 + 12u, c.V0);
		if ((int)c.V0 <= 0) {
			return;
		}
		c.V0 = mem.ReadU16(c.S2 + 6u);
		c.V1 = mem.ReadU16(c.S3 + 6u);
		c.A2 = mem.ReadU8(c.S3 + 86u);
		c.A0 = mem.ReadU16(c.S2 + 2u);
		c.V0 = c.V0 - c.V1;
		c.A1 = c.V0;
		c.V0 = mem.ReadU16(c.S3 + 2u);
		c.V1 = mem.ReadU16(c.S2 + 20u);
		c.A0 = c.A0 - c.V0;
		c.V0 = c.A2 << 2;
		c.At = 0x80180000u;
		c.At = c.At + c.V0;
		c.V0 = mem.ReadU16(c.At + 9080u);
		if (c.V1 == 0u) {
			c.S1 = c.A0 - c.V0;
		} else {
			c.S1 = c.V0 + c.A0;
		}
		c.S1 = c.S1 << 16;
		c.S1 = (uint)((int)c.S1 >> 16);
		long dxSquared = (long)(int)c.S1 * (long)(int)c.S1;
		c.LO = (uint)dxSquared;
		c.HI = (uint)(dxSquared >> 32);
		c.V0 = c.A2 << 2;
		c.At = 0x80180000u;
		c.At = c.At + c.V0;
		c.S0 = mem.ReadU16(c.At + 9082u);
		c.S0 = c.A1 - c.S0;
		c.V0 = c.LO;
		c.S0 = c.S0 << 16;
		c.S0 = (uint)((int)c.S0 >> 16);
		long dySquared = (long)(int)c.S0 * (long)(int)c.S0;
		c.LO = (uint)dySquared;
		c.HI = (uint)(dySquared >> 32);
		c.A0 = c.LO;
		c.A0 = c.V0 + c.A0;
		c.RA = 2149366188u;
		// SquareRoot0 receives dx² + dy², and its result shifted left by 4 is the radius at 152.
		// ratan2 with A0 = -dy and A1 = dx gives the angle at 150. Step 1 and sub-step 0 hand
		// control to EntityDiscusHeld, which shrinks a radius above 32 by 8 per frame.
		SoTN_main.SquareRoot0(c, m);
		c.A0 = 0u - c.S0;
		c.A1 = c.S1;
		c.V0 = c.V0 << 4;
		mem.WriteU32(c.S2 + 152u, c.V0);
		c.RA = 2149366208u;
		SoTN_main.ratan2(c, m);
		mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
		c.V0 = 1u;
		mem.WriteU16(c.S2 + 46u, 0);
		mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
	}

	/// <summary>
	/// While the count at 142 is nonzero, it is decremented and FindFirstUnkPrim_cat is called four
	/// times on the list at 124. Each primitive it returns gets byte 43 = 2, so the list walk in
	/// EntityDiscusUpdate passes it on. Each is placed at y+12, 8 units opposite the sign of the x
	/// velocity, or at x itself when the velocity is zero.
	/// </summary>
	private static void EntityDiscusTrail(CpuContext c, IMemory m, PSMemory mem)
	{
		c.V0 = (uint)(short)mem.ReadU16(c.S2 + 142u);
		c.V1 = c.V0;
		if (c.V0 == 0u) {
			return;
		}
		c.V0 = c.V1 - 1u;
		mem.WriteU16(c.S2 + 142u, (ushort)c.V0);
		c.S1 = 0u;
		c.S3 = 2u;
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A0 = mem.ReadU32(c.S2 + 124u);
			c.RA = 2149366268u;
			FindFirstUnkPrim_cat(c, m);
			c.S0 = c.V0;
			if (c.S0 != 0u) {
				mem.WriteU8(c.S0 + 43u, (byte)c.S3);
				c.V0 = mem.ReadU32(c.S2 + 8u);
				c.V1 = mem.ReadU16(c.S2 + 2u);
				if ((int)c.V0 > 0) {
					c.V1 = c.V1 - 8u;
				}
				if ((int)c.V0 < 0) {
					c.V1 = c.V1 + 8u;
				}
				c.V0 = mem.ReadU16(c.S2 + 6u);
				mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
				c.V0 = c.V0 + 12u;
				mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
			}
			c.S1 = c.S1 + 1u;
			c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
		} while (c.V0 != 0u);
	}
}
