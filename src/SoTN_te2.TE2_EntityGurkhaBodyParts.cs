using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
	public static partial class SoTN_te2
	{
#if false // Left out of the build (see README): needs TE2_CreateEntityFromCurrentEntity, which nothing defines
		/// <summary>
		/// Runs by the step at +44: 0 sets up, 1 copies +156 into +30, and 24 scatters the part.
		/// After that, +48 picks a per-part routine.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE2_EntityGurkhaBodyParts(CpuContext c, IMemory m)
		{
			var ps = (PSMemory)m;
			// 72-byte frame saving S0–S2 and RA; every exit through L9 restores them.
			c.SP = c.SP - 72u;
			ps.WriteU32(c.SP + 64u, c.S2);
			c.S2 = c.A0;
			ps.WriteU32(c.SP + 68u, c.RA);
			ps.WriteU32(c.SP + 60u, c.S1);
			ps.WriteU32(c.SP + 56u, c.S0);
			c.V1 = ps.ReadU16(c.S2 + 44u);
			c.A0 = 1u;
			if (c.V1 == c.A0)
			{
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u)
				{
					if (c.V1 != 0u)
					{
						goto L4;
					}
				}
				else
				{
					c.V0 = 24u;
					if (c.V1 != c.V0)
					{
						goto L4;
					}
					goto L3;
				}
				// The high byte of +48 picks the init descriptor: 0 gives +2680, 1 gives +2704, 2
				// gives +2728; any other value skips init.
				c.V0 = ps.ReadU16(c.S2 + 48u);
				c.V1 = c.V0 >> 8;
				if (c.V1 == c.A0)
				{
					c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				}
				else
				{
					c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
					if (c.V0 != 0u)
					{
						if (c.V1 != 0u)
						{
							goto L2;
						}
					}
					else
					{
						c.V0 = 2u;
						if (c.V1 != c.V0)
						{
							goto L2;
						}
						goto L0;
					}
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 2680u;
					goto L1;
				}
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 2704u;
				goto L1;
				L0:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 2728u;
				L1:
				c.RA = 2149413396u;
				TE2_InitializeEntity(c, m);
				L2:
				c.A0 = ps.ReadU8(c.S2 + 48u);
				c.V1 = ps.ReadU8(c.S2 + 25u);
				c.V0 = 6u;
				ps.WriteU8(c.S2 + 70u, (byte)c.V0);
				ps.WriteU8(c.S2 + 71u, (byte)c.V0);
				c.V1 = c.V1 | 4u;
				ps.WriteU16(c.S2 + 48u, (ushort)c.A0);
				ps.WriteU16(c.S2 + 86u, (ushort)c.A0);
				ps.WriteU8(c.S2 + 25u, (byte)c.V1);
				goto L4;
			}
			c.V0 = ps.ReadU16(c.S2 + 156u);
			ps.WriteU16(c.S2 + 30u, (ushort)c.V0);
			goto L4;
			L3:
			c.V0 = ps.ReadU16(c.S2 + 46u);
			if (c.V0 != 0u)
			{
				if (c.V0 != c.A0)
				{
					goto L4;
				}
			}
			else
			{
				c.RA = 2149413488u;
				Random_te2(c, m);
				// Speed is 16..47; the angle is rand*6 + 2304 cut to 16 signed bits, so rand 0
				// gives 2304.
				c.S1 = c.V0 & 31u;
				c.S1 = c.S1 + 16u;
				c.RA = 2149413500u;
				Random_te2(c, m);
				c.S0 = c.V0 << 1;
				c.S0 = c.S0 + c.V0;
				c.S0 = c.S0 << 1;
				c.S0 = c.S0 + 2304u;
				c.S0 = c.S0 << 16;
				c.S0 = (uint)((int)c.S0 >> 16);
				c.A0 = c.S0;
				c.RA = 2149413532u;
				SoTN_main.rcos(c, m);
				long s0 = (long)(int)c.S1 * (long)(int)c.V0;
				c.LO = (uint)s0;
				c.HI = (uint)(s0 >> 32);
				c.A0 = c.S0;
				c.V0 = c.LO;
				// Adding the sign bit before the arithmetic shift halves toward zero: -5 becomes
				// -2, not -3.
				c.V1 = c.V0 >> 31;
				c.V0 = c.V0 + c.V1;
				c.V0 = (uint)((int)c.V0 >> 1);
				ps.WriteU32(c.S2 + 8u, c.V0);
				c.RA = 2149413564u;
				SoTN_main.rsin(c, m);
				long s1 = (long)(int)c.S1 * (long)(int)c.V0;
				c.LO = (uint)s1;
				c.HI = (uint)(s1 >> 32);
				c.V0 = c.LO;
				ps.WriteU32(c.S2 + 12u, c.V0);
				c.RA = 2149413580u;
				Random_te2(c, m);
				c.V0 = c.V0 & 31u;
				c.A0 = ps.ReadU16(c.S2 + 46u);
				c.V0 = c.V0 + 32u;
				ps.WriteU16(c.S2 + 128u, (ushort)c.V0);
				c.V0 = ps.ReadU32(c.S2 + 52u);
				c.V1 = 2147483648u;
				ps.WriteU16(c.S2 + 60u, (ushort)0);
				c.A0 = c.A0 + 1u;
				c.V0 = c.V0 | c.V1;
				ps.WriteU32(c.S2 + 52u, c.V0);
				// Substep 1 sends later frames down the timed path below instead of rolling again.
				ps.WriteU16(c.S2 + 46u, (ushort)c.A0);
				goto L4;
			}
			c.RA = 2149413636u;
			func_801C610C(c, m);
			c.V0 = ps.ReadU32(c.S2 + 12u);
			c.V1 = ps.ReadU16(c.S2 + 30u);
			c.A0 = ps.ReadU16(c.S2 + 166u);
			c.V0 = c.V0 + 8192u;
			ps.WriteU32(c.S2 + 12u, c.V0);
			c.V0 = ps.ReadU16(c.S2 + 128u);
			c.V1 = c.V1 + c.A0;
			ps.WriteU16(c.S2 + 30u, (ushort)c.V1);
			c.V0 = c.V0 - 1u;
			ps.WriteU16(c.S2 + 128u, (ushort)c.V0);
			// Only the low 16 bits count. The timer starts at 32..63, so it ends after that many
			// frames; the part then returns to step 0 with +48 and +25 cleared.
			c.V0 = c.V0 << 16;
			if (c.V0 != 0u)
			{
				goto L9;
			}
			c.V0 = 2149384192u;
			c.V0 = c.V0 - 32204u;
			ps.WriteU16(c.S2 + 44u, (ushort)0);
			ps.WriteU32(c.S2 + 40u, c.V0);
			ps.WriteU16(c.S2 + 48u, (ushort)0);
			ps.WriteU8(c.S2 + 25u, (byte)0);
			goto L9;
			L4:
			c.V0 = ps.ReadU16(c.S2 + 48u);
			// Unsigned subtraction wraps values below 5 high, so only +48 values 5..15 reach the
			// table; others go straight to the epilogue.
			c.V1 = c.V0 - 5u;
			c.V0 = (uint)(c.V1 < 11u ? 1 : 0);
			if (c.V0 == 0u)
			{
				c.V0 = c.V1 << 2;
			}
			else
			{
				c.V0 = c.V1 << 2;
				c.At = 2149318656u;
				c.At = c.At + c.V0;
				c.V0 = ps.ReadU32(c.At + 4812u);
				switch (c.V0)
				{
					case 2149413764u:
						{
							goto L5;
						}

					case 2149413792u:
						{
							goto L6;
						}

					case 2149414024u:
						{
							goto L8;
						}

					case 2149414040u:
						{
							goto L9;
						}

					case 2149415164u:
						{
							goto L10;
						}

					case 2149415208u:
						{
							goto L11;
						}

					case 2149415272u:
						{
							goto L12;
						}

					case 2149415520u:
						{
							goto L13;
						}

				}
				// A table entry not listed above runs through the dispatcher, and this method
				// returns right after.
				Dispatcher.Call(c, m, c.V0);
				return;
				L5:
				c.V0 = 9u;
				// The 9 is stored inside the block at SP+16, which is passed as A1, so it must be
				// written before the call.
				ps.WriteU32(c.SP + 40u, c.V0);
				c.A0 = c.S2;
				c.A1 = c.SP + 16u;
				c.RA = 2149413784u;
				func_801D5F48(c, m);
				goto L9;
				L6:
				c.V1 = ps.ReadU32(c.S2 + 160u);
				c.V1 = ps.ReadU16(c.V1 + 136u);
				c.V0 = 2u;
				if (c.V1 != c.V0)
				{
					c.V0 = 4u;
				}
				else
				{
					c.V0 = 4u;
					c.V0 = 512u;
					ps.WriteU16(c.S2 + 156u, (ushort)c.V0);
					goto L7;
				}
				if (c.V1 != c.V0)
				{
					c.V0 = 1u;
				}
				else
				{
					c.V0 = 1u;
					c.V0 = 4294966784u;
					ps.WriteU16(c.S2 + 156u, (ushort)c.V0);
					goto L7;
				}
				if (c.V1 == c.V0)
				{
					ps.WriteU16(c.S2 + 156u, (ushort)0);
				}
				L7:
				c.V0 = ps.ReadU8(c.S2 + 141u);
				if (c.V0 != 0u)
				{
					c.S0 = (uint)(short)ps.ReadU16(c.S2 + 30u);
					c.A0 = c.S0;
					c.RA = 2149413888u;
					SoTN_main.rsin(c, m);
					c.A0 = c.S0;
					// With rsin's 4096 as 1.0, a full sine gives -8 in +16 and a full cosine gives
					// 8 in +18. Once cut to 16 bits, the logical shift gives the same result as an
					// arithmetic one for this range.
					c.V0 = c.V0 << 3;
					c.V0 = 0u - c.V0;
					c.V0 = (uint)((int)c.V0 >> 12);
					ps.WriteU16(c.S2 + 16u, (ushort)c.V0);
					c.RA = 2149413912u;
					SoTN_main.rcos(c, m);
					c.V0 = c.V0 >> 9;
					ps.WriteU16(c.S2 + 18u, (ushort)c.V0);
					c.V0 = 2147745792u;
					// +64 and +66 take two halfwords from the table behind this global, at
					// 7686/7688 when +141 is set and at 7606/7608 otherwise.
					c.V0 = ps.ReadU32(c.V0 - 14588u);
					c.V0 = ps.ReadU16(c.V0 + 7686u);
					ps.WriteU16(c.S2 + 64u, (ushort)c.V0);
					c.V0 = 2147745792u;
					c.V0 = ps.ReadU32(c.V0 - 14588u);
					c.V0 = ps.ReadU16(c.V0 + 7688u);
					ps.WriteU16(c.S2 + 66u, (ushort)c.V0);
					goto L9;
				}
				ps.WriteU16(c.S2 + 16u, (ushort)0);
				ps.WriteU16(c.S2 + 18u, (ushort)0);
				c.V0 = 2147745792u;
				c.V0 = ps.ReadU32(c.V0 - 14588u);
				c.V0 = ps.ReadU16(c.V0 + 7606u);
				ps.WriteU16(c.S2 + 64u, (ushort)c.V0);
				c.V0 = 2147745792u;
				c.V0 = ps.ReadU32(c.V0 - 14588u);
				c.V0 = ps.ReadU16(c.V0 + 7608u);
				ps.WriteU16(c.S2 + 66u, (ushort)c.V0);
				goto L9;
				L8:
				c.V1 = ps.ReadU32(c.S2 + 160u);
				c.V0 = ps.ReadU16(c.S2 + 156u);
				ps.WriteU16(c.V1 + 156u, (ushort)c.V0);
			}
			L9:
			c.RA = ps.ReadU32(c.SP + 68u);
			c.S2 = ps.ReadU32(c.SP + 64u);
			c.S1 = ps.ReadU32(c.SP + 60u);
			c.S0 = ps.ReadU32(c.SP + 56u);
			c.SP = c.SP + 72u;
			return;
			// These blocks address the entity through S1, not S2, and leave through func_801D85A0
			// without the L9 epilogue, so S1 must already hold the entity base.
			L10:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 2704u;
			c.RA = 2149415180u;
			TE2_InitializeEntity(c, m);
			c.V1 = ps.ReadU16(c.S1 + 48u);
			c.V0 = 3u;
			ps.WriteU16(c.S1 + 86u, (ushort)c.V0);
			c.V0 = 6u;
			ps.WriteU8(c.S1 + 70u, (byte)c.V0);
			ps.WriteU8(c.S1 + 71u, (byte)c.V0);
			ps.WriteU16(c.S1 + 20u, (ushort)c.V1);
			L11:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 9676u;
			c.RA = 2149415224u;
			Dispatcher.Call(c, m, 2149343660u);
			c.V0 = c.V0 & 1u;
			if (c.V0 == 0u)
			{
				func_801D85A0(c, m);
				return;
			}
			c.RA = 2149415244u;
			TE2_GetSideToPlayer(c, m);
			c.V0 = c.V0 & 1u;
			c.V1 = ps.ReadU16(c.S1 + 44u);
			c.V0 = c.V0 ^ 1u;
			ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
			c.V1 = c.V1 + 1u;
			ps.WriteU16(c.S1 + 44u, (ushort)c.V1);
			func_801D85A0(c, m);
			return;
			L12:
			c.S4 = 2149056512u;
			c.S4 = c.S4 + 9692u;
			// Records are 10 bytes: slot index, linked-slot index, value for +158, low byte for
			// +48, offset added to +36. A zero slot index ends the list and is never spawned.
			c.V0 = (uint)(short)ps.ReadU16(c.S4);
			c.V1 = ps.ReadU16(c.S4);
			if (c.V0 == 0u)
			{
				c.S3 = c.S1;
			}
			else
			{
				c.S3 = c.S1;
				c.S2 = c.S4 + 8u;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V1 = c.V1 << 16;
					c.V1 = (uint)((int)c.V1 >> 16);
					// Slot address is S1 + index*188 (index*3, *16, minus index, *4). Index 2
					// gives S1+376; the index is sign-extended, so a negative one reaches slots
					// before S1.
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 4;
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 << 2;
					c.S0 = c.S1 + c.V0;
					c.A0 = 50u;
					c.A1 = c.S0;
					c.RA = 2149415344u;
					TE2_CreateEntityFromCurrentEntity(c, m);
					c.V0 = ps.ReadU16(c.S2 - 4u);
					ps.WriteU16(c.S0 + 158u, (ushort)c.V0);
					c.V1 = (uint)(short)ps.ReadU16(c.S2 - 6u);
					c.V0 = c.V1 << 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 4;
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 << 2;
					c.V0 = c.S1 + c.V0;
					ps.WriteU32(c.S0 + 160u, c.V0);
					c.V0 = ps.ReadU16(c.S2 - 2u);
					c.V0 = c.V0 + 256u;
					ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
					c.V0 = ps.ReadU16(c.S1 + 36u);
					c.V1 = ps.ReadU16(c.S2);
					c.S4 = c.S4 + 10u;
					// Each child's +96 points at the one spawned before it (the first at S1) and
					// +92 at S1; S1+96 then gets the last child, closing a chain back to S1.
					ps.WriteU32(c.S0 + 96u, c.S3);
					c.S3 = c.S0;
					ps.WriteU32(c.S3 + 92u, c.S1);
					c.V0 = c.V0 + c.V1;
					ps.WriteU16(c.S3 + 36u, (ushort)c.V0);
					c.V0 = (uint)(short)ps.ReadU16(c.S4);
					c.V1 = ps.ReadU16(c.S4);
					if (c.V0 == 0u)
					{
						break;
					}
					c.S2 = c.S2 + 10u;
				}
				c.S2 = c.S2 + 10u;
			}
			c.A0 = 53u;
			// This is slot 15 (15*188 = 2820); +2980, +2868, +2978 and +2856 are its +160, +48,
			// +158 and +36, with +160 pointing at slot 5 (S1+940).
			c.A1 = c.S1 + 2820u;
			ps.WriteU32(c.S1 + 96u, c.S3);
			ps.WriteU32(c.S1 + 92u, 0u);
			c.RA = 2149415476u;
			TE2_CreateEntityFromCurrentEntity(c, m);
			c.V1 = ps.ReadU16(c.S1 + 44u);
			c.V0 = c.S1 + 940u;
			ps.WriteU32(c.S1 + 2980u, c.V0);
			c.V0 = 20u;
			ps.WriteU16(c.S1 + 2868u, (ushort)c.V0);
			c.V0 = ps.ReadU16(c.S1 + 36u);
			ps.WriteU16(c.S1 + 2978u, (ushort)0);
			c.V1 = c.V1 + 1u;
			c.V0 = c.V0 + 3u;
			ps.WriteU16(c.S1 + 2856u, (ushort)c.V0);
			ps.WriteU16(c.S1 + 44u, (ushort)c.V1);
			L13:
			c.V0 = 3u;
			ps.WriteU8(c.S1 + 142u, (byte)c.V0);
			c.RA = 2149415532u;
			func_801D6124(c, m);
			c.A0 = 11u;
			c.RA = 2149415540u;
			func_801D60E4(c, m);
			func_801D85A0(c, m);
		}
