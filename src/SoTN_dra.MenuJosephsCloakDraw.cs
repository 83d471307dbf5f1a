using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void MenuJosephsCloakDraw(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		
		// Callee-saved registers are stored in the frame and reloaded before the stack pointer is
		// raised again. The 72 must match on both sides.
		c.SP = c.SP - 72;
		mem.WriteU32(c.SP + 48, c.S4);
		// The context passed in A3 is this fixed address, not A0 as in the other draw routines.
		c.S4 = 0x80130000;
		c.S4 = c.S4 + 30446;
		mem.WriteU32(c.SP + 60, c.S7);
		c.S7 = 176;
		mem.WriteU32(c.SP + 64, c.FP);
		c.FP = 40;
		mem.WriteU32(c.SP + 44, c.S3);
		c.S3 = 0;
		mem.WriteU32(c.SP + 56, c.S6);
		c.S6 = 0x800B0000;
		c.S6 = c.S6 - 32088;
		mem.WriteU32(c.SP + 52, c.S5);
		c.S5 = 248;
		mem.WriteU32(c.SP + 40, c.S2);
		c.S2 = 0x800A0000;
		c.S2 = c.S2 + 11644;
		mem.WriteU32(c.SP + 36, c.S1);
		c.S1 = 76;
		mem.WriteU32(c.SP + 32, c.S0);
		c.S0 = 40;
		mem.WriteU32(c.SP + 68, c.RA);
		c.A1 = c.S7;
		while (true) {
			Interrupts.Poll(c, m);
			c.A2 = c.S0;
			c.A3 = c.S4;
			// S6 is never advanced, so every pass draws the same two strings. Only the rows and
			// the character byte from S2 change. Rows run at y 40, 52, 64 and 76, 88, 100.
			c.A0 = mem.ReadU32(c.S6);
			c.S3 = c.S3 + 1;
			c.RA = 0x800F6AE4;
			MenuDrawStr(c, m);
			c.A1 = c.S5;
			c.A2 = c.S0;
			c.A3 = c.S4;
			c.A0 = mem.ReadU8(c.S2);
			c.S0 = c.S0 + 12;
			c.RA = 0x800F6AFC;
			MenuDrawChar(c, m);
			c.A1 = c.S7;
			c.A2 = c.S1;
			c.A0 = mem.ReadU32(c.S6 + 4);
			c.A3 = c.S4;
			c.RA = 0x800F6B10;
			MenuDrawStr(c, m);
			c.A1 = c.S5;
			c.A2 = c.S1;
			c.A3 = c.S4;
			c.A0 = mem.ReadU8(c.S2);
			c.S2 = c.S2 + 1;
			c.S1 = c.S1 + 12;
			c.RA = 0x800F6B2C;
			MenuDrawChar(c, m);
			c.V0 = (uint)((int)c.S3 < 3 ? 1 : 0);
			if (c.V0 == 0) break;
			c.A1 = c.S7;
		}
		c.A1 = c.S7;
		c.S3 = 0;
		c.S2 = c.S7 + c.FP;
		c.S1 = 0x80040000;
		c.S1 = c.S1 - 13656;
		c.S0 = 40;
		while (true) {
			Interrupts.Poll(c, m);
			// Six consecutive words are drawn at x = 176 + 40 + 72 = 288, from y 40 in steps of
			// 12, so they line up with the six rows above.
			c.A0 = mem.ReadU32(c.S1);
			c.A1 = c.S2 + 72;
			c.A2 = c.S0;
			c.A3 = c.S4;
			c.S1 = c.S1 + 4;
			c.S0 = c.S0 + 12;
			c.S3 = c.S3 + 1;
			c.RA = 0x800F6B6C;
			MenuDrawInt(c, m);
			c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
			if (c.V0 == 0) break;
			c.A0 = c.S4;
		}
		c.A0 = c.S4;
		c.A2 = c.S7 - 2;
		c.A3 = 38;
		c.A1 = 0x80040000;
		c.A1 = mem.ReadU32(c.A1 - 13852);
		c.V0 = c.FP + 88;
		// Arguments five to eight of func_800F5E68 go at SP+16 to SP+28, above the 16 bytes the
		// MIPS calling convention reserves for the four register arguments.
		mem.WriteU32(c.SP + 16, c.V0);
		c.V0 = 12;
		mem.WriteU32(c.SP + 20, c.V0);
		c.V0 = 1;
		mem.WriteU32(c.SP + 24, 0);
		mem.WriteU32(c.SP + 28, c.V0);
		c.RA = 0x800F6BA8;
		func_800F5E68(c, m);
		c.RA = 0x800F6BB0;
		ApplyJosephsCloakPalette(c, m);
		c.RA = 0x800F6BB8;
		func_800F6A48(c, m);
		c.RA = mem.ReadU32(c.SP + 68);
		c.FP = mem.ReadU32(c.SP + 64);
		c.S7 = mem.ReadU32(c.SP + 60);
		c.S6 = mem.ReadU32(c.SP + 56);
		c.S5 = mem.ReadU32(c.SP + 52);
		c.S4 = mem.ReadU32(c.SP + 48);
		c.S3 = mem.ReadU32(c.SP + 44);
		c.S2 = mem.ReadU32(c.SP + 40);
		c.S1 = mem.ReadU32(c.SP + 36);
		c.S0 = mem.ReadU32(c.SP + 32);
		c.SP = c.SP + 72;
	}
