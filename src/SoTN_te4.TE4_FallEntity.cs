namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_te4 {
    /// <summary>
    /// This adds 0x4000 to field 0xC of the entity whose pointer is stored at 0x8006C26C
    /// (0x80070000 - 0x3D94), but only while the field is at most 0x5FFFF. Example: 0x5C000 becomes
    /// 0x60000 and then stays. The compare is signed, so a negative field always grows. V0 returns
    /// field + 0x4000 even when nothing is stored.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE4_FallEntity(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.A0 = 0x80070000U;
	c.A0 = p.ReadU32(c.A0 - 0x3D94U); // lw   $a0, -0x3D94($a0)
	c.V0 = 0x50000U;
	c.V1 = p.ReadU32(c.A0 + 0xCU); // lw   $v1, 0xC($a0)
	c.V0 = c.V0 | 0xFFFFU;
	c.V0 = ((int)c.V0 < (int)c.V1) ? 1U : 0U;
	if(c.V0 != 0) {
		c.V0 = c.V1 + 0x4000U;
	} else {
		c.V0 = c.V1 + 0x4000U;
		p.WriteU32(c.A0 + 0xCU, c.V0); // sw   $v0, 0xC($a0)
	}
}

    /// <summary>
    /// After func_801C2B70 and the fall step, field 0xC is zeroed when bit 0 of S0 (as it stood on
    /// entry) is set. V0 returns the low byte of S0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C2BCC(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 0x18;
	p.WriteU32(c.SP + 0x14U, c.RA); // sw   $ra, 0x14($sp)
	p.WriteU32(c.SP + 0x10U, c.S0); // sw   $s0, 0x10($sp)
	c.RA = 0x801C2BDC;
	func_801C2B70(c, m);
	c.RA = 0x801C2BE4;
	TE4_FallEntity(c, m);
	c.V0 = c.S0 & 0x1;
	c.V1 = 0x80070000U;
	c.V1 = p.ReadU32(c.V1 - 0x3D94U); // lw   $v1, -0x3D94($v1)
	if(c.V0 == 0) {
		c.V0 = c.S0 & 0xFF;
	} else {
		c.V0 = c.S0 & 0xFF;
		p.WriteU32(c.V1 + 0xCU, 0U); // sw   $zero, 0xC($v1)
	}
	c.RA = p.ReadU32(c.SP + 0x14U); // lw   $ra, 0x14($sp)
	c.S0 = p.ReadU32(c.SP + 0x10U); // lw   $s0, 0x10($sp)
	c.SP = c.SP + 0x18;
}

    /// <summary>
    /// This sets up the 0x88-byte frame that func_801C2C1C fills and releases. It also keeps the
    /// (dx, dy) halfword table from A0 in S2 before falling through.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C2C10(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 0x88;
	p.WriteU32(c.SP + 0x68U, c.S2); // sw   $s2, 0x68($sp)
	c.S2 = c.A0;
	func_801C2C1C(c, m);
}

    /// <summary>
    /// Entered only through func_801C2C10, which has already lowered SP by 0x88 and saved S2 at
    /// 0x68. This body saves the other registers into that frame and pops all 0x88 bytes on return.
    /// It returns 1 after a snap, 4 when a probe sets bit 2, and 0 when field 0xC is negative or no
    /// probe snaps.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C2C1C(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	p.WriteU32(c.SP + 0x80U, c.RA); // sw   $ra, 0x80($sp)
	p.WriteU32(c.SP + 0x7CU, c.S7); // sw   $s7, 0x7C($sp)
	p.WriteU32(c.SP + 0x78U, c.S6); // sw   $s6, 0x78($sp)
	p.WriteU32(c.SP + 0x74U, c.S5); // sw   $s5, 0x74($sp)
	p.WriteU32(c.SP + 0x70U, c.S4); // sw   $s4, 0x70($sp)
	p.WriteU32(c.SP + 0x6CU, c.S3); // sw   $s3, 0x6C($sp)
	p.WriteU32(c.SP + 0x64U, c.S1); // sw   $s1, 0x64($sp)
	p.WriteU32(c.SP + 0x60U, c.S0); // sw   $s0, 0x60($sp)
	c.RA = 0x801C2C40;
	func_801C2B70(c, m);
	c.RA = 0x801C2C48;
	TE4_FallEntity(c, m);
	c.A1 = 0x80070000U;
	c.A1 = p.ReadU32(c.A1 - 0x3D94U); // lw   $a1, -0x3D94($a1)
	c.V0 = p.ReadU32(c.A1 + 0xCU); // lw   $v0, 0xC($a1)
	if((int)c.V0 >= 0) {
		c.S3 = 0U;
		// 0x80040000 - 0x3948 = 0x8003C6B8 holds the probe routine's address, which is reread
		// before each dispatch.
		c.S7 = 0x80040000U;
		c.S7 = c.S7 - 0x3948;
		// 0xEFFFFFFF clears only bit 28 (0x10000000) of field 0x34.
		c.S6 = 0xEFFF0000U;
		c.S6 = c.S6 | 0xFFFFU;
		// Only the low 16 bits matter, because each sum is sign-extended again before the probe.
		c.S4 = p.ReadU16(c.A1 + 0x2U); // lh   $s4, 0x2($a1)
		c.S5 = p.ReadU16(c.A1 + 0x6U); // lh   $s5, 0x6($a1)
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V1 = p.ReadU16(c.S2); // lh   $v1, 0x0($s2)
			c.S2 = c.S2 + 2U;
			c.A2 = c.SP + 0x10;
			c.A3 = 0U;
			c.V0 = p.ReadU16(c.S2); // lh   $v0, 0x0($s2)
			// Offsets accumulate, so each pair is relative to the previous probe point. Example: x
			// = 100 with dx values 0, 4, 4, 4 probes x = 100, 104, 108, 112.
			c.V1 = c.S4 + c.V1;
			c.S4 = c.V1;
			c.V0 = c.S5 + c.V0;
			c.S5 = c.V0;
			c.V1 = c.V1 << 16;
			c.S1 = (uint)((int)c.V1 >> 16);
			c.A0 = c.S1;
			c.V0 = c.V0 << 16;
			c.S0 = (uint)((int)c.V0 >> 16);
			c.V0 = p.ReadU32(c.S7); // lw   $v0, 0x0($s7)
			c.A1 = c.S0;
			c.RA = 0x801C2CC8;
			// The probe takes A0 = x, A1 = y, A2 = result buffer and A3 = 0. It writes flags at
			// buffer+0, and the halfword at buffer+0x18 (SP+0x28) is what a snap adds to field
			// 0x6.
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.A0 = p.ReadU32(c.SP + 0x10U); // lw   $a0, 0x10($sp)
			c.V0 = c.A0 & 0x8000;
			if(c.V0 == 0) {
				c.S2 = c.S2 + 2U;
			} else {
				c.S2 = c.S2 + 2U;
				c.V0 = c.S3 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V1 = 1U;
				// Bit 0x8000 is acted on only for probe index 1; other indices fall through to the
				// bit 0/bit 2 test.
				if(c.V0 != c.V1) {
					c.V0 = c.A0 & 0x5;
					goto L_801C2D94;
				}
				c.V0 = c.A0 & 0x5;
				c.V0 = c.A0 & 0x1;
				if(c.V0 == 0) {
					c.V0 = c.S3 + 1U;
					goto L_801C2D70;
				}
				c.V0 = c.S3 + 1U;
				c.A0 = c.S1;
				// This re-probes at y - 8 into the buffer at SP+0x38. If bit 0 is set there too,
				// this probe is rejected.
				c.A1 = c.S0 - 8U;
				c.A2 = c.SP + 0x38;
				c.V0 = p.ReadU32(c.S7); // lw   $v0, 0x0($s7)
				c.A3 = 0U;
				c.RA = 0x801C2D18;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				c.V0 = p.ReadU32(c.SP + 0x38U); // lw   $v0, 0x38($sp)
				c.V0 = c.V0 & 0x1;
				if(c.V0 != 0) {
					c.V0 = c.S3 + 1U;
					goto L_801C2D70;
				}
				c.V0 = c.S3 + 1U;
				c.A1 = 0x80070000U;
				c.A1 = p.ReadU32(c.A1 - 0x3D94U); // lw   $a1, -0x3D94($a1)
				c.A2 = p.ReadU16(c.SP + 0x28U); // lh   $a2, 0x28($sp)
				c.A0 = p.ReadU16(c.A1 + 0x6U); // lh   $a0, 0x6($a1)
				c.V1 = p.ReadU32(c.A1 + 0x34U); // lw   $v1, 0x34($a1)
				c.V0 = 1U;
				// Every snap zeroes fields 0x8 and 0xC, clears bit 28 of field 0x34 and returns 1.
				p.WriteU32(c.A1 + 0x8U, 0U); // sw   $zero, 0x8($a1)
				p.WriteU32(c.A1 + 0xCU, 0U); // sw   $zero, 0xC($a1)
				// This snap adds 4 on top of the returned halfword; the bit 0 snap below does not.
				c.A0 = c.A0 + 4U;
				c.A0 = c.A0 + c.A2;
				c.V1 = c.V1 & c.S6;
				p.WriteU16(c.A1 + 0x6U, (ushort)(c.A0)); // sh   $a0, 0x6($a1)
				p.WriteU32(c.A1 + 0x34U, c.V1); // sw   $v1, 0x34($a1)
				goto L_801C2E7C;
			}
			c.V0 = c.A0 & 0x5;
			L_801C2D94:
			if(c.V0 == 0) {
				c.V0 = c.S3 + 1U;
			} else {
				c.V0 = c.S3 + 1U;
				c.V0 = c.S3 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V1 = 1U;
				if(c.V0 == c.V1) {
					c.V0 = c.S3 + 1U;
				} else {
					c.V0 = c.S3 + 1U;
					// Bit 2 ends the search with 4, clearing bit 28 but leaving position and
					// velocity as they are.
					c.V0 = c.A0 & 0x4;
					if(c.V0 == 0) {
						c.V0 = 4U;
					} else {
						c.V0 = 4U;
						c.A0 = 0x80070000U;
						c.A0 = p.ReadU32(c.A0 - 0x3D94U); // lw   $a0, -0x3D94($a0)
						c.V1 = p.ReadU32(c.A0 + 0x34U); // lw   $v1, 0x34($a0)
						c.V1 = c.V1 & c.S6;
						p.WriteU32(c.A0 + 0x34U, c.V1); // sw   $v1, 0x34($a0)
						goto L_801C2E7C;
					}
					c.A0 = c.S4 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A1 = c.S5 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.A1 = c.A1 - 8U;
					c.A2 = c.SP + 0x38;
					c.V0 = 0x80040000U;
					c.V0 = p.ReadU32(c.V0 - 0x3948U); // lw   $v0, -0x3948($v0)
					c.A3 = 0U;
					c.RA = 0x801C2DDC;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
					c.V0 = p.ReadU32(c.SP + 0x38U); // lw   $v0, 0x38($sp)
					c.V0 = c.V0 & 0x1;
					if(c.V0 != 0) {
						c.V0 = c.S3 + 1U;
					} else {
						c.V0 = c.S3 + 1U;
						c.A1 = 0x80070000U;
						c.A1 = p.ReadU32(c.A1 - 0x3D94U); // lw   $a1, -0x3D94($a1)
						c.A2 = p.ReadU16(c.SP + 0x28U); // lh   $a2, 0x28($sp)
						c.V1 = p.ReadU16(c.A1 + 0x6U); // lh   $v1, 0x6($a1)
						c.A0 = p.ReadU32(c.A1 + 0x34U); // lw   $a0, 0x34($a1)
						c.V0 = 1U;
						p.WriteU32(c.A1 + 0x8U, 0U); // sw   $zero, 0x8($a1)
						p.WriteU32(c.A1 + 0xCU, 0U); // sw   $zero, 0xC($a1)
						c.V1 = c.V1 + c.A2;
						c.A0 = c.A0 & c.S6;
						p.WriteU16(c.A1 + 0x6U, (ushort)(c.V1)); // sh   $v1, 0x6($a1)
						p.WriteU32(c.A1 + 0x34U, c.A0); // sw   $a0, 0x34($a1)
						goto L_801C2E7C;
					}
				}
			}
			L_801C2D70:
			c.S3 = c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = ((int)c.V0 < 4) ? 1U : 0U;
		} while(c.V0 != 0);
	}
	// Bit 28 of field 0x34 is set whenever 0 is returned.
	c.V1 = 0x80070000U;
	c.V1 = p.ReadU32(c.V1 - 0x3D94U); // lw   $v1, -0x3D94($v1)
	c.V0 = 0U;
	c.A0 = p.ReadU32(c.V1 + 0x34U); // lw   $a0, 0x34($v1)
	c.A1 = 0x10000000U;
	c.A0 = c.A0 | c.A1;
	p.WriteU32(c.V1 + 0x34U, c.A0); // sw   $a0, 0x34($v1)
	L_801C2E7C:
	c.RA = p.ReadU32(c.SP + 0x80U); // lw   $ra, 0x80($sp)
	c.S7 = p.ReadU32(c.SP + 0x7CU); // lw   $s7, 0x7C($sp)
	c.S6 = p.ReadU32(c.SP + 0x78U); // lw   $s6, 0x78($sp)
	c.S5 = p.ReadU32(c.SP + 0x74U); // lw   $s5, 0x74($sp)
	c.S4 = p.ReadU32(c.SP + 0x70U); // lw   $s4, 0x70($sp)
	c.S3 = p.ReadU32(c.SP + 0x6CU); // lw   $s3, 0x6C($sp)
	c.S2 = p.ReadU32(c.SP + 0x68U); // lw   $s2, 0x68($sp)
	c.S1 = p.ReadU32(c.SP + 0x64U); // lw   $s1, 0x64($sp)
	c.S0 = p.ReadU32(c.SP + 0x60U); // lw   $s0, 0x60($sp)
	c.SP = c.SP + 0x88;
}

    /// <summary>
    /// Runs all four probes first, each into its own 0x24-byte buffer from SP+0x10 up to SP+0xA0,
    /// which is below the saved registers. A nonzero low half of A1 makes a snap also zero field
    /// 0x8. It returns 1 after a snap and 0 otherwise, including when field 0xC is negative.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C2E88_te4(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 0xE8;
	p.WriteU32(c.SP + 0xD0U, c.S2); // sw   $s2, 0xD0($sp)
	c.S2 = c.A0;
	p.WriteU32(c.SP + 0xDCU, c.S5); // sw   $s5, 0xDC($sp)
	c.S5 = c.A1;
	p.WriteU32(c.SP + 0xE0U, c.RA); // sw   $ra, 0xE0($sp)
	p.WriteU32(c.SP + 0xD8U, c.S4); // sw   $s4, 0xD8($sp)
	p.WriteU32(c.SP + 0xD4U, c.S3); // sw   $s3, 0xD4($sp)
	p.WriteU32(c.SP + 0xCCU, c.S1); // sw   $s1, 0xCC($sp)
	p.WriteU32(c.SP + 0xC8U, c.S0); // sw   $s0, 0xC8($sp)
	c.RA = 0x801C2EB4;
	func_801C2B70(c, m);
	c.RA = 0x801C2EBC;
	TE4_FallEntity(c, m);
	c.A1 = 0x80070000U;
	c.A1 = p.ReadU32(c.A1 - 0x3D94U); // lw   $a1, -0x3D94($a1)
	c.V0 = p.ReadU32(c.A1 + 0xCU); // lw   $v0, 0xC($a1)
	if((int)c.V0 < 0) {
		c.S1 = c.SP + 0x10;
	} else {
		c.S1 = c.SP + 0x10;
		c.S0 = 0U;
		c.S4 = p.ReadU16(c.A1 + 0x2U); // lh   $s4, 0x2($a1)
		c.S3 = p.ReadU16(c.A1 + 0x6U); // lh   $s3, 0x6($a1)
		while(true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A0 = p.ReadU16(c.S2); // lh   $a0, 0x0($s2)
			c.S2 = c.S2 + 2U;
			c.A1 = p.ReadU16(c.S2); // lh   $a1, 0x0($s2)
			c.S2 = c.S2 + 2U;
			c.A2 = c.S1;
			c.A3 = 0U;
			c.V0 = 0x80040000U;
			c.V0 = p.ReadU32(c.V0 - 0x3948U); // lw   $v0, -0x3948($v0)
			c.A0 = c.S4 + c.A0;
			c.S4 = c.A0;
			c.A1 = c.S3 + c.A1;
			c.S3 = c.A1;
			c.A0 = c.A0 << 16;
			c.A1 = c.A1 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x801C2F28;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V0 = c.S0 + 1U;
			c.S0 = c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = ((int)c.V0 < 4) ? 1U : 0U;
			if(c.V0 == 0) {
				break;
			}
			c.S1 = c.S1 + 0x24;
		}
		c.S1 = c.S1 + 0x24;
		c.A0 = 1U;
		c.S0 = 0U;
		c.S1 = c.SP + 0x10;
		c.A1 = 1U;
		while(true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V1 = p.ReadU32(c.S1); // lw   $v1, 0x0($s1)
			c.V0 = c.V1 & 0x8000;
			if(c.V0 == 0) {
				c.V0 = c.S0 << 16;
			} else {
				c.V0 = c.S0 << 16;
				c.V0 = (uint)((int)c.V0 >> 17);
				if(c.V0 == 0) {
					c.V0 = c.S0 + 1U;
					goto L_ClearIndex;
				}
				c.V0 = c.S0 + 1U;
				goto L_NextProbe;
			}
			c.V0 = c.V1 & 0x1;
			if(c.V0 == 0) {
				c.V0 = c.S0 << 16;
			} else {
				c.V0 = c.S0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				if(c.V0 != c.A1) {
					c.V0 = c.S0 + 1U;
					goto L_NextProbe;
				}
				c.V0 = c.S0 + 1U;
				c.V0 = c.A0 & 0xFFFF;
				if(c.V0 != 0) {
					c.V0 = c.S0 + 1U;
					goto L_NextProbe;
				}
				c.V0 = c.S0 + 1U;
				c.S0 = 0U;
				goto L_CheckProbes;
			}
			c.V0 = (uint)((int)c.V0 >> 16);
			if(c.V0 == c.A1) {
				c.V0 = c.S0 + 1U;
			} else {
				c.V0 = c.S0 + 1U;
				c.A0 = 0U;
			}
			L_NextProbe:
			c.S0 = c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = ((int)c.V0 < 4) ? 1U : 0U;
			if(c.V0 == 0) {
				break;
			}
			c.S1 = c.S1 + 0x24;
		}
		c.S1 = c.S1 + 0x24;
		L_ClearIndex:
		c.S0 = 0U;
		L_CheckProbes:
		c.A2 = c.SP + 0x10;
		c.A3 = 1U;
		c.A0 = 0x80070000U;
		c.A0 = p.ReadU32(c.A0 - 0x3D94U); // lw   $a0, -0x3D94($a0)
		c.A1 = c.S5 & 0xFFFF;
		c.V0 = c.S0 << 16;
		while(true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V1 = (uint)((int)c.V0 >> 16);
			// The buffer offset i * 0x24 is computed as ((i << 3) + i) << 2. Index 2 gives 0x48,
			// the buffer at SP+0x58.
			c.V0 = c.V1 << 3;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.S1 = c.A2 + c.V0;
			c.V0 = p.ReadU32(c.S1); // lw   $v0, 0x0($s1)
			c.V0 = c.V0 & 0x1;
			// The first buffer in index order with bit 0 set decides the snap.
			if(c.V0 != 0) {
				// Only index 1 gets the extra 4 in field 0x6.
				if(c.V1 == c.A3) {
					c.V0 = p.ReadU16(c.A0 + 0x6U); // lh   $v0, 0x6($a0)
					c.V0 = c.V0 + 4U;
					p.WriteU16(c.A0 + 0x6U, (ushort)(c.V0)); // sh   $v0, 0x6($a0)
				}
				c.V0 = p.ReadU16(c.A0 + 0x6U); // lh   $v0, 0x6($a0)
				c.V1 = p.ReadU16(c.S1 + 0x18U); // lh   $v1, 0x18($s1)
				p.WriteU32(c.A0 + 0xCU, 0U); // sw   $zero, 0xC($a0)
				c.V0 = c.V0 + c.V1;
				if(c.A1 == 0) {
					p.WriteU16(c.A0 + 0x6U, (ushort)(c.V0)); // sh   $v0, 0x6($a0)
				} else {
					p.WriteU16(c.A0 + 0x6U, (ushort)(c.V0)); // sh   $v0, 0x6($a0)
					p.WriteU32(c.A0 + 0x8U, 0U); // sw   $zero, 0x8($a0)
				}
				c.V0 = 1U;
				goto L_Return;
			}
			c.V0 = c.S0 + 1U;
			c.S0 = c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = ((int)c.V0 < 4) ? 1U : 0U;
			if(c.V0 == 0) {
				break;
			}
			c.V0 = c.S0 << 16;
		}
		c.V0 = c.S0 << 16;
	}
	c.V0 = 0U;
	L_Return:
	c.RA = p.ReadU32(c.SP + 0xE0U); // lw   $ra, 0xE0($sp)
	c.S5 = p.ReadU32(c.SP + 0xDCU); // lw   $s5, 0xDC($sp)
	c.S4 = p.ReadU32(c.SP + 0xD8U); // lw   $s4, 0xD8($sp)
	c.S3 = p.ReadU32(c.SP + 0xD4U); // lw   $s3, 0xD4($sp)
	c.S2 = p.ReadU32(c.SP + 0xD0U); // lw   $s2, 0xD0($sp)
	c.S1 = p.ReadU32(c.SP + 0xCCU); // lw   $s1, 0xCC($sp)
	c.S0 = p.ReadU32(c.SP + 0xC8U); // lw   $s0, 0xC8($sp)
	c.SP = c.SP + 0xE8;
}

    /// <summary>
    /// This moves the entity by field 0x8 in the word at 0x0 and by 3 in field 0x6, then probes
    /// from three (dx, dy) pairs at A0. It returns 0 when the first probe misses (the move stays)
    /// and 1 on a landing, including when field 0x8 is zero. It returns 0x61 when a side probe hits
    /// without undoing the move. It returns 0xFF or 0x80 when the horizontal move is undone.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE4_UnkCollisionFunc2(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 0x48;
	p.WriteU32(c.SP + 0x38U, c.S0); // sw   $s0, 0x38($sp)
	c.S0 = c.A0;
	c.A2 = c.SP + 0x10;
	c.V1 = 0x80070000U;
	c.V1 = p.ReadU32(c.V1 - 0x3D94U); // lw   $v1, -0x3D94($v1)
	c.A3 = 0U;
	p.WriteU32(c.SP + 0x44U, c.RA); // sw   $ra, 0x44($sp)
	p.WriteU32(c.SP + 0x40U, c.S2); // sw   $s2, 0x40($sp)
	p.WriteU32(c.SP + 0x3CU, c.S1); // sw   $s1, 0x3C($sp)
	c.V0 = p.ReadU32(c.V1); // lw   $v0, 0x0($v1)
	c.A0 = p.ReadU32(c.V1 + 0x8U); // lw   $a0, 0x8($v1)
	c.T0 = p.ReadU16(c.V1 + 0x6U); // lh   $t0, 0x6($v1)
	c.V0 = c.V0 + c.A0;
	c.T0 = c.T0 + 3U;
	p.WriteU32(c.V1, c.V0); // sw   $v0, 0x0($v1)
	p.WriteU16(c.V1 + 0x6U, (ushort)(c.T0)); // sh   $t0, 0x6($v1)
	// The halfword at 0x2 is the upper half of the little-endian word at 0x0, so it must be read
	// after the store above to see the moved position.
	c.V1 = p.ReadU16(c.V1 + 0x2U); // lh   $v1, 0x2($v1)
	c.V0 = p.ReadU16(c.S0); // lh   $v0, 0x0($s0)
	c.S0 = c.S0 + 2U;
	// S1 keeps x + dx0 and S2 keeps y + 3 + dy0 from before the snap; the later probe points build
	// on these.
	c.S1 = c.V1 + c.V0;
	c.A0 = c.S1 << 16;
	c.V0 = p.ReadU16(c.S0); // lh   $v0, 0x0($s0)
	c.A0 = (uint)((int)c.A0 >> 16);
	c.T0 = c.T0 + c.V0;
	c.A1 = c.T0 << 16;
	c.A1 = (uint)((int)c.A1 >> 16);
	c.V0 = 0x80040000U;
	c.V0 = p.ReadU32(c.V0 - 0x3948U); // lw   $v0, -0x3948($v0)
	c.S2 = c.T0;
	c.RA = 0x801C3118;
	ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
	c.V0 = p.ReadU32(c.SP + 0x10U); // lw   $v0, 0x10($sp)
	c.V0 = c.V0 & 0x1;
	if(c.V0 != 0) {
		c.S0 = c.S0 + 2U;
	} else {
		c.S0 = c.S0 + 2U;
		c.V0 = 0U;
		goto L_Return;
	}
	c.V0 = 0x80070000U;
	c.V0 = p.ReadU32(c.V0 - 0x3D94U); // lw   $v0, -0x3D94($v0)
	c.A0 = p.ReadU16(c.SP + 0x28U); // lh   $a0, 0x28($sp)
	c.V1 = p.ReadU16(c.V0 + 0x6U); // lh   $v1, 0x6($v0)
	c.A1 = p.ReadU32(c.V0 + 0x8U); // lw   $a1, 0x8($v0)
	c.V1 = c.V1 + c.A0;
	if(c.A1 == 0) {
		p.WriteU16(c.V0 + 0x6U, (ushort)(c.V1)); // sh   $v1, 0x6($v0)
	} else {
		p.WriteU16(c.V0 + 0x6U, (ushort)(c.V1)); // sh   $v1, 0x6($v0)
		// The second dx is mirrored by the sign of field 0x8. Example: with x = 200 and dx = 6,
		// this gives 194 when field 0x8 is negative and 206 otherwise.
		if((int)c.A1 < 0) {
			c.V0 = p.ReadU16(c.S0); // lh   $v0, 0x0($s0)
			c.S0 = c.S0 + 2U;
			c.V0 = c.S1 - c.V0;
		} else {
			c.V0 = p.ReadU16(c.S0); // lh   $v0, 0x0($s0)
			c.S0 = c.S0 + 2U;
			c.V0 = c.V0 + c.S1;
		}
		c.V0 = c.V0 << 16;
		c.S1 = (uint)((int)c.V0 >> 16);
		c.A0 = c.S1;
		c.A2 = c.SP + 0x10;
		c.V0 = p.ReadU16(c.S0); // lh   $v0, 0x0($s0)
		c.A3 = 0U;
		c.S0 = c.S2 + c.V0;
		// The upper side probe is at y' - 7, where y' = y + 3 + dy0 + dy1.
		c.A1 = c.S0 - 7U;
		c.S2 = 0x80040000U;
		c.S2 = c.S2 - 0x3948;
		c.A1 = c.A1 << 16;
		c.V0 = p.ReadU32(c.S2); // lw   $v0, 0x0($s2)
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 0x801C31B4;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		c.V1 = p.ReadU32(c.SP + 0x10U); // lw   $v1, 0x10($sp)
		c.V0 = c.V1 & 0x1;
		if(c.V0 == 0) {
			c.V1 = c.V1 & 0x8002;
		} else {
			c.V1 = c.V1 & 0x8002;
			c.V0 = 0x2U;
			// Only flags with bit 1 set and bit 15 clear undo the move (0xFF); other hits return
			// 0x61.
			if(c.V1 != c.V0) {
				c.V0 = 0x61U;
				goto L_Return;
			}
			c.V0 = 0x61U;
			c.V1 = 0x80070000U;
			c.V1 = p.ReadU32(c.V1 - 0x3D94U); // lw   $v1, -0x3D94($v1)
			c.A0 = p.ReadU32(c.V1); // lw   $a0, 0x0($v1)
			c.A1 = p.ReadU32(c.V1 + 0x8U); // lw   $a1, 0x8($v1)
			c.V0 = 0xFFU;
			goto L_SnapBack;
		}
		c.A0 = c.S1;
		// The lower side probe is at y' + 8. A hit here returns 1, or 0x61 if bit 15 is set; a
		// miss undoes the move and returns 0x80.
		c.A1 = c.S0 + 8U;
		c.A1 = c.A1 << 16;
		c.A1 = (uint)((int)c.A1 >> 16);
		c.A2 = c.SP + 0x10;
		c.V0 = p.ReadU32(c.S2); // lw   $v0, 0x0($s2)
		c.A3 = 0U;
		c.RA = 0x801C3214;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		c.V1 = p.ReadU32(c.SP + 0x10U); // lw   $v1, 0x10($sp)
		c.V0 = c.V1 & 0x1;
		if(c.V0 == 0) {
			c.V1 = c.V1 & 0x8000;
		} else {
			c.V1 = c.V1 & 0x8000;
			if(c.V1 == 0) {
				c.V0 = 0x1U;
				goto L_Return;
			}
			c.V0 = 0x1U;
			c.V0 = 0x61U;
			goto L_Return;
		}
		c.V1 = 0x80070000U;
		c.V1 = p.ReadU32(c.V1 - 0x3D94U); // lw   $v1, -0x3D94($v1)
		c.A0 = p.ReadU32(c.V1); // lw   $a0, 0x0($v1)
		c.A1 = p.ReadU32(c.V1 + 0x8U); // lw   $a1, 0x8($v1)
		c.V0 = 0x80U;
		// Field 0x0 minus the velocity added at entry gives back the earlier x. V0 keeps 0xFF or
		// 0x80.
		L_SnapBack:
		p.WriteU32(c.V1 + 0x8U, 0U); // sw   $zero, 0x8($v1)
		c.A0 = c.A0 - c.A1;
		p.WriteU32(c.V1, c.A0); // sw   $a0, 0x0($v1)
		goto L_Return;
	}
	c.V0 = 0x1U;
	L_Return:
	c.RA = p.ReadU32(c.SP + 0x44U); // lw   $ra, 0x44($sp)
	c.S2 = p.ReadU32(c.SP + 0x40U); // lw   $s2, 0x40($sp)
	c.S1 = p.ReadU32(c.SP + 0x3CU); // lw   $s1, 0x3C($sp)
	c.S0 = p.ReadU32(c.SP + 0x38U); // lw   $s0, 0x38($sp)
	c.SP = c.SP + 0x48;
}

    /// <summary>
    /// Scans 0xBC-byte slots from A0 while the address is below A1, an unsigned compare with A1
    /// exclusive. The first slot whose halfword at 0x26 is zero goes to TE4_DestroyEntity and is
    /// returned. It returns 0 when no slot qualifies or A0 &gt;= A1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE4_AllocEntity(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 0x18;
	p.WriteU32(c.SP + 0x10U, c.S0); // sw   $s0, 0x10($sp)
	c.S0 = c.A0;
	c.V0 = (c.S0 < c.A1) ? 1U : 0U;
	if(c.V0 == 0) {
		p.WriteU32(c.SP + 0x14U, c.RA); // sw   $ra, 0x14($sp)
	} else {
		p.WriteU32(c.SP + 0x14U, c.RA); // sw   $ra, 0x14($sp)
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = p.ReadU16(c.S0 + 0x26U); // lh   $v0, 0x26($s0)
			if(c.V0 == 0) {
				c.A0 = c.S0;
				c.RA = 0x801C32B0;
				TE4_DestroyEntity(c, m);
				c.V0 = c.S0;
				goto L_Return;
			}
			c.S0 = c.S0 + 0xBC;
			c.V0 = (c.S0 < c.A1) ? 1U : 0U;
		} while(c.V0 != 0);
	}
	c.V0 = 0U;
	L_Return:
	c.RA = p.ReadU32(c.SP + 0x14U); // lw   $ra, 0x14($sp)
	c.S0 = p.ReadU32(c.SP + 0x10U); // lw   $s0, 0x10($sp)
	c.SP = c.SP + 0x18;
}

    /// <summary>
    /// Multiplies a signed halfword from the 256-entry table at 0x80181144 by the sign-extended low
    /// half of A1. Only A0's low byte indexes, so 0x1C5 reads entry 0xC5 at 0x801812CE. HI and LO
    /// are set as mult leaves them, and V0 returns LO.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C32E0(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.A0 = c.A0 & 0xFF;
	c.A0 = c.A0 << 1;
	c.At = 0x80180000U;
	c.At = c.At + c.A0;
	c.V0 = (uint)(short)p.ReadU16(c.At + 0x1144U); // lh   $v0, 0x1144($at)
	c.A1 = c.A1 << 16;
	c.A1 = (uint)((int)c.A1 >> 16);
	long _mult = (long)((int)c.V0) * (long)((int)c.A1);
	c.LO = (uint)(_mult & 0xFFFFFFFF);
	c.HI = (uint)((_mult >> 32) & 0xFFFFFFFF);
	c.V0 = c.LO;
}

    /// <summary>
    /// This does the same table lookup with no multiply and returns the sign-extended entry.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C330C(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.A0 = c.A0 & 0xFF;
	c.A0 = c.A0 << 1;
	c.At = 0x80180000U;
	c.At = c.At + c.A0;
	c.V0 = (uint)(short)p.ReadU16(c.At + 0x1144U); // lh   $v0, 0x1144($at)
}

    /// <summary>
    /// Field 0x8 gets table[angle] * speed and field 0xC gets table[angle - 0x40] * speed. The
    /// subtraction happens before masking, so angle 0x20 uses entry 0xE0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE4_SetEntityVelocityFromAngle(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 0x20;
	p.WriteU32(c.SP + 0x10U, c.S0); // sw   $s0, 0x10($sp)
	c.S0 = c.A0;
	c.A0 = c.S0 & 0xFF;
	p.WriteU32(c.SP + 0x14U, c.S1); // sw   $s1, 0x14($sp)
	c.S1 = c.A1 << 16;
	c.S1 = (uint)((int)c.S1 >> 16);
	p.WriteU32(c.SP + 0x18U, c.RA); // sw   $ra, 0x18($sp)
	c.A1 = c.S1;
	c.RA = 0x801C3350;
	func_801C32E0(c, m);
	c.S0 = c.S0 - 0x40;
	c.A0 = c.S0 & 0xFF;
	c.V1 = 0x80070000U;
	c.V1 = p.ReadU32(c.V1 - 0x3D94U); // lw   $v1, -0x3D94($v1)
	c.A1 = c.S1;
	p.WriteU32(c.V1 + 0x8U, c.V0); // sw   $v0, 0x8($v1)
	c.RA = 0x801C336C;
	func_801C32E0(c, m);
	c.V1 = 0x80070000U;
	c.V1 = p.ReadU32(c.V1 - 0x3D94U); // lw   $v1, -0x3D94($v1)
	p.WriteU32(c.V1 + 0xCU, c.V0); // sw   $v0, 0xC($v1)
	c.RA = p.ReadU32(c.SP + 0x18U); // lw   $ra, 0x18($sp)
	c.S1 = p.ReadU32(c.SP + 0x14U); // lw   $s1, 0x14($sp)
	c.S0 = p.ReadU32(c.SP + 0x10U); // lw   $s0, 0x10($sp)
	c.SP = c.SP + 0x20;
}

    /// <summary>
    /// dx in A0 and dy in A1 are swapped so ratan2 gets dy first. The result is shifted right 4
    /// (arithmetic), offset by 0x40 and wrapped to 0..255. Example: 0x400 gives 0x80, and -0x400
    /// gives 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C3394_te4(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 0x18;
	p.WriteU32(c.SP + 0x10U, c.RA); // sw   $ra, 0x10($sp)
	c.A1 = c.A1 << 16;
	c.V0 = c.A0 << 16;
	c.A0 = (uint)((int)c.A1 >> 16);
	c.A1 = (uint)((int)c.V0 >> 16);
	c.RA = 0x801C33B0;
	SoTN_main.ratan2(c, m);
	c.V0 = (uint)((int)c.V0 >> 4);
	c.V0 = c.V0 + 0x40U;
	c.V0 = c.V0 & 0xFF;
	c.RA = p.ReadU32(c.SP + 0x10U); // lw   $ra, 0x10($sp)
	c.SP = c.SP + 0x18;
}

    /// <summary>
    /// A0 and A1 are entity pointers. The routine at 0x801C3394 gets second minus first for
    /// halfwords 0x2 and 0x6, wrapped to 16 bits: 0x7000 - (-0x2000) becomes -0x7000.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE4_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) {
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 0x18;
	p.WriteU32(c.SP + 0x10U, c.RA); // sw   $ra, 0x10($sp)
	c.V0 = p.ReadU16(c.A1 + 0x2U); // lh   $v0, 0x2($a1)
	c.A2 = p.ReadU16(c.A0 + 0x2U); // lh   $a2, 0x2($a0)
	c.A1 = p.ReadU16(c.A1 + 0x6U); // lh   $a1, 0x6($a1)
	c.V1 = p.ReadU16(c.A0 + 0x6U); // lh   $v1, 0x6($a0)
	c.V0 = c.V0 - c.A2;
	c.A1 = c.A1 - c.V1;
	c.V0 = c.V0 << 16;
	c.A1 = c.A1 << 16;
	c.A0 = (uint)((int)c.V0 >> 16);
	c.A1 = (uint)((int)c.A1 >> 16);
	c.RA = 0x801C3400;
	ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C3394U);
	c.V0 = c.V0 & 0xFF;
	c.RA = p.ReadU32(c.SP + 0x10U); // lw   $ra, 0x10($sp)
	c.SP = c.SP + 0x18;
}
}
