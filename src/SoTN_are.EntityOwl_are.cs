/*
 * Updates one entity record, whose address arrives in A0 and stays in S1, as a state machine keyed
 * on the halfword at +44, with a stage counter at +46. Before dispatch it may play a sound, and it
 * reacts to flag bits at +128 and +52 by calling SetStep_are with 8 or 9. Dispatch reads a 32-bit
 * code address from a fixed-address table indexed by +44 and jumps to the matching block; one
 * block dispatches again on +46 through a second table. Blocks animate and move the record, aim
 * the words at +8 and +12 from rcos/rsin of an angle toward the record 188 bytes on (+188) or a
 * point written into the record at +564, then advance +46 or call SetStep_are. The matched blocks
 * finish at loc_35AC, which restores the saved registers and the 72-byte frame.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
	public static partial class SoTN_are
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityOwl_are(CpuContext c, IMemory m)
		{
			var p = (PSMemory)m;
			// Reserves 72 bytes: saved registers occupy SP+56..SP+71, leaving SP+16..SP+55 for the
			// buffer the indirect call in loc_2EA4's stage 1 fills.
			c.SP = c.SP - 72u;
			p.WriteU32(c.SP + 60u, c.S1);
			c.S1 = c.A0;
			p.WriteU32(c.SP + 68u, c.RA);
			p.WriteU32(c.SP + 64u, c.S2);
			p.WriteU32(c.SP + 56u, c.S0);
			// Subtracting 2 before the unsigned compare selects +44 values 2 through 8 in one
			// test: 0 and 1 wrap to huge values and fail, 8 gives 6 < 7 and passes, 9 gives 7 and
			// fails.
			c.V0 = p.ReadU16(c.S1 + 44u);
			c.V0 = c.V0 - 2u;
			c.V0 = (c.V0 < 7u ? 1u : 0u);
			if (c.V0 != 0u)
			{
				c.V0 = 2147745792u;
				// Sound 1676 plays only when the low four bits of the word at this fixed address
				// are zero.
				c.V0 = p.ReadU32(c.V0 - 13928u);
				c.V0 = c.V0 & 15u;
				if (c.V0 == 0u)
				{
					c.A0 = 1676u;
					c.RA = 2149341816u;
					PlaySfxPositional_are(c, m);
				}
			}
			// Flag bit 32 at +128 leads to SetStep_are(8), unless bit 256 of the word at +52 is
			// set, in which case control jumps straight to the +52 handling below.
			c.V0 = p.ReadU16(c.S1 + 128u);
			c.V0 = c.V0 & 32u;
			if (c.V0 != 0u)
			{
				c.V0 = p.ReadU32(c.S1 + 52u);
				c.V0 = c.V0 & 256u;
				if (c.V0 != 0u) goto loc_27CC;
				c.A0 = 8u;
				c.RA = 2149341864u;
				SetStep_are(c, m);
				c.V0 = p.ReadU16(c.S1 + 128u);
				// XOR clears bit 32 here because the test above proved it set.
				c.V0 = c.V0 ^ 32u;
				p.WriteU16(c.S1 + 128u, (ushort)c.V0);
			}
			c.V0 = p.ReadU32(c.S1 + 52u);
			c.V0 = c.V0 & 256u;
			if (c.V0 == 0u) goto loc_2858;
			loc_27CC:
			c.V0 = p.ReadU16(c.S1 + 44u);
			// The reset below runs only while +44 is under 9; once +44 holds 9 or more, bit 256 of
			// +52 is ignored.
			c.V0 = (c.V0 < 9u ? 1u : 0u);
			if (c.V0 == 0u)
			{
				c.V0 = 12u;
			}
			else
			{
				c.V0 = 12u;
				c.A0 = 1942u;
				// Clears +60, sets +86 to 12, zeroes the words at +8 and +12, plays sound 1942,
				// calls SetStep_are(9), then sets bit 8 in the flags at +316.
				p.WriteU16(c.S1 + 60u, (ushort)0);
				p.WriteU16(c.S1 + 86u, (ushort)c.V0);
				p.WriteU32(c.S1 + 8u, 0u);
				p.WriteU32(c.S1 + 12u, 0u);
				c.RA = 2149341944u;
				PlaySfxPositional_are(c, m);
				c.A0 = 9u;
				c.RA = 2149341952u;
				SetStep_are(c, m);
				c.V0 = p.ReadU16(c.S1 + 316u);
				c.V0 = c.V0 | 8u;
				p.WriteU16(c.S1 + 316u, (ushort)c.V0);
			}
			loc_2858:
			c.V1 = p.ReadU16(c.S1 + 44u);
			c.V0 = (c.V1 < 17u ? 1u : 0u);
			if (c.V0 == 0u)
			{
				c.V0 = c.V1 << 2;
			}
			else
			{
				c.V0 = c.V1 << 2;
				// Entries are 4 bytes each, so +44 = 3 reads the word 12 bytes past this fixed
				// address plus 21708.
				c.At = 2149253120u;
				c.At = c.At + c.V0;
				c.V0 = p.ReadU32(c.At + 21708u);
				switch (c.V0)
				{
					case 2149342012u: goto loc_2044;
					case 2149342068u: goto loc_2084;
					case 2149342228u: goto loc_2304;
					case 2149342268u: goto loc_2344;
					case 2149342392u: goto loc_23B8;
					case 2149343084u: goto loc_29AC;
					case 2149343468u: goto loc_2A74;
					case 2149343988u: goto loc_2C94;
					case 2149344564u: goto loc_2EA4;
					case 2149345056u: goto loc_32F8;
					case 2149345244u: goto loc_34D4;
					case 2149345384u: goto loc_34F0;
					case 2149345548u: goto loc_35AC;
				}
				// A table entry not among the listed cases goes to the runtime dispatcher as a
				// code address, and the method returns right after.
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				return;
				loc_2044:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 2928u;
				c.RA = 2149342028u;
				InitializeEntity_are(c, m);
				c.A0 = 43u;
				c.A1 = c.S1;
				c.A2 = c.S1 + 188u;
				c.RA = 2149342044u;
				CreateEntityFromEntity_are(c, m);
				c.A0 = 46u;
				c.A1 = c.S1;
				c.A2 = c.A1 + 564u;
				c.RA = 2149342060u;
				CreateEntityFromEntity_are(c, m);
				goto loc_35AC;
				loc_2084:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8080u;
				c.A1 = c.S1;
				c.RA = 2149342084u;
				AnimateEntity_are(c, m);
				// Pins +2 to the +188 record's +190 plus 10, or minus 10 when own +20 is nonzero;
				// the store before the branch is overwritten at loc_20D4.
				c.V1 = p.ReadU16(c.S1 + 190u);
				c.V0 = p.ReadU16(c.S1 + 20u);
				c.S0 = c.S1 + 188u;
				if (c.V0 == 0u)
				{
					p.WriteU16(c.S1 + 2u, (ushort)c.V1);
				}
				else
				{
					p.WriteU16(c.S1 + 2u, (ushort)c.V1);
					c.V0 = c.V1 - 10u;
					goto loc_20D4;
				}
				c.V0 = c.V1 + 10u;
				loc_20D4:
				p.WriteU16(c.S1 + 2u, (ushort)c.V0);
				// +6 follows the +188 record's +194 minus 32, or minus 33 while that record's +86
				// (sign-extended) equals 16; e.g. +194 = 100 gives 68 or 67.
				c.V1 = (uint)(short)p.ReadU16(c.S0 + 86u);
				c.V0 = 16u;
				if (c.V1 == c.V0)
				{
					c.V0 = p.ReadU16(c.S0 + 6u);
					c.V0 = c.V0 - 33u;
				}
				else
				{
					c.V0 = p.ReadU16(c.S0 + 6u);
					c.V0 = c.V0 - 32u;
				}
				p.WriteU16(c.S1 + 6u, (ushort)c.V0);
				// A nonzero halfword at +68 of the +188 record (+256 of this one) calls
				// SetStep_are(2).
				c.V0 = p.ReadU16(c.S0 + 68u);
				if (c.V0 != 0u)
				{
					c.A0 = 2u;
					c.RA = 2149342188u;
					SetStep_are(c, m);
				}
				// Bit 1 of +128 is consumed: cleared, then SetStep_are(3) is called; when the bit
				// is clear the XOR result is discarded.
				c.V1 = p.ReadU16(c.S1 + 128u);
				c.V0 = c.V1 & 1u;
				if (c.V0 == 0u)
				{
					c.V0 = c.V1 ^ 1u;
					goto loc_35AC;
				}
				c.V0 = c.V1 ^ 1u;
				p.WriteU16(c.S1 + 128u, (ushort)c.V0);
				c.A0 = 3u;
				c.RA = 2149342220u;
				SetStep_are(c, m);
				goto loc_35AC;
				loc_2304:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8092u;
				c.A1 = c.S1;
				c.RA = 2149342244u;
				AnimateEntity_are(c, m);
				// A zero return from AnimateEntity_are calls SetStep_are(1); any nonzero return
				// leaves things unchanged.
				if (c.V0 != 0u) goto loc_35AC;
				c.A0 = 1u;
				c.RA = 2149342260u;
				SetStep_are(c, m);
				goto loc_35AC;
				loc_2344:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8132u;
				c.A1 = c.S1;
				c.RA = 2149342284u;
				AnimateEntity_are(c, m);
				// On a zero return, bit 2 is set in +316 and SetStep_are(4) is called; A0 gets 4
				// on both paths but is used only there.
				if (c.V0 != 0u)
				{
					c.A0 = 4u;
				}
				else
				{
					c.A0 = 4u;
					c.V0 = p.ReadU16(c.S1 + 316u);
					c.V0 = c.V0 | 2u;
					p.WriteU16(c.S1 + 316u, (ushort)c.V0);
					c.RA = 2149342312u;
					SetStep_are(c, m);
				}
				c.RA = 2149342320u;
				MoveEntity_are(c, m);
				// After moving, +80 equal to 6 subtracts 6144 from +12, and +80 of 7 or more adds
				// 4096 instead; values below 6 change nothing.
				c.V1 = p.ReadU16(c.S1 + 80u);
				c.V0 = 6u;
				if (c.V1 == c.V0)
				{
					c.V0 = p.ReadU32(c.S1 + 12u);
					c.V0 = c.V0 - 6144u;
					p.WriteU32(c.S1 + 12u, c.V0);
				}
				c.V0 = p.ReadU16(c.S1 + 80u);
				c.V0 = (c.V0 < 7u ? 1u : 0u);
				if (c.V0 != 0u) goto loc_35AC;
				c.V0 = p.ReadU32(c.S1 + 12u);
				c.V0 = c.V0 + 4096u;
				p.WriteU32(c.S1 + 12u, c.V0);
				goto loc_35AC;
				loc_23B8:
				c.RA = 2149342400u;
				MoveEntity_are(c, m);
				c.RA = 2149342408u;
				// +20 gets the inverse of bit 0 of GetSideToPlayer_are's result, so 0 stores 1 and
				// 1 stores 0.
				GetSideToPlayer_are(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8152u;
				c.A1 = c.S1;
				c.V0 = c.V0 & 1u;
				c.V0 = c.V0 ^ 1u;
				p.WriteU16(c.S1 + 20u, (ushort)c.V0);
				c.RA = 2149342436u;
				AnimateEntity_are(c, m);
				// S2 is the gap from own +6 to the +188 record's +194; S0 is the gap from +2 to
				// +190 plus 32, or minus 32 when that record's +20 (+208) is nonzero.
				c.V0 = p.ReadU16(c.S1 + 194u);
				c.V1 = p.ReadU16(c.S1 + 6u);
				c.A0 = p.ReadU16(c.S1 + 190u);
				c.V0 = c.V0 - c.V1;
				c.S2 = c.V0;
				c.V0 = p.ReadU16(c.S1 + 2u);
				c.V1 = p.ReadU16(c.S1 + 208u);
				if (c.V1 == 0u)
				{
					c.A0 = c.A0 - c.V0;
				}
				else
				{
					c.A0 = c.A0 - c.V0;
					c.S0 = c.A0 - 32u;
					goto loc_24BC;
				}
				c.S0 = c.A0 + 32u;
				loc_24BC:
				c.A2 = c.S2 - 64u;
				c.V1 = p.ReadU16(c.S1 + 46u);
				c.V0 = 1u;
				if (c.V1 == c.V0)
				{
					c.S2 = c.A2;
				}
				else
				{
					c.S2 = c.A2;
					c.V0 = (c.V1 < 2u ? 1u : 0u);
					if (c.V0 != 0u)
					{
						if (c.V1 != 0u) goto loc_2798;
					}
					else
					{
						c.V0 = 2u;
						if (c.V1 == c.V0)
						{
							c.V0 = c.S0 << 16;
							goto loc_25E0;
						}
						c.V0 = c.S0 << 16;
						goto loc_2798;
					}
					// Stage 0 divides +8 and +12 by 16 rounding toward zero (adding 15 when
					// negative), keeps the low 16 bits signed and passes them to
					// Ratan2Shifted_are; e.g. -40 becomes -2 rather than the -3 a plain shift
					// gives.
					c.A0 = p.ReadU32(c.S1 + 8u);
					if ((int)c.A0 < 0)
					{
						c.A0 = c.A0 + 15u;
					}
					c.A1 = p.ReadU32(c.S1 + 12u);
					if ((int)c.A1 >= 0)
					{
						c.A0 = (uint)((int)c.A0 >> 4);
					}
					else
					{
						c.A0 = (uint)((int)c.A0 >> 4);
						c.A1 = c.A1 + 15u;
					}
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A1 = c.A1 << 12;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 2149342616u;
					Ratan2Shifted_are(c, m);
					// Stores the angle at +132 and advances +46 to 1.
					c.V1 = p.ReadU16(c.S1 + 46u);
					p.WriteU16(c.S1 + 132u, (ushort)c.V0);
					c.V1 = c.V1 + 1u;
					p.WriteU16(c.S1 + 46u, (ushort)c.V1);
					goto loc_2798;
				}
				// Stage 1 writes the +564 record's +566 and +570 as own coordinates plus the gaps,
				// which cancels them: +190 plus or minus 32 and +194 minus 64; e.g. +190 = 100
				// with +208 zero gives 132.
				c.A0 = c.S1;
				c.A1 = c.S1 + 564u;
				c.V0 = p.ReadU16(c.S1 + 2u);
				c.V1 = p.ReadU16(c.S1 + 6u);
				c.V0 = c.S0 + c.V0;
				c.V1 = c.A2 + c.V1;
				p.WriteU16(c.S1 + 566u, (ushort)c.V0);
				p.WriteU16(c.S1 + 570u, (ushort)c.V1);
				c.RA = 2149342672u;
				// Turns +132 toward the angle to that point via AdjustValueWithinThreshold_are
				// with 6, stores it, then calls SetEntityVelocityFromAngle_are with 32.
				GetAngleBetweenEntitiesShifted_are(c, m);
				c.A0 = 6u;
				c.V0 = c.V0 << 16;
				c.A1 = (uint)(short)p.ReadU16(c.S1 + 132u);
				c.A2 = (uint)((int)c.V0 >> 16);
				c.RA = 2149342692u;
				AdjustValueWithinThreshold_are(c, m);
				c.A0 = c.V0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.A1 = 32u;
				p.WriteU16(c.S1 + 132u, (ushort)c.V0);
				c.RA = 2149342712u;
				SetEntityVelocityFromAngle_are(c, m);
				// +20 becomes 1 when +8 is positive and 0 otherwise, zero included.
				c.V0 = p.ReadU32(c.S1 + 8u);
				if ((int)c.V0 <= 0)
				{
					c.V0 = 1u;
				}
				else
				{
					c.V0 = 1u;
					p.WriteU16(c.S1 + 20u, (ushort)c.V0);
					goto loc_2684;
				}
				p.WriteU16(c.S1 + 20u, (ushort)0);
				loc_2684:
				c.V0 = c.S0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				if ((int)c.V0 < 0)
				{
					c.V0 = 0u - c.V0;
				}
				c.V1 = c.S2 << 16;
				c.V1 = (uint)((int)c.V1 >> 16);
				if ((int)c.V1 < 0)
				{
					c.V1 = 0u - c.V1;
				}
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 16 ? 1u : 0u);
				if (c.V0 == 0u)
				{
					c.V0 = c.V1 << 16;
					goto loc_2798;
				}
				c.V0 = c.V1 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 16 ? 1u : 0u);
				if (c.V0 == 0u)
				{
					c.V1 = 32u;
					goto loc_2798;
				}
				c.V1 = 32u;
				c.V0 = p.ReadU16(c.S1 + 46u);
				p.WriteU16(c.S1 + 136u, (ushort)c.V1);
				c.V0 = c.V0 + 1u;
				goto loc_2794;
				loc_25E0:
				c.V0 = (uint)((int)c.V0 >> 16);
				if ((int)c.V0 >= 0)
				{
					c.S0 = c.V0;
				}
				else
				{
					c.S0 = c.V0;
					c.S0 = 0u - c.S0;
				}
				c.V0 = c.A2 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.A0 = (uint)(short)p.ReadU16(c.S1 + 132u);
				c.A1 = (uint)(short)p.ReadU16(c.S1 + 136u);
				if ((int)c.V0 >= 0)
				{
					c.S2 = c.V0;
				}
				else
				{
					c.S2 = c.V0;
					c.S2 = 0u - c.S2;
				}
				c.RA = 2149342884u;
				SetEntityVelocityFromAngle_are(c, m);
				// +136 drops by one per call and clamps at 0: from 0 the decrement gives 0xFFFF,
				// negative as a signed halfword, so 0 is stored back; from 32 it reaches 0 after
				// 32 calls.
				c.V0 = p.ReadU16(c.S1 + 136u);
				c.V0 = c.V0 - 1u;
				p.WriteU16(c.S1 + 136u, (ushort)c.V0);
				c.V0 = c.V0 << 16;
				if ((int)c.V0 >= 0)
				{
					c.V0 = c.S0 << 16;
				}
				else
				{
					c.V0 = c.S0 << 16;
					p.WriteU16(c.S1 + 136u, (ushort)0);
				}
				c.V0 = (uint)((int)c.V0 >> 16);
				// A gap of 41 or more on either axis sends +46 back to 1 so homing resumes; both
				// under 41 keep stage 2.
				c.V0 = ((int)c.V0 < 41 ? 1u : 0u);
				if (c.V0 == 0u)
				{
					c.V0 = c.S2 << 16;
				}
				else
				{
					c.V0 = c.S2 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = ((int)c.V0 < 41 ? 1u : 0u);
					if (c.V0 != 0u) goto loc_2798;
				}
				c.V0 = p.ReadU16(c.S1 + 46u);
				c.V0 = c.V0 - 1u;
				loc_2794:
				p.WriteU16(c.S1 + 46u, (ushort)c.V0);
				loc_2798:
				c.V0 = p.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 8u;
				if (c.V0 != 0u)
				{
					c.A0 = 6u;
					c.RA = 2149342992u;
					SetStep_are(c, m);
				}
				c.V0 = p.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 2u;
				if (c.V0 != 0u)
				{
					c.A0 = 5u;
					c.RA = 2149343020u;
					SetStep_are(c, m);
					c.V0 = p.ReadU16(c.S1 + 128u);
					c.V0 = c.V0 ^ 2u;
					p.WriteU16(c.S1 + 128u, (ushort)c.V0);
				}
				c.V0 = p.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 4u;
				if (c.V0 == 0u) goto loc_35AC;
				c.A0 = 7u;
				c.RA = 2149343064u;
				SetStep_are(c, m);
				c.V0 = p.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 ^ 4u;
				p.WriteU16(c.S1 + 128u, (ushort)c.V0);
				goto loc_35AC;
				loc_29AC:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8176u;
				c.A1 = c.S1;
				c.RA = 2149343100u;
				AnimateEntity_are(c, m);
				c.RA = 2149343108u;
				MoveEntity_are(c, m);
				// +46 selects stage 0, 1 or 2; higher values do nothing after animating and
				// moving.
				c.V1 = p.ReadU16(c.S1 + 46u);
				c.V0 = 1u;
				if (c.V1 == c.V0)
				{
					c.V0 = (c.V1 < 2u ? 1u : 0u);
				}
				else
				{
					c.V0 = (c.V1 < 2u ? 1u : 0u);
					if (c.V0 != 0u)
					{
						if (c.V1 != 0u) goto loc_35AC;
					}
					else
					{
						c.V0 = 2u;
						if (c.V1 != c.V0) goto loc_35AC;
						goto loc_2A68;
					}
					c.RA = 2149343176u;
					GetSideToPlayer_are(c, m);
					c.V0 = c.V0 & 1u;
					c.V0 = c.V0 ^ 1u;
					p.WriteU16(c.S1 + 20u, (ushort)c.V0);
					// Stage 0 aims at the point in the two halfwords at this fixed address, with
					// the vertical difference reduced by 16 and negated before ratan2 and the
					// horizontal difference unchanged.
					c.A0 = 2147942400u;
					c.A0 = p.ReadU16(c.A0 + 13278u);
					c.V0 = p.ReadU16(c.S1 + 6u);
					c.A1 = 2147942400u;
					c.A1 = p.ReadU16(c.A1 + 13274u);
					c.A0 = c.A0 - c.V0;
					c.A0 = c.A0 - 16u;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.V0 = p.ReadU16(c.S1 + 2u);
					c.A0 = 0u - c.A0;
					c.A1 = c.A1 - c.V0;
					c.A1 = c.A1 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 2149343248u;
					SoTN_main.ratan2(c, m);
					c.S0 = c.V0 << 16;
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 2149343264u;
					SoTN_main.rcos(c, m);
					c.A0 = c.S0;
					// V0*2+V0 then a shift of 4 multiplies by 48, so an rcos of 4096 stores 196608
					// at +8; +12 gets the negated rsin times 48.
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 4;
					p.WriteU32(c.S1 + 8u, c.V1);
					c.RA = 2149343288u;
					SoTN_main.rsin(c, m);
					c.A0 = 1548u;
					c.V0 = 0u - c.V0;
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 4;
					c.V0 = 96u;
					p.WriteU32(c.S1 + 12u, c.V1);
					// +130 starts a 96-call countdown for stage 1, and sound 1548 plays before +46
					// advances.
					p.WriteU16(c.S1 + 130u, (ushort)c.V0);
					c.RA = 2149343324u;
					PlaySfxPositional_are(c, m);
					goto loc_34C0;
				}
				// Stage 1 subtracts 6144 from +12 only while +130 is under 48 at the check, so
				// counting down from 96 it happens 47 times; +46 advances when +130 reaches 0.
				c.V0 = p.ReadU16(c.S1 + 130u);
				c.V0 = (c.V0 < 48u ? 1u : 0u);
				if (c.V0 != 0u)
				{
					c.V0 = p.ReadU32(c.S1 + 12u);
					c.V0 = c.V0 - 6144u;
					p.WriteU32(c.S1 + 12u, c.V0);
				}
				c.V0 = p.ReadU16(c.S1 + 130u);
				c.V0 = c.V0 - 1u;
				p.WriteU16(c.S1 + 130u, (ushort)c.V0);
				c.V0 = c.V0 & 0xFFFF;
				if (c.V0 != 0u) goto loc_35AC;
				goto loc_34C0;
				loc_2A68:
				c.V0 = p.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 8u;
				if (c.V0 == 0u)
				{
					c.A0 = 4u;
				}
				else
				{
					c.A0 = 4u;
					c.A0 = 6u;
					c.RA = 2149343432u;
					SetStep_are(c, m);
					goto loc_35AC;
				}
				c.V0 = p.ReadU16(c.S1 + 316u);
				c.V0 = c.V0 | 2u;
				p.WriteU16(c.S1 + 316u, (ushort)c.V0);
				c.RA = 2149343460u;
				SetStep_are(c, m);
				goto loc_35AC;
				loc_2A74:
				c.V1 = p.ReadU16(c.S1 + 46u);
				c.V0 = (c.V1 < 5u ? 1u : 0u);
				if (c.V0 == 0u)
				{
					c.V0 = c.V1 << 2;
					goto loc_35AC;
				}
				c.V0 = c.V1 << 2;
				c.At = 2149253120u;
				c.At = c.At + c.V0;
				c.V0 = p.ReadU32(c.At + 21780u);
				switch (c.V0)
				{
					case 2149343512u: goto loc_2B00;
					case 2149343636u: goto loc_2BE4;
					case 2149343788u: goto loc_2C54;
					case 2149343824u: goto loc_2C7C;
					case 2149343892u: goto loc_2CFC;
				}
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				return;
				loc_2B00:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8152u;
				c.A1 = c.S1;
				c.RA = 2149343528u;
				AnimateEntity_are(c, m);
				// +20 is refreshed from GetSideToPlayer_are only when AnimateEntity_are returned
				// zero.
				if (c.V0 == 0u)
				{
					c.RA = 2149343544u;
					GetSideToPlayer_are(c, m);
					c.V0 = c.V0 & 1u;
					c.V0 = c.V0 ^ 1u;
					p.WriteU16(c.S1 + 20u, (ushort)c.V0);
				}
				c.RA = 2149343564u;
				MoveEntity_are(c, m);
				// +12 gets 0xFFFE0000 | 0x8000, which is -98304 as a signed word; +8 gets 8192
				// when +20 is nonzero, or 4294959104 (-8192) when it is zero.
				c.V0 = 4294836224u;
				c.V1 = p.ReadU16(c.S1 + 20u);
				c.V0 = c.V0 | 32768u;
				if (c.V1 == 0u)
				{
					p.WriteU32(c.S1 + 12u, c.V0);
				}
				else
				{
					p.WriteU32(c.S1 + 12u, c.V0);
					c.V0 = 8192u;
					goto loc_2B70;
				}
				c.V0 = 4294959104u;
				loc_2B70:
				p.WriteU32(c.S1 + 8u, c.V0);
				// Once +6, sign-extended, is below 48, control falls into the shared tail at
				// loc_2B94.
				c.V0 = (uint)(short)p.ReadU16(c.S1 + 6u);
				c.V0 = ((int)c.V0 < 48 ? 1u : 0u);
				if (c.V0 == 0u) goto loc_35AC;
				// The shared tail also entered from loc_2EA4's stage 0 polls interrupts, plays
				// sound 1548 and advances +46.
				loc_2B94:
				Interrupts.Poll(c, m);
				c.A0 = 1548u;
				c.RA = 2149343628u;
				PlaySfxPositional_are(c, m);
				goto loc_34C0;
				loc_2BE4:
				c.RA = 2149343644u;
				GetSideToPlayer_are(c, m);
				c.V0 = c.V0 & 1u;
				c.V0 = c.V0 ^ 1u;
				p.WriteU16(c.S1 + 20u, (ushort)c.V0);
				// Same aim as loc_29AC's stage 0 but without the 16 offset, with rcos and rsin
				// multiplied by 64 through a shift of 6.
				c.A0 = 2147942400u;
				c.A0 = p.ReadU16(c.A0 + 13278u);
				c.V0 = p.ReadU16(c.S1 + 6u);
				c.A1 = 2147942400u;
				c.A1 = p.ReadU16(c.A1 + 13274u);
				c.A0 = c.A0 - c.V0;
				c.A0 = c.A0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.V0 = p.ReadU16(c.S1 + 2u);
				c.A0 = 0u - c.A0;
				c.A1 = c.A1 - c.V0;
				c.A1 = c.A1 << 16;
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 2149343712u;
				SoTN_main.ratan2(c, m);
				c.S0 = c.V0 << 16;
				c.S0 = (uint)((int)c.S0 >> 16);
				c.A0 = c.S0;
				c.RA = 2149343728u;
				SoTN_main.rcos(c, m);
				c.A0 = c.S0;
				c.V0 = c.V0 << 6;
				p.WriteU32(c.S1 + 8u, c.V0);
				c.RA = 2149343744u;
				SoTN_main.rsin(c, m);
				c.A0 = 1548u;
				c.V0 = 0u - c.V0;
				c.V0 = c.V0 << 6;
				p.WriteU32(c.S1 + 12u, c.V0);
				// +86 is set to 4 and +80 and +82 are cleared before the sound and the stage
				// advance.
				c.V0 = 4u;
				p.WriteU16(c.S1 + 86u, (ushort)c.V0);
				p.WriteU16(c.S1 + 80u, (ushort)0);
				p.WriteU16(c.S1 + 82u, (ushort)0);
				c.RA = 2149343780u;
				PlaySfxPositional_are(c, m);
				goto loc_34C0;
				loc_2C54:
				c.RA = 2149343796u;
				MoveEntity_are(c, m);
				// Advances once +6 reaches 145 or more as a signed halfword; below that the record
				// only moves.
				c.V0 = (uint)(short)p.ReadU16(c.S1 + 6u);
				c.V0 = ((int)c.V0 < 145 ? 1u : 0u);
				if (c.V0 != 0u) goto loc_35AC;
				goto loc_34C0;
				loc_2C7C:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8164u;
				c.A1 = c.S1;
				c.RA = 2149343840u;
				AnimateEntity_are(c, m);
				c.RA = 2149343848u;
				MoveEntity_are(c, m);
				// Subtracts 14336 from +12 per call and advances when the result drops below
				// -131072 (4294836224 unsigned); from 0 that takes 10 calls, since -143360 is the
				// first value below.
				c.V0 = p.ReadU32(c.S1 + 12u);
				c.V1 = 4294836224u;
				c.V0 = c.V0 - 14336u;
				p.WriteU32(c.S1 + 12u, c.V0);
				c.V0 = ((int)c.V0 < (int)c.V1 ? 1u : 0u);
				if (c.V0 == 0u) goto loc_35AC;
				c.V0 = p.ReadU16(c.S1 + 46u);
				p.WriteU16(c.S1 + 80u, (ushort)0);
				p.WriteU16(c.S1 + 82u, (ushort)0);
				goto loc_34C8;
				loc_2CFC:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8152u;
				c.A1 = c.S1;
				c.RA = 2149343908u;
				AnimateEntity_are(c, m);
				c.RA = 2149343916u;
				MoveEntity_are(c, m);
				// +6 below 96 ends the sequence: bit 8 of +128 calls SetStep_are(6), otherwise bit
				// 2 of +316 is set and SetStep_are(4) is called; both then reach the bit-64 check
				// at loc_3298.
				c.V0 = (uint)(short)p.ReadU16(c.S1 + 6u);
				c.V0 = ((int)c.V0 < 96 ? 1u : 0u);
				if (c.V0 == 0u) goto loc_35AC;
				c.V0 = p.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 8u;
				if (c.V0 != 0u)
				{
					c.A0 = 6u;
				}
				else
				{
					c.A0 = 6u;
					c.V0 = p.ReadU16(c.S1 + 316u);
					c.A0 = 4u;
					c.V0 = c.V0 | 2u;
					p.WriteU16(c.S1 + 316u, (ushort)c.V0);
				}
				c.RA = 2149343980u;
				SetStep_are(c, m);
				goto loc_3298;
				loc_2C94:
				c.V1 = p.ReadU16(c.S1 + 46u);
				c.V0 = 1u;
				if (c.V1 == c.V0)
				{
					c.V0 = (c.V1 < 2u ? 1u : 0u);
				}
				else
				{
					c.V0 = (c.V1 < 2u ? 1u : 0u);
					if (c.V0 != 0u)
					{
						if (c.V1 != 0u) goto loc_35AC;
					}
					else
					{
						c.V0 = 2u;
						if (c.V1 != c.V0) goto loc_35AC;
						goto loc_2E54;
					}
					// Stage 0 aims at the +188 record with its +194 reduced by 64, scales rcos and
					// rsin by 40 (V*4+V, then a shift of 3), sets +20 to 1 via loc_3528 when +8 is
					// positive and to 0 otherwise, and advances +46.
					c.A0 = p.ReadU16(c.S1 + 194u);
					c.V0 = p.ReadU16(c.S1 + 6u);
					c.A1 = p.ReadU16(c.S1 + 190u);
					c.A0 = c.A0 - c.V0;
					c.A0 = c.A0 - 64u;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.V0 = p.ReadU16(c.S1 + 2u);
					c.A0 = 0u - c.A0;
					c.A1 = c.A1 - c.V0;
					c.A1 = c.A1 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 2149344100u;
					SoTN_main.ratan2(c, m);
					c.S0 = c.V0 << 16;
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 2149344116u;
					SoTN_main.rcos(c, m);
					c.A0 = c.S0;
					c.V1 = c.V0 << 2;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 3;
					p.WriteU32(c.S1 + 8u, c.V1);
					c.RA = 2149344140u;
					SoTN_main.rsin(c, m);
					c.V0 = 0u - c.V0;
					c.V1 = c.V0 << 2;
					c.V1 = c.V1 + c.V0;
					c.V0 = p.ReadU32(c.S1 + 8u);
					c.V1 = c.V1 << 3;
					if ((int)c.V0 > 0)
					{
						p.WriteU32(c.S1 + 12u, c.V1);
						goto loc_3528;
					}
					p.WriteU32(c.S1 + 12u, c.V1);
					p.WriteU16(c.S1 + 20u, (ushort)0);
					goto loc_34C0;
				}
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8176u;
				c.A1 = c.S1;
				c.RA = 2149344192u;
				AnimateEntity_are(c, m);
				c.RA = 2149344200u;
				MoveEntity_are(c, m);
				// Stage 1 ends once the absolute horizontal gap to +190 is under 8: +132 is set to
				// 1024 and +46 advances.
				c.V0 = p.ReadU16(c.S1 + 190u);
				c.V1 = p.ReadU16(c.S1 + 2u);
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				if ((int)c.V0 < 0)
				{
					c.V0 = 0u - c.V0;
				}
				c.V0 = ((int)c.V0 < 8 ? 1u : 0u);
				if (c.V0 == 0u)
				{
					c.V1 = 1024u;
					goto loc_35AC;
				}
				c.V1 = 1024u;
				c.V0 = p.ReadU16(c.S1 + 46u);
				p.WriteU16(c.S1 + 132u, (ushort)c.V1);
				goto loc_34C8;
				loc_2E54:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8152u;
				c.A1 = c.S1;
				c.RA = 2149344276u;
				AnimateEntity_are(c, m);
				c.RA = 2149344284u;
				MoveEntity_are(c, m);
				// Stage 2 places the +564 record 10 from +190 (minus 10 when +208 is nonzero, plus
				// otherwise) and 32 less than +194, then steers toward it with threshold 4 and 16
				// as the velocity argument.
				c.V0 = p.ReadU16(c.S1 + 208u);
				if (c.V0 != 0u)
				{
					c.V0 = p.ReadU16(c.S1 + 190u);
					c.V0 = c.V0 - 10u;
				}
				else
				{
					c.V0 = p.ReadU16(c.S1 + 190u);
					c.V0 = c.V0 + 10u;
				}
				p.WriteU16(c.S1 + 566u, (ushort)c.V0);
				c.A0 = c.S1;
				c.V0 = p.ReadU16(c.S1 + 194u);
				c.A1 = c.S1 + 564u;
				c.V0 = c.V0 - 32u;
				p.WriteU16(c.S1 + 570u, (ushort)c.V0);
				c.RA = 2149344352u;
				GetAngleBetweenEntitiesShifted_are(c, m);
				c.A0 = 4u;
				c.V0 = c.V0 << 16;
				c.A1 = (uint)(short)p.ReadU16(c.S1 + 132u);
				c.A2 = (uint)((int)c.V0 >> 16);
				c.RA = 2149344372u;
				AdjustValueWithinThreshold_are(c, m);
				c.A0 = c.V0 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.A1 = 16u;
				p.WriteU16(c.S1 + 132u, (ushort)c.V0);
				c.RA = 2149344392u;
				SetEntityVelocityFromAngle_are(c, m);
				// +20 is 1 only when the horizontal gap to that point, as a signed halfword, is
				// positive.
				c.V1 = p.ReadU16(c.S1 + 566u);
				c.V0 = p.ReadU16(c.S1 + 2u);
				c.A0 = p.ReadU16(c.S1 + 6u);
				c.V1 = c.V1 - c.V0;
				c.S0 = c.V1;
				c.V0 = p.ReadU16(c.S1 + 570u);
				c.V1 = c.V1 << 16;
				c.V0 = c.V0 - c.A0;
				if ((int)c.V1 <= 0)
				{
					c.S2 = c.V0;
				}
				else
				{
					c.S2 = c.V0;
					c.V0 = 1u;
					p.WriteU16(c.S1 + 20u, (ushort)c.V0);
					goto loc_2F7C;
				}
				p.WriteU16(c.S1 + 20u, (ushort)0);
				loc_2F7C:
				c.V0 = c.S0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				if ((int)c.V0 < 0)
				{
					c.V0 = 0u - c.V0;
				}
				c.V1 = c.S2 << 16;
				c.V1 = (uint)((int)c.V1 >> 16);
				if ((int)c.V1 < 0)
				{
					c.V1 = 0u - c.V1;
				}
				// Arrival needs both absolute gaps under 6; then SetStep_are(1) is called, +8 and
				// +12 are zeroed, +128 is cleared, +316 is set to 1 and +20 is copied from +208.
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 6 ? 1u : 0u);
				if (c.V0 == 0u)
				{
					c.V0 = c.V1 << 16;
					goto loc_35AC;
				}
				c.V0 = c.V1 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 6 ? 1u : 0u);
				if (c.V0 == 0u) goto loc_35AC;
				c.A0 = 1u;
				c.RA = 2149344532u;
				SetStep_are(c, m);
				c.V1 = p.ReadU16(c.S1 + 208u);
				c.V0 = 1u;
				p.WriteU32(c.S1 + 8u, 0u);
				p.WriteU32(c.S1 + 12u, 0u);
				p.WriteU16(c.S1 + 128u, (ushort)0);
				p.WriteU16(c.S1 + 316u, (ushort)c.V0);
				p.WriteU16(c.S1 + 20u, (ushort)c.V1);
				goto loc_35AC;
				loc_2EA4:
				c.V1 = p.ReadU16(c.S1 + 46u);
				c.V0 = 1u;
				if (c.V1 == c.V0)
				{
					c.V0 = (c.V1 < 2u ? 1u : 0u);
				}
				else
				{
					c.V0 = (c.V1 < 2u ? 1u : 0u);
					if (c.V0 != 0u)
					{
						if (c.V1 != 0u) goto loc_35AC;
					}
					else
					{
						c.V0 = 2u;
						if (c.V1 != c.V0) goto loc_35AC;
						goto loc_3260;
					}
					// Stage 0 uses the opposite 32 offset from loc_23B8 (plus when +208 is
					// nonzero), aims at a point 26 past +194, scales by 48, sets +20 from the sign
					// of +8 and then takes the shared tail at loc_2B94.
					c.V0 = p.ReadU16(c.S1 + 194u);
					c.V1 = p.ReadU16(c.S1 + 6u);
					c.A0 = p.ReadU16(c.S1 + 190u);
					c.V0 = c.V0 - c.V1;
					c.S2 = c.V0;
					c.V0 = p.ReadU16(c.S1 + 2u);
					c.V1 = p.ReadU16(c.S1 + 208u);
					if (c.V1 == 0u)
					{
						c.A0 = c.A0 - c.V0;
					}
					else
					{
						c.A0 = c.A0 - c.V0;
						c.S0 = c.A0 + 32u;
						goto loc_2EEC;
					}
					c.S0 = c.A0 - 32u;
					loc_2EEC:
					c.A0 = c.S2 + 26u;
					c.A0 = c.A0 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A0 = 0u - c.A0;
					c.A1 = c.S0 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 2149344704u;
					SoTN_main.ratan2(c, m);
					c.S0 = c.V0 << 16;
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 2149344720u;
					SoTN_main.rcos(c, m);
					c.A0 = c.S0;
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 4;
					p.WriteU32(c.S1 + 8u, c.V1);
					c.RA = 2149344744u;
					SoTN_main.rsin(c, m);
					c.V0 = 0u - c.V0;
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V0 = p.ReadU32(c.S1 + 8u);
					c.V1 = c.V1 << 4;
					if ((int)c.V0 <= 0)
					{
						p.WriteU32(c.S1 + 12u, c.V1);
					}
					else
					{
						p.WriteU32(c.S1 + 12u, c.V1);
						c.V0 = 1u;
						p.WriteU16(c.S1 + 20u, (ushort)c.V0);
						goto loc_2B94;
					}
					p.WriteU16(c.S1 + 20u, (ushort)0);
					goto loc_2B94;
				}
				// Stage 1, while the vertical gap to +194 is under 65, calls the function whose
				// address is stored at this fixed location, with A0 = +2, A1 = +6 plus 16, A2 =
				// the stack buffer at SP+16 and A3 = 0.
				c.RA = 2149344800u;
				MoveEntity_are(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8152u;
				c.A1 = c.S1;
				c.RA = 2149344816u;
				AnimateEntity_are(c, m);
				c.V0 = p.ReadU16(c.S1 + 194u);
				c.A1 = p.ReadU16(c.S1 + 6u);
				c.V0 = c.V0 - c.A1;
				c.V0 = c.V0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = ((int)c.V0 < 65 ? 1u : 0u);
				if (c.V0 == 0u)
				{
					c.A1 = c.A1 + 16u;
					goto loc_35AC;
				}
				c.A1 = c.A1 + 16u;
				c.A1 = c.A1 << 16;
				c.A1 = (uint)((int)c.A1 >> 16);
				c.A2 = c.SP + 16u;
				c.A0 = (uint)(short)p.ReadU16(c.S1 + 2u);
				c.V0 = 2147745792u;
				c.V0 = p.ReadU32(c.V0 - 14404u);
				c.A3 = 0u;
				c.RA = 2149344888u;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				// When bit 0 of the buffer's first word is set, +6 moves by the halfword at SP+40,
				// +46 advances, and +20 becomes 1 when +2 is less than +190 (signed) and 0
				// otherwise.
				c.V0 = p.ReadU32(c.SP + 16u);
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0u) goto loc_35AC;
				c.A0 = p.ReadU16(c.S1 + 46u);
				c.V0 = p.ReadU16(c.S1 + 6u);
				c.A1 = p.ReadU16(c.SP + 40u);
				c.A2 = (uint)(short)p.ReadU16(c.S1 + 190u);
				c.V1 = (uint)(short)p.ReadU16(c.S1 + 2u);
				c.A0 = c.A0 + 1u;
				c.V0 = c.V0 + c.A1;
				c.V1 = ((int)c.V1 < (int)c.A2 ? 1u : 0u);
				p.WriteU16(c.S1 + 6u, (ushort)c.V0);
				if (c.V1 == 0u)
				{
					p.WriteU16(c.S1 + 46u, (ushort)c.A0);
				}
				else
				{
					p.WriteU16(c.S1 + 46u, (ushort)c.A0);
					c.V0 = 1u;
					p.WriteU16(c.S1 + 20u, (ushort)c.V0);
					goto loc_35AC;
				}
				p.WriteU16(c.S1 + 20u, (ushort)0);
				goto loc_35AC;
				loc_3260:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8116u;
				c.A1 = c.S1;
				c.RA = 2149344988u;
				AnimateEntity_are(c, m);
				c.V0 = 2147745792u;
				c.V0 = p.ReadU32(c.V0 - 13928u);
				c.V1 = 7u;
				c.V0 = c.V0 & 7u;
				if (c.V0 == c.V1)
				{
					c.A0 = 1645u;
					c.RA = 2149345020u;
					PlaySfxPositional_are(c, m);
				}
				loc_3298:
				c.V0 = p.ReadU16(c.S1 + 128u);
				c.V0 = c.V0 & 64u;
				if (c.V0 == 0u) goto loc_35AC;
				c.A0 = 7u;
				c.RA = 2149345048u;
				SetStep_are(c, m);
				goto loc_35AC;
				loc_32F8:
				c.V1 = p.ReadU16(c.S1 + 46u);
				if (c.V1 == 0u)
				{
					c.V0 = 1u;
				}
				else
				{
					c.V0 = 1u;
					if (c.V1 != c.V0) goto loc_35AC;
					goto loc_353C;
				}
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8048u;
				c.RA = 2149345104u;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149302012u);
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0u) goto loc_355C;
				c.A0 = 1607u;
				c.RA = 2149345124u;
				PlaySfxPositional_are(c, m);
				c.V0 = (uint)(short)p.ReadU16(c.S1 + 2u);
				c.V1 = (uint)(short)p.ReadU16(c.S1 + 190u);
				c.A0 = 13u;
				c.V1 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
				if (c.V1 == 0u)
				{
					p.WriteU16(c.S1 + 86u, (ushort)c.A0);
					goto loc_3530;
				}
				p.WriteU16(c.S1 + 86u, (ushort)c.A0);
				// Shared exits: loc_3528 stores 1 and loc_3530 stores 0 in +20, then both add one
				// to +46 at loc_34C0; jumps to loc_34C8 must already hold +46 in V0.
				loc_3528:
				c.V0 = 1u;
				p.WriteU16(c.S1 + 20u, (ushort)c.V0);
				goto loc_34C0;
				loc_3530:
				p.WriteU16(c.S1 + 20u, (ushort)0);
				loc_34C0:
				c.V0 = p.ReadU16(c.S1 + 46u);
				loc_34C8:
				c.V0 = c.V0 + 1u;
				p.WriteU16(c.S1 + 46u, (ushort)c.V0);
				goto loc_35AC;
				loc_355C:
				c.V0 = p.ReadU32(c.S1 + 12u);
				c.V0 = c.V0 - 8192u;
				p.WriteU32(c.S1 + 12u, c.V0);
				goto loc_35AC;
				loc_353C:
				c.V0 = p.ReadU32(c.S1 + 128u);
				c.V0 = c.V0 & 80u;
				if (c.V0 == 0u)
				{
					c.V1 = 128u;
					goto loc_35AC;
				}
				c.V1 = 128u;
				c.V0 = p.ReadU16(c.S1 + 44u);
				p.WriteU16(c.S1 + 130u, (ushort)c.V1);
				c.V0 = c.V0 + 1u;
				p.WriteU16(c.S1 + 44u, (ushort)c.V0);
				goto loc_35AC;
				loc_34D4:
				c.V0 = p.ReadU16(c.S1 + 130u);
				c.V0 = c.V0 - 1u;
				p.WriteU16(c.S1 + 130u, (ushort)c.V0);
				c.V0 = c.V0 & 0xFFFF;
				if (c.V0 != 0u)
				{
					c.V0 = p.ReadU16(c.S1 + 226u);
					if (c.V0 != 0u) goto loc_35AC;
				}
				c.A0 = 1667u;
				c.RA = 2149345296u;
				PlaySfxPositional_are(c, m);
				// AllocEntity_are gets a range starting at this fixed address and ending 6016
				// bytes later; a zero return skips creation, otherwise the new record is built
				// from this one with 2 and its +48 is set to 2.
				c.A0 = 2148007936u;
				c.A0 = c.A0 - 10152u;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149345312u;
				AllocEntity_are(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0u)
				{
					c.A0 = 2u;
				}
				else
				{
					c.A0 = 2u;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 2149345336u;
					CreateEntityFromEntity_are(c, m);
					c.V0 = 2u;
					p.WriteU16(c.S0 + 48u, (ushort)c.V0);
				}
				// Whether or not allocation succeeded, +86 is cleared, +44 is set to 24, bit 16 is
				// set in +316, and DestroyEntity_are is called on this record.
				c.A0 = c.S1;
				c.V0 = p.ReadU16(c.A0 + 316u);
				c.V1 = 24u;
				p.WriteU16(c.A0 + 86u, (ushort)0);
				p.WriteU16(c.A0 + 44u, (ushort)c.V1);
				c.V0 = c.V0 | 16u;
				p.WriteU16(c.A0 + 316u, (ushort)c.V0);
				c.RA = 2149345376u;
				DestroyEntity_are(c, m);
				goto loc_35AC;
				loc_34F0:
				c.A1 = (uint)(short)p.ReadU16(c.S1 + 86u);
				c.A0 = 2149253120u;
				c.A0 = c.A0 + 21692u;
				c.RA = 2149345404u;
				SoTN_main.FntPrint(c, m);
				c.V0 = 2148073472u;
				// Bit 128 of the halfword at this fixed address raises +86 once per press, latched
				// in +48, which clears only when the bit reads clear; while the latch is held the
				// method leaves before the bit-32 check.
				c.V0 = p.ReadU16(c.V0 + 29848u);
				c.V0 = c.V0 & 128u;
				if (c.V0 != 0u)
				{
					c.V0 = p.ReadU16(c.S1 + 48u);
					if (c.V0 != 0u) goto loc_35AC;
					c.V0 = p.ReadU16(c.S1 + 86u);
					c.V1 = p.ReadU16(c.S1 + 48u);
					c.V0 = c.V0 + 1u;
					c.V1 = c.V1 | 1u;
					p.WriteU16(c.S1 + 86u, (ushort)c.V0);
					p.WriteU16(c.S1 + 48u, (ushort)c.V1);
				}
				else
				{
					p.WriteU16(c.S1 + 48u, (ushort)0);
				}
				c.V0 = 2148073472u;
				// Bit 32 lowers +86 by one in the same way, with +46 as its latch.
				c.V0 = p.ReadU16(c.V0 + 29848u);
				c.V0 = c.V0 & 32u;
				if (c.V0 != 0u)
				{
					c.V0 = p.ReadU16(c.S1 + 46u);
					if (c.V0 == 0u)
					{
						c.V0 = p.ReadU16(c.S1 + 86u);
						c.V1 = p.ReadU16(c.S1 + 46u);
						c.V0 = c.V0 - 1u;
						c.V1 = c.V1 | 1u;
						p.WriteU16(c.S1 + 86u, (ushort)c.V0);
						p.WriteU16(c.S1 + 46u, (ushort)c.V1);
					}
				}
				else
				{
					p.WriteU16(c.S1 + 46u, (ushort)0);
				}
			}
			loc_35AC:
			c.RA = p.ReadU32(c.SP + 68u);
			c.S2 = p.ReadU32(c.SP + 64u);
			c.S1 = p.ReadU32(c.SP + 60u);
			c.S0 = p.ReadU32(c.SP + 56u);
			c.SP = c.SP + 72u;
		}
	}
}
