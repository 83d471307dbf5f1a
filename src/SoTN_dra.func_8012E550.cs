using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
	public static partial class SoTN_dra
	{
#if false // Left out of the build (see README): needs func_8012CC30, which nothing defines
		/// <summary>
		/// Runs DecelerateX_dra with 8192, then picks the next step from the flag words at +12012
		/// and +12064 and the state word at +2324. Every path leaves through L_8012E78C, which
		/// restores RA and S0 to S2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_8012E550(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.SP = c.SP - 32u;
			a.WriteU32(c.SP + 20u, c.S1);
			c.S1 = 2147942400u;
			c.S1 = c.S1 + 12008;
			c.A0 = 8192u;
			a.WriteU32(c.SP + 28u, c.RA);
			a.WriteU32(c.SP + 24u, c.S2);
			a.WriteU32(c.SP + 16u, c.S0);
			// S0 (bit 16384) and S2 (the halfword at +13352) are sampled before DecelerateX_dra
			// and SetPlayerAnim run, so later branches test the values from entry.
			c.V0 = a.ReadU32(c.S1);
			c.S2 = 2147942400u;
			c.S2 = a.ReadU16(c.S2 + 13352);
			c.S0 = c.V0 & 16384u;
			c.RA = 2148722052u;
			// Function: DecelerateX_dra
			DecelerateX_dra(c, m);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 + 12012);
			c.V0 = c.V1 & 64u;
			if (c.V0 != 0u) {
				c.V0 = a.ReadU32(c.S1);
				c.V0 = c.V0 & 16384u;
				if (c.V0 == 0u) {
					c.A0 = 0u;
				}
				else {
					c.A0 = 0u;
					c.V1 = 0u;
					// Scans four 36-byte records from +11216 for bit 64. The first hit jumps to
					// the reset block; with no hit, func_8012CCE4 runs, as it does when bit 16384
					// is clear.
					while (true) {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.At = 2147942400u;
						c.At = c.At + c.V1;
						c.V0 = a.ReadU32(c.At + 11216);
						c.V0 = c.V0 & 64u;
						if (c.V0 != 0u) {
							c.A0 = c.A0 + 1u;
							goto L_8012E728;
						}
						c.A0 = c.A0 + 1u;
						c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
						if (c.V0 == 0u) {
							break;
						}
						c.V1 = c.V1 + 36u;
					}
					c.V1 = c.V1 + 36u;
				}
				c.RA = 2148722148u;
				// Function: func_8012CCE4
				func_8012CCE4(c, m);
				goto L_8012E78C;
			}
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 + 12064);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0u) {
				c.V0 = c.V1 & 128u;
			}
			else {
				c.V0 = c.V1 & 128u;
				c.RA = 2148722188u;
				// Function: func_8012CED4
				func_8012CED4(c, m);
				goto L_8012E78C;
			}
			if (c.V0 == 0u) {
				c.V0 = 3u;
			}
			else {
				c.V0 = 3u;
				c.V1 = 2148204544u;
				c.V1 = a.ReadU32(c.V1 + 2324);
				// With bit 128 set, only state 3 reaches the state table; any other value ends in
				// func_8012CC30 with A0 = 0.
				if (c.V1 == c.V0) {
					c.A0 = 1u;
					goto L_8012E7D8;
				}
				c.A0 = 1u;
				c.A0 = 0u;
				c.RA = 2148722232u;
				// Function: func_8012CC30
				func_8012CC30(c, m);
				goto L_8012E78C;
			}
			c.V1 = 2148204544u;
			c.V1 = a.ReadU32(c.V1 + 2324);
			c.A0 = 1u;
			// State table on the word at +2324. States 0 and 1 with S0 clear play anim 228 and
			// move to state 2. State 2 with S0 set plays 227 and returns to 0. States 2 and 3
			// otherwise call func_8012CA64 only while +13354 is negative. Other values do nothing.
			L_8012E7D8:
			if (c.V1 == c.A0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			}
			else {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u) {
					if (c.V1 != 0u) {
						goto L_8012E78C;
					}
				}
				else {
					c.V0 = 2u;
					if (c.V1 == c.V0) {
						c.V0 = 3u;
						goto L_8012E800;
					}
					c.V0 = 3u;
					if (c.V1 != c.V0) {
						goto L_8012E78C;
					}
					goto L_8012E7FC;
				}
				if (c.S0 == 0u) {
					c.A0 = 228u;
					c.RA = 2148722328u;
					// Function: SetPlayerAnim
					SetPlayerAnim(c, m);
					c.V0 = 2u;
					c.At = 2148204544u;
					a.WriteU32(c.At + 2324, c.V0);
					goto L_8012E93C;
				}
				c.V0 = 2147942400u;
				// State 0 with S0 set moves to state 1 only while the signed halfword at +13354 is
				// below zero.
				c.V0 = (uint)(short)a.ReadU16(c.V0 + 13354);
				if ((int)c.V0 >= 0) {
					goto L_8012E78C;
				}
				c.At = 2148204544u;
				a.WriteU32(c.At + 2324, c.A0);
				goto L_8012E78C;
			}
			if (c.S0 != 0u) {
				goto L_8012E78C;
			}
			c.A0 = 228u;
			c.RA = 2148722400u;
			// Function: SetPlayerAnim
			SetPlayerAnim(c, m);
			c.V0 = 2u;
			c.At = 2148204544u;
			a.WriteU32(c.At + 2324, c.V0);
			goto L_8012E78C;
			L_8012E800:
			if (c.S0 == 0u) {
				goto L_8012E7FC;
			}
			c.A0 = 227u;
			c.RA = 2148722436u;
			// Function: SetPlayerAnim
			SetPlayerAnim(c, m);
			c.At = 2148204544u;
			a.WriteU32(c.At + 2324, 0u);
			// +13352 becomes 1 only if it was zero on entry (S2); a nonzero entry value is kept.
			// The state 1 path skips this step.
			L_8012E93C:
			if (c.S2 != 0u) {
				c.V0 = 1u;
				goto L_8012E78C;
			}
			c.V0 = 1u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13352, (ushort)c.V0);
			goto L_8012E78C;
			// These writes follow func_8012CED4, so they replace anything that call stores at
			// +13352, +13354, +13280 or +13284.
			L_8012E728:
			c.V0 = 8u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 12046, (ushort)c.V0);
			c.RA = 2148722488u;
			// Function: func_8012CED4
			func_8012CED4(c, m);
			c.V0 = 4u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13352, (ushort)c.V0);
			c.V0 = 1u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13354, (ushort)c.V0);
			c.V0 = 131072u;
			c.At = 2147942400u;
			a.WriteU32(c.At + 13280, 0u);
			c.At = 2147942400u;
			a.WriteU32(c.At + 13284, c.V0);
			goto L_8012E78C;
			L_8012E7FC:
			c.V0 = 2147942400u;
			c.V0 = (uint)(short)a.ReadU16(c.V0 + 13354);
			if ((int)c.V0 < 0) {
				c.RA = 2148722568u;
				// Function: func_8012CA64
				func_8012CA64(c, m);
			}
			L_8012E78C:
			c.RA = a.ReadU32(c.SP + 28u);
			c.S2 = a.ReadU32(c.SP + 24u);
			c.S1 = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
