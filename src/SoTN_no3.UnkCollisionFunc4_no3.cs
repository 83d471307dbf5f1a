/*
 * Entity routines that run on a shared CpuContext register file and PSMemory. Each method carves a
 * stack frame from c.SP, saves the callee-saved registers it uses, takes its arguments in A0–A2,
 * and restores the registers and SP before returning; any result is left in V0.
 * UnkCollisionFunc4_no3 moves an entity, then probes terrain through a function pointer read from
 * a fixed global slot, and turns the velocity words of an object found through a fixed global
 * pointer. The two entity update routines treat the halfword at +44 as a step: step 0 runs
 * one-time setup through InitializeEntity_no3, and later steps advance the entity and destroy it
 * when a count or check ends. MakeEntityFromId_no3 fills a destination entity from an id table and
 * a source entity, and MakeExplosions_no3 spawns up to six entities that share two random
 * parameters.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
	public static partial class SoTN_no3 {
		/// <summary>
		/// Takes a direction in the low two bits of A0 and calls MoveEntity_no3. It then probes
		/// beside the globally pointed object on the side that direction selects. It returns in V0
		/// the low byte of: new direction (0–3) + turn code + flag terms. The turn code S2 is 0
		/// when nothing turns, 128 when the first probe misses, and 64 when both probes hit and the
		/// tested bit is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc4_no3(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;

			// The probe writes its result block from SP+16 up to SP+48, below the registers saved
			// at SP+56..80.
			c.SP = c.SP - 88u;
			mem.WriteU32(c.SP + 56u, c.S0);
			// A0 is held in callee-saved S0 because the calls below may overwrite argument
			// registers.
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 80u, c.RA);
			mem.WriteU32(c.SP + 76u, c.S5);
			mem.WriteU32(c.SP + 72u, c.S4);
			mem.WriteU32(c.SP + 68u, c.S3);
			mem.WriteU32(c.SP + 64u, c.S2);
			mem.WriteU32(c.SP + 60u, c.S1);
			c.RA = 0x801C93D4u;
			MoveEntity_no3(c, m);
			c.S2 = 0u;
			c.S4 = 0u;
			c.S5 = 0u;
			// Direction 0 moves the halfword at +6 by +3 and direction 1 by -3. Direction 2 moves
			// the halfword at +2 by +3 and direction 3 by -3.
			c.S0 = c.S0 & 3;
			c.V1 = c.S0 & 255;
			c.V0 = 1u;
			if (c.V1 == c.V0) {
				c.S1 = 0u;
			} else {
				c.S1 = 0u;
				c.V0 = (uint)((int)c.V1 < 2? 1 : 0);
				if (c.V0 != 0u) {
					if (c.V1 == 0u) {
						c.A2 = c.SP + 16u;
						goto _L0;
					}
					c.A2 = c.SP + 16u;
					c.V0 = c.S1 & 32768u;
					goto _L12;
				}
				c.V0 = 2u;
				if (c.V1 == c.V0) {
					c.V0 = 3u;
					goto _L5;
				}
				c.V0 = 3u;
				if (c.V1 == c.V0) {
					c.A2 = c.SP + 16u;
					goto _L6;
				}
				c.A2 = c.SP + 16u;
				c.V0 = c.S1 & 32768u;
				goto _L12;
// Direction 0: the moved +6 is stored back. The probe gets A0 = the signed halfword at +2, A1 =
// the new +6, A2 = the result block, and A3 = 0.
_L0:
				c.A3 = 0u;
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 - 15432u);
				c.S3 = 2147745792u;
				c.S3 = c.S3 - 14404u;
				c.A1 = mem.ReadU16(c.V0 + 6u);
				c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
				c.A1 = c.A1 + 3u;
				mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
				// Shifting left 16 and then arithmetically right 16 sign-extends the low halfword;
				// for example, 0xFFFF becomes -1.
				c.A1 = c.A1 << 16;
				c.V0 = mem.ReadU32(c.S3);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 0x801C9464u;
				Dispatcher.Call(c, m, c.V0);
				// A zero first word in the result block means the probe found nothing.
				c.V0 = mem.ReadU32(c.SP + 16u);
				if (c.V0 == 0u) {
					c.A2 = c.SP + 16u;
				} else {
					c.A2 = c.SP + 16u;
					c.A3 = 0u;
					c.V0 = 2147942400u;
					c.V0 = mem.ReadU32(c.V0 - 15432u);
					// S1 keeps the low halfword of the first result; its bits 0x8000, 0x1000,
					// 0x2000, 0x0800 and 0x4000 feed the return value at _L12.
					c.S1 = mem.ReadU16(c.SP + 16u);
					c.V1 = mem.ReadU16(c.SP + 40u);
					c.A1 = mem.ReadU16(c.V0 + 6u);
					c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
					// +6 is moved by the distance the probe reported at SP+40, and the second
					// probe looks 4 less than that new value.
					c.A1 = c.A1 + c.V1;
					mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
					c.A1 = c.A1 - 4u;
					c.A1 = c.A1 << 16;
					c.V0 = mem.ReadU32(c.S3);
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 0x801C94B0u;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = mem.ReadU32(c.SP + 16u);
					// The velocity turns only if bit value 2 of the second result is set.
					// Otherwise S0 keeps direction 0 and S2 stays 0.
					c.V0 = c.V0 & 2;
					if (c.V0 == 0u) {
						c.V0 = c.S1 & 32768u;
						goto _L12;
					}
					c.V0 = c.S1 & 32768u;
					c.V1 = 2147942400u;
					c.V1 = mem.ReadU32(c.V1 - 15432u);
					c.V0 = mem.ReadU32(c.V1 + 8u);
					// Both arms store minus the magnitude of the +8 word into +12. For example, +8
					// = 5 gives +12 = -5 and S0 = 2, while +8 = -5 also gives +12 = -5 but S0 = 3.
					if ((int)c.V0 <= 0) {
						c.S2 = 64u;
					} else {
						c.S2 = 64u;
						c.S0 = 2u;
						goto _L4;
					}
					c.S0 = 3u;
					c.V0 = 0u - c.V0;
					mem.WriteU32(c.V1 + 8u, c.V0);
					goto _L3;
				}
				// First probe missed: the step is undone by subtracting the +8 word from the +0
				// word, and S2 becomes 128. At _L1, +12 receives the magnitude of +8, with S0 = 3
				// when +8 was positive and 2 otherwise.
				c.A0 = 2147942400u;
				c.A0 = mem.ReadU32(c.A0 - 15432u);
				c.S2 = 128u;
				c.V0 = mem.ReadU32(c.A0 + 0u);
				c.V1 = mem.ReadU32(c.A0 + 8u);
				c.A1 = mem.ReadU32(c.A0 + 8u);
				c.V0 = c.V0 - c.V1;
				if ((int)c.A1 <= 0) {
					mem.WriteU32(c.A0 + 0u, c.V0);
				} else {
					mem.WriteU32(c.A0 + 0u, c.V0);
					c.S0 = 3u;
					goto _L1;
				}
				c.S0 = 2u;
				c.V0 = 0u - c.A1;
				mem.WriteU32(c.A0 + 8u, c.V0);
				goto _L1;
			}
			// Direction 1 mirrors direction 0: +6 moves by -3, and the second probe uses the SP+48
			// distance plus 4. The velocity moved into +12 gets the opposite sign to direction
			// 0's.
			c.A2 = c.SP + 16u;
			c.A3 = 0u;
			c.V0 = 2147942400u;
			c.V0 = mem.ReadU32(c.V0 - 15432u);
			c.S3 = 2147745792u;
			c.S3 = c.S3 - 14404u;
			c.A1 = mem.ReadU16(c.V0 + 6u);
			c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
			c.A1 = c.A1 - 3u;
			mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
			c.A1 = c.A1 << 16;
			c.V0 = mem.ReadU32(c.S3);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x801C9570u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16u);
			if (c.V0 == 0u) {
				c.A2 = c.SP + 16u;
				goto _L2;
			}
			c.A2 = c.SP + 16u;
			c.A3 = 0u;
			c.V0 = 2147942400u;
			c.V0 = mem.ReadU32(c.V0 - 15432u);
			c.S1 = mem.ReadU16(c.SP + 16u);
			c.V1 = mem.ReadU16(c.SP + 48u);
			c.A1 = mem.ReadU16(c.V0 + 6u);
			c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
			c.A1 = c.A1 + c.V1;
			mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
			c.A1 = c.A1 + 4u;
			c.A1 = c.A1 << 16;
			c.V0 = mem.ReadU32(c.S3);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x801C95BCu;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16u);
			c.V0 = c.V0 & 2;
			if (c.V0 == 0u) {
				c.V0 = c.S1 & 32768u;
				goto _L12;
			}
			c.V0 = c.S1 & 32768u;
			c.V1 = 2147942400u;
			c.V1 = mem.ReadU32(c.V1 - 15432u);
			c.V0 = mem.ReadU32(c.V1 + 8u);
			if ((int)c.V0 <= 0) {
				c.S2 = 64u;
			} else {
				c.S2 = 64u;
				c.S0 = 2u;
				goto _L1;
			}
			c.S0 = 3u;
			c.V0 = 0u - c.V0;
			mem.WriteU32(c.V1 + 8u, c.V0);
// Shared tail: the +8 word is cleared and its old value is moved into +12.
_L1:
			c.V0 = 2147942400u;
			c.V0 = mem.ReadU32(c.V0 - 15432u);
			c.V1 = mem.ReadU32(c.V0 + 8u);
			mem.WriteU32(c.V0 + 8u, 0u);
			mem.WriteU32(c.V0 + 12u, c.V1);
			goto _L11;
// Direction 1 miss: the same undo of +0 as direction 0, but _L3/_L4 store minus the magnitude into
// +12.
_L2:
			c.A0 = 2147942400u;
			c.A0 = mem.ReadU32(c.A0 - 15432u);
			c.S2 = 128u;
			c.V0 = mem.ReadU32(c.A0 + 0u);
			c.V1 = mem.ReadU32(c.A0 + 8u);
			c.A1 = mem.ReadU32(c.A0 + 8u);
			c.V0 = c.V0 - c.V1;
			if ((int)c.A1 <= 0) {
				mem.WriteU32(c.A0 + 0u, c.V0);
			} else {
				mem.WriteU32(c.A0 + 0u, c.V0);
				c.S0 = 3u;
				goto _L3;
			}
			c.S0 = 2u;
			c.V0 = 0u - c.A1;
			mem.WriteU32(c.A0 + 8u, c.V0);
_L3:
			c.V1 = 2147942400u;
			c.V1 = mem.ReadU32(c.V1 - 15432u);
			c.V0 = mem.ReadU32(c.V1 + 8u);
_L4:
			mem.WriteU32(c.V1 + 8u, 0u);
			c.V0 = 0u - c.V0;
			mem.WriteU32(c.V1 + 12u, c.V0);
			goto _L11;
// Direction 2 works on the other pair: +2 moves by +3, and the probe gets A0 = the new +2 and A1 =
// the signed +6. On a hit, bit value 1 is tested after a second probe 4 less, and the value moves
// from +12 into +8. On a miss, the step is undone by subtracting +12 from the +4 word. S0 ends as
// 0 or 1.
_L5:
			c.A2 = c.SP + 16u;
			c.A3 = 0u;
			c.V0 = 2147942400u;
			c.V0 = mem.ReadU32(c.V0 - 15432u);
			c.S3 = 2147745792u;
			c.S3 = c.S3 - 14404u;
			c.A0 = mem.ReadU16(c.V0 + 2u);
			c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
			c.A0 = c.A0 + 3u;
			mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
			c.A0 = c.A0 << 16;
			c.V0 = mem.ReadU32(c.S3);
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 0x801C96B0u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16u);
			if (c.V0 == 0u) {
				c.A2 = c.SP + 16u;
			} else {
				c.A2 = c.SP + 16u;
				c.A3 = 0u;
				c.V0 = 2147942400u;
				c.V0 = mem.ReadU32(c.V0 - 15432u);
				c.S1 = mem.ReadU16(c.SP + 16u);
				c.V1 = mem.ReadU16(c.SP + 36u);
				c.A0 = mem.ReadU16(c.V0 + 2u);
				c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
				c.A0 = c.A0 + c.V1;
				mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
				c.A0 = c.A0 - 4u;
				c.A0 = c.A0 << 16;
				c.V0 = mem.ReadU32(c.S3);
				c.A0 = (uint)((int)c.A0 >> 16);
				c.RA = 0x801C96FCu;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = mem.ReadU32(c.SP + 16u);
				c.V0 = c.V0 & 1;
				if (c.V0 == 0u) {
					c.V0 = c.S1 & 32768u;
					goto _L12;
				}
				c.V0 = c.S1 & 32768u;
				c.V1 = 2147942400u;
				c.V1 = mem.ReadU32(c.V1 - 15432u);
				c.V0 = mem.ReadU32(c.V1 + 12u);
				if ((int)c.V0 <= 0) {
					c.S2 = 64u;
				} else {
					c.S2 = 64u;
					c.S0 = 0u;
					goto _L10;
				}
				c.S0 = 1u;
				c.V0 = 0u - c.V0;
				mem.WriteU32(c.V1 + 12u, c.V0);
				goto _L9;
			}
			c.A0 = 2147942400u;
			c.A0 = mem.ReadU32(c.A0 - 15432u);
			c.S2 = 128u;
			c.V0 = mem.ReadU32(c.A0 + 4u);
			c.V1 = mem.ReadU32(c.A0 + 12u);
			c.A1 = mem.ReadU32(c.A0 + 12u);
			c.V0 = c.V0 - c.V1;
			if ((int)c.A1 <= 0) {
				mem.WriteU32(c.A0 + 4u, c.V0);
			} else {
				mem.WriteU32(c.A0 + 4u, c.V0);
				c.S0 = 1u;
				goto _L7;
			}
			c.S0 = 0u;
			c.V0 = 0u - c.A1;
			mem.WriteU32(c.A0 + 12u, c.V0);
			goto _L7;
// Direction 3 mirrors direction 2, with -3 on +2, the SP+44 distance plus 4, and the opposite sign
// in +8.
_L6:
			c.A3 = 0u;
			c.V0 = 2147942400u;
			c.V0 = mem.ReadU32(c.V0 - 15432u);
			c.S3 = 2147745792u;
			c.S3 = c.S3 - 14404u;
			c.A0 = mem.ReadU16(c.V0 + 2u);
			c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
			c.A0 = c.A0 - 3u;
			mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
			c.A0 = c.A0 << 16;
			c.V0 = mem.ReadU32(c.S3);
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 0x801C97B8u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16u);
			if (c.V0 == 0u) {
				c.A2 = c.SP + 16u;
				goto _L8;
			}
			c.A2 = c.SP + 16u;
			c.A3 = 0u;
			c.V0 = 2147942400u;
			c.V0 = mem.ReadU32(c.V0 - 15432u);
			c.S1 = mem.ReadU16(c.SP + 16u);
			c.V1 = mem.ReadU16(c.SP + 44u);
			c.A0 = mem.ReadU16(c.V0 + 2u);
			c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
			c.A0 = c.A0 + c.V1;
			mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
			c.A0 = c.A0 + 4u;
			c.A0 = c.A0 << 16;
			c.V0 = mem.ReadU32(c.S3);
			c.A0 = (uint)((int)c.A0 >> 16);
			c.RA = 0x801C9804u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16u);
			c.V0 = c.V0 & 1;
			if (c.V0 == 0u) {
				c.V0 = c.S1 & 32768u;
				goto _L12;
			}
			c.V0 = c.S1 & 32768u;
			c.V1 = 2147942400u;
			c.V1 = mem.ReadU32(c.V1 - 15432u);
			c.V0 = mem.ReadU32(c.V1 + 12u);
			if ((int)c.V0 <= 0) {
				c.S2 = 64u;
			} else {
				c.S2 = 64u;
				c.S0 = 0u;
				goto _L7;
			}
			c.S0 = 1u;
			c.V0 = 0u - c.V0;
			mem.WriteU32(c.V1 + 12u, c.V0);
// The +12 word is cleared and its old value is copied into +8.
_L7:
			c.V0 = 2147942400u;
			c.V0 = mem.ReadU32(c.V0 - 15432u);
			c.V1 = mem.ReadU32(c.V0 + 12u);
			mem.WriteU32(c.V0 + 12u, 0u);
			mem.WriteU32(c.V0 + 8u, c.V1);
			goto _L11;
_L8:
			c.A0 = 2147942400u;
			c.A0 = mem.ReadU32(c.A0 - 15432u);
			c.S2 = 128u;
			c.V0 = mem.ReadU32(c.A0 + 4u);
			c.V1 = mem.ReadU32(c.A0 + 12u);
			c.A1 = mem.ReadU32(c.A0 + 12u);
			c.V0 = c.V0 - c.V1;
			if ((int)c.A1 <= 0) {
				mem.WriteU32(c.A0 + 4u, c.V0);
			} else {
				mem.WriteU32(c.A0 + 4u, c.V0);
				c.S0 = 1u;
				goto _L9;
			}
			c.S0 = 0u;
			c.V0 = 0u - c.A1;
			mem.WriteU32(c.A0 + 12u, c.V0);
_L9:
			c.V1 = 2147942400u;
			c.V1 = mem.ReadU32(c.V1 - 15432u);
			c.V0 = mem.ReadU32(c.V1 + 12u);
_L10:
			mem.WriteU32(c.V1 + 12u, 0u);
			c.V0 = 0u - c.V0;
			mem.WriteU32(c.V1 + 8u, c.V0);
// On miss paths S1 is still 0, so only S0 and S2 contribute to the result.
_L11:
			c.V0 = c.S1 & 32768u;
// Later tests override earlier ones. S4 ends as 12 for bit 0x2000, else 8 for 0x1000, else 4 for
// 0x8000. S5 ends as 16 for 0x4000, else 32 for 0x0800.
_L12:
			if (c.V0 == 0u) {
				c.V0 = c.S1 & 4096u;
			} else {
				c.V0 = c.S1 & 4096u;
				c.S4 = 4u;
			}
			if (c.V0 == 0u) {
				c.V0 = c.S1 & 8192u;
			} else {
				c.V0 = c.S1 & 8192u;
				c.S4 = 8u;
			}
			if (c.V0 == 0u) {
				c.V0 = c.S1 & 2048u;
			} else {
				c.V0 = c.S1 & 2048u;
				c.S4 = 12u;
			}
			if (c.V0 == 0u) {
				c.V0 = c.S1 & 16384u;
			} else {
				c.V0 = c.S1 & 16384u;
				c.S5 = 32u;
			}
			if (c.V0 == 0u) {
				c.V0 = c.S0 + c.S2;
			} else {
				c.V0 = c.S0 + c.S2;
				c.S5 = 16u;
			}
			// Example: direction 1, first probe misses, +8 = 5 gives S0 = 3, S2 = 128 and S1 = 0,
			// so V0 = 131.
			c.V0 = c.S4 + c.V0;
			c.S0 = c.S5 + c.V0;
			c.V0 = c.S0 & 255;
			c.RA = mem.ReadU32(c.SP + 80u);
			c.S5 = mem.ReadU32(c.SP + 76u);
			c.S4 = mem.ReadU32(c.SP + 72u);
			c.S3 = mem.ReadU32(c.SP + 68u);
			c.S2 = mem.ReadU32(c.SP + 64u);
			c.S1 = mem.ReadU32(c.SP + 60u);
			c.S0 = mem.ReadU32(c.SP + 56u);
			c.SP = c.SP + 88u;
		}

		/// <summary>
		/// Update for the entity in A0, keyed on the step at +44. Step 0 calls InitializeEntity_no3
		/// with a fixed address and sets +22, +84, +86, +24 and +36. Any later step counts frames
		/// in +82, lowers the word at +4 by 16384 each frame, and bumps +86 on even counts. The
		/// entity is destroyed once +82 reaches 37.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityIntenseExplosion_no3(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;

			c.SP = c.SP - 24u;
			mem.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 20u, c.RA);
			c.V0 = mem.ReadU16(c.S0 + 44u);
			if (c.V0 == 0u) {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 2756u;
				c.RA = 0x801C995Cu;
				InitializeEntity_no3(c, m);
				c.V0 = 33136u;
				mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
				c.V0 = 5u;
				mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
				c.V0 = 1u;
				mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
				c.V0 = mem.ReadU16(c.S0 + 48u);
				c.V1 = 48u;
				// If any of bits 4–7 of +48 are set, +22 gets 33173 and byte +24 gets 16, instead
				// of 33136 and 48.
				c.V0 = c.V0 & 240;
				if (c.V0 == 0u) {
					mem.WriteU8(c.S0 + 24u, (byte)c.V1);
				} else {
					mem.WriteU8(c.S0 + 24u, (byte)c.V1);
					c.V0 = 33173u;
					mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
					c.V0 = 16u;
					mem.WriteU8(c.S0 + 24u, (byte)c.V0);
				}
				c.V0 = mem.ReadU16(c.S0 + 48u);
				// A nonzero high byte of +48 replaces +36; either way +36 then gains 8. Example:
				// +48 = 0x0310 gives +36 = 11 and the 33173 variant.
				c.V0 = c.V0 & 65280;
				if (c.V0 == 0u) {
					c.V0 = c.V0 >> 8;
				} else {
					c.V0 = c.V0 >> 8;
					mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
				}
				c.V0 = mem.ReadU16(c.S0 + 36u);
				c.V0 = c.V0 + 8u;
				mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
			} else {
				c.V0 = mem.ReadU16(c.S0 + 82u);
				c.V0 = c.V0 + 1u;
				mem.WriteU16(c.S0 + 82u, (ushort)c.V0);
				c.V0 = mem.ReadU32(c.S0 + 4u);
				c.V1 = mem.ReadU16(c.S0 + 82u);
				c.V0 = c.V0 - 16384u;
				c.V1 = c.V1 & 1;
				// Starting from a count of 0, counts 2, 4, …, 36 add 18 to +86 before destruction
				// at 37.
				if (c.V1 != 0u) {
					mem.WriteU32(c.S0 + 4u, c.V0);
				} else {
					mem.WriteU32(c.S0 + 4u, c.V0);
					c.V0 = mem.ReadU16(c.S0 + 86u);
					c.V0 = c.V0 + 1u;
					mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
				}
				// The count is compared as a signed halfword, so values from 0x8000 up read
				// negative and do not destroy the entity.
				c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82u);
				c.V0 = (uint)((int)c.V0 < 37? 1 : 0);
				if (c.V0 == 0u) {
					c.A0 = c.S0;
					c.RA = 0x801C9A18u;
					DestroyEntity_no3(c, m);
				}
			}
			c.RA = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}

		/// <summary>
		/// Step 0 calls InitializeEntity_no3 with the same fixed address as
		/// EntityIntenseExplosion_no3, sets +108, +26, +28, +84 and +86, and adds 16 to +36. It
		/// takes +22 from +48, or 33120 when +48 is zero. Later steps call MoveEntity_no3 and then
		/// a routine at a fixed address with A0 = a fixed table and A1 = the entity; a zero V0 from
		/// that routine destroys the entity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeUnkEntity_no3(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;

			c.SP = c.SP - 24u;
			mem.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 20u, c.RA);
			c.V0 = mem.ReadU16(c.S0 + 44u);
			if (c.V0 == 0u) {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 2756u;
				c.RA = 0x801C9A5Cu;
				InitializeEntity_no3(c, m);
				c.V0 = 240u;
				mem.WriteU8(c.S0 + 108u, (byte)c.V0);
				c.V0 = 416u;
				mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
				mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
				c.V0 = 8u;
				mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
				c.V0 = 1u;
				mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
				c.V0 = mem.ReadU16(c.S0 + 36u);
				c.V1 = mem.ReadU16(c.S0 + 48u);
				c.V0 = c.V0 + 16u;
				if (c.V1 == 0u) {
					mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
					c.V0 = 33120u;
					mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
				} else {
					mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
					c.V0 = mem.ReadU16(c.S0 + 48u);
					mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
				}
				// +44 is read again after InitializeEntity_no3 rather than assumed zero, then
				// incremented.
				c.V0 = mem.ReadU16(c.S0 + 44u);
				c.V0 = c.V0 + 1u;
				mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
			} else {
				c.RA = 0x801C9AC4u;
				MoveEntity_no3(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 9852u;
				c.A1 = c.S0;
				c.RA = 0x801C9AD4u;
				Dispatcher.Call(c, m, 2149338516u);
				if (c.V0 == 0u) {
					c.A0 = c.S0;
					c.RA = 0x801C9AE4u;
					DestroyEntity_no3(c, m);
				}
			}
			c.RA = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}

		/// <summary>
		/// Builds the entity at A2 from the id in A0 and the source entity at A1. The destination
		/// goes through DestroyEntity_no3 first, so every field below is written after that call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void MakeEntityFromId_no3(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;

			c.SP = c.SP - 32u;
			mem.WriteU32(c.SP + 24u, c.S2);
			c.S2 = c.A1;
			mem.WriteU32(c.SP + 20u, c.S1);
			c.S1 = c.A2;
			mem.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 28u, c.RA);
			c.A0 = c.S1;
			c.RA = 0x801C9B20u;
			DestroyEntity_no3(c, m);
			mem.WriteU16(c.S1 + 38u, (ushort)c.S0);
			// The id is masked to 16 bits and scaled by 4 to index a word table at a fixed base
			// plus 2336. For example, id 5 reads offset 20, and the word read is stored into +40.
			c.S0 = c.S0 & 65535;
			c.S0 = c.S0 << 2;
			c.At = 2149056512u;
			c.At = c.At + c.S0;
			c.V0 = mem.ReadU32(c.At + 2336u);
			mem.WriteU32(c.S1 + 40u, c.V0);
			// Halfwords +2, +6, +90, +36 and +84 are copied from the source.
			c.V0 = mem.ReadU16(c.S2 + 2u);
			mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S2 + 6u);
			mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S2 + 90u);
			mem.WriteU16(c.S1 + 90u, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S2 + 36u);
			c.V1 = 3439329280u;
			mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S2 + 84u);
			c.V1 = c.V1 | 8192u;
			mem.WriteU32(c.S1 + 52u, c.V1);
			mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
			c.V1 = mem.ReadU16(c.S2 + 22u);
			// When bit 15 of the source's +22 is set, the destination's +22 takes the source's
			// +106 instead.
			c.V0 = c.V1 & 32768u;
			if (c.V0 != 0u) {
				c.V0 = mem.ReadU16(c.S2 + 106u);
				mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
			} else {
				mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
			}
			c.RA = mem.ReadU32(c.SP + 28u);
			c.S2 = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}

		/// <summary>
		/// Spawns up to six entities from the object at the fixed global pointer. Two Random_no3
		/// draws, made once before the loop, give every spawned entity the same byte +132 (0–3) and
		/// halfword +128. Byte +133 counts down 6, 5, …, 1 by loop index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void MakeExplosions_no3(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;

			c.SP = c.SP - 48u;
			mem.WriteU32(c.SP + 40u, c.RA);
			mem.WriteU32(c.SP + 36u, c.S5);
			mem.WriteU32(c.SP + 32u, c.S4);
			mem.WriteU32(c.SP + 28u, c.S3);
			mem.WriteU32(c.SP + 24u, c.S2);
			mem.WriteU32(c.SP + 20u, c.S1);
			mem.WriteU32(c.SP + 16u, c.S0);
			c.RA = 0x801C9BE4u;
			Random_no3(c, m);
			c.S4 = c.V0 & 3;
			c.RA = 0x801C9BECu;
			Random_no3(c, m);
			// (r & 15) << 8 gives 0..3840 in steps of 256, and subtracting 2048 gives -2048..1792.
			// For example, r = 3 gives -1280, stored as 0xFB00.
			c.V0 = c.V0 & 15;
			c.V0 = c.V0 << 8;
			c.S3 = c.V0 - 2048u;
			c.S1 = 0u;
			c.S2 = 2148007936u;
			c.S2 = c.S2 - 10152u;
			c.S5 = 6u;
			c.A0 = c.S2;
			while (true) {
				Interrupts.Poll(c, m);
				c.A1 = c.S2 + 6016u;
				c.RA = 0x801C9C14u;
				// The routine at a fixed address gets S2 and S2+6016 in A0/A1 and returns in V0
				// the new entity's pointer, or 0.
				Dispatcher.Call(c, m, 2149340372u);
				c.S0 = c.V0;
				// A zero result skips only this iteration; the loop still runs six times, so fewer
				// than six entities may be created.
				if (c.S0 == 0u) {
					c.A0 = 2u;
				} else {
					c.A0 = 2u;
					c.A1 = 2147942400u;
					c.A1 = mem.ReadU32(c.A1 - 15432u);
					c.A2 = c.S0;
					c.RA = 0x801C9C30u;
					CreateEntityFromEntity_no3(c, m);
					c.V0 = c.S5 - c.S1;
					mem.WriteU8(c.S0 + 133u, (byte)c.V0);
					mem.WriteU16(c.S0 + 128u, (ushort)c.S3);
					mem.WriteU8(c.S0 + 132u, (byte)c.S4);
				}
				c.S1 = c.S1 + 1u;
				c.V0 = (uint)((int)c.S1 < 6? 1 : 0);
				if (c.V0 == 0u) {
					break;
				}
				// A0 is reloaded each pass because the calls inside the loop may change it.
				c.A0 = c.S2;
			}
			c.A0 = c.S2;
			c.RA = mem.ReadU32(c.SP + 40u);
			c.S5 = mem.ReadU32(c.SP + 36u);
			c.S4 = mem.ReadU32(c.SP + 32u);
			c.S3 = mem.ReadU32(c.SP + 28u);
			c.S2 = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP = c.SP + 48u;
		}
	}
}
