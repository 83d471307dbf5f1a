/*
 * Walks a fixed array of 188-byte records, calling each nonzero handler address through the
 * dispatcher with the record address in A0. A record whose halfword at offset 44 is nonzero runs
 * only if bit 16 of its word at offset 52 is set. That word may also tick a four-bit timer that
 * selects a halfword from a table.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo0 {
	/// <summary>
	/// Saves S0–S2 and RA in a 32-byte frame, restored at the end, since the loop and the handler
	/// call overwrite them.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UpdateStageEntities_rbo0(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.SP = c.SP - 32u;
		ram.WriteU32(c.SP + 20u, c.S1);
		c.S1 = 2147942400u + 25304u;
		c.V0 = 2148007936u - 4136u;
		c.V0 = c.S1 < c.V0 ? 1u : 0u;
		ram.WriteU32(c.SP + 28u, c.RA);
		ram.WriteU32(c.SP + 24u, c.S2);
		ram.WriteU32(c.SP + 16u, c.S0);
		if (c.V0 != 0u) {
			c.S2 = 2149056512u + 3632u;
			c.S0 = c.S1 + 72u;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V0 = ram.ReadU32(c.S0 - 32u);
				if (c.V0 != 0u) {
					bool skipUpdate = false;
					c.V0 = ram.ReadU16(c.S0 - 28u);
					if (c.V0 == 0u) {
						c.V0 = 65536u;
					} else {
						c.V1 = ram.ReadU32(c.S0 - 20u);
						c.V0 = c.V1 & 65536u;
						skipUpdate = c.V0 == 0u;
						c.V0 = c.V1 & 15u;
						if (!skipUpdate && c.V0 != 0u) {
							c.V0 = ram.ReadU8(c.S0 + 1u);
							c.V1 = ram.ReadU16(c.S0 - 20u) & 1u;
							// Byte 3 with low bit 1 gives ((3<<1)|1)<<1 = 14, a byte offset into
							// the halfword table at S2.
							c.V0 = ((c.V0 << 1) | c.V1) << 1;
							c.V0 = c.V0 + c.S2;
							c.V1 = ram.ReadU32(c.S0 - 20u);
							c.V0 = ram.ReadU16(c.V0);
							c.V1 = c.V1 - 1u;
							ram.WriteU32(c.S0 - 20u, c.V1);
							c.V1 = c.V1 & 15u;
							ram.WriteU16(c.S0 - 50u, (ushort)c.V0);
							// At zero, the halfword at S0+34 overrides the table value and is then
							// cleared.
							if (c.V1 == 0u) {
								c.V0 = ram.ReadU16(c.S0 + 34u);
								ram.WriteU16(c.S0 + 34u, 0);
								ram.WriteU16(c.S0 - 50u, (ushort)c.V0);
							}
						}
					}
					if (!skipUpdate) {
						c.V0 = ram.ReadU32(c.S0 - 32u);
						c.At = 2147942400u;
						// Stores the current record address in a global before the handler runs.
						ram.WriteU32(c.At - 15432u, c.S1);
						c.A0 = c.S1;
						c.RA = 2149164124u;
						Dispatcher.Call(c, m, c.V0);
						ram.WriteU16(c.S0 - 4u, 0);
						ram.WriteU8(c.S0, 0);
					}
				}
				c.S1 = c.S1 + 188u;
				c.V0 = 2148007936u - 4136u;
				c.V0 = c.S1 < c.V0 ? 1u : 0u;
				c.S0 = c.S0 + 188u;
				if (c.V0 == 0u) {
					break;
				}
			}
		}
		c.RA = ram.ReadU32(c.SP + 28u);
		c.S2 = ram.ReadU32(c.SP + 24u);
		c.S1 = ram.ReadU32(c.SP + 20u);
		c.S0 = ram.ReadU32(c.SP + 16u);
		c.SP = c.SP + 32u;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void HitDetection_rbo0(CpuContext c, IMemory m) {
		// A false result from the hook skips the implementation.
		if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;

		HitDetection_rbo0_Impl(c, m);
	}
}