#endif
#if false // Left out of the build (see README): needs func_8010FAF4_dra, which nothing defines
		/// <summary>
		/// Unless the halfword at +16318 is 34, CreateEntFactoryFromEntity_dra must succeed first;
		/// a zero result leaves everything untouched. Then six words are cleared, fourteen 188-byte
		/// slots are rebuilt and the movement counters are reset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_8012E7A4(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.SP = c.SP - 40u;
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 16318);
			c.V0 = 34u;
			a.WriteU32(c.SP + 36u, c.RA);
			a.WriteU32(c.SP + 32u, c.S4);
			a.WriteU32(c.SP + 28u, c.S3);
			a.WriteU32(c.SP + 24u, c.S2);
			a.WriteU32(c.SP + 20u, c.S1);
			if (c.V1 == c.V0) {
				a.WriteU32(c.SP + 16u, c.S0);
			}
			else {
				a.WriteU32(c.SP + 16u, c.S0);
				c.A0 = 2147942400u;
				c.A0 = a.ReadU32(c.A0 - 15432);
				c.A1 = 2293760u;
				c.A1 = c.A1 | 44u;
				c.A2 = 0u;
				c.RA = 2148722664u;
				// Function: CreateEntFactoryFromEntity_dra
				CreateEntFactoryFromEntity_dra(c, m);
				// Returning here skips every reset below, so +12166 is only incremented after a
				// nonzero result.
				if (c.V0 == 0u) {
					goto L_8012E9AC;
				}
				c.RA = 2148722680u;
				// Function: func_8010FAF4_dra
				func_8010FAF4_dra(c, m);
				c.V1 = 2147942400u;
				c.V1 = c.V1 + 12166;
				c.V0 = a.ReadU16(c.V1 + 0);
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.V1 + 0, (ushort)c.V0);
			}
			// Offsets 60, 48, 36, 24, 12 and 0 give six words zeroed; the loop stops once the
			// offset drops below zero.
			c.V0 = 60u;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.At = 2148204544u;
				c.At = c.At + c.V0;
				a.WriteU32(c.At + 2252, 0u);
				c.V0 = c.V0 - 12u;
				if ((int)c.V0 < 0) {
					break;
				}
				c.A0 = 1u;
			}
			c.A0 = 1u;
			c.A1 = 4u;
			c.S0 = 2147942400u;
			c.S0 = c.S0 + 13358;
			c.S3 = c.S0 + 3862u;
			c.S2 = 0u;
			c.S4 = 59u;
			// +13358 and +13356 are copied out before +13356 is overwritten with 15 below; copying
			// later would save the new value.
			c.V0 = a.ReadU16(c.S0 + 0);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 13356);
			c.At = 2148794368u;
			a.WriteU16(c.At - 26900, (ushort)c.V0);
			c.At = 2148794368u;
			a.WriteU16(c.At - 26912, (ushort)c.V1);
			c.S1 = c.S0 + 3910u;
			c.RA = 2148722792u;
			// Function: func_8010E168
			func_8010E168(c, m);
			// Slots start at +16468 and lie 188 bytes apart. Each gets DestroyEntity_dra first and
			// only then a write to its field at +38 (56, 55, 57, 58 here).
			c.A0 = c.S0 + 3110u;
			c.RA = 2148722800u;
			// Function: DestroyEntity_dra
			DestroyEntity_dra(c, m);
			c.V0 = 56u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 16506, (ushort)c.V0);
			c.A0 = c.S0 + 3298u;
			c.RA = 2148722820u;
			// Function: DestroyEntity_dra
			DestroyEntity_dra(c, m);
			c.V0 = 55u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 16694, (ushort)c.V0);
			c.A0 = c.S0 + 3486u;
			c.RA = 2148722840u;
			// Function: DestroyEntity_dra
			DestroyEntity_dra(c, m);
			c.V0 = 57u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 16882, (ushort)c.V0);
			c.A0 = c.S0 + 3674u;
			c.RA = 2148722860u;
			// Function: DestroyEntity_dra
			DestroyEntity_dra(c, m);
			c.V0 = 58u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 17070, (ushort)c.V0);
			// Nine more slots from +17220: +48 gets the index 0 to 8 and +38 gets 59. Slot +18912,
			// right after these nine, gets 60.
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.A0 = c.S3;
				c.RA = 2148722880u;
				// Function: DestroyEntity_dra
				DestroyEntity_dra(c, m);
				a.WriteU16(c.S1 + 0, (ushort)c.S2);
				c.S2 = c.S2 + 1u;
				a.WriteU16(c.S1 - 10, (ushort)c.S4);
				c.S1 = c.S1 + 188u;
				c.V0 = (uint)((int)c.S2 < 9 ? 1 : 0);
				if (c.V0 == 0u) {
					break;
				}
				c.S3 = c.S3 + 188u;
			}
			c.S3 = c.S3 + 188u;
			c.A0 = 2147942400u;
			c.A0 = c.A0 + 18912;
			c.RA = 2148722924u;
			// Function: DestroyEntity_dra
			DestroyEntity_dra(c, m);
			c.V0 = 60u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 18950, (ushort)c.V0);
			c.RA = 2148722944u;
			// Function: func_8012CED4
			func_8012CED4(c, m);
			c.V0 = 4u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13352, (ushort)c.V0);
			c.At = 2147942400u;
			a.WriteU16(c.At + 13354, (ushort)c.V0);
			c.V0 = 8u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13318, (ushort)c.V0);
			c.V0 = 2048u;
			c.At = 2148794368u;
			a.WriteU32(c.At - 31696, c.V0);
			c.V0 = 126u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13362, (ushort)c.V0);
			c.V0 = 15u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13356, (ushort)c.V0);
			// +13308 gets this halfword minus 2. For 0 or 1 the 16-bit store wraps to 65534 or
			// 65535.
			c.V0 = 2148073472u;
			c.V0 = a.ReadU16(c.V0 + 29704);
			c.V1 = 33037u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13302, (ushort)0);
			c.At = 2147942400u;
			a.WriteU16(c.At + 12136, (ushort)0);
			c.At = 2147942400u;
			a.WriteU16(c.At + 12134, (ushort)0);
			c.At = 2147942400u;
			a.WriteU16(c.At + 12132, (ushort)0);
			c.At = 2148794368u;
			a.WriteU32(c.At - 31700, 0u);
			c.At = 2147942400u;
			a.WriteU32(c.At + 13280, 0u);
			c.At = 2147942400u;
			a.WriteU32(c.At + 13284, 0u);
			c.At = 2147942400u;
			a.WriteU16(c.At + 13294, (ushort)c.V1);
			c.V0 = c.V0 - 2u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13308, (ushort)c.V0);
			L_8012E9AC:
			c.RA = a.ReadU32(c.SP + 36u);
			c.S4 = a.ReadU32(c.SP + 32u);
			c.S3 = a.ReadU32(c.SP + 28u);
			c.S2 = a.ReadU32(c.SP + 24u);
			c.S1 = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 40u;
		}
