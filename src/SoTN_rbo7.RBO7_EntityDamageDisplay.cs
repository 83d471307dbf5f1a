/*
 * Runs on emulated CPU state: the working methods take arguments in CpuContext registers, save the
 * registers they clobber on the emulated stack, and reach memory through the PSMemory cast of
 * IMemory. RBO7_EntityDamageDisplay is a per-call state machine for one entity. It splits a value
 * into decimal digits, fills a linked list of 52-byte records with per-digit offsets and sizes,
 * animates those records until a timer runs out, then calls the routine at 0x801992EC on itself.
 * RBO7_CreateEntityWhenInVerticalRange filters a layout record by height and type bits and hands
 * it, with an entity slot, to RBO7_CreateEntityFromLayout, which calls that same routine on the
 * slot before copying the record's fields in. The two public range methods first let a widescreen
 * pre-hook veto the work.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
	public static partial class SoTN_rbo7
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO7_EntityDamageDisplay(CpuContext c, IMemory m)
		{
			PSMemory p = (PSMemory)(m);
			// Reserves 32 bytes of emulated stack and saves S0, S1, S2 and RA. Every path leaves
			// through Block_13, which restores them, so any new exit must jump there.
			c.SP -= 32;
			p.WriteU32(c.SP + 16, c.S0);
			// S0 holds the entity pointer from A0 for the whole method; every +offset below is
			// relative to it.
			c.S0 = c.A0;
			p.WriteU32(c.SP + 28, c.RA);
			p.WriteU32(c.SP + 24, c.S2);
			p.WriteU32(c.SP + 20, c.S1);
			// When halfword +136 is nonzero, word +0 is copied from 0x800733D8 and word +4 from
			// 0x800733DC minus 0x100000; with +136 zero both keep their values.
			c.V0 = p.ReadU16(c.S0 + 136);
			if (c.V0 == 0)
			{
				c.V1 = 0xFFF00000u;
			}
			else
			{
				c.V1 = 0xFFF00000u;
				c.V0 = 0x80070000u;
				c.V0 = p.ReadU32(c.V0 + 13272);
				p.WriteU32(c.S0, c.V0);
				c.V0 = 0x80070000u;
				c.V0 = p.ReadU32(c.V0 + 13276);
				c.V0 = c.V0 + c.V1;
				p.WriteU32(c.S0 + 4, c.V0);
			}
			// Halfword +44 is the state: 0 runs the setup below, 1 jumps to the per-call animation
			// at Block_7, and any other value returns at once.
			c.V1 = p.ReadU16(c.S0 + 44);
			if (c.V1 == 0)
			{
				c.V0 = 1;
			}
			else
			{
				c.V0 = 1;
				if (c.V1 == c.V0)
				{
					c.V0 = 0xFFFF;
					goto Block_7;
				}
				c.V0 = 0xFFFF;
				goto Block_13;
			}
			// Halfword +46 counts setup attempts; at 9 the entity goes straight to the 0x801992EC
			// call at Block_8.
			c.V1 = p.ReadU16(c.S0 + 46);
			c.V0 = 9;
			if (c.V1 == c.V0)
			{
				goto Block_8;
			}
			// S1 keeps halfword +48: bits 0-13 are the value shown, while bit 14 and the exact
			// value 0xC000 select the variants below.
			c.S1 = p.ReadU16(c.S0 + 48);
			// Digits are extracted only on the first attempt (+46 zero); later attempts reuse the
			// stored digits and go straight to Block_30.
			if (c.V1 != 0)
			{
				c.S2 = c.S0 + 126;
			}
			else
			{
				c.S2 = c.S0 + 126;
				// RBO7_InitializeEntity receives the address 0x80180414 in A0.
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 1044;
				c.RA = 0x801974B8u;
				RBO7_InitializeEntity(c, m);
				c.V1 = c.S1 & 0xFFFF;
				c.V0 = 49152;
				if (c.V1 == c.V0)
				{
					p.WriteU16(c.S0 + 44, (ushort)0);
				}
				else
				{
					p.WriteU16(c.S0 + 44, (ushort)0);
					// Multiply-high by 0x10624DD3 then shift right 6 divides by 1000, so A0
					// becomes the thousands part of A2 = S1 & 0x3FFF; for example, 1234 gives 1.
					c.V0 = 0x10620000u;
					c.V0 = c.V0 | 19923;
					c.A2 = c.S1 & 16383;
					ulong lc_tmp0 = (ulong)c.A2 * (ulong)c.V0;
					c.LO = (uint)(lc_tmp0);
					c.HI = (uint)(lc_tmp0 >> 32);
					c.V0 = c.HI;
					c.A0 = c.V0 >> 6;
					c.A1 = c.A0 & 0xFFFF;
					// +124 and +126 are each incremented once per significant digit, so leading
					// zeros are skipped: for 56 they rise by 2, for 1234 by 4.
					if (c.A1 == 0)
					{
						c.V0 = c.A1 << 5;
					}
					else
					{
						c.V0 = c.A1 << 5;
						c.V0 = p.ReadU16(c.S0 + 124);
						c.V1 = p.ReadU16(c.S0 + 126);
						c.V0 = c.V0 + 1;
						c.V1 = c.V1 + 1;
						p.WriteU16(c.S0 + 124, (ushort)c.V0);
						p.WriteU16(c.S0 + 126, (ushort)c.V1);
						c.V0 = c.A1 << 5;
					}
					// Builds 1000 * A1 as ((32A1 - A1) * 4 + A1) * 8; T0 keeps the remainder below
					// 1000.
					c.V0 = c.V0 - c.A1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 << 3;
					c.T0 = c.A2 - c.V0;
					// Multiply-high by 0x51EB851F then shift 5 divides by 100, giving the hundreds
					// digit; the thousands part is stored at +128 meanwhile.
					c.V1 = unchecked((uint)(20971 << 16));
					c.V1 = c.V1 | 34079;
					c.V0 = c.T0 & 0xFFFF;
					ulong lc_tmp1 = (ulong)c.V0 * (ulong)c.V1;
					c.LO = (uint)(lc_tmp1);
					c.HI = (uint)(lc_tmp1 >> 32);
					p.WriteU8(c.S0 + 128, (byte)c.A0);
					c.V0 = c.HI;
					c.A0 = c.V0 >> 5;
					c.V0 = c.A0 & 0xFFFF;
					// The hundreds digit counts when nonzero or when a higher digit already
					// counted (+126 nonzero), so inner zeros such as in 1034 are kept.
					if (c.V0 == 0)
					{
						c.V0 = p.ReadU16(c.S0 + 126);
						if (c.V0 == 0)
						{
							c.V1 = c.A0 & 0xFFFF;
							goto Block_20;
						}
						else
						{
							c.V1 = c.A0 & 0xFFFF;
						}
					}
					c.V0 = p.ReadU16(c.S0 + 124);
					c.V1 = p.ReadU16(c.S0 + 126);
					c.V0 = c.V0 + 1;
					c.V1 = c.V1 + 1;
					p.WriteU16(c.S0 + 124, (ushort)c.V0);
					p.WriteU16(c.S0 + 126, (ushort)c.V1);
					c.V1 = c.A0 & 0xFFFF;
					Block_20:;
					// Subtracts 100 * V1, built as ((2V1 + V1) * 8 + V1) * 4.
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 3;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 2;
					c.T0 = c.T0 - c.V0;
					// Multiply-high by 0xCCCCCCCD then shift 3 divides by 10, giving the tens
					// digit; the hundreds digit goes to +129.
					c.V1 = 0xCCCC0000u;
					c.V1 = c.V1 | 52429;
					c.V0 = c.T0 & 0xFFFF;
					ulong lc_tmp2 = (ulong)c.V0 * (ulong)c.V1;
					c.LO = (uint)(lc_tmp2);
					c.HI = (uint)(lc_tmp2 >> 32);
					p.WriteU8(c.S0 + 129, (byte)c.A0);
					c.V0 = c.HI;
					c.A0 = c.V0 >> 3;
					c.V0 = c.A0 & 0xFFFF;
					// Same rule for the tens digit, with +126 read through S2.
					if (c.V0 == 0)
					{
						c.V0 = p.ReadU16(c.S2);
						if (c.V0 == 0)
						{
							goto Block_28;
						}
					}
					c.V0 = p.ReadU16(c.S0 + 124);
					c.V0 = c.V0 + 1;
					p.WriteU16(c.S0 + 124, (ushort)c.V0);
					c.V0 = p.ReadU16(c.S2);
					c.V0 = c.V0 + 1;
					p.WriteU16(c.S2, (ushort)c.V0);
					Block_28:;
					// The tens digit goes to +130 and the last remainder to +131. The ones digit
					// is always counted, so a value of 0 still shows one digit; 1234 ends as 1, 2,
					// 3, 4 in +128 to +131.
					c.V0 = p.ReadU16(c.S0 + 124);
					c.V1 = c.A0 & 0xFFFF;
					p.WriteU8(c.S0 + 130, (byte)c.A0);
					c.V0 = c.V0 + 1;
					p.WriteU16(c.S0 + 124, (ushort)c.V0);
					c.V0 = c.V1 << 2;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 1;
					c.T0 = c.T0 - c.V0;
					c.V1 = p.ReadU16(c.S2);
					c.V0 = c.S1 & 16384;
					c.V1 = c.V1 + 1;
					p.WriteU16(c.S2, (ushort)c.V1);
					if (c.V0 == 0)
					{
						p.WriteU8(c.S0 + 131, (byte)c.T0);
						goto Block_30;
					}
					else
					{
						p.WriteU8(c.S0 + 131, (byte)c.T0);
					}
				}
				c.V0 = p.ReadU16(c.S0 + 124);
				c.V0 = c.V0 + 1;
				p.WriteU16(c.S0 + 124, (ushort)c.V0);
			}
			Block_30:;
			// Calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = +124. Its
			// result, sign-extended from 16 bits, is a record index; zero skips setup, leaving the
			// state at 0 so it is tried again.
			c.V0 = 0x80040000u;
			c.V0 = p.ReadU32(c.V0 - 14408);
			c.A1 = p.ReadU16(c.S0 + 124);
			c.A0 = 4;
			// RA is set to the address where execution resumes after the call, since the callee
			// may save or read it.
			c.RA = 0x80197640u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = unchecked((uint)((int)c.V0 >> 16));
			if (c.A0 == 0)
			{
				c.V0 = c.A0 << 1;
			}
			else
				{
					// The record address is 0x80086FEC + 52 * index, built as (3i * 4 + i) * 4.
					// The index is kept in +100 for state 1, and bit 0x800000 is set in word +52.
					c.V0 = c.A0 << 1;
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V1 = 0x80080000u;
					c.V1 = c.V1 + 28652;
					c.A3 = c.V0 + c.V1;
					c.T2 = 0;
					c.V0 = p.ReadU32(c.S0 + 52);
					c.V1 = 8388608;
					p.WriteU32(c.S0 + 100, c.A0);
					// A0 = 4 - digit count points at the first significant digit in +128..+131,
					// and T0 = -2 * count is the first x offset, stepping by 4; for 56 that gives
					// A0 = 2 and offsets -4 and 0.
					c.A0 = 4;
					c.V0 = c.V0 | c.V1;
					p.WriteU32(c.S0 + 52, c.V0);
					c.V1 = p.ReadU16(c.S2);
					c.V0 = p.ReadU16(c.S2);
					c.A0 = c.A0 - c.V1;
					c.V0 = c.V0 << 1;
					if (c.A3 == 0)
					{
						c.T0 = 0 - c.V0;
					}
					else
					{
						c.T0 = 0 - c.V0;
						c.T5 = c.S1 & 49152;
						c.T1 = 74;
						c.A2 = 82;
						c.T3 = 5;
						c.T4 = 0xFFFFFFF0u;
						c.V1 = c.S1 & 16384;
						c.V0 = c.T2 & 0xFFFF;
						// Walks the list through each record's first word until it is zero. T2
						// counts passes; on the first pass a prefix record is set up when S1 has
						// bit 14 or equals 0xC000.
						for (; ; )
						{
							Interrupts.Poll(c, m);
							if (c.V0 != 0)
							{
								c.V0 = 49152;
							}
							else
							{
								c.V0 = 49152;
								if (c.T5 != c.V0)
								{
									c.T2 = c.T2 + 1;
								}
								else
								{
									c.T2 = c.T2 + 1;
									c.V0 = 67;
									p.WriteU8(c.A3 + 36, (byte)c.V0);
									p.WriteU8(c.A3 + 12, (byte)c.V0);
									c.V0 = 89;
									p.WriteU8(c.A3 + 48, (byte)c.V0);
									p.WriteU8(c.A3 + 24, (byte)c.V0);
									c.V0 = 11;
									p.WriteU8(c.A3 + 25, (byte)c.T1);
									p.WriteU8(c.A3 + 13, (byte)c.T1);
									p.WriteU8(c.A3 + 49, (byte)c.A2);
									p.WriteU8(c.A3 + 37, (byte)c.A2);
									p.WriteU16(c.A3 + 28, (ushort)c.V0);
									p.WriteU16(c.A3 + 30, (ushort)c.T3);
									p.WriteU16(c.A3 + 16, (ushort)0);
									p.WriteU16(c.A3 + 18, (ushort)c.T4);
									goto Block_34;
								}
								// With neither flag, Block_36 is reached without advancing A3, so
								// the same first record is filled as a digit on the next pass.
								if (c.V1 == 0)
								{
									c.V0 = 32;
									goto Block_36;
								}
								else
								{
									c.V0 = 32;
									p.WriteU8(c.A3 + 36, (byte)c.V0);
									p.WriteU8(c.A3 + 12, (byte)c.V0);
									c.V0 = 66;
									p.WriteU8(c.A3 + 48, (byte)c.V0);
									p.WriteU8(c.A3 + 24, (byte)c.V0);
									c.V0 = 17;
									p.WriteU16(c.A3 + 28, (ushort)c.V0);
									c.V0 = 0xFFFFFFE8u;
									p.WriteU8(c.A3 + 25, (byte)c.T1);
									p.WriteU8(c.A3 + 13, (byte)c.T1);
									p.WriteU8(c.A3 + 49, (byte)c.A2);
									p.WriteU8(c.A3 + 37, (byte)c.A2);
									p.WriteU16(c.A3 + 30, (ushort)c.T3);
									p.WriteU16(c.A3 + 16, (ushort)0);
									p.WriteU16(c.A3 + 18, (ushort)c.V0);
									goto Block_34;
								}
							}
							// Digit record: x offset T0 and y offset -16; +28/+30 get 3 and 5 with
							// bit 14, or 23 and 0 without.
							p.WriteU16(c.A3 + 16, (ushort)c.T0);
							if (c.V1 == 0)
							{
								p.WriteU16(c.A3 + 18, (ushort)c.T4);
							}
							else
							{
								p.WriteU16(c.A3 + 18, (ushort)c.T4);
								c.V0 = 3;
								p.WriteU16(c.A3 + 28, (ushort)c.V0);
								p.WriteU16(c.A3 + 30, (ushort)c.T3);
								goto Block_43;
							}
							c.V0 = 23;
							p.WriteU16(c.A3 + 28, (ushort)c.V0);
							p.WriteU16(c.A3 + 30, (ushort)0);
							Block_43:;
							// Digit d maps to byte pair 8d+24 and 8d+30, while 0 uses 104 and 110;
							// for example, 3 gives 48 and 54.
							c.V0 = c.A0 & 0xFFFF;
							c.V0 = c.S0 + c.V0;
							c.V0 = p.ReadU8(c.V0 + 128);
							if (c.V0 == 0)
							{
								c.V0 = c.V0 << 3;
							}
							else
							{
								c.V0 = c.V0 << 3;
								c.A1 = c.V0 + 24;
								c.V0 = c.V0 + 30;
								p.WriteU8(c.A3 + 36, (byte)c.A1);
								p.WriteU8(c.A3 + 12, (byte)c.A1);
								goto Block_48;
							}
							c.V0 = 104;
							p.WriteU8(c.A3 + 36, (byte)c.V0);
							p.WriteU8(c.A3 + 12, (byte)c.V0);
							c.V0 = 110;
							Block_48:;
							p.WriteU8(c.A3 + 48, (byte)c.V0);
							p.WriteU8(c.A3 + 24, (byte)c.V0);
							// Advances the x offset and digit index for the next record.
							c.T0 = c.T0 + 4;
							c.A0 = c.A0 + 1;
							c.V0 = 64;
							p.WriteU8(c.A3 + 25, (byte)c.V0);
							p.WriteU8(c.A3 + 13, (byte)c.V0);
							c.V0 = 73;
							p.WriteU8(c.A3 + 49, (byte)c.V0);
							p.WriteU8(c.A3 + 37, (byte)c.V0);
							Block_34:;
							// Shared tail for every filled record: constant halfwords at +26, +38
							// and +50, then follows the next pointer.
							c.V0 = 26;
							p.WriteU16(c.A3 + 26, (ushort)c.V0);
							c.V0 = 504;
							p.WriteU16(c.A3 + 38, (ushort)c.V0);
							c.V0 = 8;
							p.WriteU16(c.A3 + 50, (ushort)c.V0);
							c.A3 = p.ReadU32(c.A3);
							Block_36:;
							if (c.A3 == 0)
							{
								break;
							}
							c.V0 = c.T2 & 0xFFFF;
						}
						c.V0 = c.T2 & 0xFFFF;
					}
					c.V0 = p.ReadU16(c.S0 + 44);
					c.V1 = 64;
					p.WriteU16(c.S0 + 46, (ushort)0);
					p.WriteU16(c.S0 + 132, (ushort)c.V1);
					c.V0 = c.V0 + 1;
					p.WriteU16(c.S0 + 44, (ushort)c.V0);
			}
			// Reached on both success and a zero result from the pointer call, so failed attempts
			// advance +46 toward the limit of 9.
			c.V0 = p.ReadU16(c.S0 + 46);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.S0 + 46, (ushort)c.V0);
			goto Block_13;
			Block_7:;
			// State 1: adding 0xFFFF drops the 16-bit timer +132 by one per call; at 0 the entity
			// goes to the 0x801992EC call.
			c.V1 = p.ReadU16(c.S0 + 132);
			c.A0 = c.V1 + c.V0;
			c.V0 = c.A0;
			p.WriteU16(c.S0 + 132, (ushort)c.V0);
			c.V0 = c.V0 & 0xFFFF;
			if (c.V0 != 0)
			{
				goto Block_10;
			}
			Block_8:;
			c.A0 = c.S0;
			c.RA = 0x8019785Cu;
			Dispatcher.Call(c, m, 0x801992ECu);
			goto Block_13;
			Block_10:;
			// Recomputes the first record from the index saved in +100.
			c.V1 = p.ReadU32(c.S0 + 100);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000u;
			c.V1 = c.V1 + 28652;
			c.A3 = c.V0 + c.V1;
			// The table index joins bits 14-15 of +48, as (x >> 13) & 6, with the timer's low bit,
			// so T0 from the halfword table at 0x80180B84 alternates each call. For example, +48 =
			// 0x4000 with timer 63 gives index 3, byte offset 6.
			c.V1 = p.ReadU16(c.S0 + 48);
			c.V0 = c.A0 & 1;
			c.V1 = c.V1 >> 13;
			c.V1 = c.V1 & 6;
			c.V0 = c.V1 | c.V0;
			c.V0 = c.V0 << 1;
			c.At = 0x80180000u;
			c.At = c.At + c.V0;
			c.T0 = p.ReadU16(c.At + 2948);
			if (c.V1 == 0)
			{
				c.V0 = 4;
			}
			else
			{
				c.V0 = 4;
				if (c.V1 != c.V0)
				{
					if (c.A3 != 0)
					{
						c.T1 = 0xFFFF;
						do
						{
							Interrupts.Poll(c, m);
							// A timer of 60 or more grows both half sizes by 1, 56-59 shrinks them
							// by 1, and below 56 leaves them unchanged.
							c.V1 = p.ReadU16(c.S0 + 132);
							c.V0 = unchecked((uint)((int)c.V1 < 60 ? 1 : 0));
							if (c.V0 != 0)
							{
								c.V0 = unchecked((uint)((int)c.V1 < 56 ? 1 : 0));
							}
							else
							{
								c.V0 = unchecked((uint)((int)c.V1 < 56 ? 1 : 0));
								c.V0 = p.ReadU16(c.A3 + 28);
								c.V1 = p.ReadU16(c.A3 + 30);
								c.V0 = c.V0 + 1;
								c.V1 = c.V1 + 1;
								goto Block_16;
							}
							if (c.V0 != 0)
							{
								goto Block_17;
							}
							c.V0 = p.ReadU16(c.A3 + 28);
							c.V1 = p.ReadU16(c.A3 + 30);
							c.V0 = c.V0 + c.T1;
							c.V1 = c.V1 + c.T1;
							Block_16:;
							p.WriteU16(c.A3 + 28, (ushort)c.V0);
							p.WriteU16(c.A3 + 30, (ushort)c.V1);
							Block_17:;
							// Corners are the entity position (+2, +6) plus the record offset
							// (+16, +18), spread by half width +28 and half height +30: +8/+32
							// left, +20/+44 right, +10/+22 top, +34/+46 bottom.
							c.V1 = p.ReadU16(c.S0 + 2);
							c.A2 = p.ReadU16(c.S0 + 6);
							c.V0 = p.ReadU16(c.A3 + 16);
							c.A1 = p.ReadU16(c.A3 + 28);
							c.A0 = p.ReadU16(c.A3 + 28);
							c.V1 = c.V1 + c.V0;
							c.A1 = c.V1 - c.A1;
							c.A0 = c.A0 + c.V1;
							c.V0 = p.ReadU16(c.A3 + 18);
							c.V1 = p.ReadU16(c.A3 + 30);
							p.WriteU16(c.A3 + 14, (ushort)c.T0);
							p.WriteU16(c.A3 + 32, (ushort)c.A1);
							p.WriteU16(c.A3 + 8, (ushort)c.A1);
							p.WriteU16(c.A3 + 44, (ushort)c.A0);
							p.WriteU16(c.A3 + 20, (ushort)c.A0);
							c.A2 = c.A2 + c.V0;
							c.V0 = p.ReadU16(c.A3 + 30);
							c.V1 = c.V1 + c.A2;
							p.WriteU16(c.A3 + 46, (ushort)c.V1);
							p.WriteU16(c.A3 + 34, (ushort)c.V1);
							c.V0 = c.A2 - c.V0;
							p.WriteU16(c.A3 + 22, (ushort)c.V0);
							p.WriteU16(c.A3 + 10, (ushort)c.V0);
							// +50 becomes 19 for timer values 1-5, and 2 before that.
							c.V0 = p.ReadU16(c.S0 + 132);
							c.V0 = unchecked((uint)((int)c.V0 < 6 ? 1 : 0));
							if (c.V0 != 0)
							{
								c.V0 = 19;
							}
							else
							{
								c.V0 = 19;
								c.V0 = 2;
							}
							p.WriteU16(c.A3 + 50, (ushort)c.V0);
							c.A3 = p.ReadU32(c.A3);
						} while (c.A3 != 0);
					}
					// After this loop, word +4 is moved only when +136 is zero.
					c.V0 = p.ReadU16(c.S0 + 136);
					if (c.V0 != 0)
					{
						goto Block_13;
					}
					else
					{
						goto Block_12;
					}
				}
			}
			if (c.A3 != 0)
			{
				do
				{
					Interrupts.Poll(c, m);
					// Half width +28 shrinks to a floor of 3 and half height +30 grows to a cap of
					// 10, one step per call.
					c.V0 = p.ReadU16(c.A3 + 28);
					c.V0 = unchecked((uint)((int)c.V0 < 4 ? 1 : 0));
					if (c.V0 == 0)
					{
						c.V0 = p.ReadU16(c.A3 + 28);
						c.V0 = c.V0 - 1;
						p.WriteU16(c.A3 + 28, (ushort)c.V0);
					}
					c.V0 = p.ReadU16(c.A3 + 30);
					c.V0 = unchecked((uint)((int)c.V0 < 10 ? 1 : 0));
					if (c.V0 != 0)
					{
						c.V0 = p.ReadU16(c.A3 + 30);
						c.V0 = c.V0 + 1;
						p.WriteU16(c.A3 + 30, (ushort)c.V0);
					}
					// Top is the base y minus h plus 5 and bottom is the base y plus 5, while the
					// bottom corners stay at x ± 3.
					c.A1 = p.ReadU16(c.S0 + 2);
					c.A0 = p.ReadU16(c.S0 + 6);
					c.V1 = p.ReadU16(c.A3 + 18);
					c.V0 = p.ReadU16(c.A3 + 30);
					c.A2 = p.ReadU16(c.A3 + 30);
					p.WriteU16(c.A3 + 14, (ushort)c.T0);
					c.A0 = c.A0 + c.V1;
					c.V0 = c.V0 - 5;
					c.A0 = c.A0 - c.V0;
					c.A2 = c.A2 + c.A0;
					c.V0 = p.ReadU16(c.A3 + 16);
					c.V1 = p.ReadU16(c.A3 + 28);
					p.WriteU16(c.A3 + 22, (ushort)c.A0);
					p.WriteU16(c.A3 + 10, (ushort)c.A0);
					p.WriteU16(c.A3 + 46, (ushort)c.A2);
					p.WriteU16(c.A3 + 34, (ushort)c.A2);
					c.A1 = c.A1 + c.V0;
					c.V0 = p.ReadU16(c.A3 + 28);
					c.V1 = c.A1 + c.V1;
					p.WriteU16(c.A3 + 20, (ushort)c.V1);
					c.V0 = c.A1 - c.V0;
					p.WriteU16(c.A3 + 8, (ushort)c.V0);
					c.V0 = c.A1 - 3;
					c.A1 = c.A1 + 3;
					p.WriteU16(c.A3 + 32, (ushort)c.V0);
					p.WriteU16(c.A3 + 44, (ushort)c.A1);
					c.V0 = p.ReadU16(c.S0 + 132);
					c.V0 = unchecked((uint)((int)c.V0 < 6 ? 1 : 0));
					if (c.V0 != 0)
					{
						c.V0 = 19;
					}
					else
					{
						c.V0 = 19;
						c.V0 = 2;
					}
					p.WriteU16(c.A3 + 50, (ushort)c.V0);
					c.A3 = p.ReadU32(c.A3);
				} while (c.A3 != 0);
			}
			Block_12:;
			// Subtracts 0x8000 from word +4 on each call that reaches here.
			c.V0 = p.ReadU32(c.S0 + 4);
			c.V1 = 0xFFFF8000u;
			c.V0 = c.V0 + c.V1;
			p.WriteU32(c.S0 + 4, c.V0);
			Block_13:;
			c.RA = p.ReadU32(c.SP + 28);
			c.S2 = p.ReadU32(c.SP + 24);
			c.S1 = p.ReadU32(c.SP + 20);
			c.S0 = p.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO7_CreateEntityFromLayout(CpuContext c, IMemory m)
		{
			PSMemory p = (PSMemory)(m);
			c.SP -= 32;
			p.WriteU32(c.SP + 16, c.S0);
			// A0 is the entity slot and A1 the layout record; the routine at 0x801992EC is called
			// on the slot first with A0 unchanged.
			c.S0 = c.A0;
			p.WriteU32(c.SP + 20, c.S1);
			p.WriteU32(c.SP + 24, c.RA);
			c.S1 = c.A1;
			c.RA = 0x80197AE0u;
			Dispatcher.Call(c, m, 0x801992ECu);
			// Layout halfword +4 packs an id in bits 0-9, stored at +38 and used to pick a word
			// for +40 from the table at 0x80180338, and bits 10-12 for +104; for example, 0x0C05
			// gives 5 and 3.
			c.V0 = p.ReadU16(c.S1 + 4);
			c.V0 = c.V0 & 0x3FF;
			p.WriteU16(c.S0 + 38, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S0 + 38);
			c.V0 = c.V0 << 2;
			c.At = 0x80180000u;
			c.At = c.At + c.V0;
			c.V0 = p.ReadU32(c.At + 824);
			p.WriteU32(c.S0 + 40, c.V0);
			// Position is stored relative to the halfwords at 0x8007308E and 0x80073092; for
			// example, layout x 300 with 256 there gives +2 = 44.
			c.V0 = p.ReadU16(c.S1);
			c.V1 = 0x80070000u;
			c.V1 = p.ReadU16(c.V1 + 12430);
			c.V0 = c.V0 - c.V1;
			p.WriteU16(c.S0 + 2, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S1 + 2);
			c.V1 = 0x80070000u;
			c.V1 = p.ReadU16(c.V1 + 12434);
			c.V0 = c.V0 - c.V1;
			p.WriteU16(c.S0 + 6, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S1 + 8);
			p.WriteU16(c.S0 + 48, (ushort)c.V0);
			// +50 keeps only the high byte of layout +6.
			c.V0 = p.ReadU16(c.S1 + 6);
			c.V0 = c.V0 >> 8;
			p.WriteU16(c.S0 + 50, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S1 + 4);
			c.V0 = c.V0 >> 10;
			c.V0 = c.V0 & 7;
			p.WriteU16(c.S0 + 104, (ushort)c.V0);
			c.RA = p.ReadU32(c.SP + 24);
			c.S1 = p.ReadU32(c.SP + 20);
			c.S0 = p.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO7_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m)
		{
			// A false result from the pre-hook skips the body; otherwise the body runs on the same
			// CpuContext.
			if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m))
			{
				return;
			}
			RBO7_CreateEntityWhenInVerticalRange_Impl(c, m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO7_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m)
		{
			PSMemory p = (PSMemory)(m);
			c.SP -= 24;
			// The window runs from the halfword at 0x80073092 minus 64 (clamped to 0 if negative
			// as a 16-bit value) to that halfword plus 288; for example, 100 gives 36..388, and 30
			// gives 0..318.
			c.V1 = 0x80070000u;
			c.V1 = p.ReadU16(c.V1 + 12434);
			c.A1 = c.A0;
			p.WriteU32(c.SP + 16, c.RA);
			c.V0 = c.V1 - 64;
			c.A0 = c.V0;
			c.V0 = c.V0 << 16;
			if ((int)c.V0 >= 0)
			{
				c.A2 = c.V1 + 288;
			}
			else
			{
				c.A2 = c.V1 + 288;
				c.A0 = 0;
			}
			// Layout y at +2 is sign-extended, and records outside the window, ends inclusive,
			// create nothing.
			c.V1 = unchecked((uint)(short)(p.ReadU16(c.A1 + 2)));
			c.V0 = c.A0 << 16;
			c.V0 = unchecked((uint)((int)c.V0 >> 16));
			c.V0 = unchecked((uint)((int)c.V1 < (int)c.V0 ? 1 : 0));
			if (c.V0 != 0)
			{
				c.V0 = c.A2 << 16;
			}
			else
			{
				c.V0 = c.A2 << 16;
				c.V0 = unchecked((uint)((int)c.V0 >> 16));
				c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
				if (c.V0 == 0)
				{
					// The top three bits of layout +4 decide: 0 creates only when the slot's
					// halfword +38 is zero, 0xA000 creates unconditionally, and any other value
					// creates nothing.
					c.V0 = p.ReadU16(c.A1 + 4);
					c.V1 = c.V0 & 0xE000;
					c.V0 = 0x8000;
					if (c.V1 == c.V0)
					{
						c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
					}
					else
					{
						c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
						if (c.V0 == 0)
						{
							if (c.V1 != 0)
							{
								goto Block_2;
							}
						}
						else
						{
							c.V0 = 0xA000;
							if (c.V1 != c.V0)
							{
								goto Block_2;
							}
							goto Block_0;
						}
						// The slot address is 0x800762D8 + 188 * byte +6, built as (3i * 16 - i) *
						// 4.
						c.V1 = p.ReadU8(c.A1 + 6);
						c.V0 = c.V1 << 1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 4;
						c.V0 = c.V0 - c.V1;
						c.V0 = c.V0 << 2;
						c.V1 = 0x80070000u;
						c.V1 = c.V1 + 25304;
						c.A0 = c.V0 + c.V1;
						c.V0 = p.ReadU16(c.A0 + 38);
						if (c.V0 != 0)
						{
							goto Block_2;
						}
						else
						{
							goto Block_1;
						}
						Block_0:;
						c.V0 = p.ReadU8(c.A1 + 6);
						c.A0 = c.V0 << 1;
						c.A0 = c.A0 + c.V0;
						c.A0 = c.A0 << 4;
						c.A0 = c.A0 - c.V0;
						c.A0 = c.A0 << 2;
						c.V0 = 0x80070000u;
						c.V0 = c.V0 + 25304;
						c.A0 = c.A0 + c.V0;
						Block_1:;
						// A1 still holds the layout record, so the slot in A0 is filled from it.
						c.RA = 0x80197C90u;
						RBO7_CreateEntityFromLayout(c, m);
					}
				}
			}
			Block_2:;
			c.RA = p.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RBO7_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m)
		{
			// Same pre-hook gate as the vertical version, followed by
			// RBO7_CreateEntityWhenInHorizontalRange_Impl.
			if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m))
			{
				return;
			}
			RBO7_CreateEntityWhenInHorizontalRange_Impl(c, m);
		}
	}
}
