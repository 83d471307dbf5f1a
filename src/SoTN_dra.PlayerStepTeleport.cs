using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled
{
	public static partial class SoTN_dra
	{
#if false // Left out of the build (see README): needs func_80111CC0_dra, which nothing defines
		/// <summary>
		/// One frame of the teleport step. The halfword at 13318 is the sub-state; 0 to 5 pick a
		/// case through a table of code addresses. Every call first clears the words at 13284,
		/// 13280 and 12020 and writes 4 to 12028; 6 or more does only that.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PlayerStepTeleport(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 24u;
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 13318u);
			c.V0 = 4u;
			a.WriteU32(c.SP + 16u, c.RA);
			c.At = 2147942400u;
			a.WriteU32(c.At + 13284u, 0u);
			c.At = 2147942400u;
			a.WriteU32(c.At + 13280u, 0u);
			c.At = 2147942400u;
			a.WriteU32(c.At + 12020u, 0u);
			c.At = 2147942400u;
			a.WriteU32(c.At + 12028u, c.V0);
			// The table entry sits at 2148401152 + 6608 + 4 × sub-state, so sub-state 3 reads
			// offset 6620. An entry matching no known case is run through the dispatcher.
			c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
			if (c.V0 == 0u)
			{
				c.V0 = c.V1 << 2;
			}
			else
			{
				c.V0 = c.V1 << 2;
				c.At = 2148401152u;
				c.At = c.At + c.V0;
				c.V0 = a.ReadU32(c.At + 6608u);
				uint b = c.V0;
				if (b <= 2148622092u)
				{
					if (b <= 2148621900u)
					{
						if (b == 2148621816u)
						{
							goto L0;
						}
						if (b == 2148621900u)
						{
							goto L1;
						}
					}
					else
					{
						if (b == 2148621996u)
						{
							goto L2;
						}
						if (b == 2148622092u)
						{
							goto L3;
						}
					}
				}
				else if (b <= 2148623480u)
				{
					if (b == 2148623428u)
					{
						goto L6;
					}
					if (b == 2148623480u)
					{
						goto L7;
					}
				}
				else
				{
					if (b == 2148623528u)
					{
						goto L9;
					}
					if (b == 2148623804u)
					{
						goto L11;
					}
					if (b == 2148623884u)
					{
						goto L12;
					}
				}
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				return;
			// The cases L0, L1 and L2 differ only in the high half of A1: 0, 2 and 4, each ORed
			// with 121. L1 and L2 call func_80115C50 first.
			L0:
				c.V1 = 65536u;
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 + 13352u);
				c.V1 = c.V1 | 8u;
				// The factory is created only when the word at 13352 equals 65536 | 8.
				if (c.V0 != c.V1)
				{
					c.A1 = 121u;
				}
				else
				{
					c.A1 = 121u;
					c.A0 = 2147942400u;
					c.A0 = a.ReadU32(c.A0 - 15432u);
					c.A2 = 0u;
					c.RA = 2148621856u;
					CreateEntFactoryFromEntity_dra(c, m);
					// A zero factory result stores 2 at 13354. That value is non-negative, so the
					// check below returns instead of calling func_8010E570_dra.
					if (c.V0 != 0u)
					{
						c.V0 = 2u;
					}
					else
					{
						c.V0 = 2u;
						c.At = 2147942400u;
						a.WriteU16(c.At + 13354u, (ushort)(c.V0 & 0xFFFF));
					}
				}
				c.V0 = 2147942400u;
				c.V0 = (uint)(short)a.ReadU16(c.V0 + 13354u);
				if ((int)c.V0 >= 0) { goto L5; } goto L4;
			L1:
				c.RA = 2148621908u;
				func_80115C50(c, m);
				c.V1 = 65536u;
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 + 13352u);
				c.V1 = c.V1 | 8u;
				if (c.V0 != c.V1)
				{
					c.A1 = 131072u;
				}
				else
				{
					c.A1 = 131072u;
					c.A0 = 2147942400u;
					c.A0 = a.ReadU32(c.A0 - 15432u);
					c.A1 = c.A1 | 121u;
					c.A2 = 0u;
					c.RA = 2148621952u;
					CreateEntFactoryFromEntity_dra(c, m);
					if (c.V0 != 0u)
					{
						c.V0 = 2u;
					}
					else
					{
						c.V0 = 2u;
						c.At = 2147942400u;
						a.WriteU16(c.At + 13354u, (ushort)(c.V0 & 0xFFFF));
					}
				}
				c.V0 = 2147942400u;
				c.V0 = (uint)(short)a.ReadU16(c.V0 + 13354u);
				if ((int)c.V0 >= 0) { goto L5; } goto L4;
			L2:
				c.RA = 2148622004u;
				func_80115C50(c, m);
				c.V1 = 65536u;
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 + 13352u);
				c.V1 = c.V1 | 8u;
				if (c.V0 != c.V1)
				{
					c.A1 = 262144u;
				}
				else
				{
					c.A1 = 262144u;
					c.A0 = 2147942400u;
					c.A0 = a.ReadU32(c.A0 - 15432u);
					c.A1 = c.A1 | 121u;
					c.A2 = 0u;
					c.RA = 2148622048u;
					CreateEntFactoryFromEntity_dra(c, m);
					if (c.V0 != 0u)
					{
						c.V0 = 2u;
					}
					else
					{
						c.V0 = 2u;
						c.At = 2147942400u;
						a.WriteU16(c.At + 13354u, (ushort)(c.V0 & 0xFFFF));
					}
				}
				c.V0 = 2147942400u;
				c.V0 = (uint)(short)a.ReadU16(c.V0 + 13354u);
				if ((int)c.V0 >= 0) { goto L5; } goto L4;
			// func_8010E570_dra runs once when 13354 is negative, and again through L4 whenever
			// the word at 12092 is non-zero.
			L3:
				c.V0 = 2147942400u;
				c.V0 = (uint)(short)a.ReadU16(c.V0 + 13354u);
				if ((int)c.V0 < 0)
				{
					c.A0 = 0u;
					c.RA = 2148622120u;
					func_8010E570_dra(c, m);
				}
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 + 12092u);
				if (c.V0 == 0u) { goto L5; }
			L4:
				c.A0 = 0u;
				c.RA = 2148622148u;
				func_8010E570_dra(c, m);
			}
		L5:
			c.RA = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		L6:
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 15432u);
			c.A1 = 33u;
			c.A2 = 0u;
			c.RA = 2148623448u;
			CreateEntFactoryFromEntity_dra(c, m);
			// A zero factory result calls func_8010E570_dra(0), but the animation and sub-state
			// advance still happen.
			if (c.V0 == 0u)
			{
				c.A0 = 0u;
				c.RA = 2148623464u;
				func_8010E570_dra(c, m);
			}
			c.A0 = 1u;
			c.RA = 2148623472u;
			SetPlayerAnim(c, m);
			goto L8;
		L7:
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 12156u);
			c.V0 = 1u;
			if (c.V1 != c.V0)
			{
				c.V0 = c.S0;
				goto L14;
			}
			c.V0 = c.S0;
		// The sub-state is 16 bits, so incrementing 65535 wraps it to 0.
		L8:
			c.V1 = 2147942400u;
			c.V1 = c.V1 + 13318u;
			c.V0 = a.ReadU16(c.V1);
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
			goto L13;
		L9:
			c.At = 2147942400u;
			a.WriteU32(c.At + 13280u, 0u);
			c.RA = 2148623544u;
			CheckMoveDirection_dra(c, m);
			// SetSpeedX_dra(3 << 16) is skipped only when both masked input words test zero and
			// the signed halfword at 13274 is in range. The bound is below 249 when bit 0x2000 of
			// 12008 is set, and 8 or more when it is clear. Any set input bit applies the speed
			// whatever the position.
			if (c.V0 != 0u)
			{
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 + 12008u);
				c.V0 = c.V0 & 8192u;
				if (c.V0 != 0u)
				{
					c.V0 = 2147942400u;
					c.V0 = a.ReadU32(c.V0 + 11288u);
					c.V0 = c.V0 & 32769u;
					if (c.V0 == 0u)
					{
						c.V0 = 2147942400u;
						c.V0 = a.ReadU32(c.V0 + 11252u);
						c.V0 = c.V0 & 32768u;
						if (c.V0 == 0u)
						{
							c.V0 = 2147942400u;
							c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
							c.V0 = (uint)((int)c.V0 < 249 ? 1 : 0);
							if (c.V0 != 0u) { goto L10; }
						}
					}
				}
				else
				{
					c.V0 = 2147942400u;
					c.V0 = a.ReadU32(c.V0 + 11324u);
					c.V0 = c.V0 & 32769u;
					if (c.V0 == 0u)
					{
						c.V0 = 2147942400u;
						c.V0 = a.ReadU32(c.V0 + 11252u);
						c.V0 = c.V0 & 32768u;
						if (c.V0 == 0u)
						{
							c.V0 = 2147942400u;
							c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
							c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
							if (c.V0 == 0u) { goto L10; }
						}
					}
				}
				c.A0 = 196608u;
				c.RA = 2148623736u;
				SetSpeedX_dra(c, m);
			}
		// L7, L10 and L11 wait for the halfword at 12156 to reach 1, 2 and 3 respectively; until
		// then they go to the exit check with S0.
		L10:
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 12156u);
			c.V0 = 2u;
			if (c.V1 != c.V0)
			{
				c.V0 = c.S0;
				goto L14;
			}
			c.V0 = c.S0;
			c.At = 2147942400u;
			a.WriteU32(c.At + 13280u, 0u);
			c.A0 = 61u;
			c.RA = 2148623772u;
			SetPlayerAnim(c, m);
			c.V0 = 2147942400u;
			c.V0 = a.ReadU16(c.V0 + 13318u);
			c.V0 = c.V0 + 1u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13318u, (ushort)(c.V0 & 0xFFFF));
			c.V0 = c.S0;
			goto L14;
		L11:
			c.RA = 2148623812u;
			CheckMoveDirection_dra(c, m);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 12156u);
			c.V0 = 3u;
			if (c.V1 != c.V0)
			{
				c.V0 = c.S0;
				goto L14;
			}
			c.V0 = c.S0;
			c.A0 = 60u;
			c.RA = 2148623840u;
			SetPlayerAnim(c, m);
			c.V0 = 2147942400u;
			c.V0 = c.V0 + 13318u;
			c.V1 = a.ReadU16(c.V0);
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 + 12008u);
			c.V1 = c.V1 + 1u;
			c.A0 = c.A0 & 16384u;
			// Bit 0x4000 of 12008 sets S0, so the exit sequence runs this same frame.
			if (c.A0 == 0u)
			{
				a.WriteU16(c.V0, (ushort)(c.V1 & 0xFFFF));
				goto L13;
			}
			a.WriteU16(c.V0, (ushort)(c.V1 & 0xFFFF));
			c.S0 = 1u;
			goto L13;
		L12:
			c.V1 = 65536u;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 + 13352u);
			c.V1 = c.V1 | 10u;
			// 12056 is set to 4 and the factory created only when the word at 13352 equals 65536 |
			// 10.
			if (c.V0 != c.V1) { c.A1 = 37u; goto L_A1LoadSkip2; } c.A1 = 37u;
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 15432u);
			c.V0 = 4u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 12056u, (ushort)(c.V0 & 0xFFFF));
			c.A2 = 0u;
			c.RA = 2148623936u;
			CreateEntFactoryFromEntity_dra(c, m);
		L_A1LoadSkip2:
			c.V0 = 2147942400u;
			c.V0 = (uint)(short)a.ReadU16(c.V0 + 13354u);
			if ((int)c.V0 >= 0)
			{
				c.V0 = c.S0;
				goto L14;
			}
			c.V0 = c.S0;
			c.S0 = 1u;
		L13:
			c.V0 = c.S0;
		L14:
			if (c.V0 != 0u)
			{
				c.V0 = 65535u;
			}
			else
			{
				c.V0 = 65535u;
				c.V1 = 2147942400u;
				c.V1 = a.ReadU16(c.V1 + 12156u);
				if (c.V1 != c.V0) { goto L15; }
			}
			c.A0 = 0u;
			c.RA = 2148624000u;
			func_8010E570_dra(c, m);
			c.A0 = 61u;
			c.RA = 2148624008u;
			SetPlayerAnim(c, m);
			c.RA = 2148624016u;
			func_80111CC0_dra(c, m);
		L15:
			c.RA = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}
