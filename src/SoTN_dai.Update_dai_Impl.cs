/*
 * Runs one pass over a table of 32 halfword counters and an array of 188-byte records, and calls
 * each active record's function pointer. Update_dai_Impl decrements the nonzero counters and steps
 * a word countdown that makes an indirect call when it hits zero. It then walks the records,
 * applying flag-bit and 16-bit coordinate window tests that either skip a record, hand it to a
 * fixed routine, or call its function at S0-32. UpdateStageEntities_dai does the same walk with
 * one flag test and no window checks. HitDetection_dai runs a PreHook first, and a false result
 * skips the implementation.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
namespace Recompiled
{
	public static partial class SoTN_dai
	{

		[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Update_dai_Impl(CpuContext c, IMemory m)
		{
			var ps = (PSMemory)m;
			// Reserves a 40-byte frame, and RA, S1 and S0 are saved at offsets 32, 28 and 24. The
			// epilogue reads these same offsets back, so the two must stay in step.
			c.SP = c.SP - 40;
			c.A0 = 0u;
			c.A2 = 2149449728u;
			c.A2 = c.A2 - 19516u;
			c.A1 = 65535;
			ps.WriteU32(c.SP + (uint)(32), c.RA);
			ps.WriteU32(c.SP + (uint)(28), c.S1);
			ps.WriteU32(c.SP + (uint)(24), c.S0);
			c.V0 = c.A0 << 16;
			while (true)
			{
				Interrupts.Poll(c, m);
				// A0<<16 followed by an arithmetic >>15 gives the sign-extended index times two,
				// which is the byte offset of a halfword. For example, A0=3 gives 3<<16>>15 = 6.
				c.V0 = (uint)(((int)(c.V0)) >> 15);
				c.V1 = c.V0 + c.A2;
				c.V0 = ps.ReadU16(c.V1);
				if (c.V0 == 0u)
				{
					c.V0 = c.A0 + 1u;
				}
				else
				{
					c.V0 = c.A0 + 1u;
					c.V0 = ps.ReadU16(c.V1);
					// Adding 65535 and keeping the low 16 bits subtracts one, so 5 becomes 65540
					// and is stored as 4. Zero entries take the other branch, so a counter never
					// wraps to 65535.
					c.V0 = c.V0 + c.A1;
					ps.WriteU16(c.V1, (ushort)(c.V0));
					c.V0 = c.A0 + 1u;
				}
				c.A0 = c.V0;
				c.V0 = c.V0 << 16;
				c.V0 = (uint)(((int)(c.V0)) >> 16);
				// The loop continues while the sign-extended index is below 32, so it covers
				// indices 0 to 31.
				c.V0 = (uint)(((int)(c.V0)) < 32 ? 1 : 0);
				if (c.V0 == 0u) break;
				c.V0 = c.A0 << 16;
			}
			c.V0 = c.A0 << 16;
			c.V1 = 2148073472u;
			c.V1 = c.V1 + 29712u;
			c.V0 = ps.ReadU32(c.V1);
			// A zero countdown is left as it is, because V0-1 is computed but never stored. A
			// nonzero one is decremented and written back.
			if (c.V0 == 0u)
			{
				c.V0 = c.V0 - 1u;
			}
			else
			{
				c.V0 = c.V0 - 1u;
				if (c.V0 != 0u)
				{
					ps.WriteU32(c.V1, c.V0);
				}
				else
				{
					ps.WriteU32(c.V1, c.V0);
					c.A0 = 2148073472u;
					// When the countdown reaches zero, the word stored 4 bytes after it becomes A0
					// for the indirect call through the pointer loaded next.
					c.A0 = ps.ReadU32(c.A0 + 29716u);
					c.V0 = 2147745792u;
					c.V0 = ps.ReadU32(c.V0 - 14412u);
					c.RA = 2149343324;
					Dispatcher.Call(c, m, c.V0);
				}
			}
			c.S1 = 2147942400u;
			c.S1 = c.S1 + 25304u;
			c.V0 = 2148007936u;
			c.V0 = c.V0 - 4136u;
			// This is a signed comparison of the start address against the end bound. If the start
			// is not below the bound, no record is visited.
			c.V0 = (uint)(((int)(c.S1)) < ((int)(c.V0)) ? 1 : 0);
			if (c.V0 == 0u)
			{
				// S0 points 72 bytes into the current record. S1 keeps the record base, and both
				// advance by 188 per record.
				c.S0 = c.S1 + 72u;
			}
			else
			{
				c.S0 = c.S1 + 72u;
				while (true)
				{
					Interrupts.Poll(c, m);
					// A zero function pointer skips the record. A zero halfword at S0-28 bypasses
					// every flag test and goes straight to the call.
					c.V0 = ps.ReadU32(c.S0 - 32u);
					if (c.V0 != 0u)
					{
						c.V0 = ps.ReadU16(c.S0 - 28u);
						if (c.V0 != 0u)
						{
							c.A1 = ps.ReadU32(c.S0 - 20u);
							// A1 holds the record flags. With the sign bit clear, the window tests
							// are skipped and only bit 25 is checked at CheckScreenLimit.
							if ((int)(c.A1) >= 0)
							{
								c.V0 = 33554432u;
							}
							else
							{
								c.V0 = 33554432u;
								c.V0 = 1073741824u;
								// With bit 30 set, the narrow window applies: x+64 masked to 16
								// bits must be below 385, and y+64 below 353. An x of 0xFFC0 gives
								// 0 and passes, while an x of 321 gives 385 and fails.
								c.V0 = c.A1 & c.V0;
								c.A0 = ps.ReadU16(c.S0 - 70u);
								c.V1 = ps.ReadU16(c.S0 - 66u);
								if (c.V0 == 0u)
								{
									c.V0 = c.A0 + 64u;
								}
								else
								{
									c.V0 = c.A0 + 64u;
									c.V0 = c.V0 & 65535u;
									c.V0 = (uint)(((int)(c.V0)) < 385 ? 1 : 0);
									if (c.V0 == 0u)
									{
										c.V0 = c.V1 + 64u;
										goto Despawn;
									}
									c.V0 = c.V1 + 64u;
									c.V0 = c.V0 & 65535u;
									c.V0 = (uint)(((int)(c.V0)) < 353 ? 1 : 0);
									if (c.V0 != 0u)
									{
										c.V0 = 33554432u;
										goto CheckScreenLimit;
									}
									c.V0 = 33554432u;
									goto Despawn;
								}
								// With bit 30 clear, the wider window applies: x+128 must be below
								// 513 and y+128 below 481. Failing either test despawns the
								// record.
								c.V0 = c.A0 + 128u;
								c.V0 = c.V0 & 65535u;
								c.V0 = (uint)(((int)(c.V0)) < 513 ? 1 : 0);
								if (c.V0 == 0u)
								{
									c.V0 = c.V1 + 128u;
									goto Despawn;
								}
								c.V0 = c.V1 + 128u;
								c.V0 = c.V0 & 65535u;
								c.V0 = (uint)(((int)(c.V0)) < 481 ? 1 : 0);
								if (c.V0 == 0u)
								{
									c.V0 = 33554432u;
									goto Despawn;
								}
								c.V0 = 33554432u;
							}
							CheckScreenLimit:
							c.V0 = c.A1 & c.V0;
							if (c.V0 == 0u)
							{
								c.V0 = c.A1 & 15u;
								goto Animate;
							}
							c.V0 = c.A1 & 15u;
							c.V0 = ps.ReadU16(c.S0 - 66u);
							c.A0 = 2147942400u;
							c.A0 = ps.ReadU16(c.A0 + 12434u);
							c.V1 = 2147942400u;
							c.V1 = ps.ReadU16(c.V1 + 12456u);
							c.V0 = c.V0 + c.A0;
							c.V1 = c.V1 << 8;
							c.V1 = c.V1 + 128u;
							c.V0 = c.V0 << 16;
							c.V0 = (uint)(((int)(c.V0)) >> 16);
							c.V1 = c.V1 << 16;
							c.V1 = (uint)(((int)(c.V1)) >> 16);
							c.V1 = (uint)(((int)(c.V1)) < ((int)(c.V0)) ? 1 : 0);
							if (c.V1 == 0u)
							{
								c.V0 = c.A1 & 15u;
								goto Animate;
							}
							c.V0 = c.A1 & 15u;
							Despawn:
							c.A0 = c.S1;
							c.RA = 2149343580;
							Dispatcher.Call(c, m, 2149356448u);
							c.S1 = c.S1 + 188u;
							goto LoopTest;
							Animate:
							if (c.V0 == 0u)
							{
								c.V1 = c.A1 & 1u;
							}
							else
							{
								c.V1 = c.A1 & 1u;
								c.V0 = ps.ReadU8(c.S0 + 1u);
								c.V0 = c.V0 << 1;
								c.V0 = c.V0 | c.V1;
								c.V0 = c.V0 << 1;
								c.V1 = ps.ReadU32(c.S0 - 20u);
								c.At = 2149056512u;
								c.At = c.At + c.V0;
								c.V0 = ps.ReadU16(c.At + 4208u);
								c.V1 = c.V1 - 1u;
								ps.WriteU32(c.S0 - 20u, c.V1);
								c.V1 = c.V1 & 15u;
								if (c.V1 != 0u)
								{
									ps.WriteU16(c.S0 - 50u, (ushort)(c.V0));
								}
								else
								{
									ps.WriteU16(c.S0 - 50u, (ushort)(c.V0));
									// When the nibble reaches zero, the halfword at S0+34
									// overrides the frame just stored and is then cleared.
									c.V0 = ps.ReadU16(c.S0 + 34u);
									ps.WriteU16(c.S0 + 34u, (ushort)(0u));
									ps.WriteU16(c.S0 - 50u, (ushort)(c.V0));
								}
							}
							c.V0 = 536870912u;
							// A record with bit 29 set and bit 28 clear must pass the narrow
							// window. Otherwise its call is skipped this pass, but it is not
							// despawned.
							c.V0 = c.A1 & c.V0;
							if (c.V0 == 0u)
							{
								c.V0 = 268435456u;
							}
							else
							{
								c.V0 = 268435456u;
								c.V0 = c.A1 & c.V0;
								if (c.V0 == 0u)
								{
									c.V0 = ps.ReadU16(c.S0 - 70u);
									c.V0 = c.V0 + 64u;
									c.V0 = c.V0 & 65535u;
									c.V0 = (uint)(((int)(c.V0)) < 385 ? 1 : 0);
									if (c.V0 == 0u)
										goto NextEntity;
									c.V0 = ps.ReadU16(c.S0 - 66u);
									c.V0 = c.V0 + 64u;
									c.V0 = c.V0 & 65535u;
									c.V0 = (uint)(((int)(c.V0)) < 353 ? 1 : 0);
									if (c.V0 == 0u)
										goto NextEntity;
								}
							}
							// A nonzero sign-extended halfword at S0+16 is decremented. The call
							// is then skipped unless bit 20 is set.
							c.V0 = (uint)((short)ps.ReadU16(c.S0 + 16u));
							if (c.V0 == 0u)
							{
								c.V1 = c.V0;
							}
							else
							{
								c.V1 = c.V0;
								c.V0 = c.V1 - 1u;
								ps.WriteU16(c.S0 + 16u, (ushort)(c.V0));
								c.V0 = 1048576u;
								c.V0 = c.A1 & c.V0;
								if (c.V0 == 0u)
									goto NextEntity;
							}
							c.V0 = 2148073472u;
							// When this global word is nonzero, a record with neither bit 8 nor
							// bit 13 (mask 8448) runs only if bit 9 is set and the low two bits of
							// another global are zero.
							c.V0 = ps.ReadU32(c.V0 + 29692u);
							if (c.V0 == 0u)
							{
								c.V0 = c.A1 & 8448u;
							}
							else
							{
								c.V0 = c.A1 & 8448u;
								if (c.V0 != 0u)
								{
									c.V0 = c.A1 & 512u;
								}
								else
								{
									c.V0 = c.A1 & 512u;
									if (c.V0 == 0u)
										goto NextEntity;
									c.V0 = 2147745792u;
									c.V0 = ps.ReadU32(c.V0 - 14140u);
									c.V0 = c.V0 & 3u;
									if (c.V0 != 0u)
										goto NextEntity;
								}
							}
						}
						c.V0 = ps.ReadU32(c.S0 - 32u);
						c.At = 2147942400u;
						// The current record base is stored in a global and also passed in A0.
						// After the call, the halfword at S0-4 and the byte at S0 are cleared.
						ps.WriteU32(c.At - 15432u, c.S1);
						c.A0 = c.S1;
						c.RA = 2149343868;
						Dispatcher.Call(c, m, c.V0);
						ps.WriteU16(c.S0 - 4u, (ushort)(0u));
						ps.WriteU8(c.S0, (byte)(0u));
					}
					NextEntity:
					c.S1 = c.S1 + 188u;
					LoopTest:
					c.V0 = 2148007936u;
					c.V0 = c.V0 - 4136u;
					c.V0 = (uint)(((int)(c.S1)) < ((int)(c.V0)) ? 1 : 0);
					if (c.V0 == 0u) break;
					c.S0 = c.S0 + 188u;
				}
				c.S0 = c.S0 + 188u;
			}
			c.RA = ps.ReadU32(c.SP + 32u);
			c.S1 = ps.ReadU32(c.SP + 28u);
			c.S0 = ps.ReadU32(c.SP + 24u);
			c.SP = c.SP + 40u;
		}

		[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UpdateStageEntities_dai(CpuContext c, IMemory m)
		{
			var ps = (PSMemory)m;
			// Uses a 32-byte frame that saves RA, S2, S1 and S0. S2 holds the base of the same
			// halfword table that Update_dai_Impl indexes.
			c.SP = c.SP - 32;
			ps.WriteU32(c.SP + (uint)(20), c.S1);
			c.S1 = 2147942400u;
			c.S1 = c.S1 + 25304u;
			c.V0 = 2148007936u;
			c.V0 = c.V0 - 4136u;
			c.V0 = (uint)(((int)(c.S1)) < ((int)(c.V0)) ? 1 : 0);
			ps.WriteU32(c.SP + (uint)(28), c.RA);
			ps.WriteU32(c.SP + (uint)(24), c.S2);
			if (c.V0 == 0u)
			{
				ps.WriteU32(c.SP + (uint)(16), c.S0);
			}
			else
			{
				ps.WriteU32(c.SP + (uint)(16), c.S0);
				c.S2 = 2149056512u;
				c.S2 = c.S2 + 4208u;
				c.S0 = c.S1 + 72u;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V0 = ps.ReadU32(c.S0 - 32u);
					if (c.V0 != 0u)
					{
						c.V0 = ps.ReadU16(c.S0 - 28u);
						if (c.V0 == 0u)
						{
							c.V0 = 65536u;
						}
						else
						{
							c.V0 = 65536u;
							c.V1 = ps.ReadU32(c.S0 - 20u);
							c.V0 = c.V1 & c.V0;
							// Here a record without bit 16 in its flags is skipped entirely,
							// rather than called without animation.
							if (c.V0 == 0u)
							{
								c.V0 = c.V1 & 15u;
								goto NextEntity;
							}
							c.V0 = c.V1 & 15u;
							if (c.V0 != 0u)
							{
								c.V0 = ps.ReadU8(c.S0 + 1u);
								// Bit 0 of the index comes from the halfword at S0-20. The rest of
								// the computation matches the table lookup in Update_dai_Impl.
								c.V1 = ps.ReadU16(c.S0 - 20u);
								c.V0 = c.V0 << 1;
								c.V1 = c.V1 & 1u;
								c.V0 = c.V0 | c.V1;
								c.V0 = c.V0 << 1;
								c.V0 = c.V0 + c.S2;
								c.V1 = ps.ReadU32(c.S0 - 20u);
								c.V0 = ps.ReadU16(c.V0);
								c.V1 = c.V1 - 1u;
								ps.WriteU32(c.S0 - 20u, c.V1);
								c.V1 = c.V1 & 15u;
								if (c.V1 != 0u)
								{
									ps.WriteU16(c.S0 - 50u, (ushort)(c.V0));
								}
								else
								{
									ps.WriteU16(c.S0 - 50u, (ushort)(c.V0));
									c.V0 = ps.ReadU16(c.S0 + 34u);
									ps.WriteU16(c.S0 + 34u, (ushort)(0u));
									ps.WriteU16(c.S0 - 50u, (ushort)(c.V0));
								}
							}
						}
						c.V0 = ps.ReadU32(c.S0 - 32u);
						c.At = 2147942400u;
						ps.WriteU32(c.At - 15432u, c.S1);
						c.A0 = c.S1;
						c.RA = 2149344128;
						Dispatcher.Call(c, m, c.V0);
						ps.WriteU16(c.S0 - 4u, (ushort)(0u));
						ps.WriteU8(c.S0, (byte)(0u));
					}
					NextEntity:
					c.S1 = c.S1 + 188u;
					c.V0 = 2148007936u;
					c.V0 = c.V0 - 4136u;
					c.V0 = (uint)(((int)(c.S1)) < ((int)(c.V0)) ? 1 : 0);
					if (c.V0 == 0u) break;
					c.S0 = c.S0 + 188u;
				}
				c.S0 = c.S0 + 188u;
			}
			c.RA = ps.ReadU32(c.SP + 28u);
			c.S2 = ps.ReadU32(c.SP + 24u);
			c.S1 = ps.ReadU32(c.SP + 20u);
			c.S0 = ps.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
		[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void HitDetection_dai(CpuContext c, IMemory m)
		{
			// The implementation runs only when PreHook.Run returns true.
			if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
			HitDetection_dai_Impl(c, m);
		}
	}
}