#endif
	
	
#if false // Left out of the build (see README): needs MenuDrawChar, itself left out
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void MenuWindowColorsDraw(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		
		c.SP = c.SP - 56;
		mem.WriteU32(c.SP + 44, c.S3);
		c.S3 = c.A0;
		mem.WriteU32(c.SP + 48, c.S4);
		c.S4 = 176;
		mem.WriteU32(c.SP + 36, c.S1);
		c.S1 = 0;
		mem.WriteU32(c.SP + 40, c.S2);
		c.S2 = 0x80040000;
		c.S2 = c.S2 - 13632;
		mem.WriteU32(c.SP + 32, c.S0);
		c.S0 = 80;
		mem.WriteU32(c.SP + 52, c.RA);
		c.A1 = c.S4 + 32;
		while (true) {
			Interrupts.Poll(c, m);
			c.A2 = c.S0;
			c.A3 = c.S3;
			c.At = 0x800A0000;
			c.At = c.At + c.S1;
			// This is the same byte table the cloak screen uses, indexed by row.
			c.A0 = mem.ReadU8(c.At + 11644);
			c.S1 = c.S1 + 1;
			c.RA = 0x800F6C40;
			MenuDrawChar(c, m);
			c.A1 = c.S4 + 72;
			c.A2 = c.S0;
			c.A3 = c.S3;
			c.A0 = mem.ReadU32(c.S2);
			c.S2 = c.S2 + 4;
			c.S0 = c.S0 + 12;
			c.RA = 0x800F6C5C;
			MenuDrawInt(c, m);
			c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
			if (c.V0 == 0) break;
			c.A1 = c.S4 + 32;
		}
		c.A1 = c.S4 + 32;
		c.A0 = c.S3;
		c.A2 = c.S4 - 2;
		c.A3 = 78;
		c.A1 = 0x80040000;
		c.A1 = mem.ReadU32(c.A1 - 13844);
		c.V0 = 120;
		mem.WriteU32(c.SP + 16, c.V0);
		c.V0 = 12;
		mem.WriteU32(c.SP + 20, c.V0);
		c.V0 = 1;
		mem.WriteU32(c.SP + 24, 0);
		mem.WriteU32(c.SP + 28, c.V0);
		c.RA = 0x800F6C9C;
		func_800F5E68(c, m);
		c.RA = mem.ReadU32(c.SP + 52);
		c.S4 = mem.ReadU32(c.SP + 48);
		c.S3 = mem.ReadU32(c.SP + 44);
		c.S2 = mem.ReadU32(c.SP + 40);
		c.S1 = mem.ReadU32(c.SP + 36);
		c.S0 = mem.ReadU32(c.SP + 32);
		c.SP = c.SP + 56;
	}
