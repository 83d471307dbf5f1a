/*
 * Runs one step of a small spawned object's behaviour, keeping its state in the record whose
 * address arrives in A0. A per-object step counter at +44 picks what happens. At step 0 the code
 * sets up the object from the variant byte in +48 and adds random offsets to shared global values.
 * At step 1, on each call, the code shrinks two size fields, moves the object by its stored
 * speeds, and may spawn a factory or destroy the object. Any other step returns with no change.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;

public unsafe static partial class SoTN_rbo5
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_8011EDA8_rbo5(CpuContext c, IMemory m) {
		PSMemory psm = (PSMemory)m;
		// Saves S0, S1 and RA in a 32-byte frame, which L3 restores on every exit path.
		c.SP = c.SP - 32u;
		psm.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		psm.WriteU32(c.SP + 24u, c.RA);
		psm.WriteU32(c.SP + 20u, c.S1);
		// The high byte of +48 picks the variant (kept in S1). The low bits of the same halfword,
		// kept in A3, are tested later.
		c.V0 = psm.ReadU16(c.S0 + 48u);
		c.A2 = psm.ReadU16(c.S0 + 44u);
		c.A3 = psm.ReadU16(c.S0 + 48u);
		c.V0 = c.V0 >> 8;
		// Step 0 falls through to set-up, step 1 jumps to the per-frame update at L2, and any
		// other value goes straight to the epilogue.
		if (c.A2 == 0u) {
			c.S1 = c.V0;
		} else {
			c.S1 = c.V0;
			c.V0 = 1u;
			if (c.A2 != c.V0) {
				goto L3;
			}
			goto L2;
		}
		c.V1 = c.V0;
		c.V0 = 1u;
		if (c.V1 == c.V0) {
			c.V0 = 192u;
			psm.WriteU16(c.S0 + 26u, (ushort)(c.V0));
			psm.WriteU16(c.S0 + 28u, (ushort)(c.V0));
			c.V0 = 3u;
			psm.WriteU8(c.S0 + 25u, (byte)(c.V0));
			c.V0 = 2u;
			psm.WriteU16(c.S0 + 84u, (ushort)(c.V0));
			c.V0 = 2149056512u;
			c.V0 += 7684u;
			psm.WriteU32(c.S0 + 76u, c.V0);
		} else {
			c.V0 = 192u;
		}
		// Variants 0 and 2 pick one of two set-ups from the low two bits of +48. Any other
		// variant, including 1, skips ahead to L1 with the same constant already in V0.
		if (c.V1 == 0u) {
			c.V0 = 2u;
		} else {
			c.V0 = 2u;
			if (c.V1 != c.V0) {
				c.V0 = 671088640u;
				goto L1;
			}
		}
		c.V0 = 671088640u;
		c.V0 = c.A3 & 3u;
		if (c.V0 == 0u) {
			c.V0 = 5u;
		} else {
			c.V0 = 5u;
			c.V0 = 2149056512u;
			c.V0 += 7624u;
			psm.WriteU32(c.S0 + 76u, c.V0);
			c.V0 = 288u;
			psm.WriteU16(c.S0 + 26u, (ushort)(c.V0));
			psm.WriteU16(c.S0 + 28u, (ushort)(c.V0));
			c.V0 = 3u;
			psm.WriteU8(c.S0 + 25u, (byte)(c.V0));
			c.V0 = 2u;
			psm.WriteU16(c.S0 + 84u, (ushort)(c.V0));
			goto L0;
		}
		psm.WriteU16(c.S0 + 84u, (ushort)(c.V0));
		c.V0 = 2149056512u;
		c.V0 += 6196u;
		psm.WriteU32(c.S0 + 76u, c.V0);
		c.V0 = 33136u;
		psm.WriteU16(c.S0 + 22u, (ushort)(c.V0));
		L0: ;
		c.V0 = 671088640u;
		L1: ;
		// Every set-up path reaches here with V0 holding the same constant, so +52 always gets
		// that value.
		psm.WriteU32(c.S0 + 52u, c.V0);
		c.RA = 2149371788u;
		SoTN_main.rand(c, m);
		// Three of the four outcomes of rand&3 set +36 to the global plus 2. Only a zero result
		// gives minus 2.
		c.V0 = c.V0 & 3u;
		if (c.V0 != 0u) {
			c.V0 = 2147942400u;
			c.V0 = psm.ReadU16(c.V0 + 25340u);
			c.V0 += 2u;
		} else {
			c.V0 = 2147942400u;
			c.V0 = psm.ReadU16(c.V0 + 25340u);
			c.V0 -= 2u;
		}
		psm.WriteU16(c.S0 + 36u, (ushort)(c.V0));
		c.V1 = c.S1;
		c.V0 = 2u;
		if (c.V1 == c.V0) {
			c.RA = 2149371860u;
			SoTN_main.rand(c, m);
			// The multiply and shifts divide the random value by 44, so V0-V1 is its remainder.
			// For example, 100 gives quotient 2 and remainder 12, so +2 becomes the global -10.
			// The offset range is -22..+21.
			c.V1 = 780861440u;
			c.V1 = c.V1 | 41705u;
			{ long _l = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_l; c.HI = (uint)(_l >> 32); }
			c.V1 = (uint)((int)c.V0 >> 31);
			c.A0 = c.HI;
			c.A0 = (uint)((int)c.A0 >> 3);
			c.A0 -= c.V1;
			c.V1 = c.A0 << 1;
			c.V1 += c.A0;
			c.V1 = c.V1 << 2;
			c.V1 -= c.A0;
			c.V1 = c.V1 << 2;
			c.A0 = 2147942400u;
			c.A0 = psm.ReadU16(c.A0 + 25306u);
			c.V0 -= c.V1;
			c.A0 += c.V0;
			c.A0 -= 22u;
			psm.WriteU16(c.S0 + 2u, (ushort)(c.A0));
		} else {
			c.RA = 2149371944u;
			SoTN_main.rand(c, m);
			c.V1 = 2147942400u;
			c.V1 = psm.ReadU16(c.V1 + 25306u);
			// The other variants get a narrower offset, -8..+7.
			c.V0 = c.V0 & 15u;
			c.V1 += c.V0;
			c.V1 -= 8u;
			psm.WriteU16(c.S0 + 2u, (ushort)(c.V1));
		}
		c.RA = 2149371976u;
		SoTN_main.rand(c, m);
		c.A0 = 4294934528u;
		c.V1 = 2147942400u;
		c.V1 = psm.ReadU16(c.V1 + 25310u);
		c.A1 = 2147942400u;
		c.A1 = psm.ReadU16(c.A1 + 25322u);
		c.V0 = c.V0 & 31u;
		// The constant is -32768 as a signed value. The update adds it to +4 each frame, and the
		// unsigned add wraps.
		psm.WriteU32(c.S0 + 12u, c.A0);
		c.V1 += c.A1;
		c.V1 += c.V0;
		c.V0 = psm.ReadU16(c.S0 + 44u);
		c.V1 -= 16u;
		psm.WriteU16(c.S0 + 6u, (ushort)(c.V1));
		c.V1 = 2147942400u;
		c.V1 = psm.ReadU32(c.V1 + 25312u);
		c.V0 += 1u;
		// The arithmetic shift keeps the sign, so the global value becomes a quarter-size speed
		// for +0.
		c.V1 = (uint)((int)c.V1 >> 2);
		psm.WriteU16(c.S0 + 44u, (ushort)(c.V0));
		psm.WriteU32(c.S0 + 8u, c.V1);
		goto L3;
		L2: ;
		c.V0 = psm.ReadU16(c.S0 + 26u);
		c.V1 = psm.ReadU16(c.S0 + 28u);
		c.A0 = psm.ReadU32(c.S0 + 12u);
		c.A1 = psm.ReadU32(c.S0 + 8u);
		// A2 still holds the step (1) and A3 the params. The checks below use both.
		c.V1 -= 4u;
		psm.WriteU16(c.S0 + 28u, (ushort)(c.V1));
		c.V1 = psm.ReadU32(c.S0 + 0u);
		c.V0 -= 4u;
		psm.WriteU16(c.S0 + 26u, (ushort)(c.V0));
		c.V0 = psm.ReadU32(c.S0 + 4u);
		c.V1 += c.A1;
		psm.WriteU32(c.S0 + 0u, c.V1);
		c.V1 = psm.ReadU16(c.S0 + 80u);
		c.V0 += c.A0;
		psm.WriteU32(c.S0 + 4u, c.V0);
		c.V0 = 8u;
		if (c.V1 == c.V0) {
			c.V1 = psm.ReadU32(c.S0 + 76u);
			c.V0 = 2149056512u;
			c.V0 += 6196u;
			if (c.V1 == c.V0) {
				c.V0 = 16u;
			} else {
				c.V0 = 16u;
				psm.WriteU8(c.S0 + 24u, (byte)(c.V0));
				c.V0 = c.A3 & 1u;
				if (c.V0 == 0u) {
					c.V0 = (uint)(short)psm.ReadU16(c.S0 + 82u);
					// A factory is created only when the low bit of the params is 0 and signed +82
					// equals 1.
					if (c.V0 != c.A2) {
						c.A0 = c.S0;
					} else {
						c.A0 = c.S0;
						c.A1 = 262144u;
						c.A1 = c.A1 | 4u;
						c.A2 = 0u;
						c.RA = 2149372192u;
						CreateEntFactoryFromEntity_rbo5(c, m);
					}
				}
			}
		}
		c.V1 = psm.ReadU16(c.S0 + 80u);
		c.V0 = 16u;
		if (c.V1 == c.V0) {
			c.V1 = psm.ReadU32(c.S0 + 76u);
			c.V0 = 2149056512u;
			c.V0 += 6196u;
			if (c.V1 != c.V0) {
				c.V0 = 16u;
			} else {
				c.V0 = 16u;
				psm.WriteU8(c.S0 + 24u, (byte)(c.V0));
			}
		}
		// A negative +82 destroys the object after this frame's movement.
		c.V0 = (uint)(short)psm.ReadU16(c.S0 + 82u);
		if ((int)c.V0 < 0) {
			c.A0 = c.S0;
			c.RA = 2149372256u;
			DestroyEntity_rbo5(c, m);
		}
		L3: ;
		c.RA = psm.ReadU32(c.SP + 24u);
		c.S1 = psm.ReadU32(c.SP + 20u);
		c.S0 = psm.ReadU32(c.SP + 16u);
		c.SP = c.SP + 32u;
	}
}
