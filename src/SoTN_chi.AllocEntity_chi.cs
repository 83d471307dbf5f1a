/*
 * Helpers that work on fixed-size records in PSMemory, passing arguments in A0–A3 of CpuContext
 * and returning results in V0. Many act on the record whose address is the word stored at
 * 0x80070000 - 15432. They read its halfwords at +2 and +6 as a position and write 32-bit values
 * at +8 and +12. The angle helpers build 16-bit coordinate differences and pass them to
 * SoTN_main.ratan2, or look up a signed halfword table indexed 0–255. AllocEntity_chi treats a
 * record whose +38 halfword is zero as free, and EntityExplosionSpawn_chi writes 2 there, so the
 * two rely on that field together.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_chi {
		/// <summary>
		/// Scans 188-byte records from A0 up to but not including A1 and returns in V0 the first
		/// record whose +38 halfword is zero, after passing it to DestroyEntity_chi. If there is
		/// none it returns 0. The unsigned bound check runs before each record, so A0 &gt;= A1
		/// returns 0 without reading memory. Example: A1 = A0 + 3*188 examines at most three
		/// records.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AllocEntity_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			// S0 walks the records and the DestroyEntity_chi call overwrites RA, so both are saved
			// in the 24-byte frame.
			c.SP -= 24;
			p.WriteU32((uint)(c.SP + 16), c.S0);
			c.S0 = c.A0;
			c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
			if(c.V0 == 0)
			{
			p.WriteU32((uint)(c.SP + 20), c.RA);
			c.V0 = 0;
			}
			else
			{
			p.WriteU32((uint)(c.SP + 20), c.RA);
			do
			{
			// Polled once per record so that long scans still service interrupts.
			Interrupts.Poll(c, m);
			c.V0 = p.ReadU16((uint)(c.S0 + 38));
			if(c.V0 == 0)
			{
			c.A0 = c.S0;
			c.RA = 0x801A1B2C;
			DestroyEntity_chi(c, m);
			// When the loop instead runs past A1, V0 already holds 0 from the failed comparison,
			// which serves as the not-found result.
			c.V0 = c.S0;
			break;
			}
			else
			{
			c.S0 += 188;
			c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
			}
			}while(!(c.V0 == 0));
			}
			c.RA = p.ReadU32((uint)(c.SP + 20));
			c.S0 = p.ReadU32((uint)(c.SP + 16));
			c.SP += 24;
		}

		/// <summary>
		/// Returns in V0 the low 32 bits of the signed halfword at 0x80180000 + 3620 + 2*(A0 &amp;
		/// 255) times the sign-extended low 16 bits of A1. HI receives the upper half of the
		/// product. Example: A0 = 0x1FF masks to 255, which gives table offset 510.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetSineScaled_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.A0 = c.A0 & 255;
			c.A0 = c.A0 << 1;
			c.At = 0x80180000;
			c.At = c.At + c.A0;
			c.V0 = (uint)(short)p.ReadU16((uint)(c.At + 3620));
			// Shifting up and then arithmetically down sign-extends bits 0–15, so A1 = 0x0001FFFF
			// acts as -1.
			c.A1 = c.A1 << 16;
			c.A1 = (uint)((int)c.A1 >> 16);
			{
				long pr = (long)((int)c.V0) * (long)((int)c.A1);
				c.LO = (uint)pr;
				c.HI = (uint)(pr >> 32);
			}
			c.V0 = c.LO;
		}

		/// <summary>
		/// Performs the same table lookup as GetSineScaled_chi without the multiply, returning the
		/// entry sign-extended to 32 bits.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetSine_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.A0 = c.A0 & 255;
			c.A0 = c.A0 << 1;
			c.At = 0x80180000;
			c.At = c.At + c.A0;
			c.V0 = (uint)(short)p.ReadU16((uint)(c.At + 3620));
		}

		/// <summary>
		/// Writes two table products, each scaled by the sign-extended A1, into the record at
		/// 0x80070000 - 15432: the entry for A0 &amp; 255 goes to +8 and the entry for (A0 - 64)
		/// &amp; 255 goes to +12. Example: A0 = 16 uses index 16, then (16 - 64) &amp; 255 = 208.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetEntityVelocityFromAngle_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.SP -= 32;
			p.WriteU32((uint)(c.SP + 16), c.S0);
			c.S0 = c.A0;
			c.A0 = c.S0 & 255;
			p.WriteU32((uint)(c.SP + 20), c.S1);
			// S0 and S1 are callee-saved, so the angle and magnitude survive both
			// GetSineScaled_chi calls.
			c.S1 = c.A1 << 16;
			c.S1 = (uint)((int)c.S1 >> 16);
			p.WriteU32((uint)(c.SP + 24), c.RA);
			c.A1 = c.S1;
			c.RA = 0x801A1BCC;
			GetSineScaled_chi(c, m);
			c.S0 = c.S0 - 64;
			c.A0 = c.S0 & 255;
			c.V1 = 0x80070000;
			// The record pointer is loaded from memory again after each call rather than kept in a
			// register.
			c.V1 = p.ReadU32((uint)(c.V1 - 15432));
			c.A1 = c.S1;
			p.WriteU32((uint)(c.V1 + 8), c.V0);
			c.RA = 0x801A1BE8;
			GetSineScaled_chi(c, m);
			c.V1 = 0x80070000;
			c.V1 = p.ReadU32((uint)(c.V1 - 15432));
			p.WriteU32((uint)(c.V1 + 12), c.V0);
			c.RA = p.ReadU32((uint)(c.SP + 24));
			c.S1 = p.ReadU32((uint)(c.SP + 20));
			c.S0 = p.ReadU32((uint)(c.SP + 16));
			c.SP += 32;
		}

		/// <summary>
		/// Swaps the two arguments while sign-extending each from 16 bits, so ratan2 receives the
		/// original A1 first. Its result is then arithmetic-shifted right by 4, offset by 64 and
		/// wrapped to 0–255. Example: 1024 gives 64 + 64 = 128, and -1024 gives -64 + 64 = 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Ratan2Shifted_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.SP -= 24;
			p.WriteU32((uint)(c.SP + 16), c.RA);
			c.A1 = c.A1 << 16;
			c.V0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A1 >> 16);
			c.A1 = (uint)((int)c.V0 >> 16);
			c.RA = 0x801A1C2C;
			SoTN_main.ratan2(c, m);
			c.V0 = (uint)((int)c.V0 >> 4);
			c.V0 = c.V0 + 64;
			c.V0 = c.V0 & 255;
			c.RA = p.ReadU32((uint)(c.SP + 16));
			c.SP += 24;
		}

		/// <summary>
		/// Takes two record pointers and passes Ratan2Shifted_chi the differences, A1 record minus
		/// A0 record, of their +2 and +6 halfwords. After the swap, ratan2 sees the +6 difference
		/// first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetAngleBetweenEntitiesShifted_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.SP -= 24;
			p.WriteU32((uint)(c.SP + 16), c.RA);
			c.V0 = p.ReadU16((uint)(c.A1 + 2));
			c.A2 = p.ReadU16((uint)(c.A0 + 2));
			c.A1 = p.ReadU16((uint)(c.A1 + 6));
			c.V1 = p.ReadU16((uint)(c.A0 + 6));
			c.V0 = c.V0 - c.A2;
			c.A1 = c.A1 - c.V1;
			// The unsigned loads are subtracted in 32 bits, and the shift pair keeps only a signed
			// 16-bit difference. For example, 10 - 20 becomes -10, and overflow wraps modulo
			// 65536.
			c.V0 = c.V0 << 16;
			c.A1 = c.A1 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x801A1C7C;
			Ratan2Shifted_chi(c, m);
			c.V0 = c.V0 & 255;
			c.RA = p.ReadU32((uint)(c.SP + 16));
			c.SP += 24;
		}

		/// <summary>
		/// Works like GetAngleBetweenEntitiesShifted_chi, but the first operand is the point (A0,
		/// A1), from which the +2 and +6 halfwords of the record at 0x80070000 - 15432 are
		/// subtracted.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetAnglePointToEntityShifted_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.V0 = 0x80070000;
			c.V0 = p.ReadU32((uint)(c.V0 - 15432));
			c.SP -= 24;
			p.WriteU32((uint)(c.SP + 16), c.RA);
			c.V1 = p.ReadU16((uint)(c.V0 + 2));
			c.V0 = p.ReadU16((uint)(c.V0 + 6));
			c.A0 = c.A0 - c.V1;
			c.A1 = c.A1 - c.V0;
			c.A0 = c.A0 << 16;
			c.A1 = c.A1 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x801A1CC4;
			Ratan2Shifted_chi(c, m);
			c.V0 = c.V0 & 255;
			c.RA = p.ReadU32((uint)(c.SP + 16));
			c.SP += 24;
		}

		/// <summary>
		/// Moves byte value A1 toward target A2 by step A0 along the shorter way round a 256-value
		/// circle and masks the result to 8 bits. If the step is not smaller than the circular
		/// distance, it returns A2 &amp; 255 instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AdjustValueWithinThreshold_chi(CpuContext c, IMemory m) {
			c.A3 = c.A1;
			c.T0 = c.A2;
			c.A2 = c.A2 - c.A1;
			// Bit 7 of the difference picks the direction; when it is set, the distance is the
			// negated difference. Example: A1 = 250 and A2 = 10 give -240, whose low byte 16 has
			// bit 7 clear, so step 5 yields (250 + 5) & 255 = 255.
			c.V0 = c.A2 << 24;
			if((int)(c.V0) >= 0)
			{
			c.A1 = c.A2;
			c.V0 = c.A1;
			}
			else
			{
			c.A1 = c.A2;
			c.V0 = 0 - c.A2;
			}
			c.V1 = c.V0 & 255;
			c.V0 = c.A0 & 255;
			c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
			if(!(c.V0 == 0))
			{
			c.V0 = c.A1 << 24;
			if((int)(c.V0) >= 0)
			{
			c.V0 = c.A3 + c.A0;
			}
			else
			{
			c.V0 = c.A3 + c.A0;
			c.V0 = c.A3 - c.A0;
			}
			c.V0 = c.V0 & 255;
			return;
			}
			// The step reaches or passes the target, so the result is the target itself.
			c.V0 = c.T0 & 255;
		}

		/// <summary>
		/// Multiplies rcos and rsin of A0's low 16 bits by the sign-extended A1, divides each
		/// product by 16 rounding toward zero, and stores the results at +8 and +12 of the record
		/// at 0x80070000 - 15432.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UnkEntityFunc0_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.SP -= 32;
			p.WriteU32((uint)(c.SP + 16), c.S0);
			c.S0 = c.A1;
			p.WriteU32((uint)(c.SP + 20), c.S1);
			c.S1 = c.A0 & 65535;
			p.WriteU32((uint)(c.SP + 24), c.RA);
			c.A0 = c.S1;
			c.RA = 0x801A1D50;
			SoTN_main.rcos(c, m);
			c.S0 = c.S0 << 16;
			c.S0 = (uint)((int)c.S0 >> 16);
			{
				long pr = (long)((int)c.V0) * (long)((int)c.S0);
				c.LO = (uint)pr;
				c.HI = (uint)(pr >> 32);
			}
			c.V1 = 0x80070000;
			c.V1 = p.ReadU32((uint)(c.V1 - 15432));
			c.V0 = c.LO;
			if((int)(c.V0) >= 0)
			{
			c.A0 = c.S1;
			}
			else
			{
			c.A0 = c.S1;
			// Adding 15 before the arithmetic shift rounds negative products toward zero: -33
			// becomes -18 >> 4 = -2, matching 33 >> 4 = 2.
			c.V0 = c.V0 + 15;
			}
			c.V0 = (uint)((int)c.V0 >> 4);
			p.WriteU32((uint)(c.V1 + 8), c.V0);
			c.RA = 0x801A1D80;
			SoTN_main.rsin(c, m);
			{
				long pr = (long)((int)c.V0) * (long)((int)c.S0);
				c.LO = (uint)pr;
				c.HI = (uint)(pr >> 32);
			}
			c.V1 = 0x80070000;
			c.V1 = p.ReadU32((uint)(c.V1 - 15432));
			c.V0 = c.LO;
			if((int)(c.V0) < 0)
			{
			c.V0 = c.V0 + 15;
			}
			c.V0 = (uint)((int)c.V0 >> 4);
			p.WriteU32((uint)(c.V1 + 12), c.V0);
			c.RA = p.ReadU32((uint)(c.SP + 24));
			c.S1 = p.ReadU32((uint)(c.SP + 20));
			c.S0 = p.ReadU32((uint)(c.SP + 16));
			c.SP += 32;
		}

		/// <summary>
		/// Uses the same swap and 16-bit sign extension as Ratan2Shifted_chi but returns ratan2's
		/// result masked to 16 bits, without scaling.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Ratan2_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.SP -= 24;
			p.WriteU32((uint)(c.SP + 16), c.RA);
			c.A1 = c.A1 << 16;
			c.V0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A1 >> 16);
			c.A1 = (uint)((int)c.V0 >> 16);
			c.RA = 0x801A1DD8;
			SoTN_main.ratan2(c, m);
			c.V0 = c.V0 & 65535;
			c.RA = p.ReadU32((uint)(c.SP + 16));
			c.SP += 24;
		}

		/// <summary>
		/// Loads the +2 and +6 halfwords already sign-extended, so the differences need no further
		/// wrapping. ratan2 receives the +6 difference, A1 record minus A0 record, in A0 and the +2
		/// difference in A1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetAngleBetweenEntities_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.SP -= 24;
			p.WriteU32((uint)(c.SP + 16), c.RA);
			c.A2 = (uint)(short)p.ReadU16((uint)(c.A1 + 2));
			c.V1 = (uint)(short)p.ReadU16((uint)(c.A1 + 6));
			c.V0 = (uint)(short)p.ReadU16((uint)(c.A0 + 6));
			c.A1 = (uint)(short)p.ReadU16((uint)(c.A0 + 2));
			c.A0 = c.V1 - c.V0;
			c.A1 = c.A2 - c.A1;
			c.RA = 0x801A1E10;
			SoTN_main.ratan2(c, m);
			c.V0 = c.V0 & 65535;
			c.RA = p.ReadU32((uint)(c.SP + 16));
			c.SP += 24;
		}

		/// <summary>
		/// Subtracts the +2 and +6 halfwords of the record at 0x80070000 - 15432 from points A0 and
		/// A1 and truncates each difference to 16 bits. It then calls ratan2 with the A1-based
		/// difference first and masks the result to 16 bits.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetAnglePointToEntity_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.V0 = 0x80070000;
			c.V0 = p.ReadU32((uint)(c.V0 - 15432));
			c.SP -= 24;
			p.WriteU32((uint)(c.SP + 16), c.RA);
			c.V1 = p.ReadU16((uint)(c.V0 + 2));
			c.A2 = p.ReadU16((uint)(c.V0 + 6));
			c.V0 = c.A0 - c.V1;
			c.A0 = c.A1 - c.A2;
			c.A0 = c.A0 << 16;
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A1 = (uint)((int)c.V0 >> 16);
			c.RA = 0x801A1E58;
			SoTN_main.ratan2(c, m);
			c.V0 = c.V0 & 65535;
			c.RA = p.ReadU32((uint)(c.SP + 16));
			c.SP += 24;
		}

		/// <summary>
		/// Is the 16-bit counterpart of AdjustValueWithinThreshold_chi, with bit 11 (2048) of A2 -
		/// A1 choosing the direction. It returns A1 moved by step A0 toward A2, or A2 &amp; 65535
		/// once the step is not smaller than the distance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetNormalizedAngle_chi(CpuContext c, IMemory m) {
			c.A3 = c.A1;
			c.T0 = c.A2;
			c.A2 = c.A2 - c.A1;
			c.V0 = c.A2 & 2048;
			if(c.V0 == 0)
			{
			c.A1 = c.A2;
			c.V0 = c.A1;
			}
			else
			{
			c.A1 = c.A2;
			// With bit 11 set, the distance is (2048 - difference) & 2047 and the value moves
			// down. Example: A1 = 100, A2 = 4000 and A0 = 16 give difference 3900 and distance
			// 196, so the result is 84.
			c.V0 = 2048;
			c.V0 = c.V0 - c.A2;
			c.V0 = c.V0 & 2047;
			}
			// When bit 11 is clear, the distance is the full low 16 bits of the difference, not a
			// value reduced to 0–4095.
			c.V1 = c.V0 & 65535;
			c.V0 = c.A0 & 65535;
			c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
			if(!(c.V0 == 0))
			{
			c.V0 = c.A1 & 2048;
			if(c.V0 == 0)
			{
			c.V0 = c.A3 + c.A0;
			}
			else
			{
			c.V0 = c.A3 + c.A0;
			c.V0 = c.A3 - c.A0;
			}
			c.V0 = c.V0 & 65535;
			return;
			}
			c.V0 = c.T0 & 65535;
		}

		/// <summary>
		/// Writes A0 &amp; 255 to halfword +44 of the record at 0x80070000 - 15432 and clears +46,
		/// +80 and +82.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetStep_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.V0 = 0x80070000;
			c.V0 = p.ReadU32((uint)(c.V0 - 15432));
			c.A0 = c.A0 & 255;
			p.WriteU16((uint)(c.V0 + 44), (ushort)c.A0);
			p.WriteU16((uint)(c.V0 + 46), 0);
			p.WriteU16((uint)(c.V0 + 80), 0);
			p.WriteU16((uint)(c.V0 + 82), 0);
		}

		/// <summary>
		/// Behaves like SetStep_chi but leaves +44 untouched.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetSubStep_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.V0 = 0x80070000;
			c.V0 = p.ReadU32((uint)(c.V0 - 15432));
			c.A0 = c.A0 & 255;
			p.WriteU16((uint)(c.V0 + 46), (ushort)c.A0);
			p.WriteU16((uint)(c.V0 + 80), 0);
			p.WriteU16((uint)(c.V0 + 82), 0);
		}

		/// <summary>
		/// If A1's low 16 bits are nonzero, they are first passed to PlaySfxPositional_chi. If A0's
		/// low 16 bits are then 255, the record at 0x80070000 - 15432 is destroyed; any other value
		/// reinitializes that record and stores the value at +48.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityExplosionSpawn_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.SP -= 24;
			p.WriteU32((uint)(c.SP + 16), c.S0);
			c.S0 = c.A0;
			c.A0 = c.A1 & 65535;
			if(c.A0 == 0)
			{
			p.WriteU32((uint)(c.SP + 20), c.RA);
			}
			else
			{
			p.WriteU32((uint)(c.SP + 20), c.RA);
			c.RA = 0x801A1F28;
			PlaySfxPositional_chi(c, m);
			}
			c.V1 = c.S0 & 65535;
			c.V0 = 255;
			if(c.V1 != c.V0)
			{
			c.V0 = 2;
			}
			else
			{
			c.V0 = 2;
			c.A0 = 0x80070000;
			c.A0 = p.ReadU32((uint)(c.A0 - 15432));
			c.RA = 0x801A1F48;
			DestroyEntity_chi(c, m);
			goto L0;
			}
			c.V1 = 0x80070000;
			c.V1 = p.ReadU32((uint)(c.V1 - 15432));
			p.WriteU8((uint)(c.V1 + 25), 0);
			c.A0 = 0x80070000;
			c.A0 = p.ReadU32((uint)(c.A0 - 15432));
			// A nonzero +38 marks the record as in use for AllocEntity_chi, which only returns
			// records whose +38 is zero.
			p.WriteU16((uint)(c.V1 + 38), (ushort)c.V0);
			c.V0 = 0x801A0000;
			c.V0 = c.V0 + 13600;
			p.WriteU32((uint)(c.V1 + 40), c.V0);
			p.WriteU16((uint)(c.V1 + 48), (ushort)c.S0);
			p.WriteU16((uint)(c.V1 + 86), 0);
			// Clears the same +44 and +46 halfwords that SetStep_chi sets.
			p.WriteU16((uint)(c.A0 + 44), 0);
			p.WriteU16((uint)(c.A0 + 46), 0);
			L0:
			c.RA = p.ReadU32((uint)(c.SP + 20));
			c.S0 = p.ReadU32((uint)(c.SP + 16));
			c.SP += 24;
		}

		/// <summary>
		/// Copies five consecutive halfwords from A0 into +84, +86, +90, +22 and +58 of the record
		/// at 0x80070000 - 15432. The fifth halfword also indexes a table of 40-byte entries whose
		/// base is the word at 0x80040000 - 14328, and selected fields of that entry are copied
		/// into the record.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void InitializeEntity_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.A1 = 0x80070000;
			c.A1 = p.ReadU32((uint)(c.A1 - 15432));
			c.V0 = p.ReadU16((uint)(c.A0));
			c.A0 = c.A0 + 2;
			p.WriteU16((uint)(c.A1 + 84), (ushort)c.V0);
			c.V0 = p.ReadU16((uint)(c.A0));
			c.A0 = c.A0 + 2;
			p.WriteU16((uint)(c.A1 + 86), (ushort)c.V0);
			c.V0 = p.ReadU16((uint)(c.A0));
			c.A0 = c.A0 + 2;
			p.WriteU16((uint)(c.A1 + 90), (ushort)c.V0);
			c.V0 = p.ReadU16((uint)(c.A0));
			p.WriteU16((uint)(c.A1 + 22), (ushort)c.V0);
			c.V1 = p.ReadU16((uint)(c.A0 + 2));
			// The offset is 40 * index, built as ((v << 2) + v) << 3. Example: index 3 gives (12 +
			// 3) * 8 = 120.
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			p.WriteU16((uint)(c.A1 + 58), (ushort)c.V1);
			c.V1 = 0x80040000;
			c.V1 = p.ReadU32((uint)(c.V1 - 14328));
			c.V0 = c.V0 << 3;
			c.V0 = c.V0 + c.V1;
			c.V1 = p.ReadU16((uint)(c.V0 + 4));
			p.WriteU16((uint)(c.A1 + 62), (ushort)c.V1);
			c.V1 = p.ReadU16((uint)(c.V0 + 6));
			p.WriteU16((uint)(c.A1 + 64), (ushort)c.V1);
			c.V1 = p.ReadU16((uint)(c.V0 + 8));
			p.WriteU16((uint)(c.A1 + 66), (ushort)c.V1);
			c.V1 = p.ReadU16((uint)(c.V0 + 12));
			p.WriteU16((uint)(c.A1 + 60), (ushort)c.V1);
			c.V1 = p.ReadU8((uint)(c.V0 + 34));
			p.WriteU8((uint)(c.A1 + 70), (byte)c.V1);
			c.A0 = 0x80070000;
			c.A0 = p.ReadU32((uint)(c.A0 - 15432));
			c.V1 = p.ReadU8((uint)(c.V0 + 35));
			p.WriteU8((uint)(c.A0 + 71), (byte)c.V1);
			c.A0 = 0x80070000;
			c.A0 = p.ReadU32((uint)(c.A0 - 15432));
			c.V0 = p.ReadU32((uint)(c.V0 + 36));
			p.WriteU32((uint)(c.A0 + 52), c.V0);
			// +44 and +36 are read before the other stores, and +44 is always written back one
			// higher.
			c.V0 = p.ReadU16((uint)(c.A0 + 44));
			c.V1 = p.ReadU16((uint)(c.A0 + 36));
			p.WriteU16((uint)(c.A0 + 16), 0);
			p.WriteU16((uint)(c.A0 + 18), 0);
			p.WriteU16((uint)(c.A0 + 46), 0);
			c.V0 = c.V0 + 1;
			if(!(c.V1 == 0))
			{
			p.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);
			}
			else
			{
			p.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);
			// Only when +36 was zero does it receive the halfword at 0x80090000 + 29704 minus 12,
			// which wraps modulo 65536 if that halfword is below 12.
			c.V0 = 0x80090000;
			c.V0 = p.ReadU16((uint)(c.V0 + 29704));
			c.V0 = c.V0 - 12;
			p.WriteU16((uint)(c.A0 + 36), (ushort)c.V0);
			}
		}

		/// <summary>
		/// Raises the +44 halfword of the record at A0 from 0 to 1 and leaves any nonzero value
		/// unchanged, so repeated calls act only once.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityDummy_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.V0 = p.ReadU16((uint)(c.A0 + 44));
			if(c.V0 == 0)
			{
			c.V0 = p.ReadU16((uint)(c.A0 + 44));
			c.V0 = c.V0 + 1;
			p.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);
			}
		}

		/// <summary>
		/// Walks a count of halfword offset pairs at A0, accumulating them onto the +2 and +6
		/// halfwords of the record at 0x80070000 - 15432; the count is the sign-extended low 16
		/// bits of A1. For each point it calls the function whose address is the word at 0x80040000
		/// - 14404, with A2 pointing to a stack word. It returns 2 when a result matches, and 0
		/// otherwise, including when the +8 word is zero or the count is not positive.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc_chi(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.V0 = c.A1;
			c.A1 = 0x80070000;
			c.A1 = p.ReadU32((uint)(c.A1 - 15432));
			c.SP -= 88;
			p.WriteU32((uint)(c.SP + 80), c.RA);
			p.WriteU32((uint)(c.SP + 76), c.S5);
			p.WriteU32((uint)(c.SP + 72), c.S4);
			p.WriteU32((uint)(c.SP + 68), c.S3);
			p.WriteU32((uint)(c.SP + 64), c.S2);
			p.WriteU32((uint)(c.SP + 60), c.S1);
			p.WriteU32((uint)(c.SP + 56), c.S0);
			// The sign of the +8 word decides whether the first offset of each pair is added
			// (negative) or subtracted (positive).
			c.S4 = p.ReadU32((uint)(c.A1 + 8));
			if(c.S4 == 0)
			{
			c.S0 = c.A0;
			}
			else
			{
			c.S0 = c.A0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.S1 = p.ReadU16((uint)(c.A1 + 2));
			c.S3 = p.ReadU16((uint)(c.A1 + 6));
			if((int)(c.V0) <= 0)
			{
			c.S2 = 0;
			}
			else
			{
			c.S2 = 0;
			c.S5 = c.V0;
			do
			{
			Interrupts.Poll(c, m);
			// Offsets accumulate, so each point is relative to the previous one. Example: from
			// (100, 50) with a positive +8, the pairs (8, -4) and (8, 0) probe (92, 46) and then
			// (84, 46).
			if((int)(c.S4) < 0)
			{
			c.V0 = p.ReadU16((uint)(c.S0));
			c.S0 = c.S0 + 2;
			c.V0 = c.S1 + c.V0;
			}
			else
			{
			c.V0 = p.ReadU16((uint)(c.S0));
			c.S0 = c.S0 + 2;
			c.V0 = c.S1 - c.V0;
			}
			c.S1 = c.V0;
			c.A0 = c.S1 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A2 = c.SP + 16;
			c.A3 = 0;
			c.A1 = p.ReadU16((uint)(c.S0));
			c.V0 = 0x80040000;
			c.V0 = p.ReadU32((uint)(c.V0 - 14404));
			c.A1 = c.S3 + c.A1;
			c.S3 = c.A1;
			c.A1 = c.A1 << 16;
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x801A2170;
			// The callee fills the word at SP+16 inside this 88-byte frame, and it is read right
			// after the call.
			Dispatcher.Call(c, m, c.V0);
			c.V1 = p.ReadU32((uint)(c.SP + 16));
			// If bit 1 is clear, the walk moves to the next pair. If bit 1 is set, it returns 2,
			// except that on the first pair a result that also has bit 15 set is skipped.
			c.V0 = c.V1 & 2;
			if(c.V0 == 0)
			{
			// The second halfword has now been consumed, so each pair occupies 4 bytes.
			c.S0 = c.S0 + 2;
			}
			else
			{
			c.S0 = c.S0 + 2;
			c.V0 = c.V1 & 32768;
			if(c.V0 == 0)
			{
			c.V0 = c.S2 << 16;
			}
			else
			{
			c.V0 = c.S2 << 16;
			if(c.V0 == 0)
			{
			c.V0 = c.S2 + 1;
			goto L0;
			}
			c.V0 = c.S2 + 1;
			}
			c.V0 = 2;
			goto L1;
			}
			c.V0 = c.S2 + 1;
			L0:
			c.S2 = c.V0;
			// The counter is compared as a signed 16-bit value against the count held in S5.
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
			}while(!(c.V0 == 0));
			}
			c.V0 = 0;
			}
			L1:
			c.RA = p.ReadU32((uint)(c.SP + 80));
			c.S5 = p.ReadU32((uint)(c.SP + 76));
			c.S4 = p.ReadU32((uint)(c.SP + 72));
			c.S3 = p.ReadU32((uint)(c.SP + 68));
			c.S2 = p.ReadU32((uint)(c.SP + 64));
			c.S1 = p.ReadU32((uint)(c.SP + 60));
			c.S0 = p.ReadU32((uint)(c.SP + 56));
			c.SP += 88;
		}
	}
}
