using System.Runtime.CompilerServices;

namespace Recompiled {
	public static unsafe partial class SoTN_dra {
		/// <summary>
		/// Returns 2 in V0 on the spot checked for 0xB, 4 on the one checked for 0x2B, and 0
		/// otherwise. Nothing is checked unless the first word read equals 0x10000.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetTeleportToOtherCastle_dra(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
			var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
			c.V1 = 0x80050000;
			c.V1 = pm.ReadU32(c.V1 + 13316);
			c.V0 = 0x10000;
			if (c.V1 != c.V0) {
				c.V0 = 0;
				return;
				}
			c.V0 = 0;
			c.V1 = 0x80070000;
			c.V1 = pm.ReadU32(c.V1 + 29856);
			c.V0 = 0xB;
			if (c.V1 == c.V0) {
				c.V0 = 0x80050000;
				c.V0 = pm.ReadU32(c.V0 + 12464);
				c.V1 = 0x80070000;
				c.V1 = pm.ReadU32(c.V1 + 29680);
				// Coordinate is the high word times 256 plus the low word; 31 and 64 give 8000.
				c.V0 = c.V0 << 8;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 - 8000;
				// Takes the absolute difference, so a match allows up to 3 units either side.
				if ((int)c.V0 < 0) {
					c.V0 = (uint)(0 - c.V0);
					}
				c.V0 = ((int)c.V0 < 4 ? 1u : 0u);
				if (c.V0 != 0) {
					c.V0 = 0x80050000;
					c.V0 = pm.ReadU32(c.V0 + 12468);
					c.V1 = 0x80070000;
					c.V1 = pm.ReadU32(c.V1 + 29684);
					c.V0 = c.V0 << 8;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 - 2127;
					if ((int)c.V0 < 0) {
						c.V0 = (uint)(0 - c.V0);
						}
					c.V0 = ((int)c.V0 < 4 ? 1u : 0u);
					if (c.V0 != 0) {
						c.V0 = 0x2;
						return;
						}
					}
				}
			c.A0 = 0x80070000;
			c.A0 = pm.ReadU32(c.A0 + 29856);
			c.V1 = 0x2B;
			if (c.A0 != c.V1) {
				c.V0 = 0;
				return;
				}
			c.V0 = 0;
			c.V1 = 0x80050000;
			c.V1 = pm.ReadU32(c.V1 + 12464);
			c.A0 = 0x80070000;
			c.A0 = pm.ReadU32(c.A0 + 29680);
			c.V1 = c.V1 << 8;
			c.V1 = c.V1 + c.A0;
			c.V1 = c.V1 - 8384;
			if ((int)c.V1 < 0) {
				c.V1 = (uint)(0 - c.V1);
				}
			c.V1 = ((int)c.V1 < 4 ? 1u : 0u);
			if (c.V1 != 0) {
				c.V0 = 0x80050000;
				c.V0 = pm.ReadU32(c.V0 + 12468);
				c.V1 = 0x80070000;
				c.V1 = pm.ReadU32(c.V1 + 29684);
				c.V0 = c.V0 << 8;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 - 14407;
				if ((int)c.V0 < 0) {
					c.V0 = (uint)(0 - c.V0);
					}
				c.V0 = ((int)c.V0 < 4 ? 1u : 0u);
				// Turns the 0-or-1 match into 0 or 4.
				c.V0 = c.V0 << 2;
				}
		}

#if false // Left out of the build (see README): needs EntityAlucard_Impl, itself left out
		// Runs the per-frame hooks before the original body; any hook may stop it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityAlucard(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
		{
			// Hooks run in this order; the first one returning false skips the remaining hooks and
			// the body.
			if (!ZalriVel.Runtime.Context.PreHook.Run(RandoPatch.TargetConfirmedActive, c, m))
				return;
			if (!ZalriVel.Runtime.Context.PreHook.Run(RandoPatch.MagicMirrorFrameUpdate, c, m))
				return;
			if (!ZalriVel.Runtime.Context.PreHook.Run(RandoPatch.RecyclerFrameUpdate, c, m))
				return;
			EntityAlucard_Impl(c, m);
		}
#endif
	}
}