#endif

		/// <summary>
		/// Step 0 initialises and then does step 1's work. Step 24 launches at a random speed and
		/// then calls TE2_ApproachTarget on +30 with 2048 and 32 every frame; there is no timer
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE2_EntityHammerWeapon(CpuContext c, IMemory m)
		{
			var ps = (PSMemory)m;
			c.SP = c.SP - 32u;
			ps.WriteU32(c.SP + 24u, c.S2);
			c.S2 = c.A0;
			ps.WriteU32(c.SP + 28u, c.RA);
			ps.WriteU32(c.SP + 20u, c.S1);
			ps.WriteU32(c.SP + 16u, c.S0);
			c.V1 = ps.ReadU16(c.S2 + 44u);
			c.A0 = 1u;
			if (c.V1 == c.A0)
			{
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u)
				{
					if (c.V1 != 0u)
					{
						goto L1;
					}
				}
				else
				{
					c.V0 = 24u;
					if (c.V1 != c.V0)
					{
						goto L1;
					}
					goto L0;
				}
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 2692u;
				c.RA = 2149414168u;
				TE2_InitializeEntity(c, m);
				c.V0 = ps.ReadU8(c.S2 + 25u);
				c.V1 = 10u;
				ps.WriteU8(c.S2 + 70u, (byte)c.V1);
				ps.WriteU8(c.S2 + 71u, (byte)c.V1);
				c.V0 = c.V0 | 4u;
				ps.WriteU8(c.S2 + 25u, (byte)c.V0);
			}
			c.V0 = ps.ReadU16(c.S2 + 156u);
			c.S0 = c.V0 << 16;
			c.S0 = (uint)((int)c.S0 >> 16);
			c.A0 = c.S0;
			ps.WriteU16(c.S2 + 30u, (ushort)c.V0);
			c.RA = 2149414220u;
			SoTN_main.rsin(c, m);
			c.A0 = c.S0;
			// sin*13 >> 10, so a full sine (4096) gives 52.
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 >> 10;
			ps.WriteU16(c.S2 + 16u, (ushort)c.V1);
			c.RA = 2149414252u;
			SoTN_main.rcos(c, m);
			// -(cos*52) >> 12, so a full cosine gives -52.
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = 0u - c.V1;
			c.V1 = (uint)((int)c.V1 >> 12);
			ps.WriteU16(c.S2 + 18u, (ushort)c.V1);
			goto L1;
			L0:
			c.V0 = ps.ReadU16(c.S2 + 46u);
			if (c.V0 != 0u)
			{
				if (c.V0 != c.A0)
				{
					goto L1;
				}
			}
			else
			{
				c.RA = 2149414328u;
				Random_te2(c, m);
				c.S1 = c.V0 & 31u;
				c.S1 = c.S1 + 16u;
				c.RA = 2149414340u;
				Random_te2(c, m);
				c.S0 = c.V0 << 1;
				c.S0 = c.S0 + c.V0;
				c.S0 = c.S0 << 1;
				c.S0 = c.S0 + 2304u;
				c.S0 = c.S0 << 16;
				c.S0 = (uint)((int)c.S0 >> 16);
				c.A0 = c.S0;
				c.RA = 2149414372u;
				SoTN_main.rcos(c, m);
				long s0 = (long)(int)c.S1 * (long)(int)c.V0;
				c.LO = (uint)s0;
				c.HI = (uint)(s0 >> 32);
				c.A0 = c.S0;
				c.V0 = c.LO;
				c.V1 = c.V0 >> 31;
				c.V0 = c.V0 + c.V1;
				c.V0 = (uint)((int)c.V0 >> 1);
				ps.WriteU32(c.S2 + 8u, c.V0);
				c.RA = 2149414404u;
				SoTN_main.rsin(c, m);
				long s1 = (long)(int)c.S1 * (long)(int)c.V0;
				c.LO = (uint)s1;
				c.HI = (uint)(s1 >> 32);
				c.A0 = ps.ReadU16(c.S2 + 46u);
				c.V0 = ps.ReadU32(c.S2 + 52u);
				c.V1 = 2147483648u;
				ps.WriteU16(c.S2 + 60u, (ushort)0);
				c.A0 = c.A0 + 1u;
				c.V0 = c.V0 | c.V1;
				ps.WriteU32(c.S2 + 52u, c.V0);
				ps.WriteU16(c.S2 + 46u, (ushort)c.A0);
				// LO still holds the sine product, so +12 gets speed*sin even though it is read
				// after the other stores.
				c.V0 = c.LO;
				ps.WriteU32(c.S2 + 12u, c.V0);
				goto L1;
			}
			c.RA = 2149414460u;
			func_801C610C(c, m);
			c.A0 = c.S2 + 30u;
			c.A1 = 2048u;
			c.V0 = ps.ReadU32(c.S2 + 12u);
			c.A2 = 32u;
			c.V0 = c.V0 + 8192u;
			ps.WriteU32(c.S2 + 12u, c.V0);
			c.RA = 2149414488u;
			TE2_ApproachTarget(c, m);
			L1:
			c.RA = ps.ReadU32(c.SP + 28u);
			c.S2 = ps.ReadU32(c.SP + 24u);
			c.S1 = ps.ReadU32(c.SP + 20u);
			c.S0 = ps.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}

		/// <summary>
		/// Takes the entity at +2980 of the one behind the global pointer and stores its +156 plus
		/// 768 in +2976; 512 becomes 1280.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D7674(CpuContext c, IMemory m)
		{
			var ps = (PSMemory)m;
			c.V1 = 2147942400u;
			c.V1 = ps.ReadU32(c.V1 - 15764u);
			c.V0 = ps.ReadU32(c.V1 + 2980u);
			c.V0 = ps.ReadU16(c.V0 + 156u);
			c.V0 = c.V0 + 768u;
			ps.WriteU16(c.V1 + 2976u, (ushort)c.V0);
		}

		/// <summary>
		/// Chooses the next step from a distance: the halfword at A0+2 minus a global, negated when
		/// +20 is nonzero. For example, 200 and 150 give 50, or -50 when negated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D769C(CpuContext c, IMemory m)
		{
			var ps = (PSMemory)m;
			c.V1 = 2147942400u;
			c.V1 = ps.ReadU32(c.V1 - 15764u);
			c.SP = c.SP - 32u;
			ps.WriteU32(c.SP + 24u, c.RA);
			ps.WriteU32(c.SP + 20u, c.S1);
			ps.WriteU32(c.SP + 16u, c.S0);
			c.V0 = ps.ReadU8(c.V1 + 142u);
			if (c.V0 != 0u)
			{
				c.V0 = ps.ReadU8(c.V1 + 142u);
				c.V0 = c.V0 - 1u;
				ps.WriteU8(c.V1 + 142u, (byte)c.V0);
			}
			c.V0 = (uint)(short)ps.ReadU16(c.A0 + 2u);
			c.A1 = 2147942400u;
			c.A1 = ps.ReadU32(c.A1 - 15764u);
			c.V1 = 2147942400u;
			c.V1 = (uint)(short)ps.ReadU16(c.V1 + 11914u);
			c.A0 = ps.ReadU16(c.A1 + 20u);
			if (c.A0 == 0u)
			{
				c.S1 = c.V0 - c.V1;
			}
			else
			{
				c.S1 = c.V0 - c.V1;
				c.S1 = 0u - c.S1;
			}
			// Below -16 the step becomes 10 at once.
			c.V0 = (uint)((int)c.S1 < -16 ? 1 : 0);
			if (c.V0 == 0u)
			{
				c.V0 = 1u;
			}
			else
			{
				c.V0 = 1u;
				c.A0 = 10u;
				c.RA = 2149414672u;
				func_801D60E4(c, m);
				goto L0;
			}
			c.V1 = ps.ReadU8(c.A1 + 132u);
			if (c.V1 != c.V0)
			{
				c.A0 = c.A1 + 2444u;
			}
			else
			{
				c.A0 = c.A1 + 2444u;
				c.A0 = c.A1 + 1880u;
			}
			c.V0 = 2147942400u;
			c.V0 = ps.ReadU32(c.V0 - 15764u);
			c.A1 = ps.ReadU16(c.V0 + 20u);
			c.RA = 2149414724u;
			func_801D601C(c, m);
			// A nonzero result from func_801D601C picks step 7 and skips the distance tests.
			if (c.V0 == 0u)
			{
				c.V0 = (uint)((int)c.S1 < 48 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.S1 < 48 ? 1 : 0);
				c.A0 = 7u;
				c.RA = 2149414740u;
				func_801D60E4(c, m);
				goto L0;
			}
			// Up to 128 the choice ends as 5; at 129 and above it is 8.
			if (c.V0 == 0u)
			{
				c.S0 = 5u;
			}
			else
			{
				c.S0 = 5u;
				c.S0 = 7u;
			}
			c.V0 = (uint)((int)c.S1 < 80 ? 1 : 0);
			if (c.V0 == 0u)
			{
				c.V0 = (uint)((int)c.S1 < 129 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.S1 < 129 ? 1 : 0);
				c.S0 = 5u;
			}
			if (c.V0 == 0u)
			{
				c.S0 = 8u;
			}
			c.V1 = 2147942400u;
			c.V1 = ps.ReadU32(c.V1 - 15764u);
			// When the countdown at +142 is zero and the distance is under 160, step 6 wins and
			// the countdown restarts at 3. Because the countdown drops at the top of each call,
			// step 6 comes at most every third call. +140 becomes 1, or 0 below 64.
			c.V0 = ps.ReadU8(c.V1 + 142u);
			if (c.V0 != 0u)
			{
				c.V0 = (uint)((int)c.S1 < 160 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.S1 < 160 ? 1 : 0);
				if (c.V0 == 0u)
				{
					c.V0 = 3u;
				}
				else
				{
					c.V0 = 3u;
					c.S0 = 6u;
					ps.WriteU8(c.V1 + 142u, (byte)c.V0);
					c.V1 = 2147942400u;
					c.V1 = ps.ReadU32(c.V1 - 15764u);
					c.V0 = 1u;
					ps.WriteU8(c.V1 + 140u, (byte)c.V0);
				}
				c.V0 = (uint)((int)c.S1 < 64 ? 1 : 0);
				if (c.V0 != 0u)
				{
					c.V0 = 2147942400u;
					c.V0 = ps.ReadU32(c.V0 - 15764u);
					ps.WriteU8(c.V0 + 140u, (byte)0);
				}
			}
			c.V0 = 2147942400u;
			c.V0 = ps.ReadU32(c.V0 - 15764u);
			c.V0 = ps.ReadU16(c.V0 + 44u);
			// func_801D60E4 runs only when the choice differs from the current step.
			if (c.S0 != c.V0)
			{
				c.A0 = c.S0;
				c.RA = 2149414912u;
				func_801D60E4(c, m);
			}
			c.A0 = 2147942400u;
			c.A0 = ps.ReadU32(c.A0 - 15764u);
			c.V1 = ps.ReadU16(c.A0 + 44u);
			c.V0 = 7u;
			// A switch from step 7 to 5 sets +176 to 1.
			if (c.V1 == c.V0)
			{
				c.V0 = 5u;
				if (c.S0 == c.V0)
				{
					c.V0 = 1u;
					ps.WriteU16(c.A0 + 176u, (ushort)c.V0);
				}
			}
			L0:
			c.RA = ps.ReadU32(c.SP + 24u);
			c.S1 = ps.ReadU32(c.SP + 20u);
			c.S0 = ps.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
	}
}
