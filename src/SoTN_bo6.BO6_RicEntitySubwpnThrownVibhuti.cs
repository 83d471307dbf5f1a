/*
 * Runs a thrown subweapon entity that scatters a linked chain of primitives, and fades the colour
 * bytes of a primitive. On step 0 the entity method gets a chain index from a dispatched routine,
 * offsets its own halfwords at 2 and 6, gives each chain node a random velocity and moves to step
 * 1. On step 1 it integrates each node, lands it using dispatched collision queries, and copies
 * one node's position into the entity. It destroys itself when its countdown reaches zero. Nodes
 * are linked through their first word; the last node is never moved, only blanked. The brightness
 * method is independent and reports whether any channel stayed above its floor.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
public static partial class SoTN_bo6 {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO6_RicEntitySubwpnThrownVibhuti(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		// Frame of 88 bytes: saved registers sit at 56..84, and SP+16 is the output buffer of the
		// step 1 collision queries, whose halfword at SP+40 (buffer offset 24) is read on landing.
		c.SP -= 88u;
		ram.WriteU32(c.SP + 68u, c.S3);
		c.S3 = c.A0;
		ram.WriteU32(c.SP + 84u, c.RA);
		ram.WriteU32(c.SP + 80u, c.S6);
		ram.WriteU32(c.SP + 76u, c.S5);
		ram.WriteU32(c.SP + 72u, c.S4);
		ram.WriteU32(c.SP + 64u, c.S2);
		ram.WriteU32(c.SP + 60u, c.S1);
		ram.WriteU32(c.SP + 56u, c.S0);
		// Halfword 44 is the step: 0 runs setup once, 1 runs every later call, and any other value
		// does nothing.
		c.V1 = ram.ReadU16(c.S3 + 44u);
		if (c.V1 == 0u) {
			c.V0 = 1u;
			c.A0 = 17u;
			c.V0 = 2147745792u;
			c.V0 = ram.ReadU32(c.V0 - 14368u);
			c.A1 = 13u;
			c.RA = 2149347072u;
			// Dispatched call with 17 and 13; the result is sign-extended from 16 bits, and -1
			// makes the entity destroy itself.
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, ram, c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V1 = uint.MaxValue;
			if (c.V0 == c.V1) {
				ram.WriteU32(c.S3 + 100u, c.V0);
				c.A0 = c.S3;
				c.RA = 2149347600u;
				DestroyEntity_bo6(c, ram);
			} else {
				// The index kept at 100 is turned by both steps into the chain's first node at a
				// fixed base plus index*52.
				ram.WriteU32(c.S3 + 100u, c.V0);
				c.V0 = 142606336u;
				ram.WriteU32(c.S3 + 52u, c.V0);
				c.V0 = 4u;
				ram.WriteU8(c.S3 + 71u, (byte)c.V0);
				ram.WriteU8(c.S3 + 70u, (byte)c.V0);
				c.V0 = 128u;
				// The countdown at 124 starts at 128 and drops by one on each step 1 call.
				ram.WriteU16(c.S3 + 124u, (ushort)c.V0);
				c.V0 = ram.ReadU16(c.S3 + 6u);
				c.V1 = ram.ReadU32(c.S3 + 100u);
				c.V0 -= 15u;
				ram.WriteU16(c.S3 + 6u, (ushort)c.V0);
				// Index*52 is built from shifts and adds, ((i*3)*4 + i)*4; for index 2 that is 104
				// bytes past the base.
				c.V0 = c.V1 << 1;
				c.V0 += c.V1;
				c.V0 = c.V0 << 2;
				c.V0 += c.V1;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 += 28652u;
				c.A0 = 2147942400u;
				c.A0 = ram.ReadU16(c.A0 + 25324u);
				// A zero global halfword adds 13 to entity halfword 2, and a nonzero one subtracts
				// 13.
				if (c.A0 == 0u) {
					c.S2 = c.V0 + c.V1;
					c.V0 = ram.ReadU16(c.S3 + 2u);
					c.V0 += 13u;
				} else {
					c.S2 = c.V0 + c.V1;
					c.V0 = ram.ReadU16(c.S3 + 2u);
					c.V0 -= 13u;
				}
				ram.WriteU16(c.S3 + 2u, (ushort)c.V0);
				c.S4 = 2u;
				c.S6 = ram.ReadU16(c.S3 + 2u);
				c.S5 = ram.ReadU16(c.S3 + 6u);
				// Halfword 50 gets 2 here for the first node and after each advance for the next
				// one, so the last node is marked too.
				ram.WriteU16(c.S2 + 50u, (ushort)c.S4);
				while (true) {
					Interrupts.Poll(c, ram);
					c.V0 = 2147942400u;
					c.V0 = ram.ReadU16(c.V0 + 25340u);
					c.V1 = ram.ReadU32(c.S2);
					c.V0 -= 1u;
					// Only the last node has a zero link word; it still gets the global value
					// minus one at 38, but no position or velocity.
					if (c.V1 == 0u) {
						ram.WriteU16(c.S2 + 38u, (ushort)c.V0);
						break;
					}
					ram.WriteU16(c.S2 + 38u, (ushort)c.V0);
					ram.WriteU16(c.S2 + 18u, (ushort)c.S6);
					ram.WriteU16(c.S2 + 22u, (ushort)c.S5);
					ram.WriteU16(c.S2 + 20u, (ushort)0);
					ram.WriteU16(c.S2 + 16u, (ushort)0);
					// Two rand results give an angle of 256..511 in S0 and a factor of 128..383 in
					// S1.
					c.RA = 2149347300u;
					SoTN_main.rand(c, ram);
					c.S0 = c.V0 & 255u;
					c.S0 += 256u;
					c.RA = 2149347312u;
					SoTN_main.rand(c, ram);
					c.A0 = c.S0;
					c.S1 = c.V0 & 255u;
					c.S1 += 128u;
					c.RA = 2149347328u;
					SoTN_main.rcos(c, ram);
					// Word 24 = ((rcos(angle)<<4)*factor >> 9) + 32768, later scaled by 3/2. With
					// rcos 4096 and factor 128: 8388608>>9 = 16384, +32768 = 49152, *3>>1 = 73728.
					c.V0 = c.V0 << 4;
					long cosProduct = (long)(int)c.V0 * (long)(int)c.S1;
					c.LO = (uint)cosProduct;
					c.HI = (uint)(cosProduct >> 32);
					c.A0 = c.S0;
					c.V1 = 32768u;
					c.V0 = c.LO;
					c.V0 = (uint)((int)c.V0 >> 9);
					c.V0 += c.V1;
					ram.WriteU32(c.S2 + 24u, c.V0);
					c.RA = 2149347364u;
					SoTN_main.rsin(c, ram);
					c.V0 = c.V0 << 4;
					long sinProduct = (long)(int)c.V0 * (long)(int)c.S1;
					c.LO = (uint)sinProduct;
					c.HI = (uint)(sinProduct >> 32);
					c.V1 = ram.ReadU32(c.S2 + 24u);
					c.V0 = c.V1 << 1;
					c.V0 += c.V1;
					c.V1 = (uint)((int)c.V0 >> 1);
					ram.WriteU32(c.S2 + 24u, c.V1);
					c.V0 = c.LO;
					c.V0 = (uint)((int)c.V0 >> 9);
					// Word 28 is the negated sine term, opposite in sign to the 6144 that step 1
					// adds to it each call.
					c.V0 = 0u - c.V0;
					ram.WriteU32(c.S2 + 28u, c.V0);
					c.V0 = ram.ReadU16(c.S3 + 20u);
					// The value at 24 is stored negated only when entity halfword 20 is nonzero;
					// otherwise the positive value stays.
					if (c.V0 == 0u) {
						c.V0 = 0u - c.V1;
					} else {
						c.V0 = 0u - c.V1;
						ram.WriteU32(c.S2 + 24u, c.V0);
					}
					c.V1 = ram.ReadU16(c.S2 + 22u);
					c.V0 = 1u;
					// Halfword 36 = 1 marks the node as moving; step 1 clears it on landing.
					ram.WriteU16(c.S2 + 36u, (ushort)c.V0);
					c.V1 -= 4u;
					ram.WriteU16(c.S2 + 22u, (ushort)c.V1);
					c.V1 = ram.ReadU16(c.S2 + 18u);
					c.A0 = ram.ReadU16(c.S2 + 22u);
					c.V0 = 255u;
					ram.WriteU8(c.S2 + 4u, (byte)c.V0);
					ram.WriteU8(c.S2 + 5u, (byte)c.V0);
					ram.WriteU8(c.S2 + 6u, (byte)c.V0);
					ram.WriteU8(c.S2 + 12u, (byte)c.S4);
					ram.WriteU8(c.S2 + 13u, (byte)c.S4);
					// Halfwords 8 and 10 keep the node's whole position, with 22 already lowered
					// by 4; step 1 reloads them into 18 and 22 at the start of each call.
					ram.WriteU16(c.S2 + 8u, (ushort)c.V1);
					ram.WriteU16(c.S2 + 10u, (ushort)c.A0);
					c.S2 = ram.ReadU32(c.S2);
					ram.WriteU16(c.S2 + 50u, (ushort)c.S4);
				}
				Interrupts.Poll(c, ram);
				c.V0 = ram.ReadU16(c.S2 + 50u);
				// The last node is blanked and bit 8 of its halfword 50 is cleared (mask 65527).
				ram.WriteU8(c.S2 + 12u, (byte)0);
				ram.WriteU16(c.S2 + 8u, (ushort)0);
				ram.WriteU16(c.S2 + 10u, (ushort)0);
				c.V0 &= 65527u;
				ram.WriteU16(c.S2 + 50u, (ushort)c.V0);
				c.V0 = 2147745792u;
				c.V0 = ram.ReadU32(c.V0 - 14372u);
				// Dispatched call with 1548, made once after setup, before the step becomes 1.
				c.A0 = 1548u;
				c.RA = 2149347524u;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, ram, c.V0);
				c.V0 = ram.ReadU16(c.S3 + 44u);
				c.V0 += 1u;
				ram.WriteU16(c.S3 + 44u, (ushort)c.V0);
			}
		} else {
			c.V0 = 1u;
			if (c.V1 == c.V0) {
				// S1 is the horizontal probe offset: +2, or -2 when entity halfword 20 is nonzero.
				c.V0 = ram.ReadU16(c.S3 + 20u);
				if (c.V0 == 0u) {
					c.S1 = 2u;
				} else {
					c.S1 = 2u;
					c.S1 = 4294967294u;
				}
				c.V0 = ram.ReadU16(c.S3 + 124u);
				c.V0 -= 1u;
				ram.WriteU16(c.S3 + 124u, (ushort)c.V0);
				c.V0 = c.V0 << 16;
				// Only the low 16 bits of the countdown matter; reaching zero destroys the entity
				// without walking the chain.
				if (c.V0 == 0u) {
					c.S0 = 0u;
					c.A0 = c.S3;
					c.RA = 2149347600u;
					DestroyEntity_bo6(c, ram);
				} else {
					c.S0 = 0u;
					c.V0 = ram.ReadU32(c.S3 + 100u);
					c.V1 = c.V0 << 1;
					c.V1 += c.V0;
					c.V1 = c.V1 << 2;
					c.V1 += c.V0;
					c.V1 = c.V1 << 2;
					c.V0 = 2148007936u;
					c.V0 += 28652u;
					c.S2 = c.V1 + c.V0;
					while (true) {
						Interrupts.Poll(c, ram);
						c.V0 = ram.ReadU32(c.S2);
						if (c.V0 == 0u) {
							break;
						}
						// Reloading 8 and 10 over the high halves at 18 and 22 keeps the
						// fractional low halves at 16 and 20 between calls.
						c.V0 = ram.ReadU16(c.S2 + 8u);
						c.V1 = ram.ReadU16(c.S2 + 10u);
						c.A0 = (uint)(short)ram.ReadU16(c.S2 + 36u);
						ram.WriteU16(c.S2 + 18u, (ushort)c.V0);
						if (c.A0 == 0u) {
							ram.WriteU16(c.S2 + 22u, (ushort)c.V1);
						} else {
							ram.WriteU16(c.S2 + 22u, (ushort)c.V1);
							c.V1 = ram.ReadU32(c.S2 + 24u);
							// A zero value at 24 skips the horizontal step. Otherwise word 16
							// advances and a query at 18+S1, 22 runs; bit 2 of its result word
							// zeroes word 24.
							if (c.V1 == 0u) {
								c.A2 = c.SP + 16u;
							} else {
								c.A2 = c.SP + 16u;
								c.A3 = 0u;
								c.A0 = c.S1 << 16;
								c.A0 = (uint)((int)c.A0 >> 16);
								c.V0 = ram.ReadU32(c.S2 + 16u);
								c.A1 = (uint)(short)ram.ReadU16(c.S2 + 22u);
								c.V0 += c.V1;
								ram.WriteU32(c.S2 + 16u, c.V0);
								c.V0 = (uint)(short)ram.ReadU16(c.S2 + 18u);
								c.V1 = 2147745792u;
								c.V1 = ram.ReadU32(c.V1 - 14404u);
								c.A0 = c.V0 + c.A0;
								c.RA = 2149347784u;
								ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, ram, c.V1);
								c.V0 = ram.ReadU32(c.SP + 16u);
								c.V0 &= 2u;
								if (c.V0 != 0u) {
									ram.WriteU32(c.S2 + 24u, 0u);
								}
							}
							c.V0 = ram.ReadU32(c.S2 + 20u);
							c.A0 = ram.ReadU32(c.S2 + 28u);
							c.V1 = ram.ReadU32(c.S2 + 28u);
							c.V0 += c.A0;
							// Word 28 grows by 6144 per call and is capped at 262144.
							c.V1 += 6144u;
							ram.WriteU32(c.S2 + 20u, c.V0);
							c.V0 = 262144u;
							ram.WriteU32(c.S2 + 28u, c.V1);
							c.V1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
							if (c.V1 != 0u) {
								ram.WriteU32(c.S2 + 28u, c.V0);
							}
							c.V0 = ram.ReadU32(c.S2 + 28u);
							// The floor query runs only while word 28 is positive; bit 1 of the
							// result lands the node.
							if ((int)c.V0 <= 0) {
								c.A2 = c.SP + 16u;
							} else {
								c.A2 = c.SP + 16u;
								c.A0 = (uint)(short)ram.ReadU16(c.S2 + 18u);
								c.A1 = (uint)(short)ram.ReadU16(c.S2 + 22u);
								c.V0 = 2147745792u;
								c.V0 = ram.ReadU32(c.V0 - 14404u);
								c.A3 = 0u;
								c.RA = 2149347900u;
								ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, ram, c.V0);
								c.V0 = ram.ReadU32(c.SP + 16u);
								c.V0 &= 1u;
								if (c.V0 == 0u) {
									c.V0 = 1431633920u;
								} else {
									c.V0 = 1431633920u;
									c.V0 |= 21846u;
									// Multiplying by 1431655766 and taking HI minus the sign gives
									// S0/3, so V0 ends as S0 mod 3. For node 5: HI is 1, and 5-3 =
									// 2, so halfword 22 becomes 22 + offset - 1 - 2. This staggers
									// landed nodes over three heights.
									long product = (long)(int)c.S0 * (long)(int)c.V0;
									c.LO = (uint)product;
									c.HI = (uint)(product >> 32);
									c.A0 = ram.ReadU16(c.S2 + 22u);
									ram.WriteU16(c.S2 + 36u, (ushort)0);
									c.V1 = ram.ReadU16(c.SP + 40u);
									c.V0 = 3u;
									ram.WriteU8(c.S2 + 13u, (byte)c.V0);
									ram.WriteU8(c.S2 + 12u, (byte)c.V0);
									c.V0 = (uint)((int)c.S0 >> 31);
									c.A0 += c.V1;
									c.A0 -= 1u;
									c.V1 = c.HI;
									c.V1 -= c.V0;
									c.V0 = c.V1 << 1;
									c.V0 += c.V1;
									c.V0 = c.S0 - c.V0;
									c.A0 -= c.V0;
									ram.WriteU16(c.S2 + 22u, (ushort)c.A0);
								}
							}
						}
						// The node whose index equals countdown&7 lends its position to the
						// entity, so only nodes 0..7 can be chosen. Bit 8 of its halfword 50 gives
						// bytes 70/71 the value 0 instead of 4, and halfword 18 becomes -6 only
						// for a landed node.
						c.V0 = ram.ReadU16(c.S3 + 124u);
						c.V0 &= 7u;
						if (c.V0 == c.S0) {
							c.V0 = ram.ReadU16(c.S2 + 18u);
							ram.WriteU16(c.S3 + 2u, (ushort)c.V0);
							c.V0 = ram.ReadU16(c.S2 + 22u);
							ram.WriteU16(c.S3 + 6u, (ushort)c.V0);
							c.V0 = ram.ReadU16(c.S2 + 50u);
							c.V0 &= 8u;
							if (c.V0 == 0u) {
								c.V0 = 4u;
								ram.WriteU8(c.S3 + 71u, (byte)c.V0);
								ram.WriteU8(c.S3 + 70u, (byte)c.V0);
							} else {
								c.V0 = 4u;
								ram.WriteU8(c.S3 + 71u, (byte)0);
								ram.WriteU8(c.S3 + 70u, (byte)0);
							}
							c.V0 = (uint)(short)ram.ReadU16(c.S2 + 36u);
							if (c.V0 == 0u) {
								c.V0 = 4294967290u;
								ram.WriteU16(c.S3 + 18u, (ushort)c.V0);
							} else {
								c.V0 = 4294967290u;
								ram.WriteU16(c.S3 + 18u, (ushort)0);
							}
						}
						c.V0 = ram.ReadU8(c.S3 + 72u);
						// When entity byte 72 is nonzero, the node at index (countdown+1)&7 gets 8
						// in halfword 50; byte 72 is cleared after the walk.
						if (c.V0 != 0u) {
							c.V0 = (uint)(short)ram.ReadU16(c.S3 + 124u);
							c.V0 += 1u;
							c.V0 &= 7u;
							if (c.V0 != c.S0) {
								c.V0 = 8u;
							} else {
								c.V0 = 8u;
								ram.WriteU16(c.S2 + 50u, (ushort)c.V0);
							}
						}
						c.V0 = (uint)(short)ram.ReadU16(c.S3 + 124u);
						c.V0 -= 1u;
						if (c.V0 != c.S0) {
							c.V0 = 8u;
						} else {
							c.V0 = 8u;
							ram.WriteU16(c.S2 + 50u, (ushort)c.V0);
						}
						// The possibly adjusted position is saved into 8 and 10 for the next call.
						c.V0 = ram.ReadU16(c.S2 + 18u);
						c.V1 = ram.ReadU16(c.S2 + 22u);
						ram.WriteU16(c.S2 + 8u, (ushort)c.V0);
						ram.WriteU16(c.S2 + 10u, (ushort)c.V1);
						c.S2 = ram.ReadU32(c.S2);
						c.S0 += 1u;
					}
					Interrupts.Poll(c, ram);
					c.V0 = ram.ReadU16(c.S2 + 50u);
					ram.WriteU8(c.S2 + 12u, (byte)0);
					ram.WriteU16(c.S2 + 8u, (ushort)0);
					ram.WriteU16(c.S2 + 10u, (ushort)0);
					c.V0 &= 65527u;
					ram.WriteU16(c.S2 + 50u, (ushort)c.V0);
					ram.WriteU8(c.S3 + 72u, (byte)0);
				}
			}
		}
		c.RA = ram.ReadU32(c.SP + 84u);
		c.S6 = ram.ReadU32(c.SP + 80u);
		c.S5 = ram.ReadU32(c.SP + 76u);
		c.S4 = ram.ReadU32(c.SP + 72u);
		c.S3 = ram.ReadU32(c.SP + 68u);
		c.S2 = ram.ReadU32(c.SP + 64u);
		c.S1 = ram.ReadU32(c.SP + 60u);
		c.S0 = ram.ReadU32(c.SP + 56u);
		c.SP += 88u;
	}

	/// <summary>
	/// Lowers by A1 the colour bytes at offsets 4..6, 16..18, 28..30 and 40..42 of the primitive at
	/// A0, and raises any result below 16 to 16. V0 returns 1 if any channel ended at 16 or above
	/// after subtracting, else 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO6_PrimDecreaseBrightness(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		c.A2 = 0u;
		c.A0 += 4u;
		c.T0 = 0u;
		c.T1 = 16u;
		while (true) {
			Interrupts.Poll(c, ram);
			c.V1 = c.A0;
			c.A3 = c.A0 + 3u;
			do {
				Interrupts.Poll(c, ram);
				c.V0 = ram.ReadU8(c.V1 + 0u);
				c.V0 -= c.A1;
				ram.WriteU8(c.V1 + 0u, (byte)c.V0);
				c.V0 = ram.ReadU8(c.V1 + 0u);
				// The subtraction wraps within a byte, so only results in 0..15 are raised; for
				// example, 20-10 = 10 becomes 16 and leaves the flag unset.
				c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
				if (c.V0 != 0u) {
					ram.WriteU8(c.V1 + 0u, (byte)c.T1);
				} else {
					c.A2 |= 1u;
				}
				c.V1 += 1u;
				c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
			} while (c.V0 != 0u);
			c.T0 += 1u;
			c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
			if (c.V0 == 0u) {
				break;
			}
			c.A0 += 12u;
		}
		c.A0 += 12u;
		// V0 is 0 only when all twelve channels ended at 16.
		c.V0 = c.A2 & 255u;
	}
}
}
