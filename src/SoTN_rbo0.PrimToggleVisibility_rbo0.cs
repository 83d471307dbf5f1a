/*
 * Translated routines that walk and edit records in emulated memory, where each record's word at
 * offset 0 is read as the address of a linked record. Arguments arrive in A0/A1 and results leave
 * in V0 through CpuContext, with all memory access going through PSMemory. One routine toggles the
 * 0x2B flag byte and pushes alternating values down the chain. A reset routine clears fields in
 * the linked record, and UnkPolyFunc2 then sets flags and values after it. A brightness routine
 * lowers twelve colour bytes, and each loop iteration calls Interrupts.Poll.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_rbo0
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PrimToggleVisibility_rbo0(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		// The flag byte at 0x2B is inverted: a zero becomes 1 and any nonzero value becomes 0.
		c.V0 = mem.ReadU8(c.A0+0x2B);
		if (c.V0 == 0)
		{
			c.SP = c.SP - 0x8;
			c.V0 = 0x1;
			mem.WriteU8(c.A0+0x2B, (byte)c.V0);
		}
		else
		{
			c.SP = c.SP - 0x8;
			mem.WriteU8(c.A0+0x2B, (byte)(sbyte)(0x0));
		}
		bool reachedEnd = false;
		// A1 is a signed count, so a zero or negative count skips the walk and V0 returns the
		// unchanged A0.
		if ((int)c.A1 <= 0)
		{
			c.V1 = 0x0;
		}
		else
		{
			c.V1 = 0x0;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU8(c.A0+0x2B);
				// A zero flag sets bit 0x8 of halfword 0x32 and queues 1 for the next record. A
				// nonzero flag clears that bit with mask 0xFFF7 and queues 0. Flags therefore
				// alternate down the chain, for example 1, 0, 1, 0.
				if (c.V0 == 0x0)
				{
					c.A2 = 0x0;
					c.V0 = mem.ReadU16(c.A0+0x32);
					c.A2 = 0x1;
					c.V0 = c.V0 | 0x8;
				}
				else
				{
					c.A2 = 0x0;
					c.V0 = mem.ReadU16(c.A0+0x32);
					c.V0 = c.V0 & 0xFFF7;
				}
				mem.WriteU16(c.A0+0x32, (ushort)c.V0);
				c.A0 = mem.ReadU32(c.A0+0x0);
				// A null link ends the walk with V0 = 0, and the queued flag is dropped.
				if (c.A0 == 0x0)
				{
					c.V1 = c.V1 + 0x1;
					Interrupts.Poll(c, m);
					c.V0 = 0x0;
					reachedEnd = true;
					break;
				}
				c.V1 = c.V1 + 0x1;
				c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
				if (c.V0 == 0)
				{
					break;
				}
				mem.WriteU8(c.A0+0x2B, (byte)c.A2);
			}
			if (!reachedEnd)
			{
				mem.WriteU8(c.A0+0x2B, (byte)c.A2);
			}
		}
		if (!reachedEnd)
		{
			c.V0 = c.A0;
		}
		c.SP += 0x8;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PrimResetNext_rbo0(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		// Three bytes of the A0 record are cleared, then many fields of its linked record are
		// zeroed. V0 is left holding the link.
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU8(c.A0+0x13, (byte)(sbyte)(0x0));
		mem.WriteU8(c.A0+0x1F, (byte)(sbyte)(0x0));
		mem.WriteU8(c.A0+0x2B, (byte)(sbyte)(0x0));
		mem.WriteU16(c.V0+0x14, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0x16, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0xA, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0x8, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0xE, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0xC, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0x12, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0x10, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0x18, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0x1A, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0x1C, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0x1E, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU8(c.V0+0x24, (byte)(sbyte)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU8(c.V0+0x25, (byte)(sbyte)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU8(c.V0+0x28, (byte)(sbyte)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU8(c.V0+0x2A, (byte)(sbyte)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0x20, (ushort)(0x0));
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16(c.V0+0x22, (ushort)(0x0));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkPolyFunc2_rbo0(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		// S0 keeps the record address across the call, while RA and S0 are saved in the 0x18 frame
		// and restored at the end.
		c.SP = c.SP - 0x18;
		mem.WriteU32(c.SP+0x10, (uint)c.S0);
		mem.WriteU32(c.SP+0x14, (uint)c.RA);
		c.S0 = c.A0;
		c.RA = (uint)0x801A5840;
		Recompiled.SoTN_rbo0.PrimResetNext_rbo0(c, m);
		c.V1 = mem.ReadU32(c.S0+0x0);
		c.V0 = 0x8;
		// The record's flag becomes 8, and the linked record gets flag 1, byte 7 set to 2 and
		// halfword 0x32 set to 0xA.
		mem.WriteU8((uint)(c.S0+0x2B), (byte)c.V0);
		c.V0 = 0x1;
		mem.WriteU8(c.V1+0x2B, (byte)c.V0);
		c.V1 = mem.ReadU32(c.S0+0x0);
		c.V0 = 0x2;
		mem.WriteU8((uint)(c.V1+0x7), (byte)c.V0);
		c.V1 = mem.ReadU32(c.S0+0x0);
		c.V0 = 0xA;
		mem.WriteU16((uint)(c.V1+0x32), (ushort)c.V0);
		c.RA = mem.ReadU32(c.SP+0x14);
		c.S0 = mem.ReadU32(c.SP+0x10);
		c.SP += 0x18;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkPolyFunc0_rbo0(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.V0 = mem.ReadU32(c.A0+0x0);
		c.A1 = 0x8;
		mem.WriteU8((uint)(c.A0+0x2B), (byte)0x0);
		mem.WriteU16((uint)(c.A0+0x32), (ushort)c.A1);
		mem.WriteU8((uint)(c.V0+0x2B), (byte)0x0);
		c.V1 = mem.ReadU32(c.A0+0x0);
		c.V0 = 0x4;
		mem.WriteU8((uint)(c.V1+0x7), (byte)c.V0);
		c.V0 = mem.ReadU32(c.A0+0x0);
		mem.WriteU16((uint)(c.V0+0x32), (ushort)c.A1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PrimDecreaseBrightness_rbo0(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.A2 = 0x0;
		// The routine covers four groups of three bytes, starting at A0+4 and spaced 0xC apart. It
		// subtracts the low byte of A1 from each byte.
		c.A0 = (uint)(c.A0+0x4);
		c.T0 = 0x0;
		c.A1 = (uint)((c.A1 & 0xFF));
		while (true)
		{
			Interrupts.Poll(c, m);
			c.V1 = c.A0;
			c.A3 = (uint)(c.A0+0x3);
			do
			{
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU8(c.V1);
				c.V0 = (uint)(c.V0 - c.A1);
				// A result below zero clamps to 0, so with amount 8 a byte of 5 becomes 0.
				// Otherwise A2 bit 0 is set, so a byte of 10 becomes 2 and flags it. V0 returns 1
				// if any byte was at least the amount.
				if ((int)c.V0 < 0)
				{
					c.V0 = 0x0;
				}
				else
				{
					c.A2 = c.A2 | 0x1;
				}
				mem.WriteU8(c.V1, (byte)c.V0);
				c.V1 = (uint)(c.V1+0x1);
				c.V0 = ((int)c.V1 < (int)c.A3) ? 1u : 0u;
			} while (c.V0 != 0);
			c.T0 = c.T0 + 0x1;
			c.V0 = ((int)c.T0 < (int)0x4) ? 1u : 0u;
			if (c.V0 == 0)
			{
				break;
			}
			c.A0 = (uint)(c.A0+0xC);
		}
		c.A0 = (uint)(c.A0+0xC);
		c.V0 = c.A2;
		return;
	}
}
