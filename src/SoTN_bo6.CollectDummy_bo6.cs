/*
 * Loads the pointer stored at a fixed address and passes it in A0 to DestroyEntity_bo6.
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
		public static void CollectDummy_bo6(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 15432u);
			c.SP -= 24u;
			// RA is saved in the 24-byte frame because the call overwrites it, and it is restored
			// before the frame is released.
			a.WriteU32(c.SP + 16u, c.RA);
			c.RA = 2149247356u;
			DestroyEntity_bo6(c, m);
			c.RA = a.ReadU32(c.SP + 16u);
			c.SP += 24u;
		}
	}
}