#endif
	
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SortTimeAttackEntries(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		
		c.SP = c.SP - 40;
		mem.WriteU32(c.SP + 16, c.S0);
		c.S0 = 0;
		mem.WriteU32(c.SP + 28, c.S3);
		// 983040 | 16960 is 1000000. A slot whose result is zero gets this value so it sorts after
		// every real time. MenuTimeAttackDraw tests for the same value to draw a single string
		// instead of a name and time.
		c.S3 = 983040;
		c.S3 = c.S3 | 16960;
		mem.WriteU32(c.SP + 24, c.S2);
		c.S2 = 0x80130000;
		c.S2 = c.S2 + 30912;
		mem.WriteU32(c.SP + 20, c.S1);
		c.S1 = 0x80130000;
		c.S1 = c.S1 + 30804;
		mem.WriteU32(c.SP + 32, c.RA);
		while (true) {
			Interrupts.Poll(c, m);
			c.A0 = c.S0;
			c.A1 = 0;
			c.RA = 0x800F6D00;
			TimeAttackController(c, m);
			if (c.V0 != 0) {
				mem.WriteU32(c.S1, c.V0);
			} else {
				mem.WriteU32(c.S1, c.V0);
				mem.WriteU32(c.S1, c.S3);
			}
			// The index array starts as 0 to 26 and begins 108 bytes (27 words) after the time
			// array.
			mem.WriteU32(c.S2, c.S0);
			c.S2 = c.S2 + 4;
			c.S0 = c.S0 + 1;
			c.V0 = (uint)((int)c.S0 < 27 ? 1 : 0);
			if (c.V0 == 0) break;
			c.S1 = c.S1 + 4;
		}
		c.S1 = c.S1 + 4;
		c.T3 = 0x80130000;
		c.T3 = c.T3 + 30804;
		c.T5 = c.T3 + 4;
		c.T2 = 0x80130000;
		c.T2 = c.T2 + 30912;
		c.T4 = c.T2 + 4;
		c.T1 = 0;
		// This is a bubble sort, ascending by signed time. Each pass compares the 26 adjacent
		// pairs of the 27 slots and swaps the index array in step, so each time keeps its entry
		// number. Passes repeat until one makes no swap, which leaves T1 at 0. Equal times are
		// never swapped, so ties stay in index order.
		while (true) {
			Interrupts.Poll(c, m);
			c.S0 = 0;
			c.T0 = c.T4;
			c.A3 = c.T2;
			c.A2 = c.T5;
			c.A1 = c.T3;
			while (true) {
				Interrupts.Poll(c, m);
				c.A0 = mem.ReadU32(c.A1);
				c.V1 = mem.ReadU32(c.A2);
				c.V0 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
				if (c.V0 == 0) {
					c.S0 = c.S0 + 1;
				} else {
					c.S0 = c.S0 + 1;
					mem.WriteU32(c.A1, c.V1);
					mem.WriteU32(c.A2, c.A0);
					c.V1 = mem.ReadU32(c.A3);
					c.V0 = mem.ReadU32(c.T0);
					c.T1 = c.T1 + 1;
					mem.WriteU32(c.A3, c.V0);
					mem.WriteU32(c.T0, c.V1);
				}
				c.T0 = c.T0 + 4;
				c.A3 = c.A3 + 4;
				c.A2 = c.A2 + 4;
				c.V0 = (uint)((int)c.S0 < 26 ? 1 : 0);
				if (c.V0 == 0) break;
				c.A1 = c.A1 + 4;
			}
			c.A1 = c.A1 + 4;
			if (c.T1 == 0) break;
			c.T1 = 0;
		}
		c.T1 = 0;
		c.RA = mem.ReadU32(c.SP + 32);
		c.S3 = mem.ReadU32(c.SP + 28);
		c.S2 = mem.ReadU32(c.SP + 24);
		c.S1 = mem.ReadU32(c.SP + 20);
		c.S0 = mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 40;
	}
	
	