#endif
#if false // Left out of the build (see README): needs func_8011203C, which nothing defines
		/// <summary>
		/// Raises four halfwords by one toward their limits, sets +13354 to 4 and clears +13284.
		/// The branch at the end can overwrite +13284, +13294 and +13318.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_8012E9C0(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.SP = c.SP - 32u;
			c.V0 = 33037u;
			c.T0 = 0u;
			c.A3 = 2148204544u;
			c.A3 = c.A3 - 12592;
			c.A2 = 2148204544u;
			c.A2 = c.A2 - 12656;
			c.A1 = 0u;
			a.WriteU32(c.SP + 24u, c.RA);
			c.At = 2147942400u;
			a.WriteU16(c.At + 13294, (ushort)c.V0);
			// Entry i is the halfword at A3+2 (stride 4) and its limit is the halfword at A2
			// (stride 2). Both compare signed; an entry at or above its limit is left alone.
			// Example: value 3, limit 5 gives 4.
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.At = 2148204544u;
				c.At = c.At + c.A1;
				c.V0 = (uint)(short)a.ReadU16(c.At - 12590);
				c.V1 = (uint)(short)a.ReadU16(c.A2 + 0);
				c.A0 = c.V0;
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 == 0u) {
					c.A2 = c.A2 + 2u;
				}
				else {
					c.A2 = c.A2 + 2u;
					c.V0 = c.A0 + 1u;
					a.WriteU16(c.A3 + 2, (ushort)c.V0);
				}
				c.A3 = c.A3 + 4u;
				c.T0 = c.T0 + 1u;
				c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
				if (c.V0 == 0u) {
					break;
				}
				c.A1 = c.A1 + 4u;
			}
			c.A1 = c.A1 + 4u;
			c.A0 = 1u;
			c.A1 = 4u;
			c.RA = 2148723252u;
			// Function: func_8010E168
			func_8010E168(c, m);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 16318);
			c.V0 = 4u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13354, (ushort)c.V0);
			c.V0 = 34u;
			c.At = 2147942400u;
			a.WriteU32(c.At + 13284, 0u);
			// With +16318 at 34, the factory is made only when func_8011203C returns nonzero. The
			// settings at L_8012EAD0 then apply whatever the factory call returns.
			if (c.V1 != c.V0) {
				c.V0 = 3u;
			}
			else {
				c.V0 = 3u;
				c.RA = 2148723300u;
				// Function: func_8011203C
				func_8011203C(c, m);
				if (c.V0 == 0u) {
					c.A1 = 1769472u;
					goto L_8012EAD4;
				}
				c.A1 = 1769472u;
				c.A0 = 2147942400u;
				c.A0 = a.ReadU32(c.A0 - 15432);
				c.A1 = c.A1 | 44u;
				c.A2 = 0u;
				c.RA = 2148723328u;
				// Function: CreateEntFactoryFromEntity_dra
				CreateEntFactoryFromEntity_dra(c, m);
				c.V0 = 4294836224u;
				goto L_8012EAD0;
			}
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 12166);
			// Otherwise the settings apply only while the halfword at +12166 equals 3.
			if (c.V1 != c.V0) {
				c.V0 = 4294836224u;
				goto L_8012EAD4;
			}
			c.V0 = 4294836224u;
			L_8012EAD0:
			c.V0 = c.V0 | 32768u;
			c.V1 = 260u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13294, (ushort)c.V1);
			c.V1 = 5u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 13318, (ushort)c.V1);
			c.At = 2147942400u;
			a.WriteU32(c.At + 13284, c.V0);
			L_8012EAD4:
			c.RA = a.ReadU32(c.SP + 24u);
			c.SP = c.SP + 32u;
		}
