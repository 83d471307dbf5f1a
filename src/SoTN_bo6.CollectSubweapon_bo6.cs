/*
 * Takes an index in A0 and calls the table handler with A0=1660. It then stores the halfword-table
 * entry for that index as a word in the slot at 2148073472+31740. The entity behind the stored
 * pointer gets a flag byte at +109. It is then either destroyed or given position, step and
 * velocity values through SetStep_bo6.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
	public static partial class SoTN_bo6
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CollectSubweapon_bo6(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			c.SP -= 24u;
			a.WriteU32(c.SP + 16u, c.S0);
			// S0 keeps the argument across the dispatched call, so the caller's S0 is saved at
			// SP+16 first.
			c.S0 = c.A0;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 14372u);
			a.WriteU32(c.SP + 20u, c.RA);
			c.A0 = 1660u;
			c.RA = 2149246840u;
			Dispatcher.Call(c, m, c.V0);
			c.V1 = 2148073472u;
			c.V1 += 31740u;
			// Only the low 16 bits index the table. For example, index 3 reads base+3612+6.
			c.S0 &= 65535u;
			c.S0 <<= 1;
			c.A0 = a.ReadU16(c.V1);
			c.At = 2149056512u;
			c.At = c.At + c.S0;
			c.V0 = a.ReadU16(c.At + 3612u);
			c.S0 = 2147942400u;
			c.S0 = c.S0 + 13272u;
			a.WriteU32(c.V1, c.V0);
			c.V1 = c.A0 & 65535u;
			// An unchanged value gives A0=1 and flag 16. A changed one looks up the previous value
			// in the second table and uses flag 96.
			if (c.V1 != c.V0)
			{
				c.V0 = c.V1 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.A0 = a.ReadU16(c.At + 3660u);
				c.V1 = 2147942400u;
				c.V1 = a.ReadU32(c.V1 - 15432u);
				c.V0 = 96u;
			}
			else
			{
				c.V0 = c.V1 << 1;
				c.A0 = 1u;
				c.V1 = 2147942400u;
				c.V1 = a.ReadU32(c.V1 - 15432u);
				c.V0 = 16u;
			}
			// A zero entry from the second table destroys the entity instead of setting it up.
			if (c.A0 == 0u)
			{
				a.WriteU8(c.V1 + 109u, (byte)c.V0);
				c.A0 = 2147942400u;
				c.A0 = a.ReadU32(c.A0 - 15432u);
				c.RA = 2149247068u;
				DestroyEntity_bo6(c, m);
			}
			else
			{
				a.WriteU8(c.V1 + 109u, (byte)c.V0);
				c.V1 = 2147942400u;
				c.V1 = a.ReadU32(c.V1 - 15432u);
				a.WriteU16(c.V1 + 48u, (ushort)c.A0);
				c.V0 = a.ReadU16(c.S0 + 6u);
				c.A0 = 7u;
				c.V0 = c.V0 + 12u;
				a.WriteU16(c.V1 + 6u, (ushort)c.V0);
				c.RA = 2149246984u;
				SetStep_bo6(c, m);
				c.V0 = 4294770688u;
				c.A0 = 2147942400u;
				c.A0 = a.ReadU32(c.A0 - 15432u);
				c.V0 = c.V0 | 32768u;
				a.WriteU32(c.A0 + 12u, c.V0);
				c.V0 = 5u;
				a.WriteU16(c.A0 + 86u, (ushort)0);
				a.WriteU16(c.A0 + 138u, (ushort)c.V0);
				c.V1 = a.ReadU16(c.S0 + 20u);
				c.V0 = 1u;
				// If the halfword at S0+20 equals 1, offset 8 gets +131072. Any other value stores
				// -131072.
				if (c.V1 == c.V0)
				{
					c.V0 = 131072u;
					a.WriteU32(c.A0 + 8u, c.V0);
				}
				else
				{
					c.V0 = 4294836224u;
					a.WriteU32(c.A0 + 8u, c.V0);
				}
			}
			c.RA = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP += 24u;
		}
	}
}
