/*
 * Two routines that work on register state in CpuContext and on memory through PSMemory. Each
 * saves the registers it must preserve in a frame carved from SP and restores them before
 * returning. EntityBigRedFireball_top updates one entity record addressed by A0. On first use it
 * initializes the record and derives a velocity from an angle and a speed byte; every call may
 * then slow that velocity, moves and animates the entity, and destroys it when animation returns
 * 0. UnkRecursivePrimFunc1_top splits a four-corner block into a 3x3 grid of midpoint vertices and
 * texture pairs, projects the four sub-quads with RotTransPers4, and either recurses with depth
 * minus one or, at depth 1, copies each projected 52-byte block into a chain of destination
 * blocks, returning the next destination or 0.
 */
#pragma warning disable CS0219

namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
public static partial class SoTN_top {
	/// <summary>
	/// A0 points to the entity record. S1 holds it for the whole call and is restored from SP+20 on
	/// exit.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityBigRedFireball_top(CpuContext c, IMemory m) {
		var p = (PSMemory)m;
		// 32-byte frame with S0 at +16, S1 at +20 and RA at +24; the epilogue reads the same
		// offsets, so they must change together.
		c.SP -= 32u;
		p.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A0;
		p.WriteU32(c.SP + 24u, c.RA);
		p.WriteU32(c.SP + 16u, c.S0);
		c.V0 = p.ReadU16(c.S1 + 44u);
		// Setup runs only while the halfword at offset 44 is zero.
		if (c.V0 == 0u) {
			c.A0 = 0x80180000u;
			c.A0 += 2476u;
			c.RA = 0x801B5A90u;
			InitializeEntity_top(c, m);
			// Byte 24 is read before the other writes and gets bits 0x30 ORed in below; byte 25
			// gets bits 0x0C the same way, keeping bits already set.
			c.V1 = p.ReadU8(c.S1 + 24u);
			c.V0 = 2u;
			p.WriteU16(c.S1 + 84u, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 33206u;
			p.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 112u;
			p.WriteU8(c.S1 + 108u, (byte)(c.V0 & 0xFF));
			c.V0 = 192u;
			p.WriteU16(c.S1 + 36u, (ushort)(c.V0 & 0xFFFF));
			c.V0 = p.ReadU8(c.S1 + 25u);
			c.V1 = c.V1 | 48u;
			p.WriteU8(c.S1 + 24u, (byte)(c.V1 & 0xFF));
			// Byte 132 picks the angle adjustment: 1 goes to the speed-reduction path, 2 to the
			// angle-offset path, any other value straight to the velocity step.
			c.V1 = p.ReadU8(c.S1 + 132u);
			c.V0 = c.V0 | 12u;
			p.WriteU8(c.S1 + 25u, (byte)(c.V0 & 0xFF));
			c.V0 = 1u;
			if (c.V1 == c.V0) {
				c.V0 = 2u;
				goto l0;
			}
			c.V0 = 2u;
			if (c.V1 == c.V0) {
				c.A0 = 0x2AAA0000u;
				goto l2;
			}
			c.A0 = 0x2AAA0000u;
			goto l1;
			l0:;
			// When byte 133 is 4 or more, 3 is subtracted from it (adding 253 wraps in the byte)
			// and 2048 from the angle. For example, 5 becomes 2, and angle 100 becomes 100-2048,
			// which the 4095 mask later folds to 2148. Below 4 nothing changes.
			c.V0 = p.ReadU8(c.S1 + 133u);
			c.V0 = (uint)((c.V0 < 4u ? 1 : 0) != 0 ? 1 : 0);
			if (c.V0 != 0u) {
				c.A0 = 0x2AAA0000u;
				goto l1;
			}
			c.A0 = 0x2AAA0000u;
			c.V0 = p.ReadU8(c.S1 + 133u);
			c.V1 = p.ReadU16(c.S1 + 128u);
			c.V0 = c.V0 + 253u;
			c.V1 = c.V1 - 2048u;
			p.WriteU8(c.S1 + 133u, (byte)(c.V0 & 0xFF));
			p.WriteU16(c.S1 + 128u, (ushort)(c.V1 & 0xFFFF));
			goto l1;
			l2:;
			// Adds byte 133 times 192 to the angle, built as ((b<<1)+b)<<6; a byte of 2 adds 384.
			c.V0 = p.ReadU8(c.S1 + 133u);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V0 = p.ReadU16(c.S1 + 128u);
			c.V1 = c.V1 << 6;
			c.V0 = c.V0 + c.V1;
			p.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFF));
			l1:;
			// Speed term: byte 133 times 320 ((b<<2)+b, shifted left 6). The signed high word of
			// its product with 0x2AAAAAAB, shifted right 2 and corrected by the sign bit, divides
			// that by 24 rounding toward zero. A byte of 3 gives 960, high word 160, S0 = 40.
			c.V0 = p.ReadU8(c.S1 + 133u);
			c.A0 = c.A0 | 43691u;
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 6;
			{ long product = unchecked((long)((int)c.V1)) * (long)((int)c.A0); c.LO = (uint) product; c.HI = (uint) (product >> 32); }
			c.V0 = p.ReadU16(c.S1 + 128u);
			// Masks the angle to 0..4095 and writes it to both offset 128 and offset 30.
			c.V0 = c.V0 & 4095u;
			p.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0xFFFF));
			// The angle goes to rsin sign-extended, and S0 holds the speed term across both rsin
			// and rcos.
			c.A0 = (uint)((short)p.ReadU16(c.S1 + 128u));
			c.V1 = (uint)((int)c.V1 >> 31);
			p.WriteU16(c.S1 + 30u, (ushort)(c.V0 & 0xFFFF));
			c.S0 = c.HI;
			c.S0 = (uint)((int)c.S0 >> 2);
			c.S0 = c.S0 - c.V1;
			c.RA = 0x801B5B7Cu;
			SoTN_main.rsin(c, m);
			{ long product = unchecked((long)((int)c.S0)) * (long)((int)c.V0); c.LO = (uint) product; c.HI = (uint) (product >> 32); }
			c.A0 = (uint)((short)p.ReadU16(c.S1 + 128u));
			c.V0 = c.LO;
			p.WriteU32(c.S1 + 8u, c.V0);
			c.RA = 0x801B5B90u;
			SoTN_main.rcos(c, m);
			{ long product = unchecked((long)((int)c.S0)) * (long)((int)c.V0); c.LO = (uint) product; c.HI = (uint) (product >> 32); }
			c.V0 = c.LO;
			c.V0 = unchecked(0u - c.V0);
			p.WriteU32(c.S1 + 12u, c.V0);
		}
		// While the halfword at offset 80 is 13 or more, the values at offsets 8 and 12 are both
		// scaled to three quarters on each call.
		c.V0 = p.ReadU16(c.S1 + 80u);
		c.V0 = (uint)((c.V0 < 13u ? 1 : 0) != 0 ? 1 : 0);
		if (c.V0 == 0u) {
			c.V1 = p.ReadU32(c.S1 + 8u);
			// Adding 3 before the arithmetic shift makes negative values round toward zero. 100
			// gives 25 then 75; -100 gives -97>>2 = -25 then -75.
			if ((int)c.V1 < 0) {
				c.V1 = c.V1 + 3u;
			}
			c.V1 = (uint)((int)c.V1 >> 2);
			c.V0 = c.V1 << 1;
			c.A0 = p.ReadU32(c.S1 + 12u);
			c.V0 = c.V0 + c.V1;
			// Both branches store the scaled offset-8 value; only a negative offset-12 value needs
			// the +3 step.
			if ((int)c.A0 >= 0) {
				p.WriteU32(c.S1 + 8u, c.V0);
			} else {
				p.WriteU32(c.S1 + 8u, c.V0);
				c.A0 = c.A0 + 3u;
			}
			c.V1 = (uint)((int)c.A0 >> 2);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			p.WriteU32(c.S1 + 12u, c.V0);
		}
		c.RA = 0x801B5BFCu;
		MoveEntity_top(c, m);
		c.A0 = 0x80180000u;
		c.A0 += 5796u;
		c.A1 = c.S1;
		c.RA = 0x801B5C0Cu;
		AnimateEntity_top(c, m);
		// A zero result from AnimateEntity_top, which received the table at 0x80180000+5796 and
		// the entity, passes the entity to DestroyEntity_top. Any other value leaves it for the
		// next call.
		if (c.V0 == 0u) {
			c.A0 = c.S1;
			c.RA = 0x801B5C1Cu;
			DestroyEntity_top(c, m);
		}
		c.RA = p.ReadU32(c.SP + 24u);
		c.S1 = p.ReadU32(c.SP + 20u);
		c.S0 = p.ReadU32(c.SP + 16u);
		c.SP += 32;
	}
	/// <summary>
	/// A0-A3 point to four 8-byte corner vertices, copied with left/right word pairs so they need
	/// not be aligned. The words at caller SP+16, +20, +24 and +28 are a source block, a depth, a
	/// destination pointer and a scratch area. V0 returns the destination left after all output, or
	/// 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkRecursivePrimFunc1_top(CpuContext c, IMemory m) {
		var p = (PSMemory)m;
		// In this 128-byte frame, incoming stack arguments sit at SP+144..156 and SP+16..36 hold
		// outgoing arguments. SP+48 is the sub-quad counter, SP+56 the copy end, and SP+64..80
		// keep T-registers across calls.
		c.SP -= 128u;
		c.T0 = c.A0;
		c.T3 = p.ReadU32(c.SP + 152u);
		c.T4 = p.ReadU32(c.SP + 156u);
		c.T5 = p.ReadU32(c.SP + 144u);
		c.T1 = c.A1;
		p.WriteU32(c.SP + 124u, c.RA);
		p.WriteU32(c.SP + 120u, c.FP);
		p.WriteU32(c.SP + 116u, c.S7);
		p.WriteU32(c.SP + 112u, c.S6);
		p.WriteU32(c.SP + 108u, c.S5);
		p.WriteU32(c.SP + 104u, c.S4);
		p.WriteU32(c.SP + 100u, c.S3);
		p.WriteU32(c.SP + 96u, c.S2);
		p.WriteU32(c.SP + 92u, c.S1);
		// A null destination returns 0 at once.
		if (c.T3 == 0u) {
			p.WriteU32(c.SP + 88u, c.S0);
			goto l1;
		}
		p.WriteU32(c.SP + 88u, c.S0);
		// Scratch layout from T4: a 52-byte copy of the source block, the 3x3 vertex grid at +52
		// (S5, nine 8-byte entries), then the 3x3 texture grid at +124 (S6, nine 2-byte pairs). T4
		// then moves to +144 for the next level.
		c.T2 = c.T4;
		c.T4 += 52;
		c.S5 = c.T4;
		c.T4 += 72;
		c.V0 = p.ReadWordLeft(c.V0, c.T0 + 3u);
		c.V0 = p.ReadWordRight(c.V0, c.T0);
		c.V1 = p.ReadWordLeft(c.V1, c.T0 + 7u);
		c.V1 = p.ReadWordRight(c.V1, c.T0 + 4u);
		// Corners fill grid entries 0, 2, 6 and 8 (offsets 0, 16, 48, 64), the order every
		// midpoint step below relies on.
		p.WriteWordLeft(c.S5 + 3u, c.V0);
		p.WriteWordRight(c.S5, c.V0);
		p.WriteWordLeft(c.S5 + 7u, c.V1);
		p.WriteWordRight(c.S5 + 4u, c.V1);
		c.V0 = p.ReadWordLeft(c.V0, c.T1 + 3u);
		c.V0 = p.ReadWordRight(c.V0, c.T1);
		c.V1 = p.ReadWordLeft(c.V1, c.T1 + 7u);
		c.V1 = p.ReadWordRight(c.V1, c.T1 + 4u);
		p.WriteWordLeft(c.S5 + 19u, c.V0);
		p.WriteWordRight(c.S5 + 16u, c.V0);
		p.WriteWordLeft(c.S5 + 23u, c.V1);
		p.WriteWordRight(c.S5 + 20u, c.V1);
		c.V0 = p.ReadWordLeft(c.V0, c.A2 + 3u);
		c.V0 = p.ReadWordRight(c.V0, c.A2);
		c.V1 = p.ReadWordLeft(c.V1, c.A2 + 7u);
		c.V1 = p.ReadWordRight(c.V1, c.A2 + 4u);
		p.WriteWordLeft(c.S5 + 51u, c.V0);
		p.WriteWordRight(c.S5 + 48u, c.V0);
		p.WriteWordLeft(c.S5 + 55u, c.V1);
		p.WriteWordRight(c.S5 + 52u, c.V1);
		c.V0 = p.ReadWordLeft(c.V0, c.A3 + 3u);
		c.V0 = p.ReadWordRight(c.V0, c.A3);
		c.V1 = p.ReadWordLeft(c.V1, c.A3 + 7u);
		c.V1 = p.ReadWordRight(c.V1, c.A3 + 4u);
		p.WriteWordLeft(c.S5 + 67u, c.V0);
		p.WriteWordRight(c.S5 + 64u, c.V0);
		p.WriteWordLeft(c.S5 + 71u, c.V1);
		p.WriteWordRight(c.S5 + 68u, c.V1);
		c.S6 = c.T4;
		c.T4 += 20;
		c.A3 = c.T2;
		c.A2 = c.T5;
		c.T0 = c.A2 + 48u;
		// Each midpoint coordinate is (a+b+1)>>1 of two signed halfwords, so x values 10 and 15
		// give 13. Entry 1 comes from 0 and 2, entry 7 from 6 and 8, entry 3 from 0 and 6, and
		// entry 5 from 2 and 8. The center, entry 4, comes from 3 and 5, so it must be computed
		// last.
		c.V0 = (uint)((short)p.ReadU16(c.S5));
		c.V1 = (uint)((short)p.ReadU16(c.S5 + 16u));
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 18u));
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1u;
		c.V1 = (uint)((short)p.ReadU16(c.S5 + 2u));
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU16(c.S5 + 8u, (ushort)(c.V0 & 0xFFFF));
		c.V0 = (uint)((short)p.ReadU16(c.S5 + 4u));
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 20u));
		c.V1 = (uint)((int)c.V1 >> 1);
		p.WriteU16(c.S5 + 10u, (ushort)(c.V1 & 0xFFFF));
		c.V1 = (uint)((short)p.ReadU16(c.S5 + 48u));
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 64u));
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU16(c.S5 + 12u, (ushort)(c.V0 & 0xFFFF));
		c.V0 = (uint)((short)p.ReadU16(c.S5 + 50u));
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 66u));
		c.V1 = (uint)((int)c.V1 >> 1);
		p.WriteU16(c.S5 + 56u, (ushort)(c.V1 & 0xFFFF));
		c.V1 = (uint)((short)p.ReadU16(c.S5 + 52u));
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 68u));
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU16(c.S5 + 58u, (ushort)(c.V0 & 0xFFFF));
		c.V0 = (uint)((short)p.ReadU16(c.S5));
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 48u));
		c.V1 = (uint)((int)c.V1 >> 1);
		p.WriteU16(c.S5 + 60u, (ushort)(c.V1 & 0xFFFF));
		c.V1 = (uint)((short)p.ReadU16(c.S5 + 2u));
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 50u));
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU16(c.S5 + 24u, (ushort)(c.V0 & 0xFFFF));
		c.V0 = (uint)((short)p.ReadU16(c.S5 + 4u));
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 52u));
		c.V1 = (uint)((int)c.V1 >> 1);
		p.WriteU16(c.S5 + 26u, (ushort)(c.V1 & 0xFFFF));
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU16(c.S5 + 28u, (ushort)(c.V0 & 0xFFFF));
		c.V0 = (uint)((short)p.ReadU16(c.S5 + 16u));
		c.V1 = (uint)((short)p.ReadU16(c.S5 + 64u));
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 66u));
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1u;
		c.V1 = (uint)((short)p.ReadU16(c.S5 + 18u));
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU16(c.S5 + 40u, (ushort)(c.V0 & 0xFFFF));
		c.V0 = (uint)((short)p.ReadU16(c.S5 + 20u));
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 68u));
		c.V1 = (uint)((int)c.V1 >> 1);
		p.WriteU16(c.S5 + 42u, (ushort)(c.V1 & 0xFFFF));
		c.V1 = (uint)((short)p.ReadU16(c.S5 + 24u));
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 40u));
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU16(c.S5 + 44u, (ushort)(c.V0 & 0xFFFF));
		c.V0 = (uint)((short)p.ReadU16(c.S5 + 42u));
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)((short)p.ReadU16(c.S5 + 26u));
		c.V1 = (uint)((int)c.V1 >> 1);
		p.WriteU16(c.S5 + 32u, (ushort)(c.V1 & 0xFFFF));
		c.V1 = (uint)((short)p.ReadU16(c.S5 + 44u));
		c.A0 = c.A0 + c.V0;
		c.A0 = c.A0 + 1u;
		c.V0 = (uint)((short)p.ReadU16(c.S5 + 28u));
		c.A0 = (uint)((int)c.A0 >> 1);
		p.WriteU16(c.S5 + 34u, (ushort)(c.A0 & 0xFFFF));
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1u;
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU16(c.S5 + 36u, (ushort)(c.V0 & 0xFFFF));
		// Corner texture bytes from block offsets 12/13, 24/25, 36/37 and 48/49 fill pairs 0, 2, 6
		// and 8. Midpoints are averaged as for vertices, with the stored bytes read back unsigned.
		c.V0 = (uint)((sbyte)p.ReadU8(c.T5 + 12u));
		c.V1 = (uint)((sbyte)p.ReadU8(c.T5 + 13u));
		p.WriteU8(c.S6, (byte)(c.V0 & 0xFF));
		p.WriteU8(c.S6 + 1u, (byte)(c.V1 & 0xFF));
		c.V0 = (uint)((sbyte)p.ReadU8(c.T5 + 24u));
		c.V1 = (uint)((sbyte)p.ReadU8(c.T5 + 25u));
		p.WriteU8(c.S6 + 4u, (byte)(c.V0 & 0xFF));
		p.WriteU8(c.S6 + 5u, (byte)(c.V1 & 0xFF));
		c.V0 = (uint)((sbyte)p.ReadU8(c.T5 + 36u));
		c.V1 = (uint)((sbyte)p.ReadU8(c.T5 + 37u));
		p.WriteU8(c.S6 + 12u, (byte)(c.V0 & 0xFF));
		p.WriteU8(c.S6 + 13u, (byte)(c.V1 & 0xFF));
		c.V0 = (uint)((sbyte)p.ReadU8(c.T5 + 48u));
		c.V1 = (uint)((sbyte)p.ReadU8(c.T5 + 49u));
		p.WriteU8(c.S6 + 16u, (byte)(c.V0 & 0xFF));
		p.WriteU8(c.S6 + 17u, (byte)(c.V1 & 0xFF));
		c.V0 = p.ReadU8(c.S6);
		c.V1 = p.ReadU8(c.S6 + 4u);
		c.A0 = p.ReadU8(c.S6 + 5u);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1u;
		c.V1 = p.ReadU8(c.S6 + 1u);
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU8(c.S6 + 2u, (byte)(c.V0 & 0xFF));
		c.V0 = p.ReadU8(c.S6 + 12u);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = p.ReadU8(c.S6 + 16u);
		c.V1 = (uint)((int)c.V1 >> 1);
		p.WriteU8(c.S6 + 3u, (byte)(c.V1 & 0xFF));
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU8(c.S6 + 14u, (byte)(c.V0 & 0xFF));
		c.V0 = p.ReadU8(c.S6 + 13u);
		c.V1 = p.ReadU8(c.S6 + 17u);
		c.A0 = p.ReadU8(c.S6 + 12u);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1u;
		c.V1 = p.ReadU8(c.S6);
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU8(c.S6 + 15u, (byte)(c.V0 & 0xFF));
		c.V0 = p.ReadU8(c.S6 + 1u);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = p.ReadU8(c.S6 + 13u);
		c.V1 = (uint)((int)c.V1 >> 1);
		p.WriteU8(c.S6 + 6u, (byte)(c.V1 & 0xFF));
		c.V1 = p.ReadU8(c.S6 + 4u);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = p.ReadU8(c.S6 + 16u);
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU8(c.S6 + 7u, (byte)(c.V0 & 0xFF));
		c.V0 = p.ReadU8(c.S6 + 5u);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = p.ReadU8(c.S6 + 17u);
		c.V1 = (uint)((int)c.V1 >> 1);
		p.WriteU8(c.S6 + 10u, (byte)(c.V1 & 0xFF));
		c.V1 = p.ReadU8(c.S6 + 6u);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = p.ReadU8(c.S6 + 10u);
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU8(c.S6 + 11u, (byte)(c.V0 & 0xFF));
		c.V0 = p.ReadU8(c.S6 + 7u);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = p.ReadU8(c.S6 + 11u);
		c.V1 = (uint)((int)c.V1 >> 1);
		p.WriteU8(c.S6 + 8u, (byte)(c.V1 & 0xFF));
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.V0 = (uint)((int)c.V0 >> 1);
		p.WriteU8(c.S6 + 9u, (byte)(c.V0 & 0xFF));
		// Copies 48 bytes in 16-byte steps, then one more word, for the full 52-byte block. The
		// break comes before A3 advances, hence the extra A3 += 16 afterwards.
		while (true) {
			Interrupts.Poll(c, m);
			c.V0 = p.ReadU32(c.A2);
			c.V1 = p.ReadU32(c.A2 + 4u);
			c.A0 = p.ReadU32(c.A2 + 8u);
			c.A1 = p.ReadU32(c.A2 + 12u);
			p.WriteU32(c.A3, c.V0);
			p.WriteU32(c.A3 + 4u, c.V1);
			p.WriteU32(c.A3 + 8u, c.A0);
			p.WriteU32(c.A3 + 12u, c.A1);
			c.A2 += 16;
			if (c.A2 == c.T0) break;
			c.A3 += 16;
		}
		c.A3 += 16;
		c.V0 = p.ReadU32(c.A2);
		p.WriteU32(c.A3, c.V0);
		// S4 walks a table of halfword grid indices, four per sub-quad and sixteen in all, with no
		// reset between passes. Each call sets and later restores its own S4, so nested walks do
		// not disturb it.
		c.S4 = 0x80180000u;
		c.S4 += 6164u;
		// SP+56 marks the end of the first 48 bytes of the scratch copy, the bound for the output
		// copy loop.
		p.WriteU32(c.SP + 48u, 0u);
		c.T6 = c.T2 + 48u;
		p.WriteU32(c.SP + 56u, c.T6);
		l0:;
		Interrupts.Poll(c, m);
		c.S0 = (uint)((short)p.ReadU16(c.S4));
		c.S4 = c.S4 + 2u;
		c.S1 = (uint)((short)p.ReadU16(c.S4));
		c.S4 += 2;
		c.S2 = (uint)((short)p.ReadU16(c.S4));
		c.S4 = c.S4 + 2u;
		c.S3 = (uint)((short)p.ReadU16(c.S4));
		c.S4 += 2;
		// The four projected positions are written into the copy at T2+8, +20, +32 and +44, and
		// the two remaining outputs go to SP+40 and SP+44.
		c.V0 = c.T2 + 8u;
		p.WriteU32(c.SP + 16u, c.V0);
		c.V0 = c.T2 + 20u;
		p.WriteU32(c.SP + 20u, c.V0);
		c.V0 = c.T2 + 32u;
		p.WriteU32(c.SP + 24u, c.V0);
		c.V0 = c.T2 + 44u;
		p.WriteU32(c.SP + 28u, c.V0);
		c.V0 = c.SP + 40u;
		p.WriteU32(c.SP + 32u, c.V0);
		c.V0 = c.SP + 44u;
		p.WriteU32(c.SP + 36u, c.V0);
		// T0-T4 are not preserved by the calls, so they are parked here and reloaded afterwards.
		p.WriteU32(c.SP + 72u, c.T2);
		p.WriteU32(c.SP + 76u, c.T3);
		p.WriteU32(c.SP + 80u, c.T4);
		// Index i selects vertex S5+8*i and texture pair S6+2*i.
		c.V0 = c.S0 << 3;
		c.T1 = c.S5 + c.V0;
		c.A0 = c.T1;
		c.V0 = c.S1 << 3;
		c.T0 = c.S5 + c.V0;
		c.A1 = c.T0;
		c.V0 = c.S2 << 3;
		c.FP = c.S5 + c.V0;
		c.A2 = c.FP;
		c.V0 = c.S3 << 3;
		c.S7 = c.S5 + c.V0;
		c.A3 = c.S7;
		p.WriteU32(c.SP + 64u, c.T0);
		p.WriteU32(c.SP + 68u, c.T1);
		c.RA = 0x801B6098u;
		SoTN_main.RotTransPers4(c, m);
		c.S0 = c.S0 << 1;
		c.S0 = c.S0 + c.S6;
		c.S1 = c.S1 << 1;
		c.S1 = c.S1 + c.S6;
		c.S2 = c.S2 << 1;
		c.S2 = c.S2 + c.S6;
		c.S3 = c.S3 << 1;
		c.T2 = p.ReadU32(c.SP + 72u);
		c.S3 = c.S3 + c.S6;
		// The sub-quad's four texture pairs overwrite the copy's texture bytes at the offsets they
		// were read from in the source block.
		c.V1 = (uint)((sbyte)p.ReadU8(c.S0));
		c.A0 = (uint)((sbyte)p.ReadU8(c.S0 + 1u));
		p.WriteU8(c.T2 + 12u, (byte)(c.V1 & 0xFF));
		p.WriteU8(c.T2 + 13u, (byte)(c.A0 & 0xFF));
		c.V1 = (uint)((sbyte)p.ReadU8(c.S1));
		c.A0 = (uint)((sbyte)p.ReadU8(c.S1 + 1u));
		p.WriteU8(c.T2 + 24u, (byte)(c.V1 & 0xFF));
		p.WriteU8(c.T2 + 25u, (byte)(c.A0 & 0xFF));
		c.V1 = (uint)((sbyte)p.ReadU8(c.S2));
		c.A0 = (uint)((sbyte)p.ReadU8(c.S2 + 1u));
		p.WriteU8(c.T2 + 36u, (byte)(c.V1 & 0xFF));
		p.WriteU8(c.T2 + 37u, (byte)(c.A0 & 0xFF));
		c.V1 = (uint)((sbyte)p.ReadU8(c.S3));
		c.A0 = (uint)((sbyte)p.ReadU8(c.S3 + 1u));
		p.WriteU8(c.T2 + 48u, (byte)(c.V1 & 0xFF));
		p.WriteU8(c.T2 + 49u, (byte)(c.A0 & 0xFF));
		c.V1 = c.V0;
		c.V0 = 1u;
		c.T0 = p.ReadU32(c.SP + 64u);
		c.T1 = p.ReadU32(c.SP + 68u);
		c.T3 = p.ReadU32(c.SP + 76u);
		c.T6 = p.ReadU32(c.SP + 148u);
		c.T4 = p.ReadU32(c.SP + 80u);
		// Any depth other than 1 recurses into this sub-quad. Depth 1 emits it only if the
		// RotTransPers4 result, kept in V1, is positive.
		if (c.T6 != c.V0) {
			c.A0 = c.T1;
			goto l2;
		}
		c.A0 = c.T1;
		if ((int)c.V1 <= 0) {
			c.A3 = c.T3;
			goto l3;
		}
		c.A3 = c.T3;
		// The destination's first word is read before the copy and written back after it, so it
		// survives the overwrite and becomes the next destination. A zero there ends output and
		// returns 0.
		c.T0 = p.ReadU32(c.T3);
		c.A2 = c.T2;
		while (true) {
			Interrupts.Poll(c, m);
			c.V0 = p.ReadU32(c.A2);
			c.V1 = p.ReadU32(c.A2 + 4u);
			c.A0 = p.ReadU32(c.A2 + 8u);
			c.A1 = p.ReadU32(c.A2 + 12u);
			p.WriteU32(c.A3, c.V0);
			p.WriteU32(c.A3 + 4u, c.V1);
			p.WriteU32(c.A3 + 8u, c.A0);
			p.WriteU32(c.A3 + 12u, c.A1);
			c.A2 += 16;
			c.T6 = p.ReadU32(c.SP + 56u);
			if (c.A2 == c.T6) break;
			c.A3 += 16;
		}
		c.A3 += 16;
		c.V0 = p.ReadU32(c.A2);
		p.WriteU32(c.A3, c.V0);
		p.WriteU32(c.T3, c.T0);
		c.T3 = c.T0;
		if (c.T3 != 0u) goto l3;
		l1:;
		c.V0 = 0u;
		goto l4;
		l2:;
		// The recursive call gets the sub-quad's four vertex pointers, the scratch copy as its
		// block, depth minus one, the current destination and the space past +144. Its result
		// replaces T3, so a 0 makes later nested calls return at once.
		c.A1 = c.T0;
		c.A2 = c.FP;
		c.T6 = p.ReadU32(c.SP + 148u);
		c.A3 = c.S7;
		p.WriteU32(c.SP + 16u, c.T2);
		p.WriteU32(c.SP + 24u, c.T3);
		p.WriteU32(c.SP + 28u, c.T4);
		p.WriteU32(c.SP + 72u, c.T2);
		p.WriteU32(c.SP + 80u, c.T4);
		c.V0 = c.T6 - 1u;
		p.WriteU32(c.SP + 20u, c.V0);
		c.RA = 0x801B61B8u;
		UnkRecursivePrimFunc1_top(c, m);
		c.T3 = c.V0;
		c.T4 = p.ReadU32(c.SP + 80u);
		c.T2 = p.ReadU32(c.SP + 72u);
		l3:;
		// After the fourth sub-quad, V0 returns the current destination.
		c.T6 = p.ReadU32(c.SP + 48u);
		c.T6 = c.T6 + 1u;
		c.V0 = (uint)(((int)c.T6 < 4 ? 1 : 0) != 0 ? 1 : 0);
		if (c.V0 != 0u) {
			p.WriteU32(c.SP + 48u, c.T6);
			goto l0;
		}
		p.WriteU32(c.SP + 48u, c.T6);
		c.V0 = c.T3;
		l4:;
		c.RA = p.ReadU32(c.SP + 124u);
		c.FP = p.ReadU32(c.SP + 120u);
		c.S7 = p.ReadU32(c.SP + 116u);
		c.S6 = p.ReadU32(c.SP + 112u);
		c.S5 = p.ReadU32(c.SP + 108u);
		c.S4 = p.ReadU32(c.SP + 104u);
		c.S3 = p.ReadU32(c.SP + 100u);
		c.S2 = p.ReadU32(c.SP + 96u);
		c.S1 = p.ReadU32(c.SP + 92u);
		c.S0 = p.ReadU32(c.SP + 88u);
		c.SP += 128;
	}
}