#endif

#if false // Left out of the build (see README): needs func_80113EE0, itself left out
		/// <summary>
		/// One frame of the water death, with the sub-state at 13318. Value 0 sets up the effect
		/// and 1 fades it. Other values only write 4 to byte 13297, unless the 4095 check below
		/// applies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PlayerStepKillWater(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 32u;
			a.WriteU32(c.SP + 24u, c.S2);
			c.S2 = 0u;
			c.V1 = 2148073472u;
			c.V1 = a.ReadU32(c.V1 + 29728u);
			c.V0 = 4u;
			a.WriteU32(c.SP + 16u, c.S0);
			c.S0 = 2148073472u;
			c.S0 = c.S0 + 32028u;
			c.At = 2147942400u;
			a.WriteU8(c.At + 13297u, (byte)(c.V0 & 0xFF));
			c.V0 = 4095u;
			a.WriteU32(c.SP + 28u, c.RA);
			// A word of 4095 at 29728 with the sub-state past 0 switches to step 17 and clears
			// both words, skipping the fade.
			if (c.V1 != c.V0)
			{
				a.WriteU32(c.SP + 20u, c.S1);
			}
			else
			{
				a.WriteU32(c.SP + 20u, c.S1);
				c.V0 = 2147942400u;
				c.V0 = a.ReadU16(c.V0 + 13318u);
				if (c.V0 != 0u)
				{
					c.A0 = 17u;
					c.RA = 2148622252u;
					SetPlayerStep(c, m);
					c.At = 2147942400u;
					a.WriteU32(c.At + 13284u, 0u);
					c.At = 2147942400u;
					a.WriteU32(c.At + 13280u, 0u);
					goto L2;
				}
			}
			c.S1 = 2147942400u;
			c.S1 = c.S1 + 13318u;
			c.V1 = a.ReadU16(c.S1);
			if (c.V1 == 0u)
			{
				c.V0 = 1u;
			}
			else
			{
				c.V0 = 1u;
				if (c.V1 != c.V0)
				{
					goto L1;
				}
				goto L0;
			}
			// S2 records that setup ran in this call; only then does the check at L1 apply.
			c.S2 = 1u;
			c.At = 2147942400u;
			a.WriteU32(c.At + 13284u, 0u);
			c.At = 2147942400u;
			a.WriteU32(c.At + 13280u, 0u);
			c.A0 = 1782u;
			c.RA = 2148622344u;
			PlaySfx(c, m);
			c.RA = 2148622352u;
			func_80113EE0(c, m);
			// 0xFFFE0000 | 0x6000 is -106496 as a signed word. The fade adds 4096 per frame, so
			// the word reaches 16384 after 30 frames.
			c.V0 = 4294836224u;
			c.V0 = c.V0 | 24576u;
			c.At = 2147942400u;
			a.WriteU32(c.At + 13284u, c.V0);
			c.V0 = 193u;
			c.At = 2147942400u;
			a.WriteU8(c.At + 13444u, (byte)(c.V0 & 0xFF));
			c.V0 = 48u;
			c.At = 2147942400u;
			a.WriteU8(c.At + 13296u, (byte)(c.V0 & 0xFF));
			c.V0 = 512u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13302u, (ushort)(c.V0 & 0xFFFF));
			c.A0 = 1u;
			c.RA = 2148622412u;
			func_80118C28_dra(c, m);
			c.A1 = 5832704u;
			c.A1 = c.A1 | 44u;
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 15432u);
			c.A2 = 0u;
			c.RA = 2148622436u;
			CreateEntFactoryFromEntity_dra(c, m);
			c.A1 = 393216u;
			c.A1 = c.A1 | 49u;
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 15432u);
			c.A2 = 0u;
			c.RA = 2148622460u;
			CreateEntFactoryFromEntity_dra(c, m);
			// Four 3-byte groups at offsets 24, 28, 32 and 36 start at 128; byte 27 is set to 1.
			c.V0 = 128u;
			a.WriteU8(c.S0 + 37u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 38u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 36u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 33u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 34u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 32u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 29u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 30u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 28u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 25u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 26u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 24u, (byte)(c.V0 & 0xFF));
			c.V0 = a.ReadU16(c.S1);
			c.V1 = 1u;
			a.WriteU8(c.S0 + 27u, (byte)(c.V1 & 0xFF));
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.S1, (ushort)(c.V0 & 0xFFFF));
			// Setup advances the sub-state to 1 and does not fade this frame.
			goto L1;
		L0:
			c.V0 = a.ReadU8(c.S0 + 25u);
			c.V0 = (uint)(c.V0 < 248u ? 1 : 0);
			if (c.V0 != 0u)
			{
				c.V0 = a.ReadU8(c.S0 + 25u);
				c.V0 = c.V0 + 1u;
				a.WriteU8(c.S0 + 25u, (byte)(c.V0 & 0xFF));
			}
			c.V0 = a.ReadU8(c.S0 + 24u);
			c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
			if (c.V0 == 0u)
			{
				c.V0 = a.ReadU8(c.S0 + 24u);
				c.V0 = c.V0 - 1u;
				a.WriteU8(c.S0 + 24u, (byte)(c.V0 & 0xFF));
			}
			// In each group the middle byte takes byte 25 and the outer two take byte 24.
			c.V0 = a.ReadU8(c.S0 + 25u);
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 + 13284u);
			c.V1 = a.ReadU8(c.S0 + 24u);
			c.A0 = c.A0 + 4096u;
			a.WriteU8(c.S0 + 29u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 33u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 37u, (byte)(c.V0 & 0xFF));
			a.WriteU8(c.S0 + 36u, (byte)(c.V1 & 0xFF));
			a.WriteU8(c.S0 + 38u, (byte)(c.V1 & 0xFF));
			a.WriteU8(c.S0 + 32u, (byte)(c.V1 & 0xFF));
			a.WriteU8(c.S0 + 34u, (byte)(c.V1 & 0xFF));
			a.WriteU8(c.S0 + 28u, (byte)(c.V1 & 0xFF));
			a.WriteU8(c.S0 + 30u, (byte)(c.V1 & 0xFF));
			a.WriteU8(c.S0 + 26u, (byte)(c.V1 & 0xFF));
			c.At = 2147942400u;
			a.WriteU32(c.At + 13284u, c.A0);
			// Once the sum exceeds 16384 it is replaced by 4096, so after the first pass the word
			// cycles 4096, 8192, 12288, 16384.
			c.A0 = (uint)((int)c.A0 < 16385 ? 1 : 0);
			if (c.A0 != 0u)
			{
				c.V0 = 4096u;
				goto LC0End;
			}
			c.V0 = 4096u;
			c.At = 2147942400u;
			a.WriteU32(c.At + 13284u, c.V0);
		LC0End:
			c.V0 = 2147942400u;
			c.V0 = (uint)(short)a.ReadU16(c.V0 + 13354u);
			// This runs on every fade frame while 13354 is negative, so offset 46 of the entity
			// increases each such frame.
			if ((int)c.V0 < 0)
			{
				c.A0 = 2148204544u;
				c.A0 = c.A0 - 7888u;
				c.A1 = 2148794368u;
				c.A1 = c.A1 - 25988u;
				c.RA = 2148622740u;
				SoTN_main.StoreImage(c, m);
				c.A0 = 2147942400u;
				c.A0 = a.ReadU32(c.A0 - 15432u);
				c.V0 = 16u;
				c.At = 2147942400u;
				a.WriteU16(c.At + 13316u, (ushort)(c.V0 & 0xFFFF));
				c.V0 = a.ReadU16(c.A0 + 46u);
				c.V1 = 64u;
				c.At = 2148728832u;
				a.WriteU32(c.At + 32740u, 0u);
				c.At = 2148728832u;
				a.WriteU32(c.At + 32744u, c.V1);
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.A0 + 46u, (ushort)(c.V0 & 0xFFFF));
			}
		L1:
			if (c.S2 != 0u)
			{
				c.V0 = 2147942400u;
				c.V0 = a.ReadU16(c.V0 + 12178u);
				if (c.V0 != 0u)
				{
					c.At = 2147942400u;
					a.WriteU32(c.At + 13284u, 0u);
				}
			}
		L2:
			c.RA = a.ReadU32(c.SP + 28u);
			c.S2 = a.ReadU32(c.SP + 24u);
			c.S1 = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
