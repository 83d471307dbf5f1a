/*
 * Entity routines that work on a register set (CpuContext) and memory (IMemory). Each method takes
 * its arguments in A0–A2 and saves the registers it uses into a frame carved below SP. It calls
 * helpers by setting RA and invoking them, then restores everything and returns any result in V0.
 * Entities are records in memory reached by pointer, with fields at fixed offsets; a zero halfword
 * at +0x2C marks the one-time setup call of both explosion-style updaters. UnkCollisionFunc4_rbo0
 * runs a probe function, read through a pointer in memory, to redirect the velocity words of the
 * entity held at the global pointer 0x8006C3B8, and returns a packed flag byte.
 * MakeExplosions_rbo0 and MakeEntityFromId_rbo0 fill freshly obtained entities from an existing
 * one.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_rbo0
{
	/// <summary>
	/// The low two bits of A0 pick a direction. Cases 0 and 1 nudge the +6 halfword of the global
	/// entity by +3 or −3, and cases 2 and 3 nudge the +2 halfword the same way. The probe whose
	/// address is stored at 0x8003C7BC is then called with the two halfwords in A0/A1, A3 = 0 and
	/// A2 = SP+16. V0 returns (direction term + S2 + S4 + S5) &amp; 0xFF.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkCollisionFunc4_rbo0(CpuContext c, IMemory m)
	{
		var memory = (PSMemory)m;
		// The frame holds the probe's result buffer from SP+16 upward, and the saved registers
		// from SP+56 to SP+83.
		c.SP -= 88u;
		memory.WriteU32(c.SP + 56u, c.S0);
		c.S0 = c.A0;
		memory.WriteU32(c.SP + 80u, c.RA);
		memory.WriteU32(c.SP + 76u, c.S5);
		memory.WriteU32(c.SP + 72u, c.S4);
		memory.WriteU32(c.SP + 68u, c.S3);
		memory.WriteU32(c.SP + 64u, c.S2);
		memory.WriteU32(c.SP + 60u, c.S1);
		// MoveEntity_rbo0 runs before any probe, still with the caller's A0 in place; the argument
		// itself survives in S0.
		c.RA = 0x801A1BE0;
		SoTN_rbo0.MoveEntity_rbo0(c, m);
		// S2, S4 and S5 are terms added into the result. S1 holds the probe flags and stays 0 when
		// the first probe finds nothing, so S4 and S5 then stay 0 too.
		c.S2 = 0u;
		c.S4 = 0u;
		c.S5 = 0u;
		// The two low bits also serve as the direction term of the result whenever no branch below
		// rewrites S0.
		c.S0 = c.S0 & 0x3u;
		c.V1 = c.S0 & 0xFFu;
		c.S1 = 0u;
		c.A2 = c.SP + 16u;
		switch (c.V1)
		{
			case 0u:
				c.A3 = 0u;
				c.V0 = 0x80070000u;
				// 0x80070000 − 0x3C48 = 0x8006C3B8. The word there points to the entity whose +0,
				// +4, +8 and +0xC words are adjusted in every case.
				c.V0 = m.ReadU32(c.V0 - 0x3C48u);
				c.S3 = 0x80040000u;
				c.S3 = c.S3 - 0x3844u;
				c.A1 = m.ReadU16(c.V0 + 0x6u);
				c.A0 = (uint)(short)m.ReadU16(c.V0 + 0x2u);
				// The offset value is written back before probing. The shift-left then
				// arithmetic-shift-right pair sign-extends it, so a wrapped 0xFFFF reaches the
				// probe as −1.
				c.A1 = c.A1 + 0x3u;
				m.WriteU16(c.V0 + 0x6u, (ushort)(c.A1 & 0xFFFFu));
				c.A1 = c.A1 << 16;
				c.V0 = m.ReadU32(c.S3 + 0x0u);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 0x801A1C70;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = m.ReadU32(c.SP + 16u);
				c.A2 = c.SP + 16u;
				// A zero first result word means no hit. The +0 word is reduced by the +8 word,
				// and S0 becomes 3 when +8 is positive, otherwise 2 with +8 negated to
				// non-negative. That value then moves to +0xC and +8 is cleared. Example: +8 = −5
				// gives S0 = 2, +0xC = 5 and a result of 0x82.
				if (c.V0 == 0u)
				{
					c.A0 = 0x80070000u;
					c.A0 = m.ReadU32(c.A0 - 0x3C48u);
					c.S2 = 0x80u;
					c.V0 = m.ReadU32(c.A0 + 0x0u);
					c.V1 = m.ReadU32(c.A0 + 0x8u);
					c.A1 = m.ReadU32(c.A0 + 0x8u);
					c.V0 = c.V0 - c.V1;
					m.WriteU32(c.A0 + 0x0u, c.V0);
					if ((int)c.A1 <= 0)
					{
						c.S0 = 0x2u;
						c.V0 = 0x0u - c.A1;
						m.WriteU32(c.A0 + 0x8u, c.V0);
					}
					else
					{
						c.S0 = 0x3u;
					}
					c.V0 = 0x80070000u;
					c.V0 = m.ReadU32(c.V0 - 0x3C48u);
					c.V1 = m.ReadU32(c.V0 + 0x8u);
					m.WriteU32(c.V0 + 0x8u, 0u);
					m.WriteU32(c.V0 + 0xCu, c.V1);
				}
				else
				{
					c.A3 = 0u;
					c.V0 = 0x80070000u;
					c.V0 = m.ReadU32(c.V0 - 0x3C48u);
					// On a hit, the flags halfword at SP+16 is kept in S1. The halfword at SP+40
					// (buffer offset 24) is added to +6, and a second probe runs at that value
					// minus 4.
					c.S1 = m.ReadU16(c.SP + 16u);
					c.V1 = m.ReadU16(c.SP + 40u);
					c.A1 = m.ReadU16(c.V0 + 0x6u);
					c.A0 = (uint)(short)m.ReadU16(c.V0 + 0x2u);
					c.A1 = c.A1 + c.V1;
					m.WriteU16(c.V0 + 0x6u, (ushort)(c.A1 & 0xFFFFu));
					c.A1 = c.A1 - 0x4u;
					c.A1 = c.A1 << 16;
					c.V0 = m.ReadU32(c.S3 + 0x0u);
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 0x801A1CBC;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = m.ReadU32(c.SP + 16u);
					// Bit 1 of the second probe's result sets S2 = 0x40. The sign of +8 then picks
					// S0 (2 when positive, otherwise 3 with +8 made non-negative), −(+8) is stored
					// into +0xC and +8 is cleared.
					c.V0 = c.V0 & 0x2u;
					if (c.V0 != 0u)
					{
						c.V1 = 0x80070000u;
						c.V1 = m.ReadU32(c.V1 - 0x3C48u);
						c.V0 = m.ReadU32(c.V1 + 0x8u);
						c.S2 = 0x40u;
						if ((int)c.V0 <= 0)
						{
							c.S0 = 0x3u;
							c.V0 = 0x0u - c.V0;
							m.WriteU32(c.V1 + 0x8u, c.V0);
						}
						else
						{
							c.S0 = 0x2u;
						}
						c.V1 = 0x80070000u;
						c.V1 = m.ReadU32(c.V1 - 0x3C48u);
						c.V0 = m.ReadU32(c.V1 + 0x8u);
						m.WriteU32(c.V1 + 0x8u, 0u);
						c.V0 = 0x0u - c.V0;
						m.WriteU32(c.V1 + 0xCu, c.V0);
					}
				}
				break;
			// Mirrors case 0 with −3, buffer offset 32 (SP+48) and +4 on the second probe. Its
			// no-hit copy into +0xC is negated and its hit copy is not, the reverse of case 0.
			case 1u:
				c.A3 = 0u;
				c.V0 = 0x80070000u;
				c.V0 = m.ReadU32(c.V0 - 0x3C48u);
				c.S3 = 0x80040000u;
				c.S3 = c.S3 - 0x3844u;
				c.A1 = m.ReadU16(c.V0 + 0x6u);
				c.A0 = (uint)(short)m.ReadU16(c.V0 + 0x2u);
				c.A1 = c.A1 - 0x3u;
				m.WriteU16(c.V0 + 0x6u, (ushort)(c.A1 & 0xFFFFu));
				c.A1 = c.A1 << 16;
				c.V0 = m.ReadU32(c.S3 + 0x0u);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 0x801A1D7C;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = m.ReadU32(c.SP + 16u);
				c.A2 = c.SP + 16u;
				if (c.V0 == 0u)
				{
					c.A0 = 0x80070000u;
					c.A0 = m.ReadU32(c.A0 - 0x3C48u);
					c.S2 = 0x80u;
					c.V0 = m.ReadU32(c.A0 + 0x0u);
					c.V1 = m.ReadU32(c.A0 + 0x8u);
					c.A1 = m.ReadU32(c.A0 + 0x8u);
					c.V0 = c.V0 - c.V1;
					m.WriteU32(c.A0 + 0x0u, c.V0);
					if ((int)c.A1 <= 0)
					{
						c.S0 = 0x2u;
						c.V0 = 0x0u - c.A1;
						m.WriteU32(c.A0 + 0x8u, c.V0);
					}
					else
					{
						c.S0 = 0x3u;
					}
					c.V1 = 0x80070000u;
					c.V1 = m.ReadU32(c.V1 - 0x3C48u);
					c.V0 = m.ReadU32(c.V1 + 0x8u);
					m.WriteU32(c.V1 + 0x8u, 0u);
					c.V0 = 0x0u - c.V0;
					m.WriteU32(c.V1 + 0xCu, c.V0);
				}
				else
				{
					c.A3 = 0u;
					c.V0 = 0x80070000u;
					c.V0 = m.ReadU32(c.V0 - 0x3C48u);
					c.S1 = m.ReadU16(c.SP + 16u);
					c.V1 = m.ReadU16(c.SP + 48u);
					c.A1 = m.ReadU16(c.V0 + 0x6u);
					c.A0 = (uint)(short)m.ReadU16(c.V0 + 0x2u);
					c.A1 = c.A1 + c.V1;
					m.WriteU16(c.V0 + 0x6u, (ushort)(c.A1 & 0xFFFFu));
					c.A1 = c.A1 + 0x4u;
					c.A1 = c.A1 << 16;
					c.V0 = m.ReadU32(c.S3 + 0x0u);
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 0x801A1DC8;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = m.ReadU32(c.SP + 16u);
					c.V0 = c.V0 & 0x2u;
					if (c.V0 != 0u)
					{
						c.V1 = 0x80070000u;
						c.V1 = m.ReadU32(c.V1 - 0x3C48u);
						c.V0 = m.ReadU32(c.V1 + 0x8u);
						c.S2 = 0x40u;
						if ((int)c.V0 <= 0)
						{
							c.S0 = 0x3u;
							c.V0 = 0x0u - c.V0;
							m.WriteU32(c.V1 + 0x8u, c.V0);
						}
						else
						{
							c.S0 = 0x2u;
						}
						c.V0 = 0x80070000u;
						c.V0 = m.ReadU32(c.V0 - 0x3C48u);
						c.V1 = m.ReadU32(c.V0 + 0x8u);
						m.WriteU32(c.V0 + 0x8u, 0u);
						m.WriteU32(c.V0 + 0xCu, c.V1);
					}
				}
				break;
			// Cases 2 and 3 work on the other axis. The +2 halfword is offset and passed as A0
			// while +6 goes in A1, and the +4 and +0xC words take the roles of +0 and +8. The
			// direction term becomes 0 or 1, and the second probe tests bit 0, reading buffer
			// offset 20 here (minus 4) and 28 in case 3 (plus 4).
			case 2u:
				c.A3 = 0u;
				c.V0 = 0x80070000u;
				c.V0 = m.ReadU32(c.V0 - 0x3C48u);
				c.S3 = 0x80040000u;
				c.S3 = c.S3 - 0x3844u;
				c.A0 = m.ReadU16(c.V0 + 0x2u);
				c.A1 = (uint)(short)m.ReadU16(c.V0 + 0x6u);
				c.A0 = c.A0 + 0x3u;
				m.WriteU16(c.V0 + 0x2u, (ushort)(c.A0 & 0xFFFFu));
				c.A0 = c.A0 << 16;
				c.V0 = m.ReadU32(c.S3 + 0x0u);
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 0x801A1EBC;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = m.ReadU32(c.SP + 16u);
				c.A2 = c.SP + 16u;
				// Same no-hit rule on this axis: +0xC positive gives S0 = 1, otherwise S0 = 0 with
				// +0xC negated, and the value moves into +8.
				if (c.V0 == 0u)
				{
					c.A0 = 0x80070000u;
					c.A0 = m.ReadU32(c.A0 - 0x3C48u);
					c.S2 = 0x80u;
					c.V0 = m.ReadU32(c.A0 + 0x4u);
					c.V1 = m.ReadU32(c.A0 + 0xCu);
					c.A1 = m.ReadU32(c.A0 + 0xCu);
					c.V0 = c.V0 - c.V1;
					m.WriteU32(c.A0 + 0x4u, c.V0);
					if ((int)c.A1 <= 0)
					{
						c.S0 = 0x0u;
						c.V0 = 0x0u - c.A1;
						m.WriteU32(c.A0 + 0xCu, c.V0);
					}
					else
					{
						c.S0 = 0x1u;
					}
					c.V0 = 0x80070000u;
					c.V0 = m.ReadU32(c.V0 - 0x3C48u);
					c.V1 = m.ReadU32(c.V0 + 0xCu);
					m.WriteU32(c.V0 + 0xCu, 0u);
					m.WriteU32(c.V0 + 0x8u, c.V1);
				}
				else
				{
					c.A3 = 0u;
					c.V0 = 0x80070000u;
					c.V0 = m.ReadU32(c.V0 - 0x3C48u);
					c.S1 = m.ReadU16(c.SP + 16u);
					c.V1 = m.ReadU16(c.SP + 36u);
					c.A0 = m.ReadU16(c.V0 + 0x2u);
					c.A1 = (uint)(short)m.ReadU16(c.V0 + 0x6u);
					c.A0 = c.A0 + c.V1;
					m.WriteU16(c.V0 + 0x2u, (ushort)(c.A0 & 0xFFFFu));
					c.A0 = c.A0 - 0x4u;
					c.A0 = c.A0 << 16;
					c.V0 = m.ReadU32(c.S3 + 0x0u);
					c.A0 = (uint)((int)c.A0 >> 16);
					c.RA = 0x801A1F08;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = m.ReadU32(c.SP + 16u);
					c.V0 = c.V0 & 0x1u;
					if (c.V0 != 0u)
					{
						c.V1 = 0x80070000u;
						c.V1 = m.ReadU32(c.V1 - 0x3C48u);
						c.V0 = m.ReadU32(c.V1 + 0xCu);
						c.S2 = 0x40u;
						if ((int)c.V0 <= 0)
						{
							c.S0 = 0x1u;
							c.V0 = 0x0u - c.V0;
							m.WriteU32(c.V1 + 0xCu, c.V0);
						}
						else
						{
							c.S0 = 0x0u;
						}
						c.V1 = 0x80070000u;
						c.V1 = m.ReadU32(c.V1 - 0x3C48u);
						c.V0 = m.ReadU32(c.V1 + 0xCu);
						m.WriteU32(c.V1 + 0xCu, 0u);
						c.V0 = 0x0u - c.V0;
						m.WriteU32(c.V1 + 0x8u, c.V0);
					}
				}
				break;
			case 3u:
				c.A3 = 0u;
				c.V0 = 0x80070000u;
				c.V0 = m.ReadU32(c.V0 - 0x3C48u);
				c.S3 = 0x80040000u;
				c.S3 = c.S3 - 0x3844u;
				c.A0 = m.ReadU16(c.V0 + 0x2u);
				c.A1 = (uint)(short)m.ReadU16(c.V0 + 0x6u);
				c.A0 = c.A0 - 0x3u;
				m.WriteU16(c.V0 + 0x2u, (ushort)(c.A0 & 0xFFFFu));
				c.A0 = c.A0 << 16;
				c.V0 = m.ReadU32(c.S3 + 0x0u);
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 0x801A1FC4;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = m.ReadU32(c.SP + 16u);
				c.A2 = c.SP + 16u;
				if (c.V0 == 0u)
				{
					c.A0 = 0x80070000u;
					c.A0 = m.ReadU32(c.A0 - 0x3C48u);
					c.S2 = 0x80u;
					c.V0 = m.ReadU32(c.A0 + 0x4u);
					c.V1 = m.ReadU32(c.A0 + 0xCu);
					c.A1 = m.ReadU32(c.A0 + 0xCu);
					c.V0 = c.V0 - c.V1;
					m.WriteU32(c.A0 + 0x4u, c.V0);
					if ((int)c.A1 <= 0)
					{
						c.S0 = 0x0u;
						c.V0 = 0x0u - c.A1;
						m.WriteU32(c.A0 + 0xCu, c.V0);
					}
					else
					{
						c.S0 = 0x1u;
					}
					c.V1 = 0x80070000u;
					c.V1 = m.ReadU32(c.V1 - 0x3C48u);
					c.V0 = m.ReadU32(c.V1 + 0xCu);
					m.WriteU32(c.V1 + 0xCu, 0u);
					c.V0 = 0x0u - c.V0;
					m.WriteU32(c.V1 + 0x8u, c.V0);
				}
				else
				{
					c.A3 = 0u;
					c.V0 = 0x80070000u;
					c.V0 = m.ReadU32(c.V0 - 0x3C48u);
					c.S1 = m.ReadU16(c.SP + 16u);
					c.V1 = m.ReadU16(c.SP + 44u);
					c.A0 = m.ReadU16(c.V0 + 0x2u);
					c.A1 = (uint)(short)m.ReadU16(c.V0 + 0x6u);
					c.A0 = c.A0 + c.V1;
					m.WriteU16(c.V0 + 0x2u, (ushort)(c.A0 & 0xFFFFu));
					c.A0 = c.A0 + 0x4u;
					c.A0 = c.A0 << 16;
					c.V0 = m.ReadU32(c.S3 + 0x0u);
					c.A0 = (uint)((int)c.A0 >> 16);
					c.RA = 0x801A2010;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = m.ReadU32(c.SP + 16u);
					c.V0 = c.V0 & 0x1u;
					if (c.V0 != 0u)
					{
						c.V1 = 0x80070000u;
						c.V1 = m.ReadU32(c.V1 - 0x3C48u);
						c.V0 = m.ReadU32(c.V1 + 0xCu);
						c.S2 = 0x40u;
						if ((int)c.V0 <= 0)
						{
							c.S0 = 0x1u;
							c.V0 = 0x0u - c.V0;
							m.WriteU32(c.V1 + 0xCu, c.V0);
						}
						else
						{
							c.S0 = 0x0u;
						}
						c.V0 = 0x80070000u;
						c.V0 = m.ReadU32(c.V0 - 0x3C48u);
						c.V1 = m.ReadU32(c.V0 + 0xCu);
						m.WriteU32(c.V0 + 0xCu, 0u);
						m.WriteU32(c.V0 + 0x8u, c.V1);
					}
				}
				break;
		}
		// The flag tests run in order, so a later match overwrites an earlier one. For S4, 0x2000
		// (12) beats 0x1000 (8), which beats 0x8000 (4); for S5, 0x4000 (0x10) beats 0x800 (0x20).
		c.V0 = c.S1 & 0x8000u;
		if (c.V0 != 0u)
		{
			c.S4 = 0x4u;
		}
		c.V0 = c.S1 & 0x1000u;
		if (c.V0 != 0u)
		{
			c.S4 = 0x8u;
		}
		c.V0 = c.S1 & 0x2000u;
		if (c.V0 != 0u)
		{
			c.S4 = 0xCu;
		}
		c.V0 = c.S1 & 0x800u;
		if (c.V0 != 0u)
		{
			c.S5 = 0x20u;
		}
		c.V0 = c.S1 & 0x4000u;
		if (c.V0 != 0u)
		{
			c.S5 = 0x10u;
		}
		// Example: case 2 with a hit whose flags are 0x9000, where the second probe leaves bit 0
		// clear, gives 2 + 0 + 8 + 0 = 0x0A.
		c.V0 = c.S0 + c.S2;
		c.V0 = c.S4 + c.V0;
		c.S0 = c.S5 + c.V0;
		c.V0 = c.S0 & 0xFFu;
		// Every saved register, S0 included, is restored after V0 is formed, so V0 is the only
		// result left for the caller.
		c.RA = m.ReadU32(c.SP + 80u);
		c.S5 = m.ReadU32(c.SP + 76u);
		c.S4 = m.ReadU32(c.SP + 72u);
		c.S3 = m.ReadU32(c.SP + 68u);
		c.S2 = m.ReadU32(c.SP + 64u);
		c.S1 = m.ReadU32(c.SP + 60u);
		c.S0 = m.ReadU32(c.SP + 56u);
		c.SP = c.SP + 88u;
	}

	/// <summary>
	/// A0 is the entity. With +0x2C zero it sets the entity up. Otherwise each call counts +0x52
	/// up, lowers the +4 word by 0x4000, bumps +0x56 on even counts, and destroys the entity once
	/// the signed count reaches 0x25.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityIntenseExplosion_rbo0(CpuContext c, IMemory m)
	{
		var memory = (PSMemory)m;
		c.SP -= 24u;
		memory.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		memory.WriteU32(c.SP + 20u, c.RA);
		c.V0 = m.ReadU16(c.S0 + 0x2Cu);
		if (c.V0 == 0u)
		{
			// 0x80180000 + 0x440 = 0x80180440 is the data address passed to InitializeEntity_rbo0,
			// the same one InitializeUnkEntity_rbo0 uses.
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0x440u;
			c.RA = 0x801A2168;
			SoTN_rbo0.InitializeEntity_rbo0(c, m);
			c.V0 = 0x8170u;
			m.WriteU16(c.S0 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
			c.V0 = 0x5u;
			m.WriteU16(c.S0 + 0x54u, (ushort)(c.V0 & 0xFFFFu));
			c.V0 = 0x1u;
			m.WriteU16(c.S0 + 0x56u, (ushort)(c.V0 & 0xFFFFu));
			// Nonzero bits 4–7 of the +0x30 parameter switch +0x16 from 0x8170 to 0x8195, and the
			// +0x18 byte from 0x30 to 0x10.
			c.V0 = m.ReadU16(c.S0 + 0x30u);
			c.V1 = 0x30u;
			c.V0 = c.V0 & 0xF0u;
			m.WriteU8(c.S0 + 0x18u, (byte)(c.V1 & 0xFFu));
			if (c.V0 != 0u)
			{
				c.V0 = 0x8195u;
				m.WriteU16(c.S0 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
				c.V0 = 0x10u;
				m.WriteU8(c.S0 + 0x18u, (byte)(c.V0 & 0xFFu));
			}
			// The high byte of +0x30, when nonzero, replaces +0x24, and +0x24 then gains 8 either
			// way. Example: a parameter of 0x0320 takes the 0x8195 path and leaves +0x24 = 0x0B.
			c.V0 = m.ReadU16(c.S0 + 0x30u);
			c.V0 = c.V0 & 0xFF00u;
			c.V0 = c.V0 >> 8;
			if (c.V0 != 0u)
			{
				m.WriteU16(c.S0 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
			}
			c.V0 = m.ReadU16(c.S0 + 0x24u);
			c.V0 = c.V0 + 0x8u;
			m.WriteU16(c.S0 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
		}
		else
		{
			c.V0 = m.ReadU16(c.S0 + 0x52u);
			c.V0 = c.V0 + 0x1u;
			m.WriteU16(c.S0 + 0x52u, (ushort)(c.V0 & 0xFFFFu));
			c.V0 = m.ReadU32(c.S0 + 0x4u);
			c.V1 = m.ReadU16(c.S0 + 0x52u);
			c.V0 = c.V0 - 0x4000u;
			c.V1 = c.V1 & 0x1u;
			m.WriteU32(c.S0 + 0x4u, c.V0);
			if (c.V1 == 0u)
			{
				c.V0 = m.ReadU16(c.S0 + 0x56u);
				c.V0 = c.V0 + 0x1u;
				m.WriteU16(c.S0 + 0x56u, (ushort)(c.V0 & 0xFFFFu));
			}
			// The count is compared signed. If +0x52 starts at 0, the entity is destroyed on the
			// 37th tick, by which point +0x56 has gained 18 (on counts 2, 4, …, 36).
			c.V0 = (uint)(short)m.ReadU16(c.S0 + 0x52u);
			c.V0 = (uint)((int)c.V0 < 0x25 ? 1 : 0);
			if (c.V0 == 0u)
			{
				c.A0 = c.S0;
				c.RA = 0x801A2224;
				SoTN_rbo0.DestroyEntity_rbo0(c, m);
			}
		}
		c.RA = m.ReadU32(c.SP + 20u);
		c.S0 = m.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}

	/// <summary>
	/// A0 is the entity. With +0x2C zero it is set up from the same data address as the explosion.
	/// +0x16 is taken from the +0x30 parameter, or 0x8160 when that is zero, and +0x2C is then
	/// incremented so that, unless it wraps, later calls take the other branch.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void InitializeUnkEntity_rbo0(CpuContext c, IMemory m)
	{
		var memory = (PSMemory)m;
		c.SP -= 24u;
		memory.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		memory.WriteU32(c.SP + 20u, c.RA);
		c.V0 = m.ReadU16(c.S0 + 0x2Cu);
		if (c.V0 == 0u)
		{
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0x440u;
			c.RA = 0x801A2268;
			SoTN_rbo0.InitializeEntity_rbo0(c, m);
			c.V0 = 0xF0u;
			m.WriteU8(c.S0 + 0x6Cu, (byte)(c.V0 & 0xFFu));
			c.V0 = 0x1A0u;
			m.WriteU16(c.S0 + 0x1Au, (ushort)(c.V0 & 0xFFFFu));
			m.WriteU16(c.S0 + 0x1Cu, (ushort)(c.V0 & 0xFFFFu));
			c.V0 = 0x8u;
			m.WriteU16(c.S0 + 0x54u, (ushort)(c.V0 & 0xFFFFu));
			c.V0 = 0x1u;
			m.WriteU16(c.S0 + 0x56u, (ushort)(c.V0 & 0xFFFFu));
			c.V0 = m.ReadU16(c.S0 + 0x24u);
			c.V1 = m.ReadU16(c.S0 + 0x30u);
			c.V0 = c.V0 + 0x10u;
			m.WriteU16(c.S0 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
			if (c.V1 != 0u)
			{
				c.V0 = m.ReadU16(c.S0 + 0x30u);
				m.WriteU16(c.S0 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
			}
			else
			{
				c.V0 = 0x8160u;
				m.WriteU16(c.S0 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
			}
			c.V0 = m.ReadU16(c.S0 + 0x2Cu);
			c.V0 = c.V0 + 0x1u;
			m.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
		}
		else
		{
			// Later calls move the entity (A0 is still the entity), then animate it.
			// AnimateEntity_rbo0 gets data address 0x801817EC in A0 and the entity in A1, and a
			// zero V0 from it destroys the entity.
			c.RA = 0x801A22D0;
			SoTN_rbo0.MoveEntity_rbo0(c, m);
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0x17ECu;
			c.A1 = c.S0;
			c.RA = 0x801A22E0;
			SoTN_rbo0.AnimateEntity_rbo0(c, m);
			if (c.V0 == 0u)
			{
				c.A0 = c.S0;
				c.RA = 0x801A22F0;
				SoTN_rbo0.DestroyEntity_rbo0(c, m);
			}
		}
		c.RA = m.ReadU32(c.SP + 20u);
		c.S0 = m.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}

	/// <summary>
	/// A0 is an id, A1 the source entity and A2 the destination. The destination is handed to
	/// DestroyEntity_rbo0 before any of its fields are written.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void MakeEntityFromId_rbo0(CpuContext c, IMemory m)
	{
		var memory = (PSMemory)m;
		c.SP -= 32u;
		memory.WriteU32(c.SP + 24u, c.S2);
		c.S2 = c.A1;
		memory.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A2;
		memory.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		memory.WriteU32(c.SP + 28u, c.RA);
		c.A0 = c.S1;
		c.RA = 0x801A232C;
		SoTN_rbo0.DestroyEntity_rbo0(c, m);
		// The id's low 16 bits, times 4, index the word table at 0x80180374; for example, id 3
		// reads 0x80180380 into +0x28.
		m.WriteU16(c.S1 + 0x26u, (ushort)(c.S0 & 0xFFFFu));
		c.S0 = c.S0 & 0xFFFFu;
		c.S0 = c.S0 << 2;
		c.At = 0x80180000u;
		c.At = c.At + c.S0;
		c.V0 = m.ReadU32(c.At + 0x374u);
		m.WriteU32(c.S1 + 0x28u, c.V0);
		// Halfwords +2, +6, +0x5A, +0x24 and +0x54 are copied from source to destination, and
		// +0x34 gets the fixed word 0xCD002000.
		c.V0 = m.ReadU16(c.S2 + 0x2u);
		m.WriteU16(c.S1 + 0x2u, (ushort)(c.V0 & 0xFFFFu));
		c.V0 = m.ReadU16(c.S2 + 0x6u);
		m.WriteU16(c.S1 + 0x6u, (ushort)(c.V0 & 0xFFFFu));
		c.V0 = m.ReadU16(c.S2 + 0x5Au);
		m.WriteU16(c.S1 + 0x5Au, (ushort)(c.V0 & 0xFFFFu));
		c.V0 = m.ReadU16(c.S2 + 0x24u);
		c.V1 = 0xCD000000u;
		m.WriteU16(c.S1 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
		c.V0 = m.ReadU16(c.S2 + 0x54u);
		c.V1 = c.V1 | 0x2000u;
		m.WriteU32(c.S1 + 0x34u, c.V1);
		m.WriteU16(c.S1 + 0x54u, (ushort)(c.V0 & 0xFFFFu));
		c.V1 = m.ReadU16(c.S2 + 0x16u);
		// When bit 15 of the source's +0x16 is set, the destination's +0x16 comes from the
		// source's +0x6A instead.
		c.V0 = c.V1 & 0x8000u;
		if (c.V0 != 0u)
		{
			c.V0 = m.ReadU16(c.S2 + 0x6Au);
			m.WriteU16(c.S1 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
		}
		else
		{
			m.WriteU16(c.S1 + 0x16u, (ushort)(c.V1 & 0xFFFFu));
		}
		c.RA = m.ReadU32(c.SP + 28u);
		c.S2 = m.ReadU32(c.SP + 24u);
		c.S1 = m.ReadU32(c.SP + 20u);
		c.S0 = m.ReadU32(c.SP + 16u);
		c.SP = c.SP + 32u;
	}

	/// <summary>
	/// Two Random_rbo0 results are shared by all six spawned entities. S4 = r &amp; 3, and S3 = ((r
	/// &amp; 0xF) &lt;&lt; 8) − 0x800, which ranges from −0x800 to 0x700 in steps of 0x100; for
	/// example, 3 gives −0x500, stored as halfword 0xFB00.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void MakeExplosions_rbo0(CpuContext c, IMemory m)
	{
		var memory = (PSMemory)m;
		c.SP -= 48u;
		memory.WriteU32(c.SP + 40u, c.RA);
		memory.WriteU32(c.SP + 36u, c.S5);
		memory.WriteU32(c.SP + 32u, c.S4);
		memory.WriteU32(c.SP + 28u, c.S3);
		memory.WriteU32(c.SP + 24u, c.S2);
		memory.WriteU32(c.SP + 20u, c.S1);
		memory.WriteU32(c.SP + 16u, c.S0);
		c.RA = 0x801A23F0;
		SoTN_rbo0.Random_rbo0(c, m);
		c.S4 = c.V0 & 0x3u;
		c.RA = 0x801A23F8;
		SoTN_rbo0.Random_rbo0(c, m);
		c.V0 = c.V0 & 0xFu;
		c.V0 = c.V0 << 8;
		c.S3 = c.V0 - 0x800u;
		c.S1 = 0u;
		// S2 = 0x8007D858. Each AllocEntity_rbo0 call gets S2 and S2 + 0x1780 (0x8007EFD8), and a
		// zero V0 is taken as no entity.
		c.S2 = 0x80080000u;
		c.S2 = c.S2 - 0x27A8u;
		c.S5 = 0x6u;
		do
		{
			c.A0 = c.S2;
			Interrupts.Poll(c, m);
			c.A1 = c.S2 + 0x1780u;
			c.RA = 0x801A2420;
			SoTN_rbo0.AllocEntity_rbo0(c, m);
			c.S0 = c.V0;
			c.A0 = 0x2u;
			// A failed allocation only skips the fill while the loop still counts it, so fewer
			// than six entities can result.
			if (c.S0 != 0u)
			{
				c.A1 = 0x80070000u;
				c.A1 = m.ReadU32(c.A1 - 0x3C48u);
				c.A2 = c.S0;
				c.RA = 0x801A243C;
				// CreateEntityFromEntity_rbo0 gets A0 = 2, the entity at the global pointer
				// 0x8006C3B8 as source, and the new entity. Byte +0x85 then gets 6 − i, so the six
				// entities are numbered 6 down to 1.
				SoTN_rbo0.CreateEntityFromEntity_rbo0(c, m);
				c.V0 = c.S5 - c.S1;
				m.WriteU8(c.S0 + 0x85u, (byte)(c.V0 & 0xFFu));
				m.WriteU16(c.S0 + 0x80u, (ushort)(c.S3 & 0xFFFFu));
				m.WriteU8(c.S0 + 0x84u, (byte)(c.S4 & 0xFFu));
			}
			c.S1 = c.S1 + 0x1u;
			c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
		}
		while (c.V0 != 0u);
		c.A0 = c.S2;
		c.RA = m.ReadU32(c.SP + 40u);
		c.S5 = m.ReadU32(c.SP + 36u);
		c.S4 = m.ReadU32(c.SP + 32u);
		c.S3 = m.ReadU32(c.SP + 28u);
		c.S2 = m.ReadU32(c.SP + 24u);
		c.S1 = m.ReadU32(c.SP + 20u);
		c.S0 = m.ReadU32(c.SP + 16u);
		c.SP = c.SP + 48u;
	}
}