#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void MenuTimeAttackDraw(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		
		c.SP = c.SP - 64;
		mem.WriteU32(c.SP + 44, c.S5);
		c.S5 = c.A0;
		mem.WriteU32(c.SP + 52, c.S7);
		c.S7 = 0;
		mem.WriteU32(c.SP + 56, c.FP);
		c.FP = 8;
		mem.WriteU32(c.SP + 60, c.RA);
		mem.WriteU32(c.SP + 48, c.S6);
		mem.WriteU32(c.SP + 40, c.S4);
		mem.WriteU32(c.SP + 36, c.S3);
		mem.WriteU32(c.SP + 32, c.S2);
		mem.WriteU32(c.SP + 28, c.S1);
		mem.WriteU32(c.SP + 24, c.S0);
		while (true) {
			Interrupts.Poll(c, m);
			c.A3 = c.S5;
			c.S0 = 0x80040000;
			// The slot is the row count plus a word reread on every row, so the 12 rows show a
			// window of the sorted list. The drawn number is the slot plus one.
			c.S0 = mem.ReadU32(c.S0 - 13840);
			c.S4 = (uint)(short)mem.ReadU16(c.S5);
			c.V0 = (uint)(short)mem.ReadU16(c.S5 + 2);
			c.S0 = c.S7 + c.S0;
			c.A0 = c.S0 + 1;
			c.A1 = c.S4 + 16;
			c.S3 = c.V0 + c.FP;
			c.A2 = c.S3;
			c.RA = 0x800F6E2C;
			MenuDrawInt(c, m);
			c.V0 = 983040;
			c.S0 = c.S0 << 2;
			c.At = 0x80130000;
			c.At = c.At + c.S0;
			c.S6 = mem.ReadU32(c.At + 30804);
			c.V0 = c.V0 | 16960;
			if (c.S6 != c.V0) {
				c.A1 = c.S4 + 29;
				c.At = 0x80130000;
				c.At = c.At + c.S0;
				// The sorted index, times 4, selects the name string pointer.
				c.V0 = mem.ReadU32(c.At + 30912);
				c.A2 = c.S3;
				c.V0 = c.V0 << 2;
				c.At = 0x800B0000;
				c.At = c.At + c.V0;
				c.A0 = mem.ReadU32(c.At - 31956);
				c.A3 = c.S5;
				c.RA = 0x800F6E90;
				MenuDrawStr(c, m);
				c.V0 = 1759182848;
				c.V0 = c.V0 | 35757;
				// Multiplying by 0x68DB8BAD and keeping the high word shifted right by 12 divides
				// by 10000. Subtracting S2, which is -1 for a negative time, rounds toward zero.
				// For example, 123456 gives 12.
				long prod = (long)(int)c.S6 * (long)(int)c.V0;
				c.LO = (uint)prod;
				c.HI = (uint)(prod >> 32);
				c.A1 = c.S4 + 276;
				c.A2 = c.S3;
				c.A3 = c.S5;
				c.S2 = (uint)((int)c.S6 >> 31);
				c.S1 = c.HI;
				c.S1 = (uint)((int)c.S1 >> 12);
				c.S1 = c.S1 - c.S2;
				c.A0 = c.S1;
				c.RA = 0x800F6EC0;
				MenuDrawInt(c, m);
				c.A0 = 26;
				c.A1 = c.S4 + 284;
				c.A2 = c.S3;
				c.A3 = c.S5;
				c.RA = 0x800F6ED4;
				MenuDrawChar(c, m);
				c.V0 = 1374355456;
				c.V0 = c.V0 | 34079;
				// The constant 0x51EB851F with a shift of 5 divides by 100, so 123456 gives 1234
				// here.
				prod = (long)(int)c.S6 * (long)(int)c.V0;
				c.LO = (uint)prod;
				c.HI = (uint)(prod >> 32);
				c.A1 = c.S4 + 300;
				c.A2 = c.S3;
				c.A3 = c.S5;
				c.V1 = 2;
				// This builds 100 * n from n = time / 10000 as ((3n << 3) + n) << 2. Subtracting
				// it from time / 100 leaves the middle two digits, 34 for 123456.
				c.A0 = c.S1 << 1;
				c.A0 = c.A0 + c.S1;
				c.A0 = c.A0 << 3;
				c.A0 = c.A0 + c.S1;
				c.A0 = c.A0 << 2;
				// The fifth argument of MenuDrawTime goes at SP+16.
				mem.WriteU32(c.SP + 16, c.V1);
				c.S0 = c.HI;
				c.S0 = (uint)((int)c.S0 >> 5);
				c.S0 = c.S0 - c.S2;
				c.A0 = c.S0 - c.A0;
				c.RA = 0x800F6F1C;
				MenuDrawTime(c, m);
				c.A0 = 26;
				c.A1 = c.S4 + 308;
				c.A2 = c.S3;
				c.A3 = c.S5;
				c.RA = 0x800F6F30;
				MenuDrawChar(c, m);
				// The same 100 * n expansion applied to time / 100 leaves time % 100, which is 56
				// for 123456.
				c.A0 = c.S0 << 1;
				c.A0 = c.A0 + c.S0;
				c.A0 = c.A0 << 3;
				c.A0 = c.A0 + c.S0;
				c.A0 = c.A0 << 2;
				c.A0 = c.S6 - c.A0;
				c.A1 = c.S4 + 324;
				c.A2 = c.S3;
				c.A3 = c.S5;
				c.V1 = 2;
				mem.WriteU32(c.SP + 16, c.V1);
				c.RA = 0x800F6F60;
				MenuDrawTime(c, m);
				c.S7 = c.S7 + 1;
			} else {
				c.A1 = c.S4 + 29;
				c.A0 = 0x800B0000;
				c.A0 = mem.ReadU32(c.A0 - 32004);
				c.A2 = c.S3;
				c.A3 = c.S5;
				c.RA = 0x800F6E60;
				MenuDrawStr(c, m);
				c.S7 = c.S7 + 1;
			}
			c.V0 = (uint)((int)c.S7 < 12 ? 1 : 0);
			if (c.V0 == 0) break;
			c.FP = c.FP + 12;
		}
		c.FP = c.FP + 12;
		c.RA = mem.ReadU32(c.SP + 60);
		c.FP = mem.ReadU32(c.SP + 56);
		c.S7 = mem.ReadU32(c.SP + 52);
		c.S6 = mem.ReadU32(c.SP + 48);
		c.S5 = mem.ReadU32(c.SP + 44);
		c.S4 = mem.ReadU32(c.SP + 40);
		c.S3 = mem.ReadU32(c.SP + 36);
		c.S2 = mem.ReadU32(c.SP + 32);
		c.S1 = mem.ReadU32(c.SP + 28);
		c.S0 = mem.ReadU32(c.SP + 24);
		c.SP = c.SP + 64;
	}
