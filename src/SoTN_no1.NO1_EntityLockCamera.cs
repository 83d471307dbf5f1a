/*
 * Runs one update step of an entity on the emulated CPU context: the entity pointer arrives in A0,
 * and its parameter at offset 48 and its step at offset 44 decide the work. On step zero it
 * initializes the entity and fills fields from two byte tables indexed by the parameter. Otherwise
 * it may copy four halfwords from a table into four consecutive global words.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void NO1_EntityLockCamera(CpuContext c, IMemory m)
	{
		PSMemory memory = (PSMemory)m;
		// Reserves a 32-byte frame that saves S0, S1 and RA so they can be restored at the end; S0
		// holds the entity pointer across the calls.
		c.SP -= 32u;
		memory.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		memory.WriteU32(c.SP + 24u, c.RA);
		memory.WriteU32(c.SP + 20u, c.S1);
		c.S1 = memory.ReadU16(c.S0 + 48u);
		c.V0 = memory.ReadU16(c.S0 + 44u);
		if (c.V0 != 0)
		{
			memory.WriteU8(c.S0 + 109u, 0);
			c.V1 = (c.S1 & 0xFFFFu);
			// Parameters 4 and 5 skip the copy while the global word at offset 12480 is nonzero.
			// Parameter 6 skips it and advances the step when bit 0x10 of the halfword read below
			// is set.
			bool updateBounds = true;
			c.V0 = ((c.V1 < 4) ? 1u : 0u);
			if (c.V0 != 0)
			{
				c.V0 = ((c.V1 < 6) ? 1u : 0u);
			}
			else
			{
				c.V0 = ((c.V1 < 6) ? 1u : 0u);
				if (c.V0 != 0)
				{
					c.V0 = 6u;
					c.V0 = 2147942400u;
					c.V0 = memory.ReadU32(c.V0 + 12480u);
					if (c.V0 != 0)
					{
						updateBounds = false;
					}
				}
				else
				{
					c.V0 = 6u;
					if (c.V1 == c.V0)
					{
						c.V0 = 2148073472u;
						c.V0 = memory.ReadU16(c.V0 + 29840u);
						c.V0 &= 0x10;
						if (c.V0 == 0)
						{
							c.V0 = 1280u;
						}
						else
						{
							c.V0 = 1280u;
							c.At = 2147942400u;
							memory.WriteU32(c.At + 12480u, 0u);
							c.At = 2147942400u;
							memory.WriteU32(c.At + 12488u, c.V0);
							c.V0 = memory.ReadU16(c.S0 + 44u);
							c.V0 = c.V0 + 1;
							memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
							updateBounds = false;
						}
					}
				}
			}
			if (updateBounds)
			{
				c.V0 = memory.ReadU16(c.S0 + 68u);
				if (c.V0 != 0)
				{
					c.RA = 2149276964u;
					Dispatcher.Call(c, m, 2149336264u);
					c.V1 = memory.ReadU16(c.S0 + 124u);
					if (c.V1 != 0)
					{
						// V0 is what the dispatched call left. The halfword at offset 124 picks
						// which of its low bits is tested: a set bit makes V1 4, which selects the
						// second group of four entries, and a clear bit makes V1 0.
						c.V0 &= 2u;
						c.V1 = c.V0 << 1;
					}
					else
					{
						c.V0 &= 1u;
						c.V1 = c.V0 << 2;
					}
					// Each parameter owns eight halfword entries; for parameter 2 with the bit
					// set, the index is 4 + 16 = 20, a byte offset of 40.
					c.V0 = c.S1 << 3;
					c.S1 = c.V1 + c.V0;
					c.V0 = (c.S1 & 0xFFFFu);
					c.V0 = c.V0 << 1;
					c.V1 = 2149056512u;
					c.V1 += 3340;
					c.V0 = c.V0 + c.V1;
					c.V1 = memory.ReadU16(c.V0);
					c.V0 += 2;
					c.At = 2147942400u;
					memory.WriteU32(c.At + 12480u, c.V1);
					c.V1 = memory.ReadU16(c.V0);
					c.V0 += 2;
					c.At = 2147942400u;
					memory.WriteU32(c.At + 12484u, c.V1);
					c.V1 = memory.ReadU16(c.V0);
					c.At = 2147942400u;
					memory.WriteU32(c.At + 12488u, c.V1);
					c.V0 = memory.ReadU16(c.V0 + 2u);
					c.At = 2147942400u;
					memory.WriteU32(c.At + 12492u, c.V0);
				}
			}
		}
		else
		{
			memory.WriteU8(c.S0 + 109u, 0);
			c.A0 = 2149056512u;
			c.A0 += 2468;
			c.RA = 2149277108u;
			InitializeEntity_no1(c, m);
			// A nonzero byte from the first table goes to offset 124, the second table's byte to
			// offset 70 and 16 to offset 71. A zero stores 0 at 124 and swaps where the other two
			// bytes go.
			c.V1 = (c.S1 & 0xFFFFu);
			c.At = 2149056512u;
			c.At += c.V1;
			c.V0 = memory.ReadU8(c.At + 3332u);
			if (c.V0 != 0)
			{
				memory.WriteU16(c.S0 + 124u, (ushort)c.V0);
				c.At = 2149056512u;
				c.At += c.V1;
				c.V1 = memory.ReadU8(c.At + 3324u);
				c.V0 = 16u;
				memory.WriteU8(c.S0 + 71u, (byte)c.V0);
				memory.WriteU8(c.S0 + 70u, (byte)c.V1);
			}
			else
			{
				memory.WriteU16(c.S0 + 124u, (ushort)c.V0);
				c.V0 = 16u;
				memory.WriteU8(c.S0 + 70u, (byte)c.V0);
				c.At = 2149056512u;
				c.At += c.V1;
				c.V0 = memory.ReadU8(c.At + 3324u);
				memory.WriteU8(c.S0 + 71u, (byte)c.V0);
			}
		}
		c.RA = memory.ReadU32(c.SP + 24u);
		c.S1 = memory.ReadU32(c.SP + 20u);
		c.S0 = memory.ReadU32(c.SP + 16u);
		c.SP += 32u;
	}
}
