/*
 * Chooses one of two paths by testing a word at a fixed address, and both paths end by destroying
 * the entity behind the stored pointer. Each path first calls the handler held in one
 * pointer-table slot with A0=1658. On zero, a second table handler follows with A0=5 and A1=16384.
 * Otherwise, a counter is raised by 30 and capped.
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
		public static void CollectHeartVessel_bo6(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 13920u);
			c.SP -= 24u;
			// The zero test is done before RA is saved, which is why each branch saves RA at SP+16
			// itself.
			if (c.V0 == 0u)
			{
				a.WriteU32(c.SP + 16u, c.RA);
				c.V0 = 2147745792u;
				c.V0 = a.ReadU32(c.V0 - 14372u);
				c.A0 = 1658u;
				c.RA = 2149247196u;
				Dispatcher.Call(c, m, c.V0);
				c.A0 = 5u;
				c.V0 = 2147745792u;
				c.V0 = a.ReadU32(c.V0 - 14264u);
				c.A1 = 16384u;
				c.RA = 2149247220u;
				Dispatcher.Call(c, m, c.V0);
			}
			else
			{
				a.WriteU32(c.SP + 16u, c.RA);
				c.V0 = 2147745792u;
				c.V0 = a.ReadU32(c.V0 - 14372u);
				c.A0 = 1658u;
				c.RA = 2149247128u;
				Dispatcher.Call(c, m, c.V0);
				c.V1 = 2148073472u;
				c.V1 += 31656u;
				c.V0 = a.ReadU32(c.V1);
				c.A0 = 2148073472u;
				c.A0 = a.ReadU32(c.A0 + 31660u);
				// The limit is the word 4 bytes past the counter, and the compare is signed. For
				// example, 90 with limit 99 gives 120, so 99 is written back.
				c.V0 = c.V0 + 30u;
				a.WriteU32(c.V1, c.V0);
				c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
				if (c.V0 != 0u)
				{
					a.WriteU32(c.V1, c.A0);
				}
			}
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 15432u);
			c.RA = 2149247236u;
			DestroyEntity_bo6(c, m);
			c.RA = a.ReadU32(c.SP + 16u);
			c.SP += 24u;
		}
	}
}
