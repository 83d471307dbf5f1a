/*
 * Runs one update of the entity whose pointer arrives in A0, chosen by the step at +44. Step 0
 * gets a slot through a function pointer, rotates a static table of twelve signed 16-bit points
 * into a shared table and fills four linked 52-byte records. Step 1 grows the scale at +126 by 8
 * per call up to 256. Step 2 counts +124 to 51 and then destroys the entity, and other steps only
 * redraw. Unless destroyed, every call repositions the four records from the rotated table, the
 * scale and a centre, so step 0 must run first.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
	public static partial class SoTN_tt_006
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80173AE8(CpuContext c, IMemory m)
		{
			var ms = (PSMemory)m;
			// Opens a 64-byte frame and saves RA, FP and S0–S7 at SP+24..60, because the body uses
			// these callee-saved registers as scratch; every path reaches the restore at the end,
			// and S3 holds the entity pointer throughout.
			c.SP = c.SP - 64;
			ms.WriteU32(c.SP + 36, c.S3);
			c.S3 = c.A0;
			ms.WriteU32(c.SP + 60, c.RA);
			ms.WriteU32(c.SP + 56, c.FP);
			ms.WriteU32(c.SP + 52, c.S7);
			ms.WriteU32(c.SP + 48, c.S6);
			ms.WriteU32(c.SP + 44, c.S5);
			ms.WriteU32(c.SP + 40, c.S4);
			ms.WriteU32(c.SP + 32, c.S2);
			ms.WriteU32(c.SP + 28, c.S1);
			ms.WriteU32(c.SP + 24, c.S0);
			// Copies the first two words of the record whose pointer sits at entity+140 into
			// entity+0 and entity+4; the signed halves at +2 and +6 that the drawing code reads
			// come from these copies.
			c.V0 = ms.ReadU32(c.S3 + 140);
			c.V1 = ms.ReadU32(c.S3 + 140);
			c.V0 = ms.ReadU32(c.V0);
			ms.WriteU32(c.S3, c.V0);
			c.V0 = ms.ReadU32(c.V1 + 4);
			// The step is read as unsigned 16 bits, so the signed "below 2" test further down only
			// passes for 0 or 1, and 1 is handled first here.
			c.V1 = ms.ReadU16(c.S3 + 44);
			ms.WriteU32(c.S3 + 4, c.V0);
			c.V0 = 1u;
			bool advanceStep = false;
			bool destroy = false;
			if (c.V1 == c.V0)
			{
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				c.V1 = ms.ReadU16(c.S3 + 124);
				c.V0 = ms.ReadU16(c.S3 + 126);
				// Step 1: +124 advances by 1 and the scale at +126 by 8 each call; the step
				// advances once the sign-extended scale is no longer below 256, e.g. 32 calls when
				// it starts at 0.
				c.V1 = c.V1 + 1u;
				c.V0 = c.V0 + 8u;
				ms.WriteU16(c.S3 + 126, (ushort)(c.V0));
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = (uint)((int)c.V0 < 256u ? 1 : 0);
				ms.WriteU16(c.S3 + 124, (ushort)(c.V1));
				if (c.V0 == 0)
				{
					advanceStep = true;
				}
			}
			else
			{
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0)
				{
					if (c.V1 == 0)
					{
						// Step 0 calls the function whose address is stored in memory, passing 4
						// and 4; the result is sign-extended from 16 bits, and -1 means no slot,
						// which is still stored at +100 before the entity is destroyed.
						c.A0 = 4u;
						c.V0 = 2147745792u;
						c.V0 = ms.ReadU32(c.V0 - 14408u);
						c.A1 = 4u;
						c.RA = 2149006212u;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = c.V0 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V1 = uint.MaxValue;
						if (c.V0 == c.V1)
						{
							ms.WriteU32(c.S3 + 100, c.V0);
							destroy = true;
						}
						else
						{
							ms.WriteU32(c.S3 + 100, c.V0);
							c.V1 = ms.ReadU16(c.S3 + 20);
							c.V0 = 75497472u;
							// +20 picks the angle for rsin and rcos: 2560 when it is zero, 3584
							// otherwise; +52 gets the same constant either way.
							if (c.V1 == 0)
							{
								ms.WriteU32(c.S3 + 52, c.V0);
								c.A0 = 2560u;
								c.RA = 2149006276u;
								SoTN_main.rsin(c, m);
								c.S5 = c.V0;
								// A0 is loaded again because argument registers are not preserved
								// across the rsin call under the MIPS convention; S5 keeps the
								// sine and S4 the cosine.
								c.A0 = 2560u;
							}
							else
							{
								ms.WriteU32(c.S3 + 52, c.V0);
								c.A0 = 3584u;
								c.RA = 2149006256u;
								SoTN_main.rsin(c, m);
								c.S5 = c.V0;
								c.A0 = 3584u;
							}
							// S7, S6 and FP hold constants written into each of the first three
							// records; T4 holds 26 but is also used as scratch inside the loop.
							c.S7 = 53u;
							c.RA = 2149006292u;
							SoTN_main.rcos(c, m);
							c.S4 = c.V0;
							c.S6 = 128u;
							// The slot index is multiplied by 52 with shifts and adds (3v, 12v,
							// 13v, 52v) and added to the array base, giving the first record; e.g.
							// index 2 gives base+104.
							c.V0 = ms.ReadU32(c.S3 + 100);
							c.T9 = 0u;
							c.V1 = c.V0 << 1;
							c.V1 = c.V1 + c.V0;
							c.V1 = c.V1 << 2;
							c.V1 = c.V1 + c.V0;
							c.V1 = c.V1 << 2;
							c.V0 = 2148007936u;
							c.V0 = c.V0 + 28652u;
							c.T8 = c.V1 + c.V0;
							c.T4 = 26u;
							c.FP = 327u;
							// Runs three times (T9 = 0, 16, 32), filling one record and rotating
							// four points per pass, then following the link stored at record+0.
							while (true)
							{
								Interrupts.Poll(c, m);

								ms.WriteU16(c.T8 + 26, (ushort)(c.T4));
								ms.WriteU16(c.T8 + 14, (ushort)(c.FP));
								c.V1 = ms.ReadU16(c.S3 + 36);
								c.V0 = 11u;
								ms.WriteU8(c.T8 + 36, (byte)(c.V0));
								ms.WriteU8(c.T8 + 12, (byte)(c.V0));
								c.V0 = 203u;
								ms.WriteU8(c.T8 + 25, (byte)(c.V0));
								ms.WriteU8(c.T8 + 13, (byte)(c.V0));
								c.V0 = 245u;
								ms.WriteU16(c.T8 + 50, (ushort)(c.S7));
								ms.WriteU8(c.T8 + 48, (byte)(c.S7));
								ms.WriteU8(c.T8 + 24, (byte)(c.S7));
								ms.WriteU8(c.T8 + 49, (byte)(c.V0));
								ms.WriteU8(c.T8 + 37, (byte)(c.V0));
								// Twelve bytes in three-byte groups at +4, +16, +28 and +40 get
								// 128 here; the drawing code overwrites them on every call.
								ms.WriteU8(c.T8 + 42, (byte)(c.S6));
								ms.WriteU8(c.T8 + 30, (byte)(c.S6));
								ms.WriteU8(c.T8 + 18, (byte)(c.S6));
								ms.WriteU8(c.T8 + 6, (byte)(c.S6));
								ms.WriteU8(c.T8 + 41, (byte)(c.S6));
								ms.WriteU8(c.T8 + 29, (byte)(c.S6));
								ms.WriteU8(c.T8 + 17, (byte)(c.S6));
								ms.WriteU8(c.T8 + 5, (byte)(c.S6));
								ms.WriteU8(c.T8 + 40, (byte)(c.S6));
								ms.WriteU8(c.T8 + 28, (byte)(c.S6));
								ms.WriteU8(c.T8 + 16, (byte)(c.S6));
								ms.WriteU8(c.T8 + 4, (byte)(c.S6));
								c.V1 = c.V1 + 1u;
								ms.WriteU16(c.T8 + 38, (ushort)(c.V1));
								c.At = 2148990976u;
								c.At = c.At + c.T9;
								// Each pass reads four (x, y) pairs from the static table at
								// offset T9 and rotates them: x' = (cos·x − sin·y) >> 12, y' =
								// (sin·x + cos·y) >> 12, the shift removing the 4.12 fixed-point
								// scale of rsin and rcos; e.g. cos 0, sin 4096 turns (100, 0) into
								// (0, 100).
								c.V1 = (uint)(short)ms.ReadU16(c.At + 6380);
								long s7 = (long)(int)c.S4 * (long)(int)c.V1;
								c.LO = (uint)(s7);
								c.HI = (uint)(s7 >> 32);
								c.T2 = c.LO;
								c.At = 2148990976u;
								c.At = c.At + c.T9;
								c.V0 = (uint)(short)ms.ReadU16(c.At + 6382);
								long s5 = (long)(int)c.S5 * (long)(int)c.V0;
								c.LO = (uint)(s5);
								c.HI = (uint)(s5 >> 32);
								c.S2 = c.LO;
								long s5_1 = (long)(int)c.S5 * (long)(int)c.V1;
								c.LO = (uint)(s5_1);
								c.HI = (uint)(s5_1 >> 32);
								c.T1 = c.LO;
								long s7_1 = (long)(int)c.S4 * (long)(int)c.V0;
								c.LO = (uint)(s7_1);
								c.HI = (uint)(s7_1 >> 32);
								c.S1 = c.LO;
								c.At = 2148990976u;
								c.At = c.At + c.T9;
								c.V1 = (uint)(short)ms.ReadU16(c.At + 6384);
								long s7_2 = (long)(int)c.S4 * (long)(int)c.V1;
								c.LO = (uint)(s7_2);
								c.HI = (uint)(s7_2 >> 32);
								c.T0 = c.LO;
								c.At = 2148990976u;
								c.At = c.At + c.T9;
								c.V0 = (uint)(short)ms.ReadU16(c.At + 6386);
								long s5_2 = (long)(int)c.S5 * (long)(int)c.V0;
								c.LO = (uint)(s5_2);
								c.HI = (uint)(s5_2 >> 32);
								c.T7 = c.LO;
								long s5_3 = (long)(int)c.S5 * (long)(int)c.V1;
								c.LO = (uint)(s5_3);
								c.HI = (uint)(s5_3 >> 32);
								c.A3 = c.LO;
								long s7_3 = (long)(int)c.S4 * (long)(int)c.V0;
								c.LO = (uint)(s7_3);
								c.HI = (uint)(s7_3 >> 32);
								c.S0 = c.LO;
								c.At = 2148990976u;
								c.At = c.At + c.T9;
								c.V1 = (uint)(short)ms.ReadU16(c.At + 6388);
								long s7_4 = (long)(int)c.S4 * (long)(int)c.V1;
								c.LO = (uint)(s7_4);
								c.HI = (uint)(s7_4 >> 32);
								c.A2 = c.LO;
								c.At = 2148990976u;
								c.At = c.At + c.T9;
								c.V0 = (uint)(short)ms.ReadU16(c.At + 6390);
								long s5_4 = (long)(int)c.S5 * (long)(int)c.V0;
								c.LO = (uint)(s5_4);
								c.HI = (uint)(s5_4 >> 32);
								c.T6 = c.LO;
								long s5_5 = (long)(int)c.S5 * (long)(int)c.V1;
								c.LO = (uint)(s5_5);
								c.HI = (uint)(s5_5 >> 32);
								c.A1 = c.LO;
								long s7_5 = (long)(int)c.S4 * (long)(int)c.V0;
								c.LO = (uint)(s7_5);
								c.HI = (uint)(s7_5 >> 32);
								c.T5 = c.LO;
								c.At = 2148990976u;
								c.At = c.At + c.T9;
								c.V0 = (uint)(short)ms.ReadU16(c.At + 6392);
								long s7_6 = (long)(int)c.S4 * (long)(int)c.V0;
								c.LO = (uint)(s7_6);
								c.HI = (uint)(s7_6 >> 32);
								c.A0 = c.LO;
								c.At = 2148990976u;
								c.At = c.At + c.T9;
								c.T3 = (uint)(short)ms.ReadU16(c.At + 6394);
								long s5_6 = (long)(int)c.S5 * (long)(int)c.T3;
								c.LO = (uint)(s5_6);
								c.HI = (uint)(s5_6 >> 32);
								c.T4 = c.LO;
								long s5_7 = (long)(int)c.S5 * (long)(int)c.V0;
								c.LO = (uint)(s5_7);
								c.HI = (uint)(s5_7 >> 32);
								c.T2 = c.T2 - c.S2;
								c.T2 = (uint)((int)c.T2 >> 12);
								c.T1 = c.T1 + c.S1;
								c.T1 = (uint)((int)c.T1 >> 12);
								c.T0 = c.T0 - c.T7;
								c.T0 = (uint)((int)c.T0 >> 12);
								c.A3 = c.A3 + c.S0;
								c.A3 = (uint)((int)c.A3 >> 12);
								// V1 takes the S5·V0 product still left in LO; LO is then reloaded
								// with S4·T3 and read for the last pair, so no other multiply may
								// be placed between these points.
								c.V1 = c.LO;
								c.A2 = c.A2 - c.T6;
								c.A2 = (uint)((int)c.A2 >> 12);
								long s7_7 = (long)(int)c.S4 * (long)(int)c.T3;
								c.LO = (uint)(s7_7);
								c.HI = (uint)(s7_7 >> 32);
								// Rotated pairs go to a shared table at the same offset T9, which
								// the drawing loop reads back on every later call; the table is
								// not kept per entity.
								c.At = 2149056512u;
								c.At = c.At + c.T9;
								ms.WriteU16(c.At - 31628, (ushort)(c.T2));
								c.At = 2149056512u;
								c.At = c.At + c.T9;
								ms.WriteU16(c.At - 31626, (ushort)(c.T1));
								c.At = 2149056512u;
								c.At = c.At + c.T9;
								ms.WriteU16(c.At - 31624, (ushort)(c.T0));
								c.At = 2149056512u;
								c.At = c.At + c.T9;
								ms.WriteU16(c.At - 31622, (ushort)(c.A3));
								c.At = 2149056512u;
								c.At = c.At + c.T9;
								ms.WriteU16(c.At - 31620, (ushort)(c.A2));
								c.A1 = c.A1 + c.T5;
								c.A1 = (uint)((int)c.A1 >> 12);
								c.At = 2149056512u;
								c.At = c.At + c.T9;
								ms.WriteU16(c.At - 31618, (ushort)(c.A1));
								c.A0 = c.A0 - c.T4;
								c.A0 = (uint)((int)c.A0 >> 12);
								c.At = 2149056512u;
								c.At = c.At + c.T9;
								ms.WriteU16(c.At - 31616, (ushort)(c.A0));
								c.V0 = c.LO;
								c.V1 = c.V1 + c.V0;
								c.V1 = (uint)((int)c.V1 >> 12);
								c.At = 2149056512u;
								c.At = c.At + c.T9;
								ms.WriteU16(c.At - 31614, (ushort)(c.V1));
								c.T9 = c.T9 + 16u;
								c.V0 = (uint)((int)c.T9 < 48u ? 1 : 0);
								// The link is followed before the exit test, so after three passes
								// T8 points at the fourth record, which is filled just after the
								// loop.
								c.T8 = ms.ReadU32(c.T8 + 0);
								if (c.V0 == 0)
								{
									break;
								}
								// T4 was overwritten by a product during the rotation, so it is
								// set back to 26 before the next pass writes it to +26.
								c.T4 = 26u;
							}
							c.T4 = 26u;
							// The fourth record gets the same +26, +14 and +38 values but
							// different constants, with 0 at +36 and +12; its bytes at +4..+42
							// come from the drawing code instead.
							ms.WriteU16(c.T8 + 26, (ushort)(c.T4));
							ms.WriteU16(c.T8 + 14, (ushort)(c.FP));
							c.V1 = ms.ReadU16(c.S3 + 36);
							c.V0 = 1077u;
							ms.WriteU16(c.T8 + 50, (ushort)(c.V0));
							c.V0 = 63u;
							ms.WriteU8(c.T8 + 48, (byte)(c.V0));
							ms.WriteU8(c.T8 + 24, (byte)(c.V0));
							c.V0 = 192u;
							ms.WriteU8(c.T8 + 25, (byte)(c.V0));
							ms.WriteU8(c.T8 + 13, (byte)(c.V0));
							c.V0 = 255u;
							ms.WriteU8(c.T8 + 36, 0);
							ms.WriteU8(c.T8 + 12, 0);
							ms.WriteU8(c.T8 + 49, (byte)(c.V0));
							ms.WriteU8(c.T8 + 37, (byte)(c.V0));
							c.V1 = c.V1 + 1u;
							ms.WriteU16(c.T8 + 38, (ushort)(c.V1));
							// Setup completes in this one call, so step 0 advances to step 1 and
							// this call still falls through to the first draw.
							advanceStep = true;
						}
					}
					else
					{
						c.A0 = 4u;
					}
				}
				else
				{
					c.V0 = 2u;
					// Step 2 keeps counting +124 from where step 1 left it and, on reaching 51,
					// calls func_80177EA4 with the entity, 222 and 0, then destroys it. If both
					// counters start at 0, step 1 leaves +124 at 32, so step 2 lasts 19 calls.
					if (c.V1 == c.V0)
					{
						c.V0 = ms.ReadU16(c.S3 + 124);
						c.V0 = c.V0 + 1u;
						ms.WriteU16(c.S3 + 124, (ushort)(c.V0));
						c.V0 = c.V0 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (uint)((int)c.V0 < 51 ? 1 : 0);
						if (c.V0 != 0)
						{
							c.A0 = c.S3;
						}
						else
						{
							c.A0 = c.S3;
							c.A1 = 222u;
							c.A2 = 0u;
							c.RA = 2149007140u;
							func_80177EA4(c, m);
							destroy = true;
						}
					}
				}
			}

			// A step change takes effect on the next call; this call still draws with the current
			// values.
			if (advanceStep)
			{
				c.V0 = ms.ReadU16(c.S3 + 44);
				c.V0 = c.V0 + 1u;
				ms.WriteU16(c.S3 + 44, (ushort)(c.V0));
			}

			// A destroyed entity skips drawing; both exits rejoin at the register restore.
			if (destroy)
			{
				c.A0 = c.S3;
				c.RA = 2149007148u;
				DestroyEntity_tt_006(c, m);
			}
			else
			{
				// Centre of the first three records: x is the signed half at +2 moved 2 up when
				// +20 is nonzero or 2 down when it is zero, and y is the half at +6 minus 12.
				c.V0 = ms.ReadU16(c.S3 + 20);
				c.V1 = (uint)(short)ms.ReadU16(c.S3 + 2);
				c.A1 = c.V1 + 2u;
				if (c.V0 == 0)
				{
					c.A1 = c.V1 - 2u;
				}
				c.A0 = 0u;
				c.V0 = (uint)(short)ms.ReadU16(c.S3 + 6);
				c.V1 = ms.ReadU32(c.S3 + 100);
				c.A2 = c.V0 - 12u;
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652u;
				// T8 is recomputed from the slot at +100 exactly as in step 0, so later steps
				// reach the same four records.
				c.T8 = c.V0 + c.V1;
				do
				{
					Interrupts.Poll(c, m);

					c.At = 2149056512u;
					c.At = c.At + c.A0;
					// Each rotated coordinate is multiplied by the signed scale at +126 and
					// divided by 256 toward zero, adding 255 first when negative, then offset by
					// the centre; e.g. −37 at scale 128 gives −4736, −4481 after the bias, then
					// −18, matching +18 for +37.
					c.V1 = (uint)(short)ms.ReadU16(c.At - 31628);
					c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
					long scaled0 = (long)(int)c.V1 * (long)(int)c.V0;
					c.LO = (uint)(scaled0);
					c.HI = (uint)(scaled0 >> 32);
					c.V0 = c.LO;
					if ((int)c.V0 < 0)
					{
						c.V0 = c.V0 + 255u;
					}
					c.V0 = (uint)((int)c.V0 >> 8);
					c.V0 = c.A1 + c.V0;
					// x values go to +8, +20, +32 and +44, y values to +10, +22, +34 and +46, four
					// corners per record.
					ms.WriteU16(c.T8 + 8, (ushort)(c.V0));

					c.At = 2149056512u;
					c.At = c.At + c.A0;
					c.V1 = (uint)(short)ms.ReadU16(c.At - 31626);
					c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
					long scaled1 = (long)(int)c.V1 * (long)(int)c.V0;
					c.LO = (uint)(scaled1);
					c.HI = (uint)(scaled1 >> 32);
					c.V0 = c.LO;
					if ((int)c.V0 < 0)
					{
						c.V0 = c.V0 + 255u;
					}
					c.V0 = (uint)((int)c.V0 >> 8);
					c.V0 = c.A2 + c.V0;
					ms.WriteU16(c.T8 + 10, (ushort)(c.V0));

					c.At = 2149056512u;
					c.At = c.At + c.A0;
					c.V1 = (uint)(short)ms.ReadU16(c.At - 31624);
					c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
					long scaled2 = (long)(int)c.V1 * (long)(int)c.V0;
					c.LO = (uint)(scaled2);
					c.HI = (uint)(scaled2 >> 32);
					c.V0 = c.LO;
					if ((int)c.V0 < 0)
					{
						c.V0 = c.V0 + 255u;
					}
					c.V0 = (uint)((int)c.V0 >> 8);
					c.V0 = c.A1 + c.V0;
					ms.WriteU16(c.T8 + 20, (ushort)(c.V0));

					c.At = 2149056512u;
					c.At = c.At + c.A0;
					c.V1 = (uint)(short)ms.ReadU16(c.At - 31622);
					c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
					long scaled3 = (long)(int)c.V1 * (long)(int)c.V0;
					c.LO = (uint)(scaled3);
					c.HI = (uint)(scaled3 >> 32);
					c.V0 = c.LO;
					if ((int)c.V0 < 0)
					{
						c.V0 = c.V0 + 255u;
					}
					c.V0 = (uint)((int)c.V0 >> 8);
					c.V0 = c.A2 + c.V0;
					ms.WriteU16(c.T8 + 22, (ushort)(c.V0));

					c.At = 2149056512u;
					c.At = c.At + c.A0;
					c.V1 = (uint)(short)ms.ReadU16(c.At - 31620);
					c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
					long scaled4 = (long)(int)c.V1 * (long)(int)c.V0;
					c.LO = (uint)(scaled4);
					c.HI = (uint)(scaled4 >> 32);
					c.V0 = c.LO;
					if ((int)c.V0 < 0)
					{
						c.V0 = c.V0 + 255u;
					}
					c.V0 = (uint)((int)c.V0 >> 8);
					c.V0 = c.A1 + c.V0;
					ms.WriteU16(c.T8 + 32, (ushort)(c.V0));

					c.At = 2149056512u;
					c.At = c.At + c.A0;
					c.V1 = (uint)(short)ms.ReadU16(c.At - 31618);
					c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
					long scaled5 = (long)(int)c.V1 * (long)(int)c.V0;
					c.LO = (uint)(scaled5);
					c.HI = (uint)(scaled5 >> 32);
					c.V0 = c.LO;
					if ((int)c.V0 < 0)
					{
						c.V0 = c.V0 + 255u;
					}
					c.V0 = (uint)((int)c.V0 >> 8);
					c.V0 = c.A2 + c.V0;
					ms.WriteU16(c.T8 + 34, (ushort)(c.V0));

					c.At = 2149056512u;
					c.At = c.At + c.A0;
					c.V1 = (uint)(short)ms.ReadU16(c.At - 31616);
					c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
					long scaled6 = (long)(int)c.V1 * (long)(int)c.V0;
					c.LO = (uint)(scaled6);
					c.HI = (uint)(scaled6 >> 32);
					c.V0 = c.LO;
					if ((int)c.V0 < 0)
					{
						c.V0 = c.V0 + 255u;
					}
					c.V0 = (uint)((int)c.V0 >> 8);
					c.V0 = c.A1 + c.V0;
					ms.WriteU16(c.T8 + 44, (ushort)(c.V0));

					c.At = 2149056512u;
					c.At = c.At + c.A0;
					c.V1 = (uint)(short)ms.ReadU16(c.At - 31614);
					c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
					long scaled7 = (long)(int)c.V1 * (long)(int)c.V0;
					c.LO = (uint)(scaled7);
					c.HI = (uint)(scaled7 >> 32);
					c.V0 = c.LO;
					// The table offset advances before the last product is used; the loop test at
					// the bottom compares this new value against 48.
					c.A0 = c.A0 + 16u;
					if ((int)c.V0 < 0)
					{
						c.V0 = c.V0 + 255u;
					}
					c.V0 = (uint)((int)c.V0 >> 8);
					c.V0 = c.A2 + c.V0;
					ms.WriteU16(c.T8 + 46, (ushort)(c.V0));

					// Bit 0 of +124 picks 64 or 128 for all twelve colour bytes, so the shade
					// alternates on each call where steps 1 and 2 increment +124.
					c.V0 = ms.ReadU16(c.S3 + 124);
					c.V0 = c.V0 & 1u;
					c.V0 = c.V0 << 6;
					c.V0 = c.V0 + 64u;
					ms.WriteU8(c.T8 + 42, (byte)(c.V0));
					ms.WriteU8(c.T8 + 30, (byte)(c.V0));
					ms.WriteU8(c.T8 + 18, (byte)(c.V0));
					ms.WriteU8(c.T8 + 6, (byte)(c.V0));
					ms.WriteU8(c.T8 + 41, (byte)(c.V0));
					ms.WriteU8(c.T8 + 29, (byte)(c.V0));
					ms.WriteU8(c.T8 + 17, (byte)(c.V0));
					ms.WriteU8(c.T8 + 5, (byte)(c.V0));
					ms.WriteU8(c.T8 + 40, (byte)(c.V0));
					ms.WriteU8(c.T8 + 28, (byte)(c.V0));
					ms.WriteU8(c.T8 + 16, (byte)(c.V0));
					ms.WriteU8(c.T8 + 4, (byte)(c.V0));
					c.V0 = (uint)((int)c.A0 < 48 ? 1 : 0);
					c.T8 = ms.ReadU32(c.T8 + 0);
				} while (c.V0 != 0);

				// The fourth record is centred 4 to the side instead of 2, and keeps the y centre
				// from above.
				c.V0 = ms.ReadU16(c.S3 + 20);
				c.V1 = (uint)(short)ms.ReadU16(c.S3 + 2);
				c.A1 = c.V1 + 4u;
				if (c.V0 == 0)
				{
					c.A1 = c.V1 - 4u;
				}
				// Its twelve bytes get half the scale, rounded toward zero by adding the sign bit
				// before shifting; e.g. scale 256 gives 128.
				c.V0 = ms.ReadU16(c.S3 + 126);
				c.V0 = c.V0 << 16;
				c.V1 = (uint)((int)c.V0 >> 16);
				c.V0 = c.V0 >> 31;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 >> 1;
				ms.WriteU8(c.T8 + 42, (byte)(c.V1));
				ms.WriteU8(c.T8 + 30, (byte)(c.V1));
				ms.WriteU8(c.T8 + 18, (byte)(c.V1));
				ms.WriteU8(c.T8 + 6, (byte)(c.V1));
				ms.WriteU8(c.T8 + 41, (byte)(c.V1));
				ms.WriteU8(c.T8 + 29, (byte)(c.V1));
				ms.WriteU8(c.T8 + 17, (byte)(c.V1));
				ms.WriteU8(c.T8 + 5, (byte)(c.V1));
				ms.WriteU8(c.T8 + 40, (byte)(c.V1));
				ms.WriteU8(c.T8 + 28, (byte)(c.V1));
				ms.WriteU8(c.T8 + 16, (byte)(c.V1));
				ms.WriteU8(c.T8 + 4, (byte)(c.V1));

				// It is a square with half-size (256 − scale) / 8, rounded toward zero, around the
				// centre: scale 192 gives 8, so x spans A1−8 to A1+8; it shrinks to nothing at
				// 256, while the other three records grow with the scale.
				c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
				c.V1 = 256u;
				c.V0 = c.V1 - c.V0;
				if ((int)c.V0 < 0)
				{
					c.V0 = c.V0 + 7u;
				}
				c.V0 = (uint)((int)c.V0 >> 3);
				c.V0 = c.A1 - c.V0;
				ms.WriteU16(c.T8 + 32, (ushort)(c.V0));
				ms.WriteU16(c.T8 + 8, (ushort)(c.V0));

				c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
				c.V0 = c.V1 - c.V0;
				if ((int)c.V0 < 0)
				{
					c.V0 = c.V0 + 7u;
				}
				c.V0 = (uint)((int)c.V0 >> 3);
				c.V0 = c.A1 + c.V0;
				ms.WriteU16(c.T8 + 44, (ushort)(c.V0));
				ms.WriteU16(c.T8 + 20, (ushort)(c.V0));

				c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
				c.V0 = c.V1 - c.V0;
				if ((int)c.V0 < 0)
				{
					c.V0 = c.V0 + 7u;
				}
				c.V0 = (uint)((int)c.V0 >> 3);
				c.V0 = c.A2 - c.V0;
				ms.WriteU16(c.T8 + 22, (ushort)(c.V0));
				ms.WriteU16(c.T8 + 10, (ushort)(c.V0));

				c.V0 = (uint)(short)ms.ReadU16(c.S3 + 126);
				c.V0 = c.V1 - c.V0;
				if ((int)c.V0 < 0)
				{
					c.V0 = c.V0 + 7u;
				}
				c.V0 = (uint)((int)c.V0 >> 3);
				c.V0 = c.A2 + c.V0;
				ms.WriteU16(c.T8 + 46, (ushort)(c.V0));
				ms.WriteU16(c.T8 + 34, (ushort)(c.V0));
			}

			// Restores the registers saved on entry and releases the 64-byte frame.
			c.RA = ms.ReadU32(c.SP + 60);
			c.FP = ms.ReadU32(c.SP + 56);
			c.S7 = ms.ReadU32(c.SP + 52);
			c.S6 = ms.ReadU32(c.SP + 48);
			c.S5 = ms.ReadU32(c.SP + 44);
			c.S4 = ms.ReadU32(c.SP + 40);
			c.S3 = ms.ReadU32(c.SP + 36);
			c.S2 = ms.ReadU32(c.SP + 32);
			c.S1 = ms.ReadU32(c.SP + 28);
			c.S0 = ms.ReadU32(c.SP + 24);
			c.SP = c.SP + 64;
		}
	}
}