#endif
	
	
#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void MenuButtonConfigDraw(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		
		c.SP = c.SP - 72;
		mem.WriteU32(c.SP + 48, c.S4);
		c.S4 = c.A0;
		mem.WriteU32(c.SP + 60, c.S7);
		c.S7 = 152;
		mem.WriteU32(c.SP + 44, c.S3);
		c.S3 = 0;
		mem.WriteU32(c.SP + 56, c.S6);
		c.S6 = 192;
		mem.WriteU32(c.SP + 52, c.S5);
		c.S5 = 0x800B0000;
		c.S5 = c.S5 - 32080;
		mem.WriteU32(c.SP + 40, c.S2);
		c.S2 = 48;
		mem.WriteU32(c.SP + 64, c.RA);
		mem.WriteU32(c.SP + 36, c.S1);
		mem.WriteU32(c.SP + 32, c.S0);
		while (true) {
			Interrupts.Poll(c, m);
			c.A1 = c.S7;
			c.A2 = c.S2;
			c.A0 = mem.ReadU32(c.S5);
			c.A3 = c.S4;
			c.RA = 0x800F6FFC;
			MenuDrawStr(c, m);
			c.A2 = c.S2;
			c.V0 = c.S3 << 2;
			c.At = 0x80040000;
			c.At = c.At + c.V0;
			// Word i of this table picks the column, x = 192 + 48 + 12 * value, and also indexes
			// the byte table at +11632. For example, 5 puts the character at x 300 and any second
			// character at 308.
			c.S0 = mem.ReadU32(c.At - 13832);
			c.A3 = c.S4;
			c.V0 = c.S0 << 1;
			c.V0 = c.V0 + c.S0;
			c.S1 = c.V0 << 2;
			c.A1 = c.S1 + 48;
			c.At = 0x800A0000;
			c.At = c.At + c.S0;
			c.A0 = mem.ReadU8(c.At + 11632);
			c.A1 = c.S6 + c.A1;
			c.RA = 0x800F7038;
			MenuDrawChar(c, m);
			// Values of 4 and up also draw a second character 8 pixels further right, taken from
			// the byte table at +11636. The compare is signed, so a negative value takes the
			// single-character path.
			c.V0 = (uint)((int)c.S0 < 4 ? 1 : 0);
			if (c.V0 != 0) {
				c.S5 = c.S5 + 4;
			} else {
				c.S5 = c.S5 + 4;
				c.At = 0x800A0000;
				c.At = c.At + c.S0;
				c.A0 = mem.ReadU8(c.At + 11636);
				c.A1 = c.S1 + 56;
				c.A1 = c.S6 + c.A1;
				c.A2 = c.S2;
				c.A3 = c.S4;
				c.RA = 0x800F7064;
				MenuDrawChar(c, m);
			}
			c.S3 = c.S3 + 1;
			c.V0 = (uint)((int)c.S3 < 7 ? 1 : 0);
			if (c.V0 == 0) break;
			c.S2 = c.S2 + 16;
		}
		c.S2 = c.S2 + 16;
		c.A0 = c.S4;
		c.A2 = c.S7 - 2;
		c.A3 = 46;
		c.A1 = 0x80040000;
		c.A1 = mem.ReadU32(c.A1 - 13848);
		c.V0 = 84;
		mem.WriteU32(c.SP + 16, c.V0);
		c.V0 = 12;
		mem.WriteU32(c.SP + 20, c.V0);
		c.V0 = 4;
		mem.WriteU32(c.SP + 24, c.V0);
		c.V0 = 1;
		mem.WriteU32(c.SP + 28, c.V0);
		c.RA = 0x800F70AC;
		func_800F5E68(c, m);
		c.RA = mem.ReadU32(c.SP + 64);
		c.S7 = mem.ReadU32(c.SP + 60);
		c.S6 = mem.ReadU32(c.SP + 56);
		c.S5 = mem.ReadU32(c.SP + 52);
		c.S4 = mem.ReadU32(c.SP + 48);
		c.S3 = mem.ReadU32(c.SP + 44);
		c.S2 = mem.ReadU32(c.SP + 40);
		c.S1 = mem.ReadU32(c.SP + 36);
		c.S0 = mem.ReadU32(c.SP + 32);
		c.SP = c.SP + 72;
	}
