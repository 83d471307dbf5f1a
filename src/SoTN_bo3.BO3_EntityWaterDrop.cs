/*
 * Runs a short-lived effect entity and fades groups of bytes. BO3_EntityWaterDrop reads the step
 * at entity offset 44. On step 0 it gets a chain of 52-byte nodes through an indirect call and
 * seeds each node with random values around the entity's halfwords at 2 and 6. On step 1 it counts
 * down offset 124 and moves each node by a velocity that grows until it passes 32768, after which
 * three of the node's bytes drop each frame. The node index kept at offset 100 links the two
 * steps. func_801A2A90 subtracts an amount from two groups of three bytes, clamped at zero, and
 * reports whether any byte stayed positive.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo3 {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void BO3_EntityWaterDrop(CpuContext c, IMemory m) {
		var mem = (PSMemory)m;

		// The 48-byte frame holds RA and S0–S5, which l_L39 restores on every exit path.
		c.SP = c.SP - 48u;
		mem.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A0;
		mem.WriteU32(c.SP + 40u, c.RA);
		mem.WriteU32(c.SP + 36u, c.S5);
		mem.WriteU32(c.SP + 32u, c.S4);
		mem.WriteU32(c.SP + 28u, c.S3);
		mem.WriteU32(c.SP + 24u, c.S2);
		mem.WriteU32(c.SP + 16u, c.S0);
		c.S5 = mem.ReadU16(c.S1 + 2u);
		c.V1 = mem.ReadU16(c.S1 + 44u);
		c.S4 = mem.ReadU16(c.S1 + 6u);
		// Step 0 initializes and step 1 jumps to the update at L_L5E. Any other step returns
		// without changing anything.
		if (c.V1 == 0u) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			if (c.V1 != c.V0) {
				goto l_L39;
			}
			goto L_L5E;
		}

		c.A0 = 2149056512u;
		c.A0 = c.A0 + 1416u;
		c.RA = 2149197892u;
		BO3_InitializeEntity(c, mem);
		c.A0 = 17u;
		c.V0 = 2147745792u;
		c.V0 = mem.ReadU32(c.V0 - 14368u);
		c.A1 = 33u;
		c.RA = 2149197916u;
		Dispatcher.Call(c, mem, c.V0);
		// The call's result is sign-extended from 16 bits, so 0xFFFF becomes -1, which is treated
		// as failure and destroys the entity at once.
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		c.V0 = 4294967295u;
		if (c.A0 == c.V0) {
			c.V0 = c.A0 << 1;
			goto L_L94;
		}

		// Multiplies the index by 52 through shifts and adds: 3A, 12A, 13A, then 52A. Index 2
		// gives byte offset 104.
		c.V0 = c.A0 << 1;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u;
		c.V1 = c.V1 + 28652u;
		c.S0 = c.V0 + c.V1;
		c.S2 = 255u;
		c.S3 = 2u;
		c.V0 = 47u;
		// Each update subtracts 1 from 47, so the 47th update call reaches 0 and destroys the
		// entity.
		mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
		c.V0 = mem.ReadU32(c.S1 + 52u);
		c.V1 = 8388608u;
		// Saves the index so the update step can rebuild the same node pointer.
		mem.WriteU32(c.S1 + 100u, c.A0);
		c.V0 = c.V0 | c.V1;
		mem.WriteU32(c.S1 + 52u, c.V0);
		c.V0 = 115u;
		while (true) {
			Interrupts.Poll(c, mem);
			mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S1 + 36u);
			c.V1 = mem.ReadU32(c.S0 + 0u);
			c.V0 = c.V0 + 2u;
			// A node whose link word is 0 ends the chain. It gets no random values and is reset at
			// L_L17C instead.
			if (c.V1 == 0u) {
				mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
				goto L_L17C;
			}

			mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
			mem.WriteU16(c.S0 + 20u, (ushort)0);
			mem.WriteU16(c.S0 + 16u, (ushort)0);
			c.RA = 2149198040u;
			SoTN_main.rand(c, mem);
			// The starting velocity at node offset 28 is rand() times 8 plus the entity's word at
			// 12.
			c.V1 = mem.ReadU32(c.S1 + 12u);
			c.V0 = c.V0 << 3;
			c.V0 = c.V0 + c.V1;
			mem.WriteU32(c.S0 + 28u, c.V0);
			c.RA = 2149198060u;
			SoTN_main.rand(c, mem);
			c.V0 = c.V0 & 15u;
			c.V0 = c.S4 + c.V0;
			mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
			c.RA = 2149198076u;
			SoTN_main.rand(c, mem);
			// Masking to 0..31 and subtracting 16 spreads this value from -16 to +15 around S5.
			// The value at 22 only adds 0..15 to S4.
			c.V0 = c.V0 & 31u;
			c.V0 = c.S5 + c.V0;
			c.V0 = c.V0 - 16u;
			mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
			c.RA = 2149198096u;
			SoTN_main.rand(c, mem);
			c.V0 = c.V0 & 15u;
			c.V1 = mem.ReadU16(c.S0 + 18u);
			c.A0 = mem.ReadU16(c.S0 + 22u);
			// The node countdown at 36 starts at 32..47. When an update brings it to zero, bit 8
			// of the halfword at 50 is set.
			c.V0 = c.V0 + 32u;
			mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
			// Offsets 8 and 10 keep the saved copy that each update restores 18 and 22 from.
			mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
			mem.WriteU16(c.S0 + 10u, (ushort)c.A0);
			mem.WriteU8(c.S0 + 4u, (byte)c.S2);
			mem.WriteU8(c.S0 + 5u, (byte)c.S2);
			mem.WriteU8(c.S0 + 6u, (byte)c.S2);
			mem.WriteU8(c.S0 + 12u, (byte)c.S3);
			mem.WriteU8(c.S0 + 13u, (byte)c.S3);
			c.S0 = mem.ReadU32(c.S0 + 0u);
			c.V0 = 115u;
		}
		L_L5E:
		c.V0 = mem.ReadU16(c.S1 + 124u);
		c.V0 = c.V0 - 1u;
		mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0u) {
			c.A1 = 32768u;
			goto L_L67;
		}

		c.A1 = 32768u;
		L_L94:
		c.A0 = c.S1;
		c.RA = 2149198192u;
		DestroyEntity_bo3(c, mem);
		goto l_L39;
		L_L17C:
		Interrupts.Poll(c, mem);
		// Masking with 65527 clears bit 8. Together with zeroing byte 12 and halfwords 8 and 10,
		// this resets the last node after both init and each update.
		c.V0 = mem.ReadU16(c.S0 + 50u);
		mem.WriteU8(c.S0 + 12u, (byte)0);
		mem.WriteU16(c.S0 + 8u, (ushort)0);
		mem.WriteU16(c.S0 + 10u, (ushort)0);
		c.V0 = c.V0 & 65527u;
		mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
		goto l_L39;
		L_L67:
		c.V0 = mem.ReadU32(c.S1 + 100u);
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V0 = 2148007936u;
		c.V0 = c.V0 + 28652u;
		c.S0 = c.V1 + c.V0;
		while (true) {
			Interrupts.Poll(c, mem);
			c.V0 = mem.ReadU32(c.S0 + 0u);
			if (c.V0 == 0u) {
				goto L_L17C;
			}

			c.V0 = mem.ReadU16(c.S0 + 8u);
			c.V1 = mem.ReadU16(c.S0 + 36u);
			c.A0 = mem.ReadU16(c.S0 + 10u);
			c.V1 = c.V1 - 1u;
			mem.WriteU16(c.S0 + 36u, (ushort)c.V1);
			c.V1 = c.V1 << 16;
			// Restoring 22 from 10 before the 32-bit add at 20 keeps the lower halfword at 20 but
			// resets the overlapping halfword at 22.
			mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
			if (c.V1 != 0u) {
				mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
			} else {
				mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
				c.V0 = mem.ReadU16(c.S0 + 50u);
				c.V0 = c.V0 | 8u;
				mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
			}

			c.V0 = mem.ReadU32(c.S0 + 20u);
			c.V1 = mem.ReadU32(c.S0 + 28u);
			c.A0 = mem.ReadU32(c.S0 + 28u);
			c.V0 = c.V0 + c.V1;
			mem.WriteU32(c.S0 + 20u, c.V0);
			// The test uses the velocity from before this frame. Up to 32768 it gains 14336 (0,
			// 14336, 28672, 43008). Above that it stays fixed, and bytes 4–6 lose 4 per frame,
			// because adding 252 to a byte wraps modulo 256.
			c.V0 = (int)c.A1 < (int)c.A0 ? 1u : 0u;
			if (c.V0 == 0u) {
				c.V0 = c.A0 + 14336u;
			} else {
				c.V0 = c.A0 + 14336u;
				c.V0 = mem.ReadU8(c.S0 + 4u);
				c.V1 = mem.ReadU8(c.S0 + 6u);
				c.V0 = c.V0 + 252u;
				mem.WriteU8(c.S0 + 4u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S0 + 5u);
				c.V1 = c.V1 + 252u;
				mem.WriteU8(c.S0 + 6u, (byte)c.V1);
				c.V0 = c.V0 + 252u;
				mem.WriteU8(c.S0 + 5u, (byte)c.V0);
				goto L_L27C;
			}
			mem.WriteU32(c.S0 + 28u, c.V0);
			L_L27C:
			c.V0 = mem.ReadU16(c.S0 + 18u);
			c.V1 = mem.ReadU16(c.S0 + 22u);
			mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
			mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
			c.S0 = mem.ReadU32(c.S0 + 0u);
		}
		l_L39:
		c.RA = mem.ReadU32(c.SP + 40u);
		c.S5 = mem.ReadU32(c.SP + 36u);
		c.S4 = mem.ReadU32(c.SP + 32u);
		c.S3 = mem.ReadU32(c.SP + 28u);
		c.S2 = mem.ReadU32(c.SP + 24u);
		c.S1 = mem.ReadU32(c.SP + 20u);
		c.S0 = mem.ReadU32(c.SP + 16u);
		c.SP = c.SP + 48u;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_801A2A90(CpuContext c, IMemory m) {
		var mem = (PSMemory)m;

		// The pointer moves 3 through a group, then 9 more, so it handles bytes 4–6 and then
		// 16–18.
		c.A0 = c.A0 + 4u;
		c.A3 = 0u;
		c.A2 = 0u;
		while (true) {
			Interrupts.Poll(c, mem);
			c.V1 = 0u;
			while (true) {
				Interrupts.Poll(c, mem);
				c.V0 = mem.ReadU8(c.A0);
				c.V0 = c.V0 - c.A1;
				// This is a signed test. For example, 3 minus 5 gives -2, which is clamped to 0. A
				// result of exactly 0 stays 0 and does not set the flag.
				if ((int)c.V0 <= 0) {
					c.V0 = 0u;
				} else {
					c.A3 = 1u;
				}

				mem.WriteU8(c.A0, (byte)c.V0);
				c.V1 = c.V1 + 1u;
				c.V0 = (int)c.V1 < 3 ? 1u : 0u;
				if (c.V0 == 0u) {
					break;
				}

				c.A0 = c.A0 + 1u;
			}
			c.A0 = c.A0 + 1u;
			c.A2 = c.A2 + 1u;
			c.V0 = (int)c.A2 < 2 ? 1u : 0u;
			if (c.V0 == 0u) {
				break;
			}

			c.A0 = c.A0 + 9u;
		}
		c.A0 = c.A0 + 9u;
		// Returns 1 if any of the six bytes is still above zero, and 0 otherwise.
		c.V0 = c.A3;
	}
}
