/*
 * Handles spike blocks that are stored as 16-bit entries in a level grid. EntitySpikes checks
 * three vertically stacked cells around a position read from fixed 16-bit globals. For each cell
 * whose looked-up byte falls in a small range, it either breaks the spikes or spawns a damage
 * entity. SpikesBreak and SpikesApplyDamage both split a cell index into a column and a row by
 * dividing by 48, then turn them into coordinates at the cell centre; SpikesBreak also builds a
 * neighbour bit mask and passes it, with a piece number, to the entities it spawns through field
 * 0x30. EntitySpikesParts reads field 0x30 in the same two parts to choose a piece's starting
 * motion, then moves the piece on each later call. Every routine keeps the register calling
 * convention on CpuContext: saved registers and RA go into a stack frame that is released before
 * return, and RA is loaded before each call.
 */
namespace Recompiled;

using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rcat
{
	/// <summary>
	/// Recompiled subroutine <c>EntitySpikesParts_rcat</c>.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntitySpikesParts_rcat(CpuContext c, IMemory m)
	{
		var mp = (PSMemory)m;
		c.SP   = c.SP - 0x40u;
		mp.WriteU32(c.SP + 0x38u, c.S0);
		c.S0   = c.A0;
		mp.WriteU32(c.SP + 0x3Cu, c.RA);
		// Field 0x2C selects the step: 0 runs the setup below, 1 jumps to the per-update code at
		// L0, and any other value returns at once.
		c.V1   = mp.ReadU16(c.S0 + 0x2Cu);
		if (c.V1 == 0u)
		{
			c.V0 = 1u;
		}
		else
		{
			c.V0 = 1u;
			if (c.V1 != c.V0)
			{
				goto L1;
			}
			goto L0;
		}
		c.A0   = 0x80180000u;
		c.A0   = c.A0 + 0x1018u;
		c.RA   = 0x801B1810u;
		InitializeEntity_rcat(c, m);
		c.V1 = mp.ReadU8(c.S0 + 0x19u);
		c.V0 = 0x12u;
		mp.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
		c.V0 = 0xA0u;
		mp.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
		c.V0 = mp.ReadU32(c.S0 + 0x34u);
		c.A0 = mp.ReadU16(c.S0 + 0x30u);
		mp.WriteU32(c.S0 + 0x08u, 0u);
		mp.WriteU32(c.S0 + 0x0Cu, 0u);
		mp.WriteU16(c.S0 + 0x1Eu, (ushort)0u);
		mp.WriteU16(c.S0 + 0x80u, (ushort)0u);
		c.V1 = c.V1 | 0x4u;
		mp.WriteU8(c.S0 + 0x19u, (byte)c.V1);
		c.V1 = 0xC0000000u;
		c.V0 = c.V0 | c.V1;
		// A0 keeps the upper 8 bits of the 16-bit field 0x30. For a value built as mask + 0x100 *
		// n, as SpikesBreak builds it, n = 1 takes the +0x8000 branch and n = 2 the -0x8000
		// branch. n = 0 takes neither branch, so 0x08 stays zero.
		c.A0 = c.A0 >> 8;
		mp.WriteU32(c.S0 + 0x34u, c.V0);
		c.V0 = c.A0 & 1u;
		if (c.V0 == 0u)
		{
			c.V0 = 0x8000u;
		}
		else
		{
			c.V0 = 0x8000u;
			mp.WriteU32(c.S0 + 0x08u, c.V0);
			c.V0 = mp.ReadU16(c.S0 + 0x1Eu);
			c.V1 = mp.ReadU16(c.S0 + 0x80u);
			c.V0 = c.V0 + 0x10u;
			c.V1 = c.V1 + 0x8u;
			mp.WriteU16(c.S0 + 0x1Eu, (ushort)c.V0);
			mp.WriteU16(c.S0 + 0x80u, (ushort)c.V1);
		}
		c.V0 = c.A0 & 2u;
		if (c.V0 == 0u)
		{
			c.V0 = 0xFFFF8000u;
		}
		else
		{
			c.V0 = 0xFFFF8000u;
			mp.WriteU32(c.S0 + 0x08u, c.V0);
			c.V0 = mp.ReadU16(c.S0 + 0x1Eu);
			c.V1 = mp.ReadU16(c.S0 + 0x80u);
			c.V0 = c.V0 - 0x10u;
			c.V1 = c.V1 - 0x8u;
			mp.WriteU16(c.S0 + 0x1Eu, (ushort)c.V0);
			mp.WriteU16(c.S0 + 0x80u, (ushort)c.V1);
		}
		// This byte is tested as a mask. Bit 1 adds 0xC000 to 0x08, 0x400 to 0x1E and -0x40 to
		// 0x80. Bit 2 does the opposite: it adds 0xFFFF4000 (-0xC000), -0x400 and +0x40. Bit 4
		// adds 0xC000 to 0x0C and -0x800 to 0x1E. Bit 8 adds 0xFFFD8000 (-0x28000) to 0x0C.
		c.A1 = mp.ReadU8(c.S0 + 0x30u);
		c.V0 = c.A1 & 2u;
		if (c.V0 == 0u)
		{
			c.V1 = 0xFFFF0000u;
		}
		else
		{
			c.V1 = 0xFFFF0000u;
			c.V0 = mp.ReadU32(c.S0 + 0x08u);
			c.V1 = c.V1 | 0x4000u;
			c.V0 = c.V0 + c.V1;
			mp.WriteU32(c.S0 + 0x08u, c.V0);
			c.V0 = mp.ReadU16(c.S0 + 0x1Eu);
			c.V1 = mp.ReadU16(c.S0 + 0x80u);
			c.V0 = c.V0 - 0x400u;
			c.V1 = c.V1 + 0x40u;
			mp.WriteU16(c.S0 + 0x1Eu, (ushort)c.V0);
			mp.WriteU16(c.S0 + 0x80u, (ushort)c.V1);
		}
		c.V0 = c.A1 & 1u;
		if (c.V0 == 0u)
		{
			c.V1 = 0xC000u;
		}
		else
		{
			c.V1 = 0xC000u;
			c.V0 = mp.ReadU32(c.S0 + 0x08u);
			c.V0 = c.V0 + c.V1;
			mp.WriteU32(c.S0 + 0x08u, c.V0);
			c.V0 = mp.ReadU16(c.S0 + 0x1Eu);
			c.V1 = mp.ReadU16(c.S0 + 0x80u);
			c.V0 = c.V0 + 0x400u;
			c.V1 = c.V1 - 0x40u;
			mp.WriteU16(c.S0 + 0x1Eu, (ushort)c.V0);
			mp.WriteU16(c.S0 + 0x80u, (ushort)c.V1);
		}
		c.V0 = c.A1 & 4u;
		if (c.V0 == 0u)
		{
			c.V0 = 0xC000u;
		}
		else
		{
			c.V0 = 0xC000u;
			c.V1 = mp.ReadU32(c.S0 + 0x0Cu);
			c.A0 = mp.ReadU16(c.S0 + 0x1Eu);
			c.V1 = c.V1 + c.V0;
			c.A0 = c.A0 - 0x800u;
			mp.WriteU32(c.S0 + 0x0Cu, c.V1);
			mp.WriteU16(c.S0 + 0x1Eu, (ushort)c.A0);
		}
		c.V0 = c.A1 & 8u;
		if (c.V0 == 0u)
		{
			c.V1 = 0xFFFD0000u;
		}
		else
		{
			c.V1 = 0xFFFD0000u;
			c.V0 = mp.ReadU32(c.S0 + 0x0Cu);
			c.V1 = c.V1 | 0x8000u;
			c.V0 = c.V0 + c.V1;
			mp.WriteU32(c.S0 + 0x0Cu, c.V0);
		}
		// Three Random calls add jitter, each using only the low two bits of V0. (r & 3) << 13
		// minus 0x3000 gives -0x3000, -0x1000, 0x1000 or 0x3000 for 0x08 and then 0x0C. (r & 3) <<
		// 4 minus 0x18 gives -24, -8, 8 or 24 for 0x80.
		c.RA = 0x801B195Cu;
		Random_rcat(c, m);
		c.V0 = c.V0 & 3u;
		c.V1 = mp.ReadU32(c.S0 + 0x08u);
		c.V0 = c.V0 << 13;
		c.V1 = c.V1 - 0x3000u;
		c.V1 = c.V1 + c.V0;
		mp.WriteU32(c.S0 + 0x08u, c.V1);
		c.RA = 0x801B1978u;
		Random_rcat(c, m);
		c.V0 = c.V0 & 3u;
		c.V1 = mp.ReadU32(c.S0 + 0x0Cu);
		c.V0 = c.V0 << 13;
		c.V1 = c.V1 - 0x3000u;
		c.V1 = c.V1 + c.V0;
		mp.WriteU32(c.S0 + 0x0Cu, c.V1);
		c.RA = 0x801B1994u;
		Random_rcat(c, m);
		c.V0 = c.V0 & 3u;
		c.V1 = mp.ReadU16(c.S0 + 0x80u);
		c.V0 = c.V0 << 4;
		c.V1 = c.V1 - 0x18u;
		c.V1 = c.V1 + c.V0;
		mp.WriteU16(c.S0 + 0x80u, (ushort)c.V1);
		goto L1;
	// Per-update path: after MoveEntity, 0x2800 is added to 0x0C on every call, and 0x80 is added
	// into 0x1E.
	L0:
		c.RA = 0x801B19B8u;
		MoveEntity_rcat(c, m);
		c.A2 = c.SP + 0x10u;
		c.A0 = (uint)(short)mp.ReadU16(c.S0 + 0x2u);
		c.V0 = mp.ReadU32(c.S0 + 0x0Cu);
		c.V1 = mp.ReadU16(c.S0 + 0x1Eu);
		c.A1 = mp.ReadU16(c.S0 + 0x80u);
		c.V0 = c.V0 + 0x2800u;
		c.V1 = c.V1 + c.A1;
		mp.WriteU32(c.S0 + 0x0Cu, c.V0);
		mp.WriteU16(c.S0 + 0x1Eu, (ushort)c.V1);
		// The function pointer at 0x8003C7BC (0x80040000 - 0x3844) gets the sign-extended fields
		// 0x02 and 0x06 in A0 and A1, A3 = 0, and A2 pointing at a word in this frame. That word
		// is read back afterwards as a flag word.
		c.V0 = 0x80040000u;
		c.V0 = mp.ReadU32(c.V0 - 0x3844u);
		c.A1 = (uint)(short)mp.ReadU16(c.S0 + 0x6u);
		c.A3 = 0u;
		c.RA = 0x801B19F0u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mp.ReadU32(c.SP + 0x10u);
		// A zero flag word skips all bounce handling, including the destroy check.
		if (c.V0 == 0u)
		{
			c.V0 = c.V0 & 1u;
		}
		else
		{
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0u)
			{
				// Bit 1 negates 0x0C and halves it, rounding toward zero: the sign bit is added
				// before the arithmetic shift, so 0x5001 becomes -0x2800 rather than -0x2801.
				// Field 0x80 is multiplied by 4 from its sign-extended value.
				c.V0 = mp.ReadU32(c.S0 + 0x0Cu);
				c.V0 = 0u - c.V0;
				c.V1 = c.V0 >> 31;
				c.V0 = c.V0 + c.V1;
				c.V1 = (uint)(short)mp.ReadU16(c.S0 + 0x80u);
				c.V0 = (uint)((int)c.V0 >> 1);
				mp.WriteU32(c.S0 + 0x0Cu, c.V0);
				c.V1 = c.V1 << 2;
				mp.WriteU16(c.S0 + 0x80u, (ushort)c.V1);
			}
			c.V0 = mp.ReadU32(c.SP + 0x10u);
			c.V0 = c.V0 & 2u;
			if (c.V0 != 0u)
			{
				// Bit 2 reverses the sign of 0x08.
				c.V0 = mp.ReadU32(c.S0 + 0x08u);
				c.V0 = 0u - c.V0;
				mp.WriteU32(c.S0 + 0x08u, c.V0);
			}
			// After a bounce, a piece whose 0x0C magnitude is below 0x3000 is destroyed; for
			// example, 0x5000 halved to -0x2800 passes the test.
			c.V0 = mp.ReadU32(c.S0 + 0x0Cu);
			if ((int)(c.V0) < 0)
			{
				c.V0 = 0u - c.V0;
			}
			c.V0 = ((int)c.V0 < 0x3000 ? 1u : 0u);
			if (c.V0 != 0u)
			{
				c.A0 = c.S0;
				c.RA = 0x801B1A7Cu;
				DestroyEntity_rcat(c, m);
			}
		}
	L1:
		c.RA = mp.ReadU32(c.SP + 0x3Cu);
		c.S0 = mp.ReadU32(c.SP + 0x38u);
		c.SP = c.SP + 0x40u;
		return;
	}

	/// <summary>
	/// Recompiled subroutine <c>SpikesBreak_rcat</c>.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SpikesBreak_rcat(CpuContext c, IMemory m)
	{
		var mp = (PSMemory)m;
		c.SP = c.SP - 0x30u;
		c.V0 = 0xAAAA0000u;
		c.V0 = c.V0 | 0xAAABu;
		c.A3 = 0u;
		ulong rcat_mul_0 = (ulong)c.A0 * (ulong)c.V0;
		c.LO = (uint)rcat_mul_0;
		c.HI = (uint)(rcat_mul_0 >> 32);
		mp.WriteU32(c.SP + 0x14u, c.S1);
		c.S1 = 0u;
		c.T2 = 0x3u;
		c.V0 = 0x80070000u;
		c.V0 = mp.ReadU32(c.V0 + 0x3088u);
		c.T0 = 0x80180000u;
		c.T0 = c.T0 + 0x1374u;
		mp.WriteU32(c.SP + 0x28u, c.RA);
		mp.WriteU32(c.SP + 0x24u, c.S5);
		mp.WriteU32(c.SP + 0x20u, c.S4);
		mp.WriteU32(c.SP + 0x1Cu, c.S3);
		mp.WriteU32(c.SP + 0x18u, c.S2);
		mp.WriteU32(c.SP + 0x10u, c.S0);
		// T1 is the word at offset 0xC of the structure whose address is stored at 0x80073088.
		// Each cell entry is added to it to find the byte that is tested.
		c.T1 = mp.ReadU32(c.V0 + 0xCu);
		// The high word of A0 * 0xAAAAAAAB shifted right by 5 is A0 / 48, so V1 is the row and A0
		// - row * 48 the column. Each is then times 16 plus 8: index 100 gives row 2 and column 4,
		// so S3 = 72 and S4 = 40.
		c.V1 = c.HI;
		c.V1 = c.V1 >> 5;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 4;
		c.V0 = c.A0 - c.V0;
		c.V0 = c.V0 << 4;
		c.S3 = c.V0 | 0x8u;
		c.V1 = c.V1 << 4;
		c.S4 = c.V1 | 0x8u;
		// Subtracting 49 steps back one row of 48 and one column. Doubling turns the index into a
		// byte offset into the 16-bit table whose address is at 0x80073084, so the loops start at
		// the upper-left neighbour.
		c.A0 = c.A0 - 0x31u;
		c.V0 = 0x80070000u;
		c.V0 = mp.ReadU32(c.V0 + 0x3084u);
		c.A0 = c.A0 << 1;
		c.A0 = c.A0 + c.V0;
		// The outer loop covers three rows, each advancing A0 by 0x60 bytes (48 entries), and the
		// inner loop covers three columns. T0 and A1 walk a 9-byte table at 0x80181374 in step
		// with the cells. When a cell's byte equals 3, the matching table byte is ORed into A3.
		while (true)
		{
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		c.A2 = 0u;
		c.A1 = c.T0;
		c.V1 = c.A0;
		while (true)
		{
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		c.V0 = mp.ReadU16(c.V1);
		c.V0 = c.T1 + c.V0;
		c.V0 = mp.ReadU8(c.V0);
		if (c.V0 != c.T2)
		{
			c.V1 = c.V1 + 0x2u;
		}
		else
		{
			c.V1 = c.V1 + 0x2u;
			c.V0 = mp.ReadU8(c.A1);
			c.V0 = c.A3 | c.V0;
			c.A3 = c.V0;
		}
		c.A2 = c.A2 + 0x1u;
		c.V0 = (uint)((int)c.A2 < 3 ? 1u : 0u);
		if (c.V0 == 0u)
		{
			break;
		}
		c.A1 = c.A1 + 0x1u;
		}
		c.A1 = c.A1 + 0x1u;
		c.A0 = c.A0 + 0x60u;
		c.S1 = c.S1 + 0x1u;
		c.V0 = (uint)((int)c.S1 < 3 ? 1u : 0u);
		if (c.V0 == 0u)
		{
			break;
		}
		c.T0 = c.T0 + 0x3u;
		}
		c.T0 = c.T0 + 0x3u;
		c.S1 = 0u;
		c.S5 = 0x80080000u;
		c.S5 = c.S5 - 0x27A8u;
		// The low byte of A3 becomes the mask, and each spawned piece gets field 0x30 = mask +
		// 0x100 * piece number.
		c.S2 = c.A3 & 0xFFu;
		c.V1 = 0x80070000u;
		c.V1 = mp.ReadU16(c.V1 + 0x308Eu);
		c.V0 = 0x80070000u;
		c.V0 = mp.ReadU16(c.V0 + 0x3092u);
		// Both centre coordinates are reduced by the 16-bit values at 0x8007308E and 0x80073092
		// before any entity is spawned.
		c.V1 = c.S3 - c.V1;
		c.S3 = c.V1;
		c.V0 = c.S4 - c.V0;
		c.S4 = c.V0;
		// S1 counts attempts, not successes, and S2 steps by 0x100 on every pass. A failed
		// AllocEntity therefore still uses up one of the three piece numbers.
		while (true)
		{
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		c.A0 = c.S5;
		c.A1 = c.S5 + 0x1780u;
		c.RA = 0x801B1BB0u;
		// AllocEntity gets S5 and S5 + 0x1780 in A0 and A1. A zero V0 means no entity, and the
		// creation and writes are skipped.
		AllocEntity_rcat(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0u)
		{
			c.S1 = c.S1 + 0x1u;
		}
		else
		{
			c.S1 = c.S1 + 0x1u;
			c.A0 = 0x1Bu;
			c.A1 = c.S0;
			c.RA = 0x801B1BC8u;
			CreateEntityFromCurrentEntity_rcat(c, m);
			mp.WriteU16(c.S0 + 0x2u, (ushort)c.S3);
			mp.WriteU16(c.S0 + 0x6u, (ushort)c.S4);
			mp.WriteU16(c.S0 + 0x30u, (ushort)c.S2);
		}
		c.V0 = (uint)((int)c.S1 < 3 ? 1u : 0u);
		if (c.V0 == 0u)
		{
			break;
		}
		c.S2 = c.S2 + 0x100u;
		}
		// Two more entities follow at the same coordinates: one created with 6 whose field 0x30 is
		// set to 0x10, then one created with 0x1C. Each is skipped if its allocation returns zero.
		c.S2 = c.S2 + 0x100u;
		c.A0 = c.S5;
		c.S1 = c.A0 + 0x1780u;
		c.A1 = c.S1;
		c.RA = 0x801B1BF0u;
		AllocEntity_rcat(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0u)
		{
			c.A0 = 0x6u;
		}
		else
		{
			c.A0 = 0x6u;
			c.A1 = c.S0;
			c.RA = 0x801B1C04u;
			CreateEntityFromCurrentEntity_rcat(c, m);
			c.V0 = 0x10u;
			mp.WriteU16(c.S0 + 0x2u, (ushort)c.S3);
			mp.WriteU16(c.S0 + 0x6u, (ushort)c.S4);
			mp.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
		}
		c.A0 = c.S5;
		c.A1 = c.S1;
		c.RA = 0x801B1C20u;
		AllocEntity_rcat(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0u)
		{
			c.A0 = 0x1Cu;
		}
		else
		{
			c.A0 = 0x1Cu;
			c.A1 = c.S0;
			c.RA = 0x801B1C34u;
			CreateEntityFromCurrentEntity_rcat(c, m);
			mp.WriteU16(c.S0 + 0x2u, (ushort)c.S3);
			mp.WriteU16(c.S0 + 0x6u, (ushort)c.S4);
		}
		c.RA = mp.ReadU32(c.SP + 0x28u);
		c.S5 = mp.ReadU32(c.SP + 0x24u);
		c.S4 = mp.ReadU32(c.SP + 0x20u);
		c.S3 = mp.ReadU32(c.SP + 0x1Cu);
		c.S2 = mp.ReadU32(c.SP + 0x18u);
		c.S1 = mp.ReadU32(c.SP + 0x14u);
		c.S0 = mp.ReadU32(c.SP + 0x10u);
		c.SP = c.SP + 0x30u;
		return;
	}

	/// <summary>
	/// Recompiled subroutine <c>SpikesApplyDamage_rcat</c>.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SpikesApplyDamage_rcat(CpuContext c, IMemory m)
	{
		var mp = (PSMemory)m;
		c.A2 = c.A0;
		c.V0 = 0xAAAA0000u;
		c.V0 = c.V0 | 0xAAABu;
		ulong rcat_mul_0 = (ulong)c.A2 * (ulong)c.V0;
		c.LO = (uint)rcat_mul_0;
		c.HI = (uint)(rcat_mul_0 >> 32);
		c.A3 = 0x80070000u;
		// A3 is the pointer stored at 0x8006C3B8. The coordinates are written to its fields 0xBE
		// and 0xC2 before allocation, and A3 + 0xBC and A3 + 0x2F0 become AllocEntity's arguments.
		c.A3 = mp.ReadU32(c.A3 - 0x3C48u);
		c.SP = c.SP - 0x20u;
		mp.WriteU32(c.SP + 0x1Cu, c.RA);
		mp.WriteU32(c.SP + 0x18u, c.S2);
		mp.WriteU32(c.SP + 0x14u, c.S1);
		mp.WriteU32(c.SP + 0x10u, c.S0);
		c.A0 = c.A3 + 0xBCu;
		c.A1 = c.A3 + 0x2F0u;
		// This is the same split as in SpikesBreak: index / 48 gives the row and the remainder the
		// column, each times 16 plus 8, then less the values at 0x8007308E and 0x80073092.
		c.V1 = c.HI;
		c.V1 = c.V1 >> 5;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 4;
		c.V0 = c.A2 - c.V0;
		c.V0 = c.V0 << 4;
		c.A2 = c.V0 + 0x8u;
		c.V0 = 0x80070000u;
		c.V0 = mp.ReadU16(c.V0 + 0x308Eu);
		c.V1 = c.V1 << 4;
		c.S2 = c.A2 - c.V0;
		c.V0 = 0x80070000u;
		c.V0 = mp.ReadU16(c.V0 + 0x3092u);
		c.V1 = c.V1 + 0x8u;
		mp.WriteU16(c.A3 + 0xBEu, (ushort)c.S2);
		c.S1 = c.V1 - c.V0;
		mp.WriteU16(c.A3 + 0xC2u, (ushort)c.S1);
		c.RA = 0x801B1CE4u;
		AllocEntity_rcat(c, m);
		c.S0 = c.V0;
		// If allocation succeeds, the new entity is created with 0x1E and placed at the same
		// coordinates.
		if (c.S0 == 0u)
		{
			c.A0 = 0x1Eu;
		}
		else
		{
			c.A0 = 0x1Eu;
			c.A1 = c.S0;
			c.RA = 0x801B1CF8u;
			CreateEntityFromCurrentEntity_rcat(c, m);
			mp.WriteU16(c.S0 + 0x2u, (ushort)c.S2);
			mp.WriteU16(c.S0 + 0x6u, (ushort)c.S1);
		}
		c.RA = mp.ReadU32(c.SP + 0x1Cu);
		c.S2 = mp.ReadU32(c.SP + 0x18u);
		c.S1 = mp.ReadU32(c.SP + 0x14u);
		c.S0 = mp.ReadU32(c.SP + 0x10u);
		c.SP = c.SP + 0x20u;
		return;
	}

	/// <summary>
	/// Recompiled subroutine <c>EntitySpikes_rcat</c>.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntitySpikes_rcat(CpuContext c, IMemory m)
	{
		var mp = (PSMemory)m;
		c.SP = c.SP - 0x28u;
		mp.WriteU32(c.SP + 0x20u, c.RA);
		mp.WriteU32(c.SP + 0x1Cu, c.S3);
		mp.WriteU32(c.SP + 0x18u, c.S2);
		mp.WriteU32(c.SP + 0x14u, c.S1);
		mp.WriteU32(c.SP + 0x10u, c.S0);
		// Field 0x2C = 0 runs InitializeEntity and returns, 1 runs the scan at L0, and any other
		// value returns. On the L0 path, V0 holds -16 (0xFFFFFFF0), which is stored into fields
		// 0xBE and 0xC2.
		c.V1 = mp.ReadU16(c.A0 + 0x2Cu);
		if (c.V1 == 0u)
		{
			c.V0 = 0x1u;
		}
		else
		{
			c.V0 = 0x1u;
			if (c.V1 == c.V0)
			{
				c.V0 = 0xFFFFFFF0u;
				goto L0;
			}
			c.V0 = 0xFFFFFFF0u;
			goto L2;
		}
		c.A0 = 0x80180000u;
		c.A0 = c.A0 + 0xFD0u;
		c.RA = 0x801B1D64u;
		InitializeEntity_rcat(c, m);
		goto L2;
	L0:
		mp.WriteU16(c.A0 + 0xBEu, (ushort)c.V0);
		mp.WriteU16(c.A0 + 0xC2u, (ushort)c.V0);
		c.V0 = 0x80070000u;
		// The row is the sign-extended 16-bit sum of the values at 0x800733DE and 0x80073092,
		// shifted right by 4; the column comes the same way from 0x800733DA and 0x8007308E. The
		// start index is column + row * (word at 0x800730A4) * 16 - 0x30.
		c.V0 = mp.ReadU16(c.V0 + 0x33DEu);
		c.V1 = 0x80070000u;
		c.V1 = mp.ReadU16(c.V1 + 0x3092u);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 16;
		c.V1 = 0x80070000u;
		c.V1 = mp.ReadU32(c.V1 + 0x30A4u);
		c.V0 = (uint)((int)c.V0 >> 20);
		long rcat_mul_0 = (long)(int)c.V0 * (long)(int)c.V1;
		c.LO = (uint)rcat_mul_0;
		c.HI = (uint)(rcat_mul_0 >> 32);
		c.S2 = 0u;
		c.V1 = 0x80070000u;
		c.V1 = mp.ReadU16(c.V1 + 0x33DAu);
		c.V0 = 0x80070000u;
		c.V0 = mp.ReadU16(c.V0 + 0x308Eu);
		c.S3 = 0x80040000u;
		c.S3 = c.S3 - 0x379Cu;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 16;
		c.V1 = (uint)((int)c.V1 >> 20);
		c.V0 = c.LO;
		c.V0 = c.V0 << 4;
		c.S0 = c.V1 + c.V0;
		c.S0 = c.S0 - 0x30u;
		// Three cells are checked, with S0 stepping by 0x30, one row in the 48-wide layout the
		// spike helpers decode. S2 counts the cells.
		while (true)
		{
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		c.S1 = c.S0 << 1;
		c.V0 = 0x80070000u;
		c.V0 = mp.ReadU32(c.V0 + 0x3084u);
		c.V1 = 0x80070000u;
		c.V1 = mp.ReadU32(c.V1 + 0x3088u);
		c.V0 = c.S1 + c.V0;
		c.A0 = mp.ReadU16(c.V0);
		c.V0 = mp.ReadU32(c.V1 + 0xCu);
		c.V0 = c.V0 + c.A0;
		c.V0 = mp.ReadU8(c.V0);
		// Adding 12 and masking to a byte makes the unsigned < 4 test accept only bytes 0xF4
		// through 0xF7.
		c.V0 = c.V0 + 0xCu;
		c.V0 = c.V0 & 0xFFu;
		c.V0 = (uint)(c.V0 < 0x4u ? 1u : 0u);
		if (c.V0 != 0u)
		{
			// A matching cell calls the function pointer at 0x8003C864 with A0 = 0xE and A1 = 2. A
			// nonzero result breaks the spikes; zero applies damage at that cell instead.
			c.A0 = 0xEu;
			c.V0 = mp.ReadU32(c.S3);
			c.A1 = 0x2u;
			c.RA = 0x801B1E30u;
			Dispatcher.Call(c, m, c.V0);
			if (c.V0 == 0u)
			{
				c.A0 = c.S0;
			}
			else
			{
				c.A0 = c.S0;
				// The cell's table entry is cleared before SpikesBreak reads the 3x3 block, so the
				// centre reads as 0. Then the pointer 0x88 bytes below 0x8003C864 is called with
				// 0x652.
				c.V0 = 0x80070000u;
				c.V0 = mp.ReadU32(c.V0 + 0x3084u);
				c.V0 = c.S1 + c.V0;
				mp.WriteU16(c.V0, (ushort)0u);
				c.RA = 0x801B1E50u;
				SpikesBreak_rcat(c, m);
				c.V0 = mp.ReadU32(c.S3 - 0x88u);
				c.A0 = 0x652u;
				c.RA = 0x801B1E60u;
				Dispatcher.Call(c, m, c.V0);
				// The break path counts the cell and jumps to L1, skipping the shared increment so
				// that each cell is counted once.
				c.S2 = c.S2 + 0x1u;
				goto L1;
			}
			c.A0 = c.S0;
			c.RA = 0x801B1E70u;
			SpikesApplyDamage_rcat(c, m);
		}
		c.S2 = c.S2 + 0x1u;
	L1:
		c.V0 = (uint)((int)c.S2 < 3 ? 1u : 0u);
		if (c.V0 == 0u)
		{
			break;
		}
		c.S0 = c.S0 + 0x30u;
		}
		c.S0 = c.S0 + 0x30u;
	L2:
		c.RA = mp.ReadU32(c.SP + 0x20u);
		c.S3 = mp.ReadU32(c.SP + 0x1Cu);
		c.S2 = mp.ReadU32(c.SP + 0x18u);
		c.S1 = mp.ReadU32(c.SP + 0x14u);
		c.S0 = mp.ReadU32(c.SP + 0x10u);
		c.SP = c.SP + 0x28u;
		return;
	}

	/// <summary>
	/// Recompiled subroutine <c>EntitySpikesDamage_rcat</c>.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntitySpikesDamage_rcat(CpuContext c, IMemory m)
	{
		var mp = (PSMemory)m;
		c.SP = c.SP - 0x18u;
		mp.WriteU32(c.SP + 0x10u, c.S0);
		c.S0 = c.A0;
		mp.WriteU32(c.SP + 0x14u, c.RA);
		// When field 0x2C is 0, the entity is initialized and fields 0x3C, 0x40, 0x42, 0x46, 0x47
		// and 0x52 get fixed values. Any call with a nonzero 0x2C destroys it instead.
		c.V0 = mp.ReadU16(c.S0 + 0x2Cu);
		if (c.V0 == 0u)
		{
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0xFDCu;
			c.RA = 0x801B1ED0u;
			InitializeEntity_rcat(c, m);
			c.V0 = 0x51u;
			mp.WriteU16(c.S0 + 0x42u, (ushort)c.V0);
			c.V0 = 0xFu;
			mp.WriteU16(c.S0 + 0x40u, (ushort)c.V0);
			c.V0 = 1u;
			mp.WriteU16(c.S0 + 0x3Cu, (ushort)c.V0);
			c.V0 = 4u;
			mp.WriteU8(c.S0 + 0x46u, (byte)c.V0);
			mp.WriteU8(c.S0 + 0x47u, (byte)c.V0);
			c.V0 = 4u;
			mp.WriteU16(c.S0 + 0x52u, (ushort)c.V0);
		}
		else
		{
			c.A0 = c.S0;
			c.RA = 0x801B1F08u;
			DestroyEntity_rcat(c, m);
		}
		c.RA = mp.ReadU32(c.SP + 0x14u);
		c.S0 = mp.ReadU32(c.SP + 0x10u);
		c.SP = c.SP + 0x18u;
		return;
	}
}
