/*
 * Two per-call update routines for an entity record passed in A0, each branching on the halfword
 * step at offset 44. The spear copies three halfwords from the record at negative offsets and
 * fills offsets 16, 18, 70 and 71 from a table entry. Once that byte at S0-54 is nonzero it moves
 * to step 2, where it sets velocities, moves and plays a sound periodically. The projectile spawns
 * a replacement and destroys itself when bit 256 at offset 52 is set; otherwise it initializes,
 * animates and then moves. Both keep callee registers on the stack and restore them at their
 * single exit label.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
namespace Recompiled {
	public static partial class SoTN_np3 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntitySlograSpear_np3(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// S0 and RA are saved here and restored at L2; every path ends there because there is
			// no other return.
			c.SP -= 24;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 20, c.RA);
			c.V1 = mem.ReadU16(c.S0 + 44);
			c.A0 = 1;
			// Step 0 initializes and then copies, step 1 only copies, step 2 jumps to L0 with A0
			// still 1, and any other step exits.
			if (c.V1 == c.A0) {
				c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
			}
			else {
				c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
				if (c.V0 != 0) {
					if (c.V1 != 0) {
						goto L2;
					}
				}
				else {
					c.V0 = 2;
					if (c.V1 != c.V0) {
						goto L2;
					}
					goto L0;
				}
				c.A0 = 0x80180000;
				c.A0 += 2896;
				c.RA = 0x801B7648;
				InitializeEntity_np3(c, m);
			}
			c.V0 = mem.ReadU16(c.S0 - 168);
			c.V1 = mem.ReadU16(c.S0 - 186);
			c.A0 = mem.ReadU16(c.S0 - 182);
			// The signed halfword indexes a byte table, and that byte times 4 selects a 4-byte
			// entry in a second table.
			c.A1 = (uint)(short)mem.ReadU16(c.S0 - 102);
			mem.WriteU16(c.S0 + 20, (ushort)c.V0);
			mem.WriteU16(c.S0 + 2, (ushort)c.V1);
			mem.WriteU16(c.S0 + 6, (ushort)c.A0);
			c.At = 0x80180000;
			c.At += c.A1;
			c.V0 = mem.ReadU8(c.At + 5260);
			c.V1 = 0x80180000;
			c.V1 += 5204;
			c.V0 <<= 2;
			c.V1 = c.V0 + c.V1;
			c.V0 = mem.ReadU8(c.V1);
			c.V1 += 1;
			// Shifting left 24 and then arithmetically right 24 sign-extends the byte, so 0xFE is
			// stored as -2.
			c.V0 <<= 24;
			c.V0 = (uint)((int)c.V0 >> 24);
			mem.WriteU16(c.S0 + 16, (ushort)c.V0);
			c.V0 = mem.ReadU8(c.V1);
			c.V1 += 1;
			c.V0 <<= 24;
			c.V0 = (uint)((int)c.V0 >> 24);
			mem.WriteU16(c.S0 + 18, (ushort)c.V0);
			c.V0 = mem.ReadU8(c.V1);
			mem.WriteU8(c.S0 + 70, (byte)c.V0);
			c.V0 = mem.ReadU8(c.V1 + 1);
			c.V1 = mem.ReadU8(c.S0 - 54);
			// Offset 71 is written on both paths, but the step only advances to 2 when the byte at
			// S0-54 is nonzero; otherwise step 1 repeats next call.
			if (c.V1 == 0) {
				mem.WriteU8(c.S0 + 71, (byte)c.V0);
				goto L2;
			}
			mem.WriteU8(c.S0 + 71, (byte)c.V0);
			c.V0 = mem.ReadU16(c.S0 + 44);
			c.V0 += 1;
			mem.WriteU16(c.S0 + 44, (ushort)c.V0);
			goto L2;
		L0:
			c.V0 = mem.ReadU16(c.S0 + 46);
			// Substep 0 runs a one-time setup and becomes 1, substep 1 only moves, and any other
			// value exits.
			if (c.V0 != 0) {
				if (c.V0 != c.A0) {
					goto L2;
				}
			}
			else {
				c.V1 = mem.ReadU16(c.S0 + 20);
				c.V0 = 4;
				mem.WriteU8(c.S0 + 25, (byte)c.V0);
				// A zero at offset 20 gives 0x24000 at offset 8; a nonzero value gives 0xFFFDC000,
				// its negation.
				if (c.V1 == 0) {
					mem.WriteU16(c.S0 + 60, 0);
				}
				else {
					mem.WriteU16(c.S0 + 60, 0);
					c.V0 = 0xFFFD0000;
					c.V0 |= 0xC000;
					goto L1;
				}
				c.V0 = 0x00020000;
				c.V0 |= 0x4000;
			L1:
				mem.WriteU32(c.S0 + 8, c.V0);
				c.V0 = 0xFFFC0000;
				mem.WriteU32(c.S0 + 12, c.V0);
				c.V0 = 0x00000023;
				c.A0 = mem.ReadU16(c.S0 + 46);
				c.V1 = 0x80000000;
				mem.WriteU16(c.S0 + 86, (ushort)c.V0);
				c.V0 = mem.ReadU32(c.S0 + 52);
				c.A0 += 1;
				// This ORs in the top bit and keeps the other bits.
				c.V0 |= c.V1;
				mem.WriteU32(c.S0 + 52, c.V0);
				mem.WriteU16(c.S0 + 46, (ushort)c.A0);
			}
			c.RA = 0x801B775C;
			MoveEntity_np3(c, m);
			c.V0 = mem.ReadU32(c.S0 + 12);
			c.V1 = mem.ReadU16(c.S0 + 30);
			// 10240 is added to the word at offset 12 after every move, whichever branch stores
			// it.
			c.V0 += 10240;
			c.V1 += 128;
			mem.WriteU16(c.S0 + 30, (ushort)c.V1);
			// The counter grows by 128 per call, so its low 12 bits reach zero every 32 calls, and
			// that is when sound 1573 plays.
			c.V1 &= 4095;
			if (c.V1 != 0) {
				mem.WriteU32(c.S0 + 12, c.V0);
			}
			else {
				mem.WriteU32(c.S0 + 12, c.V0);
				c.A0 = 1573;
				c.RA = 0x801B7784;
				PlaySfxPositional_np3(c, m);
			}
		L2:
			c.RA = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP += 24;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntitySlograSpearProjectile_np3(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP -= 32;
			mem.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 24, c.RA);
			mem.WriteU32(c.SP + 16, c.S0);
			c.V0 = mem.ReadU32(c.S1 + 52);
			c.V0 &= 256;
			// When bit 256 is set, this entity is destroyed whether or not the allocation
			// succeeds; a new entity only gets halfword 48 set to 1.
			if (c.V0 == 0) {
				c.V0 = 1;
			}
			else {
				c.V0 = 1;
				c.A0 = 0x80080000;
				c.A0 -= 10152;
				c.A1 = c.A0 + 6016;
				c.RA = 0x801B77D0;
				AllocEntity_np3(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 2;
				}
				else {
					c.A0 = 2;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801B77E8;
					CreateEntityFromEntity_np3(c, m);
					c.V0 = 1;
					mem.WriteU16(c.S0 + 48, (ushort)c.V0);
				}
				c.A0 = c.S1;
				c.RA = 0x801B77F8;
				DestroyEntity_np3(c, m);
				goto L1;
			}
			c.V1 = mem.ReadU16(c.S1 + 44);
			// The step dispatch is the same as the spear's.
			if (c.V1 == c.V0) {
				c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
			}
			else {
				c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
				if (c.V0 != 0) {
					if (c.V1 != 0) {
						goto L1;
					}
				}
				else {
					c.V0 = 2;
					if (c.V1 != c.V0) {
						goto L1;
					}
					goto L0;
				}
				c.A0 = 0x80180000;
				c.A0 += 2908;
				c.RA = 0x801B784C;
				InitializeEntity_np3(c, m);
				c.V0 = mem.ReadU16(c.S1 + 20);
				// Offset 8 gets 0x40000 when offset 20 is nonzero, and its negation 0xFFFC0000
				// when it is zero.
				if (c.V0 != 0) {
					c.V0 = 0x00040000;
				}
				else {
					c.V0 = 0x00040000;
					c.V0 = 0xFFFC0000;
				}
				mem.WriteU32(c.S1 + 8, c.V0);
			}
			c.A0 = 0x80180000;
			c.A0 += 5076;
			c.A1 = c.S1;
			c.RA = 0x801B7874;
			AnimateEntity_np3(c, m);
			// Only a zero result from AnimateEntity_np3 leads to SetStep_np3 with 2.
			if (c.V0 != 0) {
				goto L1;
			}
			c.A0 = 2;
			c.RA = 0x801B7884;
			SetStep_np3(c, m);
			goto L1;
		L0:
			c.RA = 0x801B7894;
			MoveEntity_np3(c, m);
			c.A0 = 0x80180000;
			c.A0 += 5092;
			c.A1 = c.S1;
			c.RA = 0x801B78A4;
			AnimateEntity_np3(c, m);
		L1:
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP += 32;
		}
	}
}
