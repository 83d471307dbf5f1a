using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using Dispatcher = ZalriVel.Runtime.Dispatch.Dispatcher;
using IMemory = ZalriVel.Runtime.Memory.IMemory;
using Interrupts = ZalriVel.Runtime.Interrupts;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled {
	public static partial class SoTN_rtop {
		/// <summary>
		/// Scans 0xBC-byte slots from A0 while the slot start is below A1, looking for the first
		/// whose u16 at +0x26 is zero. That slot is run through DestroyEntity and returned in V0.
		/// The result is 0 if none is free or A0 is not below A1. Only the slot start is checked,
		/// so a last slot that extends past A1 can still be returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AllocEntity_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// addiu $sp, $sp, -0x18
			c.SP = c.SP - 0x18u;
			// sw    $s0, 0x10($sp)
			pm.WriteU32(c.SP + 0x10u, c.S0);
			// move  $s0, $a0
			c.S0 = c.A0;
			// sltu  $v0, $s0, $a1
			c.V0 = (c.S0 < c.A1) ? 1u : 0u;
			// sw    $ra, 0x14($sp)
			pm.WriteU32(c.SP + 0x14u, c.RA);
			// beqz  $v0, L_7012A20C
			if (c.V0 == 0) goto L_7012A20C;
		// One poll per slot visited keeps interrupts serviced during long scans.
		L_70129B7C:
			Interrupts.Poll(c, m);
			// lhu  $v0, 0x26($s0)
			c.V0 = (uint) pm.ReadU16(c.S0 + 0x26u);
			// bnez $v0, L_7012A1E0
			if (c.V0 != 0) goto L_7012A1E0;
			// move $a0, $s0
			c.A0 = c.S0;
			// jal  DestroyEntity
			c.RA = 0x801A61ACu;
			// V0 is set only after this call, so DestroyEntity's own return value is discarded.
			DestroyEntity_rtop(c, m);
			// move $v0, $s0
			c.V0 = c.S0;
			// b    L_Return
			goto L_Return;
		L_7012A1E0:
			// addiu $s0, $s0, 0xbc
			c.S0 = c.S0 + 0xBCu;
			// sltu  $v0, $s0, $a1
			c.V0 = (c.S0 < c.A1) ? 1u : 0u;
			// bnez  $v0, L_70129B7C
			if (c.V0 != 0) goto L_70129B7C;
		L_7012A20C:
			// move    $v0, $zero
			c.V0 = 0u;
		L_Return:
			// lw      $ra, 0x14($sp)
			c.RA = pm.ReadU32(c.SP + 0x14u);
			// lw      $s0, 0x10($sp)
			c.S0 = pm.ReadU32(c.SP + 0x10u);
			// jr      $ra
			// addiu   $sp, $sp, 0x18
			c.SP = c.SP + 0x18u;
			return;
		}


		/// <summary>
		/// Reads the signed 16-bit entry for index A0 &amp; 0xFF from the table at 0x80180D34 and
		/// multiplies it by A1 sign-extended from 16 bits. V0 gets the low 32 bits. Example: A0
		/// 0x140 reads 0x80180DB4, and A1 0x1FFFF acts as −1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetSineScaled_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// andi      $a0, $a0, 0xff
			c.A0 = c.A0 & 0xFFu;
			// sll       $a0, $a0, 1
			c.A0 = c.A0 << 1;
			// lui       $at, 0x8018
			c.At = 0x80180000u;
			// addu      $at, $at, $a0
			c.At = c.At + c.A0;
			// lh        $v0, 0xd34($at)
			c.V0 = (uint) (short) pm.ReadU16(c.At + 0xD34u);
			// sll       $a1, $a1, 16
			c.A1 = c.A1 << 16;
			// sra       $a1, $a1, 16
			c.A1 = (uint) ((int) c.A1 >> 16);
			// mult      $v0, $a1
			long prod0 = (long) (int) c.V0 * (long) (int) c.A1;
			// Both HI and LO are written, as the multiply does, though only LO is used.
			c.LO = (uint) prod0;
			c.HI = (uint) (prod0 >> 32);
			// mflo      $v0
			c.V0 = c.LO;
			// jr        $ra
			return;
		}


		/// <summary>
		/// Same lookup without the multiply. Indices wrap every 256, so 0x100 and 0 read the same
		/// entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetSine_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// andi      $a0, $a0, 0xff
			c.A0 = c.A0 & 0xFFu;
			// sll       $a0, $a0, 1
			c.A0 = c.A0 << 1;
			// lui       $at, 0x8018
			c.At = 0x80180000u;
			// addu      $at, $at, $a0
			c.At = c.At + c.A0;
			// lh        $v0, 0xd34($at)
			c.V0 = (uint) (short) pm.ReadU16(c.At + 0xD34u);
			// jr        $ra
			return;
		}


		/// <summary>
		/// Stores the scaled entry for the angle in A0 to +8 of the pointer at 0x8006C3B8, and the
		/// one for angle − 0x40 to +0xC. The angle and scale stay in S0/S1 because each call
		/// overwrites A0, A1 and V0. Example: angle 0x10 uses indices 0x10 and 0xD0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetEntityVelocityFromAngle_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// addiu   $sp, $sp, -0x20
			c.SP = c.SP - 0x20u;
			// sw      $s0, 0x10($sp)
			pm.WriteU32(c.SP + 0x10u, c.S0);
			// move    $s0, $a0
			c.S0 = c.A0;
			// andi    $a0, $s0, 0xff
			c.A0 = c.S0 & 0xFFu;
			// sw      $s1, 0x14($sp)
			pm.WriteU32(c.SP + 0x14u, c.S1);
			// sll     $s1, $a1, 16
			c.S1 = c.A1 << 16;
			// sra     $s1, $s1, 16
			c.S1 = (uint) ((int) c.S1 >> 16);
			// sw      $ra, 0x18($sp)
			pm.WriteU32(c.SP + 0x18u, c.RA);
			// move    $a1, $s1
			c.A1 = c.S1;
			// jal     GetSineScaled
			c.RA = 0x801A624Cu;
			GetSineScaled_rtop(c, m);
			// addiu       $s0, $s0, -0x40
			c.S0 = c.S0 - 0x40u;
			// andi        $a0, $s0, 0xff
			c.A0 = c.S0 & 0xFFu;
			// lui         $v1, 0x8007
			c.V1 = 0x80070000u;
			// lw          $v1, -0x3c48($v1)
			c.V1 = (uint) pm.ReadU32(c.V1 - 0x3C48u);
			// move        $a1, $s1
			c.A1 = c.S1;
			// sw          $v0, 8($v1)
			pm.WriteU32(c.V1 + 8u, c.V0);
			// jal         GetSineScaled
			c.RA = 0x801A6268u;
			GetSineScaled_rtop(c, m);
			// lui    $v1, 0x8007
			c.V1 = 0x80070000u;
			// lw     $v1, -0x3c48($v1)
			c.V1 = (uint) pm.ReadU32(c.V1 - 0x3C48u);
			// sw     $v0, 0xc($v1)
			pm.WriteU32(c.V1 + 0xCu, c.V0);
			// lw     $ra, 0x18($sp)
			c.RA = pm.ReadU32(c.SP + 0x18u);
			// lw     $s1, 0x14($sp)
			c.S1 = pm.ReadU32(c.SP + 0x14u);
			// lw     $s0, 0x10($sp)
			c.S0 = pm.ReadU32(c.SP + 0x10u);
			// jr     $ra
			// addiu  $sp, $sp, 0x20
			c.SP = c.SP + 0x20u;
			return;
		}


		/// <summary>
		/// Swaps the arguments for ratan2, passing A1's signed low half first and A0's second. The
		/// result is then brought to 0..255 by an arithmetic shift of 4, adding 0x40 and masking.
		/// Example: 0x400 gives 0x80 and −0x400 gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Ratan2Shifted_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// addiu    $sp, $sp, -0x18
			c.SP = c.SP - 0x18u;
			// sw       $ra, 0x10($sp)
			pm.WriteU32(c.SP + 0x10u, c.RA);
			// sll      $a1, $a1, 16
			c.A1 = c.A1 << 16;
			// sll      $v0, $a0, 16
			c.V0 = c.A0 << 16;
			// sra      $a0, $a1, 16
			c.A0 = (uint) ((int) c.A1 >> 16);
			// sra      $a1, $v0, 16
			c.A1 = (uint) ((int) c.V0 >> 16);
			// jal      ratan2
			c.RA = 0x801A62ACu;
			SoTN_main.ratan2(c, m);
			// sra    $v0, $v0, 4
			c.V0 = (uint) ((int) c.V0 >> 4);
			// addiu  $v0, $v0, 0x40
			c.V0 = c.V0 + 0x40u;
			// andi   $v0, $v0, 0xff
			c.V0 = c.V0 & 0xFFu;
			// lw     $ra, 0x10($sp)
			c.RA = pm.ReadU32(c.SP + 0x10u);
			// jr     $ra
			// addiu  $sp, $sp, 0x18
			c.SP = c.SP + 0x18u;
			return;
		}


		/// <summary>
		/// The u16 fields at +2 and +6 of A1 minus A0 are cut to signed 16 bits, so wrapped
		/// coordinates give the short difference: 0x0010 − 0xFFF0 becomes 32. The +2 difference
		/// goes in A0 and the +6 difference in A1. The result is masked to 0..255.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetAngleBetweenEntitiesShifted_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// addiu       $sp, $sp, -0x18
			c.SP = c.SP - 0x18u;
			// sw          $ra, 0x10($sp)
			pm.WriteU32(c.SP + 0x10u, c.RA);
			// lhu         $v0, 2($a1)
			c.V0 = (uint) pm.ReadU16(c.A1 + 0x2u);
			// lhu         $a2, 2($a0)
			c.A2 = (uint) pm.ReadU16(c.A0 + 0x2u);
			// lhu         $a1, 6($a1)
			c.A1 = (uint) pm.ReadU16(c.A1 + 0x6u);
			// lhu         $v1, 6($a0)
			c.V1 = (uint) pm.ReadU16(c.A0 + 0x6u);
			// sub         $v0, $v0, $a2
			c.V0 = c.V0 - c.A2;
			// sub         $a1, $a1, $v1
			c.A1 = c.A1 - c.V1;
			// sll         $v0, $v0, 16
			c.V0 = c.V0 << 16;
			// sll         $a1, $a1, 16
			c.A1 = c.A1 << 16;
			// sra         $a0, $v0, 16
			c.A0 = (uint) ((int) c.V0 >> 16);
			// sra         $a1, $a1, 16
			c.A1 = (uint) ((int) c.A1 >> 16);
			// jal         ratan2
			c.RA = 0x801A62FCu;
			// This is called by address through the dispatcher, not directly, and receives the
			// differences in that order.
			Dispatcher.Call(c, m, 0x801A6290u);
			// andi   $v0, $v0, 0xff
			c.V0 = c.V0 & 0xFFu;
			// lw     $ra, 0x10($sp)
			c.RA = pm.ReadU32(c.SP + 0x10u);
			// jr     $ra
			// addiu  $sp, $sp, 0x18
			c.SP = c.SP + 0x18u;
			return;
		}


		/// <summary>
		/// Same as GetAngleBetweenEntitiesShifted, with the point in A0/A1 measured against the
		/// +2/+6 fields of the pointer at 0x8006C3B8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetAnglePointToEntityShifted_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// lui         $v0, 0x8007
			c.V0 = 0x80070000u;
			// lw          $v0, -0x3c48($v0)
			c.V0 = (uint) pm.ReadU32(c.V0 - 0x3C48u);
			// addiu       $sp, $sp, -0x18
			c.SP = c.SP - 0x18u;
			// sw          $ra, 0x10($sp)
			pm.WriteU32(c.SP + 0x10u, c.RA);
			// lhu         $v1, 2($v0)
			c.V1 = (uint) pm.ReadU16(c.V0 + 0x2u);
			// lhu         $v0, 6($v0)
			c.V0 = (uint) pm.ReadU16(c.V0 + 0x6u);
			// sub         $a0, $a0, $v1
			c.A0 = c.A0 - c.V1;
			// sub         $a1, $a1, $v0
			c.A1 = c.A1 - c.V0;
			// sll         $a0, $a0, 16
			c.A0 = c.A0 << 16;
			// sll         $a1, $a1, 16
			c.A1 = c.A1 << 16;
			// sra         $a0, $a0, 16
			c.A0 = (uint) ((int) c.A0 >> 16);
			// sra         $a1, $a1, 16
			c.A1 = (uint) ((int) c.A1 >> 16);
			// jal         ratan2
			c.RA = 0x801A6344u;
			Dispatcher.Call(c, m, 0x801A6290u);
			// andi   $v0, $v0, 0xff
			c.V0 = c.V0 & 0xFFu;
			// lw     $ra, 0x10($sp)
			c.RA = pm.ReadU32(c.SP + 0x10u);
			// jr     $ra
			// addiu  $sp, $sp, 0x18
			c.SP = c.SP + 0x18u;
			return;
		}


		/// <summary>
		/// Same stepping as GetNormalizedAngle but on bytes. Bit 7 of A2−A1 sets the direction, and
		/// the distance is the low byte of the difference, negated when bit 7 is set. Example: with
		/// A0 4, A1 0xF0 and A2 0x10, diff is 0x20 and the result is 0xF4. With A1 0xFE and A2
		/// 0x02, diff 4 is not above 4, so 0x02 is returned across the 0xFF wrap.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AdjustValueWithinThreshold_rtop(CpuContext c, IMemory m) {
			// move     $a3, $a1
			c.A3 = c.A1;
			// move     $t0, $a2
			c.T0 = c.A2;
			// subu     $a2, $a2, $a1
			c.A2 = c.A2 - c.A1;
			// sll      $v0, $a2, 24
			c.V0 = c.A2 << 24;
			// move     $a1, $a2
			c.A1 = c.A2;
			// bgez     $v0, L_80126730
			if ((int) c.V0 >= 0) goto L_80126730;
			// subu     $v0, $zero, $a2
			c.V0 = 0u - c.A2;
			// b        L_80126734
			goto L_80126734;
		L_80126730:
			// move     $v0, $a1
			c.V0 = c.A1;
		L_80126734:
			// andi     $v1, $v0, 0xff
			c.V1 = c.V0 & 0xFFu;
			// andi     $v0, $a0, 0xff
			c.V0 = c.A0 & 0xFFu;
			// sltu     $v0, $v0, $v1
			c.V0 = (c.V0 < c.V1) ? 1u : 0u;
			// beqz     $v0, L_80126770
			if (c.V0 == 0) goto L_80126770;
			// sll      $v0, $a1, 24
			c.V0 = c.A1 << 24;
			// bgez     $v0, L_80126760
			if ((int) c.V0 >= 0) goto L_80126760;
			// subu     $v0, $a3, $a0
			c.V0 = c.A3 - c.A0;
			// b        L_80126768
			goto L_80126768;
		L_80126760:
			// addu     $v0, $a3, $a0
			c.V0 = c.A3 + c.A0;
		L_80126768:
			// andi     $v0, $v0, 0xff
			c.V0 = c.V0 & 0xFFu;
			return; // jr $ra
		L_80126770:
			// andi     $v0, $t0, 0xff
			c.V0 = c.T0 & 0xFFu;
			return; // jr $ra
		}


		/// <summary>
		/// The angle (A0's low 16 bits) and the scale (A1 as signed 16 bits) stay in S1/S0 across
		/// rcos and rsin. Each product is divided by 16 toward zero and stored to +8 (rcos) and
		/// +0xC (rsin) of the pointer at 0x8006C3B8.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnkEntityFunc0_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// addiu    $sp, $sp, -0x20
			c.SP = c.SP - 0x20u;
			// sw       $s0, 0x10($sp)
			pm.WriteU32(c.SP + 0x10u, c.S0);
			// move     $s0, $a1
			c.S0 = c.A1;
			// sw       $s1, 0x14($sp)
			pm.WriteU32(c.SP + 0x14u, c.S1);
			// andi     $s1, $a0, 0xffff
			c.S1 = c.A0 & 0xFFFFu;
			// sw       $ra, 0x18($sp)
			pm.WriteU32(c.SP + 0x18u, c.RA);
			// move     $a0, $s1
			c.A0 = c.S1;
			// jal      rcos
			c.RA = 0x801A63D0u;
			SoTN_main.rcos(c, m);
			// sll    $s0, $s0, 16
			c.S0 = c.S0 << 16;
			// sra    $s0, $s0, 16
			c.S0 = (uint) ((int) c.S0 >> 16);
			// mult   $v0, $s0
			long prod1 = (long) (int) c.V0 * (long) (int) c.S0;
			c.LO = (uint) prod1;
			c.HI = (uint) (prod1 >> 32);
			// lui    $v1, 0x8007
			c.V1 = 0x80070000u;
			// lw     $v1, -0x3c48($v1)
			c.V1 = (uint) pm.ReadU32(c.V1 - 0x3C48u);
			// mflo   $v0
			c.V0 = c.LO;
			// move   $a0, $s1
			c.A0 = c.S1;
			// bgez   $v0, L_80110B40
			if ((int) c.V0 >= 0) goto L_80110B40;
			// addiu  $v0, $v0, 0xf
			c.V0 = c.V0 + 0xFu;
		// Adding 15 before the arithmetic shift rounds negative products toward zero. For example,
		// −17 gives −1, where a bare shift would give −2.
		L_80110B40:
			// sra     $v0, $v0, 4
			c.V0 = (uint) ((int) c.V0 >> 4);
			// sw      $v0, 8($v1)
			pm.WriteU32(c.V1 + 0x8u, c.V0);
			// jal     rsin
			c.RA = 0x801A6400u;
			// A0 was reloaded from S1 before this call, since rcos need not preserve it.
			SoTN_main.rsin(c, m);
			// mult   $v0, $s0
			long prod2 = (long) (int) c.V0 * (long) (int) c.S0;
			c.LO = (uint) prod2;
			c.HI = (uint) (prod2 >> 32);
			// lui    $v1, 0x8007
			c.V1 = 0x80070000u;
			// lw     $v1, -0x3c48($v1)
			c.V1 = (uint) pm.ReadU32(c.V1 - 0x3C48u);
			// mflo   $v0
			c.V0 = c.LO;
			// bgez   $v0, L_80110B90
			if ((int) c.V0 >= 0) goto L_80110B90;
			// addiu  $v0, $v0, 0xf
			c.V0 = c.V0 + 0xFu;
		L_80110B90:
			// sra     $v0, $v0, 4
			c.V0 = (uint) ((int) c.V0 >> 4);
			// sw      $v0, 0xc($v1)
			pm.WriteU32(c.V1 + 0xCu, c.V0);
			// lw      $ra, 0x18($sp)
			c.RA = pm.ReadU32(c.SP + 0x18u);
			// lw      $s1, 0x14($sp)
			c.S1 = pm.ReadU32(c.SP + 0x14u);
			// lw      $s0, 0x10($sp)
			c.S0 = pm.ReadU32(c.SP + 0x10u);
			// jr      $ra
			// addiu   $sp, $sp, 0x20
			c.SP = c.SP + 0x20u;
			return;
		}


		/// <summary>
		/// Same argument swap as Ratan2Shifted, but the result is only masked to 16 bits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Ratan2_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// addiu    $sp, $sp, -0x18
			c.SP = c.SP - 0x18u;
			// sw       $ra, 0x10($sp)
			pm.WriteU32(c.SP + 0x10u, c.RA);
			// sll      $a1, $a1, 16
			c.A1 = c.A1 << 16;
			// sll      $v0, $a0, 16
			c.V0 = c.A0 << 16;
			// sra      $a0, $a1, 16
			c.A0 = (uint) ((int) c.A1 >> 16);
			// sra      $a1, $v0, 16
			c.A1 = (uint) ((int) c.V0 >> 16);
			// jal      ratan2
			c.RA = 0x801A6458u;
			SoTN_main.ratan2(c, m);
			// andi   $v0, $v0, 0xffff
			c.V0 = c.V0 & 0xFFFFu;
			// lw     $ra, 0x10($sp)
			c.RA = pm.ReadU32(c.SP + 0x10u);
			// jr     $ra
			// addiu  $sp, $sp, 0x18
			c.SP = c.SP + 0x18u;
			return;
		}


		/// <summary>
		/// Fields are read signed and the differences are not cut to 16 bits. The order is also
		/// reversed, with the +6 difference in A0. Here 0x8010 − 0x7FF0 gives −65504, not 32.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetAngleBetweenEntities_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// addiu     $sp, $sp, -0x18
			c.SP = c.SP - 0x18u;
			// sw        $ra, 0x10($sp)
			pm.WriteU32(c.SP + 0x10u, c.RA);
			// lh        $a2, 2($a1)
			c.A2 = (uint) (short) pm.ReadU16(c.A1 + 0x2u);
			// lh        $v1, 6($a1)
			c.V1 = (uint) (short) pm.ReadU16(c.A1 + 0x6u);
			// lh        $v0, 6($a0)
			c.V0 = (uint) (short) pm.ReadU16(c.A0 + 0x6u);
			// lh        $a1, 2($a0)
			c.A1 = (uint) (short) pm.ReadU16(c.A0 + 0x2u);
			// subu      $a0, $v1, $v0
			c.A0 = c.V1 - c.V0;
			// subu      $a1, $a2, $a1
			c.A1 = c.A2 - c.A1;
			// jal       ratan2
			c.RA = 0x801A6490u;
			SoTN_main.ratan2(c, m);
			// andi    $v0, $v0, 0xffff
			c.V0 = c.V0 & 0xFFFFu;
			// lw      $ra, 0x10($sp)
			c.RA = pm.ReadU32(c.SP + 0x10u);
			// jr      $ra
			// addiu   $sp, $sp, 0x18
			c.SP = c.SP + 0x18u;
			return;
		}


		/// <summary>
		/// The point in A0/A1 minus the +2/+6 fields of the pointer at 0x8006C3B8 is cut to signed
		/// 16 bits. The +6 difference is passed first, and the result is masked to 16 bits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetAnglePointToEntity_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// lui         $v0, 0x8007
			c.V0 = 0x80070000u;
			// lw          $v0, -0x3c48($v0)
			c.V0 = (uint) pm.ReadU32(c.V0 - 0x3C48u);
			// addiu       $sp, $sp, -0x18
			c.SP = c.SP - 0x18u;
			// sw          $ra, 0x10($sp)
			pm.WriteU32(c.SP + 0x10u, c.RA);
			// lhu         $v1, 2($v0)
			c.V1 = (uint) pm.ReadU16(c.V0 + 0x2u);
			// lhu         $a2, 6($v0)
			c.A2 = (uint) pm.ReadU16(c.V0 + 0x6u);
			// subu        $v0, $a0, $v1
			c.V0 = c.A0 - c.V1;
			// subu        $a0, $a1, $a2
			c.A0 = c.A1 - c.A2;
			// sll         $a0, $a0, 16
			c.A0 = c.A0 << 16;
			// sll         $v0, $v0, 16
			c.V0 = c.V0 << 16;
			// sra         $a0, $a0, 16
			c.A0 = (uint) ((int) c.A0 >> 16);
			// sra         $a1, $v0, 16
			c.A1 = (uint) ((int) c.V0 >> 16);
			// jal         ratan2
			c.RA = 0x801A64D8u;
			SoTN_main.ratan2(c, m);
			// andi    $v0, $v0, 0xffff
			c.V0 = c.V0 & 0xFFFFu;
			// lw      $ra, 0x10($sp)
			c.RA = pm.ReadU32(c.SP + 0x10u);
			// jr      $ra
			// addiu   $sp, $sp, 0x18
			c.SP = c.SP + 0x18u;
			return;
		}


		/// <summary>
		/// Moves the 12-bit angle in A1 toward A2 by at most A0 and returns the new value masked to
		/// 16 bits. Bit 0x800 of A2−A1 picks the direction, where set means downward. In that case
		/// the distance is (0x800 − diff) &amp; 0x7FF. When the distance is not above A0, A2 itself
		/// is returned. Example: with A0 0x40, A1 0x300 and A2 0x100, diff is 0xFFFFFE00, the
		/// distance is 0x200 and the result is 0x2C0. A diff of exactly 0x800 gives distance 0, so
		/// A2 comes back at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetNormalizedAngle_rtop(CpuContext c, IMemory m) {
			// move     $a3, $a1
			c.A3 = c.A1;
			// move     $t0, $a2
			c.T0 = c.A2;
			// subu     $a2, $a2, $a1
			c.A2 = c.A2 - c.A1;
			// andi     $v0, $a2, 0x800
			c.V0 = c.A2 & 0x800u;
			// move     $a1, $a2
			c.A1 = c.A2;
			// beqz     $v0, L_801266EC
			if (c.V0 == 0) goto L_801266EC;
			// li       $v0, 0x800
			c.V0 = 0x800u;
			// subu     $v0, $v0, $a2
			c.V0 = c.V0 - c.A2;
			// andi     $v0, $v0, 0x7ff
			c.V0 = c.V0 & 0x7FFu;
			// b        L_801266F0
			goto L_801266F0;
		L_801266EC:
			// move     $v0, $a1
			c.V0 = c.A1;
		L_801266F0:
			// andi     $v1, $v0, 0xffff
			c.V1 = c.V0 & 0xFFFFu;
			// andi     $v0, $a0, 0xffff
			c.V0 = c.A0 & 0xFFFFu;
			// sltu     $v0, $v0, $v1
			c.V0 = (c.V0 < c.V1) ? 1u : 0u;
			// beqz     $v0, L_8012672C
			if (c.V0 == 0) goto L_8012672C;
			// andi     $v0, $a1, 0x800
			c.V0 = c.A1 & 0x800u;
			// beqz     $v0, L_8012671C
			if (c.V0 == 0) goto L_8012671C;
			// subu     $v0, $a3, $a0
			c.V0 = c.A3 - c.A0;
			// b        L_80126724
			goto L_80126724;
		L_8012671C:
			// addu     $v0, $a3, $a0
			c.V0 = c.A3 + c.A0;
		L_80126724:
			// andi     $v0, $v0, 0xffff
			c.V0 = c.V0 & 0xFFFFu;
			return; // jr $ra
		L_8012672C:
			// andi     $v0, $t0, 0xffff
			c.V0 = c.T0 & 0xFFFFu;
			return; // jr $ra
		}


		/// <summary>
		/// Stores A0's low byte to +0x2C and clears +0x2E, +0x50 and +0x52 of the pointer at
		/// 0x8006C3B8. The last store comes from the return's delay slot and must stay before the
		/// return.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetStep_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// lui     $v0, 0x8007
			c.V0 = 0x80070000u;
			// lw      $v0, -0x3c48($v0)
			c.V0 = (uint) pm.ReadU32(c.V0 - 0x3C48u);
			// andi    $a0, $a0, 0xff
			c.A0 = c.A0 & 0xFFu;
			// sh      $a0, 0x2c($v0)
			pm.WriteU16(c.V0 + 0x2Cu, (ushort) c.A0);
			// sh      $zero, 0x2e($v0)
			pm.WriteU16(c.V0 + 0x2Eu, (ushort) 0u);
			// sh      $zero, 0x50($v0)
			pm.WriteU16(c.V0 + 0x50u, (ushort) 0u);
			// jr      $ra
			// sh      $zero, 0x52($v0)
			pm.WriteU16(c.V0 + 0x52u, (ushort) 0u);
			return;
		}


		/// <summary>
		/// Like SetStep, but writes +0x2E and leaves +0x2C untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetSubStep_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// lui     $v0, 0x8007
			c.V0 = 0x80070000u;
			// lw      $v0, -0x3c48($v0)
			c.V0 = (uint) pm.ReadU32(c.V0 - 0x3C48u);
			// andi    $a0, $a0, 0xff
			c.A0 = c.A0 & 0xFFu;
			// sh      $a0, 0x2e($v0)
			pm.WriteU16(c.V0 + 0x2Eu, (ushort) c.A0);
			// sh      $zero, 0x50($v0)
			pm.WriteU16(c.V0 + 0x50u, (ushort) 0u);
			// jr      $ra
			// sh      $zero, 0x52($v0)
			pm.WriteU16(c.V0 + 0x52u, (ushort) 0u);
			return;
		}


		/// <summary>
		/// A nonzero low half of A1 is passed alone in A0 to PlaySfxPositional. A low half of A0
		/// equal to 0xFF hands the pointer at 0x8006C3B8 to DestroyEntity. Any other value rewrites
		/// that actor in place: +0x26 = 2, +0x28 = 0x801A7BA0, +0x30 = the value, and +0x19, +0x56,
		/// +0x2C and +0x2E are cleared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityExplosionSpawn_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// addiu   $sp, $sp, -0x18
			c.SP = c.SP - 0x18u;
			// sw      $s0, 0x10($sp)
			pm.WriteU32(c.SP + 0x10u, c.S0);
			// move    $s0, $a0
			c.S0 = c.A0;
			// andi    $a0, $a1, 0xffff
			c.A0 = c.A1 & 0xFFFFu;
			// sw      $ra, 0x14($sp)
			pm.WriteU32(c.SP + 0x14u, c.RA);
			// beqz    $a0, L_80118068
			if (c.A0 == 0) goto L_80118068;
			// jal     PlaySfxPositional
			c.RA = 0x801A65A8u;
			PlaySfxPositional_rtop(c, m);
		L_80118068:
			// andi    $v1, $s0, 0xffff
			c.V1 = c.S0 & 0xFFFFu;
			// addiu   $v0, $zero, 0xff
			c.V0 = 255u;
			// addiu   $v0, $zero, 2
			bool isDestroy = c.V1 == c.V0;
			c.V0 = 2u;
			// bne     $v1, $v0, L_80118070
			if (!isDestroy) goto L_80118070;
			// lui     $a0, 0x8007
			c.A0 = 0x80070000u;
			// lw      $a0, -0x3c48($a0)
			c.A0 = (uint) pm.ReadU32(c.A0 - 0x3C48u);
			// jal     DestroyEntity
			c.RA = 0x801A65C8u;
			DestroyEntity_rtop(c, m);
			// b       L_8011806C
			goto L_8011806C;
		L_80118070:
			// lui     $v1, 0x8007
			c.V1 = 0x80070000u;
			// lw      $v1, -0x3c48($v1)
			c.V1 = (uint) pm.ReadU32(c.V1 - 0x3C48u);
			// sb      $zero, 0x19($v1)
			pm.WriteU8(c.V1 + 0x19u, (byte) 0u);
			// lui     $a0, 0x8007
			c.A0 = 0x80070000u;
			// lw      $a0, -0x3c48($a0)
			c.A0 = (uint) pm.ReadU32(c.A0 - 0x3C48u);
			// sh      $v0, 0x26($v1)
			pm.WriteU16(c.V1 + 0x26u, (ushort) c.V0);
			// lui     $v0, 0x801a
			c.V0 = 0x801A0000u;
			// addiu   $v0, $v0, 0x7ba0
			c.V0 = c.V0 + 0x7BA0u;
			// sw      $v0, 0x28($v1)
			pm.WriteU32(c.V1 + 0x28u, c.V0);
			// sh      $s0, 0x30($v1)
			pm.WriteU16(c.V1 + 0x30u, (ushort) c.S0);
			// sh      $zero, 0x56($v1)
			pm.WriteU16(c.V1 + 0x56u, (ushort) 0u);
			// sh      $zero, 0x2c($a0)
			pm.WriteU16(c.A0 + 0x2Cu, (ushort) 0u);
			// sh      $zero, 0x2e($a0)
			pm.WriteU16(c.A0 + 0x2Eu, (ushort) 0u);
		L_8011806C:
			// lw      $ra, 0x14($sp)
			c.RA = pm.ReadU32(c.SP + 0x14u);
			// lw      $s0, 0x10($sp)
			c.S0 = pm.ReadU32(c.SP + 0x10u);
			// jr      $ra
			// addiu   $sp, $sp, 0x18
			c.SP = c.SP + 0x18u;
			return;
		}


		/// <summary>
		/// A0 points at five u16 values. The first three go to +0x54, +0x56 and +0x5A, and the
		/// fourth to +0x16. The fifth goes to +0x3A and also indexes 40-byte records at the pointer
		/// stored at 0x8003C808, computed as index × 5 × 8 (index 3 is offset 0x78). Record fields
		/// +4, +6, +8, +0xC, bytes +0x22/+0x23 and word +0x24 are copied, then +0x2C is incremented
		/// and +0x10, +0x12 and +0x2E are cleared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeEntity_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// lui     $a1, 0x8007
			c.A1 = 0x80070000u;
			// lw      $a1, -0x3c48($a1)
			c.A1 = (uint) pm.ReadU32(c.A1 - 0x3C48u);
			// lhu     $v0, 0($a0)
			c.V0 = (uint) pm.ReadU16(c.A0 + 0x0u);
			// addiu   $a0, $a0, 2
			c.A0 = c.A0 + 2u;
			// sh      $v0, 0x54($a1)
			pm.WriteU16(c.A1 + 0x54u, (ushort) c.V0);
			// lhu     $v0, 0($a0)
			c.V0 = (uint) pm.ReadU16(c.A0 + 0x0u);
			// addiu   $a0, $a0, 2
			c.A0 = c.A0 + 2u;
			// sh      $v0, 0x56($a1)
			pm.WriteU16(c.A1 + 0x56u, (ushort) c.V0);
			// lhu     $v0, 0($a0)
			c.V0 = (uint) pm.ReadU16(c.A0 + 0x0u);
			// addiu   $a0, $a0, 2
			c.A0 = c.A0 + 2u;
			// sh      $v0, 0x5a($a1)
			pm.WriteU16(c.A1 + 0x5Au, (ushort) c.V0);
			// lhu     $v0, 0($a0)
			c.V0 = (uint) pm.ReadU16(c.A0 + 0x0u);
			// sh      $v0, 0x16($a1)
			pm.WriteU16(c.A1 + 0x16u, (ushort) c.V0);
			// lhu     $v1, 2($a0)
			c.V1 = (uint) pm.ReadU16(c.A0 + 0x2u);
			// sll     $v0, $v1, 2
			c.V0 = c.V1 << 2;
			// addu    $v0, $v0, $v1
			c.V0 = c.V0 + c.V1;
			// sh      $v1, 0x3a($a1)
			pm.WriteU16(c.A1 + 0x3Au, (ushort) c.V1);
			// lui     $v1, 0x8004
			c.V1 = 0x80040000u;
			// lw      $v1, -0x37f8($v1)
			c.V1 = (uint) pm.ReadU32(c.V1 - 0x37F8u);
			// sll     $v0, $v0, 3
			c.V0 = c.V0 << 3;
			// addu    $v0, $v0, $v1
			c.V0 = c.V0 + c.V1;
			// lhu     $v1, 4($v0)
			c.V1 = (uint) pm.ReadU16(c.V0 + 0x4u);
			// sh      $v1, 0x3e($a1)
			pm.WriteU16(c.A1 + 0x3Eu, (ushort) c.V1);
			// lhu     $v1, 6($v0)
			c.V1 = (uint) pm.ReadU16(c.V0 + 0x6u);
			// sh      $v1, 0x40($a1)
			pm.WriteU16(c.A1 + 0x40u, (ushort) c.V1);
			// lhu     $v1, 8($v0)
			c.V1 = (uint) pm.ReadU16(c.V0 + 0x8u);
			// sh      $v1, 0x42($a1)
			pm.WriteU16(c.A1 + 0x42u, (ushort) c.V1);
			// lhu     $v1, 0xc($v0)
			c.V1 = (uint) pm.ReadU16(c.V0 + 0xCu);
			// sh      $v1, 0x3c($a1)
			pm.WriteU16(c.A1 + 0x3Cu, (ushort) c.V1);
			// lbu     $v1, 0x22($v0)
			c.V1 = (uint) pm.ReadU8(c.V0 + 0x22u);
			// sb      $v1, 0x46($a1)
			pm.WriteU8(c.A1 + 0x46u, (byte) c.V1);
			// lui     $a0, 0x8007
			c.A0 = 0x80070000u;
			// lw      $a0, -0x3c48($a0)
			c.A0 = (uint) pm.ReadU32(c.A0 - 0x3C48u);
			// lbu     $v1, 0x23($v0)
			c.V1 = (uint) pm.ReadU8(c.V0 + 0x23u);
			// sb      $v1, 0x47($a0)
			pm.WriteU8(c.A0 + 0x47u, (byte) c.V1);
			// lui     $a0, 0x8007
			c.A0 = 0x80070000u;
			// lw      $a0, -0x3c48($a0)
			c.A0 = (uint) pm.ReadU32(c.A0 - 0x3C48u);
			// lw      $v0, 0x24($v0)
			c.V0 = (uint) pm.ReadU32(c.V0 + 0x24u);
			// sw      $v0, 0x34($a0)
			pm.WriteU32(c.A0 + 0x34u, c.V0);
			// lhu     $v0, 0x2c($a0)
			c.V0 = (uint) pm.ReadU16(c.A0 + 0x2Cu);
			// lhu     $v1, 0x24($a0)
			c.V1 = (uint) pm.ReadU16(c.A0 + 0x24u);
			// sh      $zero, 0x10($a0)
			pm.WriteU16(c.A0 + 0x10u, (ushort) 0u);
			// sh      $zero, 0x12($a0)
			pm.WriteU16(c.A0 + 0x12u, (ushort) 0u);
			// sh      $zero, 0x2e($a0)
			pm.WriteU16(c.A0 + 0x2Eu, (ushort) 0u);
			// addiu   $v0, $v0, 1
			c.V0 = c.V0 + 1u;
			// sh      $v0, 0x2c($a0)
			pm.WriteU16(c.A0 + 0x2Cu, (ushort) c.V0);
			// bnez    $v1, L_80110720
			if (c.V1 != 0) goto L_80110720;
			// lui     $v0, 0x8009
			c.V0 = 0x80090000u;
			// lhu     $v0, 0x7408($v0)
			c.V0 = (uint) pm.ReadU16(c.V0 + 0x7408u);
			// addiu   $v0, $v0, -0xc
			c.V0 = c.V0 - 0xCu;
			// sh      $v0, 0x24($a0)
			pm.WriteU16(c.A0 + 0x24u, (ushort) c.V0);
		// Reached directly when +0x24 was already nonzero. Otherwise +0x24 was set to the u16 at
		// 0x80097408 minus 12. It is stored as 16 bits, so values under 12 wrap (5 gives 0xFFF9).
		L_80110720:
			// jr  $ra
			return;
		}


		/// <summary>
		/// Raises the u16 at +0x2C of A0 from 0 to 1 and leaves nonzero values unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityDummy_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// lhu     $v0, 0x2c($a0)
			c.V0 = (uint) pm.ReadU16(c.A0 + 0x2Cu);
			// bnez    $v0, L_8011B4E4
			if (c.V0 != 0) goto L_8011B4E4;
			// lhu     $v0, 0x2c($a0)
			c.V0 = (uint) pm.ReadU16(c.A0 + 0x2Cu);
			// addiu   $v0, $v0, 1
			c.V0 = c.V0 + 1u;
			// sh      $v0, 0x2c($a0)
			pm.WriteU16(c.A0 + 0x2Cu, (ushort) c.V0);
			L_8011B4E4:;
			// jr  $ra
			return;
		}


		/// <summary>
		/// Walks a path of 16-bit offset pairs starting from the u16 fields at +2 and +6 of the
		/// pointer held at 0x8006C3B8. For each point it calls the probe whose address is stored at
		/// 0x8003C7BC. A0 is the pair list and A1 the point count, taken as its signed low 16 bits.
		/// A count of zero or less returns 0 without probing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc_rtop(CpuContext c, IMemory m) {
			PSMemory pm = (PSMemory) m;
			// move     $v0, $a1
			c.V0 = c.A1;
			// lui     $a1, 0x8007
			c.A1 = 0x80070000u;
			// lw      $a1, -0x3c48($a1)
			c.A1 = (uint) pm.ReadU32(c.A1 - 0x3C48u);
			// addiu   $sp, $sp, -0x58
			c.SP = c.SP - 0x58u;
			// sw      $ra, 0x50($sp)
			pm.WriteU32(c.SP + 0x50u, c.RA);
			// sw      $s5, 0x4c($sp)
			pm.WriteU32(c.SP + 0x4Cu, c.S5);
			// sw      $s4, 0x48($sp)
			pm.WriteU32(c.SP + 0x48u, c.S4);
			// sw      $s3, 0x44($sp)
			pm.WriteU32(c.SP + 0x44u, c.S3);
			// sw      $s2, 0x40($sp)
			pm.WriteU32(c.SP + 0x40u, c.S2);
			// sw      $s1, 0x3c($sp)
			pm.WriteU32(c.SP + 0x3Cu, c.S1);
			// sw      $s0, 0x38($sp)
			pm.WriteU32(c.SP + 0x38u, c.S0);
			// lw      $s4, 8($a1)
			c.S4 = (uint) pm.ReadU32(c.A1 + 0x8u);
			// move    $s0, $a0
			c.S0 = c.A0;
			// beqz    $s4, L_80110E94
			if (c.S4 == 0) goto L_80110E94;
			// sll    $v0, $v0, 16
			c.V0 = c.V0 << 16;
			// sra    $v0, $v0, 16
			c.V0 = (uint) ((int) c.V0 >> 16);
			// lhu    $s1, 2($a1)
			c.S1 = (uint) pm.ReadU16(c.A1 + 0x2u);
			// lhu    $s3, 6($a1)
			c.S3 = (uint) pm.ReadU16(c.A1 + 0x6u);
			// move    $s2, $zero
			c.S2 = 0u;
			// blez   $v0, L_80110E8C
			if ((int) c.V0 <= 0) goto L_80110E8C;
			// move  $s5, $v0
			c.S5 = c.V0;
			// Offsets accumulate, so each point is the previous point plus the next pair. X moves
			// by +dx when the word at +8 is negative and by −dx otherwise, while Y always adds dy.
			// Example: X starts at 100, the word at +8 is positive and the pairs are (4,0),(4,0),
			// so the probes run at X 96, then 92. Each point consumes 4 bytes of the list.
			L_80110D7C:
			Interrupts.Poll(c, m);
			// lhu     $v0, 0($s0)
			c.V0 = (uint) pm.ReadU16(c.S0 + 0u);
			// addiu   $s0, $s0, 2
			c.S0 = c.S0 + 2u;
			// bgez    $s4, L_80110DE0
			if ((int) c.S4 >= 0) goto L_80110DE0;
			// addu    $v0, $s1, $v0
			c.V0 = c.S1 + c.V0;
			// b       L_Probe
			goto L_Probe;
			L_80110DE0:
			// subu    $v0, $s1, $v0
			c.V0 = c.S1 - c.V0;
			L_Probe:
			// move    $s1, $v0
			c.S1 = c.V0;
			// sll     $a0, $s1, 16
			c.A0 = c.S1 << 16;
			// sra     $a0, $a0, 16
			c.A0 = (uint) ((int) c.A0 >> 16);
			// addiu   $a2, $sp, 0x10
			c.A2 = c.SP + 0x10u;
			// move    $a3, $zero
			c.A3 = 0u;
			// lhu     $a1, 0($s0)
			c.A1 = (uint) pm.ReadU16(c.S0 + 0u);
			// lui     $v0, 0x8004
			c.V0 = 0x80040000u;
			// lw      $v0, -0x3844($v0)
			c.V0 = (uint) pm.ReadU32(c.V0 - 0x3844u);
			// addu    $a1, $s3, $a1
			c.A1 = c.S3 + c.A1;
			// move    $s3, $a1
			c.S3 = c.A1;
			// sll     $a1, $a1, 16
			c.A1 = c.A1 << 16;
			// sra     $a1, $a1, 16
			c.A1 = (uint) ((int) c.A1 >> 16);
			// jalr    $v0
			c.RA = 0x801A67F0u;
			// The probe gets X and Y sign-extended from 16 bits in A0/A1, A3 zero, and A2 pointing
			// at a result area at SP+0x10. That area runs 0x28 bytes up to the saved registers at
			// 0x38. S0–S5 carry the walk across the call.
			Dispatcher.Call(c, m, c.V0);
			// lw    $v1, 0x10($sp)
			c.V1 = (uint) pm.ReadU32(c.SP + 0x10u);
			// andi  $v0, $v1, 2
			c.V0 = c.V1 & 2u;
			// addiu $s0, $s0, 2
			c.S0 = c.S0 + 2u;
			// beqz  $v0, L_80110E10
			if (c.V0 == 0) goto L_80110E10;
			// andi  $v0, $v1, 0x8000
			c.V0 = c.V1 & 0x8000u;
			// beqz  $v0, L_80110E38
			if (c.V0 == 0) goto L_80110E38;
			// sll  $v0, $s2, 16
			c.V0 = c.S2 << 16;
			// bnez  $v0, L_80110E38
			if (c.V0 != 0) goto L_80110E38;
			// addiu $v0, $s2, 1
			c.V0 = c.S2 + 1u;
			// b    L_80110E18
			goto L_80110E18;
			// Reached when bit 2 of the result word is clear, or when bits 2 and 0x8000 are both
			// set on the first point (counter 0). Any other result with bit 2 set ends the walk
			// with 2.
			L_80110E10:
			// addiu $v0, $s2, 1
			c.V0 = c.S2 + 1u;
			// The counter is compared as a signed 16-bit value against the count.
			L_80110E18:
			// move    $s2, $v0
			c.S2 = c.V0;
			// sll     $v0, $v0, 16
			c.V0 = c.V0 << 16;
			// sra     $v0, $v0, 16
			c.V0 = (uint) ((int) c.V0 >> 16);
			// slt     $v0, $v0, $s5
			c.V0 = ((int) c.V0 < (int) c.S5) ? 1u : 0u;
			// bnez   $v0, L_80110D7C
			if (c.V0 != 0) goto L_80110D7C;
			// Every point was probed without a stop, so the result is 0.
			L_80110E8C:
			// move    $v0, $zero
			c.V0 = 0u;
			goto L_80110E94;
			L_80110E38:
			// li    $v0, 2
			c.V0 = 2u;
			L_80110E94:
			// lw      $ra, 0x50($sp)
			c.RA = pm.ReadU32(c.SP + 0x50u);
			// lw      $s5, 0x4c($sp)
			c.S5 = pm.ReadU32(c.SP + 0x4Cu);
			// lw      $s4, 0x48($sp)
			c.S4 = pm.ReadU32(c.SP + 0x48u);
			// lw      $s3, 0x44($sp)
			c.S3 = pm.ReadU32(c.SP + 0x44u);
			// lw      $s2, 0x40($sp)
			c.S2 = pm.ReadU32(c.SP + 0x40u);
			// lw      $s1, 0x3c($sp)
			c.S1 = pm.ReadU32(c.SP + 0x3Cu);
			// lw      $s0, 0x38($sp)
			c.S0 = pm.ReadU32(c.SP + 0x38u);
			// jr      $ra
			// addiu   $sp, $sp, 0x58
			c.SP = c.SP + 0x58u;
			return;
		}
	}
}
