/*
 * Three handlers work on the entity whose address arrives in A0, and each saves its callee-saved
 * registers and RA in a stack frame that L_Return restores on every exit. The first two branch on
 * the halfword at 0x2C: 0 runs setup, 1 runs a per-call update, and any other value returns at
 * once; neither writes 0x2C itself. Both setups get an index n from a routine called through a
 * pointer read from memory, then use n to address 52-byte records at 0x80080000 + 52*n, which
 * their updates rewrite. The first steers toward the structure at 0x800733D8 and rebuilds four x/y
 * points in one record on each update. The second fills twelve consecutive records once and then
 * moves them on each update until a countdown ends, while the third copies a 20-byte table entry
 * chosen by the halfword at 0x30 and animates on every call.
 */
#pragma warning disable 1591, 219

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
	public static partial class SoTN_rbo4 {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RBO4_EntitySoulStealOrb(CpuContext c, IMemory m) {
			// The explicit cast throws if an IMemory other than PSMemory is passed.
			PSMemory mem = (PSMemory)m;
			c.SP = (c.SP - 0x20u);
			mem.WriteU32(c.SP + 0x14u, c.S1);
			// S1 keeps the entity address for the whole method, since A0 is reused for call
			// arguments.
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 0x18u, c.RA);
			mem.WriteU32(c.SP + 0x10u, c.S0);
			// A state of 1 jumps to L_Update with V1 = 0x10 as the tick target; any value other
			// than 0 or 1 exits untouched.
			c.V1 = mem.ReadU16(c.S1 + 0x2C);
			if (c.V1 == 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				if (c.V1 == c.V0) {
					c.V1 = 0x10u;
					goto L_Update;
				}
				c.V1 = 0x10u;
				goto L_Return;
			}
			// Calls through the word at 0x8003C7B8 with A0 = 4 and A1 = 1; the low 16 bits of the
			// result are sign-extended into S0, so 0xFFFF becomes -1 and the entity is destroyed
			// instead of set up.
			c.A0 = 0x4u;
			c.V0 = 0x80040000u;
			c.V0 = mem.ReadU32(c.V0 - 0x3848);
			c.A1 = 0x1u;
			c.RA = 0x801A3274u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.S0 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xFFFFFFFFu;
			if (c.S0 == c.V0) {
				goto L_Destroy;
			}
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0x46C;
			c.RA = 0x801A3298u;
			RBO4_InitializeEntity(c, m);
			c.A0 = c.S1;
			c.A1 = 0x80070000u;
			c.A1 = c.A1 + 0x33D8;
			// Computes n * 52 by shifts and adds: 2n + n = 3n, shifted gives 12n, plus n gives
			// 13n, shifted gives 52n, so n = 2 gives 104 (0x68); the halfword 0x701E into that
			// record is set to 8 here.
			c.V0 = c.S0 << 1;
			c.V0 = c.V0 + c.S0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.S0;
			c.V0 = c.V0 << 2;
			c.V1 = 0x8u;
			c.At = 0x80080000u;
			c.At = c.At + c.V0;
			mem.WriteU16(c.At + 0x701E, (ushort)(c.V1 & 0xFFFF));
			c.V0 = mem.ReadU32(c.S1 + 0x34);
			c.V1 = 0x800000u;
			// Offset 0x64 keeps n so the update can find the same record again.
			mem.WriteU32(c.S1 + 0x64, c.S0);
			mem.WriteU16(c.S1 + 0x54, (ushort)(0u & 0xFFFF));
			c.V0 = c.V0 | c.V1;
			mem.WriteU32(c.S1 + 0x34, c.V0);
			c.RA = 0x801A32E4u;
			// A0 and A1 still hold this entity and 0x800733D8, because the lines in between touch
			// only V0, V1 and At.
			RBO4_GetAngleBetweenEntities(c, m);
			c.S0 = c.V0;
			// A2 becomes 1 when this entity's signed 0x6 is below 0x71, and V1 becomes 1 when its
			// signed 0x2 is below the halfword at the same offset of the structure at 0x800733D8.
			c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x6);
			c.A0 = 0x80070000u;
			c.A0 = (uint)(short)mem.ReadU16(c.A0 + 0x33DA);
			c.A2 = (((int)c.V1 < (int)0x71u) ? 1u : 0u);
			c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x2);
			c.V1 = (((int)c.V1 < (int)c.A0) ? 1u : 0u);
			// A1 ends as 1 when both comparisons agree (both true or both false) and 0 when they
			// differ; the first assignment in the else branch is overwritten.
			if (c.V1 == 0u) {
				c.A1 = c.A2 ^ 1;
			} else {
				c.A1 = c.A2 ^ 1;
				c.A1 = c.A2;
			}
			c.V0 = c.A1 & 0xFFFF;
			// A random index 0..7 picks one of eight halfwords from the table at 0x8018126C, for
			// example 5 reads offset 10; it is subtracted from the angle when A1 is set and added
			// otherwise.
			if (c.V0 != 0u) {
				c.RA = 0x801A3324u;
				Random_rbo4(c, m);
				c.V0 = c.V0 & 0x7u;
				c.V0 = c.V0 << 1;
				c.At = 0x80180000u;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU16(c.At + 0x126C);
				c.V0 = c.S0 - c.V0;
			} else {
				c.RA = 0x801A3348u;
				Random_rbo4(c, m);
				c.V0 = c.V0 & 0x7u;
				c.V0 = c.V0 << 1;
				c.At = 0x80180000u;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU16(c.At + 0x126C);
				c.V0 = c.V0 + c.S0;
			}
			// Offset 0x7C holds the heading, 0x80 the speed starting at 0x400 and 0x7E the turn
			// limit starting at 0, while 0x3C stays clear until the tick count reaches 16.
			mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 0x400u;
			mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0 & 0xFFFF));
			mem.WriteU16(c.S1 + 0x7E, (ushort)(0u & 0xFFFF));
			mem.WriteU16(c.S1 + 0x3C, (ushort)(0u & 0xFFFF));
			goto L_Return;
		L_Update:;
			// Offset 0x82 counts update calls, and 0x3C is set to 1 only on the call where its
			// sign-extended value equals V1 (16).
			c.V0 = mem.ReadU16(c.S1 + 0x82);
			c.V0 = c.V0 + 1u;
			mem.WriteU16(c.S1 + 0x82, (ushort)(c.V0 & 0xFFFF));
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			if (c.V0 != c.V1) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				mem.WriteU16(c.S1 + 0x3C, (ushort)(c.V0 & 0xFFFF));
			}
			// A nonzero byte 0x48 destroys the entity on this call; before that, the halfword at
			// 0x80072F76 is set to 1 and 0x80072F78 to 8, but only if the first was still 0.
			c.V0 = mem.ReadU8(c.S1 + 0x48);
			if (c.V0 == 0u) {
				goto L_Move;
			}
			c.V1 = 0x80070000u;
			c.V1 = c.V1 + 0x2F76;
			c.V0 = mem.ReadU16(c.V1);
			if (c.V0 != 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				mem.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
				c.V0 = 0x8u;
				c.At = 0x80070000u;
				mem.WriteU16(c.At + 0x2F78, (ushort)(c.V0 & 0xFFFF));
			}
		// Reached from setup when the index call returned -1, and from the update when byte 0x48
		// was set.
		L_Destroy:;
			c.A0 = c.S1;
			c.RA = 0x801A33E0u;
			DestroyEntity_rbo4(c, m);
			goto L_Return;
		L_Move:;
			// While signed 0x1A is below 0x100, 0x1C grows by 0x10 and 0x1A takes the new 0x1C
			// value, not its own value plus 0x10.
			c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x1A);
			c.V0 = (((int)c.V0 < (int)0x100u) ? 1u : 0u);
			if (c.V0 != 0u) {
				c.V0 = mem.ReadU16(c.S1 + 0x1C);
				c.V0 = c.V0 + 0x10u;
				mem.WriteU16(c.S1 + 0x1C, (ushort)(c.V0 & 0xFFFF));
				mem.WriteU16(c.S1 + 0x1A, (ushort)(c.V0 & 0xFFFF));
			}
			// The turn limit 0x7E grows by 2 up to 0x200 and the speed 0x80 by 4 up to 0x800; from
			// their setup values of 0 and 0x400, both reach their caps after 256 updates.
			c.V0 = mem.ReadU16(c.S1 + 0x7E);
			c.V0 = ((c.V0 < 0x200u) ? 1u : 0u);
			if (c.V0 != 0u) {
				c.V0 = mem.ReadU16(c.S1 + 0x7E);
				c.V0 = c.V0 + 0x2u;
				mem.WriteU16(c.S1 + 0x7E, (ushort)(c.V0 & 0xFFFF));
			}
			c.V0 = mem.ReadU16(c.S1 + 0x80);
			c.V0 = ((c.V0 < 0x800u) ? 1u : 0u);
			if (c.V0 != 0u) {
				c.V0 = mem.ReadU16(c.S1 + 0x80);
				c.V0 = c.V0 + 0x4u;
				mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0 & 0xFFFF));
			}
			c.A1 = 0x80070000u;
			c.A1 = c.A1 + 0x33D8;
			c.A0 = c.S1;
			c.RA = 0x801A3468u;
			// The angle to 0x800733D8 is the target; RBO4_GetNormalizedAngle gets the limit in A0,
			// the current heading in A1 and the target in A2, and its result becomes the new 0x7C
			// and, with the speed, the arguments to RBO4_UnkEntityFunc0.
			RBO4_GetAngleBetweenEntities(c, m);
			c.A0 = mem.ReadU16(c.S1 + 0x7E);
			c.A1 = mem.ReadU16(c.S1 + 0x7C);
			c.A2 = c.V0 & 0xFFFF;
			c.RA = 0x801A3478u;
			RBO4_GetNormalizedAngle(c, m);
			c.A1 = mem.ReadU16(c.S1 + 0x80);
			c.A0 = c.V0 & 0xFFFF;
			mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
			c.RA = 0x801A3488u;
			RBO4_UnkEntityFunc0(c, m);
			c.A0 = c.S1;
			c.RA = 0x801A3490u;
			func_8019C5D8(c, m);
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0x12DC;
			// S0 = 0x80086FEC + 52n lies 0x32 bytes below the halfword that setup set to 8, so the
			// write to S0 + 0x32 below clears that same halfword.
			c.V1 = mem.ReadU32(c.S1 + 0x64);
			c.A1 = c.S1;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000u;
			c.V1 = c.V1 + 0x6FEC;
			c.S0 = c.V0 + c.V1;
			c.RA = 0x801A34C4u;
			RBO4_AnimateEntity(c, m);
			c.V0 = 0x18u;
			mem.WriteU16(c.S0 + 0x1A, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 0x194u;
			mem.WriteU16(c.S0 + 0xE, (ushort)(c.V0 & 0xFFFF));
			// The entry index comes from the halfword at 0x56, counted from 1: (v*8 - 8) is masked
			// to 16 bits and doubled, giving 16-byte entries in the table at 0x8018127C; for
			// example, v = 3 gives 32.
			c.V0 = mem.ReadU16(c.S1 + 0x56);
			c.V1 = 0x80180000u;
			c.V1 = c.V1 + 0x127C;
			c.V0 = c.V0 << 3;
			c.V0 = c.V0 - 0x8u;
			c.V0 = c.V0 & 0xFFFF;
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 + c.V1;
			// The x/y pairs at 0x8/0xA, 0x14/0x16, 0x20/0x22 and 0x2C/0x2E form a rectangle: left
			// = 0x2 + t0, top = 0x6 + t1, right = left + t2 and bottom = top + t3, where t0..t3
			// are the entry's first four halfwords.
			c.V1 = mem.ReadU16(c.S1 + 0x2);
			c.A0 = mem.ReadU16(c.V0);
			c.V0 = c.V0 + 0x2u;
			c.V1 = c.V1 + c.A0;
			mem.WriteU16(c.S0 + 0x20, (ushort)(c.V1 & 0xFFFF));
			mem.WriteU16(c.S0 + 0x8, (ushort)(c.V1 & 0xFFFF));
			c.V1 = mem.ReadU16(c.S1 + 0x6);
			c.A0 = mem.ReadU16(c.V0);
			c.V0 = c.V0 + 0x2u;
			c.V1 = c.V1 + c.A0;
			mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1 & 0xFFFF));
			mem.WriteU16(c.S0 + 0xA, (ushort)(c.V1 & 0xFFFF));
			c.V1 = mem.ReadU16(c.S0 + 0x8);
			c.A0 = mem.ReadU16(c.V0);
			c.V0 = c.V0 + 0x2u;
			c.V1 = c.V1 + c.A0;
			mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V1 & 0xFFFF));
			mem.WriteU16(c.S0 + 0x14, (ushort)(c.V1 & 0xFFFF));
			c.V1 = mem.ReadU16(c.S0 + 0xA);
			c.A0 = mem.ReadU16(c.V0);
			c.V0 = c.V0 + 0x2u;
			c.V1 = c.V1 + c.A0;
			mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V1 & 0xFFFF));
			mem.WriteU16(c.S0 + 0x22, (ushort)(c.V1 & 0xFFFF));
			// The first byte of each of the next four halfwords fills the byte pair after each
			// point: the first byte of a pair is t4 on left points and t6 on right points, and the
			// second is t5 on top points and t7 on bottom points.
			c.V1 = mem.ReadU8(c.V0);
			c.V0 = c.V0 + 0x2u;
			mem.WriteU8(c.S0 + 0x24, (byte)(c.V1 & 0xFF));
			mem.WriteU8(c.S0 + 0xC, (byte)(c.V1 & 0xFF));
			c.V1 = mem.ReadU8(c.V0);
			c.V0 = c.V0 + 0x2u;
			mem.WriteU8(c.S0 + 0x19, (byte)(c.V1 & 0xFF));
			mem.WriteU8(c.S0 + 0xD, (byte)(c.V1 & 0xFF));
			c.V1 = mem.ReadU8(c.V0);
			mem.WriteU8(c.S0 + 0x30, (byte)(c.V1 & 0xFF));
			mem.WriteU8(c.S0 + 0x18, (byte)(c.V1 & 0xFF));
			c.V0 = mem.ReadU8(c.V0 + 0x2);
			mem.WriteU8(c.S0 + 0x31, (byte)(c.V0 & 0xFF));
			mem.WriteU8(c.S0 + 0x25, (byte)(c.V0 & 0xFF));
			c.V0 = mem.ReadU16(c.S1 + 0x24);
			mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
			mem.WriteU16(c.S0 + 0x32, (ushort)(0u & 0xFFFF));
		L_Return:;
			c.RA = mem.ReadU32(c.SP + 0x18);
			c.S1 = mem.ReadU32(c.SP + 0x14);
			c.S0 = mem.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x20;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RBO4_EntityEnemyBlood(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP = (c.SP - 0x28u);
			mem.WriteU32(c.SP + 0x14u, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 0x24u, c.RA);
			mem.WriteU32(c.SP + 0x20u, c.S4);
			mem.WriteU32(c.SP + 0x1Cu, c.S3);
			mem.WriteU32(c.SP + 0x18u, c.S2);
			mem.WriteU32(c.SP + 0x10u, c.S0);
			// The state dispatch works as in the first method: 0 runs setup, 1 runs the update,
			// and other values return.
			c.V1 = mem.ReadU16(c.S1 + 0x2C);
			if (c.V1 == 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				if (c.V1 != c.V0) {
					goto L_Return;
				}
				goto L_Update;
			}
			// Calls through the word at 0x8003C7E0 with A0 = 0x11 and A1 = 0xC; a sign-extended
			// 16-bit result of -1 destroys the entity.
			c.A0 = 0x11u;
			c.V0 = 0x80040000u;
			c.V0 = mem.ReadU32(c.V0 - 0x3820);
			c.A1 = 0xCu;
			c.RA = 0x801A3614u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.S2 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xFFFFFFFFu;
			if (c.S2 == c.V0) {
				goto L_Destroy;
			}
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0x46C;
			c.S3 = 0x300u;
			c.RA = 0x801A3638u;
			RBO4_InitializeEntity(c, m);
			// S0 = 0x8008701E + 52n, and it advances by 0x34 per particle, so the loop fills
			// records n through n+11 through negative offsets.
			c.A0 = 0x80080000u;
			c.A0 = c.A0 + 0x701E;
			c.V0 = c.S2 << 1;
			c.V0 = c.V0 + c.S2;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.S2;
			mem.WriteU32(c.S1 + 0x64, c.S2);
			c.S2 = 0xCu;
			c.V0 = c.V0 << 2;
			c.S0 = c.V0 + c.A0;
			// S4, the halfword at 0x30, picks the direction: nonzero uses angles of 0xCC0 + S3, an
			// X velocity of 0x14000 and a per-update change of -0x200, while zero uses 0xB40 - S3,
			// -0x14000 and +0x200.
			c.S4 = mem.ReadU16(c.S1 + 0x30);
			// Setting 0x3C to 1 enables the push in the update, 0x7C = 0x30 is the lifetime in
			// update calls, and bytes 0x47 and 0x46 start at 8 and 0.
			c.V0 = 0x1u;
			mem.WriteU16(c.S1 + 0x3C, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 0x30u;
			mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 0x8u;
			mem.WriteU8(c.S1 + 0x47, (byte)(c.V0 & 0xFF));
			c.V0 = 0xC0u;
			mem.WriteU16(c.S1 + 0x24, (ushort)(c.V0 & 0xFFFF));
			c.V0 = mem.ReadU32(c.S1 + 0x34);
			c.V1 = 0x800000u;
			mem.WriteU16(c.S1 + 0x54, (ushort)(0u & 0xFFFF));
			mem.WriteU8(c.S1 + 0x46, (byte)(0u & 0xFF));
			c.V0 = c.V0 | c.V1;
			mem.WriteU32(c.S1 + 0x34, c.V0);
			// Each particle starts at the entity's 0x2/0x6 plus a random offset of -5..2 (value &
			// 7, minus 5), with its fractional words cleared and bytes -0x26 and -0x25 set to 4.
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.RA = 0x801A36A4u;
				Random_rbo4(c, m);
				c.V0 = c.V0 & 0x7u;
				c.V1 = mem.ReadU16(c.S1 + 0x2);
				c.V0 = c.V0 - 0x5u;
				c.V1 = c.V1 + c.V0;
				mem.WriteU16(c.S0 - 0x2A, (ushort)(c.V1 & 0xFFFF));
				c.RA = 0x801A36BCu;
				Random_rbo4(c, m);
				c.V1 = 0x4u;
				c.V0 = c.V0 & 0x7u;
				c.A0 = mem.ReadU16(c.S1 + 0x6);
				c.V0 = c.V0 - 0x5u;
				mem.WriteU32(c.S0 - 0x22, 0u);
				mem.WriteU32(c.S0 - 0x1E, 0u);
				mem.WriteU8(c.S0 - 0x26, (byte)(c.V1 & 0xFF));
				mem.WriteU8(c.S0 - 0x25, (byte)(c.V1 & 0xFF));
				c.A0 = c.A0 + c.V0;
				if (c.S4 == 0u) {
					mem.WriteU16(c.S0 - 0x28, (ushort)(c.A0 & 0xFFFF));
				} else {
					mem.WriteU16(c.S0 - 0x28, (ushort)(c.A0 & 0xFFFF));
					c.RA = 0x801A36F0u;
					Random_rbo4(c, m);
					// S3 starts at 0x300 and drops by 0x40 per particle, so angles run from 0xFC0
					// down to 0xD00 when S4 is set, or from 0x840 up to 0xB00 otherwise; the speed
					// is 0x180 plus a random 0..15 times 16.
					c.A0 = c.S3 + 0xCC0u;
					goto L_Speed;
				}
				c.RA = 0x801A3700u;
				Random_rbo4(c, m);
				c.A0 = 0xB40u;
				c.A0 = c.A0 - c.S3;
			L_Speed:;
				c.V0 = c.V0 & 0xFu;
				c.V0 = c.V0 << 4;
				c.A1 = c.V0 + 0x180;
				c.RA = 0x801A3718u;
				RBO4_UnkEntityFunc0(c, m);
				// The words RBO4_UnkEntityFunc0 leaves at entity 0x8 and 0xC become this
				// particle's velocities at -0x1A and -0x16.
				c.V0 = mem.ReadU32(c.S1 + 0x8);
				mem.WriteU32(c.S0 - 0x1A, c.V0);
				c.V0 = mem.ReadU32(c.S1 + 0xC);
				c.A0 = mem.ReadU32(c.S0 - 0x1A);
				// The acceleration at -0xA is minus the X velocity divided by 64, rounded toward
				// zero by adding 0x3F to negative values first: -100 becomes -37, which shifts to
				// -1 and is stored as 1.
				if ((int)c.A0 >= 0) {
					mem.WriteU32(c.S0 - 0x16, c.V0);
				} else {
					mem.WriteU32(c.S0 - 0x16, c.V0);
					c.A0 = c.A0 + 0x3F;
				}
				// Keeping HI of a multiply by 0x2AAAAAAB, shifting it right by 3 and subtracting
				// the sign bit divides the Y velocity by 48 toward zero: 480 gives HI 80, then 10,
				// and the stored acceleration is 0xC00 minus that.
				c.V0 = 0x2AAA0000u;
				c.V1 = mem.ReadU32(c.S0 - 0x16);
				c.V0 = c.V0 | 0xAAABu;
				long b = (long)(int)c.V1 * (long)(int)c.V0;
				c.LO = (uint)b;
				c.HI = (uint)(b >> 32);
				c.S3 = c.S3 - 0x40;
				c.S2 = c.S2 - 0x1;
				c.V0 = (uint)((int)c.A0 >> 6);
				c.V0 = 0u - c.V0;
				c.V1 = (uint)((int)c.V1 >> 31);
				mem.WriteU32(c.S0 - 0xA, c.V0);
				c.V0 = c.HI;
				c.V0 = (uint)((int)c.V0 >> 3);
				c.V0 = c.V0 - c.V1;
				c.V0 = 0u - c.V0;
				c.V0 = c.V0 + 0xC00;
				mem.WriteU32(c.S0 - 0x6, c.V0);
				c.RA = 0x801A3780u;
				// The step countdown at -0x12 and its reload value at -0x10 both get the same
				// random value of 7..14.
				Random_rbo4(c, m);
				c.V0 = c.V0 & 0x7u;
				c.V0 = c.V0 + 0x7u;
				mem.WriteU16(c.S0 - 0x10, (ushort)(c.V0 & 0xFFFF));
				mem.WriteU16(c.S0 - 0x12, (ushort)(c.V0 & 0xFFFF));
				c.V0 = 0x80u;
				mem.WriteU8(c.S0 - 0x2E, (byte)(c.V0 & 0xFF));
				c.V0 = 0x10u;
				mem.WriteU8(c.S0 - 0x2C, (byte)(c.V0 & 0xFF));
				mem.WriteU8(c.S0 - 0x2D, (byte)(0u & 0xFF));
				c.V1 = mem.ReadU16(c.S1 + 0x24);
				c.V0 = 0x2u;
				mem.WriteU16(c.S0 + 0x0, (ushort)(c.V0 & 0xFFFF));
				// S2 counts down from 12, and S0 is not advanced after the last record.
				if (c.S2 == 0u) {
					mem.WriteU16(c.S0 - 0xC, (ushort)(c.V1 & 0xFFFF));
					break;
				}
				mem.WriteU16(c.S0 - 0xC, (ushort)(c.V1 & 0xFFFF));
				c.S0 = c.S0 + 0x34;
			}
			if (c.S4 == 0u) {
				c.V0 = 0x10000u;
			} else {
				c.V0 = 0x10000u;
				c.V0 = c.V0 | 0x4000u;
				mem.WriteU32(c.S1 + 0x8, c.V0);
				c.V0 = 0xFFFFFE00u;
				goto L_SetSpeed;
			}
			c.V0 = 0xFFFE0000u;
			c.V0 = c.V0 | 0xC000u;
			mem.WriteU32(c.S1 + 0x8, c.V0);
			c.V0 = 0x200u;
		L_SetSpeed:;
			// This word at 0x80 is added to the X velocity at 0x8 on each pushing update.
			mem.WriteU32(c.S1 + 0x80, c.V0);
			mem.WriteU32(c.S1 + 0xC, 0u);
			goto L_Return;
		L_Update:;
			// Offset 0x7C drops once per update and the entity is destroyed when it hits 0, so
			// with setup's 0x30 this happens on the 48th update.
			c.V0 = mem.ReadU16(c.S1 + 0x7C);
			c.V0 = c.V0 - 1u;
			mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0 & 0xFFFF));
			c.V0 = c.V0 & 0xFFFFu;
			if (c.V0 != 0u) {
				goto L_Active;
			}
		L_Destroy:;
			c.A0 = c.S1;
			c.RA = 0x801A3818u;
			DestroyEntity_rbo4(c, m);
			goto L_Return;
		L_Active:;
			// The push runs only while 0x3C is set and bit 0x2000000 of the word at 0x80072F2C is
			// set; if that bit is clear, 0x3C is cleared and nothing moves.
			c.V0 = mem.ReadU16(c.S1 + 0x3C);
			if (c.V0 == 0u) {
				c.V1 = 0x2000000u;
			} else {
				c.V1 = 0x2000000u;
				c.V0 = 0x80070000u;
				c.V0 = mem.ReadU32(c.V0 + 0x2F2C);
				c.V0 = c.V0 & c.V1;
				if (c.V0 == 0u) {
					c.A0 = c.S1;
				} else {
					c.A0 = c.S1;
					c.V0 = mem.ReadU32(c.S1 + 0x8);
					c.V1 = mem.ReadU32(c.S1 + 0x80);
					c.S0 = mem.ReadU16(c.S1 + 0x2);
					// After the velocity change and func_8019C5D8, S0 becomes the absolute change
					// of the halfword at 0x2 across that call, with the sign judged from its low
					// 16 bits.
					c.V0 = c.V0 + c.V1;
					mem.WriteU32(c.S1 + 0x8, c.V0);
					c.RA = 0x801A3860u;
					func_8019C5D8(c, m);
					c.V0 = mem.ReadU16(c.S1 + 0x2);
					c.V1 = c.S0 - c.V0;
					c.V0 = c.V1 << 16;
					if ((int)c.V0 >= 0) {
						c.S0 = c.V1;
					} else {
						c.S0 = c.V1;
						c.S0 = 0u - c.V1;
					}
					// While 0x7C is 0x11 or more, the change adds to 0x7E and bytes 0x46 = 0x7E/2
					// and 0x47 = 0x7E/4 + 8 follow it, so 0x7E = 40 gives 20 and 18; below 0x11,
					// 0x3C is cleared instead.
					c.V0 = mem.ReadU16(c.S1 + 0x7C);
					c.V0 = ((c.V0 < 0x11u) ? 1u : 0u);
					if (c.V0 == 0u) {
						c.V0 = mem.ReadU16(c.S1 + 0x7E);
						c.V0 = c.S0 + c.V0;
						mem.WriteU16(c.S1 + 0x7E, (ushort)(c.V0 & 0xFFFF));
						c.V0 = mem.ReadU16(c.S1 + 0x7E);
						c.V1 = mem.ReadU16(c.S1 + 0x7E);
						c.V0 = c.V0 >> 1;
						c.V1 = c.V1 >> 2;
						c.V1 = c.V1 + 0x8u;
						mem.WriteU8(c.S1 + 0x46, (byte)(c.V0 & 0xFF));
						mem.WriteU8(c.S1 + 0x47, (byte)(c.V1 & 0xFF));
					} else {
						mem.WriteU16(c.S1 + 0x3C, (ushort)(0u & 0xFFFF));
					}
					// A zero byte 0x48 jumps straight to the particles and skips the clear of 0x3C
					// at the end of this block, so pushing can go on in the next update.
					c.V0 = mem.ReadU8(c.S1 + 0x48);
					if (c.V0 == 0u) {
						goto L_Particles;
					}
					// If the halfword at 0x80072F76 is 0, it becomes 1 and 0x80072F78 becomes 8,
					// and a routine is called through the word at 0x8003C864 with A0 = 0x3C and A1
					// = 4; a nonzero result doubles 0x80072F78 to 16.
					c.V1 = 0x80070000u;
					c.V1 = c.V1 + 0x2F76;
					c.V0 = mem.ReadU16(c.V1);
					if (c.V0 != 0u) {
						c.A0 = 0x3Cu;
					} else {
						c.A0 = 0x3Cu;
						c.V0 = 0x1u;
						mem.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
						c.V1 = 0x80040000u;
						c.V1 = mem.ReadU32(c.V1 - 0x379C);
						c.V0 = 0x8u;
						c.At = 0x80070000u;
						mem.WriteU16(c.At + 0x2F78, (ushort)(c.V0 & 0xFFFF));
						c.A1 = 0x4u;
						c.RA = 0x801A3910u;
						Dispatcher.Call(c, m, c.V1);
						if (c.V0 != 0u) {
							c.V0 = 0x80070000u;
							c.V0 = mem.ReadU16(c.V0 + 0x2F78);
							c.V0 = c.V0 << 1;
							c.At = 0x80070000u;
							mem.WriteU16(c.At + 0x2F78, (ushort)(c.V0 & 0xFFFF));
						}
					}
					// The word at 0x80072F30 is incremented each time this point is reached,
					// whether or not the flag was already set.
					c.V1 = 0x80070000u;
					c.V1 = c.V1 + 0x2F30;
					c.V0 = mem.ReadU32(c.V1);
					c.V0 = c.V0 + 0x1u;
					mem.WriteU32(c.V1, c.V0);
				}
				mem.WriteU16(c.S1 + 0x3C, (ushort)(0u & 0xFFFF));
			}
		L_Particles:;
			// A2 = 0x8008700C + 52n lies 0x12 below setup's S0, so A2 + 0 and A2 + 2 are the
			// countdown and its reload value, A2 - 0x18 and A2 - 0x16 the integer positions, and
			// A2 + 8 and A2 + 0xC the accelerations.
			c.A0 = 0x80080000u;
			c.A0 = c.A0 + 0x700C;
			c.V1 = mem.ReadU32(c.S1 + 0x64);
			c.S2 = 0xCu;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.A2 = c.V0 + c.A0;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				// The integer positions are copied into -0xE and -0xA, which lie inside the
				// position words at -0x10 and -0xC; once the accelerations are added to the
				// velocities and the velocities to those words, rereading -0xE and -0xA picks up
				// the new integer positions.
				c.V0 = mem.ReadU16(c.A2 - 0x18);
				c.V1 = mem.ReadU16(c.A2 - 0x16);
				c.A0 = mem.ReadU32(c.A2 + 0x8);
				c.A1 = mem.ReadU32(c.A2 + 0xC);
				mem.WriteU16(c.A2 - 0xE, (ushort)(c.V0 & 0xFFFF));
				c.V0 = mem.ReadU32(c.A2 - 0x8);
				mem.WriteU16(c.A2 - 0xA, (ushort)(c.V1 & 0xFFFF));
				c.V1 = mem.ReadU32(c.A2 - 0x4);
				c.V0 = c.V0 + c.A0;
				mem.WriteU32(c.A2 - 0x8, c.V0);
				c.V0 = mem.ReadU32(c.A2 - 0x10);
				c.A0 = mem.ReadU32(c.A2 - 0x8);
				c.V1 = c.V1 + c.A1;
				mem.WriteU32(c.A2 - 0x4, c.V1);
				c.V1 = mem.ReadU32(c.A2 - 0xC);
				c.A1 = mem.ReadU32(c.A2 - 0x4);
				c.V0 = c.V0 + c.A0;
				mem.WriteU32(c.A2 - 0x10, c.V0);
				c.A0 = mem.ReadU16(c.A2 - 0xE);
				c.V0 = mem.ReadU16(c.A2 + 0x0);
				c.V1 = c.V1 + c.A1;
				mem.WriteU32(c.A2 - 0xC, c.V1);
				c.V1 = mem.ReadU16(c.A2 - 0xA);
				// When the countdown reaches 0 and byte -0x14 is nonzero, bytes -0x14 and -0x13
				// drop by 1, the countdown reloads from A2 + 2, and an even new -0x14 adds 1 to
				// both integer positions; starting from 4, this happens at 2 and at 0, and after
				// that no reload occurs.
				c.V0 = c.V0 - 0x1u;
				mem.WriteU16(c.A2 + 0x0, (ushort)(c.V0 & 0xFFFF));
				c.V0 = c.V0 << 16;
				mem.WriteU16(c.A2 - 0x18, (ushort)(c.A0 & 0xFFFF));
				if (c.V0 != 0u) {
					mem.WriteU16(c.A2 - 0x16, (ushort)(c.V1 & 0xFFFF));
				} else {
					mem.WriteU16(c.A2 - 0x16, (ushort)(c.V1 & 0xFFFF));
					c.V0 = mem.ReadU8(c.A2 - 0x14);
					if (c.V0 != 0u) {
						c.V0 = mem.ReadU8(c.A2 - 0x13);
						c.V1 = mem.ReadU8(c.A2 - 0x14);
						c.V0 = c.V0 - 0x1u;
						c.V1 = c.V1 + 0xFFu;
						mem.WriteU8(c.A2 - 0x14, (byte)(c.V1 & 0xFF));
						c.V1 = c.V1 & 0x1u;
						if (c.V1 != 0u) {
							mem.WriteU8(c.A2 - 0x13, (byte)(c.V0 & 0xFF));
						} else {
							mem.WriteU8(c.A2 - 0x13, (byte)(c.V0 & 0xFF));
							c.V0 = mem.ReadU16(c.A2 - 0x18);
							c.V1 = mem.ReadU16(c.A2 - 0x16);
							c.V0 = c.V0 + 0x1u;
							c.V1 = c.V1 + 0x1u;
							mem.WriteU16(c.A2 - 0x18, (ushort)(c.V0 & 0xFFFF));
							mem.WriteU16(c.A2 - 0x16, (ushort)(c.V1 & 0xFFFF));
						}
						c.V0 = mem.ReadU16(c.A2 + 0x2);
						mem.WriteU16(c.A2 + 0x0, (ushort)(c.V0 & 0xFFFF));
					}
				}
				// S2 counts the 12 records, and A2 advances by 0x34 between them.
				c.S2 = c.S2 - 0x1;
				if (c.S2 == 0u) {
					break;
				}
				c.A2 = c.A2 + 0x34;
			}
			c.A2 = c.A2 + 0x34;
		L_Return:;
			c.RA = mem.ReadU32(c.SP + 0x24);
			c.S4 = mem.ReadU32(c.SP + 0x20);
			c.S3 = mem.ReadU32(c.SP + 0x1C);
			c.S2 = mem.ReadU32(c.SP + 0x18);
			c.S1 = mem.ReadU32(c.SP + 0x14);
			c.S0 = mem.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x28;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801A3A6C_rbo4(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP = (c.SP - 0x20u);
			mem.WriteU32(c.SP + 0x10u, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 0x18u, c.RA);
			mem.WriteU32(c.SP + 0x14u, c.S1);
			// S1 = 0x80181300 + 20 times the halfword at 0x30, computed as (v*4 + v)*4, so 0x30 =
			// 3 gives 60 bytes in.
			c.V1 = mem.ReadU16(c.S0 + 0x30);
			c.A0 = mem.ReadU16(c.S0 + 0x2C);
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80180000u;
			c.V1 = c.V1 + 0x1300;
			// Setup runs only when 0x2C is 0: after RBO4_InitializeEntity with A0 = 0x801804B4,
			// the entry's halfwords at 0, 2, 4 and 6 go to 0x54, 0x24, 0x5A and 0x16, and its
			// bytes at 8 and 0xA go to 0x19 and 0x18.
			if (c.A0 != 0u) {
				c.S1 = c.V0 + c.V1;
			} else {
				c.S1 = c.V0 + c.V1;
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0x4B4;
				c.RA = 0x801A3AB4u;
				RBO4_InitializeEntity(c, m);
				c.V0 = mem.ReadU16(c.S1 + 0x0);
				mem.WriteU16(c.S0 + 0x54, (ushort)(c.V0 & 0xFFFF));
				c.V0 = mem.ReadU16(c.S1 + 0x2);
				mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFF));
				c.V0 = mem.ReadU16(c.S1 + 0x4);
				mem.WriteU16(c.S0 + 0x5A, (ushort)(c.V0 & 0xFFFF));
				c.V0 = mem.ReadU16(c.S1 + 0x6);
				mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0 & 0xFFFF));
				c.V0 = mem.ReadU8(c.S1 + 0x8);
				mem.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFF));
				c.V0 = mem.ReadU8(c.S1 + 0xA);
				mem.WriteU8(c.S0 + 0x18, (byte)(c.V0 & 0xFF));
				// The word at entry + 0xC replaces 0x34 only when nonzero, so a zero entry leaves
				// 0x34 as it was.
				c.V0 = mem.ReadU32(c.S1 + 0xC);
				if (c.V0 != 0u) {
					mem.WriteU32(c.S0 + 0x34, c.V0);
				}
				// When 0x30 is 5 or more, 0x1E is set to 0x800 and bit 0x4 is ORed into byte 0x19
				// after the copy above.
				c.V0 = mem.ReadU16(c.S0 + 0x30);
				c.V0 = ((c.V0 < 0x5u) ? 1u : 0u);
				if (c.V0 != 0u) {
					c.V1 = 0x800u;
				} else {
					c.V1 = 0x800u;
					c.V0 = mem.ReadU8(c.S0 + 0x19);
					mem.WriteU16(c.S0 + 0x1E, (ushort)(c.V1 & 0xFFFF));
					c.V0 = c.V0 | 0x4u;
					mem.WriteU8(c.S0 + 0x19, (byte)(c.V0 & 0xFF));
				}
			}
			// On every call, the setup call included, RBO4_AnimateEntity gets the entry's word at
			// 0x10 in A0 and the entity in A1.
			c.A0 = mem.ReadU32(c.S1 + 0x10);
			c.A1 = c.S0;
			c.RA = 0x801A3B40u;
			RBO4_AnimateEntity(c, m);
			c.RA = mem.ReadU32(c.SP + 0x18);
			c.S1 = mem.ReadU32(c.SP + 0x14);
			c.S0 = mem.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x20;
		}

	}
}
