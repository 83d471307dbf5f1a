/*
 * Implements matrix row rotation, an angle-from-two-values lookup and a few system-call helpers.
 * Every routine passes data through the shared CpuContext registers and the memory object rather
 * than through parameters and return values. RotMatrixX, RotMatrixY and RotMatrixZ fetch two
 * 16-bit factors for an angle and hand them to RotateRows and FinishSecondRow, which rewrite two
 * rows of a 3x3 matrix of 16-bit values in place. ratan2 folds its inputs to non-negative values,
 * divides through DivideToTableIndex, reads a 16-bit table entry and lets ApplyQuadrant restore
 * the signs. Some entry points depend on registers an earlier step left set.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Sdk;

namespace Recompiled;

public static partial class SoTN_main {
	/// <summary>
	/// Callers use only LO. The low 32 bits of the product are the same whether the sign-extended
	/// operands are read as signed or unsigned, so an unsigned multiply is enough.
	/// </summary>
	private static void Multiply(CpuContext c, uint x, uint y) {
		ulong product = (ulong)x * (ulong)y;
		c.LO = unchecked((uint)product);
		c.HI = unchecked((uint)(product >> 32));
	}

	/// <summary>
	/// Precondition: T8 already holds the LO of T1*T2. Each element becomes (T1*first + T0*second)
	/// &gt;&gt; 12. Example: T0=0, T1=4096, first element 5 gives (20480 + 0) &gt;&gt; 12 = 5.
	/// </summary>
	private static void FinishSecondRow(CpuContext c, PSMemory mem, uint second) {
		Multiply(c, c.T0, c.T5);
		c.T9 = c.LO;
		c.T9 = c.T8 + c.T9;
		// The arithmetic shift divides by 4096 and rounds toward negative infinity. The value is
		// then cut to its low 16 bits when stored.
		c.T8 = unchecked((uint)((int)c.T9 >> 12));
		Multiply(c, c.T1, c.T3);
		mem.WriteU16(c.A1 + second, unchecked((ushort)(c.T8)));
		c.T8 = c.LO;
		Multiply(c, c.T0, c.T6);
		c.T9 = c.LO;
		c.T9 = c.T8 + c.T9;
		c.T8 = unchecked((uint)((int)c.T9 >> 12));
		Multiply(c, c.T1, c.T4);
		mem.WriteU16(c.A1 + second + 2U, unchecked((ushort)(c.T8)));
		c.T8 = c.LO;
		Multiply(c, c.T0, c.T7);
		c.T9 = c.LO;
		c.T9 = c.T8 + c.T9;
		c.T8 = unchecked((uint)((int)c.T9 >> 12));
		mem.WriteU16(c.A1 + second + 4U, unchecked((ushort)(c.T8)));
	}

	/// <summary>
	/// All six row values are read before the first write, so overwriting the first row cannot
	/// corrupt the inputs of the second. Rows are three halfwords at byte offsets first and second
	/// from A1. The first row becomes (T0*a - T1*b) &gt;&gt; 12; with T0=4096 and T1=0 it is left
	/// unchanged.
	/// </summary>
	private static void RotateRows(CpuContext c, PSMemory mem, uint first, uint second) {
		c.T2 = unchecked((uint)(short)mem.ReadU16(c.A1 + first));
		c.T5 = unchecked((uint)(short)mem.ReadU16(c.A1 + second));
		Multiply(c, c.T0, c.T2);
		c.T3 = unchecked((uint)(short)mem.ReadU16(c.A1 + first + 2U));
		c.T6 = unchecked((uint)(short)mem.ReadU16(c.A1 + second + 2U));
		c.T8 = c.LO;
		c.T4 = unchecked((uint)(short)mem.ReadU16(c.A1 + first + 4U));
		c.T7 = unchecked((uint)(short)mem.ReadU16(c.A1 + second + 4U));
		Multiply(c, c.T1, c.T5);
		c.T9 = c.LO;
		c.T9 = c.T8 - c.T9;
		c.T8 = unchecked((uint)((int)c.T9 >> 12));
		Multiply(c, c.T0, c.T3);
		mem.WriteU16(c.A1 + first, unchecked((ushort)(c.T8)));
		c.T8 = c.LO;
		Multiply(c, c.T1, c.T6);
		c.T9 = c.LO;
		c.T9 = c.T8 - c.T9;
		c.T8 = unchecked((uint)((int)c.T9 >> 12));
		Multiply(c, c.T0, c.T4);
		mem.WriteU16(c.A1 + first + 2U, unchecked((ushort)(c.T8)));
		c.T8 = c.LO;
		Multiply(c, c.T1, c.T7);
		c.T9 = c.LO;
		c.T9 = c.T8 - c.T9;
		c.T8 = unchecked((uint)((int)c.T9 >> 12));
		// This product seeds T8 for the first element of the second row, which FinishSecondRow
		// completes.
		Multiply(c, c.T1, c.T2);
		mem.WriteU16(c.A1 + first + 4U, unchecked((ushort)(c.T8)));
		c.T8 = c.LO;
		FinishSecondRow(c, mem, second);
	}

	/// <summary>
	/// On a zero divisor, Bios.Break is called and LO and HI keep whatever they held before. For
	/// 2147483648 divided by uint.MaxValue (int.MinValue / -1), the quotient is fixed at
	/// int.MinValue rather than letting the C# division throw.
	/// </summary>
	private static void DivideToTableIndex(CpuContext c, IMemory m, uint dividend, uint divisor) {
		if (divisor != 0U) {
			if (dividend == 2147483648U && divisor == uint.MaxValue) {
				c.LO = 2147483648U;
				c.HI = 0U;
			}
			else {
				c.LO = unchecked((uint)((int)dividend / (int)divisor));
				c.HI = unchecked((uint)((int)dividend % (int)divisor));
			}
		}
		else {
			Bios.Break(c, m);
		}
		c.At = 2147483648U;
		if (divisor == uint.MaxValue && dividend == c.At) {
			Bios.Break(c, m);
		}
		c.A0 = c.LO;
		// The quotient is doubled because table entries are two bytes wide.
		c.V0 = c.A0 << 1;
	}

	private static void ReadArctanEntry(CpuContext c, PSMemory mem) {
		c.At = 2147680256U;
		c.At = c.At + c.V0;
		// Entries are sign-extended, so negative table values stay negative in V1.
		c.V1 = unchecked((uint)(short)mem.ReadU16(c.At + 8720U));
	}

	/// <summary>
	/// A2 set (first input was negative) mirrors V1 to 2048 - V1. A3 set (A0 was negative) then
	/// negates it. The result is returned in V0.
	/// </summary>
	private static void ApplyQuadrant(CpuContext c) {
		c.V0 = 2048U;
		if (c.A2 != 0U) {
			c.V1 = c.V0 - c.V1;
		}
		c.V0 = c.V1;
		if (c.A3 != 0U) {
			c.V1 = 0U - c.V1;
			c.V0 = c.V1;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RotMatrixX(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.T7 = c.A0;
		c.V0 = c.A1;
		// The angle is reduced modulo 4096 by the mask, so 4097 uses entry 1 and -4096 uses entry
		// 0. Each entry is a 32-bit word: its high half becomes T0 and its sign-extended low half
		// becomes T1.
		if ((int)c.T7 >= 0) {
			c.T9 = c.T7 & 4095U;
			c.T8 = c.T9 << 2;
			c.T9 = 2147680256U;
			c.T9 = c.T9 + c.T8;
			c.T9 = mem.ReadU32(c.T9 - 7664U);
			c.T8 = c.T9 << 16;
			c.T1 = unchecked((uint)((int)c.T8 >> 16));
			c.T0 = unchecked((uint)((int)c.T9 >> 16));
		}
		else {
			// Negative angles use the entry of the absolute value with the low half negated.
			// Example: -5 reads entry 5 at byte offset 20 and T1 = -low.
			c.T7 = 0U - c.T7;
			c.T7 = c.T7 & 4095U;
			c.T8 = c.T7 << 2;
			c.T9 = 2147680256U;
			c.T9 = c.T9 + c.T8;
			c.T9 = mem.ReadU32(c.T9 - 7664U);
			c.T6 = c.T9 << 16;
			c.T6 = unchecked((uint)((int)c.T6 >> 16));
			c.T1 = 0U - c.T6;
			c.T0 = unchecked((uint)((int)c.T9 >> 16));
		}
		// RotMatrixX recombines the rows at byte offsets 6 and 12, that is the second and third
		// rows.
		RotateRows(c, mem, 6U, 12U);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RotMatrixY(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.T7 = c.A0;
		c.V0 = c.A1;
		// RotMatrixY is the reverse of the X and Z routines: a positive angle negates the low half
		// and a negative angle keeps it.
		if ((int)c.T7 >= 0) {
			c.T9 = c.T7 & 4095U;
			c.T8 = c.T9 << 2;
			c.T9 = 2147680256U;
			c.T9 = c.T9 + c.T8;
			c.T9 = mem.ReadU32(c.T9 - 7664U);
			c.T8 = c.T9 << 16;
			c.T7 = unchecked((uint)((int)c.T8 >> 16));
			c.T1 = 0U - c.T7;
			c.T0 = unchecked((uint)((int)c.T9 >> 16));
		}
		else {
			c.T7 = 0U - c.T7;
			c.T7 = c.T7 & 4095U;
			c.T8 = c.T7 << 2;
			c.T9 = 2147680256U;
			c.T9 = c.T9 + c.T8;
			c.T9 = mem.ReadU32(c.T9 - 7664U);
			c.T6 = c.T9 << 16;
			c.T1 = unchecked((uint)((int)c.T6 >> 16));
			c.T0 = unchecked((uint)((int)c.T9 >> 16));
		}
		RotateRows(c, mem, 0U, 12U);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RotMatrixZ(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.T7 = c.A0;
		c.V0 = c.A1;
		if ((int)c.T7 >= 0) {
			c.T9 = c.T7 & 4095U;
			c.T8 = c.T9 << 2;
			c.T9 = 2147680256U;
			c.T9 = c.T9 + c.T8;
			c.T9 = mem.ReadU32(c.T9 - 7664U);
			c.T8 = c.T9 << 16;
			c.T1 = unchecked((uint)((int)c.T8 >> 16));
			c.T0 = unchecked((uint)((int)c.T9 >> 16));
		}
		else {
			c.T7 = 0U - c.T7;
			c.T7 = c.T7 & 4095U;
			c.T8 = c.T7 << 2;
			c.T9 = 2147680256U;
			c.T9 = c.T9 + c.T8;
			c.T9 = mem.ReadU32(c.T9 - 7664U);
			c.T6 = c.T9 << 16;
			c.T6 = unchecked((uint)((int)c.T6 >> 16));
			c.T1 = 0U - c.T6;
			c.T0 = unchecked((uint)((int)c.T9 >> 16));
		}
		// RotMatrixZ recombines the first and second rows.
		RotateRows(c, mem, 0U, 6U);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_80019018(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		// Relies on T0, T1, T2 through T7 and T8 already set as RotateRows leaves them, so it
		// writes the row at byte offset 6 from A1.
		FinishSecondRow(c, mem, 6U);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ratan2(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.A2 = 0U;
		c.A3 = 0U;
		if ((int)c.A1 < 0) {
			c.A2 = 1U;
			c.A1 = 0U - c.A1;
		}
		if ((int)c.A0 < 0) {
			c.A3 = 1U;
			c.A0 = 0U - c.A0;
		}
		c.V0 = unchecked((uint)((int)c.A0 < (int)c.A1 ? 1 : 0));
		// Both inputs zero returns 0 before any division is attempted.
		if (c.A1 == 0U && c.A0 == 0U) {
			c.V0 = 0U;
			return;
		}
		if (c.V0 != 0U) {
			c.V0 = 2145386496U;
			c.V0 = c.A0 & c.V0;
			// The mask covers bits 21 through 30. If any are set, A0 << 10 would not fit, so the
			// divisor is shifted right by 10 instead. Example: A0=3, A1=-4 gives A2=1, A1=4,
			// quotient 3072/4 = 768, byte offset 1536, then 2048 - entry.
			if (c.V0 != 0U) {
				c.V0 = unchecked((uint)((int)c.A1 >> 10));
				DivideToTableIndex(c, m, c.A0, c.V0);
			}
			else {
				c.V0 = c.A0 << 10;
				DivideToTableIndex(c, m, c.V0, c.A1);
			}
			ReadArctanEntry(c, mem);
		}
		else {
			c.V0 = 2145386496U;
			c.V0 = c.A1 & c.V0;
			if (c.V0 != 0U) {
				c.V0 = unchecked((uint)((int)c.A0 >> 10));
				DivideToTableIndex(c, m, c.A1, c.V0);
			}
			else {
				c.V0 = c.A1 << 10;
				DivideToTableIndex(c, m, c.V0, c.A0);
			}
			ReadArctanEntry(c, mem);
			// When A0 is at least A1, the ratio was taken the other way round, so the entry is
			// reflected about 1024.
			c.V0 = 1024U;
			c.V1 = c.V0 - c.V1;
		}
		ApplyQuadrant(c);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_800190F0(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		// Expects the caller to have left the mask in V0 and the sign flags in A2 and A3, as
		// ratan2 sets them.
		c.V0 = c.A0 & c.V0;
		if (c.V0 != 0U) {
			c.V0 = unchecked((uint)((int)c.A1 >> 10));
			DivideToTableIndex(c, m, c.A0, c.V0);
		}
		else {
			c.V0 = c.A0 << 10;
			DivideToTableIndex(c, m, c.V0, c.A1);
		}
		ReadArctanEntry(c, mem);
		ApplyQuadrant(c);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_8001911C(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		// After the break, LO keeps its earlier value and serves as the quotient.
		Bios.Break(c, m);
		c.A0 = c.LO;
		c.V0 = c.A0 << 1;
		ReadArctanEntry(c, mem);
		ApplyQuadrant(c);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void patch_gte(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.At = 2147680256U;
		// RA is stored in a fixed memory slot because the calls below overwrite it. It is reloaded
		// from that slot at the end.
		mem.WriteU32(c.At + 14824U, c.RA);
		c.RA = 2147586620U;
		EnterCriticalSection(c, m);
		c.T2 = 176U;
		c.T1 = 86U;
		c.RA = 2147586632U;
		Dispatcher.Call(c, m, c.T2);
		c.T2 = 2147614720U;
		c.T1 = 2147614720U;
		c.V0 = mem.ReadU32(c.V0 + 24U);
		c.T2 = c.T2 - 28012U;
		c.T1 = c.T1 - 27956U;
		// The loop copies 14 words (a 56-byte source range) to the address read from V0+24. Its
		// last word is stored after the loop exits, and interrupts are polled once per word.
		while (true) {
			Interrupts.Poll(c, m);
			c.V1 = mem.ReadU32(c.T2);
			c.T2 = c.T2 + 4U;
			c.V0 = c.V0 + 4U;
			if (c.T2 == c.T1) {
				break;
			}
			mem.WriteU32(c.V0 - 4U, c.V1);
		}
		mem.WriteU32(c.V0 - 4U, c.V1);
		c.RA = 2147586680U;
		// The cache is flushed after copying and before leaving the critical section.
		FlushCache(c, m);
		c.RA = 2147586688U;
		ExitCriticalSection(c, m);
		c.RA = 2147680256U;
		c.RA = mem.ReadU32(c.RA + 14824U);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_8001929C(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.K0 = 256U;
		c.K0 = mem.ReadU32(c.K0 + 8U);
		// Two pointer loads starting from the word at address 264 lead to a save block. At, V0, V1
		// and RA are stored there before V0 is overwritten with Cause.
		c.K0 = mem.ReadU32(c.K0);
		c.K0 = c.K0 + 8U;
		mem.WriteU32(c.K0 + 4U, c.At);
		mem.WriteU32(c.K0 + 8U, c.V0);
		mem.WriteU32(c.K0 + 12U, c.V1);
		mem.WriteU32(c.K0 + 124U, c.RA);
		c.V0 = c.Cause;
		FlushCache(c, m);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void FlushCache(CpuContext c, IMemory m) {
		c.T2 = 160U;
		c.T1 = 68U;
		// T2 and T1 together select the dispatcher entry.
		Dispatcher.Call(c, m, c.T2);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void StSetRing(CpuContext c, IMemory m) {
		LibCdStream.StSetRing(c, m);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CdInit(CpuContext c, IMemory m) {
		LibCd.CdInit(c, m);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void def_cbsync(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		// A 24-byte frame keeps RA at SP+16 across DeliverEvent. The event class is 4026531843 and
		// the spec is 32.
		c.SP = c.SP - 24U;
		mem.WriteU32(c.SP + 16U, c.RA);
		c.A0 = 4026531840U;
		c.A0 = c.A0 | 3U;
		c.A1 = 32U;
		c.RA = 2147586996U;
		DeliverEvent(c, m);
		c.RA = mem.ReadU32(c.SP + 16U);
		c.SP = c.SP + 24U;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void def_cbready(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 24U;
		mem.WriteU32(c.SP + 16U, c.RA);
		c.A0 = 4026531840U;
		c.A0 = c.A0 | 3U;
		// Same as def_cbsync, except the spec passed to DeliverEvent is 64.
		c.A1 = 64U;
		c.RA = 2147587036U;
		DeliverEvent(c, m);
		c.RA = mem.ReadU32(c.SP + 16U);
		c.SP = c.SP + 24U;
	}
}
