/*
 * Calls the table handler with A0=1658, then the second handler with A0=5 and A1=32768, then
 * destroys the entity behind the stored pointer.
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
		public static void CollectLifeVessel_bo6(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			// The frame holds only RA, which every dispatched call and DestroyEntity_bo6
			// overwrite.
			c.SP -= 24u;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 14372u);
			a.WriteU32(c.SP + 16u, c.RA);
			c.A0 = 1658u;
			c.RA = 2149247276u;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = 5u;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 14264u);
			c.A1 = 32768u;
			c.RA = 2149247300u;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 15432u);
			c.RA = 2149247316u;
			DestroyEntity_bo6(c, m);
			c.RA = a.ReadU32(c.SP + 16u);
			c.SP += 24u;
		}
	}
}