#endif
	
	
#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void MenuReverseCloakDraw(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		
		c.SP = c.SP - 40;
		mem.WriteU32(c.SP + 32, c.S0);
		c.S0 = c.A0;
		c.A1 = 176;
		c.A2 = 48;
		c.A0 = 0x800B0000;
		c.A0 = mem.ReadU32(c.A0 - 32048);
		mem.WriteU32(c.SP + 36, c.RA);
		c.A3 = c.S0;
		c.RA = 0x800F7104;
		MenuDrawStr(c, m);
		c.A1 = 176;
		c.A2 = 64;
		c.A0 = 0x800B0000;
		c.A0 = mem.ReadU32(c.A0 - 32044);
		c.A3 = c.S0;
		c.RA = 0x800F711C;
		MenuDrawStr(c, m);
		c.A0 = c.S0;
		c.A2 = 174;
		c.A3 = 46;
		c.A1 = 0x80040000;
		c.A1 = mem.ReadU32(c.A1 - 13576);
		c.V0 = 64;
		mem.WriteU32(c.SP + 16, c.V0);
		c.V0 = 12;
		mem.WriteU32(c.SP + 20, c.V0);
		c.V0 = 4;
		mem.WriteU32(c.SP + 24, c.V0);
		c.V0 = 1;
		mem.WriteU32(c.SP + 28, c.V0);
		c.RA = 0x800F7154;
		func_800F5E68(c, m);
		c.RA = mem.ReadU32(c.SP + 36);
		c.S0 = mem.ReadU32(c.SP + 32);
		c.SP = c.SP + 40;
	}
