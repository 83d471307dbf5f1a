/*
 * Runs one update of the record whose address arrives in A0 and is kept in S1, working on the CPU
 * context c and the memory m. Shared checks come first: a periodic sound while the halfword at
 * +0x2c is 2 to 8, then flag bits at +0x80 and +0x34 that can lead to SetStep_no2 with 8 or 9. The
 * +0x2c value then selects a handler label through a table of words, and most handlers branch
 * again on the sub-counter at +46, which they advance at L33/L34 once their condition is met.
 * Handlers share state with the records at +188 and +564 and call helpers for movement, angles,
 * sounds and SetStep_no2. Paths ending in goto L39 restore the registers saved in the prologue and
 * release the 0x48-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
	public static partial class SoTN_no2
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityOwl_no2(CpuContext c, IMemory m)
		{
			var ps = (PSMemory)m;
			// Reserves a 0x48-byte frame. S0, S1, S2 and RA are saved at offsets 56 to 68 and
			// restored from the same slots at L39, so the scratch buffer at SP+16 used later stays
			// below them.
			c.SP -= 0x48;
			ps.WriteU32(c.SP + 60u, c.S1);
			// S1 keeps the record address from A0 for the rest of the call, and every +offset in
			// these comments is relative to it.
			c.S1 = c.A0;
			ps.WriteU32(c.SP + 68u, c.RA);
			ps.WriteU32(c.SP + 64u, c.S2);
			ps.WriteU32(c.SP + 56u, c.S0);
			// Subtracting 2 before an unsigned compare with 7 selects the values 2 to 8 in one
			// test. Values 0 and 1 wrap to huge numbers and fail, and so does any value from 9 up.
			c.V0 = ps.ReadU16(c.S1 + 0x2c);
			c.V0 -= 2u;
			c.V0 = (c.V0 < 7u) ? 1u : 0u;
			if (c.V0 != 0u)
			{
				// Sound 1676 plays only when the low four bits of the global word at 0x80080000 -
				// 13928 are zero, so at most once in any 16 consecutive values of that word.
				c.V0 = 0x80080000u;
				c.V0 = ps.ReadU32(c.V0 - 13928u);
				c.V0 &= 15;
				if (c.V0 == 0u)
				{
					c.A0 = 1676u;
					c.RA = 0x801c4664;
					PlaySfxPositional_no2(c, m);
				}
			}
			// Bit 32 of +0x80 is handled here only while bit 256 of the word at +0x34 is clear. If
			// that bit is set, control jumps straight to the L0 check.
			c.V0 = ps.ReadU16(c.S1 + 0x80);
			c.V0 &= 32;
			if (c.V0 != 0u)
			{
				c.V0 = ps.ReadU32(c.S1 + 0x34);
				c.V0 &= 256;
				if (c.V0 != 0u) goto L0;
				c.A0 = 8u;
				c.RA = 0x801c4694;
				SetStep_no2(c, m);
				c.V0 = ps.ReadU16(c.S1 + 0x80);
				// XOR clears bit 32 because the test above proved it set, so this branch is not
				// taken again until the bit is set anew.
				c.V0 ^= 32;
				ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
			}
			// Reached both after the bit-32 handling and when it was skipped. With bit 256 clear,
			// the L0 block is bypassed.
			c.V0 = ps.ReadU32(c.S1 + 0x34);
			c.V0 &= 256;
			if (c.V0 == 0u) goto L1;
		L0: 
			c.V0 = ps.ReadU16(c.S1 + 0x2c);
			c.V0 = (c.V0 < 9u) ? 1u : 0u;
			if (c.V0 == 0u) { c.V0 = 12u; }
			else
			{
				c.V0 = 12u;
				c.A0 = 1942u;
				ps.WriteU16(c.S1 + 0x3c, (ushort)0u);
				ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
				ps.WriteU32(c.S1 + 0x8, 0u);
				ps.WriteU32(c.S1 + 0xc, 0u);
				c.RA = 0x801c46e4;
				PlaySfxPositional_no2(c, m);
				c.A0 = 9u;
				c.RA = 0x801c46ec;
				SetStep_no2(c, m);
				c.V0 = ps.ReadU16(c.S1 + 0x13c);
				c.V0 |= 8;
				ps.WriteU16(c.S1 + 0x13c, (ushort)c.V0);
			}
		L1: 
			c.V1 = ps.ReadU16(c.S1 + 0x2c);
			c.V0 = (c.V1 < 17u) ? 1u : 0u;
			if (c.V0 == 0u) { c.V0 = c.V1 << 2; }
			else
			{
				c.V0 = c.V1 << 2;
				c.At = 0x801b0000u;
				c.At += c.V0;
				c.V0 = ps.ReadU32(c.At + 12448u);
				uint switch_val = c.V0;
				// The word read from the table is matched against known entry values and mapped to
				// a label; nested range checks keep the number of tests per value small.
				if (switch_val <= 0x801c4b58L)
				{
					if (switch_val <= 0x801c4800L)
					{
						if (switch_val == 0x801c4728L)
						{
							goto L2;
						}
						else if (switch_val == 0x801c4760L)
						{
							goto L3;
						}
						else if (switch_val == 0x801c4800L)
						{
							goto L5;
						}
					}
					else
					{
						if (switch_val == 0x801c4828L)
						{
							goto L6;
						}
						else if (switch_val == 0x801c48a4L)
						{
							goto L7;
						}
						else if (switch_val == 0x801c4b58L)
						{
							goto L13;
						}
					}
				}
				else if (switch_val <= 0x801c5120L)
				{
					if (switch_val == 0x801c4cd8L)
					{
						goto L15;
					}
					else if (switch_val == 0x801c4ee0L)
					{
						goto L23;
					}
					else if (switch_val == 0x801c5120L)
					{
						goto L26;
					}
				}
				else if (switch_val <= 0x801c53c8L)
				{
					if (switch_val == 0x801c530cL)
					{
						goto L30;
					}
					else if (switch_val == 0x801c53c8L)
					{
						goto L37;
					}
				}
				else
				{
					if (switch_val == 0x801c5454L)
					{
						goto L38;
					}
					else if (switch_val == 0x801c54f8L)
					{
						goto L39;
					}
				}
				// A table value that matches none of the labels is handed to Dispatcher.Call as a
				// target, and the method returns right after that call.
				Dispatcher.Call(c, m, c.V0);
				return;
			L2: 
				c.A0 = 0x80180000u;
				c.A0 += 2260u;
				c.RA = 0x801c4738;
				InitializeEntity_no2(c, m);
				c.A0 = 41u;
				c.A1 = c.S1;
				c.A2 = c.S1 + 188u;
				c.RA = 0x801c4748;
				CreateEntityFromEntity_no2(c, m);
				c.A0 = 44u;
				c.A1 = c.S1;
				c.A2 = c.A1 + 564u;
				c.RA = 0x801c4758;
				CreateEntityFromEntity_no2(c, m);
				goto L39;
			L3: 
				c.A0 = 0x80180000u;
				c.A0 += 7228u;
				c.A1 = c.S1;
				c.RA = 0x801c4770;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				// +2 is set to the +188 record's +2 plus 10 when +20 is zero, or minus 10
				// otherwise. For example, with +190 = 100 and +20 = 0, +2 ends as 110. The first
				// write in each arm is overwritten at L4_0.
				c.V1 = ps.ReadU16(c.S1 + 190u);
				c.V0 = ps.ReadU16(c.S1 + 20u);
				c.S0 = c.S1 + 188u;
				if (c.V0 == 0u) { ps.WriteU16(c.S1 + 2u, (ushort)c.V1); }
				else
				{
					ps.WriteU16(c.S1 + 2u, (ushort)c.V1);
					c.V0 = c.V1 - 10u;
					goto L4_0;
				}
				c.V0 = c.V1 + 10u;
			L4_0: 
				ps.WriteU16(c.S1 + 2u, (ushort)c.V0);
				// +6 takes the +188 record's +6 less 33 when that record's +86, read as a signed
				// halfword, equals 16, and less 32 otherwise.
				c.V1 = (uint)((short)ps.ReadU16(c.S0 + 86u));
				c.V0 = 16u;
				if (c.V1 == c.V0)
				{
					c.V0 = ps.ReadU16(c.S0 + 6u);
					c.V0 -= 33u;
				}
				else
				{
					c.V0 = ps.ReadU16(c.S0 + 6u);
					c.V0 -= 32u;
				}
				ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
				c.V0 = ps.ReadU16(c.S0 + 68u);
				// A nonzero halfword at S0+68, which is +256 of this record, leads to SetStep_no2
				// with 2.
				if (c.V0 != 0u)
				{
					c.A0 = 2u;
					c.RA = 0x801c47d8;
					SetStep_no2(c, m);
				}
				// When bit 1 of +128 is set, it is cleared and SetStep_no2 is called with 3. This
				// runs after the call with 2 above, so both calls can happen in one pass.
				c.V1 = ps.ReadU16(c.S1 + 128u);
				c.V0 = c.V1 & 1u;
				if (c.V0 == 0u) { c.V0 = c.V1 ^ 1u; }
				else
				{
					c.V0 = c.V1 ^ 1u;
					ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
					c.A0 = 3u;
					c.RA = 0x801c47f8;
					SetStep_no2(c, m);
				}
				goto L39;
			L5: 
				c.A0 = 0x80180000u;
				c.A0 += 7240u;
				c.A1 = c.S1;
				c.RA = 0x801c4810;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				// A nonzero result leaves everything alone; only a zero result calls SetStep_no2
				// with 1.
				if (c.V0 != 0u) goto L39;
				c.A0 = 1u;
				c.RA = 0x801c4820;
				SetStep_no2(c, m);
				goto L39;
			L6: 
				c.A0 = 0x80180000u;
				c.A0 += 7280u;
				c.A1 = c.S1;
				c.RA = 0x801c4838;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				// On a zero result, bit 2 of +316 is set and SetStep_no2 is called with 4.
				// MoveEntity_no2 runs in either case.
				if (c.V0 != 0u) { c.A0 = 4u; }
				else
				{
					c.A0 = 4u;
					c.V0 = ps.ReadU16(c.S1 + 316u);
					c.V0 |= 2;
					ps.WriteU16(c.S1 + 316u, (ushort)c.V0);
					c.RA = 0x801c4854;
					SetStep_no2(c, m);
				}
				c.RA = 0x801c485c;
				MoveEntity_no2(c, m);
				// The value of +80 shapes the +12 word. At exactly 6 it drops by 6144 per call,
				// from 7 upwards (unsigned) it rises by 4096 per call, and 0 to 5 leave it
				// unchanged.
				c.V1 = ps.ReadU16(c.S1 + 80u);
				c.V0 = 6u;
				if (c.V1 == c.V0)
				{
					c.V0 = ps.ReadU32(c.S1 + 12u);
					c.V0 -= 6144u;
					ps.WriteU32(c.S1 + 12u, c.V0);
				}
				c.V0 = ps.ReadU16(c.S1 + 80u);
				c.V0 = (c.V0 < 7u) ? 1u : 0u;
				if (c.V0 != 0u) goto L39;
				c.V0 = ps.ReadU32(c.S1 + 12u);
				c.V0 += 4096u;
				ps.WriteU32(c.S1 + 12u, c.V0);
				goto L39;
			L7: 
				c.RA = 0x801c48ac;
				MoveEntity_no2(c, m);
				c.RA = 0x801c48b4;
				GetSideToPlayer_no2(c, m);
				c.A0 = 0x80180000u;
				c.A0 += 7300u;
				c.A1 = c.S1;
				// +20 gets the inverse of bit 0 of GetSideToPlayer_no2's result, so 0 becomes 1
				// and 1 becomes 0; higher bits are dropped.
				c.V0 = c.V0 & 1u;
				c.V0 = c.V0 ^ 1u;
				ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
				c.RA = 0x801c48d0;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				// S2 becomes +194 - +6, and S0 becomes +190 - +2 plus 32 when +208 is zero, or
				// minus 32 otherwise; L26 uses the opposite sign. A2 takes S2 - 64, and S2 is
				// replaced by it.
				c.V0 = ps.ReadU16(c.S1 + 194u);
				c.V1 = ps.ReadU16(c.S1 + 6u);
				c.A0 = ps.ReadU16(c.S1 + 190u);
				c.V0 -= c.V1;
				c.S2 = c.V0;
				c.V0 = ps.ReadU16(c.S1 + 2u);
				c.V1 = ps.ReadU16(c.S1 + 208u);
				if (c.V1 == 0u) { c.A0 -= c.V0; }
				else
				{
					c.A0 -= c.V0;
					c.S0 = c.A0 - 32u;
					goto L8_0;
				}
				c.S0 = c.A0 + 32u;
			L8_0: 
				c.A2 = c.S2 - 64u;
				// The sub-counter +46 selects the branch: 0 runs the block below, 1 skips to the
				// code after it, 2 goes to L10_0, and any other value goes straight to the flag
				// checks at L12.
				c.V1 = ps.ReadU16(c.S1 + 46u);
				c.V0 = 1u;
				if (c.V1 == c.V0) { c.S2 = c.A2; }
				else
				{
					c.S2 = c.A2;
					c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
					if (c.V0 != 0u) { if (c.V1 != 0u) goto L12; }
					else
					{
						c.V0 = 2u;
						if (c.V1 == c.V0)
						{
							c.V0 = c.S0 << 16;
							goto L10_0;
						}
						c.V0 = c.S0 << 16;
						goto L12;
					}
					// Both words are divided by 16, rounding toward zero by adding 15 to a
					// negative value before the arithmetic shift, and then cut to signed 16 bits.
					// For example, +8 = -40 gives -25 >> 4 = -2, not the floor -3. The +12 word
					// gets the same result through << 12 then >> 16.
					c.A0 = ps.ReadU32(c.S1 + 8u);
					if ((int)c.A0 < 0)
					{
						c.A0 += 15u;
					}
					c.A1 = ps.ReadU32(c.S1 + 12u);
					if ((int)c.A1 >= 0) { c.A0 = (uint)((int)c.A0 >> 4); }
					else
					{
						c.A0 = (uint)((int)c.A0 >> 4);
						c.A1 += 15u;
					}
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A1 = c.A1 << 12;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 0x801c4984;
					// The Ratan2Shifted_no2 result is kept in +132 for the later branches, and +46
					// moves from 0 to 1.
					Ratan2Shifted_no2(c, m);
					c.V1 = ps.ReadU16(c.S1 + 46u);
					ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
					c.V1 += 1u;
					ps.WriteU16(c.S1 + 46u, (ushort)c.V1);
					goto L12;
				}
				// With +46 at 1, the +564 record is placed at this record's +2/+6 plus the offsets
				// S0 and A2. The angle from GetAngleBetweenEntitiesShifted_no2, together with 6
				// and the current +132, goes to AdjustValueWithinThreshold_no2. Its result
				// replaces +132 and is passed to SetEntityVelocityFromAngle_no2 with 32.
				c.A0 = c.S1;
				c.A1 = c.S1 + 564u;
				c.V0 = ps.ReadU16(c.S1 + 2u);
				c.V1 = ps.ReadU16(c.S1 + 6u);
				c.V0 = c.S0 + c.V0;
				c.V1 = c.A2 + c.V1;
				ps.WriteU16(c.S1 + 566u, (ushort)c.V0);
				ps.WriteU16(c.S1 + 570u, (ushort)c.V1);
				c.RA = 0x801c49bc;
				GetAngleBetweenEntitiesShifted_no2(c, m);
				c.A0 = 6u;
				c.V0 = c.V0 << 16;
				c.A1 = (uint)((short)ps.ReadU16(c.S1 + 132u));
				c.A2 = (uint)((int)c.V0 >> 16);
				c.RA = 0x801c49d0;
				AdjustValueWithinThreshold_no2(c, m);
				c.A0 = c.V0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.A1 = 32u;
				ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
				c.RA = 0x801c49e4;
				SetEntityVelocityFromAngle_no2(c, m);
				// +20 becomes 1 when the +8 word is positive, and 0 when it is zero or negative.
				c.V0 = ps.ReadU32(c.S1 + 8u);
				if ((int)c.V0 <= 0) { c.V0 = 1u; }
				else
				{
					c.V0 = 1u;
					ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
					goto L9_0;
				}
				ps.WriteU16(c.S1 + 20u, (ushort)0u);
			L9_0: 
				c.V0 = c.S0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				if ((int)c.V0 < 0) { c.V0 = 0u - c.V0; }
				c.V1 = c.S2 << 16;
				c.V1 = (uint)((int)c.V1 >> 16);
				if ((int)c.V1 < 0) { c.V1 = 0u - c.V1; }
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
				if (c.V0 == 0u) { c.V0 = c.V1 << 16; goto L12; }
				else
				{
					c.V0 = c.V1 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = ((int)c.V0 < 16) ? 1u : 0u;
					if (c.V0 == 0u) { c.V1 = 32u; goto L12; }
					c.V1 = 32u;
					c.V0 = ps.ReadU16(c.S1 + 46u);
					ps.WriteU16(c.S1 + 136u, (ushort)c.V1);
					c.V0 += 1u;
					goto L11_0;
				}
			L10_0: 
				c.V0 = (uint)((int)c.V0 >> 16);
				if ((int)c.V0 >= 0) { c.S0 = c.V0; }
				else
				{
					c.S0 = c.V0;
					c.S0 = 0u - c.S0;
				}
				c.V0 = c.A2 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.A0 = (uint)((short)ps.ReadU16(c.S1 + 132u));
				c.A1 = (uint)((short)ps.ReadU16(c.S1 + 136u));
				if ((int)c.V0 >= 0) { c.S2 = c.V0; }
				else
				{
					c.S2 = c.V0;
					c.S2 = 0u - c.S2;
				}
				c.RA = 0x801c4a90;
				SetEntityVelocityFromAngle_no2(c, m);
				// +136 is decremented on each call and is set back to 0 whenever the decrement
				// makes it negative.
				c.V0 = ps.ReadU16(c.S1 + 136u);
				c.V0 -= 1u;
				ps.WriteU16(c.S1 + 136u, (ushort)c.V0);
				c.V0 = c.V0 << 16;
				if ((int)c.V0 >= 0) { c.V0 = c.S0 << 16; }
				else
				{
					c.V0 = c.S0 << 16;
					ps.WriteU16(c.S1 + 136u, (ushort)0u);
				}
				// If either magnitude is 41 or more, +46 is decremented back to 1, so the branch
				// at +46 = 1 runs again. For example, S0 = 40 and S2 = 41 fall back.
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 41) ? 1u : 0u;
				if (c.V0 == 0u) { c.V0 = c.S2 << 16; }
				else
				{
					c.V0 = c.S2 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = ((int)c.V0 < 41) ? 1u : 0u;
					if (c.V0 != 0u) goto L12;
				}
				c.V0 = ps.ReadU16(c.S1 + 46u);
				c.V0 -= 1u;
			L11_0: 
				ps.WriteU16(c.S1 + 46u, (ushort)c.V0);
			L12: 
				c.V0 = ps.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 8u;
				if (c.V0 != 0u)
				{
					c.A0 = 6u;
					c.RA = 0x801c4afc;
					SetStep_no2(c, m);
				}
				c.V0 = ps.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 2u;
				if (c.V0 != 0u)
				{
					c.A0 = 5u;
					c.RA = 0x801c4b18;
					SetStep_no2(c, m);
					c.V0 = ps.ReadU16(c.S1 + 128u);
					c.V0 = c.V0 ^ 2u;
					ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
				}
				c.V0 = ps.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 4u;
				if (c.V0 == 0u) goto L39;
				c.A0 = 7u;
				c.RA = 0x801c4b44;
				SetStep_no2(c, m);
				c.V0 = ps.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 ^ 4u;
				ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
				goto L39;
			L13: 
				c.A0 = 0x80180000u;
				c.A0 += 7324u;
				c.A1 = c.S1;
				c.RA = 0x801c4b68;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				c.RA = 0x801c4b70;
				MoveEntity_no2(c, m);
				// +46 again selects the branch: 0 runs the launch block, 1 the countdown after it,
				// 2 L14_0, and any other value ends the call.
				c.V1 = ps.ReadU16(c.S1 + 46u);
				c.V0 = 1u;
				if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 2) ? 1u : 0u; }
				else
				{
					c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
					if (c.V0 != 0u) { if (c.V1 != 0u) goto L39; }
					else
					{
						c.V0 = 2u;
						if (c.V1 != c.V0) goto L39;
						goto L14_0;
					}
					// The ratan2 input comes from +2/+6 and the global halfwords at 0x80070000 +
					// 13274 and + 13278, with 16 taken off the second difference. rcos and the
					// negated rsin, each scaled by 48 (v << 1 plus v, then << 4), go into +8 and
					// +12.
					c.RA = 0x801c4bb4;
					GetSideToPlayer_no2(c, m);
					c.V0 = c.V0 & 1u;
					c.V0 = c.V0 ^ 1u;
					ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
					c.A0 = 0x80070000u;
					c.A0 = ps.ReadU16(c.A0 + 13278u);
					c.V0 = ps.ReadU16(c.S1 + 6u);
					c.A1 = 0x80070000u;
					c.A1 = ps.ReadU16(c.A1 + 13274u);
					c.A0 -= c.V0;
					c.A0 -= 16u;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.V0 = ps.ReadU16(c.S1 + 2u);
					c.A0 = 0u - c.A0;
					c.A1 -= c.V0;
					c.A1 = c.A1 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 0x801c4bfc;
					SoTN_main.ratan2(c, m);
					c.S0 = c.V0 << 16;
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 0x801c4c0c;
					SoTN_main.rcos(c, m);
					c.A0 = c.S0;
					c.V1 = c.V0 << 1;
					c.V1 += c.V0;
					c.V1 = c.V1 << 4;
					ps.WriteU32(c.S1 + 8u, c.V1);
					c.RA = 0x801c4c24;
					SoTN_main.rsin(c, m);
					c.A0 = 1548u;
					c.V0 = 0u - c.V0;
					c.V1 = c.V0 << 1;
					c.V1 += c.V0;
					c.V1 = c.V1 << 4;
					// +130 is loaded with 96 as the countdown for the next branch, and sound 1548
					// plays before +46 advances through L33.
					c.V0 = 96u;
					ps.WriteU32(c.S1 + 12u, c.V1);
					ps.WriteU16(c.S1 + 130u, (ushort)c.V0);
					c.RA = 0x801c4c48;
					PlaySfxPositional_no2(c, m);
					goto L33;
				}
				// Starting from 96, the first 49 calls (counter 96 down to 48) leave +12 alone and
				// the next 47 subtract 6144 each. The 96th call brings the counter to 0 and
				// advances +46.
				c.V0 = ps.ReadU16(c.S1 + 130u);
				c.V0 = (c.V0 < 48u) ? 1u : 0u;
				if (c.V0 != 0u)
				{
					c.V0 = ps.ReadU32(c.S1 + 12u);
					c.V0 -= 6144u;
					ps.WriteU32(c.S1 + 12u, c.V0);
				}
				c.V0 = ps.ReadU16(c.S1 + 130u);
				c.V0 -= 1u;
				ps.WriteU16(c.S1 + 130u, (ushort)c.V0);
				c.V0 &= 0xffffu;
				if (c.V0 != 0u) goto L39;
				goto L33;
			L14_0: 
				c.V0 = ps.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 8u;
				if (c.V0 == 0u) { c.A0 = 4u; }
				else
				{
					c.A0 = 4u;
					c.A0 = 6u;
					c.RA = 0x801c4cb4;
					SetStep_no2(c, m);
					goto L39;
				}
				c.V0 = ps.ReadU16(c.S1 + 316u);
				c.V0 |= 2;
				ps.WriteU16(c.S1 + 316u, (ushort)c.V0);
				c.RA = 0x801c4cd0;
				SetStep_no2(c, m);
				goto L39;
			L15: 
				c.V1 = ps.ReadU16(c.S1 + 46u);
				c.V0 = (c.V1 < 5u) ? 1u : 0u;
				if (c.V0 == 0u) { c.V0 = c.V1 << 2; goto L39; }
				c.V0 = c.V1 << 2;
				c.At = 0x801b0000u;
				c.At += c.V0;
				c.V0 = ps.ReadU32(c.At + 12520u);
				switch_val = c.V0;
				if (switch_val <= 0x801c4d80L)
				{
					if (switch_val == 0x801c4d04L)
					{
						goto L16;
					}
					else if (switch_val == 0x801c4d80L)
					{
						goto L19;
					}
				}
				else
				{
					if (switch_val == 0x801c4e18L)
					{
						goto L20;
					}
					else if (switch_val == 0x801c4e3cL)
					{
						goto L21;
					}
					else if (switch_val == 0x801c4e80L)
					{
						goto L22;
					}
				}
				// As with the first table, a value without a label goes to Dispatcher.Call, and
				// the method returns.
				Dispatcher.Call(c, m, c.V0);
				return;
			L16: 
				c.A0 = 0x80180000u;
				c.A0 += 7300u;
				c.A1 = c.S1;
				c.RA = 0x801c4d14;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				if (c.V0 == 0u)
				{
					c.RA = 0x801c4d24;
					GetSideToPlayer_no2(c, m);
					c.V0 = c.V0 & 1u;
					c.V0 = c.V0 ^ 1u;
					ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
				}
				c.RA = 0x801c4d38;
				MoveEntity_no2(c, m);
				// The +12 word is set to 0xfffe8000 (-98304 as signed). +8 is set to 8192 when +20
				// is nonzero and to -8192 (0xffffe000) when it is zero.
				c.V0 = 0xfffe0000u;
				c.V1 = ps.ReadU16(c.S1 + 20u);
				c.V0 |= 32768;
				if (c.V1 == 0u) { ps.WriteU32(c.S1 + 12u, c.V0); }
				else
				{
					ps.WriteU32(c.S1 + 12u, c.V0);
					c.V0 = 8192u;
					goto L17_0;
				}
				c.V0 = 0xffffe000u;
			L17_0: 
				ps.WriteU32(c.S1 + 8u, c.V0);
				// Once the signed +6 is below 48, the shared L18 exit polls interrupts, plays
				// sound 1548 and advances +46.
				c.V0 = (uint)((short)ps.ReadU16(c.S1 + 6u));
				c.V0 = ((int)c.V0 < 48) ? 1u : 0u;
				if (c.V0 == 0u) goto L39;
			L18: 
				Interrupts.Poll(c, m);
				c.A0 = 1548u;
				c.RA = 0x801c4d78;
				PlaySfxPositional_no2(c, m);
				goto L33;
			L19: 
				c.RA = 0x801c4d88;
				GetSideToPlayer_no2(c, m);
				c.V0 = c.V0 & 1u;
				c.V0 = c.V0 ^ 1u;
				ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
				// Same computation as the block in L13, but without the 16 offset and with a scale
				// of 64 (<< 6). It also sets +86 to 4 and zeroes +80 and +82.
				c.A0 = 0x80070000u;
				c.A0 = ps.ReadU16(c.A0 + 13278u);
				c.V0 = ps.ReadU16(c.S1 + 6u);
				c.A1 = 0x80070000u;
				c.A1 = ps.ReadU16(c.A1 + 13274u);
				c.A0 -= c.V0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.V0 = ps.ReadU16(c.S1 + 2u);
				c.A0 = 0u - c.A0;
				c.A1 -= c.V0;
				c.A1 = c.A1 << 16;
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 0x801c4dcc;
				SoTN_main.ratan2(c, m);
				c.S0 = c.V0 << 16;
				c.S0 = (uint)((int)c.S0 >> 16);
				c.A0 = c.S0;
				c.RA = 0x801c4ddc;
				SoTN_main.rcos(c, m);
				c.A0 = c.S0;
				c.V0 = c.V0 << 6;
				ps.WriteU32(c.S1 + 8u, c.V0);
				c.RA = 0x801c4dec;
				SoTN_main.rsin(c, m);
				c.A0 = 1548u;
				c.V0 = 0u - c.V0;
				c.V0 = c.V0 << 6;
				ps.WriteU32(c.S1 + 12u, c.V0);
				c.V0 = 4u;
				ps.WriteU16(c.S1 + 86u, (ushort)c.V0);
				ps.WriteU16(c.S1 + 80u, (ushort)0u);
				ps.WriteU16(c.S1 + 82u, (ushort)0u);
				c.RA = 0x801c4e10;
				PlaySfxPositional_no2(c, m);
				goto L33;
			L20: 
				c.RA = 0x801c4e20;
				MoveEntity_no2(c, m);
				// Advances +46 only once the signed +6 has reached 145.
				c.V0 = (uint)((short)ps.ReadU16(c.S1 + 6u));
				c.V0 = ((int)c.V0 < 145) ? 1u : 0u;
				if (c.V0 != 0u) goto L39;
				goto L33;
			L21: 
				c.A0 = 0x80180000u;
				c.A0 += 7312u;
				c.A1 = c.S1;
				c.RA = 0x801c4e4c;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				c.RA = 0x801c4e54;
				MoveEntity_no2(c, m);
				// Each call lowers +12 by 14336. Once it drops below 0xfffe0000 (-131072 signed),
				// +80 and +82 are zeroed and L34 advances +46 from the value just read. For
				// example, from -120000 one call gives -134336, which passes the test.
				c.V0 = ps.ReadU32(c.S1 + 12u);
				c.V1 = 0xfffe0000u;
				c.V0 -= 14336u;
				ps.WriteU32(c.S1 + 12u, c.V0);
				c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
				if (c.V0 == 0u) goto L39;
				c.V0 = ps.ReadU16(c.S1 + 46u);
				ps.WriteU16(c.S1 + 80u, (ushort)0);
				ps.WriteU16(c.S1 + 82u, (ushort)0);
				goto L34;
			L22: 
				c.A0 = 0x80180000u;
				c.A0 += 7300u;
				c.A1 = c.S1;
				c.RA = 0x801c4e90;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				c.RA = 0x801c4e98;
				MoveEntity_no2(c, m);
				// Once the signed +6 is below 96, a set bit 8 of +128 leads to SetStep_no2 with 6;
				// otherwise bit 2 of +316 is set and SetStep_no2 is called with 4. Control then
				// falls into the bit-64 check at L29.
				c.V0 = (uint)((short)ps.ReadU16(c.S1 + 6u));
				c.V0 = ((int)c.V0 < 96) ? 1u : 0u;
				if (c.V0 == 0u) goto L39;
				c.V0 = ps.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 8u;
				if (c.V0 != 0u) { c.A0 = 6u; }
				else
				{
					c.A0 = 6u;
					c.V0 = ps.ReadU16(c.S1 + 316u);
					c.A0 = 4u;
					c.V0 = c.V0 | 2u;
					ps.WriteU16(c.S1 + 316u, (ushort)c.V0);
				}
				c.RA = 0x801c4ed8;
				SetStep_no2(c, m);
				goto L29;
			L23: 
				c.V1 = ps.ReadU16(c.S1 + 46u);
				c.V0 = 1u;
				if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 2) ? 1u : 0u; }
				else
				{
					c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
					if (c.V0 != 0u) { if (c.V1 != 0u) goto L39; }
					else
					{
						c.V0 = 2u;
						if (c.V1 != c.V0) goto L39;
						goto L24_0;
					}
					// The ratan2 input is the gap from +2/+6 to the +188 record's +2/+6, with 64
					// taken off the second difference, and the scale is 40 (v << 2 plus v, then <<
					// 3).
					c.A0 = ps.ReadU16(c.S1 + 194u);
					c.V0 = ps.ReadU16(c.S1 + 6u);
					c.A1 = ps.ReadU16(c.S1 + 190u);
					c.A0 -= c.V0;
					c.A0 -= 64u;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.V0 = ps.ReadU16(c.S1 + 2u);
					c.A0 = 0u - c.A0;
					c.A1 -= c.V0;
					c.A1 = c.A1 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 0x801c4f50;
					SoTN_main.ratan2(c, m);
					c.S0 = c.V0 << 16;
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 0x801c4f60;
					SoTN_main.rcos(c, m);
					c.A0 = c.S0;
					c.V1 = c.V0 << 2;
					c.V1 += c.V0;
					c.V1 = c.V1 << 3;
					ps.WriteU32(c.S1 + 8u, c.V1);
					c.RA = 0x801c4f78;
					SoTN_main.rsin(c, m);
					c.V0 = 0u - c.V0;
					c.V1 = c.V0 << 2;
					c.V1 += c.V0;
					c.V0 = ps.ReadU32(c.S1 + 8u);
					c.V1 = c.V1 << 3;
					// +20 is set to 1 through L31 when +8 is positive, and to 0 otherwise; either
					// way +46 advances at L33.
					if ((int)c.V0 > 0)
					{
						ps.WriteU32(c.S1 + 12u, c.V1);
						goto L31;
					}
					ps.WriteU32(c.S1 + 12u, c.V1);
					ps.WriteU16(c.S1 + 20u, (ushort)0u);
					goto L33;
				}
				c.A0 = 0x80180000u;
				c.A0 += 7324u;
				c.A1 = c.S1;
				c.RA = 0x801c4fac;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				c.RA = 0x801c4fb4;
				MoveEntity_no2(c, m);
				// Calls MoveEntity_no2 until +2 is within 7 of +190 (signed magnitude under 8),
				// then stores 1024 in +132 and advances +46.
				c.V0 = ps.ReadU16(c.S1 + 190u);
				c.V1 = ps.ReadU16(c.S1 + 2u);
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				if ((int)c.V0 < 0) { c.V0 = 0u - c.V0; }
				c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
				if (c.V0 == 0u) { c.V1 = 1024u; goto L39; }
				c.V1 = 1024u;
				c.V0 = ps.ReadU16(c.S1 + 46u);
				ps.WriteU16(c.S1 + 132u, (ushort)c.V1);
				goto L34;
			L24_0: 
				c.A0 = 0x80180000u;
				c.A0 += 7300u;
				c.A1 = c.S1;
				c.RA = 0x801c5000;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				c.RA = 0x801c5008;
				MoveEntity_no2(c, m);
				// The +564 record is placed at the +188 record's +2 minus 10 when +208 is nonzero,
				// or plus 10 when it is zero, and at that record's +6 minus 32. This record then
				// turns toward it with threshold 4 and velocity argument 16.
				c.V0 = ps.ReadU16(c.S1 + 208u);
				if (c.V0 != 0u)
				{
					c.V0 = ps.ReadU16(c.S1 + 190u);
					c.V0 -= 10u;
				}
				else
				{
					c.V0 = ps.ReadU16(c.S1 + 190u);
					c.V0 += 10u;
				}
				ps.WriteU16(c.S1 + 566u, (ushort)c.V0);
				c.A0 = c.S1;
				c.V0 = ps.ReadU16(c.S1 + 194u);
				c.A1 = c.S1 + 564u;
				c.V0 -= 32u;
				ps.WriteU16(c.S1 + 570u, (ushort)c.V0);
				c.RA = 0x801c504c;
				GetAngleBetweenEntitiesShifted_no2(c, m);
				c.A0 = 4u;
				c.V0 = c.V0 << 16;
				c.A1 = (uint)((short)ps.ReadU16(c.S1 + 132u));
				c.A2 = (uint)((int)c.V0 >> 16);
				c.RA = 0x801c5060;
				AdjustValueWithinThreshold_no2(c, m);
				c.A0 = c.V0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.A1 = 16u;
				ps.WriteU16(c.S1 + 132u, (ushort)c.V0);
				c.RA = 0x801c5074;
				SetEntityVelocityFromAngle_no2(c, m);
				// S0 and S2 hold the gaps still left to that target. +20 is 1 when the +2 gap, as
				// a signed halfword, is positive.
				c.V1 = ps.ReadU16(c.S1 + 566u);
				c.V0 = ps.ReadU16(c.S1 + 2u);
				c.A0 = ps.ReadU16(c.S1 + 6u);
				c.V1 -= c.V0;
				c.S0 = c.V1;
				c.V0 = ps.ReadU16(c.S1 + 570u);
				c.V1 = c.V1 << 16;
				c.V0 -= c.A0;
				if ((int)c.V1 <= 0)
				{
					c.S2 = c.V0;
				}
				else
				{
					c.S2 = c.V0;
					c.V0 = 1u;
					ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
					goto L25_0;
				}
				ps.WriteU16(c.S1 + 20u, (ushort)0u);
			L25_0: 
				c.V0 = c.S0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				if ((int)c.V0 < 0) { c.V0 = 0u - c.V0; }
				c.V1 = c.S2 << 16;
				c.V1 = (uint)((int)c.V1 >> 16);
				if ((int)c.V1 < 0) { c.V1 = 0u - c.V1; }
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
				if (c.V0 == 0u) { c.V0 = c.V1 << 16; goto L39; }
				else
				{
					c.V0 = c.V1 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
					if (c.V0 == 0u) goto L39;
					c.A0 = 1u;
					c.RA = 0x801c5100;
					SetStep_no2(c, m);
					c.V1 = ps.ReadU16(c.S1 + 208u);
					c.V0 = 1u;
					ps.WriteU32(c.S1 + 8u, 0u);
					ps.WriteU32(c.S1 + 12u, 0u);
					ps.WriteU16(c.S1 + 128u, (ushort)0);
					ps.WriteU16(c.S1 + 316u, (ushort)c.V0);
					ps.WriteU16(c.S1 + 20u, (ushort)c.V1);
					goto L39;
				}
			L26: 
				c.V1 = ps.ReadU16(c.S1 + 46u);
				c.V0 = 1u;
				if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 2) ? 1u : 0u; }
				else
				{
					c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
					if (c.V0 != 0u) { if (c.V1 != 0u) goto L39; }
					else
					{
						c.V0 = 2u;
						if (c.V1 != c.V0) goto L39;
						goto L28_0;
					}
					// Computes the same gaps as L7, but with the 32 offset of opposite sign. The
					// second difference is raised by 26 before it is negated for ratan2.
					c.V0 = ps.ReadU16(c.S1 + 194u);
					c.V1 = ps.ReadU16(c.S1 + 6u);
					c.A0 = ps.ReadU16(c.S1 + 190u);
					c.V0 -= c.V1;
					c.S2 = c.V0;
					c.V0 = ps.ReadU16(c.S1 + 2u);
					c.V1 = ps.ReadU16(c.S1 + 208u);
					if (c.V1 == 0u) { c.A0 -= c.V0; }
					else
					{
						c.A0 -= c.V0;
						c.S0 = c.A0 + 32u;
						goto L27_0;
					}
					c.S0 = c.A0 - 32u;
				L27_0: 
					c.A0 = c.S2 + 26u;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A0 = 0u - c.A0;
					c.A1 = c.S0 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 0x801c51ac;
					SoTN_main.ratan2(c, m);
					c.S0 = c.V0 << 16;
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 0x801c51bc;
					SoTN_main.rcos(c, m);
					c.A0 = c.S0;
					// Both arms store +12, then set +20 from the sign of +8 before the shared L18
					// exit.
					c.V1 = c.V0 << 1;
					c.V1 += c.V0;
					c.V1 = c.V1 << 4;
					ps.WriteU32(c.S1 + 8u, c.V1);
					c.RA = 0x801c51d4;
					SoTN_main.rsin(c, m);
					c.V0 = 0u - c.V0;
					c.V1 = c.V0 << 1;
					c.V1 += c.V0;
					c.V0 = ps.ReadU32(c.S1 + 8u);
					c.V1 = c.V1 << 4;
					if ((int)c.V0 <= 0)
					{
						ps.WriteU32(c.S1 + 12u, c.V1);
					}
					else
					{
						ps.WriteU32(c.S1 + 12u, c.V1);
						c.V0 = 1u;
						ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
						goto L18;
					}
					ps.WriteU16(c.S1 + 20u, (ushort)0u);
					goto L18;
				}
				c.RA = 0x801c520c;
				MoveEntity_no2(c, m);
				c.A0 = 0x80180000u;
				c.A0 += 7300u;
				c.A1 = c.S1;
				c.RA = 0x801c521c;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				// Only when the +194 - +6 gap is under 65 (signed) does it call the function whose
				// address is held in the global word at 0x80080000 - 14404. The arguments are +2,
				// +6 plus 16, the buffer at SP+16, and 0.
				c.V0 = ps.ReadU16(c.S1 + 194u);
				c.A1 = ps.ReadU16(c.S1 + 6u);
				c.V0 -= c.A1;
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 65) ? 1u : 0u;
				if (c.V0 == 0u) { c.A1 += 16u; goto L39; }
				c.A1 += 16u;
				c.A1 = c.A1 << 16;
				c.A1 = (uint)((int)c.A1 >> 16);
				c.A2 = c.SP + 16u;
				c.A0 = (uint)((short)ps.ReadU16(c.S1 + 2u));
				c.V0 = 0x80080000u;
				c.V0 = ps.ReadU32(c.V0 - 14404u);
				c.A3 = 0;
				c.RA = 0x801c5264;
				Dispatcher.Call(c, m, c.V0);
				// If bit 0 of the first buffer word is set, +46 advances and +6 gains the halfword
				// the call left at SP+40, which is buffer offset 24. +20 becomes 1 when +2 is less
				// than +190, and 0 otherwise.
				c.V0 = ps.ReadU32(c.SP + 16u);
				c.V0 &= 1;
				if (c.V0 == 0u) goto L39;
				c.A0 = ps.ReadU16(c.S1 + 46u);
				c.V0 = ps.ReadU16(c.S1 + 6u);
				c.A1 = ps.ReadU16(c.SP + 40u);
				c.A2 = (uint)((short)ps.ReadU16(c.S1 + 190u));
				c.V1 = (uint)((short)ps.ReadU16(c.S1 + 2u));
				c.A0 += 1u;
				c.V0 += c.A1;
				c.V1 = ((int)c.V1 < (int)c.A2) ? 1u : 0u;
				ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
				if (c.V1 == 0u) { ps.WriteU16(c.S1 + 46u, (ushort)c.A0); }
				else
				{
					ps.WriteU16(c.S1 + 46u, (ushort)c.A0);
					c.V0 = 1u;
					ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
					goto L39;
				}
				ps.WriteU16(c.S1 + 20u, (ushort)0u);
				goto L39;
			L28_0: 
				c.A0 = 0x80180000u;
				c.A0 += 7264u;
				c.A1 = c.S1;
				c.RA = 0x801c52c8;
				Dispatcher.Call(c, m, 0x801bbc5cu);
				// Sound 1645 plays only when the low three bits of the global word at 0x80080000 -
				// 13928 equal 7, so at most once in any 8 consecutive values. The same word drives
				// the 16-value sound test at the top.
				c.V0 = 0x80080000u;
				c.V0 = ps.ReadU32(c.V0 - 13928u);
				c.V1 = 7u;
				c.V0 &= 7;
				if (c.V0 == c.V1)
				{
					c.A0 = 1645u;
					c.RA = 0x801c52e8;
					PlaySfxPositional_no2(c, m);
				}
			L29: 
				c.V0 = ps.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 64u;
				if (c.V0 == 0u) goto L39;
				c.A0 = 7u;
				c.RA = 0x801c5304;
				SetStep_no2(c, m);
				goto L39;
			L30: 
				c.V1 = ps.ReadU16(c.S1 + 46u);
				if (c.V1 == 0u) { c.V0 = 1u; }
				else
				{
					c.V0 = 1u;
					if (c.V1 != c.V0) goto L39;
					goto L36_0;
				}
				// While bit 0 of the UnkCollisionFunc3_no2 result is clear, L35_0 lowers +12 by
				// 8192 per call.
				c.A0 = 0x80180000u;
				c.A0 += 7196u;
				c.RA = 0x801c533c;
				UnkCollisionFunc3_no2(c, m);
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0u) goto L35_0;
				// Once bit 0 is set, sound 1607 plays and +86 becomes 13. +20 is then 1 when +190
				// is less than +2 (signed), and 0 otherwise, before +46 advances.
				c.A0 = 1607u;
				c.RA = 0x801c5350;
				PlaySfxPositional_no2(c, m);
				c.V0 = (uint)((short)ps.ReadU16(c.S1 + 2u));
				c.V1 = (uint)((short)ps.ReadU16(c.S1 + 190u));
				c.A0 = 13u;
				c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
				if (c.V1 == 0u) { ps.WriteU16(c.S1 + 86u, (ushort)c.A0); goto L32_0; }
				ps.WriteU16(c.S1 + 86u, (ushort)c.A0);
			L31: 
				c.V0 = 1u;
				ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
				goto L33;
			L32_0: 
				ps.WriteU16(c.S1 + 20u, (ushort)0u);
			L33: 
				c.V0 = ps.ReadU16(c.S1 + 46u);
			L34: 
				c.V0 = c.V0 + 1u;
				ps.WriteU16(c.S1 + 46u, (ushort)c.V0);
				goto L39;
			L35_0: 
				c.V0 = ps.ReadU32(c.S1 + 12u);
				c.V0 -= 8192u;
				ps.WriteU32(c.S1 + 12u, c.V0);
				goto L39;
			L36_0: 
				c.V0 = ps.ReadU32(c.S1 + 128u);
				c.V0 = c.V0 & 80u;
				if (c.V0 == 0u) { c.V1 = 128u; goto L39; }
				c.V1 = 128u;
				c.V0 = ps.ReadU16(c.S1 + 44u);
				ps.WriteU16(c.S1 + 130u, (ushort)c.V1);
				c.V0 = c.V0 + 1u;
				ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
				goto L39;
			L37: 
				c.V0 = ps.ReadU16(c.S1 + 130u);
				c.V0 -= 1u;
				ps.WriteU16(c.S1 + 130u, (ushort)c.V0);
				c.V0 &= 0xffffu;
				if (c.V0 != 0u)
				{
					c.V0 = ps.ReadU16(c.S1 + 226u);
					if (c.V0 != 0u) goto L39;
				}
				c.A0 = 1667u;
				c.RA = 0x801c53fc;
				PlaySfxPositional_no2(c, m);
				// 0x801bc39c is called with 0x80080000 - 10152 and that address plus 6016. A
				// nonzero result is used as a record address: it goes to
				// CreateEntityFromEntity_no2 with 2 and this record, and 2 is written at its +48.
				c.A0 = 0x80080000u;
				c.A0 -= 10152u;
				c.A1 = c.A0 + 6016u;
				c.RA = 0x801c540c;
				Dispatcher.Call(c, m, 0x801bc39cu);
				c.S0 = c.V0;
				if (c.S0 == 0u) { c.A0 = 2u; }
				else
				{
					c.A0 = 2u;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801c5424;
					CreateEntityFromEntity_no2(c, m);
					c.V0 = 2u;
					ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
				}
				// Before DestroyEntity_no2 gets this record in A0, +86 is zeroed, +44 is set to 24
				// and bit 16 of +316 is set.
				c.A0 = c.S1;
				c.V0 = ps.ReadU16(c.A0 + 316u);
				c.V1 = 24u;
				ps.WriteU16(c.A0 + 86u, (ushort)0u);
				ps.WriteU16(c.A0 + 44u, (ushort)c.V1);
				c.V0 = c.V0 | 16u;
				ps.WriteU16(c.A0 + 316u, (ushort)c.V0);
				c.RA = 0x801c544c;
				DestroyEntity_no2(c, m);
				goto L39;
			L38: 
				c.A1 = (uint)((short)ps.ReadU16(c.S1 + 86u));
				c.A0 = 0x801b0000u;
				c.A0 += 12432u;
				c.RA = 0x801c5468;
				SoTN_main.FntPrint(c, m);
				// Bit 128 of the global halfword at 0x80090000 + 29848 raises +86 by one only on a
				// call where +0x30 is zero, and the same pass sets bit 0 of +0x30. So a bit held
				// across calls changes +86 once, because +0x30 is cleared only on a call where the
				// bit is clear. While the bit is held, the early exit also skips the bit-32 check
				// below.
				c.V0 = 0x80090000u;
				c.V0 = ps.ReadU16(c.V0 + 29848u);
				c.V0 = c.V0 & 128u;
				if (c.V0 != 0u) { c.V0 = ps.ReadU16(c.S1 + 0x30); if (c.V0 != 0u) goto L39; c.V0 = ps.ReadU16(c.S1 + 86u); c.V1 = ps.ReadU16(c.S1 + 48u); c.V0 = c.V0 + 1u; c.V1 = c.V1 | 1u; ps.WriteU16(c.S1 + 86u, (ushort)c.V0); ps.WriteU16(c.S1 + 48u, (ushort)c.V1); }
				else
                    ps.WriteU16(c.S1 + 0x30, 0);
				// Bit 32 works the same way but lowers +86, latched through +0x2e, which is the
				// +46 sub-counter.
				c.V0 = 0x80090000u;
				c.V0 = ps.ReadU16(c.V0 + 29848u);
				c.V0 = c.V0 & 32u;
				if (c.V0 != 0u) { c.V0 = ps.ReadU16(c.S1 + 0x2e); if (c.V0 != 0u) goto L39; c.V0 = ps.ReadU16(c.S1 + 86u); c.V1 = ps.ReadU16(c.S1 + 46u); c.V0 = c.V0 - 1u; c.V1 = c.V1 | 1u; ps.WriteU16(c.S1 + 86u, (ushort)c.V0); ps.WriteU16(c.S1 + 46u, (ushort)c.V1); }
				else
                    ps.WriteU16(c.S1 + 0x2e, 0);
			}
		// Restores RA, S2, S1 and S0 from the frame and releases its 0x48 bytes; every branch that
		// ends in goto L39 arrives here.
		L39: 
			c.RA = ps.ReadU32(c.SP + 68u);
			c.S2 = ps.ReadU32(c.SP + 64u);
			c.S1 = ps.ReadU32(c.SP + 60u);
			c.S0 = ps.ReadU32(c.SP + 56u);
			c.SP += 0x48;
			return;
		}
	}
}