#endif
#if false // Left out of the build (see README): needs func_80111CC0_dra, which nothing defines
		/// <summary>
		/// Decelerates both axes by 8192, then runs one step of the state in the halfword at
		/// +13318. State 0 lowers four counters, states 1 and 2 act only when +12166 is 3, and
		/// other values do nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PlayerStepUnmorphWolf(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.SP = c.SP - 32u;
			c.A0 = 8192u;
			a.WriteU32(c.SP + 28u, c.RA);
			a.WriteU32(c.SP + 24u, c.S0);
			c.RA = 2148723428u;
			// Function: DecelerateX_dra
			DecelerateX_dra(c, m);
			c.S0 = 2147942400u;
			c.S0 = c.S0 + 12064;
			c.V0 = a.ReadU32(c.S0 + 0);
			c.V0 = c.V0 & 3u;
			// If either low bit of +12064 is set, +13284 is zeroed before DecelerateY_dra runs.
			if (c.V0 != 0u) {
				c.At = 2147942400u;
				a.WriteU32(c.At + 13284, 0u);
			}
			c.A0 = 8192u;
			c.RA = 2148723472u;
			// Function: DecelerateY_dra
			DecelerateY_dra(c, m);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 13318);
			c.V0 = 1u;
			if (c.V1 == c.V0) {
				c.T1 = 0u;
			}
			else {
				c.T1 = 0u;
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u) {
					if (c.V1 != 0u) {
						goto L_8012EC28;
					}
				}
				else {
					c.V0 = 2u;
					if (c.V1 == c.V0) {
						c.V0 = 3u;
						goto L_8012EC1C;
					}
					c.V0 = 3u;
					goto L_8012EC28;
				}
				c.T0 = 0u;
				c.A3 = 2148204544u;
				c.A3 = c.A3 - 12608;
				c.A2 = 2148204544u;
				c.A2 = c.A2 - 12664;
				c.A1 = 0u;
				// Each entry above its limit drops by one, and T1 counts entries already at or
				// below their limit. Example: value 5, limit 3 gives 4, not counted.
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.At = 2148204544u;
					c.At = c.At + c.A1;
					c.V1 = (uint)(short)a.ReadU16(c.At - 12606);
					c.V0 = (uint)(short)a.ReadU16(c.A2 + 0);
					c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
					if (c.V0 == 0u) {
						c.A0 = c.V1;
					}
					else {
						c.A0 = c.V1;
						c.V0 = c.A0 - 1u;
						a.WriteU16(c.A3 + 2, (ushort)c.V0);
						goto L_8012EB90;
					}
					c.T1 = c.T1 + 1u;
					L_8012EB90:
					c.A3 = c.A3 + 4u;
					c.A2 = c.A2 + 2u;
					c.T0 = c.T0 + 1u;
					c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
					if (c.V0 == 0u) {
						break;
					}
					c.A1 = c.A1 + 4u;
				}
				c.A1 = c.A1 + 4u;
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 + 12064);
				c.V1 = 3u;
				c.V0 = c.V0 & 3u;
				// With both low bits set, +12168 is marked and both speed words are cleared.
				if (c.V0 != c.V1) {
					c.V0 = 4u;
				}
				else {
					c.V0 = 4u;
					c.V0 = 1u;
					c.At = 2147942400u;
					a.WriteU16(c.At + 12168, (ushort)c.V0);
					c.At = 2147942400u;
					a.WriteU32(c.At + 13284, 0u);
					c.At = 2147942400u;
					a.WriteU32(c.At + 13280, 0u);
					c.V0 = 4u;
				}
				// The state leaves 0 only when all four entries are settled (T1 == 4).
				if (c.T1 != c.V0) {
					c.S0 = 1u;
				}
				else {
					c.S0 = 1u;
					c.At = 2147942400u;
					a.WriteU16(c.At + 13356, (ushort)c.S0);
					c.At = 2147942400u;
					a.WriteU16(c.At + 13362, (ushort)0);
					c.At = 2147942400u;
					a.WriteU16(c.At + 13302, (ushort)0);
					c.At = 2147942400u;
					a.WriteU8(c.At + 13297, (byte)0);
					c.A0 = 202u;
					c.RA = 2148723736u;
					// Function: SetPlayerAnim
					SetPlayerAnim(c, m);
					// +12168 is read after SetPlayerAnim, so a mark set on an earlier call also
					// counts. Nonzero gives state 2 with 199; zero gives state 1 with 95.
					c.V0 = 2147942400u;
					c.V0 = a.ReadU16(c.V0 + 12168);
					c.At = 2147942400u;
					a.WriteU16(c.At + 12166, (ushort)c.S0);
					if (c.V0 == 0u) {
						c.V0 = 2u;
					}
					else {
						c.V0 = 2u;
						c.At = 2147942400u;
						a.WriteU16(c.At + 13318, (ushort)c.V0);
						c.V0 = 199u;
						c.At = 2148204544u;
						a.WriteU16(c.At - 602, (ushort)c.V0);
						goto L_8012EC28;
					}
					c.V0 = 95u;
					c.At = 2147942400u;
					a.WriteU16(c.At + 13318, (ushort)c.S0);
					c.At = 2148204544u;
					a.WriteU16(c.At - 602, (ushort)c.V0);
					goto L_8012EC28;
				}
				goto L_8012EC28;
			}
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 12166);
			c.V0 = 3u;
			if (c.V1 != c.V0) {
				goto L_8012EC28;
			}
			c.A0 = 0u;
			c.RA = 2148723844u;
			// Function: func_8010E83C
			func_8010E83C(c, m);
			// S0 still holds the address of +12064 from the top; it is callee-saved, so the call
			// in between keeps it.
			c.V0 = a.ReadU32(c.S0 + 0);
			c.V0 = c.V0 & 32768u;
			if (c.V0 != 0u) {
				c.V0 = 33024u;
			}
			else {
				c.V0 = 33024u;
				c.V0 = 4294901760u;
				c.At = 2147942400u;
				a.WriteU32(c.At + 13284, c.V0);
				c.V0 = 33024u;
			}
			c.At = 2147942400u;
			a.WriteU16(c.At + 13294, (ushort)c.V0);
			c.V0 = 24u;
			c.At = 2147942400u;
			a.WriteU32(c.At + 12096, c.V0);
			c.V0 = 2147942400u;
			c.V0 = a.ReadU16(c.V0 + 12132);
			c.V1 = 2148073472u;
			c.V1 = a.ReadU16(c.V1 + 29704);
			c.V0 = c.V0 | 256u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 12132, (ushort)c.V0);
			c.At = 2147942400u;
			a.WriteU16(c.At + 13308, (ushort)c.V1);
			c.RA = 2148723944u;
			// Function: func_80111CC0_dra
			func_80111CC0_dra(c, m);
			goto L_8012EC28;
			L_8012EC1C:
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 12166);
			if (c.V1 == c.V0) {
				c.V0 = 2148073472u;
				c.V0 = a.ReadU16(c.V0 + 29704);
				c.At = 2147942400u;
				a.WriteU16(c.At + 13308, (ushort)c.V0);
				c.RA = 2148723996u;
				// Function: CheckPlayerStuck
				CheckPlayerStuck(c, m);
			}
			L_8012EC28:
			c.RA = a.ReadU32(c.SP + 28u);
			c.S0 = a.ReadU32(c.SP + 24u);
			c.SP = c.SP + 32u;
		}
