/*
 * Emulated routines that work on a `CpuContext` register file and a `PSMemory` address space. Each
 * routine that calls out saves its registers on the emulated stack and restores them before it
 * returns. `TE4_GetPlayerCollisionWith` range-checks an entity, then `PushPlayerOut` builds an
 * overlap box against the record at `S4` and hands off to `PushPlayerVertically` or
 * `PushPlayerHorizontally`. Those two helpers move that record's halfword at +6 or +2. The helpers
 * share no fields; they depend on `S0`–`S6`, `T0`–`T2` and `A3` being set by earlier steps in
 * order. The other routines run pickups and falling for the entity whose pointer is read from a
 * fixed address.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
	public static partial class SoTN_te4 {

		/// <summary>
		/// Takes an entity record in `A0`, values in `A1` and `A2` that become `S5` and `S3`, and
		/// flag bits in `A3` that become `S2`. Sets `V0` to 0 when no push happens.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE4_GetPlayerCollisionWith(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			// The 88-byte frame keeps saved registers at offsets 56–84 and leaves SP+16 onward as
			// a buffer that the dispatched call in `PushPlayerOut` fills. That helper runs inside
			// this frame.
			c.SP = c.SP - 88;
			a.WriteU32(c.SP + 76, c.S5);
			c.S5 = c.A1;
			a.WriteU32(c.SP + 68, c.S3);
			c.S3 = c.A2;
			a.WriteU32(c.SP + 64, c.S2);
			a.WriteU32(c.SP + 72, c.S4);
			// `S4` points at the record whose halfwords at +2 and +6 the push helpers move and
			// whose word at +12 they test.
			c.S4 = 2147942400;
			c.S4 = c.S4 + 11912;
			a.WriteU32(c.SP + 84, c.RA);
			a.WriteU32(c.SP + 80, c.S6);
			a.WriteU32(c.SP + 60, c.S1);
			a.WriteU32(c.SP + 56, c.S0);
			c.S0 = a.ReadU16(c.A0 + 2);
			c.T0 = a.ReadU16(c.A0 + 6);
			c.S6 = 2147942400;
			// `S6` is a loaded word whose low two bits decide the `V0` value of a vertical push.
			c.S6 = a.ReadU32(c.S6 + 10720);
			// Adding 32 and masking to 16 bits accepts `S0` from -32 to 288 as a signed value. For
			// example, 0xFFE0 becomes 0 and passes, while 289 becomes 321 and fails.
			c.V0 = c.S0 + 32;
			c.V0 = c.V0 & 65535;
			c.V0 = (uint)((c.V0 < 321) ? 1 : 0);
			c.S2 = c.A3;
			// Short-circuit: `PushPlayerOut` runs only when the first range check passes.
			if (c.V0 != 0 && PushPlayerOut(c, m, a)) {
				a.WriteU16(c.A1, (ushort)c.V1);
				a.WriteU32(c.A2, c.A0);
			} else {
				c.V0 = 0;
			}
			c.RA = a.ReadU32(c.SP + 84);
			c.S6 = a.ReadU32(c.SP + 80);
			c.S5 = a.ReadU32(c.SP + 76);
			c.S4 = a.ReadU32(c.SP + 72);
			c.S3 = a.ReadU32(c.SP + 68);
			c.S2 = a.ReadU32(c.SP + 64);
			c.S1 = a.ReadU32(c.SP + 60);
			c.S0 = a.ReadU32(c.SP + 56);
			c.SP = c.SP + 88;
		}

		/// <summary>
		/// Returns true only when one of the push helpers moved the record at `S4`. On any early
		/// exit the caller zeroes `V0`.
		/// </summary>
		static bool PushPlayerOut(CpuContext c, IMemory m, PSMemory a) {
			// Accepts `T0` from -384 to 384 as signed 16-bit. For example, 0xFE80 wraps to 0 and
			// passes.
			c.V0 = c.T0 + 384;
			c.V0 = c.V0 & 65535;
			c.V0 = (uint)((c.V0 < 769) ? 1 : 0);
			if (c.V0 == 0) return false;
			// Offsets 11918 and 11914 from this base are the +6 and +2 halfwords of the `S4`
			// record, so `T0` and `A1` become distances from the entity to that record.
			c.V0 = 2147942400;
			c.V0 = a.ReadU16(c.V0 + 11918);
			c.V0 = c.V0 - c.T0;
			c.T0 = c.V0;
			c.V0 = 2147942400;
			c.V0 = a.ReadU16(c.V0 + 11914);
			c.V1 = a.ReadU16(c.A0 + 20);
			c.A1 = c.V0 - c.S0;
			// The halfword at entity +20 chooses whether entity +16 is subtracted from or added to
			// the horizontal distance.
			if (c.V1 == 0) {
				c.V0 = a.ReadU16(c.A0 + 16);
				c.S0 = c.A1 - c.V0;
			} else {
				c.V0 = a.ReadU16(c.A0 + 16);
				c.S0 = c.V0 + c.A1;
			}
			c.V0 = a.ReadU16(c.A0 + 18);
			c.S1 = c.T0 - c.V0;
			c.V0 = 2147745792;
			// Indirect call through a stored pointer with `A0` = SP+16. The halfwords it leaves at
			// SP+36 and SP+40 are the box half-sizes read below.
			c.V0 = a.ReadU32(c.V0 - 14492);
			c.A0 = c.SP + 16;
			c.RA = 2149333920;
			Dispatcher.Call(c, m, c.V0);
			// `T2` bit 0 marks a positive horizontal distance and bit 1 a positive vertical one.
			// For example, `S0`=5 and `S1`=0xFFFE give `T2`=1.
			c.V0 = c.S0 << 16;
			c.A0 = (uint)((0 < (int)c.V0) ? 1 : 0);
			c.T2 = c.A0;
			c.V0 = a.ReadU16(c.SP + 36);
			c.V1 = a.ReadU16(c.SP + 40);
			c.A1 = c.S5 + c.V0;
			c.V0 = c.S1 << 16;
			c.A2 = c.S3 + c.V1;
			if ((int)c.V0 > 0) {
				c.T2 = c.A0 | 2;
			}
			// Adding the half-size shifts the distance into 0..2×half. `S5` and `S3` hold the full
			// sizes.
			c.T1 = c.S0 + c.A1;
			c.S0 = c.T1;
			c.A3 = c.S1 + c.A2;
			c.T0 = c.A3;
			c.S5 = c.A1 << 1;
			c.V0 = c.S0 & 65535;
			c.A0 = c.S5 & 65535;
			// The compare is unsigned 16-bit, so a negative shifted distance also fails. For
			// example, half 10 and distance -12 give 0xFFFE, which exceeds 20, so there is no hit.
			c.V0 = (uint)((c.A0 < c.V0) ? 1 : 0);
			c.S3 = c.A2 << 1;
			if (c.V0 != 0) return false;
			c.V1 = c.T0 & 65535;
			c.V0 = c.S3 & 65535;
			c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
			if (c.V0 != 0) return false;
			c.V0 = c.T1 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			// A vertical push is tried only when the horizontal offset lies strictly inside the
			// box, not at 0 or at the full width.
			if (c.V0 != 0 && c.V0 != c.A0 && PushPlayerVertically(c, a)) return true;
			// `T0` is handed over shifted left 16; `PushPlayerHorizontally` sign-extends it back.
			c.V0 = c.T0 << 16;
			return PushPlayerHorizontally(c, a);
		}

		/// <summary>
		/// Pushes the record at `S4` up or down by the vertical overlap.
		/// </summary>
		static bool PushPlayerVertically(CpuContext c, PSMemory a) {
			// First case: flag 4 is set, `T2` is not exactly 2, the word at `S4`+12 is
			// non-negative, and the overlap is under 8.
			c.V0 = c.S2 & 4;
			c.V1 = c.T2 & 65535;
			if (c.V0 != 0 && c.V1 != 2) {
				c.V0 = a.ReadU32(c.S4 + 12);
				if ((int)c.V0 >= 0) {
					c.V0 = c.A3 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
					if (c.V0 != 0) {
						c.V0 = c.S6 & 3;
						c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
						// `V0` becomes 4 when the low two bits of `S6` are zero, otherwise 0.
						c.V0 = c.V0 << 2;
						c.A1 = 2148073472;
						c.A1 = c.A1 + 28478;
						c.V1 = a.ReadU16(c.S4 + 6);
						c.A2 = 2147942400;
						c.A2 = c.A2 + 10708;
						c.V1 = c.V1 - c.A3;
						a.WriteU16(c.S4 + 6, (ushort)c.V1);
						c.V1 = a.ReadU16(c.A1);
						c.A0 = a.ReadU32(c.A2);
						c.V1 = c.V1 - c.A3;
						// The first case leaves the word from the fixed address with bits 65 set
						// in `A0`.
						c.A0 = c.A0 | 65;
						return true;
					}
				}
			}
			// Second case: needs flag 2 and a positive vertical distance. `A3` becomes the
			// distance to the opposite edge.
			c.V0 = c.S2 & 2;
			if (c.V0 == 0) return false;
			c.V0 = c.T2 & 2;
			if (c.V0 == 0) return false;
			c.V0 = a.ReadU32(c.S4 + 12);
			c.A3 = c.S3 - c.T0;
			// A positive word at `S4`+12 additionally requires flag 16; a zero word passes without
			// it.
			if ((int)c.V0 > 0) {
				c.V0 = c.S2 & 16;
				if (c.V0 == 0) return false;
			}
			c.V0 = c.A3 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)(((int)c.V0 < 16) ? 1 : 0);
			c.T0 = c.A3;
			if (c.V0 == 0) return false;
			c.V0 = c.S6 & 3;
			c.V0 = (uint)((c.V0 < 1) ? 1 : 0);
			// Here `V0` is 2 or 0, the record moves down by `A3`, and `A0` gets bits 66.
			c.V0 = c.V0 << 1;
			c.A1 = 2148073472;
			c.A1 = c.A1 + 28478;
			c.V1 = a.ReadU16(c.S4 + 6);
			c.A2 = 2147942400;
			c.A2 = c.A2 + 10708;
			c.V1 = c.A3 + c.V1;
			a.WriteU16(c.S4 + 6, (ushort)c.V1);
			c.V1 = a.ReadU16(c.A1);
			c.A0 = a.ReadU32(c.A2);
			c.V1 = c.A3 + c.V1;
			c.A0 = c.A0 | 66;
			return true;
		}

		/// <summary>
		/// Rejects an offset of 0 or one equal to the full height, then needs flag 1. `V0` is 1 on
		/// every push.
		/// </summary>
		static bool PushPlayerHorizontally(CpuContext c, PSMemory a) {
			c.V1 = (uint)((int)c.V0 >> 16);
			c.V0 = c.S3 & 65535;
			if (c.V1 == 0 || c.V1 == c.V0) return false;
			c.V0 = c.S2 & 1;
			if (c.V0 == 0) return false;
			c.V0 = c.T2 & 1;
			// With `T2` bit 0 set, the push uses the distance to the far edge (`S5` − `S0`) and
			// adds it to `S4`+2, with `A0` bits 72.
			c.A1 = c.S5 - c.S0;
			if (c.V0 != 0) {
				c.V0 = c.S2 & 8;
				c.S0 = c.A1;
				if (c.V0 != 0) {
					c.V0 = c.A1 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					// With flag 8, any push of 3 or more is limited to 2. For example, 5 becomes
					// 2, while without flag 8 all 5 apply.
					c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
					if (c.V0 == 0) c.S0 = 2;
				}
				c.V0 = 1;
				c.A1 = 2148073472;
				c.A1 = c.A1 + 28474;
				c.V1 = a.ReadU16(c.S4 + 2);
				c.A2 = 2147942400;
				c.A2 = c.A2 + 10708;
				c.V1 = c.S0 + c.V1;
				a.WriteU16(c.S4 + 2, (ushort)c.V1);
				c.V1 = a.ReadU16(c.A1);
				c.A0 = a.ReadU32(c.A2);
				c.V1 = c.S0 + c.V1;
				c.A0 = c.A0 | 72;
				return true;
			}
			// Otherwise the shifted offset itself is subtracted from `S4`+2, with the same limit,
			// and `A0` gets bits 68.
			c.V0 = c.S2 & 8;
			if (c.V0 != 0) {
				c.V0 = c.S0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = (uint)(((int)c.V0 < 3) ? 1 : 0);
				if (c.V0 == 0) c.S0 = 2;
			}
			c.V0 = 1;
			c.A1 = 2148073472;
			c.A1 = c.A1 + 28474;
			c.V1 = a.ReadU16(c.S4 + 2);
			c.A2 = 2147942400;
			c.A2 = c.A2 + 10708;
			c.V1 = c.V1 - c.S0;
			a.WriteU16(c.S4 + 2, (ushort)c.V1);
			c.V1 = a.ReadU16(c.A1);
			c.A0 = a.ReadU32(c.A2);
			c.V1 = c.V1 - c.S0;
			c.A0 = c.A0 | 68;
			return true;
		}


		/// <summary>
		/// Marks the entity in `A0` as not respawning first. If bit 2 of a fixed byte is clear, it
		/// destroys the entity instead of turning it into a drop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE4_ReplaceBreakableWithItemDrop(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 24;
			a.WriteU32(c.SP + 16, c.S0);
			a.WriteU32(c.SP + 20, c.RA);
			c.S0 = c.A0;
			c.RA = 2149334568;
			TE4_PreventEntityFromRespawning(c, m);
			c.V0 = 2148073472;
			c.V0 = a.ReadU8(c.V0 + 29722);
			c.V0 = c.V0 & 2;
			if (c.V0 == 0) {
				c.A0 = c.S0;
				c.RA = 2149334600;
				TE4_DestroyEntity(c, m);
			} else {
				c.V0 = a.ReadU16(c.S0 + 48);
				// Keeps the low 12 bits of entity +48. For example, 0x1085 gives 133.
				c.A0 = c.V0 & 4095;
				c.V0 = c.A0;
				c.V1 = c.V0;
				c.V0 = (uint)((c.V1 < 128) ? 1 : 0);
				a.WriteU16(c.S0 + 48, (ushort)c.V1);
				// Values under 128 keep their id and set +38 to 3 with one code address at +40.
				// Values of 128 or more store id−128, so 133 stores 5, and set +38 to 10 with
				// another address.
				if (c.V0 != 0) {
					c.V0 = 3;
					a.WriteU16(c.S0 + 38, (ushort)c.V0);
					c.V0 = 2149318656;
					c.V0 = c.V0 + 17504;
					a.WriteU32(c.S0 + 40, c.V0);
					a.WriteU16(c.S0 + 82, (ushort)0);
					a.WriteU16(c.S0 + 80, (ushort)0);
				} else {
					c.V1 = c.A0 - 128;
					c.V0 = 10;
					a.WriteU16(c.S0 + 38, (ushort)c.V0);
					c.V0 = 2149318656;
					c.V0 = c.V0 + 20076;
					a.WriteU32(c.S0 + 40, c.V0);
				}
				c.V0 = 16;
				// Rewrites +48 with the final id, which overrides the masked value written above.
				a.WriteU16(c.S0 + 48, (ushort)c.V1);
				a.WriteU8(c.S0 + 109, (byte)c.V0);
				a.WriteU16(c.S0 + 44, (ushort)0);
			}
			c.RA = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}


		/// <summary>
		/// Acts on the entity whose pointer is stored at a fixed address.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE4_PrizeDropFall(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.A0 = 2147942400;
			c.A0 = a.ReadU32(c.A0 - 15764);
			c.V0 = a.ReadU32(c.A0 + 12);
			// While the word at +12 is non-negative, adds the signed step at +136 to +132 and
			// mirrors the sum into +8.
			if ((int)c.V0 >= 0) {
				c.V0 = a.ReadU16(c.A0 + 136);
				c.V0 = (uint)(short)c.V0;
				c.V1 = a.ReadU32(c.A0 + 132);
				c.V1 = c.V0 + c.V1;
				c.V0 = 65536;
				a.WriteU32(c.A0 + 132, c.V1);
				a.WriteU32(c.A0 + 8, c.V1);
				// The step is negated when the sum reaches exactly ±65536. For example, 0xF000
				// plus 0x1000 gives 65536, so the step becomes -4096.
				if (c.V1 == c.V0 || c.V1 == 4294901760) {
					c.V0 = a.ReadU16(c.A0 + 136);
					c.V0 = 0 - c.V0;
					a.WriteU16(c.A0 + 136, (ushort)c.V0);
				}
				c.A0 = 2147942400;
				c.A0 = a.ReadU32(c.A0 - 15764);
			}
			c.V1 = a.ReadU32(c.A0 + 12);
			// The word at +12 grows by 8192 only while it is under 16384, so 8192 becomes 16384
			// and then stops.
			c.V0 = (uint)(((int)c.V1 < 16384) ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = c.V1 + 8192;
				return;
			}
			c.V0 = c.V1 + 8192;
			a.WriteU32(c.A0 + 12, c.V0);
		}


		/// <summary>
		/// `A0` is kept in `S0` as a mode. Both modes probe the ground through an indirect call
		/// that fills the buffer at SP+16.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE4_PrizeDropFall2(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.V1 = 2147942400;
			c.V1 = a.ReadU32(c.V1 - 15764);
			c.SP = c.SP - 64;
			a.WriteU32(c.SP + 60, c.RA);
			a.WriteU32(c.SP + 56, c.S0);
			c.V0 = a.ReadU32(c.V1 + 8);
			c.S0 = c.A0;
			// While +8 is negative, probes 7 above the entity. If bits 1 or 4 are set in the
			// result word, +12 is zeroed.
			if ((int)c.V0 < 0) {
				c.A2 = c.SP + 16;
				c.A3 = 0;
				c.A0 = a.ReadU16(c.V1 + 2);
				c.A0 = (uint)(short)c.A0;
				c.A1 = a.ReadU16(c.V1 + 6);
				c.A1 = (uint)(short)c.A1;
				c.V0 = 2147745792;
				c.V0 = a.ReadU32(c.V0 - 14664);
				c.A1 = c.A1 - 7;
				c.RA = 2149334936;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = a.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 5;
				if (c.V0 != 0) {
					c.A2 = c.SP + 16;
					c.V0 = 2147942400;
					c.V0 = a.ReadU32(c.V0 - 15764);
					a.WriteU32(c.V0 + 12, 0);
				}
			}
			c.A2 = c.SP + 16;
			c.V0 = 2147942400;
			c.V0 = a.ReadU32(c.V0 - 15764);
			c.A3 = 0;
			c.A0 = a.ReadU16(c.V0 + 2);
			c.A0 = (uint)(short)c.A0;
			c.A1 = a.ReadU16(c.V0 + 6);
			c.A1 = (uint)(short)c.A1;
			c.V0 = 2147745792;
			c.V0 = a.ReadU32(c.V0 - 14664);
			// Probes 7 below the entity.
			c.A1 = c.A1 + 7;
			c.RA = 2149335016;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.S0 & 65535;
			if (c.V0 != 0) {
				c.V0 = a.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 5;
				// With no hit, calls `func_801C2B70` and then `TE4_FallEntity`. On a hit, clears
				// both words at +8 and +12.
				if (c.V0 == 0) {
					c.RA = 2149335056;
					func_801C2B70(c, m);
					c.RA = 2149335064;
					TE4_FallEntity(c, m);
				} else {
					c.A0 = 2147942400;
					c.A0 = a.ReadU32(c.A0 - 15764);
					a.WriteU32(c.A0 + 8, 0);
					a.WriteU32(c.A0 + 12, 0);
					c.V0 = a.ReadU32(c.SP + 16);
					c.V0 = c.V0 & 4;
					// Bit 4 raises word +4 by 8192; otherwise the buffer halfword at SP+40 is
					// added to +6.
					if (c.V0 != 0) {
						c.V0 = a.ReadU32(c.A0 + 4);
						c.V0 = c.V0 + 8192;
						a.WriteU32(c.A0 + 4, c.V0);
					} else {
						c.V0 = a.ReadU16(c.A0 + 6);
						c.V1 = a.ReadU16(c.SP + 40);
						c.V0 = c.V0 + c.V1;
						a.WriteU16(c.A0 + 6, (ushort)c.V0);
					}
				}
			} else {
				c.V0 = a.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 5;
				// In mode 0, only the no-hit case does anything: it calls `func_801C2B70` and then
				// `TE4_PrizeDropFall`.
				if (c.V0 == 0) {
					c.RA = 2149335184;
					func_801C2B70(c, m);
					c.RA = 2149335192;
					TE4_PrizeDropFall(c, m);
				}
			}
			c.RA = a.ReadU32(c.SP + 60);
			c.S0 = a.ReadU32(c.SP + 56);
			c.SP = c.SP + 64;
		}


		/// <summary>
		/// Copies two pairs of signed bytes from fixed addresses to SP+16/17 and SP+24/25. These
		/// form a small table indexed by `A0`.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE4_CollectHeart(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 40;
			a.WriteU32(c.SP + 32, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 36, c.RA);
			c.V0 = 2149318656;
			c.V0 = a.ReadU8(c.V0 - 9176);
			c.V0 = (uint)(sbyte)c.V0;
			c.V1 = 2149318656;
			c.V1 = a.ReadU8(c.V1 - 9175);
			c.V1 = (uint)(sbyte)c.V1;
			a.WriteU8(c.SP + 16, (byte)c.V0);
			a.WriteU8(c.SP + 17, (byte)c.V1);
			c.V0 = 2149318656;
			c.V0 = a.ReadU8(c.V0 - 9172);
			c.V0 = (uint)(sbyte)c.V0;
			c.V1 = 2149318656;
			c.V1 = a.ReadU8(c.V1 - 9171);
			c.V1 = (uint)(sbyte)c.V1;
			a.WriteU8(c.SP + 24, (byte)c.V0);
			a.WriteU8(c.SP + 25, (byte)c.V1);
			c.V0 = 2147745792;
			c.V0 = a.ReadU32(c.V0 - 14632);
			c.A0 = 1648;
			c.RA = 2149335296;
			// Indirect call with argument 1648.
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.SP + 16;
			c.A1 = 2148073472;
			c.A1 = c.A1 + 30292;
			c.S0 = c.S0 & 65535;
			// Index 0 or 1 selects the first pair, and 8 or 9 the second.
			c.V0 = c.V0 + c.S0;
			c.V0 = a.ReadU8(c.V0);
			c.V0 = (uint)(sbyte)c.V0;
			c.V1 = a.ReadU32(c.A1);
			c.A0 = 2148073472;
			c.A0 = a.ReadU32(c.A0 + 30296);
			c.V0 = c.V0 + c.V1;
			a.WriteU32(c.A1, c.V0);
			// The total is capped at the word stored right after it. For example, 95 + 10 with a
			// cap of 100 stores 100.
			c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
			if (c.V0 != 0) {
				a.WriteU32(c.A1, c.A0);
			}
			c.A0 = 2147942400;
			c.A0 = a.ReadU32(c.A0 - 15764);
			c.RA = 2149335372;
			TE4_DestroyEntity(c, m);
			c.RA = a.ReadU32(c.SP + 36);
			c.S0 = a.ReadU32(c.SP + 32);
			c.SP = c.SP + 40;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE4_CollectGold(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 32;
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			c.V0 = 2147745792;
			c.V0 = a.ReadU32(c.V0 - 14632);
			c.A0 = 1693;
			a.WriteU32(c.SP + 24, c.RA);
			a.WriteU32(c.SP + 20, c.S1);
			c.RA = 2149335428;
			Dispatcher.Call(c, m, c.V0);
			// The table index is `A0`−2 in 16 bits, times 4, so `A0` is expected to be at least 2.
			// For example, 3 reads entry 1 of both word tables.
			c.S0 = c.S0 - 2;
			c.A1 = 983040;
			c.A0 = 2148073472;
			c.A0 = c.A0 + 30364;
			c.S0 = c.S0 & 65535;
			c.S1 = c.S0 << 2;
			c.V0 = a.ReadU32(c.A0);
			c.At = 2149056512;
			c.At = c.At + c.S1;
			c.V1 = a.ReadU32(c.At + 5344);
			// The cap is 983040 | 16959 = 999999.
			c.A1 = c.A1 | 16959;
			c.V0 = c.V0 + c.V1;
			a.WriteU32(c.A0, c.V0);
			c.V0 = (uint)(((int)c.A1 < (int)c.V0) ? 1 : 0);
			if (c.V0 != 0) {
				a.WriteU32(c.A0, c.A1);
			}
			c.S0 = 2148073472;
			c.S0 = c.S0 + 28352;
			c.V0 = a.ReadU32(c.S0);
			// A nonzero word at the fixed address triggers an indirect call with the following
			// word, and that word is then cleared.
			if (c.V0 != 0) {
				c.A0 = 2148073472;
				c.A0 = a.ReadU32(c.A0 + 28356);
				c.V0 = 2147745792;
				c.V0 = a.ReadU32(c.V0 - 14672);
				c.RA = 2149335548;
				Dispatcher.Call(c, m, c.V0);
				a.WriteU32(c.S0, 0);
			}
			c.At = 2149056512;
			c.At = c.At + c.S1;
			c.A0 = a.ReadU32(c.At + 5304);
			c.A1 = 1;
			c.RA = 2149335572;
			// Direct call with `A0` from the second table and `A1` = 1, made before the entity is
			// destroyed.
			Dispatcher.Call(c, m, 2149325728);
			c.A0 = 2147942400;
			c.A0 = a.ReadU32(c.A0 - 15764);
			c.RA = 2149335588;
			TE4_DestroyEntity(c, m);
			c.RA = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801C423C_te4(CpuContext c, IMemory m) {
		}


		/// <summary>
		/// Destroys the entity read from the fixed pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801C4244(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.A0 = 2147942400;
			c.A0 = a.ReadU32(c.A0 - 15764);
			c.SP = c.SP - 24;
			a.WriteU32(c.SP + 16, c.RA);
			c.RA = 2149335644;
			TE4_DestroyEntity(c, m);
			c.RA = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}


		/// <summary>
		/// Indirect call with argument 1650. The new value comes from a halfword table indexed by
		/// `A0`×2 and replaces the value stored at a fixed address.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE4_CollectSubweapon(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 24;
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			c.V0 = 2147745792;
			c.V0 = a.ReadU32(c.V0 - 14632);
			a.WriteU32(c.SP + 20, c.RA);
			c.A0 = 1650;
			c.RA = 2149335692;
			Dispatcher.Call(c, m, c.V0);
			c.V1 = 2148073472;
			c.V1 = c.V1 + 30376;
			c.S0 = c.S0 & 65535;
			c.S0 = c.S0 << 1;
			c.A2 = a.ReadU16(c.V1);
			c.At = 2149056512;
			c.At = c.At + c.S0;
			c.V0 = a.ReadU16(c.At + 5236);
			c.S0 = 2147942400;
			c.S0 = c.S0 + 11912;
			a.WriteU32(c.V1, c.V0);
			c.V1 = c.A2 & 65535;
			// A changed value takes `A2` from a second table indexed by the old value and sets
			// +109 to 96. An unchanged value uses `A2`=1 and sets +109 to 16.
			if (c.V1 != c.V0) {
				c.V0 = c.V1 << 1;
				c.At = 2149056512;
				c.At = c.At + c.V0;
				c.A2 = a.ReadU16(c.At + 5284);
				c.V1 = 2147942400;
				c.V1 = a.ReadU32(c.V1 - 15764);
				c.V0 = 96;
			} else {
				c.A2 = 1;
				c.V1 = 2147942400;
				c.V1 = a.ReadU32(c.V1 - 15764);
				c.V0 = 16;
			}
			a.WriteU8(c.V1 + 109, (byte)c.V0);
			// A nonzero `A2` reuses the entity: +48=`A2`, +44=7, +12=-163840, and +6 is the `S4`
			// record's +6 plus 12. A zero `A2` destroys it.
			if (c.A2 != 0) {
				c.A0 = 4294770688;
				c.A1 = 2147942400;
				c.A1 = a.ReadU32(c.A1 - 15764);
				c.A0 = c.A0 | 32768;
				a.WriteU16(c.A1 + 48, (ushort)c.A2);
				c.V1 = a.ReadU16(c.S0 + 6);
				c.V0 = 7;
				a.WriteU16(c.A1 + 44, (ushort)c.V0);
				c.V0 = 5;
				a.WriteU16(c.A1 + 46, (ushort)0);
				a.WriteU32(c.A1 + 12, c.A0);
				a.WriteU16(c.A1 + 86, (ushort)0);
				a.WriteU16(c.A1 + 138, (ushort)c.V0);
				c.V1 = c.V1 + 12;
				a.WriteU16(c.A1 + 6, (ushort)c.V1);
				c.V1 = a.ReadU16(c.S0 + 20);
				// When record +20 is 1, word +8 becomes 131072; otherwise it becomes -131072.
				if (c.V1 == 1) {
					c.V0 = 131072;
					a.WriteU32(c.A1 + 8, c.V0);
				} else {
					c.V0 = 4294836224;
					a.WriteU32(c.A1 + 8, c.V0);
				}
			} else {
				c.A0 = 2147942400;
				c.A0 = a.ReadU32(c.A0 - 15764);
				c.RA = 2149335912;
				TE4_DestroyEntity(c, m);
			}
			c.RA = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}
	}
}
