/*
 * Two entity routines that take the entity address in A0, save the registers they use on the
 * emulated stack, branch on the step halfword at +44 and restore before returning.
 * func_us_801A1940 builds a 52-byte record from an index returned by a dispatched call. It
 * rewrites a halfword table through byte index triples, and moves the entity through step-2
 * substates while shifting other shared halfwords by how far it moved. It then writes four corner
 * points into that record from its +2 and +6 halfwords. It keeps state between calls: +124 holds
 * the last collision result and +134 the position recorded at the end of the call.
 * EntityLionLamp_rtop initializes and animates on steps 0 and 1, and on step 255 prints +86 and
 * nudges it up or down when two bits of a shared halfword become set.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rtop {
	/// <summary>
	/// Reserves 48 bytes of emulated stack and saves S0 to S3 and RA; every exit passes through
	/// L15, which restores them from the same slots.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_us_801A1940(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory) m;
		c.SP = c.SP - 48u;
		a.WriteU32(c.SP + 24u, c.S0);
		c.S0 = c.A0;
		a.WriteU32(c.SP + 40u, c.RA);
		a.WriteU32(c.SP + 36u, c.S3);
		a.WriteU32(c.SP + 32u, c.S2);
		a.WriteU32(c.SP + 28u, c.S1);
		// The shared word gets 1024 while the step is 0, otherwise the signed +134 value recorded
		// by the previous call.
		c.V0 = a.ReadU16(c.S0 + 44u);
		if (c.V0 == 0u) {
			c.V0 = 1024u;
		} else {
			c.V0 = 1024u;
			c.V0 = (uint)((short) a.ReadU16(c.S0 + 134u));
		}
		c.At = 2149253120u;
		a.WriteU32(c.At + 4312u, c.V0);
		// Step 0 initializes, step 1 runs the collision-triggered table frames, step 2 runs the
		// movement substates at L4, and any other step goes straight to the tail at L12.
		c.V1 = a.ReadU16(c.S0 + 44u);
		c.S1 = 1u;
		if (c.V1 == c.S1) {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		} else {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0u) {
				if (c.V1 != 0u) {
					goto L12;
				}
			} else {
				c.V0 = 2u;
				if (c.V1 != c.V0) {
					goto L12;
				}
				goto L4;
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1472u;
			c.RA = 2149194180u;
			InitializeEntity_rtop(c, m);
			c.V0 = 12u;
			a.WriteU16(c.S0 + 86u, (ushort) c.V0);
			c.V0 = a.ReadU8(c.S0 + 48u);
			c.A3 = 1u;
			a.WriteU16(c.S0 + 60u, (ushort) c.A3);
			a.WriteU16(c.S0 + 136u, (ushort) 0u);
			// +126 takes bit 0 of the byte at +48 and later picks the +12 value: 1 gives
			// 0xFFFF8000, 0 gives 0x8000.
			c.V0 = c.V0 & 1u;
			a.WriteU8(c.S0 + 126u, (byte) c.V0);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 12434u);
			// +6 starts as 431 minus the shared halfword, so the sum stored at +134 equals 431
			// right after init.
			c.V0 = 431u;
			c.V0 = c.V0 - c.V1;
			a.WriteU16(c.S0 + 6u, (ushort) c.V0);
			c.V0 = 2147745792u;
			// If bit 0 of this shared byte is set (L3 writes 1 to it), init goes directly to step
			// 2, substep 1, and applies the final table state at once.
			c.V0 = a.ReadU8(c.V0 - 16769u);
			c.V0 = c.V0 & 1u;
			if (c.V0 == 0u) {
				c.A1 = 0u;
			} else {
				c.A1 = 0u;
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 2264u;
				c.A2 = 2147745792u;
				c.A2 = c.A2 - 16124u;
				c.V0 = 2u;
				a.WriteU16(c.S0 + 44u, (ushort) c.V0);
				a.WriteU16(c.S0 + 46u, (ushort) c.A3);
				// Each of 8 byte triples names a destination and, in its third byte, a source
				// index into the halfword table at A2; table[b0] = table[b2] matches the last
				// frame of the step-1 sequence.
				while (true) {
					Interrupts.Poll(c, m);
					c.V1 = a.ReadU8(c.A0);
					c.V0 = a.ReadU8(c.A0 + 2u);
					c.A1 = c.A1 + 1u;
					c.V1 = c.V1 << 1;
					c.V0 = c.V0 << 1;
					c.V0 = c.V0 + c.A2;
					c.V0 = a.ReadU16(c.V0);
					c.V1 = c.V1 + c.A2;
					a.WriteU16(c.V1, (ushort) c.V0);
					c.V0 = (uint)((int)c.A1 < 8 ? 1 : 0);
					if (c.V0 == 0u) {
						break;
					}
					c.A0 = c.A0 + 3u;
				}
				c.A0 = c.A0 + 3u;
				c.A0 = 4u;
				goto L0;
			}
			a.WriteU16(c.S0 + 44u, (ushort) c.A3);
			c.A0 = 4u;
			L0:;
			a.WriteU8(c.S0 + 124u, (byte) 0u);
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 14408u);
			c.A1 = 1u;
			c.RA = 2149194372u;
			// Called with A0 = 4 and A1 = 1 through a pointer in shared memory; a sign-extended
			// result of -1 destroys the entity and jumps to L15, skipping every tail write.
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int) c.V0 >> 16);
			c.V0 = 4294967295u;
			if (c.A0 != c.V0) {
				c.V0 = c.A0 << 1;
			} else {
				c.V0 = c.A0 << 1;
				c.A0 = c.S0;
				c.RA = 2149194400u;
				DestroyEntity_rtop(c, m);
				goto L15;
			}
			// Index times 52: 2i, plus i is 3i, shift gives 12i, plus i is 13i, shift gives 52i;
			// index 3 lands 156 bytes past the table base.
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			c.A1 = c.V0 + c.V1;
			c.V0 = a.ReadU32(c.S0 + 52u);
			c.V1 = 8388608u;
			// +100 keeps the index, +156 the record address the tail writes through, and bit
			// 0x800000 is set in the +52 flags.
			a.WriteU32(c.S0 + 100u, c.A0);
			a.WriteU32(c.S0 + 156u, c.A1);
			c.V0 = c.V0 | c.V1;
			a.WriteU32(c.S0 + 52u, c.V0);
			// Constant fields of the record; several bytes are written to two offsets at once.
			c.V0 = 14u;
			a.WriteU16(c.A1 + 26u, (ushort) c.V0);
			c.V0 = 210u;
			a.WriteU16(c.A1 + 14u, (ushort) c.V0);
			c.V0 = 64u;
			a.WriteU8(c.A1 + 36u, (byte) c.V0);
			a.WriteU8(c.A1 + 12u, (byte) c.V0);
			c.V0 = 95u;
			a.WriteU8(c.A1 + 48u, (byte) c.V0);
			a.WriteU8(c.A1 + 24u, (byte) c.V0);
			c.V0 = 112u;
			a.WriteU8(c.A1 + 25u, (byte) c.V0);
			a.WriteU8(c.A1 + 13u, (byte) c.V0);
			c.V0 = 127u;
			a.WriteU8(c.A1 + 49u, (byte) c.V0);
			a.WriteU8(c.A1 + 37u, (byte) c.V0);
			c.V0 = 109u;
			a.WriteU16(c.A1 + 38u, (ushort) c.V0);
			c.V0 = 19u;
			a.WriteU16(c.A1 + 50u, (ushort) c.V0);
			goto L12;
		}
		// Step 1: the collision query gets 16, 7 and flags 4, and its result in S2 is also tested
		// at L12.
		c.A0 = c.S0;
		c.A1 = 16u;
		c.A2 = 7u;
		c.A3 = 4u;
		c.RA = 2149194564u;
		GetPlayerCollisionWith_rtop(c, m);
		// Substep 0 waits for bit 4, substep 1 plays three table frames, substep 2 goes to L3, and
		// higher values do nothing here.
		c.V1 = a.ReadU16(c.S0 + 46u);
		if (c.V1 == c.S1) {
			c.S2 = c.V0;
		} else {
			c.S2 = c.V0;
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0u) {
				if (c.V1 == 0u) {
					c.V0 = c.S2 & 4u;
					goto L1;
				}
				c.V0 = c.S2 & 4u;
				goto L12;
			}
			c.V0 = 2u;
			if (c.V1 == c.V0) {
				c.A0 = 2u;
				goto L3;
			}
			c.A0 = 2u;
			goto L12;
			L1:;
			// Both branches leave +80 = 0 and +82 = 1, so L2 applies frame 0 at once; only bit 4
			// in the result also advances to substep 1.
			if (c.V0 == 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				c.V1 = a.ReadU16(c.S0 + 46u);
				a.WriteU16(c.S0 + 82u, (ushort) c.V0);
				a.WriteU16(c.S0 + 80u, (ushort) 0u);
				c.V1 = c.V1 + 1u;
				a.WriteU16(c.S0 + 46u, (ushort) c.V1);
				goto L2;
			}
			a.WriteU16(c.S0 + 80u, (ushort) 0u);
			a.WriteU16(c.S0 + 82u, (ushort) c.V0);
		}
		L2:;
		// The table is rewritten only when this countdown hits zero, after which it reloads with
		// 6, so frames advance every sixth call.
		c.V0 = a.ReadU16(c.S0 + 82u);
		c.V0 = c.V0 - 1u;
		a.WriteU16(c.S0 + 82u, (ushort) c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0u) {
			c.V0 = 6u;
			goto L12;
		}
		c.V0 = 6u;
		a.WriteU16(c.S0 + 82u, (ushort) c.V0);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2264u;
		c.A1 = 0u;
		c.A2 = 2147745792u;
		c.A2 = c.A2 - 16124u;
		// Same copy as the init loop, but the source byte sits +80 bytes into each triple; frame 0
		// reads the destination byte itself, so those entries stay unchanged.
		while (true) {
			Interrupts.Poll(c, m);
			c.A1 = c.A1 + 1u;
			c.V0 = a.ReadU16(c.S0 + 80u);
			c.V1 = a.ReadU8(c.A0);
			c.V0 = c.A0 + c.V0;
			c.V0 = a.ReadU8(c.V0);
			c.V1 = c.V1 << 1;
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 + c.A2;
			c.V0 = a.ReadU16(c.V0);
			c.V1 = c.V1 + c.A2;
			a.WriteU16(c.V1, (ushort) c.V0);
			c.V0 = (uint)((int)c.A1 < 8 ? 1 : 0);
			if (c.V0 == 0u) {
				break;
			}
			c.A0 = c.A0 + 3u;
		}
		c.A0 = c.A0 + 3u;
		// After the third frame +80 reaches 3 and the substep advances to 2.
		c.V0 = a.ReadU16(c.S0 + 80u);
		c.V0 = c.V0 + 1u;
		a.WriteU16(c.S0 + 80u, (ushort) c.V0);
		c.V0 = a.ReadU16(c.S0 + 80u);
		c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
		if (c.V0 != 0u) {
			goto L12;
		}
		c.V0 = a.ReadU16(c.S0 + 46u);
		c.V0 = c.V0 + 1u;
		a.WriteU16(c.S0 + 46u, (ushort) c.V0);
		goto L12;
		L3:;
		// Sets the byte that init tests, so a later init takes the step-2 branch; +12 and +140 =
		// 40 are set before SetStep_rtop runs with A0 = 2.
		c.V0 = 1u;
		c.At = 2147745792u;
		a.WriteU8(c.At - 16769u, (byte) c.V0);
		c.V0 = 4294934528u;
		a.WriteU32(c.S0 + 12u, c.V0);
		c.V0 = 40u;
		a.WriteU32(c.S0 + 140u, c.V0);
		c.RA = 2149194864u;
		SetStep_rtop(c, m);
		goto L12;
		L4:;
		// Step 2: S3 points at a shared structure whose halfword at +6 is shifted along with this
		// entity below.
		c.A0 = a.ReadU16(c.S0 + 46u);
		c.S3 = 2147942400u;
		c.S3 = c.S3 + 13272u;
		if (c.A0 != 0u) {
			if (c.A0 != c.S1) {
				goto L6;
			}
		} else {
			// From 432 up, +126 becomes 1, +12 is cleared and the substep advances; below 175,
			// +126 and +12 are cleared, the shared word is zeroed and the substep is forced to 1;
			// values between change nothing.
			c.V0 = (uint)((short) a.ReadU16(c.S0 + 134u));
			c.V0 = (uint)((int)c.V0 < 432 ? 1 : 0);
			if (c.V0 != 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				c.V1 = a.ReadU16(c.S0 + 46u);
				a.WriteU8(c.S0 + 126u, (byte) c.V0);
				a.WriteU32(c.S0 + 12u, 0u);
				c.V1 = c.V1 + 1u;
				a.WriteU16(c.S0 + 46u, (ushort) c.V1);
			}
			c.V0 = (uint)((short) a.ReadU16(c.S0 + 134u));
			c.V0 = (uint)((int)c.V0 < 175 ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = 1u;
				goto L6;
			}
			c.V0 = 1u;
			a.WriteU8(c.S0 + 126u, (byte) 0u);
			a.WriteU32(c.S0 + 12u, 0u);
			c.At = 2149253120u;
			a.WriteU32(c.At + 4312u, 0u);
			a.WriteU16(c.S0 + 46u, (ushort) c.V0);
			goto L6;
		}
		// A1 is 1 when the two shared signed halfwords sum to at least 256; the +140 countdown
		// runs only while the shared word is 1 and A1 differs from +126, otherwise it reloads with
		// 64.
		c.V0 = 2147942400u;
		c.V0 = (uint)((short) a.ReadU16(c.V0 + 13278u));
		c.V1 = 2147942400u;
		c.V1 = (uint)((short) a.ReadU16(c.V1 + 12434u));
		c.V0 = c.V0 + c.V1;
		c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
		c.V1 = 2147942400u;
		c.V1 = a.ReadU32(c.V1 + 12064u);
		if (c.V1 != c.A0) {
			c.A1 = c.V0 ^ 1u;
		} else {
			c.A1 = c.V0 ^ 1u;
			c.V0 = a.ReadU8(c.S0 + 126u);
			if (c.A1 != c.V0) {
				c.V0 = a.ReadU32(c.S0 + 140u);
				c.V0 = c.V0 - 1u;
				goto L5;
			}
		}
		c.V0 = 64u;
		L5:;
		a.WriteU32(c.S0 + 140u, c.V0);
		// When the countdown reaches 0 (64 calls after a reload), or the last saved result had bit
		// 4, +12 is set from +126 and the substep returns to 0.
		c.V0 = a.ReadU32(c.S0 + 140u);
		if (c.V0 != 0u) {
			c.V0 = a.ReadU8(c.S0 + 124u);
			c.V0 = c.V0 & 4u;
			if (c.V0 == 0u) {
				goto L6;
			}
		}
		c.V0 = a.ReadU8(c.S0 + 126u);
		if (c.V0 != 0u) {
			c.V0 = 4294934528u;
		} else {
			c.V0 = 4294934528u;
			c.V0 = 32768u;
		}
		a.WriteU32(c.S0 + 12u, c.V0);
		a.WriteU16(c.S0 + 46u, (ushort) 0u);
		L6:;
		// +8 is zeroed just before MoveEntity_rtop runs.
		a.WriteU32(c.S0 + 8u, 0u);
		c.RA = 2149195148u;
		MoveEntity_rtop(c, m);
		c.V0 = a.ReadU16(c.S0 + 136u);
		c.V1 = a.ReadU8(c.S0 + 124u);
		c.V0 = c.V0 + 1u;
		c.V1 = c.V1 & 4u;
		if (c.V1 == 0u) {
			a.WriteU16(c.S0 + 136u, (ushort) c.V0);
		} else {
			a.WriteU16(c.S0 + 136u, (ushort) c.V0);
			// A1 is how far +6 plus the shared halfword moved since +134 was recorded, e.g. 300
			// against 296 gives 4; a rise always applies, a fall only while bit 1 of the word at
			// 12064 is clear, and zero never does.
			c.V0 = a.ReadU16(c.S0 + 6u);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU16(c.V1 + 12434u);
			c.A0 = a.ReadU16(c.S0 + 134u);
			c.V0 = c.V0 + c.V1;
			c.A1 = c.V0 - c.A0;
			c.V0 = c.A1 << 16;
			c.V0 = (uint)((int) c.V0 >> 16);
			if ((int)c.V0 <= 0) {
				if ((int)c.V0 >= 0) {
					goto L7;
				}
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 + 12064u);
				c.V0 = c.V0 ^ 2u;
				c.V0 = c.V0 & 2u;
				if (c.V0 == 0u) {
					goto L7;
				}
			}
			c.V0 = 2148073472u;
			c.V0 = c.V0 + 29838u;
			c.V1 = a.ReadU16(c.S3 + 6u);
			c.A0 = a.ReadU16(c.V0);
			c.V1 = c.A1 + c.V1;
			c.A0 = c.A1 + c.A0;
			a.WriteU16(c.S3 + 6u, (ushort) c.V1);
			a.WriteU16(c.V0, (ushort) c.A0);
		}
		L7:;
		// While the +138 countdown is nonzero the flags drop bit 4; flag 16 is added when both
		// nibbles of +128 are nonzero.
		c.V0 = (uint)((short) a.ReadU16(c.S0 + 138u));
		c.A3 = 4u;
		if (c.V0 == 0u) {
			c.V1 = c.V0;
		} else {
			c.V1 = c.V0;
			c.V0 = c.V1 - 1u;
			a.WriteU16(c.S0 + 138u, (ushort) c.V0);
			c.A3 = 0u;
		}
		c.V1 = a.ReadU16(c.S0 + 128u);
		c.V0 = c.V1 & 15u;
		if (c.V0 == 0u) {
			c.A0 = c.S0;
		} else {
			c.A0 = c.S0;
			c.V0 = c.V1 & 240u;
			if (c.V0 == 0u) {
				c.A1 = 16u;
				goto L8;
			}
			c.A1 = 16u;
			c.A3 = c.A3 | 16u;
		}
		c.A1 = 16u;
		L8:;
		c.A2 = 7u;
		c.A3 = c.A3 & 65535u;
		c.RA = 2149195360u;
		GetPlayerCollisionWith_rtop(c, m);
		// The low nibble of +128 indexes a halfword table added to +6, negated when the high
		// nibble is set, and +128 drops by one each call; 8 adds entries 8 down to 1, while 24
		// (0x18) subtracts them and stops at 0x10.
		c.V1 = a.ReadU16(c.S0 + 128u);
		c.A0 = c.V1 & 15u;
		if (c.A0 == 0u) {
			c.S2 = c.V0;
		} else {
			c.S2 = c.V0;
			c.V0 = c.V1 & 240u;
			if (c.V0 == 0u) {
				c.V0 = c.A0 << 1;
			} else {
				c.V0 = c.A0 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.V0 = a.ReadU16(c.At + 2246u);
				c.A1 = 0u - c.V0;
				goto L9;
			}
			c.V0 = c.V1 << 16;
			c.V0 = (uint)((int) c.V0 >> 15);
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.A1 = a.ReadU16(c.At + 2246u);
			L9:;
			c.V0 = a.ReadU16(c.S0 + 6u);
			c.V0 = c.A1 + c.V0;
			a.WriteU16(c.S0 + 6u, (ushort) c.V0);
			// With bit 4 in the result the same offset also moves S3+6 and the other shared
			// halfword.
			c.V0 = c.S2 & 4u;
			if (c.V0 != 0u) {
				c.V0 = 2148073472u;
				c.V0 = c.V0 + 29838u;
				c.V1 = a.ReadU16(c.S3 + 6u);
				c.A0 = a.ReadU16(c.V0);
				c.V1 = c.A1 + c.V1;
				c.A0 = c.A1 + c.A0;
				a.WriteU16(c.S3 + 6u, (ushort) c.V1);
				a.WriteU16(c.V0, (ushort) c.A0);
			}
			c.V0 = a.ReadU16(c.S0 + 128u);
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.S0 + 128u, (ushort) c.V0);
		}
		// With bit 4, a function held in shared memory is called with A0 = 0 and A1 = 1; a +128 =
		// 8 sequence starts only if the previous result was not exactly 4, no sequence runs and
		// S3+14 is positive.
		c.V0 = c.S2 & 4u;
		if (c.V0 == 0u) {
			c.A0 = 0u;
		} else {
			c.A0 = 0u;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 14300u);
			c.A1 = 1u;
			c.RA = 2149195540u;
			Dispatcher.Call(c, m, c.V0);
			c.V1 = a.ReadU8(c.S0 + 124u);
			c.V0 = 4u;
			if (c.V1 == c.V0) {
				c.V0 = c.S2 & 2u;
				goto L11;
			}
			c.V0 = c.S2 & 2u;
			c.V0 = a.ReadU16(c.S0 + 128u);
			c.V0 = c.V0 & 15u;
			if (c.V0 != 0u) {
				c.V0 = c.S2 & 2u;
				goto L11;
			}
			c.V0 = c.S2 & 2u;
			c.V0 = (uint)((short) a.ReadU16(c.S3 + 14u));
			if ((int)c.V0 <= 0) {
				c.V0 = 8u;
				goto L10;
			}
			c.V0 = 8u;
			a.WriteU16(c.S0 + 128u, (ushort) c.V0);
			goto L10;
		}
		// Losing bit 4 after having it on the previous call starts the 8-call +138 countdown.
		c.V0 = a.ReadU8(c.S0 + 124u);
		c.V0 = c.V0 & 4u;
		if (c.V0 == 0u) {
			c.V0 = 8u;
		} else {
			c.V0 = 8u;
			a.WriteU16(c.S0 + 138u, (ushort) c.V0);
		}
		L10:;
		c.V0 = c.S2 & 2u;
		L11:;
		// Bit 2 in the result starts the 24 sequence if none is running.
		if (c.V0 != 0u) {
			c.V0 = a.ReadU16(c.S0 + 128u);
			c.V0 = c.V0 & 15u;
			if (c.V0 != 0u) {
				c.V0 = 24u;
			} else {
				c.V0 = 24u;
				a.WriteU16(c.S0 + 128u, (ushort) c.V0);
			}
		}
		// Read back next call as the previous collision result.
		a.WriteU8(c.S0 + 124u, (byte) c.S2);
		L12:;
		// +22 cycles 0 to 8, advancing when the shared counter is a multiple of 6 while S2 is
		// nonzero, or of 8 while S2 is zero.
		if (c.S2 == 0u) {
			c.V0 = 2863267840u;
		} else {
			c.V0 = 2863267840u;
			c.A0 = 2147745792u;
			c.A0 = a.ReadU32(c.A0 - 13928u);
			c.V0 = c.V0 | 43691u;
			// The high word of the product with 0xAAAAAAAB, shifted by 2, is the counter divided
			// by 6; 20 gives 3, and 18 differs from 20, so no advance.
			ulong b = (ulong)c.A0 * (ulong)c.V0;
			c.LO = (uint)b;
			c.HI = (uint)(b >> 32);
			c.V1 = (uint)((ulong)(c.HI));
			c.V1 = c.V1 >> 2;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 1;
			if (c.A0 != c.V0) {
				goto L14;
			}
			goto L13;
		}
		c.V0 = 2147745792u;
		c.V0 = a.ReadU32(c.V0 - 13928u);
		c.V0 = c.V0 & 7u;
		if (c.V0 != 0u) {
			goto L14;
		}
		L13:;
		c.V0 = a.ReadU16(c.S0 + 22u);
		c.V0 = c.V0 + 1u;
		a.WriteU16(c.S0 + 22u, (ushort) c.V0);
		L14:;
		c.V0 = a.ReadU16(c.S0 + 22u);
		// Values of 9 and above wrap to 0.
		c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
		if (c.V0 == 0u) {
			a.WriteU16(c.S0 + 22u, (ushort) 0u);
		}
		// +132 and +134 store +2 and +6 plus two shared halfwords; +134 is the reference read back
		// next call.
		c.V0 = a.ReadU16(c.S0 + 2u);
		c.V1 = 2147942400u;
		c.V1 = a.ReadU16(c.V1 + 12430u);
		c.A1 = a.ReadU32(c.S0 + 156u);
		c.V0 = c.V0 + c.V1;
		c.V1 = a.ReadU16(c.S0 + 6u);
		a.WriteU16(c.S0 + 132u, (ushort) c.V0);
		c.V0 = a.ReadU16(c.S0 + 2u);
		c.A0 = 2147942400u;
		c.A0 = a.ReadU16(c.A0 + 12434u);
		c.V0 = c.V0 - 16u;
		c.V1 = c.V1 + c.A0;
		a.WriteU16(c.S0 + 134u, (ushort) c.V1);
		// Four points go into the record: +2 minus or plus 16, and +6 plus 8 or 24; +2 = 100 and
		// +6 = 50 give 84 and 116, with 58 and 74.
		a.WriteU16(c.A1 + 32u, (ushort) c.V0);
		a.WriteU16(c.A1 + 8u, (ushort) c.V0);
		c.V0 = a.ReadU16(c.S0 + 2u);
		c.V0 = c.V0 + 16u;
		a.WriteU16(c.A1 + 44u, (ushort) c.V0);
		a.WriteU16(c.A1 + 20u, (ushort) c.V0);
		c.V0 = a.ReadU16(c.S0 + 6u);
		c.V0 = c.V0 + 8u;
		a.WriteU16(c.A1 + 22u, (ushort) c.V0);
		a.WriteU16(c.A1 + 10u, (ushort) c.V0);
		c.V0 = a.ReadU16(c.S0 + 6u);
		c.V0 = c.V0 + 24u;
		a.WriteU16(c.A1 + 46u, (ushort) c.V0);
		a.WriteU16(c.A1 + 34u, (ushort) c.V0);
		L15:;
		c.RA = a.ReadU32(c.SP + 40u);
		c.S3 = a.ReadU32(c.SP + 36u);
		c.S2 = a.ReadU32(c.SP + 32u);
		c.S1 = a.ReadU32(c.SP + 28u);
		c.S0 = a.ReadU32(c.SP + 24u);
		c.SP = c.SP + 48u;
	}

	/// <summary>
	/// Step 0 initializes, sets +36 to 88 and falls into the step-1 animation; step 255 prints and
	/// edits +86; other steps return at once.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityLionLamp_rtop(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory) m;
		c.SP = c.SP - 24u;
		a.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		a.WriteU32(c.SP + 20u, c.RA);
		c.V1 = a.ReadU16(c.S0 + 44u);
		c.V0 = 1u;
		if (c.V1 == c.V0) {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		} else {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0u) {
				if (c.V1 != 0u) {
					goto L1;
				}
			} else {
				c.V0 = 255u;
				if (c.V1 != c.V0) {
					goto L1;
				}
				goto L0;
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 1472u;
			c.RA = 2149196032u;
			InitializeEntity_rtop(c, m);
			c.V0 = 88u;
			a.WriteU16(c.S0 + 36u, (ushort) c.V0);
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2288u;
		c.A1 = c.S0;
		c.RA = 2149196056u;
		// After animating, +22 becomes 1 when bit 0 of the shared counter is clear and 0 when set.
		AnimateEntity_rtop(c, m);
		c.V0 = 2147745792u;
		c.V0 = a.ReadU32(c.V0 - 13928u);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			a.WriteU16(c.S0 + 22u, (ushort) 0u);
			goto L1;
		}
		a.WriteU16(c.S0 + 22u, (ushort) c.V0);
		goto L1;
		L0:;
		// Step 255: prints the signed +86 value through FntPrint.
		c.A1 = (uint)((short) a.ReadU16(c.S0 + 86u));
		c.A0 = 2149187584u;
		c.A0 = c.A0 - 904u;
		c.RA = 2149196116u;
		SoTN_main.FntPrint(c, m);
		// Bit 0x80 raises +86 once each time it becomes set: +48 latches while it stays set and
		// clears when it drops; while latched, the call returns before bit 0x20 is checked.
		c.V0 = 2148073472u;
		c.V0 = a.ReadU16(c.V0 + 29848u);
		c.V0 = c.V0 & 128u;
		if (c.V0 != 0u) {
			c.V0 = a.ReadU16(c.S0 + 48u);
			if (c.V0 != 0u) {
				goto L1;
			}
			c.V0 = a.ReadU16(c.S0 + 86u);
			c.V1 = a.ReadU16(c.S0 + 48u);
			c.V0 = c.V0 + 1u;
			c.V1 = c.V1 | 1u;
			a.WriteU16(c.S0 + 86u, (ushort) c.V0);
			a.WriteU16(c.S0 + 48u, (ushort) c.V1);
		} else {
			a.WriteU16(c.S0 + 48u, (ushort) 0u);
		}
		// Bit 0x20 lowers +86 the same way, with +46 as its latch.
		c.V0 = 2148073472u;
		c.V0 = a.ReadU16(c.V0 + 29848u);
		c.V0 = c.V0 & 32u;
		if (c.V0 != 0u) {
			c.V0 = a.ReadU16(c.S0 + 46u);
			if (c.V0 == 0u) {
				c.V0 = a.ReadU16(c.S0 + 86u);
				c.V1 = a.ReadU16(c.S0 + 46u);
				c.V0 = c.V0 - 1u;
				c.V1 = c.V1 | 1u;
				a.WriteU16(c.S0 + 86u, (ushort) c.V0);
				a.WriteU16(c.S0 + 46u, (ushort) c.V1);
			}
		} else {
			a.WriteU16(c.S0 + 46u, (ushort) 0u);
		}
		L1:;
		c.RA = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}
}