#endif
#if false // Left out of the build (see README): needs func_8012CCE4, which nothing defines
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_8012ED30(CpuContext c, IMemory m) {
			var a = (PSMemory)m;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 + 12012);
			c.SP = c.SP - 24u;
			a.WriteU32(c.SP + 20u, c.RA);
			c.V0 = c.V0 & 64u;
			if (c.V0 == 0u) {
				a.WriteU32(c.SP + 16u, c.S0);
			}
			else {
				a.WriteU32(c.SP + 16u, c.S0);
				c.RA = 2148724052u;
				// Function: func_8012CCE4
				func_8012CCE4(c, m);
				c.V0 = 16u;
				c.At = 2148794368u;
				a.WriteU32(c.At - 31680, c.V0);
				goto L_8012EDD4;
			}
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 + 12064);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0u) {
				c.RA = 2148724104u;
				// Function: func_8012CA64
				func_8012CA64(c, m);
			}
			else {
				c.A0 = 6u;
				c.RA = 2148724120u;
				// Function: IsRelicActive
				IsRelicActive(c, m);
				// All three must hold: IsRelicActive(6) nonzero, bit 16 of +12008, and a nonzero
				// word at 29772. Otherwise only func_8012CED4 runs.
				if (c.V0 != 0u) {
					c.V0 = 2147942400u;
					c.V0 = a.ReadU32(c.V0 + 12008);
					c.V0 = c.V0 & 16u;
					if (c.V0 != 0u) {
						c.S0 = 2148073472u;
						c.S0 = c.S0 + 29772;
						c.V0 = a.ReadU32(c.S0 + 0);
						if (c.V0 != 0u) {
							goto L_8012EDA8;
						}
					}
				}
				c.RA = 2148724184u;
				// Function: func_8012CED4
				func_8012CED4(c, m);
				goto L_8012EDD4;
				L_8012EDA8:
				c.A0 = 32768u;
				c.RA = 2148724200u;
				// Function: SetSpeedX_dra
				SetSpeedX_dra(c, m);
				// The word is read again after SetSpeedX_dra. Below 13 (signed) clears +13284;
				// otherwise it gets -32768.
				c.V0 = a.ReadU32(c.S0 + 0);
				c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
				if (c.V0 != 0u) {
					c.V0 = 4294934528u;
				}
				else {
					c.V0 = 4294934528u;
					c.At = 2147942400u;
					a.WriteU32(c.At + 13284, c.V0);
					goto L_8012EE10;
				}
				c.At = 2147942400u;
				a.WriteU32(c.At + 13284, 0u);
				L_8012EE10:
				c.V1 = 2147942400u;
				c.V1 = c.V1 + 12008;
				c.V0 = a.ReadU32(c.V1 + 0);
				c.V0 = c.V0 & 8192u;
				if (c.V0 == 0u) {
					c.V0 = 32768u;
				}
				else {
					c.V0 = 32768u;
					c.At = 2147942400u;
					a.WriteU16(c.At + 13292, (ushort)0);
					c.At = 2147942400u;
					a.WriteU32(c.At + 13280, c.V0);
				}
				// Both bits are tested in turn, so with 8192 and 32768 both set the second block
				// wins: +13292 = 1 and +13280 = -32768.
				c.V0 = a.ReadU32(c.V1 + 0);
				c.V0 = c.V0 & 32768u;
				if (c.V0 == 0u) {
					c.V0 = 1u;
				}
				else {
					c.V0 = 1u;
					c.At = 2147942400u;
					a.WriteU16(c.At + 13292, (ushort)c.V0);
					c.V0 = 4294934528u;
					c.At = 2147942400u;
					a.WriteU32(c.At + 13280, c.V0);
				}
				c.V0 = a.ReadU32(c.V1 + 0);
				// 45056 is 32768 | 8192 | 4096. With none of these set, DecelerateX_dra(1024) runs
				// and +13284 is forced to 32768, replacing the value set above.
				c.V0 = c.V0 & 45056u;
				if (c.V0 == 0u) {
					c.A0 = 1024u;
					c.RA = 2148724356u;
					// Function: DecelerateX_dra
					DecelerateX_dra(c, m);
					c.V0 = 32768u;
					c.At = 2147942400u;
					a.WriteU32(c.At + 13284, c.V0);
				}
				// Moves the word at -31696 by 8 toward 2112 when +13284 <= 0, or toward 1824 when
				// it is positive. From 2048 it climbs 2056, 2064, … and stops at 2112 after eight
				// calls. With a positive +13284 it falls from 2048 to 1824 in 28 calls.
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 + 13284);
				if ((int)c.V0 <= 0) {
					c.V1 = 2148794368u;
					c.V1 = a.ReadU32(c.V1 - 31696);
					c.V0 = (uint)((int)c.V1 < 2113 ? 1 : 0);
					if (c.V0 != 0u) {
						c.V0 = c.V1 - 8u;
					}
					else {
						c.V0 = c.V1 - 8u;
						c.At = 2148794368u;
						a.WriteU32(c.At - 31696, c.V0);
						c.V1 = 2148794368u;
						c.V1 = a.ReadU32(c.V1 - 31696);
					}
					c.V0 = (uint)((int)c.V1 < 2112 ? 1 : 0);
				}
				else {
					c.V1 = 2148794368u;
					c.V1 = a.ReadU32(c.V1 - 31696);
					c.V0 = (uint)((int)c.V1 < 1825 ? 1 : 0);
					if (c.V0 != 0u) {
						c.V0 = (uint)((int)c.V1 < 1824 ? 1 : 0);
					}
					else {
						c.V0 = (uint)((int)c.V1 < 1824 ? 1 : 0);
						c.V0 = c.V1 - 8u;
						c.At = 2148794368u;
						a.WriteU32(c.At - 31696, c.V0);
						c.V1 = 2148794368u;
						c.V1 = a.ReadU32(c.V1 - 31696);
						c.V0 = (uint)((int)c.V1 < 1824 ? 1 : 0);
					}
				}
				if (c.V0 == 0u) {
					c.V0 = c.V1 + 8u;
				}
				else {
					c.V0 = c.V1 + 8u;
					c.At = 2148794368u;
					a.WriteU32(c.At - 31696, c.V0);
				}
			}
			L_8012EDD4:
			c.RA = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}
#endif
	}
}
