/*
 * Moves blocks of 32-bit words between a caller's buffer and ports reached through pointers stored
 * at fixed offsets below 0x80030000 (called base here), and keeps a table of control words. _dws
 * and _drs first copy a four-halfword rectangle from A0 into their frame and clamp the last two
 * halfwords. The product of those two becomes a word count, split into 16-word blocks (S3) and
 * leftover words (S0). Each then waits on a status bit, using get_alarm as a time limit, sends a
 * header, and moves the leftover words one at a time before handing the blocks to a second set of
 * registers by address and count. The func_ methods enter those bodies at later steps and depend
 * on the registers and the 48-byte frame already set up. _ctl writes a control word and files its
 * low 24 bits under its top byte, and _getctl rebuilds it.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime;
using static ZalriVel.Runtime.Interrupts;
using static Recompiled.SoTN_main;
using System.Runtime.CompilerServices;

public static partial class SoTN_main {
/// <summary>
/// Writes the rectangle described at A0 from the words at A1 and returns 0 in V0, or 0xffffffff
/// when the count is zero or the wait times out. S4 is cleared below before the header is built, so
/// this entry always sends 0xa0000000 as the command word.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void _dws(CpuContext c, IMemory m) {
	var mem = (PSMemory)m;
	// Opens a 48-byte frame: SP+16..22 hold the copied rectangle and SP+24..44 hold S0-S4 and RA,
	// which the closing lines, and any tail entered later, read back from these same offsets.
	c.SP = c.SP - 48;
	mem.WriteU32(c.SP + 0x18U, c.S0);
	c.S0 = c.A0;
	mem.WriteU32(c.SP + 0x1cU, c.S1);
	c.S1 = c.A1;
	mem.WriteU32(c.SP + 0x2cU, c.RA);
	mem.WriteU32(c.SP + 0x28U, c.S4);
	mem.WriteU32(c.SP + 0x24U, c.S3);
	mem.WriteU32(c.SP + 0x20U, c.S2);
	// set_alarm runs before any waiting; get_alarm turning nonzero later is what ends the wait
	// loop with 0xffffffff.
	c.RA = (uint)0x80013ff4;
	set_alarm(c, m);
	// The halfwords are copied to SP+16..22 so the two header words can later be read whole from
	// SP+16 and SP+20.
	c.V0 = mem.ReadU16(c.S0 + (uint)0);
	mem.WriteU16(c.SP + (uint)16, (ushort)(c.V0));
	c.V0 = mem.ReadU16(c.S0 + (uint)2);
	mem.WriteU16(c.SP + (uint)18, (ushort)(c.V0));
	c.V1 = mem.ReadU16(c.S0 + (uint)4);
	mem.WriteU16(c.SP + (uint)20, (ushort)(c.V1));
	c.V0 = mem.ReadU16(c.S0 + (uint)6);
	c.V1 = c.V1 << 16;
	mem.WriteU16(c.SP + (uint)22, (ushort)(c.V0));
	// Sign-extends the third halfword so a negative value clamps to 0; 1024 or more clamps to
	// 1023, e.g. 1500 becomes 1023.
	c.V0 = (uint)((int)c.V1 >> 16);
	c.S4 = (uint)(0);
	if ((int)c.V0 < 0) {
		c.V0 = (uint)(0);
	}
	else {
		c.V1 = c.V0;
		c.V0 = (uint)((int)c.V1 < 1024 ? 1 : 0);
		if (c.V0 != 0u) {
			c.V0 = c.V1;
		}
		else {
			c.V1 = (uint)(1023);
			c.V0 = c.V1;
		}
	}
	// The fourth halfword clamps to 0..511 when the word at base-15764 is zero and to 0..1023
	// otherwise, so 600 becomes 511 in the first case and stays 600 in the second.
	c.A0 = (uint)((short)mem.ReadU16(c.SP + 22));
	mem.WriteU16(c.SP + (uint)20, (ushort)(c.V0));
	if ((int)c.A0 < 0) {
		c.A0 = (uint)(0);
		c.V0 = c.A0 << 16;
	}
	else {
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15764U);
		if (c.V0 == 0u) {
			c.V0 = (uint)((int)c.A0 < 512 ? 1 : 0);
		}
		else {
			c.V0 = (uint)((int)c.A0 < 1024 ? 1 : 0);
		}
		if (c.V0 != 0u) {
			c.A0 = mem.ReadU16(c.SP + 22);
			c.V0 = c.A0 << 16;
		}
		else {
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15764U);
			c.A0 = (uint)(511);
			if (c.V0 != 0u) {
				c.A0 = (uint)(1023);
			}
			c.V0 = c.A0 << 16;
		}
	}
	c.V1 = (uint)((short)mem.ReadU16(c.SP + 20));
	c.V0 = (uint)((int)c.V0 >> 16);
	long mult0 = (long)(int)c.V1 * (long)(int)c.V0;
	c.LO = (uint)(mult0 >> 0);
	c.HI = (uint)(mult0 >> 32);
	// The clamped fourth value goes back to SP+22, so the word read from SP+20 carries both
	// clamped values.
	mem.WriteU16(c.SP + (uint)22, (ushort)(c.A0));
	// Count is (w*h+1)/2 rounded toward zero: adding the sign bit before the arithmetic shift
	// rounds a negative sum up, not down. For 10 by 5, 51 gives 25 words.
	c.V0 = c.LO;
	c.V0 = c.V0 + 1;
	c.V1 = c.V0 >> 31;
	c.V0 = c.V0 + c.V1;
	c.A0 = (uint)((int)c.V0 >> 1);
	// Shifting the same sum by 5 gives count/16, the number of whole 16-word blocks; 25 words
	// gives 1 block (S3) and 25-16 = 9 leftover words (S0).
	c.S0 = (uint)((int)c.V0 >> 5);
	// A zero count, which a side clamped to 0 produces, returns 0xffffffff before any port is
	// touched.
	if ((int)c.A0 <= 0) {
		c.V0 = (uint)(0xffffffff);
	}
	else {
		c.V1 = c.S0;
		c.V0 = c.V1 << 4;
		c.S0 = c.A0 - c.V0;
		c.V0 = (uint)(2147680256);
		// Reads the status word through the pointer at base-15744; bit 0x4000000 must be set
		// before the header goes out.
		c.V0 = mem.ReadU32(c.V0 - 15744U);
		c.S3 = c.V1;
		c.V0 = mem.ReadU32(c.V0 + 0U);
		c.V1 = (uint)(0x4000000);
		c.V0 = c.V0 & c.V1;
		bool timedOut = false;
		c.A0 = (uint)(0xa0000000);
		if (c.V0 == 0u) {
			c.S2 = (uint)(0x4000000);
			// Each pass checks get_alarm before re-reading the status word, so a nonzero alarm
			// gives 0xffffffff and skips every write below.
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.RA = (uint)0x8001412c;
				get_alarm(c, m);
				if (c.V0 != 0u) {
					c.V0 = (uint)(0xffffffff);
					timedOut = true;
					break;
				}
				c.V0 = (uint)(2147680256);
				c.V0 = mem.ReadU32(c.V0 - 15744U);
				c.V0 = mem.ReadU32(c.V0 + 0U);
				c.V0 = c.V0 & c.S2;
				if (c.V0 != 0u) {
					break;
				}
			}
		}
		if (!timedOut) {
			c.V1 = (uint)(2147680256);
			c.V1 = mem.ReadU32(c.V1 - 15744U);
			c.V0 = (uint)(0x4000000);
			// Header order matters: 0x4000000 to the status word, then 0x1000000, the command
			// word, and the words at SP+16 and SP+20 to the port at base-15748.
			mem.WriteU32(c.V1 + (uint)0, c.V0);
			c.V1 = (uint)(2147680256);
			c.V1 = mem.ReadU32(c.V1 - 15748U);
			c.V0 = (uint)(0x1000000);
			mem.WriteU32(c.V1 + (uint)0, c.V0);
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15748U);
			if (c.S4 != 0u) {
				c.A0 = (uint)(0xb0000000);
			}
			mem.WriteU32(c.V0 + (uint)0, c.A0);
			c.V1 = (uint)(2147680256);
			c.V1 = mem.ReadU32(c.V1 - 15748U);
			c.V0 = mem.ReadU32(c.SP + 16);
			mem.WriteU32(c.V1 + (uint)0, c.V0);
			c.V1 = (uint)(2147680256);
			c.V1 = mem.ReadU32(c.V1 - 15748U);
			c.V0 = mem.ReadU32(c.SP + 20);
			// S0 is decremented before the loop so 0xffffffff marks the end; a leftover of 0 skips
			// the loop, while 9 sends nine words and leaves S1 just past them.
			c.S0 = c.S0 - 1;
			mem.WriteU32(c.V1 + (uint)0, c.V0);
			c.V0 = (uint)(0xffffffff);
			if (c.S0 != c.V0) {
				c.A0 = (uint)(0xffffffff);
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V1 = mem.ReadU32(c.S1 + 0U);
					c.S1 = c.S1 + 4;
					c.V0 = (uint)(2147680256);
					c.V0 = mem.ReadU32(c.V0 - 15748U);
					c.S0 = c.S0 - 1;
					mem.WriteU32(c.V0 + (uint)0, c.V1);
				} while (c.S0 != c.A0);
			}
			c.V1 = (uint)(0x4000000);
			// Only when whole blocks exist: the status word gets 0x4000002, base-15740 gets the
			// buffer address after the leftover words, base-15736 gets (blocks<<16)|0x10 (0x10010
			// for 1 block), and base-15732 gets 0x1000201.
			if (c.S3 != 0u) {
				c.V0 = (uint)(2147680256);
				c.V0 = mem.ReadU32(c.V0 - 15744U);
				c.V1 = c.V1 | 0x2;
				mem.WriteU32(c.V0 + (uint)0, c.V1);
				c.V0 = (uint)(2147680256);
				c.V0 = mem.ReadU32(c.V0 - 15740U);
				c.A0 = (uint)(0x1000000);
				mem.WriteU32(c.V0 + (uint)0, c.S1);
				c.V0 = c.S3 << 16;
				c.V1 = (uint)(2147680256);
				c.V1 = mem.ReadU32(c.V1 - 15736U);
				c.V0 = c.V0 | 0x10;
				mem.WriteU32(c.V1 + (uint)0, c.V0);
				c.V0 = (uint)(2147680256);
				c.V0 = mem.ReadU32(c.V0 - 15732U);
				c.A0 = c.A0 | 0x201;
				mem.WriteU32(c.V0 + (uint)0, c.A0);
			}
			c.V0 = (uint)(0);
		}
	}
	// Restores from the offsets saved at entry and pops the 48-byte frame; V0 keeps the result.
	c.RA = mem.ReadU32(c.SP + 44);
	c.S4 = mem.ReadU32(c.SP + 40);
	c.S3 = mem.ReadU32(c.SP + 36);
	c.S2 = mem.ReadU32(c.SP + 32);
	c.S1 = mem.ReadU32(c.SP + 28);
	c.S0 = mem.ReadU32(c.SP + 24);
	c.SP = c.SP + 48;
}

/// <summary>
/// Runs the steps of _dws from the status-bit test onward. V0 must already hold the status word, S0
/// the leftover count, S1 the source, S3 the block count, S4 the header choice, and SP the 48-byte
/// frame as _dws lays it out. S4 is not cleared here, so a nonzero S4 sends 0xb0000000 in place of
/// 0xa0000000.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80014110(CpuContext c, IMemory m) {
	var mem = (PSMemory)m;
	c.V1 = (uint)(0x4000000);
	c.V0 = c.V0 & c.V1;
	bool timedOut = false;
	c.A0 = (uint)(0xa0000000);
	if (c.V0 == 0u) {
		c.S2 = (uint)(0x4000000);
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.RA = (uint)0x8001412c;
			get_alarm(c, m);
			if (c.V0 != 0u) {
				c.V0 = (uint)(0xffffffff);
				timedOut = true;
				break;
			}
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15744U);
			c.V0 = mem.ReadU32(c.V0 + 0U);
			c.V0 = c.V0 & c.S2;
			if (c.V0 != 0u) {
				break;
			}
		}
	}
	if (!timedOut) {
		c.V1 = (uint)(2147680256);
		c.V1 = mem.ReadU32(c.V1 - 15744U);
		c.V0 = (uint)(0x4000000);
		mem.WriteU32(c.V1 + (uint)0, c.V0);
		c.V1 = (uint)(2147680256);
		c.V1 = mem.ReadU32(c.V1 - 15748U);
		c.V0 = (uint)(0x1000000);
		mem.WriteU32(c.V1 + (uint)0, c.V0);
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15748U);
		if (c.S4 != 0u) {
			c.A0 = (uint)(0xb0000000);
		}
		mem.WriteU32(c.V0 + (uint)0, c.A0);
		c.V1 = (uint)(2147680256);
		c.V1 = mem.ReadU32(c.V1 - 15748U);
		c.V0 = mem.ReadU32(c.SP + 16);
		mem.WriteU32(c.V1 + (uint)0, c.V0);
		c.V1 = (uint)(2147680256);
		c.V1 = mem.ReadU32(c.V1 - 15748U);
		c.V0 = mem.ReadU32(c.SP + 20);
		c.S0 = c.S0 - 1;
		mem.WriteU32(c.V1 + (uint)0, c.V0);
		c.V0 = (uint)(0xffffffff);
		if (c.S0 != c.V0) {
			c.A0 = (uint)(0xffffffff);
			do {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V1 = mem.ReadU32(c.S1 + 0U);
				c.S1 = c.S1 + 4;
				c.V0 = (uint)(2147680256);
				c.V0 = mem.ReadU32(c.V0 - 15748U);
				c.S0 = c.S0 - 1;
				mem.WriteU32(c.V0 + (uint)0, c.V1);
			} while (c.S0 != c.A0);
		}
		c.V1 = (uint)(0x4000000);
		if (c.S3 != 0u) {
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15744U);
			c.V1 = c.V1 | 0x2;
			mem.WriteU32(c.V0 + (uint)0, c.V1);
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15740U);
			c.A0 = (uint)(0x1000000);
			mem.WriteU32(c.V0 + (uint)0, c.S1);
			c.V0 = c.S3 << 16;
			c.V1 = (uint)(2147680256);
			c.V1 = mem.ReadU32(c.V1 - 15736U);
			c.V0 = c.V0 | 0x10;
			mem.WriteU32(c.V1 + (uint)0, c.V0);
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15732U);
			c.A0 = c.A0 | 0x201;
			mem.WriteU32(c.V0 + (uint)0, c.A0);
		}
		c.V0 = (uint)(0);
	}
	c.RA = mem.ReadU32(c.SP + 44);
	c.S4 = mem.ReadU32(c.SP + 40);
	c.S3 = mem.ReadU32(c.SP + 36);
	c.S2 = mem.ReadU32(c.SP + 32);
	c.S1 = mem.ReadU32(c.SP + 28);
	c.S0 = mem.ReadU32(c.SP + 24);
	c.SP = c.SP + 48;
}

/// <summary>
/// Reads the rectangle described at A0 into the buffer at A1, with the same clamps and count split
/// as _dws. Unlike _dws it saves no S4, keeps RA at SP+40 and always sends 0xc0000000 as the
/// command word.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void _drs(CpuContext c, IMemory m) {
	var mem = (PSMemory)m;
	c.SP = c.SP - 48;
	mem.WriteU32(c.SP + 0x18U, c.S0);
	c.S0 = c.A0;
	mem.WriteU32(c.SP + 0x1cU, c.S1);
	c.S1 = c.A1;
	mem.WriteU32(c.SP + 0x28U, c.RA);
	mem.WriteU32(c.SP + 0x24U, c.S3);
	mem.WriteU32(c.SP + 0x20U, c.S2);
	c.RA = (uint)0x8001427c;
	set_alarm(c, m);
	c.V0 = mem.ReadU16(c.S0 + (uint)0);
	mem.WriteU16(c.SP + (uint)16, (ushort)(c.V0));
	c.V0 = mem.ReadU16(c.S0 + (uint)2);
	mem.WriteU16(c.SP + (uint)18, (ushort)(c.V0));
	c.V0 = mem.ReadU16(c.S0 + (uint)4);
	mem.WriteU16(c.SP + (uint)20, (ushort)(c.V0));
	c.V0 = c.V0 << 16;
	c.V1 = mem.ReadU16(c.S0 + (uint)6);
	c.V0 = (uint)((int)c.V0 >> 16);
	mem.WriteU16(c.SP + (uint)22, (ushort)(c.V1));
	if ((int)c.V0 < 0) {
		c.V0 = (uint)(0);
	}
	else {
		c.V1 = c.V0;
		c.V0 = (uint)((int)c.V1 < 1024 ? 1 : 0);
		if (c.V0 != 0u) {
			c.V0 = c.V1;
		}
		else {
			c.V1 = (uint)(1023);
			c.V0 = c.V1;
		}
	}
	c.V1 = (uint)((short)mem.ReadU16(c.SP + 22));
	mem.WriteU16(c.SP + (uint)20, (ushort)(c.V0));
	if ((int)c.V1 < 0) {
		c.A0 = (uint)(0);
		c.V0 = c.A0 << 16;
	}
	else {
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15764U);
		if (c.V0 == 0u) {
			c.V0 = (uint)((int)c.V1 < 512 ? 1 : 0);
		}
		else {
			c.V0 = (uint)((int)c.V1 < 1024 ? 1 : 0);
		}
		if (c.V0 != 0u) {
			c.A0 = mem.ReadU16(c.SP + 22);
			c.V0 = c.A0 << 16;
		}
		else {
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15764U);
			c.A0 = (uint)(511);
			if (c.V0 != 0u) {
				c.A0 = (uint)(1023);
			}
			c.V0 = c.A0 << 16;
		}
	}
	c.V1 = (uint)((short)mem.ReadU16(c.SP + 20));
	c.V0 = (uint)((int)c.V0 >> 16);
	long mult0 = (long)(int)c.V1 * (long)(int)c.V0;
	c.LO = (uint)(mult0 >> 0);
	c.HI = (uint)(mult0 >> 32);
	mem.WriteU16(c.SP + (uint)22, (ushort)(c.A0));
	c.V0 = c.LO;
	c.V0 = c.V0 + 1;
	c.V1 = c.V0 >> 31;
	c.V0 = c.V0 + c.V1;
	c.A0 = (uint)((int)c.V0 >> 1);
	c.S0 = (uint)((int)c.V0 >> 5);
	if ((int)c.A0 <= 0) {
		c.V0 = (uint)(0xffffffff);
	}
	else {
		c.V1 = c.S0;
		c.V0 = c.V1 << 4;
		c.S0 = c.A0 - c.V0;
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15744U);
		c.S3 = c.V1;
		c.V0 = mem.ReadU32(c.V0 + 0U);
		c.V1 = (uint)(0x4000000);
		c.V0 = c.V0 & c.V1;
		bool timedOut = false;
		// Same wait on bit 0x4000000 as _dws, written as a do-while with the same alarm check.
		if (c.V0 == 0u) {
			c.S2 = (uint)(0x4000000);
			do {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.RA = (uint)0x800143b0;
				get_alarm(c, m);
				if (c.V0 != 0u) {
					c.V0 = (uint)(0xffffffff);
					timedOut = true;
					break;
				}
				c.V0 = (uint)(2147680256);
				c.V0 = mem.ReadU32(c.V0 - 15744U);
				c.V0 = mem.ReadU32(c.V0 + 0U);
				c.V0 = c.V0 & c.S2;
			} while (c.V0 == 0u);
		}
		if (!timedOut) {
			c.V1 = (uint)(2147680256);
			c.V1 = mem.ReadU32(c.V1 - 15744U);
			c.V0 = (uint)(0x4000000);
			mem.WriteU32(c.V1 + (uint)0, c.V0);
			c.V1 = (uint)(2147680256);
			c.V1 = mem.ReadU32(c.V1 - 15748U);
			c.V0 = (uint)(0x1000000);
			mem.WriteU32(c.V1 + (uint)0, c.V0);
			c.V1 = (uint)(2147680256);
			c.V1 = mem.ReadU32(c.V1 - 15748U);
			c.V0 = (uint)(0xc0000000);
			mem.WriteU32(c.V1 + (uint)0, c.V0);
			c.V1 = (uint)(2147680256);
			c.V1 = mem.ReadU32(c.V1 - 15748U);
			c.V0 = mem.ReadU32(c.SP + 16);
			mem.WriteU32(c.V1 + (uint)0, c.V0);
			c.V1 = (uint)(2147680256);
			c.V1 = mem.ReadU32(c.V1 - 15748U);
			c.V0 = mem.ReadU32(c.SP + 20);
			mem.WriteU32(c.V1 + (uint)0, c.V0);
			// After the header, a second wait needs bit 0x8000000 in the status word before any
			// word is read; a timeout here also skips the reads and returns 0xffffffff.
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15744U);
			c.V0 = mem.ReadU32(c.V0 + 0U);
			c.V1 = (uint)(0x8000000);
			c.V0 = c.V0 & c.V1;
			if (c.V0 == 0u) {
				c.S2 = (uint)(0x8000000);
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.RA = (uint)0x8001445c;
					get_alarm(c, m);
					if (c.V0 != 0u) {
						c.V0 = (uint)(0xffffffff);
						timedOut = true;
						break;
					}
					c.V0 = (uint)(2147680256);
					c.V0 = mem.ReadU32(c.V0 - 15744U);
					c.V0 = mem.ReadU32(c.V0 + 0U);
					c.V0 = c.V0 & c.S2;
				} while (c.V0 == 0u);
			}
		}
		if (!timedOut) {
			c.S0 = c.S0 - 1;
			c.V0 = (uint)(0xffffffff);
			if (c.S0 != c.V0) {
				c.V1 = (uint)(0xffffffff);
				// Each word read from the port is stored at S1. The pointer advances only between
				// stores and once after the loop, so S1 still ends 4 bytes past the last word
				// stored, where the block area begins.
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = (uint)(2147680256);
					c.V0 = mem.ReadU32(c.V0 - 15748U);
					c.V0 = mem.ReadU32(c.V0 + 0U);
					c.S0 = c.S0 - 1;
					mem.WriteU32(c.S1 + (uint)0, c.V0);
					if (c.S0 == c.V1) {
						break;
					}
					c.S1 = c.S1 + 4;
				}
				c.S1 = c.S1 + 4;
			}
			c.V1 = (uint)(0x4000000);
			// Block setup as in _dws but with status 0x4000003 and final word 0x1000200.
			if (c.S3 != 0u) {
				c.V0 = (uint)(2147680256);
				c.V0 = mem.ReadU32(c.V0 - 15744U);
				c.V1 = c.V1 | 0x3;
				mem.WriteU32(c.V0 + (uint)0, c.V1);
				c.V0 = (uint)(2147680256);
				c.V0 = mem.ReadU32(c.V0 - 15740U);
				c.A0 = (uint)(0x1000000);
				mem.WriteU32(c.V0 + (uint)0, c.S1);
				c.V0 = c.S3 << 16;
				c.V1 = (uint)(2147680256);
				c.V1 = mem.ReadU32(c.V1 - 15736U);
				c.V0 = c.V0 | 0x10;
				mem.WriteU32(c.V1 + (uint)0, c.V0);
				c.V0 = (uint)(2147680256);
				c.V0 = mem.ReadU32(c.V0 - 15732U);
				c.A0 = c.A0 | 0x200;
				mem.WriteU32(c.V0 + (uint)0, c.A0);
			}
			c.V0 = (uint)(0);
		}
	}
	// RA and S3..S0 come from SP+40..24, matching the save layout at entry.
	c.RA = mem.ReadU32(c.SP + 40);
	c.S3 = mem.ReadU32(c.SP + 36);
	c.S2 = mem.ReadU32(c.SP + 32);
	c.S1 = mem.ReadU32(c.SP + 28);
	c.S0 = mem.ReadU32(c.SP + 24);
	c.SP = c.SP + 48;
}

/// <summary>
/// One pass of the second wait in _drs: a nonzero get_alarm goes straight to func_80014508, which
/// leaves that nonzero value in V0 rather than 0xffffffff; otherwise func_80014460 tests the bit.
/// These two call each other until either ends the wait.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80014454(CpuContext c, IMemory m) {
	c.RA = (uint)0x8001445c;
	get_alarm(c, m);
	if (c.V0 != 0u) {
		func_80014508(c, m);
		return;
	}
	func_80014460(c, m);
}

/// <summary>
/// Tests the status word against the mask in S2 and, once set, finishes _drs from the leftover
/// reads on; S0, S1, S3 and the _drs frame must already be in place.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80014460(CpuContext c, IMemory m) {
	var mem = (PSMemory)m;
	c.V0 = (uint)(0xffffffff);
	c.V0 = (uint)(2147680256);
	c.V0 = mem.ReadU32(c.V0 - 15744U);
	c.V0 = mem.ReadU32(c.V0 + 0U);
	c.V0 = c.V0 & c.S2;
	if (c.V0 == 0u) {
		func_80014454(c, m);
		return;
	}
	c.S0 = c.S0 - 1;
	c.V0 = (uint)(0xffffffff);
	if (c.S0 != c.V0) {
		c.V1 = (uint)(0xffffffff);
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15748U);
			c.V0 = mem.ReadU32(c.V0 + 0U);
			c.S0 = c.S0 - 1;
			mem.WriteU32(c.S1 + (uint)0, c.V0);
			if (c.S0 == c.V1) {
				break;
			}
			c.S1 = c.S1 + 4;
		}
		c.S1 = c.S1 + 4;
	}
	c.V1 = (uint)(0x4000000);
	if (c.S3 != 0u) {
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15744U);
		c.V1 = c.V1 | 0x3;
		mem.WriteU32(c.V0 + (uint)0, c.V1);
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15740U);
		c.A0 = (uint)(0x1000000);
		mem.WriteU32(c.V0 + (uint)0, c.S1);
		c.V0 = c.S3 << 16;
		c.V1 = (uint)(2147680256);
		c.V1 = mem.ReadU32(c.V1 - 15736U);
		c.V0 = c.V0 | 0x10;
		mem.WriteU32(c.V1 + (uint)0, c.V0);
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15732U);
		c.A0 = c.A0 | 0x200;
		mem.WriteU32(c.V0 + (uint)0, c.A0);
	}
	c.V0 = (uint)(0);
	c.RA = mem.ReadU32(c.SP + 40);
	c.S3 = mem.ReadU32(c.SP + 36);
	c.S2 = mem.ReadU32(c.SP + 32);
	c.S1 = mem.ReadU32(c.SP + 28);
	c.S0 = mem.ReadU32(c.SP + 24);
	c.SP = c.SP + 48;
}

/// <summary>
/// Like func_80014460 without its first V0 store: re-tests the bit in S2, goes back through
/// func_80014454 while it is clear, else reads the leftover words and sets up the blocks.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80014464(CpuContext c, IMemory m) {
	var mem = (PSMemory)m;
	c.V0 = (uint)(2147680256);
	c.V0 = mem.ReadU32(c.V0 - 15744U);
	c.V0 = mem.ReadU32(c.V0 + 0U);
	c.V0 = c.V0 & c.S2;
	if (c.V0 == 0u) {
		func_80014454(c, m);
		return;
	}
	c.S0 = c.S0 - 1;
	c.V0 = (uint)(0xffffffff);
	if (c.S0 != c.V0) {
		c.V1 = (uint)(0xffffffff);
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15748U);
			c.V0 = mem.ReadU32(c.V0 + 0U);
			c.S0 = c.S0 - 1;
			mem.WriteU32(c.S1 + (uint)0, c.V0);
			if (c.S0 == c.V1) {
				break;
			}
			c.S1 = c.S1 + 4;
		}
		c.S1 = c.S1 + 4;
	}
	c.V1 = (uint)(0x4000000);
	if (c.S3 != 0u) {
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15744U);
		c.V1 = c.V1 | 0x3;
		mem.WriteU32(c.V0 + (uint)0, c.V1);
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15740U);
		c.A0 = (uint)(0x1000000);
		mem.WriteU32(c.V0 + (uint)0, c.S1);
		c.V0 = c.S3 << 16;
		c.V1 = (uint)(2147680256);
		c.V1 = mem.ReadU32(c.V1 - 15736U);
		c.V0 = c.V0 | 0x10;
		mem.WriteU32(c.V1 + (uint)0, c.V0);
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15732U);
		c.A0 = c.A0 | 0x200;
		mem.WriteU32(c.V0 + (uint)0, c.A0);
	}
	c.V0 = (uint)(0);
	c.RA = mem.ReadU32(c.SP + 40);
	c.S3 = mem.ReadU32(c.SP + 36);
	c.S2 = mem.ReadU32(c.SP + 32);
	c.S1 = mem.ReadU32(c.SP + 28);
	c.S0 = mem.ReadU32(c.SP + 24);
	c.SP = c.SP + 48;
}

/// <summary>
/// Enters at the leftover read loop with no wait; S0 is the leftover count, S1 the destination, S3
/// the block count, and the frame is laid out as in _drs.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80014484(CpuContext c, IMemory m) {
	var mem = (PSMemory)m;
	c.S0 = c.S0 - 1;
	c.V0 = (uint)(0xffffffff);
	if (c.S0 != c.V0) {
		c.V1 = (uint)(0xffffffff);
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = (uint)(2147680256);
			c.V0 = mem.ReadU32(c.V0 - 15748U);
			c.V0 = mem.ReadU32(c.V0 + 0U);
			c.S0 = c.S0 - 1;
			mem.WriteU32(c.S1 + (uint)0, c.V0);
			if (c.S0 == c.V1) {
				break;
			}
			c.S1 = c.S1 + 4;
		}
		c.S1 = c.S1 + 4;
	}
	c.V1 = (uint)(0x4000000);
	if (c.S3 != 0u) {
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15744U);
		c.V1 = c.V1 | 0x3;
		mem.WriteU32(c.V0 + (uint)0, c.V1);
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15740U);
		c.A0 = (uint)(0x1000000);
		mem.WriteU32(c.V0 + (uint)0, c.S1);
		c.V0 = c.S3 << 16;
		c.V1 = (uint)(2147680256);
		c.V1 = mem.ReadU32(c.V1 - 15736U);
		c.V0 = c.V0 | 0x10;
		mem.WriteU32(c.V1 + (uint)0, c.V0);
		c.V0 = (uint)(2147680256);
		c.V0 = mem.ReadU32(c.V0 - 15732U);
		c.A0 = c.A0 | 0x200;
		mem.WriteU32(c.V0 + (uint)0, c.A0);
	}
	c.V0 = (uint)(0);
	c.RA = mem.ReadU32(c.SP + 40);
	c.S3 = mem.ReadU32(c.SP + 36);
	c.S2 = mem.ReadU32(c.SP + 32);
	c.S1 = mem.ReadU32(c.SP + 28);
	c.S0 = mem.ReadU32(c.SP + 24);
	c.SP = c.SP + 48;
}

/// <summary>
/// Closing steps of _drs on their own: restores RA and S0..S3 from the _drs layout and pops 48
/// bytes, with V0 left unchanged.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_80014508(CpuContext c, IMemory m) {
	var mem = (PSMemory)m;
	c.RA = mem.ReadU32(c.SP + 40);
	c.S3 = mem.ReadU32(c.SP + 36);
	c.S2 = mem.ReadU32(c.SP + 32);
	c.S1 = mem.ReadU32(c.SP + 28);
	c.S0 = mem.ReadU32(c.SP + 24);
	c.SP = c.SP + 48;
}

/// <summary>
/// Writes A0 to the status word through the pointer at base-15744, then keeps its low 24 bits in a
/// table at base+32464, slot chosen by the top byte. For 0x05001234 it stores 0x001234 at
/// base+32464+20.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void _ctl(CpuContext c, IMemory m) {
	var mem = (PSMemory)m;
	c.V1 = (uint)(0xff0000);
	c.V0 = (uint)(2147680256u);
	c.V0 = mem.ReadU32(c.V0 - 15744U);
	c.V1 = c.V1 | 0xffff;
	mem.WriteU32(c.V0 + (uint)0, c.A0);
	c.V0 = c.A0 >> 24;
	c.V0 = c.V0 << 2;
	c.A0 = c.A0 & c.V1;
	c.At = (uint)(2147680256u);
	c.At = c.At + 32464u;
	c.At = c.At + c.V0;
	mem.WriteU32(c.At + (uint)0, c.A0);
}

/// <summary>
/// Rebuilds a word filed by _ctl: reads slot A0 (offset A0*4) and puts the index back in the top
/// byte, so after the example above A0 = 5 returns 0x05001234.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void _getctl(CpuContext c, IMemory m) {
	var mem = (PSMemory)m;
	c.V0 = c.A0 << 2;
	c.At = (uint)(2147680256u);
	c.At = c.At + 32464u;
	c.At = c.At + c.V0;
	c.V0 = mem.ReadU32(c.At + 0U);
	c.A0 = c.A0 << 24;
	c.V0 = c.A0 | c.V0;
}
}