#endif

#if false // Left out of the build (see README): needs func_80113EE0, itself left out
		/// <summary>
		/// One frame of the boss grab, keyed on the halfword at offset 46 of the entity whose
		/// pointer is at base-15432. Value 0 sets up, 1 runs the state held at 12160, and anything
		/// else returns at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PlayerStepBossGrab(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 - 15432u);
			c.SP = c.SP - 48u;
			a.WriteU32(c.SP + 40u, c.RA);
			a.WriteU32(c.SP + 36u, c.S1);
			a.WriteU32(c.SP + 32u, c.S0);
			c.V1 = a.ReadU16(c.V0 + 46u);
			if (c.V1 == 0u)
			{
				c.V0 = 1u;
			}
			else
			{
				c.V0 = 1u;
				if (c.V1 == c.V0)
				{
					c.V0 = 3u;
					goto L0;
				}
				c.V0 = 3u;
				goto L1;
			}
			c.RA = 2148622920u;
			func_80113EE0(c, m);
			c.V0 = 2147942400u;
			c.V0 = a.ReadU16(c.V0 + 12162u);
			// Byte 13444, the writes to 12036 and 12128, and the sound happen only when 12162 is
			// 0; 13318 becomes 1 either way.
			if (c.V0 != 0u)
			{
				c.V0 = 1u;
			}
			else
			{
				c.V0 = 1u;
				c.V0 = 55u;
				c.At = 2147942400u;
				a.WriteU8(c.At + 13444u, (byte)(c.V0 & 0xFF));
				c.V0 = 8u;
				c.At = 2147942400u;
				a.WriteU16(c.At + 12036u, (ushort)(c.V0 & 0xFFFF));
				c.V0 = 33126u;
				c.At = 2147942400u;
				a.WriteU16(c.At + 12128u, (ushort)(c.V0 & 0xFFFF));
				c.A0 = 1771u;
				c.RA = 2148622984u;
				PlaySfx(c, m);
				c.V0 = 1u;
			}
			c.At = 2147942400u;
			a.WriteU16(c.At + 13318u, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 2u;
			c.At = 2147942400u;
			a.WriteU32(c.At + 13284u, 0u);
			c.At = 2147942400u;
			a.WriteU32(c.At + 13280u, 0u);
			c.At = 2147942400u;
			// Setup leaves 12160 at 2 and does not change offset 46.
			a.WriteU16(c.At + 12160u, (ushort)(c.V0 & 0xFFFF));
			goto L1;
		L0:
			c.S1 = 2147942400u;
			c.S1 = c.S1 + 12160u;
			c.V1 = a.ReadU16(c.S1);
			if (c.V1 != c.V0)
			{
				c.V0 = 4u;
			}
			else
			{
				c.V0 = 4u;
				// SP+16 is a buffer filled by HandleDamage. Its word at offset 8 (SP+24) goes to
				// CreateHPNumMove, and the same buffer goes to PlayerStepKill.
				c.A0 = c.SP + 16u;
				c.A1 = 2u;
				c.A2 = 2147942400u;
				c.A2 = a.ReadU16(c.A2 + 12164u);
				c.A3 = 1u;
				c.RA = 2148623080u;
				HandleDamage(c, m);
				c.A1 = 0u;
				c.A0 = a.ReadU32(c.SP + 24u);
				c.S0 = c.V0;
				c.RA = 2148623096u;
				CreateHPNumMove(c, m);
				c.V0 = 4u;
				// A HandleDamage result of 4 switches to step 16 and runs PlayerStepKill(buffer,
				// 12, 1) instead of the grab reaction.
				if (c.S0 == c.V0)
				{
					c.A0 = 16u;
					c.RA = 2148623116u;
					SetPlayerStep(c, m);
					c.A0 = c.SP + 16u;
					c.A1 = 12u;
					c.A2 = 1u;
					c.RA = 2148623132u;
					PlayerStepKill(c, m);
					goto L1;
				}
				c.V0 = 2147942400u;
				c.V0 = a.ReadU16(c.V0 + 12162u);
				if (c.V0 != 0u)
				{
					c.V0 = 4u;
				}
				else
				{
					c.V0 = 4u;
					c.At = 2147942400u;
					a.WriteU16(c.At + 12036u, (ushort)(c.V0 & 0xFFFF));
					c.V0 = 33126u;
					c.At = 2147942400u;
					a.WriteU16(c.At + 12128u, (ushort)(c.V0 & 0xFFFF));
					c.A0 = 1767u;
					c.RA = 2148623188u;
					PlaySfx(c, m);
				}
				// When 12162 is 2, 12128 is overwritten with 33121. Either way 12160 returns to 2,
				// so damage recurs only after it is set to 3 again.
				c.V1 = 2147942400u;
				c.V1 = a.ReadU16(c.V1 + 12162u);
				c.V0 = 2u;
				if (c.V1 != c.V0)
				{
					c.V0 = 2u;
				}
				else
				{
					c.V0 = 2u;
					c.V0 = 4u;
					c.At = 2147942400u;
					a.WriteU16(c.At + 12036u, (ushort)(c.V0 & 0xFFFF));
					c.V0 = 33121u;
					c.At = 2147942400u;
					a.WriteU16(c.At + 12128u, (ushort)(c.V0 & 0xFFFF));
					c.V0 = 2u;
				}
				a.WriteU16(c.S1, (ushort)(c.V0 & 0xFFFF));
				goto L1;
			}
			// A value of 4 releases: 13316 = 10, sub-state 15, 12160 cleared, animation 46, and
			// 12164 copied to 12154.
			if (c.V1 != c.V0)
			{
				c.A0 = 46u;
			}
			else
			{
				c.A0 = 46u;
				c.V0 = 10u;
				c.At = 2147942400u;
				a.WriteU16(c.At + 13316u, (ushort)(c.V0 & 0xFFFF));
				c.V0 = 15u;
				c.At = 2147942400u;
				a.WriteU16(c.At + 13318u, (ushort)(c.V0 & 0xFFFF));
				a.WriteU16(c.S1, (ushort)(0u & 0xFFFF));
				c.RA = 2148623284u;
				SetPlayerAnim(c, m);
				c.V0 = 2147942400u;
				c.V0 = a.ReadU16(c.V0 + 12164u);
				c.At = 2147942400u;
				a.WriteU16(c.At + 12154u, (ushort)(c.V0 & 0xFFFF));
				c.A0 = 1773u;
				c.RA = 2148623308u;
				PlaySfx(c, m);
				goto L1;
			}
			// Only 0 acts here, setting 13316 = 10 and sub-state 1; 2 or any other value does
			// nothing this frame.
			if (c.V1 != 0u)
			{
				c.V0 = 10u;
			}
			else
			{
				c.V0 = 10u;
				c.At = 2147942400u;
				a.WriteU16(c.At + 13316u, (ushort)(c.V0 & 0xFFFF));
				c.V0 = 1u;
				c.At = 2147942400u;
				a.WriteU16(c.At + 13318u, (ushort)(c.V0 & 0xFFFF));
			}
		L1:
			c.RA = a.ReadU32(c.SP + 40u);
			c.S1 = a.ReadU32(c.SP + 36u);
			c.S0 = a.ReadU32(c.SP + 32u);
			c.SP = c.SP + 48u;
		}
#endif
	}
}
