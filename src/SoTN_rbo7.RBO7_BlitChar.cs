/*
 * Renders one character from a byte string into a 4-bit-per-pixel buffer and returns a pointer
 * past the bytes it used. Lowercase and uppercase ASCII letters become 16-bit codes by subtracting
 * a constant, a space becomes 33088, and any other byte pairs with the next byte to form a
 * big-endian code. A routine reached through a pointer at a fixed address turns the code into a
 * glyph of 16 rows of 6 bytes. The glyph is shifted left past its empty columns, measured, copied
 * into the buffer at the column stored in the halfword at A1, and that column is then advanced.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo7
{
	/// <summary>
	/// Arguments: A0 is the string, A1 the address of the halfword column, A2 the buffer base, A3
	/// the row pitch. V0 returns the next string position.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RBO7_BlitChar(CpuContext c, IMemory m)
	{
		var ps = (PSMemory)m;
		c.SP = c.SP - 48;
		ps.WriteU32(c.SP + 20, c.S1);
		c.S1 = c.A0;
		ps.WriteU32(c.SP + 24, c.S2);
		c.S2 = c.A1;
		ps.WriteU32(c.SP + 32, c.S4);
		c.S4 = c.A2;
		ps.WriteU32(c.SP + 40, c.RA);
		ps.WriteU32(c.SP + 36, c.S5);
		ps.WriteU32(c.SP + 28, c.S3);
		ps.WriteU32(c.SP + 16, c.S0);
		c.A0 = ps.ReadU8(c.S1);
		c.S1 = c.S1 + 1;
		c.S3 = 0;
		// Unsigned compare: bytes below 97 wrap to large values, so only 97 to 122 pass.
		c.V0 = c.A0 - 97;
		c.V0 = c.V0 < 26 ? 1u : 0;
		if (c.V0 == 0) {
			c.S5 = c.A3;
		} else {
			c.S5 = c.A3;
			c.A0 = c.A0 - 32224;
			goto L1;
		}
		c.V0 = c.A0 - 65;
		c.V0 = c.V0 & 0xFFFF;
		c.V0 = c.V0 < 26 ? 1u : 0;
		if (c.V0 == 0) {
			c.V1 = c.A0 & 0xFFFF;
		} else {
			c.V1 = c.A0 & 0xFFFF;
			c.A0 = c.A0 - 32225;
			goto L1;
		}
		// A space jumps to L0 with code 33088. A code of 33088 from two bytes also reaches L0.
		// Both set S3 to 2, which widens the advance.
		c.V0 = 32;
		if (c.V1 != c.V0) {
			c.V0 = c.A0 << 8;
		} else {
			c.V0 = c.A0 << 8;
			c.A0 = 33088;
			goto L0;
		}
		c.V1 = ps.ReadU8(c.S1);
		// Big-endian pair: for example, first byte 0x88 and next byte 0x9F give 0x889F.
		c.A0 = c.V1 | c.V0;
		c.V1 = c.A0 & 0xFFFF;
		c.V0 = 33088;
		if (c.V1 != c.V0) {
			c.S1 = c.S1 + 1;
			goto L1;
		}
		c.S1 = c.S1 + 1;
		L0:
		c.S3 = 2;
		L1:
		c.S0 = c.A0 & 0xFFFF;
		c.V0 = 33128;
		// Code 33128 skips two more string bytes.
		if (c.S0 != c.V0) {
			c.A0 = c.S0;
		} else {
			c.A0 = c.S0;
			c.S1 = c.S1 + 2;
		}
		c.V0 = 2147745792;
		c.V0 = ps.ReadU32(c.V0 - 14336);
		c.A1 = 1;
		c.RA = 2149170640;
		// A1 = 1 is passed with the code. The returned V0 is used as the glyph address.
		Dispatcher.Call(c, m, c.V0);
		c.T1 = c.V0;
		c.A0 = c.S0;
		c.T2 = 33088;
		c.V1 = 16;
		// Except for code 33088, this repeats while column 0 is zero in all 16 rows, shifting each
		// row one byte left and clearing byte 5.
		while (true) {
			Interrupts.Poll(c, m);
			if (c.A0 == c.T2) {
				c.T0 = 0;
				break;
			}
			c.T0 = 0;
			c.A1 = c.T1;
			while (true) {
				Interrupts.Poll(c, m);
				c.V0 = ps.ReadU8(c.A1 + 0);
				if (c.V0 != 0) {
					goto L2;
				}
				c.T0 = c.T0 + 1;
				c.V0 = c.T0 < 16 ? 1u : 0;
				if (c.V0 == 0) {
					break;
				}
				c.A1 = c.A1 + 6;
			}
			c.A1 = c.A1 + 6;
			L2:
			if (c.T0 != c.V1) {
				c.T0 = 0;
				break;
			}
			c.T0 = 0;
			c.A3 = 0;
			while (true) {
				Interrupts.Poll(c, m);
				c.A2 = c.T1 + c.A3;
				c.A1 = 0;
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = ps.ReadU8(c.A2 + 1);
					c.A1 = c.A1 + 1;
					ps.WriteU8(c.A2 + 0, (byte)c.V0);
					c.V0 = c.A1 < 5 ? 1u : 0;
					if (c.V0 == 0) {
						break;
					}
					c.A2 = c.A2 + 1;
				}
				c.A2 = c.A2 + 1;
				ps.WriteU8(c.A2 + 0, 0);
				c.T0 = c.T0 + 1;
				c.V0 = c.T0 < 16 ? 1u : 0;
				if (c.V0 == 0) {
					break;
				}
				c.A3 = c.A3 + 6;
			}
			c.A3 = c.A3 + 6;
		}
		// A0 becomes the highest column index holding a nonzero byte in any row, or 0 if none
		// does.
		c.T0 = 0;
		c.A0 = 0;
		c.A2 = 0;
		while (true) {
			Interrupts.Poll(c, m);
			c.A1 = 0;
			c.V1 = c.A2;
			c.V0 = c.V1 + c.A1;
			while (true) {
				Interrupts.Poll(c, m);
				c.V0 = c.T1 + c.V0;
				c.V0 = ps.ReadU8(c.V0 + 0);
				if (c.V0 == 0) {
					c.V0 = c.A0 < c.A1 ? 1u : 0;
				} else {
					c.V0 = c.A0 < c.A1 ? 1u : 0;
					if (c.V0 != 0) {
						c.A0 = c.A1;
					}
				}
				c.A1 = c.A1 + 1;
				c.V0 = c.A1 < 6 ? 1u : 0;
				if (c.V0 == 0) {
					break;
				}
				c.V0 = c.V1 + c.A1;
			}
			c.V0 = c.V1 + c.A1;
			c.T0 = c.T0 + 1;
			c.V0 = c.T0 < 16 ? 1u : 0;
			if (c.V0 == 0) {
				break;
			}
			c.A2 = c.A2 + 6;
		}
		c.A2 = c.A2 + 6;
		c.T0 = 0;
		c.V1 = c.A0;
		// Checks the upper four bits of that column in every row. T0 stays below 16 when one is
		// set.
		while (true) {
			Interrupts.Poll(c, m);
			c.V0 = c.T1 + c.V1;
			c.V0 = ps.ReadU8(c.V0 + 0);
			c.V0 = c.V0 & 240;
			if (c.V0 != 0) {
				c.V0 = 16;
				goto L3;
			}
			c.V0 = 16;
			c.T0 = c.T0 + 1;
			c.V0 = c.T0 < 16 ? 1u : 0;
			if (c.V0 == 0) {
				break;
			}
			c.V1 = c.V1 + 6;
		}
		c.V1 = c.V1 + 6;
		c.V0 = 16;
		L3:
		if (c.T0 == c.V0) {
			c.V0 = c.A0 < 6 ? 1u : 0;
		} else {
			c.V0 = c.A0 < 6 ? 1u : 0;
			c.A0 = c.A0 + 1;
			c.V0 = c.A0 < 6 ? 1u : 0;
		}
		if (c.V0 == 0) {
			c.T0 = 0;
		} else {
			c.T0 = 0;
			c.A0 = c.A0 + 1;
		}
		c.A3 = c.S5 & 0xFFFF;
		c.A1 = 0;
		// For each row, copies 6 bytes to buffer + column + row × pitch. The column is reread from
		// A1 each row.
		while (true) {
			Interrupts.Poll(c, m);
			c.V1 = ps.ReadU8(c.T1 + 0);
			c.T1 = c.T1 + 1;
			c.V0 = ps.ReadU16(c.S2 + 0);
			c.T0 = c.T0 + 1;
			c.V0 = c.V0 + c.A1;
			c.A2 = c.S4 + c.V0;
			ps.WriteU8(c.A2 + 0, (byte)c.V1);
			c.A2 = c.A2 + 1;
			c.V0 = ps.ReadU8(c.T1 + 0);
			c.T1 = c.T1 + 1;
			c.A1 = c.A1 + c.A3;
			ps.WriteU8(c.A2 + 0, (byte)c.V0);
			c.A2 = c.A2 + 1;
			c.V0 = ps.ReadU8(c.T1 + 0);
			c.T1 = c.T1 + 1;
			ps.WriteU8(c.A2 + 0, (byte)c.V0);
			c.A2 = c.A2 + 1;
			c.V0 = ps.ReadU8(c.T1 + 0);
			c.T1 = c.T1 + 1;
			ps.WriteU8(c.A2 + 0, (byte)c.V0);
			c.A2 = c.A2 + 1;
			c.V0 = ps.ReadU8(c.T1 + 0);
			c.T1 = c.T1 + 1;
			ps.WriteU8(c.A2 + 0, (byte)c.V0);
			c.V0 = ps.ReadU8(c.T1 + 0);
			ps.WriteU8(c.A2 + 1, (byte)c.V0);
			c.V0 = c.T0 < 16 ? 1u : 0;
			if (c.V0 == 0) {
				break;
			}
			c.T1 = c.T1 + 1;
		}
		c.T1 = c.T1 + 1;
		c.V0 = c.S1;
		c.V1 = ps.ReadU16(c.S2 + 0);
		// Column advances by the measured width plus S3.
		c.A0 = c.A0 + c.S3;
		c.V1 = c.V1 + c.A0;
		ps.WriteU16(c.S2 + 0, (ushort)c.V1);
		c.RA = ps.ReadU32(c.SP + 40);
		c.S5 = ps.ReadU32(c.SP + 36);
		c.S4 = ps.ReadU32(c.SP + 32);
		c.S3 = ps.ReadU32(c.SP + 28);
		c.S2 = ps.ReadU32(c.SP + 24);
		c.S1 = ps.ReadU32(c.SP + 20);
		c.S0 = ps.ReadU32(c.SP + 16);
		c.SP = c.SP + 48;
	}
}
