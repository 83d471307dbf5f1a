/*
 * Moves a 16-bit coordinate according to the results of an indirect probe routine, and keeps a
 * shared flags word up to date. func_8015E484 handles coordinates below 48 or of 177 and above: it
 * probes four points around each candidate value, steps the value in units of 8, then fine-tunes
 * it by 1 per pass while the probes report a hit. RicCheckFloor scans four 36-byte sensor records,
 * through RicCheckFloorSensor and then RicCheckFloorEdge. When a sensor lands, it adds record and
 * probe offsets to the same coordinate and ORs bits into the flags word. Both paths call the
 * routine whose address is stored in memory, passing x in A0, y in A1, a result pointer in A2 and
 * 0 in A3. They also share the word at the 13284 offset: func_8015E484 clears it on a hit, and
 * RicCheckFloor tests it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
	/// <summary>
	/// Recompiled functions for SoTN_ric
	/// </summary>
	public static partial class SoTN_ric
	{
		/// <summary>
		/// Recompiled function at 0x8015E484
		/// </summary>
		/// <param name="c">CPU context</param>
		/// <param name="m">Memory</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_8015E484(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;

			// Reserves a 64-byte frame. RA, FP and S0–S7 are saved at offsets 24–60, and the
			// epilogue reads them back from the same slots, so both lists must change together.
			c.SP = c.SP - 64u;
			a.WriteU32(c.SP + 40u, c.S4);
			// A1 points at the flags word and A0 at the coordinate halfword. FP keeps the
			// coordinate's entry value so it can be written back if no candidate is accepted.
			c.A1 = 2147942400u;
			c.A1 = c.A1 + 12064u;
			c.A0 = 2147942400u;
			c.A0 = c.A0 + 13278u;
			a.WriteU32(c.SP + 60u, c.RA);
			a.WriteU32(c.SP + 56u, c.FP);
			a.WriteU32(c.SP + 52u, c.S7);
			a.WriteU32(c.SP + 48u, c.S6);
			a.WriteU32(c.SP + 44u, c.S5);
			a.WriteU32(c.SP + 36u, c.S3);
			a.WriteU32(c.SP + 32u, c.S2);
			a.WriteU32(c.SP + 28u, c.S1);
			a.WriteU32(c.SP + 24u, c.S0);
			c.V0 = a.ReadU32(c.A1);
			c.FP = a.ReadU16(c.A0);
			c.V0 = c.V0 & 1u;
			// S4 becomes 1 after any probe hit. From then on, the first pass without a hit ends
			// the search and keeps the adjusted value.
			c.S4 = 0u;
			// Nothing changes when bit 0 of the flags word is set, when the signed halfword at the
			// 22870 offset is nonzero, or when the halfword at the 12184 offset equals 1.
			if (c.V0 == 0u)
			{
				c.V0 = 2148990976u;
				c.V0 = (uint)(short)a.ReadU16(c.V0 + 22870u);
				bool busy = c.V0 != 0u;
				c.V0 = 1u;
				if (!busy)
				{
					c.V1 = 2147942400u;
					c.V1 = a.ReadU16(c.V1 + 12184u);
					bool same = c.V1 == c.V0;
					// Shifting left 16 and then arithmetically right 16 sign-extends the halfword,
					// so 0xFFF0 compares as -16. Values from 48 through 176 fall into neither
					// branch and are left alone.
					c.V0 = c.FP << 16;
					if (!same)
					{
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
						bool low = c.V0 != 0u;
						c.V0 = c.FP - 16u;
						if (low)
						{
							// The search starts 16 below the entry value and climbs by 8. With
							// entry value 40, it probes 24, 32 and 40; reaching 48 ends the loop,
							// and 40 is written back.
							a.WriteU16(c.A0, (ushort)c.V0);
							c.S7 = c.A0 - 4u;
							// A1 - 812 is the second of the four 36-byte records that the probes
							// fill starting at the 11216 offset. The three tests below therefore
							// check records 1–3, not record 0.
							c.S6 = c.A1 - 812u;
							c.S3 = 1u;
							c.S5 = c.A0;
							c.S1 = 0u;
							bool restore = true;
							while (true)
							{
								ZalriVel.Runtime.Interrupts.Poll(c, m);
								c.S2 = 0u;
								c.S0 = 0u;
								// Each pass adds the next 4-byte pair of table halfwords to the
								// halfwords 4 bytes before the coordinate and at the coordinate.
								// It sign-extends both sums and calls the routine with the next
								// record as its result pointer.
								do
								{
									ZalriVel.Runtime.Interrupts.Poll(c, m);
									c.A2 = 2147942400u;
									c.A2 = c.A2 + 11216u;
									c.A2 = c.S2 + c.A2;
									c.A3 = 0u;
									c.S2 = c.S2 + 36u;
									c.At = 2148859904u;
									c.At = c.At + c.S0;
									c.V0 = a.ReadU16(c.At + 17908u);
									c.At = 2148859904u;
									c.At = c.At + c.S0;
									c.V1 = a.ReadU16(c.At + 17910u);
									c.S0 = c.S0 + 4u;
									c.S1 = c.S1 + 1u;
									c.A0 = a.ReadU16(c.S7);
									c.A1 = a.ReadU16(c.S7 + 4u);
									c.A0 = c.A0 + c.V0;
									c.A0 = c.A0 << 16;
									c.A0 = (uint)((int)c.A0 >> 16);
									c.A1 = c.A1 + c.V1;
									c.A1 = c.A1 << 16;
									c.V0 = 2147745792u;
									c.V0 = a.ReadU32(c.V0 - 14404u);
									c.A1 = (uint)((int)c.A1 >> 16);
									// RA is loaded with the return address before Dispatcher.Call,
									// as a jump-and-link would set it.
									c.RA = 2148918672u;
									Dispatcher.Call(c, m, c.V0);
									c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
								} while (c.V0 != 0u);
								// A hit is any of records 1–3 with bit 0 set and bit 7 clear (mask
								// 129 keeps only those two bits).
								c.V0 = a.ReadU32(c.S6);
								c.V0 = c.V0 & 129u;
								c.S1 = 0u;
								bool hit = c.V0 == c.S3;
								if (!hit)
								{
									c.V0 = a.ReadU32(c.S6 + 36u);
									c.V0 = c.V0 & 129u;
									hit = c.V0 == c.S3;
								}
								if (!hit)
								{
									c.V0 = a.ReadU32(c.S6 + 72u);
									c.V0 = c.V0 & 129u;
									hit = c.V0 == c.S3;
								}
								if (hit)
								{
									// A hit lowers the coordinate by 1, clears the word at the
									// 13284 offset and repeats the probes. The value keeps
									// dropping one unit per pass until no record matches.
									c.V0 = 2147942400u;
									c.V0 = a.ReadU16(c.V0 + 13278u);
									c.At = 2147942400u;
									a.WriteU32(c.At + 13284u, 0u);
									c.V0 = c.V0 - 1u;
									c.At = 2147942400u;
									a.WriteU16(c.At + 13278u, (ushort)c.V0);
									c.S4 = 1u;
									continue;
								}
								// After a hit, the first pass without a hit keeps the current
								// value and skips the restore.
								if (c.S4 != 0u)
								{
									restore = false;
									break;
								}
								// With no hit yet, the value is raised by 8 and probed again, as
								// long as it stays below 48 as a signed value.
								c.V0 = a.ReadU16(c.S5);
								c.V0 = c.V0 + 8u;
								a.WriteU16(c.S5, (ushort)c.V0);
								c.V0 = c.V0 << 16;
								c.V0 = (uint)((int)c.V0 >> 16);
								c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
								if (c.V0 == 0u)
								{
									break;
								}
								c.S1 = 0u;
							}
							// Reached only when the value ran out of range without a hit. The
							// coordinate gets its entry value back.
							if (restore)
							{
								c.S1 = 0u;
								a.WriteU16(c.S5, (ushort)c.FP);
							}
						}
						else
						{
							// This branch mirrors the first. Entry value 180 is written as 212 and
							// probed at 212, 204, 196, 188 and 180. Stepping to 172 drops below
							// 177, so 180 is restored.
							c.V0 = (uint)(short)a.ReadU16(c.A0);
							c.V1 = c.V0;
							c.V0 = (uint)((int)c.V0 < 177 ? 1 : 0);
							bool inside = c.V0 != 0u;
							c.V0 = c.V1 + 32u;
							if (!inside)
							{
								a.WriteU16(c.A0, (ushort)c.V0);
								c.S7 = c.A0 - 4u;
								c.S6 = 2147942400u;
								// This branch uses the four records starting at the 11360 offset
								// and the table pairs at the 17892 offset. S6 again names the
								// second record, and a hit means bit 0 set and bit 6 clear (mask
								// 65).
								c.S6 = c.S6 + 11396u;
								c.S5 = 1u;
								c.S3 = c.A0;
								c.S1 = 0u;
								bool restore = true;
								while (true)
								{
									ZalriVel.Runtime.Interrupts.Poll(c, m);
									c.S2 = 0u;
									c.S0 = 0u;
									do
									{
										ZalriVel.Runtime.Interrupts.Poll(c, m);
										c.A2 = 2147942400u;
										c.A2 = c.A2 + 11360u;
										c.A2 = c.S2 + c.A2;
										c.A3 = 0u;
										c.S2 = c.S2 + 36u;
										c.At = 2148859904u;
										c.At = c.At + c.S0;
										c.V0 = a.ReadU16(c.At + 17892u);
										c.At = 2148859904u;
										c.At = c.At + c.S0;
										c.V1 = a.ReadU16(c.At + 17894u);
										c.S0 = c.S0 + 4u;
										c.S1 = c.S1 + 1u;
										c.A0 = a.ReadU16(c.S7);
										c.A1 = a.ReadU16(c.S7 + 4u);
										c.A0 = c.A0 + c.V0;
										c.A0 = c.A0 << 16;
										c.A0 = (uint)((int)c.A0 >> 16);
										c.A1 = c.A1 + c.V1;
										c.A1 = c.A1 << 16;
										c.V0 = 2147745792u;
										c.V0 = a.ReadU32(c.V0 - 14404u);
										c.A1 = (uint)((int)c.A1 >> 16);
										c.RA = 2148918992u;
										Dispatcher.Call(c, m, c.V0);
										c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
									} while (c.V0 != 0u);
									c.V0 = a.ReadU32(c.S6);
									c.V0 = c.V0 & 65u;
									c.S1 = 0u;
									bool hit = c.V0 == c.S5;
									if (!hit)
									{
										c.V0 = a.ReadU32(c.S6 + 36u);
										c.V0 = c.V0 & 65u;
										hit = c.V0 == c.S5;
									}
									if (!hit)
									{
										c.V0 = a.ReadU32(c.S6 + 72u);
										c.V0 = c.V0 & 65u;
										hit = c.V0 == c.S5;
									}
									if (hit)
									{
										// Each hit raises the coordinate by 1 and clears the word
										// at the 13284 offset before probing again.
										c.V0 = 2147942400u;
										c.V0 = a.ReadU16(c.V0 + 13278u);
										c.At = 2147942400u;
										a.WriteU32(c.At + 13284u, 0u);
										c.V0 = c.V0 + 1u;
										c.At = 2147942400u;
										a.WriteU16(c.At + 13278u, (ushort)c.V0);
										c.S4 = 1u;
										continue;
									}
									// Unlike the lower branch, the first pass without a hit takes
									// back the last increment before keeping the value.
									if (c.S4 != 0u)
									{
										c.V0 = a.ReadU16(c.S3);
										c.V0 = c.V0 - 1u;
										a.WriteU16(c.S3, (ushort)c.V0);
										restore = false;
										break;
									}
									// With no hit yet, the value drops by 8. The search continues
									// while it stays at 177 or more.
									c.V0 = a.ReadU16(c.S3);
									c.V0 = c.V0 - 8u;
									a.WriteU16(c.S3, (ushort)c.V0);
									c.V0 = c.V0 << 16;
									c.V0 = (uint)((int)c.V0 >> 16);
									c.V0 = (uint)((int)c.V0 < 177 ? 1 : 0);
									if (c.V0 != 0u)
									{
										break;
									}
									c.S1 = 0u;
								}
								if (restore)
								{
									c.S1 = 0u;
									a.WriteU16(c.S3, (ushort)c.FP);
								}
							}
						}
					}
				}
			}

			// Restores the saved registers from the same slots the prologue used, then releases
			// the 64-byte frame.
			c.RA = a.ReadU32(c.SP + 60u);
			c.FP = a.ReadU32(c.SP + 56u);
			c.S7 = a.ReadU32(c.SP + 52u);
			c.S6 = a.ReadU32(c.SP + 48u);
			c.S5 = a.ReadU32(c.SP + 44u);
			c.S4 = a.ReadU32(c.SP + 40u);
			c.S3 = a.ReadU32(c.SP + 36u);
			c.S2 = a.ReadU32(c.SP + 32u);
			c.S1 = a.ReadU32(c.SP + 28u);
			c.S0 = a.ReadU32(c.SP + 24u);
			c.SP = c.SP + 64u;
		}

		/// <summary>
		/// Recompiled function RicGetPlayerSensor
		/// </summary>
		/// <param name="c">CPU context</param>
		/// <param name="m">Memory</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RicGetPlayerSensor(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;

			// Fills four 32-bit fields of the structure at A0 from sign-extended table halfwords.
			// The field at +24 gets 1 subtracted and the field at +32 gets 1 added, so a halfword
			// of 0xFFF8 stores -9 at +24.
			c.V0 = 2148859904u;
			c.V0 = (uint)(short)a.ReadU16(c.V0 + 17924u);
			a.WriteU32(c.A0 + 20u, c.V0);
			c.V0 = 2148859904u;
			c.V0 = (uint)(short)a.ReadU16(c.V0 + 17926u);
			a.WriteU32(c.A0 + 28u, c.V0);
			c.V0 = 2148859904u;
			c.V0 = (uint)(short)a.ReadU16(c.V0 + 17914u);
			c.V0 = c.V0 - 1u;
			a.WriteU32(c.A0 + 24u, c.V0);
			c.V0 = 2148859904u;
			c.V0 = (uint)(short)a.ReadU16(c.V0 + 17898u);
			c.V0 = c.V0 + 1u;
			a.WriteU32(c.A0 + 32u, c.V0);
		}

		/// <summary>
		/// Recompiled function RicCheckFloor
		/// </summary>
		/// <param name="c">CPU context</param>
		/// <param name="m">Memory</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RicCheckFloor(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;

			// V0 is loaded before the prologue and tested by RicCheckFloorBody. S2 and S5 start at
			// 0, S6 holds the coordinate's address and FP the flags word's address; the helpers
			// read and write all four.
			c.V0 = 2148073472u;
			c.V0 = a.ReadU32(c.V0 + 29720u);
			// SP+16 is the probe routine's result buffer, and its halfword at SP+40 is read back
			// as a correction. SP+72 holds T0 across calls, and the saved registers sit from
			// offset 80.
			c.SP = c.SP - 120u;
			a.WriteU32(c.SP + 100u, c.S5);
			c.S5 = 0u;
			a.WriteU32(c.SP + 88u, c.S2);
			c.S2 = 0u;
			a.WriteU32(c.SP + 104u, c.S6);
			c.S6 = 2147942400u;
			c.S6 = c.S6 + 13278u;
			a.WriteU32(c.SP + 112u, c.FP);
			c.FP = 2147942400u;
			c.FP = c.FP + 12064u;
			a.WriteU32(c.SP + 116u, c.RA);
			a.WriteU32(c.SP + 108u, c.S7);
			a.WriteU32(c.SP + 96u, c.S4);
			a.WriteU32(c.SP + 92u, c.S3);
			a.WriteU32(c.SP + 84u, c.S1);
			a.WriteU32(c.SP + 80u, c.S0);

			// The helpers share state only through registers and this frame, so they must run
			// between the prologue and the epilogue.
			RicCheckFloorBody(c, m, a);

			c.RA = a.ReadU32(c.SP + 116u);
			c.FP = a.ReadU32(c.SP + 112u);
			c.S7 = a.ReadU32(c.SP + 108u);
			c.S6 = a.ReadU32(c.SP + 104u);
			c.S5 = a.ReadU32(c.SP + 100u);
			c.S4 = a.ReadU32(c.SP + 96u);
			c.S3 = a.ReadU32(c.SP + 92u);
			c.S2 = a.ReadU32(c.SP + 88u);
			c.S1 = a.ReadU32(c.SP + 84u);
			c.S0 = a.ReadU32(c.SP + 80u);
			c.SP = c.SP + 120u;
		}

		private static void RicCheckFloorBody(CpuContext c, IMemory m, PSMemory a)
		{
			// A nonzero V0 sets the flags word to exactly 1, clearing every other bit, and skips
			// all probing.
			if (c.V0 != 0u)
			{
				c.V0 = 1u;
				a.WriteU32(c.FP, c.V0);
				return;
			}
			// Sensor 0 is scanned only when the word at the 13284 offset is zero and bit 0 of the
			// word at the 12068 offset is set; it then gets an extra 4 through S5. Otherwise the
			// scan starts at sensor 1.
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 + 13284u);
			bool startAtZero = false;
			if (c.V0 == 0u)
			{
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 + 12068u);
				c.V0 = c.V0 & 1u;
				if (c.V0 != 0u)
				{
					c.S5 = 4u;
					startAtZero = true;
				}
			}
			if (!startAtZero)
			{
				c.S2 = 1u;
			}

			c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
			bool scan = c.V0 != 0u;
			// S3 = S2 × 36 (built as (S2×8 + S2) × 4) and S4 = S2 × 4 give the offsets of the
			// current record and table pair; S2 = 1 gives 36 and 4. T0 stays 1 and serves as a
			// comparison value.
			c.V0 = c.S2 << 3;
			if (scan)
			{
				c.S7 = 2147942400u;
				c.S7 = c.S7 + 13284u;
				c.T0 = 1u;
				c.V0 = c.V0 + c.S2;
				c.S3 = c.V0 << 2;
				c.S4 = c.S2 << 2;
				do
				{
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					// The first sensor that lands ends RicCheckFloor, skipping the edge checks.
					if (RicCheckFloorSensor(c, m, a))
					{
						return;
					}
					c.S3 = c.S3 + 36u;
					c.S4 = c.S4 + 4u;
					c.S2 = c.S2 + 1u;
					c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
					// Clearing S5 after the first pass limits the extra 4 to the first sensor
					// scanned.
					c.S5 = 0u;
				} while (c.V0 != 0u);
			}

			c.S1 = 2147942400u;
			c.S1 = c.S1 + 11252u;
			c.V1 = a.ReadU32(c.S1);
			c.V0 = c.V1 & 4u;
			// Bit 2 of record 1 sets flag bits 0 and 4. It adds 1 to the coordinate only when the
			// low two bits of the word at the -13928 offset are zero, and then returns. Bit 3 sets
			// flag bit 7 and carries on.
			bool pushed = c.V0 != 0u;
			c.V0 = c.V1 & 8u;
			if (pushed)
			{
				c.V0 = a.ReadU32(c.FP);
				c.V1 = 2147745792u;
				c.V1 = a.ReadU32(c.V1 - 13928u);
				c.V0 = c.V0 | 17u;
				c.V1 = c.V1 & 3u;
				a.WriteU32(c.FP, c.V0);
				if (c.V1 == 0u)
				{
					c.V0 = a.ReadU16(c.S6);
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.S6, (ushort)c.V0);
				}
				return;
			}

			if (c.V0 != 0u)
			{
				c.V0 = a.ReadU32(c.FP);
				c.V0 = c.V0 | 128u;
				a.WriteU32(c.FP, c.V0);
			}
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 + 13284u);
			c.A2 = c.SP + 16u;
			// A negative word at the 13284 offset ends the function before any further probes.
			if ((int)c.V0 < 0)
			{
				return;
			}
			// This extra probe uses the first table pair, with y raised by 10. Any result with bit
			// 0 or bit 15 set (mask 32769) ends the function.
			c.S0 = 2148859904u;
			c.S0 = c.S0 + 17908u;
			c.A3 = 0u;
			c.A0 = 2147942400u;
			c.A0 = a.ReadU16(c.A0 + 13274u);
			c.V0 = a.ReadU16(c.S0);
			c.A1 = a.ReadU16(c.S6);
			c.A0 = c.A0 + c.V0;
			c.A0 = c.A0 << 16;
			c.V0 = 2148859904u;
			c.V0 = a.ReadU16(c.V0 + 17910u);
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A1 = c.A1 + c.V0;
			c.A1 = c.A1 + 10u;
			c.A1 = c.A1 << 16;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 14404u);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 2148920388u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = a.ReadU32(c.SP + 16u);
			c.V0 = c.V0 & 32769u;
			c.S2 = 2u;
			if (c.V0 != 0u)
			{
				return;
			}
			// These are the edge checks for sensors 2 and 3. S5 stays on record 3 for both passes,
			// while S1 walks record offsets 72 then 108. S3 and S4 point at the x and y halfwords
			// of table pairs 2 and 3.
			c.S5 = c.S1 + 72u;
			c.S1 = 72u;
			c.S4 = c.S0 + 10u;
			c.S3 = c.S0 + 8u;
			do
			{
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				if (RicCheckFloorEdge(c, m, a))
				{
					return;
				}
				c.S4 = c.S4 + 4u;
				c.S2 = c.S2 + 1u;
				c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
				c.S3 = c.S3 + 4u;
			} while (c.V0 != 0u);
		}

		private static bool RicCheckFloorSensor(CpuContext c, IMemory m, PSMemory a)
		{
			c.At = 2147942400u;
			c.At = c.At + c.S3;
			c.A0 = a.ReadU32(c.At + 11216u);
			c.V0 = c.A0 & 128u;
			// A record with bit 7 set is skipped. When bit 1 is clear and the word at S7 is
			// negative, the sensor proceeds only if the halfword 32 bytes past S7 equals 26 and
			// record bit 15 is set.
			bool skip = c.V0 != 0u;
			c.V0 = c.A0 & 2u;
			if (skip)
			{
				return false;
			}
			c.S1 = c.S3;
			if (c.V0 == 0u)
			{
				c.V0 = a.ReadU32(c.S7);
				bool below = (int)c.V0 < 0;
				c.V0 = 26u;
				if (below)
				{
					c.V1 = a.ReadU16(c.S7 + 32u);
					bool otherStep = c.V1 != c.V0;
					c.V0 = c.A0 & 32768u;
					if (otherStep || c.V0 == 0u)
					{
						return false;
					}
				}
			}

			c.At = 2147942400u;
			c.At = c.At + c.S1;
			c.V0 = a.ReadU32(c.At + 11216u);
			// S0 keeps record bits 0, 11 and 15 (mask 34817). The probe runs when S0 is exactly 1
			// or bit 11 is set; otherwise V0 is 32769 and control goes straight to the
			// direct-match test.
			c.S0 = c.V0 & 34817u;
			c.A2 = c.SP + 16u;
			bool probe = true;
			if (c.S0 != c.T0)
			{
				c.V0 = c.V0 & 2048u;
				probe = c.V0 != 0u;
				c.V0 = 32769u;
			}
			if (probe)
			{
				c.A3 = 0u;
				c.A0 = 2147942400u;
				// Probe point: x is the halfword at the 13274 offset plus the table x; y is the
				// coordinate plus the table y, minus 1, plus the record's halfword at +24.
				c.A0 = a.ReadU16(c.A0 + 13274u);
				c.At = 2148859904u;
				c.At = c.At + c.S4;
				c.V0 = a.ReadU16(c.At + 17908u);
				c.A1 = a.ReadU16(c.S6);
				c.A0 = c.A0 + c.V0;
				c.A0 = c.A0 << 16;
				c.At = 2148859904u;
				c.At = c.At + c.S4;
				c.V0 = a.ReadU16(c.At + 17910u);
				c.A0 = (uint)((int)c.A0 >> 16);
				c.A1 = c.A1 + c.V0;
				c.At = 2147942400u;
				c.At = c.At + c.S1;
				c.V0 = a.ReadU16(c.At + 11240u);
				c.A1 = c.A1 - 1u;
				// T0 is written to SP+72 and read back after the call, because the called routine
				// may overwrite it.
				a.WriteU32(c.SP + 72u, c.T0);
				c.A1 = c.A1 + c.V0;
				c.A1 = c.A1 << 16;
				c.V0 = 2147745792u;
				c.V0 = a.ReadU32(c.V0 - 14404u);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 2148919700u;
				Dispatcher.Call(c, m, c.V0);
				c.A0 = a.ReadU32(c.SP + 16u);
				c.T0 = a.ReadU32(c.SP + 72u);
				c.V0 = c.A0 & 1u;
				// A result with bit 0 clear lands the sensor. An exact record word of 1 still
				// fails when the word at S7 is negative and the halfword 32 bytes past S7 is not
				// 26.
				bool clear = c.V0 == 0u;
				c.V0 = 32769u;
				if (clear)
				{
					c.At = 2147942400u;
					c.At = c.At + c.S1;
					c.V0 = a.ReadU32(c.At + 11216u);
					bool same = c.V0 == c.T0;
					c.V0 = c.S0 & 2048u;
					if (same)
					{
						c.V0 = a.ReadU32(c.S7);
						bool below = (int)c.V0 < 0;
						c.V0 = c.S0 & 2048u;
						if (below)
						{
							c.V1 = a.ReadU16(c.S7 + 32u);
							c.V0 = 26u;
							bool otherStep = c.V1 != c.V0;
							c.V0 = c.S0 & 2048u;
							if (otherStep)
							{
								return false;
							}
						}
					}
					// The landing amount is S5 plus the record halfword at +8 when S0 bit 11 is
					// set, or at +24 otherwise. For example, S5 = 4 with a +24 halfword of 3 moves
					// the coordinate by 7; flag bit 0 is also set.
					if (c.V0 != 0u)
					{
						c.At = 2147942400u;
						c.At = c.At + c.S3;
						c.V0 = a.ReadU16(c.At + 11224u);
					}
					else
					{
						c.At = 2147942400u;
						c.At = c.At + c.S3;
						c.V0 = a.ReadU16(c.At + 11240u);
					}
					c.V1 = a.ReadU16(c.S6);
					c.V0 = c.S5 + c.V0;
					c.V1 = c.V1 + c.V0;
					a.WriteU16(c.S6, (ushort)c.V1);
					c.V0 = a.ReadU32(c.FP);
					c.V0 = c.V0 | 1u;
					a.WriteU32(c.FP, c.V0);
					return true;
				}
				// Result bits 0 and 15 set with bit 1 clear: sensors 0 and 1 land. Flags gain the
				// result's bits 12–14 plus 32769, and the coordinate moves by record +8, plus the
				// SP+40 halfword, plus S5 − 1.
				c.A1 = c.A0 & 32771u;
				if (c.A1 == c.V0)
				{
					c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
					bool low = c.V0 != 0u;
					c.V0 = 2u;
					if (low)
					{
						c.V0 = c.A0 & 28672u;
						c.V1 = a.ReadU32(c.FP);
						c.V0 = c.V0 + c.A1;
						c.V0 = c.V0 | c.V1;
						a.WriteU32(c.FP, c.V0);
						c.At = 2147942400u;
						c.At = c.At + c.S3;
						c.V1 = a.ReadU16(c.At + 11224u);
						c.V0 = a.ReadU16(c.SP + 40u);
						c.A0 = c.S5 - 1u;
						c.V1 = c.V1 + c.V0;
						c.V0 = a.ReadU16(c.S6);
						c.V1 = c.V1 + c.A0;
						c.V0 = c.V0 + c.V1;
						a.WriteU16(c.S6, (ushort)c.V0);
						return true;
					}
					// Sensors 2 and 3 do not land here. Sensor 2 (when result bit 14 is clear) or
					// sensor 3 (when it is set) stores the result as its record word and copies
					// record +8 to +16.
					if (c.S2 == c.V0)
					{
						c.V0 = c.A0 & 49153u;
						if (c.V0 == c.A1)
						{
							c.V0 = 2147942400u;
							c.V0 = a.ReadU32(c.V0 + 11296u);
							c.At = 2147942400u;
							a.WriteU32(c.At + 11288u, c.A0);
							c.At = 2147942400u;
							a.WriteU32(c.At + 11304u, c.V0);
						}
					}
					c.V0 = 3u;
					if (c.S2 == c.V0)
					{
						c.V1 = c.A0 & 49153u;
						c.V0 = 49153u;
						if (c.V1 == c.V0)
						{
							c.V0 = 2147942400u;
							c.V0 = a.ReadU32(c.V0 + 11332u);
							c.At = 2147942400u;
							a.WriteU32(c.At + 11324u, c.A0);
							c.At = 2147942400u;
							a.WriteU32(c.At + 11340u, c.V0);
						}
					}
					c.V0 = 32769u;
				}
			}

			// V0 is 32769 on every path reaching here. A match therefore needs S0 to have bits 0
			// and 15 set with bit 11 clear, which happens only when the probe was skipped. Sensors
			// 0 and 1 then take record bits 0 and 12–15 and the +24 halfword directly.
			bool match = c.S0 == c.V0;
			c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
			if (match)
			{
				c.V1 = c.S2 << 3;
				if (c.V0 != 0u)
				{
					c.V1 = c.V1 + c.S2;
					c.V1 = c.V1 << 2;
					c.At = 2147942400u;
					c.At = c.At + c.V1;
					c.V0 = a.ReadU32(c.At + 11216u);
					c.A0 = a.ReadU32(c.FP);
					c.V0 = c.V0 & 61441u;
					c.V0 = c.V0 | c.A0;
					a.WriteU32(c.FP, c.V0);
					c.At = 2147942400u;
					c.At = c.At + c.V1;
					c.V0 = a.ReadU16(c.At + 11240u);
					c.V1 = a.ReadU16(c.S6);
					c.V0 = c.S5 + c.V0;
					c.V1 = c.V1 + c.V0;
					a.WriteU16(c.S6, (ushort)c.V1);
					return true;
				}
			}
			return false;
		}

		private static bool RicCheckFloorEdge(CpuContext c, IMemory m, PSMemory a)
		{
			// When both record 3 and record 2 have bit 15 set, the edge checks stop (true is
			// returned) without touching the coordinate or the flags.
			c.V0 = a.ReadU32(c.S5);
			c.V0 = c.V0 & 32768u;
			if (c.V0 != 0u)
			{
				c.V0 = a.ReadU32(c.S5 - 36u);
				c.V0 = c.V0 & 32768u;
				if (c.V0 != 0u)
				{
					return true;
				}
			}
			c.At = 2147942400u;
			c.At = c.At + c.S1;
			c.S0 = a.ReadU32(c.At + 11216u);
			// From here S7 holds the bits to OR in on success: record bits 12–14 plus bits 0 and
			// 15. It no longer holds the address used by the sensor scan.
			c.V0 = c.S0 & 28672u;
			c.S7 = c.V0 | 32769u;
			c.V0 = c.S0 & 32768u;
			bool solid = c.V0 != 0u;
			c.V0 = 2u;
			// Records without bit 15 are skipped. S1 moves on by 36 before every false return, so
			// the next pass reads the next record.
			if (!solid)
			{
				c.S1 = c.S1 + 36u;
				return false;
			}
			// Sensor 2 expects record bit 14 set and sensor 3 expects it clear. The x shift comes
			// from record 2 at +4 or record 3 at +12. V1 becomes 8 plus or 8 minus that halfword,
			// for the fallback test.
			c.A0 = 0u;
			if (c.S2 == c.V0)
			{
				c.A0 = 16384u;
				c.V0 = (uint)(short)a.ReadU16(c.S5 - 32u);
				c.A1 = a.ReadU16(c.S5 - 32u);
				c.V1 = c.V0 + 8u;
			}
			else
			{
				c.V0 = 8u;
				c.V1 = (uint)(short)a.ReadU16(c.S5 + 12u);
				c.A1 = a.ReadU16(c.S5 + 12u);
				c.V1 = c.V0 - c.V1;
			}
			c.V0 = c.S0 & 16384u;
			c.A2 = c.SP + 16u;
			// When bit 14 matches, the probe point is shifted by that halfword in x. Success adds
			// the SP+40 halfword to the coordinate and ORs S7 into the flags.
			if (c.V0 == c.A0)
			{
				c.A0 = 2147942400u;
				c.A0 = a.ReadU16(c.A0 + 13274u);
				c.V0 = a.ReadU16(c.S3);
				c.A3 = 0u;
				c.A0 = c.A0 + c.V0;
				c.A0 = c.A1 + c.A0;
				c.A0 = c.A0 << 16;
				c.A1 = a.ReadU16(c.S6);
				c.V0 = a.ReadU16(c.S4);
				c.A0 = (uint)((int)c.A0 >> 16);
				c.A1 = c.A1 + c.V0;
				c.A1 = c.A1 << 16;
				c.V0 = 2147745792u;
				c.V0 = a.ReadU32(c.V0 - 14404u);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 2148920624u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = a.ReadU32(c.SP + 16u);
				c.V0 = c.V0 & 1u;
				c.S1 = c.S1 + 36u;
				if (c.V0 == 0u)
				{
					return false;
				}
				c.V0 = a.ReadU16(c.S6);
				c.A0 = a.ReadU16(c.SP + 40u);
				c.V1 = a.ReadU32(c.FP);
				c.V0 = c.V0 + c.A0;
				c.V1 = c.S7 | c.V1;
				a.WriteU16(c.S6, (ushort)c.V0);
				a.WriteU32(c.FP, c.V1);
				return true;
			}

			// On a bit 14 mismatch, a second probe runs only if V1 is positive and record bit 0 is
			// set, adding the record's +16 halfword to y. Sensor 3 with a halfword of 5 gives V1 =
			// 3 and probes; a halfword of 8 or more does not.
			bool ahead = (int)c.V1 > 0;
			c.V0 = c.S0 & 1u;
			if (ahead)
			{
				c.A2 = c.SP + 16u;
				if (c.V0 != 0u)
				{
					c.A3 = 0u;
					c.A0 = 2147942400u;
					c.A0 = a.ReadU16(c.A0 + 13274u);
					c.V0 = a.ReadU16(c.S3);
					c.At = 2147942400u;
					c.At = c.At + c.S1;
					c.V1 = a.ReadU16(c.At + 11232u);
					c.A0 = c.A0 + c.V0;
					c.A0 = c.A1 + c.A0;
					c.A0 = c.A0 << 16;
					c.A1 = a.ReadU16(c.S6);
					c.V0 = a.ReadU16(c.S4);
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A1 = c.A1 + c.V0;
					c.A1 = c.A1 + c.V1;
					c.A1 = c.A1 << 16;
					c.V0 = 2147745792u;
					c.V0 = a.ReadU32(c.V0 - 14404u);
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 2148920776u;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = a.ReadU32(c.SP + 16u);
					c.V0 = c.V0 & 1u;
					if (c.V0 != 0u)
					{
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.A0 = a.ReadU16(c.SP + 40u);
						c.At = 2147942400u;
						c.At = c.At + c.S1;
						c.V0 = a.ReadU16(c.At + 11232u);
						c.V1 = a.ReadU32(c.FP);
						c.A0 = c.A0 + c.V0;
						c.V0 = a.ReadU16(c.S6);
						c.V1 = c.S7 | c.V1;
						c.V0 = c.V0 + c.A0;
						a.WriteU16(c.S6, (ushort)c.V0);
						a.WriteU32(c.FP, c.V1);
						return true;
					}
				}
			}
			// Every unsuccessful path moves S1 to the next record before returning false.
			c.S1 = c.S1 + 36u;
			return false;
		}

	}
}
