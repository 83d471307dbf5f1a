/*
 * Lays out a line of on-screen text as a chain of display records, and separately maps a position
 * through a table of 16-byte range records. BottomCornerText_no4 copies an escaped byte string
 * into a 64-byte stack buffer while adding up its width. It then asks a function, reached through
 * the pointer stored at 0x8003C7B8, for a block of records and stores the returned index at
 * 0x80097414. Next it follows the records' next links, writing four framing records and then one
 * record per non-zero byte. func_801C4144_no4 reads the record picked by A0, writes two halfwords
 * through A3 and returns either 0 or a 16-bit value built from A1 and A2.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4
{
[MethodImpl(MethodImplOptions.NoInlining)]
public static void BottomCornerText_no4(CpuContext c, IMemory m)
{
	// A0 points at the source string and A1 is a flag kept in S1 for the whole call. The 0x60-byte
	// frame holds the text buffer at SP+0x10 and the saved S0, S1 and RA, which are restored at
	// the end.
	PSMemory p = (PSMemory)m;
	c.SP = c.SP - 0x60;
	p.WriteU32(c.SP + 0x54, c.S1);
	c.S1 = c.A1;
	c.A1 = c.SP + 0x10;
	p.WriteU32(c.SP + 0x50, c.S0);
	c.S0 = 0x0;
	c.T5 = 0x0;
	// V0 counts down from 63 and the store comes before the test, so 64 bytes are cleared; unused
	// zero bytes later only move the position along.
	c.V0 = 0x3F;
	p.WriteU32(c.SP + 0x58, c.RA);
	while (true)
	{
		Interrupts.Poll(c, m);
		p.WriteU8(c.A1, 0x0);
		c.V0 = c.V0 - 0x1;
		if (((int)(c.V0)) < 0)
		{
			break;
		}
		c.A1 = c.A1 + 0x1;
	}
	c.A1 = c.A1 + 0x1;
	c.A1 = c.SP + 0x10;
	c.V0 = 0xFF;

	// 0xFF is an escape: 0xFF 0x00 ends the string, and 0xFF followed by any other byte copies
	// that byte. S0 adds 4 per zero byte and 8 per other byte, and T5 counts the non-zero bytes;
	// for 41 00 42 FF 00, S0 is 20 and T5 is 2.
	while (true)
	{
		Interrupts.Poll(c, m);
		c.V1 = p.ReadU8(c.A0);
		c.A0 = c.A0 + 0x1;
		if (c.V1 == c.V0)
		{
			c.V1 = p.ReadU8(c.A0);
			c.A0 = c.A0 + 0x1;
			if (c.V1 == 0x0)
			{
				break;
			}
		}
		p.WriteU8(c.A1, (byte)(0xFF & c.V1));
		c.A1 = c.A1 + 0x1;
		if (c.V1 == 0x0)
		{
			c.S0 = c.S0 + 0x4;
		}
		else
		{
			c.T5 = c.T5 + 0x1;
			c.S0 = c.S0 + 0x8;
		}
	}

	// The callee gets A0 = 6 and A1 = (non-zero byte count + 4) & 0xFFFF, and RA is set to its
	// guest return address.
	c.A1 = 0xFFFF & c.T5;
	c.A0 = 0x6;
	c.V0 = 0x80040000;
	c.V0 = p.ReadU32(c.V0 - 0x3848);
	c.A1 = c.A1 + 0x4;
	c.RA = 0x801D53E0;
	Dispatcher.Call(c, m, c.V0);
	// The result is cut to a signed 16-bit value; -1 skips all record writes, including the store
	// to 0x80097410.
	c.V0 = c.V0 << 16;
	c.V1 = (uint)((int)(c.V0) >> 16);
	c.V0 = 0xFFFFFFFF;

	c.At = 0x80090000;
	p.WriteU32(c.At + 0x7414, c.V1);
	if (c.V1 == c.V0)
	{
		c.V0 = c.V1 << 1;
	}
	else
	{
		// Multiplies by 52, as ((3·i)·4 + i)·4, so index 2 selects 0x80086FEC + 104 = 0x80087054;
		// each record's first word links to the next.
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6FEC;
		c.T4 = c.V0 + c.V1;
		c.V0 = 0x3;
		p.WriteU8(c.T4 + 0x7, (byte)(0xFF & c.V0));
		c.V0 = 0xFF & c.S1;
		p.WriteU8(c.T4 + 0x28, 0x0);
		p.WriteU8(c.T4 + 0x1C, 0x0);
		p.WriteU8(c.T4 + 0x10, 0x0);
		p.WriteU8(c.T4 + 0x4, 0x0);
		p.WriteU8(c.T4 + 0x29, 0x0);
		p.WriteU8(c.T4 + 0x1D, 0x0);
		p.WriteU8(c.T4 + 0x11, 0x0);
		p.WriteU8(c.T4 + 0x5, 0x0);
		p.WriteU8(c.T4 + 0x2A, 0x0);
		p.WriteU8(c.T4 + 0x1E, 0x0);
		p.WriteU8(c.T4 + 0x12, 0x0);
		p.WriteU8(c.T4 + 0x6, 0x0);
		// When the flag's low byte is clear, +0x11 and +0x5 get 0x5F; when it is set, +0x12 and
		// +0x6 get 0xAF.
		if (c.V0 == 0x0)
		{
			c.V0 = 0x5F;
			p.WriteU8(c.T4 + 0x11, (byte)(0xFF & c.V0));
			p.WriteU8(c.T4 + 0x5, (byte)(0xFF & c.V0));
		}
		else
		{
			c.V0 = 0xAF;
			p.WriteU8(c.T4 + 0x12, (byte)(0xFF & c.V0));
			p.WriteU8(c.T4 + 0x6, (byte)(0xFF & c.V0));
		}

		c.V0 = 0xFF & c.S1;
		c.T5 = 0x7;
		// With the flag clear, the start is 212 − width, so the text ends at 212; with it set, the
		// start is 7 and the width grows by 4. A width of 20 gives a start of 192 in the first
		// case, or 7 with width 24 in the second.
		if (c.V0 == 0x0)
		{
			c.V0 = 0xD4;
			c.T5 = c.V0 - c.S0;
		}
		else
		{
			c.S0 = c.S0 + 0x4;
		}

		// V1 is the end position. With start 192 and width 20, V1 is 212, +0x14 and +0x2C get 244,
		// T2 is 202 and T3 is 236.
		c.V1 = c.T5 + c.S0;
		c.V0 = c.V1 + 0x20;
		c.T2 = c.T5 + 0xA;
		c.T3 = c.V1 + 0x18;
		p.WriteU16(c.T4 + 0x2C, (ushort)(c.V0));
		p.WriteU16(c.T4 + 0x14, (ushort)(c.V0));
		c.V0 = 0xD0;
		p.WriteU16(c.T4 + 0x16, (ushort)(c.V0));
		p.WriteU16(c.T4 + 0xA, (ushort)(c.V0));
		c.V0 = 0xDF;
		p.WriteU16(c.T4 + 0x2E, (ushort)(c.V0));
		p.WriteU16(c.T4 + 0x22, (ushort)(c.V0));
		c.V0 = 0x1EE;
		p.WriteU16(c.T4 + 0x26, (ushort)(c.V0));
		c.V0 = 0x11;
		c.A1 = 0x1F;
		c.A0 = 0x197;
		p.WriteU16(c.T4 + 0x32, (ushort)(c.V0));
		// T5 − 6 is taken before T5 moves 16 on, so with start 192 the second record gets 186 and
		// the first byte record starts at 208.
		c.V0 = c.T5 - 0x6;
		c.T1 = 0xCB;
		c.T0 = 0x10;
		c.A2 = 0x18;
		c.A3 = 0x1EF;
		p.WriteU16(c.T4 + 0x20, (ushort)(c.T5));
		p.WriteU16(c.T4 + 0x8, (ushort)(c.T5));
		c.T5 = c.T5 + 0x10;
		c.T4 = p.ReadU32(c.T4);
		c.V1 = c.V1 + 0x16;
		p.WriteU16(c.T4 + 0x8, (ushort)(c.V0));
		c.V0 = 0x80;
		p.WriteU16(c.T4 + 0x1A, (ushort)(c.A1));
		p.WriteU16(c.T4 + 0xE, (ushort)(c.A0));
		p.WriteU16(c.T4 + 0xA, (ushort)(c.T1));
		p.WriteU8(c.T4 + 0xC, (byte)(0xFF & c.V0));
		p.WriteU8(c.T4 + 0xD, 0x0);
		p.WriteU8(c.T4 + 0x18, (byte)(0xFF & c.T0));
		p.WriteU8(c.T4 + 0x19, (byte)(0xFF & c.A2));
		p.WriteU16(c.T4 + 0x26, (ushort)(c.A3));
		p.WriteU16(c.T4 + 0x32, 0x0);
		c.T4 = p.ReadU32(c.T4);
		c.V0 = 0xA8;
		p.WriteU16(c.T4 + 0x1A, (ushort)(c.A1));
		p.WriteU16(c.T4 + 0xE, (ushort)(c.A0));
		p.WriteU16(c.T4 + 0x8, (ushort)(c.V1));
		p.WriteU16(c.T4 + 0xA, (ushort)(c.T1));
		p.WriteU8(c.T4 + 0xC, (byte)(0xFF & c.V0));
		p.WriteU8(c.T4 + 0xD, 0x0);
		p.WriteU8(c.T4 + 0x18, (byte)(0xFF & c.T0));
		p.WriteU8(c.T4 + 0x19, (byte)(0xFF & c.A2));
		p.WriteU16(c.T4 + 0x26, (ushort)(c.A3));
		p.WriteU16(c.T4 + 0x32, 0x0);
		c.T4 = p.ReadU32(c.T4);
		c.V0 = 0x4;
		p.WriteU8(c.T4 + 0x7, (byte)(0xFF & c.V0));
		c.V0 = 0xCD;
		p.WriteU16(c.T4 + 0x16, (ushort)(c.V0));
		p.WriteU16(c.T4 + 0xA, (ushort)(c.V0));
		c.V0 = 0xE1;
		p.WriteU16(c.T4 + 0x2E, (ushort)(c.V0));
		p.WriteU16(c.T4 + 0x22, (ushort)(c.V0));
		c.V0 = 0x98;
		p.WriteU8(c.T4 + 0x24, (byte)(0xFF & c.V0));
		p.WriteU8(c.T4 + 0xC, (byte)(0xFF & c.V0));
		c.V0 = 0x9C;
		p.WriteU8(c.T4 + 0x30, (byte)(0xFF & c.V0));
		p.WriteU8(c.T4 + 0x18, (byte)(0xFF & c.V0));
		c.V0 = 0x2;
		p.WriteU8(c.T4 + 0x19, (byte)(0xFF & c.V0));
		p.WriteU8(c.T4 + 0xD, (byte)(0xFF & c.V0));
		c.V0 = 0x16;
		p.WriteU16(c.T4 + 0x1A, (ushort)(c.A1));
		p.WriteU16(c.T4 + 0xE, (ushort)(c.A0));
		p.WriteU16(c.T4 + 0x20, (ushort)(c.T2));
		p.WriteU16(c.T4 + 0x8, (ushort)(c.T2));
		p.WriteU16(c.T4 + 0x2C, (ushort)(c.T3));
		p.WriteU16(c.T4 + 0x14, (ushort)(c.T3));
		p.WriteU8(c.T4 + 0x31, (byte)(0xFF & c.V0));
		p.WriteU8(c.T4 + 0x25, (byte)(0xFF & c.V0));
		p.WriteU16(c.T4 + 0x26, (ushort)(c.A3));
		p.WriteU16(c.T4 + 0x32, 0x0);
		c.T4 = p.ReadU32(c.T4);

		c.A1 = c.SP + 0x10;
		if (c.T4 != 0x0)
		{
			c.T1 = 0x1E;
			c.T0 = 0x196;
			c.A0 = 0x8;
			c.A3 = 0x1F0;
			c.A2 = 0xD4;

			// A zero byte advances T5 by 4 and uses no record; any other byte fills the current
			// record and advances T5 by 8. +0xC gets (b & 0xF)·8 and +0xD gets (b & 0xF0) >> 1, so
			// 0x23 gives 24 and 16. The loop stops only at a zero link, not at the end of the
			// text.
			do
			{
				Interrupts.Poll(c, m);
				c.V1 = p.ReadU8(c.A1);
				c.A1 = c.A1 + 0x1;
				if (c.V1 == 0x0)
				{
					c.T5 = c.T5 + 0x4;
				}
				else
				{
					p.WriteU16(c.T4 + 0x8, (ushort)(c.T5));
					c.V0 = 0xF & c.V1;
					c.V0 = c.V0 << 3;
					p.WriteU8(c.T4 + 0xC, (byte)(0xFF & c.V0));
					c.V0 = 0xF0 & c.V1;
					c.V0 = c.V0 >> 1;
					p.WriteU16(c.T4 + 0x1A, (ushort)(c.T1));
					p.WriteU16(c.T4 + 0xE, (ushort)(c.T0));
					p.WriteU8(c.T4 + 0xD, (byte)(0xFF & c.V0));
					p.WriteU8(c.T4 + 0x19, (byte)(0xFF & c.A0));
					p.WriteU8(c.T4 + 0x18, (byte)(0xFF & c.A0));
					p.WriteU16(c.T4 + 0x26, (ushort)(c.A3));
					p.WriteU16(c.T4 + 0x32, 0x0);
					p.WriteU16(c.T4 + 0xA, (ushort)(c.A2));
					c.T4 = p.ReadU32(c.T4);
					c.T5 = c.T5 + 0x8;
				}
			}
			while (c.T4 != 0x0);
		}
		c.V0 = 0x130;
		c.At = 0x80090000;
		p.WriteU32(c.At + 0x7410, c.V0);
	}

	c.RA = p.ReadU32(c.SP + 0x58);
	c.S1 = p.ReadU32(c.SP + 0x54);
	c.S0 = p.ReadU32(c.SP + 0x50);
	c.SP = c.SP + 0x60;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C4144_no4(CpuContext c, IMemory m)
{
	PSMemory p = (PSMemory)m;
	// Shifting left 16 and then arithmetic right 12 gives (short)A0 × 16, the offset of a record
	// of halfwords at 0x80180EE8.
	c.A0 = c.A0 << 16;
	c.A0 = (uint)((int)(c.A0) >> 12);
	c.V0 = 0x80180000;
	c.V0 = c.V0 + 0xEE8;
	c.A0 = c.A0 + c.V0;
	c.V0 = p.ReadU16(c.A0);
	c.A0 = c.A0 + 0x2;
	// d = A1 − first halfword. If d is negative as a 16-bit value, the result is 0 and nothing is
	// written; otherwise d is stored at A3.
	c.A1 = c.A1 - c.V0;
	c.V0 = c.A1 << 16;
	c.V1 = (uint)((int)(c.V0) >> 16);
	c.T0 = c.A1;
	if (((int)(c.V1)) >= 0)
	{
		p.WriteU16(c.A3, (ushort)(0xFFFF & c.T0));
		c.A3 = c.A3 + 0x2;
		c.V0 = p.ReadU16(c.A0);
		// If the second halfword minus d is not above zero in its low 16 bits, the result is 0;
		// otherwise that value is stored at A3+2.
		c.V0 = c.V0 - c.A1;
		c.A1 = c.V0;
		c.V0 = c.V0 << 16;
		c.A0 = c.A0 + 0x2;
		if (((int)(c.V0)) > 0)
		{
			p.WriteU16(c.A3, (ushort)(0xFFFF & c.A1));
			// The third halfword indexes signed halfwords at 0x80182510. d is divided by that
			// entry with truncation toward zero, and a zero entry gives a quotient of 0.
			c.V0 = (uint)(short)p.ReadU16(c.A0);
			c.V0 = c.V0 << 1;
			c.At = 0x80180000;
			c.At = c.At + c.V0;
			c.V0 = (uint)(short)p.ReadU16(c.At + 0x2510);
			c.A0 = c.A0 + 0x2;
			if (c.V0 == 0x0)
			{
				c.A1 = 0x0;
			}
			else
			{
				if (c.V1 == 0x80000000 && c.V0 == 0xFFFFFFFF)
				{
					c.LO = 0x80000000;
					c.HI = 0x0;
				}
				else
				{
					c.LO = (uint)((int)(c.V1) / (int)(c.V0));
					c.HI = (uint)((int)(c.V1) % (int)(c.V0));
				}
				c.At = 0xFFFFFFFF;
				if (c.V0 != c.At)
				{
					c.At = 0x80000000;
				}
				else
				{
					c.At = 0x80000000;
					if (c.V1 == c.At)
					{
						Bios.Break(c, m);
					}
				}
				c.V0 = c.LO;
				c.A1 = c.V0;
			}

			// limit = fourth halfword − quotient. The result is 0 when (short)A2 < limit or A2 ≥
			// the signed fifth halfword; otherwise it is (A2 − limit − 0x8000) & 0xFFFF. Example:
			// values 100, 50, divisor 4, 200 and 300, with A1 = 130 and A2 = 195, give d = 30,
			// quotient 7, limit 193 and result 0x8002.
			c.V0 = p.ReadU16(c.A0);
			c.V1 = c.A2 << 16;
			c.V1 = (uint)((int)(c.V1) >> 16);
			c.A1 = c.V0 - c.A1;
			c.V0 = c.A1 << 16;
			c.V0 = (uint)((int)(c.V0) >> 16);
			c.V0 = (uint)(((int)(c.V1) < (int)(c.V0)) ? 1 : 0);
			c.A0 = c.A0 + 0x2;
			if (c.V0 == 0x0)
			{
				c.V0 = (uint)(short)p.ReadU16(c.A0);
				c.V0 = (uint)(((int)(c.V1) < (int)(c.V0)) ? 1 : 0);
				if (c.V0 == 0x0)
				{
					c.V0 = 0xFFFF8000;
				}
				else
				{
					c.V0 = 0xFFFF8000;
					c.V0 = c.A2 + c.V0;
					c.V0 = c.V0 - c.A1;
					c.V0 = c.V0 & 0xFFFF;
					return;
				}
			}
		}
	}

	c.V0 = 0x0;
}

}
