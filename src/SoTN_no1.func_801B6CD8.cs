/*
 * Updates a linked chain of up to 39 nodes from a wave of 14 animated values, then copies three
 * bytes from the record at S5 into two global areas and restores the saved registers. Unless the
 * word at 0x80180EEC equals 2, a first loop advances 14 16-bit counters at 0x801D6340 and runs
 * each through rsin and a per-entry scale from 0x80180F28, storing a 16-bit result at 0x801D635C.
 * A second loop walks the list, writing wave-shifted 16-bit fields and byte fields into each node
 * and clamping them against the S4 and S3 limits. The code expects S0, S3, S4, S5 and SP to be set
 * on entry and unwinds a 0x58-byte frame on exit.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_no1{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_801B6CD8(CpuContext c, IMemory m)
	{
		var memory = (PSMemory)m;
		c.V0 = 0x2;
		c.V1 = 0x80180000;
		c.V1 = memory.ReadU32((uint)(c.V1 + 0xeec));
		// S0 is replaced by the word it points to, so the first node handled is the one linked
		// from the incoming S0; the second loop advances the same way through offset 0.
		c.S0 = memory.ReadU32((uint)(c.S0 + 0x0));
		// When the word equals 2, both loops are skipped and control goes straight to the byte
		// copies and register restore.
		if (c.V1 != c.V0){
			c.S2 = 0;
			c.S1 = 0x801d0000;
			c.S1 = c.S1 + 0x6340;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.V0 = memory.ReadU16(c.S1);
				// Each counter steps by 0x10 per pass and wraps within 16 bits when stored; A0 is
				// the same sum sign-extended from 16 bits, so rsin receives a value from -32768 to
				// 32767.
				c.V0 = c.V0 + 0x10;
				c.A0 = c.V0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				memory.WriteU16(c.S1, (ushort)(c.V0));
				c.RA = 0x801b6d18;
				SoTN_main.rsin(c, m);
				c.A0 = c.S2 << 1;
				c.At = 0x80180000;
				c.At = c.At + c.A0;
				c.V1 = memory.ReadU16((uint)(c.At + 0xf28));
				// The rsin result left in V0 is shifted right arithmetically by 10 and multiplied
				// by the 16-bit scale for entry S2; only the low word of the product is used.
				c.V0 = (uint)((int)c.V0 >> 10);
				long product = (long)(int)c.V0 * (int)c.V1;
				c.LO = (uint)product;
				c.HI = (uint)(product >> 32);
				c.S2 = c.S2 + 0x1;
				c.V1 = 0x801d0000;
				c.V1 = c.V1 + 0x635c;
				c.V0 = c.LO;
				// Sign-extending the low 16 bits and shifting right 3 more divides by 8: a shifted
				// result of 4 times a scale of 100 gives 400 and stores 50.
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 19);
				c.At = 0x801d0000;
				c.At = c.At + c.A0;
				memory.WriteU16((uint)(c.At + 0x635c), (ushort)(c.V0));
				// Fourteen entries are produced because the second loop reads entries k and k+1
				// with k up to 12.
				c.V0 = ((int)c.S2 < 0xe) ? 1u : 0;
				if (c.V0 == 0){
					break;
				}
				c.S1 = c.S1 + 0x2;
			}
			c.S1 = c.S1 + 0x2;
			c.S2 = 0;
			c.A2 = 0x80;
			// T1 is the first wave entry at 0x801D635C, left in V1 by the last pass, and T4 the
			// second; A1 and A3 are the low halves of S4 and S3 sign-extended, and T3 and T2
			// record whether A3 is below 0x70 and 0xF0.
			c.T1 = c.V1;
			c.T4 = c.T1 + 0x2;
			c.V0 = c.S4 << 16;
			c.A1 = (uint)((int)c.V0 >> 16);
			c.T0 = c.S3;
			c.V0 = c.S3 << 16;
			c.A3 = (uint)((int)c.V0 >> 16);
			c.T3 = ((int)c.A3 < 0x70) ? 1u : 0;
			c.T2 = ((int)c.A3 < 0xf0) ? 1u : 0;
			c.V0 = ((int)c.S2 < 0xd) ? 1u : 0;
			while (true)
			{
				Interrupts.Poll(c, m);
				// Nodes fall into three bands of 13 by S2: 0 to 12 use an offset of -16, 13 to 25
				// use 0x6F and 26 to 38 use 0xEE.
				if (c.V0 == 0){
					c.V0 = ((int)c.S2 < 0x1a) ? 1u : 0;
				}
				else{
					c.V0 = ((int)c.S2 < 0x1a) ? 1u : 0;
					c.A0 = 0xfffffff0;
					goto code_31;
				}
				if (c.V0 == 0){
					c.A0 = 0xee;
				}
				else{
					c.A0 = 0xee;
					c.A0 = 0x6f;
				}
			code_31:
				c.V0 = 0x4ec40000;
				c.V0 = c.V0 | 0xec4f;
				long product = (long)(int)c.S2 * (int)c.V0;
				c.LO = (uint)product;
				c.HI = (uint)(product >> 32);
				c.V0 = 0xff;
				c.V1 = (uint)((int)c.S2 >> 0x1f);
				// Each node starts with bytes 0x0C and 0x24 at 0x80 and bytes 0x18 and 0x30 at
				// 0xFF before any clamping.
				memory.WriteU8((uint)(c.S0 + 0x24), (byte)(c.A2));
				memory.WriteU8((uint)(c.S0 + 0xc), (byte)(c.A2));
				memory.WriteU8((uint)(c.S0 + 0x30), (byte)(c.V0));
				memory.WriteU8((uint)(c.S0 + 0x18), (byte)(c.V0));
				c.V0 = c.HI;
				c.V0 = (uint)((int)c.V0 >> 0x2);
				c.V0 = c.V0 - c.V1;
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.S2 - c.V1;
				c.V1 = c.V1 << 1;
				// The 16-bit fields at 0x08 and 0x20 take the band offset plus wave entries k and
				// k+1; 0x14 and 0x2C hold the same values plus 0x80.
				c.V0 = c.V1 + c.T1;
				c.V0 = memory.ReadU16(c.V0);
				c.V1 = c.V1 + c.T4;
				c.V0 = c.A0 + c.V0;
				memory.WriteU16((uint)(c.S0 + 0x8), (ushort)(c.V0));
				c.V0 = memory.ReadU16(c.V1);
				c.V0 = c.A0 + c.V0;
				memory.WriteU16((uint)(c.S0 + 0x20), (ushort)(c.V0));
				c.V0 = memory.ReadU16((uint)(c.S0 + 0x8));
				c.V1 = memory.ReadU16((uint)(c.S0 + 0x20));
				c.V0 = c.V0 + 0x80;
				c.V1 = c.V1 + 0x80;
				memory.WriteU16((uint)(c.S0 + 0x14), (ushort)(c.V0));
				c.V0 = ((int)c.S2 < 0xd) ? 1u : 0;
				if (c.V0 == 0){
					memory.WriteU16((uint)(c.S0 + 0x2c), (ushort)(c.V1));
				}
				else{
					memory.WriteU16((uint)(c.S0 + 0x2c), (ushort)(c.V1));
					// In the first band a node is left as set when A1 is 0x70 or more; the middle
					// band uses 0xF0 and the last 0x100.
					c.V0 = ((int)c.A1 < 0x70) ? 1u : 0;
					if (c.V0 == 0){
						goto code_103;
					}
					c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 0x14));
					c.V0 = c.V0 - 0x80;
					// Compares A1 with the 0x14 field less 0x80; when A1 is not below it, 0x08 is
					// pinned to S4 and byte 0x0C is derived from the gap.
					c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0;
					if (c.V0 != 0){
						memory.WriteU16((uint)(c.S0 + 0x32), (ushort)0);
					}
					else{
						memory.WriteU16((uint)(c.S0 + 0x32), (ushort)0);
						c.V0 = memory.ReadU8((uint)(c.S0 + 0x14));
						memory.WriteU16((uint)(c.S0 + 0x8), (ushort)(c.S4));
						c.V1 = memory.ReadU8((uint)(c.S0 + 0x8));
						// The byte becomes the complement of (low byte of 0x14 minus low byte of
						// S4), i.e. S4 minus 0x14 minus 1 modulo 256; results below 0x80 are
						// raised to 0x80, e.g. S4 = 0x10 and 0x14 = 0x60 gives 0xAF, which is
						// kept.
						c.V0 = c.V0 - c.V1;
						c.V0 = ~(0u | c.V0);
						memory.WriteU8((uint)(c.S0 + 0xc), (byte)(c.V0));
						c.V0 = memory.ReadU8((uint)(c.S0 + 0xc));
						c.V0 = (c.V0 < 0x80) ? 1u : 0;
						if (c.V0 != 0){
							memory.WriteU8((uint)(c.S0 + 0xc), (byte)(c.A2));
						}
					}
					c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 0x14));
					// If A3 is below the 0x14 field, byte 0x18 is set from S3 the same way and
					// 0x14 is pinned to S3.
					c.V0 = ((int)c.A3 < (int)c.V0) ? 1u : 0;
					if (c.V0 != 0){
						c.V0 = memory.ReadU8((uint)(c.S0 + 0x14));
						c.V0 = c.V0 - c.T0;
						c.V0 = ~(0u | c.V0);
						memory.WriteU8((uint)(c.S0 + 0x18), (byte)(c.V0));
						c.V0 = memory.ReadU8((uint)(c.S0 + 0x18));
						c.V0 = (c.V0 < 0x80) ? 1u : 0;
						if (c.V0 != 0){
							memory.WriteU8((uint)(c.S0 + 0x18), (byte)(c.A2));
						}
						memory.WriteU16((uint)(c.S0 + 0x14), (ushort)(c.S3));
					}
					// The same test on the 0x2C field pins 0x20 to S4 and sets byte 0x24 from the
					// gap.
					c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 0x2c));
					c.V0 = c.V0 - 0x80;
					c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0;
					if (c.V0 != 0){
						goto code_99;
					}
					c.V0 = memory.ReadU8((uint)(c.S0 + 0x2c));
					memory.WriteU16((uint)(c.S0 + 0x20), (ushort)(c.S4));
					c.V1 = memory.ReadU8((uint)(c.S0 + 0x20));
					c.V0 = c.V0 - c.V1;
					c.V1 = memory.ReadU8((uint)(c.S0 + 0xc));
					c.V0 = ~(0u | c.V0);
					c.V1 = (c.V1 < 0x80) ? 1u : 0;
					if (c.V1 == 0){
						memory.WriteU8((uint)(c.S0 + 0x24), (byte)(c.V0));
						goto code_99;
					}
					memory.WriteU8((uint)(c.S0 + 0x24), (byte)(c.V0));
					memory.WriteU8((uint)(c.S0 + 0xc), (byte)(c.A2));
					goto code_99;
				}
				c.V0 = ((int)c.S2 < 0x1a) ? 1u : 0;
				if (c.V0 == 0){
					goto code_88;
				}
				// In the middle band, when A3 was below 0x70 at loop start, the loop ends at the
				// first node of this band and no later node is updated.
				if (c.T3 != 0){
					c.V0 = ((int)c.A1 < 0xf0) ? 1u : 0;
					goto code_243;
				}
				c.V0 = ((int)c.A1 < 0xf0) ? 1u : 0;
				if (c.V0 == 0){
					goto code_103;
				}
				c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 0x14));
				c.V0 = c.V0 - 0x80;
				c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0;
				if (c.V0 != 0){
					memory.WriteU16((uint)(c.S0 + 0x32), (ushort)0);
				}
				else{
					memory.WriteU16((uint)(c.S0 + 0x32), (ushort)0);
					c.V0 = memory.ReadU8((uint)(c.S0 + 0x14));
					memory.WriteU16((uint)(c.S0 + 0x8), (ushort)(c.S4));
					c.V1 = memory.ReadU8((uint)(c.S0 + 0x8));
					c.V0 = c.V0 - c.V1;
					c.V0 = ~(0u | c.V0);
					memory.WriteU8((uint)(c.S0 + 0xc), (byte)(c.V0));
					c.V0 = memory.ReadU8((uint)(c.S0 + 0xc));
					c.V0 = (c.V0 < 0x80) ? 1u : 0;
					if (c.V0 != 0){
						memory.WriteU8((uint)(c.S0 + 0xc), (byte)(c.A2));
					}
				}
				c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 0x14));
				c.V0 = ((int)c.A3 < (int)c.V0) ? 1u : 0;
				if (c.V0 != 0){
					c.V0 = memory.ReadU8((uint)(c.S0 + 0x14));
					c.V0 = c.V0 - c.T0;
					c.V0 = ~(0u | c.V0);
					memory.WriteU8((uint)(c.S0 + 0x18), (byte)(c.V0));
					c.V0 = memory.ReadU8((uint)(c.S0 + 0x18));
					c.V0 = (c.V0 < 0x80) ? 1u : 0;
					if (c.V0 != 0){
						memory.WriteU8((uint)(c.S0 + 0x18), (byte)(c.A2));
					}
					memory.WriteU16((uint)(c.S0 + 0x14), (ushort)(c.S3));
				}
				c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 0x2c));
				c.V0 = c.V0 - 0x80;
				c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0;
				if (c.V0 == 0){
					c.V0 = memory.ReadU8((uint)(c.S0 + 0x2c));
					memory.WriteU16((uint)(c.S0 + 0x20), (ushort)(c.S4));
					c.V1 = memory.ReadU8((uint)(c.S0 + 0x20));
					c.V0 = c.V0 - c.V1;
					c.V0 = ~(0u | c.V0);
					memory.WriteU8((uint)(c.S0 + 0x24), (byte)(c.V0));
					c.V0 = memory.ReadU8((uint)(c.S0 + 0x24));
					c.V0 = (c.V0 < 0x80) ? 1u : 0;
					if (c.V0 != 0){
						memory.WriteU8((uint)(c.S0 + 0x24), (byte)(c.A2));
					}
				}
			code_99:
				c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 0x2c));
				c.V0 = ((int)c.A3 < (int)c.V0) ? 1u : 0;
				if (c.V0 == 0){
					goto code_103;
				}
				c.V0 = memory.ReadU8((uint)(c.S0 + 0x2c));
				c.V0 = c.V0 - c.T0;
				c.V0 = ~(0u | c.V0);
				memory.WriteU8((uint)(c.S0 + 0x30), (byte)(c.V0));
				c.V0 = memory.ReadU8((uint)(c.S0 + 0x30));
				c.V0 = (c.V0 < 0x80) ? 1u : 0;
				if (c.V0 != 0){
					memory.WriteU8((uint)(c.S0 + 0x30), (byte)(c.A2));
				}
				memory.WriteU16((uint)(c.S0 + 0x2c), (ushort)(c.S3));
				goto code_103;
			code_88:
				c.V0 = ((int)c.A1 < 0x100) ? 1u : 0;
				if (c.V0 != 0){
					if (c.T2 != 0){
						goto code_243;
					}
					c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 0x14));
					c.V0 = c.V0 - 0x80;
					c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0;
					if (c.V0 != 0){
						memory.WriteU16((uint)(c.S0 + 0x32), (ushort)0);
					}
					else{
						memory.WriteU16((uint)(c.S0 + 0x32), (ushort)0);
						c.V0 = memory.ReadU8((uint)(c.S0 + 0x14));
						memory.WriteU16((uint)(c.S0 + 0x8), (ushort)(c.S4));
						c.V1 = memory.ReadU8((uint)(c.S0 + 0x8));
						c.V0 = c.V0 - c.V1;
						c.V0 = ~(0u | c.V0);
						memory.WriteU8((uint)(c.S0 + 0xc), (byte)(c.V0));
						c.V0 = memory.ReadU8((uint)(c.S0 + 0xc));
						c.V0 = (c.V0 < 0x80) ? 1u : 0;
						if (c.V0 != 0){
							memory.WriteU8((uint)(c.S0 + 0xc), (byte)(c.A2));
						}
					}
					c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 0x2c));
					c.V0 = c.V0 - 0x80;
					c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0;
					if (c.V0 == 0){
						c.V0 = memory.ReadU8((uint)(c.S0 + 0x2c));
						memory.WriteU16((uint)(c.S0 + 0x20), (ushort)(c.S4));
						c.V1 = memory.ReadU8((uint)(c.S0 + 0x20));
						c.V0 = c.V0 - c.V1;
						c.V1 = memory.ReadU8((uint)(c.S0 + 0xc));
						c.V0 = ~(0u | c.V0);
						c.V1 = (c.V1 < 0x80) ? 1u : 0;
						if (c.V1 == 0){
							memory.WriteU8((uint)(c.S0 + 0x24), (byte)(c.V0));
						}
						else{
							memory.WriteU8((uint)(c.S0 + 0x24), (byte)(c.V0));
							memory.WriteU8((uint)(c.S0 + 0xc), (byte)(c.A2));
						}
					}
				}
			code_103:
				c.S0 = memory.ReadU32((uint)(c.S0 + 0x0));
				c.S2 = c.S2 + 0x1;
				c.V0 = ((int)c.S2 < 0x27) ? 1u : 0;
				if (c.V0 == 0){
					break;
				}
				c.V0 = ((int)c.S2 < 0xd) ? 1u : 0;
			}
			c.V0 = ((int)c.S2 < 0xd) ? 1u : 0;
		}
	code_243:
		c.V0 = memory.ReadU8((uint)(c.S5 + 0xc));
		c.At = 0x80040000;
		memory.WriteU8((uint)(c.At - 0x34db), (byte)(c.V0));
		c.V0 = memory.ReadU8((uint)(c.S5 + 0xd));
		c.At = 0x80040000;
		memory.WriteU8((uint)(c.At - 0x34da), (byte)(c.V0));
		c.V0 = memory.ReadU8((uint)(c.S5 + 0xe));
		c.At = 0x80040000;
		memory.WriteU8((uint)(c.At - 0x34d9), (byte)(c.V0));
		c.V0 = memory.ReadU8((uint)(c.S5 + 0xc));
		c.At = 0x80050000;
		memory.WriteU8((uint)(c.At + 0x4319), (byte)(c.V0));
		c.V0 = memory.ReadU8((uint)(c.S5 + 0xd));
		c.At = 0x80050000;
		memory.WriteU8((uint)(c.At + 0x431a), (byte)(c.V0));
		c.V0 = memory.ReadU8((uint)(c.S5 + 0xe));
		c.At = 0x80050000;
		memory.WriteU8((uint)(c.At + 0x431b), (byte)(c.V0));
		// Restores RA and S0 to S6 from the frame at SP+0x38 to SP+0x54 and releases 0x58 bytes,
		// so SP must point to that frame when this code runs.
		c.RA = memory.ReadU32((uint)(c.SP + 0x54));
		c.S6 = memory.ReadU32((uint)(c.SP + 0x50));
		c.S5 = memory.ReadU32((uint)(c.SP + 0x4c));
		c.S4 = memory.ReadU32((uint)(c.SP + 0x48));
		c.S3 = memory.ReadU32((uint)(c.SP + 0x44));
		c.S2 = memory.ReadU32((uint)(c.SP + 0x40));
		c.S1 = memory.ReadU32((uint)(c.SP + 0x3c));
		c.S0 = memory.ReadU32((uint)(c.SP + 0x38));
		c.SP = c.SP + 0x58;
	}
}
