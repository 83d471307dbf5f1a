/*
 * Advances a per-record state machine held in emulated memory, working on an emulated CPU context
 * with its own stack and registers. Each method takes the record address in A0 and reads a 16-bit
 * step at offset 44. For steps inside a small range it loads a code address from a table, indexed
 * by step times four, and runs the block whose address matches. Most blocks wait on bits in a
 * shared flag word, on a counter at offset 124 or on a fade value before they raise the step. Many
 * blocks also edit one 52-byte entry of a global array, whose index the record keeps at offset
 * 100.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rcen {

/// <summary>
/// Runs one step of the record whose address is in A0. Steps 0 to 7 go through the table, and any
/// higher step does nothing. S0, S1 and RA are saved on the emulated stack and restored at both
/// exit labels, so every block has to end by jumping to one of them.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8019F5F0(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
	// Reserves 32 bytes of emulated stack. The epilogues at L11 and L16 add the same 32 back, so
	// the two amounts must stay equal.
	c.SP = c.SP - 32;
	a.WriteU32(c.SP + 20, c.S1);
	// S1 holds the record address for the rest of the method, because A0 is reused as an argument
	// for calls.
	c.S1 = c.A0;
	a.WriteU32(c.SP + 24, c.RA);
	a.WriteU32(c.SP + 16, c.S0);
	c.V1 = a.ReadU16(c.S1 + 44);
	// Any step of 8 or more skips the whole dispatch and goes straight to the epilogue.
	c.V0 = (c.V1 < 8)?1u:0u;
	if (c.V0 == 0) {
		c.V0 = c.V1 << 2;
	} else {
		c.V0 = c.V1 << 2;
		c.At = 2149187584U;
		c.At = c.At + c.V0;
		// Reads the table word at base minus 24240 plus step times four. For example, step 2 reads
		// the word 8 bytes past the table start.
		c.V0 = a.ReadU32((uint)(c.At - 24240));
		// The word is a code address, and these compares pick the matching block. An address that
		// matches none of them is passed to Dispatcher.Call.
		uint b = c.V0;
		if (b <= 2149185728) {
			if (b <= 2149185488) {
				if (b == 2149185072) {
					goto L0;
				}
				if (b == 2149185364) {
					goto L1;
				}
				if (b == 2149185488) {
					goto L3;
				}
			} else {
				if (b == 2149185532) {
					goto L4;
				}
				if (b == 2149185604) {
					goto L5;
				}
				if (b == 2149185728) {
					goto L6;
				}
			}
		} else if (b <= 2149186316) {
			if (b == 2149185960) {
				goto L11;
			}
			if (b == 2149186048) {
				goto L12;
			}
			if (b == 2149186316) {
				goto L13;
			}
		} else {
			if (b == 2149186356) {
				goto L14;
			}
			if (b == 2149186524) {
				goto L15;
			}
			if (b == 2149186664) {
				goto L16;
			}
		}
		Dispatcher.Call(c, m, c.V0);
		return;
// Calls the function pointer stored in the global slot with arguments 3 and 1. The low 16 bits of
// the result are sign-extended into S0 as a slot index, and -1 skips all of the setup.
L0:
		c.A0 = 3;
		c.V0 = 2147745792U;
		c.V0 = a.ReadU32((uint)(c.V0 - 14408));
		c.A1 = 1;
		c.RA = 2149185096U;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.S0 = (uint)((int)c.V0 >> 16);
		c.V0 = uint.MaxValue;
		if (c.S0 != c.V0) {
			c.A0 = 2149056512U;
			c.A0 = c.A0 + 1320;
			c.RA = 2149185132U;
			Dispatcher.Call(c, m, 0x801A4594);
			// Computes S0 times 52 using only shifts and adds: ((S0*3)*4+S0)*4. For S0 = 3 this
			// gives 36, then 39, then 156 bytes into the array, which starts at 2148007936+28652.
			c.V0 = c.S0 << 1;
			c.V0 = c.V0 + c.S0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.S0;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936U;
			c.V1 = c.V1 + 28652;
			c.A0 = c.V0 + c.V1;
			c.V0 = 1;
			c.At = 2148073472U;
			a.WriteU32(c.At + 29696, c.V0);
			c.V0 = a.ReadU32(c.S1 + 52);
			c.V1 = 8388608U;
			c.At = 2147745792U;
			a.WriteU32((uint)(c.At - 14152), 0);
			// Keeps the slot index at offset 100 so later steps can find the same array entry.
			a.WriteU32(c.S1 + 100, c.S0);
			a.WriteU16(c.S1 + 84, 0);
			// Sets bit 0x800000 in the record's word at offset 52, keeping the bits already there.
			c.V0 = c.V0 | c.V1;
			a.WriteU32(c.S1 + 52, c.V0);
			c.V0 = 256;
			a.WriteU16(c.A0 + 44, (ushort)c.V0);
			a.WriteU16(c.A0 + 20, (ushort)c.V0);
			c.V0 = 4;
			a.WriteU16(c.A0 + 22, (ushort)c.V0);
			a.WriteU16(c.A0 + 10, (ushort)c.V0);
			c.V0 = 232;
			a.WriteU16(c.A0 + 46, (ushort)c.V0);
			a.WriteU16(c.A0 + 34, (ushort)c.V0);
			c.V0 = 128;
			// Writes 128 into the same three bytes at offsets 4, 16, 28 and 40, so all four groups
			// hold equal values.
			a.WriteU8(c.A0 + 42, (byte)c.V0);
			a.WriteU8(c.A0 + 30, (byte)c.V0);
			a.WriteU8(c.A0 + 18, (byte)c.V0);
			a.WriteU8(c.A0 + 6, (byte)c.V0);
			a.WriteU8(c.A0 + 41, (byte)c.V0);
			a.WriteU8(c.A0 + 29, (byte)c.V0);
			a.WriteU8(c.A0 + 17, (byte)c.V0);
			a.WriteU8(c.A0 + 5, (byte)c.V0);
			a.WriteU8(c.A0 + 40, (byte)c.V0);
			a.WriteU8(c.A0 + 28, (byte)c.V0);
			a.WriteU8(c.A0 + 16, (byte)c.V0);
			a.WriteU8(c.A0 + 4, (byte)c.V0);
			c.V0 = 504;
			a.WriteU16(c.A0 + 38, (ushort)c.V0);
			c.V0 = 53;
			a.WriteU16(c.A0 + 32, 0);
			a.WriteU16(c.A0 + 8, 0);
			a.WriteU16(c.A0 + 50, (ushort)c.V0);
			a.WriteU16(c.S1 + 124, 0);
			c.V0 = 2147745792U;
			c.V0 = a.ReadU32((uint)(c.V0 - 14372));
			c.A0 = 1583;
			c.RA = 2149185344U;
			Dispatcher.Call(c, m, c.V0);
		}
		// Runs whether or not the slot was obtained. It ORs in 0x10000 and returns without
		// changing the step at offset 44.
		c.V0 = a.ReadU32(c.S1 + 52);
		c.V1 = 65536U;
		c.V0 = c.V0 | c.V1;
		a.WriteU32(c.S1 + 52, c.V0);
		goto L11;
// Blinks the entry. On each call it raises the counter at offset 124 and writes 8 to the entry's
// offset 50 on odd counts and 53 on even ones.
L1:
		c.A0 = 2148007936U;
		c.A0 = c.A0 + 28652;
		c.V0 = a.ReadU16(c.S1 + 124);
		c.V1 = a.ReadU32(c.S1 + 100);
		c.A1 = c.V0 + 1;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		a.WriteU16(c.S1 + 124, (ushort)c.A1);
		c.V1 = a.ReadU16(c.S1 + 124);
		// When the counter reaches 9, writes 255 to a global, raises the step and stores 8 into
		// offset 50.
		c.V1 = (c.V1 < 9)?1u:0u;
		if (c.V1 != 0) {
			c.A0 = c.V0 + c.A0;
		} else {
			c.A0 = c.V0 + c.A0;
			c.V0 = 255;
			c.At = 2148073472U;
			a.WriteU32(c.At + 29728, c.V0);
			c.V0 = a.ReadU16(c.S1 + 44);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 44, (ushort)c.V0);
			c.V0 = 8;
			goto L2;
		}
		c.V0 = c.A1 & 1;
		if (c.V0 != 0) {
			c.V0 = 8;
		} else {
			c.V0 = 8;
			c.V0 = 53;
		}
L2:
		a.WriteU16(c.A0 + 50, (ushort)c.V0);
		goto L9;
// Waits until bit 256 of the flag word is set. Then it clears a global and the counter, and raises
// the step through L8.
L3:
		c.V0 = 2149253120U;
		c.V0 = a.ReadU32((uint)(c.V0 - 11380));
		c.V0 = c.V0 & 256;
		if (c.V0 == 0) {
			c.V0 = 1;
			goto L10;
		}
		c.V0 = 1;
		c.At = 2148073472U;
		a.WriteU32(c.At + 29728, 0);
		c.V0 = a.ReadU16(c.S1 + 44);
		a.WriteU16(c.S1 + 124, 0);
		goto L8;
// Counts calls at offset 124. When the count reaches 385, it sets bit 1024 in the flag word and
// raises the step. Below that count it only writes the tail globals.
L4:
		c.V0 = a.ReadU16(c.S1 + 124);
		c.V0 = c.V0 + 1;
		a.WriteU16(c.S1 + 124, (ushort)c.V0);
		c.V0 = a.ReadU16(c.S1 + 124);
		c.V0 = (c.V0 < 385)?1u:0u;
		if (c.V0 != 0) {
			c.V0 = 1;
			goto L10;
		}
		c.V0 = 1;
		c.V1 = a.ReadU16(c.S1 + 44);
		c.V0 = 2149253120U;
		c.V0 = a.ReadU32((uint)(c.V0 - 11380));
		c.V1 = c.V1 + 1;
		c.V0 = c.V0 | 1024;
		c.At = 2149253120U;
		a.WriteU32((uint)(c.At - 11380), c.V0);
		a.WriteU16(c.S1 + 44, (ushort)c.V1);
		goto L9;
// Waits for bit 2048 of the flag word. Then it zeroes the twelve color-like bytes of the entry,
// sets offset 50 to 85 and raises the step.
L5:
		c.V0 = 2149253120U;
		c.V0 = a.ReadU32((uint)(c.V0 - 11380));
		c.V0 = c.V0 & 2048;
		if (c.V0 == 0) {
			c.V0 = 1;
			goto L10;
		}
		c.V0 = 1;
		c.V1 = a.ReadU32(c.S1 + 100);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936U;
		c.V1 = c.V1 + 28652;
		c.A0 = c.V0 + c.V1;
		c.V0 = 85;
		a.WriteU8(c.A0 + 42, (byte)0);
		a.WriteU8(c.A0 + 30, (byte)0);
		a.WriteU8(c.A0 + 18, (byte)0);
		a.WriteU8(c.A0 + 6, (byte)0);
		a.WriteU8(c.A0 + 41, (byte)0);
		a.WriteU8(c.A0 + 29, (byte)0);
		a.WriteU8(c.A0 + 17, (byte)0);
		a.WriteU8(c.A0 + 5, (byte)0);
		a.WriteU8(c.A0 + 40, (byte)0);
		a.WriteU8(c.A0 + 28, (byte)0);
		a.WriteU8(c.A0 + 16, (byte)0);
		a.WriteU8(c.A0 + 4, (byte)0);
		a.WriteU16(c.A0 + 50, (ushort)c.V0);
		goto L7;
// Raises the entry's bytes by one on each call, starting from the value at offset 42. The sum is
// stored as a byte, so 255 plus 1 wraps to 0.
L6:
		c.V1 = a.ReadU32(c.S1 + 100);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936U;
		c.V1 = c.V1 + 28652;
		c.A0 = c.V0 + c.V1;
		c.V0 = a.ReadU8(c.A0 + 42);
		c.V0 = c.V0 + 1;
		a.WriteU8(c.A0 + 4, (byte)c.V0);
		// Reads the new value back from offset 4 as a truncated byte, so the compare below sees
		// exactly what was stored.
		c.V1 = a.ReadU8(c.A0 + 4);
		a.WriteU8(c.A0 + 42, (byte)c.V0);
		a.WriteU8(c.A0 + 30, (byte)c.V0);
		a.WriteU8(c.A0 + 18, (byte)c.V0);
		a.WriteU8(c.A0 + 6, (byte)c.V0);
		a.WriteU8(c.A0 + 41, (byte)c.V0);
		a.WriteU8(c.A0 + 29, (byte)c.V0);
		a.WriteU8(c.A0 + 17, (byte)c.V0);
		a.WriteU8(c.A0 + 5, (byte)c.V0);
		a.WriteU8(c.A0 + 40, (byte)c.V0);
		a.WriteU8(c.A0 + 28, (byte)c.V0);
		a.WriteU8(c.A0 + 16, (byte)c.V0);
		c.V0 = 255;
		// Below 255 the step stays the same. At 255 the result depends on a global.
		if (c.V1 != c.V0) {
			c.V0 = 1;
			goto L10;
		}
		c.V0 = 1;
		// If that global is nonzero, writes 4 and 9 to two globals and clears a third. Otherwise
		// it subtracts 512 from a 16-bit global. Both paths raise the step.
		c.V0 = 2147745792U;
		c.V0 = a.ReadU32((uint)(c.V0 - 13920));
		if (c.V0 == 0) {
			c.V0 = 4;
		} else {
			c.V0 = 4;
			c.At = 2148073472U;
			a.WriteU32(c.At + 30900, c.V0);
			c.V0 = 9;
			c.At = 2147745792U;
			a.WriteU32((uint)(c.At - 14540), c.V0);
			c.At = 2147942400U;
			a.WriteU32(c.At + 12384, 0);
			goto L7;
		}
		c.V0 = 2147942400U;
		c.V0 = a.ReadU16(c.V0 + 13274);
		c.V0 = c.V0 - 512;
		c.At = 2147942400U;
		a.WriteU16(c.At + 13274, (ushort)c.V0);
// L7 reloads the step. L8 adds one to it, and L9 and L10 then write 0 and 1 to two globals that
// every block in the table range ends with.
L7:
		c.V0 = a.ReadU16(c.S1 + 44);
L8:
		c.V0 = c.V0 + 1;
		a.WriteU16(c.S1 + 44, (ushort)c.V0);
L9:
		c.V0 = 1;
L10:
		c.At = 2147942400U;
		a.WriteU32(c.At + 12020, 0);
		c.At = 2147942400U;
		a.WriteU32(c.At + 12028, c.V0);
	}
L11:
	c.RA = a.ReadU32(c.SP + 24);
	c.S1 = a.ReadU32(c.SP + 20);
	c.S0 = a.ReadU32(c.SP + 16);
	c.SP = c.SP + 32;
	return;
// Same as L0, but it passes argument 4 and a different pointer. It copies the record's 16-bit
// values at offsets 2 and 6 into the entry's four x-like and four y-like fields. It does not
// change the step.
L12:
	c.A0 = 4;
	c.V0 = 2147745792U;
	c.V0 = a.ReadU32((uint)(c.V0 - 14408));
	c.A1 = 1;
	c.RA = 2149186072U;
	Dispatcher.Call(c, m, c.V0);
	c.V0 = c.V0 << 16;
	c.S0 = (uint)((int)c.V0 >> 16);
	c.V0 = uint.MaxValue;
	if (c.S0 == c.V0) {
		goto L16;
	}
	c.A0 = 2149056512U;
	c.A0 = c.A0 + 1356;
	c.RA = 2149186108U;
	Dispatcher.Call(c, m, 0x801A4594);
	c.V0 = c.S0 << 1;
	c.V0 = c.V0 + c.S0;
	c.V0 = c.V0 << 2;
	c.V0 = c.V0 + c.S0;
	c.V0 = c.V0 << 2;
	c.V1 = 2148007936U;
	c.V1 = c.V1 + 28652;
	c.A3 = c.V0 + c.V1;
	c.V0 = a.ReadU32(c.S1 + 52);
	c.V1 = 8388608U;
	a.WriteU32(c.S1 + 100, c.S0);
	c.V0 = c.V0 | c.V1;
	a.WriteU32(c.S1 + 52, c.V0);
	c.V0 = 26;
	a.WriteU16(c.A3 + 26, (ushort)c.V0);
	c.V0 = 415;
	a.WriteU16(c.A3 + 14, (ushort)c.V0);
	c.V0 = 1;
	a.WriteU8(c.A3 + 36, (byte)c.V0);
	a.WriteU8(c.A3 + 12, (byte)c.V0);
	c.V0 = 63;
	a.WriteU8(c.A3 + 48, (byte)c.V0);
	a.WriteU8(c.A3 + 24, (byte)c.V0);
	c.V0 = 193;
	a.WriteU8(c.A3 + 25, (byte)c.V0);
	a.WriteU8(c.A3 + 13, (byte)c.V0);
	c.V0 = 255;
	a.WriteU8(c.A3 + 49, (byte)c.V0);
	a.WriteU8(c.A3 + 37, (byte)c.V0);
	c.V0 = a.ReadU16(c.S1 + 2);
	a.WriteU16(c.A3 + 44, (ushort)c.V0);
	a.WriteU16(c.A3 + 32, (ushort)c.V0);
	a.WriteU16(c.A3 + 20, (ushort)c.V0);
	a.WriteU16(c.A3 + 8, (ushort)c.V0);
	c.V0 = a.ReadU16(c.S1 + 6);
	a.WriteU16(c.A3 + 46, (ushort)c.V0);
	a.WriteU16(c.A3 + 34, (ushort)c.V0);
	a.WriteU16(c.A3 + 22, (ushort)c.V0);
	a.WriteU16(c.A3 + 10, (ushort)c.V0);
	// The old value at offset 36 is moved into the entry's offset 38 before offset 36 is
	// overwritten with 100.
	c.V1 = a.ReadU16(c.S1 + 36);
	c.V0 = 10;
	a.WriteU16(c.A3 + 50, (ushort)c.V0);
	// Truncated to 16 bits, this gives 0x8001.
	c.V0 = 4294934529U;
	a.WriteU16(c.A3 + 38, (ushort)c.V1);
	a.WriteU16(c.S1 + 84, (ushort)c.V0);
	c.V0 = 4;
	a.WriteU16(c.S1 + 86, (ushort)c.V0);
	c.V0 = 100;
	a.WriteU16(c.S1 + 36, (ushort)c.V0);
	goto L16;
// Calls func_801A44C4 with argument 2, but only while bit 1024 of the flag word is set.
L13:
	c.V0 = 2149253120U;
	c.V0 = a.ReadU32((uint)(c.V0 - 11380));
	c.V0 = c.V0 & 1024;
	if (c.V0 == 0) {
		goto L16;
	}
	c.A0 = 2;
	c.RA = 2149186348U;
	func_801A44C4(c, m);
	goto L16;
// If a global is nonzero, it only sets bit 2048. Otherwise it calls RCEN_AnimateEntity on the
// record and keeps the result in S0.
L14:
	c.V0 = 2147745792U;
	c.V0 = a.ReadU32((uint)(c.V0 - 13920));
	if (c.V0 != 0) {
		c.V0 = 2149253120U;
		c.V0 = a.ReadU32((uint)(c.V0 - 11380));
		c.V0 = c.V0 | 2048;
		c.At = 2149253120U;
		a.WriteU32((uint)(c.At - 11380), c.V0);
		goto L16;
	}
	c.A0 = 2149056512U;
	c.A0 = c.A0 + 2588;
	c.A1 = c.S1;
	c.RA = 2149186424U;
	RCEN_AnimateEntity(c, m);
	c.S0 = c.V0;
	// If bit 128 of the result is set and offset 80 equals 7, it calls a global function pointer
	// with 1761.
	c.V0 = c.S0 & 128;
	if (c.V0 == 0) {
		c.V0 = 7;
	} else {
		c.V0 = 7;
		c.V1 = a.ReadU16(c.S1 + 80);
		if (c.V1 == c.V0) {
			c.V0 = 2147745792U;
			c.V0 = a.ReadU32((uint)(c.V0 - 14372));
			c.A0 = 1761;
			c.RA = 2149186476U;
			Dispatcher.Call(c, m, c.V0);
		}
	}
	// A zero result sets bit 2048, calls func_801A44C4 with 3 and clears the counter at offset
	// 124.
	if (c.S0 != 0) {
		goto L16;
	}
	c.V0 = 2149253120U;
	c.V0 = a.ReadU32((uint)(c.V0 - 11380));
	c.V0 = c.V0 | 2048;
	c.At = 2149253120U;
	a.WriteU32((uint)(c.At - 11380), c.V0);
	c.A0 = 3;
	c.RA = 2149186516U;
	func_801A44C4(c, m);
	a.WriteU16(c.S1 + 124, 0);
	goto L16;
// Grows the entry by one unit on every side per call. The minimum fields go down and the maximum
// fields go up, and offset 50 is set to 81.
L15:
	c.V1 = a.ReadU32(c.S1 + 100);
	c.V0 = c.V1 << 1;
	c.V0 = c.V0 + c.V1;
	c.V0 = c.V0 << 2;
	c.V0 = c.V0 + c.V1;
	c.V0 = c.V0 << 2;
	c.V1 = 2148007936U;
	c.V1 = c.V1 + 28652;
	c.A3 = c.V0 + c.V1;
	c.A1 = a.ReadU16(c.A3 + 32);
	c.V1 = a.ReadU16(c.A3 + 44);
	c.A0 = a.ReadU16(c.A3 + 22);
	c.V0 = 81;
	a.WriteU16(c.A3 + 50, (ushort)c.V0);
	c.V0 = a.ReadU16(c.A3 + 46);
	c.A1 = c.A1 - 1;
	c.V1 = c.V1 + 1;
	c.A0 = c.A0 - 1;
	a.WriteU16(c.A3 + 8, (ushort)c.A1);
	c.A2 = (uint)(short)a.ReadU16(c.A3 + 8);
	c.V0 = c.V0 + 1;
	a.WriteU16(c.A3 + 32, (ushort)c.A1);
	a.WriteU16(c.A3 + 44, (ushort)c.V1);
	a.WriteU16(c.A3 + 20, (ushort)c.V1);
	a.WriteU16(c.A3 + 22, (ushort)c.A0);
	a.WriteU16(c.A3 + 10, (ushort)c.A0);
	a.WriteU16(c.A3 + 46, (ushort)c.V0);
	// Once the signed value at offset 8 drops below -64, the step is raised. For example, a start
	// of 0 advances on the call that writes -65.
	c.A2 = ((int)c.A2 < -64)?1u:0u;
	if (c.A2 == 0) {
		a.WriteU16(c.A3 + 34, (ushort)c.V0);
	} else {
		a.WriteU16(c.A3 + 34, (ushort)c.V0);
		c.V0 = a.ReadU16(c.S1 + 44);
		c.V0 = c.V0 + 1;
		a.WriteU16(c.S1 + 44, (ushort)c.V0);
	}
L16:
	c.RA = a.ReadU32(c.SP + 24);
	c.S1 = a.ReadU32(c.SP + 20);
	c.S0 = a.ReadU32(c.SP + 16);
	c.SP = c.SP + 32;
}

/// <summary>
/// Runs the same blocks as the later labels of func_8019F5F0 for steps 0 to 4, using the same
/// matched addresses and identical code. Its table starts 32 bytes after the first method's table.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8019F9C0_rcen(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
	c.SP = c.SP - 32;
	a.WriteU32(c.SP + 20, c.S1);
	c.S1 = c.A0;
	a.WriteU32(c.SP + 24, c.RA);
	a.WriteU32(c.SP + 16, c.S0);
	c.V1 = a.ReadU16(c.S1 + 44);
	c.V0 = (c.V1 < 5)?1u:0u;
	if (c.V0 == 0) {
		c.V0 = c.V1 << 2;
	} else {
		c.V0 = c.V1 << 2;
		c.At = 2149187584U;
		c.At = c.At + c.V0;
		// Table word at base minus 24208 plus step times four. A word matching none of the five
		// addresses goes to Dispatcher.Call.
		c.V0 = a.ReadU32((uint)(c.At - 24208));
		uint b = c.V0;
		if (b <= 2149186316) {
			if (b == 2149186048) {
				goto L0;
			}
			if (b == 2149186316) {
				goto L1;
			}
		} else {
			if (b == 2149186356) {
				goto L2;
			}
			if (b == 2149186524) {
				goto L3;
			}
			if (b == 2149186664) {
				goto L4;
			}
		}
		Dispatcher.Call(c, m, c.V0);
		return;
L0:
		c.A0 = 4;
		c.V0 = 2147745792U;
		c.V0 = a.ReadU32((uint)(c.V0 - 14408));
		c.A1 = 1;
		c.RA = 2149186072U;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.S0 = (uint)((int)c.V0 >> 16);
		c.V0 = uint.MaxValue;
		if (c.S0 == c.V0) {
			goto L4;
		}
		c.A0 = 2149056512U;
		c.A0 = c.A0 + 1356;
		c.RA = 2149186108U;
		Dispatcher.Call(c, m, 0x801A4594);
		c.V0 = c.S0 << 1;
		c.V0 = c.V0 + c.S0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S0;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936U;
		c.V1 = c.V1 + 28652;
		c.A3 = c.V0 + c.V1;
		c.V0 = a.ReadU32(c.S1 + 52);
		c.V1 = 8388608U;
		a.WriteU32(c.S1 + 100, c.S0);
		c.V0 = c.V0 | c.V1;
		a.WriteU32(c.S1 + 52, c.V0);
		c.V0 = 26;
		a.WriteU16(c.A3 + 26, (ushort)c.V0);
		c.V0 = 415;
		a.WriteU16(c.A3 + 14, (ushort)c.V0);
		c.V0 = 1;
		a.WriteU8(c.A3 + 36, (byte)c.V0);
		a.WriteU8(c.A3 + 12, (byte)c.V0);
		c.V0 = 63;
		a.WriteU8(c.A3 + 48, (byte)c.V0);
		a.WriteU8(c.A3 + 24, (byte)c.V0);
		c.V0 = 193;
		a.WriteU8(c.A3 + 25, (byte)c.V0);
		a.WriteU8(c.A3 + 13, (byte)c.V0);
		c.V0 = 255;
		a.WriteU8(c.A3 + 49, (byte)c.V0);
		a.WriteU8(c.A3 + 37, (byte)c.V0);
		c.V0 = a.ReadU16(c.S1 + 2);
		a.WriteU16(c.A3 + 44, (ushort)c.V0);
		a.WriteU16(c.A3 + 32, (ushort)c.V0);
		a.WriteU16(c.A3 + 20, (ushort)c.V0);
		a.WriteU16(c.A3 + 8, (ushort)c.V0);
		c.V0 = a.ReadU16(c.S1 + 6);
		a.WriteU16(c.A3 + 46, (ushort)c.V0);
		a.WriteU16(c.A3 + 34, (ushort)c.V0);
		a.WriteU16(c.A3 + 22, (ushort)c.V0);
		a.WriteU16(c.A3 + 10, (ushort)c.V0);
		c.V1 = a.ReadU16(c.S1 + 36);
		c.V0 = 10;
		a.WriteU16(c.A3 + 50, (ushort)c.V0);
		c.V0 = 4294934529U;
		a.WriteU16(c.A3 + 38, (ushort)c.V1);
		a.WriteU16(c.S1 + 84, (ushort)c.V0);
		c.V0 = 4;
		a.WriteU16(c.S1 + 86, (ushort)c.V0);
		c.V0 = 100;
		a.WriteU16(c.S1 + 36, (ushort)c.V0);
		goto L4;
L1:
		c.V0 = 2149253120U;
		c.V0 = a.ReadU32((uint)(c.V0 - 11380));
		c.V0 = c.V0 & 1024;
		if (c.V0 == 0) {
			goto L4;
		}
		c.A0 = 2;
		c.RA = 2149186348U;
		func_801A44C4(c, m);
		goto L4;
L2:
		c.V0 = 2147745792U;
		c.V0 = a.ReadU32((uint)(c.V0 - 13920));
		if (c.V0 != 0) {
			c.V0 = 2149253120U;
			c.V0 = a.ReadU32((uint)(c.V0 - 11380));
			c.V0 = c.V0 | 2048;
			c.At = 2149253120U;
			a.WriteU32((uint)(c.At - 11380), c.V0);
			goto L4;
		}
		c.A0 = 2149056512U;
		c.A0 = c.A0 + 2588;
		c.A1 = c.S1;
		c.RA = 2149186424U;
		RCEN_AnimateEntity(c, m);
		c.S0 = c.V0;
		c.V0 = c.S0 & 128;
		if (c.V0 == 0) {
			c.V0 = 7;
		} else {
			c.V0 = 7;
			c.V1 = a.ReadU16(c.S1 + 80);
			if (c.V1 == c.V0) {
				c.V0 = 2147745792U;
				c.V0 = a.ReadU32((uint)(c.V0 - 14372));
				c.A0 = 1761;
				c.RA = 2149186476U;
				Dispatcher.Call(c, m, c.V0);
			}
		}
		if (c.S0 != 0) {
			goto L4;
		}
		c.V0 = 2149253120U;
		c.V0 = a.ReadU32((uint)(c.V0 - 11380));
		c.V0 = c.V0 | 2048;
		c.At = 2149253120U;
		a.WriteU32((uint)(c.At - 11380), c.V0);
		c.A0 = 3;
		c.RA = 2149186516U;
		func_801A44C4(c, m);
		a.WriteU16(c.S1 + 124, 0);
		goto L4;
L3:
		c.V1 = a.ReadU32(c.S1 + 100);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936U;
		c.V1 = c.V1 + 28652;
		c.A3 = c.V0 + c.V1;
		c.A1 = a.ReadU16(c.A3 + 32);
		c.V1 = a.ReadU16(c.A3 + 44);
		c.A0 = a.ReadU16(c.A3 + 22);
		c.V0 = 81;
		a.WriteU16(c.A3 + 50, (ushort)c.V0);
		c.V0 = a.ReadU16(c.A3 + 46);
		c.A1 = c.A1 - 1;
		c.V1 = c.V1 + 1;
		c.A0 = c.A0 - 1;
		a.WriteU16(c.A3 + 8, (ushort)c.A1);
		c.A2 = (uint)(short)a.ReadU16(c.A3 + 8);
		c.V0 = c.V0 + 1;
		a.WriteU16(c.A3 + 32, (ushort)c.A1);
		a.WriteU16(c.A3 + 44, (ushort)c.V1);
		a.WriteU16(c.A3 + 20, (ushort)c.V1);
		a.WriteU16(c.A3 + 22, (ushort)c.A0);
		a.WriteU16(c.A3 + 10, (ushort)c.A0);
		a.WriteU16(c.A3 + 46, (ushort)c.V0);
		c.A2 = ((int)c.A2 < -64)?1u:0u;
		if (c.A2 == 0) {
			a.WriteU16(c.A3 + 34, (ushort)c.V0);
		} else {
			a.WriteU16(c.A3 + 34, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 44);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 44, (ushort)c.V0);
		}
	}
L4:
	c.RA = a.ReadU32(c.SP + 24);
	c.S1 = a.ReadU32(c.SP + 20);
	c.S0 = a.ReadU32(c.SP + 16);
	c.SP = c.SP + 32;
}

/// <summary>
/// Only at step 0, calls the routine at 0x801A4594 with the same pointer L12 uses. Then it sets
/// offset 84 to 0x8001, offset 86 to 6 and offset 36 to 99. It uses a 24-byte frame that saves S0
/// and RA, and it does not change the step.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8019FC80(CpuContext c, IMemory m) {
PSMemory a = (PSMemory)m;
	c.SP = c.SP - 24;
	a.WriteU32(c.SP + 16, c.S0);
	c.S0 = c.A0;
	a.WriteU32(c.SP + 20, c.RA);
	c.V0 = a.ReadU16(c.S0 + 44);
	if (c.V0 == 0) {
		c.A0 = 2149056512U;
		c.A0 = c.A0 + 1356;
		c.RA = 2149186736U;
		Dispatcher.Call(c, m, 0x801A4594);
		c.V0 = 4294934529U;
		a.WriteU16(c.S0 + 84, (ushort)c.V0);
		c.V0 = 6;
		a.WriteU16(c.S0 + 86, (ushort)c.V0);
		c.V0 = 99;
		a.WriteU16(c.S0 + 36, (ushort)c.V0);
	}
	c.RA = a.ReadU32(c.SP + 20);
	c.S0 = a.ReadU32(c.SP + 16);
	c.SP = c.SP + 24;
	return;
}

}
