using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_dra
{
#if false // Left out of the build (see README): needs func_8011203C, which nothing defines
	/// <summary>
	/// Runs one frame of bat-form control. The spell checks come first, so a cast that writes the
	/// state at +13318 is handled by the state code in the same frame. If BatFormFinished_dra
	/// returns nonzero, the frame only restores the saved registers.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ControlBatForm_dra(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 40u;
		mem.WriteU32(c.SP + 28u, c.S3);
		// S3 starts at 0 and is stored as a flag at the end of the frame.
		c.S3 = 0u;
		mem.WriteU32(c.SP + 32u, c.RA);
		mem.WriteU32(c.SP + 24u, c.S2);
		mem.WriteU32(c.SP + 20u, c.S1);
		mem.WriteU32(c.SP + 16u, c.S0);
		c.RA = 2148625196u;
		BatFormFinished_dra(c, m);
		if (c.V0 != 0u)
		{
			c.V0 = 4u;
		}
		else
		{
			c.V0 = 4u;
			c.V1 = 2147942400u;
			c.V1 = mem.ReadU32(c.V1 + 12008u);
			c.At = 2147942400u;
			mem.WriteU8(c.At + 13297u, (byte)c.V0);
			c.At = 2147942400u;
			mem.WriteU16(c.At + 13306u, (ushort)0);
			// S0 keeps only bits 12-15 of the input word and S1 keeps only bit 6. The exact-match
			// cases at L6 compare S0 against these bits alone and in pairs.
			c.S0 = c.V1 & 61440u;
			c.S1 = c.V1 & 64u;
			c.RA = 2148625240u;
			CheckWingSmashInput_dra(c, m);
			// The CheckWingSmashInput_dra cast is tried only when bit 6 is clear and the state is
			// nonzero. A failed CastSpell falls through to the checks below.
			if (c.V0 != 0u && c.S1 == 0u)
			{
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU16(c.V0 + 13318u);
				if (c.V0 != 0u)
				{
					c.A0 = 6u;
					c.RA = 2148625284u;
					CastSpell(c, m);
					if (c.V0 != 0u)
					{
						c.A0 = 6u;
						c.RA = 2148625300u;
						LearnSpell(c, m);
						c.A0 = 198u;
						c.RA = 2148625308u;
						SetPlayerAnim(c, m);
						// 393216 is 6 * 65536, the same bound that L33 clamps to.
						c.A0 = 393216u;
						c.RA = 2148625316u;
						SetSpeedX_dra(c, m);
						c.A1 = 6029312u;
						c.A1 = c.A1 | 44u;
						c.A0 = 2147942400u;
						c.A0 = mem.ReadU32(c.A0 - 15432u);
						c.V0 = 3u;
						c.At = 2147942400u;
						mem.WriteU16(c.At + 13318u, (ushort)c.V0);
						c.A2 = 0u;
						c.RA = 2148625352u;
						CreateEntFactoryFromEntity_dra(c, m);
						c.A1 = 67u;
						c.A0 = 2147942400u;
						c.A0 = mem.ReadU32(c.A0 - 15432u);
						c.A2 = 0u;
						c.RA = 2148625372u;
						CreateEntFactoryFromEntity_dra(c, m);
						// This countdown of 64 is decremented at L26. Reaching zero there takes
						// the exit branch.
						c.V0 = 64u;
						c.At = 2148728832u;
						mem.WriteU32(c.At + 32764u, c.V0);
						c.At = 2148728832u;
						mem.WriteU32(c.At + 32756u, 0u);
						goto L1;
					}
				}
			}
			c.V0 = 2147942400u;
			c.V0 = mem.ReadU32(c.V0 + 12012u);
			c.V0 = c.V0 & 16u;
			if (c.V0 != 0u)
			{
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU16(c.V0 + 13318u);
				c.V0 = c.V0 - 1u;
				// The unsigned test (state - 1) < 2 accepts only states 1 and 2. State 0 wraps to
				// 0xFFFFFFFF and fails.
				c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
				if (c.V0 != 0u)
				{
					c.A0 = 2u;
					c.RA = 2148625460u;
					// When IsRelicActive(2) is true, factory 103 is spawned through the shared
					// call at L0. This costs no spell and leaves the state unchanged.
					IsRelicActive(c, m);
					if (c.V0 == 0u) {c.A1 = 103u;}
					else
					{
						c.A1 = 103u;
						c.A0 = 2147942400u;
						c.A0 = mem.ReadU32(c.A0 - 15432u);
						c.A2 = 0u;
						goto L0;
					}
				}
			}
			c.V0 = 2147942400u;
			c.V0 = mem.ReadU32(c.V0 + 12012u);
			c.V0 = c.V0 & 160u;
			if (c.V0 == 0u) {goto L1;}
			c.S2 = 2147942400u;
			c.S2 = c.S2 + 13318u;
			c.V0 = mem.ReadU16(c.S2);
			c.V0 = c.V0 - 1u;
			c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
			if (c.V0 == 0u) {goto L1;}
			c.A0 = 1u;
			c.RA = 2148625548u;
			IsRelicActive(c, m);
			if (c.V0 == 0u) {goto L1;}
			c.A0 = 9u;
			c.RA = 2148625564u;
			CastSpell(c, m);
			if (c.V0 == 0u) {goto L1;}
			c.A0 = 201u;
			c.RA = 2148625580u;
			SetPlayerAnim(c, m);
			c.A1 = 327680u;
			c.A1 = c.A1 | 44u;
			c.A2 = 0u;
			c.A0 = 2147942400u;
			c.A0 = mem.ReadU32(c.A0 - 15432u);
			c.V0 = 4u;
			mem.WriteU16(c.S2, (ushort)c.V0);
			L0: ;
			c.RA = 2148625616u;
			CreateEntFactoryFromEntity_dra(c, m);
			L1: ;
			c.V1 = 2147942400u;
			c.V1 = mem.ReadU16(c.V1 + 13318u);
			c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
			// States 6 and above have no table entry and go straight to the shared tail at L37.
			if (c.V0 == 0u) {c.V0 = c.V1 << 2;}
			else
			{
				c.V0 = c.V1 << 2;
				c.At = 2148401152u;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU32(c.At + 6688u);
				switch (c.V0)
				{
					case 2148625664u: goto L2;
					case 2148626128u: goto L5;
					case 2148626260u: goto L6;
					case 2148627264u: goto L24;
					case 2148628044u: goto L34;
					case 2148628148u: goto L35;
				}
				Dispatcher.Call(c, m, c.V0);
				return;
				L2: ;
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU16(c.V1 + 16318u);
				c.V0 = 34u;
				c.At = 2148728832u;
				mem.WriteU32(c.At + 32756u, 0u);
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13302u, (ushort)0);
				c.At = 2147942400u;
				mem.WriteU16(c.At + 12136u, (ushort)0);
				c.At = 2147942400u;
				mem.WriteU16(c.At + 12134u, (ushort)0);
				c.At = 2147942400u;
				mem.WriteU16(c.At + 12132u, (ushort)0);
				// Only a value of 34 at +16318 takes this branch. It continues at L4 when
				// func_8011203C returns nonzero and returns otherwise.
				if (c.V1 != c.V0) {c.V0 = 13u;}
				else
				{
					c.V0 = 13u;
					c.At = 2147942400u;
					mem.WriteU16(c.At + 13356u, (ushort)c.V0);
					c.V0 = 6u;
					c.At = 2148204544u;
					mem.WriteU16(c.At - 602u, (ushort)c.V0);
					c.V0 = 202u;
					c.At = 2147942400u;
					mem.WriteU16(c.At + 13362u, (ushort)0);
					c.At = 2147942400u;
					mem.WriteU8(c.At + 13444u, (byte)c.V0);
					c.RA = 2148625772u;
					func_8011203C(c, m);
					if (c.V0 != 0u) {goto L4;}
					goto L39;
				}
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU16(c.V0 + 12166u);
				// The counter at +12166 is incremented only after the spawn succeeds. A failed
				// spawn returns, and the spawn is retried on the next frame.
				if (c.V0 != 0u) {c.A1 = 2097152u;}
				else
				{
					c.A1 = 2097152u;
					c.A0 = 2147942400u;
					c.A0 = mem.ReadU32(c.A0 - 15432u);
					c.A1 = c.A1 | 44u;
					c.A2 = 0u;
					c.RA = 2148625828u;
					CreateEntFactoryFromEntity_dra(c, m);
					if (c.V0 == 0u) {goto L39;}
					c.RA = 2148625844u;
					func_8010FAF4_dra(c, m);
					c.V0 = 2147942400u;
					c.V0 = mem.ReadU16(c.V0 + 12166u);
					c.V0 = c.V0 + 1u;
					c.At = 2147942400u;
					mem.WriteU16(c.At + 12166u, (ushort)c.V0);
				}
				c.A0 = 1152u;
				c.RA = 2148625876u;
				DecelerateX_dra(c, m);
				c.A0 = 1152u;
				c.RA = 2148625884u;
				DecelerateY_dra(c, m);
				c.A0 = 65536u;
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU32(c.V1 + 13284u);
				c.A0 = c.A0 | 16384u;
				// This takes the absolute value. Negating int.MinValue leaves it negative, so that
				// value is never clamped.
				if ((int)c.V1 >= 0) {c.V0 = c.V1;}
				else
				{
					c.V0 = c.V1;
					c.V0 = 0u - c.V0;
				}
				c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
				// Limits +13284 to ±81920 (1.25 * 65536). For example, -100000 becomes -81920.
				if (c.V0 != 0u)
				{
					if ((int)c.V1 <= 0) {c.V0 = 4294836224u;}
					else
					{
						c.V0 = 4294836224u;
						c.At = 2147942400u;
						mem.WriteU32(c.At + 13284u, c.A0);
						goto L3;
					}
					c.V0 = c.V0 | 49152u;
					c.At = 2147942400u;
					mem.WriteU32(c.At + 13284u, c.V0);
				}
				L3: ;
				c.A0 = 202u;
				c.RA = 2148625968u;
				SetPlayerAnim(c, m);
				c.V0 = 33037u;
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13294u, (ushort)c.V0);
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU16(c.V0 + 13358u);
				c.A0 = 2148204544u;
				c.A0 = c.A0 - 602u;
				// A0 still holds this address at the write below. Counter value 2 overwrites the
				// copied halfword with 6.
				mem.WriteU16(c.A0, (ushort)c.V0);
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU16(c.V1 + 12166u);
				c.V0 = 1u;
				// A count of 1 returns after setup, and 2 also resets +13356 and +13362. Only 3
				// and above reach L4. The count is never 0 here.
				if (c.V1 == c.V0)
				{
					c.V0 = 2u;
					goto L39;
				}
				c.V0 = 2u;
				if (c.V1 == c.V0)
				{
					c.V0 = 13u;
					c.At = 2147942400u;
					mem.WriteU16(c.At + 13356u, (ushort)c.V0);
					c.V0 = 6u;
					c.At = 2147942400u;
					mem.WriteU16(c.At + 13362u, (ushort)0);
					mem.WriteU16(c.A0, (ushort)c.V0);
					goto L39;
				}
				L4: ;
				c.A0 = 195u;
				c.RA = 2148626068u;
				SetPlayerAnim(c, m);
				c.V0 = 1u;
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13354u, (ushort)c.V0);
				c.V0 = 2u;
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13352u, (ushort)c.V0);
				c.V0 = 33024u;
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13294u, (ushort)c.V0);
				c.RA = 2148626112u;
				CheckMoveDirection_dra(c, m);
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU16(c.V0 + 13318u);
				c.V0 = c.V0 + 1u;
				// The state advances by one from its stored value, not to a fixed number.
				goto L36;
				L5: ;
				ulong e;
				// When S0 is nonzero and bit 6 is clear, the state advances and L6 runs in the
				// same frame. Otherwise the frame only decelerates both axes by 4608.
				if (c.S0 != 0u)
				{
					if (c.S1 != 0u) {c.V0 = 195u;}
					else
					{
						c.V0 = 195u;
						c.V1 = 2147942400u;
						c.V1 = mem.ReadU8(c.V1 + 13444u);
						if (c.V1 != c.V0) {c.V1 = 2863267840u;}
						else
						{
							c.V1 = 2863267840u;
							c.V0 = 2147942400u;
							c.V0 = mem.ReadU16(c.V0 + 13352u);
							c.V1 = c.V1 | 43691u;
							// Multiplying by 0xAAAAAAAB and shifting HI right by 1 divides by 3.
							// For example, 2 becomes 0 and 9 becomes 3.
							e = (ulong)c.V0 * (ulong)c.V1;
							c.LO = (uint)e;
							c.HI = (uint)(e >> 32);
							c.V0 = c.HI;
							c.V0 = c.V0 >> 1;
							c.At = 2147942400u;
							mem.WriteU16(c.At + 13352u, (ushort)c.V0);
						}
						c.V0 = 2147942400u;
						c.V0 = mem.ReadU16(c.V0 + 13318u);
						c.V0 = c.V0 + 1u;
						c.At = 2147942400u;
						mem.WriteU16(c.At + 13318u, (ushort)c.V0);
						goto L6;
					}
				}
				c.A0 = 0u;
				c.RA = 2148626236u;
				func_8011690C_dra(c, m);
				c.A0 = 4608u;
				c.RA = 2148626244u;
				DecelerateX_dra(c, m);
				c.A0 = 4608u;
				c.RA = 2148626252u;
				DecelerateY_dra(c, m);
				goto L37;
				L6: ;
				// Bit 6 forces S0 to 0, which reaches L7 and sets state 1.
				if (c.S1 == 0u) {c.V0 = 16384u;}
				else
				{
					c.V0 = 16384u;
					c.S0 = 0u;
				}
				// S0 must match exactly. 4096 goes to L8, 8192 to L10, 12288 to L15, 16384 to the
				// block before L9, 24576 to L20, 32768 to L11, 36864 to L19 and 49152 to L21. 0
				// and every other mix go to L7. In each case, a value already past the limit is
				// decelerated and any other value is set to the limit.
				if (c.S0 == c.V0) {c.V0 = (uint)(c.S0 < 16385u ? 1 : 0);}
				else
				{
					c.V0 = (uint)(c.S0 < 16385u ? 1 : 0);
					if (c.V0 == 0u) {c.V0 = 4096u;}
					else
					{
						c.V0 = 4096u;
						if (c.S0 == c.V0)
						{
							c.V0 = (uint)(c.S0 < 4097u ? 1 : 0);
							goto L8;
						}
						c.V0 = (uint)(c.S0 < 4097u ? 1 : 0);
						if (c.V0 != 0u)
						{
							c.V0 = 8192u;
							goto L7;
						}
						c.V0 = 8192u;
						if (c.S0 == c.V0)
						{
							c.V0 = 12288u;
							goto L10;
						}
						c.V0 = 12288u;
						if (c.S0 == c.V0)
						{
							c.V0 = 194u;
							goto L15;
						}
						c.V0 = 194u;
						goto L7;
					}
					c.V0 = 32768u;
					if (c.S0 == c.V0)
					{
						c.V0 = (uint)(c.V0 < c.S0 ? 1 : 0);
						goto L11;
					}
					c.V0 = (uint)(c.V0 < c.S0 ? 1 : 0);
					if (c.V0 != 0u) {c.V0 = 36864u;}
					else
					{
						c.V0 = 36864u;
						c.V0 = 24576u;
						if (c.S0 != c.V0) {goto L7;}
						goto L20;
					}
					if (c.S0 == c.V0)
					{
						c.V0 = 49152u;
						goto L19;
					}
					c.V0 = 49152u;
					if (c.S0 == c.V0) {goto L21;}
					L7: ;
					c.A0 = 195u;
					c.RA = 2148626392u;
					SetPlayerAnim(c, m);
					c.V0 = 1u;
					goto L36;
					L8: ;
					c.A0 = 4294836224u;
					c.A0 = c.A0 | 49152u;
					c.V0 = 2147942400u;
					c.V0 = mem.ReadU32(c.V0 + 13284u);
					c.V1 = 194u;
					c.At = 2147942400u;
					mem.WriteU8(c.At + 13444u, (byte)c.V1);
					c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
					if (c.V0 != 0u)
					{
						c.A0 = 4608u;
						c.RA = 2148626448u;
						DecelerateY_dra(c, m);
						// -128 is the argument passed to func_8011690C_dra at L9.
						c.A0 = 4294967168u;
						goto L9;
					}
					c.At = 2147942400u;
					mem.WriteU32(c.At + 13284u, c.A0);
					c.A0 = 4294967168u;
					goto L9;
				}
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 + 12064u);
				c.V0 = c.V0 & 1u;
				// Bit 0 of +12064 selects 196 when it is set and 197 when it is clear.
				if (c.V0 != 0u) {c.V0 = 196u;}
				else
				{
					c.V0 = 196u;
					c.V0 = 197u;
				}
				c.At = 2147942400u;
				mem.WriteU8(c.At + 13444u, (byte)c.V0);
				c.V1 = 65536u;
				c.A0 = 2147942400u;
				c.A0 = c.A0 + 13284u;
				c.V0 = mem.ReadU32(c.A0);
				c.V1 = c.V1 | 16384u;
				c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
				if (c.V0 != 0u)
				{
					c.A0 = 4608u;
					c.RA = 2148626548u;
					DecelerateY_dra(c, m);
					c.A0 = 0u;
				}
				else {mem.WriteU32(c.A0, c.V1); c.A0 = 0u;}
				L9: ;
				c.RA = 2148626572u;
				func_8011690C_dra(c, m);
				c.A0 = 4608u;
				c.RA = 2148626580u;
				DecelerateX_dra(c, m);
				goto L37;
				L10: ;
				c.V0 = 194u;
				c.At = 2147942400u;
				mem.WriteU8(c.At + 13444u, (byte)c.V0);
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13292u, (ushort)0);
				c.A0 = 384u;
				c.RA = 2148626616u;
				func_8011690C_dra(c, m);
				c.V1 = 65536u;
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 + 13280u);
				c.V1 = c.V1 | 16384u;
				c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
				if (c.V0 != 0u) {goto L12;}
				goto L13;
				L11: ;
				c.V0 = 194u;
				c.At = 2147942400u;
				mem.WriteU8(c.At + 13444u, (byte)c.V0);
				c.V0 = 1u;
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13292u, (ushort)c.V0);
				c.A0 = 384u;
				c.RA = 2148626684u;
				func_8011690C_dra(c, m);
				c.V1 = 4294836224u;
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 + 13280u);
				c.V1 = c.V1 | 49152u;
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 == 0u) {goto L13;}
				L12: ;
				c.A0 = 4608u;
				c.RA = 2148626720u;
				DecelerateX_dra(c, m);
				goto L14;
				L13: ;
				c.At = 2147942400u;
				// V1 is +81920 on the L10 path and -81920 on the L11 path.
				mem.WriteU32(c.At + 13280u, c.V1);
				L14: ;
				c.A0 = 4608u;
				c.RA = 2148626744u;
				DecelerateY_dra(c, m);
				c.V0 = 2148794368u;
				// This flag holds the S3 value from the previous frame. Sfx 1614 therefore plays
				// only on the first of consecutive frames that take this path.
				c.V0 = mem.ReadU32(c.V0 - 32768u);
				if (c.V0 != 0u)
				{
					c.S3 = 1u;
					goto L37;
				}
				c.S3 = 1u;
				c.A0 = 1614u;
				c.RA = 2148626772u;
				PlaySfx(c, m);
				goto L37;
				L15: ;
				c.At = 2147942400u;
				mem.WriteU8(c.At + 13444u, (byte)c.V0);
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13292u, (ushort)0);
				c.A0 = 128u;
				c.RA = 2148626804u;
				func_8011690C_dra(c, m);
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 + 13280u);
				// 57344 is 0.875 * 65536. The other axis then uses 0xFFFF2000, which is -57344.
				c.V1 = 57344u;
				c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
				if (c.V0 == 0u) {goto L17;}
				L16: ;
				Interrupts.Poll(c, m);
				c.A0 = 3072u;
				c.RA = 2148626836u;
				DecelerateX_dra(c, m);
				c.V1 = 4294901760u;
				goto L18;
				L17: ;
				Interrupts.Poll(c, m);
				c.At = 2147942400u;
				mem.WriteU32(c.At + 13280u, c.V1);
				c.V1 = 4294901760u;
				L18: ;
				c.A0 = 2147942400u;
				c.A0 = c.A0 + 13284u;
				c.V0 = mem.ReadU32(c.A0);
				c.V1 = c.V1 | 8192u;
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 != 0u) {goto L22;}
				mem.WriteU32(c.A0, c.V1);
				goto L37;
				L19: ;
				c.V0 = 194u;
				c.At = 2147942400u;
				mem.WriteU8(c.At + 13444u, (byte)c.V0);
				c.V0 = 1u;
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13292u, (ushort)c.V0);
				c.A0 = 128u;
				c.RA = 2148626924u;
				func_8011690C_dra(c, m);
				c.V1 = 4294901760u;
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 + 13280u);
				c.V1 = c.V1 | 8192u;
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 != 0u) {goto L16;}
				goto L17;
				L20: ;
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 + 12064u);
				c.V0 = c.V0 & 1u;
				if (c.V0 != 0u) {c.V0 = 196u;}
				else
				{
					c.V0 = 196u;
					c.V0 = 197u;
				}
				c.At = 2147942400u;
				mem.WriteU8(c.At + 13444u, (byte)c.V0);
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13292u, (ushort)0);
				c.A0 = 0u;
				c.RA = 2148627012u;
				func_8011690C_dra(c, m);
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 + 13280u);
				c.V1 = 57344u;
				c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
				if (c.V0 != 0u)
				{
					c.A0 = 3072u;
					c.RA = 2148627044u;
					DecelerateX_dra(c, m);
					c.V1 = 65536u;
				}
				else
				{
					c.At = 2147942400u;
					mem.WriteU32(c.At + 13280u, c.V1);
					c.V1 = 65536u;
				}
				c.A0 = 2147942400u;
				c.A0 = c.A0 + 13284u;
				c.V0 = mem.ReadU32(c.A0);
				// 114688 is 1.75 * 65536, a wider limit than the 57344 used by L15 and L19.
				c.V1 = c.V1 | 49152u;
				c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
				if (c.V0 != 0u) {goto L22;}
				mem.WriteU32(c.A0, c.V1);
				goto L37;
				L21: ;
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 + 12064u);
				c.V0 = c.V0 & 1u;
				if (c.V0 != 0u) {c.V0 = 196u;}
				else
				{
					c.V0 = 196u;
					c.V0 = 197u;
				}
				c.At = 2147942400u;
				mem.WriteU8(c.At + 13444u, (byte)c.V0);
				c.V0 = 1u;
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13292u, (ushort)c.V0);
				c.A0 = 0u;
				c.RA = 2148627156u;
				func_8011690C_dra(c, m);
				c.V1 = 4294901760u;
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 + 13280u);
				c.V1 = c.V1 | 8192u;
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 != 0u)
				{
					c.A0 = 3072u;
					c.RA = 2148627192u;
					DecelerateX_dra(c, m);
					c.V1 = 65536u;
				}
				else
				{
					c.At = 2147942400u;
					mem.WriteU32(c.At + 13280u, c.V1);
					c.V1 = 65536u;
				}
				c.A0 = 2147942400u;
				c.A0 = c.A0 + 13284u;
				c.V0 = mem.ReadU32(c.A0);
				c.V1 = c.V1 | 49152u;
				c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
				if (c.V0 == 0u) {goto L23;}
				L22: ;
				c.A0 = 3072u;
				c.RA = 2148627248u;
				DecelerateY_dra(c, m);
				goto L37;
				L23: ;
				mem.WriteU32(c.A0, c.V1);
				goto L37;
				L24: ;
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU16(c.V0 + 13292u);
				// The halfword at +13292 selects which +12064 bit takes the L25 exit: bit 2 when
				// it is zero and bit 8 when it is nonzero.
				if (c.V0 == 0u)
				{
					c.V0 = 2147942400u;
					c.V0 = mem.ReadU32(c.V0 + 12064u);
					c.V0 = c.V0 & 4u;
					if (c.V0 != 0u) {c.V0 = 8u;}
					else
					{
						c.V0 = 8u;
						goto L26;
					}
				}
				else
				{
					c.V0 = 2147942400u;
					c.V0 = mem.ReadU32(c.V0 + 12064u);
					c.V0 = c.V0 & 8u;
					if (c.V0 == 0u)
					{
						c.V0 = 8u;
						goto L26;
					}
					c.V0 = 8u;
				}
				L25: ;
				c.At = 2147942400u;
				mem.WriteU32(c.At + 12012u, c.V0);
				c.RA = 2148627356u;
				BatFormFinished_dra(c, m);
				c.A0 = 2u;
				c.RA = 2148627364u;
				func_80102CD8(c, m);
				c.A0 = 1604u;
				c.RA = 2148627372u;
				PlaySfx(c, m);
				c.At = 2147942400u;
				mem.WriteU32(c.At + 13280u, 0u);
				c.V0 = 32u;
				goto L27;
				L26: ;
				c.V0 = 2148728832u;
				c.V0 = mem.ReadU32(c.V0 + 32764u);
				// Reaching zero takes an exit like L25, but without func_80102CD8, sfx 1604 or
				// clearing +13280.
				c.V0 = c.V0 - 1u;
				c.At = 2148728832u;
				mem.WriteU32(c.At + 32764u, c.V0);
				if (c.V0 != 0u)
				{
					c.S1 = c.S0 & 4096u;
					goto L28;
				}
				c.S1 = c.S0 & 4096u;
				c.V0 = 8u;
				c.At = 2147942400u;
				mem.WriteU32(c.At + 12012u, c.V0);
				c.RA = 2148627440u;
				BatFormFinished_dra(c, m);
				c.V0 = 32u;
				L27: ;
				c.At = 2147942400u;
				mem.WriteU32(c.At + 12028u, c.V0);
				c.At = 2147942400u;
				mem.WriteU32(c.At + 12020u, 0u);
				goto L37;
				L28: ;
				// Bit 4096 subtracts 8192 from +13284 and bit 16384 adds it back, so with both set
				// they cancel. With neither bit set, DecelerateY_dra runs instead.
				if (c.S1 == 0u) {c.A0 = 128u;}
				else
				{
					c.A0 = 128u;
					c.V1 = 2147942400u;
					c.V1 = c.V1 + 13284u;
					c.V0 = mem.ReadU32(c.V1);
					c.V0 = c.V0 - 8192u;
					mem.WriteU32(c.V1, c.V0);
					c.RA = 2148627504u;
					func_8011690C_dra(c, m);
				}
				c.V0 = c.S0 & 16384u;
				if (c.V0 != 0u)
				{
					c.V1 = 2147942400u;
					c.V1 = c.V1 + 13284u;
					c.V0 = mem.ReadU32(c.V1);
					c.V0 = c.V0 + 8192u;
					mem.WriteU32(c.V1, c.V0);
				}
				if (c.S1 != 0u) {c.V0 = c.S0 & 20480u;}
				else
				{
					c.V0 = c.S0 & 20480u;
					c.A0 = 384u;
					c.RA = 2148627556u;
					func_8011690C_dra(c, m);
					c.V0 = c.S0 & 20480u;
				}
				if (c.V0 == 0u)
				{
					c.A0 = 8192u;
					c.RA = 2148627576u;
					DecelerateY_dra(c, m);
				}
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU32(c.V1 + 12064u);
				c.V0 = c.V1 & 2048u;
				if (c.V0 == 0u) {c.V0 = c.V1 & 32768u;}
				else
				{
					c.V0 = c.V1 & 32768u;
					c.V0 = 2147942400u;
					c.V0 = mem.ReadU16(c.V0 + 13292u);
					// When +13292 is zero, +13284 becomes 393216 unless bit 1024 is set. When it
					// is nonzero, this happens only if bit 1024 is set. The bit 32768 block
					// applies the same rule with bit 16384 and -393216.
					if (c.V0 == 0u) {c.V0 = c.V1 & 1024u;}
					else
					{
						c.V0 = c.V1 & 1024u;
						if (c.V0 != 0u)
						{
							c.V0 = 393216u;
							goto L29;
						}
						c.V0 = 393216u;
						c.V0 = c.V1 & 32768u;
						goto L31;
					}
					if (c.V0 != 0u)
					{
						c.V0 = 393216u;
						goto L30;
					}
					c.V0 = 393216u;
					L29: ;
					c.At = 2147942400u;
					mem.WriteU32(c.At + 13284u, c.V0);
					L30: ;
					c.V1 = 2147942400u;
					c.V1 = mem.ReadU32(c.V1 + 12064u);
					c.V0 = c.V1 & 32768u;
				}
				L31: ;
				if (c.V0 != 0u)
				{
					c.V0 = 2147942400u;
					c.V0 = mem.ReadU16(c.V0 + 13292u);
					if (c.V0 == 0u) {c.V0 = c.V1 & 16384u;}
					else
					{
						c.V0 = c.V1 & 16384u;
						if (c.V0 != 0u)
						{
							c.V0 = 4294574080u;
							goto L32;
						}
						c.V0 = 4294574080u;
						goto L33;
					}
					if (c.V0 != 0u)
					{
						c.V0 = 4294574080u;
						goto L33;
					}
					c.V0 = 4294574080u;
					L32: ;
					c.At = 2147942400u;
					mem.WriteU32(c.At + 13284u, c.V0);
				}
				L33: ;
				c.V1 = 2147942400u;
				c.V1 = c.V1 + 13284u;
				c.V0 = mem.ReadU32(c.V1);
				// Clamps +13284 to ±393216. For example, 400000 becomes 393216.
				c.A0 = 4294574080u;
				c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
				if (c.V0 != 0u) {mem.WriteU32(c.V1, c.A0);}
				c.V0 = mem.ReadU32(c.V1);
				c.A0 = 393216u;
				c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
				if (c.V0 == 0u) {c.V0 = 2863267840u;}
				else
				{
					c.V0 = 2863267840u;
					mem.WriteU32(c.V1, c.A0);
				}
				c.A0 = 2147745792u;
				c.A0 = mem.ReadU32(c.A0 - 14140u);
				c.V0 = c.V0 | 43691u;
				// The quotient times 3 equals the counter only for multiples of 3, so these spawns
				// happen on every third counter value. For example, 7 gives 2 * 3 = 6 and skips.
				ulong f = (ulong)c.A0 * (ulong)c.V0;
				c.LO = (uint)f;
				c.HI = (uint)(f >> 32);
				c.V1 = c.HI;
				c.V1 = c.V1 >> 1;
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				if (c.A0 != c.V0)
				{
					c.A1 = 65u;
					goto L37;
				}
				c.A1 = 65u;
				c.A0 = 2147942400u;
				c.A0 = mem.ReadU32(c.A0 - 15432u);
				c.A2 = 0u;
				c.RA = 2148627840u;
				CreateEntFactoryFromEntity_dra(c, m);
				c.S0 = 2147942400u;
				c.S0 = c.S0 + 12064u;
				c.V0 = mem.ReadU32(c.S0);
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0u) {c.A1 = 589824u;}
				else
				{
					c.A1 = 589824u;
					c.A0 = 2147942400u;
					c.A0 = mem.ReadU32(c.A0 - 15432u);
					c.A1 = c.A1 | 69u;
					c.A2 = 0u;
					c.RA = 2148627888u;
					CreateEntFactoryFromEntity_dra(c, m);
				}
				c.V0 = mem.ReadU32(c.S0);
				c.V0 = c.V0 & 2u;
				if (c.V0 == 0u) {goto L37;}
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU16(c.V0 + 13292u);
				// The offset is +3 when +13292 is zero and -3 (0xFFFFFFFD) otherwise.
				if (c.V0 == 0u) {c.S0 = 3u;}
				else
				{
					c.S0 = 3u;
					c.S0 = 4294967293u;
				}
				c.A1 = 65536u;
				c.A1 = c.A1 | 4u;
				c.A0 = 2147942400u;
				c.A0 = mem.ReadU32(c.A0 - 15432u);
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU16(c.V0 + 13278u);
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU16(c.V1 + 13274u);
				// The halfwords at +13278 and +13274 are shifted only around this spawn. The same
				// amounts are undone after the call, and the 16-bit writes wrap the same way in
				// both directions.
				c.V0 = c.V0 - 8u;
				c.V1 = c.S0 + c.V1;
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13278u, (ushort)c.V0);
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13274u, (ushort)c.V1);
				c.A2 = 0u;
				c.RA = 2148627996u;
				CreateEntFactoryFromEntity_dra(c, m);
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU16(c.V0 + 13278u);
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU16(c.V1 + 13274u);
				c.V0 = c.V0 + 8u;
				c.V1 = c.V1 - c.S0;
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13278u, (ushort)c.V0);
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13274u, (ushort)c.V1);
				goto L37;
				L34: ;
				c.A0 = 6144u;
				c.RA = 2148628052u;
				DecelerateX_dra(c, m);
				c.A0 = 14336u;
				c.RA = 2148628060u;
				DecelerateY_dra(c, m);
				c.A0 = 384u;
				c.RA = 2148628068u;
				func_8011690C_dra(c, m);
				c.V0 = 2147942400u;
				// The value is sign-extended. This state waits until +13354 is negative, then
				// spawns factory 81 and passes -98304 (-1.5 * 65536) to SetSpeedX_dra.
				c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13354u);
				if ((int)c.V0 >= 0)
				{
					c.A1 = 81u;
					goto L37;
				}
				c.A1 = 81u;
				c.A0 = 2147942400u;
				c.A0 = mem.ReadU32(c.A0 - 15432u);
				c.A2 = 0u;
				c.RA = 2148628104u;
				CreateEntFactoryFromEntity_dra(c, m);
				c.A0 = 4294836224u;
				c.A0 = c.A0 | 32768u;
				c.RA = 2148628116u;
				SetSpeedX_dra(c, m);
				c.A0 = 0u;
				c.RA = 2148628124u;
				func_8011690C_dra(c, m);
				c.A0 = 195u;
				c.RA = 2148628132u;
				SetPlayerAnim(c, m);
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU16(c.V0 + 13318u);
				c.V0 = c.V0 + 1u;
				goto L36;
				L35: ;
				c.A0 = 6144u;
				c.RA = 2148628156u;
				DecelerateX_dra(c, m);
				c.A0 = 14336u;
				c.RA = 2148628164u;
				DecelerateY_dra(c, m);
				c.A0 = 0u;
				c.RA = 2148628172u;
				func_8011690C_dra(c, m);
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU8(c.V1 + 13444u);
				c.V0 = 196u;
				if (c.V1 != c.V0)
				{
					c.V0 = 8u;
					goto L37;
				}
				c.V0 = 8u;
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU16(c.V1 + 13352u);
				// Returns to state 1 only when the byte at +13444 is 196 and +13352 is 8.
				if (c.V1 != c.V0)
				{
					c.V0 = 1u;
					goto L37;
				}
				c.V0 = 1u;
				L36: ;
				c.At = 2147942400u;
				mem.WriteU16(c.At + 13318u, (ushort)c.V0);
			}
			L37: ;
			c.A0 = 2148794368u;
			c.A0 = mem.ReadU32(c.A0 - 20788u);
			// A nonzero counter moves one step toward zero each frame. It shifts the halfword at
			// +6 of the entity by one in the counter's sign, and clears +13280 when that value is
			// positive.
			if (c.A0 != 0u)
			{
				c.V1 = 2147942400u;
				c.V1 = c.V1 + 13280u;
				c.V0 = mem.ReadU32(c.V1);
				if ((int)c.V0 <= 0) {c.A1 = c.A0;}
				else
				{
					c.A1 = c.A0;
					mem.WriteU32(c.V1, 0u);
				}
				if ((int)c.A1 <= 0)
				{
					c.A0 = c.A0 + 1u;
				}
				else
				{
					c.A0 = c.A0 + 1u;
					c.V0 = 2147942400u;
					c.V0 = mem.ReadU32(c.V0 - 15432u);
					c.V1 = mem.ReadU16(c.V0 + 6u);
					c.A0 = c.A1 - 1u;
					c.At = 2148794368u;
					mem.WriteU32(c.At - 20788u, c.A0);
					c.V1 = c.V1 + 1u;
					goto L38;
				}
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 - 15432u);
				c.V1 = mem.ReadU16(c.V0 + 6u);
				c.At = 2148794368u;
				mem.WriteU32(c.At - 20788u, c.A0);
				c.V1 = c.V1 - 1u;
				L38: ;
				mem.WriteU16(c.V0 + 6u, (ushort)c.V1);
			}
			c.At = 2148794368u;
			// Stores S3 for the check at the next frame's sfx 1614 branch. Paths that return early
			// through L39 leave the flag unchanged.
			mem.WriteU32(c.At - 32768u, c.S3);
		}
		L39: ;
		c.RA = mem.ReadU32(c.SP + 32u);
		c.S3 = mem.ReadU32(c.SP + 28u);
		c.S2 = mem.ReadU32(c.SP + 24u);
		c.S1 = mem.ReadU32(c.SP + 20u);
		c.S0 = mem.ReadU32(c.SP + 16u);
		c.SP = c.SP + 40u;
	}
#endif
}
