/*
 * Two entity routines that work on an emulated CPU context and memory: each entity is a pointer,
 * and its fields are read and written at fixed byte offsets. TE1_EntityBoneArcherArrow is a
 * per-call state machine keyed on the 16-bit step at +44. Its steps are setup at step 0, a flag
 * check, a 32-call countdown that ties the entity's position to two globals, and a moving step. It
 * can spawn two entities and then destroy itself. TE1_SpawnDustParticles allocates one entity,
 * fills it from the entity a global points to, then offsets and sizes it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_te1 {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_EntityBoneArcherArrow(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		// The 40-byte frame holds S0–S3 and RA; S1 keeps the entity pointer across calls that
		// overwrite A0.
		c.SP = c.SP - 40u;
		a.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A0;
		a.WriteU32(c.SP + 32u, c.RA);
		a.WriteU32(c.SP + 28u, c.S3);
		a.WriteU32(c.SP + 24u, c.S2);
		a.WriteU32(c.SP + 16u, c.S0);
		c.V1 = a.ReadU16(c.S1 + 44u);
		// S0 = 1 is the constant for the step-1 test and the +48 test in step 3; being
		// callee-saved it survives the calls.
		c.S0 = 1u;
		bool update = false;
		bool destroy = false;
		if (c.V1 == c.S0) {
			c.V0 = (c.V1 < 2) ? 1u : 0;
			update = true;
		} else {
			c.V0 = (c.V1 < 2) ? 1u : 0;
			if (c.V0 != 0) {
				if (c.V1 == 0) {
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 2612u;
					c.RA = 2149367296u;
					TE1_InitializeEntity(c, m);
					c.V1 = a.ReadU16(c.S1 + 20u);
					c.V0 = 22;
					// +20 picks the sign of the 32-bit value at +8: zero gives 0xFFFC0000
					// (-0x40000), nonzero gives 0x40000; +86 gets 22 either way.
					if (c.V1 == 0) {
						a.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFF));
						c.V0 = 4294705152u;
					} else {
						a.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0xFFFF));
						c.V0 = 262144u;
					}
					a.WriteU32(c.S1 + 8u, c.V0);
					c.V0 = a.ReadU16(c.S1 + 48u);
					// A nonzero +48 is added to +86, sets bit 4 of +25, and moves the entity
					// directly to step 3.
					if (c.V0 != 0u) {
						c.V0 = a.ReadU8(c.S1 + 25u);
						c.V1 = a.ReadU16(c.S1 + 86u);
						c.A0 = a.ReadU16(c.S1 + 48u);
						a.WriteU16(c.S1 + 60u, (ushort)0);
						c.V1 = c.V1 + (uint)(c.A0 & 0xFFFF);
						a.WriteU16(c.S1 + 86u, (ushort)(c.V1 & 0xFFFF));
						c.V1 = a.ReadU16(c.S1 + 48u);
						c.V0 = c.V0 | 4u;
						a.WriteU8(c.S1 + 25u, (byte)(c.V0 & 0xFF));
						c.V0 = 1;
						// +48 of 1 gives 0xFFFF8000 (-0x8000), any other nonzero value 0x8000; a
						// nonzero +20 then negates it, so +48 = 1 with +20 set ends at +0x8000.
						if (c.V1 != c.V0) {
							c.V0 = 32768u;
						} else {
							c.V0 = 32768u;
							c.V0 = 4294934528u;
						}
						a.WriteU32(c.S1 + 8u, c.V0);
						c.V0 = a.ReadU16(c.S1 + 20u);
						if (c.V0 == 0u) {
							c.A0 = 3;
						} else {
							c.A0 = 3;
							c.V0 = a.ReadU32(c.S1 + 8u);
							c.V0 = 0u - c.V0;
							a.WriteU32(c.S1 + 8u, c.V0);
						}
						c.V0 = 3223322624u;
						c.V0 = c.V0 | 8192u;
						c.V1 = a.ReadU32(c.S1 + 52u);
						a.WriteU16(c.S1 + 44u, (ushort)(c.A0 & 0xFFFF));
						c.V1 = c.V1 | c.V0;
						a.WriteU32(c.S1 + 52u, c.V1);
					} else {
						// With +48 zero, the update block below runs in this same call.
						update = true;
					}
				}
			} else {
				c.V0 = 2;
				if (c.V1 == c.V0) {
					// Step 2 rebuilds +2 and +6 as two globals minus the offsets saved at
					// +148/+150. Example: if +2 was 40 when the global was 100, +148 holds 60;
					// when the global reads 110, +2 becomes 50.
					c.V0 = 3;
					c.V0 = 2147942400u;
					c.V0 = a.ReadU16(c.V0 + 11914u);
					c.V1 = a.ReadU16(c.S1 + 148u);
					c.A0 = a.ReadU16(c.S1 + 150u);
					c.V0 = c.V0 - (uint)(c.V1 & 0xFFFF);
					a.WriteU16(c.S1 + 2u, (ushort)(c.V0 & 0xFFFF));
					c.V0 = a.ReadU16(c.S1 + 136u);
					c.V1 = 2147942400u;
					c.V1 = a.ReadU16(c.V1 + 11918u);
					c.V0 = c.V0 - 1u;
					c.V1 = c.V1 - (uint)(c.A0 & 0xFFFF);
					a.WriteU16(c.S1 + 136u, (ushort)(c.V0 & 0xFFFF));
					// Only the low 16 bits are tested; from the 32 set in the update block, the
					// 32nd step-2 call reaches 0 and destroys the entity.
					c.V0 = c.V0 << 16;
					if (c.V0 != 0u) {
						a.WriteU16(c.S1 + 6u, (ushort)(c.V1 & 0xFFFF));
					} else {
						a.WriteU16(c.S1 + 6u, (ushort)(c.V1 & 0xFFFF));
						destroy = true;
					}
				} else {
					c.V0 = 3;
					// Step 3 adds 0x2000 to +12 each call and moves +30 by 32: down when +48 is 1,
					// up otherwise. Steps above 3 do nothing.
					if (c.V1 == c.V0) {
						c.RA = 2149367736u;
						func_801C3A98(c, m);
						c.V0 = a.ReadU32(c.S1 + 12u);
						c.V1 = a.ReadU16(c.S1 + 48u);
						c.V0 = c.V0 + 8192u;
						if (c.V1 != c.S0) {
							a.WriteU32(c.S1 + 12u, c.V0);
							c.V0 = a.ReadU16(c.S1 + 30u);
							c.V0 = c.V0 + 32u;
						} else {
							a.WriteU32(c.S1 + 12u, c.V0);
							c.V0 = a.ReadU16(c.S1 + 30u);
							c.V0 = c.V0 - 32u;
						}
						a.WriteU16(c.S1 + 30u, (ushort)(c.V0 & 0xFFFF));
					}
				}
			}
		}
		if (update) {
			c.RA = 2149367468u;
			func_801C3A98(c, m);
			c.V0 = a.ReadU32(c.S1 + 52u);
			// Bit 0x100 of +52 chooses between spawning and checking for the step change.
			c.V0 = c.V0 & 256u;
			if (c.V0 == 0u) {
				c.S2 = 0u;
				c.V0 = a.ReadU8(c.S1 + 72u);
				c.V0 = c.V0 & 128u;
				// With bit 0x80 of +72 set, the code saves +2/+6 as offsets from the globals, arms
				// +136 with 32, clears +60 and advances the step by one.
				if (c.V0 != 0u) {
					c.V0 = 2147942400u;
					c.V0 = a.ReadU16(c.V0 + 11914u);
					c.A0 = a.ReadU16(c.S1 + 44u);
					c.V1 = a.ReadU16(c.S1 + 2u);
					c.A1 = a.ReadU16(c.S1 + 6u);
					c.A0 = c.A0 + 1u;
					c.V0 = c.V0 - (uint)(c.V1 & 0xFFFF);
					a.WriteU16(c.S1 + 148u, (ushort)(c.V0 & 0xFFFF));
					c.V1 = 2147942400u;
					c.V1 = a.ReadU16(c.V1 + 11918u);
					c.V0 = 32u;
					a.WriteU16(c.S1 + 136u, (ushort)(c.V0 & 0xFFFF));
					a.WriteU16(c.S1 + 60u, (ushort)0);
					a.WriteU16(c.S1 + 44u, (ushort)(c.A0 & 0xFFFF));
					c.V1 = c.V1 - (uint)(c.A1 & 0xFFFF);
					a.WriteU16(c.S1 + 150u, (ushort)(c.V1 & 0xFFFF));
				}
			} else {
				c.S2 = 0u;
				c.S3 = 2148007936u;
				c.S3 = c.S3 - 11512u;
				c.A0 = c.S3;
				// Two passes (S2 = 0, 1): each allocated entity is filled from this one with id 28
				// and given +48 = S2+1, so the two take opposite +30 directions in step 3. A
				// failed allocation skips that entity but still counts.
				while (true) {
					Interrupts.Poll(c, m);
					c.A1 = c.S3 + 6016u;
					c.RA = 2149367508u;
					TE1_AllocEntity(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0u) {
						c.A0 = 28u;
					} else {
						c.A0 = 28u;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 2149367532u;
						TE1_CreateEntityFromEntity(c, m);
						c.V0 = c.S2 + 1u;
						a.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 0xFFFF));
					}
					c.S2 = c.S2 + 1u;
					c.V0 = (c.S2 < 2) ? 1u : 0;
					if (c.V0 == 0u) {
						break;
					}
					c.A0 = c.S3;
				}
				c.A0 = c.S3;
				// The entity destroys itself after the loop, even if nothing was allocated.
				destroy = true;
			}
		}
		if (destroy) {
			c.A0 = c.S1;
			c.RA = 2149367720u;
			TE1_DestroyEntity(c, m);
		}
		c.RA = a.ReadU32(c.SP + 32u);
		c.S3 = a.ReadU32(c.SP + 28u);
		c.S2 = a.ReadU32(c.SP + 24u);
		c.S1 = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP = c.SP + 40u;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_SpawnDustParticles(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		c.SP = c.SP - 24u;
		c.A0 = 2148007936u;
		c.A0 = c.A0 - 11512u;
		c.A1 = c.A0 + 6016u;
		a.WriteU32(c.SP + 20u, c.RA);
		a.WriteU32(c.SP + 16u, c.S0);
		c.RA = 2149367844u;
		TE1_AllocEntity(c, m);
		c.S0 = c.V0;
		// With no entity allocated, the function only restores S0 and RA.
		if (c.S0 == 0u) {
			c.A0 = 6u;
		} else {
			c.A0 = 6u;
			c.A1 = 2147942400u;
			// The source pointer is reloaded from the global each time it is needed.
			c.A1 = a.ReadU32(c.A1 - 15764u);
			c.A2 = c.S0;
			c.RA = 2149367872u;
			TE1_CreateEntityFromEntity(c, m);
			c.V0 = a.ReadU16(c.S0 + 6u);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 - 15764u);
			// +6 gains 24; +2 moves by 8, minus when the source's +20 is nonzero, plus when it is
			// zero.
			c.V0 = c.V0 + 24u;
			a.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0xFFFF));
			c.V0 = a.ReadU16(c.V1 + 20u);
			if (c.V0 != 0u) {
				c.V0 = a.ReadU16(c.S0 + 2u);
				c.V0 = c.V0 - 8u;
			} else {
				c.V0 = a.ReadU16(c.S0 + 2u);
				c.V0 = c.V0 + 8u;
			}
			a.WriteU16(c.S0 + 2u, (ushort)(c.V0 & 0xFFFF));
			// The code sets the low two bits of +25, +26 and +28 to 160, +48 to 16, and +36 to the
			// source's +36 plus 2.
			c.V0 = a.ReadU8(c.S0 + 25u);
			c.V0 = c.V0 | 3u;
			a.WriteU8(c.S0 + 25u, (byte)(c.V0 & 0xFF));
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 - 15764u);
			c.V0 = 160u;
			a.WriteU16(c.S0 + 28u, (ushort)(c.V0 & 0xFFFF));
			a.WriteU16(c.S0 + 26u, (ushort)(c.V0 & 0xFFFF));
			c.V0 = a.ReadU16(c.V1 + 36u);
			c.V1 = 16u;
			a.WriteU16(c.S0 + 48u, (ushort)(c.V1 & 0xFFFF));
			c.V0 = c.V0 + 2u;
			a.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0xFFFF));
		}
		c.RA = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}
}
