/*
 * Walks lists of 16-bit part indices and updates the matching entries of a table of 188-byte
 * records, whose base pointer is read from the global slot at 0x80070000 - 15432. Lists end at a
 * zero index, and most walkers skip entries equal to 255 while still advancing the cursor. The
 * work on each part is passed to polarPlacePart_np3, func_801CDD00_np3 or func_801CD91C_np3, and
 * several walkers first add the halfword at +166 to the halfword at +156. Countdowns at +180
 * restart work only when they reach zero: func_801CDF1C_np3 keeps them in the global block, and
 * func_801CE1E8_np3 and func_801CE228_np3 clear them there. Two probes call a function pointer
 * stored at 0x80030000 - 14404 and reduce the flag word they get back to small codes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
	public static partial class SoTN_np3
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CDD80_np3(CpuContext c, IMemory m)
		{
			// The prologue reserves 48 bytes of emulated stack and saves S0–S2 and RA, and the
			// epilogue must read them back from the same offsets.
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 48;
			mem.WriteU32(c.SP + 32, c.S0);
			mem.WriteU32(c.SP + 40, c.S2);
			// S2 keeps the record pointer for the whole loop: its first halfword is passed as A2
			// on every call, and its word at +4 points to a parallel array of halfwords.
			c.S2 = c.A1;
			mem.WriteU32(c.SP + 44, c.RA);
			mem.WriteU32(c.SP + 36, c.S1);
			// S1 steps two bytes per list entry, skipped 255 entries included, so list entry k
			// always pairs with halfword k of that array.
			c.S1 = mem.ReadU32(c.S2 + 4);
			c.S0 = c.A0;
			while (true)
			{
				// The entry is read both sign-extended and raw, and a zero ends the list, so index
				// 0 can never name a part.
				c.V0 = (uint)(short)mem.ReadU16(c.S0);
				c.V1 = mem.ReadU16(c.S0);
				if (c.V0 == 0)
				{
					break;
				}
				c.V0 = c.V1 << 16;
				Interrupts.Poll(c, m);
				// Shifting left 16 and then arithmetically right 16 sign-extends the halfword, so
				// 0xFFFF becomes -1 and does not match 255.
				c.V1 = (uint)(((int)c.V0) >> 16);
				c.V0 = 255;
				if (c.V1 == c.V0)
				{
					c.S0 = c.S0 + 2;
				}
				else
				{
					c.S0 = c.S0 + 2;
					// These shifts compute 188 times the index: for i = 3, 3*2+3 = 9, 9<<4 = 144,
					// 144-3 = 141, and 141<<2 = 564 = 3*188.
					c.A0 = c.V1 << 1;
					c.A0 = c.A0 + c.V1;
					c.A0 = c.A0 << 4;
					c.A0 = c.A0 - c.V1;
					c.A0 = c.A0 << 2;
					c.V0 = 2147942400;
					// The table base is loaded from the global pointer on every entry and added to
					// the scaled index to give the entry address in A0.
					c.V0 = mem.ReadU32(c.V0 - 15432);
					c.A1 = (uint)(short)mem.ReadU16(c.S1);
					c.A2 = (uint)(short)mem.ReadU16(c.S2);
					c.A0 = c.A0 + c.V0;
					// RA is set to the emulated return address before each call, following the
					// MIPS convention the callees use.
					c.RA = 0x801CDDE0;
					func_801CDD00_np3(c, m);
				}
				c.S1 = c.S1 + 2;
			}
			c.V0 = c.V1 << 16;
			c.RA = mem.ReadU32(c.SP + 44);
			c.S2 = mem.ReadU32(c.SP + 40);
			c.S1 = mem.ReadU32(c.SP + 36);
			c.S0 = mem.ReadU32(c.SP + 32);
			c.SP = c.SP + 48;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CDE10_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			// A1 is the list cursor, and since this walker makes no calls it needs no saved
			// registers.
			c.A1 = c.A0;
			c.V0 = (uint)(short)mem.ReadU16(c.A1);
			c.V1 = mem.ReadU16(c.A1);
			// An empty list returns without touching the table.
			if (c.V0 == 0)
			{
				c.SP = c.SP - 16;
			}
			else
			{
				c.SP = c.SP - 16;
				// The 255 marker and the table base are loaded once before the loop and kept in A3
				// and A2.
				c.A3 = 255;
				c.A2 = 2147942400;
				c.A2 = mem.ReadU32(c.A2 - 15432);
				c.V0 = c.V1 << 16;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V1 = (uint)(((int)c.V0) >> 16);
					if (c.V1 == c.A3)
					{
						c.A1 = c.A1 + 2;
					}
					else
					{
						c.A1 = c.A1 + 2;
						c.V0 = c.V1 << 1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 4;
						c.V0 = c.V0 - c.V1;
						c.V0 = c.V0 << 2;
						c.V0 = c.V0 + c.A2;
						// The sum is stored as 16 bits, so it wraps: 0xFFF0 plus 0x0020 stores
						// 0x0010.
						c.V1 = mem.ReadU16(c.V0 + 156);
						c.A0 = mem.ReadU16(c.V0 + 166);
						c.V1 = c.V1 + c.A0;
						mem.WriteU16(c.V0 + 156, (ushort)(c.V1));
					}
					// The next entry is read at the bottom of the loop, so the first check before
					// the loop and this one together give a check-first walk.
					c.V0 = (uint)(short)mem.ReadU16(c.A1);
					c.V1 = mem.ReadU16(c.A1);
					if (c.V0 == 0)
					{
						break;
					}
					c.V0 = c.V1 << 16;
				}
				c.V0 = c.V1 << 16;
			}
			c.SP = c.SP + 16;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void polarPlacePartsWithAngvel_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 48;
			mem.WriteU32(c.SP + 32, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 40, c.RA);
			mem.WriteU32(c.SP + 36, c.S1);
			// The first entry is tested before the loop, so an empty list does nothing.
			c.V0 = (uint)(short)mem.ReadU16(c.S0);
			c.V1 = mem.ReadU16(c.S0);
			if (c.V0 == 0)
			{
				c.S1 = 255;
			}
			else
			{
				// S1 is callee-saved, so the 255 marker survives the polarPlacePart_np3 calls.
				c.S1 = 255;
				c.V0 = c.V1 << 16;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V0 = (uint)(((int)c.V0) >> 16);
					if (c.V0 == c.S1)
					{
						c.S0 = c.S0 + 2;
					}
					else
					{
						c.S0 = c.S0 + 2;
						c.A0 = c.V0 << 1;
						c.A0 = c.A0 + c.V0;
						c.A0 = c.A0 << 4;
						c.A0 = c.A0 - c.V0;
						c.V0 = 2147942400;
						c.V0 = mem.ReadU32(c.V0 - 15432);
						c.A0 = c.A0 << 2;
						c.A0 = c.A0 + c.V0;
						// The +166 halfword is added into +156 before placement, so
						// polarPlacePart_np3 sees the updated value.
						c.V0 = mem.ReadU16(c.A0 + 156);
						c.V1 = mem.ReadU16(c.A0 + 166);
						c.V0 = c.V0 + c.V1;
						mem.WriteU16(c.A0 + 156, (ushort)(c.V0));
						c.RA = 0x801CDEF4;
						polarPlacePart_np3(c, m);
					}
					// The entry is read again from S0 because the call does not preserve V0 and
					// V1.
					c.V0 = (uint)(short)mem.ReadU16(c.S0);
					c.V1 = mem.ReadU16(c.S0);
					if (c.V0 == 0)
					{
						break;
					}
					c.V0 = c.V1 << 16;
				}
				c.V0 = c.V1 << 16;
			}
			c.RA = mem.ReadU32(c.SP + 40);
			c.S1 = mem.ReadU32(c.SP + 36);
			c.S0 = mem.ReadU32(c.SP + 32);
			c.SP = c.SP + 48;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CDF1C_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			// A2 selects a slot: S1 = 2*A2 addresses a step index at +176 and a countdown at +180
			// in the block the global pointer names.
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.SP = c.SP - 32;
			mem.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A2 << 1;
			mem.WriteU32(c.SP + 24, c.RA);
			mem.WriteU32(c.SP + 16, c.S0);
			c.V0 = c.S1 + c.V0;
			c.V1 = mem.ReadU16(c.V0 + 176);
			c.V0 = mem.ReadU16(c.V0 + 180);
			// Records are 8 bytes, so step index 2 gives S0 = A1 + 16.
			c.V1 = c.V1 << 3;
			if (c.V0 != 0)
			{
				c.S0 = c.A1 + c.V1;
			}
			else
			{
				// On a zero countdown, the caller's A0 goes through unchanged as the part list,
				// and the current record becomes A1 for func_801CDD80_np3, which is reached
				// through Dispatcher by address.
				c.S0 = c.A1 + c.V1;
				c.A1 = c.S0;
				c.RA = 0x801CDF58;
				Dispatcher.Call(c, m, 0x801CDD80);
				c.V0 = 2147942400;
				c.V0 = mem.ReadU32(c.V0 - 15432);
				// The countdown restarts from the record's first halfword, the same value
				// func_801CDD80_np3 passes on as A2.
				c.V1 = mem.ReadU16(c.S0);
				c.V0 = c.S1 + c.V0;
				mem.WriteU16(c.V0 + 180, (ushort)(c.V1));
			}
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.A2 = c.S1 + c.V0;
			c.V0 = mem.ReadU16(c.A2 + 180);
			// With a duration of 3, the first call runs func_801CDD80_np3, stores 3 and decrements
			// it to 2. The next two calls bring it to 0 and step to the next record. A duration of
			// 0 wraps to 0xFFFF here.
			c.V0 = c.V0 - 1;
			mem.WriteU16(c.A2 + 180, (ushort)(c.V0));
			c.V0 = c.V0 & 0xFFFF;
			if (c.V0 == 0)
			{
				// A zero first halfword in the next record ends the sequence and resets the step
				// index to 0, so the records repeat.
				c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8);
				if (c.V0 != 0)
				{
					c.V0 = mem.ReadU16(c.A2 + 176);
					c.V0 = c.V0 + 1;
					mem.WriteU16(c.A2 + 176, (ushort)(c.V0));
				}
				else
				{
					mem.WriteU16(c.A2 + 176, (ushort)0);
				}
			}
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CDFD8_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 32;
			mem.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 24, c.RA);
			mem.WriteU32(c.SP + 16, c.S0);
			// Here A0 is a table entry, and its own halfword at +180 is the countdown.
			c.V0 = mem.ReadU16(c.S1 + 180);
			if (c.V0 != 0)
			{
				c.S0 = c.A1;
			}
			else
			{
				c.S0 = c.A1;
				// The arguments take the same shape as in func_801CDD80_np3: A0 is the entry, A1
				// is its signed halfword at +164, and A2 is A1 sign-extended from 16 bits.
				c.A2 = c.A1 << 16;
				c.A1 = (uint)(short)mem.ReadU16(c.S1 + 164);
				c.A2 = (uint)(((int)c.A2) >> 16);
				c.RA = 0x801CE00C;
				func_801CDD00_np3(c, m);
				// The low 16 bits of the incoming A1 become the countdown. With 5, it drops to 4
				// below, so the restart repeats every 5 calls.
				mem.WriteU16(c.S1 + 180, (ushort)(c.S0));
			}
			c.A0 = c.S1;
			c.V0 = mem.ReadU16(c.S1 + 180);
			c.V1 = mem.ReadU16(c.A0 + 156);
			c.A1 = mem.ReadU16(c.A0 + 166);
			// Every call, restart or not, decrements the countdown, adds +166 into +156 and places
			// the part.
			c.V0 = c.V0 - 1;
			c.V1 = c.V1 + c.A1;
			mem.WriteU16(c.A0 + 180, (ushort)(c.V0));
			mem.WriteU16(c.A0 + 156, (ushort)(c.V1));
			c.RA = 0x801CE034;
			polarPlacePart_np3(c, m);
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CE04C_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 32;
			mem.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A1;
			c.A2 = c.S0;
			c.A3 = 0;
			mem.WriteU32(c.SP + 24, c.RA);
			// The probe receives the signed halfword at entry+2, the 16-bit sign-extended sum of
			// entry+6 and buffer+24, the buffer in A2, and zero in A3.
			c.A1 = mem.ReadU16(c.S1 + 6);
			c.V0 = mem.ReadU16(c.S0 + 24);
			c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
			c.A1 = c.A1 + c.V0;
			c.A1 = c.A1 << 16;
			c.V0 = 2147745792;
			// The target is the function pointer stored at 0x80030000 - 14404, called through
			// Dispatcher.
			c.V0 = mem.ReadU32(c.V0 - 14404);
			c.A1 = (uint)(((int)c.A1) >> 16);
			c.RA = 0x801CE094;
			Dispatcher.Call(c, m, c.V0);
			// The first word of the buffer is read after the call. Bit 0 clear gives 0, bit 0 set
			// with bit 15 clear gives 1, and bit 15 set lets bit 14 choose between 2 and 4.
			c.V1 = mem.ReadU32(c.S0);
			c.V0 = c.V1 & 1;
			if (c.V0 == 0)
			{
				c.S0 = 0;
			}
			else
			{
				c.S0 = 0;
				c.V0 = c.V1 & 32768;
				if (c.V0 == 0)
				{
					c.S0 = 1;
				}
				else
				{
					c.S0 = 1;
					c.V0 = c.V1 & 16384;
					if (c.V0 != 0)
					{
						// A nonzero halfword at +20 of the global block swaps the outcomes: bit 14
						// set gives 2, or 4 when the flag is set, and bit 14 clear gives 4, or 2
						// when it is set.
						c.V0 = 2147942400;
						c.V0 = mem.ReadU32(c.V0 - 15432);
						c.V0 = mem.ReadU16(c.V0 + 20);
						if (c.V0 == 0)
						{
							c.S0 = 2;
						}
						else
						{
							c.S0 = 2;
							c.S0 = 4;
						}
					}
					else
					{
						c.V0 = 2147942400;
						c.V0 = mem.ReadU32(c.V0 - 15432);
						c.V0 = mem.ReadU16(c.V0 + 20);
						if (c.V0 == 0)
						{
							c.S0 = 4;
						}
						else
						{
							c.S0 = 4;
							c.S0 = 2;
						}
					}
				}
			}
			// The code is stored at entry+136 and can only be 0, 1, 2 or 4.
			mem.WriteU16(c.S1 + 136, (ushort)(c.S0));
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CE120_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			// The 80-byte frame includes a scratch buffer at SP+16 that both probes fill.
			c.SP = c.SP - 80;
			mem.WriteU32(c.SP + 60, c.S1);
			c.S1 = 0;
			mem.WriteU32(c.SP + 72, c.RA);
			mem.WriteU32(c.SP + 68, c.S3);
			mem.WriteU32(c.SP + 64, c.S2);
			mem.WriteU32(c.SP + 56, c.S0);
			c.V0 = (uint)(short)mem.ReadU16(c.A0 + 6);
			c.S0 = (uint)(short)mem.ReadU16(c.A0 + 2);
			// S0 is the signed halfword at +2 moved by 64, minus when A1 is zero and plus
			// otherwise. S2 is the halfword at +6 plus 9.
			if (c.A1 == 0)
			{
				c.S2 = c.V0 + 9;
				c.S0 = c.S0 - 64;
			}
			else
			{
				c.S2 = c.V0 + 9;
				c.S0 = c.S0 + 64;
			}
			c.A0 = c.S0;
			// Both probes use the same S0 and offsets of -6 and +6 from S2. With +2 = 100, +6 = 50
			// and A1 = 1, they test (164, 53) and (164, 65).
			c.A1 = c.S2 - 6;
			c.A2 = c.SP + 16;
			c.S3 = 2147745792;
			// S3 keeps the address of the pointer slot, so each call reads the slot again.
			c.S3 = c.S3 - 14404;
			c.V0 = mem.ReadU32(c.S3);
			c.A3 = 0;
			c.RA = 0x801CE17C;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16);
			// A set bit 0 from the first probe sets bit 1 of the result.
			c.V0 = c.V0 & 1;
			if (c.V0 == 0)
			{
				c.A0 = c.S0;
			}
			else
			{
				c.A0 = c.S0;
				c.S1 = c.S1 | 2;
			}
			c.A1 = c.S2 + 6;
			c.A2 = c.SP + 16;
			c.V0 = mem.ReadU32(c.S3);
			c.A3 = 0;
			c.RA = 0x801CE1AC;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16);
			// The second probe is inverted: a clear bit 0 sets bit 2. The result is returned in V0
			// as 0, 2, 4 or 6.
			c.V0 = c.V0 & 1;
			if (c.V0 != 0)
			{
				c.V0 = c.S1;
			}
			else
			{
				c.V0 = c.S1;
				c.S1 = c.S1 | 4;
				c.V0 = c.S1;
			}
			c.RA = mem.ReadU32(c.SP + 72);
			c.S3 = mem.ReadU32(c.SP + 68);
			c.S2 = mem.ReadU32(c.SP + 64);
			c.S1 = mem.ReadU32(c.SP + 60);
			c.S0 = mem.ReadU32(c.SP + 56);
			c.SP = c.SP + 80;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CE1E8_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.A1 = 0;
			c.V1 = c.V0;
			// The low 16 bits of A0 go to +44 of the global block, and +46, +80 and +82 are
			// cleared.
			mem.WriteU16(c.V1 + 44, (ushort)(c.A0));
			mem.WriteU16(c.V1 + 46, (ushort)0);
			mem.WriteU16(c.V1 + 80, (ushort)0);
			mem.WriteU16(c.V1 + 82, (ushort)0);
			// Four passes with V1 stepping by 2 clear the halfwords at +176..+182 and +180..+186,
			// the same slot fields func_801CDF1C_np3 uses.
			while (true)
			{
				Interrupts.Poll(c, m);
				mem.WriteU16(c.V1 + 176, (ushort)0);
				mem.WriteU16(c.V1 + 180, (ushort)0);
				c.A1 = c.A1 + 1;
				c.V0 = (uint)((int)c.A1 < 4 ? 1 : 0);
				if (c.V0 == 0)
				{
					break;
				}
				c.V1 = c.V1 + 2;
			}
			c.V1 = c.V1 + 2;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CE228_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			// This runs the same four-pass slot clear as func_801CE1E8_np3, without its other
			// stores.
			c.A0 = 0;
			c.V1 = 2147942400;
			c.V1 = mem.ReadU32(c.V1 - 15432);
			while (true)
			{
				Interrupts.Poll(c, m);
				mem.WriteU16(c.V1 + 176, (ushort)0);
				mem.WriteU16(c.V1 + 180, (ushort)0);
				c.A0 = c.A0 + 1;
				c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
				if (c.V0 == 0)
				{
					break;
				}
				c.V1 = c.V1 + 2;
			}
			c.V1 = c.V1 + 2;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void polarPlacePartsList_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 40;
			mem.WriteU32(c.SP + 32, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 36, c.RA);
			while (true)
			{
				// This walker has no 255 check, so every nonzero entry is treated as an index.
				c.V0 = (uint)(short)mem.ReadU16(c.S0);
				c.V1 = mem.ReadU16(c.S0);
				if (c.V0 == 0)
				{
					break;
				}
				c.V1 = c.V1 << 16;
				Interrupts.Poll(c, m);
				c.V1 = (uint)(((int)c.V1) >> 16);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 4;
				c.V0 = c.V0 - c.V1;
				c.V1 = 2147942400;
				c.V1 = mem.ReadU32(c.V1 - 15432);
				c.V0 = c.V0 << 2;
				c.A0 = c.V0 + c.V1;
				// A nonzero byte at +168 of the entry skips its placement, but the cursor still
				// advances.
				c.V0 = mem.ReadU8(c.A0 + 168);
				if (c.V0 != 0)
				{
					c.S0 = c.S0 + 2;
				}
				else
				{
					c.S0 = c.S0 + 2;
					c.RA = 0x801CE2A8;
					polarPlacePart_np3(c, m);
				}
			}
			c.V1 = c.V1 << 16;
			c.RA = mem.ReadU32(c.SP + 36);
			c.S0 = mem.ReadU32(c.SP + 32);
			c.SP = c.SP + 40;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CE2CC_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 48;
			mem.WriteU32(c.SP + 32, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 40, c.RA);
			mem.WriteU32(c.SP + 36, c.S1);
			// A0 points to four header indices and then a list. Entries +2 and +0 go to
			// func_801CD91C_np3 in that order, and +4 and +6 go to polarPlacePart_np3, with no 0
			// or 255 checks.
			c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
			c.A0 = c.V0 << 1;
			c.A0 = c.A0 + c.V0;
			c.A0 = c.A0 << 4;
			c.A0 = c.A0 - c.V0;
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.A0 = c.A0 << 2;
			c.A0 = c.A0 + c.V0;
			c.RA = 0x801CE30C;
			func_801CD91C_np3(c, m);
			c.V0 = (uint)(short)mem.ReadU16(c.S0);
			c.A0 = c.V0 << 1;
			c.A0 = c.A0 + c.V0;
			c.A0 = c.A0 << 4;
			c.A0 = c.A0 - c.V0;
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.A0 = c.A0 << 2;
			c.A0 = c.A0 + c.V0;
			c.RA = 0x801CE338;
			func_801CD91C_np3(c, m);
			c.V0 = (uint)(short)mem.ReadU16(c.S0 + 4);
			c.A0 = c.V0 << 1;
			c.A0 = c.A0 + c.V0;
			c.A0 = c.A0 << 4;
			c.A0 = c.A0 - c.V0;
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.A0 = c.A0 << 2;
			c.A0 = c.A0 + c.V0;
			c.RA = 0x801CE364;
			polarPlacePart_np3(c, m);
			c.V0 = (uint)(short)mem.ReadU16(c.S0 + 6);
			// S0 moves past the 8-byte header here, so the list walk below starts at A0+8.
			c.S0 = c.S0 + 8;
			c.A0 = c.V0 << 1;
			c.A0 = c.A0 + c.V0;
			c.A0 = c.A0 << 4;
			c.A0 = c.A0 - c.V0;
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.A0 = c.A0 << 2;
			c.A0 = c.A0 + c.V0;
			c.RA = 0x801CE390;
			polarPlacePart_np3(c, m);
			c.V0 = (uint)(short)mem.ReadU16(c.S0);
			c.V1 = mem.ReadU16(c.S0);
			if (c.V0 == 0)
			{
				// The list walk matches polarPlacePartsWithAngvel_np3 except that it leaves +156
				// unchanged.
				c.S1 = 255;
			}
			else
			{
				c.S1 = 255;
				c.V0 = c.V1 << 16;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V0 = (uint)(((int)c.V0) >> 16);
					if (c.V0 == c.S1)
					{
						c.S0 = c.S0 + 2;
					}
					else
					{
						c.S0 = c.S0 + 2;
						c.A0 = c.V0 << 1;
						c.A0 = c.A0 + c.V0;
						c.A0 = c.A0 << 4;
						c.A0 = c.A0 - c.V0;
						c.V0 = 2147942400;
						c.V0 = mem.ReadU32(c.V0 - 15432);
						c.A0 = c.A0 << 2;
						c.A0 = c.A0 + c.V0;
						c.RA = 0x801CE3D4;
						polarPlacePart_np3(c, m);
					}
					c.V0 = (uint)(short)mem.ReadU16(c.S0);
					c.V1 = mem.ReadU16(c.S0);
					if (c.V0 == 0)
					{
						break;
					}
					c.V0 = c.V1 << 16;
				}
				c.V0 = c.V1 << 16;
			}
			c.RA = mem.ReadU32(c.SP + 40);
			c.S1 = mem.ReadU32(c.SP + 36);
			c.S0 = mem.ReadU32(c.SP + 32);
			c.SP = c.SP + 48;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_801CE3FC_np3(CpuContext c, IMemory m)
		{
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 48;
			mem.WriteU32(c.SP + 36, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 40, c.S2);
			// S2 counts header entries, and S0 copies the start so S1 still points at the header
			// afterward.
			c.S2 = 0;
			mem.WriteU32(c.SP + 32, c.S0);
			c.S0 = c.S1;
			mem.WriteU32(c.SP + 44, c.RA);
			do
			{
				// All four header indices are placed every time, with no 0 or 255 checks.
				Interrupts.Poll(c, m);
				c.V0 = (uint)(short)mem.ReadU16(c.S0);
				c.S0 = c.S0 + 2;
				c.S2 = c.S2 + 1;
				c.A0 = c.V0 << 1;
				c.A0 = c.A0 + c.V0;
				c.A0 = c.A0 << 4;
				c.A0 = c.A0 - c.V0;
				c.V0 = 2147942400;
				c.V0 = mem.ReadU32(c.V0 - 15432);
				c.A0 = c.A0 << 2;
				c.A0 = c.A0 + c.V0;
				c.RA = 0x801CE44C;
				polarPlacePart_np3(c, m);
				c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
			} while (c.V0 != 0);
			// The list after the 8-byte header is walked with the usual zero terminator and 255
			// skip.
			c.S1 = c.S1 + 8;
			c.V0 = (uint)(short)mem.ReadU16(c.S1);
			c.V1 = mem.ReadU16(c.S1);
			if (c.V0 == 0)
			{
				c.S0 = 255;
			}
			else
			{
				c.S0 = 255;
				c.V0 = c.V1 << 16;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V0 = (uint)(((int)c.V0) >> 16);
					if (c.V0 == c.S0)
					{
						c.S1 = c.S1 + 2;
					}
					else
					{
						c.S1 = c.S1 + 2;
						c.A0 = c.V0 << 1;
						c.A0 = c.A0 + c.V0;
						c.A0 = c.A0 << 4;
						c.A0 = c.A0 - c.V0;
						c.V0 = 2147942400;
						c.V0 = mem.ReadU32(c.V0 - 15432);
						c.A0 = c.A0 << 2;
						c.A0 = c.A0 + c.V0;
						c.RA = 0x801CE4A0;
						polarPlacePart_np3(c, m);
					}
					c.V0 = (uint)(short)mem.ReadU16(c.S1);
					c.V1 = mem.ReadU16(c.S1);
					if (c.V0 == 0)
					{
						break;
					}
					c.V0 = c.V1 << 16;
				}
				c.V0 = c.V1 << 16;
			}
			c.RA = mem.ReadU32(c.SP + 44);
			c.S2 = mem.ReadU32(c.SP + 40);
			c.S1 = mem.ReadU32(c.SP + 36);
			c.S0 = mem.ReadU32(c.SP + 32);
			c.SP = c.SP + 48;
			return;
		}
	}
}