#endif
	
	
#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void MenuSoundConfigDraw(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		
		c.SP = c.SP - 56;
		mem.WriteU32(c.SP + 32, c.S0);
		c.S0 = c.A0;
		c.A3 = c.S0;
		mem.WriteU32(c.SP + 48, c.RA);
		mem.WriteU32(c.SP + 44, c.S3);
		mem.WriteU32(c.SP + 40, c.S2);
		mem.WriteU32(c.SP + 36, c.S1);
		// The origin comes from two signed 16-bit fields at the start of the A0 block. Every
		// position here is an offset from it, unlike the fixed coordinates of the other screens.
		c.S3 = (uint)(short)mem.ReadU16(c.S0);
		c.A0 = 0x800B0000;
		c.A0 = mem.ReadU32(c.A0 - 32036);
		c.S1 = (uint)(short)mem.ReadU16(c.S0 + 2);
		c.S2 = c.S3 + 4;
		c.A1 = c.S2;
		c.A2 = c.S1 + 4;
		c.RA = 0x800F71A8;
		MenuDrawStr(c, m);
		c.A1 = c.S2;
		c.A2 = c.S1 + 20;
		c.A0 = 0x800B0000;
		c.A0 = mem.ReadU32(c.A0 - 32032);
		c.A3 = c.S0;
		c.RA = 0x800F71C0;
		MenuDrawStr(c, m);
		c.A0 = c.S0;
		c.A2 = c.S3 + 2;
		c.A3 = c.S1 + 2;
		c.A1 = 0x80040000;
		c.A1 = mem.ReadU32(c.A1 - 13572);
		c.V0 = 53;
		mem.WriteU32(c.SP + 16, c.V0);
		c.V0 = 12;
		mem.WriteU32(c.SP + 20, c.V0);
		c.V0 = 4;
		mem.WriteU32(c.SP + 24, c.V0);
		c.V0 = 1;
		mem.WriteU32(c.SP + 28, c.V0);
		c.RA = 0x800F71F8;
		func_800F5E68(c, m);
		c.RA = mem.ReadU32(c.SP + 48);
		c.S3 = mem.ReadU32(c.SP + 44);
		c.S2 = mem.ReadU32(c.SP + 40);
		c.S1 = mem.ReadU32(c.SP + 36);
		c.S0 = mem.ReadU32(c.SP + 32);
		c.SP = c.SP + 56;
	}
#endif
	
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void StatChangeArrow(CpuContext c, IMemory m) {
		unchecked {
			c.V1 = c.A0 & 0xFFFF;
			c.A1 = c.A1 & 0xFFFF;
		}
		
		// Both values are cut to 16 bits and compared unsigned, so 0xFFFF counts as 65535, not -1.
		// Equal values give 228, A0 below A1 gives 227, and otherwise the result is 229. For
		// example, 0x10005 against 3 compares 5 with 3 and returns 229.
		if (c.V1 != c.A1) {
			unchecked {
				c.V1 = c.V1 < c.A1 ? 1u : 0u;
			}
		} else {
			c.V1 = c.V1 < c.A1 ? 1u : 0u;
			c.V0 = 228;
			return;
		}
		
		if (c.V1 != 0) {
			c.V0 = 227;
			return;
		}
		c.V0 = 227;
		c.V0 = 229;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_800F7244(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		
		c.T1 = 0;
		
		c.T0 = 0x80130000;
		// The four sums land right after the three words copied below (+31020 to +31028), giving
		// seven consecutive words.
		c.T0 = c.T0 + 31032;
		
		c.V0 = 0x80090000;
		c.V0 = c.V0 + 31772;
		
		
		// A2 and A3 walk two 4-word arrays, and A2's block ends where A3's begins.
		c.A3 = c.V0 - 84;
		c.V1 = mem.ReadU32(c.V0);
		
		
		c.A0 = 0x80090000;
		c.A0 = mem.ReadU32(c.A0 + 31776);
		
		c.A1 = 0x80090000;
		c.A1 = mem.ReadU32(c.A1 + 31780);
		
		c.A2 = c.V0 - 100;
		
		c.At = 0x80130000;
		mem.WriteU32(c.At + 31020, c.V1);
		
		c.At = 0x80130000;
		mem.WriteU32(c.At + 31024, c.A0);
		
		c.At = 0x80130000;
		mem.WriteU32(c.At + 31028, c.A1);
		
		while (true) {
			Interrupts.Poll(c, m);
			
			c.V1 = mem.ReadU32(c.A3);
			c.A3 = c.A3 + 4;
			
			c.V0 = mem.ReadU32(c.A2);
			c.A2 = c.A2 + 4;
			
			c.T1 = c.T1 + 1;
			// The add is unsigned, so an overflowing sum wraps modulo 2^32.
			c.V0 = c.V0 + c.V1;
			
			mem.WriteU32(c.T0, c.V0);
			
			c.V0 = (uint)((int)c.T1 < 4 ? 1u : 0u);
			if (c.V0 == 0) break;
			
			c.T0 = c.T0 + 4;
		}
		
		c.T0 = c.T0 + 4;
	}
}
}
