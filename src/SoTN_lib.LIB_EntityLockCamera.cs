/*
 * Adjusts the four words at offsets 0x3C, 0x40, 0x44 and 0x48 of the block at 0x80073084 while the
 * player is inside this entity's box. On the first step, the box extents come from byte tables
 * indexed by params, and offset 0x7C records a flag that decides which pair of words may move
 * gradually. Each frame inside the box, the routine at 0x801C29A4 yields side 0 or 4, and a change
 * of side loads four target halfwords. Words in the flagged pair that differ from the current
 * value step 2 units per frame for at most 16 frames; the rest are set at once.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_lib {

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void LIB_EntityLockCamera(CpuContext c, IMemory m) {
		var ram = (PSMemory)m;
		c.SP -= 32;
		ram.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		ram.WriteU32(c.SP + 24, c.S2);
		c.S2 = 0x8007_0000;
		c.S2 += 0x3084;
		ram.WriteU32(c.SP + 28, c.RA);
		ram.WriteU32(c.SP + 20, c.S1);
		// S1 holds params and S2 holds the block base for the whole routine.
		c.V0 = ram.ReadU16(c.S0 + 44);
		c.S1 = ram.ReadU16(c.S0 + 48);
		if (c.V0 != 0) {
			c.V1 = c.S1 & 0xFFFF;
		}
		else {
			c.V1 = c.S1 & 0xFFFF;
			c.A0 = 0x8018_0000;
			c.A0 += 0x848;
			c.RA = 0x801A_E05C;
			InitializeEntity_lib(c, m);
			c.V0 = 1;
			c.V1 = c.S1 & 0xFFFF;
			ram.WriteU16(c.S0 + 0x3C, (ushort)(c.V0));
			c.At = 0x8018_0000;
			c.At += c.V1;
			c.V0 = ram.ReadU8(c.At + 0xAE0);
			// The flag is read from 0x80180AE0[params]. When it is nonzero, byte 0x47 is 0x14 and
			// 0x46 comes from 0x80180AD8[params]; when it is zero the two are swapped.
			if (c.V0 == 0) {
				ram.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
			}
			else {
				ram.WriteU16(c.S0 + 0x7C, (ushort)(c.V0));
				c.At = 0x8018_0000;
				c.At += c.V1;
				c.V1 = ram.ReadU8(c.At + 0xAD8);
				c.V0 = 0x14;
				ram.WriteU8(c.S0 + 0x47, (byte)(c.V0));
				ram.WriteU8(c.S0 + 0x46, (byte)(c.V1));
				goto lab_80B8_92BC;
			}
			c.V0 = 0x14;
			ram.WriteU8(c.S0 + 0x46, (byte)(c.V0));
			c.At = 0x8018_0000;
			c.At += c.V1;
			c.V0 = ram.ReadU8(c.At + 0xAD8);
			ram.WriteU8(c.S0 + 0x47, (byte)(c.V0));
		lab_80B8_92BC: 
			c.V0 = 2;
			ram.WriteU16(c.S0 + 0x88, (ushort)(c.V0));
			c.V1 = c.S1 & 0xFFFF;
		}
		// Params other than 6 go straight to the box test. With params 6 and a nonzero word at
		// 0x80181AD0, block words 0x3C (0x800730C0) and 0x44 (0x800730C8) become 0 and 0x500, the
		// step advances, and the method returns.
		c.V0 = c.V1 < 4 ? 1u : 0;
		if (c.V0 != 0) {
			c.V0 = c.V1 < 6 ? 1u : 0;
		}
		else {
			c.V0 = c.V1 < 6 ? 1u : 0;
			if (c.V0 != 0) {
				c.V0 = 6;
			}
			else {
				c.V0 = 6;
				if (c.V1 == c.V0) {
					c.V0 = 0x8018_0000;
					c.V0 = ram.ReadU32(c.V0 + 0x1AD0);
					if (c.V0 == 0) {
						c.V0 = 0x500;
					}
					else {
						c.V0 = 0x500;
						c.At = 0x8007_0000;
						ram.WriteU32(c.At + 0x30C0, 0);
						c.At = 0x8007_0000;
						ram.WriteU32(c.At + 0x30C8, c.V0);
						c.V0 = ram.ReadU16(c.S0 + 0x2C);
						c.V0 += 1;
						ram.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
						goto lab_80B8_9708;
					}
				}
			}
		}
		c.A0 = c.S0;
		c.RA = 0x801A_E120;
		PlayerIsWithinHitbox_lib(c, m);
		if (c.V0 == 0) {
			c.V0 = 2;
		}
		else {
			c.V0 = 2;
			c.RA = 0x801A_E130;
			// With the flag set, bit 1 of the result gives (V0&2)<<1; with it clear, bit 0 gives
			// (V0&1)<<2. Either way the side is 0 or 4, and a side equal to the stored one skips
			// loading.
			Dispatcher.Call(c, m, 0x801C_29A4);
			c.V1 = ram.ReadU16(c.S0 + 0x7C);
			if (c.V1 != 0) {
				c.V0 = c.V0 & 2;
				c.A0 = c.V0 << 1;
			}
			else {
				c.V0 = c.V0 & 1;
				c.A0 = c.V0 << 2;
			}
			c.V1 = ram.ReadU16(c.S0 + 0x88);
			c.V0 = c.A0 & 0xFFFF;
			if (c.V0 == c.V1) {
				c.V0 = c.S1 << 3;
			}
			else {
				// The entry index is params*8 + side in the halfword table at 0x80180AE8, so each
				// params owns two sets of four targets; params 2 with side 4 reads from
				// 0x80180B10.
				c.V0 = c.S1 << 3;
				c.S1 = c.A0 + c.V0;
				c.V0 = c.S1 & 0xFFFF;
				c.V0 = c.V0 << 1;
				c.V1 = 0x8018_0000;
				c.V1 += 0xAE8;
				c.V1 = c.V0 + c.V1;
				c.V0 = 0x10;
				// Offset 0x8A becomes a 16-frame budget and the pending bits in 0x7E are cleared.
				ram.WriteU16(c.S0 + 0x88, (ushort)(c.A0));
				ram.WriteU16(c.S0 + 0x7E, (ushort)(0));
				ram.WriteU16(c.S0 + 0x8A, (ushort)(c.V0));
				// The first target is compared with the halfword at block+0x0A. If it differs and
				// the flag is set, bit 1 is marked and word 0x3C starts from the current value;
				// otherwise it is set to the target. Targets are kept at 0x80–0x86.
				c.S1 = ram.ReadU16(c.S2 + 0x0A);
				c.V0 = ram.ReadU16(c.V1);
				c.A0 = c.S1 & 0xFFFF;
				if (c.A0 == c.V0) {
					goto lab_80B8_93A0;
				}
				c.V0 = ram.ReadU16(c.S0 + 0x7C);
				if (c.V0 != 0) {
					c.V0 = 1;
					ram.WriteU16(c.S0 + 0x7E, (ushort)(c.V0));
					ram.WriteU32(c.S2 + 0x3C, c.A0);
					goto lab_80B8_937C;
				}
				c.V0 = ram.ReadU16(c.V1);
			lab_80B8_93A0: 
				ram.WriteU32(c.S2 + 0x3C, c.V0);
			lab_80B8_937C: 
				c.V0 = ram.ReadU16(c.V1);
				ram.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
				// The second value is block+0x0E minus 4; it eases only when the flag is clear,
				// using bit 2.
				c.V0 = ram.ReadU16(c.S2 + 0x0E);
				c.V1 += 2;
				c.A0 = c.V0 - 4;
				c.V0 = ram.ReadU16(c.V1);
				c.A1 = c.A0 & 0xFFFF;
				if (c.A1 == c.V0) {
					goto lab_80B8_93D8;
				}
				c.V0 = ram.ReadU16(c.S0 + 0x7C);
				if (c.V0 == 0) {
					c.V0 = ram.ReadU16(c.S0 + 0x7E);
					c.V0 |= 2;
					ram.WriteU16(c.S0 + 0x7E, (ushort)(c.V0));
					ram.WriteU32(c.S2 + 0x40, c.A1);
					goto lab_80B8_93AC;
				}
				c.V0 = ram.ReadU16(c.V1);
			lab_80B8_93D8: 
				ram.WriteU32(c.S2 + 0x40, c.V0);
			lab_80B8_93AC: 
				c.V0 = ram.ReadU16(c.V1);
				c.V1 += 2;
				// The third value is block+0x0A plus 0x100; it eases only when the flag is set,
				// using bit 4.
				c.S1 += 0x100;
				ram.WriteU16(c.S0 + 0x82, (ushort)(c.V0));
				c.V0 = ram.ReadU16(c.V1);
				c.A1 = c.S1 & 0xFFFF;
				if (c.A1 == c.V0) {
					goto lab_80B8_9408;
				}
				c.V0 = ram.ReadU16(c.S0 + 0x7C);
				if (c.V0 != 0) {
					c.V0 = ram.ReadU16(c.S0 + 0x7E);
					c.V0 |= 4;
					ram.WriteU16(c.S0 + 0x7E, (ushort)(c.V0));
					ram.WriteU32(c.S2 + 0x44, c.A1);
					goto lab_80B8_93E0;
				}
				c.V0 = ram.ReadU16(c.V1);
			lab_80B8_9408: 
				ram.WriteU32(c.S2 + 0x44, c.V0);
			lab_80B8_93E0: 
				c.V0 = ram.ReadU16(c.V1);
				c.V1 += 2;
				// The fourth value is block+0x0E minus 4 plus 0x100; it eases only when the flag
				// is clear, using bit 8.
				c.A0 += 0x100;
				ram.WriteU16(c.S0 + 0x84, (ushort)(c.V0));
				c.V0 = ram.ReadU16(c.V1);
				c.A0 &= 0xFFFF;
				if (c.A0 == c.V0) {
					goto lab_80B8_943C;
				}
				c.V0 = ram.ReadU16(c.S0 + 0x7C);
				if (c.V0 == 0) {
					c.V0 = ram.ReadU16(c.S0 + 0x7E);
					c.V0 |= 8;
					ram.WriteU16(c.S0 + 0x7E, (ushort)(c.V0));
					ram.WriteU32(c.S2 + 0x48, c.A0);
					goto lab_80B8_9414;
				}
				c.V0 = ram.ReadU16(c.V1);
			lab_80B8_943C: 
				ram.WriteU32(c.S2 + 0x48, c.V0);
			lab_80B8_9414: 
				c.V0 = ram.ReadU16(c.V1);
				ram.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
				goto lab_80B8_9458;
			}
			goto lab_80B8_9458;
		}
		ram.WriteU16(c.S0 + 0x88, (ushort)(c.V0));
	lab_80B8_9458: 
		c.V0 = ram.ReadU16(c.S0 + 0x7E);
		if (c.V0 != 0) {
			c.V0 = ram.ReadU16(c.S0 + 0x8A);
			c.V0 -= 1;
			ram.WriteU16(c.S0 + 0x8A, (ushort)(c.V0));
			c.V0 &= 0xFFFF;
			if (c.V0 == 0) {
				c.V0 = ram.ReadU16(c.S0 + 0x80);
				c.V0 = (uint)(short)(c.V0);
				ram.WriteU32(c.S2 + 0x3C, c.V0);
				c.V0 = ram.ReadU16(c.S0 + 0x82);
				c.V0 = (uint)(short)(c.V0);
				ram.WriteU32(c.S2 + 0x40, c.V0);
				c.V0 = ram.ReadU16(c.S0 + 0x84);
				c.V0 = (uint)(short)(c.V0);
				ram.WriteU32(c.S2 + 0x44, c.V0);
				c.V0 = ram.ReadU16(c.S0 + 0x86);
				c.V0 = (uint)(short)(c.V0);
				ram.WriteU32(c.S2 + 0x48, c.V0);
				ram.WriteU16(c.S0 + 0x7E, (ushort)(0));
				goto lab_80B8_9708;
			}
			c.A1 = ram.ReadU16(c.S0 + 0x80);
			c.A1 = (uint)(short)(c.A1);
			c.A0 = ram.ReadU32(c.S2 + 0x3C);
			// The step is half the difference, rounded toward zero and kept as a signed 16-bit
			// value. Zero means the word is within 1, so it snaps and clears its bit; otherwise it
			// moves 2 toward the target. Target 0x100 with current 0xF8 gives 4, so the word
			// becomes 0xFA; current 0xFF gives 0 and snaps.
			c.V0 = c.A1 - c.A0;
			c.V1 = c.V0 >> 31;
			c.V0 += c.V1;
			c.V0 <<= 15;
			c.V0 = (uint)((int)c.V0 >> 16);
			if (c.V0 != 0) {
				if ((int)c.V0 <= 0) {
					c.V0 = c.A0 + 2;
				}
				else {
					c.V0 = c.A0 + 2;
					ram.WriteU32(c.S2 + 0x3C, c.V0);
					goto lab_80B8_94AC;
				}
				c.V0 = c.A0 - 2;
				ram.WriteU32(c.S2 + 0x3C, c.V0);
			}
			else {
				ram.WriteU32(c.S2 + 0x3C, c.A1);
				c.V0 = ram.ReadU16(c.S0 + 0x7E);
				c.V0 &= 0xFFFE;
				ram.WriteU16(c.S0 + 0x7E, (ushort)(c.V0));
			}
		lab_80B8_94AC: 
			c.A1 = ram.ReadU16(c.S0 + 0x82);
			c.A1 = (uint)(short)(c.A1);
			c.A0 = ram.ReadU32(c.S2 + 0x40);
			c.V0 = c.A1 - c.A0;
			c.V1 = c.V0 >> 31;
			c.V0 += c.V1;
			c.V0 <<= 15;
			c.V0 = (uint)((int)c.V0 >> 16);
			if (c.V0 != 0) {
				if ((int)c.V0 <= 0) {
					c.V0 = c.A0 + 2;
				}
				else {
					c.V0 = c.A0 + 2;
					ram.WriteU32(c.S2 + 0x40, c.V0);
					goto lab_80B8_94F8;
				}
				c.V0 = c.A0 - 2;
				ram.WriteU32(c.S2 + 0x40, c.V0);
			}
			else {
				ram.WriteU32(c.S2 + 0x40, c.A1);
				c.V0 = ram.ReadU16(c.S0 + 0x7E);
				c.V0 &= 0xFFFD;
				ram.WriteU16(c.S0 + 0x7E, (ushort)(c.V0));
			}
		lab_80B8_94F8: 
			c.A1 = ram.ReadU16(c.S0 + 0x84);
			c.A1 = (uint)(short)(c.A1);
			c.A0 = ram.ReadU32(c.S2 + 0x44);
			c.V0 = c.A1 - c.A0;
			c.V1 = c.V0 >> 31;
			c.V0 += c.V1;
			c.V0 <<= 15;
			c.V0 = (uint)((int)c.V0 >> 16);
			if (c.V0 != 0) {
				if ((int)c.V0 <= 0) {
					c.V0 = c.A0 + 2;
				}
				else {
					c.V0 = c.A0 + 2;
					ram.WriteU32(c.S2 + 0x44, c.V0);
					goto lab_80B8_9544;
				}
				c.V0 = c.A0 - 2;
				ram.WriteU32(c.S2 + 0x44, c.V0);
			}
			else {
				ram.WriteU32(c.S2 + 0x44, c.A1);
				c.V0 = ram.ReadU16(c.S0 + 0x7E);
				c.V0 &= 0xFFFB;
				ram.WriteU16(c.S0 + 0x7E, (ushort)(c.V0));
			}
		lab_80B8_9544: 
			c.A1 = ram.ReadU16(c.S0 + 0x86);
			c.A1 = (uint)(short)(c.A1);
			c.A0 = ram.ReadU32(c.S2 + 0x48);
			c.V0 = c.A1 - c.A0;
			c.V1 = c.V0 >> 31;
			c.V0 += c.V1;
			c.V0 <<= 15;
			c.V0 = (uint)((int)c.V0 >> 16);
			if (c.V0 != 0) {
				if ((int)c.V0 <= 0) {
					c.V0 = c.A0 + 2;
				}
				else {
					c.V0 = c.A0 + 2;
					ram.WriteU32(c.S2 + 0x48, c.V0);
					goto lab_80B8_9708;
				}
				c.V0 = c.A0 - 2;
				ram.WriteU32(c.S2 + 0x48, c.V0);
			}
			else {
				ram.WriteU32(c.S2 + 0x48, c.A1);
				c.V0 = ram.ReadU16(c.S0 + 0x7E);
				c.V0 &= 0xFFF7;
				ram.WriteU16(c.S0 + 0x7E, (ushort)(c.V0));
			}
		}
	lab_80B8_9708: 
		c.RA = ram.ReadU32(c.SP + 28);
		c.S2 = ram.ReadU32(c.SP + 24);
		c.S1 = ram.ReadU32(c.SP + 20);
		c.S0 = ram.ReadU32(c.SP + 16);
		c.SP += 32;
		return;
	}
}
