/*
 * Restores RA, FP and S7–S0 from the slots at SP+184 through SP+220 and then releases a 224-byte
 * stack frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
	public static partial class SoTN_bo4
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801CC670(CpuContext c, IMemory m)
		{
			var _p = (PSMemory)m;
			c.RA = _p.ReadU32(unchecked((uint)((int)c.SP + 220)));
			c.FP = _p.ReadU32(unchecked((uint)((int)c.SP + 216)));
			c.S7 = _p.ReadU32(unchecked((uint)((int)c.SP + 212)));
			c.S6 = _p.ReadU32(unchecked((uint)((int)c.SP + 208)));
			c.S5 = _p.ReadU32(unchecked((uint)((int)c.SP + 204)));
			c.S4 = _p.ReadU32(unchecked((uint)((int)c.SP + 200)));
			c.S3 = _p.ReadU32(unchecked((uint)((int)c.SP + 196)));
			c.S2 = _p.ReadU32(unchecked((uint)((int)c.SP + 192)));
			c.S1 = _p.ReadU32(unchecked((uint)((int)c.SP + 188)));
			c.S0 = _p.ReadU32(unchecked((uint)((int)c.SP + 184)));
			// Adding 224 returns SP to its value before that frame was taken. SP itself is never
			// read from memory.
			c.SP = unchecked((uint)((int)c.SP + 224));
		}
	}
}
