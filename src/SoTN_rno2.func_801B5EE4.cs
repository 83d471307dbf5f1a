/*
 * Tests whether the entity at A0 is near the fixed-address position, leaving 1 in V0 only when the
 * horizontal gap is under 25 and the vertical gap under 33, else 0.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Context.CpuContext;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled
{
	public static partial class SoTN_rno2
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801B5EE4(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;

			// Horizontal distance between the player and the entity.
			c.V0 = 0x80080000u;
			c.V0 = a.ReadU16(c.V0 + 0x33DAu);
			c.V1 = a.ReadU16(c.A0 + 2u);
			// Truncating to 16 bits makes the halfword difference signed, e.g. 10 minus 30 gives
			// -20, then negated to 20.
			c.V0 = (uint)(short)(c.V0 - c.V1);
			if ((int)c.V0 < 0)
			{
				c.V0 = 0u - c.V0;
			}
			c.V0 = (uint)(short)c.V0;
			c.V0 = (int)c.V0 < 25 ? 1u : 0u;
			if (c.V0 == 0u)
			{
				c.V0 = 0u;
				// Skips the vertical test when out of range horizontally.
				return;
			}

			// Vertical distance between the player and the entity.
			c.V0 = 0x80080000u;
			c.V0 = a.ReadU16(c.V0 + 0x33DEu);
			c.V1 = a.ReadU16(c.A0 + 6u);
			c.V0 = (uint)(short)(c.V0 - c.V1);
			if ((int)c.V0 < 0)
			{
				c.V0 = 0u - c.V0;
			}
			c.V0 = (uint)(short)c.V0;
			c.V0 = (int)c.V0 < 33 ? 1u : 0u;
		}
	}
}
