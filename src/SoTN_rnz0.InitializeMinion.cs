/*
 * Three routines each run one stage per call on an object in emulated memory. InitializeMinion and
 * SpitWindup work on the object whose address is stored at 2147942400 - 15432, and
 * EntityLesserDemonSpit_rnz0 works on the object passed in A0. Each routine reads a small step
 * counter from its object, runs the matching stage, and bumps the counter when that stage ends, so
 * a sequence unfolds across repeated calls. SpitWindup and EntityLesserDemonSpit_rnz0 both get a
 * record index from the function pointer stored at 2147745792 - 14408. They turn that index into a
 * 52-byte record address at 2148007936 + 28652 and keep the index at +100 and the address at +124
 * of the object. Registers live in CpuContext, and RA and any S registers used are saved in a
 * frame below SP.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz0
{
	/// <summary>
	/// Moves the object through steps 0 to 3, held as a u16 at +46; a step of 4 or more leaves it
	/// untouched. A0 is read only in step 0, and SetStep_rnz0 runs only when step 3 finishes, with
	/// A0 = 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void InitializeMinion(CpuContext c, IMemory m)
	{
		var memory = (PSMemory)m;
		// The pointer at 2147942400 - 15432 is reloaded after stores and calls below rather than
		// kept, so each access uses whatever it holds at that moment.
		c.V1 = 2147942400u;
		c.V1 = memory.ReadU32(c.V1 - 15432u);
		c.SP = c.SP - 24u;
		memory.WriteU32(c.SP + 16u, c.RA);
		c.A1 = memory.ReadU16(c.V1 + 46u);
		c.V0 = 1u;
		// Step 1 falls through to the collision check below; 0, 2 and 3 branch off, and other
		// values exit.
		if (c.A1 == c.V0) {
			c.V0 = c.A1 < 2u ? 1u : 0u;
		} else {
			c.V0 = c.A1 < 2u ? 1u : 0u;
			if (c.V0 != 0u) {
				if (c.A1 != 0u) {
					goto label_94;
				}
			} else {
				c.V0 = 2u;
				if (c.A1 == c.V0) {
					c.V0 = 3u;
					goto label_48;
				}
				c.V0 = 3u;
				if (c.A1 != c.V0) {
					goto label_94;
				}
				goto label_95;
			}
			// Step 0 sets the 8 flag in byte +25, zeroes +86, +60 and byte +108, then moves the
			// step from 0 to 1.
			c.V0 = memory.ReadU8(c.V1 + 25u);
			c.V0 = c.V0 | 8u;
			memory.WriteU8(c.V1 + 25u, (byte)c.V0);
			c.V0 = 2147942400u;
			c.V0 = memory.ReadU32(c.V0 - 15432u);
			memory.WriteU16(c.V1 + 86u, (ushort)0x0u);
			memory.WriteU16(c.V1 + 60u, (ushort)0x0u);
			memory.WriteU8(c.V0 + 108u, (byte)0x0u);
			c.V1 = 2147942400u;
			c.V1 = memory.ReadU32(c.V1 - 15432u);
			c.V0 = memory.ReadU16(c.V1 + 46u);
			c.V0 = c.V0 + 1u;
			// With a nonzero A0 the step stays at 1; with A0 of zero the 1 is overwritten by 2,
			// skipping the collision wait of step 1.
			if (c.A0 != 0u) {
				memory.WriteU16(c.V1 + 46u, (ushort)c.V0);
				goto label_94;
			}
			memory.WriteU16(c.V1 + 46u, (ushort)c.V0);
			c.V0 = 2u;
			memory.WriteU16(c.V1 + 46u, (ushort)c.V0);
			goto label_94;
		}
		// Step 1 retries every call until bit 0 of the UnkCollisionFunc3_rnz0 result is set, then
		// writes 1 to +86 and advances to step 2.
		c.RA = 2149303752u;
		UnkCollisionFunc3_rnz0(c, m);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			c.A0 = 1u;
			goto label_94;
		}
		c.A0 = 1u;
		c.V0 = 2147942400u;
		c.V0 = memory.ReadU32(c.V0 - 15432u);
		c.V1 = memory.ReadU16(c.V0 + 46u);
		memory.WriteU16(c.V0 + 86u, (ushort)c.A0);
		c.V1 = c.V1 + 1u;
		memory.WriteU16(c.V0 + 46u, (ushort)c.V1);
		goto label_94;
		// Step 2 adds 2 to byte +108 per call; from the 0 written in step 0 it equals 192 after 96
		// calls, and only then are bytes +24 and +25 cleared, 64 stored at +172 and the step
		// advanced to 3.
		label_48:
		c.V0 = memory.ReadU8(c.V1 + 108u);
		c.V0 = c.V0 + 2u;
		memory.WriteU8(c.V1 + 108u, (byte)c.V0);
		c.A0 = 2147942400u;
		c.A0 = memory.ReadU32(c.A0 - 15432u);
		c.V1 = memory.ReadU8(c.A0 + 108u);
		c.V0 = 192u;
		if (c.V1 != c.V0) {
			c.V1 = 64u;
			goto label_94;
		}
		c.V1 = 64u;
		memory.WriteU8(c.A0 + 25u, (byte)0x0u);
		c.V0 = 2147942400u;
		c.V0 = memory.ReadU32(c.V0 - 15432u);
		memory.WriteU8(c.V0 + 24u, (byte)0x0u);
		c.A0 = 2147942400u;
		c.A0 = memory.ReadU32(c.A0 - 15432u);
		c.V0 = memory.ReadU16(c.A0 + 46u);
		memory.WriteU16(c.A0 + 172u, (ushort)c.V1);
		c.V0 = c.V0 + 1u;
		memory.WriteU16(c.A0 + 46u, (ushort)c.V0);
		goto label_94;
		// Step 3 alternates +22 by bit 0 of the counter at +172: odd counts copy the u16 at
		// 2149056512 + 2622, even counts write 33183.
		label_95:
		c.V0 = memory.ReadU16(c.V1 + 172u);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			c.V0 = 33183u;
		} else {
			c.V0 = 33183u;
			c.V0 = 2149056512u;
			c.V0 = memory.ReadU16(c.V0 + 2622u);
			memory.WriteU16(c.V1 + 22u, (ushort)c.V0);
			goto label_85;
		}
		memory.WriteU16(c.V1 + 22u, (ushort)c.V0);
		label_85:
		c.A1 = 2147942400u;
		c.A1 = memory.ReadU32(c.A1 - 15432u);
		c.V0 = memory.ReadU16(c.A1 + 172u);
		c.V0 = c.V0 - 1u;
		memory.WriteU16(c.A1 + 172u, (ushort)c.V0);
		// Shifting by 16 tests only the low 16 bits that were stored; from 64 the counter reaches
		// zero on the 64th call of this step.
		c.V0 = c.V0 << 16;
		if (c.V0 != 0u) {
			c.A0 = 1u;
			goto label_94;
		}
		// At zero, +60 becomes 3 and +22 takes the value from 2149056512 + 2622 before
		// SetStep_rnz0 runs.
		c.A0 = 1u;
		c.V1 = 2149056512u;
		c.V1 = memory.ReadU16(c.V1 + 2622u);
		c.V0 = 3u;
		memory.WriteU16(c.A1 + 60u, (ushort)c.V0);
		memory.WriteU16(c.A1 + 22u, (ushort)c.V1);
		c.RA = 2149303996u;
		SetStep_rnz0(c, m);
		// All paths end here: RA comes back from the frame and the 24 bytes are released.
		label_94:
		c.RA = memory.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}
	/// <summary>
	/// Runs a sub-step kept in byte +132 and returns its result in V0 by way of S3. Sub-step 0
	/// allocates and scatters records, sub-step 1 moves them for 66 calls and then releases them,
	/// and sub-step 2 returns 1. If allocation yields -1 it returns 1 at once and leaves the
	/// sub-step at 3, from which calls return 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SpitWindup(CpuContext c, IMemory m)
	{
		var memory = (PSMemory)m;
		c.A0 = 2147942400u;
		c.A0 = memory.ReadU32(c.A0 - 15432u);
		c.SP = c.SP - 56u;
		memory.WriteU32(c.SP + 44u, c.S3);
		memory.WriteU32(c.SP + 48u, c.RA);
		memory.WriteU32(c.SP + 40u, c.S2);
		memory.WriteU32(c.SP + 36u, c.S1);
		memory.WriteU32(c.SP + 32u, c.S0);
		// Sub-step 1 jumps to the update block further down; 0 allocates, 2 returns 1, and any
		// other value returns 0 without touching the object.
		c.V1 = memory.ReadU8(c.A0 + 132u);
		c.V0 = 1u;
		if (c.V1 == c.V0) {
			c.S3 = 0u;
		} else {
			c.S3 = 0u;
			c.V0 = c.V1 < 2u ? 1u : 0u;
			if (c.V0 != 0u) {
				if (c.V1 == 0u) {
					c.A0 = 1u;
					goto label_55;
				}
				c.A0 = 1u;
				c.V0 = c.S3;
				goto label_121;
			}
			c.V0 = 2u;
			if (c.V1 == c.V0) {
				c.V0 = c.S3;
				goto label_99;
			}
			c.V0 = c.S3;
			goto label_121;
			label_55:
			c.V0 = 2147745792u;
			c.V0 = memory.ReadU32(c.V0 - 14408u);
			c.A1 = 24u;
			c.RA = 2149304128u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A1 = (uint)((int)c.V0 >> 16);
			c.V0 = uint.MaxValue;
			if (c.A1 == c.V0) {
				c.V0 = c.A1 << 1;
			} else {
				// The shifts and adds build 52 * index (3i, then 13i, then 52i); index 2 gives an
				// offset of 104.
				c.V0 = c.A1 << 1;
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652u;
				c.A0 = 2147942400u;
				c.A0 = memory.ReadU32(c.A0 - 15432u);
				c.S2 = c.V0 + c.V1;
				c.V0 = memory.ReadU32(c.A0 + 52u);
				// Besides index and record address, 8388608 (bit 23) is ORed into the word at +52;
				// sub-step 1 clears the same bit with 4286513152 | 65535.
				c.V1 = 8388608u;
				memory.WriteU32(c.A0 + 100u, c.A1);
				memory.WriteU32(c.A0 + 124u, c.S2);
				c.V0 = c.V0 | c.V1;
				if (c.S2 == 0u) {
					memory.WriteU32(c.A0 + 52u, c.V0);
					goto label_74;
				}
				memory.WriteU32(c.A0 + 52u, c.V0);
				c.V0 = 2u;
				// Walks records linked by the word at offset 0 until it reads 0, setting each one
				// up.
				while (true) {
					Interrupts.Poll(c, m);
					memory.WriteU8(c.S2 + 4u, (byte)0x0u);
					memory.WriteU8(c.S2 + 5u, (byte)0x0u);
					memory.WriteU8(c.S2 + 6u, (byte)0x0u);
					memory.WriteU8(c.S2 + 12u, (byte)c.V0);
					memory.WriteU8(c.S2 + 13u, (byte)c.V0);
					c.V0 = 2147942400u;
					c.V0 = memory.ReadU32(c.V0 - 15432u);
					c.V1 = memory.ReadU16(c.V0 + 36u);
					c.V0 = 51u;
					memory.WriteU16(c.S2 + 50u, (ushort)c.V0);
					c.V1 = c.V1 + 2u;
					memory.WriteU16(c.S2 + 38u, (ushort)c.V1);
					c.RA = 2149304272u;
					Random_rnz0(c, m);
					c.V1 = 2147942400u;
					c.V1 = memory.ReadU32(c.V1 - 15432u);
					c.V1 = memory.ReadU16(c.V1 + 20u);
					// The angle is a random 0..127 moved by -64 when object +20 is nonzero and by
					// +64 when it is zero, masked to 0..255 and scaled by 16; a raw 100 with +20
					// zero gives (164 & 255) << 4 = 2624.
					if (c.V1 == 0u) {
						c.V0 = c.V0 & 127u;
					} else {
						c.V0 = c.V0 & 127u;
						c.S0 = c.V0 - 64u;
						goto label_156;
					}
					c.S0 = c.V0 + 64u;
					label_156:
					c.S0 = c.S0 & 255u;
					c.S0 = c.S0 << 4;
					c.A0 = c.S0;
					c.RA = 2149304328u;
					SoTN_main.rcos(c, m);
					c.S1 = c.V0;
					c.RA = 2149304336u;
					Random_rnz0(c, m);
					c.A0 = c.S0;
					// 96 times the rcos result shifted right by 12, plus a random 0..63 minus 31,
					// is added to the object's +2; an rcos result of 4096 gives 96, so the value
					// lands 65..128 past +2.
					c.V1 = c.S1 << 1;
					c.V1 = c.V1 + c.S1;
					c.V1 = c.V1 << 5;
					c.A1 = 2147942400u;
					c.A1 = memory.ReadU32(c.A1 - 15432u);
					c.V1 = (uint)((int)c.V1 >> 12);
					c.A1 = memory.ReadU16(c.A1 + 2u);
					c.V0 = c.V0 & 63u;
					c.A1 = c.A1 + c.V1;
					c.A1 = c.A1 + c.V0;
					c.A1 = c.A1 - 31u;
					memory.WriteU16(c.S2 + 8u, (ushort)c.A1);
					c.RA = 2149304392u;
					SoTN_main.rsin(c, m);
					c.S0 = c.V0;
					c.RA = 2149304400u;
					Random_rnz0(c, m);
					c.V1 = c.S0 << 1;
					c.V1 = c.V1 + c.S0;
					c.V1 = c.V1 << 5;
					c.A1 = 2147942400u;
					c.A1 = memory.ReadU32(c.A1 - 15432u);
					c.V1 = (uint)((int)c.V1 >> 12);
					c.A0 = memory.ReadU16(c.A1 + 6u);
					c.V0 = c.V0 & 63u;
					// Clearing +20 and +22 zeroes the low halves that the update pairs with +8 and
					// +10.
					memory.WriteU16(c.S2 + 20u, (ushort)0x0u);
					memory.WriteU16(c.S2 + 22u, (ushort)0x0u);
					c.A0 = c.A0 + c.V1;
					c.A0 = c.A0 + c.V0;
					c.A0 = c.A0 - 31u;
					memory.WriteU16(c.S2 + 10u, (ushort)c.A0);
					c.V0 = memory.ReadU16(c.A1 + 20u);
					// Horizontal velocity is -((x ± 10 - objectX) << 16) / 64, using -10 when +20
					// is nonzero. Adding 63 before the arithmetic shift rounds negatives toward
					// zero. A difference of 20 gives -1310720 / 64 = -20480.
					if (c.V0 != 0u) {
						c.V0 = (uint)(short)memory.ReadU16(c.S2 + 8u);
						c.V1 = (uint)(short)memory.ReadU16(c.A1 + 2u);
						c.V0 = c.V0 - 10u;
					} else {
						c.V0 = (uint)(short)memory.ReadU16(c.S2 + 8u);
						c.V1 = (uint)(short)memory.ReadU16(c.A1 + 2u);
						c.V0 = c.V0 + 10u;
					}
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 << 16;
					c.V0 = 0u - c.V0;
					if ((int)c.V0 < 0) {
						c.V0 = c.V0 + 63u;
					}
					c.V0 = (uint)((int)c.V0 >> 6);
					memory.WriteU32(c.S2 + 32u, c.V0);
					c.V1 = 2147942400u;
					c.V1 = memory.ReadU32(c.V1 - 15432u);
					// Vertical velocity is built the same way from +10, plus 11, minus the
					// object's +6, and stored at +44.
					c.V0 = (uint)(short)memory.ReadU16(c.S2 + 10u);
					c.V1 = (uint)(short)memory.ReadU16(c.V1 + 6u);
					c.V0 = c.V0 + 11u;
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 << 16;
					c.V0 = 0u - c.V0;
					if ((int)c.V0 < 0) {
						c.V0 = c.V0 + 63u;
					}
					c.V0 = (uint)((int)c.V0 >> 6);
					memory.WriteU32(c.S2 + 44u, c.V0);
					c.S2 = memory.ReadU32(c.S2);
					if (c.S2 == 0u) {
						break;
					}
					c.V0 = 2u;
				}
				c.V0 = 2u;
				goto label_74;
			}
			// A -1 index lands here: S3 becomes 1 and the sub-step is forced to 2, so the
			// increment below leaves it at 3.
			c.S3 = 1u;
			c.V1 = 2147942400u;
			c.V1 = memory.ReadU32(c.V1 - 15432u);
			c.V0 = 2u;
			memory.WriteU8(c.V1 + 132u, (byte)c.V0);
			// Shared tail of sub-step 0: zeroes the frame counter at +128 and adds one to the
			// sub-step, giving 1 after a successful allocation.
			label_74:
			c.V1 = 2147942400u;
			c.V1 = memory.ReadU32(c.V1 - 15432u);
			c.V0 = memory.ReadU8(c.V1 + 132u);
			memory.WriteU16(c.V1 + 128u, (ushort)0x0u);
			c.V0 = c.V0 + 1u;
			memory.WriteU8(c.V1 + 132u, (byte)c.V0);
			goto label_122;
		}
		// Each record's +8 and +20 are packed on the stack as one 32-bit value, with +8 as the
		// high half, and advanced by the word at +32, then split back. +10, +22 and +44 are
		// handled the same way.
		c.S2 = memory.ReadU32(c.A0 + 124u);
		if (c.S2 != 0u) {
			do {
				Interrupts.Poll(c, m);
				c.V0 = memory.ReadU16(c.S2 + 8u);
				memory.WriteU16(c.SP + 18u, (ushort)c.V0);
				c.V0 = memory.ReadU16(c.S2 + 20u);
				memory.WriteU16(c.SP + 16u, (ushort)c.V0);
				c.V0 = memory.ReadU16(c.S2 + 10u);
				memory.WriteU16(c.SP + 22u, (ushort)c.V0);
				c.V0 = memory.ReadU16(c.S2 + 22u);
				memory.WriteU16(c.SP + 20u, (ushort)c.V0);
				c.V0 = memory.ReadU32(c.SP + 16u);
				c.V1 = memory.ReadU32(c.S2 + 32u);
				c.V0 = c.V0 + c.V1;
				memory.WriteU32(c.SP + 16u, c.V0);
				c.V0 = memory.ReadU32(c.SP + 20u);
				c.V1 = memory.ReadU32(c.S2 + 44u);
				c.A0 = memory.ReadU16(c.SP + 18u);
				c.V0 = c.V0 + c.V1;
				memory.WriteU32(c.SP + 20u, c.V0);
				memory.WriteU16(c.S2 + 8u, (ushort)c.A0);
				c.V0 = memory.ReadU16(c.SP + 16u);
				memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
				c.V0 = memory.ReadU16(c.SP + 22u);
				memory.WriteU16(c.S2 + 10u, (ushort)c.V0);
				c.V0 = memory.ReadU8(c.S2 + 4u);
				c.V1 = memory.ReadU16(c.SP + 20u);
				// Byte +4 grows by 3 per call and wraps at 256.
				c.V0 = c.V0 + 3u;
				memory.WriteU8(c.S2 + 4u, (byte)c.V0);
				memory.WriteU16(c.S2 + 22u, (ushort)c.V1);
				c.S2 = memory.ReadU32(c.S2);
			} while (c.S2 != 0u);
		}
		c.V0 = 2147942400u;
		c.V0 = memory.ReadU32(c.V0 - 15432u);
		c.A0 = memory.ReadU32(c.V0 + 124u);
		c.A1 = 24u;
		c.RA = 2149304852u;
		PrimToggleVisibility_rnz0(c, m);
		c.A0 = 2147942400u;
		c.A0 = memory.ReadU32(c.A0 - 15432u);
		c.V0 = memory.ReadU16(c.A0 + 128u);
		c.V1 = c.V0 + 1u;
		// The counter is compared before its increment, so updates repeat while the old value is
		// below 65 and the release runs on the 66th call.
		c.V0 = c.V0 < 65u ? 1u : 0u;
		if (c.V0 != 0u) {
			memory.WriteU16(c.A0 + 128u, (ushort)c.V1);
			goto label_122;
		}
		memory.WriteU16(c.A0 + 128u, (ushort)c.V1);
		// Passes the stored index to the pointer at 2147745792 - 14412, then moves to sub-step 2,
		// clears bit 23 of +52 and resets the counter.
		c.A0 = memory.ReadU32(c.A0 + 100u);
		c.V0 = 2147745792u;
		c.V0 = memory.ReadU32(c.V0 - 14412u);
		c.RA = 2149304912u;
		Dispatcher.Call(c, m, c.V0);
		c.V1 = 2147942400u;
		c.V1 = memory.ReadU32(c.V1 - 15432u);
		c.A1 = 4286513152u;
		c.V0 = memory.ReadU8(c.V1 + 132u);
		c.A1 = c.A1 | 65535u;
		c.V0 = c.V0 + 1u;
		memory.WriteU8(c.V1 + 132u, (byte)c.V0);
		c.V0 = memory.ReadU32(c.V1 + 52u);
		c.A0 = 2147942400u;
		c.A0 = memory.ReadU32(c.A0 - 15432u);
		c.V0 = c.V0 & c.A1;
		memory.WriteU32(c.V1 + 52u, c.V0);
		memory.WriteU16(c.A0 + 128u, (ushort)0x0u);
		goto label_122;
		// Sub-step 2 returns 1 each call without changing anything.
		label_99:
		c.S3 = 1u;
		// V0 carries S3 back; the S registers come back from the 56-byte frame.
		label_122:
		c.V0 = c.S3;
		label_121:
		c.RA = memory.ReadU32(c.SP + 48u);
		c.S3 = memory.ReadU32(c.SP + 44u);
		c.S2 = memory.ReadU32(c.SP + 40u);
		c.S1 = memory.ReadU32(c.SP + 36u);
		c.S0 = memory.ReadU32(c.SP + 32u);
		c.SP = c.SP + 56u;
	}
	/// <summary>
	/// Uses the u16 step at +44 of the entity in A0, kept in S0, to index an eight-entry table of
	/// code addresses at 2149253120 - 20884. Steps of 8 or more do nothing. Most handlers advance
	/// +44 themselves when their stage completes.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityLesserDemonSpit_rnz0(CpuContext c, IMemory m)
	{
		var memory = (PSMemory)m;
		c.SP = c.SP - 24u;
		memory.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		memory.WriteU32(c.SP + 20u, c.RA);
		c.V1 = memory.ReadU16(c.S0 + 44u);
		c.V0 = c.V1 < 8u ? 1u : 0u;
		if (c.V0 == 0u) {
			c.V0 = c.V1 << 2;
		} else {
			c.V0 = c.V1 << 2;
			c.At = 2149253120u;
			c.At = c.At + c.V0;
			c.V0 = memory.ReadU32(c.At - 20884u);
			uint target = c.V0;
			// The comparisons only map the table word onto one of eight handler blocks; a word
			// matching none is passed to Dispatcher.Call, after which the method returns directly.
			if (target <= 2149305264u) {
				if (target <= 2149305136u) {
					if (target == 2149305068u) {
						goto label_16;
					}
					if (target == 2149305136u) {
						goto label_22;
					}
				} else {
					if (target == 2149305176u) {
						goto label_37;
					}
					if (target == 2149305264u) {
						goto label_48;
					}
				}
			} else if (target <= 2149305684u) {
				if (target == 2149305588u) {
					goto label_100;
				}
				if (target == 2149305684u) {
					goto label_119;
				}
			} else {
				if (target == 2149305800u) {
					goto label_140;
				}
				if (target == 2149305868u) {
					goto label_157;
				}
			}
			Dispatcher.Call(c, m, c.V0);
			return;
			// Calls InitializeEntity_rnz0 with 2149056512 + 2628, then sets byte +24 to 48, +26
			// and +28 to 384, bit 31 of +52 and the two low bits of +25; this block leaves +44
			// alone.
			label_16:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 2628u;
			c.RA = 2149305084u;
			InitializeEntity_rnz0(c, m);
			c.V0 = 48u;
			memory.WriteU8(c.S0 + 24u, (byte)c.V0);
			c.V0 = 384u;
			c.A0 = 2147483648u;
			memory.WriteU16(c.S0 + 26u, (ushort)c.V0);
			memory.WriteU16(c.S0 + 28u, (ushort)c.V0);
			c.V0 = memory.ReadU32(c.S0 + 52u);
			c.V1 = memory.ReadU8(c.S0 + 25u);
			c.V0 = c.V0 | c.A0;
			c.V1 = c.V1 | 3u;
			memory.WriteU32(c.S0 + 52u, c.V0);
			memory.WriteU8(c.S0 + 25u, (byte)c.V1);
			goto label_254;
			// +8 gets 262144 when +20 is nonzero and 4294705152 (-262144) when it is zero; +12
			// gets 262144 and the step advances.
			label_22:
			c.V0 = memory.ReadU16(c.S0 + 20u);
			if (c.V0 != 0u) {
				c.V0 = 262144u;
			} else {
				c.V0 = 262144u;
				c.V0 = 4294705152u;
			}
			memory.WriteU32(c.S0 + 8u, c.V0);
			c.V0 = memory.ReadU16(c.S0 + 44u);
			c.V1 = 262144u;
			memory.WriteU32(c.S0 + 12u, c.V1);
			goto label_82;
			// Moves and animates every call; only a nonzero CheckColliderOffsets_rnz0 result sets
			// +26 = 320 and +28 = 512, clears +80 and +82, sets bytes +70 and +71 to 8, and
			// advances.
			label_37:
			c.RA = 2149305184u;
			MoveEntity_rnz0(c, m);
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 7184u;
			c.A1 = c.S0;
			c.RA = 2149305200u;
			AnimateEntity_rnz0(c, m);
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 6960u;
			c.A1 = 0u;
			c.RA = 2149305216u;
			CheckColliderOffsets_rnz0(c, m);
			if (c.V0 == 0u) {
				c.V0 = 320u;
				goto label_254;
			}
			c.V0 = 320u;
			memory.WriteU16(c.S0 + 26u, (ushort)c.V0);
			c.V0 = 512u;
			memory.WriteU16(c.S0 + 28u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S0 + 44u);
			c.V1 = 8u;
			memory.WriteU16(c.S0 + 80u, (ushort)0x0u);
			memory.WriteU16(c.S0 + 82u, (ushort)0x0u);
			memory.WriteU8(c.S0 + 70u, (byte)c.V1);
			memory.WriteU8(c.S0 + 71u, (byte)c.V1);
			goto label_82;
			// Waits for AnimateEntity_rnz0 to return 0, then requests a record with A0 = 4 and A1
			// = 1; a -1 index skips straight to the final call, passing the entity.
			label_48:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 7196u;
			c.A1 = c.S0;
			c.RA = 2149305280u;
			AnimateEntity_rnz0(c, m);
			if (c.V0 != 0u) {
				c.A0 = 4u;
				goto label_254;
			}
			c.A0 = 4u;
			c.V0 = 2147745792u;
			c.V0 = memory.ReadU32(c.V0 - 14408u);
			c.A1 = 1u;
			c.RA = 2149305308u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = uint.MaxValue;
			if (c.A0 == c.V0) {
				c.V0 = c.A0 << 1;
				goto label_163;
			}
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			c.A1 = c.V0 + c.V1;
			c.V0 = memory.ReadU32(c.S0 + 52u);
			c.V1 = 8388608u;
			memory.WriteU32(c.S0 + 100u, c.A0);
			c.A0 = 104u;
			memory.WriteU32(c.S0 + 124u, c.A1);
			c.V0 = c.V0 | c.V1;
			memory.WriteU32(c.S0 + 52u, c.V0);
			c.V0 = 19u;
			memory.WriteU16(c.A1 + 26u, (ushort)c.V0);
			c.V0 = 561u;
			memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
			c.V0 = 200u;
			c.V1 = 127u;
			memory.WriteU8(c.A1 + 13u, (byte)c.V0);
			memory.WriteU8(c.A1 + 25u, (byte)c.V0);
			c.V0 = 255u;
			memory.WriteU8(c.A1 + 12u, (byte)c.A0);
			memory.WriteU8(c.A1 + 24u, (byte)c.V1);
			memory.WriteU8(c.A1 + 36u, (byte)c.A0);
			memory.WriteU8(c.A1 + 37u, (byte)c.V0);
			memory.WriteU8(c.A1 + 48u, (byte)c.V1);
			memory.WriteU8(c.A1 + 49u, (byte)c.V0);
			// Corner positions come from the entity: with +2 = 100 and +6 = 200, +8/+32 get 84,
			// +20/+44 get 128, +10/+22 get 152 and +34/+46 get 212.
			c.V0 = memory.ReadU16(c.S0 + 2u);
			c.V1 = c.V0 - 16u;
			c.V0 = c.V0 + 28u;
			memory.WriteU16(c.A1 + 8u, (ushort)c.V1);
			memory.WriteU16(c.A1 + 20u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.A1 + 8u);
			c.V1 = memory.ReadU16(c.A1 + 20u);
			memory.WriteU16(c.A1 + 32u, (ushort)c.V0);
			memory.WriteU16(c.A1 + 44u, (ushort)c.V1);
			c.V0 = memory.ReadU16(c.S0 + 6u);
			c.V0 = c.V0 - 48u;
			memory.WriteU16(c.A1 + 10u, (ushort)c.V0);
			memory.WriteU16(c.A1 + 22u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S0 + 6u);
			c.A0 = 1627u;
			c.V0 = c.V0 + 12u;
			memory.WriteU16(c.A1 + 34u, (ushort)c.V0);
			memory.WriteU16(c.A1 + 46u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S0 + 36u);
			c.V1 = 51u;
			memory.WriteU16(c.A1 + 50u, (ushort)c.V1);
			c.V0 = c.V0 + 2u;
			memory.WriteU16(c.A1 + 38u, (ushort)c.V0);
			c.V0 = 37u;
			// Sets +86 to 37 and clears +80, +82 and the counter +128 before
			// PlaySfxPositional_rnz0 with A0 = 1627; +44 is reread afterwards since V0 does not
			// survive the call.
			memory.WriteU16(c.S0 + 86u, (ushort)c.V0);
			memory.WriteU16(c.S0 + 82u, (ushort)0x0u);
			memory.WriteU16(c.S0 + 80u, (ushort)0x0u);
			memory.WriteU16(c.S0 + 128u, (ushort)0x0u);
			c.RA = 2149305568u;
			PlaySfxPositional_rnz0(c, m);
			c.V0 = memory.ReadU16(c.S0 + 44u);
			label_82:
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
			goto label_254;
			// While the old counter is below 17, record +10 and +22 move by the new value minus
			// 16, since 65520 is -16 in 16 bits. The first call moves them by -15 and the
			// seventeenth by +1.
			label_100:
			c.V0 = memory.ReadU16(c.S0 + 128u);
			c.A1 = memory.ReadU32(c.S0 + 124u);
			c.A0 = c.V0 + 1u;
			c.V0 = c.V0 < 17u ? 1u : 0u;
			if (c.V0 != 0u) {
				memory.WriteU16(c.S0 + 128u, (ushort)c.A0);
			} else {
				// Past that, the counter is reset to 29, byte +71 becomes 64, +18 drops by 32 and
				// the step advances.
				memory.WriteU16(c.S0 + 128u, (ushort)c.A0);
				c.V0 = 29u;
				memory.WriteU16(c.S0 + 128u, (ushort)c.V0);
				c.V0 = 64u;
				memory.WriteU8(c.S0 + 71u, (byte)c.V0);
				c.V0 = memory.ReadU16(c.S0 + 44u);
				c.V1 = memory.ReadU16(c.S0 + 18u);
				c.V0 = c.V0 + 1u;
				c.V1 = c.V1 - 32u;
				memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
				memory.WriteU16(c.S0 + 18u, (ushort)c.V1);
				goto label_254;
			}
			c.V0 = 65520u;
			c.V1 = memory.ReadU16(c.A1 + 10u);
			c.V0 = c.A0 + c.V0;
			c.V1 = c.V1 + c.V0;
			memory.WriteU16(c.A1 + 10u, (ushort)c.V1);
			memory.WriteU16(c.A1 + 22u, (ushort)c.V1);
			goto label_254;
			// Counts +128 down from 29. On 28 calls it moves +10/+22 by 4, lowers bytes +37/+49 by
			// 2 (adding 254 wraps), and sets +71 to 8 and +18 to 65532. The 29th call clears +80,
			// +82 and +60, writes 8 to record +50 and advances.
			label_119:
			c.V0 = memory.ReadU16(c.S0 + 128u);
			c.A1 = memory.ReadU32(c.S0 + 124u);
			c.V0 = c.V0 - 1u;
			memory.WriteU16(c.S0 + 128u, (ushort)c.V0);
			c.V0 = c.V0 & 65535u;
			if (c.V0 == 0u) {
				c.V0 = memory.ReadU16(c.S0 + 44u);
				memory.WriteU16(c.S0 + 80u, (ushort)0x0u);
				memory.WriteU16(c.S0 + 82u, (ushort)0x0u);
				memory.WriteU16(c.S0 + 60u, (ushort)0x0u);
				c.V0 = c.V0 + 1u;
				memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
				c.V0 = 8u;
				memory.WriteU16(c.A1 + 50u, (ushort)c.V0);
				goto label_254;
			}
			c.V0 = memory.ReadU16(c.A1 + 10u);
			c.V1 = memory.ReadU8(c.A1 + 37u);
			c.V0 = c.V0 + 4u;
			c.V1 = c.V1 + 254u;
			memory.WriteU16(c.A1 + 10u, (ushort)c.V0);
			memory.WriteU16(c.A1 + 22u, (ushort)c.V0);
			c.V0 = 8u;
			memory.WriteU8(c.A1 + 37u, (byte)c.V1);
			memory.WriteU8(c.A1 + 49u, (byte)c.V1);
			memory.WriteU8(c.S0 + 71u, (byte)c.V0);
			c.V0 = 4294967292u;
			memory.WriteU16(c.S0 + 18u, (ushort)c.V0);
			goto label_254;
			// Shrinks +28 by 32 each call; once AnimateEntity_rnz0 returns 0, byte +108 becomes
			// 128, the 8 flag in +25 is set and the step advances.
			label_140:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 7212u;
			c.V0 = memory.ReadU16(c.S0 + 28u);
			c.A1 = c.S0;
			c.V0 = c.V0 - 32u;
			memory.WriteU16(c.S0 + 28u, (ushort)c.V0);
			c.RA = 2149305828u;
			AnimateEntity_rnz0(c, m);
			if (c.V0 != 0u) {
				c.V0 = 128u;
				goto label_254;
			}
			c.V0 = 128u;
			c.V1 = memory.ReadU16(c.S0 + 44u);
			memory.WriteU8(c.S0 + 108u, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S0 + 25u);
			c.V1 = c.V1 + 1u;
			c.V0 = c.V0 | 8u;
			memory.WriteU8(c.S0 + 25u, (byte)c.V0);
			memory.WriteU16(c.S0 + 44u, (ushort)c.V1);
			goto label_254;
			// Lowers byte +108 by 16 (adding 240 wraps) and +28 by 16 per call; from 128 the byte
			// reaches 0 on the eighth call, which calls 2149253148 with A0 = the entity.
			label_157:
			c.V0 = memory.ReadU8(c.S0 + 108u);
			c.V0 = c.V0 + 240u;
			memory.WriteU8(c.S0 + 108u, (byte)c.V0);
			c.V0 = memory.ReadU16(c.S0 + 28u);
			c.V1 = memory.ReadU8(c.S0 + 108u);
			c.V0 = c.V0 - 16u;
			if (c.V1 != 0u) {
				memory.WriteU16(c.S0 + 28u, (ushort)c.V0);
				goto label_254;
			}
			memory.WriteU16(c.S0 + 28u, (ushort)c.V0);
			label_163:
			c.A0 = c.S0;
			c.RA = 2149305912u;
			Dispatcher.Call(c, m, 2149253148u);
		}
		// Restores RA and S0 and frees the 24-byte frame.
		label_254:
		c.RA = memory.ReadU32(c.SP + 20u);
		c.S0 = memory.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}
}
