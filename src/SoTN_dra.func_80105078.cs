/*
 * Lights and projects a chain of 18 three-vertex entries through the geometry routines in
 * SoTN_main, working on the register state in c and the memory in m. func_80105078 builds its
 * rotation, light and color matrices once. It then walks linked entries, starting at 0x80086FEC
 * plus 52 times the word at 0x80137E44. For each entry it scales three vertices by A0, projects
 * them into the entry, and sets the entry's depth and a draw-mode halfword chosen from A1.
 * func_80105408 only stores two fixed words.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_80105078(CpuContext c, IMemory m) {
		PSMemory vmem = (PSMemory)m;
		// Opens a 0xE0-byte frame, saving RA, FP and S0..S7 at 0xB8..0xDC for restoring at the
		// end; FP and S7 then hold the A0 scale and the A1 mode across every call.
		c.SP -= 0xE0;
		vmem.WriteU32(c.SP + 0xD8, c.FP);
		c.FP = c.A0;
		vmem.WriteU32(c.SP + 0xD4, c.S7);
		c.S7 = c.A1;
		vmem.WriteU32(c.SP + 0xB8, c.S0);
		c.S0 = 0x80130000;
		c.S0 += 0x79C8;
		c.A0 = c.S0;
		vmem.WriteU32(c.SP + 0xBC, c.S1);
		c.S1 = 0x80130000;
		c.S1 += 0x7E00;
		c.A1 = c.S1;
		c.V0 = 0x80;
		vmem.WriteU32(c.SP + 0xDC, c.RA);
		vmem.WriteU32(c.SP + 0xD0, c.S6);
		vmem.WriteU32(c.SP + 0xCC, c.S5);
		vmem.WriteU32(c.SP + 0xC8, c.S4);
		vmem.WriteU32(c.SP + 0xC4, c.S3);
		vmem.WriteU32(c.SP + 0xC0, c.S2);
		vmem.WriteU8(c.SP + 0x70, (byte)(c.V0 >> 0));
		vmem.WriteU8(c.SP + 0x71, (byte)(c.V0 >> 0));
		vmem.WriteU8(c.SP + 0x72, (byte)(c.V0 >> 0));
		vmem.WriteU8(c.SP + 0x73, 0);
		c.RA = 0x801050DC;
		// Both RotMatrix calls read the angle vector at 0x801379C8. They fill 0x80137E00, which
		// later gets a translation and is loaded for projection, and 0x80137E20, which is loaded
		// as the light matrix.
		SoTN_main.RotMatrix(c, m);
		c.A0 = c.S0;
		c.S0 = 0x80130000;
		c.S0 += 0x7E20;
		c.A1 = c.S0;
		c.RA = 0x801050F0;
		SoTN_main.RotMatrix(c, m);
		c.A0 = 0x800A0000;
		c.A0 += 0x37B8;
		// Low seven bits of A1, used as a uniform color when bit 0x80 of A1 is set.
		c.S6 = c.S7 & 0x7F;
		c.RA = 0x80105100;
		SoTN_main.SetColorMatrix(c, m);
		c.A0 = c.S0;
		c.RA = 0x80105108;
		SoTN_main.SetLightMatrix(c, m);
		c.A0 = 0xC0;
		c.A1 = 0xC0;
		c.A2 = 0xC0;
		c.RA = 0x80105118;
		SoTN_main.SetBackColor(c, m);
		c.T0 = 0x800A0000;
		c.T0 += 0x34C0;
		// Pointer slots: 0x90 is the vertex-pointer table cursor, 0x98, 0xA0 and 0xA8 point at the
		// scaled vertices at SP+0x40, 0x48 and 0x50, and 0xB0 points at SP+0x78. Slot 0x88 is the
		// entry counter.
		vmem.WriteU32(c.SP + 0x90, c.T0);
		c.T0 = c.SP + 0x40;
		vmem.WriteU32(c.SP + 0x98, c.T0);
		c.T0 = c.SP + 0x48;
		vmem.WriteU32(c.SP + 0xA0, c.T0);
		c.T0 = c.SP + 0x50;
		vmem.WriteU32(c.SP + 0xA8, c.T0);
		c.T0 = c.SP + 0x78;
		c.V1 = 0x80130000;
		c.V1 = vmem.ReadU32(c.V1 + 0x7E44);
		vmem.WriteU32(c.SP + 0x88, 0);
		vmem.WriteU32(c.SP + 0xB0, c.T0);
		// V0 = ((V1*3)*4 + V1)*4 = 52*V1, so each index step moves 0x34 bytes; V1 = 2 starts at
		// 0x80086FEC + 0x68 = 0x80087054.
		c.V0 = c.V1 << 1;
		c.V0 += c.V1;
		c.V0 <<= 2;
		c.V0 += c.V1;
		c.V0 <<= 2;
		c.V1 = 0x80080000;
		c.V1 += 0x6FEC;
		c.S0 = c.V0 + c.V1;
		
		do {
		Interrupts.Poll(c, m);
		// With a zero scale nothing is projected, and only the halfword at +0x32 is set to 8.
		if ((int)c.FP == 0) {
			c.V0 = 0x8;
			vmem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 >> 0));
		} else {
		c.V0 = 0x8;
		c.A0 = 0x80130000;
		c.A0 += 0x7E00;
		c.A1 = 0x80130000;
		c.A1 += 0x79D0;
		c.S2 = 0;
		c.RA = 0x80105190;
		SoTN_main.TransMatrix(c, m);
		c.A0 = 0x80130000;
		c.A0 += 0x7E00;
		c.RA = 0x801051A0;
		SoTN_main.SetRotMatrix(c, m);
		c.A0 = 0x80130000;
		c.A0 += 0x7E00;
		c.RA = 0x801051B0;
		SoTN_main.SetTransMatrix(c, m);
		// The inner loop runs three times, and each pass reads one vertex pointer from the table,
		// 4 bytes apart.
		c.S1 = vmem.ReadU32(c.SP + 0x90);
		vmem.WriteU32(c.SP + 0x7C, 0);
		while (true) {
		Interrupts.Poll(c, m);
		c.V0 = vmem.ReadU32(c.S1 + 0x0);
		c.V0 = (uint)(short)vmem.ReadU16(c.V0 + 0x0);
		// Each coordinate is the signed halfword times FP, arithmetic-shifted right by 8, so 0x100
		// acts as 1.0. For example, 0x40 with FP = 0x200 gives 0x80. The result is stored as 16
		// bits in vertex S2 and, sign-extended, in the 32-bit vector at SP+0x28.
		long result_s1 = (long)(int)c.V0 * (long)(int)c.FP;
		c.LO = (uint)((int)(result_s1 >> 0));
		c.HI = (uint)((int)(result_s1 >> 32));
		c.T0 = vmem.ReadU32(c.SP + 0x98);
		c.A1 = c.S2 << 3;
		c.V1 = c.T0 + c.A1;
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		vmem.WriteU16(c.V1 + 0x0, (ushort)(c.V0 >> 0));
		c.V0 <<= 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		vmem.WriteU32(c.SP + 0x28, c.V0);
		c.V0 = vmem.ReadU32(c.S1 + 0x0);
		c.V0 = (uint)(short)vmem.ReadU16(c.V0 + 0x2);
		long result_s2 = (long)(int)c.V0 * (long)(int)c.FP;
		c.LO = (uint)((int)(result_s2 >> 0));
		c.HI = (uint)((int)(result_s2 >> 32));
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		vmem.WriteU16(c.V1 + 0x2, (ushort)(c.V0 >> 0));
		c.V0 <<= 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		vmem.WriteU32(c.SP + 0x2C, c.V0);
		c.V0 = vmem.ReadU32(c.S1 + 0x0);
		c.V0 = (uint)(short)vmem.ReadU16(c.V0 + 0x4);
		long result_s3 = (long)(int)c.V0 * (long)(int)c.FP;
		c.LO = (uint)((int)(result_s3 >> 0));
		c.HI = (uint)((int)(result_s3 >> 32));
		c.A0 = c.SP + 0x28;
		c.S2 = c.S2 + 1;
		c.S1 = c.S1 + 0x4;
		c.V0 = c.SP + 0x58;
		c.A1 = c.V0 + c.A1;
		c.V0 = c.LO;
		c.V0 = (uint)((int)c.V0 >> 8);
		vmem.WriteU16(c.V1 + 0x4, (ushort)(c.V0 >> 0));
		c.V0 <<= 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		vmem.WriteU32(c.SP + 0x30, c.V0);
		c.RA = 0x80105260;
		// Normalizes the 32-bit copy into SP+0x58 + 8*vertex.
		SoTN_main.VectorNormalS(c, m);
		c.V0 = ((int)c.S2 < 3) ? 1u : 0;
		if (c.V0 == 0) {
			break;
		}
		c.S4 = c.S0 + 0x8;
		}
		c.S4 = c.S0 + 0x8;
		c.A3 = c.S4;
		c.S5 = c.S0 + 0x14;
		c.S1 = c.S0 + 0x20;
		c.V0 = c.SP + 0x7C;
		c.A0 = vmem.ReadU32(c.SP + 0x98);
		c.A1 = vmem.ReadU32(c.SP + 0xA0);
		c.A2 = vmem.ReadU32(c.SP + 0xA8);
		c.T0 = vmem.ReadU32(c.SP + 0xB0);
		c.S2 = c.SP + 0x80;
		vmem.WriteU32(c.SP + 0x10, c.S5);
		vmem.WriteU32(c.SP + 0x14, c.S1);
		vmem.WriteU32(c.SP + 0x1C, c.V0);
		vmem.WriteU32(c.SP + 0x20, c.S2);
		vmem.WriteU32(c.SP + 0x18, c.T0);
		c.RA = 0x801052A8;
		// Projects the vertices into the entry at +0x08, +0x14 and +0x20, with p at SP+0x78, the
		// depth slot at SP+0x7C and flags at SP+0x80. The return value in S3 gives the clip sign.
		SoTN_main.RotAverageNclip3(c, m);
		c.S3 = c.V0;
		if ((int)c.S3 >= 0) {
			c.V0 = 0x2;
		} else {
		// A negative result repeats the projection with vertices 1 and 2 swapped in both input and
		// output; its return value is dropped.
		c.V0 = 0x2;
		c.A0 = vmem.ReadU32(c.SP + 0x98);
		c.A1 = vmem.ReadU32(c.SP + 0xA8);
		c.A2 = vmem.ReadU32(c.SP + 0xA0);
		c.T0 = vmem.ReadU32(c.SP + 0xB0);
		c.A3 = c.S4;
		vmem.WriteU32(c.SP + 0x10, c.S1);
		vmem.WriteU32(c.SP + 0x14, c.S5);
		vmem.WriteU32(c.SP + 0x1C, c.S2);
		vmem.WriteU32(c.SP + 0x18, c.T0);
		c.RA = 0x801052DC;
		SoTN_main.RotAverage3(c, m);
		c.V0 = 0x2;
		}
		vmem.WriteU8(c.S0 + 0x7, (byte)(c.V0 >> 0));
		c.V0 = vmem.ReadU32(c.SP + 0x7C);
		// Depth and draw mode are written only when the depth slot is below 0xF0, compared signed.
		c.V0 = ((int)c.V0 < 0xF0) ? 1u : 0;
		if (c.V0 != 0) {
		if ((int)c.S3 >= 0) {
			c.V0 = 0x80090000;
			// The entry depth is the halfword at 0x80097408, plus 3 for a non-negative clip result
			// or minus 3 for a negative one.
			c.V0 = vmem.ReadU16(c.V0 + 0x7408);
			c.V0 += 0x3;
		} else {
		c.V0 = 0x80090000;
		c.V0 = vmem.ReadU16(c.V0 + 0x7408);
		c.V0 -= 0x3;
		}
		vmem.WriteU16(c.S0 + 0x26, (ushort)(c.V0 >> 0));
		uint drawMode = 0x35;
		// A1 = 0 keeps mode 0x35 and leaves the colors untouched.
		if (c.S7 != 0) {
			c.V0 = c.S7 & 0x80;
			// Bit 0x80 copies A1 & 0x7F into both color triples.
			if (c.V0 != 0) {
				vmem.WriteU8(c.S0 + 0x12, (byte)(c.S6 >> 0));
				vmem.WriteU8(c.S0 + 0x11, (byte)(c.S6 >> 0));
				vmem.WriteU8(c.S0 + 0x10, (byte)(c.S6 >> 0));
				vmem.WriteU8(c.S0 + 0x6, (byte)(c.S6 >> 0));
				vmem.WriteU8(c.S0 + 0x5, (byte)(c.S6 >> 0));
				vmem.WriteU8(c.S0 + 0x4, (byte)(c.S6 >> 0));
			} else if ((int)c.S7 < 0x11) {
				c.V0 = 0x10;
				c.V0 -= c.S7;
				c.V0 <<= 3;
				vmem.WriteU8(c.S0 + 0x6, (byte)(c.V0 >> 0));
				vmem.WriteU8(c.S0 + 0x5, (byte)(c.V0 >> 0));
				vmem.WriteU8(c.S0 + 0x4, (byte)(c.V0 >> 0));
			} else if ((int)c.S7 < 0x21) {
				c.V0 = 0x20;
				c.V0 -= c.S7;
				c.V0 <<= 3;
				vmem.WriteU8(c.S0 + 0x12, (byte)(c.V0 >> 0));
				vmem.WriteU8(c.S0 + 0x11, (byte)(c.V0 >> 0));
				vmem.WriteU8(c.S0 + 0x10, (byte)(c.V0 >> 0));
			} else {
				drawMode = 0x8;
			}
		}
		c.V0 = drawMode;
		vmem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 >> 0));
		}
		}
		// Counts the entry, moves the table cursor by three pointers and follows the entry's first
		// word to the next entry, stopping after 18.
		c.T0 = vmem.ReadU32(c.SP + 0x88);
		c.T0 += 0x1;
		vmem.WriteU32(c.SP + 0x88, c.T0);
		c.T0 = vmem.ReadU32(c.SP + 0x90);
		c.S0 = vmem.ReadU32(c.S0 + 0x0);
		c.T0 += 0xC;
		vmem.WriteU32(c.SP + 0x90, c.T0);
		c.T0 = vmem.ReadU32(c.SP + 0x88);
		c.V0 = ((int)c.T0 < 0x12) ? 1u : 0;
		} while (c.V0 != 0);
		c.RA = vmem.ReadU32(c.SP + 0xDC);
		c.FP = vmem.ReadU32(c.SP + 0xD8);
		c.S7 = vmem.ReadU32(c.SP + 0xD4);
		c.S6 = vmem.ReadU32(c.SP + 0xD0);
		c.S5 = vmem.ReadU32(c.SP + 0xCC);
		c.S4 = vmem.ReadU32(c.SP + 0xC8);
		c.S3 = vmem.ReadU32(c.SP + 0xC4);
		c.S2 = vmem.ReadU32(c.SP + 0xC0);
		c.S1 = vmem.ReadU32(c.SP + 0xBC);
		c.S0 = vmem.ReadU32(c.SP + 0xB8);
		c.SP += 0xE0;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_80105408(CpuContext c, IMemory m) {
		PSMemory vmem = (PSMemory)m;
		// Writes 0x1000 to the word at 0x80072EF4 and 1 to the word at 0x80072EFC, changing only
		// V0 and At among the registers.
		c.V0 = 0x1000;
		c.At = 0x80070000;
		vmem.WriteU32(c.At + 0x2EF4, c.V0);
		c.V0 = 0x1;
		c.At = 0x80070000;
		vmem.WriteU32(c.At + 0x2EFC, c.V0);
	}
}
