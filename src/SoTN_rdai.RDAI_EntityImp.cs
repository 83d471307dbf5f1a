/*
 * Runs one frame of a state-machine entity whose record address arrives in A0. A step number at
 * offset 44 picks a branch through a jump table, and a substep at offset 46 orders each branch's
 * one-time setup and its per-frame work. Two guard checks at the top may call the routine at
 * 2149287556 with A0 = 10 or 11 before the step is read, so the step can change before dispatch.
 * The branches share the record's position (2, 6), velocity (8, 12), facing (20) and frame timer
 * (128), and steer toward a target point read from the halfwords at 2147942400 + 13274 and + 13278
 * using rcos, rsin and ratan2. Many branches end by calling that same routine with a small number
 * in A0, then leave through Exit, which restores the registers saved in the prologue.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rdai {
	/// <summary>
	/// The record address is copied from A0 to S2 because A0 is overwritten by every outgoing call.
	/// S2 is one of the registers saved on the 48-byte frame and restored at Exit, so it stays
	/// valid for the whole method.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void RDAI_EntityImp(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		PSMemory psMemory = (PSMemory)m;
		// Reserves 48 bytes and saves RA and S0 through S4 at offsets 24 to 44. Exit reloads them
		// from the same slots, so any change to this layout must be mirrored there.
		c.SP = c.SP - 48u;
		psMemory.WriteU32(c.SP + 32u, c.S2);
		c.S2 = c.A0;
		psMemory.WriteU32(c.SP + 44u, c.RA);
		psMemory.WriteU32(c.SP + 40u, c.S4);
		psMemory.WriteU32(c.SP + 36u, c.S3);
		psMemory.WriteU32(c.SP + 28u, c.S1);
		psMemory.WriteU32(c.SP + 24u, c.S0);
		// If either of the low two bits of the byte at offset 72 is set and the step is below 10,
		// the routine at 2149287556 is called with A0 = 10. Steps 10 and 11 skip this call.
		c.V0 = psMemory.ReadU8(c.S2 + 72u);
		c.V0 = c.V0 & 3u;
		if (c.V0 != 0u) 
		{
			c.V0 = psMemory.ReadU16(c.S2 + 44u);
			c.V0 = (uint)((c.V0 < 10u) ? 1 : 0);
			if (c.V0 != 0u) 
			{
				c.A0 = 10u;
				c.RA = 2149333320u;
				Dispatcher.Call(c, m, 2149287556u);
			}
		}
		// When bit 256 of the word at offset 52 is set and the step is not already 11, the same
		// routine is called with A0 = 11. If the step is exactly 11, control jumps straight to the
		// table lookup with the step already in V1, skipping the reload below.
		c.V0 = psMemory.ReadU32(c.S2 + 52u);
		c.V0 = c.V0 & 256u;
		if (c.V0 == 0u) 
		{
			c.V0 = 11u;
		}
		else
		{
			c.V0 = 11u;
			c.V1 = psMemory.ReadU16(c.S2 + 44u);
			if (c.V1 == c.V0) 
			{
				c.V0 = (uint)((c.V1 < 12u) ? 1 : 0);
				goto Dispatch;
			}
			c.V0 = (uint)((c.V1 < 12u) ? 1 : 0);
			c.A0 = 11u;
			c.RA = 2149333364u;
			Dispatcher.Call(c, m, 2149287556u);
		}
		// The step is read again because the calls above may have changed offset 44. Only steps 0
		// to 11 are dispatched; 12 and above fall through to Exit and do nothing.
		c.V1 = psMemory.ReadU16(c.S2 + 44u);
		c.V0 = (uint)((c.V1 < 12u) ? 1 : 0);
	Dispatch:
		if (c.V0 == 0u) 
		{
			c.V0 = c.V1 << 2;
		}
		else
		{
			// Table entries are 4-byte addresses, so the step is scaled by 4. For example, step 3
			// reads the word at 2149253120 + 4720 + 12.
			c.V0 = c.V1 << 2;
			c.At = 2149253120u;
			c.At = c.At + c.V0;
			c.V0 = psMemory.ReadU32((c.At + 4720u));
			// The loaded address is matched against the fixed entry points below. An address that
			// matches none is handed to Dispatcher.Call, and the method returns from there rather
			// than through Exit. An entry equal to 2149336404 goes straight to Exit.
			uint target = c.V0;
			if (target <= 2149334136u) 
			{
				if (target <= 2149333440u) 
				{
					if (target == 2149333408u)
					{
						goto InitStep;
					}
					if (target == 2149333440u)
					{
						goto IdleStep;
					}
				}
				else 
				{
					if (target == 2149333484u)
					{
						goto HoverStep;
					}
					if (target == 2149333948u)
					{
						goto RetreatStep;
					}
					if (target == 2149334136u)
					{
						goto ApproachStep;
					}
				}
			}
			else if (target <= 2149335332u) 
			{
				if (target == 2149334684u)
				{
					goto ChaseStep;
				}
				if (target == 2149335332u)
				{
					goto GrabStep;
				}
			}
			else 
			{
				if (target == 2149335812u)
				{
					goto JumpStep;
				}
				if (target == 2149336200u)
				{
					goto DeathStep;
				}
				if (target == 2149336404u)
				{
					goto Exit;
				}
			}
			Dispatcher.Call(c, m, c.V0);
			return;
		InitStep:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 2288u;
			c.RA = 2149333424u;
			SoTN_rdai.RDAI_InitializeEntity(c, m);
			c.A0 = 2u;
			c.RA = 2149333432u;
			Dispatcher.Call(c, m, 2149287556u);
			goto Exit;
		IdleStep:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149333456u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			c.RA = 2149333464u;
			SoTN_rdai.RDAI_GetDistanceToPlayerX(c, m);
			c.V0 = (uint)(((int)c.V0 < 128) ? 1 : 0);
			if (c.V0 != 0u) 
			{
				goto SetStep3;
			}
			goto Exit;
		HoverStep:
			c.V0 = psMemory.ReadU16(c.S2 + 46u);
			if (c.V0 != 0u) 
			{
				c.V1 = 192u;
			}
			else
			{
				c.V1 = 192u;
				c.V0 = psMemory.ReadU16(c.S2 + 46u);
				psMemory.WriteU16(c.S2 + 128u, (ushort)c.V1);
				c.V0 = c.V0 + 1u;
				psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149333532u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			c.RA = 2149333540u;
			Dispatcher.Call(c, m, 2149285368u);
			c.RA = 2149333548u;
			Dispatcher.Call(c, m, 2149285300u);
			c.S0 = (uint)((short)psMemory.ReadU16(c.S2 + 138u));
			// Bit 0 of the value returned by the call to 2149285300 becomes the facing at offset
			// 20 and is also held in S3 for now.
			c.S3 = c.V0 & 1u;
			psMemory.WriteU16(c.S2 + 20u, (ushort)c.S3);
			c.A0 = c.S0;
			c.RA = 2149333568u;
			SoTN_main.rcos(c, m);
			// The orbit point lies 80 units from the target at the angle stored at offset 138.
			// Each coordinate is computed as value·5·16 >> 12: an rcos result of 4096 gives
			// 327680, and shifting that right by 12 gives 80.
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 4;
			c.S1 = (uint)((int)c.V1 >> 12);
			c.A0 = c.S0;
			c.RA = 2149333592u;
			SoTN_main.rsin(c, m);
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 4;
			c.S0 = (uint)((int)c.V1 >> 12);
			// The vertical component is forced to zero or below, so the orbit point never lies at
			// a greater y than the target. A sine term of -40 is kept, while +40 becomes -40.
			if ((int)c.S0 > 0) 
			{
				c.S0 = 0u - c.S0;
			}
			c.V0 = 2147942400u;
			c.V0 = (uint)((short)psMemory.ReadU16(c.V0 + 13274u));
			c.V1 = 2147942400u;
			c.V1 = (uint)((short)psMemory.ReadU16(c.V1 + 13278u));
			c.A0 = (uint)((short)psMemory.ReadU16(c.S2 + 6u));
			c.A1 = (uint)((short)psMemory.ReadU16(c.S2 + 2u));
			c.S1 = c.S1 + c.V0;
			c.S0 = c.S0 + c.V1;
			// ratan2 receives the y difference in A0 and the x difference in A1, measured from the
			// entity's offsets 6 and 2 to the orbit point.
			c.A0 = c.S0 - c.A0;
			c.A1 = c.S1 - c.A1;
			c.RA = 2149333664u;
			SoTN_main.ratan2(c, m);
			c.S0 = c.V0 << 16;
			c.S0 = (uint)((int)c.S0 >> 16);
			c.A0 = c.S0;
			c.RA = 2149333680u;
			SoTN_main.rcos(c, m);
			c.A0 = c.S0;
			// Velocity is the low 16 bits of the cosine, sign-extended and multiplied by 16 by the
			// <<16 then >>12 pair. A cosine of 4096 gives 65536, and a cosine of -2048 gives
			// -32768.
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 12);
			psMemory.WriteU32(c.S2 + 8u, c.V0);
			c.RA = 2149333700u;
			SoTN_main.rsin(c, m);
			c.V0 = c.V0 << 16;
			c.V1 = psMemory.ReadU16(c.S2 + 138u);
			c.V0 = (uint)((int)c.V0 >> 12);
			psMemory.WriteU32(c.S2 + 12u, c.V0);
			c.V0 = (uint)((short)psMemory.ReadU16(c.S2 + 2u));
			// The orbit angle at offset 138 advances by 8 per frame and wraps as a 16-bit value.
			c.V1 = c.V1 + 8u;
			psMemory.WriteU16(c.S2 + 138u, (ushort)c.V1);
			c.V1 = 2147942400u;
			c.V1 = (uint)((short)psMemory.ReadU16(c.V1 + 13274u));
			// S3 is now replaced by the halfword at 2147942400 + 13292, and from here on it, not
			// the facing computed above, is compared with offset 20. S1 and S0 become the raw x
			// and y differences from the entity to the target point.
			c.S3 = 2147942400u;
			c.S3 = psMemory.ReadU16(c.S3 + 13292u);
			c.A0 = 2147942400u;
			c.A0 = (uint)((short)psMemory.ReadU16(c.A0 + 13278u));
			c.S1 = c.V1 - c.V0;
			c.V0 = (uint)((short)psMemory.ReadU16(c.S2 + 6u));
			c.V1 = psMemory.ReadU16(c.S2 + 20u);
			if (c.S3 == c.V1) 
			{
				c.S0 = c.A0 - c.V0;
			}
			else
			{
				c.S0 = c.A0 - c.V0;
				// With bit 1024 of the word at 2147942400 + 12076 set, A0 = 8 is sent when |x
				// difference| < 64 and |y difference| < 32. These checks run only when the facing
				// differs from S3.
				c.S4 = 2147942400u;
				c.S4 = psMemory.ReadU32(c.S4 + 12076u);
				c.V0 = c.S4 & 1024u;
				if (c.V0 == 0u) 
				{
					c.V0 = c.S4 & 6144u;
				}
				else
				{
					c.V0 = c.S4 & 6144u;
					if ((int)c.S1 >= 0) 
					{
						c.V0 = c.S1;
					}
					else
					{
						c.V0 = c.S1;
						c.V0 = 0u - c.V0;
					}
					c.V0 = (uint)(((int)c.V0 < 64) ? 1 : 0);
					if (c.V0 == 0u) 
					{
						c.V0 = c.S4 & 6144u;
					}
					else
					{
						c.V0 = c.S4 & 6144u;
						if ((int)c.S0 >= 0) 
						{
							c.V0 = c.S0;
						}
						else
						{
							c.V0 = c.S0;
							c.V0 = 0u - c.V0;
						}
						c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
						if (c.V0 == 0u) 
						{
							c.V0 = c.S4 & 6144u;
						}
						else
						{
							c.V0 = c.S4 & 6144u;
							c.A0 = 8u;
							c.RA = 2149333856u;
							Dispatcher.Call(c, m, 2149287556u);
							c.V0 = c.S4 & 6144u;
						}
					}
				}
				// When bit 2048 or bit 4096 of that same word is set, A0 = 9 is sent if y + 12 is
				// below 80 as an unsigned value. That holds only for a y difference from -12
				// through 67; a difference of -20 wraps to a huge number and fails.
				if (c.V0 == 0u) 
				{
					c.S0 = c.S0 + 12u;
				}
				else
				{
					c.S0 = c.S0 + 12u;
					c.V0 = (uint)((c.S0 < 80u) ? 1 : 0);
					if (c.V0 != 0u) 
					{
						c.A0 = 9u;
						c.RA = 2149333888u;
						Dispatcher.Call(c, m, 2149287556u);
					}
				}
			}
			// The timer is stored as a halfword, and shifting left by 16 tests only those 16 bits.
			// Unless something else writes offset 128, it reaches zero 192 calls after the substep
			// 0 load. At zero, SetStep5 sends A0 = 5 if the facing equals S3; otherwise A0 = 4 is
			// sent.
			c.V0 = psMemory.ReadU16(c.S2 + 128u);
			c.V0 = c.V0 - 1u;
			psMemory.WriteU16(c.S2 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 == 0u) 
			{
				c.V0 = psMemory.ReadU16(c.S2 + 20u);
				if (c.V0 == c.S3) 
				{
					goto SetStep5;
				}
				c.A0 = 4u;
				c.RA = 2149333940u;
				Dispatcher.Call(c, m, 2149287556u);
			}
			goto Exit;
		RetreatStep:
			c.V0 = psMemory.ReadU16(c.S2 + 46u);
			if (c.V0 == 0u) 
			{
				c.RA = 2149333972u;
				Dispatcher.Call(c, m, 2149285300u);
				c.V0 = c.V0 & 1u;
				psMemory.WriteU16(c.S2 + 20u, (ushort)c.V0);
				c.V0 = psMemory.ReadU16(c.S2 + 20u);
				if (c.V0 != 0u) 
				{
					c.V0 = 524288u;
				}
				else
				{
					c.V0 = 524288u;
					c.V0 = 4294443008u;
				}
				psMemory.WriteU32(c.S2 + 8u, c.V0);
				c.V1 = psMemory.ReadU16(c.S2 + 44u);
				c.V0 = 9u;
				if (c.V1 != c.V0) 
				{
					c.V0 = 4294705152u;
				}
				else
				{
					c.V0 = 4294705152u;
					psMemory.WriteU32(c.S2 + 8u, 0u);
					psMemory.WriteU32(c.S2 + 12u, c.V0);
				}
				c.V0 = psMemory.ReadU16(c.S2 + 46u);
				c.V1 = 32u;
				psMemory.WriteU16(c.S2 + 128u, (ushort)c.V1);
				c.V0 = c.V0 + 1u;
				psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149334064u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			c.RA = 2149334072u;
			Dispatcher.Call(c, m, 2149285368u);
			// Each frame, horizontal velocity loses an eighth and vertical velocity a sixteenth.
			// Arithmetic shifts make negative speeds shrink toward zero too: -524288 becomes
			// -458752 after one frame. When the timer hits zero the branch leaves through
			// SetStep3.
			c.V0 = psMemory.ReadU32(c.S2 + 8u);
			c.V1 = psMemory.ReadU32(c.S2 + 12u);
			c.A0 = (uint)((int)c.V0 >> 3);
			c.V0 = c.V0 - c.A0;
			c.A0 = (uint)((int)c.V1 >> 4);
			psMemory.WriteU32(c.S2 + 8u, c.V0);
			c.V0 = psMemory.ReadU16(c.S2 + 128u);
			c.V1 = c.V1 - c.A0;
			psMemory.WriteU32(c.S2 + 12u, c.V1);
			c.V0 = c.V0 - 1u;
			psMemory.WriteU16(c.S2 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) 
			{
				goto Exit;
			}
			goto SetStep3;
		ApproachStep:
			c.V1 = psMemory.ReadU16(c.S2 + 46u);
			c.V0 = 1u;
			if (c.V1 == c.V0) 
			{
				c.V0 = (uint)((c.V1 < 2u) ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((c.V1 < 2u) ? 1 : 0);
				if (c.V0 != 0u)
				{
					if (c.V1 != 0u)
					{
						goto Exit;
					}
				}
				else
				{
					c.V0 = 2u;
					if (c.V1 != c.V0)
					{
						goto Exit;
					}
					goto ApproachSlowDown;
				}
				// The aim point is measured from 24 below the entity: dy = targetY - (y + 24) and
				// dx = targetX - x.
				c.A0 = (uint)((short)psMemory.ReadU16(c.S2 + 6u));
				c.V1 = 2147942400u;
				c.V1 = (uint)((short)psMemory.ReadU16(c.V1 + 13274u));
				c.V0 = 2147942400u;
				c.V0 = (uint)((short)psMemory.ReadU16(c.V0 + 13278u));
				c.A1 = (uint)((short)psMemory.ReadU16(c.S2 + 2u));
				c.A0 = c.A0 + 24u;
				c.A0 = c.V0 - c.A0;
				c.A1 = c.V1 - c.A1;
				c.RA = 2149334236u;
				SoTN_main.ratan2(c, m);
				c.S0 = c.V0 << 16;
				c.S0 = (uint)((int)c.S0 >> 16);
				c.A0 = c.S0;
				c.RA = 2149334252u;
				SoTN_main.rcos(c, m);
				c.A0 = c.S0;
				// Speed is the cosine times 44. It is built as ((v·2 + v)·4 - v) = 11v, then <<14
				// and >>12 for a further factor of 4, so a cosine of 4096 gives 180224. The <<14
				// drops high bits, so the result is exact only while |11v| < 131072.
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 - c.V0;
				c.V1 = c.V1 << 14;
				c.V1 = (uint)((int)c.V1 >> 12);
				psMemory.WriteU32(c.S2 + 8u, c.V1);
				c.RA = 2149334288u;
				SoTN_main.rsin(c, m);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 - c.V0;
				c.V1 = c.V1 << 14;
				c.V1 = (uint)((int)c.V1 >> 12);
				psMemory.WriteU32(c.S2 + 12u, c.V1);
				c.V1 = psMemory.ReadU32(c.S2 + 8u);
				// The timer is set to 80. Facing becomes 0 when horizontal velocity is positive
				// and 1 when it is zero or negative.
				c.V0 = 80u;
				if ((int)c.V1 <= 0) 
				{
					psMemory.WriteU16(c.S2 + 128u, (ushort)c.V0);
				}
				else
				{
					psMemory.WriteU16(c.S2 + 128u, (ushort)c.V0);
					psMemory.WriteU16(c.S2 + 20u, (ushort)0);
					goto ApproachAdvance;
				}
				c.V0 = 1u;
				psMemory.WriteU16(c.S2 + 20u, (ushort)c.V0);
			ApproachAdvance:
				c.V0 = psMemory.ReadU16(c.S2 + 46u);
				c.V0 = c.V0 + 1u;
				psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149334380u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			c.RA = 2149334388u;
			Dispatcher.Call(c, m, 2149285368u);
			// S1 becomes 4 - dx when horizontal velocity is positive and dx + 4 otherwise; for
			// example, dx = 10 with positive velocity gives -6. S0 is dy, negated when vertical
			// velocity is positive.
			c.A0 = 2147942400u;
			c.A0 = (uint)((short)psMemory.ReadU16(c.A0 + 13274u));
			c.V1 = (uint)((short)psMemory.ReadU16(c.S2 + 2u));
			c.V0 = (uint)((short)psMemory.ReadU16(c.S2 + 6u));
			c.S1 = c.A0 - c.V1;
			c.V0 = c.V0 + 24u;
			c.V1 = 2147942400u;
			c.V1 = (uint)((short)psMemory.ReadU16(c.V1 + 13278u));
			c.A0 = psMemory.ReadU32(c.S2 + 8u);
			if ((int)c.A0 <= 0) 
			{
				c.S0 = c.V1 - c.V0;
			}
			else
			{
				c.S0 = c.V1 - c.V0;
				c.S1 = c.S1 - 4u;
				c.S1 = 0u - c.S1;
				goto ApproachCheckY;
			}
			c.S1 = c.S1 + 4u;
		ApproachCheckY:
			c.V0 = psMemory.ReadU32(c.S2 + 12u);
			if ((int)c.V0 > 0) 
			{
				c.S0 = 0u - c.S0;
			}
			// While the timer is nonzero, the substep advances to 2 and the timer is reloaded to
			// 64 as soon as S1 or S0 is 33 or more. If both are below 33, neither the substep nor
			// the timer changes here.
			c.V0 = (uint)((short)psMemory.ReadU16(c.S2 + 128u));
			if (c.V0 == 0u) 
			{
				c.V1 = c.V0;
			}
			else
			{
				c.V1 = c.V0;
				c.V0 = (uint)(((int)c.S1 < 33) ? 1 : 0);
				if (c.V0 == 0u)
				{
					c.V1 = 64u;
				}
				else
				{
					c.V1 = 64u;
					c.V0 = (uint)(((int)c.S0 < 33) ? 1 : 0);
					if (c.V0 != 0u) 
					{
						goto ApproachCheckClose;
					}
				}
				c.V0 = psMemory.ReadU16(c.S2 + 46u);
				psMemory.WriteU16(c.S2 + 128u, (ushort)c.V1);
				c.V0 = c.V0 + 1u;
				psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
				goto ApproachCheckClose;
			}
			c.V0 = c.V1 - 1u;
			psMemory.WriteU16(c.S2 + 128u, (ushort)c.V0);
		ApproachCheckClose:
			if ((int)c.S0 < 0) 
			{
				c.S0 = 0u - c.S0;
			}
			if ((int)c.S1 >= 0) 
			{
				c.V0 = (uint)(((int)c.S0 < 6) ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)(((int)c.S0 < 6) ? 1 : 0);
				c.S1 = 0u - c.S1;
			}
			if (c.V0 == 0u) 
			{
				c.V0 = (uint)(((int)c.S1 < 4) ? 1 : 0);
				goto Exit;
			}
			c.V0 = (uint)(((int)c.S1 < 4) ? 1 : 0);
			if (c.V0 == 0u) 
			{
				goto Exit;
			}
			c.A0 = 6u;
			c.RA = 2149334588u;
			Dispatcher.Call(c, m, 2149287556u);
			goto Exit;
		ApproachSlowDown:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149334612u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			c.RA = 2149334620u;
			Dispatcher.Call(c, m, 2149285368u);
			c.V0 = psMemory.ReadU32(c.S2 + 8u);
			c.V1 = psMemory.ReadU32(c.S2 + 12u);
			c.A0 = (uint)((int)c.V0 >> 4);
			c.V0 = c.V0 - c.A0;
			c.A0 = (uint)((int)c.V1 >> 4);
			psMemory.WriteU32(c.S2 + 8u, c.V0);
			c.V0 = psMemory.ReadU16(c.S2 + 128u);
			c.V1 = c.V1 - c.A0;
			psMemory.WriteU32(c.S2 + 12u, c.V1);
			c.V0 = c.V0 - 1u;
			psMemory.WriteU16(c.S2 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) 
			{
				goto Exit;
			}
			goto SetStep3;
		ChaseStep:
			c.V1 = psMemory.ReadU16(c.S2 + 46u);
			c.V0 = 1u;
			if (c.V1 == c.V0) 
			{
				c.V0 = (uint)((c.V1 < 2u) ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((c.V1 < 2u) ? 1 : 0);
				if (c.V0 != 0u)
				{
					if (c.V1 != 0u)
					{
						goto Exit;
					}
				}
				else
				{
					c.V0 = 2u;
					if (c.V1 == c.V0)
					{
						c.V0 = 3u;
						goto ChaseAim;
					}
					c.V0 = 3u;
					if (c.V1 != c.V0)
					{
						goto Exit;
					}
					goto ChaseFollow;
				}
				c.V0 = 2147942400u;
				c.V0 = (uint)((short)psMemory.ReadU16(c.V0 + 13278u));
				c.S1 = 2147942400u;
				c.S1 = (uint)((short)psMemory.ReadU16(c.S1 + 13274u));
				c.A0 = (uint)((short)psMemory.ReadU16(c.S2 + 6u));
				c.A1 = (uint)((short)psMemory.ReadU16(c.S2 + 2u));
				// The aim point is (targetX, targetY - 80). Speed again uses the ×44 form, and the
				// timer starts at 512.
				c.S0 = c.V0 - 80u;
				c.A0 = c.S0 - c.A0;
				c.A1 = c.S1 - c.A1;
				c.RA = 2149334792u;
				SoTN_main.ratan2(c, m);
				c.S0 = c.V0 << 16;
				c.S0 = (uint)((int)c.S0 >> 16);
				c.A0 = c.S0;
				c.RA = 2149334808u;
				SoTN_main.rcos(c, m);
				c.A0 = c.S0;
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 - c.V0;
				c.V1 = c.V1 << 14;
				c.V1 = (uint)((int)c.V1 >> 12);
				psMemory.WriteU32(c.S2 + 8u, c.V1);
				c.RA = 2149334844u;
				SoTN_main.rsin(c, m);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 - c.V0;
				c.V1 = c.V1 << 14;
				c.V0 = psMemory.ReadU16(c.S2 + 46u);
				c.V1 = (uint)((int)c.V1 >> 12);
				psMemory.WriteU32(c.S2 + 12u, c.V1);
				c.V1 = 512u;
				psMemory.WriteU16(c.S2 + 128u, (ushort)c.V1);
				c.V0 = c.V0 + 1u;
				psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149334908u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			c.RA = 2149334916u;
			Dispatcher.Call(c, m, 2149285368u);
			c.V0 = 2147942400u;
			c.V0 = (uint)((short)psMemory.ReadU16(c.V0 + 13274u));
			c.V1 = (uint)((short)psMemory.ReadU16(c.S2 + 2u));
			// S1 is targetX - x when the facing is nonzero and its negation when the facing is 0.
			// A positive S1 advances the substep to 2 at once.
			c.A0 = psMemory.ReadU16(c.S2 + 20u);
			if (c.A0 != 0u) 
			{
				c.S1 = c.V0 - c.V1;
			}
			else
			{
				c.S1 = c.V0 - c.V1;
				c.S1 = 0u - c.S1;
			}
			if ((int)c.S1 > 0) 
			{
				goto NextSubstep;
			}
			// Otherwise the timer counts down, and whenever its new value is a multiple of 16 the
			// substep is stepped back by one. From 512 the first such value is 496, sixteen calls
			// later; that drops substep 1 to 0, so the next call aims again and reloads 512. A
			// timer of zero sends A0 = 3.
			c.V0 = psMemory.ReadU16(c.S2 + 128u);
			c.V0 = c.V0 - 1u;
			c.V1 = c.V0 << 16;
			c.S3 = (uint)((int)c.V1 >> 16);
			psMemory.WriteU16(c.S2 + 128u, (ushort)c.V0);
			c.V0 = c.S3 & 15u;
			if (c.V0 == 0u) 
			{
				c.V0 = psMemory.ReadU16(c.S2 + 46u);
				c.V0 = c.V0 - 1u;
				psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			if (c.S3 != 0u) 
			{
				goto Exit;
			}
			goto SetStep3;
		ChaseAim:
			c.S1 = 2147942400u;
			c.S1 = (uint)((short)psMemory.ReadU16(c.S1 + 13274u));
			c.V0 = 2147942400u;
			c.V0 = (uint)((short)psMemory.ReadU16(c.V0 + 13278u));
			c.V1 = psMemory.ReadU16(c.S2 + 20u);
			if (c.V1 != 0u) 
			{
				c.S0 = c.V0 - 24u;
			}
			else
			{
				c.S0 = c.V0 - 24u;
				c.S1 = c.S1 + 64u;
				goto ChaseAimAngle;
			}
			c.S1 = c.S1 - 64u;
		ChaseAimAngle:
			c.A0 = (uint)((short)psMemory.ReadU16(c.S2 + 6u));
			c.A1 = (uint)((short)psMemory.ReadU16(c.S2 + 2u));
			c.A0 = c.S0 - c.A0;
			c.A1 = c.S1 - c.A1;
			c.RA = 2149335088u;
			SoTN_main.ratan2(c, m);
			c.S0 = c.V0 << 16;
			c.S0 = (uint)((int)c.S0 >> 16);
			c.A0 = c.S0;
			c.RA = 2149335104u;
			SoTN_main.rcos(c, m);
			c.A0 = c.S0;
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 - c.V0;
			c.V1 = c.V1 << 14;
			c.V1 = (uint)((int)c.V1 >> 12);
			psMemory.WriteU32(c.S2 + 8u, c.V1);
			c.RA = 2149335140u;
			SoTN_main.rsin(c, m);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 - c.V0;
			c.V1 = c.V1 << 14;
			c.V0 = psMemory.ReadU16(c.S2 + 46u);
			c.V1 = (uint)((int)c.V1 >> 12);
			psMemory.WriteU32(c.S2 + 12u, c.V1);
			c.V0 = c.V0 + 1u;
			psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
		ChaseFollow:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149335196u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			c.RA = 2149335204u;
			Dispatcher.Call(c, m, 2149285368u);
			c.V0 = 2147942400u;
			c.V0 = (uint)((short)psMemory.ReadU16(c.V0 + 13274u));
			c.V1 = (uint)((short)psMemory.ReadU16(c.S2 + 2u));
			c.A0 = psMemory.ReadU16(c.S2 + 20u);
			if (c.A0 != 0u) 
			{
				c.S1 = c.V0 - c.V1;
			}
			else
			{
				c.S1 = c.V0 - c.V1;
				c.S1 = 0u - c.S1;
			}
			// While the facing-relative x distance is 64 or less, the timer counts down as in
			// substep 1. On each multiple of 16 the substep steps back from 3 to 2, so ChaseAim
			// runs again. At 65 or more, SetStep5 sends A0 = 5.
			c.V0 = (uint)(((int)c.S1 < 65) ? 1 : 0);
			if (c.V0 != 0u) 
			{
				goto CountDown;
			}
		SetStep5:
			c.A0 = 5u;
			c.RA = 2149335256u;
			Dispatcher.Call(c, m, 2149287556u);
			goto Exit;
		CountDown:
			c.V0 = psMemory.ReadU16(c.S2 + 128u);
			c.V0 = c.V0 - 1u;
			c.V1 = c.V0 << 16;
			c.S3 = (uint)((int)c.V1 >> 16);
			psMemory.WriteU16(c.S2 + 128u, (ushort)c.V0);
			c.V0 = c.S3 & 15u;
			if (c.V0 == 0u) 
			{
				c.V0 = psMemory.ReadU16(c.S2 + 46u);
				c.V0 = c.V0 - 1u;
				psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			if (c.S3 != 0u) 
			{
				goto Exit;
			}
			goto SetStep3;
		GrabStep:
			c.V1 = psMemory.ReadU16(c.S2 + 46u);
			if (c.V1 == 0u)
			{
				c.V0 = 1u;
			}
			else
			{
				c.V0 = 1u;
				if (c.V1 != c.V0)
				{
					goto Exit;
				}
				goto GrabFollow;
			}
			// The x offset at 140 is +8 for a nonzero facing and -8 for facing 0. It is doubled to
			// ±16 when the halfword at 2147942400 + 13292 differs from the facing. The y offset at
			// 142 is always -24.
			c.V0 = psMemory.ReadU16(c.S2 + 20u);
			c.S0 = 2147942400u;
			c.S0 = c.S0 + 13272u;
			if (c.V0 != 0u)
			{
				c.V0 = 8u;
			}
			else
			{
				c.V0 = 8u;
				c.V0 = 4294967288u;
			}
			psMemory.WriteU16(c.S2 + 140u, (ushort)c.V0);
			c.V1 = psMemory.ReadU16(c.S0 + 20u);
			c.V0 = psMemory.ReadU16(c.S2 + 20u);
			if (c.V1 == c.V0)
			{
				c.V1 = 1103364096u;
			}
			else
			{
				c.V1 = 1103364096u;
				c.V0 = psMemory.ReadU16(c.S2 + 140u);
				c.V0 = c.V0 << 1;
				psMemory.WriteU16(c.S2 + 140u, (ushort)c.V0);
			}
			c.V0 = 4294967272u;
			psMemory.WriteU16(c.S2 + 142u, (ushort)c.V0);
			// If the word at 2147942400 + 12076 shares any bit with the mask in V1, A0 = 3 is sent
			// at once. Setup still continues: offset 60 is cleared, the counter at 136 is loaded
			// with 32, and the substep advances.
			c.V0 = 2147942400u;
			c.V0 = psMemory.ReadU32(c.V0 + 12076u);
			c.V1 = c.V1 | 247u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0u)
			{
				c.A0 = 3u;
				c.RA = 2149335468u;
				Dispatcher.Call(c, m, 2149287556u);
			}
			c.V0 = psMemory.ReadU16(c.S2 + 46u);
			c.V1 = 32u;
			psMemory.WriteU16(c.S2 + 60u, (ushort)0);
			psMemory.WriteU16(c.S2 + 136u, (ushort)c.V1);
			c.V0 = c.V0 + 1u;
			psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
		GrabFollow:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149335508u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			// Every frame the entity is pinned to the target point plus the offsets at 140 and
			// 142, written as 16-bit sums that wrap.
			c.V0 = 2147942400u;
			c.V0 = psMemory.ReadU16(c.V0 + 13274u);
			c.V1 = psMemory.ReadU16(c.S2 + 140u);
			c.A0 = psMemory.ReadU16(c.S2 + 142u);
			c.V0 = c.V0 + c.V1;
			psMemory.WriteU16(c.S2 + 2u, (ushort)c.V0);
			c.V0 = 2147942400u;
			c.V0 = psMemory.ReadU16(c.V0 + 13278u);
			// When the low four bits of the word at 2147745792 - 13928 are all zero,
			// RDAI_AllocEntity is asked for a record from the range given in A0 and A1. If it
			// returns nonzero, the routine at 2149280932 is called with A0 = 41 and that record in
			// A1.
			c.V1 = 2147745792u;
			c.V1 = psMemory.ReadU32(c.V1 - 13928u);
			c.V0 = c.V0 + c.A0;
			c.V1 = c.V1 & 15u;
			if (c.V1 != 0u)
			{
				psMemory.WriteU16(c.S2 + 6u, (ushort)c.V0);
			}
			else
			{
				psMemory.WriteU16(c.S2 + 6u, (ushort)c.V0);
				c.A0 = 2148007936u;
				c.A0 = c.A0 - 10152u;
				c.A1 = 2148007936u;
				c.A1 = c.A1 - 4136u;
				c.RA = 2149335588u;
				SoTN_rdai.RDAI_AllocEntity(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0u)
				{
					c.A0 = 41u;
				}
				else
				{
					c.A0 = 41u;
					c.A1 = c.S0;
					c.RA = 2149335608u;
					Dispatcher.Call(c, m, 2149280932u);
				}
			}
			// The word at 2147942400 + 12028 is set to 1 on every grab frame. When bit 0 of the
			// word at 2147745792 - 13928 is set, + 12020 receives 128 if Random_rdai returns an
			// odd value and 32 if even; otherwise it receives 0.
			c.V0 = 2147745792u;
			c.V0 = psMemory.ReadU32(c.V0 - 13928u);
			c.V1 = 1u;
			c.At = 2147942400u;
			psMemory.WriteU32(c.At + 12028u, c.V1);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0u)
			{
				c.RA = 2149335648u;
				SoTN_rdai.Random_rdai(c, m);
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0u)
				{
					c.V0 = 128u;
				}
				else
				{
					c.V0 = 128u;
					c.At = 2147942400u;
					psMemory.WriteU32(c.At + 12020u, c.V0);
					goto GrabTrackInput;
				}
				c.V0 = 32u;
				c.At = 2147942400u;
				psMemory.WriteU32(c.At + 12020u, c.V0);
			}
			else
			{
				c.At = 2147942400u;
				psMemory.WriteU32(c.At + 12020u, 0u);
			}
		GrabTrackInput:
			c.V0 = 2148073472u;
			c.V0 = psMemory.ReadU16(c.V0 + 29840u);
			c.V1 = psMemory.ReadU32(c.S2 + 132u);
			c.S3 = c.V0 & 61440u;
			if (c.S3 != c.V1)
			{
				c.V0 = psMemory.ReadU16(c.S2 + 136u);
				c.V0 = c.V0 - 1u;
				psMemory.WriteU16(c.S2 + 136u, (ushort)c.V0);
				c.V0 = c.V0 << 16;
				if (c.V0 != 0u)
				{
					c.V1 = 1103364096u;
					goto GrabStoreInput;
				}
				c.V1 = 1103364096u;
				c.A0 = 7u;
				c.RA = 2149335764u;
				Dispatcher.Call(c, m, 2149287556u);
			}
			c.V1 = 1103364096u;
		GrabStoreInput:
			psMemory.WriteU32(c.S2 + 132u, c.S3);
			// Separately, any overlap between the word at + 12076 and the same mask also sends A0
			// = 7.
			c.V0 = 2147942400u;
			c.V0 = psMemory.ReadU32(c.V0 + 12076u);
			c.V1 = c.V1 | 247u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 == 0u)
			{
				goto Exit;
			}
			c.A0 = 7u;
			c.RA = 2149335804u;
			Dispatcher.Call(c, m, 2149287556u);
			goto Exit;
		JumpStep:
			c.V1 = psMemory.ReadU16(c.S2 + 46u);
			c.V0 = 1u;
			if (c.V1 == c.V0)
			{
				c.V0 = (uint)((c.V1 < 2u) ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((c.V1 < 2u) ? 1 : 0);
				if (c.V0 != 0u)
				{
					if (c.V1 != 0u)
					{
						goto Exit;
					}
				}
				else
				{
					c.V0 = 2u;
					if (c.V1 == c.V0)
					{
						c.V0 = 3u;
						goto JumpTurn;
					}
					c.V0 = 3u;
					if (c.V1 != c.V0)
					{
						goto Exit;
					}
					goto JumpFall;
				}
				c.RA = 2149335888u;
				Dispatcher.Call(c, m, 2149285300u);
				c.V0 = c.V0 & 1u;
				psMemory.WriteU16(c.S2 + 20u, (ushort)c.V0);
				c.V0 = psMemory.ReadU16(c.S2 + 20u);
				if (c.V0 != 0u)
				{
					c.V0 = 262144u;
				}
				else
				{
					c.V0 = 262144u;
					c.V0 = 4294705152u;
				}
				psMemory.WriteU32(c.S2 + 8u, c.V0);
				c.V0 = 4294770688u;
				c.V0 = c.V0 | 32768u;
				psMemory.WriteU32(c.S2 + 12u, c.V0);
				c.V0 = psMemory.ReadU16(c.S2 + 46u);
				c.V1 = 48u;
				psMemory.WriteU16(c.S2 + 128u, (ushort)c.V1);
				c.V0 = c.V0 + 1u;
				psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			}
			// Offset 60 is set to 3 once the timer reads below 40 before this frame's decrement.
			// That first happens on the ninth call after the setup call, when the timer reads 39.
			c.V0 = (uint)((short)psMemory.ReadU16(c.S2 + 128u));
			c.V0 = (uint)(((int)c.V0 < 40) ? 1 : 0);
			if (c.V0 == 0u)
			{
				c.V0 = 3u;
			}
			else
			{
				c.V0 = 3u;
				psMemory.WriteU16(c.S2 + 60u, (ushort)c.V0);
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149335992u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			c.RA = 2149336000u;
			Dispatcher.Call(c, m, 2149285368u);
			// Both velocities lose an eighth per frame. When the timer hits zero, NextSubstep
			// moves the branch to substep 2.
			c.V0 = psMemory.ReadU32(c.S2 + 8u);
			c.V1 = psMemory.ReadU32(c.S2 + 12u);
			c.A0 = (uint)((int)c.V0 >> 3);
			c.V0 = c.V0 - c.A0;
			c.A0 = (uint)((int)c.V1 >> 3);
			psMemory.WriteU32(c.S2 + 8u, c.V0);
			c.V0 = psMemory.ReadU16(c.S2 + 128u);
			c.V1 = c.V1 - c.A0;
			psMemory.WriteU32(c.S2 + 12u, c.V1);
			c.V0 = c.V0 - 1u;
			psMemory.WriteU16(c.S2 + 128u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u) 
			{
				goto Exit;
			}
		NextSubstep:
			c.V0 = psMemory.ReadU16(c.S2 + 46u);
			c.V0 = c.V0 + 1u;
			psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
			goto Exit;
		JumpTurn:
			c.RA = 2149336084u;
			Dispatcher.Call(c, m, 2149285300u);
			c.V0 = c.V0 & 1u;
			c.V0 = c.V0 ^ 1u;
			psMemory.WriteU16(c.S2 + 20u, (ushort)c.V0);
			c.V0 = psMemory.ReadU16(c.S2 + 20u);
			if (c.V0 != 0u)
			{
				c.V0 = 4294770688u;
			}
			else
			{
				c.V0 = 4294770688u;
				c.V0 = 131072u;
			}
			c.V0 = c.V0 | 32768u;
			psMemory.WriteU32(c.S2 + 8u, c.V0);
			c.V0 = psMemory.ReadU16(c.S2 + 46u);
			c.V0 = c.V0 + 1u;
			psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
		JumpFall:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149336156u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			c.RA = 2149336164u;
			Dispatcher.Call(c, m, 2149285368u);
			c.RA = 2149336172u;
			SoTN_rdai.RDAI_GetDistanceToPlayerX(c, m);
			// When RDAI_GetDistanceToPlayerX returns 97 or more (signed), the branch falls into
			// SetStep3.
			c.V0 = (uint)(((int)c.V0 < 97) ? 1 : 0);
			if (c.V0 != 0u) 
			{
				goto Exit;
			}
		SetStep3:
			c.A0 = 3u;
			c.RA = 2149336192u;
			Dispatcher.Call(c, m, 2149287556u);
			goto Exit;
		DeathStep:
			c.V1 = psMemory.ReadU16(c.S2 + 46u);
			if (c.V1 == 0u) 
			{
				c.V0 = 1u;
			}
			else
			{
				c.V0 = 1u;
				if (c.V1 != c.V0) 
				{
					goto Exit;
				}
				goto DeathFall;
			}
			c.V0 = 4u;
			psMemory.WriteU8(c.S2 + 25u, (byte)c.V0);
			c.V0 = psMemory.ReadU16(c.S2 + 46u);
			c.V1 = 48u;
			psMemory.WriteU16(c.S2 + 60u, (ushort)0);
			psMemory.WriteU32(c.S2 + 8u, 0u);
			psMemory.WriteU32(c.S2 + 12u, 0u);
			psMemory.WriteU16(c.S2 + 128u, (ushort)c.V1);
			c.V0 = c.V0 + 1u;
			psMemory.WriteU16(c.S2 + 46u, (ushort)c.V0);
		DeathFall:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6712u;
			c.A1 = c.S2;
			c.RA = 2149336288u;
			SoTN_rdai.RDAI_AnimateEntity(c, m);
			// Each frame the halfword at offset 30 grows by 64 and vertical velocity by 2048,
			// stored even on the last frame. Starting from zero, it therefore reaches 98304 after
			// 48 frames.
			c.V0 = psMemory.ReadU16(c.S2 + 30u);
			c.V0 = c.V0 + 64u;
			psMemory.WriteU16(c.S2 + 30u, (ushort)c.V0);
			c.RA = 2149336308u;
			Dispatcher.Call(c, m, 2149285368u);
			c.V0 = psMemory.ReadU32(c.S2 + 12u);
			c.V1 = psMemory.ReadU16(c.S2 + 128u);
			c.V0 = c.V0 + 2048u;
			c.V1 = c.V1 - 1u;
			psMemory.WriteU16(c.S2 + 128u, (ushort)c.V1);
			c.V1 = c.V1 << 16;
			if (c.V1 != 0u)
			{
				psMemory.WriteU32(c.S2 + 12u, c.V0);
			}
			else
			{
				psMemory.WriteU32(c.S2 + 12u, c.V0);
				// When the timer reaches zero, RDAI_PlaySfxPositional is called with 1624, and a
				// record is allocated with A1 = A0 + 6016. A nonzero result is filled by
				// RDAI_CreateEntityFromEntity with A0 = 2 and this entity as source, then gets 1
				// at its offset 48. This entity is destroyed whether or not allocation succeeded.
				c.A0 = 1624u;
				c.RA = 2149336348u;
				SoTN_rdai.RDAI_PlaySfxPositional(c, m);
				c.A0 = 2148007936u;
				c.A0 = c.A0 - 10152u;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149336364u;
				SoTN_rdai.RDAI_AllocEntity(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0u)
				{
					c.A0 = 2u;
				}
				else
				{
					c.A0 = 2u;
					c.A1 = c.S2;
					c.A2 = c.S0;
					c.RA = 2149336388u;
					SoTN_rdai.RDAI_CreateEntityFromEntity(c, m);
					c.V0 = 1u;
					psMemory.WriteU16(c.S0 + 48u, (ushort)c.V0);
				}
				c.A0 = c.S2;
				c.RA = 2149336404u;
				SoTN_rdai.DestroyEntity_rdai(c, m);
			}
		}
	Exit:
		c.RA = psMemory.ReadU32(c.SP + 44u);
		c.S4 = psMemory.ReadU32(c.SP + 40u);
		c.S3 = psMemory.ReadU32(c.SP + 36u);
		c.S2 = psMemory.ReadU32(c.SP + 32u);
		c.S1 = psMemory.ReadU32(c.SP + 28u);
		c.S0 = psMemory.ReadU32(c.SP + 24u);
		c.SP = c.SP + 48u;
	}
}
