/*
 * Per-frame update routines for one entity, passed in S2 (the third routine copies it there from
 * A0), that emulate MIPS code over a register context c and memory m. Arguments go in A0–A3,
 * results come back in V0, and S0–S4 and RA are restored from a stack frame on return. The
 * entity's word at +0x64 is an index into a table of 52-byte records at 0x80086FEC, and each
 * record's first word links to the next one. BO6_RicEntityCrashReboundStoneExplosion runs a state
 * machine on halfword +0x2C: it sets up 16 records, grows a ring radius, ramps two brightness
 * values and then destroys the entity. The other three routines steer up to four chained records
 * toward one point and make a second chain trail them.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
	public static partial class SoTN_bo6
	{
		/// <summary>
		/// Expects SP to point at a 0x20-byte frame that already holds S0, S1, S2 and RA at
		/// +0x10..+0x1C, and restores and releases that frame before it returns. Halfword +0x90
		/// goes up by one on each call and down by one for each record retired in the loop below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801C8974(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			// The counter is compared as a signed 16-bit value after the increment. For example, 4
			// becomes 5 and the entity is destroyed before anything moves, while 0x8000 and above
			// read as negative and count as below 5.
			c.V0 = mem.ReadU16(c.S2 + 0x90);
			c.V0 = c.V0 + 1;
			mem.WriteU16(c.S2 + 0x90, (ushort)(c.V0 & 0xFFFF));
			c.V0 = c.V0 << 0x10;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
			if (c.V0 == 0)
			{
				c.A0 = c.S2;
				c.RA = 0x801C89A0;
				DestroyEntity_bo6(c, m);
			}
			else
			{
				// If halfword +0x8E is zero, nothing is moved or copied and the method goes
				// straight to the frame restore.
				c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x8E);
				if (c.V0 == 0)
				{
					c.S1 = 0;
				}
				else
				{
					c.S1 = 0;
					// The record address is index*52 + 0x80086FEC, built as ((v*2+v)*4+v)*4 = 52v.
					// For example, index 2 gives 0x80086FEC + 0x68 = 0x80087054.
					c.V0 = mem.ReadU32(c.S2 + 0x64);
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 2;
					c.V0 = 0x80080000;
					c.V0 = c.V0 + 0x6FEC;
					c.S0 = c.V1 + c.V0;

					// Visits exactly four records by following each record's first word.
					// Interrupts are polled on every pass.
					do
					{
						Interrupts.Poll(c, m);
						// A zero signed halfword at +0x24 marks the record inactive, so it is
						// skipped but still counted toward the four.
						c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x24);
						if (c.V0 == 0)
						{
							c.V1 = 0x800000;
						}
						else
						{
							// Saves the current screen position (+8, +0xA) into +0x14/+0x16, then
							// takes the new one from the integer halves (+0x2A, +0x2E) of the
							// 32-bit fixed-point coordinates at +0x28 (x) and +0x2C (y).
							c.V1 = 0x800000;
							c.A0 = mem.ReadU32(c.S0 + 0x2C);
							c.A2 = mem.ReadU16(c.S0 + 0x8);
							c.A3 = mem.ReadU16(c.S0 + 0xA);
							c.T0 = mem.ReadU16(c.S0 + 0x2A);
							c.A1 = mem.ReadU32(c.S0 + 0x28);
							c.V0 = mem.ReadU16(c.S0 + 0x2E);
							c.A1 = c.V1 - c.A1;
							mem.WriteU16(c.S0 + 0x14, (ushort)(c.A2 & 0xFFFF));
							mem.WriteU16(c.S0 + 0x16, (ushort)(c.A3 & 0xFFFF));
							mem.WriteU16(c.S0 + 0x8, (ushort)(c.T0 & 0xFFFF));
							mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0 & 0xFFFF));
							c.RA = 0x801C8A20;
							// ratan2 gets y in A0 and (0x800000 - x) in A1. With velocity set
							// below to cos(heading) and -sin(heading), turning toward this angle
							// moves the record toward x = 0x800000, y = 0.
							SoTN_main.ratan2(c, m);
							c.V1 = mem.ReadU32(c.S0 + 0x20);
							c.V0 = c.V0 & 0xFFF;
							// The difference between the heading at +0x20 and the 12-bit target is
							// wrapped into -0x800..0x800 so the turn takes the short way. For
							// example, heading 0x100 and target 0xF00 give -0xE00, which becomes
							// 0x200.
							c.V1 = c.V1 - c.V0;
							if ((int)c.V1 >= 0)
							{
								c.V0 = c.V1;
							}
							else
							{
								c.V0 = c.V1;
								c.V0 = 0u - c.V0;
							}
							c.V0 = (uint)((int)c.V0 < 0x801 ? 1 : 0);
							if (c.V0 == 0)
							{
								if ((int)c.V1 < 0)
									c.V1 = c.V1 + 0x1000;
								else
									c.V1 = c.V1 - 0x1000;
							}
							// Limits the turn to at most 0x80 per call in either direction. The
							// compare result computed first in the negative branch is overwritten
							// before it is used.
							if ((int)c.V1 < 0)
							{
								c.V0 = (uint)((int)c.V1 < 0x81 ? 1 : 0);
								c.V0 = (uint)((int)c.V1 < -0x80 ? 1 : 0);
								if (c.V0 != 0)
									c.V1 = 0xFFFFFF80;
							}
							else
							{
								c.V0 = (uint)((int)c.V1 < 0x81 ? 1 : 0);
								if (c.V0 == 0)
									c.V1 = 0x80;
							}

							// The new heading is (old - clamped difference) masked to 0..0xFFF. In
							// the example above, 0x100 - 0x80 = 0x80.
							c.A0 = mem.ReadU32(c.S0 + 0x20);
							c.A0 = c.A0 - c.V1;
							c.A0 = c.A0 & 0xFFF;
							mem.WriteU32(c.S0 + 0x20, c.A0);
							c.RA = 0x801C8A98;
							// rcos and rsin results are shifted left by 8 into the x and y
							// velocities at +0x18 and +0x1C. The y velocity is negated, so a
							// positive sine moves the record toward smaller y.
							SoTN_main.rcos(c, m); // Call rcos
							c.A0 = mem.ReadU32(c.S0 + 0x20);
							c.V0 = c.V0 << 8;
							mem.WriteU32(c.S0 + 0x18, c.V0);
							c.RA = 0x801C8AA8;
							SoTN_main.rsin(c, m); // Call rsin
							c.A0 = c.S2;
							c.V0 = c.V0 << 8;
							c.V0 = 0u - c.V0;
							// Adds each velocity to its 32-bit coordinate. This runs after the
							// positions were sampled, so the screen position lags the coordinates
							// by one call.
							c.V1 = mem.ReadU32(c.S0 + 0x28);
							c.A1 = mem.ReadU32(c.S0 + 0x18);
							c.A2 = 0;
							mem.WriteU32(c.S0 + 0x1C, c.V0);
							c.V0 = mem.ReadU32(c.S0 + 0x2C);
							c.V1 = c.V1 + c.A1;
							mem.WriteU32(c.S0 + 0x28, c.V1);
							c.V1 = mem.ReadU32(c.S0 + 0x1C);
							c.A1 = mem.ReadU16(c.S0 + 0x2A);
							c.V0 = c.V0 + c.V1;
							mem.WriteU32(c.S0 + 0x2C, c.V0);
							// Copies the record's new integer x and y into the entity's halfwords
							// +2 and +6 before calling the routine at 0x801BBDC0 with A0 = entity,
							// A1 = 0x45, A2 = 0.
							mem.WriteU16(c.S2 + 0x2, (ushort)(c.A1 & 0xFFFF));
							c.V0 = mem.ReadU16(c.S0 + 0x2E);
							c.A1 = 0x45;
							mem.WriteU16(c.S2 + 0x6, (ushort)(c.V0 & 0xFFFF));
							c.RA = 0x801C8AF4;
							Dispatcher.Call(c, m, 0x801BBDC0);
							c.V0 = mem.ReadU32(c.S0 + 0x2C);
							// Once y at +0x2C turns negative, the record is retired: its active
							// flag is cleared, bit 0x8 is set in +0x32, and the entity counter at
							// +0x90 is decremented.
							if ((int)c.V0 < 0)
							{
								c.V0 = mem.ReadU16(c.S0 + 0x32);
								mem.WriteU16(c.S0 + 0x24, (ushort)(0 & 0xFFFF));
								c.V0 = c.V0 | 8;
								mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
								c.V0 = mem.ReadU16(c.S2 + 0x90);
								c.V0 = c.V0 - 1;
								mem.WriteU16(c.S2 + 0x90, (ushort)(c.V0 & 0xFFFF));
							}
						}

						// The link is followed even for inactive records, so the walk always
						// advances.
						c.S0 = mem.ReadU32(c.S0);
						c.S1 = c.S1 + 1;
						c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
					}
					while (c.V0 != 0);

					// Runs 16 times in lockstep over two chains: the one whose head is the pointer
					// stored at entity +0x7C, and the record chain from the same table base.
					c.S1 = 0;
					c.V0 = mem.ReadU32(c.S2 + 0x64);
					c.S0 = mem.ReadU32(c.S2 + 0x7C);
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 2;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 2;
					c.V0 = 0x80080000;
					c.V0 = c.V0 + 0x6FEC;
					c.A0 = c.V1 + c.V0;

					do
					{
						Interrupts.Poll(c, m);
						c.V0 = mem.ReadU16(c.S0 + 0x8);
						c.V1 = mem.ReadU16(c.S0 + 0xA);
						mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
						mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1 & 0xFFFF));
						// Each node of the first chain keeps its old position in +0x14/+0x16 and
						// takes the previous position saved in the matching record, so it trails
						// that record by one step.
						c.V0 = mem.ReadU16(c.A0 + 0x14);
						mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
						c.V0 = mem.ReadU16(c.A0 + 0x16);
						c.S1 = c.S1 + 1;
						mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0 & 0xFFFF));
						c.V0 = (uint)((int)c.S1 < 0x10 ? 1 : 0);
						c.S0 = mem.ReadU32(c.S0);
						c.A0 = mem.ReadU32(c.A0);
					}
					while (c.V0 != 0);
				}
			}

			// Restores the callee-saved registers and RA from the caller's 0x20-byte frame and
			// pops it.
			c.RA = mem.ReadU32(c.SP + 0x1C);
			c.S2 = mem.ReadU32(c.SP + 0x18);
			c.S1 = mem.ReadU32(c.SP + 0x14);
			c.S0 = mem.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x20;
			return;
		}

		// func_801C8998
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801C8998(CpuContext c, IMemory m)
		{
			// Performs only the destroy step of func_801C8974 for the entity in S2, then restores
			// and pops the same 0x20-byte frame.
			var mem = (PSMemory)m;
			c.A0 = c.S2;
			c.RA = 0x801C89A0;
			DestroyEntity_bo6(c, m);
			c.RA = mem.ReadU32(c.SP + 0x1C);
			c.S2 = mem.ReadU32(c.SP + 0x18);
			c.S1 = mem.ReadU32(c.SP + 0x14);
			c.S0 = mem.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x20;
			return;
		}

		// func_801C89A8
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801C89A8(CpuContext c, IMemory m)
		{
			// Matches the body of func_801C8974 after its counter check: it neither increments
			// +0x90 nor tests it against 5, and it needs the same prepared 0x20-byte frame.
			var mem = (PSMemory)m;
			c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x8E);
			if (c.V0 == 0)
			{
				c.S1 = 0;
			}
			else
			{
				c.S1 = 0;
				c.V0 = mem.ReadU32(c.S2 + 0x64);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V0 = 0x80080000;
				c.V0 = c.V0 + 0x6FEC;
				c.S0 = c.V1 + c.V0;

				do
				{
					Interrupts.Poll(c, m);
					c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x24);
					if (c.V0 == 0)
					{
						c.V1 = 0x800000;
					}
					else
					{
						c.V1 = 0x800000;
						c.A0 = mem.ReadU32(c.S0 + 0x2C);
						c.A2 = mem.ReadU16(c.S0 + 0x8);
						c.A3 = mem.ReadU16(c.S0 + 0xA);
						c.T0 = mem.ReadU16(c.S0 + 0x2A);
						c.A1 = mem.ReadU32(c.S0 + 0x28);
						c.V0 = mem.ReadU16(c.S0 + 0x2E);
						c.A1 = c.V1 - c.A1;
						mem.WriteU16(c.S0 + 0x14, (ushort)(c.A2 & 0xFFFF));
						mem.WriteU16(c.S0 + 0x16, (ushort)(c.A3 & 0xFFFF));
						mem.WriteU16(c.S0 + 0x8, (ushort)(c.T0 & 0xFFFF));
						mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0 & 0xFFFF));
						c.RA = 0x801C8A20;
						SoTN_main.ratan2(c, m);
						c.V1 = mem.ReadU32(c.S0 + 0x20);
						c.V0 = c.V0 & 0xFFF;
						c.V1 = c.V1 - c.V0;
						if ((int)c.V1 >= 0)
						{
							c.V0 = c.V1;
						}
						else
						{
							c.V0 = c.V1;
							c.V0 = 0u - c.V0;
						}
						c.V0 = (uint)((int)c.V0 < 0x801 ? 1 : 0);
						if (c.V0 == 0)
						{
							if ((int)c.V1 < 0)
								c.V1 = c.V1 + 0x1000;
							else
								c.V1 = c.V1 - 0x1000;
						}
						if ((int)c.V1 < 0)
						{
							c.V0 = (uint)((int)c.V1 < 0x81 ? 1 : 0);
							c.V0 = (uint)((int)c.V1 < -0x80 ? 1 : 0);
							if (c.V0 != 0)
								c.V1 = 0xFFFFFF80;
						}
						else
						{
							c.V0 = (uint)((int)c.V1 < 0x81 ? 1 : 0);
							if (c.V0 == 0)
								c.V1 = 0x80;
						}

						c.A0 = mem.ReadU32(c.S0 + 0x20);
						c.A0 = c.A0 - c.V1;
						c.A0 = c.A0 & 0xFFF;
						mem.WriteU32(c.S0 + 0x20, c.A0);
						c.RA = 0x801C8A98;
						SoTN_main.rcos(c, m); // Call rcos
						c.A0 = mem.ReadU32(c.S0 + 0x20);
						c.V0 = c.V0 << 8;
						mem.WriteU32(c.S0 + 0x18, c.V0);
						c.RA = 0x801C8AA8;
						SoTN_main.rsin(c, m); // Call rsin
						c.A0 = c.S2;
						c.V0 = c.V0 << 8;
						c.V0 = 0u - c.V0;
						c.V1 = mem.ReadU32(c.S0 + 0x28);
						c.A1 = mem.ReadU32(c.S0 + 0x18);
						c.A2 = 0;
						mem.WriteU32(c.S0 + 0x1C, c.V0);
						c.V0 = mem.ReadU32(c.S0 + 0x2C);
						c.V1 = c.V1 + c.A1;
						mem.WriteU32(c.S0 + 0x28, c.V1);
						c.V1 = mem.ReadU32(c.S0 + 0x1C);
						c.A1 = mem.ReadU16(c.S0 + 0x2A);
						c.V0 = c.V0 + c.V1;
						mem.WriteU32(c.S0 + 0x2C, c.V0);
						mem.WriteU16(c.S2 + 0x2, (ushort)(c.A1 & 0xFFFF));
						c.V0 = mem.ReadU16(c.S0 + 0x2E);
						c.A1 = 0x45;
						mem.WriteU16(c.S2 + 0x6, (ushort)(c.V0 & 0xFFFF));
						c.RA = 0x801C8AF4;
						Dispatcher.Call(c, m, 0x801BBDC0);
						c.V0 = mem.ReadU32(c.S0 + 0x2C);
						if ((int)c.V0 < 0)
						{
							c.V0 = mem.ReadU16(c.S0 + 0x32);
							mem.WriteU16(c.S0 + 0x24, (ushort)(0 & 0xFFFF));
							c.V0 = c.V0 | 8;
							mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
							c.V0 = mem.ReadU16(c.S2 + 0x90);
							c.V0 = c.V0 - 1;
							mem.WriteU16(c.S2 + 0x90, (ushort)(c.V0 & 0xFFFF));
						}
					}

					c.S0 = mem.ReadU32(c.S0);
					c.S1 = c.S1 + 1;
					c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
				}
				while (c.V0 != 0);

				c.S1 = 0;
				c.V0 = mem.ReadU32(c.S2 + 0x64);
				c.S0 = mem.ReadU32(c.S2 + 0x7C);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V0 = 0x80080000;
				c.V0 = c.V0 + 0x6FEC;
				c.A0 = c.V1 + c.V0;

				do
				{
					Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16(c.S0 + 0x8);
					c.V1 = mem.ReadU16(c.S0 + 0xA);
					mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
					mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1 & 0xFFFF));
					c.V0 = mem.ReadU16(c.A0 + 0x14);
					mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
					c.V0 = mem.ReadU16(c.A0 + 0x16);
					c.S1 = c.S1 + 1;
					mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0 & 0xFFFF));
					c.V0 = (uint)((int)c.S1 < 0x10 ? 1 : 0);
					c.S0 = mem.ReadU32(c.S0);
					c.A0 = mem.ReadU32(c.A0);
				}
				while (c.V0 != 0);
			}

			c.RA = mem.ReadU32(c.SP + 0x1C);
			c.S2 = mem.ReadU32(c.SP + 0x18);
			c.S1 = mem.ReadU32(c.SP + 0x14);
			c.S0 = mem.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x20;
			return;
		}

		/// <summary>
		/// Uses a 40-byte frame of its own. States at +0x2C: 0 sets up records, 1 grows the radius,
		/// 2 times the fade-out, 3 destroys the entity and 4 only runs the shared update. Any state
		/// of 5 or more skips the table and also runs only the shared update.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void BO6_RicEntityCrashReboundStoneExplosion(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			c.SP = c.SP - 40;
			mem.WriteU32(c.SP + 24, c.S2);
			c.S2 = c.A0;
			mem.WriteU32(c.SP + 36, c.RA);
			mem.WriteU32(c.SP + 32, c.S4);
			mem.WriteU32(c.SP + 28, c.S3);
			mem.WriteU32(c.SP + 20, c.S1);
			mem.WriteU32(c.SP + 16, c.S0);
			c.V1 = mem.ReadU16(c.S2 + 0x2C);
			// The compare is unsigned on a zero-extended halfword, so only states 0 to 4 index the
			// jump table.
			c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
			bool destroy = false;
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
			}
			else
			{
				c.V0 = c.V1 << 2;
				// The table entry sits at 0x801A6F68 + state*4. The case labels are the addresses
				// that entries may hold.
				c.At = 0x801A0000;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU32(c.At + 0x6F68);
				uint jumpTarget_BO6_RicEntityCrashReboundStoneExplosion_1 = c.V0;
				switch (jumpTarget_BO6_RicEntityCrashReboundStoneExplosion_1)
				{
					case 0x801C8C08u:
						c.A0 = 0x3;
						// Calls the function pointer stored at 0x8003C7B8 with A0 = 3 and A1 =
						// 0x10, and keeps the sign-extended 16-bit result as the table index.
						c.V0 = 0x80040000;
						c.V0 = mem.ReadU32(c.V0 - 0x3848);
						c.A1 = 0x10;
						c.RA = 0x801C8C20;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = c.V0 << 0x10;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V1 = 0xFFFFFFFF;
						// A result of -1 is still stored at +0x64, but the entity is then
						// destroyed instead of set up.
						if (c.V0 == c.V1)
						{
							mem.WriteU32(c.S2 + 0x64, c.V0);
							destroy = true;
							break;
						}
						mem.WriteU32(c.S2 + 0x64, c.V0);
						c.S3 = 0;
						c.A2 = 0xC2;
						c.A1 = 0x435;
						c.A0 = 0x80;
						c.V1 = mem.ReadU32(c.S2 + 0x64);
						c.V0 = 0x10800000;
						mem.WriteU32(c.S2 + 0x34, c.V0);
						c.V0 = c.V1 << 1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 2;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 2;
						c.V1 = 0x80080000;
						c.V1 = c.V1 + 0x6FEC;
						c.S1 = c.V0 + c.V1;
						c.S3 = c.S3 + 1;

						// S3 counts from 1 to 16 inclusive, so exactly 16 chained records are
						// written. Each gets the constants 0xC2 and 0x435 plus the point (0x80, 0)
						// in both +8/+0xA and +0x14/+0x16.
						while (true)
						{
							Interrupts.Poll(c, m);
							c.V0 = (uint)((int)c.S3 < 0x10 ? 1 : 0);
							mem.WriteU16(c.S1 + 0x26, (ushort)(c.A2 & 0xFFFF));
							mem.WriteU16(c.S1 + 0x32, (ushort)(c.A1 & 0xFFFF));
							mem.WriteU16(c.S1 + 0x14, (ushort)(c.A0 & 0xFFFF));
							mem.WriteU16(c.S1 + 0x8, (ushort)(c.A0 & 0xFFFF));
							mem.WriteU16(c.S1 + 0x16, 0x0);
							mem.WriteU16(c.S1 + 0xA, 0x0);
							c.S1 = mem.ReadU32(c.S1);
							if (c.V0 == 0)
								break;
							c.S3 = c.S3 + 1;
						}

						c.S3 = c.S3 + 1;
						// Brightness values +0x7C = 0x40 and +0x7E = 0 get per-call steps of 0x10
						// and 8. The radius at +0x84 starts at 0, and the state then advances to
						// 1.
						c.V0 = 0x40;
						mem.WriteU16(c.S2 + 0x7C, (ushort)(c.V0 & 0xFFFF));
						c.V0 = 0x10;
						mem.WriteU16(c.S2 + 0x80, (ushort)(c.V0 & 0xFFFF));
						c.V0 = mem.ReadU16(c.S2 + 0x2C);
						c.V1 = 0x8;
						mem.WriteU16(c.S2 + 0x7E, 0x0);
						mem.WriteU16(c.S2 + 0x84, 0x0);
						mem.WriteU16(c.S2 + 0x82, (ushort)(c.V1 & 0xFFFF));
						c.V0 = c.V0 + 1;
						mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
						break;

					// The radius grows by 0x20 per call while it stays at or below 0x120. From 0
					// that gives ten calls at 0x20..0x120, and the eleventh call, at 0x140, moves
					// on.
					case 0x801C8CC0u:
						c.V0 = mem.ReadU16(c.S2 + 0x84);
						c.V0 = c.V0 + 0x20;
						mem.WriteU16(c.S2 + 0x84, (ushort)(c.V0 & 0xFFFF));
						c.V0 = c.V0 << 0x10;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (uint)((int)c.V0 < 0x121 ? 1 : 0);
						if (c.V0 != 0)
						{
							c.V0 = 0x800000;
							break;
						}
						// On leaving state 1, both words at entity +0 and +4 are set to 0x800000
						// and bytes +0x46/+0x47 to 0x80. Because the state is then 2, the ring
						// coordinates below keep the last 0x120 radius.
						c.V0 = 0x800000;
						mem.WriteU32(c.S2 + 0x0, c.V0);
						mem.WriteU32(c.S2 + 0x4, c.V0);
						c.V0 = mem.ReadU16(c.S2 + 0x2C);
						c.V1 = 0x80;
						mem.WriteU8(c.S2 + 0x46, (byte)(c.V1 & 0xFF));
						mem.WriteU8(c.S2 + 0x47, (byte)(c.V1 & 0xFF));
						c.V0 = c.V0 + 1;
						mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
						break;

					// The signed call count at +0x86 drives the fade. On call 5, the +0x7C step
					// becomes -24 (0xFFE8).
					case 0x801C8D00u:
						c.V0 = mem.ReadU16(c.S2 + 0x86);
						c.V0 = c.V0 + 1;
						mem.WriteU16(c.S2 + 0x86, (ushort)(c.V0 & 0xFFFF));
						c.V0 = c.V0 << 0x10;
						c.V1 = (uint)((int)c.V0 >> 16);
						c.V0 = 0x5;
						if (c.V1 == c.V0)
						{
							c.V0 = (uint)((int)c.V1 < 0xF ? 1 : 0);
							c.V0 = 0xFFFFFFE8;
							mem.WriteU16(c.S2 + 0x80, (ushort)(c.V0 & 0xFFFF));
							break;
						}
						// Calls 6 to 14 do nothing here. From call 15 on, the +0x7E step also
						// becomes -24 and the state advances to 3.
						c.V0 = (uint)((int)c.V1 < 0xF ? 1 : 0);
						if (c.V0 != 0)
						{
							c.V1 = 0xFFFFFFE8;
							break;
						}
						c.V1 = 0xFFFFFFE8;
						c.V0 = mem.ReadU16(c.S2 + 0x2C);
						mem.WriteU16(c.S2 + 0x82, (ushort)(c.V1 & 0xFFFF));
						c.V0 = c.V0 + 1;
						mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
						break;

					// Destroy is deferred to after the switch, so the shared update is skipped for
					// this entity.
					case 0x801C8D4Cu:
						destroy = true;
						break;

					case 0x801C8D5Cu:
						break;

					// For any other table entry, control goes to that address through the
					// dispatcher and this method returns at once.
					default:
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
						return;
				}
			}

			if (destroy)
			{
				c.A0 = c.S2;
				c.RA = 0x801C8D54;
				DestroyEntity_bo6(c, m);
			}
			else
			{
				// Adds the step to +0x7C and clamps the result to 0..0xFF, zeroing the step at
				// either bound. For example, 0xF0 + 0x10 = 0x100 becomes 0xFF with step 0.
				c.V0 = mem.ReadU16(c.S2 + 0x7C);
				c.V1 = mem.ReadU16(c.S2 + 0x80);
				c.V0 = c.V0 + c.V1;
				mem.WriteU16(c.S2 + 0x7C, (ushort)(c.V0 & 0xFFFF));
				c.V0 = c.V0 << 0x10;
				c.V1 = (uint)((int)c.V0 >> 16);
				c.V0 = (uint)((int)c.V1 < 0x100 ? 1 : 0);
				if (c.V0 != 0)
				{
					c.V0 = 0xFF;
					if ((int)c.V1 < 0)
					{
						mem.WriteU16(c.S2 + 0x80, 0x0);
						mem.WriteU16(c.S2 + 0x7C, 0x0);
					}
				}
				else
				{
					c.V0 = 0xFF;
					mem.WriteU16(c.S2 + 0x7C, (ushort)(c.V0 & 0xFFFF));
					mem.WriteU16(c.S2 + 0x80, 0x0);
				}

				// +0x7E is handled the same way, except that falling below 0 also advances the
				// state. The -24 step set in state 2 therefore ends that state.
				c.V0 = mem.ReadU16(c.S2 + 0x7E);
				c.V1 = mem.ReadU16(c.S2 + 0x82);
				c.V0 = c.V0 + c.V1;
				mem.WriteU16(c.S2 + 0x7E, (ushort)(c.V0 & 0xFFFF));
				c.V0 = c.V0 << 0x10;
				c.V1 = (uint)((int)c.V0 >> 16);
				c.V0 = (uint)((int)c.V1 < 0x100 ? 1 : 0);
				if (c.V0 != 0)
				{
					c.V0 = 0xFF;
					if ((int)c.V1 >= 0)
					{
						c.S3 = 0;
					}
					else
					{
						c.S3 = 0;
						c.V0 = mem.ReadU16(c.S2 + 0x2C);
						mem.WriteU16(c.S2 + 0x82, 0x0);
						mem.WriteU16(c.S2 + 0x7E, 0x0);
						c.V0 = c.V0 + 1;
						mem.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
						c.S3 = 0;
					}
				}
				else
				{
					c.V0 = 0xFF;
					mem.WriteU16(c.S2 + 0x7E, (ushort)(c.V0 & 0xFFFF));
					mem.WriteU16(c.S2 + 0x82, 0x0);
					c.S3 = 0;
				}

				// S4 starts at 0x80 and S3 at 0, so segment n later uses the angles n*0x80 and
				// (n+1)*0x80. Sixteen segments span 0x800, half of the 0x1000 turn.
				c.V0 = mem.ReadU32(c.S2 + 0x64);
				c.S4 = 0x80;
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V0 = 0x80080000;
				c.V0 = c.V0 + 0x6FEC;
				c.S1 = c.V1 + c.V0;

				while (true)
				{
					Interrupts.Poll(c, m);
					// Copies the low byte of +0x7C into three consecutive bytes at +4 and at
					// +0x10, and the low byte of +0x7E into three at +0x1C and at +0x28, for every
					// one of the 16 records.
					c.V0 = mem.ReadU8(c.S2 + 0x7C);
					mem.WriteU8(c.S1 + 0x12, (byte)(c.V0 & 0xFF));
					mem.WriteU8(c.S1 + 0x6, (byte)(c.V0 & 0xFF));
					c.V0 = mem.ReadU8(c.S2 + 0x7E);
					mem.WriteU8(c.S1 + 42, (byte)(c.V0 & 0xFF));
					mem.WriteU8(c.S1 + 30, (byte)(c.V0 & 0xFF));
					c.V0 = mem.ReadU8(c.S2 + 0x7C);
					mem.WriteU8(c.S1 + 17, (byte)(c.V0 & 0xFF));
					mem.WriteU8(c.S1 + 5, (byte)(c.V0 & 0xFF));
					mem.WriteU8(c.S1 + 16, (byte)(c.V0 & 0xFF));
					mem.WriteU8(c.S1 + 4, (byte)(c.V0 & 0xFF));
					c.V0 = mem.ReadU8(c.S2 + 0x7E);
					mem.WriteU8(c.S1 + 41, (byte)(c.V0 & 0xFF));
					mem.WriteU8(c.S1 + 29, (byte)(c.V0 & 0xFF));
					mem.WriteU8(c.S1 + 40, (byte)(c.V0 & 0xFF));
					mem.WriteU8(c.S1 + 28, (byte)(c.V0 & 0xFF));
					c.V0 = mem.ReadU16(c.S2 + 0x2C);
					// The ring coordinates are only recomputed while the state is below 2.
					c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
					if (c.V0 == 0)
					{
						c.S0 = c.S3 << 7;
					}
					else
					{
						c.S0 = c.S3 << 7;
						c.A0 = c.S0;
						c.RA = 0x801C8E88;
						SoTN_main.rcos(c, m); // Call rcos
						c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
						// Each trig result times the signed radius at +0x84 is shifted right by
						// 12. x gets 0x80 added and y does not. For example, a cosine of 0x1000
						// with radius 0x40 stores 0x40 + 0x80 = 0xC0 at +32.
						long jumpBO6_lo_hi_64_12 = (long)(int)c.V0 * (long)(int)c.V1;
						c.LO = (uint)(jumpBO6_lo_hi_64_12 >> 0x0);
						c.HI = (uint)(jumpBO6_lo_hi_64_12 >> 0x20);
						c.A0 = c.S4;
						c.V0 = c.LO;
						c.V0 = (uint)((int)c.V0 >> 12);
						c.V0 = c.V0 + 0x80;
						mem.WriteU16(c.S1 + 32, (ushort)(c.V0 & 0xFFFF));
						c.RA = 0x801C8EAC;
						SoTN_main.rcos(c, m); // Call rcos
						c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
						long jumpBO6_lo_hi_65_12 = (long)(int)c.V0 * (long)(int)c.V1;
						c.LO = (uint)(jumpBO6_lo_hi_65_12 >> 0x0);
						c.HI = (uint)(jumpBO6_lo_hi_65_12 >> 0x20);
						c.A0 = c.S0;
						c.V0 = c.LO;
						c.V0 = (uint)((int)c.V0 >> 12);
						c.V0 = c.V0 + 0x80;
						mem.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
						c.RA = 0x801C8ED0;
						SoTN_main.rsin(c, m); // Call rsin
						c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
						long jumpBO6_lo_hi_66_12 = (long)(int)c.V0 * (long)(int)c.V1;
						c.LO = (uint)(jumpBO6_lo_hi_66_12 >> 0x0);
						c.HI = (uint)(jumpBO6_lo_hi_66_12 >> 0x20);
						c.A0 = c.S4;
						c.V0 = c.LO;
						c.V0 = (uint)((int)c.V0 >> 12);
						mem.WriteU16(c.S1 + 34, (ushort)(c.V0 & 0xFFFF));
						c.RA = 0x801C8EF0;
						SoTN_main.rsin(c, m); // Call rsin
						c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
						long jumpBO6_lo_hi_67_12 = (long)(int)c.V0 * (long)(int)c.V1;
						c.LO = (uint)(jumpBO6_lo_hi_67_12 >> 0x0);
						c.HI = (uint)(jumpBO6_lo_hi_67_12 >> 0x20);
						c.V0 = c.LO;
						c.V0 = (uint)((int)c.V0 >> 12);
						mem.WriteU16(c.S1 + 46, (ushort)(c.V0 & 0xFFFF));
					}

					// Moves to the next linked record. S4 steps by 0x80 only while another segment
					// remains.
					c.S1 = mem.ReadU32(c.S1);
					c.S3 = c.S3 + 1;
					c.V0 = (uint)((int)c.S3 < 0x10 ? 1 : 0);
					if (c.V0 == 0)
						break;
					c.S4 = c.S4 + 0x80;
				}

				c.S4 = c.S4 + 0x80;
			}

			// Restores S0–S4 and RA from this method's own 40-byte frame before popping it.
			c.RA = mem.ReadU32(c.SP + 0x24);
			c.S4 = mem.ReadU32(c.SP + 0x20);
			c.S3 = mem.ReadU32(c.SP + 0x1C);
			c.S2 = mem.ReadU32(c.SP + 0x18);
			c.S1 = mem.ReadU32(c.SP + 0x14);
			c.S0 = mem.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x28;
			return;
		}
	}
}
