/*
 * Runs one frame of an entity step machine whose entity pointer arrives in A0 and stays in S4. The
 * entity owns a chain of 16 linked 52-byte records that starts at 0x80086FEC + 52 × the index kept
 * at entity+100. Step 0 obtains that index through a function pointer and initializes the chain,
 * and step 1 clears a flag bit in each record. Steps 1 and 2 advance a timer at entity+124 until
 * it reaches 24, and step 3 destroys the entity. While the entity survives and the timer is
 * nonzero, each record gets the corners of one sixteenth of a ring centered at (128, 120) whose
 * radii grow by 8 per tick.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
	public static unsafe partial class SoTN_ric
	{
		//0x8016F198
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_8016F198(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			bool stepTimer = false;
			bool destroyed = false;

			// Reserves a 56-byte emulated stack frame and saves RA, FP and S0–S7 so the caller
			// gets them back unchanged.
			c.SP = unchecked(c.SP - 56u);
			mem.WriteU32(unchecked(c.SP + 32u), c.S4);
			c.S4 = c.A0;
			mem.WriteU32(unchecked(c.SP + 52u), c.RA);
			mem.WriteU32(unchecked(c.SP + 48u), c.FP);
			mem.WriteU32(unchecked(c.SP + 44u), c.S7);
			mem.WriteU32(unchecked(c.SP + 40u), c.S6);
			mem.WriteU32(unchecked(c.SP + 36u), c.S5);
			mem.WriteU32(unchecked(c.SP + 28u), c.S3);
			mem.WriteU32(unchecked(c.SP + 24u), c.S2);
			mem.WriteU32(unchecked(c.SP + 20u), c.S1);
			mem.WriteU32(unchecked(c.SP + 16u), c.S0);

			// The halfword at entity+44 is the step: 1 is handled here, and 0 and every value
			// above 1 go to the else branch.
			c.V1 = mem.ReadU16(unchecked(c.S4 + 44u));
			c.V0 = 1u;
			if (c.V1 == c.V0)
			{
				c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
				// A record address is index × 52 + 0x80086FEC, built as ((i·3)·4 + i)·4. For index
				// 2 this gives 0x80086FEC + 104.
				c.V0 = mem.ReadU32(unchecked(c.S4 + 100u));
				c.S3 = 0u;
				c.V1 = unchecked(c.V0 << 1);
				c.V1 = unchecked(c.V1 + c.V0);
				c.V1 = unchecked(c.V1 << 2);
				c.V1 = unchecked(c.V1 + c.V0);
				c.V1 = unchecked(c.V1 << 2);
				c.V0 = 0x80086FECu;
				c.S1 = unchecked(c.V1 + c.V0);
				// Follows the next pointer in each record's first word and clears bit 3 (mask
				// 0xFFF7) of the halfword at +50. S3 counts 1..16, so exactly 16 records are
				// touched.
				do
				{
					Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16(unchecked(c.S1 + 50u));
					c.S3 = unchecked(c.S3 + 1u);
					c.V0 = c.V0 & 65527u;
					mem.WriteU16(unchecked(c.S1 + 50u), unchecked((ushort)c.V0));
					c.V0 = ((int)c.S3 < 16) ? 1u : 0u;
					c.S1 = mem.ReadU32(c.S1);
				} while (c.V0 != 0u);
				// Moves to step 2 and then falls into the timer update, so the timer also advances
				// on this frame.
				c.V0 = mem.ReadU16(unchecked(c.S4 + 44u));
				c.V0 = unchecked(c.V0 + 1u);
				mem.WriteU16(unchecked(c.S4 + 44u), unchecked((ushort)c.V0));
				stepTimer = true;
			}
			else
			{
				c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
				if (c.V0 != 0u)
				{
					// Step 0 calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 =
					// 16.
					c.A0 = 4u;
					if (c.V1 == 0u)
					{
						c.V0 = mem.ReadU32(0x8003C7B8u);
						c.A1 = 16u;
						c.RA = 0x8016F220u;
						Dispatcher.Call(c, m, c.V0);
						// The result is sign-extended from 16 bits before it is stored as the
						// record index, so a 0xFFFF return compares equal to -1.
						c.V0 = unchecked(c.V0 << 16);
						c.V0 = unchecked((uint)((int)c.V0 >> 16));
						c.V1 = 0xFFFFFFFFu;
						mem.WriteU32(unchecked(c.S4 + 100u), c.V0);
						if (c.V0 == c.V1)
						{
							// On -1 the entity is destroyed and the halfword at 0x80072F6E is set
							// to 1. The destroyed flag then skips the ring drawing below.
							c.A0 = c.S4;
							c.RA = 0x8016F23Cu;
							DestroyEntity_ric(c, m);
							c.V0 = 1u;
							c.At = 0x80070000u;
							mem.WriteU16(unchecked(c.At + 12142u), unchecked((ushort)c.V0));
							destroyed = true;
						}
						else
						{
							c.S3 = 0u;
							c.A1 = 194u;
							c.A0 = 8u;
							c.V1 = mem.ReadU32(unchecked(c.S4 + 100u));
							// Stores 0x04800000 at entity+52 before the records are set up.
							c.V0 = 0x04800000u;
							mem.WriteU32(unchecked(c.S4 + 52u), c.V0);
							c.V0 = unchecked(c.V1 << 1);
							c.V0 = unchecked(c.V0 + c.V1);
							c.V0 = unchecked(c.V0 << 2);
							c.V0 = unchecked(c.V0 + c.V1);
							c.V0 = unchecked(c.V0 << 2);
							c.V1 = 0x80086FECu;
							c.S1 = unchecked(c.V0 + c.V1);
							// Sets 194 at +38 and 8 at +50 in each record. V0 is tested after the
							// writes, so the record where S3 reaches 16 is still written, giving
							// 16 in all.
							c.S3 = unchecked(c.S3 + 1u);
							while (true)
							{
								Interrupts.Poll(c, m);
								c.V0 = ((int)c.S3 < 16) ? 1u : 0u;
								mem.WriteU16(unchecked(c.S1 + 38u), unchecked((ushort)c.A1));
								mem.WriteU16(unchecked(c.S1 + 50u), unchecked((ushort)c.A0));
								c.S1 = mem.ReadU32(c.S1);
								if (c.V0 == 0u)
								{
									break;
								}
								c.S3 = unchecked(c.S3 + 1u);
							}
							c.S3 = unchecked(c.S3 + 1u);
							// Advances to step 1 only when setup succeeded.
							c.V0 = mem.ReadU16(unchecked(c.S4 + 44u));
							c.V0 = unchecked(c.V0 + 1u);
							mem.WriteU16(unchecked(c.S4 + 44u), unchecked((ushort)c.V0));
						}
					}
				}
				else
				{
					// Step 2 only advances the timer.
					c.V0 = 2u;
					if (c.V1 == c.V0)
					{
						c.V0 = 3u;
						stepTimer = true;
					}
					else
					{
						c.V0 = 3u;
						if (c.V1 == c.V0)
						{
							// Step 3 sets the same global halfword as the failure path and then
							// destroys the entity.
							c.V0 = 1u;
							c.At = 0x80070000u;
							mem.WriteU16(unchecked(c.At + 12142u), unchecked((ushort)c.V0));
							c.A0 = c.S4;
							c.RA = 0x8016F34Cu;
							DestroyEntity_ric(c, m);
							destroyed = true;
						}
						else
						{
							// Steps above 3 change nothing here, but they still draw the ring
							// below when the timer is nonzero.
							c.V0 = 1u;
						}
					}
				}
			}

			if (stepTimer)
			{
				// Increments the timer and reads it back as signed 16-bit. At 24 or more the step
				// advances once per call, so a step-2 entity reaches step 3 on the frame the timer
				// hits 24 and is destroyed on the next call.
				c.V0 = mem.ReadU16(unchecked(c.S4 + 124u));
				c.V0 = unchecked(c.V0 + 1u);
				mem.WriteU16(unchecked(c.S4 + 124u), unchecked((ushort)c.V0));
				c.V0 = unchecked(c.V0 << 16);
				c.V0 = unchecked((uint)((int)c.V0 >> 16));
				c.V0 = ((int)c.V0 < 24) ? 1u : 0u;
				if (c.V0 == 0u)
				{
					c.V0 = mem.ReadU16(unchecked(c.S4 + 44u));
					c.V0 = unchecked(c.V0 + 1u);
					mem.WriteU16(unchecked(c.S4 + 44u), unchecked((ushort)c.V0));
				}
			}

			if (!destroyed)
			{
				// Ring drawing only runs when the timer is nonzero.
				c.V0 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S4 + 124u)));
				if (c.V0 != 0u)
				{
					// FP becomes 260 when the word at 0x8006C37C equals 0x8003CB08 and 256
					// otherwise. It is written to +26 of each record.
					c.V1 = mem.ReadU32(0x8006C37Cu);
					c.V0 = 0x8003CB08u;
					c.FP = 256u;
					if (c.V1 == c.V0)
					{
						c.FP = 260u;
					}
					// S0 and S5 are angles for rsin/rcos, where 4096 is a full turn, so steps of
					// 256 cut the circle into 16 segments. S5 stays one step ahead of S0, so
					// record i spans angles i·256 and (i+1)·256, and the last record ends at 4096.
					// S7 is -16, whose low byte is 240.
					c.S3 = 0u;
					c.S7 = 0xFFFFFFF0u;
					c.V0 = mem.ReadU32(unchecked(c.S4 + 100u));
					c.S5 = 256u;
					c.V1 = unchecked(c.V0 << 1);
					c.V1 = unchecked(c.V1 + c.V0);
					c.V1 = unchecked(c.V1 << 2);
					c.V1 = unchecked(c.V1 + c.V0);
					c.V1 = unchecked(c.V1 << 2);
					c.V0 = 0x80086FECu;
					c.S1 = unchecked(c.V1 + c.V0);
					c.S0 = unchecked(c.S3 << 8);
					while (true)
					{
						Interrupts.Poll(c, m);
						c.A0 = c.S0;
						c.RA = 0x8016F3BCu;
						SoTN_main.rsin(c, m);
						c.S2 = c.V0;
						c.A0 = c.S0;
						c.RA = 0x8016F3C8u;
						SoTN_main.rcos(c, m);
						c.V1 = c.V0;
						// The outer radius S6 is timer × 8, since the <<19 >>16 pair multiplies by
						// 8 and sign-extends 16 bits. The inner radius S0 is (timer − 4) × 8, or 0
						// while the timer is under 4. A timer of 8 gives radii 64 and 32.
						c.A0 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S4 + 124u)));
						c.S0 = 0u;
						c.V0 = ((int)c.A0 < 4) ? 1u : 0u;
						c.S6 = unchecked(c.A0 << 3);
						if (c.V0 == 0u)
						{
							c.V0 = unchecked(c.A0 - 4u);
							c.S0 = unchecked(c.V0 << 3);
						}
						c.A0 = unchecked(c.A0 << 19);
						c.A0 = unchecked((uint)((int)c.A0 >> 16));
						{ long __mul = unchecked((long)(int)c.V1 * (long)(int)c.A0); c.LO = unchecked((uint)__mul); c.HI = unchecked((uint)(__mul >> 32)); }
						// Products are 12-bit fixed point: x = (cos × radius >> 12) + 128 and y =
						// (sin × radius >> 12) + 120. Taking rcos(0) as 4096 with timer 8, the
						// outer point at angle 0 is x = 64 + 128 = 192 and y = 120.
						c.A1 = c.LO;
						c.V0 = unchecked(c.S0 << 16);
						c.V0 = unchecked((uint)((int)c.V0 >> 16));
						{ long __mul = unchecked((long)(int)c.V1 * (long)(int)c.V0); c.LO = unchecked((uint)__mul); c.HI = unchecked((uint)(__mul >> 32)); }
						c.V1 = c.LO;
						{ long __mul = unchecked((long)(int)c.S2 * (long)(int)c.A0); c.LO = unchecked((uint)__mul); c.HI = unchecked((uint)(__mul >> 32)); }
						c.A0 = c.LO;
						{ long __mul = unchecked((long)(int)c.S2 * (long)(int)c.V0); c.LO = unchecked((uint)__mul); c.HI = unchecked((uint)(__mul >> 32)); }
						c.A1 = unchecked((uint)((int)c.A1 >> 12));
						c.A1 = unchecked(c.A1 + 128u);
						c.A1 = unchecked(c.A1 << 16);
						c.V1 = unchecked((uint)((int)c.V1 >> 12));
						c.V1 = unchecked(c.V1 + 128u);
						c.A0 = unchecked((uint)((int)c.A0 >> 12));
						c.V0 = unchecked((uint)((int)c.LO >> 12));
						c.A2 = unchecked(c.V0 + 120u);
						c.V0 = unchecked((uint)((int)c.A1 >> 16));
						c.A0 = unchecked(c.A0 + 120u);
						// x is clamped to 0..255 and y to 0..240 before each is stored as a
						// halfword. The outer point of the first angle goes to +8/+10 and the
						// inner point to +32/+34.
						if ((int)c.V0 < 0)
						{
							c.V0 = 0u;
						}
						else
						{
							c.A1 = c.V0;
							if ((int)c.A1 >= 256)
							{
								c.A1 = 255u;
							}
							c.V0 = c.A1;
						}
						mem.WriteU16(unchecked(c.S1 + 8u), unchecked((ushort)c.V0));
						c.V0 = unchecked(c.V1 << 16);
						c.V0 = unchecked((uint)((int)c.V0 >> 16));
						c.V1 = c.V0;
						if ((int)c.V0 < 0)
						{
							c.V0 = 0u;
						}
						else
						{
							if ((int)c.V1 >= 256)
							{
								c.V1 = 255u;
							}
							c.V0 = c.V1;
						}
						mem.WriteU16(unchecked(c.S1 + 32u), unchecked((ushort)c.V0));
						c.V0 = unchecked(c.A0 << 16);
						c.V0 = unchecked((uint)((int)c.V0 >> 16));
						c.V1 = c.V0;
						if ((int)c.V0 < 0)
						{
							c.V0 = 0u;
						}
						else
						{
							if ((int)c.V1 >= 241)
							{
								c.V1 = 240u;
							}
							c.V0 = c.V1;
						}
						mem.WriteU16(unchecked(c.S1 + 10u), unchecked((ushort)c.V0));
						c.V0 = unchecked(c.A2 << 16);
						c.V0 = unchecked((uint)((int)c.V0 >> 16));
						c.V1 = c.V0;
						c.A0 = c.S5;
						if ((int)c.V0 < 0)
						{
							c.V0 = 0u;
						}
						else
						{
							if ((int)c.V1 >= 241)
							{
								c.V1 = 240u;
							}
							c.V0 = c.V1;
						}
						mem.WriteU16(unchecked(c.S1 + 34u), unchecked((ushort)c.V0));
						// Each clamped point also yields the byte 255 − x (the NOT of its low
						// byte) and the byte 240 − y (S7 minus y). These go to +12/+13 for the
						// outer point and +36/+37 for the inner one, so in the example x 192 gives
						// 63 and y 120 gives 120.
						c.V0 = mem.ReadU8(unchecked(c.S1 + 8u));
						c.V1 = mem.ReadU8(unchecked(c.S1 + 32u));
						c.V0 = unchecked(~(0u | c.V0));
						mem.WriteU8(unchecked(c.S1 + 12u), unchecked((byte)c.V0));
						c.V0 = mem.ReadU8(unchecked(c.S1 + 10u));
						c.V1 = unchecked(~(0u | c.V1));
						mem.WriteU8(unchecked(c.S1 + 36u), unchecked((byte)c.V1));
						c.V1 = mem.ReadU8(unchecked(c.S1 + 34u));
						c.V0 = unchecked(c.S7 - c.V0);
						c.V1 = unchecked(c.S7 - c.V1);
						mem.WriteU8(unchecked(c.S1 + 13u), unchecked((byte)c.V0));
						mem.WriteU8(unchecked(c.S1 + 37u), unchecked((byte)c.V1));

						// Repeats the computation for the next angle S5. The outer point goes to
						// +20/+22 and the inner to +44/+46, with the derived bytes at +24/+25 and
						// +48/+49.
						c.RA = 0x8016F540u;
						SoTN_main.rsin(c, m);
						c.S2 = c.V0;
						c.A0 = c.S5;
						c.RA = 0x8016F54Cu;
						SoTN_main.rcos(c, m);
						c.V1 = c.V0;
						c.A0 = unchecked(c.S6 << 16);
						c.A0 = unchecked((uint)((int)c.A0 >> 16));
						{ long __mul = unchecked((long)(int)c.V1 * (long)(int)c.A0); c.LO = unchecked((uint)__mul); c.HI = unchecked((uint)(__mul >> 32)); }
						c.A1 = c.LO;
						c.V0 = unchecked(c.S0 << 16);
						c.V0 = unchecked((uint)((int)c.V0 >> 16));
						{ long __mul = unchecked((long)(int)c.V1 * (long)(int)c.V0); c.LO = unchecked((uint)__mul); c.HI = unchecked((uint)(__mul >> 32)); }
						c.V1 = c.LO;
						{ long __mul = unchecked((long)(int)c.S2 * (long)(int)c.A0); c.LO = unchecked((uint)__mul); c.HI = unchecked((uint)(__mul >> 32)); }
						c.A0 = c.LO;
						{ long __mul = unchecked((long)(int)c.S2 * (long)(int)c.V0); c.LO = unchecked((uint)__mul); c.HI = unchecked((uint)(__mul >> 32)); }
						c.A1 = unchecked((uint)((int)c.A1 >> 12));
						c.A1 = unchecked(c.A1 + 128u);
						c.A1 = unchecked(c.A1 << 16);
						c.V1 = unchecked((uint)((int)c.V1 >> 12));
						c.V1 = unchecked(c.V1 + 128u);
						c.A0 = unchecked((uint)((int)c.A0 >> 12));
						c.V0 = unchecked((uint)((int)c.LO >> 12));
						c.A2 = unchecked(c.V0 + 120u);
						c.V0 = unchecked((uint)((int)c.A1 >> 16));
						c.A0 = unchecked(c.A0 + 120u);
						if ((int)c.V0 < 0)
						{
							c.V0 = 0u;
						}
						else
						{
							c.A1 = c.V0;
							if ((int)c.A1 >= 256)
							{
								c.A1 = 255u;
							}
							c.V0 = c.A1;
						}
						mem.WriteU16(unchecked(c.S1 + 20u), unchecked((ushort)c.V0));
						c.V0 = unchecked(c.V1 << 16);
						c.V0 = unchecked((uint)((int)c.V0 >> 16));
						c.V1 = c.V0;
						if ((int)c.V0 < 0)
						{
							c.V0 = 0u;
						}
						else
						{
							if ((int)c.V1 >= 256)
							{
								c.V1 = 255u;
							}
							c.V0 = c.V1;
						}
						mem.WriteU16(unchecked(c.S1 + 44u), unchecked((ushort)c.V0));
						c.V0 = unchecked(c.A0 << 16);
						c.V0 = unchecked((uint)((int)c.V0 >> 16));
						c.V1 = c.V0;
						if ((int)c.V0 < 0)
						{
							c.V0 = 0u;
						}
						else
						{
							if ((int)c.V1 >= 241)
							{
								c.V1 = 240u;
							}
							c.V0 = c.V1;
						}
						mem.WriteU16(unchecked(c.S1 + 22u), unchecked((ushort)c.V0));
						c.V0 = unchecked(c.A2 << 16);
						c.V0 = unchecked((uint)((int)c.V0 >> 16));
						c.V1 = c.V0;
						c.S5 = unchecked(c.S5 + 256u);
						if ((int)c.V0 < 0)
						{
							c.V0 = 0u;
						}
						else
						{
							if ((int)c.V1 >= 241)
							{
								c.V1 = 240u;
							}
							c.V0 = c.V1;
						}
						mem.WriteU16(unchecked(c.S1 + 46u), unchecked((ushort)c.V0));
						c.V0 = mem.ReadU8(unchecked(c.S1 + 20u));
						c.V1 = mem.ReadU8(unchecked(c.S1 + 44u));
						c.S3 = unchecked(c.S3 + 1u);
						mem.WriteU16(unchecked(c.S1 + 26u), unchecked((ushort)c.FP));
						c.V0 = unchecked(~(0u | c.V0));
						mem.WriteU8(unchecked(c.S1 + 24u), unchecked((byte)c.V0));
						c.V0 = mem.ReadU8(unchecked(c.S1 + 22u));
						c.V1 = unchecked(~(0u | c.V1));
						mem.WriteU8(unchecked(c.S1 + 48u), unchecked((byte)c.V1));
						c.V1 = mem.ReadU8(unchecked(c.S1 + 46u));
						c.V0 = unchecked(c.S7 - c.V0);
						c.V1 = unchecked(c.S7 - c.V1);
						mem.WriteU8(unchecked(c.S1 + 25u), unchecked((byte)c.V0));
						// Counts records 1..16. The next pointer is read before the exit test, so
						// S1 ends just past the sixteenth record.
						c.V0 = ((int)c.S3 < 16) ? 1u : 0u;
						mem.WriteU8(unchecked(c.S1 + 49u), unchecked((byte)c.V1));
						c.S1 = mem.ReadU32(c.S1);
						if (c.V0 == 0u)
						{
							break;
						}
						c.S0 = unchecked(c.S3 << 8);
					}
					c.S0 = unchecked(c.S3 << 8);
				}
			}

			// Restores every saved register and releases the frame; all paths, including both
			// destroy paths, end here.
			c.RA = mem.ReadU32(unchecked(c.SP + 52u));
			c.FP = mem.ReadU32(unchecked(c.SP + 48u));
			c.S7 = mem.ReadU32(unchecked(c.SP + 44u));
			c.S6 = mem.ReadU32(unchecked(c.SP + 40u));
			c.S5 = mem.ReadU32(unchecked(c.SP + 36u));
			c.S4 = mem.ReadU32(unchecked(c.SP + 32u));
			c.S3 = mem.ReadU32(unchecked(c.SP + 28u));
			c.S2 = mem.ReadU32(unchecked(c.SP + 24u));
			c.S1 = mem.ReadU32(unchecked(c.SP + 20u));
			c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
			c.SP = unchecked(c.SP + 56u);
		}
	}
}
