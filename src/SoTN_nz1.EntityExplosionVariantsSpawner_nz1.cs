/*
 * Entity routines work on a register set (CpuContext) and flat memory (PSMemory). Each takes
 * arguments in A0–A3 plus stack words, and saves and restores the registers it uses in a frame
 * carved from SP. The two spawners allocate child entities through a dispatched call and write
 * each child's position, a fixed value and address at +38/+40, and table-driven fields.
 * EntityExplosionVariants_nz1 and EntityGreyPuff_nz1 then update those children on each call: with
 * +44 zero they initialise, and afterwards they subtract +12 from the +4 word, advance counters
 * and destroy the entity at a limit. EntityOlroxDrool_nz1 binds a chain of 52-byte records to its
 * entity and can spawn one explosion through EntityExplosionVariantsSpawner_nz1, while
 * UnkCollisionFunc5_nz1 moves a globally referenced entity and rebounds it on a probe hit.
 */
using Dispatch = ZalriVel.Runtime.Dispatch.Dispatcher;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_nz1 {

		/// <summary>
		/// Spawns A1&amp;0xFF children of the parent in A0. Child i gets x = parent x (+2) + A3 +
		/// i*step and y = parent y (+6) + the word at caller SP+16. The byte at caller SP+20 is a
		/// base table index, the low 16 bits of caller SP+24 are the x step, and A2's low byte goes
		/// to each child's +48.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityExplosionVariantsSpawner_nz1(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			// In this 64-byte frame the caller's stack arguments at caller SP+16, +20 and +24
			// appear at SP+80, +84 and +88.
			c.SP = c.SP - 64u;
			c.V1 = a.ReadU32(c.SP + 80);
			a.WriteU32(c.SP + 36, c.S3);
			c.S3 = c.A0;
			a.WriteU32(c.SP + 24, c.S0);
			c.S0 = 0;
			a.WriteU32(c.SP + 40, c.S4);
			c.S4 = c.A1;
			a.WriteU32(c.SP + 52, c.S7);
			a.WriteU32(c.SP + 60, c.RA);
			a.WriteU32(c.SP + 56, c.FP);
			a.WriteU32(c.SP + 48, c.S6);
			a.WriteU32(c.SP + 44, c.S5);
			a.WriteU32(c.SP + 32, c.S2);
			a.WriteU32(c.SP + 28, c.S1);
			c.V0 = a.ReadU16(c.S3 + 6);
			c.S2 = a.ReadU8(c.SP + 84);
			c.FP = c.V0 + c.V1;
			c.V0 = a.ReadU16(c.S3 + 2);
			c.V1 = a.ReadU32(c.SP + 88);
			c.A0 = c.V0 + c.A3;
			c.V0 = c.S4 & 0xFF;
			// The count is masked to 0–255, so this branch runs only for a count of 0, and then
			// nothing is spawned.
			if ((int)c.V0 <= 0)
			{
				c.S7 = c.A2;
			}
			else
			{
				c.S7 = c.A2;
				c.S5 = 0x80080000;
				c.S5 = c.S5 - 22184;
				// Shifting left 16 and arithmetically right 16 keeps the low halfword
				// sign-extended: a stack word of 0xFFF8 gives a step of -8.
				c.V0 = c.V1 << 16;
				c.S6 = (uint)((int)c.V0 >> 16);
				c.S1 = c.A0;
				while (true)
				{
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.A0 = c.S5;
					c.A1 = c.S5 + 6016;
					c.RA = 0x801B3BBC;
					// The allocator gets a start address in A0 and that address + 6016 in A1, and
					// returns the new entity in V0, or 0 if none was obtained.
					Dispatch.Call(c, m, 0x801B038C);
					c.A0 = c.V0;
					// A failed allocation still uses up an iteration and its x slot, so the count
					// is only an upper bound on children created.
					if (c.A0 == 0)
					{
						c.V0 = 0x14;
					}
					else
					{
						c.V0 = 0x14;
						a.WriteU16((c.A0 + 38), (ushort)c.V0);
						c.V0 = 0x801B0000;
						c.V0 = c.V0 + 15700;
						a.WriteU32((c.A0 + 40), c.V0);
						c.V0 = c.S7 & 0xFF;
						a.WriteU16((c.A0 + 48), (ushort)c.V0);
						c.V0 = c.S2 + c.S0;
						// +148 keeps only the low byte of base + i, while the table read below
						// uses the full sum; the two differ once base + i exceeds 255.
						a.WriteU8((c.A0 + 148), (byte)c.V0);
						c.V0 = c.S2 + c.S0;
						c.V0 = c.V0 << 1;
						a.WriteU16((c.A0 + 2), (ushort)c.S1);
						a.WriteU16((c.A0 + 6), (ushort)c.FP);
						c.At = 0x80180000;
						// +26 and +28 take the halfword at 0x80180000 + 7280 + 2*(base + i); base
						// 3 with i 0 reads offset 7286.
						c.At = c.At + c.V0;
						c.V1 = a.ReadU16((c.At + 7280));
						c.V0 = 3;
						a.WriteU8((c.A0 + 25), (byte)c.V0);
						a.WriteU16((c.A0 + 26), (ushort)c.V1);
						a.WriteU16((c.A0 + 28), (ushort)c.V1);
						c.V0 = a.ReadU16((c.S3 + 36));
						c.V0 = c.V0 + 1;
						// Each child's +36 is one more than the parent's +36.
						a.WriteU16((c.A0 + 36), (ushort)c.V0);
					}
					c.S0 = c.S0 + 1;
					c.V0 = c.S4 & 0xFF;
					c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0;
					if (c.V0 == 0)
					{
						break;
					}
					// Example: parent x 100, A3 4, step 8 and count 3 place children at x 104, 112
					// and 120, all sharing one y.
					c.S1 = c.S1 + c.S6;
				}
				c.S1 = c.S1 + c.S6;
			}
			c.RA = a.ReadU32(c.SP + 60);
			c.FP = a.ReadU32(c.SP + 56);
			c.S7 = a.ReadU32(c.SP + 52);
			c.S6 = a.ReadU32(c.SP + 48);
			c.S5 = a.ReadU32(c.SP + 44);
			c.S4 = a.ReadU32(c.SP + 40);
			c.S3 = a.ReadU32(c.SP + 36);
			c.S2 = a.ReadU32(c.SP + 32);
			c.S1 = a.ReadU32(c.SP + 28);
			c.S0 = a.ReadU32(c.SP + 24);
			c.SP = c.SP + 64;
		}

		/// <summary>
		/// Same loop as the explosion spawner, but A2 is not used and there is no base index.
		/// Caller SP+16 (SP+72 here) is the y offset, caller SP+24 (SP+80) is the x step, and each
		/// child's +48 receives its loop index.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityGreyPuffSpawner_nz1(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 56;
			c.V1 = a.ReadU32(c.SP + 72);
			a.WriteU32(c.SP + 32, c.S2);
			c.S2 = c.A0;
			a.WriteU32(c.SP + 24, c.S0);
			a.WriteU32(c.SP + 52, c.RA);
			a.WriteU32(c.SP + 48, c.S6);
			a.WriteU32(c.SP + 44, c.S5);
			a.WriteU32(c.SP + 40, c.S4);
			a.WriteU32(c.SP + 36, c.S3);
			a.WriteU32(c.SP + 28, c.S1);
			c.V0 = a.ReadU16(c.S2 + 6);
			c.S3 = c.A1;
			c.S6 = c.V0 + c.V1;
			c.V0 = a.ReadU16(c.S2 + 2);
			c.V1 = a.ReadU32(c.SP + 80);
			c.A0 = c.V0 + c.A3;
			c.V0 = c.S3 & 0xFF;
			if ((int)c.V0 <= 0)
			{
				c.S0 = 0;
			}
			else
			{
				c.S0 = 0;
				c.S4 = 0x80080000;
				c.S4 = c.S4 - 22184;
				c.V0 = c.V1 << 16;
				c.S5 = (uint)((int)c.V0 >> 16);
				c.S1 = c.A0;
				while (true)
				{
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.A0 = c.S4;
					c.A1 = c.S4 + 6016;
					c.RA = 0x801B3CDC;
					Dispatch.Call(c, m, 0x801B038C);
					c.V1 = c.V0;
					if (c.V1 == 0)
					{
						c.V0 = 0x15;
					}
					else
					{
						c.V0 = 0x15;
						// 0x15 and this address stand where the explosion spawner writes 0x14 and
						// its own address.
						a.WriteU16((c.V1 + 38), (ushort)c.V0);
						c.V0 = 0x801B0000;
						c.V0 = c.V0 + 15940;
						a.WriteU32((c.V1 + 40), c.V0);
						a.WriteU16((c.V1 + 2), (ushort)c.S1);
						a.WriteU16((c.V1 + 6), (ushort)c.S6);
						// +48 receives 0, 1, 2… in spawn order; EntityGreyPuff_nz1 uses it to pick
						// table entries per puff.
						a.WriteU16((c.V1 + 48), (ushort)c.S0);
						c.V0 = a.ReadU16((c.S2 + 36));
						c.V0 = c.V0 + 1;
						a.WriteU16((c.V1 + 36), (ushort)c.V0);
					}
					c.S0 = c.S0 + 1;
					c.V0 = c.S3 & 0xFF;
					c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0;
					if (c.V0 == 0)
					{
						break;
					}
					c.S1 = c.S1 + c.S5;
				}
				c.S1 = c.S1 + c.S5;
			}
			c.RA = a.ReadU32(c.SP + 52);
			c.S6 = a.ReadU32(c.SP + 48);
			c.S5 = a.ReadU32(c.SP + 44);
			c.S4 = a.ReadU32(c.SP + 40);
			c.S3 = a.ReadU32(c.SP + 36);
			c.S2 = a.ReadU32(c.SP + 32);
			c.S1 = a.ReadU32(c.SP + 28);
			c.S0 = a.ReadU32(c.SP + 24);
			c.SP = c.SP + 56;
		}

		/// <summary>
		/// Update for an explosion child in A0. With +44 zero it sets up the entity from tables
		/// indexed by the +148 and +48 values its spawner wrote. Otherwise it advances +82 and
		/// destroys the entity once +82 passes a per-+48 limit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityExplosionVariants_nz1(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 24;
			c.A2 = c.A0;
			a.WriteU32(c.SP + 16, c.RA);
			c.V0 = a.ReadU16(c.A2 + 44);
			if (c.V0 != 0)
			{
				c.A0 = 0x0C000000;
				c.V0 = a.ReadU16(c.A2 + 82);
				c.A0 = a.ReadU32(c.A2 + 12);
				c.V0 = c.V0 + 1;
				a.WriteU16((c.A2 + 82), (ushort)c.V0);
				c.V0 = a.ReadU32(c.A2 + 4);
				c.V1 = a.ReadU16(c.A2 + 82);
				// The 32-bit word at +4 overlaps the +6 halfword the spawner set as y, so
				// subtracting the +12 velocity moves the entity every call.
				c.V0 = c.V0 - c.A0;
				c.V1 = c.V1 & 1;
				// +86 advances only when the new +82 is even (2, 4, 6…), which is half the rate of
				// +82.
				if (c.V1 != 0)
				{
					a.WriteU32((c.A2 + 4), c.V0);
				}
				else
				{
					a.WriteU32((c.A2 + 4), c.V0);
					c.V0 = a.ReadU16(c.A2 + 86);
					c.V0 = c.V0 + 1;
					a.WriteU16((c.A2 + 86), (ushort)c.V0);
				}
				c.V0 = a.ReadU16(c.A2 + 48);
				c.V1 = (uint)(short)a.ReadU16(c.A2 + 82);
				c.V0 = c.V0 << 1;
				c.At = 0x80180000;
				c.At = c.At + c.V0;
				// The limit is the halfword at 0x80180000 + 7364 + 2*(+48), compared signed. With
				// a limit of 20 the entity survives through count 20 and is destroyed at 21.
				c.V0 = a.ReadU16((c.At + 7364));
				c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
				if (c.V0 != 0)
				{
					c.A0 = c.A2;
					c.RA = 0x801B3E34;
					DestroyEntity_nz1(c, m);
				}
			}
			else
			{
				c.A0 = 0x0C000000;
				c.A0 = c.A0 | 0x2000;
				c.V0 = a.ReadU8(c.A2 + 148);
				c.V1 = a.ReadU16(c.A2 + 44);
				c.V0 = c.V0 << 2;
				c.At = 0x80180000;
				c.At = c.At + c.V0;
				// +12 is the word at 0x80180000 + 7336 + 4*(+148), so the spawner's base index
				// selects the velocity.
				c.A1 = a.ReadU32((c.At + 7336));
				c.V1 = c.V1 + 1;
				a.WriteU32((c.A2 + 52), c.A0);
				c.A0 = a.ReadU16(c.A2 + 48);
				c.V0 = 0x8195;
				a.WriteU16((c.A2 + 22), (ushort)c.V0);
				c.V0 = 2;
				a.WriteU16((c.A2 + 84), (ushort)c.V0);
				a.WriteU32((c.A2 + 12), c.A1);
				c.At = 0x80180000;
				c.At = c.At + c.A0;
				// The starting +86 is a byte from 0x80180000 + 7360 indexed by +48 unscaled,
				// unlike the halfword and word tables.
				c.A0 = a.ReadU8((c.At + 7360));
				c.V0 = 16;
				a.WriteU8((c.A2 + 24), (byte)c.V0);
				// +44 becomes 1, so the next call takes the update branch; +82 is not reset here,
				// so the lifetime count continues from whatever it already held.
				a.WriteU16((c.A2 + 44), (ushort)c.V1);
				a.WriteU16((c.A2 + 86), (ushort)c.A0);
			}
			c.RA = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		/// <summary>
		/// Update for a puff from EntityGreyPuffSpawner_nz1, with the same structure as
		/// EntityExplosionVariants_nz1, but the lifetime is fixed and the init tables are indexed
		/// by the loop index in +48.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityGreyPuff_nz1(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 24;
			c.A1 = c.A0;
			a.WriteU32(c.SP + 16, c.RA);
			c.V0 = a.ReadU16(c.A1 + 44);
			if (c.V0 != 0)
			{
				c.V0 = 0x0C000000;
				c.V0 = a.ReadU16(c.A1 + 82);
				c.A0 = a.ReadU32(c.A1 + 12);
				c.V0 = c.V0 + 1;
				a.WriteU16((c.A1 + 82), (ushort)c.V0);
				c.V0 = a.ReadU32(c.A1 + 4);
				c.V1 = a.ReadU16(c.A1 + 82);
				c.V0 = c.V0 - c.A0;
				c.V1 = c.V1 & 1;
				if (c.V1 != 0)
				{
					a.WriteU32((c.A1 + 4), c.V0);
				}
				else
				{
					a.WriteU32((c.A1 + 4), c.V0);
					c.V0 = a.ReadU16(c.A1 + 86);
					c.V0 = c.V0 + 1;
					a.WriteU16((c.A1 + 86), (ushort)c.V0);
				}
				c.V0 = (uint)(short)a.ReadU16(c.A1 + 82);
				// The entity is destroyed once +82 reaches 37 or more; a puff whose +82 starts at
				// 0 survives 36 updates and is destroyed on the 37th.
				c.V0 = ((int)c.V0 < 37) ? 1u : 0;
				if (c.V0 == 0)
				{
					c.A0 = c.A1;
					c.RA = 0x801B3F28;
					DestroyEntity_nz1(c, m);
				}
			}
			else
			{
				c.V0 = 0x0C000000;
				c.V0 = c.V0 | 0x2000;
				a.WriteU32((c.A1 + 52), c.V0);
				c.V0 = 0x8195;
				a.WriteU16((c.A1 + 22), (ushort)c.V0);
				c.V0 = 5;
				a.WriteU16((c.A1 + 84), (ushort)c.V0);
				c.V0 = 1;
				a.WriteU16((c.A1 + 86), (ushort)c.V0);
				c.V0 = 0x10;
				a.WriteU8((c.A1 + 24), (byte)c.V0);
				c.V0 = a.ReadU16(c.A1 + 48);
				c.V1 = 3;
				a.WriteU8((c.A1 + 25), (byte)c.V1);
				c.V1 = a.ReadU16(c.A1 + 48);
				c.V0 = c.V0 << 1;
				c.At = 0x80180000;
				c.At = c.At + c.V0;
				// +26/+28 take the halfword at 0x80180000 + 7296 + 2*(+48), and +12 takes the word
				// at 0x80180000 + 7312 + 4*(+48); puff 1 reads offsets 7298 and 7316.
				c.V0 = a.ReadU16((c.At + 7296));
				c.V1 = c.V1 << 2;
				a.WriteU16((c.A1 + 26), (ushort)c.V0);
				a.WriteU16((c.A1 + 28), (ushort)c.V0);
				c.V0 = a.ReadU16(c.A1 + 44);
				c.At = 0x80180000;
				c.At = c.At + c.V1;
				c.V1 = a.ReadU32((c.At + 7312));
				c.V0 = c.V0 + 1;
				a.WriteU16((c.A1 + 44), (ushort)c.V0);
				a.WriteU32((c.A1 + 12), c.V1);
			}
			c.RA = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		/// <summary>
		/// Entity in A0 with two steps. Step 0 initialises it and attaches a record chain; step 1
		/// refreshes the first record from the entity and destroys the entity once its y falls
		/// below that record's +22. Any other +44 value does nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityOlroxDrool_nz1(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 56;
			a.WriteU32(c.SP + 44, c.S1);
			c.S1 = c.A0;
			a.WriteU32(c.SP + 48, c.RA);
			a.WriteU32(c.SP + 40, c.S0);
			c.V1 = a.ReadU16(c.S1 + 44);
			if (c.V1 == 0)
			{
				c.V0 = 1;
				c.A0 = 0x80180B40;
				c.RA = 0x801B3F7C;
				InitializeEntity_nz1(c, m);
				c.A0 = 0x00000002;
				c.V0 = 0x80040000;
				c.V0 = a.ReadU32(c.V0 - 14408);
				c.A1 = 0x00000001;
				c.RA = 0x801B3F94;
				// The routine whose address is stored at 0x80040000 - 14408 is called with A0 2
				// and A1 1. Its result is read as a signed 16-bit index, and -1 ends setup with no
				// records attached.
				Dispatch.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = 0xFFFFFFFF;
				if (c.A0 == c.V0)
				{
					c.V0 = c.A0 << 1;
				}
				else
				{
					// These shifts and adds give index*52 (2i, 3i, 12i, 13i, 52i), so index 2
					// gives record address 0x80086FEC + 104 = 0x80087054.
					c.V0 = c.A0 << 1;
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V1 = 0x80086FEC;
					c.S0 = c.V0 + c.V1;
					c.V0 = a.ReadU32(c.S1 + 52);
					c.V1 = 0x00800000;
					// +100 keeps the index for the call made at destruction, and +124 keeps the
					// first record address.
					a.WriteU32((c.S1 + 100), c.A0);
					a.WriteU16((c.S1 + 60), (ushort)0);
					a.WriteU32((c.S1 + 124), c.S0);
					c.V0 = c.V0 | c.V1;
					if (c.S0 == 0)
					{
						a.WriteU32((c.S1 + 52), c.V0);
					}
					else
					{
						a.WriteU32((c.S1 + 52), c.V0);
						c.A0 = 0x00000040;
						c.A2 = 0x000000FF;
						c.A1 = 0x00000010;
						// Follows the chain through the word at offset 0 of each record until it
						// reads 0. Every record is placed at the entity's x (+8, +20) and y (+10,
						// +22), gets its byte fields set, and has 0x37 ORed into +50.
						do
						{
							ZalriVel.Runtime.Interrupts.Poll(c, m);
							c.V0 = a.ReadU16(c.S1 + 2);
							a.WriteU16((c.S0 + 20), (ushort)c.V0);
							a.WriteU16((c.S0 + 8), (ushort)c.V0);
							c.V0 = a.ReadU16(c.S1 + 6);
							a.WriteU8((c.S0 + 4), (byte)c.A0);
							a.WriteU8((c.S0 + 16), (byte)0);
							a.WriteU8((c.S0 + 5), (byte)c.A0);
							a.WriteU8((c.S0 + 17), (byte)0);
							a.WriteU8((c.S0 + 6), (byte)c.A2);
							a.WriteU8((c.S0 + 18), (byte)c.A1);
							a.WriteU16((c.S0 + 22), (ushort)c.V0);
							a.WriteU16((c.S0 + 10), (ushort)c.V0);
							c.V0 = a.ReadU16(c.S0 + 50);
							c.V1 = a.ReadU16(c.S1 + 36);
							c.V0 = c.V0 | 0x0037;
							c.V1 = c.V1 + 1;
							a.WriteU16((c.S0 + 50), (ushort)c.V0);
							a.WriteU16((c.S0 + 38), (ushort)c.V1);
							c.S0 = a.ReadU32(c.S0);
						} while (c.S0 != 0);
					}
				}
			}
			else
			{
				c.V0 = 1;
				if (c.V1 == c.V0)
				{
					c.S0 = a.ReadU32(c.S1 + 124);
					c.A0 = 0x80181CCC;
					c.A1 = 0;
					c.RA = 0x801B4068;
					// The check at 0x801B393C receives 0x80181CCC and 0, and only the low byte of
					// its result is used.
					Dispatch.Call(c, m, 0x801B393C);
					c.V0 = c.V0 & 0xFF;
					if (c.V0 != 0)
					{
						c.V0 = a.ReadU16(c.S0 + 22);
						c.V0 = c.V0 + 2;
						a.WriteU16((c.S0 + 22), (ushort)c.V0);
						c.V0 = a.ReadU16(c.S1 + 46);
						// +46 serves as a once-only latch, so the explosion is spawned on the
						// first successful check only.
						if (c.V0 != 0)
						{
							c.A0 = c.S1;
						}
						else
						{
							c.A0 = c.S1;
							c.A1 = 1;
							c.V0 = 3;
							c.A2 = 2;
							c.A3 = 0;
							a.WriteU32((c.SP + 16), 0);
							a.WriteU32((c.SP + 20), c.V0);
							a.WriteU32((c.SP + 24), 0);
							c.RA = 0x801B40B4;
							// Spawner arguments: count 1, A2 2 written to the child's +48, no x or
							// y offset, base index 3 and step 0.
							EntityExplosionVariantsSpawner_nz1(c, m);
							c.V0 = 1;
							a.WriteU16((c.S1 + 46), (ushort)c.V0);
						}
					}
					else
					{
						c.V0 = a.ReadU32(c.S1 + 12);
						c.V1 = a.ReadU32(c.S1 + 4);
						// Without a successful check, +12 grows by 1024 before being added to the
						// +4 word; starting from 0 the added amounts are 1024, 2048, 3072…
						c.V0 = c.V0 + 1024;
						c.V1 = c.V1 + c.V0;
						a.WriteU32((c.S1 + 12), c.V0);
						a.WriteU32((c.S1 + 4), c.V1);
						c.V0 = (uint)(short)a.ReadU16(c.S0 + 10);
						c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
						c.A0 = c.V0;
						c.V0 = c.V0 - c.V1;
						c.V0 = ((int)c.V0 < 9) ? 1u : 0;
						// Caps the gap between record +10 and +22 at 8: with +10 100 and +22 80
						// the gap of 20 is at least 9, so +22 becomes 92.
						if (c.V0 != 0)
						{
							c.V0 = c.A0 - 8;
						}
						else
						{
							c.V0 = c.A0 - 8;
							a.WriteU16((c.S0 + 22), (ushort)c.V0);
						}
					}
					// The gap check above used the previous +10; only here are the first record's
					// x and y refreshed from the entity.
					c.V0 = a.ReadU16(c.S1 + 2);
					c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
					a.WriteU16((c.S0 + 8), (ushort)c.V0);
					c.V0 = a.ReadU16(c.S1 + 2);
					a.WriteU16((c.S0 + 20), (ushort)c.V0);
					c.V0 = a.ReadU16(c.S1 + 6);
					a.WriteU16((c.S0 + 10), (ushort)c.V0);
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
					// Once the entity's signed y is below +22, the routine stored at 0x80040000 -
					// 14412 gets the index saved in +100, and then the entity is destroyed.
					if (c.V0 != 0)
					{
						c.A0 = a.ReadU32(c.S1 + 100);
						c.V0 = 0x80040000;
						c.V0 = a.ReadU32(c.V0 - 14412);
						c.RA = 0x801B4148;
						Dispatch.Call(c, m, c.V0);
						c.A0 = c.S1;
						c.RA = 0x801B4150;
						DestroyEntity_nz1(c, m);
					}
				}
			}
			c.RA = a.ReadU32(c.SP + 48);
			c.S1 = a.ReadU32(c.SP + 44);
			c.S0 = a.ReadU32(c.SP + 40);
			c.SP = c.SP + 56;
		}

		/// <summary>
		/// Calls FallEntity_nz1 on A0, then moves the entity held in the global pointer at
		/// 0x80070000 - 15432 by its velocities. If it is not moving up, a hit is probed at its
		/// position plus the two halfwords A0 points to. V0 is 1 only after a hit whose halved
		/// rebound is small, and 0 otherwise.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc5_nz1(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 64;
			a.WriteU32(c.SP + 56, c.S0);
			a.WriteU32(c.SP + 60, c.RA);
			c.S0 = c.A0;
			c.RA = 0x801B417C;
			FallEntity_nz1(c, m);
			c.A1 = 0x80070000;
			c.A1 = a.ReadU32((c.A1 - 15432));
			c.V0 = a.ReadU32(c.A1);
			c.V1 = a.ReadU32(c.A1 + 8);
			c.V0 = c.V0 + c.V1;
			// +8 and +12 are added to the 32-bit words at +0 and +4, which overlap the +2 and +6
			// position halfwords.
			a.WriteU32((c.A1), c.V0);
			c.V0 = a.ReadU32(c.A1 + 4);
			c.V1 = a.ReadU32(c.A1 + 12);
			c.A0 = a.ReadU32(c.A1 + 12);
			c.V0 = c.V0 + c.V1;
			// A negative +12 velocity skips the probe and returns 0.
			if ((int)c.A0 < 0)
			{
				a.WriteU32((c.A1 + 4), c.V0);
				c.V0 = 0;
			}
			else
			{
				a.WriteU32((c.A1 + 4), c.V0);
				c.A2 = c.SP + 16;
				c.A3 = 0;
				c.A0 = a.ReadU16(c.A1 + 2);
				c.A1 = a.ReadU16(c.A1 + 6);
				c.V0 = a.ReadU16(c.S0);
				c.V1 = a.ReadU16(c.S0 + 2);
				c.A0 = c.A0 + c.V0;
				c.A1 = c.A1 + c.V1;
				c.A0 = c.A0 << 16;
				c.A1 = c.A1 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.V0 = 0x80040000;
				c.V0 = a.ReadU32(c.V0 - 14404);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 0x801B41F4;
				// The probe stored at 0x80040000 - 14404 gets the sign-extended x and y plus a
				// buffer at SP+16. Bit 0 of the buffer's first word marks a hit, and the halfword
				// at SP+40 is added to y.
				Dispatch.Call(c, m, c.V0);
				c.V0 = a.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 0x00000001;
				if (c.V0 == 0)
				{
					c.V0 = 0;
				}
				else
				{
					c.V0 = 0;
					c.A0 = 0x80070000;
					// A1 was reused for the probe arguments, so the entity pointer is read from
					// the global again.
					c.A0 = a.ReadU32((c.A0 - 15432));
					c.A1 = a.ReadU16(c.SP + 40);
					c.V0 = a.ReadU16(c.A0 + 6);
					c.V1 = a.ReadU32(c.A0 + 12);
					c.V0 = c.V0 + c.A1;
					// Negates and halves +12 with rounding toward zero: adding the sign bit before
					// the arithmetic shift turns -5 into -2 instead of -3.
					c.V1 = 0 - c.V1;
					a.WriteU16((c.A0 + 6), (ushort)c.V0);
					c.V0 = c.V1 >> 31;
					c.V1 = c.V1 + c.V0;
					c.V1 = (uint)((int)c.V1 >> 1);
					c.V0 = 0xFFFF0000;
					// Returns 1 when the new velocity is above -65536: a +12 of 0x18000 becomes
					// -0xC000 and returns 1, while 0x30000 becomes -0x18000 and returns 0.
					c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0;
					if (c.V0 == 0)
					{
						a.WriteU32((c.A0 + 12), c.V1);
						c.V0 = 0;
					}
					else
					{
						a.WriteU32((c.A0 + 12), c.V1);
						c.V0 = 1;
					}
				}
			}
			c.RA = a.ReadU32(c.SP + 60);
			c.S0 = a.ReadU32(c.SP + 56);
			c.SP = c.SP + 64;
		}
	}
}
